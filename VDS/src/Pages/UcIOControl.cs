/*
 * Hosts a WinForms page for driving the I/O control items of the vehicle's current ECU and polling
 * their feedback values. When the control becomes visible for a new family and ECU, SetData opens
 * the A5/A6 definition files and builds one IOControlModel per item, a grouped tree and a flat
 * list. Picking an item runs RefreshData, which lays out a one-label, enumerated-trackbar or
 * numeric-range input. StartIoControl opens a middleware transaction, doing security access first
 * when SetData recorded a level other than "" or "00". SendIoControlCmd then sends "03" requests
 * and remembers the value in preSendValue, and StopIoControl sends "00" with that value and ends
 * the transaction. The "03", "00" and feedback-read exchanges share lockObject, and the 200 ms
 * timer is paused around each of them.
 */
using SYMELOR.Application.Definition;
using SYMELOR.Application.Interface;
using MessageQueue;
using Newtonsoft.Json;
using NewWebLog;
using NLog;
using WELDEMEX;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Models;
using VDS.Units;
using VDS.Utils;
using ECU = VDS.Units.ECU;

namespace VDS.Pages
{
    public class UcIOControl : UserControl
    {
        /// <summary>
        /// Static, so every instance writes to one class logger: ECU return codes and the stack
        /// traces of caught exceptions.
        /// </summary>
        public static NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set to true only at the end of a successful StartIoControl and cleared by StopIoControl.
        /// StartReadParameter checks it, so the poll timer cannot restart outside a session.
        /// </summary>
        private bool IsIoCntrolRunning;
        /// <summary>
        /// Family and ECU that SetData last loaded for. UcIOControl_VisibleChanged compares their
        /// names to skip a reload. SetData reads tempFamily for its transaction, so tempFamily must
        /// be set before SetData runs.
        /// </summary>
        private Family tempFamily;
        private ECU preECU;
        /// <summary>
        /// One row per distinct ParameterID. Only inputField and labelField are filled, and
        /// inputField is how dgvLeft_CellClick finds the model again.
        /// </summary>
        private DataTable dtLeftItems;
        /// <summary>
        /// Feedback rows of the selected item. RefreshData rebuilds it on each selection, and
        /// SetRealValue fills valueField while polling.
        /// </summary>
        private DataTable dtRightItems;
        /// <summary>
        /// Null until the user picks a row or tree node. StartIoControl, SendIoControlCmd and
        /// StopIoControl read it without a null check, and IoSelected reports whether it is set.
        /// </summary>
        private IOControlModel selectedIOControlModel;
        /// <summary>
        /// Bounds the dynamic tick labels. The constructor loop runs i = 1 to MAXENUMLEN - 2,
        /// creating 48 labels, and RefreshData stops filling them once i reaches this value.
        /// </summary>
        private const int MAXENUMLEN = 50;
        /// <summary>
        /// txtValue text at the last start or send. tkbMain_MouseUp compares it with the current
        /// text so an unchanged position is not resent.
        /// </summary>
        private string lastSendData = "";
        /// <summary>
        /// Feedback parameter IDs polled by the timer. StartIoControl rebuilds it, and when it is
        /// empty StartReadParameter never starts the timer.
        /// </summary>
        private Collection<string> ReadParameterIDs = new Collection<string>();
        /// <summary>
        /// Applies designer layout, disables sorting so grid rows keep dtLeftItems order, creates
        /// the hidden tick labels and replaces the designer texts with localized strings.
        /// </summary>
        public UcIOControl()
        {
            InitializeComponent();
            this.lblInfo.Text = "";
            this.groupBox1.Text = "";
            dgvLeft.AutoGenerateColumns = false;
            dgvRight.AutoGenerateColumns = false;

            dgvLeft.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            foreach (DataGridViewColumn c in dgvLeft.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgvRight.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            foreach (DataGridViewColumn c in dgvRight.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // Each label copies lblStart's top, width and height and stays hidden until
            // RefreshData places and tags it. Its Click goes to lblStart_Click, which maps the Tag
            // back to a ValueTable index.
            for (int i = 1; i < MAXENUMLEN - 1; i++)
            {
                Label label = new Label();
                label.Name = i.ToString();
                label.Text = i.ToString();
                label.AutoSize = false;
                label.Top = lblStart.Top;
                label.Width = lblStart.Width;
                label.Height = lblStart.Height;
                label.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                label.Visible = false;
                label.Click += lblStart_Click;
                this.Controls.Add(label);
                dynLabels.Add(label);
            }
            // One tick per step, and LargeChange 0 keeps a click beside the thumb from paging it.
            // tkbMain_MouseDown positions the thumb itself in range mode.
            tkbMain.TickFrequency = 1;
            tkbMain.LargeChange = 0;

            // Nothing can be set until an item is selected, so every value control starts hidden.
            ResetLable();

            tapAll.Text = VdsString.GetVdsString("320");
            dgvcLableL.HeaderText = VdsString.GetVdsString("319");
            tapGroup.Text = VdsString.GetVdsString("4222");
            dgvcLabelFieldR.HeaderText = VdsString.GetVdsString("93");
            dgvcValueField.HeaderText = VdsString.GetVdsString("91");
            dgvcUnit.HeaderText = VdsString.GetVdsString("92");
            lblValue.Text = VdsString.GetVdsString("3193");
            dgvRight.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRight.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }
        /// <summary>
        /// Hides and disables every value-input control and clears each dynamic label's Tag, so no
        /// tag from a previously selected item survives. RefreshData calls it before laying out a
        /// new item.
        /// </summary>
        private void ResetLable()
        {
            tkbMain.Visible = false;
            tkbMain.Enabled = false;
            lblStart.Visible = false;
            lblEnd.Visible = false;
            lblValue.Visible = false;
            txtValue.Visible = false;
            txtValue.Enabled = false;
            lblStartValue.Visible = false;
            lblEndValue.Visible = false;
            foreach (Label label in dynLabels)
            {
                label.Tag = null;
                label.Visible = false;
            }
        }
        public void SetTitle(string title)
        {
            lblTitle.Text = title;
        }

        /// <summary>
        /// Parsed definition loaded by SetData. a5Item is passed to every request build and
        /// response parse below, and a6Item translates keywords into display text.
        /// </summary>
        SYMELOR.Application.Definition.A5Item a5Item = new SYMELOR.Application.Definition.A5Item();
        SYMELOR.Application.Definition.A6Item a6Item = new SYMELOR.Application.Definition.A6Item();
        SYMELOR.Application.Interface.Utility utiltys = new SYMELOR.Application.Interface.Utility();
        SYMELOR.Application.Interface.IOControlFunc ioControlAccess = new SYMELOR.Application.Interface.IOControlFunc();
        SYMELOR.Application.Interface.Data dataAccess = new SYMELOR.Application.Interface.Data();
        /// <summary>
        /// Filled by ref through GetFileName in SetData.
        /// </summary>
        string a5FileName = "";
        string a6FileName = "";
        /// <summary>
        /// IO control parameters and their groups as returned by UI_IOControlList.
        /// </summary>
        Collection<SYMELOR.Application.Interface.ParameterValue> AllItems = new Collection<SYMELOR.Application.Interface.ParameterValue>();
        Collection<SYMELOR.Application.Interface.ParameterGroup> controlGroups = new Collection<SYMELOR.Application.Interface.ParameterGroup>();
        /// <summary>
        /// One model per entry in AllItems, holding translated label, value range, value table,
        /// feedback IDs and instructions. Selection handlers look models up here by ParameterID.
        /// </summary>
        List<IOControlModel> ioControlModelParameters = new List<IOControlModel>();
        //实际获取
        Collection<SYMELOR.Application.Interface.ParameterValue> CoAllParameters = new Collection<SYMELOR.Application.Interface.ParameterValue>();
        /// <summary>
        /// Live-data parameters and groups. RefreshData takes feedback labels and units from
        /// CoAllParameters, and a feedback ID missing from it gets no row.
        /// </summary>
        Collection<SYMELOR.Application.Interface.ParameterGroup> CoParaGroup = new Collection<SYMELOR.Application.Interface.ParameterGroup>();//分组
        /// <summary>
        /// Value of the last "03" request that the library accepted. While non-empty a control is
        /// considered active and SendIoControlStopCmd sends "00" with it; when empty, stopping
        /// sends nothing.
        /// </summary>
        string preSendValue = string.Empty;
        /// <summary>
        /// Rebuilds everything for the current family and ECU. It resets state first and then
        /// returns early, leaving the grids as they were, when vehicle, family or action ECU is
        /// null, when no definition file is found, or when opening or listing fails.
        /// </summary>
        public void SetData()
        {
            lastSendData = "";
            selectedIOControlModel = null;
            SecurityLevel = "";
            a5Item = new SYMELOR.Application.Definition.A5Item();
            a6Item = new SYMELOR.Application.Definition.A6Item();
            dicLeftKeys = new List<string>();
            AllItems = new Collection<SYMELOR.Application.Interface.ParameterValue>();
            controlGroups = new Collection<SYMELOR.Application.Interface.ParameterGroup>();
            ioControlModelParameters = new List<IOControlModel>();
            var vehicleModel = VDSCore.VehicleBase.InternalModel;
            var changeParaIDList = new Collection<string>();
            if (VDSCenter.Vehicle == null)
            {
                return;
            }
            if (VDSCenter.Vehicle.OperationFamily == null)
            {
                return;
            }
            if (VDSCenter.Vehicle.OperationFamily.ActionEcu == null)
            {
                return;
            }
            string ecu = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
            var mode = (ConfigurationManager.AppSettings["VdsMode"] ?? "VDS2").Trim().ToUpper();
            var vinCode = VDSCore.VehicleBase.VIN;
            var Language = SM32Wrapper.GetLanguage().ToLower();
            var sessionId = Jobs.SessionID;
            // Only when both lookups fail is the message shown; otherwise the second lookup's
            // names are used.
            if (!AXUtils.Common.GetFileName(vehicleModel, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, ref a5FileName, ref a6FileName))
            {
                if (!VDS.A5_A5Utils.Common.GetFileName(vehicleModel, ecu, ref a5FileName, ref a6FileName))
                {
                    MessageBox.Show("没有A5A6文件");
                    return;
                }
            }
            string bin, GWEpbInfo;
            // The open runs inside a begin/end transaction pair on tempFamily. The end call runs
            // before the error check, so the transaction is closed even when opening failed.
            VDSCore.MiddleWare.SAICECUBeginTransaction(tempFamily.Name, tempFamily.ActionEcu.Name);
            var err = new VDS.A5_A5Utils.A5_A5Utils().OpenA5A6withEncode(true, a5FileName, a6FileName, utiltys, vehicleModel, ecu, VDS.A5_A5Utils.A5_A5Utils.vehicleFeatures, out a5Item, out a6Item, out bin, out GWEpbInfo);
            VDSCore.MiddleWare.SAICECUEndTransaction(tempFamily.Name, tempFamily.ActionEcu.Name);
            if (err.ErrorOccurred)
            {
                _logger.Error($"{err.ReturnCode} {err.ToString()}");
                MiddleWareHelper.IOControlsErrorMessageBox();
                return;
            }
            var vehicaleINfo = new Collection<string>();
            vehicaleINfo.Add("AAB3");
            vehicaleINfo.Add("C00Q");
            var liveDataAccess = new SYMELOR.Application.Interface.LiveDataFunc();
            CoAllParameters = new Collection<ParameterValue>();
            CoParaGroup = new Collection<ParameterGroup>();
            // The live-data list is loaded only to supply names and units for feedback rows in
            // RefreshData.
            SYMELOR.Application.Interface.LiveDataFunc.UI_LiveDataList(a5Item, out CoAllParameters, out CoParaGroup);  //UI获取参数列表
            err = SYMELOR.Application.Interface.IOControlFunc.UI_IOControlList(a5Item, out AllItems, out controlGroups);
            if (err.ErrorOccurred)
            {
                _logger.Error($"{err.ReturnCode} {err.ToString()}");
                MiddleWareHelper.IOControlsErrorMessageBox();
                return;
            }
            err = SYMELOR.Application.Interface.IOControlFunc.UI_IOControlList(a5Item, out AllItems, out controlGroups);
            // For every IO control parameter a model is built from the item details that
            // UI_IOControlItem returns.
            foreach (var parameter in AllItems)
            {
                IOControlModel model = new IOControlModel();
                model.ParameterID = parameter.ParameterID;
                model.IoCOntrolParameter = parameter;
                model.labelField = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, parameter.Parameter_Kw);
                err = SYMELOR.Application.Interface.IOControlFunc.UI_IOControlItem(a5Item, parameter.ParameterID, out model.valuerange, out model.valueTable, out model.controlFeedback, out model.ioCInstruction);
                ioControlModelParameters.Add(model);


                Collection<string> disableItemList = new Collection<string>();
                // SecurityLevel is overwritten by each Msg_Tx_IOControl call. While it stays "" or
                // "00", each item's ID and feedback IDs go into changeParaIDList and a "03"
                // request is built. Once a call yields another level, later items still get models
                // but skip this block. StartIoControl then uses that level to decide on security
                // access.
                if (string.IsNullOrEmpty(SecurityLevel) || SecurityLevel == "00")
                {
                    changeParaIDList.Add(parameter.ParameterID);
                    if (model.controlFeedback != null)
                    {
                        foreach (var item in model.ControlFeedback)
                        {
                            changeParaIDList.Add(item);
                        }
                    }
                    if (model.valueTable != null && model.valueTable.Count > 0)
                    {
                        // Enumerated items are probed with their first table entry, range items
                        // with MinValue_Num. The returned disableItemList is not passed to
                        // GALBERAHexa here, so the call's effect kept by this method is the
                        // SecurityLevel output.
                        err = ioControlAccess.Msg_Tx_IOControl(a5Item, parameter.ParameterID, "03", null, model.valueTable[0], out SecurityLevel, out disableItemList);
                    }
                    else if (model.valuerange != null)
                    {
                        err = ioControlAccess.Msg_Tx_IOControl(a5Item, parameter.ParameterID, "03", model.valuerange.MinValue_Num, null, out SecurityLevel, out disableItemList);
                    }
                }
            }

            // Collected IDs are probed the same way with a read request, which can also set
            // SecurityLevel.
            if (string.IsNullOrEmpty(SecurityLevel) || SecurityLevel == "00")
            {
                var CoList = new Collection<string>();
                err = dataAccess.Msg_Tx_ReadData(a5Item, changeParaIDList, out CoList, out SecurityLevel);
            }

            // Group nodes carry the ParameterGroup in Tag and child nodes carry the
            // IOControlModel. tvwLeft_AfterSelect acts only on the latter, and a group parameter
            // without a model gets no node.
            tvwLeft.Nodes.Clear();
            if (controlGroups == null)
            {
                controlGroups = new Collection<ParameterGroup>();
            }
            foreach (SYMELOR.Application.Interface.ParameterGroup group in controlGroups)
            {
                TreeNode groupNode = new TreeNode(VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, group.GpName_Kw));
                groupNode.Name = group.GpName_Kw;
                groupNode.Tag = group;
                tvwLeft.Nodes.Add(groupNode);
                foreach (SYMELOR.Application.Interface.ParameterValue parameter in group.parameters)
                {
                    IOControlModel model = ioControlModelParameters.Where(p => p.ParameterID == parameter.ParameterID).FirstOrDefault();
                    if (model != null)
                    {
                        TreeNode node = new TreeNode(model.labelField);
                        node.Name = model.ParameterID;
                        node.Tag = model;
                        groupNode.Nodes.Add(node);
                    }
                }
            }
            // dicLeftKeys was reset at the top, so an ID listed twice in AllItems still yields one
            // row.
            dtLeftItems = new DataTable();
            DataColumn dc = new DataColumn("groupID", System.Type.GetType("System.String"));
            dtLeftItems.Columns.Add(dc);
            DataColumn dcInput = new DataColumn("inputField", System.Type.GetType("System.String"));
            dtLeftItems.Columns.Add(dcInput);
            DataColumn dcLabel = new DataColumn("labelField", System.Type.GetType("System.String"));
            dtLeftItems.Columns.Add(dcLabel);
            DataColumn dcUnit = new DataColumn("unitField", System.Type.GetType("System.String"));
            dtLeftItems.Columns.Add(dcUnit);

            foreach (IOControlModel model in ioControlModelParameters)
            {
                if (!dicLeftKeys.Contains(model.ParameterID))
                {
                    DataRow newRow = dtLeftItems.NewRow();
                    newRow["inputField"] = model.ParameterID;
                    newRow["labelField"] = model.labelField;
                    dtLeftItems.Rows.Add(newRow);

                    dicLeftKeys.Add(model.ParameterID);
                }
            }
            dgvLeft.DataSource = dtLeftItems;


            // Same column names as the left table plus valueField. The table starts empty and
            // RefreshData adds rows per selection.
            dtRightItems = new DataTable();
            dc = new DataColumn("groupID", System.Type.GetType("System.String"));
            dtRightItems.Columns.Add(dc);
            dcInput = new DataColumn("inputField", System.Type.GetType("System.String"));
            dtRightItems.Columns.Add(dcInput);
            dcLabel = new DataColumn("labelField", System.Type.GetType("System.String"));
            dtRightItems.Columns.Add(dcLabel);
            dcLabel = new DataColumn("valueField", System.Type.GetType("System.String"));
            dtRightItems.Columns.Add(dcLabel);
            dcUnit = new DataColumn("unitField", System.Type.GetType("System.String"));
            dtRightItems.Columns.Add(dcUnit);

            dgvRight.DataSource = dtRightItems;


            // Leaves no row highlighted, matching selectedIOControlModel being null after a
            // reload.
            dgvLeft.ClearSelection();
            selectIndex = -1;
        }

        /// <summary>
        /// Updates the first feedback row whose inputField equals the ID. IDs without a row are
        /// ignored. ReadParameter calls it for each decoded value.
        /// </summary>
        private void SetRealValue(string inputField, string value)
        {
            var foundRow = dtRightItems.AsEnumerable().Where(p => p["inputField"].ToString() == inputField).FirstOrDefault();
            if (foundRow != null)
            {
                foundRow["valueField"] = value;
            }
        }

        private int selectIndex = -1;
        /// <summary>
        /// Created once in the constructor and reused for every selection.
        /// </summary>
        List<Label> dynLabels = new List<Label>();
        /// <summary>
        /// ParameterIDs already added to dtLeftItems, used to skip duplicates.
        /// </summary>
        List<string> dicLeftKeys = new List<string>();
        /// <summary>
        /// Level left by SetData's probes. "" or "00" means StartIoControl skips security access.
        /// SendIoControlCmd, SendIoControlStopCmd and ReadParameter declare locals of the same
        /// name, so their calls never change this field.
        /// </summary>
        private string SecurityLevel = "";
        /// <summary>
        /// Serializes the request/response exchanges of SendIoControlCmd, SendIoControlStopCmd and
        /// ReadParameter so a poll cannot interleave with a control command. The lock is re-entrant
        /// on one thread, so StopIoControl reached from inside a locked block does not deadlock.
        /// </summary>
        private object lockObject = new object();
        /// <summary>
        /// Uses the grid's selected row rather than e.RowIndex. A click that leaves nothing
        /// selected, such as on the header, returns before anything changes.
        /// </summary>
        private void dgvLeft_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvLeft.SelectedRows == null || dgvLeft.SelectedRows.Count == 0)
            {
                return;
            }

            selectedIOControlModel = null;
            DataGridViewRow row = dgvLeft.SelectedRows[0];
            selectIndex = row.Index;
            DataRowView dataRow = row.DataBoundItem as DataRowView;
            string inputField = dataRow["inputField"].ToString();
            var foundmodel = ioControlModelParameters.Where(p => p.ParameterID == inputField).FirstOrDefault();
            if (foundmodel != null)
            {
                this.selectedIOControlModel = foundmodel;
                RefreshData();
            }
        }
        /// <summary>
        /// Builds one of three layouts: a single value entry shows one clickable label; several
        /// entries map trackbar positions 1..Count onto ValueTable; no table gives a 0..100
        /// trackbar over the numeric range with an editable text box. Any exception shows the "(1)"
        /// message instead.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                if (selectedIOControlModel == null)
                {
                    return;
                }
                this.groupBox1.Text = selectedIOControlModel.labelField;
                if (selectedIOControlModel.ioCInstruction.Count > 0)
                {
                    this.groupBox1.Text = selectedIOControlModel.labelField;
                    // The translated first instruction is shown as a hint, and an item without
                    // instructions gets an empty hint.
                    lblInfo.Text = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, selectedIOControlModel.ioCInstruction[0]);
                }
                else
                {
                    lblInfo.Text = "";
                }

                ResetLable();
                if (selectedIOControlModel.ValueTable != null && selectedIOControlModel.ValueTable.Count() > 0)
                {
                    // One entry: only lblStart is shown and tagged, and clicking it sends that
                    // entry.
                    if (selectedIOControlModel.ValueTable.Count() == 1)
                    {
                        lblStart.Text = "";
                        if (!selectedIOControlModel.IoCOntrolParameter.IOControlUIType.Equals("Trigger"))
                        {
                            lblStart.Text = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, selectedIOControlModel.ValueTable[0]);
                        }
                        lblStart.Tag = selectedIOControlModel.ValueTable[0];
                        lblStart.Visible = true;
                    }
                    else
                    {
                        lblStart.Text = "";
                        lblEnd.Text = "";
                        lblEnd.Visible = false;
                        // For the "Trigger" UI type the end label and trackbar stay hidden and
                        // texts stay empty, but the tags are still set, so clicking the start
                        // label still sends.
                        if (!selectedIOControlModel.IoCOntrolParameter.IOControlUIType.Equals("Trigger"))
                        {
                            lblStart.Text = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, selectedIOControlModel.ValueTable[0]);
                            lblEnd.Text = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, selectedIOControlModel.ValueTable[selectedIOControlModel.ValueTable.Count - 1]);
                            lblEnd.Visible = true;
                            tkbMain.Visible = true;
                        }
                        lblStart.Tag = selectedIOControlModel.ValueTable[0];
                        lblStart.Visible = true;


                        lblEnd.Tag = selectedIOControlModel.ValueTable[selectedIOControlModel.ValueTable.Count - 1];

                        // Position p selects ValueTable[p - 1] in SendIoControlCmd. With 5 entries
                        // the trackbar runs 1 to 5.
                        tkbMain.Minimum = 1;
                        tkbMain.Maximum = selectedIOControlModel.ValueTable.Count;
                        tkbMain.Value = tkbMain.Minimum;

                        // Entries 1..Count-2 go to dynLabels, spaced evenly between lblStart and
                        // lblEnd. With Left 303 and 787 and 5 entries the step is 484 / 4 = 121,
                        // putting labels at 424, 545 and 666.
                        for (int i = 0; i < selectedIOControlModel.ValueTable.Count - 2; i++)
                        {
                            if (i >= MAXENUMLEN)
                            {
                                break;
                            }
                            Label label = dynLabels[i];
                            label.Text = "";
                            label.Visible = false;
                            if (!selectedIOControlModel.IoCOntrolParameter.IOControlUIType.Equals("Trigger"))
                            {
                                label.Text = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, selectedIOControlModel.ValueTable[i + 1]);
                                label.Visible = true;
                            }
                            label.Left = lblStart.Left + Convert.ToInt32((decimal)(i + 1) * (lblEnd.Left - lblStart.Left) / (tkbMain.Maximum - tkbMain.Minimum));
                            label.Tag = selectedIOControlModel.ValueTable[i + 1];

                        }
                    }
                }
                else
                {
                    // Range mode: the trackbar is a 0..100 scale over [MinValue_Num,
                    // MaxValue_Num], and the text box starts at the minimum.
                    tkbMain.Visible = true;
                    lblStartValue.Text = selectedIOControlModel.valuerange.MinValue_Num;
                    lblStartValue.Visible = true;
                    lblEndValue.Text = selectedIOControlModel.MaxValue_Num.ToString();
                    lblEndValue.Visible = true;

                    lblValue.Left = lblStartValue.Left;
                    lblValue.Text = lblStartValue.Text;
                    lblValue.BringToFront();

                    txtValue.Left = lblStartValue.Left;
                    txtValue.Text = lblStartValue.Text;
                    txtValue.BringToFront();
                    txtValue.Visible = true;
                    txtValue.Text = selectedIOControlModel.valuerange.MinValue_Num;


                    tkbMain.Minimum = 0;
                    tkbMain.Maximum = 100;
                    tkbMain.Value = tkbMain.Minimum;
                }
                // Rows list the selected item's feedback parameters with blank values until the
                // first poll fills them.
                dtRightItems.Rows.Clear();
                //controlFeedback
                if (selectedIOControlModel.controlFeedback != null)
                {

                    foreach (string parameterID in selectedIOControlModel.controlFeedback)
                    {
                        SYMELOR.Application.Interface.ParameterValue groupValue = CoAllParameters.Where(p => p.ParameterID == parameterID).FirstOrDefault();
                        if (groupValue != null)
                        {
                            DataRow newRow = dtRightItems.NewRow();
                            newRow["inputField"] = groupValue.ParameterID;
                            newRow["labelField"] = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, groupValue.Parameter_Kw);
                            newRow["unitField"] = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, groupValue.Unit_Kw);
                            newRow["valueField"] = "";
                            dtRightItems.Rows.Add(newRow);
                        }
                    }
                }


            }
            catch
            {
                using (MyMessageBox2 s = new MyMessageBox2(VdsString.GetVdsString(711) + "(1)" + "," + VdsString.GetVdsString(1945)))
                {
                    MyFlatForm.showTransparentForm(s);
                }
            }
        }

        /// <summary>
        /// Action Unknown marks a selection made by code, such as while nodes are rebuilt, and is
        /// ignored. Group nodes carry a ParameterGroup and are ignored too.
        /// </summary>
        private void tvwLeft_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown)
            {
                return;
            }
            if (e.Node.Tag is IOControlModel)
            {
                selectedIOControlModel = e.Node.Tag as IOControlModel;
                RefreshData();
            }
        }
        /// <summary>
        /// Clears the running flag and records the outcome.
        /// </summary>
        public void LogStop(bool sucess)
        {
            IsIoCntrolRunning = false;
            if (sucess)
                _logger.Info("IOControl Stop 该操作成功");
            else
                _logger.Error("IOControl Stop 该操作失败");
        }
        /// <summary>
        /// Prepares a session but sends no control value; the first "03" goes out from
        /// SendIoControlCmd on user input. Any failing step shows a message, calls
        /// StopIoControl(false) to end the transaction and returns false. On success navigation is
        /// locked, polling starts and a "begin"/"Success" log is written.
        /// </summary>
        public bool StartIoControl()
        {
            var Log = new LogForVehicleDiagnosis();
            var LogP = new LogProcessing();
            try
            {
                preSendValue = string.Empty;
                ReadParameterIDs = new Collection<string>();
                _logger.Info("IOControl Start");
                // The log timestamp is taken one hour before local time, matching StopIoControl
                // and SendIoControlCmd.
                Log.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                Log.actionName = "ioControl";
                Log.Subfunction = selectedIOControlModel.labelField;
                Log.ecuname = VDSCenter.Vehicle.OperationFamily.Name;
                Log.vin = VDSCore.VehicleBase.VIN;
                Log.vehicleType = VDSCenter.Vehicle.ActualModel;
                Log.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
                Log.actionFlag = "begin";
                Log.result = "Failed";
                // Resets the thumb and reruns the scroll logic so txtValue shows the starting
                // value. For an enumerated item that is "1", the first position, and it is also
                // recorded in lastSendData.
                tkbMain.Value = tkbMain.Minimum;
                tkbMain_Scroll(null, null);
                lastSendData = txtValue.Text;
                string ecu = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
                // One pair is added only when CheckDoNewFirewall is true, and the other pair is
                // added in both branches.
                if (VDS.Business.Common.FirewallAttributeInA2.CheckDoNewFirewall())
                {
                    HexPlatInfo.NewFirewall("GW_710_CAN614", "GW_11643400");
                    HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
                }
                else
                {
                    HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
                }
                // A nonzero galberaResult means the transaction could not be opened.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(VDSCenter.Vehicle.OperationFamily.Name, ecu).galberaResult != 0)
                {
                    IsIoCntrolRunning = false;
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    StopIoControl(false);
                    return false;
                }
                // Security access runs in three steps: the SKV configuration derived from a5Item,
                // the session request from GetECUDiagSession sent through GALBERAHexa, then the
                // middleware SKV call with that configuration. Each failure gives the "(2)"
                // message.
                if (!string.IsNullOrEmpty(SecurityLevel) && SecurityLevel != "00")
                {
                    string auth;
                    string tmpXMLData, baseXMLFile;
                    int N;
                    var skvResult = VDS.A5_A5Utils.A5_A5Utils.GALBERASetSKVConf(a5Item, SecurityLevel, out tmpXMLData, out baseXMLFile, out N);
                    if (skvResult.galberaResult != 0)
                    {
                        IsIoCntrolRunning = false;
                        using (MyMessageBox2 s = new MyMessageBox2(VdsString.GetVdsString(711) + "(2)" + "," + VdsString.GetVdsString(1945)))
                        {
                            MyFlatForm.showTransparentForm(s);
                        }
                        StopIoControl(false);
                        return false;
                    }
                    VDS.A5_A5Utils.A5_A5Utils.GetECUDiagSession(a5Item, SecurityLevel, out auth);
                    var galberaResult = VDSCore.MiddleWare.GALBERAHexa(VDSCenter.Vehicle.OperationFamily.Name, ecu, auth, true, false);
                    // An empty reply counts as a failure even when galberaResult is 0.
                    if (string.IsNullOrEmpty(galberaResult.hexaString) || galberaResult.galberaResult != 0)
                    {
                        IsIoCntrolRunning = false;
                        using (MyMessageBox2 s = new MyMessageBox2(VdsString.GetVdsString(711) + "(2)" + "," + VdsString.GetVdsString(1945)))
                        {
                            MyFlatForm.showTransparentForm(s);
                        }
                        StopIoControl(false);
                        return false;
                    }
                    if (VDSCore.MiddleWare.GALBERASetSKVConf(VDSCenter.Vehicle.OperationFamily.Name, ecu, "svcuser", 0x2ECDB585, 4, tmpXMLData, baseXMLFile, N).galberaResult != 0)
                    {
                        IsIoCntrolRunning = false;
                        using (MyMessageBox2 s = new MyMessageBox2(VdsString.GetVdsString(711) + "(2)" + "," + VdsString.GetVdsString(1945)))
                        {
                            MyFlatForm.showTransparentForm(s);
                        }
                        StopIoControl(false);
                        return false;
                    }
                }
                // Feedback IDs become the poll list. An item without feedback leaves it empty, so
                // the timer never runs.
                if (selectedIOControlModel.controlFeedback != null)
                {

                    foreach (string parameterID in selectedIOControlModel.ControlFeedback)
                    {
                        ReadParameterIDs.Add(parameterID);
                    }
                }
            }
            catch (Exception ex)
            {
                {
                    // The "begin" record with result "Failed" is written only on this exception
                    // path. Failures that return inside the try write no begin record.
                    IsIoCntrolRunning = false;
                    _logger.Error(ex.StackTrace);
                    StopIoControl(false);
                    var logid = new { dateTime = Log.dateTime, actionName = Log.actionName, Subfunction = Log.Subfunction, vehicleType = Log.vehicleType, vdsModel = Log.vdsModel, actionFlag = Log.actionFlag, ecuname = Log.ecuname, vin = Log.vin, result = Log.result };
                    LogP.LogWrite(JsonConvert.SerializeObject(logid));
                    return false;
                }
            }

            // The running flag must be set before StartReadParameter, which refuses to start the
            // timer otherwise.
            IsIoCntrolRunning = true;
            DisEnableControls();
            StartReadParameter();
            Log.result = "Success";
            var a = new { dateTime = Log.dateTime, actionName = Log.actionName, Subfunction = Log.Subfunction, vehicleType = Log.vehicleType, vdsModel = Log.vdsModel, actionFlag = Log.actionFlag, ecuname = Log.ecuname, vin = Log.vin, result = Log.result };
            LogP.LogWrite(JsonConvert.SerializeObject(a));
            return true;
        }
        /// <summary>
        /// Used for a normal stop, logged as success.
        /// </summary>
        public void StopIoControl()
        {
            StopIoControl(true);
        }
        /// <summary>
        /// The running flag is cleared and the timer stopped before the "00" request, so no poll
        /// runs during or after it. The transaction is then ended, controls unlocked and an "end"
        /// record written. It is also called from failure paths inside StartIoControl,
        /// SendIoControlCmd and ReadParameter, including while lockObject is held.
        /// </summary>
        public void StopIoControl(bool sucess)
        {
            IsIoCntrolRunning = false;
            PauseReadParameter();
            SendIoControlStopCmd();
            string ecu = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
            VDSCore.MiddleWare.SAICECUEndTransaction(VDSCenter.Vehicle.OperationFamily.Name, ecu);
            LogStop(sucess);
            EnableControls();
            var Log = new LogForVehicleDiagnosis();
            var LogP = new LogProcessing();
            Log.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
            Log.actionName = "ioControl";
            Log.Subfunction = selectedIOControlModel.labelField;
            Log.ecuname = VDSCenter.Vehicle.OperationFamily.Name;
            Log.vin = VDSCore.VehicleBase.VIN;
            Log.vehicleType = VDSCenter.Vehicle.ActualModel;
            Log.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
            Log.actionFlag = "end";
            Log.result = "Success";
            if (!sucess)
            {
                Log.result = "Failed";
            }
            var a = new { dateTime = Log.dateTime, actionName = Log.actionName, Subfunction = Log.Subfunction, vehicleType = Log.vehicleType, vdsModel = Log.vdsModel, actionFlag = Log.actionFlag, ecuname = Log.ecuname, vin = Log.vin, result = Log.result };
            LogP.LogWrite(JsonConvert.SerializeObject(a));
        }

        /// <summary>
        /// Returns true without sending when no value is active. Otherwise it sends "00" for the
        /// selected item, passing preSendValue in the same argument slot that SendIoControlCmd
        /// used. The finally block clears preSendValue even on failure, so a second stop sends
        /// nothing.
        /// </summary>
        private bool SendIoControlStopCmd()
        {
            string SecurityLevel = "";
            if (string.IsNullOrEmpty(preSendValue))
            {
                return true;
            }
            Collection<string> disableItemList = new Collection<string>();
            SYMELOR.Support.Error.ErrorContain err = new SYMELOR.Support.Error.ErrorContain();
            lock (lockObject)
            {
                try
                {
                    // Range items pass the value in the fourth argument and enumerated items in
                    // the fifth, as in SendIoControlCmd.
                    if (selectedIOControlModel.ValueTable == null || selectedIOControlModel.ValueTable.Count() == 0)
                    {
                        err = ioControlAccess.Msg_Tx_IOControl(a5Item, selectedIOControlModel.ParameterID, "00", preSendValue, null, out SecurityLevel, out disableItemList);
                        if (err.ErrorOccurred)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        err = ioControlAccess.Msg_Tx_IOControl(a5Item, selectedIOControlModel.ParameterID, "00", null, preSendValue, out SecurityLevel, out disableItemList);
                        if (err.ErrorOccurred)
                        {
                            return false;
                        }
                    }
                    string ecu = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
                    // Every string that the library puts into disableItemList is sent through
                    // GALBERAHexa. An empty reply or a nonzero result counts as a failure.
                    foreach (var item in disableItemList)
                    {
                        var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(VDSCenter.Vehicle.OperationFamily.Name, ecu, item, true, false);
                        if (string.IsNullOrEmpty(galberaHexaResult.hexaString) || galberaHexaResult.galberaResult != 0)
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    preSendValue = string.Empty;
                }
            }
            return true;
        }
        /// <summary>
        /// Sends a "03" request for the current input while holding the lock and with the timer
        /// paused. The timer restarts only on success. Any failure stops the whole session, which
        /// sends "00" with the value just recorded before preSendValue is cleared.
        /// </summary>
        public bool SendIoControlCmd()
        {
            string SecurityLevel = "";
            lastSendData = txtValue.Text;
            var Log = new LogForVehicleDiagnosis();
            var LogP = new LogProcessing();
            Log.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
            Log.actionName = "ioControl";
            Log.ecuname = VDSCenter.Vehicle.OperationFamily.Name;
            Log.vin = VDSCore.VehicleBase.VIN;
            Log.vehicleType = VDSCenter.Vehicle.ActualModel;
            Log.vdsModel = ConfigurationManager.AppSettings["VdsMode"].Trim().ToUpper();
            Log.Subfunction = selectedIOControlModel.labelField;
            Log.result = "Failed";
            Collection<string> disableItemList = new Collection<string>();
            SYMELOR.Support.Error.ErrorContain err = new SYMELOR.Support.Error.ErrorContain();
            PauseReadParameter();
            lock (lockObject)
            {
                try
                {

                    if (selectedIOControlModel.ValueTable == null || selectedIOControlModel.ValueTable.Count() == 0)
                    {
                        // Range items send the text box value unchanged; txtValue_KeyDown and
                        // tkbMain_Scroll are what keep it inside the range.
                        err = ioControlAccess.Msg_Tx_IOControl(a5Item, selectedIOControlModel.ParameterID, "03", txtValue.Text, null, out SecurityLevel, out disableItemList);
                        preSendValue = txtValue.Text;
                    }
                    else if (selectedIOControlModel.ValueTable.Count() == 1)
                    {
                        // A single-entry item always sends ValueTable[0], whatever the text holds.
                        // A non-integer text still throws in int.Parse and ends in the general
                        // catch, which stops the session.
                        int index = int.Parse(txtValue.Text);
                        var v = selectedIOControlModel.ValueTable[0];
                        err = ioControlAccess.Msg_Tx_IOControl(a5Item, selectedIOControlModel.ParameterID, "03", null, v, out SecurityLevel, out disableItemList);
                        preSendValue = v;
                    }
                    else
                    {
                        // The text holds the 1-based trackbar position, so "3" sends
                        // ValueTable[2].
                        int index = int.Parse(txtValue.Text);
                        var v = selectedIOControlModel.ValueTable[index - 1];
                        err = ioControlAccess.Msg_Tx_IOControl(a5Item, selectedIOControlModel.ParameterID, "03", null, v, out SecurityLevel, out disableItemList);
                        preSendValue = v;
                    }
                    // CheckErrorContain stops the session and shows the message itself, so only
                    // the value is cleared here.
                    if (!CheckErrorContain(err))
                    {
                        preSendValue = string.Empty;
                        return false;
                    }
                    string ecu = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
                    // Each string returned by the library is sent through GALBERAHexa, and any
                    // empty or failed reply ends the session.
                    foreach (var item in disableItemList)
                    {
                        var galberaResult = VDSCore.MiddleWare.GALBERAHexa(VDSCenter.Vehicle.OperationFamily.Name, ecu, item, true, false);
                        if (!CheckGALBERAHexaResult(galberaResult))
                        {
                            preSendValue = string.Empty;
                            return false;
                        }
                    }
                }
                catch (NegativeResponseException)
                {
                    StopIoControl(false);
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    return false;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.StackTrace);
                    StopIoControl(false);
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    return false;
                }
            }
            StartReadParameter();
            Log.result = "Success";
            // The success record carries no actionFlag, unlike the begin and end records.
            var a = new { dateTime = Log.dateTime, actionName = Log.actionName, Subfunction = Log.Subfunction, vehicleType = Log.vehicleType, vdsModel = Log.vdsModel, ecuname = Log.ecuname, vin = Log.vin, result = Log.result };
            LogP.LogWrite(JsonConvert.SerializeObject(a));
            return true;
        }
        /// <summary>
        /// Treats an empty reply string or a nonzero result as failure, then stops the session and
        /// shows the IO control error box. Callers only need to return false afterwards.
        /// </summary>
        private bool CheckGALBERAHexaResult(GALBERAHexaResult galberaHexaResult)
        {
            if (string.IsNullOrEmpty(galberaHexaResult.hexaString) ||
                  galberaHexaResult.galberaResult != 0)
            {
                StopIoControl(false);
                MiddleWareHelper.IOControlsErrorMessageBox();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Logs the return code, stops the session and shows the error box whenever the library
        /// reports an error. Callers return false right after.
        /// </summary>
        private bool CheckErrorContain(SYMELOR.Support.Error.ErrorContain errorContain)
        {
            if (errorContain.ErrorOccurred)
            {
                _logger.Error(errorContain.ReturnCode.ToString() + " " + errorContain.ToString());
                StopIoControl(false);
                MiddleWareHelper.IOControlsErrorMessageBox();
                return false;
            }
            if (errorContain.ErrorOccurred)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// In range mode the thumb position p in 0..100 gives value = Min + p × (Max − Min) / 100;
        /// with Min 0, Max 200 and p 25 the box shows 50. The box follows the thumb, left-aligned
        /// below the midpoint and right-aligned above it. In enumerated mode the box just shows the
        /// position.
        /// </summary>
        private void tkbMain_Scroll(object sender, EventArgs e)
        {

            if (txtValue.Visible)
            {
                decimal trackRange = tkbMain.Maximum - tkbMain.Minimum;
                decimal valueOffset = ((tkbMain.Value - tkbMain.Minimum)) * (selectedIOControlModel.MaxValue_Num - selectedIOControlModel.MinValue_Num) / trackRange;
                lblValue.Text = (selectedIOControlModel.MinValue_Num + valueOffset).ToString();
                txtValue.Text = (selectedIOControlModel.MinValue_Num + valueOffset).ToString();
                // The midpoint is (100 − 0) / 2 = 50. Below it the box's left edge sits at
                // lblStart.Left + 484 × p / 100 for the default label spacing, e.g. 424 for p 25.
                if (tkbMain.Value < (tkbMain.Maximum - tkbMain.Minimum) / 2)
                {
                    txtValue.Left = (int)(lblStart.Left + (lblEnd.Left - lblStart.Left) * (decimal)tkbMain.Value / (tkbMain.Maximum - tkbMain.Minimum));
                    txtValue.TextAlign = HorizontalAlignment.Left;
                }

                else
                {
                    // Above the midpoint the box is centred on the thumb and then nudged left one
                    // pixel at a time until its right edge is no further right than lblEnd's right
                    // edge.
                    txtValue.Left = (int)(lblStart.Left + (lblEnd.Left - lblStart.Left) * (decimal)tkbMain.Value / (tkbMain.Maximum - tkbMain.Minimum)) - txtValue.Width / 2;
                    while (txtValue.Left + txtValue.Width > lblEnd.Left + lblEnd.Width)
                    {
                        txtValue.Left = txtValue.Left - 1;
                    }
                    txtValue.TextAlign = HorizontalAlignment.Right;
                }


            }
            else
            {
                txtValue.Text = tkbMain.Value.ToString();
            }
        }

        /// <summary>
        /// Shared by lblStart, lblEnd and every dynamic label. It does nothing unless a session has
        /// enabled the trackbar. The label's Tag is looked up in ValueTable and the thumb moved to
        /// Minimum + index, e.g. index 2 to position 3, which sends ValueTable[2]. A tag not found
        /// leaves the thumb where it is, and the current position is sent.
        /// </summary>
        private void lblStart_Click(object sender, EventArgs e)
        {
            if (!tkbMain.Enabled)
            {
                return;
            }
            if (selectedIOControlModel.ValueTable != null && selectedIOControlModel.ValueTable.Count() > 0)
            {
                if (sender is Label)
                {
                    string tag = (sender as Label).Tag.ToString();
                    int index = selectedIOControlModel.ValueTable.IndexOf(tag);
                    if (index > -1)
                    {
                        tkbMain.Value = tkbMain.Minimum + index;
                    }
                    tkbMain_Scroll(sender, e);
                    SendIoControlCmd();

                }

            }
        }

        /// <summary>
        /// Only in range mode: the click's X is mapped onto 0..100, allowing 12 pixels of margin at
        /// each end of the track. With width 520 a click at X 260 gives (260 − 12) × 100 / 496 =
        /// 50. Results outside the range leave the thumb unchanged.
        /// </summary>
        private void tkbMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (selectedIOControlModel.ValueTable == null || selectedIOControlModel.ValueTable.Count() == 0)
            {
                decimal valueOffset = (e.X - 12) * (tkbMain.Maximum - tkbMain.Minimum);
                valueOffset = valueOffset / (tkbMain.Width - 24);
                int sliderValue = tkbMain.Minimum + (int)valueOffset;//sliderValue为自定义滑块当前的值

                //使自定义滑块值正常显示
                if (sliderValue >= tkbMain.Minimum && sliderValue <= tkbMain.Maximum)
                    tkbMain.Value = sliderValue;

                tkbMain_Scroll(sender, e);
            }
        }

        /// <summary>
        /// Sends when the item has an empty value table, and sends again when the text differs from
        /// the last sent text. A release that did not change the value therefore sends nothing for
        /// an enumerated item.
        /// </summary>
        private void tkbMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectedIOControlModel.ValueTable != null && selectedIOControlModel.ValueTable.Count() == 0)
            {
                SendIoControlCmd();
            }
            if (lastSendData != txtValue.Text)
            {
                SendIoControlCmd();
            }
        }

        /// <summary>
        /// On Enter the text is parsed, with 0 used if parsing fails. The value is clamped into the
        /// item's range, converted to the nearest trackbar step and rewritten from that step before
        /// sending. With range 0..200, typing 73 gives step 37 (36.5 + 0.5 truncated) and the box
        /// then shows 74.
        /// </summary>
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (!tkbMain.Enabled)
            {
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                decimal value = 0;
                decimal.TryParse(txtValue.Text, out value);
                {
                    if (value < selectedIOControlModel.MinValue_Num)
                    {
                        value = selectedIOControlModel.MinValue_Num;
                    }
                    else if (value > selectedIOControlModel.MaxValue_Num)
                    {
                        value = selectedIOControlModel.MaxValue_Num;
                    }
                }
                tkbMain.Value = (int)((value - selectedIOControlModel.MinValue_Num) * (tkbMain.Maximum - tkbMain.Minimum) / (selectedIOControlModel.MaxValue_Num - selectedIOControlModel.MinValue_Num) + 0.5m);
                tkbMain_Scroll(sender, e);
                SendIoControlCmd();
            }
        }

        /// <summary>
        /// The title is set first from the family name. A reload happens only when the family or
        /// action ECU name differs from the last load, so hiding and reshowing the page for the
        /// same ECU keeps the current selection. tempFamily and preECU are updated before SetData,
        /// which needs tempFamily.
        /// </summary>
        private void UcIOControl_VisibleChanged(object sender, EventArgs e)
        {
            //左上角的label
            if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.OperationFamily != null)
            {
                if (VDSCenter.Vehicle.OperationFamily.Name == "EMS")
                {
                    this.SetTitle("ECM>" + VdsString.GetVdsString(257));
                }
                else if (VDSCenter.Vehicle.OperationFamily.Name == "ABS" && VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    this.SetTitle("SCS/ABS>" + VdsString.GetVdsString(313));
                }
                else
                {
                    this.SetTitle(VDSCenter.Vehicle.OperationFamily.Name + ">" + VdsString.GetVdsString(257));
                }
            }
            else
            {
                return;
            }

            if (VDSCenter.Vehicle == null || VDSCenter.Vehicle.OperationFamily == null || VDSCenter.Vehicle.OperationFamily.ActionEcu == null)
            {
                return;
            }
            if (tempFamily != null && preECU != null && tempFamily.Name == VDSCenter.Vehicle.OperationFamily.Name && preECU.Name == VDSCenter.Vehicle.OperationFamily.ActionEcu.Name)
            {
                return;
            }

            lblInfo.Text = "";
            this.groupBox1.Text = "";
            selectedIOControlModel = null;
            tempFamily = VDSCenter.Vehicle.OperationFamily;
            preECU = VDSCenter.Vehicle.OperationFamily.ActionEcu;
            ResetLable();
            SetData();
        }

        /// <summary>
        /// The timer is stopped before reading so a slow exchange cannot overlap the next tick. It
        /// restarts only if the read succeeded; on failure ReadParameter has already stopped the
        /// session.
        /// </summary>
        private void timParameter_Tick(object sender, EventArgs e)
        {
            PauseReadParameter();
            if (ReadParameter())
            {
                StartReadParameter();
            }
        }

        /// <summary>
        /// Under the lock it builds read requests for ReadParameterIDs, sends each returned string
        /// through GALBERAHexa and decodes each reply with Msg_Rx_ReadData. Non-empty values are
        /// translated through a6Item and written into the feedback grid. Any error or exception
        /// stops the session and returns false.
        /// </summary>
        private bool ReadParameter()
        {
            string SecurityLevel = "";
            lock (lockObject)
            {
                try
                {
                    string ecu = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
                    Collection<string> disableItemList = new Collection<string>();
                    var err = dataAccess.Msg_Tx_ReadData(a5Item, ReadParameterIDs, out disableItemList, out SecurityLevel);
                    if (!CheckErrorContain(err))
                    {
                        return false;
                    }
                    foreach (string item in disableItemList)
                    {
                        Collection<SYMELOR.Application.Interface.ParameterValue> CoListFiles = new Collection<ParameterValue>();
                        var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(VDSCenter.Vehicle.OperationFamily.Name, ecu, item, true, false);
                        if (string.IsNullOrEmpty(galberaHexaResult.hexaString) || galberaHexaResult.galberaResult != 0)
                        {
                            _logger.Error($"{err.ReturnCode} {err.ToString()}");
                            StopIoControl(false);
                            MiddleWareHelper.IOControlsErrorMessageBox();
                            return false;
                        }
                        Collection<string> strCollection = new Collection<string>();
                        strCollection.Add(galberaHexaResult.hexaString);
                        err = dataAccess.Msg_Rx_ReadData(a5Item, strCollection, ReadParameterIDs, out CoListFiles);
                        if (!CheckErrorContain(err))
                        {
                            return false;
                        }
                        foreach (var p in CoListFiles)
                        {
                            if (!string.IsNullOrEmpty(p.Value))
                            {
                                p.Value = VDS.A5_A5Utils.A6Api.Req_Translation(a6Item, p.Value);
                                SetRealValue(p.ParameterID, p.Value);
                            }
                        }
                    }
                }
                catch
                (Exception ex)
                {
                    _logger.Error(ex.StackTrace);
                    StopIoControl(false);
                    MiddleWareHelper.IOControlsErrorMessageBox();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Restores the main form's start button and the item lists and blocks value input. The
        /// start button belongs to the main form, so it is changed through ThreadSafetyUIHelper.
        /// </summary>
        private void EnableControls()
        {
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonIOStartA5, true);
            ThreadSafetyUIHelper.ChangeControlText(VDSCenter.VDSForm.vdsButtonIOStartA5, VdsString.GetVdsString(205));
            tkbMain.Enabled = false;
            tvwLeft.Enabled = true;
            dgvLeft.Enabled = true;
            txtValue.Enabled = false;
            TabLogicJumpHelper.UILogicOfDiagnosisAndOBD(true);
        }
        /// <summary>
        /// Only the button text changes here, and its enabled state is left as it was. The lists
        /// are locked so the selected item cannot change while a session is active.
        /// </summary>
        private void DisEnableControls()
        {
            ThreadSafetyUIHelper.ChangeControlText(VDSCenter.VDSForm.vdsButtonIOStartA5, VdsString.GetVdsString(180));
            tkbMain.Enabled = true;
            tvwLeft.Enabled = false;
            dgvLeft.Enabled = false;
            txtValue.Enabled = true;
            TabLogicJumpHelper.UILogicOfDiagnosisAndOBD(false);
        }
        /// <summary>
        /// Called before every exchange that uses lockObject, so timer ticks do not pile up behind
        /// it.
        /// </summary>
        private void PauseReadParameter()
        {
            timParameter.Stop();
            timParameter.Enabled = false;
        }
        /// <summary>
        /// Does nothing when no session is running or there is nothing to poll.
        /// </summary>
        private void StartReadParameter()
        {
            if (!IsIoCntrolRunning)
            {
                return;
            }
            if (ReadParameterIDs.Count == 0)
            {
                return;
            }
            timParameter.Start();
            timParameter.Enabled = true;
        }

        /// <summary>
        /// Lets callers check for a selected item before calling StartIoControl, SendIoControlCmd
        /// or StopIoControl, which read the selected item without checking.
        /// </summary>
        public bool IoSelected()
        {
            if (selectedIOControlModel == null)
            {
                return false;
            }
            return true;
        }

        private IContainer components = null;

        /// <summary>
        /// timParameter was created with the components container, so it is disposed here along
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the selection, trackbar, label click, Enter key and visibility
        /// handlers, and sets the poll timer to a 200 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabLeft = new System.Windows.Forms.TabControl();
            this.tapAll = new System.Windows.Forms.TabPage();
            this.dgvLeft = new System.Windows.Forms.DataGridView();
            this.dgvcLableL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tapGroup = new System.Windows.Forms.TabPage();
            this.tvwLeft = new System.Windows.Forms.TreeView();
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvRight = new System.Windows.Forms.DataGridView();
            this.dgvcLabelFieldR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcValueField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.tkbMain = new System.Windows.Forms.TrackBar();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblStartValue = new System.Windows.Forms.Label();
            this.lblEndValue = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.timParameter = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabLeft.SuspendLayout();
            this.tapAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLeft)).BeginInit();
            this.tapGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbMain)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLeft
            // 
            this.tabLeft.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabLeft.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tabLeft.Controls.Add(this.tapAll);
            this.tabLeft.Controls.Add(this.tapGroup);
            this.tabLeft.Location = new System.Drawing.Point(10, 33);
            this.tabLeft.Name = "tabLeft";
            this.tabLeft.SelectedIndex = 0;
            this.tabLeft.Size = new System.Drawing.Size(280, 507);
            this.tabLeft.TabIndex = 0;
            // 
            // tapAll
            // 
            this.tapAll.Controls.Add(this.dgvLeft);
            this.tapAll.Location = new System.Drawing.Point(4, 4);
            this.tapAll.Name = "tapAll";
            this.tapAll.Padding = new System.Windows.Forms.Padding(3);
            this.tapAll.Size = new System.Drawing.Size(272, 482);
            this.tapAll.TabIndex = 0;
            this.tapAll.Text = "全部";
            this.tapAll.UseVisualStyleBackColor = true;
            // 
            // dgvLeft
            // 
            this.dgvLeft.AllowUserToAddRows = false;
            this.dgvLeft.AllowUserToDeleteRows = false;
            this.dgvLeft.AllowUserToResizeRows = false;
            this.dgvLeft.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLeft.BackgroundColor = System.Drawing.Color.White;
            this.dgvLeft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLeft.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcLableL});
            this.dgvLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLeft.Location = new System.Drawing.Point(3, 3);
            this.dgvLeft.MultiSelect = false;
            this.dgvLeft.Name = "dgvLeft";
            this.dgvLeft.ReadOnly = true;
            this.dgvLeft.RowHeadersVisible = false;
            this.dgvLeft.RowTemplate.Height = 23;
            this.dgvLeft.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLeft.Size = new System.Drawing.Size(266, 476);
            this.dgvLeft.TabIndex = 2;
            this.dgvLeft.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLeft_CellClick);
            // 
            // dgvcLableL
            // 
            this.dgvcLableL.DataPropertyName = "labelField";
            this.dgvcLableL.HeaderText = "显示项";
            this.dgvcLableL.Name = "dgvcLableL";
            this.dgvcLableL.ReadOnly = true;
            // 
            // tapGroup
            // 
            this.tapGroup.Controls.Add(this.tvwLeft);
            this.tapGroup.Location = new System.Drawing.Point(4, 4);
            this.tapGroup.Name = "tapGroup";
            this.tapGroup.Padding = new System.Windows.Forms.Padding(3);
            this.tapGroup.Size = new System.Drawing.Size(272, 482);
            this.tapGroup.TabIndex = 1;
            this.tapGroup.Text = "分组";
            this.tapGroup.UseVisualStyleBackColor = true;
            // 
            // tvwLeft
            // 
            this.tvwLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwLeft.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.tvwLeft.ItemHeight = 20;
            this.tvwLeft.Location = new System.Drawing.Point(3, 3);
            this.tvwLeft.Name = "tvwLeft";
            this.tvwLeft.Size = new System.Drawing.Size(266, 475);
            this.tvwLeft.TabIndex = 1;
            this.tvwLeft.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwLeft_AfterSelect);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblTitle.Location = new System.Drawing.Point(7, 7);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(122, 21);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "TCM>强制输出";
            // 
            // dgvRight
            // 
            this.dgvRight.AllowUserToAddRows = false;
            this.dgvRight.AllowUserToDeleteRows = false;
            this.dgvRight.AllowUserToResizeRows = false;
            this.dgvRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvRight.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRight.BackgroundColor = System.Drawing.Color.White;
            this.dgvRight.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRight.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcLabelFieldR,
            this.dgvcValueField,
            this.dgvcUnit});
            this.dgvRight.Location = new System.Drawing.Point(296, 344);
            this.dgvRight.Name = "dgvRight";
            this.dgvRight.ReadOnly = true;
            this.dgvRight.RowHeadersVisible = false;
            this.dgvRight.RowTemplate.Height = 23;
            this.dgvRight.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRight.Size = new System.Drawing.Size(520, 174);
            this.dgvRight.TabIndex = 5;
            // 
            // dgvcLabelFieldR
            // 
            this.dgvcLabelFieldR.DataPropertyName = "labelField";
            this.dgvcLabelFieldR.FillWeight = 96.70051F;
            this.dgvcLabelFieldR.HeaderText = "项目";
            this.dgvcLabelFieldR.Name = "dgvcLabelFieldR";
            this.dgvcLabelFieldR.ReadOnly = true;
            // 
            // dgvcValueField
            // 
            this.dgvcValueField.DataPropertyName = "valueField";
            this.dgvcValueField.FillWeight = 40F;
            this.dgvcValueField.HeaderText = "数值";
            this.dgvcValueField.Name = "dgvcValueField";
            this.dgvcValueField.ReadOnly = true;
            // 
            // dgvcUnit
            // 
            this.dgvcUnit.DataPropertyName = "unitField";
            this.dgvcUnit.FillWeight = 40F;
            this.dgvcUnit.HeaderText = "单位";
            this.dgvcUnit.Name = "dgvcUnit";
            this.dgvcUnit.ReadOnly = true;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblInfo.Location = new System.Drawing.Point(27, 33);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(7);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(106, 21);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "左前车门打开";
            // 
            // btnStart
            // 
            this.btnStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnStart.Location = new System.Drawing.Point(729, 484);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 7;
            this.btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = true;
            // 
            // tkbMain
            // 
            this.tkbMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tkbMain.Location = new System.Drawing.Point(296, 293);
            this.tkbMain.Name = "tkbMain";
            this.tkbMain.Size = new System.Drawing.Size(520, 45);
            this.tkbMain.TabIndex = 8;
            this.tkbMain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkbMain.Scroll += new System.EventHandler(this.tkbMain_Scroll);
            this.tkbMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkbMain_MouseDown);
            this.tkbMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tkbMain_MouseUp);
            // 
            // lblStart
            // 
            this.lblStart.Font = new System.Drawing.Font("宋体", 12F);
            this.lblStart.Location = new System.Drawing.Point(303, 40);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(24, 250);
            this.lblStart.TabIndex = 9;
            this.lblStart.Text = "关";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblStart.Click += new System.EventHandler(this.lblStart_Click);
            // 
            // lblEnd
            // 
            this.lblEnd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblEnd.Font = new System.Drawing.Font("宋体", 12F);
            this.lblEnd.Location = new System.Drawing.Point(787, 40);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(24, 250);
            this.lblEnd.TabIndex = 10;
            this.lblEnd.Text = "开";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblEnd.Click += new System.EventHandler(this.lblStart_Click);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.lblValue.Location = new System.Drawing.Point(520, 141);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(44, 12);
            this.lblValue.TabIndex = 11;
            this.lblValue.Text = "当前值";
            // 
            // lblStartValue
            // 
            this.lblStartValue.AutoSize = true;
            this.lblStartValue.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblStartValue.Location = new System.Drawing.Point(305, 242);
            this.lblStartValue.Name = "lblStartValue";
            this.lblStartValue.Size = new System.Drawing.Size(56, 16);
            this.lblStartValue.TabIndex = 12;
            this.lblStartValue.Text = "开始值";
            this.lblStartValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEndValue
            // 
            this.lblEndValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblEndValue.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblEndValue.Location = new System.Drawing.Point(522, 242);
            this.lblEndValue.Name = "lblEndValue";
            this.lblEndValue.Size = new System.Drawing.Size(282, 16);
            this.lblEndValue.TabIndex = 13;
            this.lblEndValue.Text = "结束值";
            this.lblEndValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(524, 157);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(53, 21);
            this.txtValue.TabIndex = 14;
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            // 
            // timParameter
            // 
            this.timParameter.Interval = 200;
            this.timParameter.Tick += new System.EventHandler(this.timParameter_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.lblInfo);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.groupBox1.Location = new System.Drawing.Point(308, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 71);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "左前车门打开";
            // 
            // UcIOControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblEndValue);
            this.Controls.Add(this.lblStartValue);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.tkbMain);
            this.Controls.Add(this.dgvRight);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tabLeft);
            this.Controls.Add(this.btnStart);
            this.Name = "UcIOControl";
            this.Size = new System.Drawing.Size(819, 540);
            this.VisibleChanged += new System.EventHandler(this.UcIOControl_VisibleChanged);
            this.tabLeft.ResumeLayout(false);
            this.tapAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLeft)).EndInit();
            this.tapGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbMain)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabLeft;
        private System.Windows.Forms.TabPage tapAll;
        private System.Windows.Forms.TabPage tapGroup;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TreeView tvwLeft;
        private System.Windows.Forms.DataGridView dgvLeft;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcLableL;
        private System.Windows.Forms.DataGridView dgvRight;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TrackBar tkbMain;
        /// <summary>
        /// Also serves as the size and top template for the dynamic tick labels and as the left
        /// anchor for their spacing.
        /// </summary>
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblStartValue;
        private System.Windows.Forms.Label lblEndValue;
        private System.Windows.Forms.TextBox txtValue;
        /// <summary>
        /// A WinForms timer, so its ticks run on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcLabelFieldR;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcValueField;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcUnit;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
