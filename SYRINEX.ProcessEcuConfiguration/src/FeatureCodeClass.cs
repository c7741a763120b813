/*
 * Wraps a feature code value and its description, with a Select flag. It converts to and from
 * FeatureCodeStruct, which carries only the value and description, so Select stays on the class
 * side.
 */
namespace SYRINEX.ProcessEcuConfiguration
{
    public class FeatureCodeClass
    {
        /// <summary>
        /// Select is not included in the struct, so its state is not kept through this conversion.
        /// </summary>
        internal FeatureCodeStruct ConvertToFeaturecodeStruct()
        {
            return new FeatureCodeStruct() { Value = Value, Describle = Describle };
        }
        /// <summary>
        /// Select keeps its current value, because the struct has no selection field.
        /// </summary>
        internal void SetValue(FeatureCodeStruct inputValue)
        {
            Value = inputValue.Value;
            Describle = inputValue.Describle;
        }
        internal FeatureCodeClass Clone()
        {
            FeatureCodeClass outputValue = new FeatureCodeClass();
            outputValue.Value = Value;
            outputValue.Describle = Describle;
            outputValue.Select = Select;
            return outputValue;
        }
        /// <summary>
        /// For example, Value "A1" and Describle "x" give "A1:x".
        /// </summary>
        public override string ToString()
        {
            return Value + ":" + Describle;
        }
        public string Value = string.Empty;
        public string Describle = string.Empty;

        public bool Select = false;
    }
}
