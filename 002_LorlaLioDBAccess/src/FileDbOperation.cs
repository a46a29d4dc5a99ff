using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 文件数据源（DBKind.FileDb）访问对象：连接串即文件路径，文件由其读写类（如NPOI）整体读写，没有要打开的连接。
    /// 文本文件目标：执行的语句依次写入该文件。
    /// </summary>
    internal class FileDbOperation : ADBOperation
    {
        public FileDbOperation(string str)
        {
            this.ConnStr = str;
        }

        public override bool OpenConnection()
        {
            errMsg = "";
            return true;
        }

        public override void CloseConnection()
        {
            transactioning = false;
        }

        public override bool ExecSql(string StrSql, DBParams[] Params)
        {
            errMsg = "";
            File.AppendAllText(ConnStr, StrSql.Trim() + ";\r\n", Encoding.Default);
            return true;
        }

        /// <summary>文件没有事务</summary>
        public override IDbTransaction GetDbTransaction() { return null; }

        public override OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql) { return null; }
        public override IDbCommand GetDbCommand(string sql, CommandType type) { return null; }
        public override IDataAdapter GetDataAdpter(string sql) { return null; }
        protected override string OpParames(DBParams[] Params) { return ""; }
        protected override DbDataAdapter GetDbDataAdapter() { return null; }
        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter dataAdapter) { return null; }
    }
}
