/*
 * Keeps a Firebird table, LOCAL_FILE_UPDATE, in a database file on the user's desktop; each row
 * holds a file name, a CRC32 and the time the row was last added or changed. Callers get a
 * connection from GetConn and pass it to the query and change methods. Each of those methods
 * writes the connection's shared cmdstring and then runs it, so two calls must not use one
 * connection at the same moment. DelectDir works only on disk and empties a folder.
 */
using NLog;
using System;
using System.Data;
using System.IO;
using System.Linq;


namespace DBInstancenamespace.VDS3
{
    public class LocalDataPersistenceHelper
    {
        static private Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Any exception from building the connection or from Create is swallowed, so callers must
        /// check for null.
        /// </summary>
        public Conn GetConn()
        {
            String FIREBIRD_DB_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "LOCAL_FILE_UPDATE.FDB");
            try
            {
                Conn conn = new Conn();
                conn.Create(FIREBIRD_DB_PATH);
                return conn;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Doubling single quotes keeps a value inside its quoted SQL literal: a'b.bin becomes
        /// a''b.bin.
        /// </summary>
        private static String EscapeSql(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /*
        * 查
        */
        public DataTable getDataByFileName(Conn Connection, String fileName)
        {
            Connection.cmdstring = "select full_file_name,CRC32 from LOCAL_FILE_UPDATE where full_file_name = '" + EscapeSql(fileName) + "'";

            DataTable dtable;
            Connection.GetDataTable(out dtable);
            return dtable;
        }

        public DataTable getDataFordelete(Conn Connection)
        {
            // rdb$database has exactly one row, so the subquery yields one cutoff: the current
            // time minus 30 days.
            Connection.cmdstring = "select full_file_name from LOCAL_FILE_UPDATE where update_date < (select dateadd(day, -30, timestamp 'now') from rdb$database)";

            DataTable dtable;
            Connection.GetDataTable(out dtable);
            return dtable;
        }

        /*
         * 增删改
         */
        /// <summary>
        /// Returns the code of CmdExecute: 0 when the change was made, 1 when it failed.
        /// </summary>
        public int insertOrUpdateDBData(Conn Connection, String fileName, string CRC32, String updateStatus)
        {
            // Any status other than A, U or D only logs, touches no rows and returns 0; a null
            // status throws.
            _logger.Info("本地数据库增删改操作，文件名：" + fileName + "，CRC32：" + CRC32 + "，操作：" + updateStatus);
            //添加
            if (updateStatus.Equals("A"))
            {
                // The values are positional, so the table's columns must be in the order name,
                // CRC32, update date.
                Connection.cmdstring = "insert into LOCAL_FILE_UPDATE values ('" + EscapeSql(fileName) + "','" + EscapeSql(CRC32) + "',current_timestamp)";
                return Connection.CmdExecute();
            }
            //修改
            else if (updateStatus.Equals("U"))
            {
                // Refreshing update_date here keeps the row out of the 30-day set that
                // getDataFordelete returns.
                Connection.cmdstring = "update LOCAL_FILE_UPDATE set update_date = current_timestamp,CRC32 = '"+ EscapeSql(CRC32) + "' where full_file_name = '" + EscapeSql(fileName) + "'";

                return Connection.CmdExecute();
            }
            //删除
            else if (updateStatus.Equals("D"))
            {
                Connection.cmdstring = "delete from LOCAL_FILE_UPDATE where full_file_name = '" + EscapeSql(fileName) + "'";

                return Connection.CmdExecute();
            }
            return 0;
        }

        /// <summary>
        /// 删除 指定文件夹下的所有文件和文件夹
        /// </summary>
        /// <param name="srcPath">文件夹</param>
        public void DelectDir(string srcPath)
        {
            // The folder itself is kept and only its contents are removed. The first failure ends
            // the loop, leaves the remaining entries in place and is only logged.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(srcPath);
                FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();  //返回目录中所有文件和子目录
                foreach (FileSystemInfo i in fileinfo)
                {
                    if (i is DirectoryInfo)            //判断是否文件夹
                    {
                        DirectoryInfo subdir = new DirectoryInfo(i.FullName);
                        subdir.Delete(true);          //删除子目录和文件
                    }
                    else
                    {
                        File.Delete(i.FullName);      //删除指定文件
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Info("删除本地文件失败：" + e.Message);
            }
        }
    }
}
