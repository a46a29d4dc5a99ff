/*
 * Reads an Oracle query one row at a time through OracleAccessDisUserClientClass, which supplies
 * the schema and each row as XML text. OpenTable loads the schema XML into an in-memory DataSet.
 * Each Read clears that table, loads the next row's XML into it and points curRow at the result.
 * GetValue needs a prior Read, while GetFieldType and GetOrdinal answer from the schema. TotalNum
 * and PrimaryKey are computed on first use and cached, and Close ends the read and the connection.
 */
using System;
using System.Data;
using System.IO;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

using Oracle.ManagedDataAccess.Client;

namespace LorlaLio.DBAccess
{
    //Oracle用于读取数据的类
    public class OracleDisUserClientRead
    {
        private DataSet dataSetInfo_Toread = new DataSet();
        private OracleAccessDisUserClientClass Db_OP;
        /// <summary>
        /// 操作的表名
        /// </summary>
        private string tableName_Op = "";
        /// <summary>
        /// 执行的SQL语句
        /// </summary>
        private string strSql_Op = "";
        public string ErrMsg = "";
        public DataRow curRow;  //当前行，只读的时候使用
        /// <summary>
        /// -1 means not counted yet; the first TotalNum access runs a count query and later
        /// accesses reuse the value.
        /// </summary>
        private int _TotalNum = -1;
        public int TotalNum {
            get {
                if (_TotalNum >= 0) {
                    return _TotalNum;
                }
                GetRowCount();
                return _TotalNum;
            }
        }
        private int TableColNum_Oper = 0;


        public bool IsClosed {
            get {
                return this.Db_OP.ReadIsClose();
            }
        }

        public string[] PrimaryKey {
            get {
                if (this._PrimaryKey != null) {
                    return this._PrimaryKey;
                }

                // Looked up once for the table parsed from the SQL and then cached; a null result
                // leads to a fresh lookup on the next access.
                this._PrimaryKey = Db_OP.GetPrimaryStr(this.tableName_Op);
                return this._PrimaryKey;
            }
        }
        private string[] _PrimaryKey = null;

        public OracleDisUserClientRead(OracleAccessDisUserClientClass opDb, string StrSql)
        {
            Db_OP = opDb;
            strSql_Op = StrSql;

            // Both the escaped two-character form and real tab characters become spaces; strSql_Op
            // keeps the original text.
            StrSql = StrSql.Replace("\\t", " ");
            StrSql = StrSql.Replace("\t", " ");
            OpenTable(StrSql);
        }
        /// <summary>
        /// 根据SQL获取要获取的表名
        /// </summary>
        private string GetTableName(string Sqlstr)
        {
            string GetStr = "lorlaLioTable";
            string sql = Sqlstr.Replace("\t", " ").ToUpper();
            sql = Sqlstr.Replace("\n", " ").ToUpper();

            int Index = sql.IndexOf(" FROM ");
            sql = sql.Substring(Index + 5);

            Index = sql.IndexOf(" WHERE ");
            if (Index == -1)
            {
                Index = sql.IndexOf(" ORDER ");
            }
            if (Index == -1)
            {
                GetStr = sql.Trim();
            }
            else
            {
                sql = sql.Substring(0, Index).Trim();
                if (sql.IndexOf(",") == -1)
                {
                    GetStr = sql.Trim();
                }
            }
            Index = GetStr.IndexOf(".");
            if (Index > 0)
            {
                GetStr = GetStr.Substring(Index + 1);
            }

            GetStr = GetStr.Replace("(", "");
            GetStr = GetStr.Replace(")", "");
            return GetStr;
        }
        /// <summary>
        /// 根据SQL打开记录集
        /// </summary>
        private bool OpenTable(string StrTableName)
        {
            string ColStrInfo_RETURN = "";
            bool IsSucc = true;
            tableName_Op = GetTableName(StrTableName);
            string XMLStr = "";

            if (!Db_OP.OpenConnection())
            {
                this.ErrMsg = Db_OP.GetCurErrMsg();
                if (Db_OP.needThrowException)
                {
                    throw (new Exception(this.ErrMsg));
                }
                return false;
            }

            // The schema arrives as XML; loading it into dataSetInfo_Toread gives Tables[0] the
            // columns that Read later fills.
            IsSucc = Db_OP.ToGetDataSetInfo(tableName_Op, StrTableName, false, ref XMLStr);
            if (!IsSucc)
            {
                this.ErrMsg = Db_OP.GetCurErrMsg();
                if (Db_OP.needThrowException)
                {
                    throw (new Exception(this.ErrMsg));
                }
            }
            else
            {
                System.IO.StringReader XmlRecord = new StringReader(XMLStr);
                try
                {

                    dataSetInfo_Toread.ReadXml(XmlRecord);
                }
                catch (Exception ee)
                {
                    ErrMsg = ee.Message;
                    IsSucc = false;
                    if (Db_OP.needThrowException)
                    {
                        throw (new Exception(this.ErrMsg));
                    }
                }
            }
            if (IsSucc)
            {
                TableColNum_Oper = dataSetInfo_Toread.Tables[0].Columns.Count;
            }
            return IsSucc;
        }
        /// <summary>
        /// 获取下一条记录
        /// </summary>
        public bool Read()
        {
            // Returns false as soon as the reader reports end of data, before anything is cleared,
            // so curRow stays on the last row read.
            if (Db_OP.ToIsEof())
            {
                return false;
            }
            // Rows are cleared and AcceptChanges applied so Tables[0] holds only the row about to
            // be loaded, and Rows[0] below is that row.
            dataSetInfo_Toread.Tables[0].Rows.Clear();
            dataSetInfo_Toread.AcceptChanges();
            string DataRowInfo = "";
            bool IsSucc = Db_OP.ToGetRecordInfo(tableName_Op, ref DataRowInfo);
            if (!IsSucc)
            {
                ErrMsg = Db_OP.GetCurErrMsg();
                curRow = null;
                // A failed fetch always throws, whatever needThrowException says.
                throw (new Exception(ErrMsg));
            }
            // Empty row text returns true without loading anything or changing curRow.
            if (DataRowInfo.Trim() == "")
            {
                return true;
            }
            System.IO.StringReader XmlRecord = new StringReader(DataRowInfo);
            try
            {
                dataSetInfo_Toread.ReadXml(XmlRecord);
            }
            catch (Exception)
            {
                // If the XML does not parse, OPSpecStr retries after stripping certain control
                // characters; a second failure throws.
                OPSpecStr(DataRowInfo);
            }
            curRow = dataSetInfo_Toread.Tables[0].Rows[0];
            return true;
        }
        /// <summary>
        /// Removes the listed control characters and NUL from the row XML and loads it again,
        /// throwing with the parser's message if it still fails.
        /// </summary>
        public void OPSpecStr(string RowInfo)
        {
            RowInfo = RowInfo.Replace("\x001", "");
            RowInfo = RowInfo.Replace("\x00C", "");
            RowInfo = RowInfo.Replace("\0", "");

            try
            {
                System.IO.StringReader XmlRecord = new StringReader(RowInfo);
                dataSetInfo_Toread.ReadXml(XmlRecord);
            }
            catch (Exception ee)
            {
                ErrMsg = ee.Message;
                curRow = null;
                throw (new Exception(ErrMsg));
            }
        }
        public Object GetValue(int i)
        {
            return (Object)curRow[i];
        }
        public Object GetValue(String FieldName)
        {
            return curRow[FieldName];
        }

        public string GetFieldType(int index)
        {
            return dataSetInfo_Toread.Tables[0].Columns[index].DataType.ToString();
        }
        public string GetFieldType(String FieldName)
        {
            return dataSetInfo_Toread.Tables[0].Columns[FieldName].DataType.ToString();
        }

        /// <summary>
        /// Ends the read before closing the connection.
        /// </summary>
        public void Close()
        {
            Db_OP.CloseRead();
            Db_OP.CloseConnection();
        }
        /// <summary>
        /// 获取指定字段名在字段链表中的索引
        /// </summary>
        public int GetOrdinal(String FieldName)
        {
            return dataSetInfo_Toread.Tables[0].Columns[FieldName].Ordinal;
        }
        /// <summary>
        /// 获取总数量
        /// </summary>
        private void GetRowCount()
        {
            // Line breaks and tabs become spaces so a FROM on its own line is still found; "select
            // a, b from T where c = 1" becomes "select count(*) as TotalNum  from T where c = 1".
            string sqlText = strSql_Op.Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
            string strSql = "select count(*) as TotalNum " + sqlText.Substring(sqlText.IndexOf(" from ", StringComparison.OrdinalIgnoreCase));
            System.Data.DataTable dt = Db_OP.GetDataTable(strSql);
            // The single cell of the first row is parsed as an int.
            string RowNum = dt.Rows[0][0].ToString();
            _TotalNum = int.Parse(RowNum);
        }
    }
}
