/*
 * Wraps the PelreRen.DataAccessProxy.DataAccess client for the UI layer. Static methods run SQL
 * text, stored procedures and single-value queries against a database, show a wait cursor while
 * they run, and mostly report errors in message boxes instead of throwing. Two checks report
 * whether User.Url or User.RemotingUrl is set, and other classes use them to pick local or remote
 * state. Some methods first pass the SQL through XmlFormYaccClass.RegexSql, with or without a
 * form. ExecSQL, ParseExecSQL and ExecSP fill in User.DataBaseName and forward to the fuller
 * methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Sockets;
using PelreRen.DataAccessProxy;
using PelreRen.XmlForm;
using System.Windows.Forms;

namespace PelreRen.Net.Core
{
	/// <summary>
	/// 数据库访问物件
	/// </summary>
	public class DataAccess
	{
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataAccess()
        {
 
        }

        /// <summary>
        /// 查看是否以远程访问方式连接数据库
        /// </summary>
        /// <returns></returns>
        public static bool IsRemotingLogin()
        {
            // A null or empty Url means local mode. Any other text, even whitespace, counts as
            // remote.
            lock (typeof(PelreRen.DataAccessProxy.User))
            {
                if (PelreRen.DataAccessProxy.User.Url == null || PelreRen.DataAccessProxy.User.Url == "")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 查看是否以远程访问方式连接数据库
        /// </summary>
        /// <returns></returns>
        public static bool IsRemotingConnect()
        {
            lock (typeof(PelreRen.DataAccessProxy.User))
            {
                if (PelreRen.DataAccessProxy.User.RemotingUrl == null || PelreRen.DataAccessProxy.User.RemotingUrl == "")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns 1 on success and -1 for a SocketException. It returns 0 for a null or blank
        /// schema file, XML file or SQL, and for any other failure. TableName is trimmed but may be
        /// empty.
        /// </summary>
        public static int SaveToXml(string DatabaseName, string TableName, string xsdName, string xmlName, string strSql)
        {
            if (TableName == null) return 0;
            TableName = TableName.Trim();
            if (xsdName == null) return 0;
            xsdName = xsdName.Trim();
            if (xsdName == "") return 0;
            if (xmlName == null) return 0;
            xmlName = xmlName.Trim();
            if (xmlName == "") return 0;
            if (strSql == null) return 0;
            strSql = strSql.Trim();
            if (strSql == "") return 0;

            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                PelreRen.DataAccessProxy.DataAccess wd = new PelreRen.DataAccessProxy.DataAccess();
                // The schema is loaded before the merge, so the file written below carries that
                // schema inline along with the loaded rows.
                ds.ReadXmlSchema(xsdName);
                ds.Merge(wd.DataSetDirectLoad(User.HostName, DatabaseName, TableName, strSql));
                ds.AcceptChanges();
                ds.WriteXml(xmlName, XmlWriteMode.WriteSchema);
            }
            catch (System.Net.Sockets.SocketException)
            {
                return -1;
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

		/// <summary>
		/// 执行SQL脚本
		/// </summary>
		/// <param name="SQL">执行脚本</param>
		public static void ExecuteSQL(string DatabaseName, string SQL)
		{
            // Null or blank SQL returns before the cursor changes. Failures are shown in a message
            // box and not rethrown, so the caller cannot tell whether the statement ran.
            if (SQL == null) return;
			SQL = SQL.Trim();
			if(SQL == "") return;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
                PelreRen.DataAccessProxy.DataAccess wd = new PelreRen.DataAccessProxy.DataAccess();
                wd.ExecSQL(DatabaseName, SQL);
			}
            catch (SqlException e)
			{
				MessageBox.Show(e.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception e)
			{
                MessageBox.Show(e.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Reached both on success and after either handled error.
            Cursor.Current = Cursors.Default;
        }

        #region 解释语句
        /// <summary>
        /// 解释执行SQL脚本
        /// </summary>
        /// <param name="SQL">执行脚本</param>
        public static void ParseExecuteSQL(PelreRen.XmlForm.XmlForm bf,string DatabaseName, string SQL)
        {
            // Same flow as ExecuteSQL, except that an exception from the rewrite step also ends in
            // the message box.
            if (SQL == null) return;
            SQL = SQL.Trim();
            if (SQL == "") return;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // The SQL is rewritten using form bf first. A null or empty result returns with
                // the default cursor back.
                string strSQL = XmlFormYaccClass.RegexSql(SQL, bf);
                if (strSQL == null || strSQL == "") { System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return; }
                PelreRen.DataAccessProxy.DataAccess wd = new PelreRen.DataAccessProxy.DataAccess();
                wd.ExecSQL(DatabaseName, strSQL);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "警告", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "警告", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        /// <summary>
		/// 调用存储过程/
		/// </summary>
		/// <param name="SPName">存储过程名</param>
		/// <param name="ParamNameList">参数列表</param>
		public static void ExecuteSP(string Tip, string DatabaseName, string SPName, string ParamNameList, params object[] objPara)
		{
			// DoEvents lets pending messages, such as a repaint, run before the call blocks the UI
			// thread.
			Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                PelreRen.DataAccessProxy.DataAccess wd = new PelreRen.DataAccessProxy.DataAccess();
                wd.ExecSP(DatabaseName, SPName, ParamNameList, objPara);
            }
            catch (SqlException e)
            {
                // On failure the cursor is reset and the method returns before the completion
                // message, so the user sees either the error or the Tip-based completion box,
                // never both.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(e.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(e.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Cursor.Current = Cursors.Default;
			MessageBox.Show(Tip + "完毕", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 解释SQL并返回字段值
		/// </summary>
		/// <param name="DatabaseName">数据库名</param>
		/// <param name="SQL">查询脚本</param>
		/// <returns>字段值，失败时为null</returns>
        public static object GetFieldValue(string DatabaseName, string SQL)
        {
            // Any exception is swallowed, so null can mean that the rewrite gave null, that the
            // query failed, or that the proxy returned null.
            try
            {
                string strSql = XmlFormYaccClass.RegexSql(SQL, null);
                if (strSql == null) return null;
                PelreRen.DataAccessProxy.DataAccess wd = new PelreRen.DataAccessProxy.DataAccess();
                return wd.GetDBFieldValue(DatabaseName, strSql);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Same as GetFieldValue, but it calls the proxy's GetFieldValue with User.HostName as the
        /// first argument instead of GetDBFieldValue with a database name.
        /// </summary>
        public static object Sql(string strSql)
        {
            try
            {
                string strParsedSql = XmlFormYaccClass.RegexSql(strSql, null);
                if (strParsedSql == null) return null;
                PelreRen.DataAccessProxy.DataAccess wd = new PelreRen.DataAccessProxy.DataAccess();
                return wd.GetFieldValue(User.HostName, strParsedSql);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Uses User.DataBaseName as it stands at call time, as do ParseExecSQL and ExecSP below.
        /// </summary>
        public static void ExecSQL(string SQL)
		{
			ExecuteSQL(User.DataBaseName, SQL);
        }

        /// <summary>
        /// 调用解释SQL程序
        /// </summary>
        /// <param name="SQL"></param>
        public static void ParseExecSQL(PelreRen.XmlForm.XmlForm xf, string SQL)
        {
            ParseExecuteSQL(xf, User.DataBaseName, SQL);
        }

        public static void ExecSP(string Tip, string SPName, string ParamNameList, params object[] objPara)
		{
			ExecuteSP(Tip, User.DataBaseName, SPName, ParamNameList, objPara);
		}
	}
}
