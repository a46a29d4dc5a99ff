/*
 * Describes one data table for the rest of the program: its SQL, names and keys, the loaded
 * DataTable with a BindingSource, paging counters, edit-limit tables and many behaviour flags.
 * Most members are public fields that hold whatever callers assign. Two properties add logic:
 * OldStrSql reads back StrSql when its private field is empty, and assigning curTable also names
 * the table, rebinds it and stamps TableModifyTime. The constructor resets the state to empty
 * strings, nulls, false, PageRecordCount -1 and curPageIndex 1.
 */
namespace TeldeZa
{
    using LorlaLio.DBAccess;
    using System;
    using System.Collections;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Callers share instances by reference, for example through the curDataTableInfo and
    /// ParentTableInfo links elsewhere, so a change to one instance is seen by every holder.
    /// </summary>
    public class DataTableInfo
    {
        private string _OldStrSql;
        public bool AutoSendTableRefreshEven = true;
        public DateTime TableModifyTime;
        public DataTable CurTable;
        public string Title;
        public string Message;
        public string Node;
        public string StrSql;
        public string curRowFilter = "";
        public string TableName;
        public string RealTableName;
        public string Keys;

        public BindingSource bind;
        public DataTable TableStuct;
        public DBAccess OPDB;
        public string ChildTables;
        public bool IsLoadData;
        /// <summary>
        /// -1 after construction; curPageIndex starts at 1, so page numbers count from one.
        /// </summary>
        public int PageRecordCount;//记录分页每页记录数量
        public string AllPageRecordCountSQL = "";//总记录获取SQL
        public int curPageIndex;//记录当前页码
        private int _MaxRecordCount;
        public string ProcedureParams;//过程参数
        public string ProcedureReturnParams;//过程返回参数

        //改动限制字段
        public string EditLimit;
        public string UnlimitedUser;//不受限制的用户,改动的字段会自动加上本人的编号*
        public DataTable EnEditTable;//根据限制生成整体可以编辑的信息附属表,记录可以编辑的列
        //记录每行能够编辑的字段，计算控件自动获取当前行能够获取的字段。
        public bool NeedUpdateLimitEditTable;//重新更新列信息

        public string[] PrimaryList;//用来查询最新的数据，比较不同的地方
        public DataTable DictFieldTable;//记录Dict对应的附加字段，用来判断自动输入
        public DataTable HistoryModifyMarkTable;//修改值的历史信息//记录历史修改信息的表
        public bool ForceUpdate = false;//强行同步改动
        public bool ParseSqlUpdate;//对Sql进行预处理，只针对单一的表。
        public bool CaseSensitive = false;//查询数据库时需不需要区分大小写


        /// <summary>
        /// 远程服务的ID
        /// </summary>
        public string RemoteDBID = "";

        public bool NeedCheckAllDate = false;//是否需要所有的修改都检查，默认只需判断修改的地方检查。

        /// <summary>
        /// Holds the four-character text "null", not a null reference, so a null check on it is
        /// false until it is reassigned.
        /// </summary>
        public string UpdatedRowEnEditFields = "null";//从可以编辑的表中提取出来的，表示当前修改的记录所能编辑的字段

        /// <summary>
        /// 查询的SQL语句
        /// </summary>
        public string OldStrSql
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null or empty private field means the getter reads StrSql instead; nothing shown
                // assigns _OldStrSql, so reads go through StrSql.
                if (string.IsNullOrEmpty(this._OldStrSql))
                {
                    return this.StrSql;
                }
                return this._OldStrSql;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter writes StrSql, not _OldStrSql, so assigning OldStrSql replaces the
                // current SQL text.
                this.StrSql = value;
            }
        }

        /// <summary>
        /// 当前数据表
        /// </summary>
        public DataTable curTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.CurTable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The public CurTable field holds the same table; writing the field directly skips
                // the naming, binding and timestamp below.
                CurTable = value;
                if (value != null)
                {
                    // Only an unnamed table gets this.TableName; a table that already has a name
                    // keeps it. Example: a table named "" with TableName "Orders" becomes
                    // "Orders".
                    if (CurTable.TableName == "")
                    {
                        CurTable.TableName = this.TableName;
                    }
                    // A new BindingSource replaces the previous one each time a non-null table is
                    // assigned, so anything bound to the old bind object stops following the
                    // current table.
                    bind = new BindingSource();
                    bind.DataSource = CurTable;
                }
                // Updated even when null is assigned; after a null assignment bind keeps its
                // previous object.
                TableModifyTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 最大记录数
        /// </summary>
        public int MaxRecordCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._MaxRecordCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._MaxRecordCount = value;
            }
        }

        public string ConsumptionTime;

        public bool ReverseDelete = false;


        /// <summary>
        /// 行过滤语句，只增加查询记录数，不影响操作
        /// </summary>
        public string RowFilter = "";

        /// <summary>
        /// 自动修改数据库同步状态
        /// </summary>
        public bool AutoModifyUpLoadState = true;

        /// <summary>
        ///记录数据之前保存的时间
        /// </summary>
        public DateTime LastSaveTime = DateTime.Now;

        public bool CloseTableRowQualityCheck=false;//关闭数据表行数比较


        /// <summary>
        /// BlobSaveFileFieldList and AuditField start null; readers must check before use.
        /// </summary>
        public Hashtable BlobSaveFileFieldList = null;//用来保存Blob数据到文件的。

        public Hashtable AuditField = null;

        public string JHField = "";

        public string RQFiled = "";


        public string InfoShowControl = "";


        public bool InfoDBMark = false;

        public bool PositionChangedModel = true;

        public bool Buffer = false;

        /// <summary>
        /// Starts at 30 while Buffer starts false.
        /// </summary>
        public int BufferTime = 30;

        public bool HaveValueIgnore = false;

        public bool RemoteDBGetHistoryData = false;


        public bool DefinedQJStatusEditeLimit = false;

        public bool CloseQJStatusEditeLimit = false;


        public bool AllowSavePrimeryKeySameData = false;

        /// <summary>
        /// 构造
        /// </summary>
        public DataTableInfo()
        {
            // The order matters: OldStrSql = "" writes StrSql again, and curTable = null stamps
            // TableModifyTime before bind is cleared on the next lines.
            HistoryModifyMarkTable = null;
            ConsumptionTime = "";

            Node = "";
            StrSql = "";
            OldStrSql = "";
            TableName = "";
            Keys = "";
            curTable = null;
            // Needed because assigning a null curTable does not clear bind.
            bind = null;
            Message = "";
            TableModifyTime = DateTime.Now;
            ChildTables = "";
            IsLoadData = false;
            PageRecordCount = -1;
            curPageIndex = 1;
            MaxRecordCount = 0;
            ProcedureParams = "";
            ProcedureReturnParams = "";
            EditLimit = "";
            EnEditTable = null;
            NeedUpdateLimitEditTable = false;
            PrimaryList = null;
            DictFieldTable = null;
            ForceUpdate = false;
            ParseSqlUpdate = false;
            CaseSensitive = false;
            RemoteDBID = "";
        }
    }

}
