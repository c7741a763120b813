using System;

namespace VDS.dbcHandler
{
    /// <summary>
    /// 此处DataHandler基类，包含了在数据转换的通用方法
    /// </summary>
    public class DataHandler
    {


        /// <summary>
        ///将hex格式的Intel格式的CANMessage data部分转化为2进制字符串
        /// </summary>
        /// <returns></returns>
        public static string StringToBinaryIntel(string source)
        {

            // Pads to 8 bytes, then prepends each byte so byte 0 ends up rightmost.
            string buff = source.PadRight(16, '0');
            string result = "";
            for (int r = 0; r < 8; r++)
            {
                result = Convert.ToString(Convert.ToByte(buff.Substring(r * 2, 2), 16), 2).PadLeft(8, '0') + result;
            }
            return result;
        }
        /// <summary>
        /// 从Intel格式的 Message data的二进制字符串 提取 SG信号
        /// </summary>
        /// <param name="start">signal起始点</param>
        /// <param name="length">signal的长in bit</param>
        /// <param name="CANdata_binary">2进制字符串</param>
        /// <returns></returns>
        public static string getSG_DataFromCANmessageDataIntel(int start, int length, string CANdata_binary)
        {

            // Bit counted from the right end; for start 0 and length 4 on 64 bits, Substring(60,4)
            // is taken, ending at the last bit.
            return CANdata_binary.Substring(CANdata_binary.Length - length - start, length);
        }



        /// <summary>
        ///将hex格式的Motorola格式的CAN message data部分转化为2进制字符串
        /// </summary>
        /// <returns></returns>
        public static string StringToBinaryMotorola(string source)
        {

            // Same padding, but bytes stay in transmission order.
            string buff = source.PadRight(16, '0');
            string result = "";
            for (int r = 0; r < 8; r++)
            {
                result += Convert.ToString(Convert.ToByte(buff.Substring(r * 2, 2), 16), 2).PadLeft(8, '0');
            }
            return result;
        }
        /// <summary>
        /// 从已经排序的Motorola格式的CAN message data的二进制字符串 提取 SG信号
        /// </summary>
        /// <param name="start">signal起始点</param>
        /// <param name="length">signal的长in bit</param>
        /// <param name="CANdata_binary">2进制字符串</param>
        /// <returns></returns>
        public static string getSG_DataFromCANmessageDataMotorola(int start, int length, string CANdata_binary)
        {
            return CANdata_binary.Substring(start, length);
        }
    }
}
