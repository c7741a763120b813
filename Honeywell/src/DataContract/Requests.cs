using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Honeywell.DataContract
{
    /// <summary>
    /// Reply of assetTemplates/filtered: the templates of a vehicle type.
    /// </summary>
    [DataContract]
    public class VehicleTypeResponse
    {
        [DataMember(Name = "content")]
        public List<VehicleTypeTemplate> Content { get; set; }
    }

    [DataContract]
    public class VehicleTypeTemplate
    {
        [DataMember(Name = "id")]
        public long Id { get; set; }
        [DataMember(Name = "isLdiDeprecated")]
        public bool IsLdiDeprecated { get; set; }
        [DataMember(Name = "ldiInfo")]
        public int LdiInfo { get; set; }
    }

    /// <summary>
    /// A closing reason offered by closed-options.
    /// </summary>
    [DataContract]
    public class FaultConditionClosedOption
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
    /// Body of faults/{id}/state/closed.
    /// </summary>
    [DataContract]
    public class CloseRequest
    {
        [DataMember(Name = "closedOptionId")]
        public long ClosedOptionId { get; set; }
        [DataMember(Name = "comment")]
        public string Comment { get; set; }
    }

    [DataContract]
    public class ValueUpdate<T>
    {
        [DataMember(Name = "value")]
        public T Value { get; set; }
    }

    [DataContract]
    public class TransitionRequest
    {
        [DataMember(Name = "reason")]
        public string Reason { get; set; }
    }

    /// <summary>
    /// What the technical publication window shows: a test's details and image, and the document.
    /// </summary>
    public class TechPubModel
    {
        public string Details { get; set; }
        public FaultConditionModel.Doc TechPubDoc { get; set; }
        public long TestId { get; set; }
    }

    /// <summary>
    /// An entry of a corrective action's result box.
    /// </summary>
    public class CorrectiveActionResultModel
    {
        public string Name { get; set; }
        public Common.CorrectiveActionResult Result { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The fault case states the list filter offers, from the text shown to the state name sent.
    /// </summary>
    public static class FaultCaseStatus
    {
        public static readonly Dictionary<string, string> Names = new Dictionary<string, string>
        {
            { "In progress", "IN_PROGRESS" },
            { "Resolved", "RESOLVED" },
            { "Unresolved", "UNRESOLVED" }
        };

        public static string GetFaultCaseStatus(string text)
        {
            return text != null && Names.TryGetValue(text, out string name) ? name : null;
        }
    }
}
