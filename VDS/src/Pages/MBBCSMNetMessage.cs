/*
 * Builds a signal monitor page: on load it fills the left table with the signal list from
 * MBBCSMBll.loadDBC and sets up header-only input and display tables. The move buttons copy
 * selected signals into the input table, with an editor control per row, or into the display
 * table, deduplicated by UUID. Each CanSignal links back to its rows through itemAll, itemInput
 * and itemDisplay. After StartReadSignals succeeds, timRead polls the display signals and writes
 * their values, and timSend sends the 8A control message from Get8ASignal. That message depends on
 * the air-conditioning combo that AddCloseHCS puts first in the input table.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VDS.BLL;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Forms;
using VDS.Utils;

namespace VDS.Pages
{
    public partial class MBBCSMNetMessage : VDS.Common.Forms.BaseUserControl
    {
        //原始Can信号列表
        private List<TableItem> tableItems = new List<TableItem>();
        /// <summary>
        /// The full list loaded from the DBC, and the signals already placed in the input and
        /// display tables; the two added lists are checked by UUID so a signal is added only once.
        /// </summary>
        private List<CanSignal> canSignals = new List<CanSignal>();
        private List<CanSignal> canSignalInputs = new List<CanSignal>();
        private List<CanSignal> canSignalDisplays = new List<CanSignal>();

        public MBBCSMNetMessage()
        {
            InitializeComponent();
        }

        private void MBBCSMNetMessage_Load(object sender, EventArgs e)
        {
            try
            {
                // The table is bound to an empty list before loadDBC runs, so if loading throws it
                // still has a valid, empty item list; the exception is only logged.
                tableItems = new List<TableItem>();
                myTableAllParameter.setHScroll(false);
                myTableAllParameter.setItems(tableItems);
                myTableAllParameter.initRows();
                myTableAllParameter.Invalidate();

                canSignals = MBBCSMBll.loadDBC();
                VDSCore.Log.Append("读DBC信号列表" + canSignals.Count.ToString());
                foreach (var p in canSignals)
                {
                    // Each row and its signal point at each other (RefObject and itemAll), so a
                    // selected row index can be mapped back to its CanSignal in the add handlers.
                    var ti = new TableItem(1);
                    ti.RefObject = p;
                    p.itemAll = ti;
                    ti.setText(0, p.signal_lable);

                    tableItems.Add(ti);
                }
                myTableAllParameter.setItems(tableItems);
                myTableAllParameter.initRows();
                myTableAllParameter.Invalidate();

                //输入项的列表表头
                List<TableItem> inputHeaderRows = new List<TableItem>();
                // Row 0 of the input and display item lists is this header item with no RefObject;
                // later code skips rows whose RefObject is not a CanSignal, and the remove handler
                // offsets indices by one for it.
                var inputHeader = new TableItem(4);
                inputHeader.setText(0, "项目");
                inputHeader.setText(1, "设定值");
                inputHeader.setText(2, "单位");
                inputHeader.setText(3, "状态");

                inputHeaderRows.Add(inputHeader);
                this.myTableInput.MyRowHeight = 32;

                myTableInput.setItems(inputHeaderRows);
                myTableInput.initRows();
                myTableInput.Invalidate();

                //输出项的列表表头
                List<TableItem> displayHeaderRows = new List<TableItem>();
                var displayHeader = new TableItem(3);
                displayHeader.setText(0, "项目");
                displayHeader.setText(1, "数值");
                displayHeader.setText(2, "单位");

                displayHeaderRows.Add(displayHeader);

                myTableDisplay.setItems(displayHeaderRows);
                myTableDisplay.initRows();
                myTableDisplay.Invalidate();

                this.myTableInput.MyBackColorHeader = System.Drawing.Color.FromArgb(254, 254, 254);
                this.myTableInput.MyBackColorEvenRow = System.Drawing.Color.FromArgb(254, 254, 254);
                this.myTableInput.MyBackColorOddRow = System.Drawing.Color.FromArgb(221, 221, 221);
                this.myTableInput.MyBackColorSelected = System.Drawing.Color.FromArgb(101, 143, 167);

                this.myTableDisplay.MyBackColorHeader = System.Drawing.Color.FromArgb(254, 254, 254);
                this.myTableDisplay.MyBackColorEvenRow = System.Drawing.Color.FromArgb(254, 254, 254);
                this.myTableDisplay.MyBackColorOddRow = System.Drawing.Color.FromArgb(221, 221, 221);
                this.myTableDisplay.MyBackColorSelected = System.Drawing.Color.FromArgb(101, 143, 167);


                this.vbnAddInput.Visible = false;

                // Must run before any other control is added to myTableInput, because Get8ASignal
                // reads the combo from Controls[0].
                AddCloseHCS();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());

                VDSCore.Log.Append(ex.ToString());
            }
        }

        /// <summary>
        /// 添加关闭空调的输入行
        /// </summary>
        private void AddCloseHCS()
        {
            // Resuming, repainting and pumping messages flushes pending layout before layout is
            // suspended again while the row and its control are added.
            this.myTableInput.ResumeLayout();
            this.myTableInput.Invalidate();
            Application.DoEvents();
            this.myTableInput.SuspendLayout();

            var ti = new TableItem(4);
            ti.setText(0, MBBCSMBll.GetMessageLabel("08A"));
            ti.setText(1, "");
            ti.setText(2, "");

            myTableInput.addItemWithoutRefresh(ti);

            System.Windows.Forms.ComboBox cboItem = new System.Windows.Forms.ComboBox();
            cboItem.Name = "cbo_CloseHCS";
            var cbitems = new List<ComboBoxItem<string, string>>();
            var noItem = new ComboBoxItem<string, string>("0", MBBCSMBll.GetUnitLabel("no"));
            cbitems.Add(noItem);

            var yesItem = new ComboBoxItem<string, string>("1", MBBCSMBll.GetUnitLabel("yes"));
            cbitems.Add(yesItem);

            cboItem.DataSource = cbitems;
            cboItem.ValueMember = "Value";
            cboItem.DisplayMember = "Caption";
            cboItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboItem.Dock = System.Windows.Forms.DockStyle.Fill;

            // getItems().Count - 1 is the new row's position with the header counted, so the combo
            // lands in column 1 of that row.
            myTableInput.Controls.Add(cboItem, 1, myTableInput.getItems().Count - 1);
            // Each selection change writes the rebuilt 8A message to MBBCSMBll.ControlSignalMsg at
            // once, apart from the periodic send.
            cboItem.SelectedIndexChanged += cbo_CloseHCS_SelectedIndexChanged;
            myTableInput.ResumeLayout();
            myTableInput.initRows();
            myTableInput.Invalidate();
        }

        private void vbnAddInput_Click(object sender, EventArgs e)
        {
            // Indices are sorted so new rows follow the left table's order rather than click
            // order.
            int[] idxs = myTableAllParameter.SelectedIndexs.ToArray();
            if (idxs == null || idxs.Count() == 0)
            {
                return;
            }
            Array.Sort(idxs);
            if (myTableAllParameter.SelectedIndexs.Count > 1)
            {
                myTableAllParameter.SelectedIndexs.Clear();
                myTableAllParameter.LastMultiIndex = -1;
            }

            this.myTableInput.ResumeLayout();
            this.myTableInput.Invalidate();
            Application.DoEvents();
            this.myTableInput.SuspendLayout();

            foreach (var idx in idxs)
            {
                var titem = myTableAllParameter.getItem(idx);
                var can1 = titem.RefObject as CanSignal;
                var q = canSignalInputs.Where(p => p.UUID == can1.UUID).FirstOrDefault();
                if (q == null)
                {
                    canSignalInputs.Add(can1);

                    var ti = new TableItem(4);
                    ti.RefObject = can1;
                    can1.itemInput = ti;

                    ti.setText(0, can1.signal_lable);
                    ti.setText(1, "");
                    ti.setText(2, can1.UnitLabel);
                    myTableInput.addItemWithoutRefresh(ti);

                    // A signal with no value table gets a numeric editor; otherwise a drop-down of
                    // its named values.
                    if (can1.valueTableLen == 0)   //数字
                    {
                        NumericUpDownEx nud = new NumericUpDownEx();
                        nud.Name = "mtb" + idx.ToString();
                        nud.IsBitAdjust = true;
                        nud.Dock = System.Windows.Forms.DockStyle.Fill;
                        // The (decimal) casts throw OverflowException if a limit lies outside
                        // decimal's range; that exception is not caught in this handler.
                        nud.Minimum = (decimal)can1.signal.minimum;
                        nud.Maximum = (decimal)can1.signal.maximum;
                        nud.Value = (decimal)can1.signal.minimum;
                        // Decimal places come from the text length of the fractional part: a
                        // maximum of 12.75 gives 0.75, "0.75" has length 4, so 2 places; the
                        // minimum is checked the same way and the larger count wins.
                        decimal intelm = Math.Abs(nud.Maximum) - Math.Truncate(Math.Abs(nud.Maximum));
                        if (intelm > 0 && nud.DecimalPlaces < intelm.ToString().Length - 2)
                        {
                            nud.DecimalPlaces = intelm.ToString().Length - 2;
                        }
                        intelm = Math.Abs(nud.Minimum) - Math.Truncate(Math.Abs(nud.Minimum));
                        if (intelm > 0 && nud.DecimalPlaces < intelm.ToString().Length - 2)
                        {
                            nud.DecimalPlaces = intelm.ToString().Length - 2;
                        }
                        nud.Tag = can1;

                        myTableInput.Controls.Add(nud, 1, myTableInput.getItems().Count - 1);
                    }
                    else
                    {
                        System.Windows.Forms.ComboBox cboItem = new System.Windows.Forms.ComboBox();
                        cboItem.Name = cboItem.ToString() + idx.ToString();
                        var items = new List<ComboBoxItem<string, string>>();
                        foreach (var valueItem in can1.valueTable)
                        {
                            // Value-table entries whose key lies outside the signal's minimum to
                            // maximum range are left out of the drop-down.
                            if (Convert.ToDouble(valueItem.Key) >= can1.signal.minimum 
                                && Convert.ToDouble(valueItem.Key) <= can1.signal.maximum)
                            {
                                var cbitem = new ComboBoxItem<string, string>(valueItem.Key.ToString(), valueItem.Value);
                                items.Add(cbitem);
                            }
                        }
                        cboItem.DataSource = items;
                        cboItem.ValueMember = "Value";
                        cboItem.DisplayMember = "Caption";
                        cboItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        cboItem.Dock = System.Windows.Forms.DockStyle.Fill;
                        cboItem.Tag = can1;

                        myTableInput.Controls.Add(cboItem, 1, myTableInput.getItems().Count - 1);
                    }
                }
            }

            this.myTableInput.ResumeLayout();
            myTableInput.initRows();
            myTableInput.Invalidate();
        }

        private void vbnAddDisplay_Click(object sender, EventArgs e)
        {
            int[] idxs = myTableAllParameter.SelectedIndexs.ToArray();
            if (idxs == null || idxs.Count() == 0)
            {
                return;
            }
            Array.Sort(idxs);
            foreach (var idx in idxs)
            {
                var titem = myTableAllParameter.getItem(idx);
                var can1 = titem.RefObject as CanSignal;
                // A signal already shown is skipped, so pressing the button twice with the same
                // selection adds no duplicate rows.
                var q = canSignalDisplays.Where(p => p.UUID == can1.UUID).FirstOrDefault();
                if (q == null)
                {
                    canSignalDisplays.Add(can1);

                    var ti = new TableItem(3);
                    ti.RefObject = can1;
                    can1.itemDisplay = ti;

                    ti.setText(0, can1.signal_lable);
                    ti.setText(1, "");
                    ti.setText(2, can1.UnitLabel);
                    myTableDisplay.addItemWithoutRefresh(ti);
                }
            }
            myTableDisplay.initRows();
  
        }

        private void vbnRemove_Click(object sender, EventArgs e)
        {
            if (myTableDisplay.SelectedIndexs.Count > 0)
            {
                int[] idxs = myTableDisplay.SelectedIndexs.ToArray();
                if (idxs == null || idxs.Count() == 0)
                {
                    return;
                }

                List<TableItem> items = new List<TableItem>();
                foreach (var idx in idxs)
                {
                    if (idx >= 0)
                    { 
                        // The code takes selection indices to count data rows only, with the
                        // header item at list position 0, hence idx + 1; a negative index is
                        // skipped.
                        var ti = myTableDisplay.getItem(idx + 1);
                        var can1 = ti.RefObject as CanSignal;
                        // Removing the signal from canSignalDisplays and clearing itemDisplay lets
                        // it be added again later.
                        canSignalDisplays.Remove(can1);
                        can1.itemDisplay = null;
                        items.Add(ti);
                    }
                }

                // Nothing is removed, and the selection is kept, when no valid index was found.
                if (items.Count == 0)
                    return;

                myTableDisplay.removeItems(items);
                myTableDisplay.SelectedIndexs.Clear();
                myTableDisplay.LastMultiIndex = -1;
                myTableDisplay.initRows();
                myTableDisplay.Invalidate();
            }
        }

        private void myTableInput_Enter(object sender, EventArgs e)
        {

        }

        private void myTableDisplay_Enter(object sender, EventArgs e)
        {
            // Entering the display table clears the input table's selection and highlight.
            myTableInput.SelectedIndexs.Clear();
            myTableInput.LastMultiIndex = -1;
            myTableInput.Invalidate();
        }

        private void MyTableDelRows(MyTable myTable, int[] rowIdxs)
        {
            myTable.SuspendLayout();
            // The array is sorted in place, changing the caller's array, and rows are deleted from
            // the highest index down so lower indices stay valid as items shift.
            Array.Sort(rowIdxs);
            for (int i = rowIdxs.Length - 1; i >= 0; i--)
            {
                MyTableDelRow(myTable, rowIdxs[i]);
            }
            myTable.ResumeLayout();
            myTable.initRows();
            myTable.Invalidate();
        }

        private void MyTableDelRow(MyTable myTable, int rowIndex)
        {
            var items = myTable.getItems();
            items.RemoveAt(rowIndex);
            // Assumes one control per row, with a control's position in Controls equal to its row.
            // Controls from rowIndex to the end are removed, the one at rowIndex is dropped, and
            // the rest are re-added one row up: with controls A, B, C and rowIndex 1, C ends in
            // row 1 and A stays in row 0.
            Control[] controls = new Control[myTable.Controls.Count];
            for (int c = myTable.Controls.Count - 1; c >= rowIndex; c--)
            {
                controls[c] = myTable.Controls[c];
                myTable.Controls.RemoveAt(c);
            }

            for (int c = rowIndex + 1; c < controls.Length; c++)
            {
                myTable.Controls.Add(controls[c], 1, c - 1);
            }

            myTable.setItems(items);
        }

        private void timRead_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while a poll runs and restarted in finally, so the next 200 ms
            // interval counts from the end of this read, even after an exception or an early
            // return.
            timRead.Stop();
            try
            {
                // The list holds the same CanSignal references as the table rows; readValue is
                // cleared first, so an empty value after ReadSignals means nothing new was read
                // this round.
                List<CanSignal> canSignalCopies = new List<CanSignal>();
                var items = myTableDisplay.getItems();
                foreach (TableItem item in items)  //重复读取
                {
                    CanSignal can = item.RefObject as CanSignal;
                    if (can != null)
                    {
                        can.readValue = "";
                        canSignalCopies.Add(can);
                    }
                }
                // With only the header row present no read is attempted; finally still restarts
                // the timer.
                if (canSignalCopies.Count == 0)
                    return;

                this.Get8ASignal();
                if (!MBBCSMBll.ReadSignals(canSignalCopies))
                {
                    // If ReadSignals reports failure, the shown values are left as they are.
                    return;
                }
                foreach (TableItem item in items)
                {
                    CanSignal can = item.RefObject as CanSignal;
                    if (can != null)
                    {
                        //查找对应的canSignalCopies
                        var signalCopy = canSignalCopies.Where(p => p.UUID == can.UUID).FirstOrDefault();
                        if (signalCopy != null)
                        {
                            if (!string.IsNullOrEmpty(signalCopy.readValue))
                            {
                                item.setText(1, signalCopy.readValue);
                            }
                            else  //该信号超过5秒没有读到
                            {
                                // An unread signal keeps its last shown value until its readTime
                                // is more than 5 seconds old, then its cell is blanked.
                                if ((DateTime.Now - signalCopy.readTime).TotalSeconds > 5)
                                {
                                    item.setText(1, "");
                                }
                            }
                        }
                    }
                }
                myTableDisplay.initRows();
                myTableDisplay.Invalidate();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());

                VDSCore.Log.Append(ex.ToString());
            }
            finally
            {
                timRead.Start();
                timRead.Enabled = true;
            }
        }

       public string Get8ASignal()
        {   //8A 00 00 00 00 00 XX 00
            // Default message returned when there is no usable combo: an 8-character identifier
            // field followed by 16 hex digits of data, 24 characters in all.
            string controlSignalMsg = "0000008A0000000000000000";

            if (myTableInput.Controls == null || myTableInput.Controls.Count == 0)
            {
                return controlSignalMsg;
            }
            // Only Controls[0] is checked, which is the combo AddCloseHCS adds; if another control
            // type sits there the default is returned.
            var cboControl = myTableInput.Controls[0] as System.Windows.Forms.ComboBox;
            if (cboControl == null)
            {
                return controlSignalMsg;
            }
            if (cboControl.SelectedIndex < 0)
            {
                return controlSignalMsg;
            }

            byte tb6state = 0;
            // The state follows the selected index, not the item value: index 0 gives 00, and any
            // later index gives 0x08.
            if (cboControl.SelectedIndex>0)
            {
                tb6state = 0x08;
            }

            // With index 1 selected: "0000008A" plus five "00" (18 characters) plus "08" (20),
            // padded to 24 gives "0000008A0000000000080000", so the state is the sixth data byte.
            controlSignalMsg = ("8A").PadLeft(8,'0');
            for (int i = 0; i < 5; i++)
            {
                controlSignalMsg += "00";
            }
            controlSignalMsg += tb6state.ToString("X2");

            controlSignalMsg = controlSignalMsg.PadRight("0000008A0000000000000000"
               .Length, '0');

            return controlSignalMsg;
        }

        /// <summary>
        /// 8A报文发送间隔到达，发送8A报文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timSend_Tick(object sender, EventArgs e)
        {
            // Stopped during the send so a slow send cannot let ticks pile up.
            timSend.Stop();
            try
            {
                MBBCSMBll.SendControlSignal(this.Get8ASignal());  //设关空调信号8A
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());

                VDSCore.Log.Append(ex.ToString());
            }
            finally
            {
                // as the read timer: the next interval counts from the end of this send
                timSend.Start();
            }
        }

        /// <summary>
        /// 开始读取信号和发送控制信号
        /// </summary>
        /// <returns></returns>
        public bool StartReadSignals()
        {
            // When no device name is set, the user picks one in VDIChoose; closing it with no name
            // makes this return false and start nothing.
            if (string.IsNullOrEmpty(MBBCSMBll.DeviceName))  //未指定设备
            {
                VDIChoose vdi = new VDIChoose();  //选择新的设备
                vdi.ShowDialog();
                if (!string.IsNullOrEmpty(VDIChoose.VDIName))
                {
                    MBBCSMBll.DeviceName = VDIChoose.VDIName;
                }
                else
                {
                    return false;
                }
            }
            // The send stream is started only if the read stream started, because of short-circuit
            // evaluation; both timers are enabled only when both calls succeed.
            if(MBBCSMBll.StartReadSignals() && 
               MBBCSMBll.StartSendSignals())  //开始读操作
            {
                timSend.Enabled = true;
                timRead.Enabled = true;
            }
            else
            {
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// 停止读信号和发送控制信号
        /// </summary>
        public void StopReadSignals()
        {
            // The timers are disabled before the streams are stopped, so no further read or send
            // ticks are scheduled.
            timSend.Enabled = false;
            timRead.Enabled = false;

            MBBCSMBll.StopSendSignals();

            MBBCSMBll.StopReadSignals();
        }

        /// <summary>
        /// 开始发送控制信号
        /// </summary>
        /// <returns></returns>
        public bool SartSendSignals()
        {
            // Returns true whatever MBBCSMBll.StartSendSignals returns, and enables only the send
            // timer; reads are not started here.
            MBBCSMBll.StartSendSignals();
            timSend.Enabled = true;
            return true;
        }

        /// <summary>
        /// 停止发送控制信号
        /// </summary>
        public void StopSendSignals()
        {
            // Only the send side stops; timRead and the read stream keep running.
            timSend.Enabled = false;
            MBBCSMBll.StopSendSignals();
        }

        private void cbo_CloseHCS_SelectedIndexChanged(object sender, EventArgs e)
        {
            MBBCSMBll.ControlSignalMsg = Get8ASignal();
        }
    }
}
