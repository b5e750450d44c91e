/*
 * Holds one job's cutting parameters as static fields shared across the process. Each parameter
 * has a static property whose setter clamps the value with Getrange, plus Name_, MinV_, MaxV_,
 * Unit_, Option_, RowIndex_ and Explain_ fields that describe it for display. The same values are
 * saved in two formats: an INI section named Simple, read and written through an in-memory
 * MemIniFile, and an XML root element Simple, written with XmlTextWriter and read element by
 * element through File_xml. Readers assign through the properties, so loaded values are clamped,
 * and writers read the backing fields directly.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Management;

namespace CutControl
{
    /// <summary>
    /// Every member is static, so any instance made with the public constructor shares the same
    /// values. An instance holds no state of its own.
    /// </summary>
    public class SimpleParaList
    {
        #region 变量

        /// <summary>
        /// Backing field for CutProcess. It is written to both files as an int and cast back on
        /// load, and that cast does not check that the number is a defined member of CutProcess.
        /// </summary>
        private static CutProcess cutProcess;
        /// <summary>
        /// Upper bound used by the StartCutNum and EndCutNum setters. No clamp is applied to it and
        /// neither file stores it, so it must be set before those two numbers are loaded. While it
        /// is 0 or less, both numbers are held to 1.
        /// </summary>
        private static int clothMaxNum;
        private static int startCutNum;
        private static int endCutNum;
        /// <summary>
        /// Starts at 1000, which is above the 0..50 range the IsBeside_Dis setter applies. The
        /// first assignment or load replaces it with a clamped value.
        /// </summary>
        private static int isBeside_Dis = 1000;
        private static int beside_Dis_AccAft = 1000;
        /// <summary>
        /// Backing field of the BesideDis_Speed property. Both files use the key
        /// BesideDis_SpeedScale, which matches this field name rather than the property name.
        /// </summary>
        private static int besideDis_SpeedScale = 40;
        private static double raiseCutAngle;
        private static double rotateCutAngle;
        private static int cut_Speed_Normal;
        private static int cut_Speed_LowSpeed;


        /// <summary>
        /// Backing field of KnifeShock_Normal. Its upper bound comes from MachineParaList.KRN_Max
        /// instead of a MinV_/MaxV_ pair.
        /// </summary>
        private static int knifeShock_Normal;
        private static int knifeShock_LowSpeed;
        /// <summary>
        /// Backing field of AirPressCut. The setter compares against this old value to decide
        /// whether IsAirPressCutChanged is raised.
        /// </summary>
        private static int airPressCut;
        private static double grindDis;
        private static double cutDownBef;
        private static double cutDownAft;
        private static double cutDownStartPos;
        private static double cutDownEndPos;
        private static double inSideLineCutDownBef;
        private static double inSideLineCutDownAft;
        private static double assignCutDownBef;
        private static double assignCutDownAft;
        private static double iCutDis;
        /// <summary>
        /// Holds an ICutMethod that is saved as its int value and restored with an unchecked cast.
        /// </summary>
        private static ICutMethod iCutMethod;
        /// <summary>
        /// Both knife-raise choices are saved as ints and restored with unchecked casts to
        /// IsKnifeRaise.
        /// </summary>
        private static IsKnifeRaise isKnifeRaiseBef;
        private static IsKnifeRaise isKnifeRaiseAft;
        /// <summary>
        /// 在剪裁中研磨刀时刀的转动次数
        /// </summary>
        private static int krn_Grind;
        /// <summary>
        /// X方向切割倍率-基准值
        /// </summary>
        private static double magnificationXNorm;
        /// <summary>
        /// X方向切割倍率-设定值
        /// </summary>
        private static double magnificationXSet;
        /// <summary>
        /// Y方向切割倍率-基准值
        /// </summary>
        private static double magnificationYNorm;
        /// <summary>
        /// Y方向切割倍率-设定值
        /// </summary>
        private static double magnificationYSet;
        /// <summary>
        /// 是否使用刀冷却装置
        /// </summary>
        private static bool isUseCoolKnife;
        /// <summary>
        /// 进给前冷却
        /// </summary>
        private static double coolKnife_ForwardTime;
        /// <summary>
        /// 开启喷油时间
        /// </summary>
        private static double coolKnife_PenTime;
        /// <summary>
        /// 喷油间隔距离
        /// </summary>
        private static double coolKnife_DisOfPen;

        #region -显示属性-

        #region //是否使用刀冷却装置//

        /// <summary>
        /// A plain boolean with no range check. It is stored as a bool by every writer and read
        /// back with GetBool.
        /// </summary>
        public static bool IsUseCoolKnife
        {
            get
            {
                return isUseCoolKnife;
            }
            set
            {
                isUseCoolKnife = value;
            }
        }

        /// <summary>
        /// Name_ holds the label and Unit_ the unit. MinV_/MaxV_ are empty strings for choice
        /// parameters like this one, Option_ fields hold the labels offered for each choice, and
        /// every RowIndex_ and Explain_ field starts at 0 or empty, with nothing in this class
        /// changing them.
        /// </summary>
        public static string Name_IsUseCoolKnife = "是否使用刀冷却装置";
        public static string MinV_IsUseCoolKnife = "";
        public static string MaxV_IsUseCoolKnife = "";
        public static string Option_IsUseCoolKnife_Use = "使用";
        public static string Option_IsUseCoolKnife_UnUse = "不使用";
        public static string Unit_IsUseCoolKnife = "";
        public static int RowIndex_IsUseCoolKnife = 0;
        public static string Explain_IsUseCoolKnife = "";
        #endregion

        #region //前进时间//

        public static double CoolKnife_ForwardTime
        {
            get
            {
                return coolKnife_ForwardTime;
            }
            set
            {
                // Clamped to the live MinV_/MaxV_ fields below, 0..5 s. For example, 7.5 becomes 5
                // and -1 becomes 0. The readers pass 0.2 as the default.
                Getrange(ref value, MinV_CoolKnife_ForwardTime, MaxV_CoolKnife_ForwardTime);
                coolKnife_ForwardTime = value;
            }
        }

        public static string Name_CoolKnife_ForwardTime = "前进时间";
        /// <summary>
        /// These limits are read by the setter on every assignment, so changing them at runtime
        /// changes the clamp applied from then on.
        /// </summary>
        public static double MinV_CoolKnife_ForwardTime = 0;
        public static double MaxV_CoolKnife_ForwardTime = 5;
        public static string Unit_CoolKnife_ForwardTime = "s";
        public static int RowIndex_CoolKnife_ForwardTime = 0;
        public static string Explain_CoolKnife_ForwardTime = "";
        #endregion

        #region //喷油时间//

        public static double CoolKnife_PenTime
        {
            get
            {
                return coolKnife_PenTime;
            }
            set
            {
                // Clamped to 0..30 s, so 45 becomes 30. The readers pass 5 as the default.
                Getrange(ref value, MinV_CoolKnife_PenTime, MaxV_CoolKnife_PenTime);
                coolKnife_PenTime = value;
            }
        }

        public static string Name_CoolKnife_PenTime = "喷油时间";
        public static double MinV_CoolKnife_PenTime = 0;
        public static double MaxV_CoolKnife_PenTime = 30;
        public static string Unit_CoolKnife_PenTime = "s";
        public static int RowIndex_CoolKnife_PenTime = 0;
        public static string Explain_CoolKnife_PenTime = "";
        #endregion

        /// <summary>
        /// 喷油间隔距离（大于0）
        /// </summary>
        public static double CoolKnife_DisOfPen
        {
            get
            {
                return coolKnife_DisOfPen;
            }
            set
            {
                // The 0.01 m lower limit keeps the spacing above zero. A loaded 0 or negative
                // value becomes 0.01, and 12 becomes 10.
                Getrange(ref value, MinV_CoolKnife_DisOfPen, MaxV_CoolKnife_DisOfPen);
                coolKnife_DisOfPen = value;
            }
        }

        public static string Name_CoolKnife_DisOfPen = "喷油间隔距离";
        /// <summary>
        /// 喷油间隔距离（大于0）
        /// </summary>
        public static double MinV_CoolKnife_DisOfPen = 0.01;
        public static double MaxV_CoolKnife_DisOfPen = 10;
        public static string Unit_CoolKnife_DisOfPen = "m";
        public static int RowIndex_CoolKnife_DisOfPen = 0;
        public static string Explain_CoolKnife_DisOfPen = "";
        #endregion

        #endregion


        #region -生成器-

        /// <summary>
        /// Empty constructor; nothing needs an instance, since all members are static.
        /// </summary>
        public SimpleParaList()
        {

        }

        #endregion


        #region 变量的属性和类型转换

        #region -剪裁流程-
        /// <summary>
        /// 剪裁流程
        /// </summary>
        public static CutProcess CutProcess
        {
            get
            {
                return cutProcess;
            }
            set
            {
                // Stored without a range check. The three Option_CutProcess labels below are the
                // display texts for the choices.
                cutProcess = value;
            }
        }

        public static string Name_CutProcess = "剪裁流程";
        public static string MinV_CutProcess = "";
        public static string MaxV_CutProcess = "";
        public static string Unit_CutProcess = "";
        public static string Option_CutProcess_ALL = "全部裁剪";
        public static string Option_CutProcess_Some = "多个衣片裁剪";
        public static string Option_CutProcess_One = "对指定衣片裁剪";
        public static int RowIndex_CutProcess = 0;
        public static string Explain_CutProcess = "";
        #endregion

        #region -总衣片数-

        /// <summary>
        /// 总衣片数
        /// </summary>
        public static int ClothMaxNum
        {
            get
            {
                return clothMaxNum;
            }
            set
            {
                // Setting this does not re-clamp startCutNum or endCutNum, which are only checked
                // again when they are next assigned.
                clothMaxNum = value;
            }
        }

        #endregion

        #region -剪裁开始衣片号-

        /// <summary>
        /// 剪裁开始衣片号
        /// </summary>
        public static int StartCutNum
        {
            get
            {
                return startCutNum;
            }
            set
            {
                // The range is MinV_StartCutNum (1) up to ClothMaxNum, or up to 1 when ClothMaxNum
                // is not positive. MaxV_StartCutNum is not consulted. With ClothMaxNum 20, a value
                // of 25 becomes 20; with ClothMaxNum 0, any value becomes 1.
                Getrange(ref value, MinV_StartCutNum, ClothMaxNum > 0 ? ClothMaxNum : 1);
                startCutNum = value;
            }
        }

        public static string Name_StartCutNum = "剪裁开始衣片号";
        public static int MinV_StartCutNum = 1;
        /// <summary>
        /// Display value only. The setter's real upper limit comes from ClothMaxNum.
        /// </summary>
        public static int MaxV_StartCutNum = 1;
        public static string Unit_StartCutNum = "";
        public static int RowIndex_StartCutNum = 0;
        public static string Explain_StartCutNum = "";
        #endregion

        #region -剪裁结束衣片号-

        /// <summary>
        /// 剪裁结束衣片号
        /// </summary>
        public static int EndCutNum
        {
            get
            {
                return endCutNum;
            }
            set
            {
                // The lower bound is the start number stored at this moment (or 1 if it is not
                // positive), and the upper bound is ClothMaxNum (or 1). Example: ClothMaxNum 30,
                // startCutNum 12, value 5 gives 12. If the start number exceeds the current
                // maximum, Getrange returns the maximum. So StartCutNum has to be assigned first
                // for the pair to stay ordered.
                Getrange(ref value, startCutNum > 0 ? startCutNum : 1, ClothMaxNum > 0 ? ClothMaxNum : 1);
                endCutNum = value;
            }
        }



        public static string Name_EndCutNum = "剪裁结束衣片号";
        public static int MinV_EndCutNum = 1;
        /// <summary>
        /// Display value only. The setter above derives both bounds from startCutNum and
        /// ClothMaxNum.
        /// </summary>
        public static int MaxV_EndCutNum = 1;
        public static string Unit_EndCutNum = "";
        public static int RowIndex_EndCutNum = 0;
        public static string Explain_EndCutNum = "";
        #endregion

        #region -刀片上升转换角度-

        /// <summary>
        /// 刀片上升转换角度(升角)
        /// </summary>
        public static double RaiseCutAngle
        {
            get
            {
                return raiseCutAngle;
            }
            set
            {
                // Clamped to 1..180 degrees. The readers' default of 150 lies inside this range.
                Getrange(ref value, MinV_RaiseCutAngle, MaxV_RaiseCutAngle);
                raiseCutAngle = value;
            }
        }

        public static string Name_RaiseCutAngle = "刀片上升转换角度";
        public static int MinV_RaiseCutAngle = 1;
        public static int MaxV_RaiseCutAngle = 180;
        public static string Unit_RaiseCutAngle = "°";
        public static int RowIndex_RaiseCutAngle = 0;
        public static string Explain_RaiseCutAngle = "";
        #endregion

        #region //衣片临近距离//

        /// <summary>
        /// 衣片临近距离
        /// </summary>
        public static int IsBeside_Dis
        {
            get
            {
                return isBeside_Dis;
            }
            set
            {
                // Clamped to 0..50 mm. The readers pass 1 as the default.
                Getrange(ref value, MinV_IsBeside_Dis, MaxV_IsBeside_Dis);
                isBeside_Dis = value;
            }
        }

        public static string Name_IsBeside_Dis = "衣片临近距离";
        public static int MinV_IsBeside_Dis = 0;
        public static int MaxV_IsBeside_Dis = 50;
        public static string Unit_IsBeside_Dis = "mm";
        public static int RowIndex_IsBeside_Dis = 0;
        #endregion

        #region //衣片临近区域后的加速度//
        /// <summary>
        /// 衣片临近区域后的加速度
        /// </summary>
        public static int Beside_Dis_AccAft
        {
            get
            {
                return beside_Dis_AccAft;
            }
            set
            {
                // Clamped to 1..4000 mm/s2, so 0 becomes 1. The readers pass 500 as the default.
                Getrange(ref value, MinV_Beside_Dis_AccAft, MaxV_Beside_Dis_AccAft);
                beside_Dis_AccAft = value;
            }
        }
        public static string Name_Beside_Dis_AccAft = "衣片临近区域后的加速度";
        public static int MinV_Beside_Dis_AccAft = 1;
        public static int MaxV_Beside_Dis_AccAft = 4000;
        public static string Unit_Beside_Dis_AccAft = "mm/s2";
        public static int RowIndex_Beside_Dis_AccAft = 0;
        #endregion

        #region //衣片相邻切割速度比例//

        /// <summary>
        /// 衣片相邻切割速度比例
        /// </summary>
        public static int BesideDis_Speed
        {
            get
            {
                return besideDis_SpeedScale;
            }
            set
            {
                // A percentage clamped to 1..100, stored in besideDis_SpeedScale and saved under
                // that key.
                Getrange(ref value, MinV_BesideDis_SpeedScale, MaxV_BesideDis_SpeedScale);
                besideDis_SpeedScale = value;
            }
        }

        public static string Name_BesideDis_SpeedScale = "衣片相邻切割速度比例";
        public static int MinV_BesideDis_SpeedScale = 1;
        public static int MaxV_BesideDis_SpeedScale = 100;
        public static string Unit_BesideDis_SpeedScale = "%";
        public static int RowIndex_BesideDis_SpeedScale = 0;
        #endregion

        #region -刀片转换角度-

        /// <summary>
        /// 刀片转换角度 角度差超过此范围视为尖点，减速并完成转矩动作
        /// </summary>
        public static double RotateCutAngle
        {
            get
            {
                return rotateCutAngle;
            }
            set
            {
                // Clamped to 1..15 degrees. The readers pass 40 as the default, so whenever a
                // reader returns that default, the stored angle becomes 15.
                Getrange(ref value, MinV_RotateCutAngle, MaxV_RotateCutAngle);
                rotateCutAngle = value;
            }
        }

        public static string Name_RotateCutAngle = "刀片转换角度";
        public static int MinV_RotateCutAngle = 1;
        public static int MaxV_RotateCutAngle = 15;
        public static string Unit_RotateCutAngle = "°";
        public static int RowIndex_RotateCutAngle = 0;
        public static string Explain_RotateCutAngle = "";
        #endregion

        #region -抬刀动作：压盘抬起的延后时间-
        /// <summary>
        /// This group has only display metadata. The class holds no value, property or file key for
        /// the delay.
        /// </summary>
        public static string Name_KnifeUp_KnifeFirst_DelayTime = "抬刀动作：压盘抬起的延后时间";
        public static double MinV_KnifeUp_KnifeFirst_DelayTime = 0;
        public static double MaxV_KnifeUp_KnifeFirst_DelayTime = 2000;
        public static string Unit_KnifeUp_KnifeFirst_DelayTime = "ms";
        public static int RowIndex_KnifeUp_KnifeFirst_DelayTime = 0;
        public static string Explain_KnifeUp_KnifeFirst_DelayTime = "";
        #endregion

        #region -剪裁速度-

        /// <summary>
        /// 剪裁速度（普通）
        /// </summary>
        public static int Cut_Speed_Normal
        {
            get
            {
                return cut_Speed_Normal;
            }
            set
            {
                // Clamped to 1..55 m/min. The readers pass 20 as the default.
                Getrange(ref value, MinV_Cut_Speed_Normal, MaxV_Cut_Speed_Normal);
                cut_Speed_Normal = value;
            }
        }

        public static string Name_Cut_Speed_Normal = "剪裁速度";
        public static int MinV_Cut_Speed_Normal = 1;
        public static int MaxV_Cut_Speed_Normal = 55;
        public static string Unit_Cut_Speed_Normal = "m/min";
        public static int RowIndex_Cut_Speed_Normal = 0;
        public static string Explain_Cut_Speed_Normal = "";
        #endregion

        #region -剪裁速度低速-

        /// <summary>
        /// 剪裁速度低速
        /// </summary>
        public static int Cut_Speed_LowSpeed
        {
            get
            {
                return cut_Speed_LowSpeed;
            }
            set
            {
                // A percentage clamped to 1..100. The readers pass 60 as the default.
                Getrange(ref value, MinV_Cut_Speed_LowSpeed, MaxV_Cut_Speed_LowSpeed);
                cut_Speed_LowSpeed = value;
            }
        }



        public static string Name_Cut_Speed_LowSpeed = "剪裁速度低速";
        public static int MinV_Cut_Speed_LowSpeed = 1;
        public static int MaxV_Cut_Speed_LowSpeed = 100;
        public static string Unit_Cut_Speed_LowSpeed = "%";
        public static int RowIndex_Cut_Speed_LowSpeed = 0;
        public static string Explain_Cut_Speed_LowSpeed = "";
        #endregion

        #region -切刀速度-

        /// <summary>
        /// 切刀速度
        /// </summary>
        public static int KnifeShock_Normal
        {
            get
            {
                return knifeShock_Normal;
            }
            set
            {
                // The upper limit is MachineParaList.KRN_Max, read on each assignment.
                // MaxV_KnifeShock_Normal instead copied KRN_Max once, when static fields were
                // initialised, so the two can differ if KRN_Max changes later. The reader default
                // of 3000 survives only if KRN_Max is at least 3000.
                Getrange(ref value, 0, MachineParaList.KRN_Max);
                knifeShock_Normal = value;
            }
        }

        public static string Name_KnifeShock_Normal = "切刀速度";
        public static int MinV_KnifeShock_Normal = 0;
        public static int MaxV_KnifeShock_Normal = MachineParaList.KRN_Max;
        public static string Unit_KnifeShock_Normal = "转/min";
        public static int RowIndex_KnifeShock_Normal = 0;
        public static string Explain_KnifeShock_Normal = "";
        #endregion

        #region -切刀速度低速-
        /// <summary>
        /// 切刀速度低速
        /// </summary>
        public static int KnifeShock_LowSpeed
        {
            get
            {
                return knifeShock_LowSpeed;
            }
            set
            {
                // A percentage clamped to 10..100, so 5 becomes 10. The readers pass 60 as the
                // default.
                Getrange(ref value, MinV_KnifeShock_LowSpeed, MaxV_KnifeShock_LowSpeed);
                knifeShock_LowSpeed = value;
            }
        }

        public static string Name_KnifeShock_LowSpeed = "切刀速度低速";
        public static int MinV_KnifeShock_LowSpeed = 10;
        public static int MaxV_KnifeShock_LowSpeed = 100;
        public static string Unit_KnifeShock_LowSpeed = "%";
        public static int RowIndex_KnifeShock_LowSpeed = 0;
        public static string Explain_KnifeShock_LowSpeed = "";
        #endregion

        #region -剪裁时的抽气压力-

        /// <summary>
        /// 剪裁时的抽气压力 0~7
        /// </summary>
        public static int AirPressCut
        {
            get
            {
                return airPressCut;
            }
            set
            {
                Getrange(ref value, MinV_AirPressCut, MaxV_AirPressCut);
                // The flag is raised only when the clamped value differs from the stored one.
                // Example: stored 1, loaded 9, clamped to 7, flag set. Loading the same pressure
                // again leaves the flag as it was.
                if (airPressCut != value) IsAirPressCutChanged = true;
                airPressCut = value;
            }
        }

        /// <summary>
        /// Only the AirPressCut setter writes it, and only to true. Nothing in this class sets it
        /// back to false.
        /// </summary>
        public static bool IsAirPressCutChanged = false;

        public static string Name_AirPressCut = "剪裁时的抽气压力";
        public static int MinV_AirPressCut = 0;
        public static int MaxV_AirPressCut = 7;
        public static string Unit_AirPressCut = "";
        public static int RowIndex_AirPressCut = 0;
        public static string Explain_AirPressCut = "";
        #endregion

        #region -剪裁速度（转角）-

        /// <summary>
        /// Display metadata only; the class keeps no corner speed value or file key.
        /// </summary>
        public static string Name_Cut_Speed_Corner = "剪裁速度（转角）";
        public static int MinV_Cut_Speed_Corner = 1;
        public static int MaxV_Cut_Speed_Corner = 55;
        public static string Unit_Cut_Speed_Corner = "m/min";
        public static int RowIndex_Cut_Speed_Corner = 0;
        public static string Explain_Cut_Speed_Corner = "";
        #endregion

        #region -剪裁速度（曲线）-

        /// <summary>
        /// Display metadata only; no spline speed value is stored or persisted here.
        /// </summary>
        public static string Name_Cut_Speed_Spline = "剪裁速度（曲线）";
        public static int MinV_Cut_Speed_Spline = 1;
        public static int MaxV_Cut_Speed_Spline = 55;
        public static string Unit_Cut_Speed_Spline = "m/min";
        public static int RowIndex_Cut_Speed_Spline = 0;
        public static string Explain_Cut_Speed_Spline = "";
        #endregion

        #region -震动刀转动次数（角部）-

        /// <summary>
        /// Display metadata only. The upper limit copies MachineParaList.KRN_Max once, at static
        /// initialisation.
        /// </summary>
        public static string Name_KnifeShock_Corner = "震动刀转动次数（角部）";
        public static int MinV_KnifeShock_Corner = 0;
        public static int MaxV_KnifeShock_Corner = MachineParaList.KRN_Max;
        public static string Unit_KnifeShock_Corner = "转/min";
        public static int RowIndex_KnifeShock_Corner = 0;
        public static string Explain_KnifeShock_Corner = "";
        #endregion

        #region -震动刀转动次数（曲线）-

        /// <summary>
        /// Display metadata only, with the same one-time copy of KRN_Max as the corner entry.
        /// </summary>
        public static string Name_KnifeShock_Spline = "震动刀转动次数（曲线）";
        public static int MinV_KnifeShock_Spline = 0;
        public static int MaxV_KnifeShock_Spline = MachineParaList.KRN_Max;
        public static string Unit_KnifeShock_Spline = "转/min";
        public static int RowIndex_KnifeShock_Spline = 0;
        public static string Explain_KnifeShock_Spline = "";
        #endregion

        #region -发生研磨的间隔-

        /// <summary>
        /// 发生研磨的间隔
        /// </summary>
        public static double GrindDis
        {
            get
            {
                return grindDis;
            }
            set
            {
                // Clamped to 0.01..10 m, so the readers' default of 0 is raised to 0.01 on load.
                Getrange(ref value, MinV_GrindDis, MaxV_GrindDis);
                grindDis = value;
            }
        }

        public static string Name_GrindDis = "发生研磨的间隔";
        public static double MinV_GrindDis = 0.01;
        public static double MaxV_GrindDis = 10;
        public static string Unit_GrindDis = "m";
        public static int RowIndex_GrindDis = 0;
        public static string Explain_GrindDis = "";
        #endregion

        #region -切刀深度-

        #region -切断（前）-

        /// <summary>
        /// 切断（前）
        /// </summary>
        public static double CutDownBef
        {
            get
            {
                return cutDownBef;
            }
            set
            {
                // Every depth offset in this group (front, back, start, end, inner line, assigned)
                // shares the -10..10 mm clamp and a reader default of 0.
                Getrange(ref value, MinV_CutDownBef, MaxV_CutDownBef);
                cutDownBef = value;
            }
        }

        public static string Name_CutDownBef = "切断（前）";
        public static double MinV_CutDownBef = -10;
        public static double MaxV_CutDownBef = 10;
        public static string Unit_CutDownBef = "mm";
        public static int RowIndex_CutDownBef = 0;
        public static string Explain_CutDownBef = "";
        #endregion

        #region -切断（后）-

        /// <summary>
        /// 切断（后）
        /// </summary>
        public static double CutDownAft
        {
            get
            {
                return cutDownAft;
            }
            set
            {
                // A value such as -12.5 becomes -10, and 10.3 becomes 10.
                Getrange(ref value, MinV_CutDownAft, MaxV_CutDownAft);
                cutDownAft = value;
            }
        }


        public static string Name_CutDownAft = "切断（后）";
        public static double MinV_CutDownAft = -10;
        public static double MaxV_CutDownAft = 10;
        public static string Unit_CutDownAft = "mm";
        public static int RowIndex_CutDownAft = 0;
        public static string Explain_CutDownAft = "";
        #endregion

        #region -始点切断-

        /// <summary>
        /// 始点切断
        /// </summary>
        public static double CutDownStartPos
        {
            get
            {
                return cutDownStartPos;
            }
            set
            {
                // Clamped to -10..10 mm like the other depth offsets.
                Getrange(ref value, MinV_CutDownStartPos, MaxV_CutDownStartPos);
                cutDownStartPos = value;
            }
        }



        public static string Name_CutDownStartPos = "始点切断";
        public static double MinV_CutDownStartPos = -10;
        public static double MaxV_CutDownStartPos = 10;
        public static string Unit_CutDownStartPos = "mm";
        public static int RowIndex_CutDownStartPos = 0;
        public static string Explain_CutDownStartPos = "";
        #endregion

        #region -终点切断-

        /// <summary>
        /// 终点切断
        /// </summary>
        public static double CutDownEndPos
        {
            get
            {
                return cutDownEndPos;
            }
            set
            {
                // Clamped to -10..10 mm like the other depth offsets.
                Getrange(ref value, MinV_CutDownEndPos, MaxV_CutDownEndPos);
                cutDownEndPos = value;
            }
        }

        public static string Name_CutDownEndPos = "终点切断";
        public static double MinV_CutDownEndPos = -10;
        public static double MaxV_CutDownEndPos = 10;
        public static string Unit_CutDownEndPos = "mm";
        public static int RowIndex_CutDownEndPos = 0;
        public static string Explain_CutDownEndPos = "";
        #endregion

        #region -内部线切断（前）-
        /// <summary>
        /// 内部线切断（前）
        /// </summary>
        public static double InSideLineCutDownBef
        {
            get
            {
                return inSideLineCutDownBef;
            }
            set
            {
                // Clamped to -10..10 mm like the other depth offsets.
                Getrange(ref value, MinV_InSideLineCutDownBef, MaxV_InSideLineCutDownBef);
                inSideLineCutDownBef = value;
            }
        }

        public static string Name_InSideLineCutDownBef = "内部线切断（前）";
        public static double MinV_InSideLineCutDownBef = -10;
        public static double MaxV_InSideLineCutDownBef = 10;
        public static string Unit_InSideLineCutDownBef = "mm";
        public static int RowIndex_InSideLineCutDownBef = 0;
        public static string Explain_InSideLineCutDownBef = "";
        #endregion

        #region -内部线切断（后）-

        /// <summary>
        /// 内部线切断（后）
        /// </summary>
        public static double InSideLineCutDownAft
        {
            get
            {
                return inSideLineCutDownAft;
            }
            set
            {
                // Clamped to -10..10 mm like the other depth offsets.
                Getrange(ref value, MinV_InSideLineCutDownAft, MaxV_InSideLineCutDownAft);
                inSideLineCutDownAft = value;
            }
        }

        public static string Name_InSideLineCutDownAft = "内部线切断（后）";
        public static double MinV_InSideLineCutDownAft = -10;
        public static double MaxV_InSideLineCutDownAft = 10;
        public static string Unit_InSideLineCutDownAft = "mm";
        public static int RowIndex_InSideLineCutDownAft = 0;
        public static string Explain_InSideLineCutDownAft = "";
        #endregion

        #region -指定切断（前）-

        /// <summary>
        /// 指定切断（前）
        /// </summary>
        public static double AssignCutDownBef
        {
            get
            {
                return assignCutDownBef;
            }
            set
            {
                // Clamped to -10..10 mm like the other depth offsets.
                Getrange(ref value, MinV_AssignCutDownBef, MaxV_AssignCutDownBef);
                assignCutDownBef = value;
            }
        }

        public static string Name_AssignCutDownBef = "指定切断（前）";
        public static double MinV_AssignCutDownBef = -10;
        public static double MaxV_AssignCutDownBef = 10;
        public static string Unit_AssignCutDownBef = "mm";
        public static int RowIndex_AssignCutDownBef = 0;
        public static string Explain_AssignCutDownBef = "";
        #endregion

        #region -指定切断（后）-

        /// <summary>
        /// 指定切断（后）
        /// </summary>
        public static double AssignCutDownAft
        {
            get
            {
                return assignCutDownAft;
            }
            set
            {
                // Clamped to -10..10 mm like the other depth offsets.
                Getrange(ref value, MinV_AssignCutDownAft, MaxV_AssignCutDownAft);
                assignCutDownAft = value;
            }
        }

        public static string Name_AssignCutDownAft = "指定切断（后）";
        public static double MinV_AssignCutDownAft = -10;
        public static double MaxV_AssignCutDownAft = 10;
        public static string Unit_AssignCutDownAft = "mm";
        public static int RowIndex_AssignCutDownAft = 0;
        public static string Explain_AssignCutDownAft = "";
        #endregion

        #endregion

        #region -I刀口的深度-      

        /// <summary>
        /// I刀口的深度
        /// </summary>
        public static double ICutDis
        {
            get
            {
                return iCutDis;
            }
            set
            {
                // Clamped to 0..10 mm. Per the unit label, 0 means the depth follows the CAD data,
                // and the readers default to 0.
                Getrange(ref value, MinV_ICutDis, MaxV_ICutDis);
                iCutDis = value;
            }
        }

        public static string Name_ICutDis = "I刀口的深度";
        public static double MinV_ICutDis = 0;
        public static double MaxV_ICutDis = 10;
        public static string Unit_ICutDis = "mm(0表示按照CAD数据)";
        public static int RowIndex_ICutDis = 0;
        public static string Explain_ICutDis = "";
        #endregion

        #region -I刀口的剪裁方法-

        /// <summary>
        /// I刀口的剪裁方法
        /// </summary>
        public static ICutMethod ICutMethod
        {
            get
            {
                return iCutMethod;
            }
            set
            {
                // No range check. The three Option_ICutMethod labels below are the texts for
                // before, during and after the outer line cut.
                iCutMethod = value;
            }
        }

        public static string Name_ICutMethod = "I刀口的剪裁方法";
        public static string MinV_ICutMethod = "";
        public static string MaxV_ICutMethod = "";
        public static string Unit_ICutMethod = "";
        public static string Option_ICutMethod_Bef = "外周线的剪裁前";
        public static string Option_ICutMethod_Mid = "外周线的剪裁中";
        public static string Option_ICutMethod_Aft = "外周线的剪裁后";
        public static int RowIndex_ICutMethod = 0;
        public static string Explain_ICutMethod = "";
        #endregion

        #region -I刀口剪裁前的刀片上升-

        /// <summary>
        /// I刀口剪裁前的刀片上升
        /// </summary>
        public static IsKnifeRaise IsKnifeRaiseBef
        {
            get
            {
                return isKnifeRaiseBef;
            }
            set
            {
                // No check. The value comes back from files through an unchecked int cast.
                isKnifeRaiseBef = value;
            }
        }

        public static string Name_IsKnifeRaiseBef = "I刀口剪裁前的刀片上升";
        public static string MinV_IsKnifeRaiseBef = "";
        public static string MaxV_IsKnifeRaiseBef = "";
        public static string Unit_IsKnifeRaiseBef = "";
        public static string Option_IsKnifeRaiseBef_Up = "刀具上升";
        public static string Option_IsKnifeRaiseBef_NoUp = "刀具不上升";
        public static int RowIndex_IsKnifeRaiseBef = 0;
        public static string Explain_IsKnifeRaiseBef = "";
        #endregion

        #region -I刀口剪裁后的刀片上升-

        /// <summary>
        /// I刀口剪裁后的刀片上升
        /// </summary>
        public static IsKnifeRaise IsKnifeRaiseAft
        {
            get
            {
                return isKnifeRaiseAft;
            }
            set
            {
                // Same handling as IsKnifeRaiseBef, but saved under its own key.
                isKnifeRaiseAft = value;
            }
        }

        public static string Name_IsKnifeRaiseAft = "I刀口剪裁后的刀片上升";
        public static string MinV_IsKnifeRaiseAft = "";
        public static string MaxV_IsKnifeRaiseAft = "";
        public static string Unit_IsKnifeRaiseAft = "";
        public static string Option_IsKnifeRaiseAft_Up = "刀具上升";
        public static string Option_IsKnifeRaiseAft_NoUp = "刀具不上升";
        public static int RowIndex_IsKnifeRaiseAft = 0;
        public static string Explain_IsKnifeRaiseAft = "";
        #endregion

        #region -布料的溶着程度-

        /// <summary>
        /// 布料的溶着程度
        /// </summary>
        public static string Name_ClothBurntLevel = "布料的溶着程度";
        public static string MinV_ClothBurntLevel = "";
        public static string MaxV_ClothBurntLevel = "";
        public static string Unit_ClothBurntLevel = "";
        /// <summary>
        /// Six labels, level0 to level5. This class stores no value for this setting and writes no
        /// file key for it.
        /// </summary>
        public static string Option_ClothBurntLevel_level0 = "不溶着";
        public static string Option_ClothBurntLevel_level1 = "稍微溶着";
        public static string Option_ClothBurntLevel_level2 = "容易溶着";
        public static string Option_ClothBurntLevel_level3 = "很容易溶着";
        public static string Option_ClothBurntLevel_level4 = "特别容易溶着";
        public static string Option_ClothBurntLevel_level5 = "刀转动次数指定";
        public static int RowIndex_ClothBurntLevel = 0;
        public static string Explain_ClothBurntLevel = "";
        #endregion

        #region -参数阶段转动次数-

        /// <summary>
        /// 参数阶段转动次数
        /// </summary>

        public static string Name_KRN_Down = "参数阶段转动次数";
        /// <summary>
        /// Display limits only. No property or file key uses them in this class.
        /// </summary>
        public static int MinV_KRN_Down = 100;
        public static int MaxV_KRN_Down = 900;
        public static string Unit_KRN_Down = "转/min";
        public static int RowIndex_KRN_Down = 0;
        public static string Explain_KRN_Down = "";
        #endregion

        #region -主轴研磨时转动次数-

        /// <summary>
        /// 在剪裁中研磨刀时刀的转动次数
        /// </summary>
        public static int KRN_Grind
        {
            get
            {
                return krn_Grind;
            }
            set
            {
                // The lower bound 1000 is applied before the upper bound KRN_Max, so if KRN_Max
                // were below 1000, the result would be KRN_Max. With KRN_Max 3000: 800 becomes
                // 1000, and 2500 (the reader default) stays 2500.
                Getrange(ref value, MinV_KRN_Grind, MachineParaList.KRN_Max);
                krn_Grind = value;
            }
        }

        public static string Name_KRN_Grind = "主轴研磨时转动次数";
        public static int MinV_KRN_Grind = 1000;
        /// <summary>
        /// Copied from KRN_Max once at static initialisation. The setter reads KRN_Max afresh each
        /// time.
        /// </summary>
        public static int MaxV_KRN_Grind = MachineParaList.KRN_Max;
        public static string Unit_KRN_Grind = "转/min";
        public static int RowIndex_KRN_Grind = 0;
        public static string Explain_KRN_Grind = "";
        #endregion

        #region -角部的减速转动-

        /// <summary>
        /// 角部的减速转动
        /// </summary>

        public static string Name_KRN_CornerSlowDown = "角部的减速转动";
        /// <summary>
        /// Display limits only. No value or key for this slowdown exists in this class.
        /// </summary>
        public static int MinV_KRN_CornerSlowDown = 100;
        public static int MaxV_KRN_CornerSlowDown = 900;
        public static string Unit_KRN_CornerSlowDown = "转/min";
        public static int RowIndex_KRN_CornerSlowDown = 0;
        public static string Explain_KRN_CornerSlowDown = "";
        #endregion

        #region -X方向切割倍率-

        /// <summary>
        /// X方向切割倍率-基准值
        /// </summary>
        public static double Scale_X_Norm
        {
            get
            {
                return magnificationXNorm;
            }
            set
            {
                // All four scale values (X and Y, base and set) clamp to 0.1..100000, and each
                // reader defaults them to 1000.
                Getrange(ref value, MinV_Scale_X_Norm, MaxV_Scale_X_Norm);
                magnificationXNorm = value;
            }
        }

        public static string Name_Scale_X_Norm = "X方向切割倍率-基准值";
        public static double MinV_Scale_X_Norm = 0.1;
        public static double MaxV_Scale_X_Norm = 100000;
        public static string Unit_Scale_X_Norm = "";
        public static int RowIndex_Scale_X_Norm = 0;
        public static string Explain_Scale_X_Norm = "";
        #endregion

        #region -X方向切割倍率-

        /// <summary>
        /// X方向切割倍率-设定值
        /// </summary>        
        public static double Scale_X_Set
        {
            get
            {
                return magnificationXSet;
            }
            set
            {
                // Clamped to 0.1..100000. A loaded 0 becomes 0.1.
                Getrange(ref value, MinV_Scale_X_Set, MaxV_Scale_X_Set);
                magnificationXSet = value;
            }
        }

        public static string Name_Scale_X_Set = "X方向切割倍率-设定值";
        public static double MinV_Scale_X_Set = 0.1;
        public static double MaxV_Scale_X_Set = 100000;
        public static string Unit_Scale_X_Set = "";
        public static int RowIndex_Scale_X_Set = 0;
        public static string Explain_Scale_X_Set = "";
        #endregion

        #region -Y方向切割倍率-

        /// <summary>
        /// Y方向切割倍率-基准值
        /// </summary>
        public static double Scale_Y_Norm
        {
            get
            {
                return magnificationYNorm;
            }
            set
            {
                // Clamped to 0.1..100000 like the X values.
                Getrange(ref value, MinV_Scale_Y_Norm, MaxV_Scale_Y_Norm);
                magnificationYNorm = value;
            }
        }

        public static string Name_Scale_Y_Norm = "Y方向切割倍率-基准值";
        public static double MinV_Scale_Y_Norm = 0.1;
        public static double MaxV_Scale_Y_Norm = 100000;
        public static string Unit_Scale_Y_Norm = "";
        public static int RowIndex_Scale_Y_Norm = 0;
        public static string Explain_Scale_Y_Norm = "";
        #endregion

        #region -Y方向切割倍率-

        /// <summary>
        /// Y方向切割倍率-设定值
        /// </summary>        
        public static double Scale_Y_Set
        {
            get
            {
                return magnificationYSet;
            }
            set
            {
                // Clamped to 0.1..100000 like the other scale values.
                Getrange(ref value, MinV_Scale_Y_Set, MaxV_Scale_Y_Set);
                magnificationYSet = value;
            }
        }

        public static string Name_Scale_Y_Set = "Y方向切割倍率-设定值";
        public static double MinV_Scale_Y_Set = 0.1;
        public static double MaxV_Scale_Y_Set = 100000;
        public static string Unit_Scale_Y_Set = "";
        public static int RowIndex_Scale_Y_Set = 0;
        public static string Explain_Scale_Y_Set = "";
        #endregion

        #endregion 变量的属性和类型转换

        #region 变量范围限定函数
        /// <summary>
        /// 当值在取值范围外时限制取值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void Getrange(ref double value, double min, double max)
        {
            // The lower check runs before the upper one, so when min exceeds max, the result is
            // max. For value 5, min 8, max 3, value goes to 8 and then to 3. NaN fails both
            // comparisons and is left unchanged.
            if (value < min) value = min;
            if (value > max) value = max;
        }

        /// <summary>
        /// 当值在取值范围外时限制取值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void Getrange(ref int value, int min, int max)
        {
            // Integer version with the same order: min first, then max, so max wins when the
            // bounds are crossed.
            if (value < min) value = min;
            if (value > max) value = max;
        }

        #endregion




        /// <summary>
        /// Built once, when static fields are initialised. Like Path, it is relative, so file calls
        /// resolve it against the process's current working directory at the time of each call.
        /// </summary>
        private static string directory = ".\\" + Global.Directory_SysIni;
        /// <summary>
        /// 参数写入文件地址
        /// </summary>
        public static string Path = ".\\" + Global.Directory_SysIni + "\\Simplepara.ini";

        #region 文件创建
        /// <summary>
        /// 创建文件目录
        /// </summary>
        private static void CreatPath()
        {
            // Each step is skipped when already done, so repeated calls only check existence. An
            // empty file is created so later loads find one. Any exception stops the remaining
            // steps, which can leave inifile null. It is reported as an alarm: the message goes to
            // ErrorInfo, Global.curInfo becomes Alarm_FileIOError and CutCtrl.FIleIOErrorIndex is
            // set to 82. Nothing is rethrown.
            try
            {
                //如果路径不存在，创建文件目录
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                //如果文件不存在，创建文件
                if (!File.Exists(Path))
                {
                    FileStream fs1 = File.Create(Path);
                    // Closing releases the handle that File.Create opens, so the new file can be
                    // opened again by the load or save that follows.
                    fs1.Close();
                }
                //如果IniFile型变量未初始化，初始化IniFile变量
                if (inifile == null)
                {
                    // Points the shared IniFile at the default relative Path. The public read and
                    // write methods later rewrite its Path.
                    inifile = new IniFile(Path);
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 82;
            }
        }

        #endregion

        #region 判断文件是否存在
        /// <summary>
        /// True only when both the directory and the default INI file exist. Unlike CreatPath, it
        /// never creates anything.
        /// </summary>
        public static bool IsFileExit()
        {
            if (!Directory.Exists(directory))
                return false;
            if (!File.Exists(Path))
                return false;
            return true;
        }
        #endregion

        #region 读文件部分
        /// <summary>
        /// Shared across calls. Only readfile and writefile go through it; the public methods use
        /// MemIniFile but still create it and reset its Path to the absolute default path
        /// afterwards.
        /// </summary>
        private static IniFile inifile;
        /// <summary>
        /// 读取文件
        /// </summary>
        public static void ReadFile()
        {
            // CreatPath ensures the default file exists, possibly empty. The null check that
            // follows covers a CreatPath failure before inifile was created.
            CreatPath();
            if (inifile == null) inifile = new IniFile(Path);

            // Every parameter is reassigned through its property, so each loaded value is clamped.
            // StartCutNum and EndCutNum are also bounded by whatever ClothMaxNum holds now.
            readfile_newini(Path);

            // Stores the absolute form of the default path in the shared object.
            inifile.Path = System.IO.Path.GetFullPath(Path);
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public static void ReadFile(string path)
        {
            // CreatPath prepares only the default directory and file. It does not create the file
            // named by path.
            CreatPath();

            if (inifile == null) inifile = new IniFile(path);
            else inifile.Path = path;

            // If the requested file is missing, the method returns with every parameter unchanged,
            // and inifile is left pointing at path.
            if (!File.Exists(path))
            {
                return;
            }

            readfile_newini(path);
            // Resets the shared object to the absolute default path, not to path.
            inifile.Path = System.IO.Path.GetFullPath(Path);
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        private static void readfile()
        {
            // Uses the same keys and defaults as readfile_newini, but reads through the shared
            // IniFile object, which must already be created.
            AssignCutDownAft = inifile.GetDouble("Simple", "AssignCutDownAft", 0);
            AssignCutDownBef = inifile.GetDouble("Simple", "AssignCutDownBef", 0);
            CutDownAft = inifile.GetDouble("Simple", "CutDownAft", 0);
            CutDownBef = inifile.GetDouble("Simple", "CutDownBef", 0);
            CutDownEndPos = inifile.GetDouble("Simple", "CutDownEndPos", 0);
            CutDownStartPos = inifile.GetDouble("Simple", "CutDownStartPos", 0);
            // This int-to-enum cast does not reject numbers that match no CutProcess member.
            CutProcess = (CutProcess)inifile.GetInt32("Simple", "CutProcess", 0);
            Cut_Speed_Normal = inifile.GetInt32("Simple", "Cut_Speed_Normal", 20);
            Cut_Speed_LowSpeed = inifile.GetInt32("Simple", "Cut_Speed_LowSpeed", 60);
            AirPressCut = inifile.GetInt32("Simple", "AirPressCut", 1);
            // StartCutNum precedes EndCutNum, so the end number's lower bound is the start number
            // just loaded.
            StartCutNum = inifile.GetInt32("Simple", "StartCutNum", 1);
            EndCutNum = inifile.GetInt32("Simple", "EndCutNum", 1);

            GrindDis = inifile.GetDouble("Simple", "GrindDis", 0);
            ICutDis = inifile.GetDouble("Simple", "ICutDis", 0);
            ICutMethod = (ICutMethod)inifile.GetInt32("Simple", "ICutMethod", 0);
            InSideLineCutDownAft = inifile.GetDouble("Simple", "InSideLineCutDownAft", 0);
            InSideLineCutDownBef = inifile.GetDouble("Simple", "InSideLineCutDownBef", 0);
            IsKnifeRaiseAft = (IsKnifeRaise)inifile.GetInt32("Simple", "IsKnifeRaiseAft", 0);
            IsKnifeRaiseBef = (IsKnifeRaise)inifile.GetInt32("Simple", "IsKnifeRaiseBef", 0);
            KnifeShock_Normal = inifile.GetInt32("Simple", "KnifeShock_Normal", 3000);
            KnifeShock_LowSpeed = inifile.GetInt32("Simple", "KnifeShock_LowSpeed", 60);
            KRN_Grind = inifile.GetInt32("Simple", "KRN_Grind", 2500);
            Scale_X_Norm = inifile.GetDouble("Simple", "Scale_X_Norm", 1000);
            Scale_X_Set = inifile.GetDouble("Simple", "Scale_X_Set", 1000);
            Scale_Y_Norm = inifile.GetDouble("Simple", "Scale_Y_Norm", 1000);
            Scale_Y_Set = inifile.GetDouble("Simple", "Scale_Y_Set", 1000);

            RaiseCutAngle = inifile.GetDouble("Simple", "RaiseCutAngle", 150);
            IsBeside_Dis = inifile.GetInt32("Simple", "IsBeside_Dis", 1);
            Beside_Dis_AccAft = inifile.GetInt32("Simple", "Beside_Dis_AccAft", 500);
            BesideDis_Speed = inifile.GetInt32("Simple", "BesideDis_SpeedScale", 40);
            RotateCutAngle = inifile.GetDouble("Simple", "RotateCutAngle", 40);

            IsUseCoolKnife = inifile.GetBool("Simple", "IsUseCoolKnife", false);
            CoolKnife_ForwardTime = inifile.GetDouble("Simple", "CoolKnife_ForwardTime", 0.2);
            CoolKnife_PenTime = inifile.GetDouble("Simple", "CoolKnife_PenTime", 5);
            CoolKnife_DisOfPen = inifile.GetDouble("Simple", "CoolKnife_DisOfPen", 1);
        }
        #endregion

        #region 写文件部分
        /// <summary>
        /// 把变量写入文件
        /// </summary>
        /// <param name="path">要写入的文件</param>
        public static void WriteFile(string path)
        {
            // Saves all parameters to path through a fresh MemIniFile. CreatPath only prepares the
            // default directory and file, not path's directory.
            CreatPath();
            if (inifile == null) inifile = new IniFile(path);
            else inifile.Path = path;

            writefile_newini(path);
            // Whatever path was used, the shared object ends up pointing at the absolute default
            // path.
            inifile.Path = System.IO.Path.GetFullPath(Path);
        }

        public static void WriteFile()
        {
            // Same sequence as WriteFile(string), aimed at the default Path.
            CreatPath();
            if (inifile == null)
                inifile = new IniFile(Path);
            writefile_newini(Path);
            inifile.Path = System.IO.Path.GetFullPath(Path);
        }

        /// <summary>
        /// 把当前参数写入文件
        /// </summary>
        private static void writefile()
        {
            // Writes the backing fields directly, bypassing the setters, in the same key order as
            // writefile_newini.
            inifile.WriteValue("Simple", "AssignCutDownAft", assignCutDownAft);
            inifile.WriteValue("Simple", "AssignCutDownBef", assignCutDownBef);
            inifile.WriteValue("Simple", "CutDownAft", cutDownAft);
            inifile.WriteValue("Simple", "CutDownBef", cutDownBef);
            inifile.WriteValue("Simple", "CutDownEndPos", cutDownEndPos);
            inifile.WriteValue("Simple", "CutDownStartPos", cutDownStartPos);
            inifile.WriteValue("Simple", "CutProcess", (int)cutProcess);
            inifile.WriteValue("Simple", "Cut_Speed_Normal", cut_Speed_Normal);
            inifile.WriteValue("Simple", "Cut_Speed_LowSpeed", cut_Speed_LowSpeed);
            inifile.WriteValue("Simple", "AirPressCut", airPressCut);
            inifile.WriteValue("Simple", "IsBeside_Dis", isBeside_Dis);
            inifile.WriteValue("Simple", "Beside_Dis_AccAft", beside_Dis_AccAft);
            inifile.WriteValue("Simple", "BesideDis_SpeedScale", besideDis_SpeedScale);
            inifile.WriteValue("Simple", "EndCutNum", endCutNum);

            inifile.WriteValue("Simple", "GrindDis", grindDis);
            inifile.WriteValue("Simple", "ICutDis", iCutDis);
            inifile.WriteValue("Simple", "ICutMethod", (int)iCutMethod);
            inifile.WriteValue("Simple", "InSideLineCutDownAft", inSideLineCutDownAft);
            inifile.WriteValue("Simple", "InSideLineCutDownBef", inSideLineCutDownBef);
            inifile.WriteValue("Simple", "IsKnifeRaiseAft", (int)isKnifeRaiseAft);
            inifile.WriteValue("Simple", "IsKnifeRaiseBef", (int)isKnifeRaiseBef);
            inifile.WriteValue("Simple", "KnifeShock_Normal", knifeShock_Normal);
            inifile.WriteValue("Simple", "knifeShock_LowSpeed", knifeShock_LowSpeed);
            inifile.WriteValue("Simple", "KRN_Grind", krn_Grind);
            inifile.WriteValue("Simple", "Scale_X_Norm", magnificationXNorm);
            inifile.WriteValue("Simple", "Scale_X_Set", magnificationXSet);
            inifile.WriteValue("Simple", "Scale_Y_Norm", magnificationYNorm);
            inifile.WriteValue("Simple", "Scale_Y_Set", magnificationYSet);

            inifile.WriteValue("Simple", "RaiseCutAngle", raiseCutAngle);
            inifile.WriteValue("Simple", "RotateCutAngle", rotateCutAngle);
            inifile.WriteValue("Simple", "StartCutNum", startCutNum);

            inifile.WriteValue("Simple", "IsUseCoolKnife", isUseCoolKnife);
            inifile.WriteValue("Simple", "CoolKnife_ForwardTime", coolKnife_ForwardTime);
            inifile.WriteValue("Simple", "CoolKnife_PenTime", coolKnife_PenTime);
            inifile.WriteValue("Simple", "CoolKnife_DisOfPen", coolKnife_DisOfPen);
        }

        #endregion

        #region 从文件中读取/写入数据

        /// <summary>
        /// 从读取参数
        /// </summary>
        private static void readfile_newini(string path)
        {
            // Each call loads into a new in-memory object. It uses Encoding.Default, the same
            // encoding writefile_newini saves with, so non-ASCII content is read the way it was
            // written.
            MemIniFile mf = new MemIniFile();
            mf.LoadFromFile(path, Encoding.Default);

            AssignCutDownAft = mf.GetDouble("Simple", "AssignCutDownAft", 0);
            AssignCutDownBef = mf.GetDouble("Simple", "AssignCutDownBef", 0);
            CutDownAft = mf.GetDouble("Simple", "CutDownAft", 0);
            CutDownBef = mf.GetDouble("Simple", "CutDownBef", 0);
            CutDownEndPos = mf.GetDouble("Simple", "CutDownEndPos", 0);
            CutDownStartPos = mf.GetDouble("Simple", "CutDownStartPos", 0);
            // The enum is restored by an unchecked cast of the stored int.
            CutProcess = (CutProcess)mf.GetInt32("Simple", "CutProcess", 0);
            Cut_Speed_Normal = mf.GetInt32("Simple", "Cut_Speed_Normal", 20);
            Cut_Speed_LowSpeed = mf.GetInt32("Simple", "Cut_Speed_LowSpeed", 60);
            AirPressCut = mf.GetInt32("Simple", "AirPressCut", 1);
            // StartCutNum is assigned first, so EndCutNum is bounded below by the start number
            // just read. Both are capped by the current ClothMaxNum, which this method does not
            // load; with ClothMaxNum 0, both become 1.
            StartCutNum = mf.GetInt32("Simple", "StartCutNum", 1);
            EndCutNum = mf.GetInt32("Simple", "EndCutNum", 1);

            GrindDis = mf.GetDouble("Simple", "GrindDis", 0);
            ICutDis = mf.GetDouble("Simple", "ICutDis", 0);
            ICutMethod = (ICutMethod)mf.GetInt32("Simple", "ICutMethod", 0);
            InSideLineCutDownAft = mf.GetDouble("Simple", "InSideLineCutDownAft", 0);
            InSideLineCutDownBef = mf.GetDouble("Simple", "InSideLineCutDownBef", 0);
            IsKnifeRaiseAft = (IsKnifeRaise)mf.GetInt32("Simple", "IsKnifeRaiseAft", 0);
            IsKnifeRaiseBef = (IsKnifeRaise)mf.GetInt32("Simple", "IsKnifeRaiseBef", 0);
            // The 3000 default is still capped by MachineParaList.KRN_Max in the setter.
            KnifeShock_Normal = mf.GetInt32("Simple", "KnifeShock_Normal", 3000);
            KnifeShock_LowSpeed = mf.GetInt32("Simple", "KnifeShock_LowSpeed", 60);
            KRN_Grind = mf.GetInt32("Simple", "KRN_Grind", 2500);
            Scale_X_Norm = mf.GetDouble("Simple", "Scale_X_Norm", 1000);
            Scale_X_Set = mf.GetDouble("Simple", "Scale_X_Set", 1000);
            Scale_Y_Norm = mf.GetDouble("Simple", "Scale_Y_Norm", 1000);
            Scale_Y_Set = mf.GetDouble("Simple", "Scale_Y_Set", 1000);

            RaiseCutAngle = mf.GetDouble("Simple", "RaiseCutAngle", 150);
            IsBeside_Dis = mf.GetInt32("Simple", "IsBeside_Dis", 1);
            Beside_Dis_AccAft = mf.GetInt32("Simple", "Beside_Dis_AccAft", 500);
            // The key is BesideDis_SpeedScale, although the property is named BesideDis_Speed.
            BesideDis_Speed = mf.GetInt32("Simple", "BesideDis_SpeedScale", 40);
            // With RotateCutAngle limited to 1..15, the default of 40 passed here is stored as 15
            // whenever it is used.
            RotateCutAngle = mf.GetDouble("Simple", "RotateCutAngle", 40);

            // A boolean read through GetBool. The other cooling values that follow are clamped by
            // their setters.
            IsUseCoolKnife = mf.GetBool("Simple", "IsUseCoolKnife", false);
            CoolKnife_ForwardTime = mf.GetDouble("Simple", "CoolKnife_ForwardTime", 0.2);
            CoolKnife_PenTime = mf.GetDouble("Simple", "CoolKnife_PenTime", 5);
            CoolKnife_DisOfPen = mf.GetDouble("Simple", "CoolKnife_DisOfPen", 1);
        }

        /// <summary>
        /// 把当前参数写入文件
        /// </summary>
        private static void writefile_newini(string path)
        {
            // Starts from an empty in-memory object, so the saved content consists only of the
            // keys written below, all in section Simple.
            MemIniFile mf = new MemIniFile();

            mf.WriteValue("Simple", "AssignCutDownAft", assignCutDownAft);
            mf.WriteValue("Simple", "AssignCutDownBef", assignCutDownBef);
            mf.WriteValue("Simple", "CutDownAft", cutDownAft);
            mf.WriteValue("Simple", "CutDownBef", cutDownBef);
            mf.WriteValue("Simple", "CutDownEndPos", cutDownEndPos);
            mf.WriteValue("Simple", "CutDownStartPos", cutDownStartPos);
            mf.WriteValue("Simple", "CutProcess", (int)cutProcess);
            mf.WriteValue("Simple", "Cut_Speed_Normal", cut_Speed_Normal);
            mf.WriteValue("Simple", "Cut_Speed_LowSpeed", cut_Speed_LowSpeed);
            mf.WriteValue("Simple", "AirPressCut", airPressCut);
            mf.WriteValue("Simple", "IsBeside_Dis", isBeside_Dis);
            mf.WriteValue("Simple", "Beside_Dis_AccAft", beside_Dis_AccAft);
            mf.WriteValue("Simple", "BesideDis_SpeedScale", besideDis_SpeedScale);
            mf.WriteValue("Simple", "EndCutNum", endCutNum);

            mf.WriteValue("Simple", "GrindDis", grindDis);
            mf.WriteValue("Simple", "ICutDis", iCutDis);
            mf.WriteValue("Simple", "ICutMethod", (int)iCutMethod);
            mf.WriteValue("Simple", "InSideLineCutDownAft", inSideLineCutDownAft);
            mf.WriteValue("Simple", "InSideLineCutDownBef", inSideLineCutDownBef);
            mf.WriteValue("Simple", "IsKnifeRaiseAft", (int)isKnifeRaiseAft);
            mf.WriteValue("Simple", "IsKnifeRaiseBef", (int)isKnifeRaiseBef);
            mf.WriteValue("Simple", "KnifeShock_Normal", knifeShock_Normal);
            // The key for the low-speed knife value is written with a lowercase k.
            mf.WriteValue("Simple", "knifeShock_LowSpeed", knifeShock_LowSpeed);
            mf.WriteValue("Simple", "KRN_Grind", krn_Grind);
            mf.WriteValue("Simple", "Scale_X_Norm", magnificationXNorm);
            mf.WriteValue("Simple", "Scale_X_Set", magnificationXSet);
            mf.WriteValue("Simple", "Scale_Y_Norm", magnificationYNorm);
            mf.WriteValue("Simple", "Scale_Y_Set", magnificationYSet);

            mf.WriteValue("Simple", "RaiseCutAngle", raiseCutAngle);
            mf.WriteValue("Simple", "RotateCutAngle", rotateCutAngle);
            mf.WriteValue("Simple", "StartCutNum", startCutNum);

            mf.WriteValue("Simple", "IsUseCoolKnife", isUseCoolKnife);
            mf.WriteValue("Simple", "CoolKnife_ForwardTime", coolKnife_ForwardTime);
            mf.WriteValue("Simple", "CoolKnife_PenTime", coolKnife_PenTime);
            mf.WriteValue("Simple", "CoolKnife_DisOfPen", coolKnife_DisOfPen);

            // Saves with Encoding.Default, matching the encoding readfile_newini loads with.
            mf.SaveToFile(path, Encoding.Default);

        }
        #endregion




        #region xml
        /// <summary>
        /// 参数写入文件地址
        /// </summary>
        public static string Path_xml = ".\\" + Global.Directory_SysIni + "\\Simplepara.xml";

        /// <summary>
        /// Same folder as the INI file, derived from Global.Directory_SysIni and relative to the
        /// current working directory.
        /// </summary>
        private static string directory_xml = ".\\" + Global.Directory_SysIni;

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <returns></returns>
        public static bool IsFileExit_xml()
        {
            // True only when both the folder and Simplepara.xml exist. Nothing is created.
            if (!Directory.Exists(directory_xml))
                return false;
            if (!File.Exists(Path_xml))
                return false;
            return true;
        }

        /// <summary>
        /// 创建文件目录
        /// </summary>
        private static void CreatPath_xml()
        {
            // Same steps and alarm reporting as CreatPath, but it leaves the shared IniFile
            // untouched. The file it may create is empty.
            try
            {               //如果路径不存在，创建文件目录
                if (!Directory.Exists(directory_xml))
                    Directory.CreateDirectory(directory_xml);
                //如果文件不存在，创建文件
                if (!File.Exists(Path_xml))
                {
                    FileStream fs1 = File.Create(Path_xml);
                    fs1.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 82;
            }
        }


        /// <summary>
        /// 读取文件
        /// </summary>
        public static void ReadFile_xml()
        {
            // Prepares the default location, then loads the default XML file through
            // File_xml.OpenXML and applies whatever elements it finds.
            CreatPath_xml();

            XmlDocument xml = File_xml.OpenXML(Path_xml);
            readfile_xml(xml);
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="path">文件路径</param>
       public static void ReadFile_xml(string path)
        {
            // Only the default location is prepared. Unlike ReadFile(string), there is no
            // existence check on path before OpenXML.
            CreatPath_xml();

            XmlDocument xml = File_xml.OpenXML(path);
            readfile_xml(xml);
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        private static void readfile_xml(XmlDocument xml)
        {
            // Only an element named Simple at the document root is read. If it is absent, every
            // parameter keeps its current value.
            XmlElement root = File_xml.SelNode(xml, "/Simple");

            if (root != null)
            {
                XmlNodeList list = File_xml.GetAllChildNode(root);

                // Children are matched by element name, and unknown names are ignored. Parameters
                // without an element keep their current values, unlike the INI reader, which
                // reassigns every parameter. Values apply in document order. In a file from
                // writefile_xml, EndCutNum comes before StartCutNum, so it is clamped against the
                // start number held before this read.
                foreach(XmlNode node in list)
                {
                    switch(node.Name)
                    {
                        case "AssignCutDownAft":
                            // Each value is fetched from the node with the arguments Simple, Value
                            // and a default, then assigned through its property so the usual clamp
                            // applies.
                            AssignCutDownAft = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                        case "AssignCutDownBef":
                           AssignCutDownBef = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                       case "CutDownAft":
                            CutDownAft = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                        case "CutDownBef":
                            CutDownBef = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                       case "CutDownEndPos":
                            CutDownEndPos = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                        case "CutDownStartPos":
                            CutDownStartPos = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                        case "CutProcess":
                            // The int read here is cast to CutProcess without checking that it is
                            // a defined member.
                            CutProcess = (CutProcess)File_xml.GetInt32(node, "Simple", "Value", 0);
                            break;
                        case "Cut_Speed_Normal":
                            Cut_Speed_Normal = File_xml.GetInt32(node, "Simple", "Value", 20);
                            break;
                        case "Cut_Speed_LowSpeed":
                           Cut_Speed_LowSpeed = File_xml.GetInt32(node, "Simple", "Value", 60);
                            break;
                       case "AirPressCut":
                            AirPressCut = File_xml.GetInt32(node, "Simple", "Value", 1);
                            break;
                       case "StartCutNum":
                            // This clamp uses the ClothMaxNum held at the time of reading, as in
                            // the INI reader.
                            StartCutNum = File_xml.GetInt32(node, "Simple", "Value", 1);
                            break;
                       case "EndCutNum":
                            // The bounds are the start number held at this moment and ClothMaxNum,
                            // so the result depends on whether StartCutNum appeared earlier in the
                            // file.
                            EndCutNum = File_xml.GetInt32(node, "Simple", "Value", 1);
                            break;
                       case "GrindDis":
                            GrindDis = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                        case "ICutDis":
                            ICutDis = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                       case "ICutMethod":
                            ICutMethod = (ICutMethod)File_xml.GetInt32(node, "Simple", "Value", 0);
                            break;
                       case "InSideLineCutDownAft":
                            InSideLineCutDownAft = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                        case "InSideLineCutDownBef":
                            InSideLineCutDownBef = File_xml.GetDouble(node, "Simple", "Value", 0);
                            break;
                        case "IsKnifeRaiseAft":
                            IsKnifeRaiseAft = (IsKnifeRaise)File_xml.GetInt32(node, "Simple", "Value", 0);
                            break;
                        case "IsKnifeRaiseBef":
                            IsKnifeRaiseBef = (IsKnifeRaise)File_xml.GetInt32(node, "Simple", "Value", 0);
                            break;
                       case "KnifeShock_Normal":
                            KnifeShock_Normal = File_xml.GetInt32(node, "Simple", "Value", 3000);
                            break;
                        // Both spellings are accepted. writefile_xml emits the element with a
                        // lowercase k.
                        case "KnifeShock_LowSpeed":
                        case "knifeShock_LowSpeed":
                            KnifeShock_LowSpeed = File_xml.GetInt32(node, "Simple", "Value", 60);
                            break;
                        case "KRN_Grind":
                            KRN_Grind = File_xml.GetInt32(node, "Simple", "Value", 2500);
                            break;
                       case "Scale_X_Norm":
                            Scale_X_Norm = File_xml.GetDouble(node, "Simple", "Value", 1000);
                            break;
                       case "Scale_X_Set":
                            Scale_X_Set = File_xml.GetDouble(node, "Simple", "Value", 1000);
                            break;
                       case "Scale_Y_Norm":
                            Scale_Y_Norm = File_xml.GetDouble(node, "Simple", "Value", 1000);
                            break;
                       case "Scale_Y_Set":
                            Scale_Y_Set = File_xml.GetDouble(node, "Simple", "Value", 1000);
                            break;
                        case "RaiseCutAngle":
                            RaiseCutAngle = File_xml.GetDouble(node, "Simple", "Value", 150);
                            break;
                        case "IsBeside_Dis":
                            IsBeside_Dis = File_xml.GetInt32(node, "Simple", "Value", 1);
                            break;
                        case "Beside_Dis_AccAft":
                            Beside_Dis_AccAft = File_xml.GetInt32(node, "Simple", "Value", 500);
                            break;
                        case "BesideDis_SpeedScale":
                           // The element name is BesideDis_SpeedScale, matching the backing field
                           // rather than the property.
                           BesideDis_Speed = File_xml.GetInt32(node, "Simple", "Value", 40);
                            break;
                        case "RotateCutAngle":
                            RotateCutAngle = File_xml.GetDouble(node, "Simple", "Value", 40);
                            break;

                        case "IsUseCoolKnife":
                            IsUseCoolKnife = File_xml.GetBool(node, "Simple", "Value", false);
                            break;
                        case "CoolKnife_ForwardTime":
                            CoolKnife_ForwardTime = File_xml.GetDouble(node, "Simple", "Value", 0.2);
                            break;
                        case "CoolKnife_PenTime":
                            CoolKnife_PenTime = File_xml.GetDouble(node, "Simple", "Value", 5);
                            break;
                        case "CoolKnife_DisOfPen":
                            CoolKnife_DisOfPen = File_xml.GetDouble(node, "Simple", "Value", 1);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// 把变量写入文件
        /// </summary>
        /// <param name="path">要写入的文件</param>
       public static void WriteFile_xml(string path)
        {
            // CreatPath_xml prepares the default location only, and the output goes to path.
            CreatPath_xml();

            writefile_xml(path);
        }

        public static void WriteFile_xml()
        {
            // Writes to the default Path_xml after making sure its folder and file exist.
            CreatPath_xml();

            writefile_xml(Path_xml);
        }

        /// <summary>
        /// 把当前参数写入文件
        /// </summary>
        private static void writefile_xml(string path)
        {
            // Constructed with a file path, XmlTextWriter creates or overwrites that file and
            // writes UTF-8. Indented formatting puts each element on its own line.
            XmlTextWriter xtw = new XmlTextWriter(path, System.Text.Encoding.UTF8);

            //设置自动换行
            xtw.Formatting = Formatting.Indented;

            // The root name must stay Simple, because readfile_xml looks it up with the query
            // /Simple.
            xtw.WriteStartElement("Simple");

            // Backing fields are written directly in a fixed order. EndCutNum precedes
            // StartCutNum, and that order matters when readfile_xml replays the elements.
            File_xml.WriteValue(xtw, "Simple", "AssignCutDownAft", assignCutDownAft);
            File_xml.WriteValue(xtw, "Simple", "AssignCutDownBef", assignCutDownBef);
            File_xml.WriteValue(xtw, "Simple", "CutDownAft", cutDownAft);
            File_xml.WriteValue(xtw, "Simple", "CutDownBef", cutDownBef);
            File_xml.WriteValue(xtw, "Simple", "CutDownEndPos", cutDownEndPos);
            File_xml.WriteValue(xtw, "Simple", "CutDownStartPos", cutDownStartPos);
            File_xml.WriteValue(xtw, "Simple", "CutProcess", (int)cutProcess);
            File_xml.WriteValue(xtw, "Simple", "Cut_Speed_Normal", cut_Speed_Normal);
            File_xml.WriteValue(xtw, "Simple", "Cut_Speed_LowSpeed", cut_Speed_LowSpeed);
            File_xml.WriteValue(xtw, "Simple", "AirPressCut", airPressCut);
            File_xml.WriteValue(xtw, "Simple", "IsBeside_Dis", isBeside_Dis);
            File_xml.WriteValue(xtw, "Simple", "Beside_Dis_AccAft", beside_Dis_AccAft);
            File_xml.WriteValue(xtw, "Simple", "BesideDis_SpeedScale", besideDis_SpeedScale);
            File_xml.WriteValue(xtw, "Simple", "EndCutNum", endCutNum);

            File_xml.WriteValue(xtw, "Simple", "GrindDis", grindDis);
            File_xml.WriteValue(xtw, "Simple", "ICutDis", iCutDis);
            File_xml.WriteValue(xtw, "Simple", "ICutMethod", (int)iCutMethod);
            File_xml.WriteValue(xtw, "Simple", "InSideLineCutDownAft", inSideLineCutDownAft);
            File_xml.WriteValue(xtw, "Simple", "InSideLineCutDownBef", inSideLineCutDownBef);
            File_xml.WriteValue(xtw, "Simple", "IsKnifeRaiseAft", (int)isKnifeRaiseAft);
            File_xml.WriteValue(xtw, "Simple", "IsKnifeRaiseBef", (int)isKnifeRaiseBef);
            File_xml.WriteValue(xtw, "Simple", "KnifeShock_Normal", knifeShock_Normal);
            // Written with a lowercase k. readfile_xml accepts this spelling as well as the
            // capitalised one.
            File_xml.WriteValue(xtw, "Simple", "knifeShock_LowSpeed", knifeShock_LowSpeed);
            File_xml.WriteValue(xtw, "Simple", "KRN_Grind", krn_Grind);
            File_xml.WriteValue(xtw, "Simple", "Scale_X_Norm", magnificationXNorm);
            File_xml.WriteValue(xtw, "Simple", "Scale_X_Set", magnificationXSet);
            File_xml.WriteValue(xtw, "Simple", "Scale_Y_Norm", magnificationYNorm);
            File_xml.WriteValue(xtw, "Simple", "Scale_Y_Set", magnificationYSet);

            File_xml.WriteValue(xtw, "Simple", "RaiseCutAngle", raiseCutAngle);
            File_xml.WriteValue(xtw, "Simple", "RotateCutAngle", rotateCutAngle);
            File_xml.WriteValue(xtw, "Simple", "StartCutNum", startCutNum);


            // The cooling values go last, so an older reader that stops matching names still gets
            // the other parameters.
            File_xml.WriteValue(xtw, "Simple", "IsUseCoolKnife", isUseCoolKnife);
            File_xml.WriteValue(xtw, "Simple", "CoolKnife_ForwardTime", coolKnife_ForwardTime);
            File_xml.WriteValue(xtw, "Simple", "CoolKnife_PenTime", coolKnife_PenTime);
            File_xml.WriteValue(xtw, "Simple", "CoolKnife_DisOfPen", coolKnife_DisOfPen);

            // Closes the Simple root element opened above, so the document has a single root for
            // the /Simple lookup.
            xtw.WriteEndElement();

            // Flushes buffered output before Close releases the file handle, so the file is
            // complete and can be reopened for reading.
            xtw.Flush();
            xtw.Close();
        }
        #endregion
    }
}
