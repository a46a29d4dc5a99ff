/*
 * Checks which rows of a data block still exist in the source database and copies the rows that
 * are no longer there into the block's dtSoureData. Along the way it updates the shared progress
 * counters for ignored and deleted rows. BeginExecute first tries a batch path, which needs Oracle
 * and the block's SmartParseSQLUpdate flag. In it, InitSqlClassObject splits the block into pages
 * of 1000 rows and gathers each key column's distinct values, AssemblingSQL turns them into
 * IN-list count and data queries, and beginOpTableData runs those queries and matches rows in
 * memory. If that path declines or stops, NormalUpdate queries the source once per row by primary
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorlaLio.DBAccess;
using System.Data;
using ETLWebInterface;

namespace SyveNia
{
    public class CComparisonDataTable
    {
        CTaskRunInfoStruct curTaskStruct = new CTaskRunInfoStruct();

        string strErrMsg = "";

        CNeedSaveDataBlock curDataBlock = null;
        DBAccess dbAccessSource = null;

        /// <summary>
        /// Progress counters shared with the caller; both comparison paths add to OpRowCount,
        /// OPIgnoreCount and OpDeleteCount.
        /// </summary>
        TreadRunProgress treadRunProgress = null;

        /// <summary>
        /// Counts every failed per-row query for the life of this instance and is compared with the
        /// task's error log limit.
        /// </summary>
        int updateErrCounrt = 0;

        /// <summary>
        /// One entry per 1000-row page of dtDataBlock, in row order; an entry's list index is the
        /// page number batchOpTable uses to locate that page's rows.
        /// </summary>
        List<FixQuerySql> listSql = new List<FixQuerySql>();
        /// <summary>
        /// Sql语句一次批处理数量
        /// </summary>
        int batchOpPageCount = 1000;

        /// <summary>
        /// 读取源库中，当前页的表数据集
        /// </summary>
        DataTable tableOp = new DataTable();

        public CComparisonDataTable(CTaskRunInfoStruct curTaskStruct,CNeedSaveDataBlock curDataBlock, DBAccess dbAccessSource, TreadRunProgress treadRunProgress)
        {
            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.dbAccessSource = dbAccessSource;
            this.treadRunProgress = treadRunProgress;
        }

        public void BeginExecute()
        {
            // dtSoureData starts as an empty copy of the block's schema, so ImportRow can add rows
            // found missing from the source.
            curDataBlock.dtSoureData = curDataBlock.dtDataBlock.Clone();
            // The counters are saved before the batch attempt so the fallback below can put them
            // back.
            var opRowCount = treadRunProgress.OpRowCount;
            var opIgnoreCount = treadRunProgress.OPIgnoreCount;
            var opDeleteCount = treadRunProgress.OpDeleteCount;
            //如果智能分页成功，则采用新流程
            if (SmartUpdate())
            {
            }
            else
            {
                // The row-by-row path also runs when the batch path gives up partway. In that case
                // rows and counts from pages that were already processed are discarded first.
                curDataBlock.dtSoureData = curDataBlock.dtDataBlock.Clone();
                treadRunProgress.OpRowCount = opRowCount;
                treadRunProgress.OPIgnoreCount = opIgnoreCount;
                treadRunProgress.OpDeleteCount = opDeleteCount;
                NormalUpdate();
            }

            
        }

        /// <summary>
        /// 普通更新，用大于小于的方式将数据逐页扫出来
        /// </summary>
        private void NormalUpdate()
        {
            int i = -1;
            string strQueryCmd;
            DataTable dtTemp; ;
            //开始对数据进行比较	
            foreach (DataRow rowCur in curDataBlock.dtDataBlock.Rows)
            {
                i++;
                // Every row is counted here, including rows whose query then fails.
                treadRunProgress.OpRowCount++;
                strQueryCmd = GetQuerySqlStr(rowCur);
                dtTemp = new DataTable();
                // A failed query skips the row, so it is counted neither as ignored nor as
                // deleted.
                if (!(dbAccessSource.GetDataTable(strQueryCmd, ref dtTemp)))
                {
                    updateErrCounrt++;
                    // Example: with a limit of 100, failures 1 to 99 are logged and added to
                    // OpErrCount; the 100th and later ones are only counted in updateErrCounrt.
                    if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                    {
                        treadRunProgress.OpErrCount++;
                        curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, curDataBlock.strSourceTableName + " 语句执行:[" + strQueryCmd + "] 出错，错误原因" + dbAccessSource.ErrMsg);
                    }
                    continue;
                }
                else
                {
                    // Any returned row means the key still exists in the source.
                    if (dtTemp.Rows.Count > 0)
                    {
                        treadRunProgress.OPIgnoreCount++;
                    }
                    else
                    {
                        treadRunProgress.OpDeleteCount++;
                        //修改此值，说明目标和初始数据集已经不同了
                        curDataBlock.dtSoureData.ImportRow(rowCur);
                    }
                }
            }
        }

        /// <summary>
        /// 获取对比SQL语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        private string GetQuerySqlStr(DataRow curRow)
        {
            // Builds one statement per row: the block's source field list, the source table, and
            // an AND of tests on every target primary key column. Example: with keys mapped to
            // SRC_ID and SRC_CODE, row values 7 and O'K, and quote marks as HeadStr and EndStr,
            // the condition reads SRC_ID='7'  and SRC_CODE='O''K'.
            string strQueryCmd = "";
            //Select {字段列表} from {表名} where 
            string strCondition = "";
            //字段前缀,字段后缀,字段值
            string strFieldName = "";
            string strFieldV = "";
            string strTargetFD = "";
            //根据主键构建子查询SQL
            foreach (PrimaryFieldInfo fieldInfo in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
            {
                if (!string.IsNullOrEmpty(strCondition))
                {
                    strCondition += "  and ";
                }
                strFieldName = fieldInfo.FieldName;
                strFieldV = curRow[strFieldName].ToString();
                // TargetSourceFieldMap is looked up by the upper-cased target name to get the
                // source column; if a key column has no entry, the lookup or the ToString call
                // throws.
                strTargetFD = curDataBlock.TargetSourceFieldMap[strFieldName.ToUpper()].ToString();
                //置空判断
                if (string.IsNullOrEmpty(strFieldV))
                {
                    strCondition += strTargetFD + " is null ";
                }
                else
                {
                    // If the source table's key list has a column of that name, its HeadStr and
                    // EndStr wrap the literal; otherwise the target key's own are used.
                    PrimaryFieldInfo primaryField = GetPrimaryFildInfo(strTargetFD.ToUpper());
                    if (primaryField == null)
                    {
                        strCondition = strCondition + strTargetFD + "=" + fieldInfo.HeadStr + strFieldV.Replace("'", "''") + fieldInfo.EndStr;
                    }
                    else
                    {
                        strCondition = strCondition + strTargetFD + "=" + primaryField.HeadStr + strFieldV.Replace("'", "''") + primaryField.EndStr;
                    }
                }
            }

            strQueryCmd = "Select " + curDataBlock.strSouceGetFieldList + " from " + curDataBlock.strSourceTableName;

            // With no primary key columns there is no WHERE, so the whole table is selected and
            // any source row makes the block row count as present.
            if (!string.IsNullOrEmpty(strCondition))
            {
                strQueryCmd += " where " + strCondition;
            }
            return strQueryCmd;
        }
        /// <summary>
        /// 获取指定表的主键信息
        /// </summary>
        /// <param name="strFieldName">字段名</param>
        /// <returns></returns>
        private PrimaryFieldInfo GetPrimaryFildInfo(string strFieldName)
        {
            // Only the list side is upper-cased, so callers must pass the name already
            // upper-cased, as GetQuerySqlStr does. The result is null when the source key list has
            // no such column.
            PrimaryFieldInfo curinfo = null;
            foreach (PrimaryFieldInfo fieldInfo in curDataBlock.sourceTablePrimaryInfo.PrimaryFieldList)
            {
                if (strFieldName == fieldInfo.FieldName.ToUpper())
                {
                    curinfo = fieldInfo;
                    break;
                }
            }
            return curinfo;
        }

        /// <summary>
        /// 尝试智能分页，用in语句进行批处理
        /// </summary>
        /// <returns></returns>
        private bool SmartUpdate()
        {
            //不是Oracle库不支持
            if (dbAccessSource.curDBKind != DBKind.Oracle)
            {
                // Returning here does no work and leaves listSql empty. Past these checks, the
                // three calls must run in order, because AssemblingSQL reads the value lists that
                // InitSqlClassObject builds.
                return false;
            }
            if (!curDataBlock.SmartParseSQLUpdate)
            {
                return false;
            }

            //初始化分页对象,并完成拼接SQL等信息
            InitSqlClassObject();
            //begin Query
            AssemblingSQL();
            //grid update result
            if (!beginOpTableData())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 初始化分页对象,并完成拼接SQL的基础
        /// </summary>
        private void InitSqlClassObject()
        {
            // i is the row's position within the current page; j indexes the key column and
            // matches the slots of listFiledInHashList and listFiledInStrList.
            int i = -1;
            int j = 0;
            string strHasOpFlag = "";
            FixQuerySql curFixObjec = new FixQuerySql(curDataBlock);
            //创建一个分页对象
            listSql.Add(curFixObjec);
            foreach (DataRow rowCur in curDataBlock.dtDataBlock.Rows)
            {
                i++;
                //开启新分页
                if (i >= batchOpPageCount)
                {
                    curFixObjec = new FixQuerySql(curDataBlock);
                    listSql.Add(curFixObjec);
                    //重置计数器
                    i = 0;
                }
                j = -1;
                foreach(PrimaryFieldInfo fieldInfo in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    j++;
                    strHasOpFlag = rowCur[fieldInfo.FieldName].ToString();
                    //是重复数据,跳过不拼接
                    if (curFixObjec.listFiledInHashList[j].Contains(strHasOpFlag))
                    {
                        continue;
                    }
                    else
                    {
                        // Empty values are recorded as well; that "" key later tells AssemblingSQL
                        // to add an IS NULL test.
                        curFixObjec.listFiledInHashList[j].Add(strHasOpFlag, strHasOpFlag);
                    }
                    //如果是第一行就不用前面那个 , 号了
                    if (i > 0)
                    {
                        curFixObjec.listFiledInStrList[j].Append(",");
                    }
                    //首先分析值是否为空
                    if (string.IsNullOrEmpty(strHasOpFlag))
                    {
                        // Empty text, including DBNull, is listed as ''.
                        curFixObjec.listFiledInStrList[j].Append("''");
                        continue;
                    }
                    //日期类型的,需要变更样式,否则会默认使用第一列的值
                    if (fieldInfo.TypeName.ToLower() == "datetime")
                    {
                        // Datetime values are rewritten as yyyy-MM-dd HH:mm:ss so they compare as
                        // text with the to_char(...,'YYYY-MM-DD HH24:MI:SS') wrapper AssemblingSQL
                        // puts on the column; DateTime.Parse throws on text it cannot read.
                        curFixObjec.listFiledInStrList[j].Append("'" + DateTime.Parse(strHasOpFlag).ToString("yyyy-MM-dd HH:mm:ss") + "'");
                        continue;
                    }
                    else
                    {
                        curFixObjec.listFiledInStrList[j].Append("'" + rowCur[fieldInfo.FieldName].ToString().Replace("'", "''") + "'");
                    }
                }

            }
        }

        /// <summary>
        /// 拼接SQL字符串
        /// </summary>
        private void AssemblingSQL()
        {
            string strSouceFdName = "";
            foreach (FixQuerySql curFixObjec in listSql)
            {
                // Each page gets a count query and a data query that share one WHERE text: one
                // parenthesised IN test per key column, joined by AND. Example: keys A and B with
                // page values '1','2' and 'x' give (A in( '1','2' ) ) and (B in( 'x' ) ).
                curFixObjec.strQueryCountSql = "Select count(*) from " + curDataBlock.strSourceTableName + " where ";
                curFixObjec.strQuerySql = "Select " + curDataBlock.strSouceGetFieldList + " from " + curDataBlock.strSourceTableName + " where ";

                StringBuilder strSubCondition = new StringBuilder();
                int k = -1;
                // Each column is tested against its own list, so a source row can match using
                // values taken from different block rows. beginOpTableData therefore counts a
                // wider set, and batchOpTable checks each block row exactly.
                foreach (PrimaryFieldInfo fieldInfo in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    k++;
                    if (k > 0)
                    {
                        strSubCondition.Append(" and ");
                    }
                    strSubCondition.Append("(");
                    strSouceFdName = curDataBlock.TargetSourceFieldMap[fieldInfo.FieldName.ToUpper()].ToString();

                    if (fieldInfo.TypeName.ToLower() == "datetime")
                    {
                        // This is reached only after SmartUpdate's Oracle check, so the to_char
                        // branch is the one taken; the default branch would use the target field
                        // name instead of the mapped source name.
                        switch (dbAccessSource.curDBKind)
                        {
                            case DBKind.Oracle:
                            case DBKind.MySQL:
                            case DBKind.SQLServer:
                                strSubCondition.Append("to_char(");
                                strSubCondition.Append(strSouceFdName);
                                strSubCondition.Append(",'YYYY-MM-DD HH24:MI:SS')");
                                break;
                            default:
                                strSubCondition.Append(fieldInfo.FieldName);
                                break;
                        }

                    }
                    else
                    {
                        strSubCondition.Append(strSouceFdName);
                    }

                    strSubCondition.Append(" in( ");
                    strSubCondition.Append(curFixObjec.listFiledInStrList[k].ToString());
                    strSubCondition.Append(" ) ");
                    // A "" entry means the page had empty values for this column; they were listed
                    // as '', and the IS NULL test also matches rows where the column is null.
                    if (curFixObjec.listFiledInHashList[k].Contains(""))
                    {
                        strSubCondition.Append(" or " + strSouceFdName + " is null ");
                    }
                    strSubCondition.Append(") ");
                }
                curFixObjec.strQueryCountSql += strSubCondition.ToString();
                curFixObjec.strQuerySql += strSubCondition.ToString();
            }
        }
        /// <summary>
        /// 开始执行批处理
        /// </summary>
        /// <returns></returns>
        private bool beginOpTableData()
        {
            // i is the page index handed to batchOpTable, so pages must be processed in listSql
            // order.
            int i = -1;

            foreach (FixQuerySql curFixObjec in listSql)
            {
                i++;

                //获取数据个数
                int iRowCount = 0;
                // A failed count, or more than 50000 matches, clears the block's
                // SmartParseSQLUpdate flag, so later runs on this block go straight to the per-row
                // path. Returning false starts the fallback now.
                if (!GetOpTableCount(curFixObjec, ref iRowCount))
                {
                    curDataBlock.SmartParseSQLUpdate = false;
                    return false;
                }
                if (iRowCount > 50000)
                {
                    curDataBlock.SmartParseSQLUpdate = false;
                    return false;
                }

                //获取表数据
                DataTable tableBatchGet = new DataTable();
                // A failed data query returns false without clearing the flag.
                if (!GetBitchDataTable(curFixObjec, ref tableBatchGet))
                {
                    return false;
                }

                //如果表中的列数大于前台，那么需要做裁剪
                if (tableBatchGet.Columns.Count > curDataBlock.dtDataBlock.Columns.Count)
                {
                    for (int j = tableBatchGet.Columns.Count - 1; j >= 0; j--)
                    {
                        if (!curDataBlock.dtDataBlock.Columns.Contains(tableBatchGet.Columns[j].ColumnName))
                        {
                            tableBatchGet.Columns.RemoveAt(j);
                        }
                    }
                }

                //对每一页中的数据进行批处理
                if (!batchOpTable(i, tableBatchGet))
                {
                    curDataBlock.SmartParseSQLUpdate = false;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 获取Table数据,查询到的数据集是源库存在的数据值，之后和目标库做对比
        /// par[0] = FixQuerySql 分页对象
        /// </summary>
        /// <param name="tableFind"></param>
        /// <returns></returns>
        private bool GetBitchDataTable(FixQuerySql curFixObjec, ref DataTable tableFind)
        {
            //执行查询
            if (!dbAccessSource.GetDataTable(curFixObjec.strQuerySql, ref tableFind))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 开始批处理一连串的数据
        /// </summary>
        /// <param name="curRowFind"></param>
        /// <returns></returns>
        private bool batchOpTable(int index, DataTable tableBatchGet)
        {
            //先计算出，这个分页和整个表的起始值与结束值
            int iStart = index * batchOpPageCount;
            // Example with 2500 block rows: index 2 gives iStart 2000 and iEnd 3000, which is
            // clamped to 2500.
            int iEnd = iStart + batchOpPageCount;
            if (iEnd > curDataBlock.dtDataBlock.Rows.Count)
            {
                iEnd = curDataBlock.dtDataBlock.Rows.Count;
            }
            DataRow rowCur = null;

            //按主键查询
            for (int i = iStart; i < iEnd; i++)
            {
                treadRunProgress.OpRowCount++;
                //获取当前数据行
                rowCur = curDataBlock.dtDataBlock.Rows[i];
                string strFilterStr = GetFilterCondition(rowCur);
                // DataTable.Select evaluates the filter in memory against this page's fetched
                // rows. Any match counts the block row as present; otherwise the row is imported
                // into dtSoureData as deleted.
                DataRow[] rowFind = tableBatchGet.Select(strFilterStr);
                //查询到此行
                if (rowFind.Length > 0)
                {
                    treadRunProgress.OPIgnoreCount++;
                    continue;
                }
                else
                {
                    treadRunProgress.OpDeleteCount++;
                    curDataBlock.dtSoureData.ImportRow(rowCur);
                    continue;
                }
            }
            // Always true here; outcomes for individual rows go only to the counters.
            return true;
        }

        private bool FindTargetDataRow(DataRow rowCur, DataTable tableBatchGet, ref DataRow rowFind)
        {
            // Builds a key array from the row's target primary key values as text and looks it up
            // with Rows.Find. That lookup needs tableBatchGet's PrimaryKey set with the same
            // columns in this order. Returns true, with rowFind set, when a row is found.
            object[] strFindRow = new object[curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count];
            int i = 0;
            foreach (PrimaryFieldInfo fieldInfo in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
            {
                strFindRow[i] = rowCur[fieldInfo.FieldName].ToString();
                i++;
            }
            //根据主键查询
            rowFind = tableBatchGet.Rows.Find(strFindRow);
            if (rowFind == null)
            {
                //未查询到
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 自动生成条件查询
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        private string GetFilterCondition(DataRow curRow)
        {
            // Builds a DataTable.Select expression from the target key columns joined by AND.
            // Example: ID as int with value 5 and NAME as nvarchar with value a'b give ID=5 and
            // NAME='a''b'.
            string strFillterCondition = "";
            string strFieldV = "";
            //根据主键构建子查询SQL
            foreach (PrimaryFieldInfo fieldInfo in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
            {
                if (!string.IsNullOrEmpty(strFillterCondition))
                {
                    strFillterCondition += " and ";
                }
                strFieldV = curRow[fieldInfo.FieldName].ToString();
                string strTyeName = fieldInfo.TypeName.ToLower();
                // Only nchar, nvarchar, string and datetime values are quoted. Other types are put in
                // unquoted, so a non-numeric value in them breaks the filter expression.
                if (strTyeName == "nchar" || strTyeName == "nvarchar" || strTyeName == "string" || strTyeName == "datetime")
                {
                    strFillterCondition = strFillterCondition + fieldInfo.FieldName + "=";

                    if (string.IsNullOrEmpty(strFieldV))
                    {
                        // An empty value in a quoted type becomes NAME='' or NAME is null, so it
                        // matches both stored empty text and nulls.
                        strFillterCondition = strFillterCondition + "'' or " + fieldInfo.FieldName + " is null";
                    }
                    else
                    {
                        strFillterCondition = strFillterCondition + "'" + strFieldV.Replace("'", "''") + "'";
                    }
                    
                }
                else
                {
                    if (string.IsNullOrEmpty(strFieldV))
                    {
                        // An empty value in an unquoted type only tests for null.
                        strFillterCondition += fieldInfo.FieldName + " is null";
                    }
                    else
                    {
                        strFillterCondition = strFillterCondition + fieldInfo.FieldName + "=";
                        strFillterCondition += strFieldV;
                    }
                }
            }
            return strFillterCondition;
        }
        /// <summary>
        /// 获取待操作的数据集的数量
        /// par[0] = FixQuerySql 分页对象
        /// </summary>
        /// <param name="GetRowCount"></param>
        /// <returns></returns>
        private bool GetOpTableCount(FixQuerySql curFixObjec, ref int GetRowCount)
        {
            //获取表的总行数
            DataTable tableName = new DataTable();
            if (!dbAccessSource.GetDataTable(curFixObjec.strQueryCountSql, ref tableName))
            {
                return false;
            }

            // Reads the first cell of the first row of the count query. An empty cell returns
            // false, and text that is not an integer makes int.Parse throw.
            string strValue = tableName.Rows[0][0].ToString();
            if (string.IsNullOrEmpty(strValue))
            {
                return false;
            }

            GetRowCount = int.Parse(strValue);

            return true;
        }
    }
}
