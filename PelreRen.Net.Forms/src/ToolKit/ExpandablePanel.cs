using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelreRen.Net.ToolKit
{
    /// <summary>
    /// 可折叠面板：标题栏显示 TitleText，点击标题栏折叠或展开
    /// </summary>
    public class ExpandablePanel : Panel
    {
        private const int TitleHeight = 26;
        private bool expanded = true;
        private int expandedHeight;
        private string titleText = "";

        public ExpandablePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, TitleHeight, Width, Math.Max(0, Height - TitleHeight)); }
        }

        public Color CanvasColor { get; set; }
        public eNetToolKitStyle ColorSchemeStyle { get; set; }
        public bool HideControlsWhenCollapsed { get; set; }
        public PanelStyle Style { get; } = new PanelStyle();
        public PanelStyle TitleStyle { get; } = new PanelStyle();

        public string TitleText
        {
            get { return titleText; }
            set { titleText = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(CanvasColor.IsEmpty ? SystemColors.Control : CanvasColor);
            var body = new Rectangle(0, TitleHeight, Width, Height - TitleHeight);
            Style.PaintBack(g, body, BackColor);
            Style.PaintBorder(g, body);
            var title = new Rectangle(0, 0, Width, TitleHeight);
            TitleStyle.PaintBack(g, title, SystemColors.ControlDark);
            TitleStyle.PaintBorder(g, title);
            Color fore = TitleStyle.ForeColor.Value.IsEmpty ? ForeColor : TitleStyle.ForeColor.Value;
            using (var brush = new SolidBrush(fore))
            using (var bold = new Font(Font, FontStyle.Bold))
            using (var format = new StringFormat { Alignment = TitleStyle.Alignment, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(titleText, bold, brush, new Rectangle(4, 0, Width - 28, TitleHeight), format);
                int x = Width - 16, y = TitleHeight / 2;
                g.FillPolygon(brush, expanded
                    ? new[] { new Point(x - 5, y + 3), new Point(x + 5, y + 3), new Point(x, y - 3) }
                    : new[] { new Point(x - 5, y - 3), new Point(x + 5, y - 3), new Point(x, y + 3) });
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y >= TitleHeight) return;
            expanded = !expanded;
            if (Dock != DockStyle.Fill)
            {
                if (!expanded) expandedHeight = Height;
                Height = expanded ? expandedHeight : TitleHeight;
            }
            if (HideControlsWhenCollapsed)
            {
                foreach (Control c in Controls) c.Visible = expanded;
            }
            Invalidate();
        }
    }
}
