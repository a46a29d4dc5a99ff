using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TeldeZa;
using LANBEREX.ETLDatabaseService;

namespace ETLWebInterface
{
    /// <summary>
    /// 一个任务的配置信息
    /// </summary>
    public class TaskConfigInfo
    {
        /// <summary>
        /// 任务基本信息
        /// </summary>
        public TaskBaseInfo TaskBaseInfoConfig;
        /// <summary>
        /// 任务数据来源配置信息
        /// </summary>
        public DBSourceConfig TaskDBSourceConfig;
        /// <summary>
        /// 任务数据目标配置
        /// </summary>
        public DBTargetConfig TaskDBTargetConfig;
        /// <summary>
        /// 任务中表的信息配置
        /// </summary>
        public TableMappingConfig TaskTableMappingConfig;
        /// <summary>
        /// 任务运行周期配置
        /// </summary>
        public RunCycleConfig TaskRunCycleConfig;
        /// <summary>
        /// 任务事件信息配置
        /// </summary>
        public TaskEvenConfig TaskEvenInfoConfig;
        /// <summary>
        /// 任务执行高级设置
        /// </summary>
        public TaskDBOpConfig TaskDBAdvanceConfig;

        public TaskConfigInfo()
        {
            TaskBaseInfoConfig = new TaskBaseInfo();
            TaskDBSourceConfig = new DBSourceConfig();
            TaskDBTargetConfig = new DBTargetConfig();
            TaskTableMappingConfig = new TableMappingConfig();
            TaskRunCycleConfig = new RunCycleConfig();
            TaskEvenInfoConfig = new TaskEvenConfig();
            TaskDBAdvanceConfig = new TaskDBOpConfig();
        }



    }

    /// <summary>
    /// 任务基本信息配置
    /// </summary>
    [Serializable]
    public class TaskBaseInfo
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public string TaskID;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName;
        /// <summary>
        /// 任务类型
        /// </summary>
        public TaskType TaskTypeName;
        /// <summary>
        /// 任务备注信息
        /// </summary>
        public string TaskRemark;
        /// <summary>
        /// 启用此任务 
        /// </summary>
        public bool Enable;
        /// <summary>
        /// 在Web端启用监控
        /// </summary>
        public bool EnWebMonitor;
        /// <summary>
        /// 在Web端启用编辑
        /// </summary>
        public bool EnWebEdit;
        /// <summary>
        /// 当前编辑状态（操作状态）
        /// </summary>
        public TaskEditState CurEditState;
        /// <summary>
        /// 任务的标签数据（执行过程中的状态值等）
        /// </summary>
        public Object Tag;

        public TaskBaseInfo()
        {

            TaskID = "";     //任务主键ID
            TaskName = "";   //任务名称
            TaskTypeName = TaskType.Normal; //任务类型名称
            TaskRemark = ""; //任务备注
            Enable = true; //此任务是否有效
            EnWebMonitor = true; //是否启用Web端监控功能
            EnWebEdit = true; //是否启用Web端编辑功能
            CurEditState = TaskEditState.Add; //任务编辑状态
            Tag = null; //临时标签数据
        }
    }

    /// <summary>
    /// 任务数据来源配置信息
    /// </summary>
    [Serializable]
    public class DBSourceConfig
    {
        /// <summary>
        /// 数据源类型
        /// </summary>
        public DataSourceType TaskDataSourceType;
        /// <summary>
        /// 当前数据库连接配置
        /// </summary>
        public TeldeZa.DBLinkConfig DBConfig;
        /// <summary>
        /// 数据文件，或文件夹的信息
        /// </summary>
        public string SelFileOrFolderPath;
        /// <summary>
        /// Oracle归档日志的配置
        /// </summary>
        public OracleLogConfig TaskOracleLogConfig;
        

        public DBSourceConfig()
        {
            
            TaskDataSourceType = DataSourceType.DB; //数据类型为数据库
            DBConfig = new DBLinkConfig();          //数据库连接配置
            SelFileOrFolderPath = "";               //数据文件来源信息设置
            TaskOracleLogConfig = new OracleLogConfig(); //Oracle日志
        }
    }

    /// <summary>
    /// 任务数据目标配置信息
    /// </summary>
    [Serializable]
    public class DBTargetConfig
    {
        /// <summary>
        /// 目标数据源类型
        /// </summary>
        public DataSourceType CurDataTargetType;
        /// <summary>
        /// 数据目标源数据库连接配置
        /// </summary>
        public TeldeZa.DBLinkConfig DBConfig;
        /// <summary>
        /// 数据目标文件（文件夹）信息配置
        /// </summary>
        public string SelFileOrFolderPath;
        /// <summary>
        /// 任务目标FTP的配置配置
        /// </summary>
        public FTPConfig TargetFTPConfig;

        public DBTargetConfig()
        {
            CurDataTargetType = DataSourceType.DB; //数据源类型为数据库
            DBConfig = new DBLinkConfig();
            SelFileOrFolderPath = "";
            TargetFTPConfig = new FTPConfig();
        }
    }

    /// <summary>
    /// 任务数据来源和数据目标，ftp的配置信息
    /// </summary>
    [Serializable]
    public class FTPConfig
    {
        /// <summary>
        /// 数据对端FTPIP地址
        /// </summary>
        public string IP;
        /// <summary>
        /// FTP端口地址
        /// </summary>
        public int Port;
        /// <summary>
        /// 目地FTP路径信息
        /// </summary>
        public string Path;
        /// <summary>
        /// 数据对端用户名
        /// </summary>
        public string UserName;
        /// <summary>
        /// FTP对端登录密码
        /// </summary>
        public string UserPwd;
        /// <summary>
        /// FTP配置信息
        /// </summary>
        public FTPConfig()
        {
            IP = "";        //IP地址
            Port = 21;      //端口号
            Path = "";      //FTP目标路劲
            UserName = "";  //FTP用户吗
            UserPwd = "";   //FTP登录密码
        }
    }

    /// <summary>
    /// Oracle归档日志的配置
    /// </summary>
    public class OracleLogConfig
    {
        /// <summary>
        /// Oracle字典文件路径
        /// </summary>
        public string OracleDicPath;
        /// <summary>
        /// Oracle的归档日志文件路径
        /// </summary>
        public string OracleLogPath;
        /// <summary>
        /// Oracle的归档日志配置
        /// </summary>
        public OracleLogConfig()
        {
            OracleDicPath = ""; //Oracle字典文件路径
            OracleLogPath = ""; //Oracle归档日志路径
        }

    }

    /// <summary>
    /// 源数据表信息配置
    /// </summary>
    [Serializable]
    public class TableMappingConfig
    {
        /// <summary>
        /// 任务表中表配置信息及映射关系
        /// </summary>
        public List<TableMapping> TableMappingList;
        /// <summary>
        /// 任务配置变量列表
        /// </summary>
        public List<VariableConfig> VariableConfigList;

        /// <summary>
        /// 获取源数据表列表信息
        /// </summary>
        /// <returns></returns>
        public List<string> GetCurSelTableList()
        {
            List<string> TableList = new List<string>();
            foreach (TableMapping Item in TableMappingList)
            {
                TableList.Add(Item.TaskSourceTableConfig.SourceTableName);
            }
            return TableList;
        }

        public TableMappingConfig()
        {
            TableMappingList = new List<TableMapping>();
            VariableConfigList = new List<VariableConfig>();
        }



    }

    /// <summary>
    /// 任务中一个表的信息
    /// </summary>
    [Serializable]
    public class TableMapping
    {
        /// <summary>
        /// 表ID（仅在编辑状态下有效）
        /// </summary>
        public string TableID;
        /// <summary>
        /// 源数据表配置信息
        /// </summary>
        public SourceTableConfig TaskSourceTableConfig;
        /// <summary>
        /// 目标数据表配置信息
        /// </summary>
        public TargetTableConfig TaskTargetTableConfig;
        /// <summary>
        /// 表中字段映射关系配置列表信息
        /// </summary>
        public List<TableFieldMapping> TaskTableFieldMappingConfig;
        /// <summary>
        /// 当前表的优先级  
        /// </summary>
        public QueuePriority TaskTablePriority;
        /// <summary>
        /// 当前表的配置事件信息
        /// </summary>
        public List<TableEvenConfig> TaskTableEvenConfig;
        /// <summary>
        /// 是否启用当前表的数据操作
        /// </summary>
        public bool Enable;
        /// <summary>
        /// 匹配状态（仅在编辑状态下用于显示使用）
        /// </summary>
        public TableMatchState TableMatchStateInfo;
        /// <summary>
        /// 表任务线程状态（仅在运行状态下有效果）
        /// </summary>
        [NonSerialized]
        public ThreadOpState TaskThreadState;
        /// <summary>
        /// 当前表的更新日志信息
        /// </summary>
        [NonSerialized]
        public TableRunLogInfo CurTableUpdateLogInfo;
        /// <summary>
        /// 配置表的映射配置
        /// </summary>
        public TableMapping()
        {
            TableID = MyMethod.GetGUID();                                    //表主键ID
            TaskSourceTableConfig = new SourceTableConfig();            //数据来源表信息
            TaskTargetTableConfig = new TargetTableConfig();            //数据目标表
            TaskTableFieldMappingConfig = new List<TableFieldMapping>();//表中字段映射关系
            TaskTablePriority = QueuePriority.Normal;                   //表数据任务优先级
            TaskTableEvenConfig = new List<TableEvenConfig>();          //表更新处理结果
            Enable = true;                                              //此表任务是否启用
            TableMatchStateInfo = TableMatchState.UnMathch;             //当前映射状态
            TaskThreadState = ThreadOpState.Analysis;                   //线程任务处理状态（运行时使用）
            CurTableUpdateLogInfo = new TableRunLogInfo();              //表处理日志（运行时使用）
        }

        /// <summary>
        /// 获取目标数据库表查询字段信息
        /// </summary>
        /// <returns></returns>
        public string GetTargetDBTableQueryFieldList()
        {
            string QueryFieldList = "";
            string query = "DataTableID='" + TableID + "' and Enable= " + ((int)TableType.Normal).ToString();
            string strTargetFieldName = "";
            string strSourceValue = "";
            //线程首先获取任务的查询目标列表信息，用于增量数据比较时提高推出效率
            if (TaskTableFieldMappingConfig.Count > 0)
            {
                foreach (TableFieldMapping opTableFieldMapping in TaskTableFieldMappingConfig)
                {
                    strTargetFieldName = opTableFieldMapping.TagetFiledName;
                    if (string.IsNullOrEmpty(strTargetFieldName))
                    {
                        continue;
                    }
                    strSourceValue = opTableFieldMapping.SourceValue;
                    if (string.IsNullOrEmpty(strSourceValue))
                    {
                        if (opTableFieldMapping.FiledMappingType == FiledMapType.TableField)
                        {
                            continue;
                        }
                    }

                    if (!string.IsNullOrEmpty(QueryFieldList))
                    {
                        QueryFieldList += ",";
                    }
                    QueryFieldList += strTargetFieldName;
                }
            }
            else
            {
                QueryFieldList = " * ";
            }

            return QueryFieldList;
        }

        /// <summary>
        /// 拷贝指定表的信息
        /// </summary>
        /// <returns></returns>
        public TableMapping Copy()
        {
            TableMapping CopyInfo = new TableMapping();

            CopyInfo.TaskSourceTableConfig.CustomSQL = this.TaskSourceTableConfig.CustomSQL;
            CopyInfo.TaskSourceTableConfig.QueryCondtion = this.TaskSourceTableConfig.QueryCondtion;
            CopyInfo.TaskSourceTableConfig.SourceTableName = this.TaskSourceTableConfig.SourceTableName;
            CopyInfo.TaskSourceTableConfig.sourceTableType = this.TaskSourceTableConfig.sourceTableType;
            CopyInfo.TaskSourceTableConfig.SourseTableTitle = this.TaskSourceTableConfig.SourseTableTitle;
            CopyInfo.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField = this.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField;
            CopyInfo.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType = this.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType;
            CopyInfo.TaskTargetTableConfig.TargetTableName = this.TaskTargetTableConfig.TargetTableName;
            CopyInfo.TaskTargetTableConfig.TargetTableTitle = this.TaskTargetTableConfig.TargetTableTitle;

            return CopyInfo;
        }
    }

    /// <summary>
    /// 源数据表配置信息
    /// </summary>
    [Serializable]
    public class SourceTableConfig
    {
        /// <summary>
        /// 源数据表名
        /// </summary>
        public string SourceTableName;
        /// <summary>
        /// 源数据表标题
        /// </summary>
        public string SourseTableTitle;
        /// <summary>
        /// 源数据表类型
        /// </summary>
        public TableType sourceTableType;

        /// <summary>
        /// 源数据表使用自定义SQL语句
        /// </summary>
        public string CustomSQL;
        /// <summary>
        /// 源数据表使用的查询条件
        /// </summary>
        public string QueryCondtion;

        /// <summary>
        /// 表的增量数据同步配置
        /// </summary>
        public TableInncrementSyn TableInncrementConfig;

        /// <summary>
        /// 源数据表数据库连接配置
        /// </summary>
        public TeldeZa.DBLinkConfig SourceDBConfig;

        public SourceTableConfig()
        {
            SourceTableName = "";                    //数据源表名
            SourseTableTitle = "";                   //数据源表的标题信息
            sourceTableType = TableType.Normal;      //表类型    
            CustomSQL = "";                          //数据源表的自定义SQL    
            QueryCondtion = "";                      //数据源表的过滤

            TableInncrementConfig = new TableInncrementSyn(); //数据源表数据增量同步  
            SourceDBConfig = null;                            //数据源表的数据库连接（多源运行时使用）
        }
    }

    /// <summary>
    /// 目标数据表配置信息
    /// </summary>
    [Serializable]
    public class TargetTableConfig
    {
        /// <summary>
        /// 目标数据库（文件）数据表名称
        /// </summary>
        public string TargetTableName;
        /// <summary>
        /// 目标数据表标题
        /// </summary>
        public string TargetTableTitle;

        public TargetTableConfig()
        {
            TargetTableName = ""; //目标数据表名称
            TargetTableTitle = ""; //目标数据表标题
        }

    }

    /// <summary>
    /// 表查询条件
    /// </summary>
    [Serializable]
    public class TableQureryCondition
    {
        /// <summary>
        /// 表的字段查询条件列表
        /// </summary>
        public List<FieldQueryCondition> TableFieldQueryCondition;

        /// <summary>
        /// 表的字段查询条件
        /// </summary>
        public TableQureryCondition()
        {
            TableFieldQueryCondition = new List<FieldQueryCondition>(); //表的查询配置
        }
    }

    /// <summary>
    /// 字段查询条件
    /// </summary>
    [Serializable]
    public class FieldQueryCondition
    {
        /// <summary>
        /// 逻辑运算符
        /// </summary>
        public enum LogicOperation
        {
            and, or
        }

        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName; //字段名称
        /// <summary>
        /// 运算
        /// </summary>
        public string OperatorStr; //运算
        /// <summary>
        /// 目标值
        /// </summary>
        public string Value; //目标值
        /// <summary>
        /// 逻辑
        /// </summary>
        public LogicOperation Logic; //逻辑

        public FieldQueryCondition()
        {
            FieldName = ""; //字段名称
            OperatorStr = ""; //字段运算
            Value = ""; //目标数值
            Logic = LogicOperation.and; //逻辑运算（下一条）
        }

    }

    /// <summary>
    /// 表数据增量同步
    /// </summary>
    [Serializable]
    public class TableInncrementSyn
    {
        /// <summary>
        /// 增量数据同步方式
        /// </summary>
        public InncrementSynType TaskInncrementSynType;
        /// <summary>
        /// 当前数据自定义同步字段
        /// </summary>
        public string InncrementSynField;

        /// <summary>
        /// 表数据增量同步信息配置
        /// </summary>
        public TableInncrementSyn()
        {
            TaskInncrementSynType = InncrementSynType.None; //增量数据同步方式
            InncrementSynField = ""; //当前数据自定义同步字段
        }

    }

    /// <summary>
    /// 表中字段映射关系
    /// </summary>
    [Serializable]
    public class TableFieldMapping
    {
        /// <summary>
        /// 目标字段名称
        /// </summary>
        public string TagetFiledName;
        /// <summary>
        /// 目标字段的标题
        /// </summary>
        public string TagetFiledMC;
        /// <summary>
        /// 映射方式
        /// </summary>
        public FiledMapType FiledMappingType;

        /// <summary>
        /// 数据来源信息，名称或值等
        /// </summary>
        public string SourceValue;
        /// <summary>
        /// 此字段映射是否有效
        /// </summary>
        public bool Enable;

        /// <summary>
        /// 表字段映射关系配置信息
        /// </summary>
        public TableFieldMapping()
        {
            TagetFiledName = ""; //字段名称
            TagetFiledMC = ""; //字段标题
            FiledMappingType = FiledMapType.TableField; //映射类型
            SourceValue = ""; //当字段映射类型不是字段映射时指定此值，可以为表达式，或SQL语句等
            Enable = true; //此字段映射是否有效

        }
    }

    /// <summary>
    /// 表事件配置信息
    /// </summary>
    [Serializable]
    public class TableEvenConfig
    {
        /// <summary>
        /// 事件名称
        /// </summary>
        public string EventName; //事件名称
        /// <summary>
        /// 表事件作用方
        /// </summary>
        public DataDirectionType EventsTarget; //表事件作用方
        /// <summary>
        /// 表事件触发条件
        /// </summary>
        public TableEvent EventTigger; //表事件触发条件（执行后，执行前，修改前等）
        /// <summary>
        /// 事件执行类型
        /// </summary>
        public EventFunction EventFunction; //事件执行的操作
        /// <summary>
        /// 事件执行的项目
        /// </summary>
        public string ModifyObject; //事件执行的项目
        /// <summary>
        /// 事件执行的值
        /// </summary>
        public string ModifyValue; //事件执行时的值
        /// <summary>
        /// SQL事件专用
        /// </summary>
        public string CurstomSQL; //自定义SQL语句

        /// <summary>
        ///表事件配置信息
        /// </summary>
        public TableEvenConfig()
        {
            EventName = ""; //事件名称
            EventsTarget = DataDirectionType.Target;//表事件作用方
            EventTigger = TableEvent.AfterRowSave;  //表事件触发条件（执行后，执行前，修改前等）
            EventFunction = EventFunction.ExecSQL;  //事件执行类型
            ModifyObject = ""; //事件执行的项目
            ModifyValue = ""; //事件执行的值
            CurstomSQL = "";   //自定义SQL语句
        }
    }

    /// <summary>
    /// 用户自定义变量对象
    /// </summary>
    [Serializable]
    public class VariableConfig
    {
        /// <summary>
        /// 变量名称
        /// </summary>
        public string VarName; //变量名称
        /// <summary>
        /// 变量标题
        /// </summary>
        public string VarTitle; //变量标题
        /// <summary>
        /// 变量类型
        /// </summary>
        public string VarTypeName; //变量类型
        /// <summary>
        /// 变量默认值
        /// </summary>
        public string VarDefaultValue; //变量默认值
        /// <summary>
        /// 变量备注
        /// </summary>
        public string VarRemark; //变量备注

        /// <summary>
        /// 用户自定义变量
        /// </summary>
        public VariableConfig()
        {
            VarName = ""; //变量名称
            VarTitle = ""; //变量标题
            VarTypeName = "字符"; //变量类型
            VarDefaultValue = ""; //变量默认值           
            VarRemark = ""; //变量备注
        }
    }

    /// <summary>
    /// 表更新日志信息对象
    /// </summary>
    [Serializable]
    public class TableRunLogInfo
    {
        /// <summary>
        /// 表名称
        /// </summary>
        public string TableName;
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime;

        /// <summary>
        /// 当前表数据的同步结果
        /// </summary>
        public TableRunResult CurTableRunResult;

        /// <summary>
        /// 当前表的任务处理进度
        /// </summary>
        public TreadRunProgress curUpdateTotal;

        /// <summary>
        /// 表运行日志信息
        /// </summary>
        public TableRunLogInfo()
        {
            TableName = ""; //表名称
            BeginTime = ""; //开始时间
            EndTime = ""; //结束时间
            CurTableRunResult = TableRunResult.Success; //当前表运行结果
            curUpdateTotal = new TreadRunProgress(); //当前表统计信息
        }
    }

    /// <summary>
    /// 线程运行进度
    /// </summary>
    public class TreadRunProgress
    {
        /// <summary>
        /// 操作总行数
        /// </summary>
        public int OpRowCount;
        /// <summary>
        /// 操作成功总行数
        /// </summary>
        public int OpSucCount;
        /// <summary>
        /// 插入行总数
        /// </summary>
        public int OpInsertCount;
        /// <summary>
        /// 更新总行数
        /// </summary>
        public int OpUpdateCount;
        /// <summary>
        /// 删除总行数
        /// </summary>
        public int OpDeleteCount;
        /// <summary>
        /// 忽略总行数
        /// </summary>
        public int OPIgnoreCount;
        /// <summary>
        /// 错误总行数
        /// </summary>
        public int OpErrCount;

        /// <summary>
        /// 线程运行总统计信息
        /// </summary>
        public TreadRunProgress()
        {
            OpRowCount = 0;     //操作的总记录数（读取的源数据总行数）
            OpSucCount = 0;     //顺利处理的总行数
            OpInsertCount = 0;  //新增的总行数
            OpUpdateCount = 0;  //修改的总行数
            OpDeleteCount = 0;  //删除的总行数
            OPIgnoreCount = 0;  //忽略的总行数
            OpErrCount = 0;     //错误的总行数
        }
    }

    /// <summary>
    ///任务事件类型（任务级事件目前有TaskBefore,TaskPost,TaskError三性）
    /// </summary>
    [Serializable]
    public class TaskRunEvent
    {
        /// <summary>
        /// 事件名称
        /// </summary>
        public string EventName; //事件名称
        /// <summary>
        /// 表事件作用方
        /// </summary>
        public DataDirectionType EventsTarget; //表事件作用方
        /// <summary>
        /// 表事件触发条件
        /// </summary>
        public TaskEvent EventTigger; //表事件触发条件（执行后，执行前，修改前等）
        /// <summary>
        /// 事件执行类型
        /// </summary>
        public EventFunction EventFunction; //事件执行的操作
        /// <summary>
        /// 事件执行的项目
        /// </summary>
        public string ModifyObject; //事件执行的项目
        /// <summary>
        /// 事件执行的值
        /// </summary>
        public string ModifyValue; //事件执行时的值
        /// <summary>
        /// SQL事件专用
        /// </summary>
        public string CurstomSQL; //自定义SQL语句

        /// <summary>
        ///任务事件配置信息
        /// </summary>
        public TaskRunEvent()
        {
            EventName = ""; //事件名称
            EventsTarget = DataDirectionType.Target;//表事件作用方
            EventTigger = TaskEvent.TaskBefore;  //表事件触发条件（执行后，执行前，修改前等）
            EventFunction = EventFunction.ExecSQL;  //事件执行类型
            ModifyObject = ""; //事件执行的项目
            ModifyValue = ""; //事件执行的值
            CurstomSQL = "";   //自定义SQL语句

        }
    }

    /// <summary>
    /// 任务周期配置
    /// </summary>
    [Serializable]
    public class RunCycleConfig
    {
        /// <summary>
        /// 任务运行模式
        /// </summary>
        public RunModel taskRunModel;
        /// <summary>
        /// 任务运行周期（定时按周期运行使用）
        /// </summary>
        public RunCycle taskRunCycle;
        /// <summary>
        /// 任务运行次数周期
        /// </summary>
        public RunCount taskRunCount;
        /// <summary>
        /// 任务运行的起始日期时间
        /// </summary>
        public DateTime taskRunBeginDataTime; //任务运行的起始日期时间
        /// <summary>
        /// 任务运行自动开始时间
        /// </summary>
        public string FailureTime; //任务运行自动开始时间"
        /// <summary>
        ///任务运行间隔时间 （单位 秒） 间隔运行模式时使用
        /// </summary>
        public int taskRunInterval; //任务运行间隔时间 （单位 秒） 间隔运行模式时使用"

        /// <summary>
        /// 任务运行周期
        /// </summary>
        public RunCycleConfig()
        {
            taskRunModel = RunModel.ManualRun; //任务运行模式
            taskRunCycle = RunCycle.EveryDay;  //任务运行按天周期
            taskRunCount = RunCount.Once;//任务运行次数周期
            taskRunBeginDataTime = DateTime.Parse("2017-1-1 0:00:00");//任务运行的起始日期时间
            FailureTime = "";         //任务运行自动开始时间
            taskRunInterval = 10;      //任务运行间隔时间（秒） 间隔运行模式时使用
        }
    }

    //高级配置
    [Serializable]
    public class TaskDBOpConfig
    {
        /// <summary>
        /// 任务数据查询分页数量
        /// </summary>
        public int PageCount; //任务数据查询分页数量"
        /// <summary>
        /// 任务附件类字段（Clob,Blob类等）分页查询数量
        /// </summary>
        public int BlobPageCount;//任务附件类字段（Clob,Blob类等）分页查询数量"

        /// <summary>
        /// 启用线程
        /// </summary>
        public bool EnThread; //启用线程"
        /// <summary>
        /// 线程数量
        /// </summary>
        public int ThreadCount;//线程数量"

        /// <summary>
        /// 数据更新方式
        /// </summary>
        public DBUpdateType TaskDBUpdateType;//数据库更新方式"

        /// <summary>
        /// 启用事务
        /// </summary>
        public bool EnTransaction; //启用事务"
        /// <summary>
        /// 事务提交数量点
        /// </summary>
        public int TransComitCount;//事务提交数量点"

        /// <summary>
        /// 最大错误日志行数
        /// </summary>
        public int TableErrLogLimite;//最大错误日志行数"
        /// <summary>
        /// 表内存中读取行数（大于0时，每次缓存读取，在非游标方式下可以加快速度 但回占用很大的内存空间）
        /// </summary>
        public int TableBufferReadCount;//表内存中读取行数（大于0时，每次缓存读取，在非游标方式下可以加快速度 但回占用很大的内存空间）"

        /// <summary>
        /// 自动创建表结构
        /// </summary>
        public bool AutoCreateTableStruct;//自动创建表结构"

        /// <summary>
        /// 类型操作
        /// </summary>
        public ScreenDelDataOp TaskScreenDelDataOP;

        /// <summary>
        /// 任务执行高级设置
        /// </summary>
        public TaskDBOpConfig()
        {
            PageCount = 2000; //任务数据查询分页数量
            BlobPageCount = 100; //任务附件类字段（Clob,Blob类等）分页查询数量
            EnThread = true; //启用线程
            ThreadCount = 10; //线程数量
            TaskDBUpdateType = DBUpdateType.ParseSQLNormal; //数据库更新方式
            EnTransaction = true; //启用事务
            TransComitCount = 20000; //事务提交数量点
            TableErrLogLimite = 100; //最大错误日志行数
            TableBufferReadCount = 50000; //表内存中读取行数（大于0时，每次缓存读取，在非游标方式下可以加快速度 但回占用很大的内存空间）
            AutoCreateTableStruct = true; //自动创建表结构
            TaskScreenDelDataOP = ScreenDelDataOp.WriteLog; //默认启用这个功能，记录日志文件
        }
    }

    /// <summary>
    ///任务事件配置信息
    /// </summary>
    [Serializable]
    public class TaskEvenConfig
    {
        /// <summary>
        /// 当前任务执行事件配置信息
        /// </summary>
        public List<TaskRunEvent> TaskRunEvent;

        /// <summary>
        /// 任务自定义扩展的DLL配置
        /// </summary>
        public DLLLoadConfig TaskAddtionDLL;

        /// <summary>
        /// 当前任务执行事件配置信息
        /// </summary>
        public TaskEvenConfig()
        {
            this.TaskRunEvent = new List<TaskRunEvent>();
            TaskAddtionDLL = new DLLLoadConfig();//自定义扩展的DLL配置
        }
    }
}
