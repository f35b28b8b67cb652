/*
 * Holds two static domain names, one for a local login and one for a remoting login. IsLocal and
 * the Backup/Restore pair choose between them by DataAccess.IsRemotingLogin(). Each name has one
 * backup slot. Restore writes back only the slot for the mode current at that moment.
 */
namespace PelreRen.Net.Core
{
    /// <summary>
    /// 使数据服务器命名空间可被引用。
    /// </summary>
    public class Domain
    {
        public Domain()
        { }
        private static string strName = null;
        public static string Name
        {
            get
            {
                lock (typeof(Domain))
                {
                    return strName;
                }
            }
            set
            {
                lock (typeof(Domain))
                {
                    strName = value;
                }
            }
        }

        private static string strRemotingName = null;
        public static string RemotingName
        {
            get
            {
                lock (typeof(Domain))
                {
                    return strRemotingName;
                }
            }
            set
            {
                lock (typeof(Domain))
                {
                    strRemotingName = value;
                }
            }
        }

        public static bool IsLocal(string DomainName)
        {
            lock (typeof(Domain))
            {
                if (!DataAccess.IsRemotingLogin())
                {
                    // String == compares ordinally and is case-sensitive. Null equals null, so
                    // IsLocal(null) is true while no name has been set.
                    return (strName == DomainName);
                }
                else
                {
                    return (strRemotingName == DomainName);
                }
            }
        }

        /// <summary>
        /// These slots start as null, so calling Restore before Backup sets the name to null.
        /// </summary>
        private static string strNameBak;
        private static string strRemotingNameBak;
        public static void Backup()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                strNameBak = strName;
            }
            else
            {
                strRemotingNameBak = strRemotingName;
            }
        }
        public static void Restore()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                strName = strNameBak;
            }
            else
            {
                strRemotingName = strRemotingNameBak;
            }
        }
    }
}
