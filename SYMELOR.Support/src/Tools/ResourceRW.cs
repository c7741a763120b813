/*
 * Reads one string from a compiled .resources file by scanning its entries for an exact,
 * case-sensitive key match.
 */
using System.Resources;
using System.Collections;

namespace SYMELOR.Support.Tools
{
    public static class ResourceRW
    {
        /// <summary>
        /// 读资源文件
        /// </summary>
        public static string ReadString(string strPath,string strKey)
        {
            string strValue = "";
            IResourceReader reader = new ResourceReader(strPath);
            IDictionaryEnumerator iEnumerator = reader.GetEnumerator();
            while (iEnumerator.MoveNext())
            {
                // The first entry with a matching key wins; if no key matches, strValue stays "".
                if (iEnumerator.Key.ToString() == strKey)
                {
                    strValue = iEnumerator.Value.ToString();
                    break;
                }
            }
            reader.Close();

            return strValue;
        }
    }
}
