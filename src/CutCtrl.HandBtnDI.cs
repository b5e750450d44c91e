/*
 * Handles digital-input events from the soft keypad buttons, the X and Y pre-origin sensors and
 * the power signal, and turns each one into motion, output or state changes on the cutting
 * machine. Every handler reads or writes the shared m_curTask state. Most button actions run only
 * while the task is Ready or Space, or while it is Cutting or CutPlastic and isEnableDI allows
 * that button. The hand-button handlers read a selector code from HardWare.CalCodeNum and dispatch
 * to one manual action: vacuum valves, grinding, punching, U or Z jogging, knife or platen. The
 * cancel button branches on m_curTask and m_curCutTask and may pass a Yes or No answer into
 * CutTask, while error recovery and power-on share a reset sequence that ends in sevOn and
 * InitAxisPos.
 */
using System;
using System.Threading;

using log4net;
using log4net.Config;

using AdToModbus;

//运动操作的流程，按钮控制
namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// 软键盘上的取消按钮事件
        /// </summary>
        private void HardWare_DI23_Event_ReStartBtn(bool value)
        {
            // When the cancel-button input is disabled in the hardware set, the event is ignored
            // for both input states.
            if (!HardWareSet.DI_YPlatform_CancelBtn.Enable)
                return;
            // Only the true state triggers a cancel; the false state (button release) does
            // nothing.
            if (value)
            {
                cancelBtn();
            }
        }
        /// <summary>
        /// 软键盘上的取消按钮处理
        /// </summary>
        private void cancelBtn()
        {
            // The action depends on the top-level task; any SysRunStatus not listed here makes the
            // cancel button do nothing.
            switch (m_curTask)
            {
                // From an error or the bed-range debug task, cancel performs a full recovery: it
                // clears the error, resets the vacuum if needed, reinitialises status, enables the
                // axes and reinitialises axis positions. The same steps, without the vacuum
                // handling, run in HardWare_DI53_Event_PowerON.
                case SysRunStatus.Error:
                case SysRunStatus.Debug_BedRange:
                    {
                        ResetError();
                        // Vacuum_Reset(true) is called only when the vacuum preset output is
                        // enabled and the vacuum fault input is currently true; otherwise the
                        // vacuum is left alone.
                        if (HardWareSet.DO_Vacuum_VacuumPreSet.Enable && HardWareSet.DI_Vaccum_Fault.Value)
                            Vaccum_Reset(true);
                        // Thread.Sleep blocks the calling thread for ULOSEDIS milliseconds between
                        // ResetError and the status reinitialisation.
                        Thread.Sleep(ULOSEDIS);
                        Global.curInfo = Info.Space;
                        // curInfo is cleared before SysRunStatusInit runs and errorRet is zeroed
                        // after it, so the next status check starts with no message and no error
                        // code.
                        SysRunStatusInit();
                        Global.errorRet = 0;

                        // sevOn enables all eight axes listed in that method before the vacuum
                        // preset output is cleared and before InitAxisPos runs.
                        sevOn();
                        // The preset output is written only when it is enabled and currently on,
                        // so a disabled or already-off output is not touched.
                        if (HardWareSet.DO_Vacuum_VacuumPreSet.Enable && HardWareSet.DO_Vacuum_VacuumPreSet.Value)
                            HardWareSet.DO_Vacuum_VacuumPreSet.Value = false;

                        InitAxisPos();
                    }
                    break;
                case SysRunStatus.Cutting:
                    // During cutting, the cancel button acts only when isEnableDI reports it
                    // enabled for the current step; otherwise a press is ignored.
                    if (isEnableDI(DIBtn.CancelBtn))
                    {
                        // Sub-steps not listed below ignore the cancel press, even when the button
                        // is enabled.
                        switch (m_curCutTask)
                        {
                            // In these confirmation-wait steps, cancel redirects the sequence.
                            // m_curCutTask is set to Cancel_PosCheck_Load before the call, so
                            // CutTask receives the Yes feedback with that step as current rather
                            // than the waiting step.
                            case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                            case CutTaskEnum.T5_ConfirmThirdPos_WaitDI:
                            case CutTaskEnum.T6_AreaCheck_Confirm_WaitDI:
                            case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                            case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI:
                            case CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI:
                            case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI:
                            case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                                m_curCutTask = CutTaskEnum.Cancel_PosCheck_Load;
                                CutTask(CutTaskFeedBackEnum.Yes);
                                break;
                            // In the T67 confirmation steps, cancel is passed on as a No answer
                            // without changing m_curCutTask, and CutTask decides the next step.
                            case CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI:
                            case CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI:
                                CutTask(CutTaskFeedBackEnum.No);
                                break;
                            case CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI:
                                // Here cancel toggles the platen lock instead of cancelling: if
                                // DO_Head_LockPlaten is on it calls UnLockPlaten, otherwise
                                // LockPlaten. Nothing happens when LockPlatenExit is false.
                                if (FactoryParaList.LockPlatenExit)
                                {
                                    //暂定此功能仅限于E0903机型上
                                    if (HardWareSet.DO_Head_LockPlaten.Value)
                                        UnLockPlaten();
                                    else
                                        LockPlaten();

                                }

                                break;
                        }
                    }
                    break;
                case SysRunStatus.CutPlastic:
                    {
                        // Plastic-cut cancel is also gated by isEnableDI for the cancel button.
                        if (isEnableDI(DIBtn.CancelBtn))
                        {
                            // Only the running plastic cut and the wait before the move to its
                            // start position can be cancelled; other plastic-cut sub-steps ignore
                            // the button.
                            if (m_curCutPlasticTask == CutPlasticTaskEnum.Cutting || m_curCutPlasticTask == CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI)
                            {
                                // Motion is stopped first, then initDo runs, and then the task
                                // returns to idle.
                                StopMotionMove(12);//1P版最后一个动作
                                initDo();
                                // The idle state depends on homing: Ready when Homestatus is Init,
                                // Space for any other homing status. Every return to idle in this
                                // document follows this rule.
                                if (Homestatus == HomeStatusEnum.Init)
                                    m_curTask = SysRunStatus.Ready;
                                else
                                    m_curTask = SysRunStatus.Space;
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Takes no action for either input state.
        /// </summary>
        private void DI_Event_Head_PreventImpactBtn(bool value)
        {
        }
        /// <summary>
        /// Takes no action for either input state.
        /// </summary>
        private void DI_Event_Head_PreventImpactBtn_2(bool value)
        {
        }

        /// <summary>
        /// 软键盘上的手动按钮事件，用于实现各项手动动作
        /// </summary>
        private void HardWare_DI20_Event_HandBtn_Old(bool value)
        {
            // The hand button's action is chosen by the code from HardWare.CalCodeNum, which is
            // read on each event. Here the codes are fixed numbers from 0 to 9.
            // HardWare_DI20_Event_HandBtn does the same work but compares the code against
            // configurable CutParaList values. Code 8, and any code outside 0 to 9, does nothing.
            switch (HardWare.CalCodeNum())
            {
                case 0://qieduan bomo
                    // The action happens only on press (true); release is ignored for this code.
                    if (value)
                    {
                        // This is the usual gate: the action is allowed when idle (Ready or
                        // Space), or during Cutting or CutPlastic only if isEnableDI enables this
                        // button's DIBtn entry. Any other task blocks it.
                        if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                            || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_0))
                            || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_0)))
                            StartCutPlastic();
                    }
                    break;
                case 1://jinfengheli
                    // This gate also admits CBeltHome, CBeltMoveN, CBeltMoveP and
                    // CBeltSizeMoveing, so the valves can be toggled while one of those CBelt
                    // tasks is current.
                    if ((m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                        || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing)
                        || ((m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_1))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_1))))
                    {
                        if (value)
                        {
                            // For a version value of zero, EH_02 or EL_01, the single intake valve
                            // output is toggled on each press. E0909 uses nine zoned valves, and
                            // any other version does nothing.
                            if ((int)FactoryParaList.MachineSystemVersion == 0 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve.Value)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                                }
                            }
                            else if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909)
                            {
                                // The X range is split into E0909.Section equal zones, and the
                                // zone under the current X command position picks the valve.
                                // Example: ThisMacCanCutPosMax_X 1800 and Section 9 give a
                                // sectionLength of 200; XCmdPos 450 gives 450 / 200 = 2.25, which
                                // truncates to zone 2, so only valve 3 is toggled.
                                double sectionLength = MachineParaList.ThisMacCanCutPosMax_X / E0909.Section;
                                double addLength = HardWare.XCmdPos;
                                // Each block handles one zone index k (0 to 8) and valve k+1. That
                                // valve toggles when the zone index equals k and k is below
                                // Section; otherwise it is forced off. After a press, at most one
                                // valve can be on. The (int) cast truncates toward zero, so an X
                                // position just below 0 still counts as zone 0.
                                if ((int)(addLength / sectionLength) == 0 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_1.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_1.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_1.Value = true;
                                }
                                else
                                {
                                    // Valve 1 is switched off whenever the zone is not 0, even if
                                    // it was on. Pressing after X has moved to another zone
                                    // therefore closes the old valve and toggles the new one.
                                    HardWareSet.DO_Vacuum_IntakeValve_1.Value = false;
                                }
                                if ((int)(addLength / sectionLength) == 1 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_2.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_2.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_2.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_2.Value = false;
                                }
                                if ((int)(addLength / sectionLength) == 2 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_3.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_3.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_3.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_3.Value = false;
                                }
                                if ((int)(addLength / sectionLength) == 3 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_4.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_4.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_4.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_4.Value = false;
                                }
                                if ((int)(addLength / sectionLength) == 4 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_5.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_5.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_5.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_5.Value = false;
                                }
                                if ((int)(addLength / sectionLength) == 5 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_6.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_6.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_6.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_6.Value = false;
                                }
                                if ((int)(addLength / sectionLength) == 6 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_7.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_7.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_7.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_7.Value = false;
                                }
                                if ((int)(addLength / sectionLength) == 7 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_8.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_8.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_8.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_8.Value = false;
                                }
                                // Zone index 8 is the last one handled; any higher index leaves
                                // all nine valves off.
                                if ((int)(addLength / sectionLength) == 8 && (int)(addLength / sectionLength) < E0909.Section)
                                {
                                    if (HardWareSet.DO_Vacuum_IntakeValve_9.Value)
                                        HardWareSet.DO_Vacuum_IntakeValve_9.Value = false;
                                    else
                                        HardWareSet.DO_Vacuum_IntakeValve_9.Value = true;
                                }
                                else
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_9.Value = false;
                                }
                            }
                        }
                    }
                    break;
                case 2://modao
                    // Same gate as the vacuum code, including the CBelt tasks.
                    if ((m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                        || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing)
                        || ((m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_2))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_2))))
                    {
                        if (value)
                        {
                            // The grinding-wheel move output serves as the toggle state: on means
                            // stop the move, off means start it.
                            if (HardWareSet.DO_Head_GrindingwheelMove.Value)
                            {
                                grandWheelMoveStop();
                            }
                            else
                            {
                                grandWheelMove();
                            }
                        }
                    }
                    break;
                case 3://dakongyici
                    // When PunchExit is false, the handler returns at once for both press and
                    // release.
                    if (!FactoryParaList.PunchExit)
                        return;
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_3))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_3)))
                    {
                        if (value)
                        {
                            #region Gcode-bed d-punch hole

                            // A failure to build the punch program is reported as a file I/O
                            // alarm, and nothing is loaded or run.
                            try
                            {
                                // Load_Punch prepares the punch program; any exception aborts the
                                // action before anything is loaded.
                                GCodeProduce.Load_Punch();
                            }
                            catch (Exception ex)
                            {
                                // The exception text and the file I/O alarm are published through
                                // ErrorInfo and Global.curInfo, and m_curTask is left unchanged.
                                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                Global.curInfo = Info.Alarm_FileIOError;
                                FIleIOErrorIndex = 17;
                                // break leaves the switch, so no program is loaded and the task is
                                // not changed.
                                break;
                            }
                            // The load name is the current file's name with "-Load_Punch"
                            // appended; with no current file data it is just "-Load_Punch".
                            string name_d = CurFileData == null ? "" : CurFileData.FileName;
                            name_d = name_d + "-Load_Punch";
                            // The program is loaded from GCodeProduce.NcPath; a false result means
                            // it cannot be run.
                            bool returnvalue_d = HardWareSet.LoadRGcode(GCodeProduce.NcPath, name_d);
                            if (returnvalue_d == false)
                            {
                                Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                // After a failed load, motion is stopped, initDo runs and the task
                                // returns to idle before the switch is left.
                                StopMotionMove(13);//2p   punch--YPPU   yci
                                initDo();
                                if (Homestatus == HomeStatusEnum.Init)
                                    m_curTask = SysRunStatus.Ready;
                                else
                                    m_curTask = SysRunStatus.Space;
                                break;
                            }
                            #endregion
                            // The task is set to PunchHole before GcodeRun(54) is called, so the
                            // state is already PunchHole when the run begins.
                            m_curTask = SysRunStatus.PunchHole;
                            GcodeRun(54);
                        }
                    }
                    break;
                case 4://UAxis
                    // Same idle-or-enabled gate as the other codes, using the HandBtn_4 entry.
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_4))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_4)))
                    {
                        if (value)
                        {
                            // The U axis starts a continuous move in direction N at speed 1, with
                            // MachineParaList.UAcc passed in both of the last two arguments,
                            // before the dialog opens.
                            HardWare.UConMove(Dir.N, 0, 1, MachineParaList.UAcc, MachineParaList.UAcc);
                            // UAxisTest marks the task while the U control dialog is open.
                            m_curTask = SysRunStatus.UAxisTest;
                            UAxisCtrl ucontrol = new UAxisCtrl(HardWare);
                            // ShowDialog is called synchronously from this handler, so the return
                            // to idle below runs only after the dialog returns.
                            ucontrol.ShowDialog();
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                    }
                    break;
                case 5://ZAxis
                    // The Z jog is hold-to-run: a press starts a continuous positive move and a
                    // release stops it.
                    if (value)
                    {
                        // From idle, or from Cutting or CutPlastic with the button enabled, a
                        // press switches the task to ZAxisTest. The release branch uses that state
                        // to restore idle.
                        if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_5))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_5)))
                        {
                            // The transform-button input selects the jog speed: on gives
                            // JogSpeedHigh, off gives JogSpeedLow.
                            if (HardWareSet.DI_YPlatform_TransformBtn.Value)
                            {
                                m_curTask = SysRunStatus.ZAxisTest;
                                HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedHigh, MachineParaList.ZAcc, MachineParaList.ZAcc);
                            }
                            else
                            {
                                m_curTask = SysRunStatus.ZAxisTest;
                                HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedLow, MachineParaList.ZAcc, MachineParaList.ZAcc);
                            }
                        }
                        else if (m_curTask == SysRunStatus.Debug_ZPPU)
                        {
                            if (HardWareSet.DI_YPlatform_TransformBtn.Value)
                            {
                                // Speeds are capped here, high at 10 and low at 5. Example: a
                                // JogSpeedHigh of 30 jogs at 10, while a JogSpeedHigh of 8 jogs at
                                // 8.
                                HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedHigh > 10 ? 10 : CutParaList.JogSpeedHigh, MachineParaList.ZAcc, MachineParaList.ZAcc);
                            }
                            else
                            {
                                HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedLow > 5 ? 5 : CutParaList.JogSpeedLow, MachineParaList.ZAcc, MachineParaList.ZAcc);
                            }
                        }
                    }
                    else
                    {
                        // The release branch has no isEnableDI check, so a ZAxisTest jog is always
                        // stopped on release. The stop uses ZAcc and 2 * ZAcc as arguments, and
                        // the task then returns to idle.
                        if (m_curTask == SysRunStatus.ZAxisTest)
                        {
                            HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                        else if (m_curTask == SysRunStatus.Debug_ZAngle || m_curTask == SysRunStatus.Debug_ZPPU)
                        {
                            HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                        }

                    }
                    break;
                case 6://modaoyici
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_6))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_6)))
                    {
                        if (value)
                        {
                            // If the knife is not at its up position, a prompt is shown and waits
                            // for the operator; it does not cancel the action.
                            if (!HardWareSet.DI_Head_Knife_UPPos.Value)
                            {
                                PromptDialog prompt = new PromptDialog();
                                prompt.ShowText = Language.Other_RaiseKnifeFirst;
                                prompt.ShowDialog();
                            }
                            // GrindingwheelthreadRun is started on a new thread after any prompt
                            // closes, so this handler returns without waiting for the grinding
                            // run.
                            ThreadStart threadStart_1 = new ThreadStart(GrindingwheelthreadRun);
                            Thread thread_1 = new Thread(threadStart_1);
                            thread_1.Start();
                        }
                    }
                    break;
                case 7://daojupingtai
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_7))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_7)))
                    {
                        if (value)
                        {
                            // The knife-down output is the toggle state. Raising clears the platen
                            // output first (when PlatenExit is true) and then the knife; lowering
                            // sets the knife first and then the platen.
                            if (HardWareSet.DO_Head_Knife_Down.Value)
                            {
                                if (FactoryParaList.PlatenExit)
                                    HardWareSet.DO_Head_Platen_Down.Value = false;
                                HardWareSet.DO_Head_Knife_Down.Value = false;
                            }
                            else
                            {
                                // When the grinding-wheel back-position input is enabled, the
                                // knife may be lowered only while that input is true; otherwise a
                                // warning is set and no output changes. With the input disabled,
                                // the knife lowers without the check.
                                if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable)
                                {
                                    if (HardWareSet.DI_Head_GrindingwheelBackPos.Value)
                                    {
                                        HardWareSet.DO_Head_Knife_Down.Value = true;
                                        if (FactoryParaList.PlatenExit)
                                            HardWareSet.DO_Head_Platen_Down.Value = true;
                                    }
                                    else
                                        Global.curInfoWarn = InfoWarn.Msg_NeedGrindingwheelBackPos;
                                }
                                else
                                {
                                    HardWareSet.DO_Head_Knife_Down.Value = true;
                                    if (FactoryParaList.PlatenExit)
                                        HardWareSet.DO_Head_Platen_Down.Value = true;
                                }
                            }
                        }
                    }
                    break;
                case 8://xijiao
                    // Code 8 has no action.
                    break;
                case 9://daojiazhen
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_9))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_9)))
                    {
                        if (value)
                        {
                            // Toggles the platen output from its current state; when PlatenExit is
                            // false, neither branch writes it.
                            if (HardWareSet.DO_Head_Platen_Down.Value)
                            {
                                if (FactoryParaList.PlatenExit)
                                    HardWareSet.DO_Head_Platen_Down.Value = false;
                            }
                            else
                            {
                                if (FactoryParaList.PlatenExit)
                                    HardWareSet.DO_Head_Platen_Down.Value = true;
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Does the same actions as HardWare_DI20_Event_HandBtn_Old, but compares the code from
        /// CalCodeNum in turn with configurable CutParaList.BMP_* values, so parameters set which
        /// code maps to which action. When two parameters hold the same code, the first match wins,
        /// and a code that matches none does nothing.
        /// </summary>
        private void HardWare_DI20_Event_HandBtn(bool value)
        {
            // The code is read once, so every comparison below uses the same value.
            int handbtnValue = HardWare.CalCodeNum();
            // The plastic cut starts only on press, under the usual idle-or-enabled gate.
            if (handbtnValue == CutParaList.BMP_QieDuanBoMo)
            {
                if (value)
                {
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_0))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_0)))
                        StartCutPlastic();
                }
            }
            else if (handbtnValue == CutParaList.BMP_JinFengHePaiFeng)
            {
                // This gate also admits the CBelt tasks, as the grinding-wheel move branch does.
                if ((m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                            || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing)
                            || ((m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_1))
                            || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_1))))
                {
                    if (value)
                    {
                        // Same valve logic as code 1 of HardWare_DI20_Event_HandBtn_Old: one valve
                        // is toggled for a version value of zero, EH_02 or EL_01, and nine zoned
                        // valves are used for E0909.
                        if ((int)FactoryParaList.MachineSystemVersion == 0 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)
                        {
                            if (HardWareSet.DO_Vacuum_IntakeValve.Value)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                            }
                        }
                        else if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909)
                        {
                            // Zone k = (int)(XCmdPos / sectionLength); valve k+1 toggles and every
                            // other valve is forced off. Example: a sectionLength of 200 and an
                            // XCmdPos of 1650 give 8.25, so zone 8, and only valve 9 changes.
                            double sectionLength = MachineParaList.ThisMacCanCutPosMax_X / E0909.Section;
                            double addLength = HardWare.XCmdPos;
                            if ((int)(addLength / sectionLength) == 0 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_1.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_1.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_1.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_1.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 1 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_2.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_2.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_2.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_2.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 2 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_3.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_3.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_3.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_3.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 3 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_4.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_4.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_4.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_4.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 4 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_5.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_5.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_5.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_5.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 5 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_6.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_6.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_6.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_6.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 6 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_7.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_7.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_7.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_7.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 7 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_8.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_8.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_8.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_8.Value = false;
                            }
                            if ((int)(addLength / sectionLength) == 8 && (int)(addLength / sectionLength) < E0909.Section)
                            {
                                if (HardWareSet.DO_Vacuum_IntakeValve_9.Value)
                                    HardWareSet.DO_Vacuum_IntakeValve_9.Value = false;
                                else
                                    HardWareSet.DO_Vacuum_IntakeValve_9.Value = true;
                            }
                            else
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_9.Value = false;
                            }
                        }
                    }
                }
            }
            else if (handbtnValue == CutParaList.BMP_MoDaoShi)
            {
                if ((m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                            || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing)
                            || ((m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_2))
                            || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_2))))
                {
                    if (value)
                    {
                        // The move output is the toggle state: on stops the grinding-wheel move,
                        // off starts it.
                        if (HardWareSet.DO_Head_GrindingwheelMove.Value)
                        {
                            grandWheelMoveStop();
                        }
                        else
                        {
                            grandWheelMove();
                        }
                    }
                }
            }
            else if (handbtnValue == CutParaList.BMP_DaKongYiCi)
            {
                // Returns immediately for both input states when PunchExit is false.
                if (!FactoryParaList.PunchExit)
                    return;
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_3))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_3)))
                {
                    if (value)
                    {
                        #region Gcode-bed d-punch hole
                        // A failure to build the punch program raises a file I/O alarm, and
                        // nothing is loaded or run.
                        try
                        {
                            // Building the punch program may throw; the catch raises the file I/O
                            // alarm and returns without loading anything.
                            GCodeProduce.Load_Punch();
                        }
                        catch (Exception ex)
                        {
                            ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                            Global.curInfo = Info.Alarm_FileIOError;
                            FIleIOErrorIndex = 17;
                            // return is used because this branch is not inside a switch; the
                            // effect matches the break in the fixed-code handler.
                            return;
                        }
                        // With no current file data, the name is only "-Load_Punch".
                        string name_d = CurFileData == null ? "" : CurFileData.FileName;
                        name_d = name_d + "-Load_Punch";
                        bool returnvalue_d = HardWareSet.LoadRGcode(GCodeProduce.NcPath, name_d);
                        // A failed load sets a warning, stops motion, resets outputs with initDo
                        // and returns the task to idle.
                        if (returnvalue_d == false)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                            StopMotionMove(13);//2p   punch--YPPU   yci
                            initDo();
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                            return;
                        }
                        #endregion
                        // PunchHole is set before GcodeRun(54) is called.
                        m_curTask = SysRunStatus.PunchHole;
                        GcodeRun(54);
                    }
                }
            }
            else if (handbtnValue == CutParaList.BMP_DaoZhuanShuCeShi)
            {
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_4))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_4)))
                {
                    if (value)
                    {
                        // Starts the U move before opening the modal control dialog; the task
                        // stays UAxisTest until ShowDialog returns.
                        HardWare.UConMove(Dir.N, 0, 1, MachineParaList.UAcc, MachineParaList.UAcc);
                        m_curTask = SysRunStatus.UAxisTest;
                        UAxisCtrl ucontrol = new UAxisCtrl(HardWare);
                        ucontrol.ShowDialog();
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                }
            }
            else if (handbtnValue == CutParaList.BMP_ZAxisMove)
            {
                // A press starts a positive Z jog and a release stops it.
                if (value)
                {
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_5))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_5)))
                    {
                        if (HardWareSet.DI_YPlatform_TransformBtn.Value)
                        {
                            m_curTask = SysRunStatus.ZAxisTest;
                            HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedHigh, MachineParaList.ZAcc, MachineParaList.ZAcc);
                        }
                        else
                        {
                            m_curTask = SysRunStatus.ZAxisTest;
                            HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedLow, MachineParaList.ZAcc, MachineParaList.ZAcc);
                        }
                    }
                    else if (m_curTask == SysRunStatus.Debug_ZPPU)
                    {
                        // Unlike the Debug_ZPPU jog in HardWare_DI20_Event_HandBtn_Old, the speeds
                        // here are not capped at 10 and 5.
                        if (HardWareSet.DI_YPlatform_TransformBtn.Value)
                        {
                            HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedHigh, MachineParaList.ZAcc, MachineParaList.ZAcc);
                        }
                        else
                        {
                            HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedLow, MachineParaList.ZAcc, MachineParaList.ZAcc);
                        }
                    }
                }
                else
                {
                    // Release is not gated by isEnableDI: a ZAxisTest jog is stopped and the task
                    // returns to idle.
                    if (m_curTask == SysRunStatus.ZAxisTest)
                    {
                        HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                    else if (m_curTask == SysRunStatus.Debug_ZAngle || m_curTask == SysRunStatus.Debug_ZPPU)
                    {
                        // In the debug tasks the axis stops but the task is kept.
                        HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                    }
                }
            }
            else if (handbtnValue == CutParaList.BMP_MoDaoYiCi)
            {
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_6))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_6)))
                {
                    if (value)
                    {
                        // The prompt is shown modally and does not stop the grinding thread from
                        // starting.
                        if (!HardWareSet.DI_Head_Knife_UPPos.Value)
                        {
                            PromptDialog prompt = new PromptDialog();
                            prompt.ShowText = Language.Other_RaiseKnifeFirst;
                            prompt.ShowDialog();
                        }
                        // A new thread runs GrindingwheelthreadRun, so the event handler is not
                        // blocked by the grinding sequence.
                        ThreadStart threadStart_1 = new ThreadStart(GrindingwheelthreadRun);
                        Thread thread_1 = new Thread(threadStart_1);
                        thread_1.Start();
                    }
                }
            }
            else if (handbtnValue == CutParaList.BMP_DaoJu_UpDown)
            {
                // Gated like the other codes, using the HandBtn_7 entry.
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_7))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_7)))
                {
                    if (value)
                    {
                        // Raise clears the platen (when PlatenExit is true) and then the knife.
                        // Lower sets the knife and then the platen, subject to the grinding-wheel
                        // back-position check.
                        if (HardWareSet.DO_Head_Knife_Down.Value)
                        {
                            if (FactoryParaList.PlatenExit)
                                HardWareSet.DO_Head_Platen_Down.Value = false;
                            HardWareSet.DO_Head_Knife_Down.Value = false;
                        }
                        else
                        {
                            // When that input is enabled and false, only a warning is set and both
                            // outputs stay off.
                            if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable)
                            {
                                if (HardWareSet.DI_Head_GrindingwheelBackPos.Value)
                                {
                                    HardWareSet.DO_Head_Knife_Down.Value = true;
                                    if (FactoryParaList.PlatenExit)
                                        HardWareSet.DO_Head_Platen_Down.Value = true;
                                }
                                else
                                    Global.curInfoWarn = InfoWarn.Msg_NeedGrindingwheelBackPos;
                            }
                            else
                            {
                                HardWareSet.DO_Head_Knife_Down.Value = true;
                                if (FactoryParaList.PlatenExit)
                                    HardWareSet.DO_Head_Platen_Down.Value = true;
                            }
                        }
                    }
                }
            }
            else if (handbtnValue == CutParaList.BMP_YaPan)
            {
                // Gated like the other codes, using the HandBtn_9 entry.
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                        || (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.HandBtn_9))
                        || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.HandBtn_9)))
                {
                    if (value)
                    {
                        // Toggles the platen output; nothing is written when PlatenExit is false.
                        if (HardWareSet.DO_Head_Platen_Down.Value)
                        {
                            if (FactoryParaList.PlatenExit)
                                HardWareSet.DO_Head_Platen_Down.Value = false;
                        }
                        else
                        {
                            if (FactoryParaList.PlatenExit)
                                HardWareSet.DO_Head_Platen_Down.Value = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Y轴回原点前的减速信号，回原点过程中切换为低速
        /// </summary>
        /// <param name="value"></param>
        private void HardWare_DI67_Event_YBefORG(bool value)
        {
            // Fires on either input state but changes the speed only while homing. The Y platform
            // velocity is lowered to HomeSpeedLow * 1000 / 60; for example, a HomeSpeedLow of 6
            // gives 100.
            if (m_curTask == SysRunStatus.Homing)
            {
                HardWare.AX_ChangeVel((int)Axis.Y_Platform, MachineParaList.HomeSpeedLow * 1000 / 60);
            }
        }
        private void HardWare_DI64_Event_XBefORG(bool value)
        {
            // Same slowdown for the X support axis, also on either input state and only while
            // homing.
            if (m_curTask == SysRunStatus.Homing)
            {
                HardWare.AX_ChangeVel((int)Axis.X_Support, MachineParaList.HomeSpeedLow * 1000 / 60);
            }
        }
        private void HardWare_DI53_Event_PowerON(bool value)
        {
            // Power restored (true) runs the same recovery as a cancel from an error, without the
            // vacuum steps; power lost (false) disables the servos.
            if (value)
            {
                // ResetError sits between two sleeps of ULOSEDIS milliseconds each, and both block
                // the calling thread.
                Thread.Sleep(ULOSEDIS);
                ResetError();
                Thread.Sleep(ULOSEDIS);
                Global.curInfo = Info.Space;
                SysRunStatusInit();
                Global.errorRet = 0;

                // The axes are enabled before InitAxisPos runs.
                sevOn();

                InitAxisPos();
            }
            else
            {
                // sevOff is called on every false event, whatever the current task.
                sevOff();
            }
        }

        /// <summary>
        /// Enables the eight axes one at a time through AX_AxisOn, starting with X support and Y
        /// platform. In this document, both the cancel recovery and the power-on path call it
        /// before InitAxisPos.
        /// </summary>
        public void sevOn()
        {
            //应该每个轴Enable
            HardWare.AX_AxisOn((int)Axis.X_Support);
            HardWare.AX_AxisOn((int)Axis.Y_Platform);

            HardWare.AX_AxisOn((int)Axis.U_TXJ);
            HardWare.AX_AxisOn((int)Axis.Z_MoDaoShi);
            HardWare.AX_AxisOn((int)Axis.Z_MdaoyiciAngle);
            HardWare.AX_AxisOn((int)Axis.R_Angle);
            HardWare.AX_AxisOn((int)Axis.B_DaKongYiCi);
            HardWare.AX_AxisOn((int)Axis.A_DaoJuYiCi);
        }
    }
}
