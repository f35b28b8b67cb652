/*
 * Runs the client's sign-in flow and its switches between local and remote modes. Login chains
 * SelectDate, SelectDatabase, CheckSystemAdministrator, the login dialog and SetInit, and stops
 * with false at the first step that fails. RemotingLogin and RedirectLogin change the proxy's
 * connect mode and wrap Login in Backup and Restore of the static global holders, so a cancelled
 * or failed remote sign-in puts the earlier values back. SetInit uses SetDefault and GetDBTableID
 * to seed missing rows and store their keys in DefaultValue. Load and StartLoad run a startup
 * script file line by line through XmlFormYaccClass.Parse.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using PelreRen.XmlForm;
using PelreRen.DataAccessProxy;


namespace PelreRen.Net.Core
{
    /// <summary>
    /// The class has no fields of its own: every method reads and writes static holders such as
    /// User, Version, Account and DefaultValue, so calls on different Init instances share the same
    /// state.
    /// </summary>
    public class Init
    {
        public Init()
        {
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public bool Logout()
        {
            try
            {
                // Signs out by host name only. The ServerLogout result is passed back as is, so
                // false can mean either a refused logout or a thrown exception.
                PelreRen.DataAccessProxy.User mUser = new PelreRen.DataAccessProxy.User();
                return mUser.ServerLogout(User.HostName);
            }
            catch
            {
                //在服务器停止的情况下退出，不提示任何错误
                return false;
            }
        }

        /// <summary>
        /// 请求转向远程登录（退出单机模式，进入远程模式）
        /// </summary>
        public bool RedirectLogin()
        {
            // There are three outcomes. Already logged in remotely: warn and return true. A remote
            // connection is already recorded: switch the proxy to the stored RemotingUrl and
            // return true without a new sign-in. Otherwise: ask for an address and run a full
            // remote Login.
            if (DataAccess.IsRemotingLogin())
            {
                MessageBox.Show("您已经远程登录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return true;
            }
            else if (DataAccess.IsRemotingConnect())
            {
                PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode(PelreRen.DataAccessProxy.User.RemotingUrl);
                MessageBox.Show("您已经远程登录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return true;
            }
            else
            {
                // All forms are closed before the address dialog is shown, so they stay closed
                // even if the user cancels it.
                Base.CloseAllForm();
                InputIP mInputIP = new InputIP();
                DialogResult mResult = mInputIP.ShowDialog();
                if (mResult != DialogResult.OK) return false;
                string url = mInputIP.Url;
                PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode(url);
                // Backup runs after the connect mode points at url and before Version.IsRemoting
                // is set to true, so Restore on failure also resets that flag to its saved value.
                Backup();
                Version.IsRemoting = true;
                bool bRet = Login(url);
                // On failure the globals are restored and the connect mode is cleared with an
                // empty string. On success the connect mode stays pointed at url.
                if (bRet == false)
                {
                    Restore();
                    PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode("");
                }
                else
                {
                    MessageBox.Show("远程连接成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return bRet;
            }
        }

        /// <summary>
        /// 请求转向关闭连接（退出远程模式，进入单机模式）
        /// </summary>
        public bool RedirectLogout(bool bPrompt)
        {
            // Returning true here lets callers go on as if the remote session had closed when
            // there was none.
            if (!DataAccess.IsRemotingLogin())
            {
                //如果没有在与远程服务器连接，则不需要询问。
                return true;
            }

            if (bPrompt)
            {
                DialogResult mDialogResult = MessageBox.Show("您真的想要关闭远程连接吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (mDialogResult != DialogResult.Yes)
                {
                    //用户选择了取消命令
                    return false;
                }
            }
            try
            {
                // Forms are closed and the wait cursor shown before the server call. The catch
                // below resets the cursor if ServerLogout throws.
                Base.CloseAllForm();
                Cursor.Current = Cursors.WaitCursor;
                PelreRen.DataAccessProxy.User mUser = new PelreRen.DataAccessProxy.User();
                bool bRet = mUser.ServerLogout(User.HostName);
                if (bRet)
                {
                    // The globals are restored only when no separate remote connection is
                    // recorded. Otherwise the current values are kept and only the connect mode is
                    // cleared.
                    if (!DataAccess.IsRemotingConnect())
                        Restore();
                    PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode("");
                }
                Cursor.Current = Cursors.Default;
                // The closing message is shown whenever bPrompt is true, whatever ServerLogout
                // returned.
                if (bPrompt)
                {
                    MessageBox.Show("远程连接已经关闭", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                return bRet;
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                return false;
            }
        }

        /// <summary> 
        /// 重新登录
        /// </summary>
        public bool Relogin()
        {
            // Only the User holder is saved here, not the full set that Backup covers, because a
            // relogin keeps the same database and mode.
            Base.CloseAllForm();
            User.Backup();
            // The server session ends before the dialog opens. Both failure branches below
            // therefore call ServerLogin again with the restored identity to re-register the
            // previous user.
            Logout();
            string DatabaseName = User.DataBaseName;
            // The current database is kept and an empty url is passed, so the login dialog works
            // against whatever connection is current.
            LoginForm mLoginForm = new LoginForm(DatabaseName, "");
            mLoginForm.ShowDialog();
            if (mLoginForm.DialogResult != DialogResult.OK)
            {
                Cursor.Current = Cursors.Default;
                User.Restore();
                try
                {
                    //这里使用Restore还原之前的登录信息
                    PelreRen.DataAccessProxy.User mUser = new PelreRen.DataAccessProxy.User();
                    mUser.ServerLogin(User.Id, User.Code, User.Name, User.HostName, User.IPAddress, User.DataBaseName, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                return false;
            }
            Cursor.Current = Cursors.WaitCursor;
            // A failed permission load after a successful dialog takes the same rollback path as a
            // cancelled dialog: restore the user, re-register with the server, return false.
            bool bResult = User.LoadUserPermission(DatabaseName);
            if (bResult == false)
            {
                Cursor.Current = Cursors.Default;
                User.Restore();
                try
                {
                    //这里使用Restore还原之前的登录信息
                    PelreRen.DataAccessProxy.User mUser = new PelreRen.DataAccessProxy.User();
                    mUser.ServerLogin(User.Id, User.Code, User.Name, User.HostName, User.IPAddress, User.DataBaseName, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                return false;
            }
            Cursor.Current = Cursors.Default;
            return bResult;
        }

        public bool Login(string url)
        {
            // Fills the date globals first, so they already hold today's values when the later
            // steps run.
            SelectDate();
            
            // Passing null as the first argument means no database is excluded from the choices. A
            // null or empty result means the user cancelled or no usable database was found.
            string DatabaseName = SelectDatabase(null, url);
            if (DatabaseName == null || DatabaseName == "")
            {
                return false;
            }

            // This may insert the System group and an administrator row when the chosen database
            // has none, before anyone logs in.
            if (!CheckSystemAdministrator(DatabaseName, url))
            {
                return false;
            }

            LoginForm mLoginForm = new LoginForm(DatabaseName, url);
            mLoginForm.ShowDialog();
            if (mLoginForm.DialogResult != DialogResult.OK)
            {
                Cursor.Current = Cursors.Default;
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;
            // With true, SetInit also loads cost mode, owner fields, permissions, options and
            // account dates once the default rows are seeded.
            bool bRet = SetInit(DatabaseName, true);
            Cursor.Current = Cursors.Default;
            return bRet;
        }

        /// <summary>
        /// 请求远程登录（退出单机模式，进入远程模式）
        /// </summary>
        public bool RemotingLogin()
        {
            // Unlike RedirectLogin, forms are closed before any check, so they close even when the
            // method returns at once.
            Base.CloseAllForm();
            if (DataAccess.IsRemotingConnect())
            {
                MessageBox.Show("您已经远程登录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return true;
            }

            // A session that is logged in remotely but not yet recorded as a remote connection has
            // its current proxy Url stored as RemotingUrl. The connect mode is then cleared, so
            // later calls run locally while the remote address is kept.
            if (DataAccess.IsRemotingLogin())
            {
                PelreRen.DataAccessProxy.User.RemotingUrl = PelreRen.DataAccessProxy.DataAccess.Url;
                PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode("");
                MessageBox.Show("您已经远程登录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return true;
            }
            
            InputIP mInputIP = new InputIP();
            DialogResult mResult = mInputIP.ShowDialog();
            if (mResult != DialogResult.OK) return false;
            string url = mInputIP.Url;

            // The proxy is pointed at url before Login, so every query Login makes, including
            // database selection, goes to the remote server.
            Cursor.Current = Cursors.WaitCursor;
            PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode(url);
            // The remote half of the globals is saved first (the proxy already points at the
            // server), so a failed or cancelled remote sign-in can put it back exactly.
            Backup();
            bool bRet = Login(url);
            // Restore runs in the mode Backup ran in; the connect mode is reset afterwards, and the
            // server address is kept in RemotingUrl only when sign-in succeeded.
            if (bRet == false)
            {
                Restore();
            }
            else//成功连接
            {
                PelreRen.DataAccessProxy.User.RemotingUrl = url;
                MessageBox.Show("远程连接成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode("");
            return bRet;
        }

        
        /// <summary>
        /// 请求关闭连接（退出远程模式，进入单机模式）
        /// </summary>
        public bool RemotingLogout(bool bPrompt)
        {
            // This method checks IsRemotingConnect, while RedirectLogout checks IsRemotingLogin.
            // The two pairs track different kinds of remote state.
            if (!DataAccess.IsRemotingConnect())
            {
                //如果没有在与远程服务器连接，则不需要询问。
                return true;
            }

            if (bPrompt)
            {
                DialogResult mDialogResult = MessageBox.Show("您真的想要断开远程连接吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (mDialogResult != DialogResult.Yes)
                {
                    //用户选择了取消命令
                    return false;
                }
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Base.CloseAllForm();
                // The proxy is built on the stored RemotingUrl rather than the current connect
                // mode, because the mode has already been cleared back to local.
                PelreRen.DataAccessProxy.User mUser = new PelreRen.DataAccessProxy.User(PelreRen.DataAccessProxy.User.RemotingUrl);
                bool bRet = mUser.ServerLogout(User.HostName);
                if (bRet)
                {
                    // When there is no remote login, the mode is switched back to the remote url
                    // for the duration of Restore, so Restore runs in the same mode Backup ran in
                    // during RemotingLogin. The mode is cleared again afterwards.
                    if (!DataAccess.IsRemotingLogin())
                    {
                        PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode(PelreRen.DataAccessProxy.User.RemotingUrl);
                        Restore();
                        PelreRen.DataAccessProxy.User.ChangeRemotingConnectMode("");
                    }
                    // RemotingUrl is emptied only after a successful logout, so a failed logout
                    // still leaves the address available for another try.
                    PelreRen.DataAccessProxy.User.RemotingUrl = "";
                }
                if (bPrompt)
                {
                    MessageBox.Show("远程连接已经断开", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                Cursor.Current = Cursors.Default;
                return bRet;
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                return false;
            }
        }

       /// <summary>
        /// 选择账套
        /// </summary>
        public string SelectDatabase(string DatabaseName, string url)
        {
            // Returns the chosen database name, or null on cancel or error. DatabaseName names one
            // entry to leave out of the choices.
            string sDatabaseName = null;
            string sDatabaseRemark = null;
            PelreRen.DataAccessProxy.User mUser;
            // An empty or null url uses the proxy's default connection, otherwise the given
            // server.
            if (url == null || url == "") mUser = new PelreRen.DataAccessProxy.User();
            else mUser = new PelreRen.DataAccessProxy.User(url);
            ArrayList mAccountNames = new ArrayList();
            ArrayList mAccountList = mUser.GetDatabaseNameList();
            if (mAccountList == null || mAccountList.Count == 0)
            {
                MessageBox.Show("无账套选", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            Collection.ArrayListCopy(mAccountNames, mAccountList);
            // Account.Number records the full count before any exclusion below.
            Account.Number = mAccountNames.Count;

            // The first entry whose DatabaseName matches the trimmed argument is removed. The
            // break is needed because changing an ArrayList while a foreach is enumerating it
            // throws on the next step.
            if (DatabaseName != null)
            {
                DatabaseName = DatabaseName.Trim();
                foreach (PelreRen.DataAccess.User.AccountStruct mDatabase in mAccountNames)
                {
                    if (mDatabase.DatabaseName == DatabaseName) { mAccountNames.Remove(mDatabase); break; }
                }
            }

            // Example: 3 accounts with one excluded leaves 2, so the chooser form is shown.
            // Exactly 1 is taken directly. 0 can only happen when the sole account was excluded,
            // since an empty list already returned, and it falls back to the name Velvotec.
            int mNameCount = mAccountNames.Count;
            //如果不止一个选定账套的选单
            if (mNameCount > 1)
            {
                SelectedDatabaseName mForm = new SelectedDatabaseName(mAccountNames, url);
                if (mForm.ShowDialog() == DialogResult.Cancel)
                    return null;
                sDatabaseName = mForm.AccountName;
                sDatabaseRemark = mForm.AccountRemark;
            }
            else
            {
                if (mNameCount == 1)
                {
                    sDatabaseName = ((PelreRen.DataAccess.User.AccountStruct)(mAccountNames[0])).DatabaseName;
                    sDatabaseRemark = ((PelreRen.DataAccess.User.AccountStruct)(mAccountNames[0])).Remark;
                }
                if (mNameCount == 0)
                {
                    sDatabaseName = "Velvotec";
                    sDatabaseRemark = "网亿天下系统数据库";
                }
                PelreRen.DataAccessProxy.DataAccess mDataAccess;
                if (url == null || url == "") mDataAccess = new PelreRen.DataAccessProxy.DataAccess();
                else mDataAccess = new PelreRen.DataAccessProxy.DataAccess(url);
                // The connection test runs only on the single and fallback paths. A name picked in
                // the chooser form is returned untested, and a result below 1 is reported as a
                // missing database.
                if (mDataAccess.TestDatabaseConnect(sDatabaseName)<1)
                { 
                    MessageBox.Show("账套(" + sDatabaseName + ")" + sDatabaseRemark + "不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
            }
            return sDatabaseName;
        }

        public void SelectDate()
        {
            // Stores today in both string (yyyy-MM-dd) and DateTime form. DDate7DayAgo is today
            // minus seven whole days, and DateTime.Add handles month and year boundaries.
            User.Date = System.DateTime.Today.ToString("yyyy-MM-dd");
            User.DDate = System.DateTime.Today;
            TimeSpan mTimeSpan = new TimeSpan(-7, 0, 0, 0);
            System.DateTime mDate7DayAgo = User.DDate.Add(mTimeSpan);
            User.DDate7DayAgo = mDate7DayAgo;
            User.Date7DayAgo = mDate7DayAgo.ToString("yyyy-MM-dd");
        }

        /// <summary> 
        /// 备份当前所有全局变量
        /// </summary>
        public void Backup()
        {
            // Nine holders are saved here. Restore reads them back in the same order, and a new
            // global holder has to be added to both methods to survive a failed remote switch.
            Domain.Backup();
            Version.Backup();
            User.Backup();
            SysOption.Backup();
            Account.Backup();
            CostMode.Backup();
            Storehouse.Backup();
            Table.Backup();
            DefaultValue.Backup();
        }

        /// <summary> 
        /// 还原所有全局变量
        /// </summary>
        public void Restore()
        {
            Domain.Restore();
            Version.Restore();
            User.Restore();
            SysOption.Restore();
            Account.Restore();
            CostMode.Restore();
            Storehouse.Restore();
            Table.Restore();
            DefaultValue.Restore();
        }

        /// <summary> 
        /// 启动加载辅助过程
        /// 加载启动文件
        /// 启动文件格式条件:条目  或 条目
        /// </summary>
        public bool Load(string strFileName)
        {
            // Returns false if any condition or entry failed or the file could not be read. An
            // entry that fails does not stop the later lines from running.
            Cursor.Current = Cursors.WaitCursor;
            //返回用
            bool bRet = true;
            FileStream mFileReadStream = new FileStream(strFileName, FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader mReader = new StreamReader(mFileReadStream);
            try
            {
                string sLine;
                while ((sLine = mReader.ReadLine()) != null)
                {
                    sLine = sLine.Trim();
                    if (sLine == "") continue;	//空行跳过
                    // Lines split on colons. Example: "A:B" gives condition A and program B. "B"
                    // gives program B with no condition. With "A:B:C", anything after the second
                    // colon is ignored.
                    string[] mParam = sLine.Split(new char[] { ':' });
                    if (mParam.Length < 1) continue;	//格式错误,跳过
                    string sCondition = null;
                    string sProgram = null;
                    if (mParam.Length > 1)
                    {
                        sCondition = mParam[0];
                        sProgram = mParam[1];
                    }
                    else
                    {
                        sProgram = mParam[0];
                    }
                    bool bRun = true;
                    if (sCondition != null)
                    {
                        if (sCondition.Trim() != "")
                        {
                            try
                            {
                                System.Object mTestObj = XmlFormYaccClass.Parse(sCondition);
                                // A condition that evaluates to null leaves bRun true, so the entry
                                // still runs; a non-null result must convert to a boolean.
                                if (mTestObj != null) bRun = System.Convert.ToBoolean(mTestObj);
                            }
                            catch (Exception ex)
                            {
                                // A condition that throws both skips its own entry and marks the
                                // whole load as failed, then reading continues with the next line.
                                bRet = false;
                                bRun = false;//出错则不继续执行
                                if (sCondition == null) sCondition = "";
                                MessageBox.Show("启动加载条件" + sCondition + "出错，" + ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    // An entry runs when there was no condition, the condition was blank, the
                    // condition returned null, or it converted to true.
                    if (bRun && sProgram != null)
                    {
                        if (sProgram.Trim() != "")
                        {
                            try
                            {
                                XmlFormYaccClass.Parse(sProgram);
                            }
                            catch (Exception ex)
                            {
                                // An entry that fails only marks the load as failed. Its message
                                // names the entry text.
                                bRet = false;
                                if (sProgram == null) sProgram = "";
                                MessageBox.Show("启动加载条目" + sProgram + "出错，" + ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }						
                }
            }
            catch (Exception ex)
            {
                // An error from reading the file itself ends the loop and returns false at once.
                MessageBox.Show("启动加载错误，" + ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closing happens in finally, so the reader and the stream are released on both
                // the normal and the error path.
                if (mReader != null)
                {
                    mReader.Close();
                }
                if (mFileReadStream != null)
                {
                    mFileReadStream.Close();
                }
            }
            // The cursor is reset only on this normal exit.
            Cursor.Current = Cursors.Default;
            return bRet;
        }

        /// <summary>
        /// 选择账套后进行的默认设置
        /// </summary>
        /// <param name="DatabaseName">账套名称</param>
        /// <returns></returns>

        public bool SetInit(string DatabaseName, bool CreateDomainName)
        {
            // bRet goes false whenever a seeding step fails, but every later step still runs. Only
            // a failed permission load returns early.
            bool bRet = true;
            PelreRen.DataAccessProxy.DataAccess mDataAccess;
            object mValue;
            object mVersionNo;
            //获取账套版本配置
            try
            {
                mDataAccess = new PelreRen.DataAccessProxy.DataAccess();
                mValue = mDataAccess.GetDBFieldValue(DatabaseName, "select top 1 VersionName from Version");
                mVersionNo = mDataAccess.GetDBFieldValue(DatabaseName, "select top 1 Version from Version");

                // Example: a VersionName of " Pro " becomes "pro". A missing VersionName gives
                // "standard" and leaves DBVerNo unchanged. A name without a version number gets
                // "1.0".
                if (mValue == null)
                {
                    Version.DBVerName = "standard";
                }
                else
                {
                    Version.DBVerName = mValue.ToString().Trim().ToLower();
                    if (mVersionNo != null)
                    {
                        Version.DBVerNo = mVersionNo.ToString();
                    }
                    else
                    {
                        Version.DBVerNo = "1.0";
                    }
                }
                // The branch number comes from a text file in the application's startup folder.
                User.FilialeID = Other.GetTxtString(Application.StartupPath + "\\分店编号.txt");
            }
            catch{}

			// Each call checks for a row, inserts the listed rows only when none is found, and
			// records the found key in DefaultValue under the table name.
			if (!SetDefault(DatabaseName, "Currency", 
				"select top 1 CurrencyID from Currency", 
				"insert currency (CurrencyID, Name, rate) values(1, '人民币', 1)")
				) bRet = false;

			if (!SetDefault(DatabaseName, "SettleMode", 
				"select top 1 SettleID from SettleMode", 
				"insert settlemode (SettleID, TypeName) values(1, '现金')"
				+";insert settlemode (SettleID, TypeName) values(2, '支票')"
				+";insert settlemode (SettleID, TypeName) values(3, '汇款')"
				+";insert settlemode (SettleID, TypeName) values(4, '兑换')"
				)) bRet = false;

			if (!SetDefault(DatabaseName, "InSheetType", 
				"select top 1 TypeID from InSheetType", 
				"insert InSheetType (TypeID, TypeName) values(1, '购进')"
				+";insert InSheetType (TypeID, TypeName) values(20, '赠送')"
				+";insert InSheetType (TypeID, TypeName) values(30, '内转')"
				+";insert InSheetType (TypeID, TypeName) values(11, '受托代销')"
				+";insert InSheetType (TypeID, TypeName) values(10, '受托代销结算')"
				)) bRet = false;

			if (!SetDefault(DatabaseName, "OutSheetType", 
				"select top 1 TypeID from OutSheetType", 
				"insert OutSheetType (TypeID, TypeName) values(0, '零售')"
				+";insert OutSheetType (TypeID, TypeName) values(1, '销售')"
				+";insert OutSheetType (TypeID, TypeName) values(20, '赠送')"
				+";insert OutSheetType (TypeID, TypeName) values(30, '自用')"
				+";insert OutSheetType (TypeID, TypeName) values(11, '受托代销')"
				+";insert OutSheetType (TypeID, TypeName) values(10, '受托代销结算')"
				)) bRet = false;

            if (!SetDefault(DatabaseName, "InvoiceType",
                "select top 1 TypeID from InvoiceType",
                "insert InvoiceType (TypeID, TypeName) values(1, '收据')"
                + ";insert InvoiceType (TypeID, TypeName) values(2, '普通发票')"
                + ";insert InvoiceType (TypeID, TypeName) values(3, '增值税发票')"
                )) bRet = false;


            string s0 = "insert InvoicesType (TypeID,TypeName) values(10,'增值税专用发票')";
            string s1 = "insert InvoicesType (TypeID,TypeName) values(11,'增值税普通发票')";
            string s2 = "insert InvoicesType (TypeID,TypeName) values(20,'营业税发票')";
            string s3 = "insert InvoicesType (TypeID,TypeName) values(30,'运输发票')";
            string s4 = "insert InvoicesType (TypeID,TypeName) values(40,'免税农副产品收购凭证')";
            string s5 = "insert InvoicesType (TypeID,TypeName) values(50,'废旧物资收购凭证')";
            string s6 = "insert InvoicesType (TypeID,TypeName) values(60,'收据')";
            string s7 = "insert InvoicesType (TypeID,TypeName) values(70,'其他发票')";
            if (!SetDefault(DatabaseName, "InvoicesType",
                "select top 1 TypeID from InvoicesType",
                s0 + s1 + s2 + s3 + s4 + s5 + s6 + s7)) bRet = false;
			
			// The '%' rows are catch-all entries named 全部. Their condition tests that exact key,
			// so they are added even when the table already holds other rows.
			if (!SetDefault(DatabaseName, "ProductClass", 
				"select top 1 Class from ProductClass where Class = '%'", 
				"insert ProductClass (Class, Name) values('%','全部')"
				)) bRet = false;

			if (!SetDefault(DatabaseName, "Depart", 
				"select top 1 Class from Depart where Class = '%'", 
				"insert Depart (Class, Name) values('%','全部')"
				)) bRet = false;

			if (!SetDefault(DatabaseName, "Region", 
				"select top 1 Class from Region where Class = '%'", 
				"insert Region (Class, Name) values('%','全部')"
				)) bRet = false;

			// Storehouse is seeded twice under the same DefaultValue name: first the '%' row, then
			// a real local storehouse whose key comes from GetDBTableID. The second call passes
			// the key of a non-'%' local row.
			if (!SetDefault(DatabaseName, "Storehouse", 
				"select top 1 StorehouseID from Storehouse where StorehouseID = '%'", 
            	"insert Storehouse (StorehouseID, Name, IsLocal) values('%', '全部', 1)"
				)) bRet = false;

			// A new key is fetched even when a matching row already exists. It is only used if the
			// insert is needed. Quotes are doubled for the SQL literal, so O'B becomes O''B.
			mValue = GetDBTableID(DatabaseName, "Storehouse");
			if (mValue != null)
			{
				string tmpStorehouseID = mValue.ToString().Replace("'", "''");
				if (!SetDefault(DatabaseName, "Storehouse", 
					"select top 1 StorehouseID from Storehouse where StorehouseID <> '%' and IsLocal=1", 
					"insert Storehouse (StorehouseID, Code, Name, IsLocal) values('" + tmpStorehouseID + "', '01', '仓库', 1)"
					)) bRet = false;
			}

            mValue = GetDBTableID(DatabaseName, "Product");
            if (mValue != null)
            {
                string tmpProductID = mValue.ToString().Replace("'", "''");
                if (!SetDefault(DatabaseName, "Product",
                    "select top 1 ProductID from Product",
                    "insert Product (ProductID, Name) values('" + tmpProductID + "', '产品名称')"
                    )) bRet = false;
            }
			
            mValue = GetDBTableID(DatabaseName, "Owner");
			if (mValue != null)
			{
				string tmpOwnerID = mValue.ToString().Replace("'", "''");
				// The Owner check tests for any Name value rather than for the key column.
				if (!SetDefault(DatabaseName, "Owner", 
					"select top 1 Name from Owner", 
					"insert Owner (OwnerID, Name, TaxNo, Tel, Fax, Email, Home, PostCode, Address, Bank, AccNo) values('" + tmpOwnerID + "', '示例商贸有限公司', '增值税号', '13800000000', '010000000000', 'info@mail.example , support@mail.example', '主页', '邮编', '地址', '中国建设银行', '6200000000000000000')"
					)) bRet = false;
			}

			if (!SetDefault(DatabaseName, "Employee", 
				"select top 1 EmployeeID from Employee where EmployeeID = '%'", 
				"insert Employee (EmployeeID, Name) values('%', '全部')"
				)) bRet = false;

			// Employee follows the same two-step pattern as Storehouse: a '%' row first, then a
			// real row whose key is not '%'.
			mValue = GetDBTableID(DatabaseName, "Employee");
			if (mValue != null)
			{
				string tmpEmployeeID = mValue.ToString().Replace("'", "''");
				if (!SetDefault(DatabaseName, "Employee", 
					"select top 1 EmployeeID from Employee where EmployeeID <> '%'", 
					"insert Employee (EmployeeID, Name) values('" + tmpEmployeeID + "', '人员')"
					)) bRet = false;
			}

            mValue = GetDBTableID(DatabaseName, "Customer");
            if (mValue != null)
            {
                string tmpCustomerID = mValue.ToString().Replace("'", "''");
                if (!SetDefault(DatabaseName, "Customer",
                    "select top 1 CustomerID from Customer ",
                    "insert Customer (CustomerID, Name) values('" + tmpCustomerID + "', '零售客户')"
                    )) bRet = false;
            }

            mValue = GetDBTableID(DatabaseName, "Supplier");
			if (mValue != null)
			{
				string tmpSupplierID = mValue.ToString().Replace("'", "''");
				if (!SetDefault(DatabaseName, "Supplier", 
					"select top 1 SupplierID from Supplier", 
					"insert Supplier (SupplierID, Name) values('" + tmpSupplierID + "', '供应商')"
					)) bRet = false;
			}

			mValue = GetDBTableID(DatabaseName, "Filiale");
			if (mValue != null)
			{
				string tmpFilialeID = mValue.ToString().Replace("'", "''");
				if (!SetDefault(DatabaseName, "Filiale", 
					"select top 1 FilialeID from Filiale", 
					"insert Filiale (FilialeID, Name) values('" + tmpFilialeID + "', '分店')"
					)) bRet = false;
			}

            // With false, only the tables are seeded and DefaultValue is set. No cost mode, owner
            // fields, permissions, options or account dates are loaded.
            if (CreateDomainName)
            {
                CostMode.LoadCostMode(DatabaseName);

                Table.SetTableFieldValue("Owner", "OwnerID");
                Table.SetTableFieldValue("Owner", "Name");
                Table.SetTableFieldValue("Owner", "Address");
                Table.SetTableFieldValue("Owner", "Tel");
                Table.SetTableFieldValue("Owner", "Fax");
                Table.SetTableFieldValue("Owner", "PostCode");

                // A failed permission load returns false right away, so SysOption and Account are
                // not loaded.
                if (!User.LoadUserPermission(DatabaseName)) return false;
                SysOption.LoadSysOption(DatabaseName);
                Account.LoadAccountDate(DatabaseName);
            }
            return bRet;
        }

        /// <summary> 
        /// 设置默认值 
        /// </summary>
        public bool SetDefault(string DatabaseName, string TableName, string ConditionSQL, string InsertSQL)
        {
            // Returns true only when the condition query yields a value, either one already
            // present or one that appears after the insert. A null or blank table name or
            // condition returns false without touching the database.
            if (TableName == null || ConditionSQL == null) return false;
            TableName = TableName.Trim(); ConditionSQL = ConditionSQL.Trim();
            if (InsertSQL != null) InsertSQL = InsertSQL.Trim();
            if (TableName == "" || ConditionSQL == "") return false;

            try
            {
                PelreRen.DataAccessProxy.DataAccess mDataAccess = new PelreRen.DataAccessProxy.DataAccess();
                object mValue = mDataAccess.GetDBFieldValue(DatabaseName, ConditionSQL);
                // A null or blank InsertSQL turns this into a pure check: a missing row gives
                // false with nothing inserted.
                if (mValue == null && InsertSQL != null && InsertSQL != "")
                {
                    mDataAccess.ExecSQL(DatabaseName, InsertSQL);
                    // The condition runs again after the insert, so DefaultValue stores the value
                    // actually in the table rather than one taken from the SQL text.
                    mValue = mDataAccess.GetDBFieldValue(DatabaseName, ConditionSQL);
                }
                if (mValue != null)
                {
                    DefaultValue.SetDefault(TableName, mValue);
                    return true;
                }
            }
            catch { }
            return false;
        }

        public object GetDBTableID(string DatabaseName, string TableName)
        {
            // Returns null for a null or blank name and also when the proxy call throws. The
            // seeding steps in SetInit are skipped on null.
            if (TableName == null) return null;
            TableName = TableName.Trim();
            if (TableName == "") return null;

            try
            {
                PelreRen.DataAccessProxy.DataAccess mDataAccess = new PelreRen.DataAccessProxy.DataAccess();
                if (mDataAccess != null)
                    return mDataAccess.GetDBTableID(DatabaseName, TableName);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 没有账套则建一个
        /// </summary>
        public int CreateNewDatabase()
        {
            // Result codes: -1 on any error or when creation fails, 0 when a new database was
            // created, 1 when exactly one exists and is stored in User, 2 when there are several
            // and the user has to choose.
            PelreRen.DataAccessProxy.DataAccess mDataAccess;
            PelreRen.DataAccessProxy.User mUser;
            ArrayList mAccountList;
            try
            {
                mDataAccess = new PelreRen.DataAccessProxy.DataAccess();
                mUser = new PelreRen.DataAccessProxy.User();
                mAccountList = mUser.GetDatabaseNameList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("取账套列表出错：" + ex.Message, "网亿天下 W7", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }


            if (mAccountList.Count == 0)
            { //如果没有则建一个账套
                //创建账套名称
                //Velvotec开始，如果存在，则自动递增名称
                string sAccountName = "Velvotec";
                string sAccountRemark = "网亿天下系统数据库";
                string sBaseName = "Velvotec";
                int iSuffix = 0;
                object mExisting = null;
                // Probe master for a free name: Velvotec, then Velvotec1, Velvotec2 and so on until
                // no database with that name exists.
                while (true)
                {
                    try
                    {
                        mExisting = mDataAccess.GetDBFieldValue("master", "select [name] from sysdatabases where [name]='" + sAccountName.Replace("'", "''") + "'");
                    }
                    catch
                    {
                        return -1;
                    }

                    if (mExisting == null) break;
                    iSuffix++;
                    sAccountName = sBaseName + iSuffix.ToString();
                }
                EditAccount mEditAccount = new EditAccount();
                // The new database is registered in the account list, and the User globals are set
                // only after CreateDB succeeds. A failed registration returns -1 even though the
                // database was created.
                if (mEditAccount.CreateDB(sAccountName, sAccountRemark))
                {
                    try
                    {
                        mUser.AddNewDatabaseName(sAccountName, sAccountRemark);
                        User.DataBaseName = sAccountName;
                        User.DataBaseRemark = sAccountRemark;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("建账套(" + sAccountName + ")" + sAccountRemark + "出错：" + ex.Message, "网亿天下 W7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return -1;
                    }
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (mAccountList.Count == 1)
                {
                    // The single existing database becomes the current one without asking the
                    // user.
                    User.DataBaseName = ((PelreRen.DataAccess.User.AccountStruct)(mAccountList[0])).DatabaseName;
                    User.DataBaseRemark = ((PelreRen.DataAccess.User.AccountStruct)(mAccountList[0])).Remark;
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }

        public bool CheckSystemAdministrator(string DatabaseName, string url)
        {
            // Returns true when an IsSys administrator already exists or was just created. Every
            // failure returns false, and the finally resets the cursor on all paths.
            Cursor.Current = Cursors.WaitCursor;

            DataSet mDataSet = new DataSet();
            try
            {
                // Queries go to the url server. CheckSystemUserGroup builds its own proxy without
                // a url.
                PelreRen.DataAccessProxy.DataAccess mDataAccess2 = new DataAccessProxy.DataAccess(url);

                object mObject = mDataAccess2.GetDBFieldValue(DatabaseName, "select top 1 UserID from ManageUsers Where IsSys = 1");
                if (mObject == null)
                {
                    if (!CheckSystemUserGroup(DatabaseName)) return false;
                    object mObj2 = mDataAccess2.GetDBFieldValue(DatabaseName, "select top 1 GroupID from UserGroup  Where Name = 'System'");
                    // If the System group is still not found after CheckSystemUserGroup returned
                    // true, no administrator is inserted and the method still returns true.
                    if (mObj2 != null)
                    {
                        string tmp = System.Convert.ToString(mObj2).Replace("'", "''");
                        bool bRes = true;
                        // Both inserts run because &= does not short-circuit. If either fails the
                        // method returns false, but a row the other insert wrote is not removed.
                        bRes = mDataAccess2.ExecSQL(DatabaseName, "insert ManageUsers (GroupID, Usercode, Username,IsSys) values('" + tmp + "', 'Administrator','系统管理员',1)");
                        bRes &= mDataAccess2.ExecSQL(DatabaseName, "insert AdminMaster (MarkID, Number, Usercode, Username, Password,Seatdept) values('0E4DD054C4B29DAEE06C3E4831DE9613', '00001', 'Administrator','系统管理员','8AF7817A713B4027',1)");
                        if (!bRes)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (Exception ex)
            {
                // The text compared is the localized message of the runtime's null-reference
                // exception. That case returns false silently, and any other exception is shown.
                if (ex.Message != "未将对象引用设置到对象的实例。")
                {
                    MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return true;
        }
        
        /// <summary>
        /// 建立系统管理员权限组
        /// </summary>
        /// <param name="DatabaseName"></param>
        /// <returns></returns>
        private bool CheckSystemUserGroup(string DatabaseName)
        {
            // Creates the System user group when no row with that name exists. Returns true when
            // the group exists or its insert reports success.
            try
            {
                DataSet mDataSet = new DataSet();
                PelreRen.DataAccessProxy.DataAccess mDataAccess = new DataAccessProxy.DataAccess();
                object mObj = mDataAccess.GetDBFieldValue(DatabaseName, "select top 1 GroupID from UserGroup  Where Name = 'System'");
                if (mObj == null)
                {
                    bool bRes = mDataAccess.ExecSQL(DatabaseName, "insert UserGroup (Name, Caption,IsSys) values('System', '系统',1)");
                    if (!bRes)
                    {
                        return false;
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Exception ex)
            {
                // The null-reference message text is suppressed here in the same way as in
                // CheckSystemAdministrator.
                if (ex.Message != "未将对象引用设置到对象的实例。")
                {
                    MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            return true;
        }

        /// <summary> 
        /// 设置默认值 
        /// </summary>
        public bool SetDefaultValue(string DatabaseName, string TableName, string ConditionSQL, string InsertSQL)
        {
            // Uses the same checks and insert-then-requery steps as SetDefault, but the condition
            // runs through DataAccess.Sql without a database name, and the insert is passed
            // User.HostName as its first argument.
            if (TableName == null || ConditionSQL == null) return false;
            TableName = TableName.Trim(); ConditionSQL = ConditionSQL.Trim();
            if (InsertSQL != null) InsertSQL = InsertSQL.Trim();
            if (TableName == "" || ConditionSQL == "") return false;

            try
            {
                object mValue = DataAccess.Sql(ConditionSQL);
                if (mValue == null && InsertSQL != null && InsertSQL != "")
                {
                    PelreRen.DataAccessProxy.DataAccess mDataAccess = new PelreRen.DataAccessProxy.DataAccess();
                    mDataAccess.ExecuteSQL(User.HostName, InsertSQL);
                    mValue = DataAccess.Sql(ConditionSQL);
                }
                if (mValue != null)
                {
                    DefaultValue.SetDefault(TableName, mValue);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 按系统选项决定是否加载启动项文件
        /// </summary>
        public bool StartLoad(string strFileName)
        {
            // Returns false both when the StartAutoPrompt option is off and when Load fails, so a
            // caller cannot tell the two apart from the result.
            if (!SysOption.GetBoolOption("StartAutoPrompt"))
            {
                return false;//弹出框未选
            }
            else
            return Load(strFileName);
        }
    }
}
