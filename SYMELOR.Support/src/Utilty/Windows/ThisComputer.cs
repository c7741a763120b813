/*
 * Holds directory and spreadsheet helpers. CopyDirectory walks a tree and hands each file to
 * CopyFile. SynCopy runs CheckCopyFolder, which mirrors a source folder into an existing target:
 * it recurses into shared subfolders, copies missing ones whole through CopyDirectory, recopies
 * files that FilesIsSame reports as changed, and empties or deletes target entries the source
 * lacks. The Excel routines use Aspose.Cells: two dialogs export a DataGridView, SaveDataSetExcel
 * writes each DataTable to a sheet of its name, and CompareParasExcel highlights rows that differ
 * between two workbooks and opens both results with OpenFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace SYMELOR.Support.Utilty.Windows
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public partial class ThisComputer
    {
        #region 目录操作

        /// <summary>
        /// 列出指定目录文件
        /// </summary>
        /// <param name="dirs"></param>
        public static List<string> DirectoryList(string dirs)
        {
            // Returns files only, in the order GetFileSystemInfos gives them, with each
            // subfolder's files spliced in where that folder appears; empty folders add nothing.
            List<string> RetNames = new List<string>();

            DirectoryInfo di = new DirectoryInfo(dirs);
            FileSystemInfo[] fsinfos = di.GetFileSystemInfos();
            foreach (FileSystemInfo fsinfo in fsinfos)
            {
                if (fsinfo is DirectoryInfo)     //判断是否文件夹
                {
                    RetNames.AddRange(DirectoryList(fsinfo.FullName));  //递归调用
                }
                else
                {
                    // Each file path is also written to the console as it is found.
                    Console.WriteLine(fsinfo.FullName);//输出文件的全名
                    RetNames.Add(fsinfo.FullName);
                }
            }

            return RetNames;
        }

        /// <summary>
        /// 复制文件夹到指定目录下
        /// </summary>
        /// <param name="srcDir"></param>
        /// <param name="destDir"></param>
        public static void CopyDirectory(string srcDir, string destDir)
        {

            bool isrexists = Directory.Exists(srcDir);

            DirectoryInfo srcdir = new DirectoryInfo(srcDir);
            DirectoryInfo srcdest = new DirectoryInfo(destDir);

            // Rejects a destination equal to or inside the source, which would make the copy
            // recurse into its own output. The trailing separator keeps sibling names apart:
            // copying C:\a to C:\a\b compares "C:\a\b\" with "C:\a\" and throws, while C:\ab gives
            // "C:\ab\", which does not start with "C:\a\", and is allowed. The comparison ignores
            // case.
            if ((srcdest.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(srcdir.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.CurrentCultureIgnoreCase))
            {
                throw new System.Exception("cannot copy parent to child directory.");
            }

            // This check comes after the containment test, so a missing source returns silently
            // only once the paths have passed that test.
            if (!isrexists)
            {
                return;
            }

            if (!srcdest.Exists)
            {
                srcdest.Create();
            }

            // copy file
            FileInfo[] files = srcdir.GetFiles();
            for (int i = 0; i < files.Length; ++i)
            {
                // Files at this level are copied first, overwriting any with the same name in the
                // destination.
                CopyFile(files[i].FullName, srcdest.FullName);
            }

            DirectoryInfo[] dirs = srcdir.GetDirectories();
            for (int j = 0; j < dirs.Length; ++j)
            {

                // Each subfolder recurses with its own name appended, so the tree shape is kept;
                // the containment test runs again at each level.
                CopyDirectory(dirs[j].FullName, srcdest.FullName + "\\" + dirs[j].Name);
            }

        }

        /// <summary>
        /// 复制文件到指定目录下
        /// </summary>
        /// <param name="srcFile"></param>
        /// <param name="destDir"></param>
        public static void CopyFile(string srcFile, string destDir)
        {
            DirectoryInfo srcDir = new DirectoryInfo(destDir);
            string fileName = Path.GetFileName(srcFile);
            // A missing source file is skipped without error, and the destination folder is
            // created on demand before copying.
            if (!File.Exists(srcFile))
            {
                return;
            }

            if (!srcDir.Exists)
            {
                srcDir.Create();
            }

            // The third argument overwrites an existing file of the same name.
            System.IO.File.Copy(srcFile, srcDir.FullName + "\\" + fileName, true);

        }

        #endregion 目录操作

        /// <summary>
        /// 同步复制文件夹
        /// </summary>
        /// <param name="srcpath"></param>
        /// <param name="dstpath"></param>
        public static void SynCopy(string srcpath, string dstpath)
        {
            CheckCopyFolder(srcpath, dstpath);
        }

        /// <summary>
        /// 检查源目录和目标目录的文件差异，进行更新
        /// </summary>
        /// <param name="srcdir">源目录</param>
        /// <param name="desdir">目标目录</param>
        public static void CheckCopyFolder(string srcdir, string desdir)
        {
            // Both folders have to exist already, because GetFileSystemEntries throws on a missing
            // one. The target listing is taken before any copying, so the removal pass below sees
            // only entries that were there at the start.
            string[] SrcFolderFileList = System.IO.Directory.GetFileSystemEntries(srcdir);
            string[] dstFolderFileList = System.IO.Directory.GetFileSystemEntries(desdir);

            foreach (string FileandFolderPath in SrcFolderFileList)
            {
                // Entries are matched by name only, and existence checks decide whether a name is
                // a folder or a file on each side.
                string FileandFolderName = FileandFolderPath.Substring(FileandFolderPath.LastIndexOf("\\") + 1);
                //在目标路径里 如果是文件夹
                if (System.IO.Directory.Exists(desdir + "\\" + FileandFolderName))
                {
                    string icopysrcdir = srcdir + "\\" + FileandFolderName;
                    string icopydesdir = desdir + "\\" + FileandFolderName;
                    // A folder present on both sides is synchronised recursively instead of being
                    // recopied.
                    CheckCopyFolder(icopysrcdir, icopydesdir);
                }
                //否则就直接复制文件夹到文件夹里去
                else if (System.IO.Directory.Exists(srcdir + "\\" + FileandFolderName))
                {
                    string qsrcdir = srcdir + "\\" + FileandFolderName;
                    string qdstdir = desdir + "\\" + FileandFolderName;
                    // A source folder with no counterpart is copied whole.
                    CopyDirectory(qsrcdir, qdstdir);
                }

                if (System.IO.File.Exists(desdir + "\\" + FileandFolderName))
                {
                    string isrcFolderFileName = srcdir + "\\" + FileandFolderName;
                    string idstFolderFileName = desdir + "\\" + FileandFolderName;

                    //判断数据是否更新
                    if (!FilesIsSame(isrcFolderFileName, idstFolderFileName))
                    {
                        System.IO.File.Delete(idstFolderFileName);
                        System.IO.File.Copy(isrcFolderFileName, idstFolderFileName);
                    }
                }
                else if (System.IO.File.Exists(srcdir + "\\" + FileandFolderName))
                {
                    string srcFolderFileName = srcdir + "\\" + FileandFolderName;
                    string dstFolderFileName = desdir + "\\" + FileandFolderName;
                    System.IO.File.Copy(srcFolderFileName, dstFolderFileName);
                }

            }
            foreach (string FileandFolderPath in dstFolderFileList)
            {
                string FileandFolderName = FileandFolderPath.Substring(FileandFolderPath.LastIndexOf("\\") + 1);
                // Target entries with no source entry of the same name are removed; the single |
                // evaluates both existence checks.
                if (!(System.IO.Directory.Exists(srcdir + "\\" + FileandFolderName) | System.IO.File.Exists(srcdir + "\\" + FileandFolderName)))
                {
                    //判断文件夹是否存在
                    if (System.IO.Directory.Exists(desdir + "\\" + FileandFolderName))
                    {
                        // CleanFolder empties such a folder but leaves the folder itself in place.
                        CleanFolder(desdir + "\\" + FileandFolderName);
                    }

                    //如果文件存在则删除
                    if (System.IO.File.Exists(desdir + "\\" + FileandFolderName))
                    {
                        System.IO.File.Delete(desdir + "\\" + FileandFolderName);
                    }
                }

            }
        }

        /// <summary>
        /// 打开文件夹
        /// </summary>
        /// <param name="Path"></param>
        public static void OpenFolder(string Path)
        {
            System.Diagnostics.Process.Start(Path);
        }

        /// <summary>
        /// 清除路径下的指定文件
        /// </summary>
        /// <param name="deleteFile"></param>
        public static void DeleteFile(string deleteFile)
        {
            if (System.IO.File.Exists(deleteFile))
            {
                //如果文件存在则删除
                System.IO.File.Delete(deleteFile);
            }
        }

        /// <summary>
        /// 清空文件夹及文件
        /// </summary>
        /// <param name="FolderName"></param>
        public static void CleanFolder(string FolderName)
        {
            // A missing folder is a no-op, and the folder itself is kept; only its contents go.
            if (System.IO.Directory.Exists(FolderName))
            {
                //清空文件夹下子文件夹及文件
                string[] var_file_names = System.IO.Directory.GetFiles(FolderName);
                foreach (string fl in var_file_names)
                {
                    // Resetting attributes first clears read-only, which would otherwise make
                    // File.Delete fail.
                    System.IO.File.SetAttributes(fl, System.IO.FileAttributes.Normal);
                    System.IO.File.Delete(fl);
                }
                string[] var_dir_names = System.IO.Directory.GetDirectories(FolderName);
                foreach (string dir in var_dir_names)
                {
                    // Subfolders are removed recursively with everything in them.
                    System.IO.Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="inPath"></param>
        /// <returns></returns>
        public static string ReadFile(string inPath)
        {
            return File.ReadAllText(inPath);
        }
        /// <summary>
        /// 更新表格的后缀路径
        /// </summary>
        /// <param name="srcPah"></param>
        /// <param name="dstExtName"></param>
        /// <returns></returns>
        public static string UpdatePath(string srcPah, string dstExtName)
        {
            // Everything after the last dot is replaced: "a.b.xls" with "xlsx" gives "a.b.xlsx".
            // With no dot, lastDot is -1 and the result is the new extension alone.
            int lastDot = srcPah.LastIndexOf(".");
            return srcPah.Substring(0, lastDot + 1) + dstExtName;
        }
        /// <summary>
        /// 把DataGridView导出到Excel表格
        /// </summary>
        /// <param name="dgv"></param>
        public static void SaveGridViewToExcel(DataGridView dgv)
        {
            // Cancelling the dialog returns without writing anything.
            string FilePath = "";
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel 文件|*.xlsx";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = dialog.FileName;
            }
            else
            {
                return;
            }
            Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook();
            Aspose.Cells.Worksheet worksheet = wb.Worksheets[0];
            Aspose.Cells.Cells cells = worksheet.Cells;
            int Colnum = 0;
            foreach (DataGridViewColumn item in dgv.Columns)
            {
                if (item.Visible)
                {
                    // Only visible columns are written, and they are packed left: with columns A,
                    // B and C where B is hidden, C lands in sheet column 1.
                    cells[0, Colnum++].PutValue(item.HeaderText);
                }
            }
            Colnum = 0;
            int Rownum = 1;
            foreach (DataGridViewRow dr in dgv.Rows)
            {
                // Data starts on sheet row 1 under the header. Each grid row is walked by column
                // index with the same visibility rule, so cells line up with their headers. The
                // grid's new-row placeholder, when shown, is exported as well.
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    if (dr.Cells[i].Visible)
                    {
                        cells[Rownum, Colnum++].PutValue(dr.Cells[i].Value);
                    }
                }
                Colnum = 0;
                Rownum++;
            }
            wb.Save(FilePath);
        }


        /// <summary>
        /// 把DataGridView导出到Excel表格
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="SheetName"></param>
        public static void SaveGridViewToExcel(DataGridView dgv,string SheetName)
        {
            string FilePath = "";
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel 文件|*.xlsx";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = dialog.FileName;
            }
            else
            {
                return;
            }
            Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook();
            Aspose.Cells.Worksheet worksheet = wb.Worksheets[0];
            // This is the same export as the single-argument overload, except that the first sheet
            // is renamed to SheetName before writing.
            worksheet.Name = SheetName;
            Aspose.Cells.Cells cells = worksheet.Cells;
            int Colnum = 0;
            foreach (DataGridViewColumn item in dgv.Columns)
            {
                if (item.Visible)
                {
                    cells[0, Colnum++].PutValue(item.HeaderText);
                }
            }
            Colnum = 0;
            int Rownum = 1;
            foreach (DataGridViewRow dr in dgv.Rows)
            {
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    if (dr.Cells[i].Visible)
                    {
                        cells[Rownum, Colnum++].PutValue(dr.Cells[i].Value);
                    }
                }
                Colnum = 0;
                Rownum++;
            }
            wb.Save(FilePath);
        }

        /// <summary>
        /// 保存ECU参数到本地Excel文件
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="ECUParasDataSet"></param>
        public static void SaveDataSetExcel(string FilePath, System.Data.DataSet ECUParasDataSet)
        {
            Aspose.Cells.Workbook temBook = null;
            // An existing workbook is reopened, so sheets for other tables stay intact.
            if (File.Exists(FilePath))
            {
                temBook = new Aspose.Cells.Workbook(FilePath);
            }
            else
            {
                temBook = new Aspose.Cells.Workbook();
            }


            // Removes the default sheet named Sheet1, including from a reopened file.
            temBook.Worksheets.RemoveAt("Sheet1");

            foreach (System.Data.DataTable myTable in ECUParasDataSet.Tables)
            {

                // A sheet is matched by table name. An existing one is cleared and written over cell by cell,
                // and a missing one is added.
                Aspose.Cells.Worksheet sheet = temBook.Worksheets[myTable.TableName];
                if (sheet == null)
                {
                    temBook.Worksheets.Add(myTable.TableName);
                    sheet = temBook.Worksheets[myTable.TableName];
                }

                Aspose.Cells.Cells cells = sheet.Cells;
                // Clearing first drops rows left from a longer earlier table, so the sheet holds
                // only this table.
                cells.Clear();

                int Col = myTable.Columns.Count;
                int Row = myTable.Rows.Count;

                for (int i = 0; i < Col; i++)
                {
                    cells[0, i].PutValue(myTable.Columns[i].ColumnName);
                }
                for (int i = 0; i < Row; i++)
                {
                    for (int j = 0; j < Col; j++)
                    {
                        // Every value is written as text via ToString, so numbers and dates become
                        // strings in the sheet; data rows start at sheet row 1 below the column
                        // names.
                        cells[1 + i, j].PutValue(myTable.Rows[i][j].ToString());
                    }
                }

                sheet.AutoFitColumns();
                sheet.FreezePanes(2, 2, 5, 5);
            }

            try
            {
                // Any save failure is reported as the file being in use and is not rethrown.
                temBook.Save(FilePath);
            }
            catch
            {
                MessageBox.Show("文件被占用，请关闭后再尝试");
            }
        }
        /// <summary>
        /// 比较是否不一样的ECU参数Excel
        /// </summary>
        /// <param name="oldFilePath"></param>
        /// <param name="newFilePath"></param>
        public static void CompareParasExcel(string oldFilePath, string newFilePath)
        {
            Aspose.Cells.Workbook oldBook = null;

            oldBook = new Aspose.Cells.Workbook(oldFilePath);
            Aspose.Cells.Workbook newBook = null;

            newBook = new Aspose.Cells.Workbook(newFilePath);

            for (int sheetIndex = 0; sheetIndex < newBook.Worksheets.Count; sheetIndex++)
            {
                Aspose.Cells.Worksheet newSheet = newBook.Worksheets[sheetIndex];
                string SheetName = newSheet.Name;

                Aspose.Cells.Worksheet oldSheet = oldBook.Worksheets[SheetName];
                // Sheets found in only one workbook are skipped and saved unmarked.
                if (oldSheet == null) continue;

                // Each row becomes one key made by joining its first four columns with no
                // separator, so "ab"+"c" and "a"+"bc" give the same key. Empty cells count as
                // empty strings, and the header row is compared like data.
                List<string> oldStrTable = new List<string>();
                for (int nRow = 0; nRow < oldSheet.Cells.Rows.Count; nRow++)
                {
                    string oname = oldSheet.Cells[nRow, 0].Value != null ? oldSheet.Cells[nRow, 0].Value.ToString() : "";
                    string oen = oldSheet.Cells[nRow, 1].Value != null ? oldSheet.Cells[nRow, 1].Value.ToString() : "";
                    string ooe = oldSheet.Cells[nRow, 2].Value != null ? oldSheet.Cells[nRow, 2].Value.ToString() : "";
                    string ov = oldSheet.Cells[nRow, 3].Value != null ? oldSheet.Cells[nRow, 3].Value.ToString() : "";

                    oldStrTable.Add(oname + oen + ooe + ov);
                }

                List<string> newStrTable = new List<string>();
                for (int nRow = 0; nRow < newSheet.Cells.Rows.Count; nRow++)
                {

                    string nname = newSheet.Cells[nRow, 0].Value != null ? newSheet.Cells[nRow, 0].Value.ToString() : "";
                    string nen = newSheet.Cells[nRow, 1].Value != null ? newSheet.Cells[nRow, 1].Value.ToString() : "";
                    string noe = newSheet.Cells[nRow, 2].Value != null ? newSheet.Cells[nRow, 2].Value.ToString() : "";
                    string nv = newSheet.Cells[nRow, 3].Value != null ? newSheet.Cells[nRow, 3].Value.ToString() : "";

                    newStrTable.Add(nname + nen + noe + nv);
                }

                //new
                for (int nRow = 0; nRow < newStrTable.Count; nRow++)
                {
                    // A row is marked when its key appears nowhere in the other sheet. Position
                    // and count are ignored, so a row moved elsewhere or duplicated is not marked.
                    int fIndex = oldStrTable.IndexOf(newStrTable[nRow]);
                    if (fIndex < 0)
                    {
                        Aspose.Cells.Style nstyle = newSheet.Cells[nRow, 0].GetStyle();
                        nstyle.ForegroundColor = System.Drawing.Color.Moccasin;
                        nstyle.Pattern = Aspose.Cells.BackgroundType.Solid;
                        // The fill covers the first four columns of that row, the ones that built
                        // the key.
                        Aspose.Cells.Range nr = newSheet.Cells.CreateRange(nRow, 0, 1, 4);
                        nr.SetStyle(nstyle);
                    }
                }

                //old
                for (int nRow = 0; nRow < oldStrTable.Count; nRow++)
                {
                    // The same test in reverse marks rows that only the old sheet has.
                    int fIndex = newStrTable.IndexOf(oldStrTable[nRow]);
                    if (fIndex < 0)
                    {
                        Aspose.Cells.Style nstyle = oldSheet.Cells[nRow, 0].GetStyle();
                        nstyle.ForegroundColor = System.Drawing.Color.Moccasin;
                        nstyle.Pattern = Aspose.Cells.BackgroundType.Solid;
                        Aspose.Cells.Range nr = oldSheet.Cells.CreateRange(nRow, 0, 1, 4);
                        nr.SetStyle(nstyle);
                    }
                }
            }

            //处理文件路径
            FileInfo oldfileInfo = new FileInfo(oldFilePath);
            // The last four characters of the name are cut before the suffix is appended:
            // "paras.xls" becomes "paras_Compare.xls", while "paras.xlsx" becomes
            // "paras._Compare.xls".
            string opath = Path.Combine(oldfileInfo.DirectoryName, oldfileInfo.Name.Substring(0, oldfileInfo.Name.Length - 4) + "_Compare.xls");
            oldBook.Save(opath);

            FileInfo newfileInfo = new FileInfo(newFilePath);
            string path = Path.Combine(newfileInfo.DirectoryName, newfileInfo.Name.Substring(0, newfileInfo.Name.Length - 4) + "_Compare.xls");
            newBook.Save(path);

            // Both result files are opened afterwards, each through OpenFile.
            OpenFile(opath);
            OpenFile(path);
        }
    }
}
