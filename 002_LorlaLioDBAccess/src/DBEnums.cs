using System;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 数据库类型（以整数保存于配置与任务中，已有成员的值不可改变）
    /// </summary>
    public enum DBKind
    {
        Oracle = 0,
        SQLServer,
        MySQL,
        Access,
        OLEDB,
        OracleDisUserClient,
        SQLAnyWhere,
        WebService,
        RemotingService,
        SQLite,
        Industrial,
        FileDb,
        None,
        ODBC,
        DB2,
        PostgreSQL,
        Dameng,
        Informix,
        OpenGauss
    }

    /// <summary>
    /// 参数类型
    /// </summary>
    public enum ParamType
    {
        Char,
        VarChar,
        Date,
        DateTime,
        Double,
        Float,
        Int16,
        Int32,
        Oracle_Blob,
        Oracle_Clob,
        Oracle_Cursor,
        Sql_Image,
        Sql_Decimal,
        Sql_Money,
        NoneDef
    }

    /// <summary>
    /// SQL参数的字段类型，None为未指定类型
    /// </summary>
    public enum FieldType
    {
        None,
        VARCHAR,
        VARCHAR2,
        Char,
        Clob,
        NUMBER,
        Long,
        DATE
    }

    /// <summary>
    /// DataTable更新方式
    /// </summary>
    public enum UpdateTableType
    {
        Normal = 0,
        ParseSqlUpdate,
        ParseSqlUpdateDisTransaction,
        ParseSqlForceInsertUpdate,
        ForceUpdate,
        ForceUpdateDisTransaction,
        ForceUpdateRetunErrTableInfo,
        ForceParseSqlUpdate,
        DataDic
    }

    /// <summary>
    /// 操作类型（记录最近一次操作信息）
    /// </summary>
    public enum OperationType
    {
        Select,
        ExecSql,
        ExecPorcedure,
        Add,
        Delete,
        Modify
    }
}
