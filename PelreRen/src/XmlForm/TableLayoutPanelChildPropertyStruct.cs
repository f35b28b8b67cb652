/*
 * Records one named property of a child Control together with an XmlAttribute, so the three values
 * travel as one unit. The constructor fills all three fields.
 */
namespace PelreRen.XmlForm
{
    /// <summary>
    /// 表格控件在当前设计环境下相关子控件的属性
    /// </summary>
    public struct TableLayoutPanelChildPropertyStruct
    {
        /// <summary>
        /// 子控件本身
        /// </summary>
        public System.Windows.Forms.Control control;
        /// <summary>
        /// 属性名
        /// </summary>
        public string PropName;
        /// <summary>
        /// 属性授权对象(在XData对只写属性授权时需要将授权写入DesignerTable中)
        /// </summary>
        public System.Xml.XmlAttribute attr;

        public TableLayoutPanelChildPropertyStruct(System.Windows.Forms.Control control, string PropName, System.Xml.XmlAttribute attr)
        {
            this.control = control;
            this.PropName = PropName;
            this.attr = attr;
        }
    }
}
