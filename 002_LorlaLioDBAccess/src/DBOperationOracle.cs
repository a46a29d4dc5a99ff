/*
 * Implements the shared database-access base for Oracle through the System.Data.OracleClient
 * provider, and adds setup of change-tracking triggers. The constructor stores the connection
 * string and creates one connection and one command that this instance reuses. OpParames fills
 * that shared command with typed Oracle parameters, and the factory overrides return adapters,
 * builders and commands for this provider, with commands and adapters bound to the same
 * connection. CreateTigger makes sure the TABLEINFOMODIFY table exists, reads the triggers already
 * on the target table, and creates whichever of the insert, update and delete triggers are
 * missing. Each of those triggers stamps the table's row in TABLEINFOMODIFY with the current time.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Data.OracleClient;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 有Oracle客户端的数据库操作类
    /// </summary>
    public class DBOperationOracle : ADBOperation
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ConnStr"></param>
        public DBOperationOracle(string ConnStr)
        {
            // The connection string is kept through the ConnStr member; conn and comm start as
            // empty provider objects and are the single connection and command shared by every
            // operation on this instance.
            this.ConnStr = ConnStr;
            conn = new OracleConnection();
            comm = new OracleCommand();
        }


        /// <summary>
        /// 打开连接
        /// </summary>
        /// <returns></returns>
        public override bool OpenConnection()
        {
            // ErrMsg is cleared first because the base open counts as failed only when it leaves a
            // message behind; a message left over from an earlier call would otherwise turn a good
            // open into false.
            ErrMsg = "";
            try
            {
                base.OpenConnection();
                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    // On failure the provider's pool for this connection string is cleared, so
                    // later opens build new physical connections instead of taking pooled ones
                    // from the failed state.
                    OracleConnection.ClearPool(conn as OracleConnection);
                    return false;
                }
            }
            catch (Exception ex)
            {
                OracleConnection.ClearPool(conn as OracleConnection);
                // An exception from the base open is not rethrown here; callers only see false,
                // and errMsg holds the prefixed exception message.
                errMsg = "连接数据库异常：" + ex.Message;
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
            // Returns a log text of name:value pairs joined by commas. For example, input rows
            // id=5 and name=Tom give "id:5,name:Tom". Output rows show an empty value because
            // their Value is never set.
            string logMsg = "";
            // The shared command still holds the previous call's parameters, so they are dropped
            // first; a null or empty array leaves the command with no parameters and returns an
            // empty string.
            comm.Parameters.Clear();
            if (Params != null && Params.Length > 0)
            {
                foreach (DBParams row in Params)
                {
                    // A leading colon is the bind marker from the SQL text, not part of the name;
                    // the stripped name is written back onto the caller's row, so ":id" becomes
                    // "id" there as well.
                    if (row.ParamName.StartsWith(":"))
                    {
                        row.ParamName = row.ParamName.Substring(1);
                    }
                    // A later row whose name was already added creates no new parameter and only
                    // overwrites that parameter's value, keeping the type, size and direction from
                    // the first row; ":id" then "id" gives one parameter holding the second value.
                    if (!comm.Parameters.Contains(row.ParamName))
                    {
                        OracleParameter OraPara = null;
                        string strLogLable = "";
                        switch (row.curType)
                        {
                            case ParamType.Char:
                                OraPara = new OracleParameter(row.ParamName, OracleType.Char);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.VarChar:
                                // A TypeSize of zero or below, -1 included, leaves the VarChar
                                // unsized; a positive size such as 20 fixes the parameter at that
                                // length.
                                if (row.TypeSize == -1 || row.TypeSize <= 0)
                                {
                                    OraPara = new OracleParameter(row.ParamName, OracleType.VarChar);
                                }
                                else
                                {
                                    OraPara = new OracleParameter(row.ParamName, OracleType.VarChar, row.TypeSize);
                                }
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Date:
                            case ParamType.DateTime:
                                OraPara = new OracleParameter(row.ParamName, OracleType.DateTime);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Double:
                                OraPara = new OracleParameter(row.ParamName, OracleType.Double);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Float:
                                OraPara = new OracleParameter(row.ParamName, OracleType.Float);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            // Both integer kinds bind as OracleType.Int32.
                            case ParamType.Int16:
                            case ParamType.Int32:
                                OraPara = new OracleParameter(row.ParamName, OracleType.Int32);
                                break;
                            case ParamType.Oracle_Blob:
                            case ParamType.Sql_Image:
                                OraPara = new OracleParameter(row.ParamName, OracleType.Blob);
                                strLogLable = "blob字段";
                                break;
                            case ParamType.Oracle_Clob:
                                OraPara = new OracleParameter(row.ParamName, OracleType.Clob);
                                strLogLable = "blob字段";
                                break;
                            // NoneDef binds as an unsized VarChar, while any type not listed falls
                            // to the default branch with a fixed size of 300.
                            case ParamType.NoneDef:
                                OraPara = new OracleParameter(row.ParamName, OracleType.VarChar);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                            case ParamType.Oracle_Cursor:
                                OraPara = new OracleParameter(row.ParamName, OracleType.Cursor);
                                strLogLable = "返回表";
                                break;
                            default:
                                OraPara = new OracleParameter(row.ParamName, OracleType.VarChar, 300);
                                strLogLable = Convert.ToString(row.ParamValue);
                                break;
                        }

                        // Output rows get a direction but no value, so whatever ParamValue they
                        // carry is ignored; input rows keep ADO.NET's default Input direction and
                        // take ParamValue as given, null included.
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
            // The builder derives insert, update and delete commands for the adapter from its
            // select command; the cast throws InvalidCastException when given an adapter from
            // another provider.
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
            // Each call makes a new command on the shared connection with no parameters; the cast
            // relies on conn being the OracleConnection created in the constructor.
            OracleCommand command = new OracleCommand(sql, (OracleConnection)conn);
            command.CommandType = type;
            return command;
        }

        ///<summary>
        ///依据属性配置创建一个和数据库兼容的DataApdater 该接口创建的DataAdapater 不带命令参数
        ///</summary>
        public override IDataAdapter GetDataAdpter(string sql)
        {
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
            // Always throws in this class, so no reader is ever returned from here.
            throw new Exception("此功能为无客户端访问Oracle专用！");
        }


        /// <summary>
        /// 创建该表的触发器,需要相关用户具备SELECT ANY TABLE权限
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool CreateTigger(string TableName)
        {
            // The name is checked before anything runs because it is concatenated straight into
            // the trigger DDL and into the string literals inside the trigger bodies.
            if (!IsSimpleSqlName(TableName))
            {
                this.ErrMsg = "表名无效：" + TableName;
                return false;
            }
            // The tracking table is set up before any trigger is created, since every trigger body
            // reads and writes it.
            if (!CreateTableInfoModify())
            {
                this.ErrMsg = "创建记录表变更时间的专用表失败！，错误：" + this.ErrMsg;
                return false;
            }

            // Triggers already on the table are read once, and that result serves all three checks
            // below.
            DataSet trigerDs = new DataSet();
            if (!DB_GetTableTrigerInfo(TableName, ref trigerDs))
            {
                this.ErrMsg = "获取触发器相关表失败！，错误：" + this.ErrMsg;
                return false;
            }
            string triggerNameInsert = TableName + "_insert_tg";
            // flag records any failure, but each later trigger is still attempted; each failure
            // rewrites ErrMsg with its own prefix in front of the current message. A trigger whose
            // expected name already exists is left as it is.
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
        /// A name must start with a letter and continue with letters, digits, '_', '$' or '#'.
        /// "ORDERS_2" passes, while "2ORDERS", "a b" and "x;y" fail, and null or empty fails at
        /// once. char.IsLetter accepts any Unicode letter, not only ASCII.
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
                // Both sides are lowercased because Oracle stores unquoted trigger names in upper
                // case, while the expected name is built from TableName as given; "Orders" gives
                // "orders_insert_tg", which matches ORDERS_INSERT_TG.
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
            // user_triggers is joined to user_tab_comments so only the current user's object of
            // that name matches; every trigger on it comes back, not only the three this class
            // creates.
            string ADOSql = "select triggering_event,trigger_name,user_tab_comments.table_name ";
            ADOSql += "from user_triggers,user_tab_comments where user_triggers.table_name =user_tab_comments.table_name and  user_tab_comments.Table_Name = '";
            // The name is upper-cased to match how Oracle stores unquoted identifiers, and any
            // single quote is doubled to keep the literal closed.
            ADOSql += TableName.ToUpper().Replace("'", "''") + "'";
            return GetDataSet(ADOSql, ref ds);
        }
        /// <summary>
        /// 创建记录表变更时间的专用表
        /// </summary>
        /// <returns></returns>
        private bool CreateTableInfoModify()
        {
            // Existence is decided by a row in user_tab_comments, so only a TABLEINFOMODIFY owned
            // by the current user counts.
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
                // TABLENAME holds the tracked table's name exactly as passed to CreateTigger, up
                // to 50 characters; the triggers never write REMARK.
                string createTable = "create table TABLEINFOMODIFY (TABLENAME  VARCHAR2(50) not null,MODIFYDATETIME DATE, REMARK     VARCHAR2(20))";
                // The primary key, itself named TABLENAME, allows one row per table name, matching
                // the triggers' update-if-present, insert-otherwise step.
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
            // Row-level trigger fired before each inserted row. It counts TableInfoModify rows for
            // this table, then sets ModifyDateTime to sysdate if one exists and inserts one
            // otherwise. A statement inserting three rows fires it three times: the first may
            // insert, and the next two update. CREATE OR REPLACE overwrites any trigger of that
            // name.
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
            // Same body as the insert trigger, fired before each updated row, so an UPDATE that
            // touches no rows leaves the timestamp unchanged.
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
            // Same body again, fired before each deleted row; the stored name keeps the caller's
            // casing, such as 'Orders', unlike the upper-cased lookup query.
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
