/*
 * Implements the MySQL side of ADBOperation. It creates the MySQL connection and command held in
 * the inherited conn and comm fields. It turns provider-neutral DBParams into MySqlParameters on
 * that shared comm. It also builds adapters, command builders and commands bound to conn. Because
 * OpParames clears comm's parameters on every call, each parameter set replaces the previous one
 * rather than adding to it.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// Mysql数据库操作类。
    /// </summary>
    class ADOForMysql : LorlaLio.DBAccess.ADBOperation
    {
        public ADOForMysql(String connectionString)
        {
            ConnStr = connectionString;
            // The connection is created without a connection string; the constructor only stores
            // the string in ConnStr.
            conn = new MySqlConnection();
            comm = new MySqlCommand();
        }

        protected override String OpParames(LorlaLio.DBAccess.DBParams[] p)
        {
            String nstr = "";
            comm.Parameters.Clear();
            if (p != null && p.Length > 0)
            {
                foreach (LorlaLio.DBAccess.DBParams sv in p)
                {
                    // A leading colon is stripped and written back into the caller's DBParams, so
                    // ":id" is registered and matched as "id".
                    if (sv.ParamName.StartsWith(":"))
                    {
                        sv.ParamName = sv.ParamName.Substring(1);
                    }
                    // The collection was just cleared, so only names added earlier in this same
                    // call can match here: a repeated name in p overwrites the earlier value, and
                    // the last one wins.
                    if (comm.Parameters.Contains(sv.ParamName))
                    {
                        comm.Parameters[sv.ParamName].Value = sv.ParamValue;
                    }
                    else
                    {
                        MySqlParameter t = null;
                        // Char and NoneDef become VarChar, both date types become Datetime, Double
                        // becomes Decimal, both image and blob types become Binary, and
                        // Oracle_Clob becomes LongText.
                        switch (sv.curType)
                        {
                            case LorlaLio.DBAccess.ParamType.Char:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.VarChar);
                                break;

                            case LorlaLio.DBAccess.ParamType.VarChar:
                                // A size is passed only when TypeSize is positive, so TypeSize 50
                                // gives VarChar with size 50, while 0, -1 or any negative value
                                // leaves the size unset.
                                if (sv.TypeSize == -1 || sv.TypeSize <= 0)
                                {
                                    t = new MySqlParameter(sv.ParamName, MySqlDbType.VarChar);
                                }
                                else
                                {
                                    t = new MySqlParameter(sv.ParamName, MySqlDbType.VarChar, sv.TypeSize);
                                }
                                break;

                            case LorlaLio.DBAccess.ParamType.Date:
                            case LorlaLio.DBAccess.ParamType.DateTime:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.Datetime);
                                break;

                            case LorlaLio.DBAccess.ParamType.Double:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.Decimal);
                                break;

                            case LorlaLio.DBAccess.ParamType.Float:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.Float);
                                break;

                            case LorlaLio.DBAccess.ParamType.Int16:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.Int16);
                                break;

                            case LorlaLio.DBAccess.ParamType.Int32:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.Int32);
                                break;

                            case LorlaLio.DBAccess.ParamType.Oracle_Blob:
                            case LorlaLio.DBAccess.ParamType.Sql_Image:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.Binary);
                                break;

                            case LorlaLio.DBAccess.ParamType.NoneDef:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.VarChar);
                                break;

                            case LorlaLio.DBAccess.ParamType.Oracle_Clob:
                                t = new MySqlParameter(sv.ParamName, MySqlDbType.LongText);
                                break;
                        }
                        t.Value = sv.ParamValue;
                        comm.Parameters.Add(t);
                    }
                }
            }
            return nstr.TrimEnd(',');
        }
        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter DA)
        {
            MySqlCommandBuilder mb = new MySqlCommandBuilder();
            // The cast requires a MySqlDataAdapter, such as one from GetDbDataAdapter; any other
            // adapter type throws InvalidCastException.
            mb.DataAdapter = (MySqlDataAdapter)DA;
            return mb;
        }

        protected override DbDataAdapter GetDbDataAdapter()
        {
            MySqlDataAdapter T = new MySqlDataAdapter();
            return T;
        }

        public override IDbCommand GetDbCommand(String SqlStr, CommandType typeComm)
        {
            // This local comm hides the field, so the returned command is a new object on the
            // shared connection and carries no parameters set by OpParames.
            MySqlCommand comm = new MySqlCommand(SqlStr, (MySqlConnection)conn);
            comm.CommandType = typeComm;
            return comm;
        }

        public override IDataAdapter GetDataAdpter(String SqlStr)
        {
            // The adapter's select command uses the shared connection, which is not opened here.
            MySqlDataAdapter adapt = new MySqlDataAdapter(SqlStr, (MySqlConnection)conn);
            return adapt;
        }

        public override LorlaLio.DBAccess.OracleDisUserClientRead GetOracleDisUserClientRead(String RealFileName)
        {
            // Always throws, whatever file name is given, because this reader is not supported for
            // MySQL.
            throw new Exception("此功能为无客户端访问Oracle专用！");
        }
    }
}
