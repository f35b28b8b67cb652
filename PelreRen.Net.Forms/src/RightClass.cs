/*
 * Holds one row of the AdminAction table and writes it to the database. The eight properties
 * mirror the table's columns. Add builds an INSERT of all eight, and Update builds an UPDATE of
 * the other seven, matched on Program. String values pass through SqlText and are wrapped in
 * single quotes, while the integer fields are appended unquoted. Each write opens its own
 * connection and closes it on success or failure. It returns true on success and rethrows on
 * error. ManageRight.Save decides which of the two to call.
 */
using System;
using System.Linq;
using System.Text;
using PelreRen.Net.Data;
using PelreRen.Net.Forms;

namespace PelreRen.Net.Forms
{
    /// <summary>
    /// 数据库表
    /// </summary>
    public class RightClass
    {
        private int _sortid;
        private int _parentid;
        private int _moduleid;
        private string _chinese;
        private string _english;
        private string _program;
        private string _viewmode;
        private string _actionInfo;

        public int SortID
        {
            get { return _sortid; }
            set { _sortid = value; }
        }
        public int ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }
        public int ModuleID
        {
            get { return _moduleid; }
            set { _moduleid = value; }
        }
        public string Chinese
        {
            get { return _chinese; }
            set { _chinese = value; }
        }
        public string English
        {
            get { return _english; }
            set { _english = value; }
        }
        /// <summary>
        /// Program is the key that Update and ManageRight.SaveStatus match on, so changing it
        /// before Update targets a different row instead of renaming this one.
        /// </summary>
        public string Program
        {
            get { return _program; }
            set { _program = value; }
        }
        public string Viewmode
        {
            get { return _viewmode; }
            set { _viewmode = value; }
        }
        public string ActionInfo
        {
            get { return _actionInfo; }
            set { _actionInfo = value; }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        internal static string SqlText(string value)
        {
            // Doubling quotes keeps a value inside its SQL literal, e.g. "O'Neil" becomes
            // "O''Neil". Null stays null, and concatenating it into the statement yields '', so
            // the column is written as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 增加权限设置
        /// </summary>
        public bool Add()
        {
            StringBuilder SqlCmdstr = new StringBuilder();
            SqlCmdstr.Append("insert into [AdminAction](");
            SqlCmdstr.Append("SortID, ParentID, ModuleID, Chinese, English, [Program], Viewmode, ActionInfo");
            SqlCmdstr.Append(")");
            SqlCmdstr.Append(" values (");
            // Integers use their default ToString with no quotes, e.g. SortID 3, ParentID 0 and
            // ModuleID 7 give "3,0,7,".
            SqlCmdstr.Append(SortID + ",");
            SqlCmdstr.Append(ParentID + ",");
            SqlCmdstr.Append(ModuleID + ",");
            SqlCmdstr.Append("'" + SqlText(this.Chinese) + "',");
            SqlCmdstr.Append("'" + SqlText(this.English) + "',");
            SqlCmdstr.Append("'" + SqlText(this.Program) + "',");
            SqlCmdstr.Append("'" + SqlText(this.Viewmode) + "',");
            // The last value has no trailing comma, so the following ")" closes the list
            // correctly.
            SqlCmdstr.Append("'" + SqlText(this.ActionInfo) + "'");
            SqlCmdstr.Append(")");

            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                ci.Execute(SqlCmdstr.ToString());
                ci.Close();
                // The result is true whenever Execute does not throw; failures surface as
                // exceptions, never as false.
                return true;
            }
            catch (Exception err)
            {
                ci.Close();
                throw err;
            }
        }

        /// <summary>
        /// 更新权限
        /// </summary>
        public bool Update()
        {
            StringBuilder SqlCmdstr = new StringBuilder();
            SqlCmdstr.Append("update AdminAction set ");
            SqlCmdstr.Append("SortID        =" + this.SortID + ",");
            SqlCmdstr.Append("ParentID      =" + this.ParentID + ",");
            SqlCmdstr.Append("ModuleID      =" + this.ModuleID + ",");
            SqlCmdstr.Append("Chinese       ='" + SqlText(this.Chinese) + "',");
            SqlCmdstr.Append("English       ='" + SqlText(this.English) + "',");
            SqlCmdstr.Append("Viewmode      ='" + SqlText(this.Viewmode) + "',");
            SqlCmdstr.Append("ActionInfo    ='" + SqlText(this.ActionInfo) + "'");
            // Program is the WHERE key and is left out of SET, so every row with this Program
            // value receives the other seven columns.
            SqlCmdstr.Append(" where [Program]='" + SqlText(this.Program) + "' ");

            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                // As in Add, true means only that Execute did not throw.
                ci.Execute(SqlCmdstr.ToString());
                ci.Close();
                return true;
            }
            catch (Exception err)
            {
                ci.Close();
                throw err;
            }
        }

    }
}
