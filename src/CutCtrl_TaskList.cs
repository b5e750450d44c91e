/*
 * Handles individual steps of a cutting state machine. Each step takes a Yes, No or EndCut
 * feedback, acts on the machine, and leaves m_curCutTask and sometimes m_curTask pointing at the
 * step that the next feedback should reach. The two mark-origin confirmation steps fold the
 * operator's manual jog into an offset on the bed origin and check it against the cutting limits.
 * They then either commit the new origin and re-enter the T8_MarkCutOrg_Load step, or send the
 * head on to the next point to confirm. The punch-before step fills the history report, starts
 * G-code buffering for the current locus, and generates, loads and runs a pre-punch program. The
 * finishing steps run a finish move and then return the machine to Ready or Space, sharing
 * TaskList indices, CurFileData, the GMShandle buffer and Global.curInfo along the way.
 */
using log4net;
using System;
using System.Timers;
using System.Windows.Forms;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region 打标/排版切割
        #region 00/01/★ 迭代……
        /// <summary>
        /// Confirmation step for the knife-based mark origin. Yes commits a jog-adjusted bed origin
        /// and restarts the mark-origin load. No keeps the origin and moves the head to the next
        /// confirmation point. EndCut aborts the task.
        /// </summary>
        private void CutTask_MarkCutOrg_ConfirmIKnife_Load(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                #region 00 方向
                // While an adjustment is in progress, the distance the commanded X/Y moved since
                // AdjustBef is added to the running offset, and the candidate origin becomes the
                // bed origin plus that offset. Example: offset 0, AdjustBef_X 100, XCmdPos 103
                // gives offset 3, and a bed origin X of 500 gives a candidate of 503. When no
                // adjustment is in progress, the candidate values last stored in the fields are
                // used as they stand.
                if (MarkCutOrg_ConfirmIKnife_AdjustStart)
                {
                    MarkCutOrg_ConfirmIKnife_Offset_X = MarkCutOrg_ConfirmIKnife_Offset_X + (HardWare.XCmdPos - MarkCutOrg_ConfirmIKnife_AdjustBef_X);
                    MarkCutOrg_ConfirmIKnife_Offset_Y = MarkCutOrg_ConfirmIKnife_Offset_Y + (HardWare.YCmdPos - MarkCutOrg_ConfirmIKnife_AdjustBef_Y);
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX + MarkCutOrg_ConfirmIKnife_Offset_X;
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY + MarkCutOrg_ConfirmIKnife_Offset_Y;
                }
                // The limit check runs only when the candidate differs from the current bed
                // origin, so an unchanged origin is accepted without calling IsCutOfflimits_Only.
                if (MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX != TaskList.CutIndex_CurBedOrgX ||
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY != TaskList.CutIndex_CurBedOrgY)
                {
                    var curCutOrgX = MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX;
                    var curCutOrgY = MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY;
                    // The check uses the bed's rotation angle together with the candidate origin
                    // and reports which side, if any, would be exceeded.
                    var rADirm = IsCutOfflimits_Only(TaskList.CutIndex_CurBedAngle, curCutOrgX, curCutOrgY);
                    if (rADirm != ExceedRange.None)
                    {
                        switch (rADirm)
                        {
                            case ExceedRange.XP:
                                Global.curInfo = Info.Msg_AreaCheck_XP;
                                break;
                            case ExceedRange.YP:
                                Global.curInfo = Info.Msg_AreaCheck_YP;
                                break;
                            case ExceedRange.XN:
                                Global.curInfo = Info.Msg_AreaCheck_XN;
                                break;
                            case ExceedRange.YN:
                                Global.curInfo = Info.Msg_AreaCheck_YN;
                                break;
                        }
                        // This break leaves the outer switch, not only the message switch. The
                        // out-of-range message stays shown, the bed origin is not overwritten and
                        // m_curCutTask is unchanged, so the operator can jog again and resend
                        // feedback.
                        break;
                    }
                }
                // The candidate is written into TaskList only after the limit check passes. The
                // reload that follows then lays out the cut from the new origin.
                TaskList.CutIndex_CurBedOrgX = MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX;
                TaskList.CutIndex_CurBedOrgY = MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY;
                Global.curInfo = Info.Space;
                // Switching the step before calling CutTask makes the Yes feedback run the
                // mark-origin load step immediately, inside this call.
                m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
                CutTask(CutTaskFeedBackEnum.Yes);
                #endregion
                break;
                // The No branch repeats the same offset fold and limit check, but it never writes
                // the candidate into TaskList's bed origin. The adjustment is carried only in the
                // offset and candidate fields.
                case CutTaskFeedBackEnum.No:
                #region 01 该位置
                if (MarkCutOrg_ConfirmIKnife_AdjustStart)
                {
                    MarkCutOrg_ConfirmIKnife_Offset_X = MarkCutOrg_ConfirmIKnife_Offset_X + (HardWare.XCmdPos - MarkCutOrg_ConfirmIKnife_AdjustBef_X);
                    MarkCutOrg_ConfirmIKnife_Offset_Y = MarkCutOrg_ConfirmIKnife_Offset_Y + (HardWare.YCmdPos - MarkCutOrg_ConfirmIKnife_AdjustBef_Y);
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX + MarkCutOrg_ConfirmIKnife_Offset_X;
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY + MarkCutOrg_ConfirmIKnife_Offset_Y;
                }
                if (MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX != TaskList.CutIndex_CurBedOrgX ||
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY != TaskList.CutIndex_CurBedOrgY)
                {
                    var curCutOrgX = MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX;
                    var curCutOrgY = MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY;
                    var rADirm = IsCutOfflimits_Only(TaskList.CutIndex_CurBedAngle, curCutOrgX, curCutOrgY);
                    if (rADirm != ExceedRange.None)
                    {
                        switch (rADirm)
                        {
                            case ExceedRange.XP:
                                Global.curInfo = Info.Msg_AreaCheck_XP;
                                break;
                            case ExceedRange.YP:
                                Global.curInfo = Info.Msg_AreaCheck_YP;
                                break;
                            case ExceedRange.XN:
                                Global.curInfo = Info.Msg_AreaCheck_XN;
                                break;
                            case ExceedRange.YN:
                                Global.curInfo = Info.Msg_AreaCheck_YN;
                                break;
                        }
                        // On an out-of-range candidate, the head is not moved to the next point
                        // and the state stays as it was.
                        break;
                    }
                }
                // With no file data loaded, nothing further happens and m_curCutTask is left on
                // this step.
                if (CurFileData != null)
                {
                    OneCutData filedata = CurFileData;
                    int locusindex = 0;
                    // Moves the head to the point selected by the current MoveToNextPos index in
                    // the loaded file. The index is then advanced by one, so the next No visits
                    // the following point.
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_Locus(filedata);
                    MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index++;
                    Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone;
                    // The wait-done step takes over until the move completes.
                    m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_WaitDone;
                }
                #endregion
                break;
            case CutTaskFeedBackEnum.EndCut:
                #region 99
                // Abort path: the system goes back to Ready with no cut step, outputs are reset
                // through initDo, and motion is stopped.
                m_curTask = SysRunStatus.Ready;
                m_curCutTask = CutTaskEnum.None;
                initDo();
                StopMotionMove(44);
                #endregion
                break;
            }
        }
        #endregion
        #region 00/01/★ 迭代……
        /// <summary>
        /// Confirmation step for the locus-position mark origin. It follows the same Yes/EndCut
        /// handling as the knife variant, using its own offset, adjustment and candidate fields. On
        /// No it chooses between stepping along a locus, stepping along a residual cloth line, or
        /// reloading.
        /// </summary>
        private void CutTask_MarkCutOrg_ConfirmLocusPos_Load(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    #region 00 方向
                    // The jog delta since AdjustBef is accumulated into this step's own offset,
                    // and the candidate origin is rebuilt from the current bed origin.
                    if (MarkCutOrg_ConfirmLocusPos_AdjustStart)
                    {
                        MarkCutOrg_ConfirmLocusPos_Offset_X = MarkCutOrg_ConfirmLocusPos_Offset_X + (HardWare.XCmdPos - MarkCutOrg_ConfirmLocusPos_AdjustBef_X);
                        MarkCutOrg_ConfirmLocusPos_Offset_Y = MarkCutOrg_ConfirmLocusPos_Offset_Y + (HardWare.YCmdPos - MarkCutOrg_ConfirmLocusPos_AdjustBef_Y);
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX + MarkCutOrg_ConfirmLocusPos_Offset_X;
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY + MarkCutOrg_ConfirmLocusPos_Offset_Y;
                    }
                    if (MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX != TaskList.CutIndex_CurBedOrgX ||
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY != TaskList.CutIndex_CurBedOrgY)
                    {
                        var curCutOrgX = MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX;
                        var curCutOrgY = MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY;
                        var rADirm = IsCutOfflimits_Only(TaskList.CutIndex_CurBedAngle, curCutOrgX, curCutOrgY);
                        if (rADirm != ExceedRange.None)
                        {
                            switch (rADirm)
                            {
                                case ExceedRange.XP:
                                    Global.curInfo = Info.Msg_AreaCheck_XP;
                                    break;
                                case ExceedRange.YP:
                                    Global.curInfo = Info.Msg_AreaCheck_YP;
                                    break;
                                case ExceedRange.XN:
                                    Global.curInfo = Info.Msg_AreaCheck_XN;
                                    break;
                                case ExceedRange.YN:
                                    Global.curInfo = Info.Msg_AreaCheck_YN;
                                    break;
                            }
                            // Leaves the outer switch with the limit message shown and both the
                            // origin and the step unchanged.
                            break;
                        }
                    }

                    // Commit the checked origin, then restart the mark-origin load through
                    // CutTask.
                    TaskList.CutIndex_CurBedOrgX = MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX;
                    TaskList.CutIndex_CurBedOrgY = MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY;
                    Global.curInfo = Info.Space;
                    m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
                    CutTask(CutTaskFeedBackEnum.Yes);
                    #endregion
                    break;
                // Same fold and limit check as Yes; the bed origin in TaskList is not changed
                // here.
                case CutTaskFeedBackEnum.No:
                    #region 01 该位置
                    if (MarkCutOrg_ConfirmLocusPos_AdjustStart)
                    {
                        MarkCutOrg_ConfirmLocusPos_Offset_X = MarkCutOrg_ConfirmLocusPos_Offset_X + (HardWare.XCmdPos - MarkCutOrg_ConfirmLocusPos_AdjustBef_X);
                        MarkCutOrg_ConfirmLocusPos_Offset_Y = MarkCutOrg_ConfirmLocusPos_Offset_Y + (HardWare.YCmdPos - MarkCutOrg_ConfirmLocusPos_AdjustBef_Y);
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX + MarkCutOrg_ConfirmLocusPos_Offset_X;
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY + MarkCutOrg_ConfirmLocusPos_Offset_Y;
                    }
                    if (MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX != TaskList.CutIndex_CurBedOrgX ||
                        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY != TaskList.CutIndex_CurBedOrgY)
                    {
                        var curCutOrgX = MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX;
                        var curCutOrgY = MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY;
                        var rADirm = IsCutOfflimits_Only(TaskList.CutIndex_CurBedAngle, curCutOrgX, curCutOrgY);
                        if (rADirm != ExceedRange.None)
                        {
                            switch (rADirm)
                            {
                                case ExceedRange.XP:
                                    Global.curInfo = Info.Msg_AreaCheck_XP;
                                    break;
                                case ExceedRange.YP:
                                    Global.curInfo = Info.Msg_AreaCheck_YP;
                                    break;
                                case ExceedRange.XN:
                                    Global.curInfo = Info.Msg_AreaCheck_XN;
                                    break;
                                case ExceedRange.YN:
                                    Global.curInfo = Info.Msg_AreaCheck_YN;
                                    break;
                            }
                            break;
                        }
                    }
                    // Without loaded file data, nothing happens and the step is kept.
                    if (CurFileData != null)
                    {
                        OneCutData filedata = CurFileData;
                        int locusindex = 0;
                        // When the current locus belongs to the current bed, the head is stepped
                        // along that locus. calNextPos picks the next index, skipping ahead over
                        // short segments, or wraps to 0.
                        if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus))
                        {
                            MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Locus(filedata, TaskList.CutIndex_Locus);
                            // The index passed in is the one just visited. The returned value is
                            // where the next No will move to.
                            MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = calNextPos(filedata, TaskList.CutIndex_Locus, MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index);
                            Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone;
                            m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_WaitDone;
                        }
                        else if (Global.BedList[TaskList.CutIndex_Bed].ResidualClothLineList.Contains(TaskList.CutIndex_RLine))
                        {
                            // When no locus of this bed is current but a residual cloth line is,
                            // the head steps along that line one position at a time.
                            MarkCutOrg_ConfirmLocusPos_MoveToNextPos_RLine(filedata, TaskList.CutIndex_RLine);
                            MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index++;
                            Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone;
                            m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_WaitDone;
                        }
                        else
                        {
                            // When the bed holds neither the current locus nor the current
                            // residual line, there is nothing to step along. The mark-origin load
                            // is restarted immediately with Yes.
                            Global.curInfo = Info.Space;
                            m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                    }
                    #endregion
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    #region 99
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    // Abort path, the same as in the knife variant apart from the StopMotionMove
                    // argument.
                    StopMotionMove(56);
                    #endregion
                    break;
            }
        }
        /// <summary>
        /// Starting just after curPosIndex, walks the locus's positions as one flat sequence across
        /// all nested PosLists, adding each LineDis. It returns the first index at which the
        /// running sum exceeds 10. If the end is reached first, or curPosIndex + 1 is past the last
        /// position, it returns 0. Example: curPosIndex 2 with LineDis 4, 4, 4 at flat indices 3,
        /// 4, 5 gives sums 4, 8, 12, so the result is 5.
        /// </summary>
        private int calNextPos(OneCutData filedata, int locusindex, int curPosIndex)
        {
            // The search starts at the position after the one already visited.
            int rIndex = curPosIndex + 1;
            int idex = 0;
            double dis = 0;
            bool isNeedBlankCut = false;
            //1
            for (int i = 0; i < filedata.LocusList[locusindex].PosList.Count; i++)
            {
                for (int j = 0; j < filedata.LocusList[locusindex].PosList[i].PosList.Count; j++)
                {
                    // idex is the flat index of the first element of sub-list i. j + idex is
                    // therefore the flat index of the current element, and only the element at
                    // rIndex is counted.
                    if (rIndex == j + idex)
                    {
                        dis += filedata.LocusList[locusindex].PosList[i].PosList[j].LineDis;
                        // Once the sum passes 10, the flag is set and both loops stop, leaving
                        // rIndex on the position that crossed the threshold.
                        if (dis > 10)
                        {
                            isNeedBlankCut = true;
                            break;
                        }
                        // Advancing rIndex makes the next j (or the first j of the next sub-list)
                        // the one counted next.
                        rIndex++;
                    }
                }
                // The outer loop must stop here as well, otherwise idex would grow and the
                // returned rIndex would be wrong.
                if (isNeedBlankCut) break;
                // Shifts the flat offset past sub-list i, so j restarts at 0 in the next sub-list
                // while flat indices keep counting up.
                idex += filedata.LocusList[locusindex].PosList[i].PosList.Count;
            }
            //2
            if (isNeedBlankCut) return rIndex;
            else return 0;
        }
        #endregion
        #region 00/★ 单次
        /// <summary>
        /// 标记切割点的方式走cut
        /// </summary>
        /// <param name="feedBack"></param>
        private void CutTask_Cutting_PunchBef(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    #region
                    // Clears the rotated flag on every locus of the angle-corrected data, so
                    // calFile_CalAngle applies the current bed angle afresh. Without the reset,
                    // loci already marked rotated could keep an earlier rotation.
                    for (int i = 0; i < CurFileData_AftAngleCorrect.LocusList.Count; i++) CurFileData_AftAngleCorrect.LocusList[i].IsRotated = false;
                    calFile_CalAngle(TaskList.CutIndex_CurBedAngle);

                    // Changes the task-list watch mode to the cutting mode before the cut starts.
                    ChangeWatch(TaskListWatchMode.TaskList_Cut_Watch);

                    // The history record is filled only when a job is queued, from the first job
                    // and the loaded file. Distances are divided by 1000 and rounded to 4
                    // decimals, so 12345.67 is stored as 12.3457.
                    if (JobList.Count > 0)
                    {
                        CurHistoryInfo.FileName = JobList[0].FileName;
                        CurHistoryInfo.FilePath = JobList[0].FilePath;
                        CurHistoryInfo.ParaName = JobList[0].ParaName;
                        CurHistoryInfo.ParaPath = JobList[0].ParaPath;

                        CurHistoryInfo.Report.Dis_Locus = Math.Round(CurFileData.DisOfLocus / 1000.0, 4);
                        CurHistoryInfo.Report.Dis_Paint = 0;
                        CurHistoryInfo.Report.Dis_PTP = Math.Round(CurFileData.Dis_PTP / 1000.0, 4);
                        CurHistoryInfo.Report.Dis_X = Math.Round(CurFileData.B_Rect.Width_X / 1000.0, 4);

                        CurHistoryInfo.Report.Num_ICut = CurFileData.NumOfICut;
                        CurHistoryInfo.Report.Num_Punch = CurFileData.NumOfPunch;
                        CurHistoryInfo.Report.Num_Locus = CurFileData.LocusList.Count;

                        // Year 1, month 1, day 1 is the default DateTime, so the start time is
                        // stamped only once per record. Later passes through this step keep the
                        // first start time.
                        if (CurHistoryInfo.Report.DateTime_Start.Year == 1 &&
                            CurHistoryInfo.Report.DateTime_Start.Month == 1 &&
                            CurHistoryInfo.Report.DateTime_Start.Day == 1) CurHistoryInfo.Report.DateTime_Start = DateTime.Now;
                    }

                    if (CurFileData != null)
                    {
                        // When punching before cutting is already done for this index, or the
                        // machine does not need it, this step jumps straight to loading the cloth
                        // cut. No pre-punch G-code is produced in that case.
                        if (TaskList.CutIndex_PunchBef || !MachineParaList.IsNeedPunchBefCut)
                        {
                            LogWhole.log.Debug("BZBC_直接cut");

                            m_curCutTask = CutTaskEnum.T9_CutCloth_Load;
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                        else
                        {
                            OneCutData filedata = CurFileData_AftAngleCorrect;
                            string GcodeName;
                            bool IsLoadOK;
                            int times = 0;
                            // The loop repeats only when a non-locus entry is skipped. Every other
                            // path breaks out, either after starting a buffer or when there is
                            // nothing to buffer.
                            while (true)
                            {
                                times++;
                                int index = 0;
                                // Stops when the current locus is not on this bed or has reached
                                // EndCutNum. The code then goes on to produce and load the
                                // pre-punch program.
                                if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus) && TaskList.CutIndex_Locus < SimpleParaList.EndCutNum)
                                {
                                    // Non-locus entries are skipped by advancing TaskList to the
                                    // next locus and re-testing.
                                    if (CurFileData.LocusList[TaskList.CutIndex_Locus].IsNonLocus)
                                    {
                                        TaskList.Change_ToNextLocus();
                                        continue;
                                    }
                                    // index is the locus's position within the bed's own locus
                                    // list, which is the numbering that buffer entries use in
                                    // LocusIndex.
                                    index = Global.BedList[TaskList.CutIndex_Bed].LocusList.IndexOf(TaskList.CutIndex_Locus);
                                }
                                else
                                {
                                    break;
                                }

                                bool isOld = false;
                                #region 删除上一层数据
                                try
                                {
                                    // Drops this bed's buffered entries for earlier positions. It
                                    // stops when an entry for the current position is found, and
                                    // then marks it as already buffered.
                                    for (int i1 = 0; i1 < HardWareSet.GMShandle.GcodeBufferList.Count; i1++)
                                    {
                                        if (HardWareSet.GMShandle.GcodeBufferList[i1].BedIndex == TaskList.CutIndex_Bed)
                                        {
                                            if (HardWareSet.GMShandle.GcodeBufferList[i1].LocusIndex < index)
                                            {
                                                if (IsLog) LogWhole.log.Debug("----------DelL:" + HardWareSet.GMShandle.GcodeBufferList[i1].LocusIndex.ToString() + "   curindex:" + index.ToString());
                                                HardWareSet.GMShandle.GcodeBufferList.RemoveAt(i1);
                                                // RemoveAt shifts later entries down by one.
                                                // Decrementing i1 makes the loop look at the entry
                                                // that moved into this slot instead of skipping it.
                                                i1--;
                                                continue;
                                            }
                                            else if (HardWareSet.GMShandle.GcodeBufferList[i1].LocusIndex == index)
                                            {
                                                if (IsLog) LogWhole.log.Debug("-----------HasL:" + index.ToString());
                                                isOld = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                    Global.curInfo = Info.Alarm_FileIOError;
                                    FIleIOErrorIndex = 40;
                                    // A failure while walking the buffer raises the file IO alarm
                                    // with index 40 and ends the loop. The pre-punch load below
                                    // still runs.
                                    break;
                                }
                                #endregion
                                // A buffer for this position already exists, so buffering is not
                                // started again.
                                if (isOld) break;
                                if (!isOld)
                                {
                                    #region 相同的局部，不导入新的
                                    // When the buffer is still loading this same position, a
                                    // second load is not started.
                                    if (HardWareSet.GMShandle.GcodeBufferList_IsLoading && HardWareSet.GMShandle.GcodeBufferList_IsLoadingIndex == index)
                                    {
                                        if (IsLog) LogWhole.log.Debug("----------LoadLocusing:" + index.ToString());
                                        break;
                                    }
                                    #endregion
                                }
                                try
                                {
                                    if (!isOld)
                                    {
                                        if (IsLog) LogWhole.log.Debug("----------GcodeBufferStart:" + TaskList.CutIndex_Locus.ToString());
                                        #region 13.1 BZBC
                                        if (Global.BZBC_IsEnable)
                                        {
                                            // With BZBC enabled, the set of cuttable loci is
                                            // computed from the file. An empty set raises the file
                                            // IO alarm with index 400 and leaves the loop without
                                            // buffering. Otherwise the current locus is replaced
                                            // by the first cuttable one.
                                            BZBCCtrl.CanCut_LocusList(CurFileData);
                                            if (BZBCCtrl.WillCutLocus.Count == 0)
                                            {
                                                Global.curInfo = Info.Alarm_FileIOError;
                                                FIleIOErrorIndex = 400;
                                                break;
                                            }

                                            LogWhole.log.Debug("BZBC_Again Locus:" + TaskList.CutIndex_Locus.ToString());
                                            TaskList.CutIndex_Locus = BZBCCtrl.WillCutLocus[0];
                                        }
                                        #endregion
                                        // Marks the first-load flag before buffering starts for
                                        // the chosen locus.
                                        TaskList.IsFirstLoadLocus = true;
                                        // Starts buffering G-code for the chosen locus from the
                                        // angle-corrected data, passing the machine's repeat-line
                                        // removal setting.
                                        HardWareSet.GMShandle.GcodeBufferStart(TaskList.CutIndex_Locus, filedata, MachineParaList.IsUseRemRepetLine);
                                        // The current knife width is copied into the G-code
                                        // generator for real-time generation, and the loop ends
                                        // after this single start.
                                        GCodeProduce.KnifeWidthNow_GRealTime = CutParaList.KnifeWidthNow;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                    Global.curInfo = Info.Alarm_FileIOError;
                                    FIleIOErrorIndex = 40;
                                    break;
                                }
                            } //--while (true)

                            #region Load     Gcode 
                            try
                            {
                                // Generates the pre-punch program from the current Z command
                                // position. A failure is reported as file IO alarm 38, but the
                                // code still goes on to load whatever is at NcPath.
                                GCodeProduce.Load_PunchBef(ZCmdPos);
                            }
                            catch (Exception ex)
                            {
                                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                Global.curInfo = Info.Alarm_FileIOError;
                                FIleIOErrorIndex = 38;
                            }
                            #endregion
                            #region  33 CutTask_Load_Gcode_Cut
                            // The load name is the file name with a fixed suffix, or the suffix
                            // alone when no file is loaded.
                            GcodeName = CurFileData == null ? "" : CurFileData.FileName;
                            GcodeName += "-Load_PunchBef";
                            // On a failed load the machine is stopped and reset, and the task
                            // returns to Ready when Homestatus is Init, otherwise to Space. The
                            // break leaves the outer switch, so the last-origin save below is
                            // skipped.
                            IsLoadOK = HardWareSet.LoadRGcode(GCodeProduce.NcPath, GcodeName);
                            if (!IsLoadOK)
                            {
                                Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                StopMotionMove(102);
                                initDo();
                                if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
                                else m_curTask = SysRunStatus.Space;
                                break;
                            }
                            // Runs the loaded program and waits for the move to finish in the
                            // T8_MarkCutOrg_Move_WaitDone step.
                            GcodeRun(26);
                            m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Move_WaitDone;
                            #endregion
                        }
                    }
                    else
                    {
                        // With no file data there is nothing to cut: a warning is shown, motion
                        // stops and the task returns to Ready or Space by home status.
                        Global.curInfoWarn = InfoWarn.Msg_NonLocusNeedCut;
                        LogWhole.log.Debug("NonLocusNeedCut:3");
                        StopMotionMove(ULOSEDIS);
                        initDo();
                        if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
                        else m_curTask = SysRunStatus.Space;
                    }

                    // The bed origin in use is remembered and written out both after a successful
                    // start and after the no-data path.
                    LastCutOrgX = TaskList.CutIndex_CurBedOrgX;
                    LastCutOrgY = TaskList.CutIndex_CurBedOrgY;
                    LastCutOrgXY_Write();
                    #endregion
                    break;
                case CutTaskFeedBackEnum.No:
                    #region 01 暂停
                    Global.curInfo = Info.CutTask_Puse;
                    m_curCutTask = CutTaskEnum.Pause;

                    // Pausing stops G-code buffering before motion is stopped, then resets outputs
                    // for the pause state.
                    HardWareSet.GMShandle.GcodeBufferStop();
                    StopMotionMove(78);
                    initDo_Pause();
                    #endregion
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    #region 99
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    StopMotionMove(67);
                    #endregion
                    break;
            }
        }
        #endregion
        #region 000 真空吸 整理TaskWatch
        /// <summary>
        /// Step that waits for the vacuum after a level change. Yes, No and any other feedback are
        /// ignored here and leave the step unchanged; only EndCut aborts.
        /// </summary>
        private void CutTask_WaitVacuumMoveNomal_AfterChangeLevel(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    break;
                case CutTaskFeedBackEnum.No:
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    #region 99
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    StopMotionMove(93);
                    #endregion
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 502  CutTask_Cutting_OneCloth_Finish_WaitDone
        /// <summary>
        /// Final step after the finish move. The feedback value is ignored: outputs are reset, no
        /// cut step remains, and the task becomes Ready when Homestatus is Init, otherwise Space.
        /// </summary>
        private void CutTask_Cutting_OneCloth_Finish_WaitDone(CutTaskFeedBackEnum feedBack)
        {
            initDo();
            m_curCutTask = CutTaskEnum.None;
            if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
            else m_curTask = SysRunStatus.Space;
        }
        #endregion
        #region 500
        /// <summary>
        /// Runs once a cloth has been cut. Yes produces, loads and runs the finishing move, then
        /// hands over to the final step. No pauses and EndCut aborts.
        /// </summary>
        private void CutTask_Cutting_OneCloth_WaitDone(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    #region 00 下一次，磨刀
                    string GcodeName;
                    bool IsLoadOK;
                    try
                    {
                        // With BZBC enabled, the finish X is the larger of the machine's maximum
                        // cut X minus DCmdPos and the bed origin X plus HardWare.DCmdPos plus the
                        // bed's screen width (MaxXOfScreen minus MinXOfScreen), with Y 0. Example:
                        // max 2000, DCmdPos 100, origin 500, screen 200 to 1600 gives max(1900,
                        // 2000) = 2000. Otherwise the move goes to the lower-right corner of the
                        // current film.
                        if (Global.BZBC_IsEnable) GCodeProduce.Load_CutFinish(Math.Max(MachineParaList.ThisMacCanCutPosMax_X - DCmdPos, TaskList.CutIndex_CurBedOrgX + HardWare.DCmdPos + Global.BedList[TaskList.CutIndex_Bed].MaxXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen), 0);
                        else GCodeProduce.Load_CutFinish(Global.curCutFilm_RDownX, Global.curCutFilm_RDownY);
                    }
                    catch (Exception ex)
                    {
                        // A generation failure is reported as file IO alarm 39, and loading is
                        // still attempted below.
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 39;
                    }
                    #region Gcode 申请加载
                    GcodeName = CurFileData == null ? "" : CurFileData.FileName;
                    GcodeName += "-Load_CutFinish";
                    // On a failed load the machine stops, resets and returns to Ready or Space by
                    // home status, without entering the finish step.
                    IsLoadOK = HardWareSet.LoadRGcode(GCodeProduce.NcPath, GcodeName);
                    if (!IsLoadOK)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        StopMotionMove(97);
                        initDo();
                        if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
                        else m_curTask = SysRunStatus.Space;
                        break;
                    }
                    #endregion
                    // After the run starts, the next feedback reaches the final step, which resets
                    // the task regardless of its value.
                    GcodeRun(24);
                    m_curCutTask = CutTaskEnum.Cutting_OneCloth_Finish_WaitDone;
                    #endregion
                    break;
                case CutTaskFeedBackEnum.No:
                    #region 01 暂停
                    Global.curInfo = Info.CutTask_Puse;
                    m_curCutTask = CutTaskEnum.Pause;

                    // Pausing here stops G-code buffering and motion in the same way as the
                    // punch-before step's pause.
                    HardWareSet.GMShandle.GcodeBufferStop();
                    StopMotionMove(68);
                    initDo_Pause();
                    #endregion
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    #region 99
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    StopMotionMove(69);
                    #endregion
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion
    }
}
