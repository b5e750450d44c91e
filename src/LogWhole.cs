/*
 * Sets up log4net file logging at run time. LoadFileAppender builds a file appender that writes to
 * a text file named by the date under FileHelper.Dir_LogHistory. Each message goes after a
 * timestamp, in UTF-8, and the file is appended rather than replaced. The method then registers
 * the appender with log4net's basic configurator, so the static logger, named after CutCtrl,
 * writes through it.
 */
using log4net;
using System;
using System.IO;
using System.Text;

namespace CutControl
{
    public class LogWhole
    {
        //log4net组件
        public static readonly ILog log = LogManager.GetLogger(typeof(CutCtrl));
        public static LogLevel Level = LogLevel.Debug;

        public static void LoadFileAppender()
        {
            string filepath = string.Empty;

            // The name takes the date at the moment of the call, so the same file keeps getting
            // messages after midnight until this method runs again.
            filepath = FileHelper.Dir_LogHistory + string.Format("\\Log{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));


            log4net.Appender.FileAppender fileAppender = new log4net.Appender.FileAppender();
            fileAppender.Name = "LogFileAppender";
            fileAppender.File = filepath;

            //追加到文件？设置为 False 将会删除现有的文件
            fileAppender.AppendToFile = true;

            //只控制输出的布局
            log4net.Layout.PatternLayout patternLayout = new log4net.Layout.PatternLayout();
            //决定输出格式
            patternLayout.ConversionPattern = "%date\u00A0：%message%newline";
            //激活布局
            patternLayout.ActivateOptions();
            fileAppender.Layout = patternLayout;

            //设置log4net的编码，设置UTF-8
            fileAppender.Encoding = Encoding.UTF8;

            //重要激活 appender 以应用策略。
            fileAppender.ActivateOptions();


            //加载示配置
            log4net.Config.BasicConfigurator.Configure(fileAppender);
        }


    }
}
