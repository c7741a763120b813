/*
 * Turns ECU list JSON into plain .NET collections and entities. GetHardWareList and GetA5a6UrlList
 * expect a top-level "ecus" object holding an "ecu" array, and walk it by JObject indexing. The
 * two A1A2 methods bind the whole string with JsonConvert instead. Each Get method catches any
 * exception and returns an empty result, so callers cannot tell malformed input from an empty
 * list. Ecus_Hd, HdNumbers and A5A6s are bindable classes for hardware numbers and their a5 and a6
 * file entries.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GALBERA.VDS.Web.Entity;
using System;
using System.Collections.Generic;
using System.Text;

namespace GALBERA.VDS.Web.Untils.OnlineVehInfo
{
    public class DeserializeJsonHelper
    {
        private string json = "";
        public DeserializeJsonHelper()
        {

        }

        /// <summary>
        /// Maps each ECU's ecuName to the values of all its logistics.signal entries, in array
        /// order. For example, an ecu named X with two signals valued 1 and 2 yields X -&gt; [1,
        /// 2].
        /// </summary>
        public Dictionary<string, List<string>> GetHardWareList(string jsonStr)
        {
            try
            {
                // A missing ecus or ecu key gives null here, so the next member access throws and
                // the catch returns an empty dictionary.
                JToken root = JObject.Parse(jsonStr)["ecus"];
                if (root["ecu"].HasValues)
                {
                    JArray eculList = (JArray)root["ecu"];
                    Dictionary<string, List<string>> keyValues = new Dictionary<string, List<string>>();
                    for (int i = 0; i < eculList.Count; i++)
                    {
                        JObject ecu = (JObject)eculList[i];
                        string key = ecu["ecuName"].ToString();

                        JArray signals = (JArray)ecu["logistics"]["signal"];
                        List<string> values = new List<string>();//存储对应的硬件值
                        for (int j = 0; j < signals.Count; j++)
                        {
                            JObject signal = (JObject)signals[j];
                            values.Add(signal["value"].ToString());
                        }
                        // Add throws on a repeated ecuName, so a single duplicate discards the
                        // whole result and the catch returns an empty dictionary.
                        keyValues.Add(key, values);
                    }
                    return keyValues;
                }
                else
                {
                    return new Dictionary<string, List<string>>();
                }
                
            }
            catch (Exception)
            {
                return new Dictionary<string, List<string>>();
            }
        }

        /// <summary>
        /// Binds the whole JSON string to A1A2_FileUrl_Entity. If that throws, a newly constructed
        /// instance is returned in its place.
        /// </summary>
        public A1A2_FileUrl_Entity GetA1A2UrlList(string jsonStr)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<A1A2_FileUrl_Entity>(jsonStr);

            }
            catch (Exception)
            {
                return new A1A2_FileUrl_Entity();
            }
        }

        /// <summary>
        /// Same binding and fallback as GetA1A2UrlList.
        /// </summary>
        public A1A2_FileUrl_Entity  GetSftpA1A2UrlList(string jsonStr)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<A1A2_FileUrl_Entity>(jsonStr);
            }
            catch (Exception)
            {
                return new A1A2_FileUrl_Entity();
            }
        }

        /// <summary>
        /// Builds one A5A6_FileUrl_Entity per element of ecus.ecu, copying each of ecuName,
        /// partNumber, urlType, crc32 and url that is present. Only entries that end up with both
        /// url and crc32 are kept.
        /// </summary>
        public List<A5A6_FileUrl_Entity> GetA5a6UrlList(string jsonStr,string coutry)
        {
            try
            {
                bool isThaiLand = false;
                // Only these three exact spellings count as Thailand. A null country throws here,
                // which also yields an empty list.
                if(coutry.Equals("泰国") || coutry.Equals("Thailand") ||coutry.Equals("ประเทศไทย") )
                {
                    isThaiLand = true;
                }


                JToken root = JObject.Parse(jsonStr)["ecus"];
                if (root["ecu"].HasValues)
                {
                    JArray ecuArray = (JArray)root["ecu"];
                    List<A5A6_FileUrl_Entity> fileList = new List<A5A6_FileUrl_Entity>();
                    for (int i = 0; i < ecuArray.Count; i++)
                    {
                        A5A6_FileUrl_Entity entity = new A5A6_FileUrl_Entity();
                        JObject ecu = (JObject)ecuArray[i];
                        if(ecu["ecuName"] != null)
                        {
                            entity.ecuName = ecu["ecuName"].ToString();
                        }

                        if (ecu["partNumber"] != null)
                        {
                            entity.partNumber = ecu["partNumber"].ToString();
                        }

                        if (ecu["urlType"] != null)
                        {
                            // Thailand entries are marked SFTP whatever urlType the JSON gives,
                            // but only when a urlType key is present.
                            if(isThaiLand)
                            {
                                entity.urlType = "SFTP";
                            }
                            else
                            {
                                entity.urlType = ecu["urlType"].ToString();
                            }
                        }

                        if (ecu["crc32"] != null)
                        {
                            entity.crc32 = ecu["crc32"].ToString();
                        }

                        if (ecu["url"] != null)
                        {
                            string sentUrl = ecu["url"].ToString();
                            // Outside Thailand the url arrives Base64-encoded and is decoded as
                            // UTF-8. Thailand urls are used exactly as sent.
                            if (!isThaiLand)
                            {
                                entity.url = DecodeBase64("UTF-8", sentUrl);
                            }
                            else
                            {
                                entity.url = sentUrl;
                            }
                        }
                        // An entry that has a url but no crc32, or a crc32 but no url, is dropped
                        // without failing the rest of the list.
                        if (entity.url != null && entity.crc32 != null)
                        {
                            fileList.Add(entity);
                        }
                    }
                    return fileList;
                }
                else
                {
                    return new List<A5A6_FileUrl_Entity>();
                }
                
            }
            catch (Exception)
            {
                return new List<A5A6_FileUrl_Entity>();
            }
        }
        /// <summary>
        /// Decodes Base64 text with the named encoding. An unknown encoding name returns the input
        /// unchanged. Invalid Base64 throws from FromBase64String, which sits before the try, so
        /// the exception reaches the caller. In GetA5a6UrlList that empties the whole list.
        /// </summary>
        public static string DecodeBase64(string code_type, string code)
        {
            string decode = "";
            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                decode = Encoding.GetEncoding(code_type).GetString(bytes);
            }
            catch
            {
                decode = code;
            }
            return decode;
        }
    }

    /// <summary>
    /// Pairs an ecuName with its hardware numbers. Each number can carry a5 and a6 file entries
    /// holding a type, url and crc32.
    /// </summary>
    public class Ecus_Hd
    {
        public string ecuName { get; set; }
        public List<HdNumbers> hdNumbers { get; set; }
    }

    public class HdNumbers
    {
        public string Number { get; set; }
        public A5A6s a5 { get; set; }
        public A5A6s a6 { get; set; }
    }

    public class A5A6s
    {
        public string fileType { get; set; }
        public string url { get; set; }
        public string crc32 { get; set; }
    }


}
