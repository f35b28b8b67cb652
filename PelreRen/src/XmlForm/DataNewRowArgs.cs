/*
 * Event data that carries one DataRow, given at construction and read back unchanged through
 * NewRow.
 */
namespace PelreRen.XmlForm {
    /// <summary>
    /// 新增加行的参数类型
    /// </summary>
    public class DataNewRowArgs : System.EventArgs {
        private System.Data.DataRow dr;

        public DataNewRowArgs(System.Data.DataRow dr) {
            this.dr = dr;
        }

        public System.Data.DataRow NewRow {
            get { return dr; }
        }
    }
}
