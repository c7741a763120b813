/*
 * Holds one time-stamped sample, with a numeric value, a display string and a saved parameter
 * value. The string-based constructor turns raw text into these fields according to the parameter.
 * For a "BMP" encoding, it copies the parameter's display and saved values and parses valueRaw,
 * using -1 when parsing fails. Otherwise, discrete parameters are resolved through the parameter's
 * mapping. Numerical parameters parse value with invariant culture, using double.MinValue when it
 * is not a number.
 */
using System;

namespace VDS.RTDComponent
{
    class DataItem : IDataItem
    {
        private long m_Time;
        private double m_Value;
        private String m_DispValue;
        /// <summary>
        /// Starts empty. Only the BMP path of the string-based constructor sets it.
        /// </summary>
        private String m_ParameterSaveValue = "";

        public long Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }
        public double Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        public String DispValue
        {
            get { return m_DispValue; }
            set { m_DispValue = value; }
        }
        public String ParameterSaveValue
        {
            get { return m_ParameterSaveValue; }
            set { m_ParameterSaveValue = value; }
        }
        public DataItem()
        {
            m_Time = 0;
            m_Value = 0;
            m_DispValue = "";
        }

        public DataItem(long time, double value, String dispValue)
        {
            m_Time = time;
            m_Value = value;
            m_DispValue = dispValue;
        }
        public static bool IsNumeric(string value)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }
        public DataItem(long time, string value, string valueRaw, IParameter parameter)
        {
            m_Time = time;
            m_Value = 0;
            m_DispValue = "";
            // With a null parameter, the item keeps its time, a value of 0 and an empty display
            // string.
            if (parameter != null)
            {
                if (parameter != null && parameter.ParaDataEncode == "BMP")
                {
                    ParameterSaveValue = parameter.ParameterSaveValue;
                    DispValue = parameter.DispValue;

                    double numericValue = 0;
                    try
                    {
                        if (IsNumeric(valueRaw))
                        {
                            numericValue = Convert.ToDouble(valueRaw, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            numericValue = -1;
                        }
                    }
                    catch
                    {
                        numericValue = -1;
                    }
                    m_Value = numericValue;
                    // Returning here keeps a BMP parameter out of the discrete and numerical
                    // handling below.
                    return;
                }
                if (ParameterValueType.Discrete == parameter.Type)
                {
                    if (parameter.DiscreteMapping != null)
                    {
                        // This seeds m_Value before the mapping call, which gets it by ref and may
                        // overwrite it. With valueRaw "-90000", the mapping starts from -90000
                        // instead of 0.
                        if (valueRaw == "-90000")
                        {
                            m_Value = -90000;
                        }
                        else if (value == double.MinValue.ToString())
                        {
                            m_Value = double.MinValue;
                        }
                        // If DiscreteMapping is null, nothing here runs, and the item keeps 0 and
                        // an empty display string.
                        parameter.DiscreteMapping.GetNumericalValue(value, valueRaw, ref m_Value, ref m_DispValue);
                    }
                }
                else if (ParameterValueType.Numerical == parameter.Type)
                {
                    double numericValue = 0;
                    try
                    {
                        // For example, "12.5" gives 12.5, while "abc" or "1e5" gives
                        // double.MinValue.
                        if (IsNumeric(value))
                        {
                            numericValue = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            numericValue = double.MinValue;
                        }
                    }
                    catch
                    {
                        numericValue = double.MinValue;
                    }
                    m_Value = numericValue;
                }
            }
        }
    }
}
