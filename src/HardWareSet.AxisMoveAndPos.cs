/*
 * Drives single axes of a motion card for the HardWareSet form, choosing on every call between the
 * GuGaoAPI_Old functions and the WJAPI functions (the latter with board number Global.DNum) by
 * Global.CurCard. The point-to-point moves convert the target, speed and acceleration to card
 * pulse units through getPPU or getPPU_Static, stage a trapezoidal profile in the order mode,
 * parameters, velocity, target, and start it with the update mask 1 << (axis - 1). The full
 * variants also clear the alarm, read status and verify the staged values; the _A variants send
 * only the staging calls and the start. A failed card call returns its raw code and writes a
 * code-plus-timestamp string into the shared Global.GuGaoApiErrorRtn, which also receives warnings
 * that let the call continue. The remaining methods switch axes on and off, clear alarms, handle
 * backlash, change a running speed, and read or set command and encoder positions in pulses or mm.
 */
using System;
using System.Windows.Forms;


namespace CutControl
{
    public partial class HardWareSet : Form
    {
        /// <summary>
        /// 对应轴绝对位置运动
        /// </summary>
        /// <param name="axis"></param>轴号
        /// <param name="pos"></param>位置，单位mm
        /// <param name="speedH"></param>运行速度，mm/min 
        /// <param name="acc"></param>加速度，mm/s2
        /// <param name="dec"></param>减速度，mm/s2
        /// <returns></returns>
        public short AX_PTPMoveAbs(short axis, double pos, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        {
            // Full move: clear the alarm, check status, stage the profile, read values back, then
            // start. The first failing card call returns its code at once, and every later step,
            // including the start, is skipped. An axis that is already moving does not stop the
            // call: it only writes a warning string and is restaged anyway.
            if (AX_AxisIsMoving(axis))
            {
                Global.GuGaoApiErrorRtn = @"AX_PTPMoveAbs~Date-54:" + Global.NowDateTime;
            }
            // The return code of the clear is ignored, so a failed clear shows up only through the
            // card calls that follow.
            AX_ResetError(axis);
            
            int Status;
            short icardRtn = 0;
            uint uiRValue = 0;


            // GG selects the GuGaoAPI_Old calls; any other card type takes the WJAPI branch, which
            // repeats the same steps with Global.DNum as the board argument.
            if (Global.CurCard == CardType.GG)
            {
                // targetpos gets the caller's values before any card call, so it holds the new
                // request even if a later step fails and the axis never starts.
                targetpos.Acc = acc;
                targetpos.Dec = dec;
                targetpos.Speed = speedH;
                targetpos.TargetPos = pos;
                // Status itself is not inspected here; only the return code matters, and a non-OK
                // code ends the call before the profile is touched.
                icardRtn = GuGaoAPI_Old.GT_GetSts(axis, out Status, 1, out uiRValue);

                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                GuGaoAPI_Old.TTrapPrm Para_GetTrapPrm = new GuGaoAPI_Old.TTrapPrm();
                // The pulse-unit acc and dec are kept in locals because the same values are
                // compared against the card's read-back further down.
                double acc_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                // smoothTime is 1 with GuGaoAPI_Old and 0 in the WJAPI branch; velStart is 0 on
                // both cards.
                Para_GetTrapPrm.smoothTime = 1;
                Para_GetTrapPrm.velStart = 0;
                // Trapezoid mode is selected before its parameters, velocity and target are set,
                // and every move method here keeps that order.
                icardRtn = GuGaoAPI_Old.GT_PrfTrap(axis);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-53:" + Global.NowDateTime;
                    return icardRtn;
                }

                icardRtn = GuGaoAPI_Old.GT_SetTrapPrm(axis, ref Para_GetTrapPrm);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime;
                    return icardRtn;
                }

                // The speed goes through Vel_MMin_TO_PulseMS with both the axis number and its PPU
                // factor, so a remapped axis 5 to 8 uses the factor of the axis it borrows.
                double dPulseRate = Vel_MMin_TO_PulseMS(axis, getPPU(axis), speedH);
                icardRtn = GuGaoAPI_Old.GT_SetVel(axis, dPulseRate);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime;
                    return icardRtn;
                }

                int pos_target = Dis_MM_TO_Pulse(getPPU(axis), pos);
                icardRtn = GuGaoAPI_Old.GT_SetPos(axis, pos_target);
                // TargetPos_pulse is computed with the same conversion and is assigned before the
                // GT_SetPos code is checked, so it holds the pulse target even when the card
                // rejected it.
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse(getPPU(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime;
                    return icardRtn;
                }
                int Value = 0;
                // The position and velocity are read back here. A failed read stops the call
                // before GT_Update, so the staged profile is never started.
                icardRtn = GuGaoAPI_Old.GT_GetPos(axis, out Value);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-150:" + Global.NowDateTime;
                    return icardRtn;
                }

                double dSpeed = 0;
                icardRtn = GuGaoAPI_Old.GT_GetVel(axis, out dSpeed);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-151:" + Global.NowDateTime;
                    return icardRtn;
                }



                int TrapzoidPrfStatus;
                // The code expects mode 0 after GT_PrfTrap. Any other value only overwrites the
                // error string and the call still goes on to the start.
                icardRtn = GuGaoAPI_Old.GT_GetPrfMode(axis, out TrapzoidPrfStatus, 1, out uiRValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "GT_GetPrfMode~Date-66:" + Global.NowDateTime;
                    return icardRtn;
                }
                if ((ushort)TrapzoidPrfStatus != 0)
                {
                    Global.GuGaoApiErrorRtn = "GT_GetPrfMode~Date-67:" + Global.NowDateTime;
                }

                GuGaoAPI_Old.TTrapPrm Para_GetTrapPrm_Temp = new GuGaoAPI_Old.TTrapPrm();
                // The trap parameters are read back and compared with what was sent. A gap above 1
                // pulse unit in acc or dec writes a warning: sent 2.0 and read 3.5 differ by 1.5
                // and warn, while 2.0 against 2.8 passes. The move goes ahead in both cases.
                icardRtn = GuGaoAPI_Old.GT_GetTrapPrm(axis, out Para_GetTrapPrm_Temp);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-100:" + Global.NowDateTime;
                    return icardRtn;
                }
                else
                {
                    if ((Math.Abs(Para_GetTrapPrm_Temp.acc - acc_Pulse) > 1) || (Math.Abs(Para_GetTrapPrm_Temp.dec - dec_Pulse) > 1))
                    {
                        Global.GuGaoApiErrorRtn = "TTrapPrm~Date-100:" + Global.NowDateTime;
                    }

                }

                // Status is read a second time just before the start, and a failed read still
                // prevents the update.
                icardRtn = GuGaoAPI_Old.GT_GetSts(axis, out Status, 1, out uiRValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                // The update takes one bit per 1-based axis number: axis 1 gives mask 1, axis 3
                // gives 4, axis 8 gives 128. Only this axis's bit is set in the mask.
                int iValue = 1 << (axis - 1);
                icardRtn = GuGaoAPI_Old.GT_Update(iValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }

            }
            else  //维嘉
            {
                // This branch follows the same steps as the GG branch. Each WJAPI call takes
                // Global.DNum as an extra board argument, and the error tags match the GG ones
                // step by step.
                targetpos.Acc = acc;
                targetpos.Dec = dec;
                targetpos.Speed = speedH;
                targetpos.TargetPos = pos;
                icardRtn = WJAPI.LH_GetSts(axis, out Status, 1, Global.DNum);

                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                WJAPI.TrapPrfPrm Para_GetTrapPrm = new WJAPI.TrapPrfPrm();
                double acc_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                Para_GetTrapPrm.smoothTime = 0;
                Para_GetTrapPrm.velStart = 0;
                icardRtn = WJAPI.LH_PrfTrap(axis, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-53:" + Global.NowDateTime;
                    return icardRtn;
                }

                icardRtn = WJAPI.LH_SetTrapPrm(axis, ref Para_GetTrapPrm, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime;
                    return icardRtn;
                }

                double dPulseRate = Vel_MMin_TO_PulseMS(axis, getPPU(axis), speedH);
                icardRtn = WJAPI.LH_SetVel(axis, dPulseRate, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime;
                    return icardRtn;
                }

                int pos_target = Dis_MM_TO_Pulse(getPPU(axis), pos);
                icardRtn = WJAPI.LH_SetPos(axis, pos_target, Global.DNum);
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse(getPPU(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime;
                    return icardRtn;
                }
                int Value = 0;
                icardRtn = WJAPI.LH_GetPos(axis, out Value, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-150:" + Global.NowDateTime;
                    return icardRtn;
                }

                double dSpeed = 0;
                icardRtn = WJAPI.LH_GetVel(axis, out dSpeed, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-151:" + Global.NowDateTime;
                    return icardRtn;
                }



                // LH_GetPrfMode returns the mode as a short, while the GG call returns an int.
                // Both are cast to ushort before the zero test, so the test reads the same on
                // either card.
                short TrapzoidPrfStatus;
                icardRtn = WJAPI.LH_GetPrfMode(axis, out TrapzoidPrfStatus, 1, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "GT_GetPrfMode~Date-66:" + Global.NowDateTime;
                    return icardRtn;
                }
                if ((ushort)TrapzoidPrfStatus != 0)
                {
                    Global.GuGaoApiErrorRtn = "GT_GetPrfMode~Date-67:" + Global.NowDateTime;
                }

                WJAPI.TrapPrfPrm Para_GetTrapPrm_Temp = new WJAPI.TrapPrfPrm();
                icardRtn = WJAPI.LH_GetTrapPrm(axis, out Para_GetTrapPrm_Temp, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-100:" + Global.NowDateTime;
                    return icardRtn;
                }
                else
                {
                    if ((Math.Abs(Para_GetTrapPrm_Temp.acc - acc_Pulse) > 1) || (Math.Abs(Para_GetTrapPrm_Temp.dec - dec_Pulse) > 1))
                    {
                        Global.GuGaoApiErrorRtn = "TTrapPrm~Date-100:" + Global.NowDateTime;
                    }

                }

                icardRtn = WJAPI.LH_GetSts(axis, out Status, 1, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                int iValue = 1 << (axis - 1);
                icardRtn = WJAPI.LH_Update(iValue, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }

            }


            // Only the path where every call succeeded reaches this line. It logs whatever
            // Global.GuGaoApiErrorRtn holds, which can be a warning from this call or a string
            // left there by an earlier one.
            LogWhole.log.Debug(Global.GuGaoApiErrorRtn);
            // Here icardRtn is the GT_Update or LH_Update code, which must be RTN_OK for the call
            // to get this far.
            return icardRtn;

        }

        /// <summary>
        /// 对应轴绝对位置运动
        /// </summary>
        /// <param name="axis"></param>轴号
        /// <param name="pos"></param>位置，单位mm
        /// <param name="speedH"></param>运行速度，mm/min 
        /// <param name="acc"></param>加速度，mm/s2
        /// <param name="dec"></param>减速度，mm/s2
        /// <returns></returns>
        public short AX_PTPMoveAbs_PPU_S(short axis, double pos, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        {
            // This method follows the same checks and staging as AX_PTPMoveAbs, with two
            // differences: speedH goes through Vel_PPUS_TO_PulseMS, which takes only the PPU
            // factor and no axis number, and the success path writes no debug log.
            if (AX_AxisIsMoving(axis))
            {
                Global.GuGaoApiErrorRtn = @"AX_PTPMoveAbs~Date-54:" + Global.NowDateTime;
            }
            AX_ResetError(axis);

            int Status;
            short icardRtn = 0;
            uint uiRValue = 0;
            // targetpos is filled once here for both card branches, before any card call, so a
            // failed status read still leaves the new request in it.
            targetpos.Acc = acc;
            targetpos.Dec = dec;
            targetpos.Speed = speedH;
            targetpos.TargetPos = pos;
            if (Global.CurCard == CardType.GG)
            {
                icardRtn = GuGaoAPI_Old.GT_GetSts(axis, out Status, 1, out uiRValue);

                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                GuGaoAPI_Old.TTrapPrm Para_GetTrapPrm = new GuGaoAPI_Old.TTrapPrm();
                double acc_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                Para_GetTrapPrm.smoothTime = 1;
                Para_GetTrapPrm.velStart = 0;
                icardRtn = GuGaoAPI_Old.GT_PrfTrap(axis);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-53:" + Global.NowDateTime;
                    return icardRtn;
                }

                icardRtn = GuGaoAPI_Old.GT_SetTrapPrm(axis, ref Para_GetTrapPrm);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime;
                    return icardRtn;
                }

                // This conversion is what sets the method apart, so speedH is read in the unit
                // Vel_PPUS_TO_PulseMS expects rather than through the mm/min converter.
                double dPulseRate = Vel_PPUS_TO_PulseMS(getPPU(axis), speedH);
                icardRtn = GuGaoAPI_Old.GT_SetVel(axis, dPulseRate);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime;
                    return icardRtn;
                }

                int pos_target = Dis_MM_TO_Pulse(getPPU(axis), pos);
                icardRtn = GuGaoAPI_Old.GT_SetPos(axis, pos_target);
                // As in AX_PTPMoveAbs, the pulse target is recorded before the GT_SetPos result is
                // checked.
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse(getPPU(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime;
                    return icardRtn;
                }
                int Value = 0;
                icardRtn = GuGaoAPI_Old.GT_GetPos(axis, out Value);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-150:" + Global.NowDateTime;
                    return icardRtn;
                }

                double dSpeed = 0;
                icardRtn = GuGaoAPI_Old.GT_GetVel(axis, out dSpeed);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-151:" + Global.NowDateTime;
                    return icardRtn;
                }



                int TrapzoidPrfStatus;
                icardRtn = GuGaoAPI_Old.GT_GetPrfMode(axis, out TrapzoidPrfStatus, 1, out uiRValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "GT_GetPrfMode~Date-66:" + Global.NowDateTime;
                    return icardRtn;
                }
                if ((ushort)TrapzoidPrfStatus != 0)
                {
                    Global.GuGaoApiErrorRtn = "GT_GetPrfMode~Date-67:" + Global.NowDateTime;
                }

                GuGaoAPI_Old.TTrapPrm Para_GetTrapPrm_Temp = new GuGaoAPI_Old.TTrapPrm();
                icardRtn = GuGaoAPI_Old.GT_GetTrapPrm(axis, out Para_GetTrapPrm_Temp);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-100:" + Global.NowDateTime;
                    return icardRtn;
                }
                else
                {
                    // The read-back tolerance is 1 pulse unit, and a mismatch only writes a
                    // warning before the start.
                    if ((Math.Abs(Para_GetTrapPrm_Temp.acc - acc_Pulse) > 1) || (Math.Abs(Para_GetTrapPrm_Temp.dec - dec_Pulse) > 1))
                    {
                        Global.GuGaoApiErrorRtn = "TTrapPrm~Date-100:" + Global.NowDateTime;
                    }

                }

                icardRtn = GuGaoAPI_Old.GT_GetSts(axis, out Status, 1, out uiRValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                // The update uses the same one-bit mask as AX_PTPMoveAbs. A failed start returns
                // its code; otherwise the method returns RTN_OK.
                int iValue = 1 << (axis - 1);
                icardRtn = GuGaoAPI_Old.GT_Update(iValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }

            }
            else  //维嘉
            {
                // The WJAPI branch repeats the GG sequence with Global.DNum, using smoothTime 0
                // and the same speed converter.
                icardRtn = WJAPI.LH_GetSts(axis, out Status, 1, Global.DNum);

                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                WJAPI.TrapPrfPrm Para_GetTrapPrm = new WJAPI.TrapPrfPrm();
                double acc_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                Para_GetTrapPrm.smoothTime = 0;
                Para_GetTrapPrm.velStart = 0;
                icardRtn = WJAPI.LH_PrfTrap(axis, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-53:" + Global.NowDateTime;
                    return icardRtn;
                }

                icardRtn = WJAPI.LH_SetTrapPrm(axis, ref Para_GetTrapPrm, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime;
                    return icardRtn;
                }

                double dPulseRate = Vel_PPUS_TO_PulseMS(getPPU(axis), speedH);
                icardRtn = WJAPI.LH_SetVel(axis, dPulseRate, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime;
                    return icardRtn;
                }

                int pos_target = Dis_MM_TO_Pulse(getPPU(axis), pos);
                icardRtn = WJAPI.LH_SetPos(axis, pos_target, Global.DNum);
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse(getPPU(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime;
                    return icardRtn;
                }
                int Value = 0;
                icardRtn = WJAPI.LH_GetPos(axis, out Value, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-150:" + Global.NowDateTime;
                    return icardRtn;
                }

                double dSpeed = 0;
                icardRtn = WJAPI.LH_GetVel(axis, out dSpeed, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-151:" + Global.NowDateTime;
                    return icardRtn;
                }



                short TrapzoidPrfStatus;
                icardRtn = WJAPI.LH_GetPrfMode(axis, out TrapzoidPrfStatus, 1, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "GT_GetPrfMode~Date-66:" + Global.NowDateTime;
                    return icardRtn;
                }
                if ((ushort)TrapzoidPrfStatus != 0)
                {
                    Global.GuGaoApiErrorRtn = "GT_GetPrfMode~Date-67:" + Global.NowDateTime;
                }

                WJAPI.TrapPrfPrm Para_GetTrapPrm_Temp = new WJAPI.TrapPrfPrm();
                icardRtn = WJAPI.LH_GetTrapPrm(axis, out Para_GetTrapPrm_Temp, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-100:" + Global.NowDateTime;
                    return icardRtn;
                }
                else
                {
                    if ((Math.Abs(Para_GetTrapPrm_Temp.acc - acc_Pulse) > 1) || (Math.Abs(Para_GetTrapPrm_Temp.dec - dec_Pulse) > 1))
                    {
                        Global.GuGaoApiErrorRtn = "TTrapPrm~Date-100:" + Global.NowDateTime;
                    }

                }

                icardRtn = WJAPI.LH_GetSts(axis, out Status, 1, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-101:" + Global.NowDateTime;
                    return icardRtn;
                }

                int iValue = 1 << (axis - 1);
                icardRtn = WJAPI.LH_Update(iValue, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }
            }


            // Unlike AX_PTPMoveAbs, the success path returns without logging the error string.
            return icardRtn;
        }

        /// <summary>
        /// 对应轴绝对位置运动(静载，减小硬件通讯)
        /// </summary>
        /// <param name="axis"></param>轴号
        /// <param name="pos"></param>位置，单位mm
        /// <param name="speedH"></param>运行速度，mm/min 
        /// <param name="acc"></param>加速度，mm/s2
        /// <param name="dec"></param>减速度，mm/s2
        /// <returns></returns>
        public static short AX_PTPMoveAbs_A_Static(short axis, double pos, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        {
            // This static move sends only the staging calls and the start. It has no moving check,
            // no alarm clear, no status reads and no read-back verification, so it makes fewer
            // card calls and needs no form instance. Every conversion goes through the _Static
            // helpers.
            int Status;
            short icardRtn = 0;
            uint uiRValue = 0;

            // targetpos is written before the card branch, so it holds the request even when
            // staging fails.
            targetpos.Acc = acc;
            targetpos.Dec = dec;
            targetpos.Speed = speedH;
            targetpos.TargetPos = pos;

            if (Global.CurCard == CardType.GG)
            {
                GuGaoAPI_Old.TTrapPrm Para_GetTrapPrm = new GuGaoAPI_Old.TTrapPrm();
                // getPPU_Static lets this static method convert units without an instance, and it
                // returns the same factors as getPPU for every axis number.
                double acc_Pulse = Acc_MMS2_TO_PulseMS2_Static(getPPU_Static(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2_Static(getPPU_Static(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                Para_GetTrapPrm.smoothTime = 1;
                Para_GetTrapPrm.velStart = 0;
                // The mode call stays unchecked: the card refuses it while the axis moves, and this
                // variant retargets moving axes. The later staging calls return early on failure.
                icardRtn = GuGaoAPI_Old.GT_PrfTrap(axis);
                // GT_SetTrapPrm is the first checked call, so this is the earliest point at which
                // the method can return a card error.
                icardRtn = GuGaoAPI_Old.GT_SetTrapPrm(axis, ref Para_GetTrapPrm);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime; return icardRtn; }
                double dPulseRate = Vel_MMin_TO_PulseMS_Static(axis, getPPU_Static(axis), speedH);
                icardRtn = GuGaoAPI_Old.GT_SetVel(axis, dPulseRate);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime; return icardRtn; }
                // Position uses getPPU_Static, which follows the same axis 8 remap as getPPU.
                int pos_target = Dis_MM_TO_Pulse_Static(getPPU_Static(axis), pos);
                icardRtn = GuGaoAPI_Old.GT_SetPos(axis, pos_target);
                // The pulse target is stored before the GT_SetPos code is checked, as in the full
                // move.
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse_Static(getPPU_Static(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime; return icardRtn; }


                // A failed update returns its code. Otherwise the axis has been started with the
                // same one-bit mask as the full move, for example 16 for axis 5.
                int iValue = 1 << (axis - 1);
                icardRtn = GuGaoAPI_Old.GT_Update(iValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }
            }
            else  //维嘉
            {
                // The WJAPI branch sends the same reduced sequence with smoothTime 0 and
                // Global.DNum as the board argument.
                WJAPI.TrapPrfPrm Para_GetTrapPrm = new WJAPI.TrapPrfPrm();
                double acc_Pulse = Acc_MMS2_TO_PulseMS2_Static(getPPU_Static(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2_Static(getPPU_Static(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                Para_GetTrapPrm.smoothTime = 0;
                Para_GetTrapPrm.velStart = 0;
                // The mode call stays unchecked: the card refuses it while the axis moves, and this
                // variant retargets moving axes. The later staging calls return early on failure.
                icardRtn = WJAPI.LH_PrfTrap(axis, Global.DNum);
                icardRtn = WJAPI.LH_SetTrapPrm(axis, ref Para_GetTrapPrm, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime; return icardRtn; }
                double dPulseRate = Vel_MMin_TO_PulseMS_Static(axis, getPPU_Static(axis), speedH);
                icardRtn = WJAPI.LH_SetVel(axis, dPulseRate, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime; return icardRtn; }
                int pos_target = Dis_MM_TO_Pulse_Static(getPPU_Static(axis), pos);
                icardRtn = WJAPI.LH_SetPos(axis, pos_target, Global.DNum);
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse_Static(getPPU_Static(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime; return icardRtn; }


                int iValue = 1 << (axis - 1);
                icardRtn = WJAPI.LH_Update(iValue, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }
            }


            // Reaching this line means the update returned RTN_OK.
            return icardRtn;
        }

        /// <summary>
        /// 对应轴绝对位置运动
        /// </summary>
        /// <param name="axis"></param>轴号
        /// <param name="pos"></param>位置，单位mm
        /// <param name="speedH"></param>运行速度，mm/min 
        /// <param name="acc"></param>加速度，mm/s2
        /// <param name="dec"></param>减速度，mm/s2
        /// <returns></returns>
        public short AX_PTPMoveAbs_A(short axis, double pos, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        {
            // This is the instance form of the reduced-traffic move. It uses getPPU, so axis 8
            // follows the BZBC remap. As in the _Static move, staging errors after the mode call
            // return early.
            int Status;
            short icardRtn = 0;
            uint uiRValue = 0;

            // targetpos is filled before any card call, as in the other move methods.
            targetpos.Acc = acc;
            targetpos.Dec = dec;
            targetpos.Speed = speedH;
            targetpos.TargetPos = pos;

            if (Global.CurCard == CardType.GG)
            {
                GuGaoAPI_Old.TTrapPrm Para_GetTrapPrm = new GuGaoAPI_Old.TTrapPrm();
                double acc_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                Para_GetTrapPrm.smoothTime = 1;
                Para_GetTrapPrm.velStart = 0;
                // The trapezoid mode is still set before its parameters, unchecked as in the _Static
                // move.
                icardRtn = GuGaoAPI_Old.GT_PrfTrap(axis);
                icardRtn = GuGaoAPI_Old.GT_SetTrapPrm(axis, ref Para_GetTrapPrm);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime; return icardRtn; }
                // The speed uses the instance converter with the axis number, exactly as
                // AX_PTPMoveAbs does, so both methods send the same pulse rate for the same
                // inputs.
                double dPulseRate = Vel_MMin_TO_PulseMS(axis, getPPU(axis), speedH);
                icardRtn = GuGaoAPI_Old.GT_SetVel(axis, dPulseRate);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime; return icardRtn; }
                int pos_target = Dis_MM_TO_Pulse(getPPU(axis), pos);
                icardRtn = GuGaoAPI_Old.GT_SetPos(axis, pos_target);
                // The pulse target is recorded before the GT_SetPos result is checked.
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse(getPPU(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime; return icardRtn; }


                // Only this axis's bit is set in the start mask: axis 2 gives 2, axis 4 gives 8.
                int iValue = 1 << (axis - 1);
                icardRtn = GuGaoAPI_Old.GT_Update(iValue);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }

            }
            else  //维嘉
            {
                WJAPI.TrapPrfPrm Para_GetTrapPrm = new WJAPI.TrapPrfPrm();
                double acc_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), acc);
                double dec_Pulse = Acc_MMS2_TO_PulseMS2(getPPU(axis), dec);

                Para_GetTrapPrm.acc = acc_Pulse;
                Para_GetTrapPrm.dec = dec_Pulse;
                Para_GetTrapPrm.smoothTime = 0;
                Para_GetTrapPrm.velStart = 0;
                // Same order and checks on the Weijia card: mode, parameters, speed, target, update.
                icardRtn = WJAPI.LH_PrfTrap(axis, Global.DNum);
                icardRtn = WJAPI.LH_SetTrapPrm(axis, ref Para_GetTrapPrm, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-54:" + Global.NowDateTime; return icardRtn; }
                double dPulseRate = Vel_MMin_TO_PulseMS(axis, getPPU(axis), speedH);
                icardRtn = WJAPI.LH_SetVel(axis, dPulseRate, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-55:" + Global.NowDateTime; return icardRtn; }
                int pos_target = Dis_MM_TO_Pulse(getPPU(axis), pos);
                icardRtn = WJAPI.LH_SetPos(axis, pos_target, Global.DNum);
                targetpos.TargetPos_pulse = Dis_MM_TO_Pulse(getPPU(axis), pos);
                if (icardRtn != (short)CardReturn.RTN_OK) { Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-56:" + Global.NowDateTime; return icardRtn; }


                int iValue = 1 << (axis - 1);
                icardRtn = WJAPI.LH_Update(iValue, Global.DNum);
                if (icardRtn != (short)CardReturn.RTN_OK)
                {
                    Global.GuGaoApiErrorRtn = Convert.ToString(icardRtn) + "~Date-57:" + Global.NowDateTime;
                    return icardRtn;
                }
            }


            // The only value that reaches this line is the RTN_OK code from the update.
            return icardRtn;
        }

        /// <summary>
        /// 获取轴轴每圈脉冲数
        /// </summary>
        /// <param name="axis"></param>轴号
        /// <returns>轴每圈脉冲数</returns>
        private double getPPU(short axis)
        {
            // Maps a 1-based axis number to the factor used by every mm, speed and acceleration
            // conversion in this class. Axes 1 to 4 always map to X, Y, Z and U, and 9 maps to
            // CBeltPPU. Any other number, including 0 or a negative one, gets 1.
            switch (axis)
            {
                case 1:
                    return XPPU;


                case 2:
                    return YPPU;


                case 3:
                    return ZPPU;


                case 4:
                    return UPPU;


                case 5:
                    // With KI_IsUse set on an eight-axis card, axes 5, 6 and 7 take the Z, X and Y
                    // factors in place of A, B and C. If either condition is false, each keeps its
                    // own factor.
                    if (CutParaList.KI_IsUse && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return ZPPU;
                    }
                    else
                    {
                        return APPU;
                    }



                case 6:
                    if (CutParaList.KI_IsUse && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return XPPU;
                    }
                    else
                    {
                        return BPPU;
                    }



                case 7:
                    if (CutParaList.KI_IsUse && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return YPPU;
                    }
                    else
                    {
                        return CPPU;
                    }



                case 8:
                    // Axis 8 depends on Global.BZBC_IsEnable, not KI_IsUse. With that flag set on
                    // an eight-axis card it uses XPPU; otherwise it uses DPPU.
                    if (Global.BZBC_IsEnable && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return XPPU;
                    }
                    else
                    {
                        return DPPU;
                    }



                case 9:
                    return CBeltPPU;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// 获取轴轴每圈脉冲数
        /// </summary>
        /// <param name="axis"></param>轴号
        /// <returns>轴每圈脉冲数</returns>
        private static double getPPU_Static(short axis)
        {
            // This is the static counterpart for the _Static move. It matches getPPU.
            switch (axis)
            {
                case 1:
                    return XPPU;


                case 2:
                    return YPPU;


                case 3:
                    return ZPPU;


                case 4:
                    return UPPU;


                // These conditions must stay identical to the ones in getPPU. Otherwise the static
                // and instance moves would convert the same axis with different factors and send
                // different pulse targets.
                case 5:
                    if (CutParaList.KI_IsUse && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return ZPPU;
                    }
                    else
                    {
                        return APPU;
                    }



                case 6:
                    if (CutParaList.KI_IsUse && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return XPPU;
                    }
                    else
                    {
                        return BPPU;
                    }



                case 7:
                    if (CutParaList.KI_IsUse && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return YPPU;
                    }
                    else
                    {
                        return CPPU;
                    }



                case 8:
                    if (Global.BZBC_IsEnable && FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight)
                    {
                        return XPPU;
                    }
                    else
                    {
                        return DPPU;
                    }


                // Axis 9 and the default of 1 also match getPPU.
                case 9:
                    return CBeltPPU;
                default:
                    return 1;
            }
        }


        /// <summary>
        /// 对应轴停止运动
        /// </summary>
        /// <param name="axis"></param>轴号
        /// <returns></returns>
        public short AX_AxisOff(short axis)
        {
            // Returns the card's code unchanged and writes no error string, unlike the move and
            // read methods.
            short s;
            if (Global.CurCard == CardType.GG)
            {
                s = GuGaoAPI_Old.GT_AxisOff(axis);
            }
            else
            {
                s = WJAPI.LH_AxisOff(axis, Global.DNum);
            }

            return s;
        }

        /// <summary>
        /// 启用某轴
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public short AX_AxisOn(short axis)
        {
            // s starts at 0 and is set only by the GG call. The WJAPI branch does not keep
            // LH_AxisOn's code, so on that card the method returns 0.
            short s = 0;

            if (Global.CurCard == CardType.GG)
            {
                s = GuGaoAPI_Old.GT_AxisOn(axis);
            }
            else
            {
                WJAPI.LH_AxisOn(axis, Global.DNum);
            }
            
            return s;
           
            
        }


        /// <summary>
        /// 解除警报
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public short AX_ResetError(short axis)
        {
            // Clears the status of this one axis and returns the card's code. AX_PTPMoveAbs and
            // AX_PTPMoveAbs_PPU_S call it before staging and ignore its result.
            short s;
            if (Global.CurCard == CardType.GG)
            {
                s = GuGaoAPI_Old.GT_ClrSts(axis, 1);
            }
            else
            {
                s = WJAPI.LH_ClrSts(axis, 1, Global.DNum);
            }

            return s;
        }


        /// <summary>
        /// 设置反向间隙
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="backlash">反向间隙，单位mm</param>
        /// <returns></returns>
        public short AX_SetBackLash(short axis, double backlash)
        {
            // Backlash is sent only to the GuGaoAPI_Old card, converted from mm to pulses with
            // getPPU. For any other card no call is made and 0 is returned.
            short s = 0;

            if (Global.CurCard == CardType.GG)
            {
                s = GuGaoAPI_Old.GT_SetBacklash(axis, Dis_MM_TO_Pulse(getPPU(axis), backlash), 0, 0); //单位：脉冲(pulse), 误差补偿模式：0 立即补偿,立即补偿期间的步进误差N脉冲数 误差补偿步数，单位：脉冲(pulse)
            }
            else
            {
                s = 0;
            }

            
            return s;
            
        }

        /// <summary>
        /// 获取反向间隙
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public double AX_GetBackLash(short axis)
        {
            // On GG the backlash in pulses comes from GT_GetBacklash, and the other two outputs
            // are not used. On any other card s and pulse both stay 0, so the result is the mm
            // conversion of 0 pulses.
            short s = 0;
            int pulse = 0;
            if (Global.CurCard == CardType.GG)
            {
                double lValue;
                int StepError;
                s = GuGaoAPI_Old.GT_GetBacklash(axis, out pulse, out lValue, out StepError);
            }
            else
            {
                s = 0;
            }

            
            // A card error returns 0 mm, which looks the same as a real zero backlash; only the
            // error string tells them apart.
            if (s != (short)CardReturn.RTN_OK)
            {
                Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-58:" + Global.NowDateTime;
                return 0;
            }
            
            return Dis_Pulse_TO_MM(getPPU(axis), pulse);
        }

        /// <summary>
        /// 改变轴速度
        /// </summary>
        /// <param name="vel"></param>
        /// <returns></returns>
        public short AX_ChangeVel(short axis, double vel)
        {
            // vel is passed to SetVel as given, with no unit conversion, so callers must supply it
            // in the card's velocity unit. The current speed read first only decides the sign.
            short s = 0;
            double speed = AX_GetVel(axis);
            if (Global.CurCard == CardType.GG)
            {
                // On GG, when the current speed is negative and the axis is in Jog mode, the new
                // speed is negated: current -20 with vel 30 sends -30. In any other mode, or when
                // the speed is 0 or above, vel is sent unchanged.
                if (speed < 0)
                {
                    AxisMoveType v = AxisMoveType.PTP;
                    AX_GetMoveMode(axis, ref v);

                    if (v == AxisMoveType.Jog)
                    {
                        s = GuGaoAPI_Old.GT_SetVel(axis, -vel);
                        if (s != (short)CardReturn.RTN_OK)
                        {
                            Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-59:" + Global.NowDateTime;
                            return s;
                        }
                    }
                    else
                    {
                        s = GuGaoAPI_Old.GT_SetVel(axis, vel);
                        if (s != (short)CardReturn.RTN_OK)
                        {
                            Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-59:" + Global.NowDateTime;
                            return s;
                        }
                    }
                }
                else
                {
                    s = GuGaoAPI_Old.GT_SetVel(axis, vel);
                    if (s != (short)CardReturn.RTN_OK)
                    {
                        Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-60:" + Global.NowDateTime;
                        return s;
                    }
                }

                // The new speed takes effect through an update of this axis's bit. The update's
                // code is returned without being checked or logged.
                s = GuGaoAPI_Old.GT_Update(1 << (axis - 1));

            }
            else    //维嘉
            {
                // On the Weijia card any negative current speed negates vel, whatever the move
                // mode.
                if (speed < 0)
                {
                    AxisMoveType v = AxisMoveType.PTP;
                    AX_GetMoveMode(axis, ref v);
                    s = WJAPI.LH_SetVel(axis, -vel, Global.DNum);
                    if (s != (short)CardReturn.RTN_OK)
                    {
                        Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-59:" + Global.NowDateTime;
                        return s;
                    }
                }
                else
                {
                    s = WJAPI.LH_SetVel(axis, vel, Global.DNum);
                    if (s != (short)CardReturn.RTN_OK)
                    {
                        Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-60:" + Global.NowDateTime;
                        return s;
                    }
                }

                // The update code is returned as is, as in the GG branch.
                s = WJAPI.LH_Update(1 << (axis - 1), Global.DNum);


            }

            return s;
        }

        /// <summary>
        /// 获取当前轴位置（指令位置）脉冲
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public double AX_GetCmdPos_Pulse(short axis)
        {
            short s = 0;
            double value = 0;
            uint r = 0;
            if (Global.CurCard == CardType.GG)
            {
                // Reads the profile position in pulses for one axis; the trailing 1 is the axis
                // count.
                s = GuGaoAPI_Old.GT_GetPrfPos(axis, out value, 1, out r);
            }
            else
            {
                s = WJAPI.LH_GetPrfPos(axis, out value, 1, Global.DNum);
            }

            
            // A failed read returns 0, which looks the same as a real position of 0; only the
            // error string shows the difference.
            if (s != (short)CardReturn.RTN_OK)
            {
                Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-61:" + Global.NowDateTime;
                return 0;
            }
            return value;
        }


        /// <summary>
        /// 获取当前轴位置（编码器反馈）脉冲
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public double AX_GetAulPos_Pulse(short axis)
        {
            short s = 0;
            double value = 0;
            uint r = 0;
            if (Global.CurCard == CardType.GG)
            {
                // This reads the encoder position instead of the profile position. Its error tag
                // 62, against 61 in AX_GetCmdPos_Pulse, tells the two failures apart.
                s = GuGaoAPI_Old.GT_GetEncPos(axis, out value, 1, out r);
            }
            else
            {
                s = WJAPI.LH_GetEncPos(axis, out value, 1, Global.DNum);
            }

            
            if (s != (short)CardReturn.RTN_OK)
            {
                Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-62:" + Global.NowDateTime;
                return 0;
            }
            return value;
        }


        /// <summary>
        /// 获取当前轴位置（指令位置）mm
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public double AX_GetCmdPos(short axis)
        {
            short s = 0;
            double value = 0;
            uint r = 0;
            if (Global.CurCard == CardType.GG)
            {
                s = GuGaoAPI_Old.GT_GetPrfPos(axis, out value, 1, out r);
            }
            else
            {
                s = WJAPI.LH_GetPrfPos(axis, out value, 1, Global.DNum);
            }

            
            if (s != (short)CardReturn.RTN_OK)
            {
                Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-63:" + Global.NowDateTime;
                return 0;
            }
            // The pulse value is turned into mm with the same getPPU factor used when moving, so a
            // remapped axis reads back in the units it was commanded in.
            return Dis_Pulse_TO_MM(getPPU(axis), value);
        }


        /// <summary>
        /// 获取当前轴位置（编码器反馈）mm
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public double AX_GetAulPos(short axis)
        {
            short s = 0;
            double value = 0;
            uint r = 0;
            if (Global.CurCard == CardType.GG)
            {
                s = GuGaoAPI_Old.GT_GetEncPos(axis, out value, 1, out r);
            }
            else
            {
                s = WJAPI.LH_GetEncPos(axis, out value, 1, Global.DNum);
            }

            if (s != (short)CardReturn.RTN_OK)
            {
                Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-64:" + Global.NowDateTime;
                return 0;
            }
            // Encoder pulses convert to mm with the same getPPU factor, and a failed read gives 0
            // mm.
            return Dis_Pulse_TO_MM(getPPU(axis), value);
        }


        /// <summary>
        /// 设置轴当前位置（指令位置）
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="pos">位置，单位mm</param>
        /// <returns></returns>
        public short AX_SetCmdPos(short axis, double pos)
        {
            short s = 0;

            if (Global.CurCard == CardType.GG)
            {
                // The mm position is converted to whole pulses with getPPU and written as the
                // profile position. The card's code is returned with no error string.
                s = GuGaoAPI_Old.GT_SetPrfPos(axis, Dis_MM_TO_Pulse(getPPU(axis), pos));
            }
            else
            {
                s = WJAPI.LH_SetPrfPos(axis, Dis_MM_TO_Pulse(getPPU(axis), pos), Global.DNum);
            }

           
            return s;
        }


        /// <summary>
        /// 设置轴当前位置（编码器反馈）
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="pos">位置，单位mm</param>
        /// <returns></returns>
        public short AX_SetAulPos(short axis, double pos)
        {
            short s = 0;
            if (Global.CurCard == CardType.GG)
            {
                // The mm position is converted to pulses in the same way and written as the
                // encoder position, with the code returned unchecked.
                s = GuGaoAPI_Old.GT_SetEncPos(axis, Dis_MM_TO_Pulse(getPPU(axis), pos));
            }
            else
            {
                s = WJAPI.LH_SetEncPos(axis, Dis_MM_TO_Pulse(getPPU(axis), pos), Global.DNum);
            }

            return s;
            
        }


        /// <summary>
        /// The axis argument is not used: on either card the zero call always covers eight axes
        /// starting at axis 1, and its code is returned unchecked.
        /// </summary>
        public short AX_SetCmdAulPosZero(short axis)
        {
            short s = 0;
            if (Global.CurCard == CardType.GG)
            {
                s =GuGaoAPI_Old.GT_ZeroPos(1, 8);
            }
            else
            {
                s = WJAPI.LH_ZeroPos(1,8,Global.DNum);
            }
            
            return s;
        }

        /// <summary>
        /// 获取轴加速度mm/s2
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public double AX_GetAcc(short axis)
        {
            short s = 0;
            double value = 0;
            uint r = 0;
            if (Global.CurCard == CardType.GG)
            {
                // Reads the profile acceleration in pulse units for this one axis.
                s = GuGaoAPI_Old.GT_GetPrfAcc(axis, out value, 1, out r);
            }
            else
            {
                s = WJAPI.LH_GetPrfAcc(axis, out value, 1, Global.DNum);
            }

            
            // On failure the card's error code itself is returned as the acceleration, not 0 as in
            // the position getters, so callers cannot treat the value as an acceleration without
            // checking the error string.
            if (s != (short)CardReturn.RTN_OK)
            {
                Global.GuGaoApiErrorRtn = Convert.ToString(s) + "~Date-65:" + Global.NowDateTime;
                return s;
            }
            // The pulse-unit acceleration is converted back to mm/s2 with the axis's getPPU
            // factor, the inverse of the conversion the moves use for acc and dec.
            return Acc_PulseMS2_TO_MMS2(getPPU(axis), value);
        }
    }
}
