// Stand-in for Oracle.ManagedDataAccess (Oracle's managed ADO.NET driver), which no registry here serves
// and for which no Oracle server can be had: only the types and members that
// LorlaLio.DBAccess.DBOperationOracleDisUserClient uses. Opening a connection always fails with an error
// saying that no Oracle server is available, so the caller's own error handling runs.
using System;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType { Blob, Char, Clob, Date, Double, Int32, RefCursor, Varchar2 }

    public sealed class OracleConnection : DbConnection
    {
        private ConnectionState state = ConnectionState.Closed;

        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public static void ClearPool(OracleConnection connection) { }

        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return ""; } }
        public override string ServerVersion { get { return ""; } }
        public override ConnectionState State { get { return state; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        public override void Close() { state = ConnectionState.Closed; }
        public override void Open()
        {
            throw new InvalidOperationException("没有可用的Oracle服务器：Oracle.ManagedDataAccess 在此环境中只是替身，无法连接 Oracle 数据库。");
        }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { Open(); return null; }
        protected override DbCommand CreateDbCommand() { return new OracleCommand(null, this); }
    }

    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter() { }
        public OracleParameter(string parameterName, OracleDbType type) { ParameterName = parameterName; OracleDbType = type; }
        public OracleParameter(string parameterName, OracleDbType type, int size) : this(parameterName, type) { Size = size; }

        public OracleDbType OracleDbType { get; set; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly System.Collections.ArrayList items = new System.Collections.ArrayList();
        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items.SyncRoot; } }
        public override int Add(object value) { return items.Add(value); }
        public override void AddRange(Array values) { items.AddRange(values); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { items.CopyTo(array, index); }
        public override System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value); }
        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < items.Count; i++)
                if (((DbParameter)items[i]).ParameterName == parameterName) return i;
            return -1;
        }
        public override void Insert(int index, object value) { items.Insert(index, value); }
        public override void Remove(object value) { items.Remove(value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return (DbParameter)items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return GetParameter(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { SetParameter(IndexOf(parameterName), value); }
    }

    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public OracleCommand() { }
        public OracleCommand(string commandText, OracleConnection connection) { CommandText = commandText; Connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OracleParameter(); }
        private void RequireOpen()
        {
            if (DbConnection == null || DbConnection.State != ConnectionState.Open)
                new OracleConnection().Open();
        }
        public override int ExecuteNonQuery() { RequireOpen(); return 0; }
        public override object ExecuteScalar() { RequireOpen(); return null; }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { RequireOpen(); return null; }
    }

    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter() { }
        public OracleDataAdapter(string selectCommandText, OracleConnection connection)
        {
            SelectCommand = new OracleCommand(selectCommandText, connection);
        }
    }

    public sealed class OracleCommandBuilder : DbCommandBuilder
    {
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) { return ":p" + parameterOrdinal; }
        protected override string GetParameterName(string parameterName) { return ":" + parameterName; }
        protected override string GetParameterPlaceholder(int parameterOrdinal) { return ":p" + parameterOrdinal; }
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter) { }
    }
}
