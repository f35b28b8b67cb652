/*
 * Dialog that lists the account sets passed in by the caller and returns the chosen one. The
 * constructor fills the list box from alAccountList in order, so a list index is also an index
 * into that list. OK or a double-click copies DatabaseName and Remark of the selected entry into
 * AccountName and AccountRemark.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 选择账套。列表项为 PelreRen.DataAccess.User.AccountStruct；确定后 AccountName、AccountRemark 为所选账套。
    /// </summary>
    public class SelectedDatabaseName : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbDatabase;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private ArrayList alAccount;
        /// <summary>
        /// 返回账套名称
        /// </summary>
        public string AccountName = "";
        /// <summary>
        /// 返回账套说明
        /// </summary>
        public string AccountRemark = "";

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SelectedDatabaseName(ArrayList alAccountList, string url)
        {
            InitializeComponent();
            alAccount = alAccountList;
            // With a null or empty url the designer text is kept.
            if (url != null && url != "") this.label1.Text = "请选择服务器 " + url + " 上的账套";
            // Every element must be a PelreRen.DataAccess.User.AccountStruct, or the cast in
            // foreach throws; an entry with DatabaseName "Acct01" and Remark "Main" shows as
            // "(Acct01)Main".
            foreach (PelreRen.DataAccess.User.AccountStruct mAccount in alAccount)
            {
                lbDatabase.Items.Add("(" + mAccount.DatabaseName + ")" + mAccount.Remark);
            }
            // Preselecting the first entry lets Enter confirm at once; an empty list leaves
            // SelectedIndex at -1, which btnOK_Click answers with a warning.
            if (lbDatabase.Items.Count > 0) lbDatabase.SelectedIndex = 0;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbDatabase = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "请选择账套";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDatabase
            // 
            this.lbDatabase.ItemHeight = 12;
            this.lbDatabase.Location = new System.Drawing.Point(12, 32);
            this.lbDatabase.Name = "lbDatabase";
            this.lbDatabase.Size = new System.Drawing.Size(280, 148);
            this.lbDatabase.TabIndex = 0;
            this.lbDatabase.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(140, 192);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(220, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // SelectedDatabaseName
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 226);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbDatabase);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectedDatabaseName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择账套";
            this.ResumeLayout(false);
        }
        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (lbDatabase.SelectedIndex < 0)
            {
                MessageBox.Show("请选择账套", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            PelreRen.DataAccess.User.AccountStruct mAccount = (PelreRen.DataAccess.User.AccountStruct)alAccount[lbDatabase.SelectedIndex];
            AccountName = mAccount.DatabaseName;
            AccountRemark = mAccount.Remark;
            this.DialogResult = DialogResult.OK;
        }
    }
}
