// Stand-in for the Microsoft SQL Server engine, which cannot be had here. A DbProviderFactory
// (registered in app.config under system.data/DbProviderFactories) that runs the project's T-SQL
// on SQLite through Mono.Data.Sqlite: one file <name>.db per database in the folder of the
// appSetting "StandIn.DataFolder"; "Initial Catalog" picks the file; the "sa" login is checked
// against the appSetting "StandIn.SaPassword". Only the T-SQL the project uses is rewritten.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();
        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new StandInDataAdapter(); }
    }

    public class StandInDataAdapter : DbDataAdapter { }

    [Serializable]
    public class StandInException : DbException
    {
        public StandInException(string message) : base(message) { }
        protected StandInException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class StandInConnection : DbConnection
    {
        string connectionString = "", database = "master", server = "", user, password = "";
        internal SqliteConnection Inner;

        internal static string Folder
        {
            get
            {
                string f = ConfigurationManager.AppSettings["StandIn.DataFolder"];
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(f) ? "sqldata" : f);
            }
        }

        internal static string FileOf(string name) { return Path.Combine(Folder, name + ".db"); }

        internal bool IsMaster { get { return database.ToLower() == "master"; } }

        static string Get(DbConnectionStringBuilder b, string key, string alias)
        {
            object v;
            if (b.TryGetValue(key, out v) || b.TryGetValue(alias, out v)) return v.ToString();
            return null;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b.ConnectionString = connectionString;
                database = Get(b, "Initial Catalog", "Database") ?? "master";
                server = Get(b, "Data Source", "Server") ?? "";
                user = Get(b, "User ID", "UID");
                password = Get(b, "Password", "PWD") ?? "";
            }
        }

        public override void Open()
        {
            if (user != null && user.ToLower() == "sa" && password != (ConfigurationManager.AppSettings["StandIn.SaPassword"] ?? ""))
                throw new StandInException("Login failed for user 'sa'.");
            Directory.CreateDirectory(Folder);
            string file = FileOf(IsMaster ? "master" : database);
            if (!IsMaster && !File.Exists(file))
                throw new StandInException("Cannot open database \"" + database + "\" requested by the login. The login failed.");
            Inner = new SqliteConnection("Data Source=" + file + ";BinaryGUID=False");
            Inner.Open();
        }

        public override void Close()
        {
            if (Inner != null) Inner.Dispose();
            Inner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override ConnectionState State { get { return Inner != null && Inner.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed; } }
        public override string Database { get { return database; } }
        public override string DataSource { get { return server; } }
        public override string ServerVersion { get { return "SQLite " + Inner.ServerVersion; } }
        public override void ChangeDatabase(string name) { throw new NotSupportedException(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel level) { return Inner.BeginTransaction(); }
        protected override DbCommand CreateDbCommand() { StandInCommand c = new StandInCommand(); c.Connection = this; return c; }
    }

    public class StandInCommand : DbCommand
    {
        readonly SqliteCommand inner = new SqliteCommand();
        StandInConnection connection;
        const RegexOptions I = RegexOptions.IgnoreCase;
        const string NewId = "(lower(hex(randomblob(4))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(6))))";

        public override string CommandText { get; set; }
        public override CommandType CommandType { get; set; }
        public override int CommandTimeout { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (StandInConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }
        protected override DbParameter CreateDbParameter() { return new SqliteParameter(); }
        public override void Cancel() { }
        public override void Prepare() { }

        public override int ExecuteNonQuery() { Ready(); return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { Ready(); return inner.ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { Ready(); return inner.ExecuteReader(behavior); }

        // A command of its own on the same connection, apart from the caller's parameters.
        SqliteCommand Own(string sql, params object[] values)
        {
            SqliteCommand c = connection.Inner.CreateCommand();
            c.CommandText = sql;
            c.Transaction = inner.Transaction;
            for (int i = 0; i < values.Length; i++) c.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
            return c;
        }

        object Run(string sql, params object[] values) { return Own(sql, values).ExecuteScalar(); }

        // Handles what SQLite has no statement for, then hands the rewritten text to SQLite.
        void Ready()
        {
            inner.Connection = connection.Inner;
            string sql = CommandText ?? "";
            Match m;
            if (CommandType == CommandType.StoredProcedure)
            {
                object body = null;
                try { body = Run("select body from sys_procedures where name = @p0", sql.Trim().Trim('[', ']')); }
                catch (SqliteException) { }
                if (body == null) throw new StandInException("Could not find stored procedure '" + sql + "'.");
                sql = (string)body;
            }
            else if ((m = Regex.Match(sql, @"^\s*create\s+database\s+\[?(\w+)\]?\s*;?\s*$", I)).Success)
            {
                if (File.Exists(StandInConnection.FileOf(m.Groups[1].Value)) || m.Groups[1].Value.ToLower() == "master")
                    throw new StandInException("Database '" + m.Groups[1].Value + "' already exists.");
                File.Create(StandInConnection.FileOf(m.Groups[1].Value)).Dispose();
                sql = "";
            }
            else if ((m = Regex.Match(sql, @"^\s*create\s+proc(edure)?\s+\[?(\w+)\]?.*?\bas\b(.*)$", I | RegexOptions.Singleline)).Success)
            {
                Run("create table if not exists sys_procedures (name text primary key collate nocase, body text)");
                Run("insert or replace into sys_procedures (name, body) values (@p0, @p1)", m.Groups[2].Value, m.Groups[3].Value);
                sql = "";
            }
            else if ((m = Regex.Match(sql, @"^\s*alter\s+table\s+\[?(\w+)\]?\s+alter\s+column\s+\[?(\w+)\]?\s+(.*?)[\s;]*$", I | RegexOptions.Singleline)).Success)
            {
                AlterColumn(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
                sql = "";
            }
            else if (connection.IsMaster && Regex.IsMatch(sql, @"\bsysdatabases\b", I))
            {
                Run("create temp table if not exists sysdatabases (name text collate nocase); delete from temp.sysdatabases");
                foreach (string f in Directory.GetFiles(StandInConnection.Folder, "*.db"))
                    Run("insert into temp.sysdatabases (name) values (@p0)", Path.GetFileNameWithoutExtension(f));
            }
            inner.CommandText = sql.Trim() == "" ? "select 0 where 0" : Translate(sql);
        }

        // ALTER COLUMN: SQLite cannot change a column's type, so the table is made again from its
        // columns with the new definition of that one, and the rows are copied back; a change that
        // fails is undone, as SQL Server leaves the table as it was.
        void AlterColumn(string table, string column, string definition)
        {
            List<string> columns = new List<string>(), keys = new List<string>();
            using (SqliteDataReader r = Own("pragma table_info([" + table + "])").ExecuteReader())
                while (r.Read())
                {
                    string name = r.GetString(1);
                    if (r.GetInt32(5) > 0) keys.Add("[" + name + "]");
                    columns.Add("[" + name + "] " + (name.ToLower() == column.ToLower() ? definition
                        : r.GetString(2) + (r.GetInt32(3) == 1 ? " not null" : "")) + (r.IsDBNull(4) ? "" : " default (" + r.GetString(4) + ")"));
                }
            if (columns.Count == 0) throw new StandInException("Cannot find the object \"" + table + "\".");
            if (keys.Count > 0) columns.Add("primary key (" + string.Join(", ", keys.ToArray()) + ")");
            Run("savepoint sys_alter");
            try
            {
                Own("create temp table sys_copy as select * from [" + table + "]; drop table [" + table + "]; create table [" + table + "] ("
                    + string.Join(", ", columns.ToArray()) + "); insert into [" + table + "] select * from temp.sys_copy; drop table temp.sys_copy").ExecuteNonQuery();
            }
            catch
            {
                Run("rollback to sys_alter");
                throw;
            }
            finally { Run("release sys_alter"); }
        }

        // T-SQL to SQLite, statement by statement: INSERT without INTO, TOP n, NEWID(), GETDATE(),
        // INT IDENTITY(1,1) (always written with PRIMARY KEY in the schema); statements run
        // together with no separator ("...)insert ...") are split. A date literal ('2024-01-31',
        // '2024/1/31 8:05') is written in the stored form of dates, so that it compares with a
        // datetime column as SQL Server's converted literal does.
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\)\s*(?=insert\s)", ");", I);
            List<string> parts = new List<string>();
            foreach (string s in Split(sql))
            {
                string t = s.Trim();
                if (t == "") continue;
                t = Regex.Replace(t, @"^insert\s+(?!into\b)", "insert into ", I);
                Match m = Regex.Match(t, @"^select\s+(distinct\s+)?top\s+(\d+)\s+", I);
                if (m.Success) t = "select " + m.Groups[1].Value + t.Substring(m.Length) + " limit " + m.Groups[2].Value;
                t = Regex.Replace(t, @"\bnewid\s*\(\s*\)", NewId, I);
                t = Regex.Replace(t, @"\bgetdate\s*\(\s*\)", "(datetime('now','localtime'))", I);
                t = Regex.Replace(t, @"(?<!')'\d{4}[-/]\d{1,2}[-/]\d{1,2}( \d{1,2}:\d{1,2}(:\d{1,2}(\.\d+)?)?)?'(?!')", StoredDate);
                t = Regex.Replace(t, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)", "integer", I);
                parts.Add(t);
            }
            return string.Join(";\n", parts.ToArray());
        }

        static string StoredDate(Match m)
        {
            DateTime d;
            if (!DateTime.TryParse(m.Value.Trim('\''), CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return m.Value;
            return "'" + d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
        }

        // Splits on ';' outside quoted text.
        static List<string> Split(string sql)
        {
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            foreach (char c in sql)
            {
                if (c == '\'') quoted = !quoted;
                if (c == ';' && !quoted) { list.Add(sb.ToString()); sb.Length = 0; }
                else sb.Append(c);
            }
            list.Add(sb.ToString());
            return list;
        }
    }
}
