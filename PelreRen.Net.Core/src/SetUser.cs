/*
 * A dialog for managing operator accounts. On load it merges five tables into one DataSet, sets
 * keys and a relation, and lists the operators under the tree's single root node. Add and edit
 * open an EditOperator form over the same DataSet, and that form calls back into txtMessage.
 * txtMessage copies the chosen group's permission rows onto the user's rows, saves every pending
 * change and updates the tree. Delete checks the current operator and open PosLog rows before
 * removing and saving the user row. Each node carries the UserID in Tag and the text "(code)name",
 * which edit parses back.
 */
namespace PelreRen.Net.Core
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Data.SqlClient;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using PelreRen.DataAccessProxy;
public class SetUser : System.Windows.Forms.Form
    {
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

		/// <summary>
		/// Holds every loaded table and is shared with the EditOperator forms; each save sends
		/// ds.GetChanges(), so pending changes in any table go out together.
		/// </summary>
		private System.Data.DataSet ds = new System.Data.DataSet();
		/// <summary>
		/// Performs all reads and writes against User.HostName and User.DataBaseName.
		/// </summary>
		private PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();

		public SetUser()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("所有操作员");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUser));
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
			treeNode1.Text = "所有操作员";
			this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {treeNode1});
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
			// SetUser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(560, 381);
			this.Controls.Add(this.tbMain);
			this.Controls.Add(this.treeView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetUser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "操作员设置";
			this.Load += new System.EventHandler(this.SetUser_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Shows the form modally and disposes it once the dialog closes.
		/// </summary>
		public static void UserSet()
		{
			SetUser newUser=new SetUser();
			newUser.ShowDialog();
			newUser.Dispose();
		}

		private void SetUser_Load(object sender, System.EventArgs e)
		{
			try
			{
				//主显示表
				this.ds.Merge(da.DataSetDirectLoad(User.HostName, User.DataBaseName, "ManageUsers", 
					"SELECT [ManageUsers].UserID,[ManageUsers].Username,[ManageUsers].Password,"+
					"[ManageUsers].GroupID,UserGroup.GroupID, [ManageUsers].FilialeID AS FilialeID,"+
					"UserGroup.Caption,ManageUsers.IsSys,ManageUsers.IsPos,ManageUsers.Computer,"+
					"ManageUsers.Operator,ManageUsers.OpTime,ManageUsers.Usercode FROM [ManageUsers] "+
					"left JOIN UserGroup "+
					"ON [ManageUsers].GroupID = UserGroup.GroupID"));
				//权限组>>
				this.ds.Merge(da.DataSetDirectLoad(User.HostName, User.DataBaseName, "UserGroup", "select IsSys,GroupID,Caption from UserGroup"));
				//操作员权限
				this.ds.Merge(da.DataSetDirectLoad(User.HostName, User.DataBaseName, "UserPermission", "select * from UserPermission"));
				//组权限======================
				this.ds.Merge(da.DataSetDirectLoad(User.HostName, User.DataBaseName, "GroupPermission", "select * from GroupPermission"));
				//Filale
				this.ds.Merge(da.DataSetDirectLoad(User.HostName, User.DataBaseName, "Filiale", "select FilialeID, Name from Filiale"));
				// The placeholder row goes first in Filiale and exists only in memory: accepted, it is
				// no change to save.
				DataRow dr=this.ds.Tables["Filiale"].NewRow();
				dr["FilialeID"]="(空)";
				dr["Name"]="(空)";
				this.ds.Tables["Filiale"].Rows.InsertAt(dr,0);
				dr.AcceptChanges();
			}
			catch(SqlException err)
			{
				MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Setting DialogResult on a modal form closes it once Load returns, so any load
				// failure shows the message and then closes the dialog.
				this.DialogResult=DialogResult.OK;
				return;
			}
			catch(System.Net.Sockets.SocketException err)
			{
				MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.DialogResult=DialogResult.OK;
				return;
			}
			catch (System.Exception err)
			{
				MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.DialogResult=DialogResult.OK;
				return;
			}

			// Reached only when all five loads succeeded.
			try
			{
				//PrimaryKey
				this.ds.Tables["ManageUsers"].PrimaryKey = new DataColumn[1]{ds.Tables["ManageUsers"].Columns["UserID"]};
				// With Username and Usercode unique, a duplicate name or code written into the
				// table raises a ConstraintException.
				this.ds.Tables["ManageUsers"].Columns["Username"].Unique=true;
				this.ds.Tables["ManageUsers"].Columns["Usercode"].Unique=true;
				this.ds.Tables["UserGroup"].PrimaryKey = new DataColumn[1]{ds.Tables["UserGroup"].Columns["GroupID"]};
				this.ds.Tables["UserPermission"].PrimaryKey = new DataColumn[1]{ds.Tables["UserPermission"].Columns["UserPermissionID"]};
				// GroupPermission is keyed on its first column, whatever that column is named.
				this.ds.Tables["GroupPermission"].PrimaryKey = new DataColumn[1]{ds.Tables["GroupPermission"].Columns[0]};

				DataColumn dc0=this.ds.Tables["ManageUsers"].Columns["UserID"];
				DataColumn dc1=this.ds.Tables["UserPermission"].Columns["UserID"];
				this.ds.EnforceConstraints=true;
				// The relation creates a foreign key: every UserPermission.UserID must match a
				// ManageUsers row, or adding it throws and the catch below leaves the tree without
				// users. By default, deleting a user row also deletes that user's UserPermission
				// rows in the DataSet.
				DataRelation relation = new DataRelation("UsersUsersPermerssion", dc0, dc1);
				this.ds.Relations.Add(relation);

				DataView dv = new DataView(this.ds.Tables["ManageUsers"]);
				dv.Sort="Username";
				//系统管理员账号不可见
				dv.RowFilter="Not (IsSys = 1 And Usercode = 'Administrator' And Username =  '系统管理员')";
				for(int i=0;i<dv.Count;i++)
				{
					// For example, Usercode "A01" and Username "Li" give "(A01)Li", the form edit
					// parses back.
					string nodeText="("+dv[i]["Usercode"].ToString()+")"+dv[i]["Username"].ToString();

					TreeNode node = new TreeNode();
					node.SelectedImageIndex=1;
					node.ImageIndex=1;
					// edit and delete cast this Tag to Guid, so the UserID column must hold Guid
					// values.
					node.Tag=dv[i]["UserID"];
					node.Text=nodeText;
					this.treeView.Nodes[0].Nodes.Add(node);
				}
				this.treeView.Nodes[0].Expand();
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void treeView_DoubleClick(object sender, System.EventArgs e)
		{
			edit();
		}

		//新建>>
		void Add()
		{
			// Add hands the DataSet to the constructor, while edit passes it through Write
			// together with the parsed node values.
			EditOperator Fm_Operatoradd= new EditOperator(this.ds);
			Fm_Operatoradd.OnMessage +=new PelreRen.Net.Core.EditOperator.Message(txtMessage);
			Fm_Operatoradd.ShowDialog();
			Fm_Operatoradd.Dispose();
		}

		//编辑
		void edit()
		{
			if (this.treeView.SelectedNode!=this.treeView.Nodes[0])
			{
				EditOperator Fm_Operatoredit= new EditOperator();
				Fm_Operatoredit.OnMessage +=new PelreRen.Net.Core.EditOperator.Message(txtMessage);
				string nodeText=this.treeView.SelectedNode.Text;
				// Parsing "(A01)Li": closeIndex is 4, so the name is Substring(5), "Li", and the
				// code is Substring(1, 3), "A01".
				int closeIndex=nodeText.IndexOf(")",0);
				string UserName=nodeText.Substring(closeIndex+1).Trim();
				string UserCode=nodeText.Substring(1,closeIndex-1);
				Fm_Operatoredit.Write(this.ds, (Guid)this.treeView.SelectedNode.Tag,UserCode,UserName);
				Fm_Operatoredit.ShowDialog();
				Fm_Operatoredit.Dispose();
			}
		}

		//删除
		void delete()
		{
			if (this.treeView.SelectedNode!=this.treeView.Nodes[0])
			{
				string nodeText=this.treeView.SelectedNode.Text;
				Guid UserId = (Guid)(this.treeView.SelectedNode.Tag);
				// The Guid is compared in its string form with User.Id, so the current operator
				// cannot delete their own account.
				if(UserId.ToString()==User.Id)
				{
					MessageBox.Show(nodeText+"是当前操作员，不能删除", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					DialogResult result = MessageBox.Show("您真的要删除用户"+nodeText+"吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(result==DialogResult.Yes)
					{
						try
						{
							DataTable dt = this.ds.Tables["ManageUsers"];
							DataRow dr = dt.Rows.Find(UserId);
							if(dr==null)
							{
								return;
							}
							// Single quotes in the code are doubled so the value stays inside the
							// SQL literal.
							string strSQL="select Count(*) from PosLog Where IsSum = 0 And UserCode = '"+dr["Usercode"].ToString().Replace("'", "''")+"'";
							// Any PosLog row for this code with IsSum = 0 blocks the deletion.
							int openCount=System.Convert.ToInt32(da.GetDBFieldValue(User.DataBaseName, strSQL));
							if(openCount>0)
							{
								MessageBox.Show(nodeText+"在前台收款没做交接班,不能删除", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return;
							}
							// Delete only marks the row, and through the relation its permission
							// rows too; nothing reaches the database until the save below.
							dr.Delete();
						}
						catch (Exception err)
						{
							MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}

						this.Cursor=Cursors.WaitCursor;
						try
						{
							// On success AcceptChanges commits the deletion in memory and the node
							// is removed; on failure RejectChanges restores every pending change,
							// so the tree still matches the data.
							this.da.DataSetDirectSave(User.HostName, User.DataBaseName, this.ds.GetChanges(), "ManageUsers");
							this.ds.AcceptChanges();
							this.treeView.SelectedNode.Remove();
						}
						catch (Exception err)
						{
							this.ds.RejectChanges();
							MessageBox.Show(err.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						this.Cursor=Cursors.Default;
					}
				}
			}
		}
		private void tbMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Indices count separators too: 2 exit, 3 new, 4 edit, 5 delete, 7 expand, 8 refresh.
			// Reordering the toolbar buttons changes which action each click runs.
			switch(tbMain.Buttons.IndexOf(e.Button))
			{
				case 2:
					this.Close();
					break;
				case 4:
					edit();
					break;
				case 5:
					delete();
					break;
				case 3:
					Add();
					break;
				case 7:
					treeView.ExpandAll();
					break;
				case 8:
					// Refresh only repaints the tree; it does not reload any data.
					this.treeView.Refresh();
					this.treeView.ExpandAll();
					break;
			}
		}
		//操作员设置个性化权限
		private void txtMessage(bool IsAdd,Guid UserID,Guid GroupID,string Code,string Name)
		{
			// Called back by the EditOperator form after an add or an edit, with the user's and
			// group's ids and the code and name to show.
			try
			{
				DataView dvUser = new DataView(ds.Tables["UserPermission"]);
				// The Guids are compared as string literals in the filter expression.
				dvUser.RowFilter = "UserID = '"+UserID.ToString()+"'";
				int userRowCount=dvUser.Count;
				DataView dv = new DataView(ds.Tables["GroupPermission"]);
				dv.RowFilter = "GroupID = '"+GroupID.ToString()+"'";
				for(int i=0;i<dv.Count;i++)
				{
					// A null permission value makes Convert throw; the catch then reports it and
					// skips the save.
					bool Show = System.Convert.ToBoolean(dv[i]["Show"]);
					bool Edit = System.Convert.ToBoolean(dv[i]["Edit"]);
					bool Del = System.Convert.ToBoolean(dv[i]["Del"]);
					bool Acc = System.Convert.ToBoolean(dv[i]["Acc"]);
					bool Audit = System.Convert.ToBoolean(dv[i]["Audit"]);
					int FunctionID = System.Convert.ToInt32(dv[i]["FunctionID"]);
					// The user's rows are overwritten by position, a new row is added for each group
					// row beyond them, and the user's rows beyond the group's are deleted below. For
					// example, 5 group rows and 3 user rows gives 3 overwrites and 2 new rows, while
					// 3 group rows and 5 user rows gives 3 overwrites and 2 deletions.
					if(i<userRowCount)
					{
						dvUser[i]["UserID"] = UserID;
						dvUser[i]["FunctionID"] = FunctionID;
						dvUser[i]["Show"] = Show;
						dvUser[i]["Edit"] = Edit;
						dvUser[i]["Del"] = Del;
						dvUser[i]["Acc"] = Acc;
						dvUser[i]["Audit"] = Audit;
					}
					else
					{
						DataTable dt = ds.Tables["UserPermission"];
						DataRow newRow = dt.NewRow();
						newRow["UserPermissionID"] =Guid.NewGuid();
						newRow["UserID"] = UserID;
						newRow["FunctionID"] = FunctionID;
						newRow["Show"] = Show;
						newRow["Edit"] = Edit;
						newRow["Del"] = Del;
						newRow["Acc"] = Acc;
						newRow["Audit"] = Audit;
						// Sign is not copied from the group: the row keeps the column's default, as
						// saved, so a later edit in this session does not write a null into it.
						newRow["Sign"] = false;
						dt.Rows.Add(newRow);
					}
				}
				// Deleting from the highest index down keeps the lower positions in dvUser valid,
				// because each deleted row drops out of the view.
				for(int i=userRowCount-1;i>=dv.Count;i--)
					dvUser[i].Delete();
			}
			catch (Exception er)
			{
				MessageBox.Show(er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// HasChanges also counts changes the edit form made to ds, so a user edit is saved
			// even when the permissions end up unchanged; with no changes at all, nothing is saved
			// and the tree is left alone.
			if(ds.HasChanges())
			{
				//Save
				this.Cursor=Cursors.WaitCursor;
				try
				{
					this.da.DataSetDirectSave(User.HostName, User.DataBaseName, this.ds.GetChanges(), "ManageUsers");
					this.ds.AcceptChanges();
					//树状显示>>
					if(IsAdd==true)
					{
						// New nodes get no image index of their own, so they show the tree's
						// default image 0 rather than image 1.
						TreeNode node = new TreeNode();
						node.Tag=UserID;
						node.Text="("+Code+")"+Name;
						treeView.Nodes[0].Nodes.Add(node);
					}
					else
					{
						// The selected node is the one edit opened the dialog for, because that
						// dialog is modal.
						this.treeView.SelectedNode.Text="("+Code+")"+Name;
					}
					//树状显示<<
				}
				catch (Exception er)
				{
					// RejectChanges discards pending changes in every table, including those made
					// in the edit form.
					this.ds.RejectChanges();
					MessageBox.Show(er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				this.Cursor=Cursors.Default;
			}

		}
	}
}
