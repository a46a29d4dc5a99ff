/*
 * Implements the shared database-access base for Oracle through the managed
 * Oracle.ManagedDataAccess provider, which needs no installed Oracle client. It follows the same
 * pattern as the OracleClient class: one shared connection and command per instance, and OpParames
 * filling that command with typed parameters. Its factory overrides return managed-provider
 * adapters, builders and commands, and CreateTigger installs insert, update and delete triggers
 * that stamp TABLEINFOMODIFY. It differs in three ways: it removes one option text from the
 * connection string before storing it, a failed open can rethrow when needThrowException is set,
 * and types map to OracleDbType, where Float becomes Double and cursors become RefCursor.
 */
using System;
using System.Data.Common;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 无Oracle客户端的数据库操作类
    /// </summary>
    public class DBOperationOracleDisUserClient : ADBOperation
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ConnStr"></param>
        public DBOperationOracleDisUserClient(string ConnStr)
        {
            // The exact text "Workaround Oracle Bug 914652=true;" is removed before the string is
            // stored in connStr. The match is case-sensitive and includes the trailing semicolon,
            // so a variant without it is kept.
            if (ConnStr.Contains("Workaround Oracle Bug 914652=true;"))
                connStr = ConnStr.Replace("Workaround Oracle Bug 914652=true;", "");
            else
                connStr = ConnStr; 
           
            // conn and comm are the one connection and command that all operations on this
            // instance share.
            conn = new OracleConnection();
            comm = new OracleCommand();
        }


        /// <summary>
        /// 打开连接
        /// </summary>
        /// <returns></returns>
        public override bool OpenConnection()
        {
            // Clearing ErrMsg first matters because the base open signals failure only by leaving
            // a message; an old message would make a successful open return false.
            ErrMsg = "";
            try
            {
                base.OpenConnection();
                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    // A failed open clears this connection string's pool, so the next attempt
                    // opens fresh physical connections rather than reusing pooled ones.
                    OracleConnection.ClearPool(conn as OracleConnection);
                    return false;
                }
            }
            catch (Exception ex)
            {
                OracleConnection.ClearPool(conn as OracleConnection);
                errMsg = "连接数据库异常：" + ex.Message;
                // With needThrowException set, the failure surfaces as an exception carrying the
                // same message, after the pool is already cleared; otherwise the method returns
                // false.
                if (needThrowException)
                    throw new Exception(errMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 参数处理
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        protected override string OpParames(DBParams[] Params)
        {
            // Builds the log text as comma-joined name:value pairs, e.g. "id:5,name:Tom"; output
            // parameters log an empty value since none is assigned.
            string logMsg = "";
            // Parameters from the previous call on the shared command are removed first; with a
            // null or empty array the command is left empty and "" is returned.
            comm.Parameters.Clear();
            if (Params != null && Params.Length > 0)
            {
                foreach (DBParams row in Params)
                {
                    // The colon marks a bind variable in SQL and is not part of the parameter
                    // name; the change is written back to the caller's row, so ":code" becomes
                    // "code" there too.
                    if (row.ParamName.StartsWith(":"))
                    {
                        row.ParamName = row.ParamName.Substring(1);
                    }
                    // A repeated name only replaces the existing parameter's value. The type, size
                    // and direction set by the first row with that name stay in force.
                    if (!comm.Parameters.Contains(row.ParamName))
                    {
                        OracleParameter OraPara = null;
                        string strLogLable = "";
                        switch (row.curType)
                        {
                            case ParamType.Char:
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Char);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.VarChar:
                                // Zero or any negative TypeSize leaves the Varchar2 unsized; a
                                // positive value, e.g. 50, gives the parameter that size.
                                if (row.TypeSize == -1 || row.TypeSize <= 0)
                                {
                                    OraPara = new OracleParameter(row.ParamName, OracleDbType.Varchar2);
                                }
                                else
                                {
                                    OraPara = new OracleParameter(row.ParamName, OracleDbType.Varchar2, row.TypeSize);
                                }
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Date:
                            case ParamType.DateTime:
                                // Date and DateTime both bind as OracleDbType.Date, which holds
                                // values to whole seconds.
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Date);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Double:
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Double);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Float:
                                // Float binds as OracleDbType.Double, so Float and Double rows are
                                // sent the same way.
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Double);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Int16:
                            case ParamType.Int32:
                                // Int16 and Int32 rows both bind as OracleDbType.Int32.
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Int32);
                                break;
                            case ParamType.Oracle_Blob:
                            case ParamType.Sql_Image:
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Blob);
                                strLogLable = "blob字段";
                                break;
                            case ParamType.Oracle_Clob:
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Clob);
                                strLogLable = "blob字段";
                                break;
                            case ParamType.NoneDef:
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Varchar2);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Oracle_Cursor:
                                // RefCursor is the managed provider's type for a cursor that a
                                // stored procedure opens and returns.
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.RefCursor);
                                strLogLable = "返回表";
                                break;
                            default:
                                // Types without a case here fall back to a Varchar2 of size 300,
                                // unlike NoneDef, which is unsized.
                                OraPara = new OracleParameter(row.ParamName, OracleDbType.Varchar2, 300);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                        }

                        // An output parameter is given no value, so its ParamValue is ignored;
                        // input parameters keep the default Input direction and carry ParamValue,
                        // which may be null.
                        if (row.NeedReturn)
                        {
                            OraPara.Direction = ParameterDirection.Output;
                        }
                        else
                        {
                            OraPara.Value = row.ParamValue;
                        }
                        comm.Parameters.Add(OraPara);
                        logMsg += OraPara.ParameterName + ":" + OraPara.Value + ",";
                    }
                    else
                    {
                        comm.Parameters[row.ParamName].Value = row.ParamValue;
                    }

                }
            }
            return logMsg.TrimEnd(',');
        }

        /// <summary>
        /// 根据所获得的DataAdapter 获得借DataAdapter 更新数据使用的CommandBuilder
        /// </summary>
        /// <param name="dataAdapter"></param>
        /// <returns></returns>
        protected override System.Data.Common.DbCommandBuilder GetCommandBuilder(System.Data.Common.DbDataAdapter dataAdapter)
        {
            // The builder generates the adapter's insert, update and delete commands from its
            // select command; a non-managed adapter makes the cast throw InvalidCastException.
            OracleCommandBuilder dBuilder = new OracleCommandBuilder();
            dBuilder.DataAdapter = (OracleDataAdapter)dataAdapter;
            return dBuilder;
        }

        /// <summary>
        /// 获取数组适配器
        /// </summary>
        /// <returns></returns>
        protected override DbDataAdapter GetDbDataAdapter()
        {
            OracleDataAdapter adp = new OracleDataAdapter();
            return adp;
        }

        ///<summary>
        ///依据属性配置创建一个和数据库兼容的Command 该接口创建的Command 不带命令参数
        ///</summary>
        public override IDbCommand GetDbCommand(string sql, CommandType type)
        {
            // Returns a new parameterless command on the shared connection; the cast holds because
            // conn was created as this provider's OracleConnection.
            OracleCommand command = new OracleCommand(sql, (OracleConnection)conn);
            command.CommandType = type;
            return command;
        }

        ///<summary>
        ///依据属性配置创建一个和数据库兼容的DataApdater 该接口创建的DataAdapater 不带命令参数
        ///</summary>
        public override IDataAdapter GetDataAdpter(string sql)
        {
            // The adapter's select command uses the shared connection and carries no parameters.
            OracleDataAdapter talDataAdpater = new OracleDataAdapter(sql, (OracleConnection)conn);
            return talDataAdpater;
        }

        /// <summary>
        /// 此功能仅在无客户端Oracle时用到
        /// 获取OracleDisUserClientRead
        /// </summary>
        /// <param name="StrSql"></param>
        /// <returns></returns>
        public override OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql)
        {
            // Always throws here too, so no reader is obtained from this class.
            throw new Exception("此功能为无客户端访问Oracle专用！");
        }


        /// <summary>
        /// 创建该表的触发器,需要相关用户具备SELECT ANY TABLE权限
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool CreateTigger(string TableName)
        {
            // Validation runs before any SQL because the name is pasted unquoted into DDL and into
            // literals in each trigger body.
            if (!IsSimpleSqlName(TableName))
            {
                this.ErrMsg = "表名无效：" + TableName;
                return false;
            }
            // The tracking table has to be in place before the triggers are created, since each
            // trigger body uses it.
            if (!CreateTableInfoModify())
            {
                this.ErrMsg = "创建记录表变更时间的专用表失败！，错误：" + this.ErrMsg;
                return false;
            }

            // The table's current triggers are fetched once and searched for each of the three
            // expected names.
            DataSet trigerDs = new DataSet();
            if (!DB_GetTableTrigerInfo(TableName, ref trigerDs))
            {
                this.ErrMsg = "获取触发器相关表失败！，错误：" + this.ErrMsg;
                return false;
            }
            string triggerNameInsert = TableName + "_insert_tg";
            // A failure sets flag to false without stopping the remaining triggers; each failure
            // puts its own prefix in front of the current ErrMsg. Triggers whose expected names
            // already exist are not touched.
            bool flag = true;
            if (!HasTrigger(trigerDs, triggerNameInsert))
            {
                if (!CreateInsertTrigger(TableName))
                {
                    flag = false;
                    this.ErrMsg = "创建插入触发器失败，错误：" + this.ErrMsg;
                }
            }
            triggerNameInsert = TableName + "_update_tg";
            if (!HasTrigger(trigerDs, triggerNameInsert))
            {
                if (!CreateUpdateTrigger(TableName))
                {
                    flag = false;
                    this.ErrMsg = "创建更新触发器失败，错误：" + this.ErrMsg;
                }
            }
            triggerNameInsert = TableName + "_delete_tg";
            if (!HasTrigger(trigerDs, triggerNameInsert))
            {
                if (!CreateDeleteTrigger(TableName))
                {
                    flag = false;
                    this.ErrMsg = "创建删除触发器失败，错误：" + this.ErrMsg;

                }
            }
            return flag;
        }

        /// <summary>
        /// Accepts a leading letter followed by letters, digits, '_', '$' or '#'. For example,
        /// "T1$" passes, "_T" fails on its first character, and "a-b" fails on '-'. Null or empty
        /// returns false.
        /// </summary>
        private static bool IsSimpleSqlName(string name)
        {
            if (string.IsNullOrEmpty(name) || !char.IsLetter(name[0]))
                return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '$' && c != '#')
                    return false;
            }
            return true;
        }

        private bool HasTrigger(DataSet trigerDs, string triggerNameInsert)
        {
            bool b = false;
            foreach (DataRow d in trigerDs.Tables[0].Rows)
            {
                // The comparison ignores case because Oracle keeps unquoted names in upper case
                // while the expected name uses TableName as passed.
                if (d["trigger_name"].ToString().ToLower() == triggerNameInsert.ToLower())
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// 获取指定表的触发器信息
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private bool DB_GetTableTrigerInfo(string TableName, ref DataSet ds)
        {
            // Joining with user_tab_comments limits results to the current user's objects; all
            // triggers on that table are returned, and the filtering happens in HasTrigger.
            string ADOSql = "select triggering_event,trigger_name,user_tab_comments.table_name ";
            ADOSql += "from user_triggers,user_tab_comments where user_triggers.table_name =user_tab_comments.table_name and  user_tab_comments.Table_Name = '";
            // Upper-casing matches Oracle's storage of unquoted names, and doubling quotes keeps
            // the literal closed.
            ADOSql += TableName.ToUpper().Replace("'", "''") + "'";
            return GetDataSet(ADOSql, ref ds);
        }
        /// <summary>
        /// 创建记录表变更时间的专用表
        /// </summary>
        /// <returns></returns>
        private bool CreateTableInfoModify()
        {
            // A row in user_tab_comments for TABLEINFOMODIFY means the current user already owns
            // the table.
            string ADOSql = "select * from user_tab_comments where Table_Name = 'TABLEINFOMODIFY'";
            DataSet ds = new DataSet();
            if (!this.GetDataSet(ADOSql, ref ds))
            {
                return false;
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                ds.Dispose();
                return true;
            }
            else
            {
                // One row per tracked table: its name up to 50 characters and the time of its last
                // change; REMARK is not written by the triggers.
                string createTable = "create table TABLEINFOMODIFY (TABLENAME  VARCHAR2(50) not null,MODIFYDATETIME DATE, REMARK     VARCHAR2(20))";
                // The primary key, itself named TABLENAME, allows one row per table name, matching
                // the triggers' update-or-insert step.
                string createTableConstraint = "alter table TABLEINFOMODIFY add constraint TABLENAME primary key (TABLENAME)";
                bool b = true;
                b = ExecSql(createTable);
                if (!b)
                    return b;
                b = ExecSql(createTableConstraint);
                return b;
            }
        }

        /// <summary>
        /// 创建插入时间的触发器
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private bool CreateInsertTrigger(string TableName)
        {
            // Before each inserted row, counts TableInfoModify rows for this table, then updates
            // ModifyDateTime to sysdate when one exists or inserts a new row otherwise. A
            // three-row insert runs it three times. CREATE OR REPLACE overwrites an existing
            // trigger of that name.
            string ADOSql = "CREATE OR REPLACE TRIGGER " + TableName + "_insert_tg ";
            ADOSql += "\nBEFORE INSERT ON " + TableName + " ";
            ADOSql += "\nFOR EACH ROW ";
            ADOSql += "\ndeclare num number;";
            ADOSql += "\nBEGIN ";
            ADOSql += "\nselect count(*) into num from TableInfoModify where TABLENAME='" + TableName + "'; ";
            ADOSql += "\nif(num >0) then ";
            ADOSql += "\nupdate TableInfoModify set ModifyDateTime=sysdate where TABLENAME='" + TableName + "'; ";
            ADOSql += "\nelse";
            ADOSql += "\ninsert into TableInfoModify(TABLENAME,ModifyDateTime) values('" + TableName + "',sysdate); ";
            ADOSql += "\nend if;";
            ADOSql += "\nEND;\n";
            return ExecSql(ADOSql);
        }
        /// <summary>
        /// 创建更新时间触发器
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private bool CreateUpdateTrigger(string TableName)
        {
            // Same logic fired before each updated row; an update that matches no rows does not
            // fire it.
            string ADOSql = "CREATE OR REPLACE TRIGGER " + TableName + "_update_tg ";
            ADOSql += "\nBEFORE Update ON " + TableName + " ";
            ADOSql += "\nFOR EACH ROW ";
            ADOSql += "\ndeclare num number; ";
            ADOSql += "\nBEGIN ";
            ADOSql += "\nselect count(*) into num from TableInfoModify where TABLENAME='" + TableName + "'; ";
            ADOSql += "\nif(num >0) then ";
            ADOSql += "\nupdate TableInfoModify set ModifyDateTime=sysdate where TABLENAME='" + TableName + "'; ";
            ADOSql += "\nelse ";
            ADOSql += "\ninsert into TableInfoModify(TABLENAME,ModifyDateTime) values('" + TableName + "',sysdate); ";
            ADOSql += "\nend if; ";
            ADOSql += "\nEND; \n";
            return ExecSql(ADOSql);
        }
        /// <summary>
        /// 创建删除时间触发器
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private bool CreateDeleteTrigger(string TableName)
        {
            // Same logic fired before each deleted row; the name written into TableInfoModify
            // keeps the caller's casing.
            string ADOSql = "CREATE OR REPLACE TRIGGER " + TableName + "_delete_tg ";
            ADOSql += "\nBEFORE delete ON " + TableName + " ";
            ADOSql += "\nFOR EACH ROW ";
            ADOSql += "\ndeclare num number; ";
            ADOSql += "\nBEGIN ";
            ADOSql += "\nselect count(*) into num from TableInfoModify where TABLENAME='" + TableName + "'; ";
            ADOSql += "\nif(num >0) then ";
            ADOSql += "\nupdate TableInfoModify set ModifyDateTime=sysdate where TABLENAME='" + TableName + "'; ";
            ADOSql += "\nelse ";
            ADOSql += "\ninsert into TableInfoModify(TABLENAME,ModifyDateTime) values('" + TableName + "',sysdate); ";
            ADOSql += "\nend if; ";
            ADOSql += "\nEND;";
            return ExecSql(ADOSql);


        }
    }
}
