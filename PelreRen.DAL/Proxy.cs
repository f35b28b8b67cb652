/*
 * Gives the client one way to reach the data layer in either mode. Each proxy holds a
 * PelreRen.DataAccess.User or PelreRen.DataAccess.DataAccess that is either created in this
 * process or a remoting proxy for the server's /User or /DataAccess, and it forwards every call
 * unchanged. Both proxy types read the shared static url once, in their constructors, so
 * ChangeRemotingConnectMode affects only proxies made afterwards. Connect turns the address into a
 * full tcp url and registers a client channel on the first remote connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace PelreRen.DataAccessProxy
{
    /// <summary>
    /// Client side of PelreRen.DataAccess.User, and the connect mode of both proxies: with no
    /// url the objects run in-process; with a url ("tcp://host:port", or "host[:port]", port 9999
    /// by default) they are reached on that server as /DataAccess and /User.
    /// </summary>
    public class User
    {
        static string url = "";
        /// <summary>
        /// RemotingUrl only stores and returns this value, with null kept as ""; Connect and the
        /// constructors read url, not this.
        /// </summary>
        static string remotingUrl = "";
        /// <summary>
        /// This is a plain local object or a remoting proxy. CommonServer registers it as
        /// SingleCall, so the server makes a new object for each call, and any state lives in the
        /// server's statics, such as the session table.
        /// </summary>
        readonly global::PelreRen.DataAccess.User obj;

        public User() : this(Url) { }

        public User(string url)
        {
            obj = (global::PelreRen.DataAccess.User)Connect(typeof(global::PelreRen.DataAccess.User), url, "User");
        }

        /// <summary>The address the proxies use now; "" for local mode.</summary>
        public static string Url
        {
            get { lock (typeof(User)) return url; }
        }

        /// <summary>The address of a remote connection kept beside the current mode.</summary>
        public static string RemotingUrl
        {
            get { lock (typeof(User)) return remotingUrl; }
            set { lock (typeof(User)) remotingUrl = value == null ? "" : value; }
        }

        /// <summary>Points new proxies at the server at url; "" switches back to local mode.</summary>
        public static void ChangeRemotingConnectMode(string newUrl)
        {
            // Only Trim is applied here; Connect adds the scheme and the default port each time a
            // proxy is made.
            lock (typeof(User)) url = newUrl == null ? "" : newUrl.Trim();
        }

        internal static object Connect(Type type, string address, string name)
        {
            // Local mode: the object runs in this process and reads this process's config.
            if (address == null || address.Trim() == "") return Activator.CreateInstance(type);
            address = address.Trim().TrimEnd('/');
            if (address.IndexOf("://") < 0) address = "tcp://" + address;
            if (address.LastIndexOf(':') < address.IndexOf("://") + 3) address += ":9999";
            // The lock keeps two threads from both finding no "tcp" channel and both registering
            // one.
            lock (typeof(ChannelServices))
            {
                if (ChannelServices.GetChannel("tcp") == null) ChannelServices.RegisterChannel(new TcpClientChannel(), false);
            }
            // GetObject only builds the proxy; the server is first contacted on the first call.
            return Activator.GetObject(type, address + "/" + name);
        }

        public bool ServerLogin(string id, string code, string name, string host, string ip, string db, bool unused)
        {
            return obj.ServerLogin(id, code, name, host, ip, db, unused);
        }

        public bool ServerLogout(string host)
        {
            return obj.ServerLogout(host);
        }

        /// <summary>The data sets, as PelreRen.DataAccess.User.AccountStruct items.</summary>
        public ArrayList GetDatabaseNameList()
        {
            // The items are a serializable struct, so in remote mode they arrive as copies.
            return obj.GetDatabaseNameList();
        }

        public void AddNewDatabaseName(string name, string remark)
        {
            obj.AddNewDatabaseName(name, remark);
        }

        public string GetDatabaseRemark(string db)
        {
            return obj.GetDatabaseRemark(db);
        }
    }

    /// <summary>Client side of PelreRen.DataAccess.DataAccess (see User for the connect mode).</summary>
    public class DataAccess
    {
        readonly global::PelreRen.DataAccess.DataAccess obj;

        public DataAccess() : this(User.Url) { }

        public DataAccess(string url)
        {
            obj = (global::PelreRen.DataAccess.DataAccess)User.Connect(typeof(global::PelreRen.DataAccess.DataAccess), url, "DataAccess");
        }

        public static string Url
        {
            get { return User.Url; }
        }

        public DataSet DataSetDirectLoad(string host, string db, string table, string sql) { return obj.DataSetDirectLoad(host, db, table, sql); }
        public DataSet DataSetDirectLoad(string db, string table, string sql) { return obj.DataSetDirectLoad(db, table, sql); }
        /// <summary>
        /// DataSetDirectSave never accepts the changes, so the caller's rows keep their Added,
        /// Modified or Deleted states after a save in either mode.
        /// </summary>
        public bool DataSetDirectSave(string host, string db, DataSet changes, string startTable) { return obj.DataSetDirectSave(host, db, changes, startTable); }
        public bool ExecSQL(string db, string sql) { return obj.ExecSQL(db, sql); }
        /// <summary>
        /// The host-based methods need an earlier ServerLogin of that host in the same mode and on
        /// the same server; otherwise DatabaseOf throws.
        /// </summary>
        public bool ExecuteSQL(string host, string sql) { return obj.ExecuteSQL(host, sql); }
        public int ExecSP(string db, string sp, string paramNames, object[] values) { return obj.ExecSP(db, sp, paramNames, values); }
        public object GetDBFieldValue(string db, string sql, params object[] values) { return obj.GetDBFieldValue(db, sql, values); }
        public object GetFieldValue(string host, string sql) { return obj.GetFieldValue(host, sql); }
        public object GetDBTableID(string db, string table) { return obj.GetDBTableID(db, table); }
        public object GetTableID(string host, string table) { return obj.GetTableID(host, table); }
        public int TestDatabaseConnect(string db) { return obj.TestDatabaseConnect(db); }
        public bool TestSqlServerConnect(string saPassword) { return obj.TestSqlServerConnect(saPassword); }
        public string GetServerName() { return obj.GetServerName(); }
        public void SetServerName(string name) { obj.SetServerName(name); }
    }
}
