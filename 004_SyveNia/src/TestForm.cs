/*
 * A test form that runs two database queries through the DBAccess passed to its constructor. The
 * log button, and button1, which the designer wires to the same handler, ask TaskRunLogQuery for
 * data of table dk_hta and show it in the grid. The reverse button reads field conditions for
 * dk_hta, packs them into a TableScreenCondition and asks CDataScreeningQuery for the reverse
 * screening SQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldeZa;
using LorlaLio.DBAccess;
using System.Runtime.CompilerServices;
using ETLWebInterface;

namespace SyveNia
{
    public partial class TestForm : Form
    {
        private DBAccess opDB;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TestForm(DBAccess opDB)
        {
            this.opDB = null;
            InitializeComponent();
            this.opDB = opDB;
        }

        private void btnLogQuery_Click(object sender, EventArgs e)
        {
            TaskRunLogQuery opTaskLog = new TaskRunLogQuery(opDB, "SJKF_YFDK_KYKXGS");
            // The arguments 0 and 100 are passed as given, and the returned DataTable is bound
            // directly to the grid.
            DataTable dtData = opTaskLog.GetSourceDBErrData("dk_hta", 0, 100);
            dataGridView.DataSource = dtData;
            return;
        }

        private void btnResverQuery_Click(object sender, EventArgs e)
        {
            string strTableName = "dk_hta";
            string strSql = "  select zddm,ysf,csz,lyze from ALL_TAB_COLUMS where TableName='" +
                            strTableName + "'";
            DataTable dtZdlb = opDB.GetDataTable(strSql);

            TableScreenCondition curCondition = new TableScreenCondition();
            curCondition.TableName = strTableName;

            // Each result row becomes one FieldCondition: the lyze column fills LJYS, and ZKH and
            // YKH are set to false for every field.
            foreach (DataRow temp in dtZdlb.Rows)
            {
                FieldCondition curfieldCondition = new FieldCondition();
                curfieldCondition.ZDDM = temp["zddm"].ToString();
                curfieldCondition.YSF = temp["ysf"].ToString();
                curfieldCondition.CSZ = temp["csz"].ToString();
                curfieldCondition.LJYS = temp["lyze"].ToString();
                curfieldCondition.ZKH = false;
                curfieldCondition.YKH = false;
                curCondition.FieldConditionList.Add(curfieldCondition);
            }
            CDataScreeningQuery opScreenQuery = new CDataScreeningQuery(opDB, curCondition);
            string reverseScreeningQuerySql = opScreenQuery.GetReverseScreeningQuerySql();
        }
    }
}
