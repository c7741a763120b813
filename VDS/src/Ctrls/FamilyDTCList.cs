/*
 * Turns diagnostic trouble code data into rows for the nine-column myTable1 built in the designer,
 * either for one Family or for a list of families. Assigning Family or Familys rebuilds every row,
 * starting with a header row of localized captions, and hands the list to myTable1.setItems. Each
 * assignment also recomputes bestHeight from the row count, so BestHeight is only meaningful after
 * one of the two setters has run with a non-null value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Units;
using static VDS.Ctrls.TableItem;

namespace VDS.Ctrls
{
    public partial class FamilyDTCList : BaseUserControl
    {
        private Family family;
        /// <summary>
        /// Stays null until Familys is assigned. ListTableItems iterates it directly, so it must be
        /// set first.
        /// </summary>
        private List<Family> familys = null;
        /// <summary>
        /// Row count times row height plus 25. It stays 0 until a setter succeeds, and null
        /// assignments leave the previous value.
        /// </summary>
        private int bestHeight = 0;

        public FamilyDTCList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The field is stored before the null check. Assigning null makes the getter return null
        /// but leaves the old rows and bestHeight in place.
        /// </summary>
        public Units.Family Family
        {
            get { return family; }
            set
            {
                family = value;
                if (family == null)
                    return;
                // Row 0 is a centered header whose nine captions come from VdsString ids. Data
                // rows follow it, left-aligned.
                List<TableItem> items = new List<TableItem>();
                TableItem item = new TableItem(9);
                item.setText(
                    new string[] {VdsString.GetVdsString(1), VdsString.GetVdsString(2), VdsString.GetVdsString(708),
                    VdsString.GetVdsString(3), VdsString.GetVdsString(4), VdsString.GetVdsString(5), VdsString.GetVdsString(6),
                    VdsString.GetVdsString(7), VdsString.GetVdsString(8) });
                item.TextAlign = ContentAlignment.MiddleCenter;
                items.Add(item);
                if (family.ActionEcu != null )
                {
                    if (family.ActionEcu.DtcInfoArray != null)
                    {
                        // Numbering starts at 1 for each build, because the header row carries no
                        // number.
                        int rowNumber = 1;
                        foreach (DTCInfo info in family.ActionEcu.DtcInfoArray)
                        {
                            item = new TableItem(9);
                            item.setText(0, (rowNumber++).ToString());

                            string partNumber = "";
                            string subCode = "";
                            // If there is no code, columns 1 and 2 both stay empty, not "00".
                            if (info != null && info.dtcCode != null && info.dtcCode.code != null)
                            {

                                partNumber = info.dtcCode.code;
                                //截取子码
                                if (info.dtcCode.raw != null && info.dtcCode.raw.Length >= 6)
                                {
                                    // The sub code is the two characters at index 4 and 5 of raw.
                                    // For example, "12345A" gives "5A", while "1234F2" gives "F2",
                                    // which is then shown as "00". A raw value shorter than 6
                                    // characters, or a null raw value, also yields "00".
                                    subCode = info.dtcCode.raw.Substring(4, 2);
                                    //兼容处理 F1 F2  00
                                    if (subCode.Equals("F1") || subCode.Equals("F2"))
                                    {
                                        subCode = "00";
                                    }
                                }
                                else
                                {
                                    subCode = "00";
                                }

                            }
                            item.setText(1, partNumber);
                            item.setText(2, subCode);

                            // Column 4 shows only the label of the first status entry. Any later
                            // entries are ignored.
                            if (info != null && info.vecArrayDTCStatus != null && info.vecArrayDTCStatus.Length > 0 && info.vecArrayDTCStatus[0] != null && info.vecArrayDTCStatus[0].label != null)
                            {
                                item.setText(4, info.vecArrayDTCStatus[0].label);
                            }
                            else
                            {
                                item.setText(4, "");
                            }
                            if (info != null && info.dtcCode != null && info.dtcCode.label != null)
                            {
                                // An empty (non-null) label shows the fallback string 709. A null
                                // label or null info leaves column 3 blank.
                                if (info.dtcCode.label == "")
                                {
                                    item.setText(3, VdsString.GetVdsString(709));
                                    if (info.dtcCode.code != null && info.dtcCode.code.Length >= 4)
                                    {
                                        // This overwrites column 1 with only the first 4
                                        // characters of the code. For example, "P012345" becomes
                                        // "P012". ListTableItems keeps 5 characters in the same
                                        // case.
                                        item.setText(1, info.dtcCode.code.Substring(0, 4));
                                    }
                                }
                                else
                                {
                                    item.setText(3, info.dtcCode.label);
                                }
                            }
                            else
                            {
                                item.setText(3, "");
                            }

                            item.setText(5, "");
                            item.setText(6, "");
                            // Column 7 gets string 9 only when checkSnapShot returns true. Columns
                            // 5, 6 and 8 are always blank.
                            item.setText(7, checkSnapShot(family, info) ? VdsString.GetVdsString(9) : "");
                            item.setText(8, "");

                            item.TextAlign = ContentAlignment.MiddleLeft;
                            items.Add(item);
                        }
                    }
                }

				myTable1.setItems(items);
                // For example, one header row plus three DTC rows at the designer's 25-pixel row
                // height gives 4 * 25 + 25 = 125.
                bestHeight = items.Count * myTable1.MyRowHeight + 25;
            }
        }

        /// <summary>
        /// Appends rows to the caller's list and returns that same list. The order is a header row,
        /// then for each family a name row, its DTC rows or a single status row, and a blank
        /// separator row.
        /// </summary>
        public List<TableItem> ListTableItems(List<TableItem> items)
        {
            TableItem item = new TableItem(9);
            item.setText(
                new string[] {VdsString.GetVdsString(1), VdsString.GetVdsString(2), VdsString.GetVdsString(708),
                VdsString.GetVdsString(3), VdsString.GetVdsString(4), VdsString.GetVdsString(5), VdsString.GetVdsString(6),
                VdsString.GetVdsString(7), VdsString.GetVdsString(8) });
            // TextAlign is set after Add, which still takes effect because the list holds the same
            // object.
            items.Add(item);
            item.TextAlign = ContentAlignment.MiddleCenter;
            // Throws if familys is null. The Familys setter assigns and null-checks it before
            // calling here.
            foreach (Family f in familys)
            {
                item = new TableItem(9);
                // A row that only names the family in column 0 precedes its DTC rows.
                item.setText(0, f.Name);
                item.TextAlign = ContentAlignment.MiddleLeft;
                items.Add(item);
                if (f.ActionEcu != null && f.ActionEcu.DtcInfoArray != null)
                {
                    // When the array exists but is empty, no DTC rows and no status row are added.
                    // Only the name row and the separator row appear.
                    if (f.ActionEcu.DtcInfoArray.Length > 0)
                    {
                        int rowNumber = 1;
                        foreach (DTCInfo info in f.ActionEcu.DtcInfoArray)
                        {
                            item = new TableItem(9);
                            item.setText(0, (rowNumber++).ToString());

                            string partNumber = "";
                            string subCode = "";
                            if (info != null && info.dtcCode != null && info.dtcCode.code != null)
                            {

                                partNumber = info.dtcCode.code;
                                //截取子码
                                if (info.dtcCode.raw != null && info.dtcCode.raw.Length >= 6)
                                {
                                    subCode = info.dtcCode.raw.Substring(4, 2);
                                    //兼容处理 F1 F2  00
                                    if (subCode.Equals("F1") || subCode.Equals("F2"))
                                    {
                                        subCode = "00";
                                    }
                                }
                                else
                                {
                                    subCode = "00";
                                }

                            }
                            item.setText(1, partNumber);
                            item.setText(2, subCode);


                            if (info != null && info.vecArrayDTCStatus != null && info.vecArrayDTCStatus.Length > 0 && info.vecArrayDTCStatus[0] != null && info.vecArrayDTCStatus[0].label != null)
                            {
                                item.setText(4, info.vecArrayDTCStatus[0].label);
                            }
                            else
                            {
                                item.setText(4, "");
                            }
                            if (info != null && info.dtcCode != null && info.dtcCode.label != null)
                            {
                                if (info.dtcCode.label == "")
                                {
                                    item.setText(3, VdsString.GetVdsString(709));
                                    // Here the code is cut to 5 characters, unlike the 4 used in
                                    // the Family setter.
                                    if (info.dtcCode.code != null && info.dtcCode.code.Length >= 5)
                                    {
                                        item.setText(1, info.dtcCode.code.Substring(0, 5));
                                    }
                                }
                                else
                                {
                                    item.setText(3, info.dtcCode.label);
                                }
                            }
                            else
                            {
                                item.setText(3, "");
                            }

                            item.setText(5, "");
                            item.setText(6, "");
                            item.setText(7, checkSnapShot(f, info) ? VdsString.GetVdsString(9) : "");
                            item.setText(8, "");

                            item.TextAlign = ContentAlignment.MiddleLeft;
                            items.Add(item);
                        }
                    }
                }
                else if (f.DtcCount == -1)
                {
                    // A DtcCount of -1 with no DTC array gets a status row. Its column 1 shows
                    // string 1261 for CommErr or UnSupported scan results, and string 1278
                    // otherwise.
                    item = new TableItem(9);
                    items.Add(item);
					if (f.ScanResult == ScanResult.CommErr || f.ScanResult == ScanResult.UnSupported)
                    {
						item.setText(1, VdsString.GetVdsString(1261));
					}
					else
					{
						item.setText(1, VdsString.GetVdsString(1278));
                    }
				}
                else
                {
                    // This branch is reached when ActionEcu or its array is null and DtcCount is
                    // not -1. It shows string 1277.
                    item = new TableItem(9);
                    items.Add(item);
                    item.setText(1, VdsString.GetVdsString(1277));
                }
                // An empty row separates each family from the next one.
                item = new TableItem(9);
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Null is stored but returns early, keeping the previous rows and bestHeight.
        /// </summary>
        public List<Family> Familys
        {
            get { return familys; }
            set
            {
                familys = value;
                if (familys == null)
                    return;
                List<TableItem> items = new List<TableItem>();
                // ListTableItems fills and returns the same list, so the reassignment does not
                // change which list is used.
                items = ListTableItems(items);

                myTable1.setItems(items);
                bestHeight = items.Count * myTable1.MyRowHeight + 25;
            }
        }

        private void myTable1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Lets a container size this control so that every row fits without scrolling.
        /// </summary>
        public int BestHeight
        {
            get { return bestHeight; }
        }

        private void myTable1_VisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns false for every input as written. That leaves column 7 empty in both row
        /// builders.
        /// </summary>
        private bool checkSnapShot(Units.Family family, DTCInfo dtc)
        {
            return false;
        }
    }
}
