/*
 * Handles manual jogging of the X and Y axes while pikes are being checked, changes jog speed on a
 * speed switch, and drives the conveyor belt and its linked tables through digital outputs. A jog
 * request clamps a square window around the selected pike to the machine's travel limits. It then
 * either steps by a fixed distance or runs to the window edge, and tracks the result in the shared
 * m_curTask and m_curTask_Cutting states. The jog code also sets the shared move_acc and move_dec
 * fields, which the stop calls then use. The belt routines hold the ptrun lock while a polling
 * loop switches the outputs slow, fast, then slow by how far the belt has gone. They exit on
 * IsExitSystem, and the size move also exits when m_curTask leaves CBeltSizeMoveing; CbeltTest
 * starts the counted test run on its own thread.
 */
using System;
using System.Linq;
using System.Threading;
using log4net;
using AdToModbus;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region 点动

        /// <summary>
        /// 控制轴
        /// </summary>
        /// <param name="axisnum">轴名称（0：X轴  1:Y轴）</param>
        /// <param name="dir">坐标值方向（负向 N   正向 P）</param>
        /// <param name="value">点动控制（True，点动开始  false 点动停止）</param>
        private void AxisMove_ChecksPikes(int axisnum, Dir dir, bool value, bool isCanChangeStatus)
        {
            // Interlock: when the knife cylinder up mode is 0, the knife must report its up
            // position or the jog is refused with a warning and nothing moves or stops.
            if ((int)SystemParaList.KnifeCylinderUpMode == 0 && !HardWareSet.DI_Head_Knife_UPPos.Value)
            {
                Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                return;
            }
            // The punch head gets the same interlock, but only on machines where
            // FactoryParaList.PunchExit is set.
            if (FactoryParaList.PunchExit)
            {
                if ((int)SystemParaList.PunchCylinderUpMode == 0 && !HardWareSet.DI_Head_PuncheHole_UPPos.Value)
                {
                    Global.curInfoWarn = InfoWarn.Msg_RaiseKnifePunch;
                    return;
                }
            }

            // ret receives the status of each motion call; any nonzero value is turned into a
            // message by Global.GetApiInfo and ends the method before the state is updated.
            Int16 ret = 0;
            double posx = 0;
            double posy = 0;
            double Px = 0;
            double Py = 0;
            {
                // Lower X travel limit, reduced by the knife radius DCmdPos. For example CutMinX
                // 0, MoveMinX 5 and DCmdPos 2 give posx = -0 + 5 - 2 = 3.
                posx = -MachineParaList.CutMinX + MachineParaList.MoveMinX - DCmdPos;//X最小值（若刀的半径为0，则为0）  //
                posy = -MachineParaList.CutMinY + MachineParaList.MoveMinY;// Y最小值（若刀的半径为0，则为0）
                //P17 DCmdPos:刀的半径
                // px 刀的半径，X最大值（若刀的半径为0，则为：ThisMacCanCutPosMax_X -0 =  ThisMacCanCutPosMax_X）
                Px = MachineParaList.ThisMacCanCutPosMax_X - DCmdPos;
                // py Y最大值（若刀的半径为0，则为：ThisMacCanCutPosMax = ThisMacCanCutPosMax_Y （”限位坐标-安全距离（标准值0.5mm）“））
                Py = MachineParaList.ThisMacCanCutPosMax_Y;

                // tTurnX/tTurnY are the low edges and tTurnI/tTurnK the high edges of the jog
                // window for the current pike.
                double tTurnX = 0, tTurnY = 0, tTurnI = 0, tTurnK = 0;
                // With no valid pike index the method returns here, before any move or stop call,
                // so this also happens when value is false.
                if (m_CheckPikesIndex >= 0 && m_CheckPikesIndex < m_CheckPikesInfoList.Count)
                {
                    // The window is the pike position on the current bed plus or minus
                    // ChecksPikesMax_Dis. For example bed origin X 100, PikesX 50 and a distance
                    // of 20 give X edges 130 and 170 before clamping.
                    tTurnX = TaskList.CutIndex_CurBedOrgX + m_CheckPikesInfoList[m_CheckPikesIndex].PikesX - MachineParaList.ChecksPikesMax_Dis;
                    tTurnY = TaskList.CutIndex_CurBedOrgY + m_CheckPikesInfoList[m_CheckPikesIndex].PikesY - MachineParaList.ChecksPikesMax_Dis;
                    tTurnI = TaskList.CutIndex_CurBedOrgX + m_CheckPikesInfoList[m_CheckPikesIndex].PikesX + MachineParaList.ChecksPikesMax_Dis;
                    tTurnK = TaskList.CutIndex_CurBedOrgY + m_CheckPikesInfoList[m_CheckPikesIndex].PikesY + MachineParaList.ChecksPikesMax_Dis;
                    // Clamping is done in bed coordinates against the travel limits first, then
                    // each edge is converted. For example a low edge of 1 with posx 3 becomes 3.
                    if (tTurnX < posx) tTurnX = posx;
                    if (tTurnY < posy) tTurnY = posy;
                    if (tTurnI > Px) tTurnI = Px;
                    if (tTurnK > Py) tTurnK = Py;
                    // The later comparisons against XCmdPos and YCmdPos use these converted
                    // values, not the bed values computed above.
                    tTurnX = GCodeProduce.CrossCursorCoordX(tTurnX);
                    tTurnY = GCodeProduce.CrossCursorCoordY(tTurnY);
                    tTurnI = GCodeProduce.CrossCursorCoordX(tTurnI);
                    tTurnK = GCodeProduce.CrossCursorCoordY(tTurnK);
                }
                else
                {
                    return;
                }

                // Fast is only the starting value; both branches below overwrite the speed and
                // also set the shared move_acc and move_dec used by the stop calls.
                double realjogspeedLow = CutParaList.JogSpeedHigh;//快速 //P42
                // With a touch screen the fast/slow choice comes from the Modbus flag; without one
                // it comes from the platform speed switch input.
                if (FactoryParaList.TouchScreenExit)
                {
                    if ( Modbus_YPtoPC_High_Low_Change)
                    {
                        realjogspeedLow = CutParaList.JogSpeedHigh;//快速 //P42
                        move_acc = CutParaList.JogAcc;
                        move_dec = CutParaList.JogDec;
                    }
                    else
                    {
                        realjogspeedLow = CutParaList.JogSpeedLow;//慢速
                        move_acc = CutParaList.JogAcc_Low;
                        move_dec = CutParaList.JogDec_Low;
                    }
                }
                else
                {
                    if (HardWareSet.DI_YPlatform_TransformBtn.Value)
                    {
                        realjogspeedLow = CutParaList.JogSpeedHigh;//快速
                        move_acc = CutParaList.JogAcc;
                        move_dec = CutParaList.JogDec;
                    }
                    else
                    {
                        realjogspeedLow = CutParaList.JogSpeedLow;//慢速
                        move_acc = CutParaList.JogAcc_Low;
                        move_dec = CutParaList.JogDec_Low;
                    }
                }

                // value true is a press (start or toggle), false is a release (stop).
                if (value)
                {
                    if (axisnum == 0)  //X轴运行值
                    {
                        // Pressing while axis 1 is already moving acts as a stop; only an idle
                        // axis starts a new move.
                        if (!HardWare.AX_AxisIsMoving(1))
                        {
                            // Step mode needs CalCodeNum() to be 8, a nonzero PTPDis and the hand
                            // button held; otherwise the axis runs continuously to the window
                            // edge.
                            if ( HardWare.CalCodeNum() == 8 && CutParaList.PTPDis != 0 && HardWareSet.DI_YPlatform_HandBtn.Value)//正向点动
                            {
                                if (dir == Dir.N)
                                {
                                    // A step is taken only if it stays inside the window,
                                    // otherwise the axis goes to the edge. For example XCmdPos
                                    // 150, PTPDis 10 and tTurnX 130 step to 140. From 135 it moves
                                    // absolute to 130, and at 130 nothing is sent.
                                    if ((HardWare.XCmdPos - CutParaList.PTPDis) >= tTurnX) //相对运动
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.XPTPMoveRel(-CutParaList.PTPDis, MachineParaList.XSpeedLow, realjogspeedLow, move_acc ,move_dec,  ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                    else if (HardWare.XCmdPos != tTurnX)//正向绝对运动
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.XPTPMoveAbs(tTurnX, MachineParaList.XSpeedLow, realjogspeedLow,move_acc ,  move_dec,ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // In the positive direction there is no equality check, so an
                                    // absolute move to tTurnI is issued even when the axis is
                                    // already there.
                                    if ((HardWare.XCmdPos + CutParaList.PTPDis) <= tTurnI)
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.XPTPMoveRel(CutParaList.PTPDis, MachineParaList.XSpeedLow, realjogspeedLow, move_acc ,  move_dec,ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.XPTPMoveAbs(tTurnI, MachineParaList.XSpeedLow, realjogspeedLow, move_acc , move_dec ,ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Continuous jog: an absolute move to the window edge, so the axis
                                // halts at the edge unless a release stops it first.
                                if (dir == Dir.N)
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    ret = HardWare.XPTPMoveAbs(tTurnX, MachineParaList.XSpeedLow, realjogspeedLow, move_acc , move_dec ,ref data);
                                    if (ret != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(ret);
                                        return;
                                    }
                                }
                                else
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    ret = HardWare.XPTPMoveAbs(tTurnI, MachineParaList.XSpeedLow, realjogspeedLow, move_acc , move_dec ,ref data);
                                    if (ret != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(ret);
                                        return;
                                    }
                                }
                            }

                            // Reached only when every issued call returned 0; a failed call
                            // returns earlier and leaves the cutting sub-state unchanged.
                            m_curTask_Cutting = SysRunStatus_Cutting.XYMove;
                        }
                        else
                        {
                            // Both the axis-number stop (with move_dec) and XStop (with JogDec)
                            // are issued, each with Global.EmgDec.
                            HardWare.AX_AxisStop_Dec(1, move_dec, Global.EmgDec);
                            HardWare.XStop(CutParaList.JogDec, Global.EmgDec);
                            //恢复
                            if (!HardWareSet.DI_YPlatform_XPDirectionBtn.Value && !HardWareSet.DI_YPlatform_XNDirectionBtn.Value &&
                            !HardWareSet.DI_YPlatform_YPDirectionBtn.Value && !HardWareSet.DI_YPlatform_YNDirectionBtn.Value)
                            {
                                // The state is restored only when none of the four direction
                                // buttons is still held. XYMove goes back to Ready if homing
                                // status is Init and to Space otherwise; during Cutting only the
                                // cutting sub-state is reset.
                                if (m_curTask == SysRunStatus.XYMove)
                                {
                                    if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                                }
                                else if (m_curTask == SysRunStatus.Cutting) m_curTask_Cutting = SysRunStatus_Cutting.Ready;
                            }

                            // When Z is synchronised with jogging, axis 3 is stopped too,
                            // decelerating at twice ZAcc.
                            if (CutParaList.IsSynOfZaxisAndJog) HardWare.AX_AxisStop(3, MachineParaList.ZAcc, MachineParaList.ZAcc * 2);
                        }
                    }
                    else  //Y轴运行值
                    {
                        // Y mirrors the X logic with axis 2, YCmdPos and the tTurnY/tTurnK edges.
                        if (!HardWare.AX_AxisIsMoving(2))
                        {
                            if ( HardWare.CalCodeNum() == 8 && CutParaList.PTPDis != 0 && HardWareSet.DI_YPlatform_HandBtn.Value)//正向点动
                            {
                                if (dir == Dir.N)
                                {
                                    // For example YCmdPos 40, PTPDis 10 and tTurnY 35 give 30 <
                                    // 35, so Y moves absolute to 35 instead of stepping.
                                    if ((HardWare.YCmdPos - CutParaList.PTPDis) >= tTurnY) //相对运动
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.YPTPMoveRel(-CutParaList.PTPDis, MachineParaList.YSpeedLow, realjogspeedLow, move_acc , move_dec ,ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                    else if (HardWare.YCmdPos != tTurnY)//正向绝对运动
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.YPTPMoveAbs(tTurnY, MachineParaList.YSpeedLow, realjogspeedLow, move_acc ,  move_dec,ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // As for X, a positive step that would pass tTurnK becomes an
                                    // absolute move to tTurnK.
                                    if ((HardWare.YCmdPos + CutParaList.PTPDis) <= tTurnK)
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.YPTPMoveRel(CutParaList.PTPDis, MachineParaList.YSpeedLow, realjogspeedLow, move_acc ,  move_dec,ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MoveRealTimeData data = new MoveRealTimeData();
                                        ret = HardWare.YPTPMoveAbs(tTurnK, MachineParaList.YSpeedLow, realjogspeedLow, move_acc , move_dec ,ref data);
                                        if (ret != 0)
                                        {
                                            Global.curInfo = Global.GetApiInfo(ret);
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (dir == Dir.N)
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    ret = HardWare.YPTPMoveAbs(tTurnY, MachineParaList.YSpeedLow, realjogspeedLow, move_acc , move_dec ,ref data);
                                    if (ret != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(ret);
                                        return;
                                    }
                                }
                                else
                                {
                                    MoveRealTimeData data = new MoveRealTimeData();
                                    ret = HardWare.YPTPMoveAbs(tTurnK, MachineParaList.YSpeedLow, realjogspeedLow, move_acc  ,move_dec,ref data);
                                    if (ret != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(ret);
                                        return;
                                    }
                                }
                            }

                            // Set after any successful Y start, the same as for X.
                            m_curTask_Cutting = SysRunStatus_Cutting.XYMove;
                        }
                        else
                        {
                            // Same double stop as for X, using axis 2 and YStop.
                            HardWare.AX_AxisStop_Dec(2, move_dec, Global.EmgDec);
                            HardWare.YStop(CutParaList.JogDec, Global.EmgDec);
                            //恢复
                            if (!HardWareSet.DI_YPlatform_XPDirectionBtn.Value && !HardWareSet.DI_YPlatform_XNDirectionBtn.Value &&
                            !HardWareSet.DI_YPlatform_YPDirectionBtn.Value && !HardWareSet.DI_YPlatform_YNDirectionBtn.Value)
                            {
                                if (m_curTask == SysRunStatus.XYMove)
                                {
                                    if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                                }
                                else if (m_curTask == SysRunStatus.Cutting) m_curTask_Cutting = SysRunStatus_Cutting.Ready;
                            }

                            if (CutParaList.IsSynOfZaxisAndJog) HardWare.AX_AxisStop(3, MachineParaList.ZAcc, MachineParaList.ZAcc * 2);
                        }
                    }
                }
                else
                {
                    // A release stops the chosen axis whether or not it is moving, then applies
                    // the same restore rule.
                    if (axisnum == 0)   //X轴运行值
                    {
                        HardWare.AX_AxisStop_Dec(1, move_dec, Global.EmgDec);
                        HardWare.XStop(CutParaList.JogDec, Global.EmgDec);
                    }
                    else  //Y轴运行值
                    {
                        HardWare.AX_AxisStop_Dec(2, move_dec, Global.EmgDec);
                        HardWare.YStop(CutParaList.JogDec, Global.EmgDec);
                    }
                    //恢复
                    if (CutParaList.IsSynOfZaxisAndJog) HardWare.AX_AxisStop(3, MachineParaList.ZAcc, MachineParaList.ZAcc * 2);
                    // If another direction button is still held, the task state is left as XYMove
                    // so that jog can continue.
                    if (!HardWareSet.DI_YPlatform_XPDirectionBtn.Value && !HardWareSet.DI_YPlatform_XNDirectionBtn.Value &&
                        !HardWareSet.DI_YPlatform_YPDirectionBtn.Value && !HardWareSet.DI_YPlatform_YNDirectionBtn.Value)
                    {
                        if (m_curTask == SysRunStatus.XYMove)
                        {
                            if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                        }
                        else if (m_curTask == SysRunStatus.Cutting) m_curTask_Cutting = SysRunStatus_Cutting.Ready;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a speed switch change to axes that are already jogging: true sets JogSpeedHigh,
        /// false JogSpeedLow. The axes are handled in order X, Y, then axis 3, and a failed call
        /// returns, so the later axes keep their old speed.
        /// </summary>
        private void transFormBtn(bool value)
        {
            Int16 ret = 0;
            // X is changed only while an X direction button is held and axis 1 is moving; idle
            // axes pick up the speed at their next start instead.
            if ((HardWareSet.DI_YPlatform_XPDirectionBtn.Value || HardWareSet.DI_YPlatform_XNDirectionBtn.Value) && HardWare.AX_AxisIsMoving(1))
            {
                if (value)
                {
                    ret = HardWare.XChangeVel(CutParaList.JogSpeedHigh);//快速
                    if (ret != 0)
                    {
                        Global.curInfo = Global.GetApiInfo(ret);
                        return;
                    }
                }
                else
                {
                    ret = HardWare.XChangeVel(CutParaList.JogSpeedLow);//慢速
                    if (ret != 0)
                    {
                        Global.curInfo = Global.GetApiInfo(ret);
                        return;
                    }
                }
            }

            if ((HardWareSet.DI_YPlatform_YPDirectionBtn.Value || HardWareSet.DI_YPlatform_YNDirectionBtn.Value) && HardWare.AX_AxisIsMoving(2))
            {
                if (value)
                {
                    ret = HardWare.YChangeVel(CutParaList.JogSpeedHigh);//快速
                    if (ret != 0)
                    {
                        Global.curInfo = Global.GetApiInfo(ret);
                        return;
                    }
                }
                else
                {
                    ret = HardWare.YChangeVel(CutParaList.JogSpeedLow);//慢速
                    if (ret != 0)
                    {
                        Global.curInfo = Global.GetApiInfo(ret);
                        return;
                    }
                }
            }

            // Axis 3 follows the switch only with the hand button held, CalCodeNum() equal to 5
            // and the axis moving.
            if (HardWareSet.DI_YPlatform_HandBtn.Value && HardWare.CalCodeNum() == 5 && HardWare.AX_AxisIsMoving(3))
            {
                if (value)
                {
                    // Axis 3 takes the jog speed scaled by 1000/60; for example a JogSpeedHigh of
                    // 12 becomes 200.
                    ret = HardWare.AX_ChangeVel(3, CutParaList.JogSpeedHigh * 1000 / 60);//快速  

                    if (ret != 0)
                    {
                        Global.curInfo = Global.GetApiInfo(ret);
                        return;
                    }
                }
                else
                {
                    ret = HardWare.AX_ChangeVel(3, CutParaList.JogSpeedLow * 1000 / 60);//慢速

                    if (ret != 0)
                    {
                        Global.curInfo = Global.GetApiInfo(ret);
                        return;
                    }
                }
            }
        }
        #endregion

        #region CBeltChangeBed
        /// <summary>
        /// Moves the belt by SizeBtnMoveDis: slow for the first tenth, fast up to nine tenths, slow
        /// again, then stop. The whole run holds ptrun, so it cannot overlap the counted test run.
        /// The distance comes from the stop count times OneBeltLen in ChiLun mode and from the
        /// change in CBeltAulPos otherwise.
        /// </summary>
        private void CBeltSizethreadRun()
        {
            if (FactoryParaList.CBeltPosMode == CBeltPosModeEnum.ChiLun)
            {
                lock (ptrun)
                {
                    // orgnum is only read by the other mode's distance calculation; here the
                    // distance comes from CBeltStopPosNum.
                    double orgnum = CBeltAulPos;//从开动开始记录脉冲
                    // The belt starts with argument false, the same one used in the final band;
                    // true is passed only in the 10% to 90% band.
                    CbeltMove(false);

                    while (true)
                    {
                        // If the task was changed elsewhere, the loop clears m_startCalCBeltRunNum
                        // and leaves without calling CbeltMoveStop.
                        if (m_curTask != SysRunStatus.CBeltSizeMoveing)
                        {
                            m_startCalCBeltRunNum = false;
                            break;
                        }

                        double nowlen = CBeltStopPosNum * MachineParaList.OneBeltLen;
                        // For example SizeBtnMoveDis 1000: 100 to 900 calls CbeltMove(true), above
                        // 900 but below 1000 calls CbeltMove(false), and 1000 or more stops. Below
                        // 100 no branch matches, so the start state stays. At exactly 900 the
                        // first branch wins.
                        if (MachineParaList.SizeBtnMoveDis / 10 <= nowlen && ((MachineParaList.SizeBtnMoveDis*9)/10) >= nowlen)
                        {
                            CbeltMove(true);
                        }
                        else if ((MachineParaList.SizeBtnMoveDis*9)/10 <= nowlen && MachineParaList.SizeBtnMoveDis >nowlen)
                        {
                            CbeltMove(false);
                        }
                        else if (MachineParaList.SizeBtnMoveDis <= nowlen)
                        {
                            CbeltMoveStop();
                            // After a full move the task returns to Ready if homing status is Init
                            // and to Space otherwise, which also ends the loop on its next check.
                            if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                            break;
                        }

                        // Polls every 20 ms. The check after the sleep stops the belt when the
                        // system is exiting or the task was changed during the sleep.
                        Thread.Sleep(20);
                        if (IsExitSystem || m_curTask != SysRunStatus.CBeltSizeMoveing)
                        {
                            CbeltMoveStop();
                            break;
                        }
                    }
                }
            }
            else
            {
                lock (ptrun)
                {
                    double orgnum = CBeltAulPos;//从开动开始记录脉冲
                    CbeltMove(false);

                    while (true)
                    {
                        if (m_curTask != SysRunStatus.CBeltSizeMoveing)
                        {
                            m_startCalCBeltRunNum = false;
                            break;
                        }

                        double cur = CBeltAulPos;
                        // Math.Abs makes the distance count the same in either belt direction. For
                        // example from 5000 to 4200 it counts 800.
                        double nowlen = Math.Abs(cur - orgnum);

                        if (MachineParaList.SizeBtnMoveDis / 10 <= nowlen && ((MachineParaList.SizeBtnMoveDis * 9) / 10) >= nowlen)
                        {
                            CbeltMove(true);
                        }
                        else if ((MachineParaList.SizeBtnMoveDis * 9) / 10 <= nowlen && MachineParaList.SizeBtnMoveDis > nowlen)
                        {
                            CbeltMove(false);
                        }
                        else if (MachineParaList.SizeBtnMoveDis <= nowlen)
                        {
                            CbeltMoveStop();
                            if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                            break;
                        }

                        Thread.Sleep(20);
                        if (IsExitSystem || m_curTask != SysRunStatus.CBeltSizeMoveing)
                        {
                            CbeltMoveStop();
                            break;
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Starts the belt forward at normal speed along with the tidy table, and the feed table
        /// when its sync button is held. Each output is written only if its Enable is set, so
        /// missing outputs are skipped.
        /// </summary>
        private void cbeltMove_BZBC()
        {
            if (HardWareSet.DO_CBelt_MoveFast.Enable) HardWareSet.DO_CBelt_MoveFast.Value = false;
            if (HardWareSet.DO_CBelt_MoveCW.Enable) HardWareSet.DO_CBelt_MoveCW.Value = true;
            if (HardWareSet.DO_CBelt_MoveCCW.Enable) HardWareSet.DO_CBelt_MoveCCW.Value = false;
            if (HardWareSet.DO_CBelt_UpPlasic.Enable) HardWareSet.DO_CBelt_UpPlasic.Value = true;

            //开盖：传输带转动后立即开盖
            if (HardWareSet.DO_TidyTable_MoveCW.Enable) HardWareSet.DO_TidyTable_MoveCW.Value = true;
            if (HardWareSet.DO_TidyTable_MoveCCW.Enable) HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            if (HardWareSet.DO_TidyTable_MoveFast.Enable) HardWareSet.DO_TidyTable_MoveFast.Value = false;
            // The feed table joins only while its sync button input is on.
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                if (HardWareSet.DO_FeedTable_MoveCW.Enable) HardWareSet.DO_FeedTable_MoveCW.Value = true;
                if (HardWareSet.DO_FeedTable_MoveCCW.Enable) HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                if (HardWareSet.DO_FeedTable_MoveFast.Enable) HardWareSet.DO_FeedTable_MoveFast.Value = false;
            }
        }

        /// <summary>
        /// Stops the belt and tidy table outputs; UpPlasic stays true and the tidy table fast
        /// output is switched on at stop.
        /// </summary>
        private void cbeltStop_BZBC()
        {
            if (HardWareSet.DO_CBelt_MoveCW.Enable) HardWareSet.DO_CBelt_MoveCW.Value = false;
            if (HardWareSet.DO_CBelt_MoveCCW.Enable) HardWareSet.DO_CBelt_MoveCCW.Value = false;
            if (HardWareSet.DO_CBelt_UpPlasic.Enable) HardWareSet.DO_CBelt_UpPlasic.Value = true;

            //关盖 
            if (HardWareSet.DO_TidyTable_MoveCW.Enable) HardWareSet.DO_TidyTable_MoveCW.Value = false;
            if (HardWareSet.DO_TidyTable_MoveCCW.Enable) HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            if (HardWareSet.DO_TidyTable_MoveFast.Enable) HardWareSet.DO_TidyTable_MoveFast.Value = true;
            // Feed table outputs are stopped only if the sync button input is enabled and on.
            if (HardWareSet.DI_FeedTable_SynMoveBtn.Enable && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                if (HardWareSet.DO_FeedTable_MoveCW.Enable) HardWareSet.DO_FeedTable_MoveCW.Value = false;
                if (HardWareSet.DO_FeedTable_MoveCCW.Enable) HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                if (HardWareSet.DO_FeedTable_MoveFast.Enable) HardWareSet.DO_FeedTable_MoveFast.Value = true;
            }
        }
        /// <summary>
        /// Clearing WaitCBeltStop first cancels any pending stop request from cbeltMoveStop before
        /// the belt is driven forward.
        /// </summary>
        private void cbeltMove()
        {
            Global.WaitCBeltStop = false;

            //U形钩版
            if (HardWareSet.DO_CBelt_MoveCW.Enable) HardWareSet.DO_CBelt_MoveCW.Value = true;
            if (HardWareSet.DO_CBelt_MoveCCW.Enable) HardWareSet.DO_CBelt_MoveCCW.Value = false;
            if (HardWareSet.DO_CBelt_UpPlasic.Enable) HardWareSet.DO_CBelt_UpPlasic.Value = true;
        }
        /// <summary>
        /// Same as cbeltMove but with the direction outputs swapped, so the belt runs backward.
        /// </summary>
        private void cbeltMoveBack()
        {
            Global.WaitCBeltStop = false;
            //U形钩版
            if (HardWareSet.DO_CBelt_MoveCW.Enable) HardWareSet.DO_CBelt_MoveCW.Value = false;
            if (HardWareSet.DO_CBelt_MoveCCW.Enable) HardWareSet.DO_CBelt_MoveCCW.Value = true;
            if (HardWareSet.DO_CBelt_UpPlasic.Enable) HardWareSet.DO_CBelt_UpPlasic.Value = true;
        }
        /// <summary>
        /// In BianMaQi mode the outputs are switched off directly. In other modes no output is
        /// written; the method only sets or clears Global.WaitCBeltStop.
        /// </summary>
        private void cbeltMoveStop()
        {
            if (FactoryParaList.CBeltPosMode == CBeltPosModeEnum.BianMaQi)
            {
                if (HardWareSet.DO_CBelt_MoveCW.Enable) HardWareSet.DO_CBelt_MoveCW.Value = false;
                if (HardWareSet.DO_CBelt_MoveCCW.Enable) HardWareSet.DO_CBelt_MoveCCW.Value = false;
                if (HardWareSet.DO_CBelt_UpPlasic.Enable) HardWareSet.DO_CBelt_UpPlasic.Value = false;
            }
            else
            {
                // In Debug_ChangeBedSpeed the wait flag is cleared instead of set.
                if (CurTask == SysRunStatus.Debug_ChangeBedSpeed) Global.WaitCBeltStop = false;
                else
                {
                    // The wait is requested only if an enabled direction output is actually on; if
                    // the belt is already off, the flag keeps its value.
                    if (
                        (HardWareSet.DO_CBelt_MoveCW.Enable && HardWareSet.DO_CBelt_MoveCW.Value)
                      || (HardWareSet.DO_CBelt_MoveCCW.Enable && HardWareSet.DO_CBelt_MoveCCW.Value)
                        ) Global.WaitCBeltStop = true;
                }
            }
        }

        /// <summary>
        /// Stops the belt outputs and sets MoveFast true, then stops the tidy table and feed table.
        /// The table outputs here are written without Enable checks.
        /// </summary>
        private void cbeltMoveStopOnly()//U形钩版
        {

            if (HardWareSet.DO_CBelt_MoveCW.Enable) HardWareSet.DO_CBelt_MoveCW.Value = false;
            if (HardWareSet.DO_CBelt_MoveCCW.Enable) HardWareSet.DO_CBelt_MoveCCW.Value = false;
            if (HardWareSet.DO_CBelt_MoveFast.Enable) HardWareSet.DO_CBelt_MoveFast.Value = true;
            if (HardWareSet.DO_CBelt_UpPlasic.Enable) HardWareSet.DO_CBelt_UpPlasic.Value = false;

            // During the change-bed waiting steps of cutting, the tidy table is always stopped;
            // otherwise only when its sync button is on.
            if (CurTask == SysRunStatus.Cutting &&
                (m_curCutTask == CutTaskEnum.T12_ChangeBed_Aft_WaitDI
                 || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone
                || m_curCutTask == CutTaskEnum.T12_ChangeBed_Bef_WaitDI))
            {
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                HardWareSet.DO_TidyTable_MoveFast.Value = true;
            }
            else
            {
                if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)
                {
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                    HardWareSet.DO_TidyTable_MoveFast.Value = true;
                }
            } if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
            {
                // The feed table check is separate from the tidy table choice above and depends
                // only on its own sync button.
                HardWareSet.DO_FeedTable_MoveCW.Value = false;
                HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                HardWareSet.DO_FeedTable_MoveFast.Value = true;
            }


        }

        /// <summary>
        /// Runs the belt forward until the stop count CBeltStopPosNum reaches CBelt_TestNum, slow
        /// for the first tenth, fast to nine tenths, then slow. It polls every 10 ms while holding
        /// ptrun and checks only IsExitSystem, not the task state.
        /// </summary>
        public void CBeltChangeBedthreadRun_TestNum()
        {
            lock (ptrun)
            {
                // The target is copied once at the start, so later changes to CBelt_TestNum do not
                // affect this run.
                m_ChangeBed_needmovenum = CBelt_TestNum;

                HardWareSet.DO_CBelt_MoveFast.Value = false;
                HardWareSet.DO_CBelt_MoveCW.Value = true;
                HardWareSet.DO_CBelt_MoveCCW.Value = false;

                bool isOK = false;

                while (true)
                {
                    Thread.Sleep(10);

                    m_CBeltRunNum = CBeltStopPosNum;

                    // For example with a target of 100: below 10 slow, from 10 up to below 90
                    // fast, from 90 up to below 100 slow, and 100 or more stops. A target of 0
                    // stops on the first poll.
                    if (m_CBeltRunNum < m_ChangeBed_needmovenum / 10)//慢速
                    {
                        HardWareSet.DO_CBelt_MoveFast.Value = false;
                        HardWareSet.DO_CBelt_MoveCW.Value = true;
                        HardWareSet.DO_CBelt_MoveCCW.Value = false;
                    }
                    else if (m_CBeltRunNum >= m_ChangeBed_needmovenum / 10 && m_CBeltRunNum < m_ChangeBed_needmovenum * 9 / 10)//中速
                    {
                        HardWareSet.DO_CBelt_MoveCW.Value = true;
                        HardWareSet.DO_CBelt_MoveCCW.Value = false;
                        HardWareSet.DO_CBelt_MoveFast.Value = true;
                    }
                    else if (m_CBeltRunNum >= m_ChangeBed_needmovenum * 9 / 10 && m_CBeltRunNum < m_ChangeBed_needmovenum)//慢速
                    {
                        HardWareSet.DO_CBelt_MoveCW.Value = true;
                        HardWareSet.DO_CBelt_MoveCCW.Value = false;
                        HardWareSet.DO_CBelt_MoveFast.Value = false;
                    }
                    else if (m_CBeltRunNum >= m_ChangeBed_needmovenum)//停止
                    {
                        HardWareSet.DO_CBelt_MoveCW.Value = false;
                        HardWareSet.DO_CBelt_MoveCCW.Value = false;
                        isOK = true;
                    }

                    // The direction outputs are written off again so that an IsExitSystem exit
                    // also stops the belt; MoveFast is left as it was.
                    if (isOK || IsExitSystem)
                    {
                        HardWareSet.DO_CBelt_MoveCW.Value = false;
                        HardWareSet.DO_CBelt_MoveCCW.Value = false;
                       
                        m_startCalCBeltRunNum = false;

                        break;
                    }


                }
            }
        }

        /// <summary>
        /// Resets the counters and starts the counted belt run on a new thread, then returns at
        /// once. A second call's thread blocks on ptrun until the first run ends.
        /// </summary>
        public void CbeltTest()
        {

            // The reset is done before the thread starts, so it comes before the loop's first read
            // of CBeltStopPosNum.
            CBeltStopNumReset();//停止放布带次数重置

            m_CBeltRunNum = 0;

            ThreadStart beginGScriptStaticThreadWork = new ThreadStart(CBeltChangeBedthreadRun_TestNum);
            Thread t = new Thread(beginGScriptStaticThreadWork);
            t.Start();
        }
        #endregion
    }
}
