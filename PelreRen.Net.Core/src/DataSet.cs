using System;
using System.Data;

namespace PelreRen.Net.Core
{
 /// <summary>

 /// 使表格命名空间可被引用。

 /// </summary>

 public class DataSet

 {//begin 表格 class
  /// <summary>
  /// CanProcess compares these with two letters of the column's type name, taken right after
  /// "System.". For example, System.Decimal gives "De" and System.Int32 gives "In".
  /// </summary>
  private static string prefixDecimal = "De";
  private static string prefixDouble = "Do";
  private static string prefixSingle = "Si";
  private static string prefixInt = "In";
  private static string prefixUInt = "UI";
  private static string prefixSByte = "SB";
  private static string prefixByte = "By";

  /// <summary>
  /// The class has only static members, so there is no state to set up here.
  /// </summary>
  public DataSet()
  {}

  /// <summary>

  /// 对数字型数据字段求和。

  /// </summary>

  /// <param name="dataSet">引用的数据集DataSet。</param>

  /// <param name="table">引用的数据表字符串。</param>

  /// <param name="column">数据表的字段字符串。</param>

  /// <returns>返回数字型数据字段的和。</returns>

    public static decimal Sum(System.Data.DataSet dataSet, string table, string column)
    {
        // Every member locks on the same type object, so calls from different threads run one at a
        // time across the whole class.
        lock (typeof(DataSet))
        {
            // A table or column name that is not found makes the lookup return null, and the call
            // then fails before this check is reached.
            if (!CanProcess(dataSet.Tables[table].Columns[column])) throw new Exception("该字段不是可计算字段。");
            // Each value goes through Convert.ToDecimal, so every row must hold a value that
            // converts to decimal or DBNull, which is skipped.
            decimal decSum = 0;
            int rowCount = dataSet.Tables[table].Rows.Count;
            for (int j = 0; j < rowCount; j++)
                if (!(dataSet.Tables[table].Rows[j][column].GetType() == typeof(System.DBNull)))
                    decSum += System.Convert.ToDecimal(dataSet.Tables[table].Rows[j][column]);
            return decSum;
        }
    }
  /// <summary>

  /// 对数字型数据字段求均值。

  /// </summary>

  /// <param name="dataSet">引用的数据集DataSet。</param>

  /// <param name="table">引用的数据表字符串。</param>

  /// <param name="column">数据表的字段字符串。</param>

  /// <returns>返回数字型数据字段的均值。</returns>
    public static decimal Avg(System.Data.DataSet dataSet, string table, string column)
    {
        // Uses the same class-wide lock as Sum.
        lock (typeof(DataSet))
        {
            if (!CanProcess(dataSet.Tables[table].Columns[column])) throw new Exception("该字段不是可计算字段。");
            decimal decSum = 0;
            int rowCount = dataSet.Tables[table].Rows.Count;
            int n = 0;
            // DBNull cells are skipped when adding, and n counts only the rows that hold a value.
            for (int j = 0; j < rowCount; j++)
                if (!(dataSet.Tables[table].Rows[j][column].GetType() == typeof(System.DBNull)))
                {
                    decSum += System.Convert.ToDecimal(dataSet.Tables[table].Rows[j][column]);
                    n++;
                }
            // A table with no values returns 0 rather than dividing by zero.
            if (n != 0)
            {
                // Divides by the rows with a value. For example, values 10, 20 and one DBNull give
                // 30 / 2 = 15.
                decSum /= (decimal)n;
            }
            return decSum;
        }
    }
  /// <summary>

  /// 对数字型数据字段求最小值。

  /// </summary>

  /// <param name="dataSet">引用的数据集DataSet。</param>

  /// <param name="table">引用的数据表字符串。</param>

  /// <param name="column">数据表的字段字符串。</param>

  /// <returns>返回数字型数据字段的最小值。</returns>
    public static decimal Min(System.Data.DataSet dataSet, string table, string column)
    {
        lock (typeof(DataSet))
        {
            if (!CanProcess(dataSet.Tables[table].Columns[column])) throw new Exception("该字段不是可计算字段。");
            int rowCount = dataSet.Tables[table].Rows.Count;
            int k = 0;
            while (k < rowCount && dataSet.Tables[table].Rows[k][column].GetType() == typeof(System.DBNull)) k++;
            // There is no row with a value to seed the minimum from, so an empty table throws.
            if (k == rowCount) throw new Exception("该数据表无字段。");
            // The first row with a value seeds the running minimum, and the loop then starts after it.
            decimal decMin = System.Convert.ToDecimal(dataSet.Tables[table].Rows[k][column]);
            for (int j = k + 1; j < rowCount; j++)
                if (dataSet.Tables[table].Rows[j][column].GetType() == typeof(System.DBNull))
                {
                    // DBNull cells take no part in the comparison.
                    continue;
                }
                else
                {
                    decimal decValue = System.Convert.ToDecimal(dataSet.Tables[table].Rows[j][column]);
                    if (decValue < decMin) decMin = decValue;
                }
            return decMin;
        }
    }
  /// <summary>

  /// 对数字型数据字段求最大值。

  /// </summary>

  /// <param name="dataSet">引用的数据集DataSet。</param>

  /// <param name="table">引用的数据表字符串。</param>

  /// <param name="column">数据表的字段字符串。</param>

  /// <returns>返回数字型数据字段的最大值。</returns>
    public static decimal Max(System.Data.DataSet dataSet, string table, string column)
    {
        lock (typeof(DataSet))
        {
            if (!CanProcess(dataSet.Tables[table].Columns[column])) throw new Exception("该字段不是可计算字段。");
            int rowCount = dataSet.Tables[table].Rows.Count;
            int k = 0;
            while (k < rowCount && dataSet.Tables[table].Rows[k][column].GetType() == typeof(System.DBNull)) k++;
            // A table with no value throws, because the first row with a value seeds the running maximum.
            if (k == rowCount) throw new Exception("该数据表无记录。");
            decimal decMax = System.Convert.ToDecimal(dataSet.Tables[table].Rows[k][column]);
            // Starts after row k because it is already the seed.
            for (int j = k + 1; j < rowCount; j++)
                if (dataSet.Tables[table].Rows[j][column].GetType() == typeof(System.DBNull))
                {
                    continue;
                }
                else
                {
                    decimal decValue = System.Convert.ToDecimal(dataSet.Tables[table].Rows[j][column]);
                    if (decValue > decMax) decMax = decValue;
                }
            return decMax;
        }
    }
  /// <summary>

  /// 求数据表的记录数目。

  /// </summary>

  /// <param name="dataSet">引用的数据集DataSet。</param>

  /// <param name="table">引用的数据表字符串。</param>

  /// <returns>返回数据表的记录数目。</returns>
    public static int Count(System.Data.DataSet dataSet, string table)
    {
        lock (typeof(DataSet))
        {
            // Counts every row, including rows whose cells are DBNull.
            return dataSet.Tables[table].Rows.Count;
        }
    }
  /// <summary>

  /// 判断该数据列是否是可计算字段。

  /// </summary>

  /// <param name="column">引用的数据列。</param>

  /// <returns>若是数值型或日期型的字段返回“真”，否则返回“假”。</returns>
  private static bool CanProcess(System.Data.DataColumn column)
  {
   // DataType.ToString() gives the full name, such as "System.Int32". Characters 7 and 8 are the
   // first two letters after "System.".
   string strType = column.DataType.ToString().Substring(7,2);
   // A column passes when its type name starts with one of the seven prefixes above.
   if(strType == prefixDecimal || strType == prefixDouble || strType == prefixSingle || strType == prefixInt || strType == prefixUInt || strType == prefixSByte || strType == prefixByte)
    return true;
   else
    return false;
  }
  /// <summary>

  /// 从满足条件的数据集中返回数据列中的第一行记录。

  /// </summary>

  /// <param name="dataSet">引用的数据集DataSet。</param>

  /// <param name="tableName">引用的数据表字符串名。</param>

  /// <param name="columnName">引用的数据列字符串名。</param>

  /// <param name="condition">满足条件的字符串表达式。</param>

  /// <returns>在满足条件的数据集中返回数据列中的第一行记录。</returns>

    public static object Dlookup(System.Data.DataSet dataSet, string tableName, string columnName, string condition)
    {
        lock (typeof(DataSet))
        {
            DataTable dt = dataSet.Tables[tableName];
            // The condition uses DataTable.Select filter syntax. An invalid expression throws
            // here, because this method has no catch.
            DataRow[] rows = dt.Select(condition);
            // Returns null when no row matches. When the column is empty in the matching row,
            // DBNull comes back instead.
            if (rows.Length == 0) return null;
            // When several rows match, only the first one in Select order is used.
            return rows[0][columnName];
        }
    }

    /// <summary>
    /// 从满足条件的数据集中返回数据列中的第一行记录。
    /// </summary>
    /// <param name="DataSet">引用的数据集DataSet。</param>
    /// <param name="strTableName">引用的数据表字符串名。</param>
    /// <param name="strColumnName">引用的数据列字符串名。</param>
    /// <param name="strCondition">满足条件的字符串表达式。</param>
    /// <returns>在满足条件的数据集中返回数据列中的第一行记录。</returns>
    public static object GetTableValue(System.Data.DataSet DataSet, string strTableName,string strColumnName,string strCondition)
    {
        lock (typeof(DataSet))
        {
            // Null or blank arguments return null instead of throwing, unlike Dlookup.
            if (strTableName == null || strTableName.Trim() == "" || strColumnName == null || strColumnName.Trim() == "" || strCondition == null || strCondition.Trim() == "")
                return null;
            strTableName = strTableName.Trim();
            strColumnName = strColumnName.Trim();
            strCondition = strCondition.Trim();
            // A table or column that is not found gives null, not an exception.
            if (!DataSet.Tables.Contains(strTableName)) return null;
            if (!DataSet.Tables[strTableName].Columns.Contains(strColumnName)) return null;
            try
            {
                DataRow[] rows = DataSet.Tables[strTableName].Select(strCondition);
                System.Object objReturn = null;
                // Both DBNull and no match become null, so the caller cannot tell them apart.
                if (rows.Length > 0 && rows[0][strColumnName] != null && rows[0][strColumnName].GetType() != typeof(System.DBNull))
                {
                    objReturn = rows[0][strColumnName];
                }
                return objReturn;
            }
            catch
            {
                // A bad filter expression is turned into null as well.
                return null;
            }
        }
    }
    } //end 表格 class
}
