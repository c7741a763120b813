using System;
using System.Collections.Generic;
using WELDEMEX;
namespace RealParameterBMP
{
    /// <summary>
    /// BMP=5 公式
    /// </summary>
    public class BMP5 : BMPBase
    {
        public override void GetParseValue(List<DiscreteDisplay> DiscreteDisplay, RawData_Parameter rdpRawData_Parameter, RealTimeParameter tmpRealTimeParameter)
        {
            try
            {
                double vRealTimeParameter_Value = Convert.ToDouble(tmpRealTimeParameter.RealTimeParameter_Value);
                DiscreteDisplay nDiscreteDisplay = null;
                tmpRealTimeParameter.ParameterSaveValue = tmpRealTimeParameter.RealTimeParameter_Value;
                tmpRealTimeParameter.DispValue = tmpRealTimeParameter.RealTimeParameter_Value;
                if (DiscreteDisplay != null)
                {
                    foreach (var Discrete in DiscreteDisplay)
                    {
                        if (Discrete.ParaName != tmpRealTimeParameter.Name)
                        {
                            continue;
                        }
                        if (Convert.ToDouble(Discrete.ParaValue) < vRealTimeParameter_Value)
                        {
                            continue;
                        }
                        if (nDiscreteDisplay == null)
                        {
                            nDiscreteDisplay = Discrete;
                        }
                        else if (Convert.ToDouble(Discrete.ParaValue) < Convert.ToDouble(nDiscreteDisplay.ParaValue))
                        {
                            //离散量列表按从大到小保存，但上限值不一定与列表保存顺序一致；
                            //因为需要最接近的取值，所以必须再做一次筛选
                            nDiscreteDisplay = Discrete;
                        }
                    }
                }

                if (nDiscreteDisplay != null)
                {
                    if (nDiscreteDisplay.ParaStringValue.StartsWith("E = N * "))
                    {
                        string[] formulaParts = nDiscreteDisplay.ParaLabelCode.Split(new char[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (formulaParts.Length == 8)
                        {
                            double scaledValue = vRealTimeParameter_Value * Convert.ToDouble(formulaParts[4]);
                            if (formulaParts[5] == "+")
                            {
                                scaledValue += Convert.ToDouble(formulaParts[6]);
                            }
                            else
                            {
                                scaledValue -= Convert.ToDouble(formulaParts[6]);
                            }
                            int precision = Convert.ToInt32(formulaParts[formulaParts.Length - 1]);
                            if (precision < 0)
                            {
                                precision = 0;
                            }
                            string valueText = scaledValue.ToString("F" + precision.ToString());
                            tmpRealTimeParameter.RealTimeParameter_Value = valueText;
                            tmpRealTimeParameter.DispValue = valueText;
                            tmpRealTimeParameter.ParameterSaveValue = nDiscreteDisplay.ParaValue;
                        }
                        else
                        {
                            tmpRealTimeParameter.DispValue = tmpRealTimeParameter.RealTimeParameter_Value;
                        }
                    }
                    else
                    {
                        tmpRealTimeParameter.RealTimeParameter_Value = nDiscreteDisplay.ParaStringValue;
                        tmpRealTimeParameter.DispValue = nDiscreteDisplay.ParaStringValue;
                        tmpRealTimeParameter.ParameterSaveValue = nDiscreteDisplay.ParaValue;
                    }

                }
                else
                {
                    tmpRealTimeParameter.DispValue = tmpRealTimeParameter.RealTimeParameter_Value;
                }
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
