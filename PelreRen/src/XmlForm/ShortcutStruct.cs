namespace PelreRen.XmlForm
{
    /// <summary>
    /// 快捷键使用针对的结构<br/>
    /// REMARK:目前只针对Form有效
    /// </summary>
    public struct ShortcutStruct
    {
        /// <summary>
        /// 触发条件，支持 KeyDown, KeyUp, KeyPress
        /// <code>
        /// Sample 1 : KeyDown = e.KeyCode == Keys.A
        /// Sample 7 : Enter = e.KeyCode == Keys.Enter
        /// Sample 8 : Esc = e.KeyCode == (Keys)27
        /// </code>
        /// </summary>
        public string Condition;

        /// <summary>
        /// 判断按键
        /// <code>
        /// Sample1: A
        /// Sample 2 : Ctrl+A
        /// Sample 3 : Shift+A
        /// Sample 4 : Alt+A
        /// </code>
        /// </summary>
        public string KeyCode;

        public string Expression;

        /// <summary>
        /// All three strings are kept as given and parsed elsewhere; modifier combinations such as
        /// Ctrl+A live in the KeyCode text, not in Keys flags.
        /// </summary>
        public ShortcutStruct(string strCondition, string strKeyCode, string strExpression)
        {
            this.Condition = strCondition;
            this.KeyCode = strKeyCode;
            this.Expression = strExpression;
        }

    }
}
