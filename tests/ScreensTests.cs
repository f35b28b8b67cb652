/*
 * Drives the administration screens of the program through their real forms, against a fresh
 * database built for each test instance. Each test queues steps with Script or Ui.When, opens the
 * screen, and afterwards checks the rows, the messages Ui collected and the session held in User.
 * The constructor seeds two function catalogs with three functions, a system group, two groups
 * with identical rights, an administrator and user zs in the sales group, then signs the
 * administrator in. Dispose logs out, clears the session and deletes the database. Steps run on
 * the form's own message loop, so their exceptions are kept in a field and rethrown by Rethrow
 * after the modal call returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PelreRen.Net.Core;
using Xunit;
using Proxy = PelreRen.DataAccessProxy;
using Convert = System.Convert;
using DateTime = System.DateTime;

namespace Tests
{
    // The user-administration screens, clear data, period close and server pick (J15-J20, J25), on a
    // data set of their own with a signed-in administrator, as Init/LoginForm leave the session.
    [Xunit.Collection("Database")]
    public class ScreensTests : IDisposable
    {
        /// <summary>
        /// Db names both the database file under testdata and the session's database; Host is the
        /// host name that is signed in and out with the server.
        /// </summary>
        const string Db = "ScreensTest", Host = "SCREENS";
        readonly Proxy.DataAccess da = new Proxy.DataAccess();
        /// <summary>
        /// Restored in Dispose, because the constructor moves the current directory to the test
        /// binaries' folder.
        /// </summary>
        readonly string oldDir = Environment.CurrentDirectory;
        /// <summary>
        /// Fresh keys for the two ordinary groups and the two seeded users, so the inserts and the
        /// assertions refer to them by value.
        /// </summary>
        readonly Guid sales = Guid.NewGuid(), buyers = Guid.NewGuid(), admin = Guid.NewGuid(), zs = Guid.NewGuid();
        /// <summary>
        /// Set by a failing screen step inside Script and thrown again by Rethrow; it stays null
        /// when every step passes.
        /// </summary>
        Exception error;

        public ScreensTests()
        {
            // Resets Ui so that the hooks and the message list a test checks come from this test
            // alone.
            Ui.Reset();
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;   // the program runs from its folder
            // Removes a database left behind by an interrupted run, so CreateDB starts from
            // nothing; File.Delete does not fail when the file is absent.
            File.Delete(Path.Combine("testdata", Db + ".db"));
            Assert.True(new EditAccount().CreateDB(Db, "界面测试"));
            // Catalog 1 only shows, while catalog 2 also allows edit and delete. Functions 1 and 2
            // sit in catalog 1 and function 3 in catalog 2. These catalog flags decide the
            // defaults a new group gets. The system group and the administrator are flagged IsSys,
            // and zs belongs to the sales group.
            Sql("insert FuncCatalog (CatalogID, Caption, IsShow) values (1, '系统维护', 1)",
                "insert FuncCatalog (CatalogID, Caption, IsShow, IsEdit, IsDel) values (2, '单据', 1, 1, 1)",
                "insert Func (FunctionID, Name, Caption, CatalogID) values (1, 'ClearData', '清除数据', 1)",
                "insert Func (FunctionID, Name, Caption, CatalogID) values (2, 'AccountTotal', '结转汇总', 1)",
                "insert Func (FunctionID, Name, Caption, CatalogID) values (3, 'Sale', '销售单', 2)",
                "insert UserGroup (Name, Caption, IsSys) values ('System', '系统', 1)",
                "insert UserGroup (GroupID, Name, Caption) values ('" + sales + "', '销售组', '销售组')",
                "insert UserGroup (GroupID, Name, Caption) values ('" + buyers + "', '采购组', '采购组')",
                "insert ManageUsers (UserID, Usercode, Username, IsSys) values ('" + admin + "', 'Administrator', '系统管理员', 1)",
                "insert ManageUsers (UserID, Usercode, Username, GroupID) values ('" + zs + "', 'zs', '张三', '" + sales + "')");
            // Both groups get the same three rows: function 1 shown, function 2 with no rights
            // set, and function 3 shown and editable. That makes six GroupPermission rows, the
            // count the group test expects to return to.
            foreach (Guid g in new[] { sales, buyers })
                Sql("insert GroupPermission (GroupID, FunctionID, Show) values ('" + g + "', 1, 1)",
                    "insert GroupPermission (GroupID, FunctionID) values ('" + g + "', 2)",
                    "insert GroupPermission (GroupID, FunctionID, Show, Edit) values ('" + g + "', 3, 1, 1)");
            // zs has one row per function of its group, with function 3 shown but not editable:
            // three UserPermission rows in all.
            Sql("insert UserPermission (UserID, FunctionID, Show) values ('" + zs + "', 1, 1)",
                "insert UserPermission (UserID, FunctionID) values ('" + zs + "', 2)",
                "insert UserPermission (UserID, FunctionID, Show) values ('" + zs + "', 3, 1)");
            // The administrator is signed in by default; tests that need an ordinary user call
            // SignIn again with zs.
            SignIn(admin, "Administrator", "系统管理员", true);
        }

        public void Dispose()
        {
            // Undoes the server login that SignIn made for this host.
            new Proxy.User().ServerLogout(Host);
            User.IsSys = false;
            User.Id = "";
            // The directory is restored before the file is deleted, so the path is built from the
            // base directory rather than left relative.
            Environment.CurrentDirectory = oldDir;
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata", Db + ".db"));
        }

        /// <summary>
        /// Fills the static User session the way a login leaves it, registers the login with the
        /// server and loads the user's rights from Db. Calling it again simply overwrites the
        /// session.
        /// </summary>
        void SignIn(Guid id, string code, string name, bool isSys)
        {
            User.HostName = Host;
            User.DataBaseName = Db;
            User.Id = id.ToString();
            User.Code = code;
            User.Name = name;
            User.IsSys = isSys;
            new Proxy.User().ServerLogin(User.Id, code, name, Host, "127.0.0.1", Db, false);
            Assert.True(User.LoadUserPermission(Db));
        }

        /// <summary>
        /// Each statement must succeed; a failing one stops the test there, and the statements
        /// after it never run.
        /// </summary>
        void Sql(params string[] sql) { foreach (string s in sql) Assert.True(da.ExecSQL(Db, s)); }
        object Value(string sql) { return da.GetDBFieldValue(Db, sql); }
        /// <summary>
        /// Prefixes the text with "select count(*) from", so callers pass a table plus an optional
        /// join and where clause, e.g. "ManageUsers where Usercode = 'ls'". The scalar result is
        /// converted to long for the asserts.
        /// </summary>
        long Count(string sql) { return Convert.ToInt64(Value("select count(*) from " + sql)); }

        // Runs a user's steps on a screen once it shows (from its own message loop, so dialogs and
        // message boxes opened by the steps are driven too), then closes it.
        void Script<T>(Action<T> steps) where T : Form
        {
            // Ui.When hooks the next T that is shown. BeginInvoke defers the steps until the
            // screen's modal loop is running. Closing in finally ends ShowDialog even when a step
            // fails.
            Ui.When<T>(f => Later(f, delegate
            {
                try { steps(f); }
                catch (Exception e) { error = e; }
                finally { f.Close(); }
            }));
        }

        /// <summary>
        /// Wraps error rather than throwing it directly, so the step's exception and its stack stay
        /// intact as the inner exception.
        /// </summary>
        void Rethrow() { if (error != null) throw new Exception("on the screen", error); }

        /// <summary>
        /// Queues the action on f's message loop and returns at once, so a step can open a dialog
        /// whose own loop will then run the action.
        /// </summary>
        static void Later(Form f, Action a) { f.BeginInvoke(a); }
        static T Get<T>(Form f, string name) { return Ui.Field<T>(f, name); }
        static void Press(Form f, string button) { Get<Button>(f, button).PerformClick(); }

        /// <summary>
        /// ToolBar has no PerformClick, so its protected OnButtonClick is invoked with the named
        /// button, raising ButtonClick as a user's click would.
        /// </summary>
        static void Tool(Form f, string button)
        {
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Get<ToolBar>(f, "tbMain"), new object[] { new ToolBarButtonClickEventArgs(Get<ToolBarButton>(f, button)) });
        }

        /// <summary>
        /// Selects and returns the first child of the tree's root whose text matches. With no
        /// match, SelectedNode is set to null and null is returned, so reading .Text on the result
        /// throws inside the script.
        /// </summary>
        static TreeNode Node(Form f, string text)
        {
            TreeView tree = Get<TreeView>(f, "treeView");
            return tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
        }

        /// <summary>
        /// Fills the operator dialog, always with password 123. IndexOf gives -1 for a group not in
        /// the list, which leaves no group selected.
        /// </summary>
        static void Operator(EditOperator d, string code, string name, string group)
        {
            Get<TextBox>(d, "txtCode").Text = code;
            Get<TextBox>(d, "txtName").Text = name;
            Get<TextBox>(d, "txtPassword").Text = "123";
            ComboBox cb = Get<ComboBox>(d, "cbGroup");
            cb.SelectedIndex = cb.Items.IndexOf(group);
        }

        [Fact]
        public void OperatorsAddEditAndDeleteAUserWhoGetsItsGroupsRights()
        {
            string added = null, edited = null;
            object[] copied = null;
            // The EditOperator hook is registered before tbNew so that it catches the dialog the
            // button opens; its OK is posted with Later so it runs inside that dialog's loop.
            Script<SetUser>(f =>
            {
                Ui.When<EditOperator>(d => { Operator(d, "ls", "李四", "采购组"); Later(d, () => Press(d, "btnOK")); });
                Tool(f, "tbNew");
                added = Node(f, "(ls)李四").Text;
                // Joins the rights rows to the user row, so only rows of ls stored with password
                // 123 in the buyers group are counted.
                string of = "UserPermission p join ManageUsers u on p.UserID = u.UserID where u.Usercode = 'ls' and u.Password = '123' and u.GroupID = '" + buyers + "'";
                // Buyers has three functions, two of them shown (1 and 3) and only function 3
                // editable, so a copy of its rights gives 3, 2 and 1.
                copied = new object[] { Count(of), Count(of + " and p.Show = 1"), Count(of + " and p.Edit = 1 and p.FunctionID = 3") };
                // A second hook for the edit dialog: only the name is changed, and the other
                // fields keep what the dialog loads.
                Ui.When<EditOperator>(d => { Get<TextBox>(d, "txtName").Text = "李小四"; Later(d, () => Press(d, "btnOK")); });
                Tool(f, "tbEdit");
                edited = Node(f, "(ls)李小四").Text;
                Tool(f, "tbDel");                                                      // confirmed with Yes
            });
            // SetUser.UserSet opens the screen modally and returns once the script has closed it;
            // Rethrow then brings up any failure from the steps.
            SetUser.UserSet();
            Rethrow();
            Assert.Equal("(ls)李四", added);
            Assert.Equal("(ls)李小四", edited);
            Assert.Equal(new object[] { 3L, 2L, 1L }, copied);                          // the group's rows and rights
            Assert.Contains("您真的要删除用户(ls)李小四吗？", Ui.Messages);
            Assert.Equal(0L, Count("ManageUsers where Usercode = 'ls'"));
            Assert.Equal(3L, Count("UserPermission"));                                  // only 张三's are left

            // 张三 saved with fewer rights rows than 销售组 has, then with more: one row per function of the group.
            foreach (string change in new[] { "delete from UserPermission where FunctionID = 2", "insert UserPermission (UserID, FunctionID, Show) values ('" + zs + "', 4, 1)" })
            {
                // The first pass leaves zs with functions 1 and 3; the second leaves 1, 2 and 3
                // plus an extra 4. Each time, saving the edit dialog unchanged must leave exactly
                // the rows 1, 2 and 3.
                Sql(change);
                // Selects zs before tbEdit, because editing acts on the selected node, then
                // presses OK without changing anything.
                Script<SetUser>(f => { Ui.When<EditOperator>(d => Later(d, () => Press(d, "btnOK"))); Node(f, "(zs)张三"); Tool(f, "tbEdit"); });
                SetUser.UserSet();
                Rethrow();
                Assert.Equal(new[] { 1L, 2L, 3L }, da.DataSetDirectLoad(Db, "p", "select FunctionID from UserPermission order by FunctionID").Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r[0])));
            }
        }

        [Fact]
        public void OperatorsRefuseADuplicateTheSignedInUserAndOneWithOpenTillShifts()
        {
            // ww is a second member of the sales group, with a PosLog row whose IsSum is 0: the
            // open till shift that blocks deleting ww.
            Guid ww = Guid.NewGuid();
            Sql("insert ManageUsers (UserID, Usercode, Username, GroupID) values ('" + ww + "', 'ww', '王五', '" + sales + "')",
                "insert PosLog (UserCode, IsSum) values ('ww', 0)");
            // zs becomes the signed-in user, so an attempt to delete zs must be refused as
            // deleting the current operator.
            SignIn(zs, "zs", "张三", false);
            bool dupStaysOpen = false, expandedByRefresh = false, expandedByAll = false;
            Script<SetUser>(f =>
            {
                // Code zs is already taken, so OK must leave the dialog visible after its message;
                // Cancel then closes it.
                Ui.When<EditOperator>(d => Later(d, () =>
                {
                    Operator(d, "zs", "赵六", "销售组");
                    Press(d, "btnOK");
                    dupStaysOpen = d.Visible;
                    Press(d, "btnCancel");
                }));
                Tool(f, "tbNew");
                Node(f, "(zs)张三");
                Tool(f, "tbDel");
                Node(f, "(ww)王五");
                Tool(f, "tbDel");
                // Collapses the root before each of tbRefresh and tbAll, so IsExpanded shows that
                // each button expands it again.
                TreeNode root = Get<TreeView>(f, "treeView").Nodes[0];
                root.Collapse();
                Tool(f, "tbRefresh");
                expandedByRefresh = root.IsExpanded;
                root.Collapse();
                Tool(f, "tbAll");
                expandedByAll = root.IsExpanded;
            });
            SetUser.UserSet();
            Rethrow();
            Assert.True(dupStaysOpen);
            // The messages follow the order of the steps: the duplicate on save, the refusal for
            // the current user, the confirmation for ww, then the open-shift refusal, which
            // therefore comes only after the confirmation.
            Assert.Equal(new[] { "编码或姓名已被其他操作员使用", "(zs)张三是当前操作员，不能删除", "您真的要删除用户(ww)王五吗？",
                "(ww)王五在前台收款没做交接班,不能删除" }, Ui.Messages);
            // admin, zs and ww all remain.
            Assert.Equal(3L, Count("ManageUsers"));
            Assert.True(expandedByRefresh);
            Assert.True(expandedByAll);
        }

        [Fact]
        public void UserGroupsAddEditAndDeleteAndAGroupInUseStays()
        {
            string added = null, edited = null;
            long rights = 0, shown = 0, editable = 0;
            bool expanded = false;
            Script<SetUserGroup>(f =>
            {
                // Only the name is typed; the new group's rights rows come from the function
                // catalogs, as asserted below.
                Ui.When<EditUserGroup>(d => { Get<TextBox>(d, "txtName").Text = "仓库组"; Later(d, () => Press(d, "btnOK")); });
                Tool(f, "tbNew");
                added = Node(f, "仓库组").Text;
                string of = "GroupPermission p join UserGroup g on p.GroupID = g.GroupID where g.Name = '仓库组'";
                rights = Count(of);
                shown = Count(of + " and p.Show = 1");
                editable = Count(of + " and p.Edit = 1");
                Ui.When<EditUserGroup>(d => { Get<TextBox>(d, "txtName").Text = "库管组"; Later(d, () => Press(d, "btnOK")); });
                Tool(f, "tbEdit");
                edited = Node(f, "库管组").Text;
                // Deletes the renamed group, which is still the selected node, after confirmation.
                // Then deleting 销售组, which zs belongs to, must be refused.
                Tool(f, "tbDel");
                Node(f, "销售组");
                Tool(f, "tbDel");
                TreeNode root = Get<TreeView>(f, "treeView").Nodes[0];
                root.Collapse();
                Tool(f, "tbRefresh");
                expanded = root.IsExpanded;
            });
            // The screen is opened directly as a modal dialog, and the script closes it.
            new SetUserGroup().ShowDialog();
            Rethrow();
            Assert.Equal("仓库组", added);
            Assert.Equal(3L, rights);                                                   // one per function
            Assert.Equal(3L, shown);                                                    // the catalogs' defaults
            // Only function 3's catalog has IsEdit set, so one of the three rows is editable.
            Assert.Equal(1L, editable);
            Assert.Equal("库管组", edited);
            Assert.Equal(0L, Count("UserGroup where Name = '仓库组'"));
            // Back to the six seeded rows: deleting the group also removed its three rights rows.
            Assert.Equal(6L, Count("GroupPermission"));
            Assert.Equal(new[] { "您真的要删除操作员组(库管组)吗？", "操作员组 '销售组' 正被用户使用中，不能被删除。" }, Ui.Messages);
            Assert.Equal(1L, Count("UserGroup where GroupID = '" + sales + "'"));
            Assert.True(expanded);
        }

        /// <summary>
        /// Selects a group or user in the list by its text, giving the item both focus and
        /// selection as a click would; First throws if no item has that text.
        /// </summary>
        static void Pick(Form f, string caption)
        {
            ListViewItem item = Get<ListView>(f, "lisvCaption").Items.Cast<ListViewItem>().First(i => i.Text == caption);
            item.Focused = true;
            item.Selected = true;
        }

        // A click in the middle of a grid's cell, as the user gives it.
        static void Click(DataGridView grid, int row, string column)
        {
            // With cutOverflow false, the rectangle covers the whole cell; the point clicked is
            // its centre, e.g. a cell at X 100 with width 60 is clicked at X 130.
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            // Focuses the grid first, then raises mouse down, up and click through the protected
            // handlers, the sequence a real click produces.
            grid.Focus();
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
        }

        [Fact]
        public void GroupRightsAreTickedPerCatalogAndSavedOrDiscarded()
        {
            string[] tabs = null;
            Script<GroupPermissionForm>(f =>
            {
                // One tab per catalog, in catalog order.
                tabs = Get<TabControl>(f, "tabControl").TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();
                Press(f, "btnAll");   // the first group's 系统维护
                // Switches to the second catalog's tab, where btnNone clears function 3 for the
                // same group.
                Get<TabControl>(f, "tabControl").SelectedIndex = 1;
                Press(f, "btnNone");
                // Picking the buyers group before OK checks that the first group's ticks are kept
                // and saved, while the buyers' own rows stay as seeded.
                Pick(f, "采购组");
                Press(f, "btnOK");
            });
            new GroupPermissionForm().ShowDialog();
            Rethrow();
            Assert.Equal(new[] { "系统维护", "单据" }, tabs);
            Assert.Equal(new[] { "您真的要保存以上操作吗？", "信息保存成功" }, Ui.Messages);
            string of = "GroupPermission where GroupID = '";
            // Functions 1 and 2 of the sales group now carry all six rights.
            Assert.Equal(2L, Count(of + sales + "' and FunctionID in (1, 2) and Show = 1 and Edit = 1 and Del = 1 and Acc = 1 and Audit = 1 and Sign = 1"));
            Assert.Equal(1L, Count(of + sales + "' and FunctionID = 3 and Show = 0 and Edit = 0"));
            Assert.Equal(1L, Count(of + buyers + "' and FunctionID = 3 and Show = 1 and Edit = 1"));

            Ui.Reset();
            // This time the confirmation is answered No, so the ticks on the buyers' first tab
            // must not reach the database.
            Ui.Answer(DialogResult.No);
            Script<GroupPermissionForm>(f => { Pick(f, "采购组"); Press(f, "btnAll"); Press(f, "btnOK"); });
            new GroupPermissionForm().ShowDialog();
            Rethrow();
            // Function 2 of buyers was seeded with no rights, and its Show is still false.
            Assert.Equal(false, Value("select Show from " + of + buyers + "' and FunctionID = 2"));
        }

        [Fact]
        public void UserRightsSavedAnswerPermissionAtOnce()
        {
            Sql("update FuncCatalog set IsEdit = 1, IsDel = 1, IsAcc = 1 where CatalogID = 1");   // four tick columns fill the grid
            // zs signs in with the seeded rights, none of which grants Acc on the period close
            // function.
            SignIn(zs, "zs", "张三", false);
            Assert.False(User.Permission("结转汇总", "Acc"));
            Script<UserPermissionForm>(f =>
            {
                Pick(f, "张三");
                Click(Get<DataGridView>(f, "BaseDataGrid"), 1, "Acc");   // a row that is not the current one
                // Moves focus off the grid before OK, as a mouse click on the button would.
                Get<Button>(f, "btnOK").Focus();
                Press(f, "btnOK");
            });
            new UserPermissionForm().ShowDialog();
            Rethrow();
            Assert.Equal(new[] { "您真的要保存以上操作吗？", "数据保存成功" }, Ui.Messages);
            // No LoadUserPermission call comes between the save and this check, so saving must
            // refresh the signed-in user's rights.
            Assert.True(User.Permission("结转汇总", "Acc"));

            Script<UserPermissionForm>(f =>
            {
                Pick(f, "张三");
                // All rights on the first catalog's tab and none on the second, then saved.
                Press(f, "btnAll");
                Get<TabControl>(f, "tabControl").SelectedIndex = 1;
                Press(f, "btnNone");
                Press(f, "btnOK");
            });
            new UserPermissionForm().ShowDialog();
            Rethrow();
            // Rights are looked up here both by function name (ClearData) and by caption (销售单).
            Assert.True(User.Permission("ClearData", "Del"));
            Assert.False(User.Permission("销售单", "read"));
        }

        [Fact]
        public void ClearDataChecksTheDatesAndDeletesTheRange()
        {
            // Closed periods as the period close stores them, dated with a time of day.
            da.ExecSP(Db, "AccountTotal", "@EndDate,@Computer,@Operator", new object[] { new DateTime(2023, 12, 31), "PC1", "张三" });
            // The second closed period ends on 2024-01-31, the date that survives the first clear
            // below.
            da.ExecSP(Db, "AccountTotal", "@EndDate,@Computer,@Operator", new object[] { new DateTime(2024, 1, 31), "PC1", "张三" });
            // One log row before, one inside and one after the range cleared later.
            Sql("insert OperateLog (OpText, OpTime) values ('before', '2023-06-30')",
                "insert OperateLog (OpText, OpTime) values ('in', '2024-01-15')",
                "insert OperateLog (OpText, OpTime) values ('after', '2025-02-01')");
            string waitText = null;
            // The dialog is driven in three rounds. An impossible date gives the format message.
            // An empty begin date gives the missing-date message. A valid range from 1900-01-01 to
            // 2023-12-31 is confirmed and cleared.
            Ui.When<ClearData>(d => Later(d, () =>
            {
                Get<TextBox>(d, "tbBegin").Text = "2024-13-45";
                Get<TextBox>(d, "tbEnd").Text = "2023-12-31";
                Press(d, "button1");
                Get<TextBox>(d, "tbBegin").Text = "";
                Press(d, "button1");
                Get<TextBox>(d, "tbBegin").Text = "1900-01-01";
                // Registered just before the valid press, so it catches the wait form shown during
                // the clear.
                Ui.When<Wait>(w => waitText = w.ShowText);
                Press(d, "button1");
            }));
            // Account.ClearData checks the user's right and then opens the dialog modally; it
            // returns once the dialog has closed after the clear.
            Account.ClearData();
            Assert.Equal(new[] { "输入日期格式不正确，正确格式应如：2008-01-01", "请输入起始日期和结止日期", "您确定要清除数据吗？", "清除数据完毕" }, Ui.Messages);
            Assert.Equal("正在清除数据，请稍后......", waitText);
            // 'before', dated 2023-06-30, lay in the range; the 'in' and 'after' rows are checked
            // by the second clear.
            Assert.Equal(0L, Count("OperateLog where OpText = 'before'"));
            Assert.Equal(new DateTime(2024, 1, 31), Value("select EndDate from AccountTotalDate"));   // the period ending on the end date is gone
            Ui.When<ClearData>(d => Later(d, () =>
            {
                // Slash-separated dates are accepted; the range 2024/1/1 to 2024/12/31 takes only
                // the 'in' row.
                Get<TextBox>(d, "tbBegin").Text = "2024/1/1";
                Get<TextBox>(d, "tbEnd").Text = "2024/12/31";
                Press(d, "button1");
            }));
            Account.ClearData();
            Assert.Equal("after", Value("select OpText from OperateLog"));
            Assert.Equal(1L, Count("OperateLog"));
        }

        [Fact]
        public void ClearDataAndPeriodCloseNeedTheirRight()
        {
            SignIn(zs, "zs", "张三", false);
            // Removes every Show right of zs and reloads, so both commands find the user without
            // the right.
            Sql("update UserPermission set Show = 0 where UserID = '" + zs + "'");
            Assert.True(User.LoadUserPermission(Db));
            Account.ClearData();
            new Account().AccountTotal();
            Assert.Equal(new[] { "对不起，您没有此权限", "对不起，您没有此权限" }, Ui.Messages);
            // The refused period close records nothing.
            Assert.Equal(0L, Count("AccountTotalDate"));
        }

        [Fact]
        public void PeriodCloseRecordsThePeriodThatIsAccSees()
        {
            // Each close runs with the session date set first: here 2024-01-31, then 2024-02-29.
            User.DDate = new DateTime(2024, 1, 31);
            new Account().AccountTotal();
            User.DDate = new DateTime(2024, 2, 29);
            new Account().AccountTotal();
            // Reloads the closed dates that IsAcc checks against.
            Account.LoadAccountDate(Db);
            Assert.Equal(new[] { "结转汇总完毕", "结转汇总完毕" }, Ui.Messages);
            // The operator recorded is the signed-in user's name.
            Assert.Equal("系统管理员", Value("select top 1 Operator from AccountTotalDate"));
            // Dates on or before the last closed end date count as closed, while the day after it,
            // 2024-03-01, does not.
            Assert.True(Account.IsAcc(new DateTime(2024, 2, 10)));
            Assert.True(Account.IsAcc(new DateTime(2024, 1, 31)));
            Assert.False(Account.IsAcc(new DateTime(2024, 3, 1)));
        }

        [Fact]
        public void ServerPickWritesAccessModeAndTheRemotingUrls()
        {
            // A fresh config folder under the testdisk tree, emptied first so that no file from an
            // earlier run remains.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdisk", "Program Files", "PelreRen.Mis", "Config");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // The config file is named after the running process, and the host picker reads and
            // writes this file.
            string xml = Path.Combine(dir, Process.GetCurrentProcess().ProcessName + ".xml");
            File.WriteAllText(xml, "<Config/>");                                      // no AccessMode: nothing is saved
            DialogResult afterBadFile = DialogResult.None;
            // On the file without AccessMode, OK with a server name shows the format message and
            // leaves DialogResult at None, so it is button1 that closes the dialog with Cancel.
            Ui.When<SelectHost>(d => Later(d, () =>
            {
                Get<ComboBox>(d, "cbComputer").Text = "SRV0";
                Press(d, "btOK");
                afterBadFile = d.DialogResult;
                Press(d, "button1");
            }));
            Assert.Equal(DialogResult.Cancel, new SelectHost().ShowDialog());
            Assert.Equal(DialogResult.None, afterBadFile);
            File.WriteAllText(xml, "<Config><AccessMode>Native</AccessMode></Config>");
            bool searching = true;
            int listed = -1;
            DialogResult first = DialogResult.None;
            foreach (string server in new[] { "SRV1", "127.0.0.1" })
            {
                Ui.When<SelectHost>(d => Later(d, () =>
                {
                    // Checks that no network search form is still showing when the picker's steps
                    // run.
                    searching = Application.OpenForms.Cast<Form>().Any(f => f is GetAllComputerMessage && f.Visible);
                    ComboBox cb = Get<ComboBox>(d, "cbComputer");
                    listed = cb.Items.Count;
                    // A blank name is refused as empty before the real name is accepted; each pass
                    // adds one such message.
                    cb.Text = " ";
                    Press(d, "btOK");
                    cb.Text = server;
                    Press(d, "btOK");
                }));
                DialogResult r = new SelectHost().ShowDialog();
                if (first == DialogResult.None) first = r;
            }
            Assert.False(searching);
            Assert.Equal(0, listed);                                                    // the network cannot be listed here
            Assert.Equal(DialogResult.OK, first);
            Assert.Equal(new[] { "配制文件格式不正确，请与管理员联系", "服务器名不能为空，请重新选择", "服务器名不能为空，请重新选择" }, Ui.Messages);
            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            // The second pick overwrote the first, so AccessMode now holds the chosen server.
            Assert.Equal("127.0.0.1", doc.GetElementsByTagName("AccessMode")[0].InnerText);
            doc.Load(Path.Combine(dir, "WebServeice.config"));
            // The remoting client entries point at port 9999 of the chosen server for the
            // DataAccess and User objects.
            Assert.Equal(new[] { "tcp://127.0.0.1:9999/DataAccess", "tcp://127.0.0.1:9999/User" },
                doc.SelectNodes("/configuration/system.runtime.remoting/application[@name='Velvotec']/client/wellknown/@url").Cast<XmlNode>().Select(n => n.Value));
            // Removes the whole testdisk tree.
            Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdisk"), true);
        }
    }
}
