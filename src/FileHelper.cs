/*
 * Holds the application's working folder paths, each built under the executable's startup folder
 * when the class is first used, plus a few count limits. GetFiles lists the files directly inside
 * a folder and sorts them with FileComparer under a shared lock. ClearFile uses that sorted list
 * to delete files one at a time until no more than a given number remain.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CutControl
{
    public class FileHelper
    {
        public static string Dir_GcodeHistory = Application.StartupPath + @"\HistoryGcode";    // g代码生成路径
        public static string Dir_CutFileHistory = Application.StartupPath + @"\HistoryCutFile";  // 切割文件存档路径路径
        public static string Dir_RecentCutFileHistory = Application.StartupPath + @"\HistoryRecentCutFile";
        public static string Dir_AlarmHistory = Application.StartupPath + @"\HistoryAlarm";
        public static string Dir_LogHistory = Application.StartupPath + @"\HistoryLog";

        public static string Dir_Info = Application.StartupPath + @"\CurInfo";
        public static string Dir_Version = Application.StartupPath + @"\CurVersion";

        public static string Dir_CurCutFile = Application.StartupPath + @"\CurCutFile";


        public static string Dir_BZBCNoteDir = Application.StartupPath + @"\BZBC";
        public static string Dir_BZBCNoteFile = Application.StartupPath + @"\BZBC\note.txt";

        public static int GcodeHistory_RECENT_GCODE_NUM = 1000;
        public static int RecentCutFileHistory_RECENT_HISTORY_NUM = 30;
        public static int LogHistory_RECENT_LOG_NUM = 30;

        public static int CurCutFile_RECENT_CUTFILE_NUM = 10;

        /// <summary>
        /// Shared by every GetFiles call, so concurrent listings and sorts run one at a time;
        /// ClearFile's deletes happen outside the lock.
        /// </summary>
        private static object filelock = new object();

        public static FileInfo[] GetFiles(string path)
        {

            lock (filelock)
            {
                DirectoryInfo height_dir = new DirectoryInfo(path);
                FileInfo[] mFlieInfos = height_dir.GetFiles();

                FileComparer myfilecom = new FileComparer();
                Array.Sort(mFlieInfos, myfilecom);

                return mFlieInfos;
            }
            
        }

        public static void ClearFile(string path, int num)
        {
            DirectoryInfo height_dir = new DirectoryInfo(path);
            FileInfo[] mFlieInfos;

            try
            {
                mFlieInfos = GetFiles(path);
            }
            catch
            {
                return;
            }

            // Deletes the first file in FileComparer's order, then calls itself to list the folder
            // again. For example, 33 files with num 30 deletes three files over four calls. Any
            // listing or delete failure ends the loop silently and leaves the extra files in
            // place.
            if (mFlieInfos.Length > num)
            {
                 try
                 {
                     File.Delete(mFlieInfos[0].FullName);
                 }
                 catch
                 {
                     return;
                 }

                 ClearFile(path, num);
            }
            else return;
        }
    }
}
