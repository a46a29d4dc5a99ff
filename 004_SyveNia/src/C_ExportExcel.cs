/*
 * Exports each configured source table into its own sheet of one XLSX workbook, built with NPOI
 * and written to the task's target file path. Begin deletes any existing file, creates the shared
 * cell styles and, when there are two or more tables, a navigation sheet. For each table it then
 * loads the field definitions, picks a unique sheet name, reads the query results in pages of
 * GetRowCount rows and appends them as text cells, optionally translating column names and coded
 * values. Each table then gets a hyperlinked row on the navigation sheet, and the whole workbook
 * is written to disk once at the end. Errors and debug messages collect in the public ErrMsg and
 * LogInfo strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Collections;

using LANBEREX.ETLDatabaseService;
using TeldeZa;

using ETLWebInterface;
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using LorlaLio.DBAccess;

namespace SyveNia
{
    /// <summary>
    /// Holds the state of one export run: the workbook, its three shared styles, the optional
    /// navigation sheet and the code-translation caches. Begin creates a new workbook on each call,
    /// but ErrMsg, LogInfo and the caches are not reset there, so a second call on the same
    /// instance keeps appending to them.
    /// </summary>
    public class C_ExportExcel
    {
        /// <summary>
        /// 当前执行任务的信息类
        /// </summary>
        private CTaskRunInfoStruct curTaskStruct = new CTaskRunInfoStruct();
        /// <summary>
        /// 当前任务的导出表定义信息
        /// </summary>
        private List<C_ExportTableDefine> ExportTableList = null;

        /// <summary>
        /// 保存文件夹路径
        /// </summary>
        private String SaveFilePath = "";
        /// <summary>
        /// 当前的打开的数据库操作类
        /// </summary>
        private DBAccess opDB = null;

        /// <summary>
        /// Page size for reading source rows: each query returns at most this many rows, and a
        /// shorter page ends the table's loop in TableBegin.
        /// </summary>
        private int GetRowCount = 3000;

        /// <summary>
        /// Decides which branch GetSheetName takes: when it is null or empty, the caption comes
        /// from curDBObject instead of this table.
        /// </summary>
        DataTable dt_TableDic = new DataTable();      //表数据字典表名
        /// <summary>
        /// Replaced for each table in Begin, so GetColumnNameCovert always searches the definitions
        /// of the table currently being exported.
        /// </summary>
        DataTable dt_FieldDic = new DataTable();      //字段数据字典表名

        /// <summary>
        /// Every sheet, style and hyperlink is created in this one in-memory workbook, and nothing
        /// reaches disk until FlushToExcelFile runs after all tables are done.
        /// </summary>
        private IWorkbook CurWorkBook = null;
        /// <summary>
        /// Styles belong to a workbook, so these three are created once in InitCommonCellStyle and
        /// shared by every cell, rather than created per cell.
        /// </summary>
        private ICellStyle HeadStyle = null;
        private ICellStyle ContentStyle = null;
        private ICellStyle URLStyle = null;

        /// <summary>
        /// InitNaviSheet, WriteNavSheet and WriteTableHeadInfo all read this flag. When it is true,
        /// each data sheet gets a back-link row 0 and its header moves to row 1.
        /// </summary>
        public bool CreateNavSheet = true;

        /// <summary>
        /// Stays null when CreateNavSheet is false; WriteNavSheet checks the flag before touching
        /// it.
        /// </summary>
        private ISheet MainSheet = null;

        /// <summary>
        /// Keyed by upper-cased, trimmed table name. DataCodeCovert reads the value as four
        /// pipe-separated parts: lookup table, name field, code field and code type.
        /// </summary>
        private Hashtable curCodeTable = new Hashtable();

        private Hashtable CodeNameMapping = new Hashtable();   //存储匹配过的代码的中文，Key是查找Value值，value是匹配到的值

        /// <summary>
        /// HTML fragment text: WriteLOG appends lines ending in &lt;br&gt;, and Begin wraps ErrMsg
        /// in a font tag.
        /// </summary>
        public String LogInfo = "";
        /// <summary>
        /// Accumulates failures as "##"-prefixed segments; FlushToExcelFile appends to it instead
        /// of throwing.
        /// </summary>
        public String ErrMsg = "";

        /// <summary>
        /// Shared with the caller; TableBegin adds each page's row count to its counters.
        /// </summary>
        private TreadRunProgress treadRunProgress = null;

        /// <summary>
        /// 代表源数据库的表对象
        /// </summary>
        private DBTableInfo opSourceDBTable = null;

        /// <summary>
        /// WriteLOG returns without doing anything while this is false, so no log text is
        /// collected.
        /// </summary>
        private bool DebugStatu = false;  //是否输出调试信息
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="curTaskStruct"></param>
        /// <param name="ExportTableList"></param>
        /// <param name="treadRunProgress"></param>
        public C_ExportExcel(CTaskRunInfoStruct curTaskStruct, List<C_ExportTableDefine> ExportTableList, TreadRunProgress treadRunProgress)
        {
            //定义指定任务结构体信息
            this.curTaskStruct = curTaskStruct;
            // The path is stored once here; Begin deletes the file at this path and
            // FlushToExcelFile writes the workbook to it.
            this.treadRunProgress = treadRunProgress;
            //保存文件路径，候选数据库的时候已经检查这个文件
            this.SaveFilePath = curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath;
            //定义表信息
            this.ExportTableList = ExportTableList;
            //获取当前源数据库
            this.opDB = curTaskStruct.dbAccess_Source;
            // Errors from the source connection are then read from its return values and ErrMsg,
            // which TableBegin, DataCodeCovert and GetFieldTypeIsString check.
            this.opDB.NeedThrowException = false;

            // With a single table there is no navigation sheet, so its data sheet starts the
            // header at row 0 and has no back link.
            if (ExportTableList.Count <= 1) //大于等于2个表才创建导航页
            {
                CreateNavSheet = false;
            }
        }

        /// <summary>
        /// 导出开始方法
        /// </summary>
        public void Begin()
        {
            // The old file is removed before anything else. FlushToExcelFile opens with
            // FileMode.OpenOrCreate, which does not truncate, so a longer leftover file would
            // otherwise keep trailing bytes.
            if (File.Exists(SaveFilePath))
                File.Delete(SaveFilePath);
            WriteLOG("NPOI.XSSF.UserModel.XSSFWorkbook");
            CurWorkBook = new XSSFWorkbook();
            WriteLOG("InitCommonCellStyle");
            // Must run before InitNaviSheet and any sheet writing, because those assign HeadStyle,
            // ContentStyle and URLStyle to cells; with the order swapped, the cells would get null
            // styles.
            InitCommonCellStyle();  //初始化通用的CellStyle样式
            WriteLOG("InitNaviSheet");
            InitNaviSheet();//创建导航表
            WriteLOG("InitNaviSheet_End");
            foreach (C_ExportTableDefine curDefine in ExportTableList)
            {
                // Counts the table in the task's run state before it is exported, so a table that
                // stops early is still counted.
                curTaskStruct.curRunState.AddTableCount();
                // The table-info helper is created on the first table only and reused for the
                // rest.
                if (opSourceDBTable == null)
                    opSourceDBTable = new DBTableInfo(curTaskStruct.dbAccess_Source);

                // The name is upper-cased and trimmed, the same form the dictionary lookups use as
                // keys.
                dt_FieldDic = opSourceDBTable.GetTableField(curDefine.TableName.ToUpper().Trim());  //获取当前的表的字段定义信息

                WriteLOG("开始导出【" + curDefine.TableName + "】");
                
                // Creates the sheet, pages the rows in and adds the navigation entry; a failure or
                // forced stop ends only this table, and the loop moves on to the next.
                TableBegin(curDefine);
            }

            WriteLOG("开始生成Excel文件");
            // Runs after every table, even when a table stopped early, so a partial workbook is
            // still written.
            FlushToExcelFile();
            // ErrMsg goes through WriteLOG here, so it reaches LogInfo only when debugging is on;
            // the public ErrMsg field keeps it either way.
            if (!string.IsNullOrEmpty(ErrMsg))
            {
                WriteLOG("<font color=red>" + ErrMsg);
            }
        }
        /// <summary>
        /// 生成首页的导航表格式
        /// </summary>
        private void InitNaviSheet()
        {
            if (CreateNavSheet == false)
            {
                return;
            }
            // The sheet is named "导航", the same name the back links in WriteTableHeadInfo point
            // to, so the two must stay in step.
            MainSheet = CurWorkBook.CreateSheet("导航");

            IRow curRow = MainSheet.CreateRow(0);

            ICell curCell = curRow.CreateCell(0);//序号
            curCell.CellStyle = this.HeadStyle;
            curCell.SetCellValue("序号");
            // Widths are in 1/256 of a character, so 2000 is about 8 characters and 6000 is about
            // 23.
            MainSheet.SetColumnWidth(0, 2000);

            curCell = curRow.CreateCell(1);//表名
            curCell.CellStyle = this.HeadStyle;
            curCell.SetCellValue("表名");
            MainSheet.SetColumnWidth(1, 6000);
            

            curCell = curRow.CreateCell(2);//中文名
            curCell.CellStyle = this.HeadStyle;
            curCell.SetCellValue("中文名");
            MainSheet.SetColumnWidth(2, 6000);

            curCell = curRow.CreateCell(3);//记录数
            curCell.CellStyle = this.HeadStyle;
            curCell.SetCellValue("记录数");
            MainSheet.SetColumnWidth(3, 2000);
        }


        private void GetDicInfo()
        {

            string strSql = "";

            foreach (C_ExportTableDefine curDefine in ExportTableList)
            {
                if (strSql != "")
                {
                    strSql += " OR ";
                }
                strSql = strSql + "'" + curDefine.TableName.ToUpper().Replace("'", "''") + "'";
            }
            String dicTableSql = " SELECT 键,值 FROM " + CDicTableNameMappingDefine.DicTableName + "  WHERE (" + DicTableFieldDefine.dicType + "='" + DicTableDictypeDefine.dicTable + "') AND (" + strSql + ")";
            String dicFieldSql = " SELECT 键,值 FROM " + CDicTableNameMappingDefine.DicFieldName + " WHERE (" + DicTableFieldDefine.dicType + "='" + DicTableDictypeDefine.dicField + "') AND (" + strSql + ")";

            dt_TableDic = opDB.GetDataTable(dicTableSql);
            dt_FieldDic = opDB.GetDataTable(dicFieldSql);
        }



        /// <summary>
        /// 表开始导出
        /// </summary>
        private void TableBegin(C_ExportTableDefine curDefine)
        {
            String TableMC = "";
            // TableMC receives the caption shown on the navigation sheet, which can differ from
            // the returned sheet name, for example when SheetTitle is set.
            String SheetName = GetSheetName(curDefine, ref TableMC); //如果在数据字典中有表的中文名称，那么取这个表的中文名称为sheet名称
            WriteLOG("sheetName=" + SheetName);
            // Sheet names must be unique in a workbook and hold at most 31 characters. A duplicate
            // caption gets the table name appended, e.g. "客户" becomes "客户_CUST", the name is cut
            // to 31 characters, and a name still taken gets a number.
            if (CurWorkBook.GetSheet(SheetName) != null)
            {
                SheetName = SheetName + "_" + curDefine.TableName;  //如果有名称得重复的Sheet，那么就用表名称
            }
            string baseSheetName = WorkbookUtil.CreateSafeSheetName(SheetName);
            SheetName = baseSheetName;
            // Cutting to 28 characters leaves room for "_" and a one-digit counter. For example, a
            // taken 31-character name becomes its first 28 characters plus "_2", then "_3", until
            // a free name is found.
            for (int i = 2; CurWorkBook.GetSheet(SheetName) != null; i++)
                SheetName = baseSheetName.Substring(0, Math.Min(baseSheetName.Length, 28)) + "_" + i;

            ISheet CurSheet = CurWorkBook.CreateSheet(SheetName);

            // The same SQL runs once per page; the Oracle branch wraps it as a subquery and the
            // other branch passes it with an offset.
            String strSql = GetQuerySQL(curDefine);

            WriteLOG("strSql=" + strSql);
            bool dataNoEnd = true;
            DataTable dt_CurTable = new DataTable();
            int RowsAffted = 0, TotelRows = 0;
            int startRow = 0, EndRow = 0;
            // Counts pages fetched so far; the Oracle row window is computed from it.
            int PageCount = 0; //当前页数
            while (dataNoEnd)
            {

                // Checked before each page, so a stop request ends the table at a page boundary
                // and keeps the rows already written.
                if (curTaskStruct.curRunState.ForceStop == true)
                {
                    break;
                }
                dt_CurTable = new DataTable();


                if (opDB.curDBKind == DBKind.Oracle)
                {
                    // Row window for this page. For page 1 with 3000 rows per page, startRow is
                    // 3000 and EndRow is 6000, so rows 3001 to 6000 are returned.
                    startRow = PageCount * this.GetRowCount;
                    EndRow = (PageCount * this.GetRowCount) + this.GetRowCount;

                    // The inner query caps ROWNUM at EndRow and keeps it as P_RowNumber1, so the
                    // outer filter can drop the first startRow rows; Oracle cannot filter ROWNUM
                    // with "greater than" directly.
                    String strSql2 = @"
                                      SELECT TEMP_1.* FROM (SELECT ROWNUM P_RowNumber2,TEMP_1.* ,ROWNUM P_RowNumber1 FROM (" + strSql + ") TEMP_1 WHERE ROWNUM " +
                                     " <= " + EndRow.ToString() + " ) TEMP_1 WHERE P_RowNumber1  > " + startRow.ToString() + "";

                    if (opDB.GetDataTable(strSql2, ref dt_CurTable))
                    {
                        // The helper row number columns are dropped so they do not become sheet
                        // columns.
                        dt_CurTable.Columns.Remove("P_RowNumber2");
                        dt_CurTable.Columns.Remove("P_RowNumber1");
                    }
                    else
                    {
                        // A failed page is logged to the task log and ends this table; the rows
                        // already written stay, and TotelRows still goes to the navigation sheet.
                        curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError, "数据导出Excel失败：在获取【" + curDefine.TableName + "】数据时，遇到异常：查看系统日志查看错误详情");
                        break;
                    }

                }
                else
                {
                    // RowsAffted grows by GetRowCount after each full page and is passed with the
                    // page size, so each call continues where the last one ended.
                    dt_CurTable = opDB.GetDataTable(strSql, RowsAffted, this.GetRowCount);
                }
                PageCount++;
                // Running total for this table; it becomes the record count on the navigation
                // sheet.
                TotelRows += dt_CurTable.Rows.Count;

                // Both progress counters advance by the page's row count.
                treadRunProgress.OpRowCount += dt_CurTable.Rows.Count;
                treadRunProgress.OpInsertCount += dt_CurTable.Rows.Count;

                WriteLOG("当前已经下载表数据" + TotelRows.ToString()); 

                // Called even for an empty page, so a table with no rows still gets its header row
                // from the result's columns.
                WriteDataToSheet(curDefine, ref CurSheet, dt_CurTable);

                // A short page means the data is exhausted. With 7000 rows, the pages hold 3000,
                // 3000 and 1000, and the loop stops after the third. With exactly 6000 rows, a
                // third query returns 0 rows and ends it.
                if (dt_CurTable.Rows.Count < this.GetRowCount)
                {
                    dataNoEnd = false;
                }
                else
                {
                    RowsAffted += this.GetRowCount;
                }
            }
            WriteLOG("开始在此Shhet写表头数据");
            // Uses the final sheet name after de-duplication, so the hyperlink targets the sheet
            // that was actually created.
            WriteNavSheet(curDefine.TableName, TableMC, SheetName, TotelRows);
        }
        /// <summary>
        /// 生成主页数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="TableMC"></param>
        /// <param name="SheetName"></param>
        /// <param name="RowCount"></param>
        private void WriteNavSheet(string TableName, string TableMC, string SheetName, int RowCount)
        {
            if (CreateNavSheet == false)
            {
                return;
            }
            // Appends after the last used row. The header is row 0, so the first table lands on
            // row 1 and its serial number is "1".
            int CurIndex = MainSheet.LastRowNum;
            CurIndex = CurIndex + 1;
            IRow curRow = MainSheet.CreateRow(CurIndex);
            ICell curCell = curRow.CreateCell(0);//序号
            curCell.CellStyle = this.ContentStyle;
            // The serial number is the row index written as text, not as a number.
            curCell.SetCellValue(CurIndex.ToString());

            curCell = curRow.CreateCell(1);//表名
            curCell.CellStyle = this.URLStyle;
            curCell.SetCellValue(TableName);
            XSSFHyperlink URL_Cell = new XSSFHyperlink(NPOI.SS.UserModel.HyperlinkType.Document);
            // The sheet name is quoted so names with spaces or non-ASCII characters resolve; the
            // link jumps to cell A1 of that sheet.
            URL_Cell.Address = "'" + SheetName + "'!A1";
            curCell.Hyperlink = URL_Cell;
            
            
            curCell = curRow.CreateCell(2);//中文名
            curCell.CellStyle = this.ContentStyle;
            curCell.SetCellValue(TableMC);

            curCell = curRow.CreateCell(3);//记录数
            curCell.CellStyle = this.ContentStyle;
            // The record count is written as a number, unlike the serial number and the data
            // cells.
            curCell.SetCellValue(RowCount);
        }
        /// <summary>
        /// 获取导出的当前表的sheet名称
        /// </summary>
        /// <param name="curDefine"></param>
        /// <returns></returns>
        private string GetSheetName(C_ExportTableDefine curDefine,ref string TableMC)
        {
            // Both caption branches clean the name the same way: "/" and "\" become spaces, which
            // are then removed with all other spaces, and apostrophes are deleted. For example,
            // "客户/订单 表" becomes "客户订单表".
            String strMC = "";
            // With no dictionary loaded, the caption comes from the database object. It falls back
            // to the table name when empty. An explicit sheet title still wins.
            if (dt_TableDic == null || dt_TableDic.Rows.Count == 0)
            {
                // TableMC is set here before the SheetTitle check, so the navigation caption comes
                // from the database object even when an explicit title names the sheet. It stays
                // empty in that case if the database has no caption.
                TableMC = curTaskStruct.curDBObject.GetTableMC(curDefine.TableName.ToUpper().Trim(), DataDirectionType.Source);
                if (!String.IsNullOrEmpty(curDefine.SheetTitle))
                    return curDefine.SheetTitle;
                if (string.IsNullOrEmpty(TableMC))
                {
                    TableMC = curDefine.TableName;
                    return TableMC;
                }
                else
                {
                    strMC = TableMC;
                    strMC = strMC.Replace("/", " ");
                    strMC = strMC.Replace("\\", " ");
                    strMC = strMC.Replace("'", "");
                    strMC = strMC.Replace(" ", "");
                    strMC = strMC.Trim();
                    return strMC;
                }
            }
            else
            {
                //弹出字典表里 选中列的键 等于 表名 的那行
                String strWhere = "键 = '" + curDefine.TableName.ToUpper().Trim() + "'";
               
                // Only the first matching dictionary row is used; TableMC keeps the caller's empty
                // value when nothing matches, so the navigation sheet then shows a blank caption.
                var dr = dt_TableDic.Select(strWhere);  //从字典表中找到这个表的定义信息

                if (dr.Length > 0)
                    TableMC = dr[0]["值"].ToString();

                // Precedence in this branch: an explicit SheetTitle, then the raw table name when
                // column conversion is off, no row matches or the caption is empty, and otherwise
                // the cleaned caption.
                if (!String.IsNullOrEmpty(curDefine.SheetTitle))
                    return curDefine.SheetTitle;
                if (curDefine.NeedColumnNameConvert == false)
                {
                    return curDefine.TableName;
                }
                if (dt_TableDic.Rows.Count == 0)
                {
                    return curDefine.TableName;
                }
                if (dr.Length == 0) //如果在字典表里找不到，那么就用表名
                {
                    return curDefine.TableName;
                }

                //如果dr长度大于0，那么表的中文名就可以匹配

                strMC = dr[0]["值"].ToString();  //取中文名
                if (string.IsNullOrEmpty(strMC))
                {
                    return curDefine.TableName;
                }
                strMC = strMC.Replace("/", " ");
                strMC = strMC.Replace("\\", " ");
                strMC = strMC.Replace("'", "");
                strMC = strMC.Replace(" ", "");
                strMC = strMC.Trim();
                return strMC;
            }
        }

        /// <summary>
        /// 获取表的查询SQL
        /// </summary>
        /// <param name="curDefine"></param>
        /// <returns></returns>
        private String GetQuerySQL(C_ExportTableDefine curDefine)
        {
            // A configured full SQL statement wins, and FieldList and QueryCondition are then
            // ignored.
            if (String.IsNullOrEmpty(curDefine.strRealSql) == false)
            {
                return curDefine.strRealSql;
            }
            else
            {
                // Builds "Select <fields or *> From <table> [Where <condition>]". For example,
                // FieldList "A,B" and QueryCondition "X>1" give "Select A,B From T Where X>1".
                String strSql = "Select ";
                if (String.IsNullOrEmpty(curDefine.FieldList))
                {
                    strSql = strSql + "*";
                }
                else
                {
                    strSql = strSql + curDefine.FieldList;
                }

                strSql = strSql + " From " + curDefine.TableName;
                if (!String.IsNullOrEmpty(curDefine.QueryCondition))
                {
                    strSql = strSql + " Where ";
                    strSql = strSql + curDefine.QueryCondition;
                }

                return strSql;
            }
        }
        /// <summary>
        /// 向表格写数据
        /// </summary>
        /// <param name="curSheet"></param>
        /// <param name="curTable"></param>
        private void WriteDataToSheet(C_ExportTableDefine curDefine,ref ISheet curSheet, DataTable curTable)
        {
            // An empty sheet reports 0 here, so 0 is taken to mean that no header exists yet. With
            // the navigation sheet on, the header lands on row 1, and later pages see a value
            // above 0 and skip it.
            int CurRowIndex = curSheet.LastRowNum;

            if (CurRowIndex == 0)//说明还没这张表头
            {
                WriteTableHeadInfo(curDefine,ref curSheet, curTable);
            }

            // Re-read because writing the header moved the last row, so data starts right below
            // it.
            CurRowIndex = curSheet.LastRowNum;
            String strCurValue = "";
            ++CurRowIndex;
            for (int ixRow = 0; ixRow < curTable.Rows.Count; ++ixRow)
            {
                IRow curRow = curSheet.CreateRow(CurRowIndex);
                for (int ixCol = 0; ixCol < curTable.Columns.Count; ++ixCol)
                {
                    // Each value is converted with ToString and written as a string cell, so
                    // numbers and dates become text and database nulls become empty cells.
                    string myVal = curTable.Rows[ixRow][ixCol].ToString();
                    strCurValue = DataCodeCovert(curDefine, curTable.Columns[ixCol].ColumnName, myVal);
                    ICell curCell = curRow.CreateCell(ixCol);
                    curCell.CellStyle = this.ContentStyle;
                    curCell.SetCellValue(strCurValue);

                }
                ++CurRowIndex;
            }
        }

        /// <summary>
        /// 数据转码，还原转换过的代码的实际中文
        /// </summary>
        /// <param name="FieldValue"></param>
        /// <returns></returns>
        private String DataCodeCovert(C_ExportTableDefine curDefine, String FieldName, String FieldValue)
        {
            // Returns the value unchanged unless code conversion is on for the table and
            // curCodeTable has an entry for it.
            if (curDefine.NeedCodeConvert == false) //不需要代码转换
                return FieldValue;
            // Empty values skip translation and come back as "", which also avoids querying with
            // an empty code.
            if (String.IsNullOrEmpty(FieldValue))
                return "";
            if (!curCodeTable.Contains(curDefine.TableName.ToUpper().Trim()))  //表是否在代码转换队列中
            {
                return FieldValue;
            }

            string codeCovert = curCodeTable[curDefine.TableName.ToUpper().Trim()].ToString();

            // The entry must hold four pipe-separated parts; fewer would make the indexing below
            // fail.
            String[] arrCodeCovert = codeCovert.Split('|');
            String codeCovertTable = arrCodeCovert[0];  //代码转换的表名
            String codeCovertNameField = arrCodeCovert[1];//代码转换的名称字段名
            String codeCovertCodeField = arrCodeCovert[2];//代码转换的代码字段名
            String codeCovertFieldType = arrCodeCovert[3];//代码类型是否是字符窜型
            string strCodeMC = "";
            // Successful translations are cached by raw value alone, so an identical code read
            // from another column reuses this result without a query.
            if(CodeNameMapping.Contains(FieldValue))
            {
                return CodeNameMapping[FieldValue].ToString();
            }
            // The type is resolved once from the code column's real data type, and the stored
            // entry is rewritten, so later values of this table skip the check.
            if (codeCovertFieldType == "无")   //如果配置里面中没有确定代码字段类型，那么就判断实际类型
            {
                codeCovertFieldType = GetFieldTypeIsString(curDefine.TableName, codeCovertCodeField);
                //再次在HASH表里取
                curCodeTable[curDefine.TableName.ToUpper().Trim()] = codeCovertTable + "|" + codeCovertNameField + "|" + codeCovertCodeField + "|" + codeCovertFieldType;
            }
            // GetFieldTypeIsString returns this marker when its probe query fails, and from then
            // on every value of the table passes through untranslated.
            if (codeCovertFieldType == "异常")  //如果已经确定是代码类型是不兼容类型，那么就是下次这个表就不进行代码转换工作
                return FieldValue;

            String strSql = "";
            if (codeCovertFieldType == "TEXT")
            {
                // Text codes are quoted, with apostrophes doubled so a value such as O'Neil stays
                // inside the literal.
                strSql = "Select " + codeCovertNameField + " From " + codeCovertTable + " Where " + codeCovertCodeField + "='" + FieldValue.Replace("'", "''") + "'";
            }
            else
            {
                decimal numValue;
                // Numeric codes are put into the SQL without quotes, so any value that does not
                // parse as a decimal is returned untranslated instead.
                if (!decimal.TryParse(FieldValue, out numValue))
                    return FieldValue;
                strSql = "Select " + codeCovertNameField + " From " + codeCovertTable + " Where " + codeCovertCodeField + "=" + FieldValue;
            }


            DataTable dtTemp = new DataTable();

            try
            {
                dtTemp = opDB.GetDataTable(strSql);
                // The connection does not throw, so a failed query is detected through its ErrMsg,
                // and the original value is kept.
                if (!string.IsNullOrEmpty(opDB.ErrMsg))
                {
                    return FieldValue;
                }
            }
            catch (Exception Err)
            {
                return FieldValue;
            }



            // A missing code or an empty name gives back the raw value and is not cached, so the
            // same value is queried again on its next occurrence.
            if (dtTemp.Rows.Count == 0)
            {
                return FieldValue;
            }
            else
            {
                strCodeMC = dtTemp.Rows[0][codeCovertNameField].ToString();

                if (String.IsNullOrEmpty(strCodeMC))
                    return FieldValue;

                CodeNameMapping.Add(FieldValue, strCodeMC);
                return strCodeMC;
            }
        }
        
        /// <summary>
        /// 写表头信息
        /// </summary>
        /// <param name="curDefine"></param>
        /// <param name="curSheet"></param>
        /// <param name="curTable"></param>
        private void WriteTableHeadInfo(C_ExportTableDefine curDefine, ref ISheet curSheet, DataTable curTable)
        {
            IRow curRow = null;
            IRow curDefaultHeadRow = null;
            if (CreateNavSheet == true)
            {
                // Row 0 is reserved for a "返回主页" link back to the navigation sheet, which pushes
                // the column header to row 1.
                curDefaultHeadRow = curSheet.CreateRow(0);  //用来定义到导航页，并且可以留作其他用途
                ICell curDefaultCell = curDefaultHeadRow.CreateCell(0);//返回主页
                curDefaultCell.CellStyle = this.URLStyle;
                curDefaultCell.SetCellValue("返回主页");
                
                XSSFHyperlink URL_Cell = new XSSFHyperlink( NPOI.SS.UserModel.HyperlinkType.Document );
                    URL_Cell.Address = "'" + "导航" + "'!A1";
                    curDefaultCell.Hyperlink = URL_Cell;
                curRow = curSheet.CreateRow(1);
            }
            else
            {
                curRow = curSheet.CreateRow(0);
            }

            //定义表头信息
            String curHeadName = "";
            int curHeadCount = 0;
            foreach (DataColumn curCol in curTable.Columns)
            {
                // Column order follows the DataTable, the same order WriteDataToSheet uses for the
                // data cells, so headers line up with values.
                curHeadName = GetColumnNameCovert(curDefine, curCol.ColumnName);
                ICell curCell = curRow.CreateCell(curHeadCount);
                curCell.CellStyle = this.HeadStyle;
                curCell.SetCellValue(curHeadName);

                // 4000 units is about 15 characters for every data column.
                curSheet.SetColumnWidth(curHeadCount, 4000);
                ++curHeadCount;
            }
            // Splits at column 1 and just below the header, so the first column stays visible and
            // the header rows stay on screen: rows 0 and 1 with the navigation sheet, row 0
            // without it.
            curSheet.CreateFreezePane(1, curSheet.LastRowNum+1);  //冻结表头
        }

        /// <summary>
        /// 如果开启了需要进行字段转换，那么就是从字典中找到这个字段对应的中文名称替换当前表头名，如果没找到，那么就是原字段名
        /// </summary>
        /// <param name="curDefine"></param>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        private String GetColumnNameCovert(C_ExportTableDefine curDefine, String ColumnName)
        {
            // Converts only when enabled and when Begin found field definitions for this table;
            // otherwise the database column name is the header.
            if (curDefine.NeedColumnNameConvert == false)
                return ColumnName;
            if (dt_FieldDic.Rows.Count == 0)   //没有字典，不进行转换
            {
                return ColumnName;
            }

            // Matched upper-cased against COLUMN_NAME in the field definitions; the MC value of
            // the first match becomes the header, and a blank MC keeps the raw name.
            String sel_FieldName = "COLUMN_NAME='" + ColumnName.ToUpper().Trim() + "'";

            var dr = dt_FieldDic.Select(sel_FieldName);  //进行表的字典数据查找

            if (dr.Length == 0) //说明没找到
            {

                return ColumnName;
            }
            String Line_FieldMC = dr[0]["MC"].ToString(); //如果找到，那么就取这个表的中文名称
            if (string.IsNullOrEmpty(Line_FieldMC.Trim()))
            {
                return ColumnName;
            }
            return Line_FieldMC;
        }

        private void FlushToExcelFile()
        {
            // The target folder is created when missing, so a new output directory in the
            // configuration does not fail the export.
            FileInfo fSaveFile = new FileInfo(SaveFilePath);
            String dir = fSaveFile.DirectoryName;
            FileStream stream=null;
            try
            {
                if (!Directory.Exists(dir))  //如果文件夹不存在，那么就创建文件夹
                {
                    Directory.CreateDirectory(dir);
                }
                stream = new FileStream(SaveFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                // Serialises the whole in-memory workbook in one pass; every sheet built by the
                // table loop is held in memory until this point.
                CurWorkBook.Write(stream);
            }
            catch (Exception ex)
            {
                // A write failure is recorded in ErrMsg rather than thrown, and the finally block
                // still closes the stream.
                ErrMsg = ErrMsg + "##数据导出Excel失败,刷新Excel文件失败=" + ex.Message;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// 初始化通用的单元格样式
        /// </summary>
        private void InitCommonCellStyle()
        {
            /********用于表头的单元格的字体********/
            CellStyleConfig curCellStyleConfig = new CellStyleConfig();
            // Header style: 10-point 宋体 on a 25% grey solid fill with black borders and wrapped
            // text.
            curCellStyleConfig.FontName = "宋体";
            curCellStyleConfig.FontSize = 10;
            curCellStyleConfig.BoldWeight = 1;
            curCellStyleConfig.curBackGroudColorIndex = HSSFColor.Grey25Percent.Index;
            curCellStyleConfig.curBorderLineColorIndex = HSSFColor.Black.Index;
            curCellStyleConfig.curVerAlign = VerticalAlignment.Bottom;
            curCellStyleConfig.AutoWrap = true;

            HeadStyle = this.GetCellStyle(CurWorkBook, curCellStyleConfig);

            /******表的内容数据******/
            CellStyleConfig curCellStyleConfig2 = new CellStyleConfig();
            // Content style: 10-point 微软雅黑 with black borders; no background index is set here, so
            // the fill uses whatever CellStyleConfig holds by default.
            curCellStyleConfig2.FontName = "微软雅黑";
            curCellStyleConfig2.FontSize = 10;
            curCellStyleConfig2.BoldWeight = 1;
            curCellStyleConfig2.curBorderLineColorIndex = HSSFColor.Black.Index;
            curCellStyleConfig2.curVerAlign = VerticalAlignment.Bottom;
            curCellStyleConfig2.AutoWrap = true;

            ContentStyle = this.GetCellStyle(CurWorkBook, curCellStyleConfig2);

            //URL的样式
            CellStyleConfig curCellStyleConfig3 = new CellStyleConfig();
            curCellStyleConfig3.FontName = "微软雅黑";
            curCellStyleConfig3.FontSize = 9;
            curCellStyleConfig3.BoldWeight = 1;
            curCellStyleConfig3.curBorderLineColorIndex = HSSFColor.Black.Index;
            // Link style: a blue 9-point font, left-aligned, used for the table-name links and the
            // back links.
            curCellStyleConfig3.FontColor = HSSFColor.Blue.Index;

            curCellStyleConfig3.curVerAlign = VerticalAlignment.Bottom;
            curCellStyleConfig3.AutoWrap = true;
            curCellStyleConfig3.curHorizAlign = HorizontalAlignment.Left;

            URLStyle = this.GetCellStyle(CurWorkBook, curCellStyleConfig3);
        }

        private ICellStyle GetCellStyle(IWorkbook curWork, CellStyleConfig curStyle)
        {
            // Builds a new style and font in the given workbook from a CellStyleConfig; callers
            // keep the result and reuse it instead of calling this per cell.
            ICellStyle style = curWork.CreateCellStyle();
            IFont font = curWork.CreateFont();
            font.FontName = curStyle.FontName;
            font.FontHeightInPoints = curStyle.FontSize;
            font.Color = curStyle.FontColor;

            style.BorderBottom = curStyle.curBorderLineStyle;
            style.BorderLeft = curStyle.curBorderLineStyle;
            style.BorderRight = curStyle.curBorderLineStyle;
            style.BottomBorderColor = curStyle.curBorderLineColorIndex;
            style.LeftBorderColor = curStyle.curBorderLineColorIndex;
            style.RightBorderColor = curStyle.curBorderLineColorIndex;
            style.BorderTop = curStyle.curBorderLineStyle;
            style.TopBorderColor = curStyle.curBorderLineColorIndex;
            style.FillBackgroundColor = curStyle.curBackGroudColorIndex;
            style.FillForegroundColor = curStyle.curBackGroudColorIndex;
            // The fill shows the foreground colour, so the background index is written to both
            // colour properties to get the intended solid colour.
            style.FillPattern = FillPattern.SolidForeground;
            style.Alignment = curStyle.curHorizAlign;
            style.VerticalAlignment = curStyle.curVerAlign;
            style.WrapText = curStyle.AutoWrap;
            style.Indention = 0;

            // The font is attached inside each case, so a format value outside these cases leaves
            // the style with the workbook's default font.
            switch (curStyle.curCellValueFormatStyle)
            {
                case CellValueFormatStyle.头:
                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.时间:
                    // Date, money and Chinese-uppercase formats are registered as custom format
                    // strings in the workbook, whereas the number, percent and scientific cases
                    // look up a built-in format by its string.
                    IDataFormat format = curWork.CreateDataFormat();
                    if (!string.IsNullOrEmpty(curStyle.CustomFomatStr))
                        style.DataFormat = format.GetFormat(curStyle.CustomFomatStr);
                    else
                        style.DataFormat = format.GetFormat("yyyy-MM-dd");
                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.数字:
                    if (!string.IsNullOrEmpty(curStyle.CustomFomatStr))
                        style.DataFormat = HSSFDataFormat.GetBuiltinFormat(curStyle.CustomFomatStr);
                    else
                        style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00_ ");
                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.钱:
                    IDataFormat moneyformat = curWork.CreateDataFormat();
                    if (!string.IsNullOrEmpty(curStyle.CustomFomatStr))
                        style.DataFormat = moneyformat.GetFormat(curStyle.CustomFomatStr);
                    else
                        style.DataFormat = moneyformat.GetFormat("￥0.00");
                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.url:
                    // Only this case underlines, so a link font needs the url format value as well
                    // as a colour.
                    font.Underline = FontUnderlineType.Single;  //下划线

                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.百分比:
                    if (!string.IsNullOrEmpty(curStyle.CustomFomatStr))
                        style.DataFormat = HSSFDataFormat.GetBuiltinFormat(curStyle.CustomFomatStr);
                    else
                        style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00%");
                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.中文大写:
                    IDataFormat strformat = curWork.CreateDataFormat();
                    if (!string.IsNullOrEmpty(curStyle.CustomFomatStr))
                        style.DataFormat = strformat.GetFormat(curStyle.CustomFomatStr);
                    else
                        style.DataFormat = strformat.GetFormat("[DbNum2][$-804]0");
                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.科学计数法:
                    if (!string.IsNullOrEmpty(curStyle.CustomFomatStr))
                        style.DataFormat = HSSFDataFormat.GetBuiltinFormat(curStyle.CustomFomatStr);
                    else
                        style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00E+00");
                    style.SetFont(font);
                    break;
                case CellValueFormatStyle.默认:
                    style.SetFont(font);
                    break;
            }
            return style;
        }

        /// <summary>
        /// 初始化代码转换时代码为现
        /// </summary>
        private void InitCodeCoverTableHash(C_ExportTableDefine curDefine)
        {
            curCodeTable.Clear();
            CodeNameMapping.Clear();

            if (dt_FieldDic == null || dt_FieldDic.Rows.Count == 0)
            {
                return;
            }
            String sel_FieldName = "代码类型='码表' AND 键='" + curDefine.TableName.ToUpper().Trim() + "'";

            var drArr = dt_FieldDic.Select(sel_FieldName);  //找这个表的数据字典中的所有设置项

            String TableName = "";

            String FieldName = "";

            String CodeFieldName = "";

            String NameFieldName = "";

            foreach (DataRow Line_DR in drArr)
            {
                FieldName = Line_DR["键"].ToString();

                CodeFieldName = Line_DR["代码字段"].ToString();

                NameFieldName =  Line_DR["名称字段"].ToString();

                TableName = Line_DR["本表名"].ToString();

                if (String.IsNullOrEmpty(CodeFieldName) || String.IsNullOrEmpty(NameFieldName) || String.IsNullOrEmpty(TableName))
                {
                    continue;
                }
                curCodeTable.Add(FieldName.ToUpper().Trim(), CodeFieldName + "|" + NameFieldName + "|" + TableName + "|无");
            }
        }
        /// <summary>
        /// 判断某个表中的列，的数据类型是否是字符窜类型
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="JugeField"></param>
        /// <returns></returns>
        private String GetFieldTypeIsString(String TableName, String JugeField)
        {
            // "Where 1<>1" matches no rows but still returns the column schema, which is all that
            // is needed to read the column's type.
            String strSql = "Select " + JugeField + " From " + TableName + " Where 1<>1";
            DataTable curTable = new DataTable();
            try
            {
                curTable = opDB.GetDataTable(strSql);
                if (!string.IsNullOrEmpty(opDB.ErrMsg))
                {
                    return "异常";
                }
            }
            catch (Exception Err)
            {
                // A failed probe returns the "异常" marker, which DataCodeCovert stores so the
                // table's conversion is turned off.
                return "异常";
            }
            string strReturn = "";
            String DataType = curTable.Columns[JugeField].DataType.Name;
            // String, DateTime and Text columns count as text, so their codes are quoted in the
            // SQL; any other type is treated as numeric.
            switch (DataType)
            {
                case "String":
                case "DateTime":
                case "Text":
                    strReturn = "TEXT";
                    break;
                default:
                    strReturn = "INT";
                    break;
            }
            return strReturn;
        }
        /// <summary>
        /// 写日志信息
        /// </summary>
        /// <param name="LogMsg"></param>
        private void WriteLOG(String LogMsg)
        {
            if (DebugStatu == false)
            {
                return;
            }
            // Each entry is a time-of-day stamp plus the message in 【】 brackets, ending in <br> so
            // LogInfo can be shown as HTML.
            LogInfo = LogInfo + DateTime.Now.ToString("HH:mm:ss") + "【" + LogMsg + "】<br>";
        }

        private void SaveLogToFile()
        {
            FileInfo fSaveFile = new FileInfo(SaveFilePath);
            String dir = fSaveFile.DirectoryName;
            if (!Directory.Exists(dir))  //如果文件夹不存在，那么就创建文件夹
            {
                Directory.CreateDirectory(dir);
            }
            try
            {
                String fileFullPath = dir + "\\dataExportLog.html";
                if (File.Exists(fileFullPath))
                {
                    File.Delete(fileFullPath);
                }

                FileStream file = new FileStream(fileFullPath, FileMode.Append);

                StreamWriter m_streamWriter = new StreamWriter(file, Encoding.Default);

                m_streamWriter.WriteLine(LogInfo);

                m_streamWriter.Close();
                file.Close();
                m_streamWriter.Dispose();
                file.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg = ErrMsg + "##数据导出Excel失败,保存Excel日志文件失败，原因=" + ex.Message;
            }
        }



    }
}
