/*
 * Integration tests of the data access proxy against one shared test data set. The fixture builds
 * that set from the schema script, registers it, starts the remoting host, and removes the set and
 * its registration at the end. The tests call DataAccess and User in three ways: directly by set
 * name, by a host name that ServerLogin bound to the set, and through the remoting host. Saves
 * send DataSet.GetChanges and then call AcceptChanges. The tests share static state such as
 * DataAccess.Url and the server name, so the collection runs them one at a time.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PelreRen.DataAccessProxy;
using Xunit;
using AccountStruct = PelreRen.DataAccess.User.AccountStruct;

namespace Tests
{
    // Makes a data set from the schema script through the proxy, registers it, and starts
    // CommonServer's remoting host on a free port of 127.0.0.1. Cleans up after the run.
    public class DataLayerFixture : IDisposable
    {
        public const string Db = "DataLayerTest";
        public readonly string RemoteUrl;
        /// <summary>
        /// The set's file lives in testdata under the output folder. The constructor deletes any
        /// leftover file so create database starts from nothing, and Dispose deletes it again.
        /// </summary>
        static readonly string DbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata", Db + ".db");

        public DataLayerFixture()
        {
            if (File.Exists(DbFile)) File.Delete(DbFile);
            DataAccess da = new DataAccess();
            Assert.True(da.ExecSQL("master", "create database " + Db));
            // Runs the whole schema script in one ExecSQL call. Its path climbs from the output
            // folder into the core project's data folder.
            Assert.True(da.ExecSQL(Db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../PelreRen.Net.Core/data/Velvotec.sql"))));
            // Registers the new set in the data-set list with a Chinese remark. The listing,
            // remark and remote tests read that remark back.
            new User().AddNewDatabaseName(Db, "数据层测试");
            int port = FreePort();
            // The remoting host starts once for the whole collection. RemoteUrl is the base
            // address that the remote tests hand to User and DataAccess.
            CommonServer.Server.Start(port);
            RemoteUrl = "tcp://127.0.0.1:" + port;
        }

        public static int FreePort()
        {
            // Binding to port 0 lets the OS pick a free loopback port. The listener stops right
            // away so that Start can bind the same number.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            Ui.DisposeForms();
            // Removes the registration from master's DataSetList so the next run's
            // AddNewDatabaseName starts without an entry. The set name is concatenated into the
            // SQL.
            new DataAccess().ExecSQL("master", "delete from DataSetList where DatabaseName = '" + Db + "'");
            File.Delete(DbFile);
        }
    }

    /// <summary>
    /// Every class marked Collection("Database") gets the same DataLayerFixture instance. xUnit
    /// runs the tests of one collection one after another, which these tests need because they
    /// change static state.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DataLayerFixture> { }

    [Collection("Database")]
    public class DataLayerTests
    {
        const string Db = DataLayerFixture.Db;
        readonly DataLayerFixture f;
        readonly DataAccess da = new DataAccess();

        public DataLayerTests(DataLayerFixture f) { this.f = f; }

        [Fact]
        public void DataSetIsCreatedRegisteredAndListed()
        {
            Assert.Equal(Db, da.GetDBFieldValue("master", "select [name] from sysdatabases where [name]='" + Db + "'"));
            Assert.Contains(new AccountStruct(Db, "数据层测试"), new User().GetDatabaseNameList().ToArray());
            Assert.Equal("数据层测试", new User().GetDatabaseRemark(Db));
            // TestDatabaseConnect returns a number rather than a bool: at least 1 for a known set
            // and 0 for an unknown name, with no exception.
            Assert.True(da.TestDatabaseConnect(Db) >= 1);
            Assert.Equal(0, da.TestDatabaseConnect("NoSuchDataSet"));
        }

        [Fact]
        public void SavesTwoRelatedTables()
        {
            // Gives the new permission's FunctionID 7 a Func row. The load below joins
            // GroupPermission to Func, so its Caption column comes from Func.
            da.ExecSQL(Db, "insert Func (FunctionID, Name, Caption, CatalogID) values (7, 'F7', '功能7', 1)");
            DataSet ds = new DataSet();
            ds.Merge(da.DataSetDirectLoad(Db, "UserGroup", "select * from UserGroup"));
            ds.Merge(da.DataSetDirectLoad(Db, "GroupPermission", "SELECT Caption,Show,Edit,GroupID,GroupPermission.FunctionID,GroupPermissionID FROM [GroupPermission] INNER JOIN Func ON GroupPermission.FunctionID = Func.FunctionID"));
            // Rows.Find(group) further down needs this primary key on UserGroup.
            ds.Tables["UserGroup"].PrimaryKey = new[] { ds.Tables["UserGroup"].Columns["GroupID"] };
            ds.Tables["GroupPermission"].PrimaryKey = new[] { ds.Tables["GroupPermission"].Columns["GroupPermissionID"] };
            // Adding the relation also adds a foreign-key constraint whose delete rule is Cascade,
            // so deleting the group removes its permission row in memory. UserGroup is then named
            // as the save's starting table.
            ds.Relations.Add("GroupPermissions", ds.Tables["UserGroup"].Columns["GroupID"], ds.Tables["GroupPermission"].Columns["GroupID"]);
            Guid group = Guid.NewGuid();
            ds.Tables["UserGroup"].Rows.Add(group, "Sales", "销售", false);
            // Values follow the load's select list: Caption, Show, Edit, GroupID, FunctionID,
            // GroupPermissionID.
            DataRow p = ds.Tables["GroupPermission"].Rows.Add("功能7", true, false, group, 7, Guid.NewGuid());
            // Here GetChanges holds only the two added rows. AcceptChanges then marks them
            // unchanged, so the next GetChanges carries only the edit and not a second insert.
            Assert.True(da.DataSetDirectSave("", Db, ds.GetChanges(), "UserGroup"));
            ds.AcceptChanges();
            // The query ends in "Edit =", so adding 0 or 1 checks the flag. The count is 1 with
            // Edit 0 after the insert and 1 with Edit 1 after the update. count(*) comes back as
            // long, hence 1L.
            string count = "select count(*) from GroupPermission where GroupID = '" + group + "' and Show = 1 and Edit = ";
            Assert.Equal(1L, da.GetDBFieldValue(Db, count + "0"));

            p["Edit"] = true;
            da.DataSetDirectSave("", Db, ds.GetChanges(), "UserGroup");
            ds.AcceptChanges();
            Assert.Equal(1L, da.GetDBFieldValue(Db, count + "1"));

            ds.Tables["UserGroup"].Rows.Find(group).Delete();   // cascades to the permission row
            // One GetChanges carries both deleted rows. Afterwards neither the group nor its
            // permission is found.
            da.DataSetDirectSave("", Db, ds.GetChanges(), "UserGroup");
            Assert.Equal(0L, da.GetDBFieldValue(Db, "select count(*) from UserGroup where GroupID = '" + group + "'"));
            Assert.Equal(0L, da.GetDBFieldValue(Db, count + "1"));
        }

        [Fact]
        public void SaveLeavesOutJoinedColumnsAndUnlinkedTables()
        {
            DataSet ds = new DataSet();
            // Both joined tables have a GroupID column, so the loaded table names the second one
            // GroupID1. The save is expected to leave it and Caption out of ManageUsers.
            ds.Merge(da.DataSetDirectLoad(Db, "ManageUsers", "SELECT [ManageUsers].UserID,[ManageUsers].Username,[ManageUsers].GroupID,UserGroup.GroupID,UserGroup.Caption,ManageUsers.IsSys,ManageUsers.Usercode FROM [ManageUsers] left JOIN UserGroup ON [ManageUsers].GroupID = UserGroup.GroupID"));
            ds.Merge(da.DataSetDirectLoad(Db, "Filiale", "select FilialeID, Name from Filiale"));
            Assert.Contains("GroupID1", ds.Tables["ManageUsers"].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Values follow the select order: UserID, Username, GroupID, GroupID1, Caption, IsSys,
            // Usercode. IsPos is not loaded, so the database default fills it with false.
            ds.Tables["ManageUsers"].Rows.Add(Guid.NewGuid(), "张三", Guid.NewGuid(), Guid.NewGuid(), "组", false, "zs");
            ds.Tables["Filiale"].Rows.Add("(空)", "(空)");   // an in-memory row, as SetUser adds
            // Filiale has no relation to ManageUsers, so saving from ManageUsers leaves its added
            // row out and Filiale stays empty.
            da.DataSetDirectSave("", Db, ds.GetChanges(), "ManageUsers");
            Assert.Equal("张三", da.GetDBFieldValue(Db, "select Username from ManageUsers where Usercode = 'zs'"));
            Assert.Equal(false, da.GetDBFieldValue(Db, "select IsPos from ManageUsers where Usercode = 'zs'"));   // default
            Assert.Equal(0L, da.GetDBFieldValue(Db, "select count(*) from Filiale"));
        }

        [Fact]
        public void ReadsValuesRunsStatementsAndTheProcedure()
        {
            // ExecSQL reports success as a bool. GetDBFieldValue gives the first column of the
            // first row, or null when no row matches.
            Assert.True(da.ExecSQL(Db, "insert Version (VersionName, Version) values('standard', '1.0')"));
            Assert.Equal("standard", da.GetDBFieldValue(Db, "select top 1 VersionName from Version"));
            Assert.Null(da.GetDBFieldValue(Db, "select Name from Product where ProductID = 'none'"));
            // AccountTotal runs twice, with consecutive period ends. The parameter names form one
            // comma-separated string that matches the object array by position.
            da.ExecSP(Db, "AccountTotal", "@EndDate,@Computer,@Operator", new object[] { new DateTime(2024, 1, 31), "PC1", "张三" });
            da.ExecSP(Db, "AccountTotal", "@EndDate,@Computer,@Operator", new object[] { new DateTime(2024, 2, 29), "PC1", "张三" });
            // Sorted by EndDate, row 1 is the second period. Its BeginDate equals the EndDate
            // passed to the first call, and row 0 keeps the operator that was passed in.
            DataTable t = da.DataSetDirectLoad(Db, "AccountTotalDate", "select * from AccountTotalDate order by EndDate").Tables["AccountTotalDate"];
            Assert.Equal(new DateTime(2024, 1, 31), t.Rows[1]["BeginDate"]);
            Assert.Equal(new DateTime(2024, 2, 29), t.Rows[1]["EndDate"]);
            Assert.Equal("张三", t.Rows[0]["Operator"]);
        }

        [Fact]
        public void GivesNewIds()
        {
            // a comes from the set's ID source for Product, and b from GetTableID with the set
            // name "any". The test needs only a non-null a and two different values.
            object a = da.GetDBTableID(Db, "Product"), b = new DataAccess().GetTableID("any", "Product");
            Assert.NotNull(a);
            Assert.NotEqual(a, b);
        }

        [Fact]
        public void TestsTheAdministratorPassword()
        {
            // Null and one accepted administrator password give true, and a wrong one gives false
            // without throwing.
            Assert.True(da.TestSqlServerConnect(null));
            Assert.True(da.TestSqlServerConnect("test-sa"));
            Assert.False(da.TestSqlServerConnect("wrong"));
        }

        [Fact]
        public void ServerNameIsReadAndWritten()
        {
            // The server name is process-wide state, so the old value is written back at the end
            // for the other tests.
            string old = da.GetServerName();
            da.SetServerName(@"127.0.0.1\TEST");
            Assert.Equal(@"127.0.0.1\TEST", da.GetServerName());
            da.SetServerName(old);
        }

        [Fact]
        public void HostSignsInWorksOnItsDataSetAndSignsOut()
        {
            User u = new User();
            // ServerLogin binds the host name HOST-L to the test set. ExecuteSQL, GetFieldValue
            // and the four-argument DataSetDirectLoad then take that host name in place of a set
            // name.
            u.ServerLogin("id", "zs", "张三", "HOST-L", "127.0.0.1", Db, false);
            Assert.True(da.ExecuteSQL("HOST-L", "insert Product (ProductID, Name) values('P1', '产品')"));
            Assert.Equal("产品", da.GetFieldValue("HOST-L", "select Name from Product where ProductID = 'P1'"));
            Assert.Equal(1, da.DataSetDirectLoad("HOST-L", "", "Product", "select * from Product").Tables["Product"].Rows.Count);
            // After ServerLogout the host name no longer leads to a set, so the next call through
            // it throws.
            Assert.True(u.ServerLogout("HOST-L"));
            Assert.ThrowsAny<Exception>(() => da.GetFieldValue("HOST-L", "select 1"));
        }

        [Fact]
        public void RemoteModeRunsTheCallsOnCommonServer()
        {
            // Nothing listens on port 1, so a User built for that URL throws on its first call.
            Assert.ThrowsAny<Exception>(() => new User("tcp://127.0.0.1:1").GetDatabaseNameList());
            // ChangeRemotingConnectMode sets the static DataAccess.Url that new DataAccess and
            // User objects then use. The finally block resets it to empty so later tests in the
            // collection run locally.
            User.ChangeRemotingConnectMode(f.RemoteUrl);
            try
            {
                Assert.Equal(f.RemoteUrl, DataAccess.Url);
                DataAccess remote = new DataAccess();
                User u = new User();
                Assert.Contains(new AccountStruct(Db, "数据层测试"), u.GetDatabaseNameList().ToArray());
                u.ServerLogin("id", "zs", "张三", "HOST-R", "127.0.0.1", Db, false);
                DataSet ds = remote.DataSetDirectLoad("HOST-R", "", "Currency", "select * from Currency");
                // Values follow Currency's column order. The save goes through the remote host,
                // and the read-back confirms that the row reached the set.
                ds.Tables["Currency"].Rows.Add(9, "美元", 7.1m);
                remote.DataSetDirectSave("HOST-R", "", ds.GetChanges(), "Currency");
                Assert.Equal("美元", remote.GetFieldValue("HOST-R", "select Name from Currency where CurrencyID = 9"));
                Assert.True(u.ServerLogout("HOST-R"));
            }
            finally
            {
                User.ChangeRemotingConnectMode("");
            }
        }

        [Fact]
        public void RemoteErrorsCarryTheServersMessage()
        {
            // The same bad call, made locally and through the remoting host, must fail with the
            // same message, and that message names the unknown set.
            string local = Assert.ThrowsAny<Exception>(() => da.GetDBFieldValue("NoSuchSet", "select 1")).Message;
            Exception remote = Assert.ThrowsAny<Exception>(() => new DataAccess(f.RemoteUrl).GetDBFieldValue("NoSuchSet", "select 1"));
            Assert.Equal(local, remote.Message);
            Assert.Contains("NoSuchSet", local);
        }

        [Fact]
        public void RewritesTopInsertAndRunTogetherStatements()
        {
            // Three inserts run together with no separator and with mixed-case table names. The
            // next call separates its statements with a semicolon, while a second semicolon inside
            // a string literal has to stay text.
            da.ExecSQL(Db, "insert invoicestype (TypeID,TypeName) values(10,'增值税专用发票')insert InvoicesType (TypeID,TypeName) values(20,'营业税发票')insert InvoicesType (TypeID,TypeName) values(30,'运输发票')");
            da.ExecSQL(Db, "insert settlemode (SettleID, TypeName) values(1, '现金;支票');insert settlemode (SettleID, TypeName) values(2, '汇款')");
            // count(*) comes back as long (3L) and TypeID as int. top 1 with descending order
            // gives 30, and top 2 limits the load to two rows.
            Assert.Equal(3L, da.GetDBFieldValue(Db, "select count(*) from InvoicesType"));
            Assert.Equal(30, da.GetDBFieldValue(Db, "select top 1 TypeID from InvoicesType order by TypeID desc"));
            Assert.Equal(2, da.DataSetDirectLoad(Db, "T", "select top 2 * from InvoicesType").Tables["T"].Rows.Count);
            Assert.Equal("现金;支票", da.GetDBFieldValue(Db, "select TypeName from SettleMode where SettleID = 1"));
        }

        [Fact]
        public void BitsComeBackAsBoolAndGuidsCompareAsText()
        {
            // GroupID is left out of the insert, so the row gets a generated value, which is read
            // back below.
            da.ExecSQL(Db, "insert UserGroup (Name, Caption,IsSys) values('System', '系统',1)");
            Assert.Equal(true, da.GetDBFieldValue(Db, "select top 1 IsSys from UserGroup where Name = 'System'"));
            DataTable t = da.DataSetDirectLoad(Db, "UserGroup", "select * from UserGroup where Name = 'System'").Tables["UserGroup"];
            Assert.Equal(typeof(bool), t.Columns["IsSys"].DataType);
            // Concatenation turns the loaded GUID into text, and a where clause on that text still
            // finds the row.
            Assert.Equal("System", da.GetDBFieldValue(Db, "select Name from UserGroup where GroupID = '" + t.Rows[0]["GroupID"] + "'"));
        }
    }
}
