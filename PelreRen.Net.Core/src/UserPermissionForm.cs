/*
 * Loads the non-system operators, the function catalogs and the per-operator permission rows into
 * one shared static DataSet, and lets the user tick permission flags for one operator within one
 * catalog at a time. Load builds one tab per catalog row. It also builds one list entry per
 * operator and binds the grid to a DataView over the permission rows. The single operator list and
 * grid are moved onto whichever tab is selected. Index rebuilds the view's row filter from the
 * focused operator and the selected tab's catalog, and shows only the flag columns that catalog
 * enables. btnOK ends pending edits, asks for confirmation, saves the changed rows and reloads the
 * logged-in user's permissions.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PelreRen.DataAccessProxy;

#endregion

namespace PelreRen.Net.Core
{
  /// <summary>
  /// Summary description for UserPermissionForm.
  /// </summary>
  public class UserPermissionForm : Form
  {
    #region Variables

    /// <summary>
    /// View over the UserPermission table, replaced on every Load; Load and Index set its filter,
    /// and the select-all buttons walk its rows. Being static, it is shared by every instance of
    /// the form.
    /// </summary>
    private static DataView dv = new DataView ();
    /// <summary>
    /// Holds the tables "ManageUsers", "FuncCatalog" and "UserPermission" under those names. It is
    /// static and therefore shared, and it is reset on Load and when a save is declined.
    /// </summary>
    private static System.Data.DataSet ds = new System.Data.DataSet ();
    private ListView lisvCaption;
    private DataGridView BaseDataGrid;
    private DataGridViewColumn dcCaption;
    private DataGridViewColumn dcShow;
    private DataGridViewColumn dcDel;
    private DataGridViewColumn dcEdit;
    private DataGridViewColumn dcAcc;
    private DataGridViewColumn dcAudit;
    private PictureBox pictureBox;
    private Label lblExplain;
    private Button btnAll;
    private Button btnNone;
    private Button btnOK;
    private TabControl tabControl;
    /// <summary>
    /// Selected tab position, written by Load, the tab handler and Index; tabArray is indexed with
    /// it.
    /// </summary>
    private static int index;
    private DataGridViewColumn dcSign;
    /// <summary>
    /// One page per FuncCatalog row in row order; each page's Tag holds that row's first column,
    /// which is the catalog key used in filters and Find.
    /// </summary>
    private TabPage[] tabArray;
    private ImageList imageList1;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Data access proxy used both to load the three tables and to save the changed rows.
    /// </summary>
    private PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess ();
    /// <summary>
    /// UserID of the first operator row, used for the initial filter; it stays empty when no
    /// operators are loaded.
    /// </summary>
    private string firstUserID = "";

    #endregion

    /// <summary>
    /// Only builds the controls; all data is loaded in UserPermissionForm_Load.
    /// </summary>
    public UserPermissionForm ()
    {
      //
      // Required for Windows Form Designer support
      //

      this.InitializeComponent ();
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose (bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose ();
        }
      }
      base.Dispose (disposing);
    }



    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent ()
    {
      this.components = new System.ComponentModel.Container ();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (UserPermissionForm));
      this.BaseDataGrid = new System.Windows.Forms.DataGridView ();
      this.lisvCaption = new System.Windows.Forms.ListView ();
      this.lblExplain = new System.Windows.Forms.Label ();
      this.pictureBox = new System.Windows.Forms.PictureBox ();
      this.btnOK = new System.Windows.Forms.Button ();
      this.btnAll = new System.Windows.Forms.Button ();
      this.btnNone = new System.Windows.Forms.Button ();
      this.tabControl = new System.Windows.Forms.TabControl ();
      // The image list is registered with components, so Dispose releases it together with the
      // form.
      this.imageList1 = new System.Windows.Forms.ImageList (this.components);
      ((System.ComponentModel.ISupportInitialize)(this.BaseDataGrid)).BeginInit ();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit ();
      this.SuspendLayout ();
      // 
      // BaseDataGrid
      // 
      this.BaseDataGrid.AllowUserToAddRows = false;
      this.BaseDataGrid.AllowUserToDeleteRows = false;
      this.BaseDataGrid.AllowUserToResizeRows = false;
      this.BaseDataGrid.Location = new System.Drawing.Point (125, 25);
      this.BaseDataGrid.Name = "BaseDataGrid";
      this.BaseDataGrid.RowHeadersVisible = false;
      this.BaseDataGrid.Size = new System.Drawing.Size (375, 280);
      this.BaseDataGrid.TabIndex = 1;
      this.BaseDataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler (this.BaseDataGrid_CellValueChanged);
      // 
      // lisvCaption
      // 
      this.lisvCaption.Font = new System.Drawing.Font ("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.lisvCaption.Location = new System.Drawing.Point (3, 25);
      this.lisvCaption.Name = "lisvCaption";
      this.lisvCaption.Size = new System.Drawing.Size (120, 280);
      this.lisvCaption.TabIndex = 1;
      this.lisvCaption.UseCompatibleStateImageBehavior = false;
      this.lisvCaption.View = System.Windows.Forms.View.List;
      // Choosing another operator re-runs Index, which re-filters the grid for that operator.
      this.lisvCaption.SelectedIndexChanged += new System.EventHandler (this.lisvCaption_SelectedIndexChanged);
      // 
      // lblExplain
      // 
      this.lblExplain.ForeColor = System.Drawing.Color.DarkBlue;
      this.lblExplain.Location = new System.Drawing.Point (64, 376);
      this.lblExplain.Name = "lblExplain";
      this.lblExplain.Size = new System.Drawing.Size (184, 16);
      this.lblExplain.TabIndex = 2;
      this.lblExplain.Text = "设置操作员权限，防止越权操作。";
      // 
      // pictureBox
      // 
      this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject ("pictureBox.Image")));
      this.pictureBox.Location = new System.Drawing.Point (16, 358);
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.Size = new System.Drawing.Size (35, 48);
      this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox.TabIndex = 3;
      this.pictureBox.TabStop = false;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point (456, 368);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size (56, 23);
      this.btnOK.TabIndex = 4;
      this.btnOK.Text = "确 定";
      this.btnOK.Click += new System.EventHandler (this.btnOK_Click);
      // 
      // btnAll
      // 
      this.btnAll.Location = new System.Drawing.Point (264, 368);
      this.btnAll.Name = "btnAll";
      this.btnAll.Size = new System.Drawing.Size (56, 23);
      this.btnAll.TabIndex = 5;
      this.btnAll.Text = "全 选";
      this.btnAll.Click += new System.EventHandler (this.btnAll_Click);
      // 
      // btnNone
      // 
      this.btnNone.Location = new System.Drawing.Point (328, 368);
      this.btnNone.Name = "btnNone";
      this.btnNone.Size = new System.Drawing.Size (56, 23);
      this.btnNone.TabIndex = 6;
      this.btnNone.Text = "全不选";
      this.btnNone.Click += new System.EventHandler (this.btnNone_Click);
      // 
      // tabControl
      // 
      this.tabControl.Location = new System.Drawing.Point (8, 8);
      this.tabControl.Multiline = true;
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new System.Drawing.Size (512, 350);
      this.tabControl.TabIndex = 0;
      // Load detaches this handler while it adds pages and attaches it again afterwards.
      this.tabControl.SelectedIndexChanged += new System.EventHandler (this.tabControl_SelectedIndexChanged);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject ("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName (0, "");
      // 
      // UserPermissionForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size (6, 14);
      this.ClientSize = new System.Drawing.Size (528, 407);
      // With no control box the title bar has no close button, so btnOK_Click is where the shown
      // code closes the form.
      this.ControlBox = false;
      this.Controls.Add (this.tabControl);
      this.Controls.Add (this.btnNone);
      this.Controls.Add (this.btnAll);
      this.Controls.Add (this.btnOK);
      this.Controls.Add (this.pictureBox);
      this.Controls.Add (this.lblExplain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "UserPermissionForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "设置操作员权限";
      this.Load += new System.EventHandler (this.UserPermissionForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.BaseDataGrid)).EndInit ();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit ();
      this.ResumeLayout (false);
      this.PerformLayout ();

    }
    #endregion

    private void UserPermissionForm_Load (object sender, EventArgs e)
    {
      // Clears the static DataSet first, so a second opening does not merge new rows into tables
      // left from an earlier one.
      ds.Reset ();
      try
      {
        // Only operators with IsSys = 0 are listed. The permission query joins Func to add
        // Caption, used as the row label, and CatalogID, used by the tab filter. Any load failure
        // shows a warning and leaves the form with no tabs.
        ds.Merge (da.DataSetDirectLoad (User.HostName, User.DataBaseName, "ManageUsers", "select * from ManageUsers where IsSys = 0"));
        ds.Merge (da.DataSetDirectLoad (User.HostName, User.DataBaseName, "FuncCatalog", "select * from FuncCatalog"));
        ds.Merge (da.DataSetDirectLoad (User.HostName, User.DataBaseName, "UserPermission", "SELECT [Func].Caption, [UserPermission].*, [Func].CatalogID FROM [UserPermission] INNER JOIN [Func] ON [UserPermission].FunctionID = [Func].FunctionID"));
      }
      catch (Exception ert)
      {
        MessageBox.Show (ert.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // With no catalogs, only a message is shown; no tabs are built and the grid stays unbound.
      if (ds.Tables["FuncCatalog"].Rows.Count < 1)
      {
        MessageBox.Show ("错误：“功能表”为空，退出", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        this.tabArray = (TabPage[])Array.CreateInstance (typeof (TabPage), ds.Tables["FuncCatalog"].Rows.Count);

        // Primary keys are set after the merge. Rows.Find in Load and Index needs the FuncCatalog
        // key, and DataTable.Find throws without a primary key.
        DataColumn[] catapk = new DataColumn[1];
        catapk[0] = ds.Tables["FuncCatalog"].Columns[0];
        ds.Tables["FuncCatalog"].PrimaryKey = catapk;

        DataColumn[] manpk = new DataColumn[1];
        manpk[0] = ds.Tables["ManageUsers"].Columns[0];
        ds.Tables["ManageUsers"].PrimaryKey = manpk;

        DataColumn[] perpk = new DataColumn[1];
        perpk[0] = ds.Tables["UserPermission"].Columns["UserPermissionID"];
        ds.Tables["UserPermission"].PrimaryKey = perpk;

        this.lisvCaption.SmallImageList = this.imageList1;

        for (int i = 0; i < ds.Tables["ManageUsers"].Rows.Count; ++i)
        {
          // Each list item shows the trimmed Username and carries the UserID in Tag; Index reads
          // that Tag from the focused item.
          string userID = ds.Tables["ManageUsers"].Rows[i]["UserID"].ToString ();//取得文本值
          string userName = ds.Tables["ManageUsers"].Rows[i]["Username"].ToString ().Trim ();
          if (i == 0)
            this.firstUserID = userID;
          this.lisvCaption.Items.Add (userName);
          this.lisvCaption.Items[i].Tag = userID;
          this.lisvCaption.Items[i].ImageIndex = 0;
        }

        // Mono raises SelectedIndexChanged when the first page is added, before the grid is bound.
        this.tabControl.SelectedIndexChanged -= new EventHandler (this.tabControl_SelectedIndexChanged);
        // Each page's caption is catalog column 1 trimmed, and its Tag is the raw column 0 value.
        for (int j = 0; j < ds.Tables["FuncCatalog"].Rows.Count; ++j)
        {
          this.tabArray[j] = new TabPage ();
          this.tabArray[j].Location = new System.Drawing.Point (4, 21);
          this.tabArray[j].Name = "tabArray" + j.ToString ();
          this.tabArray[j].Size = new System.Drawing.Size (328, 207);
          this.tabArray[j].TabIndex = j;
          this.tabArray[j].Text = ds.Tables["FuncCatalog"].Rows[j][1].ToString ().Trim ();
          this.tabArray[j].Tag = ds.Tables["FuncCatalog"].Rows[j][0];
          this.tabControl.Controls.Add (this.tabArray[j]);
        }
        this.tabControl.SelectedIndexChanged += new EventHandler (this.tabControl_SelectedIndexChanged);

        // A control has a single parent, so adding the list and grid to another page later moves
        // them there; here they start on the first page.
        this.tabArray[0].Controls.Add (this.lisvCaption);
        this.tabArray[0].Controls.Add (this.BaseDataGrid);
        // The new view replaces the one left by any earlier instance of the form.
        dv = new DataView (ds.Tables["UserPermission"]);
        this.tabControl.SelectedIndex = 0;
        index = this.tabControl.SelectedIndex;
        string catalogID = this.tabArray[0].Tag.ToString ();
        this.lisvCaption.Focus ();
        // Quotes in the UserID are doubled for DataColumn expression syntax, and CatalogID is left
        // unquoted. For UserID ab'c and catalog 3 the filter is UserID = 'ab''c' and CatalogID =
        // 3.
        dv.RowFilter = "UserID = '" + firstUserID.Replace ("'", "''") + "' and CatalogID = " + catalogID;
        dv.Sort = "FunctionID";

        this.BaseDataGrid.MultiSelect = false;
        this.BaseDataGrid.AllowDrop = false;
        // Binding generates one grid column per view column, which is why the columns below are
        // addressed by the query's column names.
        this.BaseDataGrid.DataSource = dv;
        this.BaseDataGrid.DataMember = "";

        DataRow dr;
        DataTable dt = ds.Tables["FuncCatalog"];
        // Reads the first tab's catalog row to learn which permission flags apply to that catalog.
        dr = dt.Rows.Find (catalogID); //主键用Find

        //获取功能表中是否存在该字段，也用于权限控制子窗体的功能
        bool isShow = System.Convert.ToBoolean (dr["IsShow"]);
        bool isEdit = System.Convert.ToBoolean (dr["IsEdit"]);
        bool isDel = System.Convert.ToBoolean (dr["IsDel"]);
        bool isAcc = System.Convert.ToBoolean (dr["IsAcc"]);
        bool isAudit = System.Convert.ToBoolean (dr["IsAudit"]);
        bool isSign = System.Convert.ToBoolean (dr["IsSign"]);

        // Set up the DataGrid Columns.
        this.BaseDataGrid.Columns["UserPermissionID"].Visible = false;
        this.BaseDataGrid.Columns["CatalogID"].Visible = false;
        this.BaseDataGrid.Columns["UserID"].Visible = false;
        this.BaseDataGrid.Columns["FunctionID"].Visible = false;
        this.BaseDataGrid.Columns["Show"].Visible = isShow;
        this.BaseDataGrid.Columns["Edit"].Visible = isEdit;
        this.BaseDataGrid.Columns["Del"].Visible = isDel;
        this.BaseDataGrid.Columns["Acc"].Visible = isAcc;
        this.BaseDataGrid.Columns["Audit"].Visible = isAudit;
        this.BaseDataGrid.Columns["Sign"].Visible = isSign;

        // Cached column references, used here only to set the header captions.
        this.dcCaption = this.BaseDataGrid.Columns["Caption"];
        this.dcShow = this.BaseDataGrid.Columns["Show"];
        this.dcDel = this.BaseDataGrid.Columns["Del"];
        this.dcEdit = this.BaseDataGrid.Columns["Edit"];
        this.dcAcc = this.BaseDataGrid.Columns["Acc"];
        this.dcAudit = this.BaseDataGrid.Columns["Audit"];
        this.dcSign = this.BaseDataGrid.Columns["Sign"];

        this.dcCaption.HeaderText = "名称";
        this.dcShow.HeaderText = "读";
        this.dcEdit.HeaderText = "编辑";
        this.dcDel.HeaderText = "删除";
        this.dcAcc.HeaderText = "入账";
        this.dcAudit.HeaderText = "审核";
        this.dcSign.HeaderText = "允许";

        this.BaseDataGrid.Columns["Caption"].Width = 160;
        this.BaseDataGrid.Columns["Show"].Width = 50;
        this.BaseDataGrid.Columns["Edit"].Width = 50;
        this.BaseDataGrid.Columns["Del"].Width = 50;
        this.BaseDataGrid.Columns["Acc"].Width = 50;
        this.BaseDataGrid.Columns["Audit"].Width = 50;
        this.BaseDataGrid.Columns["Sign"].Width = 50;

        // The same light background and dark red text are applied to the label column and all six
        // flag columns.
        Color CellBackColor = Color.FromArgb (222, 247, 240);
        Color CellForeColor = Color.FromArgb (132, 0, 0);
        this.BaseDataGrid.Columns["Caption"].DefaultCellStyle.BackColor = CellBackColor;
        this.BaseDataGrid.Columns["Caption"].DefaultCellStyle.ForeColor = CellForeColor;
        this.BaseDataGrid.Columns["Show"].DefaultCellStyle.BackColor = CellBackColor;
        this.BaseDataGrid.Columns["Show"].DefaultCellStyle.ForeColor = CellForeColor;
        this.BaseDataGrid.Columns["Edit"].DefaultCellStyle.BackColor = CellBackColor;
        this.BaseDataGrid.Columns["Edit"].DefaultCellStyle.ForeColor = CellForeColor;
        this.BaseDataGrid.Columns["Del"].DefaultCellStyle.BackColor = CellBackColor;
        this.BaseDataGrid.Columns["Del"].DefaultCellStyle.ForeColor = CellForeColor;
        this.BaseDataGrid.Columns["Acc"].DefaultCellStyle.BackColor = CellBackColor;
        this.BaseDataGrid.Columns["Acc"].DefaultCellStyle.ForeColor = CellForeColor;
        this.BaseDataGrid.Columns["Audit"].DefaultCellStyle.BackColor = CellBackColor;
        this.BaseDataGrid.Columns["Audit"].DefaultCellStyle.ForeColor = CellForeColor;
        this.BaseDataGrid.Columns["Sign"].DefaultCellStyle.BackColor = CellBackColor;
        this.BaseDataGrid.Columns["Sign"].DefaultCellStyle.ForeColor = CellForeColor;
      }
    }

    #region Control Event
    private void lisvCaption_SelectedIndexChanged (object sender, EventArgs e)
    {
      Index ();
    }

    /// <summary>
    /// Sets all six flags on each row the view currently shows, meaning the focused operator within
    /// the selected catalog only. Columns hidden for this catalog are set as well.
    /// </summary>
    private void btnAll_Click (object sender, EventArgs e)
    {
      for (int i = 0; i < dv.Count; ++i)
      {
        dv[i]["Show"] = true;
        dv[i]["Edit"] = true;
        dv[i]["Del"] = true;
        dv[i]["Acc"] = true;
        dv[i]["Audit"] = true;
        dv[i]["Sign"] = true;
      }
      // Repaints the grid so the new values show, then returns focus to the operator list.
      this.BaseDataGrid.Refresh ();
      this.lisvCaption.Focus ();
    }

    /// <summary>
    /// Mirror of btnAll_Click: clears all six flags on every row visible in the view, hidden
    /// columns included.
    /// </summary>
    private void btnNone_Click (object sender, EventArgs e)
    {
      for (int i = 0; i < dv.Count; ++i)
      {
        dv[i]["Show"] = false;
        dv[i]["Edit"] = false;
        dv[i]["Del"] = false;
        dv[i]["Acc"] = false;
        dv[i]["Audit"] = false;
        dv[i]["Sign"] = false;
      }
      this.BaseDataGrid.Refresh ();
      this.lisvCaption.Focus ();   //解决UserGrid中焦点停顿问题
    }

    private void btnOK_Click (object sender, EventArgs e)
    {
      // Mono's grid keeps the current row's edit pending when it loses focus, and 全选/全不选 leave
      // every row they set in edit: all edits are ended so that GetChanges sees them.
      this.BindingContext[dv].EndCurrentEdit ();
      foreach (DataRow row in ds.Tables["UserPermission"].Rows) row.EndEdit ();
      // With no pending changes in any table, the form closes with OK and nothing is saved.
      if (ds.HasChanges () == false)
      {
        this.DialogResult = DialogResult.OK;
        this.Close ();
      }
      else
      {
        DialogResult result = MessageBox.Show ("您真的要保存以上操作吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result == DialogResult.Yes)
        {
          this.Cursor = Cursors.WaitCursor;
          try
          {
            // GetChanges passes only added, modified or deleted rows, saved under the
            // "UserPermission" name. The user's permissions are then reloaded, so the new settings
            // apply in the running program.
            da.DataSetDirectSave (User.HostName, User.DataBaseName, ds.GetChanges (), "UserPermission");
            User.LoadUserPermission (User.DataBaseName);
            MessageBox.Show ("数据保存成功");
            this.Close ();
          }
          catch (Exception ert)
          {
            // The form stays open with its edits intact, so the save can be retried.
            MessageBox.Show (ert.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Cursor = Cursors.Default;
            return;
          }
        }
        else
        {
          // Declining discards every table and pending edit in the shared DataSet before closing.
          ds.Reset ();
          this.Close ();
        }
        this.Cursor = Cursors.Default;
        this.DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Moves the shared list and grid onto the newly selected page, then re-filters for that page's
    /// catalog.
    /// </summary>
    private void tabControl_SelectedIndexChanged (object sender, EventArgs e)
    {
      index = this.tabControl.SelectedIndex;
      this.tabArray[index].Controls.AddRange (new Control[] { this.BaseDataGrid, this.lisvCaption });
      this.lisvCaption.Focus ();
      Index ();
    }

    #endregion
    /// <summary>
    /// Re-filters the grid for the focused operator and the selected tab's catalog, and sets the
    /// flag columns' visibility. If the tab lookup fails, catalogID becomes empty and the filter
    /// ends in "CatalogID = ". Setting that incomplete expression throws, and the catch below shows
    /// the error as a warning.
    /// </summary>
    private void Index ()
    {
      //获取功能表中该字段的值
      index = this.tabControl.SelectedIndex;
      string catalogID = "";
      try
      {
        catalogID = this.tabArray[index].Tag.ToString ();
      }
      catch
      {
        catalogID = "";
      }

      try
      {
        this.lisvCaption.Focus ();
        this.lisvCaption.Refresh ();
        string userID = "";
        // With no focused item, the first operator row is used; with no operators at all, userID
        // stays empty and the filter matches UserID = ''.
        if (this.lisvCaption.FocusedItem == null)
        {
          if (ds.Tables["ManageUsers"].Rows.Count > 0)
            userID = ds.Tables["ManageUsers"].Rows[0]["UserID"].ToString ();
        }
        else
          userID = this.lisvCaption.FocusedItem.Tag.ToString ();
        // Same filter form as in Load. For operator 7 on catalog 2 it reads UserID = '7' and
        // CatalogID = 2.
        dv.RowFilter = "UserID = '" + userID.Replace ("'", "''") + "' and CatalogID = " + catalogID;
        DataRow dr;
        System.Data.DataTable dt = ds.Tables["FuncCatalog"];
        // The catalog row's Is* fields decide which flag columns this catalog shows.
        dr = dt.Rows.Find (catalogID); //主键用Find

        //获取功能表中是否存在该字段，也用于权限控制子窗体的功能
        bool isShow = System.Convert.ToBoolean (dr["IsShow"]);
        bool isEdit = System.Convert.ToBoolean (dr["IsEdit"]);
        bool isDel = System.Convert.ToBoolean (dr["IsDel"]);
        bool isAcc = System.Convert.ToBoolean (dr["IsAcc"]);
        bool isAudit = System.Convert.ToBoolean (dr["IsAudit"]);
        bool isSign = System.Convert.ToBoolean (dr["IsSign"]);

        // Set up the DataGrid Columns.
        this.BaseDataGrid.Columns["Show"].Visible = isShow;
        this.BaseDataGrid.Columns["Edit"].Visible = isEdit;
        this.BaseDataGrid.Columns["Del"].Visible = isDel;
        this.BaseDataGrid.Columns["Acc"].Visible = isAcc;
        this.BaseDataGrid.Columns["Audit"].Visible = isAudit;
        this.BaseDataGrid.Columns["Sign"].Visible = isSign;
      }
      catch (Exception ert)
      {
        // Any failure is reported as a warning. Steps not yet reached keep their previous filter
        // and column visibility.
        MessageBox.Show (ert.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Forces the grid to repaint its invalidated area as soon as a cell value changes; any
    /// exception from that is ignored.
    /// </summary>
    private void BaseDataGrid_CellValueChanged (object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        DataGridView dg = (DataGridView)sender;
        dg.Update ();
      }
      catch
      {

      }
    }
  }
}
