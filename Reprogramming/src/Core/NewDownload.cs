using System;
using VDS.Utils;

namespace Reprogramming
{
    /// <summary>
    /// The common UDS download that most ECU classes take, changing only its settings: switch to
    /// the programming vehicle, read the odometer from the instrument cluster, open the ECU,
    /// programming session and security access, then for each file erase it and send each block
    /// (34 request, 36 transfers, 37 exit with the block's CRC), check the programming, write the
    /// traceability data, reset the ECU and report 101.
    /// </summary>
    class NewDownload : ECUDownloadBase
    {
        protected string m_ipkFamily = "IPK";
        protected string m_ipkName = "IPK_Prog";
        protected string m_odoRequest = "22E101";
        protected string m_odoResponse = "62E101";
        protected string m_NCRNumRequest = "22F1A2";
        protected string m_NCRNumResponse = "62F1A2";
        protected int m_NCRCharCount = 10;
        protected string m_seedRequest = "2711";
        protected string m_keyRequest = "2712";
        protected int m_keyAlgorithm;
        /// <summary>The transfer exit request; the block's CRC follows it.</summary>
        protected string m_Request37 = "37";
        /// <summary>Added to the transfer length that the ECU allows.</summary>
        protected int m_BufferOffset;
        protected int m_maxTransferSize = 0x400;
        /// <summary>The ECU of the functional (7DF) requests on the ECU's network.</summary>
        protected string m_7DFCanEcu = "GEN_7DF_CANHS614";

        protected void KeyAlgorithm(int algorithm)
        {
            m_keyAlgorithm = algorithm;
        }

        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_Nok, 0, "PrelogFunc invoking failed");
                return;
            }
            VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_Nok, 0, "switch vehicle failed");
                return;
            }
            _PrelogFunc();
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed");
                return;
            }
            try
            {
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1002", false);
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585u, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult != 0
                    || VDSCore.MiddleWare.SAICSKValidate(Conf.strFamily, Conf.strVariant, "zhb").galberaResult != 0)
                {
                    _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrSKV, 0, "Validate seed key failed!");
                    return;
                }
                int ret = DownloadStart();
                if (ret != 0)
                {
                    // The step that failed has put its reason in the status; the code tells the step.
                    _ChangeStatus(ret, Status.propotion, Status.description, Status.cause);
                    return;
                }
                _PostWriteReprData();
                DownloadFinished();
            }
            catch (Exception)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed");
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        protected override bool _PrelogFunc()
        {
            GetODO(m_odoRequest, m_odoResponse);
            return true;
        }

        /// <summary>
        /// Reads the odometer from the instrument cluster, which answers on the vehicle given to
        /// Initialize; the programming vehicle is opened again afterwards.
        /// </summary>
        protected virtual bool GetODO(string psRQ, string pResponse)
        {
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            bool ret = GetODO(m_ipkFamily, m_ipkName, psRQ, pResponse);
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            return ret;
        }

        protected override bool GetNCRRefNumber()
        {
            m_strNCFRef = "FFFFFFFFFF";
            GALBERAHexaResult r = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, m_NCRNumRequest, false);
            if (r.galberaResult != 0 || !r.hexaString.StartsWith(m_NCRNumResponse))
            {
                return false;
            }
            m_strNCFRef = r.hexaString.Substring(m_NCRNumResponse.Length);
            m_strNCFRef = m_strNCFRef.Substring(0, Math.Min(m_NCRCharCount, m_strNCFRef.Length));
            return true;
        }

        /// <summary>Erases the memory of file i, from its first block to the end of its last.</summary>
        protected virtual int Erase(int i)
        {
            long start = -1, end = 0;
            foreach (FlashHexFile.Block block in m_lstFlashFiles[i].getBlocks().Values)
            {
                long address = Convert.ToInt64(block.Address, 16);
                start = start < 0 ? address : Math.Min(start, address);
                end = Math.Max(end, address + Convert.ToInt64(block.Length, 16));
            }
            string request = string.Format("3101FF0044{0:X8}{1:X8}", start, end - start);
            GALBERAHexaResult r = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            int galberaResult = r.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out int error_code, -1, request, r.hexaString);
            if (galberaResult != 0 || !r.hexaString.StartsWith("7101FF00"))
            {
                _ChangeStatus(error_code, 0, "clear memory failed");
                return -1;
            }
            return 0;
        }

        /// <summary>Sends every file; 0, or the ProgKeyCode of the step that failed.</summary>
        public virtual int DownloadStart()
        {
            int elapsedFrs = 0;
            for (int i = 0; i < m_lstFlashFiles.Count; i++)
            {
                if (Erase(i) != 0)
                {
                    return (int)ProgKeyCode.eXO_ProgCode_ErrCheckPreprogram;
                }
                foreach (FlashHexFile.Block block in m_lstFlashFiles[i].getBlocks().Values)
                {
                    int transLen = SendDownloadRequest(block.Address, block.Length);
                    if (transLen == 0)
                    {
                        return (int)ProgKeyCode.eXO_ProgCode_ErrInvalidHexFile;
                    }
                    transLen = Math.Min(transLen, m_maxTransferSize) + m_BufferOffset;
                    int serial = 0;
                    for (int sent = 0; sent * 2 < block.Data.Length; )
                    {
                        int len = Math.Min(block.Data.Length / 2 - sent, transLen);
                        if (!SendTransferData(string.Format("36{0:X2}{1}", ++serial % 256, block.Data.Substring(sent * 2, len * 2)), elapsedFrs))
                        {
                            return (int)ProgKeyCode.eXO_ProgCode_ErrDataTransfer;
                        }
                        elapsedFrs += len;
                        sent += len;
                    }
                    if (!SendTransExit(elapsedFrs, CRC16_CCITT.CRC16(block.Data, 0xFFFF)))
                    {
                        return (int)ProgKeyCode.eXO_ProgCode_ErrTransExit;
                    }
                }
            }
            if (!Checka_Programming_Integrity())
            {
                return (int)ProgKeyCode.eXO_ProgCode_ErrAppChkError;
            }
            if (!Check_Programming_Dependency())
            {
                return (int)ProgKeyCode.eXO_ProgCode_ErrAppChkDepend;
            }
            return 0;
        }

        /// <summary>The transfer exit with the block's CRC; the reply must start with 77.</summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            string request = m_Request37 + checkSum.ToString("X4");
            GALBERAHexaResult r = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            int galberaResult = r.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out int error_code, 2, request, r.hexaString);
            if (galberaResult != 0 || !r.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = r.hexaString.Length == 0 ? (int)ProgKeyCode.eXO_ProgCode_ErrCommunication : (int)ProgKeyCode.eXO_ProgCode_ErrTransExitResp;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(r.hexaString.StartsWith("7F") ? r.hexaString.Substring(4) : r.hexaString);
                return false;
            }
            return true;
        }

        /// <summary>Resets the ECU and reports the download done (101).</summary>
        protected virtual int DownloadFinished()
        {
            ResetECU();
            _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
            return 0;
        }
    }
}
