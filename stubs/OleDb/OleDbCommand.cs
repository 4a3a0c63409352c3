// Stand-in for the Jet OLE DB provider (see OleDbConnection.cs): the command, its parameters,
// the reader and the data adapter. A reader holds its rows in memory, so several may be open at
// once on the one connection, as they may with Jet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        public string CommandText;
        public OleDbConnection Connection;
        public OleDbTransaction Transaction;
        public int CommandTimeout;
        public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        public int ExecuteNonQuery() { return JetSql.Execute(this, null); }

        public object ExecuteScalar()
        {
            OleDbDataReader reader = ExecuteReader();
            return reader.Read() && reader.FieldCount > 0 ? reader[0] : null;
        }

        public OleDbDataReader ExecuteReader()
        {
            var reader = new OleDbDataReader();
            JetSql.Execute(this, reader);
            return reader;
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            OleDbDataReader reader = ExecuteReader();
            // CloseConnection closes the connection here, at once, right after the statement has
            // run, since the reader already holds every row; the provider instead leaves the
            // connection open until the reader is closed.
            if (behavior == CommandBehavior.CloseConnection) Connection.Close();
            return reader;
        }

        public void Dispose() { }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public object Value;
    }

    public class OleDbParameterCollection : IEnumerable
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new OleDbParameter { ParameterName = parameterName, Value = value };
            Items.Add(parameter);
            return parameter;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class OleDbDataReader : IDisposable
    {
        internal readonly List<string> Names = new List<string>();
        internal readonly List<Type> Types = new List<Type>();
        internal readonly List<object[]> Rows = new List<object[]>();
        int _Position = -1;
        bool _Closed;

        public bool HasRows { get { return Rows.Count > 0; } }
        public int FieldCount { get { return Names.Count; } }
        public bool IsClosed { get { return _Closed; } }

        public bool Read()
        {
            if (_Closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            return ++_Position < Rows.Count;
        }

        public object this[int ordinal]
        {
            get
            {
                if (_Position < 0 || _Position >= Rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
                return Rows[_Position][ordinal];
            }
        }

        public object this[string name] { get { return this[GetOrdinal(name)]; } }

        public int GetOrdinal(string name)
        {
            int ordinal = Names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0) throw new IndexOutOfRangeException(name);
            return ordinal;
        }

        public string GetName(int ordinal) { return Names[ordinal]; }
        public object GetValue(int ordinal) { return this[ordinal]; }
        public bool IsDBNull(int ordinal) { return this[ordinal] == DBNull.Value; }
        public void Close() { _Closed = true; }
        public void Dispose() { Close(); }
    }

    public class OleDbDataAdapter : IDisposable
    {
        readonly OleDbCommand _SelectCommand;
        public OleDbDataAdapter(OleDbCommand selectCommand) { _SelectCommand = selectCommand; }
        public void Dispose() { }

        public int Fill(DataSet dataSet)
        {
            // The first table of the set is filled whatever its name, and "Table" is added only
            // when the set has none; the library's adapter instead fills the table named "Table"
            // through its default table mapping, adding that table if the set lacks it.
            DataTable table = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : dataSet.Tables.Add("Table");
            return Fill(table);
        }

        // Columns are matched by name, case-insensitively, and added when missing; a repeated
        // name in the result gets a number, as Jet's adapter names it.
        public int Fill(DataTable dataTable)
        {
            OleDbDataReader reader = _SelectCommand.ExecuteReader();
            var ordinals = new int[reader.FieldCount];
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                for (int n = 1; !used.Add(name); n++) name = reader.GetName(i) + n;
                if (!dataTable.Columns.Contains(name)) dataTable.Columns.Add(name, reader.Types[i]);
                ordinals[i] = dataTable.Columns.IndexOf(name);
            }
            dataTable.BeginLoadData();
            foreach (object[] row in reader.Rows)
            {
                DataRow dataRow = dataTable.NewRow();
                for (int i = 0; i < row.Length; i++) dataRow[ordinals[i]] = row[i];
                dataTable.Rows.Add(dataRow);
            }
            dataTable.EndLoadData();
            return reader.Rows.Count;
        }
    }
}
