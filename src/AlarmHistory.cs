/*
 * Appends one line per alarm to a text file for the current day under the alarm history directory.
 * SaveAlarmInfo first copies its arguments into the public static fields. InitPath then builds the
 * day's file path from the current date and creates the directory and file if they are missing.
 * Finally the fields are joined with '*' and appended to the file. Creation failures are caught
 * rather than thrown: they set the shared file-IO error message, Global.curInfo, and a numeric
 * index of 6 for the directory step or 7 for the file step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace CutControl
{
    /// <summary>
    /// 记录最近一段时间发生的报警事件
    /// </summary>
    class AlarmHistory
    {
        public static string Time;
        public static string  Msg ;
        public static string  FileName ;
        public static string  ParaName ;
        public static string  Angle ;
        public static string  ScaleX ;
        public static string  ScaleY ;
        public static string  Bed;
        public static string  Locus ;
        public static string  Part ;
        public static string  Point ;
        public static string  Task;
        /// <summary>
        /// Path of the current day's file, set by InitPath on each save and opened by SaveAlarmInfo
        /// right after.
        /// </summary>
        private static string curFilePath;

        private static String GetYearNow()//获取当前年
        {
             return DateTime.Now.Year.ToString();
        }
        private static String GetMotnthNow()//获取当前月
        {
            return DateTime.Now.Month.ToString();
        }
        private static String GetDayNow()//获取当前日
        {
             return DateTime.Now.Day.ToString();
        }
        /// <summary>
        /// 获取报警历史文件目录 同时检测指定路径是否存在 如果没有那么创建它
        /// </summary>
        private static string GetWholeHistoryDirectory()
        {
            string str = FileHelper.Dir_AlarmHistory;
            try
            {
                if (!Directory.Exists(str)) Directory.CreateDirectory(str);
            }
            catch (System.Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 6;
            }
            return str;
        }

        private static void InitPath()
        {
            try
            {
                // Month and day are not zero-padded, so March 5th produces a name ending
                // "-3-5.txt". The date comes from DateTime.Now, not from the alarm time passed to
                // SaveAlarmInfo.
                curFilePath = GetWholeHistoryDirectory() + "\\" + GetYearNow() + "-" + GetMotnthNow() + "-" + GetDayNow() + ".txt";
                if (!File.Exists(curFilePath))
                {
                    FileStream fs = File.Create(curFilePath);
                    fs.Close();
                }
            }
            catch (System.Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 7; 
            }
        }
        /// <summary>
        /// 记录报警时刻的数据
        /// </summary>
        public static void SaveAlarmInfo(DateTime time, string msg, string filename,
           string paraname, string angle, string scaleX, string scaleY, string bed, 
           string locus, string part, string point, string task)
        {
            // Hour, minute and second are joined with 'T' and not padded, so 9:05:30 becomes
            // "9T5T30".
            Time = time.Hour + "T" + time.Minute + "T" + time.Second;
            Msg = msg;
            FileName = filename;
            ParaName = paraname;
            Angle = angle;
            ScaleX = scaleX;
            ScaleY = scaleY;
            Bed = bed;
            Locus = locus;
            Part = part;
            Point = point;
            Task = task;

            // Must run before the stream is opened so that curFilePath names today's file. If
            // InitPath fails, curFilePath keeps whatever value it had before.
            InitPath();

            FileStream fs2 = new FileStream(curFilePath, FileMode.Append, FileAccess.Write);
            StreamWriter sw2 = new StreamWriter(fs2, Encoding.Default);
            // Twelve fields in argument order, separated by '*'. A '*' inside any value shifts the
            // fields that follow it on that line.
            string sendData = Time + "*" + Msg + "*" + FileName + "*" + ParaName + "*" + Angle + "*" + ScaleX + "*" + ScaleY
                + "*" + Bed + "*" + Locus + "*" + Part + "*" + Point+"*"+Task;
            sw2.WriteLine(sendData);
            sw2.Close();
            fs2.Close();
        }
        public static void GetAlarmInfo()
        {
            
        }

    }
}
