/*
 * Executes, one after another, the SQL statements listed in an SQL list file against a single
 * database, on a BackgroundWorker, while a progress form shows counts. The constructors load the
 * list through OPSQLFile and the parameter substitution through SQLParameReplaceClass, both
 * reading the same file for the database kind. Begin shows the form, sets IsRuning and starts the
 * worker, whose DoWork calls Run. Run tallies successes, errors and affected rows into InfoMsg and
 * ErrMsg, and the completion handler closes the form and clears IsRuning, so callers poll IsRuning
 * before reading the messages.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    public class OpDataHandleClass
    {
        /// <summary>
        /// 原始数据库链接
        /// </summary>
        private DBAccess source_db;
        /// <summary>
        /// sql文件名
        /// </summary>
        private string SqlListFilePath;
        /// <summary>
        /// SQL列表
        /// </summary>
        private OPSQLFile OpSqlFiles;
        /// <summary>
        /// Sql操作类
        /// </summary>
        private SQLParameReplaceClass OpSqlParams;
        /// <summary>
        /// 支持终止
        /// </summary>
        private bool EndThread = true;
        /// <summary>
        /// 异步执行时发生的错误信息
        /// </summary>
        public string ErrMsg = "";
        /// <summary>
        /// 线程
        /// </summary>
        private System.ComponentModel.BackgroundWorker bw;

        private Hashtable public_params = null;

        /// <summary>
        /// 执行结果
        /// </summary>
        public string InfoMsg = "";

        /// <summary>
        /// 正在执行的信息
        /// </summary>
        public bool IsRuning = false;
        /// <summary>
        /// 执行进度条
        /// </summary>
        private ProgressForm form_sendProgress;


        /// <summary>
        /// 构造函数
        /// </summary>
        public OpDataHandleClass(DBAccess opTargetDB, string SqlListFilePath)
        {
            source_db = null;
            this.SqlListFilePath = "";
            OpSqlFiles = null;
            OpSqlParams = null;
            EndThread = true;
            ErrMsg = "";

            bw = null;
            public_params = null;

            InfoMsg = "";
            IsRuning = false;

            source_db = opTargetDB;
            this.SqlListFilePath = SqlListFilePath;
            // Switches the database to ForceUpdate before anything else, so the setting applies
            // even when the file check below fails.
            opTargetDB.CurUpdateType = UpdateTableType.ForceUpdate;
            // On a missing file the message box is shown and construction stops with bw still
            // null; Begin checks bw for null and reports the same message through ErrMsg instead
            // of running.
            if (!System.IO.File.Exists(SqlListFilePath))
            {
                MessageBox.Show("文件不存在，路径为：" + SqlListFilePath);
                return;
            }

            OpSqlFiles = new OPSQLFile(SqlListFilePath, opTargetDB.curDBKind);
            OpSqlParams = new SQLParameReplaceClass(SqlListFilePath, opTargetDB.curDBKind);

            bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OpDataHandleClass(DBAccess opTargetDB, string SqlListFilePath, Hashtable publicParams)
        {
            source_db = null;
            this.SqlListFilePath = "";
            OpSqlFiles = null;
            OpSqlParams = null;
            EndThread = true;
            ErrMsg = "";
            bw = null;
            public_params = null;
            InfoMsg = "";
            IsRuning = false;
            
            source_db = opTargetDB;
            this.public_params = publicParams;
            this.SqlListFilePath = SqlListFilePath;
            opTargetDB.CurUpdateType = UpdateTableType.ForceUpdate;


            if (!System.IO.File.Exists(SqlListFilePath))
            {
                MessageBox.Show("文件不存在，路径为：" + SqlListFilePath);
                return;
            }
            OpSqlFiles = new OPSQLFile(SqlListFilePath, opTargetDB.curDBKind);
            OpSqlParams = new SQLParameReplaceClass(SqlListFilePath, opTargetDB.curDBKind);
            // Hands the caller's public parameters to the substitution object so OPSQL in Run can
            // use them.
            OpSqlParams.publicParams = publicParams;

            bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (form_sendProgress != null)
            {
                form_sendProgress.Close();
                form_sendProgress.Dispose();
            }
            // An exception thrown inside Run reaches here as e.Error and is appended after the
            // per-statement errors Run already wrote to ErrMsg.
            if (e.Error != null)
            {
                ErrMsg += "\n" + e.Error.Message;
            }
            // Cleared last, after ErrMsg is complete, so a caller polling IsRuning reads the final
            // messages.
            IsRuning = false;
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Begin()
        {
            ErrMsg = "";
            if (bw == null)
            {
                ErrMsg = "文件不存在，路径为：" + SqlListFilePath;
                return;
            }
            // Run writes progress to this form, so it has to exist before the worker starts.
            this.form_sendProgress = new ProgressForm("正在初始化...");
            this.form_sendProgress.TopMost = true;
            this.form_sendProgress.Show();
            this.form_sendProgress.Refresh();

            IsRuning = true;

            bw.RunWorkerAsync();
        }

        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //开始执行
            Run();
        }
        /// <summary>
        /// 运行
        /// </summary>
        public bool Run()
        {
            // Returns false without touching anything when EndThread is false; otherwise Run works
            // through the whole list and returns true even if statements fail, leaving the
            // failures in ErrMsg.
            if (!EndThread)
            {
                return false;
            }

            string strName = "";
            string strSQL = "";
            // Total and maximum are both the row count of the SQLList table, giving one progress
            // step per statement.
            form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTotalNum, OpSqlFiles.curSet.Tables["SQLList"].Rows.Count);
            form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.ModifyMaxValue, OpSqlFiles.curSet.Tables["SQLList"].Rows.Count);
            // TableCount starts at -1 so that after the increment it is the zero-based index used
            // as the progress value; the summary adds 1 back, e.g. three statements end with
            // TableCount 2 and report 3.
            int TableCount = -1;
            int SuccCount = 0;
            int ErrCount = 0;
            int UpdateCount = 0;
            DataTable curDataTable;
            foreach (DataRow dr in OpSqlFiles.curSet.Tables["SQLList"].Rows)
            {
                TableCount++;

                strName = dr["Name"].ToString();
                // Each SQLList row names a statement; its text comes from GetSpecSQL, and OPSQL
                // then substitutes parameters before execution.
                strSQL = OpSqlFiles.GetSpecSQL(strName);
                strSQL = OpSqlParams.OPSQL(strSQL, null);


                curDataTable = new DataTable();


                //开始加载
                this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetCurValue, TableCount);
                this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在执行" + strName + "...");
                Int32 ReturnCount = source_db.ExecSqlReturnCount(strSQL);
                // ExecSqlReturnCount signals failure with -1; the statement is logged with its SQL
                // and the database error, and the loop moves on to the next name.
                if (ReturnCount == -1)
                {
                    InfoMsg += "\n" + strName + "(执行出错，错误： " + source_db.ErrMsg + "\n执行SQL为：" + strSQL + ")";
                    ErrMsg += "\n更新标识为" + strName + "的数据出错。\n     SQL：" + strSQL + "\n     错误：" + source_db.ErrMsg;
                    ErrCount++;
                    form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetErrNum, ErrCount);
                }
                else
                {
                    // Affected-row counts add up across all successful statements into the total
                    // shown in the summary.
                    UpdateCount += ReturnCount;
                    InfoMsg += "\n" + strName + "(受影响记录 " + ReturnCount.ToString() + "条)";
                    SuccCount++;
                    form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetSucNum, SuccCount);
                }

            }
            // The summary of statement, row and error counts is placed before the per-statement
            // lines gathered during the loop.
            InfoMsg = "共执行处理SQL：" + (TableCount + 1).ToString() + "条;\n总影响数据量：" + UpdateCount.ToString() + "条;\n执行错误数：" + ErrCount.ToString() + "条\n-----------------------" + InfoMsg;
            return true;
        }
    }
}
