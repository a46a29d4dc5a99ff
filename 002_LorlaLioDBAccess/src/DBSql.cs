using System;
using System.Data;
using System.Data.SqlClient;
using LorlaLio.DBAccess;

namespace DBSql
{
    /// <summary>
    /// SQL Server数据库操作对象（以SQL Server方式打开的DBAccess）
    /// </summary>
    public class DBOperater : DBAccess
    {
        public DBOperater(string ConnStr)
            : base(DBKind.SQLServer, ConnStr)
        {
        }
    }

    /// <summary>
    /// SQL Server数据库备份与恢复
    /// </summary>
    public class DataBaseControl
    {
        public bool ShowMsg = true;
        public string ConnectionString = "";
        public string DataBaseName = "";
        public string DataBaseOfBackupName = "";
        public string DataBaseOfBackupPath = "";

        /// <summary>
        /// 备份数据库到 DataBaseOfBackupPath + DataBaseOfBackupName
        /// </summary>
        public bool BackupDataBase()
        {
            Execute("BACKUP DATABASE [" + DataBaseName + "] TO DISK = @file WITH INIT",
                new SqlParameter("@file", DataBaseOfBackupPath + DataBaseOfBackupName));
            return true;
        }

        /// <summary>
        /// 以备份文件恢复数据库
        /// </summary>
        public void ReplaceDataBase(string FilePath)
        {
            Execute("exec p_killspid @db; RESTORE DATABASE [" + DataBaseName + "] FROM DISK = @file WITH REPLACE",
                new SqlParameter("@db", DataBaseName), new SqlParameter("@file", FilePath));
        }

        /// <summary>
        /// 以备份文件恢复数据库，数据文件与日志文件移至RestorePath
        /// </summary>
        public void ReplaceDataBase(string FilePath, string RestorePath, string DataName, string LogName)
        {
            Execute("exec p_killspid @db; RESTORE DATABASE [" + DataBaseName + "] FROM DISK = @file WITH REPLACE, MOVE @data TO @datafile, MOVE @log TO @logfile",
                new SqlParameter("@db", DataBaseName), new SqlParameter("@file", FilePath),
                new SqlParameter("@data", DataName), new SqlParameter("@datafile", System.IO.Path.Combine(RestorePath, DataName + ".mdf")),
                new SqlParameter("@log", LogName), new SqlParameter("@logfile", System.IO.Path.Combine(RestorePath, LogName + ".ldf")));
        }

        private void Execute(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand comm = new SqlCommand(sql, conn))
            {
                comm.CommandTimeout = 0;
                comm.Parameters.AddRange(parameters);
                conn.Open();
                comm.ExecuteNonQuery();
            }
        }
    }
}
