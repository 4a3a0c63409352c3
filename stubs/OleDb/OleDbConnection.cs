// Stand-in for the Jet (MS Access) OLE DB provider on machines without it: System.Data.OleDb
// types with only the members the library calls. Every statement goes to SQLite through
// Mono.Data.Sqlite; the "Data Source" file of the connection string is the SQLite database file.
// JetSql.cs gives the Jet semantics the library relies on. Compiled only where the OS is not Windows.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;
        internal OleDbTransaction Transaction;
        readonly string _DataSource;

        public OleDbConnection(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            _DataSource = m.Success ? m.Groups[1].Value.Trim() : "";
        }

        public string Database { get { return ""; } }

        public ConnectionState State { get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public void Open()
        {
            if (!System.IO.File.Exists(_DataSource))
                throw new OleDbException("Could not find file '" + _DataSource + "'.");
            JetSql.RegisterFunctions();
            Sqlite = new SqliteConnection("Data Source=" + _DataSource + ";Version=3");
            Sqlite.Open();
        }

        public OleDbTransaction BeginTransaction()
        {
            if (Transaction != null)
                throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            JetSql.Run(Sqlite, "BEGIN");
            return Transaction = new OleDbTransaction(this);
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
            Transaction = null;
        }

        public void Dispose() { Close(); }
    }

    public class OleDbTransaction : IDisposable
    {
        readonly OleDbConnection _Connection;
        internal OleDbTransaction(OleDbConnection connection) { _Connection = connection; }

        public void Commit() { End("COMMIT"); }
        public void Rollback() { End("ROLLBACK"); }
        public void Dispose() { if (_Connection.Transaction == this) Rollback(); }

        void End(string sql)
        {
            if (_Connection.Transaction != this)
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            _Connection.Transaction = null;
            JetSql.Run(_Connection.Sqlite, sql);
        }
    }

    public class OleDbException : DbException
    {
        public OleDbException(string message) : base(message) { }
    }
}
