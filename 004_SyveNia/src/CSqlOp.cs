/*
 * Builds SELECT statements for one migration table, either for the source table or for a target
 * data block, and passes each one through CSqlVarDisplace.GetRealSQL using the source or target
 * database kind. The field list comes from the table's field mappings. When there are none, it is
 * a wildcard or the source table's full column list. The WHERE part joins a user condition, turned
 * into SQL by CustomConditionForm, with an incremental-sync condition. Source and target DBAccess
 * objects, a DBTableInfo and the source column table are created lazily and then reused by later
 * calls. Once dtSourceTableField holds rows, no method reloads it, even when a different table
 * name is passed.
 */
using System;
using System.Data;
using System.Collections;

using LorlaLio.DBAccess;
using TeldeZa;
using ETLWebInterface;

// 定义关于SQL语句构建相关的类
namespace SyveNia
{
    // SQL语句构建对象
    public class CSqlOp
    {
        // 当前任务执行的对象信息
        private CTaskRunInfoStruct curTaskStruct;

        /// <summary>
        /// Column rows read by the COLUMN_NAME, MC, DATA_TYPE and LENGTH keys. Zero rows means "not
        /// loaded yet", so each loader checks Rows.Count and fetches again while it stays empty.
        /// </summary>
        DataTable dtSourceTableField;		// 当前源数据库的字段列表

        /// <summary>
        /// Null until first needed, unless the second constructor supplied it. The lazy paths build
        /// it from curTaskStruct.dbAccess_Source's kind and connection string.
        /// </summary>
        LorlaLio.DBAccess.DBAccess dbAccessSourceDB;

        /// <summary>
        /// Null until first needed, unless supplied. It is built from curTaskStruct.dbAccess_Target
        /// and is used for the last-sync lookup and for target condition columns.
        /// </summary>
        LorlaLio.DBAccess.DBAccess dbAccessTargetDB;

        /// <summary>
        /// Shared by FiledSourceTableExist and GetTableFiledList once created. GetQueryFieldList
        /// uses its own local DBTableInfo instead.
        /// </summary>
        DBTableInfo opSourceDBObject;

        // 构造函数
        public CSqlOp(CTaskRunInfoStruct curTaskStruct)
        {
            this.curTaskStruct = null;

            dtSourceTableField = new DataTable();

            dbAccessSourceDB = null;

            dbAccessTargetDB = null;

            opSourceDBObject = null;

            // No connection is opened here. Each DBAccess is created on first use by the method
            // that needs it.
            this.curTaskStruct = curTaskStruct;
        }

        /// <summary>
        /// Either connection may be null, and it is then created lazily as with the first
        /// constructor. Passed-in connections keep their own NeedThrowException setting, while
        /// lazily created ones on the timing and target paths have it set to false.
        /// </summary>
        public CSqlOp(CTaskRunInfoStruct curTaskStruct, LorlaLio.DBAccess.DBAccess dbAccessSourceDB, LorlaLio.DBAccess.DBAccess dbAccessTargetDB)
        {
            this.curTaskStruct = null;

            dtSourceTableField = new DataTable();

            this.dbAccessSourceDB = null;

            this.dbAccessTargetDB = null;

            opSourceDBObject = null;

            this.curTaskStruct = curTaskStruct;

            this.dbAccessSourceDB = dbAccessSourceDB;

            this.dbAccessTargetDB = dbAccessTargetDB;
        }

        // 获得当前表格的实际SQL
        public string GetTableRealSQL(TableMapping curTable)
        {
            string sql = "";				//  实际的SQL

            string strTableRealSQL = "";		// 数据表对应的SQL

            // A virtual table's CustomSQL is used verbatim. Any other table gets a query built
            // from its mappings. Both kinds then go through variable displacement with the source
            // database kind.
            if (curTable.TaskSourceTableConfig.sourceTableType == TableType.VirtualTable)
            {
                sql = curTable.TaskSourceTableConfig.CustomSQL;
            }
            else
            {
                sql = GetNormalSourceSql(curTable);
            }

            // 处理SQL语句中间的关键字
            CSqlVarDisplace op = new CSqlVarDisplace(this.curTaskStruct, this.curTaskStruct.dbAccess_Source.curDBKind);

            // When no field list could be built, GetNormalSourceSql returns "" and that empty
            // string is what gets passed to GetRealSQL.
            strTableRealSQL = op.GetRealSQL(sql);

            return strTableRealSQL;
        }

        // 获得当前表格的实际SQL
        public string GetTableRealSQL(TableMapping curTable, ref SQLStruct curSqlStruct)
        {
            string sql = "";				//  实际的SQL

            string strTableRealSQL = "";		// 数据表对应的SQL

            // Same as the other overload, but for a normal table it also fills curSqlStruct. For a
            // virtual table, curSqlStruct is left as the caller passed it.
            if (curTable.TaskSourceTableConfig.sourceTableType == TableType.VirtualTable)
            {
                sql = curTable.TaskSourceTableConfig.CustomSQL;
            }
            else
            {
                sql = GetNormalSourceSql(curTable, ref curSqlStruct);
            }

            // 处理SQL语句中间的关键字
            CSqlVarDisplace op = new CSqlVarDisplace(this.curTaskStruct, this.curTaskStruct.dbAccess_Source.curDBKind);

            strTableRealSQL = op.GetRealSQL(sql);

            return strTableRealSQL;
        }

        // 根据任务的源数据表信息，生成源表对应的普通查询SQL
        private string GetNormalSourceSql(TableMapping curTable)
        {
            string strSql = "";

            string strFieldstr;

            string strConditionstr;

            // The field list is built first. An empty list stops the method before any condition
            // is computed, so no incremental lookup against the target runs. Example result:
            // "select ID,Name from T where (Flag is null or Flag<>1)".
            strFieldstr = GetQueryFieldList(curTable);

            if (String.IsNullOrEmpty(strFieldstr))
            {
                return "";
            }

            // select 所有字段
            strSql = "select " + strFieldstr + " from " + curTable.TaskSourceTableConfig.SourceTableName;

            // 获得相关的条件
            strConditionstr = GetQueryCondition(curTable);

            if (!String.IsNullOrEmpty(strConditionstr))
            {
                strSql += " where " + strConditionstr;
            }

            return strSql;
        }

        // 根据任务的源数据表信息，生成源表对应的普通查询SQL
        private string GetNormalSourceSql(TableMapping curTable, ref SQLStruct curSqlStruct)
        {
            string strSql = "";

            string strFieldstr;

            string strConditionstr;

            // On the early empty return, curSqlStruct is not touched at all.
            strFieldstr = GetQueryFieldList(curTable);

            if (String.IsNullOrEmpty(strFieldstr))
            {
                return "";
            }

            // select 所有字段
            strSql = "select " + strFieldstr + " from " + curTable.TaskSourceTableConfig.SourceTableName;

            // 获得相关的条件
            strConditionstr = GetQueryCondition(curTable);

            if (!String.IsNullOrEmpty(strConditionstr))
            {
                strSql += " where " + strConditionstr;
            }

            // 计算各个关键的SQL字符
            curSqlStruct.TableName = curTable.TaskSourceTableConfig.SourceTableName;

            curSqlStruct.FieldInfo = strFieldstr;

            curSqlStruct.Condition = strConditionstr;

            return strSql;
        }

        // 获得当前任务中的字段列表
        private string GetQueryFieldList(TableMapping curTable)
        {
            // Produces the comma-separated select list. For RowMarkUpdate, the sync field must be
            // read so it can be tested later. When no column or mapping already supplies it, its
            // lower-cased name is appended at the end, and matching ignores case.
            bool needAddInncrementField = false;

            bool containInncrementField = false;

            string strIncrementField = "";			// 增量更新对应的字段名称

            if (curTable.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType == InncrementSynType.RowMarkUpdate)
            {
                needAddInncrementField = true;

                strIncrementField = curTable.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField.ToLower();

                if (string.IsNullOrEmpty(strIncrementField))
                {
                    needAddInncrementField = false;
                }
            }

            // 处理字段列表
            string fieldList = "";

            string strsField = "";

            string strTagetField = "";

            string strTargetFieldType = "";

            // 从源字段对应到目标字段
            if (curTable.TaskTableFieldMappingConfig.Count == 0)
            {
                // 用于数据库到数据库
                if ((this.curTaskStruct.dstSource == DataSourceType.DB) && (this.curTaskStruct.dstTarget == DataSourceType.DB))
                {
                    string sourceTableName = curTable.TaskSourceTableConfig.SourceTableName;

                    string targetTableName = curTable.TaskTargetTableConfig.TargetTableName;

                    // With no target table name and auto-create enabled, every source column is
                    // listed so the target structure can follow the source. Without auto-create it
                    // returns "", and the callers then return "" too. With a target name it
                    // returns "*".
                    if (string.IsNullOrEmpty(targetTableName))
                    {
                        if (this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.AutoCreateTableStruct)
                        {
                            // Loads the column cache only when it is empty, reusing or creating
                            // dbAccessSourceDB.
                            if (this.dtSourceTableField.Rows.Count == 0)
                            {
                                if (this.dbAccessSourceDB == null)
                                {
                                    this.dbAccessSourceDB = new DBAccess(this.curTaskStruct.dbAccess_Source.curDBKind, this.curTaskStruct.dbAccess_Source.ConnStr);
                                }

                                // 获得内容
                                DBTableInfo sourceDBObject = new DBTableInfo(this.dbAccessSourceDB);

                                this.dtSourceTableField = sourceDBObject.GetTableField(sourceTableName);
                            }

                            // Example: columns ID and Name with sync field "Flag" give
                            // "ID,Name,flag". The name is appended by the check after this loop
                            // because no column matched it.
                            foreach (DataRow dr in this.dtSourceTableField.Rows)
                            {
                                if (fieldList != "")
                                {
                                    fieldList += ",";
                                }

                                fieldList += dr["COLUMN_NAME"].ToString();

                                if (needAddInncrementField && !containInncrementField)
                                {
                                    if (dr["COLUMN_NAME"].ToString().ToLower() == strIncrementField)
                                    {
                                        containInncrementField = true;
                                    }
                                }
                            }

                            if (needAddInncrementField && !containInncrementField)
                            {
                                if (fieldList != "")
                                {
                                    fieldList += ",";
                                }

                                fieldList += strIncrementField;
                            }

                            return fieldList;

                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        // 如果目标表名已经存在，而条件中字段为空，则为通配 *
                        return "*";
                    }
                }

                // Reached only when the task is not DB-to-DB. A DB or File source then selects
                // "*". Any other source type falls through to the mapping loop, which with zero
                // mappings yields only the incremental field or "".
                if (this.curTaskStruct.dstSource == DataSourceType.DB)
                {
                    // 如果目标表名已经存在，而条件中字段为空，则为通配 *
                    return "*";
                }

                if (this.curTaskStruct.dstSource == DataSourceType.File)
                {
                    // 如果目标表名已经存在，而条件中字段为空，则为通配 *
                    return "*";
                }
            }

            // 处理字段的对应关系
            foreach (TableFieldMapping TaskMappingField in curTable.TaskTableFieldMappingConfig)
            {
                // Field-to-field mappings with an empty source value are dropped, as in the target's
                // GetTargetDBTableQueryFieldList (GUID and system time need none). The comma is
                // added only after that check, so skipped entries leave no stray separators.
                strsField = TaskMappingField.SourceValue;

                strTagetField = TaskMappingField.TagetFiledName;

                // 如果源字段值为空，则不添加该字段
                if (string.IsNullOrEmpty(strsField) && TaskMappingField.FiledMappingType == FiledMapType.TableField)
                {
                    continue;
                }

                if (!String.IsNullOrEmpty(fieldList))
                {
                    fieldList += ",";
                }

                // The match test uses the mapping's source value for every mapping type, including
                // constants and system values.
                if (needAddInncrementField && !containInncrementField)
                {
                    if (strsField.ToLower() == strIncrementField)
                    {
                        containInncrementField = true;
                    }
                }

                switch (TaskMappingField.FiledMappingType)
                {
                    // A bare name is used when there is no target name, or when both names match
                    // ignoring case and surrounding spaces. Otherwise an alias is added, for
                    // example "CustNo as CustomerId".
                    case FiledMapType.TableField:		// 字段原生对应,则为源字段，但如果目的表字段和源字段不相等，需要处理
                        // ORINALE:TABLENAME[FIELDNAME]=>TARGETTABLENAME[FiledName];
                        if (string.IsNullOrEmpty(strTagetField))
                        {
                            fieldList = fieldList + strsField;
                        }
                        else
                        {
                            if (strsField.ToLower().Trim() == strTagetField.ToLower().Trim())
                            {
                                fieldList += strsField;
                            }
                            else
                            {
                                fieldList = fieldList + strsField + " as " + strTagetField;
                            }
                        }
                        break;
                    // When the target name is already a column of the source table, that column is
                    // selected instead of the constant. The check loads the column cache for the
                    // source table if it is still empty.
                    case FiledMapType.FixFieldValue:	// 固定值对应，为源字段AS目的字段
                        // CONST:'*'=>TARGETTABLENAME[filedname];
                        if (this.FiledSourceTableExist(curTable.TaskSourceTableConfig.SourceTableName, strTagetField))
                        {
                            fieldList = fieldList + strTagetField;
                        }
                        else
                        {
                            // 过滤名称
                            strTargetFieldType = TaskMappingField.SourceValue.Trim();

                            // 如果包含#号，则从变量值列表中获得变量值
                            if (strTargetFieldType.StartsWith("#"))
                            {
                                // i.e. #BeginID#  or varlist[BeginField]
                                strTargetFieldType = this.curTaskStruct.varList.GetVarValue(strTargetFieldType);
                            }

                            // The value is placed between single quotes as given, for example
                            // "'A01' as Code".
                            fieldList = fieldList + "'" + strTargetFieldType + "' as " + strTagetField;
                        }
                        break;
                    case FiledMapType.SystemDataMap:			// 当前日期/时间
                        // CURDATETIME:''=>TARGETTABLENAME[fieldname];
                        // CURDATE:''=>TARGETTABLENAME[fieldname];
                        // CURTIME:''=>TARGETTABLENAME[fieldname];
                        if (this.FiledSourceTableExist(curTable.TaskSourceTableConfig.SourceTableName, strTagetField))
                        {
                            fieldList = fieldList + strTagetField;
                        }
                        else
                        {
                            // getdate() is written as-is whatever the source database kind is.
                            fieldList = fieldList + "getdate() as " + strTagetField;
                        }
                        break;

                    default:
                        // GUID与SQL取值的字段先以空值占位，读出数据后由RepairTableColumn填值
                        fieldList = fieldList + "'' as " + strTagetField;
                        break;
                }
            }

            // Runs after every mapping is seen, so the sync field is appended once, last, only
            // when no mapping's source value matched it.
            if (needAddInncrementField && !containInncrementField)
            {
                if (!String.IsNullOrEmpty(fieldList))
                {
                    fieldList += ",";
                }

                fieldList += strIncrementField;
            }

            return fieldList;
        }

        // 字段是否在源表中存在
        bool FiledSourceTableExist(string strTableName, string strFieldName)  
        {
            // Fills the shared column cache on first use. Later calls search the cached rows,
            // whichever table name they pass.
            if (this.dtSourceTableField.Rows.Count == 0)
            {
                if (this.dbAccessSourceDB == null)
                {
                    this.dbAccessSourceDB = new DBAccess(this.curTaskStruct.dbAccess_Source.curDBKind, this.curTaskStruct.dbAccess_Source.ConnStr);
                }

                // 获得内容
                if (this.opSourceDBObject == null)
                    opSourceDBObject = new DBTableInfo(this.dbAccessSourceDB);

                this.dtSourceTableField = opSourceDBObject.GetTableField(strTableName);
            }

            // Quotes are doubled because DataTable.Select takes a filter expression. For example,
            // O'Neil becomes COLUMN_NAME='O''Neil'. A null name is searched as an empty name.
            string strFind = "COLUMN_NAME='" + (strFieldName ?? "").Replace("'", "''") + "'";

            DataRow[] drFind = this.dtSourceTableField.Select(strFind);

            // Any matching row counts, and the match is made on COLUMN_NAME only.
            if (drFind.Length > 0)
                return true;

            return false;
        }

        // 获得当前的查询条件
        private string GetQueryCondition(TableMapping curTable)
        {
            // 处理增量更新条件
            string strInncrementCond = GetInncrementSynCondition(curTable);

            // 处理用户定义的条件
            string strCond = curTable.TaskSourceTableConfig.QueryCondtion;

            // With no stored user condition, the result is just the incremental condition, which
            // may be "".
            if (string.IsNullOrEmpty(strCond))
            {
                return strInncrementCond;
            }

            string strCustomSqlCondition = "";

            // 通过自定义查询条件后获得查询的条件
            ArrayList tableFiledList = this.GetTableFiledList(curTable.TaskSourceTableConfig.SourceTableName);

            CustomConditionForm customConditionForm = new CustomConditionForm(tableFiledList, curTaskStruct.dbAccess_Source);

            if (!string.IsNullOrEmpty(strCond))
            {
                customConditionForm.InitUI(strCond);
            }

            // The SQL text is read before Dispose, since the form owns the parsed state.
            strCustomSqlCondition = customConditionForm.GetSQLConditonStr();

            customConditionForm.Dispose();

            // Example: a user condition "Age>18" plus "(Flag is null or Flag<>1)" gives "Age>18
            // and (Flag is null or Flag<>1)". An empty user result falls back to the incremental
            // part alone.
            if (string.IsNullOrEmpty(strCustomSqlCondition))
            {
                strCustomSqlCondition = strInncrementCond;
            }
            else
            {
                // 如果查询的条件不为空，则添加
                if(!String.IsNullOrEmpty(strInncrementCond))
                    strCustomSqlCondition = strCustomSqlCondition + " and " + strInncrementCond;
            }

            return strCustomSqlCondition;
        }

        // 产生当前表格的字段定义
        ArrayList GetTableFiledList(string strTableName)
        {
            // Converts the cached source column rows into ConditionItems for CustomConditionForm.
            // Only varchar, char, int, float and datetime columns are kept.
            ArrayList tableFiledList = new ArrayList();

            if (this.dtSourceTableField.Rows.Count == 0)
            {
                if (this.dbAccessSourceDB == null)
                {
                    this.dbAccessSourceDB = new DBAccess(this.curTaskStruct.dbAccess_Source.curDBKind, this.curTaskStruct.dbAccess_Source.ConnStr);
                }

                // 获得内容
                if(this.opSourceDBObject==null)
                    opSourceDBObject = new DBTableInfo(dbAccessSourceDB);

                this.dtSourceTableField = opSourceDBObject.GetTableField(strTableName);
            }

            string strFiledType = "";

            string ffs = "";

            foreach (DataRow dr in this.dtSourceTableField.Rows)
            {
                ConditionItem conditionItem = new ConditionItem();

                ffs = dr["MC"].ToString();

                // With a non-empty MC value the title reads "MC(COLUMN_NAME)". Otherwise the bare
                // column name is used.
                if (string.IsNullOrEmpty(ffs))
                {
                    conditionItem.Title = dr["COLUMN_NAME"].ToString();
                }
                else
                {
                    ffs = ffs + "(" + dr["COLUMN_NAME"].ToString() + ")";

                    conditionItem.Title = ffs;
                }

                conditionItem.FieldName = dr["COLUMN_NAME"].ToString();

                conditionItem.curEditType = ConditionEditType.String;

                // The type is compared lower-cased and trimmed, so "VARCHAR " still matches
                // "varchar".
                strFiledType = dr["DATA_TYPE"].ToString().ToLower().Trim();

                // 字符串类型要相对应
                switch (strFiledType)
                {
                    case "varchar":
                    case "char":
                        conditionItem.curEditType = ConditionEditType.String;
                        break;
                    case "int":
                        conditionItem.curEditType = ConditionEditType.Number;
                        break;
                    case "float":
                        conditionItem.curEditType = ConditionEditType.Number;
                        break;
                    case "datetime":
                        conditionItem.curEditType = ConditionEditType.Date;
                        break;
                    default:
                        // This continue applies to the foreach, so a column of any other type,
                        // such as decimal, is skipped and never offered to the condition form.
                        continue;
                }

                // LENGTH is carried as the item's unit text.
                conditionItem.Unit = dr["LENGTH"].ToString();

                tableFiledList.Add(conditionItem);
            }

            return tableFiledList;
        }

        // 产生当前表格的字段定义
        ArrayList GetTableFiledList(LorlaLio.DBAccess.DBAccess dbAccess,string strTableName)
        {
            // Same conversion, but any load goes through the given connection. It shares
            // dtSourceTableField with the source-side methods: it fetches only while that cache is
            // empty, and the fetched rows then stay there for later lookups.
            ArrayList tableFiledList = new ArrayList();

            if (this.dtSourceTableField.Rows.Count == 0)
            {
                // 获得内容
                DBTableInfo sourceDBObject = new DBTableInfo(dbAccess);

                this.dtSourceTableField = sourceDBObject.GetTableField(strTableName);
            }

            string strFiledType = "";

            string ffs = "";

            foreach (DataRow dr in this.dtSourceTableField.Rows)
            {
                ConditionItem conditionItem = new ConditionItem();

                ffs = dr["MC"].ToString();

                if (string.IsNullOrEmpty(ffs))
                {
                    conditionItem.Title = dr["COLUMN_NAME"].ToString();
                }
                else
                {
                    ffs = ffs + "(" + dr["COLUMN_NAME"].ToString() + ")";

                    conditionItem.Title = ffs;
                }

                conditionItem.FieldName = dr["COLUMN_NAME"].ToString();

                conditionItem.curEditType = ConditionEditType.String;

                strFiledType = dr["DATA_TYPE"].ToString().ToLower().Trim();

                // 字符串类型要相对应
                switch (strFiledType)
                {
                    case "varchar":
                    case "char":
                        conditionItem.curEditType = ConditionEditType.String;
                        break;
                    case "int":
                        conditionItem.curEditType = ConditionEditType.Number;
                        break;
                    case "float":
                        conditionItem.curEditType = ConditionEditType.Number;
                        break;
                    case "datetime":
                        conditionItem.curEditType = ConditionEditType.Date;
                        break;
                    default:
                        continue;
                }

                // Stored only for kept columns, since skipped types never reach this point.
                conditionItem.Unit = dr["LENGTH"].ToString();

                tableFiledList.Add(conditionItem);
            }

            return tableFiledList;
        }

        // 根据源表结构得到建立表格的SQL语句
        public string GetTableStructSql(TableMapping curTable)
        {
            // Produces a statement for reading the table structure. For a normal table, the
            // condition is replaced by "where 1>2", which never holds, so only the column schema
            // comes back. A virtual table's CustomSQL is used unchanged, so it can still return
            // rows.
            string sql = "";

            string strTableRealSQL = "";

            if (curTable.TaskSourceTableConfig.sourceTableType == TableType.VirtualTable)
            {
                sql = curTable.TaskSourceTableConfig.CustomSQL;
            }
            else
            {
                string strFieldstr;

                strFieldstr = GetQueryFieldList(curTable);

                if (String.IsNullOrEmpty(strFieldstr))
                {
                    return "";
                }

                // select 所有字段
                sql = "select " + strFieldstr + " from " + curTable.TaskSourceTableConfig.SourceTableName + " where 1>2";
            }

            // 处理SQL语句中间的关键字
            CSqlVarDisplace op = new CSqlVarDisplace(this.curTaskStruct, this.curTaskStruct.dbAccess_Source.curDBKind);

            strTableRealSQL = op.GetRealSQL(sql);

            return strTableRealSQL;
        }

        // 处理增量条件
        public string GetInncrementSynCondition(TableMapping curTable)
        {
            // The enum's ToString text is never empty, so the first check effectively returns ""
            // only for a missing sync field name. Types other than TimeBlock and RowMarkUpdate
            // also end with "".
            string strConditionstr = "";

            // 得到用于增量的中间字段信息
            string strKindType = curTable.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType.ToString();

            string strKindField = curTable.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField;

            if (string.IsNullOrEmpty(strKindType) || string.IsNullOrEmpty(strKindField))
            {
                return "";
            }

            if (curTable.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType == InncrementSynType.None)
            {
                return "";
            }

            // TimeBlock compares the source field against the largest value already in the target.
            if (curTable.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType == InncrementSynType.TimeBlock)
            {
                // 时间增量更新
                strConditionstr = GetTimeInncrementCondition(curTable);
            }

            // Selects rows not yet marked as done. For example, the field Flag gives "(Flag is
            // null or Flag<>1)". GetQueryFieldList also adds this field to the select list.
            if (curTable.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType == InncrementSynType.RowMarkUpdate)
            {
                // 中间字段辅助增量更新
                strConditionstr = "(" + strKindField + " is null or " + strKindField + "<>1)";
            }

            return strConditionstr;
        }

        // 时间辅助增量更新
        private string GetTimeInncrementCondition(TableMapping curTable)
        {
            // An empty last value, for example when the target has nothing to compare yet, gives
            // no condition, so the full table is read.
            string strLastTime = GetNeedUpdateTimeFlag(curTable);

            if (string.IsNullOrEmpty(strLastTime))
            {
                return "";
            }

            // A connection created here has exception throwing switched off, so a failed probe
            // shows up as a false return rather than an exception.
            if (this.dbAccessSourceDB == null)
            {
                this.dbAccessSourceDB = new DBAccess(this.curTaskStruct.dbAccess_Source.curDBKind, this.curTaskStruct.dbAccess_Source.ConnStr);
                // 关闭原库连接异常抛出
                this.dbAccessSourceDB.NeedThrowException = false;
            }

            // 校验源表中是否有相关的字段
            string strFiledName = curTable.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField;

            // The "1>2" probe returns no rows, only the column's type. If the field or the table
            // does not exist, GetDataTable fails and no condition is produced.
            string strFiledSql = "select " + strFiledName + " from " + curTable.TaskSourceTableConfig.SourceTableName + " where 1>2";

            DataTable dtTest = new DataTable();

            if (!this.dbAccessSourceDB.GetDataTable(strFiledSql, ref dtTest))
            {
                return "";
            }

            string strFiledSynCondition = "";

            string strFieldType = "";

            // This is the .NET type name, lower-cased. System.DateTime gives "datetime", while
            // Int32 gives "int32", which is appended unquoted, for example "RowId>1052".
            strFieldType = dtTest.Columns[strFiledName].DataType.Name.ToLower();

            strFiledSynCondition = curTable.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField;

            strFiledSynCondition += ">";

            // Example: UpdTime with SQL Server gives "UpdTime>'<last value>'", while Access or
            // OLEDB gives "UpdTime>#<last value>#".
            if ((strFieldType == "datetime") || (strFieldType == "smalldatetime"))
            {
                // The delimiter around a date depends on the source database kind. Access and MDB
                // get #value#, and the rest get 'value', for example UpdTime>'<last value>'.
                switch (this.curTaskStruct.dbAccess_Source.curDBKind)
                {
                    case DBKind.SQLServer:
                        strFiledSynCondition = strFiledSynCondition + "'" + strLastTime + "'";
                        break;
                    case DBKind.Access:
                    case DBKind.OLEDB:
                        strFiledSynCondition = strFiledSynCondition + "#" + strLastTime + "#";
                        break;
                    default:
                        strFiledSynCondition = strFiledSynCondition + "'" + strLastTime + "'";
                        break;
                }
            }
            else
            {
                // Non-date values are appended without quotes, so they must already be valid SQL
                // literals.
                strFiledSynCondition += strLastTime;
            }

            return strFiledSynCondition;
        }

        // 获得上次数据迁移后的时间标记
        private string GetNeedUpdateTimeFlag(TableMapping curTable)
        {
            // Looks up the maximum of the source's sync field in the target table, so the target
            // needs a column of the same name. Example: "select max(UpdTime) from T_Order".
            if (this.dbAccessTargetDB == null)
            {
                this.dbAccessTargetDB = new DBAccess(this.curTaskStruct.dbAccess_Target.curDBKind, this.curTaskStruct.dbAccess_Target.ConnStr);
                // 关闭目标库连接异常抛出
                this.dbAccessTargetDB.NeedThrowException = false;
            }

            string strTableName = curTable.TaskTargetTableConfig.TargetTableName;

            // With no target table name, the source table name is queried on the target connection
            // instead.
            if (String.IsNullOrEmpty(strTableName))
            {
                strTableName = curTable.TaskSourceTableConfig.SourceTableName;
            }

            string strFindSql = "select max(" + curTable.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField + ") from " + strTableName;

            // The scalar result is turned into text directly. An empty text makes
            // GetTimeInncrementCondition add no condition.
            string strRetValue = this.dbAccessTargetDB.ExecuteScalar(strFindSql).ToString();

            return strRetValue;
        }

        /// <summary>
        /// Builds the query for a data block already prepared for the target, selecting its update
        /// field list from its table. The stored condition is parsed against the target's columns,
        /// and displacement uses the target database kind.
        /// </summary>
        public string GetTargetDBGetRealSQL(CNeedSaveDataBlock newDataBlock)
        {
            string sql = "";				//  实际的SQL

            string strTableRealSQL = "";		// 数据表对应的SQL

            string strCondition = "";

            // select 所有字段
            sql = "select " + newDataBlock.strTargetUpdateFieldList + " from " + newDataBlock.strTargetTableName;

            // Without a stored condition, the query selects every row of the target table.
            if (!String.IsNullOrEmpty(newDataBlock.strTargetGetSqlCondition))
            {
                // 通过自定义查询条件后获得查询的条件
                if (this.dbAccessTargetDB == null)
                {
                    this.dbAccessTargetDB = new DBAccess(this.curTaskStruct.dbAccess_Target.curDBKind, this.curTaskStruct.dbAccess_Target.ConnStr);
                    // 关闭目标库连接异常抛出
                    this.dbAccessTargetDB.NeedThrowException = false;
                }

                // 获得当前表的列表
                ArrayList tableFiledList = this.GetTableFiledList(dbAccessTargetDB, newDataBlock.strTargetTableName);

                // The form gets the target connection, unlike GetQueryCondition, which passes the
                // source one.
                CustomConditionForm customConditionForm = new CustomConditionForm(tableFiledList, this.dbAccessTargetDB);

                customConditionForm.InitUI(newDataBlock.strTargetGetSqlCondition);

                strCondition = customConditionForm.GetSQLConditonStr();

                customConditionForm.Dispose();

                // An empty parsed condition leaves the query without a where clause.
                if (!String.IsNullOrEmpty(strCondition))
                {
                    sql = sql + " where " + strCondition;
                }
            }

            // 处理SQL语句中间的关键字
            CSqlVarDisplace op = new CSqlVarDisplace(this.curTaskStruct, this.curTaskStruct.dbAccess_Target.curDBKind);

            // Displacement here uses the target's database kind, because this statement runs
            // against the target.
            strTableRealSQL = op.GetRealSQL(sql);

            return strTableRealSQL;
        }
    }
}
