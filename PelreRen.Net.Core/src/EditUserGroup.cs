/*
 * Dialog that adds or renames an operator group in the UserGroup table of a DataSet owned by the
 * caller. Constructing it with the DataSet selects add mode, while the parameterless constructor
 * followed by Write selects edit mode. On OK the trimmed name is checked, the row is created or
 * its Caption changed in place, DialogResult becomes OK and OnMessage reports the group's id and
 * the entered name.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 增加或修改一个操作员组。确定后先改共用数据集中的 UserGroup 行，再发出 OnMessage。
    /// </summary>
    public class EditUserGroup : System.Windows.Forms.Form
    {
        public delegate void Message(Guid GroupID, string Name);
        /// <summary>
        /// 确定后发出：组的 GroupID 和名称
        /// </summary>
        public event Message OnMessage;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Held by reference, so rows are added or edited directly in the caller's UserGroup table
        /// and nothing is copied back.
        /// </summary>
        private System.Data.DataSet ds;
        /// <summary>
        /// In add mode this is only assigned, to a new Guid, when OK is pressed; in edit mode Write
        /// sets it.
        /// </summary>
        private Guid GroupID;
        private bool IsAdd;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 修改用，再调用 Write
        /// </summary>
        public EditUserGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 增加一个组到 ds 的 UserGroup 表
        /// </summary>
        public EditUserGroup(System.Data.DataSet ds)
            : this()
        {
            this.ds = ds;
            IsAdd = true;
        }

        /// <summary>
        /// 修改 ds 中 GroupID 为 id 的组，name 为它现在的名称
        /// </summary>
        public void Write(System.Data.DataSet ds, Guid id, string name)
        {
            // Write must run before the form is shown, since btnOK_Click reads ds and GroupID.
            this.ds = ds;
            GroupID = id;
            IsAdd = false;
            txtName.Text = name;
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
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 21);
            this.label1.TabIndex = 3;
            this.label1.Text = "组名称";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 21);
            this.txtName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(184, 56);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // EditUserGroup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 92);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUserGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "操作员组";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string strName = txtName.Text.Trim();
            // The text is trimmed first, so a name made only of spaces is rejected too.
            if (strName == "")
            {
                MessageBox.Show("组名称不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataTable dt = ds.Tables["UserGroup"];
            if (IsAdd)
            {
                // The row goes in before the event, because the caller adds GroupPermission rows
                // that refer to it.
                GroupID = Guid.NewGuid();
                DataRow dr = dt.NewRow();
                dr["GroupID"] = GroupID;
                dr["Name"] = strName;
                dr["Caption"] = strName;
                dr["IsSys"] = false;
                dt.Rows.Add(dr);
            }
            else
            {
                // Only the caption changes; Name stays, because Init finds the group 'System' by it.
                DataRow dr = dt.Rows.Find(GroupID);
                // With no matching row nothing is changed, yet the dialog still closes with OK and
                // raises OnMessage.
                if (dr != null) dr["Caption"] = strName;
            }
            this.DialogResult = DialogResult.OK;
            // Setting DialogResult closes a modal dialog only after this handler returns, so
            // subscribers run while it is still open; in edit mode they receive the new text even
            // though the Name column is unchanged.
            if (OnMessage != null) OnMessage(GroupID, strName);
        }
    }
}
