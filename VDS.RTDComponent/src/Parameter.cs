/*
 * Describes one parameter: name, display name, unit, value type and, for discrete values, a
 * mapping between labels and numbers. It also keeps strings describing its raw data, plus a factor
 * and an offset. Numerical is the default type; only the four-argument constructor makes a
 * Discrete parameter, building a DiscreteMapping over the two dictionaries it receives. Nothing in
 * the class converts values, so Factor, Offset and the string fields are only stored for callers.
 */
using System.Collections.Generic;

namespace VDS.RTDComponent
{
    /// <summary>
    /// 表格参数类
    /// </summary>
    internal class Parameter : IParameter
    {
        private string m_strName;
        private string m_strShowName;
        private string m_strUnit;
        private ParameterValueType m_ValueType;
        /// <summary>
        /// Null for every constructor except the discrete one.
        /// </summary>
        private IDiscreteMapping m_DiscreteMapping;

        public Parameter()
        {
            m_strName = "";
            m_strShowName = "";
            m_strUnit = "";
            m_ValueType = ParameterValueType.Numerical;
            m_DiscreteMapping = null;
        }

        /// <summary>
        /// strName is stored as given, so Name can be null here, while the other strings default to
        /// empty.
        /// </summary>
        public Parameter(string strName)
        {
            m_strName = strName;
            m_strShowName = "";
            m_strUnit = "";
            m_ValueType = ParameterValueType.Numerical;
            m_DiscreteMapping = null;
        }

        public Parameter(string strName, string strShowName, string strUnit)
        {
            m_strName = strName;
            m_strShowName = strShowName;
            m_strUnit = strUnit;
            m_ValueType = ParameterValueType.Numerical;
            m_DiscreteMapping = null;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Parameter(string strName, string strShowName,
           IDictionary<string, double> mapDiscrete2Numerical, IDictionary<double, string> mapNumerical2Discrete)
        {
            m_strName = strName;
            m_strShowName = strShowName;
            // A discrete parameter has no unit, matching what the Type setter enforces.
            m_strUnit = "";

            m_ValueType = ParameterValueType.Discrete;
            // The dictionaries are passed by reference, so labels the mapping learns are added to
            // the caller's dictionaries too.
            m_DiscreteMapping = new DiscreteMapping(mapDiscrete2Numerical, mapNumerical2Discrete);
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string ShowName
        {
            get { return m_strShowName; }
            set { m_strShowName = value; }
        }

        public string Unit
        {
            get { return m_strUnit; }
            set { m_strUnit = value; }
        }

        public ParameterValueType Type
        {
            get { return m_ValueType; }
            set
            {
                m_ValueType = value;
                if (ParameterValueType.Discrete == m_ValueType)
                {
                    // Switching back to Numerical does not restore the cleared unit.
                    Unit = "";
                }
            }
        }

        public IDiscreteMapping DiscreteMapping
        {
            get { return m_DiscreteMapping; }
            // Setting the mapping does not change Type, so keeping the two consistent is up to the
            // caller.
            set { m_DiscreteMapping = value; }
        }
        /// <summary>
        /// 参数原始值数据类型
        /// </summary>
        private string _DataTypeName = "";

        /// <summary>
        /// 参数原始值编码格式
        /// </summary>
        private string _ParaDataEncode = "";

        /// <summary>
        /// 参数原始值存储类型
        /// </summary>
        private string _ParaDataType = "";

        /// <summary>
        /// 参数类型：普通参数/位参数/枚举参数/字符串参数
        /// </summary>
        private string _ParameterType = "";

        /// <summary>
        /// 显示值
        /// </summary>
        private string _DispValue = "";

        /// <summary>
        /// 参数存储值
        /// </summary>
        private string _ParameterSaveValue = "";

        /// <summary>
        /// 特殊参数――日期类型
        /// </summary>
        public const string SPECIAL_PARADATAENCODE = "BMP";
        /// <summary>
        /// Only stored as constants; nothing in this class reads them.
        /// </summary>
        public const double SPECIAL_DATEFACTOR = 1;

        public const double SPECIAL_TIMEFACTOR = 2;

        /// <summary>
        /// 参数原始值数据类型
        /// </summary>
        public string DataTypeName
        {
            get { return _DataTypeName; }
            set { _DataTypeName = value; }
        }

        /// <summary>
        /// 参数原始值编码格式
        /// </summary>
        public string ParaDataEncode
        {
            get { return _ParaDataEncode; }
            set { _ParaDataEncode = value; }
        }

        /// <summary>
        /// 参数原始值存储类型
        /// </summary>
        public string ParaDataType
        {
            get { return _ParaDataType; }
            set { _ParaDataType = value; }
        }

        /// <summary>
        /// 参数类型：普通参数/位参数/枚举参数/字符串参数
        /// </summary>
        public string ParameterType
        {
            get { return _ParameterType; }
            set { _ParameterType = value; }
        }

        /// <summary>
        /// 显示值
        /// </summary>
        public string DispValue
        {
            get { return _DispValue; }
            set { _DispValue = value; }
        }

        /// <summary>
        /// 参数存储值
        /// </summary>
        public string ParameterSaveValue
        {
            get { return _ParameterSaveValue; }
            set { _ParameterSaveValue = value; }
        }

        /// <summary>
        /// Factor and Offset stay 0 until they are set.
        /// </summary>
        private double _Factor;

        public double Factor
        {
            get { return _Factor; }
            set { _Factor = value; }
        }

        private double _Offset;

        public double Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }
    }
}
