/*
 * Tests the Forms, Data and report helpers against a data set that FormsDb builds once per class
 * from the schema script. xUnit creates a new FormsTests for each test, and its constructor points
 * Core's static User.DataBaseName at that set. It also resets the single WY_MIS_SystemInfo row
 * that the goods-number rule reads. Sql and Value run statements and read one field through the
 * Data layer, while Rows reads a table through a CommonInterface that it closes. The grid and
 * control tests show a real Form and pump messages before reading the views.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetYiw.Usl.Core;
using NetYiw.Win.FastGrid;
using NetYiw.Win.FastGrid.Views.Grid;
using PelreRen.Net.Data;
using PelreRen.Net.Forms;
using Velvotec.Net.Office.RPT;
using Xunit;

namespace Tests
{
    // A data set of the schema script for the Forms and report classes, signed in through Core's session.
    public class FormsDb : IDisposable
    {
        public const string Db = "FormsTest";
        static readonly string DbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata", Db + ".db");

        public FormsDb()
        {
            if (File.Exists(DbFile)) File.Delete(DbFile);
            var da = new PelreRen.DataAccess.DataAccess();
            da.ExecSQL("master", "create database " + Db);
            // Unlike the data-layer fixture, this one asserts neither create database nor the
            // script, and it does not register the set in a data-set list.
            da.ExecSQL(Db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Velvotec.sql")));
        }

        public void Dispose() { File.Delete(DbFile); }
    }

    public class FormsTests : IClassFixture<FormsDb>
    {
        public FormsTests(FormsDb db)
        {
            PelreRen.Net.Core.User.DataBaseName = FormsDb.Db;
            // GoodsCodeRuleAndSearchFilter rewrites this row to ABC. Because each test gets a new
            // instance, this reset gives every test the same starting row.
            Sql("delete from WY_MIS_SystemInfo; insert WY_MIS_SystemInfo (Rowid) values ('AB+8')");
        }

        static void Sql(string sql) { new ManageData().SqlExeTables(sql); }
        /// <summary>
        /// getSngRecordString returns the first row's fields as strings, and [0] takes the first
        /// column, so counts come back as text such as "1".
        /// </summary>
        static string Value(string sql) { return ConfigDatabase.getSngRecordString(sql)[0]; }

        [Fact]
        public void MoneyInWords()
        {
            // Several rules show in the Chinese amounts. Skipped digits inside the number write 零
            // once (1005.30), and 整 ends an amount that has no 分. A zero 角 before 分 also writes 零
            // (1005.07).
            Assert.Equal("贰角玖分", comClass.moneyConvertToCn(0.29));
            Assert.Equal("壹元壹角伍分", comClass.moneyConvertToCn(1.15));
            Assert.Equal("壹仟零伍元叁角整", comClass.moneyConvertToCn(1005.30));
            Assert.Equal("壹佰贰拾叁亿肆仟伍佰陆拾柒万捌仟玖佰零壹元整", comClass.moneyConvertToCn(12345678901));
            Assert.Equal("壹亿壹仟万元整", comClass.moneyConvertToCn(110000000));
            Assert.Equal("壹拾贰亿叁仟肆佰伍拾万元整", comClass.moneyConvertToCn(1234500000));
            Assert.Equal("壹拾贰亿叁仟肆佰伍拾万壹仟贰佰叁拾肆元整", comClass.moneyConvertToCn(1234501234));
            Assert.Equal("壹仟零伍元零柒分", comClass.moneyConvertToCn(1005.07));
            // DaXieMoney with false ends without 整. The English form ends with a space and has two
            // spaces after HUNDRED when tens or units follow.
            Assert.Equal("壹拾贰元伍角", new comClass().DaXieMoney(12.5, false));
            Assert.Equal("TEN ONLY ", comClass.moneyConvertToEn(10));
            Assert.Equal("ONE HUNDRED  TEN ONLY ", comClass.moneyConvertToEn(110));
            Assert.Equal("TEN MILLION TEN THOUSAND TEN ONLY ", comClass.moneyConvertToEn(10010010));
            Assert.Equal("FORTY AND TWENTY NINE CENTS ", comClass.moneyConvertToEn(40.29));
            Assert.Equal("TWELVE BILLION THREE HUNDRED FORTY FIVE MILLION SIX HUNDRED SEVENTY EIGHT THOUSAND NINE HUNDRED  ONE ONLY ",
                comClass.moneyConvertToEn(12345678901));
        }

        [Fact]
        public void GoodsCodeRuleAndSearchFilter()
        {
            // With Rowid AB+8 the prefix comes back as AB. A goods number passes isNumbers at
            // length 10, given as the integer 10 or as a 10-character string, and 9 characters
            // fail.
            Assert.Equal("AB", comClass.GetNumbers(true));
            Assert.True(comClass.isNumbers(10) && comClass.isNumbers("AB12345678") && !comClass.isNumbers("AB1234567"));
            // splitStrNum cuts the digits into groups of 8, puts AB before each group and ends
            // each with "','" for an in-list, so 16 digits give two numbers.
            Assert.Equal("AB12345678','AB87654321','", Common.splitStrNum("1234567887654321"));
            Sql("insert WI_TMS_BillList (ClientNums, Number) values ('C1', 'AB00000001')");
            // The items of GoodsSearch's OptionGoods: 0 goods number … 4 remark.
            Assert.Equal(" and Number in ('AB12345678','AB87654321','')", comClass.GetNumbers("ab12345678ab87654321", "0", ""));
            Assert.Equal("1=1 and WareID in ('W1','W2')", comClass.GetNumbers("w1\r\nw2", "1", "1=1"));
            // Option 2 looks client codes up in WI_TMS_BillList: C1 finds the row inserted above,
            // and C9 finds nothing.
            Assert.Equal(" and Number in ('AB00000001','')", comClass.GetNumbers("C1,C9", "2", ""));
            // Option 3 splits on spaces and ANDs the words on CnName. Option 4 splits on commas,
            // uppercases the words and ORs them on Explain.
            Assert.Equal(" and (CnName like '%红%' and CnName like '%杯%')", comClass.GetNumbers("红 杯", "3", ""));
            Assert.Equal(" and (Explain like '%A%' or Explain like '%B%')", comClass.GetNumbers("a,b", "4", ""));
            Sql("update WY_MIS_SystemInfo set Rowid = 'ABC'");
            Assert.True(comClass.isNumbers(9));
            // With Rowid ABC the valid length is 9 and the groups hold 6 digits. The digit count
            // is the length minus the prefix length: 10 - 2 = 8 before, 9 - 3 = 6 now.
            Assert.Equal("ABC123456','", Common.splitStrNum("123456"));
            Assert.True(comClass.isNumberic("0123") && !comClass.isNumberic("1.5") && comClass.HasChinese("a杯") && !comClass.HasChinese("cup"));
            // isNumberic accepts digits only, so a decimal point fails. FormatEnTime writes the
            // month name, the zero-padded day and the year, joined by commas.
            Assert.Equal("March,05,2024", comClass.FormatEnTime("2024-03-05"));
        }

        /// <summary>
        /// The grid goes onto a shown form, and DoEvents lets the view build its rows from the
        /// table before the caller reads it. The caller disposes the form.
        /// </summary>
        static GridView Grid(Form f, DataTable t)
        {
            var view = new GridView();
            var grid = new GridControl { MainView = view, Dock = DockStyle.Fill, DataSource = t };
            f.Controls.Add(grid);
            f.Show();
            Application.DoEvents();
            return view;
        }

        [Fact]
        public void CheckedGridRowsAreLoggedAndNumbersJoined()
        {
            var t = new DataTable();
            t.Columns.Add("CheckMarkSelection", typeof(bool));
            t.Columns.Add("Number");
            t.Rows.Add(true, "A1");
            t.Rows.Add(false, "B2");
            t.Rows.Add(true, "C3");
            using (var f = new Form())
            {
                GridView view = Grid(f, t);
                // Rows whose CheckMarkSelection is true get logged: one OperateLog row per checked
                // number, A1 and C3, with the given user and operation. Afterwards the view has no
                // selected rows.
                Assert.True(comClass.SeleteGridID(view, "调拨打印", "打印", "Number", "admin"));
                Assert.Equal("NULLA1B2C3", Common.getGoodsNum(view));
                Assert.Equal(0, view.SelectedRowsCount);
            }
            // This read runs after the form is disposed. Ordering by AutoID keeps the insert
            // order, so row 1 is C3.
            DataTable log = Rows("select OpUser, Module, OpType, OpText from OperateLog where Module = '调拨打印' order by AutoID");
            Assert.Equal(new[] { "单据编号:A1,操作员:admin", "单据编号:C3,操作员:admin" }, log.Rows.Cast<DataRow>().Select(r => (string)r["OpText"]));
            Assert.Equal("admin|打印", log.Rows[1]["OpUser"] + "|" + log.Rows[1]["OpType"]);
        }

        // Rows through an open CommonInterface, as ManageRight reads them.
        static DataTable Rows(string sql)
        {
            // Opens a connection of the default kind on the configured connection string, and the
            // finally closes it even when the query throws.
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try { return ci.ExeForDtl(sql); } finally { ci.Close(); }
        }

        [Fact]
        public void CommonHelpers()
        {
            Sql("insert WI_TMS_BillList (ClientNums, Number) values ('K7', 'AB00000007'); insert WI_TMS_BillList (ClientNums, Number) values ('K7', 'AB00000008')");
            // Client codes between commas are looked up in WI_TMS_BillList. For the two K7 rows
            // the result is AB00000008',' and K0 adds nothing.
            Assert.Equal("AB00000008','", Common.getGoodsNum(",K7,K0,"));
            Assert.Equal("", Common.getWorkFanyi("你好", "zh|en"));
            string shown = null;
            Ui.When<Form>(f => { shown = f.Text; f.DialogResult = DialogResult.Cancel; });
            // When the dialog is cancelled, openFileDialog returns an empty string. The caption
            // recorded from the shown form is Excel文件.
            Assert.Equal("", Common.openFileDialog("xls"));
            Assert.Equal("Excel文件", shown);
            // The config files SelectHost writes, under the "disk" of the setting DiskCode (below the test output).
            string cwd = Environment.CurrentDirectory;
            // CurrentDirectory moves to the output folder for this block. The finally block
            // deletes the disk folder with everything written under it and then puts the directory
            // back.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                string dir = Path.Combine(PelreRen.Net.Core.Base.GetDiskCode, "Program Files", "PelreRen.Mis", "Config") + "/";
                Directory.CreateDirectory(dir);
                // The client's wellknown URL in this file is where GetComputerName finds the host
                // it returns in Native mode.
                File.WriteAllText(dir + "WebServeice.config", "<configuration><system.runtime.remoting><application><client>"
                    + "<wellknown url=\"tcp://127.0.0.1:9999/DataAccess\" /></client></application></system.runtime.remoting></configuration>");
                // The mode file is named after the running process, so it is the one read for the
                // test host.
                string mode = dir + Process.GetCurrentProcess().ProcessName + ".xml";
                File.WriteAllText(mode, "<Config><AccessMode>Native</AccessMode></Config>");
                Assert.Equal("127.0.0.1", new Common().GetComputerName());
                File.WriteAllText(mode, "<Config><AccessMode>SERVER2</AccessMode></Config>");
                // When AccessMode is not Native, GetComputerName returns the AccessMode text
                // itself.
                Assert.Equal("SERVER2", new Common().GetComputerName());
            }
            finally
            {
                Directory.Delete(PelreRen.Net.Core.Base.GetDiskCode, true);
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void PermissionEntryIsInsertedThenUpdated()
        {
            // ActionInfo holds an apostrophe, which has to come back intact after both saves.
            var right = new RightClass { SortID = 1, ParentID = 0, ModuleID = 3, Chinese = "报价单", English = "Quote", Program = "Quote.exe", Viewmode = "1", ActionInfo = "O'Neil" };
            Assert.True(ManageRight.Save(right));
            right.Chinese = "报价单据";
            // The second Save with the same Program updates the entry instead of inserting one, so
            // a single AdminAction row remains with the new caption.
            Assert.True(ManageRight.Save(right));
            Assert.Equal("1", Value("select count(*) from AdminAction where [Program] = 'Quote.exe'"));
            Assert.Equal(new[] { "报价单据", "O'Neil" }, ConfigDatabase.getSngRecordString("select Chinese, ActionInfo from AdminAction"));
        }

        [Fact]
        public void SchemaHelpers()
        {
            var m = new ManageData();
            // CreateTables, AddDataField and CreateDataView take the column list, the type or the
            // select text as raw SQL fragments.
            m.CreateTables("T_Sample", "ID int, Name varchar(20)");
            m.AddDataField("T_Sample", "Note", "varchar(50)");
            m.CreateDataView("V_Sample", "select ID, Note from T_Sample");
            m.SqlExeTables("insert T_Sample (ID, Name, Note) values (1, 'a', 'n1')");
            Assert.Equal("n1", Value("select Note from V_Sample where ID = 1"));
            // Creating V_Sample again replaces the view, so Note now reads from Name.
            m.CreateDataView("V_Sample", "select ID, Name as Note from T_Sample");
            Assert.Equal("a", Value("select Note from V_Sample where ID = 1"));
            m.SqlExeTables("insert T_Sample (ID, Name) values (2, 'b')");
            // MendDataType changes the declared type of Name, keeps both rows and leaves V_Sample
            // readable.
            m.MendDataType("T_Sample", "Name varchar(50)");
            Assert.Equal("varchar(50)", Value("select type from pragma_table_info('T_Sample') where name = 'Name'"));
            Assert.Equal("a", Value("select Note from V_Sample where ID = 1"));
            Assert.Equal("2", Value("select count(*) from T_Sample"));

            m.SqlExeTables("insert OperateLog (OpText) values ('x'); insert OperateLog (OpText) values ('y')");
            string before = Value("select count(*) from OperateLog");
            // On OperateLog the type change keeps the row count, and the insert of z shows that
            // OpTime still gets a default value.
            m.MendDataType("OperateLog", "OpText varchar(1000)");
            Assert.Equal("varchar(1000)", Value("select type from pragma_table_info('OperateLog') where name = 'OpText'"));
            Assert.Equal(before, Value("select count(*) from OperateLog"));
            m.SqlExeTables("insert OperateLog (OpText) values ('z')");
            Assert.NotEqual("", Value("select OpTime from OperateLog where OpText = 'z'"));
            // Adding not null to Module leaves notnull at 0. before was counted before z was
            // inserted, so the count minus 1 equals it.
            m.MendDataType("OperateLog", "Module varchar(50) not null");
            Assert.Equal(before, Value("select count(*) - 1 from OperateLog"));
            Assert.Equal("0", Value("select [notnull] from pragma_table_info('OperateLog') where name = 'Module'"));
        }

        [Fact]
        public void GoodsSearchShowsItsTabsFieldsAndGrids()
        {
            // The form size gives the control room to lay out, and DoEvents lets it build its tabs
            // and grids before they are read.
            using (var f = new Form { Width = 420, Height = 720 })
            {
                var gs = new GoodsSearch { Dock = DockStyle.Fill };
                f.Controls.Add(gs);
                f.Show();
                Application.DoEvents();
                var tabs = Ui.Field<PelreRen.Net.ToolKit.TabControl>(gs, "tabControl2");
                Assert.Equal(new[] { "高级搜索", "商品信息", "相关历史" }, tabs.Tabs.Select(t => t.Text));
                Assert.Equal(5, Ui.Field<NetYiw.Win.FastEditors.RadioGroup>(gs, "OptionGoods").Properties.Items.Count);
                Assert.Equal("列表搜索(&A)", gs.TextSearch.Text);
                Assert.True(gs.TextSearch.Visible);
                Assert.Equal(new[] { 5, 4, 4, 6 }, new[] { gs.SearchGrid2, gs.SearchGrid3, gs.SearchGrid4, gs.SearchGrid5 }
                    .Select(g => ((GridView)g.MainView).Columns.Count(c => c.Visible)));
            }
        }

        [Fact]
        public void BarcodeReportLayoutAndFirstSteps()
        {
            // A layout built with no arguments lets the test check page width, band count and
            // barcode symbology without touching data.
            var layout = new BarCodePt1();
            Assert.Equal(155, layout.PageWidth);
            Assert.Equal(4, layout.Bands.Count);
            Assert.IsType<NetYiw.Win.FastPrinting.BarCode.EAN128Generator>(Ui.Field<NetYiw.Win.FastReports.UI.XRBarCode>(layout, "xrBarCode1").Symbology);
            Sql("insert WY_MIS_Register (ItemType, English, ItemValue) values ('p', '2', 'ABCDEFGHIJ')");
            Sql("insert WI_TMS_Goods (Number, Price1) values ('AB12345678', 12.5); insert WI_TMS_Goods (Number, Price1) values ('AB87654321', 3.333)");
            PelreRen.Net.Core.User.Code = "00001";
            // The report data then comes through System.Data.SqlClient, which needs a real SQL Server.
            using (var wait = new WaitDialogForm())
                Assert.ThrowsAny<System.Data.SqlClient.SqlException>(() => new BarCodePt1(wait, "1234567887654321", 0));
            Assert.Equal("CF.AA", Value("select MarkID from WI_TMS_Goods where Number = 'AB12345678'"));
            Assert.Equal("G.GH", Value("select MarkID from WI_TMS_Goods where Number = 'AB87654321'"));
        }
    }
}
