/*
 * Value struct of three public strings, each null when default-constructed.
 */
namespace VDS.Ctrls
{
    public struct Data
    {
        public string vin;
        public string date;
        public string notse;
    }
}
