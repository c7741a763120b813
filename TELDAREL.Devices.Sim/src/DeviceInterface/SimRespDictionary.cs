/*
 * Maps request strings to SimResponses entries, which are built either through the Add overloads
 * or by reading an XML sim file once in the constructor. parseXML_File reads the file node by
 * node, using flags to track whether it is inside a Response, RxTxData or EcuDetails element. It
 * gathers SID and data strings and turns them into an entry when the enclosing element closes. The
 * indexer returns sequence entries whole, while for cyclic entries each read advances a MsgIndex
 * stored on the entry, so every lookup changes state. SimTimedMessage pairs a message with its
 * delay in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TELDAREL.Support.Conversion;
using TELDAREL.Devices.Sim.DataTypes;

namespace TELDAREL.Devices.Sim.DeviceInterface
{
    /// <summary>
    /// Represents a request-response dictionary using key/value pairs
    /// The key represents the SID of the request and the Sim Data object is the value
    /// The SimData object will contain the SID of the Response and a possibility of muliple responses
    /// </summary>
    public class SimRespDictionary
    {
        /// <summary>
        /// Keys from the XML path are either RxSID alone or RxSID, a space and the accumulated Rx
        /// data, trimmed.
        /// </summary>
        private Dictionary<string, SimResponses> respDictionary;
        /// <summary>
        /// Set only from a Key inside EcuDetails; a later such Key overwrites it, and it stays null
        /// if none is read.
        /// </summary>
        private string _ECUAddress;

        /// <summary>
        /// Any parse failure escapes as an Exception naming the path, with the cause as its inner
        /// exception.
        /// </summary>
        public SimRespDictionary(string XMLPath)
        {
            respDictionary = new Dictionary<string, SimResponses>();
            parseXML_File(XMLPath);
        }

        public SimRespDictionary()
        {
            respDictionary = new Dictionary<string, SimResponses>();
        }

        /// <summary>
        /// A request that is already present is not rejected: its response is appended to the
        /// existing entry.
        /// </summary>
        public void Add(SimResponseMessage simResponseMessages)
        {
            Dictionary<string, string> messages = simResponseMessages.GetAllMessages();
            
            foreach (KeyValuePair<string, string> pair in messages)
            {
                Add(pair.Key, pair.Value);
            }
        }

        public void Add(string request, string response)
        {
            SimMessage message = new SimMessage(response);
            // New entries made this way are sequence type with zero delay.
            Add(request, message, SimResponses.ResponseType.RespTypeSequence, 0);
        }
        
        public void Add(string request, SimMessage response, SimResponses.ResponseType type, int msDelay)
        {
            // For an existing key, the type argument is ignored and only the message and delay are
            // appended, so the entry keeps the type it was created with.
            if(respDictionary.ContainsKey(request))
            {
                respDictionary[request].AddMessage(msDelay, response);
            }
            else
            {
                SimResponses newSimResp = new SimResponses(type, response, msDelay);
                respDictionary.Add(request, newSimResp);
            }
        }

        #region Properties

        public string ECUAddress
        {
            get { return _ECUAddress; }
        }

        public bool ContainsKey(string request)
        {
            return respDictionary.ContainsKey(request);
        }

        public Dictionary<string, SimResponses> RespDictionary
        {
            get { return respDictionary; }
        }

        /// <summary>
        /// Reading a cyclic entry through this indexer advances its MsgIndex, so two reads of the
        /// same key can return different messages.
        /// </summary>
        public SimResponses this[string key]
        {
            get 
            {
                List<SimTimedMessage> responses = null;
                if (respDictionary.ContainsKey(key))
                {
                    if (respDictionary[key].Type == SimResponses.ResponseType.RespTypeSequence)
                    {
                        // return all the time responses
                        responses = respDictionary[key].TxMessages;
                    }
                    else
                    {
                        // cycle through the time index
                        int index = respDictionary[key].MsgIndex++;
                        // Example: with three messages and MsgIndex 2, message 2 is chosen,
                        // MsgIndex becomes 3, which equals Count, so it wraps to 0 and the next
                        // read returns message 0.
                        if (respDictionary[key].MsgIndex == respDictionary[key].TxMessages.Count)
                            respDictionary[key].MsgIndex = 0;
                        responses = new List<SimTimedMessage>();
                        responses.Add(respDictionary[key][index]);
                        // The caller gets a new single-message SimResponses carrying the chosen
                        // message's delay, not the stored entry.
                        return new SimResponses(respDictionary[key].Type, responses[0].Response, responses[0].Delay);
                    }
                }
                else
                {
                    // An unknown key yields a new object rather than null or an exception, so
                    // callers cannot test the result against null.
                    return new SimResponses(new SimRespDictionary());
                }

                // Sequential entries are returned whole; cyclic entries return the selected message above.
                return respDictionary[key];
            }
        }

        public int Count
        {
            get { return respDictionary.Count; }
        }

        #endregion

        #region Private Functions
        private void Clear()
        {
            respDictionary.Clear();
        }


        private void parseXML_File(string XMLPath)
        {
            // Declared outside the try so that the catch block can close it.
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(XMLPath);
                // A null resolver stops the reader from fetching external resources referenced by
                // the document.
                reader.XmlResolver = null;

                // Values here carry over between elements: RxSID and TxSID are never reset, so a
                // later Response whose Key lacks those attributes reuses the previous values.
                bool GotResp = false;                 
                bool GodRxTx = false;
                bool GotEcu = false;
                bool GetData = false;                    
                string RxSID = "";
                string TxSID = "";
                string RxData = "";
                string TxData = "";
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Attribute:
                            break;
                        case XmlNodeType.Document:
                            break;
                        case XmlNodeType.Element:
                            // Setting GetData here means a Response holding only plain Key
                            // elements produces one entry at its end tag.
                            if (reader.Name == "Response")
                            {
                                GotResp = true;
                                GetData = true;
                            }
                            else if (reader.Name == "Key")
                            {
                                // SIDs are read only from a Key directly under Response, not from
                                // one inside RxTxData or EcuDetails.
                                if ((GotResp) && (!GodRxTx) && (!GotEcu))
                                { //if reader is not inside 'RxTxData' then sims are all assumed to be sequential
                                   if (reader.GetAttribute("RxSID") != null)
                                        RxSID = testForHex(reader.GetAttribute("RxSID"));
                                   if (reader.GetAttribute("TxSID") != null)
                                        TxSID = testForHex(reader.GetAttribute("TxSID"));
                                   if (reader.GetAttribute("Data") != null)
                                   {
                                       // A Data value that is empty or a single space leaves
                                       // TxData unchanged.
                                       if ((reader.GetAttribute("Data") != "") && (reader.GetAttribute("Data") != " "))
                                       {
                                           TxData = reader.GetAttribute("Data");
                                           GetData = true;
                                       }
                                   }
                                }
                                else if (GodRxTx)
                                {
                                    // Rx and Tx values from several Keys in one RxTxData are
                                    // concatenated with no separator added.
                                    if (reader.GetAttribute("Rx") != null)
                                        RxData += reader.GetAttribute("Rx");
                                    if (reader.GetAttribute("Tx") != null)
                                        TxData += reader.GetAttribute("Tx");
                                }
                                else if (GotEcu)
                                {                   
                                    if (reader.GetAttribute("ECUAddr") != null)
                                        _ECUAddress = reader.GetAttribute("ECUAddr");                                    
                                }
                            }
                            else if (reader.Name == "RxTxData" && GotResp)
                            {
                                // Clearing GetData hands entry creation to the RxTxData end tag
                                // and stops the Response end tag from adding a second entry.
                                GodRxTx = true;
                                GetData = false;
                            }
                            else if (reader.Name == "EcuDetails")
                            {
                                GotEcu = true;
                            }                                                        
                            break;
                        case XmlNodeType.EndElement:
                            if (reader.Name == "Response")
                            {
                                if (GetData)
                                {
                                    SimResponses newSimResp = string2Response(TxSID, TxData);
                                    // Dictionary.Add throws on a duplicate RxSID, and the catch
                                    // below turns that into a failed load of the whole file.
                                    respDictionary.Add(RxSID, newSimResp);
                                    TxData = "";
                                }
                                GotResp = false;
                                GetData = false;
                            }
                            else if (reader.Name == "RxTxData")
                            {
                                GodRxTx = false;
                                // GetData was cleared when RxTxData opened, so each RxTxData block
                                // normally adds its own entry here.
                                if (!GetData) // if there is no Key value then no data was added
                                {
                                    SimResponses newSimResp = string2Response(TxSID, TxData);
                                    // Example: RxSID "22" and RxData "F1 90" give the key "22 F1
                                    // 90"; with empty RxData, Trim removes the trailing space and
                                    // the key is just "22".
                                    string RxType = RxSID + " " + RxData;
                                    RxType = RxType.Trim();
                                    respDictionary.Add(RxType, newSimResp);
                                    TxData = "";
                                    RxData = "";
                                }
                            }
                            // This is a separate if rather than an else-if, but the names differ,
                            // so at most one branch matches a given end tag.
                            if (reader.Name == "EcuDetails")
                            {
                                GotEcu = false;
                            }
                            break;
                        case XmlNodeType.None:
                            break;
                        case XmlNodeType.Text:
                            break;
                        case XmlNodeType.XmlDeclaration:
                            break;
                        default:
                            break;
                    }
                }
                reader.Close();
            }
            catch(Exception e)
            {
                if (reader != null)
                    reader.Close();
                // Covers every failure in the loop, including duplicate keys and data conversion,
                // with the original exception kept as the inner one.
                throw new Exception("Problem with Sim file: " + XMLPath, e);
            }
        }
        /// <summary>
        /// A value with no x, such as "0A", is returned unchanged with its leading zero, so "0A"
        /// and "0x0A" end up as different keys.
        /// </summary>
        private static string testForHex(string testValue)
        {
            // Only a value holding a hex prefix is trimmed; leading zeros are stripped too, so
            // "0x0A" becomes "A", while "00" is kept as it is.
            if (testValue.IndexOf('x') != -1 || testValue.IndexOf('X') != -1)
            {
                testValue = testValue.TrimStart(new char[] { '0', 'x', 'X' });
            }
            return testValue;
        }

        private static SimResponses string2Response(string TxSID, string TxData)
        {
            // Example: TxSID "62" and TxData "F1 90" give "62 F1 90"; with empty TxData, the final
            // Trim leaves just "62".
            string txValue = TxSID.Trim() + " " + TxData.Trim();
            txValue = txValue.Trim();
            SimMessage responseMsg = new SimMessage();
            byte[] responseData = ConvertUtil.ToByteArray(txValue);
            responseMsg.ProtocolId = SimCommsProtocol.CAN;
            responseMsg.DataSize = (uint)responseData.Length;
            responseMsg.Data = responseData;
            // Entries read from XML are always cyclic with zero delay and the CAN protocol, unlike
            // Add(string, string), which creates sequence entries.
            SimResponses resp = new SimResponses(SimResponses.ResponseType.RespTypeCyclic, responseMsg, 0);
            return resp;
        }
        #endregion
    }

    /// <summary>
    /// Both values are set only by the constructor and exposed read-only, so an instance does not
    /// change after construction.
    /// </summary>
    public class SimTimedMessage
    {
        public SimTimedMessage(int msDelay, SimMessage responseMsg)
        {
            delay = msDelay;
            response = responseMsg;
        }

        #region Properties

        public int Delay
        {
            get { return delay; }
        }

        public SimMessage Response
        {
            get { return response; }            
        }
        #endregion

        #region Private data
        private int delay;
        private SimMessage response;
        #endregion
    }
}
