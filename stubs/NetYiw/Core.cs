// Stand-in for the outside UI and report suite (NetYiw): shared enums, appearance and format holders,
// PointFloat and WaitDialogForm. Only what 002/003 use.
using System.Drawing;
using System.Windows.Forms;

namespace NetYiw.Usl.Core
{
    public enum HorzAlignment { Default, Near }
    public enum FormatType { None, Numeric, DateTime }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>The suite's "please wait" window; the report closes it when its data is loaded.</summary>
    public class WaitDialogForm : Form { }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    /// <summary>Colours of an editor or control; with an owner they are applied to it at once.</summary>
    public class AppearanceObject
    {
        Color back, fore;
        readonly Control owner;
        public AppearanceObject(Control owner = null) { this.owner = owner; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Color BackColor
        {
            get { return back; }
            set { back = value; if (owner != null && (value.A == 255 || !(owner is TextBoxBase))) owner.BackColor = value; }
        }
        public Color ForeColor
        {
            get { return fore; }
            set { fore = value; if (owner != null) owner.ForeColor = value; }
        }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }
}

namespace NetYiw.Dal.Core
{
    public enum SummaryItemType { None, Sum }
}
