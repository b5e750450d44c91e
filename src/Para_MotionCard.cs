/*
 * Holds nine PPU values, each raised to at least 1 by its setter, and eight IsHaveBianMaQi flags
 * as static state. It saves them in two independent formats under the Global.Directory_SysIni
 * folder. The INI route mirrors Para_Modbus_Vaccum: CreatPath prepares the folder, file and shared
 * IniFile, ReadFile/WriteFile point it at the default or a given path, and readfile/writefile move
 * every key of the Para_MotionCard section. The XML route uses File_xml with its own
 * CreatPath_xml, reads child elements of a Para_MotionCard root by name and rewrites the whole
 * file, covering only the PPU values.
 */
using System;
using System.Text;
using System.IO;

using System.Xml;

namespace CutControl
{
    /// <summary>
    /// 运动控制卡相关参数类
    /// </summary>
    public class Para_MotionCard
    {
        /// <summary>
        /// Same clamp as in Para_Modbus_Vaccum. The PPU setters below apply their own lower bound
        /// inline instead of calling it.
        /// </summary>
        public static void Getrange(ref double value, double min, double max)
        {
            if (value < min) value = min;
            if (value > max) value = max;
        }
        public static void Getrange(ref int value, int min, int max)
        {
            if (value < min) value = min;
            if (value > max) value = max;
        }

        /// <summary>
        /// These start as true, which is also readfile's default, so each flag reads true until a
        /// file sets it otherwise.
        /// </summary>
        public static bool XAXIS_IsHaveBianMaQi = true;
        public static bool YAXIS_IsHaveBianMaQi = true;
        public static bool ZAXIS_IsHaveBianMaQi = true;
        public static bool UAXIS_IsHaveBianMaQi = true;
        public static bool AAXIS_IsHaveBianMaQi = true;
        public static bool BAXIS_IsHaveBianMaQi = true;
        public static bool CAXIS_IsHaveBianMaQi = true;
        public static bool DAXIS_IsHaveBianMaQi = true;

        /// <summary>
        ///======================================================       
        /// 以下是同时，为了导出和导入写的局部变量
        ///======================================================
        /// </summary>
        /// 

        private static string directory = ".\\" + Global.Directory_SysIni;
        /// <summary>
        /// Separate file from ModbusPara.ini in the same folder, relative to the working directory.
        /// CreatPath only ever creates this default file.
        /// </summary>
        private static string Path = ".\\" + Global.Directory_SysIni + "\\Para_MotionCard.ini";

        public static string Name_ppu_X = "X_PPU";
        private static double ppu_X = 0;
        /// <summary>
        /// The backing fields start at 0, but every set raises values below 1 to 1, with no upper
        /// limit. For example, 0.5 becomes 1 and 2500 is kept, so after readfile each PPU is at
        /// least 1.
        /// </summary>
        public static double PPU_X
        {
            get
            {
                return ppu_X;
            }
            set
            {
                ppu_X = value < 1 ? 1 : value;
            }
        }

        public static string Name_ppu_Y = "Y_PPU";
        private static double ppu_Y = 0;
        public static double PPU_Y
        {
            get
            {
                return ppu_Y;
            }
            set
            {
                ppu_Y = value < 1 ? 1 : value;
            }
        }
        public static string Name_ppu_Z = "Z_PPU";
        private static double ppu_Z = 0;
        public static double PPU_Z
        {
            get
            {
                return ppu_Z;
            }
            set
            {
                ppu_Z = value < 1 ? 1 : value;
            }
        }
        public static string Name_ppu_U = "U_PPU";
        private static double ppu_U = 0;
        public static double PPU_U
        {
            get
            {
                return ppu_U;
            }
            set
            {
                ppu_U = value < 1 ? 1 : value;
            }
        }
        public static string Name_ppu_A = "A_PPU";
        private static double ppu_A = 0;
        public static double PPU_A
        {
            get
            {
                return ppu_A;
            }
            set
            {
                ppu_A = value < 1 ? 1 : value;
            }
        }
        public static string Name_ppu_B = "B_PPU";
        private static double ppu_B = 0;
        public static double PPU_B
        {
            get
            {
                return ppu_B;
            }
            set
            {
                ppu_B = value < 1 ? 1 : value;
            }
        }
        public static string Name_ppu_C = "C_PPU";
        private static double ppu_C = 0;
        public static double PPU_C
        {
            get
            {
                return ppu_C;
            }
            set
            {
                ppu_C = value < 1 ? 1 : value;
            }
        }
        /// <summary>
        /// The INI and XML keys are written as literals in readfile, writefile and the XML methods,
        /// so these Name_ strings do not decide any key.
        /// </summary>
        public static string Name_ppu_D = "D_PPU";
        private static double ppu_CBelt = 0;
        public static double PPU_CBelt
        {
            get
            {
                return ppu_CBelt;
            }
            set
            {
                ppu_CBelt = value < 1 ? 1 : value;
            }
        }

        /// <summary>
        /// Same lower bound of 1. Like PPU_U and PPU_CBelt, its default on load is 1600.
        /// </summary>
        private static double ppu_D = 0;
        public static double PPU_D
        {
            get
            {
                return ppu_D;
            }
            set
            {
                ppu_D = value < 1 ? 1 : value;
            }
        }

        /// <summary>
        /// As in the Modbus class, this single instance is shared. The path overloads redirect
        /// it, and the plain overloads point it back at the default file.
        /// </summary>
        private static IniFile inifile = null;
        /// <summary>
        /// 检查文件路径是否存在，如果没有创建新的文件
        /// </summary>
        private static void CreatPath()
        {
            // Same sequence as CreatPath in Para_Modbus_Vaccum, but for Para_MotionCard.ini.
            // Failures set the same alarm fields with FIleIOErrorIndex 81 instead of throwing.
            try
            {
                if (!Directory.Exists(directory))
                {
                    //不存在则创建它这个文件夹。
                    Directory.CreateDirectory(directory);
                }

                if (!File.Exists(Path))
                {
                    FileStream fs = File.Create(Path);
                    fs.Close();
                }

                // Built here with the default path only when missing. ReadFile and WriteFile
                // create it themselves if this try block failed earlier.
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 81;
            }
        }
        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        public static bool IsFileExit()
        {
            // A pure check with no side effects. It returns false when the folder or
            // Para_MotionCard.ini is absent.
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
        /// <summary>
        /// 读取系统设置文件
        /// </summary>
        public static void ReadFile()
        {
            // Setting Path each time stops an earlier ReadFile(path) or WriteFile(path) from
            // redirecting this plain read.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(Path);
            else
                inifile.Path = Path;
            readfile();
        }
        /// <summary>
        /// 读取系统设置文件
        /// </summary>
        /// <param name="path">系统设置文件路径</param>
        public static void ReadFile(string path)
        {
            // The default file is still created if missing, but the keys come from path. Any key
            // absent there falls back to the defaults given in readfile.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(path);
            else
                inifile.Path = path;

            readfile();
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        private static void readfile()
        {
            // Missing keys get 100, or 1600 for PPU_U, PPU_D and PPU_CBelt. Any value under 1,
            // such as 0, is raised to 1 by the setter.
            PPU_X = inifile.GetDouble("Para_MotionCard", "PPU_X", 100);
            PPU_Y = inifile.GetDouble("Para_MotionCard", "PPU_Y", 100);
            PPU_Z = inifile.GetDouble("Para_MotionCard", "PPU_Z", 100);
            PPU_U = inifile.GetDouble("Para_MotionCard", "PPU_U", 1600);
            PPU_A = inifile.GetDouble("Para_MotionCard", "PPU_A", 100);
            PPU_B = inifile.GetDouble("Para_MotionCard", "PPU_B", 100);
            PPU_C = inifile.GetDouble("Para_MotionCard", "PPU_C", 100);
            PPU_D = inifile.GetDouble("Para_MotionCard", "PPU_D", 1600);
            PPU_CBelt = inifile.GetDouble("Para_MotionCard", "PPU_CBelt", 1600);

            // The default passed for an absent key is true, matching the fields' initial values.
            XAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "XAXIS_IsHaveBianMaQi", true);
            YAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "YAXIS_IsHaveBianMaQi", true);
            ZAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "ZAXIS_IsHaveBianMaQi", true);
            UAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "UAXIS_IsHaveBianMaQi", true);
            AAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "AAXIS_IsHaveBianMaQi", true);
            BAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "BAXIS_IsHaveBianMaQi", true);
            CAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "CAXIS_IsHaveBianMaQi", true);
            DAXIS_IsHaveBianMaQi = inifile.GetBool("Para_MotionCard", "DAXIS_IsHaveBianMaQi", true);
        }

        /// <summary>
        /// 写系统设置文件
        /// </summary>
        public static void WriteFile()
        {
            // Writes to the default file after resetting the shared instance's Path, so an earlier
            // export target is not written again.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(Path);
            else
                inifile.Path = Path;
            writefile();
        }
        /// <summary>
        /// 写系统设置文件
        /// </summary>
        /// <param name="path">系统设置文件路径</param>
        public static void WriteFile(string path)
        {
            // Export variant with the same section and keys as the default file, so ReadFile(path)
            // loads the result back.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(path);
            else
                inifile.Path = path;
            writefile();
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        private static void writefile()
        {
            // Writes the backing fields directly. They hold the same values as the properties,
            // because only the initialisers and setters assign them.
            inifile.WriteValue("Para_MotionCard", "PPU_X", ppu_X);
            inifile.WriteValue("Para_MotionCard", "PPU_Y", ppu_Y);
            inifile.WriteValue("Para_MotionCard", "PPU_Z", ppu_Z);
            inifile.WriteValue("Para_MotionCard", "PPU_U", ppu_U);
            inifile.WriteValue("Para_MotionCard", "PPU_A", ppu_A);
            inifile.WriteValue("Para_MotionCard", "PPU_B", ppu_B);
            inifile.WriteValue("Para_MotionCard", "PPU_C", ppu_C);
            inifile.WriteValue("Para_MotionCard", "PPU_D", ppu_D);
            inifile.WriteValue("Para_MotionCard", "PPU_CBelt", ppu_CBelt);

            // The flags are saved only to the INI file. The XML methods below neither read nor
            // write them.
            inifile.WriteValue("Para_MotionCard", "XAXIS_IsHaveBianMaQi", XAXIS_IsHaveBianMaQi);
            inifile.WriteValue("Para_MotionCard", "YAXIS_IsHaveBianMaQi", YAXIS_IsHaveBianMaQi);
            inifile.WriteValue("Para_MotionCard", "ZAXIS_IsHaveBianMaQi", ZAXIS_IsHaveBianMaQi);
            inifile.WriteValue("Para_MotionCard", "UAXIS_IsHaveBianMaQi", UAXIS_IsHaveBianMaQi);
            inifile.WriteValue("Para_MotionCard", "AAXIS_IsHaveBianMaQi", AAXIS_IsHaveBianMaQi);
            inifile.WriteValue("Para_MotionCard", "BAXIS_IsHaveBianMaQi", BAXIS_IsHaveBianMaQi);
            inifile.WriteValue("Para_MotionCard", "CAXIS_IsHaveBianMaQi", CAXIS_IsHaveBianMaQi);
            inifile.WriteValue("Para_MotionCard", "DAXIS_IsHaveBianMaQi", DAXIS_IsHaveBianMaQi);
        }

        ///==================================================================
        /// 下面用于XML的保存方式
        ///==================================================================
        private static string directory_xml = ".\\" + Global.Directory_SysIni;
        /// <summary>
        /// Sits next to Para_MotionCard.ini. The XML and INI files have separate read and write
        /// methods, and neither updates the other.
        /// </summary>
        private static string Path_xml = ".\\" + Global.Directory_SysIni + "\\Para_MotionCard.xml";


        /// <summary>
        /// 检查文件路径是否存在，如果没有创建新的文件
        /// </summary>
        private static void CreatPath_xml()
        {
            // Unlike CreatPath, this builds no reader object, since each XML call opens or writes
            // the file anew. Errors set the same alarm fields with index 81.
            try
            {
                if (!Directory.Exists(directory_xml))
                {
                    //不存在则创建它这个文件夹。
                    Directory.CreateDirectory(directory_xml);
                }

                if (!File.Exists(Path_xml))
                {
                    FileStream fs = File.Create(Path_xml);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 81;
            }
        }
        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        public static bool IsFileExit_xml()
        {
            // Check only: false when the folder or Para_MotionCard.xml is missing.
            if (!Directory.Exists(directory_xml))
            {
                return false;
            }
            if (!File.Exists(Path_xml))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 读取系统设置文件
        /// </summary>
        public static void ReadFile_xml()
        {
            // CreatPath_xml may leave a newly created empty file here, which is then passed to
            // File_xml.OpenXML as is.
            CreatPath_xml();

            XmlDocument xml = File_xml.OpenXML(Path_xml);
            readfile_xml(xml);
        }
        /// <summary>
        /// 读取系统设置文件
        /// </summary>
        /// <param name="path">系统设置文件路径</param>
        public static void ReadFile_xml(string path)
        {
            // Reads from path, while CreatPath_xml still prepares only the default XML file.
            CreatPath_xml();

            XmlDocument xml = File_xml.OpenXML(path);
            readfile_xml(xml);
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        private static void readfile_xml(XmlDocument xml)
        {
            // Without a Para_MotionCard root nothing is assigned, so every PPU keeps its current
            // value rather than taking a default.
            XmlElement root = File_xml.SelNode(xml, "/Para_MotionCard");
            if (root != null)
            {
                XmlNodeList nodeL = File_xml.GetAllChildNode(root);

                // Each child is matched by element name. Unknown names are skipped, and a repeated
                // name lets the later element win. A missing element leaves its PPU unchanged,
                // unlike the INI read, which falls back to defaults.
                foreach (XmlNode node in nodeL)
                {
                    switch (node.Name)
                    {
                        case "PPU_X":
                            // The last argument is the fallback handed to File_xml.GetDouble. The
                            // result then passes the setter's lower bound of 1.
                            PPU_X = File_xml.GetDouble(node, "Para_MotionCard", "Value", 100);
                            break;
                        case "PPU_Y":
                            PPU_Y = File_xml.GetDouble(node, "Para_MotionCard", "Value", 100);
                            break;
                        case "PPU_Z":
                            PPU_Z = File_xml.GetDouble(node, "Para_MotionCard", "Value", 100);
                            break;
                        case "PPU_U":
                            PPU_U = File_xml.GetDouble(node, "Para_MotionCard", "Value", 1600);
                            break;
                        case "PPU_A":
                            PPU_A = File_xml.GetDouble(node, "Para_MotionCard", "Value", 100);
                            break;
                        case "PPU_B":
                            PPU_B = File_xml.GetDouble(node, "Para_MotionCard", "Value", 100);
                            break;
                        case "PPU_C":
                            PPU_C = File_xml.GetDouble(node, "Para_MotionCard", "Value", 100);
                            break;
                        case "PPU_D":
                            PPU_D = File_xml.GetDouble(node, "Para_MotionCard", "Value", 1600);
                            break;
                        case "PPU_CBelt":
                            PPU_CBelt = File_xml.GetDouble(node, "Para_MotionCard", "Value", 1600);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 写系统设置文件
        /// </summary>
        public static void WriteFile_xml()
        {
            CreatPath_xml();
            // Always writes a complete file. CreatPath_xml touches only the default folder and
            // file.
            writefile_xml(Path_xml);
        }
        /// <summary>
        /// 写系统设置文件
        /// </summary>
        /// <param name="path">系统设置文件路径</param>
        public static void WriteFile_xml(string path)
        {
            CreatPath_xml();
            // Export variant. The output at path has the same root and element names, so
            // ReadFile_xml(path) reads it back.
            writefile_xml(path);
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        private static void writefile_xml(string path)
        {
            // XmlTextWriter creates or overwrites the file at path, so its old content is replaced
            // by exactly the elements written below.
            XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented; //按树形结构并缩进格式存放节点。

            // There is no WriteStartDocument call, so the output starts with this root element and
            // carries no XML declaration. readfile_xml looks for this same root name.
            writer.WriteStartElement("Para_MotionCard");
            // Only the nine PPU backing fields go into the XML file, each under an element named
            // like its INI key.
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_X", ppu_X);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_Y", ppu_Y);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_Z", ppu_Z);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_U", ppu_U);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_A", ppu_A);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_B", ppu_B);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_C", ppu_C);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_D", ppu_D);
            File_xml.WriteValue(writer, "Para_MotionCard", "PPU_CBelt", ppu_CBelt);
            writer.WriteEndElement();

            // Flush and Close run after WriteEndElement so the root is closed and the buffered
            // text reaches the file.
            writer.Flush();
            writer.Close();
        }
    }
}
