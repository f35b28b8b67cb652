/*
 * Shows a login dialog that lists users from the server database, checks the typed password for
 * the chosen user, and on success records the session in the static User fields before closing
 * with DialogResult OK. The constructor builds the server proxy and fills the data set, and the
 * Load handler binds that table to the user combo. The OK button and Enter in the password box
 * both run Save. Save first calls CheckPassword, which leaves the view dv filtered to the matched
 * user, then reads dv[0]. When a remote address is set, Save also stores the user's branch and the
 * head-office supplier in the local database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Net;
using Microsoft.Win32;
using PelreRen.DataAccessProxy;
namespace PelreRen.Net.Core
{
	/// <summary>
	/// 程序登陆输入框
	/// </summary>
	public class LoginForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txbPwd;
		private System.Windows.Forms.Label lblExplain;
		private System.Windows.Forms.PictureBox pictureBox;
        /// <summary>
        /// Filled from the ManageUsers table on Load; CheckPassword matches its Text against both
        /// Usercode and Username, so typing a user code also works.
        /// </summary>
        private System.Windows.Forms.ComboBox dgcbUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
      
        /// <summary>
        /// Default database name, kept when the constructor receives null or an empty string.
        /// </summary>
        string DataBaseName = "Velvotec"; //数据库名称
        /// <summary>
        /// Holds the ManageUsers table merged in by the constructor; if that load failed, the data
        /// set has no such table.
        /// </summary>
        System.Data.DataSet ds = new System.Data.DataSet();
      
        /// <summary>
        /// Server proxy built in the constructor; also used for each password query and for the
        /// Owner lookups in Save.
        /// </summary>
        PelreRen.DataAccessProxy.DataAccess da;
        /// <summary>
        /// Set by CheckPassword; after a match it is filtered down to that user, and Save reads its
        /// first row.
        /// </summary>
        DataView dv;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Null or empty selects the parameterless proxy and User constructors, and it also skips
        /// Save's branch-recording step.
        /// </summary>
        string url = "";
        /// <summary>
        /// 登陆构造函数
        /// </summary>
        /// <param name="strDataBaseName"></param>
        /// <param name="url"></param>
        public LoginForm(string strDataBaseName, string url)
        {
            this.url = url;
            if (strDataBaseName != null && strDataBaseName != "") DataBaseName = strDataBaseName;
            InitializeComponent();

            try
            {
                // With no address the parameterless proxy is used; otherwise the proxy is bound to
                // the given address.
                da = url == null || url == "" ? new PelreRen.DataAccessProxy.DataAccess() : new PelreRen.DataAccessProxy.DataAccess(url);
                // No password is loaded: CheckPassword asks the data set about the chosen user alone.
                ds.Merge(da.DataSetDirectLoad(DataBaseName, "ManageUsers", "select ManageUsers.UserID, ManageUsers.Usercode, ManageUsers.Username, ManageUsers.FilialeID, ManageUsers.IsSys, ManageUsers.IsPos, Filiale.Code as FilialeCode, Filiale.Name as FilialeName from ManageUsers left join Filiale on ManageUsers.FilialeID = Filiale.FilialeID"));
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // All three handlers show the exception text and mark the result Cancel; the
                // specific catches behave exactly like the general one.
                System.Windows.Forms.MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.Cancel;
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are freed only on an explicit dispose; the base form is disposed in both
			// cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txbPwd = new System.Windows.Forms.TextBox();
            this.lblExplain = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.dgcbUser = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取   消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(144, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "确   定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txbPwd
            // 
            this.txbPwd.HideSelection = false;
            this.txbPwd.Location = new System.Drawing.Point(143, 84);
            this.txbPwd.Name = "txbPwd";
            this.txbPwd.PasswordChar = '*';
            this.txbPwd.Size = new System.Drawing.Size(156, 21);
            this.txbPwd.TabIndex = 12;
            this.txbPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbPwd_KeyDown);
            // 
            // lblExplain
            // 
            this.lblExplain.Location = new System.Drawing.Point(64, 16);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(276, 16);
            this.lblExplain.TabIndex = 9;
            this.lblExplain.Text = "请输入您的用户姓名和密码，点击确定按钮进入";
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(12, 9);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(35, 48);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox.TabIndex = 8;
            this.pictureBox.TabStop = false;
            // 
            // dgcbUser
            // 
            this.dgcbUser.Location = new System.Drawing.Point(143, 49);
            this.dgcbUser.Name = "dgcbUser";
            this.dgcbUser.Size = new System.Drawing.Size(158, 20);
            this.dgcbUser.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(80, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 21);
            this.label1.TabIndex = 21;
            this.label1.Text = "口　令";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(80, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 21);
            this.label2.TabIndex = 20;
            this.label2.Text = "操作员";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LoginForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(329, 148);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgcbUser);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txbPwd);
            this.Controls.Add(this.lblExplain);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
		/// <summary>
		/// Enter in the password box reaches the same Save path.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            Save();
		}
        /// <summary>
        /// Runs the password check, then the optional branch step, then the server login;
        /// DialogResult becomes OK only if every step completes without an exception.
        /// </summary>
        private void Save()
        {
            try
            {
                // A false result means the failure message has already been shown, so Save stops
                // without one of its own.
                if (!CheckPassword())
                    return;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            try
            {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                     
                    string strSQL;
                    // The branch step runs only for a remote address and only when the matched
                    // user's FilialeID is neither null nor DBNull.
                    if (url != null && url != "" && dv[0]["FilialeID"] != null && dv[0]["FilialeID"].GetType() != typeof(System.DBNull))
                    {
                        // A second proxy, separate from da, used only for reads and writes against
                        // User.LocalDatabaseName.
                        PelreRen.DataAccessProxy.DataAccess daLocal = new PelreRen.DataAccessProxy.DataAccess("");
                        string strFilialeID = dv[0]["FilialeID"].ToString();
                        bool isExist = false;
                        // Single quotes are doubled before splicing, so a FilialeID of a'b is sent
                        // as 'a''b'.
                        object objLoginID = daLocal.GetDBFieldValue(User.LocalDatabaseName, "Select FilialeID From RemotingLoginID Where FilialeID = '" + strFilialeID.Replace("'", "''") + "'");
                        // When a local row exists, its Code and Name replace the User values; each
                        // is read separately, and a null result leaves the previous value in
                        // place.
                        if (objLoginID != null)
                        {
                            User.RemotingLoginID = strFilialeID;
                            object remotingLoginCode = daLocal.GetDBFieldValue(User.LocalDatabaseName, "Select Code From RemotingLoginID Where FilialeID = '" + strFilialeID.Replace("'", "''") + "'");
                            if (remotingLoginCode != null)
                            {
                                User.RemotingLoginCode = System.Convert.ToString(remotingLoginCode);
                            }
                            object remotingLoginName = daLocal.GetDBFieldValue(User.LocalDatabaseName, "Select Name From RemotingLoginID Where FilialeID = '" + strFilialeID.Replace("'", "''") + "'");
                            if (remotingLoginName != null)
                            {
                                User.RemotingLoginName = System.Convert.ToString(remotingLoginName);
                            }
                            isExist = true;
                        }
                        // When there is no local row, the branch fields come from the user's row
                        // and are inserted, so the next login finds them locally.
                        if (!isExist)
                        {
                            User.RemotingLoginID = dv[0]["FilialeID"].ToString();
                            User.RemotingLoginCode = dv[0]["FilialeCode"].ToString();
                            User.RemotingLoginName = dv[0]["FilialeName"].ToString();

                            strSQL = "insert RemotingLoginID (FilialeID, Code, Name) values ('" + User.RemotingLoginID.Replace("'", "''") + "', '" + User.RemotingLoginCode.Replace("'", "''") + "', '" + User.RemotingLoginName.Replace("'", "''") + "')";
                            daLocal.ExecSQL(User.LocalDatabaseName, strSQL);

                            // The local supplier ID is the owner's ID with the literal suffix @#@,
                            // so an OwnerID of 17 is looked up and stored as 17@#@.
                            object objSupplierID = this.da.GetDBFieldValue(DataBaseName, "Select Top 1 OwnerID From Owner");
                            if (objSupplierID != null)
                            {
                                string supplierID = System.Convert.ToString(objSupplierID);
                                object objHeadOfficeSupplier = daLocal.GetDBFieldValue(User.LocalDatabaseName, "Select SupplierID From Supplier Where SupplierID = '" + supplierID.Replace("'", "''") + "@#@'");
                                // The head-office supplier is inserted only once, flagged with
                                // IsHeadOffice and IsUsed set to 1, and only if the owner's Name
                                // is also found.
                                if (objHeadOfficeSupplier == null)
                                {
                                    object objSupplierName = this.da.GetDBFieldValue(DataBaseName, "Select Top 1 Name From Owner");
                                    if (objSupplierName != null)
                                    {
                                        string supplierName = System.Convert.ToString(objSupplierName);
                                        strSQL = "insert Supplier (IsHeadOffice, IsUsed, SupplierID, Name) values (1, 1, '" + supplierID.Replace("'", "''") + "@#@', '" + supplierName.Replace("'", "''") + "')";
                                        daLocal.ExecSQL(User.LocalDatabaseName, strSQL);
                                    }
                                }
                            }
                            else
                            {
                                // With no Owner row the login is cancelled before ServerLogin; the
                                // RemotingLoginID row inserted above stays in the local database.
                                System.Windows.Forms.MessageBox.Show("总部还没有建立本公司(总部)信息", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                this.DialogResult = DialogResult.Cancel;
                                return;
                            }
                        }
                    }
                    //取得本地机器名称,IP 地址
                    string strHostName = Dns.GetHostName();
                    IPHostEntry ipHost = Dns.GetHostEntry(strHostName);
                    IPAddress[] addressList = ipHost.AddressList;
                    // Takes the first address the host entry lists; an empty list throws, and the
                    // catch below reports it.
                    string ipAddress = addressList[0].ToString();

                    string UserId = dv[0]["UserID"].ToString();
                    string Code = dv[0]["Usercode"].ToString().Trim();
                    string Name = dv[0]["Username"].ToString().Trim();
                    // ToBoolean throws on DBNull, so a user row with a null IsSys or IsPos fails
                    // the login through the catch below.
                    bool IsSys = System.Convert.ToBoolean(dv[0]["IsSys"]);
                    bool IsPos = System.Convert.ToBoolean(dv[0]["IsPos"]);
                    PelreRen.DataAccessProxy.User serverUser;
                    if (url == null || url == "")
                    {
                        serverUser = new PelreRen.DataAccessProxy.User();
                    }
                    else
                    {
                        serverUser = new PelreRen.DataAccessProxy.User(url);
                    }
                    // The remark is fetched before ServerLogin, so a failure here prevents the
                    // login call.
                    string strDatabaseRemark = serverUser.GetDatabaseRemark(DataBaseName);

                    serverUser.ServerLogin(UserId, Code, Name, strHostName, ipAddress, DataBaseName, false);

                    // These static fields are assigned only after ServerLogin returns, so a failed
                    // login leaves them unchanged; only the branch fields above may already have
                    // been set.
                    User.HostName = strHostName;
                    User.IPAddress = ipAddress;
                    User.DataBaseName = DataBaseName;
                    User.DataBaseRemark = strDatabaseRemark;
                    User.Id = UserId;
                    User.Code = Code;
                    User.Name = Name;
                    User.IsSys = IsSys;
                    User.IsPos = IsPos;
    
            }
            catch (Exception ex)
            {
                // The cursor is reset here because the success path's reset below is skipped on
                // error.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            // Setting DialogResult closes the dialog when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }
		/// <summary>
		/// Rebuilds dv on each call, collects every row whose code or name equals the combo text,
		/// and asks the server about each candidate in turn.
		/// </summary>
		private bool CheckPassword()
		{
			bool ret=false;
            try
            {
                dv = new DataView(ds.Tables["ManageUsers"]);
                // Candidates are tried in Username order, and the first whose password matches
                // wins.
                dv.Sort="Username";
			
                // Typing Li keeps the rows whose Usercode is Li and the rows whose Username is Li.
                dv.RowFilter = "Usercode = '" + dgcbUser.Text.Replace("'", "''") + "' or Username = '" + dgcbUser.Text.Replace("'", "''") + "'";
                int iMatch = -1;
                for (int i = 0; i < dv.Count; i++)
                {
                    // The data set matches the typed password against this row alone (an empty one reads as "") and sends
                    // it back only then; it is compared once more here, exactly, as a server may ignore case.
                    object pwd = da.GetDBFieldValue(DataBaseName, "select coalesce(Password, '') from ManageUsers where UserID = @p0 and coalesce(Password, '') = @p1", dv[i]["UserID"], txbPwd.Text);
                    if (pwd != null && pwd.ToString() == txbPwd.Text)
                    {
                        iMatch = i;
                        break;
                    }
                }
			
                // iMatch is still -1 when the filter kept no rows or none of the rows matched.
                if (iMatch != -1)
                {
                    ret = true;
                    // Save signs in the first row of the view: the user whose password matched.
                    dv.RowFilter = "UserID = '" + dv[iMatch]["UserID"].ToString() + "'";
                }
                else
                {
                    ret = false;
                    // Focus returns to the password box so the user can retype; the user text is
                    // left as it is.
                    System.Windows.Forms.MessageBox.Show("用户名或口令不正确！请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    txbPwd.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any error, including one from the server query, is shown and the method returns
                // false.
                System.Windows.Forms.MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
			return ret;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes the dialog with Cancel; nothing is written to User.
			this.DialogResult=DialogResult.Cancel;
		}

		private void LoginForm_Load(object sender, System.EventArgs e)
		{
			// Bound to the table itself: Mono's ComboBox does not follow a "Table.Column" member of a DataSet.
			dgcbUser.DataSource = ds.Tables["ManageUsers"];
            // Usernames are displayed and UserID is the value, but the shown code reads only the
            // combo's Text.
            dgcbUser.DisplayMember = "Username";
            dgcbUser.ValueMember = "UserID";
		}

		private void txbPwd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
                // Save sets and resets the cursor itself; this reset also covers Save's early
                // returns, which leave the wait cursor in place.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.Save();				
				this.Cursor=System.Windows.Forms.Cursors.Default;
			}
		}
	}
}
