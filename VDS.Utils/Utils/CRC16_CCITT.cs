namespace VDS.Utils
{
    public static class CRC16_CCITT
    {
        /// <summary>
        /// CRC-16/CCITT (polynomial 0x1021, most significant bit first) of the bytes that the hex
        /// text holds, starting from init; the ECU checks a downloaded block with it.
        /// </summary>
        public static ushort CRC16(string hexData, ushort init)
        {
            ushort crc = init;
            foreach (byte b in MWStub.GalberaMW.ToByteArray(hexData))
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    crc = (ushort)((crc & 0x8000) != 0 ? (crc << 1) ^ 0x1021 : crc << 1);
                }
            }
            return crc;
        }
    }
}
