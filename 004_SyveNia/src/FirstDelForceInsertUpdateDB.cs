/*
 * Clears matching target rows and then reinserts the whole block. For each row of the data block
 * it deletes the target row with the same primary key values. It then hands the same block to
 * ForceInsertUpdateDB for the insert pass and takes over that pass's log. When a target buffer
 * exists, only rows found in it are deleted, and the buffer is dropped before the insert pass so
 * that pass does not skip rows as already present.
 */
using System.Data;
using LorlaLio.DBAccess;
using ETLWebInterface;


namespace SyveNia
{
    public class FirstDelForceInsertUpdateDB
    {
        DBAccess dbAccessTarget;//目的数据库连接
        CTaskRunInfoStruct curTaskStruct;
        string strErrMsg;
        CNeedSaveDataBlock curDataBlock;
        int updateErrCounrt;
        TreadRunProgress treadRunProgress;
        JugeDataRowInBuffer opJugeBuffer;//比较器
        public TableRunLogInfo curTableRunLogInfo;//记录日志

        /// <summary>
        /// 能强制更新数据库
        /// </summary>
        public FirstDelForceInsertUpdateDB(DBAccess dbAccessTarget, CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock, TreadRunProgress treadRunProgress)
        {
            this.dbAccessTarget = null;
            this.curTaskStruct = new CTaskRunInfoStruct();
            strErrMsg = "";
            this.curDataBlock = null;
            updateErrCounrt = 0;//更新失败数量
            this.treadRunProgress = null;
            opJugeBuffer = null;
            curTableRunLogInfo = null;

            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.dbAccessTarget = dbAccessTarget;
            this.treadRunProgress = treadRunProgress;

            // The comparer is built only when a snapshot of target rows is loaded; without it
            // NeedConditionOp treats every row as needing deletion.
            if (curDataBlock.dtTargetDBBuffer != null)
            {
                opJugeBuffer = new JugeDataRowInBuffer(dbAccessTarget, curDataBlock, null);
            }
    
        }
        public void BeginExecute()
        {
                        string strDelSql = "";
            foreach (DataRow curRow in curDataBlock.dtDataBlock.Rows)
            {
                // A stop request returns before the insert pass runs, leaving curTableRunLogInfo
                // null.
                if (curTaskStruct.curRunState.ForceStop)
                {
                    return;
                }
                if (NeedConditionOp(curRow))
                {
                    //删除目的表中的对应数据行
                    strDelSql = GetDelSqlStr(curRow);
                    dbAccessTarget.ExecSql(strDelSql);
                }
            }
            //清除数据之后就不再需要缓冲了
            if (opJugeBuffer != null)
            {
                // Clearing the buffer keeps the ForceInsertUpdateDB constructor from building its
                // own comparer, which would otherwise find the just-deleted rows in the stale
                // buffer and skip them.
                curDataBlock.dtTargetDBBuffer = null;
            }
            ForceInsertUpdateDB curOp = new ForceInsertUpdateDB(dbAccessTarget,
                curTaskStruct, curDataBlock,treadRunProgress);
            curOp.BeginExecute();
            // The log built by the insert pass becomes this object's log; the delete statements
            // are not counted in it.
            curTableRunLogInfo = curOp.curTableRunLogInfo;
        }

        /// <summary>
        /// 生成删除SQL语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        private string GetDelSqlStr(DataRow curRow)
        {
            string strSql = "";
            GetRowQueryCondition curQueryCondtion = new GetRowQueryCondition(curRow, curDataBlock.targetTablePrimaryInfo);
            string primaryCondition = curQueryCondtion.GetPrimaryQueryConditon();

            // The condition comes from GetRowQueryCondition; e.g. a key ID with value 5 and no
            // quote marks gives "Delete from  T where ID=5".
            strSql = "Delete from  " + curDataBlock.strTargetTableName  + " where " + primaryCondition;
            return strSql;



        }
        /// <summary>
        /// 是否需要继续删除数据行
        /// </summary>
        /// <param name="rowJuge"></param>
        /// <returns></returns>
        private bool NeedConditionOp(DataRow rowJuge)
        {
            // Here a row found in the buffer returns true, because only rows already in the target
            // have something to delete; without a buffer every row is deleted by key.
            if (this.opJugeBuffer == null)
                return true;
            bool isExsit = opJugeBuffer.JugeDataRowIsExsit(rowJuge);
            if (isExsit)
            {
                return true;
            }
            return false;
        }



    }
}
