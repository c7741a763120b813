/*
 * Checks and tallies 17-character VIN strings and 40-character FK strings held in dictionaries,
 * then picks the value that most entries agree on. The single-value checks build on each other: a
 * same-character test and a lookup against a comma-separated blank-byte list from VDSCenter decide
 * whether a value is filler, and a length-and-alphanumeric test then decides whether it is
 * well-formed. The dictionary-level methods pass every value through those checks. JudgeFK groups
 * equal values, JudgeVINandFK and JudgeManySame decide whether the valid values agree or whether
 * one group is largest, and FindD_VINFK and FindVINorFK return that group or its value. No state
 * is kept between calls apart from the shared singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using VDS.Utils;

namespace VDS.ProgramAndCode
{
    class JUDGEForReprogramming
    {
        /// <summary>
        /// Created once when the type is first used, and Instance() returns this same object on
        /// every call; the class holds no other fields, so callers share no changing state through
        /// it.
        /// </summary>
        private static JUDGEForReprogramming instance = new JUDGEForReprogramming();
        /// <summary>
        /// 获取应用程序实例
        /// </summary>
        /// <returns>应用程序实例</returns>
        public static JUDGEForReprogramming Instance()
        {
            return instance;
        }

/// <summary>
/// 比较车辆VIN是否合理
/// </summary>
/// <param name="vin">输入该车辆的VIN</param>
/// <returns>若合理则返回true，若不合理则返回false</returns>
        public bool checkVIN(string vin)
        {
            // Only exactly 17 characters are accepted, and each must be an ASCII digit (48-57),
            // uppercase letter (65-90) or lowercase letter (97-122); a 16-character string fails
            // here.
            if (vin.Length != 17)
            {
                return false;
            }

            foreach (var c in vin)
            {
                // A character is rejected only when it lies outside all three ranges at once; for
                // example '-' (45) is below 48 and outside both letter ranges, so the method
                // returns false at the first such character.
                if ((c < 48 || c > 57) && (c < 97 || c > 122) && (c < 65 || c > 90))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 判断车辆VIN是否不是由空值字节填充
        /// </summary>
        /// <param name="vin">输入该车辆的VIN</param>
        /// <returns>若VIN不是空值填充则返回true，若是空值填充则返回false</returns>
        public bool checkVinNULL(string vin)
        {
            bool isNotBlank = false;
            // The blank list is rebuilt from VDSCenter.VINnull on every call, and empty pieces
            // left by leading, trailing or doubled commas are dropped.
            string[] blankBytes = VDSCenter.VINnull.Split(',');
            ArrayList blankByteList = new ArrayList();
            for (int index = 0; index < blankBytes.Length; index++)
            {
                if (blankBytes[index] != "")
                {
                    blankByteList.Add(blankBytes[index]);
                }
            }
            // Only a VIN made of one repeated character can count as filler; a mixed VIN goes
            // straight to the else branch and is reported as not blank, whatever its length or
            // characters.
            if (JudegStrVIN(vin))
            {
                // The converted text is read as consecutive two-character pairs, and each pair is
                // uppercased before the lookup. The first pair missing from the list marks the VIN
                // as real. If every pair is listed, or the converted text is shorter than two
                // characters, the result stays false.
                string vinHex = VDSCenter.HexASCIIStr2Sixteen(vin);
                for (int i = 0; i < vinHex.Length / 2; i++)
                {
                    string hexPair = vinHex.Substring(i * 2, 2);
                    if (blankByteList.Contains(hexPair.ToUpper()) == false)
                    {
                        isNotBlank = true;
                        break;
                    }

                }
            }
            else
            {
                isNotBlank = true;
            }

            return isNotBlank;

        }
/// <summary>
/// 分析VIN是否由同一字符组成
/// </summary>
/// <param name="newstr">输入需要分析的VIN</param>
/// <returns>若所有字符都一致则返回true，否则返回false</returns>
        public bool JudegStrVIN(string newstr)
        {
            // An empty string counts as uniform because the loop never runs; otherwise each
            // character is compared with the first, so "AAAA" gives true and "AAAB" stops at index
            // 3 with false.
            bool result = true;
            if (newstr.Length >= 1)
            {
                string firstChar = newstr.Substring(0, 1);
                for (int j = 0; j < newstr.Length; j++)
                {
                    if (newstr.Substring(j, 1) != firstChar)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }


/// <summary>
/// 分析FK是否由同一字节组成
/// </summary>
/// <param name="newstr">输入需要获取的FK</param>
/// <returns>若所有字节都一致则返回true，否则返回false</returns>
        public bool JudegStrFK(string newstr)
        {
            // Compares the text two characters at a time at even offsets, and the condition j <
            // Length - 1 skips a lone trailing character. For example "0000000" (7 characters)
            // compares the pairs at 0, 2 and 4 and returns true, while strings shorter than two
            // characters return true without comparing.
            bool result = true;
            if (newstr.Length >= 2)
            {
                string firstPair = newstr.Substring(0, 2);
                for (int j = 0; j < newstr.Length - 1; j = j + 2)
                {
                    if (newstr.Substring(j, 2) != firstPair)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// 返回该车辆VIN是否合法
        /// </summary>
        /// <param name="vin">输入需要检测的VIN</param>
        /// <returns>若合法则返回true，若不合法则返回false</returns>
        public bool CheckVINVisable(string vin)
        {
            // The order matters: the empty check runs first, filler detection second, and only a
            // value that is not filler reaches the format check. Seventeen identical letters pass
            // the format rule but are still rejected if all their converted pairs are in the blank
            // list.
            if (vin == null || vin == "")
            {
                return false;
            }
            if (checkVinNULL(vin))
            {
                if (!checkVIN(vin))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查FK是否合法
        /// </summary>
        /// <param name="FK">输入需要检测的FK</param>
        /// <returns>若合法则返回true，若不合法则返回false</returns>
        public bool checkFK(string FK)
        {
            // Same rule as checkVIN but with a fixed length of 40; the character test accepts any
            // ASCII letter, not only hexadecimal digits, so any 40-character alphanumeric string
            // passes.
            if (FK.Length != 40)
            {
                return false;
            }

            foreach (var c in FK)
            {
                if ((c < 48 || c > 57) && (c < 97 || c > 122) && (c < 65 || c > 90))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 判断FK是否不是由空值字节填充
        /// </summary>
        /// <param name="FK">输入需要检测的FK</param>
        /// <returns>若FK不是空值填充则返回true，否则返回false</returns>
        public bool checkFKNULL(string FK)
        {
            bool isNotBlank = false;
            // Builds the blank list from VDSCenter.FKnull in the same way checkVinNULL does,
            // dropping empty pieces.
            string[] blankBytes = VDSCenter.FKnull.Split(',');
            ArrayList blankByteList = new ArrayList();
            for (int index = 0; index < blankBytes.Length; index++)
            {
                if (blankBytes[index] != "")
                {
                    blankByteList.Add(blankBytes[index]);
                }
            }
            // Unlike the VIN version, the FK text itself is split into pairs with no conversion
            // step. A uniform FK is blank only when its repeated pair, uppercased, is in the list,
            // and a uniform FK shorter than two characters also yields false.
            if (JudegStrFK(FK))
            {
                if (FK.ToString().Length >= 2)
                {
                    string fkText = FK.ToString();
                    for (int i = 0; i < fkText.Length / 2; i++)
                    {
                        string hexPair = fkText.Substring(i * 2, 2).ToString();
                        if (blankByteList.Contains(hexPair.ToUpper()) == false)
                        {
                            isNotBlank = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                isNotBlank = true;
            }
            return isNotBlank;

        }
        /// <summary>
        /// 返回FK是否合法
        /// </summary>
        /// <param name="FK">输入FK数</param>
        /// <returns>若合法则返回true，若不合法则返回false</returns>
        public bool CheckFKVisable(string FK)
        {
            // Mirrors CheckVINVisable: null or empty input, then filler, then the 40-character
            // format test, in that order.
            if (FK == null || FK == "")
            {
                return false;
            }
            if (checkFKNULL(FK))
            {
                if (!checkFK(FK))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;

        }

/// <summary>
/// 分析整车VIN数目
/// </summary>
/// <param name="_Pvinlist">输入VIN队列</param>
/// <param name="vNum">返回合法VIN的数目</param>
/// <param name="vNullNum">返回空值VIN的数目</param>
        public void ParseVin(Dictionary<string, string> _Pvinlist, out int vNum, out int vNullNum)
        {
            // Each value lands in at most one counter: valid values in vNum and non-empty filler
            // in vNullNum. Values that are neither, such as a mixed string of the wrong length,
            // are counted nowhere, so vNum + vNullNum can be smaller than the dictionary's size.
            vNum = 0;
            vNullNum = 0;
            foreach (var vin in _Pvinlist.Values)
            {
                if (CheckVINVisable(vin))
                {
                    vNum++;
                }
                else if ((!checkVinNULL(vin)) && (vin != ""))
                {
                    vNullNum++;
                }
            }

        }


/// <summary>
/// 分析发动机私钥
/// </summary>
/// <param name="_Pfklist">输入私钥队列</param>
/// <param name="vFKNum">返回合法私钥的数目</param>
/// <param name="vNullFKNum">返回空值私钥的数目</param>
        public void ParseFK(Dictionary<string, string> _Pfklist, out int vFKNum, out int vNullFKNum)
        {
            // Same tallying as ParseVin but with the FK checks; an empty FK is kept out of the
            // filler count by the explicit != "" test.
            vFKNum = 0;
            vNullFKNum = 0;

            foreach (var fk in _Pfklist.Values)
            {
                if (CheckFKVisable(fk))
                {
                    vFKNum++;
                }
                else if ((!checkFKNULL(fk)) && (fk != ""))
                {
                    vNullFKNum++;
                }
            }
        }

/// <summary>
/// 判断所有合法的VIN或FK是否一致
/// </summary>
/// <param name="_Pvinlist">输入需要分析的VIN或者FK</param>
/// <param name="_type">1表示VIN，其他表示FK</param>
/// <returns>若一致则返回true，若不一致则返回false</returns>
        public bool JudgeVINandFK(Dictionary<string, string> _Pvinlist, int _type)
        {
            System.Collections.ArrayList validValues = new ArrayList();
            bool allSame = true;
            // _type 1 selects the VIN checks and any other value selects the FK checks. Valid
            // values are collected in the dictionary's enumeration order and only neighbours are
            // compared; because equality is transitive, equal neighbours mean all values are
            // equal, so [A, A, B] fails at index 1.
            if (_type == 1)
            {
                foreach (var value in _Pvinlist.Values)
                {
                    if (CheckVINVisable(value))
                    {
                        validValues.Add(value);
                    }
                }
                int vNum, vNullNum;
                ParseVin(_Pvinlist, out vNum, out vNullNum);
                // vNum equals validValues.Count, because both use CheckVINVisable on the same values.
                if (vNum > 1)
                {
                    for (int i = 0; i < validValues.Count - 1; i++)
                    {
                        if (validValues[i].ToString() != validValues[i + 1].ToString())
                        {
                            allSame = false;
                            break;
                        }
                    }
                }

                // With zero or one valid value the comparison loop is skipped and the result stays
                // true, so an input with no valid entries counts as consistent.
                if (vNum == 1)
                {
                    allSame = true;
                }
            }
            else
            {
                foreach (var value in _Pvinlist.Values)
                {
                    if (CheckFKVisable(value))
                    {
                        validValues.Add(value);
                    }
                }
                int vFKNum, vNullFKNum;

                ParseFK(_Pvinlist, out vFKNum, out vNullFKNum);
                if (vFKNum > 1)
                {
                    // There is no break here, but the result is the same: allSame only ever turns
                    // false.
                    for (int i = 0; i < validValues.Count - 1; i++)
                    {
                        if (validValues[i].ToString() != validValues[i + 1].ToString())
                        {
                            allSame = false;
                        }
                    }

                }

                if (vFKNum == 1)
                {
                    allSame = true;
                }
            }
            return allSame;
        }
/// <summary>
/// 将相同的FK归为一组
/// </summary>
/// <param name="_Plist">输入FK队列</param>
/// <returns>按取值分组后的队列</returns>
        public Dictionary<string, System.Collections.ArrayList> JudgeFK(Dictionary<string, string> _Plist)
        {
            // Values are copied into an array in the dictionary's enumeration order, so the group
            // keys built below are positions in that order, not the input keys.
            string[] values = new string[_Plist.Count];
            int n = 0;
            foreach (var value in _Plist.Values)
            {
                values[n] = value;
                n++;
            }
            int len = values.Length;
            Dictionary<string, System.Collections.ArrayList> groups = new Dictionary<string, System.Collections.ArrayList>();
            string[] outstr = new string[len];
            // For each position s, a group is built from every entry equal to values[s], with
            // invalid and filler entries included. The new group is stored under key s and then
            // compared with all stored groups; it always matches itself, so a count above one
            // means an earlier position produced the same group, and the new one is removed.
            // Example: [A, B, A] gives key "0" = [A, A] and key "1" = [B], and at s = 2 key "2" is
            // dropped.
            for (int s = 0; s < len; s++)
            {
                System.Collections.ArrayList valueGroup = new ArrayList();
                outstr[s] = values[s];
                for (int q = 0; q < values.Length; q++)
                {
                    if (outstr[s].ToString() == values[q])
                    {
                        valueGroup.Add(values[q]);
                    }

                }
                groups.Add(s.ToString(), valueGroup);
                int matchCount = 0;
                foreach (var existingGroup in groups.Values)
                {
                    if (JUdgeList(existingGroup, valueGroup))
                    {
                        matchCount++;
                    }
                }
                if (matchCount > 1)
                {
                    groups.Remove(s.ToString());
                }
            }
            return groups;
        }

/// <summary>
/// 判断VIN或FK列表是否一致
/// </summary>
/// <param name="_temp">输入一个FK或VIN队列</param>
/// <param name="templist">输入一个FK或VIN队列</param>
/// <returns>若一致则返回true，若不一致则返回false</returns>
        public bool JUdgeList(System.Collections.ArrayList _temp, System.Collections.ArrayList templist)
        {
            // Lists match only when they have the same length and equal strings at every index, in
            // order. Two empty lists give false because isSame starts false and the loop never
            // runs; groups from JudgeFK always hold at least one entry, so this case does not
            // arise there.
            bool isSame = false;
            string[] firstValues = new string[_temp.Count];
            string[] secondValues = new string[templist.Count];
            for (int i = 0; i < firstValues.Length; i++)
            {
                firstValues[i] = _temp[i].ToString();
            }

            for (int i = 0; i < secondValues.Length; i++)
            {
                secondValues[i] = templist[i].ToString();
            }
            if (firstValues.Length == secondValues.Length)
            {
                for (int index = 0; index < firstValues.Length; index++)
                {
                    if (firstValues[index] == secondValues[index])
                    {
                        isSame = true;
                    }
                    else
                    {
                        isSame = false;
                        break;
                    }
                }
            }
            else
            {
                isSame = false;
            }
            return isSame;

        }
/// <summary>
/// 分析出现次数最多的VIN或FK分组是否唯一
/// </summary>
/// <param name="dic">分析VIN或FK分组队列</param>
/// <returns>若最多的分组唯一则返回true，否则返回false</returns>
        public bool JudgeManySame(Dictionary<string, System.Collections.ArrayList> dic)
        {
            bool ans = true;
            // The sizes of all groups, invalid ones included, are sorted ascending so that the
            // last element is the largest, and any earlier element equal to it means a tie. Sizes
            // [3, 1, 3] sort to [1, 3, 3], and index 1 matches, giving false; [2, 1] gives true.
            // An empty or single-group input returns true.
            int[] groupSizes = new int[dic.Count];
            int j = 0;
            foreach (var item in dic.Values)
            {
                groupSizes[j] = item.Count;
                j++;
            }
            SortArrayData(groupSizes);
            for (int i = 0; i < groupSizes.Length - 1; i++)
            {
                if (groupSizes[i] == groupSizes[groupSizes.Length - 1])
                {
                    return false;
                }
            }
            return ans;
        }

/// <summary>
/// 找出VIN或FK
/// </summary>
/// <param name="dic">传入VIN或FK队列</param>
/// <param name="vinorfk">输出出现次数最多的合法VIN或FK</param>
/// <param name="typeint">1表示Vin，2表示FK</param>
        public void FindVINorFK(Dictionary<string, System.Collections.ArrayList> dic, out string vinorfk, int typeint)
        {
            // The array is sized for every group but filled only for groups whose first entry
            // passes the check chosen by typeint (1 = VIN, otherwise FK). Unfilled slots keep 0,
            // which sorting moves to the front, so the last slot holds the largest valid size.
            int[] validGroupSizes = new int[dic.Count];
            int n = 0;
            foreach (var group in dic.Values)
            {
                if (typeint == 1)
                {
                    if (CheckVINVisable(group[0].ToString()))
                    {
                        validGroupSizes[n] = group.Count;
                        n++;
                    }
                }
                else
                {
                    if (CheckFKVisable(group[0].ToString()))
                    {
                        validGroupSizes[n] = group.Count;
                        n++;
                    }
                }
            }

            SortArrayData(validGroupSizes);
            // If no group is valid, maxSize is 0. No group has 0 entries, so the search finds nothing
            // and the result is "".
            int maxSize = validGroupSizes[validGroupSizes.Length - 1];
            ArrayList largestGroup = new ArrayList();
            // The first group in enumeration order that has that size and whose first entry is
            // valid as either a VIN or an FK is taken, so on a tie the earlier group wins.
            foreach (var group in dic.Values)
            {
                if (group.Count == maxSize)
                {
                    if (CheckVINVisable(group[0].ToString()) || CheckFKVisable(group[0].ToString()))
                    {
                        largestGroup = group;
                        break;
                    }
                }
            }
            if (largestGroup != null && largestGroup.Count > 0)
            {
                vinorfk = largestGroup[0].ToString();
            }
            else
            {
                vinorfk = "";
            }

        }

/// <summary>
/// 找出FK或者VIN列表
/// </summary>
/// <param name="dic">输入判断队列</param>
/// <param name="vinorfklist">返回VIN或FK队列</param>
/// <param name="typ">1表示VIN队列，2表示FK队列</param>
        public void FindD_VINFK(Dictionary<string, string> dic, out System.Collections.ArrayList vinorfklist, int typ)
        {
            // vinorfklist stays null whenever no group is chosen: either no valid group exists, or
            // the valid values disagree and the largest group size is tied.
            vinorfklist = null;
            Dictionary<string, System.Collections.ArrayList> groups = new Dictionary<string, System.Collections.ArrayList>();
            groups = JudgeFK(dic);
            if (typ == 1)
            {
                // When all valid VINs agree, the first group whose first entry is a valid VIN is
                // returned; each group holds equal strings, so that group holds every copy of the
                // agreed VIN.
                if (JudgeVINandFK(dic, 1))
                {
                    foreach (var group in groups.Values)
                    {
                        if (CheckVINVisable(group[0].ToString()))
                        {
                            vinorfklist = group;
                            break;
                        }
                    }
                    return;
                }
                else if (JudgeManySame(JudgeFK(dic)))
                {
                    int[] groupSizes = new int[groups.Count];
                    int n = 0;
                    foreach (var group in groups.Values)
                    {
                        // Invalid groups are given size 0 so they cannot win; after sorting, the
                        // last slot holds the largest valid group's size, and the first valid
                        // group of that size is taken.
                        groupSizes[n] = CheckVINVisable(group[0].ToString()) ? group.Count : 0;
                        n++;
                    }
                    SortArrayData(groupSizes);
                    int maxSize = groupSizes[groupSizes.Length - 1];
                    foreach (var group in groups.Values)
                    {
                        if (group.Count == maxSize && CheckVINVisable(group[0].ToString()))
                        {
                            vinorfklist = group;
                            break;
                        }
                    }
                    return;
                }
            }
            else
            {
                // The FK branch follows the same steps as the VIN branch, using CheckFKVisable and
                // JudgeVINandFK with type 2.
                if (JudgeVINandFK(dic, 2))
                {
                    foreach (var group in groups.Values)
                    {
                        if (CheckFKVisable(group[0].ToString()))
                        {
                            vinorfklist = group;
                            break;
                        }
                    }
                    return;
                }
                else if (JudgeManySame(JudgeFK(dic)))
                {
                    int[] groupSizes = new int[groups.Count];
                    int n = 0;
                    foreach (var group in groups.Values)
                    {
                        groupSizes[n] = CheckFKVisable(group[0].ToString()) ? group.Count : 0;
                        n++;
                    }
                    SortArrayData(groupSizes);
                    int maxSize = groupSizes[groupSizes.Length - 1];
                    foreach (var group in groups.Values)
                    {
                        if (group.Count == maxSize && CheckFKVisable(group[0].ToString()))
                        {
                            vinorfklist = group;
                            break;
                        }
                    }
                }
            }
        }

/// <summary>
/// 冒泡方式将队列按从小到大排序
/// </summary>
/// <param name="data">需要排序的队列</param>
        void SortArrayData(int[] data)
        {
            // In-place ascending bubble sort: each outer pass carries the largest remaining value
            // to the end, so pass i can stop i places earlier. For example [3, 1, 2] becomes [1,
            // 2, 3] within the first pass, and arrays of length 0 or 1 are left untouched.
            int temp;
            for (int i = 0; i < data.Length - 1; i++)
            {
                for (int j = 0; j < data.Length - 1 - i; j++)
                {
                    if (data[j] > data[j + 1])
                    {
                        temp = data[j];
                        data[j] = data[j + 1];
                        data[j + 1] = temp;
                    }
                }
            }
        }

    }

}
