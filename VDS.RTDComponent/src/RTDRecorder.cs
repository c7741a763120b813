/*
 * Records real-time data to XML files while passing it through to a caller's collection. Pump
 * wraps the caller's collection in DataCollectionWithAddDataFilter, which forwards every call and,
 * while enabled, also buffers added items per name. StartFilter starts two threads. The flush
 * thread periodically drains that buffer into one slice file per name, plus a main XML file
 * listing the parameters. The timer thread ends the recording through OnRecordTimeout after
 * MaxRecordTime minutes. Once the buffer is disabled, by StopFilter or the timer, the flush thread
 * writes a final batch with closing markers, then MergeFile inlines each slice into the main file
 * and deletes it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using VDS.Common;
using System.Xml;
using System.Threading;

namespace VDS.RTDComponent
{
    /// <summary>
    /// One instance runs one recording at a time: StartFilter blocks until StopFilter has cleared
    /// the previous recording's flush thread.
    /// </summary>
    class RTDRecorder : IRTDRecorder
    {
        /// <summary>
        /// Wraps the caller's collection: reads, removals and clears go straight to
        /// InternalDataCollection, while adds are also copied into m_Name2DataItemList for the
        /// flush thread. Locks are taken dictionary first, then a name's list, and the add and
        /// single-name drain release the dictionary lock before taking the list lock, so no path
        /// waits for the two in reverse order.
        /// </summary>
        class DataCollectionWithAddDataFilter : IDataCollection
        {
            private IDataCollection m_DataCollection;
            /// <summary>
            /// Per-name buffer of items added since the last drain. Entries are removed only by the
            /// parameterless ClearFilterBuffer, so during a recording a drained name keeps its key
            /// with an empty list.
            /// </summary>
            private Dictionary<string, List<IDataItem>> m_Name2DataItemList;

            /// <summary>
            /// Read without a lock by the adding threads and the flush loop; turning it off stops
            /// buffering but not forwarding.
            /// </summary>
            private bool m_Enabled;

            public DataCollectionWithAddDataFilter()
            {
                m_DataCollection = null;
                m_Name2DataItemList = new Dictionary<string, List<IDataItem>>();

                m_Enabled = true;
            }

            /// <summary>
            /// Must be set before any call is forwarded; Pump sets it just before handing this
            /// wrapper to the provider.
            /// </summary>
            public IDataCollection InternalDataCollection
            {
                get { return m_DataCollection; }
                set { m_DataCollection = value; }
            }

            public bool Enabled
            {
                get { return m_Enabled; }
                set
                {
                    m_Enabled = value;
                }
            }

            /// <summary>
            /// The inner add happens first and its result is returned unchanged, whether or not
            /// buffering is on. When enabled, the name's buffer list is found or created under the
            /// dictionary lock, then the item is appended under that list's own lock, so adds to
            /// different names contend only briefly on the dictionary.
            /// </summary>
            public int AddDataItem(string name, IDataItem item)
            {
                int res = m_DataCollection.AddDataItem(name, item);

                if (m_Enabled)
                {
                    List<IDataItem> lstDataItemFilter = null;
                    lock (m_Name2DataItemList)
                    {
                        if (m_Name2DataItemList.ContainsKey(name))
                            lstDataItemFilter = m_Name2DataItemList[name];
                        else
                        {
                            lstDataItemFilter = new List<IDataItem>();

                            m_Name2DataItemList.Add(name, lstDataItemFilter);
                        }
                    }
                    lock (lstDataItemFilter)
                    {
                        lstDataItemFilter.Add(item);
                    }
                }

                return res;
            }

            /// <summary>
            /// Same as the single-item add, but AddRange copies the items in, so the caller's list
            /// object itself is not kept.
            /// </summary>
            public int AddDataItem(string name, List<IDataItem> lstItem)
            {
                int res = m_DataCollection.AddDataItem(name, lstItem);

                if (m_Enabled)
                {
                    List<IDataItem> lstDataItemFilter = null;
                    lock (m_Name2DataItemList)
                    {
                        if (m_Name2DataItemList.ContainsKey(name))
                            lstDataItemFilter = m_Name2DataItemList[name];
                        else
                        {
                            lstDataItemFilter = new List<IDataItem>();

                            m_Name2DataItemList.Add(name, lstDataItemFilter);
                        }
                    }
                    lock (lstDataItemFilter)
                    {
                        lstDataItemFilter.AddRange(lstItem);
                    }
                }

                return res;
            }

            /// <summary>
            /// The read, remove and clear members from here on only forward to the inner collection
            /// and never touch the filter buffer, so removing or clearing items does not take them
            /// back out of a recording.
            /// </summary>
            public int GetDataItemCount(string name)
            {
                return m_DataCollection.GetDataItemCount(name);
            }

            public IDataItem GetDataItem(string name)
            {
                return m_DataCollection.GetDataItem(name);
            }

            public int GetDataItem(string name, int count, System.Collections.Generic.List<IDataItem> lstItem)
            {
                return m_DataCollection.GetDataItem(name, count, lstItem);
            }

            public int GetDataItem2(string name, long iTimeSpan100Nanosecond, System.Collections.Generic.List<IDataItem> lstItem)
            {
                return m_DataCollection.GetDataItem2(name, iTimeSpan100Nanosecond, lstItem);
            }

            public int GetDataItem(string name, long timeFrom, long timeTo, System.Collections.Generic.List<IDataItem> lstItem)
            {
                return m_DataCollection.GetDataItem(name, timeFrom, timeTo, lstItem);
            }

            public void RemoveDataItem(string name, IDataItem item)
            {
                m_DataCollection.RemoveDataItem(name, item);
            }

            public System.Collections.Generic.List<IDataItem> RemoveDataItem(string name, long timeFrom, long timeTo)
            {
                return m_DataCollection.RemoveDataItem(name, timeFrom, timeTo);
            }

            public void ClearDataItem(string name)
            {
                m_DataCollection.ClearDataItem(name);
            }

            public void ClearDataItem()
            {
                m_DataCollection.ClearDataItem();
            }

            /// <summary>
            /// Drops every name and buffered item; StartFilter and StopFilter call it so each
            /// recording begins with no names.
            /// </summary>
            public void ClearFilterBuffer()
            {
                lock (m_Name2DataItemList)
                    m_Name2DataItemList.Clear();
            }

            /// <summary>
            /// Moves one name's buffered items to the end of lstItem and empties the buffer, both
            /// under the list lock so no concurrent add falls between copy and clear. An unknown
            /// name leaves lstItem untouched.
            /// </summary>
            public void ClearFilterBuffer(string name, List<IDataItem> lstItem)
            {
                List<IDataItem> lstDataItemFilter = null;
                lock (m_Name2DataItemList)
                    m_Name2DataItemList.TryGetValue(name, out lstDataItemFilter);
                if (null != lstDataItemFilter)
                {
                    lock (lstDataItemFilter)
                    {
                        lstItem.AddRange(lstDataItemFilter);
                        lstDataItemFilter.Clear();
                    }
                }
            }

            /// <summary>
            /// Drains every name at once, appending to lstName and lstItemList in pairs so index i
            /// of both refers to the same name. Each list is copied, then cleared under its lock;
            /// names with nothing new still appear, with an empty list. Holding the dictionary lock
            /// throughout keeps new names from being added mid-drain.
            /// </summary>
            public void ClearFilterBuffer(List<string> lstName, List<List<IDataItem>> lstItemList)
            {
                lock (m_Name2DataItemList)
                {
                    Dictionary<string, List<IDataItem>>.Enumerator enumerator = m_Name2DataItemList.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        lstName.Add(enumerator.Current.Key);
                        lock (enumerator.Current.Value)
                        {
                            lstItemList.Add(new List<IDataItem>(enumerator.Current.Value));
                            enumerator.Current.Value.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Descriptive strings that MergeFile writes into the main file's Header; each starts
        /// empty, so an unset one yields an empty attribute.
        /// </summary>
        class RecorderContext : IRTDRecorderContext
        {
            private string m_strVehicle;
            private string m_strFamily;
            private string m_strECU;
            private string m_strDescription;
            private string m_strVDSVersion;
            private string m_strAccount;

            public RecorderContext()
            {
                m_strVehicle = "";
                m_strFamily = "";
                m_strECU = "";
                m_strDescription = "";
                m_strVDSVersion = "";
                m_strAccount = "";
            }

            public string Vehicle
            {
                get
                {
                    return m_strVehicle;
                }
                set
                {
                    m_strVehicle = value;
                }
            }

            public string Family
            {
                get
                {
                    return m_strFamily;
                }
                set
                {
                    m_strFamily = value;
                }
            }

            public string ECU
            {
                get
                {
                    return m_strECU;
                }
                set
                {
                    m_strECU = value;
                }
            }

            public string Description
            {
                get
                {
                    return m_strDescription;
                }
                set
                {
                    m_strDescription = value;
                }
            }

            public string VDSVersion
            {
                get
                {
                    return m_strVDSVersion;
                }
                set
                {
                    m_strVDSVersion = value;
                }
            }

            public string Account
            {
                get
                {
                    return m_strAccount;
                }
                set
                {
                    m_strAccount = value;
                }
            }
        }

        /// <summary>
        /// Cast from the constructor's interface argument and used here only for its
        /// ParameterManagement when looking up parameter metadata.
        /// </summary>
        private Controller m_Controller;
        private IDataProvider m_DataProvider;

        /// <summary>
        /// Shared by the provider's adding threads, the flush thread and the timer thread; its
        /// Enabled flag is the signal that ends the flush loop.
        /// </summary>
        private DataCollectionWithAddDataFilter m_DataCollectionWithAddDataFilter;

        /// <summary>
        /// FlushDataWorker treats this as a count of seconds, slept in 5 s steps plus a remainder.
        /// </summary>
        private int m_FlushInterval;

        /// <summary>
        /// Minutes after which TimerWorker ends the recording; read on every check, so a change
        /// takes effect during a running recording.
        /// </summary>
        private int m_MaxRecordTime;

        private RecorderContext m_RTDRecorderContext;

        private RecordTimeoutEvent m_OnRecordTimeout;


        /// <summary>
        /// Never joined: StopFilter only drops this reference, and the thread exits on its next
        /// wake once m_bRecording is false.
        /// </summary>
        private Thread m_threadTimer;

        /// <summary>
        /// Stays non-null from StartFilter until StopFilter has joined it, even after the worker
        /// has finished, so StartFilter keeps waiting until StopFilter runs.
        /// </summary>
        private Thread m_threadFlush;

        /// <summary>
        /// Keeps TimerWorker looping and decides whether it fires the timeout; set before the
        /// threads start and cleared by StopFilter.
        /// </summary>
        private bool m_bRecording;

        /// <summary>
        /// Parameter metadata by name, filled on the first flush of a recording and cleared by
        /// StartFilter.
        /// </summary>
        private Dictionary<string, IParameter> m_dicName2Parameter;

        /// <summary>
        /// Defaults: flush interval 60000, record limit 5 minutes, no timeout handler; no threads
        /// run until StartFilter.
        /// </summary>
        public RTDRecorder(IController controller, IDataProvider provider)
        {
            m_Controller = (Controller)controller;
            m_DataProvider = provider;

            m_DataCollectionWithAddDataFilter = new DataCollectionWithAddDataFilter();

            m_FlushInterval = 1000 * 60;

            m_MaxRecordTime = 5;

            m_RTDRecorderContext = new RecorderContext();

            m_OnRecordTimeout = null;

            m_threadTimer = null;
            m_threadFlush = null;

            m_dicName2Parameter = new Dictionary<string, IParameter>();
            m_bRecording = false;
        }

        /// <summary>
        /// True while the buffer is collecting; becomes false after StopFilter or a fired timeout.
        /// </summary>
        public bool FilterEnabled
        {
            get
            {
                return m_DataCollectionWithAddDataFilter.Enabled;
            }
        }

        public int FlushInterval
        {
            get
            {
                return m_FlushInterval;
            }
            set
            {
                m_FlushInterval = value;
            }
        }

        public int MaxRecordTime
        {
            get
            {
                return m_MaxRecordTime;
            }
            set
            {
                m_MaxRecordTime = value;
            }
        }

        public IRTDRecorderContext RTDRecorderContext
        {
            get
            {
                return m_RTDRecorderContext;
            }
        }

        /// <summary>
        /// Invoked on the timer thread after buffering has been switched off; with no handler set,
        /// the time limit has no effect.
        /// </summary>
        public RecordTimeoutEvent OnRecordTimeout
        {
            get { return m_OnRecordTimeout; }
            set { m_OnRecordTimeout = value; }
        }

        /// <summary>
        /// Returns -1 for a null or empty path, otherwise 0 once both threads are started. If a
        /// previous flush thread is still registered, this polls every second until StopFilter
        /// clears it, so StopFilter must run between recordings or this call does not return.
        /// </summary>
        public int StartFilter(string path)
        {
            if (string.IsNullOrEmpty(path))
                return -1;

            while (null != m_threadFlush)
            {
                Thread.Sleep(1000);
            }

            // Stale names would get slice files on the first flush, and stale metadata would keep
            // GetParameterUnit from refilling the map.
            m_DataCollectionWithAddDataFilter.ClearFilterBuffer();
            m_dicName2Parameter.Clear();

            m_bRecording = true;
            // The second constructor argument is the maximum stack size for each thread.
            m_threadTimer = new Thread(TimerWorker, 1024);
            m_threadFlush = new Thread(FlushDataWorker, 1024);

            // Set before the flush thread starts, because its loop exits as soon as it reads
            // false.
            m_DataCollectionWithAddDataFilter.Enabled = true;

            // The path names the main XML file and is passed as the thread argument; slices are
            // placed in its directory.
            m_threadFlush.Start(path);
            m_threadTimer.Start();

            return 0;
        }

        /// <summary>
        /// Switches off buffering, then waits while the flush thread finishes its current sleep
        /// step, writes the final batch and merges, which can take several seconds. Items buffered
        /// after that are discarded. The timer thread is not waited for.
        /// </summary>
        public void StopFilter()
        {
            m_DataCollectionWithAddDataFilter.Enabled = false;
            if (null != m_threadFlush)
            {
                m_threadFlush.Join();
                m_threadFlush = null;
            }
            m_DataCollectionWithAddDataFilter.ClearFilterBuffer();

            m_threadTimer = null;
            m_bRecording = false;
        }

        /// <summary>
        /// Checks every 3 s. TotalMinutes is the whole elapsed span in minutes, so any
        /// MaxRecordTime can be reached. With MaxRecordTime 5, it fires after about 5 to 5 min 3 s.
        /// </summary>
        private void TimerWorker()
        {
            DateTime dtStart = DateTime.Now;
            while (m_bRecording)
            {
                Thread.Sleep(1000 * 3);

                if ((DateTime.Now - dtStart).TotalMinutes >= m_MaxRecordTime)
                    break;
            }

            // Checked again after the loop so that a loop ended by StopFilter clearing
            // m_bRecording does not fire the timeout.
            if (m_bRecording)
            {
                if (null != m_OnRecordTimeout)
                {
                    // Buffering is switched off before the handler runs, so the flush thread
                    // leaves its loop, writes its final batch and merges without waiting for
                    // StopFilter.
                    m_DataCollectionWithAddDataFilter.Enabled = false;
                    m_OnRecordTimeout(this);
                }
            }
        }

        /// <summary>
        /// Fills the name-to-parameter map only once per recording, from the first flush's names. Names first
        /// seen later get no entry.
        /// </summary>
        private void GetParameterUnit(List<string> lstName)
        {
            if (m_dicName2Parameter.Count > 0)
                return;

            IParameterManagement management = m_Controller.ParameterManagement;
            for (int i = 0; i < lstName.Count; i++)
            {
                IParameter parameter = management.GetParameter(lstName[i]);
                if (null != parameter)
                {
                    // Keyed by the parameter's own Name, so later lookups by buffer name hit only
                    // when the two are equal.
                    if (!m_dicName2Parameter.ContainsKey(parameter.Name))
                        m_dicName2Parameter.Add(parameter.Name, parameter);
                }
            }
        }

        /// <summary>
        /// Returns an empty string for names with no stored parameter.
        /// </summary>
        private string GetParameterUnit(string name)
        {
            string unit = "";
            if (m_dicName2Parameter.ContainsKey(name))
            {
                unit = m_dicName2Parameter[name].Unit;
            }
            return unit;
        }

        /// <summary>
        /// Runs on the flush thread for the whole recording. lstDataFilePath lives here and grows
        /// only on the first flush that sees names; FlushData uses its emptiness to tell a first
        /// flush from later ones.
        /// </summary>
        private void FlushDataWorker(object objPath)
        {
            string path = (string)objPath;

            List<string> lstDataFilePath = new List<string>();
            // Computed once per recording, so every slice of a recording gets the same suffix: an
            // underscore, four-digit year, two-digit month and day, then _RTD_Slice.xml.
            string strPostfix = string.Format("_{0}{1}{2}_RTD_Slice.xml", DateTime.Now.Year.ToString("0000"), DateTime.Now.Month.ToString("00"), DateTime.Now.Day.ToString("00"));

            // The interval is slept as iFlushCounter steps of 5 s plus iFlushRemainder seconds; an
            // interval of 12 gives two 5 s steps and 2 s more. Checking Enabled after each step
            // lets a stop take effect within about 5 s.
            int iFlushCounter = m_FlushInterval / 5;
            int iFlushRemainder = m_FlushInterval % 5;

            try
            {
                while (m_DataCollectionWithAddDataFilter.Enabled)
                {
                    for (int i = 0; i < iFlushCounter; i++)
                    {
                        Thread.Sleep(1000 * 5);
                        if (!m_DataCollectionWithAddDataFilter.Enabled)
                            break;
                    }

                    if (m_DataCollectionWithAddDataFilter.Enabled)
                    {
                        // The remainder sleep is skipped once stopped, and the loop still flushes
                        // that last regular batch before it exits.
                        if (iFlushRemainder > 0)
                            Thread.Sleep(iFlushRemainder * 1000);
                    }

                    FlushData(path, strPostfix, lstDataFilePath, false);
                }
                Thread.Sleep(1000);
                // The final flush, with bLast set, writes the closing marker to every slice
                // whether or not it got new items. If no earlier flush created slices, this one
                // creates them instead, and no closing marker is written.
                FlushData(path, strPostfix, lstDataFilePath, true);
            }
            catch (System.Exception)
            {

            }
            finally
            {
                // Runs even when a flush threw, so whatever slices exist are still merged into the
                // main file.
                MergeFile(path);
            }
        }

        /// <summary>
        /// Drains the buffer and looks up metadata, then either creates the main and slice files or
        /// appends to the existing slices.
        /// </summary>
        private void FlushData(string path, string strPostfix, List<string> lstDataFilePath, bool bLast)
        {
            List<string> lstName = new List<string>();
            List<List<IDataItem>> lstDataItemList = new List<List<IDataItem>>();
            m_DataCollectionWithAddDataFilter.ClearFilterBuffer(lstName, lstDataItemList);

            GetParameterUnit(lstName);

            // If this drain found no names, no paths are added, so the next flush is treated as
            // first again and rewrites the main file.
            bool bFirst = lstDataFilePath.Count <= 0;
            if (bFirst)
            {
                string strDir = Path.GetDirectoryName(path);
                for (int i = 0; i < lstName.Count; i++)
                {
                    // A slash would act as a directory separator in a file name, so it becomes an
                    // underscore: the name Engine/RPM gives Engine_RPM plus the suffix, in the
                    // main file's directory.
                    string strName = lstName[i].Replace("/", "_");
                    lstDataFilePath.Add(Path.Combine(strDir, strName + strPostfix));
                }                
            }

            // Having no slice paths yet marks the first flush. Its items go into newly created slice
            // files, so they are not appended a second time.
            if (bFirst)
            {
                CreateRTDFile(path, lstDataFilePath, lstName, lstDataItemList);
                return;
            }
            
            FlushDataFile(lstDataFilePath, lstName, lstDataItemList, bLast);
        }

        /// <summary>
        /// Writes the main file with a Header carrying the day's date and one Parameter element per
        /// name, holding that parameter's metadata and a DataFileName that points to its slice. It
        /// also writes each slice anew with the opening marker and the first items. If the three
        /// lists differ in length, nothing is written, not even the main file.
        /// </summary>
        private void CreateRTDFile(string path, List<string> lstDataFilePath, List<string> lstName, List<List<IDataItem>> lstDataItemList)
        {
            if (string.IsNullOrEmpty(path) || null == lstDataFilePath || null == lstName || null == lstDataItemList)
                return;
            if (lstDataFilePath.Count != lstName.Count || lstName.Count != lstDataItemList.Count)
                return;

            XmlDocument doc = new XmlDocument();
            try
            {
                XmlNode root = doc.CreateElement("RTDRecorder");
                doc.AppendChild(root);

                XmlNode List_Header = doc.CreateElement("Header");
                root.AppendChild(List_Header);

                XmlAttribute ATT_Date = doc.CreateAttribute("Date");
                ATT_Date.Value = string.Format("{0}-{1}-{2}", DateTime.Now.Year.ToString("0000"), DateTime.Now.Month.ToString("00"), DateTime.Now.Day.ToString("00"));
                List_Header.Attributes.Append(ATT_Date);

                for (int i = 0; i < lstDataFilePath.Count; i++)
                {
                    XmlNode List_Parameter = doc.CreateElement("Parameter");
                    root.AppendChild(List_Parameter);

                    XmlAttribute ATT_Name = doc.CreateAttribute("Name");
                    ATT_Name.Value = lstName[i];
                    List_Parameter.Attributes.Append(ATT_Name);

                    // A name missing from m_dicName2Parameter throws here; the outer catch
                    // swallows it, this Parameter element keeps only its Name, later names are
                    // skipped, and the main file is still saved.
                    IParameter parameter = m_dicName2Parameter[lstName[i]];

                    XmlAttribute ATT_ShowName = doc.CreateAttribute("ShowName");
                    ATT_ShowName.Value = parameter.ShowName;
                    List_Parameter.Attributes.Append(ATT_ShowName);

                    XmlAttribute ATT_Unit = doc.CreateAttribute("Unit");
                    // GetParameterUnit gives empty text for names without stored metadata.
                    ATT_Unit.Value = GetParameterUnit(lstName[i]);
                    List_Parameter.Attributes.Append(ATT_Unit);

                    XmlAttribute ATT_Type = doc.CreateAttribute("Type");
                    ATT_Type.Value = parameter.Type.ToString();
                    List_Parameter.Attributes.Append(ATT_Type);

                    XmlAttribute ATT_DataTypeName = doc.CreateAttribute("DataTypeName");
                    ATT_DataTypeName.Value = "";
                    if (null != parameter.DataTypeName)
                        ATT_DataTypeName.Value = parameter.DataTypeName.ToString();
                    List_Parameter.Attributes.Append(ATT_DataTypeName);

                    XmlAttribute ATT_ParaDataEncode = doc.CreateAttribute("ParaDataEncode");
                    ATT_ParaDataEncode.Value = "";
                    if (null != parameter.ParaDataEncode)
                        ATT_ParaDataEncode.Value = parameter.ParaDataEncode.ToString();
                    List_Parameter.Attributes.Append(ATT_ParaDataEncode);

                    XmlAttribute ATT_ParaDataType = doc.CreateAttribute("ParaDataType");
                    ATT_ParaDataType.Value = "";
                    if (null != parameter.ParaDataType)
                        ATT_ParaDataType.Value = parameter.ParaDataType.ToString();
                    List_Parameter.Attributes.Append(ATT_ParaDataType);

                    XmlAttribute ATT_ParameterType = doc.CreateAttribute("ParameterType");
                    ATT_ParameterType.Value = "";
                    if (null != parameter.ParameterType)
                        ATT_ParameterType.Value = parameter.ParameterType.ToString();
                    List_Parameter.Attributes.Append(ATT_ParameterType);

                    // Factor and Offset fall back to 0 when the parameter has none, while the
                    // other optional fields fall back to empty text.
                    XmlAttribute ATT_Factor = doc.CreateAttribute("Factor");
                    ATT_Factor.Value = "0";
                    if (parameter.Factor != null)
                        ATT_Factor.Value = parameter.Factor.ToString();
                    List_Parameter.Attributes.Append(ATT_Factor);

                    XmlAttribute ATT_Offset = doc.CreateAttribute("Offset");
                    ATT_Offset.Value = "0";
                    if (parameter.Offset != null)
                        ATT_Offset.Value = parameter.Offset.ToString();
                    List_Parameter.Attributes.Append(ATT_Offset);

                    XmlAttribute ATT_DataFileName = doc.CreateAttribute("DataFileName");
                    ATT_DataFileName.Value = lstDataFilePath[i];
                    List_Parameter.Attributes.Append(ATT_DataFileName);

                    List<IDataItem> lstDataItem = lstDataItemList[i];

                    StreamWriter sw = null;
                    try
                    {
                        // false overwrites, so a slice left from an earlier recording with the
                        // same name and suffix starts fresh.
                        sw = new StreamWriter(lstDataFilePath[i], false);

                        // The block markers are XML comments, so the slice's only markup elements
                        // are DataItem lines; MergeFile later pastes the whole text inside the
                        // Parameter element.
                        WriteDataBlockBegin(sw, lstName[i], parameter.Unit);

                        WriteDataItem(sw, lstDataItem);
                    }
                    finally
                    {
                        if (sw != null)
                            sw.Close();
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // Saving in finally writes the main file even after a failure partway through. Later
                // flushes append once the slice paths exist.
                string strDir = Path.GetDirectoryName(path);
                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }

                doc.Save(path);
                doc.RemoveAll();
                doc = null;
            }
        }

        /// <summary>
        /// Writes the opening marker as an XML comment, then a blank line; the name and unit are
        /// inserted as given.
        /// </summary>
        void WriteDataBlockBegin(StreamWriter sw, string name, string unit)
        {
            string strDataBlock = string.Format("<!--<DataBlock ParameterName=\"{0}\" ParameterUnit=\"{1}\"/>-->", name, unit);
            sw.WriteLine(strDataBlock);
            sw.WriteLine();
        }

        /// <summary>
        /// One self-closing DataItem line per item, each field taken from its ToString.
        /// </summary>
        void WriteDataItem(StreamWriter sw, List<IDataItem> lstDataItem)
        {
            for (int i = 0; i < lstDataItem.Count; i++)
            {
                string strDataItem = string.Format("<DataItem Time=\"{0}\" Value=\"{1}\" DispValue=\"{2}\" ParameterSaveValue=\"{3}\"/>", lstDataItem[i].Time.ToString(), lstDataItem[i].Value.ToString(), lstDataItem[i].DispValue.ToString(), lstDataItem[i].ParameterSaveValue.ToString());
                sw.WriteLine(strDataItem);
            }
        }

        /// <summary>
        /// A blank line, then the closing marker that pairs with WriteDataBlockBegin; only the last
        /// flush writes it.
        /// </summary>
        void WriteDataBlockEnd(StreamWriter sw)
        {
            sw.WriteLine();
            sw.WriteLine("<!--</DataBlock>-->");
        }

        /// <summary>
        /// Appends each name's new items to its slice. Empty batches are skipped except on the last
        /// flush, which must still write the closing marker. Names first seen after the first flush
        /// come last and have no slice, so their items are not written.
        /// </summary>
        private void FlushDataFile(List<string> lstDataFilePath, List<string> lstName, List<List<IDataItem> > lstDataItemList, bool bLast)
        {
            if (null == lstDataFilePath || null == lstName || null == lstDataItemList)
                return;

            // More paths than names would break the index pairing, so the batch is dropped. More
            // names than paths is allowed, and the extra trailing names are ignored.
            if (lstDataFilePath.Count > lstName.Count || lstName.Count != lstDataItemList.Count)
                return;

            for (int i = 0; i < lstDataFilePath.Count; i++)
            {
                List<IDataItem> lstDataItem = lstDataItemList[i];
                if ((null != lstDataItem && lstDataItem.Count > 0) || bLast)
                {
                    StreamWriter sw = null;
                    try
                    {
                        // true appends to the slice created by the first flush.
                        sw = new StreamWriter(lstDataFilePath[i], true);
                        sw.WriteLine();

                        WriteDataItem(sw, lstDataItem);

                        if (bLast)
                            WriteDataBlockEnd(sw);
                    }
                    finally
                    {
                        if (sw != null)
                            sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Turns the main file into one self-contained document. It fills Header with the
        /// RTDRecorderContext strings, then replaces each Parameter element's content with its
        /// slice's text and removes DataFileName. Does nothing if the main file was never written.
        /// </summary>
        private void MergeFile(string path)
        {
            if (!File.Exists(path))
                return;

            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            XmlElement root = doc.DocumentElement;
            XmlNode Node_Header = root.SelectSingleNode("Header");
            if (null != Node_Header)
            {
                // Header attributes are set only when Header already has some, such as the Date
                // from CreateRTDFile; each is created if missing and overwritten if present.
                if (null != Node_Header.Attributes && Node_Header.Attributes.Count > 0)
                {
                    XmlAttribute ATT_Vehicle = Node_Header.Attributes["Vehicle"];
                    if (null == ATT_Vehicle)
                    {
                        ATT_Vehicle = doc.CreateAttribute("Vehicle");
                        Node_Header.Attributes.Append(ATT_Vehicle);
                    }
                    ATT_Vehicle.Value = RTDRecorderContext.Vehicle;

                    XmlAttribute ATT_Family = Node_Header.Attributes["Family"];
                    if (null == ATT_Family)
                    {
                        ATT_Family = doc.CreateAttribute("Family");
                        Node_Header.Attributes.Append(ATT_Family);
                    }
                    ATT_Family.Value = RTDRecorderContext.Family;

                    XmlAttribute ATT_ECU = Node_Header.Attributes["ECU"];
                    if (null == ATT_ECU)
                    {
                        ATT_ECU = doc.CreateAttribute("ECU");
                        Node_Header.Attributes.Append(ATT_ECU);
                    }
                    ATT_ECU.Value = RTDRecorderContext.ECU;

                    XmlAttribute ATT_Description = Node_Header.Attributes["Description"];
                    if (null == ATT_Description)
                    {
                        ATT_Description = doc.CreateAttribute("Description");
                        Node_Header.Attributes.Append(ATT_Description);
                    }
                    ATT_Description.Value = RTDRecorderContext.Description;

                    XmlAttribute ATT_VDSVersion = Node_Header.Attributes["VDSVersion"];
                    if (null == ATT_VDSVersion)
                    {
                        ATT_VDSVersion = doc.CreateAttribute("VDSVersion");
                        Node_Header.Attributes.Append(ATT_VDSVersion);
                    }
                    ATT_VDSVersion.Value = RTDRecorderContext.VDSVersion;

                    XmlAttribute ATT_Account = Node_Header.Attributes["Account"];
                    if (null == ATT_Account)
                    {
                        ATT_Account = doc.CreateAttribute("Account");
                        Node_Header.Attributes.Append(ATT_Account);
                    }
                    ATT_Account.Value = RTDRecorderContext.Account;
                }
            }

            XmlNodeList List_Parameter = root.SelectNodes("Parameter");
            for (int i = 0; i < List_Parameter.Count; i++)
            {
                XmlNode Node_Parameter = List_Parameter[i];

                XmlAttribute ATT_DataFileName = Node_Parameter.Attributes["DataFileName"];
                if (null != ATT_DataFileName)
                {
                    // A missing slice is skipped, and its DataFileName stays in place.
                    if (File.Exists(ATT_DataFileName.Value))
                    {
                        try
                        {
                            string strContent = null;
                            using (StreamReader sr = new StreamReader(ATT_DataFileName.Value))
                            {
                                strContent = sr.ReadToEnd();
                                sr.Close();
                            }

                            if (null != strContent)
                            {
                                // InnerXml parses the slice text; if parsing fails, the catch
                                // moves on to the next parameter and this slice file is not
                                // deleted.
                                Node_Parameter.InnerXml = strContent;
                                // The detached attribute object still holds its value, so the
                                // delete below can read the path after removal.
                                Node_Parameter.Attributes.Remove(ATT_DataFileName);

                                File.Delete(ATT_DataFileName.Value);
                            }
                        }
                        catch (System.Exception)
                        {
                        }                        
                    }
                }
            }
            
            // Saved over the same path, so the merged slices, now deleted, live on only in the
            // main file.
            doc.Save(path);
            doc.RemoveAll();
        }


        /// <summary>
        /// Forwards to the provider; reads false and ignores writes when there is no provider.
        /// </summary>
        public bool Running
        {
            get
            {
                if (null == m_DataProvider)
                    return false;
                return m_DataProvider.Running;
            }
            set
            {
                if (null != m_DataProvider)
                    m_DataProvider.Running = value;
            }
        }

        /// <summary>
        /// Returns -1 without pumping when the provider or data is null. Otherwise the provider
        /// fills the wrapper, which passes each add on to data and, during a recording, buffers it
        /// for the flush thread. The result is the provider's own.
        /// </summary>
        public int Pump(IDataCollection data)
        {
            if (null == m_DataProvider || null == data)
                return -1;

            m_DataCollectionWithAddDataFilter.InternalDataCollection = data;

            return m_DataProvider.Pump(m_DataCollectionWithAddDataFilter);
        }
    }
}
