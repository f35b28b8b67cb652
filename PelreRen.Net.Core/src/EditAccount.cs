using System;
using System.IO;
using System.Windows.Forms;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 账套（数据库）的建立
    /// </summary>
    public class EditAccount
    {
        public EditAccount()
        {
        }

        /// <summary>
        /// 建立账套：在服务器上建数据库，再执行程序目录下的账套结构脚本 Velvotec.sql。
        /// 成功返回 true，出错时提示并返回 false。
        /// </summary>
        public bool CreateDB(string DatabaseName, string DatabaseRemark)
        {
            if (DatabaseName == null || DatabaseName.Trim() == "") return false;
            DatabaseName = DatabaseName.Trim();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string strScript = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Velvotec.sql"));
                PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();
                // A database name cannot be a parameter, so it is written as a bracketed identifier.
                da.ExecSQL("master", "create database [" + DatabaseName.Replace("]", "]]") + "]");
                // The data layer runs the script's batches (split by lines holding only GO) one by one.
                if (!da.ExecSQL(DatabaseName, strScript))
                    throw new Exception("账套结构脚本为空");
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("建账套(" + DatabaseName + ")" + DatabaseRemark + "出错：" + ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
