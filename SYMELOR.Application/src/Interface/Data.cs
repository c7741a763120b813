/*
 * Turns A5 parameter definitions into UDS read requests (hex strings starting with "22") and
 * decodes hex responses, positive ones starting with "62" and negative ones with "7F", into
 * display values. It also handles live data held in ParameterItem objects and OBD data described
 * by PIDItem objects. On the main read path, Msg_Tx_ReadData and Msg_Rx_ReadData load basic A5
 * info into instance fields and map parameter IDs to DIDs with A5File_DIDInfo. They then call
 * Diag_Tx_ReadData to build and pack requests and pick a security level, or Diag_Rx_ReadData to
 * cut DID data out of responses, followed by A5File_Value to slice, reorder, mask and convert it
 * per parameter. Msg_Rx_LiveData needs items first filled by GetParameterDef, and
 * Msg_Rx_ReadECData reads the same ECItem objects whose tx Msg_Tx_ReadDataECData fills. All data
 * travels as hex strings, two characters per byte, and calls on one instance share the A5 info
 * fields and Comm_SecurityLevel.
 */
using System;
using System.Collections.ObjectModel;
using SYMELOR.Support.Error;
using System.Linq;
using NLog;

namespace SYMELOR.Application.Interface
{
    /// <summary>
    /// Instances hold per-call scratch state in the fields below. The static parsing helpers
    /// (A5File_Value, A5File_DIDInfo, GetActrualData and the Calc and MultiSelBool methods) use
    /// only their arguments and the shared Logger.
    /// </summary>
    public class Data
    {
        private readonly static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Filled by Utility.A5BasicInfo at the start of each Msg_Tx_ReadData and Msg_Rx_ReadData
        /// call. In this class only DiagProtocol and MaxNumberOfDIDPackage are read afterwards.
        /// </summary>
        private String EcuName;
        private String DiagProtocol;
        private String DTCCodeType;
        private String DTCStatusType;
        private String DTCReadType;
        private String MaxNumberOfDIDPackage;

        /// <summary>
        /// Highest read security level found by the last UDS Diag_Tx_ReadData run, as a two-digit
        /// zero-padded string. Msg_Tx_ReadData copies it to its caller only after that call
        /// succeeds.
        /// </summary>
        private String Comm_SecurityLevel = "";

        /// <summary>
        /// 读取数据模块，通过A5 File来生成请求数据MSG
        /// </summary>
        /// <param name="A5FileItem">A5文件信息</param>
        /// <param name="ParameterIDs">发送请求信号集合</param>
        /// <param name="TxMsg">定制的发送数据OUT</param>
        /// <returns>成功-Err.NoError，失败-Err.ErrorType实体</returns>
        #region Msg_Tx_ReadData
        public ErrorContain Msg_Tx_ReadData(SYMELOR.Application.Definition.A5Item A5FileItem, Collection<string> ParameterIDs, out Collection<String> TxMsg,out string SecurityLevel)
        {
            //  判断输入合法性
            #region 判断输入合法性
             if (ParameterIDs == null)
            {
                // Every exit path must assign both out parameters, which is why each early return
                // nulls TxMsg and SecurityLevel.
                TxMsg = null;
                SecurityLevel = null;
                return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }
            if (A5FileItem == null)
            {
                TxMsg = null;
                SecurityLevel = null;
                return new ErrorContain(true,ErrorNumberType.A5FileMissingError);
            }

            ErrorContain err;
            Collection<DIDValue> Dids = new Collection<DIDValue>();
            // This value is replaced by the collection Diag_Tx_ReadData creates; the assignment
            // only covers the path until then.
            TxMsg = new Collection<String>();
            #endregion 

            #region 判断脚本基本信息
            // The shared A5 fields are reloaded from this A5 item on every call, so a later call
            // with another A5 item uses its own protocol and package size.
            err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol,
                                            out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred)
            {
                TxMsg = null;
                SecurityLevel = null;
                return new ErrorContain(true,err.ReturnCode);
            }
            #endregion

            // 根据参数组装DID信息
            err = A5File_DIDInfo(A5FileItem, ParameterIDs, out Dids);
            // Whatever code A5File_DIDInfo returns is replaced by DiagParameterDefinitionError
            // here, unlike Msg_Rx_ReadData, which passes the inner code through.
            if (err.ErrorOccurred)
            {
                TxMsg = null;
                SecurityLevel = null;
                return new ErrorContain(true, ErrorNumberType.DiagParameterDefinitionError);
            }

            // 生成发送数据
            err = Diag_Tx_ReadData(DiagProtocol, MaxNumberOfDIDPackage, Dids, out TxMsg);
            if (err.ErrorOccurred)
            {
                TxMsg = null;
                SecurityLevel = null;
                return new ErrorContain(true,err.ReturnCode);
            }

            // Comm_SecurityLevel was just set by the successful Diag_Tx_ReadData call above, so
            // this returns the level computed for the DIDs behind TxMsg.
            SecurityLevel = Comm_SecurityLevel;

            return new ErrorContain();
        }
        #endregion

        /// <summary>
        /// 读取数据模块，通过A5 File来解析回复数据MSG
        /// </summary>
        /// <param name="A5FileItem">A5文件信息</param>
        /// <param name="RxMsgs">接收到回复数据</param>
        /// <param name="ParameterIDs">解析信号集合</param>
        /// <param name="Parameter">解析后数据OUT</param>
        /// <returns>成功-Err.NoError，失败-Err.ErrorType实体</returns>
        #region Msg_Rx_ReadData
        public ErrorContain Msg_Rx_ReadData(SYMELOR.Application.Definition.A5Item A5FileItem, Collection<String> RxMsgs, Collection<string> ParameterIDs, out Collection<ParameterValue> Parameter)
        {
            // 判断输入合法性
            #region 判断输入合法性
            if (RxMsgs == null)
            {
                // Only RxMsgs and the A5 item are checked here. A null ParameterIDs reaches
                // A5File_DIDInfo, whose catch turns it into DiagParameterDefinitionError.
                Parameter = null;
                return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }

            if (A5FileItem == null)
            {
                Parameter = null;
                return new ErrorContain(true,ErrorNumberType.A5FileMissingError);
            }
            #endregion

            ErrorContain err;
            Collection<DIDValue> DIDResults;
            Collection<DIDValue> Dids = new Collection<DIDValue>();

            #region 判断脚本基本信息
            // Reloads the shared A5 fields for this A5 item, as on the Tx path, because
            // DiagProtocol decides the parsing branch below.
            err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol,
                                            out DTCCodeType, out DTCStatusType, out DTCReadType, out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred)
            {
                Parameter = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            #endregion

            // 根据参数获取DID信息
            err = A5File_DIDInfo(A5FileItem, ParameterIDs, out Dids);
            // ParameterIDs must name the parameters used for the request, because only their DIDs
            // are searched for in the responses.
            if (err.ErrorOccurred)
            {
                Parameter = null;
                return new ErrorContain(true, err.ReturnCode);
            }

            // 解析接收指令
            err = Diag_Rx_ReadData(DiagProtocol, Dids, RxMsgs, out DIDResults);
            if (err.ErrorOccurred)
            {
                Parameter = null;
                return new ErrorContain(true, err.ReturnCode);
            }

            // 解析参数值
            err = A5File_Value(A5FileItem, DIDResults, out Parameter); 
            // DIDResults comes back in ParameterIDs order with one entry per requested DID value,
            // and A5File_Value yields at most one value per entry.
            if (err.ErrorOccurred)
            {
                Parameter = null;
                return new ErrorContain(true,err.ReturnCode);
            }

            return new ErrorContain();
        }
        #endregion

        /// <summary>
        /// Driver层定制的发送数据CallBack方法
        /// </summary>
        /// <param name="DiagProtocol">诊断协议</param>
        /// <param name="MaxNumberOfDIDPackage">最大打包数</param>
        /// <param name="DIDs">请求DID集合</param>
        /// <param name="TxMsg">定制的发送数据OUT</param>
        /// <returns>成功-Err.NoError，失败-Err.ErrorType实体</returns>
        #region Diag_Tx_ReadData
        protected ErrorContain Diag_Tx_ReadData(string DiagProtocol,string MaxNumberOfDIDPackage, Collection<DIDValue> DIDs, out Collection<String> TxMsg)
        {
            // A non-null but empty DIDs still passes this check. The UDS branch then returns
            // success with no messages and sets Comm_SecurityLevel to an empty string.
            if (DiagProtocol == "" || DiagProtocol == null || DIDs == null)
            {
                TxMsg = null;
                return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }
            
            // The next step drops duplicates by DID, keeping the first occurrence, so two
            // parameters sharing one DID produce a single request entry.
            TxMsg = new Collection<String>();

            // 去重
            DIDs = GetOnlyList(DIDs);

            // 按DID拼接成发送指令
            switch (DiagProtocol)
            {
                // Only "UDS" is handled. Any other protocol string returns ProtocolError with
                // TxMsg left as an empty collection.
                case "UDS":
                   Collection<DIDValue> TempPacketDids = new Collection<DIDValue>();
                   Collection<DIDValue> UnPacketDids = new Collection<DIDValue>();
                   // MaxNumberOfDIDPackage is the modulo divisor below, so it must parse as a
                   // nonzero Int16 whenever any DID supports packing. This method does not catch a
                   // conversion exception from a non-numeric value.
                   int PackageNumber = Convert.ToInt16(MaxNumberOfDIDPackage);

                   // DIDs are split on the exact string "true" in PackageSupport. Any other value,
                   // including "True" or empty, sends that DID in a request of its own.
                   foreach (DIDValue dv in DIDs)
                   {
                       if (dv.PackageSupport == "true")
                        {
                            TempPacketDids.Add(dv);
                        }
                       else
                        {
                            UnPacketDids.Add(dv);
                        }
                   }
                   if (TempPacketDids != null)
                   {
                       // Packable DIDs are appended behind one "22", and the message is flushed
                       // every PackageNumber DIDs. For example, PackageNumber 2 with F190, F18C
                       // and F187 gives "22F190F18C" at i = 1, then "22F187" from the remainder
                       // check after the loop.
                       string MsgTemp = "22";
                       for (int i = 0; i < TempPacketDids.Count; i++)
                        {
                            if ((i + 1) % PackageNumber < 0)
                            { continue; }
                            MsgTemp += TempPacketDids[i].DID;
                            if ((i + 1) % PackageNumber == 0)
                            {
                                TxMsg.Add(MsgTemp);
                                MsgTemp = "22";
                                continue;
                            }
                        }
                       // A partial group is added only if at least one DID was appended since the
                       // last flush.
                       if (MsgTemp!="22")
                       {
                           TxMsg.Add(MsgTemp);
                       }
                   }

                    if (UnPacketDids != null)
                   {
                       // Non-packable DIDs follow all packed messages, one request each, in their
                       // original order.
                       for (int i = 0; i< UnPacketDids.Count;i++)
                       {
                           TxMsg.Add("22"+UnPacketDids[i].DID);
                       }
                   }

                    // The level starts from the first DID, where an empty RDSecurityLevel pads to
                    // "00", and then keeps the numerically largest non-empty level, zero-padded to
                    // two digits. For example, levels "1", "3", "" give "01", then "03", and the
                    // empty one is skipped. Every non-empty level must parse as an Int16.
                    string SecurityLevel = "";
                    foreach (DIDValue dv in DIDs)
                    {
                        if (SecurityLevel == "")
                        {
                            SecurityLevel = dv.RDSecurityLevel.PadLeft(2,'0');
                        }
                        if (dv.RDSecurityLevel != "")
                        {
                             if (Convert.ToInt16(dv.RDSecurityLevel) > Convert.ToInt16(SecurityLevel))
                            {SecurityLevel = dv.RDSecurityLevel.PadLeft(2, '0');}
                        }
                    }
                    Comm_SecurityLevel = SecurityLevel;
                    return new ErrorContain();

                default:
                    return new ErrorContain(true,ErrorNumberType.ProtocolError);
            }
        }
        #endregion

        /// <summary>
        /// Driver层定制的接收数据解析CallBack方法
        /// </summary>
        /// <param name="DiagProtocol">诊断协议</param>
        /// <param name="DIDInput">请求DID集合</param>
        /// <param name="RxMsgs">接收到回复数据</param>
        /// <param name="DIDResults">解析后数据OUT</param>
        /// <returns>成功-Err.NoError，失败-Err.ErrorType实体</returns>
        #region Diag_Rx_ReadData
        protected ErrorContain Diag_Rx_ReadData(string DiagProtocol, Collection<DIDValue> DIDInput, Collection<String> RxMsgs, out Collection<DIDValue> DIDResults)
        {
            // DIDInput is not checked here. Its callers pass the list built by A5File_DIDInfo,
            // which is non-null whenever that call succeeds.
            if (DiagProtocol == "" || DiagProtocol == null || RxMsgs == null)
            {
                DIDResults = null;
                return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }

            DIDResults = new Collection<DIDValue>();

            // 解析响应指令
            switch (DiagProtocol)
            {
                case "UDS":
                    // Only responses whose first byte is "62" are scanned. Others, including "7F"
                    // negative responses, contribute nothing, and each rx needs at least two
                    // characters for the Substring.
                    foreach (String rx in RxMsgs)
                    {
                        if (rx.Substring(0, 2) == "62")
                        {
                            // Starting after the service byte, every 4-character window is tried
                            // as a DID. On a match the declared DataLength bytes are cut out and i
                            // jumps past them. For example, rx "62F19001020304" with F190 of
                            // length 2 gives data "0102", i becomes 2+4+4-1 = 9, and the loop
                            // increment lands on 10, the next DID.
                            int i = 2;
                            for (; i < rx.Length - 3; i++)
                            {
                                // The first DIDInput entry carrying this DID supplies the data
                                // length. The loop bound keeps Substring(i, 4) inside rx, and
                                // between matches the window moves one hex character at a time.
                                var data = from p in DIDInput.AsEnumerable() where p.DID == rx.Substring(i, 4) select p;
                                var returnData = data.FirstOrDefault();

                                if (returnData != null)
                                {
                                    DIDValue did = new DIDValue();
                                    did.DID = returnData.DID;
                                    // If fewer characters remain than DataLength bytes need, the
                                    // DID is still recorded, but with null data. The scan still
                                    // jumps by the declared length, which can end the loop.
                                    if (rx.Length - i - 4 < Convert.ToInt16(returnData.DataLength) * 2)
                                    {      
                                            // length check NG
                                            did.DIDData = null;                                          
                                            Logger.Debug("回复指令长度与A5定义不符：" + returnData.DID);
                                    }
                                    else
                                    {
                                          did.DIDData = rx.Substring(i + 4, Convert.ToInt16(returnData.DataLength) * 2);                                        
                                    }

                                    // A DID that appears in several responses is added once per
                                    // appearance; the reordering below uses only the first one.
                                    DIDResults.Add(did);

                                     i = i + 4 + Convert.ToInt16(returnData.DataLength) * 2 - 1;
                                }
                            }
                        }
                    }

                    // Rebuilds the results in DIDInput order with one entry per input, carrying
                    // that input's ParameterID. Inputs with no match keep whatever DIDData they
                    // came in with, so every requested parameter still reaches A5File_Value.
                    Collection<DIDValue> DIDResultList = new Collection<DIDValue>();
                    foreach (DIDValue Item in DIDInput)
                    {
                        DIDValue DIDTmp = new DIDValue();
                        
                        var data = from p in DIDResults.AsEnumerable() where p.DID == Item.DID select p;
                        var returnData = data.FirstOrDefault();

                        if (returnData != null)
                        {
                            DIDTmp.ParameterID = Item.ParameterID;
                            DIDTmp.DID = returnData.DID;
                            DIDTmp.DIDData = returnData.DIDData;
                            DIDResultList.Add(DIDTmp);
                        }
                        else
                        {
                            DIDTmp.ParameterID = Item.ParameterID;
                            DIDTmp.DID = Item.DID;
                            DIDTmp.DIDData = Item.DIDData;
                            DIDResultList.Add(DIDTmp); 
                        }
                    }
                    DIDResults = DIDResultList;
                    return new ErrorContain();



               // Unknown protocols fail with DiagDataInputError here, while Diag_Tx_ReadData
               // reports ProtocolError for the same case.
               default:
                    DIDResults = null;
                   return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }
        }
        #endregion


        /// <summary>
        /// 根据ECU参数生成发送数据
        /// </summary>
        /// <param name="A5FileItem">A5文件信息</param>
        /// <param name="TxMsg">请求参数集合</param>
        /// <param name="SecurityLevel">安全等级</param>
        /// <returns>成功-Err.NoError，失败-Err.ErrorType实体</returns>
        #region Msg_Tx_ReadDataECData
        public ErrorContain Msg_Tx_ReadDataECData(SYMELOR.Application.Definition.A5Item A5FileItem, Collection<ECItem> TxMsg,string SecurityLevel)
        {
            // 判断输入合法性
            #region 判断输入合法性
             if (TxMsg.Count==0)
            {
                TxMsg = null;
                SecurityLevel = null;
                return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }
            if (A5FileItem == null)
            {
                TxMsg = null;
                SecurityLevel = null;
                return new ErrorContain(true,ErrorNumberType.A5FileMissingError);
            }

            Collection<DIDValue> Dids = new Collection<DIDValue>();
            #endregion 

            // Each ECItem is updated in place: its tx becomes "22" plus the parameter's DID when
            // both the parameter and its DID entry exist. No deduplication or packing is done, so
            // two items on one DID get identical requests.
            foreach (ECItem Item in TxMsg)
            {
                var data = from p in A5FileItem.paras.ParameterDictionary where p.ParameterID == Item.PID select p;
                SYMELOR.Application.Definition.Parameter parameter = data.FirstOrDefault();

                if (parameter != null)
                {
                    var didMatches = from p in A5FileItem.didinfo.DIDDictionary where p.DID == parameter.DID select p;
                    SYMELOR.Application.Definition.DIDItem didinfo = didMatches.FirstOrDefault();
                    // A parameter whose DID is missing from the DID dictionary leaves that item's
                    // tx unchanged and does not stop the loop.
                    if (didinfo != null)
                    {
                        Item.tx = "22" + parameter.DID;
                    }
                }
                else
                {
                    // An unknown PID aborts the loop, but items before it already have their tx
                    // set.
                    Logger.Warn("当前定义ECUCode-" + Item.PID + "未定义在A5Parameter中！");
                    return new ErrorContain(true, ErrorNumberType.DiagParameterUndefinedError);
                }
            }

            SecurityLevel = "";

            return new ErrorContain();
        }
        #endregion

        /// <summary>
        /// 读取数据模块，通过A5 File来解析回复数据MSG
        /// </summary>
        /// <param name="A5FileItem">A5文件信息</param>
        /// <param name="RxMsgs">接收到回复数据</param>
        /// <param name="Parameter">解析后数据OUT</param>
        /// <returns>成功-Err.NoError，失败-Err.ErrorType实体</returns>
        #region Msg_Rx_ReadData
        public ErrorContain Msg_Rx_ReadECData(SYMELOR.Application.Definition.A5Item A5FileItem, Collection<ECItem> RxMsgs, out Collection<ParameterValue> Parameter)
        {
            // 判断输入合法性
            #region 判断输入合法性
            if (RxMsgs.Count==0||RxMsgs == null)
            {
                Parameter = null;
                return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }

            if (A5FileItem == null)
            {
                Parameter = null;
                return new ErrorContain(true,ErrorNumberType.A5FileMissingError);
            }
            #endregion

            ErrorContain err;
            Collection<DIDValue> DIDResults = new Collection<DIDValue>();
            Collection<DIDValue> DIDInput = new Collection<DIDValue>();
            DIDValue DIDTmp;

            // 根据参数获取DID信息
            foreach (ECItem Item in RxMsgs)
            {
                DIDTmp = new DIDValue();
                if (Item.rx != null)
                {
                    if (!Item.rx.StartsWith("7F"))
                    {
                        // For a positive response the first 6 characters (one service byte and the
                        // 2-byte DID) are dropped, so "62F1900102" keeps "0102". The DID itself is
                        // taken from the A5 parameter, not from the response.
                        DIDTmp.ParameterID = Item.PID;
                        // FirstOrDefault is dereferenced directly, so the PID must exist in
                        // ParameterDictionary for this line to succeed.
                        DIDTmp.DID = A5FileItem.paras.ParameterDictionary.Where((p) => p.ParameterID == Item.PID).FirstOrDefault().DID;
                        DIDTmp.DIDData = Item.rx.Substring(6, Item.rx.Length - 6);
                        DIDInput.Add(DIDTmp);
                    }
                    else
                    {
                        // A "7F" response is kept whole and flagged negative, so A5File_Value
                        // copies it through as the value instead of decoding it.
                        DIDTmp.ParameterID = Item.PID;
                        DIDTmp.DIDData = Item.rx;
                        DIDTmp.isNegetive = true;
                        DIDInput.Add(DIDTmp);
                    }
                }
            }

            // 解析参数值

            err = A5File_Value(A5FileItem, DIDInput, out Parameter);
            if (err.ErrorOccurred)
            {
                Parameter = null;
                return new ErrorContain(true, err.ReturnCode);
            }


            foreach (ParameterValue pv in Parameter)
            {
                if (pv.Value == null)
                { 
                    // 解析结果为null的跳过
                    continue; 
                }
                // A decoded value starting with "RS" is treated as a discrete name and replaced by
                // the Value of the parameter's discrete entry whose ValueName_Kw equals it. This
                // includes MultiSelBool's fixed "RS-VT-SystemOK". Such names must be listed among
                // that parameter's discrete values for the chained lookup to succeed. Raw "7F"
                // values do not start with "RS" and stay as they are.
                if (pv.Value.StartsWith("RS"))
                {
                    pv.Value = A5FileItem.paras.ParameterDictionary.Where((p) => p.ParameterID.Equals(pv.ParameterID)).FirstOrDefault().DiscretValuesobj.DiscretValueDictionary.Where(x => x.ValueName_Kw == pv.Value).FirstOrDefault().Value;
                }
            }


            return new ErrorContain();
        }
        #endregion

        #region 共通解析方法
        /// <summary>
        /// Converts DID data into at most one ParameterValue per DIDResults entry, in input order.
        /// Entries with null data or flagged negative responses are passed through without A5
        /// lookups; the rest are sliced by GetActrualData and converted according to ConvertType.
        /// </summary>
        public static ErrorContain A5File_Value(SYMELOR.Application.Definition.A5Item A5FileItem, Collection<DIDValue> DIDResults, out Collection<ParameterValue> Parameter)
        {
            // An empty list is treated as an input error, since there would be nothing to decode.
            if (DIDResults.Count == 0)
            {
                Parameter = null;
                return new ErrorContain(true,ErrorNumberType.DiagDataInputError);
            }
            if (A5FileItem == null)
            {
                Parameter = null;
                return new ErrorContain(true,ErrorNumberType.A5FileMissingError);
            }

            Parameter = new Collection<ParameterValue>();

            foreach(DIDValue did in DIDResults)
            {
                if (did.DIDData != null)
                {
                    // Raw data is passed through only when it both starts with "7F" and is flagged
                    // isNegetive. A positive payload that happens to begin with a 7F byte is
                    // decoded normally.
                    if (did.DIDData.StartsWith("7F")&&did.isNegetive)
                    {
                        ParameterValue pv = new ParameterValue();
                        pv.ParameterID = did.ParameterID;
                        pv.Value = did.DIDData;
                        Parameter.Add(pv);
                        continue;
                    }
                }
                else
                {
                    // Null DIDData, for example from a length mismatch in Diag_Rx_ReadData, yields
                    // an entry with a null Value, so the caller still sees the parameter ID.
                    ParameterValue emptyValue = new ParameterValue();
                    emptyValue.ParameterID = did.ParameterID;
                    emptyValue.Value = null;
                    Parameter.Add(emptyValue);
                    continue;
                }

                // A parameter ID missing from the dictionary produces no entry at all.
                var data = from p in A5FileItem.paras.ParameterDictionary.AsEnumerable() where p.ParameterID == did.ParameterID select p;
                SYMELOR.Application.Definition.Parameter returnData = data.FirstOrDefault();

                if (returnData != null)
                {
                    string actualData;

                    // GetActrualData looks up data by the parameter's DID across the whole
                    // DIDResults list, not in the current entry. Parameters sharing a DID
                    // therefore all read the first entry carrying it.
                    if (GetActrualData(returnData, DIDResults, out actualData))
                    {
                        try
                        {
                            // A ConvertType outside these eight cases adds nothing for the
                            // parameter. HEX and BCD both return the sliced hex string unchanged.
                            switch (returnData.ConvertType)
                            {
                                case "ASCII":
                                    ParameterValue asciiValue = new ParameterValue();
                                    asciiValue.ParameterID = returnData.ParameterID;
                                    asciiValue.Value = CalcASCIIValue(actualData, returnData.ParameterID);
                                    Parameter.Add(asciiValue);
                                    break;

                                case "HEX":
                                    ParameterValue hexValue = new ParameterValue();
                                    hexValue.ParameterID = returnData.ParameterID;
                                    hexValue.Value = actualData;
                                    Parameter.Add(hexValue);
                                    break;

                                case "BCD":
                                    ParameterValue bcdValue = new ParameterValue();
                                    bcdValue.ParameterID = returnData.ParameterID;
                                    bcdValue.Value = actualData;
                                    Parameter.Add(bcdValue);
                                    break;

                                case "UNM":
                                    ParameterValue unmValue = new ParameterValue();
                                    unmValue.ParameterID = returnData.ParameterID;
                                    // Only UNM and SNM carry the unit name along with the value.
                                    unmValue.Unit_Kw = returnData.UnitName_Kw;
                                    // The five-argument CalcUNMValue has no try/catch. A non-hex
                                    // slice, or one longer than 8 hex digits (too large for
                                    // UInt32), throws into the catch below.
                                    unmValue.Value = CalcUNMValue(actualData, returnData.Factor, returnData.Offset, returnData.DecimalNumber, returnData.DiscretValuesobj);
                                    Parameter.Add(unmValue);
                                    break;

                                case "SNM":
                                    ParameterValue snmValue = new ParameterValue();
                                    snmValue.ParameterID = returnData.ParameterID;
                                    snmValue.Unit_Kw = returnData.UnitName_Kw;
                                    snmValue.Value = CalcSNMValue(actualData, returnData.Factor, returnData.Offset, returnData.DecimalNumber, returnData.DiscretValuesobj);
                                    Parameter.Add(snmValue);
                                    break;

                                case "DATE":
                                    ParameterValue dateValue = new ParameterValue();
                                    dateValue.ParameterID = returnData.ParameterID;
                                    dateValue.Value = CalcDATEValue(actualData, returnData.ParameterID);
                                    Parameter.Add(dateValue);
                                    break;

                                case "TIME":
                                    ParameterValue timeValue = new ParameterValue();
                                    timeValue.ParameterID = returnData.ParameterID;
                                    timeValue.Value = CalcTIMEValue(actualData, returnData.ParameterID);
                                    Parameter.Add(timeValue);
                                    break;

                                case "MCB":
                                    ParameterValue mcbValue = new ParameterValue();
                                    mcbValue.ParameterID = returnData.ParameterID;
                                    mcbValue.Value = CalcMCBValue(actualData, returnData.BitMask, returnData.DiscretValuesobj);
                                    Parameter.Add(mcbValue);
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                                // Conversion exceptions are caught per parameter, so one bad value
                                // does not stop the remaining entries; the parameter ID is logged
                                // at debug level.
                                ParameterValue emptyValue = new ParameterValue();
                                emptyValue.ParameterID = returnData.ParameterID;
                                emptyValue.Value = null;

                                Logger.Debug("回复指令错误：" + returnData.ParameterID);
                        }
                        
                    }
                    else
                    {
                        // GetActrualData returned false (null data, no entry for the DID, or a
                        // slice outside the data), so the parameter is reported with a null value.
                        ParameterValue emptyValue = new ParameterValue();
                        emptyValue.ParameterID = returnData.ParameterID;
                        emptyValue.Value = null;

                        Logger.Debug("参数非法，解析为空：" + emptyValue.ParameterID);

                        Parameter.Add(emptyValue);
                    }
                }
            }
            return new ErrorContain();
        }
        #endregion

        #region 获取DID信息
        /// <summary>
        /// Maps each requested parameter ID to its DID definition, copying length, read security
        /// level and packing flag. IDs with no parameter or no DID entry are skipped silently, and
        /// duplicate IDs give duplicate entries.
        /// </summary>
        public static ErrorContain A5File_DIDInfo(SYMELOR.Application.Definition.A5Item A5FileItem, Collection<String> ParameterIDs, out Collection<DIDValue> DIDs)
        {
            DIDs = new Collection<DIDValue>();

            if (A5FileItem == null)
            {
                DIDs = null;
                return new ErrorContain(true,ErrorNumberType.A5FileMissingError);
            }

            // Any exception in the lookups, such as one from a null ParameterIDs, becomes
            // DiagParameterDefinitionError with DIDs null.
            try
            {
                foreach (String pid in ParameterIDs)
                {
                    var PID = from p in A5FileItem.paras.ParameterDictionary.AsEnumerable() where p.ParameterID == pid select p;
                    SYMELOR.Application.Definition.Parameter parameter = PID.FirstOrDefault();

                    if (parameter != null)
                    {
                        var data = from p in A5FileItem.didinfo.DIDDictionary.AsEnumerable() where p.DID == parameter.DID select p;
                        SYMELOR.Application.Definition.DIDItem didinfo = data.FirstOrDefault();
                        if (didinfo != null)
                        {
                            DIDValue dv = new DIDValue();
                            dv.DID = didinfo.DID;
                            dv.DataLength = didinfo.DataLength;
                            dv.RDSecurityLevel = didinfo.RDSecurityLevel;
                            dv.PackageSupport = didinfo.PackageSupport;
                            dv.ParameterID = pid;
                            DIDs.Add(dv);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DIDs = null;
                return new ErrorContain(true,ErrorNumberType.DiagParameterDefinitionError);
            }
            // Success requires at least one resolved ID, so the Tx and Rx paths never continue
            // with an empty DID list.
            if (DIDs.Count == 0)
            {
                DIDs = null;
                return new ErrorContain(true,ErrorNumberType.DiagParameterDefinitionError);
            }

            return new ErrorContain();
        }
        #endregion 

        #region
        /// <summary>
        /// 获取真实数据
        /// </summary>
        /// <param name="inPara"></param>
        /// <param name="DIDs"></param>
        /// <param name="ActData"></param>
        /// <returns></returns>
        private static bool GetActrualData(SYMELOR.Application.Definition.Parameter inPara, Collection<DIDValue> DIDs, out string ActData)
        {
            // ByteStartPosition is 1-based, and both position and length are in bytes, doubled to
            // hex characters. For example, DIDData "0A1B2C3D" with start 2 and length 2 gives
            // Substring(2, 4) = "1B2C".
            try
            {
                // The list is searched by the parameter's DID, and only the first hit is used.
                var data = from p in DIDs.AsEnumerable() where p.DID == inPara.DID select p;
                DIDValue did = data.FirstOrDefault();

                if (did != null)
                {
                    if (did.DIDData == null)
                    {
                        ActData = null;
                        return false;
                    }

                    ActData = did.DIDData.Substring((Convert.ToInt16(inPara.ByteStartPosition) - 1) * 2, Convert.ToInt16(inPara.ByteLenth) * 2);

                    // Byte order is changed only for little-endian parameters of at least two
                    // bytes, since a single byte has nothing to reorder.
                    if (inPara.LittleEndian == "true" && (ActData.Length / 2) >= 2)
                    {
                        ActData = SYMELOR.Support.Utilty.Data.DataTypes.LittleEndtion(ActData);
                    }

                    // The bit mask is applied here only for UNM and SNM parameters with a
                    // non-empty mask, and only while the slice still holds exactly ByteLenth
                    // bytes. MCB masks are applied later by CalcMCBValue instead.
                    if ((inPara.ConvertType == "UNM" || inPara.ConvertType == "SNM") && inPara.BitMask != "" && Convert.ToInt16(inPara.ByteLenth) == ActData.Length / 2)
                        ActData = SYMELOR.Support.Utilty.Data.DataTypes.GetMaskData(ActData, inPara.BitMask);

                    return true;
                }
                else
                {
                    Logger.Debug("参数解析错误（A5中缺少参数定义）：" + inPara.ParameterID);
                    ActData = null;
                    return false;

                }
            }
            catch
            {
                // Any exception, for example a slice past the end of short data or a non-numeric
                // position, returns false, so the caller records a null value.
                Logger.Debug("参数解析错误：" + inPara.ParameterID);
                ActData = null;
                return false;
            }
        }
        
        /// <summary>
        /// 判断为唯一，如果为唯一则返回
        /// </summary>
        /// <param name="inDIDList"></param>
        /// <returns></returns>
        protected Collection<DIDValue> GetOnlyList(Collection<DIDValue> inDIDList)
        {
            // Keeps the first item for each DID and preserves order. Each item rescans the result
            // list, so the cost grows with the square of the list size.
            Collection<DIDValue> result = new Collection<DIDValue>();
            foreach (var item in inDIDList)
            {
                var data = from p in result.AsEnumerable() where p.DID == item.DID select p; 
                if (data.FirstOrDefault() == null)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        #endregion
       
        #region 原有Library定义
        /// <summary>
        /// Parameter definitions from the A5 file, including DID length information
        /// </summary>
        /// <param name="A5FileItem">A5 file information</param>
        /// <param name="inParameterIDList">Parameter ID(Collection)</param>
        /// <param name="ParameterItems">Parameter definitions OUT</param>
        /// <returns></returns>
        public ErrorContain GetParameterDef(SYMELOR.Application.Definition.A5Item A5FileItem, 
                                    Collection<string> inParameterIDList,
                                    out Collection<ParameterItem> ParameterItems)
        {
            // Builds one ParameterItem per known parameter ID, copying the A5 fields that
            // Msg_Rx_LiveData needs. Unknown IDs are skipped and the method always returns
            // success, so a missing ID shows only as a shorter list.
            ParameterItems = new Collection<ParameterItem>();
            ParameterItem pi;
            SYMELOR.Application.Definition.DIDItem didItem;
            foreach (var item in inParameterIDList)
            {
                var data = from p in A5FileItem.paras.ParameterDictionary.AsEnumerable() where p.ParameterID == item select p;
                SYMELOR.Application.Definition.Parameter para = data.FirstOrDefault();

                if (para != null)
                {
                    pi = new ParameterItem();
                    pi.parameterID = item;
                    pi.paranameKw = para.ParaName_Kw;
                    pi.did = para.DID;
                    pi.length = para.ByteLenth;
                    pi.mask = para.BitMask;
                    pi.datatype = para.ConvertType;
                    pi.fator = para.Factor;
                    pi.offset = para.Offset;
                    pi.startpos = para.ByteStartPosition;
                    pi.decimeal = para.DecimalNumber;
                    pi.littleendition = para.LittleEndian;
                    if (para.DiscretValuesobj != null)
                    {
                        pi.DiscretValuesobj = para.DiscretValuesobj;
                    }
                    // didlen, the full DID data length, is assigned only when the DID exists in
                    // the DID dictionary. Msg_Rx_LiveData relies on it to cut the item's data.
                    var datatemp = from p in A5FileItem.didinfo.DIDDictionary.AsEnumerable() where p.DID == para.DID select p;
                    didItem = datatemp.FirstOrDefault();
                    if (didItem != null)
                    {
                        pi.didlen = didItem.DataLength;
                    }
                    ParameterItems.Add(pi);
                }

            }

            ErrorContain err = new ErrorContain();
            return err;
        }
        /// <summary>
        /// Common method for Get Realtime Data
        /// </summary>
        /// <param name="ParameterItems">parameter items to fill(Collection)</param>
        /// <param name="RxMsgs">Receive Msg per step</param>
        /// <returns></returns>
        public ErrorContain Msg_Rx_LiveData(Collection<ParameterItem> ParameterItems, Collection<String> RxMsgs)
        {
            // Writes diddata and value into the given items in place and always returns success.
            // Each item is searched for in every message, so a later message carrying the same DID
            // overwrites the earlier value.
            string tempOri;
            foreach (ParameterItem item in ParameterItems)
            {
                tempOri = null;
                foreach (String Msg in RxMsgs)
                {
                    // Only positive "62" responses are scanned, with the same 4-character window
                    // walk as Diag_Rx_ReadData.
                    if (Msg.Substring(0, 2) == "62")
                    {
                        int i = 2;
                        for (; i < Msg.Length - 3; i++)
                        {
                            if (item.did == Msg.Substring(i, 4))
                            {
                                try
                                {
                                    // didlen bytes are taken as the whole DID data; startpos
                                    // (1-based) and length, both in bytes, then pick this
                                    // parameter's slice. For example, didlen 4 on "0A1B2C3D" with
                                    // startpos 3 and length 1 gives Substring(4, 2) = "2C".
                                    item.diddata = Msg.Substring(i + 4, Convert.ToInt16(item.didlen) * 2);
                                    tempOri = item.diddata.Substring((Convert.ToInt16(item.startpos) - 1) * 2, Convert.ToInt16(item.length) * 2);
                                    if (item.littleendition == "true" && !(tempOri.Length / 2 < 2))
                                    {
                                        tempOri = SYMELOR.Support.Utilty.Data.DataTypes.LittleEndtion(tempOri);
                                    }

                                    if ((item.datatype == "UNM" || item.datatype == "SNM")
                                        && item.mask != ""
                                        && Convert.ToInt16(item.length) == tempOri.Length / 2)
                                    {
                                        tempOri = SYMELOR.Support.Utilty.Data.DataTypes.GetMaskData(tempOri, item.mask);
                                    }

                                    switch (item.datatype)
                                    {
                                        case "ASCII":
                                            item.value = CalcASCIIValue(tempOri, item);
                                            break;
                                        case "HEX":
                                            item.value = tempOri;
                                            break;
                                        case "BCD":
                                            item.value = tempOri;
                                            break;
                                        case "UNM":
                                            item.value = CalcUNMValue(tempOri, item);
                                            break;
                                        case "SNM":
                                            item.value = CalcSNMValue(tempOri, item);
                                            break;
                                        case "DATE":
                                            item.value = CalcDATEValue(tempOri, item);
                                            break;
                                        case "TIME":
                                            item.value = CalcTIMEValue(tempOri, item);
                                            break;
                                        case "MCB":
                                            item.value = CalcMCBValue(tempOri, item);
                                            break;
                                    }
                                }
                                catch
                                {
                                    // A slice or conversion failure leaves the item's previous
                                    // value in place and is logged as a warning with the DID and
                                    // parameter.
                                    Logger.Warn("数据解析错误[" + item.did + "|" + item.parameterID + item.paranameKw + "]");
                                }

                                // Skips the rest of this DID's data so its bytes are not read as
                                // another DID; the loop increment supplies the final +1.
                                i = i + 4 + Convert.ToInt16(item.didlen) * 2 - 1;
                            }
                        }
                    }
                }
            }
            return new ErrorContain();
        }

        #region
        /// <summary>
        /// MCB数据类型解析
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inPara"></param>
        /// <returns></returns>
        protected static string CalcMCBValue(string inData, ParameterItem inPara)
        {
            // Cnt is the mask length in bytes. Data and mask are both expanded with that size, so
            // MultiSelBool can compare them position by position as "0" and "1" characters.
            int Cnt = inPara.mask.Length / 2;

            string MCBinData = SYMELOR.Support.Utilty.Data.DataTypes.StrToBin(inData, Cnt);
            string MCBBitMask = SYMELOR.Support.Utilty.Data.DataTypes.StrToBin(inPara.mask, Cnt);
            return MultiSelBool(MCBinData, MCBBitMask, inPara);
        }

        /// <summary>
        /// Calculate for UNM Type
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inPara"></param>
        /// <returns></returns>
        protected static string CalcUNMValue(string inData, ParameterItem inPara)
        {
            // The raw number is the slice read as unsigned hex, at most 8 digits. Discrete values
            // are tried first against the raw number, then against the scaled number rounded to an
            // integer; only then is the scaled number formatted. For example, "00C8" is 200, and
            // with factor 0.5 and offset -40 the scaled value is 60.
            string Value = null;
            SYMELOR.Application.Definition.DiscretValue rawMatch, scaledMatch;
            decimal scaledValue;
            try
            {
                if (inPara.DiscretValuesobj != null)
                {
                    var data_UNMTrue = from p in inPara.DiscretValuesobj.DiscretValueDictionary.AsEnumerable()
                                       where p.Value == Convert.ToUInt32(inData, 16).ToString() select p;
                    rawMatch = data_UNMTrue.FirstOrDefault();
                    if (rawMatch != null)
                    {
                        Value = rawMatch.ValueName_Kw;
                    }
                    else
                    {
                        decimal valuetemp = decimal.Parse(Convert.ToUInt32(inData, 16).ToString()) * decimal.Parse(inPara.fator) + decimal.Parse(inPara.offset);

                        // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves
                        // going to the even neighbour, so 60.5 matches "60" and 61.5 matches "62".
                        var data_UNMTrue1 = from p in inPara.DiscretValuesobj.DiscretValueDictionary.AsEnumerable()
                                           where p.Value == Convert.ToInt32(valuetemp).ToString() select p;

                        scaledMatch = data_UNMTrue1.FirstOrDefault();
                        if (scaledMatch != null)
                        {
                            Value = scaledMatch.ValueName_Kw;
                        }
                        else
                        {

                            // A non-empty decimeal sets the number of decimal places; otherwise
                            // GetDefaultNumCount derives the count from the factor string.
                            if (inPara.decimeal != "")
                            {
                                Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(valuetemp, inPara.decimeal);
                            }
                            else
                            {
                                Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(valuetemp, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(inPara.fator));
                            }
                        }
                    }       
                }
                else
                {
                    scaledValue = decimal.Parse(Convert.ToUInt32(inData, 16).ToString()) * SYMELOR.Support.Utilty.Data.DataTypes.StrToDecimal(inPara.fator) + decimal.Parse(inPara.offset);
                    if (inPara.decimeal != "")
                    {
                        Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, inPara.decimeal);
                    }
                    else
                    {
                        Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(inPara.fator));
                    }
                }
                return Value;
            }
            catch
            {
                // Any parse or conversion failure returns null after logging the parameter ID.
                Logger.Debug("参数解析错误：" + inPara.parameterID);
                return null;
            }
        }

        /// <summary>
        /// Calculate Value for SNM
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inPara"></param>
        /// <returns></returns>
        protected static string CalcSNMValue(string inData, ParameterItem inPara)
        {
            string Value = null;
            SYMELOR.Application.Definition.DiscretValue rawMatch, scaledMatch;
            decimal scaledValue;
            // GetSNMValue runs before the try block, so an exception from it reaches the caller
            // instead of producing null.
            long TempValue = SYMELOR.Support.Utilty.Data.DataTypes.GetSNMValue(inData);

            try
            {
                // Follows the same three-step order as CalcUNMValue (raw match, scaled match,
                // formatted number), starting from the signed value GetSNMValue returns.
                if (inPara.DiscretValuesobj != null)
                {

                    var data_SNMTrue = from p in inPara.DiscretValuesobj.DiscretValueDictionary.AsEnumerable()
                                       where p.Value == TempValue.ToString() select p;
                    rawMatch = data_SNMTrue.FirstOrDefault();
                    if (rawMatch != null)
                    {
                        Value = rawMatch.ValueName_Kw;
                    }
                    else
                    {
                        decimal tempvalue1 = TempValue * decimal.Parse(inPara.fator) + decimal.Parse(inPara.offset);

                        var data_SNMTrue1 = from p in inPara.DiscretValuesobj.DiscretValueDictionary.AsEnumerable()
                                            where p.Value == Convert.ToInt32(tempvalue1).ToString() select p;

                        scaledMatch = data_SNMTrue1.FirstOrDefault();
                        if (scaledMatch != null)
                        {
                            Value = scaledMatch.ValueName_Kw;
                        }
                        else
                        {
                            if (inPara.decimeal != "")
                            {
                                Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(tempvalue1, inPara.decimeal);
                            }
                            else
                            {
                                Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(tempvalue1, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(inPara.fator));
                            }
                        }
                    }

                }
                else
                {
                    scaledValue = TempValue * decimal.Parse(inPara.fator) + decimal.Parse(inPara.offset);
                    if (inPara.decimeal != "")
                    {
                        Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, inPara.decimeal);
                    }
                    else
                    {
                        Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(inPara.fator));
                    }
                }

                return Value;
            }
            catch
            {
                Logger.Debug("参数解析错误：" + inPara.parameterID);
                return null;
            }
        }
        /// <summary>
        /// Calculate Value for TIME
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inPara"></param>
        /// <returns></returns>
        protected static string CalcTIMEValue(string inData, ParameterItem inPara)
        {
            // Exactly 3 bytes (6 hex characters) are expected; other lengths are logged and give
            // null.
            if (inData.Length / 2 != 3)
            {
                Logger.Debug("回复指令长度错误：" + inPara.parameterID);
                return null;
            }
            else
                return SYMELOR.Support.Utilty.Data.DataTypes.TimeFormat(inData);
        }
        /// <summary>
        /// Calculate Value for DATE
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inPara"></param>
        /// <returns></returns>
        protected static string CalcDATEValue(string inData, ParameterItem inPara)
        {
            // Exactly 3 bytes are expected, as for TIME; other lengths are logged and give null.
            if (inData.Length / 2 != 3)
            {
                Logger.Debug("回复指令长度错误：" + inPara.parameterID);
                return null;
            }
            else
                return SYMELOR.Support.Utilty.Data.DataTypes.DateFormat(inData);
        }
        /// <summary>
        /// Calculate Value for ASCII
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inPara"></param>
        /// <returns></returns>
        protected static string CalcASCIIValue(string inData, ParameterItem inPara)
        {
            try
            {
                // Conversion failures are caught and logged, giving null instead of an exception.
                return SYMELOR.Support.Utilty.Data.DataTypes.StrToASCII(inData);
            }
            catch
            {
                Logger.Debug("参数解析错误：" + inPara.parameterID);
                return null;
            }
        }
        /// <summary>
        /// Calculate for MCB Type
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inBitMask"></param>
        /// <param name="inPara"></param>
        /// <returns></returns>
        protected static string MultiSelBool(string inData, string inBitMask, ParameterItem inPara)
        {
            // j counts the set mask bits, so the k-th set bit maps to the k-th discrete entry
            // whatever its bit position. For example, mask "0101" with data "0111" checks
            // positions 1 and 3; both are set in the data, giving entries 0 and 1 joined as "A;B".
            string strKw = null;
            int DCNT = inBitMask.Length; //mask中共有多少bit位

            for (int j = 0, i = 0; i < inBitMask.Length; i++)
            {
                if (inBitMask.Substring(i, 1) != "0")//bit位是"1"有效
                {
                    j++;
                    if (inData.Substring(i, 1) == "1")//数据对应的bit位也是"1"才算有效
                    {
                        if (strKw == null)
                        {
                            // The discrete list must be non-null and hold at least as many entries
                            // as there are set mask bits up to the last one hit.
                            strKw = inPara.DiscretValuesobj.DiscretValueDictionary[j - 1].ValueName_Kw;
                        }
                        else
                        {
                            strKw = strKw + ";" + inPara.DiscretValuesobj.DiscretValueDictionary[j - 1].ValueName_Kw;
                        }

                    }
                }
            }
            // When no masked bit is set in the data, the fixed "RS-VT-SystemOK" string is returned
            // instead of null.
            if (strKw == null)
            {
                return "RS-VT-SystemOK";
            }
            else
            {
                return strKw;

            }
        }

        /// <summary>
        /// Request messages for the OBD PIDs
        /// </summary>
        /// <param name="obdItem">OBD item</param>
        /// <param name="TxMsg">request messages OUT</param>
        /// <returns></returns>
        public ErrorContain Msg_Tx_ReadOBDData(SYMELOR.Application.Definition.OBDItem obdItem,
            out Collection<string> TxMsg)
        {
            if (obdItem == null)
            {
                TxMsg = null;
                return new ErrorContain(true, ErrorNumberType.A5FileMissingError);
            }

            #region 根据参数组装DID信息
            // Each request is the service ID followed by the PID, added only once even when
            // several PID items share it. For example, ServiceID "01" with PID "0C" gives "010C".
            TxMsg = new Collection<string>();
            foreach (SYMELOR.Application.Definition.PIDItem PIDItem in obdItem.PIDItems)
            {
                if (!TxMsg.Contains(PIDItem.ServiceID + PIDItem.PID))
                {
                    TxMsg.Add(PIDItem.ServiceID + PIDItem.PID);
                }
            } 
            #endregion

            return new ErrorContain();
        }
         /// <summary>
        /// 解析OBD回复数据
        /// </summary>
        /// <param name="obdItem"></param>
        /// <param name="RxData"></param>
        /// <param name="obdDatas"></param>
        /// <returns></returns>
        public ErrorContain Msg_Rx_ReadOBDData(SYMELOR.Application.Definition.OBDItem obdItem, 
            Collection<string> RxData, string lang,
            out Collection<ParameterValue> obdDatas)
        {
            // For each PID item the first matching response is decoded. Items with no response or
            // an unhandled service ID add nothing, a failure for one item is logged without
            // stopping the others, and the method always returns success.
            obdDatas = new Collection<ParameterValue>();
            string rx;
            string data;
            foreach (SYMELOR.Application.Definition.PIDItem pid in obdItem.PIDItems)
            {
                try
                {
                    rx = string.Empty;
                    data = string.Empty;
                    // Service 09 responses start with "49" and the PID, and data normally begins
                    // after three bytes. A 52-character response for PID "1C" is instead read from
                    // the fourth character, after two bytes.
                    if (pid.ServiceID.Equals("09"))
                    {
                        // Any response shorter than 4 characters makes Substring throw, which the
                        // catch below logs for this PID item.
                        rx = RxData.Where(p => p.StartsWith("49") && p.Substring(2, 2) == pid.PID).FirstOrDefault();
                        if (rx != null)
                        {
                            if (rx.Length == 52 && pid.PID == "1C")
                            {
                                data = rx.Substring(4, rx.Length - 4);
                            }
                            else
                            {
                                data = rx.Substring(6, rx.Length - 6);
                            }
                            obdDatas.Add(getOBDData( data, pid));
                        }
                    }
                    else if (pid.ServiceID.Equals("01"))
                    {
                        // Service 01 responses start with "41" plus the PID, and the data follows
                        // those two bytes.
                        rx = RxData.Where(p => p.StartsWith("41") && p.Substring(2, 2) == pid.PID).FirstOrDefault();
                        if (rx != null)
                        {
                            data = rx.Substring(4, rx.Length - 4);
                            obdDatas.Add(getOBDData(data, pid));
                        }
                    }
                    else if (pid.ServiceID.Equals("22"))
                    {
                        // Service 22 responses are matched only on characters 2 to 5 against the
                        // 4-character PID, without checking the first byte; data starts after
                        // those three bytes.
                        rx = RxData.Where(p => p.Substring(2, 4) == pid.PID).FirstOrDefault();
                        if (rx != null)
                        {
                            data = rx.Substring(6, rx.Length - 6);
                            obdDatas.Add(getOBDData(data, pid));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("参数解析错误：" + ex.ToString());
                    Logger.Error("\r\n");
                    Logger.Error("错误参数：" + pid.ParaID + "-" + pid.PID + "-" + pid.PIDName_Kw);
                }
            }
            ErrorContain err = new ErrorContain();
            return err;
        }

        /// <summary>
        /// obd 解析unm和snm
        /// </summary>
        /// <param name="rx"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        private ParameterValue getOBDData(string rx, SYMELOR.Application.Definition.PIDItem pid)
        {
            ParameterValue pv = new ParameterValue();

            try
            {
                // ByteStartPosition is 1-based and counted in bytes. For example, start 2 and
                // length 1 on "0A1B2C" gives Substring(2, 2) = "1B".
                string tempOri = rx.Substring((Convert.ToInt16(pid.ByteStartPosition) - 1) * 2, Convert.ToInt16(pid.ByteLength) * 2);
                pv.ParameterID = pid.ParaID;
                pv.Parameter_Kw = pid.PIDName_Kw;
                pv.Unit_Kw = pid.Unit_Kw;

                SYMELOR.Application.Definition.Parameter para = new SYMELOR.Application.Definition.Parameter();
                para.DID = pid.PID;

                // Only UNM and SNM are converted, without discrete values; any other type leaves
                // Value null.
                switch (pid.ConvertType)
                {
                    case "UNM":
                        pv.Value = CalcUNMValue(tempOri, pid.Scaling, pid.Offset, pid.DecimalNumber, null);
                        break;
                    case "SNM":
                        pv.Value = CalcSNMValue(tempOri, pid.Scaling, pid.Offset, pid.DecimalNumber, null);
                        break;
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("参数解析错误：" + ex.ToString());
                Logger.Debug("错误参数：" + pid.ParaID + "-" + pid.PID + "-" + pid.PIDName_Kw);
            }
            // For PID B095 the exact formatted strings "65535.0" and "65534.0" become "Error" and
            // "Init". A null Value, such as one left by a failed conversion, is skipped.
            if (pid.PID.Equals("B095") && pv.Value != null)
            {
                if (pv.Value.Equals("65535.0"))
                {
                    pv.Value = "Error";
                }
                else if (pv.Value.Equals("65534.0"))
                {
                    pv.Value = "Init";
                }
            }
            return pv;
        }
        #endregion

        #region 共通解析函数

        #region obd 解析

        /// <summary>
        /// Calculate for UNM Type
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="fator"></param>
        /// <param name="offset"></param>
        /// <param name="dec"></param>
        /// <param name="indvs"></param>
        /// <returns></returns>
        protected static string CalcUNMValue(string inData, string fator, string offset, string dec, SYMELOR.Application.Definition.DiscretValues indvs)
        {
            // Same three-step order as the ParameterItem overload, but without a try/catch, so
            // parse or overflow errors reach the caller; A5File_Value and getOBDData both catch
            // them.
            string Value = null;

            // calc discrvalues
            if (indvs != null)
            {
                SYMELOR.Application.Definition.DiscretValue rawMatch = indvs.DiscretValueDictionary.AsEnumerable().Where(p => p.Value == Convert.ToInt32(inData, 16).ToString()).FirstOrDefault();

                if (rawMatch != null)
                {
                    Value = rawMatch.ValueName_Kw;
                }
                else
                {
                    // The scaled value is raw times factor plus offset. For example, raw 0x64 =
                    // 100 with factor 0.1 and offset 0 gives 10.0, which is matched against
                    // discrete entries as "10".
                    decimal valuetemp = decimal.Parse(Convert.ToUInt32(inData, 16).ToString()) * SYMELOR.Support.Utilty.Data.DataTypes.StrToDecimal(fator) + decimal.Parse(offset);

                    SYMELOR.Application.Definition.DiscretValue scaledMatch = indvs.DiscretValueDictionary.AsEnumerable().Where(p => p.Value == Convert.ToInt32(valuetemp).ToString()).FirstOrDefault();
                    if (scaledMatch != null)
                    {
                        Value = scaledMatch.ValueName_Kw;
                    }
                    else
                    {
                        if (dec != "")
                        {
                            Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(valuetemp, dec);
                        }
                        else
                        {
                            Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(valuetemp, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(fator));
                        }
                    }
                }

            }
            else
            {
                decimal scaledValue = decimal.Parse(Convert.ToUInt32(inData, 16).ToString()) * SYMELOR.Support.Utilty.Data.DataTypes.StrToDecimal(fator) + decimal.Parse(offset);
                if (dec != "")
                {
                    Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, dec);
                }
                else
                {
                    Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(fator));
                }
            }
            return Value;
        }

        /// <summary>
        /// Calculate Value for SNM
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="fator"></param>
        /// <param name="offset"></param>
        /// <param name="dec"></param>
        /// <param name="indvs"></param>
        /// <returns></returns>
        protected static string CalcSNMValue(string inData, string fator, string offset, string dec, SYMELOR.Application.Definition.DiscretValues indvs)
        {
            string Value = null;
            // GetSNMValue gives the signed raw value. Discrete values are matched on it first,
            // then on the scaled value rounded to an integer, as in CalcUNMValue.
            long TempValue = SYMELOR.Support.Utilty.Data.DataTypes.GetSNMValue(inData);
            if (indvs != null)
            {
                SYMELOR.Application.Definition.DiscretValue rawMatch = indvs.DiscretValueDictionary.AsEnumerable().Where(p => p.Value == TempValue.ToString()).FirstOrDefault();
                if (rawMatch != null)
                {
                    Value = rawMatch.ValueName_Kw;
                }
                else
                {
                    decimal tempvalue = TempValue * SYMELOR.Support.Utilty.Data.DataTypes.StrToDecimal(fator) + decimal.Parse(offset);

                    SYMELOR.Application.Definition.DiscretValue scaledMatch = indvs.DiscretValueDictionary.AsEnumerable().Where(p => p.Value == Convert.ToInt32(tempvalue).ToString()).FirstOrDefault();
                    if (scaledMatch != null)
                    {
                        Value = scaledMatch.ValueName_Kw;
                    }
                    else
                    {
                        if (dec != "")
                        {
                            Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(tempvalue, dec);
                        }
                        else
                        {
                            Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(tempvalue, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(fator));
                        }
                    }
                }
            }
            else
            {
                decimal scaledValue = TempValue * SYMELOR.Support.Utilty.Data.DataTypes.StrToDecimal(fator) + decimal.Parse(offset);
                if (dec != "")
                {
                    Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, dec);
                }
                else
                {
                    Value = SYMELOR.Support.Utilty.Data.DataTypes.InvertNumDec(scaledValue, SYMELOR.Support.Utilty.Data.DataTypes.GetDefaultNumCount(fator));
                }
            }
            return Value;
        }

        /// <summary>
        /// Calculate for MCB Type
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="bitmask"></param>
        /// <param name="indvs"></param>
        /// <returns></returns>
        protected static string CalcMCBValue(string inData, string bitmask, SYMELOR.Application.Definition.DiscretValues indvs)
        {
            // Same expansion as the ParameterItem overload, with the mask and discrete list passed
            // straight from the A5 parameter.
            int Cnt = bitmask.Length / 2;

            string MCBinData = SYMELOR.Support.Utilty.Data.DataTypes.StrToBin(inData, Cnt);
            string MCBBitMask = SYMELOR.Support.Utilty.Data.DataTypes.StrToBin(bitmask, Cnt);
            return MultiSelBool(MCBinData, MCBBitMask, indvs);
        }

        /// <summary>
        /// Calculate for MCB Type
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inBitMask"></param>
        /// <param name="indvs"></param>
        /// <returns></returns>
        protected static string MultiSelBool(string inData, string inBitMask, SYMELOR.Application.Definition.DiscretValues indvs)
        {
            // Same selection as the ParameterItem overload: the k-th set mask bit picks discrete
            // entry k-1, and indvs must be non-null whenever any masked data bit is set.
            string strKw = null;
            int DCNT = inBitMask.Length; //mask中共有多少bit位

            for (int j = 0, i = 0; i < inBitMask.Length; i++)
            {
                if (inBitMask.Substring(i, 1) != "0")//bit位是"1"有效
                {
                    j++;
                    if (inData.Substring(i, 1) == "1")//数据对应的bit位也是"1"才算有效
                    {
                        if (strKw == null)
                        {
                            strKw = indvs.DiscretValueDictionary[j - 1].ValueName_Kw;
                        }
                        else
                        {
                            strKw = strKw + ";" + indvs.DiscretValueDictionary[j - 1].ValueName_Kw;
                        }

                    }
                }
            }
            if (strKw == null)
            {
                return "RS-VT-SystemOK";
            }
            else
            {
                return strKw;

            }
        }

        /// <summary>
        /// Calculate Value for TIME
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="parameterID"></param>
        /// <returns></returns>
        protected static string CalcTIMEValue(string inData, string parameterID)
        {
            // Exactly 3 bytes are expected; other lengths are logged with the parameter ID and
            // give null.
            if (inData.Length / 2 != 3)
            {
                Logger.Debug("回复指令长度错误：" + parameterID);
                return null;
            }
            else
                return SYMELOR.Support.Utilty.Data.DataTypes.TimeFormat(inData);
        }
        /// <summary>
        /// Calculate Value for DATE
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="parameterID"></param>
        /// <returns></returns>
        protected static string CalcDATEValue(string inData, string parameterID)
        {
            // Exactly 3 bytes are expected; other lengths are logged with the parameter ID and
            // give null.
            if (inData.Length / 2 != 3)
            {
                Logger.Debug("回复指令长度错误：" + parameterID);
                return null;
            }
            else
                return SYMELOR.Support.Utilty.Data.DataTypes.DateFormat(inData);
        }
        /// <summary>
        /// Calculate Value for ASCII
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="parameterID"></param>
        /// <returns></returns>
        protected static string CalcASCIIValue(string inData, string parameterID)
        {
            try
            {
                // Conversion failures are caught and logged with the parameter ID, giving null.
                return SYMELOR.Support.Utilty.Data.DataTypes.StrToASCII(inData);
            }
            catch
            {
                Logger.Debug("参数解析错误：" + parameterID);
                return null;
            }
        }
        #endregion
        #endregion
        #endregion




    }
    
}
