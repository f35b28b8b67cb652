/*
 * Collects helpers for a desktop client: string and number conversions that run one call at a
 * time, a writer for amounts in uppercase Chinese currency text, an in-memory cache of system
 * options read from a SysOption table, a cache of default values per table field, and a dialog
 * that gathers a date range for clearing data. SysOption and Table each keep two pairs of static
 * lists. Every lookup picks the local or remoting list by asking DataAccess.IsRemotingLogin at
 * call time, so loading and reading must happen under the same login mode. Options must be loaded
 * through LoadSysOption or SetOption before GetOption and the format helpers return anything but
 * their defaults. The ClearData form only gathers and validates dates, while DoClearData builds
 * and runs delete statements from ClearData.xml.
 */
using System;
using System.Collections.Generic;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 字符串处理函数集
    /// </summary>
    public class String
    {
        /// <summary>
        /// 创建唯一标识符
        /// </summary>
        public static Guid NewGuid()
        {
            // Every method in this class locks the same type object, so calls from different
            // threads run one at a time.
            lock (typeof(PelreRen.Net.Core.String))
            {
                return Guid.NewGuid();
            }
        }

        /// <summary>
        ///  获取字符串长度
        /// </summary>
        public static decimal Len(string strInput)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // A null input throws NullReferenceException, and the int length widens to decimal
                // without loss.
                return (decimal)strInput.Length;
            }
        }

        /// <summary>
        /// 返回子字符串的索引位置从0开始的.
        /// </summary>
        public static decimal IndexOf(string strInput, string val)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // When val does not occur the result is -1 as a decimal, and the search uses the
                // framework's default culture-sensitive comparison.
                return (decimal)strInput.IndexOf(val);
            }
        }

        /// <summary>
        /// 删除指定字符位置指定长度的字符.
        /// </summary>
        public static string Remove(string strInput, decimal startIndex, decimal count)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // The explicit decimal-to-int casts drop any fraction toward zero, so 2.9 becomes
                // 2, and they throw OverflowException outside the int range. Positions out of
                // bounds raise ArgumentOutOfRangeException from String.Remove.
                return strInput.Remove((int)startIndex, (int)count);
            }
        }

        /// <summary>
        /// 返回指定字符位置起指定长度的字符串.
        /// </summary>
        public static string Substring(string strInput, decimal startIndex, decimal length)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // Truncates the same way as Remove: Substring("abcdef", 1.7, 3) casts to (1, 3)
                // and returns "bcd".
                return strInput.Substring((int)startIndex, (int)length);
            }
        }

        /// <summary>
        /// 转换字符串为小写形式.
        /// </summary>
        public static string ToLower(string strInput)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // Uses the casing rules of the current culture, as does ToUpper below.
                return strInput.ToLower();
            }
        }

        /// <summary>
        /// 转换字符串为大写形式.
        /// </summary>
        public static string ToUpper(string strInput)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                return strInput.ToUpper();
            }
        }

        /// <summary>
        /// 删除两边的空白字符.
        /// </summary>
        public static string Trim(string strInput)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // With no arguments, Trim removes every Unicode white-space character from both
                // ends.
                return strInput.Trim();
            }
        }

        /// <summary>
        /// 删除右边的所有空白字符.
        /// </summary>
        public static string TrimEnd(string strInput)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                return strInput.TrimEnd();
            }
        }

        /// <summary>
        /// 删除左边的所有空白字符.
        /// </summary>
        public static string TrimStart(string strInput)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                return strInput.TrimStart();
            }
        }

        /// <summary>
        /// 将数值转换为字符串.
        /// </summary>
        public static string IntToStr(int input)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                return input.ToString();
            }
        }

        /// <summary>
        /// 将数值转换为字符串.
        /// </summary>
        public static string NumToStr(decimal input)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // Formatting follows the current culture, so the decimal separator depends on the
                // thread's culture.
                return input.ToString();
            }
        }

        /// <summary>
        /// 将字符串转换为数值.
        /// </summary>
        public static decimal StrToNum(string input)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // Zero is the result for every input that cannot be read as a number.
                Decimal result = 0;

                if (input == null) return result;

                // Trimming first lets "  12.5 " parse and sends an all-blank input to the empty
                // check.
                input = input.Trim();

                if (input == "") return result;

                try
                {
                    // Convert.ToDecimal parses with the current culture, and a FormatException or
                    // OverflowException is swallowed, so "abc" yields 0.
                    result = System.Convert.ToDecimal(input);
                }
                catch { }

                return result;
            }
        }

        /// <summary>
        /// 格式化输出.
        /// </summary>
        public static string Format(string strFormat, object objValue)
        {
            // Unlike the other helpers this takes no lock. A null format or value returns an empty
            // string outright, so "Total: {0}" with a null value gives "" rather than "Total: ".
            if (strFormat == null || objValue == null) return "";
            return string.Format(strFormat, objValue);
        }

        /// <summary>
        /// 转换为大写人民币.
        /// </summary>
        public static string ToRMB(object[] oValue)
        {
            lock (typeof(PelreRen.Net.Core.String))
            {
                // oValue[0] holds the amount, and an optional oValue[1] holds a separator text
                // that, when non-empty, switches to a form made only of digits. Any exception
                // inside, such as a null array or a non-numeric amount, is caught and turns into
                // an empty string.
                try
                {
                    // An empty array yields an empty string.
                    if (oValue.Length == 0) return "";

                    Decimal result = System.Convert.ToDecimal(oValue[0]);

                    Boolean bNegative = false;

                    // The sign is handled separately: digits are always converted from the
                    // absolute value, and "负" is prepended at the end.
                    if (result < 0) //是否是负数
                    {
                        bNegative = true;
                        result = -result;
                    }

                    // Rounds half away from zero to two places, then formats with optional integer
                    // digits and exactly two decimals, so 1234.5 becomes "1234.50" and 0.5 becomes
                    // ".50" with no leading zero.
                    string strAmount = Decimal.Round(result, 2, MidpointRounding.AwayFromZero).ToString("###############.00");

                    string strDigit = "";
                    string strUnit = "";
                    int iLength = strAmount.Length;
                    string strreturn = "";

                    // Walks the text from its last character backward, so j counts positions from
                    // the right. j=1 is the last decimal digit, j=2 the first decimal digit, j=3
                    // the decimal point, and j=4 onward the integer digits starting at the ones
                    // place.
                    for (int j = 1; j <= iLength; j++)
                    {
                        strDigit = strAmount.Substring(iLength - j, 1);
                        // The decimal point produces no output of its own.
                        if (strDigit != ".")
                        {
                            switch (strDigit)
                            {
                                case "0":
                                    strDigit = "零";
                                    break;
                                case "1":
                                    strDigit = "壹";
                                    break;
                                case "2":
                                    strDigit = "贰";
                                    break;
                                case "3":
                                    strDigit = "叁";
                                    break;
                                case "4":
                                    strDigit = "肆";
                                    break;
                                case "5":
                                    strDigit = "伍";
                                    break;
                                case "6":
                                    strDigit = "陆";
                                    break;
                                case "7":
                                    strDigit = "柒";
                                    break;
                                case "8":
                                    strDigit = "捌";
                                    break;
                                case "9":
                                    strDigit = "玖";
                                    break;
                            }
          
                            // The unit is chosen by the position from the right, not by the
                            // digit's value.
                            switch (j)
                            {
                                case 1:
                                    strUnit = "分整";
                                    break;
                                case 2:
                                    strUnit = "角";
                                    break;
                                case 3:
                                    strUnit = "";
                                    break;
                                case 4:
                                    strUnit = "元";
                                    break;
                                case 5:
                                    strUnit = "拾";
                                    break;
                                case 6:
                                    strUnit = "佰";
                                    break;
                                case 7:
                                    strUnit = "仟";
                                    break;
                                case 8:
                                    strUnit = "万";
                                    break;
                                case 9:
                                    strUnit = "拾";
                                    break;
                                case 10:
                                    strUnit = "佰";
                                    break;
                                case 11:
                                    strUnit = "仟";
                                    break;
                                case 12:
                                    strUnit = "亿";
                                    break;
                                case 13:
                                    strUnit = "拾";
                                    break;
                                case 14:
                                    strUnit = "佰";
                                    break;
                                case 15:
                                    strUnit = "仟";
                                    break;
                            }
                            // Each pair is prepended, so the final text reads left to right. For
                            // "1234.50" the steps give 零分整, 伍角, 肆元, 叁拾, 贰佰, 壹仟, producing
                            // 壹仟贰佰叁拾肆元伍角零分整. Zero digits keep their units rather than being
                            // collapsed.
                            strreturn = strDigit + strUnit + strreturn;
                        }
                    }
                    // A leading "." means the integer part was zero, so "零元" goes in front; 0.5
                    // thus becomes 零元伍角零分整.
                    if (strAmount.Substring(0, 1) == ".")
                        strreturn = "零元" + strreturn;

                    // With a single argument, the full text with units is returned.
                    if (oValue.Length == 1)
                    {
                        if (bNegative)
                        {
                            return "负" + strreturn;
                        }
                        else
                        {
                            return strreturn;
                        }
                    }

                    // A null second element throws here, and the outer handler turns that into an
                    // empty string.
                    string slash = oValue[1].ToString();

                    // An empty separator behaves like the one-argument form.
                    if (slash == "")
                    {
                        if (bNegative)
                        {
                            return "负" + strreturn;
                        }
                        else
                        {
                            return strreturn;
                        }
                    }

                    string strFinal = "";

                    // Only the ten digit characters have cases here. Unit characters such as 元, 拾
                    // and 分整 are dropped, and each kept digit is preceded by the separator. With
                    // "/" the text 壹仟贰佰叁拾肆元伍角零分整 becomes /壹/贰/叁/肆/伍/零.
                    foreach (Char c in strreturn)
                    {
                        switch (c)
                        {
                            case '零':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '壹':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '贰':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '叁':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '肆':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '伍':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '陆':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '柒':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '捌':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                            case '玖':
                                strFinal = strFinal + slash + c.ToString();
                                break;
                        }
                    }

                    // The minus prefix goes before the first separator, as in 负/壹.
                    if (bNegative)
                    {
                        return "负" + strFinal;
                    }
                    else
                    {
                        return strFinal;
                    }
                }
                catch
                {
                    return "";
                }
            }
        }
    }

    /// <summary>
    /// Holds one row of the SysOption table: an integer, a boolean and a string value under a name
    /// and a caption. Because ArrayList stores objects, each element is boxed, and the foreach
    /// loops in SysOption read copies.
    /// </summary>
    public struct OptionStruct
    {
        public string Name;
        public string Caption;
        public Int32 Value;
        public Boolean BoolValue;
        public string StringValue;

        public OptionStruct(string Name, string Caption, Int32 Value, Boolean BoolValue, string StringValue)
        {
            this.Name = Name;
            this.Caption = Caption;
            this.Value = Value;
            this.BoolValue = BoolValue;
            this.StringValue = StringValue;
        }
    }

    /// <summary>
    /// 系统选项.
    /// </summary>
    public sealed class SysOption
    {
        /// <summary>
        /// Holds the options for the non-remoting login, with a second list that Backup and Restore
        /// exchange contents with.
        /// </summary>
        private static System.Collections.ArrayList alOption = new System.Collections.ArrayList();
        private static System.Collections.ArrayList alOptionBak = new System.Collections.ArrayList();

        /// <summary>
        /// Holds the same pair for the remoting login. Which pair is used is decided on each call
        /// by DataAccess.IsRemotingLogin.
        /// </summary>
        private static System.Collections.ArrayList alRemotingOption = new System.Collections.ArrayList();
        private static System.Collections.ArrayList alRemotingOptionBak = new System.Collections.ArrayList();

        /// <summary>
        /// 加载系统选项.
        /// </summary>
        public static void LoadSysOption(string DatabaseName)
        {
            lock (typeof(SysOption))
            {
                try
                {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();
                    // SetOption reads a table named SysOption from this DataSet, so the merged
                    // result must carry that table name.
                    ds.Merge(da.DataSetDirectLoad(User.HostName, DatabaseName, "SysOption", "select * from SysOption"));
                    // SetOption takes the same type lock again. This is allowed because Monitor
                    // locks are reentrant for the thread that owns them.
                    SetOption(ds);
                }
                catch (System.Data.OleDb.OleDbException e)
                {
                    // Every catch rethrows, so database or network failures reach the caller, and
                    // the option list keeps whatever state SetOption left.
                    throw e;
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    throw e;
                }
                catch (System.Net.Sockets.SocketException e)
                {
                    throw e;
                }
                catch (System.Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 设置选项
        /// </summary>
        /// <param name="ds"></param>
        public static void SetOption(System.Data.DataSet ds)
        {
            lock (typeof(SysOption))
            {
                System.Collections.ArrayList al;

                // The target list is picked from the current login mode, so loading under one mode
                // does not fill the list read under the other.
                if (!DataAccess.IsRemotingLogin())
                {
                    al = alOption;
                }
                else
                {
                    al = alRemotingOption;
                }

                // Clearing first replaces the options rather than merging them. If a row fails to
                // convert below, the exception leaves the list holding only the rows before it.
                al.Clear();

                int i = 0;
                string strName;
                int iValue;
                Boolean bValue;
                string strValue;
                string strCaption;

                // Requires a table named SysOption with columns Name, Caption, Value, BoolValue
                // and StringValue. A missing table throws NullReferenceException, and a missing
                // column throws ArgumentException.
                for (i = 0; i < ds.Tables["SysOption"].Rows.Count; i++)
                {
                    strName = ds.Tables["SysOption"].Rows[i]["Name"].ToString();
                    strCaption = ds.Tables["SysOption"].Rows[i]["Caption"].ToString();
                    // Convert.ToInt32 and Convert.ToBoolean throw on DBNull, so Value and
                    // BoolValue must hold values in every row, while a null StringValue becomes an
                    // empty string.
                    iValue = System.Convert.ToInt32(ds.Tables["SysOption"].Rows[i]["Value"]);
                    bValue = System.Convert.ToBoolean(ds.Tables["SysOption"].Rows[i]["BoolValue"]);
                    strValue = System.Convert.ToString(ds.Tables["SysOption"].Rows[i]["StringValue"]);

                    OptionStruct s = new OptionStruct(strName, strCaption, iValue, bValue, strValue);

                    al.Add(s);
                }
            }
        }

        /// <summary>
        /// 获取指定选项.
        /// </summary>
        public static Int32 GetOption(string Func)
        {
            lock (typeof(SysOption))
            {
                // -1 is the not-found result for blank names, absent options and swallowed errors;
                // GetFormat treats any negative value as missing.
                if (Func == null || Func.Trim() == "") return -1;

                string funcname = Func.Trim().ToLower();

                System.Collections.ArrayList al;

                if (!DataAccess.IsRemotingLogin())
                {
                    al = alOption;
                }
                else
                {
                    al = alRemotingOption;
                }

                try
                {
                    foreach (OptionStruct Opt in al)
                    {
                        // Name is compared without regard to case because both sides are lowered,
                        // while Caption is compared as stored against the trimmed, lowercased key.
                        // The first match in load order wins.
                        if (Opt.Name.ToLower() == funcname || Opt.Caption == funcname)
                        {
                            return Opt.Value;
                        }
                    }
                }
                catch { }

                return -1;
            }
        }

        /// <summary>
        /// 获取指定选项
        /// </summary>
        public static Boolean GetBoolOption(string Func)
        {
            lock (typeof(SysOption))
            {
                // Uses the same lookup as GetOption, with false for blank, absent or failing
                // lookups, so a missing option cannot be told apart from one set to false.
                if (Func == null || Func.Trim() == "") return false;

                string funcname = Func.Trim().ToLower();

                System.Collections.ArrayList al;

                if (!DataAccess.IsRemotingLogin())
                {
                    al = alOption;
                }
                else
                {
                    al = alRemotingOption;
                }

                try
                {
                    foreach (OptionStruct Opt in al)
                    {
                        if (Opt.Name.ToLower() == funcname || Opt.Caption == funcname)
                        {
                            return Opt.BoolValue;
                        }
                    }
                }
                catch { }

                return false;
            }
        }

        /// <summary>
        /// 获取字符串选项.
        /// </summary>
        public static string GetStringOption(string Func)
        {
            lock (typeof(SysOption))
            {
                // Uses the same lookup again, with an empty string as the result whenever nothing
                // matches.
                if (Func == null || Func.Trim() == "") return "";

                string funcname = Func.Trim().ToLower();

                System.Collections.ArrayList al;

                if (!DataAccess.IsRemotingLogin())
                {
                    al = alOption;
                }
                else
                {
                    al = alRemotingOption;
                }

                try
                {
                    foreach (OptionStruct Opt in al)
                    {
                        if (Opt.Name.ToLower() == funcname || Opt.Caption == funcname)
                        {
                            return Opt.StringValue;
                        }
                    }
                }
                catch { }

                return "";
            }
        }

        public static string GetFormat(string FormatType)
        {
            lock (typeof(SysOption))
            {
                int decimals;

                // FormatType is trimmed before the lookup, and a null FormatType throws
                // NullReferenceException here.
                decimals = SysOption.GetOption(FormatType.Trim()); //读取小数位数

                // Any negative result, including the -1 for an absent option, falls back to two
                // decimals.
                if (decimals < 0) decimals = 2; //需要首先进行系统选项的修改

                string strFormat = "#,0.";

                // Appends one "0" per decimal place: 3 gives "#,0.000", which shows 1234.5 as
                // "1,234.500" with group separators.
                for (int i = 0; i < decimals; i++)
                {
                    strFormat += "0";
                }

                return strFormat;
            }
        }

        public static string GetParenthesesFormat(string FormatType)
        {
            lock (typeof(SysOption))
            {
                int decimals;

                decimals = SysOption.GetOption(FormatType.Trim()); //读取小数位数

                if (decimals < 0) decimals = 2; //需要首先进行系统选项的修改

                // Builds a composite format item for string.Format; 2 decimals give "{0:#,0.00}".
                string strFormat = "{0:#,0.";

                for (int i = 0; i < decimals; i++)
                {
                    strFormat += "0";
                }

                strFormat += "}";

                return strFormat;
            }
        }
        /// <summary>
        /// 格式化输出
        /// </summary>
        /// <param name="strFormat"></param>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public static string GetFormatValue(string strFormat, object objValue)
        {
            lock (typeof(SysOption))
            {
                // With a null objValue, strValue stays empty unless a branch below assigns it.
                string strValue = "";

                try
                {
                    if (objValue != null)
                    {
                        // The plain ToString text is the result for any format key not in the
                        // switch and whenever a branch throws, because the catch leaves strValue
                        // unchanged.
                        strValue = objValue.ToString();
                    }

                    switch (strFormat)
                    {
                        // Price, Amount and Quantity read their decimal count from the option of
                        // the same name, so option "Price" set to 3 renders 12.5 as "12.500". The
                        // nested locks are reentrant.
                        case "Price":
                            strFormat = GetParenthesesFormat(strFormat);
                            strValue = string.Format(strFormat, objValue);
                            break;
                        case "Amount":
                            strFormat = GetParenthesesFormat(strFormat);
                            strValue = string.Format(strFormat, objValue);
                            break;
                        case "Percent":
                            // "P" multiplies by 100 and uses the current culture's percent
                            // pattern, so 0.125 shows as 12.50 with the culture's percent symbol.
                            strValue = string.Format("{0:P}", objValue);
                            break;
                        case "Quantity":
                            strFormat = GetParenthesesFormat(strFormat);
                            strValue = string.Format(strFormat, objValue);
                            break;
                        case "Date":
                            // Takes the fourth pattern of the current culture's short-date list,
                            // so the text depends on the culture. If the culture has fewer
                            // patterns, the IndexOutOfRangeException is caught and the plain
                            // ToString text is returned.
                            strValue = System.Convert.ToDateTime(objValue).GetDateTimeFormats('d')[3];
                            break;
                        case "DateTime":
                            // The general and long-time branches take the first pattern of their
                            // lists, so they work with any culture's pattern count.
                            strValue = System.Convert.ToDateTime(objValue).GetDateTimeFormats('G')[0];
                            break;
                        case "Time":
                            strValue = System.Convert.ToDateTime(objValue).GetDateTimeFormats('T')[0];
                            break;
                    }
                }
                catch { }

                return strValue;
            }
        }

        public static void Backup()
        {
            // Backup passes the backup list first and the live list second, and Restore swaps the
            // order. Both pick the pair from the login mode at call time and take no lock.
            if (!DataAccess.IsRemotingLogin())
            {
                Collection.ArrayListCopy(alOptionBak, alOption);
            }
            else
            {
                Collection.ArrayListCopy(alRemotingOptionBak, alRemotingOption);
            }
        }

        public static void Restore()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                Collection.ArrayListCopy(alOption, alOptionBak);
            }
            else
            {
                Collection.ArrayListCopy(alRemotingOption, alRemotingOptionBak);
            }
        }
    }

    /// <summary>
    /// Holds one cached default value for a table and field pair. Table stores these boxed in
    /// ArrayLists.
    /// </summary>
    public struct TableFieldStruct
    {
        public string TableName;
        public string FieldName;
        public object FieldValue;

        public TableFieldStruct(string strTableName, string strFieldName, object objFieldValue)
        {
            TableName = strTableName;
            FieldName = strFieldName;
            FieldValue = objFieldValue;
        }
    }

    /// <summary>
    /// 获取、设置表的默认字段值
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Holds cached field defaults for the non-remoting login. SetFieldValue keeps at most one
        /// entry per table and field pair.
        /// </summary>
        private static System.Collections.ArrayList alFields = new System.Collections.ArrayList();
        private static System.Collections.ArrayList alFieldsBak = new System.Collections.ArrayList();

        /// <summary>
        /// Holds the same cache for the remoting login, chosen per call by
        /// DataAccess.IsRemotingLogin.
        /// </summary>
        private static System.Collections.ArrayList alRemotingFields = new System.Collections.ArrayList();
        private static System.Collections.ArrayList alRemotingFieldsBak = new System.Collections.ArrayList();

        public static void SetTableFieldValue(string TableName, string FieldName)
        {
            lock (typeof(PelreRen.Net.Core.Table))
            {
                // Blank or null names do nothing.
                if (TableName == null || TableName.Trim() == "" || FieldName == null || FieldName.Trim() == "") return;

                // The field name is bracketed with any "]" doubled so it stays one identifier, and
                // the table name is inserted trimmed as given. Field "Qty" and table "Stock" give
                // "select top 1 [Qty] from Stock".
                string strSQL = "select top 1 [" + FieldName.Trim().Replace("]", "]]") + "] from " + TableName.Trim();

                try
                {
                    PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();

                    object val = da.GetFieldValue(User.HostName, strSQL);

                    // A null result leaves any cached value unchanged. The entry is stored under
                    // the untrimmed names passed in, and GetField must match those exactly. Any
                    // exception is swallowed.
                    if (val != null)
                    {
                        SetFieldValue(TableName, FieldName, val);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// 获取指定的表的字段的值
        /// </summary>
        public static object GetField(string strTableName, string strFieldName)
        {
            lock (typeof(PelreRen.Net.Core.Table))
            {
                if (strTableName == null || strTableName.Trim() == "" || strFieldName == null || strFieldName.Trim() == "") return null;

                System.Collections.ArrayList al;

                if (!DataAccess.IsRemotingLogin())
                {
                    al = alFields;
                }
                else
                {
                    al = alRemotingFields;
                }

                // Matching is ordinal, case-sensitive and untrimmed, so "Stock" and "stock " are
                // different keys. A null result means the pair is absent or a name is blank.
                foreach (PelreRen.Net.Core.TableFieldStruct t in al)
                {
                    if (t.TableName == strTableName && t.FieldName == strFieldName)
                    {
                        return t.FieldValue;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// 设置指定表的指定字段的值
        /// </summary>
        public static void SetFieldValue(string strTableName, string strFieldName, object Value)
        {
            lock (typeof(PelreRen.Net.Core.Table))
            {
                if (strTableName == null || strTableName.Trim() == "" || strFieldName == null || strFieldName.Trim() == "") return;

                System.Collections.ArrayList al;

                if (!DataAccess.IsRemotingLogin())
                {
                    al = alFields;
                }
                else
                {
                    al = alRemotingFields;
                }

                // The break right after Remove is needed because changing an ArrayList invalidates
                // its enumerator, and continuing the foreach would throw
                // InvalidOperationException.
                foreach (PelreRen.Net.Core.TableFieldStruct t in al)
                {
                    if (t.TableName == strTableName && t.FieldName == strFieldName)
                    {
                        al.Remove(t);
                        break;
                    }
                }

                // The new entry is appended, so updating a pair moves it to the end while keeping
                // one entry per pair.
                al.Add(new PelreRen.Net.Core.TableFieldStruct(strTableName, strFieldName, Value));
            }
        }

        public static void Backup()
        {
            // Uses the same argument order as SysOption.Backup: the backup list first, the live
            // list second; Restore swaps them.
            if (!DataAccess.IsRemotingLogin())
            {
                Collection.ArrayListCopy(alFieldsBak, alFields);
            }
            else
            {
                Collection.ArrayListCopy(alRemotingFieldsBak, alRemotingFields);
            }
        }

        public static void Restore()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                Collection.ArrayListCopy(alFields, alFieldsBak);
            }
            else
            {
                Collection.ArrayListCopy(alRemotingFields, alRemotingFieldsBak);
            }
        }
    }

    /// <summary>
    /// 清除数据操作
    /// </summary>
    public class ClearData : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbBegin;
        private System.Windows.Forms.TextBox tbEnd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// 返回开始日期
        /// </summary>
        public string BeginDate = "";
        /// <summary>
        /// 返回结束日期
        /// </summary>
        public string EndDate = "";

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ClearData()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base form
            // release its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearData));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbBegin = new System.Windows.Forms.TextBox();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "清除从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(176, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 23);
            this.label2.TabIndex = 6;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(296, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 23);
            this.label3.TabIndex = 7;
            this.label3.Text = "的数据";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(205, 120);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "清除";
            this.button1.Click += this.button1_Click;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(293, 120);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "取消";
            this.button2.Click += this.button2_Click;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 64);
            this.panel1.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(24, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(31, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.DarkRed;
            this.label4.Location = new System.Drawing.Point(88, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(264, 40);
            this.label4.TabIndex = 4;
            this.label4.Text = "　　注意：清除数据将删除指定日期范围内的全部数据，包括单据、账本记录。使用前必须进行数据备份。";
            // 
            // tbBegin
            // 
            this.tbBegin.Location = new System.Drawing.Point(72, 88);
            this.tbBegin.Name = "tbBegin";
            this.tbBegin.Size = new System.Drawing.Size(100, 21);
            this.tbBegin.TabIndex = 0;
            this.tbBegin.KeyPress += this.tbBegin_KeyPress;
            // 
            // tbEnd
            // 
            this.tbEnd.Location = new System.Drawing.Point(192, 88);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Size = new System.Drawing.Size(100, 21);
            this.tbEnd.TabIndex = 1;
            this.tbEnd.KeyPress += this.tbEnd_KeyPress;
            // 
            // ClearData
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(384, 151);
            this.Controls.Add(this.tbEnd);
            this.Controls.Add(this.tbBegin);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClearData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "清除数据";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void button2_Click(object sender, System.EventArgs e)
        {
            // Cancel clears both dates so the code that showed the dialog sees empty strings and
            // can tell the user did not confirm.
            BeginDate = "";
            EndDate = "";
            Close();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // The Clear button and Enter in the end box share Ok, so both validate the same way.
            Ok();
        }

        /// <summary>
        /// 执行清除数据操作
        /// </summary>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public void DoClearData(string BeginDate, string EndDate)
        {
            // The form's own handlers never call this method. It takes the date range as
            // arguments, builds one batch of statements from ClearData.xml and sends it in a
            // single ExecSQL call.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                //把BeginDate带收尾的单引号
                string strBeginDate = "'" + (BeginDate == null ? "" : BeginDate.Replace("'", "''")) + "'";
                //把EndDate带收尾的单引号
                string strEndDate = "'" + (EndDate == null ? "" : EndDate.Replace("'", "''")) + "'";

                // Single quotes inside the dates are doubled and each value is wrapped in quotes,
                // so this one condition serves every date field, and a null date becomes ''.
                string strCnd = " Between " + strBeginDate + " And " + strEndDate;

                string strSQL = "";

                string strTableName;
                string strDateField;
                string strOtherSQL = "";

                int i = 0;

                PelreRen.DataAccessProxy.DataAccess da = new PelreRen.DataAccessProxy.DataAccess();

                System.Data.DataSet ds = new System.Data.DataSet();

                // Both files are opened by relative path, so they resolve against the process's
                // current directory. The schema must define a ClearData table with DateField,
                // TableName and SQL columns.
                ds.ReadXmlSchema("ClearData.xsd");

                ds.ReadXml("ClearData.xml");

                string[] arrDateField;

                foreach (System.Data.DataRow dr in ds.Tables["ClearData"].Rows)
                {
                    // A DBNull DateField skips the delete, but the row's SQL column is still
                    // checked below.
                    if (dr["DateField"].GetType() != typeof(DBNull))
                    {
                        strDateField = dr["DateField"].ToString(); //要清除的表的日期字段

                        if (strDateField.Trim() != "")
                        {
                            strTableName = dr["TableName"].ToString();

                            strSQL = strSQL + "Delete From " + strTableName + " where ";

                            // DateField may list several comma-separated columns, and each must
                            // fall in the range. "BillDate, PostDate" for table Bill gives "Delete
                            // From Bill where (BillDate Between B And E) And (PostDate Between B
                            // And E);", where B and E are the quoted dates.
                            arrDateField = strDateField.Split(',');

                            i = 0;

                            foreach (string strDate in arrDateField)
                            {
                                if (i == 0)
                                {
                                    strSQL += "(";
                                }

                                // Reusing strBeginDate for the column name leaves the range intact
                                // because strCnd already holds the quoted begin date.
                                strBeginDate = strDate.Trim();

                                strSQL = strSQL + strBeginDate + strCnd;

                                if (i == arrDateField.Length - 1)
                                {
                                    strSQL += ")";
                                }
                                else
                                {
                                    strSQL += ") And (";
                                }

                                i++;
                            }

                            strSQL += ";";
                        }
                    }

                    // An extra statement from the SQL column is appended after the row's delete,
                    // so statements run in the order of the file's rows.
                    if (dr["SQL"].GetType() != typeof(DBNull))
                    {
                        strOtherSQL = dr["SQL"].ToString().Trim();

                        if (strOtherSQL != "")
                        {
                            strSQL = strSQL + strOtherSQL + ";";
                        }
                    }
                }

                // Nothing is sent when no row adds a statement, but the completion message is
                // shown either way.
                if (strSQL!="")
                {
                    da.ExecSQL(User.DataBaseName, strSQL);
                }
                System.Windows.Forms.MessageBox.Show("清除数据完毕", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (System.Exception e)
            {
                // Any failure, including missing files or database errors, is reported in a
                // message box instead of being thrown to the caller.
                System.Windows.Forms.MessageBox.Show(e.Message, "警告", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                // Restores the normal cursor on success and on failure alike.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void tbBegin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Backspace (8) passes through unmasked so the user can always delete.
            if (e.KeyChar == 8) return;

            // Enter (13) moves focus on by simulating Tab. Every other key goes to
            // Other.MaskNumber with the DateTime type and the current text, and a true result
            // marks the key handled so the character is not entered.
            if (e.KeyChar == 13)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            else
                e.Handled = Other.MaskNumber(e.KeyChar, typeof(System.DateTime), tbBegin.Text);
        }

        private void tbEnd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 8) return;

            if (e.KeyChar == 13)
            {
                // Enter in the end box confirms directly instead of moving focus.
                Ok();
            }
            else
                e.Handled = Other.MaskNumber(e.KeyChar, typeof(System.DateTime), tbEnd.Text);
        }

        private void Ok()
        {
            // Both boxes must hold non-blank text before any parsing.
            if (tbBegin.Text.Trim() == "" || tbEnd.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("请输入起始日期和结止日期");
                return;
            }

            try
            {
                // These conversions only check that the text parses as a date under the current
                // culture. The parsed values are discarded, and the trimmed text is what the
                // dialog hands back.
                System.Convert.ToDateTime(tbBegin.Text);
                System.Convert.ToDateTime(tbEnd.Text);
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入日期格式不正确，正确格式应如：2008-01-01");
                return;
            }

            // Nothing is stored unless the user answers Yes, and answering No leaves the dialog
            // open with the fields unchanged.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("您确定要清除数据吗？", "清除数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // The public fields carry the trimmed text to the code that showed the dialog.
                BeginDate = tbBegin.Text.Trim();
                EndDate = tbEnd.Text.Trim();
                Close();
            }
        }
    }
}
