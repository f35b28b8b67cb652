/*
 * Holds the signed-in user's session state in static fields split into two halves, one for a local
 * login and one for a remoting login. For most shared properties, DataAccess.IsRemotingLogin()
 * decides at each access which half is read or written. LoadUserPermission fills the active half's
 * permission list from the UserPermission and Func tables, and Permission answers per-function
 * checks from that list, with the super-administrator flag taking precedence. Backup and Restore
 * save and put back the active half, and ReadWebAccount sets the local database name and remark
 * from application settings or from the first line of a text file. A User instance carries its own
 * separate set of user fields, and Version keeps application and database version data with the
 * same local/remoting split.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Net;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net.Sockets; 
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using System.ServiceProcess;
using System.Media;
 
namespace PelreRen.Net.Core
{
    /// <summary>
    /// Instance members and static members never meet: the constructors and instance properties
    /// touch only the seven instance fields, and no static member reads or writes them.
    /// </summary>
    public sealed class User
    {
        private string strUserID = "";//当前用户ID
        private string strUserName = "";//当前用户名称
        private string strUserPassword = "";//当前用户口令
        private string strUserHostName="";//当前用户主机名
        private string strUserAddress="";//当前用户机器预设地址
        private bool bUserIsSys=false;//当前用户是否超级管理员
        private bool bUserIsPos=false;//当前用户是否POS管理员

        /// <summary>
        /// Leaves every string field empty and both flags false, as set by the field initializers.
        /// </summary>
        public User()
        {
        }

        /// <summary>
        /// Stores each argument as given; null strings are kept without checks and later returned
        /// unchanged by the matching property.
        /// </summary>
        public User(string strUserID,string strUserName,string strUserPassword,string strUserHostName,
            string strUserAddress,bool bUserIsSys,bool bUserIsPos)
        {
            this.strUserID=strUserID;
            this.strUserName=strUserName;
            this.strUserPassword=strUserPassword;
            this.strUserHostName=strUserHostName;
            this.strUserAddress=strUserAddress;
            this.bUserIsSys=bUserIsSys;
            this.bUserIsPos=bUserIsPos;
        }

        public string UserID
        {
            get
            {
                return strUserID;
            }
            set
            {
                strUserID=value;
            }
        }

        public string UserName
        {
            get
            {
                return strUserName;
            }
            set
            {
                strUserName=value;
            }
        }



        /// <summary>
        /// Returned exactly as stored; no hashing, masking or comparison happens in this class.
        /// </summary>
        public string UserPassword
        {
            get
            {
                return strUserPassword;
            }
            set
            {
                strUserPassword=value;
            }
        }

        public string UserHostName
        {
            get
            {
                return strUserHostName;
            }
            set
            {
                strUserHostName=value;
            }
        }

        public string UserAddress
        {
            get
            {
                return strUserAddress;
            }
            set
            {
                strUserAddress=value;
            }
        }

        public bool UserIsSys
        {
            get
            {
                return bUserIsSys;
            }
            set
            {
                bUserIsSys=value;
            }
        }

        public bool UserIsPos
        {
            get
            {
                return bUserIsPos;
            }
            set
            {
                bUserIsPos=value;
            }
        }

        /// <summary>
        /// From here on all state is static, so one session exists per process. Almost every field
        /// has a Bak twin that only Backup writes and only Restore reads.
        /// </summary>
        private static string strId="";//当前用户ID
        private static string strCode;
        private static string strName;
        private static string strIdBak;//当前用户ID
        private static string strCodeBak;
        private static string strNameBak;//当前用户名称
        private static string strPassword;//当前用户口令
        private static string strPasswordBak;//当前用户口令
        private static string strHostName;//当前用户主机名
        private static string strIPAddress;//当前用户机器预设地址
        private static string strSqlServerInstance;//SqlServerInstance
        private static string strSqlServerInstanceBak;//当前SqlServerInstance
        private static string strDataBaseName;//DataBaseName
        private static string strDataBaseNameBak;//当前DataBaseName
        private static string strDataBaseRemark;//DataBaseRemark
        private static string strDataBaseRemarkBak;//当前DataBaseRemark
        private static bool bIsSys=false;//当前用户是否超级管理员
        private static bool bIsSysBak;//当前用户是否超级管理员
        private static bool bIsPos=false;//当前用户是否POS管理员
        private static bool bIsPosBak;//当前用户是否POS管理员

        /// <summary>
        /// Initialised to empty while most neighbouring strings start as null; there is no remoting
        /// counterpart, so saPassword reads and writes this field in both modes.
        /// </summary>
        private static string strsaPassword="";
        private static string strsaPasswordBak;

        private static string strRunID;//runid
        private static string strRunIDBak;//runid

        private static string strRemotingDatabaseName="";//remotingDatabaseName
        private static string strRemotingDatabaseNameBak;//当前remotingDatabaseName

        /// <summary>
        /// Remoting half, mirroring the local fields above for a remoting login; it has no SQL
        /// Server instance or sa password field of its own.
        /// </summary>
        private static string strRemotingId="";//当前用户ID
        private static string strRemotingIdBak;//当前用户ID            
        private static string strRemotingCode;
        private static string strRemotingCodeBak;
        private static string strRemotingName;//当前用户名称
        private static string strRemotingNameBak;//当前用户名称        
        private static string strRemotingDataBaseRemark;
        private static string strRemotingDataBaseRemarkBak;

        private static string strRemotingPassword;//当前用户口令
        private static string strRemotingPasswordBak;//当前用户口令

        private static bool bIsRemotingSys=false;//当前用户是否超级管理员
        private static bool bIsRemotingSysBak;//当前用户是否超级管理员

        private static bool bIsRemotingPos=false;//当前用户是否POS管理员
        private static bool bIsRemotingPosBak;//当前用户是否POS管理员

        private static string strRemotingRunID;//runid
        private static string strRemotingRunIDBak;//runid


        /// <summary>
        /// Date values are shared by both modes and are not saved by Backup, so they survive a mode
        /// switch and a Restore unchanged.
        /// </summary>
        private static string strDate;//strDate
        private static string strDate7ago;//strDateBefore
        private static System.DateTime dDate;//strDate
        private static System.DateTime dDate7ago;//strDateBefore

        /// <summary>
        /// Each list holds PermissionStruct items. The lists are created once and afterwards only
        /// cleared, filled or passed to Collection.ArrayListCopy, never reassigned, so a reference
        /// obtained from PermissionList keeps pointing at the live list across reloads.
        /// </summary>
        private static ArrayList alPerm=new ArrayList();
        private static ArrayList alRemotingPerm=new ArrayList();
        
        private static ArrayList alPermBak=new ArrayList();
        private static ArrayList alRemotingPermBak=new ArrayList();

        /// <summary>
        /// Remoting login identity is kept apart from the mode-routed Id/Code/Name fields: it is
        /// reached only through its own properties and is never backed up or restored.
        /// </summary>
        private static string strRemotingLoginID="";//当前用户ID
        private static string strRemotingLoginCode="";//当前用户Code
        private static string strRemotingLoginName="";//当前用户名称


        /// <summary>
        /// Starts empty and is shared by both modes; nothing in this class sets it apart from its
        /// property.
        /// </summary>
        private static string strFilialeID="";//用户所属分店ID

        /// <summary>
        /// Getter and setter each call DataAccess.IsRemotingLogin() inside the type lock. A value
        /// written in one mode therefore stays hidden after a mode change until that mode is active
        /// again; the mode-routed properties that follow behave the same way.
        /// </summary>
        public static string RunID
        {
            get
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strRunID;
                    }
                    else
                    {
                        return strRemotingRunID;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        strRunID=value;
                    }
                    else
                    {
                        strRemotingRunID=value;
                    }
                }
            }
        }

        /// <summary>
        /// Permission reads this same backing flag for the active mode, so setting it to true makes
        /// every Permission call with non-null arguments return true in that mode.
        /// </summary>
        public static bool IsSys
        {
            get
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return bIsSys;
                    }
                    else
                    {
                        return bIsRemotingSys;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        bIsSys=value;
                    }
                    else
                    {
                        bIsRemotingSys=value;
                    }
                }
            }
        }

        /// <summary>
        /// Routed by login mode like IsSys; nothing else in this class reads the flag apart from
        /// Backup and Restore.
        /// </summary>
        public static bool IsPos
        {
            get
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return bIsPos;
                    }
                    else
                    {
                        return bIsRemotingPos;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        bIsPos=value;
                    }
                    else
                    {
                        bIsRemotingPos=value;
                    }
                }
            }
        }

        /// <summary>
        /// Date and the three properties after it store whatever is assigned. Nothing here keeps
        /// the string and DateTime forms, or the seven-day gap between them, consistent; callers
        /// must set all of them together.
        /// </summary>
        public static string Date
        {
            get
            {
                lock(typeof(User))
                {
                    return strDate;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strDate=value;
                }
            }
        }

        public static string Date7DayAgo
        {
            get
            {
                lock(typeof(User))
                {
                    return strDate7ago;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strDate7ago=value;
                }
            }
        }

        public static System.DateTime DDate
        {
            get
            {
                lock(typeof(User))
                {
                    return dDate;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    dDate=value;
                }
            }
        }

        public static System.DateTime DDate7DayAgo
        {
            get
            {
                lock(typeof(User))
                {
                    return dDate7ago;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    dDate7ago=value;
                }
            }
        }

        /// <summary>
        /// LoadUserPermission reads this property to build its query, so it must be set for the
        /// current mode before permissions are loaded.
        /// </summary>
        public static string Id
        {
            get
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strId;
                    }
                    else
                    {
                        return strRemotingId;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        strId=value;
                    }
                    else
                    {
                        strRemotingId=value;
                    }
                }
            }
        }

        public static string Code
        {
            get
            {
                lock(typeof(User))
                {

                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strCode;
                    }
                    else
                    {
                        return strRemotingCode;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        strCode=value;
                    }
                    else
                    {
                        strRemotingCode=value;
                    }
                }
            }
        }

        public static string Name
        {
            get
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strName;
                    }
                    else
                    {
                        return strRemotingName;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {

                    if (!DataAccess.IsRemotingLogin())
                    {
                        strName=value;
                    }
                    else
                    {
                        strRemotingName=value;
                    }
                }
            }
        }

        public static string IPAddress
        {
            get
            {
                lock(typeof(User))
                {
                    return strIPAddress;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strIPAddress=value;
                }
            }
        }

        /// <summary>
        /// Always returns the local half's name, even during a remoting login, unlike DataBaseName,
        /// which follows the mode.
        /// </summary>
        public static string LocalDatabaseName
        {
            get
            {
                lock(typeof(User))
                {
                    return strDataBaseName;
                }
            }
        }

        /// <summary>
        /// ReadWebAccount writes strDataBaseName directly, which is the value returned here only
        /// while no remoting login is active.
        /// </summary>
        public static string DataBaseName
        {
            get
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strDataBaseName;
                    }
                    else
                    {
                        return strRemotingDatabaseName;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {

                    if (!DataAccess.IsRemotingLogin())
                    {
                        strDataBaseName=value;
                    }
                    else
                    {
                        strRemotingDatabaseName=value;
                    }
                }
            }
        }

        public static string DataBaseRemark
        {
            get
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strDataBaseRemark;
                    }
                    else
                    {
                        return strRemotingDataBaseRemark;
                    }
                }
            }
            set
            {
                lock(typeof(User))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        strDataBaseRemark=value;
                    }
                    else
                    {
                        strRemotingDataBaseRemark=value;
                    }
                }
            }
        }

        /// <summary>
        /// Local-only value with no remoting twin; Backup and Restore include it only when the
        /// local half is active.
        /// </summary>
        public static string saPassword
        {
            get
            {
                lock(typeof(User))
                {
                    return strsaPassword;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strsaPassword=value;
                }
            }
        }

        /// <summary>
        /// Shared by both modes and passed by LoadUserPermission as the host argument of the
        /// data-access call. Backup does not save it, so it must stay valid across a switch.
        /// </summary>
        public static string HostName
        {
            get
            {
                lock(typeof(User))
                {
                    return strHostName;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strHostName=value;
                }
            }
        }

        /// <summary>
        /// Reaches the remoting field directly, whatever the current mode, so the remoting half can
        /// be read or filled while a local login is active. Id reaches the same field only during a
        /// remoting login.
        /// </summary>
        public static string RemotingId
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingId;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingId=value;
                }
            }
        }

        public static string RemotingCode
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingCode;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingCode=value;
                }
            }
        }

        public static string RemotingName
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingName;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingName=value;
                }
            }
        }

        public static string RemotingDatabaseName
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingDatabaseName;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingDatabaseName=value;
                }
            }
        }

        public static string RemotingDataBaseRemark
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingDataBaseRemark;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingDataBaseRemark=value;
                }
            }
        }

        /// <summary>
        /// Unlike RemotingId, this value belongs to no mode-routed property and to no backup pair;
        /// it holds whatever was last assigned.
        /// </summary>
        public static string RemotingLoginID
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingLoginID;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingLoginID=value;
                }
            }
        }

        public static string RemotingLoginCode
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingLoginCode;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingLoginCode=value;
                }
            }
        }

        public static string RemotingLoginName
        {
            get
            {
                lock(typeof(User))
                {
                    return strRemotingLoginName;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strRemotingLoginName =value;
                }
            }
        }


        /// <summary>
        /// Branch ID shared by both modes; it is not part of Backup or Restore.
        /// </summary>
        public static string FilialeID
        {
            get
            {
                lock(typeof(User))
                {
                    return strFilialeID;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strFilialeID =value;
                }
            }
        }

        /// <summary>
        /// Local-only: the remoting half has no instance field, and this property ignores the login
        /// mode.
        /// </summary>
        public static string SQLServerInstance
        {
            get
            {
                lock(typeof(User))
                {
                    return strSqlServerInstance;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    strSqlServerInstance=value;
                }
            }
        }

        /// <summary>
        /// Direct access to the remoting administrator flag that IsSys and Permission use during a
        /// remoting login.
        /// </summary>
        public static bool IsRemotingSys
        {
            get
            {
                lock(typeof(User))
                {
                    return bIsRemotingSys;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    bIsRemotingSys=value;
                }
            }
        }

        public static bool IsRemotingPos
        {
            get
            {
                lock(typeof(User))
                {
                    return bIsRemotingPos;
                }
            }
            set
            {
                lock(typeof(User))
                {
                    bIsRemotingPos=value;
                }
            }
        }

        /// <summary>
        /// Returns the active half's live list itself, not a copy, so anything a caller adds or
        /// removes changes what Permission checks afterwards.
        /// </summary>
        public static System.Collections.ArrayList PermissionList
        {
            get
            {
                if (!DataAccess.IsRemotingLogin())
                {
                    return alPerm;
                }
                else
                {
                    return alRemotingPerm;
                }
            }
        }

        /// <summary>
        /// Reloads the active half's permission list for User.Id from the named database and
        /// returns true when a DataSet came back, false when the call returned null. Because the
        /// type lock is re-entrant, reading User.Id and User.HostName inside it does not block.
        /// </summary>
        public static bool LoadUserPermission(string DatabaseName)
        {
            lock(typeof(User))
            {
                System.Data.DataSet ds=null;
                try
                {
                    // Single quotes in the ID are doubled so the value stays inside the quoted
                    // literal of the WHERE clause. For example, O'Neil becomes O''Neil; a null ID
                    // is passed on unchanged.
                    string strUserId=User.Id;
                    if(strUserId!=null)
                    {
                        strUserId=strUserId.Replace("'","''");
                    }
                    PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();
                    // The join adds each function's Name and Caption to every UserPermission row
                    // of this user. The result table is named UserPermission, which is the name
                    // the loop below reads from.
                    ds=da.DataSetDirectLoad(User.HostName, DatabaseName,"UserPermission",""+
                        "SELECT [Func].Name, [Func].Caption, UserPermission.* FROM UserPermission INNER JOIN"+
                        "["+
                        "Func"+
                        "] ON UserPermission.FunctionID = [Func].FunctionID where "+
                        "UserID  = " +
                        "'" + strUserId + "'");
                }
                catch(OleDbException oe)
                {
                    // Each catch throws the caught exception again, so any failure of the load
                    // reaches the caller and the permission list keeps its previous contents.
                    throw oe;
                }
                catch(SqlException se)
                {
                    throw se;
                }
                catch(SocketException soe)
                {
                    throw soe;
                }
                catch(Exception e)
                {
                    throw e;
                }
                // A null DataSet leaves the active list untouched and yields false. A non-null one
                // clears the list first, so a user with no matching rows ends with an empty list
                // and a true result.
                if(ds!=null)
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        alPerm.Clear();
                    }
                    else
                    {
                        alRemotingPerm.Clear();
                    }

                    // Each row becomes one PermissionStruct. Name and Caption are trimmed so that
                    // Permission's trimmed lookup can match them, and the Show column fills the
                    // entry that Permission later reports as "read". A DBNull in any flag column
                    // makes Convert.ToBoolean throw, which ends the load with the list partly
                    // filled.
                    for(int i=0;i<ds.Tables["UserPermission"].Rows.Count;i++)
                    {
                        PermissionStruct pms=new PermissionStruct(
                            ds.Tables["UserPermission"].Rows[i]["Name"].ToString().Trim(),
                            ds.Tables["UserPermission"].Rows[i]["Caption"].ToString().Trim(),
                            System.Convert.ToBoolean(ds.Tables["UserPermission"].Rows[i]["Show"]),
                            System.Convert.ToBoolean(ds.Tables["UserPermission"].Rows[i]["Edit"]),
                            System.Convert.ToBoolean(ds.Tables["UserPermission"].Rows[i]["Del"]),
                            System.Convert.ToBoolean(ds.Tables["UserPermission"].Rows[i]["Acc"]),
                            System.Convert.ToBoolean(ds.Tables["UserPermission"].Rows[i]["Audit"]),
                            System.Convert.ToBoolean(ds.Tables["UserPermission"].Rows[i]["Sign"]));
                        if (!DataAccess.IsRemotingLogin())
                        {
                            alPerm.Add(pms);
                        }
                        else
                        {
                            alRemotingPerm.Add(pms);
                        }
                     
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Answers whether the current user may perform the action strtype on the function func,
        /// looking in the active half's list. Both arguments are trimmed, and the action is also
        /// lower-cased before matching.
        /// </summary>
        public static bool Permission(string func,string strtype)
        {
            lock(typeof(User))
            {
                // Null arguments return false before the administrator check, so even a super
                // administrator gets false for a null function or action.
                if(func==null) return false;
                if(strtype==null) return false;
                
                string strFunc=func.Trim();
                // Matching of the action is case-insensitive: (" Sales ", " EDIT ") is looked up
                // as "Sales" with "edit", while the function name keeps its case.
                string strType=strtype.Trim().ToLower();

                ArrayList alList;
                bool bIsAdmin;
                if (!DataAccess.IsRemotingLogin())
                {
                    alList=alPerm;
                    bIsAdmin=bIsSys;
                }
                else
                {
                    alList=alRemotingPerm;
                    bIsAdmin=bIsRemotingSys;
                }

                // The super-administrator flag of the active mode grants every action without
                // looking at the list.
                if(bIsAdmin)
                {
                    return true;
                }
                // An entry matches on either its Caption or its Func name, and the first matching
                // entry decides for a known action. An unknown action such as "print" only breaks
                // out of the switch, so the scan goes on and ends with false.
                foreach(PermissionStruct pms in alList)
                {
                    if((pms.Caption==strFunc)||(pms.Func==strFunc))
                    {
                        switch(strType)
                        {
                            case "read":
                                return pms.Read;
                            case "edit":
                                return pms.Edit;
                            case "del":
                                return pms.Delete;
                            case "acc":
                                return pms.Acc;
                            case "audit":
                                return pms.Audit;
                            case "sign":
                                return pms.Sign;
                            default:
                                break;
                        }
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Copies the active half's identity, database, flags, run ID and permission list into the
        /// Bak fields. Host name, IP address, dates, branch ID and the remoting login fields are
        /// not included. Version.Backup keeps its own state and is not called from here.
        /// </summary>
        public static void Backup()
        {

            if (!DataAccess.IsRemotingLogin())
            {
                strIdBak=strId;
                strCodeBak=strCode;
                strNameBak=strName;
                strPasswordBak=strPassword;
                strSqlServerInstanceBak=strSqlServerInstance;
                strDataBaseNameBak=strDataBaseName;
                strDataBaseRemarkBak=strDataBaseRemark;
                bIsSysBak=bIsSys;
                bIsPosBak=bIsPos;
                strsaPasswordBak=strsaPassword;
                strRunIDBak=strRunID;

                // Passes the backup list first and the live list second; Restore passes the same
                // two lists in the opposite order.
                Collection.ArrayListCopy(alPermBak,alPerm);
            }
            else
            {
                strRemotingIdBak=strRemotingId;
                strRemotingCodeBak=strRemotingCode;
                strRemotingNameBak=strRemotingName;
                strRemotingPasswordBak=strRemotingPassword;
                strRemotingDatabaseNameBak=strRemotingDatabaseName;
                strRemotingDataBaseRemarkBak=strRemotingDataBaseRemark;
                bIsRemotingSysBak=bIsRemotingSys;
                bIsRemotingPosBak=bIsRemotingPos;
                strRemotingRunIDBak=strRemotingRunID;

                Collection.ArrayListCopy(alRemotingPermBak,alRemotingPerm);
            }
        }

        /// <summary>
        /// Puts back the half saved by Backup for the active login. Calling it without an earlier
        /// Backup in the same mode sets the fields to null.
        /// </summary>
        public static void Restore()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                strId=strIdBak;
                strCode=strCodeBak;
                strName=strNameBak;
                strPassword=strPasswordBak;
                strSqlServerInstance=strSqlServerInstanceBak;
                strDataBaseName=strDataBaseNameBak;
                strDataBaseRemark=strDataBaseRemarkBak;
                bIsSys=bIsSysBak;
                bIsPos=bIsPosBak;
                strsaPassword=strsaPasswordBak;
                strRunID=strRunIDBak;

                Collection.ArrayListCopy(alPerm,alPermBak);
            }
            else
            {
                strRemotingId=strRemotingIdBak;
                strRemotingCode=strRemotingCodeBak;
                strRemotingName=strRemotingNameBak;
                strRemotingPassword=strRemotingPasswordBak;
                strRemotingDatabaseName=strRemotingDatabaseNameBak;
                strRemotingDataBaseRemark=strRemotingDataBaseRemarkBak;
                bIsRemotingSys=bIsRemotingSysBak;
                bIsRemotingPos=bIsRemotingPosBak;
                strRemotingRunID=strRemotingRunIDBak;

                Collection.ArrayListCopy(alRemotingPerm,alRemotingPermBak);
            }
        }

        /// <summary>
        /// Sets the local database name and remark from the application settings. AppSettings
        /// returns null only for a missing key, so each missing key falls back to a fixed default,
        /// while a key present with an empty value stays empty.
        /// </summary>
        public static void ReadWebAccount()
        {
            lock(typeof(User))
            {
                strDataBaseName= System.Configuration.ConfigurationManager.AppSettings["DatabaseName"];
                if(strDataBaseName == null)
                {
                    strDataBaseName = "Velvotec";
                }
                strDataBaseRemark =System.Configuration.ConfigurationManager.AppSettings["DatabaseRemark"];
                if(strDataBaseRemark==null)
                {
                    strDataBaseRemark="无名数据库";
                }
            }
        }

        /// <summary>
        /// Sets the local database name and remark from the first non-blank line of the given file,
        /// read as "name,remark". Returns false when the file has no such line.
        /// </summary>
        public static bool ReadWebAccount(string strFileName)
        {
            bool bRet=true;
            string strLine=null;
            FileStream fs=null;
            StreamReader sr=null;

            lock(typeof(User))
            {
                try
                {
                    // OpenOrCreate creates a missing file, so a missing path reads as an empty
                    // file and leads to a false result rather than a file-not-found error.
                    fs=new FileStream(strFileName,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Read);
                    sr=new StreamReader(fs);
                    // Leading blank or whitespace-only lines are skipped; the loop stops at the
                    // first non-empty line or at end of file, leaving strLine null in the second
                    // case.
                    while (true)
                    {
                        strLine = sr.ReadLine();
                        if (strLine != null)
                        {
                            strLine = strLine.Trim();
                            if ((strLine != "") )
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors opening or reading the file are thrown again after the finally block
                    // closes the streams, so the two database fields keep their previous values in
                    // that case.
                    throw e;
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }


                // Defaults are set after the file is closed, so a file with no usable line still
                // resets the name to "Velvotec" and the remark to empty, while the method returns
                // false.
                strDataBaseName="Velvotec";
                strDataBaseRemark="";
                if(strLine!=null)
                {
                    // Only the first two comma-separated fields are used. For example, " Shop01 ,
                    // Main store , x " gives the name "Shop01" and the remark "Main store"; a line
                    // without a comma keeps the remark empty.
                    string[] arrFields=strLine.Split(new char[]{','});
                    strDataBaseName=arrFields[0].Trim();
                    if(arrFields.Length>1)
                    {
                        strDataBaseRemark=arrFields[1].Trim();
                    }
                }
                else
                {
                    bRet=false;

                }
                return bRet;
            }
        }
    }


    /// <summary>
    /// Application version comes from the Windows Forms product version, while the database version
    /// name and number have local and remoting halves chosen by DataAccess.IsRemotingLogin(), as in
    /// User.
    /// </summary>
    public class Version
    {
        private static string strdbVerName="standard";//DataBaseVerName
        private static string strdbVerNameBak;//当前DataBaseVerName
        private static string strdbVerNo="1.0";//DataBaseVerNo
        private static string strdbVerNoBak;//当前DataBaseVerNo

        private static bool bIsRemoting=false;//Database是否远程
        private static bool bIsRemotingBak;//当前Database是否远程

        private static string strRemotingdbVerName="standard";//remotingDataBaseVerName
        private static string strRemotingdbVerNameBak;//当前remotingDataBaseVerName
        private static string strRemotingdbVerNo="1.0";//remotingDataBaseVerNo
        private static string strRemotingdbVerNoBak;//当前remotingDataBaseVerNo

        public Version()
        {
        }

        public static string Ver
        {
            get
            {
                lock(typeof(Version))
                {
                    string[] verInfo=Application.ProductVersion.Split(new char[]{'.'});
                    if(verInfo.Length>=3)
                    {
                        return verInfo[0]+"."+verInfo[1]+"."+verInfo[2];
                    }
                    else
                    {
                        return Application.ProductVersion;
                    }
                }
            }
        }

        /// <summary>
        /// Both halves start as "standard" and DBVerNo's halves as "1.0", so a half that was never
        /// set still reports these defaults.
        /// </summary>
        public static string DBVerName
        {
            get
            {
                lock(typeof(Version))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strdbVerName;
                    }
                    else
                    {
                        return strRemotingdbVerName;
                    }
                }
            }
            set
            {
                lock(typeof(Version))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        strdbVerName=value;
                    }
                    else
                    {
                        strRemotingdbVerName=value;
                    }
                }
            }
        }

        public static string DBVerNo
        {
            get
            {
                lock(typeof(Version))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return strdbVerNo;
                    }
                    else
                    {
                        return strRemotingdbVerNo;
                    }
                }
            }
            set
            {
                lock(typeof(Version))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        strdbVerNo=value;
                    }
                    else
                    {
                        strRemotingdbVerNo=value;
                    }
                }
            }
        }

        /// <summary>
        /// A single flag that is not split by login mode; Backup and Restore save and put it back
        /// whichever half is active.
        /// </summary>
        public static bool IsRemoting
        {
            get
            {
                lock(typeof(Version))
                {
                    return bIsRemoting;
                }
            }
            set
            {
                lock(typeof(Version))
                {
                    bIsRemoting=value;
                }
            }
        }

        /// <summary>
        /// Saves the version name and number of the active half only, and the shared IsRemoting
        /// flag in every case.
        /// </summary>
        public static void Backup()
        {

            if (!DataAccess.IsRemotingLogin())
            {
                strdbVerNameBak=strdbVerName;
                strdbVerNoBak=strdbVerNo;
            }
            else
            {
                strRemotingdbVerNameBak=strRemotingdbVerName;
                strRemotingdbVerNoBak=strRemotingdbVerNo;
            }
            bIsRemotingBak=bIsRemoting;
        }

        /// <summary>
        /// Calling this without an earlier Backup in the same mode sets that half's name and number
        /// to null, and IsRemoting to false.
        /// </summary>
        public static void Restore()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                strdbVerName=strdbVerNameBak;
                strdbVerNo=strdbVerNoBak;
            }
            else
            {
                strRemotingdbVerName=strRemotingdbVerNameBak;
                strRemotingdbVerNo=strRemotingdbVerNoBak;
            }
            bIsRemoting=bIsRemotingBak;
        }
    }
}
