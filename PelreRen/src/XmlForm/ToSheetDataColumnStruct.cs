/*
 * Maps a DataSet column name to a source expression string. The struct only stores both values and
 * does no parsing or checking of the From format.
 */
namespace PelreRen.XmlForm
{
    /// <summary>
    /// Sheet映射相关结构
    /// </summary>
    public struct ToSheetDataColumnStruct
    {
        /// <summary>
        /// DataSet中列名
        /// </summary>
        public string ColumnName;
        /// <summary>
        /// XForm表达式，格式：SheetName.ColumnStart/ColumnIndex，如Sheet1.A，Sheet1.2，Sheet1.AC，Sheet1.Y（将忽略当前行）
        /// </summary>
        public string From;

        public ToSheetDataColumnStruct(string name, string from)
        {
	        ColumnName = name; From = from;
        }
    }
}
