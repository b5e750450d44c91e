
/*
 * Turns the X jog buttons and the speed-change button into motion commands, filtered by the
 * machine's current state. Each button handler switches on m_curTask and decides whether to ignore
 * the event, pass it straight to AxisMove, or first require isEnableDI permission. During cutting,
 * a handler may send the event to AxisMove_ChecksPikes instead. AxisMove checks the knife, punch
 * and anti-collision inputs and loads high or low jog speed into the shared move_acc and move_dec
 * fields. It then starts a continuous, stepped or limit-bounded move on X or Y on press, stops it
 * on release, and keeps m_curTask or m_curTask_Cutting in step with the motion.
 */
namespace CutControl
{
    public partial class CutCtrl
    {

        /// <summary>
        /// Handles both edges of the X-negative button: value true is a press, false a release.
        /// Both go through the same switch, so a release is routed to AxisMove the same way the
        /// press was, and that is what stops the axis.
        /// </summary>
        private void HardWare_DI13_Event_XNDirectionBtn(bool value)
        {
            // Logging happens for every edge, before any state filtering.
            if (IsLog)
                LogWhole.log.Debug("YPBtn XN");
            // States not named in this switch fall out of it with no action, the same as the
            // explicit empty cases further down.
            switch (m_curTask)
            {
                // Idle and manual-move states pass isCanChangeStatus true, so AxisMove moves
                // m_curTask to XYMove when the jog starts and back to Ready or Space once no jog
                // button is held.
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                case SysRunStatus.XYMove:
                    AxisMove(0, Dir.N, value, true);
                    break;

                // In cut-preparation and calibration states the jog runs only when isEnableDI
                // grants X movement. Passing false leaves m_curTask untouched, and AxisMove writes
                // m_curTask_Cutting instead.
                case SysRunStatus.CutPlastic:
                case SysRunStatus.Debug_XYPPU:
                case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                case SysRunStatus.Debug_BedRange:
                case SysRunStatus.Debug_MacError_Z0:
                case SysRunStatus.Debug_MacError_ZCenter:
                case SysRunStatus.Debug_MacError_ZCut180:
                case SysRunStatus.Debug_MacError_CutMaxArea:
                case SysRunStatus.Debug_FourCross:
                    // isEnableDI is asked again on every edge, so a release is also dropped when X
                    // movement is not enabled at that moment.
                    if (isEnableDI(DIBtn.AxisMoveX))
                        AxisMove(0, Dir.N, value, false);
                    break;

                // During cutting the same isEnableDI check applies, and AxisMove then refuses the
                // call unless the cutting sub-state is Ready or XYMove.
                case SysRunStatus.Cutting:
                    if (isEnableDI(DIBtn.AxisMoveX))
                    {
                        // While the cut sequence waits in either of the two T67 tasks, the jog
                        // goes to AxisMove_ChecksPikes instead of the general routine.
                        if (m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI
                            || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI)
                            AxisMove_ChecksPikes(0, Dir.N, value, false);
                        else
                            AxisMove(0, Dir.N, value, false);
                    }
                    break;

                // Error skips the isEnableDI check. Inside AxisMove, Error with
                // IsAxisCanMove_WhenError set gets the unbounded continuous jog; without it the
                // call still reaches the limit-bounded branch.
                case SysRunStatus.Error:
                    AxisMove(0, Dir.N, value, false);
                    break;


                // Homing, return-to-origin and these debug states ignore the button entirely, so
                // neither press nor release sends a command from here.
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
        /// Mirror of the X-negative handler for the positive direction: the same state groups and
        /// checks, with Dir.P passed to AxisMove or AxisMove_ChecksPikes.
        /// </summary>
        private void HardWare_DI12_Event_XPDirectionBtn(bool value)
        {
            if (IsLog)
                LogWhole.log.Debug("YPBtn XP");
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                case SysRunStatus.XYMove:
                    AxisMove(0, Dir.P, value, true);
                    break;

                // As for X-negative, these states need isEnableDI to allow X movement and pass
                // isCanChangeStatus false.
                case SysRunStatus.CutPlastic:
                case SysRunStatus.Debug_XYPPU:
                case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                case SysRunStatus.Debug_BedRange:
                case SysRunStatus.Debug_MacError_Z0:
                case SysRunStatus.Debug_MacError_ZCenter:
                case SysRunStatus.Debug_MacError_ZCut180:
                case SysRunStatus.Debug_MacError_CutMaxArea:
                case SysRunStatus.Debug_FourCross:
                    if (isEnableDI(DIBtn.AxisMoveX))
                        AxisMove(0, Dir.P, value, false);
                    break;

                // During cutting, the T67 wait tasks again go to AxisMove_ChecksPikes; every other
                // cut task uses AxisMove.
                case SysRunStatus.Cutting:
                    if (isEnableDI(DIBtn.AxisMoveX))
                    {
                        if (m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI
                            || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI)
                            AxisMove_ChecksPikes(0, Dir.P, value, false);
                        else
                            AxisMove(0, Dir.P, value, false);
                    }
                    break;

                // Error reaches AxisMove without the isEnableDI check, as in the negative handler.
                case SysRunStatus.Error:
                    AxisMove(0, Dir.P, value, false);
                    break;


                // These states drop both press and release without logging beyond the line above.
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
        /// Forwards the speed-change button edge to transFormBtn. Separately, AxisMove reads
        /// DI_YPlatform_TransformBtn on each call to pick high or low jog speed when no touch
        /// screen is fitted.
        /// </summary>
        void HardWare_DI21_Event_TransformBtn(bool value)
        {
            switch (m_curTask)
            {
                // ZAxisTest is accepted here although the X jog handlers above do not list it.
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                case SysRunStatus.ZAxisTest:
                case SysRunStatus.XYMove:
                    transFormBtn(value);
                    break;

                // Cutting is in this group, whereas the jog handlers treat it separately.
                case SysRunStatus.CutPlastic:
                case SysRunStatus.Cutting:
                case SysRunStatus.Debug_XYPPU:
                case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                case SysRunStatus.Debug_BedRange:
                case SysRunStatus.Debug_ZAngle:
                case SysRunStatus.Debug_GrandTest:
                    // The button counts if either X or Y movement is enabled, unlike the X jog
                    // handlers, which check only AxisMoveX.
                    if (isEnableDI(DIBtn.AxisMoveX) || isEnableDI(DIBtn.AxisMoveY))
                        transFormBtn(value);
                    break;

                // Error, Homing, MoveToLastOrg and Debug_ChangeBedSpeed drop the event, as do
                // states not named here such as Debug_MacError_Z0.
                case SysRunStatus.Error:
                    break;


                case SysRunStatus.Homing:
                    break;

                case SysRunStatus.MoveToLastOrg:
                    break;

                case SysRunStatus.Debug_ChangeBedSpeed:
                    break;
            }
        }


        //轴正负方向转动
        private void AxisMove(int axisnum, Dir dir, bool value, bool isCanChangeStatus)
        {
            // In DI mode the knife must report its up position before any jog, otherwise the
            // raise-knife warning is shown.
            if (SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                // Every check from here to the Cutting sub-state test runs before the
                // press/release split. A rejected call therefore returns without starting or
                // stopping any axis and without changing m_curTask or m_curTask_Cutting.
                if (!HardWareSet.DI_Head_Knife_UPPos.Value)
                {
                    // Knife and punch failures set the same warning message.
                    Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                    return;
                }
            }

            // The punch position is checked only on machines configured with a punch whose
            // cylinder reports its up position by DI.
            if (FactoryParaList.PunchExit)
            {
                if (SystemParaList.PunchCylinderUpMode == CylinderMode.DI)
                {
                    if (!HardWareSet.DI_Head_PuncheHole_UPPos.Value)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                        return;
                    }
                }
            }

            // If either anti-collision input is active the call returns silently: no warning or
            // info message is set.
            if (FactoryParaList.PreventImpactExit)
            {
                if (HardWareSet.DI_YPlatform_PreventImpactBtn.Value || HardWareSet.DI_YPlatform_PreventImpactBtn_2.Value)
                {
                    return;
                }
            }

            // During cutting, jogging is accepted only in sub-state Ready or XYMove. XYMove has to
            // pass so that the release of a running jog is still handled.
            if (m_curTask == SysRunStatus.Cutting)
            {
                if (m_curTask_Cutting != SysRunStatus_Cutting.Ready
                    && m_curTask_Cutting != SysRunStatus_Cutting.XYMove)
                    return;
            }

            double lenMinX;
            double lenMinY;

            // Lower jog limits in command coordinates. For example, CutMinX 50 and MoveMinX 10
            // give lenMinX -40. X targets below are further shifted by DCmdPos; Y targets are not.
            lenMinX = -MachineParaList.CutMinX + MachineParaList.MoveMinX;
            lenMinY = -MachineParaList.CutMinY + MachineParaList.MoveMinY;

            short rtn = 0;
            // speed, move_acc and move_dec are set before the press/release branch, so a release
            // also picks up the set for the current high/low selection. move_acc and move_dec are
            // class fields, not locals.
            double speed = CutParaList.JogSpeedHigh;

            // With a touch screen fitted, the high/low choice comes from
            // Modbus_YPtoPC_High_Low_Change; otherwise it comes from the physical speed-change
            // input.
            if (FactoryParaList.TouchScreenExit)
            {
                if(Modbus_YPtoPC_High_Low_Change)
                {
                    speed = CutParaList.JogSpeedHigh;
                    move_acc = CutParaList.JogAcc;
                    move_dec = CutParaList.JogDec;
                }
                else
                {
                    speed = CutParaList.JogSpeedLow;
                    move_acc = CutParaList.JogAcc_Low;
                    move_dec = CutParaList.JogDec_Low;
                }
            }
            else
            {
                // Input active selects JogSpeedHigh with JogAcc and JogDec; inactive selects the
                // _Low counterparts.
                if (HardWareSet.DI_YPlatform_TransformBtn.Value)
                {
                    speed = CutParaList.JogSpeedHigh;
                    move_acc = CutParaList.JogAcc;
                    move_dec = CutParaList.JogDec;
                }
                else
                {
                    speed = CutParaList.JogSpeedLow;
                    move_acc = CutParaList.JogAcc_Low;
                    move_dec = CutParaList.JogDec_Low;
                }
            }

            if (value)
            {
                // axisnum 0 drives X; any other value drives Y.
                if (axisnum == 0)
                {
                    // A press arriving while axis 1 is still moving stops it instead of starting a
                    // new move; see the else branch below.
                    if (!HardWare.AX_AxisIsMoving(1))
                    {
                        // Unbounded branch: Ready, Error with IsAxisCanMove_WhenError, or XYMove
                        // when Homestatus is Init. Space, XYMove with any other Homestatus,
                        // Cutting, CutPlastic and the debug states other than Debug_BedRange take
                        // the limit-checked branch further down.
                        if (m_curTask == SysRunStatus.Ready 
                            || (m_curTask == SysRunStatus.Error && IsAxisCanMove_WhenError) 
                            || (Homestatus == HomeStatusEnum.Init && m_curTask == SysRunStatus.XYMove))
                        {
                            // Step mode needs all three conditions: CalCodeNum() returning 8, a
                            // non-zero PTPDis and the hand button input active. Each press then
                            // moves exactly PTPDis, signed by dir, with no soft-limit check in
                            // this branch.
                            if (HardWare.CalCodeNum() == 8
                                && CutParaList.PTPDis != 0
                                && HardWareSet.DI_YPlatform_HandBtn.Value)
                            {
                                if (dir == Dir.N)
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    // Negative step: PTPDis is negated. For example, PTPDis 10
                                    // moves X by -10 from wherever it stands.
                                    rtn = HardWare.XPTPMoveRel(-CutParaList.PTPDis,
                                        MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                                else
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    rtn = HardWare.XPTPMoveRel(CutParaList.PTPDis,
                                        MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Without step mode, a continuous move runs in dir until the
                                // release calls XStop.
                                if (dir == Dir.N)
                                {
                                    // Any non-zero return is turned into an info message by
                                    // GetApiInfo, and the method returns before the state is
                                    // changed.
                                    rtn = HardWare.XConMove(Dir.N, MachineParaList.XSpeedLow, speed, move_acc, move_dec);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                                else
                                {
                                    rtn = HardWare.XConMove(Dir.P, MachineParaList.XSpeedLow, speed, move_acc, move_dec);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                            }
                        }

                        else if (m_curTask == SysRunStatus.Debug_BedRange)
                        {
                            // Debug_BedRange jogs continuously like the unbounded branch, but
                            // passes 0 where the other calls pass XSpeedLow.
                            if (dir == Dir.N)
                            {
                                rtn = HardWare.XConMove(Dir.N, 0, speed, move_acc, move_dec);
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                    return;
                                }
                            }
                            else
                            {
                                // Positive continuous move for Debug_BedRange, again with 0 in the
                                // XSpeedLow position.
                                rtn = HardWare.XConMove(Dir.P, 0, speed, move_acc, move_dec);
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Limit-checked step mode: the same three conditions, but a step that
                            // would pass a jog limit is shortened to an absolute move onto that
                            // limit.
                            if (HardWare.CalCodeNum() == 8
                                && CutParaList.PTPDis != 0
                                && HardWareSet.DI_YPlatform_HandBtn.Value)
                            {
                                if (dir == Dir.N)
                                {
                                    // For example, XCmdPos -35, PTPDis 10, lenMinX -40 and DCmdPos
                                    // 0 give -45, which is below -40, so the axis moves absolutely
                                    // to -40 instead of stepping.
                                    if (HardWare.XCmdPos - CutParaList.PTPDis >= lenMinX - CutCtrl.DCmdPos)
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        rtn = HardWare.XPTPMoveRel(-CutParaList.PTPDis,
                                        MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                        if (rtn != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(rtn);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // If the axis already sits exactly on the lower limit no
                                        // move is sent, yet the code below still marks the state
                                        // XYMove.
                                        if (HardWare.XCmdPos != lenMinX - CutCtrl.DCmdPos)
                                        {
                                            MoveRealTimeData data = new MoveRealTimeData();
                                            rtn = HardWare.XPTPMoveAbs(lenMinX - CutCtrl.DCmdPos,
                                            MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                            ref data);
                                            if (rtn != 0)
                                            {
                                                Global.curInfo = Global.GetApiInfo(rtn);
                                                return;
                                            }
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    // A positive step that would end beyond ThisMacCanCutPosMax_X
                                    // - DCmdPos is replaced by the absolute move in the else
                                    // branch.
                                    if (HardWare.XCmdPos + CutParaList.PTPDis
                                        <= MachineParaList.ThisMacCanCutPosMax_X- CutCtrl.DCmdPos
                                        )
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        rtn = HardWare.XPTPMoveRel(CutParaList.PTPDis,
                                        MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                        if (rtn != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(rtn);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        // The positive clamp target is MoveMaxX - CutMinX, shifted
                                        // by DCmdPos like every X target.
                                        rtn = HardWare.XPTPMoveAbs(
                                            MachineParaList.MoveMaxX - MachineParaList.CutMinX - CutCtrl.DCmdPos,

                                            MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                            ref data);
                                        if (rtn != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(rtn);
                                            return;
                                        }
                                    }
                                }
                            }
                            else if(m_curTask == SysRunStatus.Cutting
                                && (m_curCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI
                                || m_curCutTask == CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI)
                                && dir == Dir.N)
                            {
                                // While the cut sequence waits in the T3 or T50 origin-confirm
                                // task, a negative X press sends the axis to -MAKERPilotLampPosX -
                                // DCmdPos instead of the lower limit. A positive press in that
                                // state falls to the general branch below.
                                MoveRealTimeData data = new MoveRealTimeData();
                                rtn = HardWare.XPTPMoveAbs(-MachineParaList.MAKERPilotLampPosX - CutCtrl.DCmdPos,
                                MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                ref data);
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                    return;
                                }
                            }
                            else
                            {
                                // Outside the unbounded states a held jog is an absolute move
                                // toward the far limit in dir, and releasing the button stops it
                                // partway. The axis therefore goes no further than lenMinX -
                                // DCmdPos or MoveMaxX - CutMinX - DCmdPos.
                                if (dir == Dir.N)
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    rtn = HardWare.XPTPMoveAbs(lenMinX - CutCtrl.DCmdPos,
                                    MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                    ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                                else
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    // Positive target matches the step-mode clamp: MoveMaxX -
                                    // CutMinX - DCmdPos.
                                    rtn = HardWare.XPTPMoveAbs(
                                        MachineParaList.MoveMaxX - MachineParaList.CutMinX - CutCtrl.DCmdPos,
                                        
                                        MachineParaList.XSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                            }


                        }


                        // Every failed command above returns first, so the state is marked XYMove
                        // only after a command succeeded or the step was skipped at the limit.
                        // Callers passing false get m_curTask_Cutting updated instead of
                        // m_curTask.
                        if (isCanChangeStatus)
                            m_curTask = SysRunStatus.XYMove;
                        else
                            m_curTask_Cutting = SysRunStatus_Cutting.XYMove;

                        // Optional Z follow: when IsSynOfZaxisAndJog is set and HardWare.ZStatus
                        // is false, Z moves to a position tied to the jog direction.
                        if (CutParaList.IsSynOfZaxisAndJog)
                        {
                            if (!HardWare.ZStatus)
                            {
                                MoveRealTimeData data = new MoveRealTimeData();
                                // X-negative sends Z to 180 and X-positive to 0; the Y branch uses
                                // 270 and 90.
                                rtn = HardWare.ZPTPMoveAbs((dir == Dir.N) ? 180 : 0,
                                    MachineParaList.ZSpeedLow, CutParaList.ZMoveSpeed, MachineParaList.ZAcc, MachineParaList.ZAcc,
                                    ref data);
                                // A failed Z move only posts the info message. The X jog already
                                // started keeps running and the state stays XYMove.
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // A press while axis 1 still moves is handled like a release: stop X with
                        // the jog deceleration, then update state and stop the Z follow.
                        HardWare.AX_AxisStop_Dec(1, move_dec, Global.EmgDec);
                        HardWare.XStop(CutParaList.JogDec, Global.EmgDec);

                        // If any of the four direction buttons is still held, the state is left as
                        // it is, so a jog still running on the other axis keeps its XYMove status.
                        if (
                            HardWareSet.DI_YPlatform_XPDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_XNDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_YPDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_YNDirectionBtn.Value)
                        { }

                        else if (m_curTask == SysRunStatus.XYMove)
                        {
                            // Ready when Homestatus is Init, otherwise Space; this is the same
                            // split the release path uses.
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                        else if (m_curTask == SysRunStatus.Cutting)
                            m_curTask_Cutting = SysRunStatus_Cutting.Ready;


                        //停止Z轴
                        if (CutParaList.IsSynOfZaxisAndJog)
                        {
                                // Z stops with ZAcc as the first argument and twice ZAcc as the
                                // second; for example, ZAcc 500 gives 1000.
                                HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                        }
                    }
                }
                else
                {
                    // The Y path mirrors X, using axis index 2, the Y move calls and YSpeedLow.
                    if (!HardWare.AX_AxisIsMoving(2))
                    {
                        // Same unbounded-state test as for X.
                        if (m_curTask == SysRunStatus.Ready 
                            || (m_curTask == SysRunStatus.Error && IsAxisCanMove_WhenError)
                            || (Homestatus == HomeStatusEnum.Init && m_curTask == SysRunStatus.XYMove))
                        {
                            // Y step mode uses the same three conditions and the same PTPDis as X,
                            // again without limit checks here.
                            if (HardWare.CalCodeNum() == 8
                                && CutParaList.PTPDis != 0
                                && HardWareSet.DI_YPlatform_HandBtn.Value)
                            {
                                if (dir == Dir.N)
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    rtn = HardWare.YPTPMoveRel(-CutParaList.PTPDis,
                                        MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                                else
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    rtn = HardWare.YPTPMoveRel(CutParaList.PTPDis,
                                        MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Continuous Y move in dir until the release calls YStop.
                                if (dir == Dir.N)
                                {
                                    rtn = HardWare.YConMove(Dir.N, MachineParaList.YSpeedLow, speed, move_acc, move_dec);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                                else
                                {
                                    rtn = HardWare.YConMove(Dir.P, MachineParaList.YSpeedLow, speed, move_acc, move_dec);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                            }
                        }
                        else if (m_curTask == SysRunStatus.Debug_BedRange)
                        {
                            // Debug_BedRange continuous Y jog, with 0 in place of YSpeedLow.
                            if (dir == Dir.N)
                            {
                                rtn = HardWare.YConMove(Dir.N,
                                0,
                                speed, move_acc, move_dec);
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                    return;
                                }
                            }
                            else
                            {
                                rtn = HardWare.YConMove(Dir.P,
                                0,
                                speed, move_acc, move_dec);
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Limit-checked Y step mode, shortened at the limits like X.
                            if (HardWare.CalCodeNum() == 8
                                && CutParaList.PTPDis != 0
                                && HardWareSet.DI_YPlatform_HandBtn.Value)
                            {
                                if (dir == Dir.N)
                                {
                                    // Unlike X, the Y limits carry no DCmdPos offset: a step is
                                    // taken while YCmdPos - PTPDis stays at or above lenMinY.
                                    if (HardWare.YCmdPos - CutParaList.PTPDis >= lenMinY)
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        rtn = HardWare.YPTPMoveRel(-CutParaList.PTPDis,
                                        MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                        if (rtn != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(rtn);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Clamp onto lenMinY unless the axis is already there. For
                                        // example, YCmdPos -38 and PTPDis 5 give -43, below -40,
                                        // so the axis moves to -40.
                                        if (HardWare.YCmdPos != lenMinY)
                                        {
                                            MoveRealTimeData data = new MoveRealTimeData();
                                            rtn = HardWare.YPTPMoveAbs(lenMinY,
                                            MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                            ref data);
                                            if (rtn != 0)
                                            {
                                                Global.curInfo = Global.GetApiInfo(rtn);
                                                return;
                                            }
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    // Positive Y steps are checked against ThisMacCanCutPosMax_Y;
                                    // a step past it becomes an absolute move to MoveMaxY -
                                    // CutMinY.
                                    if (HardWare.YCmdPos + CutParaList.PTPDis
                                        <= MachineParaList.ThisMacCanCutPosMax_Y
                                        )
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        rtn = HardWare.YPTPMoveRel(CutParaList.PTPDis,
                                        MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                        if (rtn != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(rtn);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        rtn = HardWare.YPTPMoveAbs(MachineParaList.MoveMaxY - MachineParaList.CutMinY,
                                        MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                        ref data);
                                        if (rtn != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(rtn);
                                            return;
                                        }
                                    }
                                }
                            }
                            else if (m_curTask == SysRunStatus.Cutting
                                && (m_curCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI
                                || m_curCutTask == CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI)
                                && dir == Dir.N)
                            {

                                MoveRealTimeData data = new MoveRealTimeData();
                                // A negative Y press during the T3/T50 wait targets
                                // -MAKERPilotLampPosY, with no DCmdPos shift.
                                rtn = HardWare.YPTPMoveAbs(-MachineParaList.MAKERPilotLampPosY,
                                MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                ref data);
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                    return;
                                }
                            }
                            else
                            {

                                // Held Y jog as a limit-bounded absolute move: lenMinY for
                                // negative, MoveMaxY - CutMinY for positive.
                                if (dir == Dir.N)
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    rtn = HardWare.YPTPMoveAbs(lenMinY,
                                    MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                    ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                                else
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    rtn = HardWare.YPTPMoveAbs(MachineParaList.MoveMaxY - MachineParaList.CutMinY,
                                    MachineParaList.YSpeedLow, speed, move_acc, move_dec,
                                    ref data);
                                    if (rtn != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(rtn);
                                        return;
                                    }
                                }
                            }

                        }




                        // Same state update as for X: reached only when no command failed.
                        if (isCanChangeStatus)
                            m_curTask = SysRunStatus.XYMove;
                        else
                            m_curTask_Cutting = SysRunStatus_Cutting.XYMove;

                        if (CutParaList.IsSynOfZaxisAndJog)
                        {
                            // For Y, the Z follow is gated on AX_AxisIsMoving(3) rather than on
                            // ZStatus.
                            if (!HardWare.AX_AxisIsMoving(3))
                            {
                                MoveRealTimeData data = new MoveRealTimeData();
                                // Y-negative sends Z to 270 and Y-positive to 90, alongside the
                                // 180 and 0 used for X.
                                rtn = HardWare.ZPTPMoveAbs((dir == Dir.N) ? 270 : 90, 
                                    MachineParaList.ZSpeedLow, CutParaList.ZMoveSpeed, MachineParaList.ZAcc, MachineParaList.ZAcc,
                                    ref data);
                                // As for X, a Z failure only reports and does not undo the Y jog
                                // or the state change.
                                if (rtn != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(rtn);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A press while axis 2 still moves stops Y, as a release would.
                        HardWare.AX_AxisStop_Dec(2, move_dec, Global.EmgDec);
                        HardWare.YStop(CutParaList.JogDec, Global.EmgDec);

                        // The state is kept while any direction button is still held.
                        if (
                            HardWareSet.DI_YPlatform_XPDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_XNDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_YPDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_YNDirectionBtn.Value)
                        { }
                        else if (m_curTask == SysRunStatus.XYMove)
                        {
                            // Ready when Homestatus is Init, otherwise Space.
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                        else if (m_curTask == SysRunStatus.Cutting)
                            m_curTask_Cutting = SysRunStatus_Cutting.Ready;


                        #region Z轴
                        if (CutParaList.IsSynOfZaxisAndJog)
                        {
                                // Z stops whenever sync is enabled, whether or not the press had
                                // started a Z move.
                                HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // Release: stop only the axis this call drives. The Z stop and state reset below
                // apply to both axes.
                if (axisnum == 0)
                {
                    //停止X轴
                    HardWare.AX_AxisStop_Dec(1, move_dec, Global.EmgDec);
                    // Each axis gets two stop calls: AX_AxisStop_Dec with the move_dec chosen
                    // above, then XStop with JogDec. Global.EmgDec goes to both.
                    HardWare.XStop(CutParaList.JogDec, Global.EmgDec);
                }
                else
                {
                    //停止Y轴
                    HardWare.AX_AxisStop_Dec(2, move_dec, Global.EmgDec);
                    // The Y release uses the same pair of stop calls, on axis index 2 and YStop.
                    HardWare.YStop(CutParaList.JogDec, Global.EmgDec);
                }

                //停止Z轴
                if (CutParaList.IsSynOfZaxisAndJog)
                {
                        // The Z follow stops on every release while IsSynOfZaxisAndJog is set.
                        HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
                }

                // If buttons remain held, for example X released while Y is still pressed, the
                // XYMove state is kept for the Y jog.
                if (
                            HardWareSet.DI_YPlatform_XPDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_XNDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_YPDirectionBtn.Value
                            || HardWareSet.DI_YPlatform_YNDirectionBtn.Value)
                { }
                else if (m_curTask == SysRunStatus.XYMove)
                {
                    // Otherwise the idle state returns to Ready or Space by Homestatus, and during
                    // cutting the sub-state returns to Ready.
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                }
                else if (m_curTask == SysRunStatus.Cutting)
                    m_curTask_Cutting = SysRunStatus_Cutting.Ready;

            }
        }

    }
}
