using System.Collections.Generic;

namespace VDS.RTDComponent
{
    /// <summary>
    /// Holds two dictionaries meant to be exact inverses: code label to number, and number to code
    /// label. Both lookups below add any new pair to both dictionaries together; a label learned
    /// for a number that already has one replaces it in the number to label dictionary.
    /// </summary>
    internal class DiscreteMapping : IDiscreteMapping
    {
        public DiscreteMapping(IDictionary<string, double> mapDiscrete2Numerical,
            IDictionary<double, string> mapNumerical2Discrete)
        {
            m_mapDiscrete2Numerical = mapDiscrete2Numerical;
            m_mapNumerical2Discrete = mapNumerical2Discrete;
        }

        private IDictionary<string, double> m_mapDiscrete2Numerical;
        private IDictionary<double, string> m_mapNumerical2Discrete;

        public IDictionary<string, double> Discrete2NumericalMap
        {
            get { return m_mapDiscrete2Numerical; }
            set { m_mapDiscrete2Numerical = value; }
        }

        public IDictionary<double, string> Numerical2DiscreteMap
        {
            get { return m_mapNumerical2Discrete; }
            set { m_mapNumerical2Discrete = value; }
        }


        public int GetDiscreteValue(double valueNumerical, string dispValue, ref string valueDiscrete)
        {
            if (null == m_mapDiscrete2Numerical)
            {
                return -1;
            }

            // The value 1 is never returned, because both branches below set ret to 0. A missing
            // value gives an empty label, not an error.
            int ret = 1;


            // A display value that contains '↲' after its first character is learned as a new
            // label for this number. Only the null check on the other dictionary protects this
            // code.
            if (dispValue != null && dispValue.LastIndexOf('↲') > 0 &&
                !m_mapNumerical2Discrete.ContainsKey(valueNumerical))
            {
                m_mapDiscrete2Numerical.Add(dispValue, valueNumerical);
                m_mapNumerical2Discrete.Add(valueNumerical, dispValue);
            }

            if (m_mapNumerical2Discrete.ContainsKey(valueNumerical))
            {
                valueDiscrete = m_mapNumerical2Discrete[valueNumerical];
                ret = 0;
            }
            else
            {
                valueDiscrete = string.Empty;
                ret = 0;
            }

            return ret;
        }

        public int GetNumericalValue(string valueDiscrete, string valueRaw,  ref double valueNumerical, ref string dispValue)
        {
            if (null == m_mapDiscrete2Numerical || string.IsNullOrEmpty(valueDiscrete))
            {
                return -1;
            }

            int ret = 1;

            // A label containing '↲' that is not yet known is learned from the raw value. The raw
            // value must be a decimal integer string, or the conversion throws. A number that is
            // already mapped under another label takes the new label; the old label keeps its number.
            if (valueDiscrete != null && valueDiscrete.LastIndexOf('↲') > 0 &&
                !m_mapDiscrete2Numerical.ContainsKey(valueDiscrete))
            {
                double rawNumber = System.Convert.ToInt64(valueRaw.ToString(), 10);
                m_mapDiscrete2Numerical.Add(valueDiscrete, rawNumber);
                m_mapNumerical2Discrete[rawNumber] = valueDiscrete;
            }

            if (m_mapDiscrete2Numerical.ContainsKey(valueDiscrete))
            {
                valueNumerical = m_mapDiscrete2Numerical[valueDiscrete];
                dispValue = valueDiscrete;
                ret = 0;
            }
            else if (valueDiscrete == "???")
            {
                valueNumerical = -1;
            }

            return ret;
        }
    }
}
