using System.Collections.Generic;

namespace MWStub
{
    /// <summary>
    /// The vehicle-side middleware. There is no VCI or vehicle here: this holds the frame store
    /// that the middleware fills with the request and response frames it exchanges, one list per
    /// channel, shared by every instance in the process.
    /// </summary>
    public class GalberaMW
    {
        private static readonly Dictionary<int, List<SAICECUFrame>> frameStore = new Dictionary<int, List<SAICECUFrame>>();

        /// <summary>
        /// Stores one frame on a channel; the middleware calls this for each frame it sends or receives.
        /// </summary>
        public static void StoreFrame(int channel, string frame)
        {
            lock (frameStore)
            {
                if (!frameStore.ContainsKey(channel))
                {
                    frameStore[channel] = new List<SAICECUFrame>();
                }
                frameStore[channel].Add(new SAICECUFrame { frame = frame });
            }
        }

        /// <summary>
        /// Returns the frames stored on the channel so far, oldest first; they stay until GALBERAClearFrame.
        /// </summary>
        public GALBERAGetFrameResult GALBERAGetFrame(int channel)
        {
            lock (frameStore)
            {
                List<SAICECUFrame> frames;
                frameStore.TryGetValue(channel, out frames);
                return new GALBERAGetFrameResult { galberaResult = 0, frames = frames == null ? new SAICECUFrame[0] : frames.ToArray() };
            }
        }

        public void GALBERAClearFrame(int channel)
        {
            lock (frameStore)
            {
                frameStore.Remove(channel);
            }
        }
    }
}
