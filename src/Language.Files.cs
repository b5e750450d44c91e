/*
 * Selects the language resource files and manages their presence on disk. Init must run first: it
 * fills Path, PathDirectory, Path_xml and PathDirectory_xml, which the other methods read.
 * IsFileExit checks the .ini file, the DelLangFile pair removes the .ini or .xml file, and
 * CreatPath makes sure the directory and an empty .ini exist before building inifile. File errors
 * are caught and reported through ErrorInfo, Global.curInfo and CutCtrl.FIleIOErrorIndex rather
 * than thrown.
 */
using System;
using System.IO;

namespace CutControl
{
    public partial class Language
    {
        /// <summary>
        /// Sets all four path fields and LangType for the chosen language and stores a numeric code
        /// under "CutLanageType".
        /// </summary>
        public static void Init(LanguageType type)
        {
            _langType = type;
            // A value with no case here leaves the paths and LangType as they were; only _langType
            // changes.
            switch (_langType)
            {
                case LanguageType.Chinese:
                    // GetFullPath resolves ".\" against the process's current directory, so the
                    // paths depend on where the program was started, not on where the executable
                    // lives.
                    PathDirectory = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\chi.ini");
                    PathDirectory_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\chi.xml");
                    LangType = LanguageType.Chinese;
                    // Each language stores its own code: Chinese 0, English 1, Other 2, Lang3 3,
                    // Lang4 4, Lang5 5. Other therefore gets 2 even though it is the last case.
                    Global.OpenRegester().SetValue("CutLanageType", 0);               
                    break;
                case LanguageType.English:
                    PathDirectory = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\eng.ini");
                    PathDirectory_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\eng.xml");
                    LangType = LanguageType.English;
                    Global.OpenRegester().SetValue("CutLanageType", 1);
                    break;
                case LanguageType.Lang3:
                    PathDirectory = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\Lang3.ini");
                    PathDirectory_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\Lang3.xml");
                    LangType = LanguageType.Lang3;
                    Global.OpenRegester().SetValue("CutLanageType", 3);
                    break;
                case LanguageType.Lang4:
                    PathDirectory = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\Lang4.ini");
                    PathDirectory_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\Lang4.xml");
                    LangType = LanguageType.Lang4;
                    Global.OpenRegester().SetValue("CutLanageType", 4);
                    break;
                case LanguageType.Lang5:
                    PathDirectory = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\Lang5.ini");
                    PathDirectory_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\Lang5.xml");
                    LangType = LanguageType.Lang5;
                    Global.OpenRegester().SetValue("CutLanageType", 5);
                    break;
                case LanguageType.Other:
                    PathDirectory = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\other.ini");
                    PathDirectory_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang);
                    Path_xml = System.IO.Path.GetFullPath(@".\" + Directory_Lang + @"\other.xml");
                    LangType = LanguageType.Other;
                    Global.OpenRegester().SetValue("CutLanageType", 2);
                    break;
            }
        }
        /// <summary>
        /// Returns true only when both the directory and the .ini file exist. The .xml file is not
        /// checked.
        /// </summary>
        public static bool IsFileExit()
        {           
            if (!Directory.Exists(PathDirectory)) return false;
            if (!File.Exists(Path)) return false;
            return true;
        }

        /// <summary>
        /// Deletes the .ini file for the current language only if it is present. Failures are
        /// recorded, not thrown.
        /// </summary>
        public static void DelLangFile()
        {
            try
            {
                if (Directory.Exists(PathDirectory) && File.Exists(Path))
                    File.Delete(Path);
            }
            catch (Exception ex)
            {
                // Delete failures report index 106, and DelLangFile_xml uses the same index.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 106;
            }
        }
        public static void DelLangFile_xml()
        {
            try
            {
                // Uses the _xml path fields. In every Init case these share the same directory as
                // the .ini file.
                if (Directory.Exists(PathDirectory_xml) && File.Exists(Path_xml))
                    File.Delete(Path_xml);
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 106;
            }
        }


        /// <summary>
        /// Makes sure the directory and the .ini file exist before the first IniFile is built on
        /// Path.
        /// </summary>
        private static void CreatPath()
        {
            try
            {
                if (!Directory.Exists(PathDirectory))
                    Directory.CreateDirectory(PathDirectory);
                if (!File.Exists(Path))
                {
                    // File.Create returns an open stream, so it is closed at once to release the
                    // new empty file.
                    FileStream f = File.Create(Path);
                    f.Close();
                }
                // inifile is created only while it is null. A later call keeps the existing
                // instance even if Init has changed Path since then.
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                // Creation failures report index 68, which distinguishes them from the deletion
                // errors.
                CutCtrl.FIleIOErrorIndex = 68;
            }
        }

    }
}
