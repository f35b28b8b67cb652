/*
 * Finds and starts a usable SQL Server instance on the local machine and manages Windows services.
 * DetectSQLServerInstance picks candidates from Account.xml next to the application and from
 * registry keys read by GetNewInstance, GetlocalhostInstance and GetSQLInstances. It tries each
 * through StartSQLServer, which maps an instance name to its engine and agent service names and
 * calls StartWindowsService for each. GetHostName pulls a host from a remoting config file,
 * SetServerName stores the chosen instance through the data-access proxy, and SetupWindowsService
 * runs InstallUtil and waits on the static IsRunning flag. Failures are mostly shown in message
 * boxes rather than thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Threading;
using System.ServiceProcess;
using Microsoft.Win32;
using System.IO;
using System.Collections;
using System.DirectoryServices;


namespace PelreRen.Net.Core{
	public class WindowsService
	{
		/// <summary>
		/// Pairs a lowercased registry instance name with its SQLPath plus "\BINN"; only
		/// GetSQLInstances creates it.
		/// </summary>
		private struct SQLInstanceStruct
		{
			public string Name;
			public string Path;

			public SQLInstanceStruct(string name,string path)
			{
				Name = name;
				Path = path;
			}
		}

		/// <summary>
		/// Set true just before InstallUtil starts and cleared by Process_OnExit. It is static, so
		/// all instances of this class share it.
		/// </summary>
		private static bool IsRunning; 
		public WindowsService()
		{
		}

		public string GetHostName(string fileName)
		{
			string strProductName = "示例进销存";
			string strError = "";

			if(fileName == null || fileName.Trim() == "")
			{
				MessageBox.Show("配置文件名为空",strProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return null;
			}
			
			strError = "配置文件" + fileName + "格式不正确，请与系统管理员联系" ;

			fileName = fileName.Trim();
			try
			{
				XmlDocument objXmlDocument = new XmlDocument();
				objXmlDocument.Load(fileName);

				XmlNodeList objXmlNodeList = objXmlDocument.DocumentElement.SelectNodes("//configuration/system.runtime.remoting/application/client/wellknown");
				if(objXmlNodeList != null)
				{
					string strUrl;
					string[] arrStr;
					string strHostPart;
					string strHostName;

					foreach(XmlNode xmlNode in objXmlNodeList)
					{
						if(xmlNode.Attributes["type"].Value == "PelreRen.DataAccess.DataAccess,PelreRen.DAL")
						{
							strUrl = xmlNode.Attributes["url"].Value;
							
							arrStr = strUrl.Split(':');
							if(arrStr.Length != 3)
							{
								MessageBox.Show(strError,strProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
								return null;
							}

							strHostPart = arrStr[1];
							if(strHostPart == null || strHostPart.Trim() == "")
							{
								MessageBox.Show(strError,strProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
								return null;
							}

							strHostPart = strHostPart.Trim();
							if(strHostPart.Length < 3)
							{
								MessageBox.Show(strError,strProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
								return null;
							}
							strHostName = strHostPart.Substring(2,strHostPart.Length - 2);

							return strHostName;
						}
					}
				}
			}
			catch
			{
				MessageBox.Show(strError,strProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
			}
			return null;
		}
		
		//取候选的SQL Server 实例
		private string GetNewInstance()
		{
			string strKey,strPath;


			strKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\sqlservr.exe";


			RegistryKey myrk;

			string strInstanceFolder = "",strHostName = "";

			try
			{
				myrk = Registry.LocalMachine.OpenSubKey(strKey);
				if(myrk != null)
				{
					object obj = myrk.GetValue("Path");
					myrk.Close();
					if(obj != null)
					{
						//取SQL SERVER 实例安装目录
						strPath = obj.ToString();
						//取主机实例名称
						string[] arr = strPath.Split('\\');
						// A path with fewer than two segments throws here and ends in the catch,
						// giving null.
						strInstanceFolder = arr[arr.Length - 2];
						//判断是否是默认实例
						if(strInstanceFolder.IndexOf("$") == -1)
						{
							strHostName = "localhost";
						}
						else
						{
							string[] arr1 = strInstanceFolder.Split('$');
							strHostName = arr1[1].ToLower();

						}					
						return strHostName;
					
					}
				}

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			return strHostName;

		}

		//取SQL Server 实例安装路径
		private string GetNewInstancePath()
		{
			string strKey,strPath;
			

			strKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\sqlservr.exe";


			RegistryKey myrk;

			try
			{
				myrk = Registry.LocalMachine.OpenSubKey(strKey);
				if(myrk != null)
				{
					object obj = myrk.GetValue("Path");
					myrk.Close();
					if(obj != null)
					{
						//取SQL SERVER 安装目录
						strPath = obj.ToString();
						return strPath;

					}
				}

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return null;
		}

		/// <summary>
		/// Only checks that the default instance's Setup key exists: returns "localhost" if it
		/// does, "" if not, and null after an exception.
		/// </summary>
		private string GetlocalhostInstance()
		{
			//localhost的SQL SERVER实例下的账套保持不变
			string strKey;
			RegistryKey myrk;
			strKey = @"Software\Microsoft\MSSQLServer\Setup" ;
			string strInstanceName;

			strInstanceName = "localhost";
			try
			{
				myrk = Registry.LocalMachine.OpenSubKey(strKey);
				if(myrk != null)
				{
					myrk.Close();
					return strInstanceName;

				}

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			return "";
		}

		/// <summary>
		/// Returns the default instance's SQLPath with "\BINN" appended, or null when the key or
		/// value is missing or on error.
		/// </summary>
		private string GetlocalhostInstancePath()
		{
			//localhost的SQL SERVER实例下的账套保持不变

			string strKey,strPath;
			
			strKey = @"Software\Microsoft\MSSQLServer\Setup" ;
			RegistryKey myrk;

			try
			{
				myrk = Registry.LocalMachine.OpenSubKey(strKey);
				if(myrk != null)
				{
					object obj = myrk.GetValue("SQLPath");
					myrk.Close();
					if(obj != null)
					{
						//取SQL SERVER 安装目录
						strPath = obj.ToString() + @"\BINN";
						return strPath;

					}
				}

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return null;

		}

		/// <summary>
		/// Lists, in registry order, every subkey of the SQL Server root key that has a Setup
		/// subkey with an SQLPath value. An absent root key gives an empty list; an exception gives
		/// null after a message.
		/// </summary>
		private ArrayList GetSQLInstances()
		{
			
			string[] arrStr;
			string strSubKey;
			string strKeyName;
			string strInstancePath;
			ArrayList arlInstance;
			
			arlInstance = new ArrayList();
			strKeyName = @"Software\Microsoft\Microsoft SQL Server";
			RegistryKey myrk;

			try
			{
				myrk = Registry.LocalMachine.OpenSubKey(strKeyName);
				if(myrk == null)
				{
					//没有安装实例
					return arlInstance;
				}
				arrStr = myrk.GetSubKeyNames();
				myrk.Close();
				foreach(string strInstance in arrStr)
				{
					//自定义实例名
					strSubKey = strKeyName + @"\" + strInstance + @"\Setup";
					myrk = Registry.LocalMachine.OpenSubKey(strSubKey);
					if(myrk == null)
					{
						//不是SQL Server实例
						continue;
					}
					
					object objPath = myrk.GetValue("SQLPath");
					myrk.Close();
					if(objPath == null) continue;
					strInstancePath = objPath.ToString() + "\\BINN";
					arlInstance.Add(new SQLInstanceStruct(strInstance.ToLower(),strInstancePath));
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			return arlInstance;
		}
		
		//查验当前SQL Server实例
		public string DetectSQLServerInstance(string strBSTip)
		{
			string strAppStartPath;
			string strErr,strNewInstance;
			string strInstance;
			ArrayList arlInstance;
			int intReturn;
			System.Data.DataSet dataset;
			string[] arrInstance;
			SQLInstanceStruct myInstance;

			strAppStartPath = System.AppDomain.CurrentDomain.BaseDirectory;

			strErr = "没有安装SQL Server 或 SQL Server Agent不能运行" +  strBSTip + "，请安装SQL Server 和 SQL Server Agent后再运行";
			strNewInstance = "";
			strInstance = "";

			arlInstance = null;

			try
			{
				dataset = new System.Data.DataSet();
				// Any failure reading Account.xsd or Account.xml, or a missing SQLInstance table,
				// is swallowed by the empty catch below and leaves strInstance empty, which
				// selects the unconfigured path.
				dataset.ReadXmlSchema(strAppStartPath + "Account.xsd");
				dataset.ReadXml(strAppStartPath + "Account.xml");

				if(dataset.Tables["SQLInstance"].Rows.Count > 0)
				{
					strInstance = System.Convert.ToString(dataset.Tables["SQLInstance"].Rows[0]["InstanceName"]);
					strInstance = strInstance.Trim().ToLower();
					// A stored "host\name" keeps the segment after the first backslash, so
					// "pc\abc" becomes "abc", the form that the registry-derived names use.
					if(strInstance.IndexOf("\\") != -1)
					{
						arrInstance = strInstance.Split('\\');
						strInstance = arrInstance[1];
					}
				}
			}
			catch
			{
			}

			if(strInstance == "")
			{	
				//先启动plus中安装的实例	
				strNewInstance = GetNewInstance();	
				if(strNewInstance == null)
				{
					return null;
				}

				if(strNewInstance != "")
				{
					intReturn = StartSQLServer(strNewInstance,".");
					if(intReturn == 1)
					{
						return strNewInstance;
					}
				}

				strNewInstance = GetlocalhostInstance();
				if(strNewInstance == null)
				{
					return null;
				}

				if(strNewInstance != "")
				{
					intReturn = StartSQLServer(strNewInstance,".");
					if(intReturn == 1)
					{
						return strNewInstance;
					}
				}

				//起动其它实例
				arlInstance = GetSQLInstances();
				if(arlInstance == null)
				{
					return null;
				}
				foreach(object tempInstance in arlInstance)
				{
					myInstance = (SQLInstanceStruct)tempInstance;
											
					if(StartSQLServer(myInstance.Name,".") == 1)
					{
						return myInstance.Name;
					}
				}
				
				MessageBox.Show(strErr,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			//按Account.xml文件中存储的配置起动SQL Server 实例
			intReturn = StartSQLServer(strInstance,".");
			if(intReturn == 1)
			{
				return strInstance;
			}

			//去取localhost的SQL SERVER 实例
			strNewInstance = GetlocalhostInstance();
			if(strNewInstance != strInstance)
			{
				intReturn = StartSQLServer(strNewInstance,".");
				if(intReturn == 1)
				{
					strErr = "原SQL Server 实例(" + strInstance + ") 启动失败，在实例("+ strInstance + ")下的账套有可能丢失，系统启动新实例(" + strNewInstance + ")";
					MessageBox.Show(strErr,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);

					return strNewInstance;

				}
			}

			//SQL SERVER 实例安装路径
			strNewInstance = GetNewInstance();
			if(strNewInstance != strInstance)
			{
				intReturn = StartSQLServer(strNewInstance,".");
				if(intReturn == 1)
				{
					strErr = "原SQL Server 实例(" + strInstance + ") 启动失败，在实例("+ strInstance + ")下的账套有可能丢失，系统启动新实例(" + strNewInstance + ")";
					MessageBox.Show(strErr,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);

					return strNewInstance;

				}
			}

			//查询所有安装的实例
			arlInstance = GetSQLInstances();
			if(arlInstance == null)
			{
				return null;
			}
			
			foreach(object tempInstance in arlInstance)
			{
				myInstance = (SQLInstanceStruct)tempInstance;
				strNewInstance = myInstance.Name;
				if(strNewInstance == strInstance)
				{
					continue;
				}
				
				intReturn = StartSQLServer(strNewInstance,".");
				if(intReturn == 1)
				{
					strErr = "原SQL Server 实例(" + strInstance + ") 启动失败，在实例("+ strInstance + ")下的账套有可能丢失，系统启动新实例(" + strNewInstance + ")";
					MessageBox.Show(strErr,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);

					return strNewInstance;

				}
			}

			MessageBox.Show(strErr,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
			return null;

		}

		/// <summary>
		/// Writes the instance name only when the proxy currently reports an empty server name, so
		/// an existing setting is kept. A named instance without a backslash gets this machine's
		/// DNS host name as a prefix, so "abc" on PC1 becomes "PC1\abc". "localhost" and names that
		/// already hold a backslash pass unchanged.
		/// </summary>
		public void SetServerName(string strNewInstance)
		{
			try
			{
				PelreRen.DataAccessProxy.DataAccess objDataAccess = new PelreRen.DataAccessProxy.DataAccess();
				string strOldInstance = objDataAccess.GetServerName();
				if(strOldInstance == "")
				{
					if(strNewInstance.ToLower() != "localhost"  && strNewInstance.IndexOf(@"\") == -1)
					{
						string strLocalName = System.Net.Dns.GetHostName();
						strNewInstance = strLocalName + @"\" + strNewInstance;
					}
					
					objDataAccess.SetServerName(strNewInstance);
					
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}


		//停止 SQL SERVER服务
		public void StopSQLServer(string strSQLInstance,string machineName)
		{
			
			string sql_service_name = "MSSQLSERVER";
			string agent_service_name = "SQLSERVERAGENT";
			
			if(strSQLInstance != "localhost")
			{
				if(strSQLInstance.IndexOf(@"\") >0)
				{
					string[] arr = strSQLInstance.Split('\\');
					sql_service_name = "MSSQL$" + arr[1];
					agent_service_name = "SQLAgent$" + arr[1];
				}
				else
				{
					sql_service_name = "MSSQL$" + strSQLInstance;
					agent_service_name = "SQLAgent$" + strSQLInstance;
				}
			}
				
			
			StopWindowsService(sql_service_name,machineName);
			StopWindowsService(agent_service_name,machineName);

		}

		//开启 SQL SERVER服务
		public int StartSQLServer(string strSQLInstance,string machineName)
		{
			string sql_service_name = "MSSQLSERVER";
			string agent_service_name = "SQLSERVERAGENT";
			int iret;
            if (strSQLInstance != "localhost")
			{
				if(strSQLInstance.IndexOf(@"\") == -1)
				{
					sql_service_name = "MSSQL$" + strSQLInstance;
					agent_service_name = "SQLAgent$" + strSQLInstance;
				}
				else
				{
					string[] arr = strSQLInstance.Split(new char[]{'\\'});
					sql_service_name = "MSSQL$" + arr[1];
					agent_service_name = "SQLAgent$" + arr[1];
				}
			}
			
			iret = StartWindowsService(sql_service_name,machineName);
			if(iret != 1)
				return iret;
			
			return StartWindowsService(agent_service_name,machineName);

		}


		/// <summary>
		/// Returns -1 for a null name or an enumeration error, 0 when no service matches, 2 when
		/// the match is stopped, and 1 for any other status. Names compare case-insensitively, and
		/// a blank or "localhost" machine name becomes ".", the local machine.
		/// </summary>
		public int SearchWindowsService(string serviceName,string machineName)
		{
			//不存在返回
			if(serviceName == null)
			{
				MessageBox.Show("服务名为空","示例进销存",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return -1;
			}

			serviceName = serviceName.ToLower();
			
			if(machineName == null || machineName.Trim() == "" || machineName.ToLower() == "localhost")
			{
				machineName = ".";
			}


			bool bFound = false;
			try
			{
				ServiceController[] sc = ServiceController.GetServices(machineName);
				foreach(ServiceController child in sc)
				{
					if(child.ServiceName.ToLower() == serviceName)
					{
						bFound = true;
						if(child.Status == ServiceControllerStatus.Stopped)
						{
							return 2;
						}

						return 1;				
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return -1;
			}

			//如果没有找到相应的服务名
			if(bFound == false)
			{
				return 0;
			}
			return 1;
		}
		
		/// <summary>
		/// Uses the same codes as SearchWindowsService, except that a stopped service is started
		/// and awaited for up to three minutes. A timeout returns -1, and a service found in a
		/// pending or paused state returns 1 without being started.
		/// </summary>
		public int StartWindowsService(string serviceName,string machineName)
		{

			//不存在返回
			if(serviceName == null)
			{
				MessageBox.Show("服务名为空","警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return -1;
			}

			serviceName = serviceName.ToLower();
			
			if(machineName == null || machineName.Trim() == "" || machineName.ToLower() == "localhost")
			{
				machineName = ".";
			}


			bool bFound = false;
			try
			{
				ServiceController[] sc = ServiceController.GetServices(machineName);
				foreach(ServiceController child in sc)
				{
					if(child.ServiceName.ToLower() == serviceName)
					{
						bFound = true;
						if(child.Status == ServiceControllerStatus.Stopped)
						{
							try
							{
								child.Start();
								child.WaitForStatus(ServiceControllerStatus.Running,new TimeSpan(0,3,0));
							}
							catch(System.ServiceProcess.TimeoutException)
							{
								MessageBox.Show(serviceName + "服务无法启动，请与系统管理员联系","示例进销存",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
								return -1;
							
							}
						}
						return 1;
						
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"示例进销存",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return -1;
			}

			//如果没有找到相应的服务名
			if(bFound == false)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Mirrors StartWindowsService: only a Running service is stopped, waiting up to three
		/// minutes for Stopped, and any other status returns 1 untouched.
		/// </summary>
		public int StopWindowsService(string serviceName,string machineName)
		{
			//不存在返回
			if(serviceName == null)
			{
				MessageBox.Show("服务名为空","示例进销存",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return -1;
			}

			serviceName = serviceName.ToLower();
			
			if(machineName == null || machineName.Trim() == "" || machineName.ToLower() == "localhost")
			{
				machineName = ".";
			}


			bool bFound = false;
			try
			{
				ServiceController[] sc = ServiceController.GetServices(machineName);
				foreach(ServiceController child in sc)
				{
					if(child.ServiceName.ToLower() == serviceName)
					{
						bFound = true;
						if(child.Status == ServiceControllerStatus.Running)
						{
							try
							{
								child.Stop();
								child.WaitForStatus(ServiceControllerStatus.Stopped,new TimeSpan(0,3,0));
							}
							catch(System.ServiceProcess.TimeoutException)
							{
								MessageBox.Show(serviceName + "服务无法停止，请与系统管理员联系","示例进销存",MessageBoxButtons.OK,MessageBoxIcon.Warning);
								return -1;
							}
						}
						return 1;
						
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"示例进销存",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return -1;
			}

			//如果没有找到相应的服务名
			if(bFound == false)
			{
				return 0;
			}
			return 1;

		}





		/// <summary>
		/// Runs InstallUtil.exe on the service file and blocks until it exits, returning true
		/// whatever the installer's exit code. InstallUtil.exe is checked and launched by a
		/// relative name, so it must be found from the process's current directory.
		/// </summary>
		public bool SetupWindowsService(string fileNameService,string Tip)
		{
			string fileNameInstall = "InstallUtil.exe";
			string err;

			if(File.Exists(fileNameInstall) == false)
			{
				err = "安装" + Tip + "Windows服务时，找不到安装文件" + fileNameInstall;

				MessageBox.Show(err,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return false;
			}

			if(File.Exists(fileNameService) == false)
			{
				err = "安装" + Tip + "Windows服务时，找不到文件" + fileNameService;

				MessageBox.Show(err,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return false;
			}

			try
			{
				Process objProcess = new Process();
				objProcess.Exited += new EventHandler(Process_OnExit);
				objProcess.EnableRaisingEvents = true;
				// With no SynchronizingObject, Exited is raised on a thread-pool thread and can
				// clear IsRunning while this thread sleeps. Without EnableRaisingEvents the
				// handler would never run and the loop below would not end.
				objProcess.SynchronizingObject = null;
				objProcess.StartInfo.FileName = fileNameInstall;
				objProcess.StartInfo.Arguments = "\"" + fileNameService + "\"";
				objProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				IsRunning = true;
				objProcess.Start();
				// Polls once a second; if the caller is the UI thread, the form stays unresponsive
				// until the installer exits.
				while(IsRunning == true)
					System.Threading.Thread.Sleep(1000);
				objProcess.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				return false;
			}
			return true;
		}

		/// <summary>
		/// Exited handler attached in SetupWindowsService; clearing the flag ends its wait loop.
		/// </summary>
		private static void Process_OnExit(object sender, EventArgs e)	
		{

			IsRunning = false;
		}

	}
}
