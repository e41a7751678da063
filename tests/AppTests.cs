/*
 * xUnit tests for the settings facade and the source and target databases, each test starting from
 * a fresh App.mdb built from App.sql. The tests cover connection, table, column and mapping
 * definitions, settings and log rows, and three of them build small source and target files to
 * read schemas and move rows. Every test deletes and rebuilds the same files, so two tests running
 * at once would interfere.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using App.BusinessFacade;
using App.Data;
using Microsoft.Data.Sqlite;
using Xunit;

// 一个测试类: 所有测试共用输出目录中的App.mdb,不并行
public class AppTests
{
    private AppDBSys sys = new AppDBSys();

    public AppTests()
    {
        // xUnit makes a new instance for each test, so every test starts from the database App.sql
        // builds.
        Run("App.mdb", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "App.sql")));
    }

    /// <summary>
    /// Deletes the file first so earlier runs leave no rows, and returns the connection string that
    /// the definitions store.
    /// </summary>
    private static string Run(string FFile, string FSql)
    {
        string path = Path.Combine(AppContext.BaseDirectory, FFile);
        File.Delete(path);
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
        {
            conn.Open();
            new SqliteCommand(FSql, conn).ExecuteNonQuery();
        }
        return "Data Source=" + path;
    }

    /// <summary>
    /// Reads one column of the first table as strings, so numbers and text compare the same way.
    /// </summary>
    private static string[] Column(DataSet FData, string FName) =>
        FData.Tables[0].Rows.Cast<DataRow>().Select(row => Convert.ToString(row[FName])).ToArray();

    [Fact]
    public void ConnectionIsDefinedOncePerType()
    {
        sys.InsertTDefConn(1, "Source", "a");
        Assert.True(sys.InsertTDefConn(2, "Target", "b"));
        Assert.True(sys.UpdateTDefConn(2, "Target2", "c"));
        Assert.Equal(new[] { "Target2" }, Column(sys.GetTDefConn(int.Parse(sys.GetFDBID(2))), "FDBName"));
        Assert.Equal(new[] { "a" }, Column(sys.GetTDefConn(int.Parse(sys.GetFDBID(1))), "FConnString"));
        // No connection has type 3, so the update changes nothing and returns false, and its FDBID
        // reads as "".
        Assert.False(sys.UpdateTDefConn(3, "None", "d"));
        Assert.Equal("", sys.GetFDBID(3));
    }

    [Fact]
    public void TablesAreDefinedPerDatabase()
    {
        sys.InsertTDefTbl(1, "A");
        sys.InsertTDefTbl(1, "B");
        sys.InsertTDefTbl(2, "C");
        Assert.Equal(new[] { "A", "B" }, Column(sys.GetTDefTbl(1), "FTblName"));
        // The ID from GetTDefTblID matches the FTblID of the row found by name.
        Assert.Equal(new[] { sys.GetTDefTblID(1, "B") }, Column(sys.GetTDefTbl(1, "B"), "FTblID"));
        Assert.True(sys.DeleteTDefTbl(1, "A"));
        Assert.True(sys.DeleteAllTDefTbl(2));
        Assert.Equal(new[] { "B" }, Column(sys.GetTDefTbl(), "FTblName"));
    }

    [Fact]
    public void ColumnsAreDefinedPerTable()
    {
        sys.InsertTDefConn(2, "Target", "b");
        sys.InsertTDefTbl(1, "Item");
        int tblid = int.Parse(sys.GetTDefTblID(1, "Item"));
        sys.InsertTDefCol(tblid, "No");
        sys.InsertTDefCol(tblid, "Name");
        Assert.Equal(new[] { "No", "Name" }, Column(sys.GetTDefCol(tblid), "FColName"));
        Assert.Equal(new[] { sys.GetTDefColFColID(tblid, "Name") }, Column(sys.GetTDefCol(tblid, "Name"), "FColID"));
        // Misc belongs to database 2, so the column list for database 1 below holds only Item's
        // two columns.
        sys.InsertTDefTbl(2, "Misc");
        sys.InsertTDefCol(int.Parse(sys.GetTDefTblID(2, "Misc")), "Code");
        Assert.Equal(new[] { "Item", "Item" }, Column(sys.GetTDefColByFDBID(1), "FTblName"));
        Assert.True(sys.DeleteTDefCol(tblid, "No"));
        // The only connection has type 2; the later Empty check shows it joins Item's database, so
        // Name reports type 2 while Misc.Code, with no connection for its database, is dropped.
        Assert.Equal(new[] { "2" }, Column(sys.GetTableColumns(), "FDBTypeID"));
        Assert.True(sys.DeleteAllTDefCol(tblid));
        Assert.Empty(sys.GetTableColumns().Tables[0].Rows);
    }

    [Fact]
    public void MappingsAreFoundFromEitherSideAndDeletedByColumnNames()
    {
        sys.InsertTDefRela(1, "Goods", "No", 2, "Item", "ItemNo");
        sys.InsertTDefRela(1, "Goods", "Name", 2, "Item", "ItemName");
        sys.InsertTDefRela(1, "Other", "No", 2, "Misc", "ItemNo");
        Assert.Equal(new[] { "Goods", "Other" }, Column(sys.GetTDefRelaSrcTblName(), "FSrcTblName"));
        Assert.Equal("Item", sys.GetTDefRelaDstTblName("Goods"));
        Assert.Equal(new[] { "No", "Name" }, Column(sys.GetTDefRelaColumnsByFDstTblName("Item"), "FSrcColName"));
        // Found through the destination side: type 2, Item, ItemName.
        Assert.Equal(new[] { "Name" }, Column(sys.GetTDefRelaByFColID(2, "Item", "ItemName"), "FSrcColName"));
        // Found through the source side; Goods.No is in another table, so only the Other row
        // matches.
        Assert.Equal(new[] { "Misc" }, Column(sys.GetTDefRelaByFColID(1, "Other", "No"), "FDstTblName"));
        // No mapping pairs Name with ItemNo, so nothing is deleted; the next call ignores table
        // names and removes both No→ItemNo mappings.
        Assert.False(sys.DeleteTDefRela("Name", "ItemNo"));
        Assert.True(sys.DeleteTDefRela("No", "ItemNo"));
        Assert.Equal(new[] { "Name" }, Column(sys.GetTDefRela(), "FSrcColName"));
        Assert.True(sys.DeleteAllTDefRela());
        Assert.Empty(sys.GetTDefRela().Tables[0].Rows);
    }

    [Fact]
    public void SettingsAreRewrittenInParameterOrder()
    {
        sys.InsertTSysSet("a", "b", "c", "d", "e", "f", "g", "h", 1, "i", "j", "k", "l", "m", "n");
        int setid = Convert.ToInt32(sys.GetTSysSet().Tables[0].Rows[0]["FSetID"]);
        // Each string argument equals its column name, so the check below can tell whether every
        // value landed in its own column.
        Assert.True(sys.UpdateTSysSet(setid, "FUpdateDate", "FDataTable", "FDataNoCol", "FDataNameCol", "FDataFilter",
            "FAccessBaseDBName", "FAccessBusDBName", "FPosExecFileName", 0, "FSvrAddr", "FSQLFile", "FDataRecFilter",
            "FListTable", "FListColName", "FListColType"));
        Assert.True(sys.UpdateFPrevDate(setid, "FPrevDate", 7));
        Assert.True(sys.UpdateFEndDate(setid, "FEndDate"));
        Assert.True(sys.UpdateFSerialID(setid, 8));
        DataRow row = sys.GetTSysSet().Tables[0].Rows[0];
        // Only string columns are compared; FPrevDate and FEndDate were set to their own names,
        // and the two integer columns are checked next.
        Assert.All(row.Table.Columns.Cast<DataColumn>().Where(col => col.DataType == typeof(string)),
            col => Assert.Equal(col.ColumnName, row[col]));
        // SQLite returns integers as long, hence 0L and 8L.
        Assert.Equal(new object[] { 0L, 8L }, new[] { row["FIsAuto"], row["FSerialID"] });
    }

    [Fact]
    public void TransferredRecordsAreLoggedBySerial()
    {
        SysData data = new SysData();
        DataTable table = data.Tables.Add();
        foreach (string name in new[] { "FDataNo", "FDataName", "FDate", "FSerialID" })
        {
            table.Columns.Add(name);
        }
        table.Rows.Add("N1", "One", "d1", 1);
        table.Rows.Add("N2", "Two", "d1", 1);
        Assert.True(sys.InsertTDefData(data));
        // The first serial-1 row moves to serial 2; the next call moves N2 to serial 3.
        Assert.True(sys.UpdateTDefData(int.Parse(Column(sys.GetTDefData(1), "FDataID")[0]), "d2", 2));
        Assert.True(sys.UpdateFDataFSerialID("N2", "d3", 3));
        Assert.Equal(new[] { "d2" }, Column(sys.GetTDefData(2), "FDate"));
        Assert.Equal(new[] { "Two" }, Column(sys.GetTDefData(3), "FDataName"));
        Assert.True(sys.DeleteTDefData("N1"));
        Assert.True(sys.DeleteAllTDefData());
        Assert.Empty(sys.GetTDefData(3).Tables[0].Rows);
    }

    private void DefineSourceAndTarget()
    {
        // Fresh files under types 1 and 2, so the connection lookups by type find these files.
        sys.InsertTDefConn(1, "Source", Run("Source.db",
            "create table Goods (No varchar, Name varchar); insert into Goods values ('G1', 'Tea'), ('G2', 'Rice');"));
        sys.InsertTDefConn(2, "Target", Run("Target.db", "create table Item (ItemNo varchar, ItemName varchar, Note varchar);"));
    }

    [Fact]
    public void SourceTablesAndColumnsAreRead()
    {
        DefineSourceAndTarget();
        Assert.Equal(new[] { "Goods" }, Column(new SQLDBSys().GetDataTable(), "TABLE_NAME"));
        Assert.Equal(new[] { "No", "Name" }, Column(new SQLDBSys().GetDataColumns("Goods"), "COLUMN_NAME"));
    }

    [Fact]
    public void TargetTablesAndColumnsAreRead()
    {
        DefineSourceAndTarget();
        Assert.Equal(new[] { "Item" }, Column(new AccessDBSys().GetDataTable(), "TABLE_NAME"));
        Assert.Equal(new[] { "ItemNo", "ItemName", "Note" }, Column(new AccessDBSys().GetDataColumns("Item"), "COLUMN_NAME"));
    }

    [Fact]
    public void RowsMoveIntoTheirMappedColumns()
    {
        DefineSourceAndTarget();
        // The mapping is crossed, Name into ItemNo and No into ItemName, so the result shows
        // values follow the mapping rather than column order.
        sys.InsertTDefRela(1, "Goods", "Name", 2, "Item", "ItemNo");
        sys.InsertTDefRela(1, "Goods", "No", 2, "Item", "ItemName");
        DataSet rows = new SQLDBSys().GetData("select * from Goods");
        Assert.True(new AccessDBSys().InsertData(sys.GetTDefRelaDstTblName("Goods"), rows.Tables[0],
            sys.GetTDefRelaColumnsByFDstTblName("Item").Tables[0]));
        DataSet moved = new AccessDBSys().GetData("select * from Item");
        Assert.Equal(new[] { "Tea", "Rice" }, Column(moved, "ItemNo"));
        Assert.Equal(new[] { "G1", "G2" }, Column(moved, "ItemName"));
        // Note has no mapping and stays null, which Convert.ToString turns into "".
        Assert.Equal(new[] { "", "" }, Column(moved, "Note"));
    }
}
