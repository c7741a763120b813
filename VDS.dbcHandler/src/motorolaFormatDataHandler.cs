using System;

namespace VDS.dbcHandler
{
    /// <summary>
    /// 用于Motorola格式 CAN HEX 字符串 与 2进制字符串的相检转换 和 对应的信号提取与反向构建的类
    /// CAN 十六进制字符串 （小端） ――》二进制字符串  ――》 大端的更具 信号起始位 和 信号的长度 来段落信号的2进制字符串。
    ///           ――》 大端的更具 信号起始位 和 信号的长度 来转换 SG字符串  到2进制字符串  ――》二进制字符串 ――》 小端的CAN HEX 字符串 
    /// </summary>
    public class motorolaFormatDataHandler
    {
        /// <summary>
        ///将Moto格式的CAN 字符串转化为Binary字符串：小端模式
        /// </summary>
        public static string StringToBinary(string source)
        {

            string buff = source;
            string result = "";
            for (int r = 0; r < source.Length / 2; r++)
            {
                result += Convert.ToString(Convert.ToByte(buff.Substring(r * 2, 2), 16), 2).PadLeft(8, '0');
            }
            return result;
        }
        /// <summary>
        /// 从Moto格式的 Message data的二进制字符串 提取 SG信号
        /// </summary>
        /// <param name="start">signal起始点</param>
        /// <param name="length">signal的长in bit</param>
        /// <param name="CANdata_binary">2进制字符串</param>
        /// <returns></returns>
        public static string getSG_DataFromCANmessageData(int start, int length, string CANdata_binary)
        {
            // The start bit is the signal's LSB; the same index mapping as Intel gives bit 7 to
            // index 0 and bit 0 to index 7. Reads from the highest signal bit (start + length - 1)
            // down to the start bit, each at its own index, so a signal may run on into the next byte.
            string result = "";
            for (int bit = start + length - 1; bit >= start; bit--)
            {
                result += CANdata_binary[7 - bit % 8 + 8 * (bit / 8)];
            }
            return result;

        }
        /// <summary>
        /// 从Moto格式的 信号数据数据的二进制字符串 反向构建 CAN message data的二进制字符串
        /// </summary>
        /// <param name="start">signal起始点</param>
        /// <param name="length">signal的长度 in bit</param>
        /// <param name="source_binary">源2进制字符串</param>
        /// <param name="CANdata_binary">构建的目的2进制字符串</param>
        public static void setCANmessageDataFromSGData(int start, int length, string source_binary, ref string CANdata_binary)
        {

            // Writes the bits that decoding reads: signal bit start + i at its own string index; the
            // value string is MSB first, so its last character is the start bit.
            string value = source_binary.PadLeft(length, '0');
            char[] bits = CANdata_binary.ToCharArray();
            for (int i = 0; i < length; i++)
            {
                int bit = start + i;
                bits[7 - bit % 8 + 8 * (bit / 8)] = value[value.Length - 1 - i];
            }
            CANdata_binary = new string(bits);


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
                result += Convert.ToString(Convert.ToByte(buff.Substring(r * 8, 8), 2), 16).PadLeft(2, '0');
            }


            return result;
        }
    }
}
