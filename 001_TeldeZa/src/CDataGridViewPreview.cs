using System.Data;
using LorlaLio.Components;

namespace TeldeZa
{
    /// <summary>
    /// Builds a multi-level column header for a TreeHeadDataGridView from rows that link to each
    /// other by ID and ParentID.
    /// </summary>
    public class CDataGridViewPreview
    {
        private TreeHeadDataGridView _dvPreview;
        private DataTable _dt_DGV_ColuInfo;
        private DataTable _dt_DB_ColuInfo;

        public CDataGridViewPreview(DataTable dt_bd_DataTable_Field, TreeHeadDataGridView dvPreview, DataTable dtConfig)
        {
            _dvPreview = null;
            _dt_DGV_ColuInfo = null;
            _dt_DB_ColuInfo = new DataTable();

            //预览用的DataGridView
            _dvPreview = dvPreview;
            //列头配置信息
            _dt_DGV_ColuInfo = dtConfig.Copy();
            //表的字段对象
            _dt_DB_ColuInfo = dt_bd_DataTable_Field;

            // Calling Refresh here means the grid shows its header as soon as the object is built.
            Refresh();
        }

        public void Refresh()
        {
            DataGridViewColumnNode rootColumns = new DataGridViewColumnNode();
            // Top-level config rows must have ParentID equal to this value to appear at all.
            string rootParentID = "root";
            //调用递归来增加列头
            _ExpandDataGridViewColumn(rootColumns, rootParentID);

            //刷新DataGridView
            _dvPreview.SetTreeHeadRootColumn(rootColumns);
        }

        /// <summary>
        /// 递归生成列对象
        /// </summary>
        /// <param name="c"></param>
        /// <param name="parentID"></param>
        private void _ExpandDataGridViewColumn(DataGridViewColumnNode c, string parentID)
        {
            string strFilter = "ParentID='" + parentID + "'";//子节点
            string value = "";//变量

            //筛选指定的DataRow并按顺序数值排列
            foreach (DataRow dr in _dt_DGV_ColuInfo.Select(strFilter, "XH"))
            {
                //构建DataGridView列头，如果查询中有FieldName则表示为有数据源的列，必须赋予数据源字段，否则据显示。（部分列是纯粹用来对列头合并）
                DataGridViewColumnNode node = new DataGridViewColumnNode(dr["Title"].ToString());
                value = dr["FieldName"].ToString();
                //判断字段是否有字段名称，只有包含字段名称的列才是数据列。
                if (string.IsNullOrEmpty(value) == false)
                {
                    node.DataPropertyName = value;
                    value = dr["ShowWidth"].ToString();
                    // Rows without FieldName skip this block, so header-only columns keep the
                    // default width even if ShowWidth is set.
                    if (string.IsNullOrEmpty(value) == false)
                    {
                        try
                        {
                            int intWidth = int.Parse(value);
                            // Scales ShowWidth by 100/7 with integer division, e.g. 7 gives 100
                            // and 10 gives 142.
                            intWidth = ((intWidth) * 100 / 7);
                            node.Width = intWidth;
                        }
                        catch
                        {
                            //如果转换出错，则保留默认宽度
                        }
                    }
                }
                //取当前节点ID，作为子节点的父ID
                value = dr["ID"].ToString();
                //调用递归生成子节点
                _ExpandDataGridViewColumn(node, value);
                //将该列加入到列对象，如此递归来生成列头各列层次的合并关系
                c.AddChildColumn(node);
            }
        }
    }
}
