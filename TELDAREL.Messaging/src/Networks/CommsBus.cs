using System.Collections.Generic;

namespace TELDAREL.Messaging.Networks
{
    /// <summary>
    /// Used to assist with managment of TELDAREL.Can bus instances when multi systems running.
    /// </summary>
    public class CommsBus
    {
        /// <summary>
        /// Handle for the bus channel on the ACI-VCI
        /// </summary>
        public int BusId { get; private set; }

        /// <summary>
        /// The number of system instances currently connected to the bus.
        /// </summary>
        public int SystemCount { get; private set; }

        /// <summary>
        /// Friendly version of the physical bus number returned by ura3vci.BusSpeed
        /// </summary>
        public string BusName { get; private set; }

        /// <summary>
        /// Tells us the physical details of the bus itself at routing instance level.
        /// </summary>
        public BusEndPointType EndPointType { get; private set; }

        /// <summary>
        /// Readonly access to bus information.
        /// </summary>
        public BusInformation BusInfo
        {
            get { return _busInfo; }
        }

        /// <summary>
        /// Vehicle level function can now update the errors that it detects on
        /// the communication bus.
        /// </summary>
        /// <param name="errorDetails">Bus error details</param>
        public void UpdateBusErrorInfo(List<BusErrorDetails> errorDetails)
        {
            _busInfo.ReplaceErrorDetails(errorDetails);
        }

        /// <summary>
        /// Indicator to tell us if anything is using this bus currently.
        /// </summary>
        public bool InUse
        {
            get
            {
                // A bus is in use while at least one system holds it.
                if (SystemCount == 0)
                {
                    return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// At some point we may want to check if the childs can handle another
        /// instance being connected 
        /// </summary>
        public int RemainingSystemCapacity
        {
            // IncrementSystemCount does not check the limit, so this value can go below zero.
            get { return SystemLimit - SystemCount; }
        }

        /// <summary>
        /// Increment when ever someone wants to use this bus.
        /// </summary>
        public void IncrementSystemCount()
        {
            SystemCount++;
        }

        /// <summary>
        /// Decrement when someone stops using this bus, never below zero.
        /// </summary>
        public void DecrementSystemCount()
        {
            // The count is clamped at zero, so extra decrements are harmless but also hide
            // unbalanced calls.
            SystemCount--;
            if (SystemCount < 0)
            {
                SystemCount = 0;
            }
        }

        #region Construction

        public CommsBus(int busId, string busName, BusEndPointType endPointType)
        {
            BusId = busId;
            BusName = busName;
            SystemCount = 0;
            EndPointType = endPointType;
        }

        #endregion Construction

        #region PrivateData

        /// <summary>
        /// Each bus gets its own BusInformation, even though every one is named "Vehicle Bus".
        /// </summary>
        private BusInformation _busInfo = new BusInformation("Vehicle Bus");

        /// <summary>
        /// Maximum number of child systems allowable on a single bus instance.
        /// </summary>
        private readonly int SystemLimit = 10;

        #endregion PrivateData
    }
}
