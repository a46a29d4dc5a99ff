/*
 * Wraps a native Oracle access library behind a DataTable and DataSet API. Queries go to the
 * native library, which returns result sets as XML text or XML files; these are parsed into
 * ADO.NET tables, and changes in a DataTable are turned into generated insert, update and delete
 * SQL. Each public operation opens the connection through SetDataBase with the stored credentials
 * and calls native functions that keep their own connection, cursor, procedure and transaction
 * state. It then closes through CloseConnectEx only while AutoCloseConnection is true, which
 * transactions, GetRead and the LOB update path switch off so their intermediate calls share one
 * open connection. Native errors are copied into ErrMsg and rethrown when needThrowException is
 * set, and otherwise reported through a false or null return.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// An instance stores only the credentials and the flags below. The open connection, cursors,
    /// prepared procedure and named transactions live in the native library, because none of its
    /// functions receive a handle from this object.
    /// </summary>
    public class OracleAccessDisUserClientClass
    {
        /// <summary>
        /// Credentials set once by the constructor. OpenConnection passes them to SetDataBase on
        /// every call, and GetTable and the Do* native functions receive them directly on each
        /// call.
        /// </summary>
        string m_UserName = "";
        string m_PsWord = "";
        string m_DBIP = "";
        string m_DBPort = "";
        string m_DBSid = "";
        /// <summary>
        /// 数据库连接成功,如果不成功则提供出错信息
        /// </summary>
        public string ErrMsg = "";
        /// <summary>
        /// 用来指示连接是否构携带，如果为真则每次打开连接后都会自动关闭连接
        /// </summary>
        public bool AutoCloseConnection = true;
        /// <summary>
        /// 默认一切执行动作都抛出异常，否则则检查其返回的bool类型值或者ErrMsg值
        /// </summary>
        public bool needThrowException = true;
        /// <summary>
        /// Set only by BeginDefaultTransaction and cleared only by a successful commit or rollback
        /// of the default transaction. The default Begin, Commit and RollBack methods use it to
        /// reject a second begin, or an end with no begin.
        /// </summary>
        public bool Transactioning = false;
        /// <summary>
        /// Name under which the default transaction is created in the native library.
        /// CommitOneTransaction also checks this name, so the default transaction cannot be
        /// committed by name once Transactioning is false.
        /// </summary>
        public string DefaultTransName = "Default";
        /// <summary>
        /// Decided once in the constructor from the current process name. When true, the
        /// ExcuteMySql overloads and UpdateDataTable call the native variants that receive the
        /// credentials, instead of the ones that use the connection opened by SetDataBase.
        /// </summary>
        public bool IsBSApp = false;
        /// <summary>
        /// Separator placed between the statements that GetUpdateSql generates. It is also passed
        /// as the Spec argument of the native multi-statement calls alongside that batch, so
        /// "insert ...;update ..." reaches them as one string plus ";".
        /// </summary>
        string TheEndFlagSocketStr = ";";

		/// <summary>
		/// Uses sequential layout and Unicode strings so it can be passed to the native
		/// UpLoadLobStreamArray. LobName is the column, LobType is compared case-insensitively
		/// against "BLOB" by the upload helpers (anything else is handled as CLOB), and LobSize is
		/// the byte count handed on as StreamSize.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct LobStruct
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string	LobName;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string	LobType;
			/// <summary>
			/// The bytes travel as a SAFEARRAY, which carries its own length. LobSize is still
			/// filled separately because the helpers pass it as the StreamSize argument.
			/// </summary>
			[MarshalAs(UnmanagedType.SafeArray)]
			public Byte[]	LobStream;
			[MarshalAs(UnmanagedType.I4)]
			public int		LobSize;
		}

        /// <summary>
        /// 设置连接
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="PsWord"></param>
        /// <param name="DBIP"></param>
        /// <param name="DBPort"></param>
        /// <param name="DBSid"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool SetDataBase(string UserName, string PsWord, string DBIP, string DBPort, string DBSid);
        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool Close();

        /// <summary>
        /// 获取错误描述
        /// </summary>
        /// <param name="strError"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetError(ref string strError);

        /// <summary>
        /// 得到Xml字符串(如果要得到数据以xml字符串形式返回使用此函数)
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="xmlStrs"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetXmlStrs(string strSql, ref string xmlStrs);

        /// <summary>
        /// 获取返回值
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="desTable"></param>
        /// <param name="AddWithKey"></param>
        /// <param name="XmlStrs"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetXmlString(string strSql, string desTable, bool AddWithKey, ref string XmlStrs);

        /// <summary>
        /// 得到XML文件（用来创建返回结果集文件(保存返回结果集到XML文件)）
        /// </summary>
        /// <param name="MySql"></param>
        /// <param name="XmlFile"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetXmlFile(string MySql, string XmlFile);

        /// <summary>
        /// 上传Lob类型(包括上传Blob和Clob)
        /// </summary>
        /// <param name="SqlStr"></param>
        /// <param name="LobField"></param>
        /// <param name="LocalFile"></param>
        /// <param name="lobType"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool UpLoadLob(string SqlStr, string LobField, string LocalFile, bool lobType);

        /// <summary>
        /// 上传字节流(将流保存到数据库中)
        /// </summary>
        /// <param name="SqlStr"></param>
        /// <param name="LobField"></param>
        /// <param name="StreamByte"></param>
        /// <param name="StreamSize"></param>
        /// <param name="lobType"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool UpLoadLobStream(string SqlStr, string LobField, byte[] StreamByte, int StreamSize, bool lobType);

        /// <summary>
        /// 发送数组字段流        先要将对象声明为LobStruct[1].例:
        /// LobStruct[] tttt=new LobStruct[1];
        /// UpLoadLobStreamArray("SELECT f_ImageBLOB,f_Note  FROM test WHERE empno=1 for update", ref tttt, 2);
        /// </summary>
        /// <param name="SqlStr"></param>
        /// <param name="LobArray"></param>
        /// <param name="LobNums"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool UpLoadLobStreamArray(string SqlStr, LobStruct[] LobArray, int LobNums);

        /// <summary>
        /// 从数据库下载LOB字段文件到本地
        /// </summary>
        /// <param name="SqlStr"></param>
        /// <param name="LobField"></param>
        /// <param name="LocalFile"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool DownLoadLob(string SqlStr, string LobField, string LocalFile);

        /// <summary>
        /// No handle is passed to the procedure functions, so a prepared procedure stays pending
        /// inside the native library. The callers below keep the order PrepareProcedure,
        /// SetProcedureParam for each parameter, SetProcedureParamValue, ExcuteProcedure, and only
        /// then read any outputs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool PrepareProcedure(string ProcName);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool SetProcedureParam(string ParamName, int ParamKind, bool NeedReturn);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool SetProcedureParamValue(string ParamName, string ParamValue);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool ExcuteProcedure();

        /// <summary>
        /// Reads one output parameter by name after ExcuteProcedure. The value comes back as text
        /// and is stored into DBParams.ParamValue as a string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetProcParamValue(string ParamName, ref string ParamValue);

        /// <summary>
        /// Returns the procedure's result as text. XmlToDt then treats that text as an XML
        /// document, or, when it ends with ".xml", as the path of a file to load and delete.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetProcValue(ref string XmlStrs);

        /// <summary>
        /// Transactions are identified by name. BeginOneTransaction and UpdateBLOBTable create a
        /// name before beginning it, and commit and rollback pass the same name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool CreateTrans(string TransName);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool BeginTrans(string TransName);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool CommitTrans(string TransName);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool RollBackTrans(string TransName);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool RollBackSavePoint(string TransName, string SavePointName);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool SavePoint(string TransName, string SavePointName);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool IsOpened();

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool SetIsShowError(bool Show);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool Init();

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetDataSetInfo(string TableName, string StrSql, bool IsInRegular, ref string XmlStrs);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetRecordInfo(string TableName, ref string XmlStrs);

        /// <summary>
        /// These cursor functions take no arguments and act on the cursor left open in the native
        /// library. GetRead therefore switches auto close off, and CloseRead switches it back on.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool IsEof();

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern int GetRecordCount();

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool CloseCursor();

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool IsCloseCursor();

        /// <summary>
        /// Takes the credentials itself on each call. The result comes back through the ref string,
        /// which Read and GetResultTable then parse as XML text.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool GetTable(string UserName, string PsWord, string DBIP, string DBPort, string DBSid, string TableName, string StrSql, bool AddWithKey, ref string XmlStrs);

        /// <summary>
        /// ExcuteSql runs on the connection opened by SetDataBase. DoExecuteSql takes the
        /// credentials itself, and ExcuteMySql picks it when IsBSApp is true.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool ExcuteSql(string StrSql);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool DoExecuteSql(string UserName, string PsWord, string DBIP, string DBPort, string DBSid, string StrSql);

        /// <summary>
        /// The multi-statement calls receive the whole batch plus the separator. UpdateDataTable
        /// uses the HasBack variants for its generated SQL, and ExcuteMySql(StrSqlList, Spec) uses
        /// the plain ones.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool ExcuteMultySql(string StrSqlList, string Spec);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool DoExcuteMultySql(string UserName, string PsWord, string DBIP, string DBPort, string DBSid, string StrSqlList, string Spec);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool ExcuteMultySqlHasBack(string StrSqlList, string Spec);

        [System.Runtime.InteropServices.DllImport("MyOdacDll.dll", CharSet = CharSet.Unicode)]
        static extern bool DoExcuteMultySqlHasBack(string UserName, string PsWord, string DBIP, string DBPort, string DBSid, string StrSqlList, string Spec);

        /// <summary>
        /// 更新一条数据的lob字段
        /// </summary>
        public bool ToUpLoadLobStream(string SqlStr, string LobField, byte[] StreamByte, int StreamSize, bool lobType)
        {
            // Does not call OpenConnection or GetError. Callers therefore open the connection
            // first and fetch ErrMsg themselves when it returns false.
            return UpLoadLobStream(SqlStr, LobField, StreamByte, StreamSize, lobType);
        }
        /// <summary>
        /// Uploads each LobStruct with its own UpLoadLobStream call, deriving each statement from
        /// SqlStr by swapping in that element's column name. Example: SqlStr "select PHOTO from T
        /// where ID=1 for update" with PHOTO (blob) and NOTE (clob) sends that statement for PHOTO,
        /// then "select NOTE from T where ID=1 for update" for NOTE. LobNums must not exceed
        /// LobArray.Length, or indexing throws. The loop stops at the first failed upload and
        /// returns false, and uploads already done are not undone here.
        /// </summary>
        public bool ToUpLoadLobStreamArray(string SqlStr, LobStruct[] LobArray, int LobNums)
        {
            //返回字段名
            string firstRetrunFieldName = "";

            bool B = true;
            string Sql = "";
            for (int i = 0; i < LobNums; i++)
            {
                Sql = "";
                LobStruct tmpLobInfo = LobArray[i];
                string fieldName = tmpLobInfo.LobName;
                // The first element's name becomes the placeholder for later iterations.
                // String.Replace swaps every occurrence of it in the statement, not only the
                // selected column.
                if (i == 0)
                {
                    //取出第一个返回字段
                    firstRetrunFieldName = fieldName;
                    Sql = SqlStr;
                }
                else
                {
                    Sql = SqlStr.Replace(firstRetrunFieldName, fieldName);
                }

                byte[] fileBytes = tmpLobInfo.LobStream;

                int fileSize = tmpLobInfo.LobSize;

                string lobType = tmpLobInfo.LobType;

                // ToUpper makes "blob", "Blob" and "BLOB" equivalent, and any other LobType takes
                // the CLOB branch. A null LobType throws here.
                if (lobType.ToUpper() == "BLOB")
                    B = UpLoadLobStream(Sql, fieldName, fileBytes, fileSize, true);//上传BLOB流
                else
                {
                    // The statement may have been written with EMPTY_BLOB() for the first column.
                    // A CLOB column needs EMPTY_CLOB(), so the text is switched before the upload.
                    Sql = Sql.Replace("EMPTY_BLOB", "EMPTY_CLOB");
                    B = UpLoadLobStream(Sql, fieldName, fileBytes, fileSize, false);//上传Clob流
                }
                if (!B)
                    break;
            }
            return B;
        }

        /// <summary>
        /// Same per-element upload as ToUpLoadLobStreamArray, except that element 0 runs
        /// InsertStrSql and every later element runs UpdateSqlStr. A new row is inserted once, and
        /// its remaining LOB columns are then written by updates. With PHOTO (blob) then NOTE
        /// (clob), InsertBlobRow passes "insert ... returning PHOTO into :PHOTO" and "update T set
        /// NOTE = EMPTY_CLOB() where ID = 5 returning NOTE into :NOTE". The first uploads PHOTO and
        /// the second uploads NOTE.
        /// </summary>
        public bool ToInsertLobStreamArray(string UpdateSqlStr, string InsertStrSql, LobStruct[] LobArray, int LobNums)
        {
            //返回字段名
            string firstRetrunFieldName = "";

            bool B = true;
            string Sql = "";
            string tmpSql = "";
            for (int i = 0; i < LobNums; i++)
            {
                if (i == 0)
                {
                    Sql = InsertStrSql;
                }
                else
                {
                    Sql = UpdateSqlStr;
                }

                LobStruct tmpLobInfo = LobArray[i];
                tmpSql = "";
                string fieldName = tmpLobInfo.LobName;
                if (i == 0)
                {
                    //取出第一个返回字段
                    firstRetrunFieldName = fieldName;
                    tmpSql = Sql;
                }
                else
                {
                    // For later elements, the first LOB name is replaced by the current one in the
                    // update template. When the template does not mention the first name, the
                    // statement is used unchanged.
                    tmpSql = Sql.Replace(firstRetrunFieldName, fieldName);
                }

                byte[] fileBytes = tmpLobInfo.LobStream;

                int fileSize = tmpLobInfo.LobSize;

                string lobType = tmpLobInfo.LobType;

                if (lobType.ToUpper() == "BLOB")
                    B = UpLoadLobStream(tmpSql, fieldName, fileBytes, fileSize, true);//上传BLOB流
                else
                {
                    tmpSql = tmpSql.Replace("EMPTY_BLOB", "EMPTY_CLOB");
                    B = UpLoadLobStream(tmpSql, fieldName, fileBytes, fileSize, false);//上传Clob流
                }
                if (!B)
                    break;
            }
            return B;
        }

        public bool ToDownLoadLob(string SqlStr, string LobField, string LocalFile)
        {
            // Unlike the upload wrappers, this one opens the connection itself and copies the
            // native error into ErrMsg when the download fails.
            if (!this.OpenConnection())
                return false;
            bool result = DownLoadLob(SqlStr, LobField, LocalFile);
            if (!result)
                GetError(ref ErrMsg);
            return result;
        }

        /// <summary>
        /// 创建一个到oracle数据库的连接
        /// </summary>
        /// <returns></returns>
        public OracleAccessDisUserClientClass(string UserName, string PsWord, string DBIP, string DBPort, string DBSid)
        {
            // Only stores the values; no connection is made until OpenConnection runs.
            m_UserName = UserName;
            m_PsWord = PsWord;
            m_DBIP = DBIP;
            m_DBPort = DBPort;
            m_DBSid = DBSid;
            // The hosting check runs once per instance and fixes IsBSApp for the instance's
            // lifetime, unless a caller overwrites the public field.
            IsBSApp = IsBSAppRunning();
        }

        /// <summary>
        /// 判断内存中是否有IIS的进程
        /// </summary>
        /// <returns></returns>
        private bool IsBSAppRunning()
        {
            try
            {
                // Compares the lowercased process name with the ASP.NET worker and development
                // server process names. Any other host, such as a desktop executable, gives false.
                Process proc = Process.GetCurrentProcess();
                string processName = proc.ProcessName.ToLower();

                if (processName == "aspnet_wp" // for IIS5
                    || processName == "webdev.webserver" // VS.NET 2003/2005
                    || processName == "w3wp") // for IIS6
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                // Rethrows with only the message, so the original exception type and stack trace
                // are not passed on.
                throw new Exception(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 得到结果集的key字符串
        /// </summary>
        /// <param name="StrSql"></param>
        /// <param name="XmlStrs"></param>
        /// <returns></returns>
        private bool ToGetXmlStrs(string StrSql, ref string XmlStrs)
        {
            string tableName = GetSqlKeyStr(StrSql);
            return GetXmlString(tableName, StrSql, false, ref XmlStrs);
        }

        /// <summary>
        /// 取指定的结果集(先得到key字符串,再根据此key得到数据字符串)
        /// </summary>
        /// <param name="StrSql"></param>
        /// <param name="AddWithKey"></param>
        /// <param name="XmlStrs"></param>
        /// <returns></returns>
        private bool GetXmlStrs(string StrSql, bool AddWithKey, ref string XmlStrs)
        {
            // Callers pass a temporary file path as XmlStrs and, after success, parse the same
            // variable as XML text. The native GetTable therefore replaces the value with the
            // result XML.
            string tableName = GetSqlKeyStr(StrSql);
            return GetTable(m_UserName, m_PsWord, m_DBIP, m_DBPort, m_DBSid, tableName, StrSql, AddWithKey, ref XmlStrs);
        }

        /// <summary>
        /// 得到SQL的主表
        /// </summary>
        /// <param name="Sql"></param>
        /// <returns></returns>
        private string GetSqlKeyStr(string Sql)
        {
            // Extracts the main table name from a query. It falls back to "lorlaLioTable" when the
            // text between FROM and WHERE or ORDER holds a comma. Example: "select a,b from
            // scott.emp e where x=1" is upper-cased, keeps " SCOTT.EMP E WHERE X=1" after FROM, is
            // cut at WHERE to "SCOTT.EMP E", loses the schema up to the dot to give "EMP E", and
            // keeps the text before the space: "EMP".
            string RetStr = "lorlaLioTable";
            // Tabs and line feeds become spaces, so " FROM ", " WHERE " and " ORDER " are still
            // found when the query is spread over several lines.
            string StrSql = Sql.Replace("\t", " ").ToUpper();
            StrSql = StrSql.Replace("\n", " ").ToUpper();
            int A = StrSql.IndexOf(" FROM ");
            StrSql = StrSql.Substring(A + 5);
            A = StrSql.IndexOf(" WHERE ");
            // Without WHERE the cut falls at ORDER, so "select * from t order by 1" yields "T".
            if (A == -1)
                A = StrSql.IndexOf(" ORDER ");
            // With neither keyword the whole remainder after FROM is used, so "select * from t"
            // gives "T". A comma list is not checked in this branch.
            if (A == -1)
            {
                RetStr = StrSql.Trim();
            }
            else
            {
                StrSql = StrSql.Substring(0, A).Trim();
                // A comma before WHERE or ORDER means several tables, and the default name is
                // kept.
                if (StrSql.IndexOf(",") == -1)
                {
                    RetStr = StrSql.Trim();
                }
            }
            A = RetStr.IndexOf(".");
            if (A > 0)
            {
                RetStr = RetStr.Substring(A + 1);
            }
            // Parentheses are removed, so a name written as "(T)" comes out as "T".
            RetStr = RetStr.Replace("(", "");
            RetStr = RetStr.Replace(")", "");
            RetStr = RetStr.Trim();
            A = RetStr.IndexOf(" ");
            if (A > 0)
            {
                RetStr = RetStr.Substring(0, A);
            }
            RetStr = RetStr.Trim();
            return RetStr;
        }

        /// <summary>
        /// 得到XML文件（用来创建返回结果集文件(保存返回结果集到XML文件)）
        /// </summary>
        /// <param name="MySql"></param>
        /// <param name="XmlFile"></param>
        /// <returns></returns>
        private bool ToGetXmlFile(string MySql, string XmlFile)
        {
            return GetXmlFile(MySql, XmlFile);
        }

        /// <summary>
        /// 上传Lob类型(包括上传Blob和Clob)
        /// </summary>
        private bool ToUpLoadLob(string SqlStr, string LobField, string LocalFile, bool lobType)
        {
            return UpLoadLob(SqlStr, LobField, LocalFile, lobType);
        }

        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <returns></returns>
        public bool OpenConnection()
        {
            // Each call runs SetDataBase again with the stored credentials, even when a connection
            // is already open. ErrMsg is cleared first, so a later check sees only this attempt's
            // error.
            ErrMsg = "";
            bool Open = false;
            try
            {
                Open = SetDataBase(m_UserName, m_PsWord, m_DBIP, m_DBPort, m_DBSid);
                if (!Open)
                {
                    GetError(ref ErrMsg);
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                }
                return Open;
            }
            catch (Exception ex)
            {
                Open = false;
            }
            // Reached when the first attempt threw, either from the native call or from the
            // rethrow above. A second SetDataBase attempt is made, and only its failure reaches
            // the caller, as an exception or as false.
            Open = SetDataBase(m_UserName, m_PsWord, m_DBIP, m_DBPort, m_DBSid);
            if (!Open)
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
            }
            return Open;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <returns></returns>
        public bool CloseConnection()
        {
            // The exception raised for a failed Close is caught by the catch below. Callers
            // therefore get false plus ErrMsg rather than an exception, whatever
            // needThrowException says.
            bool Closeed = false;
            try
            {
                Closeed = Close();
                if (!Closeed)
                {
                    GetError(ref ErrMsg);
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                }
            }
            catch (Exception ex)
            {
                Closeed = false;
            }
            return Closeed;
        }

        /// <summary>
        /// Closing is conditional. Inside transactions, GetRead readers and UpdateBLOBTable,
        /// AutoCloseConnection is false and this leaves the connection open for the calls that
        /// follow.
        /// </summary>
        private void CloseConnectEx()
        {
            if (AutoCloseConnection)
                CloseConnection();
        }

        #region 用来服务于GetDataSet(MySql,...)的公共方法部分
        /// <summary>
        /// 取得数据集的主结构
        /// </summary>
        /// <param name="m_TableName"></param>
        /// <param name="MySql"></param>
        /// <param name="IsInRegular"></param>
        /// <param name="XmlStrs"></param>
        /// <returns></returns>
        public bool ToGetDataSetInfo(string m_TableName, string MySql, bool IsInRegular, ref string XmlStrs)
        {
            // Passes straight through to the native library without opening the connection or
            // reading the error. The cursor wrappers below follow the same pattern.
            return GetDataSetInfo(m_TableName, MySql, IsInRegular,  ref XmlStrs);
        }

        #region 数据定位
        /// <summary>
        /// 数据定位(将读取游标移动到指定的读取索引数据库的位置)
        /// </summary>
        /// <param name="m_TableName"></param>
        /// <param name="XmlStrs"></param>
        /// <returns></returns>
        public bool ToGetRecordInfo(string m_TableName, ref string XmlStrs)
        {
            return GetRecordInfo(m_TableName, ref XmlStrs);
        }
        /// <summary>
        /// 判断是否是最后的记录
        /// </summary>
        /// <returns></returns>
        public bool ToIsEof()
        {
            return IsEof();
        }

        /// <summary>
        /// 获取当前异常信息
        /// </summary>
        /// <returns></returns>
        public string GetCurErrMsg()
        {
            // Refreshes ErrMsg from the native library, overwriting any message stored by managed
            // code such as an XML parse error.
            GetError(ref ErrMsg);
            return ErrMsg;
        }


        public int GetRowCount()
        {
            return GetRecordCount();
        }

        public bool CloseRead()
        {
            // Turns auto close back on before closing the cursor, undoing the switch GetRead made,
            // so the next public operation closes its connection again.
            AutoCloseConnection = true;
            return CloseCursor();
        }
        #endregion
        #endregion

        public bool ReadIsClose()
        {
            return IsCloseCursor();
        }

        public void SetShowErrMsg(bool Show)
        {
            SetIsShowError(Show);
        }

        /// <summary>
        /// 调用ADO.NET接口的GetDataTable方法获取数据表(虽然与ADO.NET接口一致,但因工程的限制,
        /// 其服务端代理实际上是返回的mctKeyStruct部分)
        /// </summary>
        /// <param name="StrSql"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string StrSql)
        {
            // Neither opens nor closes the connection itself; GetXmlStrs hands the stored
            // credentials to the native GetTable call.
            DataTable resultTable = GetResultTable(AppendParseTableWhereSql(StrSql), false);
            return resultTable;
        }

        /// <summary>
        /// Opens the connection and returns GetResultTable's table, or null when the fetch fails
        /// with exceptions off. It then closes through CloseConnectEx, which leaves the connection
        /// open inside a transaction or reader.
        /// </summary>
        public DataTable GetDataTable(string StrSql, bool AddWithKey)
        {
            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataTable resultTable = GetResultTable(AppendParseTableWhereSql(StrSql), AddWithKey);
            CloseConnectEx();
            return resultTable;
        }

        /// <summary>
        /// Fills a caller-supplied table instead of returning a new one. Existing columns and rows
        /// in curTable are kept and the result rows are appended. Failure is reported as false
        /// rather than null.
        /// </summary>
        public bool GetDataTable(string StrSql, bool AddWithKey, ref DataTable curTable)
        {
            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            bool result = Read(AppendParseTableWhereSql(StrSql), AddWithKey, ref curTable);
            CloseConnectEx();
            return result;
        }

        private bool Read(string strSql, bool AddWithKey, ref DataTable desTable)
        {
            // A unique path under the startup folder is passed in as the initial ref value. On
            // success the variable holds the result XML text instead.
            string xmlFile = Application.StartupPath + "\\" + Guid.NewGuid().ToString() + ".xml"; ;
            if (!GetXmlStrs(strSql, AddWithKey, ref xmlFile))
            {
                // Any exception from GetError itself is caught, and its message becomes ErrMsg, so
                // the failure still reaches the needThrowException check below.
                try
                {
                    GetError(ref ErrMsg);
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                }
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            DataSet curSet = new DataSet();
            try
            {
                // ReadXml loads the text, using its inline schema or inferring one. AcceptChanges
                // then marks the loaded rows Unchanged so they are not treated as inserts later.
                StringReader sr = new StringReader(xmlFile);
                curSet.ReadXml(sr);
                curSet.AcceptChanges();
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                // The raw XML, followed by the parse error wrapped as an XML comment, is written
                // to the log so the failing payload can be inspected.
                string fileName = xmlFile + "\n <!--" + ErrMsg + "-->";
                WirteLogEx(fileName);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            // BeginLoadData suspends notifications, index upkeep and constraints until
            // EndLoadData. Columns missing from desTable are added by name with the source type,
            // and existing columns keep their own type. ImportRow copies each row's values and its
            // Unchanged state.
            desTable.BeginLoadData();
            foreach (DataColumn column in curSet.Tables[0].Columns)
            {
                if (!desTable.Columns.Contains(column.ColumnName))
                {
                    desTable.Columns.Add(new DataColumn(column.ColumnName, column.DataType));
                }
            }
            foreach (DataRow row in curSet.Tables[0].Rows)
            {
                desTable.ImportRow(row);
            }
            desTable.EndLoadData();
            return true;
        }


        /// <summary>
        /// 取得一个表结构(将取得的主结构和数据流加载为表结构)
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private DataTable GetResultTable(string strSql, bool AddWithKey)
        {
            // Same fetch as Read, but the XML is loaded into a fresh DataSet and its first table
            // is returned still attached to that DataSet. GetDataSet relies on this through
            // curTable.DataSet.
            string xmlFile = Application.StartupPath + "\\" + Guid.NewGuid().ToString() + ".xml"; ;
            if (!GetXmlStrs(strSql, AddWithKey, ref xmlFile))
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataSet curSet = new DataSet();
            try
            {
                StringReader sr = new StringReader(xmlFile);
                curSet.ReadXml(sr);
                curSet.AcceptChanges();
            }
            catch (Exception ex)
            {
                // When ReadXml rejects the text, ClearXmlData rebuilds the data from the schema
                // and fills rows node by node. Only if that also fails is the error logged and
                // raised.
                if (!ClearXmlData(xmlFile, ref curSet))
                {
                    ErrMsg = ex.Message;
                    string fileName = xmlFile + "\n <!--" + ErrMsg + "-->";
                    WirteLogEx(fileName);
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                    return null;
                }

            }
            return curSet.Tables[0];
        }
        /// <summary>
        /// Fallback loader. It reads only the embedded schema into dstData, then walks the
        /// NewDataSet/&lt;first table name&gt; elements and copies each child element's text into
        /// the column of the same name. Example:
        /// &lt;NewDataSet&gt;&lt;T&gt;&lt;ID&gt;1&lt;/ID&gt;&lt;/T&gt;&lt;/NewDataSet&gt; adds one
        /// row whose ID is "1", converted to the column type by the DataRow indexer.
        /// </summary>
        private bool ClearXmlData(string strXml, ref DataSet dstData)
        {
            try
            {
                //标准格式中带::的话 也会导致加载失败、标准XML格式中，0开头的字段也会导致加载失败
                XmlDocument xmlDoc = new XmlDocument();
                // Clearing the resolver keeps the parser from fetching external DTDs or entities
                // referenced by the text.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(strXml);


                //组织表结构
                System.IO.StringReader sr = null;
                XmlTextReader xr = null;
                sr = new System.IO.StringReader(strXml);
                xr = new XmlTextReader(sr);
                xr.XmlResolver = null;
                // ReadXmlSchema builds the tables and columns from the schema in the text without
                // loading any rows.
                dstData.ReadXmlSchema(xr);

                //组织数据
                string rootName = dstData.Tables[0].TableName;
                XmlNodeList nodes = xmlDoc.SelectNodes("NewDataSet/" + rootName);
                foreach (XmlNode node in nodes)
                {
                    DataRow addRow = dstData.Tables[0].NewRow();

                    //遍历节点，将结果附加到表中
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        try
                        {
                            // A child element with no matching column, or text that cannot be
                            // converted, raises an error that is shown in a message box. The row
                            // is still added with its remaining values.
                            addRow[childNode.Name] = childNode.InnerText;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                    }

                    dstData.Tables[0].Rows.Add(addRow);
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }

            // Rows added with Rows.Add stay Added until this AcceptChanges marks them Unchanged.
            dstData.AcceptChanges();
            return true;
        }

        /// <summary>
        /// 源字符串编码
        /// </summary>
        /// <param name="SourceStr"></param>
        /// <returns></returns>
        public string GetEnCodeStr(string SourceStr)
        {
            // Round-trips the trimmed string through UTF-8. The result equals the trimmed input,
            // except that unpaired surrogates become U+FFFD. Example: "  abc  " returns "abc".
            SourceStr = SourceStr.Trim();
            UTF8Encoding EnCode = new UTF8Encoding();
            byte[] OldStr = EnCode.GetBytes(SourceStr);
            return EnCode.GetString(OldStr).Trim();
        }

        private string GetEnCodeEx(string SourceStr)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(SourceStr);

            MemoryStream memoryStream = new MemoryStream();

            UTF8Encoding encoding = new UTF8Encoding();


            string xmlStr = encoding.GetString(bytes).Trim();
            return xmlStr;
        }


        /// <summary>
        /// Accepts either XML text or a path ending in ".xml". A path is loaded and the file
        /// deleted, while text is parsed directly; either way the document then feeds GetSchema and
        /// GetRowsData.
        /// </summary>
        private DataTable XmlToDt(string xml)
        {
            XmlDocument myXmlDoc = new XmlDocument();
            myXmlDoc.XmlResolver = null;
            try
            {
                string tmpXml = xml.Trim();
                // The comparison ignores case, so "RESULT.XML" is also taken as a path.
                if (xml.EndsWith(".xml", true, null))
                {
                    if (File.Exists(xml))
                    {
                        myXmlDoc.Load(xml);
                        File.Delete(xml);
                    }
                }
                else
                {
                    myXmlDoc.LoadXml(xml);
                }
            }
            catch (Exception ex)
            {
                // On a parse failure, the message and the text length are shown in message boxes
                // and the input is logged before null is returned.
                MessageBox.Show(ex.Message);
                MessageBox.Show(xml.Length.ToString());
                WirteLogEx(xml);
                return null;
            }

            DataTable myDataTable = new DataTable();
            Hashtable keyHashTable = new Hashtable();
            GetSchema(myDataTable, myXmlDoc, keyHashTable);
            GetRowsData(myDataTable, myXmlDoc, keyHashTable);
            myDataTable.AcceptChanges();
            return myDataTable;
        }

        public DataTable GetDataTableEx(string StrSql)
        {
            // Unlike GetDataTable, the native side writes the result straight to a file under the
            // startup folder. XmlToTable parses that file in the GetSchema/GetRowsData layout, and
            // the file is then deleted.
            string guid = Guid.NewGuid().ToString();
            string Path = Application.StartupPath + "\\" + guid + ".xml"; ;
            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }

            // On failure the connection goes through CloseConnectEx before raising, so with auto
            // close on the error path does not leave it open.
            if (!ToGetXmlFile(AppendParseTableWhereSql(StrSql), Path))
            {
                GetError(ref ErrMsg);
                CloseConnectEx();
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataTable resultTable = new DataTable();
            resultTable = XmlToTable(Path);
            File.Delete(Path);
            CloseConnectEx();
            return resultTable;
        }

        /// <summary>
        /// GetResultTable returns the first table still owned by the DataSet it was read into, so
        /// that DataSet is what comes back.
        /// </summary>
        public DataSet GetDataSet(string StrSql)
        {
            DataTable curTable = GetResultTable(AppendParseTableWhereSql(StrSql), false);
            if (curTable == null)
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataSet curSet = new DataSet();
            curSet = curTable.DataSet;
            curSet.AcceptChanges();
            return curSet;
        }

        public DataSet GetDataSet(string StrSql, bool AddWithKey)
        {
            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataTable curTable = GetResultTable(AppendParseTableWhereSql(StrSql), AddWithKey);
            if (curTable == null)
            {
                CloseConnectEx();
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataSet curSet = new DataSet();
            curSet = curTable.DataSet;
            curSet.AcceptChanges();
            CloseConnectEx();
            return curSet;
        }


        /// <summary>
        /// Runs several queries and collects their tables into one DataSet. StrSqlList and
        /// SaveTableName are split on every character of Sep. With Sep ";", the list "select a from
        /// t1;select b from t2" and the names "X;Y" produce tables X and Y. Queries beyond the
        /// supplied names keep the name ReadXml gave them.
        /// </summary>
        public DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep)
        {
            DataSet curSet = new DataSet();
            string[] SqlAr = StrSqlList.Split(Sep.ToCharArray());
            string[] TempName = SaveTableName.Split(Sep.ToCharArray());
            int TempIndex = 0;

            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            try
            {
                foreach (string StrSql in SqlAr)
                {
                    DataTable curTable = GetResultTable(AppendParseTableWhereSql(StrSql), false);
                    if (curTable == null)
                    {
                        CloseConnectEx();
                        if (needThrowException)
                            throw new Exception(ErrMsg);
                        return null;
                    }
                    // A DataTable can belong to only one DataSet. It is therefore detached from
                    // the set GetResultTable loaded it into before Tables.Add, which would throw
                    // otherwise.
                    if (curTable.DataSet != null)
                    {
                        curTable.DataSet.Tables.Remove(curTable);
                    }
                    if (TempIndex < TempName.Length)
                    {
                        curTable.TableName = TempName[TempIndex];
                    }
                    // Two tables with the same name make Tables.Add throw. The catch turns that
                    // into ErrMsg, closes the connection, and returns null or rethrows.
                    curSet.Tables.Add(curTable);
                    TempIndex++;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                CloseConnectEx();
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            curSet.AcceptChanges();
            CloseConnectEx();
            return curSet;
        }

        /// <summary>
        /// Same as the overload above, with AddWithKey passed on to the native fetch.
        /// </summary>
        public DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep, bool AddWithKey)
        {
            DataSet curSet = new DataSet();
            string[] SqlAr = StrSqlList.Split(Sep.ToCharArray());
            string[] TempName = SaveTableName.Split(Sep.ToCharArray());
            int TempIndex = 0;

            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            try
            {
                foreach (string StrSql in SqlAr)
                {
                    DataTable curTable = GetResultTable(AppendParseTableWhereSql(StrSql), AddWithKey);
                    if (curTable == null)
                    {
                        CloseConnectEx();
                        if (needThrowException)
                            throw new Exception(ErrMsg);
                        return null;
                    }
                    if (curTable.DataSet != null)
                    {
                        curTable.DataSet.Tables.Remove(curTable);
                    }
                    // An empty SaveTableName leaves each table with its ReadXml name, instead of
                    // renaming it to the empty string that Split returns.
                    if (!String.IsNullOrEmpty(SaveTableName) && TempIndex < TempName.Length)
                    {
                        curTable.TableName = TempName[TempIndex];
                    }
                    curSet.Tables.Add(curTable);
                    TempIndex++;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                CloseConnectEx();
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            curSet.AcceptChanges();
            CloseConnectEx();
            return curSet;
        }

        /// <summary>
        /// Writes a table's pending changes to the database, then accepts them so they are not sent
        /// twice. Tables with a BLOB or long-text column go to UpdateBLOBTable, which applies each
        /// row inside a named transaction. All other tables become one batch of insert, delete and
        /// update statements joined by TheEndFlagSocketStr.
        /// </summary>
        public bool UpdateDataTable(DataTable curTable)
        {
            // GetChanges returns null when no row is Added, Modified or Deleted, so an unchanged
            // table succeeds without touching the database.
            if (curTable.GetChanges() == null)
            {
                return true;
            }
            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            // Column metadata, including primary keys, is queried from the database here, which is
            // why the connection is opened first.
            FieldInfo[] curInfo = GetFieldInfo(curTable);
            if (IsHasBlobClob(curInfo))
            {
                //如果有Blob字段则启用事务处理
                return UpdateBLOBTable(curTable, curInfo);
            }
            // An empty batch means every modified row turned out to have no changed column after
            // comparison.
            string strSql = GetUpdateSql(curTable, curInfo);
            if (String.IsNullOrEmpty(strSql.Trim()))
            {
                return true;
            }
            bool B;
            // In an ASP.NET host, the batch goes through the variant that receives the stored
            // credentials with the call.
            if (IsBSApp)
                B = DoExcuteMultySqlHasBack(m_UserName, m_PsWord, m_DBIP, m_DBPort, m_DBSid, strSql,
                    TheEndFlagSocketStr);
            else
                B = ExcuteMultySqlHasBack(strSql, TheEndFlagSocketStr);
            // AcceptChanges after success turns Added and Modified rows into Unchanged and removes
            // Deleted ones, so a repeated call finds nothing to send.
            if (B)
                curTable.AcceptChanges();
            else
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
            }
            CloseConnectEx();
            return B;
        }

        /// <summary>
        /// Follows the same steps as UpdateDataTable(DataTable).
        /// </summary>
        public bool UpdateDataTable(DataTable curTable, DataValidTimePeriod ValidPeriodInfo)
        {
            if (curTable.GetChanges() == null)
            {
                return true;
            }
            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            FieldInfo[] curInfo = GetFieldInfo(curTable);
            if (this.IsHasBlobClob(curInfo))
            {
                return UpdateBLOBTable(curTable, curInfo);
            }
            string strSql = GetUpdateSql(curTable, curInfo);
            if (String.IsNullOrEmpty(strSql.Trim()))
            {
                return true;
            }
            bool B;
            if (IsBSApp)
                B = DoExcuteMultySqlHasBack(m_UserName, m_PsWord, m_DBIP, m_DBPort, m_DBSid, strSql,
                    TheEndFlagSocketStr);
            else
                B = ExcuteMultySqlHasBack(strSql, TheEndFlagSocketStr);
            if (B)
                curTable.AcceptChanges();
            else
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
            }
            CloseConnectEx();
            return B;
        }

        public bool UpdateDataSet(DataSet curSet)
        {
            bool B = true;
            if (!OpenConnection())
            {
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            // Every table is attempted even after one returns false, and the result is false if
            // any table failed. Each UpdateDataTable call opens the connection again and may close
            // it when auto close is on.
            foreach (DataTable curTable in curSet.Tables)
            {
                if (!UpdateDataTable(curTable))
                {
                    B = false;
                }
            }
            CloseConnectEx();
            return B;
        }

        public bool UpdateDataSet(DataSet curSet, int TableIndex)
        {
            return UpdateDataTable(curSet.Tables[TableIndex]);
        }

        public bool UpdateDataSet(DataSet curSet, string TableName)
        {
            return UpdateDataTable(curSet.Tables[TableName]);
        }
        /// <summary>
        /// 执行任一SQL更新语句
        /// </summary>
        /// <param name="StrSql"></param>
        /// <returns></returns>
        public bool ExcuteMySql(string StrSql)
        {
            // The ASP.NET branch skips OpenConnection because DoExecuteSql takes the credentials
            // directly. Otherwise the connection is opened and ExcuteSql runs on it, and a failed
            // open returns false when exceptions are off.
            bool B;
            if (IsBSApp)
                B = DoExecuteSql(m_UserName, m_PsWord, m_DBIP, m_DBPort, m_DBSid, StrSql);
            else
            {
                if (!OpenConnection())
                    return false;
                B = ExcuteSql(StrSql);
            }
            if (!B)
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
            }
            CloseConnectEx();
            return B;
        }

        /// <summary>
        /// 执行多条SQL更新语句
        /// </summary>
        /// <param name="StrSqlList"></param>
        /// <param name="Spec"></param>
        /// <returns></returns>
        public bool ExcuteMySql(string StrSqlList, string Spec)
        {
            if (!OpenConnection())
            {
                return false;
            }
            bool B;
            if (IsBSApp)
                B = DoExcuteMultySql(m_UserName, m_PsWord, m_DBIP, m_DBPort, m_DBSid, StrSqlList, Spec);
            else
            {
                if (!OpenConnection())
                    return false;
                B = ExcuteMultySql(StrSqlList, Spec);
            }
            if (!B)
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
            }
            CloseConnectEx();
            return B;
        }

        /// <summary>
        /// 取得一个数据读取类(仅可直接读取查询结果,如果需要更新则需要通过事务来操作)
        /// </summary>
        /// <param name="StrSql"></param>
        /// <returns></returns>
        public OracleDisUserClientRead GetRead(string StrSql)
        {
            // Auto close is switched off before the reader is built, so later calls through this
            // instance leave the connection open. CloseRead switches it back on.
            AutoCloseConnection = false;
            OracleDisUserClientRead Read = new OracleDisUserClientRead(this, StrSql);
            return Read;
        }

        /// <summary>
        /// Replaces the two-character text of a backslash plus "t", not a tab character, with a
        /// space. A query holding "select *\tfrom t" in that literal form becomes "select * from
        /// t".
        /// </summary>
        private string AppendParseTableWhereSql(string Sql)
        {
            string NewSql = Sql.Replace("\\t", " ");
            return NewSql;
        }
        /// <summary>
        /// Loads a file in the layout GetSchema and GetRowsData expect. Unlike XmlToDt, it leaves
        /// the file in place, and a missing file throws from XmlDocument.Load.
        /// </summary>
        private DataTable XmlToTable(string Path)
        {
            XmlDocument myXmlDoc = new XmlDocument();
            myXmlDoc.XmlResolver = null;
            myXmlDoc.Load(Path);
            DataTable myDataTable = new DataTable();
            Hashtable keyHashTable = new Hashtable();

            GetSchema(myDataTable, myXmlDoc, keyHashTable);
            GetRowsData(myDataTable, myXmlDoc, keyHashTable);
            myDataTable.AcceptChanges();
            return myDataTable;
        }
        /// <summary>
        /// Builds the columns from the schema part of the document: the element named xml, its
        /// first child, and that child's first child. Each child of that last element describes one
        /// column through name, rs:nullable and rs:basetable, and, on its own first child, dt:type
        /// and rs:maybenull. Column elements without a name attribute are skipped.
        /// </summary>
        private void GetSchema(DataTable myDataTable, XmlDocument myXmlDoc, Hashtable keyHashTable)
        {
            XmlNamespaceManager myNameSpaceMgr = new XmlNamespaceManager(myXmlDoc.NameTable);
            myNameSpaceMgr.AddNamespace("s", "LorlaLio.DBAccess");
            XmlNode mySchemaNode = myXmlDoc.SelectSingleNode("//xml", myNameSpaceMgr);
            mySchemaNode = mySchemaNode.ChildNodes[0];
            mySchemaNode = mySchemaNode.ChildNodes[0];
            string tableName = "";
            string kindStr = "";
            string keyStr = "";
            string baseStr = "";
            foreach (XmlNode curXml in mySchemaNode.ChildNodes)
            {
                XmlElement curElement = (XmlElement)curXml;
                if (curElement.Attributes["name"] == null)
                {
                    continue;
                }
                DataColumn curColumn = new DataColumn();
                keyStr = curElement.Attributes["name"].Value.Trim();
                curColumn.Caption = keyStr;
                // Each named column element needs an rs:basecolumn attribute, or reading its Value
                // throws. The column name itself is taken from the name attribute.
                baseStr = curElement.Attributes["rs:basecolumn"].Value.Trim();
                baseStr = keyStr;
                curColumn.ColumnName = baseStr;
                // The map from attribute name to column name lets GetRowsData resolve each row
                // attribute. A repeated name makes Hashtable.Add throw.
                keyHashTable.Add(keyStr, baseStr);
                // The table name is overwritten on every named column, so it comes from the last
                // one. If that column lacks rs:basetable, the table is named "lorlaLioTable".
                if (curElement.Attributes["rs:basetable"] == null)
                {
                    tableName = "lorlaLioTable";
                }
                else
                {
                    tableName = curElement.Attributes["rs:basetable"].Value.Trim();
                }
                if (curElement.Attributes["rs:nullable"] != null)
                {
                    if (curElement.Attributes["rs:nullable"].Value.ToLower().Trim() == "true")
                    {
                        curColumn.AllowDBNull = true;
                    }
                    else
                    {
                        curColumn.AllowDBNull = false;
                    }
                }
                XmlElement xmlElment = (XmlElement)curXml.ChildNodes[0];
                kindStr = xmlElment.Attributes["dt:type"].Value.Trim().ToLower();
                // The type names map as follows: "r4" and "float" to float, "int" to int,
                // "datetime" to DateTime, "bin.hex" to a byte array, and "string" or any unlisted
                // name to String, so unknown types are kept as text.
                switch (kindStr)
                {
                    case "string":
                        curColumn.DataType = typeof(String);
                        break;
                    case "r4":
                        curColumn.DataType = typeof(float);
                        break;
                    case "float":
                        curColumn.DataType = typeof(float);
                        break;
                    case "int":
                        curColumn.DataType = typeof(int);
                        break;
                    case "datetime":
                        curColumn.DataType = typeof(DateTime);
                        break;
                    case "bin.hex":
                        curColumn.DataType = typeof(Byte[]);
                        break;
                    default:
                        curColumn.DataType = typeof(String);
                        break;
                }
                // rs:maybenull on the type element is read after rs:nullable, so it wins when both
                // are present.
                if (xmlElment.Attributes["rs:maybenull"] != null)
                {
                    if (xmlElment.Attributes["rs:maybenull"].Value.ToString().ToLower().Trim() == "true")
                    {
                        curColumn.AllowDBNull = true;
                    }
                    else
                    {
                        curColumn.AllowDBNull = false;
                    }
                }
                // A column name already present is skipped, so the first definition wins.
                if (!myDataTable.Columns.Contains(curColumn.ColumnName))
                {
                    myDataTable.Columns.Add(curColumn);
                }
            }
            myDataTable.TableName = tableName;
        }

        /// <summary>
        /// Reads the data part, the second child of the xml element. Each child element there is
        /// one row, and each attribute holds one column value, named as in the schema.
        /// </summary>
        private void GetRowsData(DataTable myDataTable, XmlDocument myXmlDoc, Hashtable keyHashTable)
        {
            XmlNamespaceManager myNameSpaceMgr = new XmlNamespaceManager(myXmlDoc.NameTable);
            myNameSpaceMgr.AddNamespace("s", "LorlaLio.DBAccess");
            XmlNode mySchemaNode = myXmlDoc.SelectSingleNode("//xml", myNameSpaceMgr);
            mySchemaNode = mySchemaNode.ChildNodes[1];
            string keyStr = "";
            string contentStr = "";
            int curCount = 0;
            foreach (XmlNode curXml in mySchemaNode.ChildNodes)
            {
                DataRow curRow = myDataTable.NewRow();
                XmlElement curElement = (XmlElement)curXml;
                curCount = 0;
                for (int i = 0; i < curElement.Attributes.Count; i++)
                {
                    curCount++;
                    keyStr = curElement.Attributes[i].Name;
                    contentStr = curElement.Attributes[i].Value;
                    // Byte-array columns hold hex text that SoapHexBinary.Parse turns into bytes,
                    // so "0A1B" becomes {0x0A, 0x1B}. Other values are assigned as strings and
                    // converted to the column type by the DataRow indexer.
                    if (myDataTable.Columns[keyStr].DataType.ToString().ToLower() == "system.byte[]")
                    {
                        curRow[keyHashTable[keyStr].ToString()] = System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary.Parse(contentStr).Value;
                    }
                    else
                    {
                        curRow[keyHashTable[keyStr].ToString()] = contentStr;
                    }
                }
                // Only elements carrying at least one attribute add a row, so one whose values
                // were all omitted is dropped.
                if (curCount > 0)
                {
                    myDataTable.Rows.Add(curRow);
                }
            }
        }

        /// <summary>
        /// Builds one batch string from the table's changes. Example: two Added rows and then a
        /// Modified row whose values all equal the originals produce "insert ...;insert ...;". The
        /// separator added before the third row has nothing after it and is stripped at the end.
        /// </summary>
        private string GetUpdateSql(DataTable curTable, FieldInfo[] curInfo)
        {
            string updateStr = "";
            DataTable modifyDataTable;
            modifyDataTable = curTable.GetChanges();
            if (modifyDataTable == null)
            {
                return "";
            }
            string OneSql = "";
            foreach (DataRow curRow in modifyDataTable.Rows)
            {
                // The separator goes in only when the batch is non-empty and does not already end
                // with it, so skipped rows never produce ";;".
                if (updateStr != "" && !updateStr.EndsWith(TheEndFlagSocketStr))
                {
                    updateStr += TheEndFlagSocketStr;
                }
                switch (curRow.RowState)
                {
                    case DataRowState.Added:
                        updateStr += GetInsertSql(curRow, curInfo, curTable.TableName);
                        break;
                    case DataRowState.Deleted:
                        updateStr += GetDeleteSql(curRow, curInfo, curTable.TableName);
                        break;
                    // GetAlterSql returns "" when no column changed, and then nothing is appended.
                    case DataRowState.Modified:
                        OneSql = GetAlterSql(curRow, curInfo, curTable.TableName);
                        if (!String.IsNullOrEmpty(OneSql))
                        {
                            updateStr += OneSql;
                        }
                        break;
                    default:
                        break;
                }
            }
            //整个语句的最后不能有TheEndFlagSocketStr
            if (updateStr.EndsWith(TheEndFlagSocketStr))
            {
                updateStr = updateStr.Substring(0, updateStr.Length - TheEndFlagSocketStr.Length);
            }
            return updateStr;
        }

        /// <summary>
        /// Describes each column for SQL building: the upper-cased name, whether it is in the
        /// primary key, and the text placed around its values. String columns are quoted, DateTime
        /// values are wrapped in to_date with a 24-hour format, byte arrays are flagged as BLOB,
        /// and all other types are written bare.
        /// </summary>
        private FieldInfo[] GetFieldInfo(DataTable pTable)
        {
            // GetPrimaryStr returns null when no key is found. The empty array then leaves every
            // column marked as non-key.
            string[] PrimaryAr = this.GetPrimaryStr(pTable.TableName) ?? new string[0];
            FieldInfo[] Ret = new FieldInfo[pTable.Columns.Count];
            string sType = "";
            string tName = "";
            int TempIndex = 0;
            foreach (DataColumn pColumn in pTable.Columns)
            {
                FieldInfo Info = new FieldInfo();
                tName = pColumn.ColumnName.Trim().ToUpper();
                Info.Name = tName;
                foreach (string iName in PrimaryAr)
                {
                    if (iName.ToUpper() == tName)
                    {
                        Info.PrimaryKey = true;
                        break;
                    }
                }
                // The lowered full type name, such as "system.string" or "system.datetime",
                // selects the branch.
                sType = pColumn.DataType.ToString().ToLower().Trim();
                Info.FiledType = sType;
                switch (sType)
                {
                    case "varchar2":
                    case "char":
                    case "system.string":
                        Info.HeadStr = "'";
                        Info.EndStr = "'";
                        // A string column counts as CLOB when any non-deleted row holds more than
                        // 1000 characters. That sends the whole table through UpdateBLOBTable.
                        Info.IsCLOB = IsCLOB(tName, pTable);
                        break;
                    case "system.datetime":
                        // The value's ToString text is placed between "to_date('" and
                        // "','yyyy-mm-dd HH24:MI:SS')".
                        Info.HeadStr = "to_date('";
                        Info.EndStr = "','yyyy-mm-dd HH24:MI:SS')";
                        break;
                    case "system.byte[]":
                        Info.IsBLOB = true;
                        break;
                    default:
                        Info.HeadStr = "";
                        Info.EndStr = "";
                        break;
                }
                Ret[TempIndex] = Info;
                TempIndex++;
            }
            return Ret;
        }

        /// <summary>
        /// 将值中的单引号转义后再拼入SQL
        /// </summary>
        private static string EscapeSqlValue(string Value)
        {
            // Doubling single quotes keeps a value inside its quoted literal, so "it's" becomes
            // "it''s".
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// Builds "insert into T (...) values(...)" from every non-BLOB column except PY_QUERY.
        /// Example: ID 5 (int) and NAME "it's" give "insert into T (ID,NAME) values(5,'it''s')".
        /// </summary>
        private string GetInsertSql(DataRow curRow, FieldInfo[] curInfo, string TableName)
        {
            string InsertStr = "insert into " + TableName + " (";
            string FieldStr = "";
            string ValueStr = "";
            string TempValue = "";
            foreach (FieldInfo curFd in curInfo)
            {
                if (curFd.IsBLOB)
                {
                    continue;
                }
                //对于表示模糊搜索的字段不用
                if (curFd.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }

                TempValue = curRow[curFd.Name].ToString();
                if (FieldStr != "")
                {
                    FieldStr += ","; ValueStr += ",";
                }
                FieldStr += curFd.Name;
                // Empty text, which is also what DBNull prints, becomes null, so an empty string
                // in a text column is stored as null rather than ''.
                if (TempValue == "")
                {
                    ValueStr += "null";
                }
                else
                {
                    ValueStr += curFd.HeadStr + EscapeSqlValue(TempValue) + curFd.EndStr;
                }
            }
            InsertStr += FieldStr + ") values(" + ValueStr + ")";
            return InsertStr;
        }

        /// <summary>
        /// Deletes by primary key using the original values, because reading a deleted row's
        /// current values throws. Example: a key ID that was 5 gives "delete T where ID=5".
        /// </summary>
        private string GetDeleteSql(DataRow curRow, FieldInfo[] curInfo, string TableName)
        {
            string DeleteStr = "delete " + TableName + " where ";
            string TempWhere = "";
            foreach (FieldInfo curFd in curInfo)
            {
                if (!curFd.PrimaryKey)
                {
                    continue;
                }
                if (TempWhere != "")
                {
                    TempWhere += " and ";
                }
                TempWhere += curFd.Name + "=" + curFd.HeadStr + EscapeSqlValue(curRow[curFd.Name, DataRowVersion.Original].ToString()) + curFd.EndStr;
            }
            DeleteStr += TempWhere;
            return DeleteStr;
        }

        /// <summary>
        /// Builds an update that sets only the columns whose text changed and finds the row by its
        /// original primary key values, so editing a key column still finds the old row. Example:
        /// NAME changed to "b" on key ID 5 gives "update T set NAME='b' where ID=5".
        /// </summary>
        private string GetAlterSql(DataRow curRow, FieldInfo[] curInfo, string TableName)
        {
            string UpdateStr = "update " + TableName + " set ";
            string TempSet = "";
            string TempWhere = "";
            foreach (FieldInfo curFd in curInfo)
            {
                if (curFd.IsBLOB)
                {
                    continue;
                }
                //对于表示模糊搜索的字段不用
                if (curFd.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }
                if (curFd.PrimaryKey)
                {
                    if (TempWhere != "")
                    {
                        TempWhere += " and ";
                    }
                    TempWhere += curFd.Name + "=" + curFd.HeadStr + EscapeSqlValue(curRow[curFd.Name, DataRowVersion.Original].ToString()) + curFd.EndStr;
                }
                // Values are compared as text, so an unchanged column, key or not, is left out of
                // SET.
                if (curRow[curFd.Name].ToString() == curRow[curFd.Name, DataRowVersion.Original].ToString())
                {
                    continue;
                }
                if (TempSet != "")
                {
                    TempSet += ",";
                }
                TempSet += curFd.Name + "=";
                if (String.IsNullOrEmpty(curRow[curFd.Name].ToString()))
                {
                    TempSet += "null";
                }
                else
                {
                    TempSet += curFd.HeadStr + EscapeSqlValue(curRow[curFd.Name].ToString()) + curFd.EndStr;
                }
            }
            // With no changed column there is no statement, and the caller skips this row.
            if (TempSet.Trim() == "")
            {
                return "";
            }
            UpdateStr += TempSet + " where " + TempWhere;
            return UpdateStr;
        }

        /// <summary>
        /// Looks up the primary key column names of a table and returns null when there are none.
        /// One specific table name is rejected with an exception before any query runs.
        /// </summary>
        public string[] GetPrimaryStr(string TableName)
        {
            if (TableName.ToLower() == "havweitable")
            {
                throw new Exception("复合表不支持直接更新。");
            }
            DataTable dTable = GetPrimaryDataTable(TableName);
            int Count = dTable.Rows.Count;
            if (Count == 0)
            {
                return null;
            }
            string[] Ret = new string[Count];
            int TempIndex = 0;
            foreach (DataRow dRow in dTable.Rows)
            {
                Ret[TempIndex] = dRow[0].ToString();
                TempIndex++;
            }
            return Ret;
        }

        private DataTable GetPrimaryDataTable(string TableName)
        {
            string StrSql = "SELECT D.COLUMN_NAME AS COLNAME  FROM USER_CONS_COLUMNS D, USER_CONSTRAINTS M ";
            StrSql += " WHERE M.CONSTRAINT_NAME = D.CONSTRAINT_NAME   AND M.CONSTRAINT_TYPE = 'P' AND M.TABLE_NAME = '";
            StrSql += EscapeSqlValue(TableName.ToUpper().Trim()) + "'";
            // First asks the Oracle data dictionary for the columns of the table's primary key
            // constraint. An empty result falls back to the table named by DBAccess.DicFieldName,
            // filtered on ZM and BM.
            DataTable Ret = GetResultTable(StrSql, false);
            if (Ret.Rows.Count == 0)
            {
                StrSql = "select ZDDM as COLNAME from " + DBAccess.DicFieldName + "  where ZM = 'Y' and  BM= '" + EscapeSqlValue(TableName) + "'";
                Ret = this.GetResultTable(StrSql, false);
            }
            return Ret;
        }

        /// <summary>
        /// True as soon as one column is flagged BLOB or CLOB.
        /// </summary>
        private bool IsHasBlobClob(FieldInfo[] curInfo)
        {
            bool B = false;
            int Index = 0;
            foreach (FieldInfo curFd in curInfo)
            {
                if (curFd.IsBLOB)
                {
                    B = true;
                    break;
                }
                if (curFd.IsCLOB)
                {
                    B = true;
                    break;
                }
            }
            return B;
        }

        /// <summary>
        /// Example: a column with one 1001-character value returns true, while values of 1000
        /// characters or fewer return false. Deleted rows are skipped because reading their current
        /// values throws.
        /// </summary>
        private bool IsCLOB(string pFieldName, DataTable pTable)
        {
            int MaxLen = 1000;//最大1000字符
            foreach (DataRow curRow in pTable.Rows)
            {
                if (curRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (curRow[pFieldName].ToString().Length > MaxLen)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies each changed row with its own statement inside a transaction named
        /// "UpdateBLOBTable". It commits if every row succeeded and rolls back at the first
        /// failure. AcceptChanges runs only after a successful commit.
        /// </summary>
        private bool UpdateBLOBTable(DataTable m_Table, FieldInfo[] FieldInfo)
        {
            if (!OpenConnection())
            {
                return false;
            }

            //事务中的各行语句不自动关闭连接,直到提交或回滚之后
            bool AutoClose = AutoCloseConnection;
            // AutoCloseConnection is saved and switched off so that ExcuteMySql inside the row
            // helpers does not close the connection in the middle of the transaction. It is
            // restored before the commit or rollback.
            AutoCloseConnection = false;
            CreateTrans("UpdateBLOBTable");
            BeginTrans("UpdateBLOBTable");

            bool result = true;
            // Unchanged rows hit the default branch and continue without touching result.
            foreach (DataRow curRow in m_Table.Rows)
            {
                switch (curRow.RowState)
                {
                    case DataRowState.Added:
                        result = InsertBlobRow(curRow, FieldInfo, m_Table.TableName);
                        break;
                    case DataRowState.Deleted:
                        result = DeleteBlobRow(curRow, FieldInfo, m_Table.TableName);
                        break;
                    case DataRowState.Modified:
                        result = UpdateBlobRow(curRow, FieldInfo, m_Table.TableName);
                        break;
                    default:
                        continue;
                }
                // The first failing row stops the loop, with its native error in ErrMsg.
                if (!result)
                {
                    GetError(ref ErrMsg);
                    break;
                }
            }
            AutoCloseConnection = AutoClose;
            if (result)
            {
                if (!CommitTrans("UpdateBLOBTable"))
                {
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                }
                else
                    m_Table.AcceptChanges();
            }
            else
            {
                if (!RollBackTrans("UpdateBLOBTable"))
                {
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                }
            }
            // Closes only if the caller had auto close on.
            CloseConnectEx();
            return result;
        }

        /// <summary>
        /// Inserts a new row that holds LOB values. Every LOB column is first inserted as
        /// EMPTY_BLOB() or EMPTY_CLOB(), and the insert returns the first LOB column. When more
        /// than one LOB has data, an update template sets the others empty again and returns the
        /// second one. The non-empty values are then uploaded through ToUpLoadLobStreamArray or
        /// ToInsertLobStreamArray, and without any LOB data the plain insert runs through
        /// ExcuteMySql.
        /// </summary>
        private bool InsertBlobRow(DataRow curRow, FieldInfo[] curInfo, string TableName)
        {
            string InsertStr = "insert into " + TableName + " (";
            string FieldStr = "";
            string ValueStr = "";
            string TempValue = "";
            string PointBlob = "";
            string TempBlob = "";
            int BlobNum = 0;
            bool HasBlob = false;

            string UpdateStr = "update " + TableName + " set ";
            string TempSet = "";
            string TempWhere = "";
            bool ExcuteTemp;
            foreach (FieldInfo curFd in curInfo)
            {
                TempValue = curRow[curFd.Name].ToString();
                if (FieldStr != "")
                {
                    FieldStr += ",";
                    ValueStr += ",";
                }
                FieldStr += curFd.Name;
                if (curFd.IsBLOB || curFd.IsCLOB)
                {
                    // TempBlob is the first LOB column in column order, whether or not its value
                    // is empty.
                    if (TempBlob == "")
                    {
                        TempBlob = curFd.Name;
                    }
                    if (curFd.IsBLOB)
                        ValueStr += "EMPTY_BLOB()";
                    else
                        ValueStr += "EMPTY_CLOB()";
                    // Only non-empty LOB values are counted. From the second one on, each is also
                    // added to the update's SET list.
                    if (curRow[curFd.Name].ToString() != "")
                    {
                        HasBlob = true;
                        if (BlobNum > 0)
                        {
                            if (TempSet != "")
                            {
                                TempSet += ",";
                            }
                            if (curFd.IsBLOB)
                                TempSet += curFd.Name + " = EMPTY_BLOB()";
                            else
                                TempSet += curFd.Name + " = EMPTY_CLOB()";
                        }
                        BlobNum++;
                        // PointBlob is the second non-empty LOB column, which the update's
                        // returning clause names.
                        if (BlobNum == 2)
                        {
                            PointBlob = curFd.Name;
                        }
                    }
                }
                else
                {
                    if (TempValue == "")
                    {
                        ValueStr += "null";
                    }
                    else
                    {
                        ValueStr += curFd.HeadStr + EscapeSqlValue(TempValue) + curFd.EndStr;
                    }
                    // Primary key values go into the update's WHERE as current values, since the
                    // row is new.
                    if (curFd.PrimaryKey)
                    {
                        if (TempWhere != "")
                        {
                            TempWhere += " and ";
                        }
                        TempWhere += curFd.Name + " = " + curFd.HeadStr + EscapeSqlValue(TempValue) + curFd.EndStr;
                    }
                }
            }
            InsertStr += FieldStr + ") values(" + ValueStr + ")";
            if (HasBlob)
            {
                // The array holds exactly BlobNum entries, one for each non-empty LOB, in column
                // order.
                LobStruct[] tttt = new LobStruct[BlobNum];
                int Index = 0;
                foreach (FieldInfo curFd in curInfo)
                {
                    if (!curFd.IsBLOB && !curFd.IsCLOB)
                    {
                        continue;
                    }
                    if (curRow[curFd.Name].ToString() == "")
                    {
                        continue;
                    }
                    LobStruct tempLob = new LobStruct();
                    tempLob.LobName = curFd.Name;
                    if (curFd.IsBLOB)
                    {
                        Byte[] m_Images = (Byte[])curRow[curFd.Name];
                        tempLob.LobSize = m_Images.Length;
                        tempLob.LobStream = m_Images;
                        tempLob.LobType = "blob";
                    }
                    else
                    {
                        // CLOB text is encoded with Encoding.Default, converted to Base64, and
                        // written with a line break through a UTF-8 StreamWriter, so the bytes
                        // sent are that Base64 text. Example: "Hi" becomes the bytes 0x48 0x69,
                        // then Base64 "SGk=", and with the Windows line break a 6-byte stream.
                        MemoryStream myStream = new MemoryStream();
                        StreamWriter myStreamWriter = new StreamWriter(myStream);
                        Byte[] bytes = System.Text.Encoding.Default.GetBytes(curRow[curFd.Name].ToString());
                        String data = Convert.ToBase64String(bytes);
                        myStreamWriter.WriteLine(data);
                        myStreamWriter.Flush();
                        myStream.Position = 0;
                        Int64 streamLength = myStream.Length;
                        Byte[] streamByte = new Byte[streamLength];
                        myStream.Read(streamByte, 0, (Int32)streamLength);
                        tempLob.LobSize = streamByte.Length;
                        tempLob.LobStream = streamByte;
                        tempLob.LobType = "clob";
                    }
                    tttt[Index] = tempLob;
                    Index++;
                }
                // The returning clause names the first LOB column, and the upload helpers use that
                // name as the placeholder they replace for later columns.
                InsertStr += " returning " + TempBlob + " into :" + TempBlob;
                // With one LOB value the insert alone carries it. With more,
                // ToInsertLobStreamArray runs the insert for the first value and the update
                // template for each of the rest.
                if (BlobNum > 1)
                {
                    UpdateStr += TempSet + " where " + TempWhere;
                    UpdateStr += " returning " + PointBlob + " into :" + PointBlob;
                    ExcuteTemp = ToInsertLobStreamArray(UpdateStr, InsertStr, tttt, BlobNum);
                }
                else
                {
                    ExcuteTemp = ToUpLoadLobStreamArray(InsertStr, tttt, BlobNum);
                }
            }
            else
            {
                // ExcuteMySql reuses the open connection here, or in an ASP.NET host goes through
                // DoExecuteSql.
                ExcuteTemp = ExcuteMySql(InsertStr);
            }
            return ExcuteTemp;
        }

        /// <summary>
        /// A delete needs no LOB handling. The key-based statement from GetDeleteSql runs through
        /// ExcuteMySql inside the caller's transaction.
        /// </summary>
        private bool DeleteBlobRow(DataRow curRow, FieldInfo[] curInfo, string TableName)
        {
            string DeleteStr = GetDeleteSql(curRow, curInfo, TableName);
            return ExcuteMySql(DeleteStr);
        }

        /// <summary>
        /// Updates a changed row in a LOB table. Every changed column goes into SET, with BLOB
        /// columns set to EMPTY_BLOB(). If any changed BLOB has a value, the statement returns the
        /// first such column and the new bytes are uploaded through ToUpLoadLobStreamArray. CLOB
        /// columns are treated as text here and written as quoted literals.
        /// </summary>
        private bool UpdateBlobRow(DataRow curRow, FieldInfo[] curInfo, string TableName)
        {
            string UpdateStr = "update " + TableName + " set ";
            string TempSet = "";
            string TempWhere = "";
            bool ExcuteTemp = false;
            //处理大块字段
            string TempBlob = "";
            int BlobNum = 0;
            bool HasBlob = false;
            foreach (FieldInfo curFd in curInfo)
            {
                // Key columns are matched on their original values, so an edited key still finds
                // the row.
                if (curFd.PrimaryKey)
                {
                    if (TempWhere != "")
                    {
                        TempWhere += " and ";
                    }
                    TempWhere += curFd.Name + "=" + curFd.HeadStr + EscapeSqlValue(curRow[curFd.Name, DataRowVersion.Original].ToString()) + curFd.EndStr;
                }
                // BLOB values are compared element by element with the structural comparer, so a
                // new array holding the same bytes counts as unchanged. Other columns are compared
                // as text.
                if (curFd.IsBLOB ? System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(curRow[curFd.Name], curRow[curFd.Name, DataRowVersion.Original]) : curRow[curFd.Name].ToString() == curRow[curFd.Name, DataRowVersion.Original].ToString())
                {
                    continue;
                }
                if (TempSet != "")
                {
                    TempSet += ",";
                }
                TempSet += curFd.Name + "=";
                if (curFd.IsBLOB)
                {
                    TempSet += "EMPTY_BLOB()";
                    // A BLOB set to DBNull stays EMPTY_BLOB() and is not uploaded.
                    if (curRow[curFd.Name] != DBNull.Value)
                    {
                        if (TempBlob == "")
                        {
                            TempBlob = curFd.Name;
                        }
                        HasBlob = true;
                        BlobNum++;
                    }
                }
                else
                {
                    TempSet += curFd.HeadStr + EscapeSqlValue(curRow[curFd.Name].ToString()) + curFd.EndStr;
                }
            }
            UpdateStr += TempSet + " where " + TempWhere;
            if (HasBlob)
            {
                LobStruct[] tttt = new LobStruct[BlobNum];
                int Index = 0;
                foreach (FieldInfo curFd in curInfo)
                {
                    if (!curFd.IsBLOB)
                    {
                        continue;
                    }
                    // Applies the same filter as the first loop, so exactly BlobNum entries are
                    // filled.
                    if (curRow[curFd.Name] == DBNull.Value || System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(curRow[curFd.Name], curRow[curFd.Name, DataRowVersion.Original]))
                    {
                        continue;
                    }
                    LobStruct tempLob = new LobStruct();
                    tempLob.LobName = curFd.Name;
                    Byte[] m_Images = (Byte[])curRow[curFd.Name];
                    tempLob.LobSize = m_Images.Length;
                    tempLob.LobStream = m_Images;
                    tempLob.LobType = "blob";
                    tttt[Index] = tempLob;
                    Index++;
                }
                UpdateStr += " returning " + TempBlob + " into :" + TempBlob;
                ExcuteTemp = ToUpLoadLobStreamArray(UpdateStr, tttt, BlobNum);
            }
            else
            {
                ExcuteTemp = ExcuteMySql(UpdateStr);
            }
            return ExcuteTemp;
        }


        /// <summary>
        /// 执行存储过程(提供参数)
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="Params"></param>
        /// <returns></returns>
        public bool ExecutePorcedure(string procName, ref DBParams[] Params)
        {

            // Runs a stored procedure with parameters and writes output values back into the
            // caller's array. Every parameter is declared first, then every value is set, then the
            // procedure runs. Outputs are read only if at least one parameter has NeedReturn.
            if (!OpenConnection())
            {
                return false;
            }
            if (!PrepareProcedure(procName))
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }

            bool hasReturn = false;
            foreach (DBParams Param in Params)
            {
                // transPortType converts the ParamType into the integer kind that the native
                // SetProcedureParam takes.
                if (!SetProcedureParam(Param.ParamName, this.transPortType(Param.curType), Param.NeedReturn))
                {
                    CloseConnectEx();
                    GetError(ref ErrMsg);
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                    return false;
                }
                if (Param.NeedReturn)
                {
                    hasReturn = true;
                }
            }
            // Values are passed as text through ToString, whatever the declared type.
            foreach (DBParams Param in Params)
            {
                if (!SetProcedureParamValue(Param.ParamName, Param.ParamValue.ToString()))
                {
                    CloseConnectEx();
                    GetError(ref ErrMsg);
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                    return false;
                }
            }
            if (!ExcuteProcedure())
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            if (hasReturn)
            {
                int TempIndex = 0;
                foreach (DBParams Param in Params)
                {
                    int TempIndexEx = TempIndex;
                    TempIndex++;
                    if (!Param.NeedReturn)
                    {
                        continue;
                    }
                    string getValue = "";
                    if (!GetProcParamValue(Param.ParamName, ref getValue))
                    {
                        CloseConnectEx();
                        GetError(ref ErrMsg);
                        if (needThrowException)
                            throw new Exception(ErrMsg);
                        return false;
                    }
                    Param.ParamValue = getValue;
                    // The updated parameter is stored back by index, so the change reaches the
                    // caller through the ref array even when the foreach works on a copy.
                    Params[TempIndex - 1] = Param;
                }
            }

            CloseConnectEx();
            return true;
        }



        /// <summary>
        /// 执行存储过程(不提供参数)
        /// </summary>
        /// <param name="procName"></param>
        /// <returns></returns>
        public  bool ExecutePorcedure(string procName)
        {
            // Runs a procedure that takes no parameters and returns the native execution result.
            if (!OpenConnection())
            {
                return false;
            }

            if (!PrepareProcedure(procName))
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }

            bool result = ExcuteProcedure();
            CloseConnectEx();
            return result;
        }

        /// <summary>
        /// 执行存储过程(执行并且返回一个DataTable)
        /// </summary>
        /// <param name="procName"></param>
        /// <returns></returns>
        public DataTable ExePorcedure(string procName)
        {
            // Runs a procedure and converts its result set, fetched as text by GetProcValue, into
            // a DataTable through XmlToDt. XmlToDt returns null on a parse failure instead of
            // raising.
            if (!OpenConnection())
            {
                return null;
            }
            if (!PrepareProcedure(procName))
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }


            if (!ExcuteProcedure())
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }

            string strTemp = "";
            if (!GetProcValue(ref strTemp))
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataTable curTableEx = new DataTable();
            curTableEx = XmlToDt(strTemp);
            CloseConnectEx();
            return curTableEx;
        }

        /// <summary>
        /// 转换列类型
        /// </summary>
        /// <param name="curType"></param>
        /// <returns></returns>
        private int transPortType(ParamType curType)
        {
            // Groups parameter types into the integer kinds the native call takes: Char, VarChar
            // and any unlisted type to 0, the numeric types to 1, DateTime to 2, Oracle_Blob to 4
            // and Oracle_Clob to 5.
            int Ret = 0;
            switch (curType)
            {
                case ParamType.Char:
                case ParamType.VarChar:
                    Ret = 0;
                    break;
                case ParamType.Sql_Decimal:
                case ParamType.Sql_Money:
                case ParamType.Double:
                case ParamType.Float:
                case ParamType.Int16:
                case ParamType.Int32:
                    Ret = 1;
                    break;
                case ParamType.Oracle_Blob:
                    Ret = 4;
                    break;
                case ParamType.Oracle_Clob:
                    Ret = 5;
                    break;
                case ParamType.DateTime:
                    Ret = 2;
                    break;
                default:
                    Ret = 0;
                    break;
            }
            return Ret;
        }
        /// <summary>
        /// 执行存储过程(执行并且返回一个DataTable)
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="Params"></param>
        /// <returns></returns>
        public DataTable ExePorcedure(string procName, ref DBParams[] Params)
        {
            // Combines the two overloads above. Parameters are declared, filled and read back as
            // in ExecutePorcedure, and the result set is then converted as in
            // ExePorcedure(string).
            if (!OpenConnection())
            {
                return null;
            }
            if (!PrepareProcedure(procName))
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }

            bool hasReturn = false;
            foreach (DBParams Param in Params)
            {
                if (!SetProcedureParam(Param.ParamName, this.transPortType(Param.curType), Param.NeedReturn))
                {
                    CloseConnectEx();
                    GetError(ref ErrMsg);
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                    return null;
                }
                if (Param.NeedReturn)
                {
                    hasReturn = true;
                }
            }
            foreach (DBParams Param in Params)
            {
                if (!SetProcedureParamValue(Param.ParamName, Param.ParamValue.ToString()))
                {
                    CloseConnectEx();
                    GetError(ref ErrMsg);
                    if (needThrowException)
                        throw new Exception(ErrMsg);
                    return null;
                }
            }

            if (!ExcuteProcedure())
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            if (hasReturn)
            {
                int TempIndex = 0;
                foreach (DBParams Param in Params)
                {
                    int TempIndexEx = TempIndex;
                    TempIndex++;
                    if (!Param.NeedReturn)
                    {
                        continue;
                    }
                    string getValue = "";
                    if (!GetProcParamValue(Param.ParamName, ref getValue))
                    {
                        CloseConnectEx();
                        return null;
                    }
                    Param.ParamValue = getValue;
                    // TempIndexEx holds the index before the increment, which is the same slot
                    // ExecutePorcedure reaches with TempIndex - 1.
                    Params[TempIndexEx] = Param;
                }
            }

            string strTemp = "";
            if (!GetProcValue(ref strTemp))
            {
                CloseConnectEx();
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return null;
            }
            DataTable curTable = new DataTable();
            curTable = XmlToDt(strTemp);
            CloseConnectEx();
            return curTable;
        }

        /// <summary>
        /// 开始一个事务(此事务将成为创建此类实例生命周期内所有方法调用所公用事务)如果不结束事务需要先释放掉此类
        /// </summary>
        /// <returns></returns>
        public bool BeginDefaultTransaction()
        {
            // Only one default transaction can be open per instance, and a second begin throws
            // before any native call.
            if (Transactioning)
            {
                throw new Exception("默认事务已开启。");
            }
            // Transactioning is set only when the begin succeeded, so a failed begin can be tried
            // again.
            bool Ret = BeginOneTransaction(DefaultTransName);
            if (Ret)
            {
                Transactioning = true;
            }
            return Ret;
        }

        /// <summary>
        /// 开始一个事务(类方法须配有相应的提交或回滚事务方法,否则关闭整个类从而关闭连接会使事务回滚)
        /// </summary>
        /// <returns></returns>
        public bool BeginOneTransaction(string TransName)
        {
            //如果没有开启事务禁用自动关闭连接,直到提交或回滚之后才开启自动关闭连接
            AutoCloseConnection = false;
            // Auto close is switched off before opening, so every call until commit or rollback
            // keeps the connection open.
            if (!OpenConnection())
                return false;

            // The name is created and then begun, and each step reports its failure through
            // ErrMsg.
            if (!CreateTrans(TransName))
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            if (!BeginTrans(TransName))
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 回滚默认事务
        /// </summary>
        /// <returns></returns>
        public bool RollBackDefaultTransaction()
        {
            // Ending the default transaction without a successful begin throws. Transactioning is
            // cleared only after a successful rollback.
            if (!Transactioning)
            {
                throw new Exception("事务已经因某种原因提前结束！");
            }
            bool Ret = RollBackOneTransaction(DefaultTransName);
            if (Ret)
            {
                Transactioning = false;
            }
            return Ret;
        }

        /// <summary>
        /// 回滚一个事务
        /// </summary>
        /// <returns></returns>
        public bool RollBackOneTransaction(string TransName)
        {
            // There is no Transactioning check here, so named transactions are rolled back without
            // consulting the flag.
            if (!RollBackTrans(TransName))
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            // Auto close is set back to true, whatever its value was before the transaction began.
            AutoCloseConnection = true;
            return true;
        }

        /// <summary>
        /// 提交默认事务
        /// </summary>
        /// <returns></returns>
        public bool CommitDefaultTransaction()
        {
            if (!Transactioning)
            {
                throw new Exception("事务已经因某种原因提前结束！");
            }
            bool Ret = CommitOneTransaction(DefaultTransName);
            if (Ret)
            {
                Transactioning = false;
            }
            return Ret;
        }

        /// <summary>
        /// 提交一个事务
        /// </summary>
        /// <returns></returns>
        public bool CommitOneTransaction(string TransName)
        {
            // Committing the default name after the default transaction has ended throws. Other
            // names are committed without checking the flag.
            if (!Transactioning && TransName == DefaultTransName)
            {
                throw new Exception("事务已经因某种原因提前结束！");
            }
            if (!CommitTrans(TransName))
            {
                GetError(ref ErrMsg);
                if (needThrowException)
                    throw new Exception(ErrMsg);
                return false;
            }
            AutoCloseConnection = true;
            return true;
        }

        #region 通过数据集方式获取

        /// <summary>
        /// 此方法将取得以上各种方式保存到XML文件的数据加载到数据集DataSet中。
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public DataSet GetDataSetFromFile(string FilePath)
        {
            // Loads a file in the GetSchema/GetRowsData layout, such as one written by GetXmlFile,
            // into a new DataSet with one table. The file is kept.
            DataSet curSet = new DataSet();
            curSet.Tables.Add(XmlToTable(FilePath));
            return curSet;
        }

        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool CheckFile(string Path)
        {
            // Creates an empty file when none exists and returns false only when creation throws,
            // so true means the file exists afterwards.
            if (!File.Exists(Path))
            {
                try
                {
                    FileStream fs = File.Create(Path);
                    fs.Close();
                    fs.Dispose();
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 错误记录
        /// </summary>
        /// <param name="ex"></param>
        public void WirteLogEx(string ex)
        {
            // Logging stops without error when the AppLog folder under the startup path can
            // neither be found nor created.
            if (!OracleAccessDisUserClientClass.CheckDectoryExists(Application.StartupPath + "\\AppLog"))
                return;
            // The log file name is built from the current year and month, giving one file name per
            // month.
            string LogName = System.DateTime.Now.Year.ToString() + "年" + System.DateTime.Now.Month.ToString() + "月.txt";
            LogName = Application.StartupPath + "\\AppLog\\" + LogName;
            if (File.Exists(LogName))
            {
                File.Delete(LogName);
            }
            if (!CheckFile(LogName))
                return;
            // FileMode.Append opens the file for writing at its end, and each entry is prefixed
            // with the current time.
            FileStream fsx = new FileStream(LogName, FileMode.Append);
            StreamWriter swx = new StreamWriter(fsx);
            ex = DateTime.Now.ToString() + "：" + ex;
            swx.WriteLine(ex);
            swx.Close();
            fsx.Close();
            swx.Dispose();
            fsx.Dispose();
        }

        /// <summary>
        /// 检查目录是否存在
        /// </summary>
        /// <param name="DectoryName"></param>
        /// <returns></returns>
        public static bool CheckDectoryExists(string DectoryName)
        {
            // Creates the folder when it is missing and returns false only when creation throws.
            if (!System.IO.Directory.Exists(DectoryName))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(DectoryName);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
