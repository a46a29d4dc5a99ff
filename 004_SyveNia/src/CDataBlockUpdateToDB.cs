/*
 * Saves one data block to the target database with a writer chosen for the block, then writes back
 * source-side changes and records the table's run log. A block marked NewCreateTable goes straight
 * to ForceInsertUpdateDB. Otherwise the task's configured DBUpdateType picks one of four writers,
 * each built from the same target connection, task struct, block and thread progress. After its
 * BeginExecute, each writer's curTableRunLogInfo is read back. Pending changes in the block's
 * source DataTable, such as per-row sync marks, are then saved through a new source connection
 * inside a transaction. Finally the log is stamped and written, and row errors can lower the
 * table's result.
 */
using System;
using ETLWebInterface;
using LorlaLio.DBAccess;

namespace SyveNia
{
    public class CDataBlockUpdateToDB
    {
        private CTaskRunInfoStruct curTaskStruct; //当前任务配置信息
        private String strErrMsg;  //执行的错误消息
        private CNeedSaveDataBlock curDataBlock; //当前的数据对象
        private DBAccess dbAccessTarget; //当前目标数据库对象
        private TreadRunProgress treadRunProgress; //当前线程信息

        public CDataBlockUpdateToDB(CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock, DBAccess dbAccessTarget, TreadRunProgress treadRunProgress)
        {
            // Each field is reset to a default and then assigned from the arguments, so a null
            // argument leaves that field null.
            this.curTaskStruct = new CTaskRunInfoStruct();
            this.strErrMsg = "";
            this.curDataBlock = null;
            this.dbAccessTarget = null;
            this.treadRunProgress = null;

            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.dbAccessTarget = dbAccessTarget;
            this.treadRunProgress = treadRunProgress;
        }

        /// <summary>
        /// 开始存储数据到数据库 的过程
        /// </summary>
        public void BeginExecute()
        {
            // Stays null when the update type matches no case in the switch; the table log and the
            // error check below are then skipped.
            TableRunLogInfo curTableRunLogInfo = null;
            // A newly created table ignores the configured update type and always goes through
            // forced insert.
            if (curDataBlock.NewCreateTable)
            {
                ForceInsertUpdateDB forceInsertUpdoteDB = new ForceInsertUpdateDB(dbAccessTarget, this.curTaskStruct, curDataBlock, treadRunProgress);
                forceInsertUpdoteDB.BeginExecute();
                curTableRunLogInfo = forceInsertUpdoteDB.curTableRunLogInfo;
            }
            else
            {
                switch (curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType)
                {
                    case DBUpdateType.ETLDataSetNormal: //使用数据集合保存更新
                        DataSetUpdateDB updateDB = new DataSetUpdateDB(dbAccessTarget, this.curTaskStruct, curDataBlock, treadRunProgress);
                        updateDB.BeginExecute();
                        curTableRunLogInfo = updateDB.curTableRunLogInfo;
                        break;
                    case DBUpdateType.ParseSQLNormal: //使用Sql执行 语句进行保存更新
                        SqlUpdateDB sqlUpdate = new SqlUpdateDB(dbAccessTarget, this.curTaskStruct, curDataBlock, treadRunProgress);
                        sqlUpdate.BeginExecute();
                        curTableRunLogInfo = sqlUpdate.curTableRunLogInfo;
                        break;
                    case DBUpdateType.ForceInsert: //强制插入到数据表中去
                        ForceInsertUpdateDB forceInsertUpdotDB = new ForceInsertUpdateDB(dbAccessTarget, this.curTaskStruct, curDataBlock, treadRunProgress);
                        forceInsertUpdotDB.BeginExecute();
                        curTableRunLogInfo = forceInsertUpdotDB.curTableRunLogInfo;
                        break;
                    case DBUpdateType.DeleteAndInsert: //先清空数据再插入的方式
                        FirstDelForceInsertUpdateDB forceInsertDelUpdate = new FirstDelForceInsertUpdateDB(dbAccessTarget, this.curTaskStruct, curDataBlock, treadRunProgress);
                        forceInsertDelUpdate.BeginExecute();
                        curTableRunLogInfo = forceInsertDelUpdate.curTableRunLogInfo;
                        break;

                }
            }


            //再回写DataSet非常重要
            if (curDataBlock.dtSoureData.GetChanges() != null)
            {
                //开启新的连接
                DBAccess newDBObject = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);
                // The connection is built from the source database's kind and connection string,
                // not the target's, because dtSoureData holds source rows.
                newDBObject.BeginTransaction();
                //关闭异常抛出，如果出错，要利用逻辑层进行处理
                newDBObject.NeedThrowException = false;
                // The block's strSql serves as the select text for saving dtSoureData. A false
                // result is only logged with the connection's ErrMsg, and the commit below runs
                // either way.
                if (!newDBObject.UpdateDateTable(curDataBlock.dtSoureData, curDataBlock.strSql))
                {
                    //更新标记信息
                    curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "回写增量同步信息失败！"+newDBObject.ErrMsg);
                }
                newDBObject.Commit();
            }

            //最后将日志记录到数据库中
            if (curTableRunLogInfo != null)
            {
                // EndTime is local time as text, year-month-day and 24-hour clock, matching the
                // BeginTime format the writers set.
                curTableRunLogInfo.EndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                this.curTaskStruct.logInfo.WriteTableLoge(curTableRunLogInfo);

                //查看是否又出错的记录
                if (curTableRunLogInfo.curUpdateTotal.OpErrCount > 0)
                {
                    //调用错误方法记录标识信息内容
                    TableMapping tableMapping = this.curTaskStruct.GetSpecTableMappingConfig(this.curDataBlock.strTableID);
                    // Only a table still marked Success is lowered to PartError, so a worse
                    // result set earlier is kept.
                    if (tableMapping != null && tableMapping.CurTableUpdateLogInfo.CurTableRunResult == TableRunResult.Success)
                    {
                        tableMapping.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.PartError;
                    }
                }

            }

        }
    }
}
