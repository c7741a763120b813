/*
 * Keeps an offline copy of diagnostic request data in SQLite and records the offline state in an
 * XML file. InitOffLineFile creates the three tables OffLineFile, OffLineFileA5A6 and
 * OffLineFileFeature on the database opened for a given url. The Load methods each append one row
 * built from an entity, with the response content passed through LogZipHelper.Compress before
 * storage. GetA5A6Info reads stored A5A6 rows back and writes each row's response out as a file at
 * its URL path. LoadOffLineFile and GetOfflineStatus write and read the same XML config.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using BaseConfig;
using GALBERA.VDS.Web.Entity;
using GALBERA.VDS.Web.Untils;
using System.Text;
using VDS3.Common;

namespace GALBERA.VDS.Web
{
    public class Download : WebConn
    {
        /// <summary>
        /// Path of the XML config shared by LoadOffLineFile and GetOfflineStatus, built under the
        /// configured output directory.
        /// </summary>
        private static string OfflineXmlPath = ApplicationConfig.FristOutFileDir + "\\Data\\OfflineInfo\\OfflineExtendInfo.xml";

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal; for example
        /// O'Neil becomes O''Neil. A null value becomes an empty string, so null fields are stored
        /// as '' rather than NULL.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Looks up stored A5A6 rows matching both ECU name and hardware number and returns them.
        /// Before returning, it writes each row's ResponseContent to the file named by its URL
        /// column when that file does not yet exist. Existing files are left untouched. The content
        /// is written as the stored text encoded with Encoding.Default, with no decompression step
        /// here.
        /// </summary>
        public DataSet GetA5A6Info(string ecuname, string Hardware)
        {
            DataSet ds;
            try
            {
                var executeSql = "select URL,ResponseContent from OffLineFileA5A6 where EcuName='" + EscapeSql(ecuname) +
                                 "' and HardWareNum='" + EscapeSql(Hardware) + "'";
                ds = SQLiteHelper.ExecuteDataSet(executeSql);

                foreach (DataTable drData in ds.Tables)
                {
                    foreach (DataRow dr in drData.Rows)
                    {
                        // dr[0] is URL and dr[1] is ResponseContent, following the column order of
                        // the select above.
                        if (!File.Exists(dr[0].ToString()))
                        {
                            File.WriteAllBytes(dr[0].ToString(), Encoding.Default.GetBytes(dr[1].ToString()));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        public DbInfoEntity GetDbInfo(string url)
        {
            var info = new DbInfoEntity();
            return info;
        }

        /// <summary>
        /// Returns the text of the isoffline node under root/configinfo; LoadOffLineFile sets this
        /// node to "1".
        /// </summary>
        public static string GetOfflineStatus()
        {
            XmlNode vnode = XMLHelper.GetXmlNodeByXpath(OfflineXmlPath, "root/configinfo/isoffline");
            return vnode.InnerText;
        }

        /// <summary>
        /// Opens the SQLite database at url and creates the three offline tables in a single batch
        /// of statements. Returns false if that batch throws and true otherwise.
        /// </summary>
        public bool InitOffLineFile(string url)
        {
            bool created = true;
            // The new instance is not stored; the statements below go through static SQLiteHelper
            // methods.
            new SQLiteHelper(url, 1);
            string executeSql = "create table OffLineFile(\r\n                            VIN varchar(50),\r\n                            EcuName varchar(200),\r\n                            VehicleName varchar(200),\r\n                            Familyname varchar(200),\r\n                            PlatForm varchar(200),\r\n                            JobName varchar(200),\r\n                            IOCParameter varchar(200),\r\n                            Active varchar(200),\r\n                            RequestName varchar(200),\r\n                            RequestPara NTEXT,\r\n                            ResponseContent NTEXT);";
            executeSql += "create table OffLineFileA5A6( VIN varchar(50),EcuName varchar(100),HardWareNum varchar(100),Channel varchar(100),Vci varchar(100),RequestName varchar(100),RequestPara NTEXT,ResponseContent NTEXT,URL NTEXT);create table OffLineFileFeature( VIN varchar(50),Language varchar(50),RequestName varchar(100),RequestPara NTEXT,ResponseContent NTEXT);";
            try
            {
                SQLiteHelper.ExecuteNonQuery(executeSql);
            }
            catch (Exception)
            {
                created = false;
            }
            return created;
        }

        /// <summary>
        /// Appends one row to OffLineFileA5A6; a null entity is ignored. ResponseContent is run
        /// through Compress twice and the entity's own property is overwritten with the result, so
        /// the caller's entity no longer holds the original text after the call.
        /// </summary>
        public void LoadA5A6Info(A5A6Entity entity)
        {
            try
            {
                if (entity != null)
                {
                    entity.ResponseContent = NewWebLog.LogZipHelper.Compress(entity.ResponseContent);
                    entity.ResponseContent = NewWebLog.LogZipHelper.Compress(entity.ResponseContent);

                    var strSql = new StringBuilder();
                    strSql.Append(" insert into OffLineFileA5A6 ");
                    strSql.Append(
                        " ( VIN,EcuName, HardWareNum, Channel, Vci,RequestName,RequestPara,ResponseContent,URL)");

                    strSql.Append(" values(");
                    strSql.Append("'" + EscapeSql(entity.VIN) + "',");
                    strSql.Append("'" + EscapeSql(entity.EcuName) + "',");
                    strSql.Append("'" + EscapeSql(entity.HardWareNum) + "',");
                    strSql.Append("'" + EscapeSql(entity.Channel) + "',");
                    strSql.Append("'" + EscapeSql(entity.Vci) + "',");
                    strSql.Append("'" + EscapeSql(entity.RequestName) + "',");
                    strSql.Append("'" + EscapeSql(entity.RequestPara) + "',");
                    strSql.Append("'" + EscapeSql(entity.ResponseContent) + "',");
                    strSql.Append("'" + EscapeSql(entity.URL) + "'");
                    strSql.Append(");");
                    SQLiteHelper.ExecuteNonQuery(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an OffLineFile row from the entity's fields, then fetches the response with the
        /// inherited GetResponse using RequestName and RequestPara. It compresses that response
        /// once and inserts the row. Returns false without inserting when the response is null or
        /// empty. Returns true otherwise, including when entity is null and nothing is written.
        /// </summary>
        public bool LoadDBInfo(DbInfoEntity entity)
        {
            try
            {
                if (entity != null)
                {
                    // Locking on this instance serialises the fetch and insert for callers that
                    // share one Download object.
                    lock (this)
                    {
                        var txtDbInfo = string.Empty;
                        var strSql = new StringBuilder();
                        strSql.Append(" insert into OffLineFile ");
                        strSql.Append(
                            " (VIN,EcuName,VehicleName,Familyname,PlatForm,JobName,IOCParameter,Active,RequestName,RequestPara,ResponseContent)");

                        strSql.Append(" values(");
                        strSql.Append("'" + EscapeSql(entity.Vin) + "',");
                        strSql.Append("'" + EscapeSql(entity.EcuName) + "',");
                        strSql.Append("'" + EscapeSql(entity.VehicleName) + "',");
                        strSql.Append("'" + EscapeSql(entity.Familyname) + "',");
                        strSql.Append("'" + EscapeSql(entity.PlatForm) + "',");
                        strSql.Append("'" + EscapeSql(entity.JobName) + "',");
                        strSql.Append("'" + EscapeSql(entity.IOCParameter) + "',");
                        strSql.Append("'" + EscapeSql(entity.Active) + "',");
                        strSql.Append("'" + EscapeSql(entity.RequestName) + "',");
                        strSql.Append("'" + EscapeSql(entity.RequestPara) + "',");

                        txtDbInfo = GetResponse(entity.RequestName, entity.RequestPara, 0);

                        // The insert statement still lacks its last value at this point, so
                        // returning early leaves nothing written.
                        if (string.IsNullOrEmpty(txtDbInfo)) return false;

                        txtDbInfo = NewWebLog.LogZipHelper.Compress(txtDbInfo);

                        strSql.Append("'" + EscapeSql(txtDbInfo) + "'");
                        strSql.Append(");");

                        SQLiteHelper.ExecuteNonQuery(strSql.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Performs the same fetch, compress and insert as the other overload, with the same return
        /// values. Info is cleared on entry and not assigned again, so it comes back as an empty
        /// string.
        /// </summary>
        public bool LoadDBInfo(DbInfoEntity entity, ref string Info)
        {
            try
            {
                Info = string.Empty;
                if (entity != null)
                {
                    lock (this)
                    {
                        var txtDbInfo = string.Empty;
                        var strSql = new StringBuilder();
                        strSql.Append(" insert into OffLineFile ");
                        strSql.Append(
                            " (VIN,EcuName,VehicleName,Familyname,PlatForm,JobName,IOCParameter,Active,RequestName,RequestPara,ResponseContent)");

                        strSql.Append(" values(");
                        strSql.Append("'" + EscapeSql(entity.Vin) + "',");
                        strSql.Append("'" + EscapeSql(entity.EcuName) + "',");
                        strSql.Append("'" + EscapeSql(entity.VehicleName) + "',");
                        strSql.Append("'" + EscapeSql(entity.Familyname) + "',");
                        strSql.Append("'" + EscapeSql(entity.PlatForm) + "',");
                        strSql.Append("'" + EscapeSql(entity.JobName) + "',");
                        strSql.Append("'" + EscapeSql(entity.IOCParameter) + "',");
                        strSql.Append("'" + EscapeSql(entity.Active) + "',");
                        strSql.Append("'" + EscapeSql(entity.RequestName) + "',");
                        strSql.Append("'" + EscapeSql(entity.RequestPara) + "',");
                        txtDbInfo = GetResponse(entity.RequestName, entity.RequestPara, 0);

                        if (string.IsNullOrEmpty(txtDbInfo)) return false;

                        txtDbInfo = NewWebLog.LogZipHelper.Compress(txtDbInfo);

                        strSql.Append("'" + EscapeSql(txtDbInfo) + "'");
                        strSql.Append(");");

                        SQLiteHelper.ExecuteNonQuery(strSql.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Appends one row to OffLineFileFeature; a null entity is ignored. A null ResponseContent
        /// is treated as an empty string before the two Compress passes, and the compressed result
        /// replaces the entity's property.
        /// </summary>
        public void LoadFeatureInfo(FeatureInfoEntity entity)
        {
            try
            {
                if (entity != null)
                {
                    entity.ResponseContent = NewWebLog.LogZipHelper.Compress(entity.ResponseContent ?? "");
                    entity.ResponseContent = NewWebLog.LogZipHelper.Compress(entity.ResponseContent);

                    var strSql = new StringBuilder();
                    strSql.Append(" insert into OffLineFileFeature ");
                    strSql.Append(
                        " ( VIN,Language, RequestName, RequestPara, ResponseContent)");

                    strSql.Append(" values(");
                    strSql.Append("'" + EscapeSql(entity.VIN) + "',");
                    strSql.Append("'" + EscapeSql(entity.Language) + "',");
                    strSql.Append("'" + EscapeSql(entity.RequestName) + "',");
                    strSql.Append("'" + EscapeSql(entity.RequestPara) + "',");
                    strSql.Append("'" + EscapeSql(entity.ResponseContent) + "'");
                    strSql.Append(");");
                    SQLiteHelper.ExecuteNonQuery(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks the data as loaded for offline use. It records Url as the value attribute of the
        /// item node and today's local date as an eight-digit yyyyMMdd updatetime attribute, then
        /// sets isoffline to "1" through the create-or-update helpers.
        /// </summary>
        public void LoadOffLineFile(string Url)
        {
            try
            {
                XMLHelper.CreateOrUpdateXmlAttributeByXPath(OfflineXmlPath, "root/configinfo/item", "value", Url);
                XMLHelper.CreateOrUpdateXmlAttributeByXPath(OfflineXmlPath, "root/configinfo/item", "updatetime",
                    DateTime.Now.ToString("yyyyMMdd"));
                XMLHelper.CreateOrUpdateXmlNodeByXPath(OfflineXmlPath, "root/configinfo", "isoffline", "1");
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
