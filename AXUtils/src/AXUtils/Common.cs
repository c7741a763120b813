/*
 * Resolves the A5 and A6 file paths for an ECU. Both GetFileName overloads first consult the
 * shared cache a5a6FileNames, keyed by family, then hardware, then "A5File" or "A6File". Family
 * and hardware come from optional delegates. On a cache miss, each overload reads the ECU's A5 or
 * A6 element from the database's VehicleScanFramework.xml and prefixes the Data\Comm folder. Only
 * the two-path overload writes the cache, so the one-path overload gets cached values only after
 * the other has run for that family. GetXmlNodeTextValue extracts the element text for both
 * overloads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace AXUtils
{
    public class Common
    {
        private static Dictionary<string,string> dicFileNames=new Dictionary<string, string>();
        /// <summary>
        /// 获取A5或者A6文件路径
        /// </summary>
        /// <param name="ecuName"></param>
        /// <param name="A5A6"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool GetFileName(String dbName, String ecuName, string A5A6,ref String fileName)
        {   
            String familyName=String.Empty;
            String hardware = String.Empty;
            String vin = VDS.A5_A5Utils.A5_A5Utils.VIN;
            // Without the delegate, familyName stays empty and the cache is searched under the ""
            // key.
            if (VDS.A5_A5Utils.A5_A5Utils.GetFamilyNameByEcuName != null)
            {
                familyName = VDS.A5_A5Utils.A5_A5Utils.GetFamilyNameByEcuName.Invoke(ecuName);
            }
            if (VDS.A5_A5Utils.A5_A5Utils.GetHardwareByEcuName != null)
            {
                hardware = VDS.A5_A5Utils.A5_A5Utils.GetHardwareByEcuName.Invoke(ecuName);
            }

            // When the family is cached with this hardware, or the hardware is empty, a hardware
            // match wins; otherwise the last entry seen is kept. If the family has no entries,
            // fileName keeps its incoming value.
            if(VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames.ContainsKey(familyName) && (string.IsNullOrEmpty(hardware) || VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames[familyName].ContainsKey(hardware)))
            {
				// A5A6 must be exactly "A5File" or "A6File", the keys the cache entries are
				// written with; any other value makes the indexer throw.
				foreach (var family_a5a6FileNamesItem in VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames[familyName])
				{
					//完全匹配
					if (family_a5a6FileNamesItem.Key.Equals(hardware))
					{
						//匹配成功
						fileName = family_a5a6FileNamesItem.Value[A5A6];
						break;
                    }
                    else
                    {
                        //不完全匹配,先记录找到的值
                        fileName = family_a5a6FileNamesItem.Value[A5A6];
                    }
				}
			}
			else
            {
                // On a cache miss the path is rebuilt from the XML file and is not cached here.
                fileName = String.Empty;
                string fileFullName = System.Windows.Forms.Application.StartupPath + @"\Data\VehicleScan\" + dbName + "\\VehicleScanFramework.xml";

                // 创建 XmlDocument 对象
                XmlDocument xmlDoc = new XmlDocument();

                // The first two characters of A5A6 form the element name; for example, "A6File"
                // selects //ECU[@name=ecuName]/A6.
                if (File.Exists(fileFullName))
                {
                    // 加载 XML 文件
                    xmlDoc.Load(fileFullName);

                    // 选择 <ECU> 节点
                    XmlNode ecuNode = xmlDoc.DocumentElement.SelectSingleNode("//ECU[@name='" + ecuName + "']/" + A5A6.Substring(0, 2));

                    if (ecuNode != null)
                    {
                        fileName = Common.GetXmlNodeTextValue(ecuNode);
                    }
                }
                // The prefix is added even when no element was found. An empty name then yields
                // the Data\Comm folder itself, which fails the File.Exists check below.
                fileName = System.AppDomain.CurrentDomain.BaseDirectory + @"..\Data\Comm\" + fileName;
            }

            

            // A missing file, a directory path or an empty name all return false here.
            if (!File.Exists(fileName))
            {
                return false;
            }

            // FullName resolves the ".." segment; for example, C:\App\bin\..\Data\Comm\x.xml
            // becomes C:\App\Data\Comm\x.xml.
            FileInfo fi = new FileInfo(fileName);
            fileName = fi.FullName;

            return true;
        }

        /// <summary>
        /// 获取A5或者A6文件路径
        /// </summary>
        /// <param name="ecuName"></param>
        /// <param name="fileNameA5"></param>
        /// <param name="fileNameA6"></param>
        /// <returns></returns>
        public static bool GetFileName(String dbName, String ecuName, ref String fileNameA5, ref String fileNameA6)
        {
            // The XML element names come from these by upper-casing and taking two characters:
            // "a5" gives "A5".
            string A5A6_A5 = "a5";
            string A5A6_A6 = "a6";
            //从缓存中获取信息，避免每次去路径中获取，提速
	        var family_a5a6FileNames = new ConcurrentDictionary<string,ConcurrentDictionary<string,string>>(); 
	        String familyName =string.Empty;
	        String hardware = string.Empty;
	        if (VDS.A5_A5Utils.A5_A5Utils.GetFamilyNameByEcuName != null)
	        {
		        familyName = VDS.A5_A5Utils.A5_A5Utils.GetFamilyNameByEcuName.Invoke(ecuName);
	        }
	        if (VDS.A5_A5Utils.A5_A5Utils.GetHardwareByEcuName!=null)
	        {
		        hardware = VDS.A5_A5Utils.A5_A5Utils.GetHardwareByEcuName.Invoke(ecuName);
	        }
	        // On a miss, TryGetValue sets the variable to null, replacing the empty dictionary
	        // created above.
	        VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames.TryGetValue(familyName, out family_a5a6FileNames);
	        // The cache is used when the hardware is empty or already cached for the family; an
	        // exact hardware match stops the loop.
	        if(family_a5a6FileNames != null && (string.IsNullOrEmpty(hardware) || family_a5a6FileNames.ContainsKey(hardware)))
	        {
		        // Entries written by this method always contain both "A5File" and "A6File", so
		        // both indexers succeed.
		        foreach (var family_a5a6FileNamesItem in VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames[familyName])
		        {
			        if(family_a5a6FileNamesItem.Key.Equals(hardware))
			        {
				        fileNameA5 = family_a5a6FileNamesItem.Value["A5File"];
				        fileNameA6 = family_a5a6FileNamesItem.Value["A6File"];
				        break;
			        }
			        else
					{
						fileNameA5 = family_a5a6FileNamesItem.Value["A5File"];
						fileNameA6 = family_a5a6FileNamesItem.Value["A6File"];
					}
				}
	        }
	        else
	        {
                // Both paths start empty so that an ECU element missing from the XML leaves only
                // the folder prefix.
                fileNameA5 = string.Empty;
                fileNameA6 = string.Empty;
		        string fileFullName = System.Windows.Forms.Application.StartupPath + @"\Data\VehicleScan\" + dbName + "\\VehicleScanFramework.xml";

                // 创建 XmlDocument 对象
                XmlDocument xmlDoc = new XmlDocument();

                if (File.Exists(fileFullName))
                {
                    // 加载 XML 文件
                    xmlDoc.Load(fileFullName);
                    XmlElement root = xmlDoc.DocumentElement;
                    // 选择 <ECU> 节点
                    XmlNode ecuNodeA5 = root.SelectSingleNode("//ECU[@name='" + ecuName + "']/" + A5A6_A5.ToUpper().Substring(0, 2));
                    XmlNode ecuNodeA6 = root.SelectSingleNode("//ECU[@name='" + ecuName + "']/" + A5A6_A6.ToUpper().Substring(0, 2));
                    if (ecuNodeA5 != null)
                    {
                        fileNameA5 = Common.GetXmlNodeTextValue(ecuNodeA5);
                    }
                    if (ecuNodeA6 != null)
                    {
                        fileNameA6 = Common.GetXmlNodeTextValue(ecuNodeA6);
                    }
                }
                // Prefixes are added even for empty names, and those folder-only paths are cached
                // as they are.
                fileNameA5 = System.AppDomain.CurrentDomain.BaseDirectory + @"..\Data\Comm\" + fileNameA5;
		        fileNameA6 = System.AppDomain.CurrentDomain.BaseDirectory + @"..\Data\Comm\" + fileNameA6;
		        //缓存最初的A5、A6信息
		        ConcurrentDictionary<string, string> tempStrings = new ConcurrentDictionary<string, string>();
		        ConcurrentDictionary<string, ConcurrentDictionary<string, string>> tempA5A6FilePath = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
		        // One entry per hardware value; hardware may be "" when its delegate is not set.
		        tempStrings.TryAdd("A5File",fileNameA5);
		        tempStrings.TryAdd("A6File",fileNameA6);
		        tempA5A6FilePath.TryAdd(hardware,tempStrings);
		        // TryAdd keeps the first entry written for a family. When the family is already
		        // cached, this hardware value is added to the family's entries instead.
		        if (!VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames.TryAdd(familyName,tempA5A6FilePath))
		        {
			        // If another writer already added this hardware, TryAdd keeps that entry and
			        // drops this one.
			        VDS.A5_A5Utils.A5_A5Utils.a5a6FileNames[familyName].TryAdd(hardware,tempStrings);
		        }
			}   
            // Always returns true without checking that either file exists, unlike the one-path
            // overload, so callers must check the paths themselves.
            return true;
        }
        /// <summary>
        /// 获取XML节点Text值
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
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

            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node is XmlText)
                {
                    return node.Value;
                }
            }
            return "";
        }
    }
}
