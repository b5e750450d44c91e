using System;
using System.Windows.Forms;

namespace CutControl
{
    static class Program
    {
        /// <summary>
        /// 程序入口：读取语言设置并载入其文字，配置日志文件，读回运行次数并检查授权，然后打开主窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LanguageSet.ReadFile();
            // The choice is read back from where Language.Init stores it; LanguageSet's is the default.
            Language.Init((LanguageType)Convert.ToInt32(Global.OpenRegester().GetValue(Global.LANG_PATH, (int)LanguageSet.LangType)));
            Language.ReadFile_xml();
            LogWhole.LoadFileAppender();
            Global.Init_ThreeLic();
            MainForm.CheckLicences();
            Application.Run(new MainForm());
        }
    }
}
