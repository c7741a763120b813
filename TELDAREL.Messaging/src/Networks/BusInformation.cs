using System.Collections.Generic;

namespace TELDAREL.Messaging.Networks
{
    /// <summary>
    /// To keep track of each bus, and hopefully get more device information from the host hw in the future, 
    /// we have this simple bus information object.
    /// </summary>
    public class BusInformation
    {
        /// <summary>
        /// What should we name the bus? for debugging
        /// </summary>
        /// <param name="busName">name</param>
        public BusInformation(string busName)
        {
            BusName = busName;
            BusErrors = new List<BusErrorDetails>();
        }

        /// <summary>
        /// This is assuming that we can monitor the traffic on the bus and determine what nodes are connected.
        /// </summary>
        /// <param name="node">new node details</param>
        public void AddNode(BusNodeInfo node)
        {
            // BusNodeInfo does not override Equals here, so this duplicate check compares
            // references. Two separate objects with the same address are both added.
            if (!_nodes.Contains(node))
            {
                _nodes.Add(node);
            }
        }

        /// <summary>
        /// Generate a percentage load on the bus.
        /// </summary>
        /// <param name="loadPercent"></param>
        public void UpdateLoad(int loadPercent)
        {
            BusLoad = loadPercent;
        }

        /// <summary>
        /// Well this isn't currently very usefull, but i do see it as possible in the future to have a bus topology
        /// viewer one day.
        /// </summary>
        public void ResetData()
        {
            // New lists are created rather than cleared, so lists a caller got earlier from
            // BusErrors or BusNodes keep the old data.
            BusErrors = new List<BusErrorDetails>();
            _nodes = new List<BusNodeInfo>();
            BusLoad = 0;
        }

        /// <summary>
        /// As mentioned above, we may be able to track bus errors in the future,
        /// so we may want to check for newly added errors.
        /// </summary>
        /// <param name="errors">List of bus errors</param>
        public void AppendErrorDetails(List<BusErrorDetails> errors)
        {
            // Errors are appended as given, with no duplicate check; a null list throws.
            BusErrors.AddRange(errors);
        }

        /// <summary>
        /// Replace errors with new details.
        /// </summary>
        /// <param name="errors">List of bus errors</param>
        public void ReplaceErrorDetails(List<BusErrorDetails> errors)
        {
            // Clear happens first, so if the new list is null the old errors are already gone when
            // AddRange throws.
            BusErrors.Clear();
            BusErrors.AddRange(errors);
        }

        /// <summary>
        /// This function allows clients to determine if a node connected to the bus is a known node, 
        /// if not its probably vehicle specific, we will create an additional BusNodeInfo on the fly.
        /// </summary>
        /// <param name="nodeAddress">Id of node to check</param>
        /// <returns>indicator</returns>
        public bool IsNodeKnown(uint nodeAddress)
        {
            // Matching is by CanAddress only, so a node with the same address but another name
            // still counts as known.
            bool found = false;
            foreach (BusNodeInfo node in this.BusNodes)
            {
                if (node.CanAddress == nodeAddress)
                {
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Current Bus Load
        /// </summary>
        public int BusLoad { get; private set; }

        /// <summary>
        /// Number of bus errors
        /// </summary>
        public int BusErrorCount
        {
            get { return BusErrors.Count; }
        }

        /// <summary>
        /// The list of bus errors.
        /// </summary>
        public List<BusErrorDetails> BusErrors { get; private set; }

        /// <summary>
        /// This nodes connected to this bus
        /// </summary>
        public List<BusNodeInfo> BusNodes
        {
            get { return _nodes; }
        }

        /// <summary>
        /// Name of this bus.
        /// </summary>
        public string BusName { get; private set; }

        /// <summary>
        /// Number of nodes to the bus.
        /// </summary>
        public int BroadcastingNodeCount
        {
            get { return _nodes.Count; }
        }

        /// <summary>
        /// Nodes physically connected to the bus.
        /// </summary>
        private List<BusNodeInfo> _nodes = new List<BusNodeInfo>();
    }
}
