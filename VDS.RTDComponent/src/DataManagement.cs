/*
 * Keeps time-stamped data items in one list per name, plus a registry of named parameters, and
 * lets callers append, query, trim and clear those lists while a timer sends update notifications.
 * A map lock guards the name-to-list dictionary and a separate lock on each list guards its
 * contents. Every method takes the map lock only to find or change an entry, releases it, and only
 * then locks the list, so the two locks are never held together. Start empties all lists and
 * starts the timer, whose ticks call NotifyUpdate until Stop. Range and span queries assume each
 * list is in ascending Time order, which holds only if producers append in time order.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Threading;
using System.Windows.Forms;

using VDS.Common;

namespace VDS.RTDComponent
{
    internal partial class DataManagement : ISubject, IDataCollection, IParameterManagement
    {
        /// <summary>
        /// Maps each name to its item list. Lists keep insertion order, and the binary searches in
        /// GetRange need that order to be non-decreasing Time. ClearDataItem() removes every key;
        /// AddDataItem or AddParameter recreates them.
        /// </summary>
        private Dictionary<string, List<IDataItem>> m_Name2DataItemList;
        /// <summary>
        /// With no SynchronizingObject set, Elapsed is raised on a thread-pool thread, so
        /// NotifyUpdate can run at the same time as calls made on other threads.
        /// </summary>
        private System.Timers.Timer m_Timer;
        private DataItemComparer m_DataItemComparer;
        /// <summary>
        /// Parameter registry, keyed by each parameter's Name as it was when AddParameter stored
        /// it.
        /// </summary>
        private Dictionary<string, IParameter> m_Name2Parameter;

        public DataManagement()
        {
            m_Name2DataItemList = new Dictionary<string, List<IDataItem>>();
            m_Name2Parameter = new Dictionary<string, IParameter>();

            m_DataItemComparer = new DataItemComparer();

            m_Timer = new System.Timers.Timer();
            m_Timer.Elapsed += new ElapsedEventHandler(TimerTick);
            // Default of 200 ms until SetRefreshRate changes it. The timer is not started here.
            m_Timer.Interval = 200;
        }

        #region Timer tick
        private void TimerTick(object sender, ElapsedEventArgs e)
        {
            this.NotifyUpdate();
        }
        #endregion

        #region Implement IDataCollection interface
        public int SetRefreshRate(int interval)
        {
            // Interval is in milliseconds and also applies to a running timer. System.Timers.Timer
            // throws ArgumentException for a value of zero or less, so this call then throws
            // instead of returning 0.
            m_Timer.Interval = interval;
            return 0;
        }

        /// <summary>
        /// Drops every list and its key before notifying observers, so a run starts with no samples
        /// from an earlier one; lists come back on the next AddDataItem. DoEvents then processes
        /// pending Windows messages on the calling thread before returning.
        /// </summary>
        public int Start()
        {
            ((IDataCollection)this).ClearDataItem();
            this.NotifyStart();

            m_Timer.Start();
            System.Windows.Forms.Application.DoEvents();
            return 0;
        }

        /// <summary>
        /// Observers are notified before the timer stops, so a tick can still fire around this
        /// point. With bClearData false, the samples stay readable after stopping.
        /// </summary>
        public int Stop(bool bClearData)
        {
            this.NotifyStop();
            m_Timer.Stop();
            if (bClearData)
            {
                ((IDataCollection)this).ClearDataItem();
            }
            return 0;
        }

        /// <summary>
        /// Appends at the end without sorting, so items must arrive in non-decreasing Time for the
        /// range and span queries to work. The list is found or created under the map lock and
        /// filled under its own lock. Always returns 0.
        /// </summary>
        public int AddDataItem(string name, IDataItem item)
        {
            int iResult = 0;

            List<IDataItem> lstItem = null;
            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstItem = m_Name2DataItemList[name];
                }
                else
                {
                    lstItem = new List<IDataItem>();
                    m_Name2DataItemList.Add(name, lstItem);
                }
            }
            lock (lstItem)
            {
                lstItem.Add(item);
            }

            return iResult;
        }

        /// <summary>
        /// Works like the single-item overload, but appends the whole batch under one list lock, so
        /// a reader sees either none of it or all of it.
        /// </summary>
        public int AddDataItem(string name, List<IDataItem> items)
        {
            int iResult = 0;

            List<IDataItem> lstItem = null;
            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstItem = m_Name2DataItemList[name];
                }
                else
                {
                    lstItem = new List<IDataItem>();
                    m_Name2DataItemList.Add(name, lstItem);
                }
            }
            lock (lstItem)
            {
                lstItem.AddRange(items);
            }

            return iResult;
        }

        /// <summary>
        /// Returns 0 both for an unknown name and for an empty list.
        /// </summary>
        public int GetDataItemCount(string name)
        {
            int iResult = 0;
            List<IDataItem> lstItem = null;

            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstItem = m_Name2DataItemList[name];
                }

            }

            if (lstItem != null)
            {
                lock (lstItem)
                {
                    iResult = lstItem.Count;
                }
            }

            return iResult;
        }

        /// <summary>
        /// Returns the most recently appended item, or null when the name is unknown or its list is
        /// empty.
        /// </summary>
        public IDataItem GetDataItem(string name)
        {
            IDataItem result = null;
            List<IDataItem> lstItem = null;

            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstItem = m_Name2DataItemList[name];
                }

            }

            if (lstItem != null)
            {
                lock (lstItem)
                {
                    if (lstItem.Count > 0)
                    {
                        result = lstItem[lstItem.Count - 1];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Appends to lstItem the newest count items, oldest first. For example, with 10 held and
        /// count 3, it copies indexes 7 to 9. An unknown name adds nothing, and every call that
        /// does not throw returns 0.
        /// </summary>
        public int GetDataItem(string name, int count, List<IDataItem> lstItem)
        {
            try
            {
                int iResult = 0;
                List<IDataItem> lstResource = null;

                lock (m_Name2DataItemList)
                {
                    if (m_Name2DataItemList.ContainsKey(name))
                    {
                        lstResource = m_Name2DataItemList[name];
                    }

                }

                if (lstResource != null)
                {
                    lock (lstResource)
                    {
                        // Asking for more samples than the list holds returns every sample held.
                        int available = Math.Min(count, lstResource.Count);
                        lstItem.AddRange(lstResource.GetRange(lstResource.Count - available, available));
                    }
                }

                return iResult;
            }
            catch (System.Exception ex)
            {
                // Any exception, such as the one GetRange raises for a negative count, shows its
                // stack trace in a message box on the calling thread and is then rethrown.
                System.Windows.Forms.MessageBox.Show(ex.StackTrace);
                throw;
            }
        }
           
        /// <summary>
        /// Stride of the backward coarse scan in the three-argument GetDataItem2. It also bounds
        /// the forward one-by-one search that follows.
        /// </summary>
        private static int GET_DATA_STEP_LENGTH = 5;

        /// <summary>
        /// With overScan true, copies the samples covering the last iTimeSpan100Nanosecond,
        /// measured back from the newest item, plus the one sample just before that boundary.
        /// Returns -1 for bad arguments and -2 for an unknown name.
        /// </summary>
        public int GetDataItem2(string name, long iTimeSpan100Nanosecond, List<IDataItem> lstItem, bool overScan)
        {
            if (overScan == false)
            {
                return ((IDataCollection) this).GetDataItem2(name, iTimeSpan100Nanosecond, lstItem);
            }


            if ((string.IsNullOrEmpty(name)) || (iTimeSpan100Nanosecond <= 0) || (lstItem == null))
            {
                return -1;
            }


            List<IDataItem> items = null;
            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    items = m_Name2DataItemList[name];
                }
                else
                {
                    return -2;
                }
            }

            long iTimeSpan = 0;
            lock (items)
            {
                // Summing consecutive gaps from the end makes iTimeSpan equal to the newest Time
                // minus items[i-1].Time. With Times 0,10,20,30 and span 15, i=3 gives 10 and i=2
                // gives 20 > 15, so items 1 to 3 are copied and 1 is returned. With span 20 the
                // sum equals 20 at i=2, the same items are copied, and 2 is returned.
                for (int i = (items.Count - 1); i >= 0; --i)
                {
                    if ((i - 1) >= 0)
                    {
                        iTimeSpan += (items[i].Time - items[i - 1].Time);
                        if (iTimeSpan == iTimeSpan100Nanosecond)
                        {
                            lstItem.AddRange(items.GetRange(i - 1, (items.Count - (i - 1))));
                            return items.Count - i;
                        }
                        else if (iTimeSpan > iTimeSpan100Nanosecond)
                        {
                            // overScan is always true by this point, so the item at i-1, which is
                            // already past the span, is included.
                            int index = overScan ? (i - 1) : i;
                            int count = overScan ? (items.Count - (i - 1)) : (items.Count - i);
                            lstItem.AddRange(items.GetRange(index, count));
                            return index;
                        }
                    }
                }

                // Reached when the whole list spans less than asked or holds fewer than two items.
                // Copies everything and returns the count, which is 0 for an empty list.
                lstItem.AddRange(items);
                return items.Count;
            }

        }
        
        /// <summary>
        /// Copies, in order, the items whose Time is at least the newest Time minus the span.
        /// Int64.MaxValue means all items. Returns 1 when the name is unknown or its list is empty,
        /// else 0.
        /// </summary>
        public int GetDataItem2(string name, long iTimeSpan100Nanosecond, List<IDataItem> lstItem)
        {
            try
            {
                int iResult = 1;
                List<IDataItem> lstResource = null;

                lock (m_Name2DataItemList)
                {
                    if (m_Name2DataItemList.ContainsKey(name))
                    {
                        lstResource = m_Name2DataItemList[name];
                    }
                }

                if (lstResource != null)
                {
                    lock (lstResource)
                    {

                        if (lstResource.Count > 0)
                        {
                            if (Int64.MaxValue == iTimeSpan100Nanosecond)
                            {
                                lstItem.AddRange(lstResource);
                                iResult = 0;
                            }
                            else
                            {
                                int lastIndex = lstResource.Count - 1;
                                long lastTime = lstResource[lastIndex].Time;
                                // Walks back in steps of GET_DATA_STEP_LENGTH to the first
                                // checkpoint older than the window, then steps forward one at a
                                // time to the first item inside it. The loop bound lets one
                                // negative index through, clamped to 0, so the oldest item is
                                // checked too. Example: Times 0,10,...,100 with span 35 give
                                // checkpoint 5 outside (50+35 < 100), then index 7 is the first
                                // inside (70+35 >= 100), so indexes 7 to 10 are copied.
                                for (int loop = lastIndex; loop > -GET_DATA_STEP_LENGTH; loop -= GET_DATA_STEP_LENGTH)
                                {
                                    if (loop < 0) loop = 0;
                                    if ((lstResource[loop].Time + iTimeSpan100Nanosecond) < lastTime)
                                    {
                                        for (int step = 1; step <= GET_DATA_STEP_LENGTH; step++)
                                        {
                                            // loop+step is never past lastIndex, because a
                                            // sample at most GET_DATA_STEP_LENGTH ahead was
                                            // already found to be inside the span.
                                            if ((lstResource[loop + step].Time + iTimeSpan100Nanosecond) >= lastTime)
                                            {
                                                lstItem.AddRange(lstResource.GetRange(loop + step, lastIndex - (loop + step) + 1));
                                                iResult = 0;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                // No checkpoint fell outside the window, so the whole list lies
                                // within the span.
                                if (iResult != 0)
                                {
                                    lstItem.AddRange(lstResource);
                                    iResult = 0;
                                }
                            }
                        }
                    }

                }

                return iResult;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds the inclusive index range of items with from.Time &lt;= Time &lt;= to.Time by
        /// binary search. It writes that range into index and Count and returns 0, or returns -1
        /// and leaves both unchanged when no item lies in range. Requires items sorted by Time.
        /// </summary>
        private int GetRange(List<IDataItem> items, IDataItem from, IDataItem to, DataItemComparer comparer, ref int index, ref int Count)
        {
            int iResult = -1;
            int ibegin = items.BinarySearch(from, comparer);
            if (ibegin < 0)
            {
                // The complement of a miss is the first item later than from.
                ibegin = ~ibegin;
            }
            // Searching only from ibegin onward keeps the end at or after the start.
            int iEnd = items.BinarySearch(ibegin, items.Count - ibegin, to, comparer);
            if (iEnd < 0)
            {
                // Here this is the last item earlier than to. Example: Times 10,20,30,40 with from
                // 15 and to 35 give ibegin 1 and iEnd 2, so index is 1 and Count is 2.
                iEnd = ~iEnd - 1;
            }
            // Fails when from is after every item (ibegin equals items.Count while iEnd falls back
            // to the last index), or when no item lies between the bounds, as when to is before
            // from.
            if (ibegin <= iEnd && iEnd < items.Count)
            {
                index = ibegin;
                Count = iEnd - ibegin + 1;
                iResult = 0;
            }

            return iResult;
        }

        /// <summary>
        /// Copies the items with Time in [timeFrom, timeTo], both bounds inclusive, and returns 0.
        /// Returns -1 when the list exists but nothing falls in range; an unknown name returns 0
        /// with nothing added.
        /// </summary>
        public int GetDataItem(string name, long timeFrom, long timeTo, List<IDataItem> lstItem)
        {
            int iResult = 0;
            List<IDataItem> lstResource = null;
            IDataItem dataItemFrom = new DataItem();
            IDataItem dataItemTo = new DataItem();

            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstResource = m_Name2DataItemList[name];
                    // The from/to probes belong to this call, so two range calls running at once
                    // on different names keep their own bounds.
                    dataItemFrom.Time = timeFrom;
                    dataItemTo.Time = timeTo;
                }
            }

            if (lstResource != null)
            {
                lock (lstResource)
                {
                    int index = 0;
                    int Count = 0;

                    if (GetRange(lstResource, dataItemFrom, dataItemTo, m_DataItemComparer, ref index, ref Count) == 0)
                    {
                        lstItem.AddRange(lstResource.GetRange(index, Count));
                    }
                    else
                    {
                        iResult = -1;
                    }
                }
            }

            return iResult;
        }
        
        /// <summary>
        /// Removes only the first occurrence found by IndexOf, which compares with Equals. An
        /// absent item or an unknown name is ignored.
        /// </summary>
        public void RemoveDataItem(string name, IDataItem item)
        {
            List<IDataItem> lstResource = null;
            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstResource = m_Name2DataItemList[name];
                }
            }
            if (lstResource != null)
            {
                lock (lstResource)
                {
                    int index = lstResource.IndexOf(item);
                    if (index != -1)
                    {
                        lstResource.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Cuts the items with Time in [timeFrom, timeTo] out of the list and returns them in
        /// order, or returns null when the name is unknown or nothing is in range. The copy and the
        /// removal share one lock, so no reader sees a partial removal.
        /// </summary>
        public List<IDataItem> RemoveDataItem(string name, long timeFrom, long timeTo)
        {
            List<IDataItem> lstItem = null;
            List<IDataItem> lstResource = null;
            IDataItem dataItemFrom = new DataItem();
            IDataItem dataItemTo = new DataItem();

            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstResource = m_Name2DataItemList[name];
                    dataItemFrom.Time = timeFrom;
                    dataItemTo.Time = timeTo;
                }
            }

            if (lstResource != null)
            {
                lock (lstResource)
                {
                    int index = 0;
                    int Count = 0;

                    if (GetRange(lstResource, dataItemFrom, dataItemTo, m_DataItemComparer, ref index, ref Count) == 0)
                    {
                        lstItem = new List<IDataItem>();
                        lstItem.AddRange(lstResource.GetRange(index, Count));

                        lstResource.RemoveRange(index, Count);
                    }
                }
            }

            return lstItem;
        }


        /// <summary>
        /// Empties the list but keeps its key, so GetDataItemCount returns 0 and later appends
        /// reuse the same list.
        /// </summary>
        public void ClearDataItem(string name)
        {
            List<IDataItem> lstItem = null;
            lock (m_Name2DataItemList)
            {
                if (m_Name2DataItemList.ContainsKey(name))
                {
                    lstItem = m_Name2DataItemList[name];
                }
            }
            if (lstItem != null)
            {
                lock (lstItem)
                {
                    lstItem.Clear();
                }
            }
        }

        /// <summary>
        /// Removes all keys, then empties each detached list under its own lock. The emptying
        /// matters because a caller that fetched a list before the map was cleared still holds and
        /// locks that same object.
        /// </summary>
        public void ClearDataItem()
        {
            List<List<IDataItem>> itemsList = null;

            lock (m_Name2DataItemList)
            {
                itemsList = new List<List<IDataItem>>(m_Name2DataItemList.Values);
                m_Name2DataItemList.Clear();
            }

            if (itemsList != null)
            {
                for (int loop = 0; loop < itemsList.Count; loop++)
                {
                    List<IDataItem> items = itemsList[loop];
                    lock (items)
                    {
                        items.Clear();
                    }
                }
                itemsList.Clear();
            }
        }


        #endregion

        #region Implement IParameterManagement interface
        /// <summary>
        /// Registers a parameter under its current Name and ensures an item list exists for it;
        /// returns -1 for null or an empty name, else 0. If the name is already a key, only the
        /// value is replaced. If the object is stored under another key, for example after its Name
        /// changed, it is moved to the new key. Otherwise it is added.
        /// </summary>
        public int AddParameter(IParameter parameter)
        {
            if (parameter == null || string.IsNullOrEmpty(parameter.Name))
            {
                return -1;
            }

            int iResult = 0;

            bool needAddItems = false;
            if (m_Name2Parameter.ContainsKey(parameter.Name))
            {
                m_Name2Parameter[parameter.Name] = parameter;
            }
            else if (m_Name2Parameter.ContainsValue(parameter))
            {
                Dictionary<string, IParameter>.Enumerator itor = m_Name2Parameter.GetEnumerator();
                while (itor.MoveNext())
                {
                    if (Object.ReferenceEquals(itor.Current.Value, parameter))
                    {
                        m_Name2Parameter.Remove(itor.Current.Key);
                        m_Name2Parameter.Add(parameter.Name, parameter);
                        needAddItems = true;//new parameter added
                        // The break must follow the Remove and Add at once, because advancing a
                        // Dictionary enumerator after the dictionary changed throws
                        // InvalidOperationException.
                        break;
                    }
                }
            }
            else
            {
                m_Name2Parameter.Add(parameter.Name, parameter);
                needAddItems = true;//new parameter added
            }

            if (needAddItems)
            {
                lock (m_Name2DataItemList)
                {
                    // A list already present for the name, for example one created by AddDataItem,
                    // is kept along with its items.
                    if (!m_Name2DataItemList.ContainsKey(parameter.Name))
                    {
                        m_Name2DataItemList.Add(parameter.Name, new List<IDataItem>());
                    }
                }
            }


            return iResult;
        }

        /// <summary>
        /// Removes the entry keyed by the parameter's current Name, together with that name's item
        /// list and its samples. Returns -1 only for null.
        /// </summary>
        public int RemoveParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                return -1;
            }

            int iResult = 0;

            if (m_Name2Parameter.ContainsKey(parameter.Name) || m_Name2Parameter.ContainsValue(parameter))
            {
                m_Name2Parameter.Remove(parameter.Name);

                lock (m_Name2DataItemList)
                {
                    if (m_Name2DataItemList.ContainsKey(parameter.Name))
                    {
                        m_Name2DataItemList.Remove(parameter.Name);
                    }
                }
            }

            return iResult;
        }


        /// <summary>
        /// Drops all parameters and, through ClearDataItem(), every item list and key.
        /// </summary>
        public int ClearParameter()
        {
            m_Name2Parameter.Clear();
            ((IDataCollection)this).ClearDataItem();

            return 0;
        }

        public int GetParameterCount()
        {
            return m_Name2Parameter.Count;
        }

        /// <summary>
        /// Returns null for a null, empty or unregistered name.
        /// </summary>
        public IParameter GetParameter(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            IParameter result = null;
            if (m_Name2Parameter.ContainsKey(name))
            {
                result = m_Name2Parameter[name];
            }

            return result;
        }

        /// <summary>
        /// Only constructs the parameter; it is not registered until passed to AddParameter.
        /// </summary>
        public IParameter CreateParameter(string name)
        {
            return new Parameter(name);
        }

        /// <summary>
        /// Wraps the two given maps in a new DiscreteMapping without storing it in this class.
        /// </summary>
        public IDiscreteMapping CreateDiscreteMapping(IDictionary<string, double> mapDiscrete2Numerical,
            IDictionary<double, string> mapNumerical2Discrete)
        {
            return new DiscreteMapping(mapDiscrete2Numerical, mapNumerical2Discrete);
        }

        #endregion

        /// <summary>
        /// Orders items by Time alone, so items with equal Time compare as equal. GetRange's binary
        /// searches use it, and the probe items there carry only a Time.
        /// </summary>
        class DataItemComparer : IComparer<IDataItem>
        {
            #region IComparer<IDataItem> Members

            public int Compare(IDataItem x, IDataItem y)
            {
                if (x.Time < y.Time)
                {
                    return -1;
                }
                else if (x.Time > y.Time)
                {
                    return 1;
                }
                return 0;
            }

            #endregion
        }

    }
}
