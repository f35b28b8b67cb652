/*
 * Tests the reflection helpers of XmlComponent and the text conversions of Convert. Each test
 * calls the static helpers directly on fresh WinForms objects, temporary files or the small nested
 * fixtures, and checks the results. The sheet definition test clears the static SheetsDefList
 * first, so its return codes do not depend on earlier tests. The conversion test switches the
 * thread's culture and restores it in a finally block.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using XC = PelreRen.XmlComponent.XmlComponent;
using XConvert = PelreRen.XmlComponent.Convert;

namespace Tests
{
    // J5, J6: components by reflection, the component schema, sheet definitions and conversions.
    public class XmlComponentTests
    {
        /// <summary>
        /// A form whose methods are found by name. AddEvent hooks the private OnButtonClick, and
        /// InvokeMethod calls Greet.
        /// </summary>
        class HostForm : PelreRen.XmlForm.XmlForm
        {
            public int Clicks;
            void OnButtonClick(object sender, EventArgs e) { Clicks++; }
            /// <summary>
            /// With the arguments "Ann", 1, 2, the test expects the two extra arguments to reach
            /// rest, giving "hi Ann2".
            /// </summary>
            public string Greet(string who, object[] rest) { return "hi " + who + rest.Length; }
        }

        /// <summary>
        /// Gives SetProperty a property of type ArrayList, whose value is written as serialized
        /// text.
        /// </summary>
        class Holder { public ArrayList Bag { get; set; } = new ArrayList(); }

        class Sheet : PelreRen.XmlComponent.SheetDef
        {
            public override string SheetType { get; set; }
            public override string OpenMode { get; set; }
            public override string SheetName { get; set; }
            public override string Caption { get; set; }
            public override string XmlName { get; set; }
            public override string XsdName { get; set; }
            /// <summary>
            /// The file names are derived from the name: for example, "Order" gives Order.xml and
            /// Order.xsd.
            /// </summary>
            public Sheet(string name, string caption) { SheetType = "T"; OpenMode = "Edit"; SheetName = name; Caption = caption; XmlName = name + ".xml"; XsdName = name + ".xsd"; }
        }

        [Fact]
        public void PropertiesAreReadAndSetThroughPathsEnumsFontsAndListItems()
        {
            var label = new Label { Text = "a", Font = new Font("Arial", 9f) };
            // A dotted path walks through the Font property to its Size.
            Assert.Equal(9f, XC.GetPropertyValue(label, "Font.Size"));
            Assert.True(XC.SetProperty(label, "Text", "Hello"));
            Assert.True(XC.SetProperty(label, "Dock", "Fill"));
            Assert.True(XC.SetProperty(label, "Width", "120"));
            // With the third and sixth fields true, the style expected is Bold | Underline.
            Assert.True(XC.SetProperty(label, "Font", "Arial,12,true,false,false,true"));
            Assert.Equal("Hello", label.Text);
            Assert.Equal(DockStyle.Fill, label.Dock);
            Assert.Equal(120, label.Width);
            Assert.Equal(12f, label.Font.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Underline, label.Font.Style);
            // DBNull still counts as success but leaves Text as it was.
            Assert.True(XC.SetProperty(label, "Text", DBNull.Value));
            Assert.Equal("Hello", label.Text);
            Assert.True(XC.SetProperty(label, "BackColor", "Red"));
            // Colors are compared by ARGB, since Color equality also compares whether a color is
            // named.
            Assert.Equal(Color.Red.ToArgb(), label.BackColor.ToArgb());

            var combo = new ComboBox();
            using (var f = new Form()) {
                f.Controls.Add(combo);
                // Items are separated by ";", each as text and value. Index 1 therefore gives the
                // value "2".
                Assert.True(XC.SetProperty(combo, "Items", "One,1;Two,2"));
                // The combo sits on a shown form, which gives it the binding context that
                // SelectedValue depends on.
                f.Show();
                combo.SelectedIndex = 1;
                Assert.Equal("2", combo.SelectedValue);
            }
            Assert.True(XC.SetProperty(new ListBox(), "Items", "a;b"));
            // An unknown property and a value that fails to parse are both expected to throw
            // exactly Exception.
            Assert.Throws<Exception>(() => XC.SetProperty(label, "NoSuchProperty", "x"));
            Assert.Throws<Exception>(() => XC.SetProperty(label, "Width", "wide"));

            // Serialized property values load only as the property's own type.
            var holder = new Holder();
            // odd serializes a list holding a Hashtable, which the test expects to be refused when
            // loaded into Bag.
            string bag = XConvert.ConvertToString(new ArrayList { "a", 1 }), odd = XConvert.ConvertToString(new ArrayList { new Hashtable() });
            Assert.True(XC.SetProperty(holder, "Bag", bag));
            Assert.Equal(new ArrayList { "a", 1 }, holder.Bag);
            Assert.ThrowsAny<Exception>(() => XC.SetProperty(holder, "Bag", odd));
            PropertyDescriptor prop = TypeDescriptor.GetProperties(holder)["Bag"];
            var attr = new System.Xml.XmlDocument().CreateAttribute("Bag");
            attr.Value = bag;
            // The attribute form reads the same serialized text and is expected to throw on odd,
            // like SetProperty.
            Assert.Equal(2, ((ArrayList)XC.GetPropertyValue(holder, prop, attr)).Count);
            attr.Value = odd;
            Assert.ThrowsAny<Exception>(() => XC.GetPropertyValue(holder, prop, attr));
            var errors = new ArrayList();
            // ReadBinary records the failure in errors instead of throwing, and Bag keeps its two
            // earlier items.
            XC.ReadBinary(attr, prop, holder, errors);
            Assert.Single(errors);
            Assert.Equal(2, holder.Bag.Count);
        }

        [Fact]
        public void TypesAssembliesAndMethodsAreFoundByName()
        {
            Assert.Equal(typeof(Button), XC.GetType("System.Windows.Forms.Button, System.Windows.Forms"));
            Assert.Equal(typeof(Button), XC.GetType(new[] { typeof(Label), typeof(Button) }, "System.Windows.Forms.Button"));
            Assert.Same(typeof(Button).Assembly, XC.GetAssembly("System.Windows.Forms"));
            // The braces name the assembly and the rest is the qualified name. GetLastName and
            // GetPrefixName split at the last dot.
            Assert.Equal("My.Dll", XC.GetAssemblyName("{My.Dll}Cls.Method"));
            Assert.Equal("Cls.Method", XC.GetQualified("{My.Dll}Cls.Method"));
            Assert.Equal("Method", XC.GetLastName("A.Cls.Method"));
            Assert.Equal("A.Cls", XC.GetPrefixName("A.Cls.Method"));

            var host = new HostForm();
            Assert.Equal("hi Ann2", XC.InvokeMethod(typeof(HostForm), host, "Greet", new object[] { "Ann", 1, 2 }));
            Assert.Throws<Exception>(() => XC.InvokeMethod(typeof(HostForm), host, "Missing", new object[0]));
        }

        [Fact]
        public void EventsAreHookedToFormMethodsAndRemoved()
        {
            var host = new HostForm();
            var button = new Button();
            Delegate d = XC.AddEvent(button, "Click", "OnButtonClick", host);
            button.PerformClick();
            Assert.Equal(1, host.Clicks);
            Assert.True(XC.RemoveEvent(button, "Click", d));
            button.PerformClick();
            Assert.Equal(1, host.Clicks);
            // The overload taking a delegate accepts the name OnClick and still hooks Click, as
            // the count rising to 2 shows.
            Assert.True(XC.AddEvent(button, "OnClick", d));
            button.PerformClick();
            Assert.Equal(2, host.Clicks);
            // A method the form lacks is expected to throw exactly Exception.
            Assert.Throws<Exception>(() => XC.AddEvent(button, "Click", "NotThere", host));
        }

        [Fact]
        public void TheComponentSchemaIsLoadedAndCreatesComponents()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Markup><Root Type=\"System.Windows.Forms.Form, System.Windows.Forms\" IsRoot=\"true\" Visible=\"false\" RootText=\"Text\">" +
                "<Panel><TextBox Type=\"System.Windows.Forms.TextBox, System.Windows.Forms\" Visible=\"false\" Category=\"Edit\"/></Panel><Label/></Root>" +
                "<Hidden Type=\"System.Windows.Forms.Timer, System.Windows.Forms\"/></Markup>");
            // The schema's elements are its tags: Type gives the component class and IsRoot marks
            // a root. Panel and Label carry no Type but are still expected in the schema.
            Assert.True(XC.LoadXmlComponentSchema(file));
            Assert.True(XC.IsRootTagElement("Root"));
            Assert.Equal("Edit", XC.GetXmlTagSchema("TextBox").Category);
            Assert.IsType<TextBox>(XC.Create("TextBox"));
            // Create is expected to give null for Hidden when passed null as its second argument,
            // and for a tag not in the schema.
            Assert.Null(XC.Create("Hidden", null));
            Assert.Null(XC.Create("Unknown"));
            Assert.NotNull(XC.GetXmlTagSchema("Panel"));
            Assert.NotNull(XC.GetXmlTagSchema("Label"));
            File.Delete(file);
        }

        [Fact]
        public void SheetDefinitionsAreAddedEditedDeletedAndSaved()
        {
            string file = Path.GetTempFileName();
            XC.SheetsDefList.Clear();
            // Return codes traced here: 0 when added, 1 when the name is already listed, and 2
            // when the caption is already used by another sheet.
            Assert.Equal(0, XC.AddNewSheetDef(new Sheet("Order", "订单"), file));
            Assert.Equal(1, XC.AddNewSheetDef(new Sheet("Order", "x"), file));
            Assert.Equal(2, XC.AddNewSheetDef(new Sheet("Other", "订单"), file));
            Assert.True(XC.EditSheetDef(new Sheet("Order", "订单"), new Sheet("Order", "销售订单"), file));
            Assert.Equal("销售订单", XC.GetCation("Order"));
            Assert.Equal("Order.xml", XC.GetXmlName("Order"));
            Assert.Contains("Caption=\"销售订单\"", File.ReadAllText(file));
            // Other now gets through, because the edit above freed nothing but its caption differs
            // from every listed one.
            Assert.Equal(0, XC.AddNewSheetDef(new Sheet("Other", "其他"), file));
            // Renaming onto a name already listed fails; renaming to a free name moves the entry,
            // so the old name then gives null.
            Assert.False(XC.EditSheetDef(new Sheet("Other", "其他"), new Sheet("Order", "其他"), file));
            Assert.True(XC.EditSheetDef(new Sheet("Other", "其他"), new Sheet("Other2", "其他"), file));
            Assert.Equal("Other2.xml", XC.GetXmlName("Other2"));
            Assert.Null(XC.GetXmlName("Other"));
            Assert.True(XC.DeleteSheetDef("Order", file));
            // A second delete of the same name finds nothing and returns false.
            Assert.False(XC.DeleteSheetDef("Order", file));
            Assert.DoesNotContain("Order", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void ConvertHelpersTurnTextIntoValuesAndBack()
        {
            Assert.Equal(12, XConvert.ConvertToValue(typeof(int), "12"));
            Assert.Equal(true, XConvert.ConvertToValue(typeof(bool), "True"));
            Assert.Equal(new DateTime(2024, 5, 1), XConvert.ConvertToValue(typeof(DateTime), "2024-05-01"));
            // Text for a type without a handled conversion, such as Point, gives null.
            Assert.Null(XConvert.ConvertToValue(typeof(Point), "1,2"));
            Assert.Equal(3m, XConvert.ConvertToValue(typeof(decimal), (object)3));
            Assert.Equal(0m, XConvert.NullToZero(DBNull.Value));
            Assert.Equal(new DateTime(2024, 5, 1), XConvert.ConvertToDateTime("2024-5-1"));
            Assert.Equal(2.5m, XConvert.ConvertToDecimal("2.5"));
            Assert.True(XConvert.ConvertToBoolean("true"));
            Assert.Equal(12f, XConvert.ConvertToFont("Arial,12,false,true,false,false").Size);
            Assert.Equal("1.5", XConvert.ConvertToString((object)1.5m));
            Assert.Equal("12", XConvert.ConvertStringByInt32(12));
            // An unparsable integer is expected to raise FormatException specifically.
            Assert.Throws<FormatException>(() => XConvert.ConvertToInt32("x"));

            // Text written by ConvertToString reads back the same on a machine with comma decimals and day-first dates.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // CurrentCulture belongs to the thread the tests share, hence the finally that puts
            // the earlier culture back.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var when = new DateTime(2024, 5, 1, 10, 30, 0);
                // Each value is written with ConvertToString and read back under de-DE, and is
                // expected to return unchanged.
                Assert.Equal(when, XConvert.ConvertToValue(typeof(DateTime), XConvert.ConvertToString((object)when)));
                Assert.Equal(1.5m, XConvert.ConvertToValue(typeof(decimal), XConvert.ConvertToString((object)1.5m)));
                Assert.Equal(2.25, XConvert.ConvertToValue(typeof(double), XConvert.ConvertToString((object)2.25)));
                // A decimal converted to string keeps the point, so 1.5m becomes "1.5" even under
                // a comma culture.
                Assert.Equal("1.5", XConvert.ConvertToValue(typeof(string), (object)1.5m));
                Assert.Equal(10.5f, XConvert.ConvertToFont("Arial,10.5,false,false,false,false").Size);
                var label = new Label();
                // The font size "10.5" is read with a point under de-DE, both by ConvertToFont and
                // through SetProperty.
                Assert.True(XC.SetProperty(label, "Font", "Arial,10.5,false,false,false,false"));
                Assert.Equal(10.5f, label.Font.Size);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
