/*
 * Runs database reads with a timeout and a retry limit, and builds connection strings from stored
 * connection settings. In DBAccessTimeOut, each public GetDataTable overload copies its arguments
 * into fields, starts a BackgroundWorker whose DoWork handler calls the matching IDBOperation
 * method, and pumps the UI message loop until the worker finishes or a Windows Forms timer marks a
 * timeout. On timeout it cancels the worker, closes the connection and calls itself again, until
 * TimeOutCount passes the retry limit. Results, errors and exceptions come back through shared
 * fields, so calls on one instance must not overlap. DBConfigStruct holds one connection profile,
 * picks a connection-string format from its dbtype text, and treats profiles as equal by name,
 * host, database and user.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.OracleClient;
using System.Threading;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// Wraps an IDBOperation so that a hung query gives up after a set time and is retried; it is
    /// tied to a thread that runs a Windows Forms message loop, because the timer only ticks while
    /// messages are pumped.
    /// </summary>
    [Serializable]
    public class DBAccessTimeOut
    {
        /// <summary>
        /// Does the real database work; every worker body and every timeout path calls through this
        /// object.
        /// </summary>
        private IDBOperation m_IDBOperation = null;
        private int m_TimeOutSecond = 30;
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that pumps messages, so its handler runs
        /// inside Application.DoEvents in the wait loops, not on the worker thread.
        /// </summary>
        private System.Windows.Forms.Timer m_TimeOutTimer = null;
        /// <summary>
        /// Set by the timer tick and read by the wait loops; it is the only signal that ends a wait
        /// early.
        /// </summary>
        private bool m_IsTimeOut = false;
        /// <summary>
        /// Carries the table between the worker and the caller: the ref overloads seed it with the
        /// caller's table, the worker stores its result here, and the public method returns or
        /// reports it after the worker ends.
        /// </summary>
        private DataTable m_DataTable = new DataTable();
        /// <summary>
        /// Counts attempts on this instance across every overload and every call, retries included;
        /// it is public, so a caller can read it or set it back.
        /// </summary>
        public int TimeOutCount = 0;
        private int m_RetryCount = 3;
        public string ErrMsg = "";
        private DBAccess m_DBAccess = null;

        /// <summary>
        /// Paging and key arguments are passed to the worker through these fields, since
        /// RunWorkerAsync carries only the SQL text.
        /// </summary>
        private int m_StartRecord = 0;
        private int m_MaxRecord = 100;
        private bool m_AddWithKey = true;
        /// <summary>
        /// Result of the bool overloads, written by the worker; it starts true and is not reset
        /// before each call.
        /// </summary>
        private bool m_IsSuccess = true;
        /// <summary>
        /// Holds the exception a worker chose to keep so it can be rethrown on the caller's thread;
        /// each overload clears it before starting its worker.
        /// </summary>
        private Exception m_WorkerException = null;

        /// <summary>
        /// TimeOutSecound is in seconds; for example 30 gives an Interval of 30000 ms. A value of 0
        /// or less makes the Timer.Interval setter throw. The timer is built disabled and is
        /// switched on only while a query runs.
        /// </summary>
        public DBAccessTimeOut(IDBOperation dBOperation, int TimeOutSecound, int TimeoutRetryCount)
        {
            m_IDBOperation = dBOperation;
            m_TimeOutSecond = TimeOutSecound;
            m_RetryCount = TimeoutRetryCount;
            m_DBAccess = m_DBAccess;

            m_TimeOutTimer = new System.Windows.Forms.Timer();
            m_TimeOutTimer.Interval = TimeOutSecound * 1000;
            m_TimeOutTimer.Tick += new EventHandler(TimeOutTimer_Tick);
            m_TimeOutTimer.Enabled = false;
        }

        /// <summary>
        /// Only raises the flag; stopping the worker and the timer is left to the waiting method.
        /// </summary>
        void TimeOutTimer_Tick(object sender, EventArgs e)
        {
            m_IsTimeOut = true;
        }

        /// <summary>
        /// Counts the attempt, runs the query on a worker, and waits while pumping messages. With a
        /// retry count of 3, the first call makes the count 1; if three attempts in a row time out,
        /// the fourth call sees 4 &gt; 3 and returns null. On timeout the worker is asked to
        /// cancel, the connection is closed to break the pending query, and the method recurses
        /// with the same SQL. Otherwise it rethrows any kept exception and returns the table from
        /// the worker.
        /// </summary>
        public DataTable GetDataTable(string sqlstr)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return null;
            }

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            // The timer starts only after the worker starts, so the timeout covers the query
            // itself; clearing the flag after this is still in time, because Tick cannot run until
            // DoEvents pumps messages.
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while(bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                // Pumping messages keeps the UI responsive and lets the timer tick; without it the
                // loop could never see a timeout.
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                // CancelAsync only sets CancellationPending; the worker may still be running the
                // query, so closing the connection is what stops it.
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                // Rethrows only when the operation asked for exceptions; otherwise the failure
                // shows up as a null table and the text in ErrMsg.
                ThrowWorkerException();
                return m_DataTable;

            }
        }

        /// <summary>
        /// Rethrows, on the caller's thread, the exception a worker kept when the operation asks for it.
        /// </summary>
        private void ThrowWorkerException()
        {
            // The kept exception holds the message only, so the original exception type and stack
            // trace are not carried across.
            if (m_WorkerException != null)
            {
                throw m_WorkerException;
            }
        }

        /// <summary>
        /// Runs on the worker thread. After the query returns, it checks CancellationPending so
        /// that a worker abandoned by a timeout does not write its late result or error over the
        /// fields a retry is using.
        /// </summary>
        private void GetDataTableBody(object sender, DoWorkEventArgs e)
        {
            try
            {
                DataTable dt = m_IDBOperation.GetDataTable(e.Argument.ToString());
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    return;
                }
                m_DataTable = dt;
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    return;
                }
                m_DataTable = null;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    // A new exception is built from the message because the original cannot be
                    // thrown from this thread to the caller; the caller's thread rethrows it after
                    // the wait.
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// Same timeout and retry flow as the plain overload, for a page of rows: StartRecord and
        /// MaxRecord are stored in fields before the worker starts so its body can read them, and
        /// the retry passes the same paging values.
        /// </summary>
        public DataTable GetDataTable(string sqlstr, int StartRecord, int MaxRecord)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return null;
            }

            m_StartRecord = StartRecord;
            m_MaxRecord = MaxRecord;

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody1);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while (bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr, StartRecord, MaxRecord);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                ThrowWorkerException();
                return m_DataTable;
            }
        }
        /// <summary>
        /// Worker body for the paged query; it copies the operation's ErrMsg after success, and on
        /// failure it nulls the table and keeps the exception when the operation asks for it.
        /// </summary>
        private void GetDataTableBody1(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_DataTable = m_IDBOperation.GetDataTable(e.Argument.ToString(), m_StartRecord, m_MaxRecord);
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                m_DataTable = null;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// Timeout-and-retry wrapper for the query with the AddWithKey option, passed to the worker
        /// through m_AddWithKey.
        /// </summary>
        public DataTable GetDataTable(string sqlstr, bool AddWithKey)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return null;
            }

            m_AddWithKey = AddWithKey;

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody2);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while (bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr, AddWithKey);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                ThrowWorkerException();
                return m_DataTable;
            }
        }
        /// <summary>
        /// Worker body for the AddWithKey query; a failure leaves m_DataTable null, so the caller
        /// gets null unless an exception is rethrown.
        /// </summary>
        private void GetDataTableBody2(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_DataTable = m_IDBOperation.GetDataTable(e.Argument.ToString(), m_AddWithKey);
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                m_DataTable = null;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }




        /// <summary>
        /// Combines the AddWithKey option and paging; all three values are stored in fields before
        /// the worker starts and are passed again on each retry.
        /// </summary>
        public DataTable GetDataTable(string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return null;
            }

            m_AddWithKey = AddWithKey;
            m_StartRecord = StartRecord;
            m_MaxRecord = MaxRecord;

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody3);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while (bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr, AddWithKey, StartRecord, MaxRecord);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                ThrowWorkerException();
                return m_DataTable;
            }
        }
        /// <summary>
        /// Worker body for the keyed, paged query; on failure it also clears m_IsSuccess, which
        /// only the bool overloads return.
        /// </summary>
        private void GetDataTableBody3(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_DataTable = m_IDBOperation.GetDataTable(e.Argument.ToString(), m_AddWithKey, m_StartRecord, m_MaxRecord);
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                m_DataTable = null;
                m_IsSuccess = false;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// Bool form: the caller's table is put in m_DataTable so the operation fills that object.
        /// dt itself is never assigned here, so the caller sees the result only through changes
        /// made to the table it passed in. It returns false once the retry limit is passed, and
        /// otherwise returns the operation's result.
        /// </summary>
        public bool GetDataTable(string sqlstr, ref DataTable dt)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return false;
            }

            m_DataTable = dt;

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody4);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while (bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr, ref dt);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                ThrowWorkerException();
                return m_IsSuccess;
            }
        }
        /// <summary>
        /// Passes the shared field by ref, so the operation may fill the seeded table or replace
        /// the field; either way the success flag comes from the operation, or false when it
        /// throws.
        /// </summary>
        private void GetDataTableBody4(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_IsSuccess = m_IDBOperation.GetDataTable(e.Argument.ToString(), ref m_DataTable);
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                m_IsSuccess = false;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Paged bool form; same flow, with StartRecord and MaxRecord stored before the worker
        /// starts and reused on retry.
        /// </summary>
        public bool GetDataTable(string sqlstr, ref DataTable dt, int StartRecord, int MaxRecord)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return false;
            }

            m_DataTable = dt;
            m_StartRecord = StartRecord;
            m_MaxRecord = MaxRecord;

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody5);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while (bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr, ref dt, StartRecord, MaxRecord);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                ThrowWorkerException();
                return m_IsSuccess;
            }
        }
        /// <summary>
        /// Worker body for the paged bool query; it reads paging from the fields the caller set
        /// just before RunWorkerAsync.
        /// </summary>
        private void GetDataTableBody5(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_IsSuccess = m_IDBOperation.GetDataTable(e.Argument.ToString(), ref m_DataTable, m_StartRecord, m_MaxRecord);
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                m_IsSuccess = false;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Bool form with the AddWithKey option; the retry passes the caller's dt and option again.
        /// </summary>
        public bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return false;
            }

            m_DataTable = dt;
            m_AddWithKey = AddWithKey;

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody6);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while (bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr, ref dt, AddWithKey);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                ThrowWorkerException();

                return m_IsSuccess;
            }
        }
        /// <summary>
        /// Worker body for the keyed bool query; on failure it sets m_IsSuccess false and keeps the
        /// message in ErrMsg.
        /// </summary>
        private void GetDataTableBody6(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_IsSuccess = m_IDBOperation.GetDataTable(e.Argument.ToString(), ref m_DataTable, m_AddWithKey);
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                m_IsSuccess = false;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Bool form with key and paging options; all four values are copied into fields before the
        /// worker starts, and the retry path calls this same overload with the caller's original
        /// arguments.
        /// </summary>
        public bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            TimeOutCount++;

            if (TimeOutCount > m_RetryCount)
            {
                return false;
            }

            m_DataTable = dt;
            m_AddWithKey = AddWithKey;
            m_StartRecord = StartRecord;
            m_MaxRecord = MaxRecord;

            BackgroundWorker bkw = new BackgroundWorker();
            bkw.WorkerSupportsCancellation = true;
            bkw.DoWork += new DoWorkEventHandler(GetDataTableBody7);
            m_WorkerException = null;
            bkw.RunWorkerAsync(sqlstr);
            m_TimeOutTimer.Enabled = true;

            m_IsTimeOut = false;
            while (bkw.IsBusy)
            {
                if (m_IsTimeOut)
                {
                    break;
                }
                Application.DoEvents();
            }

            if (m_IsTimeOut)
            {
                
                m_TimeOutTimer.Enabled = false;
                bkw.CancelAsync();
                m_IDBOperation.CloseConnection();
                return GetDataTable(sqlstr, ref dt, AddWithKey, StartRecord, MaxRecord);
            }
            else
            {
                m_TimeOutTimer.Enabled = false;
                
                ThrowWorkerException();
                return m_IsSuccess;
            }
        }
        /// <summary>
        /// Worker body for the keyed, paged bool query; it hands all stored options to the
        /// operation in one call.
        /// </summary>
        private void GetDataTableBody7(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_IsSuccess = m_IDBOperation.GetDataTable(e.Argument.ToString(), 
                                                            ref m_DataTable, 
                                                            m_AddWithKey, 
                                                            m_StartRecord, 
                                                            m_MaxRecord);
                ErrMsg = m_IDBOperation.ErrMsg;
            }
            catch (Exception ex)
            {
                m_IsSuccess = false;
                ErrMsg = ex.Message;
                if (m_IDBOperation.NeedThrowException)
                {
                    m_WorkerException = new Exception(ex.Message);
                }
            }
        }
    }

    #region Resource Component Namespace...
    /// <summary>
    /// One saved connection profile; the fields hold raw text from which GetCurDBConn builds a
    /// connection string, and for file-based kinds DBIP holds the file path.
    /// </summary>
    [Serializable]
    public class DBConfigStruct
    {
        public string TempleateID;
        public string TempleateName;
        public string DBUser;
        public string DBPass;
        public string DBIP;
        public string DBName;
        public string dbtype;
        public string Port;
        public DBKind curDBKind;
        public string WebDBAccessPath;

        public bool OracleUserServerName;
        public string OracleServerName;
        public string SID;
        public string AccessFilePath;
        public bool IsDefault;

        /// <summary>
        /// Returns the profile name so list controls that call ToString show it.
        /// </summary>
        public override string ToString()
        {
            return this.TempleateName;
        }

        /// <summary>
        /// The later assignments win, so a new instance ends with a fresh GUID text as its id,
        /// empty strings elsewhere, curDBKind None and IsDefault false.
        /// </summary>
        public DBConfigStruct()
        {
            TempleateID = "";
            TempleateName = "";
            DBUser = "";
            DBPass = "";
            DBIP = "";
            DBName = "";
            dbtype = "";
            Port = "";
            curDBKind = DBKind.OLEDB;
            WebDBAccessPath = "";

            OracleUserServerName = false;
            OracleServerName = "";
            SID = "";
            AccessFilePath = "";
            IsDefault = false;

            this.TempleateID = System.Guid.NewGuid().ToString().Trim();
            this.DBUser = "";
            this.DBPass = "";
            this.DBIP = "";
            this.DBName = "";
            this.DBName = "";
            this.dbtype = "";
            this.Port = "";
            this.curDBKind = DBKind.None;
            this.WebDBAccessPath = "";

            this.OracleUserServerName = false;
            this.OracleServerName = "";
            this.SID = "";
            this.AccessFilePath = "";
        }

        /// <summary>
        /// Maps dbtype, case-insensitively, to a kind and a connection string. "msde" and "sql
        /// server" share the SQL Server format, and both Oracle branches give the same kind. An
        /// unknown dbtype leaves the out kind as Oracle and returns an empty string; a null dbtype
        /// throws on ToLower.
        /// </summary>
        public string GetCurDBConn(out DBKind curDBKind)
        {
            curDBKind = DBKind.Oracle;
            string Conn = "";
            string dbtypel = this.dbtype.ToLower();
            switch (dbtypel)
            {
                case "oracle":
                    if (this.OracleUserServerName)
                    {
                        curDBKind = DBKind.Oracle;
                    }
                    else
                    {
                        curDBKind = DBKind.Oracle;
                    }
                    Conn = GetOracleConn();

                    break;
                case "msde":
                case "sql server":
                    curDBKind = DBKind.SQLServer;
                    Conn = GetSQLServerConn();
                    break;
                case "access":
                    curDBKind = DBKind.Access;
                    Conn = GetAccessConn();
                    break;
                case "mysql":
                    curDBKind = DBKind.MySQL;
                    Conn = GetMySqlConn();
                    break;
                case "industrial":
                    curDBKind = DBKind.Industrial;
                    Conn = GetIndustrialConn();
                    break;
                case "sqlite":
                    curDBKind = DBKind.SQLite;
                    Conn = GetSQLiteConn();
                    break;
                case "filedb":
                    curDBKind = DBKind.FileDb;
                    Conn = GetFileDbConn();
                    break;
                default:
                    break;
            }
            return Conn;
        }
        /// <summary>
        /// With OracleUserServerName set, Data Source is the named server text. Otherwise a
        /// descriptor is built from DBIP and Port, and DBName is used as the SID when SID is "1",
        /// or as the service name for any other SID value.
        /// </summary>
        private string GetOracleConn()
        {
            string Conn = "";

            if (this.OracleUserServerName)
            {

                Conn = "Data Source=";
                Conn += this.OracleServerName;
                Conn += ";Workaround Oracle Bug 914652=true;User ID=";
                Conn += this.DBUser;
                Conn += ";password=";
                Conn += this.DBPass;
                Conn += ";";
            }
            else
            {
                Conn = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
                Conn += this.DBIP;
                Conn += ")(PORT=";
                Conn += this.Port;
                Conn += ")))";
                if (this.SID == "1")
                {
                    Conn += "(CONNECT_DATA=(SERVER=DEDICATED)(SID=";
                }
                else
                {
                    Conn += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                }
                Conn += this.DBName;
                Conn += ")));Workaround Oracle Bug 914652=true;User ID=";
                Conn += this.DBUser;
                Conn += ";Password=";
                Conn += this.DBPass;
                Conn += ";";
            }

            return Conn;
        }

        /// <summary>
        /// A path starting with ".." or not rooted is prefixed with the startup folder, for example
        /// "data\a.mdb" becomes StartupPath\data\a.mdb. The test uses the trimmed text but the
        /// untrimmed path is joined. A name ending in ".accdb", in any case, uses the ACE 12.0
        /// provider; any other name uses Jet 4.0.
        /// </summary>
        private string GetAccessConn()
        {
            string Conn = "";


            string fname = this.DBIP;
            if (fname.Trim().StartsWith(".."))
            {
                fname = Application.StartupPath + @"\" + fname;
            }
            else if (!Path.IsPathRooted(fname.Trim()))
            {
                fname = Application.StartupPath + @"\" + fname;
            }

            if (fname.EndsWith(".accdb", StringComparison.CurrentCultureIgnoreCase))
            {
                Conn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
                Conn += fname;
                Conn += ";Persist Security Info=False;Jet OLEDB:Database Password=";
                Conn += this.DBPass;

            }
            else
            {
                Conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
                Conn += fname;
                Conn += ";Persist Security Info=False;Jet OLEDB:Database Password=";
                Conn += this.DBPass;
            }

            return Conn;
        }

        /// <summary>
        /// Resolves the file path the same way as the Access builder, then appends "|" and the
        /// password after passing it through MySecurity.SDecryptString; with no password, the
        /// string is just the path.
        /// </summary>
        private string GetSQLiteConn()
        {
            string Conn = "";


            string fname = this.DBIP;
            if (fname.Trim().StartsWith(".."))
            {
                fname = Application.StartupPath + @"\" + fname;
            }
            else if (!Path.IsPathRooted(fname.Trim()))
            {
                fname = Application.StartupPath + @"\" + fname;
            }

            Conn = fname;
            string pass = this.DBPass;
            if (!string.IsNullOrEmpty(pass))
            {
                Conn = Conn + "|" + MySecurity.SDecryptString(pass);
            }

            return Conn;
        }
        /// <summary>
        /// Returns only the resolved file path, relative paths being taken from the startup folder.
        /// </summary>
        private string GetFileDbConn()
        {
            string Conn = "";

            string fname = this.DBIP;
            if (fname.Trim().StartsWith(".."))
            {
                fname = Application.StartupPath + @"\" + fname;
            }
            else if (!Path.IsPathRooted(fname.Trim()))
            {
                fname = Application.StartupPath + @"\" + fname;
            }

            Conn = fname;
            return Conn;
        }

        /// <summary>
        /// Appends ",Port" to the server only when Port is non-blank and not "1521"; for example
        /// DBIP "db1" with Port "1433" gives "Server=db1,1433". A null Port throws on Trim.
        /// </summary>
        private string GetSQLServerConn()
        {
            string Conn = "";

            Conn += "Server=";
            Conn += this.DBIP;
            if (this.Port.Trim() != "" && !this.Port.Equals("1521"))
            {
                Conn += "," + this.Port;
            }
            Conn += ";uid=";
            Conn += this.DBUser;
            Conn += ";pwd=";
            Conn += this.DBPass;
            Conn += ";database=";
            Conn += this.DBName;

            return Conn;
        }
        /// <summary>
        /// Adds a Port key only when Port is non-null and non-empty.
        /// </summary>
        private string GetMySqlConn()
        {
            string Conn = "";

            Conn += "Server=";
            Conn += this.DBIP;
            if (!string.IsNullOrEmpty(this.Port))
            {
                Conn += ";Port=" + this.Port;
            }
            Conn += ";uid=";
            Conn += this.DBUser;
            Conn += ";pwd=";
            Conn += this.DBPass;
            Conn += ";database=";
            Conn += this.DBName;

            return Conn;
        }

        /// <summary>
        /// Joins user, password, host, port, database and path with "|" in that fixed order, so
        /// whatever reads this string must split it in the same order.
        /// </summary>
        private string GetIndustrialConn()
        {
            string Conn = "";

            Conn += this.DBUser;
            Conn += "|";
            Conn += this.DBPass;
            Conn += "|";
            Conn += this.DBIP;
            Conn += "|";
            Conn += this.Port;
            Conn += "|";
            Conn += this.DBName;
            Conn += "|";
            Conn += this.WebDBAccessPath;
            return Conn;
        }

        /// <summary>
        /// Reference equality is checked first, so two nulls are equal; the null checks cast to
        /// object so they do not call this operator again. Otherwise it compares the same four
        /// fields as Equals.
        /// </summary>
        public static bool operator ==(DBConfigStruct DBConfigStructA, DBConfigStruct DBConfigStructB)
        {
            if (System.Object.ReferenceEquals(DBConfigStructA, DBConfigStructB))
            {
                return true;
            }
            if (((object)DBConfigStructA == null) || ((object)DBConfigStructB == null))
            {
                return false;
            }
            return ((DBConfigStructA.TempleateName == DBConfigStructB.TempleateName) &&
                (DBConfigStructA.DBIP == DBConfigStructB.DBIP) &&
                (DBConfigStructA.DBName == DBConfigStructB.DBName) &&
                (DBConfigStructA.DBUser == DBConfigStructB.DBUser));
        }

        public static bool operator !=(DBConfigStruct DBConfigStructA, DBConfigStruct DBConfigStructB)
        {
            return !(DBConfigStructA == DBConfigStructB);
        }

        /// <summary>
        /// Only name, host, database and user decide equality; password, port, kind and id are
        /// ignored.
        /// </summary>
        public bool Equals(DBConfigStruct m_DBConfigStruct)
        {
            // If parameter is null return false.
            if (Object.ReferenceEquals(m_DBConfigStruct, null))
            {
                return false;
            }

            // Return true if the fields match:
            return ((m_DBConfigStruct.TempleateName == this.TempleateName) &&
                (m_DBConfigStruct.DBIP == this.DBIP) &&
                (m_DBConfigStruct.DBName == this.DBName) &&
                (m_DBConfigStruct.DBUser == this.DBUser));
        }

        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to DBConfigStruct return false.
            DBConfigStruct m_DBConfigStruct = obj as DBConfigStruct;
            if (Object.ReferenceEquals(m_DBConfigStruct, null))
            {
                return false;
            }

            // Return true if the fields match:
            return ((m_DBConfigStruct.TempleateName == this.TempleateName) &&
                (m_DBConfigStruct.DBIP == this.DBIP) &&
                (m_DBConfigStruct.DBName == this.DBName) &&
                (m_DBConfigStruct.DBUser == this.DBUser));
        }

        /// <summary>
        /// Hashes only TempleateName, which fits Equals because equal profiles share a name; a null
        /// TempleateName makes this throw.
        /// </summary>
        public override int GetHashCode()
        {
            return this.TempleateName.GetHashCode();
        }
    }
    #endregion
}
