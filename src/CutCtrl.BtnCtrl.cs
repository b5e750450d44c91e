/*
 * Turns edges of the start and cut-off buttons into actions of the cutting controller's run-state
 * machine. The buttons arrive either as hardware inputs or as Modbus signals. The action depends
 * on m_curTask and its sub-state fields: m_curTask_Cutting, m_curCutTask, m_curCutPlasticTask and
 * the Debug task fields. A rising edge only records whether the transform button was held and, for
 * the start button, restarts a press stopwatch; the falling edge then acts, using that record and
 * the press length to choose short-press, long-press or transform-combination behaviour. Actions
 * include starting or stopping the vacuum (with an intake valve on three machine versions),
 * feeding Yes/No into CutTask or CutPlasticTask, generating, loading and running a go-to-origin
 * G-code program, and aborting to Ready or Space depending on Homestatus. The Modbus cut-off path
 * receives the wanted vacuum state as a bool, while the hardware path toggles.
 */
namespace CutControl
{
    public partial class CutCtrl
    {
        #region MP用 Modbus按键信号
        /// <summary>
        /// Modbus cut-off handler where isopen carries the wanted state: true asks for vacuum on or
        /// for a step forward, false asks for vacuum off or for an abort. Unlike
        /// CutOffBtn_FallingEdge it never toggles, so the same request sent twice gives the same
        /// result, apart from a repeated true, which calls Vaccum_Start again.
        /// </summary>
        void modbus_CutOffBtn_FallingEdge(bool isopen)
        {
            bool btn1_type = false;
            switch (m_curTask)
            {
                case SysRunStatus.Ready:
                    // In Ready every press first clears the error state, before any vacuum action
                    // and whatever isopen is.
                    ResetError();
                    // A false request only acts while the vacuum is running; false while it is
                    // stopped does nothing. A true request sets the pressure and calls
                    // Vaccum_Start even if the vacuum is already running.
                    if (isVaccumRunning() && !isopen)
                    {
                        Vaccum_Stop();
                        // The intake valve exists only on the three listed machine versions; after
                        // stopping the vacuum it is written false, and only if it is currently on.
                        if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                            if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                    }
                    else if (isopen)
                    {
                        // On the same three versions the intake valve is switched on before the
                        // pressure is set and the vacuum is started, so it is already open when
                        // the start is issued.
                        if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                            if (HardWareSet.DO_Vacuum_IntakeValve.Value == false) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                        // The pressure is reloaded from SimpleParaList.AirPressCut on every start,
                        // so a parameter change takes effect on the next press.
                        VacuumPress = SimpleParaList.AirPressCut;
                        Vaccum_Start();
                    }

                    break;
                case SysRunStatus.Cutting:
                    // While the cutting sub-state is anything but Ready (for example MoveToLastOrg
                    // after a return-to-origin run), cut-off requests are ignored.
                    if (m_curTask_Cutting != SysRunStatus_Cutting.Ready)
                        break;
                    switch (m_curCutTask)
                    {
                        // Waiting for the vacuum in the T2 flow: only an open request moves the
                        // cut task on with Yes; a close request is ignored here.
                        case CutTaskEnum.T2_OpenVaccum_Run_WaitDI:
                            if (isEnableDI(DIBtn.CutDown))
                            {
                                if (isopen)
                                {
                                    CutTask(CutTaskFeedBackEnum.Yes);
                                }
                            }
                            break;
                        case CutTaskEnum.T8_MarkCutOrg_Load:
                        case CutTaskEnum.T9_CutCloth_Load:
                        case CutTaskEnum.T10_CutRLine_Load:
                        case CutTaskEnum.T11_MarkNextBedOrg_Load:
                        case CutTaskEnum.T8_MarkCutOrg_Move_WaitDone:
                        case CutTaskEnum.T9_CutCloth_Move_WaitDone:
                        case CutTaskEnum.T10_CutRLine_Move_WaitDone:
                        case CutTaskEnum.T11_MarkNextBedOrg_Move_WaitDone:
                            // During loading or motion of steps T8 to T11, a close request aborts
                            // the run. Motion is stopped, the outputs are reset by initDo, and the
                            // machine leaves Cutting.
                            if (isEnableDI(DIBtn.CutDown) && isopen == false)
                            {
                                // Each abort site passes its own number to StopMotionMove (5 here,
                                // 6, 7, 8, 9 and 11 elsewhere in this file).
                                StopMotionMove(5);
                                initDo();
                                // The abort lands in Ready only if homing has been initialised;
                                // otherwise it lands in Space.
                                if (Homestatus == HomeStatusEnum.Init)
                                    m_curTask = SysRunStatus.Ready;
                                else
                                {
                                    m_curTask = SysRunStatus.Space;
                                }
                            }
                            break;
                        // Same as the T2 wait, for the T1 flow: only an open request gives Yes.
                        case CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI:
                            if (isEnableDI(DIBtn.CutDown))
                            {
                                if (isopen)
                                {
                                    CutTask(CutTaskFeedBackEnum.Yes);
                                }
                            }
                            break;
                        // A close request while the T1 vacuum runs normally stops it and steps
                        // back to T1_BZBC_OpenVaccum_Run_WaitDI. A later open request then reaches
                        // the case above and answers Yes.
                        case CutTaskEnum.T1_BZBC_OpenVaccum_RunNomal_WaitDI:
                            if (isEnableDI(DIBtn.CutDown) && isopen == false)
                            {
                                Vaccum_Stop();
                                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                                    if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                                Global.curInfo = Info.CutTask_OpenVaccum;
                                m_curCutTask = CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI;
                            }
                            break;
                        // The confirm-position states and the T2 normal-running state share one
                        // reaction. A close request stops the vacuum and returns to
                        // T2_OpenVaccum_Run_WaitDI, where the next open request continues the run.
                        case CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI:
                        case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                        case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                        case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                            if (isEnableDI(DIBtn.CutDown) && isopen == false)
                            {
                                Vaccum_Stop();
                                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                                    if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                                Global.curInfo = Info.CutTask_OpenVaccum;
                                m_curCutTask = CutTaskEnum.T2_OpenVaccum_Run_WaitDI;
                            }
                            break;
                        // When confirming the cut origin, a close request stops the vacuum. The
                        // flag Global.BZBC_IsEnable picks the wait state it returns to: T1 when
                        // true, T2 when false.
                        case CutTaskEnum.T3_ConfirmCutOrg_WaitDI:
                        case CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI:
                            if (isEnableDI(DIBtn.CutDown) && isopen == false)
                            {
                                Vaccum_Stop();
                                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                                    if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                                Global.curInfo = Info.CutTask_OpenVaccum;
                                if (Global.BZBC_IsEnable)
                                    m_curCutTask = CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI;
                                else
                                    m_curCutTask = CutTaskEnum.T2_OpenVaccum_Run_WaitDI;
                            }
                            break;
                        // The same abort as the load/move group, for waiting on load or on the
                        // BZBC move. Like that group it neither sets an info message nor stops the
                        // vacuum, whereas the hardware path does both.
                        case CutTaskEnum.T9_CutCloth_WaitLoad:
                        case CutTaskEnum.T9_CutCloth_WaitBZBCMove:
                            if (isEnableDI(DIBtn.CutDown) && isopen == false)
                            {
                                StopMotionMove(5);
                                initDo();
                                if (Homestatus == HomeStatusEnum.Init)
                                    m_curTask = SysRunStatus.Ready;
                                else
                                    m_curTask = SysRunStatus.Space;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // Space and Error use the same isopen-driven vacuum logic as Ready, but without
                // clearing errors.
                case SysRunStatus.Space:
                case SysRunStatus.Error:
                    if (isVaccumRunning() && !isopen)
                    {
                        Vaccum_Stop();
                        if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                            if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                    }
                    else if (isopen)
                    {
                        if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                            if (HardWareSet.DO_Vacuum_IntakeValve.Value == false) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                        VacuumPress = SimpleParaList.AirPressCut;
                        Vaccum_Start();
                    }
                    break;
                // In the Z0 debug state the Warn step toggles the vacuum through VaccumBtnCtrl, so
                // isopen is not consulted here.
                case SysRunStatus.Debug_MacError_Z0:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_Z0Task)
                        {//Y轴归零
                            case Debug_MacError_Z0Enum.Warn:
                                VaccumBtnCtrl();
                                break;
                            default:
                                break;
                        }
                    break;
                // In this and the following debug states only the Warn step reacts, and it applies
                // isopen through VaccumBtnCtrl_Modbus.
                case SysRunStatus.Debug_MacError_ZCenter:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_ZCenterTask)
                        {
                            case Debug_MacError_ZCenterEnum.Warn:
                                VaccumBtnCtrl_Modbus(isopen);
                                break;
                            default:
                                break;
                        }
                    break;
                case SysRunStatus.Debug_MacError_ZCut180:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_ZCut180Task)
                        {
                            case Debug_MacError_ZCut180Enum.Warn:
                                VaccumBtnCtrl_Modbus(isopen);
                                break;
                            default:
                                break;
                        }
                    break;
                case SysRunStatus.Debug_MacError_CutMaxArea:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_CutMaxAreaTask)
                        {
                            case Debug_MacError_CutMaxAreaEnum.Warn:
                                VaccumBtnCtrl_Modbus(isopen);
                                break;
                            default:
                                break;
                        }
                    break;
                case SysRunStatus.Debug_FourCross:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_FourCross_Task)
                        {//四推尺拉伸排孔
                            case Debug_FourCross_Enum.Warn:
                                VaccumBtnCtrl_Modbus(isopen);
                                break;
                            default:
                                break;
                        }
                    break;
                // These states ignore the Modbus cut-off signal, CutPlastic included, although the
                // hardware cut-off handler does act in CutPlastic.
                case SysRunStatus.Homing:
                case SysRunStatus.MoveToLastOrg:
                case SysRunStatus.CutPlastic:
                case SysRunStatus.Debug_MacError_CutCircle:
                default:
                    break;
            }
        }
        #endregion

        #region MF用 断刀电机手动
        /// <summary>
        /// Clears Global.WaitCBeltStop before stopping the belt motion, so the flag is already
        /// false when cbeltMoveStopOnly runs. A debug line is logged only when IsLog is set.
        /// </summary>
        void CBeltStopEvent()
        {
            Global.WaitCBeltStop = false;
            cbeltMoveStopOnly();
            if (IsLog) LogWhole.log.Debug("StopltEv");
        }
        #endregion

        #region MF用 Modbus按键信号
        /// <summary>
        /// Hardware start-button input handler. It is dropped entirely while the input is disabled;
        /// otherwise FactoryParaList.TouchScreenExit sends it to modbus_startBtn instead of the
        /// local edge logic.
        /// </summary>
        void HardWare_DI10_Event_StartBtn(bool value)
        {
            if (!HardWareSet.DI_YPlatform_StartBtn.Enable) return;


            if (FactoryParaList.TouchScreenExit)
            {
                modbus_startBtn(value);
            }
            else
            {
                startBtn(value);
            }

        }
        /// <summary>
        /// value true is the press and false the release. The stopwatch is stopped before the
        /// falling-edge logic runs, so ElapsedMilliseconds stays frozen at the press length while
        /// it is read.
        /// </summary>
        void startBtn(bool value)
        {
            if (value)
            {
                StartBtn_RisingEdge();
            }
            else
            {
                StartBtn_PressTime_Watch.Stop();
                StartBtn_FallingEdge();
            }
        }
        void StartBtn_RisingEdge()
        {
            // Stores the transform button's state at press time so that the release can still see
            // the combination if the transform button was let go first. The falling edge accepts
            // either this stored flag or the live input.
            if (HardWareSet.DI_YPlatform_TransformBtn.Value)
            {
                IsTransFormBtn = true;
            }
            else
            {
                IsTransFormBtn = false;
            }

            // Stop, Reset, Start gives a fresh measurement for each press, so an earlier press's
            // time never carries over.
            if (StartBtn_PressTime_Watch.IsRunning) StartBtn_PressTime_Watch.Stop();
            StartBtn_PressTime_Watch.Reset();
            StartBtn_PressTime_Watch.Start();
        }

        /// <summary>
        /// 起动下降沿
        /// </summary>
        void StartBtn_FallingEdge()
        {
            //先判断走后台再走前台
            if (m_curTask == SysRunStatus.Cutting && (HardWareSet.DI_YPlatform_TransformBtn.Value || IsTransFormBtn) && isEnableDI(DIBtn.TransformBtn_StartBtn))
            {
                // Transform plus start while Cutting builds a return-to-origin program. This
                // branch does not check m_curTask_Cutting, so it works in any cutting sub-state.
                // If generation throws, alarm index 107 is raised and nothing moves.
                try
                {
                    GCodeProduce.GoCutOrg();
                }
                catch (System.Exception)
                {
                    Global.curInfo = Info.Alarm_FileIOError;
                    FIleIOErrorIndex = 107;
                    return;
                }
                // The program name is the current file name plus "-GoOrg". With no file loaded it
                // is just "-GoOrg".
                string FileName = CurFileData == null ? "" : CurFileData.FileName;
                FileName += "-GoOrg";
                bool reGcode = HardWareSet.LoadRGcode(GCodeProduce.NcPath, FileName);
                // If loading fails, the warning is shown, motion is stopped and the outputs are
                // reset; the machine then drops to Ready or Space, as in the other abort paths.
                if (reGcode)
                {
                    GcodeRun(6);
                }
                else
                {
                    Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                    StopMotionMove(6);
                    initDo();
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                    return;
                }
                // After the run starts, the sub-state becomes MoveToLastOrg. Further start or
                // cut-off presses are then ignored by the sub-state Ready checks until something
                // else sets it back.
                Global.curInfo = Info.CutTask_WaitMoveBackToOrgPos;
                m_curCutTask = CutTaskEnum.ConfirmCutOrg_GoToLastOrg_WaitDone;
                m_curTask_Cutting = SysRunStatus_Cutting.MoveToLastOrg;
            }
            else if (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.StartBtn))//切割中动作切换
            {

                // The plain start button only acts while the cutting sub-state is Ready.
                if (m_curTask_Cutting != SysRunStatus_Cutting.Ready)
                    return;
                switch (m_curCutTask)
                {
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load:
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load:
                        // Long press versus short press: a release strictly after
                        // StartBtn_PressTime_Watch_DelayTime answers Yes, otherwise No. If the
                        // delay were 2000 ms, a 2500 ms press gives Yes and a 2000 ms press gives
                        // No.
                        if (StartBtn_PressTime_Watch.ElapsedMilliseconds > StartBtn_PressTime_Watch_DelayTime)
                        {
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                        else
                        {
                            CutTask(CutTaskFeedBackEnum.No);
                        }
                        break;
                    case CutTaskEnum.T1_BZBC_AdjustDingWeiDian:
                        // Adjusting the locating point reacts only to a long press; a short press
                        // is ignored.
                        if (StartBtn_PressTime_Watch.ElapsedMilliseconds > StartBtn_PressTime_Watch_DelayTime)
                        {
                            LogWhole.log.Debug("BZBC_长按2S");
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                        break;
                    // In every confirm/wait step listed here, a short or long start press switches
                    // the start lamp off and answers Yes.
                    case CutTaskEnum.T3_ConfirmCutOrg_WaitDI:
                    case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                    case CutTaskEnum.T5_ConfirmThirdPos_WaitDI:
                    case CutTaskEnum.T6_AreaCheck_Confirm_WaitDI:
                    case CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI:
                    case CutTaskEnum.T12_ChangeBed_Bef_WaitDI:
                    case CutTaskEnum.T12_ChangeBed_Aft_WaitDI:
                    case CutTaskEnum.Pause:
                    case CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI:
                    case CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI:
                    case CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI:
                    case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                    case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI:
                    case CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI:
                    case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI:
                    case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                        CloseStartLamp();
                        CutTask(CutTaskFeedBackEnum.Yes);
                        break;
                    // While a motion step runs, or while waiting for the BZBC move, start switches
                    // the lamp off and answers No to the cut task.
                    case CutTaskEnum.T8_MarkCutOrg_Move_WaitDone:
                    case CutTaskEnum.T9_CutCloth_Move_WaitDone:
                    case CutTaskEnum.T10_CutRLine_Move_WaitDone:
                    case CutTaskEnum.T11_MarkNextBedOrg_Move_WaitDone:
                    case CutTaskEnum.T9_CutCloth_WaitBZBCMove://等BZBC移动完成
                        CloseStartLamp();
                        CutTask(CutTaskFeedBackEnum.No);
                        break;
                    // During a bed change each press flips between the running and the paused wait
                    // state and swaps the info message. CutTask is not called here.
                    case CutTaskEnum.T12_ChangeBed_WaitMDone:
                        Global.curInfo = Info.CutTask_ChangeBed_Pause;
                        m_curCutTask = CutTaskEnum.T12_ChangeBed_Pause_WaitBtn;
                        break;
                    case CutTaskEnum.T12_ChangeBed_Pause_WaitBtn:
                        Global.curInfo = Info.CutTask_ChangeBedding;
                        m_curCutTask = CutTaskEnum.T12_ChangeBed_WaitMDone;
                        break;
                    default:
                        break;
                }
            }
            else if ((m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space))
            {
                // In Ready or Space only the transform plus start combination acts; start alone
                // does nothing. Errors are cleared first. A long press forces Homestatus to UnInit
                // before GHome is asked.
                if (HardWareSet.DI_YPlatform_TransformBtn.Value || IsTransFormBtn)
                {
                    ResetError();
                    if (StartBtn_PressTime_Watch.ElapsedMilliseconds > StartBtn_PressTime_Watch_DelayTime) Homestatus = HomeStatusEnum.UnInit;
                    // If GHome returns false the press ends with the state unchanged. Otherwise
                    // the homing program is run and the state becomes Homing.
                    if (GHome())
                    {
                        GcodeRun(7);
                        m_curTask = SysRunStatus.Homing;
                    }
                    else
                    {
                        return;
                    }

                }
            }
            else if (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.StartBtn))//切割塑料
            {
                // In plastic cutting only the start-position confirmation reacts: the lamp is
                // switched off and Yes is passed to CutPlasticTask.
                switch (m_curCutPlasticTask)
                {
                    case CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI:
                        CloseStartLamp();
                        CutPlasticTask(CutTaskFeedBackEnum.Yes);
                        break;
                    default:
                        break;
                }
            }
            else if (m_curTask == SysRunStatus.Debug_MacError_Z0 && isEnableDI(DIBtn.StartBtn))
                switch (m_Debug_MacError_Z0Task)
                {//Y轴归零
                    // In each debug state below, only the Warn step reacts. The start lamp is
                    // switched off, then that state's debug task is run.
                    case Debug_MacError_Z0Enum.Warn:
                        CloseStartLamp();
                        RunTask_Debug_MacError_Z0();
                        break;
                    default:
                        break;
                }
            else if (m_curTask == SysRunStatus.Debug_MacError_ZCenter && isEnableDI(DIBtn.StartBtn))
                switch (m_Debug_MacError_ZCenterTask)
                {
                    case Debug_MacError_ZCenterEnum.Warn:
                        CloseStartLamp();
                        RunTask_Debug_MacError_ZCenter();
                        break;
                    default:
                        break;
                }
            else if (m_curTask == SysRunStatus.Debug_MacError_ZCut180 && isEnableDI(DIBtn.StartBtn))
                switch (m_Debug_MacError_ZCut180Task)
                {
                    case Debug_MacError_ZCut180Enum.Warn:
                        CloseStartLamp();
                        RunTask_Debug_MacError_ZCut180();
                        break;
                    default:
                        break;
                }
            else if (m_curTask == SysRunStatus.Debug_MacError_CutMaxArea && isEnableDI(DIBtn.StartBtn))
                switch (m_Debug_MacError_CutMaxAreaTask)
                {
                    case Debug_MacError_CutMaxAreaEnum.Warn:
                        CloseStartLamp();
                        RunTask_Debug_MacError_CutMaxArea();
                        break;
                    default:
                        break;
                }
            else if (m_curTask == SysRunStatus.Debug_FourCross && isEnableDI(DIBtn.StartBtn))
                switch (m_Debug_FourCross_Task)
                {//四推尺拉伸排孔
                    case Debug_FourCross_Enum.Warn:
                        CloseStartLamp();
                        RunTask_Debug_FourCross();
                        break;
                    default:
                        break;
                }
            else if (m_curTask == SysRunStatus.Debug_BedRange)
                switch (m_Debug_BedRangeTask)
                {
                    // Bed-range debugging is not gated by isEnableDI and leaves the lamp alone.
                    // Any of the four XY range steps runs the next step of the task.
                    case Debug_BedRangeEnum.XY_NEL:
                    case Debug_BedRangeEnum.XY_PEL:
                    case Debug_BedRangeEnum.XY_NCUT:
                    case Debug_BedRangeEnum.XY_PCUT:
                        RunTask_Debug_BedRange();
                        break;
                    default:
                        break;
                }
        }
        #endregion

        #region MF用 Modbus按键信号
        /// <summary>
        /// Hardware cut-off input handler. It is ignored while the input is disabled, and unlike
        /// the start input it has no TouchScreenExit routing.
        /// </summary>
        void HardWare_DI11_Event_CutSet(bool value)
        {
            if (!HardWareSet.DI_YPlatform_CutSet.Enable) return;
            if (value)
            {
                CutOffBtn_RisingEdge();
            }
            else
            {
                CutOffBtn_FallingEdge();
            }

        }
        /// <summary>
        /// The cut-off rising edge only records the transform button; no stopwatch is started, so
        /// cut-off has no long-press form.
        /// </summary>
        void CutOffBtn_RisingEdge()
        {
            if (HardWareSet.DI_YPlatform_TransformBtn.Value)
            {
                IsTransFormBtn = true;
            }
            else
            {
                IsTransFormBtn = false;
            }
        }

        /// <summary>
        /// 停止按键下降沿
        /// </summary>
        void CutOffBtn_FallingEdge()
        {
            // Holds the result of LoadRGcode in the two return-to-last-cut-origin branches.
            bool btn1_type = false;
            switch (m_curTask)
            {
                // In Ready, errors are cleared. Transform plus cut-off sends the machine back to
                // the last cut origin; cut-off alone toggles the vacuum.
                case SysRunStatus.Ready://回平台
                    ResetError();
                    if (HardWareSet.DI_YPlatform_TransformBtn.Value || IsTransFormBtn)
                    {
                        try
                        {
                            GCodeProduce.GoLastCutOrg();
                        }
                        catch (System.Exception ex)
                        {
                            // On a G-code generation error here the press is dropped and no
                            // program is loaded or run.
                            ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                            Global.curInfo = Info.Alarm_FileIOError; FIleIOErrorIndex = 15;
                            break;
                        }
                        // The program name is the current file name plus "-GoLastCutOrg", or just
                        // "-GoLastCutOrg" when no file is loaded.
                        string FileName = CurFileData == null ? "" : CurFileData.FileName;
                        FileName += "-GoLastCutOrg";
                        btn1_type = HardWareSet.LoadRGcode(GCodeProduce.NcPath, FileName);
                        // On success the state is set to MoveToLastOrg before GcodeRun(8) is
                        // issued, so this handler then ignores cut-off presses during the move.
                        if (btn1_type)
                        {
                            m_curTask = SysRunStatus.MoveToLastOrg;
                            GcodeRun(8);
                        }
                        else
                        {
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                            StopMotionMove(7);
                            initDo();
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                    }
                    else
                    {
                        // Toggle with no requested state: a running vacuum is stopped and the
                        // valve closed; a stopped one gets the valve opened, the pressure set and
                        // a start.
                        if (isVaccumRunning())
                        {
                            Vaccum_Stop();
                            if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                                if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                        }
                        else
                        {
                            if (((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)))
                                if (HardWareSet.DO_Vacuum_IntakeValve.Value == false) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                            VacuumPress = SimpleParaList.AirPressCut;
                            Vaccum_Start();
                        }
                    }
                    break;

                // Plastic cutting is aborted only while it is cutting or waiting for
                // start-position confirmation. The abort lands in Ready or Space according to
                // Homestatus.
                case SysRunStatus.CutPlastic: //切塑料
                    if (isEnableDI(DIBtn.CutDown))
                    {
                        if (m_curCutPlasticTask == CutPlasticTaskEnum.Cutting || m_curCutPlasticTask == CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI)
                        {
                            StopMotionMove(9);
                            initDo();
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                    }

                    break;
                case SysRunStatus.Cutting:
                    // Same gate as the Modbus path: cut-off presses count only while the cutting
                    // sub-state is Ready.
                    if (m_curTask_Cutting != SysRunStatus_Cutting.Ready)
                        break;
                    switch (m_curCutTask)
                    {
                        //真空电机
                        case CutTaskEnum.T2_OpenVaccum_Run_WaitDI:
                        // Without an isopen value, any enabled cut-off release in these wait
                        // states answers Yes.
                        case CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI:
                            if (isEnableDI(DIBtn.CutDown))
                                CutTask(CutTaskFeedBackEnum.Yes);
                            break;
                        // A press stops the normally running vacuum and returns to the T1 wait, so
                        // successive presses alternate between stopping it and answering Yes.
                        case CutTaskEnum.T1_BZBC_OpenVaccum_RunNomal_WaitDI:
                            if (isEnableDI(DIBtn.CutDown))
                            {
                                Vaccum_Stop();
                                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                                    if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                                Global.curInfo = Info.CutTask_OpenVaccum;
                                m_curCutTask = CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI;
                            }
                            break;
                        // A press in these states stops the vacuum and returns to the T2 wait,
                        // where the next press answers Yes.
                        case CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI:
                        case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                        case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                        case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                            if (isEnableDI(DIBtn.CutDown))
                            {
                                Vaccum_Stop();
                                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                                    if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                                Global.curInfo = Info.CutTask_OpenVaccum;
                                m_curCutTask = CutTaskEnum.T2_OpenVaccum_Run_WaitDI;
                            }
                            break;
                        // Confirming the cut origin: with the transform button, cut-off builds and
                        // runs a return to the last cut origin, but only if TransformBtn_CutDown
                        // is enabled. Without it the press behaves like the Modbus close request.
                        case CutTaskEnum.T3_ConfirmCutOrg_WaitDI:
                        case CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI:
                            //先判断走后台再走前台
                            if (HardWareSet.DI_YPlatform_TransformBtn.Value || IsTransFormBtn)
                            {
                                if (isEnableDI(DIBtn.TransformBtn_CutDown))
                                {
                                    try
                                    {
                                        GCodeProduce.GoLastCutOrg();
                                    }
                                    catch (System.Exception ex)
                                    {
                                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                        Global.curInfo = Info.Alarm_FileIOError;
                                        FIleIOErrorIndex = 16;
                                        // This break leaves the inner switch, so after a
                                        // generation error only the alarm and its index 16 change.
                                        break;
                                    }
                                    string FileName = CurFileData == null ? "" : CurFileData.FileName;
                                    FileName += "-GoLastCutOrg";
                                    btn1_type = HardWareSet.LoadRGcode(GCodeProduce.NcPath, FileName);
                                    if (btn1_type)
                                    {
                                        // If loading fails, the break below skips the info and
                                        // sub-state updates that follow a successful run start.
                                        GcodeRun(59);
                                    }
                                    else
                                    {
                                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                        StopMotionMove(8);
                                        initDo();
                                        if (Homestatus == HomeStatusEnum.Init)
                                            m_curTask = SysRunStatus.Ready;
                                        else
                                            m_curTask = SysRunStatus.Space;
                                        break;
                                    }
                                    // The move back runs under sub-state MoveToLastOrg, which
                                    // blocks further button handling until it is reset elsewhere.
                                    Global.curInfo = Info.CutTask_WaitMoveBackToOrgPos;
                                    m_curCutTask = CutTaskEnum.ConfirmCutOrg_GoToLastOrg_WaitDone;
                                    m_curTask_Cutting = SysRunStatus_Cutting.MoveToLastOrg;
                                }
                            }
                            else
                            {
                                if (isEnableDI(DIBtn.CutDown))
                                {
                                    Vaccum_Stop();
                                    if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                                        if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                                    Global.curInfo = Info.CutTask_OpenVaccum;
                                    if (Global.BZBC_IsEnable)
                                        m_curCutTask = CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI;
                                    else
                                        m_curCutTask = CutTaskEnum.T2_OpenVaccum_Run_WaitDI;
                                }
                            }
                            break;
                        // Abort from any load, move or wait-for-load step. Unlike the Modbus
                        // version it also shows CutSuspend and stops the vacuum after resetting
                        // the outputs.
                        case CutTaskEnum.T8_MarkCutOrg_Load:
                        case CutTaskEnum.T9_CutCloth_Load:
                        case CutTaskEnum.T10_CutRLine_Load:
                        case CutTaskEnum.T11_MarkNextBedOrg_Load:
                        case CutTaskEnum.T8_MarkCutOrg_Move_WaitDone:
                        case CutTaskEnum.T9_CutCloth_Move_WaitDone:
                        case CutTaskEnum.T10_CutRLine_Move_WaitDone:
                        case CutTaskEnum.T11_MarkNextBedOrg_Move_WaitDone:
                        case CutTaskEnum.T9_CutCloth_WaitLoad:
                        case CutTaskEnum.T9_CutCloth_WaitBZBCMove:
                            if (isEnableDI(DIBtn.CutDown))
                            {
                                StopMotionMove(11);
                                initDo();
                                Global.curInfo = Info.CutSuspend;
                                Vaccum_Stop();
                                if (Homestatus == HomeStatusEnum.Init)
                                    m_curTask = SysRunStatus.Ready;
                                else
                                    m_curTask = SysRunStatus.Space;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // In Space and Error the cut-off toggles the vacuum without an isEnableDI check
                // and without clearing errors.
                case SysRunStatus.Space:
                case SysRunStatus.Error:
                    VaccumBtnCtrl();
                    break;
                // In each debug state below, only the Warn step reacts, and it toggles the vacuum.
                case SysRunStatus.Debug_MacError_Z0:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_Z0Task)
                        {//Y轴归零
                            case Debug_MacError_Z0Enum.Warn:
                                VaccumBtnCtrl();
                                break;
                            default:
                                break;
                        }
                    break;
                case SysRunStatus.Debug_MacError_ZCenter:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_ZCenterTask)
                        {
                            case Debug_MacError_ZCenterEnum.Warn:
                                VaccumBtnCtrl();
                                break;
                            default:
                                break;
                        }
                    break;
                case SysRunStatus.Debug_MacError_ZCut180:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_ZCut180Task)
                        {
                            case Debug_MacError_ZCut180Enum.Warn:
                                VaccumBtnCtrl();
                                break;
                            default:
                                break;
                        }
                    break;
                case SysRunStatus.Debug_MacError_CutMaxArea:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_MacError_CutMaxAreaTask)
                        {
                            case Debug_MacError_CutMaxAreaEnum.Warn:
                                VaccumBtnCtrl();
                                break;
                            default:
                                break;
                        }
                    break;
                case SysRunStatus.Debug_FourCross:
                    if (isEnableDI(DIBtn.CutDown))
                        switch (m_Debug_FourCross_Task)
                        {//四推尺拉伸排孔
                            case Debug_FourCross_Enum.Warn:
                                VaccumBtnCtrl();
                                break;
                            default:
                                break;
                        }
                    break;
                // The hardware cut-off does nothing in these states.
                case SysRunStatus.Homing:
                case SysRunStatus.MoveToLastOrg:
                case SysRunStatus.Debug_MacError_CutCircle:
                default:
                    break;

            }
        }
        /// <summary>
        /// Mf Modbus 使用
        /// </summary>
        /// <param name="isopen"></param>
        void VaccumBtnCtrl_Modbus(bool isopen)
        {
            // Applies a requested vacuum state. false stops it only while it is running; true sets
            // the pressure and starts it, even if it is already running.
            if (isVaccumRunning() && !isopen)
            {
                Vaccum_Stop();
                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                    if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
            }
            else if (isopen)
            {
                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                    if (HardWareSet.DO_Vacuum_IntakeValve.Value == false) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                VacuumPress = SimpleParaList.AirPressCut;
                Vaccum_Start();
            }
        }
        //统一切刀能控制真空电机,风机传感器
        //统一真空电机控制方法
        void VaccumBtnCtrl()
        {
            // Toggles the vacuum from its current running state, with the intake valve handled
            // only on the three listed machine versions.
            if (isVaccumRunning())
            {
                Vaccum_Stop();
                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                    if (HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
            }
            else
            {
                if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01))
                    if (HardWareSet.DO_Vacuum_IntakeValve.Value == false) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                VacuumPress = SimpleParaList.AirPressCut;
                Vaccum_Start();
            }
        }
        #endregion
    }
}
