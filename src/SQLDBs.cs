using System.Data;
using System.Data.SqlClient;

namespace App.DataAccess
{
    /// <summary>
    /// The SQL Server source (database type 1).
    /// </summary>
    public class SQLDBs : DBs<SqlConnection>
    {
        public SQLDBs() : base(new SqlConnection(ConnString(1)), "BASE TABLE")
        { }

        public DataSet GetData(string strSource) => Fill(new SqlDataAdapter(strSource, FConn));
    }
}
