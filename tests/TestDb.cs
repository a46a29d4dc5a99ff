using System;
using System.IO;
using LorlaLio.DBAccess;

namespace ETL.Tests
{
    /// <summary>
    /// Databases the tests run on: a new SQLite file, or the MariaDB test database
    /// (ETL_TEST_MYSQL, by default the one .ci/run creates on 127.0.0.1).
    /// </summary>
    public static class TestDb
    {
        public static string MySqlConnStr =>
            Environment.GetEnvironmentVariable("ETL_TEST_MYSQL") ?? "Server=127.0.0.1;Port=3306;uid=etltest;pwd=etltest;database=etltest";

        public static string NewSQLiteFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "etltests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db");
        }

        /// <summary>A DBAccess over a new SQLite file, or over MariaDB with the given tables dropped.</summary>
        public static DBAccess Open(DBKind kind, params string[] tables)
        {
            if (kind == DBKind.SQLite)
                return new DBAccess(DBKind.SQLite, NewSQLiteFile());
            DBAccess db = new DBAccess(DBKind.MySQL, MySqlConnStr);
            foreach (string t in tables)
                db.ExecSql("drop table if exists " + t);
            return db;
        }

        public static DBParams Param(string name, ParamType type, object value)
        {
            DBParams p = new DBParams();
            p.ParamName = name;
            p.curType = type;
            p.ParamValue = value;
            return p;
        }
    }
}
