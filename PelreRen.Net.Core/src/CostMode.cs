/*
 * Holds the cost calculation mode of a data set, read from its SysOption table, in two slots: one
 * for a local login and one for a remote login. DataAccess.IsRemotingLogin() chooses the slot on
 * each call. LoadCostMode fills the slot of the current login type, Mode reads it, and Backup and
 * Restore keep one saved copy per slot.
 */
namespace PelreRen.Net.Core
{
    /// <summary>
    /// 成本计算方式：账套的系统选项 CostMode（0 移动加权平均）。
    /// 本机登录与远程登录各保存一份，并各有备份。
    /// </summary>
    public class CostMode
    {
        private static int intMode = 0;
        private static int intModeBak;
        private static int intRemotingMode = 0;
        private static int intRemotingModeBak;

        public CostMode()
        {
        }

        /// <summary>
        /// 当前登录类型的成本计算方式
        /// </summary>
        public static int Mode
        {
            get
            {
                lock (typeof(CostMode))
                {
                    // The slot is chosen at call time, so a value loaded under one login type is
                    // not seen after switching to the other.
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return intMode;
                    }
                    else
                    {
                        return intRemotingMode;
                    }
                }
            }
        }

        /// <summary>
        /// 从账套读取成本计算方式；账套中没有这个选项时为 0。
        /// </summary>
        public static void LoadCostMode(string DatabaseName)
        {
            lock (typeof(CostMode))
            {
                PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();
                // GetDBFieldValue gives null both when SysOption has no CostMode row and when its
                // Value is NULL; both cases become 0.
                object objValue = da.GetDBFieldValue(DatabaseName, "select Value from SysOption where Name = 'CostMode'");
                // A non-numeric Value such as "x" makes Convert.ToInt32 throw; "1" gives 1.
                int iMode = (objValue == null || objValue is System.DBNull) ? 0 : System.Convert.ToInt32(objValue);
                if (!DataAccess.IsRemotingLogin())
                {
                    intMode = iMode;
                }
                else
                {
                    intRemotingMode = iMode;
                }
            }
        }

        public static void Backup()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                intModeBak = intMode;
            }
            else
            {
                intRemotingModeBak = intRemotingMode;
            }
        }

        /// <summary>
        /// Restore brings back the last Backup of the current login type's slot, or 0 when Backup
        /// never ran for that slot.
        /// </summary>
        public static void Restore()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                intMode = intModeBak;
            }
            else
            {
                intRemotingMode = intRemotingModeBak;
            }
        }
    }
}
