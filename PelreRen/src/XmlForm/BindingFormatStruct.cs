namespace PelreRen.XmlForm
{
    /// <summary>
    /// BindingFormat 类型
    /// </summary>
    public struct BindingFormatStruct
    {
        /// <summary>
        /// 控件对象
        /// </summary>
        public object obj;
        /// <summary>
        /// 属性值
        /// </summary>
        public string PropertyName;
        /// <summary>
        /// 绑定表达式
        /// </summary>
        public string DataSource;
        /// <summary>
        /// 绑定字段
        /// </summary>
        public string DataMember;
        /// <summary>
        /// 绑定取值格式，如"{0}"，"{0:#####.######}"等
        /// </summary>
        public string FormatString;

        /// <summary>
        /// Values are stored as given, with no checks; with "{0:#####.######}" a value of 0.25
        /// formats as ".25", because # placeholders drop the leading zero.
        /// </summary>
        public BindingFormatStruct(object obj , string propertyName , string dataSource , string dataMember , string formatString)
        {
	        this.obj = obj; 
	        PropertyName = propertyName; 
            DataSource = dataSource; 
            DataMember = dataMember; 
            FormatString = formatString;
        }
    }

}
