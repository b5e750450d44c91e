/*
 * Declares the namespace's shared types: one point struct, a large set of enums for run states,
 * task steps, motion and IO commands, axes, units and alarm or message codes, and several delegate
 * types for callbacks. None of these types carries behavior, so what matters to callers is each
 * member's numeric value. Some enums take their numbers from declaration order, so inserting or
 * reordering a member changes every later value. Others pin explicit values with gaps. Several
 * start at 1 or -1, so the value an unset field holds (0) is not always a named member.
 */
using System.Windows.Forms;
using System.Diagnostics;

namespace CutControl
{
    #region 结构体定义
     /// <summary>
     /// PointXYZ has no access modifier, so it is internal to the assembly; as a struct, assigning
     /// or passing it copies all three coordinates, and an unset instance is (0, 0, 0).
     /// </summary>
     struct PointXYZ
    {
        public double x;
        public double y;
        public double z;
    };

    #endregion

    #region 枚举定义
    /// <summary>
    /// Debug = 0 is also what an unset LogLevel field holds.
    /// </summary>
    public enum LogLevel { Debug = 0, Test = 1 };    //Log等级

    /// <summary>
    /// The members after Other are numbered slots whose value equals their suffix, e.g. Lang12 =
    /// 12; an unset field reads as Chinese because Chinese is 0.
    /// </summary>
    public enum LanguageType//语言环境
    {
        Chinese = 0,
        English = 1,
        Other = 2,
        Lang3 = 3,
        Lang4 = 4,
        Lang5 = 5,
        Lang6 = 6,
        Lang7 = 7,
        Lang8 = 8,
        Lang9 = 9,
        Lang10 = 10,
        Lang11 = 11,
        Lang12 = 12,
        Lang13 = 13,
        Lang14 = 14,
        Lang15 = 15,
        Lang16 = 16,
        Lang17 = 17,
        Lang18 = 18,
        Lang19 = 19,
        Lang20 = 20
    };

    /// <summary>
    /// Ready = 0 is the value of any unset OperMode.
    /// </summary>
    public enum OperMode { Ready = 0, Hand = 1, Auto = 2 };//运行模式

    /// <summary>
    /// 系统的运行状态
    /// </summary>
    public enum SysRunStatus { Ready = 1, Error = 2, Space = 0, Homing = 3, MoveToLastOrg = 4, CutPlastic = 5, Cutting = 6,
                                /// <summary>
                                /// Space, not Ready, is 0 here, so an unset status reads as Space;
                                /// Ready is 1 and Error is 2.
                                /// </summary>
                                CBeltSizeMoveing = 7, CBeltHome = 8, CBeltMoveP = 9, CBeltMoveN=10, PunchHole=11,
                                /// <summary>
                                /// XYMove has no explicit value and follows ZAxisTest = 15, so it
                                /// is 16; the unnumbered members after it count on:
                                /// Debug_ChangeBedSpeed 17, Debug_XYPPU 18,
                                /// Debug_DisOfPunchAndCrossToKnife 19, Debug_BedRange 20,
                                /// Debug_ZAngle 21, Debug_GrandTest 22.
                                /// </summary>
                                Granding = 12, IOTest = 13, UAxisTest = 14,ZAxisTest=15,XYMove,
                                /// <summary>
                                /// 调试-变速快慢
                                /// </summary>
                                Debug_ChangeBedSpeed,
                                /// <summary>
                                /// 调试-乘车距离
                                /// </summary>
                                Debug_XYPPU,
                                /// <summary>
                                /// 调试-落脚距离
                                /// </summary>
                                Debug_DisOfPunchAndCrossToKnife,
                                /// <summary>
                                /// 调试-床面范围
                                /// </summary>
                                Debug_BedRange,
                                /// <summary>
                                /// 调试-角度最大
                                /// </summary>
                                Debug_ZAngle,
                                /// <summary>
                                /// 调试-打磨
                                /// </summary>
                                Debug_GrandTest,
                                /// <summary>
                                /// These five continue the implicit count as 23 through 27, which
                                /// ends just below Debug_FourCross = 28 and Debug_YaLiHengDing =
                                /// 29; one more unnumbered member anywhere from XYMove onward would
                                /// push Debug_MacError_CutCircle to 28 and give two names the same
                                /// value.
                                /// </summary>
                                Debug_MacError_Z0,
                                Debug_MacError_ZCenter,
                                Debug_MacError_ZCut180,
                                Debug_MacError_CutMaxArea,
                                Debug_MacError_CutCircle,
                                /// <summary>
                                /// 调试Z轴脉冲
                                /// </summary>
                                Debug_ZPPU = 38,
                                /// <summary>
                                /// 调试智能纠偏功能
                                /// </summary>
                                Debug_IntelligentRectify = 41,
                                /// <summary>
                                /// 四角校正
                                /// </summary>
                                Debug_FourCross = 28,
                                /// <summary>
                                /// 调试压力恒定功能
                                /// </summary>
                                Debug_YaLiHengDing = 29

    };
    /// <summary>
    /// SysRunStatus_Cutting reuses names from SysRunStatus with other values (MoveToLastOrg is 1
    /// here and 4 there, XYMove 2 here and 16 there), so casting between the two through int mixes
    /// up states.
    /// </summary>
    public enum SysRunStatus_Cutting { Ready = 0, MoveToLastOrg = 1, XYMove = 2, GoHome = 3 }

    /// <summary>
    /// MachineHead and TidyTable declare the same four names with the same values 0 to 3, but they
    /// are distinct types and need an explicit cast to convert.
    /// </summary>
    public enum MachineHead { Ready = 0, Error = 1, Running = 2, Pause = 3 }

    /// <summary>
    /// 过程运动指令
    /// </summary>
    public enum MoveCmd { EndPath = 0, Abs2DLine, Rel2DLine, Abs2DArcCW, Abs2DArcCCW, Rel2DArcCW, 
                            /// <summary>
                            /// MoveCmd values come from position: EndPath = 0 and each later member
                            /// adds one, so Abs2DLine is 1, Rel2DArcCCW 6, Abs3DLine 7, Abs4DLine 9
                            /// and Abs2DDirect 11; inserting or reordering members changes every
                            /// number after that point.
                            /// </summary>
                            Rel2DArcCCW, Abs3DLine, Rel3DLine, Abs4DLine, Rel4DLine,
                            Abs2DDirect, Rel2DDirect, Abs3DDirect, Rel3DDirect,
                            Abs4DDirect, Rel4DDirect, Abs5DDirect, Rel5DDirect, 
                            Abs6DDirect, Rel6DDirect,
                            /// <summary>
                            /// The 3D arc and helix commands continue from Rel6DDirect = 20, so
                            /// Abs3DArcCW is 21 and Rel3DHelixCCW is 28.
                            /// </summary>
                            Abs3DArcCW, Rel3DArcCW, Abs3DArcCCW, Rel3DArcCCW,
                            /// <summary>
                            /// GPDELAY comes last in the list and so takes the value 29.
                            /// </summary>
                            Abs3DHelixCW, Rel3DHelixCW, Abs3DHelixCCW, Rel3DHelixCCW,GPDELAY
    };

    /// <summary>
    /// 移动方向
    /// </summary>
    public enum Dir { P = 0, N = 1 };

    /// <summary>
    /// 移动模式（单步或连续）
    /// </summary>
    public enum MoveMode { NoBlending = 0, Blending = 1 };

    /// <summary>
    /// 直刀 or 十字刀
    /// </summary>
    public enum UseTool_MoNi_Enum { Knife = 0, Cross = 1 };

    /// <summary>
    /// 测试版 or  发行版
    /// </summary>
    public enum Version_BiaoShi_Enum { Test = 0, Release = 1 };

    /// <summary>
    /// 扎进或拔出
    /// </summary>
    public enum IsKnifeRaise { Raise = 0, NoRaise = 1 } //默认扎进
    /// <summary>
    /// KnifeRaise has three states with Auto = 0, so an unset value means Auto; IsKnifeRaise above
    /// has only two, and its 0 is Raise.
    /// </summary>
    public enum KnifeRaise { Auto = 0, Raise = 1, NotRaise = 2}
    /// <summary>
    /// 导出时的笔符类型
    /// </summary>
    public enum NeiBuXianType
    {
        /// <summary>
        /// Space = 0 is what an unset NeiBuXianType holds; the six text kinds take 1 to 6.
        /// </summary>
        Space = 0,
        Size = 1,
        Material = 2,
        PieceName = 3,
        Quantity = 4,
        StyleName = 5,
        Annotation = 6
    };
    /// <summary>
    /// 辅助对象类型
    /// </summary>
    public enum ListRelation
    {
        /// <summary>
        /// None = 0 means no auxiliary relation; HebingCut and StartPos are 1 and 2.
        /// </summary>
        None = 0,
        HebingCut = 1,
        StartPos = 2
    };

    /// <summary>
    /// 系统版本
    /// </summary>
    public enum SystemVersion
    {
        /// <summary>
        /// Only EH_01 is pinned, at 0; the rest follow by position, so EH_02 is 1, EL_01 is 2 and
        /// E0909 is 3.
        /// </summary>
        EH_01 = 0,
        EH_02,
        EL_01,
        E0909
    }
    /// <summary>
    /// TidyTable状态
    /// </summary>
    public enum TidyTable { Ready=0,Error=1,Running=2,Pause=3};
    /// <summary>
    /// MoveStopSyn = 0 is the value of an unset TidyTableCtrl.
    /// </summary>
    public enum TidyTableCtrl { MoveStopSyn = 0, //运动同步
                                LianDong_DanDong = 1};//排片同步（先运动，在排片）
    /// <summary>
    /// CPoint_XYZ类型
    /// </summary>
    public enum PointType { Locuspos = 1, ICutpos = 2, 
        /// <summary>
        /// PointType starts at Locuspos = 1, so 0, the unset value, names no member; the three
        /// VCutpos kinds sit at 3, 6 and 7 rather than side by side.
        /// </summary>
        VCutpos_S = 3, UPCutpos = 4, DownCutpos = 5, VCutpos_M = 6, VCutpos_E = 7 };

    #endregion

    #region 枚举IO辅助指令

    /// <summary>
    /// MGCodeNum has a uint base like the parameters and return value of M_Callback, so a member
    /// converts by a plain cast; its values are all explicit and not contiguous, with no member at
    /// 0, 2, 3, 27, 30 to 32, 37, 61 to 69, 74 to 79 or 82 to 89.
    /// </summary>
    public enum MGCodeNum : uint
    {
        Purse = 1,         //暂停指令
        DropKnife = 4,     //落刀指令   
        Punch_F = 5,     //向前打孔    --->>>
        Punch_B = 6,     //向后打孔    <<<---
        RaiseKnife = 7,    //抬刀指令
        GpAbsLine = 8,    //直线切割指令
        RotateZAxis = 9,    //Z轴开始转动

        PunchMotor_F = 10,    //打孔电机正转
        PunchMotor_B = 11,    //打孔电机反转
        AbrasiveMotor_F = 12,    //打磨电机正转
        AbrasiveMotor_B = 13,    //打磨电机反转

        Head_LockPlaten_F = 14,
        Head_LockPlaten_B = 15,
        Head_Platen_F = 16,    //压力左
        Head_Platen_B = 17,    //压力左

        VeccumOpen = 18,    //打开负压
        VeccumClose = 19,    //关闭负压

        /// <summary>
        /// ChangeUVel_Spline = 54 is declared beside the other speed changes, but its value falls
        /// between SetBackLashVel = 53 and Knife_Down_Only = 55; only the explicit number counts,
        /// not where it is declared.
        /// </summary>
        ChangeUVel_Cut = 20,    //变为切割速度     vel_cut vel_cutCorner;
        ChangeUVel_CutCorner = 21,    //拐角速度
        ChangeUVel_Spline = 54,    //拐角曲线速度

        ChangeUVel_CutInit = 22,    //初始速度  
        NoteCutLine = 23,
        GrindCylinder_F = 24,    //JG打磨气缸移动到前
        GrindCylinder_B = 25,    //JG打磨气缸移动到后
        CalSizeofKnife = 26,    //JG计算刀片大小


        NoteCutClothPiece = 28,    //注释切割的第几张衣服
        HomeOK = 29,    //回零完成
        ClearAxisPos = 33,    //清空轴坐标
        UAxisStop = 34,   //U轴停止

        Homing = 35,
        ChangeUVel_Grind = 36,   //变为打磨速度    

        NoteCutIKnife = 38,   //切割内部线

        /// <summary>
        /// PunchHole_Down/PunchHole_Up and Knife_Down/Knife_Up are paired at 39/40 and 41/42, while
        /// DropKnife = 4 and RaiseKnife = 7 are separate members with codes of their own.
        /// </summary>
        PunchHole_Down = 39,   //落刀打孔操作
        PunchHole_Up = 40,
        Knife_Down = 41,   //落刀
        Knife_Up = 42,

        ChangeUVel_CutPlastic = 43,   //变为切塑料速度

        VeccumOpenForChangeBed = 44,   //打开负压

        NoteResidualClothLine = 45,
        NoteCutOrg = 46,

        PosDifference_X = 47,   //差异行的第几张衣服
        PosDifference_Y = 48,   //差异行的第几张衣服
        PosDifference_Z = 49,   //差异行的第几张衣服

        PosDifference_XY = 50,   //差异行的第几张衣服
        PosDifference_XYZ = 51,   //差异行的第几张衣服

        NotePunch = 52,    //注释打孔

        SetBackLashVel = 53,    //设置回差速度
        /// <summary>
        /// Knife_Down_Only (55), Knife_Up_OnlyKnife (90) and Knife_Up_OnlyPlaten (91) are also
        /// distinct codes from Knife_Down = 41 and Knife_Up = 42.
        /// </summary>
        Knife_Down_Only = 55,   //单纯落刀（电机、负压都不动作）
        ClearAxisPos_Z = 56,   //清空Z轴坐标

        ChangeUVel_Dec = 57,   //变为定长切割时的速度
        AbrasiveMotor_MoveBack = 58,//打磨组件回归初始位置
        Grind_Lock_F=59,	//打磨锁住
        Grind_Lock_B=60,	//打磨放开
        /// <summary>
        /// The cool-knife moves use 70 to 73 as two forward/back and open/close pairs, and the GeBo
        /// lock pair uses 80 and 81.
        /// </summary>
        CoolKnife_Forward_F = 70,   //冷刀 前进
        CoolKnife_Forward_B = 71,   //冷刀 后退
        CoolKnife_Pen_O = 72,       //冷刀 夹爪打开
        CoolKnife_Pen_C = 73,       //冷刀 夹爪关闭
        GeBo_GrandLock_F = 80,      //胳膊磨刀 锁紧
        GeBo_GrandLock_B = 81,      //胳膊磨刀 放开
        Knife_Up_OnlyKnife = 90,    //单纯抬刀 刀
        Knife_Up_OnlyPlaten = 91    //单纯抬刀 压板
    };


    #endregion

    #region 枚举IO辅助指令寻找下一次指令

    /// <summary>
    /// WDI also has a uint base and starts at 1, so 0 names no wait target; the same name appears
    /// as a member of GType, which is a separate value of a separate type.
    /// </summary>
    public enum WDI : uint
    {
        DropKnife = 1,                //找落刀
        RaiseKnife = 2,               //找抬刀
        DropPunch = 3,                //找下打孔电机
        RaisePunch = 4,               //找抬起打孔
        GrandWheelBack = 5,           //找砂轮回到初始位置（距离限位块 30mm 左右）
        ClothPushPos = 6,            //拨料气缸
        WaitUMove = 7,                 //U轴动作到位
        CoolKnifeBack = 8,             //等待冷刀返回
    };

    #endregion
    #region 枚举IO辅助指令寻找下一次指令

    /// <summary>
    /// 大床面撕开清零
    /// </summary>
    public enum TaskListWatchMode
    {
        /// <summary>
        /// TaskList_Cut_Watch is pinned at 0, and the other two follow at 1 and 2.
        /// </summary>
        TaskList_Cut_Watch = 0,
        TaskList_ChangeBed_Watch,
        TaskList_Additional_Watch
    };
    #endregion

    #region 比较XY 大小

    /// <summary>
    /// X is 0 and Y follows at 1.
    /// </summary>
    public enum CompareToZero { X = 0, Y };

    #endregion

    #region 直刀冲头形状

    /// <summary>
    /// PunchType and PoleType declare the same members and values (Square 0, Circle 1), as do
    /// PunchSize and PoleSize; each is still its own type, so using one where the other is expected
    /// needs an explicit cast.
    /// </summary>
    public enum PunchType { Square = 0, Circle = 1 };

    #endregion

    #region 直刀冲孔尺寸

    public enum PunchSize { Small = 0, Median = 1, Big = 2 };

    #endregion

    #region 打孔冲头形状

    public enum PoleType { Square = 0, Circle = 1 };

    #endregion

    #region 打孔冲头尺寸

    public enum PoleSize { Small = 0, Median = 1, Big = 2 };

    #endregion

    #region  一刀裁个数

    /// <summary>
    /// None = 0 is the unset value; OnePic is 1 and SomePic is 2.
    /// </summary>
    public enum SycleType { None = 0, OnePic = 1, SomePic = 2 };

    #endregion

    #region  菜单栏提示

    public enum PromptInfo
    {
        /// <summary>
        /// Space = 0 means no prompt is shown; the two hardware prompts are 1 and 2.
        /// </summary>
        Space = 0,
        NonKnifeUpDI = 1,     //落刀不会动，检查控制器
        NonPunchHoleUpDI = 2   //冲孔不会动，检查冲孔中断信号
    };

    /// <summary>
    /// 测量尺寸的任务状态
    /// </summary>
    public enum MeatureDisTask
    {
        /// <summary>
        /// The measuring steps go in value order Non 0, StartPos 1, EndPos 2.
        /// </summary>
        Non = 0,
        StartPos = 1,
        EndPos = 2
    };

    #endregion

    #region 控制器
    //轴数 4   8
    public enum MotionCardAxisNum_Enum
    {
        /// <summary>
        /// The values are indexes, not axis counts: four is 0 and eight is 1, so casting a member
        /// to int gives 0 or 1, never 4 or 8.
        /// </summary>
        four = 0,
        eight = 1
    };

    /// <summary>
    /// 真空控制
    /// </summary>
    public enum VaccumControlStyle
    {
        /// <summary>
        /// As with the axis count, the numbers in the names are not the values: Level4 is 0, Level8
        /// is 1 and Communication is 2.
        /// </summary>
        Level4 = 0,
        Level8 = 1,
        Communication = 2,
    };

    /// <summary>
    /// 控制器命令
    /// </summary>
    public enum VaccumCtrl
    {
        /// <summary>
        /// VaccumCtrl starts at RunCW = 1, so 0 names no command; the seven commands take 1 to 7.
        /// </summary>
        RunCW = 1,  //正转
        RunCCW = 2,  //反转
        RunCW_PTP = 3,  //定长正转
        RunCCW_PTP = 4,  //定长反转
        StopEMG = 5,  //急停
        StopDec = 6,  //减速停
        Reset = 7,  //故障复位
    };

    /// <summary>
    /// 控制器命令
    /// </summary>
    public enum VaccumSts
    {
        /// <summary>
        /// VaccumSts shares RunCW = 1 and RunCCW = 2 with VaccumCtrl, but its 3 is Stop where
        /// VaccumCtrl's 3 is RunCW_PTP, so a status value cannot be read as a command.
        /// </summary>
        RunCW = 1, //正转
        RunCCW = 2, //反转
        Stop = 3,  //停转
    };

    #endregion
    #region 警告 信息
    public enum InfoWarn
    {
        /// <summary>
        /// Space = -1 is the empty value, so an unset InfoWarn (0) is not Space; the message codes
        /// run from 204 to 224 with no gaps.
        /// </summary>
        Space = -1,
        Msg_LoadGcodeFailed=204,
        Msg_RaiseKnifePunch=205,
        Msg_HomeFirst=206,
        Msg_CBeltHomeFirst=207,
        Msg_PowerOnFirst=208,
        Msg_CannotDoCutPlastic=209,
        Msg_RemoveErrorFirst=210,
        Msg_ReadMarkFailed=211,
        Msg_LocusisToLong_X=212,
        Msg_LocusisToLong_Y=213,
        Msg_StatusError=214,
        Msg_NeedRaiseKnife = 215,
        Msg_NeedGrindingwheelBackPos = 216,
        Msg_NonLocusNeedCut=217,
        Msg_CanNotChangeBed_NeedChangePara = 218,
        /// <summary>
        /// These limit messages are 219 to 222, while Info gives its Alarm_Axis_XPEL to
        /// Alarm_Axis_YNEL the values 200 to 203; apart from Space = -1, InfoWarn and Info share no
        /// value.
        /// </summary>
        Msg_Axis_XPEL = 219,
        Msg_Axis_YPEL = 220,
        Msg_Axis_XNEL = 221,
        Msg_Axis_YNEL = 222,
        Msg_CannotChangeBed=223,
        Msg_CannotChangeBed_NeedRereadFile = 224
    };

    #endregion
    /// <summary>
    /// 裁剪任务步骤（None=0 即无任务）
    /// </summary>
    public enum CutTaskEnum
    {
        /// <summary>
        /// CutTaskEnum numbers its steps by position from None = 0, e.g. T1_ContinueCut_WaitBtn is
        /// 1, T2_OpenVaccum_Run_WaitDI 11, T9_CutCloth_Load 33, T12_ChangeBed_Bef_WaitDI 41 and
        /// Pause 56; inserting a step changes the number of every later one.
        /// </summary>
        None = 0,
        T1_ContinueCut_WaitBtn, T1_BZBC_OpenVaccum_Run_WaitDI, T1_BZBC_OpenVaccum_RunNomal_WaitDI, T1_BZBC_SetCuttedLocus, T1_BZBC_SetMoNiPoint,
        T1_BZBC_MoveToDingWeiDian_Load, T1_BZBC_MoveToDingWeiDian_WaitDone, T1_BZBC_AdjustDingWeiDian, T1_ConfirmCutLocus_WaitBtn, T1_IsMovedCloth_WaitBtn,
        T2_OpenVaccum_Run_WaitDI, T2_OpenVaccum_RunNomal_WaitDI,
        T3_ConfirmCutOrg_WaitDI, T3_Y_X_ConFirmSecPos_Move_WaitDone, T3_Y_X_ConFirmSecPos_Move_WaitDI,
        T4_ConfirmSecPos_WaitDI, T4_ConfirmSecPos_Move_WaitMDone,
        T5_ConfirmThirdPos_WaitDI, T5_ConfirmThirdPos_Move_WaitMDone,
        T6_AreaCheck_Move_WaitMDone, T6_AreaCheck_Confirm_WaitDI,
        T67_ChecksPikesPos_Confirm_WaitDI, T67_ChecksPikesPos_OutLimit_Confirm_WaitDI, T67_ChecksPikesPos_Confirm_WaitDone,
        T7_AdjustPlaten_Move_WaitDone, T7_AdjustPlaten_Confirm_WaitDI,
        T8_MarkCutOrg_ConfirmIKnife_Load, T8_MarkCutOrg_ConfirmIKnife_WaitDone, T8_MarkCutOrg_ConfirmLocusPos_Load, T8_MarkCutOrg_ConfirmLocusPos_WaitDone, T8_MarkCutOrg_Load, T8_MarkCutOrg_Move_WaitDone,
        T9_CutCloth_Load, T9_CutCloth_Move_WaitDone, T9_CutCloth_WaitBZBCMove, T9_CutCloth_WaitLoad,
        T10_CutRLine_Load, T10_CutRLine_Move_WaitDone,
        T11_MarkNextBedOrg_Load, T11_MarkNextBedOrg_Move_WaitDone,
        /// <summary>
        /// WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst is listed with the T12 steps and takes
        /// 44, while WaitVacuumMoveNomal_AfterChangeLevel, further down, is 55.
        /// </summary>
        T12_ChangeBed_Bef_WaitDI, T12_ChangeBed_Bef_WaitVaccumStop, T12_ChangeBed_Bef_WaitVaccumChange, WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst,
        T12_ChangeBed_WaitMDone, T12_ChangeBed_Pause_WaitBtn, T12_ChangeBed_Aft_WaitDI,
        T13_FinishOp_Load, T13_FinishOp_Move_WaitDone,
        Cancel_PosCheck_Load, Cancel_PosCheck_WaitDone, ConfirmCutOrg_GoToLastOrg_WaitDone, Cutting_OneCloth_WaitDone, Cutting_OneCloth_Finish_WaitDone,
        WaitVacuumMoveNomal_AfterChangeLevel, Pause,
        /// <summary>
        /// The SomeFile steps T50 to T56 follow Pause and take 57 to 66.
        /// </summary>
        T50_SomeFile_ConfirmCutOrg_WaitDI, T51_SomeFile_ConfirmSecPos_Move_WaitMDone, T51_SomeFile_ConfirmSecPos_WaitDI,
        T52_SomeFile_ConfirmThirdPos_Move_WaitMDone, T52_SomeFile_ConfirmThirdPos_WaitDI, T53_SomeFile_AreaCheck_Confirm_WaitDI, T53_SomeFile_AreaCheck_Move_WaitMDone,
        T55_SomeFile_NextOrgPos_WaitMDone, T56_Y_X_ConFirmSecPos_Move_WaitDone, T56_Y_X_ConFirmSecPos_Move_WaitDI
    }
    /// <summary>
    /// Yes is 0, so an unset feedback reads as Yes rather than No; EndCut is 2.
    /// </summary>
    public enum CutTaskFeedBackEnum { Yes, No, EndCut }
    /// <summary>
    /// None = 0 means no plastic-cutting task; the three steps follow at 1 to 3.
    /// </summary>
    public enum CutPlasticTaskEnum { None = 0, WaitMoveToStartPos_WaitMDone, ConfirmMoveToStartPos_WaitDI, Cutting }
    /// <summary>
    /// 回零状态：Init 表示已回零
    /// </summary>
    public enum HomeStatusEnum { UnInit = 0, Homing, Init }
    /// <summary>
    /// File is 0, so an unset mode reads as File; Space is 2.
    /// </summary>
    public enum CurrentOperMode { File, MeasureDis, Space }
    /// <summary>
    /// BedTaskEnum has only None, which is 0.
    /// </summary>
    public enum BedTaskEnum { None }
    /// <summary>
    /// Each Debug_..._Enum here starts at None = 0 and numbers its later steps by position; the
    /// five declared on these lines all share Warn = 1 and MoveWaitDone = 2.
    /// </summary>
    public enum Debug_MacError_Z0Enum { None = 0, Warn, MoveWaitDone }
    public enum Debug_MacError_ZCenterEnum { None = 0, Warn, MoveWaitDone }
    public enum Debug_MacError_ZCut180Enum { None = 0, Warn, MoveWaitDone }
    public enum Debug_MacError_CutMaxAreaEnum { None = 0, Warn, MoveWaitDone }
    public enum Debug_FourCross_Enum { None = 0, Warn, MoveWaitDone }
    /// <summary>
    /// Debug_ZAngleEnum continues that pattern with ZOrg 3, Grand 4 and Update 5.
    /// </summary>
    public enum Debug_ZAngleEnum { None = 0, Warn, MoveWaitDone, ZOrg, Grand, Update }
    public enum Debug_ZPPUEnum { None = 0, Warn, Cross, Update }
    /// <summary>
    /// Debug_GrandTestEnum has no Warn step: NowWidthBef is 1, Granding 2, NowWidthAft 3 and Update
    /// 4.
    /// </summary>
    public enum Debug_GrandTestEnum { None = 0, NowWidthBef, Granding, NowWidthAft, Update }
    public enum Debug_DisOfPunchAndCrossToKnifeEnum { None = 0, Ready, Action, CrossMoveToKnife, CrossMoveToHole, Update }
    public enum Debug_ChangeBedSpeedEnum { None = 0, Warn, MoveToXP, SpeedAdjusting }
    public enum Debug_XYPPUEnum { None = 0, XMove, YMove, Update }
    /// <summary>
    /// The steps run WaitPowerOn 1, Warning 2, Homing 3, XY_NEL 4, XY_NCUT 5, XY_PEL 6, XY_PCUT 7,
    /// Update_CanMoveRange 8 and Update_CanCutRange 9.
    /// </summary>
    public enum Debug_BedRangeEnum { None = 0, WaitPowerOn, Warning, Homing, XY_NEL, XY_NCUT, XY_PEL, XY_PCUT, Update_CanMoveRange, Update_CanCutRange }
    /// <summary>
    /// None = 0 and In = 1 come before the four out-of-range directions, which take 2 to 5.
    /// </summary>
    public enum ExceedRange { None, In, XP, XN, YP, YN }
    /// <summary>
    /// None is pinned at -1, so an unset AxisMoveType reads as PTP (0), not None.
    /// </summary>
    public enum AxisMoveType { PTP = 0, Jog = 1, None = -1 }
    /// <summary>
    /// AxisMoveStatus and GroupMoveStatus have the same names and values 0 to 3 but are separate
    /// types.
    /// </summary>
    public enum AxisMoveStatus { None, Wait_Ready_Run, Wait_Run_Ready, MotionDone }
    public enum GroupMoveStatus { None, Wait_Ready_Run, Wait_Run_Ready, MotionDone }
    /// <summary>
    /// Ready = 0 is the unset state; Running is 1 and Error is 2.
    /// </summary>
    public enum GR_State { Ready, Running, Error }
    /// <summary>
    /// 轴号（卡上 1..8，9 为钢带编码器）；与 Axistype（点动用 X=0, Y=1）编号不同
    /// </summary>
    public enum Axis { X = 1, X_Support = 1, Y = 2, Y_Platform = 2, Z = 3, Z_MoDaoShi = 3, U = 4, U_TXJ = 4, A_DaoJuYiCi = 5, B_DaKongYiCi = 6, R_Angle = 7, Z_MdaoyiciAngle = 8, G = 9 }
    /// <summary>
    /// Axistype numbers X and Y from 0, one below Axis.X = 1 and Axis.Y = 2, so
    /// (Axistype)(int)Axis.Y is 2, which names no Axistype member; in Axis, each alias shares a
    /// value with a primary name (X_Support with X at 1, U_TXJ with U at 4), so a switch cannot
    /// list both as cases, and turning a value back into text may give either name.
    /// </summary>
    public enum Axistype { X = 0, Y = 1 }
    /// <summary>
    /// NoErr = 0 is both the only member and the unset value.
    /// </summary>
    public enum ErrorCode { NoErr = 0 }
    /// <summary>
    /// 只作为日志号传给 GcodeRun/StopMotionMove 的代码
    /// </summary>
    public enum GCodeEnum { Home_Only = 1, Home_Go, Go_CutOrg }
    public enum StopMotionEnum { EmgStop = 1 }
    /// <summary>
    /// MotionStopEnum and MoveStopError carry the numbers shown in their names, e.g. Error102 is
    /// 102 and CutControl_1479 is 1479.
    /// </summary>
    public enum MotionStopEnum { Error34 = 34, Error102 = 102 }
    public enum GCodeOrderEnum { GoToDingWeiDian = 1, AdjustPlaten }
    /// <summary>
    /// The values follow declaration order, so CutControl_CheckPikes_Prev is 3, after
    /// CutControl_AdjustPlaten at 2.
    /// </summary>
    public enum GcodeRunFrom { CutControl_CheckPikes_Next = 1, CutControl_AdjustPlaten, CutControl_CheckPikes_Prev }
    public enum MoveStopError { CutControl_1438 = 1438, CutControl_1479 = 1479, CutControl_1510 = 1510 }
    /// <summary>
    /// DiLouStart is pinned at 1 and the rest follow, up to EmergencyCut at 9; 0 names no button.
    /// </summary>
    public enum MotionBTNEnum { DiLouStart = 1, StartRun, InitToBZBC, BZBCToStart, AreaCheckConfirm, SFMarkCancel, SFMarkReConfirm, AdjustPlaten, EmergencyCut }
    /// <summary>
    /// G代码行类型
    /// </summary>
    public enum GType { SPACE, HOME, ORG, ASP, ASPZ, GSP, M, G0, G1, CUT, WDI, DELAY, SHARPEN, SHARPENEND, GOver }
    /// <summary>
    /// GType, declared just above, takes values by position from SPACE = 0 to GOver = 14, so G0 is
    /// 7, G1 8, CUT 9 and WDI 10; CardType has GG = 0 and WJ = 1.
    /// </summary>
    public enum CardType { GG = 0, WJ }
    /// <summary>
    /// None is last, at 2, so an unset IODevice reads as MotionCard (0).
    /// </summary>
    public enum IODevice { MotionCard, IOCard, None }
    /// <summary>
    /// ALL = 0 is the unset value of IOType.
    /// </summary>
    public enum IOType { ALL, Head, YPlatform, CBelt, TidyTable, Vacuum, Other, Axis }
    public enum DI_Type { Common, EMG, Alarm, PEL, NEL }
    /// <summary>
    /// DI_ERROR is 0, so an unset result reads as an error; only DI_OK = 1 signals success.
    /// </summary>
    public enum DIResult { DI_ERROR = 0, DI_OK = 1 }
    public enum CBeltControlStyle { None = 0, WheelCtrl = 1 }
    public enum CBeltPosModeEnum { ChiLun = 0, BianMaQi = 1 }
    /// <summary>
    /// Stoped is 0, Moving 1 and Stoping 2.
    /// </summary>
    public enum CBeltCtrlEnum { Stoped, Moving, Stoping }
    /// <summary>
    /// The 10 and 100 in the names are not the values: MM_10 is 0, Inch_10 1, MM_100 2 and Inch_100
    /// 3.
    /// </summary>
    public enum CutDataUnit_Enum { MM_10, Inch_10, MM_100, Inch_100 }
    /// <summary>
    /// Units are numbered by position: MM is 0 up to FEET at 5.
    /// </summary>
    public enum DisUnit_Enum { MM, CM, DM, M, INCH, FEET }
    public enum Enum_AreaCheckType { X_Y = 0, Y_X = 1 }
    public enum Enum_ChangeBed_MoveType { CBelt_X_Move = 0, X_MoveFirst = 1 }
    public enum Enum_CtuListType { OnlyOne = 0, CutList = 1 }
    public enum Enum_DXFType { AutoCad = 0, ClothCad = 1 }
    public enum Enum_MoDao_TimeType { ZhuanJiao = 0, Dis = 1 }
    /// <summary>
    /// NoDone = 0 is the unset value; Hand and Auto are 1 and 2.
    /// </summary>
    public enum Enum_PlatenCtrl { NoDone = 0, Hand = 1, Auto = 2 }
    /// <summary>
    /// NoNeed = 0 is the unset value of Enum_WasteCut.
    /// </summary>
    public enum Enum_WasteCut { NoNeed = 0, ParaFirst = 1, BedFirst = 2 }
    public enum Enum_CadType { Other = 0, Gerber = 1 }
    public enum GrandType { DieLun = 0, ShuangLun = 1, GeBo = 2 }
    /// <summary>
    /// The four methods take 0 to 3, with CutBef as the unset value.
    /// </summary>
    public enum ICutMethod { CutBef = 0, Cutting = 1, CutAft = 2, DownBack = 3 }
    public enum CutProcess { CutAll = 0, CutSome = 1, CutOne = 2 }
    public enum CylinderMode { DI = 0, Delay = 1 }
    public enum AlarmCode { Non = 0 }
    /// <summary>
    /// SUCCESS is 0, so an unset code reads as success; the five error kinds follow by position at
    /// 1 to 5.
    /// </summary>
    public enum DXF_AUTOCAD_ERRORCODE { SUCCESS = 0, AtEmptyFileErr, AtInputLocusNumErr, AtInputPataErr, AtInputSampleNumErr, AtSampleTypeErr }
    /// <summary>AutoCAD DXF element types; the values equal the DXF_AUTOCAD_STRUCT codes that AtGetType returns.</summary>
    public enum DXF_AUTOCAD_TYPE { LINE = 0, CIRCLE = 1, ARC = 2, ELLIPSE = 3, SPLINE = 4, LWPOLYLINE = 5, POINT = 6 }

    #region enum Direction
    public enum Direction
    {
        /// <summary>
        /// CW = 0 is the unset Direction.
        /// </summary>
        CW = 0,
        CCW = 1,
    }
    #endregion

    #region 错误
    public enum Info
    {
        /// <summary>
        /// Space = -1 is the empty value, so an unset Info (0) names no member; all other values
        /// are explicit and grouped by range.
        /// </summary>
        Space = -1,

        /// <summary>
        /// The DI alarms take 1 to 19.
        /// </summary>
        Alarm_DI_TidyFault = 1,                 //整理台故障
        Alarm_DI_CBeltFault = 2,                //切皮带故障
        Alarm_DI_GrandingWheelFault = 3,        //砂轮打磨故障
        Alarm_DI_PunchMotorFault = 4,           //冲孔电机故障
        Alarm_DI_VeccumStopFault = 5,           //负压运转故障
        Alarm_DI_AirPressFault = 6,             //气压漏气故障
        Alarm_DI_DIFaultOfKnife = 7,            //落刀错误
        Alarm_DI_DIFaultOfPubch = 8,            //冲孔错误
        Alarm_DI_DIFaultOfCbelt = 9,            //裁剪错误
        Alarm_DI_DIFaultOfGrand = 10,           //打磨错误
        Alarm_DI_WaitVacuumMoveNomal = 11,      //变床面等待变速恒压机运动至稳定
        Alarm_DI_VacuumMoveNomalWhenCut = 12,   //切割过程中变速恒压机没有保持稳定速度
        Alarm_DI_PreventImpact = 13,            //防撞检测光电传感器(已废)
        Alarm_DI_DIFaultOfPubch_DOWN = 14,      //冲孔抬起信号检测不到
        Alarm_DI_DIFaultOfPubch_UP = 15,        //冲孔落下信号检测不到
        Alarm_DI_DIFaultOfKnife_UP = 16,        //刀抬起信号检测不到
        Alarm_DI_DIFaultOfKnife_DOWN = 17,      //刀落下信号检测不到
        Alarm_DI_PreventImpact2 = 18,           //防撞光电传感器2(已废)
        Alarm_DI_DIFaultOfCoolKnife = 19,       //查找不到冷刀的位置


        /// <summary>
        /// Alarm_Axis_EMG = 39 is declared after the 200-series limit alarms, but its value falls
        /// between Alarm_Axis_UAlarm = 38 and Alarm_Axis_XFeedBackLoseTooMuch = 40.
        /// </summary>
        Alarm_Axis_XHardWareAlarm = 30,         //X轴硬件报警
        Alarm_Axis_YHardWareAlarm = 31,         //Y轴硬件报警
        Alarm_Axis_ZHardWareAlarm = 32,         //Z轴硬件报警
        Alarm_Axis_UHardWareAlarm = 33,         //U轴硬件报警
        Alarm_Axis_GCodeSysAlarm = 34,          //G代码轨迹规划报警
        Alarm_Axis_XAlarm = 35,                 // X轴超程
        Alarm_Axis_YAlarm = 36,                 // Y轴超程
        Alarm_Axis_ZAlarm = 37,                 // Z轴超程
        Alarm_Axis_UAlarm = 38,                 // U轴超程
        /// <summary>
        /// The four limit-switch alarms are 200 to 203, outside the 30 to 44 axis block.
        /// </summary>
        Alarm_Axis_XPEL = 200,                  // X轴PEL
        Alarm_Axis_YPEL = 201,                  // Y轴PEL
        Alarm_Axis_XNEL = 202,                  // X轴NEL
        Alarm_Axis_YNEL = 203,                  // Y轴NEL
        Alarm_Axis_EMG = 39,                    // 急停
        Alarm_Axis_XFeedBackLoseTooMuch = 40,   // X轴跟踪误差报警
        Alarm_Axis_YFeedBackLoseTooMuch = 41,   // Y轴跟踪误差报警
        Alarm_Axis_ZFeedBackLoseTooMuch = 42,   // Z轴跟踪误差报警
        Alarm_Axis_UFeedBackLoseTooMuch = 43,   // U轴跟踪误差报警
        Alarm_DI_PowerOff = 44,                 // 伺服电机断电

        Alarm_Gcode_Error = 45,                 //Gcode解析错误

        /// <summary>
        /// Controller, axis, IO-card and board initialization failures take 46 to 72.
        /// </summary>
        Alarm_MotionBoard_CanNotGetAvailableDevice = 46,    // 控制器获取可用设备数为0
        Alarm_MotionBoard_DeviceCountDonotmatch = 47,       // 控制器获取设备数与配置的设备数不等
        Alarm_MotionBoard_DeviceMoldDonotmatch = 48,        //控制器获取设备的型号与配置的设备型号不一致。
        Alarm_MotionBoard_DeviceOpenFailed = 49,            // 控制器获取设备号句柄失败
        Alarm_Axis_XOpenFailed = 50,            // X轴初始化失败
        Alarm_Axis_YOpenFailed = 51,            // Y轴初始化失败
        Alarm_Axis_ZOpenFailed = 52,            // Z轴初始化失败
        Alarm_Axis_UOpenFailed = 53,            // U轴初始化失败

        Alarm_PCI1758_DeviceOpenFailed = 54,    // PCI1758配置文件加载失败 
        Alarm_XIO_DeviceOpenFailed = 55,        // XIO初始化失败
        Alarm_YIO_DeviceOpenFailed = 56,        // YIO初始化失败
        Alarm_ZIO_DeviceOpenFailed = 57,        // ZIO初始化失败
        Alarm_UIO_DeviceOpenFailed = 58,        //UIO初始化失败
        Alarm_FileIOError = 59,                 //文件加载失败。
        Alarm_PCI1758_GetDIFiled = 60,          // PCI1758读取DI失败
        Alarm_PCI1758_SetDOFiled = 61,          // ­PCI1758设置DO失败
        Alarm_MotionBoard_ResetFailed = 62,     // 控制器复位失败
        Alarm_MotionBoard_LoadConfigFailed = 63,// PCI1758配置文件加载失败   

        Alarm_API_INSTRUCTIONS_IS_WRONG = 64,   //创建运动源时指令错误。
        Alarm_API_LICENSE_NOT_SUPPORT = 65,     //该功能不被支持，或软件不支持此功能。
        Alarm_API_PARA_OF_INSTRUCTIONS_IS_WRONG = 66,//创建运动源时参数错误。
        Alarm_API_COMMUNICATION_FAILED = 67,    //PC与运动卡通讯失败。
        Alarm_API_BOARD_OPEN_FAILED = 68,       //运动卡打开失败。
        Alarm_API_BOARD_NO_RESPONSE = 69,       //运动卡无应答。
        Alarm_IOBoard_OpenFailed = 70,          //IO卡打开失败
        Alarm_IOBoard_ResetFailed = 71,         //IO卡复位失败
        Alarm_IOBoard_LoadConfigFailed = 72,    //IO卡配置文件加载失败


        #region TaskList错误信息

        /// <summary>
        /// The TaskList codes run from 100 to 192, with no member at 101, 118 to 122 or 189.
        /// </summary>
        GLineCountIsZero = 100,         //Gcode列表为0
        StateIsError = 102,             //轴状态有误
        StateIsRunning = 103,           //轴处于等待状态
        GLineIsIlegal = 104,            //Gcode索引号为负数

        g0_Sharpen_AxisIsNull = 105,            //空指针
        g0_Sharpen_isGLineRunning = 106,        //轴运动过程中索引号非法
        g0_Sharpen_axisMoveAbsFailed = 107,     //轴绝对坐标运动失败
        g0_Sharpen_axisStateError = 108,        //轴状态非法

        g0_AxisIsNull = 109,            //空指针
        g0_isGLineRunning = 110,        //轴运动过程中索引号非法
        g0_axisMoveAbsFailed = 111,     //轴绝对坐标运动失败
        g0_axisStateError = 112,        //轴状态非法

        analyzeGLine_codeStrLength_IsZero = 113,    //解析GL字符串的时候出错
        analyzeGLine_codeLength_IsZero = 114,       //解析GL字符串为0
        analyzeGLine_M_codeLength_IsError = 115,    //解析M命令字符串为0
        analyzeGLine_DELAY_codeLength_IsError = 116,//解析延迟命令为0
        analyzeGLine_WDI_codeLength_IsError = 117,   //解析等待命令为0
        runGLine_G1_AxisXIsNull = 123,//空指针
        runGLine_G1_AxisYIsNull = 124,//空指针
        runGLine_G1_AxisZIsNull = 125,
        runGLine_G1_AxisAIsNull = 126,//空指针
        runGLine_G1_AxisBIsNull = 127,//空指针
        runGLine_G1_AxisCIsNull = 128,
        runGLine_G1_AxisDIsNull = 129,//空指针
        runGLine_G1_AxisEIsNull = 130,//空指针

        runGLine_G1_AddAxisXFailed = 131,//向轴组添加轴失败
        runGLine_G1_AddAxisYFailed = 132,
        runGLine_G1_AddAxisZFailed = 133,
        runGLine_G1_AddAxisAFailed = 134,
        runGLine_G1_AddAxisBFailed = 135,
        runGLine_G1_AddAxisCFailed = 136,
        runGLine_G1_AddAxisDFailed = 137,
        runGLine_G1_AddAxisEFailed = 138,
        runGLine_G0_AxisStateIsError = 139,//轴状态错误
        runGLine_CUT_AddAxisXFailed = 140,
        runGLine_CUT_AddAxisYFailed = 141,
        runGLine_CUT_AddAxisZFailed = 142,
        runGLine_G1_MoveLinearAbsFailed = 143,
        runGLine_CUT_MovePathFailed = 144,
        runGLine_CUT_AddEndPathFailed = 145,
        runGLine_CUT_AddPathFailed = 146,

        XHOMETaskStart__axisXMoveAbsFailed_NP = 147,
        XHOMETaskStart__axisXMoveAbsFailed_NN = 148,
        XHOMETaskStart__axisXMoveAbsFailed_PN = 149,
        XHOMETaskStart__axisXMoveAbsFailed_PP = 150,

        YHOMETaskStart__axisYMoveAbsFailed_NP = 151,
        YHOMETaskStart__axisYMoveAbsFailed_NN = 152,
        YHOMETaskStart__axisYMoveAbsFailed_PN = 153,
        YHOMETaskStart__axisYMoveAbsFailed_PP = 154,

        ZHOMETaskStart__axisZMoveAbsFailed_NP = 155,
        ZHOMETaskStart__axisZMoveAbsFailed_NN = 156,
        ZHOMETaskStart__axisZMoveAbsFailed_PN = 157,
        ZHOMETaskStart__axisZMoveAbsFailed_PP = 158,

        XHOMETask_axisXMoveAbsFailed_1 = 159,
        XHOMETask_axisXMoveAbsFailed_2 = 160,
        XHOMETask_axisXMoveAbsFailed_3 = 161,
        XHOMETask_axisXMoveAbsFailed_4 = 162,
        XHOMETask_axisXMoveAbsFailed_5 = 163,
        XHOMETask_axisXMoveAbsFailed_6 = 164,

        YHOMETask_axisYMoveAbsFailed_1 = 165,
        YHOMETask_axisYMoveAbsFailed_2 = 166,
        YHOMETask_axisYMoveAbsFailed_3 = 167,
        YHOMETask_axisYMoveAbsFailed_4 = 168,
        YHOMETask_axisYMoveAbsFailed_5 = 169,
        YHOMETask_axisYMoveAbsFailed_6 = 170,


        ZHOMETask_axisZMoveAbsFailed_1 = 171,
        ZHOMETask_axisZMoveAbsFailed_2 = 172,
        ZHOMETask_axisZMoveAbsFailed_3 = 173,
        ZHOMETask_axisZMoveAbsFailed_4 = 174,
        ZHOMETask_axisZMoveAbsFailed_5 = 175,
        ZHOMETask_axisZMoveAbsFailed_6 = 176,
        analyzePath_strLengthIsZero = 177, //path内存字符串为0
        analyzePath_curcodeLengthIsZero = 178, //当代码为0
        curGroupStateIsError = 179, //当轴组状态错误

        axisXStateIsError = 180, //轴状态错误
        axisYStateIsError = 181, //轴状态错误
        axisZStateIsError = 182, //轴状态错误
        axisAStateIsError = 183, //轴状态错误
        axisBStateIsError = 184, //轴状态错误
        axisCStateIsError = 185, //轴状态错误
        axisDStateIsError = 186, //轴状态错误
        axisEStateIsError = 187, //轴状态错误

        waitReadyToRun = 188, //等待可运行状态

        axisNumIsWrong = 190, //轴数量错误

        waitMotionDone_axisFollowTooSlow = 191, //轴运动非正常减速停止

        Alarm_DataError = 192, //内部数据配置文件



        #endregion

        /// <summary>
        /// CutSuspend and the two codes after it take 300 to 302.
        /// </summary>
        CutSuspend = 300,

        CBeltStopPos_CheckFailed = 301,     //CBelt运行之后返回的位置异常
        WaitProduceGcodeFailed = 302,       //等待Gcode产生失败



        /// <summary>
        /// The four area-check directions take 1000 to 1003.
        /// </summary>
        Msg_AreaCheck_XP = 1000,            //X轴越界
        Msg_AreaCheck_YP = 1001,
        Msg_AreaCheck_XN = 1002,
        Msg_AreaCheck_YN = 1003,

        /// <summary>
        /// The cut-task prompts start at 2000; CutTask_ChangeBed_Pause = 2032 is declared between
        /// 2021 and 2022, but only its explicit value counts.
        /// </summary>
        CutTask_ChooseFileFirst = 2000,     //1、先选择文件
        CutTask_ConfirmCutLocus = 2001,     //2、开始确认切割轮廓点
        CutTask_OpenVaccum = 2002,      //3、打开负压
        CutTask_ConfirmAngularCorrection = 2003,    //4、开始确认角度矫正
        CutTask_WaitAreaCheck = 2004,       //5、什么也不干
        CutTask_MoveAxis = 2005,            //6、三轴移动到切割原点
        CutTask_ConfirmCutOrg = 2006,           //7、确认切割原点
        CutTask_ConfirmSecPos = 2007,           //8、确认第二点点
        CutTask_WaitMoveToSecPos = 2008,        //9、等待第二个点移动到位
        CutTask_AdjustPlaten = 2009,            //10、调整压板气缸
        CutTask_PressStartBtn = 2010,            //11、等待启动按钮
        CutTask_Home = 2011,                    //12、回零
        CutTask_PowerOn = 2012,             //Error--13、断电故障
        CutTask_ConfirmAreaCheck = 2013,    //Error--14、确认检查轮廓是否超出范围
        CutTask_Warn_OutOfRangeY = 2014,    //Error--15、轮廓超出床面边界（Y轴）
        CutTask_Warn_OutOfRangeX = 2015,    //Error--16、轮廓超出床面边界（X轴）
        CutTask_TooWideY = 2016,            //Error--17、切割面料比床面更宽（Y轴）

        CutTask_Puse = 2017,            //Puse--18、暂停
        CutTask_ContinueCut = 2018,     //Puse--19、继续切割
        CutTask_ChangeBedBef = 2019,        //Puse--18、换床面（rotinueCut状态）
        CutTask_ChangeBedAft = 2020,        //Puse--19、换床面完成（rotinueCut状态）
        CutTask_ChangeBedding = 2021,       //Puse--20、正在换床面（Puse状态）
        CutTask_ChangeBed_Pause = 2032,     //pause--21,变床面暂停中
        CutTask_WaitVacuumMoveNomal = 2022, //Puse--21、等待变速恒压机运行平稳
        CutTask_Warn_MoveToSecPosIsTooNear = 2023,//  确认要移动到第2点时，第2点的范围内有个轮廓点

        CutTask_Warn_NeedChangeKnife = 2024,//    层数过厚，刀没有拔出
        CutTask_MoveToLastOrg = 2025,//    回到阶段性起点
        CutTask_AdjusttingPlaten = 2026,//    调压中

        CutTask_WaitVacuumMoveNomal_AftChangeBed_WaitDI = 2027,//    变床面完成后，等待变速恒压机的DI信号

        CutTask_ConfirmThirdPos = 2028,//    第3点需要确认
        CutTask_WaitMoveToThirdPos =2029,//    等待第3点移动到位
        CutTask_Warn_MoveToThirdPosIsTooNear = 2030,//    第3点太近
        CutTask_WaitMoveBackToOrgPos = 2031,//    移动回第1点，下一个任务就是去第2点
        CutTask_IsMovedCloth_WaitBtn = 2033,//Puse--移动布块中，移动完成点击启动完成‘移动布块’任务




        CutTask_MarkCutOrg_ConfirmLocusPos_Load = 2034,//    标记切割原点，切换到查看轮廓点
        CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone = 2035,//    标记切割原点，确认轮廓点中

        CutTask_WaitVacuumMoveNomal_AfterChangeLevel = 2036,
        CutTask_ChecksPikesPos_Confirm_WaitDI = 2037,
        CutTask_ChecksPikesPos_Confirm_WaitDone = 2038,
        CutTask_ChangeBed_Bef_WaitVaccumStop = 2039,

        CutTask_ChecksPikesPos_OutLimit_Confirm_WaitDI = 2040,
        CutTask_ContinueCut_NeedPunchNextBed = 2041,

        CutTask_ConnotCut_IsNonLocus = 2042,
        CutTask_ChangeBed_Bef_WaitVaccumChange = 2043,

        /// <summary>
        /// The BZBC prompts take 2100 to 2110, with no member at 2102.
        /// </summary>
        CutTask_BZBC_SetCuttedLocus = 2100,
        CutTask_BZBC_SetMoNiPoint = 2101,
        CutTask_BZBC_MoveToDingWeiDian_Load = 2103,
        CutTask_BZBC_MoveToDingWeiDian_WaitDone = 2104,
        CutTask_BZBC_AdjustDingWeiDian = 2105,
        CutTask_BZBC_NoThisLocus = 2106,
        CutTask_BZBC_CanNotChooseZeroLocus = 2107,
        CutTask_BZBC_CanNotChooseAllLocus = 2108,
        CutTask_BZBC_AdjustDingWeiDian_Again = 2109,

        CutTask_CutCloth_WaitLoad = 2110,


        #region 塑料切割任务相关
        /// <summary>
        /// The plastic-cutting prompts take 3050 to 3056.
        /// </summary>
        CutPlasticTask_WaitMoveToStartPos_WaitMDone = 3050,
        CutPlasticTask_ConfirmMoveToStartPos_WaitDI = 3051,
        CutPlasticTask_HomeStart_WaitDI = 3052,
        CutPlasticTask_Homing_WaitMDone = 3053,
        CutPlasticTask_OpenVaccum_WaitDI = 3054,
        CutPlasticTask_PowerOn_WaitDI = 3055,
        CutPlasticTask_Cutting = 3056,
        
        #endregion

        #region M类任务

        /// <summary>
        /// 测量长度--起始点
        /// </summary>
        MTask_MeasureSize_StartPos =4070,
        /// <summary>
        /// 测量长度--终点
        /// </summary>
        MTask_MeasureSize_EndPos = 4071

        #endregion
    };
    #endregion

    #region event 定义

    /// <summary>
    /// ManualTimerEventHandler takes no arguments and returns nothing.
    /// </summary>
    public delegate void ManualTimerEventHandler();

    /// <summary>
    /// 运动停止后的处理过程
    /// </summary>
    public delegate void MitionDone();

    /// <summary>
    /// 轴运动触发事件(布尔值是否完成)
    /// </summary>
    /// <param name="value"></param>
    public delegate void MotionDoneHelper(bool value);

    /// <summary>
    /// 进度条值改变时触发事件
    /// </summary>
    /// <param name="value"></param>
    public delegate void ProgressValueChangedHelper(int value);

    /// <summary>
    /// M指令触发事件（MCodeValue的处理过程）
    /// </summary>
    /// <param name="CustomMCommand"></param>
    public delegate uint M_Callback(uint CustomMCommand, uint TWordValue);

    /// <summary>
    /// DIChangeHelper passes a single bool.
    /// </summary>
    public delegate void DIChangeHelper(bool value);
    /// <summary>
    /// DIChangeEventHander follows the sender-and-arguments event pattern, with DIChangeEventArgs
    /// as its argument type.
    /// </summary>
    public delegate void DIChangeEventHander(object sender, DIChangeEventArgs e);
    public delegate void CBeltStopDIChangeHelper();
    public delegate void AlarmMsgHelper(string msg);
    /// <summary>
    /// DI_Callback takes a uint and returns a uint.
    /// </summary>
    public delegate uint DI_Callback(uint value);
    /// <summary>
    /// BianZouBianCai takes no arguments and returns nothing.
    /// </summary>
    public delegate void BianZouBianCai();

    #endregion //event 定义

}//*namespace
