using System;
using System.Windows.Forms;
using PelreRen.Net.Core;

namespace Example
{
    /// <summary>
    /// The example: loads the script functions, makes the first data set when there is none,
    /// signs in and opens the operators screen.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Core reads its files (FuncData.Xml, sa.txt, ClearData.xml…) from the current folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            PelreRen.XmlComponent.XmlComponent.ReadFuncInfo("FuncInfo.txt");
            Init init = new Init();
            if (init.CreateNewDatabase() < 0) return;
            if (!init.Login("")) return;
            SetUser.UserSet();
            init.Logout();
        }
    }
}
