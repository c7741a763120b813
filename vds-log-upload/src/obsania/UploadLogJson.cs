using System.Collections.Generic;
using System.Runtime.Serialization;
using EventBus;

namespace obsania
{
    /// <summary>
    /// The record uploaded beside the zipped logs: the log's base information (with the names of
    /// the zips), the vehicle and the functions run.
    /// </summary>
    [DataContract]
    public class UploadLogJson
    {
        public UploadLogJson(SyrinexLogJson syrinexLogJson)
        {
            BaseInfo = syrinexLogJson.BaseInfo;
            VehicleIdentify = syrinexLogJson.VehicleIdentify;
            Functions = syrinexLogJson.Functions;
        }

        [DataMember(Order = 10)]
        public LogBaseInfo BaseInfo { get; set; }

        [DataMember(Order = 20)]
        public LogVehicleIdentify VehicleIdentify { get; set; }

        [DataMember(Order = 30)]
        public List<LogFunction> Functions { get; set; }
    }
}
