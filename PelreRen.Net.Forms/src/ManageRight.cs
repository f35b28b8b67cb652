/*
 * Stores a RightClass in the AdminAction table, keyed on its Program value. Save asks SaveStatus
 * whether a row with that Program exists, then calls Add when none does and Update when one does.
 * Errors from the lookup or the write are rethrown to the caller, with the lookup's connection
 * closed first.
 */
using System;
using System.Data;
using PelreRen.Net.Data;
using PelreRen.Net.Forms;

namespace PelreRen.Net.Forms
{
    /// <summary>
    /// 管理权限
    /// </summary>
    public class ManageRight
    {
        /// <summary>
        /// 保存权限
        /// </summary>
        static public bool Save(RightClass pObj)
        {
            try
            {
                if (!SaveStatus(pObj))
                    return pObj.Add();
                else
                    return pObj.Update();
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 查找权限
        /// </summary>
        static public bool SaveStatus(RightClass pObj)
        {
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                // Program goes through SqlText, and a null Program becomes an empty string here,
                // so it is looked up as ''.
                string SelCmd = "SELECT AutoID FROM AdminAction where [Program] = '" + RightClass.SqlText(pObj.Program) + "'";
                DataTable dt = ci.ExeForDtl(SelCmd);
                ci.Close();
                // Only existence matters: one matching row or several both lead Save to Update.
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                // Closing before rethrowing keeps the connection from staying open on a failed
                // query.
                ci.Close();
                throw err;
            }
        }
    }
}
