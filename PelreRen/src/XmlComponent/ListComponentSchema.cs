namespace PelreRen.XmlComponent
{
    /// <summary>
    /// 列表控件的一项（"显示,值"），以 Display/Value 绑定
    /// </summary>
    public class ListComponentSchema
    {
        public ListComponentSchema(string display, string value)
        {
            Display = display;
            Value = value;
        }

        public string Display { get; private set; }
        public string Value { get; private set; }
    }
}
