/*
 * Maps communication parameter short names to the parameter class and data type they belong to. A
 * static constructor fills two parallel dictionaries once from a fixed table, keyed by the same
 * case-sensitive names, and nothing in the class writes them after that. Callers can ask whether a
 * name is known and then read its class or its type. The two getters log an error on an unknown
 * name and fall back to PDU_PC_COM or PDU_PT_UNUM32. IsPduComParam checks membership without
 * logging, so it can gate the getters.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Devices.PDU;
using TELDAREL.Devices.PDU.Configuration;
using NLog;

namespace TELDAREL.Devices.PDU.DataTypes
{
    /// <summary>
    /// Static, so the tables are shared by every caller in the process and are built before the
    /// first use of any member.
    /// </summary>
    public static class PduComParamInfo
    {
        /// <summary>
        /// Set once in the static constructor and used only by the two getters, to report names
        /// that miss the table.
        /// </summary>
        private static Logger _logger;
        /// <summary>
        /// Maps a short name to its parameter class. Its key set always equals that of
        /// _namesToType, because AddComParam writes both under the same guard.
        /// </summary>
        private static Dictionary<string, T_PDU_PC> _namesToClass = new Dictionary<string, T_PDU_PC>();
        /// <summary>
        /// Maps a short name to its parameter data type; for example "CP_P2Max" maps to
        /// PDU_PT_UNUM32 and "CP_CanBaudrateRecord" to PDU_PT_LONGFIELD.
        /// </summary>
        private static Dictionary<string, T_PDU_PT> _namesToType = new Dictionary<string, T_PDU_PT>();
        /// <summary>
        /// Runs once, before any member is used. The field initializers have already run by then,
        /// so the two assignments below replace those empty dictionaries with new empty ones before
        /// they are filled.
        /// </summary>
        static PduComParamInfo()
        {
            _logger = LogManager.GetCurrentClassLogger();
            _namesToClass = new Dictionary<string, Configuration.T_PDU_PC>();
            _namesToType = new Dictionary<string, T_PDU_PT>();
            // Must come after the dictionaries are assigned. Otherwise the entries would go into
            // the instances that the assignments above discard, and every lookup would miss.
            CreatePduComParam();
        }

        /// <summary>
        /// Fills the table with one AddComParam call per name, with arguments in the order name,
        /// class, type. Adding a parameter means adding one line here. The name must match the
        /// caller's spelling exactly, since the default string comparer is case-sensitive.
        /// </summary>
        private static void CreatePduComParam()
        {
            // In this first block every entry is PDU_PT_UNUM32 except CP_ChangeSpeedMessage, which
            // is a PDU_PT_BYTEFIELD.
            AddComParam("CP_CanTransmissionTime", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_ChangeSpeedCtrl", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_ChangeSpeedMessage", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_ChangeSpeedRate", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_ChangeSpeedResCtrl", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_ChangeSpeedTxDelay", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CyclicRespTimeout", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_EnablePerformanceTest", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Loopback", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_MessageIndicationRate", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_ModifyTiming", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P2Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P2Max_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P2Min", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P2Star", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P2Star_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P3Func", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P3Max_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P3Min", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P3Phys", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);

            // The RC21, RC23 and RC78 blocks, plus CP_RCByteOffset and CP_RepeatReqCountApp, are
            // all PDU_PC_ERRHDL with PDU_PT_UNUM32 values.
            AddComParam("CP_RC21CompletionTimeout", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RC21Handling", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RC21RequestTime", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);

            AddComParam("CP_RC23CompletionTimeout", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RC23Handling", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RC23RequestTime", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);

            AddComParam("CP_RC78CompletionTimeout", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RC78Handling", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);

            AddComParam("CP_RCByteOffset", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RepeatReqCountApp", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);

            // These two are timing parameters of type PDU_PT_STRUCTFIELD, as are
            // CP_AccessTiming_Ecu, CP_AccessTimingOverride and CP_ExtendedTiming further down.
            // GetParamType reports that type for them rather than a number type.
            AddComParam("CP_SessionTiming_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_STRUCTFIELD);
            AddComParam("CP_SessionTimingOverride", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_STRUCTFIELD);
            AddComParam("CP_StartMsgIndEnable", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SuspendQueueOnError", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SwCan_HighVoltage", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);

            // Every CP_TesterPresent entry belongs to PDU_PC_TESTER_PRESENT. The message and the
            // two expected-response entries are byte fields, and the rest are PDU_PT_UNUM32.
            AddComParam("CP_TesterPresentAddrMode", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TesterPresentExpPosResp", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_TesterPresentExpNegResp", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_TesterPresentHandling", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TesterPresentMessage", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_TesterPresentReqRsp", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TesterPresentSendType", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TesterPresentTime", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TesterPresentTime_Ecu", T_PDU_PC.PDU_PC_TESTER_PRESENT, T_PDU_PT.PDU_PT_UNUM32);

            AddComParam("CP_TransmitIndEnable", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);

            // From here the names run roughly alphabetically. The position of a line has no effect
            // on lookups, only on which of two identical names would be kept.
            AddComParam("CP_5BaudAddressFunc", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_5BaudAddressPhys", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_5BaudMode", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_AccessTiming_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_STRUCTFIELD);
            AddComParam("CP_AccessTimingOverride", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_STRUCTFIELD);
            AddComParam("CP_Ar", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Ar_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_As", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_As_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_BlockSize", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_BlockSize_Ecu", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_BlockSizeOverride", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Br", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Br_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Bs", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Bs_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanDataSizeOffset", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanFillerByte", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanFillerByteHandling", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanFirstConsecutiveFrameValue", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanFuncReqExtAddr", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanFuncReqFormat", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanFuncReqId", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanMaxNumWaitFrames", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            // Physical request and response addressing entries are PDU_PC_UNIQUE_ID, while the
            // functional request ones just above are PDU_PC_COM. GetParamClass therefore separates
            // them even though all of them are PDU_PT_UNUM32.
            AddComParam("CP_CanPhysReqExtAddr", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanPhysReqFormat", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanPhysReqId", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanRespUSDTExtAddr", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanRespUSDTFormat", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanRespUSDTId", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanRespUUDTExtAddr", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanRespUUDTFormat", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanRespUUDTId", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Cr", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Cr_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Cs", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_Cs_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_EcuRespSourceAddress", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_EnableConcatenation", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_ExtendedTiming", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_STRUCTFIELD);
            AddComParam("CP_FillerByte", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_FillerByteHandling", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_FillerByteLength", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_FuncReqFormatPriorityType", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_FuncReqTargetAddr", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_FuncRespFormatPriorityType", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_FuncRespTargetAddr", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_HeaderFormatJ1850", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_HeaderFormatKW", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_InitializationSettings", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939AddrClaimTimeout", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939AddressNegotiationRule", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939DataPage", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939MaxPacketTx", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            // The J1939 name and preferred address entries are PDU_PC_INIT byte fields, not
            // numbers. The J1939 source and target names below are byte fields too.
            AddComParam("CP_J1939Name", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_J1939Name_Ecu", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_J1939PDUFormat", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939PDUSpecific", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939PreferredAddress", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_J1939PreferredAddress_Ecu", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_J1939SourceAddress", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939SourceName", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_J1939TargetAddress", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_J1939TargetName", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_BYTEFIELD);
            AddComParam("CP_MessagePriority", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_MidReqId", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_MidRespId", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P1Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P1Min", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P4Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P4Min", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_PhysReqFormatPriorityType", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_PhysReqTargetAddr", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_PhysRespFormatPriorityType", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RepeatReqCountTrans", T_PDU_PC.PDU_PC_ERRHDL, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_RequestAddrMode", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SCITransmitMode", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SendRemoteFrame", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_StMin", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_StMin_Ecu", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_StMinOverride", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_T1Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_T2Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_T3Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_T4Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_T5Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TesterSourceAddress", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TIdle", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TInil", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TPConnectionManagement", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TWup", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W1Max", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W1Min", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W2Max", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W2Min", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W3Max", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W3Min", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W4Max", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_W4Min", T_PDU_PC.PDU_PC_INIT, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P6Max", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_P6Star", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);

            // The DoIP entries follow the same split as the CAN ones. Gateway, tester and
            // functional addresses are PDU_PC_COM, and the ECU-side addresses are
            // PDU_PC_UNIQUE_ID. The acknowledgement timeout, retry period and routing activation
            // timeout are PDU_PC_TIMING.
            AddComParam("CP_DoIPLogicalGatewayAddress", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPLogicalTesterAddress", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPLogicalEcuAddress", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPSecondaryLogicalECUResponseAddress", T_PDU_PC.PDU_PC_UNIQUE_ID, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPLogicalFunctionalAddress", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPNumberOfRetries", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPDiagnosticAckTimeout", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPRetryPeriod", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPRoutingActivationTimeout", T_PDU_PC.PDU_PC_TIMING, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_DoIPRoutingActivationType", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_NetworkTransmissionTime", T_PDU_PC.PDU_PC_COM, T_PDU_PT.PDU_PT_UNUM32);
            // Bus type entries end the table. All of them are PDU_PC_BUSTYPE and PDU_PT_UNUM32,
            // except CP_CanBaudrateRecord, which is the only PDU_PT_LONGFIELD in the table.
            AddComParam("CP_Baudrate", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_BitSamplePoint", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_BitSamplePoint_Ecu", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_CanBaudrateRecord", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_LONGFIELD);
            AddComParam("CP_K_L_LineInit", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_K_LinePullup", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_ListenOnly", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_NetworkLine", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SamplesPerBit", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SamplesPerBit_Ecu", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SyncJumpWidth", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_SyncJumpWidth_Ecu", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TerminationType", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_TerminationType_Ecu", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
            AddComParam("CP_UartConfig", T_PDU_PC.PDU_PC_BUSTYPE, T_PDU_PT.PDU_PT_UNUM32);
        }

        /// <summary>
        /// Registers a name only if it is not yet in _namesToClass, so the first registration wins
        /// and a repeated name leaves both dictionaries untouched. Checking one dictionary is
        /// enough because both are always written together. A null shortName would make ContainsKey
        /// throw ArgumentNullException.
        /// </summary>
        private static void AddComParam(string shortName, T_PDU_PC dataClass, T_PDU_PT dataType)
        {
            if (!_namesToClass.ContainsKey(shortName))
            {
                _namesToClass[shortName] = dataClass;
                _namesToType[shortName] = dataType;
            }
        }

        /// <summary>
        /// Returns the class recorded for shortName, for example PDU_PC_TIMING for "CP_P2Max". An
        /// unknown name, such as the wrongly cased "CP_p2max", is logged as an error and answered
        /// with PDU_PC_COM. The caller cannot tell that fallback apart from a real COM entry, so
        /// call IsPduComParam first where the difference matters. A null name throws from
        /// ContainsKey before reaching the log.
        /// </summary>
        public static T_PDU_PC GetParamClass(string shortName)
        {
            if (_namesToClass.ContainsKey(shortName))
            {
                // This takes two lookups, ContainsKey and then the indexer. The table never
                // changes after the static constructor, so the key cannot disappear between them.
                return _namesToClass[shortName];
            }
            else
            {
                // The log line carries the requested name, which is the only trace of the miss,
                // since the returned value looks like a normal result.
                _logger.Error("Can not get the class of ComParam [{0}]", shortName);
                return T_PDU_PC.PDU_PC_COM;
            }
        }

        /// <summary>
        /// Works the same way against the type table. "CP_TesterPresentMessage" gives
        /// PDU_PT_BYTEFIELD, while an unknown name logs an error and yields PDU_PT_UNUM32, the type
        /// most entries use. A struct-field or byte-field name misspelled by a caller would
        /// therefore come back as a plain number type.
        /// </summary>
        public static T_PDU_PT GetParamType(string shortName)
        {
            if (_namesToType.ContainsKey(shortName))
            {
                return _namesToType[shortName];
            }
            else
            {
                _logger.Error("Can not get the type of ComParam [{0}]", shortName);
                return T_PDU_PT.PDU_PT_UNUM32;
            }
        }

        /// <summary>
        /// Tests membership against the class table only, which has the same keys as the type
        /// table. Unlike the getters it logs nothing on a miss. A true result here means both
        /// getters will return recorded values rather than fallbacks, and "CP_Foo" gives false.
        /// </summary>
        public static Boolean IsPduComParam(string shortName)
        {
            if (_namesToClass.ContainsKey(shortName))
            {
                return true;
            }
            else
                return false;
        }
    }
}
