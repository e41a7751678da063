// Stand-in for the SQL Server client: Data Source names a SQLite file (see OleDb.cs).
using Microsoft.Data.Sqlite;
using Stubs;

namespace System.Data.SqlClient
{
    public class SqlConnection : StandInConnection
    {
        public SqlConnection(string FConnString) : base(FConnString)
        { }
    }

    public class SqlDataAdapter : StandInAdapter
    {
        public SqlDataAdapter(string FSql, SqlConnection FConn) : base(new SqliteCommand(FSql, FConn))
        { }
    }
}
