/*
 * Loads localized strings, error codes and image paths from XML, and answers lookups against them.
 * Data sits in two layers: common resources, whose sources come from the embedded Resource
 * strings, and vehicle resources, added per file and dropped by ClearA1Resourse. String and code
 * lookups try the vehicle layer before the common one. Every source is parsed twice: once for the
 * current language together with its error codes, and once for English only into the _en
 * dictionaries. Within a parse, strings are collected first and error codes are matched to them in
 * a second walk. Changing Language empties everything and reloads only the common sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace SYRINEX.Resource
{
    class ResourceManage
    {
        private const string LANGUAGE_EN = "en";

        /// <summary>
        /// Must equal the name of the per-language child elements inside string entries, for
        /// example zh-cn or th, for ParseStrings to pick up text.
        /// </summary>
        private string _Language = "zh-cn";
        internal string Language
        {
            get
            {
                return _Language;
            }
            set
            {
                // Only a real change reloads. Initialize also empties the vehicle dictionaries,
                // and this setter does not re-read any vehicle file.
                if (_Language != value)
                {
                    _Language = value;
                    Initialize();
                    ReadCommonResource();
                    ReadCommonImage();

                }
            }
        }

        /// <summary>
        /// Taken from the embedded resource. ParseXml treats it as a file path if it names an
        /// existing file, and as inline XML text otherwise.
        /// </summary>
        private string _CommonResourceXmlName = Resource.CommonString;
        internal string CommonResourceXmlName
        {
            get
            {
                return _CommonResourceXmlName;
            }
        }

        private string _CommonImageName = Resource.CommonImage;
        public string CommonImageName
        {
            get
            {
                return _CommonImageName;
            }
        }

        private string _VehicleModel = "";
        internal string VehicleModel
        {
            get
            {
                return _VehicleModel;
            }
            set
            {
                _VehicleModel = value;
            }
        }

        /// <summary>
        /// Records the last file passed to AddVehicleResourseFile; clearing the vehicle layer does
        /// not reset it.
        /// </summary>
        private string _VehicleResourseFile = "";
        internal string VehicleResourseFile
        {
            get
            {
                return _VehicleResourseFile;
            }
            set
            {
                _VehicleResourseFile = value;
            }
        }

        /// <summary>
        /// Empty by default. While it is empty, image lookups skip the per-style variants and use
        /// DefaultPath.
        /// </summary>
        private string _StyleName = "";
        internal string StyleName
        {
            get
            {
                return _StyleName;
            }
            set
            {
                _StyleName = value;
            }
        }


        /// <summary>
        /// String entries keyed by the string's key attribute, in the current language with English
        /// as a fallback. This dictionary also receives entries from the common image XML.
        /// </summary>
        private Dictionary<string, ResourceString> _dicCommonResource = new Dictionary<string, ResourceString>();
        /// <summary>
        /// English-only copies of the common strings, used by GetStringEn.
        /// </summary>
        private Dictionary<string, ResourceString> _dicCommonResource_en = new Dictionary<string, ResourceString>();
        /// <summary>
        /// Common error codes keyed by their CodeValue text, not by string key.
        /// </summary>
        private Dictionary<string, ResourceErrorCode> _diCommoncErrorCode = new Dictionary<string, ResourceErrorCode>();

        private Dictionary<string, ResourceString> _dicVehicleResource = new Dictionary<string, ResourceString>();
        private Dictionary<string, ResourceString> _dicVehicleResource_en = new Dictionary<string, ResourceString>();
        private Dictionary<string, ResourceErrorCode> _dicVehicleErrorCode = new Dictionary<string, ResourceErrorCode>();
        private Dictionary<string, ResourceImage> _Images = new Dictionary<string, ResourceImage>();

        #region constructor initial

        internal class LanguageString
        {
            internal const string en = "en";
            internal const string cn = "zh-cn";   
        }
        /// <summary>
        /// One string entry. A non-empty Code makes GetString render it as an error message.
        /// IsShowInformation is true only for a case-insensitive "true".
        /// </summary>
        internal class ResourceString
        {
            public bool IsShowInformation
            {
                get
                {
                    return ShowInformation != null && ShowInformation.ToLower() == "true";
                }
            }
            public string Key = "";
            public string StringValue = "";
            public string Code = "";
            public string ShowInformation = "";

        }
        internal class ResourceErrorCode
        {
            public bool IsShowInformation
            {
                get
                {
                    return ShowInformation != null && ShowInformation.ToLower() == "true";
                }
            }
            public string Key = "";
            public string StringValue = "";
            public string Code = "";
            public string ShowInformation = "";
        }
        /// <summary>
        /// A named image with a DefaultPath and optional language and style variants, chosen at
        /// lookup time.
        /// </summary>
        internal class ResourceImage
        {
            internal string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    _Name = value;
                }
            }

            internal string DefaultPath
            {
                get
                {
                    return _DefaultPath;
                }
                set
                {
                    _DefaultPath = value;
                }
            }

            internal List<ImagePath> ImagePaths
            {
                get
                {
                    return _ImagePaths;
                }
                set
                {
                    _ImagePaths = value;
                }
            }


            private string _Name = "";
            private string _DefaultPath = "";
            private List<ImagePath> _ImagePaths = new List<ImagePath>();
            internal class ImagePath
            {
                internal string Language
                {
                    get
                    {
                        return _Language;
                    }
                    set
                    {
                        _Language = value;
                    }
                }

                internal string Style
                {
                    get
                    {
                        return _Style;
                    }
                    set
                    {
                        _Style = value;
                    }
                }

                internal string Path
                {
                    get
                    {
                        return _Path;
                    }
                    set
                    {
                        _Path = value;
                    }
                }

                private string _Language = "";
                private string _Style = "";
                private string _Path = "";
            }
        }

        /// <summary>
        /// Replaces all seven dictionaries with new empty ones; the file names, language and style
        /// are left unchanged.
        /// </summary>
        internal void Initialize()
        {

            _dicCommonResource = new Dictionary<string, ResourceString>();
            _dicCommonResource_en = new Dictionary<string, ResourceString>();
            _dicVehicleResource = new Dictionary<string, ResourceString>();
            _dicVehicleResource_en= new Dictionary<string, ResourceString>();
            _Images = new Dictionary<string, ResourceImage>();
            _diCommoncErrorCode  = new Dictionary<string, ResourceErrorCode>();
            _dicVehicleErrorCode = new Dictionary<string, ResourceErrorCode>();
        }
        #endregion

        #region read all resource
        internal void ReadCommonResource()
        {
            if (_CommonResourceXmlName.Length > 0)
            {
                ParseXml(_CommonResourceXmlName, _dicCommonResource, _diCommoncErrorCode,_Language);
                // Passing null for the error-code dictionary skips the ErrorCodes walk for
                // English. Codes given as ErrorCode children of string elements are still kept.
                ParseXml(_CommonResourceXmlName, _dicCommonResource_en, null,LANGUAGE_EN);
            }
        }

        internal void ReadCommonImage()
        {
            if (_CommonImageName.Length > 0)
            {
                // Only the current language is used here. Image elements land in _Images through
                // ParseImages, and any string elements land in the common dictionary.
                ParseXml(_CommonImageName, _dicCommonResource, null,_Language);
            }
        }

        internal void AddVehicleResourseFile(string filePath)
        {
            VehicleResourseFile = filePath;
            // Vehicle strings shadow common strings with the same key until ClearA1Resourse runs.
            ParseXml(filePath, _dicVehicleResource, _dicVehicleErrorCode,_Language);
            ParseXml(filePath, _dicVehicleResource_en, null, LANGUAGE_EN);
        }
        internal void ClearA1Resourse()
        {
            _dicVehicleResource = new Dictionary<string, ResourceString>();
            _dicVehicleResource_en = new Dictionary<string, ResourceString>();
            _dicVehicleErrorCode = new Dictionary<string,ResourceErrorCode>();
        }
        #endregion


        /// <summary>
        /// Recreated at the start of every ParseXml call, so the duplicate-image check in
        /// ParseImages covers one parse of one source only.
        /// </summary>
        private List<string> _listCurrentResource = new List<string>();
        private List<string> _listCurrentImage = new List<string>();
        private void ParseXml(string XMLName, Dictionary<string, ResourceString> dicResource, Dictionary<string,ResourceErrorCode> dicErrorCode, string language)
        {
            _listCurrentResource = new List<string>();
            _listCurrentImage = new List<string>();


            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the XML are not fetched.
            xmlDoc.XmlResolver = null;
            string input = XMLName;
            // Treats the input as a path only if it is shorter than 255 characters, contains no
            // '<' and names an existing file; any other text is parsed as XML. Load errors occur
            // before the try block and reach the caller.
            if (input.Length < 255 && input.IndexOf("<") < 0 && File.Exists(input))
            {
                xmlDoc.Load(input);
            }
            else
            {
                xmlDoc.LoadXml(input);
            }

            // Errors while walking the nodes are shown in a message box and not rethrown. Entries
            // added before the error stay in the dictionaries.
            try
            {
                foreach (XmlNode nodeLists in xmlDoc.ChildNodes)
                {
                    if (nodeLists.ChildNodes == null)
                        continue;
                    foreach (XmlNode childNode in nodeLists.ChildNodes)
                    {
                        ParseXmlNode(dicResource, childNode, language);
                    }
                }
                //第二次处理errorcode
                if (dicErrorCode != null)
                {
                    foreach (XmlNode nodeLists in xmlDoc.ChildNodes)
                    {
                        if (nodeLists.ChildNodes == null)
                            continue;
                        foreach (XmlNode childNode in nodeLists.ChildNodes)
                        {
                            // This walk must follow the string walk, because ParseErrorCodes reads
                            // each code's text from the entries already placed in dicResource.
                            ParseErrorCodesXml(dicResource, dicErrorCode, childNode, language);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());

            }
            xmlDoc = null;
        }

        /// <summary>
        /// Walks the tree depth-first. Strings sections go to ParseStrings, Images sections go to
        /// ParseImages, Styles sections are skipped, and any other element is searched for those
        /// sections below it.
        /// </summary>
        private void ParseXmlNode(Dictionary<string, ResourceString> dicResource, XmlNode childNode, string language)
        {
            if (childNode.Name == "Strings")
            {
                ParseStrings(childNode.ChildNodes, dicResource, language);
                return;
            }
            if (childNode.Name == "Styles")
            {
                return;
            }
            if (childNode.Name == "Images")
            {
                ParseImages(childNode.ChildNodes);
                return;
            }
            foreach (XmlNode newChildNode in childNode.ChildNodes)
            {
                ParseXmlNode(dicResource, newChildNode, language);
            }

        }

        /// <summary>
        /// Looks only for ErrorCodes sections and skips Strings, Styles and Images subtrees. An
        /// ErrorCodes element does not return after being handled, so its children are walked again
        /// by this method.
        /// </summary>
        private void ParseErrorCodesXml(Dictionary<string, ResourceString> dicResource, Dictionary<string, ResourceErrorCode> dicErrorCode, XmlNode childNode, string language)
        {
            if (childNode.Name == "ErrorCodes")
            {
                ParseErrorCodes(childNode.ChildNodes, dicResource, dicErrorCode,language);
            }
            if (childNode.Name == "Strings")
            {
                return;
            }
            if (childNode.Name == "Styles")
            {
                return;
            }
            if (childNode.Name == "Images")
            {
                return;
            }
            foreach (XmlNode newChildNode in childNode.ChildNodes)
            {
                ParseErrorCodesXml(dicResource, dicErrorCode, newChildNode, language);
            }
        }
        /// <summary>
        /// Any element other than "string" or a comment is descended into, so string elements may
        /// be nested in groups inside a Strings section.
        /// </summary>
        internal void ParseStrings(XmlNodeList nodeLists, Dictionary<string, ResourceString> dicResource,string language)
        {
            foreach (XmlNode childNode in nodeLists)
            {
                if (childNode.Name == "#comment")
                    continue;
                if (childNode.Name != "string")
                {
                    if (childNode.ChildNodes != null)
                    {
                        ParseStrings(childNode.ChildNodes, dicResource, language);
                    }
                    continue;
                }
                // Every string element must carry a key attribute; without it, reading Value
                // throws, and ParseXml reports the exception.
                string strKey = childNode.Attributes["key"].Value;

                ResourceString resourceString = new ResourceString();
                resourceString.Key = strKey;
                // When DefaultInformation is present, the text attribute supplies a starting
                // value, which a matching language child can still override.
                if (childNode.Attributes["DefaultInformation"] != null && childNode.Attributes["DefaultInformation"].Value != null)
                {
                    resourceString.StringValue = childNode.Attributes["text"].Value;
                }


                foreach (XmlNode node in childNode.ChildNodes)
                {
                    if (node.Name == "#comment")
                        continue;
                    if (node.Name == "ErrorCode")
                    {
                        if (node.Attributes["CodeValue"] != null && node.Attributes["CodeValue"].Value != null)
                        {
                            resourceString.Code = node.Attributes["CodeValue"].Value;
                        }
                        if (node.Attributes["ShowInformation"] != null && node.Attributes["ShowInformation"].Value != null)
                        {
                            resourceString.ShowInformation = node.Attributes["ShowInformation"].Value;
                        }
                    }
                    else if (node.Name == language)
                    {
                        // The current-language child always overwrites the value, so it wins even
                        // when it comes after the English child.
                        if (node.ChildNodes != null && node.ChildNodes.Count > 0)
                        {     
                            resourceString.StringValue = node.FirstChild.Value;
                        }
                    }
                    else if (node.Name == LANGUAGE_EN)
                    {
                        // English fills the value only if nothing is set yet. Example: with
                        // language "th" and children <en>Open</en> and no <th>, the value is
                        // "Open"; with <th> present as well, the Thai text wins in either order.
                        if (resourceString.StringValue.Length == 0)
                        {
                            if (node.ChildNodes != null && node.ChildNodes.Count > 0)
                            {
                                resourceString.StringValue = node.FirstChild.Value;
                            }
                        }
                    }
                }
                _listCurrentResource.Add(strKey);
                // A repeated key replaces the earlier entry completely, including any Code it had,
                // whether it came from this file or an earlier one.
                if (dicResource.ContainsKey(strKey))
                {
                    dicResource[strKey] = resourceString;
                }
                else
                {
                    dicResource.Add(strKey, resourceString);
                }
            }
        }
 
        /// <summary>
        /// Each ErrorCode element must have Resource and CodeValue attributes. The code is linked
        /// to the string named by Resource, and that string's Code is set, so GetString renders the
        /// string as an error message.
        /// </summary>
        internal void ParseErrorCodes(XmlNodeList nodeLists, Dictionary<string, ResourceString> dicResource, Dictionary<string, ResourceErrorCode> dicErrorCode, string language)
        {
            foreach (XmlNode childNode in nodeLists)
            {
                if (childNode.Name == "#comment")
                    continue;
                if (childNode.Name != "ErrorCode")
                {
                    if (childNode.ChildNodes != null)
                    {
                        ParseErrorCodes(childNode.ChildNodes, dicResource, dicErrorCode, language);
                    }
                    continue;
                }
                string resouKey = childNode.Attributes["Resource"].Value;

                string codeValue = childNode.Attributes["CodeValue"].Value;
                ResourceString resourceString = null;
                ResourceErrorCode resourceErrorCode = null;
                // When a code value repeats, the first entry is reused and keeps its original Key,
                // while the text and flag are updated from the later element.
                if (dicErrorCode.ContainsKey(codeValue))
                {
                    resourceErrorCode = dicErrorCode[codeValue];

                }
                else
                {
                    resourceErrorCode = new ResourceErrorCode();
                    resourceErrorCode.Code = codeValue;
                    resourceErrorCode.Key = resouKey;
                    dicErrorCode.Add(codeValue, resourceErrorCode);
                }
                if (dicResource.ContainsKey(resouKey))
                {
                    resourceString = dicResource[resouKey];
                }
                else
				{
					// A missing resource key gets a placeholder entry with fixed text. Its Key
					// field stays empty, so this also adds the key to dicResource.
					resourceString = new ResourceString();
                    resourceString.StringValue = "ErrorCode没有对应的字符串资源";
                    dicResource.Add(resouKey, resourceString);
                }
                // The text is copied at parse time. A later string that replaces the entry does
                // not update the error-code record.
                resourceErrorCode.StringValue = resourceString.StringValue;
				if (childNode.Attributes["CodeValue"] != null && childNode.Attributes["CodeValue"].Value != null)
				{
					resourceString.Code = codeValue;
                }
                // The attribute here is IsShowInformation, while string elements use an ErrorCode
                // child with ShowInformation. Either way, the flag ends up in the same field.
                if (childNode.Attributes["IsShowInformation"] != null && childNode.Attributes["IsShowInformation"].Value != null)
                {
                    resourceString.ShowInformation = childNode.Attributes["IsShowInformation"].Value;
                    resourceErrorCode.ShowInformation = childNode.Attributes["IsShowInformation"].Value;
                }
            }
        }

        /// <summary>
        /// Every non-comment child of an Image element is taken as a variant and must have
        /// Language, Style and Path attributes. Image elements themselves need Name and
        /// DefaultPath.
        /// </summary>
        internal void ParseImages(XmlNodeList nodeLists)
        {
            foreach (XmlNode childNode in nodeLists)
            {
                if (childNode.Name == "#comment")
                    continue;
                if (childNode.Name != "Image")
                {
                    if (childNode.ChildNodes != null)
                        ParseImages(childNode.ChildNodes);
                    continue;
                }
                ResourceImage resouImage = new ResourceImage();
                resouImage.Name = childNode.Attributes["Name"].Value;
                resouImage.DefaultPath = childNode.Attributes["DefaultPath"].Value;
                foreach (XmlNode lstNode in childNode.ChildNodes)
                {
                    if (lstNode.Name == "#comment")
                        continue;
                    ResourceImage.ImagePath imagePath = new ResourceImage.ImagePath();
                    imagePath.Language = lstNode.Attributes["Language"].Value;
                    imagePath.Style = lstNode.Attributes["Style"].Value;
                    imagePath.Path = lstNode.Attributes["Path"].Value;

                    resouImage.ImagePaths.Add(imagePath);
                }
                // A name repeated within the same parse triggers a message box, but the later
                // definition still replaces the earlier one in _Images.
                if (_listCurrentImage.Contains(resouImage.Name))
                {
                    MessageBox.Show(resouImage.Name+" image 重复");
                }
                _listCurrentImage.Add(resouImage.Name);
                if (_Images.ContainsKey(resouImage.Name))
                {
                    _Images[resouImage.Name] = resouImage;

                }
                else
                {
                    _Images.Add(resouImage.Name, resouImage);
                }
            }
        }

        /// <summary>
        /// Returns "&lt;key&gt;: Resource is not define" when neither layer has the key. Found
        /// entries are formatted by the ResourceString overload, which may add an error-code
        /// prefix.
        /// </summary>
        internal string GetString(string key)
        {
            string value = key + ": Resource is not define";
            if (_dicVehicleResource.ContainsKey(key))
            {
                value = GetString(_dicVehicleResource[key]);
            }
            else if (_dicCommonResource.ContainsKey(key))
            {
                value = GetString(_dicCommonResource[key]);
            }
            else
            {
                value = key + ": Resource is not define";
            }
            return value;
        }

        /// <summary>
        /// get string no errorcode
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal string GetStringNoErrorCode(string key)
        {
            // Same lookup order as GetString, but returns the raw text without any error-code
            // formatting.
            string value = key + ": Resource is not define";
            if (_dicVehicleResource.ContainsKey(key))
            {
                value = GetStringNoErrorCode(_dicVehicleResource[key]);
            }
            else if (_dicCommonResource.ContainsKey(key))
            {
                value = GetStringNoErrorCode(_dicCommonResource[key]);
            }
            return value;
        }

        public string GetMIBENIXString(string ecuName, byte MIBENIXCode, byte ECU_SID)
        {
            // MIBENIX 0x31 gives the key "Soft_MIBENIX31". For ecu "E1" and SID 0x22 the result is
            // "<Soft_MIBENIX_ErrorCode text>(<code>):E1_22_31,<text>".
            string mibenixString = "Soft_MIBENIX" + MIBENIXCode.ToString("X2");
            if (_dicVehicleResource.ContainsKey(mibenixString) || _dicCommonResource.ContainsKey(mibenixString))
            {
                return GetStringNoErrorCode("Soft_MIBENIX_ErrorCode") + "(" + GetCode(mibenixString) + "):" + ecuName + "_" + ECU_SID.ToString("X2") + "_" + MIBENIXCode.ToString("X2") + "," + GetStringNoErrorCode(mibenixString);
            }
            else
            {
                // An unknown MIBENIX takes the code and text of RS_COMMON_ERROR_UNKNOWNRC but still
                // shows the raw MIBENIX byte.
                return GetStringNoErrorCode("Soft_MIBENIX_ErrorCode") + "(" + GetCode("RS_COMMON_ERROR_UNKNOWNRC") + "):" + ecuName + "_" + ECU_SID.ToString("X2") + "_" + MIBENIXCode.ToString("X2") + "," + GetStringNoErrorCode("RS_COMMON_ERROR_UNKNOWNRC");
            }
        }
        /// <summary>
        /// Formats the Soft_Software_Exception entry through GetString, so it carries the
        /// error-code prefix when that entry has a code.
        /// </summary>
        public string GetExceptionString(int exptionCode)
        {
            return GetString("Soft_Software_Exception");
        }

        internal string GetStringEn(string key)
        {
            string value = key + ": Resource is not define";
            if (_dicVehicleResource_en.ContainsKey(key))
            {
                // The English entry is formatted by the overload below, whose "Soft_ErrorCode"
                // prefix is looked up in the current-language dictionaries, not the English ones.
                value = GetString(_dicVehicleResource_en[key]);
            }
            else if (_dicCommonResource_en.ContainsKey(key))
            {
                value = GetString(_dicCommonResource_en[key]);
            }
            return value;
        }

        /// <summary>
        /// Builds the display text for one entry. Example: Code "1002", text "Timeout",
        /// Soft_ErrorCode text "Error" gives "Error(1002) :Timeout" when ShowInformation is true,
        /// and "Error 1002" otherwise.
        /// </summary>
        private string GetString(ResourceString resourceString)
        {
            string strReturn = "";
            // The prefix entry itself is returned as plain text. Without this check, a code on
            // Soft_ErrorCode would make the prefix lookup recurse without end.
            if (resourceString.Key == "Soft_ErrorCode")
            {
                strReturn = resourceString.StringValue;
            }
            else if (resourceString.Code.Length == 0)
            {
                strReturn = resourceString.StringValue;
            }
            else
            {
                if (resourceString.IsShowInformation)
                {
                    strReturn = GetString("Soft_ErrorCode") + "(" + resourceString.Code + ") :" + resourceString.StringValue;
                }
                else
                {
                    strReturn = GetString("Soft_ErrorCode") + " " + resourceString.Code;

                }
            }
            return strReturn;
        }
        private string GetStringNoErrorCode(ResourceString resourceString)
        {
            string strReturn = "";
                strReturn = resourceString.StringValue;
            return strReturn;
        }
        /// <summary>
        /// Checks the vehicle layer first. Returns "0000" only when the key is absent from both
        /// layers.
        /// </summary>
        internal string GetCode(string key)
        {
            string theCode = "0000";
            if (_dicVehicleResource.ContainsKey(key) )
            {
                theCode = _dicVehicleResource[key].Code;
            }
            else if (_dicCommonResource.ContainsKey(key))
            {
                theCode = _dicCommonResource[key].Code;
            }
            return theCode;
        }
        internal Image GetImage(string key)
        {
            return GetImage(key, _StyleName, _Language);
        }

        /// <summary>
        /// Variant search order: an exact style and language match, then style only, then language
        /// only, then DefaultPath. Example: variants (en, dark, a.png) and (zh-cn, light, b.png)
        /// with style dark and language zh-cn: there is no exact match, so the style match picks
        /// a.png.
        /// </summary>
        internal Image GetImage(string key, string style, string language)
        {
            if (_Images.ContainsKey(key))
            {
                ResourceImage resouImg = _Images[key];
                if (resouImg != null)
                {
                    string path = resouImg.DefaultPath;
                    if (style.Length > 0 && language.Length > 0)
                    {
                        ResourceImage.ImagePath imgPath = resouImg.ImagePaths.Where(p => p.Style == style && p.Language == language).FirstOrDefault();
                        if (imgPath == null)
                        {
                            imgPath = resouImg.ImagePaths.Where(p => p.Style == style).FirstOrDefault();
                        }
                        if (imgPath == null)
                        {
                            imgPath = resouImg.ImagePaths.Where(p => p.Language == language).FirstOrDefault();
                        }
                        if (imgPath != null)
                        {
                            path = imgPath.Path;
                        }
                    }
                    // The stored path is joined to Application.StartupPath by plain concatenation,
                    // so it needs its own leading separator. A missing file makes Image.FromFile
                    // throw.
                    return Image.FromFile(Application.StartupPath + path);
                }
            }
            return null;
        }

        internal byte[] GetImageBytes(string key)
        {
            return GetImageBytes(key, _StyleName, _Language);
        }

        /// <summary>
        /// Uses the same variant order as GetImage, but returns the raw file bytes.
        /// </summary>
        internal byte[] GetImageBytes(string key, string style, string language)
        {
            ResourceImage resouImg = _Images.ContainsKey(key) ? _Images[key] : null;
            if (resouImg != null)
            {
                string path = resouImg.DefaultPath;
                if (style.Length > 0 && language.Length > 0)
                {
                    ResourceImage.ImagePath imgPath = resouImg.ImagePaths.Where(p => p.Style == style && p.Language == language).FirstOrDefault();
                    if (imgPath == null)
                    {
                        imgPath = resouImg.ImagePaths.Where(p => p.Style == style).FirstOrDefault();
                    }
                    if (imgPath == null)
                    {
                        imgPath = resouImg.ImagePaths.Where(p => p.Language == language).FirstOrDefault();
                    }
                    if (imgPath != null)
                    {
                        path = imgPath.Path;
                    }
                }

                return File.ReadAllBytes(Application.StartupPath + path);
            }
            // An unknown key returns an empty array, not null.
            return new byte[] { };
        }
    }
}
