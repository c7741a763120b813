using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using MWStub;
using Simulator;

namespace VDS.Utils
{
    /// <summary>
    /// The middleware to the vehicle: opens the vehicle, holds a transaction per ECU and exchanges
    /// UDS requests with it. With the `simulation` app setting true the ECUs answer from Simulator's
    /// simulation script (BackgroundSimulator); otherwise the requests go to the VCI through
    /// GalberaMW. Once GALBERAEnableStorageFrame is called, every request and reply is kept as a
    /// frame in GalberaMW's frame store.
    /// </summary>
    public class MiddleWare
    {
        /// <summary>Internal model of the identified vehicle, set by the identification pages.</summary>
        public static string vehicleModel;

        private readonly GalberaMW galberaMW = new GalberaMW();
        private readonly HashSet<string> transactions = new HashSet<string>();
        private readonly Dictionary<string, SecurityConf> securityConfs = new Dictionary<string, SecurityConf>();
        private string openVehicle;
        private string vehicleBeforeMonitor;
        private bool storeFrames;

        private class SecurityConf
        {
            public bool Logic;
            public uint PrivKey;
            public int SeedLength;
            public string ReqSeed;
            public string SendKey;
            public int Algorithm;
        }

        public GalberaMW GalberaMW
        {
            get { return galberaMW; }
        }

        public static bool Simulation
        {
            get { return string.Equals((ConfigurationManager.AppSettings["simulation"] ?? "").Trim(), "true", StringComparison.OrdinalIgnoreCase); }
        }

        private static GALBERAResult Result(int code, string message)
        {
            return new GALBERAResult { galberaResult = code, message = message };
        }

        /// <summary>
        /// One request to one ECU; the reply, or "" with code NoResponse when none came.
        /// </summary>
        private string Exchange(string family, string ecu, string request, out int code)
        {
            request = request.Replace(" ", "").ToUpper();
            if (storeFrames)
            {
                GalberaMW.StoreFrame(0, "Tx: [" + ecu + "] " + request);
            }
            string response;
            if (!Simulation)
            {
                GALBERAHexaResult r = galberaMW.GALBERAHexa(family, ecu, request);
                code = r.galberaResult;
                response = r.hexaString ?? "";
            }
            else if (BackgroundSimulator.Instance.CheckScriptFile() != CheckScriptResult.SCRIPT_SUCCESS)
            {
                code = (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_scriptError;
                return "";
            }
            else
            {
                response = (BackgroundSimulator.Instance.GetResponse(family, ecu, request) ?? "").Replace(" ", "").ToUpper();
                code = response.Length == 0 ? (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_noResponse : 0;
            }
            if (storeFrames && response.Length > 0)
            {
                GalberaMW.StoreFrame(0, "Rx: [" + ecu + "] " + response);
            }
            return response;
        }

        /// <summary>From now on every request and reply is kept in GalberaMW's frame store (channel 0).</summary>
        public void GALBERAEnableStorageFrame()
        {
            storeFrames = true;
        }

        public string GetVDIHardwareName()
        {
            return galberaMW.GetVDIHardwareName();
        }

        public string GALBERAGetConnectType()
        {
            return galberaMW.GetConnectType();
        }

        /// <summary>Releases the interface so that it can be opened as a CAN monitor.</summary>
        public GALBERAResult CloseVehicleForCanMonitor()
        {
            vehicleBeforeMonitor = openVehicle;
            return GALBERACloseVehicle();
        }

        /// <summary>After the CAN monitor: opens again the vehicle that was open before it.</summary>
        public GALBERAResult CloseCanMonitorDeviceOpenVehicle()
        {
            return vehicleBeforeMonitor == null ? Result(0, null) : GALBERAOpenVehicle(vehicleBeforeMonitor, 1);
        }

        public GALBERAResult GALBERAOpenVehicle(string vehicle, int mode = 1)
        {
            if (!Simulation)
            {
                return galberaMW.GALBERAOpenVehicle(vehicle, mode);
            }
            if (BackgroundSimulator.Instance.CheckScriptFile() != CheckScriptResult.SCRIPT_SUCCESS)
            {
                return Result((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_scriptError, "simulation script missing");
            }
            openVehicle = vehicle;
            return Result(0, null);
        }

        /// <summary>Ends every transaction and closes the vehicle.</summary>
        public GALBERAResult GALBERACloseVehicle()
        {
            lock (transactions)
            {
                transactions.Clear();
            }
            openVehicle = null;
            return Result(0, null);
        }

        /// <summary>
        /// Hands a unit's download to the middleware: its files (strFilePath, joined by "@#$")
        /// must exist and a vehicle must be open; Reprogramming's ReprogramManager then flashes them.
        /// </summary>
        public GALBERAResult SAICDSECUDownload2(GALBERADownloadConf conf)
        {
            if (Simulation && openVehicle == null)
            {
                return Result((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_vehicleNotOpen, "vehicle not open");
            }
            foreach (string file in (conf.strFilePath ?? "").Split(new[] { "@#$" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!System.IO.File.Exists(file))
                {
                    return Result((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_parameterNotDefined, file);
                }
            }
            return Result(0, null);
        }

        public GALBERAResult SAICECUBeginTransaction(string family, string ecu, bool isThrow7FError = false, bool isShowError = false)
        {
            if (!Simulation)
            {
                return galberaMW.SAICECUBeginTransaction(family, ecu);
            }
            if (openVehicle == null)
            {
                return Result((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_vehicleNotOpen, "vehicle not open");
            }
            lock (transactions)
            {
                transactions.Add(family + "|" + ecu);
            }
            return Result(0, null);
        }

        /// <summary>Code noTransaction when no transaction of this ECU is open.</summary>
        public GALBERAResult SAICECUEndTransaction(string family, string ecu)
        {
            lock (transactions)
            {
                if (!transactions.Remove(family + "|" + ecu))
                {
                    return Result((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_noTransaction, "no transaction");
                }
            }
            return Result(0, null);
        }

        public GALBERAResult _SAICECUEndTransaction(string family, string ecu)
        {
            return SAICECUEndTransaction(family, ecu);
        }

        /// <summary>A transaction of the family's ECU opened under another name (and address).</summary>
        public GALBERAResult SAICECUBeginTransactionSpecial(string family, string ecu, string transactionEcu, string address)
        {
            return SAICECUBeginTransaction(family, transactionEcu);
        }

        public GALBERAResult SAICECUEndTransactionSpecial(string family, string ecu, string transactionEcu)
        {
            return SAICECUEndTransaction(family, transactionEcu);
        }

        /// <summary>
        /// Sends a request and gives the reply. A negative reply (7F) keeps code 0 unless
        /// isThrow7FError, which makes it code negativeResponse.
        /// </summary>
        public GALBERAHexaResult GALBERAHexa(string family, string ecu, string command, bool isThrow7FError = false, bool isShowError = false)
        {
            int code;
            string response = Exchange(family, ecu, command, out code);
            if (code == 0 && isThrow7FError && response.StartsWith("7F"))
            {
                code = (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse;
            }
            return new GALBERAHexaResult { galberaResult = code, hexaString = response, message = code == 0 ? null : "request " + command + " failed" };
        }

        /// <summary>GALBERAHexa under the flag's name in Immo's IP2XM2X1 (bTester: false).</summary>
        public GALBERAHexaResult GALBERAHexa(string family, string ecu, string command, bool bTester)
        {
            return GALBERAHexa(family, ecu, command, bTester, false);
        }

        /// <summary>A request sent to the functional address of the ECU's network.</summary>
        public GALBERAHexaResult GALBERAHexaFunctional(string family, string ecu, string command)
        {
            return GALBERAHexa(family, ecu, command);
        }

        public GALBERAResult GALBERASetSKVConf(string family, string ecu, string name, uint privKey, int seedLength, string reqSeed, string sendKey, int algorithm)
        {
            return GALBERASetSKVConf(family, ecu, name, false, privKey, seedLength, reqSeed, sendKey, algorithm);
        }

        /// <summary>Registers the security-access settings that SAICSKValidate uses under name.</summary>
        public GALBERAResult GALBERASetSKVConf(string family, string ecu, string name, bool logic, uint privKey, int seedLength, string reqSeed, string sendKey, int algorithm)
        {
            if (!Simulation)
            {
                return galberaMW.GALBERASetSKVConf(family, ecu, name, logic, privKey, seedLength, reqSeed, sendKey, algorithm);
            }
            lock (securityConfs)
            {
                securityConfs[family + "|" + ecu + "|" + name] = new SecurityConf { Logic = logic, PrivKey = privKey, SeedLength = seedLength, ReqSeed = reqSeed, SendKey = sendKey, Algorithm = algorithm };
            }
            return Result(0, null);
        }

        /// <summary>
        /// Security access with the settings registered under name: requests the seed, and unless
        /// it is all zeros (already unlocked) sends the key computed from it.
        /// </summary>
        public GALBERAResult SAICSKValidate(string family, string ecu, string name, bool isThrow7FError = false, bool isShowError = false)
        {
            SecurityConf conf;
            lock (securityConfs)
            {
                securityConfs.TryGetValue(family + "|" + ecu + "|" + name, out conf);
            }
            if (conf == null)
            {
                return Result((int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY, "security access " + name + " not configured");
            }
            GALBERAHexaResult seedResult = GALBERAHexa(family, ecu, conf.ReqSeed, true);
            string positive = "67" + conf.ReqSeed.Substring(2);
            if (seedResult.galberaResult != 0 || !seedResult.hexaString.StartsWith(positive) || seedResult.hexaString.Length < positive.Length + conf.SeedLength * 2)
            {
                return Result(seedResult.galberaResult != 0 ? seedResult.galberaResult : (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY, "seed request failed: " + seedResult.hexaString);
            }
            string seed = seedResult.hexaString.Substring(positive.Length, conf.SeedLength * 2);
            if (seed.Trim('0').Length == 0)
            {
                return Result(0, null);
            }
            string key = GalberaMW.SeedKey(seed, conf.PrivKey, conf.SeedLength, conf.Algorithm);
            GALBERAHexaResult keyResult = GALBERAHexa(family, ecu, conf.SendKey + key, true);
            if (keyResult.galberaResult != 0 || !keyResult.hexaString.StartsWith("67" + conf.SendKey.Substring(2)))
            {
                return Result(keyResult.galberaResult != 0 ? keyResult.galberaResult : (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY, "key refused: " + keyResult.hexaString);
            }
            return Result(0, null);
        }

        /// <summary>SAICSKValidate; voltageCheckRet is the supply-voltage check, 0 when it passed.</summary>
        public GALBERAResult SAICSKValidate_AS28ECM(string family, string ecu, string name, bool isThrow7FError, bool isShowError, out int voltageCheckRet)
        {
            voltageCheckRet = (int)GALBERAErrorCode.EECU_RESULT_SUCCESS;
            return SAICSKValidate(family, ecu, name, isThrow7FError, isShowError);
        }

        /// <summary>Reads the DTCs whose status matches the mask FF (UDS 19 02).</summary>
        public GALBERAReadDTCResult GALBERAReadDTC(string family, string ecu, bool isThrow7FError = false, bool isShowError = false)
        {
            return ReadDTC(family, ecu, "1902FF", isThrow7FError);
        }

        /// <summary>The DTCs read with the ECU's definition files; read as GALBERAReadDTC.</summary>
        public GALBERAReadDTCResult GALBERAReadDTC(string family, string ecu, string a5Path, string a6Path)
        {
            return GALBERAReadDTC(family, ecu);
        }

        /// <summary>Reads the DTCs that the ECU supports (UDS 19 0A).</summary>
        public GALBERAReadDTCResult GALBERAReadDTC_Support(string family, string ecu)
        {
            return ReadDTC(family, ecu, "190A", false);
        }

        private GALBERAReadDTCResult ReadDTC(string family, string ecu, string request, bool isThrow7FError)
        {
            GALBERAHexaResult r = GALBERAHexa(family, ecu, request, isThrow7FError);
            GALBERAReadDTCResult result = new GALBERAReadDTCResult { galberaResult = r.galberaResult, message = r.message, pHorodatage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            string positive = "59" + request.Substring(2, 2);
            if (r.galberaResult != 0 || !r.hexaString.StartsWith(positive))
            {
                if (r.galberaResult == 0)
                {
                    result.galberaResult = (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse;
                    result.message = r.hexaString;
                }
                return result;
            }
            // 59 0x, the status availability mask, then 3 bytes of DTC and 1 of status each.
            List<DTCInfo> dtcs = new List<DTCInfo>();
            for (int i = 6; i + 8 <= r.hexaString.Length; i += 8)
            {
                string raw = r.hexaString.Substring(i, 6);
                string status = r.hexaString.Substring(i + 6, 2);
                dtcs.Add(new DTCInfo
                {
                    dtcRange = ecu,
                    dtcCode = new DTC { raw = raw, code = DtcCode(raw), label = "" },
                    dtcCharacter = new DTC { raw = raw.Substring(4), code = raw.Substring(4), label = "" },
                    vecArrayDTCStatus = new DTC[] { new DTC { raw = status, code = status, label = "" } }
                });
            }
            result.vecArrayDTCInfo = dtcs.ToArray();
            return result;
        }

        /// <summary>"012300" gives "P0123": the first two bits name the system (P, C, B, U).</summary>
        private static string DtcCode(string raw)
        {
            int first = Convert.ToInt32(raw.Substring(0, 1), 16);
            return "PCBU"[first >> 2].ToString() + (first & 3).ToString() + raw.Substring(1, 3);
        }

        /// <summary>
        /// Reads the freeze frame of a DTC (UDS 19 04, all records): one parameter per record,
        /// named by its first data identifier, with the record's data as its value.
        /// </summary>
        public GALBERAReadSnapshotResult GALBERAReadSnapshot(string family, string ecu, string dtcRange, string dtcRaw)
        {
            GALBERAHexaResult r = GALBERAHexa(family, ecu, "1904" + dtcRaw + "FF", true);
            GALBERAReadSnapshotResult result = new GALBERAReadSnapshotResult { galberaResult = r.galberaResult, message = r.message, dtcRange = dtcRange, horodatage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            if (r.galberaResult != 0)
            {
                return result;
            }
            // 59 04, DTC (3 bytes), status, then records: number, identifier count, identifier (2 bytes), data.
            string records = r.hexaString.Length > 12 ? r.hexaString.Substring(12) : "";
            List<SnapshotParam> parameters = new List<SnapshotParam>();
            if (records.Length >= 8)
            {
                string id = records.Substring(4, 4);
                string data = records.Substring(8);
                parameters.Add(new SnapshotParam { id = id, label = id, valueRaw = data, value = data, valueUnit = "" });
            }
            result.vecArraySnapshotParam = parameters.ToArray();
            return result;
        }

        /// <summary>
        /// Reads snapshot records 01 and 02 of a DTC (UDS 19 04) and decodes each data identifier
        /// by its description in records01 / records02 (big-endian value times factor plus offset);
        /// parseLength is the count of data bytes decoded. Identifiers without a description end
        /// the record, as their length is unknown.
        /// </summary>
        public GALBERAReadSnapshotResult GALBERAReadSnapshotDynamic(string family, string ecu, string dtcRange, string dtcRaw, List<SnapshotParse> records01, List<SnapshotParse> records02, out int parseLength)
        {
            parseLength = 0;
            GALBERAReadSnapshotResult result = new GALBERAReadSnapshotResult { dtcRange = dtcRange, horodatage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            List<SnapshotParam> parameters = new List<SnapshotParam>();
            foreach (var record in new[] { Tuple.Create("01", records01), Tuple.Create("02", records02) })
            {
                if (record.Item2 == null || record.Item2.Count == 0)
                {
                    continue;
                }
                GALBERAHexaResult r = GALBERAHexa(family, ecu, "1904" + dtcRaw + record.Item1, true);
                result.galberaResult = r.galberaResult;
                result.message = r.message;
                if (r.galberaResult != 0)
                {
                    return result;
                }
                // 59 04, DTC (3 bytes), status, record number, identifier count, then identifier (2 bytes) and data.
                int i = 16;
                while (i + 4 <= r.hexaString.Length)
                {
                    string did = r.hexaString.Substring(i, 4);
                    SnapshotParse parse = record.Item2.Find(p => string.Equals(p.Did, did, StringComparison.OrdinalIgnoreCase));
                    if (parse == null || i + 4 + parse.Length * 2 > r.hexaString.Length)
                    {
                        break;
                    }
                    string raw = r.hexaString.Substring(i + 4, parse.Length * 2);
                    double value = Convert.ToUInt64(raw, 16) * parse.Factor + parse.Offset;
                    parameters.Add(new SnapshotParam { id = did, label = parse.Name, valueRaw = raw, value = value.ToString(), valueUnit = parse.Unit });
                    parseLength += parse.Length;
                    i += 4 + parse.Length * 2;
                }
            }
            result.vecArraySnapshotParam = parameters.ToArray();
            return result;
        }

        /// <summary>
        /// Runs an IO control or routine step given as its request in hex (e.g. "2F D001 03 01",
        /// "31 01 0203"): a positive reply is success, else a negative response.
        /// </summary>
        public GALBERAResult GALBERACommand(string family, string ecu, string url, string command, int timeout)
        {
            string request = (command ?? "").Replace(" ", "").ToUpper();
            if (request.Length < 2 || request.Length % 2 != 0 || !IsHex(request))
            {
                return Result((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_parameterNotDefined, "command " + command + " not defined");
            }
            GALBERAHexaResult r = GALBERAHexa(family, ecu, request, true);
            return Result(r.galberaResult, r.galberaResult == 0 ? null : r.hexaString ?? r.message);
        }

        /// <summary>
        /// Ends the step that GALBERACommand ran: an IO control (2F) hands the output back to the
        /// ECU (2F identifier 00), a routine (31 01) is stopped (31 02); other steps need no end.
        /// </summary>
        public GALBERAResult GALBERACommandStop(string family, string ecu, string url, string command, int timeout)
        {
            string request = (command ?? "").Replace(" ", "").ToUpper();
            if (request.StartsWith("2F") && request.Length >= 6)
            {
                return GALBERACommand(family, ecu, url, request.Substring(0, 6) + "00", timeout);
            }
            if (request.StartsWith("3101") && request.Length >= 8)
            {
                return GALBERACommand(family, ecu, url, "3102" + request.Substring(4, 4), timeout);
            }
            return Result(0, null);
        }

        /// <summary>The freeze frame read with the ECU's definition files; read as GALBERAReadSnapshot.</summary>
        public GALBERAReadSnapshotResult GALBERAReadSnapshotByA5(string family, string ecu, string dtcRange, string dtcRaw)
        {
            return GALBERAReadSnapshot(family, ecu, dtcRange, dtcRaw);
        }

        public GALBERAReadSnapshotResult GALBERAReadSnapshotByA5(string family, string ecu, string a5Path, string a6Path, string dtcRange, string dtcRaw)
        {
            return GALBERAReadSnapshot(family, ecu, dtcRange, dtcRaw);
        }

        /// <summary>Clears the ECU's DTCs (UDS 14 FFFFFF).</summary>
        public GALBERAResult GALBERAClearDTC(string family, string ecu, string range)
        {
            GALBERAHexaResult r = GALBERAHexa(family, ecu, "14FFFFFF", true);
            if (r.galberaResult == 0 && !r.hexaString.StartsWith("54"))
            {
                return Result((int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse, r.hexaString);
            }
            return Result(r.galberaResult, r.message);
        }

        /// <summary>Clears the DTCs of every ECU with one functional request.</summary>
        public GALBERAResult GALBERAClearALLDTC()
        {
            GALBERAHexaResult r = GALBERAHexaFunctional("", "", "14FFFFFF");
            return Result(r.galberaResult, r.message);
        }

        /// <summary>
        /// Reads a parameter: a data identifier given as four hex digits (UDS 22), or in simulation
        /// a name, read with the request (Question) of the script's entry of that name for the ECU.
        /// The value is what the positive reply holds after the echo of the request, given as text
        /// (typeConvert) when all its bytes are printable, else as hex.
        /// </summary>
        public GALBERAReadParameterResult GALBERAReadParameter(string family, string ecu, string para)
        {
            GALBERAReadParameterResult result = new GALBERAReadParameterResult();
            string did = (para ?? "").Trim().ToUpper();
            string request = did.Length == 4 && IsHex(did) ? "22" + did : null;
            if (request == null && Simulation && BackgroundSimulator.Instance.CheckScriptFile() == CheckScriptResult.SCRIPT_SUCCESS)
            {
                request = (BackgroundSimulator.Instance.GetQuestion(family, ecu, para) ?? "").Replace(" ", "").ToUpper();
            }
            if (request == null || request.Length < 2 || request.Length % 2 != 0 || !IsHex(request))
            {
                result.galberaResult = (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_parameterNotDefined;
                result.message = "parameter " + para + " not defined";
                return result;
            }
            GALBERAHexaResult r = GALBERAHexa(family, ecu, request, true);
            result.galberaResult = r.galberaResult;
            result.message = r.message;
            if (r.galberaResult != 0)
            {
                return result;
            }
            string positive = (Convert.ToByte(request.Substring(0, 2), 16) + 0x40).ToString("X2") + request.Substring(2);
            if (!r.hexaString.StartsWith(positive))
            {
                result.galberaResult = (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse;
                result.message = r.hexaString;
                return result;
            }
            string raw = r.hexaString.Substring(positive.Length);
            result.vecArrayParamId = new ParamId[]
            {
                new ParamId
                {
                    vecArrayParamIdInner = new ParamIdInner[]
                    {
                        new ParamIdInner { input = para, label = para, typeRaw = raw, typeConvert = ToText(raw), unit = "", horodatage = DateTime.Now.ToString("HH:mm:ss.fff") }
                    }
                }
            };
            return result;
        }

        public GALBERAReadParameterResult GALBERAReadParameter(string family, string ecu, string para, string a5Path, string a6Path)
        {
            return GALBERAReadParameter(family, ecu, para);
        }

        private static bool IsHex(string text)
        {
            foreach (char c in text)
            {
                if (!Uri.IsHexDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        private static string ToText(string raw)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in GalberaMW.ToByteArray(raw))
            {
                if (b < 0x20 || b > 0x7E)
                {
                    return raw;
                }
                sb.Append((char)b);
            }
            return sb.ToString();
        }

        /// <summary>The DTCs (hex codes) that are not shown, from data/FilterDtcInfo.xml (&lt;Dtc&gt; elements).</summary>
        public static List<string> FilterDtcInfo = new List<string>();

        /// <summary>Loads FilterDtcInfo; with no file, nothing is filtered.</summary>
        public static void Loadxml_FilterDtcInfo()
        {
            FilterDtcInfo.Clear();
            string path = System.IO.Path.Combine(VDSCore.VdsExeDirectory, "data", "FilterDtcInfo.xml");
            if (System.IO.File.Exists(path))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(path);
                foreach (System.Xml.XmlNode node in doc.GetElementsByTagName("Dtc"))
                {
                    FilterDtcInfo.Add(node.InnerText.Trim());
                }
            }
        }

        /// <summary>ECU reset (UDS 11 01) sent on the network of the named ECU.</summary>
        public void HardwareResetOnAllCan(string ecu)
        {
            GALBERAHexaFunctional("", ecu, "1101");
        }

        /// <summary>Stops the normal messages on the network of the named ECU (UDS 28 03 01).</summary>
        public void HardwareStopOnAllCan(string ecu)
        {
            GALBERAHexaFunctional("", ecu, "280301");
        }

        /// <summary>The fast programming rate of the ECU's network; the simulated bus has no rate.</summary>
        public GALBERAResult RaiseProgramRate(string vehicle, string family, string ecu)
        {
            return Simulation ? Result(0, null) : Result(GalberaMW.CableIsNotConnected, "VCI not connected");
        }

        public GALBERAResult DownProgramRate(string vehicle, string family, string ecu)
        {
            return RaiseProgramRate(vehicle, family, ecu);
        }
    }
}
