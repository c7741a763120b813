using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace GALBERA.VDS.Web.Untils
{
    /// <summary>
    /// Runs SQL on the offline SQLite file. Constructing it points the static methods at a file.
    /// The provider is Mono's Mono.Data.Sqlite over the system libsqlite3.
    /// </summary>
    public class SQLiteHelper
    {
        private static string connectionString;

        public SQLiteHelper(string dbPath)
        {
            connectionString = "Data Source=" + dbPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Points at the file and, with create = 1, makes it when it does not exist yet.
        /// </summary>
        public SQLiteHelper(string dbPath, int create) : this(dbPath)
        {
            if (create == 1 && !File.Exists(dbPath.Replace('\\', Path.DirectorySeparatorChar)))
            {
                SqliteConnection.CreateFile(dbPath.Replace('\\', Path.DirectorySeparatorChar));
            }
        }

        public static int ExecuteNonQuery(string sql)
        {
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static DataSet ExecuteDataSet(string sql)
        {
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, conn))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }
    }
}
