/*
 * Keeps the interface language as an integer in an INI file inside the system-ini folder, under
 * key Language of section LanguageSet. ReadFile loads it into the static LangType, and WriteFile
 * saves LangType back. Both first call CreatPath, which creates the folder, an empty file and the
 * shared IniFile when they are missing. I/O failures are not thrown but stored in the global error
 * fields with index 69.
 */
namespace CutControl {
    using adtoCommon;
    using System;
    using System.IO;

    public class LanguageSet {
        private static string directory = ("." + @"\" + Global.Directory_SysIni);
        private static IniFile inifile;
        /// <summary>
        /// Holds Chinese until ReadFile runs; after that it holds whatever the file stored.
        /// </summary>
        public static LanguageType LangType = LanguageType.Chinese;
        private static string Path = ("." + @"\" + Global.Directory_SysIni + @"\" + "LanguageSet.ini");

        private static void CreatPath()
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                if (!File.Exists(Path))
                {
                    FileStream fs = File.Create(Path);
                    fs.Close();
                }
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 69;
            }
        }

        /// <summary>
        /// Only checks for the folder and file; unlike ReadFile and WriteFile it creates nothing.
        /// </summary>
        public static bool IsFileExit()
        {
            if (!Directory.Exists(directory))
            {
                return false;
            }
            if (!File.Exists(Path))
            {
                return false;
            }
            return true;
        }

        public static void ReadFile()
        {
            CreatPath();
            if (inifile == null)
            {
                inifile = new IniFile(Path);
            }
            // A missing key yields 0, and the integer is cast without a range check, so any stored
            // number becomes a LanguageType value.
            LangType = (LanguageType) inifile.GetInt32("LanguageSet", "Language", 0);
        }

        public static void WriteFile()
        {
            CreatPath();
            if (inifile == null)
            {
                inifile = new IniFile(Path);
            }
            inifile.WriteValue("LanguageSet", "Language", (int) LangType);
        }
    }
}
