/*
 * XML-serialisable option element named "Option" that is written with two attributes, name and
 * value. The ID and the group description are kept in memory only and are not serialised. The
 * strings start empty and the ID starts at -1 until set.
 */
using System;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS
{
	[Serializable]
	[XmlType("Option")]
	public class GroupOption
	{
		private int _optionID = -1;
		private string _phraseIDString = String.Empty;
		private string _optionGroupDescription = String.Empty;
		private string _value = String.Empty;

		public GroupOption()
		{
		}

		[XmlIgnore]
		public int ID
		{
			get
			{
				return _optionID;
			}
			set
			{
				_optionID = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return _phraseIDString;
			}
			set
			{
				_phraseIDString = value;
			}
		}

		[XmlIgnore]
		public string OptionGroupDescription
		{
			get
			{
				return _optionGroupDescription;
			}
			set
			{
				_optionGroupDescription = value;
			}
		}

		[XmlAttribute]
		public string value      
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
	}
}
