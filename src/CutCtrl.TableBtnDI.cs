/*
 * Turns digital-input events from buttons, foot pedals and a stop-position sensor into motion of
 * the conveyor belt, the tidy table, the feed table and a Y-direction axis jog. The belt handlers
 * share one shape: they first check the machine's configuration, then compute isEnableDI for their
 * button and pass a state gate on the shared m_curTask. A refused press sets Global.curInfoWarn to
 * Msg_RaiseKnifePunch; an accepted press starts motion and records CBeltMoveP or CBeltMoveN, and a
 * release or stop puts m_curTask back to Ready or Space from Homestatus. The size and origin
 * buttons reset the stop-position counters before starting a worker thread, and the DI28 sensor
 * event feeds the software counter that CBeltStopPosNum returns. The tidy and feed tables choose
 * per event between a synced mode that reuses the belt gate and state and an independent mode that
 * leaves m_curTask alone.
 */
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using adtoCommon;

namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// Switches off axes 1 through 8 one after another in ascending order. The result of each
        /// AX_AxisOff call is not read, so nothing here reacts to one axis refusing.
        /// </summary>
        private void sevOff()
        {
            HardWare.AX_AxisOff(1);
            HardWare.AX_AxisOff(2);
            HardWare.AX_AxisOff(3);
            HardWare.AX_AxisOff(4);
            HardWare.AX_AxisOff(5);
            HardWare.AX_AxisOff(6);
            HardWare.AX_AxisOff(7);
            HardWare.AX_AxisOff(8);
        }

        /// <summary>
        /// Fast belt pedal: a press runs the belt with CbeltMove(true) and a release stops it,
        /// provided the state gate below lets the event through.
        /// </summary>
        private void HardWare_DI41_Event_CBeltFootBtnFast(bool value)
        {
            // E0909 machines and machines configured with no belt control ignore this input. The
            // same two-part check opens all the belt button handlers here except the stop button.
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909 || FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None) return;
            // tmpvalue only matters in the gate, where it decides whether Cutting and CutPlastic
            // accept this pedal.
            bool tmpvalue = isEnableDI(DIBtn.CBeltFootBtnFast);
            // Read with De Morgan, the branch runs when m_curTask is CBeltMoveP, CBeltMoveN, Ready
            // or Space, or is Cutting or CutPlastic while tmpvalue is true. For example, Cutting
            // with tmpvalue false fails every clause, so the pedal is ignored during the cut.
            if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
            {
                // This check comes before the press/release split but covers only the press, so
                // a release always reaches CbeltMoveStop.
                if (value && !IsCbeltCanRun)
                {
                    // The warning is the only effect of a refused press; the belt and m_curTask
                    // are left as they are.
                    Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                    return;
                }
                if (value)
                {
                    // The fast pedal passes true and the slow pedal passes false. The pedal calls
                    // CbeltMove directly instead of toggling on the fast output as the CW button
                    // does.
                    CbeltMove(true);
                    // During Cutting or CutPlastic the belt moves but m_curTask keeps the cutting
                    // state, so the cutting sequence's state is not overwritten.
                    if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        m_curTask = SysRunStatus.CBeltMoveP;
                }
                else
                {
                    // A release stops the belt whichever pedal or button started it.
                    CbeltMoveStop();
                    if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                    {
                        // Ready is chosen only when Homestatus is Init; any other home status
                        // gives Space. Every state reset in this file uses this rule.
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                }
            }
        }
        /// <summary>
        /// Slow belt pedal: same flow as the fast pedal except that the press calls
        /// CbeltMove(false). It still records CBeltMoveP, so the fast and slow pedals leave the
        /// same state.
        /// </summary>
        private void HardWare_DI40_Event_CBeltFootBtnSlow(bool value)
        {
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909 || FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None) return;
            bool tmpvalue = isEnableDI(DIBtn.CBeltFootBtnSlow);
            // Same state gate as the fast pedal. As there, the IsCbeltCanRun check covers only
            // the press, so a release always reaches CbeltMoveStop.
            if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
            {
                if (value)
                {
                    if (!IsCbeltCanRun)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                        return;
                    }
                    CbeltMove(false);
                    if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        m_curTask = SysRunStatus.CBeltMoveP;
                }
                else
                {
                    CbeltMoveStop();
                    if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                    {
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                }
            }
        }
        /// <summary>
        /// Size button: on a press in Ready or Space it resets the run and stop-position counters
        /// and starts CBeltSizethreadRun on a new thread. A release does nothing.
        /// </summary>
        private void HardWare_DI29_Event_SizeBtn(bool value)
        {
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909 || FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None) return;
            bool tmpvalue = isEnableDI(DIBtn.CbeltSizeBtn);
            // Unlike the other belt buttons, this gate has no cutting clause. It also needs
            // CBeltHomestatus, not Homestatus, to be Init, so it is refused before the belt itself
            // has that home status.
            if ((m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space) && CBeltHomestatus == HomeStatusEnum.Init)
            {
                if (value)
                {
                    if (!IsCbeltCanRun)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                        return;
                    }
                    // The state is set before the thread starts. None of the belt button gates
                    // here accepts CBeltSizeMoveing except the stop button, so pedals and CW/CCW
                    // are ignored while the size move runs.
                    m_curTask = SysRunStatus.CBeltSizeMoveing;
                    // The counting flag is cleared, the count is zeroed, and then counting is
                    // switched back on, so m_CBeltRunNum starts from 0 with counting enabled.
                    m_startCalCBeltRunNum = false;
                    m_CBeltRunNum = 0;
                    m_startCalCBeltRunNum = true;
                    // The stop-position counts are cleared before the worker starts, so it begins
                    // with CBeltStopPosNum at 0.
                    CBeltStopNumReset();
                    // A new Thread is a foreground thread by default, and the reference is
                    // dropped. The handler returns at once while CBeltSizethreadRun keeps running.
                    ThreadStart threadstart = new ThreadStart(CBeltSizethreadRun);
                    Thread thread = new Thread(threadstart);
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Zeroes the stop-position counters. It clears the hardware reverse counts on the
        /// stop-position channel and the channel after it, the two fields that mirror those counts,
        /// and the software count kept by the DI28 event.
        /// </summary>
        private void CBeltStopNumReset()
        {
            // Count is the value written into both hardware counters; it is passed by ref and
            // starts at 0.
            uint Count = 0;
            // The first argument 4 and the last argument 1 are passed unchanged to both calls;
            // only the channel differs, Channel + 1 here and Channel in the next call.
            GuGaoAPI_Old.GT_SetDiReverseCount(4, (short)(HardWareSet.DI_CBelt_StopPos.Instance.Channel + 1), ref Count, 1);
            GuGaoAPI_Old.GT_SetDiReverseCount(4, (short)HardWareSet.DI_CBelt_StopPos.Instance.Channel, ref Count, 1);
            // The mirror fields are zeroed here so they match the cleared hardware until the next
            // read of CBeltStopPosNum refreshes them.
            GT_SetDiReverseCount_num1 = 0;
            GT_SetDiReverseCount_num2 = 0;
            // Through the setter this always zeroes _cbeltStopPosNum, whatever value is assigned.
            CBeltStopPosNum = 0;
        }

        /// <summary>
        /// The getter reads both hardware reverse counts into GT_SetDiReverseCount_num1 and
        /// GT_SetDiReverseCount_num2 as a side effect, but returns the software count
        /// _cbeltStopPosNum. For example, after three DI28 true events since the last reset it
        /// returns 3, whatever the hardware counts are.
        /// </summary>
        private int CBeltStopPosNum
        {
            get
            {
                uint Count;
                GuGaoAPI_Old.GT_GetDiReverseCount(4, (short)(HardWareSet.DI_CBelt_StopPos.Instance.Channel + 1), out Count, 1);
                GT_SetDiReverseCount_num1 = Count;
                GuGaoAPI_Old.GT_GetDiReverseCount(4, (short)HardWareSet.DI_CBelt_StopPos.Instance.Channel, out Count, 1);
                GT_SetDiReverseCount_num2 = Count;
                // The Count values read above go only into the mirror fields and have no effect on
                // the return value.
                return _cbeltStopPosNum;
            }
            set
            {
                // value is ignored. Setting CBeltStopPosNum = 5 still leaves the count at 0.
                _cbeltStopPosNum = 0;
            }
        }
        /// <summary>
        /// Stop-position sensor: each true event adds one to the software count. There is no
        /// configuration or state check, so pulses are counted in any machine state.
        /// </summary>
        private void HardWare_DI28_Event_CBeltStopPos(bool value)
        {
            if (value)
            {
                // Only true events are counted; a false event changes nothing.
                _cbeltStopPosNum++;
                // The stopwatch is restarted only when it is already running; this handler never
                // starts it from a stopped state.
                if (CBeltStopPos_StopWatch.IsRunning)
                {
                    // Stop, Reset and Start zero the elapsed time, so while timing is active
                    // Elapsed measures the time since the latest stop-position pulse.
                    CBeltStopPos_StopWatch.Stop();
                    CBeltStopPos_StopWatch.Reset();
                    CBeltStopPos_StopWatch.Start();
                }
            }
        }

        /// <summary>
        /// Belt origin button: on a press it enters CBeltHome, clears the stop-position counters
        /// and starts CBeltORGthreadRun on a new foreground thread. A release does nothing.
        /// </summary>
        private void HardWare_DI28_Event_CBeltORGBtn(bool value)
        {
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909 || FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None) return;
            bool tmpvalue = isEnableDI(DIBtn.CBeltORGBtn);

            // This gate accepts only CBeltMoveP, CBeltMoveN, Ready or Space. It has no Cutting or
            // CutPlastic clause, so tmpvalue has no influence and a press during cutting is
            // ignored.
            if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                m_curTask != SysRunStatus.Ready) || m_curTask == SysRunStatus.Space)
            {
                if (value)
                {
                    if (!IsCbeltCanRun)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                        return;
                    }
                    // CBeltHome is set before the thread starts. The pedal, CW/CCW and stop gates
                    // here do not list CBeltHome, so those buttons are ignored during the homing
                    // run.
                    m_curTask = SysRunStatus.CBeltHome;
                    CBeltStopNumReset();
                    ThreadStart threadstart = new ThreadStart(CBeltORGthreadRun);
                    Thread thread = new Thread(threadstart);
                    thread.Start();
                }
            }
        }
        /// <summary>
        /// Belt stop button: a press drops the fast output, stops the belt or asks for a stop
        /// depending on CBeltPosMode, and resets the state. A release is ignored.
        /// </summary>
        private void HardWare_DI27_Event_CBeltMoveStopBtn(bool value)
        {
            // Only the no-belt-control setting is checked here, so this handler, unlike the other
            // belt buttons, also runs on E0909 machines.
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None) return;
            bool tmpvalue = isEnableDI(DIBtn.CBeltMoveStopBtn);
            // The debug log records tmpvalue and the current task before the gate is evaluated.
            if (IsLog)
                LogWhole.log.Debug("StoplStart" + tmpvalue.ToString() + "--ta:" + m_curTask.ToString());
            // The accepted states are CBeltMoveP, CBeltMoveN, CBeltSizeMoveing, Space, and Cutting
            // or CutPlastic while tmpvalue is true. Ready is absent, so a press in Ready does
            // nothing. CBeltSizeMoveing is present, which makes this the only button here that can
            // end a size move.
            if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                m_curTask != SysRunStatus.CBeltSizeMoveing && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
            {
                if (IsLog)
                {
                    LogWhole.log.Debug("StoplStart");
                }
                if (value)
                {
                    // The fast output is cleared first, in both positioning modes.
                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                    // With BianMaQi positioning the belt is stopped directly. In any other mode
                    // this handler only sets Global.WaitCBeltStop and does not call CbeltMoveStop.
                    if (FactoryParaList.CBeltPosMode == CBeltPosModeEnum.BianMaQi)
                    {
                        CbeltMoveStop();
                    }
                    else
                        Global.WaitCBeltStop = true;
                    // The state goes back to Ready or Space in both modes, even when only the
                    // WaitCBeltStop flag was set.
                    if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                    {
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                }
            }
        }
        /// <summary>
        /// Belt CCW button: a press runs the belt backwards through CbeltMoveBack and records
        /// CBeltMoveN.
        /// </summary>
        private void HardWare_DI26_Event_CBeltMoveCCWBtn(bool value)
        {
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909 || FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None) return;
            // With GangMaoStopType set, releasing the button acts as a stop-button press, so the
            // belt runs only while the button is held. That press goes through the stop handler's
            // own gate and positioning mode. Execution then continues here, but the rest does
            // nothing for a release.
            if (!value && FactoryParaList.GangMaoStopType)
            {
                HardWare_DI27_Event_CBeltMoveStopBtn(true);
            }
            bool tmpvalue = isEnableDI(DIBtn.CBeltMoveCCWBtn);
            // The gate is the same as the pedals' gate, using the CCW button's enable flag.
            if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
            {
                if (value)
                {
                    if (!IsCbeltCanRun)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                        return;
                    }
                    // A first press from Ready, Space or CBeltMoveP passes false. A press while
                    // already in CBeltMoveN, or during Cutting or CutPlastic, passes the opposite
                    // of the fast output instead.
                    if (m_curTask != SysRunStatus.CBeltMoveN && m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        CbeltMoveBack(false);
                    else
                    {
                        // For example, with DO_CBelt_MoveFast on the call gets false, and with it
                        // off the call gets true, so repeated presses alternate.
                        if (HardWareSet.DO_CBelt_MoveFast.Value)
                            CbeltMoveBack(false);
                        else
                            CbeltMoveBack(true);
                    }
                    // CBeltMoveN is recorded only outside Cutting and CutPlastic.
                    if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        m_curTask = SysRunStatus.CBeltMoveN;
                }
            }
        }
        /// <summary>
        /// Belt CW button: this mirrors the CCW handler, with CbeltMove and CBeltMoveP, and it has
        /// the same GangMaoStopType release-to-stop behaviour.
        /// </summary>
        private void HardWare_DI25_Event_CBeltMoveCWBtn(bool value)
        {
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909 || FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None) return;
            if (!value && FactoryParaList.GangMaoStopType)
            {
                HardWare_DI27_Event_CBeltMoveStopBtn(true);
            }
            bool tmpvalue = isEnableDI(DIBtn.CBeltMoveCWBtn);
            if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
            {
                if (value)
                {
                    if (!IsCbeltCanRun)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                        return;
                    }
                    // The first press passes false, except during Cutting or CutPlastic. A press
                    // while already in CBeltMoveP passes the opposite of DO_CBelt_MoveFast; for
                    // example, the output on gives false and off gives true.
                    if (m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        CbeltMove(false);
                    else
                    {
                        if (HardWareSet.DO_CBelt_MoveFast.Value)
                            CbeltMove(false);
                        else
                            CbeltMove(true);
                    }
                    if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        m_curTask = SysRunStatus.CBeltMoveP;
                }
            }
        }

        /// <summary>
        /// Read-only view of m_CBeltRunNum, the count that the size button zeroes before starting
        /// its thread.
        /// </summary>
        public int Test_m_CBeltRunNum
        {
            get { return m_CBeltRunNum; }
        }
        /// <summary>
        /// Read-only view of m_ChangeBed_needmovenum; nothing in this file writes it.
        /// </summary>
        public int Test_needmovenum
        {
            get { return m_ChangeBed_needmovenum; }
        }

        /// <summary>
        /// Linked tidy-table button: a press moves the tidy table through TidyTableMove_LianDong
        /// with true as its second argument and records CBeltMoveN; a release stops it with
        /// TidyTableMoveStop_LianDong(true). Both paths are skipped when TidyTableExit is false.
        /// </summary>
        private void HardWare_Event_TidyTableType2_LianDongMoveBtn(bool value)
        {
            if (!value)
            {
                if (!FactoryParaList.TidyTableExit)
                    return;
                // The release borrows the belt stop button's enable flag for the cutting clauses
                // of the gate.
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveStopBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    TidyTableMoveStop_LianDong(true);
                    // Unlike the belt handlers, the state is reset here without the
                    // Cutting/CutPlastic check. A release accepted during cutting therefore also
                    // leaves m_curTask at Ready or Space.
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                }
            }
            else
            {
                if (!FactoryParaList.TidyTableExit)
                    return;
                // The press borrows the belt CCW button's enable flag for its gate.
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveCCWBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        // The tidy table has its own can-run flag but raises the same warning as
                        // the belt.
                        if (!IsTidyTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        // From CBeltMoveP the first argument is false. Otherwise it toggles on the
                        // belt's fast output; for example, DO_CBelt_MoveFast on gives (false,
                        // true) and off gives (true, true).
                        if (m_curTask == SysRunStatus.CBeltMoveP)
                            TidyTableMove_LianDong(false, true);
                        else
                        {
                            if (HardWareSet.DO_CBelt_MoveFast.Value)
                                TidyTableMove_LianDong(false, true);
                            else
                                TidyTableMove_LianDong(true, true);
                        }
                        // CBeltMoveN is recorded even when the gate passed on Cutting or
                        // CutPlastic.
                        m_curTask = SysRunStatus.CBeltMoveN;
                    }
                }
            }
        }
        /// <summary>
        /// Single tidy-table button: it only avoids IOTest and Error. It has no can-run check and
        /// never changes m_curTask, and it passes false where the linked button passes true.
        /// </summary>
        private void HardWare_Event_TidyTableType2_DanDongMoveBtn(bool value)
        {
            if (!value)
            {
                if (!FactoryParaList.TidyTableExit)
                    return;
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    TidyTableMoveStop_LianDong(false);
                }
            }
            else
            {
                if (!FactoryParaList.TidyTableExit)
                    return;
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    if (value)
                    {
                        // This toggles on the tidy table's own fast output: on gives (false,
                        // false) and off gives (true, false).
                        if (HardWareSet.DO_TidyTable_MoveFast.Value)
                            TidyTableMove_LianDong(false, false);
                        else
                            TidyTableMove_LianDong(true, false);
                    }
                }
            }
        }
        /// <summary>
        /// Tidy-table fast pedal: the DI_TidyTable_SynMoveBtn input picks between the synced branch
        /// and the independent branch.
        /// </summary>
        private void HardWare_DI37_Event_TidyTableFootBtnFast(bool value)
        {
            if (!FactoryParaList.TidyTableExit)
                return;
            // The selector is read again on every event, so if it changes while the pedal is held,
            // the press and the release can take different branches.
            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)
            {
                // The synced branch reuses the belt fast pedal's enable flag and gate.
                bool tmpvalue = isEnableDI(DIBtn.CBeltFootBtnFast);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsTidyTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        // Coming from CBeltMoveN the table starts with false; from any other
                        // accepted state it starts with true.
                        if (m_curTask == SysRunStatus.CBeltMoveN)
                            TidyTableMove(false);
                        else
                        {
                            TidyTableMove(true);
                        }
                        // CBeltMoveP is recorded even during Cutting or CutPlastic, although the
                        // release below does check for those states.
                        m_curTask = SysRunStatus.CBeltMoveP;
                    }
                    else
                    {
                        TidyTableMoveStop();
                        if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        {
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                    }
                }
            }
            else
            {
                // In independent mode only IOTest and Error block the pedal. The press moves with
                // true and the release stops, and m_curTask is not changed.
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    if (value)
                    {
                        TidyTableMove(true);
                    }
                    else
                    {
                        TidyTableMoveStop();
                    }
                }
            }
        }
        /// <summary>
        /// Tidy-table slow pedal: same as the fast pedal, except that both branches call
        /// TidyTableMove(false).
        /// </summary>
        private void HardWare_DI36_Event_TidyTableFootBtnSlow(bool value)
        {
            if (!FactoryParaList.TidyTableExit)
                return;
            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltFootBtnSlow);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsTidyTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        TidyTableMove(false);
                        m_curTask = SysRunStatus.CBeltMoveP;
                    }
                    else
                    {
                        TidyTableMoveStop();
                        if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        {
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                    }
                }
            }
            else
            {
                // In independent mode only IOTest and Error block it, and the state is left alone.
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {

                    if (value)
                    {
                        TidyTableMove(false);
                    }
                    else
                    {
                        TidyTableMoveStop();
                    }
                }
            }
        }
        /// <summary>
        /// Tidy-table stop input. It is also called with true by the CW and CCW handlers when
        /// ShiLiaoTaiStopType makes a release act as a stop.
        /// </summary>
        private void HardWare_DI35_Event_TidyTableStop(bool value)
        {
            if (!FactoryParaList.TidyTableExit)
                return;

            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveStopBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        TidyTableMoveStop();
                        // The synced stop resets the state even when the gate passed on Cutting or
                        // CutPlastic.
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                }
            }
            else
            {
                // value is not checked here, so in independent mode both a press and a release
                // stop the table.
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    TidyTableMoveStop();
                }
            }
        }
        /// <summary>
        /// Tidy-table CW button: in synced mode it moves the table forward and records CBeltMoveP;
        /// in independent mode it only moves the table. Neither mode stops on release unless
        /// ShiLiaoTaiStopType is set.
        /// </summary>
        private void HardWare_DI33_Event_TidyTableMoveCW(bool value)
        {
            if (!FactoryParaList.TidyTableExit)
                return;
            // With ShiLiaoTaiStopType set, a release acts as a stop press through the stop
            // handler, which goes through that handler's gate in synced mode.
            if (!value && FactoryParaList.ShiLiaoTaiStopType)
            {
                HardWare_DI35_Event_TidyTableStop(true);
            }
            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveCWBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsTidyTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        // From CBeltMoveN the first call passes false. From any other accepted
                        // state, Ready included, the argument toggles on DO_CBelt_MoveFast, the
                        // belt's output rather than the tidy table's.
                        if (m_curTask == SysRunStatus.CBeltMoveN)
                            TidyTableMove(false);
                        else
                        {
                            if (HardWareSet.DO_CBelt_MoveFast.Value)
                                TidyTableMove(false);
                            else
                                TidyTableMove(true);
                        }
                        m_curTask = SysRunStatus.CBeltMoveP;
                    }
                }
            }
            else
            {
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    if (value)
                    {
                        // The independent mode toggles on DO_TidyTable_MoveFast instead: on gives
                        // false and off gives true.
                        if (HardWareSet.DO_TidyTable_MoveFast.Value)
                            TidyTableMove(false);
                        else
                            TidyTableMove(true);
                    }
                }
            }
        }
        /// <summary>
        /// Tidy-table CCW button: this mirrors the CW handler, using TidyTableMoveBack and
        /// recording CBeltMoveN, with the same release-to-stop option.
        /// </summary>
        private void HardWare_DI34_Event_TidyTableMoveCCW(bool value)
        {
            if (!FactoryParaList.TidyTableExit)
                return;
            if (!value && FactoryParaList.ShiLiaoTaiStopType)
            {
                HardWare_DI35_Event_TidyTableStop(true);
            }
            if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveCCWBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsTidyTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        // From CBeltMoveP the first call passes false. Otherwise it toggles on the
                        // belt's fast output in synced mode.
                        if (m_curTask == SysRunStatus.CBeltMoveP)
                            TidyTableMoveBack(false);
                        else
                        {
                            if (HardWareSet.DO_CBelt_MoveFast.Value)
                                TidyTableMoveBack(false);
                            else
                                TidyTableMoveBack(true);
                        }
                        m_curTask = SysRunStatus.CBeltMoveN;
                    }
                }
            }
            else
            {
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    if (value)
                    {
                        if (HardWareSet.DO_TidyTable_MoveFast.Value)
                            TidyTableMoveBack(false);
                        else
                            TidyTableMoveBack(true);
                    }
                }
            }
        }

        /// <summary>
        /// Feed-table fast pedal: the same flow as the tidy-table fast pedal, with the feed table's
        /// selector, can-run flag and motion calls.
        /// </summary>
        private void HardWare_DI_Event_FeedTable_FootBtnFast(bool value)
        {
            if (!FactoryParaList.FeedTableExit)
                return;
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltFootBtnFast);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsFeedTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        // Coming from CBeltMoveN the table starts with false; from any other
                        // accepted state it starts with true.
                        if (m_curTask == SysRunStatus.CBeltMoveN)
                            FeedTableMove(false);
                        else
                        {
                            FeedTableMove(true);
                        }
                        m_curTask = SysRunStatus.CBeltMoveP;
                    }
                    else
                    {
                        FeedTableMoveStop();
                        if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        {
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                    }
                }
            }
            else
            {
                // In independent mode only IOTest and Error block it, and m_curTask is not
                // changed.
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    if (value)
                    {
                        FeedTableMove(true);
                    }
                    else
                    {
                        FeedTableMoveStop();
                    }
                }
            }
        }
        /// <summary>
        /// Feed-table slow pedal: both branches call FeedTableMove(false).
        /// </summary>
        private void HardWare_DI_Event_FeedTable_FootBtnSlow(bool value)
        {
            if (!FactoryParaList.FeedTableExit)
                return;
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltFootBtnSlow);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsFeedTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        FeedTableMove(false);
                        m_curTask = SysRunStatus.CBeltMoveP;
                    }
                    else
                    {
                        FeedTableMoveStop();
                        if (m_curTask != SysRunStatus.Cutting && m_curTask != SysRunStatus.CutPlastic)
                        {
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                    }
                }
            }
            else
            {
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {

                    if (value)
                    {
                        FeedTableMove(false);
                    }
                    else
                    {
                        FeedTableMoveStop();
                    }
                }
            }
        }
        /// <summary>
        /// Feed-table stop input: synced mode resets the state without a cutting check, and
        /// independent mode stops on every edge.
        /// </summary>
        private void HardWare_DI_Event_FeedTable_Stop(bool value)
        {
            if (!FactoryParaList.FeedTableExit)
                return;

            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveStopBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        FeedTableMoveStop();
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                }
            }
            else
            {
                // value is not checked, so in independent mode a release also stops the feed
                // table.
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    FeedTableMoveStop();
                }
            }
        }
        /// <summary>
        /// Feed-table CCW button. Unlike the belt and tidy-table direction buttons, it has no
        /// release-to-stop option, so the table keeps moving after release until a stop event
        /// arrives.
        /// </summary>
        private void HardWare_DI_Event_FeedTable_MoveCCW(bool value)
        {
            if (!FactoryParaList.FeedTableExit)
                return;
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveCCWBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsFeedTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        // From CBeltMoveP the first call passes false. Otherwise synced mode
                        // toggles on the belt's DO_CBelt_MoveFast output.
                        if (m_curTask == SysRunStatus.CBeltMoveP)
                            FeedTableMoveBack(false);
                        else
                        {
                            if (HardWareSet.DO_CBelt_MoveFast.Value)
                                FeedTableMoveBack(false);
                            else
                                FeedTableMoveBack(true);
                        }
                        m_curTask = SysRunStatus.CBeltMoveN;
                    }
                }
            }
            else
            {
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    if (value)
                    {
                        // The independent mode toggles on the feed table's own fast output: on
                        // gives false and off gives true.
                        if (HardWareSet.DO_FeedTable_MoveFast.Value)
                            FeedTableMoveBack(false);
                        else
                            FeedTableMoveBack(true);
                    }
                }
            }
        }
        /// <summary>
        /// Feed-table CW button: this mirrors the CCW handler, using FeedTableMove and recording
        /// CBeltMoveP, and it also has no release-to-stop option.
        /// </summary>
        private void HardWare_DI_Event_FeedTable_MoveCW(bool value)
        {
            if (!FactoryParaList.FeedTableExit)
                return;
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                bool tmpvalue = isEnableDI(DIBtn.CBeltMoveCWBtn);
                if (!(m_curTask != SysRunStatus.CBeltMoveP && m_curTask != SysRunStatus.CBeltMoveN &&
                    m_curTask != SysRunStatus.Ready && m_curTask != SysRunStatus.Space && !(m_curTask == SysRunStatus.Cutting && tmpvalue)) || (m_curTask == SysRunStatus.CutPlastic && tmpvalue))
                {
                    if (value)
                    {
                        if (!IsFeedTableCanRun)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                            return;
                        }
                        // From CBeltMoveN the first call passes false. Otherwise the argument
                        // toggles on DO_CBelt_MoveFast.
                        if (m_curTask == SysRunStatus.CBeltMoveN)
                            FeedTableMove(false);
                        else
                        {
                            if (HardWareSet.DO_CBelt_MoveFast.Value)
                                FeedTableMove(false);
                            else
                                FeedTableMove(true);
                        }
                        m_curTask = SysRunStatus.CBeltMoveP;
                    }
                }
            }
            else
            {
                if (m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Error)
                {
                    if (value)
                    {
                        if (HardWareSet.DO_FeedTable_MoveFast.Value)
                            FeedTableMove(false);
                        else
                            FeedTableMove(true);
                    }
                }
            }
        }

        /// <summary>
        /// Y-negative jog button: it passes both press and release to AxisMove on axis 1, and the
        /// current m_curTask decides whether that happens.
        /// </summary>
        private void HardWare_DI15_Event_YNirectionBtn(bool value)
        {
            if (IsLog)
                LogWhole.log.Debug("YPBtn YN");
            // States not listed here, and the listed ones that only break, do nothing, so the jog
            // is ignored in them.
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                case SysRunStatus.XYMove:
                    // Only Space, Ready and XYMove pass true as the last argument, and these
                    // states need no isEnableDI check.
                    AxisMove(1, Dir.N, value, true);
                    break;
                case SysRunStatus.CutPlastic:
                case SysRunStatus.Debug_XYPPU:
                case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                case SysRunStatus.Debug_BedRange:
                case SysRunStatus.Debug_MacError_Z0:
                case SysRunStatus.Debug_MacError_ZCenter:
                case SysRunStatus.Debug_MacError_ZCut180:
                case SysRunStatus.Debug_MacError_CutMaxArea:
                case SysRunStatus.Debug_FourCross:
                    // In CutPlastic and the listed Debug states the jog needs the AxisMoveY enable
                    // flag and passes false as the last argument.
                    if (isEnableDI(DIBtn.AxisMoveY))
                        AxisMove(1, Dir.N, value, false);
                    break;
                case SysRunStatus.Cutting:
                    if (isEnableDI(DIBtn.AxisMoveY))
                    {
                        // While the cut task waits for confirmation in either pike-position check
                        // step, the jog goes to AxisMove_ChecksPikes instead of AxisMove.
                        if (m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI)
                            AxisMove_ChecksPikes(1, Dir.N, value, false);
                        else
                            AxisMove(1, Dir.N, value, false);
                    }
                    break;
                case SysRunStatus.Error:
                    // In Error the jog runs without any isEnableDI check.
                    AxisMove(1, Dir.N, value, false);
                    break;
                // Homing, MoveToLastOrg and the Debug states that follow are named only to break,
                // with the same result as an unlisted state.
                case SysRunStatus.Homing:
                    break;
                case SysRunStatus.MoveToLastOrg:
                    break;
                case SysRunStatus.Debug_ChangeBedSpeed:
                    break;
                case SysRunStatus.Debug_ZAngle:
                    break;
                case SysRunStatus.Debug_GrandTest:
                    break;
                case SysRunStatus.Debug_MacError_CutCircle:
                    break;
            }
        }
        /// <summary>
        /// Y-positive jog button: this mirrors the Y-negative handler case for case, with Dir.P.
        /// </summary>
        private void HardWare_DI14_Event_YPDirectionBtn(bool value)
        {
            if (IsLog)
                LogWhole.log.Debug("YPBtn YP");
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:

                case SysRunStatus.XYMove:
                    AxisMove(1, Dir.P, value, true);
                    break;
                case SysRunStatus.CutPlastic:
                case SysRunStatus.Debug_XYPPU:
                case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                case SysRunStatus.Debug_BedRange:
                case SysRunStatus.Debug_MacError_Z0:
                case SysRunStatus.Debug_MacError_ZCenter:
                case SysRunStatus.Debug_MacError_ZCut180:
                case SysRunStatus.Debug_MacError_CutMaxArea:
                case SysRunStatus.Debug_FourCross:
                    if (isEnableDI(DIBtn.AxisMoveY))
                        AxisMove(1, Dir.P, value, false);
                    break;
                case SysRunStatus.Cutting:
                    if (isEnableDI(DIBtn.AxisMoveY))
                    {
                        // The same two pike-position check waits route the positive jog to
                        // AxisMove_ChecksPikes.
                        if (m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI)
                            AxisMove_ChecksPikes(1, Dir.P, value, false);
                        else
                            AxisMove(1, Dir.P, value, false);
                    }
                    break;
                case SysRunStatus.Error:
                    // As in the negative handler, Error jogs without an enable check.
                    AxisMove(1, Dir.P, value, false);
                    break;
                case SysRunStatus.Homing:
                    break;
                case SysRunStatus.MoveToLastOrg:
                    break;
                case SysRunStatus.Debug_ChangeBedSpeed:
                    break;
                case SysRunStatus.Debug_ZAngle:
                    break;
                case SysRunStatus.Debug_GrandTest:
                    break;
                case SysRunStatus.Debug_MacError_CutCircle:
                    break;
            }
        }
    }


}
