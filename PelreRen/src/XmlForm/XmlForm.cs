using System.Collections;
using System.ComponentModel;

namespace PelreRen.XmlForm
{
    /// <summary>
    /// 脚本窗体：表达式中的 Me、DataSet、Count、Cols、!控件、Parent 都从这里取值
    /// </summary>
    public class XmlForm : System.Windows.Forms.Form
    {
        private Container components = new Container();
        private ArrayList bindingSources = new ArrayList();

        /// <summary>
        /// 窗体的非可视组件，按名称取（!名称）
        /// </summary>
        public ComponentCollection Components { get { return components.Components; } }

        /// <summary>
        /// 窗体绑定的数据集
        /// </summary>
        public System.Data.DataSet DataSet { get; set; }

        /// <summary>
        /// 主表名（Count、Cols[] 针对此表）
        /// </summary>
        public string MainTableName { get; set; }

        /// <summary>
        /// 父单据窗体（Parent）
        /// </summary>
        public XmlForm ParentSheet { get; set; }

        /// <summary>
        /// 窗体上的 BindingSource 集合
        /// </summary>
        public ArrayList BindingSourceCollection { get { return bindingSources; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
