/*
 * Post-processes one cutting path (a locus) before motion output. RemoveRepetLine resamples each
 * polyline and flags samples lying within RemRepetLineMaxDis of earlier loci in dxfdata.LocusList.
 * It then unflags overlaps shorter than RemRepetLineMinLength and builds a new OneLocus whose
 * polylines are split where the flagged stretches were. preDeal_New_NowNow works in place: it
 * assigns per-point speeds (curvature bands through getqulvSpeed for spline runs), inserts points
 * on straight segments at Global.CurveMinDis and merges short stretches after corners within the
 * knife width. It then calls XiangLinDec (outside long-line mode only), getMoDaoDian and
 * getspeed_New1111 in that order, so they read the LineDis values those passes rewrote. Settings
 * come from the static MachineParaList, SimpleParaList and CutParaList.
 */
using System;
using System.Collections.Generic;

namespace CutControl
{
    partial class GCodeProduce
    {
        /// <summary>
        /// 去除重合线
        /// </summary>
        public static OneLocus RemoveRepetLine(OneCutData dxfdata, OneLocus locus, int locusID)
        {
            // pinlie holds one removeL_Part per polyline of locus, in the same order. Each sample
            // keeps PartIndex and PosIndex so the rebuild at the end can copy the original
            // LocusPos back out of locus.PosList.
            List<removeL_Part> pinlie = new List<removeL_Part>();
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                removeL_Part onepart = new removeL_Part();
                List<removeL_Point> templist = onepart.PosList;
                removeL_Point onedian;
                // Each segment j→j+1 contributes its start vertex plus any resampled points. The
                // last vertex is appended after this loop, so the originals stay in order with the
                // new points between them.
                for (int j = 0; j < locus.PosList[i].PosList.Count - 1; j++)
                {
                    double x0, y0, x1, y1;
                    x0 = locus.PosList[i].PosList[j].Pos.X;
                    y0 = locus.PosList[i].PosList[j].Pos.Y;
                    x1 = locus.PosList[i].PosList[j + 1].Pos.X;
                    y1 = locus.PosList[i].PosList[j + 1].Pos.Y;
                    double r;
                    removeL_Point p = new removeL_Point();
                    p.X = x0;
                    p.Y = y0;
                    p.PartIndex = i;
                    p.PosIndex = j;
                    p.IsNewPoint = false;
                    // Any point type other than Locuspos counts as an ICut point. The overlap pass
                    // below never flags such points and never flags a point whose successor is
                    // one.
                    p.IsICutPoint = locus.PosList[i].PosList[j].Pointtype == PointType.Locuspos ? false : true;
                    p.isDec = false;
                    p.AbsAngle = locus.PosList[i].PosList[j].AbsCorner;
                    templist.Add(p);
                    double lineLength = Math.Sqrt((x0 - x1) * (x0 - x1) + (y0 - y1) * (y0 - y1));
                    int disi = 1;
                    int now = 1;
                    // Walks r down from lineLength in steps of disi (1), adding one new point per
                    // step while more than 1.5 remains. Example: lineLength 5 gives r = 4, 3, 2
                    // (three new points) and stops at r = 1. A segment of 2.5 or less gets none.
                    while (true)
                    {
                        r = lineLength - now * disi;//还剩的距离
                        if (r > 1.5)
                        {
                            double x = 0;
                            double y = 0;
                            // CalOneOffsetPosOfLine places the point from the segment end (x1,
                            // y1), using the start vertex's AbsCorner and distance r.
                            CalOneOffsetPosOfLine(x1, y1, locus.PosList[i].PosList[j].AbsCorner, r, ref x, ref y);
                            removeL_Point p2 = new removeL_Point();
                            p2.X = x;
                            p2.Y = y;
                            p2.PartIndex = i;
                            p2.PosIndex = j;
                            p2.IsICutPoint = false;
                            p2.IsNewPoint = true;
                            p2.isDec = false;
                            p2.AbsAngle = locus.PosList[i].PosList[j].AbsCorner;
                            templist.Add(p2);
                        }
                        else
                        {
                            break;
                        }
                        now++;
                    }

                }
                onedian = new removeL_Point();
                onedian.X = locus.PosList[i].PosList[locus.PosList[i].PosList.Count - 1].Pos.X;
                onedian.Y = locus.PosList[i].PosList[locus.PosList[i].PosList.Count - 1].Pos.Y;
                onedian.PartIndex = i;
                onedian.PosIndex = locus.PosList[i].PosList.Count - 1;
                onedian.IsICutPoint = locus.PosList[i].PosList[locus.PosList[i].PosList.Count - 1].Pointtype == PointType.Locuspos ? false : true;
                onedian.IsNewPoint = false;
                onedian.isDec = false;
                onedian.AbsAngle = locus.PosList[i].PosList[locus.PosList[i].PosList.Count - 1].AbsCorner;
                templist.Add(onedian);
                // A part is closed when its first and last vertex agree within 0.1 in both X and
                // Y; single-vertex parts are open. For closed parts, an overlap wrapping across
                // the start is later measured as startdis + enddis.
                if (locus.PosList[i].PosList.Count > 1)
                {
                    if (Math.Abs(locus.PosList[i].PosList[0].Pos.X - locus.PosList[i].PosList[locus.PosList[i].PosList.Count - 1].Pos.X) < 0.1 &&
                    Math.Abs(locus.PosList[i].PosList[0].Pos.Y - locus.PosList[i].PosList[locus.PosList[i].PosList.Count - 1].Pos.Y) < 0.1)
                        onepart.IsClosed = true;
                    else
                        onepart.IsClosed = false;
                }
                else
                    onepart.IsClosed = false;
                pinlie.Add(onepart);
            }
            // Overlap pass: every sample point is compared with the segments of loci 0..locusID-1
            // in dxfdata.LocusList. A locus is therefore tested only against loci before it, and
            // with locusID 0 nothing is flagged.
            for (int i = 0; i < pinlie.Count; i++)
            {
                for (int j = 0; j < pinlie[i].PosList.Count; j++)
                {
                    double x;
                    double y;
                    double dis = 0;
                    // k also stops at the end of LocusList when locusID is larger than its count.
                    for (int k = 0; k < locusID; k++)
                    {
                        if (k >= dxfdata.LocusList.Count)
                        {
                            break;
                        }
                        // Bounding-box prefilter: if locus k's B_Rect lies more than
                        // RemRepetLineMaxDis beyond this locus's box on any side, none of its
                        // segments can be that close, so the locus is skipped.
                        if (dxfdata.LocusList[k].B_Rect.MaxX < locus.B_Rect.MinX - MachineParaList.RemRepetLineMaxDis || dxfdata.LocusList[k].B_Rect.MaxY < locus.B_Rect.MinY - MachineParaList.RemRepetLineMaxDis ||
                            dxfdata.LocusList[k].B_Rect.MinX > locus.B_Rect.MaxX + MachineParaList.RemRepetLineMaxDis || dxfdata.LocusList[k].B_Rect.MinY > locus.B_Rect.MaxY + MachineParaList.RemRepetLineMaxDis)
                        {
                            continue;
                        }
                        x = pinlie[i].PosList[j].X;
                        y = pinlie[i].PosList[j].Y;
                        // A point flagged by an earlier locus needs no further checks.
                        if (pinlie[i].PosList[j].isDec)
                            continue;

                        for (int m = 0; m < dxfdata.LocusList[k].PosList.Count; m++)
                        {
                            for (int n = 0; n < dxfdata.LocusList[k].PosList[m].PosList.Count - 1; n++)
                            {
                                double x0, y0, x1, y1;
                                x0 = dxfdata.LocusList[k].PosList[m].PosList[n].Pos.X;
                                y0 = dxfdata.LocusList[k].PosList[m].PosList[n].Pos.Y;
                                x1 = dxfdata.LocusList[k].PosList[m].PosList[n + 1].Pos.X;
                                y1 = dxfdata.LocusList[k].PosList[m].PosList[n + 1].Pos.Y;
                                // PointToSegDist reports through its return value whether dis was
                                // set. Only then is the distance compared with RemRepetLineMaxDis.
                                if (PointToSegDist(x, y, x0, y0, x1, y1, ref dis))
                                {
                                    if (dis < MachineParaList.RemRepetLineMaxDis)
                                    {
                                        // isDec on point j stands for the stretch from j to j+1,
                                        // so both ends must be ordinary points; the last point has
                                        // no following stretch and only needs to be ordinary
                                        // itself. The break leaves only the segment loop of part
                                        // m; later parts of locus k are still scanned, but the
                                        // flag is already set.
                                        if (j < pinlie[i].PosList.Count - 1 && (!pinlie[i].PosList[j + 1].IsICutPoint) && (!pinlie[i].PosList[j].IsICutPoint))
                                        {
                                            pinlie[i].PosList[j].isDec = true;
                                            break;
                                        }
                                        if (j == pinlie[i].PosList.Count - 1 && (!pinlie[i].PosList[j].IsICutPoint))
                                        {
                                            pinlie[i].PosList[j].isDec = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            // startdis sums the distances from each flagged point to its successor, from index 0
            // until the first unflagged point. startdis_Endindex records the index just past that
            // leading run. Example: points 0, 1, 2 flagged at spacing 1 and point 3 unflagged give
            // startdis 3 and startdis_Endindex 3.
            for(int i = 0; i < pinlie.Count; i++)
            {
                   for(int j = 0; j < pinlie[i].PosList.Count-1;j++)
                   {
                       if(pinlie[i].PosList[j].isDec)
                       {
                           double nx2;
                           double nx1;
                           double ny2;
                           double ny1;
                           double n = 0;
                           nx2 = pinlie[i].PosList[j+1].X;
                           nx1 = pinlie[i].PosList[j].X;
                           ny2 = pinlie[i].PosList[j+1].Y;
                           ny1 = pinlie[i].PosList[j].Y;
                           n = Math.Sqrt((nx2-nx1)*(nx2-nx1)+(ny2-ny1)*(ny2-ny1));
                           pinlie[i].startdis += n;
                           pinlie[i].startdis_Endindex = j + 1;
                       }
                       else
                       {
                           break;
                       }
                   }
                // enddis does the same backward from the last point. It stops while still above
                // startdis_Endindex + 1, so it does not run back into the leading run.
                for (int j = pinlie[i].PosList.Count - 1; j > pinlie[i].startdis_Endindex + 1 ; j--)
                {
                    if (pinlie[i].PosList[j].isDec)
                    {
                        double nx2;
                        double nx1;
                        double ny2;
                        double ny1;
                        double n = 0;
                        nx2 = pinlie[i].PosList[j - 1].X;
                        nx1 = pinlie[i].PosList[j].X;
                        ny2 = pinlie[i].PosList[j - 1].Y;
                        ny1 = pinlie[i].PosList[j].Y;
                        n = Math.Sqrt((nx2 - nx1) * (nx2 - nx1) + (ny2 - ny1) * (ny2 - ny1));
                        pinlie[i].enddis += n;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Run filter: consecutive flagged points form runs, and a run's length is the sum of
            // distances between its consecutive points. A run shorter than RemRepetLineMinLength
            // is unflagged again, so short overlaps are still cut. Example: a run at indices 4..7
            // with spacing 1 has sumdis 3; with a minimum of 5, all four points are cleared.
            for (int i = 0; i < pinlie.Count; i++)
            {
                double sumdis = 0;
                bool IsStart = false;
                int startindex = 0;
                int endindex = 0;
                for (int j = 0; j < pinlie[i].PosList.Count; j++)
                {
                    if (IsStart)
                    {
                        if (pinlie[i].PosList[j].isDec)
                        {
                             if(j>0)
                             {
                            double nx2;
                            double nx1;
                            double ny2;
                            double ny1;
                            double n = 0;
                            nx2 = pinlie[i].PosList[j - 1].X;
                            nx1 = pinlie[i].PosList[j].X;
                            ny2 = pinlie[i].PosList[j - 1].Y;
                            ny1 = pinlie[i].PosList[j].Y;
                            n = Math.Sqrt((nx2 - nx1) * (nx2 - nx1) + (ny2 - ny1) * (ny2 - ny1));
                            sumdis = sumdis + n;
                            }
                            else
                            {
                                startindex = j ;
                                IsStart = true;
                            }
                            // A run that reaches the last point is judged here, because no
                            // unflagged point follows to end it.
                            if(j == pinlie[i].PosList.Count-1)//到达最后一个点
                            {
                                endindex = j;
                                // In a closed part the run at the end continues into the run at
                                // the start across the seam. The combined startdis + enddis
                                // replaces sumdis.
                                if(pinlie[i].IsClosed)
                                {
                                    sumdis = pinlie[i].startdis + pinlie[i].enddis;
                                }
                                if (sumdis < MachineParaList.RemRepetLineMinLength)
                                {
                                    for (int k = startindex; k < pinlie[i].PosList.Count; k++)
                                    {
                                        if (k > endindex)
                                        {
                                            break;
                                        }
                                        pinlie[i].PosList[k].isDec = false;
                                    }
                                    sumdis = 0;
                                }
                            }
                        }
                        else
                        {
                            // The run ends at the point before the first unflagged one.
                            endindex = j - 1;
                            IsStart = false;
                            // A run starting at index 0 of a closed part is the continuation of
                            // the end run, so it is judged by the same wrap-around length.
                            if(startindex == 0 && pinlie[i].IsClosed)
                            {
                                sumdis = pinlie[i].startdis + pinlie[i].enddis;
                            }
                            if (sumdis < MachineParaList.RemRepetLineMinLength)
                            {
                                    for (int k = startindex; k < pinlie[i].PosList.Count; k++)
                                    {
                                        if (k > endindex)
                                        {
                                            break;
                                        }
                                        pinlie[i].PosList[k].isDec = false;
                                    }
                            }
                            // sumdis is reset whether or not the run was cleared, so each run is
                            // measured on its own.
                            sumdis = 0;
                        }
                    }
                    else
                    {
                        if (pinlie[i].PosList[j].isDec)
                        {
                            startindex = j;
                            IsStart = true;
                        }
                    }
                }
            }
            // Rebuild: lo1 takes locus's other data through CopyLocusData, and its polylines are
            // rebuilt from the kept points. PosID is renumbered from 1 across all new polylines.
            OneLocus lo1 = new OneLocus();
            CutCtrl.CopyLocusData(locus, lo1);
            lo1.PosList.Clear();
            OnePosList plist1 = new OnePosList();
            int currentnum = 1;
            // isavilable true means the next kept original point must open a new OnePosList.
            // Before a list is opened, the previous one is dropped if it holds fewer than two
            // points.
            bool isavilable = true;
            for (int i = 0; i < pinlie.Count; i++)
            {
                bool isstart = false;
                isavilable = true;
                for (int j = 0; j < pinlie[i].PosList.Count; j++)
                {
                    if (!isstart)
                    {
                        // The first flagged point of a run is kept as the end of the current
                        // polyline, because the removed stretch starts from it. Later flagged
                        // points of the run are skipped in the branch below.
                        if (pinlie[i].PosList[j].isDec)
                        {
                            isstart = true;
                            // A flagged point with nothing before it in plist1 has no polyline to
                            // end, so it is dropped.
                            if (plist1 == null || plist1.PosList.Count == 0)
                            {
                                continue;
                            }
                            if (!pinlie[i].PosList[j].IsNewPoint)
                            {
                                // Reached only at index 0 of a part. The point opens a one-point
                                // list, which a later list opening drops if it still has fewer
                                // than two points.
                                if (isavilable)
                                {
                                    if (lo1.PosList.Count > 0)
                                    {
                                        if (lo1.PosList[lo1.PosList.Count - 1].PosList.Count < 2)
                                            lo1.PosList.RemoveAt(lo1.PosList.Count - 1);
                                    }
                                    plist1 = new OnePosList();
                                    lo1.PosList.Add(plist1);
                                    isavilable = false;
                                }
                                LocusPos pos3 = new LocusPos();
                                int pPartIndex = pinlie[i].PosList[j].PartIndex;
                                int pPosIndex = pinlie[i].PosList[j].PosIndex;
                                CutCtrl.CopyPosData(locus.PosList[pPartIndex].PosList[pPosIndex], pos3);
                                pos3.PosID = currentnum;
                                currentnum++;
                                plist1.PosList.Add(pos3);
                            }
                            else
                            {
                                // A resampled point has no source LocusPos, so one is built from
                                // the sample. It takes the sample's position and AbsAngle,
                                // relative corner 0, Locuspos type, no cut-down and automatic
                                // knife raise.
                                LocusPos pos3 = new LocusPos();
                                pos3.AbsCorner = pinlie[i].PosList[j].AbsAngle;
                                pos3.CutDown = false;
                                pos3.RelCorner = 0;
                                pos3.Pointtype = PointType.Locuspos;
                                pos3.Pos.X = pinlie[i].PosList[j].X;
                                pos3.Pos.Y = pinlie[i].PosList[j].Y;
                                pos3.RaiseCut = KnifeRaise.Auto;
                                pos3.PosID = currentnum;
                                currentnum++;
                                plist1.PosList.Add(pos3);
                            }
                            // Setting isavilable again makes the first kept point after the
                            // removed stretch open a fresh polyline.
                            isavilable = true;
                        }
                        else
                        {
                            // Outside removed stretches, only original vertices are copied.
                            // Unflagged resampled points are left out, so kept pieces keep their
                            // original vertex layout.
                            if (!pinlie[i].PosList[j].IsNewPoint)
                            {
                                if (isavilable)
                                {
                                    if (lo1.PosList.Count > 0)
                                    {
                                        if (lo1.PosList[lo1.PosList.Count - 1].PosList.Count < 2)
                                            lo1.PosList.RemoveAt(lo1.PosList.Count - 1);
                                    }
                                    plist1 = new OnePosList();
                                    lo1.PosList.Add(plist1);
                                    isavilable = false;
                                }
                                LocusPos pos3 = new LocusPos();
                                int pPartIndex = pinlie[i].PosList[j].PartIndex;
                                int pPosIndex = pinlie[i].PosList[j].PosIndex;
                                CutCtrl.CopyPosData(locus.PosList[pPartIndex].PosList[pPosIndex], pos3);
                                pos3.PosID = currentnum;
                                currentnum++;
                                plist1.PosList.Add(pos3);
                            }
                        }
                    }
                    else
                    {
                        // Inside a run, flagged points are skipped. The first unflagged point ends
                        // the run and starts the next polyline; if it is a resampled point, its
                        // coordinates mark where the overlap ended.
                        if (pinlie[i].PosList[j].isDec)
                            continue;
                        else
                        {
                            isstart = false;

                            if (isavilable)
                            {
                                if (lo1.PosList.Count > 0)
                                {
                                    if (lo1.PosList[lo1.PosList.Count - 1].PosList.Count < 2)
                                        lo1.PosList.RemoveAt(lo1.PosList.Count - 1);
                                }
                                plist1 = new OnePosList();
                                lo1.PosList.Add(plist1);
                                isavilable = false;
                            }
                            LocusPos pos3 = new LocusPos();
                            if (!pinlie[i].PosList[j].IsNewPoint)
                            {
                                int pPartIndex = pinlie[i].PosList[j].PartIndex;
                                int pPosIndex = pinlie[i].PosList[j].PosIndex;
                                CutCtrl.CopyPosData(locus.PosList[pPartIndex].PosList[pPosIndex], pos3);
                                pos3.PosID = currentnum;
                                currentnum++;
                                plist1.PosList.Add(pos3);
                            }
                            else
                            {
                                pos3.AbsCorner = pinlie[i].PosList[j].AbsAngle;
                                pos3.CutDown = false;
                                pos3.RelCorner = 0;
                                pos3.Pointtype = PointType.Locuspos;
                                pos3.Pos.X = pinlie[i].PosList[j].X;
                                pos3.Pos.Y = pinlie[i].PosList[j].Y;
                                pos3.RaiseCut = KnifeRaise.Auto;
                                pos3.PosID = currentnum;
                                currentnum++;
                                plist1.PosList.Add(pos3);
                            }
                        }
                    }
                }
            }
            return lo1; 
        }

        /// <summary>
        /// 根据曲率取速度
        /// </summary>
        private static double getqulvSpeed(double qulv)
        {
            // Maps a curvature value to a speed band. Values up to 50, 100, 150, 200, 400, 800 and
            // 1000 use SplineSpeed_50 through SplineSpeed_1000, and anything larger uses
            // Cut_Speed_Normal. Example: 120 falls in the 100–150 band and gets SplineSpeed_150. A
            // NaN fails every comparison and also lands on normal speed.
            double speed = 0;
            if (qulv <= 50)
                speed = MachineParaList.SplineSpeed_50;
            else if (qulv > 50 && qulv <= 100)
                speed = MachineParaList.SplineSpeed_100;
            else if (qulv > 100 && qulv <= 150)
                speed = MachineParaList.SplineSpeed_150;
            else if (qulv > 150 && qulv <= 200)
                speed = MachineParaList.SplineSpeed_200;
            else if (qulv > 200 && qulv <= 400)
                speed = MachineParaList.SplineSpeed_400;
            else if (qulv > 400 && qulv <= 800)
                speed = MachineParaList.SplineSpeed_800;
            else if (qulv > 800 && qulv <= 1000)
                speed = MachineParaList.SplineSpeed_1000;
            else
                speed = SimpleParaList.Cut_Speed_Normal;
            // Band speeds are capped so a spline stretch never runs faster than normal cutting
            // speed.
            if (speed > SimpleParaList.Cut_Speed_Normal)
                speed = SimpleParaList.Cut_Speed_Normal;
            return speed;
        }

        /// <summary>
        /// Every loop in this method inserts or removes points while iterating over PosList, so
        /// each one re-reads PosList.Count instead of caching it. The passes run in a fixed order:
        /// speeds, densification, corner merge, then the follow-up calls.
        /// </summary>
        private static void preDeal_New_NowNow(OneCutData dxfdata, OneLocus locus, int index, bool isRemoveRepetLine)
        {
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDeal1");
            if (dxfdata == null)
                return;
            // Sets how many points one curvature window may span, about 30 units at CurveMinDis
            // spacing. Example: CurveMinDis 0.5 gives 60.
            int splineScanCount = (int)(30 / Global.CurveMinDis);
            locus.M_SpeedList.Clear();
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea2");
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                double minQulv = 0;
                for (int j = 0; j < locus.PosList[i].PosList.Count; j++)
                {
                    LocusPos pos = locus.PosList[i].PosList[j];
                    pos.IsModaoDian = false;
                    if (pos.IsSpline)
                    {
                        int startindex = j;
                        int endindex = j;
                        minQulv = 10000;
                        int t = 0;
                        // The window runs from j over consecutive points of the same spline (same
                        // SplineIndex), up to splineScanCount of them. It keeps the smallest QuLv
                        // among them.
                        for (; t < splineScanCount && t + j < locus.PosList[i].PosList.Count; t++)
                        {
                            LocusPos nextPos = locus.PosList[i].PosList[t + j];
                            if (!nextPos.IsSpline || nextPos.SplineIndex != pos.SplineIndex)
                            {
                                break;
                            }
                            minQulv = minQulv < nextPos.QuLv ? minQulv : nextPos.QuLv;
                            endindex = j + t;
                        }
                        // t is 0 only when splineScanCount is 0. The window then holds just point
                        // j and gets the speed for curvature 10000.
                        if (t == 0)
                            minQulv = 10000;
                        // The smallest curvature in the window sets the speed of every point in
                        // it.
                        double speed = getqulvSpeed(minQulv);
                        for (int k = startindex; k <= endindex; k++)
                        {
                            LocusPos p = locus.PosList[i].PosList[k];
                            p.RunSpeed = speed < SimpleParaList.Cut_Speed_Normal ? speed : SimpleParaList.Cut_Speed_Normal;
                            p.InitSpeed = p.RunSpeed;
                            p.RealSpeed = p.RunSpeed;
                            p.MaxSpeed = p.RunSpeed;
                            p.IsLinJinDian = false;
                        }
                        // Setting j to endindex - 1 makes the loop's j++ resume at endindex, so
                        // the last point of one window starts the next one. Example: with a scan
                        // count of 60 on a long spline starting at 0, windows cover 0–59, then
                        // 59–118, and so on.
                        if (endindex > startindex)
                            j = endindex - 1;
                    }
                    else
                    {
                        pos.RunSpeed = SimpleParaList.Cut_Speed_Normal;
                        pos.InitSpeed = pos.RunSpeed;
                        pos.RealSpeed = pos.RunSpeed;
                        pos.MaxSpeed = pos.RunSpeed;
                        pos.IsLinJinDian = false;
                    }
                }
            }
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea3");
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea4");
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                for (int j = 0; j < locus.PosList[i].PosList.Count - 1; j++)
                {
                    LocusPos pos1 = locus.PosList[i].PosList[j];
                    LocusPos pos2 = locus.PosList[i].PosList[j + 1];
                    // Segments starting at spline points or at VCutpos_S or VCutpos_M points are
                    // not subdivided.
                    if (pos1.IsSpline || pos1.Pointtype == PointType.VCutpos_S || pos1.Pointtype == PointType.VCutpos_M)
                        continue;
                    double step = Global.CurveMinDis;
                    if (CutParaList.IsLongLineCutType)
                    {
                        bool isJumped = false;
                        List<LocusPos> newPosList = new List<LocusPos>();
                        // Points stop 0.5 short of the segment end, so none lands almost on pos2.
                        for (int n = 1; n * step < pos1.LineDis - 0.5; n++)
                        {
                            if (!isJumped && n * step >= 20)
                            {
                                int jumpTo = (int)((pos1.LineDis - 20) / step);
                                if (jumpTo > n)
                                    n = jumpTo;
                                isJumped = true;
                            }
                            double x0 = pos1.Pos.X;
                            double y0 = pos1.Pos.Y;
                            double x1 = pos2.Pos.X;
                            double y1 = pos2.Pos.Y;
                            double len = pos1.LineDis;
                            // Interpolation divides by pos1.LineDis, which must equal the distance
                            // from pos1 to pos2 at this point.
                            double x = x0 + (x1 - x0) * step * n / len;
                            double y = y0 + (y1 - y0) * step * n / len;
                            LocusPos newPos = new LocusPos();
                            newPos.RunSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.MaxSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.InitSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.IsLinJinDian = false;
                            newPos.RealSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.AbsCorner = pos1.AbsCorner;
                            newPos.RelCorner = 0;
                            newPos.Pos.X = x;
                            newPos.Pos.Y = y;
                            newPos.PosID = Global.CutDataID;
                            newPos.IsSpline = false;
                            newPosList.Add(newPos);
                        }
                        if (newPosList.Count > 0)
                        {
                            // After insertion, LineDis is recomputed for pos1, for each new point
                            // and for the last new point, so each holds the distance to its
                            // successor. j advances with every insert, so the outer loop resumes
                            // at pos2.
                            for (int k = 0; k < newPosList.Count; k++)
                            {
                                if (k == 0)
                                {
                                    pos1 = locus.PosList[i].PosList[j];
                                    pos1.LineDis = FileReader.Dis(pos1.Pos.X, pos1.Pos.Y, newPosList[k].Pos.X, newPosList[k].Pos.Y);
                                }
                                if (k < newPosList.Count - 1)
                                    newPosList[k].LineDis = FileReader.Dis(newPosList[k].Pos.X, newPosList[k].Pos.Y, newPosList[k + 1].Pos.X, newPosList[k + 1].Pos.Y);
                                if (k == newPosList.Count - 1)
                                    newPosList[k].LineDis = FileReader.Dis(newPosList[k].Pos.X, newPosList[k].Pos.Y, locus.PosList[i].PosList[j + 1].Pos.X, locus.PosList[i].PosList[j + 1].Pos.Y);
                                locus.PosList[i].PosList.Insert(j + 1, newPosList[k]);
                                j++;
                            }
                        }
                    }
                    else
                    {
                        // Here pos1.LineDis shrinks to step during the first pass, so the
                        // condition fails at n = 2 and only one point is inserted per visit. The
                        // outer loop then visits the new point as pos1 and repeats from it.
                        // Example: step 1 and LineDis 3 give a point at 1, then one at 2, and stop
                        // because 1 < 0.5 fails.
                        for (int n = 1; n * step < pos1.LineDis - 0.5; n++)
                        {
                            double x0 = pos1.Pos.X;
                            double y0 = pos1.Pos.Y;
                            double x1 = pos2.Pos.X;
                            double y1 = pos2.Pos.Y;
                            double len = pos1.LineDis;
                            double x = x0 + (x1 - x0) * step * n / len;
                            double y = y0 + (y1 - y0) * step * n / len;
                            LocusPos newPos = new LocusPos();
                            newPos.RunSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.MaxSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.InitSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.IsLinJinDian = false;
                            newPos.RealSpeed = SimpleParaList.Cut_Speed_Normal;
                            newPos.AbsCorner = pos1.AbsCorner;
                            newPos.RelCorner = 0;
                            newPos.Pos.X = x;
                            newPos.Pos.Y = y;
                            pos1.LineDis = FileReader.Dis(pos1.Pos.X, pos1.Pos.Y, newPos.Pos.X, newPos.Pos.Y);
                            if (j < locus.PosList[i].PosList.Count - 1)
                                newPos.LineDis = FileReader.Dis(newPos.Pos.X, newPos.Pos.Y, locus.PosList[i].PosList[j + 1].Pos.X, locus.PosList[i].PosList[j + 1].Pos.Y);
                            // All inserted points share the current Global.CutDataID as PosID.
                            newPos.PosID = Global.CutDataID;
                            locus.PosList[i].PosList.Insert(j + 1, newPos);
                        }
                    }
                }
            }
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea5");
            // Corner merge: the start point of each part, a VCutpos_E point, or a corner sharper
            // than RotateCutAngle is an anchor. After each anchor, following Locuspos points with
            // small relative corners are removed while the covered distance stays within
            // KnifeWidthNow, turning that short stretch into one segment.
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                double sumdis = 0;
                bool isRemoved = false;
                for (int j = 0; j < locus.PosList[i].PosList.Count - 1; j++)
                {
                    LocusPos pos = locus.PosList[i].PosList[j];
                    if (j != 0 && pos.Pointtype != PointType.VCutpos_E && !(Math.Abs(pos.RelCorner) > SimpleParaList.RotateCutAngle))
                        continue;
                    sumdis += pos.LineDis;
                    // A segment from the anchor that is already longer than the knife width leaves
                    // nothing to merge.
                    if (sumdis > CutParaList.KnifeWidthNow)
                    {
                        sumdis = 0;
                        continue;
                    }
                    // The limit is checked before each removal. Example: width 2 with 0.5-long
                    // segments: checks at 0.5, 1.0, 1.5 and 2.0 each allow a removal (four
                    // points), and the check at 2.5 stops it. k stays below the last index, so a
                    // part's final point is never removed.
                    for (int k = j + 1; k < locus.PosList[i].PosList.Count - 1; k++)
                    {
                        LocusPos nextPos = locus.PosList[i].PosList[k];
                        if (nextPos.Pointtype != PointType.Locuspos || Math.Abs(nextPos.RelCorner) > SimpleParaList.RotateCutAngle || sumdis > CutParaList.KnifeWidthNow)
                        {
                            break;
                        }
                        sumdis += nextPos.LineDis;
                        locus.PosList[i].PosList.RemoveAt(k);
                        isRemoved = true;
                        k--;
                    }
                    // Once points are removed, pos gets the direction and distance to its new
                    // successor. Both pos and that successor get relative corners from their
                    // neighbours through CalAngle, rounded to 14 places, or 0 where no neighbour
                    // exists.
                    if (isRemoved)
                    {
                        isRemoved = false;
                        if (j < locus.PosList[i].PosList.Count - 1)
                        {
                            LocusPos nextPos = locus.PosList[i].PosList[j + 1];
                            pos.AbsCorner = FileReader.CalAbsAngle(pos.Pos.X, pos.Pos.Y, nextPos.Pos.X, nextPos.Pos.Y);
                            pos.LineDis = FileReader.Dis(pos.Pos.X, pos.Pos.Y, nextPos.Pos.X, nextPos.Pos.Y);
                            if (j > 0)
                            {
                                LocusPos prevPos = locus.PosList[i].PosList[j - 1];
                                pos.RelCorner = Math.Round(FileReader.CalAngle(prevPos.Pos.X, prevPos.Pos.Y, pos.Pos.X, pos.Pos.Y,
                                    pos.Pos.X, pos.Pos.Y, nextPos.Pos.X, nextPos.Pos.Y), 14);
                            }
                            else
                            {
                                pos.RelCorner = 0;
                            }
                            if (j < locus.PosList[i].PosList.Count - 2)
                            {
                                LocusPos afterPos = locus.PosList[i].PosList[j + 2];
                                nextPos.RelCorner = Math.Round(FileReader.CalAngle(pos.Pos.X, pos.Pos.Y, nextPos.Pos.X, nextPos.Pos.Y,
                                    nextPos.Pos.X, nextPos.Pos.Y, afterPos.Pos.X, afterPos.Pos.Y), 14);
                            }
                            else
                            {
                                nextPos.RelCorner = 0;
                            }
                        }
                        else
                        {
                            pos.AbsCorner = 0;
                        }
                    }
                    sumdis = 0;
                }
            }
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea6");
            // XiangLinDec runs only outside long-line mode.
            if (!CutParaList.IsLongLineCutType)
                XiangLinDec(dxfdata, locus, index);
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea7");
            // Grinding points and the final speed pass run on the densified and merged points,
            // after all insertions and removals above.
            getMoDaoDian(locus);
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea8");
            getspeed_New1111(locus);
            if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDea9");
        }

        /// <summary>
        /// 按距离计算磨刀点
        /// </summary>
        private static void getMoDaoDian(OneLocus locus)
        {
            // Grinding points are placed by distance only when the grind timing type is Dis; any
            // other type returns without changes.
            if (CutParaList.MoDao_TimeType != Enum_MoDao_TimeType.Dis)
                return;
            // sumdis carries across parts, so the length since the last grinding point counts all
            // polylines of the locus together. Each point adds the length of the segment it
            // starts.
            double sumdis = 0;
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                bool isInserted = false;
                for (int j = 0; j < locus.PosList[i].PosList.Count; j++)
                {
                    LocusPos pos = locus.PosList[i].PosList[j];
                    sumdis += pos.LineDis;
                    // The threshold is GrindDis scaled by 1000. The point whose segment crosses it
                    // is the one handled.
                    if (sumdis > SimpleParaList.GrindDis * 1000)
                    {
                        if (CutParaList.IsLongLineCutType)
                        {
                            // In long-line mode, a crossing by less than 2 is not acted on; sumdis
                            // keeps growing and the next point handles it.
                            if (sumdis < SimpleParaList.GrindDis * 1000 + 2)
                            {
                                isInserted = false;
                            }
                            else if ((!pos.IsSpline || Math.Abs(pos.RelCorner) > SimpleParaList.RotateCutAngle) && pos.LineDis > 3 && j < locus.PosList[i].PosList.Count - 1)
                            {
                                // The new point sits 1 past the threshold on this segment. This
                                // path needs a straight or sharp-corner point with a segment over
                                // 3 long that is not the last. Example: threshold 1000 and sumdis
                                // 995 before a 10-long segment give sumdis 1005, overDis 4 and
                                // partDis 6, so the point lies 6 along the segment at a running
                                // total of 1001.
                                double overDis = sumdis - SimpleParaList.GrindDis * 1000 - 1;
                                double partDis = pos.LineDis - overDis;
                                double x = pos.Pos.X + (locus.PosList[i].PosList[j + 1].Pos.X - pos.Pos.X) * partDis / pos.LineDis;
                                double y = pos.Pos.Y + (locus.PosList[i].PosList[j + 1].Pos.Y - pos.Pos.Y) * partDis / pos.LineDis;
                                LocusPos newPos = new LocusPos();
                                newPos.RunSpeed = 1;
                                newPos.MaxSpeed = 1;
                                newPos.InitSpeed = SimpleParaList.Cut_Speed_Normal;
                                newPos.IsLinJinDian = false;
                                newPos.RealSpeed = 1;
                                newPos.AbsCorner = pos.AbsCorner;
                                newPos.RelCorner = 0;
                                newPos.Pos.X = x;
                                newPos.Pos.Y = y;
                                newPos.IsSpline = false;
                                pos.LineDis = FileReader.Dis(pos.Pos.X, pos.Pos.Y, newPos.Pos.X, newPos.Pos.Y);
                                if (j < locus.PosList[i].PosList.Count - 1)
                                    newPos.LineDis = FileReader.Dis(newPos.Pos.X, newPos.Pos.Y, locus.PosList[i].PosList[j + 1].Pos.X, locus.PosList[i].PosList[j + 1].Pos.Y);
                                newPos.PosID = Global.CutDataID;
                                locus.PosList[i].PosList.Insert(j + 1, newPos);
                                // isInserted stops the next iteration, which visits the new point,
                                // from clearing its IsModaoDian flag in the below-threshold
                                // branch.
                                isInserted = true;
                                newPos.IsModaoDian = true;
                                sumdis = 0;
                            }
                            else
                            {
                                // Otherwise the current point itself becomes the grinding point
                                // and the count restarts. In this branch MaxSpeed keeps its
                                // earlier value, while the non-long-line branch below also sets it
                                // to 1.
                                isInserted = false;
                                pos.IsModaoDian = true;
                                pos.InitSpeed = SimpleParaList.Cut_Speed_Normal;
                                pos.RunSpeed = 1;
                                pos.RealSpeed = 1;
                                sumdis = 0;
                            }
                        }
                        else
                        {
                            isInserted = false;
                            pos.IsModaoDian = true;
                            pos.InitSpeed = SimpleParaList.Cut_Speed_Normal;
                            pos.RunSpeed = 1;
                            pos.RealSpeed = 1;
                            pos.MaxSpeed = 1;
                            sumdis = 0;
                        }
                    }
                    else
                    {
                        // Points below the threshold lose any earlier grinding flag, except a
                        // point inserted on the previous iteration.
                        if (!isInserted)
                            pos.IsModaoDian = false;
                        isInserted = false;
                    }
                }
            }
        }
    }
}
