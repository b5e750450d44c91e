/*
 * Tracks how far cutting has progressed through the current cut file. It keeps the file path and
 * name, the bed origin, angle and scales, and nested counters for bed, locus, RLine, part, point,
 * ICut and punch, all in static fields. Each Change_ method advances one level, resets the levels
 * below it and then calls WriteFile_CutIndex, which saves every field to Info.ini.
 * ReadFile_CutIndex reads those values back. When Global.BZBC_IsEnable is set, locus progress is
 * kept in BZBCCtrl.WillCutLocus and Global.BZBC_Note_Cur instead of CutIndex_Locus.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using adtoCommon;

namespace CutControl
{
    /// <summary>
    /// 裁床动作列表的更改，对裁剪文件相关的环境参数的设定
    /// </summary>
    public class TaskList
    {
        public static bool IsFirstLoadLocus = false;
        public static string CutIndex_FilePath = "";
        public static string CutIndex_FileName = "";
        public static double CutIndex_CurBedOrgX = 0;
        public static double CutIndex_CurBedOrgY = 0;
        public static double CutIndex_CurBedAngle = 0;
        public static double CutIndex_CurBedScale = 1.0;
        /// <summary>
        /// These four fields have no initializer, so they stay 0 until CreateNewTask or CutOverFile
        /// copies them from SimpleParaList or ReadFile_CutIndex loads them.
        /// </summary>
        public static double CutIndex_CurScale_X_Norm;
        public static double CutIndex_CurScale_X_Set;
        public static double CutIndex_CurScale_Y_Norm;
        public static double CutIndex_CurScale_Y_Set;
        public static string SimplePara_BackUpPath = FileHelper.Dir_Info + "\\Simplepara.ini";

        /// <summary>
        /// Counters, nested from bed down to point. Part, Point, ICut and Punch are cleared
        /// whenever a new bed or locus begins.
        /// </summary>
        public static int CutIndex_Bed = 0;
        public static bool CutIndex_PunchBef = false;
        public static int CutIndex_Locus = 0;
        public static int CutIndex_RLine = 0;
        public static bool CutIndex_PunchAft = false;
        public static int CutIndex_Part = 0;
        public static int CutIndex_Point = 0;
        public static int CutIndex_ICut = 0;
        public static int CutIndex_Punch = 0;

        /// <summary>
        /// Created on the first write or read and reused afterwards; it is always bound to
        /// m_path_CutIndex.
        /// </summary>
        static IniFile inifile;

        private static string m_path_CutIndex = FileHelper.Dir_Info + "\\Info.ini";

        /// <summary>
        /// Resets only the counters and punch flags, then saves. The file path and name, bed
        /// origin, angle and scales keep their values, and the BZBC lists are not touched.
        /// </summary>
        public static void CutOverFile_NaiJiu()
        {
            CutIndex_Bed = 0;
            CutIndex_PunchBef = false;
            CutIndex_Locus = 0;
            CutIndex_RLine = 0;
            CutIndex_PunchAft = false;
            CutIndex_Part = 0;
            CutIndex_Point = 0;
            CutIndex_ICut = 0;
            CutIndex_Punch = 0;
          

            WriteFile_CutIndex();
        }

        /// <summary>
        /// Clears the whole task and saves it. The scales are copied again from SimpleParaList
        /// rather than set to fixed defaults.
        /// </summary>
        public static void CutOverFile()
        {
            CutIndex_FilePath = "";
            CutIndex_FileName = "";
            CutIndex_CurBedOrgX = 0;
            CutIndex_CurBedOrgY = 0;
            CutIndex_CurBedAngle = 0;
            CutIndex_CurBedScale = 1.0;
            CutIndex_CurScale_X_Norm = SimpleParaList.Scale_X_Norm;
            CutIndex_CurScale_X_Set = SimpleParaList.Scale_X_Set;
            CutIndex_CurScale_Y_Norm = SimpleParaList.Scale_Y_Norm;
            CutIndex_CurScale_Y_Set = SimpleParaList.Scale_Y_Set;

            CutIndex_Bed = 0;
            CutIndex_PunchBef = false;
            CutIndex_Locus = 0;
            CutIndex_RLine = 0;
            CutIndex_PunchAft = false;
            CutIndex_Part = 0;
            CutIndex_Point = 0;
            CutIndex_ICut = 0;
            CutIndex_Punch = 0;


            // With BZBC enabled, both locus lists are emptied and CurCutingLocus is set to -1, so
            // no locus counts as pending, done or in progress.
            if (Global.BZBC_IsEnable)
            {
                BZBCCtrl.WillCutLocus.Clear();
                Global.BZBC_Note_Cur.CutedLocus.Clear();
                Global.BZBC_Note_Cur.CurCutingLocus = -1;
                if (CutCtrl.IsLog) LogWhole.log.Debug("走裁-清空所有");
            }

            WriteFile_CutIndex();
        }

        /// <summary>
        /// Builds the same state as CutOverFile but stores the given path and name, and leaves any
        /// BZBC locus lists untouched.
        /// </summary>
        public static void CreateNewTask(string filepath, string filename)
        {
            CutIndex_FilePath = filepath;
            CutIndex_FileName = filename;
            CutIndex_CurBedOrgX = 0;
            CutIndex_CurBedOrgY = 0;
            CutIndex_CurBedAngle = 0;
            CutIndex_CurBedScale = 1.0;

            CutIndex_CurScale_X_Norm = SimpleParaList.Scale_X_Norm;
            CutIndex_CurScale_X_Set = SimpleParaList.Scale_X_Set;
            CutIndex_CurScale_Y_Norm = SimpleParaList.Scale_Y_Norm;
            CutIndex_CurScale_Y_Set = SimpleParaList.Scale_Y_Set;

            CutIndex_Bed = 0;
            CutIndex_PunchBef = false;
            CutIndex_Locus = 0;
            CutIndex_RLine = 0;
            CutIndex_PunchAft = false;
            CutIndex_Part = 0;
            CutIndex_Point = 0;
            CutIndex_ICut = 0;
            CutIndex_Punch = 0;

            WriteFile_CutIndex();
        }

        /// <summary>
        /// Moves to the next bed and clears both punch flags and the part, point, ICut and punch
        /// counters. CutIndex_Locus and CutIndex_RLine keep their values.
        /// </summary>
        public static void Change_ToNextBed()
        {
            CutIndex_Bed++;
            CutIndex_PunchBef = false;
            CutIndex_PunchAft = false;
            CutIndex_Part = 0;
            CutIndex_Point = 0;
            CutIndex_ICut = 0;
            CutIndex_Punch = 0;

            WriteFile_CutIndex();
        }

        public static void Change_OverPunchBef()
        {
            CutIndex_PunchBef = true;
            WriteFile_CutIndex();
        }

        /// <summary>
        /// In BZBC mode this moves the head of WillCutLocus into CutedLocus, saves the note and
        /// leaves CutIndex_Locus unchanged. Otherwise it increments CutIndex_Locus. In both modes
        /// it then clears the part, point, ICut and punch counters and saves.
        /// </summary>
        public static void Change_ToNextLocus()
        {
            if (Global.BZBC_IsEnable)
            {
                if (BZBCCtrl.WillCutLocus.Count > 0)
                {
                    Global.BZBC_Note_Cur.CutedLocus.Add(BZBCCtrl.WillCutLocus[0]);
                    if (CutCtrl.IsLog) LogWhole.log.Debug("走裁-切完：" + BZBCCtrl.WillCutLocus[0].ToString());
                    // Builds a snapshot of the locus lists. With CutedLocus [1, 4], WillCutLocus
                    // [4, 6], CurCutingLocus 4 and origin X 120, the result is
                    // "over:1-4-will:4-6-cur:4org:120". There is no separator before "org:". The
                    // string is built every time but is logged only when IsLog is set.
                    string str1 = "";
                    str1 += "over:";
                    for (int i = 0; i < Global.BZBC_Note_Cur.CutedLocus.Count; i++)
                    {
                        str1 += Global.BZBC_Note_Cur.CutedLocus[i] + "-";
                    }
                    str1 += "will:";
                    for (int i = 0; i < BZBCCtrl.WillCutLocus.Count; i++)
                    {
                        str1 += BZBCCtrl.WillCutLocus[i] + "-";
                    }
                    str1 += "cur:";
                    str1 += Global.BZBC_Note_Cur.CurCutingLocus;
                    str1 += "org:";
                    str1 += TaskList.CutIndex_CurBedOrgX.ToString();
                    if (CutCtrl.IsLog) LogWhole.log.Debug("走裁-切完：" + str1);
                    // The head is removed only after logging, so the logged "will" list still
                    // shows the locus that was just finished.
                    BZBCCtrl.WillCutLocus.RemoveAt(0);
                }
                // The note is written even when WillCutLocus was empty and nothing moved.
                Global.BZBC_Note_Cur.WriteData();
                // Cleared and then refilled item by item, so the backup holds its own copy of the
                // finished loci rather than sharing the current list.
                Global.BZBC_Note_BackUp.CutedLocus.Clear();
                foreach (int i in Global.BZBC_Note_Cur.CutedLocus)
                {
                    Global.BZBC_Note_BackUp.CutedLocus.Add(i);
                }
            }
            else CutIndex_Locus++;

            CutIndex_Part = 0;
            CutIndex_Point = 0;
            CutIndex_ICut = 0;
            CutIndex_Punch = 0;
            WriteFile_CutIndex();
        }

        /// <summary>
        /// Increments only RLine; no other counter is reset.
        /// </summary>
        public static void Change_ToNextRLine()
        {
            CutIndex_RLine++;
            WriteFile_CutIndex();
        }

        public static void Change_OverPunchAft()
        {
            CutIndex_PunchAft = true;
            WriteFile_CutIndex();
        }

        /// <summary>
        /// Sets the part index directly and restarts its points at 0. ICut and Punch keep their
        /// values.
        /// </summary>
        public static void Change_ToNextPart(int part)
        {
            CutIndex_Part = part;
            CutIndex_Point = 0;
            WriteFile_CutIndex();
        }

        public static void Change_ToNextPoint(int point)
        {
            CutIndex_Point = point;
            WriteFile_CutIndex();
        }


        /// <summary>
        /// Changes memory only. The value reaches Info.ini only when a later call runs
        /// WriteFile_CutIndex, and is lost if the program stops before then.
        /// </summary>
        public static void Change_ToNextPart_NotSaveFile(int part)
        {
            CutIndex_Part = part;
            CutIndex_Point = 0;
        }

        public static void Change_ToNextPoint_NotSaveFile(int point)
        {
            CutIndex_Point = point;
        }

        public static void Change_ToNextICut()
        {
            CutIndex_ICut++;
            WriteFile_CutIndex();
        }

        public static void Change_ToNextPunch()
        {
            CutIndex_Punch++;
            WriteFile_CutIndex();
        }



        /// <summary>
        /// Makes sure the info directory and an empty Info.ini exist. On an exception it stores the
        /// message, sets the file I/O alarm as the current info and sets an error index. It does
        /// not rethrow, so the caller goes on.
        /// </summary>
        public static void InitPath()
        {
            try
            {
                if (!System.IO.Directory.Exists(FileHelper.Dir_Info))
                    System.IO.Directory.CreateDirectory(FileHelper.Dir_Info);
                if (!System.IO.File.Exists(m_path_CutIndex))
                {
                    // File.Create returns an open stream, and closing it at once releases the
                    // handle on the new file.
                    System.IO.FileStream fs = System.IO.File.Create(m_path_CutIndex);
                    fs.Close();
                }
            }
            catch (System.Exception exc)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = exc.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 86;
            }

        }

        /// <summary>
        /// Writes all 19 fields as keys under the "CutIndex" section. It runs after InitPath even
        /// when InitPath reported an error.
        /// </summary>
        public static void WriteFile_CutIndex()
        {
            InitPath();
            if (inifile == null) inifile = new IniFile(m_path_CutIndex);

            inifile.WriteValue("CutIndex", "CutIndex_FilePath", CutIndex_FilePath);
            inifile.WriteValue("CutIndex", "CutIndex_FileName", CutIndex_FileName);
            inifile.WriteValue("CutIndex", "CutIndex_CurBedOrgX", CutIndex_CurBedOrgX);
            inifile.WriteValue("CutIndex", "CutIndex_CurBedOrgY", CutIndex_CurBedOrgY);
            inifile.WriteValue("CutIndex", "CutIndex_CurBedAngle", CutIndex_CurBedAngle);
            inifile.WriteValue("CutIndex", "CutIndex_CurBedScale", CutIndex_CurBedScale);
            inifile.WriteValue("CutIndex", "CutIndex_CurScale_X_Norm", CutIndex_CurScale_X_Norm);
            inifile.WriteValue("CutIndex", "CutIndex_CurScale_X_Set", CutIndex_CurScale_X_Set);
            inifile.WriteValue("CutIndex", "CutIndex_CurScale_Y_Norm", CutIndex_CurScale_Y_Norm);
            inifile.WriteValue("CutIndex", "CutIndex_CurScale_Y_Set", CutIndex_CurScale_Y_Set);
            inifile.WriteValue("CutIndex", "CutIndex_Bed", CutIndex_Bed);
            inifile.WriteValue("CutIndex", "CutIndex_PunchBef", CutIndex_PunchBef);
            inifile.WriteValue("CutIndex", "CutIndex_Locus", CutIndex_Locus);
            inifile.WriteValue("CutIndex", "CutIndex_RLine", CutIndex_RLine);
            inifile.WriteValue("CutIndex", "CutIndex_PunchAft", CutIndex_PunchAft);
            inifile.WriteValue("CutIndex", "CutIndex_Part", CutIndex_Part);
            inifile.WriteValue("CutIndex", "CutIndex_Point", CutIndex_Point);
            inifile.WriteValue("CutIndex", "CutIndex_ICut", CutIndex_ICut);
            inifile.WriteValue("CutIndex", "CutIndex_Punch", CutIndex_Punch);
        }

        /// <summary>
        /// Loads every field from the "CutIndex" section. Each third argument is the fallback for
        /// its key, so an empty Info.ini yields an empty path and name, zero counters, false flags
        /// and a bed scale of 1.0.
        /// </summary>
        public static void ReadFile_CutIndex()
        {
            InitPath();
            if (inifile == null) inifile = new IniFile(m_path_CutIndex);

            CutIndex_FilePath = inifile.GetString("CutIndex", "CutIndex_FilePath", "");
            CutIndex_FileName = inifile.GetString("CutIndex", "CutIndex_FileName", "");
            CutIndex_CurBedOrgX = inifile.GetDouble("CutIndex", "CutIndex_CurBedOrgX", 0);
            CutIndex_CurBedOrgY = inifile.GetDouble("CutIndex", "CutIndex_CurBedOrgY", 0);
            CutIndex_CurBedAngle = inifile.GetDouble("CutIndex", "CutIndex_CurBedAngle", 0);
            CutIndex_CurBedScale = inifile.GetDouble("CutIndex", "CutIndex_CurBedScale", 1.0);

            // These four scales fall back to 1000, not to the 0 the fields hold before any load.
            CutIndex_CurScale_X_Norm = inifile.GetDouble("CutIndex", "CutIndex_CurScale_X_Norm", 1000);
            CutIndex_CurScale_X_Set = inifile.GetDouble("CutIndex", "CutIndex_CurScale_X_Set", 1000);
            CutIndex_CurScale_Y_Norm = inifile.GetDouble("CutIndex", "CutIndex_CurScale_Y_Norm", 1000);
            CutIndex_CurScale_Y_Set = inifile.GetDouble("CutIndex", "CutIndex_CurScale_Y_Set", 1000);

            CutIndex_Bed = inifile.GetInt32("CutIndex", "CutIndex_Bed", 0);
            CutIndex_PunchBef = inifile.GetBool("CutIndex", "CutIndex_PunchBef", false);
            CutIndex_Locus = inifile.GetInt32("CutIndex", "CutIndex_Locus", 0);
            CutIndex_RLine = inifile.GetInt32("CutIndex", "CutIndex_RLine", 0);
            CutIndex_PunchAft = inifile.GetBool("CutIndex", "CutIndex_PunchAft", false);
            CutIndex_Part = inifile.GetInt32("CutIndex", "CutIndex_Part", 0);
            CutIndex_Point = inifile.GetInt32("CutIndex", "CutIndex_Point", 0);
            CutIndex_ICut = inifile.GetInt32("CutIndex", "CutIndex_ICut", 0);
            CutIndex_Punch = inifile.GetInt32("CutIndex", "CutIndex_Punch", 0);
        }
    }
}
