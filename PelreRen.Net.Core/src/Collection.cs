/*
 * Copies the contents of an ArrayList or SortedList into another existing instance, emptying the
 * target first and keeping the target object itself. Both methods lock on the Collection type, so
 * concurrent copies run one at a time.
 */
using System.Collections;

namespace PelreRen.Net.Core
{
	/// <summary>
    /// 集合类
	/// </summary>
    public class Collection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Collection()
        {
        }

        /// <summary>
        /// ArrayList复制方法
        /// </summary>
        /// <param name="alTarget">复制后的动态数组</param>
        /// <param name="alSource">需复制的动态数组</param>
        public static void ArrayListCopy(System.Collections.ArrayList alTarget, System.Collections.ArrayList alSource)
        {
            lock (typeof(Collection))
            {
                // Elements are added by reference and not cloned. Passing the same list as both
                // target and source leaves it empty.
                alTarget.Clear();
                foreach (object o in alSource)
                {
                    alTarget.Add(o);
                }
            }
        }

        /// <summary>
        /// SortedList复制方法
        /// </summary>
        /// <param name="slTarget">复制后的有序线性表</param>
        /// <param name="slSource">需复制的有序线性表</param>
        public static void SortedListCopy(System.Collections.SortedList slTarget, System.Collections.SortedList slSource)
        {
            lock (typeof(Collection))
            {
                slTarget.Clear();
                if (slSource.Count > 0)
                {
                    IList keyList = slSource.GetKeyList();
                    IList valueList = slSource.GetValueList();
                    // Pairs are read by index from the source's key and value lists, and the
                    // target then orders them with its own comparer.
                    for (int i = 0; i < slSource.Count; i++)
                    {
                        slTarget.Add(keyList[i], valueList[i]);
                    }
                }
            }
        }
    }
}
