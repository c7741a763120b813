/*
 * Holds one remote's key material, built from either two scanned barcodes or a hex diagnostic
 * response, and turns it back into a 30-character hex command string. Both factory methods
 * validate first; on failure they return false with a localized message and a null model. The
 * private constructor leaves them as the only way to create an instance.
 */
using System.Linq;
using VDS.Dico;
using VDS.Utils;

namespace VDS.Pages
{
    public class RemoteModel
    {
        public int QueryCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Windows 复位码
        /// </summary>
        public string WindowsCode { get; private set; }
        /// <summary>
        /// Base密码
        /// </summary>
        public string BaseCode { get; private set; }
        /// <summary>
        /// 遥控器小卡ckey
        /// </summary>
        public string ClipherKey { get; private set; }
        public bool Enable { get; set; }  // true 开启遥控器 false  关闭遥控器

        /// <summary>
        /// Two hex characters so Commandtxt ends with one byte: 01 when enabled, 00 when disabled.
        /// </summary>
        private string EnableStr { get { return Enable ? "01" : "00"; } }

        /// <summary>
        /// True when any one of the three codes is all F or all 0 characters.
        /// </summary>
        public bool IsNotUsed
        {
            get {
                return CheckCodeCanRewrite(ClipherKey) || CheckCodeCanRewrite(BaseCode) || CheckCodeCanRewrite(WindowsCode);
            }
        }

        /// <summary>
        /// Lays out 16 key, 6 Windows, 6 Base and 2 enable characters, the same order the
        /// diagnostic GetInstance parses.
        /// </summary>
        public string Commandtxt { get { return ClipherKey + WindowsCode + BaseCode + EnableStr; } }
        private RemoteModel()
        {
        }
        /// <summary>
        /// 通过扫码枪获取数据
        /// </summary>
        public static bool GetInstance(string pBarCodeFirst, string pBarCodeSecond, bool pEnable, out string pMessage, out RemoteModel pRemoteModel)
        {
            pMessage = string.Empty;
            pRemoteModel = null;
            if (!CheckBarCode(pBarCodeFirst, pBarCodeSecond))
            {
                pMessage = VdsString.GetVdsString(2612);
                return false;
            }
            pRemoteModel = new RemoteModel();
            // Index 0 of the first barcode is skipped; 1-6 give BaseCode, 7-12 WindowsCode and
            // 13-14 the first two key characters; the second barcode's first 14 characters
            // complete the 16-character key.
            pRemoteModel.ClipherKey = pBarCodeFirst.Substring(13, 2) + pBarCodeSecond.Substring(0, 14);
            pRemoteModel.WindowsCode = pBarCodeFirst.Substring(7, 6);
            pRemoteModel.BaseCode = pBarCodeFirst.Substring(1, 6);
            pRemoteModel.Enable = pEnable;
            return true;
        }
        /// <summary>
        /// 通过诊断返回数据获取
        /// </summary>
        /// <param name="pResultHexaString">A0 [16 Byte:ClipherKey] [3 Byte: Windows Code][3 Byte: Base code] [1 Byte: Enable/Disable]</param>
        public static bool GetInstance(string pResultHexaString, out string pMessage, out RemoteModel pRemoteModel)
        {
            pMessage = string.Empty;
            pRemoteModel = null;
            // An A0 prefix removes two characters and a 48 prefix removes four; other input is
            // parsed unchanged, and the remaining body must be exactly 30 hex characters.
            if (pResultHexaString.StartsWith("A0"))
            {
                pResultHexaString = pResultHexaString.Remove(0, 2);
            }
            else if(pResultHexaString.StartsWith("48"))
            {
                pResultHexaString = pResultHexaString.Remove(0, 4);
            }
            if (!ChackChars16Dec(pResultHexaString, 0, pResultHexaString.Length, 30))
            {
                pMessage = VdsString.GetVdsString(2613);
                return false;
            }
            pRemoteModel = new RemoteModel();
            pRemoteModel.ClipherKey = pResultHexaString.Substring(0, 16);
            pRemoteModel.WindowsCode = pResultHexaString.Substring(16, 6);
            pRemoteModel.BaseCode = pResultHexaString.Substring(22, 6);
            // Only the lowest bit of the final byte counts: 03 gives 3 & 1 = 1, enabled, while 02
            // gives disabled.
            pRemoteModel.Enable = (VDSCenter.HexStr2Dec(pResultHexaString.Substring(28, 2)) & 0x01).Equals(1);
            return true;
        }
        /// <summary>
        /// Compares key, Windows and Base codes with a barcode pair but ignores Enable; invalid
        /// barcodes yield false.
        /// </summary>
        public bool Equals(string pBarCodeFirst, string pBarCodeSecond)
        {
            if (!CheckBarCode(pBarCodeFirst, pBarCodeSecond))
            {
                return false;
            }
            string pClipherKeyTemp = pBarCodeFirst.Substring(13, 2) + pBarCodeSecond.Substring(0, 14);
            string WindowsCodeTemp = pBarCodeFirst.Substring(7, 6);
            string BaseCodeCodeTemp = pBarCodeFirst.Substring(1, 6);
            return ClipherKey.Equals(pClipherKeyTemp) && WindowsCode.Equals(WindowsCodeTemp) && BaseCode.Equals(BaseCodeCodeTemp);
        }
        /// <summary>
        /// 是否可以重写
        /// </summary>
        private bool CheckCodeCanRewrite(string pCode)
        {
            string pCodeFFTemp = "";
            string pCode00Temp = "";
            // A null or empty code leaves both patterns empty, so an empty code matches and a null
            // one does not.
            for (int i = 0; !string.IsNullOrEmpty(pCode) && i < pCode.Length; i++)
            {
                pCodeFFTemp += "F";
                pCode00Temp += "0";
            }
            return pCode == pCodeFFTemp || pCode == pCode00Temp;
        }
        /// <summary>
        /// 检查bar是否是16进制字符串
        /// </summary>
        private static bool ChackChars16Dec(string pBarCode, int pStartIndex, int pLength, int pExpectCount)
        {
            char[] charAry = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            // Only uppercase A-F pass, so lowercase hex is rejected.
            if (!pBarCode.Length.Equals(pExpectCount))
            {
                return false;
            }
            if (!pBarCode.Substring(pStartIndex, pLength).ToCharArray().All(p => charAry.Contains(p)))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 判断两个枪码是否有效
        /// </summary>
        private static bool CheckBarCode(string pBarCodeFirst, string pBarCodeSecond)
        {
            // The first barcode must be 16 characters with positions 1-14 hex; the second must be
            // 15 characters with its first 14 hex.
            return ChackChars16Dec(pBarCodeFirst, 1, 14, 16) &&
                ChackChars16Dec(pBarCodeSecond, 0, 14, 15);
        }
    }
}
