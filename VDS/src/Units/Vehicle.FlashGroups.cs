using System.Collections.Generic;

namespace VDS.Units
{
    public partial class Vehicle
    {
        /// <summary>The vehicle's flash groups, read with its reprogramming file by the scan page.</summary>
        public List<FlashGroup> FlashGroups { get; set; } = new List<FlashGroup>();
    }
}
