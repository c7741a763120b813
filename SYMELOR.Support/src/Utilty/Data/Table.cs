/*
 * Static helpers for System.Data tables: reading and writing cells, copying, stacking, filtering,
 * sorting, scoring and looking up rows, and exporting to Excel through COM interop. Tables are
 * built by first creating empty rows with NewTable and then letting AddCellValue create each
 * column on its first write. CombineTable uses that pair to copy or stack tables. The filter,
 * row-removal and scoring methods start from such a copy, so the caller's table keeps its rows,
 * then drop rows from the copy and may pass the result to SortTable. GetResults joins the string
 * filter, keyword scoring and stacking on a table such as the AppList table, whose path
 * GetAppListFilePath builds and ImportTable passes to DBAccess.GetTable.
 */
using System;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using System.Windows.Forms;
using SYMELOR.Support.Utilty.Windows;
using SYMELOR.Support.Utilty.DB;

namespace SYMELOR.Support.Utilty.Data
{
    /// <summary>
    /// The class has no fields; every member is static and works only on the tables, grids and
    /// Excel objects it is given or creates.
    /// </summary>
    public class Table
    {

        /// <summary>
        /// 向表中添加列值
        /// </summary>
        /// <param name="tbIput">表名</param>
        /// <param name="yNo">行数</param>
        /// <param name="ColumnName">添加列到行时使用的列名，如果列名不存在将添加新列</param>
        /// <param name="CellValue">添加的列的数值</param>
        public static void AddCellValue(DataTable tbIput, int yNo, string ColumnName, object CellValue)
        {
            //判断列名存在，不存在添加列
            if (!tbIput.Columns.Contains(ColumnName))
            {
                // The new column takes the runtime type of the first value written to it, so later
                // values must convert to that type; a null or DBNull CellValue gives an object column.
                tbIput.Columns.Add(ColumnName, (CellValue == null || CellValue is DBNull) ? typeof(object) : CellValue.GetType());
            }

            //第i行，且第j个的列名为ColumnName的元素赋值为CellValue
            tbIput.Rows[yNo][ColumnName] = CellValue;

        }


        /// <summary>
        /// 从表中筛选列
        /// </summary>
        /// <param name="tbIput"></param>
        /// <param name="ColumnNames"></param>
        /// <returns></returns>
        public static DataTable ColumnsFilter(DataTable tbIput, string[] ColumnNames)
        {
            // The output starts as NewTable with as many empty, column-less rows as the input, so
            // each copied value can be written straight to its row index. A duplicate entry in
            // ColumnNames makes Columns.Add throw, and a name missing from the input makes
            // GetCellValue throw.
            DataTable tbOutput = NewTable(tbIput.Rows.Count);
            object cellValue = new object();
            foreach (string s in ColumnNames)
            {
                // Adding the column here, before any value, gives it the default string type of
                // Columns.Add(name), so AddCellValue finds it present and never picks a type from
                // the copied values.
                tbOutput.Columns.Add(s);
                // If the input has no rows, the column is still created but stays empty.
                for (int i = 0; i <= tbIput.Rows.Count - 1; i++)
                {
                    cellValue = GetCellValue(tbIput, i, s);
                    AddCellValue(tbOutput, i, s, cellValue);
                }

            }

            return tbOutput;
        }

        /// <summary>
        /// 按照列合并表
        /// </summary>
        /// <param name="tbA"></param>
        /// <param name="tbB"></param>
        /// <returns></returns>
        public static DataTable CombineTable(DataTable tbA, DataTable tbB)
        {
            // Rows of both tables are stacked: output row y holds A's row y, and B's row r lands
            // at tbA.Rows.Count + r, so with 2 rows in A and 3 in B, B's row 0 becomes output row
            // 2 of 5. Columns are matched by name, so a column that only one table has is DBNull
            // in the other table's rows.
            DataTable tbOutput = NewTable(tbA.Rows.Count + tbB.Rows.Count);
            // Only names are taken from A; AddCellValue creates each output column on its first
            // write, typed from A's row 0 value. A same-named column in B must then hold values
            // convertible to that type, and when A has no rows none of A's columns appear.
            string[] ColumnNamesA = GetColumnNames(tbA);
            object value = new object();

            //输出表A
            foreach (string ColumnName in ColumnNamesA)
            {

                for (int y = 0; y <= tbA.Rows.Count - 1; y++)
                {

                    value = GetCellValue(tbA, y, ColumnName);
                    AddCellValue(tbOutput, y, ColumnName, value);

                }
            }

            //输出表B                      
            string[] tbBFirstColumnName = GetColumnNames(tbB);
            object CellValueB = new object();

            // A column found only in B is created on B's first row, at output row tbA.Rows.Count.
            foreach (string ColumnName in tbBFirstColumnName)
            {
                for (int rowNo = 0; rowNo <= tbB.Rows.Count - 1; rowNo++)
                {
                    CellValueB = GetCellValue(tbB, rowNo, ColumnName);
                    AddCellValue(tbOutput, tbA.Rows.Count + rowNo, ColumnName, CellValueB);
                }
            }

            return tbOutput;

        }

        /// <summary>
        /// 统计几个值key的个数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tbIput"></param>
        /// <param name="KeyColName"></param>
        /// <returns></returns>
        public static int Countif(object key, DataTable tbIput, string KeyColName)
        {
            // Matching compares the ToString text of both sides, so key 5 counts a cell holding
            // "5", and DBNull cells count for key "" because DBNull prints as empty text. A null
            // key throws.
            int outCount = 0;
            for (int i = 0; i <= tbIput.Rows.Count - 1; i++)
            {
                if (key.ToString() == GetCellValue(tbIput, i, KeyColName).ToString())
                {
                    outCount = outCount + 1;
                }

            }
            return outCount;
        }



        /// <summary>
        /// 按数值条件筛选表
        /// </summary>
        /// <param name="tbIput"></param>
        /// <param name="ColumnName"></param>
        /// <param name="value"></param>
        /// <param name="Symbol"></param>
        /// <returns></returns>
        public static DataTable FilterNumber(DataTable tbIput, string ColumnName, double value, string Symbol)
        {
            // Symbol selects one of five tests; a Symbol matching none of them returns the full
            // copy unfiltered.
            int i;
            DataTable tbOut = new DataTable();

            // Merging an empty table with the input gives a row-by-row copy, so the removals below
            // never touch tbIput. Column types in the copy come from each column's row 0 value,
            // and an input with no rows gives a copy with no columns.
            tbOut = CombineTable(tbOut, tbIput);
            // rowCount is the last valid index, not the count, and it is lowered with each removal
            // so the loop stops at the shrinking end.
            int rowCount = tbOut.Rows.Count - 1;

            double inputValue = 0;

            //等于
            if (Symbol == "Equal")
            {
                for (i = 0; i <= rowCount; i++)
                {
                    // The unboxing cast needs the cell to hold exactly a double; an int or DBNull
                    // cell throws InvalidCastException.
                    inputValue = (double)GetCellValue(tbOut, i, ColumnName);
                    if (inputValue != value)
                    {
                        // After RemoveAt(i) the next row slides into index i, so i steps back one
                        // to test that index again. With values 3, 7, 5 under "Large" 4, the 3 is
                        // removed, i returns to 0, and then 7 and 5 stay.
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }

            //大于
            if (Symbol == "Large")
            {
                // "Large" keeps only rows strictly above value; rows equal to it are removed.
                for (i = 0; i <= rowCount; i++)
                {
                    inputValue = (double)GetCellValue(tbOut, i, ColumnName);
                    if (inputValue <= value)
                    {
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }

            //小于
            if (Symbol == "Little")
            {
                // "Little" keeps only rows strictly below value.
                for (i = 0; i <= rowCount; i++)
                {
                    inputValue = (double)GetCellValue(tbOut, i, ColumnName);
                    if (inputValue >= value)
                    {
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }

            //大于等于
            if (Symbol == "LargeEqual")
            {
                // "LargeEqual" keeps rows at or above value.
                for (i = 0; i <= rowCount; i++)
                {
                    inputValue = (double)GetCellValue(tbOut, i, ColumnName);
                    if (inputValue < value)
                    {
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }

            //小于等于
            if (Symbol == "LittleEqual")
            {
                // "LittleEqual" keeps rows at or below value.
                for (i = 0; i <= rowCount; i++)
                {
                    inputValue = (double)GetCellValue(tbOut, i, ColumnName);
                    if (inputValue > value)
                    {
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }


            else
                return tbOut;



        }

        /// <summary>
        /// 按字符串条件筛选表
        /// </summary>
        /// <param name="tbIput"></param>
        /// <param name="ColumnName"></param>
        /// <param name="value"></param>
        /// <param name="Symbol"></param>
        /// <returns></returns>
        public static DataTable FilterStr(DataTable tbIput, string ColumnName, string value, string Symbol)
        {
            // The same copy-then-remove pattern as FilterNumber is used, but each cell is compared
            // as its ToString text, so DBNull reads as "" and no cast can fail. A Symbol other
            // than "Equal", "NotEqual" or "Contain" returns the unfiltered copy.
            int i;
            DataTable tbOut = new DataTable();

            tbOut = CombineTable(tbOut, tbIput);
            int rowCount = tbOut.Rows.Count - 1;

            string cellText = "";

            //等于
            if (Symbol == "Equal")
            {
                for (i = 0; i <= rowCount; i++)
                {
                    if (GetCellValue(tbOut, i, ColumnName).ToString() != value)
                    {
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }


            //不等于
            if (Symbol == "NotEqual")
            {
                for (i = 0; i <= rowCount; i++)
                {
                    if (GetCellValue(tbOut, i, ColumnName).ToString() == value)
                    {
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }

            //包含于

            if (Symbol == "Contain")
            {
                for (i = 0; i <= rowCount; i++)
                {
                    //获取正确的判断值
                    cellText = GetCellValue(tbOut, i, ColumnName).ToString();
                    // A row stays only when DataTypes.SubstringExist returns true for mode 1, the
                    // search value and the cell text.
                    if (DataTypes.SubstringExist(1, value, cellText) == false)
                    {
                        tbOut.Rows.RemoveAt(i);
                        i = i - 1; rowCount = rowCount - 1;
                    }
                }
                return tbOut;
            }

            else
                return tbOut;

        }


        /// <summary>
        /// Unlike the four-argument overload, this one filters with DataTable.Select and a LIKE
        /// pattern, so value may carry LIKE wildcards, and the result keeps the input's column
        /// types.
        /// </summary>
        public static DataTable FilterStr(DataTable tbIput, string ColumnName, string value)
        {
            DataTable tbOut = new DataTable();

            // Single quotes in value are doubled so they stay inside the quoted literal, and a
            // null value is treated as empty text; for example, O'Neil becomes LIKE 'O''Neil'.
            // ColumnName is inserted without quoting, so a name with spaces or symbols must arrive
            // already bracketed.
            string filterExpression = ColumnName + " LIKE '" + (value ?? "").Replace("'", "''") + "'";

            DataRow[] drs=tbIput.Select(filterExpression);

            // Clone copies only the schema; ImportRow then adds each match in the order Select
            // returned it, leaving tbIput unchanged.
            tbOut = tbIput.Clone();
            foreach (DataRow dr in drs)
            {
                tbOut.ImportRow(dr);
            }


            return tbOut;
        }



        /// <summary>
        /// 获取表中特定单元格的值
        /// </summary>
        /// <param name="tbIput"></param>
        /// <param name="yNo"></param>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public static object GetCellValue(DataTable tbIput, int yNo, string ColumnName)
        {
            // Empty cells come back as DBNull.Value rather than null; an unknown column, or a row
            // index outside 0 to Rows.Count - 1, throws.
            return tbIput.Rows[yNo][ColumnName];

        }

        /// <summary>
        /// 用于给指定的内存表单元格赋值
        /// </summary>
        /// <param name="tbInput">内存表</param>
        /// <param name="rNo">行编号</param>
        /// <param name="ColumnName">列名</param>
        /// <param name="Value">赋的值</param>
        public static void SetCellValue(DataTable tbInput, int rNo, string ColumnName, string Value)
        {
            // The string is converted to the column's type on assignment, so a numeric column
            // needs numeric text.
            tbInput.Rows[rNo][ColumnName] = Value;
        }

        /// <summary>
        /// 清除数据表的指定列的所有值
        /// </summary>
        /// <param name="tbInput"></param>
        /// <param name="ColumnName"></param>
        public static void ClrDataTable(DataTable tbInput, string ColumnName)
        {
            for (int i = 0; i < tbInput.Rows.Count; i++)
            {
                // Each row gets an empty string rather than DBNull, so the column must be able to
                // take "".
                tbInput.Rows[i][ColumnName] = "";
            }


        }
        /// <summary>
        /// 用于获取当前表的列的名称
        /// </summary>
        /// <param name="tbIput"></param>
        /// <returns></returns>
        public static string[] GetColumnNames(DataTable tbIput)
        {
            // Names come back in column order, which sets the column order of the tables
            // CombineTable builds. For a column without an expression, DataColumn.ToString returns
            // its ColumnName.
            string[] outs = new string[tbIput.Columns.Count];
            int cNo = 0;
            foreach (DataColumn aColumn in tbIput.Columns)
            {
                outs[cNo] = aColumn.ToString();
                cNo = cNo + 1;

            }



            return outs;
        }

        /// <summary>
        /// 用于获取当前表的列的数据
        /// </summary>
        /// <param name="tbIput"></param>
        /// <returns></returns>
        public static object[] GetColumnObjs(DataTable tbIput, string ColumnName)
        {
            // The array has one slot per row, filled in row order; empty cells appear as
            // DBNull.Value.
            object[] outs = new object[tbIput.Rows.Count];

            object cellValue = new object();
            for (int i = 0; i <= tbIput.Rows.Count - 1; i++)
            {
                cellValue = GetCellValue(tbIput, i, ColumnName);
                outs[i] = cellValue;
            }

            return outs;
        }

        /// <summary>
        /// 创建新表
        /// </summary>
        /// <param name="yCount">行数</param>
        /// <returns></returns>
        public static DataTable NewTable(int yCount)
        {
            // The rows exist before any column does, which lets AddCellValue write by row index
            // and add columns afterwards. These rows hold DBNull in each later column until it is
            // set, and a yCount of zero or less gives no rows.
            DataTable tbout = new DataTable();
            for (int i = 0; i <= yCount - 1; i++)
            {
                tbout.Rows.Add();
            }

            return tbout;
        }

        public static DataTable RemoveRow(DataTable tbIput, int yNo)
        {
            DataTable tbOut = new DataTable();
            // The copy goes through CombineTable, so the input keeps its rows while the result
            // takes column types from row 0. An index outside the copy's rows throws.
            tbOut = CombineTable(tbOut, tbIput);
            tbOut.Rows.RemoveAt(yNo);
            return tbOut;
        }

        /// <summary>
        /// 以相似度为依据输出结果表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="tbIput"></param>
        /// <param name="ColumnName"></param>
        /// <param name="value"></param>
        /// <param name="minRate"></param>
        /// <returns></returns>
        public static DataTable SchFltSrt(int type, DataTable tbIput, string ColumnName, string value, double minRate)
        {
            // Each row of a copy is scored in a new "rate" column, typed double from the first
            // score, which is what lets FilterNumber cast it. Rows scoring above minRate are kept
            // and sorted highest first; any type other than 0, 1 or 12 returns the copy with no
            // rate column.
            DataTable tbOut = new DataTable();

            tbOut = CombineTable(tbOut, tbIput);
            string cellText = "";
            double rate = 0;

            //按照编辑距离算法
            if (type == 0)
            {
                for (int i = 0; i <= tbOut.Rows.Count - 1; i++)
                {
                    cellText = GetCellValue(tbOut, i, ColumnName).ToString();
                    rate = DataTypes.Similarity(0, value, cellText);
                    AddCellValue(tbOut, i, "rate", rate);
                }

                // "Large" is strict, so a score equal to minRate is dropped. The rate column
                // exists only once a row has been scored, so the sort needs a non-empty input.
                tbOut = SortTable(FilterNumber(tbOut, "rate", minRate, "Large"), "rate", true);
                return tbOut;
            }

            //按照余弦距离算法
            if (type == 1)
            {
                for (int i = 0; i <= tbOut.Rows.Count - 1; i++)
                {
                    cellText = GetCellValue(tbOut, i, ColumnName).ToString();
                    rate = DataTypes.Similarity(1, value, cellText);
                    AddCellValue(tbOut, i, "rate", rate);
                }

                tbOut = SortTable(FilterNumber(tbOut, "rate", minRate, "Large"), "rate", true);
                return tbOut;
            }

            //按照关键字
            if (type == 12)
            {
                for (int i = 0; i <= tbOut.Rows.Count - 1; i++)
                {
                    cellText = GetCellValue(tbOut, i, ColumnName).ToString();
                    // For type 12, the scoring call is Similarity1toALL with mode 2, not
                    // Similarity with the type value.
                    rate = DataTypes.Similarity1toALL(2, value, cellText);
                    AddCellValue(tbOut, i, "rate", rate);
                }

                tbOut = SortTable(FilterNumber(tbOut, "rate", minRate, "Large"), "rate", true);
                return tbOut;
            }

            else return tbOut;
        }

        /// <summary>
        /// 用于对比表排序
        /// </summary>
        /// <param name="tbIput"></param>
        /// <param name="ColumnName"></param>
        /// <param name="Desc"></param>
        /// <returns></returns>
        public static DataTable SortTable(DataTable tbIput, string ColumnName, bool Desc)
        {
            DataTable tbOut = new DataTable();
            string sortStr = ColumnName;
            // Desc appends " DESC" to the DataView sort expression; without it, the order is
            // ascending.
            if (Desc == true) { sortStr = ColumnName + " DESC"; }

            // This sets Sort on the input table's own DefaultView, so that sort stays on tbIput
            // after the call; ToTable then returns a new table in the sorted row order.
            tbIput.DefaultView.Sort = sortStr;
            return tbIput.DefaultView.ToTable();
        }


        /// <summary>
        /// 用于查找指定列中匹配的数值个数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tbIput"></param>
        /// <param name="KeyColName"></param>
        /// <param name="ValueColName"></param>
        /// <returns></returns>
        public static object[] VLkUpValues(object key, DataTable tbIput, string KeyColName, string ValueColName)
        {
            // A first pass with Countif sizes the array exactly, and the second pass uses the same
            // ToString comparison, so the fill never runs past it. Keys A, B, A with values 1, 2,
            // 3 and key "A" give {1, 3}.
            object[] outObj = new object[Countif(key, tbIput, KeyColName)];
            int matchCount = 0;

            for (int i = 0; i <= tbIput.Rows.Count - 1; i++)
            {
                if (key.ToString() == GetCellValue(tbIput, i, KeyColName).ToString())
                {

                    outObj[matchCount] = GetCellValue(tbIput, i, ValueColName);
                    matchCount = matchCount + 1;
                }

            }

            return outObj;
        }



        /// <summary>
        /// 将数据表中的知识编号写入Excel文件的指定工作表
        /// </summary>
        /// <param name="dtInput"></param>
        /// <param name="xlsfilename"></param>
        /// <param name="sheetindex"></param>
        public static void DataToExcel(DataTable dtInput, string xlsfilename, int sheetindex)
        {
            //新建excel对象
            Excel.Application myxls = new Excel.ApplicationClass();

            Excel.Workbooks myxlbks = myxls.Workbooks;

            // The file is opened with every optional argument left out through Missing.Value, and
            // the opened workbook becomes the active one read next.
            myxlbks.Open(xlsfilename,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value);

            Excel.Workbook myxlbk = myxls.ActiveWorkbook;
            // sheetindex is Excel's 1-based sheet index, and the as cast gives null if that sheet
            // is not a worksheet.
            Excel.Worksheet myxlst = myxlbk.Sheets[sheetindex] as Excel.Worksheet;

            //设置隐藏
            myxls.Visible = false;

            // Each row must have the DTC, ECU name and 知识编号 columns. Only the 知识编号 value is
            // written, to column B at sheet row i + 2, leaving row 1 for a header, so table row 0
            // lands in B2.
            for (int i = 0; i < dtInput.Rows.Count; i++)
            {
                //取得表格里的值
                string dtc = dtInput.Rows[i]["DTC"].ToString();
                string ecuName = dtInput.Rows[i]["ECU name"].ToString();
                string knowledgeNumber = dtInput.Rows[i]["知识编号"].ToString();

                myxlst.Cells[i + 2, 2] = knowledgeNumber;
            }

            // 保存工作表
            myxlbk.Save();

            //释放资源
            myxls.Quit();
        }


        /// <summary>
        /// 读取DataGridView表格，导入Excel
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="tempProgressBar"></param>
        /// <param name="toolstrip"></param>
        public static void DataToExcel(DataGridView dgv, ToolStripProgressBar tempProgressBar, ToolStripStatusLabel toolstrip)
        {
            // RowCount includes the grid's blank new-row line when users may add rows, so that
            // line is exported too; an empty grid only shows a message.
            if (dgv.Rows.Count == 0)
            {
                MessageBox.Show("无数据");
                return;
            }

            MessageBox.Show("开始生成要导出的数据", "导出提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            Excel.Application objExcel = new Excel.ApplicationClass();
            // A new workbook is added, and Application.Cells refers to its active sheet, whose row
            // 1 takes the column header texts.
            objExcel.Application.Workbooks.Add(true);
            objExcel.Visible = false;

            for (int j = 0; j < dgv.ColumnCount; j++) objExcel.Cells[1, j + 1] = dgv.Columns[j].HeaderText;

            tempProgressBar.Visible = true;
            // The progress range runs from 1 to RowCount, matching the i + 1 set after each row,
            // so the bar reaches its maximum on the last row.
            tempProgressBar.Minimum = 1;
            tempProgressBar.Maximum = dgv.RowCount;
            tempProgressBar.Step = 1;
            toolstrip.Visible = true;

            for (int i = 0; i < dgv.RowCount; i++)
            {
                for (int j = 0; j < dgv.ColumnCount; j++)
                {
                    // Cells whose column type is string get a leading apostrophe, which Excel
                    // takes as a text marker, so values such as 0012 are stored as text.
                    if (dgv[j, i].ValueType == typeof(string))//处理DataGridView数据
                    {
                        // A null cell Value is written as empty text.
                        objExcel.Cells[i + 2, j + 1] = "'" + Convert.ToString(dgv[j, i].Value);
                    }
                    else objExcel.Cells[i + 2, j + 1] = Convert.ToString(dgv[j, i].Value);
                }
                // The status shows the zero-based index, so the first row reads 0/N.
                toolstrip.Text = "|| 状态：正在生成第 " + i + "/" + dgv.RowCount + " 个";
                tempProgressBar.Value = i + 1;
            }

            toolstrip.Text = "|| 状态：生成成功！";
            MessageBox.Show("生成成功，请保存。", "生成提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Excel is shown with the unsaved workbook, leaving saving to the user; the
            // application is not quit here.
            objExcel.Visible = true;
        }

        /// <summary>
        /// 读取DataTable数据，导入Excel
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tempProgressBar"></param>
        /// <param name="toolstrip"></param>
        public static void DataToExcel(DataTable dt, ToolStripProgressBar tempProgressBar, ToolStripStatusLabel toolstrip)
        {
            // This follows the same flow as the grid overload, with headers taken from ColumnName.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("无数据");
                return;
            }

            MessageBox.Show("开始生成要导出的数据", "导出提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            Excel.Application objExcel = new Excel.ApplicationClass();
            objExcel.Application.Workbooks.Add(true);
            objExcel.Visible = false;

            for (int j = 0; j < dt.Columns.Count; j++) objExcel.Cells[1, j + 1] = dt.Columns[j].ColumnName;

            tempProgressBar.Visible = true;
            tempProgressBar.Minimum = 1;
            tempProgressBar.Maximum = dt.Rows.Count;
            tempProgressBar.Step = 1;
            toolstrip.Visible = true;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // The check uses each value's runtime type, so a DBNull cell in a string
                    // column gets no apostrophe and is written as empty text.
                    if (dt.Rows[i][j].GetType().Equals(typeof(string)))//处理DataTable数据
                    {
                        objExcel.Cells[i + 2, j + 1] = "'" + dt.Rows[i][j].ToString();
                    }
                    else objExcel.Cells[i + 2, j + 1] = dt.Rows[i][j].ToString();
                }
                toolstrip.Text = "|| 状态：正在生成第 " + i + "/" + dt.Rows.Count + " 个";
                tempProgressBar.Value = i + 1;
            }

            toolstrip.Text = "|| 状态：生成成功！";
            MessageBox.Show("生成成功，请保存。", "生成提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            objExcel.Visible = true;
        }


        /// <summary>
        /// 将数据表导入新建的Excel
        /// </summary>
        /// <param name="dtInput"></param>
        public static void DataToExcel(DataTable dtInput)
        {
            //新建excel对象
            Excel.Application myxls = new Excel.ApplicationClass();

            // There is no header row: table row 0 goes to sheet row 1, and every value is written
            // as its ToString text without the apostrophe marker that the other overloads add.
            myxls.Application.Workbooks.Add(true);
            myxls.Visible = false;

            for (int i = 0; i < dtInput.Rows.Count; i++)
            {
                for (int j = 0; j < dtInput.Columns.Count; j++)
                {
                    myxls.Cells[i + 1, j + 1] = dtInput.Rows[i][j].ToString();
                }

            }
            myxls.Visible = true;

        }


        /// <summary>
        /// 读取AppList配置表
        /// </summary>
        /// <returns></returns>
        public static string GetAppListFilePath()
        {
            string FilePath = "";
            // The result is whatever ThisComputer.GetRunPath returns, followed by a backslash and
            // AppList.xls.
            return FilePath=ThisComputer.GetRunPath() + "\\AppList.xls";
        }
        /// <summary>
        /// 导入数据表
        /// </summary>
        /// <returns>输出导入的Table</returns>
        public static DataTable ImportTable()
        {

            // The AppList.xls path, the name "AppList" and "*" are passed to DBAccess.GetTable.
            return DBAccess.GetTable(Table.GetAppListFilePath(), "AppList", "*");

        }

        /// <summary>
        /// 配置表搜索乱序输出
        /// </summary>
        /// <returns></returns>
        public static DataTable GetResults(DataTable InTb, string SearchStr)
        {
            DataTable tbCH = new DataTable();
            DataTable tbKeyWordFilt = new DataTable();
            DataTable tbLvaFilt = new DataTable();

            // Exact matches on the 中文描述（售后） column come from the copying FilterStr overload.
            tbCH = Table.FilterStr(InTb, "中文描述（售后）", SearchStr, "Equal");
            // Keyword matches use scoring type 12 with threshold 70 and come back highest score
            // first, with a rate column.
            tbKeyWordFilt = Table.SchFltSrt(12, InTb, "关键字", SearchStr, 70);
            // Exact matches are stacked above keyword matches, and exact rows have DBNull in rate.
            // A row that passes both tests appears twice.
            return Table.CombineTable(tbCH, tbKeyWordFilt);
        }

    }
}
