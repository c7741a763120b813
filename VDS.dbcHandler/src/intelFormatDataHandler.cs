using System;

namespace VDS.dbcHandler
{
    /// <summary>
    /// 用于Intel格式 CAN HEX 字符串 与 2进制字符串的相检转换 和 对应的信号提取与反向构建的类
    /// CAN 十六进制字符串 （小端） ――》二进制字符串  ――》 大端的更具 信号起始位 和 信号的长度 来段落信号的2进制字符串。
    ///           ――》 大端的更具 信号起始位 和 信号的长度 来转换 SG字符串  到2进制字符串  ――》二进制字符串 ――》 小端的CAN HEX 字符串 
    /// </summary>
    public class intelFormatDataHandler
    {
        /// <summary>
        ///将Intel格式的CAN报文的Hex字符串转化为Binary字符串：小端模式
        /// </summary>
        public static string StringToBinary(string source)
        {

            string buff = source;
            string result = "";
            for (int r = 0; r < buff.Length / 2; r++)
            {
                result += Convert.ToString(Convert.ToByte(buff.Substring(r * 2, 2), 16), 2).PadLeft(8, '0');
            }
            return result;
        }
        /// <summary>
        /// 从Intel格式的 Message data的二进制字符串 提取 SG信号
        /// </summary>
        /// <param name="start">signal起始点</param>
        /// <param name="length">signal的长度in bit</param>
        /// <param name="CANdata_binary">2进制字符串</param>
        /// <returns></returns>
        public static string getSG_DataFromCANmessageData(int start, int length, string CANdata_binary)
        {
            // Maps DBC bit numbering to string index: bit 0 becomes index 7 and bit 12 becomes
            // 8+3=11, since each byte is written MSB first.
            int CANdata_binary_start = 7 - start % 8 + 8 * (start / 8);
            // Reads rightward from the start bit's index, so the signal's bits are taken in string
            // order from there.
            return CANdata_binary.Substring(CANdata_binary_start, length);
        }
        /// <summary>
        /// 从Intel格式的 信号数据数据的二进制字符串 反向构建 CAN message data的二进制字符串,
        /// 要求可达
        /// </summary>
        /// <param name="start">signal起始点</param>
        /// <param name="length">signal的长度 in bit</param>
        /// <param name="source_binary">源2进制字符串</param>
        /// <param name="CANdata_binary">构建的目的2进制字符串</param>
        public static void setCANmessageDataFromSGData(int start, int length, string source_binary, ref string CANdata_binary)
        {
            int CANdata_binary_start = 7 - start % 8 + 8 * (start / 8);
            // If the field reaches or passes the end, the tail is dropped and the string can grow
            // past 64 bits.
            if (CANdata_binary_start + length >= CANdata_binary.Length)
            {
                // A source longer than length is not cut, so oversized values shift later bits.
                CANdata_binary = CANdata_binary.Substring(0, CANdata_binary_start) + source_binary.PadLeft(length, '0');
            }
            else
            {
                // The tail length simplifies to Length - start - length, i.e. the rest of the
                // string.
                CANdata_binary = CANdata_binary.Substring(0, CANdata_binary_start) + source_binary.PadLeft(length, '0') + CANdata_binary.Substring(CANdata_binary_start + length, CANdata_binary.Length - (1 + CANdata_binary_start + length) + 1);
            }

        }
        /// <summary>
        /// 将2进制字符串构建为16进制字符串
        /// </summary>
        /// <param name="sourceString"></param>
        /// <returns></returns>
        public static string BinaryStringToCANmessage(string sourceString)
        {
            string buff = sourceString;
            string result = "";
            int resultlen = sourceString.Length / 8;
            for (int r = 0; r < resultlen; r++)
            {
                // Every 8 bits becomes two lower-case hex digits; trailing bits beyond a whole
                // byte are ignored.
                result += Convert.ToString(Convert.ToByte(buff.Substring(r * 8, 8), 2), 16).PadLeft(2, '0');
            }


            return result;
        }
    }

}
