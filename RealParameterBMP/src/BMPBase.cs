using System;
using System.Collections.Generic;
using WELDEMEX;
namespace RealParameterBMP
{
    /// <summary>
    /// 实时参数BMP处理基类
    /// </summary>
    public class BMPBase
    {
        public virtual void GetParseValue(List<DiscreteDisplay> DiscreteDisplay, RawData_Parameter rdpRawData_Parameter, RealTimeParameter tmpRealTimeParameter)
        { }
        /// <summary>
        /// 整数按字节拆分转为日期：第2字节为年，第1字节为月，第0字节为日
        /// </summary>
        /// <returns></returns>
        public static String HexInt2Date(String data)
        {
            String year = "00";
            String month = "00";
            String day = "00";
            try
            {
                uint packedDate = Convert.ToUInt32(data);
                year = (packedDate << 8 >> 24).ToString("D2");
                month = (packedDate << 16 >> 24).ToString("D2");
                day = (packedDate << 24 >> 24).ToString("D2");
            }
            catch (Exception)
            {
            }
            return string.Format("{0}-{1}-{2}", year, month, day);
        }

        /// <summary>
        /// 整数按字节拆分转为时间：第2字节为时，第1字节为分，第0字节为秒
        /// </summary>
        /// <returns></returns>
        public static String HexInt2Time(String data)
        {
            String settingHours = "00";
            String settingMinuter = "00";
            String settingSeconds = "00";
            try
            {
                uint packedTime = Convert.ToUInt32(data);
                settingHours = (packedTime << 8 >> 24).ToString("D2");
                settingMinuter = (packedTime << 16 >> 24).ToString("D2");
                settingSeconds = (packedTime << 24 >> 24).ToString("D2");
            }
            catch (Exception)
            {
            }
            return string.Format("{0}:{1}:{2}", settingHours, settingMinuter, settingSeconds);
        }
    }
}
