/*
 * Converts between text and typed values. ConvertToValue turns a string or an object into one of
 * the listed primitive types, and ConvertToString(object) turns any value into text through its
 * TypeConverter, falling back to Base64 of a byte[] or of a binary-serialized object graph. The
 * per-type ConvertToXxx(string) and ConvertStringByXxx helpers wrap single System.Convert calls
 * and rethrow the same exception type with a Chinese prefix added to the message. No state is kept
 * between calls. The two ConvertToValue overloads and NullToZero lock on the Convert type object,
 * so those three never run at the same time across threads, while the other helpers take no lock.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Globalization;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace PelreRen.XmlComponent
{
    /// <summary>
    /// Only the empty constructor is an instance member; every helper is static, so callers use
    /// Convert.Method directly without creating an instance.
    /// </summary>
    public sealed class Convert
    {
    /// <summary>
    /// Creates an instance that holds no data.
    /// </summary>
    public Convert()
    {
    }
    /// <summary>
    /// TypeConverter's from and to is support;
    /// </summary>
    /// <param name="converter">TypeConverter</param>
    /// <param name="conversionType">from or to Type</param>
    /// <returns>bool</returns>
    public static bool GetConversionSupported( TypeConverter converter, Type conversionType )
    {
      // Both directions are required; a converter that can only write the type counts as
      // unsupported.
      return converter.CanConvertFrom( conversionType ) && converter.CanConvertTo( conversionType );
    }

        #region 转换成Value类型

        #region 类型转换时，先把String的首字符转换成大写符合剪证

    /// <summary>
    /// convert from string to custom type's value;
    /// support type: System.DBNull、System.Boolean、System.Byte、System.SByte、System.Char、
    ///     System.String、System.Int16、System.UInt16、System.Int32、System.UInt32、System.Int64、
    ///     System.UInt64、System.Decimal、System.Single、System.Double、System.DateTime;
    /// </summary>
    /// <param name="tType">custom type;like System.String etc.</param>
    /// <param name="strValue">convert from value(string)</param>
    /// <returns>custom type's value</returns>
    public static object ConvertToValue( System.Type tType, string strValue )
    {
      // A null string returns null before the lock is taken, so a caller asking for a value type
      // such as Int32 gets null rather than 0 and must check for it before unboxing.
      if ( strValue == null )
        return null;
      // All three methods lock on the same Type object, so conversions run one at a time across
      // every thread in the process.
      lock ( typeof( Convert ) ) {
        // Stays null when tType matches none of the branches below, which is how an unsupported
        // target type reaches the caller.
        object oValue = null;

        // The catch only rethrows, so parse failures such as FormatException and OverflowException
        // reach the caller unchanged in type.
        try {
          // For DBNull the text itself is returned unchanged, not DBNull.Value.
          if ( tType == typeof( System.DBNull ) ) {
            oValue = strValue;
          } else if ( tType == typeof( System.Boolean ) ) {
            // Decimals and dates are parsed with the invariant culture, as ConvertToString writes
            // them, so text written on one culture reads the same on another.
            oValue = System.Convert.ToBoolean( strValue );
          } else if ( tType == typeof( System.Byte ) ) {
            // Byte and the other integer branches call the culture-less overloads, which parse
            // with the current culture; "255" gives 255 and "256" throws OverflowException.
            oValue = System.Convert.ToByte( strValue );
          } else if ( tType == typeof( SByte ) ) {
            oValue = System.Convert.ToSByte( strValue );
          } else if ( tType == typeof( System.Char ) ) {
            // ToChar(string) needs exactly one character, so "A" gives 'A' and "AB" throws
            // FormatException.
            oValue = System.Convert.ToChar( strValue );
          } else if ( tType == typeof( String ) ) {
            // The input string itself is returned, not a copy.
            oValue = strValue;
          } else if ( tType == typeof( Int16 ) ) {
            // The integer parses accept only whole numbers, so "1.5" throws FormatException
            // instead of rounding.
            oValue = System.Convert.ToInt16( strValue );
          } else if ( tType == typeof( UInt16 ) ) {
            oValue = System.Convert.ToUInt16( strValue );
          } else if ( tType == typeof( Int32 ) ) {
            oValue = System.Convert.ToInt32( strValue );
          } else if ( tType == typeof( UInt32 ) ) {
            oValue = System.Convert.ToUInt32( strValue );
          } else if ( tType == typeof( Int64 ) ) {
            oValue = System.Convert.ToInt64( strValue );
          } else if ( tType == typeof( UInt64 ) ) {
            oValue = System.Convert.ToUInt64( strValue );
          } else if ( tType == typeof( Decimal ) ) {
            // The invariant culture reads '.' as the decimal point and ',' as a group separator,
            // so "1,250.5" becomes 1250.5m on any machine.
            oValue = System.Convert.ToDecimal( strValue, CultureInfo.InvariantCulture );
          } else if ( tType == typeof( Single ) ) {
            // Single and Double follow the same invariant rules as Decimal, so "0.25" reads as
            // 0.25 whatever the regional settings.
            oValue = System.Convert.ToSingle( strValue, CultureInfo.InvariantCulture );
          } else if ( tType == typeof( Double ) ) {
            oValue = System.Convert.ToDouble( strValue, CultureInfo.InvariantCulture );
          } else if ( tType == typeof( DateTime ) ) {
            // Any type not listed falls through and returns null without throwing.
            oValue = System.Convert.ToDateTime( strValue, CultureInfo.InvariantCulture );
          }
        } catch ( Exception e ) {
          throw e;
        }
        // Returning from inside the lock block still releases the lock.
        return oValue;
      }
    }

    /// <summary>
    /// convert from value(object) to custom type's value;
    /// support type: System.DBNull、System.Boolean、System.Byte、System.SByte、System.Char、
    ///      System.String、System.Int16、System.UInt16、System.Int32、System.UInt32、System.Int64、
    ///      System.UInt64、System.Decimal、System.Single、System.Double、System.DateTime
    /// </summary>
    /// <param name="tType">custom type;like System.String etc.</param>
    /// <param name="oValue">convert from value(object)</param>
    /// <returns>custom type's value</returns>
    public static object ConvertToValue( System.Type tType, object oValue )
    {
      // A null object returns null, the same as the string overload, so null never reaches the
      // type checks or GetType.
      if ( oValue == null )
        return null;
      // Shares the lock with the string overload and NullToZero, so one slow conversion holds up
      // all three.
      lock ( typeof( Convert ) ) {
        // An exact type match returns the same instance without conversion.
        if ( tType == oValue.GetType() ) {
          return oValue;
        }
        // Remains null when tType is not one of the listed types; no exception reports the
        // unsupported type.
        object v = null;

        try {
          if ( tType == typeof( System.DBNull ) ) {
            // A DBNull target returns the input object as it is; it is not replaced by
            // DBNull.Value.
            v = oValue;
          } else if ( tType == typeof( System.Boolean ) ) {
            // Numbers convert by value, so 0 gives false and 5 gives true; a string must read
            // "True" or "False" in any letter case.
            v = System.Convert.ToBoolean( oValue );
          } else if ( tType == typeof( System.Byte ) ) {
            // Narrowing conversions check the range and round fractions to the nearest even
            // number: 300 throws OverflowException and 2.5 gives 2.
            v = System.Convert.ToByte( oValue );
          } else if ( tType == typeof( SByte ) ) {
            v = System.Convert.ToSByte( oValue );
          } else if ( tType == typeof( System.Char ) ) {
            // ToChar accepts integer codes, so 65 becomes 'A'; a double or decimal input throws
            // InvalidCastException.
            v = System.Convert.ToChar( oValue );
          } else if ( tType == typeof( String ) ) {
            // For String the value is turned into invariant text, as ConvertToString writes it.
            v = System.Convert.ToString( oValue, CultureInfo.InvariantCulture );
          } else if ( tType == typeof( Int16 ) ) {
            // When oValue is a string, these integer conversions parse it with the current
            // culture, not the invariant one used by the string overload.
            v = System.Convert.ToInt16( oValue );
          } else if ( tType == typeof( UInt16 ) ) {
            v = System.Convert.ToUInt16( oValue );
          } else if ( tType == typeof( Int32 ) ) {
            v = System.Convert.ToInt32( oValue );
          } else if ( tType == typeof( UInt32 ) ) {
            v = System.Convert.ToUInt32( oValue );
          } else if ( tType == typeof( Int64 ) ) {
            v = System.Convert.ToInt64( oValue );
          } else if ( tType == typeof( UInt64 ) ) {
            v = System.Convert.ToUInt64( oValue );
          } else if ( tType == typeof( Decimal ) ) {
            // Decimal, Single and Double from a string use the current culture here, so "12.5" can
            // parse differently from ConvertToValue(Type, string), which is always invariant.
            v = System.Convert.ToDecimal( oValue );
          } else if ( tType == typeof( Single ) ) {
            v = System.Convert.ToSingle( oValue );
          } else if ( tType == typeof( Double ) ) {
            v = System.Convert.ToDouble( oValue );
          } else if ( tType == typeof( DateTime ) ) {
            // An unlisted target type returns null; values not implementing IConvertible make the
            // calls above throw InvalidCastException.
            v = System.Convert.ToDateTime( oValue );
          }
        } catch ( Exception e ) {
          // Rethrows whatever the conversion raised, so InvalidCastException and OverflowException
          // keep their type for the caller.
          throw e;
        }
        return v;
      }
    }

    /// <summary>
    /// if obj is null or DBNull return decimal 0 else return obj;
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static object NullToZero( object obj )
    {
      // Takes the shared lock even though it only inspects its argument.
      lock ( typeof( Convert ) ) {
        // The zero is boxed as decimal, so callers receive a decimal for missing values whatever
        // the column's own type.
        decimal d = 0;
        // The check compares the exact runtime type, so only null and DBNull.Value are replaced by
        // zero.
        if ( obj == null || obj.GetType() == typeof( DBNull ) )
          return d;
        else {
          // Any other value comes back unchanged with its own type: an int 5 returns as a boxed
          // int, while null returns 0m, so callers cannot cast the result to one type blindly.
          return obj;
        }
      }
        }

        #endregion

        #region 类型转换时，先把String的首字符转换成大写
        /// <summary>
        /// 将value首字母转成大象
        /// </summary>
        /// <param name="value">要转换的字符串</param>
        /// <returns>格式为例 Boolean TrUe fALsE  返回为 True,False 调用不会产生异常</returns>
        public static string ToUpperFirst(string value)
        {
            // Surrounding whitespace is removed first, so "  true " becomes "True".
            value = value.Trim();
            // A string that is empty after trimming is returned as the empty string.
            if (value.Length == 0)
            {
                return value;
            }
            char first = (char)0;
            if (value.Length > 0)
            {
                first = Char.ToUpper(value[0]); //转成大写
            }
            // Only the first character changes; Substring(1, Length - 1) keeps the rest in its own
            // case, and for a one-character input it is empty, so "a" gives "A".
            return first.ToString() + value.Substring(1, value.Length - 1);
        }

        #endregion


        #region 转换为Array类型
        // 转换为Array,暂不支持
        public static Array ConvertToArray(System.ComponentModel.TypeConverter tConvert, Type t)
        {
            return null;
        }
        #endregion

        #region 转换为DateTime类型
        // 转换为DateTime2004-5-25 格式
        public static DateTime ConvertToDateTime(string value)
        {
            // Splits "year-month-day" at the first and last '-', pads month and day to two digits
            // and parses the rebuilt text, so "2004-5-25" becomes "2004-05-25".
            value = value.Trim();
            int intPos = value.IndexOf('-');
            int intPos1 = value.LastIndexOf('-');
            int intPos2 = value.Length;
            // Text without any '-' throws FormatException before any substring is taken.
            if (intPos < 0 || intPos1 < 0)
            {
                throw new FormatException();
            }
            // The year is everything before the first dash and is not padded or checked here.
            string strYear = value.Substring(0, intPos);

            int len;
            if (intPos1 == intPos2) len = 0;
            else len = intPos2 - intPos1 - 1;
            if (len < 0)
            {
                throw new FormatException();
            }
            // The day is everything after the last dash.
            string strDay = value.Substring(intPos1 + 1, len);

            // With a single dash, intPos1 equals intPos, so this length is -1 and "2004-5" throws
            // FormatException.
            len = intPos1 - intPos - 1;
            if (len < 0)
            {
                throw new FormatException();
            }
            string strMonth = value.Substring(intPos + 1, len);
            // Padding keeps the rebuilt text in a fixed two-digit form; "3" becomes "03", while
            // "12" is left as it is.
            if (strMonth.Length < 2)
            {
                strMonth = "0" + strMonth;
            }
            if (strDay.Length < 2)
            {
                strDay = "0" + strDay;
            }
            // The rebuilt text is parsed with the current culture; an invalid date such as
            // "2004-02-30" throws FormatException from here.
            return System.Convert.ToDateTime(strYear + "-" + strMonth + "-" + strDay);
        }

        #endregion

        #region 转换为Decimal类型
        public static decimal ConvertToDecimal(string value)
        {
            try
            {
                // Parses with the current culture, unlike the Decimal branch of ConvertToValue; a
                // null string returns 0 instead of throwing.
                return System.Convert.ToDecimal(value);
            }
            catch (ArgumentNullException E)
            {
                // Each catch rethrows the same exception type with a Chinese prefix and the
                // original message joined into the new message; the original exception is not kept
                // as InnerException.
                throw new ArgumentNullException("Decimal类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Decimal格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Decimal值溢出 " + E.Message);
            }
        }

        // 将字符串转换为UInt16的方法
        #endregion

        #region 转换为UInt16类型
        public static UInt16 ConvertToUInt16(string value)
        {
            try
            {
                // The range is 0 to 65535, so "-1" and "70000" both end in the OverflowException
                // branch and come back with the UInt16 overflow prefix.
                return System.Convert.ToUInt16(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("UInt16类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("UInt16格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("UInt16值溢出 " + E.Message);
            }
        }

        // 将字符串转换为UInt32的方法
        #endregion

        #region 转换为UInt32类型
        public static UInt32 ConvertToUInt32(string value)
        {
            try
            {
                // The range is 0 to 4294967295; a null string returns 0.
                return System.Convert.ToUInt32(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("UInt32类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("UInt32格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("UInt32值溢出 " + E.Message);
            }
        }

        // 将字符串转换为UInt64的方法
        #endregion

        #region 转换为UInt64类型
        public static UInt64 ConvertToUInt64(string value)
        {
            try
            {
                // The range is 0 to 18446744073709551615; anything larger throws
                // OverflowException.
                return System.Convert.ToUInt64(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("UInt64类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("UInt64格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("UInt64值溢出 " + E.Message);
            }
        }

        #endregion

        #region 转换为SByte类型
        /// <summary>
        /// When a TypeConverter is supplied it does the whole conversion; otherwise the text is
        /// range-checked as an int against SByte's limits before the final conversion.
        /// </summary>
        public static sbyte ConvertToSByte(System.ComponentModel.TypeConverter tConvert, string value)
        {

            // 判断数值是否超出范围
            IComparable min_temp;
            IComparable max_temp;
            FieldInfo i_field;
            Type vType;
            vType = typeof(SByte);

            try
            {
                if (tConvert != null)
                {
                    // The converter's result is unboxed straight to sbyte, so it must return a
                    // boxed sbyte; anything else throws InvalidCastException, which these catches
                    // do not handle.
                    return (sbyte)tConvert.ConvertFromString(value);
                }
                // Reads SByte.MinValue and MaxValue, -128 and 127, through reflection rather than
                // the constants.
                i_field = vType.GetField("MinValue");
                min_temp = (IComparable)i_field.GetValue(null);
                i_field = vType.GetField("MaxValue");
                max_temp = (IComparable)i_field.GetValue(null);
                //需要分别转换为int类型作大小范围的判断，否则中间过程可能越界
                int intValue = System.Convert.ToInt32(value);
                int intMin = System.Convert.ToInt32(min_temp);
                int intMax = System.Convert.ToInt32(max_temp);
                // For example "200" parses as an int, exceeds 127 and throws; text beyond the int
                // range fails earlier in ToInt32 with its own OverflowException.
                if (intValue < intMin || intValue > intMax)
                {
                    throw new OverflowException();
                }
                // Reached only when the value lies in -128 to 127; a null string has already
                // parsed as 0 and returns 0.
                return System.Convert.ToSByte(value);
            }
            catch (NullReferenceException E)
            {
                throw new NullReferenceException("SByte类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("SByte格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("SByte值溢出 " + E.Message);
            }
        }


        // 将字符串转换为Byte的方法
        #endregion

        #region 转换为Byte
        public static byte ConvertToByte(string value)
        {
            try
            {
                // Accepts "0" to "255" under the current culture; a null string returns 0.
                return System.Convert.ToByte(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("Byte类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Byte格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Byte值溢出 " + E.Message);
            }
        }

        // 将字符串转换为char的方法
        #endregion

        #region 转换为Char类型
        public static char ConvertToChar(string cvalue)
        {
            try
            {
                // Requires exactly one character; null throws ArgumentNullException and a longer
                // string throws FormatException, both rethrown with the Char prefix.
                return System.Convert.ToChar(cvalue);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("Char类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Char格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Char值溢出 " + E.Message);
            }
        }


        // ArrayList类型的转换,系统内的序列化会出错，暂时不支持ArrayList类的转换
        #endregion

        #region 转换为ArrayList类型

        public static ArrayList ConvertToArrayList(System.ComponentModel.TypeConverter tConvert, string value)
        {
            return null;
        }

        // 将字符串转换为Boolean类型的方法
        #endregion

        #region 转换为Boolean类型
        public static Boolean ConvertToBoolean(string value)
        {
            try
            {
                // Accepts "True" or "False" in any letter case, with surrounding whitespace
                // allowed; "1" throws FormatException and a null string returns false.
                return System.Convert.ToBoolean(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("Boolean类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Boolean格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Boolean值溢出 " + E.Message);
            }
        }


        // 将字符串转换为Int16类型的方法
        #endregion

        #region 转换为Int16类型
        public static Int16 ConvertToInt16(System.ComponentModel.TypeConverter tConvert, string value)
        {

            // 判断数值是否超出范围
            IComparable min_temp;
            IComparable max_temp;
            FieldInfo i_field;
            Type vType;
            vType = typeof(Int16);
            // Follows the same path as ConvertToSByte, with Int16's limits of -32768 and 32767.
            try
            {
                if (tConvert != null)
                {
                    return (Int16)tConvert.ConvertFromString(value);
                }
                i_field = vType.GetField("MinValue");
                min_temp = (IComparable)i_field.GetValue(null);
                i_field = vType.GetField("MaxValue");
                max_temp = (IComparable)i_field.GetValue(null);
                //需要分别转换为int类型作大小范围的判断，否则中间过程可能越界
                int intValue = System.Convert.ToInt32(value);
                int intMin = System.Convert.ToInt32(min_temp);
                int intMax = System.Convert.ToInt32(max_temp);
                if (intValue < intMin || intValue > intMax)
                {
                    throw new OverflowException();
                }
                return System.Convert.ToInt16(value);
            }
            catch (NullReferenceException E)
            {
                throw new NullReferenceException("Int16类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Int16格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Int16值溢出 " + E.Message);
            }
        }


        // 将字符串转换为Int32的方法
        #endregion

        #region 转换为Int32类型
        public static int ConvertToInt32(string value)
        {
            try
            {
                // Parses with the current culture; a null string returns 0.
                return System.Convert.ToInt32(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("Int32类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Int32格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Int32值溢出 " + E.Message);
            }
        }

        // 将字符串转换为Int64的方法
        #endregion 转换为Int32类型

        #region 转换为Int64类型
        public static Int64 ConvertToInt64(string cvalue)
        {
            try
            {
                // Same rules as ConvertToInt32, over the Int64 range.
                return System.Convert.ToInt64(cvalue);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("Int64类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Int64格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Int64值溢出 " + E.Message);
            }
        }


        // 将字符串转换为Single的方法
        #endregion

        #region 转换为Single类型
        public static Single ConvertToSingle(string value)
        {
            try
            {
                // Parses with the current culture, so the same text can give different results on
                // machines with different decimal separators.
                return System.Convert.ToSingle(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("Single类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Single格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Single值溢出 " + E.Message);
            }
        }

        // 将字符串转换为Double的方法
        #endregion

        #region 转换为Double类型
        public static Double ConvertToDouble(string value)
        {
            try
            {
                // Same culture rules as ConvertToSingle; a null string returns 0.
                return System.Convert.ToDouble(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("Double类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("Double格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("Double值溢出 " + E.Message);
            }
        }

        // 将字符串转换为String类型的方法,移到了SetPropertyObject()方法中.
        #endregion

        #region 转换为String类型
        public static string ConvertToString(string value)
        {
            // Returns the same string; null stays null.
            return System.Convert.ToString(value);
        }

        // 将字符串转换为Font类型的方法，移到了SetPropertyObject()方法中
        #endregion

        #region 转换为Font类型
        public static Font ConvertToFont(string value)
        {
            // Expects six comma-separated fields: name, size, bold, italic, strikeout and
            // underline, so "Arial,9.75,true,false,false,true" gives Arial at 9.75 points, Bold
            // and Underline.
            Font Fo = null;
            string[] Pa;
            Font tFont = null;
            try
            {
                Pa = value.Split(',');
                // Any other field count, including a name that itself contains a comma, leaves Fo
                // null and returns null.
                if (Pa.Length == 6)
                {
                    // A new FontStyle is Regular, the zero value, so a font with every flag false
                    // stays regular.
                    System.Drawing.FontStyle fontstyle = new System.Drawing.FontStyle();
                    // Only the text "true", trimmed and in any case, sets a flag; any other text
                    // leaves that style off.
                    if (Pa[2].Trim().ToLower() == "true") fontstyle = FontStyle.Bold;
                    if (Pa[3].Trim().ToLower() == "true") fontstyle = fontstyle | FontStyle.Italic;
                    if (Pa[4].Trim().ToLower() == "true") fontstyle = fontstyle | FontStyle.Strikeout;
                    if (Pa[5].Trim().ToLower() == "true") fontstyle = fontstyle | FontStyle.Underline;
                    // The size is parsed with the invariant culture, so "9.75" reads the same on
                    // every machine; a size of zero or below makes the Font constructor throw.
                    tFont = new Font(Pa[0], System.Convert.ToSingle(Pa[1], CultureInfo.InvariantCulture), fontstyle);
                    Fo = tFont;
                }
            }
            catch (NullReferenceException)
            {
                // Every failure is turned into a null return, and the last catch takes any
                // exception, so the method does not throw.
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
            catch (FormatException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            return Fo;
        }

        #endregion
        #endregion

        #region 从Object转换为String类型

        #region 转换为String类型
    /// <summary>
    ///  convert from value(object) to string
    /// </summary>
    /// <param name="objValue">value(object)</param>
    /// <returns> convert from value(object) to string</returns>
    public static string ConvertToString( object objValue )
    {
      // A null value returns null before any converter lookup.
      if ( objValue == null ) {
        return null;
      }
      // Stays null when no path applies: the converter is not two-way with string or byte[] and
      // the type is not marked serializable.
      string strValue = null;
      // The converter is looked up from the instance, so a type-level or instance-provided
      // converter decides which branch below is taken.
      TypeConverter typeConverter = TypeDescriptor.GetConverter( objValue );
      // Used both to test the converter and as the target type of the conversion.
      Type stringType = typeof( String );
      // Text is used only when the converter works both ways with string, so the result can be
      // read back through the same converter; one-way converters fall through to the byte paths.
      if ( GetConversionSupported( typeConverter, stringType ) ) {
        // Invariant culture keeps numbers and dates in one fixed format regardless of the
        // machine's regional settings.
        strValue = (string)typeConverter.ConvertTo( null, CultureInfo.InvariantCulture, objValue, stringType );
      }
      else {
        // Each non-text path encodes bytes as Base64, so the result is always plain text.
        StringBuilder builder = null;
        // A byte[] round trip is preferred over binary serialization and is stored as Base64 text.
        if ( GetConversionSupported( typeConverter, typeof( byte[] ) ) ) {
          builder = new StringBuilder();
          // The converter is asked for its byte form with the invariant culture, the same as the
          // text path.
          byte[] rgbytes = (byte[])typeConverter.ConvertTo( null, CultureInfo.InvariantCulture, objValue, typeof( byte[] ) );
          builder.Append( System.Convert.ToBase64String( rgbytes ) );
          strValue = builder.ToString();
        } else  if ( objValue.GetType().IsSerializable ) {
          builder = new StringBuilder();
          // Binary serialization is the last resort, used only when the converter offers neither a
          // string nor a byte[] round trip.
          BinaryFormatter formatter = new BinaryFormatter();
          MemoryStream ms = new MemoryStream();
          // The whole object graph is written, so every referenced object must be serializable too
          // or Serialize throws.
          formatter.Serialize( ms, objValue );
          // ToArray copies only the bytes written, not the stream's unused buffer capacity, so the
          // Base64 text holds exactly the serialized data.
          builder.Append( System.Convert.ToBase64String( ms.ToArray() ) );
          strValue = builder.ToString();
        }
      }
      // One of three results: converter text, Base64 text or null.
      return strValue;
    }

        // 将 SByte 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringBySByte(System.ComponentModel.TypeConverter tConvert, sbyte value)
        {
            try
            {
                // A supplied converter writes invariant text; without one, Convert.ToString uses
                // the current culture.
                if (tConvert != null)
                {
                    return tConvert.ConvertToInvariantString(value);
                }
                return System.Convert.ToString(value);
            }
            catch (NullReferenceException E)
            {
                throw new NullReferenceException("SByte类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("SByte格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("SByte值溢出 " + E.Message);
            }

        }

        // 将 Byte 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByByte(Byte value)
        {
            try
            {
                // Formats with the current culture; a byte value always has a text form.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 Char 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByChar(Char value)
        {
            try
            {
                // Gives a one-character string holding the value.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }
        #endregion

        #region 转换为String类型
        public static String ConvertStringByArrayList(System.ComponentModel.TypeConverter conv, ArrayList value)
        {
            try
            {
                // ArrayList has no numeric or formatted conversion, so the result is its
                // ToString(), the type name "System.Collections.ArrayList", not its items; a null
                // list gives an empty string.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 Boolean 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByBoolean(Boolean value)
        {
            try
            {
                // Gives "True" or "False", which ConvertToBoolean reads back.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 Int16 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByInt16(System.ComponentModel.TypeConverter tConvert, Int16 value)
        {
            IComparable min_temp;
            IComparable max_temp;
            FieldInfo i_field;
            Type vType;
            vType = typeof(Int16);
            try
            {
                // With a converter the text is invariant; otherwise the value is formatted with
                // the current culture after the range check below.
                if (tConvert != null)
                {
                    return tConvert.ConvertToInvariantString(value);
                }
                i_field = vType.GetField("MinValue");
                min_temp = (IComparable)i_field.GetValue(null);
                i_field = vType.GetField("MaxValue");
                max_temp = (IComparable)i_field.GetValue(null);
                if (min_temp.CompareTo(value) > 0 || max_temp.CompareTo(value) < 0)
                {
                    throw new OverflowException();
                }

                return System.Convert.ToString(value);

            }
            catch (NullReferenceException E)
            {
                throw new NullReferenceException("SByte类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("SByte格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("SByte值溢出 " + E.Message);
            }
        }

        // 将 Int32 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByInt32(Int32 value)
        {
            try
            {
                // Formats with the current culture, so negative numbers use that culture's sign.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 Int64 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByInt64(Int64 value)
        {
            try
            {
                // Formats with the current culture, like the Int32 helper.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 Single 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringBySingle(Single value)
        {
            try
            {
                // Output depends on the machine's regional settings, for example the decimal
                // separator; ConvertToString(object) is the path that writes invariant text.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 Double 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByDouble(Double value)
        {
            try
            {
                // Same culture rule as ConvertStringBySingle.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 DateTime 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByDateTime(DateTime value)
        {
            try
            {
                // Uses the current culture's general date and time pattern, so the text varies
                // between machines and is not the yyyy-M-d form ConvertToDateTime expects.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 Decimal 转换为 String类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByDecimal(Decimal value)
        {
            try
            {
                // Decimal keeps its scale, so 12.50m gives "12.50" rather than "12.5".
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 UInt16 转换为 String 类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByUInt16(UInt16 value)
        {
            try
            {
                // Formats with the current culture; an unsigned value has no sign.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 UInt32 转换为 String 类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByUInt32(UInt32 value)
        {
            try
            {
                // Same as ConvertStringByUInt16, over the UInt32 range.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        // 将 UInt64 转换为 String 类型的方法
        #endregion

        #region 转换为String类型
        public static String ConvertStringByUInt64(UInt64 value)
        {
            try
            {
                // Same as ConvertStringByUInt16, over the UInt64 range.
                return System.Convert.ToString(value);
            }
            catch (ArgumentNullException E)
            {
                throw new ArgumentNullException("String类型转换出错 " + E.Message);
            }
            catch (FormatException E)
            {
                throw new FormatException("String格式不正确 " + E.Message);
            }
            catch (OverflowException E)
            {
                throw new OverflowException("String值溢出 " + E.Message);
            }
        }

        #endregion

        #endregion
    }
}
