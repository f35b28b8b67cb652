/*
 * Converts a string or any object into a boxed value of a requested target type by walking an
 * if/else chain over the target Type and calling the matching System.Convert method. The two
 * ConvertToValue overloads and NullToZero each lock on the Convert type object, so their calls run
 * one at a time across threads, although they share no fields. The object overload first returns
 * values that already have the target type. Target types outside the chain give null, and
 * conversion errors reach the caller.
 */
using System;

namespace PelreRen.Net.Core
{
	/// <summary>
    /// 转换类
	/// </summary>
    public class Convert
    {
        /// <summary>
        /// The class has no instance state, and every member is static, so callers use it without
        /// constructing one.
        /// </summary>
        public Convert()
        {
        }

        /// <summary>
        /// 转换方法,将字符串转换为tType类型的值
        /// </summary>
        /// <param name="tType">转换的目的类型</param>
        /// <param name="strValue">类型为字符串型的值</param>
        /// <returns>tType类型的值</returns>
        public static object ConvertToValue(Type tType, string strValue)
        {
            // A null string returns null for any target type.
            lock (typeof(Convert))
            {
                if (strValue == null) return null;
                // oValue stays null when no branch matches. For example, typeof(int?) is not
                // typeof(Int32), so a nullable target falls through and returns null.
                object oValue = null;
                try
                {
                    // A DBNull target returns the input string unchanged rather than DBNull.
                    if (tType == typeof(DBNull))
                    {
                        oValue = strValue;
                    }
                    else if (tType == typeof(bool))
                    {
                        // Parsing uses the current culture. Bad or out-of-range text throws
                        // FormatException or OverflowException. Example: "300" for byte overflows.
                        oValue = System.Convert.ToBoolean(strValue);
                    }
                    else if (tType == typeof(byte))
                    {
                        // A string such as "-1" parses as a number but is below byte's range, so
                        // ToByte throws OverflowException.
                        oValue = System.Convert.ToByte(strValue);
                    }
                    else if (tType == typeof(sbyte))
                    {
                        oValue = System.Convert.ToSByte(strValue);
                    }
                    else if (tType == typeof(char))
                    {
                        // ToChar(string) needs exactly one character, so "ab" throws
                        // FormatException.
                        oValue = System.Convert.ToChar(strValue);
                    }
                    else if (tType == typeof(string))
                    {
                        // Like the DBNull branch, this returns the same string instance with no
                        // parsing.
                        oValue = strValue;
                    }
                    else if (tType == typeof(Int16))
                    {
                        oValue = System.Convert.ToInt16(strValue);
                    }
                    else if (tType == typeof(UInt16))
                    {
                        oValue = System.Convert.ToUInt16(strValue);
                    }
                    else if (tType == typeof(Int32))
                    {
                        // Integer parsing accepts no decimal point, so "12.5" throws
                        // FormatException rather than rounding.
                        oValue = System.Convert.ToInt32(strValue);
                    }
                    else if (tType == typeof(UInt32))
                    {
                        oValue = System.Convert.ToUInt32(strValue);
                    }
                    else if (tType == typeof(Int64))
                    {
                        oValue = System.Convert.ToInt64(strValue);
                    }
                    else if (tType == typeof(UInt64))
                    {
                        oValue = System.Convert.ToUInt64(strValue);
                    }
                    else if (tType == typeof(decimal))
                    {
                        // The decimal separator comes from the current culture, so the same text
                        // can parse to different values on differently configured machines.
                        oValue = System.Convert.ToDecimal(strValue);
                    }
                    else if (tType == typeof(Single))
                    {
                        oValue = System.Convert.ToSingle(strValue);
                    }
                    else if (tType == typeof(double))
                    {
                        oValue = System.Convert.ToDouble(strValue);
                    }
                    else if (tType == typeof(System.DateTime))
                    {
                        // Any type not listed here falls through, and the method returns null
                        // without throwing.
                        oValue = System.Convert.ToDateTime(strValue);
                    }
                }
                catch (Exception e)
                {
                    // The exception is thrown again, so callers see the original FormatException,
                    // OverflowException or InvalidCastException type.
                    throw e;
                }
                return oValue;
            }
        }

        /// <summary>
        /// 转换方法,将其他类型转换为tType类型的值
        /// </summary>
        /// <param name="tType">转换的目的类型</param>
        /// <param name="oValue">需转换的值</param>
        /// <returns>tType类型的值</returns>
        public static object ConvertToValue(Type tType, object oValue)
        {
            lock (typeof(Convert))
            {
                // Returning here keeps the GetType call below from running on a null reference.
                if (oValue == null) return null;

                // When the value already has the target type, it is returned unchanged with no
                // conversion.
                if (tType == oValue.GetType())
                {
                    return oValue;
                }

                object oRtn = null;
                try
                {
                    // A DBNull.Value with a DBNull target already returned above, so this branch
                    // returns other values unchanged.
                    if (tType == typeof(DBNull))
                    {
                        oRtn = oValue;
                    }
                    else if (tType == typeof(bool))
                    {
                        // Numeric inputs map nonzero to true: 2.5 gives true and 0 gives false.
                        // DBNull.Value here throws InvalidCastException.
                        oRtn = System.Convert.ToBoolean(oValue);
                    }
                    else if (tType == typeof(byte))
                    {
                        oRtn = System.Convert.ToByte(oValue);
                    }
                    else if (tType == typeof(sbyte))
                    {
                        oRtn = System.Convert.ToSByte(oValue);
                    }
                    else if (tType == typeof(char))
                    {
                        oRtn = System.Convert.ToChar(oValue);
                    }
                    else if (tType == typeof(string))
                    {
                        // ToString(object) accepts any object and falls back to its own ToString,
                        // so this branch converts even types that other branches would reject.
                        oRtn = System.Convert.ToString(oValue);
                    }
                    else if (tType == typeof(short))
                    {
                        oRtn = System.Convert.ToInt16(oValue);
                    }
                    else if (tType == typeof(ushort))
                    {
                        oRtn = System.Convert.ToUInt16(oValue);
                    }
                    else if (tType == typeof(int))
                    {
                        // Fractional values are rounded to the nearest even integer, so 2.5 gives
                        // 2 and 3.5 gives 4.
                        oRtn = System.Convert.ToInt32(oValue);
                    }
                    else if (tType == typeof(uint))
                    {
                        oRtn = System.Convert.ToUInt32(oValue);
                    }
                    else if (tType == typeof(long))
                    {
                        oRtn = System.Convert.ToInt64(oValue);
                    }
                    else if (tType == typeof(ulong))
                    {
                        oRtn = System.Convert.ToUInt64(oValue);
                    }
                    else if (tType == typeof(decimal))
                    {
                        oRtn = System.Convert.ToDecimal(oValue);
                    }
                    else if (tType == typeof(float))
                    {
                        oRtn = System.Convert.ToSingle(oValue);
                    }
                    else if (tType == typeof(double))
                    {
                        oRtn = System.Convert.ToDouble(oValue);
                    }
                    else if (tType == typeof(System.DateTime))
                    {
                        // Example: an int value with target DateTime throws InvalidCastException.
                        // Unlisted target types return null.
                        oRtn = System.Convert.ToDateTime(oValue);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                // oRtn is null only when the target type matched no branch, since a successful
                // conversion always yields a boxed value.
                return oRtn;
            }
        }

        /// <summary>
        /// 如果为NULL，转换为零
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object NullToZero(object obj)
        {
            lock (typeof(Convert))
            {
                // The zero is a decimal, so the result unboxes only as decimal. Casting it
                // directly with (int) throws InvalidCastException.
                decimal decZero = 0;
                // DBNull and null both become decimal 0, boxed. Any other value, including a
                // string, is returned unchanged.
                if (obj == null || obj.GetType() == typeof(DBNull)) return decZero;

                // Values that are not null or DBNull pass through with their own type, so a caller
                // may get a string, int or decimal back from this method.
                return obj;
            }
        }
	}
}
