/*
 * Loads a parameter XML file into a DataSet on first use, lists its ParameList rows in a ListView,
 * and copies that table into other DataSets. FillListView must run first: it reads the file while
 * curSet has no tables and sets LoadSuc, and FillDataSet does nothing until LoadSuc is true.
 */
using System;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// SQL参数文件管理器，可自由修改各类型文件
    /// </summary>
    public class OPSQLParame
    {
        private string curSQLParameFilePath;
        //存储全部SQL参数信息
        public DataSet curSet;
        //判断加载正确性
        public bool LoadSuc;
        /// <summary>
        /// 初始化构造函数
        /// </summary>
        /// <param name="FilePath">SQL参数文件路径及名称</param>
        public OPSQLParame(string FilePath)
        {
            // Construction only stores the path; nothing is read until FillListView.
            curSQLParameFilePath = "";
            curSet = new DataSet();
            LoadSuc = false;
            curSQLParameFilePath = FilePath;
        }
        /// <summary>
        /// 参数列表控件填充
        /// </summary>
        /// <param name="curListView">参数项目控件</param>
        public void FillListView(ListView curListView)
        {
            // The file is read only while curSet holds no tables, so later calls reuse the loaded
            // data and never reread it; a missing file returns silently with LoadSuc still false.
            if (!(curSet.Tables.Count > 0))
            {
                //加载SQLParame文件
                if (!File.Exists(curSQLParameFilePath))
                    return;
                try
                {
                    curSet.ReadXml(curSQLParameFilePath);
                }
                catch (Exception ex)
                {
                    // A parse error is shown to the user and likewise leaves LoadSuc false.
                    MessageBox.Show("载入SQL参数配置文件出错：" + ex.Message);
                    return;
                }
            }
            LoadSuc = true;
            curListView.BeginUpdate();
            curListView.Items.Clear();
            string TipInfo = "";
            foreach (DataRow curRow in curSet.Tables["ParameList"].Rows)
            {
                //取出数据
                ListViewItem newItem = new ListViewItem();
                newItem.Text = curRow["Name"].ToString();
                // For Kind Int, an empty DefaultValue and Remark x, the tooltip reads 数据类型：Int,
                // 默认值：空 and 备注：x on three lines.
                TipInfo = "数据类型：" + curRow["Kind"].ToString();
                TipInfo += "\n默认值：";
                if (curRow["DefaultValue"].ToString() == "")
                {
                    TipInfo += "空";
                }
                else
                {
                    TipInfo += curRow["DefaultValue"].ToString();
                }
                TipInfo += "\n备注：";
                TipInfo += curRow["Remark"].ToString();
                newItem.ToolTipText = TipInfo;
                newItem.Tag = curRow["Name"].ToString();
                newItem.ImageIndex = 4;
                curListView.Items.Add(newItem);
            }
            curListView.EndUpdate();
        }
        /// <summary>
        /// 填入数据集，参数NULL设置为DBNull.Value
        /// </summary>
        /// <param name="curDataSet">具体的选择表名称集合</param>
        public void FillDataSet(DataSet curDataSet)
        {
            if (!LoadSuc)
            {
                //加载状态不正确，填充无任何意义
                return;
            }
            // An empty ParameList leaves the target DataSet unchanged.
            if (!(curSet.Tables["ParameList"].Rows.Count > 0))
            {
                return;
            }
            if (curDataSet.Tables.Contains("ParameList"))
            {
                curDataSet.Tables.Remove("ParameList");
            }
            // A copy is added because a DataTable can belong to only one DataSet, and any
            // ParameList already in the target is removed first to avoid a duplicate-name error.
            curDataSet.Tables.Add(curSet.Tables["ParameList"].Copy());                        
        }
    }
}
