/*
 * Adapts the shared database operations to SQL Server. The constructor keeps the connection string
 * and puts an unopened SqlConnection and SqlCommand in the inherited conn and comm fields.
 * OpParames loads the caller's DBParams into comm.Parameters, mapping each ParamType to a
 * SqlDbType, so a statement run through comm sees the last parameter set given. The protected
 * factories hand out a SqlClient command builder and adapter, the public ones return commands and
 * adapters bound to the shared connection, and the Oracle-only reader is refused with an
 * exception.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// SQL数据库访问对象。
    /// </summary>
    internal class Helper_SQLServer : ADBOperation
    {
        public Helper_SQLServer(string str)
        {
            this.ConnStr=str;
            conn = new SqlConnection();
            comm = new SqlCommand();
        }

        /// <summary>
        /// 查询参数字符串的组成
        /// </summary>
        /// <param name="paramsValue">参数数组[参数名，参数类型，参数值]</param>
        /// <returns>字符串</returns>
        protected override string OpParames(DBParams[] paramsValue)
        {
            string sqlParams = "";
            // Clearing first makes each call replace the previous statement's parameters rather
            // than add to them; null or an empty array leaves comm with none.
            comm.Parameters.Clear();
            if (paramsValue != null && paramsValue.Length > 0)//参数不为空
            {
                foreach (DBParams DR in paramsValue)
                {
                    // The leading colon is dropped in the caller's own DBParams object, so the
                    // array keeps the stripped name afterwards, e.g. ":id" becomes "id".
                    if (DR.ParamName.StartsWith(":"))
                    {
                        DR.ParamName=DR.ParamName.Substring(1);
                    }
                    // A repeated name only updates the value of the parameter already added and
                    // keeps its first type, so "id"=1 followed by ":id"=2 gives one parameter id
                    // with value 2.
                    if (comm.Parameters.Contains(DR.ParamName))
                    {
                        comm.Parameters[DR.ParamName].Value = DR.ParamValue;
                    }
                    else
                    {
                        SqlParameter PP = null;
                        // Each ParamType that is used needs a case here, because PP is
                        // dereferenced right after the switch.
                        switch (DR.curType)
                        {
                            case ParamType.Char://字符						
                                PP = new SqlParameter(DR.ParamName, SqlDbType.Char);
                                break;
                            case ParamType.VarChar://字符串
                                // A size of zero or less leaves the length unset, e.g. TypeSize 50
                                // gives VarChar(50) while -1 gives an unsized VarChar.
                                if (DR.TypeSize == -1 || DR.TypeSize <= 0)
                                {
                                    PP = new SqlParameter(DR.ParamName, SqlDbType.VarChar);
                                }
                                else
                                {
                                    PP = new SqlParameter(DR.ParamName, SqlDbType.VarChar, DR.TypeSize);
                                }
                                break;
                            case ParamType.Date:
                            case ParamType.DateTime://日期
                                PP = new SqlParameter(DR.ParamName, SqlDbType.DateTime);
                                break;
                            case ParamType.Double://双精度
                                // Double is sent as Decimal, while Float below goes as SQL Server
                                // Float.
                                PP = new SqlParameter(DR.ParamName, SqlDbType.Decimal);
                                break;
                            case ParamType.Float://单精度
                                PP = new SqlParameter(DR.ParamName, SqlDbType.Float);
                                break;
                            case ParamType.Int16:
                            case ParamType.Int32://整数
                                PP = new SqlParameter(DR.ParamName, SqlDbType.Int);
                                break;
                            case ParamType.Sql_Image://图片												
                            case ParamType.Oracle_Blob://二进制
                                PP = new SqlParameter(DR.ParamName, SqlDbType.Binary);
                                break;
                            case ParamType.Oracle_Clob:
                                PP = new SqlParameter(DR.ParamName, SqlDbType.Text);

                                break;
                            case ParamType.NoneDef:
                                PP = new SqlParameter(DR.ParamName, SqlDbType.VarChar);
                                break;

                        }
                        PP.Value = DR.ParamValue;
                        comm.Parameters.Add(PP);
                    }
                }
            }
            else//参数为空
                return "";
            // The returned string is empty in both branches; the parameters themselves reach the
            // database through comm.Parameters.
            return sqlParams.TrimEnd(',');
        }


        /// <summary>
        /// 获取数据源操作方式
        /// </summary>
        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter adapter)
        {            
            // Attaching the adapter lets the builder derive insert, update and delete statements
            // from the adapter's select command; the cast needs a SqlDataAdapter, such as the one
            // GetDbDataAdapter returns.
            SqlCommandBuilder s_commandBuilder = new SqlCommandBuilder();
            s_commandBuilder.DataAdapter = (SqlDataAdapter)adapter;
            return s_commandBuilder;
        }

        /// <summary>
        /// 获取数据源操作方式
        /// </summary>
        protected override DbDataAdapter GetDbDataAdapter()
        {
            // Returned without a select command or connection, so whoever uses it must supply them
            // before Fill.
            SqlDataAdapter s_commandBuilder = new SqlDataAdapter();
            return s_commandBuilder;
        }

        public override System.Data.IDbCommand GetDbCommand(string cmdText, CommandType cmdType)
        {
            // A separate command on the shared connection, independent of comm and of the
            // parameters OpParames placed there.
            SqlCommand cmd = new SqlCommand(cmdText, (SqlConnection)conn);
            cmd.CommandType = cmdType;
            return cmd;
        }

        public override System.Data.IDataAdapter GetDataAdpter(string selectCommandText)
        {
            // Bound to the shared conn; Fill opens the connection and closes it again itself when
            // it is closed.
            SqlDataAdapter da = new SqlDataAdapter(selectCommandText, (SqlConnection)conn);
            return da;
        }

        public override OracleDisUserClientRead GetOracleDisUserClientRead(string tableName)
        {
            // Always throws, since this provider has no such reader.
            throw new Exception("此功能为无客户端访问Oracle专用！");
            
        }
    }
}
