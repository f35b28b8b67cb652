using System.Collections;

namespace PelreRen.XmlForm
{
    /// <summary>
    /// 数据列表达式：列名、表达式、是否已计算、计算值以及与之牵连的列
    /// </summary>
    public class DataColumnExpression
    {
        private ArrayList relatingTree = new ArrayList();

        public DataColumnExpression(string columnName, string expression)
        {
            ColumnName = columnName;
            Expression = expression;
        }

        public string ColumnName { get; private set; }
        public string Expression { get; private set; }
        public bool IsComputed { get; set; }
        public object Value { get; set; }
        public ArrayList RelatingTree { get { return relatingTree; } }
    }
}
