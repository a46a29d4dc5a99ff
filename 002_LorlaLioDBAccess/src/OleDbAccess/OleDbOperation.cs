/*
 * Binds the ADBOperation interface to OLE DB by supplying OleDbConnection, OleDbCommand, data
 * adapter and command builder objects. The constructor creates one connection and one command, and
 * OpParames reuses that command, so each call's parameter set replaces the previous one.
 * GetDbCommand and GetDataAdpter create fresh objects on that same connection. OpParames maps the
 * library's ParamType values onto OleDbType values, and a static helper reports whether a table
 * has any row that is not Unchanged.
 */
using System;
using System.Windows;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using LorlaLio.DBAccess;

namespace OleDbAccess
{
    /// <summary>
    /// OleDB数据库访问方法类
    /// </summary>
    class OleDbOperation : ADBOperation
    {

        #region ADBOperation 成员
        /// <summary>
        /// OleDB数据库访问方法方法类构造
        /// </summary>
        /// <param name="p_ConnStr"></param>
         public OleDbOperation(string p_ConnStr)
        {
           
            // conn and comm start empty, and the methods below cast conn back to OleDbConnection,
            // so these fields must stay OLE DB objects.
            ConnStr = p_ConnStr;
            conn = new OleDbConnection();
            comm = new OleDbCommand();
        }

        /// <summary>
        /// 参数处理
        /// </summary>
        /// <param name="p_Params"></param>
        /// <returns></returns>
        protected override string OpParames(DBParams[] p_Params)
        {
            // Cleared first so parameters from an earlier call on the shared command never carry
            // over; a null or empty p_Params leaves the command with no parameters.
            comm.Parameters.Clear();
            if (p_Params != null && p_Params.Length > 0)
            {
                foreach (DBParams item in p_Params)
                {
                    // The leading ':' is removed on the caller's own DBParams object, so ":id"
                    // becomes "id" and the caller sees the stripped name afterwards.
                    if (item.ParamName.StartsWith(":"))
                    {
                        item.ParamName = item.ParamName.Substring(1);
                    }
                    // A name repeated within one array keeps the first entry's type and size and
                    // takes the later entry's value.
                    if (comm.Parameters.Contains(item.ParamName))
                    {
                        comm.Parameters[item.ParamName].Value = item.ParamValue;
                    }
                    else
                    {
                        OleDbParameter Oparam = null;
                        switch (item.curType)
                        {
                            case ParamType.Char:
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.Char);
                                break;
                            case ParamType.VarChar:
                                // A size of zero or less, -1 included, leaves the VarChar length
                                // unset.
                                if (item.TypeSize == -1 || item.TypeSize <= 0)
                                    Oparam = new OleDbParameter(item.ParamName, OleDbType.VarChar);
                                else
                                    Oparam = new OleDbParameter(item.ParamName, OleDbType.VarChar, item.TypeSize);
                                break;
                            case ParamType.Date:
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.DBDate);
                                break;
                            case ParamType.DateTime:
                                // DateTime maps to Date and Float maps to Decimal; a change here
                                // changes how every caller's values are bound.
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.Date);
                                break;
                            case ParamType.Double:
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.Double);
                                break;
                            case ParamType.Float:
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.Decimal);
                                break;
                            case ParamType.Int16:
                            case ParamType.Int32:
                                // Int16 and Int32 both bind as Integer.
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.Integer);
                                break;
                            case ParamType.Oracle_Blob:
                            case ParamType.Sql_Image:
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.VarBinary);
                                break;
                            case ParamType.Oracle_Clob:
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.LongVarChar);
                                break;
                            case ParamType.NoneDef:
                                Oparam = new OleDbParameter(item.ParamName, OleDbType.VarChar);
                                break;
                        }
                        // A ParamType with no case above leaves Oparam null, and this assignment
                        // then throws NullReferenceException.
                        Oparam.Value = item.ParamValue;
                        comm.Parameters.Add(Oparam);
                    }
                }
            }
            // Always returns an empty string; the parameters are carried only on comm.
            return "";
        }

        /// <summary>
        /// 获取命令生成器
        /// </summary>
        /// <param name="p_DataAdapter"></param>
        /// <returns></returns>
        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter p_DataAdapter)
        {
            OleDbCommandBuilder result = new OleDbCommandBuilder();
            // The cast needs an OleDbDataAdapter, which GetDbDataAdapter supplies; any other
            // adapter type throws InvalidCastException.
            result.DataAdapter = (OleDbDataAdapter)p_DataAdapter;
            return result;
        }

        /// <summary>
        /// 获取数据适配器
        /// </summary>
        /// <returns></returns>
        protected override DbDataAdapter GetDbDataAdapter()
        {
            OleDbDataAdapter odda = new OleDbDataAdapter();
            return odda;
        }

        /// <summary>
        /// 获取命令对象
        /// </summary>
        /// <param name="p_Sql"></param>
        /// <param name="p_CommandType"></param>
        /// <returns></returns>
        public override IDbCommand GetDbCommand(string p_Sql, CommandType p_CommandType)
        {
            // Builds a new command on the shared connection instead of reusing comm, so it carries
            // none of the parameters OpParames set.
            OleDbCommand result = new OleDbCommand(p_Sql, (System.Data.OleDb.OleDbConnection)conn);
            result.CommandType = p_CommandType;
            return result;
        }

        /// <summary>
        /// 获取数据适配器
        /// </summary>
        /// <param name="p_Sql"></param>
        /// <returns></returns>
        public override IDataAdapter GetDataAdpter(string p_Sql)
        {
            OleDbDataAdapter result = new OleDbDataAdapter(p_Sql, (OleDbConnection)conn);
            return result;
        }

        /// <summary>
        /// 获取无客户端访问对象
        /// </summary>
        /// <param name="p_ConnStr"></param>
        /// <returns></returns>
        public override OracleDisUserClientRead GetOracleDisUserClientRead(string p_ConnStr)
        {
            throw new Exception("此功能为无客户端访问Oracle专用！");
        }

        #endregion

        #region 公有方法

            /// <summary>
            /// 数据集有没有被修改
            /// </summary>
            /// <param name="dsTable"></param>
            /// <returns></returns>
        public static bool DataSetIsModified(DataTable dsTable)
        {
            bool result = false;
            // Returns true at the first row whose state is not Unchanged, such as Added, Modified
            // or Deleted; deleted rows stay in Rows until changes are accepted, so they count. An
            // empty table returns false.
            foreach (DataRow dr in dsTable.Rows)
            {
                if (dr.RowState == DataRowState.Unchanged)
                    continue;
                result = true;
                break;
            }
            return result;
        }

        #endregion
    }
}
