/*
 * Wraps one native DOP record as a data item. Its name, description, type and fixed flag are
 * copied once, at construction, while its value can be refreshed later. The Value setter takes a
 * new string only when it fits the item's type; a string that fails the check returns early, so
 * the previous value is kept.
 */
using System;
using System.Text.RegularExpressions;

namespace BaseSentences
{
    public class DopData
    {
        #region Property

        /// <summary>
        /// 数据是否不可修改
        /// </summary>
        public bool IsFixed { get { return m_IsFixed; } }

        /// <summary>
        /// 数据的名称
        /// </summary>
        public string Name { get { return m_Name; } }

        /// <summary>
        /// 数据类别
        /// </summary>
        public DOPTYPE Type { get { return m_Type; } }

        /// <summary>
        /// 数据值
        /// 当数据值与数据类型不符合时，则数据值不改变
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set {
                // Hex is the default pattern: hex digits only. The empty string also matches
                // because of the star, so "0A1f" and "" pass while "0G" is rejected.
                string pattern = "^[0-9A-Fa-f]*$";

                switch (Type)
                {
                    case DOPTYPE.BCD:
                        pattern = "^[0-9]*$";
                        if(!Regex.IsMatch(value,pattern))
                            return;
                        break;
                    case DOPTYPE.Bool:
                        if (value!=null && value.ToLower() == "true" || value != null && value.ToLower() == "false")
                        {}
                        else
                            return;
                        break;
                    case DOPTYPE.Decimal:
                        // Decimal must parse as an unsigned 32-bit integer, so "42" passes but
                        // "-1", "4.2" or "4294967296" leave the value as it was.
                        uint decimalValue = 0;
                        if (!uint.TryParse(value, out decimalValue))
                            return; 
                        break;
                    case DOPTYPE.Hex:
                        if (!Regex.IsMatch(value, pattern))
                            return;
                        break;
                    default:
                        break;
                }

                m_Value = value;
            }
        }

        /// <summary>
        /// 数据描述
        /// </summary>
        public string Description { get { return m_Description; }}

        #endregion

        #region Private Fields

        private bool m_IsFixed = false;
        /// <summary>
        /// Set only after the constructor's first SetDopData call, so later calls cannot overwrite
        /// the name, description, type or fixed flag.
        /// </summary>
        private bool m_IntialFlag = false;
        private string m_Name = string.Empty;
        internal DOP DopRef = new DOP();
        private DOPTYPE m_Type = DOPTYPE.Hex;
        private string m_Value = string.Empty;
        private string m_Description = string.Empty;

        #endregion

        public DopData(DOP inputDop, bool isFixed)
        {
            SetDopData(inputDop, isFixed);
            m_IntialFlag = true;
        }

        internal void SetDopData(DOP inputDop, bool isFixed)
        {
            if (!m_IntialFlag)
            {
                // The type is assigned before Value below so that the setter validates against
                // this record's own type. If the initial value fails that check, m_Value stays
                // empty.
                m_Name = inputDop.Name;
                m_Description = inputDop.Description;
                m_Type = (DOPTYPE)inputDop.Type;
                m_IsFixed = isFixed;
            }
            Value = inputDop.Value;
            DopRef = inputDop;
        }
    }
}
