using System.Collections.Generic;

namespace Simulator
{
    /// <summary>
    /// The replies that an imported log (log.csv) holds for one request of one ECU, keyed by
    /// BackgroundSimulatorSyrinex.JoinEcuAndRequest. They are handed out in the order of the log,
    /// starting again from the first after the last.
    /// </summary>
    public class ImportLog
    {
        public string key = string.Empty;
        private List<string> respones = new List<string>();
        private int next;

        public void AddRespone(string respone)
        {
            respones.Add(respone);
        }

        public bool HaveRespone()
        {
            return respones.Count > 0;
        }

        /// <summary>
        /// Puts the next reply into respone; false, with respone unchanged, when the log holds none.
        /// </summary>
        public bool GetRespone(ref string respone)
        {
            if (respones.Count == 0)
            {
                return false;
            }
            respone = respones[next];
            next = (next + 1) % respones.Count;
            return true;
        }
    }
}
