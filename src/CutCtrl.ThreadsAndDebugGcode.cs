/*
 * Drives the conveyor belt, tidy table and feed table through a bed change and through belt
 * homing, starts the grinding program, and builds and loads generated debug G-code. The
 * long-running methods hold the ptrun lock for their whole run and poll m_curTask, m_curCutTask
 * and IsExitSystem every few milliseconds. The bed-change loop ends in one of two ways: it hands
 * back to the cut sequence by setting m_curCutTask to T12_ChangeBed_Aft_WaitDI and calling
 * CutTask, or it stops everything when the state leaves the bed-change tasks. The Debug_ methods
 * share one pattern. They refuse on Error status or when a DI-monitored knife is not up, generate
 * a program with GCodeProduce, and turn a build exception into a file-IO alarm with a source
 * index. Otherwise they load the file at GCodeProduce.NcPath under a name built from the current
 * file name.
 */
using System;
using System.Threading;


using System.Xml.XPath;

using System.Management;

using adtoCommon;

using log4net;
using log4net.Config;

namespace CutControl
{   
    public partial class CutCtrl
    {
        #region 各种Thread
        #region  条码机复位
        

        /// <summary>
        /// Moves the belt through a bed change with a slow, fast, slow profile, then advances the
        /// cut task. The tidy table moves with it, and so does the feed table when present and its
        /// sync button is on. In ChiLun mode progress is counted from CBeltStopPosNum in whole belt
        /// lengths, and X can follow with an absolute move. Otherwise progress is the absolute
        /// change of CBeltAulPos, and X can be geared to the belt.
        /// </summary>
        private  void CBeltChangeBedthreadRun()
        {
            // ChiLun mode measures progress in whole OneBeltLen units; the else branch measures it
            // as a continuous position difference.
            if (FactoryParaList.CBeltPosMode == CBeltPosModeEnum.ChiLun)
            {
                // ptrun is held for the whole change, so any other code locking the same object
                // waits until this method returns.
                lock (this.ptrun)
                {
                    #region   条码机
                    // These writes come before the bed-index test, so on the first bed the method
                    // returns with the belt and tidy-table outputs still driving forward slowly.
                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                    HardWareSet.DO_CBelt_MoveCW.Value = true;
                    HardWareSet.DO_CBelt_MoveCCW.Value = false;
                    #endregion

                    #region  吊带机构
                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                    #endregion


                    #region  送料台
                    // The feed table joins a belt command only when FactoryParaList.FeedTableExit
                    // is set and DI_FeedTable_SynMoveBtn reads on; the input is re-read at each
                    // such test, so toggling it mid-change changes which later writes reach the
                    // feed table.
                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                    {
                        HardWareSet.DO_FeedTable_MoveFast.Value = false;
                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                    }
                    #endregion
                    //计算传送带开机距离
                    if (TaskList.CutIndex_Bed == 0)
                    {
                        // Bed 0 has no previous entry in Global.BedList to subtract, so only the
                        // run-count flag is cleared and the method returns.
                        this.m_startCalCBeltRunNum = false;//表示不需要计算换床位时运行时间
                        return;
                    }
                    else
                    {
                        // Belt travel is the gap between this bed's and the previous bed's
                        // MinXOfScreen plus the current bed's X origin; for example, 3000 and 500
                        // with origin 50 gives 2550.
                        double chgBedCBeltRunDis = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen - Global.BedList[TaskList.CutIndex_Bed - 1].MinXOfScreen + TaskList.CutIndex_CurBedOrgX;
                        // A quarter of ObligateDis_ChangeBed is held back: with 200 that is 50, so
                        // 2550 becomes 2500 to move.
                        double obligateDis_ChangeBedHalf = MachineParaList.ObligateDis_ChangeBed / 4.0;//左右切割头都在左一卷
                        double cutBeltNeedMoveDis = chgBedCBeltRunDis - obligateDis_ChangeBedHalf;//传送带需要移动的距离

                        // The cast truncates toward zero, so travel is rounded down to whole belt
                        // lengths: 2500 / 100 and 2590 / 100 both give 25. A need under one belt
                        // length gives 0, so the stop branch is reached on the first pass once the
                        // progress count is 0 or more.
                        m_ChangeBed_needmovenum = (int)((cutBeltNeedMoveDis) / MachineParaList.OneBeltLen);
                        bool cBeltStopPos = HardWareSet.DI_CBelt_StopPos.Value;

                        double startX = XCmdPos;

                        // The X target is the current command position pulled back by the whole
                        // belt lengths to be moved: XCmdPos 3000 with 25 lengths of 100 gives 500.
                        m_ChangeBed_dis = startX - m_ChangeBed_needmovenum * MachineParaList.OneBeltLen;

                        // The target may not go below -(MAKERPilotLampPosX + DCmdPos); with 20 and
                        // 10, a computed -100 becomes -30.
                        if (m_ChangeBed_dis < -MachineParaList.MAKERPilotLampPosX - DCmdPos)
                            m_ChangeBed_dis = -MachineParaList.MAKERPilotLampPosX - DCmdPos;

                        bool firstRunMove = false;
                        // In CBelt_X_Move mode X starts its absolute move now at the low speeds;
                        // XChangeVel then adjusts its speed to each belt phase.
                        if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                        {

                            MoveRealTimeData mvData = new MoveRealTimeData();

                            HardWare.XPTPMoveAbs(m_ChangeBed_dis, MachineParaList.XSpeedLow, MachineParaList.BrushMoveSpeedLow, MachineParaList.XAcc, MachineParaList.XAcc, ref mvData);
                        }
                        // firstRunMove tracks whether an X move was issued; only the pause branch
                        // in CBelt_X_Move mode clears it. The resume branch therefore re-issues
                        // the move only after a pause actually stopped X.
                        firstRunMove = true;
                        bool runToEnd = false;

                        while (true)
                        {
                            // The loop polls every 10 ms, reading the task fields and IsExitSystem
                            // fresh on each pass.
                            Thread.Sleep(10);

                            // Progress is taken from CBeltStopPosNum and compared in whole belt
                            // lengths with m_ChangeBed_needmovenum.
                            m_CBeltRunNum = CBeltStopPosNum;//条码机传动机构已转动的位移刻度
                            // Pause stops X once and drops the direction outputs on each pass
                            // while leaving the Fast outputs as they were; the loop keeps running
                            // so it can resume when the state changes.
                            if (m_curTask == SysRunStatus.Cutting && m_curCutTask == CutTaskEnum.T12_ChangeBed_Pause_WaitBtn)
                            {
                                //暂停时状态
                                if (firstRunMove)
                                {
                                    if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                    {

                                        HardWare.XStop(MachineParaList.XAcc, 2 * MachineParaList.XAcc);
                                        firstRunMove = false;
                                    }

                                }

                                // Only CW and CCW are cleared here; the feed table is cleared only
                                // if its sync button still reads on at that moment.
                                HardWareSet.DO_CBelt_MoveCW.Value = false;
                                HardWareSet.DO_CBelt_MoveCCW.Value = false;

                                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                                #region  送料台
                                if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                {
                                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                }
                                #endregion
                            }
                            else if ((m_curTask == SysRunStatus.Cutting && m_curCutTask != CutTaskEnum.T12_ChangeBed_WaitMDone && m_curCutTask != CutTaskEnum.T12_ChangeBed_Pause_WaitBtn) || IsExitSystem || m_curTask != SysRunStatus.Cutting)
                            {
                                //退出线程
                                HardWareSet.DO_CBelt_MoveCW.Value = false;
                                // Exit branch: taken when cutting has moved to a task other than
                                // the two bed-change states, the system is exiting, or the task is
                                // no longer Cutting. It stops all outputs and X and clears
                                // m_startCalCBeltRunNum, and it ends without advancing the cut
                                // task.
                                HardWareSet.DO_CBelt_MoveCCW.Value = false;

                                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                                HardWareSet.DO_TidyTable_MoveCCW.Value = false;

                                #region  送料台
                                if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                {
                                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                }
                                #endregion

                                if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                {
                                    HardWare.XStop(MachineParaList.XAcc, 2 * MachineParaList.XAcc);

                                }
                                this.m_startCalCBeltRunNum = false;
                                break;
                            }
                            else
                            {
                                // Back from a pause, the X move is issued again toward the same
                                // absolute target computed before the loop.
                                if (!firstRunMove)
                                {
                                    if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                    {
                                        MoveRealTimeData mvData = new MoveRealTimeData();
                                        HardWare.XPTPMoveAbs(m_ChangeBed_dis, MachineParaList.XSpeedLow, MachineParaList.BrushMoveSpeedLow, MachineParaList.XAcc, MachineParaList.XAcc, ref mvData);
                                        HardWare.XPTPMoveAbs(m_ChangeBed_dis, MachineParaList.XSpeedLow, MachineParaList.BrushMoveSpeedLow, MachineParaList.XAcc, MachineParaList.XAcc, ref mvData);

                                        firstRunMove = true;

                                    }
                                }


                                #region  运行
                                // Integer division sets the phase limits. With 25 lengths, counts
                                // 0-1 run slow, 2-21 may run fast, 22-24 run slow and 25 stops.
                                // Below 10 lengths the first limit is 0, so there is no slow
                                // start: with 5, counts 0-3 are the middle phase, 4 is slow and 5
                                // stops.
                                if (m_CBeltRunNum < m_ChangeBed_needmovenum / 10)
                                {
                                    HardWareSet.DO_CBelt_MoveCW.Value = true;
                                    HardWareSet.DO_CBelt_MoveCCW.Value = false;

                                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;

                                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        HardWareSet.DO_FeedTable_MoveFast.Value = false;


                                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion
                                    if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                    {
                                        // X speed follows the belt phase: BrushMoveSpeedLow here,
                                        // and BrushMoveSpeedHigh only in the middle phase when
                                        // MoveTypeChangeBed is set.
                                        HardWare.XChangeVel(MachineParaList.BrushMoveSpeedLow);
                                    }

                                }
                                else if (m_CBeltRunNum >= m_ChangeBed_needmovenum / 10 && m_CBeltRunNum < m_ChangeBed_needmovenum * 9 / 10)
                                {
                                    HardWareSet.DO_CBelt_MoveCW.Value = true;
                                    HardWareSet.DO_CBelt_MoveCCW.Value = false;

                                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                                    // MoveTypeChangeBed decides whether the middle phase turns on
                                    // the Fast outputs; without it the whole change runs slow.
                                    if (CutParaList.MoveTypeChangeBed)
                                    {
                                        HardWareSet.DO_CBelt_MoveFast.Value = true;
                                        HardWareSet.DO_TidyTable_MoveFast.Value = true;
                                    }
                                    else
                                    {
                                        HardWareSet.DO_CBelt_MoveFast.Value = false;
                                        HardWareSet.DO_TidyTable_MoveFast.Value = false;
                                    }
                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        if (CutParaList.MoveTypeChangeBed)
                                        {
                                            HardWareSet.DO_FeedTable_MoveFast.Value = true;
                                        }
                                        else
                                        {
                                            HardWareSet.DO_FeedTable_MoveFast.Value = false;
                                        }
                                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion
                                    if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                    {
                                        if (CutParaList.MoveTypeChangeBed)
                                        {
                                            HardWare.XChangeVel(MachineParaList.BrushMoveSpeedHigh);
                                        }
                                        else
                                        {
                                            HardWare.XChangeVel(MachineParaList.BrushMoveSpeedLow);
                                        }

                                    }
                                }
                                else if (m_CBeltRunNum >= m_ChangeBed_needmovenum * 9 / 10 && m_CBeltRunNum < m_ChangeBed_needmovenum)
                                {
                                    HardWareSet.DO_CBelt_MoveCW.Value = true;
                                    HardWareSet.DO_CBelt_MoveCCW.Value = false;

                                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;

                                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                                    HardWareSet.DO_TidyTable_MoveFast.Value = false;

                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        HardWareSet.DO_FeedTable_MoveFast.Value = false;

                                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion
                                    if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                    {
                                        HardWare.XChangeVel(MachineParaList.BrushMoveSpeedLow);
                                    }
                                }
                                else if (m_CBeltRunNum >= m_ChangeBed_needmovenum)
                                {
                                    // At or past the target count the direction outputs drop and
                                    // runToEnd latches. Nothing in this loop clears it, so later
                                    // passes keep stopping the outputs until the hand-off below
                                    // succeeds or the exit branch ends the loop.
                                    HardWareSet.DO_CBelt_MoveCW.Value = false;
                                    HardWareSet.DO_CBelt_MoveCCW.Value = false;

                                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;

                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        HardWareSet.DO_FeedTable_MoveCW.Value = false;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion
                                    runToEnd = true;
                                }
                                #endregion


                                #region  结束

                                if (runToEnd)
                                {
                                    // Hand-off needs runToEnd and either HardWare.XStatus reading
                                    // false or X_MoveFirst mode, in which XStatus is not checked
                                    // at all.
                                    if (!HardWare.XStatus || (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.X_MoveFirst))
                                    {
                                        if (m_curTask == SysRunStatus.Cutting && m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone)
                                        {
                                            // The status message is cleared, the cut task moves to
                                            // T12_ChangeBed_Aft_WaitDI and CutTask is given Yes,
                                            // in that order; m_startCalCBeltRunNum is cleared as
                                            // on the exit path.
                                            Global.curInfo = Info.Space;
                                            m_curCutTask = CutTaskEnum.T12_ChangeBed_Aft_WaitDI;
                                            CutTask(CutTaskFeedBackEnum.Yes);
                                            this.m_startCalCBeltRunNum = false;
                                            break;
                                        }
                                    }
                                }
                                #endregion
                            }
                        }     

                    }

                }

            }
            else
            {
                #region   组合

                // Non-ChiLun path: the same three-phase profile, but progress is the absolute
                // distance CBeltAulPos has moved since the start, compared as doubles with the
                // full distance rather than belt-length counts.
                lock (this.ptrun)
                {
                    double obligateDis_ChangeBed;//切割头预留空间
                    double dis;
                    double chgBedCBeltRunDis;
                    // In CBelt_X_Move mode X is geared to the belt instead of being given a
                    // position move; the direction is +1 or -1 from FactoryParaList.GearDir, and
                    // AX_StopGear(1) ends it on hand-off or exit.
                    if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                    {
                        int gearDir = FactoryParaList.GearDir ? 1 : -1;
                        HardWare.AX_StartGear(9, 1, 1, gearDir, true);
                    }

                    // cbeltMove drives the belt here in place of the ChiLun branch's direct CW and
                    // CCW writes; Fast is cleared first so the start is slow.
                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                    this.cbeltMove();


                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                    #region  送料台
                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                    {
                        HardWareSet.DO_FeedTable_MoveFast.Value = false;
                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                    }
                    #endregion


                    //计算传送带开机距离
                    if (TaskList.CutIndex_Bed == 0)
                    {
                        // First bed: there is no previous bed to measure from, so it returns,
                        // leaving the outputs and gear started above as they are.
                        return;
                    }
                    else
                    {
                        chgBedCBeltRunDis = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen - Global.BedList[TaskList.CutIndex_Bed - 1].MinXOfScreen + TaskList.CutIndex_CurBedOrgX;
                        obligateDis_ChangeBed = MachineParaList.ObligateDis_ChangeBed / 4.0;//左右切割头都在左一卷
                        dis = chgBedCBeltRunDis - obligateDis_ChangeBed;//传送带需要移动的距离
                        // The start reading is taken once, and progress is its absolute difference
                        // from each new reading, so belt travel in either direction counts.
                        double startcBeltStopNum = CBeltAulPos;
                        while (true)
                        {

                            System.Threading.Thread.Sleep(10);


                            double curcBeltStopNum = CBeltAulPos;
                            double cBeltRunNum = Math.Abs(startcBeltStopNum - curcBeltStopNum);//条码机传动机构已转动的位移刻度
                            // While paused the belt and tables are stopped on each pass; the exit
                            // test further down sits in the non-paused branch, so it is not
                            // evaluated during a pause.
                            if (m_curTask == SysRunStatus.Cutting && m_curCutTask == CutTaskEnum.T12_ChangeBed_Pause_WaitBtn)
                            {

                                cbeltMoveStop();
                                #region  吊带机构
                                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                                #endregion
                                #region  送料台
                                
                                if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                {
                                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                }
                                #endregion
                            }
                            else
                            {
                                // The phase limits scale with dis. For 2000, under 200 runs slow,
                                // 200 to under 1800 may run fast, 1800 to under 2000 runs slow,
                                // and 2000 or more stops. A dis of 0 or less goes straight to the
                                // stop branch.
                                if (cBeltRunNum < dis / 10.0)//启动
                                {

                                    // cbeltMove is called on every pass of a running phase, so the
                                    // belt drive is reasserted about every 10 ms.
                                    this.cbeltMove();
                                    #region  吊带机构
                                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;

                                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                                    #endregion
                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        HardWareSet.DO_FeedTable_MoveFast.Value = false;


                                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion

                                }
                                else if (cBeltRunNum >= dis / 10.0 && cBeltRunNum < (dis * 9.0 / 10.0))//快速运行
                                {
                                    this.cbeltMove();
                                    #region  吊带机构
                                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                                    if (CutParaList.MoveTypeChangeBed)
                                    {
                                        HardWareSet.DO_CBelt_MoveFast.Value = true;
                                        HardWareSet.DO_TidyTable_MoveFast.Value = true;
                                    }
                                    else
                                    {
                                        HardWareSet.DO_CBelt_MoveFast.Value = false;
                                        HardWareSet.DO_TidyTable_MoveFast.Value = false;
                                    }
                                    #endregion
                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        if (CutParaList.MoveTypeChangeBed)
                                        {
                                            HardWareSet.DO_FeedTable_MoveFast.Value = true;
                                        }
                                        else
                                        {
                                            HardWareSet.DO_FeedTable_MoveFast.Value = false;
                                        }
                                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion

                                }
                                else if (cBeltRunNum >= dis * 9.0 / 10.0 && cBeltRunNum < dis)//减速
                                {
                                    this.cbeltMove();
                                    #region  吊带机构
                                    HardWareSet.DO_TidyTable_MoveCW.Value = true;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;

                                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                                    #endregion
                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        HardWareSet.DO_FeedTable_MoveFast.Value = false;


                                        HardWareSet.DO_FeedTable_MoveCW.Value = true;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion

                                }
                                else if (cBeltRunNum >= dis)//停止
                                {
                                    this.cbeltMoveStop();
                                    #region  吊带机构
                                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                                    #endregion
                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        HardWareSet.DO_FeedTable_MoveCW.Value = false;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion
                                    // Only T12_ChangeBed_WaitMDone hands off on reaching the
                                    // distance; in any other non-paused state the exit test below
                                    // ends the loop in the same pass.
                                    if (m_curTask == SysRunStatus.Cutting && m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone)
                                    {
                                        // With wheel control and BianMaQi positioning, axis 2
                                        // makes a relative move scaled by the distance: dis 2000
                                        // with ChangeBed_Off_Y 0.5 moves 2000 / 1000 * 0.5 = 1.0
                                        // at JogSpeedHigh.
                                        if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.WheelCtrl && FactoryParaList.CBeltPosMode==CBeltPosModeEnum.BianMaQi)
                                        {
                                            MoveRealTimeData mvData = new MoveRealTimeData();
                                            HardWare.AX_PTPMoveRel(2, dis / 1000.0 * CutParaList.ChangeBed_Off_Y, CutParaList.JogSpeedHigh, MachineParaList.YAcc, MachineParaList.YAcc, ref mvData);


                                        }
                                        // The method waits 5 s while still holding ptrun, then
                                        // stops the gear and hands control back.
                                        Thread.Sleep(5000);

                                        if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                        {
                                            HardWare.AX_StopGear(1);
                                        }
                                        Global.curInfo = Info.Space;
                                        m_curCutTask = CutTaskEnum.T12_ChangeBed_Aft_WaitDI;
                                        CutTask(CutTaskFeedBackEnum.Yes);
                                        break;
                                    }
                                }

                                // Exit test, run after the phase branches on each non-paused pass.
                                // It stops belt, tables and gear when cutting has moved past the
                                // bed-change states, the system is exiting or the task is not
                                // Cutting. No hand-off happens on this path.
                                if ((m_curTask == SysRunStatus.Cutting && m_curCutTask != CutTaskEnum.T12_ChangeBed_WaitMDone && m_curCutTask != CutTaskEnum.T12_ChangeBed_Pause_WaitBtn) || IsExitSystem || m_curTask != SysRunStatus.Cutting)
                                {
                                    cbeltMoveStop();
                                    #region  吊带机构
                                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                                    #endregion
                                    #region  送料台
                                    if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                                    {
                                        HardWareSet.DO_FeedTable_MoveCW.Value = false;
                                        HardWareSet.DO_FeedTable_MoveCCW.Value = false;
                                    }
                                    #endregion

                                    if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.CBelt_X_Move)
                                    {
                                        HardWare.AX_StopGear(1);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        //换床位时 条码机需要运行的长度 及  X轴 的实际坐标
        public static double CBeltChangeBed_Dis()
        {
            // Looks one bed ahead (CutIndex_Bed + 1), not back as the method above does. It
            // returns 0 on the last bed before any index could run past the end of BedList.
            double ret = 0;
            int num = 0;
            if (FactoryParaList.CBeltPosMode == CBeltPosModeEnum.ChiLun)
            {
                if (TaskList.CutIndex_Bed == Global.BedList.Count - 1) return 0;
                double chgBedCBeltRunDis = Global.BedList[TaskList.CutIndex_Bed + 1].MinXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + TaskList.CutIndex_CurBedOrgX;
                double obligateDis_ChangeBedHalf = MachineParaList.ObligateDis_ChangeBed / 4.0;//左右切割头都在左一卷
                double cutBeltNeedMoveDis = chgBedCBeltRunDis - obligateDis_ChangeBedHalf;//传送带需要移动的距离

                // ChiLun: the whole belt lengths are subtracted from the gap, leaving the
                // remainder. A gap of 2600 with ObligateDis_ChangeBed 200 needs 2550, which is 25
                // lengths of 100, so 2600 - 2500 = 100. Unlike the thread, it starts from the gap
                // rather than XCmdPos and has no MAKERPilotLampPosX term.
                num = (int)((cutBeltNeedMoveDis) / MachineParaList.OneBeltLen);
                ret = chgBedCBeltRunDis - num * MachineParaList.OneBeltLen;
                // Results below -DCmdPos are raised to it; with DCmdPos 10, -40 becomes -10.
                if (ret < -DCmdPos)
                    ret = -DCmdPos;

                return ret;
            }
            else
            {
                if (TaskList.CutIndex_Bed == Global.BedList.Count - 1) return 0;
                double chgBedCBeltRunDis = Global.BedList[TaskList.CutIndex_Bed + 1].MinXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + TaskList.CutIndex_CurBedOrgX;
                double obligateDis_ChangeBedHalf = MachineParaList.ObligateDis_ChangeBed / 4.0;//切割头预留空间的1/4
                double cutBeltNeedMoveDis = chgBedCBeltRunDis - obligateDis_ChangeBedHalf;//传送带需要移动的距离
                // The gap cancels out here, leaving a quarter of ObligateDis_ChangeBed up to
                // floating-point rounding: 200 gives 50 whatever the bed gap is.
                ret = chgBedCBeltRunDis - cutBeltNeedMoveDis;
                if (ret < -DCmdPos)
                    ret = -DCmdPos;

                return ret;
            }
        }
        /// <summary>
        /// Homes the belt against DI_CBelt_StopPos. If the sensor is already on, the belt first
        /// backs off (CCW) until it clears, then drives forward (CW) until the sensor turns on.
        /// Each output write is skipped when that output is disabled. Either wait aborts, with
        /// outputs off and CBeltHomestatus unchanged, if the system exits or the task leaves
        /// CBeltHome.
        /// </summary>
        private void CBeltORGthreadRun()
        {
            lock (this.ptrun)
            {
                
                //如果当前在条码机在传感器位上，则首先停止运行
                if (HardWareSet.DI_CBelt_StopPos.Value)
                {
                     // Global.WaitCBeltStop is cleared only on this back-off path.
                     Global.WaitCBeltStop = false;  //停止

                    if (HardWareSet.DO_CBelt_MoveCW.Enable)
                        HardWareSet.DO_CBelt_MoveCW.Value = false;
                    if (HardWareSet.DO_CBelt_MoveCCW.Enable)
                        HardWareSet.DO_CBelt_MoveCCW.Value = true;
                    if (HardWareSet.DO_CBelt_MoveFast.Enable)
                        HardWareSet.DO_CBelt_MoveFast.Value = false;
                    // DO_CBelt_UpPlasic is switched on for both back-off and forward search and is
                    // not switched off anywhere in this method.
                    if (HardWareSet.DO_CBelt_UpPlasic.Enable)
                        HardWareSet.DO_CBelt_UpPlasic.Value = true;
                    while (true)
                    {
                        if (IsExitSystem || !(m_curTask == SysRunStatus.CBeltHome))
                        {
                            if (HardWareSet.DO_CBelt_MoveCW.Enable)
                                HardWareSet.DO_CBelt_MoveCW.Value = false;
                            if (HardWareSet.DO_CBelt_MoveCCW.Enable)
                                HardWareSet.DO_CBelt_MoveCCW.Value = false;
                            if (HardWareSet.DO_CBelt_MoveFast.Enable)
                                HardWareSet.DO_CBelt_MoveFast.Value = false;
                            return;
                        }
                        if (!HardWareSet.DI_CBelt_StopPos.Value)
                        {
                            // After the sensor releases, the belt keeps reversing for about 50 ms
                            // before stopping, so the forward search starts a little clear of the
                            // sensor.
                            Thread.Sleep(50);
                            if (HardWareSet.DO_CBelt_MoveCW.Enable)
                                HardWareSet.DO_CBelt_MoveCW.Value = false;
                            if (HardWareSet.DO_CBelt_MoveCCW.Enable)
                                HardWareSet.DO_CBelt_MoveCCW.Value = false;
                            if (HardWareSet.DO_CBelt_MoveFast.Enable)
                                HardWareSet.DO_CBelt_MoveFast.Value = false;
                            break;
                        }
                        // The 1 ms poll keeps the reaction to the sensor within about one sleep
                        // plus the output writes.
                        Thread.Sleep(1);
                    }
                }

                if (HardWareSet.DO_CBelt_MoveCW.Enable)
                    HardWareSet.DO_CBelt_MoveCW.Value = true;
                if (HardWareSet.DO_CBelt_MoveCCW.Enable)
                     HardWareSet.DO_CBelt_MoveCCW.Value = false;
                if (HardWareSet.DO_CBelt_UpPlasic.Enable)
                    HardWareSet.DO_CBelt_UpPlasic.Value = true;
                if (HardWareSet.DO_CBelt_MoveFast.Enable)
                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                while (true)
                {
                    if (IsExitSystem || !(m_curTask == SysRunStatus.CBeltHome))
                    {
                        if (HardWareSet.DO_CBelt_MoveCW.Enable)
                            HardWareSet.DO_CBelt_MoveCW.Value = false;
                        if (HardWareSet.DO_CBelt_MoveCCW.Enable)
                            HardWareSet.DO_CBelt_MoveCCW.Value = false;
                        if (HardWareSet.DO_CBelt_MoveFast.Enable)
                            HardWareSet.DO_CBelt_MoveFast.Value = false;
                        return;
                    }
                    // Stops on the first pass where the sensor reads on, so the belt rests where
                    // the sensor turned on during forward travel.
                    if (HardWareSet.DI_CBelt_StopPos.Value)
                    {
                        if (HardWareSet.DO_CBelt_MoveCW.Enable)
                            HardWareSet.DO_CBelt_MoveCW.Value = false;
                        if (HardWareSet.DO_CBelt_MoveCCW.Enable)
                            HardWareSet.DO_CBelt_MoveCCW.Value = false;
                        if (HardWareSet.DO_CBelt_MoveFast.Enable)
                            HardWareSet.DO_CBelt_MoveFast.Value = false;
                        break;
                    }
                    Thread.Sleep(1);
                }

                // Only a completed search gets here. The belt is marked homed, and the machine
                // becomes Ready only if the main homing (Homestatus) is also done, otherwise
                // Space.
                CBeltHomestatus = HomeStatusEnum.Init;
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;

            }
        }

        #endregion
        #region 砂轮复位
        /// <summary>
        /// Runs under ptrun, returning without any message unless full homing is done and
        /// GrandKnife succeeds; it then starts program 10 and only afterwards sets the task to
        /// Granding.
        /// </summary>
        private void GrindingwheelthreadRun()
        {
            lock (this.ptrun)
            {
                if (!(Homestatus == HomeStatusEnum.Init)) return;
                //下砂轮气缸
                if (!GrandKnife())
                {
                    return;
                }
                GcodeRun(10);
                m_curTask = SysRunStatus.Granding;
            }
        }
        #endregion
        #endregion

      
        
        /// <summary>
        /// Builds and runs the G0 test program. There is no state, homing or knife check, and it
        /// runs as program 9 only if building and loading it succeeded.
        /// </summary>
        public void XYZG0Test()
        {
            try
            {
                GCodeProduce.XYZG0Test();

            }
            catch (Exception ex)
            {
                // Build errors become a file-IO alarm with an index naming the source; nothing is
                // loaded or run.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 208;
                return;
            }
            // The load name is the open file's name, or empty when no file is open, plus a suffix
            // naming the test; the program itself is the file GCodeProduce wrote at NcPath.
            string reszG = CurFileData == null ? "" : CurFileData.FileName;
            reszG += "-XYZG0Test";
            // Unlike the Debug_ methods, a successful load here is followed by running program 9,
            // and the load result is not returned.
            bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, reszG);
            if (ret)
                GcodeRun(9);
        }


        
        /// <summary>
        /// Builds and loads the Z-angle test program without running it, returning the load result.
        /// Unlike the other Debug_ methods it needs no homing, and its build-error index, 208, is
        /// the same as XYZG0Test's.
        /// </summary>
        public bool Debug_ZAngle()
        {
            // Error status is tested before ResetError, so a machine in Error is refused with a
            // warning rather than reset here.
            if (m_curTask == SysRunStatus.Error)
            {
                Global.curInfoWarn = InfoWarn.Msg_StatusError;
                return false;
            }
            ResetError();
            // The knife-up input is checked only when the knife cylinder's up position is
            // monitored by DI; in other modes no knife check is made.
            if (!HardWareSet.DI_Head_Knife_UPPos.Value && SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                Global.curInfoWarn = InfoWarn.Msg_NeedRaiseKnife;
                return false;
            }
            try
            {
                GCodeProduce.Debug_ZAngle();

            }
            catch (Exception ex)
            {
                // A build failure becomes a file-IO alarm and loading is skipped.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 208;
                return false;
            }
            string reszG = CurFileData == null ? "" : CurFileData.FileName;
            reszG += "-Debug_ZAngle";
            bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, reszG);
            return ret;
        }

        
        /// <summary>
        /// Builds and loads the Z0 test from the current X command position after the error, homing
        /// and knife-up checks. It returns false on any refusal, on a build error (index 18) or
        /// when loading fails; nothing is run here.
        /// </summary>
        public bool Debug_Z0()
        {
            if (m_curTask == SysRunStatus.Error)
            {
                Global.curInfoWarn = InfoWarn.Msg_StatusError;
                return false;
            }
            ResetError();
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                return false;
            }
            if (!HardWareSet.DI_Head_Knife_UPPos.Value && SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                Global.curInfoWarn = InfoWarn.Msg_NeedRaiseKnife;
                return false;
            }
            try
            {
                // XCmdPos is read once as a value at build time, so later X motion does not change
                // the generated program.
                GCodeProduce.Debug_Z0(XCmdPos);

            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 18;
                return false;
            }
            string reszG = CurFileData == null ? "" : CurFileData.FileName;
            reszG += "-Debug_Z0";
            bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, reszG);
            return ret;
        }

        
        /// <summary>
        /// Same sequence for GCodeProduce.Debug_ZCenter, which takes no position argument; its
        /// build errors carry the index ULOSEDIS.
        /// </summary>
        public bool Debug_ZCenter()
        {
            if (m_curTask == SysRunStatus.Error)
            {
                Global.curInfoWarn = InfoWarn.Msg_StatusError;
                return false;
            }
            ResetError();
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                return false;
            }
            if (!HardWareSet.DI_Head_Knife_UPPos.Value && SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                Global.curInfoWarn = InfoWarn.Msg_NeedRaiseKnife;
                return false;
            }
            try
            {
                GCodeProduce.Debug_ZCenter();

            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = ULOSEDIS;
                return false;
            }
            string reszG = CurFileData == null ? "" : CurFileData.FileName;
            reszG += "-Debug_ZCenter";
            bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, reszG);
            return ret;
        }

        
        /// <summary>
        /// Same sequence for GCodeProduce.Debug_ZCut180, built from the current X command position;
        /// build-error index 101.
        /// </summary>
        public bool Debug_ZCut180()
        {
            if (m_curTask == SysRunStatus.Error)
            {
                Global.curInfoWarn = InfoWarn.Msg_StatusError;
                return false;
            }
            ResetError();
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                return false;
            }
            if (!HardWareSet.DI_Head_Knife_UPPos.Value && SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                Global.curInfoWarn = InfoWarn.Msg_NeedRaiseKnife;
                return false;
            }
            try
            {
                GCodeProduce.Debug_ZCut180(XCmdPos);

            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 101;
                return false;
            }
            string reszG = CurFileData == null ? "" : CurFileData.FileName;
            reszG += "-Debug_ZCut180";
            bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, reszG);
            return ret;
        }

        /// <summary>
        /// Same sequence for GCodeProduce.Debug_CutMaxArea, with no position argument; build-error
        /// index 102.
        /// </summary>
        public bool Debug_CutMaxArea()
        {
            if (m_curTask == SysRunStatus.Error)
            {
                Global.curInfoWarn = InfoWarn.Msg_StatusError;
                return false;
            }
            ResetError();
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                return false;
            }
            if (!HardWareSet.DI_Head_Knife_UPPos.Value && SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                Global.curInfoWarn = InfoWarn.Msg_NeedRaiseKnife;
                return false;
            }
            try
            {
                GCodeProduce.Debug_CutMaxArea();

            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 102;
                return false;
            }
            string reszG = CurFileData == null ? "" : CurFileData.FileName;
            reszG += "-Debug_CutMaxArea";
            bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, reszG);
            return ret;
        }

        /// <summary>
        /// Same sequence for GCodeProduce.Debug_FourCross, built from both the current X and Y
        /// command positions; build-error index 103.
        /// </summary>
        public bool Debug_FourCross()
        {
            if (m_curTask == SysRunStatus.Error)
            {
                Global.curInfoWarn = InfoWarn.Msg_StatusError;
                return false;
            }
            ResetError();
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                return false;
            }
            if (!HardWareSet.DI_Head_Knife_UPPos.Value && SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                Global.curInfoWarn = InfoWarn.Msg_NeedRaiseKnife;
                return false;
            }
            try
            {
                GCodeProduce.Debug_FourCross(XCmdPos, YCmdPos);
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 103;
                return false;
            }
            string reszG = CurFileData == null ? "" : CurFileData.FileName;
            reszG += "-Debug_CutMaxArea";
            bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, reszG);
            return ret;
        }
    }
}
