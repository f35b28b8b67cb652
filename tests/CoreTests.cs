using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Core = PelreRen.Net.Core;
using Proxy = PelreRen.DataAccessProxy;
using XFY = PelreRen.XmlForm.XmlFormYaccClass;

namespace Tests
{
    // Core's jobs J9, J14, J20-J22, J24, J26-J29 (and J2's FuncInfo look-ups), each test on a data set
    // of its own made by EditAccount.CreateDB (not registered) and on files in a temp folder.
    [Collection("Database")]
    public class CoreTests : IDisposable
    {
        const string Db = "CoreTest", Host = "CORE-HOST";
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string DbFile = Path.Combine(Bin, "testdata", Db + ".db");
        readonly string dir = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));
        readonly string oldDir = Environment.CurrentDirectory;
        readonly Proxy.DataAccess da = new Proxy.DataAccess();

        public CoreTests()
        {
            Ui.Reset();
            Ui.Answer(DialogResult.OK);   // starts the driver: every message box is answered and kept
            if (File.Exists(DbFile)) File.Delete(DbFile);
            Assert.True(new Core.EditAccount().CreateDB(Db, "核心测试"));
            new Proxy.User().ServerLogin("id", "zs", "张三", Host, "127.0.0.1", Db, false);
            Core.User.HostName = Host;
            Core.User.DataBaseName = Db;
            Directory.CreateDirectory(dir);
            PelreRen.XmlComponent.XmlComponent.ReadFuncInfo(Path.Combine(Bin, "FuncInfo.txt"));
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            new Proxy.User().ServerLogout(Host);
            File.Delete(DbFile);
            Directory.Delete(dir, true);
        }

        string Write(string name, string text) { string f = Path.Combine(dir, name); File.WriteAllText(f, text); return f; }
        object Value(string sql) { return da.GetDBFieldValue(Db, sql); }
        // A script entry that adds a product through the facade (through FuncInfo.txt).
        static string Insert(string id) { return "DataAccess.ExecSQL(\"insert Product (ProductID) values ('" + id + "')\")"; }

        [Fact]
        public void FacadeRunsSqlPlaceholdersAndTheProcedureAndSavesToXml()
        {
            Core.DataAccess.ExecuteSQL(Db, "insert Product (ProductID, Name) values ('P1', '钢笔')");
            Core.DataAccess.ParseExecSQL(null, "insert Product (ProductID, Name) values ('P2', '{[String.Trim(\"  墨水 \")]}')");
            Assert.Equal("墨水", Core.DataAccess.GetFieldValue(Db, "select Name from Product where ProductID = '{[\"P2\"]}'"));
            Assert.Equal("钢笔", Core.DataAccess.Sql("select Name from Product where ProductID = 'P1'"));
            Assert.Null(Core.DataAccess.GetFieldValue(Db, "select Name from NoSuchTable"));
            Core.DataAccess.ExecSQL("insert NoSuchTable values (1)");
            Core.DataAccess.ExecSP("结转汇总", "AccountTotal", "@EndDate,@Computer,@Operator", new DateTime(2024, 1, 31), Host, "张三");
            Core.DataAccess.ExecuteSP("结转汇总", Db, "NoSuchProc", "", new object[0]);
            Assert.Equal(new DateTime(2024, 1, 31), Value("select EndDate from AccountTotalDate where Operator = '张三'"));
            Assert.Equal(3, Ui.Messages.Count);
            Assert.Contains("NoSuchTable", Ui.Messages[0]);
            Assert.Equal("结转汇总完毕", Ui.Messages[1]);
            Assert.Contains("NoSuchProc", Ui.Messages[2]);

            string xsd = Path.Combine(dir, "Product.xsd"), xml = Path.Combine(dir, "Product.xml");
            var schema = new DataSet("Goods");
            DataTable t = schema.Tables.Add("Product");
            t.Columns.Add("ProductID");
            t.Columns.Add("Name");
            schema.WriteXmlSchema(xsd);
            Assert.Equal(1, Core.DataAccess.SaveToXml(Db, "Product", xsd, xml, "select * from Product order by ProductID"));
            var back = new DataSet();
            back.ReadXml(xml);
            Assert.Equal(new object[] { "钢笔", "墨水" }, back.Tables["Product"].Rows.Cast<DataRow>().Select(r => r["Name"]).ToArray());
            Assert.Equal(0, Core.DataAccess.SaveToXml(Db, "Product", Path.Combine(dir, "none.xsd"), xml, "select * from Product"));
        }

        [Fact]
        public void StartupFileRunsEntriesWhoseConditionHoldsOnlyWithTheOption()
        {
            string file = Write("Startup.txt",
                "1=1:" + Insert("S1") + "\n\n1=2:" + Insert("S2") + "\n" +
                "Message.Show(\"启动完毕\")\nNoSuch.Call()\n");
            da.ExecSQL(Db, "insert SysOption (SysOptionID, Name, Caption, Value, BoolValue, CatalogID) values (1, 'StartAutoPrompt', '启动时加载启动项', 0, 0, 1)");
            Core.SysOption.LoadSysOption(Db);
            var init = new Core.Init();
            Assert.False(init.StartLoad(file));
            Assert.Equal(0L, Value("select count(*) from Product"));

            da.ExecSQL(Db, "update SysOption set BoolValue = 1");
            Core.SysOption.LoadSysOption(Db);
            Assert.False(init.StartLoad(file));   // false: one entry failed, the others ran
            Assert.Equal("S1", Value("select group_concat(ProductID) from Product"));
            Assert.Equal("启动完毕", Ui.Messages[0]);
            Assert.StartsWith("启动加载条目NoSuch.Call()出错", Ui.Messages[1]);
        }

        [Fact]
        public void AccountPeriodsAreLoadedAndDatesChecked()
        {
            foreach (DateTime end in new[] { new DateTime(2024, 1, 31), new DateTime(2024, 2, 29) })
                da.ExecSP(Db, "AccountTotal", "@EndDate,@Computer,@Operator", new object[] { end, Host, "张三" });
            da.ExecSQL(Db, "insert YearAccountDate (YearDate) values ('2023')");
            Core.Account.LoadAccountDate(Db);
            Assert.Equal(2, Core.Account.MonthAcc.Count);
            Assert.True(Core.Account.IsAcc(new DateTime(2024, 2, 15)));
            Assert.True(Core.Account.IsAcc(new DateTime(2024, 2, 29)));
            Assert.False(Core.Account.IsAcc(new DateTime(2024, 2, 29, 10, 0, 0)));
            Assert.False(Core.Account.IsAcc(new DateTime(2024, 3, 1)));
            Assert.True(Core.Account.IsYearAcc(new DateTime(2023, 12, 31)));
            Assert.False(Core.Account.IsYearAcc(new DateTime(2024, 1, 1)));
            Assert.ThrowsAny<Exception>(() => Core.Account.LoadAccountDate("NoSuchDataSet"));
            Assert.Equal(2, Core.Account.MonthAcc.Count);   // a failed load keeps the periods
        }

        [Fact]
        public void SessionSettingsComeFromTheDataSet()
        {
            da.ExecSQL(Db, "insert SysOption (SysOptionID, Name, Caption, Value, BoolValue, StringValue, CatalogID) values (2, 'Price', '单价小数位数', 3, 0, null, 2);" +
                "insert SysOption (SysOptionID, Name, Caption, Value, BoolValue, StringValue, CatalogID) values (1, 'StartAutoPrompt', '启动', 0, 1, 'yes', 1)");
            Core.SysOption.LoadSysOption(Db);
            Assert.Equal(3, Core.SysOption.GetOption(" price"));
            Assert.Equal(3, Core.SysOption.GetOption("单价小数位数"));
            Assert.Equal(-1, Core.SysOption.GetOption("Amount"));
            Assert.True(Core.SysOption.GetBoolOption("StartAutoPrompt"));
            Assert.Equal("yes", Core.SysOption.GetStringOption("startautoprompt"));
            Assert.Equal("#,0.000", Core.SysOption.GetFormat("Price"));
            Assert.Equal("#,0.00", Core.SysOption.GetFormat("Amount"));
            Assert.Equal("1,234.568", Core.SysOption.GetFormatValue("Price", 1234.5678m));
            Assert.Equal("x", Core.SysOption.GetFormatValue("Other", "x"));

            var init = new Core.Init();
            Assert.True(init.SetDefault(Db, "Currency", "select top 1 CurrencyID from Currency", "insert currency (CurrencyID, Name, rate) values(1, '人民币', 1)"));
            Assert.True(init.SetDefaultValue(Db, "Storehouse", "select top 1 StorehouseID from Storehouse where IsLocal=1", "insert Storehouse (StorehouseID, Code, Name, IsLocal) values('S01', '01', '仓库', 1)"));
            Assert.False(init.SetDefault(Db, "Depart", "select top 1 Class from Depart", null));
            Assert.Equal(1, Core.DefaultValue.GetDefault("Currency"));
            Assert.Equal("S01", Core.DefaultValue.GetDefault("Storehouse "));
            Assert.Null(Core.DefaultValue.GetDefault("Depart"));

            da.ExecSQL(Db, "insert Owner (OwnerID, Name) values ('O1', '示例商贸')");
            Core.Table.SetTableFieldValue("Owner", "Name");
            Assert.Equal("示例商贸", Core.Table.GetField("Owner", "Name"));

            da.ExecSQL(Db, "insert StorehouseBalance (StorehouseID, ProductID, BalQuantity, Location) values ('S01', 'P1', 5.5, 'A-01');" +
                "insert ProductBalance (ProductID, BalQuantity) values ('P1', 7)");
            Assert.Equal(5.5m, Core.Storehouse.GetBalQuantity(Host, "S01", "P1"));
            Assert.Equal(0m, Convert.ToDecimal(Core.Storehouse.GetBalQuantity(Host, "S01", "P9")));
            Assert.Equal(7m, Core.Storehouse.GetTotalBalQuantity(Host, "P1"));
            Assert.Equal("A-01", Core.Storehouse.GetLocation(Host, "S01", "P1"));

            Assert.NotEqual(Core.Sheet.GetTableID("Product"), Core.Sheet.GetTableID("Product"));
            Core.Domain.Name = "DBSRV";
            Assert.True(Core.Domain.IsLocal("DBSRV"));
            Assert.False(Core.Domain.IsLocal("dbsrv"));
        }

        [Fact]
        public void FunctionDefinitionsFollowFuncData()
        {
            File.Copy(Path.Combine(Bin, "FuncSchema.Xsd"), Path.Combine(dir, "FuncSchema.Xsd"));
            File.Copy(Path.Combine(Bin, "FuncData.Xml"), Path.Combine(dir, "FuncData.Xml"));
            Environment.CurrentDirectory = dir;
            var config = new Core.Config();
            Assert.True(config.ReadFuncDef(Db));
            Assert.Equal(2L, Value("select count(*) from Func"));
            Assert.Equal(5L, Value("select count(*) from SysOption"));
            Assert.Equal("系统维护", Value("select Caption from FuncCatalog where CatalogID = 1"));

            var file = new DataSet();
            file.ReadXmlSchema("FuncSchema.Xsd");
            file.ReadXml("FuncData.Xml");
            file.Tables["Func"].Rows.Add(3, "SetUser", "操作员", 1);
            file.Tables["Func"].Rows.Find(2)["Caption"] = "期末结转";
            file.Tables["SysOption"].Rows.Find(5).Delete();
            file.Tables["SysOption"].Rows.Find(4)["Value"] = DBNull.Value;   // a value left empty
            file.Tables["OptionCatalog"].Rows.Find(2)["Caption"] = "小数位数";
            file.WriteXml("FuncData.Xml");
            da.ExecSQL(Db, "update SysOption set Value = 4 where Name = 'Price'");
            Assert.True(config.ReadFuncDef(Db));
            Assert.Equal("操作员", Value("select Caption from Func where FunctionID = 3"));
            Assert.Equal("期末结转", Value("select Caption from Func where FunctionID = 2"));
            Assert.Equal(0L, Value("select count(*) from SysOption where SysOptionID = 5"));
            Assert.Equal(2, Value("select Value from SysOption where Name = 'Price'"));
            Assert.Equal(2, Value("select Value from SysOption where Name = 'Quantity'"));
            Assert.Equal("小数位数", Value("select Caption from OptionCatalog where CatalogID = 2"));
        }

        [Fact]
        public void ConfigFilesAreRestoredFromBakAndBackedUp()
        {
            Environment.CurrentDirectory = dir;
            string work = Path.Combine(dir, "Xml", "Sheet.xml"), bak = Path.Combine(dir, "Bak", "Xml", "Sheet.xml");
            Directory.CreateDirectory(Path.Combine(dir, "Xml"));
            File.WriteAllText(work, "<a/>");
            var config = new Core.Config();
            Assert.True(config.FileMainExist("Sheet.xml", "x"));
            Assert.Equal("<a/>", File.ReadAllText(bak));
            File.Delete(work);
            Assert.True(config.FileMainExist("Sheet.xml", "x"));
            Assert.Equal("<a/>", File.ReadAllText(work));
            File.WriteAllText(work, "<b/>");
            Assert.True(config.FileMainExist("Sheet.xml", "x"));
            Assert.Equal("<a/>", File.ReadAllText(bak));   // a readable backup is kept as it is
            Assert.False(config.FileMainExist("None.xml", "x"));
        }

        [Fact]
        public void FlowRunsTheSelectedActionsOfTheTarget()
        {
            var flow = new DataSet("GSPFlowControl");
            DataTable t = flow.Tables.Add("Flow");
            t.Columns.Add("ExecAfterAcc", typeof(bool));
            t.Columns.Add("Name");
            t.Columns.Add("Select", typeof(bool));
            t.Columns.Add("Condition");
            t.Columns.Add("Action");
            t.Rows.Add(false, "Save", true, "Me.Text = \"单据\"", Insert("F1"));
            t.Rows.Add(true, "Save", true, null, Insert("F2"));
            t.Rows.Add(false, "Other", true, null, Insert("F3"));
            t.Rows.Add(false, "Save", false, null, Insert("F4"));
            t.Rows.Add(false, "Save", true, "Me.Text = \"草稿\"", "false");
            t.Rows.Add(false, "Save", true, null, "null");   // an action with no value goes on to the next row
            t.Rows.Add(DBNull.Value, "Save", true, null, "Me.Text + \"!\"");
            string file = Path.Combine(dir, "Flow.xml");
            flow.WriteXml(file, XmlWriteMode.WriteSchema);
            var form = new PelreRen.XmlForm.XmlForm { Text = "单据" };
            var f = new Core.Flow();
            Assert.Equal("单据!", f.FlowControl(form, false, " Save ", file));
            Assert.Equal("F1", Value("select group_concat(ProductID) from Product"));
            Assert.Equal("单据!", f.FlowControl(form, true, "Save", file));
            Assert.Equal("F1,F2", Value("select group_concat(ProductID) from Product"));
            form.Text = "草稿";
            Assert.Equal(false, f.FlowControl(form, false, "Save", file));
            Assert.Null(f.FlowControl(form, false, "Save", Write("NoFlow.xml", "<Rules><Rule><A>1</A></Rule></Rules>")));
            Assert.Equal("GSPFlowControl.xml文件中不包含表Flow", Ui.Messages.Single());
        }

        [Fact]
        public void ScriptUtilitiesAreCalledFromExpressions()
        {
            Assert.Equal(2m, XFY.Parse("Math.Round(2.5)"));
            Assert.Equal(3m, XFY.Parse("String.Len(\"abc\")"));
            Assert.Equal("2024-05-04", XFY.Parse("DateTime.AddDays(\"2024-05-01\", 3)"));
            Assert.Equal(2m, XFY.Parse("{PelreRen.Net.Core}Math.Abs(-2)"));
            Assert.Equal("壹拾贰元叁角肆分整", XFY.Parse("String.ToRMB(12.34)"));
            Assert.Equal("/壹/贰/叁/肆", XFY.Parse("String.ToRMB(12.34, \"/\")"));
            Assert.Equal(12m, XFY.Parse("Other.iValue"));
            Assert.ThrowsAny<Exception>(() => XFY.Parse("Math.Sqrt(-1)"));
        }

        [Fact]
        public void ScriptUtilitiesFollowTheirRules()
        {
            Assert.Equal("零元伍角零分整", Core.String.ToRMB(new object[] { 0.5m }));
            Assert.Equal("负叁元零角零分整", Core.String.ToRMB(new object[] { -3 }));
            Assert.Equal("", Core.String.ToRMB(new object[] { "x" }));
            Assert.Equal(0m, Core.String.StrToNum("abc"));

            Assert.Equal("2024-05-02 02:00:30", Core.DateTime.Add("2024-05-01 00:00:00", "1;2;0;30"));
            Assert.Equal("01:00:00", Core.DateTime.AddHours("23:00:00", 2));
            Assert.Equal("-1;-2;0;0", Core.DateTime.SubtractDateTime("2024-05-01 00:00:00", "2024-05-02 02:00:00"));
            Assert.True(Core.DateTime.Compare("2024-1-5", "2024-01-05"));
            Assert.True(Core.DateTime.IsLeapYear("2024-03-01"));
            Assert.True(Core.DateTime.IsLeapYear("3/1/2024"));
            Assert.Throws<Exception>(() => Core.DateTime.Add("2024-05-01", "1;2"));
            Assert.Throws<Exception>(() => Core.DateTime.SubtractDateTime("2024-05-01", "12:00:00"));

            Assert.Equal(3m, Core.Math.LogBase(8, 2));
            Assert.Equal(12, Core.Convert.ConvertToValue(typeof(int), "12"));
            Assert.Equal("12", Core.Convert.ConvertToValue(typeof(string), (object)12));
            Assert.Equal(new DateTime(2024, 5, 1), Core.Convert.ConvertToValue(typeof(DateTime), (object)"2024-05-01"));
            Assert.Equal(0m, Core.Convert.NullToZero(DBNull.Value));

            var ds = new DataSet();
            DataTable t = ds.Tables.Add("T");
            t.Columns.Add("N", typeof(decimal));
            t.Columns.Add("S");
            t.Rows.Add(10m, "a");
            t.Rows.Add(DBNull.Value, "b");
            t.Rows.Add(20m, "c");
            t.Rows.InsertAt(t.NewRow(), 0);   // a first row with no values
            Assert.Equal(30m, Core.DataSet.Sum(ds, "T", "N"));
            Assert.Equal(15m, Core.DataSet.Avg(ds, "T", "N"));
            Assert.Equal(10m, Core.DataSet.Min(ds, "T", "N"));
            Assert.Equal(20m, Core.DataSet.Max(ds, "T", "N"));
            Assert.Throws<Exception>(() => Core.DataSet.Sum(ds, "T", "S"));
            Assert.Equal("c", Core.DataSet.Dlookup(ds, "T", "S", "N > 15"));
            Assert.Null(Core.DataSet.GetTableValue(ds, "T", "N", "S = 'b'"));
            Assert.Null(Core.DataSet.GetTableValue(ds, "T", "S", "N >>"));

            Assert.False(Core.Other.MaskNumber('5', typeof(decimal), "1.2"));
            Assert.True(Core.Other.MaskNumber('.', typeof(decimal), "1.2"));
            Assert.False(Core.Other.MaskNumber('-', typeof(decimal), "12"));
            Assert.False(Core.Other.MaskNumber('\b', typeof(int), "12"));
            Assert.False(Core.Other.MaskNumber('-', typeof(DateTime), "2024-05"));
            Assert.Equal("第一行", Core.Other.GetTxtString(Write("Branch.txt", "\n  第一行 \n第二行")));

            var copy = new ArrayList { 9 };
            Core.Collection.ArrayListCopy(copy, new ArrayList { 1, 2 });
            Assert.Equal(new object[] { 1, 2 }, copy.ToArray());
            var sorted = new SortedList { { "z", 0 } };
            Core.Collection.SortedListCopy(sorted, new SortedList { { "b", 2 }, { "a", 1 } });
            Assert.Equal(new object[] { "a", "b" }, sorted.Keys.Cast<object>().ToArray());

            Core.Message.Show("你好");
            Assert.Equal("你好", Ui.Messages.Single());
            using (var w = new Core.Wait())
            {
                w.Show();
                w.ShowText = "正在清除数据";
                Assert.Equal("正在清除数据", w.ShowText);
            }
        }

        [Fact]
        public void HostNameIsReadFromTheRemotingConfig()
        {
            const string cfg = "<configuration><system.runtime.remoting><application name=\"Velvotec\"><client>" +
                "<wellknown type=\"PelreRen.DataAccess.User,PelreRen.DAL\" url=\"tcp://OTHER:9999/User\" />" +
                "<wellknown type=\"PelreRen.DataAccess.DataAccess,PelreRen.DAL\" url=\"{0}\" />" +
                "</client></application></system.runtime.remoting></configuration>";
            var ws = new Core.WindowsService();
            Assert.Equal("DBSRV", ws.GetHostName(Write("WebServeice.config", string.Format(cfg, "tcp://DBSRV:9999/DataAccess"))));
            Assert.Null(ws.GetHostName(Write("Bad.config", string.Format(cfg, "tcp://DBSRV:9999:1/DataAccess"))));
            Assert.Null(ws.GetHostName(" "));
            Assert.Equal(new[] { "配置文件" + Path.Combine(dir, "Bad.config") + "格式不正确，请与系统管理员联系", "配置文件名为空" }, Ui.Messages.ToArray());
        }

        [Fact]
        public void AccountIsReadFromAFileOrTheAppSettings()
        {
            Assert.True(Core.User.ReadWebAccount(Write("Account.txt", "\n  Shop , 总店 , x\n")));
            Assert.Equal("Shop", Core.User.DataBaseName);
            Assert.Equal("总店", Core.User.DataBaseRemark);
            Assert.False(Core.User.ReadWebAccount(Write("Blank.txt", " \n")));
            Assert.Equal("Velvotec", Core.User.DataBaseName);
            Core.User.ReadWebAccount();
            Assert.Equal("CoreWeb", Core.User.DataBaseName);
            Assert.Equal("网上账套", Core.User.DataBaseRemark);
        }
    }
}
