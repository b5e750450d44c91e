/*
 * Holds process-wide static settings and state shared across the program: registry access under
 * the current user's SOFTWARE key, license and run-count bookkeeping, rolling ID counters, motion
 * tuning constants, work-area coordinates and last error codes. It also maps motion-API return
 * codes to Info alarms. MyStreamWriter collects lines into a list supplied by the caller. Every
 * member of Global is static, so all readers and writers share one copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace CutControl
{
    /// <summary>
    /// Collects written lines in memory instead of writing them to a stream; the caller keeps the
    /// same list and reads the lines back from it.
    /// </summary>
    public class MyStreamWriter
    {
        List<string> _list;
        public MyStreamWriter(List<string> value)
        {
            _list = value;

            // The list is cleared on construction, so anything it held before is lost and only
            // lines written through this writer remain.
            _list.Clear();
        }
        public void WriteLine(string str)
        {
            _list.Add(str);
        }
    }
    public class Global
    {
        #region 系统设定
        //语言版本
        public const string LANG_PATH = "CutLanageType";

        //外部访问（打开/关闭是否开启）
        public const string REGESTER_FATHERNODE_PATH = "SOFTWARE";
        public const string REGESTER_CHILDNODE_PATH = "Evnonex";
        //--------检查文件是否被占用---------开始-
        public readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;

        //检测文件被操作引用------------
        [DllImport("kernel32.dll")]
        public static extern IntPtr IsFileOpen(String pathName, int iReadWrite);

        //释放对文件或设备的引用
        [DllImport("kernel32.dll")]
        public static extern bool CloseFIleHandle(IntPtr hObject);

        //--------检查文件是否被占用--------结束
        /// <summary>
        /// 打开注册表对象
        /// </summary>
        /// <returns></returns>
        public static RegistryKey OpenRegester()
        {
            // Opens HKEY_CURRENT_USER\SOFTWARE for writing; CreateSubKey then opens the child key
            // if it exists and creates it if not, so the call also works on a first run. Each call
            // opens a new key object.
            RegistryKey software = Registry.CurrentUser.OpenSubKey(REGESTER_FATHERNODE_PATH, true);//true表示可写
            RegistryKey neibu = software.CreateSubKey(REGESTER_CHILDNODE_PATH);

            return neibu;
        }
        //----------------------------------------结束-

        //1.授权
        #region 随机8位数
        public static string Version = "V2022.1.13";

        /// <summary>
        /// Returns the value stored by the last ProRandomOnce call, or 0 if that has not yet run.
        /// </summary>
        public static int GetRandom8()
        {
            return proRandomOnce;
        }
        public static double TestV_MaxTimeNum = 720;
        public static int TestV_CurTimeNum = 0;
        public static int RenZheng_8位随机码 = 191;
        public static int RenZheng_2位随机码 = 25;
        public static Version_BiaoShi_Enum Version_BiaoShi = Version_BiaoShi_Enum.Test;
        public static int RenZheng_Lock_Time = 0;

        public static string RenZheng_隔离 = "****";
        private static int proRandomOnce = 0;
        public static int ProRandomOnce()
        {
            // Random.Next excludes its upper bound, so the result lies between 10000000 and
            // 99999998 and always has eight digits. It is stored so that GetRandom8 can read it
            // back later.
            proRandomOnce = new Random().Next(10000000, 99999999);
            return proRandomOnce;
        }
        #endregion
        #region 随机2位数

        public static int GetRandom2()
        {
            // The upper bound is exclusive, so results run from 10 to 98 and always have two
            // digits.
            return new Random().Next(10, 99);
        }
        #endregion

        //--------------------格博库启用标识
        public static string Lic_GeBoMoDao
        {
            get
            {
                // The fixed suffix is appended to boardID, so each board ID gives its own key
                // name.
                return boardID + "GeBoMoDao";
            }
        }
        public static string Lic_ZhiNengDao
        {
            get
            {
                return boardID + "ZhiNengDao";
            }
        }

        /// <summary>
        /// Each of the five instances passes its own letter prefix in its string arguments, which
        /// keeps their names apart.
        /// </summary>
        public static LicRenZheng Lic_基本款 = new LicRenZheng("a1", false, "a2", (11111111), "a3", 0, "a4", 0, "a5", 43200, "a6", 0, "a7", Version_BiaoShi_Enum.Test, "a8");
        public static LicRenZheng Lic_格博磨刀款 = new LicRenZheng("b1", false, "b2", (11111111), "b3", 0, "b4", 0, "b5", 43200, "b6", 0, "b7", Version_BiaoShi_Enum.Test, "b8");
        public static LicRenZheng Lic_纠偏款 = new LicRenZheng("c1", false, "c2", (11111111), "c3", 0, "c4", 0, "c5", 43200, "c6", 0, "c7", Version_BiaoShi_Enum.Test, "c8");
        public static LicRenZheng Lic_英文款 = new LicRenZheng("d1", false, "d2", (11111111), "d3", 0, "d4", 0, "d5", 43200, "d6", 0, "d7", Version_BiaoShi_Enum.Test, "d8");
        public static LicRenZheng Lic_走裁款 = new LicRenZheng("e1", false, "e2", (11111111), "e3", 0, "e4", 0, "e5", 43200, "e6", 0, "e7", Version_BiaoShi_Enum.Test, "e8");

        public static string Lic_lisence = "lic";
        public static bool Lic_initLisence = false;

        public static bool Lic_GeBoMoDao_IsOk = false;
        public static string Lic_GeBoMoDao_lic = "lic1";

        public static bool Lic_ZhiNengDao_IsOk = false;
        public static string Lic_ZhiNengDao_lic = "lic2";


        public static ThreeLic ThreeLic_1 = new ThreeLic(true, false, 2000, "three1enable", "three1ok", "three1time");
        public static ThreeLic ThreeLic_2 = new ThreeLic(true, false, 4000, "three2enable", "three2ok", "three2time");
        public static ThreeLic ThreeLic_3 = new ThreeLic(true, false, 6000, "three3enable", "three3ok", "three3time");
        public static string ThreeLic_TotalCounter_注册码标识 = "ThreeLic_TotalCounter";
        public static int ThreeLic_TotalCounter = 0;
        /// <summary>
        /// Reads back the run count kept in the registry, so the trial limits hold across restarts.
        /// </summary>
        public static void Init_ThreeLic()
        {
            // A missing registry value yields the default 0, so the counter starts at 0 on a
            // machine that has never stored it.
            ThreeLic_TotalCounter = Convert.ToInt32(OpenRegester().GetValue(ThreeLic_TotalCounter_注册码标识, 0));
        }
        /// <summary>
        /// Returns false as soon as any enabled tier that is not OK has a total count strictly
        /// above its Time; a count equal to Time still passes. For example, if tier 1 is enabled,
        /// not OK and has Time 2000, a counter of 2000 returns true and 2001 returns false. Tiers
        /// that are disabled or already OK are never checked.
        /// </summary>
        public static bool isCanRun_Three()
        {
            if (ThreeLic_1.isEnable)
            {
                if (!ThreeLic_1.isOK && ThreeLic_TotalCounter > ThreeLic_1.Time)
                {
                    return false;
                }
            }
            if (ThreeLic_2.isEnable )
            {
                if (!ThreeLic_2.isOK && ThreeLic_TotalCounter > ThreeLic_2.Time)
                {
                    return false;
                }
            }
            if (ThreeLic_3.isEnable )
            {
                if (!ThreeLic_3.isOK && ThreeLic_TotalCounter > ThreeLic_3.Time)
                {
                    return false;
                }
            }

            return true;
        }

        //--------------------格博库启用标识
        #region BZBC_布氏补偿
        public static BZBC_Note BZBC_Note_Cur = new BZBC_Note();
        public static BZBC_Note BZBC_Note_BackUp = new BZBC_Note();
        public static bool BZBC_XStatus = false;
        public static int BZBC_AxisNumBZBC = 8;
        public static double BZBC_StartMoveMaxDis = 60;
        public static bool BZBC_IsEnable
        {
            get
            {
                return MachineParaList.BZBC_Enable;
            }
        }
        public static bool BZBC_IsMoNi
        {
            get
            {
                return MachineParaList.BZBC_MoNi;
            }
        }

        #endregion
        #region 独立打印窗口
        public static bool IsShowBianMaPanInfo = false;//是否独立显示编码盘的信息
        #endregion
        #region 文件加工路径中独立，裁片号
        private static int _cutFilePenID = 0;
        /// <summary>
        /// Each read increments before returning, so the first read gives 1 and every read uses up
        /// an ID. When the counter reaches int.MaxValue it resets: from 2147483646 the increment
        /// gives 2147483647, which equals MaxValue, so the read returns 0.
        /// </summary>
        public static int CutFilePenID
        {
            get
            {

                _cutFilePenID++;
                if (_cutFilePenID >= int.MaxValue)
                {
                    _cutFilePenID = 0;
                }

                return _cutFilePenID;
            }
        }
        #endregion
        #region 保存生成的连续故弄玄虚
        public static bool IsSaveGcode = false;
        #endregion
        #region 等待传送带停止
        public static bool WaitCBeltStop = false;
        #endregion
        #region 皮纹读取条码信息
        public static bool PltRead_BarStart = false;
        public static bool PltRead_BarEnd = false;

        public static Stopwatch PltRead_watch = new Stopwatch();
        #endregion
        #region 编码盘
        private static int _cutDataID = 0;
        /// <summary>
        /// Same increment-and-wrap rule as CutFilePenID, with an independent counter.
        /// </summary>
        public static int CutDataID
        {
            get
            {

                _cutDataID++;
                if (_cutDataID >= int.MaxValue)
                {
                    _cutDataID = 0;
                }

                return _cutDataID;
            }
        }
        #endregion
        #region 编码盘
        private static int _cutDataID_File = 0;
        /// <summary>
        /// Same rule again, with its own counter, so reading one ID does not advance the others.
        /// </summary>
        public static int CutDataID_File
        {
            get
            {

                _cutDataID_File++;
                if (_cutDataID_File >= int.MaxValue)
                {
                    _cutDataID_File = 0;
                }

                return _cutDataID_File;
            }
        }
        #endregion
        #region 编码盘

        /// <summary>
        /// Wraps the private backing fields declared further down, with no checks on set.
        /// </summary>
        public static double curFileMinXofCutPos
        {
            set { m_curFileMinXofCutPos = value; }
            get { return m_curFileMinXofCutPos; }
        }
        public static double curFileMinYofCutPos
        {
            set { m_curFileMinYofCutPos = value; }
            get { return m_curFileMinYofCutPos; }
        }
        #endregion

        public static short DNum = 1;
        public static int IOBoardNum = 16;

        public static CardType CurCard = CardType.GG;
        public static string boardID = "";
        public static string NowDateTime
        {
            get
            {
                // Parts are joined by hyphens with no zero padding, so a minute of 5 appears as 5
                // rather than 05.
                return System.DateTime.Now.Year
                    + "-" + System.DateTime.Now.Month
                    + "-" + System.DateTime.Now.Day
                    + "-" + System.DateTime.Now.Hour
                    + "-" + System.DateTime.Now.Minute
                    + "-" + System.DateTime.Now.Second;
            }
        }

        public static double CurveMinDis = 0.8;
        public static double IntelligentRectifyXYSpeed = 50;
        public static double IntelligentRectifyXYAcc = 10000;
        public static double IntelligentRectifyXYDec = 10000;

        /// <summary>
        /// CFCallBack commands 42 and 90 use these three values when they send axes 5, 6 and 7 back
        /// to position 0.
        /// </summary>
        public static double IntelligentRectifyZSpeed = 130;
        public static double IntelligentRectifyZAcc = 150000;
        public static double IntelligentRectifyZDec = 150000;

        public static int IntelligentRectifyCalNum = 5;
        public static double StopDelayTime = 0.1;
        public static double EmgDec = 3000;//紧急制动
        public static bool IRectify_TestCtrl = false;
        public static int SplineDis = 10;

        public static string Directory_Para = "Para";
        public static string Directory_SysIni = "SysIni";

        public static List<OneBedLocus> BedList = new List<OneBedLocus>();

        public static double CutDis_RealTime = 0;
        public static BedTaskEnum curBedTask = BedTaskEnum.None;

        public static double curMinXofFileData = 0;
        public static double curMinYofFileData = 0;
        public static double curMaxXofCutPos = 0;
        public static double curMaxYofCutPos = 0;

        private static double m_curFileMinXofCutPos = 0;
        private static double m_curFileMinYofCutPos = 0;
        public static double curCutFilm_LDownX = 0;
        public static double curCutFilm_LDownY = 0;
        public static double curCutFilm_RDownX = 0;
        public static double curCutFilm_RDownY = 0;

        public static double curCutFilm_LUpX = 0;
        public static double curCutFilm_LUpY = 0;
        public static double curCutFilm_RUpX = 0;
        public static double curCutFilm_RUpY = 0;

        public static short errorRet = 0;
        public static Info curInfo = Info.Space;
        public static InfoWarn curInfoWarn = InfoWarn.Space;
        public static string GuGaoApiErrorRtn = "";
        public static uint LastErrorMsgOfMotionCard_GM = 0;
        public static ushort LastErrorMsgOfMotionCard_X = 0;
        public static ushort LastErrorMsgOfMotionCard_Y = 0;
        public static ushort LastErrorMsgOfMotionCard_Z = 0;
        public static ushort LastErrorMsgOfMotionCard_U = 0;
        public static ushort LastErrorMsgOfMotionCard_A = 0;
        public static ushort LastErrorMsgOfMotionCard_B = 0;
        public static ushort LastErrorMsgOfMotionCard_C = 0;
        public static ushort LastErrorMsgOfMotionCard_D = 0;

        public static Info GetApiInfo(short apiret)
        {
            // Maps six known return codes to alarms. Any other code, 0 included, falls to the
            // default and yields Alarm_API_BOARD_NO_RESPONSE, the same alarm as -7, so the method
            // has no success result.
            switch (apiret)
            {
                case -1:
                    {
                        return Info.Alarm_API_COMMUNICATION_FAILED;
                    }
                case 1:
                    {
                        return Info.Alarm_API_INSTRUCTIONS_IS_WRONG;
                    }
                case 2:
                    {
                        return Info.Alarm_API_LICENSE_NOT_SUPPORT;
                    }
                case 7:
                    {
                        return Info.Alarm_API_PARA_OF_INSTRUCTIONS_IS_WRONG;
                    }
                case -7:
                    {
                        return Info.Alarm_API_BOARD_NO_RESPONSE;
                    }
                case -6:
                    {
                        return Info.Alarm_API_BOARD_OPEN_FAILED;
                    }
                default:
                    {
                        return Info.Alarm_API_BOARD_NO_RESPONSE;
                    }
            }
        }
        #endregion

    }

}
