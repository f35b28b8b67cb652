using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

namespace PelreRen.Net.Data
{
    /// <summary>
    /// 数据库配置: the connection of the signed-in data set and one-shot queries on it. Reaches the
    /// database as PelreRen.DAL does: the provider of the appSetting "DbProvider" and PelreRen.DAL's
    /// SQL Server connection string.
    /// </summary>
    public class ConfigDatabase
    {
        internal static string Setting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        /// <summary>The connection string of the data set the Core session is signed in to.</summary>
        public static string dbConn
        {
            get { return PelreRen.DataAccess.DataAccess.ConnectionString(PelreRen.Net.Core.User.DataBaseName, null, null); }
        }

        /// <summary>The values of the first row as text (null for NULL); all null when no row comes back.</summary>
        public static string[] getSngRecordString(string sql)
        {
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, dbConn);
            try
            {
                DataTable dt = ci.ExeForDtl(sql);
                string[] values = new string[dt.Columns.Count];
                for (int i = 0; dt.Rows.Count > 0 && i < values.Length; i++)
                    if (!dt.Rows[0].IsNull(i)) values[i] = System.Convert.ToString(dt.Rows[0][i], CultureInfo.InvariantCulture);
                return values;
            }
            finally { ci.Close(); }
        }

        /// <summary>The first column of the first row.</summary>
        public static object executeScale(string sql)
        {
            return Run(sql, true);
        }

        /// <summary>Runs sql with the values as parameters @p0, @p1 …; scalar: returns the first value, else the rows affected.</summary>
        internal static object Run(string sql, bool scalar, params object[] values)
        {
            using (DbConnection c = CommonFactory.Open(CommonDataConfig.ConnectionDefaultWay, dbConn))
            using (DbCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                return scalar ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The text of the first element named key in this program's config file, the one SelectHost
        /// writes: &lt;DiskCode&gt;\Program Files\PelreRen.Mis\Config\&lt;process name&gt;.xml. Null without one.
        /// </summary>
        public static string ReadXml(string key)
        {
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(PelreRen.Net.Core.Base.GetDiskCode + "\\Program Files\\PelreRen.Mis\\Config\\" + Process.GetCurrentProcess().ProcessName + ".xml");
            XmlNodeList nodes = xd.GetElementsByTagName(key);
            return nodes.Count > 0 ? nodes[0].InnerText : null;
        }
    }

    /// <summary>How the data classes connect by default: the provider of the appSetting "DbProvider".</summary>
    public class CommonDataConfig
    {
        public static string ConnectionDefaultWay
        {
            get { return ConfigDatabase.Setting("DbProvider", "System.Data.SqlClient"); }
        }
    }

    public class CommonFactory
    {
        /// <summary>An open connection through the provider named by way.</summary>
        public static CommonInterface CreateInstance(string way, string conn)
        {
            return new CommonInterface(DbProviderFactories.GetFactory(way), conn);
        }

        internal static DbConnection Open(string way, string conn)
        {
            DbConnection c = DbProviderFactories.GetFactory(way).CreateConnection();
            c.ConnectionString = conn;
            c.Open();
            return c;
        }
    }

    /// <summary>One open connection: statements, queries and a transaction on it.</summary>
    public class CommonInterface
    {
        readonly DbProviderFactory factory;
        readonly DbConnection conn;
        DbTransaction trans;

        internal CommonInterface(DbProviderFactory factory, string connectionString)
        {
            this.factory = factory;
            conn = factory.CreateConnection();
            conn.ConnectionString = connectionString;
            conn.Open();
        }

        DbCommand Command(string sql)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            if (trans != null) cmd.Transaction = trans;
            return cmd;
        }

        /// <summary>Runs a statement; returns the rows affected.</summary>
        public int Execute(string sql)
        {
            using (DbCommand cmd = Command(sql)) return cmd.ExecuteNonQuery();
        }

        /// <summary>The rows of a query.</summary>
        public DataTable ExeForDtl(string sql)
        {
            DataTable dt = new DataTable();
            DbDataAdapter a = factory.CreateDataAdapter();
            a.SelectCommand = Command(sql);
            a.Fill(dt);
            return dt;
        }

        public void BeginTrans() { trans = conn.BeginTransaction(); }

        public void CommitTrans() { trans.Commit(); trans = null; }

        public void RollbackTrans()
        {
            if (trans != null) trans.Rollback();
            trans = null;
        }

        public void Close() { conn.Close(); }
    }
}
