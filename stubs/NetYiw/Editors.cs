// Stand-in for the outside UI and report suite (NetYiw): the editors, built on WinForms controls so that
// screens show. Only the types and members 002/003 use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using NetYiw.Usl.Core;
using NetYiw.Win.FastEditors.Controls;
using NetYiw.Win.FastEditors.Repository;

namespace NetYiw.Win.FastEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum ButtonPredefines { Ellipsis, Combo, Glyph }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }
}

namespace NetYiw.Win.FastEditors.Repository
{
    /// <summary>An editor's settings (its Properties).</summary>
    public class RepositoryItem : ISupportInitialize
    {
        bool readOnly;
        internal Control Owner;
        internal RepositoryItem(Control owner) { Owner = owner; Appearance = new AppearanceObject(owner); }
        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; var t = Owner as TextBoxBase; if (t != null) t.ReadOnly = value; }
        }
        public void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        internal RepositoryItemButtonEdit(Control owner) : base(owner) { }
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class MaskProperties { public string EditMask { get; set; } = ""; }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        internal RepositoryItemDateEdit(Control owner) : base(owner) { }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit(null);
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        internal RepositoryItemRadioGroup(Control owner) : base(owner) { }
        public List<RadioGroupItem> Items { get; } = new List<RadioGroupItem>();
        public BorderStyles BorderStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override void EndInit() { ((RadioGroup)Owner).ShowItems(); }
    }
}

namespace NetYiw.Win.FastEditors
{
    /// <summary>A one-line text editor; EditValue is its text.</summary>
    public class TextEdit : TextBox
    {
        readonly RepositoryItem properties;
        public TextEdit() { properties = CreateProperties(); }
        internal virtual RepositoryItem CreateProperties() { return new RepositoryItem(this); }
        public RepositoryItem Properties { get { return properties; } }
        public virtual object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }
    }

    public class ButtonEdit : TextEdit
    {
        internal override RepositoryItem CreateProperties() { return new RepositoryItemButtonEdit(this); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
    }

    public class ComboBoxEdit : ButtonEdit { }

    /// <summary>A number editor; EditValue is a decimal (0 when the text is not a number).</summary>
    public class SpinEdit : ButtonEdit
    {
        public override object EditValue
        {
            get { decimal d; return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0m; }
            set { base.EditValue = value; }
        }
    }

    /// <summary>A date editor; EditValue is a DateTime or null, shown in DisplayFormat.</summary>
    public class DateEdit : ButtonEdit
    {
        internal override RepositoryItem CreateProperties() { return new RepositoryItemDateEdit(this); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        public override object EditValue
        {
            get { DateTime d; return DateTime.TryParse(Text, out d) ? (object)d : null; }
            set { Text = value is DateTime ? ((DateTime)value).ToString(Properties.DisplayFormat.FormatString) : Convert.ToString(value); }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
    }

    /// <summary>A row of radio buttons, one per item; EditValue is the checked item's Value.</summary>
    public class RadioGroup : Control
    {
        object value;
        public RadioGroup()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Properties = new RepositoryItemRadioGroup(this);
        }
        public RepositoryItemRadioGroup Properties { get; }
        public object EditValue
        {
            get { return value; }
            set { this.value = value; foreach (RadioButton r in Controls) r.Checked = Equals(((RadioGroupItem)r.Tag).Value, value); }
        }
        internal void ShowItems()
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            int n = Properties.Items.Count, w = n == 0 ? 0 : Width / n;
            for (int i = 0; i < n; i++)
            {
                var item = Properties.Items[i];
                var r = new RadioButton { Text = item.Description, Tag = item, Bounds = new Rectangle(i * w, 0, w, Height), Checked = Equals(item.Value, value) };
                r.CheckedChanged += (s, e) => { if (r.Checked) value = item.Value; };
                Controls.Add(r);
            }
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); ShowItems(); }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItem(this); }
        public RepositoryItem Properties { get; }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
    }

    public class SimpleButton : Button { }

    public class SplitterControl : Splitter { }

    /// <summary>A plain panel whose border is one line unless BorderStyle is NoBorder.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles border;
        public PanelControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        public new BorderStyles BorderStyle { get { return border; } set { border = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (border != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace NetYiw.Win.FastEditors.ViewInfo { internal class Placeholder { } }
