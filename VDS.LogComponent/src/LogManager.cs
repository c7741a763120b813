/*
 * Records diagnostic operations as log units and writes them to storage. StartLog creates the
 * current unit and launches a worker that drains queued raw-data batches into a processor chosen
 * by the unit's function type. Append calls add ECUs, key/value pairs and parameters to that unit,
 * or queue raw frames whose addresses are looked up in a static family|name map loaded from XML.
 * StopLog waits for the queue to empty, signals the worker, moves the processor's converted items
 * into the unit, then either saves at once or keeps the unit for a later Save, which picks the
 * write shape by function type. Whether a log is running is read from the stop event's remembered
 * state, so appends fail until StartLog has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using GALBERA.DataTypes;
using System.Xml;

namespace VDS.LogComponent
{
    #region Internal Data Structure
    /// <summary>
    /// Snapshot of one raw-data batch as queued by AppendRawData; the ECU is copied field by field
    /// (name, family, source and target IDs) into a new ECUInfo, so later edits to the caller's
    /// object or to a shared address-map entry do not change a batch already waiting in the queue.
    /// </summary>
    internal class RawData
    {
        public ECUInfo ECU
        {
            get;
            private set;
        }

        public List<string> Data
        {
            get;
            private set;
        }

        public RawData(ECUInfo ecu)
        {
            this.ECU = new ECUInfo(ecu.ECUName, ecu.FamilyName);
            this.ECU.SourceID = ecu.SourceID;
            this.ECU.TargetID = ecu.TargetID;
            this.Data = new List<string>();
        }

        /// <summary>
        /// Copies the strings one by one into a new list, so the caller may reuse or change its
        /// collection after the call without affecting the queued batch.
        /// </summary>
        public RawData(ECUInfo ecu, ICollection<string> data)
        {
            this.ECU = new ECUInfo(ecu.ECUName, ecu.FamilyName);
            this.ECU.SourceID = ecu.SourceID;
            this.ECU.TargetID = ecu.TargetID;
            this.Data = new List<string>();
            foreach (var item in data)
            {
                this.Data.Add(item);
            }
        }

        /// <summary>
        /// Adds lines in the collection's enumeration order after the existing ones; this class has
        /// no lock of its own.
        /// </summary>
        public void Append(ICollection<string> data)
        {
            foreach (var item in data)
            {
                this.Data.Add(item);
            }
        }

        public void Clear()
        {
            this.Data.Clear();
        }
    }

    /// <summary>
    /// Holds one batch converted into log items for a single ECU; Append and Clear lock the
    /// instance, and the constructor converts without a lock because no other thread can reach the
    /// object yet.
    /// </summary>
    internal class SynchronizedRawDataLog
    {
        private List<IItem> logItems;

        public ECUInfo ECU
        {
            get;
            private set;
        }

        /// <summary>
        /// The lock covers only reading the reference: callers get the live list that later Append
        /// calls keep adding to, not a copy.
        /// </summary>
        public List<IItem> Log
        {
            get
            {
                lock (this)
                {
                    return this.logItems;
                }
            }
        }

        public SynchronizedRawDataLog(ECUInfo ecu)
        {
            this.ECU = new ECUInfo(ecu.ECUName, ecu.FamilyName);
            this.ECU.SourceID = ecu.SourceID;
            this.ECU.TargetID = ecu.TargetID;
            this.logItems = new List<IItem>();
        }

        public SynchronizedRawDataLog(ECUInfo ecu, ICollection<string> data)
        {
            this.ECU = new ECUInfo(ecu.ECUName, ecu.FamilyName);
            this.ECU.SourceID = ecu.SourceID;
            this.ECU.TargetID = ecu.TargetID;
            this.logItems = new List<IItem>();
            // Conversion happens here, at construction, so the log already holds its items when
            // the processor stores it.
            ConvertRawData(this.ECU.SourceID, this.ECU.TargetID, data, ref logItems, ECU.ECUName);
        }

        public void Append(ICollection<string> data)
        {
            lock (this)
            {
                ConvertRawData(this.ECU.SourceID, this.ECU.TargetID, data, ref logItems, ECU.ECUName);
            }
        }

        public void Clear()
        {
            lock (this)
            {
                this.logItems.Clear();
            }
        }

        private static void ConvertRawData(uint sourceID, uint targetID, ICollection<string> data, ref List<IItem> rawDataList)
        {
            for (int i = 0; i < data.Count; i++)
            {
                string json = data.ElementAt(i);
                if (0xFFFFFFFF == sourceID || 0xFFFFFFFF == targetID)
                {
                    rawDataList.Add(UnitFactory.CreateItem(ItemType.FILE, "FFFFFFFF", json));
                }
                else
                {
                    if (json[0] == 'Q')
                    {
                        rawDataList.Add(UnitFactory.CreateItem(ItemType.SOURCE, sourceID.ToString("X"), json.Substring(5)));
                        if (i + 1 < data.Count)
                        {
                            if (data.ElementAt(i + 1)[0] == 'Q')
                            {
                                rawDataList.Add(UnitFactory.CreateItem(ItemType.TARGET, targetID.ToString("X"), ""));
                            }
                        }
                        else
                        {
                            rawDataList.Add(UnitFactory.CreateItem(ItemType.TARGET, targetID.ToString("X"), ""));
                        }
                    }
                    else
                    {
                        rawDataList.Add(UnitFactory.CreateItem(ItemType.TARGET, targetID.ToString("X"), json.Substring(1)));
                    }
                }
            }
        }

        /// <summary>
        /// Turns each line into an item labelled with the ECU name. When either ID is 0xFFFFFFFF
        /// the whole line becomes a FILE item. Otherwise a line starting with Q is a request whose
        /// text after the first five characters becomes a SOURCE item, and any other line is a
        /// reply whose text after the first character becomes a TARGET item. Example: ["Q1234ab",
        /// "Q1234cd", "Rxy"] gives SOURCE ab, TARGET "", SOURCE cd, TARGET xy.
        /// </summary>
        private static void ConvertRawData(uint sourceID, uint targetID, ICollection<string> data, ref List<IItem> rawDataList, string EcuName)
        {
            for (int i = 0; i < data.Count; i++)
            {
                string json = data.ElementAt(i);
                if (0xFFFFFFFF == sourceID || 0xFFFFFFFF == targetID)
                {
                    rawDataList.Add(UnitFactory.CreateItem(ItemType.FILE, "FFFFFFFF", json));
                }
                else
                {
                    // An empty line throws on the index here, and a Q line shorter than five
                    // characters throws at Substring.
                    if (json[0] == 'Q')
                    {
                        rawDataList.Add(UnitFactory.CreateItem(ItemType.SOURCE, EcuName, json.Substring(5)));
                        // An empty TARGET is inserted when a request is followed directly by
                        // another request or is the last line, so every SOURCE is followed by a
                        // TARGET.
                        if (i + 1 < data.Count)
                        {
                            if (data.ElementAt(i + 1)[0] == 'Q')
                            {
                                rawDataList.Add(UnitFactory.CreateItem(ItemType.TARGET, EcuName, ""));
                            }
                        }
                        else
                        {
                            rawDataList.Add(UnitFactory.CreateItem(ItemType.TARGET, EcuName, ""));
                        }
                    }
                    else
                    {
                        rawDataList.Add(UnitFactory.CreateItem(ItemType.TARGET, EcuName, json.Substring(1)));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parameters of one ECU from a single append; the ECUInfo is kept by reference while the
    /// parameters are copied into a new list.
    /// </summary>
    internal class ECUParameter
    {
        public ECUInfo ECU
        {
            get;
            private set;
        }

        public List<Parameter> Parameters
        {
            get;
            private set;
        }

        public ECUParameter(ECUInfo ecu, ICollection<Parameter> parameters)
        {
            this.ECU = ecu;
            this.Parameters = new List<Parameter>();
            this.Parameters.AddRange(parameters);
        }

        public void Clear()
        {
            lock (this)
            {
                this.Parameters.Clear();
            }
        }
    }

    /// <summary>
    /// Everything gathered between StartLog and StopLog for one operation; Save picks which of
    /// these lists reaches storage from FunctionType.
    /// </summary>
    internal class LogUnit
    {
        public FunctionType FunctionType
        {
            get;
            private set;
        }

        public IUnit OperateUnit
        {
            get;
            private set;
        }

        public List<ECUInfo> ECUInfoList
        {
            get;
            private set;
        }

        public List<ECUParameter> ECUParameters
        {
            get;
            private set;
        }

        public List<Dictionary<string, string>> KeyValueList
        {
            get;
            private set;
        }

        public List<RawData> RawDataList
        {
            get;
            private set;
        }

        /// <summary>
        /// OperateUnit is stamped with the current local time and the operation text passed to
        /// StartLog; every list starts empty.
        /// </summary>
        public LogUnit(FunctionType funType, string operation)
        {
            this.FunctionType = funType;
            OperateUnit = UnitFactory.CreateUnit(System.DateTime.Now, operation);
            ECUInfoList = new List<ECUInfo>();
            ECUParameters = new List<ECUParameter>();
            KeyValueList = new List<Dictionary<string, string>>();
            RawDataList = new List<RawData>();
        }

        /// <summary>
        /// Resets the type to Others and empties each collection, including the dictionaries
        /// themselves, which AppendData(dict) stores by reference, so a caller's dictionary is
        /// emptied too.
        /// </summary>
        public void Clear()
        {
            lock (this)
            {
                this.FunctionType = FunctionType.Others;
                OperateUnit.RemoveAllItem();
                ECUInfoList.Clear();
                ECUParameters.Clear();
                foreach (var item in KeyValueList)
                {
                    item.Clear();
                }
                KeyValueList.Clear();
                foreach (var item in RawDataList)
                {
                    item.Clear();
                }
                RawDataList.Clear();
            }
        }
    }
    #endregion

    #region AutoResetEventSlim

    /// <summary>
    /// AutoResetEventSlim oblects the signal state, so it can avoid issue that one thread set event but 
    /// one of other threads can not recognize it.
    /// </summary>
    internal class AutoResetEventSlim
    {
        /// <summary>
        /// Remembered state that WaitOne does not change: after the worker's wait consumes the
        /// signal and the underlying event resets itself, this stays true until Reset, and
        /// IsLogStarted reads it.
        /// </summary>
        private bool isSet = false;

        private AutoResetEvent autoResetEvent;

        public bool IsSet
        {
            get
            {
                lock (this)
                {
                    return this.isSet;
                }
            }
        }

        public AutoResetEventSlim(bool state)
        {
            this.isSet = state;
            this.autoResetEvent = new AutoResetEvent(state);
        }

        /// <summary>
        /// The flag changes only when the underlying call reports success, under the same lock
        /// IsSet reads with.
        /// </summary>
        public bool Set()
        {
            lock (this)
            {
                if (autoResetEvent.Set())
                {
                    isSet = true;
                    return true;
                }
                return false;
            }
        }

        public bool Reset()
        {
            lock (this)
            {
                if (autoResetEvent.Reset())
                {
                    isSet = false;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Takes no lock and leaves isSet alone; a successful wait returns true and puts the
        /// underlying event back to unsignalled.
        /// </summary>
        public bool WaitOne(int timeout)
        {
            return autoResetEvent.WaitOne(timeout, false);
        }
    }

    #endregion

    internal class LogManager : ILogManager
    {
        #region Constant
        /// <summary>
        /// Separator in address-map keys: family "F" and name "N" give "F|N", both when building
        /// the map from XML and when looking it up.
        /// </summary>
        private static readonly string connectName = "|";
        #endregion

        #region Static Member Var, Construction and Mapping Function
        private delegate void RawDataProc();

        /// <summary>
        /// Guards currentLogUnit and logUnitList; StartLog, StopLog and Save nest it on the same
        /// thread, which works because Monitor locks are re-entrant.
        /// </summary>
        private object logUnitLocker = new object();

        /// <summary>
        /// Null before the first StartLog and after each StopLog; the worker reads its FunctionType
        /// to route batches.
        /// </summary>
        private LogUnit currentLogUnit;

        /// <summary>
        /// Units stopped without saving, in stop order; Save writes them and empties the list.
        /// </summary>
        private List<LogUnit> logUnitList;

        private Header logFileHeader;

        private string logFilePath = "";

        private LogStorage.ILogStorage logStorage;

        private ILogProcessor simpleLogProcessor;

        private ILogProcessor complexLogProcessor;

        /// <summary>
        /// Pending raw-data batches from AppendRawData; the queue object itself is the lock that
        /// producers and the worker both take.
        /// </summary>
        private Queue<RawData> allRawData;

        /// <summary>
        /// Set means no log is running; it starts set, StartLog resets it and StopLog sets it once
        /// the queue is empty.
        /// </summary>
        private AutoResetEventSlim stopRawDataThreadEvent;

        // look-up table key:familiy + "|" + name
        private static readonly Dictionary<string, ECUInfo> mapECUID = new Dictionary<string, ECUInfo>();

        // let appending rawData and write rawData mutual exclusion
        private static object bigDataLocker = new object();

        /// <summary>
        /// Private so instances come only through Instance; both processors are created once here
        /// and reused by every log.
        /// </summary>
        private LogManager()
        {
            logUnitList = new List<LogUnit>();

            logStorage = LogStorage.LogStorageFactory.CreateLogStroage();

            simpleLogProcessor = LogProcessorFactory.CreateLogProcessor(LogProcessorType.Simple);
            complexLogProcessor = LogProcessorFactory.CreateLogProcessor(LogProcessorType.Complex);
            allRawData = new Queue<RawData>();
            // Created set so IsLogStarted reports false until StartLog.
            stopRawDataThreadEvent = new AutoResetEventSlim(true);
        }

        /// <summary>
        /// Loads the map only while it is empty, so later calls with another path keep the first
        /// mapping and return 0; a failed load returns -1, entries read before the failure stay,
        /// and only an empty map is reloaded by a later call.
        /// </summary>
        static public int UpdateAddressMapping(string path)
        {
            if (mapECUID.Count == 0)
            {
                return CreateAddressMapping(path);
            }
            return 0;
        }
        #endregion

        #region Static Member Function  
        /// <summary>
        /// Created on the first call and returned unchanged afterwards.
        /// </summary>
        static public LogManager Instance()
        {
            if (onlyOneInstance == null)
            {
                onlyOneInstance = new LogManager();
            }
            return onlyOneInstance;
        }

        private static LogManager onlyOneInstance;
        #endregion

        #region Function for Creating XmlLog
        /// <summary>
        /// Only records path and header for later Save calls; nothing is written here, a null
        /// argument leaves both previous values in place, and the result is always 0.
        /// </summary>
        public int CreateXMLLog(string path, Header header)
        {
            if (path != null && header != null)
            {
                logFilePath = path;
                logFileHeader = header;
            }

            return 0;
        }
        #endregion

        #region Functions for Appending Data
        #region AppendData
        /// <summary>
        /// Each append method returns -1 when no log is running and 0 otherwise, ignoring null
        /// input; the data goes into the current unit under logUnitLocker.
        /// </summary>
        public int AppendData(ECUInfo ecuInfo)
        {
            if (IsLogStarted() == false)
            {
                return -1;
            }

            lock (logUnitLocker)
            {
                if (ecuInfo != null)
                {
                    currentLogUnit.ECUInfoList.Add(ecuInfo);
                }
            }

            return 0;
        }

        public int AppendData(ICollection<ECUInfo> ecuInfoList)
        {
            if (IsLogStarted() == false)
            {
                return -1;
            }

            lock (logUnitLocker)
            {
                if (ecuInfoList != null)
                {
                    // Inserting at Count appends at the end, keeping the caller's order.
                    currentLogUnit.ECUInfoList.InsertRange(currentLogUnit.ECUInfoList.Count, ecuInfoList);
                }
            }

            return 0;
        }

        public int AppendData(string key, string value)
        {
            if (IsLogStarted() == false)
            {
                return -1;
            }

            lock (logUnitLocker)
            {
                if (key != null && value != null)
                {
                    // Each pair gets its own dictionary, so for key/value function types Save
                    // issues a separate storage write per call.
                    Dictionary<string, string> dict = new Dictionary<string, string>();
                    dict.Add(key, value);
                    currentLogUnit.KeyValueList.Add(dict);
                }
            }


            return 0;
        }

        public int AppendData(Dictionary<string, string> dict)
        {
            if (IsLogStarted() == false)
            {
                return -1;
            }

            lock (logUnitLocker)
            {
                if (dict != null)
                {
                    // Stored by reference, not copied: the caller's later changes reach what Save
                    // writes.
                    currentLogUnit.KeyValueList.Add(dict);
                }
            }

            return 0;
        }

        /// <summary>
        /// Passes only family and name on, so the IDs in ecuInfo are not kept; a null ecuInfo
        /// throws before the started check.
        /// </summary>
        public int AppendData(ECUInfo ecuInfo, ICollection<Parameter> parameters)
        {
            return AppendData(ecuInfo.FamilyName, ecuInfo.ECUName, parameters);
        }

        public int AppendData(string family, string name, ICollection<Parameter> parameters)
        {
            if (IsLogStarted() == false)
            {
                return -1;
            }

            lock (logUnitLocker)
            {
                if (family != null && name != null && parameters != null)
                {
                    // The fresh ECUInfo holds only name and family; source and target IDs keep
                    // whatever ECUInfo sets by default.
                    currentLogUnit.ECUParameters.Add(new ECUParameter(new ECUInfo(name, family), parameters));
                }
            }

            return 0;
        }
        #endregion

        #region AppendRawData
        public int AppendRawData(ECUInfo ecuInfo, ICollection<string> data)
        {
            return AppendRawData(ecuInfo.FamilyName, ecuInfo.ECUName, data);
        }

        /// <summary>
        /// Resolves the ECU's addresses and queues a copy for the worker; conversion runs later on
        /// the worker thread, so problems in the frame text do not show up in this return value.
        /// Returns -2 if lookup or queueing throws.
        /// </summary>
        public int AppendRawData(string family, string name, ICollection<string> data)
        {
            if (IsLogStarted() == false)
            {
                return -1;
            }

            try
            {
                if (family != null && name != null && data != null)
                {
                    ECUInfo info;
                    // Example: family "F" and name "N" look up "F|N"; a mapped entry supplies the
                    // source and target IDs parsed from the mapping XML.
                    string key = family + connectName + name;
                    if (mapECUID.ContainsKey(key))
                    {//Find source ID and target ID
                        info = mapECUID[key];
                    }
                    else
                    {
                        // Unmapped ECUs get both IDs 0xFFFFFFFF when family or name is "FFFFFFFF",
                        // which makes conversion store every line whole as a FILE item; otherwise
                        // both IDs are 0 and lines are parsed as requests and replies.
                        info = new ECUInfo(name, family);
                        // Set default value
                        if (family == "FFFFFFFF" || name == "FFFFFFFF")
                        {
                            info.SourceID = info.TargetID = 0xFFFFFFFF;
                        }
                        else
                        {
                            info.SourceID = info.TargetID = 0x0;
                        }
                    }
                    // Same lock the worker holds while dequeuing, so enqueue and dequeue never
                    // overlap.
                    lock (allRawData)
                    {
                        allRawData.Enqueue(new RawData(info, data));
                    }
                }
            }
            catch (Exception)
            {
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Only records the path on the current unit's OperateUnit; a later call overwrites the
        /// earlier path.
        /// </summary>
        public int AppendRawData(string path)
        {
            if (IsLogStarted() == false)
            {
                return -1;
            }

            lock (logUnitLocker)
            {
                if (path != null)
                {
                    currentLogUnit.OperateUnit.RawDataPath = path;
                }
            }

            return 0;
        }

        /// <summary>
        /// Appends one batch of frames to the text file at path as ItemS/ItemT lines labelled with
        /// ecuName, using the same request/reply pairing as SynchronizedRawDataLog, then a blank
        /// line. bigDataLocker serializes every call, so batches from different threads never
        /// interleave in the file. A null path, family or name writes nothing; null rawData or
        /// frames writes only the blank line.
        /// </summary>
        static public void WriteRawData(string path, string ecuFamily, string ecuName, GALBERAGetFrameResult rawData)
        {
            lock (bigDataLocker)
            {
                if (path == null || ecuFamily == null || ecuName == null)
                {
                    return;
                }

                // Opened in append mode, so each call adds after the existing content and creates
                // the file if it is absent.
                using (System.IO.StreamWriter stm = new System.IO.StreamWriter(path, true))
                {
                    string key = ecuFamily + connectName + ecuName;
                    ECUInfo info;
                    if (mapECUID.ContainsKey(key))
                    {//Find source ID and target ID
                        info = mapECUID[key];
                    }
                    else
                    {
                        info = new ECUInfo("Unkown", "Unkown");
                        // Set default value
                        info.SourceID = info.TargetID = 0x0;
                    }

                    if (rawData != null && rawData.frames != null)
                    {
                        for (int i = 0; i < rawData.frames.Length; i++)
                        {
                            // Text after the fifth character of a Q frame forms the ItemS command,
                            // text after the first character of any other frame forms an ItemT
                            // command, and an empty ItemT follows a request that has no reply
                            // next.
                            if (rawData.frames[i].frame[0] == 'Q')
                            {
                                stm.Write(string.Format("<ItemS ID=\"{0:X}\" Command=\"{1}\"/>\r\n", ecuName, rawData.frames[i].frame.Substring(5)));
                                if (i + 1 < rawData.frames.Length)
                                {
                                    if (rawData.frames[i + 1].frame[0] == 'Q')
                                    {
                                        stm.Write(string.Format("<ItemT ID=\"{0:X}\" Command=\"{1}\"/>\r\n", ecuName, ""));
                                    }
                                }
                                else
                                {
                                    stm.Write(string.Format("<ItemT ID=\"{0:X}\" Command=\"{1}\"/>\r\n", ecuName, ""));
                                }
                            }
                            else
                            {
                                stm.Write(string.Format("<ItemT ID=\"{0:X}\" Command=\"{1}\"/>\r\n", ecuName, rawData.frames[i].frame.Substring(1)));
                            }
                        }
                    }

                    stm.Write("\r\n");
                    stm.Flush();
                }
            }
        }

        /// <summary>
        /// Moves every converted item from the processor into the unit's OperateUnit, then clears
        /// the processor so the next log starts empty; clearing first would lose the items.
        /// </summary>
        private void WriteRawData(ILogProcessor logProcessor, LogUnit logUnit)
        {
            if (logProcessor == null || logUnit == null)
            {
                return;
            }

            List<IItem> rawData = new List<IItem>();
            logProcessor.GetAllRawDataLog(ref rawData);
            logUnit.OperateUnit.AddItems(rawData.ToArray());
            logProcessor.ClearAllRawData();
        }
        #endregion
        #endregion

        #region Function for Managing Log
        /// <summary>
        /// Opens a new log unit; a running log is first stopped without saving, which parks its
        /// unit in logUnitList for the next Save. A null trigger returns -1 and leaves any running
        /// log alone.
        /// </summary>
        public int StartLog(FunctionType funType, string triggler)
        {
            lock (logUnitLocker)
            {
                if (triggler != null)
                {
                    if (IsLogStarted() == true)
                    {
                        StopLog("StartLog before StopLog!", false);
                    }

                    // Assigned before the worker starts because the worker reads its FunctionType
                    // for every batch.
                    currentLogUnit = new LogUnit(funType, triggler);

                    // Reset must come before the worker starts: a still-set event would make the
                    // worker's first WaitOne succeed at once, ending it after one pass, and
                    // IsLogStarted would keep reporting false. BeginInvoke then runs
                    // RawDataThreadProc asynchronously without waiting for it.
                    stopRawDataThreadEvent.Reset();
                    (new RawDataProc(RawDataThreadProc)).BeginInvoke(null, null);
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Stores the result as its bool text, "True" or "False", and saves immediately.
        /// </summary>
        public int StopLog(bool result)
        {
            return StopLog(result.ToString(), true);
        }

        public int StopLog(bool result, bool saveLog)
        {
            return StopLog(result.ToString(), saveLog);
        }

        /// <summary>
        /// Returns 0 whether or not a log was running; exceptions while recording or saving are
        /// swallowed.
        /// </summary>
        private int StopLog(string result, bool saveLog)
        {
            // Waits until the worker drains the queue before signalling it; the loop ends once the
            // set is visible.
            while (IsLogStarted() == true)
            {
                // Example: with three batches queued the loop sleeps in 100 ms steps while the
                // worker takes one batch per 300 ms wait, so stopping takes roughly 0.9 s.
                int pendingCount = 0;
                lock (allRawData)
                {
                    pendingCount = allRawData.Count;
                }

                if (pendingCount == 0)
                {
                    stopRawDataThreadEvent.Set();
                }
                else
                {
                    Thread.Sleep(100);
                }
            }

            lock (logUnitLocker)
            {
                if (currentLogUnit != null)
                {
                    try
                    {
                        currentLogUnit.OperateUnit.Successful = result;

                        // Runs after the worker has taken the last batch, so every converted item
                        // lands in this unit before it is saved or parked; only the simple
                        // processor is drained here.
                        WriteRawData(simpleLogProcessor, currentLogUnit);

                        if (saveLog == true)
                        {
                            // Save writes logUnitList first and then this unit, because
                            // IsLogStarted is already false at this point.
                            Save();
                        }
                        else
                        {
                            logUnitList.Add(currentLogUnit);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Cleared even when saving throws, so no stale unit is left behind for the
                        // next StartLog.
                        currentLogUnit = null;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Opens storage with the path and header from CreateXMLLog, writes every parked unit in
        /// stop order, then the current unit when no log is running, and commits with
        /// logStorage.Save; a running log's unit is left out. Always returns 0.
        /// </summary>
        public int Save()
        {
            logStorage.Create(logFilePath, logFileHeader);

            lock (logUnitLocker)
            {
                foreach (var item in logUnitList)
                {
                    Save(item);
                }
                logUnitList.Clear();
            }

            lock (logUnitLocker)
            {
                if (IsLogStarted() == false)
                {
                    // Save(LogUnit) returns on null, so with no current unit this step adds
                    // nothing and only the parked units are committed.
                    Save(this.currentLogUnit);
                }
            }

            logStorage.Save();
            return 0;
        }

        /// <summary>
        /// Chooses the storage write by function type: some types write the unit alone, some add
        /// the ECU list, some one record per key/value dictionary, some one record per ECU's
        /// parameters. Types not listed write nothing.
        /// </summary>
        private void Save(LogUnit logUnit)
        {
            if (logUnit == null)
            {
                return;
            }

            switch (logUnit.FunctionType)
            {
                case FunctionType.SemiAutomaticIdentify:
                case FunctionType.ManualIdentify:
                case FunctionType.ScanVehicle:
                case FunctionType.ClearAllDTC:
                case FunctionType.ReadConfiguration:
                case FunctionType.ModifyConfiguration:
                case FunctionType.SaveConfiguration:
                case FunctionType.ImportConfiguration:
                case FunctionType.ReadKey:
                case FunctionType.AddKey:
                case FunctionType.DisableKey:
                case FunctionType.ActiveKey:
                case FunctionType.ScanReport:
                case FunctionType.ReadRemote:
                case FunctionType.TestRemote:
                case FunctionType.DisableRemote:
                case FunctionType.ActiveRemote:
                case FunctionType.AddRemote:
                    logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit);
                    break;
                case FunctionType.ReadDTC:
                case FunctionType.ClearDTC:
                case FunctionType.ReadSnapshot:
                case FunctionType.Replacement:
                    logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit, logUnit.ECUInfoList);
                    break;
                case FunctionType.SearchCalibration:
                case FunctionType.Calibrate:
                case FunctionType.Authorize:
                case FunctionType.ImportAuthorization:
                    // With no dictionaries one record is still written with a null dictionary;
                    // otherwise one record per dictionary, each carrying the full ECU list.
                    if (logUnit.KeyValueList.Count == 0)
                    {
                        logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit, null, logUnit.ECUInfoList);
                    }
                    foreach (var item in logUnit.KeyValueList)
                    {
                        logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit, item, logUnit.ECUInfoList);
                    }
                    break;
                case FunctionType.RealtimeDisplay:
                case FunctionType.IOControl:
                case FunctionType.ECUInformation:
                    // With no parameter sets one record is written with a null ECU and an empty
                    // parameter list, so the operation still appears in the log.
                    if (logUnit.ECUParameters.Count == 0)
                    {
                        logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit, null, new List<Parameter>());
                    }

                    for (int i = 0; i < logUnit.ECUParameters.Count; i++)
                    {
                        logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit, logUnit.ECUParameters[i].ECU, logUnit.ECUParameters[i].Parameters);
                    }
                    break;
                case FunctionType.PDI:
                case FunctionType.Maintenance:
                case FunctionType.ResetAdaptions:
                case FunctionType.Others:
                    // Same one-record-per-dictionary rule, but the empty case passes an empty
                    // dictionary rather than null.
                    if (logUnit.KeyValueList.Count == 0)
                    {
                        logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit, new Dictionary<string, string>());
                    }
                    else
                    {
                        foreach (var item in logUnit.KeyValueList)
                        {
                            logStorage.Write(logUnit.FunctionType, logUnit.OperateUnit, item);
                        }
                    }
                    break;
            }
        }
        #endregion

        #region Functions in RawDataThreadProc 
        /// <summary>
        /// True between StartLog's Reset and StopLog's Set; the remembered flag is read because the
        /// worker's successful wait resets the underlying event.
        /// </summary>
        private bool IsLogStarted()
        {
            return (stopRawDataThreadEvent.IsSet == false);
        }

        /// <summary>
        /// Each pass moves at most one batch from the queue into the processor chosen by the
        /// current unit's type, then waits up to 300 ms; a timeout loops again and a received stop
        /// signal ends the thread.
        /// </summary>
        private void RawDataThreadProc()
        {
            do
            {
                RawData rawData = null;
                // The batch is handed on under the queue's lock: StopLog sees the queue empty
                // only once its last batch is in the processor.
                lock (allRawData)
                {
                    if (allRawData.Count > 0)
                    {
                        rawData = allRawData.Dequeue();
                    }

                    if (rawData != null)
                    {
                        // The processor is chosen per batch from the unit's type; a null result,
                        // which the factory gives for the Complex kind used by RealtimeDisplay,
                        // means the batch is discarded.
                        ILogProcessor logProcessor = DispatchRawData(currentLogUnit.FunctionType);
                        if (logProcessor != null)
                        {
                            logProcessor.AppendRawData(rawData.ECU, rawData.Data);
                        }
                    }
                }
            } while (stopRawDataThreadEvent.WaitOne(300) == false);
        }

        /// <summary>
        /// Rebuilds the static family|name map from the mapping XML: for each ECU element under
        /// /ECUMapping/ECUs, the first child of /ECUMapping/Addresses whose Name equals the ECU's
        /// AddressName supplies hexadecimal SourceID and TargetID. Any exception, such as a missing
        /// file, node or attribute or a bad hex value, returns -1 with the entries read so far
        /// kept.
        /// </summary>
        static private int CreateAddressMapping(string path)
        {
            mapECUID.Clear();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(path);
                XmlNodeList ecuList = xmlDoc.SelectSingleNode("/ECUMapping/ECUs").ChildNodes;
                XmlNodeList addrList = xmlDoc.SelectSingleNode("/ECUMapping/Addresses").ChildNodes;
                foreach (XmlNode ecuNode in ecuList)
                {
                    if (ecuNode.Name != "ECU")
                    {
                        continue;
                    }
                    XmlAttributeCollection ecuAttr = ecuNode.Attributes;
                    string adrName = ecuAttr["AddressName"].Value;
                    foreach (XmlNode adrNode in addrList)
                    {
                        if (adrNode.Attributes["Name"].Value == adrName)
                        {
                            ECUInfo id = new ECUInfo(ecuAttr["ECUName"].Value, ecuAttr["FamilyName"].Value);
                            // Base-16 parse: "7E0" becomes 2016; a value beyond 32 bits throws and
                            // ends the whole load.
                            id.SourceID = Convert.ToUInt32(adrNode.Attributes["SourceID"].Value, 16);
                            id.TargetID = Convert.ToUInt32(adrNode.Attributes["TargetID"].Value, 16);
                            string key = ecuAttr["FamilyName"].Value + connectName + ecuAttr["ECUName"].Value;
                            // A duplicate family and ECU name keeps the first entry; the break
                            // stops scanning addresses either way.
                            if (mapECUID.ContainsKey(key))
                            {
                                break;
                            }
                            mapECUID.Add(key, id);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// RealtimeDisplay goes to the complex processor, every other listed type to the simple
        /// one, and an unlisted type gets null.
        /// </summary>
        private ILogProcessor DispatchRawData(FunctionType funType)
        {
            switch (funType)
            {
                case FunctionType.RealtimeDisplay:
                    return complexLogProcessor;
                case FunctionType.SemiAutomaticIdentify:
                case FunctionType.ManualIdentify:
                case FunctionType.ScanVehicle:
                case FunctionType.ClearAllDTC:
                case FunctionType.ReadDTC:
                case FunctionType.ClearDTC:
                case FunctionType.ReadSnapshot:
                case FunctionType.IOControl:
                case FunctionType.ECUInformation:
                case FunctionType.ReadConfiguration:
                case FunctionType.ModifyConfiguration:
                case FunctionType.SaveConfiguration:
                case FunctionType.ImportConfiguration:
                case FunctionType.Replacement:
                case FunctionType.SearchCalibration:
                case FunctionType.Calibrate:
                case FunctionType.Authorize:
                case FunctionType.ImportAuthorization:
                case FunctionType.ReadKey:
                case FunctionType.AddKey:
                case FunctionType.DisableKey:
                case FunctionType.ActiveKey:
                case FunctionType.PDI:
                case FunctionType.Maintenance:
                case FunctionType.ResetAdaptions:
                case FunctionType.Others:
                case FunctionType.ScanReport:
                case FunctionType.ReadRemote:
                case FunctionType.TestRemote:
                case FunctionType.DisableRemote:
                case FunctionType.ActiveRemote:
                case FunctionType.AddRemote:
                    return simpleLogProcessor;
                default:
                    return null;
            }
        }
        #endregion
    }
}
