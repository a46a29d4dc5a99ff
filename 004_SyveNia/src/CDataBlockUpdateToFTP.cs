/*
 * Stamps a data block with the current time, serializes it with
 * SerializeDataBlock.SerializeBinary, compresses the bytes and uploads them as one new file to the
 * FTP target named in the task configuration. The caller passes the task, the block and a progress
 * object to the constructor, then calls BeginExecute. The progress counters record rows handled,
 * rows uploaded and failed uploads.
 */
using System;
using TeldeZa;
using System.Windows.Forms;
using LANBEREX.ETLDatabaseService;
using ETLWebInterface;

namespace SyveNia
{
    public class CDataBlockUpdateToFTP
    {
        /// <summary>
        /// 当前任务所有信息放到一个结构类集合中保存
        /// </summary>
        private CTaskRunInfoStruct curTaskStruct;

        /// <summary>
        /// 处理时发生的错误信息
        /// </summary>
        private string strErrMsg;

        /// <summary>
        /// 存储当前一个待保存的数据内存块
        /// </summary>
        private CNeedSaveDataBlock curDataBlock;

        /// <summary>
        /// 存储当前任务运行的进度状态
        /// </summary>
        private ETLWebInterface.TreadRunProgress treadRunProgress;

        /// <summary>
        /// The three fields are first set to defaults and then to the arguments, so the arguments
        /// win. Nothing here checks for null, and BeginExecute reads all three.
        /// </summary>
        public CDataBlockUpdateToFTP(CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock, ETLWebInterface.TreadRunProgress treadRunProgress)
        {
            this.curTaskStruct = new CTaskRunInfoStruct();
            this.strErrMsg = "";
            this.curDataBlock = null;
            this.treadRunProgress = null;

            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.treadRunProgress = treadRunProgress;
        }

        /// <summary>
        /// 开始进行同步操作
        /// </summary>
        public void BeginExecute()
        {
            //记录内存块创建时间
            this.curDataBlock.DataBlockCreateTime = DateTime.Now;

            //序列化数据块
            Byte[] byteArray = SerializeDataBlock.SerializeBinary(this.curDataBlock);

            //压缩数据
            byte[] compressData = MyMethod.CompressBytes(byteArray);

            //修改为最新进行计算
            this.treadRunProgress.OpRowCount += this.curDataBlock.dtDataBlock.Rows.Count;

            #region 根据设定的参数 写入到FTP

            string strUserName = this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.UserName;
            string strServer = this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.IP;
            string strPort = this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.Port.ToString();
            string strFtpPath = this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.Path;
            string strPassWord = this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.UserPwd;
            //目标文件和路径
            string strUrlFilSave = MyMethod.GetGUID() + ".ods";
            // The current day as yyyyMMdd goes to UploadFile together with a new ".ods" file name
            // built from MyMethod.GetGUID().
            string strNowDay = DateTime.Now.ToString("yyyyMMdd");
            try
            {
                // Any exception from the upload is caught below, so a failed block is counted and
                // logged rather than stopping the caller.
                FileHandle.UploadFile(compressData, strUrlFilSave, strNowDay, strServer, strPort, strUserName, strPassWord);
                // Reached only when UploadFile returns. OpInsertCount therefore counts uploaded
                // rows, while OpRowCount above has already been raised whether or not the upload
                // succeeds.
                this.treadRunProgress.OpInsertCount += this.curDataBlock.dtDataBlock.Rows.Count;
            }
            catch (Exception ex)
            {
                // One error is counted per failed block, not per row, and the exception message
                // goes to the task log as FtpServerError.
                this.treadRunProgress.OpErrCount++;

                this.curTaskStruct.logInfo.WriteLog(ExecErrType.FtpServerError, ex.Message);
            }

            #endregion

        }


    }
}
