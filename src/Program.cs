using System;
using System.Windows.Forms;

namespace CutControl
{
    static class Program
    {
        /// <summary>
        /// 程序入口：读取语言设置，然后打开主窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LanguageSet.ReadFile();
            Language.Init(LanguageSet.LangType);
            Application.Run(new MainForm());
        }
    }
}
