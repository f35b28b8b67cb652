using System.Collections;
using System.Configuration;
using System.Windows.Forms;

namespace PelreRen.Net.Core
{
    /// <summary>
    /// 公共基础功能
    /// </summary>
    public class Base
    {
        public Base()
        {
        }

        /// <summary>
        /// 关闭所有打开的窗体。MDI 主窗体（IsMdiContainer）保留，它的子窗体和其他窗体都关闭。
        /// </summary>
        public static void CloseAllForm()
        {
            // The list is copied first, because closing a form removes it from OpenForms.
            ArrayList alForms = new ArrayList(Application.OpenForms);
            foreach (Form f in alForms)
            {
                if (!f.IsMdiContainer) f.Close();
            }
        }

        /// <summary>
        /// 程序所在的盘符，例如 "C:"。取应用程序配置 appSettings 的 DiskCode，没有设置时为 "C:"。
        /// </summary>
        public static string GetDiskCode
        {
            get
            {
                string strDiskCode = ConfigurationManager.AppSettings["DiskCode"];
                if (strDiskCode == null) strDiskCode = "C:";
                return strDiskCode;
            }
        }
    }
}
