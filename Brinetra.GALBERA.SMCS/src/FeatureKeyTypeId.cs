/*
 * Wraps a string id so that two instances with equal ids compare equal and hash alike, which lets
 * them serve as keys in hash-based collections.
 */
using System;

namespace Brinetra.GALBERA.SMCS
{
	public class FeatureKeyTypeId
	{
		private string _id;

		public string Id
		{
			get
			{
				return _id;
			}
		}
		
		public FeatureKeyTypeId(string id)
		{
			_id = id;
		}

		public override bool Equals(object obj)
		{
			bool equals = false;
			
			if( obj != null && obj is FeatureKeyTypeId )
			{
				FeatureKeyTypeId o = (FeatureKeyTypeId) obj;
				equals = _id.Equals(o._id);
			}

			return equals;
		}

		//Using GetHashCode for improve in hashTable comparison 

		public override int GetHashCode()
		{
			return _id.GetHashCode();
		}
		
	}
}
