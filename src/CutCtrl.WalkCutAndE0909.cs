/*
 * Moves axis 8 and the conveyor belt in step with cutting while the BZBC mode flag is on, and
 * switches vacuum intake valves and area lamps section by section on E0909 machines.
 * BianZouBianCai reads the run status, the cut task state, the command positions and the current
 * file's loci. It drives motion through HardWare and outputs through HardWareSet, and it can move
 * m_curCutTask from T9_CutCloth_WaitBZBCMove to T9_CutCloth_Load before calling CutTask. The
 * vacuum and lamp methods split the cuttable X range into E0909.Section equal sections and turn
 * positions into section indices. E0909_VaccumCtrl and E0909_OpenLamp then set valves and lamps 1
 * to 9 by those indices. Nothing here returns a value, and this code never writes a valve or lamp
 * whose zero-based position is not below E0909.Section.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.Sockets;

namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// 走裁CTD模式
        /// </summary>
        public void BianZouBianCai()
        {
            //判断是否开启
            if (Global.BZBC_IsEnable)
            {
                // Outside cutting and outside IO testing, axis 8 is stopped whenever DStatus still
                // reads set. The condition is checked again on each call, so the stop is reissued
                // until DStatus clears. In IOTest none of these three branches acts.
                if (CurTask != SysRunStatus.Cutting && HardWare.DStatus && CurTask != SysRunStatus.IOTest)
                {
                    //裁床停止走边带时停止
                    if (IsLog) { LogWhole.log.Debug("走裁-停止移动(1)"); }
                    // The two rates passed are XAcc and twice XAcc. The stop branches further down
                    // use the same pair.
                    HardWare.AX_AxisStop(8, MachineParaList.XAcc, 2 * MachineParaList.XAcc);
                }
                // Once DStatus has cleared outside cutting and IO testing, a nonzero DCmdPos is
                // reset: HardWare.DCmdPos goes to 0 and HardWare.XCmdPos takes XAulPos. When
                // DCmdPos already reads 0 nothing is written, so repeated idle calls leave both
                // positions alone.
                if (CurTask != SysRunStatus.Cutting && !HardWare.DStatus && CurTask != SysRunStatus.IOTest)
                {
                    //裁床切割初始化
                    if (DCmdPos != 0)
                    {
                        HardWare.DCmdPos = 0;
                        HardWare.XCmdPos = XAulPos;
                    }
                }
                // This branch covers cutting in any step other than the eight load, move and wait
                // states that the block below handles. Here the belt is stopped, and with
                // BZBC_IsMoNi set axis 8 is stopped too, so neither keeps running during the other
                // cut steps.
                if (CurTask == SysRunStatus.Cutting
                    && m_curCutTask != CutTaskEnum.T8_MarkCutOrg_Load
                    && m_curCutTask != CutTaskEnum.T8_MarkCutOrg_Move_WaitDone
                    && m_curCutTask != CutTaskEnum.T9_CutCloth_Load
                    && m_curCutTask != CutTaskEnum.T9_CutCloth_Move_WaitDone
                    && m_curCutTask != CutTaskEnum.T9_CutCloth_WaitLoad
                    && m_curCutTask != CutTaskEnum.T9_CutCloth_WaitBZBCMove
                    && m_curCutTask != CutTaskEnum.T10_CutRLine_Load
                    && m_curCutTask != CutTaskEnum.T10_CutRLine_Move_WaitDone)
                {
                    // In the cutting branches, axis 8 is started or stopped only when BZBC_IsMoNi
                    // is set; the belt output is handled either way.
                    if (Global.BZBC_IsMoNi)
                    {
                        //停止走边带
                        if (HardWare.DStatus)
                        {
                            // Axis 8 is stopped only while DStatus shows it as active. That avoids
                            // a stop call on every pass once it has halted.
                            if (IsLog) { LogWhole.log.Debug("走裁-停止移动(2)"); }
                            HardWare.AX_AxisStop(8, MachineParaList.XAcc, 2 * MachineParaList.XAcc);
                        }
                    }

                    // The belt is stopped only when its output is enabled and currently on, so
                    // cbeltStop_BZBC is not called again while the belt is already off.
                    if (HardWareSet.DO_CBelt_MoveCW.Enable
                        && HardWareSet.DO_CBelt_MoveCW.Value)
                    {
                        //停止传送带
                        cbeltStop_BZBC();
                    }
                }
            }
            //裁床切割过程中
            if (Global.BZBC_IsEnable && CurTask == SysRunStatus.Cutting
                && (m_curCutTask == CutTaskEnum.T8_MarkCutOrg_Load
                || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_Move_WaitDone
                || m_curCutTask == CutTaskEnum.T9_CutCloth_Load
                || m_curCutTask == CutTaskEnum.T9_CutCloth_Move_WaitDone
                || m_curCutTask == CutTaskEnum.T9_CutCloth_WaitLoad
                || m_curCutTask == CutTaskEnum.T9_CutCloth_WaitBZBCMove
                || m_curCutTask == CutTaskEnum.T10_CutRLine_Load
                || m_curCutTask == CutTaskEnum.T10_CutRLine_Move_WaitDone))
            {
                //当前切割位置
                Global.BZBC_Note_Cur.OffsetLen_DAxis = HardWare.DCmdPos;

                //未生成激光的切割矩形Minx值
                double MinX_NotCutLocus = BZBCCtrl.MinX_NotCutLocus(CurFileData);

                //未生成激光的切割矩形Minx值绝对位置
                double XPos_MinX = DCmdPos;
                // Distance_BZBC places the leftmost locus not yet generated in machine X: bed
                // origin plus the current DCmdPos offset, plus that locus's MinX measured from the
                // bed's MinXOfScreen. Example: CutIndex_CurBedOrgX 1000, DCmdPos -300,
                // MinX_NotCutLocus 2500 and MinXOfScreen 2000 give 1000 - 300 + 500 = 1200. On
                // every call in these eight states, HardWare.DCmdPos is first stored in
                // BZBC_Note_Cur.OffsetLen_DAxis.
                double Distance_BZBC = TaskList.CutIndex_CurBedOrgX + XPos_MinX
                    + (MinX_NotCutLocus - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen);

                //走边带启动
                if ((Distance_BZBC > (MachineParaList.BZBC_MoveOffDis + MachineParaList.BZBC_MoveTriggerDis)
                    && XAulPos > 0)//走边带启动临界距离内且X轴回零完毕
                    || m_curCutTask == CutTaskEnum.T9_CutCloth_WaitBZBCMove)//切割边带等待走边带启动
                {
                    //走边带启动定位
                    if (m_curCutTask == CutTaskEnum.T9_CutCloth_WaitBZBCMove
                        && XAulPos < 100)//个别情况下，X轴带动皮带走
                    {
                        // In T9_CutCloth_WaitBZBCMove with XAulPos under 100, X is first sent to
                        // an absolute target of 200 minus DCmdPos. With DCmdPos -300 that target
                        // is 500. The log records every input of Distance_BZBC so this move can be
                        // traced.
                        if (IsLog) { LogWhole.log.Debug(("走裁-X轴备位:" + XPos_MinX.ToString() + "==" + MinX_NotCutLocus.ToString()
                            + "==" + TaskList.CutIndex_CurBedOrgX.ToString() + "==" + Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen.ToString()
                            + "==" + Distance_BZBC.ToString())); }
                        //走边带启动
                        double XAxisPos = 200 - XPos_MinX;
                        MoveRealTimeData mData = new MoveRealTimeData();
                        // The move runs on axis 1 at CutMoveSpeed, with XAcc for both ramps. mData
                        // is a fresh MoveRealTimeData passed by ref and not read again in this
                        // method.
                        HardWare.AX_PTPMoveAbs_A(1, XAxisPos, CutParaList.CutMoveSpeed, MachineParaList.XAcc, MachineParaList.XAcc, ref mData);
                    }
                    //是否可以进入切割模式
                    if (m_curCutTask == CutTaskEnum.T9_CutCloth_WaitBZBCMove)
                    {
                        //判断切割中位置是否越位
                        //当前切割激光序号
                        int indexLocus = Global.BedList[TaskList.CutIndex_Bed].LocusList.IndexOf(TaskList.CutIndex_Locus);
                        // This is the entry check for the waiting locus. Its bounding box, shifted
                        // by bed origin and DCmdPos and measured from MinXOfScreen, must start at
                        // or above -0.1 and end at or below ThisMacCanCutPosMax_X, so the whole
                        // locus lies in the cuttable X range. indexLocus comes from IndexOf on the
                        // bed's list, so this assumes CutIndex_Locus is in that list. Indexing the
                        // list at that position gives back an entry equal to CutIndex_Locus, which
                        // then selects the box in CurFileData.LocusList.
                        if (TaskList.CutIndex_CurBedOrgX + DCmdPos + CurFileData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[indexLocus]].B_Rect.MinX
                            - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen >= -0.1
                            && TaskList.CutIndex_CurBedOrgX + DCmdPos + CurFileData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[indexLocus]].B_Rect.MaxX
                            - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen <= MachineParaList.ThisMacCanCutPosMax_X)
                        {
                            //如果X轴在动，停X
                            if (XState)
                            {
                                // While X is still moving (XState), only a stop is issued and the
                                // task stays in T9_CutCloth_WaitBZBCMove. A later call that finds
                                // X stopped and the locus still in range makes the switch below.
                                if (IsLog) { LogWhole.log.Debug("----------stopx:"); }
                                // X is stopped with the same XAcc and twice-XAcc pair used for
                                // axis 8.
                                HardWare.AX_AxisStop(1, MachineParaList.XAcc, 2 * MachineParaList.XAcc);
                            }
                            else
                            {
                                //切割切割边带
                                if (IsLog) { LogWhole.log.Debug("----------change CutCloth_Load:"); }
                                // m_curCutTask is set before CutTask runs, so CutTask is entered
                                // with T9_CutCloth_Load already in place; swapping these two lines
                                // changes what CutTask sees. After this the task is in one of the
                                // handled states other than the waiting one, so this block is not
                                // entered again unless the task returns to waiting.
                                m_curCutTask = CutTaskEnum.T9_CutCloth_Load;
                                CutTask(CutTaskFeedBackEnum.Yes);
                                // The logged GcodeBufferList_WaitingIndex is the value left after
                                // CutTask has returned.
                                if (IsLog) { LogWhole.log.Debug("----------WaitLoadLocus  Over:" + HardWareSet.GMShandle.GcodeBufferList_WaitingIndex); }
                            }
                        }
                    }
                    if (Global.BZBC_IsMoNi)
                    {
                        //走边带启动
                        if (!HardWare.DStatus)
                        {
                            if (IsLog) { LogWhole.log.Debug("走裁-开始移动" + XPos_MinX.ToString()); }
                            // With BZBC_IsMoNi set and DStatus clear, axis 8 is sent to DCmdPos -
                            // 20000 at BrushMoveSpeedLow, a target far in the negative direction.
                            // The stop branch and the non-cutting branches end this motion with
                            // AX_AxisStop. Because the guard is DStatus, the move is reissued on
                            // any call that finds axis 8 idle while the start condition holds.
                            double XAxisPos = DCmdPos - 20000;
                            MoveRealTimeData mData = new MoveRealTimeData();
                            HardWare.AX_PTPMoveAbs_A(8, XAxisPos, MachineParaList.BrushMoveSpeedLow, MachineParaList.XAcc, MachineParaList.XAcc, ref mData);
                        }
                    }
                    //传送带启动
                    if (HardWareSet.DO_CBelt_MoveCW.Enable
                        && !HardWareSet.DO_CBelt_MoveCW.Value)
                    {
                        //启动传送带
                        cbeltMove_BZBC();
                    }
                }
                //走边带停止
                else if (Distance_BZBC <= MachineParaList.BZBC_MoveOffDis || XAulPos < 0)//切割边带扫描后边界，距离小于走边带停止临界距离///走边带开始数据且X轴上方光电传感器无感应
                {
                    // Motion stops when the distance has fallen to BZBC_MoveOffDis or below, or
                    // when XAulPos is negative. Starting needs more than BZBC_MoveOffDis +
                    // BZBC_MoveTriggerDis, so the two thresholds form a band. With 300 and 200,
                    // motion starts above 500 and stops at 300 or less. Between them neither
                    // branch runs and the current state is kept, unless the task is in
                    // T9_CutCloth_WaitBZBCMove.
                    if (Global.BZBC_IsMoNi)
                    {
                        //停止走边带
                        if (HardWare.DStatus)
                        {
                            // Axis 8 is stopped only if DStatus shows it active. The ramps are the
                            // same as in the other stops in this method.
                            if (IsLog) { LogWhole.log.Debug("走裁-停止移动" + XPos_MinX.ToString()); }
                            HardWare.AX_AxisStop(8, MachineParaList.XAcc, 2 * MachineParaList.XAcc);
                        }
                    }
                    //传送带停止
                    if (HardWareSet.DO_CBelt_MoveCW.Enable
                        && HardWareSet.DO_CBelt_MoveCW.Value)
                    {
                        //停止传送带
                        cbeltStop_BZBC();
                    }
                }
            }
        }

        //速度变更(低速涨刀)ORG
        private void SpeedChangeLow_ORGRef()
        {
        }

        //E0909气路控制(根据切割序号)
        private void E0909_CtrlVaccum()
        {
            // Valves are driven only for SystemVersion.E0909; on any other version this method
            // writes nothing. In the listed cutting states and the listed debug modes, the open
            // valves follow the X command position through calVaccumCtrl. In IOTest the valves are
            // left as they are. Every other case switches off the valves that are on, among those
            // below E0909.Section.
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909)
            {
                switch (m_curTask)
                {
                    case SysRunStatus.Cutting:
                        {
                            // These are the cutting states in which the vacuum follows X. They
                            // include the confirm and wait steps, the T8, T9 and T10 load and move
                            // steps, and Pause, so valve selection keeps running while cutting is
                            // paused.
                            if (m_curCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI//遇见切割点
                            || m_curCutTask == CutTaskEnum.T4_ConfirmSecPos_WaitDI
                            || m_curCutTask == CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone
                            || m_curCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI
                            || m_curCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone
                            || m_curCutTask == CutTaskEnum.T5_ConfirmThirdPos_WaitDI
                            || m_curCutTask == CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone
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
                            || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI
                            || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI
                            || m_curCutTask == CutTaskEnum.T6_AreaCheck_Move_WaitMDone
                            || m_curCutTask == CutTaskEnum.T6_AreaCheck_Confirm_WaitDI
                            || m_curCutTask == CutTaskEnum.T7_AdjustPlaten_Move_WaitDone
                            || m_curCutTask == CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI//下刀调整
                            || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_Move_WaitDone//对刀切割
                            || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_Load//对刀切割
                            || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_WaitDone
                            || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load
                            || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_WaitDone
                            || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load
                            || m_curCutTask == CutTaskEnum.T9_CutCloth_Load
                            || m_curCutTask == CutTaskEnum.T9_CutCloth_WaitLoad
                            || m_curCutTask == CutTaskEnum.T9_CutCloth_Move_WaitDone
                            || m_curCutTask == CutTaskEnum.T10_CutRLine_Load
                            || m_curCutTask == CutTaskEnum.T10_CutRLine_Move_WaitDone
                            || m_curCutTask == CutTaskEnum.Pause)//切割出错
                            {
                                calVaccumCtrl();
                            }
                            else//不是切割过程
                            {
                                // Any other cutting state closes the valves. i counts the valve
                                // position from 0, and valve k is touched only while k - 1 <
                                // E0909.Section, so with Section 4 only valves 1 to 4 are checked.
                                // A valve is written only if it reads true.
                                int i = 0;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_1.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_1.Value = false;
                                }
                                ++i;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_2.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_2.Value = false;
                                }
                                ++i;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_3.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_3.Value = false;
                                }
                                ++i;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_4.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_4.Value = false;
                                }
                                ++i;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_5.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_5.Value = false;
                                }
                                ++i;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_6.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_6.Value = false;
                                }
                                ++i;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_7.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_7.Value = false;
                                }
                                ++i;
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_8.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_8.Value = false;
                                }
                                ++i;
                                // With Section 9 or more all nine valves are covered; this code
                                // has no tenth valve.
                                if (i < E0909.Section
                                    && HardWareSet.DO_Vacuum_IntakeValve_9.Value == true)
                                {
                                    HardWareSet.DO_Vacuum_IntakeValve_9.Value = false;
                                }
                            }
                        }
                        break;
                    // These debug modes run the same position-based valve selection as cutting,
                    // with no check on m_curCutTask.
                    case SysRunStatus.Debug_DisOfPunchAndCrossToKnife:
                    case SysRunStatus.Debug_MacError_Z0:
                    case SysRunStatus.Debug_MacError_ZCenter:
                    case SysRunStatus.Debug_MacError_ZCut180:
                    case SysRunStatus.Debug_MacError_CutMaxArea:
                    case SysRunStatus.Debug_MacError_CutCircle:
                    case SysRunStatus.Debug_FourCross:
                        {
                            //计算切割序号
                            calVaccumCtrl();
                        }
                        break;
                    // In IOTest no valve is written, so whatever other code set on the outputs
                    // stays in place.
                    case SysRunStatus.IOTest:
                        {
                            //屏蔽负压控制
                        }
                        break;
                    // Every other run status closes the valves exactly as the non-cutting branch
                    // above does, again writing only valves that read true.
                    default:
                        {
                            int i = 0;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_1.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_1.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_2.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_2.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_3.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_3.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_4.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_4.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_5.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_5.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_6.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_6.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_7.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_7.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_8.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_8.Value = false;
                            }
                            ++i;
                            if (i < E0909.Section
                                && HardWareSet.DO_Vacuum_IntakeValve_9.Value == true)
                            {
                                HardWareSet.DO_Vacuum_IntakeValve_9.Value = false;
                            }
                        }
                        break;
                }
            }
        }
        //计算气路打开阀门编号
        private void calVaccumCtrl()
        {
            //独立区域占用宽度
            double OneSectionWith = MachineParaList.ThisMacCanCutPosMax_X / (double)E0909.Section;
            //当前切割位置(切割激光最外边散点)
            double indexSection = XCmdPos;
            //当前切割位置分区号
            double indexSectionNoRound = indexSection / OneSectionWith;
            // The cuttable range ThisMacCanCutPosMax_X is split into E0909.Section equal sections,
            // and XCmdPos is placed in one by truncating the quotient. Example: a maximum of 9000
            // and Section 9 give width 1000, and XCmdPos 3500 gives 3.5, truncated to section 3.
            // Truncation goes toward zero, so a small negative position such as -50 still lands in
            // section 0.
            int Index_Section = (int)indexSectionNoRound;
            // Within 200 of the section's lower edge, and when not already in section 0, the
            // previous section is opened too. XCmdPos 3150 is 150 from 3000, so sections 2 and 3
            // open, that is valves 3 and 4.
            if (Math.Abs(indexSection - Index_Section * OneSectionWith) < 200
                && Index_Section > 0)
            {
                E0909_VaccumCtrl(Index_Section - 1, Index_Section);
            }
            else if (Math.Abs(indexSection - (Index_Section + 1) * OneSectionWith) < 200
                && Index_Section < (E0909.Section - 1))
            {
                // Otherwise, within 200 of the upper edge and when not in the last section, the
                // next section is added. XCmdPos 3900 is 100 from 4000, giving sections 3 and 4,
                // that is valves 4 and 5.
                E0909_VaccumCtrl(Index_Section, Index_Section + 1);
            }
            else
            {
                // Away from both edges only the one section opens, and -1 matches no valve. A
                // position past the range, such as 9500 with the numbers above, yields section 9,
                // which matches no valve either, so every written valve is closed.
                E0909_VaccumCtrl(Index_Section, -1);
            }
        }
        //E0909指示灯控制(根据切割序号)
        private void E0909_CtrlLamp()
        {
            // Area lamps are driven only for E0909. In Cutting and the listed debug modes, the
            // listed cut states light the sections covered by the file, counted from its bed
            // origin. Any other cut state, and any other run status except IOTest, turns the lamps
            // off; IOTest leaves them untouched.
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909)
            {
                if (m_curTask == SysRunStatus.Cutting
                    || m_curTask == SysRunStatus.Debug_DisOfPunchAndCrossToKnife
                    || m_curTask == SysRunStatus.Debug_MacError_CutCircle
                    || m_curTask == SysRunStatus.Debug_MacError_CutMaxArea
                    || m_curTask == SysRunStatus.Debug_MacError_Z0
                    || m_curTask == SysRunStatus.Debug_MacError_ZCenter
                    || m_curTask == SysRunStatus.Debug_MacError_ZCut180)
                {
                    //遇见自动确定切割点、下刀偏移量确认、背景发黄挑刀确认
                    if (m_curCutTask == CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone//遇见切割点
                        || m_curCutTask == CutTaskEnum.T4_ConfirmSecPos_WaitDI
                        || m_curCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone
                        || m_curCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI
                        || m_curCutTask == CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone
                        || m_curCutTask == CutTaskEnum.T5_ConfirmThirdPos_WaitDI
                        || m_curCutTask == CutTaskEnum.T6_AreaCheck_Confirm_WaitDI
                        || m_curCutTask == CutTaskEnum.T6_AreaCheck_Move_WaitMDone
                        || m_curCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone
                        || m_curCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI
                        || m_curCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_Move_WaitMDone
                        || m_curCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI
                        || m_curCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI
                        || m_curCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Move_WaitMDone
                        || m_curCutTask == CutTaskEnum.T55_SomeFile_NextOrgPos_WaitMDone
                        || m_curCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDone
                        || m_curCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI
                        || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI
                        || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone
                        || m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI
                        || m_curCutTask == CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI
                        || m_curCutTask == CutTaskEnum.T7_AdjustPlaten_Move_WaitDone
                        || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load
                        || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_WaitDone
                        || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load
                        || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_WaitDone
                        || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_Load
                        || m_curCutTask == CutTaskEnum.T8_MarkCutOrg_Move_WaitDone
                        || m_curCutTask == CutTaskEnum.T9_CutCloth_Load
                        || m_curCutTask == CutTaskEnum.T9_CutCloth_WaitLoad
                        || m_curCutTask == CutTaskEnum.T9_CutCloth_Move_WaitDone
                        || m_curCutTask == CutTaskEnum.T10_CutRLine_Load
                        || m_curCutTask == CutTaskEnum.T10_CutRLine_Move_WaitDone
                        || m_curCutTask == CutTaskEnum.Cancel_PosCheck_Load
                        || m_curCutTask == CutTaskEnum.Cancel_PosCheck_WaitDone)
                    {
                        // The lit span runs from the bed origin to the origin plus the file's
                        // bounding-box width, both turned into section indices by truncation.
                        // Example: CutIndex_CurBedOrgX 1500, a file box from 0 to 4200 and width
                        // 1000 give start 1.5, truncated to 1, and end 5.7, truncated to 5. That
                        // lights lamps 2 to 6.
                        double indexNoRoundEnd = (CurFileData.B_Rect.MaxX - CurFileData.B_Rect.MinX + TaskList.CutIndex_CurBedOrgX);
                        double indexNoRoundStart = TaskList.CutIndex_CurBedOrgX;
                        double OneSectionWith = MachineParaList.ThisMacCanCutPosMax_X / (double)E0909.Section;
                        double indexStart = indexNoRoundStart / OneSectionWith;
                        double indexEnd = indexNoRoundEnd / OneSectionWith;
                        int indexStart_Index = (int)indexStart;
                        int indexEnd_Index = (int)indexEnd;
                        // Negative indices are clamped to 0. There is no upper clamp: an end index
                        // past Section - 1 lights up to the last existing lamp, because
                        // E0909_OpenLamp writes nothing past Section.
                        indexStart_Index = indexStart_Index < 0 ? 0 : indexStart_Index;
                        indexEnd_Index = indexEnd_Index < 0 ? 0 : indexEnd_Index;
                        //指示下一切割
                        if (CurFileData_AftAngleCorrect != null
                            && TaskList.CutIndex_Locus > 0
                            && TaskList.CutIndex_Locus < CurFileData_AftAngleCorrect.LocusList.Count)
                        {
                            // This applies when an angle-corrected file is present and the locus
                            // index lies inside it; index 0 is excluded by the > 0 test. Xstart
                            // becomes the smallest bed-origin-shifted MinX among the current locus
                            // and every later one.
                            double Xstart = TaskList.CutIndex_CurBedOrgX + CurFileData_AftAngleCorrect.LocusList[TaskList.CutIndex_Locus].B_Rect.MinX;
                            for (int i = TaskList.CutIndex_Locus + 1; i < CurFileData_AftAngleCorrect.LocusList.Count; i++)
                            {
                                if (Xstart > TaskList.CutIndex_CurBedOrgX + CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinX)
                                    Xstart = TaskList.CutIndex_CurBedOrgX + CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinX;
                            }
                            double indexXStart = (Xstart) / OneSectionWith;
                            int indexXStartIndex = (int)indexXStart;
                            // The section holding Xstart is stepped back by one, then clamped so
                            // it is no lower than the file's start section and no lower than 0.
                            // Example: bed origin 1500 and a smallest remaining MinX of 2800 give
                            // Xstart 4300, which is section 4, stepped back to 3; lamps 4 up to
                            // the end lamp are lit. Lamps below that index are switched off by
                            // E0909_OpenLamp.
                            indexXStartIndex--;
                            indexXStartIndex = indexXStartIndex < indexStart_Index ? indexStart_Index : indexXStartIndex;
                            indexXStartIndex = indexXStartIndex < 0 ? 0 : indexXStartIndex;
                            E0909_OpenLamp(indexXStartIndex, indexEnd_Index);
                        }
                        else
                        {
                            // Without an angle-corrected file, or with the locus index at 0 or
                            // outside its list, the whole file span is lit.
                            E0909_OpenLamp(indexStart_Index, indexEnd_Index);
                        }
                    }
                    else//不是切割过程
                    {
                        // Outside the listed cut states, every lamp below E0909.Section is
                        // switched off. Unlike the valves, lamps are written without reading their
                        // current value first.
                        int i = 0;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_1.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_2.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_3.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_4.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_5.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_6.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_7.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_8.Value = false;
                        ++i;
                        if (i < E0909.Section)
                            HardWareSet.DO_Vacuum_AreaLamp_9.Value = false;
                    }
                }
                else if (m_curTask != SysRunStatus.IOTest)
                {
                    // Any run status not listed above, other than IOTest, also turns the lamps
                    // off; in IOTest no lamp is written.
                    int i = 0;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_1.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_2.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_3.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_4.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_5.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_6.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_7.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_8.Value = false;
                    ++i;
                    if (i < E0909.Section)
                        HardWareSet.DO_Vacuum_AreaLamp_9.Value = false;
                }
            }
        }
        //E0909指示灯控制
        private void E0909_OpenLamp(int indexs, int indexe)
        {
            // Lamp k (1 to 9) stands for section k - 1. It is switched on when that index lies
            // within indexs to indexe inclusive, and off otherwise. Lamps whose index is not below
            // E0909.Section are never written. Example: indexs 3 and indexe 5 light lamps 4, 5 and
            // 6 and switch the other written lamps off. If indexs is greater than indexe, every
            // written lamp goes off.
            int i = 0;
            #region DO_Vacuum_AreaLamp_
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_1.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_1.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_2.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_2.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_3.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_3.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_4.Value = true;

                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_4.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_5.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_5.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_6.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_6.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_7.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_7.Value = false;
                }

            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_8.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_8.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (i >= indexs && i <= indexe)
                {
                    HardWareSet.DO_Vacuum_AreaLamp_9.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_AreaLamp_9.Value = false;
                }
            }
            #endregion
        }
        //E0909气路控制
        private void E0909_VaccumCtrl(int index1, int index2)
        {
            // Valve k (1 to 9) is opened when index1 or index2 equals k - 1 and closed otherwise,
            // so at most two valves are open after this call. An index of -1, or any value outside
            // 0 to 8, opens nothing. Every valve below E0909.Section is written on each call
            // whatever its current value, and valves past it are not written. Example: (2, 3)
            // opens valves 3 and 4 and closes the others.
            int i = 0;
            #region DO_Vacuum_IntakeValve_
            if (i < E0909.Section)
            {
                if (index1 == 0 || index2 == 0)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_1.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_1.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 1 || index2 == 1)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_2.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_2.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 2 || index2 == 2)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_3.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_3.Value = false;
                }

            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 3 || index2 == 3)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_4.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_4.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 4 || index2 == 4)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_5.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_5.Value = false;
                }

            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 5 || index2 == 5)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_6.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_6.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 6 || index2 == 6)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_7.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_7.Value = false;
                }
            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 7 || index2 == 7)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_8.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_8.Value = false;
                }

            }
            ++i;
            if (i < E0909.Section)
            {
                if (index1 == 8 || index2 == 8)
                {
                    HardWareSet.DO_Vacuum_IntakeValve_9.Value = true;
                }
                else
                {
                    HardWareSet.DO_Vacuum_IntakeValve_9.Value = false;
                }
            }
            #endregion
        }
    }
}
