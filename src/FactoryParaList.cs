/*
 * Holds the cutting table's factory hardware configuration as static flags, enums and numbers, and
 * moves them to and from FactoryPara.ini or FactoryPara.xml in the system INI directory. ReadFile
 * and WriteFile first make sure the directory and file exist through CreatPath. They then hand off
 * to readfile_newini or writefile_newini, which load or build the whole file in memory through
 * MemIniFile. The XML pair works the same way through File_xml, under a FactoryPara root element.
 * All state is static and shared across the program; two setters clamp what they receive, and
 * E0909Section is kept in E0909 rather than in this class.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Threading;

namespace CutControl
{
    /// <summary>
    /// 固定的参数，自己定义结构
    /// </summary>
    public class FactoryParaList
    {
         /// <summary>
        /// Static File Attributes
        /// </summary>
        #region File Monitor
        private static string keycode = "";
        /// <summary>
        /// These flags start false and keep that value until a reader assigns them. The INI and XML
        /// readers replace them with the stored value, or with the fallback passed to the getter,
        /// which is true for TidyTableExit, PlatenExit, LockPlatenExit, PunchExit and
        /// IsHave_DI_Head_ClothPress_UPPos.
        /// </summary>
        private static bool touchScreenExit = false;//触摸屏是否使用,触摸屏放在控制面板上
        private static bool tidyTableExit = false;
        private static bool feedTableExit = false;
        private static bool platenExit = false;
        private static bool lockplatenExit = false;
        private static bool buzzerExit = false;
        private static bool tricolouredLightExit = false;
        private static bool punchExit = false;
        private static bool isCanVaccumWhenCBed = false;
        /// <summary>
        /// Has no initializer, so it is 0 before any file is read. The readers pass 1 as its
        /// fallback, and the property stores any int without a range check.
        /// </summary>
        private static int maxVaccumLevelWhenCBed;//传送带打孔时选盘的最大负压等级
        private static bool preventImpactExit = false;
        /// <summary>
        /// Enum fields start at the member whose numeric value is 0. The readers fall back to 1 for
        /// CBeltCtrlStyle, VaccumCtrlStyle, MachineSystemVersion and GrandWheelType, and to 0 for
        /// MotionCardAxisNum, TidyCtrlType and CBeltPosMode.
        /// </summary>
        private static CBeltControlStyle cBeltCtrlStyle;
        private static VaccumControlStyle vaccumCtrlStyle;
        private static SystemVersion machineSystemVersion;
        /// <summary>
        /// 2, the file default, is also what the first start writes.
        /// </summary>
        private static int ioCardNum = 2;
        /// <summary>
        /// Starts at the enum's 0 value, which is also the fallback every reader passes for this
        /// key.
        /// </summary>
        private static MotionCardAxisNum_Enum motionCardAxisNum;
        private static bool isHavePressDI = false;
        private static bool isHaveUpPlasic = false;//是否有上膜机构
        private static bool isHave_DI_Head_ClothPress_UPPos;//有顶切刀头布版无检测传感器的情况下使用
        private static GrandType grandWheelType;//类型，可能有刚式和牛筋包两种
        private static bool isHave_CbeltFeed = false;
        private static bool isHave_TidyTableFeed = false;
        private static bool isHave_JinQiFa = false;
        private static TidyTableCtrl tidyCtrlType;//拾料台是否从运动卡控制，还是Robot等板卡控制

        //E0909,传送带定位模式
        private static CBeltPosModeEnum cbeltPosMode;
        /// <summary>
        /// Starts at 0, which is below the setter's 5000 floor, because a field initializer
        /// bypasses the property. The value only falls inside 5000..20000 after something has been
        /// assigned through CbeltPosCheckTime.
        /// </summary>
        private static double cbeltPosCheckTime;//定时检测时间(单位：ms)

        //E0909,分段吸真空
        private static bool isHaveCoolKnife = false;
        /// <summary>
        /// 刚毛曲台:编码器的跟随方向,0：加，1：减
        /// </summary>
        private static bool gearDir = false;

        /// <summary>
        /// Both stop-strategy flags start false, which is also the fallback every reader passes for
        /// them.
        /// </summary>
        private static bool shiLiaoTaiStopType = false;
        private static bool gangMaoStopType = false;
        #endregion



        /// <summary>
        /// get range 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void Getrange(ref double value, double min, double max)
        {
            // Clamps in place through ref, so the caller's variable is changed. For example, with
            // min 5000 and max 20000, a value of 3000 becomes 5000, 25000 becomes 20000 and 6000
            // stays. If min is greater than max, the second test wins and the value ends at max.
            if (value < min)
                value = min;
            if (value > max)
                value = max;
        }

        /// <summary>
        /// get range 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void Getrange(ref int value, int min, int max)
        {
            // Same clamp for int values, also through ref. With min 1 and max 9, a value of 0
            // becomes 1 and 12 becomes 9.
            if (value < min)
                value = min;
            if (value > max)
                value = max;
        }

        /// <summary>
        /// Stored under the INI and XML key "kk" with no validation. Every reader passes the
        /// current KeyCode as its own fallback, so a missing key leaves it unchanged.
        /// </summary>
        public static string KeyCode
        {
            get { return keycode; }
            set { keycode = value; }
        }

        /// <summary>
        /// 切割台的拾料台是否使用
        /// </summary>
        public static bool TidyTableExit
        {
            get { return tidyTableExit; }
            set { tidyTableExit = value; }
        }

        /// <summary>
        /// 切割台的上料是否使用
        /// </summary>
        public static bool FeedTableExit
        {
            get { return feedTableExit; }
            set { feedTableExit = value; }
        }
        /// <summary>
        /// 切割台的触摸屏是否使用
        /// </summary>
        public static bool TouchScreenExit
        {
            get { return touchScreenExit; }
            set { touchScreenExit = value; }
        }
        /// <summary>
        /// 切割台的压盘气缸是否使用
        /// </summary>
        public static bool PlatenExit
        {
            get { return platenExit; }
            set { platenExit = value; }
        }
        /// <summary>
        /// 切割台的锁紧装置是否使用
        /// </summary>
        public static bool LockPlatenExit
        {
            get { return lockplatenExit; }
            set { lockplatenExit = value; }
        }
        /// <summary>
        /// 切割台的蜂鸣器是否使用
        /// </summary>
        public static bool BuzzerExit
        {
            get { return buzzerExit; }
            set { buzzerExit = value; }
        }
        /// <summary>
        /// 切割台的三色灯是否使用
        /// </summary>
        public static bool TricolouredLightExit
        {
            get { return tricolouredLightExit; }
            set { tricolouredLightExit = value; }
        }

        /// <summary>
        /// 切割台的打孔装置是否使用
        /// </summary>
        public static bool PunchExit
        {
            get { return punchExit; }
            set { punchExit = value; }
        }

        /// <summary>
        /// 传送带打孔时，是否关闭负压
        /// </summary>
        public static bool IsCanVaccumWhenCBed
        {
            get { return isCanVaccumWhenCBed; }
            set { isCanVaccumWhenCBed = value; }
        }


       
        /// <summary>
        /// （0909）传送带打孔时选盘的最大负压等级
        /// </summary>
        public static int MaxVaccumLevelWhenCBed
        {
            // No range check here; whatever a reader parses, or a caller assigns, is kept as is.
            get { return maxVaccumLevelWhenCBed; }
            set { maxVaccumLevelWhenCBed = value; }
        }

        /// <summary>
        /// 切割台的防窜刀是否使用
        /// </summary>
        public static bool PreventImpactExit
        {
            get { return preventImpactExit; }
            set { preventImpactExit = value; }
        }

        /// <summary>
        /// 机器设备品牌（来自用户的QQ群里用户提出的建议）
        /// </summary>
        public static CBeltControlStyle CBeltCtrlStyle
        {
            // The setter takes any value of the enum type without checking it. A cast from a
            // stored int that matches no defined member is still kept, because C# enum casts never
            // fail.
            get { return cBeltCtrlStyle; }
            set { cBeltCtrlStyle = value; }
        }

        /// <summary>
        /// 真空控制方式（来自用户的QQ群里用户提出的建议，不同品牌的真空模式不同）
        /// </summary>
        public static VaccumControlStyle VaccumCtrlStyle
        {
            get { return vaccumCtrlStyle; }
            set { vaccumCtrlStyle = value; }
        }

        /// <summary>
        /// 控制系统版本号
        /// </summary>
        public static SystemVersion MachineSystemVersion
        {
            get { return machineSystemVersion; }
            set { machineSystemVersion = value; }
        }


        /// <summary>
        /// 0909所用的IO板卡的数量
        /// </summary>
        public static int IOCardNum
        {
            // Not clamped; a stored 0 or a negative number is accepted as is.
            get { return ioCardNum; }
            set { ioCardNum = value; }
        }

        public static MotionCardAxisNum_Enum MotionCardAxisNum
        {
            get { return motionCardAxisNum; }
            set { motionCardAxisNum = value; }
        }

        /// <summary>
        /// 切割台的压刀控制是否使用IO板卡？
        /// </summary>
        public static bool IsHavePressDI
        {
            get { return isHavePressDI; }
            set { isHavePressDI = value; }
        }


        /// <summary>
        /// 切割台的上膜机构是否使用？
        /// </summary>
        public static bool IsHaveUpPlasic
        {
            get { return isHaveUpPlasic; }
            set { isHaveUpPlasic = value; }
        }

        /// <summary>
        /// IsHave_DI_Head_ClothPress_UPPos,true:使用IO卡输入口来获取刀头压布装置的位置信息（0：压布、1：非压布）
        /// </summary>
        public static bool IsHave_DI_Head_ClothPress_UPPos
        {
            get { return isHave_DI_Head_ClothPress_UPPos; }
            set { isHave_DI_Head_ClothPress_UPPos = value; }
        }

        /// <summary>
        /// 切割台的刚毛装置类型，可能有刚式和牛筋包两种
        /// </summary>
        public static GrandType GrandWheelType
        {
            get { return grandWheelType; }
            set { grandWheelType = value; }
        }

        /// <summary>
        /// 切割台的传送带自动上料是否使用？（后面废弃此变量，来自用户的QQ群里用户提出的建议）
        /// </summary>
        public static bool IsHave_CbeltFeed
        {
            get { return isHave_CbeltFeed; }
            set { isHave_CbeltFeed = value; }
        }

        /// <summary>
        /// 切割台的拾料台自动上料是否使用？
        /// </summary>
        public static bool IsHave_TidyTableFeed
        {
            get { return isHave_TidyTableFeed; }
            set { isHave_TidyTableFeed = value; }
        }

        /// <summary>
        /// 切割台的进气阀主要用来控制与结束压盘有时候依赖顺序，是否使用
        /// </summary>
        public static bool IsHave_JinQiFa
        {
            get { return isHave_JinQiFa; }
            set { isHave_JinQiFa = value; }
        }

        /// <summary>
        /// 切割台的拾料台是否从运动卡控制还是Robot、serialport等板卡控制
        /// </summary>
        public static TidyTableCtrl TidyCtrlType
        {
            get { return tidyCtrlType; }
            set { tidyCtrlType = value; }
        }










        //E0909,传送带定位模式
        /// <summary>
        /// 传送带定位模式
        /// </summary>
        public static CBeltPosModeEnum CBeltPosMode
        {
            get { return cbeltPosMode; }
            set { cbeltPosMode = value; }
        }

        /// <summary>
        /// 定时检测时间
        /// 单位：ms
        /// </summary>
        public static double CbeltPosCheckTime
        {
            get { return cbeltPosCheckTime; }
            // The setter clamps value before storing it, so every assignment (from the INI reader,
            // the XML reader or a caller) lands in 5000..20000.
            set
            {
                //限制范围:5s ~ 20s
                FactoryParaList.Getrange(ref value, 5000, 20000);
                // By here value lies within 5000..20000, and this is the only place that writes
                // the field. A stored 6000 passes unchanged, 0 becomes 5000 and 30000 becomes
                // 20000.
                cbeltPosCheckTime = value;
            }
        }


        /// <summary>
        /// 分段吸真空段号（加这个变量准备把124分段吸真空升级到中间段也能吸空，最多)
        /// </summary>
        public static int E0909Section
        {
            // No field of this class backs this property: it reads E0909.Section directly, so it
            // reflects any change made through E0909 as well as through this setter.
            get { return E0909.Section; }
            set 
            {
                // Clamps to 1..9 before storing. For example, a stored 0 becomes 1, 12 becomes 9,
                // and the readers' fallback of 9 is the upper bound itself.
                if (value < 1) value = 1;
                if (value > 9) value = 9; 
                // Writes straight through to E0909.Section, so reading the file changes that
                // class's state at once, with no separate step to apply it.
                E0909.Section = value; 
            }
        }

        /// <summary>
        /// 切割台的冷刀装置是否使用
        /// </summary>
        public static bool IsHaveCoolKnife
        {
            get { return isHaveCoolKnife; }
            set { isHaveCoolKnife = value; }
        }


        /// <summary>
        /// 刚毛曲台:编码器的跟随方向,0：加，1：减
        /// </summary>
        public static bool GearDir
        {
            get { return gearDir; }
            set { gearDir = value; }
        }


        /// <summary>
        /// 实料台策略，真空断（getBitOne1）或者定位断(getBitOne2)
        /// </summary>
        public static bool ShiLiaoTaiStopType
        {
            get { return shiLiaoTaiStopType; }
            set { shiLiaoTaiStopType = value; }
        }

        /// <summary>
        /// 刚毛曲台驱动策略，真空断(getBitOne2)或者超出范围(getBitOne1)
        /// </summary>
        public static bool GangMaoStopType
        {
            get { return gangMaoStopType; }
            set { gangMaoStopType = value; }
        }

        /// <summary>
        /// Initialize File Attributes
        /// </summary>
        #region File Initialize

        ///<summary>
        ///界面显示拾料台
        ///</summary>
        public static string Name_TidyTableExit = "拾料台";
        /// <summary>
        /// Each row index below starts at 0 and is not set anywhere else in this class.
        /// </summary>
        public static int RowIndex_TidyTableExit = 0;//在绘图中第几行


        ///<summary>
        ///界面显示压盘驱动信号的汉字
        ///</summary>
        public static string Name_PlatenExit = "压盘气缸";
        public static int RowIndex_PlatenExit = 0;//在绘图中第几行


        ///<summary>
        ///界面显示锁盘装置
        ///</summary>
        public static string Name_LockPlatenExit = "锁盘气缸";
        public static int RowIndex_LockPlatenExit = 0;//在绘图中第几行

        /// <summary>
        /// 界面显示传送带控制方式配置
        /// </summary>
        public static string Name_CBeltCtrlStyle = "传送带控制方式";
        public static int RowIndex_CBeltCtrlStyle = 0;//在绘图中第几行

        /// <summary>
        /// 界面显示机器设备品牌
        /// </summary>
        public static string Name_MachineSystemVersion = "传送带控制方式";
        public static int RowIndex_MachineSystemVersion = 0;//在绘图中第几行



        /// <summary>
        /// 界面显示刚毛编码器的跟随方向
        /// </summary>
        public static string Name_GearDir = "刚毛编码器的跟随方向";
        /// <summary>
        /// Range and unit texts for GearDir are empty strings.
        /// </summary>
        public static string MinV_GearDir = "";
        public static string MaxV_GearDir = "";

        /// <summary>
        /// 可用
        /// </summary>
        public static string Option_GearDir_Use = "正常";
        /// <summary>
        /// 不可用
        /// </summary>
        public static string Option_GearDir_UnUse = "反向";

        public static string Unit_GearDir = "";
        public static int RowIndex_GearDir = 0;//在绘图中第几行

        #endregion

        /// <summary>
        /// Both paths begin with ".\", so they resolve against the process's current working
        /// directory, not against the executable's location. They are built once, when the type is
        /// first used, from Global.Directory_SysIni.
        /// </summary>
        private static string directory=@".\" + Global.Directory_SysIni;
        private static string Path = @".\"+Global.Directory_SysIni+@"\FactoryPara.ini";
        /// <summary>
        /// Shared IniFile instance, created lazily by CreatPath or by the ReadFile and WriteFile
        /// overloads. The overloads that take a path retarget its Path, and that change persists
        /// into later calls.
        /// </summary>
        private static IniFile inifile;
        /// <summary>
        /// Creates the directory first and then an empty FactoryPara.ini, so a first start always
        /// finds a file to load or overwrite. It then makes the shared IniFile once.
        /// </summary>
        private static void CreatPath()
        {
            try
            {
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                if (!File.Exists(Path))
                {
                    // File.Create returns an open stream; closing it at once releases the handle
                    // so a later load or save can open the same file.
                    FileStream fs = File.Create(Path);
                    fs.Close();
                }
                // Created only once; later calls keep whatever Path the overloads last assigned to
                // it.
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception ex)
            {
                // The failure is only recorded: the message goes to ErrorInfo, Global.curInfo is
                // set to the file IO alarm, and FIleIOErrorIndex to 79. The method then returns
                // normally and the caller carries on with its read or write.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 79;
            }
        }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <returns></returns>
        public static bool IsFileExit()
        {
            // Only checks and never creates anything. ReadFile would create an empty file, so this
            // must be called before ReadFile to tell a first start apart from an existing
            // configuration.
            if (!Directory.Exists(directory))
                return false;
            else if (!File.Exists(Path))
                return false;
            else
                return true;
        }

        /// <summary>
        /// 文件操作
        /// </summary>
        #region 文件操作
        /// <summary>
        /// 读取FactoryPara.ini文件
        /// </summary> 
        public static void ReadFile()
        {
            // CreatPath ensures the default directory and file exist, so the loader below has a
            // file to open even on a first start.
            CreatPath();
            // inifile is still null here only if CreatPath failed before reaching its own creation
            // step.
            if (inifile == null)
                inifile = new IniFile(Path);
            // Values are read through a fresh MemIniFile in readfile_newini, not through the
            // shared inifile.
            readfile_newini(Path);
        }

        /// <summary>
        /// 读取ini文件
        /// </summary> 
        public static void ReadFile(string path)
        {
            // CreatPath prepares the default FactoryPara.ini location, not the given path; the
            // given path is used only by the loader.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(path);
            else
                inifile.Path = path;
            // The caller's path is loaded directly, whatever Path the shared instance holds.
            readfile_newini(path);
        }

        private static void readfile()
        {
            KeyCode = inifile.GetString("FactoryPara", "kk", KeyCode);
            TidyTableExit = inifile.GetBool("FactoryPara", "TidyTableExit", true);
            FeedTableExit = inifile.GetBool("FactoryPara", "FeedTableExit", false);
            BuzzerExit = inifile.GetBool("FactoryPara", "BuzzerExit", false);
            TricolouredLightExit = inifile.GetBool("FactoryPara", "TricolouredLightExit", false);
            PlatenExit = inifile.GetBool("FactoryPara", "PlatenExit", true);
            TouchScreenExit = inifile.GetBool("FactoryPara", "TouchScreenExit", false);
            LockPlatenExit = inifile.GetBool("FactoryPara", "LockPlatenExit", true);
            PreventImpactExit = inifile.GetBool("FactoryPara", "PreventImpactExit", false);
            MaxVaccumLevelWhenCBed = inifile.GetInt32("FactoryPara", "MaxVaccumLevelWhenCBed", 1);

            //E0909,传送带定位模式
            CbeltPosCheckTime = inifile.GetInt32("FactoryPara", "CbeltPosCheckTime", 6000);


            PunchExit = inifile.GetBool("FactoryPara", "PunchExit", true);
            IsCanVaccumWhenCBed = inifile.GetBool("FactoryPara", "IsCanVaccumWhenCBed", false);
            CBeltCtrlStyle = (CBeltControlStyle)inifile.GetInt32("FactoryPara", "CBeltCtrlStyle", 1);
            VaccumCtrlStyle = (VaccumControlStyle)inifile.GetInt32("FactoryPara", "VaccumCtrlStyle", 1);
            MachineSystemVersion = (SystemVersion)inifile.GetInt32("FactoryPara", "MachineSystemVersion", 1);
            IOCardNum = inifile.GetInt32("FactoryPara", "IOCardNum", 2);
            MotionCardAxisNum = (MotionCardAxisNum_Enum)inifile.GetInt32("FactoryPara", "MotionCardAxisNum", 0);
            IsHaveUpPlasic = inifile.GetBool("FactoryPara", "IsHaveUpPlasic", false);
            IsHavePressDI = inifile.GetBool("FactoryPara", "IsHavePressDI", false);
            IsHave_DI_Head_ClothPress_UPPos = inifile.GetBool("FactoryPara", "IsHave_DI_Head_ClothPress_UPPos", true);
            GrandWheelType = (GrandType)inifile.GetInt32("FactoryPara", "GrandWheelType", 1);
            IsHave_CbeltFeed = inifile.GetBool("FactoryPara", "IsHave_CbeltFeed", false);
            IsHave_TidyTableFeed = inifile.GetBool("FactoryPara", "IsHave_TidyTableFeed", false);
            IsHave_JinQiFa = inifile.GetBool("FactoryPara", "IsHave_JinQiFa", false);
            TidyCtrlType = (TidyTableCtrl)inifile.GetInt32("FactoryPara", "TidyCtrlType", 0);

            //E0909,分段吸真空
            E0909Section = inifile.GetInt32("FactoryPara", "E0909Section", 9);
            

            //E0909,传送带定位模式
            CBeltPosMode = (CBeltPosModeEnum)inifile.GetInt32("FactoryPara", "CBeltPosMode", 0);

            IsHaveCoolKnife = inifile.GetBool("FactoryPara", "IsHaveCoolKnife", false);
            GearDir = inifile.GetBool("FactoryPara", "GearDir", false);
            ShiLiaoTaiStopType = inifile.GetBool("FactoryPara", "ShiLiaoTaiStopType", false);
            GangMaoStopType = inifile.GetBool("FactoryPara", "GangMaoStopType", false);
        }

        /// <summary>
        /// 写FactoryPara.ini文件
        /// </summary>
        public static void WriteFile()
        {
            // CreatPath makes sure the directory exists before writefile_newini saves into it.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(Path);
            // The whole file is rebuilt from the current property values in writefile_newini.
            writefile_newini(Path);
        }

        /// <summary>
        /// 写ini文件
        /// </summary>
        public static void WriteFile(string path)
        {
            // As in ReadFile(string), CreatPath prepares only the default location.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(path);
            else
                inifile.Path = path;
            // Saves to the caller's path rather than the default one.
            writefile_newini(path);
        }

        /// <summary>
        /// 写ini文件
        /// </summary>
        private static void writefile()
        {
            inifile.WriteValue("FactoryPara", "kk", KeyCode);
            inifile.WriteValue("FactoryPara", "kk_ID", Global.boardID);
            inifile.WriteValue("FactoryPara", "TidyTableExit", TidyTableExit);
            inifile.WriteValue("FactoryPara", "FeedTableExit", FeedTableExit);
            inifile.WriteValue("FactoryPara", "BuzzerExit", BuzzerExit);
            inifile.WriteValue("FactoryPara", "TricolouredLightExit", TricolouredLightExit);
            inifile.WriteValue("FactoryPara", "PlatenExit", PlatenExit);
            inifile.WriteValue("FactoryPara", "TouchScreenExit", TouchScreenExit);
            inifile.WriteValue("FactoryPara", "LockPlatenExit", LockPlatenExit);
            inifile.WriteValue("FactoryPara", "PreventImpactExit", PreventImpactExit);
            inifile.WriteValue("FactoryPara", "PunchExit", PunchExit);
            inifile.WriteValue("FactoryPara", "MaxVaccumLevelWhenCBed", MaxVaccumLevelWhenCBed);
            inifile.WriteValue("FactoryPara", "IsCanVaccumWhenCBed", IsCanVaccumWhenCBed);
            inifile.WriteValue("FactoryPara", "CBeltCtrlStyle", (int)CBeltCtrlStyle);
            inifile.WriteValue("FactoryPara", "VaccumCtrlStyle", (int)VaccumCtrlStyle);
            inifile.WriteValue("FactoryPara", "MachineSystemVersion", (int)MachineSystemVersion);

            //E0909,传送带定位模式
            inifile.WriteValue("FactoryPara", "CbeltPosCheckTime", CbeltPosCheckTime);

            inifile.WriteValue("FactoryPara", "IOCardNum", IOCardNum);
            inifile.WriteValue("FactoryPara", "MotionCardAxisNum", (int)MotionCardAxisNum);
            inifile.WriteValue("FactoryPara", "IsHavePressDI", IsHavePressDI);
            inifile.WriteValue("FactoryPara", "IsHaveUpPlasic", IsHaveUpPlasic);
            inifile.WriteValue("FactoryPara", "IsHave_DI_Head_ClothPress_UPPos", IsHave_DI_Head_ClothPress_UPPos);
            inifile.WriteValue("FactoryPara", "GrandWheelType", (int)GrandWheelType);
            inifile.WriteValue("FactoryPara", "IsHave_CbeltFeed", IsHave_CbeltFeed);
            inifile.WriteValue("FactoryPara", "IsHave_TidyTableFeed", IsHave_TidyTableFeed);
            inifile.WriteValue("FactoryPara", "IsHave_JinQiFa", IsHave_JinQiFa);
            inifile.WriteValue("FactoryPara", "TidyCtrlType", (int)TidyCtrlType);

            //E0909,分段吸真空
            inifile.WriteValue("FactoryPara", "E0909Section", E0909Section);
            

            //E0909,传送带定位模式
            inifile.WriteValue("FactoryPara", "CBeltPosMode", (int)CBeltPosMode);
            inifile.WriteValue("FactoryPara", "IsHaveCoolKnife", IsHaveCoolKnife);
            inifile.WriteValue("FactoryPara", "GearDir", GearDir);
            inifile.WriteValue("FactoryPara", "GangMaoStopType", GangMaoStopType);
            inifile.WriteValue("FactoryPara", "ShiLiaoTaiStopType", ShiLiaoTaiStopType);
        }
        #endregion

        #region NewIni组件－－－读写ini文件的函数，解决问题：有部分计算机读取数据时不灵敏
        private static void readfile_newini(string path)
        {
            // A new MemIniFile is made on every read, so nothing is cached between calls; the
            // whole file is loaded into memory first and then queried key by key.
            MemIniFile memfile = new MemIniFile();
            // Loading and saving both use Encoding.Default, so the file is decoded with the same
            // code page it was written with, including the Chinese texts.
            memfile.LoadFromFile(path, System.Text.Encoding.Default);

            // The fallback is KeyCode's own current value, so a missing "kk" keeps it. Every other
            // key here resets to a fixed fallback instead.
            KeyCode = memfile.GetString("FactoryPara", "kk", KeyCode);
            // Each assignment goes through its property, so keys whose setters clamp are limited
            // as they are read.
            TidyTableExit = memfile.GetBool("FactoryPara", "TidyTableExit", true);
            FeedTableExit = memfile.GetBool("FactoryPara", "FeedTableExit", false);
            BuzzerExit = memfile.GetBool("FactoryPara", "BuzzerExit", false);
            TricolouredLightExit = memfile.GetBool("FactoryPara", "TricolouredLightExit", false);
            PlatenExit = memfile.GetBool("FactoryPara", "PlatenExit", true);
            TouchScreenExit = memfile.GetBool("FactoryPara", "TouchScreenExit", false);
            LockPlatenExit = memfile.GetBool("FactoryPara", "LockPlatenExit", true);
            PreventImpactExit = memfile.GetBool("FactoryPara", "PreventImpactExit", false);
            MaxVaccumLevelWhenCBed = memfile.GetInt32("FactoryPara", "MaxVaccumLevelWhenCBed", 1);
            // The stored integer becomes a double and passes through the setter's clamp; a stored
            // 3000 is read back as 5000.
            CbeltPosCheckTime = memfile.GetInt32("FactoryPara", "CbeltPosCheckTime", 6000);

            PunchExit = memfile.GetBool("FactoryPara", "PunchExit", true);
            IsCanVaccumWhenCBed = memfile.GetBool("FactoryPara", "IsCanVaccumWhenCBed", false);
            // Enum values are cast from the stored int without a check, so a number outside the
            // enum is kept unchanged.
            CBeltCtrlStyle = (CBeltControlStyle)memfile.GetInt32("FactoryPara", "CBeltCtrlStyle", 1);
            VaccumCtrlStyle = (VaccumControlStyle)memfile.GetInt32("FactoryPara", "VaccumCtrlStyle", 1);
            MachineSystemVersion = (SystemVersion)memfile.GetInt32("FactoryPara", "MachineSystemVersion", 1);
            IOCardNum = memfile.GetInt32("FactoryPara", "IOCardNum", 2);
            MotionCardAxisNum = (MotionCardAxisNum_Enum)memfile.GetInt32("FactoryPara", "MotionCardAxisNum", 0);
            IsHaveUpPlasic = memfile.GetBool("FactoryPara", "IsHaveUpPlasic", false);
            IsHavePressDI = memfile.GetBool("FactoryPara", "IsHavePressDI", false);
            IsHave_DI_Head_ClothPress_UPPos = memfile.GetBool("FactoryPara", "IsHave_DI_Head_ClothPress_UPPos", true);
            GrandWheelType = (GrandType)memfile.GetInt32("FactoryPara", "GrandWheelType", 1);
            IsHave_CbeltFeed = memfile.GetBool("FactoryPara", "IsHave_CbeltFeed", false);
            IsHave_TidyTableFeed = memfile.GetBool("FactoryPara", "IsHave_TidyTableFeed", false);
            IsHave_JinQiFa = memfile.GetBool("FactoryPara", "IsHave_JinQiFa", false);
            TidyCtrlType = (TidyTableCtrl)memfile.GetInt32("FactoryPara", "TidyCtrlType", 0);
            // The setter limits this to 1..9 and stores it in E0909.Section.
            E0909Section = memfile.GetInt32("FactoryPara", "E0909Section", 9);
            CBeltPosMode = (CBeltPosModeEnum)memfile.GetInt32("FactoryPara", "CBeltPosMode", 0);
            IsHaveCoolKnife = memfile.GetBool("FactoryPara", "IsHaveCoolKnife", false);

            // The three remaining flags all fall back to false.
            GearDir = memfile.GetBool("FactoryPara", "GearDir", false);
            ShiLiaoTaiStopType = memfile.GetBool("FactoryPara", "ShiLiaoTaiStopType", false);
            GangMaoStopType = memfile.GetBool("FactoryPara", "GangMaoStopType", false);
        }

        /// <summary>
        /// 写ini文件
        /// </summary>
        private static void writefile_newini(string path)
        {
            // The in-memory file starts empty and holds only the keys written below, all in
            // section "FactoryPara", before SaveToFile writes it out.
            MemIniFile memfile = new MemIniFile();
            memfile.WriteValue("FactoryPara", "kk", KeyCode);
            // kk_ID takes its value from Global.boardID, and the readers in this class have no key
            // to load it back.
            memfile.WriteValue("FactoryPara", "kk_ID", Global.boardID);
            memfile.WriteValue("FactoryPara", "TidyTableExit", TidyTableExit);
            memfile.WriteValue("FactoryPara", "FeedTableExit", FeedTableExit);
            memfile.WriteValue("FactoryPara", "BuzzerExit", BuzzerExit);
            memfile.WriteValue("FactoryPara", "TricolouredLightExit", TricolouredLightExit);
            memfile.WriteValue("FactoryPara", "PlatenExit", PlatenExit);
            memfile.WriteValue("FactoryPara", "TouchScreenExit", TouchScreenExit);
            memfile.WriteValue("FactoryPara", "LockPlatenExit", LockPlatenExit);
            memfile.WriteValue("FactoryPara", "PreventImpactExit", PreventImpactExit);
            memfile.WriteValue("FactoryPara", "PunchExit", PunchExit);
            // Written without a range check, just as the setter stores it.
            memfile.WriteValue("FactoryPara", "MaxVaccumLevelWhenCBed", MaxVaccumLevelWhenCBed);
            memfile.WriteValue("FactoryPara", "IsCanVaccumWhenCBed", IsCanVaccumWhenCBed);
            // Enums are written as their numeric value, which the readers cast back to the enum.
            memfile.WriteValue("FactoryPara", "CBeltCtrlStyle", (int)CBeltCtrlStyle);
            memfile.WriteValue("FactoryPara", "VaccumCtrlStyle", (int)VaccumCtrlStyle);
            memfile.WriteValue("FactoryPara", "MachineSystemVersion", (int)MachineSystemVersion);
            // Written as the clamped double held by the property.
            memfile.WriteValue("FactoryPara", "CbeltPosCheckTime", CbeltPosCheckTime);
            memfile.WriteValue("FactoryPara", "IOCardNum", IOCardNum);
            memfile.WriteValue("FactoryPara", "MotionCardAxisNum", (int)MotionCardAxisNum);
            memfile.WriteValue("FactoryPara", "IsHavePressDI", IsHavePressDI);
            memfile.WriteValue("FactoryPara", "IsHaveUpPlasic", IsHaveUpPlasic);
            memfile.WriteValue("FactoryPara", "IsHave_DI_Head_ClothPress_UPPos", IsHave_DI_Head_ClothPress_UPPos);
            memfile.WriteValue("FactoryPara", "GrandWheelType", (int)GrandWheelType);
            memfile.WriteValue("FactoryPara", "IsHave_CbeltFeed", IsHave_CbeltFeed);
            memfile.WriteValue("FactoryPara", "IsHave_TidyTableFeed", IsHave_TidyTableFeed);
            memfile.WriteValue("FactoryPara", "IsHave_JinQiFa", IsHave_JinQiFa);
            memfile.WriteValue("FactoryPara", "TidyCtrlType", (int)TidyCtrlType);
            // Reads E0909.Section through the property, so this saves the section number held
            // there.
            memfile.WriteValue("FactoryPara", "E0909Section", E0909Section);
            memfile.WriteValue("FactoryPara", "CBeltPosMode", (int)CBeltPosMode);
            memfile.WriteValue("FactoryPara", "IsHaveCoolKnife", IsHaveCoolKnife);

            memfile.WriteValue("FactoryPara", "GearDir", GearDir);
            memfile.WriteValue("FactoryPara", "GangMaoStopType", GangMaoStopType);
            memfile.WriteValue("FactoryPara", "ShiLiaoTaiStopType", ShiLiaoTaiStopType);

            // Uses the same encoding as LoadFromFile in readfile_newini, so a saved file reads
            // back the same way.
            memfile.SaveToFile(path, System.Text.Encoding.Default);
        }
        #endregion

        #region 读写xml配置文件

        //静态属性定义
        private static string directory_xml = @".\" + Global.Directory_SysIni;
        /// <summary>
        /// FactoryPara.xml sits in the same directory as FactoryPara.ini, and the path is likewise
        /// relative to the working directory.
        /// </summary>
        private static string Path_xml = @".\" + Global.Directory_SysIni + @"\FactoryPara.xml";

        /// <summary>
        /// 判断xml文件路径是否存在
        /// </summary>
        /// <returns></returns>
        public static bool IsFileExit_xml()
        {
            // Checks without creating, in the same order as IsFileExit: directory first, then
            // file.
            if (!Directory.Exists(directory_xml))
                return false;
            else if (!File.Exists(Path_xml))
                return false;
            else
                return true;
        }

        /// <summary>
        /// 判断xml文件路径是否存在，不存在则创建
        /// </summary>
        private static void CreatPath_xml()
        {
            // Same steps as CreatPath: the directory first, then an empty FactoryPara.xml. No
            // IniFile is involved.
            try
            {
                if (!Directory.Exists(directory_xml))
                    Directory.CreateDirectory(directory_xml);
                if (!File.Exists(Path_xml))
                {
                    // The stream is closed right away so the XML loader or writer can open the
                    // file afterwards.
                    FileStream fs = File.Create(Path_xml);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through the same global fields and index as CreatPath, and
                // the caller continues.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 79;
            }
        }

        /// <summary>
        /// 读取FactoryPara.xml文件中的内容
        /// </summary> 
        public static void ReadFile_xml()
        {
            // Ensures the default file exists, loads it through File_xml and then assigns
            // properties from its elements.
            CreatPath_xml();
            XmlDocument xml = File_xml.OpenXML(Path_xml);
            readfile_xml(xml);
        }

        /// <summary>
        /// 读取FactoryPara.xml文件中的内容
        /// </summary> 
        public static void ReadFile_xml(string path)
        {
            // CreatPath_xml prepares only the default FactoryPara.xml; the given path is the one
            // loaded.
            CreatPath_xml();
            XmlDocument xml = File_xml.OpenXML(path);
            readfile_xml(xml);
        }

        /// <summary>
        /// 读取FactoryPara.xml文件中的内容
        /// </summary> 
        private static void readfile_xml(XmlDocument xml)
        {
            // Only children of a root element named FactoryPara are read. That is the element
            // writefile_xml writes as its root.
            XmlElement xmlNode = File_xml.SelNode(xml, "/FactoryPara");

            // With no such root, no property changes and every value keeps what it held before.
            if (xmlNode != null)
            {
                XmlNodeList nodeLst = File_xml.GetAllChildNode(xmlNode);

                // Children are visited in document order, so if an element name repeats, the last
                // one wins. Names with no case here, such as kk_ID, are skipped. Properties whose
                // element is absent keep their current value, unlike the INI reader, which resets
                // them to fallbacks.
                foreach (XmlNode xmlNodeTmp in nodeLst)
                {
                    switch (xmlNodeTmp.Name)
                    {
                        case "kk":
                            // The current KeyCode is passed as the fallback, matching the INI
                            // reader.
                            KeyCode = File_xml.GetString(xmlNodeTmp, "FactoryPara", "Value", KeyCode);
                            break;
                        case "TidyTableExit":
                            TidyTableExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", true);
                            break;
                        case "FeedTableExit":
                            FeedTableExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "BuzzerExit":
                            BuzzerExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "TricolouredLightExit":
                            TricolouredLightExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "PlatenExit":
                            PlatenExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", true);
                            break;
                        case "TouchScreenExit":
                            TouchScreenExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "LockPlatenExit":
                            LockPlatenExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", true);
                            break;
                        case "PreventImpactExit":
                            PreventImpactExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "MaxVaccumLevelWhenCBed":
                            // Stored as read, since this property has no range check.
                            MaxVaccumLevelWhenCBed = File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 1);
                            break;
                        case "PunchExit":
                            PunchExit = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", true);
                            break;
                        case "IsCanVaccumWhenCBed":
                            IsCanVaccumWhenCBed = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "CBeltCtrlStyle":
                            // The int is cast without validation, as in the INI reader.
                            CBeltCtrlStyle = (CBeltControlStyle)File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 1);
                            break;
                        case "VaccumCtrlStyle":
                            VaccumCtrlStyle = (VaccumControlStyle)File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 1);
                            break;
                        case "MachineSystemVersion":
                            MachineSystemVersion = (SystemVersion)File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 1);
                            break;
                        case "IOCardNum":
                            IOCardNum = File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 2);
                            break;
                        case "MotionCardAxisNum":
                            MotionCardAxisNum = (MotionCardAxisNum_Enum)File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 0);
                            break;
                        case "IsHaveUpPlasic":
                            IsHaveUpPlasic = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "IsHavePressDI":
                            IsHavePressDI = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "IsHave_DI_Head_ClothPress_UPPos":
                            IsHave_DI_Head_ClothPress_UPPos = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", true);
                            break;
                        case "GrandWheelType":
                            GrandWheelType = (GrandType)File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 1);
                            break;
                        case "IsHave_CbeltFeed":
                            IsHave_CbeltFeed = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "IsHave_TidyTableFeed":
                            IsHave_TidyTableFeed = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "IsHave_JinQiFa":
                            IsHave_JinQiFa = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                        case "TidyCtrlType":
                            TidyCtrlType = (TidyTableCtrl)File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 0);
                            break;

                        //分段吸真空以后会丢失真空量，此段用于保存
                        case "E0909Section":
                            // The setter clamps this to 1..9 and writes it to E0909.Section.
                            E0909Section = File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 9);
                            break;
                        

                        //E0909,传送带定位模式
                        case "CbeltPosCheckTime":
                            // The setter clamps this to 5000..20000 ms, so a stored 0 becomes
                            // 5000.
                            CbeltPosCheckTime = File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 6000);
                            break;

                        case "CBeltPosMode":
                            CBeltPosMode = (CBeltPosModeEnum)File_xml.GetInt32(xmlNodeTmp, "FactoryPara", "Value", 0);
                            break;

                        case "IsHaveCoolKnife":
                            IsHaveCoolKnife = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;

                        case "GearDir":
                            GearDir = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;

                        case "ShiLiaoTaiStopType":
                            ShiLiaoTaiStopType = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;

                        case "GangMaoStopType":
                            GangMaoStopType = File_xml.GetBool(xmlNodeTmp, "FactoryPara", "Value", false);
                            break;
                    }
                }
            }
        }



        /// <summary>
        /// 写FactoryPara.xml文件中的内容
        /// </summary>
        public static void WriteFile_xml()
        {
            // CreatPath_xml creates the directory if needed; the writer then replaces the file's
            // whole content.
            CreatPath_xml();
            writefile_xml(Path_xml);
        }

        /// <summary>
        /// 写FactoryPara.xml文件中的内容
        /// </summary>
        public static void WriteFile_xml(string path)
        {
            // Only the default location is prepared; the given path's directory must already exist
            // for the writer to open it.
            CreatPath_xml();
            writefile_xml(path);
        }


        /// <summary>
        /// 写xml文件中的内容
        /// </summary>
        private static void writefile_xml(string path)
        {
            // The XmlTextWriter constructor creates or truncates the file at path and writes
            // UTF-8. Indented formatting puts one element per line.
            XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            // The root name must stay "FactoryPara", because readfile_xml selects "/FactoryPara".
            writer.WriteStartElement("FactoryPara");
            // Each value goes under the root through File_xml, and its name must match a case in
            // readfile_xml to be read back.
            File_xml.WriteValue(writer, "FactoryPara", "kk", KeyCode);
            File_xml.WriteValue(writer, "FactoryPara", "kk_ID", Global.boardID);
            File_xml.WriteValue(writer, "FactoryPara", "TidyTableExit", TidyTableExit);
            File_xml.WriteValue(writer, "FactoryPara", "FeedTableExit", FeedTableExit);
            File_xml.WriteValue(writer, "FactoryPara", "BuzzerExit", BuzzerExit);
            File_xml.WriteValue(writer, "FactoryPara", "TricolouredLightExit", TricolouredLightExit);
            File_xml.WriteValue(writer, "FactoryPara", "PlatenExit", PlatenExit);
            File_xml.WriteValue(writer, "FactoryPara", "TouchScreenExit", TouchScreenExit);
            File_xml.WriteValue(writer, "FactoryPara", "LockPlatenExit", LockPlatenExit);
            File_xml.WriteValue(writer, "FactoryPara", "PreventImpactExit", PreventImpactExit);
            File_xml.WriteValue(writer, "FactoryPara", "PunchExit", PunchExit);
            File_xml.WriteValue(writer, "FactoryPara", "MaxVaccumLevelWhenCBed", MaxVaccumLevelWhenCBed);
            File_xml.WriteValue(writer, "FactoryPara", "IsCanVaccumWhenCBed", IsCanVaccumWhenCBed);
            File_xml.WriteValue(writer, "FactoryPara", "CBeltCtrlStyle", (int)CBeltCtrlStyle);
            File_xml.WriteValue(writer, "FactoryPara", "VaccumCtrlStyle", (int)VaccumCtrlStyle);
            File_xml.WriteValue(writer, "FactoryPara", "MachineSystemVersion", (int)MachineSystemVersion);
            File_xml.WriteValue(writer, "FactoryPara", "IOCardNum", IOCardNum);
            File_xml.WriteValue(writer, "FactoryPara", "MotionCardAxisNum", (int)MotionCardAxisNum);
            File_xml.WriteValue(writer, "FactoryPara", "IsHavePressDI", IsHavePressDI);
            File_xml.WriteValue(writer, "FactoryPara", "IsHaveUpPlasic", IsHaveUpPlasic);
            File_xml.WriteValue(writer, "FactoryPara", "IsHave_DI_Head_ClothPress_UPPos", IsHave_DI_Head_ClothPress_UPPos);
            File_xml.WriteValue(writer, "FactoryPara", "GrandWheelType", (int)GrandWheelType);
            File_xml.WriteValue(writer, "FactoryPara", "IsHave_CbeltFeed", IsHave_CbeltFeed);
            File_xml.WriteValue(writer, "FactoryPara", "IsHave_TidyTableFeed", IsHave_TidyTableFeed);
            File_xml.WriteValue(writer, "FactoryPara", "IsHave_JinQiFa", IsHave_JinQiFa);
            File_xml.WriteValue(writer, "FactoryPara", "TidyCtrlType", (int)TidyCtrlType);

            //E0909,分段吸真空
            File_xml.WriteValue(writer, "FactoryPara", "E0909Section", E0909Section);
            // The cast drops any fractional part (6000.9 is written as 6000), which fits the
            // readers' GetInt32. Values inside the clamped range stay within it.
            File_xml.WriteValue(writer, "FactoryPara", "CbeltPosCheckTime", (int)CbeltPosCheckTime);

            //E0909,传送带定位模式
            File_xml.WriteValue(writer, "FactoryPara", "CBeltPosMode", (int)CBeltPosMode);
            File_xml.WriteValue(writer, "FactoryPara", "IsHaveCoolKnife", IsHaveCoolKnife);
            File_xml.WriteValue(writer, "FactoryPara", "GearDir", GearDir);
            File_xml.WriteValue(writer, "FactoryPara", "GangMaoStopType", GangMaoStopType);
            File_xml.WriteValue(writer, "FactoryPara", "ShiLiaoTaiStopType", ShiLiaoTaiStopType);
            
            // Closes the FactoryPara root. Flush and Close then write out the buffered text and
            // release the file, so a following ReadFile_xml can open it.
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();

        }
        #endregion
    }
}
