/*
 * Wraps a database helper, DBAccess, in a remotable object whose public methods each run one
 * database operation and report failure through return values and the ErrMsg property. Nearly
 * every instance method follows the same path. It builds a fresh DBAccess from the stored database
 * kind and connection string, copies the update mode and marking flag onto it, and calls the
 * matching DBAccess method. It then copies DBAccess's error text and closes the helper in a
 * finally block. No connection outlives a call, so the connection, reader, command and transaction
 * members either throw or only reset a flag. ReSetDBConn, ConnStr and the update-type properties
 * must be set before the calls they should affect; when IsMarkOperation is on, each call's
 * operation records go into one shared log.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OracleClient;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain or remoting
    /// process hold a proxy to one instance. Its fields, such as the connection settings, ErrMsg
    /// and the operation log, then stay with that instance and persist between the caller's calls.
    /// </summary>
    public class MyObject : MarshalByRefObject
    {

        #region 封装的基本操作，策划调用此类的操作将直接调用基本操作方法
        /// <summary>
        /// Plain int sum with no checks of its own, e.g. Add(2, 3) gives 5; like the other members
        /// here, it is marked NoInlining so the JIT keeps it as a separate call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Add(int a, int b)
        {
            return a + b;
        }


        /// <summary>
        /// Returns the absolute difference by subtracting the smaller argument from the larger, so
        /// argument order does not matter. Less(3, 8) takes the else branch and returns 8 - 3 = 5,
        /// Less(8, 3) returns the same 5, and equal inputs give 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Less(int a, int b)
        {
            if (a>=b)
            {
                return a - b;
            }
            else
            {
                return b - a;
            } 
        }

        /// <summary>
        /// Plain int product, e.g. Multiply(4, 5) gives 20.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Multiply(int a, int b)
        {
            return a * b;
        }

        /// <summary>
        /// Always divides the larger argument by the smaller, so Division(7, 2) and Division(2, 7)
        /// both return 3. A zero in either position reaches a modulo by zero and throws
        /// DivideByZeroException: Division(5, 0) fails at a % b, and Division(0, 5) takes the else
        /// branch and fails at b % a.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Division(int a, int b)
        {
            if (a>=b)
            {
                if (a%b==0)
                {
                    return a/b;
                }
                else
                {
                    // a / b is already int division truncated toward zero, so Convert.ToInt32
                    // returns it unchanged; for 7 and 2, 7 % 2 = 1 leads here and 7 / 2 gives 3.
                    return Convert.ToInt32(a / b);
                }
                
            }
            else
            {
                if (b%a==0)
                {
                    return b / a;
                }
                else
                {
                    return Convert.ToInt32(b / a);
                }
                
            } 
        }

        /// <summary>
        /// 获取Oracle的DataSet数据集
        /// </summary>
        /// <param name="StrSql">SQL语句</param>
        /// <returns>DataSet</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetDataSet(string StrSql, int count, string ConnStr)
        {
            // Unlike the instance methods below, this overload ignores curDBKind and connString.
            // It always builds an Oracle DBAccess from the ConnStr parameter, which shadows the
            // property of the same name. There is no try block and NeedThrowException is not set
            // here, so failures surface in whatever way DBAccess reports them by default. ErrMsg
            // and the operation log are not touched.
            DBAccess DataAccess = new DBAccess(DBKind.Oracle, ConnStr);
            DataSet DataSet1 = new DataSet();
            DataTable DataTable1 = new DataTable();
            // Reads rows through DBAccess.GetDataTable with 0 and count as its two paging
            // arguments, then adds that single table to a new DataSet, so the caller finds it at
            // Tables[0].
            DataTable1 = DataAccess.GetDataTable(StrSql, 0, count);
            DataSet1.Tables.Add(DataTable1);
            return DataSet1;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetDataSetEx(string StrSql, int count,string ConnStr)
        {
            // Runs the same Oracle query as GetDataSet(StrSql, count, ConnStr). The table is then
            // passed to OpCompressClass.CompressDataTable and only the resulting bytes are
            // returned, so the receiver has to rebuild the table from them itself.
            DBAccess DataAccess = new DBAccess(DBKind.Oracle, ConnStr);
            DataTable DataTable1 = new DataTable();
            DataTable1 = DataAccess.GetDataTable(StrSql, 0, count);
            //调到这里压缩数据
            return OpCompressClass.CompressDataTable(DataTable1);
        }


 #endregion

        //连接参数、IP等
        //当前数据库类别的成员变量
        [NonSerialized]
        public DBKind curDBKind;
        /// <summary>
        /// 用于访问数据库的连接字符串
        /// </summary>
        public string ConnStr
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return connString;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                connString = value;
            }
        }
        /// <summary>
        /// Holds the connection string every instance method hands to its new DBAccess. It starts
        /// empty and is replaced through ConnStr, the second constructor or ReSetDBConn, so a call
        /// made before any of these passes an empty string.
        /// </summary>
        private string connString;

        //数据库连接属性
        /// <summary>
        /// 是否自动关闭连接
        /// </summary>
        public bool AutoCloseConnection
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return autoCloseConnection;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                autoCloseConnection = value;
            }
        }
        /// <summary>
        /// The instance methods below close their DBAccess in a finally block whatever this flag
        /// holds.
        /// </summary>
        private bool autoCloseConnection;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return errMsg;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                errMsg = value;
            }
        }
        /// <summary>
        /// Each wrapped call overwrites this field: with DBAccess's own ErrMsg when the call
        /// returns, or with the exception message when it throws. Read it right after the call it
        /// should describe, because the next call replaces it.
        /// </summary>
        private string errMsg;
        /// <summary>
        /// 当前更新表的方式
        /// </summary>
        public UpdateTableType CurUpdateType
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return CurUpdateType22;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                CurUpdateType22 = value;
            }
        }
        /// <summary>
        /// The update mode copied onto every DBAccess before its call. Three setters write it:
        /// CurUpdateType directly, and ForceUpdateTable and UserParseSqlUpdateTable indirectly, so
        /// whichever was set last decides the mode.
        /// </summary>
        private UpdateTableType CurUpdateType22;
        /// <summary>
        /// 设置是否强制更新为DataSet
        /// </summary>
        public bool ForceUpdateTable
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return forceUpdateTable; }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { forceUpdateTable = value; 
                // True selects ForceUpdate, and false falls back to Normal even if parse-SQL
                // updating had been chosen. For example, UserParseSqlUpdateTable = true followed
                // by ForceUpdateTable = false leaves CurUpdateType at Normal while
                // UserParseSqlUpdateTable still reads true.
                if (forceUpdateTable)
                {
                    CurUpdateType22 = UpdateTableType.ForceUpdate;
                }
                else
                {
                    CurUpdateType22 = UpdateTableType.Normal;
                }
            }
        }
        private bool forceUpdateTable;
        /// <summary>
        /// 设置是否采用解析SQL的方式更新表
        /// </summary>
        public bool UserParseSqlUpdateTable
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return userParseSqlUpdateTable; }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { userParseSqlUpdateTable = value;
                // Mirrors the ForceUpdateTable setter: true selects ParseSqlUpdate and false
                // resets the mode to Normal. So ForceUpdateTable = true then
                // UserParseSqlUpdateTable = false ends at Normal while ForceUpdateTable still
                // reads true.
                if (userParseSqlUpdateTable)
                {
                    CurUpdateType22 = UpdateTableType.ParseSqlUpdate;
                }
                else
                {
                    CurUpdateType22 = UpdateTableType.Normal;
                }
            }
        }
        private bool userParseSqlUpdateTable;
        //最近存贮过程、函数且有out输出参数的错误表（该表第一行前面几个字段是固定定义好的）
        /// <summary>
        /// 最近存贮过程、函数且有out输出参数的错误表（该表第一行前面几个字段是固定定义好的）
        /// </summary>
        public DataTable ErrTableInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return errTableInfo;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                errTableInfo = value;
            }
        }
        /// <summary>
        /// Only the ErrTableInfo setter assigns this field; the procedure methods below leave it as
        /// it is.
        /// </summary>
        private DataTable errTableInfo;
        /// <summary>
        /// 表的主键信息（用于更新表用到）
        /// </summary>
        public System.Collections.Hashtable PrimaryInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return primaryInfo;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                primaryInfo = value;
            }
        }
        /// <summary>
        /// Keeps whatever Hashtable the caller assigns; it is not passed to DBAccess, so the update
        /// calls in this class do not read it.
        /// </summary>
        private System.Collections.Hashtable primaryInfo;
        /// <summary>
        /// 获取是否处于事务中
        /// </summary>
        public bool IsTransactioning
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return isTransactioning;
            }
        }
        /// <summary>
        /// Read-only from outside; the constructors, Commit() and RollBack() are the only code that
        /// assigns it, and each sets false.
        /// </summary>
        private bool isTransactioning;
        /// <summary>
        /// 该类成员是否采用记录操作信息
        /// </summary>
        public bool IsMarkOperation
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return isMarkOperation;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                isMarkOperation = value;
            }
        }
        /// <summary>
        /// When true, each wrapped call sets IsMarkOperation on its DBAccess and afterwards passes
        /// that DBAccess's LastOperationMsgInfo.Records to Record_mark.Add. OpenConnection neither
        /// sets the flag nor logs records.
        /// </summary>
        private bool isMarkOperation;
        /// <summary>
        /// 上次操作的信息纪录
        /// </summary>
        public RecentOperationInfo LastOperationMsgInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Record_mark;
            }
        }
        /// <summary>
        /// Created once in each constructor and returned by LastOperationMsgInfo, so every marked
        /// call on this instance passes its records to this same object.
        /// </summary>
        private RecentOperationInfo Record_mark;

        /// <summary>
        /// 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MyObject()
        {
            // Both constructors leave curDBKind at None, so a database call made before
            // ReSetDBConn or a direct write to the public curDBKind field passes None to DBAccess.
            curDBKind = DBKind.None;//不初始化在驱动的连接段会出现问题(默认的是Oracle)
            connString = "";
            isTransactioning = false;
            isMarkOperation = false;
            Record_mark = new RecentOperationInfo();
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MyObject(string ConnStr, UpdateTableType CurUpdateType)
        {
            curDBKind = DBKind.None;//不初始化在驱动的连接段会出现问题(默认的是Oracle)
            connString = "";
            isTransactioning = false;
            isMarkOperation = false;
            Record_mark = new RecentOperationInfo();
            // Repeats the defaults of the first constructor and only then applies its arguments
            // through the property setters. ConnStr and CurUpdateType end with the given values,
            // while curDBKind stays None.
            this.ConnStr = ConnStr;
            this.CurUpdateType = CurUpdateType;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool OpenConnection()
        {
            // Works as a connection test. A temporary DBAccess is opened and then closed again in
            // finally, so a true result means the current kind and string could connect, but no
            // connection stays open for later calls.
            ErrMsg = "";
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;

            bool Result = true;
            try
            {
                // The result and ErrMsg come from DBAccess, whose NeedThrowException was turned
                // off above; anything still thrown is caught and reported as false with the
                // exception's message.
                Result = UserDB.OpenConnection();
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                // Closing in finally releases the test connection whether opening succeeded,
                // reported failure or threw.
                UserDB.CloseConnection();
            }

        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseConnection()
        {
        }

        //执行无返回值SQL语句
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExecSql(string StrSql)
        {
            // Every wrapped call uses this sequence. It builds a new DBAccess from curDBKind and
            // connString, turns NeedThrowException off, copies the current update mode and marking
            // flag onto it, then runs one operation. The DBAccess is local to the call, so calls
            // share nothing but this object's fields. Changing a setting afterwards affects only
            // later calls.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                // On a normal return ErrMsg mirrors DBAccess's message and its result is passed
                // through; on an exception the method returns false with the exception text, so
                // callers check the bool first and then ErrMsg.
                Result = UserDB.ExecSql(StrSql);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                // finally runs on every path, including the returns inside try and catch. It
                // closes the DBAccess and then, when marking is on, appends its records, so failed
                // calls are logged too.
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //执行无返回值SQL语句(带参数SQL语句形式)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExecSql(string StrSql, DBParams[] Params)
        {
            // Parameterised form: Params go to DBAccess.ExecSql together with StrSql, and how they
            // bind to the statement is decided there; the return rules match the plain ExecSql.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.ExecSql(StrSql, Params);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //执行SQL语句并返回影响的行数
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int ExecSqlReturnCount(string StrSql)
        {
            // Passes DBAccess's count through as is. -1 is both the starting value and the result
            // when an exception is caught, so -1 here signals a failure whose text is in ErrMsg.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            int Result = -1;
            try
            {
                Result = UserDB.ExecSqlReturnCount(StrSql);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return -1;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //执行SQL语句并返回影响的行数(带参数SQL语句形式)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int ExecSqlReturnCount(string StrSql, DBParams[] Params)
        {
            // Same as ExecSqlReturnCount(StrSql) with Params passed through unchanged; an
            // exception again gives -1.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            int Result = -1;
            try
            {
                Result = UserDB.ExecSqlReturnCount(StrSql, Params);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return -1;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //批量执行无返回值SQL语句
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExecSql(string StrSqlList, string Sep)
        {
            // This batch form returns nothing, so ErrMsg is the only failure signal: DBAccess's
            // message after a normal return, or the exception text. StrSqlList and Sep are handed
            // over unchanged and DBAccess does any splitting.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                UserDB.ExecSql(StrSqlList, Sep);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;

            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //使用Dataset操作

        //获取DataSet的过程并将超时秒数设置为0，无超时限制
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetDataSet(string sqlstr)
        {
            // Forwards with AddWithKey false, so the result and failure signals are those of
            // GetDataSet(sqlstr, AddWithKey).
            return GetDataSet(sqlstr, false);
        }

        //带AddWithKey参数的获取DataSet
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetDataSet(string sqlstr, bool AddWithKey)
        {
            // Ds stays null unless DBAccess returns a set. A null result therefore means either a
            // caught exception, with its text in ErrMsg, or a null returned by DBAccess.
            DataSet Ds = null;

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Ds = UserDB.GetDataSet(sqlstr, AddWithKey);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
            return Ds;
        }

        /// <summary>
        /// Has no handling of its own: it forwards to GetDataTable(sqlStr), which calls
        /// GetDataTable(sqlStr, false), so its results and failure signals are the same.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetDataTable_Clob(string sqlStr)
        {
            return GetDataTable(sqlStr);
        }

        //获取DataSet的过程并将超时秒数设置为0，无超时限制(ref)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataSet(string sqlstr, ref DataSet ds)
        {
            // Forwards to the ref overload below with AddWithKey false.
            return GetDataSet(sqlstr, ref ds, false);
        }

        //带AddWithKey参数的获取DataSet(ref)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataSet(string sqlstr, ref DataSet ds, bool AddWithKey)
        {

            // ds is passed by reference to DBAccess, so the caller's variable receives whatever
            // DBAccess assigns. The bool and ErrMsg report the outcome, and an exception yields
            // false.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.GetDataSet(sqlstr, ref ds, AddWithKey);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //批量执行查询返回结果dataset

        //执行批量SQL并返回DataSet的过程并将超时秒数设置为0，无超时限制
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep)
        {
            // Batch query without key information: forwards to the next overload with AddWithKey
            // false.
            return GetDataSet(StrSqlList, SaveTableName, Sep, false);
        }
        //带AddWithKey参数的执行批量SQL并返回DataSet

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep, bool AddWithKey)
        {
            // StrSqlList, SaveTableName and Sep reach DBAccess unchanged, and their meaning is
            // decided there. A null return means a caught exception or a null from DBAccess.
            DataSet Ds = null;
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Ds = UserDB.GetDataSet(StrSqlList, SaveTableName, Sep, AddWithKey);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
            return Ds;
        }
        //执行批量SQL并返回DataSet的过程并将超时秒数设置为0，无超时限制(ref)

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds)
        {
            // Forwards to the ref batch overload with AddWithKey false.
            return GetDataSet(StrSqlList, SaveTableName, Sep, ref ds, false);
        }
        //带AddWithKey参数的执行批量SQL并返回DataSet(ref)

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds, bool AddWithKey)
        {

            // Ref form of the batch query: the caller's ds receives what DBAccess assigns, and an
            // exception yields false with the message in ErrMsg.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.GetDataSet(StrSqlList, SaveTableName, Sep, ref ds, AddWithKey);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //使用Datatable操作

        //获取DataTable的过程并将超时秒数设置为0，无超时限制
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetDataTable(string sqlstr)
        {
            // Forwards with AddWithKey false to GetDataTable(sqlstr, AddWithKey).
            return GetDataTable(sqlstr, false);
        }
        //专门用于带有AddWithKey参数的取消储超限制的过程(不采用分割)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetDataTable(string sqlstr, int StartRecord, int MaxRecord)
        {
            // Paged read without key information: StartRecord and MaxRecord are forwarded
            // unchanged with AddWithKey false.
            return GetDataTable(sqlstr, false, StartRecord, MaxRecord);
        }
        //带AddWithKey参数的获取DataTable

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetDataTable(string sqlstr, bool AddWithKey)
        {
            // Returns null on a caught exception; otherwise returns whatever DBAccess returned,
            // with its message copied to ErrMsg.
            DataTable Dt = null;

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Dt = UserDB.GetDataTable(sqlstr, AddWithKey);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
            return Dt;
        }

        //专门用于带有AddWithKey参数的取消储超限制的过程(不采用分割)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetDataTable(string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            // StartRecord and MaxRecord go straight to DBAccess.GetDataTable together with
            // AddWithKey. Nothing here checks their range, so negative or zero values reach
            // DBAccess as given.
            DataTable Dt = null;

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Dt = UserDB.GetDataTable(sqlstr, AddWithKey, StartRecord, MaxRecord);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
            return Dt;
        }

        //获取DataTable的过程并将超时秒数设置为0，无超时限制(ref)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataTable(string sqlstr, ref DataTable dt)
        {
            // Forwards to the ref overload with AddWithKey false.
            return GetDataTable(sqlstr, ref dt, false);
        }
        
        //专门用于带有AddWithKey参数的取消储超限制的过程(不采用分割)(ref)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataTable(string sqlstr, ref DataTable dt, int StartRecord, int MaxRecord)
        {

            // This ref paged read calls DBAccess's four-argument ref overload directly, not the
            // five-argument one with AddWithKey false. It returns false on an exception.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.GetDataTable(sqlstr, ref dt, StartRecord, MaxRecord);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //带-AddWithKey参数的获取DataTable(ref)

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey)
        {

            // Ref read with key information: the caller's dt receives what DBAccess assigns, and
            // the bool and ErrMsg report the outcome.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.GetDataTable(sqlstr, ref dt, AddWithKey);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        /// <summary>
        /// Returns -1 when an exception is caught; any other value is DBAccess's own result,
        /// including whatever it returns on a failure it reports itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetSqlRecordCount(string StrSql)
        {
            //返回sql的记录个数

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
             
            int Result = -1;
            try
            {
                Result = UserDB.GetSqlRecordCount(StrSql);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return -1;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //带AddWithKey参数的分段获取DataTable(ref)
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord)
        {

            // Combines key information with paging, passing all five arguments through unchanged;
            // an exception yields false.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.GetDataTable(sqlstr, ref dt, AddWithKey, StartRecord, MaxRecord);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //*********更新ds/dt
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateDateSet(DataSet curSet, string StrSql)
        {

            // CurUpdateType22, copied onto DBAccess here, is the update mode these update calls
            // carry along, so set ForceUpdateTable, UserParseSqlUpdateTable or CurUpdateType
            // before calling. curSet and StrSql are passed through, and an exception yields false.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.UpdateDateSet(curSet, StrSql);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        /// <summary>
        /// Same as UpdateDateSet(curSet, StrSql), with TableIndex passed through to DBAccess
        /// without any check here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateDateSet(DataSet curSet, string StrSql, int TableIndex)
        {

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.UpdateDateSet(curSet, StrSql, TableIndex);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        /// <summary>
        /// Same as UpdateDateSet(curSet, StrSql), with TableName passed through to DBAccess
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateDateSet(DataSet curSet, string StrSql, string TableName)
        {

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.UpdateDateSet(curSet, StrSql, TableName);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        /// <summary>
        /// DataTable form of the update: curTable goes to DBAccess with the same update mode and
        /// marking flag, and an exception yields false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateDateTable(DataTable curTable, string StrSql)
        {
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.UpdateDateTable(curTable, StrSql);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //********调用存储过程Procedure/function,并取得输出结果
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExecutePorcedure(string procName)
        {
            // Runs procName through DBAccess with no parameters; the result is the bool and ErrMsg
            // pair, with false on an exception.
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.ExecutePorcedure(procName);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        /// <summary>
        /// Count-returning form: DBAccess's value is passed through, and -1 marks a caught
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int ExecutePorcedureReturnCount(string procName)
        {
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            int Result = -1;
            try
            {
                Result = UserDB.ExecutePorcedureReturnCount(procName);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return -1;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        /// <summary>
        /// coll is passed by reference, so any replacement or change DBAccess makes to the array
        /// reaches the caller's variable after return. An exception yields false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExecutePorcedure(string procName, ref DBParams[] coll)
        {
            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;

            bool Result = true;
            try
            {
                Result = UserDB.ExecutePorcedure(procName, ref coll);
                ErrMsg = UserDB.ErrMsg;
                return Result;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                return false;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
        }

        //***********************两个均返回打开的数据集合******************************
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable ExePorcedure(string procName)
        {
            // Result stays null unless DBAccess returns a table. The DBAccess is closed in finally
            // before the table is returned; a DataTable holds its rows in memory, so the caller
            // can use it without an open connection.
            DataTable Result = null;

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Result = UserDB.ExePorcedure(procName);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
            return Result;
        }

        /// <summary>
        /// Params travel by reference, so values DBAccess writes back come through the caller's
        /// array variable; the table is null on a caught exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable ExePorcedure(string procName, ref DBParams[] Params)
        {
            DataTable Result = null;

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Result = UserDB.ExePorcedure(procName, ref Params);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
            return Result;
        }

        /// <summary>
        /// This is the only method here that sets curDBKind. Each call builds its own DBAccess from
        /// these two fields, so the next call uses the new kind and string with no connection to
        /// close first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReSetDBConn(DBKind curKind, string ConnStr)
        {
            this.curDBKind = curKind;
            this.ConnStr = ConnStr;
        }

        //获取一个数据集一个字段的值
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ExecuteScalar(string StrSql)
        {
            // Returns null both when an exception is caught and when DBAccess itself returns null,
            // so ErrMsg is what tells the two apart.
            object Result = null;

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Result = UserDB.ExecuteScalar(StrSql);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }
            return Result;
        }

        //获取数据库的特指表　的　主键信息

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TablePrimaryInfo GetSpecTablePrimaryInfo(string TableName)
        {
            // Returns null on a caught exception. The result is handed back only and not stored in
            // PrimaryInfo.
            TablePrimaryInfo Result = null;

            var UserDB = new DBAccess(curDBKind, connString);
            UserDB.NeedThrowException = false;
            UserDB.CurUpdateType = CurUpdateType22;
            UserDB.IsMarkOperation = isMarkOperation;
            try
            {
                Result = UserDB.GetSpecTablePrimaryInfo(TableName);
                ErrMsg = UserDB.ErrMsg;

            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                UserDB.CloseConnection();
                if (isMarkOperation)
                {
                    Record_mark.Add(UserDB.LastOperationMsgInfo.Records);
                }
            }

            return Result;
        }

        //使用IDbCommand接口操作
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommandBuilder CommandBuilder(string sql)
        {
            // Members that would hand out objects tied to a live connection throw unconditionally,
            // because this class closes its DBAccess at the end of every call; callers use the
            // DataSet and DataTable methods instead.
            throw new Exception("Remoting服务获取数据，不支持此方法！");
        }

        /// <summary>
        /// Throws unconditionally; a data reader needs a connection that stays open, which this
        /// class never keeps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDataReader GetDataReader(string sqlstr)
        {
            throw new Exception("Remoting服务获取数据，不支持此方法！");
        }

        /// <summary>
        /// Throws unconditionally, whatever CommandType is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDataReader GetDataReader(string sqlstr, CommandType type)
        {
            throw new Exception("Remoting服务获取数据，不支持此方法！");
        }

        /// <summary>
        /// Throws unconditionally; a command would outlive the per-call DBAccess.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDbCommand GetDbCommand(string sql, CommandType type)
        {
            throw new Exception("Remoting服务获取数据，不支持此方法！");
        }

        /// <summary>
        /// Throws unconditionally; fetch data through GetDataTable or GetDataSet instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDataAdapter GetDataAdpter(string sql)
        {
            throw new Exception("Remoting服务获取数据，不支持此方法！");
        }

        /// <summary>
        /// Throws unconditionally; no transaction can span calls when each call opens and closes
        /// its own DBAccess.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDbTransaction GetDbTransaction()
        {
            throw new Exception("Remoting服务获取数据，不支持此方法！");
        }

        /// <summary>
        /// Throws unconditionally; no connection object is kept between calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDbConnection GetDbConnection()
        {
            throw new Exception("Remoting服务获取数据，不支持此方法！");
        }
 
        //*************************************
        //使用IDbTransaction接口操作
        #region 使用IDbTransaction接口操作

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Commit()
        {
            // Only clears IsTransactioning; no database commit happens here, since no transaction
            // or connection outlives a single call.
            isTransactioning = false;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Commit(IDbTransaction trs)
        {
        }
        //Rollback传入的事物 
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RollBack(IDbTransaction trs)
        {
        }
        /// <summary>
        /// Only clears IsTransactioning, for the same reason as Commit().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RollBack()
        {
            isTransactioning = false;
        }
        #endregion
        //Oracle无客户端操作(专门用于自带优化的四层GIS客户端仅供系统记载自定义表时使用------使用了if 的避免程序报错,在系统里以接口动态调用需求)

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql)
        {
            // Throws unconditionally; no Oracle read is attempted through this object.
            throw new Exception("此功能为无客户端访问Oracle专用！");
        }
    }
}
