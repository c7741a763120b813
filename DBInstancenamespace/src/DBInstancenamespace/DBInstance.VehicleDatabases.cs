/*
 * Allocates and caches Firebird database connections per vehicle and assembles the communication
 * parameter set a vehicle interface needs for one ECU. Callers go through GetDatable, which under
 * a shared lock asks GetDBConnection for an idle DSD/GPC connection pair from a static pool of at
 * most 30 entries. It then marks the chosen side busy, runs the query through BeginGetTable and
 * clears the flag. Database file paths come from VehicleDSDorGPCname, which reads an XML map of
 * vehicles to platform folders once and remembers the last vehicle's paths. GetVCIParam combines
 * cached ECU data in A2_ECUInfo, XML framework files, GPC queries and a protocol XML file into a
 * name-value dictionary, reporting failures as numeric codes, while ReleaseDBCollectionInstance
 * disposes and removes the pooled pairs.
 */
using BaseConfig;
using FirebirdSql.Data.FirebirdClient;
using NLog;
using GALBERA.VDS.Web;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

namespace DBInstancenamespace
{
    /// <summary>
    /// Keeps all state in static fields, so every caller in the process shares one connection pool,
    /// one path cache and one parsed reprogramming list. ApplicationConfig.VDSMode switches both
    /// OpenVehicle and the protocol file choice in GetVCIParam.
    /// </summary>
    public class DBInstance : ApplicationConfig
    {
        /// <summary>
        /// 日志操作类
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 静态读取锁
        /// </summary>
        static object lockReleaseDB = new object();
        /// <summary>
        /// Guards pool allocation in GetDatable and teardown in ReleaseDBCollectionInstance, so
        /// FbConnectionCollection and the busy flags are changed by one thread at a time during
        /// those steps.
        /// </summary>
        static object lockobj = new object();
        /// <summary>
        /// 数据库实例最大个数
        /// </summary>
        static int DBConnetionnumberCount = 30;
        /// <summary>
        /// 数据库连接计数
        /// </summary>
        static int DBConnectnumber = 0;
        /// <summary>
        /// 数据库连接实例储存
        /// </summary>
        static Dictionary<int, DBConnectionInfo> FbConnectionCollection = new Dictionary<int, DBConnectionInfo>();
        /// <summary>
        /// DSD数据库文件路径记录容器
        /// </summary>
        static string DSDPahtLast = null;
        /// <summary>
        /// GPC数据库文件路径记录容器
        /// </summary>
        static string GPCPathLast = null;
        /// <summary>
        /// 车型名称记录容器
        /// </summary>
        static string VehnameLast = null;
        /// <summary>
        /// 已解析刷写框架文件的车型
        /// </summary>
        static string Veh = "";
        /// <summary>
        /// 刷写框架文件中的ECU信息
        /// </summary>
        static List<ECUClass> Ecuclasslist = new List<ECUClass>();
        /// <summary>
        /// 车型DSDName,GPCName路径记处容器
        /// </summary>
        static Dictionary<string, VehiclePath> VehiclePathCollection;
        /// <summary>
        /// 识别方式
        /// </summary>
        public static string identifyWay = "";
        /// <summary>
        /// 国家名
        /// </summary>

        public static string country = "";
        /// <summary>
        /// 刷写Ecu信息
        /// </summary>
        public static ConcurrentDictionary<string, ConcurrentDictionary<string, string>> A2_ECUInfo = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static string EscapeSqlText(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal; for
            // example O'Neil becomes O''Neil. A null value stays null, which then concatenates
            // into the query as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 申请数据库连接
        /// </summary>
        /// <param name="Vehicle"></param>
        /// <param name="DBConnection"></param>
        /// <returns></returns>
        static uint GetDBConnection(string Vehicle, out Dictionary<string, Conn> DBConnection, out int Countnumber)
        {
            //0成功，1获取连接失败，2配置文件错误
            DBConnection = new Dictionary<string, Conn>();
            // Countnumber is the pool key of the chosen entry. Keys start at 1, because
            // DBConnectnumber is incremented before its first use, so 0 here means nothing has
            // been chosen yet.
            Countnumber = 0;
            // While the pool holds fewer than DBConnetionnumberCount (30) entries, an idle entry
            // for the same vehicle is reused or a new pair is opened. Once it holds 30, the caller
            // has to wait for an entry to become idle.
            if (FbConnectionCollection.Count < DBConnetionnumberCount)
            {
                foreach (int item in FbConnectionCollection.Keys)
                {
                    DBConnectionInfo DBConnectionstatus = FbConnectionCollection[item];
                    // An entry counts as idle only when neither its DSD side nor its GPC side is
                    // flagged in use. In this branch it must also have been opened for the same
                    // vehicle.
                    if (!DBConnectionstatus.DSDUsing && !DBConnectionstatus.GPCUsing && FbConnectionCollection[item].VehicleName == Vehicle)
                    {
                        Countnumber = item;
                        DBConnection = FbConnectionCollection[item].DBConnection;
                        break;
                    }
                }
                // No idle same-vehicle entry was found, so a fresh DSD and GPC connection pair is
                // opened. A null path means the vehicle is absent from the vehicle map or the map
                // could not be read, and that is reported as 2.
                if (DBConnection.Count == 0)
                {
                    string GPCPath = VehicleDSDorGPCname(Vehicle, "GPC");
                    if (GPCPath == null)
                    {
                        return 2;
                    }
                    string DSDPath = VehicleDSDorGPCname(Vehicle, "DSD");
                    if (DSDPath == null)
                    {
                        return 2;
                    }
                    // Both connections are opened before either is checked, so a failure on one
                    // side returns 1 without adding anything to the pool.
                    Conn DSDConn = GetConn(DSDPath);
                    Conn GPCConn = GetConn(GPCPath);
                    if (DSDConn == null || GPCConn == null)
                    {
                        return 1;
                    }
                    else
                    {
                        // The counter grows by one for each new entry and becomes its key; for
                        // example, the first two distinct vehicles opened get keys 1 and 2.
                        // Replaced entries keep their old key, so the counter counts only new
                        // entries.
                        DBConnectnumber++;
                        DBConnection.Add("DSD", DSDConn);
                        DBConnection.Add("GPC", GPCConn);
                        DBConnectionInfo DBConnection1 = new DBConnectionInfo();
                        DBConnection1.VehicleName = Vehicle;
                        DBConnection1.DBNumber = DBConnectnumber;
                        DBConnection1.DSDConn = DSDConn;
                        DBConnection1.GPCConn = GPCConn;
                        DBConnection1.DSDPath = DSDPath;
                        DBConnection1.GPCPath = GPCPath;
                        Countnumber = DBConnectnumber;
                        DBConnection1.DBConnection = DBConnection;
                        // The new entry is added without a busy flag; GetDatable sets the flag
                        // after this method returns, still under lockobj. Control then reaches the
                        // check below, where the vehicle name matches and 0 is returned.
                        FbConnectionCollection.Add(DBConnectnumber, DBConnection1);
                    }
                }
                else
                {
                    // A reused same-vehicle entry needs no further work, so it returns success at
                    // once.
                    return 0;
                }
            }
            else
            {
                // With the pool full, the entries are scanned repeatedly for up to 10 seconds
                // until an idle one appears.
                DateTime StartTime = DateTime.Now;
                TimeSpan WaitTime = StartTime - StartTime;
                int Typenumber = 0;
                while (DBConnection.Count == 0 && WaitTime < new TimeSpan(0, 0, 10))
                {
                    _logger.Log(LogLevel.Info, "数据库连接分配等待中...");
                    WaitTime = DateTime.Now - StartTime;
                    foreach (int item in FbConnectionCollection.Keys)
                    {
                        DBConnectionInfo DBConnectionstatus = FbConnectionCollection[item];
                        if (!DBConnectionstatus.DSDUsing && !DBConnectionstatus.GPCUsing)
                        {
                            // On the first pass (Typenumber 0) only idle entries of the same
                            // vehicle are taken. From the second pass on, Typenumber is 1 and any
                            // idle entry is taken, even one opened for another vehicle.
                            if (Typenumber == 1)
                            {
                                Countnumber = item;
                                DBConnection = FbConnectionCollection[item].DBConnection;
                                break;
                            }
                            if (Typenumber == 0 && FbConnectionCollection[item].VehicleName == Vehicle)
                            {
                                Countnumber = item;
                                DBConnection = FbConnectionCollection[item].DBConnection;
                                break;
                            }
                        }
                    }
                    Typenumber = 1;
                }
            }
            if (DBConnection.Count != 0)
            {
                // A taken entry that already belongs to this vehicle is used as is; otherwise it
                // belongs to another vehicle and is rebuilt below for this one.
                if (FbConnectionCollection[Countnumber].VehicleName == Vehicle)
                {
                    _logger.Log(LogLevel.Info, "数据库连接分配成功");
                    return 0;
                }
                // The path lookups and connection opening repeat those of the pool-growth branch,
                // with the same codes: 2 for an unknown vehicle or an unreadable map, and 1 when a
                // connection cannot be created.
                string GPCPath = VehicleDSDorGPCname(Vehicle, "GPC");
                if (GPCPath == null)
                {
                    return 2;
                }
                string DSDPath = VehicleDSDorGPCname(Vehicle, "DSD");
                if (DSDPath == null)
                {
                    return 2;
                }
                Conn DSDConn = GetConn(DSDPath);
                Conn GPCConn = GetConn(GPCPath);
                if (DSDConn == null || GPCConn == null)
                {
                    return 1;
                }
                else
                {
                    DBConnection = new Dictionary<string, Conn>();
                    DBConnection.Add("DSD", DSDConn);
                    DBConnection.Add("GPC", GPCConn);
                    DBConnectionInfo DBConnection1 = new DBConnectionInfo();
                    DBConnection1.VehicleName = Vehicle;
                    DBConnection1.DSDConn = DSDConn;
                    DBConnection1.GPCConn = GPCConn;
                    DBConnection1.DSDPath = DSDPath;
                    DBConnection1.GPCPath = GPCPath;
                    DBConnection1.DBConnection = DBConnection;
                    // The old vehicle's two connections are disposed and the entry under the same
                    // key is replaced. The pool size stays the same, while the slot now serves the
                    // new vehicle.
                    FbConnectionCollection[Countnumber].DSDConn.Disposed();
                    FbConnectionCollection[Countnumber].GPCConn.Disposed();
                    FbConnectionCollection[Countnumber] = DBConnection1;
                    _logger.Log(LogLevel.Info, "数据库连接分配成功");
                    return 0;
                }

            }
            else
            {
                // Reached when the 10-second wait ends with no idle entry found.
                _logger.Log(LogLevel.Info, "数据库连接分配失败");
                return 1;
            }

        }
        /// <summary>
        /// 打开车型
        /// </summary>
        /// <param name="Vehicle"></param>
        /// <returns></returns>
        public static uint OpenVehicle(string Vehicle)
        {
            // In VDS3 mode the vehicle is accepted without any database check.
            if (ApplicationConfig.VDSMode == "VDS3")
            {
                return 0;
            }
            else
            {
                DataTable OutDatable;
                // Asks the GPC database whether any vehicule row carries this vehicle name. The
                // name is escaped because it is embedded in a quoted literal.
                uint pa = GetDatable(Vehicle, DSDORGPC.GPC, "select  VEHCOMTYPE from vehicule    where vehicule.vehcomtype='" + EscapeSqlText(Vehicle) + "'", out OutDatable);
                // Returns 0 when at least one row matches and 4 when none does or no table came
                // back. GetDatable also yields 0 with a null table when the vehicle's database
                // files cannot be located, which lands here as 4. Any other GetDatable code is
                // passed on unchanged.
                if (pa == 0)
                {
                    if (OutDatable == null)
                    {
                        return 4;
                    }
                    else
                    {
                        if (OutDatable.Rows.Count > 0)
                        {
                            return 0;
                        }
                        else
                        {
                            return 4;
                        }


                    }
                }
                else
                {
                    return pa;
                }

            }

        }
        /// <summary>
        /// 获取数据表集合
        /// </summary>
        /// <param name="Vehicle"></param>
        /// <param name="cmdstr"></param>
        /// <param name="OutDatable"></param>
        /// <returns></returns>
        public static uint GetDatable(string Vehicle, DSDORGPC WhichDB, string cmdstr, out DataTable OutDatable)
        {


            // Returns 0 on success and 1 when no connection could be allocated. When
            // GetDBConnection returns 2, this method still returns 0 with OutDatable left null, so
            // callers have to test the table for null.
            OutDatable = null;
            uint ret;
            Dictionary<string, Conn> DBConnection;
            int Tnumber = 0;
            // Only allocation and the busy flag are handled under the lock. Setting DSDUsing or
            // GPCUsing here keeps other callers from choosing the same side of this entry while
            // the query runs.
            lock (lockobj)
            {
                ret = GetDBConnection(Vehicle, out DBConnection, out Tnumber);
                if (ret == 0)
                {
                    if (WhichDB == DSDORGPC.DSD)
                    {
                        FbConnectionCollection[Tnumber].DSDUsing = true;
                    }
                    else
                    if (WhichDB == DSDORGPC.GPC)
                    {
                        FbConnectionCollection[Tnumber].GPCUsing = true;
                    }
                }
            }
            // The query itself runs outside the lock, so queries on different pool entries can run
            // at the same time.
            if (ret == 0)
            {
                GetDatableInfo gd = new GetDatableInfo();
                gd.cmdstr = cmdstr;
                gd.DBConnection = DBConnection;
                gd.DsdGpcConn = WhichDB;
                BeginGetTable(gd);
                OutDatable = gd.GetDataTable;
                // The busy flag is cleared once the query returns, whatever its result, which
                // makes the entry available to GetDBConnection again.
                if (WhichDB == DSDORGPC.DSD)
                {
                    FbConnectionCollection[Tnumber].DSDUsing = false;
                }
                else if (WhichDB == DSDORGPC.GPC)
                {
                    FbConnectionCollection[Tnumber].GPCUsing = false;
                }
                // Connection status 1 is returned as 2 and status 2 as 3. Any other status,
                // including 0, returns 0 with whatever table was read.
                if (gd.rel == 1)
                {
                    return 2;
                }
                else if (gd.rel == 2)
                {
                    return 3;
                }
            }
            else
            if (ret == 1)
            {
                return 1;
            }

            return 0;
        }
        /// <summary>
        /// 读取数据表
        /// </summary>
        /// <param name="GetDatablePar"></param>
        static void BeginGetTable(GetDatableInfo GetDatablePar)
        {
            // Picks the DSD or GPC connection by the requested database and hands it the SQL text.
            // It then copies the table and status code from Conn.GetDataTable back into the
            // request object, where GetDatable reads them.
            Dictionary<string, Conn> Conndict = GetDatablePar.DBConnection;
            Conn conn = null;
            if (GetDatablePar.DsdGpcConn == DSDORGPC.DSD)
            {
                conn = Conndict["DSD"];
            }
            else if (GetDatablePar.DsdGpcConn == DSDORGPC.GPC)
            {
                conn = Conndict["GPC"];
            }
            conn.cmdstring = GetDatablePar.cmdstr;
            uint rel = conn.GetDataTable(out DataTable dt);
            GetDatablePar.GetDataTable = dt;
            GetDatablePar.rel = rel;
        }


        /// <summary>
        /// 根据车型名称返回DSD/GPC文件名称
        /// </summary>
        /// <param name="Vehiclename"></param>
        /// <returns></returns>
        static string VehicleDSDorGPCname(string Vehiclename, string DSDORGPC)
        {
            // Serves both paths from the cache when the same vehicle as the last successful lookup
            // is asked for. The cache holds only one vehicle, so alternating between two vehicles
            // rebuilds the paths from the dictionary on each call.
            if (Vehiclename == VehnameLast)
            {
                try
                {
                    if (DSDORGPC == "DSD")
                    {
                        return DSDPahtLast;
                    }
                    else if (DSDORGPC == "GPC")
                    {
                        return GPCPathLast;
                    }
                    else
                        return null;
                }
                catch
                {
                    return null;
                }
            }
            // The vehicle map and the databases are found under a relative folder, so the process
            // working directory decides where they are looked for.
            string partDir = @"..\Data\Comm\DB";
            try
            {
                // The vehicle map is read once, and later lookups use the dictionary. The
                // dictionary is created before the file check, so if the file is missing it stays
                // empty and later lookups return null without trying to read the file again.
                if (VehiclePathCollection == null)
                {
                    try
                    {
                        VehiclePathCollection = new Dictionary<string, VehiclePath>();
                        XmlDocument doc1 = new XmlDocument();
                        string VehiclePath = Path.Combine(partDir, "VehicleandPlat.xml");
                        if (!File.Exists(VehiclePath))
                        {
                            return null;
                        }
                        doc1.Load(VehiclePath);
                        // Each Vehicle element must carry DSDName, GPCName, Name and Plat
                        // attributes. A missing attribute or a repeated Name throws, and the catch
                        // below resets the dictionary to null so that the next call reads the file
                        // again.
                        foreach (XmlNode Node in doc1.DocumentElement.SelectNodes("Vehicle"))
                        {
                            VehiclePath VehiclePathpart = new VehiclePath();
                            VehiclePathpart.DSDName = Node.Attributes["DSDName"].Value;
                            VehiclePathpart.GPCName = Node.Attributes["GPCName"].Value;
                            VehiclePathpart.VehicleName = Node.Attributes["Name"].Value;
                            VehiclePathpart.Platname = Node.Attributes["Plat"].Value;
                            VehiclePathCollection.Add(VehiclePathpart.VehicleName, VehiclePathpart);

                        }

                    }
                    catch
                    {
                        VehiclePathCollection = null;
                        return null;
                    }
                }
                if (VehiclePathCollection.Keys.Contains(Vehiclename))
                {
                    // Builds each path from the base folder, then the platform folder, then the
                    // file name; for example Plat P1 and DSDName a.fdb give
                    // ..\Data\Comm\DB\P1\a.fdb. Both paths are cached together, so the second
                    // lookup for the same vehicle is served from the cache.
                    DSDPahtLast = Path.Combine(partDir, VehiclePathCollection[Vehiclename].Platname, VehiclePathCollection[Vehiclename].DSDName);
                    GPCPathLast = Path.Combine(partDir, VehiclePathCollection[Vehiclename].Platname, VehiclePathCollection[Vehiclename].GPCName);
                    VehnameLast = Vehiclename;
                    // Any kind other than DSD or GPC returns null, which GetDBConnection reports
                    // as a configuration error, code 2.
                    if (DSDORGPC == "DSD")
                    {
                        return DSDPahtLast;
                    }
                    else if (DSDORGPC == "GPC")
                    {
                        return GPCPathLast;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// 创建数据库连接
        /// </summary>
        /// <param name="DBPath"></param>
        /// <returns></returns>
        static Conn GetConn(string DBPath)
        {

            // Any exception from creating or opening the connection becomes null, which
            // GetDBConnection reports as code 1.
            try
            {
                Conn conn = new Conn();

                conn.Create(DBPath);

                return conn;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// 关闭静态连接状态
        /// </summary>
        public static void ReleaseDBCollectionInstance()
        {
            lock (lockobj)
            {
                // Keys are copied with ToList because entries are removed inside the loop, and
                // removing from a Dictionary while enumerating its live key collection throws.
                foreach (var item in FbConnectionCollection.Keys.ToList())
                {
                    // Each entry is handled in its own try, so one failing dispose does not stop
                    // the others. If a dispose throws, that entry is not removed and stays in the
                    // pool.
                    try
                    {
                        DBConnectionInfo DBSaveinfo = FbConnectionCollection[item];
                        DBSaveinfo.DSDConn.Disposed();
                        DBSaveinfo.GPCConn.Disposed();
                        FbConnectionCollection[item] = null;
                        FbConnectionCollection.Remove(item);
                    }
                    catch
                    { }

                }
            }
        }

        /// <summary>
        /// Builds the vehicle interface parameters for one ECU and returns 0 on success; every
        /// nonzero code comes with VciParams set to null. The source depends on A2_ECUInfo: cached
        /// DoIP data is returned as is, and other cached family data is mapped to CAN parameters.
        /// With an empty cache, the pins come from VehicleScanFramework.xml or the GPC database and
        /// the rest from a protocol XML file.
        /// </summary>
        public static uint GetVCIParam(ConcurrentDictionary<string, string> TransactionTypes, string Vehicle, string Familyname, string ECUName, out Dictionary<string, string> VciParams)
        {
            string HighPin = string.Empty;
            string LowPin = string.Empty;
            string VCIname = string.Empty;
            bool plus = false;
            VciParams = new Dictionary<string, string>();
            WebConnection.VCIParamResult VciInfoResult = null;
            // The scan framework file sits under the application startup folder, in a subfolder
            // named after the vehicle. The database folder used elsewhere in this class is
            // relative to the working directory instead.
            string path = System.Windows.Forms.Application.StartupPath + "\\Data\\VehicleScan\\" + Vehicle + "\\VehicleScanFramework.xml";
            System.Xml.XmlDocument doc = new XmlDocument();
            // For a family whose transaction type is the DoIP one, cached entries in A2_ECUInfo
            // are copied unchanged and returned with 0. If the cache holds nothing for the family,
            // control falls through to the paths below.
            if (TransactionTypes.ContainsKey(Familyname) && TransactionTypes[Familyname].Equals("MVCI_ISO_13400_DoIP_Vehicle"))
            {
                // 从文件中解析相应的参数
                if (A2_ECUInfo.ContainsKey(Familyname) && A2_ECUInfo[Familyname].Count > 0)
                {
                    foreach (var item in A2_ECUInfo[Familyname])
                    {
                        VciParams.Add(item.Key, item.Value);
                    }
                    return 0;
                }

            }
            // 如果字典中有相应family的param信息，则直接从字典中获取信息返回，否则再进行解析；
            if (A2_ECUInfo.Count > 0 && A2_ECUInfo != null)
            {
                // Any non-empty cache selects this path, even when it lacks the requested family,
                // which then yields code 8. Dictionary.Add throws on a key that is already
                // present, and the catch below turns that into code 5.
                try
                {
                    // 固定参数
                    VciParams.Add("CP_CanPhysReqFormat", "0x05");
                    VciParams.Add("CP_CanRespUUDTFormat", "0x05");
                    VciParams.Add("CP_CanRespUSDTFormat", "0x05");
                    VciParams.Add("FireWallHandling", "1");
                    VciParams.Add("BusType", "ISO_11898_2_DWCAN");

                    // 从文件中解析相应的参数
                    // ECU特有的文件
                    if (A2_ECUInfo.ContainsKey(Familyname))
                    {
                        // 需求，family下的所有ECU CP_Baudrate写成查询到的节点的值
                        if (A2_ECUInfo[Familyname].ContainsKey("CP_Baudrate"))
                        {
                            VciParams.Add("CP_Baudrate", A2_ECUInfo[Familyname]["CP_Baudrate"].ToString());
                        }
                        // 需求，family下的所有ECU HighPin和LowPin根据LinkEndPointType节点确定
                        if (A2_ECUInfo[Familyname].ContainsKey("LinkEndPointType"))
                        {
                            // The link type selects the connector pin pair; for example
                            // PowertrainCan gives HighPin 6 and LowPin 14. A link type not listed
                            // here adds no pin entries.
                            if (A2_ECUInfo[Familyname]["LinkEndPointType"].Equals("PowertrainCan"))
                            {
                                VciParams.Add("HighPin", "6");
                                VciParams.Add("LowPin", "14");
                            }
                            else if (A2_ECUInfo[Familyname]["LinkEndPointType"].Equals("FastBodyCan"))
                            {
                                VciParams.Add("HighPin", "3");
                                VciParams.Add("LowPin", "11");
                            }
                            else if (A2_ECUInfo[Familyname]["LinkEndPointType"].Equals("ChassisCan"))
                            {
                                VciParams.Add("HighPin", "12");
                                VciParams.Add("LowPin", "13");
                            }
                            else if (A2_ECUInfo[Familyname]["LinkEndPointType"].Equals("TertiaryCan"))
                            {
                                VciParams.Add("HighPin", "1");
                                VciParams.Add("LowPin", "9");
                            }
                            else if (A2_ECUInfo[Familyname]["LinkEndPointType"].Equals("FourthCan"))
                            {
                                VciParams.Add("HighPin", "2");
                                VciParams.Add("LowPin", "10");
                            }
                        }
                        // 需求-family下的所有ECU,CP_CanPhysReqId都取Node/EcuAddress的值，十六进制
                        if (A2_ECUInfo[Familyname].ContainsKey("NodeEcuAddress"))
                        {
                            // The address values are copied as stored in the cache, with no
                            // conversion.
                            VciParams.Add("CP_CanPhysReqId", A2_ECUInfo[Familyname]["NodeEcuAddress"].ToString());
                        }
                        // 如果family下的所有ECU，CP_CanRespUSDTId都找Node/TesterAddress的值，十六进制
                        if (A2_ECUInfo[Familyname].ContainsKey("NodeTesterAddress"))
                        {
                            VciParams.Add("CP_CanRespUSDTId", A2_ECUInfo[Familyname]["NodeTesterAddress"].ToString());
                        }
                        // 如果family下的所有ECU，CP_CanRespUUDTId都找Node/FunctionalAddress"的值，十六进制
                        if (A2_ECUInfo[Familyname].ContainsKey("NodeFunctionalAddress"))
                        {
                            VciParams.Add("CP_CanRespUUDTId", A2_ECUInfo[Familyname]["NodeFunctionalAddress"].ToString());
                        }
                        // 如果family下的所有ECU， CP_RC78Handling参数取从ecu节点下查找
                        if (A2_ECUInfo[Familyname].ContainsKey("CommsHandleRespPending"))
                        {
                            if (A2_ECUInfo[Familyname]["CommsHandleRespPending"].Equals("TRUE"))
                            {
                                VciParams.Add("CP_RC78Handling", "1");
                            }
                            else
                            {
                                VciParams.Add("CP_RC78Handling", "0");
                            }
                        }
                        // 如果family下的所有ECU，CP_P2Max 参数从ecu节点下去查找，最后加单位us
                        if (A2_ECUInfo[Familyname].ContainsKey("TimingMaxReqRespTime"))
                        {
                            // Appending three zeros multiplies the stored time by 1000 as text;
                            // for example a cached 50 becomes 50000. The pending-completion and
                            // tester-present times below are built the same way.
                            VciParams.Add("CP_P2Max", A2_ECUInfo[Familyname]["TimingMaxReqRespTime"].ToString() + "000");
                        }
                        if (A2_ECUInfo[Familyname].ContainsKey("TimingRespPendingMaxCmpd"))
                        {
                            VciParams.Add("CP_RC78CompletionTimeout", A2_ECUInfo[Familyname]["TimingRespPendingMaxCmpd"].ToString() + "000");
                        }
                        // 如果family下的所有ECU, 需求：功能地址模式，如果为TRUE写1，否写0
                        if (A2_ECUInfo[Familyname].ContainsKey("KeepAliveSendFunctional"))
                        {
                            if (A2_ECUInfo[Familyname]["KeepAliveSendFunctional"].Equals("TRUE"))
                            {
                                VciParams.Add("CP_TesterPresentAddrMode", "1");
                            }
                            else
                            {
                                VciParams.Add("CP_TesterPresentAddrMode", "0");
                            }
                        }
                        // 如果family下的所有ECU，需求：保持活动，写1
                        if (A2_ECUInfo[Familyname].ContainsKey("KeepAliveEnabled"))
                        {
                            // The mere presence of KeepAliveEnabled turns tester-present handling
                            // on, whatever its value, and also sets the fixed message bytes.
                            VciParams.Add("CP_TesterPresentHandling", "1");
                            // 特定值固定写死
                            VciParams.Add("CP_TesterPresentMessage", "0x0C 0x02 0x3E 0x00");
                        }
                        // 如果family下的所有ECU，需求：发送间隔，取实际值，单位us,固定单位1000
                        if (A2_ECUInfo[Familyname].ContainsKey("KeepAliveCallbackTime"))
                        {
                            VciParams.Add("CP_TesterPresentTime", A2_ECUInfo[Familyname]["KeepAliveCallbackTime"].ToString() + "000");
                        }
                        // 需求：“发送测试人员保持存在消息”的方式
                        if (A2_ECUInfo[Familyname].ContainsKey("KeepAliveCallbackTime"))
                        {
                            // This reads the same KeepAliveCallbackTime entry as above and
                            // compares it with Cyclic and BusIdle; any other value adds nothing
                            // here.
                            if (A2_ECUInfo[Familyname]["KeepAliveCallbackTime"].Equals("Cyclic"))
                            {
                                VciParams.Add("CP_TesterPresentSendType", "0");
                            }
                            else if (A2_ECUInfo[Familyname]["KeepAliveCallbackTime"].Equals("BusIdle"))
                            {
                                VciParams.Add("CP_TesterPresentAddrMode", "1");
                            }
                        }
                    }
                    else
                    {
                        // A non-empty cache without this family ends with code 8 and does not fall
                        // back to the file or database path.
                        VciParams = null;
                        return 8;
                    }
                    return 0;
                }
                catch
                {
                    VciParams = null;
                    return 5;
                }
            }
            else
            {
                // With an empty cache, pins are looked up first in the scan framework file, and
                // nothing here catches errors. Matching is by substring: the vehicle, family and
                // ECU arguments must each contain the node's name attribute, so a family argument
                // BCM_A matches a Family node named BCM. Any HighPin, LowPin or VCINAME attribute
                // sets plus, and a later matching ECU node overwrites earlier values.
                if (File.Exists(path))
                {
                    doc.Load(path);
                    XmlNode nodenewf = doc.DocumentElement.SelectSingleNode("Vehicle");
                    if (Vehicle.Contains(nodenewf.Attributes["name"].Value.ToString()))
                    {
                        foreach (XmlNode node in nodenewf.SelectNodes("Family"))
                        {
                            if (Familyname.Contains(node.Attributes["name"].Value.ToString()))
                            {
                                foreach (XmlNode Ecunode in node.SelectNodes("ECU"))
                                {
                                    if (ECUName.Contains(Ecunode.Attributes["name"].Value.ToString()))
                                    {
                                        if (Ecunode.Attributes["HighPin"] != null)
                                        {
                                            plus = true;
                                            HighPin = Ecunode.Attributes["HighPin"].Value.ToString();
                                        }
                                        if (Ecunode.Attributes["LowPin"] != null)
                                        {
                                            plus = true;
                                            LowPin = Ecunode.Attributes["LowPin"].Value.ToString();
                                        }
                                        if (Ecunode.Attributes["VCINAME"] != null)
                                        {
                                            plus = true;
                                            VCIname = Ecunode.Attributes["VCINAME"].Value.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The reprogramming framework is parsed only when the vehicle differs from the
                // last one parsed. Veh is set only after the whole file loads, so a failure leaves
                // it unchanged and the next call tries again. Ecuclasslist is only ever appended
                // to here, and its entries later decide the CP_P2Max lower bound.
                if (Vehicle != Veh)
                {
                    string frameworkPath = System.Windows.Forms.Application.StartupPath + "\\Data\\Reprogramming\\" + Vehicle + "\\ReprogrammingFramework.xml";
                    System.Xml.XmlDocument frameworkDoc = new XmlDocument();


                    if (File.Exists(frameworkPath))
                    {
                        try
                        {
                            frameworkDoc.Load(frameworkPath);


                            foreach (XmlNode Node in frameworkDoc.SelectSingleNode("//Reprogramming//Vehicle//ECUReprogramming").SelectNodes("Family"))
                            {
                                foreach (XmlNode ECU in Node.SelectNodes("ECU"))
                                {
                                    ECUClass EcuC = new ECUClass();
                                    // Each ECU element needs DispECU, name, fakeECU and fakeFamily
                                    // attributes. A missing one throws, and the empty catch below
                                    // skips the rest of the file.
                                    EcuC.Disufamilyname = ECU.Attributes["DispECU"].Value;
                                    EcuC.ECUname = ECU.Attributes["name"].Value;
                                    EcuC.Fakeecuname = ECU.Attributes["fakeECU"].Value;
                                    EcuC.Fakefamilyname = ECU.Attributes["fakeFamily"].Value;
                                    EcuC.Familyname = Node.Attributes["name"].Value;

                                    Ecuclasslist.Add(EcuC);
                                }
                            }
                            Veh = Vehicle;
                        }
                        catch { }

                    }
                }
                string protname = "";
                VciInfoResult = new WebConnection.VCIParamResult();
                // When the scan file supplied any attribute, both pins must be present or the
                // method returns 2. The database is then not queried for pins, and VCIname is used
                // as the protocol file name further on.
                if (plus)
                {
                    VciParams = new Dictionary<string, string>();
                    if (string.IsNullOrEmpty(HighPin) || string.IsNullOrEmpty(LowPin))
                    {
                        VciParams = null;
                        return 2;
                    }
                    else
                    {
                        VciParams.Add("HighPin", HighPin);
                        VciParams.Add("LowPin", LowPin);
                    }
                }
                else
                {
                    try
                    {
                        // Looks up the connector pins and the ECU type id for this vehicle, family
                        // and ECU through the physical link tables. The three names are escaped
                        // because they sit in quoted literals.
                        string cmdstr = "select connectorpin.conpinnumber,connectorpin.conpintype,ecutype.ecutyid from connectorpin join i_phycon on(i_phycon.conpinid=connectorpin.conpinid)\r\n                           join physicallink on(physicallink.phyid=i_phycon.phyid) join ecu on(ecu.phyid=physicallink.phyid) join family on(family.famid=ecu.famid)\r\n                           join vehicule on(family.vehid=vehicule.vehid) join ecutype on(ecutype.ecutyid=ecu.ecutyid) join FAMTYPE on (FAMILY.FAMTYID = FAMTYPE.FAMTYID) where vehicule.vehcomtype='" + EscapeSqlText(Vehicle) + "' \r\n                           and ecutype.ecuname='" + EscapeSqlText(ECUName) + "' and  famtype.famname='" + EscapeSqlText(Familyname) + "'";
                        //根据数据库 获取引脚信息


                        VciParams = new Dictionary<string, string>();
                        DataTable cmdstrdataTable;

                        // Only the returned table is checked, not the return code; a null table
                        // gives code 4.
                        GetDatable(Vehicle, DSDORGPC.GPC, cmdstr, out cmdstrdataTable);

                        if (cmdstrdataTable != null)
                        {
                            // One or two pin rows are accepted, while none or more than two gives
                            // code 1. The ECU type id of the first row is kept for the protocol
                            // query below.
                            if (cmdstrdataTable.Rows.Count == 0 || cmdstrdataTable.Rows.Count > 2)
                            {
                                VciParams = null;
                                return 1;
                            }
                            else
                            {
                                protname = cmdstrdataTable.Rows[0]["ecutyid"].ToString();
                                for (int i = 0; i < cmdstrdataTable.Rows.Count; i++)
                                {
                                    //解析
                                    string type = cmdstrdataTable.Rows[i]["conpintype"].ToString();
                                    string number = cmdstrdataTable.Rows[i]["conpinnumber"].ToString();

                                    // A K-line pin must be the only row, and it becomes HighPin
                                    // with LowPin 0. When there are two rows, a K row returns 1.
                                    if (type == "K")
                                    {
                                        if (cmdstrdataTable.Rows.Count == 2)
                                        {
                                            VciParams = null;
                                            return 1;
                                        }
                                        else
                                        {
                                            VciParams.Add("HighPin", number);
                                            VciParams.Add("LowPin", "0");
                                        }
                                    }
                                    else
                                        if (type == "HI" || type == "LOW")
                                    {
                                        // A single HI or LOW row is used as HighPin with LowPin 0.
                                        // Two rows should be one HI and one LOW; for example rows
                                        // (6, HI) and (14, LOW) give HighPin 6 and LowPin 14. Two
                                        // rows of the same type return 3, and any unknown type
                                        // returns 2.
                                        if (cmdstrdataTable.Rows.Count == 1)
                                        {
                                            VciParams.Add("HighPin", number);
                                            VciParams.Add("LowPin", "0");
                                        }
                                        else
                                        {
                                            if (type == "HI")
                                            {
                                                if (VciParams.Keys.Contains("HighPin"))
                                                {
                                                    VciParams = null;
                                                    return 3;
                                                }
                                                else
                                                    VciParams.Add("HighPin", number);
                                            }
                                            if (type == "LOW")
                                            {
                                                if (VciParams.Keys.Contains("LowPin"))
                                                {
                                                    VciParams = null;
                                                    return 3;
                                                }
                                                else
                                                    VciParams.Add("LowPin", number);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        VciParams = null;
                                        return 2;
                                    }

                                }
                            }
                        }
                        else
                        {
                            VciParams = null;
                            return 4;
                        }
                    }
                    catch
                    {
                        VciParams = null;
                        return 4;
                    }
                }
                #region 解析ECU文件
                try
                {
                    // Protocol files are read from a relative folder, the parent of the database
                    // folder used by VehicleDSDorGPCname.
                    string PartDir = @"..\Data\Comm";
                    string protfname = String.Empty;

                    // In VDS3 mode the protocol file name comes from the interface result, when
                    // that is set. Otherwise it is the scan file's VCINAME when plus is set, or
                    // else it is read from the protocol table by ECU type id.
                    if (ApplicationConfig.VDSMode == "VDS3" && !string.IsNullOrEmpty(VciInfoResult.protfname))
                    {
                        protfname = VciInfoResult.protfname;
                    }
                    else if (plus)
                    {
                        protfname = VCIname;
                    }
                    else
                    {
                        // The ECU type id from the pin query is inserted without quotes, as a
                        // numeric value. Zero rows or a null table give code 5, and more than one
                        // row gives code 6.
                        string protcmdstr = "select protocol.protfname1 from protocol join ecutype on(ecutype.protid=protocol.protid)\r\n                                 where ecutype.ecutyid=" + protname + "";
                        //解析
                        DataTable GetDatableprotname;
                        GetDatable(Vehicle, DSDORGPC.GPC, protcmdstr, out GetDatableprotname);
                        if (GetDatableprotname == null || GetDatableprotname.Rows.Count == 0)
                        {
                            VciParams = null;
                            return 5;
                        }
                        else
                        {
                            if (GetDatableprotname.Rows.Count > 1)
                            {
                                VciParams = null;
                                return 6;
                            }
                            else
                            {
                                protfname = GetDatableprotname.Rows[0]["protfname1"].ToString();
                            }

                        }
                    }
                    XmlDocument doc1 = new XmlDocument();
                    // A protocol file that does not exist under the folder gives code 7.
                    if (!File.Exists(Path.Combine(PartDir, protfname)))
                    {
                        VciParams = null;
                        return 7;
                    }
                    doc1.Load(Path.Combine(PartDir, protfname));
                    XmlNamespaceManager ns = new XmlNamespaceManager(doc1.NameTable);
                    ns.AddNamespace("ns", "http://www.talririx.fr/actidiag/author/vci/descripteur/pduDesc");

                    // Elements are selected through the namespace bound to the ns prefix, and a
                    // file without a Bus element gives code 8. The bus ShortName, with spaces
                    // removed, becomes BusType, or an empty string when the attribute is missing.
                    XmlNode Bus = doc1.SelectSingleNode("//ns:Bus", ns);
                    XmlNodeList Comparam = doc1.SelectNodes("//ns:Comparam", ns);
                    string BusTypeshortName = "";
                    if (Bus != null)
                    {
                        if (Bus.Attributes["ShortName"] != null && Bus.Attributes["ShortName"].Value != null)
                        {
                            BusTypeshortName = Bus.Attributes["ShortName"].Value;
                            BusTypeshortName = BusTypeshortName.Replace(" ", "");
                        }
                        VciParams.Add("BusType", BusTypeshortName);
                    }
                    else
                    {
                        VciParams = null;
                        return 8;
                    }
                    if (Comparam != null)
                    {
                        foreach (XmlNode node in Comparam)
                        {
                            string ParamName = "";
                            // Each Comparam with a ShortName adds one parameter, with spaces
                            // removed from name and value. The change-speed and tester-present
                            // messages keep their spaces in the value. Only the first occurrence
                            // of a name is kept, so pins set earlier are never overwritten, and a
                            // Comparam without a Value adds its name with an empty string.
                            if (node.Attributes["ShortName"] != null && node.Attributes["ShortName"].Value != null)
                            {
                                ParamName = node.Attributes["ShortName"].Value;

                                ParamName = ParamName.Replace(" ", "");
                                string ParamValue = "";
                                if (node.Attributes["Value"] != null && node.Attributes["Value"].Value != null)
                                {
                                    ParamValue = node.Attributes["Value"].Value;
                                    if (ParamName != "CP_ChangeSpeedMessage" && ParamName != "CP_TesterPresentMessage")
                                        ParamValue = ParamValue.Replace(" ", "");
                                }
                                if (!(VciParams.Keys.Contains(ParamName)))
                                {
                                    VciParams.Add(ParamName, ParamValue);
                                }
                            }
                        }
                        // Defaults are filled only where the file gave nothing: the fixed
                        // tester-present message and a tester-present time of 2000000.
                        try
                        {
                            if (!(VciParams.Keys.Contains("CP_TesterPresentMessage")))
                            {
                                VciParams.Add("CP_TesterPresentMessage", "0x0C 0x02 0x3E 0x00");
                            }
                        }
                        catch { }
                        try
                        {
                            if (!(VciParams.Keys.Contains("CP_TesterPresentTime")))
                            {
                                VciParams.Add("CP_TesterPresentTime", "2000000");
                            }
                        }
                        catch { }
                        // The first reprogramming entry whose fake family and fake ECU equal the
                        // arguments sets a lower bound for CP_P2Max. The bound is 10000000 when
                        // the fake ECU name differs from the real one and 1000000 when they match;
                        // for example 50000 is raised to 1000000 in the second case, while
                        // 20000000 is kept. A missing value is added at the bound, and a value
                        // int.Parse cannot read is left as it was.
                        foreach (ECUClass item in Ecuclasslist)
                        {
                            if (item.Fakefamilyname == Familyname && item.Fakeecuname == ECUName)
                            {

                                if (item.Fakeecuname != item.ECUname)
                                {
                                    try
                                    {
                                        if (VciParams.Keys.Contains("CP_P2Max"))
                                        {
                                            int t2maxvalue = int.Parse(VciParams["CP_P2Max"]);
                                            if (t2maxvalue < 10000000)
                                            {
                                                t2maxvalue = 10000000;
                                            }
                                            VciParams["CP_P2Max"] = t2maxvalue.ToString();
                                        }
                                        else
                                        {

                                            VciParams.Add("CP_P2Max", "10000000");
                                        }
                                        break;
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        if (VciParams.Keys.Contains("CP_P2Max"))
                                        {
                                            int t2maxvalue = int.Parse(VciParams["CP_P2Max"]);
                                            if (t2maxvalue < 1000000)
                                            {
                                                t2maxvalue = 1000000;
                                            }
                                            VciParams["CP_P2Max"] = t2maxvalue.ToString();
                                        }
                                        else
                                        {

                                            VciParams.Add("CP_P2Max", "1000000");
                                        }
                                        break;
                                    }
                                    catch
                                    {
                                        break;
                                    }


                                }
                            }
                        }
                        #region 添加保持活动参数
                        // Tester-present handling defaults to on and its address mode to 0 when
                        // neither the cache nor the file set them. The message check repeats the
                        // default applied above.
                        try
                        {
                            if (!(VciParams.Keys.Contains("CP_TesterPresentHandling")))
                            {
                                VciParams.Add("CP_TesterPresentHandling", "1");
                            }
                        }
                        catch { }
                        try
                        {
                            if (!(VciParams.Keys.Contains("CP_TesterPresentAddrMode")))
                            {
                                VciParams.Add("CP_TesterPresentAddrMode", "0");
                            }
                        }
                        catch { }
                        try
                        {
                            if (!(VciParams.Keys.Contains("CP_TesterPresentMessage")))
                            {
                                VciParams.Add("CP_TesterPresentMessage", "0x0C 0x02 0x3E 0x00");
                            }
                        }
                        catch { }
                        #endregion
                    }
                    else
                    {
                        // Reached only when SelectNodes returned null, and it shares code 8 with a
                        // missing Bus element.
                        VciParams = null;
                        return 8;
                    }

                    return 0;
                }
                catch
                {
                    // Any other exception while reading the protocol file or building the
                    // parameters gives code 5, the same code as an empty protocol query.
                    VciParams = null;
                    return 5;
                }

                #endregion
            }



        }
        /// <summary>
        /// 从刷写文件中获取刷写参数
        /// </summary>
        /// <param name="piFiVehiclePath"></param>
        /// <param name="piParamsDict"></param>
        private static void GetParamsFromPiFile(string piFiVehiclePath, out Dictionary<string, Dictionary<string, string>> piParamsDict)
        {
            // Reads ECU communication parameters from a reprogramming file into a map from ECU
            // name to parameter names and values, following KeyModules, KeyModule, ECU,
            // ComParameters and Parameters. A missing file leaves the map empty. A repeated ECU or
            // parameter name, or a missing element or attribute, throws to the caller, since
            // nothing here catches.
            piParamsDict = new Dictionary<string, Dictionary<string, string>>();
            XmlDocument doc = new XmlDocument();
            if (File.Exists(piFiVehiclePath))
            {
                doc.Load(piFiVehiclePath);
                foreach (XmlNode itemNode in doc.DocumentElement.SelectSingleNode("KeyModules").SelectNodes("KeyModule"))
                {
                    foreach (XmlNode itemChildNode in itemNode.SelectNodes("ECU"))
                    {
                        Dictionary<string, string> comParameters = new Dictionary<string, string>();
                        foreach (XmlNode itemChildParamNode in itemChildNode.SelectSingleNode("ComParameters").SelectNodes("Parameters"))
                        {
                            comParameters.Add(itemChildParamNode.Attributes["Name"].Value, itemChildParamNode.Attributes["Value"].Value);
                        }
                        piParamsDict.Add(itemChildNode.Attributes["Name"].Value, comParameters);
                    }
                }
            }
        }
 
    }
    /// <summary>
    /// 车型路径对照表
    /// </summary>
    class VehiclePath
    {
        /// <summary>
        /// Holds one Vehicle element of the vehicle map; VehicleDSDorGPCname combines Platname with
        /// DSDName or GPCName to build a database path.
        /// </summary>
        public string VehicleName = "";
        public string Platname = "";
        public string DSDName = "";
        public string GPCName = "";
    }
    /// <summary>
    /// 读取数据发送数据类
    /// </summary>
    class GetDatableInfo
    {
        /// <summary>
        /// 数据库连接信息
        /// </summary>
        public Dictionary<string, Conn> DBConnection;
        /// <summary>
        /// 执行语句
        /// </summary>
        public string cmdstr;
        /// <summary>
        /// 执行数据库
        /// </summary>
        public DSDORGPC DsdGpcConn;
        /// <summary>
        /// 获取数据表
        /// </summary>
        public DataTable GetDataTable;
        /// <summary>
        /// 执行状态，0成功，1失败，2执行中
        /// </summary>
        public uint rel;

    }
}
