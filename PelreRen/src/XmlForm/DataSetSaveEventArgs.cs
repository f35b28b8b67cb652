/*
 * Event data raised before a save: it holds the XmlForm and a DialogResult, both fixed at
 * construction, plus a Cancel flag that handlers may set to stop the event's processing.
 */
namespace PelreRen.XmlForm {
    /// <summary>
    /// 数据保存之前给用户选择的参数
    /// </summary>
    public class DataSetSaveEventArgs : System.EventArgs {
        /// <summary>
        /// Yes is only an initial value; the constructor always overwrites it with the caller's
        /// result.
        /// </summary>
        private System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.Yes;
        private XmlForm xform = null;
        private bool cancel = false;

        public DataSetSaveEventArgs(XmlForm xf, System.Windows.Forms.DialogResult dr) {
            this.xform = xf;
            this.dr = dr;
        }

        public XmlForm XmlForm { get { return xform; } }

        /// <summary>
        /// 是否要与XmlForm确认
        /// </summary>
        public System.Windows.Forms.DialogResult Ask { get { return dr; } }

        /// <summary>
        /// 是否取消事件处理
        /// </summary>
        public bool Cancel { get { return cancel; } set { cancel = value; } }

    }
}
