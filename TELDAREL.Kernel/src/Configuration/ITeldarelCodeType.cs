using TELDAREL.Support.C5;

namespace TELDAREL.Kernel.Configuration
{
    /// <summary>
    /// A named set of codes (enumeration, flags or parameter ids) that TeldarelCode values belong to.
    /// </summary>
    public interface ITeldarelCodeType
    {
        TeldarelCode Parse(string name);

        IList<string> Names(TeldarelCode flag);

        string GetParameterFriendlyName(string name);
    }

    /// <summary>
    /// How the codes of a type combine: Bitwise codes are OR-ed flags, the others single values.
    /// </summary>
    public enum TeldarelCodeTypes
    {
        Bitwise, Flag, Mask, Parameter, ParameterCollection
    }
}
