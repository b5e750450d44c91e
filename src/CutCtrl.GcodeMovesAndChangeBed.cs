using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region G代码结束
        /// <summary>
        /// Called when a G-code program has run to its end. It moves the running task on. The
        /// wizards move on by themselves only from the steps that wait for a program; their other
        /// steps wait for the operator.
        /// </summary>
        private void GcodeMotionDone()
        {
            switch (m_curTask)
            {
                case SysRunStatus.Cutting:
                    CutTask(CutTaskFeedBackEnum.Yes);
                    break;
                case SysRunStatus.CutPlastic:
                    // The film cut itself ends the job; the steps before it move on.
                    if (m_curCutPlasticTask == CutPlasticTaskEnum.Cutting)
                    {
                        m_curCutPlasticTask = CutPlasticTaskEnum.None;
                        m_curTask = Homestatus == HomeStatusEnum.Init ? SysRunStatus.Ready : SysRunStatus.Space;
                    }
                    else CutPlasticTask(CutTaskFeedBackEnum.Yes);
                    break;
                case SysRunStatus.Homing:
                case SysRunStatus.Granding:
                case SysRunStatus.MoveToLastOrg:
                case SysRunStatus.PunchHole:
                case SysRunStatus.XYMove:
                    m_curTask = Homestatus == HomeStatusEnum.Init ? SysRunStatus.Ready : SysRunStatus.Space;
                    break;
                case SysRunStatus.Debug_ZAngle:
                    if (m_Debug_ZAngleTask == Debug_ZAngleEnum.MoveWaitDone) RunTask_Debug_ZAngle();
                    break;
                case SysRunStatus.Debug_GrandTest:
                    if (m_Debug_GrandTestTask == Debug_GrandTestEnum.Granding) RunTask_Debug_GrandTest();
                    break;
                case SysRunStatus.Debug_BedRange:
                    if (m_Debug_BedRangeTask == Debug_BedRangeEnum.Homing) RunTask_Debug_BedRange();
                    break;
                case SysRunStatus.Debug_ChangeBedSpeed:
                    // Both of its moving steps wait for a program: the passes go on until Update or Stop.
                    if (m_Debug_ChangeBedSpeedTask == Debug_ChangeBedSpeedEnum.MoveToXP || m_Debug_ChangeBedSpeedTask == Debug_ChangeBedSpeedEnum.SpeedAdjusting) RunTask_Debug_ChangeBedSpeed();
                    break;
                case SysRunStatus.Debug_MacError_Z0:
                    if (m_Debug_MacError_Z0Task == Debug_MacError_Z0Enum.MoveWaitDone) RunTask_Debug_MacError_Z0();
                    break;
                case SysRunStatus.Debug_MacError_ZCenter:
                    if (m_Debug_MacError_ZCenterTask == Debug_MacError_ZCenterEnum.MoveWaitDone) RunTask_Debug_MacError_ZCenter();
                    break;
                case SysRunStatus.Debug_MacError_ZCut180:
                    if (m_Debug_MacError_ZCut180Task == Debug_MacError_ZCut180Enum.MoveWaitDone) RunTask_Debug_MacError_ZCut180();
                    break;
                case SysRunStatus.Debug_MacError_CutMaxArea:
                    if (m_Debug_MacError_CutMaxAreaTask == Debug_MacError_CutMaxAreaEnum.MoveWaitDone) RunTask_Debug_MacError_CutMaxArea();
                    break;
                case SysRunStatus.Debug_FourCross:
                    if (m_Debug_FourCross_Task == Debug_FourCross_Enum.MoveWaitDone) RunTask_Debug_FourCross();
                    break;
            }
        }
        #endregion

        #region 生成并载入G代码
        /// <summary>
        /// Builds a program with produce and loads it under the current file name plus name. A build
        /// error raises the file-IO alarm with index; the file at NcPath is still loaded.
        /// </summary>
        private bool LoadGcode(Action produce, string name, int index)
        {
            try
            {
                produce();
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = index;
            }
            string title = CurFileData == null ? "" : CurFileData.FileName;
            return HardWareSet.LoadRGcode(GCodeProduce.NcPath, title + "-" + name);
        }

        /// <summary>
        /// Loads and runs a cut-step move. index is also the trace number of the run or stop. A
        /// load failure stops the cut, as at the other load steps.
        /// </summary>
        private void RunMoveGcode(Action produce, string name, int index)
        {
            if (LoadGcode(produce, name, index))
            {
                GcodeRun(index);
                return;
            }
            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
            StopMotionMove(index);
            initDo();
            m_curTask = Homestatus == HomeStatusEnum.Init ? SysRunStatus.Ready : SysRunStatus.Space;
        }

        private bool GHome() { return LoadGcode(() => GCodeProduce.Home(CurFileData), "Home", 110); }
        private bool GHome_Only() { return LoadGcode(() => GCodeProduce.Home_Only(CurFileData), "Home_Only", 111); }
        private bool GrandKnife() { return LoadGcode(GCodeProduce.Grandknife, "Grandknife", 112); }
        private bool GrandKnife_Debug(bool Ustop) { return LoadGcode(() => GCodeProduce.Grandknife_Debug(Ustop), "Grandknife_Debug", 113); }
        #endregion

        #region 定位移动
        // Second point of the angle check: the pointer goes along X to the right-down corner of the
        // area, or along Y to the left-up corner for Y_X.
        private void AngularCorrectionToNextPos() { RunMoveGcode(() => GCodeProduce.AngularCorrectionToNextPos(GCodeProduce.CrossCursorCoordX(Global.curCutFilm_RDownX)), "AngularCorrectionToNextPos", 114); }
        private void AngularCorrectionToNextPos_Y_X() { RunMoveGcode(() => GCodeProduce.AngularCorrectionToNextPos_Y_X(GCodeProduce.CrossCursorCoordY(Global.curCutFilm_LUpY)), "AngularCorrectionToNextPos_Y_X", 115); }
        private void AngularCorrectionToNextPos_SomeFile() { RunMoveGcode(() => GCodeProduce.AngularCorrectionToNextPos(GCodeProduce.CrossCursorCoordX(Global.curCutFilm_RDownX)), "AngularCorrectionToNextPos_SomeFile", 116); }
        private void AngularCorrectionToNextPos_SomeFile_Y_X() { RunMoveGcode(() => GCodeProduce.AngularCorrectionToNextPos_Y_X(GCodeProduce.CrossCursorCoordY(Global.curCutFilm_LUpY)), "AngularCorrectionToNextPos_SomeFile_Y_X", 117); }

        // Third point: the right-up corner of the checked area; for Y_X the pointer runs along the
        // bottom edge to the right-down corner instead.
        private void ScaleCorrectionToThirdPos() { RunMoveGcode(() => GCodeProduce.MoveToPos(Global.curCutFilm_RUpX, Global.curCutFilm_RUpY), "ScaleCorrectionToThirdPos", 118); }
        private void ScaleCorrectionToThirdPos_Type_Y_X()
        {
            RunMoveGcode(() => GCodeProduce.MoveToThirdPos_Y_X(Global.curCutFilm_LDownX, Global.curCutFilm_LDownY, Global.curCutFilm_RDownX, Global.curCutFilm_RDownY,
                Global.curCutFilm_LUpX, Global.curCutFilm_LUpY, Global.curCutFilm_RUpX, Global.curCutFilm_RUpY), "ScaleCorrectionToThirdPos_Type_Y_X", 119);
        }
        // Adjacent files: the next group starts one file gap right of the group just checked.
        private void ScaleCorrectionToNextOrgPos() { RunMoveGcode(() => GCodeProduce.MoveToPos(someFile_LastMaxX + CutParaList.HeBing_DisOfFile, Global.curCutFilm_RDownY), "ScaleCorrectionToNextOrgPos", 120); }
        private void CancelBackToOrgPos() { RunMoveGcode(() => GCodeProduce.MoveToPos(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY), "CancelBackToOrgPos", 121); }

        /// <summary>
        /// Moves the pointer onto a file point placed at the origin under test and turned by the
        /// bed angle about it, the way the cut places it.
        /// </summary>
        private void MarkCutOrg_MoveToDataPos(double orgx, double orgy, double x, double y, double min_x, double min_y, string name, int index)
        {
            double px = orgx + ChangedataToCutX(x, min_x), py = orgy + ChangedataToCutY(y, min_y);
            RotatePosOld(TaskList.CutIndex_CurBedAngle, orgx, orgy, ref px, ref py);
            RunMoveGcode(() => GCodeProduce.MoveToPos(px, py), name, index);
        }

        /// <summary>
        /// I-knife check: goes to I cut number Index + 1 of the simulation pieces on this bed, in
        /// part and point order (as FormShow counts MoNiKnifeID); past the last one it starts again.
        /// With no I cut the pointer goes to the origin under test, so the step still ends.
        /// </summary>
        private void MarkCutOrg_ConfirmIKnife_MoveToNextPos_Locus(OneCutData data)
        {
            var icuts = new List<Tuple<OneLocus, LocusPos>>();
            foreach (int i in Global.BedList[TaskList.CutIndex_Bed].LocusList)
                if (data.LocusList[i].IsMoNiLocus)
                    foreach (OnePosList part in data.LocusList[i].PosList)
                        icuts.AddRange(part.PosList.Where(p => p.Pointtype == PointType.ICutpos).Select(p => Tuple.Create(data.LocusList[i], p)));
            if (MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index >= icuts.Count) MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index = 0;
            var c = icuts.ElementAtOrDefault(MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index);
            if (c == null)
                RunMoveGcode(() => GCodeProduce.MoveToPos(MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX, MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY), "MarkCutOrg_ConfirmIKnife", 122);
            else MarkCutOrg_MoveToDataPos(MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX, MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY,
                c.Item2.Pos.X, c.Item2.Pos.Y, c.Item1.B_Rect.MinX, c.Item1.B_Rect.MinY, "MarkCutOrg_ConfirmIKnife", 122);
        }

        /// <summary>
        /// Piece check: goes to point Index of the piece, counted over its parts as calNextPos counts
        /// (to the origin under test if the piece has no such point).
        /// </summary>
        private void MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Locus(OneCutData data, int locusindex)
        {
            OneLocus locus = data.LocusList[locusindex];
            LocusPos pos = locus.PosList.SelectMany(p => p.PosList).ElementAtOrDefault(MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index);
            if (pos == null)
                RunMoveGcode(() => GCodeProduce.MoveToPos(MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX, MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY), "MarkCutOrg_ConfirmLocusPos", 123);
            else MarkCutOrg_MoveToDataPos(MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX, MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY,
                pos.Pos.X, pos.Pos.Y, locus.B_Rect.MinX, locus.B_Rect.MinY, "MarkCutOrg_ConfirmLocusPos", 123);
        }

        /// <summary>
        /// Residual line check: even steps go to the start of the line, odd steps to its end.
        /// </summary>
        private void MarkCutOrg_ConfirmLocusPos_MoveToNextPos_RLine(OneCutData data, int rlineindex)
        {
            ResidualClothLine r = data.ResidualClothLineList[rlineindex];
            bool isStart = MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index % 2 == 0;
            double x = isStart ? r.SX : r.EX, y = isStart ? r.SY : r.EY;
            MarkCutOrg_MoveToDataPos(MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX, MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY,
                x, y, x, y, "MarkCutOrg_ConfirmRLine", 124);
        }
        #endregion

        #region 坐标
        /// <summary>
        /// File coordinate to cut coordinate, measured from the cut origin. CutOne puts the corner
        /// of the one piece there (min is that piece's minimum, as in IsCutOfflimits_Only); the other
        /// modes put the corner of the current bed there.
        /// </summary>
        public static double ChangedataToCutX(double value, double min)
        {
            return value - (SimpleParaList.CutProcess == CutProcess.CutOne ? min : Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen);
        }
        public static double ChangedataToCutY(double value, double min)
        {
            return value - (SimpleParaList.CutProcess == CutProcess.CutOne ? min : Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen);
        }

        /// <summary>
        /// Direction from the first point to the second, in degrees counter-clockwise from +X.
        /// </summary>
        private double calAngle(double x1, double y1, double x2, double y2)
        {
            return Math.Atan2(y2 - y1, x2 - x1) * 180.0 / Math.PI;
        }
        #endregion

        #region 换床
        /// <summary>
        /// Length of file the head can cut without moving the belt. Without a belt the whole file is
        /// one bed.
        /// </summary>
        private static double BedWidth
        {
            get { return FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None ? double.MaxValue : MachineParaList.ThisMacCanCutPosMax_X - MachineParaList.ObligateDis_ChangeBed; }
        }

        /// <summary>
        /// True when every piece fits in one bed, so the file can be cut bed by bed.
        /// </summary>
        private bool changeBedJudge(OneCutData data)
        {
            if (data == null || data.LocusList.All(l => l.B_Rect.MaxX - l.B_Rect.MinX <= BedWidth)) return true;
            Global.curInfoWarn = InfoWarn.Msg_CannotChangeBed;
            return false;
        }

        /// <summary>
        /// Splits CurFileData into beds along X: a bed starts at the leftmost piece not yet placed
        /// and takes every piece that ends within one bed width of it. Pieces keep file order
        /// inside a bed, and a residual line goes to the last bed starting left of it. False when a
        /// piece is wider than a bed; the beds are still built.
        /// </summary>
        private bool ChangeBedDeal()
        {
            List<OneBedLocus> beds = new List<OneBedLocus>();
            OneCutData data = CurFileData;
            if (data == null)
            {
                Global.BedList = beds;
                return true;
            }
            double width = BedWidth;
            OneBedLocus bed = null;
            foreach (int i in Enumerable.Range(0, data.LocusList.Count).OrderBy(n => data.LocusList[n].B_Rect.MinX))
            {
                bound_Rect r = data.LocusList[i].B_Rect;
                if (bed == null || r.MaxX > bed.MinXOfScreen + width)
                {
                    bed = new OneBedLocus { MinXOfScreen = r.MinX, MinYOfScreen = r.MinY, MaxXOfScreen = r.MaxX, MaxYOfScreen = r.MaxY };
                    beds.Add(bed);
                }
                bed.LocusList.Add(i);
                bed.MinYOfScreen = Math.Min(bed.MinYOfScreen, r.MinY);
                bed.MaxXOfScreen = Math.Max(bed.MaxXOfScreen, r.MaxX);
                bed.MaxYOfScreen = Math.Max(bed.MaxYOfScreen, r.MaxY);
                data.LocusList[i].BedNum = beds.Count - 1;
            }
            if (beds.Count == 0)
                beds.Add(new OneBedLocus { MinXOfScreen = data.B_Rect.MinX, MinYOfScreen = data.B_Rect.MinY, MaxXOfScreen = data.B_Rect.MaxX, MaxYOfScreen = data.B_Rect.MaxY });
            foreach (OneBedLocus b in beds) b.LocusList.Sort();
            for (int i = 0; i < data.ResidualClothLineList.Count; i++)
            {
                double minx = Math.Min(data.ResidualClothLineList[i].SX, data.ResidualClothLineList[i].EX);
                (beds.LastOrDefault(b => b.MinXOfScreen <= minx) ?? beds[0]).ResidualClothLineList.Add(i);
            }
            Global.BedList = beds;
            return changeBedJudge(data);
        }

        /// <summary>
        /// Start pressed before the bed change: the belt thread moves the cloth on by one bed and
        /// moves the step on to Aft_WaitDI when it is there.
        /// </summary>
        private void ChangeBedBef_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // The stop-position count starts from zero for this change, as for a size run.
                    m_startCalCBeltRunNum = false;
                    m_CBeltRunNum = 0;
                    m_startCalCBeltRunNum = true;
                    CBeltStopNumReset();
                    ChangeWatch(TaskListWatchMode.TaskList_ChangeBed_Watch);
                    Global.curInfo = Info.CutTask_ChangeBedding;
                    m_curCutTask = CutTaskEnum.T12_ChangeBed_WaitMDone;
                    new Thread(CBeltChangeBedthreadRun).Start();
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    break;
            }
        }

        // The vacuum waits are ended by SysTimer; here only EndCut acts, as in the wait after a
        // pressure change.
        private void ChangeBed_Bef_WaitVaccumStop(CutTaskFeedBackEnum feedBack) { CutTask_WaitVacuumMoveNomal_AfterChangeLevel(feedBack); }
        private void ChangeBed_Bef_WaitVaccumChange(CutTaskFeedBackEnum feedBack) { CutTask_WaitVacuumMoveNomal_AfterChangeLevel(feedBack); }
        private void WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst(CutTaskFeedBackEnum feedBack) { CutTask_WaitVacuumMoveNomal_AfterChangeLevel(feedBack); }

        /// <summary>
        /// During the belt move Yes pauses it and Yes again goes on, as the start button does. No
        /// and EndCut end the cut; the belt thread then stops the drives.
        /// </summary>
        private void ChangeBed_WaitMDone(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutTask_ChangeBed_Pause;
                    m_curCutTask = CutTaskEnum.T12_ChangeBed_Pause_WaitBtn;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    break;
            }
        }
        private void ChangeBed_Pause_WaitBtn(CutTaskFeedBackEnum feedBack)
        {
            if (feedBack == CutTaskFeedBackEnum.Yes)
            {
                Global.curInfo = Info.CutTask_ChangeBedding;
                m_curCutTask = CutTaskEnum.T12_ChangeBed_WaitMDone;
            }
            else ChangeBed_WaitMDone(feedBack);
        }

        /// <summary>
        /// The belt has brought the next bed in. The cut goes on as a continued cut: the operator
        /// confirms the new bed origin at the mark made before the change, without the area check.
        /// </summary>
        private void ChangeBedAft_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    IsConCut = true;
                    ChangeWatch(TaskListWatchMode.TaskList_Additional_Watch);
                    Global.curInfo = Info.CutTask_ConfirmCutOrg;
                    m_curCutTask = SomeFile_CuttingList.Count > 1 ? CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI : CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    break;
            }
        }
        #endregion

        #region 继续切割
        /// <summary>
        /// An unfinished cut of this file was found. Yes goes on from the saved TaskList indices as a
        /// continued cut (vacuum, then origin); No starts the file afresh.
        /// </summary>
        private void CutTask_ContinueCut_WaitBtn(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    IsConCut = true;
                    m_curCutTask = Global.BZBC_IsEnable ? CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI : CutTaskEnum.T2_OpenVaccum_Run_WaitDI;
                    CutTask(CutTaskFeedBackEnum.Yes);
                    break;
                case CutTaskFeedBackEnum.No:
                    m_curCutTask = CutTaskEnum.T1_ConfirmCutLocus_WaitBtn;
                    CutTask(CutTaskFeedBackEnum.Yes);
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutTask = CutTaskEnum.None;
                    initDo();
                    break;
            }
        }

        /// <summary>
        /// The cloth has been moved by hand: Yes confirms the origin again.
        /// </summary>
        private void CutTask_IsMovedCloth_WaitBtn(CutTaskFeedBackEnum feedBack)
        {
            if (feedBack == CutTaskFeedBackEnum.Yes)
            {
                Global.curInfo = Info.CutTask_ConfirmCutOrg;
                m_curCutTask = SomeFile_CuttingList.Count > 1 ? CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI : CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
                return;
            }
            m_curTask = SysRunStatus.Ready;
            m_curCutTask = CutTaskEnum.None;
            initDo();
        }
        #endregion

        #region 剪口与冲孔识别
        /// <summary>
        /// Marks V notches: three successive plain points S, M, E of a part where |SE| lies within
        /// widthMin..widthMax and M lies depthMin..depthMax from the line SE.
        /// </summary>
        private void RecognizeVKnife(OneCutData data, double widthMax, double widthMin, double depthMax, double depthMin)
        {
            if (data == null) return;
            foreach (OneLocus locus in data.LocusList)
                foreach (OnePosList part in locus.PosList)
                    for (int i = 1; i + 1 < part.PosList.Count; i++)
                    {
                        LocusPos s = part.PosList[i - 1], m = part.PosList[i], e = part.PosList[i + 1];
                        if (s.Pointtype != PointType.Locuspos || m.Pointtype != PointType.Locuspos || e.Pointtype != PointType.Locuspos) continue;
                        double w = MathHelper.Dis(s.Pos, e.Pos);
                        if (w == 0 || w < widthMin || w > widthMax) continue;
                        double d = Math.Abs((e.Pos.X - s.Pos.X) * (m.Pos.Y - s.Pos.Y) - (e.Pos.Y - s.Pos.Y) * (m.Pos.X - s.Pos.X)) / w;
                        if (d < depthMin || d > depthMax) continue;
                        s.Pointtype = PointType.VCutpos_S;
                        m.Pointtype = PointType.VCutpos_M;
                        e.Pointtype = PointType.VCutpos_E;
                        i += 2;
                    }
        }
        private void RecognizeVKnife(double widthMax, double widthMin, double depthMax, double depthMin)
        {
            RecognizeVKnife(CurFileData, widthMax, widthMin, depthMax, depthMin);
        }

        /// <summary>
        /// Punch holes drawn as crosses in AutoCAD files: two two-point lines, each
        /// AUTODXF_ChongKongLMin..LMax long, crossing at right angles (within 5 degrees). Each cross
        /// becomes a punch point of the smallest other piece whose box holds it, else of the locus
        /// the first line was in, and both lines are dropped.
        /// </summary>
        private void ShiBieChongKong_ShiZhi(OneCutData data, ref OneCutData target)
        {
            var lines = new List<Tuple<OneLocus, OnePosList>>();
            foreach (OneLocus l in data.LocusList)
                foreach (OnePosList p in l.PosList)
                    if (p.PosList.Count == 2)
                    {
                        double len = MathHelper.Dis(p.PosList[0].Pos, p.PosList[1].Pos);
                        if (len >= CutParaList.AUTODXF_ChongKongLMin && len <= CutParaList.AUTODXF_ChongKongLMax) lines.Add(Tuple.Create(l, p));
                    }
            for (int i = 0; i < lines.Count; i++)
                for (int j = i + 1; j < lines.Count; j++)
                {
                    Point a1 = lines[i].Item2.PosList[0].Pos, a2 = lines[i].Item2.PosList[1].Pos;
                    Point b1 = lines[j].Item2.PosList[0].Pos, b2 = lines[j].Item2.PosList[1].Pos;
                    Point c = new Point();
                    if (!MathHelper.segment_segment(a1, a2, b1, b2, ref c)) continue;
                    double cos = ((a2.X - a1.X) * (b2.X - b1.X) + (a2.Y - a1.Y) * (b2.Y - b1.Y)) / (MathHelper.Dis(a1, a2) * MathHelper.Dis(b1, b2));
                    if (Math.Abs(cos) > Math.Sin(5 * Math.PI / 180)) continue;
                    OneLocus owner = data.LocusList.Where(l => l != lines[i].Item1 && l != lines[j].Item1
                            && l.B_Rect.MinX <= c.X && c.X <= l.B_Rect.MaxX && l.B_Rect.MinY <= c.Y && c.Y <= l.B_Rect.MaxY)
                        .OrderBy(l => (l.B_Rect.MaxX - l.B_Rect.MinX) * (l.B_Rect.MaxY - l.B_Rect.MinY)).FirstOrDefault() ?? lines[i].Item1;
                    owner.PolePosList.Add(new PunchPos { Pos = c, PosID = owner.PolePosList.Count });
                    lines[i].Item1.PosList.Remove(lines[i].Item2);
                    lines[j].Item1.PosList.Remove(lines[j].Item2);
                    lines.RemoveAt(j);
                    lines.RemoveAt(i);
                    i--;
                    break;
                }
            target = data;
        }
        #endregion

        #region 输出
        private static void grandWheelMove()
        {
            if (HardWareSet.DO_Head_GrindingwheelMove.Enable) HardWareSet.DO_Head_GrindingwheelMove.Value = true;
            if (HardWareSet.DO_Head_GrindingwheelMoveBack.Enable) HardWareSet.DO_Head_GrindingwheelMoveBack.Value = false;
        }
        private static void grandWheelMoveStop()
        {
            if (HardWareSet.DO_Head_GrindingwheelMove.Enable) HardWareSet.DO_Head_GrindingwheelMove.Value = false;
            if (HardWareSet.DO_Head_GrindingwheelMoveBack.Enable) HardWareSet.DO_Head_GrindingwheelMoveBack.Value = false;
        }
        private static void CoolKnifeStop()
        {
            if (HardWareSet.DO_CoolKnife_Forward.Enable) HardWareSet.DO_CoolKnife_Forward.Value = false;
            if (HardWareSet.DO_CoolKnife_Pen.Enable) HardWareSet.DO_CoolKnife_Pen.Value = false;
        }

        /// <summary>
        /// Outputs after an alarm: as initDo, but the tidy and feed tables stop whatever their sync
        /// buttons say.
        /// </summary>
        private void initDo_Alarm()
        {
            initDo();
            if (FactoryParaList.TidyTableExit)
            {
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
            }
            if (FactoryParaList.FeedTableExit)
            {
                HardWareSet.DO_FeedTable_MoveCW.Value = false;
                HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }
        }

        /// <summary>
        /// The vacuum has just stopped: SysTimer counts the close wait from now.
        /// </summary>
        private void VaccumCloseing()
        {
            IsVaccumCloseing = true;
            Watch_Time_VaccumCloseing.Restart();
        }
        #endregion

        #region 生产单恢复
        /// <summary>
        /// Restores the job list saved by JobList_ChangeEvent, one job a line:
        /// FilePath*FileName*ParaPath*ParaName*Num. Jobs whose files are gone are left out.
        /// </summary>
        private void InitJobList()
        {
            if (!File.Exists(JobList_BackUpPath)) return;
            try
            {
                foreach (string line in File.ReadAllLines(JobList_BackUpPath, Encoding.Default))
                {
                    string[] s = line.Split('*');
                    if (s.Length < 5 || !File.Exists(s[0]) || !File.Exists(s[2])) continue;
                    JobSheet js = new JobSheet { FilePath = s[0], FileName = s[1], ParaPath = s[2], ParaName = s[3] };
                    js.Num = int.TryParse(s[4], out int num) ? num : 1;
                    JobList_Insert(js, JobList.Count);
                }
            }
            catch (Exception ex)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 125;
            }
        }
        #endregion
    }
}
