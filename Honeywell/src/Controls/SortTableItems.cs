/*
 * Reorders table rows by one of their first three text columns. TableItemSort copies each row's
 * three texts into a Data array, and SortDataByStr bubble-sorts that array in place. New
 * three-column TableItem rows are then built from the sorted array. The second overload also
 * strips a "label:value" prefix from the first column and renumbers it. The input list is left
 * unchanged, and the caller receives a new list.
 */
namespace VDS.Ctrls
{
    public static class SortTableItems
    {
        /// <summary>
        /// Bubble sort in place. With sortMethod 1, a pair swaps when the left string compares
        /// lower, which gives descending order; with sortMethod 2 it swaps when the left is higher,
        /// which gives ascending order. type picks the field: 1 is vin, 2 is date and 3 is notse.
        /// Any other type or sortMethod leaves the array as it was. Swaps happen only on strict
        /// inequality, so equal keys keep their relative order.
        /// </summary>
        private static void SortDataByStr(Data[] data, int sortMethod, int type)
        {
            if (sortMethod == 1)
            {
                for (var i = 0; i < data.Length - 1; i++)
                {
                    // Each pass pushes the extreme element to the end of the unsorted part, so
                    // pass i can stop i slots sooner; with 4 rows the passes compare 3, 2 and 1
                    // pairs.
                    for (var j = 0; j < data.Length - 1 - i; j++)
                    {
                        switch (type)
                        {
                            case 1:
                                if (string.Compare(data[j].vin, data[j + 1].vin) < 0)
                                {
                                    var temp = data[j];
                                    data[j] = data[j + 1];
                                    data[j + 1] = temp;
                                }

                                break;
                            case 2:
                                // Dates are compared as text with String.Compare, so the order
                                // matches time only when every date has the same fixed-width
                                // layout, from year down to day.
                                if (string.Compare(data[j].date, data[j + 1].date) < 0)
                                {
                                    var temp = data[j];
                                    data[j] = data[j + 1];
                                    data[j + 1] = temp;
                                }

                                break;
                            case 3:
                                if (string.Compare(data[j].notse, data[j + 1].notse) < 0)
                                {
                                    var temp = data[j];
                                    data[j] = data[j + 1];
                                    data[j + 1] = temp;
                                }

                                break;
                        }
                    }
                }
            }

            if (sortMethod == 2)
            {
                for (var i = 0; i < data.Length - 1; i++)
                {
                    for (var j = 0; j < data.Length - 1 - i; j++)
                    {
                        switch (type)
                        {
                            case 1:
                                if (string.Compare(data[j].vin, data[j + 1].vin) > 0)
                                {
                                    var temp = data[j];
                                    data[j] = data[j + 1];
                                    data[j + 1] = temp;
                                }

                                break;
                            case 2:
                                if (string.Compare(data[j].date, data[j + 1].date) > 0)
                                {
                                    var temp = data[j];
                                    data[j] = data[j + 1];
                                    data[j + 1] = temp;
                                }

                                break;
                            case 3:
                                if (string.Compare(data[j].notse, data[j + 1].notse) > 0)
                                {
                                    var temp = data[j];
                                    data[j] = data[j + 1];
                                    data[j + 1] = temp;
                                }

                                break;
                        }
                    }
                }
            }
        }

        public static System.Collections.Generic.List<TableItem> TableItemSort(System.Collections.Generic.List<TableItem>tableItems, int sortColNum,int type)
        {
            var n = tableItems.Count;
            // 0 passes this check but matches no field, so the rows come back copied in their
            // original order; values below 0 or above 3 return null.
            if (sortColNum < 0 || sortColNum > 3)
                return null;
            var data = new Data[n];
            for (var i = 0; i < tableItems.Count; i++)
            {
                // Each row needs at least three columns.
                var s = tableItems[i].getText();
                data[i].vin = s[0];
                data[i].date = s[1];
                data[i].notse = s[2];
            }

            // The caller's type goes in as the direction (1 descending, 2 ascending), and
            // sortColNum as the field selector.
            SortDataByStr(data, type, sortColNum);
            var tableItem = new System.Collections.Generic.List<TableItem>();
            for (var i = 0; i < n; i++)
            {
                // Only the three texts reach the new rows; tips, cell types, alignments, colors
                // and RefObject of the originals are not carried over.
                var item = new TableItem(3);
                item.setText(0, data[i].vin);
                item.setText(1, data[i].date);
                item.setText(2, data[i].notse);
                tableItem.Add(item);
            }

            return tableItem;
        }

        public static System.Collections.Generic.List<TableItem> TableItemSort(System.Collections.Generic.List<TableItem> tableItems, int sortColNum,int type,string Num)
        {
            var n = tableItems.Count;
            if (sortColNum < 0 || sortColNum > 3)
                return null;
            var data = new Data[n];
            for (var i = 0; i < tableItems.Count; i++)
            {
                var s = tableItems[i].getText();
                // Any Num other than "", including null, turns on prefix handling, and its value
                // is used for nothing else. The part after the first colon is kept, so a text
                // without a colon makes vin[1] throw.
                if (Num !="")
                {
                    var vin = s[0].Split(':');
                    data[i].vin = vin[1];
                }
                else
                {
                    data[i].vin = s[0];
                }
                data[i].date = s[1];
                data[i].notse = s[2];

}

            SortDataByStr(data, type, sortColNum);
            var tableItem = new System.Collections.Generic.List<TableItem>();
            for (var i = 0; i < n; i++)
            {
                var item = new TableItem(3);
                if (Num != "")
                {
                    // Numbering follows the new position, so "VIN3:ABC" sorted to the top becomes
                    // "VIN1:ABC".
                    item.setText(0,"VIN"+ ( i + 1).ToString()+":"+data[i].vin);
                }
                else
                {
                    item.setText(0, data[i].vin);
                }
                item.setText(1, data[i].date);
                item.setText(2, data[i].notse);
                tableItem.Add(item);
            }

            return tableItem;
        }
    }
}
