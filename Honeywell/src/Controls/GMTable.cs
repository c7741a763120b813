/*
 * Shows a list of TableItem rows in a table layout panel and handles their selection and tooltips.
 * The item list holds the data. initRows turns it into row styles of fixed pixel height. The
 * CellPaint handler fills each cell's background by selection and row parity, then drawCell draws
 * the cell's text. A row's height is myRowHeight times the item's LineNumber. AdjustMultiline
 * measures LineNumber when it is 0, and both resize handlers reset it to 0 before rebuilding.
 * Clicks and mouse moves walk the layout's row heights and column widths to find the cell under
 * the cursor. Between BeginUpdate and EndUpdate, initRows returns at once, so a batch of changes
 * rebuilds the rows only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace VDS.Ctrls
{
    public partial class MyTable : MyTableLayoutPanel
    {
        /// <summary>
        /// Carries the selected index after the header offset has been removed, so with a header
        /// the first data row is reported as 0.
        /// </summary>
        public delegate void OnClickEventHandler(int seletedRow);

        /// <summary>
        /// Raised only by a click in single-select mode, and even when the clicked row was already
        /// selected; multi-select clicks never raise it.
        /// </summary>
        public event OnClickEventHandler RowSelectedRaiser;

        /// <summary>
        /// Item i is drawn in layout row i and looked up by layout row on click and mouse move, so
        /// with a header the header's own item sits at index 0.
        /// </summary>
        private List<TableItem> tableItems = new List<TableItem>();
        /// <summary>
        /// When true, layout row 0 is painted as the header, and stored selection indexes are one
        /// less than the layout row they highlight.
        /// </summary>
        private bool myShowHeader;
        private bool myShowSeperator = true;
        /// <summary>
        /// Pixel height of one text line. initRows multiplies it by each item's LineNumber, and
        /// AdjustMultiline may overwrite it with 25, 26 or 27 while measuring.
        /// </summary>
        private int myRowHeight = 25;

        private Color myBackColorHeader = Color.FromArgb(160, 190, 208);
        private Color myBackColorOddRow = Color.White;
        private Color myBackColorEvenRow = Color.FromArgb(220, 220, 220);
        private Color myBackColorSelected = Color.FromArgb(101, 143, 167);
        private bool selectEnable = false;
        private bool multiSelectEnable = false;
        /// <summary>
        /// Anchor row for Shift-click range selection; -1 means there is no anchor, and the next
        /// Shift-click then acts like a plain click.
        /// </summary>
        private int lastMultiIndex = -1;
        /// <summary>
        /// Single-select index in item terms (header excluded); -1 means no row is selected.
        /// </summary>
        private int selectedIndex = -1;
        //多选
        private List<int> selectedIndexs = new List<int>();

        /// <summary>
        /// Total pixel height of the row styles built by initRows; the DisplayRectangle override
        /// reports it as the content height.
        /// </summary>
        public int myDisplayHeight;

        /// <summary>
        /// While true, initRows returns without doing anything; only BeginUpdate sets it and only
        /// EndUpdate clears it.
        /// </summary>
        private bool isUpdating = false;

        // 超过宽度文本显示方式
        private ExcessContextDisplay excessContextDisplay;

        public MyTable()
        {
            InitializeComponent();
        }
        public void setHScroll(bool visible)
        {
            this.HScroll = visible;
        }
        /// <summary>
        /// Null is ignored. The item is attached, but the row layout is not rebuilt here; the new
        /// row appears the next time initRows runs, for example after EndUpdate, setItems or a
        /// resize.
        /// </summary>
        public void addItem(TableItem item)
        {
            if (item == null)
            {
                return;
            }
            this.tableItems.Add(item);
            item.ParentTable = this;
        }
        public void addItemWithoutRefresh(TableItem item)
        {
            if (item == null)
            {
                return;
            }
            this.tableItems.Add(item);
            item.ParentTable = this;
        }
        /// <summary>
        /// ParentTable is cleared before the item leaves the list. A selection index that now
        /// points past the end is only dropped on the next initRows.
        /// </summary>
        public void removeItem(TableItem item)
        {
            if (item == null)
            {
                return;
            }
            item.ParentTable = null;
            this.tableItems.Remove(item);
        }
        /// <summary>
        /// Null is ignored. Items in the argument that are not in the table still get their
        /// ParentTable cleared, because List.Remove on them simply returns false.
        /// </summary>
        public void removeItems(List<TableItem> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (TableItem item in items)
            {
                item.ParentTable = null;
                this.tableItems.Remove(item);
            }
        }
        /// <summary>
        /// The index is not range-checked here, so the List indexer throws
        /// ArgumentOutOfRangeException for an index outside the list.
        /// </summary>
        public void removeItem(int index)
        {
            this.tableItems[index].ParentTable = null;
            this.tableItems.RemoveAt(index);
        }
        /// <summary>
        /// Calling initRows with an empty list leaves only filler rows, and it also resets the
        /// selection, because it clears any index when the item count is 0.
        /// </summary>
        public void Clear()
        {
            foreach (TableItem item in this.tableItems)
            {
                item.ParentTable = null;
            }
            this.tableItems.Clear();
            initRows();
        }
        /// <summary>
        /// Returns null outside the list instead of throwing; the click and mouse-move handlers
        /// rely on this to ignore filler rows and the space below the last item.
        /// </summary>
        public TableItem getItem(int index)
        {
            if (index < 0 || index >= this.tableItems.Count)
            {
                return null;
            }
            return this.tableItems[index];
        }
        /// <summary>
        /// Null is ignored. The items are copied one by one into the internal list, so later edits
        /// to the caller's list do not reach the table; the rows are then rebuilt.
        /// </summary>
        public void setItems(List<TableItem> items)
        {
            if (items == null)
            {
                return;
            }
            this.tableItems.Clear();
            foreach (TableItem item in items)
            {
                this.tableItems.Add(item);
                item.ParentTable = this;

            }
            initRows();
        }

        /// <summary>
        /// Appends after the existing items and rebuilds the rows once for the whole batch; null is
        /// ignored.
        /// </summary>
        public void addItems(List<TableItem> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (TableItem item in items)
            {
                this.tableItems.Add(item);
                item.ParentTable = this;
            }
            initRows();
        }

        /// <summary>
        /// Returns the live internal list, so changes made through it skip the ParentTable
        /// bookkeeping and are not laid out until initRows runs.
        /// </summary>
        public List<TableItem> getItems()
        {
            return this.tableItems;
        }

        /// <summary>
        /// The base paint runs first, and the column separators are drawn over the result. One line
        /// is drawn after each column except the last, at the running sum of widths. For example,
        /// widths 100, 50 and 80 give lines at x = 100 and x = 150, running down to
        /// DisplayRectangle.Height, which is myDisplayHeight.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.Flush();
            base.OnPaint(pe);
            if (!myShowSeperator)
            {
                return;
            }
            int[] columnWidths = GetColumnWidths();
            int width = 0;
            for (int i = 0; i < ColumnCount - 1; ++i)
            {
                width += columnWidths[i];
                pe.Graphics.DrawLine(Pens.LightGray, width, 0, width, DisplayRectangle.Height);
            }
        }

        #region 属性

        /// <summary>
        /// A plain field setter: changing it neither repaints nor rebuilds rows, so the new header
        /// mode shows on the next paint.
        /// </summary>
        public bool MyShowHeader
        {
            get { return this.myShowHeader; }
            set { this.myShowHeader = value; }
        }

        /// <summary>
        /// Read at the start of OnPaint; when false, only the base paint runs and no column lines
        /// are drawn.
        /// </summary>
        public bool MyShowSeperator
        {
            get { return this.myShowSeperator; }
            set { this.myShowSeperator = value; }
        }

        /// <summary>
        /// Takes effect the next time initRows builds row styles; AdjustMultiline can also
        /// overwrite the stored value.
        /// </summary>
        public int MyRowHeight
        {
            get { return this.myRowHeight; }
            set { this.myRowHeight = value; }
        }

        public Color MyBackColorHeader
        {
            get { return this.myBackColorHeader; }
            set { this.myBackColorHeader = value; }
        }

        public Color MyBackColorOddRow
        {
            get { return this.myBackColorOddRow; }
            set { this.myBackColorOddRow = value; }
        }

        public Color MyBackColorEvenRow
        {
            get { return this.myBackColorEvenRow; }
            set { this.myBackColorEvenRow = value; }
        }
        public Color MyBackColorSelected
        {
            get
            {
                return this.myBackColorSelected;
            }
            set
            {
                this.myBackColorSelected = value;
            }
        }

        /// <summary>
        /// When false, the click handler ignores every click, so no selection changes and
        /// RowSelectedRaiser is never raised.
        /// </summary>
        public bool SelectEnable
        {
            get
            {
                return this.selectEnable;
            }
            set
            {
                this.selectEnable = value;
            }
        }
        /// <summary>
        /// Chooses between selectedIndexs and selectedIndex in painting, in clicks and in the range
        /// trimming done by initRows; switching modes leaves the other mode's stored selection
        /// untouched.
        /// </summary>
        public bool MultiSelectEnable
        {
            get
            {
                return this.multiSelectEnable;
            }
            set
            {
                this.multiSelectEnable = value;
            }
        }

        #endregion 属性

        /// <summary>
        /// Four cases, by multi-select and header. Striping is set so the first data row always
        /// gets the odd-row color. With a header, data starts at layout row 1, an odd row. Without
        /// one, it starts at row 0, an even row. The cell's text is drawn after the fill.
        /// </summary>
        private void MyTable_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (this.multiSelectEnable)
            {
                if (this.myShowHeader)
                {
                    // Layout row 0 is the header whenever myShowHeader is set, regardless of
                    // selection.
                    if (e.Row == 0)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorHeader))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else if (this.selectedIndexs.Contains(e.Row - 1))
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorSelected))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else if (e.Row % 2 == 1)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorOddRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorEvenRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                }
                else
                {
                    // Without a header, layout rows and selection indexes match one to one, so the
                    // row is looked up directly.
                    if (selectedIndexs.Contains(e.Row))
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorSelected))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else if (e.Row % 2 == 0)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorOddRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorEvenRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                }
            }
            else
            {
                // Single-select painting mirrors the multi-select case, but compares against
                // selectedIndex alone, shifted by one when a header is shown.
                if (this.myShowHeader)
                {
                    if (e.Row == 0)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorHeader))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else if (e.Row == this.selectedIndex + 1)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorHeader))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else if (e.Row % 2 == 1)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorOddRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorEvenRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                }
                else
                {
                    if (e.Row == this.selectedIndex)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorSelected))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else if (e.Row % 2 == 0)
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorOddRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(this.myBackColorEvenRow))
                        {
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                        }
                    }
                }
            }

            //绘制Cell单元格文本
            drawCell(sender, e);
        }

        /// <summary>
        /// Layout rows past the end of tableItems, which are the filler rows added by initRows,
        /// fall through and get only their background.
        /// </summary>
        private void drawCell(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Row < tableItems.Count && e.Row >= 0)
            {
                //match the number of rows
                TableItem item = tableItems[e.Row];

                string text = item.getText(e.Column);
                // A ↲ marker requests an explicit break. When one is present after the first
                // character, existing newline sequences become spaces and each ↲ becomes a
                // newline. A text whose only ↲ is at position 0 is left unchanged.
                if (text != null && text.LastIndexOf("↲") > 0)
                {
                    text = text.Replace(Environment.NewLine, " ");
                    text = text.Replace('↲', '\n');
                }
                if (item.getType(e.Column) == TableItemType.Text)
                {
                    // Centers one font line vertically in a single row height; for a row height of
                    // 25 and a font height of 21, (25 - 21 + 1) / 2 gives 2 pixels.
                    int myOffsetY = (myRowHeight - this.Font.Height + 1) / 2;
                    SizeF stringsize = e.Graphics.MeasureString(text, this.Font);
                    // A text as wide as the cell or wider is stored as that column's tip, which
                    // MouseMove then shows as the tooltip.
                    if (stringsize.Width >= e.CellBounds.Width)
                    {
                        item.setTip(e.Column, text);
                    }
                    int myOffsetX = 4;
                    ContentAlignment cellTextAlign = item.TextAlign;
                    // A per-column attribute overrides the item's TextAlign only when its
                    // BTextAlign flag is set.
                    if (item.GetItemAttr(e.Column) != null && item.GetItemAttr(e.Column).BTextAlign)
                    {
                        cellTextAlign = item.GetItemAttr(e.Column).TextAlignment;
                    }
                    switch (cellTextAlign)
                    {
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            // Centered text: a 100-pixel cell and 60-pixel text give an offset of
                            // (100 - 60) / 2 = 20.
                            myOffsetX = (e.CellBounds.Width - (int)stringsize.Width) / 2;
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            // Right-aligned text keeps the 4-pixel padding on the right: a
                            // 100-pixel cell and 60-pixel text give (100 - 60) - 4 = 36.
                            myOffsetX = (e.CellBounds.Width - (int)stringsize.Width) - myOffsetX;
                            break;
                        default:
                            break;
                    }
                    // Text wider than the cell would give a negative offset, so it is pulled back
                    // to start at the left padding.
                    if (myOffsetX < 4)
                    {
                        myOffsetX = 4;
                    }

                    // Turns selectedIndex into a layout row by adding 1 when a header is shown; -1
                    // stays -1, so no row matches.
                    int currentDisplayRow = this.selectedIndex;

                    //绘制Cell单元格文本
                    if (myShowHeader && currentDisplayRow >= 0)
                        currentDisplayRow += 1;
                    // Clips to the cell minus its left offset and 4 pixels on the right, so
                    // overlong text is cut at the cell edge instead of spilling into the next
                    // column.
                    e.Graphics.SetClip(new Rectangle(e.CellBounds.X + myOffsetX, e.CellBounds.Y,
                        e.CellBounds.Width - myOffsetX - 4, e.CellBounds.Height));

                    // Estimates wrapped lines from the measured width over the usable width (cell
                    // width minus 8); text 250 pixels wide in a 108-pixel cell gives 250 / 100 + 1
                    // = 3 lines.
                    int lineCount = (int)stringsize.Width / (e.CellBounds.Width - 8) + 1;
                    if (e.Row == currentDisplayRow)
                    {
                        // A single line, null or empty text is drawn in one call at the computed
                        // offsets; the selected row uses a white brush.
                        if (lineCount == 1 || text == null || text == "")
                            e.Graphics.DrawString(text, this.Font, Brushes.White,
                                                    e.CellBounds.X + myOffsetX, e.CellBounds.Y + myOffsetY);
                        else
                        {
                            // Multi-line text is laid out in the cell minus its offsets. The width
                            // shrinks by 3.5 times the left offset, 14 pixels for the default 4.
                            // The height loses the top offset on both sides.
                            var rect = Rectangle.Round(e.CellBounds);
                            rect.X += myOffsetX;
                            rect.Y += myOffsetY;
                            rect.Width = rect.Width - (int)(3.5 * myOffsetX);
                            rect.Height = rect.Height - 2 * myOffsetY;
                            var option = new StringFormat();
                            // A line gap of 3 pixels is added between wrapped lines, as
                            // WordwrapMultiLineDisplay applies it.
                            this.WordwrapMultiLineDisplay(e.Graphics, text, option, rect, this.Font, Brushes.Black
                            , 3);
                        }
                    }
                    else
                    {
                        if (lineCount == 1 || text == null || text == "")
                            e.Graphics.DrawString(text, this.Font, Brushes.Black,
                                                    e.CellBounds.X + myOffsetX, e.CellBounds.Y + myOffsetY);
                        else
                        {
                            var rect = Rectangle.Round(e.CellBounds);
                            rect.X += myOffsetX;
                            rect.Y += myOffsetY;
                            rect.Width = rect.Width - (int)(3.5 * myOffsetX);
                            rect.Height = rect.Height - 2 * myOffsetY;
                            var option = new StringFormat();
                            this.WordwrapMultiLineDisplay(e.Graphics, text, option, rect, this.Font, Brushes.Black
                            , 3);
                        }
                    }
                    // The clip set for this cell would otherwise stay on the Graphics and limit
                    // any later drawing done with it.
                    e.Graphics.ResetClip();
                }
                else if (item.getType(e.Column) == TableItemType.Icon)
                {
                    //绘制Cell单元格图标
                    System.Drawing.Image image = null;
                    if (image == null)
                    {
                        return;
                    }
                    SizeF stringsize = (SizeF)image.Size;

                    int myOffsetY = Math.Max((int)(myRowHeight - stringsize.Height + 1) / 2, 0);
                    int myOffsetX = 1;
                    switch (item.IconAlign)
                    {
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            myOffsetX = (e.CellBounds.Width - (int)stringsize.Width) / 2;
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            myOffsetX = (e.CellBounds.Width - (int)stringsize.Width) - myOffsetY;
                            break;
                        default:
                            break;
                    }
                    if (myOffsetY < 1)
                    {
                        myOffsetY = 1;
                    }

                    e.Graphics.DrawImage(image, e.CellBounds.X + myOffsetX, e.CellBounds.Y + myOffsetY);
                }
            }
        }

        /// <summary>
        /// There is no nesting count: a single EndUpdate ends any number of BeginUpdate calls.
        /// </summary>
        public void BeginUpdate()
        {
            this.isUpdating = true;
        }

        /// <summary>
        /// Clears the flag before calling initRows, which would otherwise return at once and leave
        /// the layout stale.
        /// </summary>
        public void EndUpdate()
        {
            this.isUpdating = false;
            initRows();
        }

        /// <summary>
        /// Measures line counts, builds one fixed-height style per item, and pads the styles with
        /// filler rows down to the control's height. It then swaps in the new styles under
        /// suspended layout, drops selection indexes past the last item and repaints.
        /// </summary>
        public void initRows()
        {
            if (this.isUpdating)
            {
                return;
            }
            // Reading Handle creates the window handle if it does not exist yet. Text is measured
            // with the static measurefont rather than this.Font.
            AdjustMultiline(Graphics.FromHwnd(this.Handle), measurefont);

            int totalPixels = 0;
            List<RowStyle> rowStyles = new List<RowStyle>();
            foreach (TableItem item in this.tableItems)
            {
                // Row height is myRowHeight times the item's LineNumber: 25 times 3 lines gives a
                // 75-pixel row.
                rowStyles.Add(new RowStyle(SizeType.Absolute, myRowHeight * item.LineNumber));
                totalPixels += myRowHeight * item.LineNumber;
            }


            // Filler rows fill the rest of the control. Example: height 110, items 50 pixels, row
            // height 25. Two full rows bring the total to 100. The last 10 pixels then become a
            // Percent 100 row, with the total set to 110. With Tag "Config", a full 25-pixel row
            // is added instead, for a total of 125.
            while (totalPixels < this.Height)
            {
                if (this.Height - totalPixels >= myRowHeight)
                {
                    rowStyles.Add(new RowStyle(SizeType.Absolute, myRowHeight));
                    totalPixels += myRowHeight;
                    continue;
                }

                // Tag is compared with the string "Config" through Equals, so only a Tag equal to
                // that string gets the full-height final row.
                if (this.Tag != null && this.Tag.Equals("Config"))
                {
                    rowStyles.Add(new RowStyle(SizeType.Absolute, myRowHeight));
                    totalPixels += myRowHeight;
                    break;
                }

                rowStyles.Add(new RowStyle(SizeType.Percent, 100));
                totalPixels = this.Height;
                break;
            }

            // When the items alone are taller than the control, no filler is added and this
            // exceeds Height. DisplayRectangle then reports the taller content, which lets the
            // panel scroll.
            myDisplayHeight = totalPixels;

            // Suspending layout keeps the clear and the adds from triggering a relayout after each
            // change to RowStyles.
            this.SuspendLayout();
            RowStyles.Clear();
            foreach (RowStyle style in rowStyles)
            {
                RowStyles.Add(style);
            }
            // Set after the styles so the row count matches the new style list, and before the
            // layout resumes: Mono paints the table within that layout (its scroll bars update it).
            RowCount = RowStyles.Count;
            this.ResumeLayout();

            //若当前选中行无效（即行数小于当前选中），则取消选中
            if (multiSelectEnable)
            {
                //多选
                List<int> selectedIndexsTemp = new List<int>();
                // The loop runs over a copy, because removing from selectedIndexs while
                // enumerating it would throw InvalidOperationException.
                selectedIndexsTemp.AddRange(this.selectedIndexs);
                foreach (int index in selectedIndexsTemp)
                {
                    // Indexes past the last item are dropped; with 3 items, an index of 3 or more
                    // is removed.
                    if (this.tableItems.Count == 0 || index > this.tableItems.Count - 1)
                    {
                        selectedIndexs.Remove(index);
                    }
                }

                // An anchor past the end would make a later Shift-click select rows that no longer
                // exist, so it is reset.
                if (this.tableItems.Count == 0 || this.lastMultiIndex > this.tableItems.Count - 1)
                {
                    this.lastMultiIndex = -1;
                }
            }
            else
            {
                // A selection past the end becomes -1, so no row is highlighted after items are
                // removed.
                if (this.tableItems.Count == 0 || this.selectedIndex > this.tableItems.Count - 1)
                {
                    this.selectedIndex = -1;
                }
            }

            // Invalidate asks for a repaint so the new row styles and the trimmed selection are
            // drawn.
            Invalidate();
        }

        /// <summary>
        /// Column widths may change with the client size, so every LineNumber is reset to 0 and
        /// AdjustMultiline measures each item again before the rows are rebuilt.
        /// </summary>
        private void MyTable_ClientSizeChanged(object sender, EventArgs e)
        {
            foreach (TableItem item in this.tableItems)
            {
                item.LineNumber = 0;
            }
            initRows();
        }
        #region 属性
        /// <summary>
        /// Exposes the Shift-click anchor; setting it changes where the next Shift-click range
        /// starts.
        /// </summary>
        public int LastMultiIndex
        {
            get
            {
                return this.lastMultiIndex;
            }
            set
            {
                this.lastMultiIndex = value;
            }
        }
        /// <summary>
        /// Finds the clicked layout row by subtracting each row height from the y offset within the
        /// content. With heights 25, 50 and 25, y = 60 goes to 35 at row 1, and 35 &lt;= 50 stops
        /// there. A click exactly on a boundary counts as the upper row.
        /// </summary>
        private void MyTable_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.selectEnable)
            {
                int y = e.Y - this.DisplayRectangle.Y;
                int[] rowHeights = GetRowHeights();
                int rowIndex = 0;
                foreach (var rowHeight in rowHeights)
                {
                    if (y <= rowHeight)
                    {
                        break;
                    }
                    y -= rowHeight;
                    rowIndex++;
                }
                // Clicks on filler rows, below the last row or on an item whose SelectAble is
                // false change nothing.
                TableItem item = this.getItem(rowIndex);
                if (item == null || !item.SelectAble)
                {
                    return;
                }
                // Converts the layout row to an item-based index. Clicking a selectable header
                // item therefore gives -1, which clears the single selection.
                if (myShowHeader)
                {
                    rowIndex--;
                }
                if (!this.multiSelectEnable)
                {
                    // The index is stored and reported even when it equals the current selection,
                    // so handlers can see repeated clicks on the same row.
                    selectedIndex = rowIndex;
                    if (RowSelectedRaiser != null)
                    {
                        RowSelectedRaiser(selectedIndex);
                    }
                }
                else
                {
                    // A Ctrl-click toggles the row. Removing a row clears the anchor, and adding
                    // one makes it the anchor for a later Shift-click.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        Console.WriteLine("Keys.Control pressed.");
                        if (this.selectedIndexs.Contains(rowIndex))
                        {
                            this.selectedIndexs.Remove(rowIndex);
                            this.lastMultiIndex = -1;
                        }
                        else
                        {
                            this.selectedIndexs.Add(rowIndex);
                            this.lastMultiIndex = rowIndex;
                        }
                    }
                    else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        Console.WriteLine("Keys.Shift pressed.");
                        // With no anchor, a Shift-click selects just this row and makes it the
                        // anchor, like a plain click.
                        if (this.lastMultiIndex == -1)
                        {
                            //选中第一个
                            this.selectedIndexs.Clear();
                            this.selectedIndexs.Add(rowIndex);
                            this.lastMultiIndex = rowIndex;
                        }
                        else
                        {
                            // The range is inclusive at both ends and the anchor stays put. With
                            // anchor 2, clicking 5 selects 2 to 5; a later Shift-click on 0
                            // selects 0 to 2.
                            int startIndex = Math.Min(this.lastMultiIndex, rowIndex);
                            int endIndex = Math.Max(this.lastMultiIndex, rowIndex);
                            this.selectedIndexs.Clear();
                            for (int i = startIndex; i <= endIndex; i++)
                            {
                                this.selectedIndexs.Add(i);
                            }
                        }
                    }
                    else
                    {
                        // A plain click replaces the whole selection with this row and makes it
                        // the new anchor.
                        this.selectedIndexs.Clear();
                        this.selectedIndexs.Add(rowIndex);
                        this.lastMultiIndex = rowIndex;
                    }
                }
                // Only repaints. Multi-select changes raise no event, so callers read
                // SelectedIndexs themselves.
                Invalidate();
            }
        }
        #endregion
        /// <summary>
        /// The setter neither repaints nor checks the range; the new value shows on the next paint
        /// and is trimmed only by initRows.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
            }
        }
        /// <summary>
        /// The getter returns the live list. The setter keeps the caller's list itself, so the
        /// caller's later edits to it change the selection directly.
        /// </summary>
        public List<int> SelectedIndexs
        {
            get
            {
                return selectedIndexs;
            }
            set
            {
                selectedIndexs = value;
            }
        }
        /// <summary>
        /// Does the same as the client-size handler, so one resize can rebuild the rows twice when
        /// both events fire.
        /// </summary>
        private void MyTable_SizeChanged(object sender, EventArgs e)
        {
            foreach (TableItem item in this.tableItems)
            {
                item.LineNumber = 0;
            }
            initRows();
        }


        /// <summary>
        /// Reports myDisplayHeight as the content height, so scrolling follows the rows built by
        /// initRows rather than the control's own height.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;

                rect.Height = myDisplayHeight;

                // When the content is taller than the control and a vertical scroll bar is shown,
                // the width drops by the scroll bar's width plus one pixel, so columns are not
                // laid out under the bar.
                if (rect.Height > this.Height && this.VScroll)
                {
                    rect.Width = this.Width - 1 - SystemInformation.VerticalScrollBarWidth;
                }

                return rect;
            }
        }

        //鼠标移动时附加工具显示(Tooltip)
        private void MyTable_MouseMove(object sender, MouseEventArgs e)
        {
            // Uses the same row walk as the click handler, then a matching walk over column widths
            // to find the column under the cursor.
            int rowX = e.X;
            int rowY = e.Y;
            //根据当前鼠标Y的位置计算属于第几行
            int y = rowY - this.DisplayRectangle.Y;
            int[] rowHeights = GetRowHeights();
            int rowIndex = 0;
            foreach (var rowHeight in rowHeights)
            {
                if (y <= rowHeight)
                {
                    break;
                }
                y -= rowHeight;
                rowIndex++;
            }
            TableItem item = getItem(rowIndex);
            if (item == null || !item.SelectAble)
            {
                // Outside any selectable item, every tooltip is removed, so no stale tip stays
                // over filler rows.
                this.toolTip.RemoveAll();
                return;
            }
            int[] columnWidths = GetColumnWidths();
            //根据当前鼠标X的位置计算属于第几列
            int x = rowX - this.DisplayRectangle.X;
            int columnIndex = 0;
            foreach (var columnWidth in columnWidths)
            {
                if (x <= columnWidth)
                {
                    break;
                }
                x -= columnWidth;
                columnIndex++;
            }
            //存在行列中有无消息内容的情况，tooltip进行更改
            if (this.toolTip.GetToolTip(this) != item.getTip(columnIndex))
            {
                // The tips are compared first, so SetToolTip is called only when the cell under
                // the cursor carries a different tip from the one already set.
                toolTip.SetToolTip(this, item.getTip(columnIndex));
            }
        }

        /// <summary>
        /// Tooltip forces every item to a single line. Any other value makes AdjustMultiline
        /// measure line counts. Either way, it applies at the next initRows.
        /// </summary>
        public ExcessContextDisplay ExcessContextDisplay
        {
            get
            {
                return excessContextDisplay;
            }

            set
            {
                excessContextDisplay = value;
            }
        }

        /// <summary>
        /// In Tooltip mode, every item's LineNumber is set to 1 on each call. Otherwise only items
        /// whose LineNumber is 0 are measured, so stored counts persist until a resize resets them.
        /// </summary>
        private void AdjustMultiline(Graphics gc, Font font)
        {
            if (this.ExcessContextDisplay == ExcessContextDisplay.Tooltip)
            {
                foreach (TableItem item in this.tableItems)
                {
                    item.LineNumber = 1;
                }
                return;
            }
            else
            {
                // Uses the column widths of the current layout, so line counts depend on the
                // widths at the time initRows runs.
                int[] columnWidths = GetColumnWidths();
                foreach (TableItem item in this.tableItems)
                {
                    if (item.LineNumber == 0)
                    {
                        int maxNumber = 1;
                        for (int i = 0; i < columnWidths.Length; i++)
                        {
                            // Only non-icon columns are measured. Null or empty text leaves
                            // maxNumber at its starting value of 1.
                            if (item.getType(i) != TableItemType.Icon)
                            {
                                string text = item.getText(i);
                                if (text != null && text != "")
                                {
                                    SizeF stringsize = gc.MeasureString(text, font);
                                    int count = 0;
                                    if (columnWidths[i] == 0)
                                    {
                                        // A zero-width column can't be measured, so it counts as
                                        // a single line.
                                        count = 1;
                                    }
                                    else
                                    {
                                        // Environment.NewLine sequences become spaces. The line
                                        // count below therefore comes only from any other line
                                        // breaks left in the text.
                                        text = text.Replace(Environment.NewLine, " ");
                                        //多行记录
                                        string resultTxt;
                                        // The number of lines SplitIntoLines returns becomes this
                                        // column's count, and the text it returns is written back
                                        // into the item.
                                        List<string> lineRows = SplitIntoLines(text, font, columnWidths[i] - 4, out resultTxt);
                                        item.setText(i, resultTxt);
                                        count = lineRows.Count;
                                        // With ↲ markers, the count is the number of segments,
                                        // plus the width over column width for each segment at
                                        // least as wide as the column. For a 100-pixel column,
                                        // segments of 50 and 230 pixels give 2 + 2 = 4.
                                        if (text.LastIndexOf("↲") > 0)
                                        {
                                            text = text.Replace(Environment.NewLine, " ");
                                            string[] texts = text.Split('↲');
                                            count = texts.Length;
                                            //这里需要针对每行的字符数再次进行判断
                                            for (int j = 0; j < texts.Length; j++)
                                            {
                                                var segment = texts[j];
                                                var segmentSize = gc.MeasureString(segment, this.Font);
                                                if (segmentSize.Width >= (double)columnWidths[i])
                                                {
                                                    count += (int)((double)segmentSize.Width / columnWidths[i]);
                                                }
                                            }
                                            // The total count also sets myRowHeight for the whole
                                            // table: 25 below 8, 26 from 8 to 70, and 27 from 71.
                                            // The last item measured in this way decides the
                                            // value.
                                            if (count < 8)
                                            {
                                                this.myRowHeight = 25;
                                            }
                                            else if (count >= 8 && count < 71)
                                            {
                                                this.myRowHeight = 26;
                                            }
                                            else if (count >= 71)
                                            {
                                                this.myRowHeight = 27;
                                            }
                                        }
                                    }
                                    // An item's line count is the largest count among its columns,
                                    // so the tallest cell sets the row height.
                                    if (count > maxNumber)
                                    {
                                        maxNumber = count;
                                    }
                                }
                            }
                        }
                        // Stored so later calls skip this item until a resize resets LineNumber to
                        // 0.
                        item.LineNumber = maxNumber;
                    }
                }
            }
        }
        /// <summary>
        /// The result comes only from the line breaks in txt. StringReader.ReadLine splits at
        /// carriage return, line feed or both together, and a break at the very end adds no extra
        /// line. lineTxt is returned as txt was passed in.
        /// </summary>
        private List<string> SplitIntoLines(string txt, Font font, float columnWidth, out string lineTxt)
        {
            List<string> LinesResult = new List<string>();
            lineTxt = txt;
            using (TextReader sr = new StringReader(lineTxt))
            {
                while (true)
                {
                    var str = sr.ReadLine();
                    if (str == null) break;
                    LinesResult.Add(str);
                }
            }
            return LinesResult;
        }
        /// <summary>
        /// Returns -1 when any argument is null, -2 when the bound is narrower than the font size,
        /// and 0 when nothing is left after removing line breaks. Otherwise it returns the number
        /// of rows drawn.
        /// </summary>
        private int MultiLineDisplay(Graphics gfx, string str, StringFormat sf, RectangleF bound
                                    , Font font, Brush brush, int lineGap)
        {
            if (gfx == null || str == null || sf == null || font == null || brush == null)
                return -1;

            if (bound.Width < font.Size) //剩余的长度不足显示下一个字符，则取消操作
                return -2;
            //去除回车重新排列
            string mstring = "";
            foreach (char t in str)
            {
                if (t != '\r' && t != '\n')
                    mstring = mstring + t;
            }
            if (mstring.Length == 0)
                return 0;
            //记录文本切分后的结果
            List<string> lines = new List<string>();
            //利用StringInfo拆分unicode文本
            System.Globalization.StringInfo strInfo = new System.Globalization.StringInfo(mstring);
            int rowStart = 0;
            List<string> rows = new List<string>();
            for (int i = 0; i < strInfo.LengthInTextElements; i++)
            {
                // When the elements from rowStart up to i - 1 are wider than the bound, the row
                // ends before element i - 1. Scanning then restarts with that element as the first
                // of the next row.
                if (gfx.MeasureString(strInfo.SubstringByTextElements(rowStart, i - rowStart), font).Width >
                    bound.Width)
                {
                    //换行
                    rows.Add(strInfo.SubstringByTextElements(rowStart, i - rowStart - 1));
                    rowStart = i - 1;
                    i--;
                    continue;
                }
                if (i == strInfo.LengthInTextElements - 1)
                    rows.Add(strInfo.SubstringByTextElements(rowStart));
            }
            for (int i = 0; i < rows.Count; i++)
            {
                System.Globalization.StringInfo vsi = new System.Globalization.StringInfo(rows[i]);
                SizeF sz = gfx.MeasureString(rows[i], font);
                var locX = bound.X;
                // Row i is drawn at bound.Y + lineGap × (i - 1) + rowHeight × i. With a gap of 3
                // and 20-pixel rows, rows start at Y - 3, Y + 20 and Y + 43.
                var locy = bound.Y + lineGap * (i - 1) + sz.Height * i;
                var szX = sz.Width;
                var szy = sz.Height;
                RectangleF location = new RectangleF(locX, locy, szX, szy);
                gfx.DrawString(vsi.String, font, brush, location.Location, sf);
            }
            return rows.Count;
        }

        //编写自动换行
        private int WordwrapMultiLineDisplay(Graphics gfx, string str, StringFormat sf, RectangleF bound
                                   , Font font, Brush brush, int lineGap)
        {
            if (gfx == null || str == null || sf == null || font == null || brush == null)
                return -1;
            if (bound.Width < font.Size) //剩余的长度不足显示下一个字符，则取消操作
                return -2;
            //去除回车重新排列
            StringBuilder sb = new StringBuilder();
            foreach (char t in str)
            {
                if (t != '\r' && t != '\n')
                {
                    sb.Append(t);
                }
            }
            if (sb.Length == 0)
                return 0;
            string mstring = sb.ToString();
            //记录文本切分后的结果
            List<string> lines = new List<string>();
            // Lines are split from the original str, not from the text with breaks removed, so
            // explicit breaks in the caller's text decide the lines drawn.
            using (TextReader sr = new StringReader(str))
            {
                while (true)
                {
                    var strText = sr.ReadLine();
                    if (strText == null)
                    {
                        break;
                    }
                    lines.Add(strText);
                }
            }
            int bPoint = 0;
            ArrayList mrects = new ArrayList(mstring.Length);
            for (int i = 0; i < lines.Count; i++)
            {
                int pc = lines[i].Length;
                // One character range is measured for each line: all its characters, or 31 when
                // the line is longer than 32. That gives one measured rectangle per line.
                System.Drawing.CharacterRange[] ranges = {
                                                            new System.Drawing.CharacterRange(0,pc>32?31:pc)
                                                         };
                sf.SetMeasurableCharacterRanges(ranges);
                RectangleF rf = new RectangleF(bound.X, bound.Y, float.MaxValue, bound.Height);
                Region[] regions = gfx.MeasureCharacterRanges(lines[i], font, rf, sf);
                //mrect[0] --> 此行左上角
                float dx = 0;
                if (i > 0)
                    dx = ((RectangleF)mrects[bPoint - 1]).Right - ((RectangleF)mrects[0]).Left;
                for (int k = 0; k < regions.Length; k++)
                {
                    mrects.Add(regions[k].GetBounds(gfx));
                    if (i > 0)
                        ((RectangleF)mrects[bPoint]).Offset(dx, 0); //排列到第二行右边
                    bPoint++;
                }
            }

            //删除大小为0的文本
            for (int i = 1; i < mrects.Count; i++)
            {
                RectangleF ri = (RectangleF)mrects[i];
                if (ri.Width < 1 || ri.Height < 1)
                {
                    mrects.RemoveAt(i);
                    mstring = mstring.Remove(i, 1);
                    i--;
                }
            }

            // Moves each rectangle down by its own height times its position, so line i sits about
            // i row heights below the first.
            for (int i = 1; i < mrects.Count; i++)
            {
                RectangleF rect = (RectangleF)mrects[i];
                rect.Offset(0, rect.Height * (i));
                mrects[i] = rect;
            }
            List<PointF> lpb = new List<PointF>();
            List<string> lstr = new List<string>();
            int index = 0;
            for (int i = 0; i < mrects.Count; i++)
            {
                if (i == 0)
                {
                    lpb.Add(((RectangleF)mrects[0]).Location);//第一行
                }
                else if (((RectangleF)mrects[i]).Top - ((RectangleF)mrects[i - 1]).Top > 2)
                {
                    lpb.Add(((RectangleF)mrects[i]).Location); //每行开始计入
                    lstr.Add(mstring.Substring(index, i - index));
                    index = i;//第二行开始
                }
                if (i + 1 == mrects.Count)
                {
                    lstr.Add(mstring.Substring(index, i - index + 1));
                }
            }
            // The segments built above are replaced by the lines split from str, so each recorded
            // position draws one of those lines.
            lstr.Clear();
            foreach (string item in lines)
            {
                lstr.Add(item);
            }

            for (int i = 0; i < lpb.Count; i++)
            {
                float left = lpb[i].X;
                float top = lpb[i].Y + (lineGap * (i + 1));
                gfx.DrawString(lstr[i], font, brush, left, top);
            }
            return lpb.Count;
        }

        /// <summary>
        /// Lays out the text, with its line breaks removed, character by character inside the bound
        /// and returns the top-left point of each row. It returns null for a null argument, for a
        /// bound narrower than the font size and for text that is empty after the breaks are
        /// removed.
        /// </summary>
        private List<PointF> CalculateRows(Graphics gfx, string str, StringFormat sf, RectangleF bound,
                                    Font font, Brush brush, int lineGap)
        {
            if (gfx == null || str == null || sf == null || font == null || brush == null)
                return null;

            if (bound.Width < font.Size) //剩余的长度不足显示下一个字符，则取消操作
                return null;
            string mstring = "";
            foreach (char t in str)
            {
                if (t != '\r' && t != '\n')
                    mstring = mstring + t;
            }
            if (mstring.Length == 0)
                return null;
            List<string> lines = new List<string>();
            // The text is measured in chunks of up to 32 characters; a 70-character text gives
            // chunks of 32, 32 and 6.
            for (int i = 0; i < mstring.Length; i += 32)
            {
                if (i + 32 >= mstring.Length)
                    lines.Add(mstring.Substring(i));
                else
                    lines.Add(mstring.Substring(i, 32));
            }
            var mrects = new ArrayList(mstring.Length);
            int bPoint = 0; //before point
            for (int i = 0; i < lines.Count; i++)
            {
                CharacterRange[] ranges = new CharacterRange[lines[i].Length];
                for (int z = 0; z < ranges.Length; z++)
                    ranges[z] = new CharacterRange(z, 1);
                sf.SetMeasurableCharacterRanges(ranges);
                RectangleF rf = new RectangleF(bound.X, bound.Y, float.MaxValue, bound.Height);
                Region[] regions = gfx.MeasureCharacterRanges(lines[i], font, rf, sf);
                //mrect[0] --> 此行左上角
                float dx = 0;
                if (i > 0)
                    dx = ((RectangleF)mrects[bPoint - 1]).Right - ((RectangleF)mrects[0]).Left;
                for (int k = 0; k < regions.Length; k++)
                {
                    mrects.Add(regions[k].GetBounds(gfx));
                    if (i > 0)
                        ((RectangleF)mrects[bPoint]).Offset(dx, 0); //排列到第二行右边
                    bPoint++;
                }
            }

            //删除大小为0的文本
            for (int i = 1; i < mrects.Count; i++)
            {
                RectangleF ri = (RectangleF)mrects[i];
                if (ri.Width < 1 || ri.Height < 1)
                {
                    mrects.RemoveAt(i);
                    mstring = mstring.Remove(i, 1);
                    i--;
                }
            }
            // The first character's offset from the bound's corner is used as an inner margin, and
            // br is the bound shrunk by that margin on every side.
            SizeF bd = new SizeF((float)(((RectangleF)mrects[0]).Left - bound.Left),
                                 (float)(((RectangleF)mrects[0]).Top - bound.Top));
            RectangleF br = new RectangleF((float)(bound.Left + bd.Width), (float)(bound.Top + bd.Height),
                                           (float)(bound.Width - 2 * bd.Width), (float)(bound.Height - 2 * bd.Height));

            //移动到各行开始
            for (int i = 1; i < mrects.Count; i++)
            {
                RectangleF ri = (RectangleF)mrects[i];
                RectangleF ri1 = (RectangleF)mrects[i - 1];
                // A character running past br's right edge moves down one row height and back
                // left: to br.Left, or by br's width when it already starts past the edge.
                while (ri.Right > br.Right)
                {
                    if (ri.Left >= br.Right)
                        ri.Offset((float)(-br.Width), ri.Height);
                    else
                        ri.Offset((float)(-(ri.Left - br.Left)), ri.Height);
                }
                float dx = (float)(ri.Left - ri1.Right);
                float dy = (float)(ri.Bottom - ri1.Bottom);
                // A character more than a pixel away from the previous one is moved to touch its
                // right edge and bottom. If that pushes it past the right edge, it wraps to a new
                // row.
                if (Math.Abs((double)dx) > 1 || Math.Abs((double)dy) > 1)
                {
                    ri.Offset(-dx, -dy);
                    if (ri.Right > br.Right)
                    {
                        dx = ri.Left - br.Left;
                        ri.Offset(-dx, ri.Height);
                    }
                }
                mrects[i] = ri;
            }
            List<PointF> lpb = new List<PointF>();
            List<string> lstr = new List<string>();
            int index = 0;
            for (int i = 0; i < mrects.Count; i++)
            {
                if (i == 0)
                {
                    lpb.Add(((RectangleF)mrects[0]).Location);
                }
                else if (((RectangleF)mrects[i]).Top - ((RectangleF)mrects[i - 1]).Top > 2)
                {
                    lpb.Add(((RectangleF)mrects[i]).Location); //每行开始计入
                    lstr.Add(mstring.Substring(index, i - index));
                    index = i;
                }
                if (i + 1 == mrects.Count)
                {
                    lstr.Add(mstring.Substring(index, i - index + 1));
                }
            }

            index = 0;
            for (int i = 0; i < lpb.Count; i++)
            {
                float left = (float)(lpb[i].X);
                float top = (float)(lpb[i].Y + lineGap * (i + 1));
                float width = (float)(((RectangleF)mrects[index + lstr[i].Length - 1]).Right - left);
                float height = (float)(((RectangleF)mrects[index + lstr[i].Length - 1]).Height);
                RectangleF r = new RectangleF(left, top, width, height);
                index += lstr[i].Length;
            }
            return lpb;
        }

        /// <summary>
        /// Static and shared by every table. initRows passes it to AdjustMultiline, so line counts
        /// are measured with this font even if the table's Font changes, though the ↲ segment check
        /// uses this.Font.
        /// </summary>
        static Font measurefont = new Font("Microsoft YaHei", 12F, FontStyle.Regular,
                                                        System.Drawing.GraphicsUnit.Point, 134);

    }
}
