/*
 * Generates motion output for cutting loci, either to a StreamWriter or to a MyStreamWriter. Most
 * routines come in one overload for each writer type, with the same logic in both. XiangLinDec is
 * a pre-pass over the locus data. It lowers the speed of points on a target locus that run close
 * to lines of earlier loci in the list. The runToNext, corner* and CutIKinfe methods check their
 * coordinates with DoubleIsError and report a method-specific code through DataError. They then
 * trim each segment with StartPos_CutDown or EndPos_CutDown and write a move only when that helper
 * returns true. corner, corner_locus and corner_Icut carry a running knife angle in curAngle
 * across calls. The Note* methods write single M-code markers that tag the stream with cut
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace CutControl
{
    partial class GCodeProduce
    {
        /// <summary>
        /// 如果临近，减慢速度，用于同行模式
        /// </summary>
        /// <param name="dxfdata"></param>
        /// <param name="locus"></param>
        /// <param name="tarID"></param>
        private static void XiangLinDec(OneCutData dxfdata, OneLocus locus, int tarID)
        {
            // The proximity check runs only when the configured IsBeside_Dis is above this 0.2 mm
            // threshold.
            double IsBeside_Dis_Real = 0.2;   // 同今模式下，只要超过0.2mm就算同行
            // Holds the last measured gap. PointToLine_MinDis fills it by ref for arc segments,
            // and per-axis differences fill it for straight segments.
            double DisnowAndLine_min = 0;
            if (SimpleParaList.IsBeside_Dis <= IsBeside_Dis_Real) return;   // 如果值低于判断值，则不判断同行
            // The target's bounding box is grown by IsBeside_Dis on every side. For example, MinX
            // 100 with IsBeside_Dis 2 gives 98. The grown box rejects whole earlier loci and
            // filters which of their points are collected.
            double T_minx = locus.B_Rect.MinX - SimpleParaList.IsBeside_Dis;    //用来剪去无用的判断
            double T_miny = locus.B_Rect.MinY - SimpleParaList.IsBeside_Dis;
            double T_maxx = locus.B_Rect.MaxX + SimpleParaList.IsBeside_Dis;
            double T_maxy = locus.B_Rect.MaxY + SimpleParaList.IsBeside_Dis;
            // linelist holds the qualifying points of one part of locus i.
            List<LocusPos> linelist = new List<LocusPos>();
            // Fcurlines holds those point lists for every part of locus i. It is built once for
            // each earlier locus and then reused for the remaining target points.
            List<List<LocusPos>> Fcurlines = new List<List<LocusPos>>();
            // Marks whether Fcurlines has already been built for the current earlier locus. It is
            // reset for each i, so each earlier locus is scanned in full at most once.
            bool is_cuted = false;
            // The reduced speed is a percentage of the normal cut speed. For example,
            // Cut_Speed_Normal 800 with BesideDis_Speed 50 gives 400.
            double X_LinSpeed = SimpleParaList.Cut_Speed_Normal * (SimpleParaList.BesideDis_Speed / 100.0);
            // Only loci placed before tarID in LocusList are compared against the target.
            for (int i = 0; i < tarID; i++)
            {
                is_cuted = false;
                if (i >= dxfdata.LocusList.Count || (tarID >= dxfdata.LocusList.Count))   //可能出现一个插入2个A点B点的情况
                    return;
                // Skips locus i when its box does not overlap the target's grown box.
                if ((dxfdata.LocusList[i].B_Rect.MaxX < T_minx) || (dxfdata.LocusList[i].B_Rect.MaxY < T_miny) ||
                    dxfdata.LocusList[i].B_Rect.MinX > T_maxx || (dxfdata.LocusList[i].B_Rect.MinY > T_maxy))
                {
                    // Fcurlines and is_cuted are left untouched for the skipped locus.
                    continue;
                }
                Fcurlines.Clear(); //存储可以摄下线条
                linelist.Clear();   //子级变量，存储线条
                // Locus i's box is grown by the same margin, so target points that cannot be near
                // it are skipped cheaply.
                double F_minx = dxfdata.LocusList[i].B_Rect.MinX - SimpleParaList.IsBeside_Dis;    //用来剪去无用的判断
                double F_miny = dxfdata.LocusList[i].B_Rect.MinY - SimpleParaList.IsBeside_Dis;
                double F_maxx = dxfdata.LocusList[i].B_Rect.MaxX + SimpleParaList.IsBeside_Dis;
                double F_maxy = dxfdata.LocusList[i].B_Rect.MaxY + SimpleParaList.IsBeside_Dis;
                // Walks every part of the target locus. Within each part, the last point is
                // excluded because each index stands for the segment starting there.
                for (int partIndex = 0; partIndex < dxfdata.LocusList[tarID].PosList.Count; partIndex++)
                {
                    for (int m_index = 0; m_index < (dxfdata.LocusList[tarID].PosList[partIndex].PosList.Count - 1); m_index++)
                    {
                        LocusPos MustpointPos = dxfdata.LocusList[tarID].PosList[partIndex].PosList[m_index];
                        // Set once this target point has been slowed or matched. After that,
                        // further segment tests for the point are skipped, but point collection
                        // into linelist still continues.
                        bool isLinjindianAdd = false;
                        if ((MustpointPos.Pos.X < F_minx) || (MustpointPos.Pos.Y < F_miny) ||
                            MustpointPos.Pos.X > F_maxx || (MustpointPos.Pos.Y > F_maxy))
                        {
                            continue;
                        }
                        // The first target point inside locus i's grown box triggers a full scan
                        // of locus i. The scan collects nearby points into Fcurlines and tests
                        // this point against every segment.
                        if (!is_cuted)
                        {
                            is_cuted = true;
                            for (int j = 0; j < dxfdata.LocusList[i].PosList.Count; j++)
                            {
                                // A fresh list for each part keeps the lists already stored in
                                // Fcurlines separate.
                                linelist = new List<LocusPos>();
                                // Each l_index stands for the segment from point l_index to point
                                // l_index+1 of part j.
                                for (int l_index = 0; l_index < dxfdata.LocusList[i].PosList[j].PosList.Count - 1; l_index++)
                                {
                                    double MustlineX = dxfdata.LocusList[i].PosList[j].PosList[l_index].Pos.X;
                                    double MustlineY = dxfdata.LocusList[i].PosList[j].PosList[l_index].Pos.Y;
                                    double MustlinenextX = dxfdata.LocusList[i].PosList[j].PosList[l_index + 1].Pos.X;
                                    double MustlinenextY = dxfdata.LocusList[i].PosList[j].PosList[l_index + 1].Pos.Y;
                                    // Only segments whose start point lies inside the target's
                                    // grown box are collected or tested. The next point is not
                                    // checked here.
                                    if ((MustlineX < T_minx) || (MustlineY < T_miny) ||
                                        MustlineX > T_maxx || (MustlineY > T_maxy))
                                    {
                                        continue;
                                    }
                                    linelist.Add(dxfdata.LocusList[i].PosList[j].PosList[l_index]);   //这里无条件加，根据是否是圆弧，判断是否加end为临界对象
                                    // For an arc segment whose end point falls outside the grown
                                    // box, the end point is also collected. This gives the reuse
                                    // pass a segment end to measure against.
                                    if (dxfdata.LocusList[i].PosList[j].PosList[l_index].LineDis > Global.CurveMinDis + 0.2)  //判断是否属于弧线命令
                                    {
                                        if ((MustlinenextX < T_minx) || (MustlinenextY < T_miny) || MustlinenextX > T_maxx || (MustlinenextY > T_maxy))
                                        {
                                            linelist.Add(dxfdata.LocusList[i].PosList[j].PosList[l_index + 1]);
                                        }
                                    }

                                    //其实正常来说直线只会有一个满足点，圆弧会有多个满足点，为了先做直线的贪食吸
                                    if (isLinjindianAdd)
                                        continue;
                                    // Arc segments are tested by point-to-segment distance.
                                    // Straight segments use the axis and radius tests below.
                                    if (dxfdata.LocusList[i].PosList[j].PosList[l_index].LineDis > Global.CurveMinDis + 0.2)  //判断是否属于弧线命令
                                    {

                                        //判断是否有点跟弧线太近
                                        //以弧线上找一个点X作为圆弧AB的圆心，AB为外接矩形左下角和右上角点，若满足点满足在APrex和APost中间，满足形成某圆弧
                                        PointToLine_MinDis(MustpointPos.Pos.X, MustpointPos.Pos.Y, MustlineX, MustlineY, MustlinenextX, MustlinenextY, ref DisnowAndLine_min);
                                        // A gap above IsBeside_Dis leaves the point unchanged and
                                        // moves on to the next segment.
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            // Speed is only ever lowered. A point already at or
                                            // below X_LinSpeed is not flagged IsLinJinDian, but it
                                            // still counts as matched.
                                            if (MustpointPos.InitSpeed > X_LinSpeed)
                                            {
                                                // All four speed fields are set to the same reduced
                                                // value, so later speed planning starts from it.
                                                MustpointPos.IsLinJinDian = true;
                                                MustpointPos.RunSpeed = X_LinSpeed;
                                                MustpointPos.InitSpeed = X_LinSpeed;
                                                MustpointPos.RealSpeed = X_LinSpeed;
                                                MustpointPos.MaxSpeed = X_LinSpeed;
                                            }
                                            isLinjindianAdd = true;
                                        }
                                    }
                                    else
                                    {
                                        //判断是否有点跟直线太近
                                        DisnowAndLine_min = Math.Abs(MustpointPos.Pos.X - MustlineX);
                                        // The point must lie within IsBeside_Dis of both segment
                                        // ends on the X and Y axes. For example, with IsBeside_Dis
                                        // 2, point (10,5) passes for segment (9,4)-(11,6) but
                                        // fails for (9,4)-(20,4) at the end's X.
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis) continue;
                                        DisnowAndLine_min = Math.Abs(MustpointPos.Pos.X - MustlinenextX);
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis) continue;
                                        DisnowAndLine_min = Math.Abs(MustpointPos.Pos.Y - MustlineY);
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis) continue;
                                        DisnowAndLine_min = Math.Abs(MustpointPos.Pos.Y - MustlinenextY);
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis) continue;
                                        //如果是一条直线 （一个点到两端的距离比直线长度还要大)
                                        double DisNow_Linebegin = (MustpointPos.Pos.X - MustlineX) * (MustpointPos.Pos.X - MustlineX) + (MustpointPos.Pos.Y - MustlineY) * (MustpointPos.Pos.Y - MustlineY);
                                        // Squared Euclidean distance to the segment start is
                                        // compared with the squared limit, which avoids a square
                                        // root. For example, dx 1.5 and dy 1.5 give 4.5, which is
                                        // above 4, so the point is rejected.
                                        if (DisNow_Linebegin > SimpleParaList.IsBeside_Dis * SimpleParaList.IsBeside_Dis) continue;
                                        if (MustpointPos.InitSpeed > X_LinSpeed)
                                        {
                                            MustpointPos.IsLinJinDian = true;
                                            MustpointPos.RunSpeed = X_LinSpeed;
                                            MustpointPos.InitSpeed = X_LinSpeed;
                                            MustpointPos.RealSpeed = X_LinSpeed;
                                            MustpointPos.MaxSpeed = X_LinSpeed;
                                        }
                                        isLinjindianAdd = true;
                                    }
                                }

                                // Only parts that contributed at least one point are kept for the
                                // reuse pass.
                                if (linelist.Count > 0)   //这个离得近的线条加进去
                                {
                                    Fcurlines.Add(linelist);
                                }
                            }
                        }
                        else
                        {
                            // Later target points near locus i are tested only against the points
                            // collected in the first scan.
                            for (int curlinesIndex = 0; curlinesIndex < Fcurlines.Count; curlinesIndex++)
                            {
                                for (int linesIndex = 0; linesIndex < Fcurlines[curlinesIndex].Count; linesIndex++)
                                {
                                    double MustlineX = Fcurlines[curlinesIndex][linesIndex].Pos.X;
                                    double MustlineY = Fcurlines[curlinesIndex][linesIndex].Pos.Y;
                                    // The arc test needs a following collected point. The last
                                    // collected point of a list always falls through to the
                                    // straight test.
                                    if (Fcurlines[curlinesIndex][linesIndex].LineDis > Global.CurveMinDis + 0.2 && linesIndex < (Fcurlines[curlinesIndex].Count - 1)) //判断是否属于弧线命令
                                    {
                                        double MustlinenextX = Fcurlines[curlinesIndex][linesIndex + 1].Pos.X;
                                        double MustlinenextY = Fcurlines[curlinesIndex][linesIndex + 1].Pos.Y;
                                        //判断是否有点跟弧线太近
                                        PointToLine_MinDis(MustpointPos.Pos.X, MustpointPos.Pos.Y, MustlineX, MustlineY, MustlinenextX, MustlinenextY, ref DisnowAndLine_min);
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            if (MustpointPos.InitSpeed > X_LinSpeed)
                                            {
                                                MustpointPos.IsLinJinDian = true;
                                                MustpointPos.RunSpeed = X_LinSpeed;
                                                MustpointPos.InitSpeed = X_LinSpeed;
                                                MustpointPos.RealSpeed = X_LinSpeed;
                                                MustpointPos.MaxSpeed = X_LinSpeed;
                                            }
                                            isLinjindianAdd = true;
                                        }
                                        // On a match, only the inner loop over points stops. The
                                        // other lists in Fcurlines are still scanned.
                                        break;  //直线有可能多个，但是圆弧只能有一个情况满足，循环Break
                                    }
                                    else
                                    {
                                        //判断是否有点跟直线太近
                                        DisnowAndLine_min = Math.Abs(MustpointPos.Pos.X - MustlineX);
                                        // In the reuse pass, the straight test compares only
                                        // against the collected point itself, not against the next
                                        // one.
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis) continue;
                                        DisnowAndLine_min = Math.Abs(MustpointPos.Pos.Y - MustlineY);
                                        if (DisnowAndLine_min > SimpleParaList.IsBeside_Dis) continue;
                                        double DisNow_Linebegin = (MustpointPos.Pos.X - MustlineX) * (MustpointPos.Pos.X - MustlineX) + (MustpointPos.Pos.Y - MustlineY) * (MustpointPos.Pos.Y - MustlineY);
                                        // Same squared-radius test as the first scan. A pass
                                        // lowers the speed and ends the search within this list.
                                        if (DisNow_Linebegin > SimpleParaList.IsBeside_Dis * SimpleParaList.IsBeside_Dis) continue;
                                        if (MustpointPos.InitSpeed > X_LinSpeed)
                                        {
                                            MustpointPos.IsLinJinDian = true;
                                            MustpointPos.RunSpeed = X_LinSpeed;
                                            MustpointPos.InitSpeed = X_LinSpeed;
                                            MustpointPos.RealSpeed = X_LinSpeed;
                                            MustpointPos.MaxSpeed = X_LinSpeed;
                                        }
                                        isLinjindianAdd = true;
                                        break;  //直线有可能多个，但是圆弧只能有一个情况满足，循环Break
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Trims the segment from Now to Next by cutdis at its end, writing the stop point into
        /// recalculatex_stop and recalculatey_stop. It emits one cutting move there at the given
        /// cut and max speeds, U speed and jiupAngle. Invalid inputs are reported with code 2045.
        /// </summary>
        private static void runToNext(StreamWriter wr, OneLocus locus, int part, int i, double NowPosX, double NowPosY, double NextPosX, double NextPosY, double cutdis, ref double recalculatex_stop, ref double recalculatey_stop, ref bool isReachEnd, double curAngle, double _curCutSpeed, double _curMaxSpeed, double _curUSpeed, bool isKnifeOpen, double jiupAngle, int _part, int point)
        {
            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(cutdis) || DoubleIsError(curAngle) || DoubleIsError(recalculatex_stop) || DoubleIsError(recalculatey_stop))
                DataError(2045); ;

            // When EndPos_CutDown returns false, no move is written.
            bool b = EndPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
                        cutdis, ref recalculatex_stop, ref recalculatey_stop);
            if (b)
            {
                XYZMove_CUTG1(wr, recalculatex_stop, recalculatey_stop, curAngle, _curCutSpeed, _curMaxSpeed, _curUSpeed, isKnifeOpen, jiupAngle, _part, point);
            }
        }
        /// <summary>
        /// Variant without a separate max speed or jiupAngle. The cut speed is passed as both the
        /// cut and the max speed of the move.
        /// </summary>
        private static void runToNext(StreamWriter wr, OneLocus locus, int part, int i, double NowPosX, double NowPosY, double NextPosX, double NextPosY, double cutdis, ref double recalculatex_stop, ref double recalculatey_stop, ref bool isReachEnd, double curAngle, double _curCutSpeed, double _curUSpeed, bool isKnifeOpen,int _part, int point)
        {
            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(cutdis) || DoubleIsError(curAngle) || DoubleIsError(recalculatex_stop) || DoubleIsError(recalculatey_stop))
                DataError(2045);

            bool b = EndPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
                        cutdis, ref recalculatex_stop, ref recalculatey_stop);
            if (b )
            {
                XYZMove_CUTG1(wr, recalculatex_stop, recalculatey_stop, curAngle, _curCutSpeed, _curCutSpeed,  _curUSpeed, isKnifeOpen,_part, point);
            }
        }
        /// <summary>
        /// MyStreamWriter counterpart of the jiupAngle overload, with the same checks and move.
        /// </summary>
        private static void runToNext(MyStreamWriter wr, OneLocus locus, int part, int i, double NowPosX, double NowPosY, double NextPosX, double NextPosY, double cutdis, ref double recalculatex_stop, ref double recalculatey_stop, ref bool isReachEnd, double curAngle, double _curCutSpeed, double _curMaxSpeed, double _curUSpeed, bool isKnifeOpen, double jiupAngle, int _part, int point)
        {

            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(cutdis) || DoubleIsError(curAngle) || DoubleIsError(recalculatex_stop) || DoubleIsError(recalculatey_stop))
                DataError(2045);

            bool b = EndPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
                        cutdis, ref recalculatex_stop, ref recalculatey_stop);
            if (b )
            {
                XYZMove_CUTG1(wr, recalculatex_stop, recalculatey_stop, curAngle, _curCutSpeed, _curMaxSpeed, _curUSpeed, isKnifeOpen, jiupAngle, _part, point);
            }
        }
        /// <summary>
        /// MyStreamWriter variant that keeps an explicit max speed but passes no jiupAngle.
        /// </summary>
        private static void runToNext(MyStreamWriter wr, OneLocus locus, int part, int i, double NowPosX, double NowPosY, double NextPosX, double NextPosY, double cutdis, ref double recalculatex_stop, ref double recalculatey_stop, ref bool isReachEnd, double curAngle, double _curCutSpeed, double _curMaxSpeed, double _curUSpeed, bool isKnifeOpen, int _part, int point)
        {

            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(cutdis) || DoubleIsError(curAngle) || DoubleIsError(recalculatex_stop) || DoubleIsError(recalculatey_stop))
                DataError(2045);

            bool b = EndPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
                        cutdis, ref recalculatex_stop, ref recalculatey_stop);
            if (b )
            {
                XYZMove_CUTG1(wr, recalculatex_stop, recalculatey_stop, curAngle, _curCutSpeed, _curMaxSpeed, _curUSpeed, isKnifeOpen, _part, point);
            }
        }


        //如果一个线段的起点是I点，则在此处降刀即可
        private static void corner_FirPosIsICut(StreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
            double Abscorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd)
        {
            // Invalid inputs are reported with code 2047.
            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(Abscorner) || DoubleIsError(cutdis_start) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
                || DoubleIsError(recalculatey_start))
                DataError(2047);
            // StartPos_CutDown derives the start point on Now to Next from cutdis_start and
            // cutdis_end. It writes the point into the start refs and can update isReachEnd by
            // ref.
            bool b = StartPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                // The move uses the absolute angle Abscorner directly, and no running angle is
                // kept or returned.
                XYZMove_G1(wr, recalculatex_start, recalculatey_start, Abscorner);
            }
        }
        /// <summary>
        /// MyStreamWriter counterpart with the same checks, error code and single positioning move.
        /// </summary>
        private static void corner_FirPosIsICut(MyStreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
          double Abscorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd)
        {

            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(Abscorner) || DoubleIsError(cutdis_start) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
                || DoubleIsError(recalculatey_start))
                DataError(2047);

            bool b = StartPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                XYZMove_G1(wr, recalculatex_start, recalculatey_start, Abscorner);
            }
        }

        /// <summary>
        /// Moves to the trimmed start of the next segment while turning the knife by the relative
        /// angle Relcorner. Invalid inputs are reported with code 2041.
        /// </summary>
        private static void corner(StreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
            double Relcorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd, ref double curAngle, bool isknifeup, double _curCutSpeed, double _curUSpeed, bool isKnifeOpen, int _part, int point)
        {
            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(Relcorner) || DoubleIsError(cutdis_start) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
                || DoubleIsError(recalculatey_start))
                DataError(2041);

            bool b = StartPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                // With the knife raised, the move is a rapid G0. With it lowered, it is a cutting
                // move at the cut speed.
                if (isknifeup)
                    XYZMove_G0(wr, recalculatex_start, recalculatey_start, curAngle + Relcorner);
                else
                    XYZMove_CUTG1(wr, recalculatex_start, recalculatey_start, curAngle + Relcorner, _curCutSpeed, _curCutSpeed, _curUSpeed, isKnifeOpen, _part, point);
                // The running angle advances only when a move was written. For example, curAngle
                // 90 with Relcorner -30 becomes 60.
                curAngle = curAngle + Relcorner;
            }
        }
        /// <summary>
        /// MyStreamWriter counterpart with the same angle handling.
        /// </summary>
        private static void corner(MyStreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
            double Relcorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd, ref double curAngle, bool isknifeup, double _curCutSpeed, double _curUSpeed, bool isKnifeOpen, int _part, int point)
        {

            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(Relcorner) || DoubleIsError(cutdis_start) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
                || DoubleIsError(recalculatey_start))
                DataError(2041);

            bool b = StartPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                if (isknifeup)
                    XYZMove_G0(wr, recalculatex_start, recalculatey_start, curAngle + Relcorner);
                else
                    XYZMove_CUTG1(wr, recalculatex_start, recalculatey_start, curAngle + Relcorner, _curCutSpeed, _curCutSpeed, _curUSpeed, isKnifeOpen, _part, point);
                curAngle = curAngle + Relcorner;
            }
        }

        /// <summary>
        /// Like corner, but with the knife down the turn is spread over many short cutting moves.
        /// Invalid inputs are reported with code 2049.
        /// </summary>
        private static void corner_locus(StreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
            double Relcorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd, ref double curAngle, bool isknifeup, double _curCutSpeed, double _curUSpeed, bool isKnifeOpen, int _part, int point)
        {
            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(Relcorner) || DoubleIsError(cutdis_start) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
                || DoubleIsError(recalculatey_start))
                DataError(2049);
            // The end point passed on is Next unchanged, and the interpolation below also ends
            // there.
            double recalculatex_end = NextPosX;
            double recalculatey_end = NextPosY;
            bool b = StartPos_CutDown(NowPosX, NowPosY, recalculatex_end, recalculatey_end,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                if (isknifeup)
                    XYZMove_G0(wr, recalculatex_start, recalculatey_start, curAngle + Relcorner);
                else
                {

                    List<double> nowdisX = new List<double>();
                    List<double> nowdisY = new List<double>();
                    List<double> nowAngle = new List<double>();
                    // Interpolation starts at the original Now point, not the trimmed start. It
                    // runs from curAngle to curAngle+Relcorner in steps set by MINDIS, so the
                    // blade rotates while it travels.
                    CalXYPosWithZPos(curAngle, NowPosX, NowPosY, //这里用的是原始角度angle，而不是angle_add
                                        curAngle + Relcorner,
                                        recalculatex_end, recalculatey_end,
                                        MINDIS,
                                        ref nowdisX, ref nowdisY, ref nowAngle);
                    // Each interpolated sample is written as its own cutting move. If the helper
                    // returns no samples, nothing is cut, but curAngle still advances.
                    for (int i = 0; i < nowdisX.Count; i++)//ic只需要在角度变换的时候再遍历一次，已经开始执行的时候不需要
                    {
                        XYZMove_CUTG1(wr, nowdisX[i], nowdisY[i], nowAngle[i], _curCutSpeed, _curCutSpeed, _curUSpeed, isKnifeOpen, _part, point);
                    }
                }
                curAngle = curAngle + Relcorner;
            }
        }

        /// <summary>
        /// MyStreamWriter counterpart with the same interpolation and angle update.
        /// </summary>
        private static void corner_locus(MyStreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
       double Relcorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd, ref double curAngle, bool isknifeup, double _curCutSpeed, double _curUSpeed, bool isKnifeOpen, int _part, int point)
        {

            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
                DoubleIsError(Relcorner) || DoubleIsError(cutdis_start) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
                || DoubleIsError(recalculatey_start))
                DataError(2049);


            double recalculatex_end = NextPosX;
            double recalculatey_end = NextPosY;
            bool b = StartPos_CutDown(NowPosX, NowPosY, recalculatex_end, recalculatey_end,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                if (isknifeup)
                    XYZMove_G0(wr, recalculatex_start, recalculatey_start, curAngle + Relcorner);
                else
                {
                    List<double> nowdisX = new List<double>();
                    List<double> nowdisY = new List<double>();
                    List<double> nowAngle = new List<double>();

                    CalXYPosWithZPos(curAngle, NowPosX, NowPosY, //这里用的是原始角度angle，而不是angle_add
                                        curAngle + Relcorner,
                                        recalculatex_end, recalculatey_end,
                                        MINDIS,
                                        ref nowdisX, ref nowdisY, ref nowAngle);
                    for (int i = 0; i < nowdisX.Count; i++)//ic只需要在角度变换的时候再遍历一次，已经开始执行的时候不需要
                    {
                        XYZMove_CUTG1(wr, nowdisX[i], nowdisY[i], nowAngle[i], _curCutSpeed, _curCutSpeed, _curUSpeed, isKnifeOpen, _part, point);
                    }
                }
                curAngle = curAngle + Relcorner;
            }
        }
        //corener_locus的更针对于I点的
        private static void corner_Icut(StreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
            double Relcorner, double Real_Relcorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd, ref double curAngle, bool isknifeup, double _curCutSpeed, double _curUSpeed, bool isKnifeOpen, int _part, int point)
        {

            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
              DoubleIsError(Relcorner) || DoubleIsError(cutdis_start) || DoubleIsError(Real_Relcorner) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
              || DoubleIsError(recalculatey_start))
                DataError(2050);

            //利用静频加点来模拟
            bool b = StartPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                // With the knife raised, this variant positions with G1 rather than G0, at
                // curAngle plus Real_Relcorner.
                if (isknifeup)
                    XYZMove_G1(wr, recalculatex_start, recalculatey_start, curAngle + Real_Relcorner);
                else
                {
                    List<double> nowdisX = new List<double>();
                    List<double> nowdisY = new List<double>();
                    List<double> nowAngle = new List<double>();//从工艺角度过渡到真实角度
                    // The I-point interpolator runs from Now to Next while the angle moves from
                    // curAngle toward curAngle+Real_Relcorner.
                    CalXYPosWithZPos_ICut(curAngle, NowPosX, NowPosY, //这里用的是原始角度angle，而不是angle_add
                                        curAngle + Real_Relcorner,
                                        NextPosX, NextPosY,
                                        MINDIS,
                                        ref nowdisX, ref nowdisY, ref nowAngle);
                    for (int i = 0; i < nowdisX.Count; i++)//ic只需要在角度变换的时候再遍历一次，已经开始执行的时候不需要
                    {
                        //这里不用处理run结束的情况，否则ic执行完无法加速
                        XYZMove_CUTG1(wr, nowdisX[i], nowdisY[i], nowAngle[i], _curCutSpeed, _curCutSpeed, _curUSpeed, isKnifeOpen, _part, point);
                    }
                }
                // The tracked angle advances by Relcorner even though the moves aimed at
                // Real_Relcorner. For example, with curAngle 0, Relcorner 90 and Real_Relcorner
                // 80, the moves aim at 80 and curAngle becomes 90.
                curAngle = curAngle + Relcorner;
            }
        }
        /// <summary>
        /// MyStreamWriter counterpart with the same split between emitted and tracked angle.
        /// </summary>
        private static void corner_Icut(MyStreamWriter wr, double NowPosX, double NowPosY, double NextPosX, double NextPosY,
          double Relcorner, double Real_Relcorner, double cutdis_start, double cutdis_end, ref double recalculatex_start, ref double recalculatey_start, ref bool isReachEnd, ref double curAngle, bool isknifeup, double _curCutSpeed, double _curUSpeed, bool isKnifeOpen, int _part, int point)
        {

            if (DoubleIsError(NowPosX) || DoubleIsError(NowPosY) || DoubleIsError(NextPosX) || DoubleIsError(NextPosY) ||
              DoubleIsError(Relcorner) || DoubleIsError(cutdis_start) || DoubleIsError(Real_Relcorner) || DoubleIsError(cutdis_end) || DoubleIsError(recalculatex_start)
              || DoubleIsError(recalculatey_start))
                DataError(2050);

            //利用静频加点来模拟
            bool b = StartPos_CutDown(NowPosX, NowPosY, NextPosX, NextPosY,
              cutdis_start, cutdis_end, ref recalculatex_start, ref recalculatey_start, ref isReachEnd);
            if (b)
            {
                if (isknifeup)
                    XYZMove_G1(wr, recalculatex_start, recalculatey_start, curAngle + Real_Relcorner);
                else
                {
                    List<double> nowdisX = new List<double>();
                    List<double> nowdisY = new List<double>();
                    List<double> nowAngle = new List<double>();//从工艺角度过渡到真实角度
                    CalXYPosWithZPos_ICut(curAngle, NowPosX, NowPosY, //这里用的是原始角度angle，而不是angle_add
                                        curAngle + Real_Relcorner,
                                        NextPosX, NextPosY,
                                        MINDIS,
                                        ref nowdisX, ref nowdisY, ref nowAngle);
                    for (int i = 0; i < nowdisX.Count; i++)//ic只需要在角度变换的时候再遍历一次，已经开始执行的时候不需要
                    {
                        //这里不用处理run结束的情况，否则ic执行完无法加速
                        XYZMove_CUTG1(wr, nowdisX[i], nowdisY[i], nowAngle[i], _curCutSpeed, _curCutSpeed, _curUSpeed, isKnifeOpen, _part, point);
                    }
                }
                curAngle = curAngle + Relcorner;
            }
        }

        /// <summary>
        /// Emits a short straight plunge or drag for each I-type point in the locus, skipping the
        /// ones before TaskList.CutIndex_ICut. Each cut is followed by a NoteCutIKnife marker.
        /// </summary>
        private static void CutIKinfe(OneLocus locus, int index, StreamWriter wr)
        {
            // When the machine must wait for the U axis, a corner-speed M code and a wait on
            // WaitUMove are written first.
            if (MachineParaList.IsNeedWaitUSpeed)
            {
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutCorner));
                wr.WriteLine(GetWDIGcode(WDI.WaitUMove, 1, 20));
            }
            ChangeUVel_Cut(wr);
            int num = -1;
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                for (int j = 0; j <= locus.PosList[i].PosList.Count - 1; j++)
                {
                    if (locus.PosList[i].PosList[j].Pointtype == PointType.ICutpos)
                    {
                        num++;
                        if (num < TaskList.CutIndex_ICut) continue; //渐进式加入I点
                        // X1/Y1 come from the linked IVUCutPos and X3/Y3 from the point itself.
                        // Both are shifted by the locus offsets before use.
                        double X1 = locus.PosList[i].PosList[j].IVUCutPos.Pos.X + locus.ChecksPikesPos_OffX;
                        double Y1 = locus.PosList[i].PosList[j].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;
                        double X3 = locus.PosList[i].PosList[j].Pos.X + locus.ChecksPikesPos_OffX;
                        double Y3 = locus.PosList[i].PosList[j].Pos.Y + locus.ChecksPikesPos_OffY;
                        double DisLenI = SimpleParaList.ICutDis > 0 ? SimpleParaList.ICutDis : locus.PosList[i].PosList[j].IVUCutPos.CutLen;
                        // The end point is computed from X3,Y3 toward X1,Y1 by
                        // EndPosX_I/EndPosY_I. It is then mapped to cut coordinates relative to
                        // the locus box minimum.
                        double recaulculatex_stop = CutCtrl.ChangedataToCutX(EndPosX_I(X3, Y3, X1, Y1), locus.B_Rect.MinX);
                        double recaulculatey_stop = CutCtrl.ChangedataToCutY(EndPosY_I(X3, Y3, X1, Y1), locus.B_Rect.MinY);
                        double recalculatex_start = CutCtrl.ChangedataToCutX(X3, locus.B_Rect.MinX);
                        double recalculatey_start = CutCtrl.ChangedataToCutY(Y3, locus.B_Rect.MinY);
                        double cur_Angle = locus.PosList[i].PosList[j].ICutAbsAngle;

                        // The current knife width decides between a plunge-only cut and a drag cut
                        // below.
                        double knifewidth_now_totest = KnifeWidthNow_GRealTime;

                        double newrecalculatex_start = 0;
                        double newrecalculatey_start = 0;
                        double newrecalculatex_stop = 0;
                        double newrecalculatey_stop = 0;
                        RaiseKnife(wr);
                        if (DisLenI < knifewidth_now_totest)  // I点的开始，刀只切了一半
                        {
                            bool isreach = EndPos_CutDown(recalculatex_start, recalculatey_start, recaulculatex_stop, recaulculatey_stop, 0,
                            ref newrecalculatex_stop, ref newrecalculatey_stop);
                            XYZMove_G1(wr, newrecalculatex_stop, newrecalculatey_stop, cur_Angle);
                            DropKnife(wr);
                        }
                        else
                        {
                            bool isreach = false;
                            // Otherwise the start and end are both trimmed with zero distances.
                            // The knife moves raised to the start, drops, and drags to the end at
                            // a fixed cur_Angle.
                            isreach = StartPos_CutDown(recalculatex_start, recalculatey_start, recaulculatex_stop, recaulculatey_stop,
                           0, 0, ref newrecalculatex_start, ref newrecalculatey_start, ref isreach);
                            isreach = EndPos_CutDown(recalculatex_start, recalculatey_start, recaulculatex_stop, recaulculatey_stop,
                                 0, ref newrecalculatex_stop, ref newrecalculatey_stop);
                            XYZMove_G1(wr, newrecalculatex_start, newrecalculatey_start, cur_Angle);
                            DropKnife(wr);
                            XYZMove_G1(wr, newrecalculatex_stop, newrecalculatey_stop, cur_Angle);
                        }
                        NoteCutIKnife(wr);
                    }
                }
            }

        }
        /// <summary>
        /// MyStreamWriter version with the same selection and geometry. It writes no raise before
        /// the move and raises after each cut instead.
        /// </summary>
        private static void CutIKinfe(OneLocus locus, int index,MyStreamWriter wr)
        {
             if (MachineParaList.IsNeedWaitUSpeed)
            {
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutCorner));
                wr.WriteLine(GetWDIGcode(WDI.WaitUMove, 1, 20));
            }
            ChangeUVel_Cut(wr);
            int num = -1;
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                for (int j = 0; j <= locus.PosList[i].PosList.Count - 1; j++)
                {
                    if (locus.PosList[i].PosList[j].Pointtype == PointType.ICutpos)
                    {
                        num++;
                        if (num < TaskList.CutIndex_ICut) continue; //渐进式加入I点
                        double X1 = locus.PosList[i].PosList[j].IVUCutPos.Pos.X + locus.ChecksPikesPos_OffX;
                        double Y1 = locus.PosList[i].PosList[j].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;
                        double X3 = locus.PosList[i].PosList[j].Pos.X + locus.ChecksPikesPos_OffX;
                        double Y3 = locus.PosList[i].PosList[j].Pos.Y + locus.ChecksPikesPos_OffY;
                        double DisLenI = SimpleParaList.ICutDis > 0 ? SimpleParaList.ICutDis : locus.PosList[i].PosList[j].IVUCutPos.CutLen;
                        double recaulculatex_stop = CutCtrl.ChangedataToCutX(EndPosX_I(X3, Y3, X1, Y1), locus.B_Rect.MinX);
                        double recaulculatey_stop = CutCtrl.ChangedataToCutY(EndPosY_I(X3, Y3, X1, Y1), locus.B_Rect.MinY);
                        double recalculatex_start = CutCtrl.ChangedataToCutX(X3, locus.B_Rect.MinX);
                        double recalculatey_start = CutCtrl.ChangedataToCutY(Y3, locus.B_Rect.MinY);
                        double cur_Angle = locus.PosList[i].PosList[j].ICutAbsAngle;

                        double knifewidth_now_totest = KnifeWidthNow_GRealTime;

                        double newrecalculatex_start = 0;
                        double newrecalculatey_start = 0;
                        double newrecalculatex_stop = 0;
                        double newrecalculatey_stop = 0;

                        if (DisLenI < knifewidth_now_totest)  // I点的开始，刀只切了一半
                        {
                            bool isreach = EndPos_CutDown(recalculatex_start, recalculatey_start, recaulculatex_stop, recaulculatey_stop, 0,
                            ref newrecalculatex_stop, ref newrecalculatey_stop);
                            XYZMove_G1(wr, newrecalculatex_stop, newrecalculatey_stop, cur_Angle);
                            DropKnife(wr);
                        }
                        else
                        {
                            bool isreach = false;
                            isreach = StartPos_CutDown(recalculatex_start, recalculatey_start, recaulculatex_stop, recaulculatey_stop,
                           0, 0, ref newrecalculatex_start, ref newrecalculatey_start, ref isreach);
                            isreach = EndPos_CutDown(recalculatex_start, recalculatey_start, recaulculatex_stop, recaulculatey_stop,
                                 0, ref newrecalculatex_stop, ref newrecalculatey_stop);
                            XYZMove_G1(wr, newrecalculatex_start, newrecalculatey_start, cur_Angle);
                            DropKnife(wr);
                            XYZMove_G1(wr, newrecalculatex_stop, newrecalculatey_stop, cur_Angle);
                        }
                        RaiseKnife(wr,false,true);
                        NoteCutIKnife(wr);
                    }
                }
            }

        }
        /// <summary>
        /// Writes the residual-cloth marker with the line number cast to uint. A negative number
        /// wraps to a large value unless compiled in a checked context.
        /// </summary>
        private static void NoteResidualClothLine(StreamWriter wr, int linenum)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteResidualClothLine, (uint)linenum));
        }
        /// <summary>
        /// CalTNum packs the part number and line number into the single value carried by the
        /// cut-line marker.
        /// </summary>
        private static void NoteCuted(StreamWriter wr, int locuspartnum, int linenum)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteCutLine, CalTNum(locuspartnum, linenum)));

        }
        /// <summary>
        /// MyStreamWriter counterpart of the cut-line marker.
        /// </summary>
        private static void NoteCuted(MyStreamWriter wr, int locuspartnum, int linenum)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteCutLine, CalTNum(locuspartnum,linenum)));
        }
        /// <summary>
        /// The I-knife marker always carries the value 0.
        /// </summary>
        private static void NoteCutIKnife(StreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteCutIKnife, 0));
        }
        private static void NoteCutIKnife(MyStreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteCutIKnife, 0));
        }
        /// <summary>
        /// Writes the cloth-piece marker with the locus number as uint.
        /// </summary>
        private static void NoteClothCuted(StreamWriter wr, int locusnum)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteCutClothPiece, (uint)locusnum));
        }
        private static void NoteClothCuted(MyStreamWriter wr, int locusnum)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteCutClothPiece, (uint)locusnum));
        }
        /// <summary>
        /// Uses the same cloth-piece M code as NoteClothCuted, but the value is derived from the
        /// origin coordinates by CalPubchedTNum.
        /// </summary>
        private static void NoteOrg(StreamWriter wr, double orgx, double orgy)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NoteCutClothPiece, CalPubchedTNum(orgx, orgy)));
        }
        /// <summary>
        /// Encodes the punched flag as 1 for true and 0 for false.
        /// </summary>
        private static void NoteIsPunched(StreamWriter wr, bool value)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NotePunch, (uint)(value == true ? 1 : 0)));
        }
        private static void NoteIsPunched(MyStreamWriter wr, bool value)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.NotePunch, (uint)(value == true ? 1 : 0)));
        }
    }
}
