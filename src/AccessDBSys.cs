/*
 * Exposes read and insert calls against an Access database by sending each one to a fresh
 * AccessDBs instance. That instance is created and disposed inside a using block per call, so the
 * facade keeps no state and its calls need no particular order.
 */
using System.Data;
using System.Data.OleDb;
using App.DataAccess;
using App.Data;

namespace App.BusinessFacade
{
    public class AccessDBSys
    {
        //获取Access数据库所有表数据信息
        public SysData GetDataTable()
        {
            // The using block disposes dbs after the return value has been produced, and also when
            // the call throws.
            using (AccessDBs dbs = new AccessDBs())
            {
                return dbs.GetDataTable();
            }
        }

        //获取Access数据库表所有字段数据信息
        public DataSet GetDataColumns(string FTblName)
        {
            using (AccessDBs dbs = new AccessDBs())
            {
                return dbs.GetDataColumns(FTblName);
            }
        }

        //根据Access数据库的主表信息
        public DataSet GetData(string strSource)
        {
            using (AccessDBs dbs = new AccessDBs())
            {
                return dbs.GetData(strSource);
            }
        }

        //插入目标Access数据库表数据信息
        public bool InsertData(string FDstTblName,DataTable table,DataTable relaTable)
        {
            using (AccessDBs dbs = new AccessDBs())
            {
                return dbs.InsertData(FDstTblName, table, relaTable);
            }
        }







    }
}
