/*
 * Shows text in a borderless, screen-centred form filled by a single label; setting ShowText
 * replaces the label's text and repaints at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelreRen.Controls;

namespace PelreRen.Net.Core
{
    public class Wait : Form
    {
        private GlassLabel glassLabel1;
        private IContainer components = null;

        public Wait()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示给用户的文字
        /// </summary>
        public string ShowText
        {
            get { return this.glassLabel1.Text; }
            // Refresh repaints immediately rather than waiting for the message loop, so the new
            // text appears even while the calling thread stays busy.
            set { this.glassLabel1.Text = value; this.Refresh(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.glassLabel1 = new GlassLabel();
            this.SuspendLayout();
            // 
            // glassLabel1
            // 
            this.glassLabel1.Dock = DockStyle.Fill;
            this.glassLabel1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.glassLabel1.Location = new Point(0, 0);
            this.glassLabel1.Name = "glassLabel1";
            this.glassLabel1.Size = new Size(681, 54);
            this.glassLabel1.TabIndex = 0;
            this.glassLabel1.Text = "glassLabel1";
            this.glassLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Wait
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(681, 54);
            this.Controls.Add(this.glassLabel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Wait";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Wait";
            this.ResumeLayout(false);
        }
    }
}
