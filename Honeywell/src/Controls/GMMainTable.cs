/*
 * A user control that stacks a header table, a scrolling content table and a two-label info bar in
 * one column, and keeps the content table's columns lined up under the header's. Column layout
 * flows one way. Styles set through ColumnStyles go to the header. adjustColumnWidth then reads
 * the header's measured widths back into the content table as styles. It reruns whenever the
 * client size changes or the control becomes visible. Row selections in the content table are
 * passed out through RowSelectedRaiser, and a designer class exposes the content table for editing
 * at design time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using VDS.Ctrls;

namespace VDS.Common.Ctrls
{

    [Designer(typeof(MyDesigner))]
    public partial class VDSTable : UserControl
    {
        private TableItem tableTitle;
        private List<ColumnStyle> columnStyles;
        private bool showTopRound = true;
        private bool showBottomRound = true;

        public delegate void OnClickEventHandler(int seletedRow);

        public event OnClickEventHandler RowSelectedRaiser;
        
        public VDSTable()
        {
            InitializeComponent();
            // The header gets a bold copy of its designer font; the content table keeps the
            // regular weight.
            this.tHeader.Font = new System.Drawing.Font(this.tHeader.Font, System.Drawing.FontStyle.Bold); 
            this.tHeader.ExcessContextDisplay = ExcessContextDisplay.Tooltip;
        }

        public TableItem TableTitle
        {
            set 
            { 
                this.tableTitle = value;

                // Assigning null stores null but leaves the header's earlier items on screen.
                if (this.tableTitle != null)
                {
                    // The header shows exactly one item, the title, so it is wrapped in a
                    // one-element list for setItems.
                    List<TableItem> list = new List<TableItem>();
                    list.Add(this.tableTitle);
                    this.Header.setItems(list);
                }

            }
            get
            {
                return this.tableTitle;
            }
        }

        public List<ColumnStyle> ColumnStyles
        {
            set 
            { 
                columnStyles = value;
                // Clearing first means that assigning null leaves the header with no styles and a
                // ColumnCount of 0.
                this.Header.ColumnStyles.Clear();
                if (columnStyles != null)
                {
                    foreach (ColumnStyle item in columnStyles)
                    {
                        this.Header.ColumnStyles.Add(item);
                    }
                }

                this.Header.ColumnCount = this.Header.ColumnStyles.Count;
                // The content table is realigned at once, so its columns follow the new header
                // layout without waiting for a resize.
                adjustColumnWidth();
            }
            get
            {
                return this.columnStyles;
            }
        }

        public bool ShowHeader 
        {
            set 
            {
                if (value == true)
                {
                    // Row 0 of tlpMain holds the header, and 33 matches the designer height; the
                    // getter treats any height above zero as shown.
                    this.tlpMain.RowStyles[0].Height = 33;
                }
                else
                {
                    this.tlpMain.RowStyles[0].Height = 0;
                }
            }

            get
            {
                return this.tlpMain.RowStyles[0].Height > 0;
            }
        }

        public bool ShowInfoBar
        {
            set
            {
                if (value == true)
                {
                    // Row 2 of tlpMain holds the info bar with the hint and count labels.
                    this.tlpMain.RowStyles[2].Height = 33;
                }
                else
                {
                    this.tlpMain.RowStyles[2].Height = 0;
                }
            }

            get
            {
                return this.tlpMain.RowStyles[2].Height > 0;
            }
        }

        public bool ShowTopRound
        {
            set { showTopRound = value; }
            get { return showTopRound; }
        }

        public bool ShowBottomRound
        {
            set {showBottomRound=value;}
            get { return showBottomRound; }
        }

        public MyTable Table 
        {
            get { return this.tContent; }
        }

        public MyTable Header
        {
            get { return this.tHeader; }
        }

        #region private methods

        private void GMMainTable_ClientSizeChanged(object sender, EventArgs e)
        {
            adjustColumnWidth();
        }

        /// <summary>
        /// Every header column except the last gets a fixed pixel width in the content table, and
        /// the last takes the 100 percent remainder. For example, header widths {320, 319} give
        /// Absolute 320 then Percent 100. An empty width array yields just the single Percent
        /// style.
        /// </summary>
        private void adjustColumnWidth()
        {
            this.Table.ColumnStyles.Clear();
            int[] columnWidths = this.Header.GetColumnWidths();
            for (int i = 0; i < columnWidths.Length - 1; i++)
            {
                this.Table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, columnWidths[i]));
            }
            this.Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // The count comes from the header's style count, not from the number of widths read.
            this.Table.ColumnCount = this.Header.ColumnStyles.Count;
        }


        #endregion

        #region table data

        public string HintInfo
        {
            set
            {
                this.labelHint.Text = value;
            }
        }

        public string DtcInfo
        {
            set
            {
                this.labelDTCCount.Text = value;
            }
        }

        #endregion

        #region events

        private void myTableTable_RowSelectedRaiser(int selectedRow)
        {
            // The content table's row index is forwarded unchanged; with no subscriber, the
            // selection is dropped.
            if (this.RowSelectedRaiser != null)
            {
                this.RowSelectedRaiser(selectedRow);
            }
        }
        #endregion

        private void GMMainTable_VisibleChanged(object sender, EventArgs e)
        {
            // Realigns only when the control is shown, not when it is hidden.
            if (this.Visible)
            {
                adjustColumnWidth();
            }
        }
    }

    /// <summary>
    /// Attached through the Designer attribute on VDSTable. It registers the inner content table
    /// for design-mode editing under the name "GMTable".
    /// </summary>
    class MyDesigner : ControlDesigner
    {
        private VDSTable MyControl;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            this.MyControl = (VDSTable)component;
            EnableDesignMode(MyControl.Table, "GMTable");
        }
    }
}
