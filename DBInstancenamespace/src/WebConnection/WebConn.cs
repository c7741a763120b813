/*
 * Client wrappers that call remote service methods by name through WebConn.GetResponse, sending
 * the arguments as an anonymous object. GetVCIParam reads the JSON reply into a VCIParamResult.
 * OpenVehicle reads the reply as an unsigned number that identifies the opened vehicle. Both
 * methods pass every exception up to the caller.
 */
using BaseConfig;
using Newtonsoft.Json;
using GALBERA.VDS.Web;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WebConnection
{
    /// <summary>
    /// 声明VCIProtocol返回参数类
    /// </summary>
    public class VCIParamResult
    {
        /// <summary>
        /// Newtonsoft fills these properties from JSON keys with matching names, ignoring letter
        /// case.
        /// </summary>
        public uint unit { get; set; }
        public Dictionary<string, string> vciParam { get; set; }
        public string protfname { get; set; }
    }

    public class DBInstanceWeb
    {

        /// <summary>
        /// [6.4.诊断服务端数据库对象-服务接口]方法：GetVCIParam
        /// 根据产品名称、Ecu、ECU分类名称获取vciProtocol.xml中协议相应的VCI参数
        /// </summary>
        /// <param name="Vehicle">产品名称</param>
        /// <param name="ECUName">ECU名称</param>
        /// <param name="Familyname">ECU分类名称</param>
        /// <returns>状态，vci相关参数，协议名</returns>
        public static VCIParamResult GetVCIParam(string Vehicle, string ECUName, string Familyname)
        {
            string strVehicle = Vehicle;
            string strECUName = ECUName;
            string strFamilyname = Familyname;
            string result = string.Empty;
            try
            {
                // The service method name and the three argument names go into the request exactly
                // as written here.
                result = WebConn.GetResponse("GetVCIParam", new { Vehicle = strVehicle, ECUName = strECUName, Familyname = strFamilyname }, 0); 
                return JsonConvert.DeserializeObject<VCIParamResult>(result);
            }
            catch (Exception errt)
            {

                throw errt;
            }

        }
        /// <summary>
        /// [6.4.诊断服务端数据库对象-服务接口]方法：OpenVehicle
        /// 根据产品名称创建实例化对象
        /// </summary>
        /// <param name="Vehicle">产品名称</param>
        /// <returns>创建实例化对象（必须是静态变量）</returns>
        public static uint OpenVehicle(string Vehicle)
        {
            string strVehicle = Vehicle;
            try
            {
                string strResult = WebConn.GetResponse("OpenVehicle",new { Vehicle = strVehicle }, 0); 
                // A reply such as "42" gives 42; a reply that is not a number throws
                // FormatException, and a negative or oversized value throws OverflowException.
                uint intInstanceAnchor = Convert.ToUInt32(strResult);
                return intInstanceAnchor;
            }
            catch (Exception errt)
            {

                throw errt;
            }
        }
    }
}
