/*
 * Runs schema-changing SQL statements against the database named by ConfigDatabase.dbConn. Each
 * method gets its own connection from CommonFactory.CreateInstance, formats its arguments directly
 * into the statement text, executes it and closes the connection whether or not it succeeded.
 * Arguments are inserted as given, so callers must pass ready-made SQL fragments. Errors are
 * caught and dropped, except a failed second attempt in CreateDataView.
 */
using System;
using PelreRen.Net.Data;

namespace PelreRen.Net.Forms
{
    /// <summary>
    /// 管理数据库
    /// </summary>
    public class ManageData
    {
        /// <summary>
        /// 创建表
        /// </summary>
        public void CreateTables(string table, string field)
        {
            // The connection is created outside the try, so a failure here reaches the caller
            // instead of being dropped.
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                // field holds the whole column list, e.g. ("T", "Id int, Name varchar(50)") yields
                // "Create table T ( Id int, Name varchar(50) ) ".
                ci.Execute(string.Format("Create table {0} ( {1} ) ", table, field));
                ci.Close();
            }
            catch (Exception)
            {
                // Any error, such as the table already existing, only closes the connection, so
                // the caller cannot tell success from failure.
                ci.Close();
                return;
            }
        }

        /// <summary>
        /// 增加字段
        /// </summary>
        public void AddDataField(string table, string field, string type)
        {
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                // The column is always added as nullable, e.g. ("T", "Age", "int") gives "alter
                // table T add Age int null ".
                ci.Execute(string.Format("alter table {0} add {1} {2} null ", table, field, type));
                ci.Close();
            }
            catch (Exception)
            {
                ci.Close();
                return;
            }
        }

        /// <summary>
        /// 创建视图
        /// </summary>
        public void CreateDataView(string ViewName, string Sql)
        {
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                // Dropping first lets an existing view be replaced; when the drop or the following
                // create throws, the catch block tries the create once more.
                ci.Execute("drop view " + ViewName);
                ci.Execute(string.Format("create view {0} as {1}", ViewName, Sql));
                ci.Close();
            }
            catch (Exception)
            {
                try
                {
                    // An error from this retry is not caught here: finally closes the connection
                    // and the exception reaches the caller.
                    ci.Execute(string.Format("create view {0} as {1}", ViewName, Sql));
                }
                finally
                {
                    ci.Close();
                }
            }
        }

        /// <summary>
        /// 修改字段类型
        /// </summary>
        public void MendDataType(string table, string fieldtype)
        {
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                // fieldtype carries both the column name and its new type, e.g. ("T", "Age
                // bigint") gives "alter table T alter column Age bigint".
                ci.Execute(string.Format("alter table {0} alter column {1}", table, fieldtype));
                ci.Close();
            }
            catch (Exception)
            {
                ci.Close();
            }
        }
        /// <summary>
        /// SQL语句
        /// </summary>
        public void SqlExeTables(string sql)
        {
            CommonInterface ci = CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay, ConfigDatabase.dbConn);
            try
            {
                // Formatting with "{0}" leaves sql unchanged, so the statement runs exactly as
                // passed.
                ci.Execute(string.Format("{0}", sql));
                ci.Close();
            }
            catch (Exception)
            {
                ci.Close();
            }
        }


    }
}
