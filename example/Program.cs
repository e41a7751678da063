// 示例: 按字段对应关系把源库(SQL Server)的行搬到目标库(Access),两库都是替身文件
using System;
using System.Data;
using System.IO;
using App.BusinessFacade;
using App.Data;
using Microsoft.Data.Sqlite;

// Builds the settings database from App.sql and two small SQLite files, a source holding table
// Goods with two rows and an empty target table Item, and records their connection strings under
// database types 1 and 2. It then registers the source's first table and its columns and maps
// Goods.No and Goods.Name onto Item.ItemNo and Item.ItemName. Every source row is copied into the
// mapped target table and logged with serial 1, and the target rows are printed.
Make("App.mdb", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "App.sql")));
AppDBSys app = new AppDBSys();
app.InsertTDefConn(1, "Source", Make("Source.db", "create table Goods (No varchar, Name varchar);"
    + " insert into Goods values ('G1', 'Tea'), ('G2', 'Rice');"));
app.InsertTDefConn(2, "Target", Make("Target.db", "create table Item (ItemNo varchar, ItemName varchar, Note varchar);"));

// 源库的表与字段存入定义,再定义字段对应关系
SQLDBSys source = new SQLDBSys();
// Rows[0] takes the first table the schema returns; Source.db holds only Goods, so table is
// "Goods".
string table = Convert.ToString(source.GetDataTable().Tables[0].Rows[0]["TABLE_NAME"]);
app.InsertTDefTbl(int.Parse(app.GetFDBID(1)), table);
int tblid = int.Parse(app.GetTDefTblID(int.Parse(app.GetFDBID(1)), table));
foreach (DataRow col in source.GetDataColumns(table).Tables[0].Rows)
{
    app.InsertTDefCol(tblid, Convert.ToString(col["COLUMN_NAME"]));
    Console.WriteLine(table + "." + col["COLUMN_NAME"]);
}
app.InsertTDefRela(1, table, "No", 2, "Item", "ItemNo");
app.InsertTDefRela(1, table, "Name", 2, "Item", "ItemName");

// 搬移并记录
DataTable rows = source.GetData("select * from " + table).Tables[0];
// Both mappings point Goods at Item, so whichever mapping row is read first, dstTable is "Item".
string dstTable = app.GetTDefRelaDstTblName(table);
AccessDBSys target = new AccessDBSys();
// Only mapped columns are filled, so Item.Note is left empty in both copied rows.
target.InsertData(dstTable, rows, app.GetTDefRelaColumnsByFDstTblName(dstTable).Tables[0]);
SysData log = new SysData();
log.Tables.Add().Columns.AddRange(new[] { new DataColumn("FDataNo"), new DataColumn("FDataName"), new DataColumn("FDate"), new DataColumn("FSerialID") });
foreach (DataRow row in rows.Rows)
{
    // Each log row takes No and Name from a source row, today's date and serial 1; two source rows
    // give two log rows.
    log.Tables[0].Rows.Add(row["No"], row["Name"], DateTime.Today.ToString("yyyy-MM-dd"), 1);
}
app.InsertTDefData(log);

foreach (DataRow row in target.GetData("select * from " + dstTable).Tables[0].Rows)
{
    Console.WriteLine(string.Join(" | ", row.ItemArray));
}

// Deletes any earlier file, runs the script without pooling so the file is not held open, and
// returns the connection string stored in the definitions.
static string Make(string FFile, string FSql)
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
