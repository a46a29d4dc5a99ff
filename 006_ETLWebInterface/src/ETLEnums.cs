namespace ETLWebInterface
{
    // 以整数保存于任务配置与日志中的枚举，已有成员的值不可改变

    /// <summary>
    /// 数据源（目标）类型
    /// </summary>
    public enum DataSourceType
    {
        DB,
        File,
        FileFolder,
        FTP,
        Excel,
        OracleLog,
        OtherTaskResult,
        Dst_RealTime,
        Dst_GasCOM,
        FastDataSource,
        MSElasticsearch
    }

    /// <summary>
    /// 事件作用方
    /// </summary>
    public enum DataDirectionType
    {
        Source,
        Target
    }

    /// <summary>
    /// 任务类型
    /// </summary>
    public enum TaskType
    {
        Normal = 0,
        OracleTask,
        ScreenDelData,
        TableToFile
    }

    /// <summary>
    /// 任务编辑状态
    /// </summary>
    public enum TaskEditState
    {
        Add,
        Edit
    }

    /// <summary>
    /// 任务事件触发条件
    /// </summary>
    public enum TaskEvent
    {
        TaskBefore,
        TaskRunEnd,
        TaskRunSuccess,
        TaskRunFaile
    }

    /// <summary>
    /// 表事件触发条件
    /// </summary>
    public enum TableEvent
    {
        TableRunBegin,
        BeforeRowSave,
        AfterRowSave,
        RowSaveFail,
        TableRunEnd
    }

    /// <summary>
    /// 事件执行的操作
    /// </summary>
    public enum EventFunction
    {
        ExecSQL,
        SetVarBySQL,
        ModifyFieldValueBySource
    }

    /// <summary>
    /// 表任务线程状态（加载的任务为0，即Analysis）
    /// </summary>
    public enum ThreadOpState
    {
        Analysis = 0,
        OpNotBegin,
        OpIng,
        OpComplete,
        OpFaile
    }

    /// <summary>
    /// 任务运行阶段
    /// </summary>
    public enum TaskRunMoments
    {
        Init,
        TaskBeginRun,
        TaskStartJugeRun,
        TaskNoNeedRun,
        ExstractTaskConfig,
        TaskStartRun,
        PrepareStartRun,
        BeginCheck,
        BeginPrepare,
        Executing,
        End,
        TaskRunError
    }

    /// <summary>
    /// 表数据同步结果
    /// </summary>
    public enum TableRunResult
    {
        Success,
        PartError,
        Faile
    }

    /// <summary>
    /// 运行日志错误类型
    /// </summary>
    public enum ExecErrType
    {
        PrepareError,
        QueryDataBaseConnError,
        SqlExecuteError,
        QueryDataError,
        SourceTableNotExist,
        TargetTableNotExist,
        TableCreateError,
        GetTableStructError,
        NoPrimaryKey,
        FtpServerError,
        TotalNoValisTable,
        ProgramError,
        InfoTip,
        DBOpErr,
        ErrEtlTask_TableRunLogTableErr
    }

    /// <summary>
    /// 增量数据同步方式
    /// </summary>
    public enum InncrementSynType
    {
        None,
        TimeBlock,
        RowMarkUpdate
    }

    /// <summary>
    /// 数据库更新方式
    /// </summary>
    public enum DBUpdateType
    {
        ETLDataSetNormal,
        ParseSQLNormal,
        ForceInsert,
        DeleteAndInsert
    }

    /// <summary>
    /// 屏蔽数据的处理方式
    /// </summary>
    public enum ScreenDelDataOp
    {
        WriteLog,
        DelFromDB
    }

    /// <summary>
    /// 表优先级
    /// </summary>
    public enum QueuePriority
    {
        Low,
        Normal,
        High
    }

    /// <summary>
    /// 字段映射方式
    /// </summary>
    public enum FiledMapType
    {
        TableField = 0,
        FixFieldValue,
        GUID,
        SystemDataMap,
        SQLFieldFromSource,
        SQLFieldFromTarget
    }

    /// <summary>
    /// 源数据表类型
    /// </summary>
    public enum TableType
    {
        Normal,
        VirtualTable
    }

    /// <summary>
    /// 行更新结果
    /// </summary>
    public enum RowUpdateState
    {
        Inserted,
        Modify,
        OpErr,
        OpIgnore,
        OPIgnoreNotSave,
        NoNeedRun
    }

    /// <summary>
    /// 任务运行周期
    /// </summary>
    public enum RunCycle
    {
        Loop,
        EveryDay,
        Monthly,
        Yearly,
        Week
    }

    /// <summary>
    /// 任务运行次数
    /// </summary>
    public enum RunCount
    {
        Once,
        Multiple
    }

    /// <summary>
    /// 任务运行模式
    /// </summary>
    public enum RunModel
    {
        ManualRun,
        Auto
    }

    /// <summary>
    /// 任务是否有效
    /// </summary>
    public enum IsValide
    {
        No
    }
}
