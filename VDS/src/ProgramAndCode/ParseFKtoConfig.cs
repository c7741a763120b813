/*
 * Turns a hex feature-key string into a map from feature code to keyword, using a feature
 * conversion XML file for one vehicle model. GetFeatureGroupList finds that file and parses it
 * into groups of features. GetConfigFromFk and GetConfigFromFkNew reload the groups on every call,
 * read one byte of the key per group, mask it and pick the matching features. The two converters
 * differ only for bitwise groups: the first takes a single feature per group, the second every
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using VDS.Units;

namespace VDS.ProgramAndCode
{
    public class ParseFKtoConfig
    {
        /// <summary>
        /// Replaced on every Instance() call, so it holds the most recently created object rather
        /// than one shared instance.
        /// </summary>
        public static ParseFKtoConfig instance;

        /// <summary>
        /// Each call builds a new object. The class keeps no instance state, so separate instances
        /// behave alike.
        /// </summary>
        public static ParseFKtoConfig Instance()
        {
            instance = new ParseFKtoConfig();
            return instance;
        }

        /// <summary>
        /// Loads the groups for one vehicle model. Any exception is written to the console and the
        /// groups parsed so far are returned, possibly none. Causes include a missing folder, no
        /// matching file (xmlFile stays empty and Load fails) or a missing required attribute.
        /// </summary>
        public List<NewFeatureGroup> GetFeatureGroupList(string vehicleMode)
        {
            List<NewFeatureGroup> resList = new List<NewFeatureGroup>();
            try
            {
                string basePath = AppDomain.CurrentDomain.BaseDirectory.ToString();
                string vm = vehicleMode;
                string xmlFile = "";
                DirectoryInfo TheFolder = new DirectoryInfo(basePath + "../VDSCommon/Dataset/" + vm);
                // The first file whose name contains "_FCF." in enumeration order is used, and any
                // others are ignored.
                foreach (FileInfo NextFile in TheFolder.GetFiles())
                {
                    string name = NextFile.Name;
                    if (name.Contains("_FCF."))
                    {
                        xmlFile = NextFile.FullName;
                        break;
                    }
                }
                XmlDocument xml = new XmlDocument();
                xml.Load(xmlFile);
                XmlNodeList nodeList = xml.SelectNodes("/FeatureConversionFile/FeatureKey/FeatureGroup");
                // id, mask, index, featureType and groupSize are required on each group, and code,
                // keyword, mask and config on each feature. A missing one throws and ends the
                // whole parse.
                foreach (XmlNode node in nodeList)
                {
                    NewFeatureGroup group = new NewFeatureGroup();
                    group.ID = node.Attributes["id"].Value;
                    group.Mask = node.Attributes["mask"].Value;
                    group.Index = node.Attributes["index"].Value;
                    group.FeatureType = node.Attributes["featureType"].Value;
                    group.GroupSize = node.Attributes["groupSize"].Value;
                    foreach (XmlNode childNode in node.SelectNodes("Feature"))
                    {
                        NewFeature feature = new NewFeature();
                        feature.Code = childNode.Attributes["code"].Value;
                        feature.Keyword = childNode.Attributes["keyword"].Value;
                        feature.Mask = childNode.Attributes["mask"].Value;
                        feature.Config = childNode.Attributes["config"].Value;
                        if (childNode.Attributes["description"] != null)
                        {
                            feature.Description = childNode.Attributes["description"].Value;
                        }
                        else
                        {
                            feature.Description = "";
                        }
                        if (childNode.Attributes["comments"] != null)
                        {
                            feature.Comments = childNode.Attributes["comments"].Value;
                        }
                        else
                        {
                            feature.Comments = "";
                        }
                        // A feature without valueSet defaults to "true", so in a bitwise group it
                        // matches when its bit is set.
                        if (childNode.Attributes["valueSet"] != null)
                        {
                            feature.valueSet = childNode.Attributes["valueSet"].Value;
                        }
                        else
                        {
                            feature.valueSet = "true";
                        }
                        group.Add(feature);

                    }
                    resList.Add(group);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            return resList;
        }


        /// <summary>
        /// Decodes fk group by group. index is a 1-based byte number into the hex string, so index
        /// 3 reads the characters at offsets 4 and 5. Example: fk "1A2B3C", index 2 and group mask
        /// "F0" give byte 0x2B &amp; 0xF0 = 0x20. In a value group, the first feature with mask 20
        /// whose code is not yet mapped is added. An empty fk reads every byte as 0, and a key too
        /// short for an index makes Substring throw, uncaught here.
        /// </summary>
        public Dictionary<string, string> GetConfigFromFk(string fk, string vehicleMode)
        {
            Dictionary<string, string> featureList = new Dictionary<string, string>();
            List<NewFeatureGroup> groupList = GetFeatureGroupList(vehicleMode);
            foreach (NewFeatureGroup group in groupList)
            {
                string id = group.ID;
                string mask = group.Mask;
                string index = group.Index;
                string featureType = group.FeatureType;
                int idx = Convert.ToInt32(index);
                int maskInt = Convert.ToInt32(mask, 16);
                int value = 0;
                if (fk.Length > 0)
                {
                    value = Convert.ToInt32(fk.Substring(idx * 2 - 2, 2), 16);
                }
                int fkValue = value & maskInt;
                // value groups compare the masked byte with each feature's mask for equality. A
                // feature whose code is already mapped is skipped and the search continues.
                if (featureType == "value")
                {
                    foreach (NewFeature item in group.Features)
                    {
                        if (Convert.ToInt32(item.Mask, 16) == fkValue)
                        {
                            if (!featureList.Keys.Contains(item.Code))
                            {
                                featureList.Add(item.Code, item.Keyword);
                                break;
                            }
                        }
                    }
                }
                else if (featureType == "bitwise")
                {
                    // In a bitwise group, a feature matches when its bit is set and valueSet is
                    // "true", or clear and valueSet is "false". Only the first match with a new
                    // code is added, and then the group ends.
                    foreach (NewFeature item in group.Features)
                    {
                        int itemMask = Convert.ToInt32(item.Mask, 16);
                        if (((fkValue & itemMask)) != 0)
                        {
                            if (item.valueSet == "true")
                            {
                                if (!featureList.Keys.Contains(item.Code))
                                {
                                    featureList.Add(item.Code, item.Keyword);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (item.valueSet == "false")
                            {
                                if (!featureList.Keys.Contains(item.Code))
                                {
                                    featureList.Add(item.Code, item.Keyword);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return featureList;
        }

        /// <summary>
        /// Same decoding as GetConfigFromFk, except that bitwise groups add every matching feature
        /// with a new code. Example: masked byte 0x05 with features of masks 01 (valueSet true), 02
        /// (false) and 04 (true). GetConfigFromFk adds only the first; this method adds all three
        /// if their codes differ.
        /// </summary>
        public Dictionary<string, string> GetConfigFromFkNew(string fk, string vehicleMode)
        {
            Dictionary<string, string> featureList = new Dictionary<string, string>();
            List<NewFeatureGroup> groupList = GetFeatureGroupList(vehicleMode);
            foreach (NewFeatureGroup group in groupList)
            {
                string id = group.ID;
                string mask = group.Mask;
                string index = group.Index;
                string featureType = group.FeatureType;
                int idx = Convert.ToInt32(index);
                int maskInt = Convert.ToInt32(mask, 16);
                int value = 0;
                if (fk.Length > 0)
                {
                    value = Convert.ToInt32(fk.Substring(idx * 2 - 2, 2), 16);
                }
                int fkValue = value & maskInt;
                if (featureType == "value")
                {
                    foreach (NewFeature item in group.Features)
                    {
                        if (Convert.ToInt32(item.Mask, 16) == fkValue)
                        {
                            if (!featureList.Keys.Contains(item.Code))
                            {
                                featureList.Add(item.Code, item.Keyword);
                                break;
                            }
                        }
                    }
                } else if (featureType == "bitwise")
                {
                    // With no break here, one byte can yield several codes. Earlier groups still
                    // win on duplicate codes, because existing keys are never overwritten.
                    foreach (NewFeature item in group.Features)
                    {
                        int itemMask = Convert.ToInt32(item.Mask, 16);
                        if (((fkValue & itemMask)) != 0)
                        {
                            if (item.valueSet == "true")
                            {
                                if (!featureList.Keys.Contains(item.Code))
                                {
                                    featureList.Add(item.Code, item.Keyword);
                                }
                            }
                        }
                        else
                        {
                            if (item.valueSet == "false")
                            {
                                if (!featureList.Keys.Contains(item.Code))
                                {
                                    featureList.Add(item.Code, item.Keyword);
                                }
                            }
                        }
                    }
                }
            }

            return featureList;
        }
    }
}
