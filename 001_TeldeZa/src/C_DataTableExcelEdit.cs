/*
 * Runs the same export, external edit and reload cycle as the grid editor, but for a bare
 * DataTable. The table is written to a temporary .xls file and opened in an external program; once
 * the user saves and the file is released, the edited rows replace the contents of the same
 * DataTable object. BeginEdit calls PutTableToExcel, ComplieNativeExe (which waits for
 * dosTimer_Tick to rename the file), DetectExcelIsSaveAs and ToNewDataTable in that order, passing
 * ExcelFileName, gLastTime and _wbIsTheUsing between them. NewEditTable holds the table read back
 * from Excel, and MapFieldToOld is also used by the grid editor.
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
    /// DataTable调外部Excel编辑修改 
    /// </summary>
    public class C_DataTableExcelEdit
    {
        /// <summary>
        /// 绑定Excel编辑的源DataTable
        /// </summary>
        private DataTable EditTable = null;

        /// <summary>
        /// 调完外部Excel编辑后的表格
        /// </summary>
        public DataTable NewEditTable = new DataTable();
        
        /// <summary>
        /// 父窗体
        /// </summary>
        private Form frmParent = null;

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
        private string TempFileName = "";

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
        /// 调外部Excel编辑
        /// </summary>
        /// <param name="curTable">要编辑的数据表</param>
        /// <param name="ParentForm">父窗体</param>
        public C_DataTableExcelEdit(DataTable curTable, Form ParentForm)
        {
            // EditTable is changed in place, so any caller holding the same DataTable sees the
            // edited rows.
            EditTable = curTable;
            frmParent = ParentForm;
            dosTimer.Tick += new EventHandler(dosTimer_Tick);
            dosTimer.Interval = 500;
        }


        /// <summary>
        /// 调外部Excel编辑
        /// </summary>
        /// <param name="TempFileName">临时文件的命名</param>
        /// <param name="curTable">要编辑的数据表</param>
        /// <param name="ParentForm">父窗体</param>
        public C_DataTableExcelEdit(string TempFileName, DataTable curTable, Form ParentForm)
        {
            // A non-empty TempFileName gives a fixed file name under Temp; otherwise
            // PutTableToExcel makes a GUID name.
            this.TempFileName = TempFileName;
            EditTable = curTable;
            frmParent = ParentForm;
            dosTimer.Tick += new EventHandler(dosTimer_Tick);
            dosTimer.Interval = 500;
        }

        ~C_DataTableExcelEdit()
        {
            dosTimer.Enabled = false;
        }

         

        /// <summary>
        /// 启动编辑
        /// </summary>
        public void BeginEdit()
        {
            //进度显示
            pfmProgress = new ProgressForm("正在调用外部程序编辑……");
            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetMarquee, "");
            pfmProgress.Show(this.frmParent);
            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在导出Excel文件……");
            PutTableToExcel();
            frmParent.Enabled = false;

            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在调用外部程序编辑(关闭外部应用可返回)……");
            // 调外部程序编辑效果
            ComplieNativeExe(ExcelFileName);

            pfmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在加载新的数据文件……");
            // If the edit was not saved, RefreshTable is set false, EditTable is untouched, and
            // the temporary file stays on disk.
            if (!DetectExcelIsSaveAs())
            {
                RefreshTable = false;
                pfmProgress.Close();
                frmParent.Enabled = true;
                frmParent.Activate();
            }
            else
            {
                // ToNewDataTable catches its own mapping and import errors and restores EditTable
                // before the form is re-enabled.
                ToNewDataTable();
                pfmProgress.Close();
                frmParent.Enabled = true;
                frmParent.Activate();

            }
        }



        /// <summary>
        /// 放EditTable数据到EXCEL 外部编辑文件
        /// </summary>
        private void PutTableToExcel()
        {
            //在根目录下建立临时文件子目录
            ExcelFileName = Application.StartupPath + "\\Temp\\";
            MyMethod.CheckDectoryExists(ExcelFileName);

            if (string.IsNullOrEmpty(TempFileName))
            {
                ExcelFileName = ExcelFileName + MyMethod.GetGUID() + ".xls";   //临时文件名
            }
            else
            {
                ExcelFileName = ExcelFileName + TempFileName + ".xls";
            }
            MyMethod.DelFile(ExcelFileName); //删除先期的文件,以防止误调
            MyMethod.DataTableToExcelFile( ExcelFileName,EditTable);

            FileInfo fileinfo = new FileInfo(ExcelFileName);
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
                _wbIsTheUsing = true;

                Process myProcess = new Process();

                myProcess.StartInfo.FileName = strFile;   //将Excel文件的全路径Call入编辑器
                myProcess.Start();
                // As in the grid version, a 5 s delay lets the editor open and lock the file
                // before the first 500 ms tick checks it.
                Thread.Sleep(5000);
                dosTimer.Enabled = true;

                // As in the grid editor, DoEvents lets the Windows Forms timer tick, and its
                // handler clears the flag to end this loop.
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
                MyMethod.ShowMessage("调外部程序编辑失败！\n" + err.Message);
                return false;
            }
            return true;
        }




        /// <summary>
        /// 区分old/new文件的定时机制,因为某些应用程序反复存文件反复报取消
        /// 这里用定时机制来更改文件名,系统认为已存盘
        /// </summary>
        void dosTimer_Tick(object sender, EventArgs e)
        {
            dosTimer.Enabled = false; //停止定时器
            //取来临时目录
            string pt = Application.StartupPath + "\\Temp\\";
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
                // 移动型重命名,过了这一步系统会认为EXCEL已存盘成功!
                if (File.Exists(pt) && !File.Exists(ExcelFileName)) File.Move(pt, ExcelFileName); else MyMethod.DelFile(pt);
                // If this Move throws because the file is still held open, the file keeps its
                // name, and the catch schedules another attempt in 500 ms.
                File.Move(ExcelFileName, pt);
                File.Move(pt, ExcelFileName);

                _wbIsTheUsing = false;
            }
            catch (Exception ex)
            {
                string reMess = ex.Message;
                // No scratch file is moved back here. The next tick's first step does that when
                // ExcelFileName is missing, but only if the scratch name is the same, which holds
                // only when TempFileName is set.
                dosTimer.Enabled = true;
            }
        }



        /// <summary>
        /// 刷新EditTable
        /// </summary>
        private void ToNewDataTable()
        {
            // 将xls文件变成DataSet
            NewEditTable = MyMethod.ExcelFileToDataTable(ExcelFileName);


            // If no columns are read back, there is nothing to load: EditTable, RefreshTable and
            // the file are left as they were.
            if (NewEditTable.Columns.Count == 0) return;


            // Copy keeps both schema and rows, so the catch block can put the original rows back.
            DataTable oldRows = EditTable.Copy();
            try
            {
                MapFieldToOld(EditTable,NewEditTable);
                // Empty cells become DBNull rather than "", so numeric and date columns take them
                foreach (DataRow dr in NewEditTable.Rows)
                    foreach (DataColumn dc in NewEditTable.Columns)
                        if (dr[dc].ToString() == "") dr[dc] = DBNull.Value;
                // After the rows are cleared, ImportRow copies each edited row in. This relies on
                // MapFieldToOld having given the Excel columns EditTable's column names.
                EditTable.Rows.Clear();
                foreach (DataRow dr in NewEditTable.Rows)
                {
                    EditTable.ImportRow(dr);
                }
            }
            catch (Exception err)
            {
                // Any failure in mapping, blank conversion or import restores the rows from the
                // copy. The Excel file then stays on disk and RefreshTable stays false.
                EditTable.Rows.Clear();
                foreach (DataRow dr in oldRows.Rows)
                {
                    EditTable.ImportRow(dr);
                }
                MyMethod.ShowMessage("加载编辑后的数据失败！\n" + err.Message);
                return;
            }
            // 删除外部编辑用Excel文件
            MyMethod.DelFile(ExcelFileName);
            // 判断更新成功
            RefreshTable = true;
            return;
        }

        
        /// <summary>
        /// For each Excel column, the first old column whose Caption matches, ignoring case and
        /// outer spaces, lends its ColumnName. For example, an Excel column captioned " Amount "
        /// matches an old column captioned "amount" and named AMT, so it is renamed AMT. Unmatched
        /// columns keep their names. If a rename gives a name another Excel column already uses,
        /// the DataTable throws.
        /// </summary>
        internal static void MapFieldToOld(DataTable curTable, DataTable ExcelTable)
        {
            foreach (DataColumn ec in ExcelTable.Columns)
            {
                foreach (DataColumn curCol in curTable.Columns)
                {
                    if(curCol.Caption.Trim ().ToLower() == ec.Caption.Trim ().ToLower())
                    {
                         ec.ColumnName = curCol.ColumnName;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 判断EXCEL文件是否被更新过
        /// </summary>
        /// <returns></returns>
        private bool DetectExcelIsSaveAs()
        {
            FileInfo fileinfo = new FileInfo(ExcelFileName);
            // Any change of write time since export counts as a save.
            if (fileinfo.LastWriteTime == gLastTime)   //如果更新时间没有变，则报为取消编辑，并返回
            {
                //未存盘
                return false;
            }
            else return true;
        }
    }//EOF Class C_DataTableExcelEdit
}
