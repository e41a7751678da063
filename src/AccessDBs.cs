/*
 * Reads from and writes to the target database whose connection string is stored under type 2.
 * InsertData builds one parameterized insert from the mapping rows and runs it once for each
 * source row, copying each mapped source column into its target column.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace App.DataAccess
{
    /// <summary>
    /// The Access target (database type 2).
    /// </summary>
    public class AccessDBs : DBs<OleDbConnection>
    {
        public AccessDBs() : base(new OleDbConnection(ConnString(2)), "TABLE")
        { }

        public DataSet GetData(string strSource) => Fill(new OleDbDataAdapter(new OleDbCommand(strSource, FConn)));

        //table的每行插入FDstTblName一行:各目标字段FDstColName取源字段FSrcColName的值
        public bool InsertData(string FDstTblName, DataTable table, DataTable relaTable)
        {
            DataRow[] relas = relaTable.Select();
            // With mappings No→ItemNo and Name→ItemName this gives "insert into [Item] ([ItemNo],
            // [ItemName]) values (@P0, @P1)"; only the values are parameters.
            string sql = "insert into [" + FDstTblName + "] (" + string.Join(", ", relas.Select(rela => "[" + rela["FDstColName"] + "]"))
                + ") values (" + string.Join(", ", relas.Select((rela, i) => "@P" + i)) + ")";
            // All stops at the first insert that affects no rows and returns false, leaving
            // earlier rows inserted; an empty source table returns true.
            return table.Rows.Cast<DataRow>().All(row =>
            {
                using (OleDbCommand cmd = new OleDbCommand(sql, FConn))
                {
                    for (int i = 0; i < relas.Length; i++)
                    {
                        // Parameter i takes the source column of mapping i, so each value is
                        // paired with its target column by position.
                        cmd.Parameters.AddWithValue("@P" + i, row[Convert.ToString(relas[i]["FSrcColName"])]);
                    }
                    return cmd.ExecuteNonQuery() > 0;
                }
            });
        }
    }
}
