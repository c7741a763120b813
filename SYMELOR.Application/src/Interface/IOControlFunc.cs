/*
 * Turns a parameter chosen in the UI into a UDS InputOutputControlByIdentifier request and checks
 * the ECU's reply, using the parameter, discrete-value and DID tables of an SYMELOR item. A send
 * call first loads the protocol from the item into the instance fields through
 * Utility.A5BasicInfo. A5File_ControlParameter then resolves the parameter to its DID, security
 * level, enable mask and control state, and Diag_Tx_IOControl joins these into a hex request
 * string. The receive call reloads the protocol and checks only the reply's first byte. Two static
 * methods read the same item to list controllable parameters and groups, and one parameter's
 * values, range, feedback IDs and instructions, for display.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SYMELOR.Support.Error;
using SYMELOR.Application.Definition;
using SYMELOR.Support.Utilty.Data;
using NLog;

namespace SYMELOR.Application.Interface
{
	/// <summary>
	/// Builds and checks UDS InputOutputControlByIdentifier (service 2F) requests from the
	/// parameter and DID definitions in an SYMELOR item, and lists control parameters for display.
	/// </summary>
	public class IOControlFunc
	{
        /// <summary>
        /// Utility.A5BasicInfo overwrites these at the start of each Msg_Tx_IOControl and
        /// Msg_Rx_IOControl call. DiagProtocol later selects the request and reply format, so an
        /// instance always reflects the item it was last called with.
        /// </summary>
        private string EcuName = null;
        private string DiagProtocol = null;
        private string DTCCodeType = null;
        private string DTCStatusType = null;
        private string DTCReadType = null;
        private string MaxNumberOfDIDPackage = null;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// IOControlParameter is the UDS control option as two hex digits: "00" returns control to
        /// the ECU and "03" requests a short-term adjustment, and only these two build a request.
        /// Value_Kw names a discrete value and Value_Num gives a physical number; a "03" request
        /// needs one of them to yield a control state. SecurityLevel returns the DID's IOControl
        /// security level as at least two characters. On failure both outs are null.
        /// </summary>
        public ErrorContain Msg_Tx_IOControl(A5Item A5FileItem, string ParameterID, string IOControlParameter,string Value_Num,string Value_Kw,out string SecurityLevel, out Collection<string> TxMsg)
		{
            SecurityLevel = null;
            TxMsg = null;
            if (ParameterID == null || IOControlParameter == null || IOControlParameter =="")
            {
                return new ErrorContain(true, ErrorNumberType.NullParameter);
            }
            if (A5FileItem == null)
            {
                return new ErrorContain(true, ErrorNumberType.NullA5);
            }

            // Refreshes the instance fields from the SYMELOR item on every call, so the instance
            // holds the last item used.
            ErrorContain err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType,out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred == true)
            {
                return new ErrorContain(true, err.ReturnCode);
            }
            string DID, EnableMask, ControlState, IOControlMsgType;
            // Both Value_Kw and Value_Num are passed on. When both are set, the numeric value is
            // applied last and decides the control state.
            err = A5File_ControlParameter(A5FileItem, ParameterID, Value_Kw, Value_Num , out SecurityLevel, out IOControlMsgType, out DID, out EnableMask, out ControlState);
            if (err.ErrorOccurred == true)
            {
                SecurityLevel = null;
                TxMsg = null;
                return new ErrorContain(true, err.ReturnCode);
            }
            // The lookup's outs are passed straight through. For a "00" request ControlState may
            // still be null, and the build still succeeds.
            err = Diag_Tx_IOControl(DiagProtocol, IOControlMsgType, IOControlParameter, DID, EnableMask, ControlState, out TxMsg);
            if (err.ErrorOccurred == true)
            {
                SecurityLevel = null;
                TxMsg = null;
                return new ErrorContain(true, err.ReturnCode);
            }

            return new ErrorContain();
		}

        /// <summary>
        /// Checks only that the reply is positive and does not parse the reply data. The protocol
        /// is reloaded from the item, so this works even on an instance that never built the
        /// request.
        /// </summary>
        public ErrorContain Msg_Rx_IOControl(A5Item A5FileItem, string RxMsg)
        {
            if (RxMsg == null || RxMsg == "")
            {
                return new ErrorContain(true, ErrorNumberType.NullParameter);
            }

            ErrorContain err = Utility.A5BasicInfo(A5FileItem, out EcuName, out DiagProtocol, out DTCCodeType, out DTCStatusType, out DTCReadType,out MaxNumberOfDIDPackage);
            if (err.ErrorOccurred == true)
            {
                return new ErrorContain(true, err.ReturnCode);
            }

            //Response Message check
            err = Diag_Rx_IOControl(DiagProtocol, RxMsg);
            if (err.ErrorOccurred == true)
            {
                return new ErrorContain(true, err.ReturnCode);
            }

            return new ErrorContain();
        }


        /// <summary>
        /// Builds one request of concatenated hex: "2F", the DID, the control option, then the
        /// control state for "03", and last the enable mask for bitmapped parameters. Example: DID
        /// "0101", bitmapped, option "03", state "00120000" and mask "00FF0000" give
        /// "2F0101030012000000FF0000". The result is a one-element collection. Any other protocol,
        /// message type or option returns NullParameter with TxMsg null.
        /// </summary>
        protected ErrorContain Diag_Tx_IOControl(string DiagProtocol, string IOControlMsgType,string IOControlParameter,string DID,string EnableMask,string ControlState, out Collection<string> TxMsg)
		{
            // ControlState is required only when the option is not "00", because returning control
            // to the ECU carries no state. EnableMask is not checked here, so a null mask would
            // concatenate as nothing.
            if (DiagProtocol == null || IOControlMsgType == null || DID == null || (ControlState == null && IOControlParameter != "00"))
            {
                TxMsg = null;
                return new ErrorContain(true, ErrorNumberType.NullParameter);
            }

            TxMsg = new Collection<string>();
             
            switch (DiagProtocol)
            {
                case "UDS":
                    if ((IOControlMsgType == "NonBitmapped" && IOControlParameter =="00"))
                    {
                        // Returning control for a non-bitmapped DID sends no data after the option
                        // byte. The bitmapped form in the next branch still appends the mask,
                        // which selects the signals being released.
                        TxMsg.Add("2F"+DID+"00");
                        return new ErrorContain();                        
                    }
                    else if (IOControlMsgType == "Bitmapped" && IOControlParameter == "00")
                    {
                        TxMsg.Add("2F" + DID + "00"+ EnableMask);
                        return new ErrorContain();                        
                    }
                    else if(IOControlMsgType == "Bitmapped" && IOControlParameter == "03")
                    {
                        TxMsg.Add("2F" + DID + "03" + ControlState + EnableMask);
                        return new ErrorContain();
                    }
                    else if (IOControlMsgType == "NonBitmapped" && IOControlParameter == "03")
                    {
                        TxMsg.Add("2F" + DID + "03" + ControlState);
                        return new ErrorContain();
                    }
                    else
                    {
                        TxMsg = null;
                        return new ErrorContain(true, ErrorNumberType.NullParameter);
                    }
                default:
                    TxMsg = null;
                    return new ErrorContain(true, ErrorNumberType.NullParameter);
            }
		}

		/// <summary>
		/// A reply is accepted when it starts with "6F", the UDS positive response ID for service
		/// 2F (0x2F + 0x40). Anything else, including a negative response starting "7F", returns
		/// NoDSResponse. Non-UDS protocols return NullParameter.
		/// </summary>
		protected ErrorContain Diag_Rx_IOControl(string DiagProtocol, string RxMsg)
		{            
			switch (DiagProtocol)
			{
				case "UDS":
					if(RxMsg.Substring(0,2) == "6F")
					{
						return new ErrorContain();
					}
					else
					{
						return new ErrorContain(true,ErrorNumberType.NoDSResponse);
					}
				default:
					return new ErrorContain(true, ErrorNumberType.NullParameter);
			}
		}

		/// <summary>
		/// Keeps the order of the UI lists. An ID with no matching parameter is dropped silently,
		/// and only the first match is used. Any exception in the SYMELOR object tree becomes
		/// ParseError.
		/// </summary>
		public static ErrorContain UI_IOControlList(A5Item A5FileItem,out Collection<ParameterValue> AllItems, out Collection<ParameterGroup> ControlGroup)
		{
            // Both collections start empty, so an item with no UI list or groups gives empty
            // results with success. Only a null item gives null outputs.
            AllItems = new Collection<ParameterValue>();
            ControlGroup = new Collection<ParameterGroup>();
            if (A5FileItem == null)
            {
                AllItems = null;
                ControlGroup = null;
                return new ErrorContain(true, ErrorNumberType.NullA5);
            }

            try
            {
                // A null dictionary skips this section. A null object above it (uigrp,
                // IOControlobj, AllItemsobj) throws instead and is reported as ParseError.
                if (A5FileItem.uigrp.IOControlobj.AllItemsobj.ParaNameAllItemsDictionary != null)
                {
                    foreach (ParameterID itemId in A5FileItem.uigrp.IOControlobj.AllItemsobj.ParaNameAllItemsDictionary)
                    {
                        // Each UI ID scans the whole parameter table, so the cost grows with UI
                        // entries times parameters.
                        foreach (Parameter parameter in A5FileItem.paras.ParameterDictionary)
                        {
                            if (itemId.ParaID == parameter.ParameterID)
                            {
                                ParameterValue DC = new ParameterValue();
                                DC.ParameterID = parameter.ParameterID;
                                DC.Parameter_Kw = parameter.ParaName_Kw;
                                DC.Unit_Kw = parameter.UnitName_Kw;
                                DC.IOControlUIType = parameter.IOControlUIType;
                                AllItems.Add(DC);
                                break;
                            }
                        }
                    }
                }

                // Every group is added, even one whose IDs all fail to resolve, and each group
                // keeps its own order of IDs.
                if (A5FileItem.uigrp.IOControlobj.ControlGroupobj.GroupIODictionary != null)
                {
                    foreach (Group ioGroup in A5FileItem.uigrp.IOControlobj.ControlGroupobj.GroupIODictionary)
                    {
                        ParameterGroup DG = new ParameterGroup();
                        DG.parameters = new Collection<ParameterValue>();
                        DG.GpName_Kw = ioGroup.GpNameKw;
                        foreach (ParameterID itemId in ioGroup.ParaNameGrpDictionary)
                        {
                            foreach (Parameter parameter in A5FileItem.paras.ParameterDictionary)
                            {
                                if (itemId.ParaID == parameter.ParameterID)
                                {
                                    ParameterValue DC = new ParameterValue();
                                    // The ID is taken from the UI entry. It equals the
                                    // definition's ID, since that is the match condition.
                                    DC.ParameterID = itemId.ParaID;
                                    DC.Parameter_Kw = parameter.ParaName_Kw;
                                    DC.Unit_Kw = parameter.UnitName_Kw;
                                    DC.IOControlUIType = parameter.IOControlUIType;
                                    DG.parameters.Add(DC);
                                    break;
                                }
                            }
                        }
                        ControlGroup.Add(DG);
                    }
                }
            }
            catch (Exception ee)
            {
                return new ErrorContain(true, ErrorNumberType.ParseError);
            }
            return new ErrorContain();
		}

        /// <summary>
        /// Returns the data for one control widget. Enum and Trigger parameters fill ValueTable
        /// with value names and set valuerange null. Continuous parameters fill valuerange and set
        /// ValueTable null. ControlFeedback gets the IDs listed under the parameter's control
        /// feedback, and IOCInstruction gets its instruction lines. Success comes from the first
        /// parameter with this ID whose type produced a table or range. With no such parameter the
        /// result is ParseError, and valuerange, ValueTable and ControlFeedback are null.
        /// </summary>
        public static ErrorContain UI_IOControlItem(A5Item A5FileItem,string ParameterID, out ValueRange valuerange, out Collection<string> ValueTable, out Collection<string> ControlFeedback, out Collection<string> IOCInstruction)
        {
            ValueTable = new Collection<string>();
            valuerange = new ValueRange();
            ControlFeedback = new Collection<string>();
            IOCInstruction = new Collection<string>();

            if (ParameterID == "" || ParameterID == null)
            {
                valuerange = null;
                ValueTable = null;
                ControlFeedback = null;
                return new ErrorContain(true, ErrorNumberType.NullParameter);
                
            }
            if (A5FileItem == null)
            {
                valuerange = null;
                ValueTable = null;
                ControlFeedback = null;
                return new ErrorContain(true, ErrorNumberType.NullA5);
            }
            try
            {
                foreach (Parameter parameter in A5FileItem.paras.ParameterDictionary)
                {
                    if (parameter.ParameterID == ParameterID)
                    {
                        if (parameter.IOControlUIType == "Enum" || parameter.IOControlUIType == "Trigger")
                        {
                            // With no discrete values the table is returned empty rather than
                            // null, which still counts as success below.
                            if (parameter.DiscretValuesobj != null)
                            {
                                foreach (DiscretValue discreteValue in parameter.DiscretValuesobj.DiscretValueDictionary)
                                {
                                    ValueTable.Add(discreteValue.ValueName_Kw);
                                }
                            }
                            else
                            { }
                            valuerange = null;
                        }
                        else if (parameter.IOControlUIType == "Continuous")
                        {
                            ValueTable = null;
                            // Max is the largest raw value of ByteLenth bytes, scaled. Example: 1
                            // byte, factor 0.5, offset -40 gives 255*0.5-40 = 87.5. Min is the
                            // offset taken as text. Signed parameters use the two's complement
                            // range instead.
                            if (parameter.ConvertType == "SNM")
                            {
                                // Example: 1 byte, factor 1 and offset 0 give a max of 2^7-1 = 127
                                // and a min of -2^7 = -128. Here both bounds are computed numbers,
                                // while the unsigned branch returns the offset string unchanged as
                                // the minimum. A ByteLenth, Factor or Offset that does not parse
                                // throws and ends in ParseError.
                                valuerange.MaxValue_Num = ((Math.Pow(2, (Convert.ToInt16(parameter.ByteLenth) * 8) - 1) - 1) * (Convert.ToSingle(parameter.Factor)) + (Convert.ToSingle(parameter.Offset))).ToString();
                                valuerange.MinValue_Num = ((-Math.Pow(2, (Convert.ToInt16(parameter.ByteLenth) * 8) - 1)) * (Convert.ToSingle(parameter.Factor)) + (Convert.ToSingle(parameter.Offset))).ToString();
                            }
                            else
                            {
                                valuerange.MaxValue_Num = ((Math.Pow(2, (Convert.ToInt16(parameter.ByteLenth) * 8)) - 1) * (Convert.ToSingle(parameter.Factor)) + (Convert.ToSingle(parameter.Offset))).ToString();
                                valuerange.MinValue_Num = parameter.Offset;
                            }
                        }
                        else
                        {
                            // For any other UI type both stay null. The check at the end of this
                            // match then fails, and the scan goes on to later parameters.
                            valuerange = null;
                            ValueTable = null;
                        }
                        
                        // Feedback IDs and instructions are appended in item order. A null
                        // container leaves its list empty.
                        if (parameter.ControlFeedbackobj != null)
                        {
                            foreach (ParameterID feedbackId in parameter.ControlFeedbackobj.ParaNameCtlFBDictionary)
                            {
                                ControlFeedback.Add(feedbackId.ParaID);
                            }
                        }
                        if (parameter.IOCInstructionobj != null)
                        {
                            foreach (String s in parameter.IOCInstructionobj.IOCInstructionDictionary)
                            {
                                IOCInstruction.Add(s);
                            }
                        }
                        // This is the only success exit, so it also ends the scan at the first
                        // usable match.
                        if (ControlFeedback != null && (valuerange != null || ValueTable != null))
                        {
                            return new ErrorContain();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                valuerange = null;
                ValueTable = null;
                ControlFeedback = null;
                return new ErrorContain(true, ErrorNumberType.ParseError);
            }
            
            // Reached when no parameter with this ID produced a table or a range.
            valuerange = null;
            ValueTable = null;
            ControlFeedback = null;
            return new ErrorContain(true, ErrorNumberType.ParseError);
        }


        /// <summary>
        /// Resolves a parameter into the pieces of a 2F request: its DID, the DID's security level,
        /// the message type, a 4-byte enable mask for bitmapped parameters, and the control state
        /// built from Value_Kw or Value_Num. Each failure returns its own code: ParameterNameNull
        /// for an unknown ID, NoDIDItem when the DID has no entry, NuLL2FSL for an empty security
        /// level, NullBitMask or Bitmapped4Bytes for bad bitmapped data, and ConvTypePayKeepReMark
        /// for unusable numeric conversion data.
        /// </summary>
        protected ErrorContain A5File_ControlParameter(A5Item A5FileItem, string ParameterID, string Value_Kw, string Value_Num, out string IOCSecurityLevel, out string IOControlMsgType, out string outDID, out string EnableMask, out string ControlState)
		{
            IOCSecurityLevel = null;
            IOControlMsgType = null;
            string IOControlUIType = null;
            string DataString = null;
            outDID = null;
            EnableMask = null;
            ControlState = null;

            Parameter iopara = A5FileItem.paras.ParameterDictionary.AsEnumerable().Where(p => p.ParameterID == ParameterID).FirstOrDefault();
            if (iopara != null )
            {
                outDID = iopara.DID;
                DIDItem iodid = A5FileItem.didinfo.DIDDictionary.AsEnumerable().Where(p => p.DID == iopara.DID).FirstOrDefault();
                if (iodid != null)
                {
                    if (iodid.IOCSecurityLevel == "" || iodid.IOCSecurityLevel == null)
                    {
                        return new ErrorContain(true, ErrorNumberType.NuLL2FSL);
                    }
                    // A one-digit level is padded to two characters, so "1" becomes "01". Longer
                    // values are kept as they are.
                    IOCSecurityLevel = iodid.IOCSecurityLevel.PadLeft(2, '0');
                }
                else
                {
                    IOCSecurityLevel = null;
                    IOControlMsgType = null;
                    outDID = null;
                    EnableMask = null;
                    ControlState = null;
                    return new ErrorContain(true, ErrorNumberType.NoDIDItem);
                }

                // The message type decides the mask below. In CalControlStateValue it also decides
                // whether the state spans 4 bytes or the DID's DataLength.
                IOControlMsgType = iopara.IOControlMsgType;
                IOControlUIType = iopara.IOControlUIType;

                switch (IOControlMsgType)
                {
                    case "Bitmapped":
                        if (iopara.BitMask != "" && iopara.BitMask != null)
                        {
                            // The mask is built within a fixed 4-byte window, so longer parameters
                            // are rejected with Bitmapped4Bytes.
                            if (Convert.ToInt16(iopara.ByteLenth) <= 4)
                            {
                                // BitMask is parsed as hex and shifted to ByteStartPosition within
                                // 4 bytes. Example: mask "FF" at position 2 gives 0xFF*256^2 =
                                // "00FF0000". Positions 1 to 4 only.
                                EnableMask = ((Convert.ToInt64(iopara.BitMask, 16) * ((long)Math.Pow(256, 4 - Convert.ToInt16(iopara.ByteStartPosition)))).ToString("X2")).PadLeft(8, '0');
                            }
                            else
                            {
                                IOCSecurityLevel = null;
                                IOControlMsgType = null;
                                outDID = null;
                                EnableMask = null;
                                ControlState = null;
                                return new ErrorContain(true, ErrorNumberType.Bitmapped4Bytes);
                            } 
                        }
                        else
                        {
                            IOCSecurityLevel = null;
                            IOControlMsgType = null;
                            outDID = null;
                            EnableMask = null;
                            ControlState = null;
                            return new ErrorContain(true, ErrorNumberType.NullBitMask);
                        }
                        break;
                    default:
                        // Non-bitmapped parameters send no mask, and Diag_Tx_IOControl leaves it
                        // out of the request.
                        EnableMask = null;
                        break;
                }


                // A name with no matching discrete value leaves ControlState null. A later "03"
                // request then fails in Diag_Tx_IOControl with NullParameter, while a "00" request
                // still builds.
                if (Value_Kw != null)
                {
                    DiscretValue ds = iopara.DiscretValuesobj.DiscretValueDictionary.AsEnumerable().Where(p => p.ValueName_Kw == Value_Kw).FirstOrDefault();
                    if (ds != null)
                    {
                        // Values above 0xFFFF are formatted as Int32, and smaller ones as 16-bit
                        // two's complement. Each is padded to ByteLenth*2 hex
                        // digits.
                        if (Convert.ToInt32(ds.Value) > 0xFFFF)
                        {
                            DataString = (Convert.ToInt32(ds.Value).ToString("X2")).PadLeft(Convert.ToInt16(iopara.ByteLenth) * 2, '0');
                        }
                        else
                        {
                            // Example: value 200 in 1 byte gives "C8". Value 65535 becomes short
                            // -1 and formats as "FFFF".
                            DataString = (unchecked((short)Convert.ToInt32(ds.Value)).ToString("X2")).PadLeft(Convert.ToInt16(iopara.ByteLenth) * 2, '0');
                        }

                        // The padded hex and the parameter's BitMask go through
                        // DataTypes.GetCmdMaskData, and that result is what gets placed at
                        // ByteStartPosition.
                        string ctrvalue = DataTypes.GetCmdMaskData(DataString, iopara.BitMask);

                        // The DID entry is looked up again for its DataLength. It was already
                        // found above, so FirstOrDefault cannot return null on this path.
                        ControlState = CalControlStateValue(ctrvalue, iopara.ByteStartPosition, iopara.IOControlMsgType, A5FileItem.didinfo.DIDDictionary.AsEnumerable().Where(p=>p.DID == iopara.DID).FirstOrDefault().DataLength);
                    }
                }
                // This runs after the Value_Kw branch, so when both are given the numeric value
                // overwrites ControlState.
                if (Value_Num != null)
                {
                    if (iopara.Factor != "" && iopara.Offset != "")
                    {
                        // The physical value is converted to raw as (value - offset) / factor,
                        // truncated toward zero. Example: 20 with offset -40 and factor 0.5 gives
                        // 120 = "78". A negative result formats as 8 hex digits of two's
                        // complement, which signed parameters cut to ByteLenth bytes.
                        int TempData = (int)((Convert.ToDouble(Value_Num) - Convert.ToDouble(iopara.Offset)) / Convert.ToDouble(iopara.Factor));
                        if (iopara.ConvertType == "UNM")
                        {
                            // Unsigned values are only padded, so 120 in 2 bytes gives "0078".
                            // This path does not go through GetCmdMaskData.
                            string ctrvalue = (TempData.ToString("X2")).PadLeft(Convert.ToInt16(iopara.ByteLenth) * 2, '0');

                            ControlState = CalControlStateValue(ctrvalue, iopara.ByteStartPosition, iopara.IOControlMsgType, A5FileItem.didinfo.DIDDictionary.AsEnumerable().Where(p => p.DID == iopara.DID).FirstOrDefault().DataLength);
                        }
                        else if (iopara.ConvertType == "SNM")
                        {
                            string ctrvalue = (TempData.ToString("X2")).PadLeft(Convert.ToInt16(iopara.ByteLenth) * 2, '0');
                            // Example: -10 with factor 1 and offset 0 in 1 byte formats as
                            // "FFFFFFF6" and is cut to "F6". A 4-byte value keeps all 8 digits.
                            if (TempData < 0 && Convert.ToInt16(iopara.ByteLenth) < 4)
                            {
                                ctrvalue = ctrvalue.Substring(ctrvalue.Length - Convert.ToInt16(iopara.ByteLenth) * 2);
                            }

                            ControlState = CalControlStateValue(ctrvalue, iopara.ByteStartPosition, iopara.IOControlMsgType, A5FileItem.didinfo.DIDDictionary.AsEnumerable().Where(p => p.DID == iopara.DID).FirstOrDefault().DataLength);
                        }
                        else
                        {
                            IOCSecurityLevel = null;
                            IOControlMsgType = null;
                            outDID = null;
                            EnableMask = null;
                            ControlState = null;
                            return new ErrorContain(true, ErrorNumberType.ConvTypePayKeepReMark);
                        } 
                    }
                    else
                    {
                        IOCSecurityLevel = null;
                        IOControlMsgType = null;
                        outDID = null;
                        EnableMask = null;
                        ControlState = null;
                        return new ErrorContain(true, ErrorNumberType.ConvTypePayKeepReMark);
                    }
                }
            }
            else
            {
                IOCSecurityLevel = null;
                IOControlMsgType = null;
                outDID = null;
                EnableMask = null;
                ControlState = null;
                return new ErrorContain(true, ErrorNumberType.ParameterNameNull);
            }
            return new ErrorContain();
		}

        /// <summary>
        /// Lays ctrvalue into a row of zero bytes, starting at the 1-based byte position bytestpos.
        /// Bitmapped rows are 4 bytes long and other rows didlength bytes. When the loop reaches
        /// the start byte, it appends the whole value and moves j past the value's other bytes, so
        /// each byte is written once. Example: "12" at position 2 of a bitmapped row gives
        /// "00120000", and "0A0B" at position 1 with didlength 3 gives "0A0B00".
        /// </summary>
        protected string CalControlStateValue(string ctrvalue, string bytestpos, string ControlType, string didlength)
        {
            string ControlState = "";
            // The type is compared case-insensitively here, unlike the exact "Bitmapped" checks
            // elsewhere.
            if (ControlType.ToUpper() == "BITMAPPED")
            {
                for (int j = 1; j <= 4; j++)
                {
                    if (j == Convert.ToInt16(bytestpos))
                    {
                        ControlState = ControlState + ctrvalue;
                        j = j + ctrvalue.Length / 2 - 1;
                    }
                    else
                    {
                        ControlState = ControlState + "00";
                    }
                }
                return ControlState;
            }
            else
            {
                for (int j = 1; j <= Convert.ToInt16(didlength); j++)
                {
                    if (j == Convert.ToInt16(bytestpos))
                    {
                        ControlState = ControlState + ctrvalue;
                        j = j + ctrvalue.Length / 2 - 1;
                    }
                    else
                    {
                        ControlState = ControlState + "00";
                    }
                }
                return ControlState;               
            }           
        }  
	}
}
