/*
 * Date and time arithmetic on strings. WhatFormat sorts a string into 1 (date), 2 (time), 3 (date
 * and time) or 0 (invalid) by its separators and by whether System.DateTime.Parse accepts it.
 * Every static operation except ToStr and GetYearMonthDayString calls WhatFormat first and throws
 * when the string lacks the part it needs. It then parses with DateTime.Parse, computes, and
 * writes the result back in the same shape as the input. Time spans pass between methods as
 * "days;hours;minutes;seconds" strings: ParseTimeSpan reads them, and SubtractDateTime and
 * TimeOfDay write them. Nested calls all lock typeof(DateTime), which a thread can re-enter, so a
 * call does not block on itself.
 */
using System;

namespace PelreRen.Net.Core
{
 /// <summary>

 /// 使日期与时间命名空间可被引用。

 /// 日期与时间字符串都转换为字符串形式。

 /// </summary>

 public class DateTime

 {//begin 日期与时间 class
  public DateTime()
  {}


  /// <summary>
  /// 强制转换数据类型为字符串形式。
  /// </summary>
  /// <param name="obj">被转换的数据。</param>
  /// <returns>返回转换成字符串形式的数据。</returns>

  public static string ToStr(System.Object obj)
  {
      lock (typeof(DateTime))
      {
          // Null gives null here, not the empty string that Convert.ToString returns for a null
          // object.
          if (obj==null) return null;
        return System.Convert.ToString(obj);
      }
  }


  /// <summary>

  /// 对给定的日期和时间进行时间的加运算。

  /// </summary>

  /// <param name="dateTime">给定的日期时间字符串。</param>

  /// <param name="timeSpan">需添加的时间字符串段;用连接符“;”连接起来的4段字符串：天、小时、分钟、秒。</param>

  /// <returns>返回加时间段后转换为字符串形式的日期时间。</returns>

    public static string Add(string dateTime, string timeSpan)
    {
        lock (typeof(DateTime))
        {
            // The code found here also chooses the output format in the switch below, so a result
            // keeps the shape of the input.
            int intFormat = WhatFormat(dateTime);
            if (intFormat == 0)
            {
                throw new Exception("该日期时间书写格式错误或缺少运算所需的日期（时间）。");
            }

            // A time-only string parses as that time on the current date. A span that crosses
            // midnight still moves the date, but the "HH:mm:ss" output drops it: "23:00:00" plus
            // "0;2;0;0" gives "01:00:00".
            System.DateTime oldTime = System.DateTime.Parse(dateTime);
            // Throws if timeSpan does not hold four integer parts separated by ';'.
            TimeSpan myTimeSpan = ParseTimeSpan(timeSpan);
            System.DateTime NewTime = oldTime.Add(myTimeSpan);

            string strReturn = "";
            // A date-only input comes back without a time, so any hours, minutes or seconds in the
            // span are added but do not show. "0;5;0;0" added to a date returns the same date.
            switch (intFormat)
            {
                case 3:
                    strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case 2:
                    strReturn = NewTime.ToString("HH:mm:ss");
                    break;
                case 1:
                    strReturn = NewTime.ToString("yyyy-MM-dd");
                    break;
            }
            return strReturn;
        }
    }

    /// <summary>
    /// 对当前日期得到字符串
    /// </summary>
    /// <param name="ch">分隔符</param>
    /// <returns></returns>
    public static string GetYearMonthDayString(string ch)
    {
        int intMonth = System.DateTime.Today.Month;
        int intDay = System.DateTime.Today.Day;
        string strYear = System.DateTime.Today.Year.ToString();
        string strMonth = intMonth.ToString();
        // Pads month and day to two digits: month 3 becomes "03", so with ch "-" the result has
        // the form "yyyy-03-05".
        if (intMonth < 10)
        {
            strMonth = "0" + strMonth;
        }
        string strDay = intDay.ToString();
        if (intDay < 10)
        {
            strDay = "0" + strDay;
        }

        return strYear + ch + strMonth + ch + strDay;
    }
  /// <summary>

  /// 对给定的日期进行年的加运算。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <param name="years">需添加的年数。</param>

  /// <returns>返回加了年数后转换为字符串形式的日期。</returns>

    public static string AddYears(string dateTime, decimal years)
    {
        lock (typeof(DateTime))
        {
            int intFormat = WhatFormat(dateTime);
            // A date part is required, so a time-only string such as "10:30" throws.
            if (intFormat != 1 && intFormat != 3)
            {
                throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“日期”信息。");
            }

            System.DateTime oldTime = System.DateTime.Parse(dateTime);
            // The cast to int truncates toward zero: 1.9 adds one year and -0.5 adds none.
            // DateTime.AddYears turns 29 February into 28 February when the target year has no
            // leap day.
            System.DateTime NewTime = oldTime.AddYears((int)years);

            string strReturn = "";
            switch (intFormat)
            {
                case 3:
                    strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case 2:
                    strReturn = NewTime.ToString("HH:mm:ss");
                    break;
                case 1:
                    strReturn = NewTime.ToString("yyyy-MM-dd");
                    break;
            }
            return strReturn;
        }
    }
  /// <summary>

  /// 对给定的日期进行月的加运算。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <param name="months">需添加的月数。</param>

  /// <returns>返回加了月数后转换为字符串形式的日期。</returns>
    public static string AddMonths(string dateTime, decimal months)
    {
        lock (typeof(DateTime))
        {
            int intFormat = WhatFormat(dateTime);
            // Only formats 1 and 3 get past this check.
            if (intFormat != 1 && intFormat != 3)
            {
                throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“日期”信息。");
            }

            System.DateTime oldTime = System.DateTime.Parse(dateTime);
            // The cast truncates the month count toward zero. DateTime.AddMonths clamps to the
            // last day of the target month, so day 31 plus one month into a 30-day month gives day
            // 30.
            System.DateTime NewTime = oldTime.AddMonths((int)months);

            string strReturn = "";
            switch (intFormat)
            {
                case 3:
                    strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case 2:
                    strReturn = NewTime.ToString("HH:mm:ss");
                    break;
                case 1:
                    strReturn = NewTime.ToString("yyyy-MM-dd");
                    break;
                default:
                    strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
            }
            return strReturn;
        }
  }
  /// <summary>

  /// 对给定的日期进行日的加运算。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <param name="days">需添加的天数。</param>

  /// <returns>返回加了天数后转换为字符串形式的日期。</returns>
  public static string AddDays(string dateTime,decimal days)
  {
      lock (typeof(DateTime))
      {
          int intFormat = WhatFormat(dateTime);
          if (intFormat != 1 && intFormat != 3)
          {
              throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“日期”信息。");
          }

          System.DateTime oldTime = System.DateTime.Parse(dateTime);
          // The cast to double keeps fractions, so 0.5 adds 12 hours. A date-only input still
          // prints only its date, so adding 1.5 days shows one day later.
          System.DateTime NewTime = oldTime.AddDays((double)days);

          string strReturn = "";
          switch (intFormat)
          {
              case 3:
                  strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                  break;
              case 2:
                  strReturn = NewTime.ToString("HH:mm:ss");
                  break;
              case 1:
                  strReturn = NewTime.ToString("yyyy-MM-dd");
                  break;
              default:
                  strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                  break;
          }
          return strReturn;
      }
  }
  /// <summary>

  /// 对给定的日期进行时的加运算。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <param name="hours">需添加的小时数。</param>

  /// <returns>返回加了小时数后转换为字符串形式的日期。</returns>
  public static string AddHours(string dateTime,decimal hours)
  {
      lock (typeof(DateTime))
      {
          int intFormat = WhatFormat(dateTime);
          // A time part is required, so a date-only string such as "2020-01-01" throws.
          if (intFormat != 2 && intFormat != 3)
          {
              throw new Exception("该日期时间书写格式错误或缺少时间运算所需的日期（时间）。");
          }

          System.DateTime oldTime = System.DateTime.Parse(dateTime);
          // Fractional hours count: 1.5 adds 90 minutes. With a time-only input, a roll past
          // midnight changes the date, but the date is not shown.
          System.DateTime NewTime = oldTime.AddHours((double)hours);

          string strReturn = "";
          switch (intFormat)
          {
              case 3:
                  strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                  break;
              case 2:
                  strReturn = NewTime.ToString("HH:mm:ss");
                  break;
              case 1:
                  strReturn = NewTime.ToString("yyyy-MM-dd");
                  break;
              default:
                  strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                  break;
          }
          return strReturn;
      }
  }
  /// <summary>

  /// 对给定的日期进行分的加运算。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <param name="minutes">需添加的分钟数。</param>

  /// <returns>返回加了分钟数后转换为字符串形式的日期。</returns>
    public static string AddMinutes(string dateTime, decimal minutes)
    {
        lock (typeof(DateTime))
        {
            int intFormat = WhatFormat(dateTime);
            if (intFormat != 2 && intFormat != 3)
            {
                throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“时间”信息");
            }

            System.DateTime oldTime = System.DateTime.Parse(dateTime);
            // Fractional minutes count, but the output shows whole seconds only, because the
            // format has no fraction field.
            System.DateTime NewTime = oldTime.AddMinutes((double)minutes);

            string strReturn = "";
            switch (intFormat)
            {
                case 3:
                    strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case 2:
                    strReturn = NewTime.ToString("HH:mm:ss");
                    break;
                case 1:
                    strReturn = NewTime.ToString("yyyy-MM-dd");
                    break;
                default:
                    strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
            }
            return strReturn;
        }
    }
  /// <summary>

  /// 对给定的时间进行秒的加运算。

  /// </summary>

  /// <param name="dateTime">给定的时间字符串。</param>

  /// <param name="seconds">需添加的秒数。</param>

  /// <returns>返回加了秒数后转换为字符串形式的时间。</returns>
  public static string AddSeconds(string dateTime,decimal seconds)
  {
      lock (typeof(DateTime))
      {
          int intFormat = WhatFormat(dateTime);
          if (intFormat != 2 && intFormat != 3)
          {
              throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“时间”信息");
          }

          System.DateTime oldTime = System.DateTime.Parse(dateTime);
          // DateTime.AddSeconds keeps fractions down to the millisecond, but "HH:mm:ss" does not
          // print them, so adding 0.5 can leave the shown time unchanged.
          System.DateTime NewTime = oldTime.AddSeconds((double)seconds);

          string strReturn = "";
          switch (intFormat)
          {
              case 3:
                  strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                  break;
              case 2:
                  strReturn = NewTime.ToString("HH:mm:ss");
                  break;
              case 1:
                  strReturn = NewTime.ToString("yyyy-MM-dd");
                  break;
          }
          return strReturn;
      }
  }
  /// <summary>

  /// 判断是否为闰年。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <returns>若为闰年则返回“真”，否则返回“假”。</returns>

    public static bool IsLeapYear(string dateTime)
    {
        lock (typeof(DateTime))
        {
            int intFormat = WhatFormat(dateTime);
            if (intFormat != 1 && intFormat != 3)
            {
                throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“日期”信息。");
            }
            // The year is taken from the parsed date, so "2024-02-01" and "3/1/2024" both give 2024.
            return System.DateTime.IsLeapYear(System.DateTime.Parse(dateTime).Year);
        }
    }
  /// <summary>

  /// 求两日期的时间差。

  /// </summary>

  /// <param name="dateTime1">给定的日期字符串1。</param>

  /// <param name="dateTime2">给定的日期字符串2。</param>

  /// <returns>返回表示时间间隔的时间段字符串。</returns>

    public static string SubtractDateTime(string dateTime1, string dateTime2)
    {
        lock (typeof(DateTime))
        {
            int intFormat1 = WhatFormat(dateTime1);
            int intFormat2 = WhatFormat(dateTime2);
            // Both strings must have the same non-zero format, so a date cannot be subtracted from
            // a date and time.
            if (intFormat1 == 0 || intFormat1 != intFormat2)
            {
                throw new Exception("该日期时间书写格式错误或缺少运算所需的日期（时间）。");
            }

            System.DateTime oldTime = System.DateTime.Parse(dateTime1);
            System.DateTime otherTime = System.DateTime.Parse(dateTime2);

            // The result is dateTime1 minus dateTime2. When the first is earlier, every component
            // is negative: one day and two hours back gives "-1;-2;0;0". Milliseconds are dropped.
            TimeSpan newTimeSpan = oldTime.Subtract(otherTime);

            // Uses the same "days;hours;minutes;seconds" layout that ParseTimeSpan reads, so the
            // result can be passed straight to Add or SubtractTimeSpan.
            return newTimeSpan.Days.ToString() + ";" + newTimeSpan.Hours.ToString() + ";" + newTimeSpan.Minutes.ToString() + ";" + newTimeSpan.Seconds.ToString();
        }
    }
  /// <summary>

  /// 对给定的日期时间减去时间段。

  /// </summary>

  /// <param name="dateTime">给定的日期时间字符串。</param>

  /// <param name="timeSpan">需减少的时间字符串段;用连接符“;”连接起来的4段字符串：天、小时、分钟、秒。</param>

  /// <returns>返回减去时间段后转换为字符串形式的日期时间。</returns>

  public static string SubtractTimeSpan(string dateTime,string timeSpan)
  {
      lock (typeof(DateTime))
      {
          int intFormat = WhatFormat(dateTime);
          if (intFormat == 0)
          {
              throw new Exception("该日期时间书写格式错误或缺少运算所需的日期（时间）。");
          }

          System.DateTime oldTime = System.DateTime.Parse(dateTime);
          TimeSpan myTimeSpan = ParseTimeSpan(timeSpan);
          // Subtracting a negative span moves forward, because ParseTimeSpan accepts negative
          // parts.
          System.DateTime NewTime = oldTime.Subtract(myTimeSpan);

          string strReturn = "";
          switch (intFormat)
          {
              case 3:
                  strReturn = NewTime.ToString("yyyy-MM-dd HH:mm:ss");
                  break;
              case 2:
                  strReturn = NewTime.ToString("HH:mm:ss");
                  break;
              case 1:
                  strReturn = NewTime.ToString("yyyy-MM-dd");
                  break;
          }
          return strReturn;
      }
  }
  /// <summary>

  /// 求日期是星期几。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <returns>返回0～6中的一个整型数：0=星期天，1=星期一，...，6=星期六。</returns>

    public static decimal DayOfWeek(string dateTime)
    {
        lock (typeof(DateTime))
        {
            int intFormat = WhatFormat(dateTime);
            if (intFormat != 1 && intFormat != 3)
            {
                throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“日期”信息。");
            }
            System.DateTime time = System.DateTime.Parse(dateTime);
            // Casting the DayOfWeek enum gives 0 for Sunday up to 6 for Saturday, and the result
            // is widened to decimal.
            return (int)time.DayOfWeek;
        }
    }
  /// <summary>

  /// 求给定年的第几天。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <returns>返回一整型数。</returns>

    public static decimal DayOfYear(string dateTime)
    {
        lock (typeof(DateTime))
        {
            int intFormat = WhatFormat(dateTime);
            if (intFormat != 1 && intFormat != 3)
            {
                throw new Exception("该日期时间书写格式错误或缺少时间运算所需的“日期”信息。");
            }
            System.DateTime time = System.DateTime.Parse(dateTime);
            // Ranges from 1 to 365, or to 366 in a leap year.
            return time.DayOfYear;
        }
    }
  /// <summary>

  /// 求该日期时间与00:00:00的时间段。

  /// </summary>

  /// <param name="dateTime">给定的日期字符串。</param>

  /// <returns>返回表示时间段的字符串形式。</returns>

    public static string TimeOfDay(string dateTime)
    {
        lock (typeof(DateTime))
        {
            int intFormat = WhatFormat(dateTime);
            if (intFormat != 2 && intFormat != 3)
            {
                throw new Exception("该日期时间书写格式错误或缺少运算所需的“时间”信息。");
            }
            System.DateTime time = System.DateTime.Parse(dateTime);
            // TimeOfDay is always less than one day, so the first part is 0: "08:05:30" gives
            // "0;8;5;30".
            TimeSpan timeOfDay = time.TimeOfDay;

            return timeOfDay.Days.ToString() + ";" + timeOfDay.Hours.ToString() + ";" + timeOfDay.Minutes.ToString() + ";" + timeOfDay.Seconds.ToString();
        }
    }
  /// <summary>

  /// 对两时间作比较运算。

  /// </summary>

  /// <param name="dateTime1">给定的第一个日期时间字符串。</param>

  /// <param name="dateTime2">给定的第二个日期时间字符串。</param>

  /// <returns>两者相等返回“真”，否则返回“假”。</returns>

    public static bool Compare(string dateTime1, string dateTime2)
    {
        lock (typeof(DateTime))
        {
            int intFormat1 = WhatFormat(dateTime1);
            int intFormat2 = WhatFormat(dateTime2);
            // The same format rule as in SubtractDateTime applies, so "2020-01-01" and "2020-01-01
            // 00:00:00" throw instead of comparing equal.
            if (intFormat1 == 0 || intFormat1 != intFormat2)
            {
                throw new Exception("该日期时间书写格式错误或缺少运算所需的日期（时间）。");
            }
            // Compares the parsed values, so "2024-1-5" and "2024-01-05" are equal.
            return (System.DateTime.Parse(dateTime1) == System.DateTime.Parse(dateTime2));
        }
    }
  /// <summary>

  /// 分隔时间段，并将各段存入时间段结构中。

  /// </summary>

  /// <param name="timeSpan">需分割的时间段字符串。</param>

  /// <returns>返回各段转换后的时间段结构。</returns>

    private static TimeSpan ParseTimeSpan(string timeSpan)
    {
        lock (typeof(DateTime))
        {
            try
            {
                // The limit of 4 puts any extra ';' text into the last part: "1;2;3;4;5" gives
                // parts[3] = "4;5", which int.Parse rejects. Fewer than four parts fail on the
                // index. A null string fails on Split. The catch below handles all three.
                string[] parts = timeSpan.Split(new char[] { ';' }, 4);
                // The TimeSpan constructor carries values over, so "0;25;0;0" becomes 1 day 1 hour
                // and "0;0;90;0" becomes 1 hour 30 minutes.
                return new TimeSpan(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
            }
            catch
            {
                // Every parse failure becomes this one exception, and the original exception is
                // not kept.
                throw new Exception("时间段表示格式错误");
            }
        }
    }
  /// <summary>

  /// 判断日期时间的格式。

  /// </summary>

  /// <param name="dateTime">需判断的日期时间字符串。</param>

  /// <returns>数字1表示格式为“日期”，数字2表示格式为“时间”，3表示“日期时间”，否则返回数字0。</returns>
    private static int WhatFormat(string dateTime)
    {
        lock (typeof(DateTime))
        {
            bool isDate = false;
            bool isTime = false;

            // Only the characters decide whether a date or time part is present. A null string
            // throws NullReferenceException here, before the try block.
            if (dateTime.IndexOf('-') != -1 || dateTime.IndexOf('/') != -1) isDate = true;
            if (dateTime.IndexOf(':') != -1) isTime = true;

            try
            {
                // The result is discarded, so each caller parses the string a second time. A
                // string that parses but has no '-', '/' or ':', such as a month name, still
                // reaches the final return 0.
                System.DateTime.Parse(dateTime);
            }
            catch
            {
                return 0;
            }

            // Both parts are checked first, so a string with a date and a time returns 3 and not 1
            // or 2.
            if (isDate && isTime) return 3;
            if (isTime) return 2;
            if (isDate) return 1;

            return 0;
        }
    }
  }//end 日期与时间class
}
