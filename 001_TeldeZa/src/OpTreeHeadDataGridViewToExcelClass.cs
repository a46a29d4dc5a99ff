using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LorlaLio.Components;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace BDExcelOperation
{
    /// <summary>
    /// 将带树形列头的DataGridView导出为Excel：列头占TreeHeadRootColumn.Deep行（合并单元格），其后为数据行
    /// </summary>
    public class OpTreeHeadDataGridViewToExcelClass
    {
        private string filePath;
        private TreeHeadDataGridView curGrid;

        public OpTreeHeadDataGridViewToExcelClass(string filePath, TreeHeadDataGridView curGrid)
        {
            this.filePath = filePath;
            this.curGrid = curGrid;
        }

        public void BeginOp()
        {
            DataGridViewColumnNode root = curGrid.TreeHeadRootColumn;
            List<DataGridViewColumnNode> leafs = new List<DataGridViewColumnNode>(root.GetLstLeafColumn());
            int deep = root.Deep;
            IWorkbook book = ExcelReadClass.NewWorkbook(filePath);
            ISheet sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < deep; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int i = 0; i < leafs.Count; i++) row.CreateCell(i);
            }
            WriteHead(sheet, root, leafs, 0, deep);

            DataTable dt = curGrid.DataSource as DataTable;
            if (curGrid.DataSource is BindingSource) dt = (DataTable)((BindingSource)curGrid.DataSource).DataSource;
            for (int r = 0; dt != null && r < dt.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(deep + r);
                for (int i = 0; i < leafs.Count; i++)
                {
                    ICell cell = row.CreateCell(i);
                    if (dt.Columns.Contains(leafs[i].DataPropertyName))
                        ExcelReadClass.SetCellValue(cell, dt.Rows[r][leafs[i].DataPropertyName]);
                }
            }
            ExcelReadClass.SaveWorkbook(book, filePath);
        }

        private void WriteHead(ISheet sheet, DataGridViewColumnNode parent, List<DataGridViewColumnNode> leafs, int level, int deep)
        {
            foreach (DataGridViewColumnNode node in parent.ChildColumns)
            {
                List<DataGridViewColumnNode> span = new List<DataGridViewColumnNode>(node.GetLstLeafColumn());
                int first = leafs.IndexOf(span.Count == 0 ? node : span[0]);
                int last = first + (span.Count == 0 ? 1 : span.Count) - 1;
                int lastRow = span.Count == 0 ? deep - 1 : level;
                sheet.GetRow(level).GetCell(first).SetCellValue(node.HeaderText);
                if (last > first || lastRow > level)
                    sheet.AddMergedRegion(new CellRangeAddress(level, lastRow, first, last));
                WriteHead(sheet, node, leafs, level + 1, deep);
            }
        }
    }
}
