/*
 * Resolves the pair of A5 and A6 data file paths for an ECU and reports whether both files exist
 * and are non-empty. Results are cached in the shared A5_A5Utils.a5a6FileNames map, keyed first by
 * family and then by hardware, both taken from optional delegates on A5_A5Utils. On a cache miss,
 * the four-argument GetFileName fills that cache from VehicleScanFramework.xml. The three-argument
 * overload only reads the cache, so it returns false until the other has run for the same family
 * and hardware. Helpers read node text and load vehicle info records.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace VDS.A5_A5Utils
{
    public class Common
    {
        private static Dictionary<string, String> dicFileNames = new Dictionary<string, string>();

        ///<summary>
        /// 根据ECU ROM 的文件名从配置文件获取诊断对齐文件的名称
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="ecuName"></param>
        /// <param name="fileNameA5"></param>
        /// <param name="fileNameA6"></param>
        /// <returns></returns>
        public static bool GetFileName(string dbName, string ecuName, ref string fileNameA5, ref string fileNameA6)
        {
            string typeA5 = "a5";
            string typeA6 = "a6";

            string family = string.Empty;
            string hardware = string.Empty;
            String vinprefix = A5_A5Utils.VIN;
            // When a delegate is unset, its key stays an empty string, so every ECU then shares
            // that cache slot.
            if (A5_A5Utils.GetFamilyNameByEcuName != null)
            {
                family = A5_A5Utils.GetFamilyNameByEcuName(ecuName);
            }
            if (A5_A5Utils.GetHardwareByEcuName != null)
            {
                hardware = A5_A5Utils.GetHardwareByEcuName(ecuName);
            }
            // A cached family and hardware is used without reading the XML again, so a pair cached
            // for them stays in use even if the configuration changes.
            if (A5_A5Utils.a5a6FileNames.ContainsKey(family) && (string.IsNullOrEmpty(hardware) || A5_A5Utils.a5a6FileNames[family].ContainsKey(hardware)))
            {
                // A key equal to hardware wins and ends the loop; if none matches, the pair from
                // the last enumerated entry remains, and ConcurrentDictionary promises no
                // enumeration order.
                foreach (KeyValuePair<string, ConcurrentDictionary<string, string>> kv in A5_A5Utils.a5a6FileNames[family])
                {
                    if (kv.Key.Equals(hardware))
                    {
                        fileNameA5 = kv.Value["A5File"];
                        fileNameA6 = kv.Value["A6File"];
                        break;
                    }
                    else
                    {
                        //如果Hardware 为空取最后一个
                        fileNameA5 = kv.Value["A5File"];
                        fileNameA6 = kv.Value["A6File"];
                    }

                }
            }
            else
            {
                // These are cleared first, so when the XML file or its nodes are missing, each
                // path ends up as just the Comm directory prefix and fails the checks below.
                fileNameA5 = string.Empty;
                fileNameA6 = string.Empty;
                string path = System.Windows.Forms.Application.StartupPath + @"\Data\VehicleScan\" + dbName + @"\VehicleScanFramework.xml";
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(path))
                {
                    xmlDoc.Load(path);
                    XmlElement root = xmlDoc.DocumentElement;
                    // With typeA5 the step is "A5", giving an XPath such as //ECU[@name='ecu']/A5,
                    // whose first match in document order is returned.
                    XmlNode nodeA5 = root.SelectSingleNode("//ECU[@name='" + ecuName + "']/" + typeA5.ToUpper().Substring(0, 2));
                    XmlNode nodeA6 = root.SelectSingleNode("//ECU[@name='" + ecuName + "']/" + typeA6.ToUpper().Substring(0, 2));
                    if (nodeA5 != null)
                    {
                        fileNameA5 = GetXmlNodeTextValue(nodeA5);
                    }
                    if (nodeA6 != null)
                    {
                        fileNameA6 = GetXmlNodeTextValue(nodeA6);
                    }
                }
                // Names from the XML are relative to a Data\Comm folder one level above the
                // application base directory.
                fileNameA5 = AppDomain.CurrentDomain.BaseDirectory + @"..\Data\Comm\" + fileNameA5;
                fileNameA6 = AppDomain.CurrentDomain.BaseDirectory + @"..\Data\Comm\" + fileNameA6;
                ConcurrentDictionary<string, string> fileNames = new ConcurrentDictionary<string, string>();
                ConcurrentDictionary<string, ConcurrentDictionary<string, string>> a5A6FileNames = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
                fileNames.TryAdd("A5File", fileNameA5);
                fileNames.TryAdd("A6File", fileNameA6);
                // The pair is cached even when the files are absent, so later calls for this
                // family and hardware take the cached branch and keep returning false.
                a5A6FileNames.TryAdd(hardware,fileNames);
                // TryAdd leaves an existing family map untouched, which is why the next line also
                // adds the hardware entry to whichever map is stored.
                A5_A5Utils.a5a6FileNames.TryAdd(family, a5A6FileNames);
                A5_A5Utils.a5a6FileNames[family].TryAdd(hardware, fileNames);
            }

            FileInfo fileInfoA5 = new FileInfo(fileNameA5);
            FileInfo fileInfoA6 = new FileInfo(fileNameA6);
            // Order matters: Length is read only after File.Exists succeeds, since FileInfo.Length
            // throws for a missing file while the constructor does not touch the disk.
            if (!File.Exists(fileNameA5) || fileInfoA5.Length == 0 || !File.Exists(fileNameA6) || fileInfoA6.Length == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public static bool GetFileName(string ecuName, ref string fileName, ref string A6fileName)
        {
            try
            {
                string family = string.Empty;
                string hardware = string.Empty;
                if (A5_A5Utils.GetFamilyNameByEcuName != null)
                {
                    family = A5_A5Utils.GetFamilyNameByEcuName(ecuName);
                }
                if (A5_A5Utils.GetHardwareByEcuName != null)
                {
                    hardware = A5_A5Utils.GetHardwareByEcuName(ecuName);
                }
                ConcurrentDictionary<string, ConcurrentDictionary<string, string>> fileMappings = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
                // On a miss, TryGetValue sets fileMappings to null and the next line throws; that,
                // an absent hardware key, or a missing file at FileInfo.Length all end in the
                // catch and return false.
                A5_A5Utils.a5a6FileNames.TryGetValue(family, out fileMappings);
                fileName = fileMappings[hardware]["A5File"];
                A6fileName = fileMappings[hardware]["A6File"];
                if (!String.IsNullOrEmpty(fileName))
                {
                    FileInfo fileInfoA5 = new FileInfo(fileName);
                    if (fileInfoA5.Length == 0)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                if (!String.IsNullOrEmpty(A6fileName))
                {
                    FileInfo fileInfoA6 = new FileInfo(A6fileName);
                    if (fileInfoA6.Length == 0)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                if (!File.Exists(fileName) || !File.Exists(A6fileName))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Returns the value of the first XmlText child, e.g. "x" for &lt;A5&gt;x&lt;/A5&gt; and an
        /// empty string for &lt;A5/&gt;; CDATA and whitespace nodes are not XmlText and are
        /// skipped.
        /// </summary>
        public static string GetXmlNodeTextValue(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return "";
            }
            if (xmlNode.ChildNodes == null)
            {
                return "";
            }
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                if (childNode is XmlText)
                {
                    return childNode.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// Loads the VehicleInfos.xml file in to a list of VehInfo.
        /// </summary>
        /// <param name="xmlFileName">The VehicleInfos.xml file path</param>
        /// <returns>A list of VehInfo</returns>
        public static List<A5Utils.Models.VehInfo> DeSerializerXML(string xmlFileName)
        {
            List<A5Utils.Models.VehInfo> vehInfos = new List<A5Utils.Models.VehInfo>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlFileName);
            XmlNode xmlNode = xmlDoc.SelectSingleNode("VehicleInfos");

            foreach (XmlElement xmlNode2 in xmlNode.ChildNodes)
            {
                A5Utils.Models.VehInfo vehInfo = new A5Utils.Models.VehInfo();
                vehInfo.product = xmlNode2.GetAttribute("product").ToString();
                vehInfo.modelYear = xmlNode2.GetAttribute("modelYear").ToString();
                vehInfo.familyName = xmlNode2.GetAttribute("familyName").ToString();
                vehInfos.Add(vehInfo);
            }
            return vehInfos;
        }
    }
}
