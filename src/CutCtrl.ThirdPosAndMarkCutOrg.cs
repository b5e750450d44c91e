/*
 * Runs the cut-task state machine for CutCtrl at four points: after the third position is
 * confirmed (with and without the some-file sequence), after punching, and at the two mark-origin
 * confirmation waits. Each handler takes a CutTaskFeedBackEnum, sets m_curCutTask to the next step
 * and Global.curInfo for display, and then either returns to wait for motion or input or calls
 * CutTask again at once so the next step runs right away. Every motion step follows the same
 * chain: GCodeProduce writes a program, HardWareSet.LoadRGcode loads GCodeProduce.NcPath under a
 * title built from the file name, and GcodeRun starts it. If generation or loading fails, motion
 * stops, outputs are reset and the machine drops to Ready or Space depending on Homestatus.
 * checkHasPikes rebuilds m_CheckPikesInfoList from the angle-corrected file data, and the two
 * public properties report the current MoNi or check-point index only while the matching step is
 * active.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using log4net;
using System.Windows.Forms;



using System.Management;


namespace CutControl
{
    public partial class CutCtrl
    {
        // Some
        private void CutTask_SomeFile_ConfirmThirdPos_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            // Yes moves the some-file sequence forward, while No and EndCut abandon the cut.
            // CloseStartLamp after the switch runs on every path except the load-failure branches,
            // which return before reaching it.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:

                    // With AreaCheck on, an area-check program is built from the four coordinate
                    // pairs in Global.curCutFilm_* and run before anything else. The remaining
                    // some-file logic in the else branch is skipped for this call.
                    if (CutParaList.AreaCheck)
                    {
                        // Only the catch below clears this flag, so a thrown generation error
                        // counts as a failure even though no load was tried.
                        bool generated = true;
                        try
                        {
                            GCodeProduce.AreaCheck(Global.curCutFilm_LDownX, Global.curCutFilm_LDownY,
                           Global.curCutFilm_RDownX, Global.curCutFilm_RDownY,
                           Global.curCutFilm_LUpX, Global.curCutFilm_LUpY,
                           Global.curCutFilm_RUpX, Global.curCutFilm_RUpY);
                        }
                        catch (Exception ex)
                        {
                            // The exception text is kept in ErrorInfo and the display switches to
                            // the file IO alarm. The load that follows is then skipped because
                            // generated is false.
                            ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                            Global.curInfo = Info.Alarm_FileIOError;
                            FIleIOErrorIndex = 34;
                            generated = false;
                        }
                        // When CurFileData is null the title is only the suffix, for example
                        // "-AreaCheck".
                        string title = CurFileData == null ? "" : CurFileData.FileName;
                        title += "-AreaCheck";;
                        // The program file at GCodeProduce.NcPath is loaded only when generation
                        // above succeeded. Otherwise the run takes the load failure path.
                        bool isLoad = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, title);
                        if (isLoad)
                        {
                            // After the program starts, the state becomes T53 and this handler
                            // returns, so the next step waits for the area-check move to finish.
                            GcodeRun(49);
                            Global.curInfo = Info.CutTask_WaitAreaCheck;
                            m_curCutTask = CutTaskEnum.T53_SomeFile_AreaCheck_Move_WaitMDone;
                        }
                        else
                        {
                            // Every load failure follows this pattern: warn that loading failed,
                            // stop motion, and reset outputs with initDo.
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                            StopMotionMove(26);
                            initDo();
                            // The fallback task depends on homing. If Homestatus is Init the
                            // machine goes to Ready, otherwise to Space.
                            if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }


                            // Returning here skips CloseStartLamp at the end of the method.
                            return;
                        }
                    }
                    else
                    {
                        // issomeFileEnd advances someFile_curIndex to the next StartPos entry in
                        // JobList. A false result means another position is still left to visit.
                        if (!issomeFileEnd())
                        {
                            // The current film's RDownX is stored before the move so the next
                            // position can be measured from where this one ended.
                            someFile_LastMaxX = Global.curCutFilm_RDownX;

                            // ScaleCorrectionToNextOrgPos issues the move to the next origin, and
                            // the state T55 then waits for that move to finish.
                            ScaleCorrectionToNextOrgPos();
                            Global.curInfo = Info.CutTask_WaitMoveToThirdPos;
                            m_curCutTask = CutTaskEnum.T55_SomeFile_NextOrgPos_WaitMDone;
                        }
                        else
                        {
                            //最终要切割的原始坐标赋值
                            if (JobList.Count > 0)
                            {
                                // After the last position, the bed angle, scale and origin are
                                // taken from the first JobList entry. If JobList is empty, the
                                // values already in TaskList are kept.
                                TaskList.CutIndex_CurBedAngle = JobList[0].Cut_Angle;
                                TaskList.CutIndex_CurBedScale = JobList[0].Cut_Scale;
                                TaskList.CutIndex_CurBedOrgX = JobList[0].Cut_OrgX;
                                TaskList.CutIndex_CurBedOrgY = JobList[0].Cut_OrgY;
                            }

                            //角度矫正
                            angularCorrection(TaskList.CutIndex_CurBedAngle);
                            // This is read after angularCorrection, so oldData is the corrected
                            // file data. CalRect runs on it only when the angle is nonzero.
                            OneCutData oldData = CurFileData_AftAngleCorrect;
                            if (TaskList.CutIndex_CurBedAngle != 0)
                                CalRect(oldData);



                            //检测点脚本-只能之一，或者检测点有错误，或不启用检测点， 那么按老切法压切
                            checkHasPikes();
                            // The check-point route needs both a non-empty list and
                            // IsUseChecksPikesPos. checkHasPikes has just reset m_CheckPikesIndex
                            // to 0, so the first entry is used.
                            if (m_CheckPikesInfoList.Count > 0 && CutParaList.IsUseChecksPikesPos)
                            {
                                bool generated = true;
                                try
                                {
                                    // The program is built from the angle-corrected locus at the
                                    // entry's LocusIndex, the current bed origin, the point's X/Y
                                    // and the locus's shared offsets.
                                    GCodeProduce.Load_CheckPikes(CurFileData_AftAngleCorrect.LocusList[m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex], TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, m_CheckPikesInfoList[m_CheckPikesIndex].PikesX, m_CheckPikesInfoList[m_CheckPikesIndex].PikesY, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetX, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetY);

                                }
                                catch (Exception ex)
                                {
                                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                    Global.curInfo = Info.Alarm_FileIOError;
                                    FIleIOErrorIndex = 35;
                                    generated = false;
                                }
                                string title = CurFileData == null ? "" : CurFileData.FileName;
                                title += "-Load_CheckPikes";;
                                bool isLoad = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, title);
                                if (isLoad)
                                {
                                    // GcodeRun is reached only after a successful load, because
                                    // the failure branch returns first.
                                    GcodeRun(17);
                                }
                                else
                                {
                                    Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                    StopMotionMove(27);
                                    initDo();
                                    if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }
                                    return;
                                }
                                // The state T67 is set only on the success path and waits for the
                                // check-point move to finish.
                                Global.curInfo = Info.CutTask_ChecksPikesPos_Confirm_WaitDone;
                                m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone;
                            }
                            else
                            {
                                // When LockPlatenExit is enabled and the platen is under hand
                                // control, a platen-adjust program runs first and the state
                                // becomes T7.
                                if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Hand)
                                {
                                    bool generated = true;
                                    try
                                    {
                                        GCodeProduce.LoadAdjustPlaten();
                                    }
                                    catch (Exception ex)
                                    {
                                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                        Global.curInfo = Info.Alarm_FileIOError;
                                        FIleIOErrorIndex = 36;
                                        generated = false;
                                    }
                                    string title = CurFileData == null ? "" : CurFileData.FileName;
                                    title += "-LoadAdjustPlaten"; ;
                                    bool isLoad = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, title);
                                    if (isLoad)
                                    {
                                        GcodeRun(27);
                                    }
                                    else
                                    {
                                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                        StopMotionMove(34);
                                        initDo();
                                        if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }
                                        return;
                                    }

                                    // curInfo is reset to Space here because T7 has no dedicated
                                    // message in this branch.
                                    Global.curInfo = Info.Space;
                                    m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Move_WaitDone;
                                }
                                else
                                {
                                    // The mark-origin route is chosen in order. IsConCut or
                                    // CutSome leads to ConfirmLocusPos. Otherwise, a bed with any
                                    // MoNi locus leads to ConfirmIKnife. Otherwise, the plain
                                    // T8_MarkCutOrg_Load step runs.
                                    if (IsConCut || SimpleParaList.CutProcess == CutProcess.CutSome)
                                    {
                                        //T8.1――切割确认切割片位置
                                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
                                        // The new origin is seeded from the current bed origin,
                                        // the offsets and AdjustStart are cleared, and the index
                                        // is set to 0. This way confirmation starts at the first
                                        // item with no adjustment left over from an earlier run.
                                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
                                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
                                        MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
                                        MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
                                        MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;
                                        Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                                        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;
                                        // CutTask is called directly so the load step runs in this
                                        // same call instead of waiting for outside feedback.
                                        CutTask(CutTaskFeedBackEnum.No);
                                    }
                                    else if (isNeedMoNi())
                                    {
                                        //T8.2――切割确认切割片位置
                                        MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index = 0;
                                        // These are the same resets as the ConfirmLocusPos branch,
                                        // applied to the separate ConfirmIKnife fields.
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
                                        // The plain load step is entered with Yes, unlike the two
                                        // confirmation loads, which are entered with No.
                                        CutTask(CutTaskFeedBackEnum.Yes);
                                    }
                                }

                            }

                        }
                    }


                    break;
                // EndCut and No are handled the same way. The state goes to Ready regardless of
                // Homestatus, unlike the load-failure paths.
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    break;
            }

            CloseStartLamp();

        }

        /// <summary>
        /// Returns true as soon as any locus on the current bed has IsMoNiLocus set in CurFileData,
        /// which is the uncorrected copy. A bed with no loci yields false.
        /// </summary>
        private bool isNeedMoNi()
        {
            bool isNeed = false;
            for (int i = 0; i < Global.BedList[TaskList.CutIndex_Bed].LocusList.Count; i++)
            {
                // The bed stores indices into the file's locus list, not the loci themselves.
                int index = Global.BedList[TaskList.CutIndex_Bed].LocusList[i];
                if (CurFileData.LocusList[index].IsMoNiLocus)
                {
                    isNeed = true;
                    break;
                }
            }
            return isNeed;
        }

        /// <summary>
        /// Searches JobList forward from the entry after someFile_curIndex for the next StartPos
        /// entry. It skips HebingCut entries and stops at None. Example with relations [StartPos,
        /// HebingCut, StartPos, None] and curIndex 0: i=1 is skipped, i=2 sets curIndex to 2 and
        /// returns false. The next call stops at i=3 and returns true.
        /// </summary>
        private bool issomeFileEnd()
        {
            bool end = true;
            // The previous index is saved before the search so it stays available after
            // someFile_curIndex moves.
            someFile_preIndex = someFile_curIndex;

            //整理当前裁片在哪个索引
            for (int i = someFile_curIndex + 1; i < JobList.Count; i++)
            {
                // A None entry ends the search with end still true, as does running off the end of
                // JobList.
                if (JobList[i].CurRelation == ListRelation.None)
                {
                    break;//本文件已记录完
                }

                // Relations other than None, HebingCut and StartPos also just move on to the next
                // entry, because neither branch matches them.
                if (JobList[i].CurRelation == ListRelation.HebingCut)
                {
                    continue;//继续
                }
                else if (JobList[i].CurRelation == ListRelation.StartPos)
                {
                    // Only a StartPos entry moves someFile_curIndex and reports that positions
                    // remain.
                    someFile_curIndex = i;
                    end = false;
                    break;
                }
            }

            return end;
        }



        //未使用Some功能
        private void CutTask_ConfirmThirdPos_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            // This handler mirrors the some-file handler without the position loop, the JobList
            // origin step or the angular correction. It therefore relies on TaskList's bed origin
            // and CurFileData_AftAngleCorrect having been prepared earlier.
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:

                    // With AreaCheck on, the scan order comes from AreaCheckType: X_Y uses
                    // AreaCheck and Y_X uses AreaCheck_Y_X, with the same eight coordinates.
                    if (CutParaList.AreaCheck)
                    {
                        bool generated = true;
                        try
                        {
                            if(CutParaList.AreaCheckType==Enum_AreaCheckType.X_Y)
                                GCodeProduce.AreaCheck(Global.curCutFilm_LDownX, Global.curCutFilm_LDownY,
                            Global.curCutFilm_RDownX, Global.curCutFilm_RDownY,
                            Global.curCutFilm_LUpX, Global.curCutFilm_LUpY,
                            Global.curCutFilm_RUpX, Global.curCutFilm_RUpY);
                            else if (CutParaList.AreaCheckType == Enum_AreaCheckType.Y_X)
                                GCodeProduce.AreaCheck_Y_X(Global.curCutFilm_LDownX, Global.curCutFilm_LDownY,
                            Global.curCutFilm_RDownX, Global.curCutFilm_RDownY,
                            Global.curCutFilm_LUpX, Global.curCutFilm_LUpY,
                            Global.curCutFilm_RUpX, Global.curCutFilm_RUpY);
                        }
                        catch (Exception ex)
                        {
                            ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                            Global.curInfo = Info.Alarm_FileIOError;
                            FIleIOErrorIndex = 34;
                            generated = false;
                        }
                        string title = CurFileData == null ? "" : CurFileData.FileName;
                        title += "-AreaCheck";;
                        bool isLoad = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, title);
                        if (isLoad)
                        {
                            // The state becomes T6 here, where the some-file handler uses T53. The
                            // next step waits for the area-check move to finish.
                            GcodeRun(22);
                            Global.curInfo = Info.CutTask_WaitAreaCheck;
                            m_curCutTask = CutTaskEnum.T6_AreaCheck_Move_WaitMDone;
                        }
                        else
                        {
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                            StopMotionMove(33);
                            initDo();
                            if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }

                            return;
                        }
                    }
                    else
                    {
                        //检测点脚本-只能之一，或者检测点有错误，那么按老切法压切
                        checkHasPikes();
                        // The check-point list is built from CurFileData_AftAngleCorrect, which
                        // this method does not compute itself.
                        if (m_CheckPikesInfoList.Count > 0 && CutParaList.IsUseChecksPikesPos)
                        {
                            bool generated = true;
                            try
                            {
                                // The arguments are the same as in the some-file handler: the
                                // locus at the entry's LocusIndex, the bed origin, the point
                                // coordinates and the offsets.
                                GCodeProduce.Load_CheckPikes(CurFileData_AftAngleCorrect.LocusList[m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex], TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, m_CheckPikesInfoList[m_CheckPikesIndex].PikesX, m_CheckPikesInfoList[m_CheckPikesIndex].PikesY, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetX, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetY);

                            }
                            catch (Exception ex)
                            {
                                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                Global.curInfo = Info.Alarm_FileIOError;
                                FIleIOErrorIndex = 35;
                                generated = false;
                            }
                            string title = CurFileData == null ? "" : CurFileData.FileName;
                            title += "-Load_CheckPikes";;
                            bool isLoad = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, title);
                            if (isLoad)
                            {
                                GcodeRun(21);
                            }
                            else
                            {
                                Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                StopMotionMove(36);
                                initDo();
                                if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }
                                return;
                            }
                            Global.curInfo = Info.CutTask_ChecksPikesPos_Confirm_WaitDone;
                            m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone;
                        }
                        else
                        {
                            // The platen-lock condition is the same as in the some-file handler
                            // and leads to the same T7 state.
                            if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Hand)
                            {
                                bool generated = true;
                                try
                                {
                                    GCodeProduce.LoadAdjustPlaten();
                                }
                                catch (Exception ex)
                                {
                                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                    Global.curInfo = Info.Alarm_FileIOError;
                                    FIleIOErrorIndex = 36;
                                    generated = false;
                                }
                                string title = CurFileData == null ? "" : CurFileData.FileName;
                                title += "-LoadAdjustPlaten";
                                bool isLoad = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, title);
                                if (isLoad)
                                {
                                    GcodeRun(20);
                                }
                                else
                                {
                                    Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                    StopMotionMove(37);
                                    initDo();
                                    if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }
                                    return;
                                }

                                Global.curInfo = Info.Space;
                                m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Move_WaitDone;
                            }
                            else
                            {
                                // The three-way mark-origin choice and the field resets are
                                // identical to the some-file handler, so any change to one should
                                // be mirrored in the other.
                                if (IsConCut || SimpleParaList.CutProcess == CutProcess.CutSome)
                                {
                                    //T8.1――切割确认切割片位置
                                    MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
                                    MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
                                    MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
                                    MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
                                    MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
                                    MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;
                                    Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                                    m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;
                                    // The direct CutTask call runs the confirmation load step in
                                    // the same call.
                                    CutTask(CutTaskFeedBackEnum.No);
                                }
                                else if (isNeedMoNi())
                                {
                                    //T8.2――切割确认切割片位置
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
                                    // The plain load step is entered with Yes, as in the some-file
                                    // handler.
                                    CutTask(CutTaskFeedBackEnum.Yes);
                                }

                            }
                        }
                    }
                    break;
                // EndCut and No leave cutting for Ready and reset outputs, with no motion stop in
                // this handler.
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    break;
            }

            CloseStartLamp();

        }

        #region 小刀和摩擦刀

        /// <summary>
        /// Returns MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index only while cutting in the
        /// ConfirmIKnife load step, and -1 otherwise.
        /// </summary>
        public int MoNiKnifeID
        {
            get
            {
                if (m_curTask == SysRunStatus.Cutting && m_curCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load)
                {
                    return MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index;
                }
                else return -1;
            }
        }


        #endregion

        #region 检测点

        /// <summary>
        /// Returns the ID of the current check point only while cutting in one of the three T67
        /// states. Otherwise it returns -1.
        /// </summary>
        public int CurCheckPikesID
        {
            get
            {
                if (m_curTask == SysRunStatus.Cutting &&
                    (m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI ||
                   m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone ||
                   m_curCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI
                   )
                   )
                {
                    if (m_CheckPikesInfoList.Count > 0)
                    {
                        // The range check guards against an index that has moved past the list,
                        // returning -1 instead of throwing.
                        if (m_CheckPikesIndex >= 0 && m_CheckPikesIndex < m_CheckPikesInfoList.Count)
                            return m_CheckPikesInfoList[m_CheckPikesIndex].ID;
                        else return -1;
                    }
                    else return -1;

                }
                else return -1;
            }
        }

        /// <summary>
        /// Rebuilds the check-point list for the current bed according to
        /// SimpleParaList.CutProcess. Each entry pairs one point with its locus index and that
        /// locus's shared offsets. The method returns false on every path, so callers test
        /// m_CheckPikesInfoList.Count instead of the result.
        /// </summary>
        private bool checkHasPikes()
        {
            if (m_CheckPikesInfoList == null)
            {
                // The list is created lazily so the Count checks in the callers never see null
                // after this call.
                m_CheckPikesInfoList = new List<CheckPikesInfo>();
            }
            // The index is reset and the list is cleared on every call, so entries from a previous
            // bed or file never carry over.
            m_CheckPikesIndex = 0;
            m_CheckPikesInfoList.Clear();

            switch (SimpleParaList.CutProcess)
            {
                case CutProcess.CutAll:
                    // For CutAll, every locus index on the current bed contributes one entry per
                    // check point. An out-of-range bed index leaves the list empty.
                    if (TaskList.CutIndex_Bed < Global.BedList.Count)
                    {
                        for (int i = 0; i < Global.BedList[TaskList.CutIndex_Bed].LocusList.Count; i++)
                        {
                            int induex = Global.BedList[TaskList.CutIndex_Bed].LocusList[i];
                            // An out-of-range locus index stops the scan with false and leaves
                            // whatever entries were collected before it.
                            if (induex < CurFileData_AftAngleCorrect.LocusList.Count)
                            {
                                for (int j = 0; j < CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList.Count; j++)
                                {
                                    // A new object is created per point, and the field then refers
                                    // to the last one added.
                                    m_curCheckPikesInfo = new CheckPikesInfo();
                                    m_curCheckPikesInfo.LocusIndex = induex;
                                    m_curCheckPikesInfo.ID = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].ID;
                                    m_curCheckPikesInfo.PikesX = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].X;
                                    m_curCheckPikesInfo.PikesY = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].Y;
                                    // The offsets belong to the locus, so every point of the same
                                    // locus gets the same OffsetX and OffsetY.
                                    m_curCheckPikesInfo.OffsetX = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPos_OffX;
                                    m_curCheckPikesInfo.OffsetY = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPos_OffY;

                                    m_CheckPikesInfoList.Add(m_curCheckPikesInfo);

                                }
                            }
                            else { return false; }

                        }

                    }
                    else { return false; }
                    break;
                case CutProcess.CutSome:
                    // CutSome walks the bed the same way as CutAll but skips the loci before the
                    // start number.
                    if (TaskList.CutIndex_Bed < Global.BedList.Count)
                    {
                        for (int i = 0; i < Global.BedList[TaskList.CutIndex_Bed].LocusList.Count; i++)
                        {
                            int induex = Global.BedList[TaskList.CutIndex_Bed].LocusList[i];
                            if (induex < CurFileData_AftAngleCorrect.LocusList.Count)
                            {
                                // StartCutNum counts from 1, while induex counts from 0. For
                                // example, with StartCutNum 3, indices 0 and 1 are skipped and
                                // index 2 onward is kept.
                                if (induex < SimpleParaList.StartCutNum - 1) continue;//1---跳过前几个不切的，注意索引为 0---
                                for (int j = 0; j < CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList.Count; j++)
                                {
                                    m_curCheckPikesInfo = new CheckPikesInfo();
                                    m_curCheckPikesInfo.LocusIndex = induex;
                                    m_curCheckPikesInfo.ID = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].ID;
                                    m_curCheckPikesInfo.PikesX = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].X;
                                    m_curCheckPikesInfo.PikesY = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].Y;
                                    m_curCheckPikesInfo.OffsetX = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPos_OffX;
                                    m_curCheckPikesInfo.OffsetY = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPos_OffY;

                                    m_CheckPikesInfoList.Add(m_curCheckPikesInfo);

                                }
                            }
                            else { return false; }


                        }
                    }
                    else return false;
                    break;
                case CutProcess.CutOne:
                    // CutOne uses only the single locus numbered StartCutNum, which must be from 1
                    // to the locus count. Any other value leaves the list empty. For example,
                    // StartCutNum 1 gives induex 0.
                    if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= CurFileData_AftAngleCorrect.LocusList.Count)
                    {
                        int induex = SimpleParaList.StartCutNum - 1;//1---选中片数，注意索引为 0---

                        for (int j = 0; j < CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList.Count; j++)
                        {
                            m_curCheckPikesInfo = new CheckPikesInfo();
                            m_curCheckPikesInfo.LocusIndex = induex;
                            m_curCheckPikesInfo.ID = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].ID;
                            m_curCheckPikesInfo.PikesX = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].X;
                            m_curCheckPikesInfo.PikesY = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPosList[j].Y;
                            m_curCheckPikesInfo.OffsetX = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPos_OffX;
                            m_curCheckPikesInfo.OffsetY = CurFileData_AftAngleCorrect.LocusList[induex].ChecksPikesPos_OffY;

                            m_CheckPikesInfoList.Add(m_curCheckPikesInfo);
                        }
                    }
                    // CutProcess values not handled above also leave the list empty.
                    break;
            }

            return false;
        }
        #endregion


        /// <summary>
        /// Runs after a punch. It either moves to the next bed's origin, changes bed, or goes to
        /// the finish step. No pauses the cut and EndCut stops it.
        /// </summary>
        private void CutTask_Cutting_PunchAft(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {

                case CutTaskFeedBackEnum.Yes:

                    // Under hand platen control with LockPlatenExit enabled, the platen lock
                    // output is released, but only if that output is enabled.
                    if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Hand)
                    {
                        if (HardWareSet.DO_Head_LockPlaten.Enable)
                            HardWareSet.DO_Head_LockPlaten.Value = false;
                    }

                    // Both the original and the angle-corrected data are needed. Without them the
                    // cut ends with a NonLocusNeedCut warning.
                    if (CurFileData != null && CurFileData_AftAngleCorrect != null)
                    {
                        // In the SomePic cycle no further bed is visited, and CutTask is called
                        // directly to run the finish step.
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                        {
                            m_curCutTask = CutTaskEnum.T13_FinishOp_Load;
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                        else
                        {
                            // A next bed exists only when the index is below the last position.
                            // For example, with 3 beds, indices 0 and 1 continue and index 2
                            // finishes.
                            if (TaskList.CutIndex_Bed < Global.BedList.Count - 1)
                            {
                                bool isLoad;

                                // When CutIndex_PunchAft is false, a move to the next bed's origin
                                // is generated. Otherwise the bed-change sequence runs.
                                if (!TaskList.CutIndex_PunchAft)
                                {
                                    bool generated = true;
                                    try
                                    {
                                        //当前窗口，已到右边。要跳转到下个窗口，其左下角坐标。
                                        double startX = Global.BedList[TaskList.CutIndex_Bed + 1].MinXOfScreen;
                                        // The target starts as the next bed's screen minimum, and
                                        // the current bed's minimum serves as the rotation centre.
                                        double startY = Global.BedList[TaskList.CutIndex_Bed + 1].MinYOfScreen;

                                        double minXOfLocus = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                                        double minYOfLocus = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;

                                        // RotatePosOld changes startX and startY in place by the
                                        // current bed angle about the current bed's minimum before
                                        // they are passed on.
                                        RotatePosOld(TaskList.CutIndex_CurBedAngle, minXOfLocus, minYOfLocus, ref startX, ref startY);

                                        // The current Z command position is passed so the
                                        // generated move can use it.
                                        GCodeProduce.Load_PunchAft(minXOfLocus, minYOfLocus, startX, startY, ZCmdPos);
                                    }
                                    catch (Exception ex)
                                    {
                                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                        Global.curInfo = Info.Alarm_FileIOError;
                                        FIleIOErrorIndex = 37;
                                        generated = false;
                                    }
                                    string title = CurFileData == null ? "" : CurFileData.FileName;
                                    title += "-Load_PunchAft";
                                    isLoad = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, title);

                                    if (!isLoad)
                                    {
                                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                        StopMotionMove(38);
                                        initDo();
                                        if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }

                                        return;
                                    }
                                    // The program starts only after a successful load, because the
                                    // failure branch returns above.
                                    GcodeRun(23);

                                    // The current bed origin is saved as the last cut origin and
                                    // written out before the state moves on to T11.
                                    LastCutOrgX = TaskList.CutIndex_CurBedOrgX;
                                    LastCutOrgY = TaskList.CutIndex_CurBedOrgY;
                                    LastCutOrgXY_Write();

                                    m_curCutTask = CutTaskEnum.T11_MarkNextBedOrg_Move_WaitDone;
                                }
                                else
                                {
                                    //执行压菲林动作


                                    //裁片自吸切换
                                    if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.WheelCtrl)
                                    {
                                        // With wheel belt control and vacuum allowed during a bed
                                        // change, the pressure is set to the change-bed value and
                                        // the bed changes at once. The state then waits in T12 for
                                        // the input with additional watching enabled.
                                        if (FactoryParaList.IsCanVaccumWhenCBed)
                                        {
                                            VacuumPress = CutParaList.AirPressChangeBed;

                                            TaskList.Change_ToNextBed();
                                            Global.curInfo = Info.CutTask_ChangeBedBef;
                                            m_curCutTask = CutTaskEnum.T12_ChangeBed_Bef_WaitDI;
                                            ChangeWatch(TaskListWatchMode.TaskList_Additional_Watch);
                                        }
                                        else
                                        {

                                            //裁片感应

                                            if (isVaccumRunning() || IsVaccumCloseing)
                                            {
                                                // Vacuum must be stopped before the bed changes. If
                                                // it is running or closing, the change waits in the
                                                // VaccumStop state instead.
                                                Vaccum_Stop();
                                                Global.curInfo = Info.CutTask_ChangeBed_Bef_WaitVaccumStop;
                                                m_curCutTask = CutTaskEnum.T12_ChangeBed_Bef_WaitVaccumStop;

                                                if (IsLog) LogWhole.log.Debug("CutTask_Cutting_PunchAft()  - T12_ChangeBed_Bef_WaitVaccumStop");
                                            }
                                            else
                                            {
                                                // When vacuum is already off, the bed changes
                                                // immediately, just as in the branch where vacuum is
                                                // allowed.
                                                TaskList.Change_ToNextBed();
                                                Global.curInfo = Info.CutTask_ChangeBedBef;
                                                m_curCutTask = CutTaskEnum.T12_ChangeBed_Bef_WaitDI;
                                                ChangeWatch(TaskListWatchMode.TaskList_Additional_Watch);
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // Belt styles other than WheelCtrl go straight to the
                                        // finish step.
                                        m_curCutTask = CutTaskEnum.T13_FinishOp_Load;
                                        CutTask(CutTaskFeedBackEnum.Yes);
                                    }



                                }

                            }
                            else
                            {
                                m_curCutTask = CutTaskEnum.T13_FinishOp_Load;
                                CutTask(CutTaskFeedBackEnum.Yes);
                            }
                        }
                    }
                    else
                    {
                        // The log text tags which place raised this warning. The fallback task
                        // follows Homestatus, as in the load failures.
                        Global.curInfoWarn = InfoWarn.Msg_NonLocusNeedCut;
                        LogWhole.log.Debug("NonLocusNeedCut:2");
                        if (Homestatus == HomeStatusEnum.Init) { m_curTask = SysRunStatus.Ready; } else { m_curTask = SysRunStatus.Space; }
                    }
                    break;
                // Pausing stops the G-code buffer before stopping motion, and initDo_Pause is used
                // instead of initDo.
                case CutTaskFeedBackEnum.No://暂停
                    Global.curInfo = Info.CutTask_Puse;
                    m_curCutTask = CutTaskEnum.Pause;
                    HardWareSet.GMShandle.GcodeBufferStop();
                    StopMotionMove(39);
                    initDo_Pause();

                    break;
                // EndCut resets outputs before stopping motion and always leaves the machine in
                // Ready.
                case CutTaskFeedBackEnum.EndCut://结束
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    StopMotionMove(41);
                    break;
            }

        }

        /// <summary>
        /// Yes records the current commanded X/Y as the position before adjustment and marks the
        /// adjustment as started. It then returns to the ConfirmIKnife load step, which runs on a
        /// later CutTask call because this method does not call CutTask itself.
        /// </summary>
        private void CutTask_MarkCutOrg_ConfirmIKnife_WaitDone(CutTaskFeedBackEnum feedBack)//检查
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes://继续无须暂停调整
                    MarkCutOrg_ConfirmIKnife_AdjustBef_X = HardWare.XCmdPos;
                    MarkCutOrg_ConfirmIKnife_AdjustBef_Y = HardWare.YCmdPos;

                    MarkCutOrg_ConfirmIKnife_AdjustStart = true;

                    Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                    m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load;

                    break;
                case CutTaskFeedBackEnum.EndCut:
                // No and EndCut end the cut, reset outputs and stop motion.
                case CutTaskFeedBackEnum.No://结束，调整模式
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;

                    initDo();

                    StopMotionMove(42);
                    break;


            }
        }


        /// <summary>
        /// This is the ConfirmLocusPos counterpart of the handler above. Yes stores the commanded
        /// X/Y, sets AdjustStart and re-enters the load state without calling CutTask.
        /// </summary>
        private void CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone(CutTaskFeedBackEnum feedBack)//检查
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes://继续无须暂停调整
                    MarkCutOrg_ConfirmLocusPos_AdjustBef_X = HardWare.XCmdPos;
                    MarkCutOrg_ConfirmLocusPos_AdjustBef_Y = HardWare.YCmdPos;

                    MarkCutOrg_ConfirmLocusPos_AdjustStart = true;

                    Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
                    m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;

                    break;
                case CutTaskFeedBackEnum.EndCut:
                // No and EndCut end the cut exactly as in the ConfirmIKnife handler.
                case CutTaskFeedBackEnum.No://结束，调整模式
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();

                    StopMotionMove(43);
                    break;


            }
        }

    }


}
