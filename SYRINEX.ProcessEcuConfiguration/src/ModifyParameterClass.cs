/*
 * Describes one parameter to be modified within a data identifier: its name, DID number, value
 * bytes and length, position and length fields, a modify flag and an Express string. SetValue
 * loads everything from a ModifyParameterStruct except ECUName, which keeps its existing value.
 * Clone copies every field, including ECUName, into a new object with its own list.
 */
using System;
using System.Collections.Generic;

namespace SYRINEX.ProcessEcuConfiguration
{
    public class ModifyParameterClass
    {
        public string ECUName = string.Empty;
        public string ParameterName = string.Empty;
        public UInt32 DidNo = 0;
        public List<byte> ParameterValue = new List<byte>();
        public UInt32 ValueLength = 0;
        public UInt32 ByteStart;
        public UInt32 BitStart;
        public UInt32 BitLength;
        public bool ModifyFlag;
        public string Express;

        /// <summary>
        /// ECUName is not set here, so it keeps whatever was assigned before.
        /// </summary>
        internal void SetValue(ModifyParameterStruct inputValue)
        {
            ParameterName = inputValue.ParameterName;
            DidNo = inputValue.DidNo;
            ValueLength = inputValue.ValueLength;
            ByteStart = inputValue.ByteStart;
            BitStart = inputValue.BitStart;
            BitLength = inputValue.BitLength;
            ModifyFlag = inputValue.ModifyFlag;
            Express = inputValue.Express;

            // Clearing first makes repeated SetValue calls replace the bytes. Only the first
            // ValueLength entries are copied, so the struct array must hold at least ValueLength
            // bytes.
            ParameterValue.Clear();
            for (int i = 0; i < ValueLength; i++)
            {
                ParameterValue.Add(inputValue.ParameterValue[i]);
            }
        }
        internal ModifyParameterClass Clone()
        {
            ModifyParameterClass outputValue = new ModifyParameterClass();
            outputValue.ParameterName = ParameterName;
            outputValue.DidNo = DidNo;
            outputValue.ECUName = ECUName;
            outputValue.ValueLength = ValueLength;
            outputValue.ByteStart = ByteStart;
            outputValue.BitStart = BitStart;
            outputValue.BitLength = BitLength;
            outputValue.ModifyFlag = ModifyFlag;
            outputValue.Express = Express;
            // The bytes go into the clone's own list, so editing one object's ParameterValue
            // leaves the other unchanged.
            outputValue.ParameterValue.AddRange(ParameterValue);
            return outputValue;
        }
    }
}
