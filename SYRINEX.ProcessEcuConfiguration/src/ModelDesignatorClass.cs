/*
 * Wraps a model designator value and its description, with a Select flag. It converts to and from
 * ModelDesignatorStruct, even though the method's name says feature code. Only Value and Describle
 * pass through the struct.
 */
namespace SYRINEX.ProcessEcuConfiguration
{
    public class ModelDesignatorClass
    {
        internal ModelDesignatorStruct ConvertToFeaturecodeStruct()
        {
            return new ModelDesignatorStruct() { Value = Value, Describle = Describle };
        }
        /// <summary>
        /// Select is left as it is, because ModelDesignatorStruct carries only Value and Describle.
        /// </summary>
        internal void SetValue(ModelDesignatorStruct inputValue)
        {
            Value = inputValue.Value;
            Describle = inputValue.Describle;
        }
        /// <summary>
        /// Unlike the struct conversion, Clone also copies Select.
        /// </summary>
        internal ModelDesignatorClass Clone()
        {
            ModelDesignatorClass outputValue = new ModelDesignatorClass();
            outputValue.Value = Value;
            outputValue.Describle = Describle;
            outputValue.Select = Select;
            return outputValue;
        }
        public override string ToString()
        {
            return Value + ":" + Describle;
        }
        public string Value = string.Empty;
        public string Describle = string.Empty;

        public bool Select = false;
    }
}
