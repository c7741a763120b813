/*
 * Turns the points of a time window into a reused buffer ready for drawing across drawWidth pixel
 * columns. Update finds the window through GetDataItemIndex. It then copies each point when there
 * are no more points than columns, and otherwise reduces each column's run of points to a pair
 * holding its minimum and maximum. A value of double.MinValue marks a missing point and is left
 * out of every minimum and maximum. Count and the time and value bounds describe the last Update,
 * and Clear resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    internal class CurveData
    {
        public int Count { get; private set; }

        public DataItem[] Items { get; private set; }

        public long MinTime { get; private set; }
        public long MaxTime { get; private set; }
        public double MinValue { get; private set; }
        public double MaxValue { get; private set; }

        public CurveData()
        {
            // Allocated once at three screen widths and reused by every Update. Copying takes one
            // slot per point and reduction about two per column.
            Items = new DataItem[Screen.PrimaryScreen.Bounds.Width * 3];
            for (int i = 0; i < Items.Length; ++i)
            {
                Items[i] = new DataItem();
            }
        }

        public void Clear()
        {
            Count = 0;
            MinTime = MaxTime = -1;
            MinValue = MaxValue = double.MinValue;
        }

        public int Update(ICollection<IDataItem> dataItems, long beginTime, long endTime, int drawWidth, bool overScan = true)
        {
            // Return codes: -1 for null input or a width under one, -2 when no range of at least
            // two points lies in the window, -3 when the whole collection has fewer than two.
            if (dataItems == null || drawWidth < 1)
                return -1;

            int beginIndex = -1;
            int endIndex = -1;
            if (!GetDataItemIndex(dataItems, beginTime, endTime, ref beginIndex, ref endIndex))
                return -2;

            if (dataItems.Count < 2)
                return -3;

            // With overScan, the first point after the window is included too, when one exists.
            int end = (overScan && endIndex + 1 < dataItems.Count) ? (endIndex + 1) : endIndex;
            double min = double.MinValue;
            double max = double.MinValue;
            // Seeds min and max from the first present value, so a missing value never becomes a
            // bound. If every value is missing, both stay double.MinValue.
            for (int i = beginIndex; i <= end; ++i)
            {
                if (dataItems.ElementAt(i).Value != double.MinValue)
                {
                    min = max = dataItems.ElementAt(i).Value;
                    break;
                }
            }

            int pos = 0;
            bool isHasPartScavenger = true;
            int partBeginIndex = beginIndex;
            int partBeginDataIndex = beginIndex;
            // Points per column. Example: 10 points over 4 columns gives 2.5. A run closes at i
            // when i+1 falls in a new column, so the runs are 0–2, 3–4, 5–7 and 8–9, and Update
            // returns 8, two slots per column.
            float xCount = (float)(1D * (end - beginIndex + 1) / drawWidth);
            for (int i = beginIndex; i <= end; ++i)
            {
                IDataItem dataItem = dataItems.ElementAt(i);
                if (dataItem.Value != double.MinValue)
                {
                    min = Math.Min(min, dataItem.Value);
                    max = Math.Max(max, dataItem.Value);
                }

                if (xCount <= 1F)
                {
                    Items[pos].Time = dataItem.Time;
                    Items[pos].Value = dataItem.Value;

                    pos++;
                }
                else if (isHasPartScavenger)
                {
                    // The first point of a run claims two slots stamped with its time. Their
                    // values are filled in when the run closes: the first with the minimum, the
                    // second with the maximum.
                    Items[pos + 0].Time = Items[pos + 1].Time = dataItem.Time;
                    isHasPartScavenger = false;
                    partBeginIndex = pos;
                    partBeginDataIndex = i;
                    pos++;
                }
                else
                {
                    // Column of this point and of the next one; when they differ, this point is
                    // the last of its run.
                    int iColPartBegin = (int)((i - beginIndex) / xCount);
                    int iColPartEnd = (int)((i + 1 - beginIndex) / xCount);

                    if (iColPartEnd > iColPartBegin)
                    {
                        double minTmp = double.MaxValue;
                        double maxTmp = double.MinValue;
                        for (int j = partBeginDataIndex; j <= i; ++j)
                        {
                            double value = dataItems.ElementAt(j).Value;
                            if (value != double.MinValue)
                            {
                                if (value < minTmp)
                                {
                                    minTmp = value;
                                }
                                if (value > maxTmp)
                                {
                                    maxTmp = value;
                                }
                            }
                        }

                        Items[partBeginIndex + 0].Value = minTmp;
                        Items[partBeginIndex + 1].Value = maxTmp;
                        pos++;
                        isHasPartScavenger = true;
                    }
                }
            }

            Count = pos;
            MinTime = Items[0].Time;
            MaxTime = Items[Count - 1].Time;
            MinValue = (min == double.MinValue) ? max : min;
            MaxValue = max;

            return pos;
        }


        /// <summary>
        /// Expects items in ascending time order. beginIndex is the first item at or after
        /// beginTime. endIndex is the item exactly at endTime, else the one before the first item
        /// past it, else the last item. Example: times 0, 10, 20, 30, 40 with window 15 to 35 give
        /// 2 and 3.
        /// </summary>
        private bool GetDataItemIndex(ICollection<IDataItem> dataItems, long beginTime, long endTime, ref int beginIndex, ref int endIndex)
        {
            if (dataItems == null || beginTime >= endTime)
                return false;

            int begin = -1;
            int end = -1;
            for (int i = 0; i < dataItems.Count; ++i)
            {
                long time = dataItems.ElementAt(i).Time;
                if (time >= beginTime && begin < 0)
                {
                    begin = i;
                }
                else if (time >= endTime && end < 0)
                {
                    end = (time == endTime) ? i : (i - 1);
                    break;
                }
            }

            if (end < 0)
            {
                end = dataItems.Count - 1;
            }

            // Requires beginIndex to come before endIndex, so the range holds at least two items.
            if (begin >= 0 && end > 0 && begin < end)
            {
                beginIndex = begin;
                endIndex = end;
                return true;
            }

            return false;
        }

    }
}
