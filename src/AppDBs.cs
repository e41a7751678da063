/*
 * Wraps the settings database App.mdb in the program's folder, keeping one connection open from
 * construction until Dispose. Each public method is one SQL statement over the definition tables
 * TDefConn, TDefTbl, TDefCol, TDefRela, TDefData or the settings table TSysSet. Each statement
 * runs through Execute (true when a row changed), Query (rows in a SysData) or Value (first cell
 * as a string). Command binds the passed values by position, in the order the @names appear in the
 * SQL text, so argument order must follow that text rather than the column list.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using App.Data;

namespace App.DataAccess
{
    /// <summary>
    /// The settings database, App.mdb in the program's folder.
    /// </summary>
    public class AppDBs : IDisposable
    {
        /// <summary>
        /// Opened in the constructor and shared by every command until Dispose closes it.
        /// </summary>
        private OleDbConnection FConn;

        public AppDBs()
        {
            FConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + AppDomain.CurrentDomain.BaseDirectory + "App.mdb");
            FConn.Open();
        }

        public void Dispose()
        {
            FConn.Close();
        }

        //按@参数出现的顺序绑定值(Access按位置绑定)
        private OleDbCommand Command(string FSql, object[] FValues)
        {
            OleDbCommand cmd = new OleDbCommand(FSql, FConn);
            // Each @name occurrence becomes its own parameter, so a name used twice needs its
            // value passed twice, as GetTDefRelaByFColID does; fewer values than matches makes
            // FValues[i] throw.
            MatchCollection names = Regex.Matches(FSql, @"@\w+");
            for (int i = 0; i < names.Count; i++)
            {
                // Example: UpdateTDefConn's SQL names @FDBName, @FConnString, then @FDBTypeID, so
                // it passes its arguments as FDBName, FConnString, FDBTypeID.
                cmd.Parameters.AddWithValue(names[i].Value, FValues[i]);
            }
            return cmd;
        }

        /// <summary>
        /// False when the statement touches no rows, such as an update or delete whose where clause
        /// matches nothing.
        /// </summary>
        private bool Execute(string FSql, params object[] FValues) => Command(FSql, FValues).ExecuteNonQuery() > 0;

        private SysData Query(string FSql, params object[] FValues)
        {
            SysData data = new SysData();
            new OleDbDataAdapter(Command(FSql, FValues)).Fill(data);
            return data;
        }

        /// <summary>
        /// Returns only the first column of the first row; Convert.ToString turns a null or DBNull
        /// result into "", so a missing row yields "" rather than null.
        /// </summary>
        private string Value(string FSql, params object[] FValues) => Convert.ToString(Command(FSql, FValues).ExecuteScalar());

        //TSysSet的15个设置字段,按参数顺序
        private const string SysSetColumns = "@FUpdateDate, @FDataTable, @FDataNoCol, @FDataNameCol, @FDataFilter, "
            + "@FAccessBaseDBName, @FAccessBusDBName, @FPosExecFileName, @FIsAuto, @FSvrAddr, @FSQLFile, "
            + "@FDataRecFilter, @FListTable, @FListColName, @FListColType";

        //连接定义
        public bool InsertTDefConn(int FDBTypeID, string FDBName, string FConnString) =>
            Execute("insert into TDefConn (FDBTypeID, FDBName, FConnString) values (@FDBTypeID, @FDBName, @FConnString)", FDBTypeID, FDBName, FConnString);

        /// <summary>
        /// Finds the row by type, not by FDBID; with no connection of that type it returns false,
        /// and every row of that type would be changed.
        /// </summary>
        public bool UpdateTDefConn(int FDBTypeID, string FDBName, string FConnString) =>
            Execute("update TDefConn set FDBName = @FDBName, FConnString = @FConnString where FDBTypeID = @FDBTypeID", FDBName, FConnString, FDBTypeID);

        public SysData GetTDefConn(int FDBID) => Query("select * from TDefConn where FDBID = @FDBID", FDBID);

        /// <summary>
        /// Returns the FDBID as text, or "" when no connection of that type exists.
        /// </summary>
        public string GetFDBID(int FDBTypeID) => Value("select FDBID from TDefConn where FDBTypeID = @FDBTypeID", FDBTypeID);

        //表定义
        public bool InsertTDefTbl(int FDBID, string FTblName) =>
            Execute("insert into TDefTbl (FDBID, FTblName) values (@FDBID, @FTblName)", FDBID, FTblName);

        /// <summary>
        /// Removes only the named table of that database; DeleteAllTDefTbl removes all of them.
        /// </summary>
        public bool DeleteTDefTbl(int FDBID, string FTblName) =>
            Execute("delete from TDefTbl where FDBID = @FDBID and FTblName = @FTblName", FDBID, FTblName);

        public bool DeleteAllTDefTbl(int FDBID) => Execute("delete from TDefTbl where FDBID = @FDBID", FDBID);

        public SysData GetTDefTbl() => Query("select * from TDefTbl");

        public SysData GetTDefTbl(int FDBID) => Query("select * from TDefTbl where FDBID = @FDBID", FDBID);

        public SysData GetTDefTbl(int FDBID, string FTblName) =>
            Query("select * from TDefTbl where FDBID = @FDBID and FTblName = @FTblName", FDBID, FTblName);

        /// <summary>
        /// Returns "" when the table is not defined; callers parse the result with int.Parse.
        /// </summary>
        public string GetTDefTblID(int FDBID, string FTblName) =>
            Value("select FTblID from TDefTbl where FDBID = @FDBID and FTblName = @FTblName", FDBID, FTblName);

        //字段定义
        public bool InsertTDefCol(int FTblID, string FColName) =>
            Execute("insert into TDefCol (FTblID, FColName) values (@FTblID, @FColName)", FTblID, FColName);

        public bool DeleteTDefCol(int FTblID, string FColName) =>
            Execute("delete from TDefCol where FTblID = @FTblID and FColName = @FColName", FTblID, FColName);

        public bool DeleteAllTDefCol(int FTblID) => Execute("delete from TDefCol where FTblID = @FTblID", FTblID);

        public SysData GetTDefCol(int FTblID) => Query("select * from TDefCol where FTblID = @FTblID", FTblID);

        public SysData GetTDefCol(int FTblID, string FColName) =>
            Query("select * from TDefCol where FTblID = @FTblID and FColName = @FColName", FTblID, FColName);

        /// <summary>
        /// Joins each column to its table and keeps those whose table belongs to FDBID, adding
        /// FTblName to every column row.
        /// </summary>
        public SysData GetTDefColByFDBID(int FDBID) =>
            Query("select c.*, t.FTblName from TDefTbl t, TDefCol c where t.FTblID = c.FTblID and t.FDBID = @FDBID", FDBID);

        public string GetTDefColFColID(int FTblID, string FColName) =>
            Value("select FColID from TDefCol where FTblID = @FTblID and FColName = @FColName", FTblID, FColName);

        /// <summary>
        /// Inner joins across all three tables, so a table whose FDBID has no connection row, or a
        /// table without columns, does not appear.
        /// </summary>
        public SysData GetTableColumns() =>
            Query("select d.FDBTypeID, t.FTblName, c.FColName from TDefConn d, TDefTbl t, TDefCol c where d.FDBID = t.FDBID and t.FTblID = c.FTblID");

        //字段对应关系
        public bool InsertTDefRela(int FSrcDBTypeID, string FSrcTblName, string FSrcColName,
            int FDstDBTypeID, string FDstTblName, string FDstColName) =>
            Execute("insert into TDefRela (FSrcDBTypeID, FSrcTblName, FSrcColName, FDstDBTypeID, FDstTblName, FDstColName)"
                + " values (@FSrcDBTypeID, @FSrcTblName, @FSrcColName, @FDstDBTypeID, @FDstTblName, @FDstColName)",
                FSrcDBTypeID, FSrcTblName, FSrcColName, FDstDBTypeID, FDstTblName, FDstColName);

        //删除源字段与目标字段都相同的对应关系
        public bool DeleteTDefRela(string FSrcColName, string FDstColName) =>
            Execute("delete from TDefRela where FSrcColName = @FSrcColName and FDstColName = @FDstColName", FSrcColName, FDstColName);

        /// <summary>
        /// Removes every mapping, whatever its databases or tables.
        /// </summary>
        public bool DeleteAllTDefRela() => Execute("delete from TDefRela");

        public SysData GetTDefRelaByFColID(int FDBTypeID, string FTblName, string FColName) =>
            Query("select * from TDefRela where (FSrcDBTypeID = @FSrcDBTypeID and FSrcTblName = @FSrcTblName and FSrcColName = @FSrcColName)"
                + " or (FDstDBTypeID = @FDstDBTypeID and FDstTblName = @FDstTblName and FDstColName = @FDstColName)",
                FDBTypeID, FTblName, FColName, FDBTypeID, FTblName, FColName);

        public SysData GetTDefRela() => Query("select * from TDefRela");

        /// <summary>
        /// Each source table is listed once, however many column mappings it has.
        /// </summary>
        public SysData GetTDefRelaSrcTblName() => Query("select distinct FSrcTblName from TDefRela");

        /// <summary>
        /// Several mappings share one source table and Value reads only the first row, so all
        /// mappings from a source table are expected to name the same target table.
        /// </summary>
        public string GetTDefRelaDstTblName(string FSrcTblName) =>
            Value("select FDstTblName from TDefRela where FSrcTblName = @FSrcTblName", FSrcTblName);

        /// <summary>
        /// Every mapping into the target table; AccessDBs.InsertData reads FSrcColName and
        /// FDstColName from these rows.
        /// </summary>
        public SysData GetTDefRelaColumnsByFDstTblName(string FDstTblName) =>
            Query("select * from TDefRela where FDstTblName = @FDstTblName", FDstTblName);

        //系统设置
        public bool InsertTSysSet(string FUpdateDate, string FDataTable, string FDataNoCol,
            string FDataNameCol, string FDataFilter, string FAccessBaseDBName, string FAccessBusDBName,
            string FPosExecFileName, int FIsAuto, string FSvrAddr, string FSQLFile,
            string FDataRecFilter, string FListTable, string FListColName, string FListColType) =>
            Execute("insert into TSysSet (" + SysSetColumns.Replace("@", "") + ") values (" + SysSetColumns + ")",
                FUpdateDate, FDataTable, FDataNoCol, FDataNameCol, FDataFilter, FAccessBaseDBName, FAccessBusDBName,
                FPosExecFileName, FIsAuto, FSvrAddr, FSQLFile, FDataRecFilter, FListTable, FListColName, FListColType);

        public bool UpdateTSysSet(int FSetID, string FUpdateDate, string FDataTable,
            string FDataNoCol, string FDataNameCol, string FDataFilter,
            string FAccessBaseDBName, string FAccessBusDBName, string FPosExecFileName,
            int FIsAuto, string FSvrAddr, string FSQLFile, string FDataRecFilter, string FListTable,
            string FListColName, string FListColType) =>
            Execute("update TSysSet set " + Regex.Replace(SysSetColumns, @"@(\w+)", "$1 = @$1") + " where FSetID = @FSetID",
                FUpdateDate, FDataTable, FDataNoCol, FDataNameCol, FDataFilter, FAccessBaseDBName, FAccessBusDBName,
                FPosExecFileName, FIsAuto, FSvrAddr, FSQLFile, FDataRecFilter, FListTable, FListColName, FListColType, FSetID);

        /// <summary>
        /// Returns every settings row; the update methods choose one by FSetID.
        /// </summary>
        public SysData GetTSysSet() => Query("select * from TSysSet");

        /// <summary>
        /// Arguments follow the SQL order: FPrevDate, FSerialID, then FSetID.
        /// </summary>
        public bool UpdateFPrevDate(int FSetID, string FPrevDate, int FSerialID) =>
            Execute("update TSysSet set FPrevDate = @FPrevDate, FSerialID = @FSerialID where FSetID = @FSetID", FPrevDate, FSerialID, FSetID);

        public bool UpdateFEndDate(int FSetID, string FEndDate) =>
            Execute("update TSysSet set FEndDate = @FEndDate where FSetID = @FSetID", FEndDate, FSetID);

        public bool UpdateFSerialID(int FSetID, int FSerialID) =>
            Execute("update TSysSet set FSerialID = @FSerialID where FSetID = @FSetID", FSerialID, FSetID);

        //已传输记录
        public bool InsertTDefData(SysData data) => data.Tables[0].Rows.Cast<DataRow>().All(row =>
            Execute("insert into TDefData (FDataNo, FDataName, FDate, FSerialID) values (@FDataNo, @FDataName, @FDate, @FSerialID)",
                row["FDataNo"], row["FDataName"], row["FDate"], row["FSerialID"]));

        /// <summary>
        /// Changes one log row, chosen by FDataID.
        /// </summary>
        public bool UpdateTDefData(int FDataID, string FDate, int FSerialID) =>
            Execute("update TDefData set FDate = @FDate, FSerialID = @FSerialID where FDataID = @FDataID", FDate, FSerialID, FDataID);

        /// <summary>
        /// Chosen by FDataNo, so every log row with that number gets the new date and serial.
        /// </summary>
        public bool UpdateFDataFSerialID(string FDataNo, string FDate, int FSerialID) =>
            Execute("update TDefData set FDate = @FDate, FSerialID = @FSerialID where FDataNo = @FDataNo", FDate, FSerialID, FDataNo);

        /// <summary>
        /// Returns the log rows written under one transfer serial.
        /// </summary>
        public SysData GetTDefData(int FSerialID) => Query("select * from TDefData where FSerialID = @FSerialID", FSerialID);

        public bool DeleteAllTDefData() => Execute("delete from TDefData");

        public bool DeleteTDefData(string FDataNo) => Execute("delete from TDefData where FDataNo = @FDataNo", FDataNo);
    }
}
