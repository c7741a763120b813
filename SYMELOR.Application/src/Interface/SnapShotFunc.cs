/*
 * Builds UDS snapshot requests and decodes their replies from the ECU. Msg_Tx_SnapShot turns a DTC
 * and record number into a hex request string. Msg_Rx_SnapShot checks the hex reply and sends 5906
 * replies to SnapShotExternal, which reads four counters. Other replies go through DID lookup,
 * Diag_Rx_SnapShot and value conversion. Both public entry points first fill the shared string
 * fields from the A5Item, and Diag_Rx_SnapShot reads DiagProtocol from those fields, so it depends
 * on that earlier call. UI_SnapShotList builds the parameter lists for the global, local and
 * regular snapshot groups.
 */
using SYMELOR.Application.Definition;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using SYMELOR.Support.Error;

namespace SYMELOR.Application.Interface
{
    public class SnapShotFunc
    {
        /// <summary>
        /// Used only to log exceptions caught while parsing a 5904 reply.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Utility.A5BasicInfo overwrites these fields on every Msg_Tx_SnapShot call and on every
        /// Msg_Rx_SnapShot call that is not a 5906 reply, so calls on one instance share them; of
        /// the six, only DiagProtocol is read in this class.
        /// </summary>
        private string EcuName;
        private string DiagProtocol;
        private string DTCCodeType;
        private string DTCStatusType;
        private string DTCReadType;
        private string MaxNumberOfDIDPackage;

        private Collection<string> TxMsg = new Collection<string>();


        /// <summary>
        /// OBdItemInfo construct Tx request
        /// </summary>
        public ErrorContain Msg_Tx_SnapShot(A5Item A5FileItem, string DTCCode_Hex, string SnapShotRecNum, out string TxMsg)
        {
            // Checks run in a fixed order: missing DTC or record number gives WrongInput, then a
            // null item gives DiagItemIsNull, then errors from reading the item's basic info, and
            // only then is the request built.
            TxMsg = null;
            if (DTCCode_Hex == "" || DTCCode_Hex == null || SnapShotRecNum == null || SnapShotRecNum == "")
            {
                return new ErrorContain(true, ErrorNumberType.WrongInput);
            }
            if (A5FileItem == null)
            {
                return new ErrorContain(true, ErrorNumberType.DiagItemIsNull);
            }
            ErrorContain ReturnResult = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType,
                                                            out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (ReturnResult.ErrorOccurred)
            {
                return new ErrorContain(true, ReturnResult.ReturnCode);
            }
            // The DTC is upper-cased here but the record number is not, so the record number goes
            // into the request exactly as given.
            ReturnResult = Diag_Tx_SnapShot(DiagProtocol, DTCCode_Hex.ToUpper(), SnapShotRecNum, out TxMsg);
            if (ReturnResult.ErrorOccurred)
            {
                return new ErrorContain(true, ReturnResult.ReturnCode);
            }
            return new ErrorContain();
        }

        /// <summary>
        /// OBdItemInfo deconstruct Rx Response
        /// </summary>
        public ErrorContain Msg_Rx_SnapShot(A5Item A5FileItem, string RxMsg, Collection<string> ParameterIDs, out Collection<ParameterValue> Parameters)
        {
            // Both collections are placeholders; the out calls below replace them.
            Collection<DIDValue> DIDInput = new Collection<DIDValue>();
            Collection<DIDValue> DIDResults = new Collection<DIDValue>();
            Parameters = null;
            // A reply starting with 7F19 is a negative response to service 19, so it is rejected
            // before any lookup.
            if (RxMsg == null || RxMsg == "" || RxMsg.StartsWith("7F19"))
            {
                return new ErrorContain(true, ErrorNumberType.WrongInput);
            }
            // A 5906 reply holds fault counters, not DIDs, so it skips the SYMELOR file lookup
            // entirely.
            if (RxMsg.StartsWith("5906"))
            {
                ErrorContain ReturnResult = SnapShotExternal(RxMsg, out Parameters);
                if (ReturnResult.ErrorOccurred)
                {
                    return new ErrorContain(true, ReturnResult.ReturnCode);
                }
                return new ErrorContain();
            }
            // This call has to come before Diag_Rx_SnapShot, because that method selects its
            // parsing branch from the DiagProtocol field set here.
            ErrorContain StepResult = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType,
                                                            out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (StepResult.ErrorOccurred)
            {
                return new ErrorContain(true, StepResult.ReturnCode);
            }
            // Turns the requested parameter IDs into the DIDs, with expected data lengths, that
            // the parser searches for in the reply.
            StepResult = Data.A5File_DIDInfo(A5FileItem, ParameterIDs, out DIDInput);
            if (StepResult.ErrorOccurred)
            {
                return new ErrorContain(true, StepResult.ReturnCode);
            }
            StepResult = Diag_Rx_SnapShot(A5FileItem, RxMsg, DIDInput, out DIDResults);
            if (StepResult.ErrorOccurred)
            {
                return new ErrorContain(true, StepResult.ReturnCode);
            }
            // Converts the raw hex data of each DID into parameter values through the A5 file
            // definitions.
            StepResult = Data.A5File_Value(A5FileItem, DIDResults, out Parameters);
            if (StepResult.ErrorOccurred)
            {
                return new ErrorContain(true, StepResult.ReturnCode);
            }
            return new ErrorContain();
        }

        protected ErrorContain Diag_Tx_SnapShot(string DiagProtocol, string DTCCode_Hex, string SnapShotRecNum, out string TxMsg)
        {
            TxMsg = null;
            // An empty protocol gives WrongInput, and so does any protocol other than UDS.
            if (DiagProtocol == null || DiagProtocol == "")
            {
                return new ErrorContain(true, ErrorNumberType.WrongInput);
            }
            switch (DiagProtocol)
            {
                case "UDS":
                    // Example: DTC "c1a2b3" and record "01" give "1904C1A2B301".
                    TxMsg = "1904" + DTCCode_Hex.ToUpper() + SnapShotRecNum;
                    return new ErrorContain();
                default:
                    return new ErrorContain(true, ErrorNumberType.WrongInput);
            }
        }

        /// <summary>
        /// Walks a 5904 hex reply DID by DID and copies the data of each requested DID into the
        /// matching DIDInput item. The result is DIDInput itself, changed in place, so requested
        /// DIDs that are missing from the reply keep the DIDData they arrived with.
        /// </summary>
        protected ErrorContain Diag_Rx_SnapShot(A5Item A5FileItem, string RxMsg, Collection<DIDValue> DIDInput, out Collection<DIDValue> DIDResults)
        {
            DIDResults = new Collection<DIDValue>();
            Collection<DIDdata> DataDit = new Collection<DIDdata>();
            try
            {
                if (DIDInput == null)
                {
                    return new ErrorContain(true, ErrorNumberType.WrongInput);
                }
                switch (DiagProtocol)
                {
                    case "UDS":
                        // '59xx xx + Numeric(2byte) of DTC Snapshot record number +DID-1(2Byte)+DID 1
                        // Data(N*Byte)+DID-2(2Byte)+DID 1 Data(N*byte)+Extended Dataexternal
                        if (RxMsg.Length <= 12)
                        {
                            // A reply of 12 hex characters or fewer cannot reach the DID list, so
                            // the output is set to null.
                            DIDResults = null;
                            return new ErrorContain(true, ErrorNumberType.RxMsgLengthShort);
                        }
                        break;
                    default:
                        return new ErrorContain(true, ErrorNumberType.WrongInput);
                }
                // Only 5904 replies are parsed; any other prefix is reported as RxMsgLengthShort.
                if (RxMsg.Substring(0, 4) == "5904")
                {
                    // byteOffset counts bytes, and the hex index is always twice that value, so
                    // the first DID is read at character 16.
                    Int32 byteOffset = 8;//1byte identify +1byte serverice id +2byte Numeric(2byte) of DTC  + 2 byte 0x06
                    Int32 number = Convert.ToInt16(RxMsg.Substring(14, 2), 16); //Number Of Identifier in Rx Msg
                    // Each pass uses up one DID: 2 bytes of identifier plus its data length. The
                    // loop stops when the offset reaches the end of the string or meets an unknown
                    // DID.
                    while (byteOffset * 2 < RxMsg.Length) //Moving From DID to DID
                    {
                        
                        // Any trailing characters that are fewer than 4 make Substring throw, and
                        // the catch below reports this as RxMsgLengthShort.
                        string did = RxMsg.Substring(byteOffset * 2, 4);
                        //Find the Matching DID in the DID input
                        var CurDIDInfo = ((from p in DIDInput.AsEnumerable()
                                           where p.DID == did
                                           select p).FirstOrDefault());
                        Int32 datalength = 0;
                        if (CurDIDInfo != null)
                        {
                            DIDValue DIDoutputitem = new DIDValue();
                            datalength = Convert.ToInt16(CurDIDInfo.DataLength);
                            // Example: a DID at byteOffset 8 with DataLength 2 needs 16+4+4 = 24
                            // characters; with at least 24 it is read from characters 20–23 and
                            // the next DID starts at byteOffset 12.
                            if ((byteOffset * 2 + 4 + datalength * 2) > RxMsg.Length)
                            {
                                // A truncated DID is skipped if an earlier one was already
                                // decoded; this moves the offset past the end and ends the loop.
                                // If it is the first DID, the whole reply fails.
                                if (DIDResults.Count != 0)
                                {
                                    byteOffset += (2 + datalength); //Index add 2 + datalength,start new search
                                    continue;
                                }
                                else
                                {
                                    return new ErrorContain(true, ErrorNumberType.RxMsgLengthShort);
                                }
                            }
                            DIDoutputitem.DID = CurDIDInfo.DID;
                            // The data starts 4 hex characters after the DID, just past the
                            // identifier.
                            DIDoutputitem.DIDData = RxMsg.Substring(byteOffset * 2 + 4, datalength * 2).PadLeft(datalength * 2, '0');
                            DIDResults.Add(DIDoutputitem);
                            byteOffset += (2 + datalength); //Index add 2 + datalength,start new search
                        }
                        else//DID is not contained in Snapshot DID range,Jump it
                        {
                            // A DID that was not requested is stepped over, using its length from
                            // the file's full DID dictionary.
                            var OutDIDInfo = (from p in A5FileItem.didinfo.DIDDictionary
                                              where p.DID == did
                                              select p).FirstOrDefault();
                            if (OutDIDInfo != null)
                            {
                                datalength = Convert.ToInt16(OutDIDInfo.DataLength);
                                byteOffset += (2 + datalength);
                            }
                            else
                            {
                                // Without a known length the next DID cannot be found, so parsing
                                // stops and keeps what has been decoded so far.
                                break;
                            }
                        }
                    }
                    // Copies each decoded value onto the requested item with the same DID; where a
                    // DID appears more than once, the first decoded value wins.
                    foreach (var item in DIDInput)//Return the original DID format if is not back from ECU
                    {
                        var currentDIDvalue = (from p in DIDResults
                                               where p.DID == item.DID
                                               select p).FirstOrDefault();
                        if (currentDIDvalue != null)
                        {
                            item.DIDData = currentDIDvalue.DIDData;
                        }
                    }
                    DIDResults = DIDInput;
                    return new ErrorContain();
                }
                else
                {
                    return new ErrorContain(true, ErrorNumberType.RxMsgLengthShort);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an index out of range or bad hex, is logged and reported
                // as RxMsgLengthShort.
                Logger.Warn("Error Message:" + ex.ToString());
                return new ErrorContain(true, ErrorNumberType.RxMsgLengthShort);
            }
        }


        /// <summary>
        /// Each group lists the parameters whose ID matches a ParaID in that group's dictionary, in
        /// the group dictionary's order. Each ParameterValue carries only ID, name and unit, with
        /// no value. Every entry in the parameter dictionary is checked, so duplicate IDs there
        /// give duplicate rows.
        /// </summary>
        public ErrorContain UI_SnapShotList(A5Item A5FileItem, out Collection<ParameterValue> RegularGroup, out Collection<ParameterValue> GlobalGroup, out Collection<ParameterValue> LocalGroup)
        {
            GlobalGroup = new Collection<ParameterValue>();
            LocalGroup = new Collection<ParameterValue>();
            RegularGroup = new Collection<ParameterValue>();
            if (A5FileItem == null)
            {
                return new ErrorContain(true, ErrorNumberType.DiagItemIsNull);
            }
            // A missing global group stops the method with an error, so global and local come back
            // null while regular stays an empty collection.
            if (A5FileItem.uigrp.SnapShotobj.GlobalGroupobj.ParaNameGlobalGroupDictionary == null)
            {
                GlobalGroup = null;
                LocalGroup = null;
                return new ErrorContain(true, ErrorNumberType.DiagItemIsNull);
            }
            foreach (var item in A5FileItem.uigrp.SnapShotobj.GlobalGroupobj.ParaNameGlobalGroupDictionary)
            {
                foreach (var ParaItem in A5FileItem.paras.ParameterDictionary)
                {
                    if (item.ParaID == ParaItem.ParameterID)
                    {
                        ParameterValue Paravalue = new ParameterValue();
                        Paravalue.ParameterID = ParaItem.ParameterID;
                        Paravalue.Parameter_Kw = ParaItem.ParaName_Kw;
                        Paravalue.Unit_Kw = ParaItem.UnitName_Kw;
                        GlobalGroup.Add(Paravalue);
                    }
                }
            }
            // A missing local group only makes that output null; the method goes on and still
            // succeeds.
            if (A5FileItem.uigrp.SnapShotobj.LocalGroupobj.ParaNameLocalGroupDictionary == null)
            {
                LocalGroup = null;
            }
            else
            foreach (var item in A5FileItem.uigrp.SnapShotobj.LocalGroupobj.ParaNameLocalGroupDictionary)
            {
                foreach (var ParaItem in A5FileItem.paras.ParameterDictionary)
                {
                    if (item.ParaID == ParaItem.ParameterID)
                    {
                        ParameterValue Paravalue = new ParameterValue();
                        Paravalue.ParameterID = ParaItem.ParameterID;
                        Paravalue.Parameter_Kw = ParaItem.ParaName_Kw;
                        Paravalue.Unit_Kw = ParaItem.UnitName_Kw;
                        LocalGroup.Add(Paravalue);
                    }
                }
            }
            // Same rule as the local group: a null dictionary gives a null output but no error.
            if (A5FileItem.uigrp.SnapShotobj.RegularGroupobj.ParaNameRegularGroupDictionary == null)
            {
                RegularGroup = null;
            }
            else
            foreach (var item in A5FileItem.uigrp.SnapShotobj.RegularGroupobj.ParaNameRegularGroupDictionary)
            {
                foreach (var ParaItem in A5FileItem.paras.ParameterDictionary)
                {
                    if (item.ParaID == ParaItem.ParameterID)
                    {
                        ParameterValue Paravalue = new ParameterValue();
                        Paravalue.ParameterID = ParaItem.ParameterID;
                        Paravalue.Parameter_Kw = ParaItem.ParaName_Kw;
                        Paravalue.Unit_Kw = ParaItem.UnitName_Kw;
                        RegularGroup.Add(Paravalue);
                    }
                }
            }
            return new ErrorContain();

        }

        //Rx msg is 5906
        protected ErrorContain SnapShotExternal(string RxMsg, out Collection<ParameterValue> Parameters)
        {

            // The counters are read at hex characters 14 to 21, so the reply needs at least 22
            // characters.
            if (RxMsg.Length <= 21)
            {
                Parameters = null;
                return new ErrorContain(true, ErrorNumberType.WrongInput);
            }
            Parameters = new Collection<ParameterValue>();
            ParameterValue occurrenceCounter = new ParameterValue();
            occurrenceCounter.Parameter_Kw = "RS-SS-Fault_occurrence_counter";
            // Each counter is one byte parsed from hex and stored as a decimal string; for example
            // "1A" becomes "26". The entries get fixed names and no ParameterID.
            occurrenceCounter.Value = Convert.ToInt16(RxMsg.Substring(14, 2), 16).ToString();
            Parameters.Add(occurrenceCounter);


            ParameterValue pendingCounter = new ParameterValue();
            pendingCounter.Parameter_Kw = "RS-SS-Fault_pending_counter";
            pendingCounter.Value = Convert.ToInt16(RxMsg.Substring(16, 2), 16).ToString();
            Parameters.Add(pendingCounter);


            ParameterValue agedCounter = new ParameterValue();
            agedCounter.Parameter_Kw = "RS-SS-Aged_counter";
            agedCounter.Value = Convert.ToInt16(RxMsg.Substring(18, 2), 16).ToString();
            Parameters.Add(agedCounter);


            ParameterValue ageingCounter = new ParameterValue();
            ageingCounter.Parameter_Kw = "RS-SS-Ageing_counter";
            ageingCounter.Value = Convert.ToInt16(RxMsg.Substring(20, 2), 16).ToString();
            Parameters.Add(ageingCounter);
            return new ErrorContain();
        }
        public class DIDdata
        {
            public string did;
            public string diddata;
        }
    }


}
