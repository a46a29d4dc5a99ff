/*
 * Proposes table and column mappings between a source and a target database for an ETL task
 * configuration, and records how well each table matches. BeginMapping walks the task's table
 * mappings and switches source connections when a table carries its own source configuration. It
 * finds a same-named target table when none is set and rebuilds column mappings by pairing target
 * columns with same-named source columns. Progress is reported through curRunInfo, and every
 * transaction opened during a run is rolled back at its end. The other public methods list tables
 * and columns, and InitMatchState sets states from existing mappings without reading either
 * database.
 */
using System;
using System.Linq;
using LorlaLio.DBAccess;
using LANBEREX.ETLDatabaseService;
using System.Data;

namespace ETLWebInterface
{
    /// <summary>
    /// 表映射自动匹配配置类
    /// </summary>
    public class TableMappingAutoConfig
    {
        /// <summary>
        /// 当前运行信息
        /// </summary>
        public RunInfo curRunInfo;

        #region 私有变量
        /// <summary>
        /// 缓存表名
        /// </summary>
        DataTable _tableName;
        /// <summary>
        /// 源数据库访问对象
        /// </summary>
        private LorlaLio.DBAccess.DBAccess _dbAccessSourceDB = null;
        /// <summary>
        /// 目标数据库访问对象
        /// </summary>
        private LorlaLio.DBAccess.DBAccess _dbAccessTargetDB = null;
        /// <summary>
        /// 任务配置信息
        /// </summary>
        private TaskConfigInfo _taskConfigStructInfo = null;
        /// <summary>
        /// 源数据库访问对象
        /// </summary>
        private TeldeZa.DBTableInfo sourceDbOp = null;

        /// <summary>
        /// 目标数据库访问对象
        /// </summary>
        private TeldeZa.DBTableInfo targetDbOp = null;

        #endregion 私有变量

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TaskConfigStructInfo">任务配置信息</param>
        /// <param name="dbAccessSourceDB">源数据库访问对象</param>
        /// <param name="dbAccessTargetDB">目标数据库访问对象</param>
        public TableMappingAutoConfig(TaskConfigInfo TaskConfigStructInfo, LorlaLio.DBAccess.DBAccess dbAccessSourceDB, LorlaLio.DBAccess.DBAccess dbAccessTargetDB)
        {
            // Uses the supplied access objects as they are; sourceDbOp and targetDbOp stay null
            // until BeginMapping or a getter creates them.
            curRunInfo = new RunInfo();
            _taskConfigStructInfo = TaskConfigStructInfo;
            _dbAccessSourceDB = dbAccessSourceDB;
            _dbAccessTargetDB = dbAccessTargetDB;
            _tableName = new DataTable();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TaskConfigStructInfo">任务配置信息</param>
        public TableMappingAutoConfig(TaskConfigInfo TaskConfigStructInfo)
        {
            curRunInfo = new RunInfo();
            _tableName = new DataTable();
            _dbAccessSourceDB = null;
            _dbAccessTargetDB = null;
            _taskConfigStructInfo = TaskConfigStructInfo;
            try
            {
                // A failure to build the default source connection leaves _dbAccessSourceDB null,
                // so mapping can still run for tables that carry their own SourceDBConfig. The
                // target connection below is built outside any try, so its failure reaches the
                // caller.
                TeldeZa.DBConnOp dbConnSourceDB2 = new TeldeZa.DBConnOp(TaskConfigStructInfo.TaskDBSourceConfig.DBConfig);
                // dbKind is passed by reference so GetConnStr can set the kind that goes with the
                // returned connection string.
                LorlaLio.DBAccess.DBKind dbKind = LorlaLio.DBAccess.DBKind.Oracle;
                string sourceConnStr = dbConnSourceDB2.GetConnStr(ref dbKind);
                _dbAccessSourceDB = new LorlaLio.DBAccess.DBAccess(dbKind, sourceConnStr);
                _dbAccessSourceDB.NeedThrowException = false;
            }
            catch (Exception)
            {
                _dbAccessSourceDB = null;
            }
            TeldeZa.DBConnOp dbConnTargetDB = new TeldeZa.DBConnOp(TaskConfigStructInfo.TaskDBTargetConfig.DBConfig);
            LorlaLio.DBAccess.DBKind dbKind1 = LorlaLio.DBAccess.DBKind.Oracle;
            string targetConnStr = dbConnTargetDB.GetConnStr(ref dbKind1);
            _dbAccessTargetDB = new LorlaLio.DBAccess.DBAccess(dbKind1, targetConnStr);
            _dbAccessTargetDB.NeedThrowException = false;
        }
        #endregion 构造函数


        #region 公有方法
        /// <summary>
        /// 开始配置匹配项
        /// </summary>
        public void BeginMapping()
        {
            string targetTableName = "";    //目标表名
            TableMatchState matchState = TableMatchState.UnMathch; //匹配状态
            int iIndex = 0; //当前处理的表序号
            // The total counts every mapping, including those skipped later, so the progress value
            // reaches the total.
            curRunInfo.SetTotalValue(_taskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Count);
            // A transaction is opened on each connection used during the run and rolled back when
            // the loop ends.
            _dbAccessTargetDB.BeginTransaction();

            targetDbOp = new TeldeZa.DBTableInfo(_dbAccessTargetDB);
            if (_dbAccessSourceDB != null)
            {
                _dbAccessSourceDB.BeginTransaction();
                sourceDbOp = new TeldeZa.DBTableInfo(_dbAccessSourceDB);
            }

            // curSourceDBAccess tracks the connection sourceDbOp currently reads from; it starts
            // as the default source and changes when a table names another source database.
            DBAccess curSourceDBAccess = _dbAccessSourceDB;
            //当前使用的源数据库访问对象

            foreach (TableMapping tableMapping in _taskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                // iIndex counts every mapping in list order, including skipped ones, and is
                // reported as the current progress value.
                iIndex++;
                curRunInfo.SetCurValue(iIndex);
                curRunInfo.HitMsg = "正在匹配表：" + tableMapping.TaskSourceTableConfig.SourceTableName;
                if (string.IsNullOrEmpty(tableMapping.TaskSourceTableConfig.SourceTableName))
                {
                    // Mappings with no source table name are skipped and keep their previous match
                    // state.
                    continue;
                }

                if (tableMapping.TaskSourceTableConfig.SourceDBConfig != null)
                {
                    TeldeZa.DBConnOp dbConnSourceDB = new TeldeZa.DBConnOp(tableMapping.TaskSourceTableConfig.SourceDBConfig);
                    LorlaLio.DBAccess.DBKind dbKind = LorlaLio.DBAccess.DBKind.Oracle;
                    string sourceConnStr = dbConnSourceDB.GetConnStr(ref dbKind);
                    // A new connection is opened only when the connection string differs from the
                    // current one, so consecutive tables on the same source database share one
                    // connection. The previous connection's transaction is rolled back before it
                    // is replaced.
                    if (curSourceDBAccess == null || curSourceDBAccess.ConnStr != sourceConnStr)
                    {
                        if (curSourceDBAccess != null)
                            curSourceDBAccess.RollBack();
                        curSourceDBAccess = new LorlaLio.DBAccess.DBAccess(dbKind, sourceConnStr);
                        curSourceDBAccess.NeedThrowException = false;
                        curSourceDBAccess.BeginTransaction();
                        sourceDbOp = new TeldeZa.DBTableInfo(curSourceDBAccess);
                    }
                }
                else
                {
                    // Tables without their own source configuration go back to the default source,
                    // but only if the current connection string differs from it.
                    if (curSourceDBAccess != null && curSourceDBAccess.ConnStr != _dbAccessSourceDB.ConnStr)
                    {
                        curSourceDBAccess.RollBack();
                        curSourceDBAccess = _dbAccessSourceDB;
                        curSourceDBAccess.BeginTransaction();
                        sourceDbOp = new TeldeZa.DBTableInfo(curSourceDBAccess);
                    }
                }


                if (string.IsNullOrEmpty(tableMapping.TaskTargetTableConfig.TargetTableName) == false)
                {
                    #region 根据已有的表进行匹配

                    //根据已有的表匹配时判断匹配度
                    if (_CheckMatch(tableMapping))
                    {
                        // A mapping whose column list is already complete keeps its existing
                        // column mappings; _CheckMatch has set AllMatch.
                        continue;
                    }

                    // Otherwise the column mappings are discarded and rebuilt by _WeakMatch, whose
                    // result replaces the state _CheckMatch set.
                    matchState = _WeakMatch(tableMapping);
                    tableMapping.TableMatchStateInfo = matchState;
                    #endregion
                }
                else
                {
                    #region 自动初始化匹配项
                    // Automatic matching accepts only a target table with exactly the source
                    // table's name; if none exists the mapping is marked UnMathch and left without
                    // a target.
                    targetTableName = _FindTargetTableName(tableMapping.TaskSourceTableConfig.SourceTableName);
                    if (string.IsNullOrEmpty(targetTableName))
                    {
                        tableMapping.TableMatchStateInfo = TableMatchState.UnMathch;
                        continue;
                    }
                    // The name is stored on the mapping before _WeakMatch because _WeakMatch reads
                    // the target name from there.
                    tableMapping.TaskTargetTableConfig.TargetTableName = targetTableName;
                    matchState = _WeakMatch(tableMapping);  //采用弱匹配模式

                    tableMapping.TableMatchStateInfo = matchState;
                    #endregion
                }
            }
            // Rolling back last means nothing done through these connections during matching is
            // committed.
            _dbAccessTargetDB.RollBack();
            if (curSourceDBAccess != null)
                curSourceDBAccess.RollBack();
            if (_dbAccessSourceDB != null)
                _dbAccessSourceDB.RollBack();
        }

        /// <summary>
        /// 开始配置匹配项
        /// </summary>
        /// <param name="TableName">源表</param>
        public void BeginMapping(string TableName)
        {
            // Only the mapping whose SourceTableName equals the trimmed argument, compared exactly
            // and case-sensitively, is processed; the others are skipped but still advance the
            // progress count.
            TableName = TableName.Trim();
            string targetTableName = "";    //目标表名
            TableMatchState matchState = TableMatchState.UnMathch; //匹配状态
            int iIndex = 0; //当前处理的表序号
            curRunInfo.SetTotalValue(_taskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Count);
            _dbAccessTargetDB.BeginTransaction();
            if (_dbAccessSourceDB != null)
                _dbAccessSourceDB.BeginTransaction();
            targetDbOp = new TeldeZa.DBTableInfo(_dbAccessTargetDB);
            if (_dbAccessSourceDB != null) sourceDbOp = new TeldeZa.DBTableInfo(_dbAccessSourceDB);
            DBAccess curSourceDBAccess = _dbAccessSourceDB;
            //当前使用的源数据库访问对象


            foreach (TableMapping tableMapping in _taskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                iIndex++;
                curRunInfo.SetCurValue(iIndex);
                curRunInfo.HitMsg = "正在匹配表：" + tableMapping.TaskSourceTableConfig.SourceTableName;
                if (tableMapping.TaskSourceTableConfig.SourceTableName != TableName)
                {
                    continue;
                }

                if (tableMapping.TaskSourceTableConfig.SourceDBConfig != null)
                {
                    TeldeZa.DBConnOp dbConnSourceDB = new TeldeZa.DBConnOp(tableMapping.TaskSourceTableConfig.SourceDBConfig);
                    LorlaLio.DBAccess.DBKind dbKind = LorlaLio.DBAccess.DBKind.Oracle;
                    string sourceConnStr = dbConnSourceDB.GetConnStr(ref dbKind);
                    if (curSourceDBAccess == null || curSourceDBAccess.ConnStr != sourceConnStr)
                    {
                        if (curSourceDBAccess != null)
                            curSourceDBAccess.RollBack();
                        curSourceDBAccess = new LorlaLio.DBAccess.DBAccess(dbKind, sourceConnStr);
                        curSourceDBAccess.BeginTransaction();
                        curSourceDBAccess.NeedThrowException = false;
                        sourceDbOp = new TeldeZa.DBTableInfo(curSourceDBAccess);
                    }
                }
                else
                {
                    if (curSourceDBAccess != null && curSourceDBAccess.ConnStr != _dbAccessSourceDB.ConnStr)
                    {
                        curSourceDBAccess.RollBack();
                        curSourceDBAccess = _dbAccessSourceDB;
                        curSourceDBAccess.BeginTransaction();
                        sourceDbOp = new TeldeZa.DBTableInfo(curSourceDBAccess);
                    }
                }

                // Unlike the parameterless overload, this one also fills empty source and target
                // titles from database metadata.
                if (string.IsNullOrEmpty(tableMapping.TaskSourceTableConfig.SourseTableTitle))
                {
                    // The title comes from sourceDbOp, which by this point reads from this table's
                    // source database.
                    tableMapping.TaskSourceTableConfig.SourseTableTitle = sourceDbOp.GetTableTitle(tableMapping.TaskSourceTableConfig.SourceTableName);
                }

                if (string.IsNullOrEmpty(tableMapping.TaskTargetTableConfig.TargetTableName) == false)
                {
                    #region 根据已有的表进行匹配

                    //根据已有的表匹配时判断匹配度
                    if (_CheckMatch(tableMapping))
                    {
                        continue;
                    }
                    matchState = _WeakMatch(tableMapping);
                    tableMapping.TableMatchStateInfo = matchState;
                    // The target title is filled after matching, and only if it is still empty.
                    if (string.IsNullOrEmpty(tableMapping.TaskTargetTableConfig.TargetTableTitle))
                    {
                        tableMapping.TaskTargetTableConfig.TargetTableTitle = targetDbOp.GetTableTitle(tableMapping.TaskTargetTableConfig.TargetTableName);
                    }

                    #endregion
                }
                else
                {

                    #region 自动初始化匹配项
                    if (string.IsNullOrEmpty(tableMapping.TaskTargetTableConfig.TargetTableName))
                    {
                        targetTableName = _FindTargetTableName(tableMapping.TaskSourceTableConfig.SourceTableName);
                    }
                    else
                        targetTableName = tableMapping.TaskTargetTableConfig.TargetTableName;

                    if (string.IsNullOrEmpty(targetTableName))
                    {
                        tableMapping.TableMatchStateInfo = TableMatchState.UnMathch;
                        continue;
                    }
                    tableMapping.TaskTargetTableConfig.TargetTableName = targetTableName;
                    matchState = _WeakMatch(tableMapping);  //采用弱匹配模式

                    tableMapping.TableMatchStateInfo = matchState;
                    if (string.IsNullOrEmpty(tableMapping.TaskTargetTableConfig.TargetTableTitle))
                    {
                        tableMapping.TaskTargetTableConfig.TargetTableTitle = targetDbOp.GetTableTitle(tableMapping.TaskTargetTableConfig.TargetTableName);
                    }
                    #endregion
                }
            }
            _dbAccessTargetDB.RollBack();
            if (curSourceDBAccess != null)
                curSourceDBAccess.RollBack();
            if (_dbAccessSourceDB != null)
                _dbAccessSourceDB.RollBack();
        }
        #endregion 公有方法

        /// <summary>
        /// 获取源数据库中所有的表
        /// </summary>
        /// <returns></returns>
        public DataTable GetSourceDBAllTableObject()
        {
            // The helper is created on first use. If BeginMapping or GetSourceDBTableField left
            // sourceDbOp on a per-table source, that database is listed instead of the default
            // one.
            if (sourceDbOp == null) sourceDbOp = new TeldeZa.DBTableInfo(_dbAccessSourceDB);
            return sourceDbOp.GetAllObject();
        }

        /// <summary>
        /// 获取目标数据库中所有的表
        /// </summary>
        /// <returns></returns>
        public DataTable GetTargetDBAllTableObject()
        {
            if (targetDbOp == null) targetDbOp = new TeldeZa.DBTableInfo(_dbAccessTargetDB);
            return targetDbOp.GetAllObject();
        }

        /// <summary>
        /// 获取源数据库中指定表的列信息
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataTable GetSourceDBTableField(string TableName)
        {
            // The mapping is found by source table name, and its own SourceDBConfig, when present,
            // decides which database is read.
            TableMapping curTablePinfo = _GetTableMapping(TableName);
            if (curTablePinfo.TaskSourceTableConfig.SourceDBConfig != null)
            {
                TeldeZa.DBConnOp dbConnSourceDB = new TeldeZa.DBConnOp(curTablePinfo.TaskSourceTableConfig.SourceDBConfig);
                LorlaLio.DBAccess.DBKind dbKind = LorlaLio.DBAccess.DBKind.Oracle;
                string sourceConnStr = dbConnSourceDB.GetConnStr(ref dbKind);
                // The helper is replaced only when its connection string differs, so repeated
                // calls for tables on the same database reuse it; no transaction is opened on the
                // connection created here.
                if (sourceDbOp == null || sourceDbOp.dbOp.ConnStr != sourceConnStr)
                {
                    LorlaLio.DBAccess.DBAccess tempDBAccess = new LorlaLio.DBAccess.DBAccess(dbKind, sourceConnStr);
                    tempDBAccess.NeedThrowException = false;
                    sourceDbOp = new TeldeZa.DBTableInfo(tempDBAccess);
                }
            }
            else
            {
                // Without a per-table configuration the default source is used, replacing a helper
                // left on another database.
                if (sourceDbOp == null || (sourceDbOp.dbOp.ConnStr != _dbAccessSourceDB.ConnStr))
                    sourceDbOp = new TeldeZa.DBTableInfo(_dbAccessSourceDB);
            }

            DataTable columnInfo = sourceDbOp.GetTableField(TableName);
            return columnInfo;
        }

        /// <summary>
        /// 获取目标数据库中指定表的列信息
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataTable GetTargetDBTableField(string TableName)
        {
            // Target columns always come from the single target connection.
            if (targetDbOp == null) targetDbOp = new TeldeZa.DBTableInfo(_dbAccessTargetDB);
            DataTable columnInfo = targetDbOp.GetTableField(TableName);
            return columnInfo;
        }

        #region 私有方法

        /// <summary>
        /// 根据源表名获取当前的表映射对象
        /// </summary>
        /// <param name="TargetTableName"></param>
        /// <returns></returns>
        private TableMapping _GetTableMapping(string TargetTableName)
        {
            // The argument is compared with each mapping's SourceTableName, exactly and
            // case-sensitively; the first match is returned, or null when none matches.
            TableMapping curTablePinfo = null;
            foreach (TableMapping tableMapping in _taskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (tableMapping.TaskSourceTableConfig.SourceTableName == TargetTableName)
                {
                    curTablePinfo = tableMapping;
                    break;
                }
            }
            return curTablePinfo;
        }

        /// <summary>
        /// 检查匹配状态
        /// </summary>
        /// <param name="tableMapping"></param>
        /// <returns></returns>
        private bool _CheckMatch(TableMapping tableMapping)
        {
            // Sets the state as a side effect and returns true only for AllMatch. Example: no
            // column mappings gives UnMathch. Any mapping with an empty SourceValue whose type is
            // not GUID gives PartialMatch. Mappings that lack a SourceValue only for GUID columns
            // still count as AllMatch.
            if (tableMapping.TaskTableFieldMappingConfig.Count == 0)
            {
                tableMapping.TableMatchStateInfo = TableMatchState.UnMathch;
                return false;
            }

            foreach (TableFieldMapping fieldInfo in tableMapping.TaskTableFieldMappingConfig)
            {
                if (string.IsNullOrEmpty(fieldInfo.SourceValue))
                {
                    if (fieldInfo.FiledMappingType != FiledMapType.GUID)
                    {
                        tableMapping.TableMatchStateInfo = TableMatchState.PartialMatch;
                        return false;
                    }
                }
            }

            tableMapping.TableMatchStateInfo = TableMatchState.AllMatch;
            return true;
        }

        /// <summary>
        /// 弱模式匹配
        /// </summary>
        /// <param name="tableMapping"></param>
        /// <returns></returns>
        private TableMatchState _WeakMatch(TableMapping tableMapping)
        {
            TableMatchState tableMatchStateInfo = TableMatchState.UnMathch;
            // Table names are upper-cased before the column lookup on both sides.
            DataTable sourceDat = sourceDbOp.GetTableField(tableMapping.TaskSourceTableConfig.SourceTableName.ToUpper());
            DataTable targetDat = targetDbOp.GetTableField(tableMapping.TaskTargetTableConfig.TargetTableName.ToUpper());
            int hit = 0;
            int unHit = 0;
            // Existing column mappings, including any chosen by hand, are discarded and rebuilt
            // from scratch.
            tableMapping.TaskTableFieldMappingConfig.Clear();

            string sourceField = "";
            // One mapping is created per target column, ordered by Column_Name; target columns
            // drive the list, so source columns missing from the target are ignored.
            foreach (DataRow targetRow in targetDat.Select("", "Column_Name"))
            {
                TableFieldMapping newTableFieldMapping = new TableFieldMapping();
                newTableFieldMapping.TagetFiledName = targetRow["Column_Name"].ToString();
                newTableFieldMapping.TagetFiledMC = targetRow["MC"].ToString();
                newTableFieldMapping.FiledMappingType = FiledMapType.TableField;
                newTableFieldMapping.Enable = true;
                // A target column is paired only with a source column of the same name; otherwise
                // its SourceValue stays empty.
                sourceField = _FindSourceField(sourceDat, targetRow["Column_Name"].ToString());

                if (string.IsNullOrEmpty(sourceField))
                {
                    unHit++;
                }
                else
                {
                    hit++;
                }
                newTableFieldMapping.SourceValue = sourceField;
                tableMapping.TaskTableFieldMappingConfig.Add(newTableFieldMapping);
            }

            // Example: target columns A, B, C with source columns A, B give hit 2 and unHit 1, so
            // PartialMatch; a target table with no columns gives hit 0 and so UnMathch.
            if (hit == 0)
            {
                tableMatchStateInfo = TableMatchState.UnMathch;
            }
            else if (unHit == 0)
            {
                tableMatchStateInfo = TableMatchState.AllMatch;
            }
            else
            {
                tableMatchStateInfo = TableMatchState.PartialMatch;
            }
            return tableMatchStateInfo;
        }

        /// <summary>
        /// 弱模式中查找列信息是否存在
        /// </summary>
        /// <param name="dtsource"></param>
        /// <param name="targetTableFF"></param>
        /// <returns></returns>
        private string _FindSourceField(DataTable dtsource, string targetTableFF)
        {
            // Returns the target column name itself when a source row with that Column_Name
            // exists, so paired source and target column names are always identical.
            string sFilter = "Column_Name='" + targetTableFF + "'";
            DataRow[] dataRowArray = dtsource.Select(sFilter);
            if (dataRowArray.Length == 0)
            {
                return "";
            }

            else
                return targetTableFF;
        }

        /// <summary>
        /// 获取目标库已有对应的源库表的表名
        /// </summary>
        /// <param name="equalTableName"></param>
        /// <returns></returns>
        private string _FindTargetTableName(string equalTableName)
        {
            // The target table list is fetched once and kept in _tableName for the life of this
            // object; if the list is empty it is fetched again on each call.
            if (_tableName.Rows.Count == 0)
            {
                _tableName = targetDbOp.GetAllObject();
            }

            // Only a row whose TableName equals the source name is accepted, and the source name
            // is returned unchanged.
            string sFilter = "TableName='" + equalTableName + "'";
            DataRow[] dataRowArray = _tableName.Select(sFilter);
            if (dataRowArray.Length == 0)
            {
                return "";
            }
            else
                return equalTableName;
        }
        #endregion 私有方法

        /// <summary>
        /// 初始化匹配状态
        /// </summary>
        public void InitMatchState()
        {
            // Sets states without reading either database. Only AllMatch from _CheckMatch
            // survives; a PartialMatch is turned into UnMathch, and mappings with no source or no
            // target table are marked UnMathch.
            foreach (TableMapping tableMapping in _taskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (string.IsNullOrEmpty(tableMapping.TaskSourceTableConfig.SourceTableName))
                {
                    tableMapping.TableMatchStateInfo = TableMatchState.UnMathch;
                    continue;
                }
                if (string.IsNullOrEmpty(tableMapping.TaskTargetTableConfig.TargetTableName) == false)
                {
                    if (_CheckMatch(tableMapping) == false)
                        tableMapping.TableMatchStateInfo = TableMatchState.UnMathch;
                    continue;
                }
                tableMapping.TableMatchStateInfo = TableMatchState.UnMathch;
            }
        }
    }
}
