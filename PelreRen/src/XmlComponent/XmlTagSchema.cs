namespace PelreRen.XmlComponent
{
    /// <summary>
    /// Markup.Reform.xml 中一个标签的模式：类型、是否可见、是否根、是否工具、名称、根文本、类别
    /// </summary>
    public class XmlTagSchema
    {
        public string Type { get; set; }
        public bool Visible { get; set; }
        public bool IsRoot { get; set; }
        public bool IsTool { get; set; }
        public string Name { get; set; }
        public string RootText { get; set; }
        public string Category { get; set; }
    }
}
