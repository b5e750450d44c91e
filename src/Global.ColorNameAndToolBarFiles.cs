/*
 * Keeps the drawing-color settings, the machine name and the toolbar visibility flags in static
 * fields, and moves them to and from files in the Global.Directory_SysIni folder. ColorPen holds
 * integer color numbers, and GetColor turns each number into a System.Drawing color.
 * ColorParaListFile loads and saves those numbers either as ColorPara.ini or as ColorPara.xml.
 * CutNameFile does the same for the single CutNameList.CutName string, and ToolBarParaFile does it
 * for the ToolBarShow flags. Each file class keeps one private static IniFile, built on first use
 * and reused afterwards. Read methods overwrite the shared static fields, so they must run before
 * those values are drawn with, and Write methods copy the current fields out.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Xml;

namespace CutControl
{
    /// <summary>
    /// 画笔颜色定义
    /// </summary>
    public class ColorPen
    {
        public ColorPen()
        { }

        /// <summary>
        /// 根据颜色编号取得颜色
        /// </summary>
        public static Color GetColor(int colornum)
        {
            // Any number outside 0 to 15, negative numbers included, matches no case and returns
            // default(Color), which is Color.Empty with alpha 0. A bad setting therefore gives an
            // invisible pen rather than an exception.
            Color color = default(Color);
            // Sixteen numbers map to fixed named colors, so 11 gives Color.Red and 0 gives
            // Color.Black. Saved settings store only these numbers, so reordering the table
            // changes the color of every saved setting.
            switch (colornum)
            {
                case 0: color = Color.Black; break;
                case 1: color = Color.Green; break;
                case 2: color = Color.Blue; break;
                case 3: color = Color.Yellow; break;
                case 4: color = Color.DarkRed; break;
                case 5: color = Color.White; break;
                case 6: color = Color.SteelBlue; break;
                case 7: color = Color.Turquoise; break;
                case 8: color = Color.Pink; break;
                case 9: color = Color.LightGreen; break;
                case 10: color = Color.Orange; break;
                case 11: color = Color.Red; break;
                case 12: color = Color.YellowGreen; break;
                case 13: color = Color.Purple; break;
                case 14: color = Color.DarkBlue; break;
                case 15: color = Color.Gray; break;
            }
            return color;
        }

        /// <summary>
        /// These starting values last only until ColorParaListFile.ReadFile runs. ReadFile replaces
        /// each one with the INI value; a missing key keeps the starting value here, except the
        /// background (1) and Locus_Cutted/Locus_WillCut (4 and 3). Every value is a color number
        /// for GetColor.
        /// </summary>
        public static int Pen_BackGroundColor = 1;      // 背景
        public static int Pen_Pole = 2;
        public static int Pen_SerialNum_CurBed = 3;
        public static int Pen_SerialNum_NotCurBed = 4;
        public static int Pen_ResidualClothLine = 5;
        public static int Locus_Cutted = 6;             // 已切轨迹
        public static int Locus_WillCut = 7;            // 待切轨迹
        public static int Locus_Cutting = 8;            // 正在切割轨迹
        public static int Pen_KnifeHeadPos = 9;         // 刀头位置
        public static int Pen_IVU = 10;
        /// <summary>
        /// Pen_StartPos, Pen_ChecksPikesPos and Pen_NonLocus share number 2 with Pen_Pole. All four
        /// draw in Color.Blue until the settings file gives them their own values.
        /// </summary>
        public static int Pen_StartPos = 2;
        public static int Pen_ChecksPikesPos = 2;
        public static int Pen_NonLocus = 2;
        public static int Pen_LineInSide = 3;
    }

    /// <summary>
    /// 画笔颜色参数文件
    /// </summary>
    public class ColorParaListFile
    {
        /// <summary>
        /// Built once, either by CreatPath or by the null checks in the Read and Write methods,
        /// then reused by every later call. It is always bound to Path, the INI file.
        /// </summary>
        private static IniFile inifile;
        /// <summary>
        /// The paths begin with a relative ".\" prefix, so they resolve against the process's
        /// current directory, not the executable's folder. If the working directory changes, a
        /// different file is read and written.
        /// </summary>
        private static string directory = string.Concat(".\\", Global.Directory_SysIni);
        private static string Path = string.Concat(".\\", Global.Directory_SysIni, "\\ColorPara.ini");
        /// <summary>
        /// Names the same folder as directory, so the INI and XML settings differ only in file
        /// name.
        /// </summary>
        private static string directory_xml = string.Concat(".\\", Global.Directory_SysIni);
        private static string Path_xml = string.Concat(".\\", Global.Directory_SysIni, "\\ColorPara.xml");

        public ColorParaListFile()
        { }

        /// <summary>
        /// Makes sure the folder and ColorPara.ini exist before the IniFile is built. On a first
        /// run, reads then see an empty file with no keys instead of a missing one.
        /// </summary>
        private static void CreatPath()
        {
            try
            {
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                if (!File.Exists(Path))
                {
                    FileStream stream = File.Create(Path);
                    // The stream from File.Create is closed at once, so the new file is not held
                    // open when IniFile later uses it.
                    stream.Close();
                }
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception ex)
            {
                // Failures are not rethrown. The message is stored for the alarm display, the
                // current info switches to the file-IO alarm and index 84 is recorded, and the
                // calling Read or Write then carries on. CreatPath_xml records the same 84, and
                // CutNameFile records 85.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 84;
            }
        }

        /// <summary>
        /// Only reports whether both the folder and ColorPara.ini exist, and creates nothing.
        /// Checking it before ReadFile shows whether ReadFile is about to create an empty file.
        /// </summary>
        public static bool IsFileExit()
        {
            if (!Directory.Exists(directory))
                return false;
            else if (!File.Exists(Path))
                return false;
            else
                return true;
        }

        public static void ReadFile()
        {
            CreatPath();
            // Checked again because CreatPath can fail before it builds inifile. In that case the
            // object is still created on the INI path here and the reads go ahead.
            if (inifile == null) inifile = new IniFile(Path);
            ColorPen.Pen_BackGroundColor = inifile.GetInt32("Color", "Pen_BackGroundColor", 1);
            // Each pen passes its current value as the fallback. For example, if ColorPara.ini
            // holds Pen_Pole=13, Pen_Pole becomes 13 and GetColor draws it purple.
            ColorPen.Pen_Pole = inifile.GetInt32("Color", "Pen_Pole", ColorPen.Pen_Pole);
            ColorPen.Pen_IVU = inifile.GetInt32("Color", "Pen_IVU", ColorPen.Pen_IVU);
            ColorPen.Pen_ResidualClothLine = inifile.GetInt32("Color", "Pen_ResidualClothLine", ColorPen.Pen_ResidualClothLine);
            ColorPen.Locus_Cutted = inifile.GetInt32("Color", "Locus_Cutted", 4);
            ColorPen.Locus_WillCut = inifile.GetInt32("Color", "Locus_WillCut", 3);
            ColorPen.Locus_Cutting = inifile.GetInt32("Color", "Locus_Cutting", ColorPen.Locus_Cutting);
            ColorPen.Pen_KnifeHeadPos = inifile.GetInt32("Color", "Pen_KnifeHeadPos", ColorPen.Pen_KnifeHeadPos);
            ColorPen.Pen_SerialNum_CurBed = inifile.GetInt32("Color", "Pen_SerialNum_CurBed", ColorPen.Pen_SerialNum_CurBed);
            ColorPen.Pen_SerialNum_NotCurBed = inifile.GetInt32("Color", "Pen_SerialNum_NotCurBed", ColorPen.Pen_SerialNum_NotCurBed);
            ColorPen.Locus_Cutting = inifile.GetInt32("Color", "Locus_Cutting", ColorPen.Locus_Cutting);
            ColorPen.Pen_StartPos = inifile.GetInt32("Color", "Pen_StartPos", ColorPen.Pen_StartPos);
            ColorPen.Pen_ChecksPikesPos = inifile.GetInt32("Color", "Pen_ChecksPikesPos", ColorPen.Pen_ChecksPikesPos);
            ColorPen.Pen_NonLocus = inifile.GetInt32("Color", "Pen_NonLocus", ColorPen.Pen_NonLocus);
            ColorPen.Pen_LineInSide = inifile.GetInt32("Color", "Pen_LineInSide", ColorPen.Pen_LineInSide);
        }

        /// <summary>
        /// Writes every ColorPen field under the Color section, one key per field. The key names
        /// are the same ones ReadFile looks up.
        /// </summary>
        public static void WriteFile()
        {
            CreatPath();
            if (inifile == null) inifile = new IniFile(Path);
            inifile.WriteValue("Color", "Pen_BackGroundColor", ColorPen.Pen_BackGroundColor);
            inifile.WriteValue("Color", "Pen_Pole", ColorPen.Pen_Pole);
            inifile.WriteValue("Color", "Pen_IVU", ColorPen.Pen_IVU);
            inifile.WriteValue("Color", "Pen_ResidualClothLine", ColorPen.Pen_ResidualClothLine);
            inifile.WriteValue("Color", "Locus_Cutted", ColorPen.Locus_Cutted);
            inifile.WriteValue("Color", "Locus_WillCut", ColorPen.Locus_WillCut);
            inifile.WriteValue("Color", "Locus_Cutting", ColorPen.Locus_Cutting);
            inifile.WriteValue("Color", "Pen_KnifeHeadPos", ColorPen.Pen_KnifeHeadPos);
            inifile.WriteValue("Color", "Pen_SerialNum_CurBed", ColorPen.Pen_SerialNum_CurBed);
            inifile.WriteValue("Color", "Pen_SerialNum_NotCurBed", ColorPen.Pen_SerialNum_NotCurBed);
            inifile.WriteValue("Color", "Locus_Cutting", ColorPen.Locus_Cutting);
            inifile.WriteValue("Color", "Pen_StartPos", ColorPen.Pen_StartPos);
            inifile.WriteValue("Color", "Pen_ChecksPikesPos", ColorPen.Pen_ChecksPikesPos);
            inifile.WriteValue("Color", "Pen_NonLocus", ColorPen.Pen_NonLocus);
            inifile.WriteValue("Color", "Pen_LineInSide", ColorPen.Pen_LineInSide);
        }

        /// <summary>
        /// Same check as IsFileExit but for ColorPara.xml. The INI and XML files are separate, and
        /// either can exist without the other.
        /// </summary>
        public static bool IsFileExit_xml()
        {
            if (!Directory.Exists(directory_xml))
                return false;
            else if (!File.Exists(Path_xml))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Creates the folder and an empty ColorPara.xml when they are missing, with the same alarm
        /// handling as CreatPath. Unlike CreatPath, it builds no IniFile.
        /// </summary>
        private static void CreatPath_xml()
        {
            try
            {
                if (!Directory.Exists(directory_xml))
                    Directory.CreateDirectory(directory_xml);
                if (!File.Exists(Path_xml))
                {
                    FileStream stream = File.Create(Path_xml);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 84;
            }
        }

        public static void ReadFile_xml()
        {
            CreatPath_xml();
            if (inifile == null) inifile = new IniFile(Path);
            // Each element under /Color that matches a case below gives its pen the element's Value.
            // Names with no case are ignored.
            XmlDocument doc = File_xml.OpenXML(Path_xml);
            // Only the /Color root is read. When SelNode gives null, no pen is touched and each
            // keeps its current value.
            XmlElement root = File_xml.SelNode(doc, "/Color");
            if (root != null)
            {
                XmlNodeList nodes = File_xml.GetAllChildNode(root);
                // Children are handled in document order, so if a name appears twice the later
                // element's value is the one kept. A pen with no matching element keeps its
                // current value, because no case runs for it.
                foreach (XmlNode node in nodes)
                {
                    switch (node.Name)
                    {
                        case "Pen_BackGroundColor":
                            ColorPen.Pen_BackGroundColor = File_xml.GetInt32(node, "Color", "Pen_BackGroundColor", 1);
                            break;
                        case "Pen_Pole":
                            ColorPen.Pen_Pole = File_xml.GetInt32(node, "Color", "Pen_Pole", 1);
                            break;
                        case "Pen_IVU":
                            ColorPen.Pen_IVU = File_xml.GetInt32(node, "Color", "Pen_IVU", 1);
                            break;
                        case "Pen_ResidualClothLine":
                            ColorPen.Pen_ResidualClothLine = File_xml.GetInt32(node, "Color", "Pen_ResidualClothLine", 1);
                            break;
                        case "Locus_Cutted":
                            // The fallback passed to File_xml.GetInt32 is 4 here and 3 for
                            // Locus_WillCut, which matches the INI fallbacks. Every other case
                            // passes 1.
                            ColorPen.Locus_Cutted = File_xml.GetInt32(node, "Color", "Locus_Cutted", 4);
                            break;
                        case "Locus_WillCut":
                            ColorPen.Locus_WillCut = File_xml.GetInt32(node, "Color", "Locus_WillCut", 3);
                            break;
                        case "Locus_Cutting":
                            ColorPen.Locus_Cutting = File_xml.GetInt32(node, "Color", "Locus_Cutting", 1);
                            break;
                        case "Pen_KnifeHeadPos":
                            ColorPen.Pen_KnifeHeadPos = File_xml.GetInt32(node, "Color", "Pen_KnifeHeadPos", 1);
                            break;
                        case "Pen_SerialNum_CurBed":
                            ColorPen.Pen_SerialNum_CurBed = File_xml.GetInt32(node, "Color", "Pen_SerialNum_CurBed", 1);
                            break;
                        case "Pen_SerialNum_NotCurBed":
                            ColorPen.Pen_SerialNum_NotCurBed = File_xml.GetInt32(node, "Color", "Pen_SerialNum_NotCurBed", 1);
                            break;
                        case "Pen_StartPos":
                            ColorPen.Pen_StartPos = File_xml.GetInt32(node, "Color", "Pen_StartPos", 1);
                            break;
                        case "Pen_ChecksPikesPos":
                            ColorPen.Pen_ChecksPikesPos = File_xml.GetInt32(node, "Color", "Pen_ChecksPikesPos", 1);
                            break;
                        case "Pen_NonLocus":
                            ColorPen.Pen_NonLocus = File_xml.GetInt32(node, "Color", "Pen_NonLocus", 1);
                            break;
                        case "Pen_LineInSide":
                            ColorPen.Pen_LineInSide = File_xml.GetInt32(node, "Color", "Pen_LineInSide", 1);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds ColorPara.xml from scratch. XmlTextWriter opened on a file name creates or
        /// overwrites that file, so anything not written below is lost. One Color element is
        /// written, with one child per pen, and the child names match the cases ReadFile_xml
        /// switches on.
        /// </summary>
        public static void WriteFile_xml()
        {
            CreatPath();
            XmlTextWriter writer = new XmlTextWriter(Path_xml, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartElement("Color");
            File_xml.WriteValue(writer, "Color", "Pen_BackGroundColor", ColorPen.Pen_BackGroundColor);
            File_xml.WriteValue(writer, "Color", "Pen_Pole", ColorPen.Pen_Pole);
            File_xml.WriteValue(writer, "Color", "Pen_IVU", ColorPen.Pen_IVU);
            File_xml.WriteValue(writer, "Color", "Pen_ResidualClothLine", ColorPen.Pen_ResidualClothLine);
            File_xml.WriteValue(writer, "Color", "Locus_Cutted", ColorPen.Locus_Cutted);
            File_xml.WriteValue(writer, "Color", "Locus_WillCut", ColorPen.Locus_WillCut);
            File_xml.WriteValue(writer, "Color", "Locus_Cutting", ColorPen.Locus_Cutting);
            File_xml.WriteValue(writer, "Color", "Pen_KnifeHeadPos", ColorPen.Pen_KnifeHeadPos);
            File_xml.WriteValue(writer, "Color", "Pen_SerialNum_CurBed", ColorPen.Pen_SerialNum_CurBed);
            File_xml.WriteValue(writer, "Color", "Pen_SerialNum_NotCurBed", ColorPen.Pen_SerialNum_NotCurBed);
            File_xml.WriteValue(writer, "Color", "Pen_StartPos", ColorPen.Pen_StartPos);
            File_xml.WriteValue(writer, "Color", "Pen_ChecksPikesPos", ColorPen.Pen_ChecksPikesPos);
            File_xml.WriteValue(writer, "Color", "Pen_NonLocus", ColorPen.Pen_NonLocus);
            File_xml.WriteValue(writer, "Color", "Pen_LineInSide", ColorPen.Pen_LineInSide);
            // The root must be closed before Flush and Close; otherwise the file ends without its
            // closing Color tag.
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
        }
    }

    /// <summary>
    /// 裁床名称
    /// </summary>
    public class CutNameList
    {
        public CutNameList()
        { }
        /// <summary>
        /// Empty until CutNameFile.ReadFile runs.
        /// </summary>
        public static string CutName = "";
    }

    /// <summary>
    /// 裁床名称参数文件
    /// </summary>
    public class CutNameFile
    {
        private static IniFile inifile;
        private static string directory = string.Concat(".\\", Global.Directory_SysIni);
        private static string Path = string.Concat(".\\", Global.Directory_SysIni, "\\CutName.ini");

        public CutNameFile()
        { }

        /// <summary>
        /// Same creation and alarm pattern as the color file's CreatPath, but it records index 85
        /// and uses CutName.ini.
        /// </summary>
        private static void CreatPath()
        {
            try
            {
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                if (!File.Exists(Path))
                {
                    FileStream stream = File.Create(Path);
                    stream.Close();
                }
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 85;
            }
        }

        /// <summary>
        /// True only when both the folder and CutName.ini exist, and nothing is created.
        /// </summary>
        public static bool IsFileExit()
        {
            if (!Directory.Exists(directory))
                return false;
            else if (!File.Exists(Path))
                return false;
            else
                return true;
        }

        public static void ReadFile()
        {
            CreatPath();
            if (inifile == null) inifile = new IniFile(Path);
            // The third argument is the fallback. With no CutName key in the CUTNAME section, as
            // in the empty file created on a first run, the name becomes "CutMachine-".
            CutNameList.CutName = inifile.GetString("CUTNAME", "CutName", "CutMachine-");
        }

        public static void WriteFile()
        {
            CreatPath();
            if (inifile == null) inifile = new IniFile(Path);
            // Saves whatever CutName currently holds. That is an empty string if ReadFile never
            // ran first.
            inifile.WriteValue("CUTNAME", "CutName", CutNameList.CutName);
        }
    }

    /// <summary>
    /// 工具栏显示参数文件
    /// </summary>
    public class ToolBarParaFile
    {
        /// <summary>
        /// Unlike the other two file classes, there is no CreatPath step and no error handling
        /// here. The folder and ToolBar.ini are not created, and the IniFile is built straight on
        /// Path.
        /// </summary>
        private static IniFile inifile;
        private static string Path = string.Concat(".\\", Global.Directory_SysIni, "\\ToolBar.ini");

        public ToolBarParaFile()
        { }

        /// <summary>
        /// Each flag is read from the ToolBarShow section with the third argument as the fallback.
        /// </summary>
        public static void ReadFile()
        {
            if (inifile == null) inifile = new IniFile(Path);
            // With no keys present, only the File and Msg toolbars default to shown, and the other
            // eight default to hidden.
            ToolBarShow.Tool_File = inifile.GetBool("ToolBarShow", "Tool_File", true);
            ToolBarShow.Tool_Cut = inifile.GetBool("ToolBarShow", "Tool_Cut", false);
            ToolBarShow.Tool_Msg = inifile.GetBool("ToolBarShow", "Tool_Msg", true);
            ToolBarShow.Tool_Show = inifile.GetBool("ToolBarShow", "Tool_Show", false);
            ToolBarShow.Tool_Func = inifile.GetBool("ToolBarShow", "Tool_Func", false);
            ToolBarShow.Tool_Check = inifile.GetBool("ToolBarShow", "Tool_Check", false);
            ToolBarShow.Tool_Para = inifile.GetBool("ToolBarShow", "Tool_Para", false);
            ToolBarShow.Tool_Tool = inifile.GetBool("ToolBarShow", "Tool_Tool", false);
            ToolBarShow.Tool_Window = inifile.GetBool("ToolBarShow", "Tool_Window", false);
            ToolBarShow.Tool_Help = inifile.GetBool("ToolBarShow", "Tool_Help", false);
        }

        public static void WriteFile()
        {
            // Writes all ten flags under ToolBarShow, using the same keys ReadFile reads.
            if (inifile == null) inifile = new IniFile(Path);
            inifile.WriteValue("ToolBarShow", "Tool_File", ToolBarShow.Tool_File);
            inifile.WriteValue("ToolBarShow", "Tool_Cut", ToolBarShow.Tool_Cut);
            inifile.WriteValue("ToolBarShow", "Tool_Msg", ToolBarShow.Tool_Msg);
            inifile.WriteValue("ToolBarShow", "Tool_Show", ToolBarShow.Tool_Show);
            inifile.WriteValue("ToolBarShow", "Tool_Func", ToolBarShow.Tool_Func);
            inifile.WriteValue("ToolBarShow", "Tool_Check", ToolBarShow.Tool_Check);
            inifile.WriteValue("ToolBarShow", "Tool_Para", ToolBarShow.Tool_Para);
            inifile.WriteValue("ToolBarShow", "Tool_Tool", ToolBarShow.Tool_Tool);
            inifile.WriteValue("ToolBarShow", "Tool_Window", ToolBarShow.Tool_Window);
            inifile.WriteValue("ToolBarShow", "Tool_Help", ToolBarShow.Tool_Help);
        }
    }
}
