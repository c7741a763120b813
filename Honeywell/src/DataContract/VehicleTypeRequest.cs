/*
 * Data contract carrying a vehicle type name, serialized under the member name "name".
 */
using System.Runtime.Serialization;

namespace Honeywell.DataContract
{
    [DataContract]
    public class VehicleTypeRequest
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
