/*
 * Copies data between two databases. Each SQL statement named in an SQL list file is run on the
 * source to fill a DataTable, which is then written to the target under a table name parsed from
 * that SQL. The constructors load the list and parameter substitution for the source database
 * kind. Begin opens a main progress form plus a child form beneath it and starts a
 * BackgroundWorker whose DoWork calls Run, and the completion handler closes both forms and clears
 * IsRuning. Counts and per-table lines are gathered in InfoMsg, failures in ErrMsg.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    public class OpDataMoveClass
    {
        /// <summary>
        /// 原始数据库链接
        /// </summary>
        private DBAccess source_db;
        /// <summary>
        /// 目标数据库链接
        /// </summary>
        private DBAccess target_db;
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
        /// Second progress form shown under the main one; Run sets its title for each table and
        /// hands it to target_db.curProgressForm, and RunWorkerCompleted closes it.
        /// </summary>
        ProgressForm form_sendProgress_Child;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OpDataMoveClass(DBAccess opSourceDB, DBAccess opTargetDB, string SqlListFilePath)
        {
            source_db = null;
            target_db = null;
            this.SqlListFilePath = "";
            OpSqlFiles = null;
            OpSqlParams = null;
            EndThread = true;
            ErrMsg = "";

            bw = null;
            public_params = null;

            InfoMsg = "";
            IsRuning = false;

            source_db = opSourceDB;
            target_db = opTargetDB;
            // Exceptions are switched off on the source; Run checks GetDataTable's boolean result
            // and reads source_db.ErrMsg for the message.
            opSourceDB.NeedThrowException = false;
            this.SqlListFilePath = SqlListFilePath;
            // The target is set to ForceUpdate before the file check, so the setting applies even
            // if construction stops early.
            opTargetDB.CurUpdateType = UpdateTableType.ForceUpdate;
            // A missing file shows a message box and leaves bw null, which Begin turns into an
            // ErrMsg without starting the worker.
            if (!System.IO.File.Exists(SqlListFilePath))
            {
                MessageBox.Show("文件不存在，路径为：" + SqlListFilePath);
                return;
            }

            // Both the statement list and the parameter substitution use the source's database
            // kind, since the statements run on the source.
            OpSqlFiles = new OPSQLFile(SqlListFilePath, opSourceDB.curDBKind);
            OpSqlParams = new SQLParameReplaceClass(SqlListFilePath, opSourceDB.curDBKind);

            bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OpDataMoveClass(DBAccess opSourceDB, DBAccess opTargetDB, string SqlListFilePath, Hashtable publicParams)
        {
            source_db = null;
            target_db = null;
            this.SqlListFilePath = "";
            OpSqlFiles = null;
            OpSqlParams = null;
            EndThread = true;
            ErrMsg = "";
            bw = null;
            public_params = null;
            InfoMsg = "";
            IsRuning = false;
            
            source_db = opSourceDB;
            target_db = opTargetDB;
            this.public_params = publicParams;
            opSourceDB.NeedThrowException = false;
            this.SqlListFilePath = SqlListFilePath;
            opTargetDB.CurUpdateType = UpdateTableType.ForceUpdate;


            if (!System.IO.File.Exists(SqlListFilePath))
            {
                MessageBox.Show("文件不存在，路径为：" + SqlListFilePath);
                return;
            }
            OpSqlFiles = new OPSQLFile(SqlListFilePath, opSourceDB.curDBKind);
            OpSqlParams = new SQLParameReplaceClass(SqlListFilePath, opSourceDB.curDBKind);
            // Gives OPSQL in Run access to the caller's public parameters.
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
            // The child form is closed here as well; both null checks allow for forms that were
            // never created.
            if (form_sendProgress_Child != null)
            {
                form_sendProgress_Child.Close();
                form_sendProgress_Child.Dispose();
            }
            if (e.Error != null)
            {
                ErrMsg += "\n" + e.Error.Message;
            }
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
            this.form_sendProgress = new ProgressForm("正在初始化...");
            this.form_sendProgress.TopMost = true;
            this.form_sendProgress.Show();
            this.form_sendProgress.Refresh();

            IsRuning = true;

            form_sendProgress_Child = new ProgressForm("正在更新至本地库...");
            form_sendProgress_Child.TopMost = true;
            // Manual positioning places the child form at the main form's left edge, one pixel
            // below its bottom edge, with its picture hidden.
            form_sendProgress_Child.StartPosition = FormStartPosition.Manual;
            form_sendProgress_Child.Left = form_sendProgress.Left;
            form_sendProgress_Child.Top = form_sendProgress.Top + form_sendProgress.Height + 1;
            form_sendProgress_Child.picture_Cur.Visible = false;
            form_sendProgress_Child.Show();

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
            if (!EndThread)
            {
                return false;
            }

            string strName = "";
            string strSQL = "";
            this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTotalNum, OpSqlFiles.curSet.Tables["SQLList"].Rows.Count);
            this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.ModifyMaxValue, OpSqlFiles.curSet.Tables["SQLList"].Rows.Count);
            // TableCount starts at -1 so it is the zero-based index of the current table; with
            // three entries it ends at 2 and the summary reports 3.
            int TableCount = -1;
            int SuccCount = 0;
            int ErrCount = 0;
            int UpdateCount = 0;
            DataTable curDataTable;
            foreach (DataRow dr in OpSqlFiles.curSet.Tables["SQLList"].Rows)
            {
                TableCount++;

                strName = dr["Name"].ToString();
                strSQL = OpSqlFiles.GetSpecSQL(strName);
                strSQL = OpSqlParams.OPSQL(strSQL, null);


                curDataTable = new DataTable();


                //开始加载
                this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetCurValue, TableCount);
                this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "下在下发[" + strName + "]数据...");
                // A failed load counts as an error, and continue skips the update, so that table
                // is never written to the target.
                if (!source_db.GetDataTable(strSQL, ref curDataTable))
                {
                    ErrMsg += "\n加载标识为" + strName + "的数据出错。\n     SQL：" + strSQL + "\n     错误：" + source_db.ErrMsg;
                    ErrCount++;
                    this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetErrNum,   ErrCount);
                    continue;
                }
                else
                {
                    this.form_sendProgress_Child.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "下在更新[" + strName + "]数据至本地库...");
                    // The per-table line records how many rows were loaded, before the update is
                    // attempted.
                    this.InfoMsg += "\n" + strName + "(" + curDataTable.Rows.Count + "条)";

                   //定下唯读写时的表名
                    curDataTable.TableName = GetSourceTableName_OpHandleLib(strSQL);
                    // Rows are added to the total when loaded, so a table whose update then fails
                    // still counts toward the summary's data volume.
                    UpdateCount += curDataTable.Rows.Count;
                    // Set on every pass, just before each update, together with the child form
                    // used for this table.
                    target_db.NeedThrowException = false;
                    target_db.curProgressForm = form_sendProgress_Child;
                    // An update failure counts one error and a success counts one success, so each
                    // loaded table adds to exactly one of the two counters.
                    if (!target_db.UpdateDateTable(curDataTable, ""))
                    {
                        ErrMsg += "\n更新标识为" + strName + "的数据出错。\n     SQL：" + strSQL + "\n     错误：" + target_db.ErrMsg;
                        ErrCount++;
                        this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetErrNum, ErrCount);
                    }
                    else
                    {
                        SuccCount++;
                        this.form_sendProgress.ModifyProgress(ProgressForm.OPProgressKind.SetSucNum, SuccCount);
                    }

                    // The child title is reset while the next table is loaded from the source.
                    this.form_sendProgress_Child.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在准备数据....");
                }
            }
            // The summary of tables, rows and failed tables is placed before the per-table lines.
            this.InfoMsg = "共下发表：" + (TableCount + 1).ToString() + "张;\n总计数据量：" + UpdateCount.ToString() + "条;\n下发错误表：" + ErrCount.ToString() + "张\n-----------------------" + InfoMsg;
            return true;
        }

        /// <summary>
        /// 获取源表
        /// </summary>
        private string GetSourceTableName_OpHandleLib(string Sqlstr)
        {
            string GetStr = "";
            int Index = Sqlstr.IndexOf(" from ", StringComparison.CurrentCultureIgnoreCase);
            // Index + 5 skips " from" and keeps the following space, which the Trim below removes.
            GetStr = Sqlstr.Substring(Index + 5);

            Index = GetStr.IndexOf(" where ", StringComparison.CurrentCultureIgnoreCase);
            if (Index > 0)
            {
                GetStr = GetStr.Substring(0, Index).Trim();
                if (GetStr.IndexOf(",") > 0)
                {
                    GetStr = GetStr.Substring(0, GetStr.IndexOf(",")).Trim();
                }
            }

            return GetStr;
        }
    }
}
