/*
 * Holds a task's database operation settings, read from the first row of a configuration
 * DataTable. The constructor sets defaults, then InitBaseInfo overwrites every field except
 * EnThread and ScreenDataOp, which keep their defaults. The table must have at least one row.
 */
using System.Data;
using ETLWebInterface;

namespace SyveNia
{
    public class CDBOpType
    {
        public int PageCount;
        public int BlobPageCount;
        public bool EnThread;
        public int ThreadCount;
        public DBUpdateType UpdateModel;
        public bool AutoCreateTable;
        public int TransComitCount;
        public int TableErrLogLimite;
        public ScreenDelDataOp ScreenDataOp;
        public CDBOpType(DataTable dtETL_TaskDBOpConfig)
        {
            PageCount = 0;
            BlobPageCount = 0;
            EnThread = true;
            ThreadCount = 1;
            UpdateModel = DBUpdateType.ForceInsert;
            AutoCreateTable = true;
            TransComitCount = 10000;
            TableErrLogLimite = 100;
            ScreenDataOp = ScreenDelDataOp.WriteLog;
            InitBaseInfo(dtETL_TaskDBOpConfig);
        }
        /// <summary>
        /// 根据数据库配置表，把读取的数据写到对象属性中
        /// </summary>
        /// <param name="dtETL_TaskDBOpConfig">从数据库读取的表</param>
        private void InitBaseInfo(DataTable dtETL_TaskDBOpConfig)
        {
            string strValue = "";
            // HDBPageCount, HRecordTranCount and HDBOpType have no fallback, so empty or
            // non-numeric text makes int.Parse throw.
            PageCount = int.Parse(dtETL_TaskDBOpConfig.Rows[0]["HDBPageCount"].ToString());
            strValue = dtETL_TaskDBOpConfig.Rows[0]["HBlobPageCount"].ToString();
            // An empty HBlobPageCount falls back to 10.
            if (string.IsNullOrEmpty(strValue))
            {
                strValue = "10";
            }
            BlobPageCount = int.Parse(strValue);
            // HEnUseThreadCount is read only when HEnUseThread is exactly "1"; any other value
            // gives one thread.
            if (dtETL_TaskDBOpConfig.Rows[0]["HEnUseThread"].ToString() == 1.ToString())
            {
                ThreadCount = int.Parse(dtETL_TaskDBOpConfig.Rows[0]["HEnUseThreadCount"].ToString());
            }
            else
            {
                ThreadCount = 1;
            }
            TransComitCount = int.Parse(dtETL_TaskDBOpConfig.Rows[0]["HRecordTranCount"].ToString());
            // The number is cast to DBUpdateType unchecked, so a value matching no member is still
            // stored.
            UpdateModel = (DBUpdateType)int.Parse(dtETL_TaskDBOpConfig.Rows[0]["HDBOpType"].ToString());
            // Auto-create is on only when H_AutoCreateTable is exactly "1".
            if (dtETL_TaskDBOpConfig.Rows[0]["H_AutoCreateTable"].ToString() == 1.ToString())
            {
                AutoCreateTable = true;
            }
            else
            {
                AutoCreateTable = false;

            }
            //如果是空字符串，暂时指向10万
            strValue = dtETL_TaskDBOpConfig.Rows[0]["HERRRecordLogLimite"].ToString();
            if (string.IsNullOrEmpty(strValue))
            {
                strValue = "100000";
            }
            TableErrLogLimite = int.Parse(strValue);
            strValue = dtETL_TaskDBOpConfig.Rows[0]["HERRRecordLogLimite"].ToString();
            if (string.IsNullOrEmpty(strValue))
            {
                strValue = "100000";
            }
        }
    }
}
