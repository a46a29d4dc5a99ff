/*
 * Holds the settings of a selectable data list: which fields to show, query, display and save as
 * delimited strings, size and look, selection behaviour, an optional cached DataTable and links to
 * DataTableInfo objects. Nearly every member is a plain stored value; only SaveTagField and
 * FilterStr add logic. SaveTagField falls back to MapTableField when empty, and assigning
 * FilterStr raises FilterStrModify for whoever reads the settings. The constructor sets every
 * default in one place, mostly empty strings and false, and gives each instance its own GUID
 * string in curGuid.
 */
namespace TeldeZa
{
    using LorlaLio.DBAccess;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// A mutable settings object with no validation: any string, size or flag may be assigned, and
    /// consumers must handle empty lists and zero or negative sizes themselves.
    /// </summary>
    public class D_CombDataWindowInfo
    {
        /// <summary>
        /// The list fields hold raw text; this class never splits or checks them, so their format
        /// is whatever the code reading them expects.
        /// </summary>
        private string _ColumnDisplayList;
        private string _ColumnFieldList;
        private string _DisplayField;
        private string _SaveTagField;
        private string _QueryFieldList;
        private string _TipMsgFieldList;
        private string _ColumnWidthList;
        private string _SpaceSign;
        private double _Scale;
        private int _Width;
        private int _Height;
        private bool _ShowQueryPanel;
        private bool _ShowColumn;
        private bool _ShowGrid;
        private bool _DoubleClickSel;
        /// <summary>
        /// True after construction, so the width-adjust behaviour is on unless a caller turns it
        /// off.
        /// </summary>
        private bool _AutoAdJustWidth;//自动收缩宽度
        /// <summary>
        /// True after construction.
        /// </summary>
        private bool _MarkSourceValue;//标记原始数据
        /// <summary>
        /// Null until assigned; the constructor leaves it unset, so a reader must allow for no
        /// image list.
        /// </summary>
        private ImageList _Imagelist;// 选中时的图标
        private int _ImageIndex;// 选中时的图标
        private bool _ShowSequence;//是否显示行号
        /// <summary>
        /// Neither the font nor the color is set by the constructor, so the font is null and the
        /// color is the default Color value (empty) until assigned.
        /// </summary>
        private System.Drawing.Font _ShowFont;
        private System.Drawing.Color _ShowColor;

        private string _HideGetField;
        private string _PyQueryField;
        /// <summary>
        /// Filled with a fresh Guid.NewGuid() string in the constructor, so each instance carries
        /// its own identifier even when every other setting matches.
        /// </summary>
        public string curGuid;//标记下拉框编号
        /// <summary>
        /// Null until assigned; the settings object keeps only a reference to the table and does
        /// not load it itself.
        /// </summary>
        private DataTable _CurTable;
        private string _GroupField;
        /// <summary>
        /// Starts true, and the constructor sets it to true again, so sorting is on by default.
        /// </summary>
        private bool _NeedSort = true;
        private string _HeadStr;
        private string _FilterStr;
        private bool _OnlyOneRowAutoFill;//只有一行记录时候自动录入
        private string _DefaultValue;

        /// <summary>
        /// Public fields such as this one skip the property pattern used above; the constructor
        /// sets them to false, false and "," respectively.
        /// </summary>
        public bool OnlySelect;

        public bool MultiSelect;

        /// <summary>
        /// Defaults to a comma; it is independent of SpaceSign, which defaults to "|".
        /// </summary>
        public string MulteSelectSep;

        /// <summary>
        /// 列表显示名称
        /// </summary>
        public string ColumnDisplayList
        {
            // NoInlining keeps the JIT from inlining this accessor into callers; the get and set
            // still just read and write the backing field, as do most accessors in this class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ColumnDisplayList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ColumnDisplayList = value;
            }
        }

        /// <summary>
        /// 列表显示的字段
        /// </summary>
        public string ColumnFieldList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ColumnFieldList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ColumnFieldList = value;
            }
        }

        /// <summary>
        /// 编辑框中显示的字段
        /// </summary>
        public string DisplayField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DisplayField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DisplayField = value;
            }
        }

        /// <summary>
        /// 存储到数据表中的字段，如果不存在需要使用引用字段
        /// </summary>
        public string SaveTagField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // IsNullOrEmpty treats null and "" alike, and the constructor stores "", so a
                // fresh instance takes this branch. Example: _SaveTagField "" and MapTableField
                // "DeptCode" make the getter return "DeptCode"; after setting "Code" it returns
                // "Code".
                if (string.IsNullOrEmpty(this._SaveTagField))
                {
                    // MapTableField is never set by the constructor, so this can return null when
                    // neither field has been assigned.
                    return this.MapTableField;
                }
                return this._SaveTagField;

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the value as given; assigning null or "" brings back the MapTableField
                // fallback on the next read.
                this._SaveTagField = value;
            }
        }

        /// <summary>
        /// 查询使用的字段
        /// </summary>
        public string QueryFieldList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._QueryFieldList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._QueryFieldList = value;
            }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string TipMsgFieldList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._TipMsgFieldList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._TipMsgFieldList = value;
            }
        }

        /// <summary>
        /// 查询框中每一列的宽度
        /// </summary>
        public string ColumnWidthList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ColumnWidthList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ColumnWidthList = value;
            }
        }

        /// <summary>
        /// 分割符号
        /// </summary>
        public string SpaceSign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._SpaceSign;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._SpaceSign = value;
            }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            // The constructor sets 283 here and 266 for Height; no range is enforced, so zero or
            // negative values are stored as given.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Width = value;
            }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Height = value;
            }
        }

        /// <summary>
        /// 显示查询的面板
        /// </summary>
        public bool ShowQueryPanel
        {
            // ShowQueryPanel, ShowColumn and ShowGrid all start true, while DoubleClickSel starts
            // false.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ShowQueryPanel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ShowQueryPanel = value;
            }
        }

        /// <summary>
        /// 是否显示本身的列
        /// </summary>
        public bool ShowColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ShowColumn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ShowColumn = value;
            }
        }

        /// <summary>
        /// 是否显示表格
        /// </summary>
        public bool ShowGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ShowGrid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ShowGrid = value;
            }
        }

        /// <summary>
        /// 是否双击选中
        /// </summary>
        public bool DoubleClickSel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DoubleClickSel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DoubleClickSel = value;
            }
        }

		/// <summary>
		/// 自动临时改变长度
		/// </summary>
        public bool AutoAdJustWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._AutoAdJustWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._AutoAdJustWidth = value;
            }
        }

        /// <summary>
        /// 标记原始值不同
        /// </summary>
        public bool MarkSourceValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._MarkSourceValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._MarkSourceValue = value;
            }
        }

        /// <summary>
        /// 选中时的图标列表
        /// </summary>
        public ImageList Imagelist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Imagelist;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Imagelist = value;
            }
        }

         /// <summary>
        /// 选中时的图标序号
        /// </summary>
        public int ImageIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ImageIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ImageIndex = value;
            }
        }

		/// <summary>
        ///序列
        /// </summary>
        public bool ShowSequence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ShowSequence;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ShowSequence = value;
            }
        }

        /// <summary>
        /// 显示字体
        /// </summary>
        public System.Drawing.Font ShowFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ShowFont;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ShowFont = value;
            }
        }

		/// <summary>
        /// 显示颜色
        /// </summary>
        public System.Drawing.Color ShowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ShowColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ShowColor = value;
            }
        }



        /// <summary>
        /// 下拉条件，为Pass时，不显示，添加从该字段返回SQL
        /// </summary>
        public string HideGetField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._HideGetField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._HideGetField = value;
            }
        }

        /// <summary>
        /// 拼音查询字段
        /// </summary>
        public string PyQueryField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._PyQueryField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._PyQueryField = value;
            }
        }


        /// <summary>
        /// 下拉框中的数据信息
        /// </summary>
        public System.Data.DataTable CurTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._CurTable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._CurTable = value;
            }
        }

        /// <summary>
        /// 分组字段
        /// </summary>
        public string GroupField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._GroupField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._GroupField = value;
            }
        }

        /// <summary>
        /// 需要重新刷新数据
        /// </summary>
        public bool DropRefreshTable = false;

        /// <summary>
        /// 显示时排序
        /// </summary>
        public bool NeedSort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._NeedSort;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._NeedSort = value;
            }
        }

        /// <summary>
        /// 表头
        /// </summary>
        public string HeadStr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._HeadStr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._HeadStr = value;
            }
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        public string FilterStr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._FilterStr;
            }
            // Assignment always marks the filter as modified, even when the new text equals the
            // old one, because the value is not compared first.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._FilterStr = value;
                // Set here on every assignment and never reset by this class; a consumer that
                // reacts to the change must clear FilterStrModify itself or it will see the change
                // again.
                FilterStrModify = true;
            }
        }
        /// <summary>
        /// The constructor writes _FilterStr directly rather than through FilterStr, so this stays
        /// false on a fresh instance.
        /// </summary>
        public bool FilterStrModify = false;

        /// <summary>
        /// 只有一行记录时候自动录入
        /// </summary>
        public bool OnlyOneRowAutoFill
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._OnlyOneRowAutoFill;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Starts false.
                this._OnlyOneRowAutoFill = value;
            }
        }

         /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DefaultValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DefaultValue = value;
            }
        }

        /// <summary>
        /// Validating starts false and the path and name strings start empty, not null, so readers
        /// can compare them with "" directly.
        /// </summary>
        public bool Validating = false;

        public string DescribeFilePath = "";

        public string ControlName = "";

        public string LoginName = "";

        /// <summary>
        /// The only one of these flags that starts true.
        /// </summary>
        public bool SameValueNoFill = true;

        public string Format = "";

        /// <summary>
        /// DestinationColumns and SourceColumns are left null by the constructor, unlike most
        /// strings here, which start as "".
        /// </summary>
        public string DestinationColumns;

        public string SourceColumns;

        /// <summary>
        /// Both DataTableInfo references start null; this object refers to them and does not create
        /// or own them.
        /// </summary>
        public DataTableInfo curDataTableInfo = null;

       

        /// <summary>
        /// Used as the fallback of SaveTagField; left null by the constructor.
        /// </summary>
        public string MapTableField;

        public DataTableInfo ParentTableInfo = null;

        public bool AutoSelFirstRow = false;

        public bool ControlValueIsChange = false;

        public bool MustTriggerSelectEven = false;

        public string MulteSelectHit = "";

        /// <summary>
        /// Starts false.
        /// </summary>
        public bool GetFilterDataTableFromDB = false;

        /// <summary>
        /// 构造
        /// </summary>
        public D_CombDataWindowInfo()
        {
            // Repeats the field initializers so the defaults stay visible in one block; removing
            // these lines changes nothing for fields that already have initializers.
            MultiSelect = false;
            MulteSelectSep = ",";
            DropRefreshTable = false;
            FilterStrModify = false;
            Validating = false;
            DescribeFilePath = "";
            ControlName = "";
            LoginName = "";

            SameValueNoFill = true;

            Format = "";
            curDataTableInfo = null;


            ParentTableInfo = null;

            AutoSelFirstRow = false;

            ControlValueIsChange = false;

            MustTriggerSelectEven = false;

            MulteSelectHit = "";

            GetFilterDataTableFromDB = false;


            Width = 283;
            Height = 266;
            ShowQueryPanel = true;
            ShowColumn = true;
            ShowGrid = true;
            DoubleClickSel = false;
            _ImageIndex = 14;
            _ShowSequence = false;
            AutoAdJustWidth = true;
            _ImageIndex = -1;
            _MarkSourceValue = true;
            // The separator defaults to "|", set on the field directly.
            _SpaceSign = "|";
            _HideGetField = "";
            _PyQueryField = "";
            _GroupField = "";
            _NeedSort = true;
            _HeadStr = "";
            _FilterStr = "";

            _ColumnDisplayList = "";
            _ColumnFieldList = "";
            _DisplayField = "";
            // An empty SaveTagField means the getter returns MapTableField until a real value is
            // set.
            _SaveTagField = "";
            _QueryFieldList = "";
            _TipMsgFieldList = "";
            _ColumnWidthList = "";

            // Each instance gets a new random GUID in its standard string form, so the value
            // changes every time an instance is created.
            curGuid = System.Guid.NewGuid().ToString();
            _OnlyOneRowAutoFill = false;
            _DefaultValue = "";

            OnlySelect = false;
        }
    }
}
