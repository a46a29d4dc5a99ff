namespace SyveNia
{
    /// <summary>
    /// 数据仓库中的表名
    /// </summary>
    public static class ETLTableName
    {
        public const string Tab_TskBiTaskConfig = "BD_ETL_TaskListInfo";
        public const string Tab_SysOprLog = "ETL_TaskRunLog";
    }

    /// <summary>
    /// 任务表(BD_ETL_TaskListInfo)的字段名
    /// </summary>
    public static class TaskConfigTableField
    {
        public const string TaskEnRun = "Enable";
        public const string TaskID = "TaskID";
    }

    /// <summary>
    /// 运行日志表(ETL_TaskRunLog)的字段名
    /// </summary>
    public static class OprLogTableField
    {
        public const string TaskEndTime = "TaskEndTime";
        public const string TaskID = "TaskID";
    }
}
