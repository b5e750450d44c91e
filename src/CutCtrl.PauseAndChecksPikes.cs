/*
 * Handles the feedback for several steps of the cutting state machine: resuming after a pause,
 * waiting for the vacuum, adjusting and locking the platen, confirming the start locus and the
 * area check, and stepping through the knife-position checks. Each handler switches on the
 * CutTaskFeedBackEnum it receives. It moves m_curCutTask, and on ending also m_curTask, to the
 * next step, and sets Global.curInfo to that step's prompt. EndCut ends the cut through Ready,
 * None and initDo, and in the first six handlers No does the same; in the area-check and
 * knife-check handlers No goes back instead. Some branches call CutTask at once so the next step
 * runs without waiting for another event. The knife check walks m_CheckPikesInfoList with
 * m_CheckPikesIndex, adds each operator jog to that entry's offsets, loads and runs motion code
 * per entry, and after the last entry writes all offsets to ChecksPikes_BackUpPath.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using adtoCommon;
using log4net;
namespace CutControl
{
    public partial class CutCtrl
    {
        #region 切割任务
        #region DI变化调用的函数
        #region 切割过程中的停机操作
        //停机
        private void CutTask_Pause(CutTaskFeedBackEnum feedBack)
        {
            // Handles feedback while cutting is paused. Yes resumes cutting, either at once or
            // after the vacuum is brought back to cutting pressure. No and EndCut abandon the cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // Cutting resumes at once only when the vacuum is running and normal and the
                    // pressure is already at AirPressCut. With a pressure DI, curSetPress must
                    // equal AirPressCut; without one, the preset VacuumPress must. For example,
                    // isPressDI false, VacuumPress equal to AirPressCut, vacuum running and normal
                    // gives true, so the else branch runs.
                    if (!((MachineParaList.isPressDI || VacuumPress == SimpleParaList.AirPressCut) &&
                        (!MachineParaList.isPressDI || curSetPress == SimpleParaList.AirPressCut) && isVaccumRunning() && isVaccumRunNormal()))
                    {
                        // On EH_01, EH_02 and EL_01 machines the intake valve must be open before the
                        // vacuum starts. It is only switched on when it is off, so a valve that is
                        // already open is left alone.
                        if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01) && (!HardWareSet.DO_Vacuum_IntakeValve.Value))
                            HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                        // The pressure is set before Vaccum_Start so the vacuum starts at cutting
                        // pressure. The machine then waits in
                        // WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst instead of cutting.
                        VacuumPress = SimpleParaList.AirPressCut;
                        Vaccum_Start();
                        Global.curInfo = Info.CutTask_WaitVacuumMoveNomal_AfterChangeLevel;
                        // T8_MarkCutOrg_Load is stored in m_curCutTask_Last next to the wait step.
                        // It is the load step that the else branch below would have run at once.
                        m_curCutTask_Last = CutTaskEnum.T8_MarkCutOrg_Load;
                        m_curCutTask = CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst;
                        // Stop, Reset and Start together restart the timer from zero, so the wait
                        // is measured from this pause and not from an earlier one.
                        WaitVacuumMoveNomal_ChangeToFalse.Stop();
                        WaitVacuumMoveNomal_ChangeToFalse.Reset();
                        WaitVacuumMoveNomal_ChangeToFalse.Start();
                    }
                    else//继续切割
                    {
                        Global.curInfo = Info.Space;
                        // The step is set to T8_MarkCutOrg_Load before CutTask is called, so
                        // CutTask dispatches on the new step with Yes feedback in the same call.
                        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                    break;
                // The two cases share one body: the system goes back to Ready, no cut step is
                // active, and initDo resets the outputs.
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;

                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 正在切割过入料过程中--不亮后-回正，亮起继续卷绕
        //从A11方式关闭真空卷绕到常规气压DI变化后
        void CutTask_WaitVacuumMoveNomal_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            // Runs after the vacuum has settled at normal pressure. Yes moves on to confirming the
            // cut origin, and No or EndCut ends the cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutTask_ConfirmCutOrg;
                    // More than one file in SomeFile_CuttingList selects the multi-file origin
                    // step T50. One file or an empty list selects the single-file step T3.
                    if (SomeFile_CuttingList.Count > 1)
                        m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
                    else
                        m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 正在切割结束调整压板过程中--不亮后关压板锁紧的气
        //锁紧压板
        void CutTask_AdjustPlaten_WaitDone(CutTaskFeedBackEnum feedBack)
        {
            // Yes moves from the platen adjustment motion to waiting for the operator to confirm
            // the adjusted platen, and No or EndCut ends the cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutTask_AdjusttingPlaten;
                    m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
        //关压板锁紧气阀成功
        void CutTask_AdjusttingPlaten_WaitBtn(CutTaskFeedBackEnum feedBack)
        {
            // On Yes the platen is locked and the cloth control and knife are raised. Then the
            // first matching case picks the next step: BZBC enabled, then continuous cutting or
            // CutSome, then isNeedMoNi, then plain loading.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // The knife-down output is cleared directly after KnifeUp, so the output is
                    // off whatever KnifeUp itself does with it.
                    LockPlaten();
                    ClothCtrl_Up();
                    KnifeUp();
                    HardWareSet.DO_Head_Knife_Down.Value = false;
                    // With BZBC enabled the locus and knife confirmation steps are skipped even in
                    // continuous or CutSome mode, because this test comes first.
                    if (Global.BZBC_IsEnable)
                    {
                        Global.curInfo = Info.Space;
                        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                    else if (IsConCut || SimpleParaList.CutProcess == CutProcess.CutSome)
                    {
                        // The locus-position confirmation state is reset so it starts at index 0,
                        // from the current bed origin, with no offset and no adjustment started.
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
                        MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
                        MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
                        MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;
                        Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;
                        // CutTask is called right away with No feedback, so the newly set load
                        // step runs in this call and does not wait for another event.
                        CutTask(CutTaskFeedBackEnum.No);
                    }
                    
                    else if (isNeedMoNi())
                    {
                        // Same reset as above, for the knife confirmation fields. Both branches
                        // show the same ConfirmLocusPos_Load prompt even though the step here is
                        // ConfirmIKnife_Load.
                        MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index = 0;
                        MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
                        MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
                        MarkCutOrg_ConfirmIKnife_AdjustStart = false;
                        MarkCutOrg_ConfirmIKnife_Offset_X = 0;
                        MarkCutOrg_ConfirmIKnife_Offset_Y = 0;
                        Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load;
                        CutTask(CutTaskFeedBackEnum.No);
                    }  
                    else
                    {
                        // No confirmation is needed, so loading starts directly with Yes feedback
                        // in the same call.
                        Global.curInfo = Info.Space;
                        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }

                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 开始切割--DI变化后
        void CutTask_OpenVaccum_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            // On Yes the vacuum is started at cutting pressure. If it already reports normal, the
            // next step is origin confirmation; otherwise the machine waits for it to become
            // normal.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // On EH_01, EH_02 and EL_01 machines the intake valve is switched on first if
                    // it is off.
                    if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01) && (!HardWareSet.DO_Vacuum_IntakeValve.Value))
                        HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                    VacuumPress = SimpleParaList.AirPressCut;
                    Vaccum_Start();
                    
                    // isVaccumRunNormal is read right after Vaccum_Start. A vacuum that needs time
                    // to reach normal goes through T2_OpenVaccum_RunNomal_WaitDI before origin
                    // confirmation.
                    if (isVaccumRunNormal())
                    {
                        Global.curInfo = Info.CutTask_ConfirmCutOrg;
                        if (SomeFile_CuttingList.Count > 1)
                            m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
                        else
                            m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
                    }
                    else
                    {
                        Global.curInfo = Info.CutTask_WaitVacuumMoveNomal;
                        m_curCutTask = CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI;
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;

                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
        private void InitBZBC()
        {
            // When BZBC is disabled nothing is changed. When it is enabled, the current record is
            // tied to the file being cut and its list of cut loci is emptied.
            if (Global.BZBC_IsEnable)
            {
                Global.BZBC_Note_Cur.CurFileName = CurFileData.FileName;
                Global.BZBC_Note_Cur.Clear_CuttedLocus();// Reset数据
                // -1 sets CurCutingLocus below every valid list index, so the record starts with
                // no locus in progress.
                Global.BZBC_Note_Cur.CurCutingLocus = -1;
                HardWare.DCmdPos = 0;
                // The D command position is zeroed and the X command position is set equal to the
                // X position that HardWare reports in XAulPos.
                HardWare.XCmdPos = HardWare.XAulPos;
            }
           

            
        }
        void CutTask_ConfirmCutLocus_WaitBtn(CutTaskFeedBackEnum feedBack)
        {
            // On Yes a new task is created, the start bed and locus are chosen, the sub-indexes
            // are cleared, and the next step depends on the vacuum state. No or EndCut ends the
            // cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // CreateNewTask runs before InitBZBC and before the index assignments below,
                    // so the values written here are the ones the task starts with.
                    TaskList.CreateNewTask(CurFileData.FilePath, CurFileData.FileName);
                    InitBZBC();
                    switch (SimpleParaList.CutProcess)
                    {
                        case CutProcess.CutSome:
                            // StartCutNum counts from 1, so StartCutNum - 1 is the locus index.
                            // For example, StartCutNum 5 looks for locus 4, and if bed 1's
                            // LocusList contains 4 the task starts at bed 1, locus 4. StartCutNum
                            // of 0 or less starts at bed 0, locus 0.
                            if (SimpleParaList.StartCutNum - 1 >= 0)
                            {
                                for (int i = 0; i < Global.BedList.Count; i++)
                                {
                                    // The loop does not stop at the first match, so if several
                                    // beds list the same locus the last one wins. If no bed lists
                                    // it, the bed and locus indexes are not assigned here.
                                    if (Global.BedList[i].LocusList.Contains(SimpleParaList.StartCutNum - 1))
                                    {
                                        TaskList.CutIndex_Bed = i;
                                        TaskList.CutIndex_Locus = SimpleParaList.StartCutNum - 1;
                                    }
                                }
                            }
							else
							{
								TaskList.CutIndex_Bed = 0;
								TaskList.CutIndex_Locus = 0;
							}
                            break;
                        // CutOne picks the start bed and locus in exactly the same way as CutSome.
                        // Any other CutProcess value leaves both indexes as CreateNewTask left
                        // them.
                        case CutProcess.CutOne:
                            if (SimpleParaList.StartCutNum - 1 >= 0)
                            {
                                for (int i = 0; i < Global.BedList.Count; i++)
                                {
                                    if (Global.BedList[i].LocusList.Contains(SimpleParaList.StartCutNum - 1))
                                    {
                                        TaskList.CutIndex_Bed = i;
                                        TaskList.CutIndex_Locus = SimpleParaList.StartCutNum - 1;
                                    }
                                }
                            }
							else
							{
								TaskList.CutIndex_Bed = 0;
								TaskList.CutIndex_Locus = 0;
							}
                            break;
                    }
                    // The position inside the locus is cleared: punch flags false, and the line,
                    // part, point, knife and punch counters at zero. Cutting then starts at the
                    // beginning of the chosen locus.
                    TaskList.CutIndex_PunchBef = false;
                    TaskList.CutIndex_RLine = 0;
                    TaskList.CutIndex_PunchAft = false;
                    TaskList.CutIndex_Part = 0;
                    TaskList.CutIndex_Point = 0;
                    TaskList.CutIndex_ICut = 0;
                    TaskList.CutIndex_Punch = 0;
					
                    
                    // When the vacuum is running and normal, the only question left is whether the
                    // pressure is already at cutting level. When it is not normal, it either needs
                    // to reach normal or needs to be opened.
                    if (isVaccumRunNormal() && isVaccumRunning())
                    {
                        // With a pressure DI the machine always waits in
                        // T2_OpenVaccum_RunNomal_WaitDI after setting the pressure, even if the
                        // pressure is already correct.
                        if (MachineParaList.isPressDI == true)//有气压DI 气压是否已经处在常规阶段
                        {
                            VacuumPress = SimpleParaList.AirPressCut;//不管怎样，先给气压
                            Global.curInfo = Info.CutTask_WaitVacuumMoveNomal;
                            m_curCutTask = CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI;
                        }
                        else//没有气压DI  直接判断预设值是不是在常规阶段
                        {
                            // Without a DI only the preset value can be checked. If it already
                            // equals AirPressCut there is nothing to wait for, so origin
                            // confirmation follows directly.
                            if (VacuumPress != SimpleParaList.AirPressCut)//预设值不在常规阶段
                            {
                                VacuumPress = SimpleParaList.AirPressCut;
                                Global.curInfo = Info.CutTask_WaitVacuumMoveNomal;
                                m_curCutTask = CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI;
                            }
                            else//预设值在常规阶段
                            {
                                Global.curInfo = Info.CutTask_ConfirmCutOrg;
                                if (SomeFile_CuttingList.Count > 1)
                                    m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
                                else
                                    m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
                            }
                        }

                    }
                    else
                    {
                        // Running but not normal: the cutting pressure is set and the machine
                        // waits until the vacuum is normal.
                        if (isVaccumRunning())//开了真空，但没有常规
                        {
                            VacuumPress = SimpleParaList.AirPressCut;
                            Global.curInfo = Info.CutTask_WaitVacuumMoveNomal;
                            m_curCutTask = CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI;
                        }
                        else//没开真空
                        {
                            // The vacuum is not running, so the next step is
                            // T2_OpenVaccum_Run_WaitDI, handled by CutTask_OpenVaccum_WaitDI
                            // above.
                            Global.curInfo = Info.CutTask_OpenVaccum;
                            m_curCutTask = CutTaskEnum.T2_OpenVaccum_Run_WaitDI;
                        }
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;

                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
        #endregion


        void CutTask_SomeFile_AreaCheck_Move_WaitMDone(CutTaskFeedBackEnum feedBack)
        {
            // Multi-file area check after the check motion. Yes goes to the T53 confirmation. No
            // goes back to multi-file origin confirmation, and only EndCut ends the cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutTask_ConfirmAreaCheck;
                    m_curCutTask = CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI;
                    break;
                // Unlike the pause and vacuum handlers, No here does not end the cut. It returns
                // to T50, so the operator can set the origin again.
                case CutTaskFeedBackEnum.No:
                    Global.curInfo = Info.CutTask_ConfirmCutOrg;
                    m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;

                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }

        void CutTask_WaitAreaCheck_WaitMDone(CutTaskFeedBackEnum feedBack)
        {
            // Single-file area check after the motion. Yes goes to T6 confirmation, No returns to
            // origin confirmation, and EndCut ends the cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutTask_ConfirmAreaCheck;
                    m_curCutTask = CutTaskEnum.T6_AreaCheck_Confirm_WaitDI;
                    break;
                case CutTaskFeedBackEnum.No:
                    Global.curInfo = Info.CutTask_ConfirmCutOrg;
                    if (SomeFile_CuttingList.Count > 1)
                        m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
                    else
                        m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;

                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }


        #region 检测刀位置
        void CutTask_ChecksPikesPos_Confirm_WaitDone(CutTaskFeedBackEnum feedBack)
        {
            // Runs when the motion to a knife-check position has finished. Yes stores the baseline
            // and waits for the operator's confirmation, No returns to origin confirmation, and
            // EndCut ends the cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // The command position at this moment is the baseline. Any later jog by the
                    // operator is measured against m_CheckPikes_OldX/Y when the position is
                    // confirmed.
                    m_CheckPikes_OldX = HardWare.XCmdPos;
                    m_CheckPikes_OldY = HardWare.YCmdPos;
                    Global.curInfo = Info.CutTask_ChecksPikesPos_Confirm_WaitDI;
                    m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI;
                    break;
                case CutTaskFeedBackEnum.No:
                    Global.curInfo = Info.CutTask_ConfirmCutOrg;
                    if (SomeFile_CuttingList.Count > 1)
                        m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
                    else
                        m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
        void CutTask_ChecksPikesPos_Confirm_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            // Handles the operator's answer at a knife-check position. Yes adds the jog since the
            // motion ended to the current entry and then moves to the next entry or finishes. No
            // goes back one entry, and EndCut ends the cut.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // An index past the end of the list raises file IO alarm 43. The break leaves
                    // the step and the index unchanged.
                    if (m_CheckPikesIndex >= m_CheckPikesInfoList.Count)
                    {
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 43;
                        break;
                    }

                    // The range check uses the locus bounding box moved by the jog. An entry whose
                    // LocusIndex is outside LocusList skips this check but still has its offset
                    // recorded below.
                    if (m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex >= 0 && m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex < CurFileData_AftAngleCorrect.LocusList.Count)
                    {
                        // offX and offY are the operator's jog since the baseline stored in
                        // CutTask_ChecksPikesPos_Confirm_WaitDone.
                        double offX = HardWare.XCmdPos - m_CheckPikes_OldX;
                        double offY = HardWare.YCmdPos - m_CheckPikes_OldY;

                        int locNum = m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex;
                        double minX;
                        double minY;
                        double maxX;
                        double maxY;

                        if (SimpleParaList.CutProcess == CutProcess.CutOne)
                        {
                            // In CutOne the box's own MinX and MinY cancel out, so the box's lower
                            // corner sits at the bed origin. For example, origin X 100, B_Rect
                            // MinX 30, MaxX 80 and offX 5 give minX 105 and maxX 155.
                            minX = TaskList.CutIndex_CurBedOrgX + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinX - CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinX + offX;
                            minY = TaskList.CutIndex_CurBedOrgY + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinY - CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinY + offY;
                            maxX = TaskList.CutIndex_CurBedOrgX + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MaxX - CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinX + offX;
                            maxY = TaskList.CutIndex_CurBedOrgY + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MaxY - CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinY + offY;
                        }
                        else
                        {
                            // In other modes the box is placed relative to the bed's screen
                            // minimum. For example, origin X 200, B_Rect MinX 1050, MaxX 1300, bed
                            // MinXOfScreen 1000 and offX -10 give minX 240 and maxX 490.
                            minX = TaskList.CutIndex_CurBedOrgX + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + offX;
                            minY = TaskList.CutIndex_CurBedOrgY + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MinY - Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen + offY;
                            maxX = TaskList.CutIndex_CurBedOrgX + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MaxX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + offX;
                            maxY = TaskList.CutIndex_CurBedOrgY + CurFileData_AftAngleCorrect.LocusList[locNum].B_Rect.MaxY - Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen + offY;
                        }

                        // A corner below zero on either axis puts the machine in the out-of-limit
                        // confirmation step. The break skips the offset update, so the jog is not
                        // recorded and the index does not move.
                        if (minX < 0 || minY < 0 || maxX < 0 || maxY < 0)
                        {
                            Global.curInfo = Info.CutTask_ChecksPikesPos_OutLimit_Confirm_WaitDI;
                            m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI;
                            break;
                        }

                        // The same out-of-limit handling applies when any corner is past the
                        // machine's cuttable maximum on its axis. A corner exactly at the maximum
                        // is accepted.
                        if (minX > MachineParaList.ThisMacCanCutPosMax_X || minY > MachineParaList.ThisMacCanCutPosMax_Y || maxX > MachineParaList.ThisMacCanCutPosMax_X || maxY > MachineParaList.ThisMacCanCutPosMax_Y)
                        {
                            Global.curInfo = Info.CutTask_ChecksPikesPos_OutLimit_Confirm_WaitDI;
                            m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI;
                            break;
                        }
                    }

                    // The confirmed position is the command position now. The difference from the
                    // baseline is the jog.
                    m_CheckPikes_NewX = HardWare.XCmdPos;
                    m_CheckPikes_NewY = HardWare.YCmdPos;

                    // The jog is added to the stored offset, not put in its place. Visiting an
                    // entry again and jogging 2 more after an earlier 1 leaves an offset of 3.
                    m_CheckPikesInfoList[m_CheckPikesIndex].OffsetX += m_CheckPikes_NewX - m_CheckPikes_OldX;
                    m_CheckPikesInfoList[m_CheckPikesIndex].OffsetY += m_CheckPikes_NewY - m_CheckPikes_OldY;

                    // While entries remain, the index moves forward and the motion to the next
                    // entry is generated, loaded and run. On the last entry the recorded offsets
                    // are saved and the cut moves on.
                    if (m_CheckPikesIndex >= 0 && m_CheckPikesIndex < m_CheckPikesInfoList.Count - 1)
                    {
                        m_CheckPikesIndex++;

                        //生成代码
                        bool generated = true;
                        try
                        {
                            // The motion is generated from the next entry's stored offset, so a
                            // position already adjusted is visited at its corrected place. If
                            // generation fails, the alarm is set with index 44 and, as on a failed
                            // load below, nothing is loaded or run.
                            GCodeProduce.Load_CheckPikes(CurFileData_AftAngleCorrect.LocusList[m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex],
                                TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY,
                                m_CheckPikesInfoList[m_CheckPikesIndex].PikesX, m_CheckPikesInfoList[m_CheckPikesIndex].PikesY,
                                m_CheckPikesInfoList[m_CheckPikesIndex].OffsetX, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetY);
                        }
                        catch (System.Exception ex)
                        {
                            ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                            Global.curInfo = Info.Alarm_FileIOError;
                            FIleIOErrorIndex = 44;
                            generated = false;
                        }
                        // With no current file the name becomes just "-CheckPikes". Because of the
                        // && in the next line, LoadRGcode is not called when generation failed.
                        string relativeRGFileName = (CurFileData == null ? "" : CurFileData.FileName) + "-CheckPikes";
                        bool isR = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, relativeRGFileName);
                        // If loading fails, motion is stopped, outputs are reset and the task goes
                        // back to Ready when homing is Init, otherwise to Space. The break keeps
                        // the code from running.
                        if (isR == false)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                            StopMotionMove((int)MoveStopError.CutControl_1438);
                            //停止不成功，调用初始化后不允许切割
                            initDo();
                            // Ready is chosen only when homing is Init; in any other homing state
                            // the task goes to Space.
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                            break;
                        }
                        // After starting the motion the machine waits in
                        // T67_ChecksPikesPos_Confirm_WaitDone, which stores the baseline for this
                        // entry when the motion ends.
                        GcodeRun((int)GcodeRunFrom.CutControl_CheckPikes_Next);
                        Global.curInfo = Info.CutTask_ChecksPikesPos_Confirm_WaitDone;
                        m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone;

                    }
                    else if (m_CheckPikesIndex == m_CheckPikesInfoList.Count - 1)
                    {

                        // Last entry confirmed: the offsets are copied onto the loci and
                        // serialised as "index*offX*offY" records joined by "&".
                        string writeStr = "";
                        bool isFirst = true;
                        // Entries with a LocusIndex outside LocusList are skipped, so they are
                        // neither copied nor written.
                        for (int i = 0; i < m_CheckPikesInfoList.Count; i++)
                        {
                            if (m_CheckPikesInfoList[i].LocusIndex >= 0 && m_CheckPikesInfoList[i].LocusIndex < CurFileData_AftAngleCorrect.LocusList.Count)
                            {
                                int num = m_CheckPikesInfoList[i].LocusIndex;
                                double offX = m_CheckPikesInfoList[i].OffsetX;
                                double offY = m_CheckPikesInfoList[i].OffsetY;

                                CurFileData_AftAngleCorrect.LocusList[num].ChecksPikesPos_OffX = offX;
                                CurFileData_AftAngleCorrect.LocusList[num].ChecksPikesPos_OffY = offY;

                                if (isFirst)
                                {
                                    // Each value is written with four decimals. For example, locus
                                    // 2 with offsets 1.5 and -0.25 followed by locus 5 with 0 and
                                    // 3 gives "2*1.5000*-0.2500&5*0.0000*3.0000".
                                    writeStr = writeStr + num.ToString() + "*" + offX.ToString("F4") + "*" + offY.ToString("F4");
                                    isFirst = false;
                                }
                                else
                                {
                                    writeStr = writeStr + "&" + num.ToString() + "*" + offX.ToString("F4") + "*" + offY.ToString("F4");
                                }
                            }
                        }
                        
                        // When no entry had a valid locus the string stays empty and the backup
                        // file is left untouched.
                        if (writeStr != "")
                        {
                            try
                            {
                                // If the directory cannot be created, alarm 45 is set and the
                                // write below is still attempted.
                                if (!Directory.Exists(FileHelper.Dir_Info)) Directory.CreateDirectory(FileHelper.Dir_Info);
                            }
                            catch (System.Exception ex)
                            {
                                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                Global.curInfo = Info.Alarm_FileIOError;
                                FIleIOErrorIndex = 45;
                            }

                            try
                            {
                                // WriteAllText empties the file, or creates it, so FileMode.Open
                                // succeeds. The stream then writes the single line with
                                // Encoding.Default, and a failure sets alarm 46.
                                File.WriteAllText(ChecksPikes_BackUpPath, "");
                                FileStream fs = new FileStream(ChecksPikes_BackUpPath, FileMode.Open);
                                StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                                sw.WriteLine(writeStr);
                                sw.Close();
                                fs.Close();
                            }
                            catch (System.Exception ex)
                            {
                                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                Global.curInfo = Info.Alarm_FileIOError;
                                FIleIOErrorIndex = 46;
                            }
                        }

                        

                        // GetCheckPikesClear runs whether or not the backup was written.
                        GetCheckPikesClear();
						
						// With a platen lock present and the platen under hand control, the
						// adjust-platen motion runs next. Its completion leads to
						// CutTask_AdjustPlaten_WaitDone and then to the lock in
						// CutTask_AdjusttingPlaten_WaitBtn.
						if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Hand)
                        {
                            bool generated = true;
                            try
                            {
                                GCodeProduce.LoadAdjustPlaten();
                            }
                            catch (System.Exception ex)
                            {
                                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                Global.curInfo = Info.Alarm_FileIOError;
                                FIleIOErrorIndex = 47;
                                generated = false;
                            }
                            // Load failure is handled as for the check motion, with alarm 47 for
                            // generation and stop code CutControl_1479.
                            string relativeRGFileName = (CurFileData == null ? "" : CurFileData.FileName) + "-LoadAdjustPlaten";
                            bool isR = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, relativeRGFileName);
                            if (isR == false)
                            {
                                Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                StopMotionMove((int)MoveStopError.CutControl_1479);
                                //停止不成功，调用初始化后不允许切割
                                initDo();
                                if (Homestatus == HomeStatusEnum.Init)
                                    m_curTask = SysRunStatus.Ready;
                                else
                                    m_curTask = SysRunStatus.Space;
                                break;
                            }
                            // The adjust-platen code runs with no prompt shown, and the machine
                            // waits for the motion to finish in T7_AdjustPlaten_Move_WaitDone.
                            GcodeRun((int)GcodeRunFrom.CutControl_AdjustPlaten);
                            Global.curInfo = Info.Space;
                            m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Move_WaitDone;
                        }
                        else
                        {
                            // Without the platen adjustment, the next step is picked as in
                            // CutTask_AdjusttingPlaten_WaitBtn but without the BZBC test:
                            // continuous or CutSome, then isNeedMoNi, then direct loading.
                            if (IsConCut || SimpleParaList.CutProcess == CutProcess.CutSome)
                            {
                                MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
                                MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
                                MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
                                MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
                                MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
                                MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;
                                Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                                m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;
                                CutTask(CutTaskFeedBackEnum.No);
                            }
                            
                            else if (isNeedMoNi())
                            {
                                MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index = 0;
                                MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
                                MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
                                MarkCutOrg_ConfirmIKnife_AdjustStart = false;
                                MarkCutOrg_ConfirmIKnife_Offset_X = 0;
                                MarkCutOrg_ConfirmIKnife_Offset_Y = 0;
                                Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                                m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load;
                                CutTask(CutTaskFeedBackEnum.No);
                            }
                            else
                            {
                                Global.curInfo = Info.Space;
                                m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
                                CutTask(CutTaskFeedBackEnum.Yes);
                            }
                        }
						
                        
                    }

                    break;
                case CutTaskFeedBackEnum.No:
                    // No moves back only from index 1 or higher. At index 0 nothing changes and
                    // the machine keeps waiting for confirmation at the first entry.
                    if (m_CheckPikesIndex >= 1 && m_CheckPikesIndex < m_CheckPikesInfoList.Count)
                    {
                        // The previous entry is revisited at its position corrected by the offset
                        // already stored. The jog at the current entry, if it was not confirmed,
                        // is not recorded.
                        m_CheckPikesIndex--;
                        //生成代码
                        bool generated = true;
                        try
                        {
                            GCodeProduce.Load_CheckPikes(CurFileData_AftAngleCorrect.LocusList[m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex],
                                TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY,
                                m_CheckPikesInfoList[m_CheckPikesIndex].PikesX, m_CheckPikesInfoList[m_CheckPikesIndex].PikesY,
                                m_CheckPikesInfoList[m_CheckPikesIndex].OffsetX, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetY);
                        }
                        catch (System.Exception ex)
                        {
                            ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                            Global.curInfo = Info.Alarm_FileIOError;
                            FIleIOErrorIndex = 48;
                            generated = false;
                        }
                        string relativeRGFileName = (CurFileData == null ? "" : CurFileData.FileName) + "-CheckPikes";
                        bool isR = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, relativeRGFileName);
                        if (isR == false)
                        {
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                            StopMotionMove((int)MoveStopError.CutControl_1510);
                            //停止不成功，调用初始化后不允许切割
                            initDo();
                            if (Homestatus == HomeStatusEnum.Init)
                                m_curTask = SysRunStatus.Ready;
                            else
                                m_curTask = SysRunStatus.Space;
                            break;
                        }
                        // A load failure here uses alarm 48 and stop code CutControl_1510. On
                        // success the machine waits for the motion to finish, as when moving
                        // forward.
                        GcodeRun((int)GcodeRunFrom.CutControl_CheckPikes_Prev);

                        Global.curInfo = Info.CutTask_ChecksPikesPos_Confirm_WaitDone;
                        m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone;
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;

                    //结束切割 初始化DO
                    initDo();
                    break;
                default:
                    break;
            }
        }
      

        #endregion
        #endregion
        #endregion
    }
}
