// Stand-in for the Jet OLE DB provider (see OleDbConnection.cs): turns the Access SQL the library
// writes into SQLite's and runs it, keeping the Jet semantics the library relies on:
// - #date# literals, and dates written as text into date columns, are kept in one stored form,
//   'yyyy-MM-dd HH:mm:ss', so they compare and sort as dates and read back as DateTime;
// - Yes/No values are -1 and 0 (True, False, Yes, No, and the texts 'True' and 'False');
// - SELECT TOP n, text concatenation with +, Format(), DELETE * FROM;
// - Access DDL: AUTOINCREMENT keys, Access type names, several columns in one ALTER TABLE ADD or
//   DROP, ALTER COLUMN (the table is rebuilt with the column's new type);
// - text compares without regard to case, as Jet's does;
// - Jet's message where the library tests one (a missing table).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    static class JetSql
    {
        const string StoredDate = "yyyy-MM-dd HH:mm:ss";
        const RegexOptions I = RegexOptions.IgnoreCase;

        internal static void Run(SqliteConnection connection, string sql)
        {
            using (var command = new SqliteCommand(sql, connection)) command.ExecuteNonQuery();
        }

        // Runs the command's statement, filling the reader, when one is given, from its last part.
        internal static int Execute(OleDbCommand command, OleDbDataReader reader)
        {
            if (command.Connection == null || command.Connection.Sqlite == null)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            string statement = command.CommandText.Trim().TrimEnd(';');
            try
            {
                Match alterColumn = Regex.Match(statement, @"^alter\s+table\s+\[?(\w+)\]?\s+alter\s+(?:column\s+)?\[?(\w+)\]?\s+(.+)$", I | RegexOptions.Singleline);
                if (alterColumn.Success)
                {
                    AlterColumn(command.Connection.Sqlite, alterColumn.Groups[1].Value, alterColumn.Groups[2].Value, alterColumn.Groups[3].Value);
                    return 0;
                }
                int count = 0;
                List<string> parts = Translate(statement);
                for (int p = 0; p < parts.Count; p++)
                {
                    // Every parameter is bound to each translated part. The OLE DB provider binds
                    // all parameters by position and ignores their names, but here "@name"
                    // placeholders match by name, so parameters added in another order than the
                    // SQL's still bind.
                    using (var sqlite = new SqliteCommand(parts[p], command.Connection.Sqlite))
                    {
                        // "@name" parameters bind by name, "?" ones in order.
                        foreach (OleDbParameter parameter in command.Parameters.Items)
                            sqlite.Parameters.Add((parameter.ParameterName ?? "").StartsWith("@")
                                ? new SqliteParameter(parameter.ParameterName, parameter.Value) : new SqliteParameter { Value = parameter.Value });
                        if (reader != null && p == parts.Count - 1)
                            using (SqliteDataReader result = sqlite.ExecuteReader()) Load(result, reader);
                        else
                            count += Write(command.Connection.Sqlite, sqlite, parts[p]);
                    }
                }
                return count;
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(JetMessage(ex.Message) + " [" + statement + "]");
            }
        }

        // A write to a table with date or Yes/No columns leaves them in their stored form; a
        // value that is neither fails the statement, as Jet refuses it.
        static int Write(SqliteConnection connection, SqliteCommand sqlite, string sql)
        {
            Match table = Regex.Match(sql, @"^\s*(?:insert\s+into|update)\s+\[?(\w+)\]?", I);
            if (!table.Success) return sqlite.ExecuteNonQuery();
            var sets = new List<string>();
            foreach (KeyValuePair<string, string> column in Columns(connection, table.Groups[1].Value))
            {
                string function = column.Value.Contains("BOOL") ? "jetbool" : column.Value.Contains("DATE") || column.Value.Contains("TIME") ? "jetdate" : null;
                if (function != null) sets.Add("[" + column.Key + "]=" + function + "([" + column.Key + "])");
            }
            if (sets.Count == 0) return sqlite.ExecuteNonQuery();
            Run(connection, "SAVEPOINT jet");
            try
            {
                int count = sqlite.ExecuteNonQuery();
                Run(connection, "UPDATE [" + table.Groups[1].Value + "] SET " + string.Join(",", sets) + " WHERE " +
                    string.Join(" OR ", sets.Select(s => s.Replace("]=", "] IS NOT "))));
                Run(connection, "RELEASE jet");
                return count;
            }
            catch
            {
                Run(connection, "ROLLBACK TO jet");
                Run(connection, "RELEASE jet");
                throw;
            }
        }

        static List<KeyValuePair<string, string>> Columns(SqliteConnection connection, string table)
        {
            var columns = new List<KeyValuePair<string, string>>();
            using (var command = new SqliteCommand("PRAGMA table_info([" + table + "])", connection))
            using (SqliteDataReader info = command.ExecuteReader())
                while (info.Read()) columns.Add(new KeyValuePair<string, string>(info.GetString(1), Convert.ToString(info.GetValue(2)).ToUpperInvariant()));
            return columns;
        }

        // Jet reads back Long for every whole number, Double, DateTime, Boolean and text.
        static void Load(SqliteDataReader result, OleDbDataReader reader)
        {
            for (int i = 0; i < result.FieldCount; i++)
                reader.Names.Add(result.GetName(i));
            while (result.Read())
            {
                var row = new object[result.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    object value = result.GetValue(i);
                    row[i] = value is long ? (object)Convert.ToInt32(value) : value ?? DBNull.Value;
                }
                reader.Rows.Add(row);
            }
            for (int i = 0; i < result.FieldCount; i++)
            {
                string declared = (result.GetDataTypeName(i) ?? "").ToUpperInvariant();
                Type type = declared.Contains("INT") ? typeof(int) : declared.Contains("BOOL") ? typeof(bool)
                    : declared.Contains("DATE") || declared.Contains("TIME") ? typeof(DateTime)
                    : declared.Contains("DOUB") || declared.Contains("REAL") || declared.Contains("FLOA") ? typeof(double)
                    : declared.Contains("CHAR") || declared.Contains("TEXT") ? typeof(string) : null;
                if (type == null)
                {
                    List<object> values = reader.Rows.Select(r => r[i]).Where(v => v != DBNull.Value).ToList();
                    type = values.Count > 0 && values.All(v => v is int) ? typeof(int)
                        : values.Count > 0 && values.All(v => v is int || v is double) ? typeof(double)
                        : values.Count > 0 && values.All(v => v is string && Regex.IsMatch((string)v, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$")) ? typeof(DateTime)
                        : values.Count > 0 && values.All(v => v is bool) ? typeof(bool)
                        : values.Count > 0 && values.All(v => v is DateTime) ? typeof(DateTime) : typeof(string);
                }
                foreach (object[] row in reader.Rows)
                    if (row[i] != DBNull.Value && row[i].GetType() != type)
                        row[i] = type == typeof(string) ? Convert.ToString(row[i], CultureInfo.InvariantCulture)
                            : type == typeof(DateTime) ? JetDate.Parse(row[i], CultureInfo.InvariantCulture)
                            : type == typeof(bool) ? (object)(Convert.ToDouble(row[i], CultureInfo.InvariantCulture) != 0)
                            : Convert.ChangeType(row[i], type, CultureInfo.InvariantCulture);
                reader.Types.Add(type);
            }
        }

        static string JetMessage(string message)
        {
            Match table = Regex.Match(message, @"no such table: (?:\w+\.)?(\w+)");
            if (table.Success)
                return "The Microsoft Jet database engine cannot find the input table or query '" + table.Groups[1].Value + "'.  Make sure it exists and that its name is spelled correctly.";
            Match column = Regex.Match(message, @"no such column: (\S+)");
            if (column.Success)
                return "No value given for one or more required parameters. (unknown field " + column.Groups[1].Value + ")";
            return Regex.Replace(message, @"^SQLite error\s*", "").Replace(Environment.NewLine, " ");
        }

        internal static List<string> Translate(string sql)
        {
            // String and date literals are set aside, so the rules below see only SQL.
            var literals = new List<string>();
            var text = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '#')
                {
                    int end = i + 1;
                    for (; end < sql.Length; end++)
                        if (sql[end] == c && (c == '#' || end + 1 == sql.Length || sql[end + 1] != c)) break;
                        else if (sql[end] == c) end++;
                    string literal = sql.Substring(i, Math.Min(end, sql.Length - 1) - i + 1);
                    if (c == '#')
                        literal = "'" + JetDate.Parse(literal.Trim('#'), CultureInfo.InvariantCulture).ToString(StoredDate, CultureInfo.InvariantCulture) + "'";
                    else if (c == '"')
                        literal = "'" + literal.Substring(1, literal.Length - 2).Replace("\"\"", "\"").Replace("'", "''") + "'";
                    text.Append('\u0001').Append(literals.Count).Append('\u0001');
                    literals.Add(literal);
                    i = end;
                }
                else text.Append(c);
            }
            string s = text.ToString();
            s = Regex.Replace(s, @"(?<![\w.\[])(true|yes)(?![\w\]])", "-1", I);
            s = Regex.Replace(s, @"(?<![\w.\[])(false|no)(?![\w\]])", "0", I);
            // Only a + next to a string literal becomes ||. A + between two text columns stays
            // SQLite's numeric addition, where Jet joins the texts, and Jet's & concatenation is
            // left as SQLite's bitwise AND.
            s = Regex.Replace(s, @"\+\s*(?=\u0001)|(?<=\u0001\d+\u0001)\s*\+", "||");
            s = Regex.Replace(s, @"^\s*delete\s+\*\s+from", "DELETE FROM", I);
            Match top;
            while ((top = Regex.Match(s, @"\bselect\s+(distinct\s+)?top\s+(\d+)\s+", I)).Success)
            {
                int depth = 0, end = top.Index + top.Length;
                for (; end < s.Length && depth >= 0; end++) depth += s[end] == '(' ? 1 : s[end] == ')' ? -1 : 0;
                if (depth < 0) end--;
                // LIMIT returns exactly n rows, while Jet's TOP n also returns every row tied with
                // the n-th on the ORDER BY columns.
                s = s.Substring(0, end) + " LIMIT " + top.Groups[2].Value + s.Substring(end);
                s = s.Remove(top.Index, top.Length).Insert(top.Index, "SELECT " + top.Groups[1].Value);
            }
            // Jet names an index within its table; SQLite within the database.
            s = Regex.Replace(s, @"^\s*create\s+(unique\s+)?index\s+\[?(\w+)\]?\s+on\s+\[?(\w+)\]?", m => "CREATE " + m.Groups[1].Value + "INDEX [" + m.Groups[3].Value + "_" + m.Groups[2].Value + "] ON [" + m.Groups[3].Value + "]", I);
            s = Regex.Replace(s, @"^\s*drop\s+index\s+\[?(\w+)\]?\s+on\s+\[?(\w+)\]?", m => "DROP INDEX [" + m.Groups[2].Value + "_" + m.Groups[1].Value + "]", I);
            // Jet appends SELECT's columns to the target's columns of the same names.
            Match append = Regex.Match(s, @"^\s*insert\s+into\s+(\[?\w+\]?)\s+select\s+((?:\[?\w+\]?\s*,\s*)*\[?\w+\]?)\s+from\b", I);
            if (append.Success)
                s = "INSERT INTO " + append.Groups[1].Value + " (" + append.Groups[2].Value + ") SELECT " + append.Groups[2].Value + s.Substring(append.Index + append.Length - 5);
            var statements = new List<string>();
            Match ddl = Regex.Match(s, @"^\s*create\s+table\s+(\[?\w+\]?)\s*\((.*)\)\s*$", I | RegexOptions.Singleline);
            Match alter = Regex.Match(s, @"^\s*alter\s+table\s+(\[?\w+\]?)\s+(add|drop)\s+(?:column\s+)?(.*)$", I | RegexOptions.Singleline);
            if (ddl.Success)
            {
                // An AUTOINCREMENT column is SQLite's primary key already, so a table constraint
                // that names it again goes.
                List<string> definitions = SplitTopLevel(ddl.Groups[2].Value);
                Match counter = Regex.Match(ddl.Groups[2].Value, @"(?:^|,)\s*\[?(\w+)\]?\s+(?:autoincrement|counter)\b", I);
                if (counter.Success)
                    definitions.RemoveAll(d => Regex.IsMatch(d, @"^constraint\s+\S+\s+primary\s+key\s*\(\s*\[?" + counter.Groups[1].Value + @"\]?\s*\)$", I));
                statements.Add("CREATE TABLE " + ddl.Groups[1].Value + " (" + string.Join(", ", definitions.Select(ColumnDefinition)) + ")");
            }
            else if (alter.Success)
                foreach (string part in SplitTopLevel(alter.Groups[3].Value))
                    statements.Add("ALTER TABLE " + alter.Groups[1].Value + " " + alter.Groups[2].Value.ToUpperInvariant() + " COLUMN " +
                        (alter.Groups[2].Value.Equals("add", StringComparison.OrdinalIgnoreCase) ? ColumnDefinition(part) : part.Trim()));
            else
                statements.Add(s);
            return statements.Select(st => Regex.Replace(st, @"\u0001(\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)])).ToList();
        }

        static List<string> SplitTopLevel(string list)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i <= list.Length; i++)
            {
                if (i == list.Length || (list[i] == ',' && depth == 0)) { parts.Add(list.Substring(start, i - start).Trim()); start = i + 1; }
                else depth += list[i] == '(' ? 1 : list[i] == ')' ? -1 : 0;
            }
            return parts.Where(p => p != "").ToList();
        }

        // One column of Access DDL in SQLite's words.
        static string ColumnDefinition(string definition)
        {
            Match m = Regex.Match(definition, @"^(\[[^\]]+\]|\w+)\s+(\w+)(\s*\(\s*\d+(?:\s*,\s*\d+)?\s*\))?(.*)$", I | RegexOptions.Singleline);
            if (!m.Success || Regex.IsMatch(m.Groups[1].Value, "^(constraint|primary|unique|foreign)$", I)) return definition;
            string type = m.Groups[2].Value.ToUpperInvariant(), rest = m.Groups[4].Value;
            if (type == "AUTOINCREMENT" || type == "COUNTER")
                return m.Groups[1].Value + " INTEGER PRIMARY KEY AUTOINCREMENT" + Regex.Replace(rest, @"\bnot\s+null\b|\bprimary\s+key\b", "", I);
            string sqliteType;
            switch (type)
            {
                case "TEXT": case "CHAR": case "VARCHAR": case "NVARCHAR": case "MEMO": case "LONGTEXT": case "STRING": case "NTEXT":
                    // NOCASE folds only ASCII letters, so accented capitals and small letters
                    // differ here where Jet's compare treats them as equal. A size such as
                    // TEXT(50) is dropped, so longer text is stored whole where Jet refuses it.
                    sqliteType = "TEXT COLLATE NOCASE"; break;
                case "NUMBER": case "DOUBLE": case "FLOAT": case "SINGLE": case "REAL": case "CURRENCY": case "DECIMAL": case "MONEY": case "NUMERIC":
                    // These become floating-point DOUBLE and read back as double, while Jet keeps
                    // CURRENCY and DECIMAL values exact and OLE DB returns them as Decimal.
                    sqliteType = "DOUBLE"; break;
                // SHORT, SMALLINT, BYTE and TINYINT become INT here, so they read back as int and
                // accept values past their range. Jet refuses those values and returns Int16 or
                // Byte.
                case "INT": case "INTEGER": case "LONG": case "SHORT": case "SMALLINT": case "BYTE": case "TINYINT":
                    sqliteType = "INT"; break;
                case "YESNO": case "BIT": case "BOOLEAN": case "LOGICAL":
                    sqliteType = "BOOLEAN"; break;
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP":
                    sqliteType = "DATETIME"; break;
                default:
                    sqliteType = type + m.Groups[3].Value; break;
            }
            return m.Groups[1].Value + " " + sqliteType + rest;
        }

        // SQLite cannot change a column's type: the table is made again with the new type and
        // its rows, then its indexes.
        static void AlterColumn(SqliteConnection connection, string table, string column, string type)
        {
            string create = null;
            var indexes = new List<string>();
            using (var command = new SqliteCommand("SELECT type, sql FROM sqlite_master WHERE tbl_name = @t COLLATE NOCASE AND sql IS NOT NULL", connection))
            {
                command.Parameters.Add(new SqliteParameter("@t", table));
                using (SqliteDataReader rows = command.ExecuteReader())
                    while (rows.Read())
                        if (rows.GetString(0) == "table") create = rows.GetString(1); else indexes.Add(rows.GetString(1));
            }
            if (create == null) throw new SqliteException("no such table: " + table);
            int open = create.IndexOf('(');
            List<string> definitions = SplitTopLevel(create.Substring(open + 1, create.LastIndexOf(')') - open - 1));
            int at = definitions.FindIndex(d => Regex.IsMatch(d, @"^\[?" + Regex.Escape(column) + @"\]?\s", I));
            if (at < 0) throw new SqliteException("no such column: " + column);
            definitions[at] = ColumnDefinition(column + " " + type);
            Run(connection, "CREATE TABLE [" + table + "__jet] (" + string.Join(", ", definitions) + ")");
            Run(connection, "INSERT INTO [" + table + "__jet] SELECT * FROM [" + table + "]");
            Run(connection, "DROP TABLE [" + table + "]");
            Run(connection, "ALTER TABLE [" + table + "__jet] RENAME TO [" + table + "]");
            foreach (string index in indexes) Run(connection, index);
        }

        static bool _Registered;
        internal static void RegisterFunctions()
        {
            if (_Registered) return;
            SqliteFunction.RegisterFunction(typeof(JetDate));
            SqliteFunction.RegisterFunction(typeof(JetBool));
            SqliteFunction.RegisterFunction(typeof(JetFormat));
            _Registered = true;
        }

        // jetdate(value): a date in its stored form. Text is read as Jet reads it, in the
        // machine's culture; a time alone falls on Jet's day zero, 1899-12-30.
        [SqliteFunction(Name = "jetdate", Arguments = 1, FuncType = FunctionType.Scalar)]
        class JetDate : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] == DBNull.Value) return DBNull.Value;
                return Parse(args[0], CultureInfo.CurrentCulture).ToString(StoredDate, CultureInfo.InvariantCulture);
            }

            internal static DateTime Parse(object value, CultureInfo culture)
            {
                if (value is DateTime) return (DateTime)value;
                if (value is long || value is double || value is int) return DateTime.FromOADate(Convert.ToDouble(value));
                string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
                DateTime date;
                if (DateTime.TryParseExact(text, StoredDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
                if (Regex.IsMatch(text, @"^\d{1,2}:\d{2}(:\d{2})?(\s*[AaPp][Mm])?$") && DateTime.TryParse(text, culture, DateTimeStyles.NoCurrentDateDefault, out date))
                    return new DateTime(1899, 12, 30).Add(date.TimeOfDay);
                if (DateTime.TryParse(text, culture, DateTimeStyles.None, out date) || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date;
                throw new SqliteException("Data type mismatch in criteria expression. ('" + text + "' is not a date)");
            }
        }

        // jetbool(value): -1 for true and 0 for false, as Jet stores Yes/No.
        [SqliteFunction(Name = "jetbool", Arguments = 1, FuncType = FunctionType.Scalar)]
        class JetBool : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object value = args[0];
                if (value == null || value == DBNull.Value) return DBNull.Value;
                if (value is long || value is double) return Convert.ToDouble(value) != 0 ? -1L : 0L;
                string text = Convert.ToString(value).Trim().ToLowerInvariant();
                if (text == "true" || text == "yes" || text == "on" || text == "-1" || text == "1") return -1L;
                if (text == "false" || text == "no" || text == "off" || text == "0") return 0L;
                throw new SqliteException("Data type mismatch in criteria expression. ('" + text + "' is not Yes/No)");
            }
        }

        // Format(value, format), for dates in .NET's date format words (dd-MMM-yyyy).
        [SqliteFunction(Name = "Format", Arguments = 2, FuncType = FunctionType.Scalar)]
        class JetFormat : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] == DBNull.Value) return DBNull.Value;
                if (args[0] is long || args[0] is double) return Convert.ToDouble(args[0]).ToString(Convert.ToString(args[1]), CultureInfo.InvariantCulture);
                // The format is read as a .NET one, so "mm" gives minutes, while Jet's Format
                // reads "mm" as the month and uses "nn" for minutes.
                return JetDate.Parse(args[0], CultureInfo.InvariantCulture).ToString(Convert.ToString(args[1]), CultureInfo.InvariantCulture);
            }
        }
    }
}
