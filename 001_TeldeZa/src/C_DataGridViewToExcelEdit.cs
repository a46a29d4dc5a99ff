/*
 * Exports the rows of a bound DataGridView or TreeHeadDataGridView to a temporary .xls file, opens
 * that file in an external program, and after the user saves and the file is released, reloads the
 * edited rows into the grid's data source. BeginEdit drives the sequence: PutTableToExcel writes
 * the file and records its write time, ComplieNativeExe starts the editor and waits until
 * dosTimer_Tick manages to rename the file, DetectExcelIsSaveAs compares write times, and
 * RefreshDataGridView rebuilds the table. ExcelFileName, gLastTime and _wbIsTheUsing carry state
 * between these steps, so they must run in that order. RefreshTable tells the caller whether the
 * grid's data was replaced.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel.Design;
using System.Drawing.Printing;
using System.Data.SqlClient;

using LorlaLio.Components;
using LorlaLio.DBAccess;

namespace TeldeZa
{
    /// <summary>
    /// 表格调外部EXCEL编辑,将编辑结果绑给DataGridView
    /// </summary>
    public partial class C_DataGridViewToExcelEdit
    {
        /// <summary>
        /// 绑定的表格控件
        /// </summary>
        private DataGridView MyTable = null;

        /// <summary>
        /// 绑定的表格控件(树型带合并表头)
        /// </summary>
        private TreeHeadDataGridView MyTableZB = null;
        
        /// <summary>
        /// 父窗体
        /// </summary>
        private Form MyForm = null;

        /// <summary>
        /// 进度条
        /// </summary>
        private ProgressForm pfmProgress = null;

        /// <summary>
        /// 转出的Excel文件路径
        /// </summary>
        private string ExcelFileName = "";

        /// <summary>
        /// 已更新表格？指示编辑保存后是否做了更新
        /// </summary>
        public bool RefreshTable = false;

        /// <summary>
        /// 临时文件的命名,如果不写系统将随机生成名称
        /// </summary>
        public string TempFileName = "";

        /// <summary>
        /// 此次转出的Excel文件修改时的最后写入时间
        /// </summary>
        private DateTime gLastTime = DateTime.Now;

        /// <summary>
        /// 检查外部编辑文件是否已释放的定时器
        /// </summary>
        private System.Windows.Forms.Timer dosTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// 外部程序是否仍在使用编辑文件
        /// </summary>
        private bool _wbIsTheUsing = false;

        /// <summary>
        /// 调其它应用程序(如EXCEL)编辑
        /// </summary>
        /// <param name="curGridView">要编辑的表格</param>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="TempFileName">临时文件的命名</param>
        public C_DataGridViewToExcelEdit(DataGridView curGridView,Form ParentForm,string TempFileName)
        {
            // Each constructor sets only one of MyTable or MyTableZB; later methods test MyTable
            // for null to decide which grid to read and update.
            MyTable = curGridView;
            MyForm = ParentForm;
            this.TempFileName = TempFileName;
            dosTimer.Tick += new EventHandler(dosTimer_Tick);
            // The timer is only configured here; ComplieNativeExe enables it once the editor has
            // been started.
            dosTimer.Interval = 500;
        }

        /// <summary>
        /// 调其它应用程序(如EXCEL)编辑(重载)
        /// </summary>
        /// <param name="curGridView">要编辑的表格</param>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="TempFileName">临时文件的命名</param>
        public C_DataGridViewToExcelEdit(TreeHeadDataGridView curGridView, Form ParentForm, string TempFileName)
        {
            MyTableZB = curGridView;
            MyForm = ParentForm;
            this.TempFileName = TempFileName;
            dosTimer.Tick += new EventHandler(dosTimer_Tick);
            dosTimer.Interval = 500;
        }

        /// <summary>
        /// 销毁
        /// </summary>
        ~C_DataGridViewToExcelEdit()
        {
            dosTimer.Enabled = false;
        }
        
        /// <summary>
        /// 区分old/new文件的定时机制,因为某些应用程序反复存文件反复报取消
        /// 这里用定时机制来更改文件名,系统认为已存盘
        /// </summary>
        void dosTimer_Tick(object sender, EventArgs e)
        {
            // The timer is off for the length of this attempt, and only the catch block turns it
            // back on, so each failed attempt schedules exactly one retry 500 ms later.
            dosTimer.Enabled = false; //停止定时器
            //取来临时目录
            string pt = Application.StartupPath + "\\Temp\\";
            // Without TempFileName a fresh GUID name is used as the scratch path on every tick.
            // With one, e.g. "Plan", the scratch path is Temp\Plan_bak.xls, which may be left over
            // from an earlier failed attempt.
            if (string.IsNullOrEmpty(TempFileName))
            {
                pt = pt + MyMethod.GetGUID() + ".xls";
            }
            else
            {
                pt = pt + this.TempFileName + "_bak.xls";
            }

            try
            {
                // A left-over scratch file is deleted if the real file exists, or moved back into
                // place if the real file is missing, so the two moves below start from a known
                // state.
                if (File.Exists(pt))
                {
                    if (File.Exists(ExcelFileName)) File.Delete(pt);
                    else File.Move(pt, ExcelFileName);
                }
                // 移动型重命名,过了这一步系统会认为EXCEL已存盘成功!
                File.Move(ExcelFileName, pt);
                // Moving the file back restores the name that DetectExcelIsSaveAs and
                // RefreshDataGridView read. If the first move throws because the editor still
                // holds the file open, control goes to the catch and nothing is renamed.
                File.Move(pt, ExcelFileName);

                // Clearing this flag is what ends the wait loop in ComplieNativeExe.
                _wbIsTheUsing = false;
            }
            catch (Exception ex)
            {
                string reMess = ex.Message;
                // If the failure came after the first move, the file exists only under the scratch
                // name. Moving it back keeps ExcelFileName valid for the next attempt, and an
                // error here is ignored so the retry is still scheduled.
                if (!File.Exists(ExcelFileName) && File.Exists(pt))
                {
                    try { File.Move(pt, ExcelFileName); }
                    catch (Exception) { }
                }
                dosTimer.Enabled = true;
            }
        }

        /// <summary>
        /// 开始编辑表格
        /// </summary>
        public void BeginEdit()
        {
            //进度显示
            pfmProgress = new ProgressForm("正在调用外部程序编辑……");
            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetMarquee, "");
            pfmProgress.Show(this.MyForm);
            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在导出Excel文件……");
            // PutTableToExcel sets ExcelFileName and gLastTime, which every later step reads.
            PutTableToExcel();
            // The parent form is disabled only after the export succeeds, so the grid cannot
            // change while it is open elsewhere. Both branches below re-enable it.
            MyForm.Enabled = false;

            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在调用外部程序编辑(关闭外部应用可返回)……");
            // 调Excel编辑
            // 用定时器动态更改文件名的方式来确定文件已存盘并被释放
            ComplieNativeExe(ExcelFileName);

            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在加载新的数据文件……");
            // If the write time still equals the one recorded after export, the edit counts as not
            // saved. RefreshTable is set false, the grid is left untouched, and the temporary file
            // stays on disk.
            if (!DetectExcelIsSaveAs())
            {
                RefreshTable = false;
                pfmProgress.Close();
                MyForm.Enabled = true;
                MyForm.Activate();
            }
            else
            {
                // The finally block restores the form even when RefreshDataGridView throws, for
                // example on an unsupported data source; the exception still reaches the caller.
                try
                {
                    RefreshDataGridView();
                }
                finally
                {
                    pfmProgress.Close();
                    MyForm.Enabled = true;
                    MyForm.Activate();
                }

            }
        }

        /// <summary>
        /// 重建数据表
        /// </summary>
        private void RefreshDataGridView()
        {
            // 将xls文件变成DataSet
            DataTable OldDataTable;
            DataTable DataFromXLS = new DataTable();
            ////直接从XLS文件中获取方式////
            if (MyTable != null)
            {
                DataFromXLS = MyMethod.ExcelFileToDataTable(ExcelFileName, MyTable);
            }
            else
            {
                DataFromXLS = MyMethod.ExcelFileToDataTable(ExcelFileName, MyTableZB);
            }
            // A result with no columns is treated as nothing to load: the method returns with
            // RefreshTable unchanged and the file kept.
            if (DataFromXLS.Columns.Count == 0) return;

            //判断是哪种数据绑定方式
            string tDataSourceType = "";
            // The type name of the grid's DataSource selects the switch branch. DataSource must be
            // non-null here, or GetType throws.
            if (MyTable != null)
            {
                tDataSourceType = MyTable.DataSource.GetType().Name;
                
            }

            if (MyTableZB != null)
            {
                tDataSourceType = MyTableZB.DataSource.GetType().Name;
                
            }

            //DataTable直接绑
            switch (tDataSourceType)
            {
                case "DataTable":
                    if (MyTable != null)
                    {
                        OldDataTable = (DataTable)MyTable.DataSource;
                        // MapFieldToOld renames the Excel columns to the old table's column names
                        // by matching captions, so that MyDataTable can copy values by name into a
                        // clone of the old schema.
                        C_DataTableExcelEdit.MapFieldToOld(OldDataTable, DataFromXLS);

                        DataFromXLS = MyDataTable(OldDataTable,DataFromXLS );

                        // Assigning the rebuilt table replaces the grid's source; the old
                        // DataTable object is no longer bound to the grid.
                        MyTable.DataSource = DataFromXLS;
                    }//end MyTable != null

                    if (MyTableZB != null)
                    {
                        OldDataTable =  (DataTable)MyTableZB.DataSource;
                        C_DataTableExcelEdit.MapFieldToOld(OldDataTable, DataFromXLS);

                        DataFromXLS = MyDataTable(OldDataTable,DataFromXLS );

                        MyTableZB.DataSource = DataFromXLS;
                    }//End MyTableZB != null
                    // 删除外部编辑用Excel文件
                    MyMethod.DelFile(ExcelFileName);
                    // 判断更新成功
                    RefreshTable = true;
                    break;

                //---------------DataSet到表格
                case "BindingSource":
                    if (MyTable != null)
                    {
                        // With a BindingSource, its own DataSource must be a DataTable, or the
                        // cast throws. Replacing only the BindingSource's DataSource keeps the
                        // grid bound to the same BindingSource.
                        OldDataTable = (DataTable)((BindingSource)MyTable.DataSource).DataSource;
                        C_DataTableExcelEdit.MapFieldToOld(OldDataTable, DataFromXLS);

                        DataFromXLS = MyDataTable(OldDataTable, DataFromXLS);

                        //更新回表格
                        ((BindingSource)MyTable.DataSource).DataSource = DataFromXLS;
                    }//End MyTable != null

                    if (MyTableZB != null)
                    {
                        OldDataTable = (DataTable)((BindingSource)MyTableZB.DataSource).DataSource;   
                        C_DataTableExcelEdit.MapFieldToOld(OldDataTable, DataFromXLS);

                        DataFromXLS = MyDataTable(OldDataTable, DataFromXLS);

                        //更新回表格
                        ((BindingSource)MyTableZB.DataSource).DataSource = DataFromXLS;
                    }//End MyTableZB != null

                    // 删除外部编辑用Excel文件
                    MyMethod.DelFile(ExcelFileName);
                    // 判断更新成功
                    RefreshTable = true;
                    break;
                // Reached before the Excel file is deleted; RefreshTable stays false.
                default: throw new Exception("未处理的数据源类型");
            }//end switch            
        }


        /// <summary>
        /// 带入线外更新的数据表
        /// </summary>
        /// <param name="OldDataTable">原数据表</param>
        /// <param name="DataFromXLS">新数据表</param>
        /// <returns>按原数据表结构生成的新数据表</returns>
        private DataTable MyDataTable(DataTable OldDataTable,DataTable DataFromXLS)
        {
                       
            //临时DataTable先建表
            DataTable ttb = OldDataTable.Clone();
            string colstr = "";

            //将EXCEL中的记录逐行带入新表中////
            foreach (DataRow dr in DataFromXLS.Rows)
            {
                DataRow newRow = ttb.NewRow();
                // Only the Excel table's columns are visited. A column whose name has no match in
                // ttb throws inside the try and is skipped, so that target column keeps the
                // default from NewRow.
                foreach (DataColumn col in DataFromXLS.Columns)
                {
                    try
                    {
                        // Each value is passed as text, e.g. a cell 12 becomes "12". Assigning it
                        // to an Int32 column lets the DataTable convert it, and a value that
                        // cannot convert is dropped by the catch.
                        colstr = dr[col.ColumnName].ToString(); //插入值
                        // Empty strings become DBNull so that typed columns such as numbers and
                        // dates accept blank cells.
                        if (string.IsNullOrEmpty(colstr))
                        {
                            newRow[col.ColumnName] = DBNull.Value;
                        }
                        else
                        {
                            newRow[col.ColumnName] = colstr;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                try
                {
                    // Rows that Add rejects, such as a duplicate key under a constraint copied by
                    // Clone, are dropped without notice.
                    ttb.Rows.Add(newRow);  //逐行
                }
                catch (Exception)
                {
                }
            }
            return ttb;
        }

        /// <summary>
        /// 放DataGridView数据到EXCEL 外部编辑文件
        /// </summary>
        private void PutTableToExcel()
        {
            //在根目录下建立临时文件子目录
            ExcelFileName = Application.StartupPath + "\\Temp\\";
            // The Temp folder under the startup path is checked before the file name is appended
            // to it.
            MyMethod.CheckDectoryExists(ExcelFileName);

            if (string.IsNullOrEmpty(TempFileName))
            {
                ExcelFileName = ExcelFileName + MyMethod.GetGUID() + ".xls";   //临时文件名
            }
            else  
            {
                ExcelFileName = ExcelFileName + this.TempFileName + ".xls";
            }

            MyMethod.DelFile(ExcelFileName); //删除先期的文件,以防止误调

            if (MyTable == null)
            {
                MyMethod.DataGridViewToExcelFile(ExcelFileName, MyTableZB);
            }
            else
            {
                MyMethod.DataGridViewToExcelFile(ExcelFileName, MyTable);
            }

            FileInfo fileinfo = new FileInfo(ExcelFileName);
            // This write time is the baseline that DetectExcelIsSaveAs compares against after
            // editing.
            gLastTime = fileinfo.LastWriteTime;   //最后更新时间
        }

        /// <summary>
        /// 调外部本机程序编辑,等待编辑文件被释放
        /// </summary>
        /// <param name="strFile">外部文件名</param>
        /// <returns></returns>
        private bool ComplieNativeExe(string strFile)
        {
            try
            {
                // The flag is set before the process starts, so the wait loop below runs until a
                // tick clears it.
                _wbIsTheUsing = true;

                Process myProcess = new Process();

                // The exported file's path itself is started, rather than a named program.
                myProcess.StartInfo.FileName = strFile;   //将Excel文件的全路径Call入编辑器
                myProcess.Start();

                // The pause blocks the UI thread for 5 s before the first rename attempt. Without
                // it, a rename could succeed before the editor has opened and locked the file, and
                // the wait would end at once.
                Thread.Sleep(5000);
                dosTimer.Enabled = true;  //启动检查文件是否已释放的定时器

                // dosTimer is a Windows Forms timer, so its Tick runs only when messages are
                // processed. DoEvents in this loop is what lets dosTimer_Tick run and clear the
                // flag.
                while (_wbIsTheUsing)
                {
                    Application.DoEvents();
                }
                myProcess.Close();
                myProcess.Dispose();

                int gen = 0;
                gen = GC.GetGeneration(myProcess);   //垃圾回收释放资源
                GC.Collect(gen);

                myProcess = null;
            }
            catch (Exception err)
            {
                // A failure to start the process is shown to the user and returns false. BeginEdit
                // goes on to the write-time check either way.
                MyMethod.ShowMessage("调外部程序编辑失败！\n" + err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 调外部EXCEL编辑
        /// </summary>
        /// <param name="strFile">Excel文件名</param>
        private bool ExecuteExecWOwithParam(string strFile)
        {
            try
            {
                // Unlike ComplieNativeExe, this names EXCEL.EXE as the program and waits for that
                // process to exit, rather than for the file to be released.
                System.Diagnostics.Process ckNote_wr = new System.Diagnostics.Process();
                ckNote_wr.StartInfo.FileName = "EXCEL.EXE";  //excel路径指向       
                ckNote_wr.StartInfo.Arguments = strFile;     //引用excel文件路径
                ckNote_wr.Start();

                while (!ckNote_wr.HasExited)
                {
                    Application.DoEvents();
                }

                ckNote_wr.Close();
                ckNote_wr.Dispose();

                int gen = 0;
                gen = GC.GetGeneration(ckNote_wr);   //垃圾回收释放资源
                GC.Collect(gen);

                ckNote_wr = null;

            }
            catch (Exception)
            {
                MyMethod.ShowMessage("调Excel编辑失败！\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断EXCEL文件是否被更新过
        /// </summary>
        /// <returns></returns>
        private bool DetectExcelIsSaveAs()
        {
            FileInfo fileinfo = new FileInfo(ExcelFileName);
            // Any change of write time counts as saved, including a save with unchanged content.
            if (fileinfo.LastWriteTime == gLastTime)   //如果更新时间没有变，则报为取消编辑，并返回
            {
                //未存盘
                return false;
            }
            else return true;
        }
    }
}
