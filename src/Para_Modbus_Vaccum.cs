/*
 * Keeps serial-port settings and a set of address/value pairs as static properties, each with
 * public display text, MinV_, MaxV_, Unit_ and RowIndex_ fields, and a setter that clamps through
 * Getrange to the current MinV_/MaxV_. The values are saved in the ModbusPara section of
 * ModbusPara.ini under the Global.Directory_SysIni folder. ReadFile and WriteFile first call
 * CreatPath, which makes the folder, an empty file and the shared IniFile instance if missing.
 * They then point that instance at the default or a given path and run readfile or writefile.
 * Because readfile assigns through the setters, out-of-range file values are clamped as they load.
 */
using System;
using System.IO;

namespace CutControl
{
    /// <summary>
    /// 真空泵相关参数类
    /// </summary>
    public class Para_Modbus_Vaccum
    {
        /// <summary>
        /// Clamps value in place. A value below min becomes min, then a value above max becomes
        /// max. If min exceeds max the second test wins: value 5, min 10, max 3 gives 3. Each
        /// setter passes its own MinV_/MaxV_ fields as they are at the moment of the set.
        /// </summary>
        public static void Getrange(ref double value, double min, double max)
        {
            if (value < min) value = min;
            if (value > max) value = max;
        }
        /// <summary>
        /// Int overload used by most settings. For example, a baud rate of 200000 with limits 110
        /// and 115200 is stored as 115200.
        /// </summary>
        public static void Getrange(ref int value, int min, int max)
        {
            if (value < min) value = min;
            if (value > max) value = max;
        }
        /// <summary>
        /// Ushort overload for the address settings. Their limits are 0 and 65535, the whole ushort
        /// range, so with those limits no address is ever changed. It only clamps if a caller
        /// narrows the MinV_/MaxV_ fields.
        /// </summary>
        public static void Getrange(ref ushort value, ushort min, ushort max)
        {
            if (value < min) value = min;
            if (value > max) value = max;
        }
        /// <summary>
        /// The limit fields are public and mutable. Changing them affects only later sets, not
        /// values already stored. All RowIndex_ fields start at 0.
        /// </summary>
        public static string Name_Com_Index = "串口号";
        public static int MinV_Com_Index = 0;
        public static int MaxV_Com_Index = 100;
        public static string Unit_Com_Index = "";
        public static int RowIndex_Com_Index = 0;
        private static int com_Index = 0;
        public static int Com_Index
        {
            get
            {
                return com_Index;
            }
            set
            {
                // value is the setter's own parameter, so Getrange can clamp it by ref before it
                // is stored. For example, 150 is stored as 100.
                Getrange(ref value, MinV_Com_Index, MaxV_Com_Index);
                com_Index = value;
            }
        }

        public static string Name_Com_BaudRate = "波特率";
        public static int MinV_Com_BaudRate = 110;
        public static int MaxV_Com_BaudRate = 115200;
        public static string Unit_Com_BaudRate = "";
        public static int RowIndex_Com_BaudRate = 0;
        /// <summary>
        /// Starts at 0, below MinV_Com_BaudRate, because field initialisers skip the setter. The
        /// clamp only applies once readfile or a caller assigns Com_BaudRate.
        /// </summary>
        private static int com_BaudRate = 0;
        public static int Com_BaudRate
        {
            get
            {
                return com_BaudRate;
            }
            set
            {
                Getrange(ref value, MinV_Com_BaudRate, MaxV_Com_BaudRate);
                com_BaudRate = value;
            }
        }

        public static string Name_Com_DataBits = "数据位";
        /// <summary>
        /// Range 6 to 8, and readfile defaults to 8. A file value of 5 is stored as 6, and 9 is
        /// stored as 8.
        /// </summary>
        public static int MinV_Com_DataBits = 6;
        public static int MaxV_Com_DataBits = 8;
        public static string Unit_Com_DataBits = "";
        public static int RowIndex_Com_DataBits = 0;
        private static int com_DataBits = 0;
        public static int Com_DataBits
        {
            get
            {
                return com_DataBits;
            }
            set
            {
                Getrange(ref value, MinV_Com_DataBits, MaxV_Com_DataBits);
                com_DataBits = value;
            }
        }

        public static string Name_Com_StopBits = "停止位";
        /// <summary>
        /// Range 1 to 2, and readfile uses 1 when the key is missing. A 0 read from the file is
        /// raised to 1.
        /// </summary>
        public static int MinV_Com_StopBits = 1;
        public static int MaxV_Com_StopBits = 2;
        public static string Unit_Com_StopBits = "";
        public static int RowIndex_Com_StopBits = 0;
        private static int com_StopBits = 0;
        public static int Com_StopBits
        {
            get
            {
                return com_StopBits;
            }
            set
            {
                Getrange(ref value, MinV_Com_StopBits, MaxV_Com_StopBits);
                com_StopBits = value;
            }
        }

        public static string Name_Com_CRC = "校验方式";
        /// <summary>
        /// Stored as an integer from 0 to 2, and readfile defaults it to 1. An out-of-range number
        /// such as 3 becomes 2.
        /// </summary>
        public static int MinV_Com_CRC = 0;
        public static int MaxV_Com_CRC = 2;
        public static string Unit_Com_CRC = "";
        public static int RowIndex_Com_CRC = 0;
        private static int com_CRC = 0;
        public static int Com_CRC
        {
            get
            {
                return com_CRC;
            }
            set
            {
                Getrange(ref value, MinV_Com_CRC, MaxV_Com_CRC);
                com_CRC = value;
            }
        }

        public static string Name_WR_Start_Addr = "启动-基地址";
        /// <summary>
        /// The address limits span 0 to 65535, so the clamp leaves every ushort as it is. Range
        /// loss can only happen earlier, in readfile's cast.
        /// </summary>
        public static ushort MinV_WR_Start_Addr =0;
        public static ushort MaxV_WR_Start_Addr = 65535;
        public static string Unit_WR_Start_Addr = "";
        public static int RowIndex_WR_Start_Addr = 0;
        private static ushort wr_Start_Addr = 0;
        public static ushort WR_Start_Addr
        {
            get
            {
                return wr_Start_Addr;
            }
            set
            {
                Getrange(ref value, MinV_WR_Start_Addr, MaxV_WR_Start_Addr);
                wr_Start_Addr = value;
            }
        }

        public static string Name_WR_Start_Value = "启动-参数";
        /// <summary>
        /// The value limits are 0 to 10000, while readfile's default is 1. A -5 in the file loads
        /// as 0.
        /// </summary>
        public static int MinV_WR_Start_Value = 0;
        public static int MaxV_WR_Start_Value = 10000;
        public static string Unit_WR_Start_Value = "";
        public static int RowIndex_WR_Start_Value = 0;
        private static int wr_Start_Value = 0;
        public static int WR_Start_Value
        {
            get
            {
                return wr_Start_Value;
            }
            set
            {
                Getrange(ref value, MinV_WR_Start_Value, MaxV_WR_Start_Value);
                wr_Start_Value = value;
            }
        }

        public static string Name_WR_Stop_Addr = "停止-基地址";
        /// <summary>
        /// Same address pattern as WR_Start_Addr: full ushort range, default 1 on load.
        /// </summary>
        public static ushort MinV_WR_Stop_Addr = 0;
        public static ushort MaxV_WR_Stop_Addr = 65535;
        public static string Unit_WR_Stop_Addr = "";
        public static int RowIndex_WR_Stop_Addr = 0;
        private static ushort wr_Stop_Addr = 0;
        public static ushort WR_Stop_Addr
        {
            get
            {
                return wr_Stop_Addr;
            }
            set
            {
                Getrange(ref value, MinV_WR_Stop_Addr, MaxV_WR_Stop_Addr);
                wr_Stop_Addr = value;
            }
        }

        public static string Name_WR_Stop_Value = "停止-参数";
        /// <summary>
        /// Same 0 to 10000 limits as the start value, so 12000 in the file loads as 10000.
        /// </summary>
        public static int MinV_WR_Stop_Value = 0;
        public static int MaxV_WR_Stop_Value = 10000;
        public static string Unit_WR_Stop_Value = "";
        public static int RowIndex_WR_Stop_Value = 0;
        private static int wr_Stop_Value = 0;
        public static int WR_Stop_Value
        {
            get
            {
                return wr_Stop_Value;
            }
            set
            {
                Getrange(ref value, MinV_WR_Stop_Value, MaxV_WR_Stop_Value);
                wr_Stop_Value = value;
            }
        }

        public static string Name_WR_SetBaudRate_Addr = "设置运行频率-基地址";
        /// <summary>
        /// Address for the frequency write, with the full ushort range like every *_Addr setting
        /// here.
        /// </summary>
        public static ushort MinV_WR_SetBaudRate_Addr = 0;
        public static ushort MaxV_WR_SetBaudRate_Addr = 65535;
        public static string Unit_WR_SetBaudRate_Addr = "";
        public static int RowIndex_WR_SetBaudRate_Addr = 0;
        private static ushort wr_SetBaudRate_Addr = 0;
        public static ushort WR_SetBaudRate_Addr
        {
            get
            {
                return wr_SetBaudRate_Addr;
            }
            set
            {
                Getrange(ref value, MinV_WR_SetBaudRate_Addr, MaxV_WR_SetBaudRate_Addr);
                wr_SetBaudRate_Addr = value;
            }
        }

        public static string Name_WR_SetBaudRate_Value = "设置运行频率-参数";
        /// <summary>
        /// The upper limit is 100000, ten times that of the other _Value settings. So 50000 is kept
        /// here, while the same number in WR_Start_Value would become 10000.
        /// </summary>
        public static int MinV_WR_SetBaudRate_Value = 0;
        public static int MaxV_WR_SetBaudRate_Value = 100000;
        public static string Unit_WR_SetBaudRate_Value = "";
        public static int RowIndex_WR_SetBaudRate_Value = 0;
        private static int wr_SetBaudRate_Value = 0;
        public static int WR_SetBaudRate_Value
        {
            get
            {
                return wr_SetBaudRate_Value;
            }
            set
            {
                Getrange(ref value, MinV_WR_SetBaudRate_Value, MaxV_WR_SetBaudRate_Value);
                wr_SetBaudRate_Value = value;
            }
        }

        public static string Name_WR_Reset_Addr = "报警复位-基地址";
        /// <summary>
        /// Default 1 on load, clamped to the full ushort range.
        /// </summary>
        public static ushort MinV_WR_Reset_Addr = 0;
        public static ushort MaxV_WR_Reset_Addr = 65535;
        public static string Unit_WR_Reset_Addr = "";
        public static int RowIndex_WR_Reset_Addr = 0;
        private static ushort wr_Reset_Addr = 0;
        public static ushort WR_Reset_Addr
        {
            get
            {
                return wr_Reset_Addr;
            }
            set
            {
                Getrange(ref value, MinV_WR_Reset_Addr, MaxV_WR_Reset_Addr);
                wr_Reset_Addr = value;
            }
        }

        public static string Name_WR_Reset_Value = "报警复位-参数";
        /// <summary>
        /// The limits are 0 to 10000, like the start and stop values.
        /// </summary>
        public static int MinV_WR_Reset_Value = 0;
        public static int MaxV_WR_Reset_Value = 10000;
        public static string Unit_WR_Reset_Value = "";
        public static int RowIndex_WR_Reset_Value = 0;
        private static int wr_Reset_Value = 0;
        public static int WR_Reset_Value
        {
            get
            {
                return wr_Reset_Value;
            }
            set
            {
                Getrange(ref value, MinV_WR_Reset_Value, MaxV_WR_Reset_Value);
                wr_Reset_Value = value;
            }
        }

        public static string Name_RD_BaudRate_Addr = "运行频率-基地址";
        /// <summary>
        /// Read-side counterpart of WR_SetBaudRate_Addr, kept as a separate key so the two
        /// addresses can differ.
        /// </summary>
        public static ushort MinV_RD_BaudRate_Addr = 0;
        public static ushort MaxV_RD_BaudRate_Addr = 65535;
        public static string Unit_RD_BaudRate_Addr = "";
        public static int RowIndex_RD_BaudRate_Addr = 0;
        private static ushort rd_BaudRate_Addr = 0;
        public static ushort RD_BaudRate_Addr
        {
            get
            {
                return rd_BaudRate_Addr;
            }
            set
            {
                Getrange(ref value, MinV_RD_BaudRate_Addr, MaxV_RD_BaudRate_Addr);
                rd_BaudRate_Addr = value;
            }
        }

        public static string Name_RD_BaudRate_Value = "运行频率-参数";
        /// <summary>
        /// Shares the 100000 upper limit with WR_SetBaudRate_Value rather than the 10000 of the
        /// other _Value settings.
        /// </summary>
        public static int MinV_RD_BaudRate_Value = 0;
        public static int MaxV_RD_BaudRate_Value = 100000;
        public static string Unit_RD_BaudRate_Value = "";
        public static int RowIndex_RD_BaudRate_Value = 0;
        private static int rd_BaudRate_Value = 0;
        public static int RD_BaudRate_Value
        {
            get
            {
                return rd_BaudRate_Value;
            }
            set
            {
                Getrange(ref value, MinV_RD_BaudRate_Value, MaxV_RD_BaudRate_Value);
                rd_BaudRate_Value = value;
            }
        }

        public static string Name_RD_Status_Addr = "状态-基地址";
        /// <summary>
        /// Address of the status read. The full ushort range applies, and the load default is 1.
        /// </summary>
        public static ushort MinV_RD_Status_Addr = 0;
        public static ushort MaxV_RD_Status_Addr = 65535;
        public static string Unit_RD_Status_Addr = "";
        public static int RowIndex_RD_Status_Addr = 0;
        private static ushort rd_Status_Addr = 0;
        public static ushort RD_Status_Addr
        {
            get
            {
                return rd_Status_Addr;
            }
            set
            {
                Getrange(ref value, MinV_RD_Status_Addr, MaxV_RD_Status_Addr);
                rd_Status_Addr = value;
            }
        }

        public static string Name_RD_Status_Value = "状态-参数";
        /// <summary>
        /// Limits 0 to 10000, and the load default is 1.
        /// </summary>
        public static int MinV_RD_Status_Value = 0;
        public static int MaxV_RD_Status_Value = 10000;
        public static string Unit_RD_Status_Value = "";
        public static int RowIndex_RD_Status_Value = 0;
        private static int rd_Status_Value = 0;
        public static int RD_Status_Value
        {
            get
            {
                return rd_Status_Value;
            }
            set
            {
                Getrange(ref value, MinV_RD_Status_Value, MaxV_RD_Status_Value);
                rd_Status_Value = value;
            }
        }

        public static string Name_Scale_SetFre_GetFre = "频率比例（设定/获取）";
        /// <summary>
        /// Double setting with limits 0.1 to 10000. A 0 from the file becomes 0.1. The backing
        /// field is 0 only before the first set.
        /// </summary>
        public static double MinV_Scale_SetFre_GetFre = 0.1;
        public static double MaxV_Scale_SetFre_GetFre = 10000;
        public static string Unit_Scale_SetFre_GetFre = "";
        public static int RowIndex_Scale_SetFre_GetFre = 0;
        private static double scale_SetFre_GetFre = 0;
        public static double Scale_SetFre_GetFre
        {
            get
            {
                return scale_SetFre_GetFre;
            }
            set
            {
                Getrange(ref value, MinV_Scale_SetFre_GetFre, MaxV_Scale_SetFre_GetFre);
                scale_SetFre_GetFre = value;
            }
        }

        public static string Name_StatusRunValue = "真空泵运行时的数值";
        /// <summary>
        /// Upper limit 1000000, the widest of the int settings in this class. The load default is
        /// 1.
        /// </summary>
        public static int MinV_StatusRunValue = 0;
        public static int MaxV_StatusRunValue = 1000000;
        public static string Unit_StatusRunValue = "";
        public static int RowIndex_StatusRunValue = 0;
        private static int statusRunValue = 0;
        public static int StatusRunValue
        {
            get
            {
                return statusRunValue;
            }
            set
            {
                Getrange(ref value, MinV_StatusRunValue, MaxV_StatusRunValue);
                statusRunValue = value;
            }
        }
        public static string Name_RD_Msg_Addr = "错误信息-基地址";
        /// <summary>
        /// Message address setting, read and written alongside the status keys. Its key name equals
        /// the property name.
        /// </summary>
        public static ushort MinV_RD_Msg_Addr = 0;
        public static ushort MaxV_RD_Msg_Addr = 65535;
        public static string Unit_RD_Msg_Addr = "";
        public static int RowIndex_RD_Msg_Addr = 0;
        private static ushort rd_Msg_Addr = 0;
        public static ushort RD_Msg_Addr
        {
            get
            {
                return rd_Msg_Addr;
            }
            set
            {
                Getrange(ref value, MinV_RD_Msg_Addr, MaxV_RD_Msg_Addr);
                rd_Msg_Addr = value;
            }
        }
        public static string Name_RD_Msg_Value = "错误信息-参数";
        /// <summary>
        /// Limits 0 to 10000. It is loaded and saved under the key RD_Msg_Value.
        /// </summary>
        public static int MinV_RD_Msg_Value = 0;
        public static int MaxV_RD_Msg_Value = 10000;
        public static string Unit_RD_Msg_Value = "";
        public static int RowIndex_RD_Msg_Value = 0;
        private static int rd_Msg_Value = 0;
        public static int RD_Msg_Value
        {
            get
            {
                return rd_Msg_Value;
            }
            set
            {
                Getrange(ref value, MinV_RD_Msg_Value, MaxV_RD_Msg_Value);
                rd_Msg_Value = value;
            }
        }

        /// <summary>
        ///======================================================       
        /// 以下是同时，为了导出和导入写的局部变量
        ///======================================================
        /// </summary>
        /// 

        private static string directory = ".\\" + Global.Directory_SysIni;
        /// <summary>
        /// Relative to the process working directory. Inside this class the name Path means this
        /// string, hiding System.IO.Path.
        /// </summary>
        private static string Path = ".\\" + Global.Directory_SysIni + "\\ModbusPara.ini";
        /// <summary>
        /// Single INI section name that every key of this class is read from and written to.
        /// </summary>
        private static string ModbusPara = "ModbusPara";
        /// <summary>
        /// One IniFile instance is shared by every read and write. ReadFile(path) and
        /// WriteFile(path) change its Path, and ReadFile() and WriteFile() set it back to the default path.
        /// </summary>
        private static IniFile inifile = null;
        /// <summary>
        /// 检查文件路径是否存在，如果没有创建新的文件
        /// </summary>
        private static void CreatPath()
        {
            // Each step runs only when its target is missing. So calling this before every read or
            // write leaves an existing file and instance untouched.
            try
            {
                if (!Directory.Exists(directory))
                {
                    //不存在则创建它这个文件夹。
                    Directory.CreateDirectory(directory);
                }

                if (!File.Exists(Path))
                {
                    // File.Create returns an open stream, which is closed at once. The file stays
                    // empty, so every key then falls back to the defaults in readfile.
                    FileStream fs = File.Create(Path);
                    fs.Close();
                }

                // Built here only with the default Path. If an earlier step throws, inifile stays
                // null, and the caller's null check constructs it instead.
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown. The message goes into ErrorInfo, Global.curInfo is set
                // to the file-IO alarm, and CutCtrl.FIleIOErrorIndex is set to 80. The caller then
                // goes on to read or write.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 80;
            }
        }
        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        public static bool IsFileExit()
        {
            // Only checks and never creates. It returns false when either the folder or
            // ModbusPara.ini is missing, so it can be asked before ReadFile, which would create an
            // empty file.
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
            // CreatPath runs first so the default folder, file and instance exist. The Path
            // assignment then points the instance back at the default file before reading.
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
            // CreatPath still prepares the default ModbusPara.ini even though the keys are read
            // from path. Neither path's folder nor path's file is created here.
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
            // Every assignment goes through a clamping setter. Both the file value and the default
            // given as the last argument for an absent key are forced into range. For example,
            // BaudRate=200000 loads as 115200.
            Com_Index = inifile.GetInt32(ModbusPara, "Index", 0);
            Com_BaudRate = inifile.GetInt32(ModbusPara, "BaudRate", 9600);
            Com_DataBits = inifile.GetInt32(ModbusPara, "DataBits", 8);
            Com_StopBits = inifile.GetInt32(ModbusPara, "StopBits", 1);
            Com_CRC = inifile.GetInt32(ModbusPara, "CRC", 1);

            // GetUInt32 yields a 32-bit number, and the ushort cast keeps only its low 16 bits in
            // an unchecked context. So 70000 becomes 4464 before the setter sees it.
            WR_Start_Addr = (ushort)inifile.GetUInt32(ModbusPara, "WR_Start_Addr", 1);
            WR_Start_Value = inifile.GetInt32(ModbusPara, "WR_Start_Value", 1);
            WR_Stop_Addr = (ushort)inifile.GetUInt32(ModbusPara, "WR_Stop_Addr", 1);
            WR_Stop_Value = inifile.GetInt32(ModbusPara, "WR_Stop_Value", 1);
            WR_SetBaudRate_Addr = (ushort)inifile.GetUInt32(ModbusPara, "WR_SetBaudRate_Addr", 1);
            WR_SetBaudRate_Value = inifile.GetInt32(ModbusPara, "WR_SetBaudRate_Value", 1);
            WR_Reset_Addr = (ushort)inifile.GetUInt32(ModbusPara, "WR_Reset_Addr", 1);
            WR_Reset_Value = inifile.GetInt32(ModbusPara, "WR_Reset_Value", 1);

            RD_BaudRate_Addr = (ushort)inifile.GetUInt32(ModbusPara, "RD_BaudRate_Addr", 1);
            RD_BaudRate_Value = inifile.GetInt32(ModbusPara, "RD_BaudRate_Value", 1);
            RD_Status_Addr = (ushort)inifile.GetUInt32(ModbusPara, "RD_Status_Addr", 1);
            RD_Status_Value = inifile.GetInt32(ModbusPara, "RD_Status_Value", 1);
            RD_Msg_Addr = (ushort)inifile.GetUInt32(ModbusPara, "RD_Msg_Addr", 1);
            RD_Msg_Value = inifile.GetInt32(ModbusPara, "RD_Msg_Value", 1);
            StatusRunValue = inifile.GetInt32(ModbusPara, "StatusRunValue", 1);
            // The only double read here. It is 1 when missing, and anything under 0.1 is raised to
            // 0.1.
            Scale_SetFre_GetFre = inifile.GetDouble(ModbusPara, "Scale_SetFre_GetFre", 1);
        }

        /// <summary>
        /// 写系统设置文件
        /// </summary>
        public static void WriteFile()
        {
            // Same preparation as ReadFile. The default file is made if missing, and the shared
            // instance is pointed back at it before every key is written.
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
            // Lets the same settings be exported to another file. The section and key names match
            // the default file, so ReadFile(path) on the result loads them back.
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
            // Key names here must match readfile's exactly for a saved file to load back. Before
            // any read or set, the backing fields' initial zeros are written, e.g. BaudRate=0,
            // which the next readfile raises to 110.
            inifile.WriteValue(ModbusPara, "Index", Com_Index);
            inifile.WriteValue(ModbusPara, "BaudRate", Com_BaudRate);
            inifile.WriteValue(ModbusPara, "DataBits", Com_DataBits);
            inifile.WriteValue(ModbusPara, "StopBits", Com_StopBits);
            inifile.WriteValue(ModbusPara, "CRC", Com_CRC);

            // Addresses are written from the ushort properties, and readfile reads them back with
            // GetUInt32 and a cast.
            inifile.WriteValue(ModbusPara, "WR_Start_Addr", WR_Start_Addr);
            inifile.WriteValue(ModbusPara, "WR_Start_Value", WR_Start_Value);
            inifile.WriteValue(ModbusPara, "WR_Stop_Addr", WR_Stop_Addr);
            inifile.WriteValue(ModbusPara, "WR_Stop_Value", WR_Stop_Value);
            inifile.WriteValue(ModbusPara, "WR_SetBaudRate_Addr", WR_SetBaudRate_Addr);
            inifile.WriteValue(ModbusPara, "WR_SetBaudRate_Value", WR_SetBaudRate_Value);
            inifile.WriteValue(ModbusPara, "WR_Reset_Addr", WR_Reset_Addr);
            inifile.WriteValue(ModbusPara, "WR_Reset_Value", WR_Reset_Value);

            inifile.WriteValue(ModbusPara, "RD_BaudRate_Addr", RD_BaudRate_Addr);
            inifile.WriteValue(ModbusPara, "RD_BaudRate_Value", RD_BaudRate_Value);
            inifile.WriteValue(ModbusPara, "RD_Status_Addr", RD_Status_Addr);
            inifile.WriteValue(ModbusPara, "RD_Status_Value", RD_Status_Value);
            inifile.WriteValue(ModbusPara, "RD_Msg_Addr", RD_Msg_Addr);
            inifile.WriteValue(ModbusPara, "RD_Msg_Value", RD_Msg_Value);
            inifile.WriteValue(ModbusPara, "StatusRunValue", StatusRunValue);
            // Last key written. A new setting needs a line both here and in readfile to survive a
            // save and load.
            inifile.WriteValue(ModbusPara, "Scale_SetFre_GetFre", Scale_SetFre_GetFre);
        }
    }
}
