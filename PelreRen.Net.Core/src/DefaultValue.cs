/*
 * Keeps a default object for each table, keyed by the trimmed table name, in static SortedLists.
 * Each access chooses between a local list and a remoting list by the value of
 * DataAccess.IsRemotingLogin() at the time of the call. Backup and Restore work only on the list
 * chosen at that moment, each with its own backup list. They pass that pair to
 * Collection.SortedListCopy in opposite orders.
 */
using System;
using System.Collections;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 使使用默认数据值命名空间可被引用。
    /// </summary>
    public class DefaultValue
    {
        public DefaultValue()
        { }

        private static SortedList slDefault = new SortedList();
        /// <summary>
        /// Returns the live list object, not a copy, so changes a caller makes go straight into the
        /// store.
        /// </summary>
        public static SortedList DefaultList
        {
            get
            {
                lock (typeof(DefaultValue))
                {
                    if (!DataAccess.IsRemotingLogin())
                    {
                        return slDefault;
                    }
                    else
                    {
                        return slRemotingDefault;
                    }
                }
            }
        }
        private static SortedList slRemotingDefault = new SortedList();
        private static SortedList slDefaultBak = new SortedList();
        private static SortedList slRemotingDefaultBak = new SortedList();

        public static object GetDefault(string TableName)
        {
            lock (typeof(DefaultValue))
            {
                if (TableName == null) return null;
                // Trimming makes " Orders " and "Orders" the same key. Null is returned both for a
                // missing key and for a stored null value.
                TableName = TableName.Trim();
                if (TableName == "") return null;

                if (!DataAccess.IsRemotingLogin())
                {
                    if (slDefault.ContainsKey(TableName))
                    {
                        return slDefault[TableName];
                    }
                }
                else
                {
                    if (slRemotingDefault.ContainsKey(TableName))
                    {
                        return slRemotingDefault[TableName];
                    }
                }
                return null;
            }
        }

        public static void SetDefault(string TableName, object objValue)
        {
            lock (typeof(DefaultValue))
            {
                if (TableName == null) return;
                TableName = TableName.Trim();
                if (TableName == "") return;

                if (!DataAccess.IsRemotingLogin())
                {
                    // SortedList.Add throws on a duplicate key, so the old entry is removed first.
                    // SetDefault therefore replaces the value and never fails on a repeat.
                    if (slDefault.ContainsKey(TableName))
                    {
                        slDefault.Remove(TableName);
                    }
                    slDefault.Add(TableName, objValue);
                }
                else
                {
                    if (slRemotingDefault.ContainsKey(TableName))
                    {
                        slRemotingDefault.Remove(TableName);
                    }
                    slRemotingDefault.Add(TableName, objValue);
                }
            }
        }

        public static void Backup()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                Collection.SortedListCopy(slDefaultBak, slDefault);
            }
            else
            {
                Collection.SortedListCopy(slRemotingDefaultBak, slRemotingDefault);
            }
        }

        public static void Restore()
        {
            if (!DataAccess.IsRemotingLogin())
            {
                Collection.SortedListCopy(slDefault, slDefaultBak);
            }
            else
            {
                Collection.SortedListCopy(slRemotingDefault, slRemotingDefaultBak);
            }
        }
    }
}
