/*
 * A dialog that adds or edits one row of the ManageUsers table in a data set the caller owns. Its
 * group and filiale lists are filled from that data set's UserGroup and Filiale tables. Adding
 * uses the constructor that takes the data set; editing uses the plain constructor and then Write.
 * On OK the input is checked and the row is written; a duplicate code or name is refused and the
 * dialog stays open. Otherwise the dialog result is set and OnMessage is raised.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 增加或修改一个操作员：编码、姓名、口令、操作员组、所属分店、是否前台收款员。
    /// 确定后先改共用数据集中的 ManageUsers 行，再发出 OnMessage。
    /// </summary>
    public class EditOperator : System.Windows.Forms.Form
    {
        public delegate void Message(bool IsAdd, Guid UserID, Guid GroupID, string Code, string Name);
        /// <summary>
        /// 确定后发出：是否新增、操作员的 UserID、所属组、编码、姓名
        /// </summary>
        public event Message OnMessage;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.ComboBox cbFiliale;
        private System.Windows.Forms.CheckBox chkIsPos;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Data.DataSet ds;
        /// <summary>
        /// Holds the GroupID of each cbGroup item at the same index, so the selected index picks
        /// the ID; alFilialeID does the same for cbFiliale.
        /// </summary>
        private ArrayList alGroupID = new ArrayList();
        private ArrayList alFilialeID = new ArrayList();
        /// <summary>
        /// In edit mode this is the id given to Write; in add mode it is a new GUID, made each time
        /// OK gets past the input check.
        /// </summary>
        private Guid UserID;
        private bool IsAdd;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 修改用，再调用 Write
        /// </summary>
        public EditOperator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 增加一个操作员到 ds 的 ManageUsers 表
        /// </summary>
        public EditOperator(System.Data.DataSet ds)
            : this()
        {
            this.ds = ds;
            IsAdd = true;
            FillList();
        }

        /// <summary>
        /// 修改 ds 中 UserID 为 id 的操作员
        /// </summary>
        public void Write(System.Data.DataSet ds, Guid id, string code, string name)
        {
            this.ds = ds;
            UserID = id;
            IsAdd = false;
            FillList();
            txtCode.Text = code;
            txtName.Text = name;
            // Find needs ManageUsers to have a primary key holding the UserID values. When no row
            // is found, only code and name are shown, and the other fields stay as FillList left
            // them.
            DataRow dr = ds.Tables["ManageUsers"].Rows.Find(id);
            if (dr == null) return;
            txtPassword.Text = dr["Password"].ToString();
            cbGroup.SelectedIndex = IndexOf(alGroupID, dr["GroupID"]);
            cbFiliale.SelectedIndex = IndexOf(alFilialeID, dr["FilialeID"]);
            chkIsPos.Checked = dr["IsPos"] != DBNull.Value && System.Convert.ToBoolean(dr["IsPos"]);
        }

        /// <summary>
        /// 操作员组取自 UserGroup 表，分店取自 Filiale 表（其中 "(空)" 表示不属于任何分店）
        /// </summary>
        private void FillList()
        {
            cbGroup.Items.Clear();
            alGroupID.Clear();
            foreach (DataRow dr in ds.Tables["UserGroup"].Rows)
            {
                cbGroup.Items.Add(dr["Caption"].ToString());
                alGroupID.Add(dr["GroupID"]);
            }
            cbFiliale.Items.Clear();
            alFilialeID.Clear();
            foreach (DataRow dr in ds.Tables["Filiale"].Rows)
            {
                cbFiliale.Items.Add(dr["Name"].ToString());
                alFilialeID.Add(dr["FilialeID"]);
            }
            // The first filiale is preselected but no group is, so in add mode OK is refused until
            // a group is chosen.
            if (cbFiliale.Items.Count > 0) cbFiliale.SelectedIndex = 0;
        }

        private static int IndexOf(ArrayList al, object value)
        {
            for (int i = 0; i < al.Count; i++)
            {
                // Values are compared as text, so a Guid and its string form match.
                if (al[i].ToString() == value.ToString()) return i;
            }
            // A DBNull value with a non-empty list selects the first item; for example, a user
            // with no GroupID and three groups gets index 0. Any other miss gives -1, which leaves
            // nothing selected.
            return al.Count > 0 && value == DBNull.Value ? 0 : -1;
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.cbFiliale = new System.Windows.Forms.ComboBox();
            this.chkIsPos = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "编码";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 21);
            this.label2.TabIndex = 9;
            this.label2.Text = "姓名";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 21);
            this.label3.TabIndex = 10;
            this.label3.Text = "口令";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 21);
            this.label4.TabIndex = 11;
            this.label4.Text = "操作员组";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 21);
            this.label5.TabIndex = 12;
            this.label5.Text = "所属分店";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(96, 16);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(160, 21);
            this.txtCode.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 44);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 21);
            this.txtName.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(96, 72);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(160, 21);
            this.txtPassword.TabIndex = 2;
            // 
            // cbGroup
            // 
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.Location = new System.Drawing.Point(96, 100);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(160, 20);
            this.cbGroup.TabIndex = 3;
            // 
            // cbFiliale
            // 
            this.cbFiliale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFiliale.Location = new System.Drawing.Point(96, 128);
            this.cbFiliale.Name = "cbFiliale";
            this.cbFiliale.Size = new System.Drawing.Size(160, 20);
            this.cbFiliale.TabIndex = 4;
            // 
            // chkIsPos
            // 
            this.chkIsPos.Location = new System.Drawing.Point(96, 156);
            this.chkIsPos.Name = "chkIsPos";
            this.chkIsPos.Size = new System.Drawing.Size(160, 21);
            this.chkIsPos.TabIndex = 5;
            this.chkIsPos.Text = "前台收款员";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(184, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            // 
            // EditOperator
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 226);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkIsPos);
            this.Controls.Add(this.cbFiliale);
            this.Controls.Add(this.cbGroup);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditOperator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "操作员";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string strCode = txtCode.Text.Trim();
            string strName = txtName.Text.Trim();
            if (strCode == "" || strName == "" || cbGroup.SelectedIndex < 0)
            {
                MessageBox.Show("请输入编码、姓名并选择操作员组", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            object objGroupID = alGroupID[cbGroup.SelectedIndex];
            object objFilialeID = DBNull.Value;
            // No selection, or an entry whose FilialeID text is "(空)", stores DBNull in FilialeID.
            if (cbFiliale.SelectedIndex >= 0 && alFilialeID[cbFiliale.SelectedIndex].ToString() != "(空)")
                objFilialeID = alFilialeID[cbFiliale.SelectedIndex];

            DataTable dt = ds.Tables["ManageUsers"];
            DataRow dr;
            if (IsAdd)
            {
                UserID = Guid.NewGuid();
                dr = dt.NewRow();
                dr["UserID"] = UserID;
                dr["IsSys"] = false;
            }
            else
            {
                dr = dt.Rows.Find(UserID);
                // If the row has left the table since Write, OK does nothing and the dialog stays
                // open.
                if (dr == null) return;
            }
            // The row is changed in the shared data set before the event, because the caller's
            // UserPermission rows refer to it. Code and name are unique there, so a duplicate is
            // refused here and the dialog stays open.
            try
            {
                // In edit mode the unique check waits for EndEdit; a new row is checked when
                // Rows.Add runs.
                if (!IsAdd) dr.BeginEdit();
                dr["Usercode"] = strCode;
                dr["Username"] = strName;
                dr["Password"] = txtPassword.Text;
                dr["GroupID"] = objGroupID;
                dr["FilialeID"] = objFilialeID;
                dr["IsPos"] = chkIsPos.Checked;
                // A missing host name or user name is stored as DBNull.
                dr["Computer"] = User.HostName == null ? (object)DBNull.Value : User.HostName;
                dr["Operator"] = User.Name == null ? (object)DBNull.Value : User.Name;
                dr["OpTime"] = System.DateTime.Now;
                if (IsAdd) dt.Rows.Add(dr);
                else dr.EndEdit();
            }
            catch (ConstraintException)
            {
                if (!IsAdd) dr.CancelEdit();
                MessageBox.Show("编码或姓名已被其他操作员使用", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A modal dialog closes only once this handler returns, so OnMessage runs before it
            // closes.
            this.DialogResult = DialogResult.OK;
            // GroupID's text is parsed back into a Guid, so a GroupID that is not a GUID throws
            // FormatException here, after the row has already been changed.
            if (OnMessage != null) OnMessage(IsAdd, UserID, new Guid(objGroupID.ToString()), strCode, strName);
        }
    }
}
