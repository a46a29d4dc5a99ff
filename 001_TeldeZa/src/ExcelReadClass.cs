using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace BDExcelOperation
{
    /// <summary>
    /// Excel文件与DataTable互转（.xlsx为Excel 2007格式，其余为Excel 97-2003格式）
    /// </summary>
    public class ExcelReadClass
    {
        /// <summary>
        /// 写入Excel文件，第1行为列名
        /// </summary>
        public void WriteToXLS(DataTable curTable, string FilePath)
        {
            IWorkbook book = NewWorkbook(FilePath);
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow head = sheet.CreateRow(0);
            for (int i = 0; i < curTable.Columns.Count; i++)
                head.CreateCell(i).SetCellValue(curTable.Columns[i].ColumnName);
            for (int r = 0; r < curTable.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int i = 0; i < curTable.Columns.Count; i++)
                    SetCellValue(row.CreateCell(i), curTable.Rows[r][i]);
            }
            SaveWorkbook(book, FilePath);
        }

        /// <summary>
        /// 读取Excel文件，第1行也作为数据行，列名为F1、F2……
        /// </summary>
        public DataSet GetExcelDataSet(string FilePath)
        {
            return ReadExcel(FilePath, false);
        }

        /// <summary>
        /// 读取Excel文件，第1行作为列名
        /// </summary>
        public DataSet GetExcelDataSetEx(string FilePath)
        {
            return ReadExcel(FilePath, true);
        }

        private DataSet ReadExcel(string FilePath, bool FirstRowIsName)
        {
            DataSet ds = new DataSet();
            IWorkbook book;
            using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                book = WorkbookFactory.Create(fs);
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = book.GetCreationHelper().CreateFormulaEvaluator();
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                ISheet sheet = book.GetSheetAt(s);
                DataTable dt = new DataTable(sheet.SheetName);
                int colCount = 0;
                for (int r = 0; r <= sheet.LastRowNum; r++)
                    if (sheet.GetRow(r) != null) colCount = Math.Max(colCount, sheet.GetRow(r).LastCellNum);
                int first = FirstRowIsName ? 1 : 0;
                for (int i = 0; i < colCount; i++)
                {
                    string name = "F" + (i + 1);
                    if (FirstRowIsName && sheet.GetRow(0) != null)
                    {
                        string text = CellText(sheet.GetRow(0).GetCell(i), formatter, evaluator).Trim();
                        if (text != "" && !dt.Columns.Contains(text)) name = text;
                    }
                    if (dt.Columns.Contains(name)) name = "F" + (i + 1) + "_" + i;
                    dt.Columns.Add(name, typeof(string));
                }
                for (int r = first; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    DataRow dr = dt.NewRow();
                    for (int i = 0; row != null && i < colCount; i++)
                        dr[i] = CellText(row.GetCell(i), formatter, evaluator);
                    dt.Rows.Add(dr);
                }
                ds.Tables.Add(dt);
            }
            return ds;
        }

        internal static IWorkbook NewWorkbook(string FilePath)
        {
            if (Path.GetExtension(FilePath).ToLower() == ".xlsx") return new XSSFWorkbook();
            return new HSSFWorkbook();
        }

        internal static void SaveWorkbook(IWorkbook book, string FilePath)
        {
            using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
                book.Write(fs);
        }

        internal static void SetCellValue(ICell cell, object value)
        {
            if (value == null || value == DBNull.Value) return;
            if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal
                || value is sbyte || value is ushort || value is uint || value is ulong)
                cell.SetCellValue(Convert.ToDouble(value));
            else if (value is DateTime)
                cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
            else
                cell.SetCellValue(value.ToString());
        }

        private static string CellText(ICell cell, DataFormatter formatter, IFormulaEvaluator evaluator)
        {
            if (cell == null) return "";
            return formatter.FormatCellValue(cell, evaluator);
        }
    }
}
