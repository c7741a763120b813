using System;
using System.Xml.Serialization;

namespace Brinetra.GALBERA.SMCS
{
		/// <summary>
		/// A class which is used to describe the XML structure descriped by the ConfiguratorProcessing_v1_0.xsd file.
		/// These can be serialized and de-serialized to that format. Thus providing a general model for exporting to XML.
		/// </summary>
		
		[Serializable()]
		public class assemblyFamily
		{
				/// <summary>
				/// Default Constructor that will be used by the XML Serializer
				/// </summary>

				public assemblyFamily() {} 

				/// <summary>
				///  Constructor - initialises a new instance of the class
				/// </summary>
				/// <param name="VehicleType">
				///     System Type for this Assembly Family
				/// </param>

				public assemblyFamily(string VehicleType) 
				{
						// Only the system type is set here. Hardware part number and feature
						// applicability stay null, and XmlSerializer leaves out null attributes.
						_SystemType = VehicleType;
				}


				/// <summary>
				/// Constructor - initialises a new instance of the class
				/// </summary>
				/// <param name="SystemType">
				///     System Type for this Assembly Family
				/// </param>
				/// <param name="HardwarePartNum">
				///     Hardware Part Number for this Assembly Family (Is 'None' if no KL30C and/or KL30B is specified)
				/// </param>
				/// <param name="FeatureApplic">
				///     Feature Applicability for this Assembly Family (If a KL30C ECU is present)
				/// </param>

				public assemblyFamily(string SystemType, string HardwarePartNum, string FeatureApplic) 
				{
						// All three values are stored as given, with no check; a null value means
						// that attribute is not written.
						_SystemType = SystemType;
						_HardwarePartNum = HardwarePartNum;
						_FeatureApplic = FeatureApplic;
				}


				/// <summary>
				///     Assemblies
				/// </summary>

				private assemblies[] _Assemblies;

				/// <summary>
				/// Each array element is written as its own "assemblies" element directly under
				/// this one, with no wrapping element. A null array writes no such elements.
				/// </summary>
				[XmlElement("assemblies")]
				public assemblies[] Assemblies
				{
						get
						{
								return _Assemblies;
						}
						set
						{
								_Assemblies = value;
						}
				}

				/// <summary>
				///     System Type
				/// </summary>

				private string _SystemType;

				/// <summary>
				/// The attribute names here must match the schema, or the exported XML will not
				/// validate against it.
				/// </summary>
				[XmlAttribute("systemType")]
				public string SystemType
				{
						get
						{
								return _SystemType;
						}
						set
						{
								_SystemType = value;
						}
				}

				/// <summary>
				///     Hardware Part Number
				/// </summary>

				private string _HardwarePartNum;
		
				[XmlAttribute("hardwarePartNumber")]
				public string HardwarePartNum
				{
						get
						{
								return _HardwarePartNum;
						}
						set
						{
								_HardwarePartNum = value;
						}
				}


				/// <summary>
				///     Feature Applicability
				/// </summary>
				private string _FeatureApplic;

				[XmlAttribute("featureApplicability")]
				public string FeatureApplic
				{
						get
						{
								return _FeatureApplic;
						}
						set
						{
								_FeatureApplic = value;
						}
				}
		}
}
