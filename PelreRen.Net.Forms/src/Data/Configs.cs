using System.Globalization;
using System.Text;

namespace PelreRen.Net.Data.Core
{
    /// <summary>Number settings of the data set.</summary>
    public class Configs
    {
        /// <summary>value rounded to digits decimals ("12.345", 2 → "12.35"); no value counts as 0.</summary>
        public static string DecimalBit(string value, int digits)
        {
            decimal d = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return System.Math.Round(d, digits, System.MidpointRounding.AwayFromZero).ToString("F" + digits, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The price code: each digit d of value becomes the character at index d of code (the
        /// data set's price key, "ABCDEFGHIJ" turns "12.50" into "BC.FA"); other characters stay.
        /// </summary>
        public static string swNumberic(string value, string code)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? "")
                sb.Append(c >= '0' && c <= '9' && code != null && c - '0' < code.Length ? code[c - '0'] : c);
            return sb.ToString();
        }
    }

    public class ComObj
    {
        /// <summary>The digits of a code, its serial part ("AB12345678" → "12345678").</summary>
        public static string splitNum(string code)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in code) if (c >= '0' && c <= '9') sb.Append(c);
            return sb.ToString();
        }
    }

    /// <summary>系统日志</summary>
    public class ManageSysLog
    {
        /// <summary>Writes one row of the operate log (OperateLog); the time is the database's.</summary>
        public static void AddOperateLog(string user, string module, string type, string text)
        {
            ConfigDatabase.Run("insert into OperateLog (OpUser, Module, OpType, OpText) values (@p0, @p1, @p2, @p3)", false, user, module, type, text);
        }
    }
}
