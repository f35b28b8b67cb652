using System;
using System.Windows.Forms;
using PelreRen.Net.Core;

namespace Example
{
    /// <summary>
    /// The example: loads the script functions, makes the first data set when there is none,
    /// signs in, brings the data set's function tables in line with FuncData.Xml and opens the
    /// operators screen.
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
            // As the program's start does, the data set's function tables are brought in line with FuncData.Xml.
            new Config().ReadFuncDef(User.DataBaseName);
            SetUser.UserSet();
            init.Logout();
        }
    }
}
