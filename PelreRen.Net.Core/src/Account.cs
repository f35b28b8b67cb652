/*
 * Keeps accounting periods and accounting years in static lists, as two independent sets chosen on
 * each call by DataAccess.IsRemotingLogin(): one used while User.Url is empty and one while it is
 * set. LoadAccountDate fills the active set from the AccountTotalDate and YearAccountDate tables.
 * IsAcc and IsYearAcc then test a date against that set, so they see only what was last loaded or
 * restored in the current mode. Backup copies the active set aside and Restore copies it back.
 * ClearData and AccountTotal check a permission, close all forms, and then start the data-clearing
 * dialog or the AccountTotal stored procedure.
 */
using System;
using System.Collections;
using PelreRen.Net.Core;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// One accounting period, built from a row of AccountTotalDate; IsAcc counts both BeginDate and
    /// EndDate as inside the period.
    /// </summary>
    public struct AccountStruct
    {
        public System.DateTime BeginDate;
        public System.DateTime EndDate;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public AccountStruct(System.DateTime BeginDate,System.DateTime EndDate)
        {
            this.BeginDate = BeginDate;
            this.EndDate = EndDate;
        }
    }

    /// <summary>
    /// 会计核算类
    /// </summary>
    public sealed class Account
    {
                //一个月只有一个区间的结帐日
        private static ArrayList alMonthAcc = new ArrayList();
        /// <summary>
        /// Backup copies used by Backup and Restore. They start empty, so a Restore before any
        /// Backup empties the live lists and resets the counter to 0.
        /// </summary>
        private static ArrayList alMonthAccBak = new ArrayList();
        private static ArrayList alYearAcc = new ArrayList();
        private static ArrayList alYearAccBak = new ArrayList();

        private static int intCount = 0;
        private static int intCountBak = 0;
        /// <summary>
        /// The Remoting fields mirror the local ones and are used instead whenever User.Url is
        /// non-empty at the moment of the call.
        /// </summary>
        private static ArrayList alRemotingMonthAcc = new ArrayList();
        private static ArrayList alRemotingMonthAccBak = new ArrayList();
        private static ArrayList alRemotingYearAcc = new ArrayList();
        private static ArrayList alRemotingYearAccBak = new ArrayList();

        private static int intRemotingCount = 0;
        private static int intRemotingCountBak = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Account()
        {
        }

        /// <summary>
        /// Reads or writes intCount or intRemotingCount depending on the login mode at the time of
        /// access, so a value set in one mode is not seen in the other.
        /// </summary>
        public static int Number
        {
            get
            {
                lock (typeof(Account))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return intCount;
                    }
                    else
                    {
                        return intRemotingCount;
                    }
                }
            }
            set
            {
                lock (typeof(Account))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        intCount = value;
                    }
                    else
                    {
                        intRemotingCount = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list of the active mode, not a copy. The lock covers only the choice of
        /// list, so callers that enumerate or change the list are not covered by it.
        /// </summary>
        public static ArrayList MonthAcc
        {
            get
            {
                lock (typeof(Account))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return alMonthAcc;
                    }
                    else
                    {
                        return alRemotingMonthAcc;
                    }
                }
            }
        }

        public static ArrayList YearAcc
        {
            get
            {
                lock (typeof(Account))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return alYearAcc;
                    }
                    else
                    {
                        return alRemotingYearAcc;
                    }
                }
            }
        }

        /// <summary>
        /// 加载所有会计年月
        /// </summary>
        public static void LoadAccountDate(string DatabaseName)
        {
            // The lock is re-entrant for the same thread, so the MonthAcc and YearAcc getters,
            // which lock the same type again, do not block here.
            lock (typeof(Account))
            {
                try
                {
                    //加载信息
                    System.Data.DataSet ds = new System.Data.DataSet();
                    PelreRen.DataAccessProxy.DataAccess wd = new PelreRen.DataAccessProxy.DataAccess();
                    ds.Merge(wd.DataSetDirectLoad(User.HostName, DatabaseName, "AccountTotalDate", "select * from AccountTotalDate"));
                    // The list is cleared only after the query has returned, so a failed query
                    // leaves the previous periods in place. A row whose dates cannot be converted
                    // throws mid-loop and leaves the list partly filled.
                    MonthAcc.Clear();
                    for (int i = 0; i < ds.Tables["AccountTotalDate"].Rows.Count; ++i)
                    {
                        System.DateTime dtBeginDate = System.Convert.ToDateTime(ds.Tables["AccountTotalDate"].Rows[i]["BeginDate"]);
                        System.DateTime dtEndDate = System.Convert.ToDateTime(ds.Tables["AccountTotalDate"].Rows[i]["EndDate"]);
                        AccountStruct account = new AccountStruct(dtBeginDate, dtEndDate);
                        MonthAcc.Add(account);
                    }

                    ds.Merge(wd.DataSetDirectLoad(User.HostName, DatabaseName, "YearAccountDate", "select * from YearAccountDate"));
                    YearAcc.Clear();
                    for (int i = 0; i < ds.Tables["YearAccountDate"].Rows.Count; ++i)
                    {
                        // Years are stored as trimmed strings, which IsYearAcc compares as text
                        // with the year of a date.
                        string strYear = ds.Tables["YearAccountDate"].Rows[i]["YearDate"].ToString().Trim();
                        YearAcc.Add(strYear);
                    }
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    throw ex;
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 返回该日期是否在会计核算期间内
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool IsAcc(System.DateTime dt)
        {
            lock (typeof(Account))
            {
                // Linear scan with inclusive bounds that include the time of day. If EndDate holds
                // midnight, any later moment of that same day compares greater and falls outside
                // the period. An empty list gives false.
                for (int i = 0; i < MonthAcc.Count; ++i)
                {
                    AccountStruct account = (AccountStruct)MonthAcc[i];
                    System.DateTime BeginDate = account.BeginDate;
                    System.DateTime EndDate = account.EndDate;
                    int iBeginTime = System.DateTime.Compare(dt, BeginDate);
                    int iEndTime = System.DateTime.Compare(dt, EndDate);

                    if (iBeginTime >= 0 && iEndTime <= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static bool IsYearAcc(System.DateTime dt)
        {
            lock (typeof(Account))
            {
                foreach (string strYear in YearAcc)
                {
                    // Exact text match against dt.Year, so a stored value matches only if, after
                    // trimming, it is the plain decimal year with nothing else. An empty list
                    // gives false.
                    string strDateYear = dt.Year.ToString();
                    if (strDateYear == strYear)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public static void ClearData()
        {
            // Users without the Read right on ClearData get only a warning box, and no forms are
            // closed.
            if (!User.Permission("ClearData", "Read"))
            {
                System.Windows.Forms.MessageBox.Show("对不起，您没有此权限", "警告", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                Base.CloseAllForm();
                ClearData cd = new ClearData();
                cd.ShowDialog();

                // Clearing runs only if the dialog left both date strings non-empty, so closing it
                // without dates does nothing. The Wait window stays up while DoClearData runs
                // synchronously.
                if (cd.BeginDate != "" && cd.EndDate != "")
                {
                    Wait wt = new Wait();
                    wt.Show();
                    wt.ShowText = "正在清除数据，请稍后......";
                    cd.DoClearData(cd.BeginDate, cd.EndDate);
                    wt.Close();
                }
            }
        }

        /// <summary>
        /// 结转汇总
        /// </summary>
        public void AccountTotal()
        {
            // Unlike the other members this is an instance method, so callers need an Account
            // object.
            if (!User.Permission("AccountTotal", "Read"))
            {
                System.Windows.Forms.MessageBox.Show("对不起，您没有此权限", "警告", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                Base.CloseAllForm();
                string Tip = "结转汇总";
                string SPName = "AccountTotal";
                string ParamNameList = "@EndDate,@Computer,@Operator";
                // Values are matched by position to ParamNameList: DDate goes to @EndDate,
                // HostName to @Computer and Name to @Operator.
                object[] objPara = { User.DDate, User.HostName, User.Name };

                DataAccess.ExecSP(Tip, SPName, ParamNameList, objPara);
            }
        }

        /// <summary>
        /// 账号备份
        /// </summary>
        public static void Backup()
        {
            // Copies only the set of the current mode. The list objects keep their identity and
            // only their elements are replaced, so references already taken from MonthAcc or
            // YearAcc stay valid.
            if (!DataAccess.IsRemotingLogin())
            {
                intCountBak = intCount;
                Collection.ArrayListCopy(alMonthAccBak, alMonthAcc);
                Collection.ArrayListCopy(alYearAccBak, alYearAcc);
            }
            else
            {
                intRemotingCountBak = intRemotingCount;
                Collection.ArrayListCopy(alRemotingMonthAccBak, alRemotingMonthAcc);
                Collection.ArrayListCopy(alRemotingYearAccBak, alRemotingYearAcc);
            }
        }

        /// <summary>
        /// 账号恢复
        /// </summary>
        public static void Restore()
        {
            // Restores the current mode's counter and lists from the last Backup in that mode,
            // refilling the existing list objects rather than swapping them.
            if (!DataAccess.IsRemotingLogin())
            {
                intCount = intCountBak;
                Collection.ArrayListCopy(alMonthAcc, alMonthAccBak);
                Collection.ArrayListCopy(alYearAcc, alYearAccBak);
            }
            else
            {
                intRemotingCount = intRemotingCountBak;
                Collection.ArrayListCopy(alRemotingMonthAcc, alRemotingMonthAccBak);
                Collection.ArrayListCopy(alRemotingYearAcc, alRemotingYearAccBak);
            }
        }
    }
}
