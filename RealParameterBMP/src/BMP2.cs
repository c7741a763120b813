using System.Collections.Generic;
using WELDEMEX;

namespace RealParameterBMP
{
    /// <summary>
    /// BMP=2 时间 HH:MM:SS
    /// </summary>
    public class BMP2 : BMPBase
    {
        public override void GetParseValue(List<DiscreteDisplay> DiscreteDisplay, RawData_Parameter rdpRawData_Parameter, RealTimeParameter tmpRealTimeParameter)
        {
            tmpRealTimeParameter.DispValue = HexInt2Time(tmpRealTimeParameter.ParameterSaveValue);
            tmpRealTimeParameter.RealTimeParameter_Value = tmpRealTimeParameter.DispValue;
        }
    }
}
