/*
 * Maps each numeric command code passed to callback onto one machine action. The actions are
 * setting or clearing static HardWareSet digital outputs, starting or retuning the U axis through
 * the HardWareSet instance in HWSet, starting or stopping vacuum through CutCtrl, advancing
 * TaskList progress, setting CutCtrl.Homestatus, or zeroing recorded axis positions. Many outputs
 * are written only when a FactoryParaList presence flag or the output's own Enable flag is set, so
 * commands for absent hardware change nothing. Every path returns 0, including codes that no case
 * handles.
 */
namespace CutControl
{
    /// <summary>
    /// Instances carry one HardWareSet so the handler can reach per-instance axis state such as
    /// UStatus and the recorded positions, while digital outputs are reached through static
    /// HardWareSet members.
    /// </summary>
    public class CFCallBack
    {
        /// <summary>
        /// Must be non-null before callback handles commands 20, 21, 22, 33, 34, 36, 43, 54, 56 or
        /// 57, since those cases dereference it without a check.
        /// </summary>
        public HardWareSet HWSet;
        public CFCallBack(HardWareSet value)
        {
            HWSet = value;
        }
        /// <summary>
        /// Dispatches on CustomCommand alone; TWordValue is read only by command 23, where it packs
        /// two 16-bit indices. The result is 0 on every path, so the caller cannot tell a handled
        /// code from an ignored one.
        /// </summary>
        public uint callback(uint CustomCommand, uint TWordValue)
        {
            // Scratch values for single cases: value_b holds the reduced knife speed for command
            // 22, and num1 and num2 hold the unpacked halves of TWordValue for command 23.
            double value_b = 0;
            uint num1 = 0;
            uint num2 = 0;
            switch (CustomCommand)
            {
                #region 打孔刀
                case 4:
                    {
                        // Commands 4, 41 and 55 all lower the knife with no presence check; only
                        // 41 also lowers the platen.
                        HardWareSet.DO_Head_Knife_Down.Value = true;
                        break;
                    }
                case 5:
                    {
                        // PunchExit gates every punch-head and pole-motor write; when it is false,
                        // commands 5, 6, 10, 11, 39 and 40 leave those outputs untouched.
                        if (FactoryParaList.PunchExit) HardWareSet.DO_Head_PuncheHole_Down.Value = true;
                        break;
                    }
                case 6:
                    {
                        if (FactoryParaList.PunchExit) HardWareSet.DO_Head_PuncheHole_Down.Value = false;
                        break;
                    }
                case 7:
                    {
                        HardWareSet.DO_Head_Knife_Down.Value = false;
                        break;
                    }
                case 8:
                    {
                        break;
                    }
                case 9:
                    {
                        break;
                    }
                case 10:
                    {
                        if (FactoryParaList.PunchExit) HardWareSet.DO_Head_PoleMotorMove.Value = true;
                        break;
                    }
                case 11:
                    {
                        if (FactoryParaList.PunchExit) HardWareSet.DO_Head_PoleMotorMove.Value = false;
                        break;
                    }
                case 39:
                    {
                        if (FactoryParaList.PunchExit)
                        {
                            // The pole motor is switched on first and the punch is lowered 100 ms
                            // later; Sleep blocks the calling thread for that time, so callback
                            // does not return until both outputs are set.
                            HardWareSet.DO_Head_PoleMotorMove.Value = true;
                            System.Threading.Thread.Sleep(100);
                            HardWareSet.DO_Head_PuncheHole_Down.Value = true;
                        }
                        break;
                    }
                case 40:
                    {
                        if (FactoryParaList.PunchExit)
                        {
                            // Release runs in the opposite order: the punch is raised, then after
                            // a blocking 200 ms wait the pole motor is switched off, so the motor
                            // keeps running while the punch retracts.
                            HardWareSet.DO_Head_PuncheHole_Down.Value = false;
                            System.Threading.Thread.Sleep(200);
                            HardWareSet.DO_Head_PoleMotorMove.Value = false;
                        }
                        break;
                    }
                #endregion

                #region 托辊、刀
                case 55:
                    {
                        HardWareSet.DO_Head_Knife_Down.Value = true;
                        break;
                    }
                case 41:
                    {
                        HardWareSet.DO_Head_Knife_Down.Value = true;
                        // The platen only follows the knife when the factory settings report a
                        // platen fitted.
                        if (FactoryParaList.PlatenExit) HardWareSet.DO_Head_Platen_Down.Value = true;
                        break;
                    }
                case 42:
                    {
                        // Raises platen and knife first; then, only on eight-axis motion cards
                        // with KI_IsUse set, sends axes 5, 6 and 7 to absolute position 0 using
                        // the IntelligentRectifyZ speed, acceleration and deceleration from
                        // Global.
                        if (FactoryParaList.PlatenExit) HardWareSet.DO_Head_Platen_Down.Value = false;
                        HardWareSet.DO_Head_Knife_Down.Value = false;

                        if (FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight && CutParaList.KI_IsUse)
                        {
                            // One MoveRealTimeData is passed by reference to all three moves, so
                            // each call writes into the same object; it is not read afterwards in
                            // this method.
                            MoveRealTimeData data = new MoveRealTimeData();
                            HardWareSet.AX_PTPMoveAbs_A_Static(5, 0, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref data);
                            HardWareSet.AX_PTPMoveAbs_A_Static(6, 0, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref data);
                            HardWareSet.AX_PTPMoveAbs_A_Static(7, 0, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref data);
                        }
                        break;
                    }
                case 90:
                    {
                        // Same as command 42 except that the platen output is left as it is.
                        HardWareSet.DO_Head_Knife_Down.Value = false;
                        if (FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight && CutParaList.KI_IsUse)
                        {
                            MoveRealTimeData data = new MoveRealTimeData();
                            HardWareSet.AX_PTPMoveAbs_A_Static(5, 0, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref data);
                            HardWareSet.AX_PTPMoveAbs_A_Static(6, 0, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref data);
                            HardWareSet.AX_PTPMoveAbs_A_Static(7, 0, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref data);
                        }
                        break;
                    }
                case 91:
                    {
                        // Raises only the platen, leaving the knife in its current state.
                        if (FactoryParaList.PlatenExit) HardWareSet.DO_Head_Platen_Down.Value = false;
                        break;
                    }
                #endregion
                #region 冷却刀
                case 70:
                    {
                        // Cooling-knife writes depend on the output's own Enable flag rather than
                        // on a FactoryParaList presence flag as the punch and platen do.
                        if (HardWareSet.DO_CoolKnife_Forward.Enable) HardWareSet.DO_CoolKnife_Forward.Value = true;
                        break;
                    }
                case 71:
                    {
                        if (HardWareSet.DO_CoolKnife_Forward.Enable) HardWareSet.DO_CoolKnife_Forward.Value = false;
                        break;
                    }
                case 72:
                    {
                        if (HardWareSet.DO_CoolKnife_Pen.Enable) HardWareSet.DO_CoolKnife_Pen.Value = true;
                        break;
                    }
                case 73:
                    {
                        if (HardWareSet.DO_CoolKnife_Pen.Enable) HardWareSet.DO_CoolKnife_Pen.Value = false;
                        break;
                    }
                #endregion
                #region 磨刀
                case 12:
                    {
                        // Grinding-wheel commands set the two outputs as a pair: 12 turns Move on
                        // and MoveBack off, 58 turns both on, and 13 turns both off and engages
                        // the grind lock. Each write is skipped if that output is disabled.
                        if (HardWareSet.DO_Head_GrindingwheelMove.Enable) HardWareSet.DO_Head_GrindingwheelMove.Value = true;
                        if (HardWareSet.DO_Head_GrindingwheelMoveBack.Enable) HardWareSet.DO_Head_GrindingwheelMoveBack.Value = false;
                        break;
                    }
                case 13:
                    {
                        if (HardWareSet.DO_Head_GrindingwheelMove.Enable) HardWareSet.DO_Head_GrindingwheelMove.Value = false;
                        if (HardWareSet.DO_Head_GrindingwheelMoveBack.Enable) HardWareSet.DO_Head_GrindingwheelMoveBack.Value = false;
                        if (HardWareSet.DO_Head_Grind_Lock.Enable) HardWareSet.DO_Head_Grind_Lock.Value = true;
                        break;
                    }
                case 58:
                    {
                        if (HardWareSet.DO_Head_GrindingwheelMove.Enable) HardWareSet.DO_Head_GrindingwheelMove.Value = true;
                        if (HardWareSet.DO_Head_GrindingwheelMoveBack.Enable) HardWareSet.DO_Head_GrindingwheelMoveBack.Value = true;
                        break;
                    }
                case 60:
                    {
                        // The grind lock is released by 60 and 81 and engaged by 59, 80 and 13;
                        // codes with the same effect write the same output.
                        if (HardWareSet.DO_Head_Grind_Lock.Enable) HardWareSet.DO_Head_Grind_Lock.Value = false;
                        break;
                    }
                case 59:
                    {
                        if (HardWareSet.DO_Head_Grind_Lock.Enable) HardWareSet.DO_Head_Grind_Lock.Value = true;
                        break;
                    }
                case 81:
                    {
                        if (HardWareSet.DO_Head_Grind_Lock.Enable) HardWareSet.DO_Head_Grind_Lock.Value = false;
                        break;
                    }
                case 80:
                    {
                        if (HardWareSet.DO_Head_Grind_Lock.Enable) HardWareSet.DO_Head_Grind_Lock.Value = true;
                        break;
                    }
                #endregion
                #region 压板、吸气、小电机控制
                case 14:
                    {
                        // The lock platen needs both the factory presence flag and the
                        // cutting-parameter switch; if either is false the output keeps its
                        // current state.
                        if (FactoryParaList.LockPlatenExit)
                            if (CutParaList.IsUsePlatenLock)
                            {
                                HardWareSet.DO_Head_LockPlaten.Value = true;
                            }
                        break;
                    }
                case 15:
                    {
                        if (FactoryParaList.LockPlatenExit)
                            if (CutParaList.IsUsePlatenLock)
                            {
                                HardWareSet.DO_Head_LockPlaten.Value = false;
                            }
                        break;
                    }
                case 16:
                    {
                        // Plain platen down and up, gated only by PlatenExit.
                        if (FactoryParaList.PlatenExit) HardWareSet.DO_Head_Platen_Down.Value = true;
                        break;
                    }
                case 17:
                    {
                        if (FactoryParaList.PlatenExit) HardWareSet.DO_Head_Platen_Down.Value = false;
                        break;
                    }
                case 18:
                    {
                        // On EH_01, EH_02 and EL_01 machines the intake valve is opened before
                        // vacuum starts, and only if it is not already open. Command 18 uses the
                        // cutting pressure and command 44 uses the bed-change pressure.
                        if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01) && !HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                        CutCtrl.VacuumPress = SimpleParaList.AirPressCut;
                        CutCtrl.Vaccum_Start();
                        break;
                    }
                case 44:
                    {
                        if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01) && !HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                        CutCtrl.VacuumPress = CutParaList.AirPressChangeBed;
                        CutCtrl.Vaccum_Start();
                        break;
                    }
                case 19:
                    {
                        // Stopping closes the intake valve on every machine version, not only on
                        // the three versions for which commands 18 and 44 open it, and then stops
                        // vacuum.
                        HardWareSet.DO_Vacuum_IntakeValve.Value = false;
                        CutCtrl.Vaccum_Stop();
                        break;
                    }

                #endregion
                #region 刀运动相关
                case 20:
                    {
                        // UStatus false starts a new continuous U move in direction N, with UAcc
                        // for both ramp arguments. UStatus true means the axis is already moving,
                        // so only its speed is changed. Both branches end at the same target
                        // speed.
                        if (!HWSet.UStatus)
                        {
                            double vel1 = 1;
                            // The initial value 1 is overwritten at once, so the speed is always
                            // KnifeShock_Normal.
                            vel1 = SimpleParaList.KnifeShock_Normal;
                            HWSet.UConMove(Dir.N, 0, vel1, MachineParaList.UAcc, MachineParaList.UAcc);
                        }
                        else
                        {
                            HWSet.UChangeVel(SimpleParaList.KnifeShock_Normal);
                        }
                        break;
                    }
                case 21:
                    {
                        if (!HWSet.UStatus)
                        {
                            double vel1 = 1;
                            // KnifeShock_LowSpeed is a percentage of the normal speed: with
                            // KnifeShock_Normal 3000 and KnifeShock_LowSpeed 40, the speed is 3000
                            // × 0.4 = 1200. Dividing by 100.0 keeps the ratio in floating point.
                            vel1 = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
                            HWSet.UConMove(Dir.N, 0, vel1, MachineParaList.UAcc, MachineParaList.UAcc);
                        }
                        else
                        {
                            HWSet.UChangeVel(SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0));
                        }
                        break;
                    }
                case 54:
                    {
                        // Commands 54 and 57 use the same low-speed formula and the same
                        // start-or-retune branches as command 21.
                        if (!HWSet.UStatus)
                        {
                            HWSet.UConMove(Dir.N, 0, SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0), MachineParaList.UAcc, MachineParaList.UAcc);
                        }
                        else
                        {
                            HWSet.UChangeVel(SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0));
                        }
                        break;
                    }

                case 57:
                    {
                        if (!HWSet.UStatus)
                        {
                            HWSet.UConMove(Dir.N, 0, SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0), MachineParaList.UAcc, MachineParaList.UAcc);
                        }
                        else
                        {
                            HWSet.UChangeVel(SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0));
                        }
                        break;
                    }
                case 36:
                    {
                        if (!HWSet.UStatus)
                        {
                            // Grinding runs the U axis at the fixed parameter KRN_Grind instead of
                            // a knife-shock speed.
                            HWSet.UConMove(Dir.N, 0, SimpleParaList.KRN_Grind, MachineParaList.UAcc, MachineParaList.UAcc);
                        }
                        else
                        {
                            short ret = HWSet.UChangeVel(SimpleParaList.KRN_Grind);
                        }
                        break;
                    }
                case 22:
                    {
                        value_b = 0;
                        // Half of the low speed: with KnifeShock_Normal 3000 and
                        // KnifeShock_LowSpeed 40, value_b is 1200 and the axis runs at 600.
                        value_b = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
                        if (!HWSet.UStatus)
                        {
                            HWSet.UConMove(Dir.N, 0, value_b / 2, MachineParaList.UAcc, MachineParaList.UAcc);
                        }
                        else
                            HWSet.UChangeVel(value_b / 2);
                        break;
                    }
                case 43:
                    {
                        // Start and change speeds differ here: a stopped axis starts at
                        // CutPlasticUSpeed, while an axis already moving is set to the constant
                        // 60.
                        if (!HWSet.UStatus)
                        {
                            HWSet.UConMove(Dir.N, 0, CutParaList.CutPlasticUSpeed, MachineParaList.UAcc, MachineParaList.UAcc);
                        }
                        else
                            HWSet.UChangeVel(60);
                        break;
                    }
                case 45:
                    {
                        // Commands 45, 52, 38 and 28 only forward to the matching TaskList method
                        // and touch no outputs.
                        TaskList.Change_ToNextRLine();
                        break;
                    }
                case 52:
                    {
                        TaskList.Change_ToNextPunch();
                        break;
                    }
                #endregion
                #region 绘制任务
                case 23:
                    {
                        num1 = 0; num2 = 0;
                        // TWordValue packs two 16-bit values, the high half going to the part step
                        // and the low half to the point step. For 0x00030012, num1 = 3 and num2 =
                        // 0x12 = 18.
                        num1 = (TWordValue & 0xFFFF0000) >> 16;
                        num2 = TWordValue & 0xFFFF;

                        // Part is changed before point, both through the NotSaveFile variants, and
                        // the cut index is written to file once after both have changed.
                        TaskList.Change_ToNextPart_NotSaveFile((int)num1);
                        TaskList.Change_ToNextPoint_NotSaveFile((int)num2);
                        TaskList.WriteFile_CutIndex();
                        break;
                    }
                case 38:
                    {
                        TaskList.Change_ToNextICut();
                        break;
                    }
                case 28:
                    {
                        TaskList.Change_ToNextLocus();
                        break;
                    }
                case 53:
                    {
                        break;
                    }
                #endregion
                #region 磨刀

                case 24:
                    {
                        // The grind output is driven directly, with no Enable check, unlike the
                        // grinding-wheel outputs above.
                        HardWareSet.DO_Head_Grind.Value = true;
                        break;
                    }
                case 25:
                    {
                        HardWareSet.DO_Head_Grind.Value = false;
                        break;
                    }
                case 26:
                    {
                        #region 磨刀次数-1
                        // Each call subtracts KnifeSubOneTime from the current knife width and
                        // saves the parameters at once. Starting from 10 with a step of 0.05, one
                        // call leaves 9.95, and each further call subtracts again.
                        CutParaList.KnifeWidthNow -= CutParaList.KnifeSubOneTime;
                        CutParaList.WriteFile();
                        #endregion
                        break;
                    }

                #endregion

                #region 回零状态
                case 29:
                    {
                        // Commands 29 and 35 only set CutCtrl.Homestatus to Init or to Homing; no
                        // axis moves here.
                        CutCtrl.Homestatus = HomeStatusEnum.Init;
                        break;
                    }
                case 35:
                    {
                        CutCtrl.Homestatus = HomeStatusEnum.Homing;
                        break;
                    }
                #endregion

                case 33:
                    {
                        // Zeroes both the actual and the commanded positions of X, Y, Z and U on
                        // this HWSet, so each pair is equal afterwards.
                        HWSet.XAulPos = 0;
                        HWSet.YAulPos = 0;
                        HWSet.ZAulPos = 0;
                        HWSet.UAulPos = 0;
                        HWSet.XCmdPos = 0;
                        HWSet.YCmdPos = 0;
                        HWSet.ZCmdPos = 0;
                        HWSet.UCmdPos = 0;
                        break;
                    }
                case 56:
                    {
                        // Zeroes only Z, leaving the X, Y and U positions unchanged.
                        HWSet.ZCmdPos = 0;
                        HWSet.ZAulPos = 0;
                        break;
                    }
                case 34:
                    {
                        // Stops U with UAcc as the first argument and twice UAcc as the second;
                        // with UAcc 500 the second is 1000.
                        HWSet.UStop(MachineParaList.UAcc, 2 * MachineParaList.UAcc);
                        break;
                    }
            }
            return 0;
        }
    }
}
