/*
 * Forwards each read call to a new SQLDBs instance that is disposed when the call returns, so no
 * state is kept between calls and these methods can be called in any order.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using App.DataAccess;
using App.Data;

namespace App.BusinessFacade
{
    public class SQLDBSys
    {
        //获取SQL数据库所有表数据信息
        public SysData GetDataTable()
        {
            // dbs is disposed only after the SysData has been returned to this method.
            using (SQLDBs dbs = new SQLDBs())
            {
                return dbs.GetDataTable();
            }
        }

        //获取SQL数据库表所有字段数据信息
        public DataSet GetDataColumns(string FTblName)
        {
            using (SQLDBs dbs = new SQLDBs())
            {
                return dbs.GetDataColumns(FTblName);
            }
        }

        //根据SQL数据库的主表信息
        public DataSet GetData(string strSource)
        {
            using (SQLDBs dbs = new SQLDBs())
            {
                return dbs.GetData(strSource);
            }
        }



    }
}
