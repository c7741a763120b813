/*
 * Static helpers that read XML attributes and parse configuration and reply text into numbers.
 * Each returns false instead of throwing on bad input.
 */
using System;

namespace GALBERA.VDS.Bussiness.OBD
{
    class Utility
    {
        public static string LoadAttributeValue(System.Xml.XmlNode xmlParentNode, string Key)
        {
            System.Xml.XmlElement element = xmlParentNode as System.Xml.XmlElement;
            if (element == null)
            {
                return string.Empty;
            }
            // GetAttribute gives an empty string for a missing attribute, so callers never receive
            // null.
            string strValue = element.GetAttribute(Key);
            if (strValue == null)
            {
                return string.Empty;
            }
            return strValue;
        }
        public static bool HasChildNode(System.Xml.XmlNode xmlParentNode, string ChildNodeName)
        {
            if (xmlParentNode.SelectSingleNode(ChildNodeName) == null)
            {
                return false;
            }
            return true;
        }
        #region 辅助配置文件进行解析

        #region Conversion Function
        public static bool ConvertHexToUInt(String convertValue, ref uint value)
        {


            // HexNumber accepts bare hex digits with optional surrounding white space but no 0x
            // prefix. On failure TryParse sets value to 0, overwriting any default the caller
            // held.
            if (UInt32.TryParse(convertValue, System.Globalization.NumberStyles.HexNumber, null, out value))
            {
                return true;
            }


            return false;
        }
        public static bool ConvertToUInt(String convertValue, ref uint value)
        {
            // This decimal parse depends on the current culture, and so does the float parse
            // below, including its decimal separator.
            if (UInt32.TryParse(convertValue, out value))
            {
                return true;
            }
            return false;
        }
        public static bool ConvertToFloat(String convertValue, ref float value)
        {
            if (float.TryParse(convertValue, out value))
            {
                return true;
            }
            return false;
        }
        public static bool ConvertHexStrToFloat(String convertValue, ref float value)
        {
            uint tepmValue = 0;
            // At most eight hex digits fit a uint, which is why callers limit fields to four
            // bytes. The result is then widened to float.
            if (UInt32.TryParse(convertValue, System.Globalization.NumberStyles.HexNumber, null, out tepmValue))
            {
                value = tepmValue;
                return true;
            }
            return false;
        }
        #endregion
        #endregion
    }
}
