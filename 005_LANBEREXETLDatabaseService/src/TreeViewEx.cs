/*
 * TreeView that selects the node under the mouse on a right click. When the user checks or
 * unchecks a node, it applies that state to all descendants and recomputes each ancestor's check
 * box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANBEREX.ETLDatabaseService
{
    public class TreeViewEx : TreeView
    {
        public TreeViewEx()
        {
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>

        /// 在树节点选择之前触发(右击使节点选中)

        /// </summary>

        /// <param name="e">事件参数</param>


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Selecting before base handling lets anything reacting to the mouse-down, such as a
            // context menu, see the clicked node; a click on empty space sets SelectedNode to
            // null.
            if (e.Button == MouseButtons.Right)
                SelectedNode = GetNodeAt(e.X, e.Y);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 级联选择checkbox
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            //防止程序自动出发而导致出现死循环，应使用以下语句进行判断  
            if (e.Action != TreeViewAction.Unknown)
            {
                recursiveCheck_All(e.Node, e.Node.Checked);
            }

            base.OnAfterCheck(e);
        }

        //递归用自己的代码  
        private void recursiveCheck_All(TreeNode tr, bool isChecked)
        {
            if (tr == null)
                return;
            foreach (TreeNode nd in tr.Nodes)
            {
                // Setting Checked here raises AfterCheck with Action Unknown, which OnAfterCheck
                // ignores, so only this method drives the recursion.
                nd.Checked = isChecked;
                recursiveCheck_All(nd, isChecked);
            }
            TreeNode currNode = tr;
            int flg = 0;
            // Each ancestor is checked only if all its children share the new state, otherwise it
            // is cleared; e.g. checking the last unchecked sibling checks the parent.
            while (currNode.Parent != null)
            {
                currNode = currNode.Parent;
                flg = 0;
                foreach (TreeNode nd in currNode.Nodes)
                    if (nd.Checked == isChecked)
                        flg++;
                if (flg == currNode.Nodes.Count)
                    currNode.Checked = isChecked; //当父节点全部被选中或未全部被选中时执行
                else
                    currNode.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
