-- 数据仓库（ETL任务与运行日志）表结构，SQLite方言
-- 创建：sqlite3 Warehouse.db < Warehouse.sql，再由DBConfig.xml指向Warehouse.db

-- 任务配置（ETLWebInterface.TaskSaveAndLoad），标志列存1/0
CREATE TABLE BD_ETL_TaskListInfo (
    TaskID             TEXT NOT NULL PRIMARY KEY,
    TaskName           TEXT,
    TaskType           INTEGER,
    TaskRemark         TEXT,
    Enable             INTEGER,
    EnMonitor          INTEGER,
    EnWebEdit          INTEGER,
    DBSourceConfig     TEXT,
    DBTargetConfig     TEXT,
    TableMappingConfig BLOB,
    RunCycleConfig     TEXT,
    TaskRunEvent       TEXT,
    TaskDBOpConfig     TEXT
);

-- 任务运行日志，每次运行一行（SyveNia.CLogInfo），Guid即日志串号LogGuid
CREATE TABLE ETL_TaskRunLog (
    Guid              TEXT NOT NULL PRIMARY KEY,
    TaskID            TEXT,
    LogYear           INTEGER,
    LogMonth          INTEGER,
    TaskBeginTime     TEXT,
    TaskEndTime       TEXT,
    OPTotalCount      INTEGER,
    OpInsertCount     INTEGER,
    OpUpdateCount     INTEGER,
    OpDeleteCount     INTEGER,
    OpErrCount        INTEGER,
    OPIgnoreCount     INTEGER,
    TableTotalCount   INTEGER,
    TableSuccessCount INTEGER,
    TableErrCount     INTEGER
);

-- 任务运行错误日志（SyveNia.CLogInfo.WriteLog）
CREATE TABLE ETL_TaskRunLogErrList (
    Guid           TEXT NOT NULL PRIMARY KEY,
    TaskID         TEXT,
    LogGuid        TEXT,
    OpTarget       TEXT,
    LogTime        TEXT,
    ExecErrType    INTEGER,
    ErrContent     TEXT,
    QueryCondition TEXT
);

-- 每次运行中每个表的汇总（SyveNia.CLogInfo.WriteTableLoge）
CREATE TABLE ETL_TaskRunLog_Detail (
    Guid          TEXT NOT NULL PRIMARY KEY,
    TaskID        TEXT,
    LogGuid       TEXT,
    TableName     TEXT,
    TaskBeginTime TEXT,
    TaskEndTime   TEXT,
    OPTotalCount  INTEGER,
    OpInsertCount INTEGER,
    OpUpdateCount INTEGER,
    OpDeleteCount INTEGER,
    OPIgnoreCount INTEGER,
    OpErrCount    INTEGER
);

-- 屏蔽删除数据日志（SyveNia.CScreenDelDataOp）
CREATE TABLE ETL_DELLOG (
    DELLOG_GUID      TEXT NOT NULL PRIMARY KEY,
    DELLOG_TIME      TEXT,
    DELLOG_TABLENAME TEXT,
    DELLOG_DELVALUE  TEXT,
    DELLOG_TASKID    TEXT,
    DELLOG_LOGGUID   TEXT
);
