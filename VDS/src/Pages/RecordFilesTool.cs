/*
 * Reads short text fields at fixed distances before the end of a record file, and converts hex
 * strings to characters. GetValue maps a selector to an offset from the end, a byte count and a
 * buffer size. GetValueOfFile then reads the whole file, copies that slice, decodes it with the
 * system default encoding and cuts it at the first NUL. The hex helpers form a separate chain:
 * HexSext2ASCII calls HexStr2Dec, which uses HexChar2Dec and Power.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace VDS.Pages
{
    /// <summary>
    /// 文件读取类
    /// </summary>
    public class RecordFilesTool
    {


        /// <summary>
        /// Selectors 1 to 4 each pick one field, and any other gettype returns an empty string. In
        /// every case the buffer size is larger than the byte count.
        /// </summary>
        public string GetValue(string filename, int gettype)
        {
            string value = "";
            int m;
            int o;
            long n;
            switch (gettype)
            {

                //获取工号的方法
                case 1:
                    m = 1260;
                    o = 72;
                    n = 64;
                    value = GetValueOfFile(filename, m, n, o);
                    break;
                //获取订单openid
                case 2:
                    m = 1188;
                    o = 72;
                    n = 66;
                    value = GetValueOfFile(filename, m, n, o);
                    break;
                //获取下线时间
                case 3:
                    m = 1116;
                    o = 72;
                    n = 67;
                    value = GetValueOfFile(filename, m, n, o);
                    break;

                //获取力矩值
                case 4:
                    m = 1044;
                    o = 1044;
                    n = 1040;
                    value = GetValueOfFile(filename, m, n, o);
                    break;

            }
            return value;
        }

        //获取指定位置指定长度的值转换为ASCII码
        private string GetValueOfFile(string filename, int index, long length, int arraysize)
        {
            string value = "";
            // The stream opens before the try block, so an error opening the file reaches the
            // caller instead of giving an empty string.
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                int count = (int)fs.Length;
                StringBuilder builder = new StringBuilder();
                // index counts back from the end of the file. For a 2000-byte file and selector 1,
                // mark is 2000 - 1260 = 740, so bytes 740 to 803 are copied. A file shorter than
                // index gives a negative offset, Array.Copy throws, and the catch returns an empty
                // string.
                int mark = count - index;
                byte[] buffer = new byte[count];
                // Only count - 1 bytes are requested, so the last byte of buffer stays zero.
                fs.Read(buffer, 0, count - 1);
                // Because arraysize exceeds length, the tail of stepBytes stays zero, which
                // guarantees a "\0" for the Remove below to find.
                byte[] stepBytes = new byte[arraysize];
                long readSize = mark;
                Array.Copy(buffer, readSize, stepBytes, 0, length);
                value = System.Text.Encoding.Default.GetString(stepBytes);
                value = value.Remove(value.IndexOf("\0"));
                return value;

            }
            catch
            {
                // Any failure while reading, copying or decoding returns the empty string set at
                // the start.
                return value;
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// 16进制 to ASCII码
        /// </summary>
        /// <param name="sexteenStr">表示16进制值的字符串</param>
        /// <returns>ASCII码字符串</returns>
        public static string HexSext2ASCII(string sexteenStr)
        {
            StringBuilder sb = new StringBuilder();
            // Characters are taken in pairs, and an odd trailing character is ignored. For "4A42",
            // "4A" gives 4*16 + 10 = 74 ('J') and "42" gives 66 ('B').
            for (int i = 0; i < sexteenStr.Length / 2; i++)
            {
                // Trim drops whitespace, so a pair such as "20" adds nothing to the result.
                int charCode = HexStr2Dec(sexteenStr.Substring(i * 2, 2));
                // 十六进制整型被编码的字符数
                sb.Append(Convert.ToChar(charCode).ToString().Trim());
            }
            return sb.ToString();
        }

        /// <summary>
        /// 16进制转10进制
        /// </summary>
        /// <param name="hexStr">16进制值字符串</param>
        /// <returns>所对应的10进制值</returns>
        public static int HexStr2Dec(string hexStr)
        {
            char[] hexChars = hexStr.ToCharArray();
            int decimalValue = 0;
            for (int i = 0; i < hexChars.Length; i++)
            {
                // Digits are weighted from the rightmost. In "1F", F counts 16^0 and 1 counts
                // 16^1, giving 31.
                decimalValue += HexChar2Dec(hexChars[hexChars.Length - 1 - i]) * Power(16, i);
            }
            return decimalValue;
        }

        /// <summary>
        /// 求数的幂
        /// </summary>
        /// <param name="x">数字底数x</param>
        /// <param name="y">数字的y次方</param>
        /// <returns>乘方结果</returns>
        public static int Power(int x, int y)
        {
            // Repeated int multiplication, so a y of zero or less returns 1.
            int sum = 1;
            for (int i = 0; i < y; i++)
            {
                sum *= x;
            }

            return sum;
        }

        /// <summary>
        /// 16进制字符转10进制
        /// </summary>
        /// <param name='hexChar'>传入的16进制的字符<param>
        /// </param>
        /// <returns>返回传入的16进制字符的10进制的值</returns>
        public static int HexChar2Dec(char hexChar)
        {
            // Only digits and uppercase A to F are accepted. Lowercase letters or any other
            // character throw, and the exception propagates through both callers.
            switch (hexChar)
            {
                case '0':
                    return Convert.ToInt32("0");
                case '1':
                    return Convert.ToInt32("1");
                case '2':
                    return Convert.ToInt32("2");
                case '3':
                    return Convert.ToInt32("3");
                case '4':
                    return Convert.ToInt32("4");
                case '5':
                    return Convert.ToInt32("5");
                case '6':
                    return Convert.ToInt32("6");
                case '7':
                    return Convert.ToInt32("7");
                case '8':
                    return Convert.ToInt32("8");
                case '9':
                    return Convert.ToInt32("9");
                case 'A':
                    return 10;
                case 'B':
                    return 11;
                case 'C':
                    return 12;
                case 'D':
                    return 13;
                case 'E':
                    return 14;
                case 'F':
                    return 15;
                default:
                    throw new Exception("no");
            }
        }
    }
}
