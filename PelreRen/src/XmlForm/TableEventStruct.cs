/*
 * Pairs an ArrayList of events with the object that owns them; both public fields are set by the
 * constructor and may be changed freely afterwards.
 */
namespace PelreRen.XmlForm
{
    /// <summary>
    /// 事件类型
    /// </summary>
    public struct TableEventStruct
    {
        /// <summary>
        /// 事件列表
        /// </summary>
        public System.Collections.ArrayList events;
        /// <summary>
        /// 列表里包含的Control
        /// </summary>
        public object obj;

        public TableEventStruct(System.Collections.ArrayList events, object obj)
        {
            this.events = events;
            this.obj = obj;
        }
    }
}
