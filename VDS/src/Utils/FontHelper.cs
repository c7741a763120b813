/*
 * Converts text between half-width ASCII and full-width forms. Space 32 maps to and from 12288,
 * and the printable characters 33–126 shift by 65248 to and from 65281–65374. Both methods work on
 * a copied char array and leave characters outside these ranges unchanged.
 */
namespace VDS.Utils
{
    public static class FontHelper
    {
        /// <summary>
        /// 转全角的函数(to SBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>全角字符串</returns>
        public static string ToFullBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Space is handled apart because its full-width form, 12288, is not at the common
                // 65248 offset.
                if (c[i] == (char)32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Only printable ASCII moves, so 'A' (65) becomes 65313 while control characters
                // and DEL (127) stay as they are.
                if (c[i] > 32 && c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 转半角的函数(to DBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        ///<remarks>
        ///全角空格为12288，半角空格为32
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
        public static string ToDepartBC(this string input)
        {
            // Declared as an extension method, so it can be called as text.ToDepartBC(); a null
            // input throws on ToCharArray.
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375 || c[i] < 65509 && c[i] > 65504)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }
    }
}
