/*
 * Passes every call straight through to a new AppDBs instance, created in a using block and
 * disposed as soon as that single call returns, so no connection or other state is kept between
 * calls and the methods may be called in any order. Write methods return the bool reported by
 * AppDBs, queries return its SysData, and a few lookups return an id or name as a string.
 * Arguments are forwarded unchanged and in the same order, with no checks here, so empty, null or
 * unknown values reach AppDBs as given.
 */
using App.DataAccess;
using App.Data;

namespace App.BusinessFacade
{
    public class AppDBSys
    {
        /// <summary>
        /// Nothing to set up, because every method makes and disposes its own AppDBs.
        /// </summary>
        public AppDBSys()
        { }


        /// <summary>
        /// InsertTDefConn and UpdateTDefConn take identical arguments and are forwarded the same
        /// way, so which one runs is chosen by the caller, not here.
        /// </summary>
        public bool InsertTDefConn(int FDBTypeID, string FDBName, string FConnString)
        {
            // The using block disposes dbs once the result is returned, and also when the AppDBs
            // call throws.
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.InsertTDefConn(FDBTypeID, FDBName, FConnString);
            }
        }

        public bool UpdateTDefConn(int FDBTypeID, string FDBName, string FConnString)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.UpdateTDefConn(FDBTypeID, FDBName, FConnString);
            }
        }

        public SysData GetTDefConn(int FDBID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefConn(FDBID);
            }
        }

        /// <summary>
        /// Returns the id as a string, while InsertTDefTbl and the other FDBID methods take an int,
        /// so callers convert it before passing it on.
        /// </summary>
        public string GetFDBID(int FDBTypeID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetFDBID(FDBTypeID);
            }

        }



        public bool InsertTDefTbl(int FDBID, string FTblName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.InsertTDefTbl(FDBID, FTblName);
            }
        }

        public bool DeleteTDefTbl(int FDBID, string FTblName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteTDefTbl(FDBID, FTblName);
            }
        }

        /// <summary>
        /// Only FDBID is passed, with no table name, unlike DeleteTDefTbl.
        /// </summary>
        public bool DeleteAllTDefTbl(int FDBID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteAllTDefTbl(FDBID);
            }
        }


        /// <summary>
        /// The three GetTDefTbl overloads forward to the matching AppDBs overload (no arguments,
        /// FDBID, or FDBID plus FTblName), and C# picks the overload from the argument list at
        /// compile time.
        /// </summary>
        public SysData GetTDefTbl()
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefTbl();
            }
        }

        public SysData GetTDefTbl(int FDBID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefTbl(FDBID);
            }
        }

        public SysData GetTDefTbl(int FDBID, string FTblName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefTbl(FDBID, FTblName);
            }
        }

        /// <summary>
        /// Like GetFDBID, returns the id as a string while InsertTDefCol and the other FTblID
        /// methods take an int.
        /// </summary>
        public string GetTDefTblID(int FDBID, string FTblName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefTblID(FDBID, FTblName);
            }
        }


        public bool InsertTDefCol(int FTblID, string FColName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.InsertTDefCol(FTblID, FColName);
            }
        }

        public bool DeleteTDefCol(int FTblID, string FColName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteTDefCol(FTblID, FColName);
            }
        }

        public bool DeleteAllTDefCol(int FTblID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteAllTDefCol(FTblID);
            }
        }


        public SysData GetTDefCol(int FTblID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefCol(FTblID);
            }
        }

        public SysData GetTDefCol(int FTblID, string FColName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefCol(FTblID, FColName);
            }
        }


        /// <summary>
        /// Keyed by FDBID rather than FTblID, unlike the other GetTDefCol calls.
        /// </summary>
        public SysData GetTDefColByFDBID(int FDBID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefColByFDBID(FDBID);
            }
        }


        public string GetTDefColFColID(int FTblID, string FColName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefColFColID(FTblID, FColName);
            }
        }


        public SysData GetTableColumns()
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTableColumns();
            }
        }


        /// <summary>
        /// A relation is given by six values, with the source and the destination each named by DB
        /// type id, table and column, while DeleteTDefRela is passed only the two column names.
        /// </summary>
        public bool InsertTDefRela(int FSrcDBTypeID, string FSrcTblName, string FSrcColName,
                       int FDstDBTypeID, string FDstTblName, string FDstColName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.InsertTDefRela(FSrcDBTypeID, FSrcTblName, FSrcColName,
                       FDstDBTypeID, FDstTblName, FDstColName);
            }
        }

        public bool DeleteTDefRela(string FSrcColName, string FDstColName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteTDefRela(FSrcColName, FDstColName);
            }
        }

        /// <summary>
        /// No arguments are passed, so AppDBs receives no filter from this facade.
        /// </summary>
        public bool DeleteAllTDefRela()
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteAllTDefRela();
            }
        }


        public SysData GetTDefRelaByFColID(int FDBTypeID, string FTblName, string FColName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefRelaByFColID(FDBTypeID, FTblName, FColName);
            }
        }


        public SysData GetTDefRela()
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefRela();
            }
        }

        public SysData GetTDefRelaSrcTblName()
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefRelaSrcTblName();
            }
        }


        /// <summary>
        /// Returns a single string for the given source table, unlike the other relation queries,
        /// which return SysData.
        /// </summary>
        public string GetTDefRelaDstTblName(string FSrcTblName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefRelaDstTblName(FSrcTblName);
            }
        }


        public SysData GetTDefRelaColumnsByFDstTblName(string FDstTblName)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefRelaColumnsByFDstTblName(FDstTblName);
            }
        }


        /// <summary>
        /// The 15 positional arguments, 14 of them strings, are forwarded in declaration order;
        /// because swapping two strings still compiles, keep this list in step with the AppDBs
        /// signature when adding or reordering a setting.
        /// </summary>
        public bool InsertTSysSet(string FUpdateDate, string FDataTable, string FDataNoCol,
            string FDataNameCol, string FDataFilter, string FAccessBaseDBName, string FAccessBusDBName,
            string FPosExecFileName, int FIsAuto, string FSvrAddr, string FSQLFile, 
            string FDataRecFilter, string FListTable, string FListColName, string FListColType)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.InsertTSysSet(FUpdateDate, FDataTable, FDataNoCol, FDataNameCol, FDataFilter,
                    FAccessBaseDBName, FAccessBusDBName, FPosExecFileName, FIsAuto, FSvrAddr, 
                    FSQLFile, FDataRecFilter, FListTable, FListColName, FListColType);
            }
        }


        /// <summary>
        /// Takes FSetID followed by the same 15 values in the same order as InsertTSysSet, so both
        /// methods and both AppDBs calls change together.
        /// </summary>
        public bool UpdateTSysSet(int FSetID, string FUpdateDate, string FDataTable, 
            string FDataNoCol, string FDataNameCol, string FDataFilter,
            string FAccessBaseDBName, string FAccessBusDBName, string FPosExecFileName, 
            int FIsAuto, string FSvrAddr, string FSQLFile, string FDataRecFilter, string FListTable,
            string FListColName, string FListColType)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.UpdateTSysSet(FSetID, FUpdateDate, FDataTable, FDataNoCol, FDataNameCol,
                    FDataFilter, FAccessBaseDBName, FAccessBusDBName, FPosExecFileName,
                    FIsAuto, FSvrAddr, FSQLFile,  FDataRecFilter, FListTable, FListColName, FListColType);
            }
        }


        public SysData GetTSysSet()
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTSysSet();
            }
        }


        /// <summary>
        /// UpdateFPrevDate also takes FSerialID, while UpdateFEndDate takes only a date and
        /// UpdateFSerialID sets the serial id alone. Each one opens its own AppDBs, so calling two
        /// of them makes two separate calls with no shared scope here.
        /// </summary>
        public bool UpdateFPrevDate(int FSetID, string FPrevDate, int FSerialID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.UpdateFPrevDate(FSetID, FPrevDate, FSerialID);
            }
        }

        public bool UpdateFEndDate(int FSetID, string FEndDate)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.UpdateFEndDate(FSetID, FEndDate);
            }
        }

        public bool UpdateFSerialID(int FSetID, int FSerialID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.UpdateFSerialID(FSetID, FSerialID);
            }
        }


        /// <summary>
        /// The only write that takes a whole SysData, and the same reference is handed to AppDBs.
        /// </summary>
        public bool InsertTDefData(SysData data)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.InsertTDefData(data);
            }
        }


        public bool UpdateTDefData(int FDataID, string FDate, int FSerialID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.UpdateTDefData(FDataID, FDate, FSerialID);
            }
        }


        /// <summary>
        /// Identifies the row by FDataNo, where UpdateTDefData uses the int FDataID.
        /// </summary>
        public bool UpdateFDataFSerialID(string FDataNo, string FDate, int FSerialID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.UpdateFDataFSerialID(FDataNo, FDate, FSerialID);
            }
        }


        public SysData GetTDefData(int FSerialID)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.GetTDefData(FSerialID);
            }
        }

        /// <summary>
        /// Forwarded with no arguments, while DeleteTDefData narrows by FDataNo.
        /// </summary>
        public bool DeleteAllTDefData()
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteAllTDefData();
            }
        }


        public bool DeleteTDefData(string FDataNo)
        {
            using (AppDBs dbs = new AppDBs())
            {
                return dbs.DeleteTDefData(FDataNo);
            }
        }





    }
}
