create table TDefConn (FDBID integer primary key, FDBTypeID int, FDBName varchar, FConnString varchar);
create table TDefTbl (FTblID integer primary key, FDBID int, FTblName varchar);
create table TDefCol (FColID integer primary key, FTblID int, FColName varchar);
create table TDefRela (FRelaID integer primary key, FSrcDBTypeID int, FSrcTblName varchar, FSrcColName varchar,
    FDstDBTypeID int, FDstTblName varchar, FDstColName varchar);
create table TSysSet (FSetID integer primary key, FUpdateDate varchar, FDataTable varchar, FDataNoCol varchar,
    FDataNameCol varchar, FDataFilter varchar, FAccessBaseDBName varchar, FAccessBusDBName varchar,
    FPosExecFileName varchar, FIsAuto int, FSvrAddr varchar, FSQLFile varchar, FDataRecFilter varchar,
    FListTable varchar, FListColName varchar, FListColType varchar, FPrevDate varchar, FEndDate varchar,
    FSerialID int);
create table TDefData (FDataID integer primary key, FDataNo varchar, FDataName varchar, FDate varchar, FSerialID int);
