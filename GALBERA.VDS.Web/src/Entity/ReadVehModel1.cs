using System.Collections.Generic;

namespace GALBERA.VDS.Web.Entity
{
    public class Signal_
    {
        public string value { get; set; }
        public string name { get; set; }
        public string signalShowName { get; set; }
    }
    public class Logistics_
    {
        public List<Signal_> signal { get; set; }
    }
    public class Ecu_
    {
        public string ecuName { get; set; }
        public Logistics_ logistics { get; set; }
        public string showName { get; set; }
    }
  
    public class A5A6_EcuList
    {
        public List<Ecu_> ecu { get; set; }
    }

    public class RetObj
    {
        public int responseCode { get; set; }
        public A5A6_EcuList ecus { get; set; }
    }


    /// <summary>
    /// Same name as Root in GALBERA.VDS.Web.Untils.OnlineVehInfo, with its own nested types, so
    /// qualify it wherever both namespaces are imported.
    /// </summary>
    public class Root
    {
        public int retCode { get; set; }
        public RetObj retObj { get; set; }
    }

    /// <summary>
    /// Entries returned by GetA5a6UrlList always have url and crc32 set. The url is Base64-decoded
    /// for most countries, but for Thailand it is left as sent and urlType is "SFTP".
    /// </summary>
    public class A5A6_FileUrl_Entity
    {

        public string ecuName { get; set; }
        public string partNumber { get; set; }
        public string urlType { get; set; }
        public string url { get; set; }
        public string crc32 { get; set; }
    }

    public class DbInfoEntity
    {

        public string Vin { get; set; }
        /// <summary>
        /// ECU Name
        /// </summary>
        public string EcuName { get; set; }

        /// <summary>
        /// VUN
        /// </summary>
        public string VehicleName { get; set; }

        /// <summary>
        /// FAI
        /// </summary>
        public string Familyname { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        public string PlatForm { get; set; }

        /// <summary>
        /// 任务类型
        /// </summary>
        public string JobName { get; set; }


       
        public string IOCParameter { get; set; }

        /// <summary>
        /// 原始数据标识
        /// </summary>
        public string Active { get; set; }

       

        public string RequestName { get; set; }

        /// <summary>
        /// Declared as object, so Newtonsoft.Json serializes whatever runtime type is assigned.
        /// </summary>
        public object RequestPara { get; set; }
    }

}
