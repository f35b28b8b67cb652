/*
 * Evaluates script expressions against a live XmlForm whose main table Goods holds Pen (Qty 3) and
 * Ink (Qty 5), with a text box bound to Name and a parent form holding a label. The constructor
 * links and shows both forms, and Dispose closes them. Each test calls Parse, ItemParse,
 * ToSheetParse, DataColumnExpressionParse or RegexSql with the form as context and checks the
 * value. Numbers come back as decimal, and Cols and bound controls read the current row, which
 * stays the first row, Pen.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using PelreRen.XmlForm;
using Xunit;

namespace Tests
{
    // J3, J4: expressions bound to a real XmlForm with a DataSet bound to its controls.
    public class ScriptFormTests : IDisposable
    {
        /// <summary>
        /// form is the context of every expression; parent is what Parent reaches from it.
        /// </summary>
        readonly XmlForm form = new XmlForm();
        readonly XmlForm parent = new XmlForm();

        public ScriptFormTests()
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("Goods");
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Qty", typeof(decimal));
            t.Rows.Add("Pen", 3m);
            t.Rows.Add("Ink", 5m);
            form.Name = "GoodsForm";
            form.Text = "Goods";
            form.DataSet = ds;
            form.MainTableName = "Goods";
            var box = new TextBox { Name = "txtName" };
            // Binds through the DataSet with the member Goods.Name, so the box shows the current
            // row's Name, Pen.
            box.DataBindings.Add("Text", ds, "Goods.Name");
            form.Controls.Add(box);
            var bs = new BindingSource(ds, "Goods");
            form.BindingSourceCollection.Add(bs);
            parent.BindingSourceCollection.Add(new BindingSource(ds, "Goods"));
            parent.Name = "ParentForm";
            parent.Text = "Parent";
            parent.DataSet = ds;
            parent.MainTableName = "Goods";
            parent.Controls.Add(new Label { Name = "lblTitle", Text = "Title" });
            // Makes parent the form that Parent expressions reach from form.
            form.ParentSheet = parent;
            // Both forms are shown, so the binding has filled the text box and the forms are open
            // when looked up by name.
            form.Show();
            parent.Show();
        }

        public void Dispose()
        {
            form.Close();
            parent.Close();
        }

        [Fact]
        public void FormBoundExpressionsReadTheFormItsDataAndItsParent()
        {
            Assert.Same(form, XmlFormYaccClass.Parse("Me", form));
            Assert.Same(form.DataSet, XmlFormYaccClass.Parse("DataSet", form));
            Assert.Equal("Goods", XmlFormYaccClass.Parse("Me.Text", form));
            // Width is an int, but script numbers are decimal, hence the cast.
            Assert.Equal((decimal)-form.Width, XmlFormYaccClass.Parse("-Me.Width", form));
            form.DataSet.Tables.Add("GoodsLine");
            // An empty GoodsLine binding is put first in the collection, yet Count still gives 2:
            // Count and Cols follow the main table Goods, not the first binding.
            form.BindingSourceCollection.Insert(0, new BindingSource(form.DataSet, "GoodsLine"));
            Assert.Equal(2m, XmlFormYaccClass.Parse("Count", form));
            Assert.Equal("Pen", XmlFormYaccClass.Parse("Cols[\"Name\"]", form));
            // Qty of the current row Pen is 3; times 2 gives 6.
            Assert.Equal(6m, XmlFormYaccClass.Parse("Cols['Qty'] * 2", form));
            // ! reaches a control of the form by its name.
            Assert.Equal("Pen", XmlFormYaccClass.Parse("!txtName.Text", form));
            Assert.IsType<TextBox>(XmlFormYaccClass.Parse("!txtName", form));
            Assert.Equal("Parent", XmlFormYaccClass.Parse("Parent.Text", form));
            Assert.Equal("Title", XmlFormYaccClass.Parse("Parent!lblTitle.Text", form));
            Assert.Equal(2m, XmlFormYaccClass.Parse("Parent.Count", form));
            Assert.Equal("Goods", XmlFormYaccClass.Parse("Forms[\"GoodsForm\"].Text", form));
            Assert.Equal("Pen", XmlFormYaccClass.Parse("Forms[\"GoodsForm\"]!txtName.Text", form));
            Assert.Equal(2m, XmlFormYaccClass.Parse("Forms[\"GoodsForm\"].Count", form));
            // 3 from Pen's Qty plus 2.
            Assert.Equal(5m, XmlFormYaccClass.Parse("Forms['GoodsForm'].Cols['Qty'] + 2", form));
        }

        [Fact]
        public void GetAndSetPropertyReachAControlOfANamedForm()
        {
            // Sets the Text of txtName on the form named GoodsForm; GetProperty then reads it
            // back.
            XmlFormYaccClass.Parse("SetProperty(\"GoodsForm\", \"txtName\", \"Text\", \"Cap\")", form);
            Assert.Equal("Cap", form.Controls["txtName"].Text);
            Assert.Equal("Cap", XmlFormYaccClass.Parse("GetProperty(\"GoodsForm\", \"txtName\", \"Text\")", form));
        }

        [Fact]
        public void AMissingControlGivesNullAndAnUnknownFormMethodThrows()
        {
            Assert.Null(XmlFormYaccClass.Parse("!nothing", form));
            // Assert.Throws requires exactly Exception, not a subtype.
            Assert.Throws<Exception>(() => XmlFormYaccClass.Parse("NoSuchMethod(1)", form));
        }

        [Fact]
        public void ColumnExpressionsReadTheRowAndTheOtherExpressions()
        {
            DataRow row = form.DataSet.Tables["Goods"].Rows[1];
            // @ reads the given row: Ink has Qty 5, so the result is 10.
            Assert.Equal(10m, XmlFormYaccClass.ItemParse("@Qty * 2", form, row));
            Assert.Equal(5m, XmlFormYaccClass.ItemParse("5", form, row));
            Assert.Equal(4m, XmlFormYaccClass.ToSheetParse("4", form, row, row));
            // With Pen as the first row and Ink as the second, @Name gives Ink and #Name gives
            // Pen.
            Assert.Equal("Ink/Pen", XmlFormYaccClass.ToSheetParse("@Name + \"/\" + #Name", form, form.DataSet.Tables["Goods"].Rows[0], row));
            // Without a row, @ is an error.
            Assert.Throws<Exception>(() => XmlFormYaccClass.Parse("@Qty", form));

            var exprs = new ArrayList { new DataColumnExpression("Total", "@Qty * 10") };
            var args = new DataColumnChangeEventArgs(row, row.Table.Columns["Qty"], 7m);
            var tree = new ArrayList();
            // Total is computed from its own expression using the row's stored Qty of 5, not the
            // proposed 7: 5 * 10 = 50, plus 1 gives 51. tree records Total as visited.
            Assert.Equal(51m, XmlFormYaccClass.DataColumnExpressionParse("@Total + 1", form, "Qty", args, exprs, tree));
            Assert.True(tree.Contains("Total"));
        }

        [Fact]
        public void RegexSqlFillsPlaceholdersFallsBackAndDropsEmptyBlocks()
        {
            // Braces mark an optional block and brackets an expression inside it; here
            // Cols["Name"] gives Pen.
            Assert.Equal("select * from Goods where 1=1 and Name='Pen'",
                XmlFormYaccClass.RegexSql("select * from Goods where 1=1 {and Name='[Cols[\"Name\"]]'}", form));
            Assert.Equal("where Qty>3", XmlFormYaccClass.RegexSql("where Qty>{[1+2]}", null));
            Assert.Equal("where Name like '%'", XmlFormYaccClass.RegexSql("where Name like '{['%'|\"全部\"]}'", null));
            // A block whose expression gives null, or the text "all", is dropped together with its
            // surrounding text.
            Assert.Equal("where 1=1 ", XmlFormYaccClass.RegexSql("where 1=1 {and Name='[null]'}", null));
            Assert.Equal("where 1=1 ", XmlFormYaccClass.RegexSql("where 1=1 {and Name='[\"all\"]'}", null));
            // A single quote in the value is doubled for SQL.
            Assert.Equal("where a='O''Neil'", XmlFormYaccClass.RegexSql("where a='{[\"O'Neil\"]}'", null));
            Assert.Equal("where 1=1 and Qty between 1 and 5", XmlFormYaccClass.RegexSql("where 1=1 {and Qty between [1] and [2+3]}", null));
            // One null placeholder drops the whole block, even when another placeholder in it has
            // a value.
            Assert.Equal("where 1=1 ", XmlFormYaccClass.RegexSql("where 1=1 {and a=[1] and b='[null]'}", null));
        }
    }
}
