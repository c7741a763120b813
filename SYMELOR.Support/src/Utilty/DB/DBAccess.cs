/*
 * Reads one Excel worksheet into a DataTable through the ACE OLE DB provider, selecting the given
 * column list from the named sheet.
 */
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;

namespace SYMELOR.Support.Utilty.DB
{
    public class DBAccess
    {
        public static DataTable GetTable(string FilePath, string Sheet, string filter)
        {
            // HDR=yes takes the first row as column names; IMEX=1 reads mixed-type columns as
            // text.
            string connectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" +
                FilePath + ";Extended Properties='Excel 12.0 xml;HDR=yes;IMEX=1'";
            // A "]" in the sheet name is doubled so it stays inside the bracketed "Sheet$" name.
            string selectStr = "SELECT " + filter + " FROM [" + (Sheet ?? "").Replace("]", "]]") + "$]";
            // Create DataSets
            DataSet OleDSet = new DataSet();
            DataTable OleDTable = new DataTable();
            // Create OleDb connection
            OleDbConnection oleDbCon = new OleDbConnection(connectionString);
            oleDbCon.Open();
            // Fill the DataSet using OleDataAdapter
            OleDbDataAdapter oleAdapter = new OleDbDataAdapter(selectStr, connectionString);
            oleAdapter.Fill(OleDSet, Sheet);
            // Close the connection
            oleDbCon.Close();
            return OleDSet.Tables[0];
        }
    }
}
