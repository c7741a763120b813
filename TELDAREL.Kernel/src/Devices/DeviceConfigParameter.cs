/*
 * Pairs a parameter name with an unsigned value; ToString renders it as "name = value", e.g. "Mode
 * = 3".
 */
namespace TELDAREL.Kernel.Devices
{
    public struct DeviceConfigParameter
    {
        public string Parameter;
        public uint Value;
        public DeviceConfigParameter(string parameter, uint value)
        {
            Parameter = parameter;
            Value = value;
        }

        public override string ToString()
        {
            return Parameter + " = " + Value.ToString();
        }
    }
}
