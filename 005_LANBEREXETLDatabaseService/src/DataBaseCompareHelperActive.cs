/*
 * Compares a source and a destination database table by table and returns a six-column DataTable
 * with one row for each source table found. The public parameterless GetTableComparer reads the
 * two DBAccess handles given to the two-argument constructor and the TableNames, HeadOrEnd and
 * RuleContent properties, so all of them must be set before it is called. RuleContent becomes
 * either a prefix or a suffix depending on HeadOrEnd, and each destination name is the source name
 * wrapped in it. Table and column metadata for both sides come from DataBaseSystemHelper, and the
 * match state depends on whether the mapped table and each source column exist in the destination.
 */
using System.Collections.Generic;
using System.Data;
using LorlaLio.DBAccess;

namespace LANBEREX.ETLDatabaseService
{
    /// <summary>
    /// 数据库比对辅助类
    /// </summary>
    public class DataBaseCompareHelperActive
    {
        /// <summary>
        /// Source and destination handles; only the two-argument constructor sets them, so the
        /// parameterless constructor leaves both null.
        /// </summary>
        private DBAccess m_SourDBA;
        private DBAccess m_DestDBA;
        /// <summary>
        /// 要比对的数据表的名称
        /// </summary>
        public List<string> TableNames
        {
            get { return m_TableNames; }
            set { m_TableNames = value; }
        }
        private List<string> m_TableNames;
        /// <summary>
        /// 表名的前缀和后缀
        /// </summary>
        public HeadOrEnd HeadOrEnd
        {
            get { return m_HeadOrEnd; }
            set { m_HeadOrEnd = value; }
        }
        private HeadOrEnd m_HeadOrEnd;

        /// <summary>
        /// Text that is added to each source table name to form the destination name; HeadOrEnd
        /// decides whether it goes in front, at the end, or is ignored, and null counts as empty.
        /// </summary>
        public string RuleContent
        {
            get { return m_RuleContent; }
            set { m_RuleContent = value; }
        }
        private string m_RuleContent;

        public DataBaseCompareHelperActive()
        {
            // With No, names are compared unchanged until HeadOrEnd is set.
            m_HeadOrEnd = HeadOrEnd.No;
        }

        public DataBaseCompareHelperActive(DBAccess sourDBA, DBAccess destDBA)
        {
            m_HeadOrEnd = HeadOrEnd.No;
            m_SourDBA = sourDBA;
            m_DestDBA = destDBA;
        }

        /// <summary>
        /// 获得源数据库和目标数据库的表对比表
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableComparer()
        {
            // Passes the current property values; TableNames is used by ConvertAll in the worker,
            // so it must not be null.
            return GetTableComparer(m_SourDBA, m_DestDBA, TableNames, this.HeadOrEnd,this.RuleContent);
        }

        /// <summary>
        /// 获得数据库对比表的表结构（）
        /// </summary>
        /// <returns></returns>
        private static DataTable CreateTableCompareDataTable()
        {
            // Fixed result layout; both branches of the worker fill all six columns for each row.
            DataTable datatable = new DataTable();
            datatable.Columns.Add("SOURCETABLENAME", typeof(string));
            datatable.Columns.Add("SOURCETABLETITLE", typeof(string));
            datatable.Columns.Add("TARGETTABLENAME", typeof(string));
            datatable.Columns.Add("TARGETTABLETITLE", typeof(string));
            datatable.Columns.Add("MATCHSTATE", typeof(string));
            datatable.Columns.Add("MATCHREMARK", typeof(string));
            return datatable;
        }

        /// <summary>
        /// 获得源数据库和目标数据库的表对比表
        /// </summary>
        /// <param name="sourDBA"></param>
        /// <param name="destDBA"></param>
        /// <param name="tables"></param>
        /// <returns></returns>
        private static DataTable GetTableComparer(DBAccess sourDBA, DBAccess destDBA, List<string> tables, HeadOrEnd headorend, string rule_content)
        {
            // Null becomes empty so the prefix or suffix adds nothing to the names.
            if (rule_content == null)
            {
                rule_content = string.Empty;
            }
            string prefix = string.Empty;//前缀
            string suffix = string.Empty;//后缀
            // Example: Head with "T_" maps ORDERS to T_ORDERS, End with "_BAK" maps ORDERS to
            // ORDERS_BAK, and No or any other value keeps ORDERS.
            switch (headorend)
            {
                case HeadOrEnd.No:
                    break;
                case HeadOrEnd.Head:
                    prefix = rule_content;
                    break;
                case HeadOrEnd.End:
                    suffix = rule_content;
                    break;
                default:
                    break;
            }
            string tableNames = DataBasesCommon.GetTableName(tables);
            DataTable datatableSour = CreateTableCompareDataTable();
            //获得源数据库中的表 以及字段
            DataTable dtSourTable = DataBaseSystemHelper.GetFilterTable(sourDBA, tableNames);
            DataTable dtSourField = DataBaseSystemHelper.GetFilterField(sourDBA, tables);
            // Destination names are built from the requested list with the same mapping used in
            // the lookups below, so metadata is fetched only for the expected target tables.
            List<string> destTables = tables.ConvertAll(t => prefix + t + suffix);
            DataTable dtDestTable = DataBaseSystemHelper.GetFilterTable(destDBA, DataBasesCommon.GetTableName(destTables));
            DataTable dtDestField = DataBaseSystemHelper.GetFilterField(destDBA, destTables);
            // Rows come only from tables the source metadata returned, in its order; requested
            // names missing from the source produce no row.
            foreach (DataRow dr in dtSourTable.Rows)
            {
                // The table counts as present when destination metadata has a TABLENAME equal to
                // the mapped name.
                if ((dtDestTable.Select("TABLENAME='" + prefix + dr["TABLENAME"] + suffix + "'")).Length > 0)
                {
                    // Stays true unless a source column has no same-named column in the mapped
                    // destination table; extra destination columns do not matter, and a source
                    // table with no column rows stays AllMatch.
                    bool fieldmatch = true;
                    DataRow[] drsource =  dtSourField.Select("TABLENAME='" + dr["TABLENAME"] + "'");
                    foreach (DataRow drfield in drsource)
                    {
                        DataRow[] drdest=  dtDestField.Select("TABLENAME = '"+ prefix + dr["TABLENAME"] + suffix +"'  and name ='"+drfield["name"]+"'");
                        if (drdest.Length ==0)
                        {
                            //字段名不匹配
                            fieldmatch = false;
                            // One missing column is enough for PartialMatch, so the remaining
                            // columns are not checked.
                            break;
                        }
                    }
                    DataRow drDataDatabase = datatableSour.NewRow();
                    drDataDatabase["SOURCETABLENAME"] = dr["TABLENAME"].ToString();
                    drDataDatabase["SOURCETABLETITLE"] = dr["TABLEMC"].ToString();
                    // The enclosing check guarantees at least one matching row, so index 0 exists
                    // here.
                    drDataDatabase["TARGETTABLENAME"] =dtDestTable.Select("TABLENAME='" + prefix + dr["TABLENAME"] + suffix + "'")[0]["TABLENAME"].ToString();
                    drDataDatabase["TARGETTABLETITLE"] = dtDestTable.Select("TABLENAME='" + prefix + dr["TABLENAME"] + suffix + "'")[0]["TABLEMC"].ToString();

                    if (fieldmatch)
                    {
                        drDataDatabase["MATCHSTATE"] = TableMatchState.AllMatch;
                    }
                    else
                    {
                        drDataDatabase["MATCHSTATE"] = TableMatchState.PartialMatch;
                    }
                    drDataDatabase["MATCHREMARK"] = "";
                    datatableSour.Rows.Add(drDataDatabase);
                }
                else
                {
                    // No mapped table in the destination: target name and title are left empty and
                    // the state is UnMathch.
                    DataRow drDataDatabase = datatableSour.NewRow();
                    drDataDatabase["SOURCETABLENAME"] = dr["TABLENAME"].ToString();
                    drDataDatabase["SOURCETABLETITLE"] = dr["TABLEMC"].ToString();
                    drDataDatabase["TARGETTABLENAME"] = "";
                    drDataDatabase["TARGETTABLETITLE"] = "";
                    drDataDatabase["MATCHSTATE"] = TableMatchState.UnMathch;
                    drDataDatabase["MATCHREMARK"] = "";
                    datatableSour.Rows.Add(drDataDatabase);
                }
            }
            return datatableSour;
        }
    }
}
