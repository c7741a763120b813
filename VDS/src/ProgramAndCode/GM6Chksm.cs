using AXUtils;
using WELDEMEX;
using System;
using UIResources;
using VDS.Dico;
using VDS.Utils;

namespace VDS.ProgramAndCode
{
    /// <summary>
    /// GM6校验和对比
    /// </summary>
    public class GM6Chksm
    {
        private string resp0808 { get; set; }
        private string _Family { get; set; }
        private string _ECU { get; set; }
        #region
        /// <summary>
        /// 远程校验和对比
        /// </summary>
        public void RemoteChksm(string family,string ecu)
        {
            _Family = family;
            _ECU = ecu;
            // Cleared on each run so a block 8 response from an earlier call can never feed the
            // write below.
            resp0808 = string.Empty;
            byte xorResult = 0;
            for (byte blockNo = 0; blockNo <= 8; blockNo++)
            {
                //根据前面信息获取检验和
                byte[] bytes = galberaHexa(blockNo);
                // A single unreadable block stops the whole step before anything is written.
                if (bytes == null)
                {
                    VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(1354));
                    return;
                }
                
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Only block 8 reaches this test, so bytes 7 and 9 of block 8 are left out of
                    // the check value.
                    if (blockNo > 4 && (blockNo == 8 && (i == 7 || i == 9)))
                    {
                        continue;
                    }
                    // Blocks 0 to 4 leave bytes 8, 9 and 10 out of the check value; blocks 5 to 7
                    // use every byte.
                    if (blockNo <=4 && (i>=8 && i < 11))
                    {
                        continue;
                    }
                    xorResult ^= bytes[i];
                }
            }

            // Block 8 must have returned at least ten bytes. Its first nine bytes (18 hex
            // characters) are sent back with the XOR byte appended, e.g. "0908" + 18 characters +
            // "5A".
            if (resp0808.Length > 18)
            {

                string str09_08 = string.Format("0908{0}{1:X2}", resp0808.Substring(0, 18), xorResult);
                VDSCore.MiddleWare.GALBERAHexa(_Family, _ECU, str09_08);
                VDSCore.MiddleWare.GALBERAHexa(_Family, _ECU, "12");
                VDSCore.MiddleWare.SAICECUEndTransaction(_Family, _ECU);

                StartConnectAndSecurityAccess();
            }
        }

        public byte[] galberaHexa(byte BlockNo)
        {
            string cmd = string.Format("08{0:X2}", BlockNo);
            var result = VDSCore.MiddleWare.GALBERAHexa(_Family, _ECU, cmd);
            if (result.galberaResult == VDSCommon.ExecResult.NoError && !string.IsNullOrEmpty(result.hexaString))
            {
                // A reply is accepted only with the "A0" prefix, which is stripped before the
                // remaining hex pairs become bytes.
                if (result.hexaString.StartsWith("A0"))
                {
                    string strBytes = result.hexaString.Substring(2);
                    byte[] bytes = new byte[strBytes.Length / 2];
                    for (int i = 0; i < strBytes.Length; i += 2)
                    {
                        byte dt = Convert.ToByte(strBytes.Substring(i, 2), 16);
                        bytes[i / 2] = dt;
                    }
                    // Only block 8 keeps its raw hex text, for the write-back.
                    if (cmd == "0808")
                    {
                        resp0808 = strBytes;
                    }
                    return bytes;
                }
                
            }
            return null;
        }

        public bool StartConnectAndSecurityAccess()
        {
            VDSCore.MiddleWare.SAICECUBeginTransaction(_Family, _ECU, true);

            if (BP11BCMSecurityAccess())
            {
                return true;
            }

            return false;
        }


        private bool BP11BCMSecurityAccess()
        {
            var TesterPresent = VDSCore.MiddleWare.GALBERAHexa(_Family, _ECU, "0E", true);
            // The length check guarantees the two seed bytes (four hex characters) after "A0"
            // exist.
            if (TesterPresent.hexaString.StartsWith("A0") && TesterPresent.hexaString.Length >= 6)
            {
                var seed = TesterPresent.hexaString.Substring(2, 4);
                string sendKey;
                MWStub.SA.instance.Seed2Key(MWStub.SA.KeyType.GM6__0123456789ABCDEF__xor, seed, out sendKey);
                var strHexFormat = "64" + sendKey;
                var senHexData = VDSCore.MiddleWare.GALBERAHexa(_Family, _ECU, strHexFormat, true);
                if (senHexData.galberaResult == VDSCommon.ExecResult.NoError && senHexData.hexaString.StartsWith("A0") == true)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
