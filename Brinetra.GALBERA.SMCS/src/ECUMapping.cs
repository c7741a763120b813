/*
 * Reads ecu_mapping.xml from a dataset folder and builds a Hashtable keyed by ECU address, each
 * value an ECUMappingContainer built from an ECU element's Name, Protocol, Address and AppId
 * attributes. For a repeated address only the first ECU element is kept and later ones are
 * skipped. A missing file yields an empty table, and Dispose does nothing.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;

namespace Brinetra.GALBERA.SMCS
{
	/// <summary>
	/// Summary description for ECUMapping.
	/// </summary>
	public class ECUMapping : IDisposable {
		private XmlDocument xmlDoc = new XmlDocument();
		public Hashtable GetECUMapping(string datasetDir) {
			Hashtable ht = new Hashtable();
			string strKPro = "";
			UInt16 currAddress = 0xFFFF;
			int int32AppId = -1;
			string ECUName = String.Empty;
			System.Collections.ArrayList ChkAdd = new System.Collections.ArrayList();
			
			// A path ending in two backslashes loses one; a path shorter than two characters makes
			// Substring throw.
			if (datasetDir.Substring(datasetDir.Length - 2, 2) == "\\\\") {
				datasetDir = datasetDir.Remove(datasetDir.Length - 1, 1);
			}
			// No separator is inserted here, so datasetDir must already end with one.
			string ecu_mappingFile = datasetDir + "ecu_mapping.xml";

			/*************Load Mapping File & Store in Array List ******************/
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			if (File.Exists(ecu_mappingFile)) {
                xmlDoc.Load(ecu_mappingFile);
                XmlNodeList objXmlNodeList = xmlDoc.GetElementsByTagName(@"ECU");
                foreach (XmlNode node in objXmlNodeList) {
                    // Address and AppId reset for each element, but Name and Protocol carry over
                    // from the previous element when an element lacks them.
                    currAddress = 0xFF;
                    int32AppId = -1;
                    XmlAttributeCollection xmlAttribute = node.Attributes;
                    foreach (XmlAttribute attr in xmlAttribute) {
                        if (attr.Name == "Name") {
                            ECUName = attr.Value;
                        }
                        if (attr.Name == "Protocol") {
                            strKPro = attr.Value;
                        }
                        if (attr.Name == "Address") {
                            // Address is parsed as hexadecimal, so "1A" gives 26.
                            currAddress = System.Convert.ToUInt16(attr.Value, 16);
                        }
                        if (attr.Name == "AppId") {//Get App_ID for KWP type modules
                            // AppId is parsed as a decimal byte, so a value above 255 throws an
                            // OverflowException.
                            int32AppId = System.Convert.ToByte(attr.Value, 10);
                        }
                    }
                    // Keys are boxed UInt16 values, so a lookup with an int key of the same number
                    // will not match.
                    if (!ChkAdd.Contains(currAddress)) {
                        ChkAdd.Add(currAddress);
                        ht.Add(currAddress, new ECUMappingContainer(ECUName, strKPro, currAddress, int32AppId));
                    }
                }
                
            }
            return ht;
		}
        
        public void Dispose() {
        }
    } // end ECUMapping
}
