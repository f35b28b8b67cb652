/*
 * Shows operator groups as child nodes under one root in a tree, and lets the user add, rename or
 * delete them. On load it merges four tables into one shared DataSet, keys UserGroup and
 * GroupPermission, and relates them by GroupID. Edits go through one reused EditUserGroup dialog
 * and adds through a new one per call; both raise OnMessage into txtMessage. txtMessage reads the
 * IsAdd flag, set just before each dialog opens, to choose between seeding permissions and
 * renaming the node, then saves changes. Deletion first checks ManageUsers for the group.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace PelreRen.Net.Core
{
	/// <summary>
	/// Holds one function's identifier, caption and six permission flags; the constructor copies
	/// each argument into the field of the same name.
	/// </summary>
	public struct PermissionStruct
	{
		public string Func;
		public string Caption;
		public bool Read;
		public bool Edit;
		public bool Delete;
		public bool Acc;
		public bool Audit;
		public bool Sign;
		

		public PermissionStruct(string Func, string Caption, bool Read, bool Edit, bool Delete, bool Acc, bool Audit, bool Sign)
		{
			this.Func = Func;
			this.Caption = Caption;
			this.Read = Read;
			this.Edit = Edit;
			this.Delete = Delete;
			this.Acc = Acc;
			this.Audit = Audit;
			this.Sign = Sign;

		}
				
	}
	
	/// <summary>
	/// 操作员组设置
	/// </summary>
	public class SetUserGroup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by loading, both dialogs, deletion and saving; holds the Func, UserGroup,
		/// GroupPermission and ManageUsers tables.
		/// </summary>
		System.Data.DataSet ds = new System.Data.DataSet();												
		PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();
		/// <summary>
		/// Set to true by Add and to false by edit, before the dialog opens, because txtMessage
		/// reads it to choose its branch.
		/// </summary>
		bool IsAdd = false;
		EditUserGroup editDialog = new EditUserGroup();
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ToolBar tbMain;
		private System.Windows.Forms.ToolBarButton tbSp1;
		private System.Windows.Forms.ToolBarButton tbSp2;
		private System.Windows.Forms.ToolBarButton tbExit;
		private System.Windows.Forms.ToolBarButton tbEdit;
		private System.Windows.Forms.ToolBarButton tbNew;
		private System.Windows.Forms.ToolBarButton tbSp3;
		private System.Windows.Forms.ToolBarButton tbAll;
		private System.Windows.Forms.ToolBarButton tbRefresh;
		private System.Windows.Forms.ToolBarButton tbDel;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		public SetUserGroup()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Hooked once here because the same dialog is reused; subscribing in edit would add
			// one more handler for every edit.
			editDialog.OnMessage +=new EditUserGroup.Message(txtMessage);
			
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("所有操作员组");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUserGroup));
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.tbMain = new System.Windows.Forms.ToolBar();
			this.tbSp1 = new System.Windows.Forms.ToolBarButton();
			this.tbSp2 = new System.Windows.Forms.ToolBarButton();
			this.tbExit = new System.Windows.Forms.ToolBarButton();
			this.tbNew = new System.Windows.Forms.ToolBarButton();
			this.tbEdit = new System.Windows.Forms.ToolBarButton();
			this.tbDel = new System.Windows.Forms.ToolBarButton();
			this.tbSp3 = new System.Windows.Forms.ToolBarButton();
			this.tbAll = new System.Windows.Forms.ToolBarButton();
			this.tbRefresh = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.imageList;
			this.treeView.Location = new System.Drawing.Point(0, 48);
			this.treeView.Name = "treeView";
			treeNode1.Name = "";
			treeNode1.Text = "所有操作员组";
			this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				 treeNode1});
			this.treeView.SelectedImageIndex = 0;
			this.treeView.Size = new System.Drawing.Size(560, 336);
			this.treeView.TabIndex = 1;
			this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			// 
			// tbMain
			// 
			this.tbMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					  this.tbSp1,
																					  this.tbSp2,
																					  this.tbExit,
																					  this.tbNew,
																					  this.tbEdit,
																					  this.tbDel,
																					  this.tbSp3,
																					  this.tbAll,
																					  this.tbRefresh});
			this.tbMain.DropDownArrows = true;
			this.tbMain.ImageList = this.imageList1;
			this.tbMain.Location = new System.Drawing.Point(0, 0);
			this.tbMain.Name = "tbMain";
			this.tbMain.ShowToolTips = true;
			this.tbMain.Size = new System.Drawing.Size(560, 48);
			this.tbMain.TabIndex = 2;
			this.tbMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbMain_ButtonClick);
			// 
			// tbSp1
			// 
			this.tbSp1.Name = "tbSp1";
			this.tbSp1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbSp2
			// 
			this.tbSp2.Name = "tbSp2";
			this.tbSp2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbExit
			// 
			this.tbExit.ImageIndex = 0;
			this.tbExit.Name = "tbExit";
			// 
			// tbNew
			// 
			this.tbNew.ImageIndex = 1;
			this.tbNew.Name = "tbNew";
			// 
			// tbEdit
			// 
			this.tbEdit.ImageIndex = 2;
			this.tbEdit.Name = "tbEdit";
			// 
			// tbDel
			// 
			this.tbDel.ImageIndex = 3;
			this.tbDel.Name = "tbDel";
			// 
			// tbSp3
			// 
			this.tbSp3.Name = "tbSp3";
			this.tbSp3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAll
			// 
			this.tbAll.ImageIndex = 4;
			this.tbAll.Name = "tbAll";
			// 
			// tbRefresh
			// 
			this.tbRefresh.ImageIndex = 5;
			this.tbRefresh.Name = "tbRefresh";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			// 
			// SetUserGroup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(560, 381);
			this.Controls.Add(this.tbMain);
			this.Controls.Add(this.treeView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetUserGroup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "操作员组设置";
			this.Load += new System.EventHandler(this.SetUserGroup_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		#region Load
		private void SetUserGroup_Load(object sender, System.EventArgs e)
		{

			
			try
			{
				// Each Merge adds a query result as a table under the given name; the Func rows
				// carry the catalog's default flags that txtMessage copies for new groups.
				ds.Merge(da.DataSetDirectLoad(User.HostName,User.DataBaseName,"Func","select Func.FunctionID, FuncCatalog.* from Func left join FuncCatalog on Func.CatalogID = FuncCatalog.CatalogID"));
				ds.Merge(da.DataSetDirectLoad(User.HostName,User.DataBaseName,"UserGroup","select * from UserGroup"));
				ds.Merge(da.DataSetDirectLoad(User.HostName,User.DataBaseName,"GroupPermission","select * from GroupPermission"));
				ds.Merge(da.DataSetDirectLoad(User.HostName,User.DataBaseName,"ManageUsers","select * from ManageUsers"));

			
			}
			catch(System.Data.OleDb.OleDbException err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			catch (System.Data.SqlClient.SqlException err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			catch (System.Net.Sockets.SocketException err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			catch(Exception err)
			{
				// A null-reference failure whose text matches this message ends loading without a
				// message box; any other failure shows its message.
				if (err.Message !="未将对象引用设置到对象的实例。")
				{
					System.Windows.Forms.MessageBox.Show(err.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				return;
			}

			try
			{
				// create primary key
			
				ds.Tables["UserGroup"].PrimaryKey = new DataColumn[]
				{
					ds.Tables["UserGroup"].Columns["GroupID"]
				};
				// The UserGroup key is what lets delete find a row with Rows.Find.
				ds.Tables["GroupPermission"].PrimaryKey = new DataColumn[]
				{
					ds.Tables["GroupPermission"].Columns["GroupPermissionID"]
				};
			
			
				// create relation
				DataColumn parentColumn, childColumn;
				parentColumn = ds.Tables["UserGroup"].Columns["GroupID"];
				childColumn = ds.Tables["GroupPermission"].Columns["GroupID"];
				
				// With constraints on, a GroupPermission row whose GroupID is absent from
				// UserGroup makes the relation fail, and the catch below reports it.
				ds.EnforceConstraints = true ;
				DataRelation relation = new DataRelation("UsersUsersPermerssion", parentColumn, childColumn);
				ds.Relations.Add(relation);
			
				DataTable dt = ds.Tables["UserGroup"];
				for (int i=0;i<dt.Rows.Count;i++)
				{
					string name = dt.Rows[i]["Caption"].ToString();
					TreeNode tn = new TreeNode();
					tn.SelectedImageIndex = 1;
					tn.ImageIndex = 1;
					// Tag holds the GroupID value; edit and delete cast it to Guid, so this column
					// must hold Guid values.
					tn.Tag = dt.Rows[i]["GroupID"];
					tn.Text = name;
					treeView.Nodes[0].Nodes.Add(tn);
							

				}
				treeView.Nodes[0].Expand();
			
			}
			catch( Exception err)
			{

				
				System.Windows.Forms.MessageBox.Show(err.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return ;
			}
		
		}


		#endregion

		#region Event

		private void treeView_DoubleClick(object sender, System.EventArgs e)
		{
			edit();
		}
		#endregion

		#region Edit
		private void edit()
		{
			IsAdd = false;
			// The root node carries no GroupID, so it is excluded.
			if (treeView.SelectedNode != null && treeView.SelectedNode!= treeView.Nodes[0])
			{
				
				string name = treeView.SelectedNode.Text;
				Guid id = (Guid)treeView.SelectedNode.Tag;
				editDialog.Write(ds,id,name);
				editDialog.ShowDialog();
			}



		}

		#endregion

#region Delete
		private void delete()
		{
			if (treeView.SelectedNode != null && treeView.SelectedNode!= treeView.Nodes[0])
			{
				string name = treeView.SelectedNode.Text;
				string id = treeView.SelectedNode.Tag.ToString();
				//判断是否这个用户组被用户使用中.
				DataView dvMU = new DataView(ds.Tables["ManageUsers"]);
				// The group ID is compared as a quoted literal; a count above zero means some user
				// still belongs to the group.
				dvMU.RowFilter = "GroupID = '"+id+"'";
				if (dvMU.Count>0)
				{
					System.Windows.Forms.MessageBox.Show("操作员组 '" + name + "' 正被用户使用中，不能被删除。","示例系统 W7",
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				DialogResult r;
				r = System.Windows.Forms.MessageBox.Show("您真的要删除操作员组("+name+")吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question );
				if (r == DialogResult.Yes)
				{
					DataTable dt = ds.Tables["UserGroup"];
					Guid groupID = (Guid)treeView.SelectedNode.Tag;
					DataRow row = dt.Rows.Find(groupID);
					if (row == null)
					{
						return;
					}
					// This only marks the row as deleted; through the relation's default cascade
					// rule, its GroupPermission rows are marked too, so GetChanges carries both.
					row.Delete();
					this.Cursor = Cursors.WaitCursor;
					try 
					{
						// Only pending changes are sent; the node is removed only after the save
						// succeeds.
						da.DataSetDirectSave(User.HostName, User.DataBaseName,ds.GetChanges(),"UserGroup");
						ds.AcceptChanges();
						treeView.SelectedNode.Remove();
					}
					catch(Exception err)
					{
						// On failure, the deleted rows are restored and the tree is left
						// unchanged.
						ds.RejectChanges();
						System.Windows.Forms.MessageBox.Show(err.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					this.Cursor = Cursors.Default;
				}

			}
			

		}

		#endregion

		private void tbMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Actions follow the button's position in tbMain.Buttons: 0, 1 and 6 are separators, 2
			// closes, 3 adds, 4 edits, 5 deletes, 7 expands and 8 refreshes, so reordering the
			// buttons changes what each one does.
			switch (tbMain.Buttons.IndexOf(e.Button)) 
			{
				case 2:
					this.Close();
					break;
				case 4:
					//edit
					edit();
					break;
				case 5:
					delete();
					break;
				case 3:
					Add();
					break;
				case 7:
					//expandAll
					treeView.ExpandAll();
					break;
				case 8:
					// Refresh only repaints the control; the data is not reloaded.
					treeView.Refresh();
					treeView.ExpandAll();
					break;

			}
		}
		#region Add
		private void Add()
		{
	
			// A fresh dialog is made for each add and disposed after it closes; its handler is
			// attached before it is shown.
			EditUserGroup f = new EditUserGroup(ds);
			f.OnMessage +=new EditUserGroup.Message(txtMessage);
			IsAdd = true;
			f.ShowDialog();
			f.Dispose();
		}
		#endregion

		#region Message
		private void txtMessage(Guid GroupID, string Name)
		{
		
			if (IsAdd)
			{
				//增加新操作员组的操作权限表
				DataTable dt = ds.Tables["GroupPermission"];
				// A new group gets one permission row per Func row with the function's default
				// flags, e.g. 12 functions give 12 rows with new IDs.
				foreach(DataRow r0 in ds.Tables["Func"].Rows)
				{
					DataRow r = dt.NewRow();
					r.BeginEdit();
				
					r["GroupPermissionID"] = Guid.NewGuid();
					r["GroupID"] = GroupID;
					r["FunctionID"] = r0["FunctionID"];
					r["Show"] = r0["IsShow"];
					r["Edit"] = r0["IsEdit"];
					r["Del"] = r0["IsDel"];
					r["Acc"] = r0["IsAcc"];
					r["Audit"] = r0["IsAudit"];
					r.EndEdit();
					dt.Rows.Add(r);
				}
				
			}
			else
			{
				// For an edit, the selected node is still the group that edit opened.
				treeView.SelectedNode.Text = Name;
			}
			// If the dialog changed nothing, nothing is saved.
			if (ds.HasChanges())
			{
				this.Cursor = Cursors.WaitCursor;
				try 
				{
					da.DataSetDirectSave(User.HostName, User.DataBaseName,ds.GetChanges(),"UserGroup");
					ds.AcceptChanges();
					// The new node is added only after the save and AcceptChanges succeed; on
					// failure RejectChanges drops the new rows.
					if (IsAdd)
					{
						//增加到树型
						TreeNode tn = new TreeNode();
						tn.Tag = GroupID;
						tn.Text = Name;
						tn.SelectedImageIndex = 1;
						tn.ImageIndex = 1;
						treeView.Nodes[0].Nodes.Add(tn);

					}

				}
				catch(Exception err)
				{
					ds.RejectChanges();
					System.Windows.Forms.MessageBox.Show(err.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				this.Cursor = Cursors.Default;
			}

		}
		#endregion

		static DataView dvFC = new DataView();
	}
}
