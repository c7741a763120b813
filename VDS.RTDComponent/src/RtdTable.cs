/*
 * Defines a table control built on MyTable that starts with three percentage-sized columns and
 * carries a list of TableItem objects plus a string-keyed lookup of them. Both collections are
 * plain settable properties that nothing here fills or reads, so callers own their contents.
 * ReSizeTable can later reset the columns to equal percentages.
 */
using VDS.Ctrls;

using System.Collections.Generic;
using System.Windows.Forms;

namespace VDS.RTDComponent
{
    internal class RtdTable : MyTable
    {
        private List<TableItem> tableview;

        /// <summary>
        /// The setter replaces the whole dictionary reference rather than merging entries.
        /// </summary>
        private Dictionary<string, TableItem> allTableItem;

        private System.ComponentModel.IContainer components;

        public List<VDS.Ctrls.TableItem> Tableview
        {
            get
            {
                return tableview;
            }
            set
            {
                tableview = value;
            }
        }
        public Dictionary<string, VDS.Ctrls.TableItem> AllTableItem
        {
            get
            {
                return allTableItem;
            }
            set
            {
                allTableItem = value;
            }
        }

        public RtdTable()
        {
            // The percentages sum to 100, so the columns split the table width 55:35:10 and keep
            // that ratio when the table resizes.
            ColumnStyles.Add(CreateColumnStyle(55));
            ColumnStyles.Add(CreateColumnStyle(35));
            ColumnStyles.Add(CreateColumnStyle(10));
            setHScroll(false);

            InitializeComponent();
        }
        private ColumnStyle CreateColumnStyle(int width)
        {
            return new ColumnStyle() { SizeType = SizeType.Percent, Width = width };
        }
        /// <summary>
        /// Registers the control with the given container and runs designer setup only; unlike the
        /// parameterless constructor it adds no column styles.
        /// </summary>
        public RtdTable(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        /// <summary>
        /// Only Absolute and Percent styles change, each to 33 percent, so the default 55/35/10
        /// layout becomes 33/33/33. AutoSize columns keep their style, and with no columns nothing
        /// changes.
        /// </summary>
        public void ReSizeTable()
        {
            if (ColumnCount > 0)
            {
                int columnCount = ColumnCount;
                int columnWidth = Width / columnCount;

                foreach (System.Windows.Forms.ColumnStyle style in ColumnStyles)
                {
                    if (style.SizeType == System.Windows.Forms.SizeType.Absolute || style.SizeType == System.Windows.Forms.SizeType.Percent)
                    {
                        style.SizeType = System.Windows.Forms.SizeType.Percent;
                        style.Width = 33;
                    }
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // RtdTable
            //
            ResumeLayout(false);

        }
        #endregion

    }
}
