/*
 * Controls the vacuum level, runs test copies of file processing, checks whether a cut may start
 * and drives the cutting state machine through several of its steps. StartCut tries a chain of
 * readiness checks and reports only the first that fails, through Global.curInfo or
 * Global.curInfoWarn. When all checks pass it sets m_curTask to Cutting and m_curCutTask to None,
 * then calls CutTask with Yes. CutTask is the entry for each later feedback: it acts only while
 * m_curTask is Cutting and routes by m_curCutTask to one step handler. The handlers shown here do
 * their work on Yes and store the next m_curCutTask, and on No or EndCut return to Ready and call
 * initDo; some call CutTask again so the next step runs at once.
 */
using System;
using System.Windows.Forms;
using adtoCommon;
using AdToModbus;
namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// Static, so the level is shared by all instances. FactoryParaList.VaccumCtrlStyle picks
        /// the mode: in Communication mode the Modbus client is used, and in any other mode the
        /// level is a three-bit number on digital outputs.
        /// </summary>
        public static int VacuumPress
        {
            get
            {
                if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
                {
                    if (ModbusTcpClient_Vaccum != null)
                    {
                        // With isPressDI set, the reading is the ADC2 value cast to int. Without
                        // it, the reading is the frequency reported by the client. With no client
                        // the property reads 0.
                        if (MachineParaList.isPressDI)
                            return (int)HardWare.GetADC2();
                        else
                            return ModbusTcpClient_Vaccum.Vaccum_Get_Frequency;
                    }
                    else
                        return 0;
                }
                else
                {
                    // The three output bits form a level from 0 to 7, with the first bit worth 1,
                    // the second 2 and the third 4. For example, the first and third bits on give
                    // 5.
                    int tem = 0;
                    if (HardWareSet.DO_Vacuum_VacuumFirstBit.Value == true)
                    {
                        tem++;
                    }
                    if (HardWareSet.DO_Vacuum_VacuumSecBit.Value == true)
                    {
                        tem += 2;
                    }
                    if (HardWareSet.DO_Vacuum_VacuumThirdBit.Value == true)
                    {
                        tem += 4;
                    }
                    return tem;
                }
            }
            // The value -1 stops the vacuum in either mode. Other values go to the Modbus client
            // only in Communication mode with a client present. In every other case they go to the
            // output bits, including Communication mode with no client.
            set//-1代表关闭真空
            {
                if (value == -1)
                {
                    Vaccum_Stop();
                }
                else if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication && ModbusTcpClient_Vaccum != null)
                {
                    if (MachineParaList.isPressDI)//开始动态调整气压
                    {
                        // The target is stored in curSetPress before the comparison below uses it.
                        curSetPress = value;
                        // The frequency is rewritten only when it lags the target in the matching
                        // direction. With a target of 50 and ADC2 reading 40, it is raised to
                        // pressToFrequency(50) only if the set frequency is still below that. If
                        // ADC2 equals the target, or the set frequency is already past it, the
                        // frequency is left unchanged.
                        if ((HardWare.GetADC2() < curSetPress && ModbusTcpClient_Vaccum.Vaccum_Set_Frequency < pressToFrequency(value)) ||
                            (HardWare.GetADC2() > curSetPress && ModbusTcpClient_Vaccum.Vaccum_Set_Frequency > pressToFrequency(value)))
                            ModbusTcpClient_Vaccum.Set_BaudRate(pressToFrequency(value));
                        // Set_Start is called whether or not the frequency was rewritten.
                        ModbusTcpClient_Vaccum.Set_Start();
                    }
                    else
                    {
                        // Without the pressure input, value goes straight to Set_BaudRate. It is
                        // therefore taken in the same units that pressToFrequency returns in the
                        // other branch.
                        ModbusTcpClient_Vaccum.Set_BaudRate(value);
                        ModbusTcpClient_Vaccum.Set_Start();
                    }
                }
                else
                {
                    // Each case writes all three bits, so the outputs always match value in
                    // binary; case 6, for example, sets the second and third bits and clears the
                    // first. Values outside 0 to 7, other than -1, clear every bit, as 0 does.
                    switch (value)
                    {
                        case 0:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = false;
                            break;
                        case 1:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = false;
                            break;
                        case 2:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = false;
                            break;
                        case 3:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = false;
                            break;
                        case 4:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = true;
                            break;
                        case 5:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = true;
                            break;
                        case 6:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = false;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = true;
                            break;
                        case 7:
                            HardWareSet.DO_Vacuum_VacuumFirstBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumSecBit.Value = true;
                            HardWareSet.DO_Vacuum_VacuumThirdBit.Value = true;
                            break;
                        default:
                            {
                                HardWareSet.DO_Vacuum_VacuumFirstBit.Value = false;
                                HardWareSet.DO_Vacuum_VacuumSecBit.Value = false;
                                HardWareSet.DO_Vacuum_VacuumThirdBit.Value = false;
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// index is 1-based. Index 3, for example, replaces LocusList[2] of the test copy with the
        /// result of RemoveRepetLine and sets RemoveRepetLineTest_LocusIndex to 2. CurFileData is
        /// not passed to RemoveRepetLine; only the result of CopyFileData is.
        /// </summary>
        public void RemoveRepetLineTest(int index)
        {
            if (CurFileData == null) return;
            if (index < 1) return;
            // The copy is stored before the upper-bound check. An index past the end therefore
            // still replaces RemoveRepetLineTest_FileData with an unprocessed copy, while
            // RemoveRepetLineTest_LocusIndex keeps its previous value.
            RemoveRepetLineTest_FileData = CopyFileData(CurFileData);
            if (index > RemoveRepetLineTest_FileData.LocusList.Count) return;
            RemoveRepetLineTest_LocusIndex = index - 1;
            RemoveRepetLineTest_FileData.LocusList[index - 1] = GCodeProduce.RemoveRepetLine(RemoveRepetLineTest_FileData, RemoveRepetLineTest_FileData.LocusList[index - 1], index - 1);
        }
        /// <summary>
        /// Drops the test copies made by RemoveRepetLineTest and SplineTest.
        /// </summary>
        public void TestClose()
        {
            RemoveRepetLineTest_FileData = null;
            SplineTest_FileData = null;
        }
        /// <summary>
        /// Runs Spline and then GetCorner on the result of CopyFileData, in that order. Does
        /// nothing when no file is loaded.
        /// </summary>
        public void SplineTest()
        {
            if (CurFileData == null) return;
            SplineTest_FileData = CopyFileData(CurFileData);
            FileReader.Spline(SplineTest_FileData);
            FileReader.GetCorner(SplineTest_FileData);
        }
        /// <summary>
        /// True when the file height scaled by CurCutScaleY exceeds ThisMacCanCutPosMax_Y. For
        /// example, a height of 1800 at scale 1.2 needs 2160, which fails a limit of 2000. It reads
        /// CurFileData without a null check, so callers need a file loaded.
        /// </summary>
        public bool IsLengthOutOfMachineSize_YL//查看切割长度是否超出了机器能容纳的最大长度
        {
            get
            {
                if (MachineParaList.ThisMacCanCutPosMax_Y < CurFileData.B_Rect.Height_Y * CurCutScaleY)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same test along X, but here the width is compared without any scale. In both checks a
        /// size exactly equal to the limit passes.
        /// </summary>
        public bool IsWithOutOfMachineSize_XL//查看切割幅宽是否超出了机器能容纳的最大长度
        {
            get
            {
                if (MachineParaList.ThisMacCanCutPosMax_X < CurFileData.B_Rect.Width_X)
                {
                    return true;
                }
                return false;
            }
        }
        #region 操作

        #region 任务启动
        /// <summary>
        /// Checks run in a fixed order and only the first failure is reported. A cut starts only if
        /// every check passes and m_curTask is Ready or Space.
        /// </summary>
        public void StartCut()
        {
            // Repeated start requests during a running cut return here with no message.
            if (m_curTask == SysRunStatus.Cutting)
                return;
            // With no job queued, StartCut returns silently, before any message is set.
            if (JobList.Count > 0) {
                // A run at another scale left the beds split from its scaled copy: they are split
                // again from the job's own data, as on a job change.
                if (CurFileData != JobList[0].FileData) { CurFileData = JobList[0].FileData; ChangeBedDeal(); }
            } 
            else
                return;
			// This branch and the Error branch both put m_curTask back to Ready when Homestatus is
			// Init, and to Space otherwise. That lets a later StartCut pass the status test at the
			// end.
			if (CurFileData == null) {
				Global.curInfo = Info.CutTask_ChooseFileFirst;
				if (Homestatus == HomeStatusEnum.Init)
					m_curTask = SysRunStatus.Ready;
				else
					m_curTask = SysRunStatus.Space;
			} else if (Homestatus != HomeStatusEnum.Init) {
				// Any Homestatus other than Init blocks the start.
				Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
			}
            else if (Global.BZBC_IsEnable && (int)FactoryParaList.CBeltPosMode == 0 && HardWareSet.DI_CBelt_StopPos.Enable == true && HardWareSet.DI_CBelt_StopPos.Value == false)
            {
                // The belt check applies only when BZBC is enabled, CBeltPosMode is 0, and the
                // stop-position input is enabled but reads false.
                Global.curInfoWarn = InfoWarn.Msg_CBeltHomeFirst;
            }
            else if (HardWareSet.DI_PC_PowerON.Value == false || XSevOn != true || YSevOn != true || ZSevOn != true || USevOn != true)
            {
                // The PC power input must be on, and so must all four servos X, Y, Z and U.
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else if (m_curTask == SysRunStatus.CBeltSizeMoveing || m_curTask == SysRunStatus.CBeltHome || m_curTask == SysRunStatus.CutPlastic || m_curTask == SysRunStatus.Cutting || m_curTask == SysRunStatus.Homing )
            {
                Global.curInfoWarn = InfoWarn.Msg_CannotDoCutPlastic;
            }
            else if (m_curTask == SysRunStatus.Error)
            {
                // Unlike the busy states above, the Error state is cleared here, so the next start
                // request can proceed if nothing else fails.
                Global.curInfoWarn = InfoWarn.Msg_RemoveErrorFirst;
				if (Homestatus == HomeStatusEnum.Init)
					m_curTask = SysRunStatus.Ready;
				else
					m_curTask = SysRunStatus.Space;
            }
            else if (IsLengthOutOfMachineSize_YL)
            {
                // Only the scaled Y length is checked at start; the X width check is not part of
                // this chain.
                Global.curInfo = Info.CutTask_TooWideY;
            }
            else if (CutParaList.KnifeWidthNow < CutParaList.KnifeChangePeriod)
            {
                // A KnifeWidthNow below KnifeChangePeriod blocks the cut until the knife is
                // changed.
                Global.curInfo = Info.CutTask_Warn_NeedChangeKnife;
            }
            else
            {
                if (SimpleParaList.CutProcess == CutProcess.CutOne)
                {
                    // StartCutNum is 1-based. A number outside the locus list is not rejected
                    // here; only a valid number that points at a non-locus entry stops the start.
                    if (SimpleParaList.StartCutNum - 1 >= 0 && SimpleParaList.StartCutNum - 1 < CurFileData.LocusList.Count)
                    {
                        if (CurFileData.LocusList[SimpleParaList.StartCutNum - 1].IsNonLocus == true)
                        {
                            Global.curInfo = Info.CutTask_ConnotCut_IsNonLocus;
                            return;
                        }
                    }
                }
                // This reset happens even when the status test that follows fails and no cut
                // starts.
                GCodeProduce.DisCoolKnife = 0;
                // Any m_curTask other than Ready or Space makes the call end here without effect
                // and without a message.
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space)
                {
                    m_curTask = SysRunStatus.Cutting;
                    m_curCutTask = CutTaskEnum.None;
                    // Once per started cut, the counter is incremented and written through
                    // Global.OpenRegester().SetValue under the ThreeLic key.
                    Global.ThreeLic_TotalCounter++;
                    Global.OpenRegester().SetValue(Global.ThreeLic_TotalCounter_注册码标识, Global.ThreeLic_TotalCounter);
                    // Enters the state machine at the None step with a Yes feedback.
                    CutTask(CutTaskFeedBackEnum.Yes);
                }
            }
        }
        /// <summary>
        /// Advances the cutting state machine by one step for the given feedback. The call is
        /// ignored unless m_curTask is Cutting, so a handler that sets Ready stops all further
        /// steps until StartCut runs again.
        /// </summary>
        public  void CutTask(CutTaskFeedBackEnum feedBack)
        {
            if (m_curTask == SysRunStatus.Cutting)
            {
                if (feedBack == CutTaskFeedBackEnum.EndCut)
                {
                    // On EndCut, with an eight-axis card and KI_IsUse set, axis 5 is stopped if
                    // AStatus is true, using ZAcc and twice ZAcc. Then axis 3's command position
                    // is set to its actual position, and axis 5's to 0.
                    if (FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight && CutParaList.KI_IsUse)
                    {
                        if (HardWare.AStatus)
                            HardWare.AX_AxisStop(5, MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
                        HardWare.AX_SetCmdPos(3, HardWare.AX_GetAulPos(3));//执行复位操作
                        HardWare.AX_SetCmdPos(5, 0);//执行复位操作
                    }
                }
                // Reset before every dispatch, whatever the state.
                m_curTask_Cutting = SysRunStatus_Cutting.Ready;
                // A state missing from this switch makes the call do nothing beyond the steps
                // above. Several states call StopMotionMove with a button id before their handler,
                // so that button's motion is stopped first.
                switch (m_curCutTask)
                {
                    case CutTaskEnum.None:
                        // The G-code buffer is stopped before the None step begins a new run.
                        HardWareSet.GMShandle.GcodeBufferStop();
                        CutTask_None(feedBack);
                        break;
                    
                    #region 任务1-开始切割等待布边标识点
                    case CutTaskEnum.T1_ContinueCut_WaitBtn:
                        StopMotionMove((int)MotionBTNEnum.DiLouStart);
                        CutTask_ContinueCut_WaitBtn(feedBack);
                        break;
                    case CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI:
                        StopMotionMove((int)MotionBTNEnum.StartRun);
                        CutTask_BZBC_OpenVaccum_Run_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T1_BZBC_OpenVaccum_RunNomal_WaitDI:
                        CutTask_BZBC_OpenVaccum_RunNomal_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T1_BZBC_SetCuttedLocus:
                        CutTask_BZBC_SetCuttedLocus_WaitBtn(feedBack);
                        break;
                    case CutTaskEnum.T1_BZBC_SetMoNiPoint:
                        CutTask_BZBC_SetMoNiPoint_WaitBtn(feedBack);
                        break;
                    case CutTaskEnum.T1_BZBC_MoveToDingWeiDian_Load:
                        CutTask_BZBC_MoveToDingWeiDian_Load(feedBack);
                        break;
                    case CutTaskEnum.T1_BZBC_MoveToDingWeiDian_WaitDone:
                        CutTask_BZBC_MoveToDingWeiDian_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.T1_BZBC_AdjustDingWeiDian:
                        CutTask_BZBC_AdjustDingWeiDian(feedBack);
                        break;
                    case CutTaskEnum.T1_ConfirmCutLocus_WaitBtn:
                        StopMotionMove((int)MotionBTNEnum.InitToBZBC);
                        CutTask_ConfirmCutLocus_WaitBtn(feedBack);
                        break;
                    case CutTaskEnum.T1_IsMovedCloth_WaitBtn:
                        StopMotionMove((int)MotionBTNEnum.BZBCToStart);
                        CutTask_IsMovedCloth_WaitBtn(feedBack);
                        break;
                    case CutTaskEnum.T2_OpenVaccum_Run_WaitDI:
                        StopMotionMove((int)MotionBTNEnum.StartRun);
                        CutTask_OpenVaccum_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI:
                        CutTask_WaitVacuumMoveNomal_WaitDI(feedBack);
                        break;
                    #endregion

                    #region 任务3_切割原点确定【垂直切割可用】
                    case CutTaskEnum.T3_ConfirmCutOrg_WaitDI:
                        CutTask_ConfirmCutOrg_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone:
                        CutTask_Y_X_ConFirmSecPos_Move_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                        CutTask_Y_X_ConFirmSecPos_Move_WaitDI(feedBack);
                        break;
                    #endregion

                    #region 任务4_第二位置点确定
                    case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                        CutTask_ConfirmSecPos_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone:
                        CutTask_WaitMoveToSecPos_WaitMDone(feedBack);
                        break;
                    #endregion

                    #region 任务5_第三位置点确定

                    case CutTaskEnum.T5_ConfirmThirdPos_WaitDI:
                        CutTask_ConfirmThirdPos_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone:
                        CutTask_WaitMoveToThirdPos_WaitMDone(feedBack);
                        break;
                    #endregion

                    #region 任务6_区域检测
                    case CutTaskEnum.T6_AreaCheck_Move_WaitMDone:
                        CutTask_WaitAreaCheck_WaitMDone(feedBack);
                        break;
                    case CutTaskEnum.T6_AreaCheck_Confirm_WaitDI:
                        StopMotionMove((int)MotionBTNEnum.AreaCheckConfirm);
                        CutTask_ConfirmAreaCheck_WaitDI(feedBack);
                        break;
                    #endregion

                    #region 任务67粒确认命令方案3
                    // Both T67 states share the same StopMotionMove id and the same handler.
                    case CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI:
                    case CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI:
                        StopMotionMove((int)MotionBTNEnum.SFMarkCancel);
                        CutTask_ChecksPikesPos_Confirm_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone:
                        StopMotionMove((int)MotionBTNEnum.SFMarkReConfirm);
                        CutTask_ChecksPikesPos_Confirm_WaitDone(feedBack);
                        break;
                    #endregion

                    #region 任务7粒压板调整
                    case CutTaskEnum.T7_AdjustPlaten_Move_WaitDone:
                        StopMotionMove((int)MotionBTNEnum.AdjustPlaten);
                        CutTask_AdjustPlaten_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI:
                        CutTask_AdjusttingPlaten_WaitBtn(feedBack);
                        break;
                    #endregion

					#region 任务8粒打孔标志————触发对刀，并且至少移动1轮
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load:
                        CutTask_MarkCutOrg_ConfirmIKnife_Load(feedBack);
                        break;
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_WaitDone:
                        CutTask_MarkCutOrg_ConfirmIKnife_WaitDone(feedBack);
                        break;
                    #endregion

                    #region 任务23___功能函数任务

                    
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load:     //确定试运行时当前坐标 当前坐标减去此坐标==上次偏移量
                        CutTask_MarkCutOrg_ConfirmLocusPos_Load(feedBack);
                        break;
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_WaitDone:     //确定试运行时当前坐标 当前坐标减去此坐标==上次偏移量
                        CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.T8_MarkCutOrg_Load:                 
                        CutTask_Cutting_PunchBef(feedBack);
                        break;
                    case CutTaskEnum.T8_MarkCutOrg_Move_WaitDone:
                        CutTask_Cutting_PunchBef_WaitDone(feedBack);
                        break;
                    #endregion

                    #region 任务 切割  即 任务9 
                    case CutTaskEnum.T9_CutCloth_Load://试剪切  正式剪切
                        CutTask_Cutting_Cloth(feedBack);
                        break;
                    case CutTaskEnum.T9_CutCloth_Move_WaitDone:
                        CutTask_Cutting_Cloth_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.T9_CutCloth_WaitBZBCMove:
                        CutTask_Cutting_CutCloth_WaitBZBCMove(feedBack);
                        break;
                    #endregion

                    #region 任务8粒切割之后切R刀  任务11
                    case CutTaskEnum.T10_CutRLine_Load: 
                        CutTask_Cutting_RLine(feedBack);
                        break;
                    case CutTaskEnum.T10_CutRLine_Move_WaitDone:
                        CutTask_Cutting_RLine_WaitDone(feedBack);
                        break;
                    #endregion

                    #region 任务12粒切割之后做切下层布定位孔
                    case CutTaskEnum.T11_MarkNextBedOrg_Load:
                        CutTask_Cutting_PunchAft(feedBack);
                        break;
                    case CutTaskEnum.T11_MarkNextBedOrg_Move_WaitDone:
                        CutTask_Cutting_PunchAft_WaitDone(feedBack);
                        break;
                    #endregion

                    #region 任务13_换层

                    case CutTaskEnum.T12_ChangeBed_Bef_WaitDI:
                        ChangeBedBef_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T12_ChangeBed_Bef_WaitVaccumStop:
                        ChangeBed_Bef_WaitVaccumStop(feedBack);
                        break;
                    case CutTaskEnum.T12_ChangeBed_Bef_WaitVaccumChange:
                        ChangeBed_Bef_WaitVaccumChange(feedBack);
                        break;
                    case CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst:
                        WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst(feedBack);
                        break;
                    case CutTaskEnum.T12_ChangeBed_WaitMDone:
                        ChangeBed_WaitMDone(feedBack);
                        break;
                    case CutTaskEnum.T12_ChangeBed_Pause_WaitBtn:
                        ChangeBed_Pause_WaitBtn(feedBack);
                        break;
                    case CutTaskEnum.T12_ChangeBed_Aft_WaitDI:
                        ChangeBedAft_WaitDI(feedBack);
                        break;
                    #endregion

                    #region 任务13_结束操作 _即任务15
                    case CutTaskEnum.T13_FinishOp_Load:
                        CutTask_Cutting_Finish(feedBack);//移动到起始位置去
                        break;
                    case CutTaskEnum.T13_FinishOp_Move_WaitDone:
                        CutTask_Cutting_Finish_WaitDone(feedBack);//等待到位
                        break;
                    #endregion

                    #region 粒取消后的自动回原点和重新定位识别点
                   

                    case CutTaskEnum.Cancel_PosCheck_Load:
                        Cancel_PosCheck_Load(feedBack);
                        break;
                    case CutTaskEnum.Cancel_PosCheck_WaitDone:
                        Cancel_PosCheck_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.ConfirmCutOrg_GoToLastOrg_WaitDone:
                        ConfirmCutOrg_GoToLastOrg_WaitDone(feedBack);
                        break;
                    #endregion
                    case CutTaskEnum.Cutting_OneCloth_WaitDone:
                        CutTask_Cutting_OneCloth_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.Cutting_OneCloth_Finish_WaitDone:
                        CutTask_Cutting_OneCloth_Finish_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel:
                        CutTask_WaitVacuumMoveNomal_AfterChangeLevel(feedBack);
                        break;
                    // In Pause, the EmergencyCut button motion is stopped before CutTask_Pause
                    // handles the feedback.
                    case CutTaskEnum.Pause:
                        StopMotionMove((int)MotionBTNEnum.EmergencyCut);
                        CutTask_Pause(feedBack);
                        break;
                    #region 任务50粒相邻布料对刀
                    case CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI:
                        CutTask_SomeFile_ConfirmCutOrg_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone:
                        CutTask_SomeFile_ConfirmSecPos_Move_WaitMDone(feedBack);
                        break;
                    case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                        CutTask_SomeFile_ConfirmSecPos_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_Move_WaitMDone:
                        CutTask_SomeFile_ConfirmThirdPos_Move_WaitMDone(feedBack);
                        break;
                    case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI:
                        CutTask_SomeFile_ConfirmThirdPos_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI:
                        CutTask_SomeFile_AreaCheck_Confirm_WaitDI(feedBack);
                        break;
                    case CutTaskEnum.T53_SomeFile_AreaCheck_Move_WaitMDone:
                        CutTask_SomeFile_AreaCheck_Move_WaitMDone(feedBack);
                        break;
                    case CutTaskEnum.T55_SomeFile_NextOrgPos_WaitMDone:
                        CutTask_SomeFile_NextOrgPos_WaitMDone(feedBack);
                        break;
                    case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDone:
                        CutTask_SomeFile_Y_X_ConFirmSecPos_Move_WaitDone(feedBack);
                        break;
                    case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI:
                        CutTask_SomeFile_Y_X_ConFirmSecPos_Move_WaitDI(feedBack);
                        break;
                    #endregion
                }
            }
        }
        /// <summary>
        /// On Yes, the second point is the commanded position plus the pilot lamp offset. The angle
        /// from the bed origin to that point becomes the bed angle only if IsCutOfflimits_SomeFile
        /// reports no overrun.
        /// </summary>
        private void CutTask_SomeFile_ConfirmSecPos_WaitDI(CutTaskFeedBackEnum feedBack)//任务50_第二位置点确定【主要用于相邻切，和垂直切割后的确认首个布片边缘对齐】
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    m_cutOrgSecX = HardWare.XCmdPos + MachineParaList.MAKERPilotLampPosX;
                    m_cutOrgSecY = HardWare.YCmdPos + MachineParaList.MAKERPilotLampPosY;
					m_angularCorrection = calAngle(TaskList.CutIndex_CurBedOrgX,TaskList.CutIndex_CurBedOrgY,m_cutOrgSecX,m_cutOrgSecY);
                    // The check uses the new angle and the bed origin.
                    // TaskList.CutIndex_CurBedAngle is written only after the check passes.
                    ExceedRange exceedRangeTea = IsCutOfflimits_SomeFile(m_angularCorrection, TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY);
                    if (exceedRangeTea == ExceedRange.None)
                    {
                        TaskList.CutIndex_CurBedAngle = m_angularCorrection;
                        
                        bool firstFile = false;

                        double x = 0;
                        bool MarkNextCut = false; //开始标记最后切割合版板
                        // Starting at someFile_curIndex, the first file takes the bed origin and
                        // angle directly. Each following file is placed only while its CurRelation
                        // is HebingCut, and the loop breaks at the first file that is not. Files
                        // before someFile_curIndex keep their old values, and every placed file
                        // gets Cut_Scale 1.
                        for (int i = 0; i < JobList.Count;i++ )
                        {
                            if (i == someFile_curIndex || MarkNextCut) //当机之后切割相邻文件
                            {
                                MarkNextCut = true;
                                if (firstFile == false)
                                {
                                    JobList[i].Cut_OrgX = TaskList.CutIndex_CurBedOrgX;
                                    JobList[i].Cut_OrgY = TaskList.CutIndex_CurBedOrgY;
                                    JobList[i].Cut_Angle = TaskList.CutIndex_CurBedAngle;
                                    JobList[i].Cut_Scale = 1;
                                    // x holds the running unrotated X of the file just placed.
                                    x = TaskList.CutIndex_CurBedOrgX;
                                }
                                else
                                {
                                    if (JobList[i].CurRelation == ListRelation.HebingCut)
                                    {
                                        // The next file starts after the previous file's width
                                        // plus HeBing_DisOfFile. With origin X 100, a previous
                                        // width of 500 and a gap of 20, the new start is 620
                                        // before rotation. A third file after a 300-wide second
                                        // file then starts at 940.
                                        double sumWidth1 = x + JobList[i - 1].FileData.B_Rect.Width_X + CutParaList.HeBing_DisOfFile;
                                        double y = TaskList.CutIndex_CurBedOrgY;
                                        double x1 = sumWidth1, y1 = y;
                                        // RotatePosOld gets the bed angle and origin and rewrites
                                        // x1 and y1 in place. x itself stays unrotated, so the
                                        // widths keep adding along the bed's own X.
                                        RotatePosOld(TaskList.CutIndex_CurBedAngle, TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, ref x1, ref y1);
                                        JobList[i].Cut_OrgX = x1;
                                        JobList[i].Cut_OrgY = y1;
                                        JobList[i].Cut_Angle = TaskList.CutIndex_CurBedAngle;
                                        JobList[i].Cut_Scale = 1;
                                        x = sumWidth1;
                                    }
                                    else
                                        break;
                                }
                                // From here on only HebingCut files are placed, each offset from
                                // the one before.
                                firstFile = true;
                            }
                        }

                        // X_Y moves toward the third point and waits for the motion to finish. Y_X
                        // runs the third-point step at once by calling CutTask again, so
                        // CloseStartLamp runs after that nested step returns. Any other
                        // AreaCheckType leaves the state unchanged.
                        if (CutParaList.AreaCheckType == Enum_AreaCheckType.X_Y)
                        {
                            ScaleCorrectionToThirdPos();
                            Global.curInfo = Info.CutTask_WaitMoveToThirdPos;
                            m_curCutTask = CutTaskEnum.T52_SomeFile_ConfirmThirdPos_Move_WaitMDone;
                        }
                        else if (CutParaList.AreaCheckType == Enum_AreaCheckType.Y_X)
                        {
                            m_curCutTask = CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI;
                            
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                    }
                    else
                    {
                        // On an overrun, only the direction message is set and the state is not
                        // changed, so the point can be moved and confirmed again.
                        switch (exceedRangeTea)
                        {
                            case ExceedRange.XP:
                                Global.curInfo = Info.Msg_AreaCheck_XP;
                                break;
                            case ExceedRange.YP:
                                Global.curInfo = Info.Msg_AreaCheck_YP;
                                break;
                            case ExceedRange.XN:
                                Global.curInfo = Info.Msg_AreaCheck_XN;
                                break;
                            case ExceedRange.YN:
                                Global.curInfo = Info.Msg_AreaCheck_YN;
                                break;
                        }
                        
                    }
                    break;
                // No and EndCut end the run. Because m_curTask leaves Cutting, later CutTask calls
                // do nothing until StartCut is called again.
                case CutTaskFeedBackEnum.EndCut : //任务3_切割原点确定
                case CutTaskFeedBackEnum.No :
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();//初始化DO
                    break;
            }
            // CloseStartLamp runs for every feedback, including after an overrun.
            CloseStartLamp();
        }

        /// <summary>
        /// On Yes, runs ScaleCorrectionToThirdPos_Type_Y_X and then waits in the SomeFile
        /// second-point move state. The single-file twin waits in T4_ConfirmSecPos_Move_WaitMDone
        /// instead.
        /// </summary>
        private void CutTask_SomeFile_Y_X_ConFirmSecPos_Move_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    ScaleCorrectionToThirdPos_Type_Y_X(); //转类型3做如下处理
                    Global.curInfo = Info.CutTask_WaitMoveToThirdPos;
                    m_curCutTask = CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone;
                    break;
                case CutTaskFeedBackEnum.EndCut: //任务3_切割原点确定
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();//初始化DO
                    break;
            }
            CloseStartLamp();
        }
        /// <summary>
        /// Same as the SomeFile version, but leads to the single-file move state
        /// T4_ConfirmSecPos_Move_WaitMDone.
        /// </summary>
        private void CutTask_Y_X_ConFirmSecPos_Move_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    ScaleCorrectionToThirdPos_Type_Y_X(); //转类型3做如下处理
                    Global.curInfo = Info.CutTask_WaitMoveToThirdPos;
                    m_curCutTask = CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone;
                    break;
                case CutTaskFeedBackEnum.EndCut: //任务3_切割原点确定
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();//初始化DO
                    break;
            }
            CloseStartLamp();
        }
        /// <summary>
        /// Captures the second point the same way as the SomeFile version. Job origins are not
        /// touched here, and the limit check is IsCutOfflimits_Only.
        /// </summary>
        private void CutTask_ConfirmSecPos_WaitDI(CutTaskFeedBackEnum feedBack)//任务4_第二位置点确定【主要用于相邻切，和垂直切割后的确认首个布片边缘对齐】
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    m_cutOrgSecX = HardWare.XCmdPos + MachineParaList.MAKERPilotLampPosX;
                    m_cutOrgSecY = HardWare.YCmdPos + MachineParaList.MAKERPilotLampPosY;
                    // The second point must lie at least 1 unit toward +X from the origin. Origin
                    // X 200.0 and second X 200.6 give 0.6 and are rejected, as is any point at or
                    // to the left of the origin. The state stays, so the point can be taken again.
                    if (m_cutOrgSecX - TaskList.CutIndex_CurBedOrgX < 1)
                    {
                        Global.curInfo = Info.CutTask_Warn_MoveToSecPosIsTooNear;
                        break;
                    }
                    else
                    {
                        // With BZBC enabled, the angle is forced to 0 instead of being measured.
                        if (Global.BZBC_IsEnable)
                            m_angularCorrection = 0;
                        else
                            m_angularCorrection = calAngle(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, m_cutOrgSecX, m_cutOrgSecY);
                        ExceedRange exceedRangeTea = IsCutOfflimits_Only(m_angularCorrection, TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY);
                        if (exceedRangeTea == ExceedRange.None)
                        {
                            TaskList.CutIndex_CurBedAngle = m_angularCorrection;
                            if (CutParaList.AreaCheckType == Enum_AreaCheckType.X_Y)
                            {
                                ScaleCorrectionToThirdPos();
                                Global.curInfo = Info.CutTask_WaitMoveToThirdPos;
                                m_curCutTask = CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone;
                            }
                            else if (CutParaList.AreaCheckType == Enum_AreaCheckType.Y_X)
                            {
                                // Y_X runs the third-point confirmation at once through a nested
                                // CutTask call, without waiting for motion.
                                m_curCutTask = CutTaskEnum.T5_ConfirmThirdPos_WaitDI;
                                CutTask(CutTaskFeedBackEnum.Yes);
                            }
                        }
                        else
                        {
                            switch (exceedRangeTea)
                            {
                                case ExceedRange.XP:
                                    Global.curInfo = Info.Msg_AreaCheck_XP;
                                    break;
                                case ExceedRange.YP:
                                    Global.curInfo = Info.Msg_AreaCheck_YP;
                                    break;
                                case ExceedRange.XN:
                                    Global.curInfo = Info.Msg_AreaCheck_XN;
                                    break;
                                case ExceedRange.YN:
                                    Global.curInfo = Info.Msg_AreaCheck_YN;
                                    break;
                            }

                        }
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut : //任务3_切割原点确定
                case CutTaskFeedBackEnum.No :
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();//初始化DO
                    break;
            }
            CloseStartLamp();
        }
        /// <summary>
        /// Reached after the CancelBackToOrgPos motion. On Yes it asks for the cut origin again,
        /// picking the SomeFile origin step when SomeFile_CuttingList has more than one entry, and
        /// the single-file step otherwise. Unlike the confirmation steps, this handler and the two
        /// after it do not call CloseStartLamp.
        /// </summary>
        private void Cancel_PosCheck_WaitDone(CutTaskFeedBackEnum feedBack)//粒取消后的重新定位识别点确定
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutTask_ConfirmCutOrg;
                    if(this.SomeFile_CuttingList.Count > 1)
                        m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
					else
						m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI; //普通切割
                    break;
                case CutTaskFeedBackEnum.EndCut: //任务3_切割原点确定
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();//初始化DO
                    break;
            }
        }
        /// <summary>
        /// Makes the same origin-step choice as Cancel_PosCheck_WaitDone, after the move back to
        /// the last origin.
        /// </summary>
        private void ConfirmCutOrg_GoToLastOrg_WaitDone(CutTaskFeedBackEnum feedBack)//粒取消后的重新定位识别点确定
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutTask_ConfirmCutOrg;

                    if (SomeFile_CuttingList.Count > 1)
						m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
					else
						m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI; //普通切割

                    m_curTask_Cutting = SysRunStatus_Cutting.Ready;
                    break;
                case CutTaskFeedBackEnum.EndCut: //任务3_切割原点确定
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();//初始化DO
                    break;
            }
        }
        /// <summary>
        /// On Yes, starts the CancelBackToOrgPos motion and sets the wait state. The next Yes
        /// feedback then goes to Cancel_PosCheck_WaitDone.
        /// </summary>
        private void Cancel_PosCheck_Load(CutTaskFeedBackEnum feedBack)//粒取消后的自动回原点
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    CancelBackToOrgPos();
                    Global.curInfo = Info.CutTask_WaitMoveBackToOrgPos;
                    m_curCutTask = CutTaskEnum.Cancel_PosCheck_WaitDone;
                    break;
                case CutTaskFeedBackEnum.EndCut: //任务3_切割原点确定
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();//初始化DO
                    break;
            }
        }
        #endregion
        #endregion
    }
}
