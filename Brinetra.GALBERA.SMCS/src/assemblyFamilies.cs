/*
 * Serves as an XML root holding an array of assemblyFamily items, each written directly under the
 * root as an assemblyFamily element without a wrapper.
 */
using System;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS {
	/// <summary>
	/// Summary description for assemblyFamilies.
	/// </summary>
	
	[Serializable()]
		public class assemblyFamilies{
		private assemblyFamily[] _AssemblyFamily;
		
		public assemblyFamilies(){}
		
		[XmlElement("assemblyFamily")]
			public assemblyFamily[] AssemblyFamily{
			get { 
				return _AssemblyFamily;
			}
			set { 
				_AssemblyFamily = value;
			}
		}}
}
