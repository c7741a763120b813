/*
 * Loads a vehicle mode's XML data files and a reprogramming framework into static fields, then
 * answers lookups against them: mapping display ECU names to internal names and families, reading
 * security-access settings, translating feature keywords to display text, and building two-column
 * configuration tables. Directories come from Data\PathConfig.xml through GetFilePath, and file
 * names come from each mode's dataset.config through GetFileName. Constructing a Dataset with a
 * mode and an internal model is what fills the shared documents and node lists, so the ECU lookups
 * return empty or fallback values until that has run. Nearly all lookups catch every exception and
 * return what they built so far or a default, while GetFilePath and GetKey let a load error of
 * their config file reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using VDS.Ctrls;
using VDS.ProgramAndCode2;

namespace VDS.Utils
{
    /// <summary>
    /// Instances only trigger loading; every field and lookup is static, so all callers share one
    /// set of loaded documents and the latest constructor call decides what the lookups see.
    /// </summary>
    public class Dataset
    {
        /// <summary>
        /// Leaves the shared static state as it is, so lookups keep using whatever an earlier
        /// constructor call loaded.
        /// </summary>
        public Dataset()
        {
        }

        /// <summary>
        /// Loads the mode's files when vehicleMode is non-empty and the reprogramming framework
        /// when InternalModel is non-empty; an empty argument skips that part and keeps the
        /// previously loaded documents and node lists.
        /// </summary>
        public Dataset(string vehicleMode, string InternalModel)
        {
            if (vehicleMode != "")
            {
                // The FCF document feeds GetKeywordByDispText, while the 95 document is exposed
                // only through XmlDoc_95.
                Loadxml_FCF(vehicleMode);
                Loadxml_95(vehicleMode);
            }
            if (InternalModel != "")
            {
                Loadxml_FAM(InternalModel);
                // Both node lists are selected from the framework document after it is loaded, so
                // this order must stay; if the load failed, the lists come from whatever the
                // document then holds.
                GetXmlNods(xmlDoc_FAM);
                GetXmlNodsForProgramming(xmlDoc_FAM);
            }

        }

        /// <summary>
        /// Backing store for GetFCFFileContent; the feature parsing in this class reads
        /// ConfigurationPublic.GetFCFFileContent instead of this field.
        /// </summary>
        private static string fcfFileContent = string.Empty;

        public static string GetFCFFileContent
        {
            get { return fcfFileContent; }
            set { fcfFileContent = value; }
        }

        private static string dealerName = string.Empty;

        public static string DealerName
        {
            get { return dealerName; }
            set { dealerName = value; }
        }

        private static string fk = string.Empty;

        public static string FK
        {
            get { return fk; }
            set { fk = value; }
        }

        private static System.Reflection.Assembly brinetraAssembly;

        public static System.Reflection.Assembly BrinetraAssembly
        {
            get { return Dataset.brinetraAssembly; }
            set { Dataset.brinetraAssembly = value; }
        }

        /// <summary>
        /// FCF document of the current vehicle mode, filled by Loadxml_FCF and searched by
        /// GetKeywordByDispText; it starts as an empty document rather than null.
        /// </summary>
        private static XmlDocument xmlDoc = new XmlDocument();
        public static XmlDocument Xmldoc
        {
            get { return xmlDoc; }
            set { xmlDoc = value; }
        }

        /// <summary>
        /// Reprogramming framework document of the internal model, filled by Loadxml_FAM; the two
        /// node lists below are selected from it.
        /// </summary>
        private static XmlDocument xmlDoc_FAM = new XmlDocument();
        public static XmlDocument Xmldoc_FAM
        {
            get { return xmlDoc_FAM; }
            set { xmlDoc_FAM = value; }
        }

        /// <summary>
        /// Item elements under ECUConfiguration/ECUMatch of the framework document. It is null
        /// until a constructor with an internal model runs, and every lookup reading it returns its
        /// default while it is null. Assigning a new Xmldoc_FAM does not refresh this list.
        /// </summary>
        private static XmlNodeList xmlItems = null;

        public static XmlNodeList XmlItems
        {
            get { return xmlItems; }
            set { xmlItems = value; }
        }

        /// <summary>
        /// ECU elements under ECUReprogramming/Family of the framework document, read by the
        /// ForReprogramming and Reprogramming lookups; null until the framework is loaded and not
        /// refreshed by assigning Xmldoc_FAM.
        /// </summary>
        private static XmlNodeList xmlItemsForProgramming = null;

        public static XmlNodeList XmlItemsForProgramming
        {
            get { return xmlItemsForProgramming; }
            set { xmlItemsForProgramming = value; }
        }

        /// <summary>
        /// Holds the 95 document of the mode; Loadxml_95 sets it to null when resolving the file's
        /// path fails, so readers of XmlDoc_95 must allow for null.
        /// </summary>
        private static XmlDocument xmlDoc_95 = new XmlDocument();
        public static XmlDocument XmlDoc_95
        {
            get { return xmlDoc_95; }
            set { xmlDoc_95 = value; }
        }

        /// <summary>
        /// Reads the file named by the 95File key of the mode's dataset.config under the DataNew
        /// directory, giving the path DataNew directory, then mode, then file name. An empty file
        /// name skips loading. A parse failure is caught by the inner handler, while a failure
        /// resolving the path, for example in GetFilePath, reaches the outer handler and sets the
        /// shared document to null.
        /// </summary>
        private void Loadxml_95(string vehicleMode)
        {
            try
            {
                string filePath = string.Empty;
                string fileName = string.Empty;
                filePath = Dataset.GetFilePath("DataNew");
                fileName = Dataset.GetFileName(vehicleMode, "95File", "DataNew");
                if (fileName != "")
                {
                    // The mode is appended directly to the configured directory, so that directory
                    // is expected to end with a separator; for example, a directory Root\DataNew\
                    // and mode M1 give Root\DataNew\M1\.
                    string path = string.Format("{0}{1}\\", filePath, vehicleMode);
                    path = Path.GetFullPath(path);

                    XmlTextReader xmlReader = new XmlTextReader(String.Format("{0}\\{1}", path, fileName));
                    // A null resolver keeps the reader from fetching external DTDs or entities
                    // referenced in the file.
                    xmlReader.XmlResolver = null;
                    try
                    {
                        // Loads into the existing shared document object, so code already holding
                        // XmlDoc_95 sees the new content.
                        xmlDoc_95.Load(xmlReader);
                        xmlReader.Close();
                    }
                    catch (Exception ex)
                    {
                        Console.Write("w");
                    }
                    finally
                    {
                        // The finally block closes the reader on the failure path as well.
                        xmlReader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                xmlDoc_95 = null;
            }
        }


        /// <summary>
        /// Same layout as Loadxml_95, but under the Dataset directory with the FCFFile key and
        /// without an outer handler, so an exception from GetFilePath or Path.GetFullPath reaches
        /// the constructor.
        /// </summary>
        private void Loadxml_FCF(string vehicleMode)
        {
            string filePath = string.Empty;
            string fileName = string.Empty;
            // An empty file name from the mode's config skips loading and leaves the shared FCF
            // document with its earlier content.
            filePath = Dataset.GetFilePath("Dataset");
            fileName = Dataset.GetFileName(vehicleMode, "FCFFile");
            if (fileName != "")
            {
                string path = string.Format("{0}{1}\\", filePath, vehicleMode);
                path = Path.GetFullPath(path);

                XmlTextReader xmlReader = new XmlTextReader(String.Format("{0}\\{1}", path, fileName));
                xmlReader.XmlResolver = null;
                try
                {
                    xmlDoc.Load(xmlReader);
                    xmlReader.Close();
                }
                catch (Exception ex)
                {
                    Console.Write("w");
                }
                finally
                {
                    xmlReader.Close();
                }
            }
        }

        private void Loadxml_FAM(string InternalModel)
        {
            string path = "";
            // The framework path is fixed relative to the executable directory,
            // Data\Reprogramming\InternalModel\ReprogrammingFramework.xml, with no PathConfig
            // lookup; VdsExeDirectory is appended directly, so it is expected to end with a
            // separator.
            path = VDSCore.VdsExeDirectory + String.Format("Data\\Reprogramming\\{0}\\ReprogrammingFramework.xml", InternalModel);
            XmlTextReader xmlReader = new XmlTextReader(path);
            xmlReader.XmlResolver = null;
            try
            {
            	xmlDoc_FAM.Load(xmlReader);
                xmlReader.Close();
            }
            catch (Exception ex)
            {
                // A load failure is only written to the console, and the constructor then selects
                // the node lists from whatever the document holds.
                Console.Write(ex.ToString());
            }
            finally
            {
                xmlReader.Close();
            }
        }

        private void GetXmlNods(XmlDocument xmldocument)
        {
            if (xmldocument != null)
            {
                // Each Item carries Family, DispECU and InternalECU attributes that the ECU
                // lookups below read; the absolute path matches only when the root element is
                // Reprogramming.
                xmlItems = xmldocument.SelectNodes("/Reprogramming/Vehicle/ECUConfiguration/ECUMatch/Item");
            }
        }

        private void GetXmlNodsForProgramming(XmlDocument xmldocument)
        {
            if (xmldocument != null)
            {
                // These ECU elements carry name and DispECU attributes, and their family name is
                // the name attribute of the parent Family element, which the reprogramming lookups
                // reach through ParentNode.
                xmlItemsForProgramming = xmldocument.SelectNodes("/Reprogramming/Vehicle/ECUReprogramming/Family/ECU");
            }
        }

        /// <summary>
        /// key="fileName"
        /// key="dirName"
        /// </summary>
        public static string GetFileName(string vehicleMode, string key)
        {
            // Opens the mode's dataset.config under the Dataset directory as an exe configuration
            // file and returns the appSettings value for key, such as FCFFile or LanguageFile. Any
            // failure, including an absent file or key, is caught and yields an empty string,
            // which callers treat as no file.
            string returnString = "";
            try
            {
                string filePath = Dataset.GetFilePath("Dataset");
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = String.Format("{0}{1}\\dataset.config", filePath, vehicleMode);
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                returnString = config.AppSettings.Settings[key].Value;
            }
            catch (Exception ex)
            {
            }
            return returnString;
        }
        public static string GetFileName(string vehicleMode, string key, string FileName)
        {
            // Same lookup, but the base directory comes from the PathConfig node named by
            // FileName, such as DataNew; an appSettings section with no entries returns empty
            // without indexing.
            string returnString = "";
            try
            {
                string filePath = Dataset.GetFilePath(FileName);
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = String.Format("{0}{1}\\dataset.config", filePath, vehicleMode);
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                if (config.AppSettings.Settings.Count > 0)
                    returnString = config.AppSettings.Settings[key].Value;
            }
            catch (Exception ex)
            {
            }
            return returnString;
        }

        public static string GetFilePath(string node)
        {
            // Reads Data\PathConfig.xml under the executable directory on every call and returns
            // the directory attribute of /Root/node after passing it through
            // FeatureKeyParser.GetAbsolutePath. The load sits outside the try, so a missing or
            // malformed PathConfig.xml throws to the caller, while a missing node or attribute
            // shows a message box and returns an empty string.
            string configffilePath = System.IO.Path.Combine(VDSCore.VdsExeDirectory, "Data", "PathConfig.xml");
            String returnstring = String.Empty;
            XmlTextReader xmlReader = new XmlTextReader(configffilePath);
            xmlReader.XmlResolver = null;
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(xmlReader);
            xmlReader.Close();
            try
            {
                // SelectSingleNode gives null for an absent node, so the attribute access throws
                // and lands in the handler below.
                returnstring = xmldoc.SelectSingleNode(String.Format("/Root/{0}", node)).Attributes["directory"].Value;
                returnstring = FeatureKeyParser.GetAbsolutePath(returnstring);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return returnstring;
        }

        /// <summary>
        /// 通过FCF文件获取新的FeatureGroupList
        /// </summary>
        public static List<NewFeatureGroup> GetNewFeatureGroupList(string vehicleMode)
        {
            // Parses the FCF content held by ConfigurationPublic into groups and features. When
            // that content is empty it is filled for this mode first; otherwise the cached text is
            // used whatever mode is passed, so the mode argument only matters on the first fill.
            List<NewFeatureGroup> list = new List<NewFeatureGroup>();
            try
            {
                if (ConfigurationPublic.GetFCFFileContent == null || ConfigurationPublic.GetFCFFileContent == string.Empty)
                {
                    ConfigurationPublic.FillFCFFileContent(vehicleMode);
                }
                string content = ConfigurationPublic.GetFCFFileContent;
                if (content != "")
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(content);
                    // Each FeatureGroup needs id, mask, index, featureType and groupSize
                    // attributes; a missing one throws, and the handler returns the groups already
                    // added.
                    foreach (XmlNode node in xmldoc.SelectNodes("/FeatureConversionFile/FeatureKey/FeatureGroup"))
                    {
                        NewFeatureGroup featureGroup = new NewFeatureGroup();
                        featureGroup.ID = node.Attributes["id"].Value;
                        featureGroup.Mask = node.Attributes["mask"].Value;
                        featureGroup.Index = node.Attributes["index"].Value;
                        featureGroup.FeatureType = node.Attributes["featureType"].Value;
                        featureGroup.GroupSize = node.Attributes["groupSize"].Value;
                        foreach (XmlNode subNode in node.SelectNodes("Feature"))
                        {
                            NewFeature feature = new NewFeature();
                            // Feature attributes are optional and default to empty strings, so
                            // only a missing group attribute can stop the parse.
                            feature.Code = subNode.Attributes["code"] == null ? "" : subNode.Attributes["code"].Value;
                            feature.Keyword = subNode.Attributes["keyword"] == null ? "" : subNode.Attributes["keyword"].Value;
                            feature.Mask = subNode.Attributes["mask"] == null ? "" : subNode.Attributes["mask"].Value;
                            feature.Config = subNode.Attributes["config"] == null ? "" : subNode.Attributes["config"].Value;
                            feature.Description = subNode.Attributes["description"] == null ? "" : subNode.Attributes["description"].Value;
                            feature.Comments = subNode.Attributes["comments"] == null ? "" : subNode.Attributes["comments"].Value;
                            featureGroup.Add(feature);
                        }
                        list.Add(featureGroup);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return list;
        }




        /// <summary>
        /// 通过95文件获取新的FeatureGroupList
        /// </summary>
        public static List<NewFeatureGroup> GetNewFeatureGroupList(string vehicleMode, string type)
        {
            // Only the type value 95 is handled; any other type returns an empty list without
            // touching ConfigurationPublic.
            List<NewFeatureGroup> list = new List<NewFeatureGroup>();
            if (type != "95")
                return list;
            try
            {
                // As in the FCF variant, the cached 95 content is filled only when empty, so the
                // mode matters only on the first fill.
                if (ConfigurationPublic.Get95FileContent == null || ConfigurationPublic.Get95FileContent == string.Empty)
                {
                    ConfigurationPublic.Fill95FileContent(vehicleMode);
                }
                string content = ConfigurationPublic.Get95FileContent;
                if (content != "")
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(content);

                    string strID = "";
                    // The DidNo value searched for is fixed; the ID of the first DidList child
                    // carrying it links to the modification section below.
                    string didNo = "F1A8";
                    foreach (XmlNode itemNode in xmldoc.SelectNodes("/ConfigurationModule/DidList")[0].ChildNodes)
                    {
                        // Each DidList child must have DidNo, ID, DidIndicator, Name, DidLength
                        // and DefaultValue elements once matched; a missing DidNo throws, and the
                        // handler returns the empty list.
                        if (itemNode.SelectNodes("DidNo")[0].InnerText.Equals(didNo))
                        {
                            strID = itemNode.SelectNodes("ID")[0].InnerText;
                            string strDidIndicator = itemNode.SelectNodes("DidIndicator")[0].InnerText;
                            string strName = itemNode.SelectNodes("Name")[0].InnerText;
                            string strDidLength = itemNode.SelectNodes("DidLength")[0].InnerText;
                            string strDefaultValue = itemNode.SelectNodes("DefaultValue")[0].InnerText;
                            break;
                        }
                    }

                    // The children of the first ModificationSection are matched by their IDREF
                    // attribute against the ID found above; if no DID matched, strID stays empty
                    // and only a child with an empty IDREF would match.
                    XmlNodeList nodeList = xmldoc.SelectNodes("/ConfigurationModule/ModificationSection");
                    XmlNodeList modificationNodeList = null;
                    foreach (XmlNode modiNode in nodeList[0].ChildNodes)
                    {
                        if (modiNode.Attributes["IDREF"].Value.Equals(strID))
                        {
                            modificationNodeList = modiNode.ChildNodes;
                            break;
                        }
                    }

                    // When no section child matched, modificationNodeList is still null, the loop
                    // throws, and the handler returns an empty list.
                    foreach (XmlNode node in modificationNodeList)
                    {
                        // Each child of the matched section becomes one group: ParameterName as
                        // ID, BitLength as Mask, BytePosition as Index, with the type fixed to
                        // value and the size to byte.
                        NewFeatureGroup featureGroup = new NewFeatureGroup();
                        featureGroup.ID = node.SelectNodes("ParameterName")[0].InnerText;
                        featureGroup.Mask = node.SelectNodes("BitLength")[0].InnerText;
                        featureGroup.Index = node.SelectNodes("BytePosition")[0].InnerText;
                        featureGroup.FeatureType = "value";
                        featureGroup.GroupSize = "byte";

                        foreach (XmlNode subNode in node.SelectNodes("ConfData")[0].ChildNodes)
                        {
                            NewFeature feature = new NewFeature();
                            // Parentheses are stripped from ConfigExpression for Code, Keyword and
                            // Description, so an expression (AB) becomes AB; Value becomes the
                            // mask, and Config is set to true for every feature.
                            feature.Code = subNode.Attributes["ConfigExpression"].Value.Replace("(", "").Replace(")", "");
                            feature.Keyword = subNode.Attributes["ConfigExpression"].Value.Replace("(", "").Replace(")", "");
                            feature.Mask = subNode.Attributes["Value"].Value;
                            feature.Config = "true";
                            if (subNode.Attributes["ConfigExpression"] != null)
                                feature.Description = subNode.Attributes["ConfigExpression"].Value.Replace("(", "").Replace(")", "");
                            else
                                feature.Description = "";
                            feature.Comments = "";
                            featureGroup.Add(feature);
                        }
                        list.Add(featureGroup);
                    }


                }
            }
            catch (Exception ex)
            {
            }
            return list;
        }

        /// <summary>
        /// 将显示的ECU名称转换为内部的ECU名称
        /// </summary>
        /// <param name="vehicleMode">车型</param>
        /// <param name="DispECU">显示的ECU名称</param>
        /// <returns>DispECU对应的InternalECU</returns>
        public static string DispECUToInternalECU(string vehicleMode, string DispECU)
        {
            // Scans the ECUMatch items for one whose DispECU matches and whose InternalECU equals
            // the name of the ECU the vehicle's family resolves to, and returns that InternalECU.
            // Several items can share a DispECU; the family's action ECU decides which one wins.
            string Family = string.Empty;
            string rValue = string.Empty;
            string InternalECU = string.Empty; //内部的Name对应值
            try
            {
                XmlNodeList xmlItemList = xmlItems;

                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        // Family is read before the DispECU test, so any item lacking the Family
                        // attribute throws and the handler returns an empty string even if a later
                        // item would match.
                        Family = node.Attributes["Family"].Value;
                        if (node.Attributes["DispECU"].Value == DispECU)
                        {
                            VDS.Units.Family family = VDSCenter.Vehicle[Family];
                            VDS.Units.ECU actionSendECU = null;
                            // A non-empty family name takes that family's ActionEcu; an empty name
                            // passes the indexer's result to
                            // CommonFamilyOperation.VehicleSan4Single instead.
                            if (Family != null && Family != "")
                            {
                                actionSendECU = family.ActionEcu;
                            }
                            else
                            {
                                actionSendECU = CommonFamilyOperation.VehicleSan4Single(family);
                            }

                            // A DispECU match whose resolved ECU name differs is skipped and the
                            // scan goes on; no accepted match returns an empty string.
                            if (actionSendECU != null && actionSendECU.Name.ToString() == node.Attributes["InternalECU"].Value)
                            {
                                InternalECU = node.Attributes["InternalECU"].Value;
                                break;
                            }
                        }
                    }
                }
                rValue = InternalECU;
            }
            catch (Exception ex)
            {
            }
            return rValue;
        }

        /// <summary>
        /// 将显示的ECU名称转换为内部的ECU名称
        /// </summary>
        /// <param name="vehicleMode">车型</param>
        /// <param name="DispECU">显示的ECU名称</param>
        /// <returns>DispECU对应的InternalECU</returns>
        public static string DispECUToInternalECUForReprogramming(string vehicleMode, string DispECU)
        {
            // Same resolution over the ECU elements of the reprogramming section, where the family
            // is the parent Family element's name and the internal name is the ECU's own name
            // attribute.
            string Family = string.Empty;
            string rValue = string.Empty;
            string InternalECU = string.Empty; //内部的Name对应值
            try
            {
                XmlNodeList xmlItemList = xmlItemsForProgramming;

                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.Attributes["DispECU"].Value == DispECU)
                        {
                            // Unlike the ECUMatch variant, the family is read only after DispECU
                            // matches, but a node without a DispECU attribute still throws and
                            // ends the search with an empty result.
                            Family = node.ParentNode.Attributes["name"].Value;
                            VDS.Units.Family family = VDSCenter.Vehicle[Family];
                            VDS.Units.ECU actionSendECU = null;
                            if (Family != null && Family != "")
                            {
                                actionSendECU = family.ActionEcu;
                            }
                            else
                            {
                                actionSendECU = CommonFamilyOperation.VehicleSan4Single(family);
                            }

                            if (actionSendECU != null && actionSendECU.Name.ToString() == node.Attributes["name"].Value)
                            {
                                InternalECU = node.Attributes["name"].Value;
                                break;
                            }
                        }
                    }
                }
                rValue = InternalECU;
            }
            catch (Exception ex)
            {
            }
            return rValue;
        }



        /// <summary>
        /// 将内部的ECU名称转换为用户可以看到的ECU名称
        /// </summary>
        /// <param name="vehicleMode">车型</param>
        /// <param name="internalECU">内部的ECU名称</param>
        /// <returns>DispECU</returns>
        public static string InternalECUToDispECU(string vehicleMode, string InternalECU)
        {
            // Returns the DispECU of the first ECUMatch item whose InternalECU equals the
            // argument, falling back to the argument itself; for example, an unknown name X
            // returns X. If an item without an InternalECU attribute throws before a match, the
            // fallback is skipped and the result is empty.
            string DispECU = string.Empty;
            try
            {
                XmlNodeList xmlItemList = xmlItems;

                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.Attributes["InternalECU"].Value == InternalECU)
                        {
                            DispECU = node.Attributes["DispECU"].Value;
                            break;
                        }
                    }
                }
                // The fallback also applies while the node list is still null, so before the
                // framework is loaded the input comes back unchanged.
                if (DispECU == string.Empty)
                    DispECU = InternalECU;
            }
            catch (Exception ex)
            {
            }
            return DispECU;
        }



        /// <summary>
        /// 将内部的ECU名称转换为用户可以看到的ECU名称
        /// </summary>
        /// <param name="vehicleMode">车型</param>
        /// <param name="internalECU">内部的ECU名称</param>
        /// <returns>DispECU</returns>
        public static string InternalECUToDispECUReprogramming(string vehicleMode, string InternalECU)
        {
            // Same reverse lookup over the reprogramming ECU elements, comparing their name
            // attribute; the fallback and failure rules match InternalECUToDispECU.
            string DispECU = string.Empty;
            try
            {
                XmlNodeList xmlItemList = xmlItemsForProgramming;

                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.Attributes["name"].Value == InternalECU)
                        {
                            DispECU = node.Attributes["DispECU"].Value;
                            break;
                        }
                    }
                }
                if (DispECU == string.Empty)
                    DispECU = InternalECU;
            }
            catch (Exception ex)
            {
            }
            return DispECU;
        }

        /// <summary>
        /// 根据DispECU获取子节点属性和节点名称
        /// </summary>
        public static void DispECUToCONF(string vehicleMode, string DispECU, out string name, out bool logic, out int seedLength, out string sendKey, out string reqSeed, out int algorithmNum)
        {
            // All outputs are reset first, so a caller gets empty strings, false and zeros when
            // nothing matches or the node list is not loaded.
            name = string.Empty;
            logic = false;
            seedLength = 0;
            sendKey = string.Empty;
            reqSeed = string.Empty;
            algorithmNum = 0;
            try
            {
                XmlNodeList xmlItemList = xmlItems;

                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.Attributes["DispECU"].Value == DispECU)
                        {
                            // Only the first child of SecurityAccess is read, and its element name
                            // becomes name; a matching item with no SecurityAccess child is passed
                            // over, and the scan continues to later items with the same DispECU.
                            XmlNode securityAccess = node.SelectSingleNode("SecurityAccess");

                            if (securityAccess != null && securityAccess.FirstChild != null)
                            {
                                XmlNode accessNode = securityAccess.FirstChild;
                                name = accessNode.Name;
                                // The remaining outputs are filled only when the logic attribute
                                // equals true in any letter case; otherwise only name is set and
                                // logic stays false.
                                if (accessNode.Attributes["logic"] != null && accessNode.Attributes["logic"].Value.ToLower() == "true")
                                {
                                    logic = true;

                                    if (accessNode.Attributes["seedLength"] != null)
                                    {
                                        // seedLength is parsed as a decimal 16-bit value, so 4
                                        // gives 4; a value that is not numeric or falls outside
                                        // Int16 throws, which keeps the outputs already set and
                                        // leaves the rest at their defaults.
                                        seedLength = Convert.ToInt16(accessNode.Attributes["seedLength"].Value);
                                    }

                                    if (accessNode.Attributes["sendKey"] != null)
                                    {
                                        sendKey = accessNode.Attributes["sendKey"].Value;
                                    }

                                    if (accessNode.Attributes["reqSeed"] != null)
                                    {
                                        reqSeed = accessNode.Attributes["reqSeed"].Value;
                                    }

                                    if (accessNode.Attributes["algrithmNum"] != null)
                                    {
                                        // The algrithmNum attribute is parsed as hexadecimal, so
                                        // 1A gives 26 and 10 gives 16.
                                        algorithmNum = Convert.ToInt32(accessNode.Attributes["algrithmNum"].Value, 16);
                                    }
                                }
                                // Stops at the first match that had a SecurityAccess child,
                                // whether or not logic was true.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// 获取文件夹名称
        /// </summary>
        /// <param name="dispECU">ECU名称</param>
        /// <returns>FamilyName</returns>
        public static string GetFamilyNameByECUName(string vehicleMode, string dispECU)
        {
            // Returns the Family attribute of the first ECUMatch item with the given DispECU;
            // attributes are null-checked, so no match or an item without Family yields an empty
            // string.
            string FamilyName = string.Empty;
            try
            {
                XmlNodeList xmlItemList = xmlItems;

                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.Attributes["DispECU"] != null && node.Attributes["DispECU"].Value == dispECU)
                        {
                            FamilyName = node.Attributes["Family"] != null ? node.Attributes["Family"].Value : string.Empty;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return FamilyName;
        }


        /// <summary>
        /// 获取文件夹名称
        /// </summary>
        /// <param name="dispECU">ECU名称</param>
        /// <returns>FamilyName</returns>
        public static string GetFamilyNameByECUNameForReprogramming(string vehicleMode, string dispECU)
        {
            // Returns the name of the parent Family element of the first reprogramming ECU with
            // this DispECU, or an empty string.
            string FamilyName = string.Empty;
            try
            {
                XmlNodeList xmlItemList = xmlItemsForProgramming;

                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.Attributes["DispECU"] != null && node.Attributes["DispECU"].Value == dispECU)
                        {
                            FamilyName = node.ParentNode.Attributes["name"] != null ? node.ParentNode.Attributes["name"].Value : string.Empty;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return FamilyName;
        }

        /// <summary>
        /// 获取ECU名称
        /// </summary>
        /// <param name="familyName">FamilyName</param>
        /// <returns>ECU名称</returns>
        public static string GetECUNameByFamilyName(string vehicleMode, string familyName)
        {
            // Pairs with DispECUToInternalECU: among items of the given family, picks the one
            // whose InternalECU equals the family's action ECU name and returns its DispECU. The
            // vehicle indexer is reached only after the Family and InternalECU tests pass; if it
            // or its ActionEcu gives null, the access throws and the handler returns empty.
            string ECUName = string.Empty;
            try
            {
                XmlNodeList xmlItemList = xmlItems;
                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.Attributes["Family"] != null && node.Attributes["Family"].Value == familyName &&
                            node.Attributes["InternalECU"] != null && node.Attributes["InternalECU"].Value == VDSCenter.Vehicle[familyName].ActionEcu.Name)
                        {
                            ECUName = node.Attributes["DispECU"] != null ? node.Attributes["DispECU"].Value : string.Empty;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return ECUName;
        }


        /// <summary>
        /// 获取ECU名称
        /// </summary>
        /// <param name="familyName">FamilyName</param>
        /// <returns>ECU名称</returns>
        public static string GetECUNameByFamilyNameForReprogramming(string vehicleMode, string familyName)
        {
            // Same pairing for reprogramming ECU elements, matching the parent Family name and
            // comparing the ECU's name attribute with the family's action ECU name.
            string ECUName = string.Empty;
            try
            {
                XmlNodeList xmlItemList = xmlItemsForProgramming;
                if (xmlItemList != null)
                {
                    foreach (XmlNode node in xmlItemList)
                    {
                        if (node.ParentNode.Attributes["name"] != null && node.ParentNode.Attributes["name"].Value == familyName &&
                            node.Attributes["name"] != null && node.Attributes["name"].Value == VDSCenter.Vehicle[familyName].ActionEcu.Name)
                        {
                            ECUName = node.Attributes["DispECU"] != null ? node.Attributes["DispECU"].Value : string.Empty;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return ECUName;
        }

        /// <summary>
        /// 获取新的GroupList
        /// </summary>
        public static List<NewGroup> GetGroupList(string vehicleMode, string fileName, out bool isExistFile)
        {
            // Reads the given file in the mode's Dataset directory and turns each
            // Personalisation/Group into a NewGroup with its Option children. isExistFile is false
            // only when the file does not exist; a parse or attribute failure keeps it true and
            // returns the groups added before the failure.
            List<NewGroup> groupList = new List<NewGroup>();
            isExistFile = true;
            try
            {
                string filePath = Dataset.GetFilePath("Dataset");
                string xmlFile = String.Format("{0}{1}\\{2}", filePath, vehicleMode, fileName);
                if (!File.Exists(xmlFile))
                {
                    isExistFile = false;
                    return groupList;
                }
                xmlFile = Path.GetFullPath(xmlFile);
                XmlTextReader xmlReader = new XmlTextReader(xmlFile);
                xmlReader.XmlResolver = null;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlReader);
                xmlReader.Close();
                // Each Group needs id, type and logic attributes and each Option needs name and
                // value; a missing one throws into the handler.
                foreach (XmlNode node in xmldoc.SelectNodes("/Personalisation/Group"))
                {
                    NewGroup group = new NewGroup();
                    group.ID = node.Attributes["id"].Value;
                    group.GroupType = node.Attributes["type"].Value;
                    group.Logic = node.Attributes["logic"].Value;
                    foreach (XmlNode subNode in node.SelectNodes("Option"))
                    {
                        NewGroupOption option = new NewGroupOption();
                        option.Name = subNode.Attributes["name"].Value;
                        option.Value = subNode.Attributes["value"].Value;
                        group.Options.Add(option);
                    }
                    groupList.Add(group);
                }
            }
            catch (Exception ex)
            {
            }
            return groupList;
        }




        /// <summary>
        /// 获取KeyPair中节点的值
        /// </summary>
        public static string GetKey(string nodeName)
        {
            // Returns the inner text of /KeyMap/nodeName in Data\Reprogramming\KeyPair.xml,
            // reading the file again on each call. A missing node yields an empty string, but the
            // load is outside the try, so an absent or malformed file throws to the caller.
            string configffilePath = System.IO.Path.Combine(VDSCore.VdsExeDirectory, "Data\\Reprogramming\\KeyPair.xml");
            String returnstring = String.Empty;
            XmlTextReader xmlReader = new XmlTextReader(configffilePath);
            xmlReader.XmlResolver = null;
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(xmlReader);
            xmlReader.Close();
            try
            {
                returnstring = xmldoc.SelectSingleNode(String.Format("/KeyMap/{0}", nodeName)).InnerText;
            }
            catch (Exception ex)
            {
            }
            return returnstring;
        }



        /// <summary>
        /// Keyword=>DispText
        /// </summary>
        public static string GetKeywordDispText(string keyword, string language, string vehicleModel)
        {
            // Defaults to the keyword itself, so a missing language file, keyword or culture
            // returns the keyword unchanged. The file named by the mode's LanguageFile key is read
            // and parsed again on every call.
            string returnStr = keyword;
            try
            {
                string filePath = Dataset.GetFilePath("Dataset");
                string fileName = Dataset.GetFileName(vehicleModel, "LanguageFile");
                string path = Path.GetFullPath(string.Format("{0}{1}\\{2}", filePath, vehicleModel, fileName));

                XmlTextReader xmlReader = new XmlTextReader(path);
                xmlReader.XmlResolver = null;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlReader);
                xmlReader.Close();

                XmlNodeList nodeList = xmldoc.SelectNodes("/KeywordLanguages/Feature");
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // Only the first Feature with this keyword is examined; whether or not one
                        // of its cultures matches, the outer loop stops there.
                        if (node.Attributes["keyword"] != null && node.Attributes["keyword"].Value == keyword)
                        {
                            XmlNodeList subNodeList = node.SelectNodes("culture");
                            if (subNodeList == null)
                                break;
                            foreach (XmlNode subNode in subNodeList)
                            {
                                // Compares the first two characters of the culture name with the
                                // lowercased language, so en-GB matches language EN, while a
                                // culture written EN-GB does not because only the language side is
                                // lowercased. A culture name shorter than two characters throws,
                                // and the keyword is returned.
                                if (subNode.Attributes["name"] != null && subNode.Attributes["name"].Value.Substring(0, 2) == language.ToLower())
                                {
                                    // A matching culture without a text attribute keeps the
                                    // keyword.
                                    returnStr = subNode.Attributes["text"] != null ? subNode.Attributes["text"].Value : returnStr;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return returnStr;
        }



        /// <summary>
        /// Keyword=>DispText
        /// </summary>
        public static string GetKeywordDispText(string keyword, string language, string vehicleModel, string type)
        {
            // Same lookup against the LanguageFile named in the mode's DataNew config; any type
            // other than 95 returns the keyword without reading files.
            string returnStr = keyword;
            if (type != "95")
                return returnStr;
            try
            {
                string filePath = Dataset.GetFilePath("DataNew");
                string fileName = Dataset.GetFileName(vehicleModel, "LanguageFile", "DataNew");
                string path = Path.GetFullPath(string.Format("{0}{1}\\{2}", filePath, vehicleModel, fileName));

                XmlTextReader xmlReader = new XmlTextReader(path);
                xmlReader.XmlResolver = null;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlReader);
                xmlReader.Close();

                XmlNodeList nodeList = xmldoc.SelectNodes("/KeywordLanguages/Feature");
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        if (node.Attributes["keyword"] != null && node.Attributes["keyword"].Value == keyword)
                        {
                            XmlNodeList subNodeList = node.SelectNodes("culture");
                            if (subNodeList == null)
                                break;
                            foreach (XmlNode subNode in subNodeList)
                            {
                                if (subNode.Attributes["name"] != null && subNode.Attributes["name"].Value.Substring(0, 2) == language.ToLower())
                                {
                                    returnStr = subNode.Attributes["text"] != null ? subNode.Attributes["text"].Value : returnStr;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return returnStr;
        }



        /// <summary>
        /// 遍历FCF FeatureGroup下的feature，找到DispText=displayText的Keyword
        /// </summary>
        /// <param name="featureGroupID">featureGroup的ID值</param>
        /// <param name="displayText">DisplayText值</param>
        /// <param name="language">语言</param>
        public static string GetKeywordByDispText(string featureGroupID, string displayText, string language)
        {
            // Reverses GetKeywordDispText: finds the FCF group by id in the shared FCF document,
            // then returns the first of its feature keywords whose display text equals
            // displayText, with trailing whitespace trimmed on both sides. The model comes from
            // VDSCenter.Vehicle.DisplayModel rather than a parameter, and each keyword check reads
            // the language file again. No group or no match returns an empty string.
            string returnStr = string.Empty;
            try
            {
                string vehicleModel = VDSCenter.Vehicle.DisplayModel;
                // Searches the FCF document loaded by the constructor; before any load it is an
                // empty document and the method returns empty.
                XmlNodeList nodeList = xmlDoc.SelectNodes("/FeatureConversionFile/FeatureKey/FeatureGroup");
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        if (node.Attributes["id"] != null && node.Attributes["id"].Value == featureGroupID)
                        {
                            XmlNodeList subNodeList = node.SelectNodes("Feature");
                            if (subNodeList == null)
                                break;
                            // Keywords are collected first, one slot per Feature, so the later
                            // loop checks them in document order.
                            string[] keywordList = new string[subNodeList.Count];
                            for (int i = 0; i < subNodeList.Count; i++)
                            {
                                if (subNodeList[i].Attributes["keyword"] != null)
                                    keywordList[i] = subNodeList[i].Attributes["keyword"].Value;
                            }
                            foreach (string keyword in keywordList)
                            {
                                if (GetKeywordDispText(keyword, language, vehicleModel).TrimEnd() == displayText.TrimEnd())
                                {
                                    returnStr = keyword;
                                    break;
                                }
                            }
                            break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return returnStr;
        }



        /// <summary>
        /// 将已经选择的配置解析出来
        /// </summary>
        public static List<TableItem> GetConfigureList(string vehicleModel, bool isRead)
        {
            // Builds table rows for display: a first row with FK and VIN, then configured feature
            // groups laid out two per row, with name and value in columns 0 and 1 for the first
            // group and 3 and 4 for the second, and column 2 left unset. With isRead false, FK,
            // VIN and all values are empty and only group names are filled.
            List<TableItem> items = new List<TableItem>();
            try
            {
                string strFK = "";
                string strVIN = "";
                if (isRead)
                {
                    // A null FK on the vehicle is shown as empty; the VIN is taken as it is.
                    if (VDSCenter.Vehicle.FK != null)
                        strFK = VDSCenter.Vehicle.FK;
                    strVIN = VDSCenter.Vehicle.VIN;
                }
                // The dictionary's keys are matched against feature codes to choose the value
                // shown for each group; with isRead false it is built from an empty string.
                Dictionary<string, string> dict = ConfigurationPublic.FeatureKeyToConfiguration(strFK, vehicleModel);
                TableItem editItem = new TableItem(5);
                editItem.setText(0, "FK");
                editItem.setText(1, strFK);
                editItem.setText(3, "VIN");
                editItem.setText(4, strVIN);
                items.Add(editItem);
                string filePath = Dataset.GetFilePath("Dataset");
                string path = string.Format("{0}{1}\\", filePath, vehicleModel);
                string fileName = Dataset.GetFileName(vehicleModel, "FCFFile");
                string language = VDSCore.GetLanguage();
                // The order of the FCF parse decides the table order; groups with no feature
                // marked config true are skipped without using a slot.
                List<NewFeatureGroup> featureGroupList = GetNewFeatureGroupList(vehicleModel);
                int i = 0;
                TableItem itemTemp = null;

                foreach (NewFeatureGroup featureGroup in featureGroupList)
                {
                    // A new row starts whenever the configured count i is even, even for a group
                    // that turns out unconfigured; for example, two unconfigured groups at i = 0
                    // push an empty row, which the cleanup loop at the end removes.
                    if (i % 2 == 0)
                    {
                        if (itemTemp != null)
                            items.Add(itemTemp);
                        itemTemp = new TableItem(5);
                    }
                    string sValue = featureGroup.ID;

                    //这个是否有配置过
                    bool configed = false;

                    //判断该配置是否有选中的值
                    foreach (var subNode in featureGroup.Features)
                    {
                        // Config is compared with true case-insensitively, and a null Config
                        // counts as not configured.
                        if (subNode.Config != null && subNode.Config.ToLower() == "true")
                        {
                            configed = true;
                            break;
                        }
                    }

                    if (configed)
                    {
                        // Group names go through the keyword lookup, so the group ID itself is
                        // shown when no translation exists.
                        string sName = GetKeywordDispText(sValue, language, vehicleModel);
                        string sValu = "";
                        if (i % 2 != 0)
                        {
                            itemTemp.setText(3, sName);
                        }
                        else
                        {
                            itemTemp.setText(0, sName);
                        }
                        if (isRead)
                        {
                            try
                            {

                                foreach (var subNode in featureGroup.Features)
                                {
                                    string vKeyword = subNode.Keyword;
                                    string vConfig = subNode.Config;
                                    // Each feature whose code is a dictionary key sets the value,
                                    // and the break ends only the key loop, so when several
                                    // features match, the last one's text is shown.
                                    foreach (var key in dict.Keys)
                                    {
                                        if (key == subNode.Code)
                                        {
                                            sValu = GetKeywordDispText(vKeyword, language, vehicleModel);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        if (i % 2 != 0)
                        {
                            itemTemp.setText(4, sValu);
                        }
                        else
                        {
                            itemTemp.setText(1, sValu);
                        }
                        // i advances only for configured groups, which keeps them paired left then
                        // right regardless of skipped groups.
                        i++;
                    }

                }
                // Adds the last row, which may hold only a left-hand entry or nothing at all.
                if (itemTemp != null)
                    items.Add(itemTemp);
                itemTemp = new TableItem(5);
            }
            catch (Exception ex) { Console.WriteLine(ex.ToString()); }

            // Removes rows whose four text columns are all empty; stepping i back rechecks the
            // element that shifted into the freed index. The FK row always survives because column
            // 0 holds FK.
            for (int i = 0; i < items.Count; i++)
            {
                if (string.IsNullOrEmpty(items[i].getText(0)) && string.IsNullOrEmpty(items[i].getText(1)) && string.IsNullOrEmpty(items[i].getText(3)) && string.IsNullOrEmpty(items[i].getText(4)))
                {
                    items.RemoveAt(i);
                    i--;
                }
            }


            return items;
        }



        /// <summary>
        /// 将已经选择的配置解析出来
        /// </summary>
        public static List<TableItem> GetConfigureListNew(string vehicleModel, bool isRead)
        {
            // Same layout as GetConfigureList, but it uses FeatureKeyToConfigurationNew and shows
            // every matching feature of a group joined with spaces, instead of only the last one.
            List<TableItem> items = new List<TableItem>();
            try
            {
                string strFK = "";
                string strVIN = "";
                if (isRead)
                {
                    if (VDSCenter.Vehicle.FK != null)
                        strFK = VDSCenter.Vehicle.FK;
                    strVIN = VDSCenter.Vehicle.VIN;
                }
                Dictionary<string, string> dict = ConfigurationPublic.FeatureKeyToConfigurationNew(strFK, vehicleModel);
                TableItem editItem = new TableItem(5);
                editItem.setText(0, "FK");
                editItem.setText(1, strFK);
                editItem.setText(3, "VIN");
                editItem.setText(4, strVIN);
                items.Add(editItem);
                string filePath = Dataset.GetFilePath("Dataset");
                string path = string.Format("{0}{1}\\", filePath, vehicleModel);
                string fileName = Dataset.GetFileName(vehicleModel, "FCFFile");
                string language = VDSCore.GetLanguage();
                List<NewFeatureGroup> featureGroupList = GetNewFeatureGroupList(vehicleModel);
                int i = 0;
                TableItem itemTemp = null;

                foreach (NewFeatureGroup featureGroup in featureGroupList)
                {
                    if (i % 2 == 0)
                    {
                        if (itemTemp != null)
                            items.Add(itemTemp);
                        itemTemp = new TableItem(5);
                    }
                    string sValue = featureGroup.ID;

                    //这个是否有配置过
                    bool configed = false;

                    //判断该配置是否有选中的值
                    foreach (var subNode in featureGroup.Features)
                    {
                        if (subNode.Config != null && subNode.Config.ToLower() == "true")
                        {
                            configed = true;
                            break;
                        }
                    }

                    if (configed)
                    {
                        string sName = GetKeywordDispText(sValue, language, vehicleModel);
                        string sValu = "";
                        if (i % 2 != 0)
                        {
                            itemTemp.setText(3, sName);
                        }
                        else
                        {
                            itemTemp.setText(0, sName);
                        }
                        if (isRead)
                        {
                            try
                            {

                                foreach (var subNode in featureGroup.Features)
                                {
                                    string vKeyword = subNode.Keyword;
                                    string vConfig = subNode.Config;
                                    foreach (var key in dict.Keys)
                                    {
                                        if (key == subNode.Code)
                                        {
                                            string keywordText = GetKeywordDispText(vKeyword, language, vehicleModel);
                                            if (string.IsNullOrEmpty(sValu))
                                            {
                                                sValu = keywordText;
                                            }
                                            else
                                            {
                                                // For example, matching features whose texts are A
                                                // and B give the value A B, in the order of the
                                                // group's features.
                                                sValu += " " + keywordText;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        if (i % 2 != 0)
                        {
                            itemTemp.setText(4, sValu);
                        }
                        else
                        {
                            itemTemp.setText(1, sValu);
                        }
                        i++;
                    }

                }
                if (itemTemp != null)
                    items.Add(itemTemp);
                itemTemp = new TableItem(5);
            }
            catch (Exception ex) { Console.WriteLine(ex.ToString()); }

            for (int i = 0; i < items.Count; i++)
            {
                if (string.IsNullOrEmpty(items[i].getText(0)) && string.IsNullOrEmpty(items[i].getText(1)) && string.IsNullOrEmpty(items[i].getText(3)) && string.IsNullOrEmpty(items[i].getText(4)))
                {
                    items.RemoveAt(i);
                    i--;
                }
            }


            return items;
        }

        /// <summary>
        /// 将已经选择的配置解析出来
        /// </summary>
        public static List<TableItem> GetConfigureListNew(string vehicleModel, bool isRead, string type)
        {
            // Builds the same table from the 95 data: the 95 feature list, the DataNew language
            // file and the type-aware FeatureKeyToConfigurationNew. A type other than 95 gives no
            // feature groups, so only the FK and VIN row is returned.
            List<TableItem> items = new List<TableItem>();
            try
            {
                string strFK = "";
                string strVIN = "";
                if (isRead)
                {
                    if (VDSCenter.Vehicle.FK != null)
                        strFK = VDSCenter.Vehicle.FK;
                    strVIN = VDSCenter.Vehicle.VIN;
                }
                Dictionary<string, string> dict = ConfigurationPublic.FeatureKeyToConfigurationNew(strFK, vehicleModel, type);
                TableItem editItem = new TableItem(5);
                editItem.setText(0, "FK");
                editItem.setText(1, strFK);
                editItem.setText(3, "VIN");
                editItem.setText(4, strVIN);
                items.Add(editItem);
                string filePath = Dataset.GetFilePath("DataNew");
                string path = string.Format("{0}{1}\\", filePath, vehicleModel);
                string fileName = Dataset.GetFileName(vehicleModel, "95File");
                string language = VDSCore.GetLanguage();
                // This overload returns an empty list for any type but 95.
                List<NewFeatureGroup> featureGroupList = GetNewFeatureGroupList(vehicleModel, type);
                int i = 0;
                TableItem itemTemp = null;

                foreach (NewFeatureGroup featureGroup in featureGroupList)
                {
                    if (i % 2 == 0)
                    {
                        if (itemTemp != null)
                            items.Add(itemTemp);
                        itemTemp = new TableItem(5);
                    }
                    string sValue = featureGroup.ID;

                    //这个是否有配置过
                    bool configed = false;

                    //判断该配置是否有选中的值
                    foreach (var subNode in featureGroup.Features)
                    {
                        // Every 95 feature has Config set to true, so any group with at least one
                        // feature is listed here.
                        if (subNode.Config != null && subNode.Config.ToLower() == "true")
                        {
                            configed = true;
                            break;
                        }
                    }

                    if (configed)
                    {
                        // Group names are the ParameterName values, translated through the 95
                        // language file when a matching keyword exists.
                        string sName = GetKeywordDispText(sValue, language, vehicleModel, type);
                        string sValu = "";
                        if (i % 2 != 0)
                        {
                            itemTemp.setText(3, sName);
                        }
                        else
                        {
                            itemTemp.setText(0, sName);
                        }
                        if (isRead)
                        {
                            try
                            {

                                foreach (var subNode in featureGroup.Features)
                                {
                                    string vKeyword = subNode.Keyword;
                                    string vConfig = subNode.Config;
                                    foreach (var key in dict.Keys)
                                    {
                                        if (key == subNode.Code)
                                        {
                                            // Feature keywords here are ConfigExpression texts
                                            // with parentheses removed, and matching features are
                                            // joined with spaces as in the other
                                            // GetConfigureListNew.
                                            string keywordText = GetKeywordDispText(vKeyword, language, vehicleModel, type);
                                            if (string.IsNullOrEmpty(sValu))
                                            {
                                                sValu = keywordText;
                                            }
                                            else
                                            {
                                                sValu += " " + keywordText;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        if (i % 2 != 0)
                        {
                            itemTemp.setText(4, sValu);
                        }
                        else
                        {
                            itemTemp.setText(1, sValu);
                        }
                        i++;
                    }

                }
                if (itemTemp != null)
                    items.Add(itemTemp);
                itemTemp = new TableItem(5);
            }
            catch (Exception ex) { Console.WriteLine(ex.ToString()); }

            // Drops rows left empty by unconfigured groups, using the same rule as the other table
            // builders.
            for (int i = 0; i < items.Count; i++)
            {
                if (string.IsNullOrEmpty(items[i].getText(0)) && string.IsNullOrEmpty(items[i].getText(1)) && string.IsNullOrEmpty(items[i].getText(3)) && string.IsNullOrEmpty(items[i].getText(4)))
                {
                    items.RemoveAt(i);
                    i--;
                }
            }


            return items;
        }
    }
}
