/*
 * Exercises sign-in, sessions and remote mode through Init. Each test sets up data sets and
 * operators with SQL sent through the proxy. It then queues handlers with Ui.When so that the
 * LoginForm, SelectedDatabaseName, InputIP and SaPassword windows are answered as a user would.
 * Finally it calls Init and checks the static User, Account and DataAccess state. Handlers are
 * queued before the call that shows their window, because the driver runs them from inside that
 * window's modal loop. The constructor records the data set list and the .db files, and Dispose
 * restores both.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelreRen.Net.Core;
using Xunit;
using Proxy = PelreRen.DataAccessProxy;
using DataSetEntry = PelreRen.DataAccess.User.AccountStruct;

namespace Tests
{
    // Sign-in, sessions and remote mode through Init, with its dialogs driven as a user would.
    [Collection("Database")]
    public class SignInTests : IDisposable
    {
        /// <summary>
        /// Aside holds the Velvotec files moved out of Data for the length of one test. It is
        /// created in the constructor and removed in Dispose.
        /// </summary>
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory, Data = Path.Combine(Bin, "testdata"), Aside = Path.Combine(Data, "signin-aside");
        readonly DataLayerFixture f;
        readonly Proxy.DataAccess da = new Proxy.DataAccess("");
        /// <summary>
        /// Read once at construction, before the test changes the list, so that Dispose can re-add
        /// each entry the test found.
        /// </summary>
        readonly ArrayList sets = new Proxy.User("").GetDatabaseNameList();
        /// <summary>
        /// Taken after the Velvotec files are moved aside, so this snapshot lists only the files
        /// that belong to neither the aside set nor this test.
        /// </summary>
        readonly string[] files;

        public SignInTests(DataLayerFixture f)
        {
            this.f = f;
            // Disposes the windows seen by the previous test and drops its leftover handlers,
            // answers and messages. After this, Ui.Messages holds only this test's message boxes.
            Ui.Reset();
            // The remote mode and URL are static and a remote test may leave them set, so each
            // test starts with both cleared again.
            Proxy.User.ChangeRemotingConnectMode("");
            Proxy.User.RemotingUrl = "";
            // Data sets named Velvotec… left by others are put aside, so the names made here are known.
            Directory.CreateDirectory(Aside);
            foreach (string v in Directory.GetFiles(Data, "Velvotec*.db")) File.Move(v, Path.Combine(Aside, Path.GetFileName(v)));
            files = Directory.GetFiles(Data, "*.db");
        }

        public void Dispose()
        {
            Proxy.User.ChangeRemotingConnectMode("");
            Proxy.User.RemotingUrl = "";
            // Empties DataSetList before the saved entries are re-added. Entries the test listed
            // are dropped, and saved entries are not listed twice.
            List();
            foreach (DataSetEntry s in sets) new Proxy.User("").AddNewDatabaseName(s.DatabaseName, s.Remark);
            // Deletes only .db files that were missing from the snapshot, so data sets made during
            // the test go and older ones stay.
            foreach (string db in Directory.GetFiles(Data, "*.db").Except(files)) File.Delete(db);
            foreach (string v in Directory.GetFiles(Aside)) File.Move(v, Path.Combine(Data, Path.GetFileName(v)));
            // A non-recursive Directory.Delete needs an empty folder, which holds once every aside
            // file has been moved back.
            Directory.Delete(Aside);
        }

        // The list of data sets becomes exactly these (each made when missing).
        static void List(params string[] names)
        {
            // Clears every row of the master list, so that List() with no names leaves no data set
            // listed at all.
            new Proxy.DataAccess("").ExecSQL("master", "delete from DataSetList");
            foreach (string n in names)
            {
                // An existing file is reused rather than remade; Assert.True fails the test if
                // CreateDB returns false.
                if (!File.Exists(Path.Combine(Data, n + ".db"))) Assert.True(new EditAccount().CreateDB(n, n));
                // The remark is the name plus a fixed suffix, which the chosen-data-set test later
                // expects back as User.DataBaseRemark.
                new Proxy.User("").AddNewDatabaseName(n, n + "账套");
            }
        }

        // A data set with the operator 张三 (password 123, branch F1), a permission, options and a period.
        void WithOperator(string db)
        {
            // Leaves db as the only listed data set before its rows are inserted.
            List(db);
            da.ExecSQL(db, "insert into Filiale (FilialeID, Code, Name) values ('F1', '01', '一店')");
            da.ExecSQL(db, "insert into ManageUsers (Usercode, Username, Password, FilialeID) values ('zs', '张三', '123', 'F1')");
            da.ExecSQL(db, "insert into Func (FunctionID, Name, Caption, CatalogID) values (901, 'SignInF', '签到', 1)");
            // Grants function 901 to the new operator, looked up by code because UserID is
            // assigned by the database. The tests expect read to be allowed and edit refused.
            da.ExecSQL(db, "insert into UserPermission (UserID, FunctionID, Show) select UserID, 901, 1 from ManageUsers where Usercode = 'zs'");
            da.ExecSQL(db, "insert into SysOption (SysOptionID, Name, Caption, Value, BoolValue) values (901, 'CostMode', '成本', 2, 0), (902, 'SignInOpt', '选项', 0, 1)");
            // A single period covering January 2024; the test expects 15 January to fall inside
            // it.
            da.ExecSQL(db, "insert into AccountTotalDate (BeginDate, EndDate) values ('2024-01-01 00:00:00', '2024-01-31 00:00:00')");
        }

        static void Choose(LoginForm form, string user, string password)
        {
            ComboBox c = Ui.Field<ComboBox>(form, "dgcbUser");
            // FindStringExact gives -1 when no item matches exactly, and setting that index leaves
            // nothing selected.
            c.SelectedIndex = c.FindStringExact(user);
            Ui.Field<TextBox>(form, "txbPwd").Text = password;
        }

        static void SignInAs(string user, string password)
        {
            Ui.When<LoginForm>(form =>
            {
                Choose(form, user, password);
                Ui.Field<Button>(form, "btnOK").PerformClick();
                if (form.DialogResult != DialogResult.OK) form.DialogResult = DialogResult.Cancel;   // refused: the dialog is left
            });
        }

        static void Cancel<T>() where T : Form
        {
            // Presses btnCancel on the next window of type T; the field name is the same for each
            // dialog type this is used with.
            Ui.When<T>(d => Ui.Field<Button>(d, "btnCancel").PerformClick());
        }

        void Address() { Address(f.RemoteUrl); }

        static void Address(string url)
        {
            Ui.When<InputIP>(d =>
            {
                Ui.Field<TextBox>(d, "txtIP").Text = "127.0.0.1";
                Ui.Field<TextBox>(d, "txtPort").Text = new Uri(url).Port.ToString();
                Ui.Field<Button>(d, "btnOK").PerformClick();
            });
        }

        /// <summary>
        /// count(*) comes back as a long. Because table is appended to the SQL, it can carry a
        /// where clause, as the callers below use it.
        /// </summary>
        long Count(string db, string table) { return (long)da.GetDBFieldValue(db, "select count(*) from " + table); }

        [Fact]
        public void ExampleMakesTheFirstDataSetSignsInTheAdministratorAndOpensOperators()
        {
            // With no data set listed, the example program has to make the first one, which the
            // assertions then inspect under the name Velvotec.
            List();
            string cwd = Environment.CurrentDirectory, code = null;
            object currency = null;
            SignInAs("系统管理员", "");
            // Reads the session while the program is still running, from the window it shows after
            // sign-in, then closes that window so Main can return.
            Ui.When<SetUser>(s => { code = User.Code; currency = DefaultValue.GetDefault("Currency"); s.Close(); });
            // Main is static and non-public, so it is found by reflection in the example assembly
            // and invoked without arguments.
            Type.GetType("Example.Program, example").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // The working directory is put back whatever Main left it as, so later tests start
            // from the same place.
            Environment.CurrentDirectory = cwd;
            Assert.Equal("Administrator", code);
            Assert.Equal(1, currency);
            Assert.Equal("网亿天下系统数据库", new Proxy.User("").GetDatabaseRemark("Velvotec"));
            Assert.Equal(true, da.GetDBFieldValue("Velvotec", "select IsSys from ManageUsers where Usercode = 'Administrator' and Password is null and GroupID = (select GroupID from UserGroup where Name = 'System')"));
            Assert.Equal(1L, Count("Velvotec", "AdminMaster"));
            Assert.Equal(8L, Count("Velvotec", "InvoicesType"));
            Assert.Equal(2L, Count("Velvotec", "Func"));   // the function tables of FuncData.Xml
            Assert.Equal(5L, Count("Velvotec", "SysOption"));
        }

        [Fact]
        public void FirstDataSetIsMadeOnlyWhenThereIsNone()
        {
            List("SignInA");
            Init init = new Init();
            // The tests expect CreateNewDatabase to return the number of listed data sets: 1 here
            // and 2 below. It returns 0 only after making one when none is listed.
            Assert.Equal(1, init.CreateNewDatabase());
            Assert.Equal("SignInA", User.DataBaseName);
            List("SignInA", "SignInB");
            Assert.Equal(2, init.CreateNewDatabase());
            // A database named Velvotec already exists, so the data set made below is expected
            // under the name Velvotec1.
            Assert.True(da.ExecSQL("master", "create database Velvotec"));
            List();
            Assert.Equal(0, init.CreateNewDatabase());
            Assert.Equal("Velvotec1", User.DataBaseName);
            Assert.Equal("Velvotec1", ((DataSetEntry)new Proxy.User("").GetDatabaseNameList()[0]).DatabaseName);
            // A data set made this way is expected to have no operators.
            Assert.Equal(0L, Count("Velvotec1", "ManageUsers"));
        }

        [Fact]
        public void WithoutDataSetsThereIsNoSignIn()
        {
            List();
            bool shown = false;
            Ui.When<LoginForm>(form => { shown = true; form.DialogResult = DialogResult.Cancel; });
            // With no data set listed, Login is expected to refuse, show one message box and never
            // open LoginForm.
            Assert.False(new Init().Login(""));
            Assert.Equal(new[] { "无账套选" }, Ui.Messages);
            Assert.False(shown);
        }

        [Fact]
        public void ChosenDataSetAndOperatorAfterAWrongPasswordLoadTheSessionAndSeedOnce()
        {
            WithOperator("SignInB");
            List("SignInA", "SignInB");
            // Index 1 is SignInB, the second name given to List.
            Ui.When<SelectedDatabaseName>(d => { Ui.Field<ListBox>(d, "lbDatabase").SelectedIndex = 1; Ui.Field<Button>(d, "btnOK").PerformClick(); });
            // Both start opposite to the expected results, so the assertions also prove that the
            // handler ran.
            DialogResult afterWrong = DialogResult.OK;
            bool passwordsLoaded = true;
            // Posted, so that the message box comes up outside the driver's handler and is answered.
            Ui.When<LoginForm>(form => form.BeginInvoke((Action)delegate
            {
                // The form's DataSet is expected to hold the operators without a Password column.
                passwordsLoaded = Ui.Field<System.Data.DataSet>(form, "ds").Tables["ManageUsers"].Columns.Contains("Password");
                Choose(form, "张三", "12");
                Ui.Field<Button>(form, "btnOK").PerformClick();
                // After the wrong password, DialogResult stays None, so the dialog stays open and
                // the second attempt happens in the same window.
                afterWrong = form.DialogResult;
                Choose(form, "张三", "123");
                Ui.Field<Button>(form, "btnOK").PerformClick();
            }));
            Assert.True(new Init().Login(""));
            Assert.Equal(DialogResult.None, afterWrong);
            Assert.False(passwordsLoaded);
            Assert.Equal(new[] { "用户名或口令不正确！请重新输入" }, Ui.Messages);
            Assert.Equal("SignInB", User.DataBaseName);
            Assert.Equal("SignInB账套", User.DataBaseRemark);
            Assert.Equal("zs", User.Code);
            Assert.False(User.IsSys);
            Assert.Equal(2, Account.Number);
            Assert.True(User.Permission("SignInF", "read"));
            Assert.False(User.Permission("SignInF", "edit"));
            Assert.Equal(2, CostMode.Mode);
            Assert.True(SysOption.GetBoolOption("SignInOpt"));
            Assert.Equal("示例商贸有限公司", Table.GetField("Owner", "Name"));
            Assert.True(Account.IsAcc(new System.DateTime(2024, 1, 15)));
            // One system operator beside zs, which accounts for the ManageUsers count of 2 below.
            Assert.Equal(1L, Count("SignInB", "ManageUsers where IsSys = 1"));

            string[] seeded = { "Currency", "SettleMode", "InSheetType", "OutSheetType", "InvoiceType", "InvoicesType", "ProductClass", "Depart", "Region", "Storehouse", "Product", "Owner", "Employee", "Customer", "Supplier", "Filiale", "ManageUsers" };
            // Counts are paired with seeded by position. For example, Filiale is 1 (only F1 from
            // WithOperator) and ManageUsers is 2.
            long[] rows = seeded.Select(t => Count("SignInB", t)).ToArray();
            Assert.Equal(new long[] { 1, 4, 5, 6, 3, 8, 1, 1, 1, 2, 1, 1, 2, 1, 1, 1, 2 }, rows);
            // Again, with Enter in the password box: nothing more is seeded.
            Ui.When<SelectedDatabaseName>(d => { Ui.Field<ListBox>(d, "lbDatabase").SelectedIndex = 1; Ui.Field<Button>(d, "btnOK").PerformClick(); });
            Ui.When<LoginForm>(form =>
            {
                Choose(form, "张三", "123");
                // OnKeyDown is protected on Control, so it is invoked by reflection on the
                // password box to press Enter there.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ui.Field<TextBox>(form, "txbPwd"), new object[] { new KeyEventArgs(Keys.Enter) });
            });
            Assert.True(new Init().Login(""));
            // Equal counts after a second sign-in show that the seed rows are written only once
            // per data set.
            Assert.Equal(rows, seeded.Select(t => Count("SignInB", t)).ToArray());
        }

        [Fact]
        public void ReloginCancelledKeepsTheSessionAndLogoutEndsIt()
        {
            WithOperator("SignInB");
            SignInAs("系统管理员", "");
            Init init = new Init();
            Assert.True(init.Login(""));
            Cancel<LoginForm>();
            // A cancelled relogin returns false and the administrator's session stays current.
            Assert.False(init.Relogin());
            Assert.Equal("Administrator", User.Code);
            Assert.Equal(2L, da.GetFieldValue(User.HostName, "select count(*) from ManageUsers"));   // the host is signed in again

            da.ExecSQL("SignInB", "insert into ManageUsers (Usercode, Username, Password) values ('张三', 'A', '9')");   // listed first, its code is 张三 too
            SignInAs("张三", "123");
            Assert.True(init.Relogin());
            // The session must resolve to zs, the operator whose password is 123, not to the row
            // just added.
            Assert.Equal("zs", User.Code);
            Assert.True(User.Permission("SignInF", "read"));
            Assert.True(init.Logout());
            // After Logout, the test expects a query on the host's connection to throw.
            Assert.ThrowsAny<Exception>(() => da.GetFieldValue(User.HostName, "select 1"));
        }

        [Fact]
        public void RemoteSignInUsesTheServerAndComesBackToTheLocalSession()
        {
            WithOperator("SignInB");
            Init init = new Init();
            SignInAs("系统管理员", "");
            Assert.True(init.Login(""));
            // Kept to check that ending the redirect brings back the same host.
            string host = User.HostName;
            // Cleared so that the later check for zs shows the remote sign-in set it.
            User.RemotingCode = "";

            // Connected: the remote half holds the server's session, the local one stays current.
            Address();
            SignInAs("张三", "123");
            Assert.True(init.RemotingLogin());
            Assert.Equal("远程连接成功", Ui.Messages.Last());
            Assert.True(DataAccess.IsRemotingConnect());
            Assert.False(DataAccess.IsRemotingLogin());
            Assert.Equal(f.RemoteUrl, Proxy.User.RemotingUrl);
            Assert.Equal("Administrator", User.Code);
            Assert.Equal("zs", User.RemotingCode);
            // The test expects the remote sign-in to write, into the local data set, a
            // RemotingLoginID row with the branch name and a head-office supplier whose ID ends in
            // @#@.
            Assert.Equal("一店", da.GetDBFieldValue("SignInB", "select Name from RemotingLoginID where FilialeID = 'F1'"));
            Assert.Equal(1L, Count("SignInB", "Supplier where IsHeadOffice = 1 and SupplierID like '%@#@'"));
            // The queued No answers the next message box. Under it, RemotingLogout(true) is
            // expected to return false and keep the connection, and RemotingLogout(false) to end
            // it.
            Ui.Answer(DialogResult.No);
            Assert.False(init.RemotingLogout(true));
            Assert.True(init.RemotingLogout(false));
            Assert.False(DataAccess.IsRemotingConnect());
            Assert.Equal("", User.RemotingCode);

            // Redirected: the remote half becomes current until the disconnect.
            Address();
            SignInAs("张三", "123");
            Assert.True(init.RedirectLogin());
            Assert.True(DataAccess.IsRemotingLogin());
            Assert.True(PelreRen.Net.Core.Version.IsRemoting);
            Assert.Equal("zs", User.Code);
            // Ending the redirect restores the local operator and the host saved above.
            Assert.True(init.RedirectLogout(false));
            Assert.False(DataAccess.IsRemotingLogin());
            Assert.False(PelreRen.Net.Core.Version.IsRemoting);
            Assert.Equal("Administrator", User.Code);
            Assert.Equal(host, User.HostName);
        }

        // A CommonServer in an application domain of its own, with the tests' settings but the data
        // folder testdata/server: its data sets are not the local ones.
        static string ServerOfItsOwn()
        {
            string folder = Path.Combine(Data, "server"), config = Path.Combine(folder, "server.config");
            // The server folder is wiped and remade, so the server starts with no data sets of its
            // own.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            // The server's settings are the tests' own, with the quoted data folder value
            // "testdata" replaced by "testdata/server".
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("\"testdata\"", "\"testdata/server\""));
            AppDomain server = AppDomain.CreateDomain("CommonServer", null, new AppDomainSetup { ApplicationBase = Bin, ConfigurationFile = config });
            // DoCallBack takes a static delegate without arguments, so the port is handed over as
            // domain data and read back by StartServer.
            server.SetData("port", DataLayerFixture.FreePort());
            server.DoCallBack(StartServer);
            return "tcp://127.0.0.1:" + server.GetData("port");
        }

        /// <summary>
        /// Runs inside the server's domain and reads the port that ServerOfItsOwn stored there.
        /// </summary>
        static void StartServer() { CommonServer.Server.Start((int)AppDomain.CurrentDomain.GetData("port")); }

        [Fact]
        public void ReloginWhileSwitchedToTheServerSignsInThere()
        {
            string server = ServerOfItsOwn();
            Proxy.DataAccess remote = new Proxy.DataAccess(server);
            Assert.True(remote.ExecSQL("master", "create database SignInS"));
            // Builds the server's data set from Velvotec.sql, adds 李四 as ls, and lists it on the
            // server only.
            Assert.True(remote.ExecSQL("SignInS", File.ReadAllText(Path.Combine(Bin, "Velvotec.sql"))));
            Assert.True(remote.ExecSQL("SignInS", "insert into ManageUsers (Usercode, Username, Password) values ('ls', '李四', '1')"));
            new Proxy.User(server).AddNewDatabaseName("SignInS", "服务器账套");
            WithOperator("SignInB");
            Init init = new Init();
            SignInAs("系统管理员", "");
            Assert.True(init.Login(""));
            Address(server);
            SignInAs("李四", "1");
            Assert.True(init.RemotingLogin());
            // After the redirect, Relogin is expected to sign in on the server: to ls and SignInS
            // rather than to the local data set.
            Assert.True(init.RedirectLogin());
            SignInAs("李四", "1");
            Assert.True(init.Relogin());
            Assert.Equal("ls", User.Code);
            Assert.Equal("SignInS", User.DataBaseName);
            Directory.Delete(Path.Combine(Data, "server"), true);
        }

        [Fact]
        public void CancelledRemoteSignInLeavesTheLocalSessionAsItWas()
        {
            WithOperator("SignInB");
            Init init = new Init();
            SignInAs("系统管理员", "");
            Assert.True(init.Login(""));
            SignInAs("张三", "123");
            Assert.True(init.Relogin());   // the saved local session is now the administrator's

            // Three ways out: the address dialog is cancelled, the server's LoginForm is cancelled
            // in remote mode, and the same is done for the redirect.
            Cancel<InputIP>();
            Assert.False(init.RemotingLogin());
            Address();
            Cancel<LoginForm>();
            Assert.False(init.RemotingLogin());
            Address();
            Cancel<LoginForm>();
            Assert.False(init.RedirectLogin());
            Assert.False(DataAccess.IsRemotingConnect());
            Assert.False(DataAccess.IsRemotingLogin());
            Assert.False(PelreRen.Net.Core.Version.IsRemoting);
            // After every cancel, the session is still that of zs on SignInB.
            Assert.Equal("zs", User.Code);
            Assert.Equal("SignInB", User.DataBaseName);
            Assert.True(User.Permission("SignInF", "read"));
        }

        [Fact]
        public void AdministratorPasswordComesFromSaTxtOrTheDialog()
        {
            string cwd = Environment.CurrentDirectory, sa = Path.Combine(Bin, "sa.txt");
            // sa.txt is written to Bin and the working directory is moved there, since that is
            // where the test expects Config to read it.
            Environment.CurrentDirectory = Bin;
            try
            {
                // A wrong password in sa.txt is expected to bring up one message box and then the
                // dialog, whose password is returned. When the dialog is cancelled, the result is
                // null.
                File.WriteAllText(sa, "wrong\n");
                Ui.When<SaPassword>(d => { Ui.Field<TextBox>(d, "txtPassword").Text = "test-sa"; Ui.Field<Button>(d, "btnOK").PerformClick(); });
                Assert.Equal("test-sa", new Config().TestSaPassword());
                Assert.Equal(new[] { "SQL Server 系统管理员口令不正确，请重新输入" }, Ui.Messages);
                Cancel<SaPassword>();
                Assert.Null(new Config().TestSaPassword());

                // The configured login fails: the password of sa.txt, else the dialog's, is kept.
                Setting("SqlUser", "sa");
                Setting("SqlPassword", "bad");
                // Cleared so the assertion shows that the connection test stored the password.
                User.saPassword = "";
                Ui.When<SaPassword>(d => { Ui.Field<TextBox>(d, "txtPassword").Text = "test-sa"; Ui.Field<Button>(d, "btnOK").PerformClick(); });
                Assert.True(new Config().TestSQLServerConnect());
                Assert.Equal("test-sa", User.saPassword);
                // The count includes the box from the first part. Its staying at 3 after the
                // sa.txt run below shows that run adds no message.
                Assert.Equal(3, Ui.Messages.Count);
                File.WriteAllText(sa, "test-sa");
                User.saPassword = "";
                Assert.True(new Config().TestSQLServerConnect());
                Assert.Equal("test-sa", User.saPassword);
                Assert.Equal(3, Ui.Messages.Count);
            }
            finally
            {
                // Settings, sa.txt and the working directory are restored even when an assertion
                // fails.
                Setting("SqlUser", "");
                Setting("SqlPassword", "");
                File.Delete(sa);
                Environment.CurrentDirectory = cwd;
            }
        }

        // Changes a setting of the running program: Mono keeps the configuration it read in
        // ConfigurationManager.configSystem.cfg (System.Configuration is reached by reflection).
        static void Setting(string key, string value)
        {
            const BindingFlags Any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            // Reaches the configuration the running program already read, rather than the file, so
            // the change is seen at once without reloading.
            object o = Type.GetType("System.Configuration.ConfigurationManager, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a").GetField("configSystem", Any).GetValue(null);
            o = o.GetType().GetField("cfg", Any).GetValue(o);
            o = o.GetType().GetProperty("AppSettings").GetValue(o);
            o = o.GetType().GetProperty("Settings").GetValue(o);
            // Looks the key up through the settings collection's string indexer; its Value is then
            // overwritten in memory only.
            o = o.GetType().GetProperty("Item", new[] { typeof(string) }).GetValue(o, new object[] { key });
            o.GetType().GetProperty("Value").SetValue(o, value);
        }
    }
}
