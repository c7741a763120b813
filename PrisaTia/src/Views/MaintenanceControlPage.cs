using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using PrisaTia.BindingData;
using PrisaTia.Common;
using PrisaTia.Entitys.VDS_ZNZD_01;
using PrisaTia.Views.DetailForms;

namespace PrisaTia.Views
{
    /// <summary>
    /// The guided repair page: the next steps and the repairs the service proposes for the chosen
    /// faults. The technician answers a step (a test result or a repair's state), which is sent
    /// with the earlier answers to refine the proposal, and opens a repair's details. A repair
    /// reported fixed offers to end the diagnosis.
    /// </summary>
    public class MaintenanceControlPage : UserControl
    {
        /// <summary>The answers given in this diagnosis, sent with each new answer.</summary>
        public static List<operation> tempOperations = new List<operation>();

        private readonly Label lMainDiagnosis = new Label { Dock = DockStyle.Top, Height = 30 };
        private readonly DataGridView dgvRecommended = NewGrid("dgvRecommended");
        private readonly DataGridView dgvRepair = NewGrid("dgvRepair");
        private readonly ComboBox cbValue = new ComboBox { Name = "cbValue", DropDownStyle = ComboBoxStyle.DropDownList, Width = 260, DisplayMember = "description" };
        private readonly Button btnConfirm = new Button { Name = "btnConfirm", Text = "确认", Width = 100 };
        private readonly Button btnDetail = new Button { Name = "btnDetail", Text = "详情", Width = 100 };
        // The main window ends the diagnosis from these two.
        private readonly SimpleButton simpleButton1 = new SimpleButton { Name = "simpleButton1", Text = "结束诊断", Width = 100 };
        private readonly SimpleButton simpleButtonClose = new SimpleButton { Name = "simpleButtonClose", Text = "关闭", Width = 100 };
        private string selectedGuid;

        public MaintenanceControlPage()
        {
            var grids = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 2, ColumnCount = 1 };
            grids.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            grids.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            grids.Controls.Add(dgvRecommended, 0, 0);
            grids.Controls.Add(dgvRepair, 0, 1);
            var actions = new LayoutControl { Dock = DockStyle.Bottom, Height = 40 };
            actions.Controls.AddRange(new Control[] { cbValue, btnConfirm, btnDetail, simpleButton1, simpleButtonClose });
            if (GardetraMainPageBindingData.closeMessageForm == null)
            {
                GardetraMainPageBindingData.closeMessageForm = new CloseMessageForm();
            }
            Controls.Add(grids);
            Controls.Add(actions);
            Controls.Add(lMainDiagnosis);
            dgvRecommended.SelectionChanged += (s, e) => Select(dgvRecommended);
            dgvRepair.SelectionChanged += (s, e) => Select(dgvRepair);
            btnConfirm.Click += (s, e) => Confirm();
            btnDetail.Click += (s, e) => ShowDetail();
        }

        private static DataGridView NewGrid(string name)
        {
            return new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        }

        /// <summary>
        /// Starts the diagnosis of the chosen faults and shows what the service proposes.
        /// </summary>
        public void InitDataSource(string diagnosisList, string mainDiagnosis)
        {
            tempOperations.Clear();
            MainFauliListBindingData.operationList.Clear();
            lMainDiagnosis.Text = mainDiagnosis;
            CommonFactory.actionLogicMgr.VDS_ZNZD_01(diagnosisList, mainDiagnosis);
            Bind();
        }

        private void Bind()
        {
            dgvRecommended.DataSource = GardetraMainPageBindingData.recommendedList;
            dgvRepair.DataSource = GardetraMainPageBindingData.repairOperationList;
            foreach (DataGridView grid in new[] { dgvRecommended, dgvRepair })
            {
                if (grid.Columns.Contains("GUID"))
                {
                    grid.Columns["GUID"].Visible = false;
                }
            }
            selectedGuid = null;
            cbValue.DataSource = null;
        }

        private void Select(DataGridView grid)
        {
            if (grid.CurrentRow?.DataBoundItem is DataRowView row && row.Row.Table.Columns.Contains("GUID"))
            {
                SelectRow(row["GUID"].ToString());
            }
        }

        /// <summary>
        /// Offers the answers of the row with this GUID.
        /// </summary>
        private void SelectRow(string guid)
        {
            selectedGuid = guid;
            cbValue.DataSource = GardetraMainPageBindingData.comboxListValue.TryGetValue(guid, out List<operation> values) ? values.ToList() : null;
            cbValue.DisplayMember = "description";
        }

        /// <summary>
        /// Sends the chosen answer with the earlier ones (an answer replaces the earlier one of the
        /// same row) and shows the refined proposal.
        /// </summary>
        private void Confirm()
        {
            if (!(cbValue.SelectedItem is operation answer))
            {
                return;
            }
            tempOperations.RemoveAll(o => o.GUID == answer.GUID);
            tempOperations.Add(answer);
            CommonFactory.actionLogicMgr.VDS_ZNZD_02(answer.GUID, tempOperations);
            MainFauliListBindingData.operationList[answer.GUID] = answer;
            Bind();
            if (answer.key == GardetraMainPageBindingData.caOperationList.FirstOrDefault(c => c.GUID == answer.GUID)?.caKey && answer.value == "1")
            {
                GardetraMainPageBindingData.closeMessageForm.ShowDialog(this);
            }
        }

        private void ShowDetail()
        {
            if (selectedGuid != null && CommonFactory.actionLogicMgr.VDS_MXYM_01(selectedGuid, null))
            {
                using (var detail = new DetailForm())
                {
                    detail.ShowDialog(this);
                }
            }
        }
    }
}
