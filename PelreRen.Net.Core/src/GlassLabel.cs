/*
 * Label that draws a translucent white highlight over the top half of its background, fading from
 * alpha 160 at the top edge to 40 at the middle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelreRen.Controls
{
    /// <summary>
    /// 玻璃效果的标签：在背景色上半部分画一道由白渐淡的高光。
    /// </summary>
    public class GlassLabel : Label
    {
        public GlassLabel()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height / 2);
            // Height / 2 truncates, so a label 1 pixel high gives an empty rectangle, which
            // LinearGradientBrush rejects; the early return skips drawing in that case.
            if (rect.Width < 1 || rect.Height < 1) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.FromArgb(160, Color.White), Color.FromArgb(40, Color.White), LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }
    }
}
