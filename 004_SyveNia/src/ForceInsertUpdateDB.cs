/*
 * Writes each row of a data block into the target table by building an INSERT statement. Rows with
 * large-object values fall back to a parameterised insert, and rows whose insert fails fall back
 * to a single-row write through a DataTable. BeginExecute first drops the incremental-sync column
 * and loads or builds the per-column FieldInfo array that every SQL builder reads. It then loops
 * over the rows, firing row events, counting results in both the shared TreadRunProgress and its
 * own TableRunLogInfo, and marking source rows for row-mark sync. Rows already present in an
 * optional target buffer are skipped, and failed rows are logged up to a configured limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LorlaLio.DBAccess;
using ETLWebInterface;


namespace SyveNia
{
    public class ForceInsertUpdateDB
    {
        DBAccess dbAccessTarget;//目的数据库连接

        CTaskRunInfoStruct curTaskStruct;
        string strErrMsg;
        CNeedSaveDataBlock curDataBlock;
        /// <summary>
        /// Filled by InitColumnsInfo and read by GetInsertSQL and GetInsertBlobSQL, with one entry
        /// per column in column order.
        /// </summary>
        FieldInfo[] curFieldInfo;//字段类型
        /// <summary>
        /// Counts rows whose insert and fallback both failed; it is compared against
        /// TableErrLogLimite to cap error logging.
        /// </summary>
        int updateErrCounrt;
        TreadRunProgress treadRunProgress;
        JugeDataRowInBuffer opJugeBuffer;//比较器
        public TableRunLogInfo curTableRunLogInfo;//记录日志
        /// <summary>
        /// Created on first use by GetSourceQuerySQLCondtion and reused for later rows.
        /// </summary>
        DataQueryConditonOp opQueryConditionTransformation;//转换操作




        /// <summary>
        /// 能强制更新数据库 
        /// </summary>
        public ForceInsertUpdateDB(DBAccess dbAccessTarget, CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock, TreadRunProgress treadRunProgress)
        {
            this.dbAccessTarget = null;

            this.curTaskStruct = new CTaskRunInfoStruct();
            strErrMsg = "";
            this.curDataBlock = null;
            curFieldInfo = null;
            updateErrCounrt = 0;//更新失败数量
            this.treadRunProgress = null;
            opJugeBuffer = null;
            curTableRunLogInfo = null;
            opQueryConditionTransformation = null;

            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.dbAccessTarget = dbAccessTarget;
            this.treadRunProgress = treadRunProgress;


            //无主键的表无法在缓存中查找,直接插入
            if (curDataBlock.dtTargetDBBuffer != null && curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count > 0)
            {
                // FirstDelForceInsertUpdateDB clears dtTargetDBBuffer before constructing this
                // class, so rows passed from there never get a comparer and are all attempted.
                opJugeBuffer = new JugeDataRowInBuffer(dbAccessTarget, curDataBlock, null);
            }
        }
        public void BeginExecute()
        {
            // RemoveInnSynFlag must run before InitColumnsInfo: when field info is built here from
            // dtDataBlock's columns, a removed sync column no longer appears in it and so is never
            // written.
            RemoveInnSynFlag();
            InitColumnsInfo();
            bool bSucOp = true;

            int curRowIndex = -1;
            // A new log is made on each call; FirstDelForceInsertUpdateDB reads it back after this
            // method returns.
            curTableRunLogInfo = new TableRunLogInfo();
            curTableRunLogInfo.BeginTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            curTableRunLogInfo.TableName = curDataBlock.strSourceTableName;
            foreach (DataRow curRow in curDataBlock.dtDataBlock.Rows)
            {
                // A stop request ends the loop at once; the counters and the log keep only the
                // rows handled so far.
                if (curTaskStruct.curRunState.ForceStop)
                {
                    return;
                }
                // curRowIndex tracks the position in dtDataBlock so that the same position in
                // dtSoureData can be marked below.
                curRowIndex++;
                treadRunProgress.OpRowCount++;
                curTableRunLogInfo.curUpdateTotal.OpRowCount++;
                strErrMsg = "";

                //操作前检查是否需要事件
                if (curDataBlock.BeforeRowSaveHaveEvent)
                {
                    // A fresh CTableEventOp is built for each event on each row.
                    CTableEventOp curTableEvenOp = new CTableEventOp(curTaskStruct, curDataBlock.strTableID);
                    curTableEvenOp.RunTableEven(TableEvent.BeforeRowSave);
                }
                bSucOp = OpDataRow(curRow);
                //操作后检查是否需要事件
                if (curDataBlock.AfterRowSaveHaveEvent)
                {
                    CTableEventOp curTableEvenOp = new CTableEventOp(curTaskStruct, curDataBlock.strTableID);
                    curTableEvenOp.RunTableEven(TableEvent.AfterRowSave);
                }

                if (curDataBlock.InncrementSyn == InncrementSynType.RowMarkUpdate)
                {
                    // The mark is set whether or not the write succeeded, and it assumes that
                    // dtSoureData rows line up by index with dtDataBlock rows.
                    curDataBlock.dtSoureData.Rows[curRowIndex][curDataBlock.InncrementSynField] = 1;
                }
                // A false result covers both rows skipped as already in the buffer and rows that
                // failed every attempt; both are counted as ignored.
                if (!bSucOp)
                {
                    treadRunProgress.OPIgnoreCount++;
                    curTableRunLogInfo.curUpdateTotal.OPIgnoreCount++;
                }
                else
                {
                    // Rows saved through the fallback in OpErrSQL are also counted as inserts
                    // here.
                    treadRunProgress.OpInsertCount++;
                    treadRunProgress.OpSucCount++;
                    curTableRunLogInfo.curUpdateTotal.OpInsertCount++;
                }
            }
        }
        /// <summary>
        /// 初始化字段结构信息
        /// </summary>
        private void InitColumnsInfo()
        {
            // Field info is cached per strTableID on curDBObject; a non-empty cached array is used
            // as is, and the rest of this method is skipped.
            curFieldInfo = curTaskStruct.curDBObject.GetDataTableFieldInfo(this.curDataBlock.strTableID);
            if (curFieldInfo != null)
            {
                if (curFieldInfo.Length > 0)
                    return;
            }
            curFieldInfo = new FieldInfo[curDataBlock.dtDataBlock.Columns.Count];
            string strType = "";
            string strColumnName = "";
            int i = 0;
            foreach (DataColumn col in curDataBlock.dtDataBlock.Columns)
            {
                FieldInfo curInfo = new FieldInfo();
                // Names are trimmed and upper-cased, and the SQL builders later look up DataRow
                // values by this name, which ADO.NET resolves case-insensitively when no exact
                // match exists.
                strColumnName = col.ColumnName.Trim().ToUpper();
                curInfo.Name = strColumnName;
                // A column is flagged as primary key when its name matches any entry of
                // PrimaryFieldList, ignoring case.
                foreach (PrimaryFieldInfo curPrimaryField in this.curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    if (curPrimaryField.FieldName.ToUpper() == strColumnName.ToUpper())
                    {
                        curInfo.PrimaryKey = true; break;
                    }
                }
                #region 设置字段关键字类型
                // Names for which IsKeyStr returns true are wrapped in square brackets in
                // generated column lists, e.g. NAME becomes [NAME].
                if (curTaskStruct.curDBObject.IsKeyStr(col.ColumnName))
                {
                    curInfo.FieldHeadStr = "[";
                    curInfo.FieldEndStr = "]";
                }
                #endregion  设置字段关键字类型
                // The lower-cased .NET type name, e.g. "system.int32", picks the quoting and is
                // kept in FiledType for the datetime check in GetInsertSQL.
                strType = col.DataType.ToString().ToLower().Trim();
                curInfo.FiledType = strType;
                switch (strType)
                {
                    // Dates, decimals and doubles are all written as quoted literals.
                    case "system.datetime":
                    case "system.decimal":
                    case "system.double":
                        curInfo.HeadStr = "'";
                        curInfo.EndStr = "'";
                        break;
                    // SQL Server, MySQL and Oracle targets get an N prefix on string literals;
                    // OLEDB and any other kind get a plain quote.
                    case "system.string":
                        #region 设置头尾
                        if (dbAccessTarget.curDBKind == DBKind.OLEDB)
                        {
                            curInfo.HeadStr = "'";
                            curInfo.EndStr = "'";
                        }
                        else if (dbAccessTarget.curDBKind == DBKind.SQLServer)
                        {
                            curInfo.HeadStr = "N'";
                            curInfo.EndStr = "'";
                        }
                        else if (dbAccessTarget.curDBKind == DBKind.MySQL)
                        {
                            curInfo.HeadStr = "N'";
                            curInfo.EndStr = "'";
                        }
                        else if (dbAccessTarget.curDBKind == DBKind.Oracle)
                        {
                            curInfo.HeadStr = "N'";
                            curInfo.EndStr = "'";
                        }
                        else
                        {
                            curInfo.HeadStr = "'";
                            curInfo.EndStr = "'";
                        }
                        #endregion 设置头尾
                        break;
                    case "system.byte[]":
                        // BLOB columns get no quote marks; a non-empty value is bound as a
                        // parameter in InsertBlobSQL instead.
                        curInfo.IsBLOB = true;
                        break;
                    // Other types, e.g. System.Int32, are written without quote marks.
                    default:
                        curInfo.HeadStr = "";
                        curInfo.EndStr = "";
                        break;

                }
                curFieldInfo[i++] = curInfo;
            }
            // The built array is stored so that later blocks of the same table reuse it.
            curTaskStruct.curDBObject.AddDataTableFeildInfo(this.curDataBlock.strTableID, curFieldInfo);
        }
        /// <summary>
        /// 去除表增量标记
        /// </summary>
        private void RemoveInnSynFlag()
        {
            // Only row-mark sync uses this column; other sync types keep all columns.
            if (curDataBlock.InncrementSyn != InncrementSynType.RowMarkUpdate)
                return;
            // The column stays only when it is also among the target update fields; otherwise it
            // is removed from the block so that no SQL builder writes it.
            if (curDataBlock.strTargetUpdateFieldList.Contains(curDataBlock.InncrementSynField) == false)
            {
                curDataBlock.dtDataBlock.Columns.Remove(curDataBlock.InncrementSynField);
            }
        }
        //更新单行数据
        private bool OpDataRow(DataRow curRow)
        {
            // Rows that the buffer comparer reports as already in the target are not written, and
            // the call returns false.
            if (!NeedConditionOp(curRow))
            {
                //不用更新数据
                return false;
            }
            string strUpdateSql = GetInsertSQL(curRow);
            // "useclob" is what GetInsertSQL returns when a row has a non-empty BLOB or a value
            // over 4000 characters; no plain statement exists for that row.
            if (strUpdateSql == "useclob")
            {
                //含有Blob对象特殊处理
                if (!InsertBlobSQL(curRow))
                {
                    //执行不成功改为更新语句
                    if (!OpErrSQL(curRow))
                    {
                        // Detailed entries are written while the incremented count is below
                        // TableErrLogLimite, and a single tip when it reaches it; e.g. with a
                        // limit of 3, failures 1 and 2 are logged, failure 3 writes only the tip,
                        // and later failures write nothing.
                        if (++updateErrCounrt < this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            //把错误写入配置文件记录错误行
                            GetRowQueryCondition curQueryCondtion = new GetRowQueryCondition(curRow, curDataBlock.targetTablePrimaryInfo);
                            string strQueryCondition = curQueryCondtion.GetPrimaryQueryConditon();
                            // The target-side primary key condition is turned into a condition on
                            // the source table, so the logged row can be found again in the
                            // source.
                            string sourceQueryCondtion = GetSourceQuerySQLCondtion(strQueryCondition);
                            curTaskStruct.logInfo.WriteLog(curDataBlock.strSourceTableName, sourceQueryCondtion, "Update tarName:" + curDataBlock.strTargetTableName + "message" + dbAccessTarget.ErrMsg);

                        }
                        if (updateErrCounrt == this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "写入日志达到限制条数后，不再写入错误日志");
                        }
                        return false;
                    }
                }

            }
            else
            {
                // A failed plain insert is retried through OpErrSQL; only when that also fails is
                // the row counted and logged as an error.
                if (!dbAccessTarget.ExecSql(strUpdateSql))
                {
                    //执行不成功改为更新语句
                    if (!OpErrSQL(curRow))
                    {
                        if (++updateErrCounrt < this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            //把错误写入配置文件记录错误行
                            GetRowQueryCondition curQueryCondtion = new GetRowQueryCondition(curRow, curDataBlock.targetTablePrimaryInfo);
                            string strQueryCondition = curQueryCondtion.GetPrimaryQueryConditon();
                            string sourceQueryCondtion = GetSourceQuerySQLCondtion(strQueryCondition);
                            // Unlike the large-object branch, this log entry also carries the
                            // failed INSERT text.
                            curTaskStruct.logInfo.WriteLog(curDataBlock.strSourceTableName, sourceQueryCondtion, "Update tarName:" + curDataBlock.strTargetTableName + "Sql" + strUpdateSql + "message" + dbAccessTarget.ErrMsg);

                        }
                        if (updateErrCounrt == this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "写入日志达到限制条数后，不再写入错误日志");
                        }
                        return false;
                    }
                }
            }
            // True covers the plain insert, the parameterised insert and a successful OpErrSQL
            // fallback alike.
            return true;
        }

        /// <summary>
        /// 生成更新SQL语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        private string GetInsertSQL(DataRow curRow)
        {
            // Empty values are skipped so the column list and the values stay paired; e.g. ID
            // (int) 7, NAME (string, SQL Server) A'B and an empty NOTE give Insert into T(ID,NAME)
            // values (7,N'A''B').
            string strSql = "Insert into " + curDataBlock.strTargetTableName + "(";
            string strHaderCols = "";
            string strColValue = "";
            string strColumnValue = "";
            foreach (FieldInfo curFiledInfo in this.curFieldInfo)
            {
                //同时这一批字段中就包含了主键字段，所以此处不单独处理主键信息了
                if (curFiledInfo.IsBLOB)
                {
                    // A non-empty BLOB abandons the plain statement entirely; an empty one is
                    // given the value text "null" and still gets a column entry, because only
                    // empty strings are skipped below.
                    if (String.IsNullOrEmpty(curRow[curFiledInfo.Name].ToString()) == false)
                    {
                        return "useclob";//生成Clob需要特殊处理
                    }
                    else
                    {
                        strColumnValue = "null";
                    }
                }
                else
                {
                    strColumnValue = curRow[curFiledInfo.Name].ToString();
                    // Over 4000 characters the column is flagged IsCLOB on its curFieldInfo entry,
                    // so GetInsertBlobSQL binds it as a CLOB parameter; the flag is not cleared,
                    // so later rows of this instance that take the large-object path also bind
                    // that column.
                    if (strColumnValue.Length > 4000)
                    {
                        curFiledInfo.IsCLOB = true;
                        return "useclob";//生成Clob需要特殊处理
                    }
                }
                // Empty values, including DBNull, are left out of the statement, so the target
                // applies its own default or null.
                if (strColumnValue == null || strColumnValue == "")
                {
                    //不检查空值 如果不是空值写入
                    continue;
                }
                if (strHaderCols != "")
                {
                    strHaderCols += ",";
                    strColValue += ",";
                }
                //字段与Value成对出现 防止中间某个字段为空时vlaue值无法对应上
                //加限制条件 如果不是空值则写入 如果是空值 则跳过该值及字段
                strHaderCols = strHaderCols + curFiledInfo.FieldHeadStr + curFiledInfo.Name + curFiledInfo.FieldEndStr;
                // Date values are reparsed with DateTime.Parse and rewritten in a fixed format,
                // whatever text form the row held.
                if (curFiledInfo.FiledType == "system.datetime")
                {
                    if (this.dbAccessTarget.curDBKind == DBKind.Oracle)
                    {
                        // For Oracle, values longer than 10 characters are normalised to
                        // yyyy-MM-dd HH:mm:ss; one ending in 00:00:00 is cut to its first 10
                        // characters and wrapped in STR_TO_DATE, while any other time stays as a
                        // quoted full timestamp.
                        if (strColumnValue.Length > 10)
                        {
                            //需考虑是否含有时分秒部分时间
                            strColumnValue = DateTime.Parse(strColumnValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();//这部分字段可能有时分秒等不需要的
                            if (strColumnValue.EndsWith("00:00:00"))
                            {
                                strColumnValue = strColumnValue.Substring(0, 10);
                                strColValue = strColValue + "STR_TO_DATE('" + strColumnValue + "','%Y-%m-%d %H:%i:%s')";
                            }
                            else
                            {
                                strColValue = strColValue + curFiledInfo.HeadStr + strColumnValue + curFiledInfo.EndStr;
                            }

                        }
                        else
                        {
                            // Oracle values of 10 characters or fewer are written as the date part
                            // only.
                            strColValue = strColValue + curFiledInfo.HeadStr + DateTime.Parse(strColumnValue).ToString("yyyy-MM-dd") + curFiledInfo.EndStr;
                        }
                    }
                    else
                    {
                        strColValue = strColValue + curFiledInfo.HeadStr + DateTime.Parse(strColumnValue).ToString("yyyy-MM-dd HH:mm:ss") + curFiledInfo.EndStr;
                    }
                }
                else
                {
                    // Single quotes are doubled so the value stays inside its literal.
                    strColValue = strColValue + curFiledInfo.HeadStr + strColumnValue.Replace("'", "''") + curFiledInfo.EndStr;
                }

            }
            strSql = strSql + strHaderCols + ") values (" + strColValue + ")";
            return strSql;



        }
        /// <summary>
        /// 含有BlolLOB对象的数据行特殊处理
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        private bool InsertBlobSQL(DataRow curRow)
        {
            List<string> BolbFileds = new List<string>();
            List<string> ColbFileds = new List<string>();
            string strExeSql = GetInsertBlobSQL(curRow, ref BolbFileds, ref ColbFileds);
            // BLOB parameters fill the array first, then CLOB ones, each named after its column.
            DBParams[] lstParams = new DBParams[BolbFileds.Count + ColbFileds.Count];
            int index = -1;
            foreach (string item in BolbFileds)
            {
                index++;
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Blob;
                curParam.ParamName = item;
                curParam.ParamValue = curRow[item];
                lstParams[index] = curParam;
            }
            foreach (string item in ColbFileds)
            {
                index++;
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Clob;
                curParam.ParamName = item;
                curParam.ParamValue = curRow[item];
                lstParams[index] = curParam;
            }
            // On failure OpDataRow falls back to OpErrSQL, which reads dbAccessTarget.ErrMsg.
            bool bRet = dbAccessTarget.ExecSql(strExeSql, lstParams);
            return bRet;
        }
        /// <summary>
        /// Like GetInsertSQL, but large-object columns get a placeholder instead of a literal, and
        /// their names are added to BolbFileds or ColbFileds in column order for InsertBlobSQL to
        /// bind.
        /// </summary>
        private string GetInsertBlobSQL(DataRow curRow, ref List<string> BolbFileds, ref List<string> ColbFileds)
        {
            string strSql = "Insert into " + curDataBlock.strTargetTableName + "(";
            string strHaderCols = "";
            string strColValue = "";
            string strColumnValue = "";
            foreach (FieldInfo curFiledInfo in this.curFieldInfo)
            {
                //同时这一批字段中就包含了主键字段，所以此处不单独处理主键信息了
                strColumnValue = curRow[curFiledInfo.Name].ToString();
                // A null BLOB reads as an empty string and is skipped, so only non-empty large
                // objects get a placeholder and a parameter.
                if (strColumnValue == null || strColumnValue == "")
                {
                    //不检查空值 如果不是空值写入
                    continue;
                }
                if (strHaderCols != "")
                {
                    strHaderCols += ",";
                    strColValue += ",";
                }
                strHaderCols = strHaderCols + curFiledInfo.FieldHeadStr + curFiledInfo.Name + curFiledInfo.FieldEndStr;
                if (curFiledInfo.IsBLOB || curFiledInfo.IsCLOB)
                {
                    #region  获得BLOB或者CLOB对象
                    // OLEDB, ODBC, DB2 and SQLite targets get a ':' before the placeholder name;
                    // other kinds get the bare column name.
                    if (dbAccessTarget.curDBKind == DBKind.OLEDB
                        || dbAccessTarget.curDBKind == DBKind.ODBC
                        || dbAccessTarget.curDBKind == DBKind.DB2 || dbAccessTarget.curDBKind == DBKind.SQLite)
                    {
                        strColValue = strColValue + ":" + curFiledInfo.Name;
                    }
                    else
                    {
                        strColValue = strColValue + "" + curFiledInfo.Name;
                    }
                    if (curFiledInfo.IsBLOB)
                    {
                        BolbFileds.Add(curFiledInfo.Name);
                    }
                    else
                    {
                        ColbFileds.Add(curFiledInfo.Name);
                    }
                    #endregion 获得BLOB或者CLOB对象
                }
                else
                {
                    // Ordinary columns are written as literals as in GetInsertSQL, but without the
                    // datetime reformatting.
                    strColValue = strColValue + curFiledInfo.HeadStr + strColumnValue.Replace("'", "''") + curFiledInfo.EndStr;
                }
            }
            strSql = strSql + strHaderCols + ") values (" + strColValue + ")";
            return strSql;



        }
        /// <summary>
        /// Fallback after a failed insert: unless the error text matches one of the two listed
        /// messages, it reads the target row by primary key and, when none exists, adds the row
        /// through a DataTable and UpdateDateTable. It returns false when the row already exists,
        /// the read fails or the update fails.
        /// </summary>
        private bool OpErrSQL(DataRow curRow)
        {
            if ((!dbAccessTarget.ErrMsg.Contains("Out of range") && !dbAccessTarget.ErrMsg.Contains("违反了 NOT NULL 约束")))//根据具体的错误信息  发现是更新的错误，然后更新数据   
            {
                string strQueryCondition = "";
                string strUpdateSql = GetQuerySqlStr(curRow, out strQueryCondition);
                DataTable curTable = new DataTable();
                string strCheckSql = strUpdateSql;
                // With no primary keys the query has no WHERE, so 1=2 keeps it from returning the
                // whole table while still yielding the column layout for the new row.
                if (curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count == 0)
                {
                    strCheckSql += " Where  1=2 ";//没有主健字段时不查询已有记录
                }

                if (!dbAccessTarget.GetDataTable(strCheckSql, ref curTable))
                {
                    return false;
                }
                // An existing row means the insert failed for some other reason; ErrMsg is
                // overwritten with a fixed message and the row counts as failed.
                if (curTable.Rows.Count > 0)
                {
                    dbAccessTarget.ErrMsg = "专门将其他错误转换为数据库存在正确 的记录并更新可能性为0";
                    return false;
                }
                DataRow curNewRow = curTable.NewRow();
                foreach (DataColumn curColumn in curTable.Columns)
                {
                    // Each selected column is copied from curRow by name, so every field in
                    // strTargetUpdateFieldList must exist as a column in the data block.
                    curNewRow[curColumn.ColumnName] = curRow[curColumn.ColumnName];
                }
                curTable.Rows.Add(curNewRow);

                // UpdateDateTable receives the query without the 1=2 filter, together with the
                // table holding the one added row.
                if (!dbAccessTarget.UpdateDateTable(curTable, strUpdateSql))
                {
                    return false;
                }
                return true;
            }

            return false;
        }
        /// <summary>
        /// 根据信息 获得针对具体行的操作语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="strQueryCondition"></param>
        /// <returns></returns>
        private string GetQuerySqlStr(DataRow curRow, out string strQueryCondition)
        {
            string strSql = "";
            GetRowQueryCondition curQueryCondtion = new GetRowQueryCondition(curRow, curDataBlock.targetTablePrimaryInfo);
            string primaryCondition = curQueryCondtion.GetPrimaryQueryConditon();
            strQueryCondition = primaryCondition;

            // Selects only the target update fields; the out condition is the bare primary key
            // fragment, without "where".
            strSql = "select " + curDataBlock.strTargetUpdateFieldList + " from " + curDataBlock.strTargetTableName;
            if (!string.IsNullOrEmpty(primaryCondition))
            {
                 strSql = strSql + " where " + primaryCondition;
            }
               
            return strSql;

        }
        /// <summary>
        /// 是否需要继续更新数据行
        /// </summary>
        /// <param name="rowJuge"></param>
        /// <returns></returns>
        private bool NeedConditionOp(DataRow rowJuge)
        {
            // Without a comparer every row is written; with one, rows found in the target buffer
            // return false and are skipped.
            if (this.opJugeBuffer == null)
                return true;
            bool isExsit = opJugeBuffer.JugeDataRowIsExsit(rowJuge);
            if (isExsit)
            {
                return false;
            }
            return true;
        }
         /// <summary>
        /// 根据目的表查询条件 转换为源表查询条件
        /// </summary>
        /// <param name="strTargetQueryCondtion"></param>
        /// <returns></returns>
        private string GetSourceQuerySQLCondtion(string strTargetQueryCondtion)
        {
            // Built lazily once per instance; later error rows reuse it.
            if (this.opQueryConditionTransformation == null)
            {
                opQueryConditionTransformation = new DataQueryConditonOp(curTaskStruct,
                    curDataBlock);
            }
            return opQueryConditionTransformation.GetSourceQuerySQL(strTargetQueryCondtion);
        }
    }
}
