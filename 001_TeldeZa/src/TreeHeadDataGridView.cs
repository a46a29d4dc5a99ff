using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaLio.Components
{
    /// <summary>
    /// 树形列头节点：叶子节点为数据列，其余节点为合并的标题
    /// </summary>
    public class DataGridViewColumnNode
    {
        private List<DataGridViewColumnNode> childColumns = new List<DataGridViewColumnNode>();
        public DataGridViewColumnNode Parent;
        public string HeaderText = "";
        public string DataPropertyName = "";
        public int Width = 100;

        public DataGridViewColumnNode()
        {
        }

        public DataGridViewColumnNode(string headerText)
        {
            HeaderText = headerText;
        }

        public List<DataGridViewColumnNode> ChildColumns
        {
            get { return childColumns; }
        }

        public void AddChildColumn(DataGridViewColumnNode node)
        {
            node.Parent = this;
            childColumns.Add(node);
        }

        /// <summary>
        /// 从左到右的叶子列
        /// </summary>
        public IEnumerable<DataGridViewColumnNode> GetLstLeafColumn()
        {
            foreach (DataGridViewColumnNode c in childColumns)
            {
                if (c.childColumns.Count == 0) yield return c;
                else foreach (DataGridViewColumnNode l in c.GetLstLeafColumn()) yield return l;
            }
        }

        /// <summary>
        /// 本节点之下的列头层数（根节点即列头的行数，叶子为0）
        /// </summary>
        public int Deep
        {
            get
            {
                int d = 0;
                foreach (DataGridViewColumnNode c in childColumns) d = Math.Max(d, c.Deep + 1);
                return d;
            }
        }
    }

    /// <summary>
    /// 带多层合并列头的DataGridView
    /// </summary>
    public class TreeHeadDataGridView : DataGridView
    {
        private DataGridViewColumnNode treeHeadRootColumn;
        private List<DataGridViewColumnNode> leafColumns = new List<DataGridViewColumnNode>();

        /// <summary>
        /// 每一层列头的高度
        /// </summary>
        public int RealHeadCellHeight { get; set; } = 25;

        public DataGridViewColumnNode TreeHeadRootColumn
        {
            get { return treeHeadRootColumn; }
        }

        public void SetTreeHeadRootColumn(DataGridViewColumnNode root)
        {
            treeHeadRootColumn = root;
            leafColumns = new List<DataGridViewColumnNode>(root.GetLstLeafColumn());
            AutoGenerateColumns = false;
            Columns.Clear();
            foreach (DataGridViewColumnNode leaf in leafColumns)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = leaf.HeaderText;
                col.DataPropertyName = leaf.DataPropertyName;
                col.Width = leaf.Width;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                Columns.Add(col);
            }
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = Math.Max(1, root.Deep) * RealHeadCellHeight;
            Invalidate();
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || e.ColumnIndex >= leafColumns.Count)
            {
                base.OnCellPainting(e);
                return;
            }
            Rectangle cell = e.CellBounds;
            e.Graphics.FillRectangle(new SolidBrush(ColumnHeadersDefaultCellStyle.BackColor), cell);
            DataGridViewColumnNode leaf = leafColumns[e.ColumnIndex];
            List<DataGridViewColumnNode> path = new List<DataGridViewColumnNode>();
            for (DataGridViewColumnNode n = leaf; n != null && n != treeHeadRootColumn; n = n.Parent) path.Insert(0, n);
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(cell);
            int total = treeHeadRootColumn.Deep;
            for (int level = 0; level < path.Count; level++)
            {
                DataGridViewColumnNode n = path[level];
                List<DataGridViewColumnNode> span = new List<DataGridViewColumnNode>(n.GetLstLeafColumn());
                if (span.Count == 0) span.Add(n);
                int first = leafColumns.IndexOf(span[0]);
                int left = cell.Left, width = 0;
                for (int i = first; i < first + span.Count; i++)
                {
                    if (i < e.ColumnIndex) left -= Columns[i].Width;
                    width += Columns[i].Width;
                }
                int rows = level == path.Count - 1 ? total - level : 1;
                Rectangle r = new Rectangle(left, cell.Top + level * RealHeadCellHeight, width - 1, rows * RealHeadCellHeight - 1);
                e.Graphics.DrawRectangle(new Pen(GridColor), r);
                TextRenderer.DrawText(e.Graphics, n.HeaderText, ColumnHeadersDefaultCellStyle.Font ?? Font, r, ColumnHeadersDefaultCellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            e.Graphics.Clip = clip;
            e.Handled = true;
        }
    }
}
