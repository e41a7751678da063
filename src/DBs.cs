/*
 * Base for the source and target database classes: a subclass passes a new connection and the
 * table type used to filter schema queries, and the constructor opens the connection at once.
 * ConnString reads a type's connection string from App.mdb through a short-lived AppDBs, so
 * TDefConn must hold a connection for that type before a subclass is built.
 */
using System;
using System.Data;
using System.Data.Common;
using App.Data;

namespace App.DataAccess
{
    /// <summary>
    /// What SQLDBs and AccessDBs share: one connection to a database defined in App.mdb.
    /// </summary>
    public abstract class DBs<TConnection> : IDisposable where TConnection : DbConnection
    {
        protected TConnection FConn;
        /// <summary>
        /// Fourth restriction of the Tables schema query, such as "TABLE" for the Access target and
        /// "BASE TABLE" for the SQL Server source.
        /// </summary>
        private string FTableType;

        protected DBs(TConnection FConnection, string FTableType)
        {
            FConn = FConnection;
            this.FTableType = FTableType;
            FConn.Open();
        }

        //App.mdb中该数据库类型的连接字符串(每种数据库类型一个连接定义)
        protected static string ConnString(int FDBTypeID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                // With no connection of that type GetFDBID returns "", and Convert.ToInt32 throws
                // on it.
                return Convert.ToString(dbs.GetTDefConn(Convert.ToInt32(dbs.GetFDBID(FDBTypeID))).Tables[0].Rows[0]["FConnString"]);
            }
        }

        public void Dispose()
        {
            FConn.Close();
        }

        public SysData GetDataTable()
        {
            SysData data = new SysData();
            // Restrictions go in catalog, schema, table name, table type order; only the table
            // type is set.
            data.Tables.Add(FConn.GetSchema("Tables", new string[] { null, null, null, FTableType }));
            return data;
        }

        public DataSet GetDataColumns(string FTblName)
        {
            DataSet data = new DataSet();
            // The third restriction is the table name, so only that table's columns come back.
            data.Tables.Add(FConn.GetSchema("Columns", new string[] { null, null, FTblName, null }));
            return data;
        }

        //查询语句原样执行,结果填入DataSet
        protected DataSet Fill(DbDataAdapter FAdapter)
        {
            DataSet data = new DataSet();
            // Fill adds a DataTable for each result set, and callers read Tables[0].
            FAdapter.Fill(data);
            return data;
        }
    }
}
