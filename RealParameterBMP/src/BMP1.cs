using System.Collections.Generic;
using WELDEMEX;
namespace RealParameterBMP
{
    /// <summary>
    /// BMP=1 日期 YY-MM-DD
    /// </summary>
    public class BMP1 : BMPBase
    {
        public override void GetParseValue(List<DiscreteDisplay> DiscreteDisplay, RawData_Parameter rdpRawData_Parameter, RealTimeParameter tmpRealTimeParameter)
        {
            tmpRealTimeParameter.DispValue = HexInt2Date(tmpRealTimeParameter.ParameterSaveValue);
            tmpRealTimeParameter.RealTimeParameter_Value = tmpRealTimeParameter.DispValue;
        }
    }
}
