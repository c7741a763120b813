using System;
using System.Collections.Generic;
using WELDEMEX;

namespace RealParameterBMP
{
    /// <summary>
    /// BMP=3 小数（有符号）
    /// </summary>
    public class BMP3 : BMPBase
    {
        public override void GetParseValue(List<DiscreteDisplay> DiscreteDisplay, RawData_Parameter rdpRawData_Parameter, RealTimeParameter tmpRealTimeParameter)
        {
            DiscreteDisplay nDiscreteDisplay = null;
            tmpRealTimeParameter.ParameterSaveValue = tmpRealTimeParameter.RealTimeParameter_Value;
            if (DiscreteDisplay != null)
            {
                nDiscreteDisplay = DiscreteDisplay.Find(item => item.ParaName.Equals(tmpRealTimeParameter.Name) && item.ParaValue.Equals(tmpRealTimeParameter.RealTimeParameter_Value));
            }

            if (nDiscreteDisplay != null)
            {
                tmpRealTimeParameter.RealTimeParameter_Value = nDiscreteDisplay.ParaStringValue;
                tmpRealTimeParameter.DispValue = nDiscreteDisplay.ParaStringValue;
            }
            else
            {
                try
                {
                    tmpRealTimeParameter.RealTimeParameter_Value = (Convert.ToDouble(tmpRealTimeParameter.RealTimeParameter_Value) * 0.1 - 780).ToString();
                    tmpRealTimeParameter.DispValue = tmpRealTimeParameter.RealTimeParameter_Value;
                }
                catch
                {
                    tmpRealTimeParameter.ParameterSaveValue = "0";
                    tmpRealTimeParameter.RealTimeParameter_Value = "0";
                    tmpRealTimeParameter.DispValue = "0";
                }
            }
        }
    }
}
