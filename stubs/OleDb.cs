// Stand-in for the Jet OLE DB provider (and, through Stubs, for SQL Server): each database is a
// SQLite file, opened with Microsoft.Data.Sqlite.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Stubs;

namespace Stubs
{
    public class StandInConnection : SqliteConnection
    {
        // Provider is dropped; no pooling, so a file made anew is opened anew
        public StandInConnection(string FConnString)
            : base(Regex.Replace(FConnString, "Provider=[^;]*;", "") + ";Pooling=False")
        { }

        // Tables: the file's own tables (TABLE_NAME); Columns: those of restriction 2 (COLUMN_NAME)
        public override DataTable GetSchema(string FName, string[] FRestrictions)
        {
            DataTable table = new DataTable(FName);
            using (SqliteCommand cmd = CreateCommand())
            {
                cmd.CommandText = "select name as TABLE_NAME from sqlite_master where type = 'table' and name not like 'sqlite~_%' escape '~'";
                if (FName == "Columns")
                {
                    cmd.CommandText = "select name as COLUMN_NAME from pragma_table_info(@FTblName)";
                    cmd.Parameters.AddWithValue("@FTblName", FRestrictions[2]);
                }
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
            }
            return table;
        }
    }

    public class StandInAdapter : DbDataAdapter
    {
        public StandInAdapter(DbCommand FCommand)
        {
            SelectCommand = FCommand;
        }
    }
}

namespace System.Data.OleDb
{
    public class OleDbConnection : StandInConnection
    {
        public OleDbConnection(string FConnString) : base(FConnString)
        { }
    }

    public class OleDbCommand : SqliteCommand
    {
        public OleDbCommand(string FSql, OleDbConnection FConn) : base(FSql, FConn)
        { }
    }

    public class OleDbDataAdapter : StandInAdapter
    {
        public OleDbDataAdapter(OleDbCommand FCommand) : base(FCommand)
        { }
    }
}
