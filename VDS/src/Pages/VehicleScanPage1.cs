/*
 * Shows one selectable row per ECU family of the current vehicle in a five-column table: display
 * name, full name, scan status, DTC count and protocol, plus a label for the total DTC count.
 * Whenever visibility changes and VDSCenter.Vehicle is set, the header and rows are rebuilt from
 * Pro2FamilysDic. Each row keeps its Family as RefObject, so lookups and selections can map back
 * to it. Picking a row selects that family on the scan-total page, sets border styles in
 * VehicleScanPage.familyList, repaints, and resets that page's m_status to 0. RefreshDTCCount
 * updates the counts in place without rebuilding the rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using VDS.Common;
using VDS.Common.Test;
using VDS.Common.Forms;

using VDS.Messages;
using VDS.Messages.Serivce.InnerService;
using VDS.Messages.Serivce;
using VDS.Messages.Serivce.InnerEvent;
using VDS.Messages.Function;
using VDS.Messages.Dico;

using VDS.Utils;
using VDS.Driver;
using VDS.Dico;
using VDS.Ctrls;
using VDS.Units;

using VDS_System.Result;
using VDS_System.BodyECU;
using VDS_System.BodyECU.SouthEast;


namespace VDS.Pages
{
	public class VehicleScanPage1 : BaseUserControl
	{
		
		private System.ComponentModel.IContainer components;
        private MyTable MyTable;
        public VDS.Common.Ctrls.VDSTable vdsTable1;
        /// <summary>
        /// Selected index of VechileScanPage11's table, saved each time a supported family is
        /// picked and put back when a NoSupport family is picked; -1 until the first save.
        /// </summary>
        private int backupIndex = -1;


		/// <summary>
		/// Enables row selection, gives the table five equal columns, and shows a placeholder DTC
		/// total until counts are read.
		/// </summary>
		public VehicleScanPage1()
		{
			// Must come first: vdsTable1 is created here, and InitializeComponent sets its
			// ColumnStyles to null, which the styles below then replace.
			this.InitializeComponent();
            TableItem item;
            item = new TableItem(5);
            this.vdsTable1.Table.SelectEnable = true;
            List<ColumnStyle> styles = new List<ColumnStyle>();
            styles.Add(new ColumnStyle(SizeType.Percent, 20));
            styles.Add(new ColumnStyle(SizeType.Percent, 20));
            styles.Add(new ColumnStyle(SizeType.Percent, 20));
            styles.Add(new ColumnStyle(SizeType.Percent, 20));
            styles.Add(new ColumnStyle(SizeType.Percent, 20));
            // Five 20% columns, matching the five cells in both the header and the rows.
            this.vdsTable1.ColumnStyles = styles;
            this.vdsTable1.HintInfo = VdsString.GetVdsString((int)AppIDVal.VDS_SRID_F0_TABINFO_ECU);
            this.vdsTable1.labelDTCCount.Text = VdsString.GetVdsString((int)AppIDVal.VDS_SRID_VDS_CURRENTDTC_COUNT) + "：——";
		}


        /// <summary>
        /// Builds the centered title row; its five texts line up with cells 0–4 that FillTableItems
        /// fills.
        /// </summary>
        public void FillTableHeader()
        {
            TableItem header = new TableItem(5);
            header.TextAlign = ContentAlignment.MiddleCenter;
            header.setText(
                new String[]
                    {
                        VdsString.GetVdsString((int)AppIDVal.VDS_SRID_TABHEADER_NODE),
                        VdsString.GetVdsString((int)AppIDVal.VDS_SRID_TABHEADER_ECU),
                        VdsString.GetVdsString((int)AppIDVal.VDS_SRID_TABHEADER_STAUTS),
                        VdsString.GetVdsString((int)AppIDVal.VDS_SRID_TABHEADER_DTC) + VdsString.GetVdsString((int)AppIDVal.VDS_SRID_ECUINFO_COUNT),
                        VdsString.GetVdsString((int)AppIDVal.VDS_SRID_PAGE_COMM_TYPE_DES)
                    });
            this.vdsTable1.TableTitle = header;
        }


        /// <summary>
        /// Walks every family list in dictionary order and makes one row per family, so a row's
        /// position equals its running index. Rows are replaced in one setItems call at the end.
        /// </summary>
        public void FillTableItems()
        {
            int totalDTC = 0;
            int index = 0;
            List<TableItem> Rows = new List<TableItem>();
            foreach (List<Family> fas in VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family fa in fas)
                {
                    // Marks the row that will hold the vehicle's current operation family; index
                    // counts the rows built so far.
                    if (null != VDSCenter.Vehicle && null != VDSCenter.Vehicle.OperationFamily && fa == VDSCenter.Vehicle.OperationFamily)
                    {
                        this.vdsTable1.Table.SelectedIndex = index;
                    }
                    TableItem tableItem = new TableItem(5);
                    tableItem.SelectAble = true;
                    tableItem.TextAlign = ContentAlignment.MiddleCenter;

                    // Cell 0 is the family name, with two display overrides: "EMS" shows as "ECM",
                    // and "ABS" shows as "SCS/ABS" only when InternalModel is "ZP11MY13".
                    if (fa.Name == "EMS")
                    {
                        tableItem.setText(0, "ECM");
                    }
                    else if (fa.Name == "ABS" && VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                    {
                        tableItem.setText(0, "SCS/ABS");
                    }
                    else
                    {
                        tableItem.setText(0, fa.Name);
                    }

                    tableItem.setText(1, fa.FullName);
                    // The count is taken from the DTCs last read before the row shows it.
                    if (null != fa.ActionEcu && null != fa.ActionEcu.DtcInfoArray)
                    {
                        // Without an ActionEcu or DTC array, fa.DtcCount keeps whatever value it
                        // held before, and cell 3 shows that value for the OK cases.
                        fa.DtcCount = fa.ActionEcu.DtcInfoArray.Length;
                        totalDTC += fa.DtcCount;
                    }
                    // Status drives cells 2 and 3: the two OK cases show the count; the offline
                    // cases and NoSupport show "x"; any other result shows the no-support text
                    // with "?".
                    switch (fa.ScanResult)
                    {
                        case ScanResult.OK:
                        case ScanResult.OfflineDidButDtcAccessDenied:
                            tableItem.setText(
                                2, VdsString.GetVdsString((int)AppIDVal.VDS_SRID_SCAN_OK));
                            tableItem.setText(3, fa.DtcCount + "");
                            break;
                        case ScanResult.Offline:
                        case ScanResult.OfflineButDtcAccessDenied:
                            tableItem.setText(
                                2, VdsString.GetVdsString((int)AppIDVal.VDS_SRID_RECOGNITION_NOT_SUPPORT));
                            tableItem.setText(3, "x");
                            break;
                        case ScanResult.NoSupport:
                            tableItem.setText(
                                2, VdsString.GetVdsString((int)AppIDVal.VDS_SRID_SCAN_NO_SUPPORT));
                            tableItem.setText(3, "x");
                            break;
                        default:
                            tableItem.setText(
                                2, VdsString.GetVdsString((int)AppIDVal.VDS_SRID_SCAN_NO_SUPPORT));
                            tableItem.setText(3, "?");
                            break;
                    }
                    
                    tableItem.setText(4, fa.Protocol);
                    // The Family attached here is what searchItem, RefreshDTCCount and the
                    // selection handlers read back.
                    tableItem.RefObject = fa;
                    Rows.Add(tableItem);
                    ++index;
                }
            }
            this.vdsTable1.Table.setItems(Rows);
        }

        /// <summary>
        /// Linear search returning the first row whose family Name equals familyName, or null when
        /// no row matches or the table is empty.
        /// </summary>
        public TableItem searchItem(string familyName)
        {
            TableItem result = null;
            List<TableItem> Rows = new List<TableItem>();
            Rows = this.vdsTable1.Table.getItems();
            foreach (TableItem itemRow in Rows)
            {
                // Assumes every row carries a Family; a row with another RefObject would make this
                // dereference null.
                if ((itemRow.RefObject as Family).Name == familyName)
                {
                    result = itemRow;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Rewrites cell 3 and the total from the current DTC arrays without rebuilding rows. For
        /// example, rows with 3 and 2 DTCs give a total of 5. Rows without an array keep their old
        /// text ("x", "?" or an earlier count) and add nothing.
        /// </summary>
        public void RefreshDTCCount()
        {
            List<TableItem> Rows = this.vdsTable1.Table.getItems();
            int totalDTC = 0;
            foreach (TableItem itemRow in Rows)
            {
                Family fa = itemRow.RefObject as Family;
                if (null != fa && null != fa.ActionEcu && null != fa.ActionEcu.DtcInfoArray)
                {
                    itemRow.setText(3, fa.ActionEcu.DtcInfoArray.Length + "");
                    totalDTC += fa.ActionEcu.DtcInfoArray.Length;
                }
            }
            this.vdsTable1.labelDTCCount.Text = VdsString.GetVdsString((int)AppIDVal.VDS_SRID_VDS_CURRENTDTC_COUNT) + totalDTC;
        }

        /// <summary>
        /// Fires on both show and hide, so the table is rebuilt in both cases; nothing happens
        /// while no vehicle is loaded.
        /// </summary>
        private void VehicleScanPage1_VisibleChanged(object sender, EventArgs e)
        {
            if (null != VDSCenter.Vehicle)
            {
                FillTableHeader();
                FillTableItems();
            }
        }

        private void MyTable_RowSelectedRaiser(int selectedRow)
        {
            if (selectedRow < 0)
            {
                return;
            }

            Family family = this.vdsTable1.Table.getItem(selectedRow).RefObject as Family;
            if (null == family || ScanStatus.NOTDONE == family.Status)
            {
                return;
            }
            VDSCenter.VDSForm.vehicleScanPage_Total1.selectFamily(family);
        }

        /// <summary>
        /// Ignores a cleared selection (negative index) and families not yet scanned, then updates
        /// the scan-total page and resyncs this table's selection.
        /// </summary>
        private void vdsTable1_RowSelectedRaiser(int seletedRow)
        {
            if (seletedRow < 0)
            {
                return;
            }

            Family family = this.vdsTable1.Table.getItem(seletedRow).RefObject as Family;
            if (null == family || ScanStatus.NOTDONE == family.Status)
            {
                return;
            }

            // Picking a NoSupport family snaps VechileScanPage11's selection back to the last
            // supported pick; any other pick becomes the new saved index.
            if (ScanResult.NoSupport == family.ScanResult)
            {
                VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex = backupIndex;
            }
            else
            {
                backupIndex = VDSCenter.VechileScanPage11.vdsTable1.Table.SelectedIndex;
            }
            // The border update runs before the resync, so the selection here ends on the
            // operation family and not on the clicked row.
            ChangeBorderStyle(family);
            changeSelectedIndiex();
        }

        /// <summary>
        /// Matches families by name. The matching family is selected on the scan-total page and its
        /// border is set from m_status, m_DiffIDECU and currentFamily. Non-matching families get no
        /// border unless the status-1 case keeps currentFamily raised.
        /// </summary>
        private void ChangeBorderStyle(Family familyX)
        {
            string name = familyX.Name;
            bool isExist = false;
            foreach (List<Family> fas in VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family fam in fas)
                {
                    if (name == fam.Name)
                    {
                        VDSCenter.VDSForm.vehicleScanPage_Total1.selectFamily(fam);
                        // A NoSupport match stops the scan of every list at once, so families not
                        // yet visited keep their borders; m_status is still reset below.
                        if (ScanResult.NoSupport == fam.ScanResult)
                        {
                            isExist = true;
                            break;
                        }
                        if (VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.m_status == 1) // 识别成功后不是同一个ECU 背景变色
                        {
                            if (VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.m_DiffIDECU == false)
                            {
                                VehicleScanPage.familyList[name].BorderStyle = BorderStyle.None;
                            }
                        }
                        // With m_status 0 and an ActionEcu present, the picked family gets the
                        // raised border; otherwise currentFamily's entry gets it, if there is one.
                        if (null != fam.ActionEcu && VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.m_status == 0)
                        {
                            VehicleScanPage.familyList[name].BorderStyle = BorderStyle.Fixed3D;
                        }
                        else if (null != VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.currentFamily)
                        {
                            VehicleScanPage.familyList[VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.currentFamily.Name].BorderStyle = BorderStyle.Fixed3D;
                        }
                        VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.PaintECUColor();
                    }
                    else
                    {
                        // 识别未成功点选ECM 仍然将背景色设置于不成功的ECU上
                        if (VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.m_status == 1 && VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.m_DiffIDECU == false && null != VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.currentFamily)
                        {
                            VehicleScanPage.familyList[VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.currentFamily.Name].BorderStyle = BorderStyle.Fixed3D;
                            // Leaves only the current list; the outer loop goes on with the next
                            // list.
                            break;
                        }
                        VehicleScanPage.familyList[fam.Name].BorderStyle = BorderStyle.None;
                    }
                }
                if (isExist)
                {
                    break;
                }
            }
            // Resetting to 0 means the status-1 branches above apply only to the first pick after
            // m_status is set to 1.
            VDSCenter.VDSForm.vehicleScanPage_Total1.vehicleScanPage1.m_status = 0;
        }

        /// <summary>
        /// Recomputes the operation family's row position with the same walk order as
        /// FillTableItems, so the index matches the built rows.
        /// </summary>
        private void changeSelectedIndiex()
        {
            int index = 0;
            bool isExistForen = true;
            foreach (List<Family> fas in VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family fa in fas)
                {
                    if (null != VDSCenter.Vehicle && null != VDSCenter.Vehicle.OperationFamily)
                    {
                        if (fa == VDSCenter.Vehicle.OperationFamily)
                        {
                            this.vdsTable1.Table.SelectedIndex = index;
                            isExistForen = false;
                        }
                        // Counts only while an operation family exists; when it is null nothing
                        // matches, and the selection is cleared below.
                        ++index;
                    }
                }
            }
            // No row holds the operation family, so no row stays highlighted.
            if (isExistForen)
            {
                this.vdsTable1.Table.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// 清空表格中的数据
        /// </summary>
        public void Cleanup()
        {
            // Only the DTC-count label goes back to its placeholder; the rows are left as they
            // are.
            this.vdsTable1.labelDTCCount.Text = VdsString.GetVdsString((int)AppIDVal.VDS_SRID_DTC_COUNT) + "：——";
        }
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose; the base call then disposes the
			// control and its child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VehicleScanPage1));
			this.MyTable = new MyTable();
            this.vdsTable1 = new VDS.Common.Ctrls.VDSTable();
			this.SuspendLayout();
			// 
			// MyTable
			// 
            this.MyTable.AutoScroll = true;
			this.MyTable.AutoSize = true;
			this.MyTable.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
			this.MyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
			this.MyTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MyTable.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.Maximum;
			this.MyTable.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.MyTable.LastMultiIndex = -1;
			this.MyTable.Location = new System.Drawing.Point(1, 25);
			this.MyTable.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.MyTable.MultiSelectEnable = false;
			this.MyTable.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
			this.MyTable.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
			this.MyTable.MyBackColorOddRow = System.Drawing.Color.White;
			this.MyTable.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
			this.MyTable.MyRowHeight = 25;
			this.MyTable.MyShowBorder = false;
			this.MyTable.MyShowHeader = false;
			this.MyTable.MyShowSeperator = true;
			this.MyTable.Name = "MyTable";
			this.MyTable.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.MyTable.RoundCornerBottom = false;
			this.MyTable.RoundCornerTop = false;
			this.MyTable.RowCount = 12;
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.MyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MyTable.SelectedIndex = -1;
			this.MyTable.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("MyTable.SelectedIndexs")));
			this.MyTable.SelectEnable = false;
			this.MyTable.Size = new System.Drawing.Size(394, 296);
			this.MyTable.TabIndex = 1;
            // 
            // vdsTable1
            // 
            this.vdsTable1.BackColor = System.Drawing.Color.Transparent;
            this.vdsTable1.ColumnStyles = null;
            this.vdsTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdsTable1.Location = new System.Drawing.Point(0, 0);
            this.vdsTable1.Name = "vdsTable1";
            this.vdsTable1.ShowBottomRound = true;
            this.vdsTable1.ShowHeader = true;
            this.vdsTable1.ShowInfoBar = true;
            this.vdsTable1.ShowTopRound = true;
            this.vdsTable1.Size = new System.Drawing.Size(396, 346);
            this.vdsTable1.TabIndex = 0;
            this.vdsTable1.TableTitle = null;
            this.vdsTable1.RowSelectedRaiser += new VDS.Common.Ctrls.VDSTable.OnClickEventHandler(this.vdsTable1_RowSelectedRaiser);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vdsTable1);
            this.Name = "VehicleScanPage1";
            this.Size = new System.Drawing.Size(396, 346);
            this.VisibleChanged += new System.EventHandler(this.VehicleScanPage1_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
