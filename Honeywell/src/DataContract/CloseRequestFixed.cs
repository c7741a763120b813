/*
 * Data contract for a JSON request body whose members serialize under the lowercase names status,
 * comment, removedParts, installedParts and rating; DRService.DoCorrectiveActionFixed sends it in
 * a PUT.
 */
using System;
using System.Runtime.Serialization;

namespace Honeywell.DataContract
{
    [DataContract()]
    public class CloseRequestFixed
    {
        [DataMember(Name = "status")]
        public string Status { get; set; }
        [DataMember(Name = "comment")]
        public string Comment { get; set; }
        [DataMember(Name = "removedParts")]
        public Object RemovedParts { get; set; }
        [DataMember(Name = "installedParts")]
        public Object InstalledParts { get; set; }
        [DataMember(Name = "rating")]
        public int Rating { get; set; }
    }
}
