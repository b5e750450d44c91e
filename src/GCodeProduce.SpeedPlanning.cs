/*
 * Plans feed speeds along cutting paths and decides, point by point, where the knife is lifted,
 * delayed or lowered early. getspeed_New1111 walks each part of locus.PosList and writes RealSpeed
 * and MaxSpeed on its LocusPos points. getspeed_New does a similar pass over the CutListData of
 * each locus.M_SpeedList entry, then flattens isolated speed peaks. The predicate and distance
 * helpers read point flags, the relative corner angle and the global parameter lists, and some
 * compare the class-level Dis and DisCoolKnife against thresholds, so their answers depend on what
 * those fields hold at call time. PointToSegDist supports decList_Get, which places candidate
 * points near a segment end and marks those lying close to earlier loci.
 */
using System;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;using System.Threading;namespace CutControl
{
    partial class GCodeProduce
    {
        /// <summary>
        /// For points after the first, this pass only ever lowers RealSpeed, so each point's
        /// incoming RealSpeed acts as its ceiling and must already be set. Each point is bounded
        /// twice. The first bound is how fast the tool could have accelerated since the nearest
        /// stop point or slower section behind it. The second is how fast it could still go and
        /// brake before the nearest stop point or slower section ahead of it.
        /// </summary>
        private static void getspeed_New1111(OneLocus locus)
        {
            // Floor for every computed limit, compared before the 60/1000 scaling; the first point
            // of each part gets it directly, scaled to 2.4.
            double AssignSpeed = 40;
            for (int part = 0; part < locus.PosList.Count; part++)
            {
                if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDeapart:" + part);
                double lastdis = 0;
                double dis = 0;
                if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDRealSp:");
                //计算每个点之后的最大速度
                for (int i = 0; i < locus.PosList[part].PosList.Count; i++)
                {
                    LocusPos pos = locus.PosList[part].PosList[i];
                    if (i == 0)
                    {
                        pos.RealSpeed = AssignSpeed * 60.0 / 1000;
                    }
                    else
                    {
                        dis = 0;
                        // Walks back from point i. dis collects the LineDis of points k..i-1, the
                        // path length from k up to i. Point i's own LineDis is left out because
                        // the forward scan and the MaxSpeed pass treat a point's LineDis as the
                        // length to the next point.
                        for (int k = i; k >= 0; k--)
                        {
                            LocusPos curpos = locus.PosList[part].PosList[k];
                            if (k != i)
                                dis += curpos.LineDis;

                            // A stop point ends the backward scan: the part start, a corner beyond
                            // RotateCutAngle, any V-cut point or an IsModaoDian point. The tool is
                            // taken to start from rest there, giving sqrt(2·GPAcc·(dis −
                            // KnifeWidthNow)). Example: GPAcc 1000, dis 50, KnifeWidthNow 2 gives
                            // sqrt(96000) ≈ 309.8, scaled by 60/1000 to about 18.6.
                            if (k == 0 || (Math.Abs(curpos.RelCorner) > SimpleParaList.RotateCutAngle) || curpos.Pointtype == PointType.VCutpos_E || curpos.Pointtype == PointType.VCutpos_S || curpos.Pointtype == PointType.VCutpos_M || curpos.IsModaoDian)
                            {
                                //有抬刀
                                double c = MachineParaList.GPAcc;
                                double realspeed = 999999999.0;

                                // Within one knife width of the stop the root argument would go
                                // negative, so the floor speed is used instead.
                                if (dis < CutParaList.KnifeWidthNow)
                                    realspeed = AssignSpeed;
                                else realspeed = Math.Sqrt(2.0 * c * (dis - CutParaList.KnifeWidthNow));
                                if (realspeed < AssignSpeed)
                                    realspeed = AssignSpeed;

                                realspeed = realspeed * 60.0 / 1000;
                                // The limit applies only when it is a valid number below the stop
                                // point's InitSpeed, and only as a minimum with the current value,
                                // so several bounds on one point can only tighten it.
                                if (DoubleIsError(realspeed) == false && (realspeed < curpos.InitSpeed))
                                    pos.RealSpeed = realspeed < pos.RealSpeed ? realspeed : pos.RealSpeed;
                                break;
                            }
                            else if (curpos.Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.Cutting)
                            {
                                double c = MachineParaList.GPAcc;
                                // An I-cut point under ICutMethod.Cutting also stops the scan, but
                                // the knife width is not subtracted here.
                                double realspeed = Math.Sqrt(2.0 * c * dis);
                                if (realspeed < AssignSpeed)
                                    realspeed = AssignSpeed;
                                realspeed = realspeed * 60.0 / 1000;
                                if (DoubleIsError(realspeed) == false && (realspeed < curpos.InitSpeed))
                                    pos.RealSpeed = realspeed < pos.RealSpeed ? realspeed : pos.RealSpeed;
                                break;
                            }


                            // k is at least 1 here because k == 0 always ends the scan above, so k
                            // - 1 is a valid index.
                            var pre = locus.PosList[part].PosList[k - 1];


                            // Only an InitSpeed step larger than 0.001 matters, and only when the
                            // earlier point is slower. These branches do not break, so every
                            // slower step between i and the nearest stop point behind it adds its
                            // own bound.
                            if (Math.Abs(pre.InitSpeed - curpos.InitSpeed) > 0.001)
                            {
                                if (pre.InitSpeed - curpos.InitSpeed > 0.0)
                                {
                                }
                                else
                                {
                                    // If the slower point is directly behind i, its InitSpeed caps
                                    // i outright. Otherwise i may have sped up from that speed
                                    // over dis: v = sqrt(v0² + 2·a·dis), with v0 brought to the
                                    // same scale by ×1000/60. Example: pre.InitSpeed 6 gives v0
                                    // 100; a 1000 and dis 20 give sqrt(50000) ≈ 223.6, scaled to
                                    // about 13.4.
                                    if (k == i) pos.RealSpeed = pre.InitSpeed < pos.RealSpeed ? pre.InitSpeed : pos.RealSpeed;
                                    else
                                    {
                                        double v1 = MachineParaList.GPAcc;

                                        // A point flagged IsLinJinDian switches the acceleration
                                        // for this bound to Beside_Dis_AccAft.
                                        if (pre.IsLinJinDian)
                                            v1 = SimpleParaList.Beside_Dis_AccAft;


                                        double rs = Math.Sqrt(pre.InitSpeed * 1000.0 / 60.0 * (pre.InitSpeed * 1000.0 / 60.0) + 2 * v1 * dis);
                                        if (rs < AssignSpeed)
                                            rs = AssignSpeed;
                                        rs = rs * 60 / 1000;




                                        if (DoubleIsError(rs) == false && (rs < curpos.InitSpeed))
                                            pos.RealSpeed = rs < pos.RealSpeed ? rs : pos.RealSpeed;
                                    }
                                }
                            }
                        }





                        //下一个点的速度
                        dis = 0;
                        // Forward scan from point i. Here dis includes point k's own LineDis, so
                        // at each k it holds the length from i up to point k+1.
                        for (int k = i; k < locus.PosList[part].PosList.Count; k++)
                        {
                            LocusPos curpos = locus.PosList[part].PosList[k];
                            dis += curpos.LineDis;
                            // The forward stop set matches the backward one, with the part's last
                            // point in place of the start, and with the I-cut Cutting case
                            // included.
                            if (k == locus.PosList[part].PosList.Count - 1 || (Math.Abs(curpos.RelCorner) > SimpleParaList.RotateCutAngle) || curpos.Pointtype == PointType.VCutpos_S || curpos.Pointtype == PointType.VCutpos_M || curpos.Pointtype == PointType.VCutpos_E || curpos.IsModaoDian || (curpos.Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.Cutting))
                            {

                                // At a stop point the distance must end at that point itself, so
                                // its own segment is taken off again. The tool must brake to rest
                                // over that length, sqrt(2·GPAcc·dis). When k == i the length is 0
                                // and the floor speed applies.
                                dis -= curpos.LineDis;





                                double c = MachineParaList.GPAcc;
                                double realspeed = Math.Sqrt(2.0 * c * dis);
                                if (realspeed < AssignSpeed)
                                    realspeed = AssignSpeed;
                                realspeed = realspeed * 60.0 / 1000;


                                //有抬刀
                                if (DoubleIsError(realspeed) == false && realspeed > 0.0)
                                    pos.RealSpeed = realspeed < pos.RealSpeed ? realspeed : pos.RealSpeed;
                                break;
                            }
                            else
                            {
                                // k is not the last index here, because the last index always
                                // takes the stop branch, so k + 1 is valid.
                                LocusPos next = locus.PosList[part].PosList[k + 1];
                                if (Math.Abs(next.InitSpeed - curpos.InitSpeed) > 0.001)
                                {
                                    if (curpos.InitSpeed - next.InitSpeed > 0.0)
                                    {
                                        double v1 = MachineParaList.GPAcc;
                                        // When the next point is slower, i must be able to brake
                                        // to next.InitSpeed over dis: v = sqrt(vn² + 2·a·dis). The
                                        // bound is kept only if it exceeds next.InitSpeed after
                                        // scaling, and the scan continues past this step.
                                        double realspeed = Math.Sqrt(next.InitSpeed * 1000.0 / 60.0 * (next.InitSpeed * 1000.0 / 60.0) + 2 * v1 * dis);
                                        if (realspeed < AssignSpeed)
                                            realspeed = AssignSpeed;
                                        realspeed = realspeed * 60 / 1000;

                                        if (DoubleIsError(realspeed) == false && realspeed > next.InitSpeed)
                                            pos.RealSpeed = realspeed < pos.RealSpeed ? realspeed : pos.RealSpeed;

                                    }
                                }
                            }
                        }
                    }
                }
                //查看最大速度
                if (CutCtrl.IsLog) LogWhole.log.Debug("StartPreDRealSpMaxSpeed:");
                // Second pass per part turns the point limits into a per-segment peak. The last
                // point is never visited, so its MaxSpeed keeps its incoming value.
                for (int i = 0; i < locus.PosList[part].PosList.Count - 1; i++)
                {
                    LocusPos curpos = locus.PosList[part].PosList[i];
                    LocusPos next = locus.PosList[part].PosList[i + 1];

                    curpos.MaxSpeed = curpos.RealSpeed;

                    // Segments shorter than CurveMinDis + 1 keep MaxSpeed equal to their start
                    // RealSpeed, with no speed-up assumed between the ends.
                    if (curpos.LineDis < Global.CurveMinDis + 1) continue;


                    double a = MachineParaList.GPAcc;
                    // This is the peak speed a segment of length L can reach when it accelerates
                    // from its start speed and brakes to the next point's speed: v² = (v1² +
                    // v2²)/2 + a·L. RealSpeed is converted back with ×1000/60 for this, and the
                    // result is scaled down again. The peak is then capped at the segment's InitSpeed.
                    double vstart = curpos.RealSpeed * 1000.0 / 60.0;
                    double vend = next.RealSpeed * 1000.0 / 60.0;
                    // Example: both ends at 2.4 (40 before scaling), a 1000 and L 100 give
                    // sqrt(800 + 800 + 100000) ≈ 318.7, scaled to about 19.1, then capped by
                    // InitSpeed.
                    double curmaxspeed = Math.Sqrt(vstart * vstart / 2 + vend * vend / 2 + a * curpos.LineDis) * 60.0 / 1000;
                    if (curmaxspeed > curpos.InitSpeed) curmaxspeed = curpos.InitSpeed;
                    curpos.MaxSpeed = curmaxspeed;
                }
            }
        }


        /// <summary>
        /// Applies the same accelerate-from and brake-before bounds as getspeed_New1111 to each
        /// M_SpeedList entry. It uses no floor speed, no unit scaling and no knife-width offset,
        /// and only the two ends of each list act as stop points. A second pass then removes
        /// isolated speed peaks.
        /// </summary>
        private static void getspeed_New(OneLocus locus)
        {
            for (int curxx = 0; curxx < locus.M_SpeedList.Count; curxx++)
            {
                // Lists with at least two points record their first segment in StartData and their
                // last in EndData, each taking absAngle from the segment's first point. With
                // exactly two points, both describe the same segment.
                if (locus.M_SpeedList[curxx].CutListData.Count >= 2)
                {
                    int startcurvefirstid = 0;
                    int startcurvesecondid = 1;

                    int endcurvefirstid = locus.M_SpeedList[curxx].CutListData.Count - 2;
                    int endcurvesecondid = locus.M_SpeedList[curxx].CutListData.Count - 1;

                    locus.M_SpeedList[curxx].StartData.SX = locus.M_SpeedList[curxx].CutListData[startcurvefirstid].X;
                    locus.M_SpeedList[curxx].StartData.SY = locus.M_SpeedList[curxx].CutListData[startcurvefirstid].Y;
                    locus.M_SpeedList[curxx].StartData.EX = locus.M_SpeedList[curxx].CutListData[startcurvesecondid].X;
                    locus.M_SpeedList[curxx].StartData.EY = locus.M_SpeedList[curxx].CutListData[startcurvesecondid].Y;
                    locus.M_SpeedList[curxx].StartData.AbsAngle = locus.M_SpeedList[curxx].CutListData[startcurvefirstid].absAngle;

                    locus.M_SpeedList[curxx].EndData.SX = locus.M_SpeedList[curxx].CutListData[endcurvefirstid].X;
                    locus.M_SpeedList[curxx].EndData.SY = locus.M_SpeedList[curxx].CutListData[endcurvefirstid].Y;
                    locus.M_SpeedList[curxx].EndData.EX = locus.M_SpeedList[curxx].CutListData[endcurvesecondid].X;
                    locus.M_SpeedList[curxx].EndData.EY = locus.M_SpeedList[curxx].CutListData[endcurvesecondid].Y;
                    locus.M_SpeedList[curxx].EndData.AbsAngle = locus.M_SpeedList[curxx].CutListData[endcurvefirstid].absAngle;
                }
                double dis = 0.0;

                for (int index = 0; index < locus.M_SpeedList[curxx].CutListData.Count; index++)
                {
                    LineSpeedData curpos = locus.M_SpeedList[curxx].CutListData[index];
                    if (index == 0)
                    {
                        // The first point of each list starts at 10.0; every other point is only
                        // lowered from its incoming RealSpeed.
                        curpos.RealSpeed = 10.0;
                    }
                    else
                    {
                        dis = 0.0;
                        // This backward scan never breaks, so it always runs to index 0. There it
                        // adds an accelerate-from-rest bound, sqrt(2·GPAcc·dis), with dis the
                        // length from the list start to index. It also adds a bound for every
                        // slower InitSpeed step met on the way.
                        for (int k = index; k >= 0; k--)
                        {
                            LineSpeedData curpos2 = locus.M_SpeedList[curxx].CutListData[k];
                            if (k != index)
                                dis += curpos2.LineDis;

                            if (k == 0)
                            {
                                //有抬刀
                                double c = MachineParaList.GPAcc;
                                double realspeed = Math.Sqrt(2.0 * c * dis);
                                if (DoubleIsError(realspeed) == false && (realspeed < curpos2.InitSpeed))
                                    curpos.RealSpeed = realspeed < curpos.RealSpeed ? realspeed : curpos.RealSpeed;
                            }
                            else
                            {

                                var pre = locus.M_SpeedList[curxx].CutListData[k - 1];


                                // k is at least 1 in this branch, so k - 1 is valid; as in
                                // getspeed_New1111, only a slower earlier point (difference over
                                // 0.001) contributes.
                                if (Math.Abs(pre.InitSpeed - curpos2.InitSpeed) > 0.001)
                                {
                                    if (pre.InitSpeed - curpos2.InitSpeed > 0.0)
                                    {

                                    }
                                    else
                                    {
                                        if (k == index) curpos.RealSpeed = pre.InitSpeed < curpos.RealSpeed ? pre.InitSpeed : curpos.RealSpeed;
                                        else
                                        {
                                            double v1 = MachineParaList.GPAcc;
                                            // InitSpeed is used unscaled here. Example:
                                            // pre.InitSpeed 100, GPAcc 1000 and dis 20 give
                                            // sqrt(10000 + 40000) ≈ 223.6.
                                            double rs = Math.Sqrt(pre.InitSpeed * pre.InitSpeed + 2 * v1 * dis);

                                            if (DoubleIsError(rs) == false && (rs < curpos2.InitSpeed))
                                                curpos.RealSpeed = rs < curpos.RealSpeed ? rs : curpos.RealSpeed;
                                        }
                                    }
                                }
                            }
                        }





                        dis = 0.0;
                        // Forward scan. dis includes point k's LineDis, and nothing is subtracted
                        // at the end. So the brake-to-rest bound at the last index uses the full
                        // sum including the last point's own LineDis, and each slower next point
                        // before that gives sqrt(vn² + 2·GPAcc·dis).
                        for (int k = index; k < locus.M_SpeedList[curxx].CutListData.Count; k++)
                        {
                            LineSpeedData curpos3 = locus.M_SpeedList[curxx].CutListData[k];
                            dis += curpos3.LineDis;
                            if (k == locus.M_SpeedList[curxx].CutListData.Count - 1)
                            {
                                //有抬刀
                                double c = MachineParaList.GPAcc;
                                double realspeed = Math.Sqrt(2.0 * c * dis);
                                if (DoubleIsError(realspeed) == false && realspeed > 0.0)
                                    curpos.RealSpeed = realspeed < curpos.RealSpeed ? realspeed : curpos.RealSpeed;
                                break;
                            }
                            else
                            {
                                LineSpeedData next = locus.M_SpeedList[curxx].CutListData[k + 1];
                                if (Math.Abs(next.InitSpeed - curpos3.InitSpeed) > 0.001)
                                {
                                    if (curpos3.InitSpeed - next.InitSpeed > 0.0)
                                    {

                                        double v1 = MachineParaList.GPAcc;

                                        double realspeed = Math.Sqrt(next.InitSpeed * next.InitSpeed + 2 * v1 * dis);

                                        if (DoubleIsError(realspeed) == false && realspeed > next.InitSpeed)
                                            curpos.RealSpeed = realspeed < curpos.RealSpeed ? realspeed : curpos.RealSpeed;

                                    }
                                }
                            }
                        }

                    }
                }
            }


            // Peak removal slides a window of nine consecutive points, index to index + 8, over
            // each list. Windows start at index 5 and run while index + 13 < Count, so the first
            // five and last five points are never changed, and a list needs at least 19 points for
            // any window.
            for (int curxx = 0; curxx < locus.M_SpeedList.Count; curxx++)
            {
                for (int index = 5; index + 13 < locus.M_SpeedList[curxx].CutListData.Count; index++)
                {
                    var p5 = locus.M_SpeedList[curxx].CutListData[index];
                    var p6 = locus.M_SpeedList[curxx].CutListData[index + 1];
                    var p7 = locus.M_SpeedList[curxx].CutListData[index + 2];
                    var p8 = locus.M_SpeedList[curxx].CutListData[index + 3];
                    var p9 = locus.M_SpeedList[curxx].CutListData[index + 4];
                    var p10 = locus.M_SpeedList[curxx].CutListData[index + 5];
                    var p11 = locus.M_SpeedList[curxx].CutListData[index + 6];
                    var p12 = locus.M_SpeedList[curxx].CutListData[index + 7];
                    var p13 = locus.M_SpeedList[curxx].CutListData[index + 8];

                    // The window is flattened only when its middle point p9 is strictly faster
                    // than all eight others; a tie leaves it alone.
                    if (p9.RealSpeed > p5.RealSpeed
                        && p9.RealSpeed > p6.RealSpeed
                        && p9.RealSpeed > p7.RealSpeed
                        && p9.RealSpeed > p8.RealSpeed
                        && p9.RealSpeed > p10.RealSpeed
                        && p9.RealSpeed > p11.RealSpeed
                        && p9.RealSpeed > p12.RealSpeed
                        && p9.RealSpeed > p13.RealSpeed
                        )
                    {
                        // The common speed is the slowest of the eight neighbours, which is also
                        // the slowest of all nine. Example: 5, 6, 7, 8, 20, 8, 7, 6, 5 becomes
                        // nine 5s. Windows are visited in order and overlap, so a flattened window
                        // changes what later windows compare.
                        var speed = p5.RealSpeed;
                        speed = speed < p6.RealSpeed ? speed : p6.RealSpeed;
                        speed = speed < p7.RealSpeed ? speed : p7.RealSpeed;
                        speed = speed < p8.RealSpeed ? speed : p8.RealSpeed;
                        speed = speed < p10.RealSpeed ? speed : p10.RealSpeed;
                        speed = speed < p11.RealSpeed ? speed : p11.RealSpeed;
                        speed = speed < p12.RealSpeed ? speed : p12.RealSpeed;
                        speed = speed < p13.RealSpeed ? speed : p13.RealSpeed;

                        p5.RealSpeed = speed;
                        p6.RealSpeed = speed;
                        p7.RealSpeed = speed;
                        p8.RealSpeed = speed;
                        p9.RealSpeed = speed;
                        p10.RealSpeed = speed;
                        p11.RealSpeed = speed;
                        p12.RealSpeed = speed;
                        p13.RealSpeed = speed;
                    }
                }
            }
        }


        /// <summary>
        /// Returns the early knife-down distance before point i from a first-match chain. An I-cut
        /// under DownBack with raise-before gives CutDownBef; an explicit CutDown or Raise flag
        /// gives AssignCutDownBef; a corner beyond RaiseCutAngle gives CutDownBef; the part's last
        /// point gives CutDownEndPos. Order decides overlaps, so an explicitly flagged last point
        /// gets AssignCutDownBef.
        /// </summary>
        private static double disNeedCutDown(OneLocus locus, int part, int i, double Relcorner)
        {
            if (locus.PosList[part].PosList[i].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.DownBack
&& SimpleParaList.IsKnifeRaiseBef == IsKnifeRaise.Raise
                ) return SimpleParaList.CutDownBef;
            else if (locus.PosList[part].PosList[i].CutDown || locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.Raise) return SimpleParaList.AssignCutDownBef;
            else if (Math.Abs(Relcorner) > SimpleParaList.RaiseCutAngle) return SimpleParaList.CutDownBef;
            else if (i == locus.PosList[part].PosList.Count - 1) return SimpleParaList.CutDownEndPos;
            else if ((locus.PosList[part].PosList[i].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.DownBack && SimpleParaList.IsKnifeRaiseBef == IsKnifeRaise.NoRaise))
                return MachineParaList.RotateGuoQie;
            else if (Math.Abs(Relcorner) < SimpleParaList.RaiseCutAngle && Math.Abs(Relcorner) > SimpleParaList.RotateCutAngle)
                return MachineParaList.RotateGuoQie;
            else
            {
                // Two cases above return RotateGuoQie: an I-cut under DownBack without
                // raise-before, or a corner strictly between RotateCutAngle and RaiseCutAngle. A
                // corner exactly equal to either angle reaches this branch. Here only an
                // IsModaoDian point with MoDao_TimeType Dis gets CutDownEndPos, and everything
                // else gets 0.
                if (CutParaList.MoDao_TimeType == Enum_MoDao_TimeType.Dis)
                {
                    if (locus.PosList[part].PosList[i].IsModaoDian)
                    {
                        return SimpleParaList.CutDownEndPos;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Decides whether spline mode switches at point i and updates isspline through ref. It
        /// returns true only when the flag actually changes. When the list is too short to look
        /// ahead, it returns false and leaves the flag alone. Switching on needs two short segments
        /// in a row and switching off needs one long one, so a single short segment never switches
        /// it on.
        /// </summary>
        private static bool isChangeSplineSpeed(OneLocus locus, int part, int i, ref bool isspline)
        {
            double firstDis = 0;
            double lastDis = 0;

            if (isspline)
            {
                //三点一线，当存在连续三点小于插补阈值时开启插补。也就是说只要有两个点大于插补阈值就中止插补
                if (locus.PosList[part].PosList.Count > i + 1)
                {
                    var beginX = locus.PosList[part].PosList[i].Pos.X;
                    var beginY = locus.PosList[part].PosList[i].Pos.Y;
                    var endX = locus.PosList[part].PosList[i + 1].Pos.X;
                    var endY = locus.PosList[part].PosList[i + 1].Pos.Y;
                    var disx = (endX - beginX) * (endX - beginX) + (endY - beginY) * (endY - beginY);
                    if (disx < 0) disx = 0;
                    firstDis = Math.Sqrt(disx);
                    // Example: with SplineDis 2, a next segment of length 3 turns spline mode off;
                    // a length of exactly 2 keeps it on, as the test is strict.
                    if (firstDis > Global.SplineDis)
                    {
                        isspline = false;
                        return true;
                    }
                    else return false;
                }
                else return false;
            }
            else
            {
                //三点一线，当存在连续三点小于插补阈值时开启插补。
                if (locus.PosList[part].PosList.Count > i + 2)
                {
                    var sx = locus.PosList[part].PosList[i].Pos.X;
                    var sy = locus.PosList[part].PosList[i].Pos.Y;
                    var nex = locus.PosList[part].PosList[i + 1].Pos.X;
                    var ney = locus.PosList[part].PosList[i + 1].Pos.Y;
                    var ex = locus.PosList[part].PosList[i + 2].Pos.X;
                    var ey = locus.PosList[part].PosList[i + 2].Pos.Y;
                    var disx = (nex - sx) * (nex - sx) + (ney - sy) * (ney - sy);
                    if (disx < 0) disx = 0;
                    var disx1 = (ex - nex) * (ex - nex) + (ey - ney) * (ey - ney);
                    if (disx1 < 0) disx1 = 0;
                    firstDis = Math.Sqrt(disx);
                    lastDis = Math.Sqrt(disx1);
                    // Both segments i→i+1 and i+1→i+2 must be strictly shorter than SplineDis.
                    // Example: with SplineDis 2, lengths 1.5 and 1.9 turn it on; 1.5 and 2.0 do
                    // not.
                    if (firstDis < Global.SplineDis && lastDis < Global.SplineDis)
                    {
                        isspline = true;
                        return true;
                    }
                    else return false;
                }
                else return false;
            }
        }

        /// <summary>
        /// First-match chain: a part's last point always needs the delay, even when flagged
        /// NotRaise. Otherwise NotRaise rules out a delay before any other flag or the corner angle
        /// is looked at.
        /// </summary>
        private static bool isNeedDelayTime_Old(bool isStartPos, OneLocus locus, int part, int i, double Relcorner)
        {
            if (i == locus.PosList[part].PosList.Count - 1) return true;
            else if (locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.NotRaise) return false;
            else if (locus.PosList[part].PosList[i].CutDown || locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.Raise) return true;
            else if (Math.Abs(Relcorner) > SimpleParaList.RaiseCutAngle) return true;
            else return false;
        }

        /// <summary>
        /// Same chain as isNeedDelayTime_Old with two extra true cases after the NotRaise check: an
        /// I-cut under ICutMethod.Cutting, and a corner beyond RotateCutAngle. A corner beyond
        /// either angle returns true, so the smaller of RaiseCutAngle and RotateCutAngle is the
        /// effective threshold.
        /// </summary>
        private static bool isNeedDelayTime(bool isStartPos, OneLocus locus, int part, int i, double Relcorner)
        {
            if (i == locus.PosList[part].PosList.Count - 1) return true;
            else if (locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.NotRaise) return false;
            else if (locus.PosList[part].PosList[i].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.Cutting) return true;
            else if (locus.PosList[part].PosList[i].CutDown || locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.Raise) return true;
            else if (Math.Abs(Relcorner) > SimpleParaList.RaiseCutAngle) return true;
            else if (Math.Abs(Relcorner) > SimpleParaList.RotateCutAngle) return true;
            else return false;
        }


        /// <summary>
        /// Decides whether the knife is lifted at point i. The start position and the part's last
        /// point always lift. After that, a NotRaise flag and then any V-cut point rule it out
        /// before other tests. An I-cut with raise-before lifts whatever ICutMethod is set, unlike
        /// the cut-down helpers, which also require DownBack.
        /// </summary>
        private static bool isNeedKnifeUp(bool isStartPos, OneLocus locus, int part, int i, double Relcorner)
        {
            if (isStartPos) return true;
            else if (i == locus.PosList[part].PosList.Count - 1) return true;
            else if (locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.NotRaise) return false;
            else if (locus.PosList[part].PosList[i].Pointtype == PointType.VCutpos_S || locus.PosList[part].PosList[i].Pointtype == PointType.VCutpos_M || locus.PosList[part].PosList[i].Pointtype == PointType.VCutpos_E) return false;
            else
            {
                if (locus.PosList[part].PosList[i].Pointtype == PointType.ICutpos && SimpleParaList.IsKnifeRaiseBef == IsKnifeRaise.Raise) return true;
                else if (locus.PosList[part].PosList[i].CutDown || locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.Raise) return true;
                else if (Math.Abs(Relcorner) > SimpleParaList.RaiseCutAngle) return true;
                else
                {
                    // When MoDao_TimeType is Dis, only the IsModaoDian flag decides and the
                    // cool-knife test is never reached. In other modes the knife lifts once
                    // DisCoolKnife exceeds CoolKnife_DisOfPen × 1000 (a setting of 5 means above
                    // 5000), provided a cool knife is fitted and in use.
                    if (CutParaList.MoDao_TimeType == Enum_MoDao_TimeType.Dis)
                    {
                        if (locus.PosList[part].PosList[i].IsModaoDian)
                            return true;
                        else return false;
                    }
                    else
                    {
                        if (FactoryParaList.IsHaveCoolKnife && SimpleParaList.IsUseCoolKnife)
                        {
                            if (DisCoolKnife > SimpleParaList.CoolKnife_DisOfPen * 1000.0)
                                return true;
                        }
                    }

                    return false;
                }


            }
        }

        /// <summary>
        /// Returns the knife-down distance after point i by first match. The start position gives
        /// CutDownStartPos; an I-cut under DownBack with raise-before gives CutDownAft; an explicit
        /// CutDown or Raise flag gives AssignCutDownAft; a corner beyond RaiseCutAngle gives
        /// CutDownAft.
        /// </summary>
        private static double getStartCutDownDis(bool isStartPos, OneLocus locus, int part, int i, double Relcorner)
        {
            if (isStartPos) return SimpleParaList.CutDownStartPos;
            else if (locus.PosList[part].PosList[i].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.DownBack
                && SimpleParaList.IsKnifeRaiseBef == IsKnifeRaise.Raise
                ) return SimpleParaList.CutDownAft;
            else if (locus.PosList[part].PosList[i].CutDown || locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.Raise) return SimpleParaList.AssignCutDownAft;
            else if (Math.Abs(Relcorner) > SimpleParaList.RaiseCutAngle) return SimpleParaList.CutDownAft;
            else
            {
                // Unlike isNeedKnifeUp, the cool-knife test here runs first and regardless of
                // MoDao_TimeType. So with a cool knife in use and DisCoolKnife past its limit, an
                // IsModaoDian point gets CutDownAft rather than CutDownStartPos.
                if (FactoryParaList.IsHaveCoolKnife && SimpleParaList.IsUseCoolKnife)
                {
                    if (DisCoolKnife > SimpleParaList.CoolKnife_DisOfPen * 1000.0)
                        return SimpleParaList.CutDownAft;
                }
                if (CutParaList.MoDao_TimeType == Enum_MoDao_TimeType.Dis)
                {
                    if (locus.PosList[part].PosList[i].IsModaoDian)
                    {
                        return SimpleParaList.CutDownStartPos;
                    }
                }
                // The class-level Dis is compared with GrindDis × 1000. Example: GrindDis 5 and
                // Dis 5200 give CutDownAft, while Dis 5000 gives 0, since the test is strict.
                if (Dis > SimpleParaList.GrindDis * 1000.0) return SimpleParaList.CutDownAft;
                else return 0;
            }

        }

        /// <summary>
        /// Early knife-down distance before point i, with the same first four cases as
        /// disNeedCutDown. The remaining cases look ahead: dis is added to DisCoolKnife and to Dis
        /// before comparing with their thresholds, so the check counts the coming dis of travel as
        /// already done.
        /// </summary>
        private static double getEndCutDownDis(OneLocus locus, int part, int i, double Relcorner, double dis)
        {
            if (locus.PosList[part].PosList[i].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.DownBack
&& SimpleParaList.IsKnifeRaiseBef == IsKnifeRaise.Raise
                ) return SimpleParaList.CutDownBef;
            else if (locus.PosList[part].PosList[i].CutDown || locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.Raise) return SimpleParaList.AssignCutDownBef;
            else if (Math.Abs(Relcorner) > SimpleParaList.RaiseCutAngle) return SimpleParaList.CutDownBef;
            else if (i == locus.PosList[part].PosList.Count - 1) return SimpleParaList.CutDownEndPos;
            else
            {
                if (FactoryParaList.IsHaveCoolKnife && SimpleParaList.IsUseCoolKnife)
                {
                    if (DisCoolKnife + dis > SimpleParaList.CoolKnife_DisOfPen * 1000.0)
                        return SimpleParaList.CutDownAft;
                }

                // Example: Dis 4800, dis 300 and GrindDis 5 give 5100 > 5000, so CutDownAft is
                // returned; with dis 200 the sum is exactly 5000 and the result is 0.
                if (Dis + dis > SimpleParaList.GrindDis * 1000.0) return SimpleParaList.CutDownAft;
                else return 0;
            }
        }

        /// <summary>
        /// Same first four cases as the overload above, without the cool-knife and Dis look-ahead;
        /// any other point gets 0.
        /// </summary>
        private static double getEndCutDownDis(OneLocus locus, int part, int i, double Relcorner)
        {
            if (locus.PosList[part].PosList[i].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.DownBack
&& SimpleParaList.IsKnifeRaiseBef == IsKnifeRaise.Raise
                ) return SimpleParaList.CutDownBef;
            else if (locus.PosList[part].PosList[i].CutDown || locus.PosList[part].PosList[i].RaiseCut == KnifeRaise.Raise) return SimpleParaList.AssignCutDownBef;
            else if (Math.Abs(Relcorner) > SimpleParaList.RaiseCutAngle) return SimpleParaList.CutDownBef;
            else if (i == locus.PosList[part].PosList.Count - 1) return SimpleParaList.CutDownEndPos;
            else return 0;
        }


        /// <summary>
        /// Writes the distance from (x, y) to the segment (x1, y1)–(x2, y2) into dis. cross is the
        /// dot product of the segment vector with the vector to the point, d2 is the squared
        /// segment length, and r = cross/d2 places the foot of the perpendicular along the segment.
        /// </summary>
        private static void PointToLine_MinDis(double x, double y, double x1, double y1, double x2, double y2, ref double dis)
        {
            if (DoubleIsError(x) == true || DoubleIsError(y) == true || DoubleIsError(x1) == true || DoubleIsError(y1) == true || DoubleIsError(x2) == true || DoubleIsError(y2) == true)
                DataError(2042);
            double cross = (x2 - x1) * (x - x1) + (y2 - y1) * (y - y1);
            double d2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);

            dis = 0;
            // A zero-length segment leaves dis at 0 rather than the distance to that single point.
            if (d2 <= 0) return;

            double r = cross / d2;
            double px = x1 + (x2 - x1) * r;
            double py = y1 + (y2 - y1) * r;

            // A foot outside the segment's bounding box means the nearest point is an endpoint, so
            // the smaller endpoint distance is used.
            if (px < Math.Min(x1, x2) || px > Math.Max(x1, x2)
                            || py < Math.Min(y1, y2) || py > Math.Max(y1, y2))
            {
                double aa = Math.Sqrt((x - x1) * (x - x1) + (y - y1) * (y - y1));
                double bb = Math.Sqrt((x - x2) * (x - x2) + (y - y2) * (y - y2));
                dis = Math.Min(aa, bb);
            }
            else
            {
                if (cross <= 0)
                {
                    dis = Math.Sqrt((x - x1) * (x - x1) + (y - y1) * (y - y1));
                }
                if (cross >= d2)
                {
                    dis = Math.Sqrt((x - x2) * (x - x2) + (y - y2) * (y - y2));
                }
                // In this branch dis ends as the perpendicular distance. The endpoint distances
                // set just above are replaced unless d1 is invalid, in which case the early return
                // keeps them. Example: point (5, 3) and segment (0, 0)–(10, 0) give foot (5, 0)
                // and dis 3.
                double d1 = (x - px) * (x - px) + (py - y) * (py - y);
                if (d1 <= 0) d1 = 0;
                if (DoubleIsError(d1) == true)
                    return;
                dis = Math.Sqrt(d1);
            }
        }


        /// <summary>
        /// Like PointToLine_MinDis, but it clamps on the projection parameter instead of a bounding
        /// box, and its result tells whether the foot lies strictly inside the segment. When the
        /// foot falls at or beyond an end, the endpoint distance is written but false is returned.
        /// A zero-length segment returns false and leaves dis unchanged.
        /// </summary>
        private static bool PointToSegDist(double x, double y, double x1, double y1, double x2, double y2, ref double dis)
        {
            if (true == DoubleIsError(x) || true == DoubleIsError(y) || true == DoubleIsError(x1) || true == DoubleIsError(y1) || true == DoubleIsError(x2) || true == DoubleIsError(y2))
                DataError(2042);
            double cross = (x2 - x1) * (x - x1) + (y2 - y1) * (y - y1);
            double d2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
            if (d2 <= 0) return false;

            double r = cross / d2;
            double px = x1 + (x2 - x1) * r;
            double py = y1 + (y2 - y1) * r;
            // Example: point (−2, 0) and segment (0, 0)–(10, 0) give cross −20, so dis is 2 and
            // the result is false. Point (5, 3) gives cross 50, d2 100, foot (5, 0), dis 3 and
            // true.
            if (cross <= 0)
            {
                dis = Math.Sqrt((x - x1) * (x - x1) + (y - y1) * (y - y1));
                return false;
            }
            if (cross >= d2)
            {
                dis = Math.Sqrt((x - x2) * (x - x2) + (y - y2) * (y - y2));
                return false;
            }

            double d1 = (x - px) * (x - px) + (py - y) * (py - y);
            if (d1 <= 0) d1 = 0;
            if (DoubleIsError(d1) == true)
                return false;
            dis = Math.Sqrt(d1);
            return true;
        }




        /// <summary>
        /// Adds candidate points to decList for the segment from point i to point i + 1 and marks
        /// those lying close to an earlier locus. All numeric inputs are first checked with
        /// DoubleIsError. decList is created when null; existing entries are kept and take part in
        /// the neighbour check.
        /// </summary>
        private static void decList_Get(OneCutData dxfdata, OneLocus locus, int locusID, int part, int i, double NowPosX, double NowPosY, double NextPosX, double NextPosY, double cutdis, ref double recalculatex_stop, ref double recalculatey_stop, ref bool isReachEnd, double curAngle, double decdis, ref List<GCodeProduce.posList> decList)
        {

            if (DoubleIsError(NowPosX) == true || DoubleIsError(NowPosY) == true || DoubleIsError(NextPosX) == true || DoubleIsError(NextPosY) == true || DoubleIsError(cutdis) == true || DoubleIsError(curAngle) == true || DoubleIsError(decdis) == true
                || DoubleIsError(recalculatex_stop) == true || DoubleIsError(recalculatey_stop) == true)
                DataError(2043);
            double checkdis = 0.2;
            double p1x = locus.PosList[part].PosList[i].Pos.X;
            double p1y = locus.PosList[part].PosList[i].Pos.Y;
            double p2x = locus.PosList[part].PosList[i + 1].Pos.X;
            double p2y = locus.PosList[part].PosList[i + 1].Pos.Y;
            double disall = 0;
            //前边需要插入的点
            if (decList == null)
                decList = new List<GCodeProduce.posList>();
            //点两点之间的距离

            double dis1 = (NextPosX - NowPosX) * (NextPosX - NowPosX) + (NextPosY - NowPosY) * (NextPosY - NowPosY);
            if (dis1 <= 0) dis1 = 0;
            double dis = Math.Sqrt(dis1);

            bool isNeedDec = false;
            // Points are only placed when the distance from (NowPosX, NowPosY) to (NextPosX,
            // NextPosY) exceeds cutdis + decdis.
            if (cutdis + decdis < dis)
            {
                //队列中减速点对齐整数
                int checkcount = 1;

                // Places one point per whole unit of distance, since checkcount is 1. Step n is
                // placed at distance n + decdis by CalOneOffsetPosOfLine, from point i + 1 using
                // point i's AbsCorner. The loop stops once dis − decdis − n is no longer above
                // KnifeWidthNow + 1. Example: dis 20, decdis 5, KnifeWidthNow 2 keep n = 1 to 11,
                // distances 6 to 16.
                for (int checkdec = 1; ; checkdec++)
                {
                    double checkdis11 = dis - decdis - checkdec * checkcount;
                    if (checkdis11 > CutParaList.KnifeWidthNow + 1)
                    {
                        double ox = 0;
                        double oy = 0;
                        CalOneOffsetPosOfLine(p2x, p2y, locus.PosList[part].PosList[i].AbsCorner, checkdec * checkcount + decdis, ref ox, ref oy);
                        GCodeProduce.posList p1 = new GCodeProduce.posList();
                        p1.x = ox;
                        p1.y = oy;
                        p1.isDec = false;
                        // Each new point goes to the front, so points with a larger offset
                        // distance come first in the list.
                        if (decList.Count == 0)
                            decList.Add(p1);
                        else
                            decList.Insert(0, p1);
                    }
                    else
                    {
                        break;
                    }
                }
                double beside_accafter_dis = 0;
                double mindis = 0;

                // Only loci before locusID are checked, and only those whose bounding box comes
                // within IsBeside_Dis of this locus's box; the rest are skipped without looking at
                // their segments.
                if (decList.Count > 0)
                {
                    for (int lx = 0; lx < locusID; lx++)
                    {
                        if (lx >= dxfdata.LocusList.Count) break;
                        if (dxfdata.LocusList[lx].B_Rect.MaxX < locus.B_Rect.MinX - SimpleParaList.IsBeside_Dis || dxfdata.LocusList[lx].B_Rect.MaxY < locus.B_Rect.MinY - SimpleParaList.IsBeside_Dis || dxfdata.LocusList[lx].B_Rect.MinX > locus.B_Rect.MaxX + SimpleParaList.IsBeside_Dis || dxfdata.LocusList[lx].B_Rect.MinY > locus.B_Rect.MaxY + SimpleParaList.IsBeside_Dis) continue;
                        for (int ipos = 0; ipos < decList.Count; ipos++)
                        {
                            if (decList[ipos].isDec) continue;
                            for (int lxpart = 0; lxpart < dxfdata.LocusList[lx].PosList.Count; lxpart++)
                            {
                                if (decList[ipos].isDec) break;
                                for (int lxpos = 0; lxpos < dxfdata.LocusList[lx].PosList[lxpart].PosList.Count - 1; lxpos++)
                                {
                                    double lxpx1 = dxfdata.LocusList[lx].PosList[lxpart].PosList[lxpos].Pos.X;
                                    double lxpy1 = dxfdata.LocusList[lx].PosList[lxpart].PosList[lxpos].Pos.Y;
                                    double lxpx2 = dxfdata.LocusList[lx].PosList[lxpart].PosList[lxpos + 1].Pos.X;
                                    double lxpy2 = dxfdata.LocusList[lx].PosList[lxpart].PosList[lxpos + 1].Pos.Y;
                                    // A point is marked isDec when some segment of an earlier
                                    // locus has its perpendicular foot strictly inside the segment
                                    // at more than checkdis (0.2) but less than IsBeside_Dis away.
                                    // A distance measured only to a segment end does not count,
                                    // and a marked point is not tested again.
                                    var distOK = PointToSegDist(decList[ipos].x, decList[ipos].y, lxpx1, lxpy1, lxpx2, lxpy2, ref disall);
                                    if (distOK == true && (disall < SimpleParaList.IsBeside_Dis && disall > checkdis))
                                    {
                                        decList[ipos].isDec = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
