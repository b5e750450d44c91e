/*
 * Turns value changes that arrive over Modbus from the operating panel into actions of the cutting
 * controller's state machine. Most handlers act only when FactoryParaList.TouchScreenExit is set,
 * and only on a true value. They then check the shared m_curTask, and while cutting also
 * m_curTask_Cutting and m_curCutTask, before they reset errors, start homing, jog an axis, toggle
 * a head output or answer the current cut step. Every X/Y jog button goes through
 * modbus_AxisMove_PTP, which takes its speed set from Modbus_YPtoPC_High_Low_Change, written by
 * the high/low event. The start button is timed between its rising and falling edges, and the
 * falling edge dispatches on the current task.
 */
using System;
using System.Diagnostics;
using System.Threading;
using AdToModbus;


namespace CutControl
{
    public partial class CutCtrl
    {

        #region 与摆盘交互
        /// <summary>
        /// Clears an alarm from the panel, but only on a press while m_curTask is Error. The steps
        /// run in a fixed order: reset the error, pause for ULOSEDIS, clear the shown info, rebuild
        /// the run status, zero Global.errorRet, call sevOn, then re-initialise the axis positions.
        /// </summary>
        void Modbus_Event_AlarmReset_Btn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                if ((bool)e.Value == true)
                {
                    if (m_curTask == SysRunStatus.Error)
                    {
                        ResetError();
                        // This pause blocks the thread that raised the event. It comes after the
                        // error reset and before any status or axis re-initialisation.
                        Thread.Sleep(ULOSEDIS);

                        Global.curInfo = Info.Space;
                        SysRunStatusInit();

                        Global.errorRet = 0;
                        sevOn();
                        InitAxisPos();
                    }
                }
            }
        }
        /// <summary>
        /// The home-only button works only in Ready or Space. ResetError runs before GHome_Only is
        /// checked, so a failed check still leaves the error reset, but m_curTask stays unchanged
        /// and no G-code runs.
        /// </summary>
        void Modbus_Event_MacORGOnly_Btn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                if ((bool)e.Value == true)
                {
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space)
                    {
                        ResetError();
                        if (GHome_Only() == false)
                            return;

                        // m_curTask becomes Homing after the Home_Only program is started, so
                        // other buttons now see the Homing state and the idle-state branches no
                        // longer match.
                        GcodeRun((int)GCodeEnum.Home_Only);
                        m_curTask = SysRunStatus.Homing;
                    }
                }
            }
        }
        /// <summary>
        /// The origin button has two roles. In Ready or Space it starts a full homing run through
        /// GHome and the Home_Go program. During Cutting it acts only at the cut-origin
        /// confirmation step (T3 or T50) and only when the start button DI is enabled; it then
        /// builds a program that moves back to the last cut origin, loads it and runs it.
        /// </summary>
        void Modbus_Event_MacORG_Btn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                if ((bool)e.Value == true)
                {
                    if (m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Space)
                    {
                        ResetError();
                        if (GHome() == false)
                            return;
                        GcodeRun((int)GCodeEnum.Home_Go);
                        m_curTask = SysRunStatus.Homing;
                    }
                    else if (m_curTask == SysRunStatus.Cutting)
                    {
                        if (m_curCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI ||
                            m_curCutTask == CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI)
                        {
                            if (isEnableDI(DIBtn.TransformBtn_StartBtn))
                            {
                                string GcodeFileName;
                                bool isload;

                                // GoCutOrg writes the return program. Any exception from it raises
                                // the file IO alarm with index 106 and returns, leaving every task
                                // state as it was.
                                try
                                {
                                    GCodeProduce.GoCutOrg();
                                }
                                catch (Exception)
                                {
                                    Global.curInfo = Info.Alarm_FileIOError;
                                    FIleIOErrorIndex = 106;
                                    return;
                                }

                                // The program name is the current file name plus "-GoOrg". For a
                                // file named "Part1" the loader is asked for "Part1-GoOrg" in
                                // GCodeProduce.NcPath, and with no current file it is asked for
                                // just "-GoOrg".
                                GcodeFileName = CurFileData == null ? "" : CurFileData.FileName;
                                GcodeFileName += "-GoOrg";
                                isload = HardWareSet.LoadRGcode(GCodeProduce.NcPath, GcodeFileName);
                                if (isload)
                                {
                                    GcodeRun((int)GCodeEnum.Go_CutOrg);
                                }
                                else
                                {
                                    // If the load fails, the controller warns, stops all motion
                                    // with EmgStop, resets the outputs through initDo and leaves
                                    // cutting altogether. It goes to Ready when Homestatus is Init
                                    // and to Space otherwise.
                                    Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                    StopMotionMove((int)StopMotionEnum.EmgStop);

                                    initDo();
                                    if (Homestatus == HomeStatusEnum.Init)
                                        m_curTask = SysRunStatus.Ready;
                                    else
                                        m_curTask = SysRunStatus.Space;
                                    return;
                                }

                                // After a successful start, the cut task waits for the move back
                                // to finish. The cutting sub-state MoveToLastOrg also makes
                                // modbus_AxisMove_PTP ignore jog presses until the sub-state
                                // returns to Ready or XYMove.
                                Global.curInfo = Info.CutTask_WaitMoveBackToOrgPos;
                                m_curCutTask = CutTaskEnum.ConfirmCutOrg_GoToLastOrg_WaitDone;

                                m_curTask_Cutting = SysRunStatus_Cutting.MoveToLastOrg;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unlike most handlers here, this one passes every value, true and false alike, on to
        /// modbus_CutOffBtn_FallingEdge.
        /// </summary>
        void Modbus_Event_VaccumBtn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                modbus_CutOffBtn_FallingEdge((bool)e.Value);
            }
        }
        /// <summary>
        /// Cancel acts on the press only. Releasing the button does nothing.
        /// </summary>
        void Modbus_Event_CancelBtn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                if ((bool)e.Value == true)
                {
                    cancelBtn();
                }
            }
        }
        /// <summary>
        /// Both edges are passed on so that modbus_startBtn can time how long the button is held.
        /// </summary>
        void Modbus_Event_StartBtn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                modbus_startBtn((bool)e.Value);
            }
        }

        #region 手动点动
        /// <summary>
        /// Jogs Y in the negative direction. In Space, Ready or XYMove the jog may switch m_curTask
        /// to XYMove. In cutting and the listed debug states it needs the AxisMoveY DI to be
        /// enabled and changes only the cutting sub-state. Any other state ignores the button.
        /// Press and release both pass through, so releasing the button stops the axis.
        /// </summary>
        void Modbus_Event_YNptpBtn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:
                    case SysRunStatus.XYMove:
                        modbus_AxisMove_PTP((int)Axistype.Y, Dir.N, (bool)e.Value, true);
                        break;
                    case SysRunStatus.CutPlastic:
                    case SysRunStatus.Cutting:
                    case SysRunStatus.Debug_XYPPU:
                    case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                    case SysRunStatus.Debug_BedRange:
                        if (isEnableDI(DIBtn.AxisMoveY))
                            modbus_AxisMove_PTP((int)Axistype.Y, Dir.N, (bool)e.Value, false);
                        break;
                }
            }
        }
        /// <summary>
        /// Jogs Y in the positive direction, with the same state rules as the negative Y button.
        /// </summary>
        void Modbus_Event_YPptpBtn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:
                    case SysRunStatus.XYMove:
                        modbus_AxisMove_PTP((int)Axistype.Y, Dir.P, (bool)e.Value, true);
                        break;
                    case SysRunStatus.CutPlastic:
                    case SysRunStatus.Cutting:
                    case SysRunStatus.Debug_XYPPU:
                    case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                    case SysRunStatus.Debug_BedRange:
                        if (isEnableDI(DIBtn.AxisMoveY))
                            modbus_AxisMove_PTP((int)Axistype.Y, Dir.P, (bool)e.Value, false);
                        break;
                }
            }
        }
        /// <summary>
        /// Jogs X in the negative direction. In cutting and debug states it is gated by the
        /// AxisMoveX DI rather than AxisMoveY.
        /// </summary>
        void Modbus_Event_XNptpBtn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            {
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:
                    case SysRunStatus.XYMove:
                        modbus_AxisMove_PTP((int)Axistype.X, Dir.N, (bool)e.Value, true);
                        break;
                    case SysRunStatus.CutPlastic:
                    case SysRunStatus.Cutting:
                    case SysRunStatus.Debug_XYPPU:
                    case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                    case SysRunStatus.Debug_BedRange:
                        if (isEnableDI(DIBtn.AxisMoveX))
                            modbus_AxisMove_PTP((int)Axistype.X, Dir.N, (bool)e.Value, false);
                        break;
                }
            }
        }
        /// <summary>
        /// Jogs X in the positive direction, with the same state and DI rules as the negative X
        /// button.
        /// </summary>
        void Modbus_Event_XPptpBtn(object sender, DataChangedEventArgs e)
        {
            if (FactoryParaList.TouchScreenExit)
            { 
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:
                    case SysRunStatus.XYMove:
                        modbus_AxisMove_PTP((int)Axistype.X, Dir.P, (bool)e.Value, true);
                        break;
                    case SysRunStatus.CutPlastic:
                    case SysRunStatus.Cutting:
                    case SysRunStatus.Debug_XYPPU:
                    case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                    case SysRunStatus.Debug_BedRange:
                        if (isEnableDI(DIBtn.AxisMoveX))
                            modbus_AxisMove_PTP((int)Axistype.X, Dir.P, (bool)e.Value, false);
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// The conveyor belt events skip the TouchScreenExit and state checks. They pass the raw
        /// value straight to the handlers named for hardware inputs DI25 to DI28, so each handler
        /// gets both edges.
        /// </summary>
        void Modbus_Event_CBeltCW(object sender, DataChangedEventArgs e)
        {
            HardWare_DI25_Event_CBeltMoveCWBtn((bool)e.Value);
        }
        void Modbus_Event_CBeltCCW(object sender, DataChangedEventArgs e)
        {
            HardWare_DI26_Event_CBeltMoveCCWBtn((bool)e.Value);
        }
        void Modbus_Event_CBeltStop(object sender, DataChangedEventArgs e)
        {
            HardWare_DI27_Event_CBeltMoveStopBtn((bool)e.Value);
        }
        void Modbus_Event_CBeltORG_Btn(object sender, DataChangedEventArgs e)
        {
            HardWare_DI28_Event_CBeltORGBtn((bool)e.Value);
        }

        /// <summary>
        /// Each press toggles the platen lock output, but only in Cutting or Ready and only when
        /// LockPlatenExit is set. The value check is nested under the state check without braces,
        /// so both conditions must hold. A release changes nothing, so one press gives exactly one
        /// toggle.
        /// </summary>
        void Modbus_Event_LockPlaten(object sender, DataChangedEventArgs e)
        {
            if((int)m_curTask==(int)SysRunStatus.Cutting||((int)m_curTask==(int)SysRunStatus.Ready))
            if ((bool)e.Value)
            {
                if (FactoryParaList.LockPlatenExit)//压板开关
                {
                    if (HardWareSet.DO_Head_LockPlaten.Value == false)
                        HardWareSet.DO_Head_LockPlaten.Value = true;
                    else
                        HardWareSet.DO_Head_LockPlaten.Value = false;
                }
            }
        }
        /// <summary>
        /// Toggles the punch motor output on each press, only in Cutting or Ready and only when
        /// PunchExit is set.
        /// </summary>
        void Modbus_Event_PunchMotor(object sender, DataChangedEventArgs e)
        {
            if ((int)m_curTask == (int)SysRunStatus.Cutting || ((int)m_curTask == (int)SysRunStatus.Ready))
                if ((bool)e.Value)
                {
                    if (FactoryParaList.PunchExit)
                    {
                        if (HardWareSet.DO_Head_PoleMotorMove.Value == false)
                            HardWareSet.DO_Head_PoleMotorMove.Value = true;
                        else
                            HardWareSet.DO_Head_PoleMotorMove.Value = false;
                    }
                }
        }

        /// <summary>
        /// Toggles the punch-down output on each press, under the same state and PunchExit
        /// conditions as the punch motor.
        /// </summary>
        void Modbus_Event_PunchCylinder(object sender, DataChangedEventArgs e)
        {
            if ((int)m_curTask == (int)SysRunStatus.Cutting || ((int)m_curTask == (int)SysRunStatus.Ready))
                if ((bool)e.Value)
                {
                    if (FactoryParaList.PunchExit)
                    {
                        if (HardWareSet.DO_Head_PuncheHole_Down.Value == false)
                            HardWareSet.DO_Head_PuncheHole_Down.Value = true;
                        else
                            HardWareSet.DO_Head_PuncheHole_Down.Value = false;
                    }
                }
        }

        /// <summary>
        /// Toggles the grind output in Ready only. Switching it off has no condition. Switching it
        /// on needs both the actual and the commanded Z position within 5 of ZAngleOfGrind. For
        /// example, with ZAngleOfGrind at 90, a position of 93 with command 90 turns it on, while a
        /// position of 96 leaves it off with no message.
        /// </summary>
        void Modbus_Event_GrindCylinder(object sender, DataChangedEventArgs e)
        {
            if (m_curTask == SysRunStatus.Ready)
                if ((bool)e.Value)
                {
                    if (HardWareSet.DO_Head_Grind.Value == false)
                    {
                        if (Math.Abs(HardWare.ZAulPos - MachineParaList.ZAngleOfGrind) < 5 &&
                            Math.Abs(HardWare.ZCmdPos - MachineParaList.ZAngleOfGrind) < 5)
                            HardWareSet.DO_Head_Grind.Value = true;
                    }
                    else
                        HardWareSet.DO_Head_Grind.Value = false;
                }
        }

   
        /// <summary>
        /// Stores the high/low state for the next jog press and forwards the value to transFormBtn.
        /// There is no TouchScreenExit check here. In idle states, including ZAxisTest, the value
        /// is always forwarded. In cutting and debug states it is forwarded only if the X or Y jog
        /// DI is enabled.
        /// </summary>
        void Modbus_Event_High_Low_Change(object sender, DataChangedEventArgs e)
        {
            //app是不知道的，我们都是在摆盘上 操作高低档 速度气泡的
            //修改kit DI33
            if ((bool)e.Value)
                Modbus_YPtoPC_High_Low_Change = true;//kit DI33
            else
                Modbus_YPtoPC_High_Low_Change = false;//kit DI33

            // modbus_AxisMove_PTP reads Modbus_YPtoPC_High_Low_Change only when a jog starts.
            // Changing gear during a running jog therefore takes effect only with the next press.
            bool value = (bool)e.Value;
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                case SysRunStatus.ZAxisTest:
                case SysRunStatus.XYMove:
                    transFormBtn(value);
                    break;
                case SysRunStatus.CutPlastic:
                case SysRunStatus.Cutting:
                case SysRunStatus.Debug_XYPPU:
                case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                case SysRunStatus.Debug_BedRange:
                case SysRunStatus.Debug_ZAngle:
                case SysRunStatus.Debug_GrandTest:
                    if (isEnableDI(DIBtn.AxisMoveX) || isEnableDI(DIBtn.AxisMoveY))
                        transFormBtn(value);
                    break;
            }
        }
        #endregion

        #region 送布带带动牵引布张紧带子移动
        /// <summary>
        /// Drives the cloth belt forward. The fast output is written only when it differs from
        /// isFast. When syn is true, the tidy-table belt is set to the same speed and turned
        /// clockwise so that the two move together.
        /// </summary>
        void modbus_CbeltMove(bool isFast, bool syn)
        {
            if (HardWareSet.DO_CBelt_MoveFast.Value != isFast)
                HardWareSet.DO_CBelt_MoveFast.Value = isFast;
            cbeltMove();
            if (syn)
            {//与张紧送带轮速度保持和联动
                if (HardWareSet.DO_TidyTable_MoveFast.Value != isFast)
                    HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                HardWareSet.DO_TidyTable_MoveCW.Value = true;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            }
        }
        /// <summary>
        /// Mirror of modbus_CbeltMove. The belt runs backward, and with syn the tidy-table belt
        /// turns counter-clockwise at the same speed.
        /// </summary>
        void modbus_CbeltMoveBack(bool isFast, bool syn)
        {
            if (HardWareSet.DO_CBelt_MoveFast.Value != isFast)
                HardWareSet.DO_CBelt_MoveFast.Value = isFast;
            cbeltMoveBack();
            if (syn)
            {
                if (HardWareSet.DO_TidyTable_MoveFast.Value != isFast)
                    HardWareSet.DO_TidyTable_MoveFast.Value = isFast;
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = true;
            }
        }
        /// <summary>
        /// Stops the belt and then sets its fast output back to true, so fast is the resting
        /// setting. With syn, both tidy-table directions are cleared and its fast output is also
        /// set back to true.
        /// </summary>
        void CbeltMoveStop(bool syn)
        {
            cbeltMoveStop();
            HardWareSet.DO_CBelt_MoveFast.Value = true;
            if (syn)
            {
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                HardWareSet.DO_TidyTable_MoveFast.Value = true;//写在下面也可以
            }
        }
        #endregion

        /// <summary>
        /// Shared jog routine. axisnum selects X or Y, and value is true on press and false on
        /// release. isCanChangeStatus decides whether a started jog sets m_curTask to XYMove or
        /// only sets the cutting sub-state. mrtd is passed by ref to each move call made from here.
        /// </summary>
        void modbus_AxisMove_PTP(int axisnum, Dir dir, bool value, bool isCanChangeStatus)
        {
            MoveRealTimeData mrtd = new MoveRealTimeData();

            #region 刀头上升 验证机器是否可以移动
            // When the knife cylinder works in DI mode, its up-position input must be on before
            // any jog, release included. Otherwise the routine warns and returns without stopping
            // anything.
            if (SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)//气缸必须抬起才能移动.状态上升 
            {
                if (!HardWareSet.DI_Head_Knife_UPPos.Value)
                {
                    Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                    return;
                }
            }

            // The punch cylinder check applies only when a punch is fitted and its up mode is DI,
            // and it gives the same warning as the knife check.
            if (FactoryParaList.PunchExit)//打孔器
                if (SystemParaList.PunchCylinderUpMode == CylinderMode.DI)//气缸必须抬起才能移动 
                {
                    if (!HardWareSet.DI_Head_PuncheHole_UPPos.Value)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                        return;
                    }
                }

            // While cutting, jogging is allowed only in the Ready or XYMove sub-states. Any other
            // sub-state returns silently, again before a release can stop the axis.
            if (m_curTask == SysRunStatus.Cutting &&
                m_curTask_Cutting != SysRunStatus_Cutting.Ready
                &&
                m_curTask_Cutting != SysRunStatus_Cutting.XYMove
                )
            {
                //剪切过程中，不能进行轴运动
                return;
            }
            #endregion

            double xMinRange = 0;
            double yMinRange = 0;

            // These are the lower soft limits in command coordinates. For example, CutMinX 100 and
            // MoveMinX 20 give xMinRange -80. The upper limits used below are MoveMax minus
            // CutMin, e.g. 2000 minus 100 gives 1900. Only the X limits are shifted by DCmdPos.
            xMinRange = 0 - MachineParaList.CutMinX + MachineParaList.MoveMinX;
            yMinRange = 0 - MachineParaList.CutMinY + MachineParaList.MoveMinY;
            #region 点击按键输出或松开按键输出？
            // A press starts a step when the axis is idle and stops it when the axis is already
            // moving, so a second press stops the axis. A release always stops.
            if (value)
            {
                #region 对速度进行判断，摆盘高低档选择设定，目前接收高低档对应角度的点动速度
                // The speed set is chosen on every press. High uses JogSpeedHigh, JogAcc and
                // JogDec. Low uses JogSpeedLow, JogAcc_Low and JogDec_Low. The start speed always
                // comes from MachineParaList.
                if (Modbus_YPtoPC_High_Low_Change)//键值映射 切换高低档缓存
                {
                    move_speedhigh = CutParaList.JogSpeedHigh;
                    move_acc = CutParaList.JogAcc;
                    move_dec = CutParaList.JogDec;
                }
                else
                {
                    move_speedhigh = CutParaList.JogSpeedLow;
                    move_acc = CutParaList.JogAcc_Low;
                    move_dec = CutParaList.JogDec_Low;
                }
                #endregion

                if (axisnum == (int)Axistype.X)
                {
                    #region X轴的情况
                    // In the AX_ calls X is axis 1 and Y is axis 2.
                    if (!HardWare.AX_AxisIsMoving(1))
                    {
                        #region 勾边移动与常规移动 这里点动的代码是一样的
                        // In Cutting, Debug_BedRange and Debug_XYPPU, X steps by PTPDis with no
                        // limit check. In every other state the step is clamped to the soft
                        // limits.
                        if (m_curTask == SysRunStatus.Cutting ||
                        m_curTask == SysRunStatus.Debug_BedRange ||
                        m_curTask == SysRunStatus.Debug_XYPPU)
                        {
                            //常规
                            if (dir == Dir.N)
                            {
                                HardWare.XPTPMoveRel(-CutParaList.PTPDis, MachineParaList.XSpeedLow, move_speedhigh, move_acc, move_dec, ref mrtd);
                            }
                            else
                            {
                                HardWare.XPTPMoveRel(CutParaList.PTPDis, MachineParaList.XSpeedLow, move_speedhigh, move_acc, move_dec, ref mrtd);
                            }
                        }
                        else
                        {   //在边界会跳停
                            if (dir == Dir.N)
                            {
                                // For example, with PTPDis 50, xMinRange -80, DCmdPos 0 and
                                // XCmdPos -60, the target -110 is below -80, so X moves absolutely
                                // to -80. At exactly -80 no move is issued.
                                if (HardWare.XCmdPos - CutParaList.PTPDis >= xMinRange - DCmdPos)
                                    HardWare.XPTPMoveRel(-CutParaList.PTPDis, MachineParaList.XSpeedLow, move_speedhigh, move_acc, move_dec, ref mrtd);
                                else if (HardWare.XCmdPos != (xMinRange - DCmdPos))
                                    HardWare.XPTPMoveAbs((xMinRange - DCmdPos), MachineParaList.XSpeedLow, move_speedhigh, move_acc, move_dec, ref mrtd);
                            }
                            else
                            {
                                // Toward the upper limit there is no equality check, so a press at
                                // the limit still issues an absolute move to that same position.
                                if (HardWare.XCmdPos + CutParaList.PTPDis <= MachineParaList.MoveMaxX - MachineParaList.CutMinX - DCmdPos)
                                    HardWare.XPTPMoveRel(+CutParaList.PTPDis, MachineParaList.XSpeedLow, move_speedhigh, move_acc, move_dec, ref mrtd);
                                else
                                    HardWare.XPTPMoveAbs(MachineParaList.MoveMaxX - MachineParaList.CutMinX - DCmdPos, MachineParaList.XSpeedLow, move_speedhigh, move_acc, move_dec, ref mrtd);
                            }
                        }
                        #endregion

                        // The state changes even when the clamp issued no move.
                        if (isCanChangeStatus)
                            m_curTask = SysRunStatus.XYMove;
                        else
                            m_curTask_Cutting = SysRunStatus_Cutting.XYMove;

                        // With Z-jog sync on and HardWare.ZStatus false, Z turns to 180 for minus
                        // X and to 0 for plus X. Y uses 270 and 90 below.
                        if (CutParaList.IsSynOfZaxisAndJog)
                        {
                            if (!HardWare.ZStatus)
                                HardWare.ZPTPMoveAbs((dir == Dir.N ? 180 : 0), MachineParaList.ZSpeedLow,
                                    CutParaList.ZMoveSpeed, MachineParaList.ZAcc, MachineParaList.ZAcc, ref mrtd);
                        }
                    }
                    else
                    {//停止点动或移动 再按一下停止
                        // Both stop calls are made with JogDec and EmgDec. m_curTask then goes
                        // from XYMove back to Ready or Space, chosen by Homestatus, or the cutting
                        // sub-state goes back to Ready.
                        HardWare.AX_AxisStop_Dec(1, CutParaList.JogDec, Global.EmgDec);
                        HardWare.XStop(CutParaList.JogDec, Global.EmgDec);
                        if (m_curTask == SysRunStatus.XYMove)
                        {
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                        else if (m_curTask == SysRunStatus.Cutting)
                            m_curTask_Cutting = SysRunStatus_Cutting.Ready;
                        if (CutParaList.IsSynOfZaxisAndJog)
                            HardWare.ZStop(MachineParaList.ZAcc, MachineParaList.ZAcc * 2);
                    }
                    #endregion
                }
                else
                {
                    #region y轴的情况
                    // Y is left unclamped only in Space, while X is unclamped only in the cutting
                    // and debug states. The Y limits carry no DCmdPos offset.
                    if (!HardWare.AX_AxisIsMoving(2))
                    {
                        //查轨迹范围
                        if (m_curTask == SysRunStatus.Space)
                        {
                            //常规
                            if (dir == Dir.N)
                            {
                                HardWare.YPTPMoveRel(-CutParaList.PTPDis, MachineParaList.YSpeedLow, move_speedhigh,
                                    move_acc, move_dec, ref mrtd);
                            }
                            else
                            {
                                HardWare.YPTPMoveRel(CutParaList.PTPDis, MachineParaList.YSpeedLow, move_speedhigh,
                                    move_acc, move_dec, ref mrtd);
                            }
                        }
                        else
                        {
                            if (dir == Dir.N)
                            {
                                // For example, with yMinRange -30, PTPDis 50 and YCmdPos 10, the
                                // target -40 is below -30, so Y moves absolutely to -30.
                                if (HardWare.YCmdPos - CutParaList.PTPDis >= yMinRange)
                                    HardWare.YPTPMoveRel(-CutParaList.PTPDis, MachineParaList.YSpeedLow, move_speedhigh,
                                        move_acc, move_dec, ref mrtd);
                                else if (HardWare.YCmdPos != yMinRange)
                                    HardWare.YPTPMoveAbs(yMinRange, MachineParaList.YSpeedLow, move_speedhigh,
                                        move_acc, move_dec, ref mrtd);
                            }
                            else
                            {
                                if (HardWare.YCmdPos + CutParaList.PTPDis <=
                                    MachineParaList.MoveMaxY - MachineParaList.CutMinY)
                                    HardWare.YPTPMoveRel(CutParaList.PTPDis, MachineParaList.YSpeedLow, move_speedhigh,
                                        move_acc, move_dec, ref mrtd);
                                else
                                    HardWare.YPTPMoveAbs(MachineParaList.MoveMaxY - MachineParaList.CutMinY,
                                        MachineParaList.YSpeedLow, move_speedhigh, move_acc, move_dec, ref mrtd);
                            }
                        }
                        if (isCanChangeStatus)
                            m_curTask = SysRunStatus.XYMove;
                        else
                            m_curTask_Cutting = SysRunStatus_Cutting.XYMove;
                        if (CutParaList.IsSynOfZaxisAndJog)
                        {
                            if (!HardWare.ZStatus)
                                HardWare.ZPTPMoveAbs((dir == Dir.N ? 270 : 90), MachineParaList.ZSpeedLow,
                                    CutParaList.ZMoveSpeed, MachineParaList.ZAcc, MachineParaList.ZAcc, ref mrtd);
                        }
                    }
                    else
                    {
                        HardWare.AX_AxisStop_Dec(2, CutParaList.JogDec, Global.EmgDec);
                        HardWare.YStop(CutParaList.JogDec, Global.EmgDec);
                        if (m_curTask == SysRunStatus.XYMove)
                        {
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                        }
                        else if (m_curTask == SysRunStatus.Cutting)
                            m_curTask_Cutting = SysRunStatus_Cutting.Ready;
                        if (CutParaList.IsSynOfZaxisAndJog)
                            HardWare.ZStop(MachineParaList.ZAcc, MachineParaList.ZAcc * 2);
                    }
                    #endregion
                }
            }
            else
            {
                // On release the jogged axis is stopped with the same decelerations as the
                // stop-on-second-press path, whether or not it is moving.
                if (axisnum == (int)Axistype.X)
                {
                    HardWare.AX_AxisStop_Dec(1, CutParaList.JogDec, Global.EmgDec);
                    HardWare.XStop(CutParaList.JogDec, Global.EmgDec);
                }
                else
                {
                    HardWare.AX_AxisStop_Dec(2, CutParaList.JogDec, Global.EmgDec);
                    HardWare.YStop(CutParaList.JogDec, Global.EmgDec);
                }
                if (CutParaList.IsSynOfZaxisAndJog)
                    HardWare.ZStop(MachineParaList.ZAcc, MachineParaList.ZAcc * 2);

                // The state is restored in the same way as in the press-to-stop branches, so
                // XYMove never outlasts a release.
                if (m_curTask == SysRunStatus.XYMove)
                {
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                }
                else if (m_curTask == SysRunStatus.Cutting)
                    m_curTask_Cutting = SysRunStatus_Cutting.Ready;
            }
            #endregion
        }


        #region 启动按键相关事件
        /// <summary>
        /// A rising edge starts timing. The falling edge stops the stopwatch before dispatching, so
        /// ElapsedMilliseconds then holds the press length.
        /// </summary>
        void modbus_startBtn(bool value)
        {
            if (value)//上升沿
            {
                modbus_StartBtn_RisingEdge();
            }
            else//下降沿
            {
                StartBtn_PressTime_Watch.Stop();
                modbus_StartBtn_FallingEdge();
            }
        }

        /// <summary>
        /// Reset followed by Start times each press from zero, even if an earlier press never saw a
        /// falling edge.
        /// </summary>
        void modbus_StartBtn_RisingEdge()
        {
            if (StartBtn_PressTime_Watch.IsRunning) StartBtn_PressTime_Watch.Stop();

            StartBtn_PressTime_Watch.Reset();
            StartBtn_PressTime_Watch.Start();
        }
        /// <summary>
        /// Dispatches the release on the current task. While cutting, it acts only with the start
        /// button DI enabled and the cutting sub-state Ready, so a release during a jog or a return
        /// move is ignored.
        /// </summary>
        void modbus_StartBtn_FallingEdge()
        {
            #region [裁剪线条过程中的处理 摆盘人操作处]
            //机台下降沿后距离上降沿时间是多少
            if (m_curTask == SysRunStatus.Cutting && isEnableDI(DIBtn.StartBtn))
            {
                if (m_curTask_Cutting != SysRunStatus_Cutting.Ready) return;
                //这里全部是DI启动按键的
                switch (m_curCutTask)
                {
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load:
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load:
                        // For example, with StartBtn_PressTime_Watch_DelayTime set to 1000, a 1500
                        // ms hold answers Yes and a 300 ms hold answers No.
                        if (StartBtn_PressTime_Watch.ElapsedMilliseconds > StartBtn_PressTime_Watch_DelayTime)
                        {
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                        else
                        {
                            CutTask(CutTaskFeedBackEnum.No);
                        }
                        break;
                    case CutTaskEnum.T3_ConfirmCutOrg_WaitDI:
                    case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                    case CutTaskEnum.T5_ConfirmThirdPos_WaitDI:
                    case CutTaskEnum.T6_AreaCheck_Confirm_WaitDI:
                    case CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI:
                    case CutTaskEnum.T12_ChangeBed_Bef_WaitDI:
                    case CutTaskEnum.T12_ChangeBed_Aft_WaitDI:
                    case CutTaskEnum.Pause:
                    case CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI:
                    case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                    case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI:
                    case CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI:
                    case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI:
                    case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                        // The panel lamp flag is cleared only with TouchScreenExit set, while the
                        // hardware lamp output is always cleared before the step is confirmed.
                        if (FactoryParaList.TouchScreenExit)
                        {
                            Modbus_PCtoYP_StartBtn_Lamp = false;
                        }
                            HardWareSet.DO_YPlatform_StartBtnLamp.Value = false;
                        
                        CutTask(CutTaskFeedBackEnum.Yes);
                        break;
                    // While a cut move is running, a release turns the lamp off and answers No to
                    // the running step.
                    case CutTaskEnum.T8_MarkCutOrg_Move_WaitDone:
                    case CutTaskEnum.T9_CutCloth_Move_WaitDone:
                    case CutTaskEnum.T10_CutRLine_Move_WaitDone:
                    case CutTaskEnum.T11_MarkNextBedOrg_Move_WaitDone:
                        if (FactoryParaList.TouchScreenExit)
                        {
                            Modbus_PCtoYP_StartBtn_Lamp = false;
                        }
                        HardWareSet.DO_YPlatform_StartBtnLamp.Value = false;
                        CutTask(CutTaskFeedBackEnum.No);
                        break;
                    // A release during a bed change switches between the running-wait step and the
                    // pause step, and the shown info changes with it.
                    case CutTaskEnum.T12_ChangeBed_WaitMDone:
                        Global.curInfo = Info.CutTask_ChangeBed_Pause;
                        m_curCutTask = m_curCutTask = CutTaskEnum.T12_ChangeBed_Pause_WaitBtn;
                        break;
                    case CutTaskEnum.T12_ChangeBed_Pause_WaitBtn:
                        Global.curInfo = Info.CutTask_ChangeBedding;
                        m_curCutTask = m_curCutTask = CutTaskEnum.T12_ChangeBed_WaitMDone;
                        break;
                    default:
                        break;
                }
            }
            else if (m_curTask == SysRunStatus.CutPlastic && isEnableDI(DIBtn.StartBtn))
            {
                switch (m_curCutPlasticTask)
                {
                    case CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI:
                        CutPlasticTask(CutTaskFeedBackEnum.Yes);
                        break;
                }
            }
            else if (m_curTask == SysRunStatus.Debug_MacError_Z0 && isEnableDI(DIBtn.StartBtn))
            {
                switch (m_Debug_MacError_Z0Task)
                {
                    case Debug_MacError_Z0Enum.Warn:
                        {
                            CloseStartLamp();
                            RunTask_Debug_MacError_Z0();
                            break;
                        }
                }
            }
            else if (m_curTask == SysRunStatus.Debug_MacError_ZCenter && isEnableDI(DIBtn.StartBtn))
            {
                switch (m_Debug_MacError_ZCenterTask)
                {
                    case Debug_MacError_ZCenterEnum.Warn:
                        {
                            CloseStartLamp();
                            RunTask_Debug_MacError_ZCenter();
                            break;
                        }
                }
            }
            else if (m_curTask == SysRunStatus.Debug_MacError_ZCut180 && isEnableDI(DIBtn.StartBtn))
            {
                switch (m_Debug_MacError_ZCut180Task)
                {
                    case Debug_MacError_ZCut180Enum.Warn:
                        {
                            CloseStartLamp();
                            RunTask_Debug_MacError_ZCut180();
                            break;
                        }
                }
            }
            else if (m_curTask == SysRunStatus.Debug_MacError_CutMaxArea && isEnableDI(DIBtn.StartBtn))
            {
                switch (m_Debug_MacError_CutMaxAreaTask)
                {
                    case Debug_MacError_CutMaxAreaEnum.Warn:
                        {
                            CloseStartLamp();
                            RunTask_Debug_MacError_CutMaxArea();
                            break;
                        }
                }
            }
            else if (m_curTask == SysRunStatus.Debug_FourCross && isEnableDI(DIBtn.StartBtn))
            {
                switch (m_Debug_FourCross_Task)
                {
                    case Debug_FourCross_Enum.Warn:
                        {
                            CloseStartLamp();
                            RunTask_Debug_FourCross();
                            break;
                        }
                }
            }
            #endregion
        }

        #endregion
    }
}
