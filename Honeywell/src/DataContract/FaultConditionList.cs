using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Honeywell.DataContract
{
    /// <summary>
    /// One page of fault cases from admin/faults.
    /// </summary>
    [DataContract]
    public class FaultConditionList
    {
        [DataMember(Name = "content")]
        public List<Content> Content { get; set; }
        [DataMember(Name = "totalPages")]
        public long TotalPages { get; set; }
    }

    /// <summary>
    /// A fault case row of the list; times are Unix seconds, Closed and Repeat are 1 for yes.
    /// </summary>
    [DataContract]
    public class Content
    {
        [DataMember(Name = "id")]
        public long Id { get; set; }
        [DataMember(Name = "vin")]
        public string Vin { get; set; }
        [DataMember(Name = "dtcs")]
        public List<NamedItem> Dtcs { get; set; }
        [DataMember(Name = "openTs")]
        public long OpenTs { get; set; }
        [DataMember(Name = "closeTs")]
        public long CloseTs { get; set; }
        [DataMember(Name = "correctiveActions")]
        public List<ContentCa> CorrectiveActions { get; set; }
        [DataMember(Name = "primarySymptomId")]
        public string PrimarySymptomId { get; set; }
        [DataMember(Name = "stateName")]
        public string StateName { get; set; }
        [DataMember(Name = "closed")]
        public int Closed { get; set; }
        [DataMember(Name = "repeat")]
        public int Repeat { get; set; }
    }

    [DataContract]
    public class NamedItem
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }

    [DataContract]
    public class ContentCa
    {
        [DataMember(Name = "caName")]
        public string CaName { get; set; }
    }
}
