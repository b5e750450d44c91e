/*
 * Writes, reads and prunes cut-job history files on disk. Each record is a HistoryInfo written as
 * key-value pairs under a "History" section of an IniFile. SaveWholeHistory stores records in a
 * Year\Month\Day folder tree and then calls ClearHistory to remove year and month folders older
 * than the configured number of months. SaveRecentHistory stores records in one flat folder and
 * then passes the recent count to FileHelper.ClearFile. The directory getters create their folder
 * on demand. Each caught file failure sets ErrorInfo, Global.curInfo and its own
 * CutCtrl.FIleIOErrorIndex.
 */
using System;
using System.Text;
using System.IO;

using adtoCommon;
namespace CutControl
{
    class History
    {
        /*以下三个函数获取的是对应时间的字符串*/
        private static string GetYearNow()
        {
            return DateTime.Now.Year.ToString();
        }

        private static string GetMotnthNow()
        {
            // Month and day are written without zero padding, so a folder is named "3", not "03".
            // ClearHistory and the Del_* methods build the same unpadded names and must stay in
            // step with this format.
            return DateTime.Now.Month.ToString();
        }
        private static string GetDayNow()
        {
            return DateTime.Now.Day.ToString();
        }

        /*以下两个函数分别获取整体历史记录和最近历史记录的路径*/
        public static string GetWholeHistoryDirectory()
        {
            string strDirectory = FileHelper.Dir_CutFileHistory;
            try
            {
                if (!Directory.Exists(strDirectory))
                    Directory.CreateDirectory(strDirectory);
            }
            catch (Exception e)
            {
                // Each catch in this class sets a different FIleIOErrorIndex (61 to 67) so the
                // alarm shows which call site failed. The path is still returned when creation
                // fails.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 61;
            }
            return strDirectory;
        }

        //目前仅提供获取当天历史路径
        private static string TodayHistoryDirectory()
        {
            // Builds the path root\Year\Month\Day; for day 7 of month 3 the path ends in "\3\7".
            // The folder is created if it is missing.
            string strDirectory = FileHelper.Dir_CutFileHistory + "\\" + GetYearNow() + "\\" + GetMotnthNow() + "\\" + GetDayNow();
            try
            {
                if (!Directory.Exists(strDirectory))
                    Directory.CreateDirectory(strDirectory);
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 62;
            }
            return strDirectory;
        }

        /*调用Save可保存，但保存前需把当前加工信息添加到HistoryInfo类中，在工作台停止时调用Save方法*/
        //目前的历史文件的存放方式和ini文件存放方式用的是同一套，只是在项目中加了一个HistoryInfo类
        //如果要使用其他方式，只需改变本函数的内容即可
        public static void SaveWholeHistory(HistoryInfo info)
        {
            // The name joins the job file name, ")(" and the start-time stamp. For example,
            // FileName "part" started at 14:05:09 on day 7 of month 3 gives
            // "part)(Y.3.7.14.5.9.txt".
            string strFile = TodayHistoryDirectory() + "\\" + info.FileName + ")(" + gettimeFormat(info.StartTime) + ".txt";

            // An empty file is created first so the IniFile writes land in an existing file. If
            // creation fails, the alarm is raised and the write below is still attempted.
            if (!File.Exists(strFile))
            {
                try
                {
                    FileStream stream = File.Create(strFile);
                    stream.Close();
                }
                catch (Exception e)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    CutCtrl.FIleIOErrorIndex = 63;
                }
            }

            IniFile objIniFile = new IniFile(strFile);

            // The pruning that follows never reaches the current month, so the file just written
            // is kept.
            WriteFile(objIniFile, info);

            //保存历史记录的时候，历史文件要重新排序删除N时向前N个月历史文件
            ClearHistory();
        }

        /*用于删除历史记录：删除最近N个月（N为设置的向前删除月份数，从当前日期往前推；可通过修改MachineParaList.HistorySaveMonthNum）以外的记录*/
        public static void ClearHistory()
        {
            int i;
            int j;
            int n;
            int k;               //历史文件简单排序的变量，取历史文件里最早最早的日期
            // With zero months kept, the root goes to the one-argument Directory.Delete, which
            // only removes an empty directory. Any exception is ignored, and the sweeps below
            // still run with the current month as the cutoff.
            if (MachineParaList.HistorySaveMonthNum == 0)
            {
                try
                {
                    if (Directory.Exists(FileHelper.Dir_CutFileHistory)) Directory.Delete(FileHelper.Dir_CutFileHistory);
                }
                catch (Exception)
                {
                }
            }
            i = 0;
            j = 0;
            // n and k start at the current year and month and step back one month per kept month,
            // wrapping from month 1 to month 12 of the previous year. Example: current month 3
            // with 5 months kept steps k through 2, 1, 12 (n one year back), 11, 10, so the cutoff
            // is month 10 of the previous year.
            n = DateTime.Now.Year;
            k = DateTime.Now.Month;
            for (int m = 0; m < MachineParaList.HistorySaveMonthNum; m++)
            {
                k = k - 1;
                if (k <= 0)
                {
                    n = n - 1;
                    k = 12;
                }
            }
            // Deletes whole year folders from one to nine years before the cutoff year. Years
            // further back are not visited.
            for (int m = 1; m < 10; m++)
            {
                string strDirectory = FileHelper.Dir_CutFileHistory + "\\" + (n - m).ToString();

                try
                {
                    // Delete errors are ignored, so a locked folder just stays for the next save.
                    if (Directory.Exists(strDirectory)) Directory.Delete(strDirectory, true);
                }
                catch (Exception)
                {
                }
            }
            // Within the cutoff year, deletes month folders 1 to k-1. With cutoff month 10 that
            // removes months 1 to 9 and keeps months 10 to 12 and all later years.
            for (int m = 1; m <= 12; m++)
            {
                if (k - m >= 1)
                {
                    string strDirectory = FileHelper.Dir_CutFileHistory + "\\" + n.ToString() + "\\" + (k - m).ToString();

                    try
                    {
                        if (Directory.Exists(strDirectory)) Directory.Delete(strDirectory, true);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

        }

        /*最近历史文件文件夹路径*/
        public static string GetRecentHistoryDirectory()
        {
            // The recent folder is flat, with no year, month or day levels.
            string strDirectory = FileHelper.Dir_RecentCutFileHistory;
            try
            {
                if (!Directory.Exists(strDirectory))
                    Directory.CreateDirectory(strDirectory);
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 64;
            }
            return strDirectory;
        }

        /*最近历史文件保存，一个道理，只需定义一个HistoryInfo类实例，并在文件中设置好最近记录的数量即可*/
        public static void SaveRecentHistory(HistoryInfo info)
        {
            // Uses the same naming as SaveWholeHistory, so in this flat folder records from
            // different days differ only in the timestamp part.
            string strFile = GetRecentHistoryDirectory() + "\\" + info.FileName + ")(" + gettimeFormat(info.StartTime) + ".txt";

            if (!File.Exists(strFile))
            {
                try
                {
                    FileStream stream = File.Create(strFile);
                    stream.Close();
                }
                catch (Exception e)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    CutCtrl.FIleIOErrorIndex = 65;
                }
            }

            IniFile objIniFile = new IniFile(strFile);

            WriteFile(objIniFile, info);

            // Runs after the write, so the new file is already in the folder when ClearFile is
            // called.
            FileHelper.ClearFile(FileHelper.Dir_RecentCutFileHistory, FileHelper.RecentCutFileHistory_RECENT_HISTORY_NUM);
        }

        //将时间转化为特定格式的字符串，用于创建文件名，将时间转化为上述格式可保证文件不会重名
        private static string gettimeFormat(System.DateTime time)
        {
            // Components are joined with dots and not padded, e.g. "Y.3.7.14.5.9". The stamp is
            // only as fine as one second, so two saves with the same FileName and StartTime in the
            // same second share a file.
            return time.Year.ToString() + "." + time.Month.ToString() + "." + time.Day.ToString() + "." + time.Hour.ToString() + "." + time.Minute.ToString() + "." + time.Second.ToString();
        }

        //将HistoryInfo类的信息写成键值的形式
        private static void WriteFile(IniFile inifile, HistoryInfo info)
        {
            // Every key sits in the "History" section. Both ReadFile overloads read these same key
            // names back, so a rename must be made in all three places.
            inifile.WriteValue("History", "FileName", info.FileName);
            inifile.WriteValue("History", "FilePath", info.FilePath);
            inifile.WriteValue("History", "ParaName", info.ParaName);
            inifile.WriteValue("History", "ParaPath", info.ParaPath);
            // DateTime.ToString uses the current culture, and ReadFile parses with
            // Convert.ToDateTime in the current culture, so reading a file back relies on the
            // culture being the same.
            inifile.WriteValue("History", "Time", info.StartTime.ToString());

            //info.Report是HistoryInfo类型4的一个Report_MonthDay类的对象，其中的时间和数值型信息是单个加工工件的加工统计结果，
            //由调用者通过函数计算得出，此处history保存是硬件物理文件保存，所以此类信息有必要保存在历史记录里
            inifile.WriteValue("History", "DateTime_Start", info.Report.DateTime_Start.ToString());
            inifile.WriteValue("History", "DateTime_Stop", info.Report.DateTime_Stop.ToString());
            inifile.WriteValue("History", "Time_ALL", info.Report.Time_ALL);
            inifile.WriteValue("History", "Time_ChangeBed", info.Report.Time_ChangeBed);
            inifile.WriteValue("History", "Time_Cut", info.Report.Time_Cut);
            inifile.WriteValue("History", "Time_Paint", info.Report.Time_Paint);
            inifile.WriteValue("History", "Time_Additional", info.Report.Time_Additional);
            inifile.WriteValue("History", "Dis_Locus", info.Report.Dis_Locus);
            inifile.WriteValue("History", "Dis_PTP", info.Report.Dis_PTP);
            inifile.WriteValue("History", "Dis_X", info.Report.Dis_X);
            inifile.WriteValue("History", "Dis_Paint", info.Report.Dis_Paint);
            inifile.WriteValue("History", "Speed_Average", info.Report.Speed_Average);
            inifile.WriteValue("History", "Num_Locus", info.Report.Num_Locus);
            inifile.WriteValue("History", "Num_ICut", info.Report.Num_ICut);
            inifile.WriteValue("History", "Num_Punch", info.Report.Num_Punch);
        }

        //从ini文件中，获取历史记录信息，如果调用界面要显示历史记录的话相应的历史记录参数设定需改变，将保存文件中的数据赋给UI中的变量
        public static void ReadFile(IniFile inifile, HistoryInfo info)
        {
            // Missing text keys read as empty strings.
            info.FileName = inifile.GetString("History", "FileName", "");
            info.FilePath = inifile.GetString("History", "FilePath", "");
            info.ParaName = inifile.GetString("History", "ParaName", "");
            info.ParaPath = inifile.GetString("History", "ParaPath", "");

            // A missing time key defaults to the present moment. Text that cannot be parsed makes
            // Convert.ToDateTime throw a FormatException, which is not caught here.
            info.StartTime = System.Convert.ToDateTime(inifile.GetString("History", "Time", DateTime.Now.ToString()));

            info.Report.DateTime_Start = Convert.ToDateTime(inifile.GetString("History", "DateTime_Start", DateTime.Now.ToString()));
            info.Report.DateTime_Stop = Convert.ToDateTime(inifile.GetString("History", "DateTime_Stop", DateTime.Now.ToString()));
            // Missing durations and distances default to 0.
            info.Report.Time_ALL = inifile.GetDouble("History", "Time_ALL", 0);
            info.Report.Time_ChangeBed = inifile.GetDouble("History", "Time_ChangeBed", 0);
            info.Report.Time_Cut = inifile.GetDouble("History", "Time_Cut", 0);
            info.Report.Time_Paint = inifile.GetDouble("History", "Time_Paint", 0);
            info.Report.Time_Additional = inifile.GetDouble("History", "Time_Additional", 0);
            info.Report.Dis_Locus = inifile.GetDouble("History", "Dis_Locus", 0);
            info.Report.Dis_PTP = inifile.GetDouble("History", "Dis_PTP", 0);
            info.Report.Dis_X = inifile.GetDouble("History", "Dis_X", 0);
            info.Report.Dis_Paint = inifile.GetDouble("History", "Dis_Paint", 0);
            // Missing average speed and counts default to 1, not 0.
            info.Report.Speed_Average = inifile.GetDouble("History", "Speed_Average", 1);
            info.Report.Num_Locus = inifile.GetInt32("History", "Num_Locus", 1);
            info.Report.Num_ICut = inifile.GetInt32("History", "Num_ICut", 1);
            info.Report.Num_Punch = inifile.GetInt32("History", "Num_Punch", 1);
        }

        //从文件路径中获取历史记录信息
        public static void ReadFile(string path, HistoryInfo info)
        {
            // Same key mapping and defaults as the IniFile overload above; the two must be changed
            // together.
            IniFile objIniFile = new IniFile(path);
            info.FileName = objIniFile.GetString("History", "FileName", "");
            info.FilePath = objIniFile.GetString("History", "FilePath", "");
            info.ParaName = objIniFile.GetString("History", "ParaName", "");
            info.ParaPath = objIniFile.GetString("History", "ParaPath", "");
            info.StartTime = System.Convert.ToDateTime(objIniFile.GetString("History", "Time", DateTime.Now.ToString()));

            info.Report.DateTime_Start = Convert.ToDateTime(objIniFile.GetString("History", "DateTime_Start", DateTime.Now.ToString()));
            info.Report.DateTime_Stop = Convert.ToDateTime(objIniFile.GetString("History", "DateTime_Stop", DateTime.Now.ToString()));
            info.Report.Time_ALL = objIniFile.GetDouble("History", "Time_ALL", 0);
            info.Report.Time_ChangeBed = objIniFile.GetDouble("History", "Time_ChangeBed", 0);
            info.Report.Time_Cut = objIniFile.GetDouble("History", "Time_Cut", 0);
            info.Report.Time_Paint = objIniFile.GetDouble("History", "Time_Paint", 0);
            info.Report.Time_Additional = objIniFile.GetDouble("History", "Time_Additional", 0);
            info.Report.Dis_Locus = objIniFile.GetDouble("History", "Dis_Locus", 0);
            info.Report.Dis_PTP = objIniFile.GetDouble("History", "Dis_PTP", 0);
            info.Report.Dis_X = objIniFile.GetDouble("History", "Dis_X", 0);
            info.Report.Dis_Paint = objIniFile.GetDouble("History", "Dis_Paint", 0);
            info.Report.Speed_Average = objIniFile.GetDouble("History", "Speed_Average", 1);
            info.Report.Num_Locus = objIniFile.GetInt32("History", "Num_Locus", 1);
            info.Report.Num_ICut = objIniFile.GetInt32("History", "Num_ICut", 1);
            info.Report.Num_Punch = objIniFile.GetInt32("History", "Num_Punch", 1);
        }

        /*以下函数是删除文件，历史文件是按年月日的形式保存的，所以删除历史文件时也按级别删除，
         * 目前此函数用在UI界面，所以是可以提供的，一般情况下，此功能不需在后台设定。
         * 即手动删除历史文件*/

        //参数不传入时，删除所有文件
        public static void Del_ALL()
        {
            // GetWholeHistoryDirectory recreates the folder if it is missing, so the check
            // normally passes and the whole tree is removed. Delete exceptions in these Del_*
            // methods are not caught and reach the caller.
            string strHistory = GetWholeHistoryDirectory();

            if (Directory.Exists(strHistory))
                Directory.Delete(strHistory, true);

            strHistory = GetRecentHistoryDirectory();

            if (Directory.Exists(strHistory))
                Directory.Delete(strHistory, true);
        }

        //传入条件，删除相应文件
        public static void Del_Year(int year)
        {
            // The year folder and all its months and days are removed; if the folder does not
            // exist, nothing happens.
            string strYear = GetWholeHistoryDirectory() + "\\" + year.ToString();
            if (Directory.Exists(strYear))
                Directory.Delete(strYear, true);
        }

        //传入条件，删除相应文件
        public static void Del_Month(int year, int month)
        {
            string strMonth = GetWholeHistoryDirectory() + "\\" + year.ToString() + "\\" + month.ToString();
            if (Directory.Exists(strMonth))
                Directory.Delete(strMonth, true);
        }

        //传入条件，删除相应文件
        public static void Del_Day(int year, int month, int day)
        {
            string strDay = GetWholeHistoryDirectory() + "\\" + year.ToString() + "\\" + month.ToString() + "\\" + day.ToString();
            if (Directory.Exists(strDay))
                Directory.Delete(strDay, true);

        }

        //传入条件，删除相应文件
        public static void Del_File(int year, int month, int day, string file)

        {
            // file is the bare file name inside the day folder, as produced by SaveWholeHistory.
            string strFile = GetWholeHistoryDirectory() + "\\" + year.ToString() + "\\" + month.ToString() + "\\" + day.ToString() + "\\" + file;
            if (File.Exists(strFile))
            {
                try
                {
                    File.Delete(GetWholeHistoryDirectory() + "\\" + year.ToString() + "\\" + month.ToString() + "\\" + day.ToString() + "\\" + file);
                }
                catch (Exception e)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    CutCtrl.FIleIOErrorIndex = 66;
                }
            }
        }

        //传入条件，删除相应文件
        public static void Del_File(string filepath)
        {
            // Takes a full path; nothing happens when the file is absent.
            if (File.Exists(filepath))
            {
                try
                {
                    File.Delete(filepath);
                }
                catch (Exception e)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    CutCtrl.FIleIOErrorIndex = 67;
                }
            }
        }

        //参数为历史记录目标路径
        public static void Export(string path)
        {
            // The getter creates the folder if it is missing, so this check fails only when
            // creation failed. CutCtrl.CopyFolder does the copy into path.
            if (Directory.Exists(GetWholeHistoryDirectory()))
            {
                CutCtrl.CopyFolder(GetWholeHistoryDirectory(), path);
            }
        }

    }
}
