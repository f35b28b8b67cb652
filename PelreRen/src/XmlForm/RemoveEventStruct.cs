namespace PelreRen.XmlForm
{
    /// <summary>
    /// 移除事件的类型
    /// </summary>
    public struct RemoveEventStruct
    {
        /// <summary>
        /// 要移除的对象(object里面包含管理器列表，事件名和订阅的方法列表)
        /// </summary>
        public object obj;
        /// <summary>
        /// 要移除的事件名
        /// </summary>
        public string EventName;
        /// <summary>
        /// 要移除的监听函数
        /// </summary>
        public System.Delegate dele;

        /// <summary>
        /// For removal to work, dele must equal the delegate that was added (same method and
        /// target), or the handler stays attached.
        /// </summary>
        public RemoveEventStruct(object Obj, string EventName, System.Delegate Dele)
        {
            this.obj = Obj;
            this.EventName = EventName;
            this.dele = Dele;
        }
    }

}
