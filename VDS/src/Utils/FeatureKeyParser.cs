/*
 * Turns a vehicle feature key into feature codes and readable vehicle attributes: platform,
 * country, year, brand, engine and gearbox. The three-argument constructor reads the "95" XML
 * dataset and cuts bit fields out of the hex key. The two-argument constructor runs the key
 * through a fixed chain of CBrinetraSAICSMCSWrapper calls and then maps FCF feature groups to
 * codes. Both fill FeatureDictionary and a map from group or parameter name to code. The property
 * getters search that map under fixed fallback names and turn the code into display text through
 * Dataset.GetKeywordDispText in the current language. GetAbsolutePath is a separate static helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Xml;
using System.Configuration;


namespace VDS.Utils
{
    public class FeatureKeyParser
    {
        /// <summary>
        /// Holds the decoded feature codes. In the 95 path both key and value are the config
        /// expression. In the other path the wrapper's ToDictionary result replaces it entirely.
        /// </summary>
        public Dictionary<string, string> FeatureDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Maps a group id (two-argument path) or a ParameterName (95 path) to a feature code;
        /// every property getter reads only this map.
        /// </summary>
        private Dictionary<string, string> FeatureGroupIdToCodeDictionary = new Dictionary<string, string>();

        string _featurekey;

        string _model;

        string _platform;

        string _year;

        string _brand;

        string _country;

        string _enginetype;

        string _gearbox;

        private string FCFFileName;

        private string LanguageFileName;

        /// <summary>
        /// Set only by the two-argument constructor and read by InitFeatureGroupIdToCode, so that
        /// method depends on it being assigned first.
        /// </summary>
        private XmlDocument xml;

        /// <summary>
        /// Starts as an empty document and is replaced by Dataset.XmlDoc_95 in the 95 constructor.
        /// </summary>
        XmlDocument xml95 = new XmlDocument();

        /// <summary>
        /// 仅使用于95数据集
        /// </summary>
        /// <param name="featureKey"></param>
        /// <param name="vehicleModel"></param>
        public FeatureKeyParser(string featureKey, string vehicleModel, string Type)
        {
            // Any Type other than "95" returns at once, leaving both dictionaries empty and every
            // backing field unset.
            if (Type != "95")
            {
                return;
            }
            //获取数据集   
            _featurekey = featureKey;
            _model = vehicleModel;
            string strConstpath = Dataset.GetFilePath("DataNew");
            string strFilePath = string.Format(@"{0}{1}\", strConstpath, _model);
            xml95 = Dataset.XmlDoc_95;

            // An empty 95 dataset also returns early with empty dictionaries instead of failing on
            // the node lookups below.
            if (string.IsNullOrEmpty(xml95.InnerXml))
                return;
            #region 当前VIN所属的数据机型配置>>2018/12/11
            XmlNode xmlnode_obj = null;

            #region 基于数据，只需要取到VIN[4-9]的配置 --2017/10/05
            try
            {
                string didID = string.Empty;        //DID 对应的 ID
                string did_no = "F1A8";             //DID 列表中对应的DidNo==F1A8

                string did_Indicator = string.Empty;//DID列表，判断ECU1、ECU2、ECU3
                string did_Name = string.Empty;  //DID名字
                string did_Length = string.Empty;  //DID长度
                string did_Value = string.Empty;  //DID默认值

                // A missing DidList node makes the [0] lookup return null, and the exception that
                // follows reaches the caller through the rethrow below.
                XmlNodeList Did_node_list = xml95.SelectNodes("/ConfigurationModule/DidList")[0].ChildNodes; // 获取Did列表

                // The first DidList entry whose DidNo is F1A8 supplies the ID that links it to a
                // ModificationSection entry; if none matches, didID stays empty.
                foreach (XmlNode node in Did_node_list)   //找到DIDlist 中DidNo==F1A8 的node，并取其ID值
                {
                    string s_didno = node.SelectNodes("DidNo")[0].InnerText;
                    if (s_didno.Equals(did_no))
                    {
                        didID = node.SelectNodes("ID")[0].InnerText;
                        did_Indicator = node.SelectNodes("DidIndicator")[0].InnerText;
                        did_Name = node.SelectNodes("Name")[0].InnerText;
                        did_Length = node.SelectNodes("DidLength")[0].InnerText;
                        did_Value = node.SelectNodes("DefaultValue")[0].InnerText;
                        break;
                    }
                }
                XmlNodeList VINProperty_node_list = xml95.SelectNodes("/ConfigurationModule/ModificationSection")[0].ChildNodes;  //  所有的VINProperty集合
                // The first ModificationSection child whose IDREF equals didID holds the parameter
                // list. If none matches, xmlnode_obj stays null and reading its ChildNodes throws.
                foreach (XmlNode node in VINProperty_node_list)      // 找到  VINProperty 集合中，ID值在DidList中对应的ID值相等的VINProperty
                {
                    if (node.Attributes["IDREF"].Value.Equals(didID))
                    {
                        xmlnode_obj = node;
                        break;
                    }
                }

                XmlNodeList ChildNode_list = xmlnode_obj.ChildNodes;     //配置项列表 
                // Each child describes one parameter as a byte position, start bit and bit length
                // inside the feature key.
                foreach (XmlNode node in ChildNode_list)    //根据VIN配置表，找各配置项
                {
                    string s_parametName = node.SelectNodes("ParameterName")[0].InnerText;
                    string firstCode = node.SelectNodes("BytePosition")[0].InnerText;
                    string SecondCode = node.SelectNodes("BitPosition")[0].InnerText;
                    string ThreeCode = node.SelectNodes("BitLength")[0].InnerText;
                    string WriteCdoe = "";

                    var k = MaskFKBy95(featureKey, firstCode, SecondCode, ThreeCode);
                    // An empty result means the field could not be cut from the key, for example
                    // when the key is too short, so the parameter's ParamDefaultValue is used
                    // instead.
                    if (string.IsNullOrEmpty(k))
                    {
                        k = node.Attributes["ParamDefaultValue"].Value;
                    }
                    // The match is exact text, and k is two-digit uppercase hex, so a Value must
                    // be written like "07" to match. Parentheses are removed from the matching
                    // ConfigExpression.
                    foreach (XmlNode nChildnode in node.SelectNodes("ConfData")[0].ChildNodes)    // 从VIN的xml中找
                    {
                        string ss_value = nChildnode.Attributes["Value"].Value;
                        if (ss_value.Equals(k))  //找值相同的配置项
                        {
                            WriteCdoe = nChildnode.Attributes["ConfigExpression"].Value.Replace("(", "").Replace(")", "");  //获取配置项的表达式
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(WriteCdoe))
                    {
                        // Several parameters can yield the same expression, and the key check adds
                        // each one only once.
                        if (!FeatureDictionary.Keys.Contains(WriteCdoe))
                        {
                            FeatureDictionary.Add(WriteCdoe, WriteCdoe);
                        }
                    }
                    // An empty WriteCdoe is still stored when no ConfData value matched, and a
                    // repeated ParameterName makes Add throw.
                    FeatureGroupIdToCodeDictionary.Add(s_parametName, WriteCdoe);  //组装键值对
                }
            }
            catch (Exception)
            {
                // The rethrow sends every parsing failure to the caller instead of leaving a
                // half-built parser unnoticed.
                throw;
            }
            #endregion
            #endregion
        }


        #region 公用方法
        /// <summary>
        /// 仅使用95数据集
        /// 从“指定Byte位置、starBit位置、长度”的FK中获取属性。
        /// </summary>
        /// <param name="fk"></param>
        /// <param name="BytePosition"></param>
        /// <param name="BitPosition"></param>
        /// <param name="BitLength"></param>
        /// <returns></returns>
        private string MaskFKBy95(string fk, string BytePosition, string BitPosition, string BitLength)
        {
            // BytePosition is 1-based and each byte takes two hex characters. Only one byte is
            // read, so a field cannot cross a byte boundary.
            string str_result = "";
            try
            {
                //bytes
                int bytes = Convert.ToInt32(BytePosition);
                // Bits count from the least significant bit. With fk "1A3C", byte 2, bit 2 and
                // length 3: 0x3C is 60, 60 >> 2 is 15, and the mask "111" is 7, so 15 & 7 gives
                // "7", padded to "07".
                int StarBit = Convert.ToInt32(BitPosition);
                int length = Convert.ToInt32(BitLength);
                UInt32 v_startbyte = Convert.ToByte(fk.Substring((bytes - 1) * 2, 2), 16);

                string zipcode = "";
                // Builds a run of length ones, parsed in base 2 as the mask; a length of zero
                // leaves an empty string that Convert.ToUInt32 rejects.
                for (int i = 0; i < length; i++)
                {
                    zipcode += "1";
                }
                // Shift binds tighter than &, so the byte is shifted first and then masked.
                str_result = Convert.ToString(v_startbyte >> StarBit & Convert.ToUInt32(zipcode, 2), 16);
                str_result = str_result.PadLeft(2, '0').ToUpper();
                return str_result;
            }
            catch (Exception)
            {
                // Bad numbers or a key too short for the requested byte end here, and the caller
                // treats the empty result as missing.
                return "";
            }

        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="featureKey">FeatureKey字符串</param>
        /// <param name="vehicleModel">车型数据集编号字符串</param>
        public FeatureKeyParser(string featureKey, string vehicleModel)
        {
            _featurekey = featureKey;
            _model = vehicleModel;

            // Fills the language and FCF file names from the model's dataset.config; that method
            // only prints its failures, so construction carries on.
            SetFCFAndLanguageFileName();

            string strConstpath = Dataset.GetFilePath("Dataset");
            string smcspath = Dataset.GetFilePath("SMCS");
            string strFilePath = string.Format(@"{0}{1}\", strConstpath, _model);
            // Must be assigned before InitFeatureGroupIdToCode runs, since that method queries
            // this document.
            xml = Dataset.Xmldoc;

            // The shared FCF content is filled from this dataset only while it is still null or
            // empty; later parsers leave it as it is.
            if (ProgramAndCode2.ConfigurationPublic.GetFCFFileContent == null || ProgramAndCode2.ConfigurationPublic.GetFCFFileContent == string.Empty)
            {
                ProgramAndCode2.ConfigurationPublic.GetFCFFileContent = xml.InnerXml;
            }

            try
            {
                // The wrapper calls run in a fixed order: load the DLL, set up with the model
                // folder, import the FCF, derive the key type, parse the key, expand keywords,
                // flatten them and convert them to a dictionary. A failure at any step is
                // swallowed below, leaving whatever state was reached.
                CBrinetraSAICSMCSWrapper.Instance().LoadDLL();
                CBrinetraSAICSMCSWrapper.Instance().SMCSSetup(strFilePath);

                object[] param_object = CBrinetraSAICSMCSWrapper.Instance().GetProperty("FCFFile", "FCFSchema");
                object FCF = CBrinetraSAICSMCSWrapper.Instance().Import(param_object);
                object featureKeyType = CBrinetraSAICSMCSWrapper.Instance().FeatureKeyType(FCF);
                object fk = CBrinetraSAICSMCSWrapper.Instance().FeatureKey(featureKeyType, featureKey);
                object result_key = CBrinetraSAICSMCSWrapper.Instance().CreateKeywordsFromFeatureKey(featureKeyType, fk);
                object[] fk_object = CBrinetraSAICSMCSWrapper.Instance().FKToArray(result_key);
                FeatureDictionary = CBrinetraSAICSMCSWrapper.Instance().ToDictionary(fk_object);
                #region 添加基于GroupID的取值方法
                // Must follow ToDictionary, because it keeps only codes found in
                // FeatureDictionary.
                InitFeatureGroupIdToCode();
                #endregion

                // The wrapper's platform value is what Platform returns when the map has no
                // VehInfoPfPrm entry.
                _platform = (string)CBrinetraSAICSMCSWrapper.Instance().GetPlatplam();
                CBrinetraSAICSMCSWrapper.Instance().dispose(FCF);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the language on every access, so display text follows the language at the time a
        /// property is read, not at construction.
        /// </summary>
        private string _languange
        {
            get
            {
                return VDSCore.GetLanguage();
            }
        }

        /// <summary>
        /// A VehInfoPfPrm entry from the 95 dataset takes priority and is turned into display text
        /// with the "95" flag; otherwise the platform stored by the two-argument constructor is
        /// returned unchanged.
        /// </summary>
        public string Platform
        {
            get
            {
                string value = null;
                //判断FCF文件中是否有该属性。
                if (FeatureGroupIdToCodeDictionary.Keys.Contains("VehInfoPfPrm"))
                {
                    value = FeatureGroupIdToCodeDictionary["VehInfoPfPrm"].ToString();
                    _platform = value != null ? Dataset.GetKeywordDispText(value, _languange, _model, "95") : "";
                    return _platform;
                }
                else
                {
                    return _platform;
                }
            }
        }

        public string Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// The names are tried in order: Country, CountryCodes, CountryCode, Market, NationalCode,
        /// VehInfoMkt. The first five hold a code that is looked up in FeatureDictionary, and that
        /// value becomes display text. VehInfoMkt is the 95 name, whose code becomes display text
        /// directly with the "95" flag.
        /// </summary>
        public string Country
        {
            get
            {
                string value = null;
                if (FeatureGroupIdToCodeDictionary.Keys.Contains("Country"))
                {
                    value = FeatureGroupIdToCodeDictionary["Country"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("CountryCodes"))
                {
                    value = FeatureGroupIdToCodeDictionary["CountryCodes"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("CountryCode"))
                {
                    value = FeatureGroupIdToCodeDictionary["CountryCode"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("Market"))
                {
                    value = FeatureGroupIdToCodeDictionary["Market"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("NationalCode"))
                {
                    value = FeatureGroupIdToCodeDictionary["NationalCode"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("VehInfoMkt"))
                {
                    value = FeatureGroupIdToCodeDictionary["VehInfoMkt"].ToString();
                    _country = value != null ? Dataset.GetKeywordDispText(value, _languange, _model, "95") : "";
                    return _country;
                }
                // In the two-argument path the map only holds codes present in FeatureDictionary,
                // so this lookup finds its key. With no matching name, an empty string is passed
                // on.
                _country = value != null ? FeatureDictionary[value].ToString() : "";
                _country = _country != null ? Dataset.GetKeywordDispText(_country, _languange, _model) : "";
                return _country;
            }
        }

        /// <summary>
        /// Returns the raw code with no display-text step, tried under ModelYear and then
        /// VehInfoMdlYear, and empty when neither exists.
        /// </summary>
        public string Year
        {
            get
            {
                string value = string.Empty;
                if (FeatureGroupIdToCodeDictionary.Keys.Contains("ModelYear"))
                {
                    value = FeatureGroupIdToCodeDictionary["ModelYear"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("VehInfoMdlYear"))
                {
                    value = FeatureGroupIdToCodeDictionary["VehInfoMdlYear"].ToString();
                }

                _year = value;
                return _year;
            }
        }

        /// <summary>
        /// Uses the same pattern as Country, trying EngineType, EngineSize, EngineSeries and then
        /// the 95 name VehCofignEnTyp.
        /// </summary>
        public string EngineType
        {
            get
            {
                string value = null;
                if (FeatureGroupIdToCodeDictionary.Keys.Contains("EngineType"))
                {
                    value = FeatureGroupIdToCodeDictionary["EngineType"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("EngineSize"))
                {
                    value = FeatureGroupIdToCodeDictionary["EngineSize"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("EngineSeries"))
                {
                    value = FeatureGroupIdToCodeDictionary["EngineSeries"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("VehCofignEnTyp"))
                {
                    value = FeatureGroupIdToCodeDictionary["VehCofignEnTyp"].ToString();
                    _enginetype = value != null ? Dataset.GetKeywordDispText(value, _languange, _model, "95") : "";
                    return _enginetype;
                }
                _enginetype = value != null ? FeatureDictionary[value].ToString() : "";
                _enginetype = _enginetype != null ? Dataset.GetKeywordDispText(_enginetype, _languange, _model) : "";
                return _enginetype;
            }
        }

        /// <summary>
        /// Uses the same pattern as Country, trying Transmission, DT and then the 95 name
        /// VehCofignTrTyp.
        /// </summary>
        public string GearBox
        {
            get
            {
                string value = null;
                if (FeatureGroupIdToCodeDictionary.Keys.Contains("Transmission"))
                {
                    value = FeatureGroupIdToCodeDictionary["Transmission"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("DT"))
                {
                    value = FeatureGroupIdToCodeDictionary["DT"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("VehCofignTrTyp"))
                {
                    value = FeatureGroupIdToCodeDictionary["VehCofignTrTyp"].ToString();
                    _gearbox = value != null ? Dataset.GetKeywordDispText(value, _languange, _model, "95") : "";
                    return _gearbox;
                }
                _gearbox = value != null ? FeatureDictionary[value].ToString() : "";
                _gearbox = _gearbox != null ? Dataset.GetKeywordDispText(_gearbox, _languange, _model) : "";
                return _gearbox;
            }
        }

        /// <summary>
        /// The two if chains are separate, so BrandName overrides any Brand_Name or Brand value.
        /// VehInfoBrand is used only when BrandName is absent, and it then returns its 95 display
        /// text at once, ignoring the earlier value.
        /// </summary>
        public string Brand
        {
            get
            {
                string value = null;
                if (FeatureGroupIdToCodeDictionary.Keys.Contains("Brand_Name"))
                {
                    value = FeatureGroupIdToCodeDictionary["Brand_Name"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("Brand"))
                {
                    value = FeatureGroupIdToCodeDictionary["Brand"].ToString();
                }
                if (FeatureGroupIdToCodeDictionary.Keys.Contains("BrandName"))
                {
                    value = FeatureGroupIdToCodeDictionary["BrandName"].ToString();
                }
                else if (FeatureGroupIdToCodeDictionary.Keys.Contains("VehInfoBrand"))
                {
                    value = FeatureGroupIdToCodeDictionary["VehInfoBrand"].ToString();
                    _brand = value != null ? Dataset.GetKeywordDispText(value, _languange, _model, "95") : "";
                    return _brand;
                }
                _brand = value != null ? FeatureDictionary[value].ToString() : "";
                _brand = _brand != null ? Dataset.GetKeywordDispText(_brand, _languange, _model) : "";
                return _brand;
            }
        }

        /// <summary>
        /// 初始化数据集语言文件名、FCF文件名
        /// </summary>
        private void SetFCFAndLanguageFileName()
        {
            try
            {
                string datasetPath = Dataset.GetFilePath("Dataset");
                string cfgPath = string.Format(@"{0}{1}\dataset.config", datasetPath, _model);
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap { ExeConfigFilename = cfgPath };

                Configuration config_new
                    = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                LanguageFileName = config_new.AppSettings.Settings["LanguageFile"].Value;
                FCFFileName = config_new.AppSettings.Settings["FCFFile"].Value;
            }
            catch (Exception ex)
            {
                //获取配置文件错误
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化FeatureDictionary，以字典类型数据为基础，找到对应的值得到GroupIdToCode键值对集合
        /// 防止出现多个Feature相同的情况
        /// </summary>
        private void InitFeatureGroupIdToCode()
        {
            // Starts a fresh map on each call, so stale pairs from an earlier call cannot remain.
            FeatureGroupIdToCodeDictionary = new Dictionary<string, string>();
            //FCF文件中，Feature值为10进制，而传入FeatureDictionary中为16进制的值，故取出时要进行转换。
            XmlNodeList featurelist = xml.SelectNodes("/FeatureConversionFile/FeatureKey/FeatureGroup/Feature");
            // Features are read in document order with their parent FeatureGroup id. The first
            // feature of a group whose code is in FeatureDictionary wins, and later features of
            // that group are ignored, so each group maps to one code.
            foreach (XmlNode node in featurelist)
            {
                string featureCode = null;
                string groupId = null;
                featureCode = node.Attributes["code"].Value;
                groupId = node.ParentNode.Attributes["id"].Value;
                if (FeatureDictionary != null && FeatureGroupIdToCodeDictionary != null)
                {
                    if (FeatureDictionary.Keys.Contains(featureCode) && !FeatureGroupIdToCodeDictionary.Keys.Contains(groupId))
                    {
                        FeatureGroupIdToCodeDictionary.Add(groupId, featureCode);
                    }
                }
            }
        }

        #region 共用方法
        /// <summary>
        /// Resolves leading ..\ segments against the executable directory, which must end in a
        /// backslash. With C:\VDS\bin\ and ..\..\data\x.xml, the first pass gives C:\VDS\, the
        /// second C:\, and the result is C:\data\x.xml.
        /// </summary>
        public static string GetAbsolutePath(string relativePath)
        {
            string path = relativePath;
            string absolutePath = string.Empty;
            //ED目录下所需要提取的路径
            string dir = VDSCore.VdsExeDirectory;
            int index;

            // Only backslash prefixes are stripped; a forward-slash ../ stays in the path as it
            // is.
            while (path.StartsWith("..\\"))
            {
                path = path.Substring(3);
                dir = dir.Remove(dir.Length - 1);
                index = dir.LastIndexOf("\\");
                dir = dir.Remove(index + 1);
            }
            absolutePath = dir + path;
            return absolutePath;
        }

        #endregion

    }

}
