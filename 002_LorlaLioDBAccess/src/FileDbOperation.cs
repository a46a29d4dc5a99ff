using System.Data;
using System.Data.Common;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 文件数据源（DBKind.FileDb）访问对象：连接串即文件路径，文件由其读写类（如NPOI）整体读写，没有要打开的连接。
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

        public override OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql) { return null; }
        public override IDbCommand GetDbCommand(string sql, CommandType type) { return null; }
        public override IDataAdapter GetDataAdpter(string sql) { return null; }
        protected override string OpParames(DBParams[] Params) { return ""; }
        protected override DbDataAdapter GetDbDataAdapter() { return null; }
        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter dataAdapter) { return null; }
    }
}
