using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;

namespace MWStub
{
    /// <summary>
    /// Stand-in for the vehicle-side middleware (the VCI driver). There is no VCI or vehicle here:
    /// every call that would reach the bus answers "cable not connected" (VDS.Utils.MiddleWare
    /// answers from Simulator's simulation script instead when the `simulation` setting is true). It holds
    /// the frame store that the middleware fills with the request and response frames it exchanges,
    /// one list per channel, shared by every instance in the process, and the session settings.
    /// </summary>
    public class GalberaMW
    {
        /// <summary>Result code of every bus call: no VCI is connected.</summary>
        public const int CableIsNotConnected = 201;

        /// <summary>Device (transaction type) per ECU name, as the vehicle definition assigns it.</summary>
        public static ConcurrentDictionary<string, string> TransactionTypes = new ConcurrentDictionary<string, string>();
        public static ConcurrentDictionary<string, string> TransactionType = new ConcurrentDictionary<string, string>();
        public static string IdentifyWay = "";
        public static string ParameterDataPath = "";
        /// <summary>Parameter records collected while a parameter-data log is open.</summary>
        public static StringBuilder xmlFormatData = new StringBuilder();

        private static GALBERAResult NotConnected()
        {
            return new GALBERAResult { galberaResult = CableIsNotConnected, message = "VCI not connected" };
        }

        public GALBERAResult GALBERAOpenVehicle(string vehicle, int mode)
        {
            return NotConnected();
        }

        public GALBERAResult SAICECUBeginTransaction(string family, string ecu)
        {
            return NotConnected();
        }

        /// <summary>A transaction of the ECU opened under another name.</summary>
        public GALBERAResult SAICECUBeginTransaction(string family, string ecu, string transactionEcu)
        {
            return NotConnected();
        }

        public GALBERAResult GALBERASetSKVConf(string family, string ecu, string name, bool logic, uint privKey, int seedLength, string reqSeed, string sendKey, int algorithm)
        {
            return NotConnected();
        }

        public GALBERAHexaResult GALBERAHexa(string family, string ecu, string command, bool isThrow7FError = false)
        {
            return new GALBERAHexaResult { galberaResult = CableIsNotConnected, message = "VCI not connected", hexaString = "" };
        }

        /// <summary>The name of the connected VCI: none here.</summary>
        public string GetVDIHardwareName()
        {
            return string.Empty;
        }

        /// <summary>How the VCI is connected (USB, network): not at all here.</summary>
        public string GetConnectType()
        {
            return string.Empty;
        }

        public GALBERACommandResponce GALBERAGetCommandResponce(string command)
        {
            return new GALBERACommandResponce { galberaResult = CableIsNotConnected };
        }

        /// <summary>
        /// "62 F1 90" or "62F190" to bytes; an odd digit count or a non-hex pair throws.
        /// </summary>
        public static byte[] ToByteArray(string hex)
        {
            hex = hex.Replace(" ", "");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// The key for a security-access seed, as the VCI's seed-key library computes it (the same
        /// rule as the Seed2Key stand-in): seed bytes, most significant first, XOR the private key,
        /// rotated left by the algorithm number; seedLength bytes long.
        /// </summary>
        public static string SeedKey(string seed, uint privKey, int seedLength, int algorithm)
        {
            uint value = 0;
            foreach (byte b in ToByteArray(seed))
            {
                value = (value << 8) | b;
            }
            value ^= privKey;
            int shift = algorithm % 32;
            value = shift == 0 ? value : (value << shift) | (value >> (32 - shift));
            return value.ToString("X8").Substring(8 - Math.Min(4, seedLength) * 2);
        }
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
