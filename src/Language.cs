/*
 * Turns the cutting controller's status, alarm and warning codes into the text shown to the
 * operator. GetMsg takes an Info value and GetMsgWarn takes an InfoWarn value. Each is one static
 * switch that returns the matching Info_ string member of this class, or an empty string for any
 * value without a case. Neither method reads or writes the shared inifile field in these lines, so
 * both can be called before any Language object exists. The constructor is the only shown code
 * that sets inifile: the first instance built creates it from Path, and every later instance
 * reuses it.
 */
using System.IO;

namespace CutControl
{
    /// <summary>
    /// 切床中做提示信息显示语言列表
    /// 2019-12-27增加，对切床中的语言显示全部替换为当前配置的语言
    /// 2019-12-30新增，将语言显示放到setconfig.ini中存放
    /// </summary>
    public partial class Language
    {
        /// <summary>
        /// Shared by every Language instance. It stays null until the first constructor call, and
        /// from then on holds the IniFile built from the Path value seen at that moment.
        /// </summary>
        private static IniFile inifile;

        /// <summary>
        /// Returns the message text for one Info code through a direct switch with one case per
        /// listed value. Every case returns, so there is no fall-through. The result is whatever
        /// the named static member holds at call time; for example, GetMsg(Info.CutTask_PowerOn)
        /// returns the current value of Info_CutTask_PowerOn. An integer cast to Info that matches
        /// no listed member reaches default and yields an empty string rather than an exception.
        /// </summary>
        public static string GetMsg(Info info)
        {
            // A new Info member needs a matching case here. Without one it falls to default, and
            // the caller gets empty text with no error.
            switch (info)
            {
                // The cases from here down to the area-check codes cover cutting-task steps that
                // wait for the operator or for a machine signal. Most return a member named Info_
                // followed by the enum member's name.
                case Info.CutTask_ChooseFileFirst:// 等待选择文件：请先打开一个裁剪数据文件
                    return Info_CutTask_ChooseFileFirst;
                case Info.CutTask_ConfirmCutLocus:// 等待确认轨迹是否正确
                    return Info_CutTask_ConfirmCutLocus;
                case Info.CutTask_OpenVaccum:// 等待打开真空：请打开真空
                    return Info_CutTask_OpenVaccum;
                case Info.CutTask_ConfirmAngularCorrection:// 等待确认是否执行角度修正
                    return Info_CutTask_ConfirmAngularCorrection;
                case Info.CutTask_WaitAreaCheck:// 等待区域检查完成
                    return Info_CutTask_WaitAreaCheck;
                case Info.CutTask_MoveAxis:// 等待选择是否移动轴
                    return Info_CutTask_MoveAxis;
                case Info.CutTask_ConfirmCutOrg:// 等待确认打刀原点
                    return Info_CutTask_ConfirmCutOrg;
                case Info.CutTask_ConfirmSecPos:// 等待定位第二个原点
                    return Info_CutTask_ConfirmSecPos;
                case Info.CutTask_WaitMoveToSecPos:// 等待移动到第二个原动画执行完成
                    return Info_CutTask_WaitMoveToSecPos;
                case Info.CutTask_CutCloth_WaitLoad:// 等待切床：等待工位装载
                    return Info_CutTask_CutCloth_WaitLoad;
                case Info.CutTask_AdjustPlaten:// 等待切床：请调整砧板
                    return Info_CutTask_AdjustPlaten;
                case Info.CutTask_PressStartBtn:// 等待切床：请按开始按钮
                    return Info_CutTask_PressStartBtn;
                case Info.CutTask_Home:// 等待切床：回HOME
                    return Info_CutTask_Home;
                case Info.CutTask_PowerOn:// 等待切床：上电
                    return Info_CutTask_PowerOn;
                case Info.CutTask_ConfirmAreaCheck:// 等待切床：区域检查
                    return Info_CutTask_ConfirmAreaCheck;
                // Here the returned member name does not mirror the enum name:
                // Info.CutTask_Warn_OutOfRangeY returns Info_CutTask_OutOfRangeY without "Warn",
                // and the X case below does the same. When renaming, follow the returned member,
                // not the enum name.
                case Info.CutTask_Warn_OutOfRangeY://切床任务状态 y超过限制报错
                    return Info_CutTask_OutOfRangeY;
                case Info.CutTask_Warn_OutOfRangeX://切床任务状态 x超过限制报错
                    return Info_CutTask_OutOfRangeX;
                case Info.CutTask_TooWideY://切床任务状态 y超过限制报错
                    return Info_CutTask_TooWideY;
                case Info.CutTask_ContinueCut:// 切床任务状态 是否要继续切
                    return Info_CutTask_ContinueCut;
                case Info.CutTask_ContinueCut_NeedPunchNextBed://切床任务状态 是否要打点
                    return Info_CutTask_ContinueCut_NeedPunchNextBed;
                // The bed-change codes split the change into before, during, after and pause, and
                // each returns its own member.
                case Info.CutTask_ChangeBedBef:// 切床任务状态：换床之前
                    return Info_CutTask_ChangeBedBef;
                case Info.CutTask_ChangeBedAft:// 切床任务状态：换床之后
                    return Info_CutTask_ChangeBedAft;
                case Info.CutTask_ChangeBedding:// 切床任务状态换床
                    return Info_CutTask_ChangeBedding;
                case Info.CutTask_ChangeBed_Pause:// 切床任务状态 换床暂停
                    return Info_CutTask_ChangeBed_Pause;
                case Info.CutTask_Puse:// 切床任务状态 暂停
                    return Info_CutTask_Puse;
                // Several codes below end in WaitDI or WaitDone. This method only returns their
                // text; it does not itself wait on any signal.
                case Info.CutTask_WaitVacuumMoveNomal:// 切床状态： 等待[底部移动门正常]信号, 异常则报警 
                    return Info_CutTask_WaitVacuumMoveNomal;
                case Info.CutTask_Warn_MoveToSecPosIsTooNear: //切床任务状态： 当前位置和第二原点距离小于1mm
                    return Info_CutTask_Warn_MoveToSecPosIsTooNear;
                case Info.CutTask_Warn_NeedChangeKnife: //切床任务状态： 刀卡住，更换刀片后继续
                    return Info_CutTask_Warn_NeedChangeKnife;
                case Info.CutTask_AdjusttingPlaten: //切床任务状态： 正在调整砧板
                    return Info_CutTask_AdjusttingPlaten;
                case Info.CutTask_WaitVacuumMoveNomal_AftChangeBed_WaitDI: //切床任务状态: 换床之后，等待配置一中的 DI有消息
                    return Info_CutTask_WaitVacuumMoveNomal_AftChangeBed_WaitDI;
                // The third-origin codes pair a confirm step with a wait step, in the same way as
                // the second-origin codes above.
                case Info.CutTask_ConfirmThirdPos://切床任务状态：点击‘是’之后定位到第3原点
                    return Info_CutTask_ConfirmThirdPos;
                case Info.CutTask_WaitMoveToThirdPos: //切床任务状态：等待切床到第3原点
                    return Info_CutTask_WaitMoveToThirdPos;
                case Info.CutTask_WaitMoveBackToOrgPos: //切床任务状态：等待切床回到原点位置
                    return Info_CutTask_WaitMoveBackToOrgPos;
                case Info.CutTask_IsMovedCloth_WaitBtn: //切床任务状态：换床之后开始按钮灯闪烁，等移床之后再按
                    return Info_CutTask_IsMovedCloth_WaitBtn;
                // The load step and the wait-until-done step of origin marking are separate codes
                // and return separate members, so the two steps can carry different text.
                case Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load: //标记原点: 等待打刀原点定位到标记点后按下开始
                    return Info_CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                case Info.CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone: //标记原点: 等待打刀原点定位到标记点: 不断到标记相机位置取相机拍摄的图像，自动识别
                    return Info_CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone;
                case Info.CutTask_WaitVacuumMoveNomal_AfterChangeLevel://切床状态：等待移动门正常后，换层压板落下再继续
                    return Info_CutTask_WaitVacuumMoveNomal_AfterChangeLevel;
                case Info.CutTask_ChecksPikesPos_Confirm_WaitDI: //切床任务状态：进入检测下刀点动画的等待DI
                    return Info_CutTask_ChecksPikesPos_Confirm_WaitDI;
                case Info.CutTask_ChecksPikesPos_OutLimit_Confirm_WaitDI: //切床任务状态：检测下刀点超出范围 等待点击然后进入移动砧板的动画
                    return Info_CutTask_ChecksPikesPos_OutLimit_Confirm_WaitDI;
                // From here to the plastic-cutting codes the cases carry no inline note. The text
                // for each code lives only in the member it returns.
                case Info.CutTask_ChecksPikesPos_Confirm_WaitDone:
                    return Info_CutTask_ChecksPikesPos_Confirm_WaitDone;
                case Info.CutTask_ChangeBed_Bef_WaitVaccumStop:
                    return Info_CutTask_ChangeBed_Bef_WaitVaccumStop;
                case Info.CutTask_ConnotCut_IsNonLocus:
                    return Info_CutTask_ConnotCut_IsNonLocus;
                case Info.CutTask_ChangeBed_Bef_WaitVaccumChange:
                    return Info_CutTask_ChangeBed_Bef_WaitVaccumChange;
                // The BZBC codes map one to one onto members with the same suffix.
                // CanNotChooseZeroLocus and CanNotChooseAllLocus are distinct codes with distinct
                // strings.
                case Info.CutTask_BZBC_SetCuttedLocus:
                    return Info_CutTask_BZBC_SetCuttedLocus;
                case Info.CutTask_BZBC_SetMoNiPoint:
                    return Info_CutTask_BZBC_SetMoNiPoint;
                case Info.CutTask_BZBC_MoveToDingWeiDian_Load:
                    return Info_CutTask_BZBC_MoveToDingWeiDian_Load;
                case Info.CutTask_BZBC_MoveToDingWeiDian_WaitDone:
                    return Info_CutTask_BZBC_MoveToDingWeiDian_WaitDone;
                case Info.CutTask_BZBC_AdjustDingWeiDian:
                    return Info_CutTask_BZBC_AdjustDingWeiDian;
                case Info.CutTask_BZBC_NoThisLocus:
                    return Info_CutTask_BZBC_NoThisLocus;
                case Info.CutTask_BZBC_CanNotChooseZeroLocus:
                    return Info_CutTask_BZBC_CanNotChooseZeroLocus;
                case Info.CutTask_BZBC_CanNotChooseAllLocus:
                    return Info_CutTask_BZBC_CanNotChooseAllLocus;
                case Info.CutTask_BZBC_AdjustDingWeiDian_Again:
                    return Info_CutTask_BZBC_AdjustDingWeiDian_Again;
                // The CutPlasticTask codes form their own group, whose members use the
                // Info_CutPlasticTask_ prefix. They are kept apart from the CutTask strings above.
                case Info.CutPlasticTask_WaitMoveToStartPos_WaitMDone:
                    return Info_CutPlasticTask_WaitMoveToStartPos_WaitMDone;
                case Info.CutPlasticTask_ConfirmMoveToStartPos_WaitDI:
                    return Info_CutPlasticTask_ConfirmMoveToStartPos_WaitDI;
                case Info.CutPlasticTask_HomeStart_WaitDI:
                    return Info_CutPlasticTask_HomeStart_WaitDI;
                case Info.CutPlasticTask_Homing_WaitMDone:
                    return Info_CutPlasticTask_Homing_WaitMDone;
                case Info.CutPlasticTask_OpenVaccum_WaitDI:
                    return Info_CutPlasticTask_OpenVaccum_WaitDI;
                case Info.CutPlasticTask_PowerOn_WaitDI:
                    return Info_CutPlasticTask_PowerOn_WaitDI;
                case Info.CutPlasticTask_Cutting:
                    return Info_CutPlasticTask_Cutting;
                // These four area-check codes use a Msg_ prefix inside Info and return
                // Info_Msg_AreaCheck_ members. The InfoWarn codes resolved by GetMsgWarn also
                // return Info_Msg_ members, so both groups draw on the same member names in this
                // class and cannot repeat one another.
                case Info.Msg_AreaCheck_XN:
                    return Info_Msg_AreaCheck_XN;
                case Info.Msg_AreaCheck_XP:
                    return Info_Msg_AreaCheck_XP;
                case Info.Msg_AreaCheck_YN:
                    return Info_Msg_AreaCheck_YN;
                case Info.Msg_AreaCheck_YP:
                    return Info_Msg_AreaCheck_YP;
                // The MTask codes belong to a measuring task rather than to the cut task, yet they
                // are resolved by the same switch.
                case Info.MTask_MeasureSize_EndPos:
                    return Info_MTask_MeasureSize_EndPos; //移动到结束点或者Y轴报警限制点的撑袋底部，然后按开始键
                case Info.MTask_MeasureSize_StartPos: //将（开始点）的撑袋底部定位在浅灰色原点红星的位置 ，然后按开始键
                    return Info_MTask_MeasureSize_StartPos;
                // These are the axis limit alarms for X and Y in both directions, plus EMG.
                // InfoWarn has its own XPEL, YPEL, XNEL and YNEL codes, which GetMsgWarn resolves
                // to different Info_Msg_Axis_ members. Which method a caller uses therefore
                // decides which of the two strings appears.
                case Info.Alarm_Axis_XPEL:
                    return Info_Alarm_Axis_XPEL;
                case Info.Alarm_Axis_YPEL:
                    return Info_Alarm_Axis_YPEL;
                case Info.Alarm_Axis_XNEL:
                    return Info_Alarm_Axis_XNEL;
                case Info.Alarm_Axis_YNEL:
                    return Info_Alarm_Axis_YNEL;
                case Info.Alarm_Axis_EMG:
                    return Info_Alarm_Axis_EMG;
                // Each Alarm_DI_ code returns the member of the same name with Info_ in front. The
                // mapping is mechanical, so a new input fault can be added by copying one
                // case-and-return pair.
                case Info.Alarm_DI_TidyFault:
                    return Info_Alarm_DI_TidyFault;
                case Info.Alarm_DI_PreventImpact:
                    return Info_Alarm_DI_PreventImpact;
                case Info.Alarm_DI_PreventImpact2:
                    return Info_Alarm_DI_PreventImpact2;
                case Info.Alarm_DI_DIFaultOfCoolKnife:
                    return Info_Alarm_DI_DIFaultOfCoolKnife;
                case Info.Alarm_DI_CBeltFault:
                    return Info_Alarm_DI_CBeltFault;
                case Info.Alarm_DI_GrandingWheelFault:
                    return Info_Alarm_DI_GrandingWheelFault;
                case Info.Alarm_DI_PunchMotorFault:
                    return Info_Alarm_DI_PunchMotorFault;
                case Info.Alarm_DI_VeccumStopFault:
                    return Info_Alarm_DI_VeccumStopFault;
                case Info.Alarm_DI_AirPressFault:
                    return Info_Alarm_DI_AirPressFault;
                // The hardware, generic and feedback alarms are listed per axis in the order X, Y,
                // Z, U, four codes per kind.
                case Info.Alarm_Axis_XHardWareAlarm:
                    return Info_Alarm_Axis_XHardWareAlarm;
                case Info.Alarm_Axis_YHardWareAlarm:
                    return Info_Alarm_Axis_YHardWareAlarm;
                case Info.Alarm_Axis_ZHardWareAlarm:
                    return Info_Alarm_Axis_ZHardWareAlarm;
                case Info.Alarm_Axis_UHardWareAlarm:
                    return Info_Alarm_Axis_UHardWareAlarm;
                // GCodeSysAlarm is the only code in this stretch with no axis letter. It sits
                // between the hardware set and the generic set.
                case Info.Alarm_Axis_GCodeSysAlarm:
                    return Info_Alarm_Axis_GCodeSysAlarm;
                case Info.Alarm_Axis_XAlarm:
                    return Info_Alarm_Axis_XAlarm;
                case Info.Alarm_Axis_YAlarm:
                    return Info_Alarm_Axis_YAlarm;
                case Info.Alarm_Axis_ZAlarm:
                    return Info_Alarm_Axis_ZAlarm;
                case Info.Alarm_Axis_UAlarm:
                    return Info_Alarm_Axis_UAlarm;
                case Info.Alarm_Axis_XFeedBackLoseTooMuch:
                    return Info_Alarm_Axis_XFeedBackLoseTooMuch;
                case Info.Alarm_Axis_YFeedBackLoseTooMuch:
                    return Info_Alarm_Axis_YFeedBackLoseTooMuch;
                case Info.Alarm_Axis_ZFeedBackLoseTooMuch:
                    return Info_Alarm_Axis_ZFeedBackLoseTooMuch;
                case Info.Alarm_Axis_UFeedBackLoseTooMuch:
                    return Info_Alarm_Axis_UFeedBackLoseTooMuch;
                case Info.Alarm_DI_PowerOff:
                    return Info_Alarm_DI_PowerOff;
                case Info.Alarm_Gcode_Error:
                    return Info_Alarm_Gcode_Error;
                // Knife and punch input faults each come in threes: a general code plus UP and
                // DOWN variants, each with its own string.
                case Info.Alarm_DI_DIFaultOfKnife:
                    return Info_Alarm_DI_DIFaultOfKnife;
                case Info.Alarm_DI_DIFaultOfKnife_UP:
                    return Info_Alarm_DI_DIFaultOfKnife_UP;
                case Info.Alarm_DI_DIFaultOfKnife_DOWN:
                    return Info_Alarm_DI_DIFaultOfKnife_DOWN;
                case Info.Alarm_DI_DIFaultOfPubch:
                    return Info_Alarm_DI_DIFaultOfPubch;
                case Info.Alarm_DI_DIFaultOfPubch_UP:
                    return Info_Alarm_DI_DIFaultOfPubch_UP;
                case Info.Alarm_DI_DIFaultOfPubch_DOWN:
                    return Info_Alarm_DI_DIFaultOfPubch_DOWN;
                case Info.Alarm_DI_DIFaultOfCbelt:
                    return Info_Alarm_DI_DIFaultOfCbelt;
                case Info.Alarm_DI_DIFaultOfGrand:
                    return Info_Alarm_DI_DIFaultOfGrand;
                // The two vacuum-move codes only return text. The notes after the returns describe
                // a signal condition that is not checked in this method.
                case Info.Alarm_DI_WaitVacuumMoveNomal:
                    return Info_Alarm_DI_WaitVacuumMoveNomal; //报错：[1]号输出端 需要接收到信号等于[1]: 也即4号端：【底部移动门正常】
                case Info.Alarm_DI_VacuumMoveNomalWhenCut:
                    return Info_Alarm_DI_VacuumMoveNomalWhenCut; //切床状态：需要接收到信号：底部移动门正常
                // The motion board codes cover CanNotGetAvailableDevice, DeviceCountDonotmatch,
                // DeviceMoldDonotmatch and DeviceOpenFailed. The per-axis open-failure codes that
                // follow are separate codes with separate strings.
                case Info.Alarm_MotionBoard_CanNotGetAvailableDevice: //报错： 没有足运动控制器，请检查连接
                    return Info_Alarm_MotionBoard_CanNotGetAvailableDevice;
                case Info.Alarm_MotionBoard_DeviceCountDonotmatch:
                    return Info_Alarm_MotionBoard_DeviceCountDonotmatch;
                case Info.Alarm_MotionBoard_DeviceMoldDonotmatch:
                    return Info_Alarm_MotionBoard_DeviceMoldDonotmatch;
                case Info.Alarm_MotionBoard_DeviceOpenFailed:
                    return Info_Alarm_MotionBoard_DeviceOpenFailed;
                case Info.Alarm_Axis_XOpenFailed: //报错：X轴 驱动器打开失败
                    return Info_Alarm_Axis_XOpenFailed;
                case Info.Alarm_Axis_YOpenFailed: //报错：Y轴 驱动器打开失败
                    return Info_Alarm_Axis_YOpenFailed;
                case Info.Alarm_Axis_ZOpenFailed: //报错：Z轴 驱动器打开失败
                    return Info_Alarm_Axis_ZOpenFailed;
                case Info.Alarm_Axis_UOpenFailed://报错：U轴 驱动器打开失败
                    return Info_Alarm_Axis_UOpenFailed;
                // Device-open failures for the I/O devices are listed per device, followed by file
                // I/O errors and failures to read inputs or set outputs. Each has its own member.
                case Info.Alarm_PCI1758_DeviceOpenFailed:
                    return Info_Alarm_PCI1758_DeviceOpenFailed;
                case Info.Alarm_XIO_DeviceOpenFailed:
                    return Info_Alarm_XIO_DeviceOpenFailed;
                case Info.Alarm_YIO_DeviceOpenFailed:
                    return Info_Alarm_YIO_DeviceOpenFailed;
                case Info.Alarm_ZIO_DeviceOpenFailed:
                    return Info_Alarm_ZIO_DeviceOpenFailed;
                case Info.Alarm_UIO_DeviceOpenFailed:
                    return Info_Alarm_UIO_DeviceOpenFailed;
                case Info.Alarm_FileIOError:
                    return Info_Alarm_FileIOError;
                case Info.Alarm_PCI1758_GetDIFiled:
                    return Info_Alarm_PCI1758_GetDIFiled;
                case Info.Alarm_PCI1758_SetDOFiled:
                    return Info_Alarm_PCI1758_SetDOFiled;
                // Reset and load-config failures exist for both the motion board and the I/O
                // board. They are separate codes with separate strings.
                case Info.Alarm_MotionBoard_ResetFailed:
                    return Info_Alarm_MotionBoard_ResetFailed;
                case Info.Alarm_MotionBoard_LoadConfigFailed:
                    return Info_Alarm_MotionBoard_LoadConfigFailed;
                // The Alarm_API_ codes have upper-case names, and their members keep the same
                // spelling after the Info_ prefix.
                case Info.Alarm_API_INSTRUCTIONS_IS_WRONG:
                    return Info_Alarm_API_INSTRUCTIONS_IS_WRONG;
                case Info.Alarm_API_LICENSE_NOT_SUPPORT:
                    return Info_Alarm_API_LICENSE_NOT_SUPPORT;
                case Info.Alarm_API_PARA_OF_INSTRUCTIONS_IS_WRONG:
                    return Info_Alarm_API_PARA_OF_INSTRUCTIONS_IS_WRONG;
                case Info.Alarm_API_COMMUNICATION_FAILED:
                    return Info_Alarm_API_COMMUNICATION_FAILED;
                case Info.Alarm_API_BOARD_OPEN_FAILED:
                    return Info_Alarm_API_BOARD_OPEN_FAILED;
                case Info.Alarm_API_BOARD_NO_RESPONSE:
                    return Info_Alarm_API_BOARD_NO_RESPONSE;
                case Info.Alarm_IOBoard_OpenFailed:
                    return Info_Alarm_IOBoard_OpenFailed;
                case Info.Alarm_IOBoard_ResetFailed:
                    return Info_Alarm_IOBoard_ResetFailed;
                case Info.Alarm_IOBoard_LoadConfigFailed:
                    return Info_Alarm_IOBoard_LoadConfigFailed;
                // From here the codes name internal checks made by the G-code runner. The inline
                // notes record the condition each code stands for; the text returned is the
                // member's value, not that note.
                case Info.GLineCountIsZero://"gLine.count == 0"
                    return Info_GLineCountIsZero;
                case Info.StateIsError:// CS_StateError
                    return Info_StateIsError;
                case Info.StateIsRunning:// CS_StateRunning
                    return Info_StateIsRunning;
                case Info.GLineIsIlegal:// GLine.id 与 _gLines.Count 不一致：错误
                    return Info_GLineIsIlegal;
                // The g0 codes come in two sets of four, one with _Sharpen_ in the name and one
                // without. Each set covers a null axis, a G-line already running, a failed MoveAbs
                // and an axis in an error state.
                case Info.g0_Sharpen_AxisIsNull:// g0: axis == null
                    return Info_g0_Sharpen_AxisIsNull;
                case Info.g0_Sharpen_isGLineRunning:// g0: _isGLineRunning
                    return Info_g0_Sharpen_isGLineRunning;
                case Info.g0_Sharpen_axisMoveAbsFailed:// g0: axis.MoveAbs
                    return Info_g0_Sharpen_axisMoveAbsFailed;
                case Info.g0_Sharpen_axisStateError:// state is StateError
                    return Info_g0_Sharpen_axisStateError;
                case Info.g0_AxisIsNull:// g0: axis == null
                    return Info_g0_AxisIsNull;
                case Info.g0_isGLineRunning://g0: _isGLineRunning
                    return Info_g0_isGLineRunning;
                case Info.g0_axisMoveAbsFailed:// g0: axis.MoveAbs
                    return Info_g0_axisMoveAbsFailed;
                case Info.g0_axisStateError:// g0: axis.GetState()
                    return Info_g0_axisStateError;
                // The five analyzeGLine codes each get a distinct string, so the message can tell
                // an empty input apart from each argument-count error.
                case Info.analyzeGLine_codeStrLength_IsZero://analyzeGLine: codeStr.Length == 0
                    return Info_analyzeGLine_codeStrLength_IsZero;
                case Info.analyzeGLine_codeLength_IsZero://analyzeGLine: _currCodes.Length == 0
                    return Info_analyzeGLine_codeLength_IsZero;
                case Info.analyzeGLine_M_codeLength_IsError://analyzeGLine: _GcodeMDelay.code M 的参数个数不是1个
                    return Info_analyzeGLine_M_codeLength_IsError;
                case Info.analyzeGLine_DELAY_codeLength_IsError://analyzeGLine: _GcodeMDelay.code DELAY 的参数个数不是1个
                    return Info_analyzeGLine_DELAY_codeLength_IsError;
                case Info.analyzeGLine_WDI_codeLength_IsError://analyzeGLine: _GcodeMDelay.code WDI 的DI指令，参数个数不是3个
                    return Info_analyzeGLine_WDI_codeLength_IsError;
                // The G1 null-axis codes and the AddAxis codes each run over eight axes (X, Y, Z,
                // A, B, C, D, E) in the same order. Adding an axis means adding a case to both
                // runs.
                case Info.runGLine_G1_AxisXIsNull://runGLine: G1轴 X 的 axis == null
                    return Info_runGLine_G1_AxisXIsNull;
                case Info.runGLine_G1_AxisYIsNull://runGLine: G1轴 Y 的 axis == null
                    return Info_runGLine_G1_AxisYIsNull;
                case Info.runGLine_G1_AxisZIsNull://runGLine: G1轴 Z 的 axis == null
                    return Info_runGLine_G1_AxisZIsNull;
                case Info.runGLine_G1_AxisAIsNull://runGLine: G1轴 A 的 axis == null
                    return Info_runGLine_G1_AxisAIsNull;
                case Info.runGLine_G1_AxisBIsNull://runGLine: G1轴 B 的 axis == null
                    return Info_runGLine_G1_AxisBIsNull;
                case Info.runGLine_G1_AxisCIsNull://runGLine: G1轴 C 的 axis == null
                    return Info_runGLine_G1_AxisCIsNull;
                case Info.runGLine_G1_AxisDIsNull://runGLine: G1轴 D 的 axis == null
                    return Info_runGLine_G1_AxisDIsNull;
                case Info.runGLine_G1_AxisEIsNull://runGLine: G1轴 E 的 axis == null
                    return Info_runGLine_G1_AxisEIsNull;
                // All eight AddAxis cases carry the same note, so the enum name is the only thing
                // that tells which axis failed.
                case Info.runGLine_G1_AddAxisXFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisXFailed;
                case Info.runGLine_G1_AddAxisYFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisYFailed;
                case Info.runGLine_G1_AddAxisZFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisZFailed;
                case Info.runGLine_G1_AddAxisAFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisAFailed;
                case Info.runGLine_G1_AddAxisBFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisBFailed;
                case Info.runGLine_G1_AddAxisCFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisCFailed;
                case Info.runGLine_G1_AddAxisDFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisDFailed;
                case Info.runGLine_G1_AddAxisEFailed://runGLine: G1轴 _g1Group.AddAxis(axis) 返回 false
                    return Info_runGLine_G1_AddAxisEFailed;
                case Info.runGLine_G0_AxisStateIsError://runGLine: g0 时 _gLines[i][k].axis.GetState() == StateError
                    return Info_runGLine_G0_AxisStateIsError;
                // The three CUT codes cover only X, Y and Z, unlike the eight-axis G1 runs above.
                case Info.runGLine_CUT_AddAxisXFailed://runGLine: Cut轴 X 的 axis == null
                    return Info_runGLine_CUT_AddAxisXFailed;
                case Info.runGLine_CUT_AddAxisYFailed://runGLine: Cut轴 Y 的 axis == null
                    return Info_runGLine_CUT_AddAxisYFailed;
                case Info.runGLine_CUT_AddAxisZFailed://runGLine: Cut轴 Z 的 axis == null
                    return Info_runGLine_CUT_AddAxisZFailed;
                // Each of these four motion-call failures has its own string, so the text can show
                // which call failed.
                case Info.runGLine_G1_MoveLinearAbsFailed://runGLine: G1 时  _g1Group.MoveLinearAbs(_countG1, 1, 1, 2000, 100, 100) != 1
                    return Info_runGLine_G1_MoveLinearAbsFailed;
                case Info.runGLine_CUT_MovePathFailed://runGLine: cutMovePath != 1
                    return Info_runGLine_CUT_MovePathFailed;
                case Info.runGLine_CUT_AddEndPathFailed://runGLine: cutAddEndPath != 1
                    return Info_runGLine_CUT_AddEndPathFailed;
                case Info.runGLine_CUT_AddPathFailed://runGLine: cutAddPath != 1
                    return Info_runGLine_CUT_AddPathFailed;
                // The HOMETaskStart codes run X, then Y, then Z, each with NP, NN, PN and PP
                // variants, twelve cases in all.
                case Info.XHOMETaskStart__axisXMoveAbsFailed_NP:
                    return Info_XHOMETaskStart__axisXMoveAbsFailed_NP; //XHOMETaskStart:  axisX.MoveAbs(v_HOME_NP_Distance , ...
                case Info.XHOMETaskStart__axisXMoveAbsFailed_NN:
                    return Info_XHOMETaskStart__axisXMoveAbsFailed_NN; //XHOMETaskStart:  axisX.MoveAbs(v_HOME_NN_Distance , ...
                case Info.XHOMETaskStart__axisXMoveAbsFailed_PN:
                    return Info_XHOMETaskStart__axisXMoveAbsFailed_PN; //XHOMETaskStart:  axisX.MoveAbs(v_HOME_PN_Distance , ...
                case Info.XHOMETaskStart__axisXMoveAbsFailed_PP:
                    return Info_XHOMETaskStart__axisXMoveAbsFailed_PP; //XHOMETaskStart:  axisX.MoveAbs(v_HOME_PP_Distance , ...
                case Info.YHOMETaskStart__axisYMoveAbsFailed_NP:
                    return Info_YHOMETaskStart__axisYMoveAbsFailed_NP; //YHOMETaskStart:  axisX.MoveAbs(v_HOME_NP_Distance , ...
                case Info.YHOMETaskStart__axisYMoveAbsFailed_NN:
                    return Info_YHOMETaskStart__axisYMoveAbsFailed_NN; //YHOMETaskStart:  axisX.MoveAbs(v_HOME_NN_Distance , ...
                case Info.YHOMETaskStart__axisYMoveAbsFailed_PN:
                    return Info_YHOMETaskStart__axisYMoveAbsFailed_PN; //YHOMETaskStart:  axisX.MoveAbs(v_HOME_PN_Distance , ...
                case Info.YHOMETaskStart__axisYMoveAbsFailed_PP:
                    return Info_YHOMETaskStart__axisYMoveAbsFailed_PP; //YHOMETaskStart:  axisX.MoveAbs(v_HOME_PP_Distance , ...
                case Info.ZHOMETaskStart__axisZMoveAbsFailed_NP:
                    return Info_ZHOMETaskStart__axisZMoveAbsFailed_NP; //ZHOMETaskStart:  axisX.MoveAbs(v_HOME_NP_Distance , ...
                case Info.ZHOMETaskStart__axisZMoveAbsFailed_NN:
                    return Info_ZHOMETaskStart__axisZMoveAbsFailed_NN; //ZHOMETaskStart:  axisX.MoveAbs(v_HOME_NN_Distance , ...
                case Info.ZHOMETaskStart__axisZMoveAbsFailed_PN:
                    return Info_ZHOMETaskStart__axisZMoveAbsFailed_PN; //ZHOMETaskStart:  axisX.MoveAbs(v_HOME_PN_Distance , ...
                case Info.ZHOMETaskStart__axisZMoveAbsFailed_PP:
                    return Info_ZHOMETaskStart__axisZMoveAbsFailed_PP; //ZHOMETaskStart:  axisX.MoveAbs(v_HOME_PP_Distance , ...
                // The HOMETask codes are numbered 1 to 6 for each of X, Y and Z, eighteen cases in
                // all. Only the number tells the six cases of one axis apart.
                case Info.XHOMETask_axisXMoveAbsFailed_1: //XHOMETask:  axisX.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                    return Info_XHOMETask_axisXMoveAbsFailed_1;
                case Info.XHOMETask_axisXMoveAbsFailed_2: //XHOMETask:  axisX.MoveAbs(5, 1, 4000, 200, 200) 返回 1: 执行失败
                    return Info_XHOMETask_axisXMoveAbsFailed_2;
                case Info.XHOMETask_axisXMoveAbsFailed_3:
                    return Info_XHOMETask_axisXMoveAbsFailed_3; //XHOMETask:  axisX.MoveAbs(v_HOME_.. 返回 1: 执行失败
                case Info.XHOMETask_axisXMoveAbsFailed_4:
                    return Info_XHOMETask_axisXMoveAbsFailed_4; //XHOMETask:  axisX.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.XHOMETask_axisXMoveAbsFailed_5:
                    return Info_XHOMETask_axisXMoveAbsFailed_5; //XHOMETask:  axisX.MoveAbs(v_HOME_ .. 返回 1: 执行失败 || ErrorCode != ErrorNone
                case Info.XHOMETask_axisXMoveAbsFailed_6:
                    return Info_XHOMETask_axisXMoveAbsFailed_6; //XHOMETask:  axisX.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.YHOMETask_axisYMoveAbsFailed_1:
                    return Info_YHOMETask_axisYMoveAbsFailed_1; //YHOMETask:  axisY.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.YHOMETask_axisYMoveAbsFailed_2:
                    return Info_YHOMETask_axisYMoveAbsFailed_2; //YHOMETask:  axisY.MoveAbs(5, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.YHOMETask_axisYMoveAbsFailed_3:
                    return Info_YHOMETask_axisYMoveAbsFailed_3; //YHOMETask:  axisY.MoveAbs(v_HOME_ .. 返回 1: 执行失败
                case Info.YHOMETask_axisYMoveAbsFailed_4:
                    return Info_YHOMETask_axisYMoveAbsFailed_4; //YHOMETask:  axisY.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.YHOMETask_axisYMoveAbsFailed_5:
                    return Info_YHOMETask_axisYMoveAbsFailed_5; //YHOMETask:  axisY.MoveAbs(v_HOME_ .. 返回 1: 执行失败 || ErrorCode != ErrorNone
                case Info.YHOMETask_axisYMoveAbsFailed_6:
                    return Info_YHOMETask_axisYMoveAbsFailed_6; //YHOMETask:  axisY.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.ZHOMETask_axisZMoveAbsFailed_1:
                    return Info_ZHOMETask_axisZMoveAbsFailed_1; //ZHOMETask:  axisZ.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.ZHOMETask_axisZMoveAbsFailed_2:
                    return Info_ZHOMETask_axisZMoveAbsFailed_2; //ZHOMETask:  axisZ.MoveAbs(5, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.ZHOMETask_axisZMoveAbsFailed_3:
                    return Info_ZHOMETask_axisZMoveAbsFailed_3; //ZHOMETask:  axisZ.MoveAbs(v_HOME_ .. 返回 1: 执行失败
                case Info.ZHOMETask_axisZMoveAbsFailed_4:
                    return Info_ZHOMETask_axisZMoveAbsFailed_4; //ZHOMETask:  axisZ.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                case Info.ZHOMETask_axisZMoveAbsFailed_5:
                    return Info_ZHOMETask_axisZMoveAbsFailed_5; //ZHOMETask:  axisZ.MoveAbs(v_HOME_ .. 返回 1: 执行失败 || ErrorCode != ErrorNone
                case Info.ZHOMETask_axisZMoveAbsFailed_6:
                    return Info_ZHOMETask_axisZMoveAbsFailed_6; //ZHOMETask:  axisZ.MoveAbs(0, 1, 4000, 200, 200) 返回 1: 执行失败
                // The analyzePath codes start with two empty-input checks, followed by a group
                // state error and then one error-state code per axis.
                case Info.analyzePath_strLengthIsZero: //analyzePath: str.Length == 0
                    return Info_analyzePath_strLengthIsZero;
                case Info.analyzePath_curcodeLengthIsZero: //analyzePath: _curcode.Length == 0
                    return Info_analyzePath_curcodeLengthIsZero;
                case Info.curGroupStateIsError://analyzePath: curGroup.GetState() == StateError
                    return Info_curGroupStateIsError;
                // The per-axis state codes cover the same eight axes as the G1 runs. Their names
                // carry no analyzePath prefix, and neither do the members they return.
                case Info.axisXStateIsError://analyzePath: _curAnypath.axisX.GetState() == StateError(-1)
                    return Info_axisXStateIsError;
                case Info.axisYStateIsError://analyzePath: _curAnypath.axisY.GetState() == StateError(-1)
                    return Info_axisYStateIsError;
                case Info.axisZStateIsError://analyzePath: _curAnypath.axisZ.GetState() == StateError(-1)
                    return Info_axisZStateIsError;
                case Info.axisAStateIsError://analyzePath: _curAnypath.axisA.GetState() == StateError(-1)
                    return Info_axisAStateIsError;
                case Info.axisBStateIsError://analyzePath: _curAnypath.axisB.GetState() == StateError(-1)
                    return Info_axisBStateIsError;
                case Info.axisCStateIsError://analyzePath: _curAnypath.axisC.GetState() == StateError(-1)
                    return Info_axisCStateIsError;
                case Info.axisDStateIsError://analyzePath: _curAnypath.axisD.GetState() == StateError(-1)
                    return Info_axisDStateIsError;
                case Info.axisEStateIsError://analyzePath: _curAnypath.axisE.GetState() == StateError(-1)
                    return Info_axisEStateIsError;
                // waitReadyToRun, axisNumIsWrong and waitMotionDone_axisFollowTooSlow each return
                // their own string, so a wait that never ends, a bad axis count and a lagging axis
                // show different text.
                case Info.waitReadyToRun://analyzePath: g2: 等待防干涉信号 
                    return Info_waitReadyToRun;
                case Info.axisNumIsWrong://analyzePath: axisNum 不正确(0或者大于9)
                    return Info_axisNumIsWrong;
                case Info.waitMotionDone_axisFollowTooSlow://waitMotionDone: 轴跟随落后太多或运动出错
                    return Info_waitMotionDone_axisFollowTooSlow;
                case Info.Alarm_DataError: //报错： 数据错误
                    return Info_Alarm_DataError;
                // These three cases return members that add Alarm_ after the Info_ prefix even
                // though the enum name lacks it; for example, Info.CutSuspend returns
                // Info_Alarm_CutSuspend. A rename must match that spelling.
                case Info.CBeltStopPos_CheckFailed://运行中：皮带纠偏：定位断点全部完成后检测停止位置 -- 不在范围内报错
                    return Info_Alarm_CBeltStopPos_CheckFailed;
                case Info.CutSuspend://切床中断
                    return Info_Alarm_CutSuspend;
                case Info.WaitProduceGcodeFailed: //切床状态：等待生成Gcode 失败
                    return Info_Alarm_WaitProduceGcodeFailed;
                // Any Info value not listed above ends here. The result is an empty string, never
                // null, so callers can use it directly.
                default: //默认情况
                    return "";
            }
        }

        /// <summary>
        /// Does the same lookup as GetMsg but for InfoWarn codes: one returning case per listed
        /// value, and an empty string otherwise. For example, GetMsgWarn(InfoWarn.Msg_HomeFirst)
        /// returns the current value of Info_Msg_HomeFirst. It never calls GetMsg, so an InfoWarn
        /// code never falls back to an Info string.
        /// </summary>
        public static string GetMsgWarn(InfoWarn info)
        {
            // Every case here maps Msg_X to Info_Msg_X with the same suffix, so unlike GetMsg this
            // switch has no renamed targets.
            switch (info)
            {
                // The quoted text in the inline notes gives the sense of each code. What is
                // returned is the member's current value, not the quoted note.
                case InfoWarn.Msg_LoadGcodeFailed: //“打开G代码，请先关闭原来的G代码”
                    return Info_Msg_LoadGcodeFailed;
                case InfoWarn.Msg_RaiseKnifePunch: //“请抬高打刀和打点装置”
                    return Info_Msg_RaiseKnifePunch;
                case InfoWarn.Msg_HomeFirst: //“请先进行回机械原点”
                    return Info_Msg_HomeFirst;
                case InfoWarn.Msg_CBeltHomeFirst: //“请先使皮带回零位”
                    return Info_Msg_CBeltHomeFirst;
                case InfoWarn.Msg_PowerOnFirst: //"请先上电"
                    return Info_Msg_PowerOnFirst;
                case InfoWarn.Msg_CannotDoCutPlastic: //"如果是切断膜/工艺膜，则电源已断开. 请先打开工作台控制器的总开关"
                    return Info_Msg_CannotDoCutPlastic;
                case InfoWarn.Msg_RemoveErrorFirst: //"请先消除轴报警"
                    return Info_Msg_RemoveErrorFirst;
                case InfoWarn.Msg_ReadMarkFailed: //"读取标记失败"
                    return Info_Msg_ReadMarkFailed;
                // The X and Y locus-length warnings are separate codes, so each can carry text
                // that names the axis over its limit.
                case InfoWarn.Msg_LocusisToLong_X: //“轨迹长度大于撑袋摆放区域X限制范围，VK20暂不做自动分切。请按照超出X限制的部分重新接数据，或联系管理员增加撑袋摆放X限制范围”
                    return Info_Msg_LocusisToLong_X;
                case InfoWarn.Msg_LocusisToLong_Y: //“轨迹长度大于撑袋摆放区域Y限制范围，VK20暂不做自动分切。请按照超出Y限制的部分重新接数据，或联系管理员增加撑袋摆放Y限制范围”
                    return Info_Msg_LocusisToLong_Y;
                case InfoWarn.Msg_StatusError: //"轴处于错误状态，请\"消除错误\""
                    return Info_Msg_StatusError;
                case InfoWarn.Msg_NeedRaiseKnife: //“请先抬高刀”
                    return Info_Msg_NeedRaiseKnife;
                case InfoWarn.Msg_NeedGrindingwheelBackPos: //“请先将磨刀轮回零位”
                    return Info_Msg_NeedGrindingwheelBackPos;
                case InfoWarn.Msg_NonLocusNeedCut: //“是否需要切非轨迹？”
                    return Info_Msg_NonLocusNeedCut;
                case InfoWarn.Msg_CanNotChangeBed_NeedChangePara: //“移床V1和移床V2限制速度过高，认为不切撑袋：开启切床前工站检测信号按钮，然后重新加载G代码”
                    return Info_Msg_CanNotChangeBed_NeedChangePara;
                // These limit codes share suffixes with the Alarm_Axis_ limit codes in GetMsg, but
                // they return Info_Msg_Axis_ members.
                case InfoWarn.Msg_Axis_XPEL: //"碰到X轴正限位"
                    return Info_Msg_Axis_XPEL;
                case InfoWarn.Msg_Axis_YPEL: //"碰到Y轴正限位"
                    return Info_Msg_Axis_YPEL;
                case InfoWarn.Msg_Axis_XNEL: //"碰到X轴反限位"
                    return Info_Msg_Axis_XNEL;
                case InfoWarn.Msg_Axis_YNEL: //"碰到Y轴反限位"
                    return Info_Msg_Axis_YNEL;
                // CannotChangeBed_NeedRereadFile, CannotChangeBed and the
                // CanNotChangeBed_NeedChangePara code above are distinct identifiers that differ
                // in letter case. A new case must match the exact spelling.
                case InfoWarn.Msg_CannotChangeBed_NeedRereadFile://“超出一幅床的限制范围: 未更改U轴静止时 砧板继续移动的速度和加速度，需要重新读取原文件”
                    return Info_Msg_CannotChangeBed_NeedRereadFile;
                case InfoWarn.Msg_CannotChangeBed: //“超出一幅床的限制范围：可能超出砧板板长的一半，或者VK20的限制范围，暂时不支持自动分床。请先在标记原点的时候多拍取一些裁剪区域”
                    return Info_Msg_CannotChangeBed;
                // An unlisted InfoWarn value gets an empty string, the same as in GetMsg.
                default:
                    return ""; //默认情况
            }
        }

        /// <summary>
        /// The only work shown for a new instance is making sure the shared inifile exists.
        /// </summary>
        public Language()
        {
            // The null check means creation happens once. The first instance builds the IniFile
            // from Path, and every later instance keeps that first object, even if Path has
            // changed since.
            if (inifile == null) inifile = new IniFile(Path);
        }
    }
}
