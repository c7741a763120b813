using System;
using System.Collections.Generic;
using WELDEMEX;
namespace RealParameterBMP
{
    /// <summary>
    /// BMP=6 时间戳
    /// </summary>
    public class BMP6 : BMPBase
    {
        public override void GetParseValue(List<DiscreteDisplay> DiscreteDisplay, RawData_Parameter rdpRawData_Parameter, RealTimeParameter tmpRealTimeParameter)
        {
            try
            {
                double vRealTimeParameter_Value = Convert.ToDouble(tmpRealTimeParameter.RealTimeParameter_Value);
                DateTime dtStart = new DateTime(1970, 1, 1);
                dtStart = dtStart.AddSeconds(vRealTimeParameter_Value);
                tmpRealTimeParameter.DispValue = dtStart.ToString("yyyy-MM-dd HH:mm:ss");
                tmpRealTimeParameter.RealTimeParameter_Value = tmpRealTimeParameter.DispValue;
            }
            catch
            {
                tmpRealTimeParameter.RealTimeParameter_Value = "0";
                tmpRealTimeParameter.DispValue = "0";
            }
        }
    }
}
