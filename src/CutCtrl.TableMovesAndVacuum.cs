/*
 * Drives the cut controller's conveyor belt, tidy table and feed table outputs, watches the cool
 * knife back-position input and the vacuum run state, and starts, stops and resets the vacuum
 * through either a direct digital output or a Modbus TCP client. The watchdog methods are polled.
 * Each call compares an input with its expected state, starts a stopwatch on the first mismatch,
 * and raises an alarm in Global.curInfo once the mismatch outlasts a limit, then starts timing
 * again. Table move methods set a speed output and a CW/CCW pair, and pull the other units along
 * when their sync button inputs are on. The remaining members pass through vacuum client fields,
 * history calls, display units and parameter templates.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CutControl;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region "CoolKnife Type twice : Waring or Error"

        /// <summary>
        /// Watchdog for the cool knife back-position sensor. It runs a different check depending on
        /// whether the forward output is on. Both branches share one stopwatch, so each branch
        /// resets it when it takes over. A machine without a cool knife (input disabled) is not
        /// checked.
        /// </summary>
        private void CoolKnifeDICheck()
        {
            if (!HardWareSet.DI_Head_CoolKnifeBackPos.Enable) return; //无冷刀，则退出
            if (HardWareSet.DO_CoolKnife_Forward.Value)//老化时应该输出是关着的
            {
                if (diLoseTime_CoolKnife)
                {
                    if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                    dilosetime_CoolKnife_Watch.Reset();
                    diLoseTime_CoolKnife = false;
                }

                // While the forward output is on, the back-position input reading true is the
                // alarm condition, and a false reading withdraws the knife alarm in the else
                // branch.
                if (HardWareSet.DI_Head_CoolKnifeBackPos.Value)//if any situation returns go ok
                {
                    // The first call that sees the condition only starts the stopwatch. The alarm
                    // can come at the earliest on a later call, once more than maxdiLoseTime
                    // milliseconds have passed.
                    if (!diValidTime_CoolKnife)
                    {
                        diValidTime_CoolKnife = true;
                        if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                        dilosetime_CoolKnife_Watch.Reset();
                        dilosetime_CoolKnife_Watch.Start();
                    }
                    else
                    {
                        if (dilosetime_CoolKnife_Watch.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            // The knife alarm replaces the current message only when the current
                            // message's InfoLevel is greater than the alarm's, so a message with
                            // an equal or smaller level stays shown.
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfCoolKnife))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfCoolKnife;
                            }
                            // Clearing the timer and flag after the alarm means a persisting
                            // condition makes the next call restart timing, so the check repeats
                            // every maxdiLoseTime milliseconds. The alarm itself stays until the
                            // input changes.
                            if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                            dilosetime_CoolKnife_Watch.Reset();
                            diValidTime_CoolKnife = false;
                        }
                    }
                }
                else
                {
                    // Only this method's own alarm is reset to Info.Space, and any other message
                    // in Global.curInfo is left alone.
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfCoolKnife)
                        Global.curInfo = Info.Space;

                    if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                    dilosetime_CoolKnife_Watch.Reset();
                    diValidTime_CoolKnife = false;
                }
            }
            else
            {
                if (diValidTime_CoolKnife)
                {
                    if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                    dilosetime_CoolKnife_Watch.Reset();
                    diValidTime_CoolKnife = false;
                }

                // With the forward output off the rule is mirrored: the back-position input
                // reading false is the alarm condition, and a true reading withdraws the alarm.
                if (!HardWareSet.DI_Head_CoolKnifeBackPos.Value)
                {
                    if (!diLoseTime_CoolKnife)
                    {
                        diLoseTime_CoolKnife = true;
                        if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                        dilosetime_CoolKnife_Watch.Reset();
                        dilosetime_CoolKnife_Watch.Start();
                    }
                    else
                    {
                        if (dilosetime_CoolKnife_Watch.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfCoolKnife))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfCoolKnife;
                            }
                            if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                            dilosetime_CoolKnife_Watch.Reset();
                            diLoseTime_CoolKnife = false;
                        }
                    }
                }
                else
                {
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfCoolKnife)
                        Global.curInfo = Info.Space;

                    if (dilosetime_CoolKnife_Watch.IsRunning) dilosetime_CoolKnife_Watch.Stop();
                    dilosetime_CoolKnife_Watch.Reset();
                    diLoseTime_CoolKnife = false;
                }
            }
        }

        #endregion

        #region "WaitVaccumMoveNomal : Waring"
        /// <summary>
        /// Polled while cutting to confirm the vacuum has reached normal running in one of three
        /// wait steps. It times how long isVaccumRunNormal stays false and raises
        /// Alarm_DI_WaitVacuumMoveNomal once the wait exceeds
        /// SystemParaList.WaitVaccumRunNormalAlarmTime. When the vacuum is normal it reports Yes to
        /// CutTask so the cut sequence can advance.
        /// </summary>
        private void WaitVaccumMoveNomal()
        {
            if (m_curTask == SysRunStatus.Cutting && (m_curCutTask == CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI
                || m_curCutTask == CutTaskEnum.T1_BZBC_OpenVaccum_RunNomal_WaitDI || m_curCutTask == CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel))
            {
                if (!isVaccumRunNormal())
                {
                    if (!diLoseTime_WaitVacuumMoveNomal)
                    {
                        diLoseTime_WaitVacuumMoveNomal = true;
                        if (dilosetime_WaitVacuumMoveNomal_Watch.IsRunning) dilosetime_WaitVacuumMoveNomal_Watch.Stop();
                        dilosetime_WaitVacuumMoveNomal_Watch.Reset();
                        dilosetime_WaitVacuumMoveNomal_Watch.Start();
                    }
                    else
                    {
                        // The configured time is in seconds and ElapsedMilliseconds counts
                        // milliseconds, hence the factor of 1000. A setting of 5, for example,
                        // gives a 5000 ms limit.
                        if (dilosetime_WaitVacuumMoveNomal_Watch.ElapsedMilliseconds
                            > (SystemParaList.WaitVaccumRunNormalAlarmTime * 1000))
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_WaitVacuumMoveNomal))
                            {
                                Global.curInfo = Info.Alarm_DI_WaitVacuumMoveNomal;
                            }
                            // Clearing the flag after the alarm makes the next failing call open a
                            // fresh timing window instead of re-raising on every poll.
                            if (dilosetime_WaitVacuumMoveNomal_Watch.IsRunning) dilosetime_WaitVacuumMoveNomal_Watch.Stop();
                            dilosetime_WaitVacuumMoveNomal_Watch.Reset();
                            diLoseTime_WaitVacuumMoveNomal = false;
                        }
                    }
                }
                else if (isVaccumRunNormal())
                {
                    if (Global.curInfo == Info.Alarm_DI_WaitVacuumMoveNomal)
                        Global.curInfo = Info.Space;

                    // CutTask receives Yes on every call that finds the vacuum normal during these
                    // steps. The stopwatch and flag are then reset so a later wait starts from
                    // zero.
                    CutTask(CutTaskFeedBackEnum.Yes);
                    if (dilosetime_WaitVacuumMoveNomal_Watch.IsRunning) dilosetime_WaitVacuumMoveNomal_Watch.Stop();
                    dilosetime_WaitVacuumMoveNomal_Watch.Reset();
                    diLoseTime_WaitVacuumMoveNomal = false;
                }
            }
            else
            {
                // Outside the three wait steps the check is idle: its own alarm is withdrawn and
                // timing is reset so a later wait does not start with stale elapsed time.
                if (Global.curInfo == Info.Alarm_DI_WaitVacuumMoveNomal)
                    Global.curInfo = Info.Space;

                if (dilosetime_WaitVacuumMoveNomal_Watch.IsRunning) dilosetime_WaitVacuumMoveNomal_Watch.Stop();
                dilosetime_WaitVacuumMoveNomal_Watch.Reset();
                diLoseTime_WaitVacuumMoveNomal = false;
            }
        }
        #endregion

        #region "CutHead Move Function"
        /// <summary>
        /// Clears Global.WaitCBeltStop and starts the belt forward at the given speed. The tidy
        /// table is driven clockwise with it during the listed change-bed steps or whenever the
        /// tidy sync button is on. The feed table is driven clockwise whenever its own sync button
        /// is on.
        /// </summary>
        private void CbeltMove(bool isFast)//水泥向前移动
        {
            Global.WaitCBeltStop = false;
            HardWareSet.DO_CBelt_MoveFast.Value = isFast;
            cbeltMove();

            if (m_curTask == SysRunStatus.Cutting
               && (m_curCutTask == CutTaskEnum.T12_ChangeBed_Aft_WaitDI
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_Bef_WaitDI))
            {//change bed
                HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                HardWareSet.DO_TidyTable_MoveCW.Value = true;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            }
            else if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                HardWareSet.DO_TidyTable_MoveCW.Value = true;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            }

            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_FeedTable_MoveFast.Value = isFast;
                HardWareSet.DO_FeedTable_MoveCW.Value = true;
                HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }
        }

        /// <summary>
        /// Reverse counterpart of CbeltMove: the belt runs back and any table pulled along is
        /// driven counter-clockwise instead of clockwise.
        /// </summary>
        private void CbeltMoveBack(bool isFast)
        {
            Global.WaitCBeltStop = false;
            HardWareSet.DO_CBelt_MoveFast.Value = isFast;
            cbeltMoveBack();

            if (m_curTask == SysRunStatus.Cutting
                && (m_curCutTask == CutTaskEnum.T12_ChangeBed_Aft_WaitDI
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_Bef_WaitDI))
            {//change bed
                HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = true;
            }
            else if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = true;
            }

            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_FeedTable_MoveFast.Value = isFast;
                HardWareSet.DO_FeedTable_MoveCW.Value = false;
                HardWareSet.DO_FeedTable_MoveCCW.Value = true;
            }
        }

        /// <summary>
        /// Stops the belt and the tables that CbeltMove would pull along. The task and sync buttons
        /// are read again here, not remembered from the move call. Stopped tables end with both
        /// direction outputs off and MoveFast on, and the belt's own speed output is not touched.
        /// </summary>
        private void CbeltMoveStop()
        {
            cbeltMoveStop();

            if (m_curTask == SysRunStatus.Cutting
               && (m_curCutTask == CutTaskEnum.T12_ChangeBed_Aft_WaitDI
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_Bef_WaitDI))
            {//change bed  stop tidytable moving
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                HardWareSet.DO_TidyTable_MoveFast.Value = true;
            }
            else if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                HardWareSet.DO_TidyTable_MoveFast.Value = true;
            }

            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_FeedTable_MoveCW.Value = false;
                HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                HardWareSet.DO_FeedTable_MoveFast.Value = true;
            }
        }

        /// <summary>
        /// Runs the tidy table clockwise. With its sync button on, the belt moves forward too, and
        /// the feed table follows only when both the tidy and feed sync buttons are on. The speed
        /// output is written only when it differs from the requested value.
        /// </summary>
        private void TidyTableMove(bool isFast)//整理台且同动时水泥台也动
        {
            if (HardWareSet.DO_TidyTable_MoveFast.Value != isFast)
                HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
            HardWareSet.DO_TidyTable_MoveCW.Value = true;
            HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_CBelt_MoveFast.Value = isFast;
                cbeltMove();
                if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_FeedTable_MoveFast.Value = isFast;
                    HardWareSet.DO_FeedTable_MoveCW.Value = true;
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                }
            }
        }
        /// <summary>
        /// Reverse counterpart of TidyTableMove: tidy table counter-clockwise, belt backward and
        /// feed table counter-clockwise, under the same nested sync-button conditions.
        /// </summary>
        private void TidyTableMoveBack(bool isFast)
        {
            if (HardWareSet.DO_TidyTable_MoveFast.Value != isFast)
                HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
            HardWareSet.DO_TidyTable_MoveCW.Value = false;
            HardWareSet.DO_TidyTable_MoveCCW.Value = true;
            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_CBelt_MoveFast.Value = isFast;
                cbeltMoveBack();
                if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_FeedTable_MoveFast.Value = isFast;
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                    HardWareSet.DO_FeedTable_MoveCCW.Value = true;
                }
            }
        }
        /// <summary>
        /// Same as TidyTableMove, except that the caller's isSyn decides whether the belt follows,
        /// not the tidy sync button input, and the tidy speed output is always written. The feed
        /// table still depends on its own sync button input.
        /// </summary>
        private void TidyTableMove_LianDong(bool isFast, bool isSyn)
        {
            HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
            HardWareSet.DO_TidyTable_MoveCW.Value = true;
            HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            if (isSyn)//同动
            {
                HardWareSet.DO_CBelt_MoveFast.Value = isFast;
                cbeltMove();
                if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_FeedTable_MoveFast.Value = isFast;
                    HardWareSet.DO_FeedTable_MoveCW.Value = true;
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                }
            }
        }

        /// <summary>
        /// Stop counterpart of TidyTableMove_LianDong. It clears the tidy table's direction outputs
        /// and, when isSyn is true, stops the belt, and stops the feed table if its sync button is
        /// on. Unlike TidyTableMoveStop it leaves every MoveFast output as it is.
        /// </summary>
        private void TidyTableMoveStop_LianDong(bool isSyn)
        {
            HardWareSet.DO_TidyTable_MoveCW.Value = false;
            HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            if (isSyn)//同动
            {
                cbeltMoveStop();
                if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                }
            }
        }
        /// <summary>
        /// Stops the tidy table and, through its sync button, the belt and the feed table. Each
        /// stopped unit's MoveFast output, the belt's included, is set back on.
        /// </summary>
        private void TidyTableMoveStop()
        {
            HardWareSet.DO_TidyTable_MoveCW.Value = false;
            HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            HardWareSet.DO_TidyTable_MoveFast.Value = true;
            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
            {
                cbeltMoveStop();
                HardWareSet.DO_CBelt_MoveFast.Value = true;
                if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                    HardWareSet.DO_FeedTable_MoveFast.Value = true;
                }
            }
        }
        /// <summary>
        /// Feed table counterpart of TidyTableMove: the feed table runs clockwise, the belt follows
        /// when the feed sync button is on, and the tidy table joins only when both sync buttons
        /// are on.
        /// </summary>
        private void FeedTableMove(bool isFast)//供料台动同动时水泥台也动
        {
            HardWareSet.DO_FeedTable_MoveFast.Value = isFast;
            HardWareSet.DO_FeedTable_MoveCW.Value = true;
            HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_CBelt_MoveFast.Value = isFast;
                cbeltMove();
                if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                }
            }
        }
        /// <summary>
        /// Reverse of FeedTableMove, with each following unit moving backward or counter-clockwise.
        /// </summary>
        private void FeedTableMoveBack(bool isFast)
        {
            HardWareSet.DO_FeedTable_MoveFast.Value = isFast;
            HardWareSet.DO_FeedTable_MoveCW.Value = false;
            HardWareSet.DO_FeedTable_MoveCCW.Value = true;
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
            {
                HardWareSet.DO_CBelt_MoveFast.Value = isFast;
                cbeltMoveBack();
                if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                    HardWareSet.DO_TidyTable_MoveCCW.Value = true;
                }
            }
        }
        /// <summary>
        /// Stops the feed table and any units FeedTableMove would pull along under the current sync
        /// buttons, leaving their MoveFast outputs on.
        /// </summary>
        private void FeedTableMoveStop()
        {
            HardWareSet.DO_FeedTable_MoveCW.Value = false;
            HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            HardWareSet.DO_FeedTable_MoveFast.Value = true;
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)//同动
            {
                cbeltMoveStop();
                HardWareSet.DO_CBelt_MoveFast.Value = true;
                if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)//同动
                {
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                    HardWareSet.DO_TidyTable_MoveFast.Value = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Decides whether the vacuum is at its normal running point. With direct digital control
        /// it reads the DI_Vacuum_MoveNomal input. Under Modbus pressure mode it compares the ADC2
        /// reading with curSetPress, but only after the cut pressure has changed. Under Modbus
        /// frequency mode it compares the drive's feedback frequency with its set frequency.
        /// </summary>
        private bool isVaccumRunNormal()
        {
            if(FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                if (MachineParaList.isPressDI)
                {
                    // Without a pending pressure change the vacuum counts as normal without any
                    // reading.
                    if (!SimpleParaList.IsAirPressCutChanged)
                        return true;
                    else
                    {
                        // Accepted when the reading is within VaccumDiff of the target, or when it
                        // is still below target but the drive already reports at least
                        // VaccumMaxFrequency. For example, target 100, VaccumDiff 5 and reading 97
                        // give a difference of 3, which passes. GetADC2 is called separately in
                        // each half of the condition.
                        if (Math.Abs(HardWare.GetADC2() - curSetPress) < MachineParaList.VaccumDiff 
                            || (HardWare.GetADC2() < curSetPress && ModbusTcpClient_Vaccum != null && ModbusTcpClient_Vaccum.Vaccum_Get_Frequency >= MachineParaList.VaccumMaxFrequency))
                        {
                            // Clearing the change flag means later calls return true from the
                            // check above until the flag is set again.
                            SimpleParaList.IsAirPressCutChanged = false;
                            return true;
                        }
                        else
                            return false;
                    }
                }
                else
                {
                    // A feedback frequency within 10 of the set frequency counts as normal: for a
                    // set value of 40, feedback 31 passes and 30 does not. A missing client counts
                    // as not normal.
                    if (ModbusTcpClient_Vaccum != null && Math.Abs(ModbusTcpClient_Vaccum.Vaccum_Get_Frequency - ModbusTcpClient_Vaccum.Vaccum_Set_Frequency) < 10)
                        return true;
                    else
                        return false;
                }
            }
            else
            {
                return HardWareSet.DI_Vacuum_MoveNomal.Value;
            }
        }

        /// <summary>
        /// Under Modbus control a drive status of 1 or 2 counts as running, and a missing client
        /// counts as stopped. Under digital control the result is the commanded VacuumMove output,
        /// not a feedback input.
        /// </summary>
        private bool isVaccumRunning()
        {
            if(FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                if (ModbusTcpClient_Vaccum == null)
                    return false;
                else if (ModbusTcpClient_Vaccum.Vaccum_Get_Sts == 2 || ModbusTcpClient_Vaccum.Vaccum_Get_Sts == 1)
                    return true;
                else
                    return false;
            }
            else
            {
                return HardWareSet.DO_Vacuum_VacuumMove.Value;
            }
        }
        /// <summary>
        /// Starts the vacuum through the control path FactoryParaList selects. Under Modbus, the
        /// target frequency is pressToFrequency(AirPressCut) in pressure mode or AirPressCut itself
        /// otherwise. It is written to the client and passed to Set_BaudRate, then Set_Start is
        /// sent and Vaccum_IsStart is set. With no client nothing is sent and Vaccum_IsStart is
        /// unchanged.
        /// </summary>
        public static void Vaccum_Start()
        {
            if(FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                if (ModbusTcpClient_Vaccum != null)
                {
                    if (MachineParaList.isPressDI)
                        ModbusTcpClient_Vaccum.Vaccum_Set_Frequency = pressToFrequency(SimpleParaList.AirPressCut);
                    else
                        ModbusTcpClient_Vaccum.Vaccum_Set_Frequency = SimpleParaList.AirPressCut;
                    ModbusTcpClient_Vaccum.Set_BaudRate(ModbusTcpClient_Vaccum.Vaccum_Set_Frequency);
                    ModbusTcpClient_Vaccum.Set_Start();
                    Vaccum_IsStart = true;

                }
            }
            else
            {
                HardWareSet.DO_Vacuum_VacuumMove.Value = true;
            }
        }
        /// <summary>
        /// Under Modbus it sends Set_Stop and clears Vaccum_IsStart only when a client exists.
        /// Under digital control the output is switched off only if it is enabled.
        /// </summary>
        public static void Vaccum_Stop()
        {
            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                if (ModbusTcpClient_Vaccum != null)
                {
                    ModbusTcpClient_Vaccum.Set_Stop();
                    Vaccum_IsStart = false;
                }
            }
            else
            {
                if (HardWareSet.DO_Vacuum_VacuumMove.Enable)
                    HardWareSet.DO_Vacuum_VacuumMove.Value = false;
            }
        }

        //复位
        public static void Vaccum_Reset(bool value)
        {
            // Under Modbus the value argument is not used and the control register is set to 7.
            // Under digital control, value is written to the VacuumPreSet output, gated on the
            // VacuumMove output's Enable flag.
            if(FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {    
                if (ModbusTcpClient_Vaccum != null)
                    ModbusTcpClient_Vaccum.Vaccum_Set_CtrlVaccum = 7;
            } 
            else
            {
                if (HardWareSet.DO_Vacuum_VacuumMove.Enable)
                    HardWareSet.DO_Vacuum_VacuumPreSet.Value = value;
            }
        }

        /// <summary>
        /// Forwards to FormShowCtrl.WholeShow with no checks of its own.
        /// </summary>
        public void SomeFile_WholeShow()
        {
            FormShowCtrl.WholeShow();
        }

        //当前执行任务
        public static SysRunStatus CurTask
        {
            get
            {
                return m_curTask;
            }
        }

        /// <summary>
        /// Only sets the isTestingYaLiHengDing flag. The run status is switched separately by
        /// ChangeDebugYaLiHengDing.
        /// </summary>
        public static void StartDebugYaLiHengDing()
        {
            isTestingYaLiHengDing = true;
        }

        public static void StopDebugYaLiHengDing()
        {
            isTestingYaLiHengDing = false;
        }

        /// <summary>
        /// Switches the run status to Debug_YaLiHengDing and keeps the previous status in
        /// m_curTask_Old for backDebugYaLiHengDing. Calls must be paired, because a second call
        /// before restoring saves Debug_YaLiHengDing itself as the old status.
        /// </summary>
        public static void ChangeDebugYaLiHengDing()
        {
            m_curTask_Old = m_curTask;
            m_curTask = SysRunStatus.Debug_YaLiHengDing;
        }

        public static void backDebugYaLiHengDing()
        {
            // Restores whatever m_curTask_Old holds, so without a prior ChangeDebugYaLiHengDing it
            // writes back an older saved status.
            m_curTask = m_curTask_Old;
        }

        /// <summary>
        /// Sets the status to Ready directly and leaves m_curTask_Old untouched.
        /// </summary>
        public static void SysStatusInit()
        {
            m_curTask = SysRunStatus.Ready;
        }

        /// <summary>
        /// Sets VacuumPress to AirPressCut whenever the machine is not cutting. During cutting it
        /// does so only while the cut task is at its default value or is one of the listed
        /// confirmation, positioning, vacuum-wait and marking steps. In any other cutting step
        /// VacuumPress keeps the value it already has.
        /// </summary>
        public void SetVacuumPressRealTime()
        {
            if (m_curTask != SysRunStatus.Cutting)
                VacuumPress = SimpleParaList.AirPressCut;
            else if (m_curCutTask == default(CutTaskEnum)
                    || m_curCutTask == CutTaskEnum.T1_ConfirmCutLocus_WaitBtn
                    || m_curCutTask == CutTaskEnum.T1_ContinueCut_WaitBtn
                    || m_curCutTask == CutTaskEnum.T1_IsMovedCloth_WaitBtn
                    || m_curCutTask == CutTaskEnum.T2_OpenVaccum_Run_WaitDI
                    || m_curCutTask == CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI
                    || m_curCutTask == CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI
                    || m_curCutTask == CutTaskEnum.T1_BZBC_OpenVaccum_RunNomal_WaitDI
                    || m_curCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI
                    || m_curCutTask == CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone
                    || m_curCutTask == CutTaskEnum.T4_ConfirmSecPos_WaitDI
                    || m_curCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone
                    || m_curCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI
                    || m_curCutTask == CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone
                    || m_curCutTask == CutTaskEnum.T5_ConfirmThirdPos_WaitDI
                    || m_curCutTask == CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI
                    || m_curCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone
                    || m_curCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI
                    || m_curCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_Move_WaitMDone
                    || m_curCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI
                    || m_curCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI
                    || m_curCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Move_WaitMDone
                    || m_curCutTask == CutTaskEnum.T55_SomeFile_NextOrgPos_WaitMDone
                    || m_curCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDone
                    || m_curCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI
                    || m_curCutTask == CutTaskEnum.T6_AreaCheck_Confirm_WaitDI
                    || m_curCutTask == CutTaskEnum.T6_AreaCheck_Move_WaitMDone
                    || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI
                    || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI
                    || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone
                    || m_curCutTask == CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI
                    || m_curCutTask == CutTaskEnum.T7_AdjustPlaten_Move_WaitDone
                    || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load
                    || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_WaitDone
                    || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load
                    || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_WaitDone)
                VacuumPress = SimpleParaList.AirPressCut;
        }

        #region 文件操作combxContainter响应的函数
        /// <summary>
        /// Looks for the file in the cut-file manager's directory, joining the directory and the
        /// name with a backslash.
        /// </summary>
        public bool IsExistFile(string filename)
        {
            return File.Exists(Manager_CutFile.GetInstance().FileDirectory + "\\" + filename);
        }
        /// <summary>
        /// Shows the Modbus data sheet only when FactoryParaList.TouchScreenExit is on and a Modbus
        /// object exists, and otherwise does nothing. NeedShowModbusTest tests the same two
        /// conditions.
        /// </summary>
        public void Modbus_ShowDataSheet()
        {
            if (FactoryParaList.TouchScreenExit)
                if (Modbus != null)
                    Modbus.ShowDataSheet();
        }
        public void Modbus_ShowDataSheet_Vaccum()
        {
            // The vacuum data sheet's server is created on first use and kept until UnInit.
            if (Modbus_Vaccum == null)
            {
                Modbus_Vaccum = new TCPModbus_Vaccum();
                Modbus_Vaccum.Init(this);
            }
            Modbus_Vaccum.ShowDataSheet();
        }
        #endregion

        #region 屏显
        /// <summary>
        /// Converts a length in millimetres to the main form's display unit by dividing by that
        /// unit's size in millimetres. For example, 254 mm shows as 25.4 in CM and 10 in INCH, and
        /// 609.6 mm shows as 2 in FEET. An unlisted unit gives 0.
        /// </summary>
        public double GetShowUnitData(double data)
        {
            switch (MachineParaList.DisUnit_MainFormShow)
            {
                case DisUnit_Enum.MM:
                    return data;
                case DisUnit_Enum.CM:
                    return data / 10.0;
                case DisUnit_Enum.DM:
                    return data / 100.0;
                case DisUnit_Enum.M:
                    return data / 1000.0;
                case DisUnit_Enum.INCH:
                    return data / 25.4;
                case DisUnit_Enum.FEET:
                    return data / 304.8;
                default: return 0;
            }
        }
        /// <summary>
        /// Returns the localized label for the unit GetShowUnitData converts to, or an empty string
        /// for an unlisted unit. The two switches match only while both list the same cases.
        /// </summary>
        public string GetShowUnit()
        {
            switch (MachineParaList.DisUnit_MainFormShow)
            {
                case DisUnit_Enum.MM:
                    return Language.MachineParaForm_Option_DisUnit_MainFormShow_mm;
                case DisUnit_Enum.CM:
                    return Language.MachineParaForm_Option_DisUnit_MainFormShow_cm;
                case DisUnit_Enum.DM:
                    return Language.MachineParaForm_Option_DisUnit_MainFormShow_dm;
                case DisUnit_Enum.M:
                    return Language.MachineParaForm_Option_DisUnit_MainFormShow_m;
                case DisUnit_Enum.INCH:
                    return Language.MachineParaForm_Option_DisUnit_MainFormShow_inch;
                case DisUnit_Enum.FEET:
                    return Language.MachineParaForm_Option_DisUnit_MainFormShow_feet;
                default: return "";
            }
        }


        /// <summary>
        /// These read-only properties expose fields of the vacuum Modbus client and return 0 when
        /// no client exists, so a 0 cannot tell a missing client from a real zero value. The
        /// Vaccum_ properties further down read the same fields.
        /// </summary>
        public int ModbusVaccum_Set_Frequency
        {
            get { 
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Set_Frequency;
                else
                    return 0;
            }
        }
        public int ModbusVaccum_Get_AlarmMsg
        {
            get
            {
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Get_AlarmMsg;
                else
                    return 0;
            }
        }
        public int ModbusVaccum_Get_Frequency
        {
            get { 
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Get_Frequency;
                else
                    return 0;
            }
        }
        public int ModbusVaccum_Get_Sts
        {
            get { 
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Get_Sts;
                else
                    return 0;
            }
        }

        public int ModbusVaccum_Set_CtrlVaccum
        {
            get { 
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Set_CtrlVaccum;
                else
                    return 0;
            }
        }

        public bool NeedShowModbusTest
        {
            get
            {
                if (FactoryParaList.TouchScreenExit)
                    if (Modbus != null)
                        return true;
                    else
                        return false;
                else
                    return false;
            }
        }
        #endregion
        /// <summary>
        /// Write-only, and the value is dropped when there is no vacuum client.
        /// </summary>
        public int Vaccum_Set_Frequency
        {
            set
            {
                if (ModbusTcpClient_Vaccum != null)
                    ModbusTcpClient_Vaccum.Vaccum_Set_Frequency = value;
                
            }
        }

        public int Vaccum_Get_Frequency
        {
            get
            {
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Get_Frequency;
                else
                    return 0;
            }
        }
        public int Vaccum_Get_Sts
        {
            get
            {
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Get_Sts;
                else
                    return 0;
            }
        }
        public int Vaccum_Get_AlarmMsg
        {
            get
            {
                if (ModbusTcpClient_Vaccum != null)
                    return ModbusTcpClient_Vaccum.Vaccum_Get_AlarmMsg;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Write-only control register, the same field Vaccum_Reset sets to 7 under Modbus. The
        /// value is dropped without a client.
        /// </summary>
        public int Vaccum_Set_CtrlVaccum
        {
            set
            {
                if (ModbusTcpClient_Vaccum != null)
                    ModbusTcpClient_Vaccum.Vaccum_Set_CtrlVaccum = value;
            }
        }
        #region 调试界面
        public void HistoryTest()
        {

        }
        /// <summary>
        /// Flips Global.IRectify_TestCtrl on each call.
        /// </summary>
        public void JiuPianJueDui_XiangDui()
        {
            Global.IRectify_TestCtrl = !Global.IRectify_TestCtrl;
        }
        /// <summary>
        /// Empties FormShow.adcList.
        /// </summary>
        public static void ClearJiupianData()
        {
            FormShow.adcList.Clear();
        }
        #endregion

        #region 历史记录管理
        /// <summary>
        /// The history members in this region are static pass-throughs to History that add no
        /// checks of their own.
        /// </summary>
        public static string History_GetResentHistoryDirectory()
        {
            return History.GetRecentHistoryDirectory();
        }
        public static string History_GetWholeHistoryDirectory()
        {
            return History.GetWholeHistoryDirectory();
        }
        public static void History_ReadFile(string path, HistoryInfo info)
        {
            History.ReadFile(path, info);
        }
        public static void History_Del_ALL()
        {
            History.Del_ALL();
        }
        public static void History_Del_Year(int year)
        {
            History.Del_Year(year);
        }
        public static void History_Del_Month(int year, int month)
        {
            History.Del_Month(year, month);
        }
        public static void History_Del_Day(int year, int month, int day)
        {
            History.Del_Day(year, month, day);
        }
        public static void History_Del_File(int year, int month, int day, string file)
        {
            History.Del_File(year, month, day, file);
        }
        public static void History_Del_File(string filepath)
        {
            History.Del_File(filepath);
        }
        public static void HistoryExport(string path)
        {
            History.Export(path);
        }
        #endregion

        #region 任务列表
        /// <summary>
        /// Hands the path and name to FileReader.ReadGbrFileTest and leaves the job list flag as it
        /// is.
        /// </summary>
        public void JobList_Add_Test(string path, string name)
        {
            FileReader.ReadGbrFileTest(path, name);
        }
        /// <summary>
        /// Reads m_jobList_Changed. JobList_FormChanged only clears it, and nothing in this file
        /// sets it.
        /// </summary>
        public bool JobList_Changed
        {
            get
            {
                return m_jobList_Changed;
            }
        }
        public void JobList_FormChanged()
        {
            m_jobList_Changed = false;
        }
        private void JobList_ChangeNextJob()
        {

        }
        #endregion

        /// <summary>
        /// Saves the current SimpleParaList as a template under ParaPath, named filename plus a
        /// .para extension, so "A" becomes ParaPath\A.para. An existing file is never overwritten:
        /// the method then writes nothing and returns false, and it returns true after writing.
        /// </summary>
        public static bool CreateTemplate(string filename)
        {
            string path = ParaPath + "\\" + filename + ".para";
            if (File.Exists(path))
            {
                return false;
            }
            else
            {
                SimpleParaList.WriteFile(path);
                return true;
            }
        }
    }
}
