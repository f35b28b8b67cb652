using System;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 使用数学命名空间可被引用。
    /// </summary>
    public class Math
    {
        public Math()
        { }


        /// <summary>
        /// 求给定数字的绝对值。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回给定数字的绝对值。</returns>
        public static decimal Abs(decimal num)
        {
            lock (typeof(Math))
            {
                return System.Math.Abs(num);
            }
        }


        /// <summary>
        /// 求大于或等于给定数字的最小整数。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回大于或等于给定数字的最小整数。</returns>
        public static decimal Ceiling(decimal num)
        {
            lock (typeof(Math))
            {
                return System.Math.Ceiling(num);
            }
        }


        /// <summary>
        /// 求小于或等于给定数字的最大整数。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回小于或等于给定数字的最大整数。</returns>
        public static decimal Floor(decimal num)
        {
            lock (typeof(Math))
            {
                return System.Math.Floor(num);
            }
        }


        /// <summary>
        /// 求给定数字的指数。
        /// </summary>
        /// <param name="num">需要求指数的数字。</param>
        /// <returns>返回指定数字的指数。</returns>
        public static decimal Exp(decimal num)
        {
            lock (typeof(Math))
            {
                return (decimal)System.Math.Exp((double)num);
            }
        }


        /// <summary>
        /// 求给定的数次幂。
        /// </summary>
        /// <param name="x">被乘数。</param>
        /// <param name="y">指数。</param>
        /// <returns>返回给定的数次幂。</returns>
        public static decimal Pow(decimal x, decimal y)
        {
            lock (typeof(Math))
            {
                // The cast back to decimal throws OverflowException when the result is NaN,
                // infinite or outside the decimal range.
                return (decimal)System.Math.Pow((double)x, (double)y);
            }
        }


        /// <summary>
        /// 求给定数字的自然对数。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回给定数字的自然对数。</returns>
        public static decimal Log(decimal num)
        {
            lock (typeof(Math))
            {
                // A value of zero or less gives -Infinity or NaN, and the decimal cast then
                // throws.
                return (decimal)System.Math.Log((double)num);
            }
        }


        /// <summary>
        /// 求以10为底的对数。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回以10为底的对数。</returns>
        public static decimal Log10(decimal num)
        {
            lock (typeof(Math))
            {
                return (decimal)System.Math.Log10((double)num);
            }
        }


        /// <summary>
        /// 求反应对数的数。
        /// </summary>
        /// <param name="a">被求反向对数的数。</param>
        /// <param name="Base">底。</param>
        /// <returns>返回反应对数的数。</returns>
        public static decimal LogBase(decimal a, decimal Base)
        {
            lock (typeof(Math))
            {
                // Gives the logarithm of a to the given base. For example, LogBase(8, 2) = 3.
                return (decimal)System.Math.Log((double)a, (double)Base);
            }
        }


        /// <summary>
        /// 求两组元素相对较大的数字。
        /// </summary>
        /// <param name="a">给定的第一个数字。</param>
        /// <param name="b">给定的第二个数字。</param>
        /// <returns>返回给定的两数字中较大的一个。</returns>
        public static decimal Maximum(decimal a, decimal b)
        {
            lock (typeof(Math))
            {
                return System.Math.Max(a, b);
            }
        }


        /// <summary>
        /// 求两组元素相对较小的数字。
        /// </summary>
        /// <param name="a">给定的第一个数字。</param>
        /// <param name="b">给定的第二个数字。</param>
        /// <returns>返回给定的两数字中较小的一个。</returns>
        public static decimal Minimum(decimal a, decimal b)
        {
            lock (typeof(Math))
            {
                return System.Math.Min(a, b);
            }
        }


        /// <summary>
        /// 计算指定的数字保留整数。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回给定的数字的整数。</returns>
        public static decimal Round(decimal num)
        {
            lock (typeof(Math))
            {
                // Decimal Math.Round uses banker's rounding, so 2.5 gives 2 and 3.5 gives 4.
                return System.Math.Round(num);
            }
        }


        /// <summary>
        /// 求给定数字的符号。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回-1、0或1。</returns>
        public static decimal Sign(decimal num)
        {
            lock (typeof(Math))
            {
                return (decimal)System.Math.Sign(num);
            }
        }


        /// <summary>
        /// 求给定数字的平方根。
        /// </summary>
        /// <param name="num">给定的数字。</param>
        /// <returns>返回给定数字的平方根。</returns>
        public static decimal Sqrt(decimal num)
        {
            lock (typeof(Math))
            {
                // A negative input gives NaN, and the cast then throws.
                return (decimal)System.Math.Sqrt((double)num);
            }
        }

    }
}
