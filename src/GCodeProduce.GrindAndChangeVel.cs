/*
 * Emits G-code text for knife grinding and for switching cut and vibration speeds, writing each
 * command as one line to a StreamWriter or MyStreamWriter. Each grinding method first tests
 * FactoryParaList.GrandWheelType == GrandType.GeBo together with the Global.Lic_格博磨刀款 flag. That
 * path swings Z between 0 and ZAngleOfGrind_GeBo while a lock is engaged; the other path drives
 * the abrasive motor and grind cylinder with waits between them. The cut-time grinding methods can
 * first move to a cleaning position and afterwards drop and raise the knife when
 * CutParaList.IsCleanAfterSharpen is set. They then emit a knife-size code and subtract
 * CutParaList.KnifeSubOneTime from the shared KnifeWidthNow_GRealTime. The ChangeVel methods write
 * axis speed, path speed and a U-velocity M code, and return the chosen speeds through ref
 * parameters so the caller can track them; the RealTime variants only update those values.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace CutControl
{
    partial class GCodeProduce
    {

        #region 磨刀使用

        //磨刀
        private static void GrindKnife_Cut(MyStreamWriter wr,double centery,double posX,double posY,double angle)
        {
            // This is grinding during a cut, at knife position (posX, posY) and angle. The GeBo
            // branch runs only when the wheel type is GeBo and the license flag is also set. Any
            // other wheel type, or GeBo without the flag, takes the cylinder-and-motor sequence in
            // the else branch.
            if (FactoryParaList.GrandWheelType == GrandType.GeBo && Global.Lic_格博磨刀款.Lic_是否已认证)//格博气缸
            {
                // Rounds to three decimals before the values reach DaoCoordX and DaoCoordY, so
                // 12.34567 goes in as 12.346.
                posX = Math.Round(posX, 3);
                posY = Math.Round(posY, 3);
                // Controls whether the sequence is bracketed by a SHARPEN line and a SHARPENEND
                // line. Only the non-cleaning path sets it to true.
                bool isComment = false;

                if (CutParaList.IsCleanAfterSharpen)
                {
                    {
                        // Chooses the side to park on for cleaning by comparing half the span from
                        // the bed origin to the largest cut Y with centery. Example:
                        // curMaxYofCutPos 1800 and CutIndex_CurBedOrgY 200 give 800. A centery of
                        // 500 sends the head to 1800 + CleanPosAfterSharpen, and a centery of 900
                        // sends it to -CleanPosAfterSharpen. The same G0 line also turns Z to
                        // ZAngleOfGrind.
                        double _y1 = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2d;
                        if (_y1 > centery)
                            wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos + CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                        else
                            wr.WriteLine(YZMove_G0(-1 * CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    }
                    // Sets the GeBo Z speed and acceleration before Z returns to 0 and
                    // Grind_Lock_F engages the lock at the cleaning position.
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_F));
                    isComment = false;

                }
                else
                {
                    // Writes the marker line with the transformed knife coordinates. The matching
                    // SHARPENEND is written at the end because isComment becomes true on this
                    // path.
                    wr.WriteLine("SHARPEN X" + DaoCoordX(posX, angle).ToString() + " Y" + DaoCoordY(posY, angle).ToString());
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_F));
                    isComment = true;
                }
                // Switches the U axis to its grinding velocity and waits 0.05 before the Z swing
                // begins.
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetWTGcode(0.05));
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                // Performs one grinding stroke: Z to ZAngleOfGrind_GeBo, pause 0.1, back to 0,
                // pause 0.1. Grind_Lock_B then releases the lock with Z already at 0.
                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_GeBo));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));
                // Cleaning after the grind moves Z to 0, drops the knife, waits
                // CleanTimeAfterSharpen, then raises it with RaiseKnife(wr, false, true). The
                // other MyStreamWriter grinding paths pass the same arguments.
                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);
                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));

                    RaiseKnife(wr,false,true);
                }

                // Each grind in either branch ends with the knife-size code and one width step.
                // For example, 10 with KnifeSubOneTime 0.02 becomes 9.98. KnifeWidthNow_GRealTime
                // is static, so repeated grinds keep subtracting from the same value.
                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
                if (isComment)
                {
                    wr.WriteLine("SHARPENEND");//切割中磨刀
                }
            }
            else
             {
                // This is the cylinder-and-motor path. Rounding, the cleaning-side choice and
                // SHARPEN bracketing work as in the GeBo branch.
                posX = Math.Round(posX, 3);
                posY = Math.Round(posY, 3);
                bool isComment = false;

                if (CutParaList.IsCleanAfterSharpen)
                {
                    {
                        double _y1 = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2d;
                        if (_y1 > centery)
                            wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos + CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                        else
                            wr.WriteLine(YZMove_G0(-1 * CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    }
                    // When cleaning, the abrasive motor starts at the cleaning position, where the
                    // G0 move has already set Z to ZAngleOfGrind.
                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                    isComment = false;

                }
                else
                {
                    wr.WriteLine("SHARPEN X" + DaoCoordX(posX, angle).ToString() + " Y" + DaoCoordY(posY, angle).ToString());
                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    // Without cleaning, the motor is started first. Z then reaches ZAngleOfGrind
                    // through a PTP move at the GeBo Z speed and acceleration set just before it.
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind));
                    isComment = true;
                }

                // After the U grinding velocity is set, the grind cylinder extends. A wait of
                // GrandClinder_DelayTime follows before Grind_Lock_B is written.
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                wr.WriteLine(GetWTGcode(CutParaList.GrandClinder_DelayTime));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));

                // ShuangLun adds one KnifeGrindTime wait. DieLun grinds, retracts the cylinder and
                // waits, turns Z to ZAngleOfGrind_DieLun, extends again and grinds for a second
                // KnifeGrindTime. Any other wheel type adds no grinding wait here.
                if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)//双轮时的动作
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                else if ((FactoryParaList.GrandWheelType == GrandType.DieLun))//碟轮时规整
                {
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                    // GrindKnifeCylinderDownMode chooses how to wait for the retract.
                    // CylinderMode.DI emits a digital-input wait on WDI.GrandWheelBack for value 1
                    // with GrindKnifeCylinderDownAlarmTime. Any other mode emits a fixed wait of
                    // GrindKnifeCylinderDownDelayTime.
                    if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                    {
                        wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                    }
                    else
                    {
                        wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                    }
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_DieLun));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                }

                // Retracts the cylinder and stops the motor, then uses the same input-or-delay
                // wait. Cleaning and the knife-size code are written only after that wait.
                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_B));
                if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                {
                    wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                }
                else
                {
                    wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                }


                // The cleaning steps match the GeBo branch: Z to 0, drop, wait
                // CleanTimeAfterSharpen, raise.
                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);
                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));
                    RaiseKnife(wr,false,true);
                }

                // The knife-size code and the width decrement are the same as in the GeBo branch.
                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
                if (isComment)
                {
                    wr.WriteLine("SHARPENEND");//切割中磨刀
                }
            }
        }
        //麭切割结束时自动磨刀
        private static void GrindKnife(StreamWriter wr, double centery)
        {
            // This is grinding at the end of a cut. It takes no knife coordinates and writes no
            // SHARPEN markers; otherwise it follows GrindKnife_Cut branch for branch. It writes to
            // a plain StreamWriter, and its cleaning raise calls RaiseKnife(wr) with no further
            // arguments.
            if (FactoryParaList.GrandWheelType == GrandType.GeBo && Global.Lic_格博磨刀款.Lic_是否已认证)//格博气缸
            {
                if (CutParaList.IsCleanAfterSharpen)
                {
                    {
                        // Uses the same cleaning-side comparison as GrindKnife_Cut, with the same
                        // worked figures: 800 against centery.
                        double _y1 = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2d;
                        if (_y1 > centery)
                            wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos + CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                        else
                            wr.WriteLine(YZMove_G0(-1 * CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    }
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_F));
                }
                else
                {
                    // Without cleaning, Z goes to 0 from wherever the head is and the lock engages
                    // with no preceding move.
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_F));
                }
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetWTGcode(0.05));
                // The speed is set again before the swing to ZAngleOfGrind_GeBo, then the 0.1
                // pauses bracket the return to 0.
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_GeBo));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));
                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);
                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));
                    // Raises the knife with the one-argument RaiseKnife, unlike the MyStreamWriter
                    // methods, which pass false and true.
                    RaiseKnife(wr); 
                }

                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                // Each end-of-cut grind lowers the tracked knife width by KnifeSubOneTime, the
                // same as a cut-time grind.
                KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
            }
            else
            {
                if (CutParaList.IsCleanAfterSharpen)
                {
                    {
                        double _y1 = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2d;
                        if (_y1 > centery)
                            wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos + CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                        else
                            wr.WriteLine(YZMove_G0(-1 * CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    }
                    // When cleaning, the motor starts at the cleaning position, where the G0 line
                    // has already put Z at ZAngleOfGrind.
                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                }
                else
                {
                    // Without cleaning, Z turns to ZAngleOfGrind before the motor starts, at
                    // whatever axis speed is already in force. No SetAxisSpeed precedes it here,
                    // unlike GrindKnife_Cut.
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind));
                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                }
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                wr.WriteLine(GetWTGcode(CutParaList.GrandClinder_DelayTime));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));
                // Wheel-type handling is the same as in GrindKnife_Cut. ShuangLun waits one
                // KnifeGrindTime. DieLun makes two passes with a retract and a Z turn to
                // ZAngleOfGrind_DieLun between them.
                if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)//双轮时的动作
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                else if ((FactoryParaList.GrandWheelType == GrandType.DieLun))//碟轮时规整
                {
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                    if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                    {
                        wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                    }
                    else
                    {
                        wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                    }
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_DieLun));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                }

                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_B));
                // The retract wait again depends on GrindKnifeCylinderDownMode: a
                // WDI.GrandWheelBack input wait or a fixed delay.
                if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                {
                    wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                }
                else
                {
                    wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                }

                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);
                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));
                    RaiseKnife(wr);
                }

                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
            }
        }
         
        /// <summary>
        /// This is the MyStreamWriter form of end-of-cut grinding. In its GeBo branch, the Z-to-0
        /// move and Grind_Lock_F come after the optional cleaning move rather than inside each
        /// case, so both settings write the same lock-up steps.
        /// </summary>
        private static void GrindKnife(MyStreamWriter wr, double centery)
        {
            if (FactoryParaList.GrandWheelType == GrandType.GeBo && Global.Lic_格博磨刀款.Lic_是否已认证)//格博气缸
            {
                if (CutParaList.IsCleanAfterSharpen)
                {
                    {
                        // Parks on the side chosen by comparing half the cut span from the bed
                        // origin with centery, as in the other grinding methods.
                        double _y1 = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2d;
                        if (_y1 > centery)
                            wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos + CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                        else
                            wr.WriteLine(YZMove_G0(-1 * CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    }
                }
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_F));
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetWTGcode(0.05));
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                // The GeBo stroke is Z to ZAngleOfGrind_GeBo, a 0.1 wait, Z back to 0 and a 0.1
                // wait, followed by the lock release.
                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_GeBo));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));
                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);
                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));
                    // Cleaning raise uses RaiseKnife(wr, false, true), matching GrindKnife_Cut.
                    RaiseKnife(wr,false,true); 
                }

                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
            }
            else
            {
                if (CutParaList.IsCleanAfterSharpen)
                {
                    {
                        double _y1 = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2d;
                        if (_y1 > centery)
                            wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos + CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                        else
                            wr.WriteLine(YZMove_G0(-1 * CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    }
                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                }
                else
                {
                    // Without cleaning, Z turns to ZAngleOfGrind and then the motor starts, with
                    // no axis speed set first.
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind));
                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                }

                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                wr.WriteLine(GetWTGcode(CutParaList.GrandClinder_DelayTime));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));
                // ShuangLun waits one KnifeGrindTime. DieLun grinds twice around a retract, a wait
                // and a turn to ZAngleOfGrind_DieLun. Any other type continues straight to the
                // final retract.
                if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)//双轮时的动作
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                else if ((FactoryParaList.GrandWheelType == GrandType.DieLun))//碟轮时规整
                {
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                    if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                    {
                        wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                    }
                    else
                    {
                        wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                    }
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_DieLun));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                }

                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_B));
                // The final retract waits on WDI.GrandWheelBack or for a fixed delay, depending on
                // GrindKnifeCylinderDownMode.
                if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                {
                    wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                }
                else
                {
                    wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                }

                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);

                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));
                    RaiseKnife(wr,false,true);
                }

                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                // Shared knife width is reduced after the knife-size code, as in every cut-time
                // grind.
                KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
            }
        }


        //格博磨刀独立发码，是因为磨刀分步骤执行
        private static void GrindKnife_Step(StreamWriter wr)
        {
            // Writes grinding as a separate step. There is no cleaning and no knife-size code, and
            // KnifeWidthNow_GRealTime is left unchanged. The GeBo path uses GeBo_GrandLock_F and
            // GeBo_GrandLock_B rather than Grind_Lock_F and Grind_Lock_B, and ends by stopping the
            // U axis.
            if (FactoryParaList.GrandWheelType == GrandType.GeBo && Global.Lic_格博磨刀款.Lic_是否已认证)//格博气缸
            {
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetMGcode(MGCodeNum.GeBo_GrandLock_F));
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetWTGcode(0.05));
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_GeBo));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetMGcode(MGCodeNum.GeBo_GrandLock_B));
                wr.WriteLine(GetMGcode(MGCodeNum.UAxisStop));
            }
            else
            {       
                // Here Z turns to ZAngleOfGrind before the U grinding velocity and the motor
                // start. The cylinder, wheel-type and retract sequence then runs as in the
                // cut-time methods.
                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind));
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                wr.WriteLine(GetWTGcode(CutParaList.GrandClinder_DelayTime));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));
                // ShuangLun gets one KnifeGrindTime wait. DieLun gets two passes with a turn to
                // ZAngleOfGrind_DieLun in between.
                if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)//双轮时的动作
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                else if ((FactoryParaList.GrandWheelType == GrandType.DieLun))//碟轮时规整
                {
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                    if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                    {
                        wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                    }
                    else
                    {
                        wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                    }
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_DieLun));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                }

                 wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_B));
                // The retract wait uses the input or the delay, depending on
                // GrindKnifeCylinderDownMode.
                if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                {
                    wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                }
                else
                {
                    wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                }

                // Stops the U axis as the last command, after the retract wait has been written.
                wr.WriteLine(GetMGcode(MGCodeNum.UAxisStop));
            }  
        }


        //调试磨刀专用
        private static void GrindKnife_Debug(StreamWriter wr, bool Ustop)
        {
            // Same commands as GrindKnife_Step, except that UAxisStop is written only when Ustop
            // is true. In the GeBo branch that stop comes before GeBo_GrandLock_B; in the other
            // branch it comes after the retract wait.
            if (FactoryParaList.GrandWheelType == GrandType.GeBo && Global.Lic_格博磨刀款.Lic_是否已认证)//格博气缸
            {
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetMGcode(MGCodeNum.GeBo_GrandLock_F));
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetWTGcode(0.05));
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_GeBo));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetWTGcode(0.1));
                if (Ustop) wr.WriteLine(GetMGcode(MGCodeNum.UAxisStop));
                wr.WriteLine(GetMGcode(MGCodeNum.GeBo_GrandLock_B));
            }
            else
            {
                // This path sets no axis speed before the Z turn to ZAngleOfGrind, the same as
                // GrindKnife_Step.
                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind));
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                wr.WriteLine(GetWTGcode(CutParaList.GrandClinder_DelayTime));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));
                // Wheel-type handling and the DieLun second pass are the same as in the other
                // grinding methods.
                if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)//双轮时的动作
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                else if ((FactoryParaList.GrandWheelType == GrandType.DieLun))//碟轮时规整
                {
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                    if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                    {
                        wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                    }
                    else
                    {
                        wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                    }
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_DieLun));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                }

                 wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_B));
                if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                {
                    wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                }
                else
                {
                    wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                }

                // When Ustop is false, the U axis keeps its grinding velocity after this sequence.
                if (Ustop) wr.WriteLine(GetMGcode(MGCodeNum.UAxisStop));
               
            }
        }


        #endregion


        #region 实时变化3个实时参数


        //普通设置 _curCutSpeed,_curUSpeed
        private static void ChangeVel_Normal(StreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Restores normal cutting: axis speed CutMoveSpeed, path speed Cut_Speed_Normal with
            // XSpeedLow_mpermin, and the cutting U-velocity code. The ref values record what is
            // now in force; for example, Cut_Speed_Normal 20 and KnifeShock_Normal 50 set them to
            // 20 and 50.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal);
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Cut));
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal;
            _curUSpeed = SimpleParaList.KnifeShock_Normal;
        }

        //普通设置
        private static void ChangeVel_Normal(MyStreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Writes the same three commands and assignments as the StreamWriter overload.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal);
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Cut));
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal;
            _curUSpeed = SimpleParaList.KnifeShock_Normal;
        }


        //切割普通低速
        private static void ChangeVel_LowSpeed(StreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Scales the normal values by percentages. Cut_Speed_Normal 20 with Cut_Speed_LowSpeed
            // 50 gives 20 × 0.5 = 10 for both the path speed and _curCutSpeed. KnifeShock_Normal
            // 60 with KnifeShock_LowSpeed 75 gives 45 for _curUSpeed. Dividing by 100.0 keeps the
            // result floating-point.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal * (SimpleParaList.Cut_Speed_LowSpeed / 100.0));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Spline));
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal * (SimpleParaList.Cut_Speed_LowSpeed / 100.0);
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }


        //切割拐点低速
        private static void ChangeVel_Corner(StreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Corner speed is not scaled from the normal speed. ZMoveSpeed becomes the path speed
            // through SetGPSpeed_Rotate and is recorded as _curCutSpeed, while the U value uses
            // the low-speed percentage.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed_Rotate(wr, XSpeedLow_mpermin, CutParaList.ZMoveSpeed); 
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Spline));
            _curCutSpeed = CutParaList.ZMoveSpeed;
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }
        private static void ChangeVel_Corner(MyStreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Writes the same commands and values as the StreamWriter corner overload.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed_Rotate(wr, XSpeedLow_mpermin, CutParaList.ZMoveSpeed);
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Spline));
            _curCutSpeed = CutParaList.ZMoveSpeed;
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }
        //切割样条低速
        private static void ChangeVel_Spline(StreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Writes the same commands and values as ChangeVel_LowSpeed, including the
            // ChangeUVel_Spline code. For example, 20 at 50 percent gives 10.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal * (SimpleParaList.Cut_Speed_LowSpeed / 100.0));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Spline));
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal * (SimpleParaList.Cut_Speed_LowSpeed / 100.0);
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }

        //切割贴边
        private static void ChangeVel_Beside(StreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Edge cutting takes its path percentage from BesideDis_Speed and its U percentage
            // from MachineParaList.BesideDis_USpeed. For example, normal speed 20 at 40 percent
            // gives 8.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal * (SimpleParaList.BesideDis_Speed / 100.0));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Spline));
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal * (SimpleParaList.BesideDis_Speed / 100.0);
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (MachineParaList.BesideDis_USpeed / 100.0);
        }


        //切割减速区
        private static void ChangeVel_Dec(StreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // The deceleration zone scales the path speed by MachineParaList.DecDis_SpeedScale and
            // writes ChangeUVel_Dec. The recorded U value still uses KnifeShock_LowSpeed, so it
            // equals the spline value.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal * (MachineParaList.DecDis_SpeedScale / 100.0));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Dec));
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal * (MachineParaList.DecDis_SpeedScale / 100.0);
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }
        private static void ChangeVel_Dec(MyStreamWriter wr, ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Writes the same commands and values as the StreamWriter deceleration overload.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal * (MachineParaList.DecDis_SpeedScale / 100.0));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Dec));
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal * (MachineParaList.DecDis_SpeedScale / 100.0);
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }

        /*实时模式下变化速度无需进行操作*/
        private static void ChangeVel_Normal_RealTime(ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Only the tracked values change and nothing is written. They equal what
            // ChangeVel_Normal records.
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal;
            _curUSpeed = SimpleParaList.KnifeShock_Normal;
        }
        private static void ChangeVel_Spline_RealTime( ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Records the same figures as ChangeVel_Spline without writing any code.
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal * (SimpleParaList.Cut_Speed_LowSpeed / 100.0);
            _curUSpeed = SimpleParaList.KnifeShock_Normal * (SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }
        #endregion

    }
}
