using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Xml;

namespace PelreRen.DataAccess
{
    /// <summary>
    /// 数据访问物件: runs the work against the database. Served in-process (local mode) or by
    /// CommonServer over remoting. Connections come from DbProviderFactories with the provider of
    /// the appSetting "DbProvider" and a SQL Server connection string built from the appSettings
    /// "SqlServer", "SqlUser" and "SqlPassword" (no user: integrated security).
    /// </summary>
    public class DataAccess : MarshalByRefObject
    {
        static string serverName;

        static string Setting(string key, string defaultValue)
        {
            string v = ConfigurationManager.AppSettings[key];
            return v == null ? defaultValue : v;
        }

        static DbProviderFactory Factory
        {
            get { return DbProviderFactories.GetFactory(Setting("DbProvider", "System.Data.SqlClient")); }
        }

        /// <summary>The SQL Server connection string of a database; user null means the configured login.</summary>
        public static string ConnectionString(string db, string user, string password)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            string server = Server;
            b["Data Source"] = server == "" ? "(local)" : server;
            b["Initial Catalog"] = db;
            if (user == null)
            {
                user = Setting("SqlUser", "");
                password = Setting("SqlPassword", "");
            }
            if (user == "") b["Integrated Security"] = "SSPI";
            else
            {
                b["User ID"] = user;
                b["Password"] = password;
            }
            return b.ConnectionString;
        }

        /// <summary>Opens a connection to a database; user null means the configured login.</summary>
        internal static DbConnection Open(string db, string user, string password)
        {
            DbConnection c = Factory.CreateConnection();
            c.ConnectionString = ConnectionString(db, user, password);
            c.Open();
            return c;
        }

        /// <summary>A command with the values as parameters @p0, @p1 …</summary>
        internal static DbCommand Command(DbConnection c, string sql, params object[] values)
        {
            DbCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++) AddParameter(cmd, "@p" + i, values[i]);
            return cmd;
        }

        static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value == null ? DBNull.Value : value;
            cmd.Parameters.Add(p);
        }

        // The data set of the call: the one given, else the one the host signed in to.
        static string Db(string host, string db)
        {
            return db != null && db.Trim() != "" ? db : User.DatabaseOf(host);
        }

        public DataSet DataSetDirectLoad(string host, string db, string table, string sql)
        {
            return DataSetDirectLoad(Db(host, db), table, sql);
        }

        /// <summary>Runs the query; the result is the DataSet's table of the given name.</summary>
        public DataSet DataSetDirectLoad(string db, string table, string sql)
        {
            DataSet ds = new DataSet();
            using (DbConnection c = Open(db, null, null))
            {
                DbDataAdapter a = Factory.CreateDataAdapter();
                a.SelectCommand = Command(c, sql);
                a.Fill(ds, table);
            }
            return ds;
        }

        /// <summary>
        /// Saves the changed rows of startTable and of the tables linked to it by DataRelations
        /// (deletes children first, inserts and updates parents first), in one transaction. Only
        /// the table's own columns are written, so joined columns (Caption …) are left out; a
        /// null value is left out of an insert so the column default applies. Rows are found by
        /// the DataTable's primary key, else by its first column.
        /// </summary>
        public bool DataSetDirectSave(string host, string db, DataSet changes, string startTable)
        {
            if (changes == null || changes.Tables[startTable] == null) return false;
            List<DataTable> linked = new List<DataTable>();
            Link(changes.Tables[startTable], linked);
            List<DataTable> order = new List<DataTable>();
            while (order.Count < linked.Count)
            {
                int before = order.Count;
                foreach (DataTable t in linked)
                    if (!order.Contains(t) && ParentsIn(t, order, linked)) order.Add(t);
                if (order.Count == before)
                    foreach (DataTable t in linked) if (!order.Contains(t)) order.Add(t);
            }

            using (DbConnection c = Open(Db(host, db), null, null))
            using (DbTransaction tr = c.BeginTransaction())
            {
                List<List<DataColumn>> cols = new List<List<DataColumn>>();
                foreach (DataTable t in order) cols.Add(Columns(c, tr, t));
                for (int i = order.Count - 1; i >= 0; i--)
                    foreach (DataRow r in order[i].Rows)
                        if (r.RowState == DataRowState.Deleted) SaveRow(c, tr, r, cols[i]);
                for (int i = 0; i < order.Count; i++)
                    foreach (DataRow r in order[i].Rows)
                        if (r.RowState == DataRowState.Added || r.RowState == DataRowState.Modified) SaveRow(c, tr, r, cols[i]);
                tr.Commit();
            }
            return true;
        }

        static void Link(DataTable t, List<DataTable> linked)
        {
            if (linked.Contains(t)) return;
            linked.Add(t);
            foreach (DataRelation r in t.ChildRelations) Link(r.ChildTable, linked);
            foreach (DataRelation r in t.ParentRelations) Link(r.ParentTable, linked);
        }

        static bool ParentsIn(DataTable t, List<DataTable> done, List<DataTable> linked)
        {
            foreach (DataRelation r in t.ParentRelations)
                if (r.ParentTable != t && linked.Contains(r.ParentTable) && !done.Contains(r.ParentTable)) return false;
            return true;
        }

        // The DataTable's columns that the database table has.
        static List<DataColumn> Columns(DbConnection c, DbTransaction tr, DataTable t)
        {
            DbCommand cmd = Command(c, "select * from [" + t.TableName + "] where 1 = 0");
            cmd.Transaction = tr;
            List<string> names = new List<string>();
            using (DbDataReader r = cmd.ExecuteReader())
                for (int i = 0; i < r.FieldCount; i++) names.Add(r.GetName(i).ToLower());
            List<DataColumn> cols = new List<DataColumn>();
            foreach (DataColumn col in t.Columns)
                if (names.Contains(col.ColumnName.ToLower()) && col.Expression == "") cols.Add(col);
            return cols;
        }

        static void SaveRow(DbConnection c, DbTransaction tr, DataRow row, List<DataColumn> cols)
        {
            DataTable t = row.Table;
            DataColumn[] keys = t.PrimaryKey.Length > 0 ? t.PrimaryKey : new DataColumn[] { t.Columns[0] };
            List<object> values = new List<object>();
            string sql;
            if (row.RowState == DataRowState.Added)
            {
                string names = "", marks = "";
                foreach (DataColumn col in cols)
                {
                    if (row[col] == DBNull.Value) continue;
                    names += (names == "" ? "" : ", ") + "[" + col.ColumnName + "]";
                    marks += (marks == "" ? "" : ", ") + "@p" + values.Count;
                    values.Add(row[col]);
                }
                sql = "insert into [" + t.TableName + "] (" + names + ") values (" + marks + ")";
            }
            else
            {
                string set = "", where = "";
                if (row.RowState == DataRowState.Modified)
                    foreach (DataColumn col in cols)
                    {
                        set += (set == "" ? "" : ", ") + "[" + col.ColumnName + "] = @p" + values.Count;
                        values.Add(row[col]);
                    }
                foreach (DataColumn key in keys)
                {
                    where += (where == "" ? "" : " and ") + "[" + key.ColumnName + "] = @p" + values.Count;
                    values.Add(row[key, DataRowVersion.Original]);
                }
                sql = row.RowState == DataRowState.Deleted
                    ? "delete from [" + t.TableName + "] where " + where
                    : "update [" + t.TableName + "] set " + set + " where " + where;
            }
            DbCommand cmd = Command(c, sql, values.ToArray());
            cmd.Transaction = tr;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs SQL on a database. Batches split by lines holding only GO (as in a schema script)
        /// run one after the other. False when there is no SQL; database errors are thrown.
        /// </summary>
        public bool ExecSQL(string db, string sql)
        {
            if (sql == null || sql.Trim() == "") return false;
            using (DbConnection c = Open(db, null, null))
                foreach (string batch in Regex.Split(sql, @"^\s*go\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (batch.Trim() != "") Command(c, batch).ExecuteNonQuery();
            return true;
        }

        public bool ExecuteSQL(string host, string sql)
        {
            return ExecSQL(Db(host, null), sql);
        }

        /// <summary>Runs a stored procedure; paramNames is a comma list ("@A,@B") matching values.</summary>
        public int ExecSP(string db, string sp, string paramNames, object[] values)
        {
            using (DbConnection c = Open(db, null, null))
            {
                DbCommand cmd = Command(c, sp);
                cmd.CommandType = CommandType.StoredProcedure;
                string[] names = (paramNames == null ? "" : paramNames).Split(',');
                for (int i = 0; values != null && i < values.Length && i < names.Length; i++)
                    AddParameter(cmd, names[i].Trim(), values[i]);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The first cell of the result, or null; values are the parameters @p0, @p1 …</summary>
        public object GetDBFieldValue(string db, string sql, params object[] values)
        {
            using (DbConnection c = Open(db, null, null))
            {
                object v = Command(c, sql, values).ExecuteScalar();
                return v == DBNull.Value ? null : v;
            }
        }

        public object GetFieldValue(string host, string sql)
        {
            return GetDBFieldValue(Db(host, null), sql);
        }

        /// <summary>A new key for a row of the table (a new GUID as text).</summary>
        public object GetDBTableID(string db, string table)
        {
            return Guid.NewGuid().ToString();
        }

        public object GetTableID(string host, string table)
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>1 when the data set can be opened, else 0.</summary>
        public int TestDatabaseConnect(string db)
        {
            try
            {
                using (Open(db, null, null)) return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Whether "sa" signs in with this password (null: the configured login).</summary>
        public bool TestSqlServerConnect(string saPassword)
        {
            try
            {
                using (Open("master", saPassword == null ? null : "sa", saPassword)) return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        static string Server
        {
            get { lock (typeof(DataAccess)) return serverName != null ? serverName : Setting("SqlServer", ""); }
        }

        /// <summary>The server setting ("SqlServer"); "" when not set.</summary>
        public string GetServerName()
        {
            return Server;
        }

        /// <summary>Sets the server and writes it into the running program's config file.</summary>
        public void SetServerName(string name)
        {
            lock (typeof(DataAccess))
            {
                serverName = name;
                string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement settings = (XmlElement)doc.SelectSingleNode("/configuration/appSettings");
                if (settings == null) settings = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
                XmlElement add = (XmlElement)settings.SelectSingleNode("add[@key='SqlServer']");
                if (add == null)
                {
                    add = (XmlElement)settings.AppendChild(doc.CreateElement("add"));
                    add.SetAttribute("key", "SqlServer");
                }
                add.SetAttribute("value", name);
                doc.Save(file);
            }
        }
    }

    /// <summary>
    /// Sessions (which host works on which data set) and the list of data sets, kept in the
    /// table DataSetList of the master database.
    /// </summary>
    public class User : MarshalByRefObject
    {
        [Serializable]
        public struct AccountStruct
        {
            public string DatabaseName;
            public string Remark;

            public AccountStruct(string databaseName, string remark)
            {
                DatabaseName = databaseName;
                Remark = remark;
            }
        }

        static readonly Hashtable sessions = Hashtable.Synchronized(new Hashtable());

        internal static string DatabaseOf(string host)
        {
            string db = host == null ? null : (string)sessions[host];
            if (db == null) throw new InvalidOperationException("计算机 " + host + " 没有登录");
            return db;
        }

        /// <summary>Opens a session for the host on the data set (the last argument is not used).</summary>
        public bool ServerLogin(string id, string code, string name, string host, string ip, string db, bool unused)
        {
            sessions[host] = db;
            return true;
        }

        public bool ServerLogout(string host)
        {
            if (host != null) sessions.Remove(host);
            return true;
        }

        static void CreateList(DbConnection c)
        {
            try
            {
                DataAccess.Command(c, "create table DataSetList (DatabaseName varchar(128) primary key, Remark varchar(255))").ExecuteNonQuery();
            }
            catch (DbException)
            {
                // the table is there already
            }
        }

        public ArrayList GetDatabaseNameList()
        {
            ArrayList list = new ArrayList();
            using (DbConnection c = DataAccess.Open("master", null, null))
            {
                CreateList(c);
                using (DbDataReader r = DataAccess.Command(c, "select DatabaseName, Remark from DataSetList order by DatabaseName").ExecuteReader())
                    while (r.Read())
                        list.Add(new AccountStruct(r.GetString(0), r.IsDBNull(1) ? "" : r.GetString(1)));
            }
            return list;
        }

        public void AddNewDatabaseName(string name, string remark)
        {
            using (DbConnection c = DataAccess.Open("master", null, null))
            {
                CreateList(c);
                DataAccess.Command(c, "delete from DataSetList where DatabaseName = @p0", name).ExecuteNonQuery();
                DataAccess.Command(c, "insert into DataSetList (DatabaseName, Remark) values (@p0, @p1)", name, remark).ExecuteNonQuery();
            }
        }

        public string GetDatabaseRemark(string db)
        {
            using (DbConnection c = DataAccess.Open("master", null, null))
            {
                CreateList(c);
                return Convert.ToString(DataAccess.Command(c, "select Remark from DataSetList where DatabaseName = @p0", db).ExecuteScalar());
            }
        }
    }
}
