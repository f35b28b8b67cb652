/*
 * Loads function catalogs, the non-system user groups and each group's per-function permission
 * flags into one shared DataSet, then lets the user tick those flags and save them. Load builds
 * one tab page per catalog row and fills the list with groups. It binds the grid to a DataView
 * filtered to one group and one catalog. Changing the tab or the selected group moves the single
 * list and grid onto the current page and calls Index, which rebuilds the filter and shows only
 * the flag columns that catalog enables. OK ends pending edits and sends only changed rows to the
 * GroupPermission save after the user confirms.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using System.DirectoryServices;
using System.Data.OleDb;
using PelreRen.DataAccessProxy;
namespace PelreRen.Net.Core
{
	/// <summary>
	/// Dialog for editing operator-group permissions; all loaded data lives in the static ds and dv
	/// fields.
	/// </summary>
	public class GroupPermissionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used both to load the three tables in Load and to save changes in btnOK_Click.
		/// </summary>
		private PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();		
		private System.Windows.Forms.ListView lisvCaption;
		private System.Windows.Forms.DataGridViewColumn dcCaption;
		private System.Windows.Forms.DataGridViewColumn dcShow;
		private System.Windows.Forms.DataGridViewColumn dcDel;
		private System.Windows.Forms.DataGridViewColumn dcEdit;
		private System.Windows.Forms.DataGridViewColumn dcAcc;
		private System.Windows.Forms.DataGridViewColumn dcAudit;
		private System.Windows.Forms.DataGridViewColumn dcSign;
		/// <summary>
		/// Static view shared by every handler; Load replaces it with a view over GroupPermission,
		/// and the all/none buttons act only on the rows it currently exposes.
		/// </summary>
		private static DataView dv = new DataView();
		/// <summary>
		/// Static, so it outlives one form; Load and the "No" branch of OK call Reset to discard
		/// earlier tables and changes.
		/// </summary>
		private static System.Data.DataSet ds = new System.Data.DataSet();
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label lblExplain;
		private System.Windows.Forms.Button btnAll;
		private System.Windows.Forms.Button btnNone;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabControl tabControl;
		/// <summary>
		/// Set from tabControl.SelectedIndex on each tab change and reused as the tabArray index.
		/// </summary>
		private static int index;
		/// <summary>
		/// One page per FuncCatalog row, in row order; each page's Tag holds that row's key and is
		/// read back as the catalog filter.
		/// </summary>
		private System.Windows.Forms.TabPage[] tabArray;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// GroupID of the first listed group, used only for the initial filter before any list item
		/// is focused.
		/// </summary>
		private string firstGroupID;
		private DataGridView BaseDataGrid1;
		private IContainer components;
	
		public GroupPermissionForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupPermissionForm));
			this.lisvCaption = new System.Windows.Forms.ListView();
			this.BaseDataGrid1 = new System.Windows.Forms.DataGridView();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.lblExplain = new System.Windows.Forms.Label();
			this.btnAll = new System.Windows.Forms.Button();
			this.btnNone = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((ISupportInitialize)(this.BaseDataGrid1)).BeginInit();
			((ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// lisvCaption
			// 
			this.lisvCaption.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lisvCaption.Location = new System.Drawing.Point(3, 25);
			this.lisvCaption.Name = "lisvCaption";
			this.lisvCaption.Size = new System.Drawing.Size(135, 280);
			this.lisvCaption.TabIndex = 1;
			this.lisvCaption.UseCompatibleStateImageBehavior = false;
			this.lisvCaption.View = System.Windows.Forms.View.List;
			this.lisvCaption.SelectedIndexChanged += new System.EventHandler(this.lisvCaption_SelectedIndexChanged);
			// 
			// BaseDataGrid1
			// 
			this.BaseDataGrid1.AllowUserToAddRows = false;
			this.BaseDataGrid1.AllowUserToDeleteRows = false;
            this.BaseDataGrid1.AllowUserToResizeRows = false;
			this.BaseDataGrid1.Location = new System.Drawing.Point(140, 25);
			this.BaseDataGrid1.MultiSelect = false;
			this.BaseDataGrid1.Name = "BaseDataGrid1";
			this.BaseDataGrid1.RowHeadersVisible = false;
			this.BaseDataGrid1.Size = new System.Drawing.Size(370, 280);
			this.BaseDataGrid1.TabIndex = 1;
			this.BaseDataGrid1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.BaseDataGrid1_CellValueChanged);
			// 
			// pictureBox
			// 
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(19, 388);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(35, 48);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox.TabIndex = 2;
			this.pictureBox.TabStop = false;
			// 
			// lblExplain
			// 
			this.lblExplain.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblExplain.Location = new System.Drawing.Point(69, 402);
			this.lblExplain.Name = "lblExplain";
			this.lblExplain.Size = new System.Drawing.Size(208, 23);
			this.lblExplain.TabIndex = 3;
			this.lblExplain.Text = "设置操作员组权限，防止越权操作。";
			// 
			// btnAll
			// 
			this.btnAll.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAll.Location = new System.Drawing.Point(281, 397);
			this.btnAll.Name = "btnAll";
			this.btnAll.Size = new System.Drawing.Size(56, 23);
			this.btnAll.TabIndex = 4;
			this.btnAll.Text = "全 选";
			this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
			// 
			// btnNone
			// 
			this.btnNone.ForeColor = System.Drawing.Color.Black;
			this.btnNone.Location = new System.Drawing.Point(345, 397);
			this.btnNone.Name = "btnNone";
			this.btnNone.Size = new System.Drawing.Size(56, 23);
			this.btnNone.TabIndex = 5;
			this.btnNone.Text = "全不选";
			this.btnNone.Click += new System.EventHandler(this.btnNone_Click);
			// 
			// btnOK
			// 
			this.btnOK.ForeColor = System.Drawing.Color.Black;
			this.btnOK.Location = new System.Drawing.Point(515, 397);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "确 认";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// tabControl
			// 
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(563, 380);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// GroupPermissionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(583, 437);
			this.ControlBox = false;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnNone);
			this.Controls.Add(this.btnAll);
			this.Controls.Add(this.lblExplain);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MinimizeBox = false;
			this.Name = "GroupPermissionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "设置操作员组权限";
			this.Load += new System.EventHandler(this.GroupPermissionForm_Load);
			((ISupportInitialize)(this.BaseDataGrid1)).EndInit();
			((ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void GroupPermissionForm_Load(object sender, EventArgs e)
		{
            // Without this reset, the Merge calls below would add rows onto tables left in the
            // static DataSet by an earlier opening.
            ds.Reset();
			try
			{
				// Each query lands in a table of the given name, and later code looks up tables by
				// these names.
				ds.Merge(da.DataSetDirectLoad(PelreRen.Net.Core.User.HostName,PelreRen.Net.Core.User.DataBaseName,"FuncCatalog",
					"select * from FuncCatalog"));
				ds.Merge(da.DataSetDirectLoad(PelreRen.Net.Core.User.HostName,PelreRen.Net.Core.User.DataBaseName,"UserGroup",
					"select * from UserGroup where IsSys = 0"));                
				ds.Merge(da.DataSetDirectLoad(PelreRen.Net.Core.User.HostName,PelreRen.Net.Core.User.DataBaseName,"GroupPermission",
					"SELECT Caption,Show,Edit,Del,Audit,Acc,Sign,GroupID,GroupPermission.FunctionID,CatalogID,GroupPermissionID FROM [GroupPermission] INNER JOIN Func ON GroupPermission.FunctionID = Func.FunctionID"));
			}
			catch(Exception e1)
			{
				MessageBox.Show(e1.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				// A load failure leaves the form open with no tabs or grid data.
				return;
			}
			
			try
			{
				// Every later step indexes tabArray[0], so an empty catalog table must stop here.
				if(ds.Tables["FuncCatalog"].Rows.Count<1)
				{
					MessageBox.Show("错误：“功能表”为空，退出","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					Close();
					return;
				}

				tabArray=(TabPage[])Array.CreateInstance(typeof(TabPage),ds.Tables["FuncCatalog"].Rows.Count);
				DataColumn[] primaryKey = new DataColumn[1];
				// Keys are needed so Rows.Find can locate a catalog by its Tag value here and in
				// Index.
				primaryKey[0] = ds.Tables["FuncCatalog"].Columns[0];
				ds.Tables["FuncCatalog"].PrimaryKey = primaryKey;
				DataColumn[] primaryKey1 = new DataColumn[1];
				primaryKey1[0] = ds.Tables["UserGroup"].Columns[0];
				ds.Tables["UserGroup"].PrimaryKey = primaryKey1;
				DataColumn[] primaryKey2 = new DataColumn[1];
				primaryKey2[0] = ds.Tables["GroupPermission"].Columns["GroupPermissionID"];
				ds.Tables["GroupPermission"].PrimaryKey = primaryKey2;
				
                this.lisvCaption.SmallImageList = imageList1;
				// List item i matches UserGroup row i, and its Tag carries GroupID for Index to
				// read when the item is focused.
				for(int i=0;i<ds.Tables["UserGroup"].Rows.Count;i++)
				{
					string groupID=ds.Tables["UserGroup"].Rows[i]["GroupID"].ToString();
					string caption=ds.Tables["UserGroup"].Rows[i]["Caption"].ToString().Trim();
					if(i==0)  firstGroupID=groupID;
					this.lisvCaption.Items.Add(caption);
					this.lisvCaption.Items[i].Tag=groupID;
					this.lisvCaption.Items[i].ImageIndex=0;
				}
								
				// Mono raises SelectedIndexChanged when the first page is added, before the grid is bound.
				tabControl.SelectedIndexChanged -= new EventHandler(this.tabControl_SelectedIndexChanged);
				// Page text comes from catalog column 1 and the Tag from column 0, the primary key
				// set above.
				for(int i=0;i<ds.Tables["FuncCatalog"].Rows.Count;i++)
				{
					tabArray[i] = new System.Windows.Forms.TabPage();
					tabArray[i].Location = new System.Drawing.Point(4, 21);
					tabArray[i].Name = "tabArray" + i.ToString();
					tabArray[i].Size = new System.Drawing.Size(328, 207);
					tabArray[i].TabIndex = i;
					tabArray[i].Text = ds.Tables["FuncCatalog"].Rows[i][1].ToString().Trim();
					tabArray[i].Tag =ds.Tables["FuncCatalog"].Rows[i][0];
                    tabControl.Controls.Add(tabArray[i]);					
				}
				tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
                // Only the first page holds the list and grid at first;
                // tabControl_SelectedIndexChanged moves them on later switches.
                tabArray[0].Controls.Add(lisvCaption);
				tabArray[0].Controls.Add(this.BaseDataGrid1);
				dv = new DataView(ds.Tables["GroupPermission"]);
				string catalogID=tabArray[0].Tag.ToString();
				this.lisvCaption.Focus();

				dv.AllowNew=false;
				dv.AllowDelete=false;
				dv.AllowEdit=true;
                // GroupID is compared as quoted text and CatalogID as a bare number, e.g. group
                // "3" and catalog "5" give "GroupID = '3' and CatalogID = 5".
                dv.RowFilter="GroupID = '" + firstGroupID  + "' and CatalogID = " + catalogID ;
				dv.Sort="FunctionID";
                BaseDataGrid1.MultiSelect = false;
				BaseDataGrid1.AllowDrop  = false;
				// The grid builds its columns from the view's columns, which is why the lookups by
				// column name below resolve.
				BaseDataGrid1.DataSource = dv;
				BaseDataGrid1.DataMember="";
				DataRow dr;
				DataTable catalogTable=ds.Tables["FuncCatalog"];
				dr=catalogTable.Rows.Find(catalogID);
				// The catalog row's Is* flags decide which permission columns are shown for this
				// catalog.
				bool isShow=System.Convert.ToBoolean(dr["IsShow"]);
			    bool isEdit=System.Convert.ToBoolean(dr["IsEdit"]);
				bool isDel=System.Convert.ToBoolean(dr["IsDel"]);
				bool isAcc=System.Convert.ToBoolean(dr["IsAcc"]);
				bool isAudit=System.Convert.ToBoolean(dr["IsAudit"]);
				bool isSign=System.Convert.ToBoolean(dr["IsSign"]);
				// Key and link columns stay bound but hidden.
				BaseDataGrid1.Columns["GroupPermissionID"].Visible=false;
				BaseDataGrid1.Columns["CatalogID"].Visible=false;
				BaseDataGrid1.Columns["GroupID"].Visible=false;
				BaseDataGrid1.Columns["FunctionID"].Visible=false;
				BaseDataGrid1.Columns["Show"].Visible=isShow;
				BaseDataGrid1.Columns["Edit"].Visible=isEdit;
				BaseDataGrid1.Columns["Del"].Visible=isDel;
				BaseDataGrid1.Columns["Acc"].Visible=isAcc;
				BaseDataGrid1.Columns["Audit"].Visible=isAudit;
				BaseDataGrid1.Columns["Sign"].Visible=isSign;
				// Column fields are only assigned here, after binding has created the columns.
				this.dcCaption = BaseDataGrid1.Columns["Caption"];
				this.dcShow = BaseDataGrid1.Columns["Show"];
				this.dcEdit = BaseDataGrid1.Columns["Edit"];
				this.dcDel = BaseDataGrid1.Columns["Del"];
				this.dcAcc = BaseDataGrid1.Columns["Acc"];
				this.dcAudit = BaseDataGrid1.Columns["Audit"];
				this.dcSign = BaseDataGrid1.Columns["Sign"];
						
				this.dcCaption.HeaderText="名称";
				this.dcShow.HeaderText="读";
				this.dcEdit.HeaderText="编辑";
				this.dcDel.HeaderText="删除";
				this.dcAcc.HeaderText="入账";
				this.dcAudit.HeaderText="审核";
				this.dcSign.HeaderText = "允许";

				BaseDataGrid1.Columns["Caption"].ReadOnly = true;
				BaseDataGrid1.Columns["Caption"].Width = 160;
				BaseDataGrid1.Columns["Show"].Width = 50;
				BaseDataGrid1.Columns["Edit"].Width = 50;
                BaseDataGrid1.Columns["Del"].Width  = 50;
                BaseDataGrid1.Columns["Acc"].Width  = 50;
				BaseDataGrid1.Columns["Audit"].Width  = 50;
				BaseDataGrid1.Columns["Sign"].Width  = 50;

				BaseDataGrid1.Columns["Caption"].ReadOnly=true;
				BaseDataGrid1.Columns["CatalogID"].ReadOnly=false;
				BaseDataGrid1.Columns["FunctionID"].ReadOnly=false;
				BaseDataGrid1.Columns["GroupID"].ReadOnly=false;
				BaseDataGrid1.Columns["GroupPermissionID"].ReadOnly=false;
				// Caption and every flag column share one background and text colour.
				Color backColor =Color.FromArgb(222,247,240);
                Color foreColor = Color.FromArgb(132,0,0);
				BaseDataGrid1.Columns["Caption"].DefaultCellStyle.BackColor = backColor;
                BaseDataGrid1.Columns["Caption"].DefaultCellStyle.ForeColor = foreColor;
                BaseDataGrid1.Columns["Show"].DefaultCellStyle.BackColor = backColor;
                BaseDataGrid1.Columns["Show"].DefaultCellStyle.ForeColor = foreColor;
                BaseDataGrid1.Columns["Edit"].DefaultCellStyle.BackColor = backColor;
                BaseDataGrid1.Columns["Edit"].DefaultCellStyle.ForeColor = foreColor;
                BaseDataGrid1.Columns["Del"].DefaultCellStyle.BackColor = backColor;
                BaseDataGrid1.Columns["Del"].DefaultCellStyle.ForeColor = foreColor;
                BaseDataGrid1.Columns["Acc"].DefaultCellStyle.BackColor = backColor;
                BaseDataGrid1.Columns["Acc"].DefaultCellStyle.ForeColor = foreColor;
				BaseDataGrid1.Columns["Audit"].DefaultCellStyle.BackColor = backColor;
                BaseDataGrid1.Columns["Audit"].DefaultCellStyle.ForeColor = foreColor;
				BaseDataGrid1.Columns["Sign"].DefaultCellStyle.BackColor = backColor;
                BaseDataGrid1.Columns["Sign"].DefaultCellStyle.ForeColor = foreColor;
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}		  
		}
        
		/// <summary>
		/// A control can have one parent, so adding the shared grid and list to the newly selected
		/// page takes them off the previous one before Index re-filters.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			//tabPage被选中了
			index=tabControl.SelectedIndex;
			tabArray[index].Controls.Clear();
			tabArray[index].Controls.AddRange(new Control[]{this.BaseDataGrid1, this.lisvCaption});	
			lisvCaption.Focus();
			Index();
		}

		/// <summary>
		/// Derives the catalog from the selected tab and the group from the focused list item. It
		/// rewrites dv's filter and the flag-column visibility to match.
		/// </summary>
		private void Index()
		{
			index=tabControl.SelectedIndex;
			string catalogID;
			// A tab without a Tag gives an empty catalog ID; the filter string built from it is
			// then incomplete.
			try
			{catalogID=tabArray[index].Tag.ToString();}
			catch
			{catalogID="";}
			
			try
			{
				lisvCaption.Focus();
				lisvCaption.Refresh();
																				
				string groupID ;
				// With no focused item, the group of the first GroupPermission row is used; an
				// empty table throws here and the message box below reports it.
				if(lisvCaption.FocusedItem==null)
				{
					groupID=ds.Tables["GroupPermission"].Rows[0]["GroupID"].ToString();					
				}
				else
				{
					groupID=lisvCaption.FocusedItem.Tag.ToString();
				}
                
                dv.RowFilter="GroupID = '" + groupID  + "' and CatalogID = " + catalogID ;
         
				DataRow dr;
				DataTable catalogTable=ds.Tables["FuncCatalog"];				
				// Finds the catalog row for the selected tab so its Is* flags can show or hide the
				// matching columns.
				dr=catalogTable.Rows.Find(catalogID);
				bool isShow=System.Convert.ToBoolean(dr["IsShow"]);
				bool isEdit=System.Convert.ToBoolean(dr["IsEdit"]);
				bool isDel=System.Convert.ToBoolean(dr["IsDel"]);
				bool isAcc=System.Convert.ToBoolean(dr["IsAcc"]);
				bool isAudit=System.Convert.ToBoolean(dr["IsAudit"]);
				bool isSign=System.Convert.ToBoolean(dr["IsSign"]);
				BaseDataGrid1.Columns["Show"].Visible=isShow;
				BaseDataGrid1.Columns["Edit"].Visible=isEdit;
				BaseDataGrid1.Columns["Del"].Visible=isDel;
				BaseDataGrid1.Columns["Acc"].Visible=isAcc;
				BaseDataGrid1.Columns["Audit"].Visible=isAudit;
				BaseDataGrid1.Columns["Sign"].Visible=isSign;		
			}
			catch(Exception s)
			{MessageBox.Show(s.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);}
		}

		/// <summary>
		/// Selecting another group re-filters the grid to that group within the current catalog.
		/// </summary>
		private void lisvCaption_SelectedIndexChanged(object sender, EventArgs e)
		{  
			Index();		
		}

		/// <summary>
		/// Sets all six flags to true on every row visible through dv, which is the current group
		/// and catalog only. This includes flags whose columns are hidden for this catalog.
		/// </summary>
		private void btnAll_Click(object sender, EventArgs e)
		{
			for(int i=0;i<dv.Count;i++)
			{
				dv[i]["Show"]=true;
				dv[i]["Edit"]=true;
				dv[i]["Del"]=true;                
				dv[i]["Acc"]=true;
				dv[i]["Audit"]=true;
				dv[i]["Sign"]=true;
			}
			// Repaints so the grid shows values written directly to the view rows.
			BaseDataGrid1.Refresh();
			lisvCaption.Focus();
		}

		/// <summary>
		/// Mirror of btnAll_Click: clears all six flags on the visible rows only.
		/// </summary>
		private void btnNone_Click(object sender, EventArgs e)
		{
			for(int i=0;i<dv.Count;i++)
			{
				dv[i]["Show"]=false;
				dv[i]["Edit"]=false;
				dv[i]["Del"]=false;                
				dv[i]["Acc"]=false;
				dv[i]["Audit"]=false;
				dv[i]["Sign"]=false;
			}
			BaseDataGrid1.Refresh();
			lisvCaption.Focus();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			
			// Mono's grid keeps the current row's edit pending when it loses focus, and 全选/全不选 leave
			// every row they set in edit: all edits are ended so that GetChanges sees them.
			this.BindingContext[dv].EndCurrentEdit();
			// Rows still in edit would not appear as changed, so ending edits must come before
			// HasChanges and GetChanges.
			foreach (DataRow row in ds.Tables["GroupPermission"].Rows) row.EndEdit();
			// With nothing changed, the dialog closes as OK without asking.
			if(!ds.HasChanges())
			{
				DialogResult=DialogResult.OK;
				Close();
				return;
			}

			DialogResult result= MessageBox.Show("您真的要保存以上操作吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(result == DialogResult.Yes)
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					// GetChanges keeps only added, modified or deleted rows, so unchanged
					// permissions are not sent.
					da.DataSetDirectSave(User.HostName,User.DataBaseName,ds.GetChanges(),"GroupPermission");
					MessageBox.Show("信息保存成功");
					Close();
				}
				catch(Exception ee)
				{
					MessageBox.Show(ee.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					// On failure the form stays open with its edits intact, so saving can be
					// retried.
					this.Cursor = Cursors.Default;
					return;
				}
			}
			else
			{
				// Declining discards every loaded table and pending change before closing.
				ds.Reset();
				Close();
			}
			// Reached after a successful save or after declining, so both report OK to the caller.
			DialogResult=DialogResult.OK;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Forces the grid to repaint after a cell value changes; any exception from the repaint is
		/// ignored.
		/// </summary>
		private void BaseDataGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
            try
            {
                DataGridView dataGridView1 = (DataGridView)sender;
                // Update redraws invalidated areas at once rather than waiting for the next paint
                // message.
                dataGridView1.Update();
            }
            catch
            {
            }
		}
	
	}
}
