// Stand-in for the Jet OLE DB provider (Provider=Microsoft.Jet.OLEDB.4.0), which does not exist
// on this machine. It replaces the System.Data.OleDb members that DL6 calls and hands each
// statement on to SQLite through Mono.Data.Sqlite. The "Data Source" file is an SQLite file. The
// program's Jet SQL runs unchanged: the Jet forms it uses are rewritten here before SQLite sees
// them (positional and bracketed parameters, TOP n, DELETE * / DELETE x.col FROM, true/false) and
// Jet's functions Now, DateAdd, DateDiff, UCase and IIf are registered as SQLite functions. As in
// Jet, a parameter left null (not DBNull) has no value, and a HAVING without GROUP BY is refused.
// Dates are kept as text "yyyy-MM-dd HH:mm:ss", so they compare and sort.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// The real System.Data.OleDb classes use a different type list and are not limited to these
    /// values.
    /// </summary>
    public enum OleDbType { Boolean, Char, DBDate, Date, Integer, Numeric, Single, VarChar }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;
        internal List<OleDbDataReader> readers = new List<OleDbDataReader>();
        private Dictionary<string, HashSet<string>> tables;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetNow));
            SqliteFunction.RegisterFunction(typeof(JetDateAdd));
            SqliteFunction.RegisterFunction(typeof(JetDateDiff));
            SqliteFunction.RegisterFunction(typeof(JetUCase));
            SqliteFunction.RegisterFunction(typeof(JetIIf));
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (sqlite != null) throw new InvalidOperationException("The connection is already open.");
            // Only Data Source is read from the connection string, and Provider and every other
            // key are ignored; the real class requires a Provider keyword and loads that provider.
            Match m = Regex.Match(ConnectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            string file = m.Groups[1].Value.Replace('\\', '/');
            if (!IO.File.Exists(file)) throw new OleDbException("Could not find file '" + file + "'.");
            SqliteConnection c = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=10");
            c.Open();
            using (SqliteCommand pragma = new SqliteCommand("PRAGMA busy_timeout=5000; PRAGMA synchronous=NORMAL;", c))
                pragma.ExecuteNonQuery();
            sqlite = c;
        }

        public void Close()
        {
            foreach (OleDbDataReader r in readers.ToArray()) r.Close();
            if (sqlite != null) sqlite.Dispose();
            sqlite = null;
            tables = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Each table of this database with its columns.
        /// </summary>
        internal Dictionary<string, HashSet<string>> Tables()
        {
            if (tables != null) return tables;
            tables = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            using (SqliteCommand t = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table'", sqlite))
            using (SqliteDataReader r = t.ExecuteReader())
                while (r.Read()) tables[r.GetString(0)] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, HashSet<string>> table in tables)
                using (SqliteCommand t = new SqliteCommand("PRAGMA table_info([" + table.Key + "])", sqlite))
                using (SqliteDataReader r = t.ExecuteReader())
                    while (r.Read()) table.Value.Add(r.GetString(1));
            return tables;
        }
    }

    public class OleDbException : Exception
    {
        public OleDbException(string message) : base(message) { }
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public OleDbType OleDbType;
        public object Value;

        public OleDbParameter(string name, OleDbType type)
        {
            ParameterName = name;
            OleDbType = type;
        }

        /// <summary>
        /// The value as it is stored: dates as text (DBDate keeps the date only), booleans as
        /// 0/1, numbers given as text parsed as numbers.
        /// </summary>
        internal object Stored()
        {
            object v = Value;
            if (v == null) throw new OleDbException("Parameter " + ParameterName + " has no default value.");
            if (v is DBNull) return DBNull.Value;
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                return JetDate.Text(OleDbType == OleDbType.DBDate ? d.Date : d);
            }
            if (OleDbType == OleDbType.Boolean) return Convert.ToBoolean(v) ? 1 : 0;
            if (v is bool) return (bool)v ? 1 : 0;
            long n;
            if ((OleDbType == OleDbType.Integer || OleDbType == OleDbType.Numeric) && v is string
                && long.TryParse((string)v, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
            if (OleDbType == OleDbType.Char || OleDbType == OleDbType.VarChar) return Convert.ToString(v, CultureInfo.InvariantCulture);
            return v;
        }
    }

    public class OleDbParameterCollection
    {
        internal List<OleDbParameter> list = new List<OleDbParameter>();

        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter p = new OleDbParameter(name, type);
            list.Add(p);
            return p;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            // The real collection infers the OleDbType from the value's .NET type, but here
            // everything except a DateTime is typed Char. Stored therefore sends a number given
            // this way as text, though a bool still becomes 0 or 1.
            OleDbParameter p = Add(name, value is DateTime ? OleDbType.Date : OleDbType.Char);
            p.Value = value;
            return p;
        }

        public void Clear()
        {
            list.Clear();
        }

        public int Count
        {
            get { return list.Count; }
        }
    }

    public class OleDbCommand : IDisposable
    {
        public string CommandText;
        public OleDbConnection Connection;
        private OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string text) : this(text, null) { }

        public OleDbCommand(string text, OleDbConnection conn)
        {
            CommandText = text;
            Connection = conn;
        }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = Prepare())
                return c.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand c = Prepare();
            OleDbDataReader r = new OleDbDataReader(c, c.ExecuteReader(), Connection);
            Connection.readers.Add(r);
            return r;
        }

        /// <summary>
        /// Disposing does nothing here, since each execution builds and owns its own SqliteCommand;
        /// the real command releases its resources.
        /// </summary>
        public void Dispose() { }

        private SqliteCommand Prepare()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            List<int> order;
            string sql = JetSql.Translate(CommandText, Connection, out order);
            if (order.Count > 0 && order.Max() >= parameters.Count)
                throw new OleDbException("No value given for one or more required parameters.");
            SqliteCommand c = new SqliteCommand(sql, Connection.sqlite);
            for (int i = 0; i < order.Count; i++)
                if (!c.Parameters.Contains("@p" + order[i]))
                    c.Parameters.AddWithValue("@p" + order[i], parameters.list[order[i]].Stored());
            return c;
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private SqliteCommand command;
        private SqliteDataReader reader;
        private OleDbConnection conn;

        internal OleDbDataReader(SqliteCommand c, SqliteDataReader r, OleDbConnection connection)
        {
            command = c;
            reader = r;
            conn = connection;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            if (reader == null) return;
            reader.Dispose();
            command.Dispose();
            reader = null;
            conn.readers.Remove(this);
        }

        public void Dispose()
        {
            Close();
        }

        private object Value(int i)
        {
            return reader.GetValue(i);
        }

        public bool IsDBNull(int i)
        {
            return Value(i) is DBNull;
        }

        /// <summary>
        /// These getters convert whatever SQLite returns with Convert, whereas the real reader
        /// throws InvalidCastException unless the column's value already has the requested type.
        /// </summary>
        public short GetInt16(int i) { return Convert.ToInt16(Value(i)); }
        public int GetInt32(int i) { return Convert.ToInt32(Value(i)); }
        public bool GetBoolean(int i) { return Convert.ToBoolean(Value(i)); }
        public float GetFloat(int i) { return Convert.ToSingle(Value(i)); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(Value(i)); }

        /// <summary>
        /// A date comes back as text in the stored format and any other value is converted to text,
        /// whereas the real reader throws InvalidCastException for a value that is not a string.
        /// </summary>
        public string GetString(int i)
        {
            object v = Value(i);
            if (v is DateTime) return JetDate.Text((DateTime)v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text in the stored date format, or any form DateTime.Parse accepts, is parsed into a
        /// date; the real reader only accepts a column that already holds a date.
        /// </summary>
        public DateTime GetDateTime(int i)
        {
            object v = Value(i);
            if (v is DateTime) return (DateTime)v;
            return JetDate.Parse(v);
        }
    }

    /// <summary>
    /// Rewrites the Jet forms of a statement into SQLite's.
    /// </summary>
    internal static class JetSql
    {
        /// <summary>
        /// order lists, for each placeholder in the rewritten text, the index of the parameter
        /// it takes: each ? takes the next one; a bracketed name that is no column of the
        /// statement's tables nor an alias it defines takes the next one when first seen and the
        /// same one after that.
        /// </summary>
        public static string Translate(string sql, OleDbConnection conn, out List<int> order)
        {
            order = new List<int>();
            Dictionary<string, int> named = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match a in Regex.Matches(sql, @"\bAS\s+\[?(\w+)\]?", RegexOptions.IgnoreCase))
                known.Add(a.Groups[1].Value);
            if (sql.IndexOf('[') >= 0)
                foreach (Match w in Regex.Matches(sql, @"\w+"))
                {
                    HashSet<string> columns;
                    if (conn.Tables().TryGetValue(w.Value, out columns)) known.UnionWith(columns);
                }
            int next = 0;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char ch = sql[i];
                if (ch == '\'')
                {
                    int end = sql.IndexOf('\'', i + 1);
                    if (end < 0) end = sql.Length - 1;
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (ch == '?')
                {
                    order.Add(next);
                    sb.Append("@p" + next++);
                }
                else if (ch == '[')
                {
                    int end = sql.IndexOf(']', i);
                    string name = sql.Substring(i + 1, end - i - 1);
                    bool qualified = (i > 0 && sql[i - 1] == '.') || (end + 1 < sql.Length && sql[end + 1] == '.');
                    if (qualified || known.Contains(name))
                        sb.Append(sql, i, end - i + 1);
                    else
                    {
                        int n;
                        if (!named.TryGetValue(name, out n))
                        {
                            n = next++;
                            named[name] = n;
                        }
                        order.Add(n);
                        sb.Append("@p" + n);
                    }
                    i = end;
                }
                else sb.Append(ch);
            }
            return Syntax(sb.ToString());
        }

        private static string Syntax(string s)
        {
            s = s.Trim();
            if (s.EndsWith(";")) s = s.Substring(0, s.Length - 1);
            s = Regex.Replace(s, @"^\s*DELETE\s+(\*|[\w\.\[\]]+(\s*,\s*[\w\.\[\]]+)*)\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            Match top = Regex.Match(s, @"^(\s*SELECT\s+(DISTINCT\s+)?)TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                s = top.Groups[1].Value + s.Substring(top.Length) + " LIMIT " + top.Groups[3].Value;
            if (Regex.IsMatch(s, @"\bHAVING\b", RegexOptions.IgnoreCase) && !Regex.IsMatch(s, @"\bGROUP\s+BY\b", RegexOptions.IgnoreCase))
                throw new OleDbException("You tried to execute a query that does not include the HAVING expression as part of an aggregate function.");
            s = Regex.Replace(s, @"(?<![\w\.\[])true\b", "1", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"(?<![\w\.\[])false\b", "0", RegexOptions.IgnoreCase);
            return s;
        }
    }

    internal static class JetDate
    {
        public const string Format = "yyyy-MM-dd HH:mm:ss";

        public static string Text(DateTime d)
        {
            return d.ToString(Format, CultureInfo.InvariantCulture);
        }

        public static DateTime Parse(object v)
        {
            if (v is DateTime) return (DateTime)v;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture);
            DateTime d;
            if (DateTime.TryParseExact(s, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }
    }

    [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class JetNow : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return JetDate.Text(DateTime.Now);
        }
    }

    [SqliteFunction(Name = "DateAdd", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class JetDateAdd : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] is DBNull || args[2] is DBNull) return DBNull.Value;
            DateTime d = JetDate.Parse(args[2]);
            int n = Convert.ToInt32(args[1]);
            switch (Convert.ToString(args[0]).ToLowerInvariant())
            {
                case "yyyy": d = d.AddYears(n); break;
                case "d": d = d.AddDays(n); break;
                case "h": d = d.AddHours(n); break;
                case "n": d = d.AddMinutes(n); break;
                // Only the intervals yyyy, d, h and n are handled; Jet's DateAdd also accepts
                // others, such as m for months and s for seconds, which throw here.
                default: throw new OleDbException("DateAdd interval " + args[0] + " is not supported.");
            }
            return JetDate.Text(d);
        }
    }

    [SqliteFunction(Name = "DateDiff", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class JetDateDiff : SqliteFunction
    {
        /// <summary>
        /// 'd' counts the calendar-day boundaries between the two dates.
        /// </summary>
        public override object Invoke(object[] args)
        {
            if (args[1] is DBNull || args[2] is DBNull) return DBNull.Value;
            // Only the d interval is handled here, while Jet's DateDiff accepts the same intervals
            // as DateAdd.
            if (Convert.ToString(args[0]).ToLowerInvariant() != "d")
                throw new OleDbException("DateDiff interval " + args[0] + " is not supported.");
            return (long)(JetDate.Parse(args[2]).Date - JetDate.Parse(args[1]).Date).TotalDays;
        }
    }

    [SqliteFunction(Name = "UCase", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetUCase : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull) return DBNull.Value;
            return Convert.ToString(args[0], CultureInfo.InvariantCulture).ToUpperInvariant();
        }
    }

    [SqliteFunction(Name = "IIf", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class JetIIf : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return !(args[0] is DBNull) && Convert.ToBoolean(args[0]) ? args[1] : args[2];
        }
    }
}
