using System;
using VDS.Utils;

namespace MBBFlash
{
    /// <summary>A security-access send-key request (27, access type, key).</summary>
    class SecurityAccess
    {
        private byte accessType;
        private byte[] key = new byte[0];

        public void setAccessType(int type)
        {
            accessType = (byte)type;
        }

        public void setKey(byte[] value)
        {
            key = value;
        }

        public byte[] toSend()
        {
            byte[] frame = new byte[2 + key.Length];
            frame[0] = 0x27;
            frame[1] = accessType;
            Array.Copy(key, 0, frame, 2, key.Length);
            return frame;
        }
    }

    static class SecurityCRC
    {
        /// <summary>The key of a seed: its CRC-16/CCITT starting from the algorithm's value, high byte first.</summary>
        public static byte[] SecurityCRC16(byte[] seed, int algorithm)
        {
            string hex = BitConverter.ToString(seed).Replace("-", "");
            ushort crc = CRC16_CCITT.CRC16(hex, (ushort)algorithm);
            return new byte[] { (byte)(crc >> 8), (byte)crc };
        }
    }
}

namespace MBBFlash.Responses
{
    /// <summary>A security-access seed reply (67, access type, seed).</summary>
    class SecurityAccessResponse
    {
        private readonly byte[] frame;

        public SecurityAccessResponse(byte[] frame)
        {
            this.frame = frame;
        }

        public byte[] getSeed()
        {
            byte[] seed = new byte[Math.Max(0, frame.Length - 2)];
            Array.Copy(frame, 2, seed, 0, seed.Length);
            return seed;
        }
    }
}
