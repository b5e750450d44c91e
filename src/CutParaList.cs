/*
 * Holds the cutting parameters as static state shared by the whole program, with display metadata
 * for each one, and loads and saves them as an INI or XML file. Each value sits in a private
 * static field behind a public static property, and most setters pass the incoming value through
 * Getrange against the matching MinV_ and MaxV_ fields. That way values typed in a form and values
 * read from a file land in the same range. ReadFile and WriteFile go through readfile_newini and
 * writevalue_newini, which use an in-memory MemIniFile with every key under the CutPara section.
 * ReadFile_xml and WriteFile_xml use File_xml with one child element per key under a CutPara root.
 * Loading assigns through the setters, so read order matters where one setter depends on another
 * value, as WasteCutDis does on IsWasteCut.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace CutControl
{
    /// <summary>
    /// All members are static, so the process has one shared parameter set that every caller reads
    /// and changes directly; no member here takes a lock, and there is no instance state.
    /// </summary>
    public class CutParaList
    {
        #region 默认参数

        /// <summary>
        /// Each parameter has a block of Name_, MinV_, MaxV_, Unit_, RowIndex_ and Explain_ fields,
        /// and choice parameters add Option_ texts. For on/off or choice parameters the MinV_ and
        /// MaxV_ strings stay empty, because their properties take any value without a range check.
        /// </summary>
        public static string Name_IsUseIntelligentRectify = "是否使用智能纠偏";
        public static string MinV_IsUseIntelligentRectify = "";
        public static string MaxV_IsUseIntelligentRectify = "";
        /// <summary>
        /// The Option_ texts are display strings only; nothing in this class converts between them
        /// and the bool stored behind KI_IsUse.
        /// </summary>
        public static string Option_IsUseIntelligentRectify_Use = "使用";
        public static string Option_IsUseIntelligentRectify_UnUse = "不使用";
        public static string Unit_IsUseIntelligentRectify = "";
        /// <summary>
        /// Every RowIndex_ field starts at 0 and no code in this class assigns one, so any other
        /// row index has to be written from outside.
        /// </summary>
        public static int RowIndex_IsUseIntelligentRectify = 0;
        public static string Explain_IsUseIntelligentRectify = "";

        public static string Name_NeiBuXian_Cut = "是否切割内部线";
        public static string MinV_NeiBuXian_Cut = "";
        public static string MaxV_NeiBuXian_Cut = "";
        public static string Option_NeiBuXian_Cut_Use = "切割";
        public static string Option_NeiBuXian_Cut_UnUse = "不切割";
        public static string Unit_NeiBuXian_Cut = "";
        public static int RowIndex_NeiBuXian_Cut = 0;
        public static string Explain_NeiBuXian_Cut = "";

        public static string Name_IsLongLineCutType = "是否使用长直线切割模式";
        public static string MinV_IsLongLineCutType = "";
        public static string MaxV_IsLongLineCutType = "";
        public static string Option_IsLongLineCutType_Use = "使用";
        public static string Option_IsLongLineCutType_UnUse = "不使用";
        public static string Unit_IsLongLineCutType = "";
        public static int RowIndex_IsLongLineCutType = 0;
        public static string Explain_IsLongLineCutType = "";

        public static string Name_IntelligentRectifyMaxOffAngle = "偏转角度";
        /// <summary>
        /// Numeric MinV_ and MaxV_ fields are public and are read by the setters each time they
        /// run, so changing one at run time changes the clamp at once.
        /// IntelligentRectifyMaxOffAngle is held between 0 and 12, and the file fallback of 8 lies
        /// inside.
        /// </summary>
        public static double MinV_IntelligentRectifyMaxOffAngle = 0;
        public static double MaxV_IntelligentRectifyMaxOffAngle = 12;
        public static string Unit_IntelligentRectifyMaxOffAngle = "°";
        public static int RowIndex_IntelligentRectifyMaxOffAngle = 0;
        public static string Explain_IntelligentRectifyMaxOffAngle = "";

        public static string Name_IntelligentRectifyMoveV = "灵敏度";
        /// <summary>
        /// IntelligentRectifyMoveV is clamped to 0..12; the readers fall back to 0.5, while the
        /// field starts at 1.
        /// </summary>
        public static double MinV_IntelligentRectifyMoveV = 0;
        public static double MaxV_IntelligentRectifyMoveV = 12;
        public static string Unit_IntelligentRectifyMoveV = "°";
        public static int RowIndex_IntelligentRectifyMoveV = 0;
        public static string Explain_IntelligentRectifyMoveV = "";

        public static string Name_IntelligentRectifyZeroVoltage = "基准电压";
        /// <summary>
        /// The range is symmetric, so IntelligentRectifyZeroVoltage accepts negative values down to
        /// -5; 7 is stored as 5.
        /// </summary>
        public static double MinV_IntelligentRectifyZeroVoltage = -5;
        public static double MaxV_IntelligentRectifyZeroVoltage = 5;
        public static string Unit_IntelligentRectifyZeroVoltage = "V";
        public static int RowIndex_IntelligentRectifyZeroVoltage = 0;
        public static string Explain_IntelligentRectifyZeroVoltage = "";

        public static string Name_IntelligentRectify_Gain = "增益";
        /// <summary>
        /// These bounds are ints, so IntelligentRectify_Gain uses the int overload of Getrange. The
        /// file fallback 50 stays as it is, a stored 5 becomes 10 and 800 becomes 500.
        /// </summary>
        public static int MinV_IntelligentRectify_Gain = 10;
        public static int MaxV_IntelligentRectify_Gain = 500;
        public static string Unit_IntelligentRectify_Gain = "%";
        public static int RowIndex_IntelligentRectify_Gain = 0;
        public static string Explain_IntelligentRectify_Gain = "";

                public static string Name_BMP_QieDuanBoMo = "切断塑料薄膜";
                /// <summary>
                /// All nine BMP_ blocks share the range 0 to 9, which bounds the index each BMP_
                /// property may hold. The setters clamp each value on its own, so two parameters
                /// can still be given the same index.
                /// </summary>
                public static int MinV_BMP_QieDuanBoMo = 0;
                public static int MaxV_BMP_QieDuanBoMo = 9;
                public static string Unit_BMP_QieDuanBoMo = "";
                public static int RowIndex_BMP_QieDuanBoMo = 0;
                public static string Explain_BMP_QieDuanBoMo = "";

                public static string Name_BMP_JinFengHePaiFeng = "进风管和排风管的开启和关闭";
                public static int MinV_BMP_JinFengHePaiFeng = 0;
                public static int MaxV_BMP_JinFengHePaiFeng = 9;
                public static string Unit_BMP_JinFengHePaiFeng = "";
                public static int RowIndex_BMP_JinFengHePaiFeng = 0;
                public static string Explain_BMP_JinFengHePaiFeng = "";

                public static string Name_BMP_MoDaoShi = "磨刀石电机的运转";
                public static int MinV_BMP_MoDaoShi = 0;
                public static int MaxV_BMP_MoDaoShi = 9;
                public static string Unit_BMP_MoDaoShi = "";
                public static int RowIndex_BMP_MoDaoShi = 0;
                public static string Explain_BMP_MoDaoShi = "";

                public static string Name_BMP_DaKongYiCi = "一次打孔动作";
                public static int MinV_BMP_DaKongYiCi = 0;
                public static int MaxV_BMP_DaKongYiCi = 9;
                public static string Unit_BMP_DaKongYiCi = "";
                public static int RowIndex_BMP_DaKongYiCi = 0;
                public static string Explain_BMP_DaKongYiCi = "";

                public static string Name_BMP_DaoZhuanShuCeShi = "刀的转数检测";
                public static int MinV_BMP_DaoZhuanShuCeShi = 0;
                public static int MaxV_BMP_DaoZhuanShuCeShi = 9;
                public static string Unit_BMP_DaoZhuanShuCeShi = "";
                public static int RowIndex_BMP_DaoZhuanShuCeShi = 0;
                public static string Explain_BMP_DaoZhuanShuCeShi = "";

                public static string Name_BMP_ZAxisMove = "Z轴的运转";
                public static int MinV_BMP_ZAxisMove = 0;
                public static int MaxV_BMP_ZAxisMove = 9;
                public static string Unit_BMP_ZAxisMove = "";
                public static int RowIndex_BMP_ZAxisMove = 0;
                public static string Explain_BMP_ZAxisMove = "";

                public static string Name_BMP_MoDaoYiCi = "磨刀一次动作";
                public static int MinV_BMP_MoDaoYiCi = 0;
                public static int MaxV_BMP_MoDaoYiCi = 9;
                public static string Unit_BMP_MoDaoYiCi = "";
                public static int RowIndex_BMP_MoDaoYiCi = 0;
                public static string Explain_BMP_MoDaoYiCi = "";

                public static string Name_BMP_DaoJu_UpDown = "刀具的下降与上升";
                public static int MinV_BMP_DaoJu_UpDown = 0;
                public static int MaxV_BMP_DaoJu_UpDown = 9;
                public static string Unit_BMP_DaoJu_UpDown = "";
                public static int RowIndex_BMP_DaoJu_UpDown = 0;
                public static string Explain_BMP_DaoJu_UpDown = "";

                public static string Name_BMP_YaPan = "压盘气缸的下降与上升";
                public static int MinV_BMP_YaPan = 0;
                public static int MaxV_BMP_YaPan = 9;
                public static string Unit_BMP_YaPan = "";
                public static int RowIndex_BMP_YaPan = 0;
                public static string Explain_BMP_YaPan = "";

        public static string Name_IntelligentRectify_Ki = "积分";
        /// <summary>
        /// IntelligentRectify_Ki is clamped to 0..300; its field starts at 4, and no loader in this
        /// class reads it from a file.
        /// </summary>
        public static double MinV_IntelligentRectify_Ki = 0;
        public static double MaxV_IntelligentRectify_Ki = 300;
        public static string Unit_IntelligentRectify_Ki = "";
        public static int RowIndex_IntelligentRectify_Ki = 0;
        public static string Explain_IntelligentRectify_Ki = "";

        public static string Name_IntelligentRectify_Kd = "微分";
        /// <summary>
        /// IntelligentRectify_Kd uses the same 0..300 range; its field starts at 0.1 and is only
        /// changed through the setter.
        /// </summary>
        public static double MinV_IntelligentRectify_Kd = 0;
        public static double MaxV_IntelligentRectify_Kd = 300;
        public static string Unit_IntelligentRectify_Kd = "";
        public static int RowIndex_IntelligentRectify_Kd = 0;
        public static string Explain_IntelligentRectify_Kd = "";

        public static string Name_IntelligentRectify_Period = "采样周期";
        /// <summary>
        /// These are the bounds the IntelligentRectify_Period setter clamps to before storing into
        /// intelligentRectify_Period: 0.05 becomes 0.1 and 20 becomes 10.
        /// </summary>
        public static double MinV_IntelligentRectify_Period = 0.1;
        public static double MaxV_IntelligentRectify_Period = 10;
        public static string Unit_IntelligentRectify_Period = "";
        public static int RowIndex_IntelligentRectify_Period = 0;
        public static string Explain_IntelligentRectify_Period = "";

        public static string Name_IntelligentRectify_shuaJianDis = "衰减长度";
        /// <summary>
        /// Bounds used by the IntelligentRectify_shuaiJianDis setter, from 0.1 to 30, before it
        /// stores into intelligentRectify_shuaJianDis.
        /// </summary>
        public static double MinV_IntelligentRectify_shuaJianDis = 0.1;
        public static double MaxV_IntelligentRectify_shuaJianDis = 30;
        public static string Unit_IntelligentRectify_shuaJianDis = "";
        public static int RowIndex_IntelligentRectify_shuaJianDis = 0;
        public static string Explain_IntelligentRectify_shuaJianDis = "";

        public static string Name_KnifeWidthNow = "现在的刀宽";
        /// <summary>
        /// C# runs static field initialisers in text order, but KnifeWidthMin is a property that
        /// returns a constant. Its value of 0.1 is therefore available here even though it is
        /// declared further down.
        /// </summary>
        public static double MinV_KnifeWidthNow = KnifeWidthMin;
        /// <summary>
        /// This sum of the two MachineParaList values is taken once, when CutParaList's static
        /// fields are initialised. KnifeWidthNow's setter calls the KnifeWidthMax property on every
        /// set instead, so if those values change later, this field and the live limit can differ.
        /// </summary>
        public static double MaxV_KnifeWidthNow = MachineParaList.KnifeWidthNoUseAft + MachineParaList.KnifeWidthNoUseBef;
        public static string Unit_KnifeWidthNow = "mm";
        public static int RowIndex_KnifeWidthNow = 0;
        public static string Explain_KnifeWidthNow = "";

        public static string Name_KnifeChangePeriod = "更换刀片的最小刀宽";
        /// <summary>
        /// Same range as KnifeWidthNow; the KnifeChangePeriod setter also clamps through the live
        /// KnifeWidthMin and KnifeWidthMax properties, not through these two fields.
        /// </summary>
        public static double MinV_KnifeChangePeriod = KnifeWidthMin;
        public static double MaxV_KnifeChangePeriod = MachineParaList.KnifeWidthNoUseAft + MachineParaList.KnifeWidthNoUseBef;
        public static string Unit_KnifeChangePeriod = "mm";
        public static int RowIndex_KnifeChangePeriod = 0;
        public static string Explain_KnifeChangePeriod = "";

        public static string Name_KnifeSubOneTime = "在1次研磨中减少的刀片量";
        /// <summary>
        /// The lower bound is just above zero, so the file fallback of 0 for KnifeSubOneTime is
        /// raised to 0.00001 and the stored amount is never zero or negative.
        /// </summary>
        public static double MinV_KnifeSubOneTime = 0.00001;
        public static double MaxV_KnifeSubOneTime = 1;
        public static string Unit_KnifeSubOneTime = "mm";
        public static int RowIndex_KnifeSubOneTime = 0;
        public static string Explain_KnifeSubOneTime = "";

        public static string Name_GrandClinder_DelayTime = "一次研磨中花费的时间";
        /// <summary>
        /// GrandClinder_DelayTime is kept between 0.01 and 10 seconds; its field starts at 0.025
        /// and the file fallback is 0.1, both inside.
        /// </summary>
        public static double MinV_GrandClinder_DelayTime = 0.01;
        public static double MaxV_GrandClinder_DelayTime = 10;
        public static string Unit_GrandClinder_DelayTime = "S";
        public static int RowIndex_GrandClinder_DelayTime = 0;
        public static string Explain_GrandClinder_DelayTime = "";

        public static string Name_KnifeGrindTime = "一次研磨中花费的时间";
        /// <summary>
        /// KnifeGrindTime uses the same 0.01 to 10 second range; field and file fallback are both
        /// 1.0.
        /// </summary>
        public static double MinV_KnifeGrindTime = 0.01;
        public static double MaxV_KnifeGrindTime = 10;
        public static string Unit_KnifeGrindTime = "S";
        public static int RowIndex_KnifeGrindTime = 0;
        public static string Explain_KnifeGrindTime = "";

        public static string Name_ChangeBed_MoveType = "换床时横梁与刚毛的移动方式";
        /// <summary>
        /// ChangeBed_MoveType is an enum property with no range check, so these empty strings are
        /// never used as limits.
        /// </summary>
        public static string MinV_ChangeBed_MoveType = "";
        public static string MaxV_ChangeBed_MoveType = "";
        public static string Unit_ChangeBed_MoveType = "";
        /// <summary>
        /// Display texts for the two choices of ChangeBed_MoveType; the property itself stores an
        /// Enum_ChangeBed_MoveType, which the files hold as an int.
        /// </summary>
        public static string Option_CBelt_X = "横梁与刚毛同时移动";
        public static string Option_XFirst = "横梁先移动";
        public static int RowIndex_ChangeBed_MoveType = 0;
        public static string Explain_ChangeBed_MoveType = "";

        public static string Name_MoDao_TimeType = "磨刀的时刻";
        public static string MinV_MoDao_TimeType = "";
        public static string MaxV_MoDao_TimeType = "";
        public static string Unit_MoDao_TimeType = "";
        /// <summary>
        /// Display texts for MoDao_TimeType's two choices; the stored value is an
        /// Enum_MoDao_TimeType, read from the files as an int with fallback 0.
        /// </summary>
        public static string Option_MoDao_TimeType_ZhuanJiao = "转角处磨刀";
        public static string Option_MoDao_TimeType_Dis = "磨刀距离磨刀";
        public static int RowIndex_MoDao_TimeType = 0;
        public static string Explain_MoDao_TimeType = "";

        public static string Name_DXFType = "DXF文件类型";
        /// <summary>
        /// MinV_DXFType holds display text rather than a bound; the DXFType setter does no check at
        /// all.
        /// </summary>
        public static string MinV_DXFType = "点击设置读取内容";
        public static string MaxV_DXFType = "";
        public static string Unit_DXFType = "";
        public static string Option_AutoCad = "AtuoCAD";
        public static string Option_ClothCad = "服装CAD";
        public static int RowIndex_DXFType = 0;
        public static string Explain_DXFType = "";

        public static string Name_DXFScale = "DXF比例";
        /// <summary>
        /// DXFScale is clamped to 0.1..1000. The readers pass the current DXFScale as fallback, so
        /// a missing key keeps whatever was already set, 1 at start-up.
        /// </summary>
        public static double MinV_DXFScale = 0.1;
        public static double MaxV_DXFScale = 1000;
        public static string Unit_DXFScale = "mm";
        public static int RowIndex_DXFScale = 0;
        public static string Explain_DXFScale = "DXF比例";

        public static string Name_KnifeUp_KnifeFirst_DelayTime = "抬刀动作：压盘抬起的延后时间";
        /// <summary>
        /// KnifeUp_KnifeFirst_DelayTime is held between 0 and 2000 ms; a negative value becomes 0.
        /// </summary>
        public static double MinV_KnifeUp_KnifeFirst_DelayTime = 0;
        public static double MaxV_KnifeUp_KnifeFirst_DelayTime = 2000;
        public static string Unit_KnifeUp_KnifeFirst_DelayTime = "ms";
        public static int RowIndex_KnifeUp_KnifeFirst_DelayTime = 0;
        public static string Explain_KnifeUp_KnifeFirst_DelayTime = "";

        public static string Name_KnifeUp_CutEnd_DelayTime = "抬刀动作：终点延时";
        /// <summary>
        /// KnifeUp_CutEnd_DelayTime shares the 0 to 2000 ms range.
        /// </summary>
        public static double MinV_KnifeUp_CutEnd_DelayTime = 0;
        public static double MaxV_KnifeUp_CutEnd_DelayTime = 2000;
        public static string Unit_KnifeUp_CutEnd_DelayTime = "ms";
        public static int RowIndex_KnifeUp_CutEnd_DelayTime = 0;
        public static string Explain_KnifeUp_CutEnd_DelayTime = "";

        public static string Name_AUTODXF_ChongKongLMin = "AutoDxf的冲孔识别长度下限";
        /// <summary>
        /// The lower and upper recognition lengths share the same 1..40 range and are clamped
        /// independently. For example, a lower limit of 30 and an upper limit of 5 are both
        /// accepted as they are.
        /// </summary>
        public static double MinV_AUTODXF_ChongKongLMin = 1;
        public static double MaxV_AUTODXF_ChongKongLMin = 40;
        public static string Unit_AUTODXF_ChongKongLMin = "mm";
        public static int RowIndex_AUTODXF_ChongKongLMin = 0;
        public static string Explain_AUTODXF_ChongKongLMin = "autodxf的冲孔识别";

        public static string Name_AUTODXF_ChongKongLMax = "AutoDxf的冲孔识别长度上限";
        /// <summary>
        /// Same 1..40 range for AUTODXF_ChongKongLMax; its field and file fallback are both 7.
        /// </summary>
        public static double MinV_AUTODXF_ChongKongLMax = 1;
        public static double MaxV_AUTODXF_ChongKongLMax = 40;
        public static string Unit_AUTODXF_ChongKongLMax = "mm";
        public static int RowIndex_AUTODXF_ChongKongLMax = 0;
        public static string Explain_AUTODXF_ChongKongLMax = "autodxf的冲孔识别";

        public static string Name_ZAngleOfCutDown = "裁断时Z轴的角度";
        /// <summary>
        /// ZAngleOfCutDown is clamped to 0..360; the readers fall back to 90, while the field
        /// starts at 1.
        /// </summary>
        public static double MinV_ZAngleOfCutDown = 0;
        public static double MaxV_ZAngleOfCutDown = 360;
        public static string Unit_ZAngleOfCutDown = "°";
        public static int RowIndex_ZAngleOfCutDown = 0;
        public static string Explain_ZAngleOfCutDown = "";

        public static string Name_MoveDone_Off = "运动到位判定";
        /// <summary>
        /// The MoveDone_Off setter clamps with these CutDelayTime_RotateBef bounds, 0.5 to 10 mm;
        /// the file fallback 3 lies inside, while the field's start value 0 is only raised once
        /// something is assigned.
        /// </summary>
        public static double MinV_CutDelayTime_RotateBef = 0.5;
        public static double MaxV_CutDelayTime_RotateBef = 10;
        public static string Unit_CutDelayTime_RotateBef = "mm";
        public static int RowIndex_CutDelayTime_RotateBef = 0;
        public static string Explain_CutDelayTime_RotateBef = "";

        public static string Name_CutMoveSpeed = "移刀速度";
        /// <summary>
        /// CutMoveSpeed's int range starts at 1, so the file fallback of 0 is stored as 1.
        /// </summary>
        public static int MinV_CutMoveSpeed = 1;
        public static int MaxV_CutMoveSpeed = 60;
        public static string Unit_CutMoveSpeed = "m/min";
        public static int RowIndex_CutMoveSpeed = 0;
        public static string Explain_CutMoveSpeed = "";

        public static string Name_ZMoveSpeed = "转刀速度";
        /// <summary>
        /// ZMoveSpeed allows up to 100 but starts at 1, so again the file fallback 0 becomes 1.
        /// </summary>
        public static int MinV_ZMoveSpeed = 1;
        public static int MaxV_ZMoveSpeed = 100;
        public static string Unit_ZMoveSpeed = "m/min";
        public static int RowIndex_ZMoveSpeed = 0;
        public static string Explain_ZMoveSpeed = "";

        public static string Name_AreaCheckSpeed = "区域检查速度";
        /// <summary>
        /// AreaCheckSpeed uses 1..60 with file fallback 10, which is kept unchanged.
        /// </summary>
        public static int MinV_AreaCheckSpeed = 1;
        public static int MaxV_AreaCheckSpeed = 60;
        public static string Unit_AreaCheckSpeed = "m/min";
        public static int RowIndex_AreaCheckSpeed = 0;
        public static string Explain_AreaCheckSpeed = "";

        public static string Name_ORGOffsetY = "原点坐标Y补正值";
        public static string Name_JogSpeedHigh = "手动移动速度（高速）";
        /// <summary>
        /// JogSpeedHigh is a double held between 5 and 45; the readers' fallback 0 is raised to 5.
        /// </summary>
        public static double MinV_JogSpeedHigh = 5;
        public static double MaxV_JogSpeedHigh = 45;
        public static string Unit_JogSpeedHigh = "m/min";
        public static int RowIndex_JogSpeedHigh = 0;
        public static string Explain_JogSpeedHigh = "";

        public static string Name_JogSpeedLow = "手动移动速度（低速）";
        /// <summary>
        /// JogSpeedLow is held between 0.1 and 10, so the fallback 0 becomes 0.1.
        /// </summary>
        public static double MinV_JogSpeedLow = 0.1;
        public static double MaxV_JogSpeedLow = 10;
        public static string Unit_JogSpeedLow = "m/min";
        public static int RowIndex_JogSpeedLow = 0;
        public static string Explain_JogSpeedLow = "";

        public static string Name_JogAcc = "手动移动加速度";
        /// <summary>
        /// Acceleration range 1..4000 for JogAcc; the file fallback 100 is kept.
        /// </summary>
        public static double MinV_JogAcc = 1;
        public static double MaxV_JogAcc = 4000;
        public static string Unit_JogAcc = "mm/s*s";
        public static int RowIndex_JogAcc = 0;
        public static string Explain_JogAcc = "";

        public static string Name_JogDec = "手动移动减速度";
        /// <summary>
        /// JogDec's upper bound 4000 is below its file fallback of 10000, so a missing key loads as
        /// 4000.
        /// </summary>
        public static double MinV_JogDec = 1;
        public static double MaxV_JogDec = 4000;
        public static string Unit_JogDec = "mm/s*s";
        public static int RowIndex_JogDec = 0;
        public static string Explain_JogDec = "";

        public static string Name_JogAcc_Low = "手动移动加速度(低速)";
        /// <summary>
        /// JogAcc_Low and JogDec_Low share 1..4000 and both fall back to 500, which is kept.
        /// </summary>
        public static double MinV_JogAcc_Low = 1;
        public static double MaxV_JogAcc_Low = 4000;
        public static string Unit_JogAcc_Low = "mm/s*s";
        public static int RowIndex_JogAcc_Low = 0;
        public static string Explain_JogAcc_Low = "";

        public static string Name_JogDec_Low = "手动移动减速度(低速)";
        public static double MinV_JogDec_Low = 1;
        public static double MaxV_JogDec_Low = 4000;
        public static string Unit_JogDec_Low = "mm/s*s";
        public static int RowIndex_JogDec_Low = 0;
        public static string Explain_JogDec_Low = "";

        public static string Name_AirPressChangeBed = "换床时的抽气压力";
        /// <summary>
        /// AirPressChangeBed takes ints from -1 to 7; the fallback 0 lies inside.
        /// </summary>
        public static int MinV_AirPressChangeBed = -1;
        public static int MaxV_AirPressChangeBed = 7;
        public static string Unit_AirPressChangeBed = "";
        public static int RowIndex_AirPressChangeBed = 0;
        public static string Explain_AirPressChangeBed = "";

        public static string Name_PoleStayTime = "钻孔钻头下去停留时间";
        /// <summary>
        /// PoleStayTime is clamped to 0..10 seconds, fallback 0.
        /// </summary>
        public static double MinV_PoleStayTime = 0;
        public static double MaxV_PoleStayTime = 10;
        public static string Unit_PoleStayTime = "s";
        public static int RowIndex_PoleStayTime = 0;
        public static string Explain_PoleStayTime = "";

        public static string Name_NeedPoleBefCut = "裁剪前是否需要冲孔";
        /// <summary>
        /// NeedPoleBefCut is a bool without range check; the option texts are for display only.
        /// </summary>
        public static string MinV_NeedPoleBefCut = "";
        public static string MaxV_NeedPoleBefCut = "";
        public static string Unit_NeedPoleBefCut = "";
        public static string Option_NeedPoleBefCut_Need = "需要";
        public static string Option_NeedPoleBefCut_NoNeed = "不需要";
        public static int RowIndex_NeedPoleBefCut = 0;
        public static string Explain_NeedPoleBefCut = "";

        public static string Name_MoveTypeChangeBed = "换床时刚毛的速度";
        public static string MinV_MoveTypeChangeBed = "";
        public static string MaxV_MoveTypeChangeBed = "";
        public static string Unit_MoveTypeChangeBed = "";
        /// <summary>
        /// MoveTypeChangeBed is stored as a bool, which the readers default to true when the key is
        /// missing.
        /// </summary>
        public static string Option_MoveTypeChangeBed_Need = "高低速";
        public static string Option_MoveTypeChangeBed_NoNeed = "低速";
        public static int RowIndex_MoveTypeChangeBed = 0;
        public static string Explain_MoveTypeChangeBed = "";

        public static string Name_PauseAfterChangeBed = "换床时的暂时停止";
        public static string MinV_PauseAfterChangeBed = "";
        public static string MaxV_PauseAfterChangeBed = "";
        public static string Unit_PauseAfterChangeBed = "";
        /// <summary>
        /// PauseAfterChangeBed is a plain bool with file fallback false; these two texts are its
        /// display choices.
        /// </summary>
        public static string Option_PauseAfterChangeBed_Stop = "停止";
        public static string Option_PauseAfterChangeBed_NoStop = "不停止";
        public static int RowIndex_PauseAfterChangeBed = 0;
        public static string Explain_PauseAfterChangeBed = "";

        public static string Name_JogAfterChangeBed = "换床后的手动移动";
        public static string MinV_JogAfterChangeBed = "";
        public static string MaxV_JogAfterChangeBed = "";
        public static string Unit_JogAfterChangeBed = "";
        public static string Option_JogAfterChangeBed_Move = "移动";
        public static string Option_JogAfterChangeBed_NoMove = "不移动";
        public static int RowIndex_JogAfterChangeBed = 0;
        public static string Explain_JogAfterChangeBed = "";

        public static string Name_AreaCheck = "区域检查功能的选择";
        public static string MinV_AreaCheck = "";
        public static string MaxV_AreaCheck = "";
        public static string Unit_AreaCheck = "";
        /// <summary>
        /// AreaCheck is a plain bool defaulting to false in the readers.
        /// </summary>
        public static string Option_AreaCheck_Check = "检查";
        public static string Option_AreaCheck_NoCheck = "不检查";
        public static int RowIndex_AreaCheck = 0;
        public static string Explain_AreaCheck = "";

        public static string Name_IsWasteCut = "残留布裁剪功能的选择";
        public static string MinV_IsWasteCut = "";
        public static string MaxV_IsWasteCut = "";
        public static string Unit_IsWasteCut = "";
        /// <summary>
        /// Three display texts for the three-way IsWasteCut choice; ParaFirst is the only mode
        /// under which WasteCutDis accepts a new value.
        /// </summary>
        public static string Option_IsWasteCut_NoNeed = "不进行";
        public static string Option_IsWasteCut_ParaFirst = "参数优先";
        public static string Option_IsWasteCut_BedFirst = "裁剪台优先";
        public static int RowIndex_IsWasteCut = 0;
        public static string Explain_IsWasteCut = "";

        public static string Name_WasteCutDis = "残留布裁剪量";
        /// <summary>
        /// WasteCutDis is clamped to -150..150 mm, but only when its setter stores at all, which
        /// needs IsWasteCut to be ParaFirst.
        /// </summary>
        public static int MinV_WasteCutDis = -150;
        public static int MaxV_WasteCutDis = 150;
        public static string Unit_WasteCutDis = "mm";
        public static int RowIndex_WasteCutDis = 0;
        public static string Explain_WasteCutDis = "";

        public static string Name_FirstLineCutAgain = "始线衣片的再裁剪";
        public static string MinV_FirstLineCutAgain = "";
        public static string MaxV_FirstLineCutAgain = "";
        public static string Unit_FirstLineCutAgain = "";
        public static string Option_FirstLineCutAgain_Done = "进行";
        public static string Option_FirstLineCutAgain_NoDone = "不进行";
        public static int RowIndex_FirstLineCutAgain = 0;
        public static string Explain_FirstLineCutAgain = "";

        public static string Name_OffsetOfEndPoint = "终点的补正";
        /// <summary>
        /// OffsetOfEndPoint takes ints from -10 to 10 mm; the readers fall back to 2.
        /// </summary>
        public static int MinV_OffsetOfEndPoint = -10;
        public static int MaxV_OffsetOfEndPoint = 10;
        public static string Unit_OffsetOfEndPoint = "mm";
        public static int RowIndex_OffsetOfEndPoint = 0;
        public static string Explain_OffsetOfEndPoint = "";

        public static string Name_IsCleanAfterSharpen = "磨刀后的清扫";
        public static string MinV_IsCleanAfterSharpen = "";
        public static string MaxV_IsCleanAfterSharpen = "";
        public static string Unit_IsCleanAfterSharpen = "";
        public static string Option_IsCleanAfterSharpen_Done = "进行";
        public static string Option_IsCleanAfterSharpen_NoDone = "不进行";
        public static int RowIndex_IsCleanAfterSharpen = 0;
        public static string Explain_IsCleanAfterSharpen = "";

        public static string Name_CleanPosAfterSharpen = "刀具清扫的坐标附加值";
        /// <summary>
        /// CleanPosAfterSharpen is clamped to 1..10 mm, fallback 2.
        /// </summary>
        public static int MinV_CleanPosAfterSharpen = 1;
        public static int MaxV_CleanPosAfterSharpen = 10;
        public static string Unit_CleanPosAfterSharpen = "mm";
        public static int RowIndex_CleanPosAfterSharpen = 0;
        public static string Explain_CleanPosAfterSharpen = "";

        public static string Name_CleanTimeAfterSharpen = "刀具清扫的时间";
        /// <summary>
        /// CleanTimeAfterSharpen is kept between 0.1 and 2 seconds; the readers' fallback of 2 sits
        /// exactly on the upper bound.
        /// </summary>
        public static double MinV_CleanTimeAfterSharpen = 0.1;
        public static double MaxV_CleanTimeAfterSharpen = 2;
        public static string Unit_CleanTimeAfterSharpen = "S";
        public static int RowIndex_CleanTimeAfterSharpen = 0;
        public static string Explain_CleanTimeAfterSharpen = "";

        public static string Name_CutDownOfIBef = "超过I刀口的切断（前）";
        /// <summary>
        /// The bounds are ints but CutDownOfIBef is a double, so its setter casts them to double.
        /// That picks the double overload of Getrange, and a value like 2.5 is kept rather than
        /// truncated.
        /// </summary>
        public static int MinV_CutDownOfIBef = -10;
        public static int MaxV_CutDownOfIBef = 10;
        public static string Unit_CutDownOfIBef = "mm";
        public static int RowIndex_CutDownOfIBef = 0;
        public static string Explain_CutDownOfIBef = "";

        public static string Name_CutDownOfIAft = "超过I刀口的切断（后）";
        /// <summary>
        /// Same -10..10 int bounds, cast to double by the CutDownOfIAft setter.
        /// </summary>
        public static int MinV_CutDownOfIAft = -10;
        public static int MaxV_CutDownOfIAft = 10;
        public static string Unit_CutDownOfIAft = "mm";
        public static int RowIndex_CutDownOfIAft = 0;
        public static string Explain_CutDownOfIAft = "";

        public static string Name_IsSynOfZaxisAndJog = "方向键移动时与Z轴同步";
        public static string MinV_IsSynOfZaxisAndJog = "";
        public static string MaxV_IsSynOfZaxisAndJog = "";
        public static string Unit_IsSynOfZaxisAndJog = "";
        /// <summary>
        /// IsSynOfZaxisAndJog is a plain bool, false unless a file or caller sets it.
        /// </summary>
        public static string Option_IsSynOfZaxisAndJog_Done = "进行";
        public static string Option_IsSynOfZaxisAndJog_NoDone = "不进行";
        public static int RowIndex_IsSynOfZaxisAndJog = 0;
        public static string Explain_IsSynOfZaxisAndJog = "";

        public static string Name_TimeOfCaxisSpeedUp = "C轴回转数提高等待时间";
        /// <summary>
        /// TimeOfCaxisSpeedUp waits 0 to 1000 ms; the readers fall back to 2.
        /// </summary>
        public static int MinV_TimeOfCaxisSpeedUp = 0;
        public static int MaxV_TimeOfCaxisSpeedUp = 1000;
        public static string Unit_TimeOfCaxisSpeedUp = "ms";
        public static int RowIndex_TimeOfCaxisSpeedUp = 0;
        public static string Explain_TimeOfCaxisSpeedUp = "";

        public static string Name_TimeOfCutDown = "塑料薄膜裁断后的等待时间";
        /// <summary>
        /// TimeOfCutDown is held between 0 and 10 seconds, fallback 0.
        /// </summary>
        public static double MinV_TimeOfCutDown = 0;
        public static double MaxV_TimeOfCutDown = 10;
        public static string Unit_TimeOfCutDown = "s";
        public static int RowIndex_TimeOfCutDown = 0;
        public static string Explain_TimeOfCutDown = "";

        public static string Name_PlatenCtrl = "面料压盘锁的控制";
        public static string MinV_PlatenCtrl = "";
        public static string MaxV_PlatenCtrl = "";
        public static string Unit_PlatenCtrl = "";
        /// <summary>
        /// Three display texts for PlatenCtrl; the property accepts any Enum_PlatenCtrl value
        /// without checking.
        /// </summary>
        public static string Option_PlatenCtrl_NoDone = "不使用";
        public static string Option_PlatenCtrl_Hand = "自动+微调";
        public static string Option_PlatenCtrl_Auto = "自动";
        public static int RowIndex_PlatenCtrl = 0;
        public static string Explain_PlatenCtrl = "";

        public static string Name_IsUsePlatenLock = "是否使用压盘锁";
        public static string MinV_IsUsePlatenLock = "";
        public static string MaxV_IsUsePlatenLock = "";
        public static string Unit_IsUsePlatenLock = "";
        /// <summary>
        /// IsUsePlatenLock is a bool that starts true and falls back to true in all readers.
        /// </summary>
        public static string Option_IsUsePlatenLock_Done = "使用";
        public static string Option_IsUsePlatenLock_NoDone = "不使用";
        public static int RowIndex_IsUsePlatenLock = 0;
        public static string Explain_IsUsePlatenLock = "";

        public static string Name_CutPlasticSpeed = "裁断时的移动速度";
        /// <summary>
        /// CutPlasticSpeed takes 1..45; the fallback 15 is kept.
        /// </summary>
        public static int MinV_CutPlasticSpeed = 1;
        public static int MaxV_CutPlasticSpeed = 45;
        public static string Unit_CutPlasticSpeed = "m/min";
        public static int RowIndex_CutPlasticSpeed = 0;
        public static string Explain_CutPlasticSpeed = "";

        public static string Name_CutPlasticUSpeed = "裁断时震动刀的速度";
        /// <summary>
        /// CutPlasticUSpeed has a much wider range, 1..4500, with fallback 2000.
        /// </summary>
        public static int MinV_CutPlasticUSpeed = 1;
        public static int MaxV_CutPlasticUSpeed = 4500;
        public static string Unit_CutPlasticUSpeed = "转/min";
        public static int RowIndex_CutPlasticUSpeed = 0;
        public static string Explain_CutPlasticUSpeed = "";

        public static string Name_VCut_WidthMax = "宽度最大值(V型剪口识别)";
        public static int MinV_VCut_WidthMax = 1;
        public static int MaxV_VCut_WidthMax = 10;
        public static string Unit_VCut_WidthMax = "mm";
        public static int RowIndex_VCut_WidthMax = 0;
        public static string Explain_VCut_WidthMax = "";

        public static string Name_VCut_WidthMin = "宽度最小值(V型剪口识别)";
        public static int MinV_VCut_WidthMin = 1;
        public static int MaxV_VCut_WidthMin = 10;
        public static string Unit_VCut_WidthMin = "mm";
        public static int RowIndex_VCut_WidthMin = 0;
        public static string Explain_VCut_WidthMin = "";

        public static string Name_VCut_DepthMax = "深度最大值(V型剪口识别)";
        public static int MinV_VCut_DepthMax = 1;
        public static int MaxV_VCut_DepthMax = 10;
        public static string Unit_VCut_DepthMax = "mm";
        public static int RowIndex_VCut_DepthMax = 0;
        public static string Explain_VCut_DepthMax = "";

        public static string Name_VCut_DepthMin = "深度最小值(V型剪口识别)";
        public static int MinV_VCut_DepthMin = 1;
        public static int MaxV_VCut_DepthMin = 10;
        public static string Unit_VCut_DepthMin = "mm";
        public static int RowIndex_VCut_DepthMin = 0;
        public static string Explain_VCut_DepthMin = "";

        public static string Name_ICut_DepthMax = "深度最大值(I型剪口识别)";
        /// <summary>
        /// ICut_DepthMax uses the same 1..10 int bounds, cast to double in its setter.
        /// </summary>
        public static int MinV_ICut_DepthMax = 1;
        public static int MaxV_ICut_DepthMax = 10;
        public static string Unit_ICut_DepthMax = "mm";
        public static int RowIndex_ICut_DepthMax = 0;
        public static string Explain_ICut_DepthMax = "";

        public static string Name_ICut_DepthMin = "深度最小值(I型剪口识别)";
        public static int MinV_ICut_DepthMin = 1;
        public static int MaxV_ICut_DepthMin = 10;
        public static string Unit_ICut_DepthMin = "mm";
        public static int RowIndex_ICut_DepthMin = 0;
        public static string Explain_ICut_DepthMin = "";

        public static string Name_PTPDis = "方向键点动距离";
        /// <summary>
        /// PTPDis is held between 0.1 and 2 mm; the field and file fallback are 1.
        /// </summary>
        public static double MinV_PTPDis = 0.1;
        public static double MaxV_PTPDis = 2;
        public static string Unit_PTPDis = "mm";
        public static int RowIndex_PTPDis = 0;
        public static string Explain_PTPDis = "";

        public static string Name_IsUseChecksPikesPos = "是否使用对条点";
        public static string MinV_IsUseChecksPikesPos = "";
        public static string MaxV_IsUseChecksPikesPos = "";
        public static string Unit_IsUseChecksPikesPos = "";
        public static string Option_IsUseChecksPikesPos_Done = "使用";
        public static string Option_IsUseChecksPikesPos_NoDone = "不使用";
        public static int RowIndex_IsUseChecksPikesPos = 0;
        public static string Explain_IsUseChecksPikesPos = "";

        public static string Name_CrossLampOrgX = "光标原点位置X";
        /// <summary>
        /// CrossLampOrgX and CrossLampOrgY are each clamped to 0..1000 mm, fallback 0.
        /// </summary>
        public static double MinV_CrossLampOrgX = 0;
        public static double MaxV_CrossLampOrgX = 1000;
        public static string Unit_CrossLampOrgX = "mm";
        public static int RowIndex_CrossLampOrgX = 0;
        public static string Explain_CrossLampOrgX = "";

        public static string Name_CrossLampOrgY = "光标原点位置Y";
        public static double MinV_CrossLampOrgY = 0;
        public static double MaxV_CrossLampOrgY = 1000;
        public static string Unit_CrossLampOrgY = "mm";
        public static int RowIndex_CrossLampOrgY = 0;
        public static string Explain_CrossLampOrgY = "";

        public static string Name_CutOver_IsCloseVaccum = "切割完成后是否关闭真空";
        public static string MinV_CutOver_IsCloseVaccum = "";
        public static string MaxV_CutOver_IsCloseVaccum = "";
        public static string Unit_CutOver_IsCloseVaccum = "";
        /// <summary>
        /// CutOver_IsCloseVaccum is a plain bool, false by default in the readers.
        /// </summary>
        public static string Option_CutOver_IsCloseVaccum_Done = "使用";
        public static string Option_CutOver_IsCloseVaccum_NoDone = "不使用";
        public static int RowIndex_CutOver_IsCloseVaccum = 0;
        public static string Explain_CutOver_IsCloseVaccum = "";

        public static string Name_CutOver_IsDelFile = "切割完成后是否切换到下一个排料图";
        public static string MinV_CutOver_IsDelFile = "";
        public static string MaxV_CutOver_IsDelFile = "";
        public static string Unit_CutOver_IsDelFile = "";
        /// <summary>
        /// CutOver_IsDelFile starts false in its field, but the readers fall back to true when the
        /// key is missing.
        /// </summary>
        public static string Option_CutOver_IsDelFile_Done = "使用";
        public static string Option_CutOver_IsDelFile_NoDone = "不使用";
        public static int RowIndex_CutOver_IsDelFile = 0;
        public static string Explain_CutOver_IsDelFile = "切割完成后是否切换到下一个排料图";

        public static string Name_AddFile_IsPutFirst = "切割完成后是否切换到下一个排料图";
        public static string MinV_AddFile_IsPutFirst = "";
        public static string MaxV_AddFile_IsPutFirst = "";
        public static string Unit_AddFile_IsPutFirst = "";
        public static string Option_AddFile_IsPutFirst_Done = "使用";
        public static string Option_AddFile_IsPutFirst_NoDone = "不使用";
        public static int RowIndex_AddFile_IsPutFirst = 0;
        public static string Explain_AddFile_IsPutFirst = "切割完成后是否切换到下一个排料图";

        public static string Name_IsSpling_MinDis = "曲线判定距离";
        public static double MinV_IsSpling_MinDis = 5;
        public static double MaxV_IsSpling_MinDis = 50;
        public static string Unit_IsSpling_MinDis = "mm";
        public static int RowIndex_IsSpling_MinDis = 0;
        public static string Explain_IsSpling_MinDis = "曲线判定距离";

        public static string Name_CutListType = "切割文件加载方式";
        public static string MinV_CutListType = "";
        public static string MaxV_CutListType = "";
        public static string Unit_CutListType = "";
        /// <summary>
        /// Display texts for the two CutListType choices; the stored value is an Enum_CtuListType
        /// read as an int with fallback 0.
        /// </summary>
        public static string Option_CutListType_OnlyOne = "单个排料图裁剪";
        public static string Option_CutListType_CutList = "裁剪列表";
        public static int RowIndex_CutListType = 0;
        public static string Explain_CutListType = "切割文件加载方式";

        public static string Name_AreaCheckType = "切割文件加载方式";
        public static string MinV_AreaCheckType = "";
        public static string MaxV_AreaCheckType = "";
        public static string Unit_AreaCheckType = "";
        /// <summary>
        /// Display texts for the two AreaCheckType choices; the readers cast the stored int to
        /// Enum_AreaCheckType with fallback 0.
        /// </summary>
        public static string Option_AreaCheckType_X_Y = "先横向再纵向";
        public static string Option_AreaCheckType_Y_X = "先纵向再横向";
        public static int RowIndex_AreaCheckType = 0;
        public static string Explain_AreaCheckType = "确定裁剪区域的方式";

        public static string Name_HeBing_DisOfFile = "合并裁剪时两个排料图之间的间隔";
        /// <summary>
        /// HeBing_DisOfFile is clamped to 0..500 mm; the readers fall back to 3.
        /// </summary>
        public static double MinV_HeBing_DisOfFile = 0;
        public static double MaxV_HeBing_DisOfFile = 500;
        public static string Unit_HeBing_DisOfFile = "mm";
        public static int RowIndex_HeBing_DisOfFile = 0;
        public static string Explain_HeBing_DisOfFile = "";

        public static string Name_Beside_MinLongLocus = "衣片相邻：相邻的长度大于该值才会进行提刀-下刀";
        /// <summary>
        /// Beside_MinLongLocus must lie between 20 and 1000. Its field starts at 0, and the readers
        /// pass the current value as fallback, so a first load without the key stores 20.
        /// </summary>
        public static double MinV_Beside_MinLongLocus = 20;
        public static double MaxV_Beside_MinLongLocus = 1000;
        public static string Unit_Beside_MinLongLocus = "mm";
        public static int RowIndex_Beside_MinLongLocus = 0;
        public static string Explain_Beside_MinLongLocus = "";

        public static string Name_Beside_MaxDisOfTwoLocus = "衣片相邻：只有当衣片距离小于该值并且大于0时才会提刀-下刀";
        /// <summary>
        /// Beside_MaxDisOfTwoLocus may be as low as -1 and at most 2; its fallback is its current
        /// value, 0 at start-up.
        /// </summary>
        public static double MinV_Beside_MaxDisOfTwoLocus = -1;
        public static double MaxV_Beside_MaxDisOfTwoLocus = 2;
        public static string Unit_Beside_MaxDisOfTwoLocus = "mm";
        public static int RowIndex_Beside_MaxDisOfTwoLocus = 0;
        public static string Explain_Beside_MaxDisOfTwoLocus = "";

        public static string Name_ChangeBed_Off_Y = "换床时Y方向的偏移量";
        /// <summary>
        /// ChangeBed_Off_Y is clamped to -5..5 mm and, like DXFScale, falls back to its current
        /// value when the key is missing.
        /// </summary>
        public static double MinV_ChangeBed_Off_Y = -5;
        public static double MaxV_ChangeBed_Off_Y = 5;
        public static string Unit_ChangeBed_Off_Y = "mm";
        public static int RowIndex_ChangeBed_Off_Y = 0;
        public static string Explain_ChangeBed_Off_Y = "";

        public static string Name_CutFile_SetPath = "文件打开的路径";
        /// <summary>
        /// CutFile_SetPath is a string stored as given, with no check on content or existence.
        /// </summary>
        public static string MinV_CutFile_SetPath = "";
        public static string MaxV_CutFile_SetPath = "";
        public static string Unit_CutFile_SetPath = "";
        public static int RowIndex_CutFile_SetPath = 0;
        public static string Explain_CutFile_SetPath = "";

        #endregion


        #region 参数值
        /// <summary>
        /// 切断塑料薄膜 参数位置
        /// </summary>
        private static int bmp_QieDuanBoMo = 0;
        /// <summary>
        /// 切断塑料薄膜 参数位置
        /// </summary>
        public static int BMP_QieDuanBoMo { get { return bmp_QieDuanBoMo; } set { Getrange(ref value, MinV_BMP_QieDuanBoMo, MaxV_BMP_QieDuanBoMo); bmp_QieDuanBoMo = value; } }

        /// <summary>
        /// 进风管和排风管的开启和关闭 参数位置
        /// </summary>
        private static int bmp_JinFengHePaiFeng = 1;
        /// <summary>
        /// 进风管和排风管的开启和关闭 参数位置
        /// </summary>
        public static int BMP_JinFengHePaiFeng { get { return bmp_JinFengHePaiFeng; } set { Getrange(ref value, MinV_BMP_JinFengHePaiFeng, MaxV_BMP_JinFengHePaiFeng); bmp_JinFengHePaiFeng = value; } }

        /// <summary>
        /// 磨刀石电机的运转 参数位置
        /// </summary>
        private static int bmp_MoDaoShi = 2;
        /// <summary>
        /// 磨刀石电机的运转 参数位置
        /// </summary>
        public static int BMP_MoDaoShi { get { return bmp_MoDaoShi; } set { Getrange(ref value, MinV_BMP_MoDaoShi, MaxV_BMP_MoDaoShi); bmp_MoDaoShi = value; } }

        /// <summary>
        /// 一次打孔动作 参数位置
        /// </summary>
        private static int bmp_DaKongYiCi = 3;
        /// <summary>
        /// 一次打孔动作 参数位置
        /// </summary>
        public static int BMP_DaKongYiCi { get { return bmp_DaKongYiCi; } set { Getrange(ref value, MinV_BMP_DaKongYiCi, MaxV_BMP_DaKongYiCi); bmp_DaKongYiCi = value; } }

        /// <summary>
        /// 刀的转数检测 参数位置
        /// </summary>
        private static int bmp_DaoZhuanShuCeShi = 4;
        /// <summary>
        /// 刀的转数检测 参数位置
        /// </summary>
        public static int BMP_DaoZhuanShuCeShi { get { return bmp_DaoZhuanShuCeShi; } set { Getrange(ref value, MinV_BMP_DaoZhuanShuCeShi, MaxV_BMP_DaoZhuanShuCeShi); bmp_DaoZhuanShuCeShi = value; } }

        /// <summary>
        /// Z轴的运转 参数位置
        /// </summary>
        private static int bmp_ZAxisMove = 5;
        /// <summary>
        /// Z轴的运转 参数位置
        /// </summary>
        public static int BMP_ZAxisMove { get { return bmp_ZAxisMove; } set { Getrange(ref value, MinV_BMP_ZAxisMove, MaxV_BMP_ZAxisMove); bmp_ZAxisMove = value; } }



        /// <summary>
        /// 磨刀一次动作 参数位置
        /// </summary>
        private static int bmp_MoDaoYiCi = 6;
        /// <summary>
        /// 磨刀一次动作 参数位置
        /// </summary>
        public static int BMP_MoDaoYiCi { get { return bmp_MoDaoYiCi; } set { Getrange(ref value, MinV_BMP_MoDaoYiCi, MaxV_BMP_MoDaoYiCi); bmp_MoDaoYiCi = value; } }

        /// <summary>
        /// 刀具的下降与上升 参数位置
        /// </summary>
        private static int bmp_DaoJu_UpDown = 7;
        /// <summary>
        /// 刀具的下降与上升 参数位置
        /// </summary>
        public static int BMP_DaoJu_UpDown { get { return bmp_DaoJu_UpDown; } set { Getrange(ref value, MinV_BMP_DaoJu_UpDown, MaxV_BMP_DaoJu_UpDown); bmp_DaoJu_UpDown = value; } }

        /// <summary>
        /// 压盘气缸的下降与上升 参数位置
        /// </summary>
        private static int bmp_YaPan = 9;
        /// <summary>
        /// 压盘气缸的下降与上升 参数位置
        /// </summary>
        public static int BMP_YaPan { get { return bmp_YaPan; } set { Getrange(ref value, MinV_BMP_YaPan, MaxV_BMP_YaPan); bmp_YaPan = value; } }

        /// <summary>
        /// 现在的刀宽
        /// </summary>
        private static double knifeWidthNow = 0;
        /// <summary>
        /// 现在的刀宽
        /// </summary>
        public static double KnifeWidthNow { get { return knifeWidthNow; } set { Getrange(ref value, KnifeWidthMin, KnifeWidthMax); knifeWidthNow =  value; } }



        /// <summary>
        /// Computed on every read from the two MachineParaList values, so KnifeWidthNow and
        /// KnifeChangePeriod follow later changes to them; for example, 3 and 2 give an upper limit
        /// of 5 mm.
        /// </summary>
        public static double KnifeWidthMax { get { return MachineParaList.KnifeWidthNoUseAft + MachineParaList.KnifeWidthNoUseBef; } }
        /// <summary>
        /// A fixed lower limit of 0.1. If KnifeWidthMax ever falls below it, Getrange applies the
        /// max check last, so the stored width ends up equal to KnifeWidthMax.
        /// </summary>
        public static double KnifeWidthMin { get { return 0.1; } }

        /// <summary>
        /// 更换刀片的最小刀宽
        /// </summary>
        private static double knifeChangePeriod = 0;
        /// <summary>
        /// 更换刀片的最小刀宽
        /// </summary>
        public static double KnifeChangePeriod { get { return knifeChangePeriod; } set { Getrange(ref value, KnifeWidthMin, KnifeWidthMax); knifeChangePeriod =  value; } }

        /// <summary>
        /// 在1次研磨中减少的刀片量
        /// </summary>
        private static double knifeSubOneTime = 0.025;
        /// <summary>
        /// 在1次研磨中减少的刀片量
        /// </summary>
        public static double KnifeSubOneTime { get { return knifeSubOneTime; } set { Getrange(ref value, MinV_KnifeSubOneTime, MaxV_KnifeSubOneTime); knifeSubOneTime =  value; } }

        /// <summary>
        /// 一次研磨中花费的时间
        /// </summary>
        private static double grandClinder_DelayTime = 0.025;
        /// <summary>
        /// 一次研磨中花费的时间
        /// </summary>
        public static double GrandClinder_DelayTime { get { return grandClinder_DelayTime; } set { Getrange(ref value, MinV_GrandClinder_DelayTime, MaxV_GrandClinder_DelayTime); grandClinder_DelayTime =  value; } }

        /// <summary>
        /// Backing field for KnifeUp_KnifeFirst_DelayTime; it starts at 0 ms, which is inside its
        /// 0..2000 range.
        /// </summary>
        private static double knifeUp_KnifeFirst_DelayTime = 0;
        /// <summary>
        /// 抬刀动作：压盘或者刀先抬起的延后时间
        /// </summary>
        public static double KnifeUp_KnifeFirst_DelayTime
        {
        get { return CutParaList.knifeUp_KnifeFirst_DelayTime; }
          // Clamps before storing, so 2500 from a form or file becomes 2000 and -5 becomes 0.
          set { Getrange(ref value, MinV_KnifeUp_KnifeFirst_DelayTime, MaxV_KnifeUp_KnifeFirst_DelayTime); CutParaList.knifeUp_KnifeFirst_DelayTime = value; }
        }

        /// <summary>
        /// Backing field for KnifeUp_CutEnd_DelayTime, 0 ms until loaded or set.
        /// </summary>
        private static double knifeUp_CutEnd_DelayTime = 0;
        /// <summary>
        /// 抬刀动作：结束延时
        /// </summary>
        public static double KnifeUp_CutEnd_DelayTime
        {
            get { return CutParaList.knifeUp_CutEnd_DelayTime; }
            // Same 0..2000 ms clamp as the other lift delay.
            set { Getrange(ref value, MinV_KnifeUp_CutEnd_DelayTime, MaxV_KnifeUp_CutEnd_DelayTime); CutParaList.knifeUp_CutEnd_DelayTime = value; }
        }


        /// <summary>
        /// 换床时横梁与刚毛的移动方式
        /// </summary>
        private static Enum_ChangeBed_MoveType changeBed_MoveType = Enum_ChangeBed_MoveType.CBelt_X_Move;
        /// <summary>
        /// 换床时横梁与刚毛的移动方式
        /// </summary>
        public static Enum_ChangeBed_MoveType ChangeBed_MoveType { get { return changeBed_MoveType; } set { changeBed_MoveType = value; } }

        /// <summary>
        /// 磨刀的时刻
        /// </summary>
        private static Enum_MoDao_TimeType moDao_TimeType = Enum_MoDao_TimeType.ZhuanJiao;
        /// <summary>
        /// 磨刀的时刻
        /// </summary>
        public static Enum_MoDao_TimeType MoDao_TimeType { get { return moDao_TimeType; } set { moDao_TimeType = value; } }

        /// <summary>
        /// DXF文件类型
        /// </summary>
        private static Enum_DXFType dxfType = Enum_DXFType.ClothCad;
        /// <summary>
        /// DXF文件类型
        /// </summary>
        public static Enum_DXFType DXFType { get { return dxfType; } set { dxfType = value; } }

        /// <summary>
        /// DXF文件比例
        /// </summary>
        private static double dxfScale = 1;
        /// <summary>
        /// DXF文件比例
        /// </summary>
        public static double DXFScale { get { return dxfScale; } set { Getrange(ref value, MinV_DXFScale, MaxV_DXFScale); dxfScale = value; } }

        /// <summary>
        /// AutoDxf的冲孔识别长度下限
        /// </summary>
        private static double autodxf_ChongKongLMin = 3;
        /// <summary>
        /// AutoDxf的冲孔识别长度下限
        /// </summary>
        public static double AUTODXF_ChongKongLMin { get { return autodxf_ChongKongLMin; } set { Getrange(ref value, MinV_AUTODXF_ChongKongLMin, MaxV_AUTODXF_ChongKongLMin); autodxf_ChongKongLMin = value; } }

        /// <summary>
        /// AutoDxf的冲孔识别长度上限
        /// </summary>
        private static double autodxf_ChongKongLMax = 7;
        /// <summary>
        /// AutoDxf的冲孔识别长度上限
        /// </summary>
        public static double AUTODXF_ChongKongLMax { get { return autodxf_ChongKongLMax; } set { Getrange(ref value, MinV_AUTODXF_ChongKongLMax, MaxV_AUTODXF_ChongKongLMax); autodxf_ChongKongLMax = value; } }

        /// <summary>
        /// DXF读取排料图大小
        /// </summary>
        private static bool dxf_Text_Size_Read = false;
        /// <summary>
        /// DXF读取排料图大小
        /// </summary>
        public static bool DXF_Text_Size_Read { get { return dxf_Text_Size_Read; } set { dxf_Text_Size_Read = value; } }

        /// <summary>
        /// DXF读取排料图使用材质名称
        /// </summary>
        private static bool dxf_Text_Material_Read = false;
        /// <summary>
        /// DXF读取排料图使用材质名称
        /// </summary>
        public static bool DXF_Text_Material_Read { get { return dxf_Text_Material_Read; } set { dxf_Text_Material_Read = value; } }

        /// <summary>
        /// DXF读取排料图衣片名称
        /// </summary>
        private static bool dxf_Text_PieceName_Read = false;
        /// <summary>
        /// DXF读取排料图衣片名称
        /// </summary>
        public static bool DXF_Text_PieceName_Read { get { return dxf_Text_PieceName_Read; } set { dxf_Text_PieceName_Read = value; } }

        /// <summary>
        /// DXF读取排料图裁片数
        /// </summary>
        private static bool dxf_Text_Quantity_Read = false;
        /// <summary>
        /// DXF读取排料图裁片数
        /// </summary>
        public static bool DXF_Text_Quantity_Read { get { return dxf_Text_Quantity_Read; } set { dxf_Text_Quantity_Read = value; } }

        /// <summary>
        /// DXF读取排料图款式名
        /// </summary>
        private static bool dxf_Text_StyleName_Read = false;
        /// <summary>
        /// DXF读取排料图款式名
        /// </summary>
        public static bool DXF_Text_StyleName_Read { get { return dxf_Text_StyleName_Read; } set { dxf_Text_StyleName_Read = value; } }

        /// <summary>
        /// DXF读取排料图标记
        /// </summary>
        private static bool dxf_Text_Annotation_Read = false;
        /// <summary>
        /// DXF读取排料图标记
        /// </summary>
        public static bool DXF_Text_Annotation_Read { get { return dxf_Text_Annotation_Read; } set { dxf_Text_Annotation_Read = value; } }

        /// <summary>
        /// DXF读取排料图缝纫线
        /// </summary>
        private static bool dxf_Text_FengRenXian_Read = false;
        /// <summary>
        /// DXF读取排料图缝纫线
        /// </summary>
        public static bool DXF_Text_FengRenXian_Read { get { return dxf_Text_FengRenXian_Read; } set { dxf_Text_FengRenXian_Read = value; } }

        /// <summary>
        /// DXF读取排料图内部线
        /// </summary>
        private static bool dxf_Text_NeiBuXian_Read = false;
        /// <summary>
        /// DXF读取排料图内部线
        /// </summary>
        public static bool DXF_Text_NeiBuXian_Read { get { return dxf_Text_NeiBuXian_Read; } set { dxf_Text_NeiBuXian_Read = value; } }

        /// <summary>
        /// DXF读取排料图放码线
        /// </summary>
        private static bool dxf_Text_FangMaXian_Read = false;
        /// <summary>
        /// DXF读取排料图放码线
        /// </summary>
        public static bool DXF_Text_FangMaXian_Read { get { return dxf_Text_FangMaXian_Read; } set { dxf_Text_FangMaXian_Read = value; } }

        /// <summary>
        /// DXF读取排料图对称线
        /// </summary>
        private static bool dxf_Text_DuiChenXian_Read = false;
        /// <summary>
        /// DXF读取排料图对称线
        /// </summary>
        public static bool DXF_Text_DuiChenXian_Read { get { return dxf_Text_DuiChenXian_Read; } set { dxf_Text_DuiChenXian_Read = value; } }

        /// <summary>
        /// DXF读取排料图径纬线
        /// </summary>
        private static bool dxf_Text_JingWeiXian_Read = false;
        /// <summary>
        /// DXF读取排料图径纬线
        /// </summary>
        public static bool DXF_Text_JingWeiXian_Read { get { return dxf_Text_JingWeiXian_Read; } set { dxf_Text_JingWeiXian_Read = value; } }

        /// <summary>
        /// 一次研磨中花费的时间
        /// </summary>
        private static double knifeGrindTime = 1;
        /// <summary>
        /// 一次研磨中花费的时间
        /// </summary>
        public static double KnifeGrindTime { get { return knifeGrindTime; } set { Getrange(ref value, MinV_KnifeGrindTime, MaxV_KnifeGrindTime); knifeGrindTime = value; } }

        /// <summary>
        /// 裁断时Z轴的角度
        /// </summary>
        private static double zAngleOfCutDown = 1;
        /// <summary>
        /// 裁断时Z轴的角度
        /// </summary>
        public static double ZAngleOfCutDown { get { return zAngleOfCutDown; } set { Getrange(ref value, MinV_ZAngleOfCutDown, MaxV_ZAngleOfCutDown); zAngleOfCutDown = value; } }

        /// <summary>
        /// 运动到位判定
        /// </summary>
        private static double moveDone_Off = 0;
        /// <summary>
        /// 运动到位判定
        /// </summary>
        public static double MoveDone_Off { get { return moveDone_Off; } set { Getrange(ref value, MinV_CutDelayTime_RotateBef, MaxV_CutDelayTime_RotateBef); moveDone_Off = value; } }

        /// <summary>
        /// 是否切割内部规
        /// </summary>
        private static bool neiBuXian_Cut = true;
        /// <summary>
        /// 是否切割内部规
        /// </summary>
        public static bool NeiBuXian_Cut { get { return neiBuXian_Cut; } set { neiBuXian_Cut = value; } }


        /// <summary>
        /// 是否使用直线切割模式
        /// </summary>
        private static bool isLongLineCutType = false;
        /// <summary>
        /// 是否使用直线切割模式
        /// </summary>
        public static bool IsLongLineCutType { get { return isLongLineCutType; } set { isLongLineCutType = value; } }


        /// <summary>
        /// 是否使用智能纠偏
        /// </summary>
        private static bool isUseIntelligentRectify = false;
        /// <summary>
        /// 是否使用智能纠偏
        /// </summary>
        public static bool KI_IsUse { get { return isUseIntelligentRectify; } set { isUseIntelligentRectify = value; } }

        /// <summary>
        /// 智能纠偏-偏转角度
        /// </summary>
        private static double intelligentRectifyMaxOffAngle = 8;
        /// <summary>
        /// 智能纠偏-偏转角度
        /// </summary>
        public static double IntelligentRectifyMaxOffAngle { get { return intelligentRectifyMaxOffAngle; } set { Getrange(ref value, MinV_IntelligentRectifyMaxOffAngle, MaxV_IntelligentRectifyMaxOffAngle); intelligentRectifyMaxOffAngle = value; } }

        /// <summary>
        /// 智能纠偏-零伏电压
        /// </summary>
        private static double intelligentRectifyZeroVoltage = 0;
        /// <summary>
        /// 智能纠偏-零伏电压
        /// </summary>
        public static double IntelligentRectifyZeroVoltage { get { return intelligentRectifyZeroVoltage; } set { Getrange(ref value, MinV_IntelligentRectifyZeroVoltage, MaxV_IntelligentRectifyZeroVoltage); intelligentRectifyZeroVoltage = value; } }

        /// <summary>
        /// 智能纠偏-增益
        /// </summary>
        private static int intelligentRectify_Gain = 100;
        /// <summary>
        /// 智能纠偏-增益
        /// </summary>
        public static int IntelligentRectify_Gain { get { return intelligentRectify_Gain; } set { Getrange(ref value, MinV_IntelligentRectify_Gain, MaxV_IntelligentRectify_Gain); intelligentRectify_Gain = value; } }

        /// <summary>
        /// 智能纠偏-Ki
        /// </summary>
        private static double intelligentRectify_Ki = 4;
        /// <summary>
        /// 智能纠偏-Ki
        /// </summary>
        public static double IntelligentRectify_Ki { get { return intelligentRectify_Ki; } set { Getrange(ref value, MinV_IntelligentRectify_Ki, MaxV_IntelligentRectify_Ki); intelligentRectify_Ki = value; } }

        /// <summary>
        /// 智能纠偏-Kd
        /// </summary>
        private static double intelligentRectify_Kd = 0.1;
        /// <summary>
        /// 智能纠偏-Kd
        /// </summary>
        public static double IntelligentRectify_Kd { get { return intelligentRectify_Kd; } set { Getrange(ref value, MinV_IntelligentRectify_Kd, MaxV_IntelligentRectify_Kd); intelligentRectify_Kd = value; } }

        /// <summary>
        /// 智能纠偏-采样周期
        /// </summary>
        private static double intelligentRectify_Period = 1;
        /// <summary>
        /// 智能纠偏-采样周期
        /// </summary>
        public static double IntelligentRectify_Period { get { return KnifeWidthNow / 7; } set { Getrange(ref value, MinV_IntelligentRectify_Period, MaxV_IntelligentRectify_Period); intelligentRectify_Period = value; } }

        /// <summary>
        /// 智能纠偏-衰减距离
        /// </summary>
        private static double intelligentRectify_shuaJianDis = 4;
        /// <summary>
        /// 智能纠偏-衰减距离
        /// </summary>
        public static double IntelligentRectify_shuaiJianDis { get { return KnifeWidthNow / 7; } set { Getrange(ref value, MinV_IntelligentRectify_shuaJianDis, MaxV_IntelligentRectify_shuaJianDis); intelligentRectify_shuaJianDis = value; } }

        /// <summary>
        /// 智能纠偏-预判值系统（大于1）
        /// </summary>
        private static double intelligentRectify_YuPanScale = 1.2;
        /// <summary>
        /// 智能纠偏-预判值系统（大于1）
        /// </summary>
        public static double IntelligentRectify_YuPanScale { get { return intelligentRectify_YuPanScale; } set { Getrange(ref value, 0.1, 1.0); intelligentRectify_YuPanScale = value; } }

        /// <summary>
        /// 智能纠偏-灵敏度
        /// </summary>
        private static double intelligentRectifyMoveV = 1;
        /// <summary>
        /// 智能纠偏-灵敏度
        /// </summary>
        public static double IntelligentRectifyMoveV { get { return intelligentRectifyMoveV; } set { Getrange(ref value, MinV_IntelligentRectifyMoveV, MaxV_IntelligentRectifyMoveV); intelligentRectifyMoveV = value; } }

        /// <summary>
        /// 智能纠偏-传感器方向
        /// </summary>
        private static bool intelligentRectify_Dir = true;
        /// <summary>
        /// 智能纠偏-传感器方向
        /// </summary>
        public static bool IntelligentRectify_Dir { get { return intelligentRectify_Dir; } set { intelligentRectify_Dir = value; } }


        /// <summary>
        /// 切割移刀速度
        /// </summary>
        private static int cutMoveSpeed = 0;
        /// <summary>
        /// 切割移刀速度
        /// </summary>
        public static int CutMoveSpeed { get { return cutMoveSpeed; } set { Getrange(ref value, MinV_CutMoveSpeed, MaxV_CutMoveSpeed); cutMoveSpeed = value; } }

        /// <summary>
        /// Z移刀速度
        /// </summary>
        private static int zMoveSpeed = 0;
        /// <summary>
        /// Z移刀速度
        /// </summary>
        public static int ZMoveSpeed { get { return zMoveSpeed; } set { Getrange(ref value, MinV_ZMoveSpeed, MaxV_ZMoveSpeed); zMoveSpeed = value; } }

        /// <summary>
        /// 区域检查速度
        /// </summary>
        private static int areaCheckSpeed = 0;
        /// <summary>
        /// 区域检查速度
        /// </summary>
        public static int AreaCheckSpeed { get { return areaCheckSpeed; } set { Getrange(ref value, MinV_AreaCheckSpeed, MaxV_AreaCheckSpeed); areaCheckSpeed = value; } }

        /// <summary>
        /// Jog移动速度（高速）
        /// </summary>
        private static double jogSpeedHigh = 0;
        /// <summary>
        /// Jog移动速度（高速）
        /// </summary>
        public static double JogSpeedHigh { get { return jogSpeedHigh; } set { Getrange(ref value, MinV_JogSpeedHigh, MaxV_JogSpeedHigh); jogSpeedHigh = value; } }

        /// <summary>
        /// Jog移动速度（低速）
        /// </summary>
        private static double jogSpeedLow = 0;
        /// <summary>
        /// Jog移动速度（低速）
        /// </summary>
        public static double JogSpeedLow { get { return jogSpeedLow; } set { Getrange(ref value, MinV_JogSpeedLow, MaxV_JogSpeedLow); jogSpeedLow = value; } }

        /// <summary>
        /// Jog移动加速度
        /// </summary>
        private static double jogAcc = 0;
        /// <summary>
        /// Jog移动加速度
        /// </summary>
        public static double JogAcc { get { return jogAcc; } set { Getrange(ref value, MinV_JogAcc, MaxV_JogAcc); jogAcc = value; } }

        /// <summary>
        /// Jog移动减速度
        /// </summary>
        private static double jogDec = 0;
        /// <summary>
        /// Jog移动减速度
        /// </summary>
        public static double JogDec { get { return jogDec; } set { Getrange(ref value, MinV_JogDec, MaxV_JogDec); jogDec = value; } }

        /// <summary>
        /// Jog移动加速度(低速)
        /// </summary>
        private static double jogAcc_Low = 0;
        /// <summary>
        /// Jog移动加速度(低速)
        /// </summary>
        public static double JogAcc_Low { get { return jogAcc_Low; } set { Getrange(ref value, MinV_JogAcc_Low, MaxV_JogAcc_Low); jogAcc_Low = value; } }

        /// <summary>
        /// Jog移动减速度(低速)
        /// </summary>
        private static double jogDec_Low = 0;
        /// <summary>
        /// Jog移动减速度(低速)
        /// </summary>
        public static double JogDec_Low { get { return jogDec_Low; } set { Getrange(ref value, MinV_JogDec_Low, MaxV_JogDec_Low); jogDec_Low = value; } }

        /// <summary>
        /// 换床时的抽气压力
        /// </summary>
        private static int airPressChangeBed = 0;
        /// <summary>
        /// 换床时的抽气压力
        /// </summary>
        public static int AirPressChangeBed { get { return airPressChangeBed; } set { Getrange(ref value, MinV_AirPressChangeBed, MaxV_AirPressChangeBed); airPressChangeBed = value; } }

        /// <summary>
        /// 换床时刚毛的速度
        /// </summary>
        private static bool moveTypeChangeBed = true;
        /// <summary>
        /// 换床时刚毛的速度
        /// </summary>
        public static bool MoveTypeChangeBed { get { return moveTypeChangeBed; } set { moveTypeChangeBed = value; } }

        /// <summary>
        /// 钻头下去停留时间
        /// </summary>
        private static double poleStayTime = 0;
        /// <summary>
        /// 钻头下去停留时间
        /// </summary>
        public static double PoleStayTime { get { return poleStayTime; } set { Getrange(ref value, MinV_PoleStayTime, MaxV_PoleStayTime); poleStayTime = value; } }


        /// <summary>
        /// 裁剪开始时是否需要钻孔
        /// </summary>
        private static bool needPoleBefCut = false;
        /// <summary>
        /// 裁剪开始时是否需要钻孔
        /// </summary>
        public static bool NeedPoleBefCut { get { return needPoleBefCut; } set { needPoleBefCut = value; } }

        /// <summary>
        /// 裁断时的移动速度
        /// </summary>
        private static int cutPlasticSpeed = 0;
        /// <summary>
        /// 裁断时的移动速度
        /// </summary>
        public static int CutPlasticSpeed { get { return cutPlasticSpeed; } set { Getrange(ref value, MinV_CutPlasticSpeed, MaxV_CutPlasticSpeed); cutPlasticSpeed = value; } }

        /// <summary>
        /// 裁断时转动刀的速度
        /// </summary>
        private static int cutPlasticUSpeed = 0;
        /// <summary>
        /// 裁断时转动刀的速度
        /// </summary>
        public static int CutPlasticUSpeed { get { return cutPlasticUSpeed; } set { Getrange(ref value, MinV_CutPlasticUSpeed, MaxV_CutPlasticUSpeed); cutPlasticUSpeed = value; } }


        /// <summary>
        /// 换床时的暂时停止
        /// </summary>
        private static bool pauseAfterChangeBed = false;
        /// <summary>
        /// 换床时的暂时停止
        /// </summary>
        public static bool PauseAfterChangeBed { get { return pauseAfterChangeBed; } set { pauseAfterChangeBed = value; } }

        /// <summary>
        /// 换床后的手动移动
        /// </summary>
        private static bool jogAfterChangeBed = false;
        /// <summary>
        /// 换床后的手动移动
        /// </summary>
        public static bool JogAfterChangeBed { get { return jogAfterChangeBed; } set { jogAfterChangeBed = value; } }

        /// <summary>
        /// 区域检查功能的选择
        /// </summary>
        private static bool areaCheck = false;
        /// <summary>
        /// 区域检查功能的选择
        /// </summary>
        public static bool AreaCheck { get { return areaCheck; } set { areaCheck = value; } }

        /// <summary>
        /// 残余布裁剪功能的选择
        /// </summary>
        private static Enum_WasteCut isWasteCut = Enum_WasteCut.BedFirst;
        /// <summary>
        /// 残余布裁剪功能的选择
        /// </summary>
        public static Enum_WasteCut IsWasteCut
        {
            // Plain enum access with no range check; the readers cast any stored int straight into
            // Enum_WasteCut, and C# allows an int with no named member.
            get { return CutParaList.isWasteCut; }
            // Changing the mode does not touch wasteCutDis, so switching away from ParaFirst
            // leaves the last stored distance in place and it is still returned and saved.
            set { CutParaList.isWasteCut = value; }
        }

        /// <summary>
        /// The distance only changes while IsWasteCut is ParaFirst; under any other mode an
        /// assignment is silently ignored. This is why every loader sets IsWasteCut before
        /// WasteCutDis.
        /// </summary>
        public static int WasteCutDis
        {
            // Returns the stored distance whatever the current mode is.
            get { return wasteCutDis; }
            set
            {
                // Checks the backing field, so the mode assigned just before in the same load is
                // the one that counts. For example, with the mode BedFirst, setting 100 leaves the
                // distance at its previous value.
                if (isWasteCut == Enum_WasteCut.ParaFirst)
                {
                    // Inside ParaFirst, 200 is stored as 150 and -200 as -150.
                    Getrange(ref value, MinV_WasteCutDis, MaxV_WasteCutDis);

                    wasteCutDis = value;
                }
            }
        }

        /// <summary>
        /// 残余布裁剪量
        /// </summary>
        private static int wasteCutDis = 0;

        /// <summary>
        /// 始线衣片的再裁剪
        /// </summary>
        private static bool firstLineCutAgain = false;
        /// <summary>
        /// 始线衣片的再裁剪
        /// </summary>
        public static bool FirstLineCutAgain { get { return firstLineCutAgain; } set { firstLineCutAgain = value; } }

        /// <summary>
        /// 终点的补正
        /// </summary>
        private static int offsetOfEndPoint = 0;
        /// <summary>
        /// 终点的补正
        /// </summary>
        public static int OffsetOfEndPoint { get { return offsetOfEndPoint; } set { Getrange(ref value, MinV_OffsetOfEndPoint, MaxV_OffsetOfEndPoint); offsetOfEndPoint = value; } }

        /// <summary>
        /// 磨刀后的清扫
        /// </summary>
        private static bool isCleanAfterSharpen = false;
        /// <summary>
        /// 磨刀后的清扫
        /// </summary>
        public static bool IsCleanAfterSharpen { get { return isCleanAfterSharpen; } set { isCleanAfterSharpen = value; } }

        /// <summary>
        /// 刀具清扫的坐标附加值
        /// </summary>
        private static int cleanPosAfterSharpen = 0;
        /// <summary>
        /// 刀具清扫的坐标附加值
        /// </summary>
        public static int CleanPosAfterSharpen { get { return cleanPosAfterSharpen; } set { Getrange(ref value, MinV_CleanPosAfterSharpen, MaxV_CleanPosAfterSharpen); cleanPosAfterSharpen = value; } }

        /// <summary>
        /// 刀具清扫的时间
        /// </summary>
        private static double cleanTimeAfterSharpen = 0;
        /// <summary>
        /// 刀具清扫的时间
        /// </summary>
        public static double CleanTimeAfterSharpen { get { return cleanTimeAfterSharpen; } set { Getrange(ref value, MinV_CleanTimeAfterSharpen, MaxV_CleanTimeAfterSharpen); cleanTimeAfterSharpen = value; } }

        /// <summary>
        /// 超过I刀口的切断（前）
        /// </summary>
        private static double cutDownOfIBef = 0;
        /// <summary>
        /// 超过I刀口的切断（前）
        /// </summary>
        public static double CutDownOfIBef { get { return cutDownOfIBef; } set { Getrange(ref value,(double) MinV_CutDownOfIBef, (double)MaxV_CutDownOfIBef); cutDownOfIBef = value; } }

        /// <summary>
        /// 超过I刀口的切断（后）
        /// </summary>
        private static double cutDownOfIAft = 0;
        /// <summary>
        /// 超过I刀口的切断（后）
        /// </summary>
        public static double CutDownOfIAft { get { return cutDownOfIAft; } set { Getrange(ref value, (double)MinV_CutDownOfIAft, (double)MaxV_CutDownOfIAft); cutDownOfIAft = value; } }

        /// <summary>
        /// 方向键移动时与Z轴同步
        /// </summary>
        private static bool isSynOfZaxisAndJog = false;
        /// <summary>
        /// 方向键移动时与Z轴同步
        /// </summary>
        public static bool IsSynOfZaxisAndJog { get { return isSynOfZaxisAndJog; } set { isSynOfZaxisAndJog = value; } }

        /// <summary>
        /// C轴回转数提高等待时间
        /// </summary>
        private static int timeOfCaxisSpeedUp = 0;
        /// <summary>
        /// C轴回转数提高等待时间
        /// </summary>
        public static int TimeOfCaxisSpeedUp { get { return timeOfCaxisSpeedUp; } set { Getrange(ref value, MinV_TimeOfCaxisSpeedUp, MaxV_TimeOfCaxisSpeedUp); timeOfCaxisSpeedUp = value; } }

        /// <summary>
        /// 塑料薄膜裁断后的等待时间
        /// </summary>
        private static double timeOfCutDown = 0;
        /// <summary>
        /// 塑料薄膜裁断后的等待时间
        /// </summary>
        public static double TimeOfCutDown { get { return timeOfCutDown; } set { Getrange(ref value, MinV_TimeOfCutDown, MaxV_TimeOfCutDown); timeOfCutDown = value; } }

        /// <summary>
        /// 面料压盘锁的控制
        /// </summary>
        private static Enum_PlatenCtrl platenCtrl = Enum_PlatenCtrl.Hand;
        /// <summary>
        /// 面料压盘锁的控制
        /// </summary>
        public static Enum_PlatenCtrl PlatenCtrl
        {
            // Stored as given; any Enum_PlatenCtrl value, named or not, is accepted.
            get { return platenCtrl; }
            set { platenCtrl = value; }
        }

        /// <summary>
        /// 是否使用压盘锁
        /// </summary>
        private static bool isUsePlatenLock = true;
        /// <summary>
        /// 是否使用压盘锁
        /// </summary>
        public static bool IsUsePlatenLock
        {
            get { return isUsePlatenLock; }
            set { isUsePlatenLock = value; }
        }



        /// <summary>
        /// 切口最大宽度
        /// </summary>
        private static double vCut_WidthMax = 6;
        /// <summary>
        /// 切口最大宽度
        /// </summary>
        public static double VCut_WidthMax { get { return vCut_WidthMax; } set { Getrange(ref value, (double)MinV_VCut_WidthMax, (double)MaxV_VCut_WidthMax); vCut_WidthMax = value; } }

        /// <summary>
        /// 切口最小宽度
        /// </summary>
        private static double vCut_WidthMin = 4;
        /// <summary>
        /// 切口最小宽度
        /// </summary>
        public static double VCut_WidthMin { get { return vCut_WidthMin; } set { Getrange(ref value, (double)MinV_VCut_WidthMin, (double)MaxV_VCut_WidthMin); vCut_WidthMin = value; } }

        /// <summary>
        /// V切口深度最大值
        /// </summary>
        private static double vCut_DepthMax = 3;
        /// <summary>
        /// V切口深度最大值
        /// </summary>
        public static double VCut_DepthMax { get { return vCut_DepthMax; } set { Getrange(ref value, (double)MinV_VCut_DepthMax, (double)MaxV_VCut_DepthMax); vCut_DepthMax = value; } }

        /// <summary>
        /// V切口深度最小值
        /// </summary>
        private static double vCut_DepthMin = 1;
        /// <summary>
        /// V切口深度最小值
        /// </summary>
        public static double VCut_DepthMin { get { return vCut_DepthMin; } set { Getrange(ref value, (double)MinV_VCut_DepthMin, (double)MaxV_VCut_DepthMin); vCut_DepthMin = value; } }


        /// <summary>
        /// I切口深度最大值
        /// </summary>
        private static double iCut_DepthMax = 3;
        /// <summary>
        /// I切口深度最大值
        /// </summary>
        public static double ICut_DepthMax { get { return iCut_DepthMax; } set { Getrange(ref value, (double)MinV_ICut_DepthMax, (double)MaxV_ICut_DepthMax); iCut_DepthMax = value; } }


        /// <summary>
        /// I切口深度最小值
        /// </summary>
        private static double iCut_DepthMin = 1;
        /// <summary>
        /// I切口深度最小值
        /// </summary>
        public static double ICut_DepthMin { get { return iCut_DepthMin; } set { Getrange(ref value, (double)MinV_ICut_DepthMin, (double)MaxV_ICut_DepthMin); iCut_DepthMin = value; } }



        /// <summary>
        /// PTP距离
        /// </summary>
        private static double ptpDis = 1;
        /// <summary>
        /// PTP距离
        /// </summary>
        public static double PTPDis { get { return ptpDis; } set { Getrange(ref value, MinV_PTPDis, MaxV_PTPDis); ptpDis = value; } }

        /// <summary>
        /// 使用对条点
        /// </summary>
        private static bool isUseChecksPikesPos = true;
        /// <summary>
        /// 使用对条点
        /// </summary>
        public static bool IsUseChecksPikesPos { get { return false; } set { isUseChecksPikesPos = value; } }



        /// <summary>
        /// 光标原点位置X
        /// </summary>
        private static double crossLampOrgX = 0;
        /// <summary>
        /// 光标原点位置X
        /// </summary>
        public static double CrossLampOrgX { get { return crossLampOrgX; } set { Getrange(ref value, MinV_CrossLampOrgX, MaxV_CrossLampOrgX); crossLampOrgX = value; } }



        /// <summary>
        /// 光标原点位置Y
        /// </summary>
        private static double crossLampOrgY = 0;
        /// <summary>
        /// 光标原点位置Y
        /// </summary>
        public static double CrossLampOrgY { get { return crossLampOrgY; } set { Getrange(ref value, MinV_CrossLampOrgY, MaxV_CrossLampOrgY); crossLampOrgY = value; } }

        /// <summary>
        /// 切割完成后是否关闭真空
        /// </summary>
        private static bool cutOver_IsCloseVaccum = false;
        /// <summary>
        /// 切割完成后是否关闭真空
        /// </summary>
        public static bool CutOver_IsCloseVaccum { get { return cutOver_IsCloseVaccum; } set { cutOver_IsCloseVaccum = value; } }

        /// <summary>
        /// 切割完成后是否切换到下一个排料图
        /// </summary>
        private static bool cutOver_IsDelFile = false;
        /// <summary>
        /// 切割完成后是否切换到下一个排料图
        /// </summary>
        public static bool CutOver_IsDelFile { get { return cutOver_IsDelFile; } set { cutOver_IsDelFile = value; } }

        /// <summary>
        /// Backing field for AddFile_IsPutFirst, false until a file or caller sets it; all loaders
        /// read it under the key AddFile_IsPutFirst.
        /// </summary>
        private static bool addFile_IsPutFirst = false;
        /// <summary>
        /// 切割完成后是否切换到下一个排料图
        /// </summary>
        public static bool AddFile_IsPutFirst
        {
            get { return addFile_IsPutFirst; }
            set { addFile_IsPutFirst = value; }
        }


        /// <summary>
        /// 切割文件加载方式
        /// </summary>
        private static Enum_CtuListType cutListType = Enum_CtuListType.OnlyOne;
        /// <summary>
        /// 切割文件加载方式
        /// </summary>
        public static Enum_CtuListType CutListType
        {
            // No validation; the INI and XML readers cast an int straight into Enum_CtuListType.
            get { return cutListType; }
            set { cutListType = value; }
        }


        /// <summary>
        /// 区域检查类别
        /// </summary>
        private static Enum_AreaCheckType areaCheckType = Enum_AreaCheckType.X_Y;
        /// <summary>
        /// 区域检查类别
        /// </summary>
        public static Enum_AreaCheckType AreaCheckType { get { return areaCheckType; } set { areaCheckType = value; } }

        /// <summary>
        /// 合并裁剪时两个排料图之间的间隔
        /// </summary>
        private static double heBing_DisOfFile = 0;
        /// <summary>
        /// 合并裁剪时两个排料图之间的间隔
        /// </summary>
        public static double HeBing_DisOfFile { get { return heBing_DisOfFile; } set { Getrange(ref value, MinV_HeBing_DisOfFile, MaxV_HeBing_DisOfFile); heBing_DisOfFile = value; } }

        /// <summary>
        /// 衣片相邻：相邻的长度大于该值才会进行提刀-下刀
        /// </summary>
        private static double beside_MinLongLocus = 0;
        /// <summary>
        /// 衣片相邻：相邻的长度大于该值才会进行提刀-下刀
        /// </summary>
        public static double Beside_MinLongLocus { get { return beside_MinLongLocus; } set { Getrange(ref value, MinV_Beside_MinLongLocus, MaxV_Beside_MinLongLocus); beside_MinLongLocus = value; } }

        /// <summary>
        /// 衣片相邻：只有当衣片距离小于该值并且大于0时才会提刀-下刀
        /// </summary>
        private static double beside_MaxDisOfTwoLocus = 0;
        /// <summary>
        /// 衣片相邻：只有当衣片距离小于该值并且大于0时才会提刀-下刀
        /// </summary>
        public static double Beside_MaxDisOfTwoLocus { get { return beside_MaxDisOfTwoLocus; } set { Getrange(ref value, MinV_Beside_MaxDisOfTwoLocus, MaxV_Beside_MaxDisOfTwoLocus); beside_MaxDisOfTwoLocus = value; } }


        /// <summary>
        /// 文件打开的路径
        /// </summary>
        private static string cutFile_SetPath = "";
        /// <summary>
        /// 文件打开的路径
        /// </summary>
        public static string CutFile_SetPath { get { return cutFile_SetPath; } set {cutFile_SetPath = value; } }

        /// <summary>
        /// 换床时Y轴补正
        /// </summary>
        private static double changeBed_Off_Y = 0;
        /// <summary>
        /// 换床时Y轴补正
        /// </summary>
        public static double ChangeBed_Off_Y { get { return changeBed_Off_Y; } set { Getrange(ref value, MinV_ChangeBed_Off_Y, MaxV_ChangeBed_Off_Y); changeBed_Off_Y = value; } }

        #endregion

        #region 自定义动作
        /// <summary>
        /// 范围检查（double）
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void Getrange(ref double value, double min, double max)
        {
            // Raises a value below min to min, for example 0 with 1..60 gives 1. The checks run in
            // this order, so when min is above max the result is always max. NaN fails both
            // comparisons and comes back unchanged.
            if (value < min) value = min;
            // Lowers a value above max, for example 10000 with 1..4000 gives 4000; a value equal
            // to either bound is left as it is.
            if (value > max) value = max;
        }

        /// <summary>
        /// 范围检查（int）
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void Getrange(ref int value, int min, int max)
        {
            // Int overload, chosen for int properties, with the same order and results as the
            // double version; for example, 800 with 10..500 gives 500.
            if (value < min) value = min;
            // Same upper clamp; ints cannot be NaN, so every result lies in range whenever min is
            // not above max.
            if (value > max) value = max;
        }


        /// <summary>
        /// Shared IniFile created lazily by CreatPath or ReadFile/WriteFile and used by readfile
        /// and writevalue; readfile_newini and writevalue_newini build their own MemIniFile and
        /// never touch it.
        /// </summary>
        private static IniFile inifile;
        /// <summary>
        /// The leading ".\\" makes the folder relative to the process's current directory, not to
        /// the executable's folder.
        /// </summary>
        private static string directory = ".\\" + Global.Directory_SysIni;
        /// <summary>
        /// Default INI file for the parameterless ReadFile and WriteFile; CreatPath always prepares
        /// this path, even when a caller passes another one.
        /// </summary>
        private static string Path = ".\\" + Global.Directory_SysIni + "\\CutPara.ini";
        private static Stopwatch watch = new Stopwatch();

        /// <summary>
        /// 创建初始化文件
        /// </summary>
        private static void CreatPath()
        {
            // Any exception from the steps below is caught and turned into the file I/O alarm
            // state instead of being thrown, so callers carry on even when the folder or file
            // could not be made.
            try
            {
                // The folder is created first because File.Create cannot create a file in a folder
                // that does not exist.
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                // An empty file is created only when none exists, so an existing parameter file is
                // never truncated here.
                if (!File.Exists(Path))
                {
                    // File.Create returns an open stream; closing it at once releases the handle
                    // so readers and writers can open the file afterwards.
                    FileStream fs = File.Create(Path);
                    fs.Close();
                }
                // The IniFile is built only once; later calls keep the existing object and
                // whatever Path it was last given.
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }


            }
            catch (Exception ex)
            {
                // Records the exception text, sets the current info to the file I/O alarm and
                // stores 78 in CutCtrl.FIleIOErrorIndex; CreatPath_xml sets the same three values.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 78;
            }
        }

        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <returns></returns>
        public static bool IsFileExit()
        {
            // Returns true only when both the folder and CutPara.ini exist. It creates nothing and
            // does not look at the content, so an empty file made by CreatPath counts as present.
            if (!Directory.Exists(directory))
                return false;
            else if (!File.Exists(Path))
                return false;
            return true;
        }
        
        /// <summary>
        /// 在指定目录下打开配置文件，进行配置文件的读取
        /// </summary>
        public static void ReadFile()
        {
            // CreatPath runs first so the folder and file exist before loading; if it failed, the
            // alarm is set but loading still goes ahead.
            CreatPath();
            // Repeats CreatPath's lazy creation in case an exception there skipped it.
            if (inifile == null) inifile = new IniFile(Path);
            // Loads every parameter from the default path, each through its setter.
            readfile_newini(Path);
        }

        /// <summary>
        /// 在指定目录下打开配置文件，进行配置文件的读取
        /// </summary>
        public static void ReadFile(string path)
        {
            // CreatPath still prepares the default folder and file, not the given path, so the
            // folder of path has to exist already.
            CreatPath();
            // When the IniFile already exists, its Path is redirected to path, so later writes
            // through inifile also target this file.
            if (inifile == null) inifile = new IniFile(path);
            else inifile.Path = path;
            // The values themselves come from path through a fresh MemIniFile, not through
            // inifile.
            readfile_newini(path);
        }

        /// <summary>
        /// 参数文件读取
        /// </summary>
        private static void readfile()
        {
            // Reads the same keys with the same fallbacks as readfile_newini, but through the
            // shared inifile, which must not be null by then. Every assignment goes through a
            // setter, so file values are clamped exactly like typed ones.
            AirPressChangeBed = inifile.GetInt32("CutPara", "AirPressChangeBed", 0);
            MoveTypeChangeBed = inifile.GetBool("CutPara", "MoveTypeChangeBed", true);
            ZMoveSpeed = inifile.GetInt32("CutPara", "ZMoveSpeed", 0);
            CutMoveSpeed = inifile.GetInt32("CutPara", "CutMoveSpeed", 0);
            AreaCheckSpeed = inifile.GetInt32("CutPara", "AreaCheckSpeed", 10);
            // JogSpeedHigh and JogSpeedLow are doubles but are read with GetInt32, so the stored
            // number is taken as an int before clamping.
            JogSpeedHigh = inifile.GetInt32("CutPara", "JogSpeedHigh", 0);
            JogSpeedLow = inifile.GetInt32("CutPara", "JogSpeedLow", 0);
            JogAcc = inifile.GetInt32("CutPara", "JogAcc", 100);
            // The fallback 10000 is above JogDec's limit and is stored as 4000.
            JogDec = inifile.GetInt32("CutPara", "JogDec", 10000);
            JogAcc_Low = inifile.GetInt32("CutPara", "JogAcc_Low", 500);
            JogDec_Low = inifile.GetInt32("CutPara", "JogDec_Low", 500);

            KnifeGrindTime = inifile.GetDouble("CutPara", "KnifeGrindTime", 1.0);

            // The BMP_ fallbacks 0 to 7 and 9 equal the field initialisers, so a file without
            // these keys keeps the start-up indices.
            BMP_QieDuanBoMo = inifile.GetInt32("CutPara", "BMP_QieDuanBoMo", 0);
            BMP_JinFengHePaiFeng = inifile.GetInt32("CutPara", "BMP_JinFengHePaiFeng", 1);
            BMP_MoDaoShi = inifile.GetInt32("CutPara", "BMP_MoDaoShi", 2);
            BMP_DaKongYiCi = inifile.GetInt32("CutPara", "BMP_DaKongYiCi", 3);
            BMP_DaoZhuanShuCeShi = inifile.GetInt32("CutPara", "BMP_DaoZhuanShuCeShi", 4);
            BMP_ZAxisMove = inifile.GetInt32("CutPara", "BMP_ZAxisMove", 5);
            BMP_MoDaoYiCi = inifile.GetInt32("CutPara", "BMP_MoDaoYiCi", 6);
            BMP_DaoJu_UpDown = inifile.GetInt32("CutPara", "BMP_DaoJu_UpDown", 7);
            BMP_YaPan = inifile.GetInt32("CutPara", "BMP_YaPan", 9);

            // The int is cast to the enum without a check; a number with no named member is stored
            // as it is.
            MoDao_TimeType = (Enum_MoDao_TimeType)inifile.GetInt32("CutPara", "MoDao_TimeType", 0);

            ChangeBed_MoveType = (Enum_ChangeBed_MoveType)inifile.GetInt32("CutPara", "ChangeBed_MoveType", 0);

            DXFType = (Enum_DXFType)inifile.GetInt32("CutPara", "DXFType", 1);
            // Passing DXFScale as fallback keeps the current scale when the key is missing.
            DXFScale = inifile.GetDouble("CutPara", "DXFScale", DXFScale);
            AUTODXF_ChongKongLMin = inifile.GetDouble("CutPara", "AUTODXF_ChongKongLMin", 3);
            AUTODXF_ChongKongLMax = inifile.GetDouble("CutPara", "AUTODXF_ChongKongLMax", 7);

            DXF_Text_Size_Read = inifile.GetBool("CutPara", "Text_Size_Read", true);
            DXF_Text_Material_Read = inifile.GetBool("CutPara", "Text_Material_Read", true);
            DXF_Text_PieceName_Read = inifile.GetBool("CutPara", "Text_PieceName_Read", true);
            DXF_Text_Quantity_Read = inifile.GetBool("CutPara", "Text_Quantity_Read", true);
            DXF_Text_StyleName_Read = inifile.GetBool("CutPara", "Text_StyleName_Read", true);
            DXF_Text_Annotation_Read = inifile.GetBool("CutPara", "Text_Annotation_Read", true);
            DXF_Text_FengRenXian_Read = inifile.GetBool("CutPara", "Text_FengRenXian_Read", true);
            DXF_Text_NeiBuXian_Read = inifile.GetBool("CutPara", "Text_NeiBuXian_Read", true);
            DXF_Text_FangMaXian_Read = inifile.GetBool("CutPara", "Text_FangMaXian_Read", true);
            DXF_Text_DuiChenXian_Read = inifile.GetBool("CutPara", "Text_DuiChenXian_Read", true);
            DXF_Text_JingWeiXian_Read = inifile.GetBool("CutPara", "Text_JingWeiXian_Read", true);

            // The fallback 0 is below KnifeWidthMin, so a missing width loads as 0.1, or as
            // KnifeWidthMax if that is lower.
            KnifeWidthNow = inifile.GetDouble("CutPara", "KnifeWidthNow", 0);
            KnifeChangePeriod = inifile.GetDouble("CutPara", "KnifeChangePeriod", 0);
            KnifeSubOneTime = inifile.GetDouble("CutPara", "KnifeSubOneTime", 0);
            GrandClinder_DelayTime = inifile.GetDouble("CutPara", "GrandClinder_DelayTime", 0.1);

            KnifeUp_KnifeFirst_DelayTime = inifile.GetDouble("CutPara", "KnifeUp_KnifeFirst_DelayTime", 0);
            KnifeUp_CutEnd_DelayTime = inifile.GetDouble("CutPara", "KnifeUp_CutEnd_DelayTime", 0);

            PoleStayTime = inifile.GetDouble("CutPara", "PoleStayTime", 0);

            ZAngleOfCutDown = inifile.GetDouble("CutPara", "ZAngleOfCutDown", 90);

            MoveDone_Off = inifile.GetDouble("CutPara", "MoveDone_Off", 3);

            NeedPoleBefCut = inifile.GetBool("CutPara", "NeedPoleBefCut", false);

            PauseAfterChangeBed = inifile.GetBool("CutPara", "PauseAfterChangeBed", false);

            JogAfterChangeBed = inifile.GetBool("CutPara", "JogAfterChangeBed", false);

            AreaCheck = inifile.GetBool("CutPara", "AreaCheck", false);

            // Must stay before WasteCutDis, whose setter only stores a value when this mode is
            // ParaFirst.
            IsWasteCut = (Enum_WasteCut)inifile.GetInt32("CutPara", "IsWasteCut", 2);

            // When the mode just read is not ParaFirst, the read distance, or the fallback 2, is
            // discarded and wasteCutDis is left unchanged.
            WasteCutDis = inifile.GetInt32("CutPara", "WasteCutDis", 2);

            FirstLineCutAgain = inifile.GetBool("CutPara", "FirstLineCutAgain", false);

            OffsetOfEndPoint = inifile.GetInt32("CutPara", "OffsetOfEndPoint", 2);

            IsCleanAfterSharpen = inifile.GetBool("CutPara", "IsCleanAfterSharpen", false);

            CleanPosAfterSharpen = inifile.GetInt32("CutPara", "CleanPosAfterSharpen",2);

            CleanTimeAfterSharpen = inifile.GetDouble("CutPara", "CleanTimeAfterSharpen", 2);

            CutDownOfIBef = inifile.GetDouble("CutPara", "CutDownOfIBef", 2);

            CutDownOfIAft = inifile.GetDouble("CutPara", "CutDownOfIAft", 2);

            IsSynOfZaxisAndJog = inifile.GetBool("CutPara", "IsSynOfZaxisAndJog", false);

            TimeOfCaxisSpeedUp = inifile.GetInt32("CutPara", "TimeOfCaxisSpeedUp", 2);

            TimeOfCutDown = inifile.GetDouble("CutPara", "TimeOfCutDown", 0);

            PlatenCtrl = (Enum_PlatenCtrl)inifile.GetInt32("CutPara", "PlatenCtrl", 2);

            IsUsePlatenLock = inifile.GetBool("CutPara", "IsUsePlatenLock", true);

            CutPlasticSpeed = inifile.GetInt32("CutPara", "CutPlasticSpeed", 15);

            CutPlasticUSpeed = inifile.GetInt32("CutPara", "CutPlasticUSpeed", 2000);

            VCut_WidthMax = inifile.GetDouble("CutPara", "VCut_WidthMax", 6);

            VCut_WidthMin=inifile.GetDouble("CutPara", "VCut_WidthMin", 4);

            VCut_DepthMax=inifile.GetDouble("CutPara", "VCut_DepthMax", 3);

            VCut_DepthMin=inifile.GetDouble("CutPara", "VCut_DepthMin", 1);

            ICut_DepthMax=inifile.GetDouble("CutPara", "ICut_DepthMax", 4);

            ICut_DepthMin=inifile.GetDouble("CutPara", "ICut_DepthMin", 2);
            
            PTPDis=inifile.GetDouble("CutPara", "PTPDis", 1);
            
            IsUseChecksPikesPos=inifile.GetBool("CutPara", "IsUseChecksPikesPos", true);

            CrossLampOrgX = inifile.GetDouble("CutPara", "CrossLampOrgX", 0);

            CrossLampOrgY = inifile.GetDouble("CutPara", "CrossLampOrgY", 0);
            
            HeBing_DisOfFile = inifile.GetDouble("CutPara", "HeBing_DisOfFile", 3);

            // The current value serves as fallback here and for the two Beside_ values, so a
            // missing key does not reset them.
            ChangeBed_Off_Y = inifile.GetDouble("CutPara", "ChangeBed_Off_Y", ChangeBed_Off_Y);

            Beside_MinLongLocus = inifile.GetDouble("CutPara", "Beside_MinLongLocus", Beside_MinLongLocus);

            Beside_MaxDisOfTwoLocus = inifile.GetDouble("CutPara", "Beside_MaxDisOfTwoLocus", Beside_MaxDisOfTwoLocus);

            CutFile_SetPath = inifile.GetString("CutPara", "CutFile_SetPath", CutFile_SetPath);

            CutOver_IsCloseVaccum = inifile.GetBool("CutPara", "CutOver_IsCloseVaccum", false);

            CutOver_IsDelFile = inifile.GetBool("CutPara", "CutOver_IsDelFile", true);

            AddFile_IsPutFirst = inifile.GetBool("CutPara", "AddFile_IsPutFirst", false);

            CutListType = (Enum_CtuListType)inifile.GetInt32("CutPara", "CutListType", 0);

            AreaCheckType = (Enum_AreaCheckType)inifile.GetInt32("CutPara", "AreaCheckType", 0);

            NeiBuXian_Cut = inifile.GetBool("CutPara", "NeiBuXian_Cut", true);

            IsLongLineCutType = inifile.GetBool("CutPara", "IsLongLineCutType", false);

            // KI_IsUse is the property over isUseIntelligentRectify; the file key uses the
            // property's name.
            KI_IsUse = inifile.GetBool("CutPara", "KI_IsUse", false);
            IntelligentRectifyMaxOffAngle = inifile.GetDouble("CutPara", "IntelligentRectifyMaxOffAngle", 8);
            IntelligentRectifyMoveV = inifile.GetDouble("CutPara", "IntelligentRectifyMoveV", 0.5);
            IntelligentRectify_Dir = inifile.GetBool("CutPara", "IntelligentRectify_Dir", true);
            IntelligentRectifyZeroVoltage = inifile.GetDouble("CutPara", "IntelligentRectifyZeroVoltage", 0);
            IntelligentRectify_Gain = inifile.GetInt32("CutPara", "IntelligentRectify_Gain", 50);

        }

        /// <summary>
        /// 参数文件写出
        /// </summary>
        public static void WriteFile()
        {
            // CreatPath makes sure the default folder and file exist before saving.
            CreatPath();
            // Same lazy creation as in ReadFile, for when CreatPath failed before building the
            // object.
            if (inifile == null) inifile = new IniFile(Path);
            // Saving goes through writevalue_newini, which rebuilds the file content from the
            // current values.
            writevalue_newini(Path);
        }

        /// <summary>
        /// 参数文件写出
        /// </summary>
        public static void WriteFile(string path)
        {
            // Only the default folder is created, so writing to path needs its folder to exist
            // already.
            CreatPath();
            // Redirects the shared IniFile to path, as ReadFile(string) does.
            if (inifile == null) inifile = new IniFile(path);
            else inifile.Path = path;
            writevalue_newini(path);
        }

        /// <summary>
        /// 参数文件写出
        /// </summary>
        private static void writevalue()
        {
            // Writes through the shared inifile, which must not be null, mostly from backing
            // fields rather than properties; a value saved here passes its setter's clamp again
            // when it is loaded.
            inifile.WriteValue("CutPara", "AirPressChangeBed", airPressChangeBed);
            inifile.WriteValue("CutPara", "MoveTypeChangeBed", MoveTypeChangeBed);
            inifile.WriteValue("CutPara", "ZMoveSpeed", zMoveSpeed);
            inifile.WriteValue("CutPara", "CutMoveSpeed", cutMoveSpeed);
            inifile.WriteValue("CutPara", "AreaCheckSpeed", areaCheckSpeed);
            inifile.WriteValue("CutPara", "JogSpeedHigh", jogSpeedHigh);
            inifile.WriteValue("CutPara", "JogSpeedLow", jogSpeedLow);
            inifile.WriteValue("CutPara", "JogAcc", jogAcc);
            inifile.WriteValue("CutPara", "JogDec", jogDec);
            inifile.WriteValue("CutPara", "JogAcc_Low", jogAcc_Low);
            inifile.WriteValue("CutPara", "JogDec_Low", jogDec_Low);

            inifile.WriteValue("CutPara", "KnifeGrindTime", knifeGrindTime);

            // Enums are written as ints, matching the int casts in the readers.
            inifile.WriteValue("CutPara", "ChangeBed_MoveType", (int)ChangeBed_MoveType);
            inifile.WriteValue("CutPara", "MoDao_TimeType", (int)MoDao_TimeType);

            inifile.WriteValue("CutPara", "DXFType", (int)dxfType);
            inifile.WriteValue("CutPara", "DXFScale", dxfScale);
            inifile.WriteValue("CutPara", "AUTODXF_ChongKongLMin", AUTODXF_ChongKongLMin);
            inifile.WriteValue("CutPara", "AUTODXF_ChongKongLMax", AUTODXF_ChongKongLMax);

            inifile.WriteValue("CutPara", "Text_Size_Read", DXF_Text_Size_Read);
            inifile.WriteValue("CutPara", "Text_Material_Read", DXF_Text_Material_Read);
            inifile.WriteValue("CutPara", "Text_PieceName_Read", DXF_Text_PieceName_Read);
            inifile.WriteValue("CutPara", "Text_Quantity_Read", DXF_Text_Quantity_Read);
            inifile.WriteValue("CutPara", "Text_StyleName_Read", DXF_Text_StyleName_Read);
            inifile.WriteValue("CutPara", "Text_Annotation_Read", DXF_Text_Annotation_Read);
            inifile.WriteValue("CutPara", "Text_FengRenXian_Read", DXF_Text_FengRenXian_Read);
            inifile.WriteValue("CutPara", "Text_NeiBuXian_Read", DXF_Text_NeiBuXian_Read);
            
            inifile.WriteValue("CutPara", "KnifeChangePeriod", knifeChangePeriod);
            inifile.WriteValue("CutPara", "KnifeSubOneTime", knifeSubOneTime);
            inifile.WriteValue("CutPara", "GrandClinder_DelayTime", grandClinder_DelayTime);

            inifile.WriteValue("CutPara", "KnifeUp_KnifeFirst_DelayTime", KnifeUp_KnifeFirst_DelayTime);
            inifile.WriteValue("CutPara", "KnifeUp_CutEnd_DelayTime", KnifeUp_CutEnd_DelayTime);

            // The width is saved from the field, so a width clamped on the way in is saved as
            // clamped.
            inifile.WriteValue("CutPara", "KnifeWidthNow", knifeWidthNow);
            inifile.WriteValue("CutPara", "PoleStayTime", poleStayTime);
            
            inifile.WriteValue("CutPara", "ZAngleOfCutDown", zAngleOfCutDown);
            inifile.WriteValue("CutPara", "MoveDone_Off", moveDone_Off);
            
            inifile.WriteValue("CutPara", "BMP_QieDuanBoMo", BMP_QieDuanBoMo);
            inifile.WriteValue("CutPara", "BMP_JinFengHePaiFeng", BMP_JinFengHePaiFeng);
            inifile.WriteValue("CutPara", "BMP_MoDaoShi", BMP_MoDaoShi);
            inifile.WriteValue("CutPara", "BMP_DaKongYiCi", BMP_DaKongYiCi);
            inifile.WriteValue("CutPara", "BMP_DaoZhuanShuCeShi", BMP_DaoZhuanShuCeShi);
            inifile.WriteValue("CutPara", "BMP_ZAxisMove", BMP_ZAxisMove);
            inifile.WriteValue("CutPara", "BMP_MoDaoYiCi", BMP_MoDaoYiCi);
            inifile.WriteValue("CutPara", "BMP_DaoJu_UpDown", BMP_DaoJu_UpDown);
            inifile.WriteValue("CutPara", "BMP_YaPan", BMP_YaPan);
            
            inifile.WriteValue("CutPara", "NeedPoleBefCut", needPoleBefCut);
            inifile.WriteValue("CutPara", "PauseAfterChangeBed", pauseAfterChangeBed);
            inifile.WriteValue("CutPara", "JogAfterChangeBed", jogAfterChangeBed);
            inifile.WriteValue("CutPara", "AreaCheck", areaCheck);
            // The mode is stored as its int; WasteCutDis below is saved whatever the mode is, and
            // on load it is only taken back when the loaded mode is ParaFirst.
            inifile.WriteValue("CutPara", "IsWasteCut", (int)isWasteCut);
            inifile.WriteValue("CutPara", "WasteCutDis", wasteCutDis);
            inifile.WriteValue("CutPara", "FirstLineCutAgain", firstLineCutAgain);
            inifile.WriteValue("CutPara", "OffsetOfEndPoint", offsetOfEndPoint);

            inifile.WriteValue("CutPara", "IsCleanAfterSharpen", isCleanAfterSharpen);
            inifile.WriteValue("CutPara", "CleanPosAfterSharpen", cleanPosAfterSharpen);
            inifile.WriteValue("CutPara", "CleanTimeAfterSharpen", cleanTimeAfterSharpen);

            inifile.WriteValue("CutPara", "CutDownOfIBef", cutDownOfIBef);
            inifile.WriteValue("CutPara", "CutDownOfIAft", cutDownOfIAft);

            inifile.WriteValue("CutPara", "IsSynOfZaxisAndJog", isSynOfZaxisAndJog);
            inifile.WriteValue("CutPara", "TimeOfCaxisSpeedUp", timeOfCaxisSpeedUp);
            inifile.WriteValue("CutPara", "TimeOfCutDown", timeOfCutDown);
            inifile.WriteValue("CutPara", "IsUsePlatenLock", isUsePlatenLock);
            inifile.WriteValue("CutPara", "PlatenCtrl", (int)platenCtrl);
            inifile.WriteValue("CutPara", "CutPlasticSpeed", cutPlasticSpeed);
            inifile.WriteValue("CutPara", "CutPlasticUSpeed", cutPlasticUSpeed);

            inifile.WriteValue("CutPara", "VCut_WidthMax", vCut_WidthMax);
            inifile.WriteValue("CutPara", "VCut_WidthMin", vCut_WidthMin);
            inifile.WriteValue("CutPara", "VCut_DepthMax", vCut_DepthMax);
            inifile.WriteValue("CutPara", "VCut_DepthMin", vCut_DepthMin);
            inifile.WriteValue("CutPara", "ICut_DepthMax", iCut_DepthMax);
            inifile.WriteValue("CutPara", "ICut_DepthMin", iCut_DepthMin);
            inifile.WriteValue("CutPara", "PTPDis", ptpDis);
            inifile.WriteValue("CutPara", "IsUseChecksPikesPos", isUseChecksPikesPos);
            inifile.WriteValue("CutPara", "CrossLampOrgX", crossLampOrgX);
            inifile.WriteValue("CutPara", "CrossLampOrgY", crossLampOrgY);
            
            inifile.WriteValue("CutPara", "HeBing_DisOfFile", heBing_DisOfFile);
            inifile.WriteValue("CutPara", "ChangeBed_Off_Y", changeBed_Off_Y);
            
            inifile.WriteValue("CutPara", "Beside_MinLongLocus", beside_MinLongLocus);
            inifile.WriteValue("CutPara", "Beside_MaxDisOfTwoLocus", beside_MaxDisOfTwoLocus);
            inifile.WriteValue("CutPara", "CutFile_SetPath", cutFile_SetPath);
            
            inifile.WriteValue("CutPara", "CutOver_IsCloseVaccum", cutOver_IsCloseVaccum);
            inifile.WriteValue("CutPara", "CutOver_IsDelFile", cutOver_IsDelFile);

            inifile.WriteValue("CutPara", "AddFile_IsPutFirst", addFile_IsPutFirst);

            inifile.WriteValue("CutPara", "CutListType", (int)cutListType);
            inifile.WriteValue("CutPara", "AreaCheckType", (int)areaCheckType);

            inifile.WriteValue("CutPara", "IsLongLineCutType", IsLongLineCutType);
            inifile.WriteValue("CutPara", "NeiBuXian_Cut", NeiBuXian_Cut);

            inifile.WriteValue("CutPara", "KI_IsUse", KI_IsUse);
            inifile.WriteValue("CutPara", "IntelligentRectifyMaxOffAngle", intelligentRectifyMaxOffAngle);
            inifile.WriteValue("CutPara", "IntelligentRectifyZeroVoltage", intelligentRectifyZeroVoltage);
            inifile.WriteValue("CutPara", "IntelligentRectifyMoveV", intelligentRectifyMoveV);
            inifile.WriteValue("CutPara", "IntelligentRectify_Gain", intelligentRectify_Gain);
            inifile.WriteValue("CutPara", "IntelligentRectify_Dir", IntelligentRectify_Dir);

        }

        /// <summary>
        /// Reads the whole file into memory and fills every parameter from section CutPara, falling
        /// back to the given value when a key is missing. Each assignment goes through the property
        /// setter, so values are clamped as if typed in. Nothing is rolled back, so an exception
        /// partway leaves the earlier properties already updated.
        /// </summary>
        private static void readfile_newini(string path)
        {
            MemIniFile mif = new MemIniFile();
            // Encoding.Default is also the encoding writevalue_newini saves with, so non-ASCII
            // text such as a path in CutFile_SetPath comes back unchanged.
            mif.LoadFromFile(path, Encoding.Default);

            // The fallback 0 lies inside AirPressChangeBed's -1..7 range and is kept.
            AirPressChangeBed = mif.GetInt32("CutPara", "AirPressChangeBed", 0);
            MoveTypeChangeBed = mif.GetBool("CutPara", "MoveTypeChangeBed", true);
            // ZMoveSpeed and CutMoveSpeed fall back to 0, which their setters raise to the lower
            // bound 1.
            ZMoveSpeed = mif.GetInt32("CutPara", "ZMoveSpeed", 0);
            CutMoveSpeed = mif.GetInt32("CutPara", "CutMoveSpeed", 0);
            // AreaCheckSpeed falls back to 10, inside 1..60.
            AreaCheckSpeed = mif.GetInt32("CutPara", "AreaCheckSpeed", 10);
            // The jog speeds are doubles read with GetInt32; a missing high speed becomes 0 and is
            // raised to 5, and a missing low speed becomes 0.1.
            JogSpeedHigh = mif.GetInt32("CutPara", "JogSpeedHigh", 0);
            JogSpeedLow = mif.GetInt32("CutPara", "JogSpeedLow", 0);
            JogAcc = mif.GetInt32("CutPara", "JogAcc", 100);
            // The fallback 10000 exceeds JogDec's 4000 limit, so a file without this key yields
            // 4000.
            JogDec = mif.GetInt32("CutPara", "JogDec", 10000);
            JogAcc_Low = mif.GetInt32("CutPara", "JogAcc_Low", 500);
            JogDec_Low = mif.GetInt32("CutPara", "JogDec_Low", 500);

            // KnifeGrindTime falls back to 1.0, the same as its field initialiser.
            KnifeGrindTime = mif.GetDouble("CutPara", "KnifeGrindTime", 1.0);

            // The BMP_ fallbacks 0 to 7 and 9 equal the field initialisers, so a file without
            // these keys reproduces the start-up indices.
            BMP_QieDuanBoMo = mif.GetInt32("CutPara", "BMP_QieDuanBoMo", 0);
            BMP_JinFengHePaiFeng = mif.GetInt32("CutPara", "BMP_JinFengHePaiFeng", 1);
            BMP_MoDaoShi = mif.GetInt32("CutPara", "BMP_MoDaoShi", 2);
            BMP_DaKongYiCi = mif.GetInt32("CutPara", "BMP_DaKongYiCi", 3);
            BMP_DaoZhuanShuCeShi = mif.GetInt32("CutPara", "BMP_DaoZhuanShuCeShi", 4);
            BMP_ZAxisMove = mif.GetInt32("CutPara", "BMP_ZAxisMove", 5);
            BMP_MoDaoYiCi = mif.GetInt32("CutPara", "BMP_MoDaoYiCi", 6);
            BMP_DaoJu_UpDown = mif.GetInt32("CutPara", "BMP_DaoJu_UpDown", 7);
            BMP_YaPan = mif.GetInt32("CutPara", "BMP_YaPan", 9);

            // Both enum reads cast a plain int without a check; the fallback 0 is used when the
            // key is missing.
            MoDao_TimeType = (Enum_MoDao_TimeType)mif.GetInt32("CutPara", "MoDao_TimeType", 0);

            ChangeBed_MoveType = (Enum_ChangeBed_MoveType)mif.GetInt32("CutPara", "ChangeBed_MoveType", 0);

            // DXFType falls back to 1 cast to Enum_DXFType, while DXFScale falls back to whatever
            // scale is already set.
            DXFType = (Enum_DXFType)mif.GetInt32("CutPara", "DXFType", 1);
            DXFScale = mif.GetDouble("CutPara", "DXFScale", DXFScale);
            // Each recognition limit is clamped to 1..40 on its own; the fallbacks 3 and 7 match
            // the field initialisers.
            AUTODXF_ChongKongLMin = mif.GetDouble("CutPara", "AUTODXF_ChongKongLMin", 3);
            AUTODXF_ChongKongLMax = mif.GetDouble("CutPara", "AUTODXF_ChongKongLMax", 7);

            // All eleven DXF text flags fall back to true, while their fields start false, so
            // loading a file without these keys turns them on.
            DXF_Text_Size_Read = mif.GetBool("CutPara", "Text_Size_Read", true);
            DXF_Text_Material_Read = mif.GetBool("CutPara", "Text_Material_Read", true);
            DXF_Text_PieceName_Read = mif.GetBool("CutPara", "Text_PieceName_Read", true);
            DXF_Text_Quantity_Read = mif.GetBool("CutPara", "Text_Quantity_Read", true);
            DXF_Text_StyleName_Read = mif.GetBool("CutPara", "Text_StyleName_Read", true);
            DXF_Text_Annotation_Read = mif.GetBool("CutPara", "Text_Annotation_Read", true);
            DXF_Text_FengRenXian_Read = mif.GetBool("CutPara", "Text_FengRenXian_Read", true);
            DXF_Text_NeiBuXian_Read = mif.GetBool("CutPara", "Text_NeiBuXian_Read", true);
            DXF_Text_FangMaXian_Read = mif.GetBool("CutPara", "Text_FangMaXian_Read", true);
            DXF_Text_DuiChenXian_Read = mif.GetBool("CutPara", "Text_DuiChenXian_Read", true);
            DXF_Text_JingWeiXian_Read = mif.GetBool("CutPara", "Text_JingWeiXian_Read", true);

            // A width of 0 is below KnifeWidthMin, so a missing key loads as 0.1, or as
            // KnifeWidthMax if that is lower; KnifeChangePeriod below is treated the same way.
            KnifeWidthNow = mif.GetDouble("CutPara", "KnifeWidthNow", 0);
            KnifeChangePeriod = mif.GetDouble("CutPara", "KnifeChangePeriod", 0);
            // The fallback 0 is raised to the lower bound 0.00001.
            KnifeSubOneTime = mif.GetDouble("CutPara", "KnifeSubOneTime", 0);
            // GrandClinder_DelayTime falls back to 0.1, inside its 0.01..10 range.
            GrandClinder_DelayTime = mif.GetDouble("CutPara", "GrandClinder_DelayTime", 0.1);

            // These two keys are read from the same in-memory copy of the file as the other keys.
            KnifeUp_KnifeFirst_DelayTime = mif.GetDouble("CutPara", "KnifeUp_KnifeFirst_DelayTime", 0);
            // Same 0..2000 ms clamp as the previous delay.
            KnifeUp_CutEnd_DelayTime = mif.GetDouble("CutPara", "KnifeUp_CutEnd_DelayTime", 0);

            // PoleStayTime falls back to 0 seconds, the lower bound.
            PoleStayTime = mif.GetDouble("CutPara", "PoleStayTime", 0);

            // The fallback 90 differs from the field initialiser 1, so after a load without this
            // key the angle is 90.
            ZAngleOfCutDown = mif.GetDouble("CutPara", "ZAngleOfCutDown", 90);

            // MoveDone_Off falls back to 3, inside the 0.5..10 range its setter uses.
            MoveDone_Off = mif.GetDouble("CutPara", "MoveDone_Off", 3);

            NeedPoleBefCut = mif.GetBool("CutPara", "NeedPoleBefCut", false);

            PauseAfterChangeBed = mif.GetBool("CutPara", "PauseAfterChangeBed", false);

            JogAfterChangeBed = mif.GetBool("CutPara", "JogAfterChangeBed", false);

            AreaCheck = mif.GetBool("CutPara", "AreaCheck", false);

            // Must stay before WasteCutDis, since that setter looks at the mode stored here.
            IsWasteCut = (Enum_WasteCut)mif.GetInt32("CutPara", "IsWasteCut", 2);

            // The read value, or the fallback 2, is stored only when the mode just loaded is
            // ParaFirst; otherwise the previous distance remains.
            WasteCutDis = mif.GetInt32("CutPara", "WasteCutDis", 2);

            FirstLineCutAgain = mif.GetBool("CutPara", "FirstLineCutAgain", false);

            // OffsetOfEndPoint falls back to 2 mm, inside -10..10.
            OffsetOfEndPoint = mif.GetInt32("CutPara", "OffsetOfEndPoint", 2);

            IsCleanAfterSharpen = mif.GetBool("CutPara", "IsCleanAfterSharpen", false);

            // CleanPosAfterSharpen falls back to 2, inside 1..10.
            CleanPosAfterSharpen = mif.GetInt32("CutPara", "CleanPosAfterSharpen", 2);

            // The fallback 2 is exactly the upper bound of CleanTimeAfterSharpen.
            CleanTimeAfterSharpen = mif.GetDouble("CutPara", "CleanTimeAfterSharpen", 2);

            CutDownOfIBef = mif.GetDouble("CutPara", "CutDownOfIBef", 2);

            CutDownOfIAft = mif.GetDouble("CutPara", "CutDownOfIAft", 2);

            IsSynOfZaxisAndJog = mif.GetBool("CutPara", "IsSynOfZaxisAndJog", false);

            // TimeOfCaxisSpeedUp falls back to 2 ms.
            TimeOfCaxisSpeedUp = mif.GetInt32("CutPara", "TimeOfCaxisSpeedUp", 2);

            TimeOfCutDown = mif.GetDouble("CutPara", "TimeOfCutDown", 0);

            // PlatenCtrl falls back to 2 cast to Enum_PlatenCtrl, with no check that the number
            // names a member.
            PlatenCtrl = (Enum_PlatenCtrl)mif.GetInt32("CutPara", "PlatenCtrl", 2);

            IsUsePlatenLock = mif.GetBool("CutPara", "IsUsePlatenLock", true);

            // CutPlasticSpeed falls back to 15 within 1..45, and the vibrating knife speed below
            // to 2000 within 1..4500.
            CutPlasticSpeed = mif.GetInt32("CutPara", "CutPlasticSpeed", 15);

            CutPlasticUSpeed = mif.GetInt32("CutPara", "CutPlasticUSpeed", 2000);

            // Each notch limit is clamped to 1..10 on its own, so reading the maximum before the
            // minimum does not change any result.
            VCut_WidthMax = mif.GetDouble("CutPara", "VCut_WidthMax", 6);

            VCut_WidthMin = mif.GetDouble("CutPara", "VCut_WidthMin", 4);

            VCut_DepthMax = mif.GetDouble("CutPara", "VCut_DepthMax", 3);

            VCut_DepthMin = mif.GetDouble("CutPara", "VCut_DepthMin", 1);

            ICut_DepthMax = mif.GetDouble("CutPara", "ICut_DepthMax", 4);

            ICut_DepthMin = mif.GetDouble("CutPara", "ICut_DepthMin", 2);

            // PTPDis falls back to 1 mm, inside 0.1..2.
            PTPDis = mif.GetDouble("CutPara", "PTPDis", 1);

            IsUseChecksPikesPos = mif.GetBool("CutPara", "IsUseChecksPikesPos", true);

            // Both cross lamp origins fall back to 0, the lower bound.
            CrossLampOrgX = mif.GetDouble("CutPara", "CrossLampOrgX", 0);

            CrossLampOrgY = mif.GetDouble("CutPara", "CrossLampOrgY", 0);

            // HeBing_DisOfFile falls back to 3 mm.
            HeBing_DisOfFile = mif.GetDouble("CutPara", "HeBing_DisOfFile", 3);

            // The current value is the fallback, so a missing key keeps the offset already set.
            ChangeBed_Off_Y = mif.GetDouble("CutPara", "ChangeBed_Off_Y", ChangeBed_Off_Y);

            // With the key missing on a first load the fallback is the field's 0, which the setter
            // raises to 20.
            Beside_MinLongLocus = mif.GetDouble("CutPara", "Beside_MinLongLocus", Beside_MinLongLocus);

            Beside_MaxDisOfTwoLocus = mif.GetDouble("CutPara", "Beside_MaxDisOfTwoLocus", Beside_MaxDisOfTwoLocus);

            // The path string is stored as read, and when the key is missing the current path is
            // kept.
            CutFile_SetPath = mif.GetString("CutPara", "CutFile_SetPath", CutFile_SetPath);

            CutOver_IsCloseVaccum = mif.GetBool("CutPara", "CutOver_IsCloseVaccum", false);

            // Falls back to true, unlike the field's start value false.
            CutOver_IsDelFile = mif.GetBool("CutPara", "CutOver_IsDelFile", true);

            AddFile_IsPutFirst = mif.GetBool("CutPara", "AddFile_IsPutFirst", false);

            // Both list and area check types are cast from an int with fallback 0 and no check.
            CutListType = (Enum_CtuListType)mif.GetInt32("CutPara", "CutListType", 0);

            AreaCheckType = (Enum_AreaCheckType)mif.GetInt32("CutPara", "AreaCheckType", 0);

            NeiBuXian_Cut = mif.GetBool("CutPara", "NeiBuXian_Cut", true);

            IsLongLineCutType = mif.GetBool("CutPara", "IsLongLineCutType", false);
            // KI_IsUse writes isUseIntelligentRectify through its property.
            KI_IsUse = mif.GetBool("CutPara", "KI_IsUse", false);
            // The rectify values fall back to 8, 0.5, true, 0 and 50, each clamped by its setter
            // where it has one.
            IntelligentRectifyMaxOffAngle = mif.GetDouble("CutPara", "IntelligentRectifyMaxOffAngle", 8);
            IntelligentRectifyMoveV = mif.GetDouble("CutPara", "IntelligentRectifyMoveV", 0.5);
            IntelligentRectify_Dir = mif.GetBool("CutPara", "IntelligentRectify_Dir", true);
            IntelligentRectifyZeroVoltage = mif.GetDouble("CutPara", "IntelligentRectifyZeroVoltage", 0);
            IntelligentRectify_Gain = mif.GetInt32("CutPara", "IntelligentRectify_Gain", 50);

        }

        /// <summary>
        /// Saves every parameter to path under section CutPara by filling a new MemIniFile and
        /// writing it out in one SaveToFile call at the end.
        /// </summary>
        private static void writevalue_newini(string path)
        {
            // Starts empty instead of loading path, so the saved content comes only from the
            // WriteValue calls below.
            MemIniFile mif = new MemIniFile();

            // Backing fields are written directly, so a field never set since start-up is saved
            // with its initialiser even when that lies outside its range; for example,
            // cutMoveSpeed 0 is saved as 0 and loads back as 1.
            mif.WriteValue("CutPara", "AirPressChangeBed", airPressChangeBed);
            mif.WriteValue("CutPara", "MoveTypeChangeBed", MoveTypeChangeBed);
            mif.WriteValue("CutPara", "ZMoveSpeed", zMoveSpeed);
            mif.WriteValue("CutPara", "CutMoveSpeed", cutMoveSpeed);
            mif.WriteValue("CutPara", "AreaCheckSpeed", areaCheckSpeed);
            mif.WriteValue("CutPara", "JogSpeedHigh", jogSpeedHigh);
            mif.WriteValue("CutPara", "JogSpeedLow", jogSpeedLow);
            mif.WriteValue("CutPara", "JogAcc", jogAcc);
            mif.WriteValue("CutPara", "JogDec", jogDec);
            mif.WriteValue("CutPara", "JogAcc_Low", jogAcc_Low);
            mif.WriteValue("CutPara", "JogDec_Low", jogDec_Low);

            mif.WriteValue("CutPara", "KnifeGrindTime", knifeGrindTime);

            // Enums are saved as ints, which the readers cast back.
            mif.WriteValue("CutPara", "ChangeBed_MoveType", (int)ChangeBed_MoveType);
            mif.WriteValue("CutPara", "MoDao_TimeType", (int)MoDao_TimeType);

            mif.WriteValue("CutPara", "DXFType", (int)dxfType);
            mif.WriteValue("CutPara", "DXFScale", dxfScale);
            mif.WriteValue("CutPara", "AUTODXF_ChongKongLMin", AUTODXF_ChongKongLMin);
            mif.WriteValue("CutPara", "AUTODXF_ChongKongLMax", AUTODXF_ChongKongLMax);

            // All eleven DXF text flags are written, the same set readfile_newini reads.
            mif.WriteValue("CutPara", "Text_Size_Read", DXF_Text_Size_Read);
            mif.WriteValue("CutPara", "Text_Material_Read", DXF_Text_Material_Read);
            mif.WriteValue("CutPara", "Text_PieceName_Read", DXF_Text_PieceName_Read);
            mif.WriteValue("CutPara", "Text_Quantity_Read", DXF_Text_Quantity_Read);
            mif.WriteValue("CutPara", "Text_StyleName_Read", DXF_Text_StyleName_Read);
            mif.WriteValue("CutPara", "Text_Annotation_Read", DXF_Text_Annotation_Read);
            mif.WriteValue("CutPara", "Text_FengRenXian_Read", DXF_Text_FengRenXian_Read);
            mif.WriteValue("CutPara", "Text_NeiBuXian_Read", DXF_Text_NeiBuXian_Read);
            mif.WriteValue("CutPara", "Text_FangMaXian_Read", DXF_Text_FangMaXian_Read);
            mif.WriteValue("CutPara", "Text_DuiChenXian_Read", DXF_Text_DuiChenXian_Read);
            mif.WriteValue("CutPara", "Text_JingWeiXian_Read", DXF_Text_JingWeiXian_Read);


            mif.WriteValue("CutPara", "KnifeChangePeriod", knifeChangePeriod);

            // These two delays are written through their getters, which return the same fields.
            mif.WriteValue("CutPara", "KnifeUp_KnifeFirst_DelayTime", KnifeUp_KnifeFirst_DelayTime);
            mif.WriteValue("CutPara", "KnifeUp_CutEnd_DelayTime", KnifeUp_CutEnd_DelayTime);

            mif.WriteValue("CutPara", "KnifeSubOneTime", knifeSubOneTime);
            mif.WriteValue("CutPara", "GrandClinder_DelayTime", grandClinder_DelayTime);
            // The current width is saved from its field as last clamped.
            mif.WriteValue("CutPara", "KnifeWidthNow", knifeWidthNow);
            mif.WriteValue("CutPara", "PoleStayTime", poleStayTime);

            mif.WriteValue("CutPara", "ZAngleOfCutDown", zAngleOfCutDown);
            mif.WriteValue("CutPara", "MoveDone_Off", moveDone_Off);

            // The BMP_ indices are written through their getters, which return the fields
            // unchanged.
            mif.WriteValue("CutPara", "BMP_QieDuanBoMo", BMP_QieDuanBoMo);
            mif.WriteValue("CutPara", "BMP_JinFengHePaiFeng", BMP_JinFengHePaiFeng);
            mif.WriteValue("CutPara", "BMP_MoDaoShi", BMP_MoDaoShi);
            mif.WriteValue("CutPara", "BMP_DaKongYiCi", BMP_DaKongYiCi);
            mif.WriteValue("CutPara", "BMP_DaoZhuanShuCeShi", BMP_DaoZhuanShuCeShi);
            mif.WriteValue("CutPara", "BMP_ZAxisMove", BMP_ZAxisMove);
            mif.WriteValue("CutPara", "BMP_MoDaoYiCi", BMP_MoDaoYiCi);
            mif.WriteValue("CutPara", "BMP_DaoJu_UpDown", BMP_DaoJu_UpDown);
            mif.WriteValue("CutPara", "BMP_YaPan", BMP_YaPan);

            mif.WriteValue("CutPara", "NeedPoleBefCut", needPoleBefCut);
            mif.WriteValue("CutPara", "PauseAfterChangeBed", pauseAfterChangeBed);
            mif.WriteValue("CutPara", "JogAfterChangeBed", jogAfterChangeBed);
            mif.WriteValue("CutPara", "AreaCheck", areaCheck);
            // The mode is saved as an int; the distance is saved whatever the mode is, but
            // reloading only restores it when the mode read back is ParaFirst.
            mif.WriteValue("CutPara", "IsWasteCut", (int)isWasteCut);
            mif.WriteValue("CutPara", "WasteCutDis", wasteCutDis);
            mif.WriteValue("CutPara", "FirstLineCutAgain", firstLineCutAgain);
            mif.WriteValue("CutPara", "OffsetOfEndPoint", offsetOfEndPoint);

            mif.WriteValue("CutPara", "IsCleanAfterSharpen", isCleanAfterSharpen);
            mif.WriteValue("CutPara", "CleanPosAfterSharpen", cleanPosAfterSharpen);
            mif.WriteValue("CutPara", "CleanTimeAfterSharpen", cleanTimeAfterSharpen);

            mif.WriteValue("CutPara", "CutDownOfIBef", cutDownOfIBef);
            mif.WriteValue("CutPara", "CutDownOfIAft", cutDownOfIAft);

            mif.WriteValue("CutPara", "IsSynOfZaxisAndJog", isSynOfZaxisAndJog);
            mif.WriteValue("CutPara", "TimeOfCaxisSpeedUp", timeOfCaxisSpeedUp);
            mif.WriteValue("CutPara", "TimeOfCutDown", timeOfCutDown);
            mif.WriteValue("CutPara", "IsUsePlatenLock", isUsePlatenLock);
            // PlatenCtrl is saved as its int value.
            mif.WriteValue("CutPara", "PlatenCtrl", (int)platenCtrl);
            mif.WriteValue("CutPara", "CutPlasticSpeed", cutPlasticSpeed);
            mif.WriteValue("CutPara", "CutPlasticUSpeed", cutPlasticUSpeed);

            mif.WriteValue("CutPara", "VCut_WidthMax", vCut_WidthMax);
            mif.WriteValue("CutPara", "VCut_WidthMin", vCut_WidthMin);
            mif.WriteValue("CutPara", "VCut_DepthMax", vCut_DepthMax);
            mif.WriteValue("CutPara", "VCut_DepthMin", vCut_DepthMin);
            mif.WriteValue("CutPara", "ICut_DepthMax", iCut_DepthMax);
            mif.WriteValue("CutPara", "ICut_DepthMin", iCut_DepthMin);


            mif.WriteValue("CutPara", "PTPDis", ptpDis);
            mif.WriteValue("CutPara", "IsUseChecksPikesPos", isUseChecksPikesPos);
            
            mif.WriteValue("CutPara", "CrossLampOrgX", crossLampOrgX);
            mif.WriteValue("CutPara", "CrossLampOrgY", crossLampOrgY);

            mif.WriteValue("CutPara", "HeBing_DisOfFile", heBing_DisOfFile);
            mif.WriteValue("CutPara", "ChangeBed_Off_Y", changeBed_Off_Y);
            mif.WriteValue("CutPara", "Beside_MinLongLocus", beside_MinLongLocus);
            mif.WriteValue("CutPara", "Beside_MaxDisOfTwoLocus", beside_MaxDisOfTwoLocus);
            // The file path string is saved exactly as stored.
            mif.WriteValue("CutPara", "CutFile_SetPath", cutFile_SetPath);

            mif.WriteValue("CutPara", "CutOver_IsCloseVaccum", cutOver_IsCloseVaccum);
            mif.WriteValue("CutPara", "CutOver_IsDelFile", cutOver_IsDelFile);

            mif.WriteValue("CutPara", "AddFile_IsPutFirst", addFile_IsPutFirst);

            mif.WriteValue("CutPara", "CutListType", (int)cutListType);
            mif.WriteValue("CutPara", "AreaCheckType", (int)areaCheckType);

            // These flags are written through their properties, which return the fields unchanged.
            mif.WriteValue("CutPara", "IsLongLineCutType", IsLongLineCutType);
            mif.WriteValue("CutPara", "NeiBuXian_Cut", NeiBuXian_Cut);

            mif.WriteValue("CutPara", "KI_IsUse", KI_IsUse);
            mif.WriteValue("CutPara", "IntelligentRectifyMaxOffAngle", intelligentRectifyMaxOffAngle);
            mif.WriteValue("CutPara", "IntelligentRectifyZeroVoltage", intelligentRectifyZeroVoltage);
            mif.WriteValue("CutPara", "IntelligentRectifyMoveV", intelligentRectifyMoveV);
            mif.WriteValue("CutPara", "IntelligentRectify_Gain", intelligentRectify_Gain);
            mif.WriteValue("CutPara", "IntelligentRectify_Dir", IntelligentRectify_Dir);

            // mif was built without a path, so the WriteValue calls above only fill memory; the
            // file at path is written by this call, using the same Encoding.Default that
            // readfile_newini reads with.
            mif.SaveToFile(path, Encoding.Default);
        }


        /// <summary>
        /// The XML file lives in the same relative folder as the INI file, resolved against the
        /// current directory.
        /// </summary>
        private static string directory_xml = ".\\" + Global.Directory_SysIni;
        /// <summary>
        /// Default XML file for the parameterless ReadFile_xml and WriteFile_xml; CreatPath_xml
        /// always prepares this path.
        /// </summary>
        private static string Path_xml = ".\\" + Global.Directory_SysIni + "\\CutPara.xml";
        /// <summary>
        /// 创建初始化文件
        /// </summary>
        private static void CreatPath_xml()
        {
            // Like CreatPath, exceptions are caught and turned into the file I/O alarm instead of
            // being thrown, but no IniFile object is created here.
            try
            {
                // The folder must exist before File.Create can create the file.
                if (!Directory.Exists(directory_xml))
                    Directory.CreateDirectory(directory_xml);
                // Creates an empty file only when none exists, so existing content is kept; the
                // new file holds no CutPara root yet.
                if (!File.Exists(Path_xml))
                {
                    // The stream from File.Create is closed at once so File_xml and XmlTextWriter
                    // can open the file later.
                    FileStream fs = File.Create(Path_xml);
                    fs.Close();
                }

            }
            catch (Exception ex)
            {
                // Sets the same alarm fields and the same index 78 as CreatPath.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 78;
            }
        }

        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <returns></returns>
        public static bool IsFileExit_xml()
        {
            // Returns true only when both the folder and CutPara.xml exist, without looking at the
            // content.
            if (!Directory.Exists(directory_xml))
                return false;
            else if (!File.Exists(Path_xml))
                return false;
            return true;
        }

        /// <summary>
        /// 在指定目录下打开配置文件，进行配置文件的读取
        /// </summary>
        public static void ReadFile_xml()
        {
            // Ensures the folder and file exist, opens the default XML through File_xml and hands
            // the document to readfile_xml.
            CreatPath_xml();
            XmlDocument xml = File_xml.OpenXML(Path_xml);
            readfile_xml(xml);
        }

        /// <summary>
        /// 在指定目录下打开配置文件，进行配置文件的读取
        /// </summary>
        public static void ReadFile_xml(string path)
        {
            // As with ReadFile(string), CreatPath_xml prepares the default location, not the given
            // path.
            CreatPath_xml();
            // The document is opened from the given path.
            XmlDocument xml = File_xml.OpenXML(path);
            readfile_xml(xml);
        }

        /// <summary>
        /// 参数文件读取
        /// </summary>
        private static void readfile_xml(XmlDocument xml)
        {
            // Selects the root CutPara element; when it is missing, nothing is read and every
            // property keeps its current value.
            XmlElement node = File_xml.SelNode(xml, "/CutPara");
            if (node != null)
            {
                //读取子节点的方法
                XmlNodeList nodelist = File_xml.GetAllChildNode(node);
                // Children are applied in document order, so a repeated element name ends with its
                // last value. A name without a case below is skipped, and a parameter with no case
                // keeps its in-memory value.
                foreach (XmlNode xn in nodelist)
                {
                    switch (xn.Name)
                    {
                        // Each case reads the node's Value through File_xml and assigns through
                        // the setter, passing the same fallback number as readfile_newini, so
                        // clamping matches the INI path.
                        case "AirPressChangeBed":
                            AirPressChangeBed = File_xml.GetInt32(xn, "CutPara", "Value", 0);
                            break;
                        case "ZMoveSpeed":
                            ZMoveSpeed = File_xml.GetInt32(xn, "CutPara", "Value", 0);
                            break;
                        case "CutMoveSpeed":
                            CutMoveSpeed = File_xml.GetInt32(xn, "CutPara", "Value", 0);
                            break;
                        case "AreaCheckSpeed":
                            AreaCheckSpeed = File_xml.GetInt32(xn, "CutPara", "Value", 10);
                            break;
                        case "JogSpeedHigh":
                            // As in the INI readers, the double jog speeds are read with GetInt32
                            // before clamping.
                            JogSpeedHigh = File_xml.GetInt32(xn, "CutPara", "Value", 0);
                            break;
                        case "JogSpeedLow":
                            JogSpeedLow = File_xml.GetInt32(xn, "CutPara", "Value", 0);
                            break;
                        case "JogAcc":
                            JogAcc = File_xml.GetInt32(xn, "CutPara", "Value", 100);
                            break;
                        case "JogDec":
                            // The fallback 10000 is clamped to JogDec's limit of 4000.
                            JogDec = File_xml.GetInt32(xn, "CutPara", "Value", 10000);
                            break;
                        case "JogAcc_Low":
                            JogAcc_Low = File_xml.GetInt32(xn, "CutPara", "Value", 500);
                            break;
                        case "JogDec_Low":
                            JogDec_Low = File_xml.GetInt32(xn, "CutPara", "Value", 500);
                            break;
                        case "KnifeGrindTime":
                            KnifeGrindTime = File_xml.GetDouble(xn, "CutPara", "Value", 1.0);
                            break;
                        case "DXFType":
                            // The stored int is cast to Enum_DXFType without a check.
                            DXFType = (Enum_DXFType)File_xml.GetInt32(xn, "CutPara", "Value", 1);
                            break;
                        case "DXFScale":
                            // The current scale is the fallback, as in the INI readers.
                            DXFScale = File_xml.GetDouble(xn, "CutPara", "Value", DXFScale);
                            break;

                        case "Text_Size_Read":
                            DXF_Text_Size_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_Material_Read":
                            DXF_Text_Material_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_PieceName_Read":
                            DXF_Text_PieceName_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_Quantity_Read":
                            DXF_Text_Quantity_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_StyleName_Read":
                            DXF_Text_StyleName_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_Annotation_Read":
                            DXF_Text_Annotation_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_FengRenXian_Read":
                            DXF_Text_FengRenXian_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_NeiBuXian_Read":
                            DXF_Text_NeiBuXian_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_FangMaXian_Read":
                            DXF_Text_FangMaXian_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_DuiChenXian_Read":
                            DXF_Text_DuiChenXian_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "Text_JingWeiXian_Read":
                            DXF_Text_JingWeiXian_Read = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;


                        case "KnifeWidthNow":
                            // A width of 0 is raised to KnifeWidthMin, or to KnifeWidthMax if that
                            // is lower.
                            KnifeWidthNow = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;
                        case "KnifeChangePeriod":
                            KnifeChangePeriod = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;
                        case "KnifeSubOneTime":
                            KnifeSubOneTime = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;
                        case "GrandClinder_DelayTime":
                            GrandClinder_DelayTime = File_xml.GetDouble(xn, "CutPara", "Value", 0.1);
                            break;

                        case "PoleStayTime":
                            PoleStayTime = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;

                        case "ZAngleOfCutDown":
                            ZAngleOfCutDown = File_xml.GetDouble(xn, "CutPara", "Value", 90);
                            break;
                        case "MoveDone_Off":
                            MoveDone_Off = File_xml.GetDouble(xn, "CutPara", "Value", 3);
                            break;

                        case "NeedPoleBefCut":
                            NeedPoleBefCut = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "PauseAfterChangeBed":
                            PauseAfterChangeBed = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "JogAfterChangeBed":
                            JogAfterChangeBed = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "AreaCheck":
                            AreaCheck = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "IsWasteCut":
                            // The mode is cast from an int without a check; the WasteCutDis setter
                            // looks at the value stored here.
                            IsWasteCut = (Enum_WasteCut)File_xml.GetInt32(xn, "CutPara", "Value", 2);
                            break;
                        // The distance is checked against whatever mode is stored at this point,
                        // so IsWasteCut must come earlier in the file to take effect first;
                        // writefile_xml writes it first.
                        case "WasteCutDis":
                            WasteCutDis = File_xml.GetInt32(xn, "CutPara", "Value", 2);
                            break;
                        case "FirstLineCutAgain":
                            FirstLineCutAgain = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "OffsetOfEndPoint":
                            OffsetOfEndPoint = File_xml.GetInt32(xn, "CutPara", "Value", 2);
                            break;
                        case "IsCleanAfterSharpen":
                            IsCleanAfterSharpen = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "CleanPosAfterSharpen":
                            CleanPosAfterSharpen = File_xml.GetInt32(xn, "CutPara", "Value", 2);
                            break;
                        case "CleanTimeAfterSharpen":
                            CleanTimeAfterSharpen = File_xml.GetDouble(xn, "CutPara", "Value", 2);
                            break;
                        case "CutDownOfIBef":
                            CutDownOfIBef = File_xml.GetDouble(xn, "CutPara", "Value", 2);
                            break;
                        case "CutDownOfIAft":
                            CutDownOfIAft = File_xml.GetDouble(xn, "CutPara", "Value", 2);
                            break;
                        case "IsSynOfZaxisAndJog":
                            IsSynOfZaxisAndJog = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "TimeOfCaxisSpeedUp":
                            TimeOfCaxisSpeedUp = File_xml.GetInt32(xn, "CutPara", "Value", 2);
                            break;
                        case "TimeOfCutDown":
                            TimeOfCutDown = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;
                        case "PlatenCtrl":
                            // PlatenCtrl falls back to 2 cast to Enum_PlatenCtrl, as in the INI
                            // readers.
                            PlatenCtrl = (Enum_PlatenCtrl)File_xml.GetInt32(xn, "CutPara", "Value", 2);
                            break;
                        case "IsUsePlatenLock":
                            IsUsePlatenLock = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "CutPlasticSpeed":
                            CutPlasticSpeed = File_xml.GetInt32(xn, "CutPara", "Value", 15);
                            break;
                        case "CutPlasticUSpeed":
                            CutPlasticUSpeed = File_xml.GetInt32(xn, "CutPara", "Value", 2000);
                            break;

                        case "VCut_WidthMax":
                            VCut_WidthMax = File_xml.GetDouble(xn, "CutPara", "Value", 6);
                            break;
                        case "VCut_WidthMin":
                            VCut_WidthMin = File_xml.GetDouble(xn, "CutPara", "Value", 4);
                            break;
                        case "VCut_DepthMax":
                            VCut_DepthMax = File_xml.GetDouble(xn, "CutPara", "Value", 3);
                            break;
                        case "VCut_DepthMin":
                            VCut_DepthMin = File_xml.GetDouble(xn, "CutPara", "Value", 1);
                            break;
                        case "PTPDis":
                            // PTPDis is clamped to 0.1..2 mm like any other value assigned through
                            // its setter.
                            PTPDis = File_xml.GetDouble(xn, "CutPara", "Value", 1);
                            break;
                        case "IsUseChecksPikesPos":
                            IsUseChecksPikesPos = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;

                        case "CrossLampOrgX":
                            CrossLampOrgX = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;
                        case "CrossLampOrgY":
                            CrossLampOrgY = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;
                        case "HeBing_DisOfFile":
                            HeBing_DisOfFile = File_xml.GetDouble(xn, "CutPara", "Value", 3);
                            break;
                        case "ChangeBed_Off_Y":
                            // Current values are the fallbacks for ChangeBed_Off_Y and the two
                            // Beside_ values, so missing data leaves them as they are.
                            ChangeBed_Off_Y = File_xml.GetDouble(xn, "CutPara", "Value", ChangeBed_Off_Y);
                            break;
                        case "Beside_MinLongLocus":
                            Beside_MinLongLocus = File_xml.GetDouble(xn, "CutPara", "Value", Beside_MinLongLocus);
                            break;
                        case "Beside_MaxDisOfTwoLocus":
                            Beside_MaxDisOfTwoLocus = File_xml.GetDouble(xn, "CutPara", "Value", Beside_MaxDisOfTwoLocus);
                            break;

                        case "CutFile_SetPath":
                            // The path text is taken as read, falling back to the current path.
                            CutFile_SetPath = File_xml.GetString(xn, "CutPara", "Value", CutFile_SetPath);
                            break;

                        case "CutOver_IsCloseVaccum":
                            CutOver_IsCloseVaccum = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "CutOver_IsDelFile":
                            CutOver_IsDelFile = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "AddFile_IsPutFirst":
                            AddFile_IsPutFirst = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "CutListType":
                            CutListType = (Enum_CtuListType)File_xml.GetInt32(xn, "CutPara", "Value", 0);
                            break;
                        case "AreaCheckType":
                            AreaCheckType = (Enum_AreaCheckType)File_xml.GetInt32(xn, "CutPara", "Value", 0);
                            break;

                        case "NeiBuXian_Cut":
                            NeiBuXian_Cut = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "KI_IsUse":
                            // Sets isUseIntelligentRectify through the KI_IsUse property.
                            KI_IsUse = File_xml.GetBool(xn, "CutPara", "Value", false);
                            break;
                        case "IntelligentRectifyMaxOffAngle":
                            IntelligentRectifyMaxOffAngle = File_xml.GetDouble(xn, "CutPara", "Value", 8);
                            break;
                        case "IntelligentRectifyMoveV":
                            IntelligentRectifyMoveV = File_xml.GetDouble(xn, "CutPara", "Value", 0.5);
                            break;
                        case "IntelligentRectify_Dir":
                            IntelligentRectify_Dir = File_xml.GetBool(xn, "CutPara", "Value", true);
                            break;
                        case "IntelligentRectifyZeroVoltage":
                            IntelligentRectifyZeroVoltage = File_xml.GetDouble(xn, "CutPara", "Value", 0);
                            break;
                        case "IntelligentRectify_Gain":
                            // The gain falls back to 50 and is clamped to 10..500.
                            IntelligentRectify_Gain = File_xml.GetInt32(xn, "CutPara", "Value", 50);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// 参数文件写出
        /// </summary>
        public static void WriteFile_xml()
        {
            // Ensures the default folder and file exist, then rewrites the default XML file.
            CreatPath_xml();
            writefile_xml(Path_xml);
        }

        /// <summary>
        /// 参数文件写出
        /// </summary>
        public static void WriteFile_xml(string path)
        {
            // CreatPath_xml prepares only the default location, so the folder of path must already
            // exist.
            CreatPath_xml();
            writefile_xml(path);
        }

        /// <summary>
        /// 参数文件写出
        /// </summary>
        public static void writefile_xml(string path)
        {

            // XmlTextWriter opens path for writing, replacing any existing file, and encodes
            // UTF-8; the calls below build one CutPara root with a child per value through
            // File_xml.WriteValue.
            XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8);
            // Indented output puts each element on its own line.
            writer.Formatting = System.Xml.Formatting.Indented;
            // The root name must stay CutPara, because readfile_xml selects "/CutPara" and reads
            // nothing when it is absent.
            writer.WriteStartElement("CutPara");

            // Values are written from backing fields, so a field still at an out-of-range
            // initialiser is written as it is and clamped when read back.
            File_xml.WriteValue(writer, "CutPara", "AirPressChangeBed", airPressChangeBed);
            File_xml.WriteValue(writer, "CutPara", "ZMoveSpeed", zMoveSpeed);
            File_xml.WriteValue(writer, "CutPara", "CutMoveSpeed", cutMoveSpeed);
            File_xml.WriteValue(writer, "CutPara", "AreaCheckSpeed", areaCheckSpeed);
            File_xml.WriteValue(writer, "CutPara", "JogSpeedHigh", jogSpeedHigh);
            File_xml.WriteValue(writer, "CutPara", "JogSpeedLow", jogSpeedLow);
            File_xml.WriteValue(writer, "CutPara", "JogAcc", jogAcc);
            File_xml.WriteValue(writer, "CutPara", "JogDec", jogDec);
            File_xml.WriteValue(writer, "CutPara", "JogAcc_Low", jogAcc_Low);
            File_xml.WriteValue(writer, "CutPara", "JogDec_Low", jogDec_Low);
            File_xml.WriteValue(writer, "CutPara", "KnifeGrindTime", knifeGrindTime);

            // The DXF type is written as an int, which readfile_xml casts back to Enum_DXFType.
            File_xml.WriteValue(writer, "CutPara", "DXFType", (int)dxfType);
            File_xml.WriteValue(writer, "CutPara", "DXFScale", dxfScale);

            File_xml.WriteValue(writer, "CutPara", "Text_Size_Read", DXF_Text_Size_Read);
            File_xml.WriteValue(writer, "CutPara", "Text_Material_Read", DXF_Text_Material_Read);
            File_xml.WriteValue(writer, "CutPara", "Text_PieceName_Read", DXF_Text_PieceName_Read);
            File_xml.WriteValue(writer, "CutPara", "Text_Quantity_Read", DXF_Text_Quantity_Read);
            File_xml.WriteValue(writer, "CutPara", "Text_StyleName_Read", DXF_Text_StyleName_Read);
            File_xml.WriteValue(writer, "CutPara", "Text_Annotation_Read", DXF_Text_Annotation_Read);
            File_xml.WriteValue(writer, "CutPara", "Text_FengRenXian_Read", DXF_Text_FengRenXian_Read);
            File_xml.WriteValue(writer, "CutPara", "Text_NeiBuXian_Read", DXF_Text_NeiBuXian_Read);


            File_xml.WriteValue(writer, "CutPara", "KnifeChangePeriod", knifeChangePeriod);
            File_xml.WriteValue(writer, "CutPara", "KnifeSubOneTime", knifeSubOneTime);
            File_xml.WriteValue(writer, "CutPara", "GrandClinder_DelayTime", grandClinder_DelayTime);
            File_xml.WriteValue(writer, "CutPara", "KnifeWidthNow", knifeWidthNow);
            File_xml.WriteValue(writer, "CutPara", "PoleStayTime", poleStayTime);

            File_xml.WriteValue(writer, "CutPara", "ZAngleOfCutDown", zAngleOfCutDown);
            File_xml.WriteValue(writer, "CutPara", "MoveDone_Off", moveDone_Off);

            File_xml.WriteValue(writer, "CutPara", "NeedPoleBefCut", needPoleBefCut);
            File_xml.WriteValue(writer, "CutPara", "PauseAfterChangeBed", pauseAfterChangeBed);
            File_xml.WriteValue(writer, "CutPara", "JogAfterChangeBed", jogAfterChangeBed);
            File_xml.WriteValue(writer, "CutPara", "AreaCheck", areaCheck);
            // The mode is written before WasteCutDis, so on reading, the distance setter already
            // sees the loaded mode.
            File_xml.WriteValue(writer, "CutPara", "IsWasteCut", (int)isWasteCut);
            File_xml.WriteValue(writer, "CutPara", "WasteCutDis", wasteCutDis);
            File_xml.WriteValue(writer, "CutPara", "FirstLineCutAgain", firstLineCutAgain);
            File_xml.WriteValue(writer, "CutPara", "OffsetOfEndPoint", offsetOfEndPoint);

            File_xml.WriteValue(writer, "CutPara", "IsCleanAfterSharpen", isCleanAfterSharpen);
            File_xml.WriteValue(writer, "CutPara", "CleanPosAfterSharpen", cleanPosAfterSharpen);
            File_xml.WriteValue(writer, "CutPara", "CleanTimeAfterSharpen", cleanTimeAfterSharpen);

            File_xml.WriteValue(writer, "CutPara", "CutDownOfIBef", cutDownOfIBef);
            File_xml.WriteValue(writer, "CutPara", "CutDownOfIAft", cutDownOfIAft);

            File_xml.WriteValue(writer, "CutPara", "IsSynOfZaxisAndJog", isSynOfZaxisAndJog);
            File_xml.WriteValue(writer, "CutPara", "TimeOfCaxisSpeedUp", timeOfCaxisSpeedUp);
            File_xml.WriteValue(writer, "CutPara", "TimeOfCutDown", timeOfCutDown);
            File_xml.WriteValue(writer, "CutPara", "IsUsePlatenLock", isUsePlatenLock);
            // PlatenCtrl is written as its int value.
            File_xml.WriteValue(writer, "CutPara", "PlatenCtrl", (int)platenCtrl);
            File_xml.WriteValue(writer, "CutPara", "CutPlasticSpeed", cutPlasticSpeed);
            File_xml.WriteValue(writer, "CutPara", "CutPlasticUSpeed", cutPlasticUSpeed);

            File_xml.WriteValue(writer, "CutPara", "VCut_WidthMax", vCut_WidthMax);
            File_xml.WriteValue(writer, "CutPara", "VCut_WidthMin", vCut_WidthMin);
            File_xml.WriteValue(writer, "CutPara", "VCut_DepthMax", vCut_DepthMax);
            File_xml.WriteValue(writer, "CutPara", "VCut_DepthMin", vCut_DepthMin);

            File_xml.WriteValue(writer, "CutPara", "PTPDis", ptpDis);
            File_xml.WriteValue(writer, "CutPara", "IsUseChecksPikesPos", isUseChecksPikesPos);

            File_xml.WriteValue(writer, "CutPara", "CrossLampOrgX", crossLampOrgX);
            File_xml.WriteValue(writer, "CutPara", "CrossLampOrgY", crossLampOrgY);

            File_xml.WriteValue(writer, "CutPara", "HeBing_DisOfFile", heBing_DisOfFile);
            File_xml.WriteValue(writer, "CutPara", "ChangeBed_Off_Y", changeBed_Off_Y);

            File_xml.WriteValue(writer, "CutPara", "Beside_MinLongLocus", beside_MinLongLocus);
            File_xml.WriteValue(writer, "CutPara", "Beside_MaxDisOfTwoLocus", beside_MaxDisOfTwoLocus);
            // The path string is written as stored.
            File_xml.WriteValue(writer, "CutPara", "CutFile_SetPath", cutFile_SetPath);

            File_xml.WriteValue(writer, "CutPara", "CutOver_IsCloseVaccum", cutOver_IsCloseVaccum);
            File_xml.WriteValue(writer, "CutPara", "CutOver_IsDelFile", cutOver_IsDelFile);

            File_xml.WriteValue(writer, "CutPara", "AddFile_IsPutFirst", addFile_IsPutFirst);

            File_xml.WriteValue(writer, "CutPara", "CutListType", (int)cutListType);
            File_xml.WriteValue(writer, "CutPara", "AreaCheckType", (int)areaCheckType);

            File_xml.WriteValue(writer, "CutPara", "NeiBuXian_Cut", NeiBuXian_Cut);
            // KI_IsUse is written through its property, which returns isUseIntelligentRectify.
            File_xml.WriteValue(writer, "CutPara", "KI_IsUse", KI_IsUse);
            File_xml.WriteValue(writer, "CutPara", "IntelligentRectifyMaxOffAngle", intelligentRectifyMaxOffAngle);
            File_xml.WriteValue(writer, "CutPara", "IntelligentRectifyZeroVoltage", intelligentRectifyZeroVoltage);
            File_xml.WriteValue(writer, "CutPara", "IntelligentRectifyMoveV", intelligentRectifyMoveV);
            File_xml.WriteValue(writer, "CutPara", "IntelligentRectify_Gain", intelligentRectify_Gain);
            File_xml.WriteValue(writer, "CutPara", "IntelligentRectify_Dir", IntelligentRectify_Dir);

            // Closes the CutPara root; it has to come after all child writes so they end up inside
            // it.
            writer.WriteEndElement();
            // Flush pushes buffered output to the file, and Close then releases it so the file can
            // be opened again.
            writer.Flush();
            writer.Close();
        }

        #endregion





    }
}
