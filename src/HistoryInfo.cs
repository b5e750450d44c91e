/*
 * HistoryInfo is the record that History writes to and reads from a history file: job and
 * parameter names and paths, the start time, and a Report_MonthDay of statistics. FileComparer
 * orders FileInfo objects by creation time, oldest first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CutControl
{
    public class HistoryInfo
    {
        public string FilePath = "";              //加工文件路径
        public string FileName = "";              //加工文件名
        /// <summary>
        /// Defaults to the moment the object is created. SaveWholeHistory puts this time into the
        /// file name.
        /// </summary>
        public DateTime StartTime = DateTime.Now; //加工开始时间
        public string ParaPath = "";              //加工文件参数的绝对路径
        public string ParaName = "";              //加工文件参数名

        public Report_MonthDay Report = new Report_MonthDay();    //加工文件统计信息

    }

    /*********
    此类用于按时间顺序对文件进行排序
    ***********/
    public class FileComparer : IComparer
    {
        int IComparer.Compare(object o1, object o2)
        {
            System.IO.FileInfo f1 = o1 as System.IO.FileInfo;
            System.IO.FileInfo f2 = o2 as System.IO.FileInfo;
            return f1.CreationTime.CompareTo(f2.CreationTime);
        }
    }
}
