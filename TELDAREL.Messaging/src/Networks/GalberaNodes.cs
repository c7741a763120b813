/*
 * Maps a bus end-point type to a list of known nodes. Two private builders list powertrain and
 * body nodes as pairs of CAN address and mnemonic. Every call creates new lists, so callers may
 * change what they receive without affecting later calls.
 */
using System.Collections.Generic;

namespace TELDAREL.Messaging.Networks
{
    /// <summary>
    /// Well to avoid true interface definitions that may preclude use in clients, lets give this a go.
    /// </summary>
    public static class GalberaNodes
    {
        /// <summary>
        /// Determines the nodes known for the given bus type.
        /// </summary>
        /// <param name="busType"></param>
        /// <returns></returns>
        public static List<BusNodeInfo> GetAllKnownNodes(BusEndPointType busType)
        {
            List<BusNodeInfo> knownNodes = new List<BusNodeInfo>();
            switch (busType)
            {
                case BusEndPointType.PowertrainCan:
                    break;

                case BusEndPointType.PowertrainIP:
                    break;

                case BusEndPointType.ChassisCan:
                    break;

                case BusEndPointType.FastBodyCan:
                // FastBodyCan, MediumBodyCan and LowSpeedCan fall through to a single branch and
                // are handled alike.
                case BusEndPointType.MediumBodyCan:
                case BusEndPointType.LowSpeedCan:
                    break;

                case BusEndPointType.TertiaryCan:
                    break;

                case BusEndPointType.FourthCan:
                    break;
            }

            return knownNodes;
        }

        /// <summary>
        /// Known powertrain nodes.
        /// </summary>
        /// <returns></returns>
        private static List<BusNodeInfo> GetAllPowertrainNodes()
        {
            // Entries keep their insertion order. An address may appear under more than one
            // mnemonic, as 1911 does here, so a lookup by address such as IsNodeKnown only tells
            // whether some entry matches.
            List<BusNodeInfo> nodes = new List<BusNodeInfo>();
            nodes.Add(new BusNodeInfo(1856, "BCM"));
            nodes.Add(new BusNodeInfo(2016, "EMS"));
            nodes.Add(new BusNodeInfo(2017, "TCU"));
            nodes.Add(new BusNodeInfo(1827, "EPB"));
            nodes.Add(new BusNodeInfo(1911, "SCU"));
            nodes.Add(new BusNodeInfo(1840, "SDM"));
            nodes.Add(new BusNodeInfo(1824, "ABS"));
            nodes.Add(new BusNodeInfo(1911, "EHPS"));
            nodes.Add(new BusNodeInfo(1952, "LIN1"));
            nodes.Add(new BusNodeInfo(1953, "LIN2"));
            return nodes;
        }

        /// <summary>
        /// Builds the body-bus list in the same address-and-mnemonic form, again as a new list on
        /// each call.
        /// </summary>
        private static List<BusNodeInfo> GetAllBodyNodes()
        {
            List<BusNodeInfo> nodes = new List<BusNodeInfo>();
            nodes.Add(new BusNodeInfo(1888, "IPK"));
            nodes.Add(new BusNodeInfo(1890, "ICE"));
            nodes.Add(new BusNodeInfo(1889, "NAVI"));
            nodes.Add(new BusNodeInfo(1872, "HVAC"));
            return nodes;
        }
    }
}
