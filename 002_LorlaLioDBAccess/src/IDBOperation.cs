using System;
using System.Data;
using System.Data.Common;
using System.Collections;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 数据库操作接口，DBAccess通过此接口调用具体数据库的操作对象（ADBOperation的派生类）
    /// </summary>
    public interface IDBOperation
    {
        string ErrMsg { get; set; }
        bool NeedThrowException { get; set; }
        bool AutoCloseConnection { get; set; }
        DBAccess opDB { get; set; }
        bool Transactioning { get; }
        bool UsePooling { get; set; }
        ProgressForm progressform { get; set; }
        UpdateTableType CurUpdateType { get; set; }
        DataTable ErrTableInfo { get; set; }
        Hashtable PrimaryInfo { get; set; }
        bool NullValueFiledIgnore { get; set; }
        bool IsMarkOperation { get; set; }
        RecentOperationInfo LastOperationMsgInfo { get; }

        bool OpenConnection();
        void CloseConnection();
        bool ExecSql(string StrSql);
        bool ExecSql(string StrSql, DBParams[] Params);
        void ExecSql(string StrSqlList, string Sep);
        int ExecSqlReturnCount(string StrSql);
        int ExecSqlReturnCount(string StrSql, DBParams[] Params);

        DataSet GetDataSet(string sqlstr);
        DataSet GetDataSet(string sqlstr, bool AddWithKey);
        bool GetDataSet(string sqlstr, ref DataSet ds);
        bool GetDataSet(string sqlstr, ref DataSet ds, bool AddWithKey);
        DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep);
        DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep, bool AddWithKey);
        bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds);
        bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds, bool AddWithKey);

        DataTable GetDataTable(string sqlstr);
        DataTable GetDataTable(string sqlstr, bool AddWithKey);
        DataTable GetDataTable(string sqlstr, int StartRecord, int MaxRecord);
        DataTable GetDataTable(string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord);
        bool GetDataTable(string sqlstr, ref DataTable dt);
        bool GetDataTable(string sqlstr, ref DataTable dt, int StartRecord, int MaxRecord);
        bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey);
        bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord);
        DataTable GetDataTable_Clob(string sqlstr);

        bool ExecutePorcedure(string procName);
        bool ExecutePorcedure(string procName, ref DBParams[] Params);
        int ExecutePorcedureReturnCount(string procName);
        DataTable ExePorcedure(string procName);
        DataTable ExePorcedure(string procName, ref DBParams[] Params);

        bool UpdateDateSet(DataSet curSet, string StrSql);
        bool UpdateDateSet(DataSet curSet, string StrSql, int TableIndex);
        bool UpdateDateSet(DataSet curSet, string StrSql, string TableName);
        bool UpdateDateTable(DataTable curTable, string StrSql);
        bool UpdateDateTable(DataTable curTable, string StrSql, DataValidTimePeriod ValidPeriodInfo);

        DbCommandBuilder CommandBuilder(string sql);
        IDataReader GetDataReader(string sqlstr);
        IDataReader GetDataReader(string sqlstr, CommandType type);
        IDbCommand GetDbCommand(string sql, CommandType type);
        IDataAdapter GetDataAdpter(string sql);
        IDbTransaction GetDbTransaction();
        IDbConnection GetDbConnection();

        void Commit();
        void Commit(IDbTransaction trs);
        void RollBack();
        void RollBack(IDbTransaction trs);
        OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql);
    }
}
