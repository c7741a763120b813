using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Honeywell.DataContract.FaultConditionModel
{
    /// <summary>
    /// One fault case as the service returns it from faults/{id}: its state, the corrective
    /// actions and tests ranked for it.
    /// </summary>
    [DataContract]
    public class FaultCondition
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
        [DataMember(Name = "vin")]
        public string Vin { get; set; }
        [DataMember(Name = "stateCode")]
        public int StateCode { get; set; }
        [DataMember(Name = "stateName")]
        public string StateName { get; set; }
        [DataMember(Name = "symptoms")]
        public List<Symptom> Symptoms { get; set; }
        [DataMember(Name = "cas")]
        public List<Ca> Cas { get; set; }
        [DataMember(Name = "tests")]
        public List<Test> Tests { get; set; }
    }

    /// <summary>
    /// A corrective action of a fault case. Value holds the CorrectiveActionResult number.
    /// </summary>
    [DataContract]
    public class Ca
    {
        [DataMember(Name = "caId")]
        public long? CaId { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "benefit")]
        public float Benefit { get; set; }
        [DataMember(Name = "likelihood")]
        public float Likelihood { get; set; }
        [DataMember(Name = "value")]
        public float Value { get; set; }
        [DataMember(Name = "docs")]
        public List<Doc> Docs { get; set; }
    }

    /// <summary>
    /// An interactive test of a fault case. Value is the id of the chosen Result, 0 when not
    /// performed.
    /// </summary>
    [DataContract]
    public class Test
    {
        [DataMember(Name = "testId")]
        public long TestId { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "details")]
        public string Details { get; set; }
        [DataMember(Name = "benefit")]
        public float Benefit { get; set; }
        [DataMember(Name = "value")]
        public long Value { get; set; }
        [DataMember(Name = "updatedTime")]
        public long UpdatedTime { get; set; }
        [DataMember(Name = "results")]
        public List<Result> Results { get; set; }
        [DataMember(Name = "docs")]
        public List<Doc> Docs { get; set; }
    }

    [DataContract]
    public class Result
    {
        [DataMember(Name = "id")]
        public long Id { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A technical publication: Url is the PDF's absolute address.
    /// </summary>
    [DataContract]
    public class Doc
    {
        [DataMember(Name = "id")]
        public long Id { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "url")]
        public string Url { get; set; }
    }

    [DataContract]
    public class Symptom
    {
        [DataMember(Name = "symptomId")]
        public long SymptomId { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "code")]
        public string Code { get; set; }
    }

    [DataContract]
    public class CorrectiveAction
    {
        [DataMember(Name = "caId")]
        public long CaId { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
