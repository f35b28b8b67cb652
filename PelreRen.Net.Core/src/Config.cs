/*
 * Keeps local configuration in step with the database and the disk. ReadFuncDef loads function and
 * option tables through DataAccess, merges FuncData.Xml into them as the source, saves the changes
 * and rewrites the file. TestSaPassword and TestSQLServerConnect share one loop: read a password
 * from sa.txt, then prompt until a connection test passes or the user cancels.
 * TestSQLServerConnect also stores the accepted password in User.saPassword. FileMainExist builds
 * a Bak folder tree and calls FileBakExist, which decides whether a file is copied into the backup
 * or restored from it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using PelreRen.DataAccessProxy;
using System.Runtime.Remoting;
using System.Data.SqlClient;

namespace PelreRen.Net.Core
{
	/// <summary>
	/// Holds no state; each method creates its own DataAccess and uses file paths relative to the
	/// process's current directory.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public Config()
		{
		}

		/// <summary>
		/// 上传主数据方法
		/// </summary>
		/// <param name="DataBaseName">数据库名称</param>
		/// <returns></returns>
		public bool ReadFuncDef( string DataBaseName)
		{
			// Without a host name nothing is loaded and false is returned, so User.HostName must
			// be set before calling.
			if( User.HostName == null ) return false;

			try
			{
				PelreRen.DataAccessProxy.DataAccess d = new PelreRen.DataAccessProxy.DataAccess();

				System.Data.DataSet Ds_Current = new System.Data.DataSet();
				System.Data.DataSet Ds_Buffer = new System.Data.DataSet();
				// Both sets get the same schema first, so database rows and XML rows land in
				// tables with the same names and columns, which the Select filters and field
				// copies below rely on.
				Ds_Current.ReadXmlSchema("FuncSchema.Xsd");
				Ds_Buffer.ReadXmlSchema("FuncSchema.Xsd");

				//读当前数据库数据
				Ds_Current.Merge( d.DataSetDirectLoad( User.HostName, DataBaseName, "FuncCatalog", "Select * from FuncCatalog" ));
				Ds_Current.Merge( d.DataSetDirectLoad( User.HostName, DataBaseName, "Func", "Select * from Func" ));

				Ds_Current.Merge( d.DataSetDirectLoad( User.HostName, DataBaseName, "OptionCatalog", "Select * from OptionCatalog" ));
				Ds_Current.Merge( d.DataSetDirectLoad( User.HostName, DataBaseName, "SysOption", "Select * from SysOption" ));

				// The buffer read from FuncData.Xml is the source: current rows missing from it
				// are deleted, differing fields are overwritten, and rows found only in it are
				// inserted.
				Ds_Buffer.ReadXml("FuncData.Xml");


				//合并功能
				//Ds_Current,需要更新的
				//Ds_Buffer，缓冲的
				DataRow[] drs;
				DataRow drcurrent;
				DataRow[] drsc;
				DataRow drnew;
				//功能
				foreach ( DataRow dr in Ds_Current.Tables["Func"].Rows )
				{
					// The filter is built by concatenation, so a FunctionID of 5 gives "FunctionID
					// = 5"; a row with any match is kept here and updated in a later pass.
					drs = Ds_Buffer.Tables["Func"].Select("FunctionID = " + dr["FunctionID"].ToString());
					if( drs.Length > 0 )
					{
						//源头数据依旧存在
					}
					else
					{
						// Later Select calls see only current rows, so a row deleted here is not
						// found again by the update passes.
						dr.Delete();
					}
				}
				foreach ( DataRow dr in Ds_Current.Tables["FuncCatalog"].Rows )
				{
					drs = Ds_Buffer.Tables["FuncCatalog"].Select("CatalogID = " + dr["CatalogID"].ToString());
					if( drs.Length > 0 )
					{
						//源头数据依旧存在
					}
					else
					{
						dr.Delete();
					}
				}

				// Catalogs are merged before functions; each buffer row either updates the first
				// matching current row field by field or is copied in as a new row.
				foreach ( DataRow dr in Ds_Buffer.Tables["FuncCatalog"].Rows )
				{
					//有源头数据
					drsc = Ds_Current.Tables["FuncCatalog"].Select("CatalogID = " + dr["CatalogID"].ToString());
					if( drsc.Length > 0 )
					{
						//存在则更新属性
						if( drsc[0]["Caption"].ToString() != dr["Caption"].ToString() )
							drsc[0]["Caption"] = dr["Caption"];
						// Flags are compared as booleans, so a DBNull in either row makes
						// Convert.ToBoolean throw and ends the whole merge in the catch with
						// false.
						if( System.Convert.ToBoolean(drsc[0]["IsShow"]) != System.Convert.ToBoolean(dr["IsShow"]) )
							drsc[0]["IsShow"] = dr["IsShow"];
						if( System.Convert.ToBoolean(drsc[0]["IsEdit"]) != System.Convert.ToBoolean(dr["IsEdit"]) )
							drsc[0]["IsEdit"] = dr["IsEdit"];
						if( System.Convert.ToBoolean(drsc[0]["IsDel"]) != System.Convert.ToBoolean(dr["IsDel"]) )
							drsc[0]["IsDel"] = dr["IsDel"];
						if( System.Convert.ToBoolean(drsc[0]["IsAcc"]) != System.Convert.ToBoolean(dr["IsAcc"]) )
							drsc[0]["IsAcc"] = dr["IsAcc"];
						if( System.Convert.ToBoolean(drsc[0]["IsAudit"]) != System.Convert.ToBoolean(dr["IsAudit"]) )
							drsc[0]["IsAudit"] = dr["IsAudit"];
						if( System.Convert.ToBoolean(drsc[0]["IsSign"]) != System.Convert.ToBoolean(dr["IsSign"]) )
							drsc[0]["IsSign"] = dr["IsSign"];
					}
					else  //插入新的
					{
						drnew = Ds_Current.Tables["FuncCatalog"].NewRow();
						drnew["CatalogID"] = dr["CatalogID"];
						drnew["Caption"] = dr["Caption"];
						drnew["IsShow"] = dr["IsShow"];
						drnew["IsEdit"] = dr["IsEdit"];
						drnew["IsDel"] = dr["IsDel"];
						drnew["IsAcc"] = dr["IsAcc"];
						drnew["IsAudit"] = dr["IsAudit"];
						drnew["IsSign"] = dr["IsSign"];
						// Rows.Add gives the row the Added state, which HasChanges and GetChanges
						// pick up at the end.
						Ds_Current.Tables["FuncCatalog"].Rows.Add(drnew);
					}
				}
				foreach ( DataRow dr in Ds_Buffer.Tables["Func"].Rows )
				{
					//有源头数据
					drsc = Ds_Current.Tables["Func"].Select("FunctionID = " + dr["FunctionID"].ToString());
					if( drsc.Length > 0 )
					{
						//存在则更新属性
						if( drsc[0]["Name"].ToString() != dr["Name"].ToString() )
							drsc[0]["Name"] = dr["Name"];
						if( drsc[0]["Caption"].ToString() != dr["Caption"].ToString() )
							drsc[0]["Caption"] = dr["Caption"];
						// CatalogID is compared as an integer here, so a DBNull throws; in
						// SysOption the same column is compared as text instead.
						if( System.Convert.ToInt32(drsc[0]["CatalogID"]) != System.Convert.ToInt32(dr["CatalogID"]) )
							drsc[0]["CatalogID"] = dr["CatalogID"];
					}
					else  //插入新的
					{
						drnew = Ds_Current.Tables["Func"].NewRow();
						drnew["FunctionID"] = dr["FunctionID"];
						drnew["Name"] = dr["Name"];
						drnew["Caption"] = dr["Caption"];
						drnew["CatalogID"] = dr["CatalogID"];
						Ds_Current.Tables["Func"].Rows.Add(drnew);
					}
				}
				//选项
				foreach ( DataRow dr in Ds_Current.Tables["SysOption"].Rows )
				{
					drs = Ds_Buffer.Tables["SysOption"].Select("SysOptionID = " + dr["SysOptionID"].ToString());
					if( drs.Length > 0 )
					{
						//源头数据依旧存在
					}
					else
					{
						dr.Delete();
					}
				}
				foreach ( DataRow dr in Ds_Current.Tables["OptionCatalog"].Rows )
				{
					drs = Ds_Buffer.Tables["OptionCatalog"].Select("CatalogID = " + dr["CatalogID"].ToString());
					if( drs.Length > 0 )
					{
						//源头数据依旧存在
					}
					else
					{
						dr.Delete();
					}
				}

				foreach ( DataRow dr in Ds_Buffer.Tables["OptionCatalog"].Rows )
				{
					//有源头数据
					drsc = Ds_Current.Tables["OptionCatalog"].Select("CatalogID = " + dr["CatalogID"].ToString());
					if( drsc.Length > 0 )
					{
						//存在则更新属性
						if( drsc[0]["Caption"].ToString() != dr["Caption"].ToString() )
							drsc[0]["Caption"] = dr["Caption"];
						// IsBool is compared through its text form, where DBNull becomes an empty
						// string, so a missing value does not throw.
						if( System.Convert.ToString(drsc[0]["IsBool"]) != System.Convert.ToString(dr["IsBool"]) )
							drsc[0]["IsBool"] = dr["IsBool"];
						if( System.Convert.ToBoolean(drsc[0]["IsHidden"]) != System.Convert.ToBoolean(dr["IsHidden"]) )
							drsc[0]["IsHidden"] = dr["IsHidden"];
					}
					else  //插入新的
					{
						drnew = Ds_Current.Tables["OptionCatalog"].NewRow();
						drnew["CatalogID"] = dr["CatalogID"];
						drnew["Caption"] = dr["Caption"];
						drnew["IsBool"] = dr["IsBool"];
						drnew["IsHidden"] = dr["IsHidden"];
						Ds_Current.Tables["OptionCatalog"].Rows.Add(drnew);
					}
				}
				foreach ( DataRow dr in Ds_Buffer.Tables["SysOption"].Rows )
				{
					//有源头数据
					drsc = Ds_Current.Tables["SysOption"].Select("SysOptionID =  " + dr["SysOptionID"].ToString());
					if( drsc.Length > 0 )
					{
						//存在则更新属性
						if( drsc[0]["Name"].ToString() != dr["Name"].ToString() )
							drsc[0]["Name"] = dr["Name"];
						if( drsc[0]["Caption"].ToString() != dr["Caption"].ToString() )
							drsc[0]["Caption"] = dr["Caption"];
						if( System.Convert.ToString(drsc[0]["CatalogID"]) != System.Convert.ToString(dr["CatalogID"]) )
							drsc[0]["CatalogID"] = dr["CatalogID"];
						// Values are compared as text, so an empty one (DBNull) does not throw. An
						// empty value in the file leaves the database's, as an insert leaves the
						// column's default.
						if( dr["Value"] != DBNull.Value && System.Convert.ToString(drsc[0]["Value"]) != System.Convert.ToString(dr["Value"]) )
							drsc[0]["Value"] = dr["Value"];
						if( dr["BoolValue"] != DBNull.Value && System.Convert.ToString(drsc[0]["BoolValue"]) != System.Convert.ToString(dr["BoolValue"]) )
							drsc[0]["BoolValue"] = dr["BoolValue"];
						// StringValue is copied even when the file holds DBNull, so an empty value
						// in the file clears the database's value.
						if( System.Convert.ToString(drsc[0]["StringValue"]) != System.Convert.ToString(dr["StringValue"]) )
							drsc[0]["StringValue"] = dr["StringValue"];
					}
					else  //插入新的
					{
						drnew = Ds_Current.Tables["SysOption"].NewRow();
						drnew["SysOptionID"] = dr["SysOptionID"];
						drnew["Caption"] = dr["Caption"];
						drnew["Name"] = dr["Name"];
						// Inserted rows copy Value and BoolValue as they are, DBNull included.
						drnew["Value"] = dr["Value"];
						drnew["BoolValue"] = dr["BoolValue"];
						drnew["StringValue"] = dr["StringValue"];
						drnew["CatalogID"] = dr["CatalogID"];
						Ds_Current.Tables["SysOption"].Rows.Add(drnew);
					}
				}

				//提交更改
				if( Ds_Current.HasChanges() )
				{
					// GetChanges returns only the changed rows of all four tables; the same change
					// set is passed twice, once with FuncCatalog and once with OptionCatalog as
					// the table name.
					d.DataSetDirectSave( User.HostName, DataBaseName, Ds_Current.GetChanges(), "FuncCatalog");
					d.DataSetDirectSave( User.HostName, DataBaseName, Ds_Current.GetChanges(), "OptionCatalog");
					// AcceptChanges runs only after both saves return, so if a save throws nothing
					// is accepted and FuncData.Xml is not rewritten; otherwise the file is
					// overwritten with the saved state.
					Ds_Current.AcceptChanges();

					//FuncData.XML文件还在维持
					Ds_Current.WriteXml ( "FuncData.Xml" );
				}

			}
			catch( Exception ee)
			{
				//处理结果
				System.Windows.Forms.MessageBox.Show( "功能设置过程出错："+ee.Message, "警告", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
				// Any failure while loading, merging or saving shows one warning and returns
				// false; true means the merge ran, whether or not anything changed.
				return false;
			}
			return true;
		}

		/// <summary>
		/// 测试SQL Server口令
		/// </summary>
		/// <returns></returns>
		public string TestSaPassword()
		{
			// The wait cursor is reset before every return in this method.
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			string strPassword = "";
			try
			{
				PelreRen.DataAccessProxy.DataAccess d =new PelreRen.DataAccessProxy.DataAccess();
				FileStream fs = null;
				StreamReader sr = null;
				try
				{
					// OpenOrCreate makes an empty sa.txt when none exists; ReadLine then returns
					// null, which becomes an empty password, as does any error while opening or
					// reading.
					fs =new FileStream("sa.txt",FileMode.OpenOrCreate,FileAccess.Read);
					sr =new StreamReader(fs);
					strPassword = sr.ReadLine();
					if(strPassword == null) strPassword="";
				}
				catch
				{
					strPassword ="";
				}
				finally
				{
					if( fs != null ) fs.Close();
					if( sr != null ) sr.Close();
				}

				// The loop repeats until a password connects or the dialog closes without OK; each
				// failure shows a warning before the prompt.
				while(true)
				{
					if(d.TestSqlServerConnect(strPassword) == true)
					{
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						return strPassword;
					}
					MessageBox.Show("SQL Server 系统管理员口令不正确，请重新输入", "网亿天下 W7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					SaPassword dialogBox = new SaPassword();
					DialogResult result = dialogBox.ShowDialog();
					if(result != DialogResult.OK)
					{
						break;
					}
					// The next attempt uses the static Password of SaPassword, read after the
					// dialog closed with OK.
					strPassword = SaPassword.Password;
				}
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				// null means the user gave up, and the exception path also returns null after
				// showing its message, so callers cannot tell the two apart.
				return null;
			}
			catch(Exception exp)
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				MessageBox.Show(exp.Message);
				return null;
			}
		}

		/// <summary>
		/// 测试SQL Server连接
		/// </summary>
		/// <returns></returns>
		public bool TestSQLServerConnect()
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			string strPassword = "";
			try
			{
				PelreRen.DataAccessProxy.DataAccess d = new PelreRen.DataAccessProxy.DataAccess();
				// A null password is tried first; if it connects, true is returned at once and
				// User.saPassword is left as it was.
				if(d.TestSqlServerConnect(null) == true)
					return true;  //测试一下有没有链接所有配置服务器
				//测试数据库服务器
				FileStream fs = null;
				StreamReader sr = null;
				try
				{
					fs =new FileStream("sa.txt",FileMode.OpenOrCreate,FileAccess.Read);
					sr =new StreamReader(fs);
					strPassword = sr.ReadLine();
					if(strPassword == null) strPassword="";
				}
				catch
				{
					strPassword ="";
				}
				finally
				{
					if( fs != null ) fs.Close();
					if( sr != null ) sr.Close();
				}

				while(true)
				{
					if(d.TestSqlServerConnect(strPassword) == true)
					{
						Cursor.Current = System.Windows.Forms.Cursors.Default;
						// Only a password that connected is stored in User.saPassword; a cancelled
						// prompt leaves it unchanged.
						User.saPassword = strPassword;
						return true;
					}
					MessageBox.Show("SQL Server 系统管理员口令不正确，请重新输入", "网亿天下 W7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					SaPassword dialogBox = new SaPassword();
					DialogResult result = dialogBox.ShowDialog();
					if(result != DialogResult.OK)
					{
						break;
					}
					strPassword = SaPassword.Password;
				}
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				return false;
			}
			catch(Exception exp)
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				MessageBox.Show(exp.Message);
				return false;
			}
		}

		/// <summary>
		///布局配置装载过程，FileMainExist方法
		///判读文件的存储是否存在
		/// </summary>
		/// <param name="sFileName">文件名，可以带路径</param>
		/// <param name="sFileType">文件类型</param>
		/// <returns></returns>
		public bool FileMainExist(string sFileName, string sFileType)
		{
			// A null, empty or whitespace-only name returns false before any folder is created.
			if(sFileName == null || sFileName.Trim().Length == 0) return false;

			//设置备份目录

			string sMainBakLoad = "";	//备份目录的根目录

			string sCurrentLoad = Directory.GetCurrentDirectory().Trim();
			string sLoad;

			try
			{
				if(sCurrentLoad.Length > 0 && sCurrentLoad != null)
				{
					//设置备份主目录

					//存在最大一级备份根目录，如果不存在，创建
					sMainBakLoad = sCurrentLoad + "\\Bak";
					// The Bak root and its Xml, Image and PipeXsd subfolders are created on each
					// call when absent, so FileBakExist can copy into them.
					if(!Directory.Exists(sMainBakLoad))
					{
						Directory.CreateDirectory(sMainBakLoad);
					}

					//构造Xml文件备份目录
					sLoad = sCurrentLoad + "\\Bak\\Xml";
					if(!Directory.Exists(sLoad))
					{
						Directory.CreateDirectory(sLoad);
					}

					//构造Image文件备份目录
					sLoad = sCurrentLoad + "\\Bak\\Image";
					if(!Directory.Exists(sLoad))
					{
						Directory.CreateDirectory(sLoad);
					}
					
					//构造PipeXsd文件备份目录
					sLoad = sCurrentLoad + "\\Bak\\PipeXsd";
					if(!Directory.Exists(sLoad))
					{
						Directory.CreateDirectory(sLoad);
					}

				}
				else
				{
					return false;	//装载当前根径出错，返回错误
				}

			}
			catch(Exception exp)
			{
				//处理结果
				System.Windows.Forms.MessageBox.Show( "文件"+ sFileName +"出错： "+exp.Message, "警告", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
				// A failure while creating folders shows a warning naming the file and returns
				// false without checking the file.
				return false;
			}


			//判断主配置文件所在目录的文件是否存在
			StreamReader sr;
			// The type code picks the working subfolder: "x" Xml, "b" Image, "p" PipeXsd, anything
			// else the current directory itself. FileBakExist applies the same mapping under Bak,
			// so with C:\App as the current directory, a.xml of type x is checked at
			// C:\App\Xml\a.xml against C:\App\Bak\Xml\a.xml.
			switch(sFileType)
			{
				case "x":
					sCurrentLoad = sCurrentLoad + "\\Xml";
					break;
				case "b":
					sCurrentLoad = sCurrentLoad + "\\Image";
					break;
				case "p":
					sCurrentLoad = sCurrentLoad + "\\PipeXsd";
					break;
			}

			//判断当前目录是否存在
			if(File.Exists(sCurrentLoad+"\\"+sFileName))
			{
				//当前目录的文件存在，并试图打开，如果没有异常
				try
				{
					// Opening and closing at once only shows that the file can be read; an
					// IOException takes the branch that restores from backup.
					sr=new StreamReader(new FileStream(sCurrentLoad+"\\"+ sFileName,FileMode.Open,FileAccess.Read));
					sr.Close();

					//当前目录存在，而且打开正常，备份非必须
					if(FileBakExist(sCurrentLoad, sMainBakLoad,sFileName, true, sFileType))
					{
						return true;
					}
					else
					{
						//当前目录存在，而且打开正常，而且备份失败！
						return false;
					}
				}
				catch(IOException)	//当前目录下的文件存在而无法操作？出现异常
				{
					//当前目录存在，而且打开出错，备份必须！
					if(FileBakExist(sCurrentLoad, sMainBakLoad, sFileName,false, sFileType))
					{
						return true;
					}
					else
					{
						//当前目录存在，而且打开出错，还备份失败！
						return false;
					}
				}
			}
			else
			{
				// A missing working file can only be recovered from the backup; false means
				// neither copy is usable.
				if(FileBakExist(sCurrentLoad, sMainBakLoad,sFileName, false, sFileType))
				{
					//当前目录不存在，而且备份存在
					return true;
				}
				else
				{
					//当前目录不存在，又没有备份！
					return false;
				}

			}
		}


		/// <summary>
		/// 布局配置装载过程，
		/// 布局配置文件备份状态存在方法
		/// 判断当前和备份文件的存在情况，并不断拷贝到需要的地方
		/// </summary>
		/// <param name="sCurrentLoad">当前目录</param>
		/// <param name="sBakLoad">备份目录</param>
		///<param name="sBakFile">备份文件名</param>
		///<param name="bExist">True:表示当前目录文件存在且可以打开；False:表示当前目录文件无法打开或者根本不存在</param>
		/// <param name="sFileType">文件类型</param>
		/// <returns></returns>
		private bool FileBakExist(string sCurrentLoad, string sBakLoad, string sBakFile, bool bExist, string sFileType)
		{
			// AbleToBak records that a backup file exists and AbleToOpen that it could also be
			// opened; together they choose the copy direction below.
			bool AbleToBak=false;
			bool AbleToOpen=false;
			StreamReader sr;

			switch(sFileType)
			{
				case "x":
					sBakLoad = sBakLoad + "\\Xml";
					break;
				case "b":
					sBakLoad = sBakLoad + "\\Image";
					break;
				case "p":
					sBakLoad = sBakLoad + "\\PipeXsd";
					break;
			}

			try
			{
				//判断Bak目录下的文件是否存在
				if(File.Exists(sBakLoad+"\\"+sBakFile))
				{
					AbleToBak=true;	//第一次判断备份目录是否存在，为True
					//到达备份目录，尝试判断以下是否异常
					sr=new StreamReader(new FileStream(sBakLoad +"\\"+sBakFile,FileMode.Open,FileAccess.Read));
					sr.Close();

					//打开备份目录的文件正常
					AbleToOpen=true;	//检查可以打开备份文件，为True
				}
				else
				{
					AbleToBak=false;	//第一次判断备份目录是否存在，为False										
				}

			}
			catch(IOException)
			{
				// A backup that exists but cannot be opened keeps AbleToBak true and AbleToOpen
				// false, and is then treated as broken.
				AbleToOpen=false;	//检查无法打开备份文件，为False
			}

			try
			{
				//当前目录下的文件存在且正常，需要时从当前目录备份到备份目录
				if(bExist==true)
				{
					// With a good working file the result is true unless the copy throws: an
					// openable backup is left alone, while a broken or absent one is overwritten
					// from the working copy.
					if(AbleToBak==true)	//备份目录下已存在同名文件
					{
						if(AbleToOpen==false)
						{
							File.Copy(sCurrentLoad +"\\"+ sBakFile, sBakLoad +"\\"+ sBakFile,true);
						}
						return true;	
					}
					else				//无备份
					{
						File.Copy(sCurrentLoad +"\\"+ sBakFile, sBakLoad +"\\"+ sBakFile,true);
						return true;
					}
				}
				else	//当前目录文件不存在或者异常
				{
					// With no usable working file, the backup is copied over the working location
					// only if it opened; otherwise the result is false.
					if(AbleToBak==true)	//备份目录存在
					{
						if(AbleToOpen==true)	//备份目录文件正常
						{
							File.Copy(sBakLoad +"\\"+ sBakFile, sCurrentLoad +"\\"+ sBakFile,true);
							return true;	//备份文件被拷贝到当前目录，认为可以拷贝
						}
						else					//备份目录异常
						{
							return false;		//文件无法从备份目录拷贝而来，认为失败。
						}
					}
					else	//备份目录不存在
					{
						return false;
					}
				}
			}
			catch
			{
				// Any copy error becomes false without a message.
				return false;	//报异常就是失败了
			}
		}

	}

}
