/*
 * Wraps an embedded Firebird database file behind a Conn object and defines plain holders for ECU
 * names and per-vehicle connection sets. Callers run Create first to build the connection, set
 * cmdstring, then call GetDataTable for queries or CmdExecute for other statements, and finish
 * with Disposed. The connection opens lazily on the first query or command and stays open between
 * calls. Each call replaces cmd with a new command for the current cmdstring. Results come back as
 * numeric codes rather than exceptions.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Forms;

namespace DBInstancenamespace
{
    /// <summary>
    /// 据Firebird数据库连接类
    /// </summary>
    public class Conn
    {
        /// <summary>
        /// Firebird数据库连接
        /// </summary>
        private FbConnectionStringBuilder connBuilder = new FbConnectionStringBuilder();

        /// <summary>
        /// Null until Create succeeds, and null again after Disposed, so calls made in those states
        /// fail inside their try blocks and return their failure code.
        /// </summary>
        public FbConnection conn1;

        /// <summary>
        /// 数据库NLog
        /// </summary>
        private static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();


        /// <summary>
        /// 执行的sql字符串
        /// </summary>
        public string cmdstring;

        /// <summary>
        /// Holds the command from the latest GetDataTable or CmdExecute call so that Disposed can
        /// release it.
        /// </summary>
        public FbCommand cmd;
        /// <summary>
        /// 创建Firebird数据库连接
        /// </summary>
        /// <param name="DBPath">数据库的路径</param>
        public uint Create(string DBPath)
        {
            connBuilder.UserID = @"SYSDBA";
            connBuilder.ServerType = FbServerType.Embedded;
            connBuilder.Role = "administrator";
            // Backslashes become the platform separator, so a path such as a\b.fdb stays usable
            // where the separator is '/'.
            connBuilder.Database = DBPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);

            try
            {
                // Building the FbConnection only stores the connection string and does not open
                // the file, so a wrong path shows up later when GetDataTable or CmdExecute opens
                // it.
                conn1 = new FbConnection(connBuilder.ConnectionString);
                _logger.Log(NLog.LogLevel.Info, DBPath + "数据库连接创建成功");
                return 0;
            }
            catch
            {
                _logger.Log(NLog.LogLevel.Info, DBPath + "数据库连接创建失败");
                return 1;
            }

        }

        /// <summary>
        /// 关闭Firebird数据库连接数据库关闭
        /// </summary>
        public void Disposed()
        {
            try
            {
                if (conn1 != null)
                {
                    // ConnectionState.Closed has the value 0, so any other state leads to Close.
                    if(conn1.State != 0)
                    {
                        conn1.Close();
                    }

                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                // Fields are cleared even when they were already null, so calling Disposed twice
                // does no harm.
                cmd = null;
                conn1 = null;
            }
            catch
            {

            }

        }

        /// <summary>
        /// 获得数据表
        /// </summary>
        /// <param name="DataTablepar">获取的数据表</param>
        /// <returns></returns>
        public uint GetDataTable(out DataTable DataTablepar)
        {
            try
            {
                // Only a connection that is not Open gets opened, and it stays open for later
                // calls.
                if (conn1.State != ConnectionState.Open)
                {
                    conn1.Open();
                    _logger.Log(NLog.LogLevel.Info, connBuilder.Database + "数据库打开成功");//打开数据库连接器
                }
            }
            catch
            {
                _logger.Log(NLog.LogLevel.Info, connBuilder.Database + "数据库打开失败！");
                DataTablepar = null;
                return 1;//数据库打开失败
            }

            try
            {
                cmd = conn1.CreateCommand();

                cmd.CommandText = cmdstring;
                FbDataAdapter myCommand =new FbDataAdapter();
                DataSet sreader = new DataSet();
                myCommand.SelectCommand = cmd;
                // The second argument of this Fill overload names the source table; Tables[0]
                // takes the first table filled.
                myCommand.Fill(sreader, conn1.ConnectionString);             
                DataTablepar =  sreader.Tables[0];
                
                
                return 0;
            }
            catch (Exception)
            {
                _logger.Log(NLog.LogLevel.Info, cmdstring + "执行失败");
                DataTablepar = null;
                // Code 1 means the open failed and code 2 means the query failed; in both cases
                // the out table is null.
                return 2;//cmd执行失败
            }
        }

        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <returns></returns>
        public int CmdExecute()
        {

            try
            {
                // Unlike GetDataTable, open failures and statement failures both return 1 and
                // neither is logged.
                if (conn1.State != ConnectionState.Open)
                {
                    conn1.Open();

                }
                cmd = conn1.CreateCommand();
                cmd.CommandText = cmdstring;

                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception)
            {
                return 1;//执行失败
            }
        }
    }

    /// <summary>
    /// Five name strings that start empty rather than null.
    /// </summary>
    internal class ECUClass
    {
        public string Familyname = "";
        public string ECUname = "";
        public string Disufamilyname = "";
        public string Fakefamilyname = "";
        public string Fakeecuname = "";
    }

    /// <summary>
    /// Groups the DSD and GPC connections of one vehicle with their paths and in-use flags;
    /// DBConnection maps a string key to a Conn.
    /// </summary>
    public class DBConnectionInfo
    {
        public string VehicleName = "";
        public int DBNumber;
        public Conn DSDConn;
        public Conn GPCConn;
        public string DSDPath;
        public string GPCPath;
        public bool DSDUsing;
        public bool GPCUsing;
        public Dictionary<string, Conn> DBConnection;
    }

}
