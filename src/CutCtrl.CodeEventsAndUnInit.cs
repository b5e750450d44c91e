/*
 * Shuts down the cutter controller and handles code and button events raised through the Modbus
 * link. UnInit stops the system timer and the vacuum, flags the process as exiting, and returns
 * the task to Space. It then halts the listed stopwatches, detaches the Modbus and digital-input
 * handlers, and shuts down the Modbus clients and the hardware layer. Every event handler returns
 * at once unless FactoryParaList.TouchScreenExit is set. Each then acts only when m_curTask is
 * idle, or is Cutting or CutPlastic with the matching HandBtn input enabled. After a finished or
 * failed action the task falls back to Ready when Homestatus is Init, and to Space otherwise.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Management;
using System.Runtime;
using System.Net.Sockets;
using AdToModbus;

namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// Shutdown order matters. Timing and the vacuum stop first, then the event handlers are
        /// detached. HardWare is uninitialised and disposed last, so every HardWare event
        /// unsubscription above runs on an object that is still live.
        /// </summary>
        public void UnInit()
        {
            // Stopping SysTimer first means its tick handler no longer fires while the state below
            // is being torn down.
            SysTimer.Stop();
            Vaccum_Stop();

            //清理定时器
            IsExitSystem = true;//标志进程退出

            // Space is the same idle state the handlers in this class fall back to when homing is
            // not at Init.
            m_curTask = SysRunStatus.Space;
            // Stopwatch.Stop freezes the elapsed time without clearing it, so these watches keep
            // their last reading after shutdown.
            if (dilosetime_knife_Watch_UP.IsRunning) dilosetime_knife_Watch_UP.Stop();
            if (dilosetime_knife_Watch_DOWN.IsRunning) dilosetime_knife_Watch_DOWN.Stop();

            if (dilosetime_Pubch_Watch_UP.IsRunning) dilosetime_Pubch_Watch_UP.Stop();
            if (dilosetime_Pubch_Watch_DOWN.IsRunning) dilosetime_Pubch_Watch_DOWN.Stop();

            if (waitVaccumRunNormal_Watch.IsRunning) waitVaccumRunNormal_Watch.Stop();
            if (dilosetime_Grand_Watch.IsRunning) dilosetime_Grand_Watch.Stop();
            if (divalidtime_Grand_Watch.IsRunning) divalidtime_Grand_Watch.Stop();

            // One loss-of-pulse watch exists per axis (X, Y, Z and U); all four are halted the
            // same way.
            if (axisLosePulse_X_Watch.IsRunning) axisLosePulse_X_Watch.Stop();
            if (axisLosePulse_Y_Watch.IsRunning) axisLosePulse_Y_Watch.Stop();
            if (axisLosePulse_Z_Watch.IsRunning) axisLosePulse_Z_Watch.Stop();
            if (axisLosePulse_U_Watch.IsRunning) axisLosePulse_U_Watch.Stop();

            if (dilosetime_WaitVacuumMoveNomal_Watch.IsRunning) dilosetime_WaitVacuumMoveNomal_Watch.Stop();
            if (WaitVacuumMoveNomal_ChangeToFalse.IsRunning) WaitVacuumMoveNomal_ChangeToFalse.Stop();

            // These three watches belong to the cut, bed-change and additional task lists; they
            // are halted alongside the others.
            if (TaskList_Cut_Watch.IsRunning) TaskList_Cut_Watch.Stop();
            if (TaskList_ChangeBed_Watch.IsRunning) TaskList_ChangeBed_Watch.Stop();
            if (TaskList_Additional_Watch.IsRunning) TaskList_Additional_Watch.Stop();

            if (StartBtn_PressTime_Watch.IsRunning) StartBtn_PressTime_Watch.Stop();

            if (this.RunWatch.IsRunning) this.RunWatch.Stop();

            //把真空关闭时间复位为false，防止T8提前计时
            if (Watch_Time_VaccumCloseing.IsRunning) Watch_Time_VaccumCloseing.Stop();

            //取消Modbus事件委托
            if (Modbus != null)
            {
                // Each -= builds a fresh delegate over the same method. Delegate equality compares
                // target and method, so this removes the subscription made earlier with that
                // method. If no such subscription exists, the line does nothing.
                Modbus.Event_XPptpBtn -= new ValueChangedHandler(Modbus_Event_XPptpBtn);
                Modbus.Event_XNptpBtn -= new ValueChangedHandler(Modbus_Event_XNptpBtn);
                Modbus.Event_YPptpBtn -= new ValueChangedHandler(Modbus_Event_YPptpBtn);
                Modbus.Event_YNptpBtn -= new ValueChangedHandler(Modbus_Event_YNptpBtn);
                Modbus.Event_StartBtn -= new ValueChangedHandler(Modbus_Event_StartBtn);
                Modbus.Event_CancelBtn -= new ValueChangedHandler(Modbus_Event_CancelBtn);
                Modbus.Event_VaccumBtn -= new ValueChangedHandler(Modbus_Event_VaccumBtn);
                Modbus.Event_MacORG_Btn -= new ValueChangedHandler(Modbus_Event_MacORG_Btn);
                Modbus.Event_LastCutOrg_Btn -= new ValueChangedHandler(Modbus_Event_LastCutOrg_Btn);
                Modbus.Event_AlarmReset_Btn -= new ValueChangedHandler(Modbus_Event_AlarmReset_Btn);
                Modbus.Event_MacORGOnly_Btn -= new ValueChangedHandler(Modbus_Event_MacORGOnly_Btn);

                Modbus.Event_Code_CutPlastic -= new ValueChangedHandler(Modbus_Event_Code_CutPlastic);
                Modbus.Event_Code_IntakeValve -= new ValueChangedHandler(Modbus_Event_Code_IntakeValve);
                Modbus.Event_Code_GrindingwheelMove -= new ValueChangedHandler(Modbus_Event_Code_GrindingwheelMove);
                Modbus.Event_Code_Pubch -= new ValueChangedHandler(Modbus_Event_Code_Pubch);
                Modbus.Event_Code_UAxis -= new ValueChangedHandler(Modbus_Event_Code_UAxis);
                Modbus.Event_Code_ZAxis_MoveP_Low -= new ValueChangedHandler(Modbus_Event_Code_ZAxis_MoveP_Low);
                Modbus.Event_Code_ZAxis_MoveP_High -= new ValueChangedHandler(Modbus_Event_Code_ZAxis_MoveP_High);

                Modbus.Event_Code_Grind -= new ValueChangedHandler(Modbus_Event_Code_Grind);
                Modbus.Event_Code_Knife -= new ValueChangedHandler(Modbus_Event_Code_Knife);
                Modbus.Event_Code_Platen -= new ValueChangedHandler(Modbus_Event_Code_Platen);
                Modbus.Event_CBeltCW -= new ValueChangedHandler(Modbus_Event_CBeltCW);
                Modbus.Event_CBeltCCW -= new ValueChangedHandler(Modbus_Event_CBeltCCW);
                Modbus.Event_CBeltStop -= new ValueChangedHandler(Modbus_Event_CBeltStop);
                Modbus.Event_CBeltORG_Btn -= new ValueChangedHandler(Modbus_Event_CBeltORG_Btn);

                Modbus.Event_LockPlaten -= new ValueChangedHandler(Modbus_Event_LockPlaten);

                Modbus.Event_PunchMotor -= new ValueChangedHandler(Modbus_Event_PunchMotor);
                Modbus.Event_PunchCylinder -= new ValueChangedHandler(Modbus_Event_PunchCylinder);
                Modbus.Event_GrindCylinder -= new ValueChangedHandler(Modbus_Event_GrindCylinder);

                Modbus.Event_High_Low_Change -= new ValueChangedHandler(Modbus_Event_High_Low_Change);

                // The Modbus client is uninitialised only after its handlers are detached, so
                // events raised during its shutdown no longer reach these methods.
                Modbus.UnInit();
                if (ModbusTcpClient_Vaccum != null)
                    ModbusTcpClient_Vaccum.UnInit();
            }
            // Modbus_Vaccum is set to null after UnInit, so a second call to this method skips it.
            if (Modbus_Vaccum != null)
            {
                Modbus_Vaccum.UnInit();
                Modbus_Vaccum = null;
            }

            // The head, conveyor-belt, tidy-table, feed-table, power and axis-origin input events
            // are each detached with the same handler method paired with them here.
            HardWare.DI_Event_Head_StartBtn -= new DIChangeHelper(HardWare_DI10_Event_StartBtn);
            HardWare.DI_Event_Head_CutSet -= new DIChangeHelper(HardWare_DI11_Event_CutSet);
            HardWare.DI_Event_Head_XPDirectionBtn -= new DIChangeHelper(HardWare_DI12_Event_XPDirectionBtn);
            HardWare.DI_Event_Head_XNDirectionBtn -= new DIChangeHelper(HardWare_DI13_Event_XNDirectionBtn);
            HardWare.DI_Event_Head_YPDirectionBtn -= new DIChangeHelper(HardWare_DI14_Event_YPDirectionBtn);
            HardWare.DI_Event_Head_YNirectionBtn -= new DIChangeHelper(HardWare_DI15_Event_YNirectionBtn);
            HardWare.DI_Event_Head_HandBtn -= new DIChangeHelper(HardWare_DI20_Event_HandBtn);
            HardWare.DI_Event_Head_TransformBtn -= new DIChangeHelper(HardWare_DI21_Event_TransformBtn);
            HardWare.DI_Event_Head_CancelBtn -= new DIChangeHelper(HardWare_DI23_Event_ReStartBtn);
            HardWare.DI_Event_Head_PreventImpactBtn -= new DIChangeHelper(DI_Event_Head_PreventImpactBtn);

            HardWare.DI_Event_CBelt_MoveCWBtn -= new DIChangeHelper(HardWare_DI25_Event_CBeltMoveCWBtn);
            HardWare.DI_Event_CBelt_MoveCCWBtn -= new DIChangeHelper(HardWare_DI26_Event_CBeltMoveCCWBtn);
            HardWare.DI_Event_CBelt_MoveStopBtn -= new DIChangeHelper(HardWare_DI27_Event_CBeltMoveStopBtn);
            HardWare.DI_Event_CBelt_ORGBtn -= new DIChangeHelper(HardWare_DI28_Event_CBeltORGBtn);

            HardWare.DI_Event_CBelt_StopPos -= new DIChangeHelper(HardWare_DI28_Event_CBeltStopPos);

            HardWare.DI_Event_CBelt_SizeBtn -= new DIChangeHelper(HardWare_DI29_Event_SizeBtn);

            HardWare.DI_Event_TidyTable_MoveCW -= new DIChangeHelper(HardWare_DI33_Event_TidyTableMoveCW);
            HardWare.DI_Event_TidyTable_MoveCCW -= new DIChangeHelper(HardWare_DI34_Event_TidyTableMoveCCW);
            HardWare.DI_Event_TidyTable_Stop -= new DIChangeHelper(HardWare_DI35_Event_TidyTableStop);
            HardWare.DI_Event_Vacuum_MoveNomal -= new DIChangeHelper(HardWare_DI_Event_Vacuum_MoveNomal);

            HardWare.DI_Event_TidyTable_FootBtnSlow -= new DIChangeHelper(HardWare_DI36_Event_TidyTableFootBtnSlow);
            HardWare.DI_Event_TidyTable_FootBtnFast -= new DIChangeHelper(HardWare_DI37_Event_TidyTableFootBtnFast);

            HardWare.DI_Event_FeedTable_MoveCW -= new DIChangeHelper(HardWare_DI_Event_FeedTable_MoveCW);
            HardWare.DI_Event_FeedTable_MoveCCW -= new DIChangeHelper(HardWare_DI_Event_FeedTable_MoveCCW);
            HardWare.DI_Event_FeedTable_Stop -= new DIChangeHelper(HardWare_DI_Event_FeedTable_Stop);
            HardWare.DI_Event_FeedTable_FootBtnSlow -= new DIChangeHelper(HardWare_DI_Event_FeedTable_FootBtnSlow);
            HardWare.DI_Event_FeedTable_FootBtnFast -= new DIChangeHelper(HardWare_DI_Event_FeedTable_FootBtnFast);

            HardWare.DI_Event_CBelt_FootBtnSlow -= new DIChangeHelper(HardWare_DI40_Event_CBeltFootBtnSlow);
            HardWare.DI_Event_CBelt_FootBtnFast -= new DIChangeHelper(HardWare_DI41_Event_CBeltFootBtnFast);
            HardWare.DI_Event_PowerON -= new DIChangeHelper(HardWare_DI53_Event_PowerON);

            HardWare.DI_Event_Axis_XBefORG -= new DIChangeHelper(HardWare_DI64_Event_XBefORG);
            HardWare.DI_Event_Axis_YBefORG -= new DIChangeHelper(HardWare_DI67_Event_YBefORG);

            //写加工用时
            this.RunWatch.Stop();
            // Integer division truncates the result to whole minutes. For example, 150000 ms
            // becomes 150 s and then 2 minutes.
            long minute = this.RunWatch.ElapsedMilliseconds / 1000 / 60;

            
            // UnInit runs before Dispose, so the hardware layer is shut down while its object is
            // still usable.
            HardWare.UnInit();
            HardWare.Dispose();
        }

        /// <summary>
        /// Acts only on a true value. It is accepted when the machine is Ready or Space, or when it
        /// is Cutting or CutPlastic with HandBtn_0 enabled. In the CutPlastic case, StartCutPlastic
        /// is called again while that task is already running.
        /// </summary>
        private void Modbus_Event_Code_CutPlastic(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if ((bool)e.Value)
            {
                if (m_curTask == SysRunStatus.Ready
                    || m_curTask == SysRunStatus.Space
                    || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_0))
                    || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_0)))
                {
                    StartCutPlastic();
                }
            }
        }
        /// <summary>
        /// Toggles the vacuum intake valve output. The task check runs before the value check, and
        /// only a true value acts. On machine versions other than EH_01, EH_02 and EL_01, nothing
        /// happens. Besides Ready and Space, the conveyor-belt homing, move and size-move states
        /// also accept the press.
        /// </summary>
        private void Modbus_Event_Code_IntakeValve(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_1))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_1)))
            {
                if ((bool)e.Value)
                {
                    if (FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || 
                        FactoryParaList.MachineSystemVersion == SystemVersion.EH_02
                        || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)
                    {
                        // The new value is the inverse of the output's current value. For example,
                        // true becomes false, so repeated presses alternate the valve.
                        if (HardWareSet.DO_Vacuum_IntakeValve.Value == true)
                        {
                            HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                        }
                        else
                        {
                            HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                        }

                    }
                   
                }
            }
        }

        /// <summary>
        /// Uses the same acceptance rules as the toggle handler, but always writes false to
        /// DO_Vacuum_IntakeValve, whatever its current value.
        /// </summary>
        private void Modbus_Event_Code_IntakeValve_Open(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_1))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_1)))
            {
                if ((bool)e.Value)
                {
                    if (FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 ||
                        FactoryParaList.MachineSystemVersion == SystemVersion.EH_02
                        || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)
                    {
                        HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                    }

                }
            }
        }

        /// <summary>
        /// Uses the same acceptance rules as the toggle handler, but always writes true to
        /// DO_Vacuum_IntakeValve.
        /// </summary>
        private void Modbus_Event_Code_IntakeValve_Close(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_1))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_1)))
            {
                if ((bool)e.Value)
                {
                    if (FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 ||
                        FactoryParaList.MachineSystemVersion == SystemVersion.EH_02
                        || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)
                    {
                        HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                    }

                }
            }
        }

        /// <summary>
        /// Toggles the grinding-wheel move based on the DO_Head_GrindingwheelMove output. Accepted
        /// states are Ready, Space and the conveyor-belt states, or Cutting and CutPlastic with
        /// HandBtn_2 enabled.
        /// </summary>
        private void Modbus_Event_Code_GrindingwheelMove(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_2))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_2)))
            {
                {
                    if ((bool)e.Value)
                    {
                        // When the output is off, grandWheelMove is called; when it is on,
                        // grandWheelMoveStop is called. The output therefore decides the direction
                        // of the toggle.
                        if (!HardWareSet.DO_Head_GrindingwheelMove.Value)
                        {
                            grandWheelMove();
                        }
                        else
                        {
                            grandWheelMoveStop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same acceptance rules as the toggle handler, but always calls grandWheelMove on
        /// a true value.
        /// </summary>
        private void Modbus_Event_Code_GrindingwheelMove_Open(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_2))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_2)))
            {
                {
                    if ((bool)e.Value)
                    {
                        grandWheelMove();
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same acceptance rules as the toggle handler, but always calls
        /// grandWheelMoveStop on a true value.
        /// </summary>
        private void Modbus_Event_Code_GrindingwheelMove_Close(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.CBeltHome
                || m_curTask == SysRunStatus.CBeltMoveN || m_curTask == SysRunStatus.CBeltMoveP || m_curTask == SysRunStatus.CBeltSizeMoveing
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_2))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_2)))
            {
                {
                    if ((bool)e.Value)
                    {
                        grandWheelMoveStop();
                    }
                }
            }
        }

        /// <summary>
        /// On a true value, builds the punch program, loads it into the motion controller and runs
        /// it under the PunchHole task. Conveyor-belt states are not accepted here. Only Ready,
        /// Space, or Cutting and CutPlastic with HandBtn_3 enabled are accepted.
        /// </summary>
        private void Modbus_Event_Code_Pubch(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;
            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space 
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_3))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_3)))
            {
                if ((bool)e.Value)
                {
                    try
                    {
                            // If generation throws, the alarm is raised and nothing is loaded.
                            GCodeProduce.Load_Punch();
                    }
                    catch (Exception e1)
                    {
                        // The alarm and FIleIOErrorIndex 8 identify which generation step failed.
                        // The return leaves m_curTask unchanged.
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 8;
                        return;
                    }
                    // The log name is the current file name plus a suffix. For example, "part"
                    // becomes "part-Load_Punch". With no file loaded, it is just "-Load_Punch".
                    string LogFileName = CurFileData == null ? "" : CurFileData.FileName;
                    LogFileName += "-Load_Punch";
                    bool LoadRGcodeOk = HardWareSet.LoadRGcode(GCodeProduce.NcPath, LogFileName);
                    // When the load fails, motion is stopped, the digital outputs are reset
                    // through initDo, and the task returns to the idle state that matches
                    // Homestatus.
                    if (!LoadRGcodeOk)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        StopMotionMove(1);
                        initDo();
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                        return;
                    }

                    // The task is set to PunchHole before GcodeRun starts, so the run is tracked
                    // under that state from its first step.
                    m_curTask = SysRunStatus.PunchHole;
                    GcodeRun(1);

                }
            }
        }

        /// <summary>
        /// On a true value, starts a continuous U-axis move in the N direction and opens the U-axis
        /// dialog. Only Ready, Space, or Cutting and CutPlastic with HandBtn_4 enabled are
        /// accepted.
        /// </summary>
        private void Modbus_Event_Code_UAxis(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space 
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_4))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_4)))
            {
                if ((bool)e.Value)
                {
                    HardWare.UConMove(Dir.N, 0, 1, MachineParaList.UAcc, MachineParaList.UAcc);
                    m_curTask = SysRunStatus.UAxisTest;
                    UAxisCtrl form = new UAxisCtrl(HardWare);
                    // ShowDialog is modal, so this handler blocks here until the form closes. Only
                    // then is the task moved out of UAxisTest.
                    form.ShowDialog();

                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                }
            }
        }

        /// <summary>
        /// Behaves as a hold-to-jog button. A true value starts a positive Z jog at JogSpeedLow. A
        /// false value stops the axis. The release branch acts only in ZAxisTest or Debug_ZPPU, so
        /// a release after a refused press is ignored.
        /// </summary>
        private void Modbus_Event_Code_ZAxis_MoveP_Low(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if ((bool)e.Value)
            {
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                    || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_5))
                    || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_5)))
                {
                    m_curTask = SysRunStatus.ZAxisTest;
                    // ZAxisTest is set before the move starts, so the release branch below can
                    // recognise this jog.
                    HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedLow, MachineParaList.ZAcc, MachineParaList.ZAcc);
                }
                else if (m_curTask == SysRunStatus.Debug_ZPPU)
                {
                    HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedLow, MachineParaList.ZAcc, MachineParaList.ZAcc);
                }
            }
            else
            {
                if (m_curTask == SysRunStatus.ZAxisTest)
                {
                    // Axis 3 is stopped with ZAcc and twice ZAcc as its two rates. For example, a
                    // ZAcc of 400 gives 400 and 800.
                    HardWare.AX_AxisStop(3, MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                }
                else if (m_curTask == SysRunStatus.Debug_ZPPU)
                {
                    HardWare.AX_AxisStop(3, MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                }
            }
        }

        /// <summary>
        /// Same press-and-release pattern as the low-speed jog, but it moves at JogSpeedHigh and
        /// shares the HandBtn_5 enable.
        /// </summary>
        private void Modbus_Event_Code_ZAxis_MoveP_High(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if ((bool)e.Value)
            {
                if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                    || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_5))
                    || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_5)))
                {
                    m_curTask = SysRunStatus.ZAxisTest;
                    HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedHigh, MachineParaList.ZAcc, MachineParaList.ZAcc);
                }
                else if (m_curTask == SysRunStatus.Debug_ZPPU)
                {
                    HardWare.ZConMove(Dir.P, 0, CutParaList.JogSpeedHigh, MachineParaList.ZAcc, MachineParaList.ZAcc);
                }
            }
            else
            {
                if (m_curTask == SysRunStatus.ZAxisTest)
                {
                    // In ZAxisTest the release stops Z through ZStop. In Debug_ZPPU it uses
                    // AX_AxisStop on axis 3. Both use the same ZAcc and twice-ZAcc rates.
                    HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                }
                else if (m_curTask == SysRunStatus.Debug_ZPPU)
                {
                    HardWare.AX_AxisStop(3, MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                }
            }
        }

        /// <summary>
        /// On a true value, starts the grinding routine on a worker thread. Only Ready, Space, or
        /// Cutting and CutPlastic with HandBtn_6 enabled are accepted.
        /// </summary>
        private void Modbus_Event_Code_Grind(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_6))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_6)))
            {
                if ((bool)e.Value)
                {
                    // If the knife-up input reads false, a modal prompt asks for the knife to be
                    // raised. Execution continues to the thread start only after the prompt is
                    // dismissed.
                    if (!HardWareSet.DI_Head_Knife_UPPos.Value)
                    {
                        PromptDialog pFrm2 = new PromptDialog();
                        pFrm2.ShowText = Language.Other_RaiseKnifeFirst;
                        pFrm2.ShowDialog();
                    }
                    ThreadStart tthreadStart = new ThreadStart(GrindingwheelthreadRun);
                    // A new thread is created for each accepted press. IsBackground is not set, so
                    // it is a foreground thread.
                    Thread myGrindingwheelthreadRun = new Thread(tthreadStart);
                    myGrindingwheelthreadRun.Start();
                }
            }
        }

        /// <summary>
        /// Toggles the knife based on the DO_Head_Knife_Down output. Only Ready, Space, or Cutting
        /// and CutPlastic with HandBtn_7 enabled are accepted.
        /// </summary>
        private void Modbus_Event_Code_Knife(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_7))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_7)))
            {
                if ((bool)e.Value)
                {
                    if (HardWareSet.DO_Head_Knife_Down.Value)
                    {
                        // When raising, the platen output is cleared first, and only when
                        // PlatenExit is set. The knife output is cleared after it.
                        if (FactoryParaList.PlatenExit)
                            HardWareSet.DO_Head_Platen_Down.Value = false;
                        HardWareSet.DO_Head_Knife_Down.Value = false;
                    }
                    else
                    {
                        // Lowering is allowed when the grinding-wheel back-position input is
                        // disabled, or when it reads true. Otherwise a warning is set and the
                        // knife stays up. This branch does not lower the platen.
                        if (!HardWareSet.DI_Head_GrindingwheelBackPos.Enable || HardWareSet.DI_Head_GrindingwheelBackPos.Value)
                            HardWareSet.DO_Head_Knife_Down.Value = true;
                        else
                            Global.curInfoWarn = InfoWarn.Msg_NeedGrindingwheelBackPos;
                    }
                }
            }
        }
        
        /// <summary>
        /// Performs only the raising half of the knife toggle. It does nothing when the knife
        /// output is already off.
        /// </summary>
        private void Modbus_Event_Code_Knife_Up(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_7))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_7)))
            {
                if ((bool)e.Value)
                {
                    if (HardWareSet.DO_Head_Knife_Down.Value)
                    {
                        if (FactoryParaList.PlatenExit)
                            HardWareSet.DO_Head_Platen_Down.Value = false;
                        HardWareSet.DO_Head_Knife_Down.Value = false;
                    }
                }
            }
        }
        /// <summary>
        /// Lowers the knife only when it is up and DI_Head_GrindingwheelBackPos reads true. Unlike
        /// the toggle, it does not consult the input's Enable flag. When PlatenExit is set, it also
        /// lowers the platen right after the knife.
        /// </summary>
        private void Modbus_Event_Code_Knife_Down(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_7))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_7)))
            {
                if ((bool)e.Value)
                {
                    if (!HardWareSet.DO_Head_Knife_Down.Value)
                    {
                        if (HardWareSet.DI_Head_GrindingwheelBackPos.Value)
                        {
                            HardWareSet.DO_Head_Knife_Down.Value = true;
                            if (FactoryParaList.PlatenExit)
                                HardWareSet.DO_Head_Platen_Down.Value = true;
                        }
                        else
                        {
                            Global.curInfoWarn = InfoWarn.Msg_NeedGrindingwheelBackPos;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the platen output, but only when FactoryParaList.PlatenExit is set. Without it,
        /// neither branch writes anything. Only Ready, Space, or Cutting and CutPlastic with
        /// HandBtn_9 enabled are accepted.
        /// </summary>
        private void Modbus_Event_Code_Platen(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_9))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_9)))
            {
                if ((bool)e.Value)
                {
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

        /// <summary>
        /// Clears the platen output on a true value when PlatenExit is set, and never sets it.
        /// </summary>
        private void Modbus_Event_Code_Platen_Up(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_9))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_9)))
            {
                if ((bool)e.Value)
                {
                    if (FactoryParaList.PlatenExit)
                        HardWareSet.DO_Head_Platen_Down.Value = false;
                }
            }
        }
        /// <summary>
        /// Sets the platen output on a true value when PlatenExit is set, and never clears it.
        /// </summary>
        private void Modbus_Event_Code_Platen_Down(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space
                || (m_curTask == SysRunStatus.Cutting && isEnableDI(CutCtrl.DIBtn.HandBtn_9))
                || (m_curTask == SysRunStatus.CutPlastic && isEnableDI(CutCtrl.DIBtn.HandBtn_9)))
            {
                if ((bool)e.Value)
                {
                    if (FactoryParaList.PlatenExit)
                        HardWareSet.DO_Head_Platen_Down.Value = true;
                }
            }
        }
        #region Modbus

        /// <summary>
        /// On a true value, moves the head back to the last cut origin using generated G-code.
        /// Ready and Cutting take different paths, and every other task ignores the press.
        /// </summary>
        private void Modbus_Event_LastCutOrg_Btn(object sender, DataChangedEventArgs e)
        {
            if (!FactoryParaList.TouchScreenExit)
                return;

            if (!(bool)e.Value)
                return;

            // LoadRGcodeOk and LogFileName are declared outside the switch so that both cases can
            // share them.
            bool LoadRGcodeOk = false;
            string LogFileName;
            switch (m_curTask)
            {
                case SysRunStatus.Ready:                    
                    // Errors are reset before generation, so a file alarm raised during generation
                    // stays visible afterwards.
                    ResetError();
                    try
                    {
                            // A generation failure sets the alarm and nothing is loaded.
                            GCodeProduce.GoLastCutOrg();
                    }
                    catch (Exception e1)
                    {
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 7;
                        // break leaves the switch, so the handler ends with the task still Ready
                        // and nothing loaded.
                        break;
                    }
                    LogFileName = CurFileData == null ? "" : CurFileData.FileName;
                    LogFileName += "-GoLastCutOrg";
                    LoadRGcodeOk = HardWareSet.LoadRGcode(GCodeProduce.NcPath, LogFileName);
                    if (LoadRGcodeOk)
                    {
                        // The task becomes MoveToLastOrg before GcodeRun(60) starts, so the move
                        // is tracked under that state.
                        m_curTask = SysRunStatus.MoveToLastOrg;
                        GcodeRun(60);
                    }
                    else
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        StopMotionMove(2);
                        initDo();
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                    break;
                // In Cutting, the press is honoured only while the cut sequence waits for origin
                // confirmation (T3 or T50) and TransformBtn_CutDown is enabled. m_curTask stays
                // Cutting, and progress is recorded in the cut sub-states.
                case SysRunStatus.Cutting:
                    if (m_curCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI || m_curCutTask == CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI)
                    {
                        if (isEnableDI(CutCtrl.DIBtn.TransformBtn_CutDown))
                        {
                            {
                                try
                                {
                                        GCodeProduce.GoLastCutOrg();
                                }
                                catch (Exception e1)
                                {
                                    Global.curInfo = Info.Alarm_FileIOError;
                                    // Same alarm index as the Ready path. break exits the switch,
                                    // so m_curCutTask still waits for confirmation.
                                    FIleIOErrorIndex = 7;
                                    break;
                                }
                                LogFileName = CurFileData == null ? "" : CurFileData.FileName;
                                LogFileName += "-GoLastCutOrg";
                                LoadRGcodeOk = HardWareSet.LoadRGcode(GCodeProduce.NcPath, LogFileName);
                                if (LoadRGcodeOk)
                                {
                                    GcodeRun(2);
                                }
                                else
                                {
                                    Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                    StopMotionMove(3);
                                    initDo();
                                    if (Homestatus == HomeStatusEnum.Init)
                                        m_curTask = SysRunStatus.Ready;
                                    else
                                        m_curTask = SysRunStatus.Space;
                                    // This break skips the sub-state updates below, leaving the
                                    // task at the idle state chosen above.
                                    break;
                                }
                                // These updates run only after GcodeRun(2) has started. They move
                                // the cut sequence from waiting on input to waiting for the return
                                // move to finish.
                                Global.curInfo = Info.CutTask_WaitMoveBackToOrgPos;
                                m_curCutTask = CutTaskEnum.ConfirmCutOrg_GoToLastOrg_WaitDone;
                                m_curTask_Cutting = SysRunStatus_Cutting.MoveToLastOrg;
                            }
                        }
                    }
                    break;
                // Any other task state, including Space, ignores the last-origin press.
                default:
                    break;

            }
        }
        #endregion
    }
}
