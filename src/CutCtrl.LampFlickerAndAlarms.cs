/*
 * Drives button and status lamps by counting ticks, and gathers alarm and warning states into
 * Global.curInfo and Global.curInfoWarn for the cutting controller. Each flicker method is called
 * once per periodic tick: it divides its own counter by LampFilckerNuum, lights the lamp on an
 * even quotient and darkens it on an odd one, then advances the counter. The _Open and _Close
 * methods set a steady state and zero that counter. AlarmCheck runs the individual checks in a
 * fixed order; when the resulting info has level 1, it decides whether axes may still move, logs
 * the info and calls AlarmDeal. Most checks replace Global.curInfo only when the new info's
 * InfoLevel is lower than the current one's, but several assign without comparing, and the sensor
 * checks keep stopwatches and armed flags between calls, so they depend on repeated calls.
 */
using System;

namespace CutControl
{
    public partial class CutCtrl
    {

        #region 灯闪烁相关

        /// <summary>
        /// Toggles the communication-test lamp bit sent over Modbus, and only when a touch screen
        /// is configured. With LampFilckerNuum = 3, counter values 0–2 give quotient 0 (on), 3–5
        /// give 1 (off) and 6–8 give 2 (on again).
        /// </summary>
        private void Modbus_Modbus_PCtoYP_CommunicationTest_Lamp_Flicker()
        {
            // The quotient, not a remainder, picks the phase: integer division groups ticks into
            // blocks of LampFilckerNuum calls, so that value must be nonzero, and the parity of
            // the block number decides on or off.
            int remainder = Modbus_PCtoYP_CommunicationTest_Lamp_FilckerNum / LampFilckerNuum;
            if (remainder % 2 == 0) 
            {
                // The bit is written only when its value would change, so a steady phase sends no
                // repeated writes to the Modbus bit.
                if (FactoryParaList.TouchScreenExit) { if (!Modbus_PCtoYP_CommunicationTest_Lamp) Modbus_PCtoYP_CommunicationTest_Lamp = true; }

            }
            else
            {
                if (FactoryParaList.TouchScreenExit) { if (Modbus_PCtoYP_CommunicationTest_Lamp) Modbus_PCtoYP_CommunicationTest_Lamp = false; }
            }
            // The counter advances after the write, so the first call after it is zeroed always
            // falls in the on phase.
            Modbus_PCtoYP_CommunicationTest_Lamp_FilckerNum++;

        }

        /// <summary>
        /// Flickers the green output of the tricoloured light with the same phase rule, and only
        /// when FactoryParaList.TricolouredLightExit is set.
        /// </summary>
        private void DO_Other_TricolouredLight_Green_Flicker()
        {
            int remainder = DO_Other_TricolouredLight_Green_FilckerNuum / LampFilckerNuum;
            if (remainder % 2 == 0)
            {
                // Unlike the Modbus test lamp, this output is rewritten on every call of the
                // phase, not only on a change.
                if (FactoryParaList.TricolouredLightExit) { HardWareSet.DO_Other_TricolouredLight_Green.Value = true; }

            }
            else
            {
                if (FactoryParaList.TricolouredLightExit) { HardWareSet.DO_Other_TricolouredLight_Green.Value = false; }

            }
            DO_Other_TricolouredLight_Green_FilckerNuum++;

        }


        /// <summary>
        /// Uses the same phase rule as the other flicker methods, but the lamp writes themselves
        /// are done by OpenCutPlasticLamp and CloseCutPlasticLamp.
        /// </summary>
        private void CutBtnLamp_Flicker()
        {
            int remainder = CutBtnLampNum / LampFilckerNuum;
            if (remainder % 2 == 0)
            {
                OpenCutPlasticLamp();
            }
            else
            {
                CloseCutPlasticLamp();
            }

            // CutBtnLampNum is also zeroed by CutBtnLamp_Open and CutBtnLamp_Close, which restarts
            // this flicker at its on phase.
            CutBtnLampNum++;

        }
        /// <summary>
        /// Lights the cut button lamp steadily: with a touch screen only the Modbus vacuum-button
        /// lamp bit is set, otherwise only the platform digital output, never both.
        /// </summary>
        private void CutBtnLamp_Open()
        {
            CutBtnLampNum = 0;

            // Which target is written depends on TouchScreenExit at call time, so that setting
            // should not change between an _Open and its matching _Close.
            if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_VaccumBtn_Lamp = true; }
            else
            { HardWareSet.DO_YPlatform_CutBtnLamp.Value = true; }
        }
        /// <summary>
        /// Switches the same lamp off through the same touch-screen-or-output choice and likewise
        /// restarts the flicker phase.
        /// </summary>
        private void CutBtnLamp_Close()
        {
            CutBtnLampNum = 0;
            if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_VaccumBtn_Lamp = false; }
            else
            { HardWareSet.DO_YPlatform_CutBtnLamp.Value = false; }
        }
        /// <summary>
        /// Unlike the cut and cancel lamps, the start lamp digital output is always driven, and the
        /// Modbus bit is driven in addition when a touch screen is configured, so both follow the
        /// same phase.
        /// </summary>
        private void StartBtnLamp_Flicker()
        {
            int remainder = StartBtnLampNum / LampFilckerNuum;
            if (remainder % 2 == 0)
            {

                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_StartBtn_Lamp = true; }
                // Written outside the touch-screen test, so the physical lamp flickers even when
                // the Modbus bit is in use.
                HardWareSet.DO_YPlatform_StartBtnLamp.Value = true;
            }
            else
            {
                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_StartBtn_Lamp = false; }
                HardWareSet.DO_YPlatform_StartBtnLamp.Value = false;
            }

            StartBtnLampNum++;
        }
        /// <summary>
        /// Flickers the size button lamp on the belt; only the digital output is written, so this
        /// lamp has no Modbus bit here.
        /// </summary>
        private void SizeBtnLamp_Flicker()
        {
            int remainder = SizeBtnLampNum / LampFilckerNuum;
            if (remainder % 2 == 0)
            {

                if (FactoryParaList.TouchScreenExit) { }
                HardWareSet.DO_CBelt_SizeBtnLamp.Value = true;
            }
            else
            {
                if (FactoryParaList.TouchScreenExit) { }
                HardWareSet.DO_CBelt_SizeBtnLamp.Value = false;
            }

            SizeBtnLampNum++;
        }
        /// <summary>
        /// Steady start lamp, driving the output and, with a touch screen, the Modbus bit; zeroing
        /// StartBtnLampNum makes a later StartBtnLamp_Flicker begin in its on phase.
        /// </summary>
        private void StartBtnLamp_Open()
        {
            StartBtnLampNum = 0;
            if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_StartBtn_Lamp = true; }
            HardWareSet.DO_YPlatform_StartBtnLamp.Value = true;

        }
        /// <summary>
        /// Turns both start lamp targets off and restarts the flicker phase.
        /// </summary>
        private void StartBtnLamp_Close()
        {
            StartBtnLampNum = 0;
            if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_StartBtn_Lamp = false; }
            HardWareSet.DO_YPlatform_StartBtnLamp.Value = false;
        }

        /// <summary>
        /// The cancel lamp uses either the Modbus bit or the digital output, chosen by
        /// TouchScreenExit, never both at once.
        /// </summary>
        private void CancelBtnLamp_Flicker()
        {
            int remainder = CancelBtnLampNum / LampFilckerNuum;
            if (remainder % 2 == 0)
            {
                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_CancelBtn_Lamp = true; }
                else
                { HardWareSet.DO_YPlatform_CancleBtnLamp.Value = true; }
            }
            else
            {
                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_CancelBtn_Lamp = false; }
                else
                { HardWareSet.DO_YPlatform_CancleBtnLamp.Value = false; }
            }

            CancelBtnLampNum++;
        }
        /// <summary>
        /// Steady on; CancelBtnLampNum is also the counter of StartBtn_CancelBtn_Lamp_Flicker, so
        /// zeroing it here resets that alternating pattern's phase too.
        /// </summary>
        private void CancelBtnLamp_Open()
        {
            CancelBtnLampNum = 0;

            if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_CancelBtn_Lamp = true; }
            else
            { HardWareSet.DO_YPlatform_CancleBtnLamp.Value = true; }
        }
        /// <summary>
        /// Steady off, with the same counter reset and the same choice between Modbus bit and
        /// output.
        /// </summary>
        private void CancelBtnLamp_Close()
        {
            CancelBtnLampNum = 0;
            if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_CancelBtn_Lamp = false; }
            else
            { HardWareSet.DO_YPlatform_CancleBtnLamp.Value = false; }
        }



        /// <summary>
        /// Alternates the start and cancel lamps in opposite phase, counted by CancelBtnLampNum: an
        /// even quotient shows start on and cancel off, an odd quotient the reverse. With
        /// LampFilckerNuum = 2, ticks 0–1 light start and ticks 2–3 light cancel. The counter is
        /// shared with CancelBtnLamp_Flicker, so calling both in one tick advances it twice.
        /// </summary>
        private void StartBtn_CancelBtn_Lamp_Flicker()
        {
            int remainder = CancelBtnLampNum / LampFilckerNuum;
            if (remainder % 2 == 0)
            {
                // The cancel lamp follows the touch-screen-or-output choice, while the start lamp
                // output below is always written.
                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_CancelBtn_Lamp = false; }
                else
                { HardWareSet.DO_YPlatform_CancleBtnLamp.Value = false; }

                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_StartBtn_Lamp = true; }
                HardWareSet.DO_YPlatform_StartBtnLamp.Value = true;
            }
            else
            {
                // Odd phase: the cancel lamp lights while the start lamp goes dark, keeping the
                // two lamps opposite.
                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_CancelBtn_Lamp = true; }
                else
                { HardWareSet.DO_YPlatform_CancleBtnLamp.Value = true; }

                if (FactoryParaList.TouchScreenExit) { Modbus_PCtoYP_StartBtn_Lamp = false; }
                HardWareSet.DO_YPlatform_StartBtnLamp.Value = false;


            }
            CancelBtnLampNum++;
        }
        #endregion

        #region  报警
        //报警检查函数
        void AlarmCheck()
        {
            // Detection is skipped in the Error, IOTest and Debug_IntelligentRectify states, so
            // Global.curInfo keeps whatever it holds there. The checks below run in this order,
            // and those that assign without a level comparison (power, axis alarms, belt stop
            // position, Modbus vacuum code) override whatever an earlier check set.
            if (m_curTask != SysRunStatus.Error && m_curTask != SysRunStatus.IOTest && m_curTask != SysRunStatus.Debug_IntelligentRectify)
            {


                // Power loss is assigned without a level comparison, so it replaces any info,
                // though later unconditional checks in this sequence can still replace it.
                if (!HardWareSet.DI_PC_PowerON.Value) Global.curInfo = Info.Alarm_DI_PowerOff;  //PC机电源监测

                // A lower InfoLevel ranks higher: the emergency stop replaces the current info
                // only when its level is strictly lower, so a current info of equal or lower level
                // stays.
                if (HardWare.IsEMG && (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_Axis_EMG))) Global.curInfo = Info.Alarm_Axis_EMG; //急停检测,注意屏蔽公用,以免影响基本功能调试

                // Runs before the comparing checks, so an axis alarm set here can only be
                // displaced below by infos with a lower level or by the unconditional belt and
                // vacuum assignments.
                AxisAlarmCheck();           //轴报警检测
                FaultDICheck();          //布篼台电机台部基部分轴故障检测
                KnifeDICheck_UP();            //割刀上限位检测
                KnifeDICheck_DOWN();          //割刀下限位检测
                PunchDICheck_UP();            //打孔上限位检测
                PunchDICheck_DOWN();          //打孔下检测
                CBeltStopPos_Check();          //裁床停止位置**********
                GrandDICheck();              //磨刀轮前退限位检测
                CoolKnifeDICheck();          //冷却液气缸是否回位
                WaitVaccumMoveNomal();       //等待真空移动正常0831
                VaccumMoveNomalDICheck(); //切割运行时直空移动 是否正常

                PreventImpactCheck();//防撞开关                                                           

            }

            //立即处理报警设备
            if (InfoLevel(Global.curInfo) == 1 && m_curTask != SysRunStatus.Error && m_curTask != SysRunStatus.IOTest)
            {
                // Reached only when the final info has level 1 and the state is not Error or
                // IOTest; Debug_IntelligentRectify is not excluded here, so a level-1 info set
                // elsewhere is still handled in that state. IsAxisCanMove sets
                // IsAxisCanMove_WhenError before AlarmDeal is called.
                IsAxisCanMove();  //检查当前轴运动状态                     
                LogWhole.log.Debug(Global.curInfo.ToString());    //调试信息
                AlarmDeal();
            }

        }


        #endregion


        /// <summary>
        /// Watches belt moves in wheel control mode and raises CBeltStopPos_CheckFailed, switching
        /// off both direction outputs, when a move is timed past FactoryParaList.CbeltPosCheckTime
        /// milliseconds. In ChiLun mode the limit applies to the whole move; in BianMaQi mode the
        /// timer restarts whenever CBeltAulPos changes, so only a stall is caught. Other control
        /// styles or modes leave the stopwatch untouched.
        /// </summary>
        private void CBeltStopPos_Check()
        {
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.WheelCtrl && FactoryParaList.CBeltPosMode == CBeltPosModeEnum.ChiLun)
            {
                // Either direction output on counts as moving; the first tick of a move starts the
                // stopwatch, and later ticks compare it with the limit.
                if (HardWareSet.DO_CBelt_MoveCCW.Value || HardWareSet.DO_CBelt_MoveCW.Value)  //开始移动
                {
                    if (CBeltStopPos_StopWatch.IsRunning)
                    {
                        // Example: with CbeltPosCheckTime = 3000, a move still commanded at 3001
                        // ms raises the alarm, assigned without a level comparison.
                        if (CBeltStopPos_StopWatch.ElapsedMilliseconds > FactoryParaList.CbeltPosCheckTime)  //如果没到指定点没停止就报警
                        {
                            Global.curInfo = Info.CBeltStopPos_CheckFailed;
                            // Dropping both outputs ends the move, so on the next tick the idle
                            // branch runs and no second alarm is timed.
                            HardWareSet.DO_CBelt_MoveCCW.Value = false;
                            HardWareSet.DO_CBelt_MoveCW.Value = false;
                            CBeltStopPos_StopWatch.Stop();
                            CBeltStopPos_StopWatch.Reset();
                        }

                    }
                    else
                    {
                        CBeltStopPos_StopWatch.Stop();
                        CBeltStopPos_StopWatch.Reset();
                        CBeltStopPos_StopWatch.Start();

                    }
                }
                else //否则停止监测开关并复位

                {
                    // Resetting when idle means each new move is timed from zero.
                    if (CBeltStopPos_StopWatch.IsRunning)
                    {
                        CBeltStopPos_StopWatch.Stop();
                        CBeltStopPos_StopWatch.Reset();

                    }

                }






            }
            else if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.WheelCtrl && FactoryParaList.CBeltPosMode == CBeltPosModeEnum.BianMaQi)
            {
                if (HardWareSet.DO_CBelt_MoveCCW.Value || HardWareSet.DO_CBelt_MoveCW.Value)  //开始移动
                {
                    if (CBeltStopPos_StopWatch.IsRunning)
                    {
                        if (CBeltStopPos_StopWatch.ElapsedMilliseconds > FactoryParaList.CbeltPosCheckTime)  //如果没到指定点没停止就报警
                        {
                            Global.curInfo = Info.CBeltStopPos_CheckFailed;
                            HardWareSet.DO_CBelt_MoveCCW.Value = false;
                            HardWareSet.DO_CBelt_MoveCW.Value = false;
                            CBeltStopPos_StopWatch.Stop();
                            CBeltStopPos_StopWatch.Reset();
                        }
                    }
                    else
                    {
                        CBeltStopPos_StopWatch.Stop();
                        CBeltStopPos_StopWatch.Reset();
                        CBeltStopPos_StopWatch.Start();
                        // Records the position that the stall timer is measured from.
                        CBeltStopPos_BianMaQi_OldPos = CBeltAulPos; //初始化初始位置

                    }

                    // A change of more than 0.1 in CBeltAulPos restarts the timer and moves the
                    // reference forward. Example: limit 2000 ms, position 10.0 at start, 10.5
                    // after 800 ms restarts timing; if it then stays at 10.5 for over 2000 ms, the
                    // alarm fires. This runs after the timeout test, so a tick that is both late
                    // and moving still raises the alarm.
                    if (Math.Abs(CBeltAulPos - CBeltStopPos_BianMaQi_OldPos) > 0.1)   //如果位置发生变化,就要重新记时
                    {
                        CBeltStopPos_StopWatch.Stop();
                        CBeltStopPos_StopWatch.Reset();
                        CBeltStopPos_StopWatch.Start();
                        CBeltStopPos_BianMaQi_OldPos = CBeltAulPos; //初始化初始位置

                    }


                }
                else //否则停止监测开关并复位

                {
                    if (CBeltStopPos_StopWatch.IsRunning)
                    {
                        CBeltStopPos_StopWatch.Stop();
                        CBeltStopPos_StopWatch.Reset();

                    }

                }


            }
        }


        /// <summary>
        /// Alarm inputs of axes 1–4 and their missing-pulse flags assign Global.curInfo without a
        /// level comparison, so when several fire in one call, the last in this order stays. Limit
        /// switches are checked only for axes 1 and 2.
        /// </summary>
        private void AxisAlarmCheck()//轴报警检测
        {


            if (HardWare.AX_DI_ALARM(1))Global.curInfo = Info.Alarm_Axis_XAlarm;
            if (HardWare.AX_DI_ALARM(2))Global.curInfo = Info.Alarm_Axis_YAlarm;
            if (HardWare.AX_DI_ALARM(3))Global.curInfo = Info.Alarm_Axis_ZAlarm;
            if (HardWare.AX_DI_ALARM(4))Global.curInfo = Info.Alarm_Axis_UAlarm;

            // A positive limit hit during Cutting or Homing is an alarm; in any other state the
            // axis error is reset and only a warning goes to Global.curInfoWarn, leaving
            // Global.curInfo alone. The else pairs with the state test.
            if (HardWare.AX_DI_PEL(1))
                if (m_curTask == SysRunStatus.Cutting || m_curTask == SysRunStatus.Homing) Global.curInfo = Info.Alarm_Axis_XPEL;
                else
                {
                    HardWare.AX_ResetError(1);
                    Global.curInfoWarn = InfoWarn.Msg_Axis_XPEL;
                }
            if (HardWare.AX_DI_PEL(2))
                if (m_curTask == SysRunStatus.Cutting || m_curTask == SysRunStatus.Homing) Global.curInfo = Info.Alarm_Axis_YPEL;
                else
                {
                    HardWare.AX_ResetError(2);
                    Global.curInfoWarn = InfoWarn.Msg_Axis_YPEL;
                }

            // Same rule for the negative limit; the else belongs to the state test, not to the
            // limit test.
            if (HardWare.AX_DI_NEL(1))if (m_curTask == SysRunStatus.Cutting || m_curTask == SysRunStatus.Homing)Global.curInfo = Info.Alarm_Axis_XNEL;
            else
                {
                    HardWare.AX_ResetError(1);
                    Global.curInfoWarn = InfoWarn.Msg_Axis_XNEL;
                }
            if (HardWare.AX_DI_NEL(2))if (m_curTask == SysRunStatus.Cutting || m_curTask == SysRunStatus.Homing) Global.curInfo = Info.Alarm_Axis_YNEL;
            else
                {
                    HardWare.AX_ResetError(2);
                    Global.curInfoWarn = InfoWarn.Msg_Axis_YNEL;
                }

            // Checked last, so a missing-pulse info overrides any axis alarm or limit alarm set
            // above in this method.
            if (HardWare.AX_AxisIsMissPulse(1))Global.curInfo = Info.Alarm_Axis_XFeedBackLoseTooMuch;
            if (HardWare.AX_AxisIsMissPulse(2))Global.curInfo = Info.Alarm_Axis_YFeedBackLoseTooMuch;
            if (HardWare.AX_AxisIsMissPulse(3))Global.curInfo = Info.Alarm_Axis_ZFeedBackLoseTooMuch;
            if (HardWare.AX_AxisIsMissPulse(4))Global.curInfo = Info.Alarm_Axis_UFeedBackLoseTooMuch;

        }
        /// <summary>
        /// Clears IsAxisCanMove_WhenError first, then sets it only for the listed fault, air,
        /// vacuum-wait and feedback-loss infos; every other info, including the explicit knife,
        /// punch and grinding cases, leaves it false.
        /// </summary>
        private void IsAxisCanMove()  // 发生报警后检查轴是否可以移动
        {
            IsAxisCanMove_WhenError = false;


            switch (Global.curInfo)
            {
                case Info.Alarm_DI_TidyFault:
                case Info.Alarm_DI_CBeltFault:
                case Info.Alarm_DI_GrandingWheelFault:
                case Info.Alarm_DI_PunchMotorFault:
                case Info.Alarm_DI_VeccumStopFault:
                case Info.Alarm_DI_AirPressFault:
                case Info.Alarm_DI_DIFaultOfCbelt:
                case Info.Alarm_DI_WaitVacuumMoveNomal:
                case Info.Alarm_Axis_XFeedBackLoseTooMuch: //0928 添加
                case Info.Alarm_Axis_YFeedBackLoseTooMuch:
                case Info.Alarm_Axis_ZFeedBackLoseTooMuch:
                case Info.Alarm_Axis_UFeedBackLoseTooMuch:
                    IsAxisCanMove_WhenError = true;
                    break;
                case Info.Alarm_DI_DIFaultOfKnife:
                    break;
                case Info.Alarm_DI_DIFaultOfPubch:
                    break;
                case Info.Alarm_DI_DIFaultOfGrand:
                    break;

            }
        }

        /// <summary>
        /// Each anti-collision input counts only when PreventImpactExit is set; the second is
        /// tested after the first, so with both pressed it replaces the first one's info only if
        /// its level is lower.
        /// </summary>
        private void PreventImpactCheck()
        {
            if (FactoryParaList.PreventImpactExit && HardWareSet.DI_YPlatform_PreventImpactBtn.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_PreventImpact))
                Global.curInfo = Info.Alarm_DI_PreventImpact;
            if (FactoryParaList.PreventImpactExit && HardWareSet.DI_YPlatform_PreventImpactBtn_2.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_PreventImpact2))
                Global.curInfo = Info.Alarm_DI_PreventImpact2;
        }

        /// <summary>
        /// Each fault input is tested in this order with the level comparison, so among several
        /// present faults the one with the lowest level wins, and on equal levels the earlier one
        /// stays.
        /// </summary>
        private void FaultDICheck()
        {
            if (HardWareSet.DI_TidyTable_Fault.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_TidyFault))
                Global.curInfo = Info.Alarm_DI_TidyFault;
            if (HardWareSet.DI_Machine_AirPresureNotEnough.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_AirPressFault))
                Global.curInfo = Info.Alarm_DI_AirPressFault;
            // Level4 and Level8 vacuum use a digital input. Any other style reads the alarm code
            // over Modbus TCP.
            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level4 || FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level8)
            {
                if (HardWareSet.DI_Vaccum_Fault.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_VeccumStopFault))
                    Global.curInfo = Info.Alarm_DI_VeccumStopFault;
            }
            else
            {
                // Assigned without a level comparison whenever the client exists and its alarm
                // code is neither 0 nor 1; a null client skips this check.
                if (CutCtrl.ModbusTcpClient_Vaccum != null && CutCtrl.ModbusTcpClient_Vaccum.Vaccum_Get_AlarmMsg != 0 && CutCtrl.ModbusTcpClient_Vaccum.Vaccum_Get_AlarmMsg != 1)
                    Global.curInfo = Info.Alarm_DI_VeccumStopFault;
            }
            if (HardWareSet.DI_Head_PunchedPoleMotorFault.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_PunchMotorFault))
                Global.curInfo = Info.Alarm_DI_PunchMotorFault;
            if (HardWareSet.DI_Head_GrindingwheelMotorFault.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_GrandingWheelFault))
                Global.curInfo = Info.Alarm_DI_GrandingWheelFault;
            if (HardWareSet.DI_CBelt_Fault.Value && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_CBeltFault))
                Global.curInfo = Info.Alarm_DI_CBeltFault;

        }
        /// <summary>
        /// 检查切割时真空是否异常0831
        /// </summary>
        private void VaccumMoveNomalDICheck()
        {
            // Applies only while cutting and waiting in one of the three listed wait-done steps.
            if (m_curTask == SysRunStatus.Cutting &&
                (m_curCutTask == CutTaskEnum.T9_CutCloth_Move_WaitDone ||
                m_curCutTask == CutTaskEnum.Cutting_OneCloth_WaitDone ||
                m_curCutTask == CutTaskEnum.T10_CutRLine_Move_WaitDone))
            {
                // When MachineParaList.isPressDI is set, the method returns before
                // isVaccumRunNormal is called.
                if (MachineParaList.isPressDI) return;   //识别点就压台   不运行此检测
                if ((!isVaccumRunNormal()) && InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_VacuumMoveNomalWhenCut))
                {
                    Global.curInfo = Info.Alarm_DI_VacuumMoveNomalWhenCut;
                }
            }
        }

        /// <summary>
        /// Timed check that the knife reaches its up position while the knife-down output is off.
        /// The first tick without the up input arms diLoseTime_Knife_UP and starts the stopwatch; a
        /// later tick past maxdiLoseTime raises the alarm and disarms, so a lasting loss re-raises
        /// it each cycle. Example: maxdiLoseTime = 500, input lost at 0 ms, a tick at 520 ms raises
        /// Alarm_DI_DIFaultOfKnife_UP.
        /// </summary>
        private void KnifeDICheck_UP()
        {
            // In any mode other than DI the method returns at once and leaves its flag, stopwatch
            // and alarm as they are.
            if (SystemParaList.KnifeCylinderUpMode != CylinderMode.DI) return; //开关是否有效
            if (!HardWareSet.DO_Head_Knife_Down.Value)
            {
                if (!HardWareSet.DI_Head_Knife_UPPos.Value)
                {
                    if (!diLoseTime_Knife_UP)
                    {
                        diLoseTime_Knife_UP = true;
                        // Stopping and resetting before Start gives a fresh count even if the
                        // stopwatch was left running.
                        if (dilosetime_knife_Watch_UP.IsRunning)
                            dilosetime_knife_Watch_UP.Stop();
                        dilosetime_knife_Watch_UP.Reset();
                        dilosetime_knife_Watch_UP.Start();
                    }
                    else
                    {
                        if (dilosetime_knife_Watch_UP.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfKnife_UP))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfKnife_UP;
                            }
                            if (dilosetime_knife_Watch_UP.IsRunning)
                                dilosetime_knife_Watch_UP.Stop();
                            dilosetime_knife_Watch_UP.Reset();
                            // Disarming means the next tick with the input still missing starts a
                            // new timing cycle rather than raising again at once.
                            diLoseTime_Knife_UP = false;
                        }
                    }
                }
                else
                {
                    // Once the input is back, only this method's own alarm is cleared to
                    // Info.Space; any other info is left in place.
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfKnife_UP) Global.curInfo = Info.Space;

                    if (dilosetime_knife_Watch_UP.IsRunning)
                        dilosetime_knife_Watch_UP.Stop();
                    dilosetime_knife_Watch_UP.Reset();
                    diLoseTime_Knife_UP = false;
                }
            }
            else
            {
                // With the knife commanded down, the up position is not expected, so the check is
                // disarmed and its alarm cleared.
                if (Global.curInfo == Info.Alarm_DI_DIFaultOfKnife_UP) Global.curInfo = Info.Space;

                if (dilosetime_knife_Watch_UP.IsRunning)
                    dilosetime_knife_Watch_UP.Stop();
                dilosetime_knife_Watch_UP.Reset();
                diLoseTime_Knife_UP = false;

            }
        }
        /// <summary>
        /// Counterpart of KnifeDICheck_UP for the down position while the knife-down output is on;
        /// it uses its own flag and stopwatch, so the two timers are separate.
        /// </summary>
        private void KnifeDICheck_DOWN()
        {
            if (SystemParaList.KnifeCylinderDownMode != CylinderMode.DI) return; //开关是否有效
            if (HardWareSet.DO_Head_Knife_Down.Value)
            {
                if (!HardWareSet.DI_Head_Knife_DownPos.Value)
                {
                    if (!diLoseTime_Knife_DOWN)
                    {
                        diLoseTime_Knife_DOWN = true;
                        if (dilosetime_knife_Watch_DOWN.IsRunning)
                            dilosetime_knife_Watch_DOWN.Stop();
                        dilosetime_knife_Watch_DOWN.Reset();
                        dilosetime_knife_Watch_DOWN.Start();
                    }
                    else
                    {
                        // Raises Alarm_DI_DIFaultOfKnife_DOWN only when the down input has been
                        // missing longer than maxdiLoseTime and the level comparison allows it.
                        if (dilosetime_knife_Watch_DOWN.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfKnife_DOWN))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfKnife_DOWN;
                            }
                            if (dilosetime_knife_Watch_DOWN.IsRunning)
                                dilosetime_knife_Watch_DOWN.Stop();
                            dilosetime_knife_Watch_DOWN.Reset();
                            diLoseTime_Knife_DOWN = false;
                        }
                    }
                }
                else
                {
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfKnife_DOWN) Global.curInfo = Info.Space;

                    if (dilosetime_knife_Watch_DOWN.IsRunning)
                        dilosetime_knife_Watch_DOWN.Stop();
                    dilosetime_knife_Watch_DOWN.Reset();
                    diLoseTime_Knife_DOWN = false;
                }
            }
            else
            {
                // With the knife commanded up, the down position is not expected, so the check is
                // disarmed and its alarm cleared.
                if (Global.curInfo == Info.Alarm_DI_DIFaultOfKnife_DOWN) Global.curInfo = Info.Space;

                if (dilosetime_knife_Watch_DOWN.IsRunning)
                    dilosetime_knife_Watch_DOWN.Stop();
                dilosetime_knife_Watch_DOWN.Reset();
                diLoseTime_Knife_DOWN = false;

            }
        }
        /// <summary>
        /// Same timing scheme for the punch up position, skipped entirely when no punch is
        /// configured or the up mode is not DI.
        /// </summary>
        private void PunchDICheck_UP()
        {
            if (!FactoryParaList.PunchExit) return;
            if (SystemParaList.PunchCylinderUpMode != CylinderMode.DI) return; //开关是否有效
            if (!HardWareSet.DO_Head_PuncheHole_Down.Value)
            {
                if (!HardWareSet.DI_Head_PuncheHole_UPPos.Value)
                {
                    if (!diLoseTime_Pubch_UP)
                    {
                        diLoseTime_Pubch_UP = true;
                        if (dilosetime_Pubch_Watch_UP.IsRunning)
                            dilosetime_Pubch_Watch_UP.Stop();
                        dilosetime_Pubch_Watch_UP.Reset();
                        dilosetime_Pubch_Watch_UP.Start();
                    }
                    else
                    {
                        if (dilosetime_Pubch_Watch_UP.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfPubch_UP))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfPubch_UP;
                            }
                            if (dilosetime_Pubch_Watch_UP.IsRunning)
                                dilosetime_Pubch_Watch_UP.Stop();
                            dilosetime_Pubch_Watch_UP.Reset();
                            diLoseTime_Pubch_UP = false;
                        }
                    }
                }
                else
                {
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfPubch_UP) Global.curInfo = Info.Space;

                    if (dilosetime_Pubch_Watch_UP.IsRunning)
                        dilosetime_Pubch_Watch_UP.Stop();
                    dilosetime_Pubch_Watch_UP.Reset();
                    diLoseTime_Pubch_UP = false;
                }
            }
            else
            {
                // With the punch commanded down, the up check is disarmed and only its own alarm
                // is cleared.
                if (Global.curInfo == Info.Alarm_DI_DIFaultOfPubch_UP) Global.curInfo = Info.Space;

                if (dilosetime_Pubch_Watch_UP.IsRunning)
                    dilosetime_Pubch_Watch_UP.Stop();
                dilosetime_Pubch_Watch_UP.Reset();
                diLoseTime_Pubch_UP = false;

            }
        }
        /// <summary>
        /// Same scheme for the punch down position while the punch-down output is on, with its own
        /// flag and stopwatch.
        /// </summary>
        private void PunchDICheck_DOWN()
        {
            if (!FactoryParaList.PunchExit) return;
            if (SystemParaList.PunchCylinderDownMode != CylinderMode.DI) return; //开关是否有效
            if (HardWareSet.DO_Head_PuncheHole_Down.Value)
            {
                if (!HardWareSet.DI_Head_PuncheHole_DownPos.Value)
                {
                    if (!diLoseTime_Pubch_DOWN)
                    {
                        diLoseTime_Pubch_DOWN = true;
                        if (dilosetime_Pubch_Watch_DOWN.IsRunning)
                            dilosetime_Pubch_Watch_DOWN.Stop();
                        dilosetime_Pubch_Watch_DOWN.Reset();
                        dilosetime_Pubch_Watch_DOWN.Start();
                    }
                    else
                    {
                        if (dilosetime_Pubch_Watch_DOWN.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfPubch_DOWN))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfPubch_DOWN;
                            }
                            if (dilosetime_Pubch_Watch_DOWN.IsRunning)
                                dilosetime_Pubch_Watch_DOWN.Stop();
                            dilosetime_Pubch_Watch_DOWN.Reset();
                            diLoseTime_Pubch_DOWN = false;
                        }
                    }
                }
                else
                {
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfPubch_DOWN) Global.curInfo = Info.Space;

                    if (dilosetime_Pubch_Watch_DOWN.IsRunning)
                        dilosetime_Pubch_Watch_DOWN.Stop();
                    dilosetime_Pubch_Watch_DOWN.Reset();
                    diLoseTime_Pubch_DOWN = false;
                }
            }
            else
            {
                // With the punch commanded up, the down check is disarmed and only its own alarm
                // is cleared.
                if (Global.curInfo == Info.Alarm_DI_DIFaultOfPubch_DOWN) Global.curInfo = Info.Space;

                if (dilosetime_Pubch_Watch_DOWN.IsRunning)
                    dilosetime_Pubch_Watch_DOWN.Stop();
                dilosetime_Pubch_Watch_DOWN.Reset();
                diLoseTime_Pubch_DOWN = false;
            }
        }
        /// <summary>
        /// Grinding wheel check with two timers sharing Alarm_DI_DIFaultOfGrand: with the grind
        /// output on, the back-position input staying on longer than maxdiLoseTime is a fault; with
        /// the output off, that input staying off that long is a fault, except in Debug_ZAngle.
        /// Each branch first resets the other branch's timer and flag, so switching the command
        /// restarts timing from zero.
        /// </summary>
        private void GrandDICheck()
        {
            // When the grind output is disabled nothing is timed or cleared, and an existing grind
            // alarm stays.
            if (!HardWareSet.DO_Head_Grind.Enable) return; //磨刀轮不可用，则退出
            if (HardWareSet.DO_Head_Grind.Value) //打开指令
            {
                if (dilosetime_Grand_Watch.IsRunning)
                    dilosetime_Grand_Watch.Stop();
                dilosetime_Grand_Watch.Reset();
                diLoseTime_Grand = false;
                // The DI mode is tested here rather than at entry, so in any other mode the else
                // branch runs and clears the grind alarm on every call.
                if (HardWareSet.DI_Head_GrindingwheelBackPos.Value && SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI) //前无杆腔到位,且开关有效
                {
                    if (!diValidTime_Grand)
                    {
                        diValidTime_Grand = true;
                        if (divalidtime_Grand_Watch.IsRunning)
                            divalidtime_Grand_Watch.Stop();
                        divalidtime_Grand_Watch.Reset();
                        divalidtime_Grand_Watch.Start();
                    }
                    else
                    {
                        // Example: maxdiLoseTime = 500; the back input still on 600 ms after the
                        // arming tick raises the alarm, then the check disarms and rearms on the
                        // next tick.
                        if (divalidtime_Grand_Watch.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfGrand))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfGrand;
                            }
                            if (divalidtime_Grand_Watch.IsRunning)
                                divalidtime_Grand_Watch.Stop();
                            divalidtime_Grand_Watch.Reset();
                            diValidTime_Grand = false;
                        }
                    }

                }
                else
                {
                    // Clearing happens in both branches, so an alarm raised while the output was
                    // off is also cleared here once the output is on and the back input is off.
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfGrand) Global.curInfo = Info.Space;

                    if (divalidtime_Grand_Watch.IsRunning)
                        divalidtime_Grand_Watch.Stop();
                    divalidtime_Grand_Watch.Reset();
                    diValidTime_Grand = false;

                }
            }
            else //关闭指令
            {
                if (divalidtime_Grand_Watch.IsRunning)
                    divalidtime_Grand_Watch.Stop();
                divalidtime_Grand_Watch.Reset();
                diValidTime_Grand = false;
                // Debug_ZAngle is excluded only on this side, so in that state the else branch
                // clears the grind alarm instead of timing.
                if (!HardWareSet.DI_Head_GrindingwheelBackPos.Value && SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI && m_curTask != SysRunStatus.Debug_ZAngle)//前无杆腔未回位,且开关有效
                {
                    if (!diLoseTime_Grand)
                    {
                        diLoseTime_Grand = true;
                        if (dilosetime_Grand_Watch.IsRunning)
                            dilosetime_Grand_Watch.Stop();
                        dilosetime_Grand_Watch.Reset();
                        dilosetime_Grand_Watch.Start();
                    }
                    else
                    {
                        if (dilosetime_Grand_Watch.ElapsedMilliseconds > maxdiLoseTime)
                        {
                            if (InfoLevel(Global.curInfo) > InfoLevel(Info.Alarm_DI_DIFaultOfGrand))
                            {
                                Global.curInfo = Info.Alarm_DI_DIFaultOfGrand;
                            }
                            if (dilosetime_Grand_Watch.IsRunning)
                                dilosetime_Grand_Watch.Stop();
                            dilosetime_Grand_Watch.Reset();
                            diLoseTime_Grand = false;
                        }
                    }

                }
                else
                {
                    // Once the back input returns, or the mode is not DI, the alarm is cleared and
                    // the lose timer disarmed.
                    if (Global.curInfo == Info.Alarm_DI_DIFaultOfGrand) Global.curInfo = Info.Space;

                    if (dilosetime_Grand_Watch.IsRunning)
                        dilosetime_Grand_Watch.Stop();
                    dilosetime_Grand_Watch.Reset();
                    diLoseTime_Grand = false;
                }
            }
        }
    }
}
