/*
 * Writes the G-code for one locus into the StreamWriter. It first works out the speed and
 * knife-vibration bands and runs the locus through preDeal_New_NowNow. It then emits the punch
 * holes and walks every sub-path segment by segment. Segments and I-cuts that the TaskList resume
 * indexes mark as done are skipped. Two sets of values are threaded by ref through the helper
 * calls: the raise and drop helpers share isUpKnife, and the speed helpers share lastRealSpeed and
 * knifeWidthNow. The class fields Dis and DisCoolKnife build up cut length across calls and decide
 * when grinding or cooling runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using log4net;

namespace CutControl
{
    /// <summary>
    /// G代码生成
    /// </summary>
    internal partial class GCodeProduce
    {
        /// <summary>
        /// The index parameter is compared with TaskList.CutIndex_Locus, so the resume skips below
        /// only apply when this locus is the one being resumed. dxfdata and isRemoveRepetLine are
        /// only handed on to the pre-processing call.
        /// </summary>
        private static void GetOneLocusGcode_New_Test (OneCutData dxfdata, OneLocus locus, int index,
                                                         bool isRemoveRepetLine, StreamWriter wr)
        {
            #region 速度区间设置(速度区间的最小值，速度区间的大小)

            // The low end of the speed band is a percentage of the normal speed, and speedDis is
            // the width of the band. Example: Cut_Speed_Normal 60 with Cut_Speed_LowSpeed 50 gives
            // speedLow 30 and speedDis 30.
            double speedLow = SimpleParaList.Cut_Speed_Normal*(SimpleParaList.Cut_Speed_LowSpeed/100.0);
            double speedDis = SimpleParaList.Cut_Speed_Normal - speedLow;
            // The knife vibration band is built the same way. KnifeShock_Normal 8 with
            // KnifeShock_LowSpeed 25 gives a floor of 2 and a band of 6, and these are used for
            // the per-point interpolation further down.
            double KnifeVibForSpeedLow = SimpleParaList.KnifeShock_Normal*(SimpleParaList.KnifeShock_LowSpeed/100.0);
            double KnifeVibForSpeedDis = SimpleParaList.KnifeShock_Normal - KnifeVibForSpeedLow;
            // Both delays are stored in milliseconds and divided by 1000 for the dwell commands,
            // so a setting of 200 becomes a 0.2 second GetWTGcode dwell.
            double WTime_DelayAftKnifeUp =
                MachineParaList.DelayAftKnifeUp/1000.0;
            double DecDis_DelayTime =
                MachineParaList.DecDis_DelayTime/1000.0;
            #endregion

            #region 变量相关
            List<double> XYScale = new List<double>();

            int speedListIndex = 0;

            // The pre-processing runs before any point data is read or any line is written, so
            // whatever it does to locus is already in place when the loops below read it.
            preDeal_New_NowNow(dxfdata, locus, index, isRemoveRepetLine);
            // lastRealSpeed and knifeWidthNow go by ref into each speed-change helper and are also
            // reassigned from each point's RealSpeed. lastX2 and lastY2 hold the point before the
            // current segment start and are used by EndPos_CutDown on the way back from an I-cut.
            double lastRealSpeed = 0;
            double knifeWidthNow = 0;
            double lastX2 = 0;
            double lastY2 = 0;

            // X1,Y1 and X2,Y2 are the start and end of the current segment in cut coordinates. The
            // offset pairs are written back by the corner helpers and runToNext.
            double X1, Y1, X2, Y2;
            double xOff1 = 0, yOff1 = 0, xOff2 = 0, yOff2 = 0;

            // lastCutX and lastCutY are the end of the current I-cut stroke, and iCutLen is its
            // length. All three are refreshed whenever an I-cut point is reached.
            double lastCutX = 0;
            double lastCutY = 0;
            double iCutLen = 0;
            // cur_angle is the running knife angle. It is set from the absolute corner at the
            // first segment of each sub-path and then moved by relative turns, either by corner
            // helpers that take it by ref or by adding initX1 directly.
            double cur_angle = 0;
            // isCutDown is set by the corner helpers. When it is true the straight runToNext
            // stroke for that step is skipped, because the helper has already reached the target.
            bool isCutDown = false;
            double knife_Delay_Time = 0;

            //是否抬刀上一次
            bool isUpKnife = true;

            #endregion

            #region 速度切换

            // The shared speed-type field is reset to normal before the first speed commands, so
            // the starting state does not depend on the previous locus.
            m_curspeedType = SpeedType.Normal_SP;
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed_Cut(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed, ref lastRealSpeed, ref knifeWidthNow);
            #endregion

            // Starts at -1 so the first I-cut point seen gets count 0. Each count is compared with
            // TaskList.CutIndex_ICut to skip I-cuts that were already cut.
            int ics = -1;

            // isUpKnife already starts as true. Passing it by ref lets the helper keep the flag in
            // step with what it writes.
            RaiseKnife_IsUp(wr, ref isUpKnife);

            // Starting at TaskList.CutIndex_Punch skips holes already punched in a resumed job. If
            // that index is at or beyond the list count, no punch code is written.
            for (int i = TaskList.CutIndex_Punch; i < locus.PolePosList.Count; i++)
            {
                // With a separate punch unit, the code moves there with G0 and calls PunchHole.
                // Otherwise the knife punches at the position. Either way the pole position gets
                // the same offset and B_Rect.Min conversion as the cut points.
                if (FactoryParaList.PunchExit)
                {
                    XYMoveG0(wr,
                             PoleCoordX(CutCtrl.ChangedataToCutX(locus.PolePosList[i].Pos.X + locus.ChecksPikesPos_OffX,
                                                                 locus.B_Rect.MinX)),
                             PoleCoordY(CutCtrl.ChangedataToCutY(locus.PolePosList[i].Pos.Y + locus.ChecksPikesPos_OffY,
                                                                 locus.B_Rect.MinY)));
                    PunchHole(wr);
                }
                else
                {
                    PunchHole_Knife(wr,
                                    CutCtrl.ChangedataToCutX(locus.PolePosList[i].Pos.X + locus.ChecksPikesPos_OffX,
                                                             locus.B_Rect.MinX),
                                    CutCtrl.ChangedataToCutY(locus.PolePosList[i].Pos.Y + locus.ChecksPikesPos_OffY,
                                                             locus.B_Rect.MinY));
                }
                // Each hole is recorded right after it is punched, so a resume can start from the
                // next one.
                NoteIsPunched(wr, true);
            }
            // This M-code is written once, after all punch holes and before any cutting. The
            // optional wait on the input follows it.
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutCorner));
            if (MachineParaList.IsNeedWaitUSpeed)
            {
                 wr.WriteLine(GetWDIGcode(WDI.WaitUMove, 1, 20));
            }
            // ICutMethod decides where the I-cuts go. CutBef cuts them all here, before the
            // contour. CutAft cuts them after all sub-paths. Cutting handles each one inline where
            // its point occurs.
            if (SimpleParaList.ICutMethod == ICutMethod.CutBef)
            {
                CutIKinfe(locus, index, wr);
            }
            // Each sub-path j is cut in list order, and each one starts from its first segment.
            for (int j = 0; j < locus.PosList.Count; j++)
            {
                // Internal lines are skipped entirely unless NeiBuXian_Cut is set. This also skips
                // their NoteCuted call and the ics counting for their I-cut points.
                if (!CutParaList.NeiBuXian_Cut && locus.PosList[j].IsNeiBuXian)
                {
                    continue;
                }
                // Stays true until the first segment actually processed. After a resume skip, the
                // first segment that is cut is therefore still treated as the first position.
                bool isLocusFirstPos = true;

                // Each pass handles the segment from point k to point k+1. A sub-path with zero or
                // one point makes no passes here.
                for (int k = 0; k < locus.PosList[j].PosList.Count - 1; k++)
                {
                    // The count goes up before the resume checks, so I-cut points in skipped
                    // segments still advance ics and keep it aligned with CutIndex_ICut.
                    if (locus.PosList[j].PosList[k].Pointtype ==
                        PointType.ICutpos) ics++;
                    if (TaskList.CutIndex_Locus == index && TaskList.CutIndex_Part > j)
                    {
                        continue;
                    }
                    // In the resumed sub-path, a segment is skipped while its end index k+1 is
                    // below CutIndex_Point. Example: CutIndex_Point 4 skips k 0 to 2, and segment
                    // 3 to 4 is the first one cut.
                    if (TaskList.CutIndex_Locus == index && TaskList.CutIndex_Part == j &&
                        TaskList.CutIndex_Point > k + 1)
                    {
                        continue;
                    }
                    // xx is later set to the point's MaxSpeed and passed to runToNext.
                    double xx = 1;

                    // Despite their names these hold angles. initX1 and initX2 are the relative
                    // and absolute corners at the segment start, and initY1 is the relative corner
                    // at the segment end.
                    double initX1 = locus.PosList[j].PosList[k].RelCorner;
                    double initX2 = locus.PosList[j].PosList[k].AbsCorner;
                    double initY1 = locus.PosList[j].PosList[k + 1].RelCorner;
                    double initY2 = locus.PosList[j].PosList[k + 1].AbsCorner;

                    // Only refreshed for k > 0. At k == 0 the values left over from an earlier
                    // segment or sub-path are kept, or 0 at the very start.
                    if (k > 0)
                    {
                        lastX2 = CutCtrl.ChangedataToCutX(
                            locus.PosList[j].PosList[k - 1].Pos.X + locus.ChecksPikesPos_OffX,
                            locus.B_Rect.MinX);
                        lastY2 = CutCtrl.ChangedataToCutY(
                            locus.PosList[j].PosList[k - 1].Pos.Y + locus.ChecksPikesPos_OffY,
                            locus.B_Rect.MinY);
                    }
                    // Every point is shifted by ChecksPikesPos_Off and then converted to cut
                    // coordinates against B_Rect.Min, the same way the punch positions are.
                    X1 = CutCtrl.ChangedataToCutX(
                        locus.PosList[j].PosList[k].Pos.X + locus.ChecksPikesPos_OffX,
                        locus.B_Rect.MinX);
                    Y1 = CutCtrl.ChangedataToCutY(
                        locus.PosList[j].PosList[k].Pos.Y + locus.ChecksPikesPos_OffY,
                        locus.B_Rect.MinY);
                    X2 = CutCtrl.ChangedataToCutX(
                        locus.PosList[j].PosList[k + 1].Pos.X + locus.ChecksPikesPos_OffX,
                        locus.B_Rect.MinX);
                    Y2 = CutCtrl.ChangedataToCutY(
                        locus.PosList[j].PosList[k + 1].Pos.Y + locus.ChecksPikesPos_OffY,
                        locus.B_Rect.MinY);
                    //如果当前点是ICut
                    if (locus.PosList[j].PosList[k].Pointtype ==
                        PointType.ICutpos)
                    {
                        // The stroke end comes from EndPosX_I and EndPosY_I, using the point as
                        // start and IVUCutPos as centre, computed before the cut-coordinate
                        // conversion. A positive ICutDis overrides the per-point CutLen.
                        double center_x =
                            locus.PosList[j].PosList[k].IVUCutPos.Pos.X + locus.ChecksPikesPos_OffX;
                        double center_y =
                            locus.PosList[j].PosList[k].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;
                        double start_x = locus.PosList[j].PosList[k].Pos.X + locus.ChecksPikesPos_OffX;
                        double start_y = locus.PosList[j].PosList[k].Pos.Y + locus.ChecksPikesPos_OffY;

                        lastCutX = CutCtrl.ChangedataToCutX(
                            EndPosX_I(start_x, start_y, center_x, center_y),
                            locus.B_Rect.MinX);
                        lastCutY = CutCtrl.ChangedataToCutY(
                            EndPosY_I(start_x, start_y, center_x, center_y),
                            locus.B_Rect.MinY);
                        iCutLen = (SimpleParaList.ICutDis>0)?SimpleParaList.ICutDis:locus.PosList[j].PosList[k].IVUCutPos.CutLen;
                    }


                    if (isLocusFirstPos)
                    {
                        // On the first position the knife takes the absolute corner directly.
                        // initX1 is zeroed so no extra relative turn is added on top of it.
                        cur_angle = initX2;
                        initX1 = 0;
                    }
                    // distance is the segment length. It lets getEndCutDownDis size the overshoot
                    // at the segment end.
                    double distance = Math.Sqrt((X2 - X1)*(X2 - X1) + (Y2 - Y1)*(Y2 - Y1));
                    // knife_Delay_Time and endOverShoot are only used by the corner_locus call
                    // further down.
                    knife_Delay_Time =
                        getStartCutDownDis(isLocusFirstPos, locus, j, k, initX1);
                    double endOverShoot = getEndCutDownDis(locus, j, k + 1, initY1, distance);

                    //是否需要抬刀
                    bool isupknife = isNeedKnifeUp(isLocusFirstPos, locus, j, k, initX1);
                    bool isupknife_Deal = isNeedDelayTime(isLocusFirstPos, locus, j, k + 1, initY1);
                    bool isupknife_Deal_pre = isNeedDelayTime(isLocusFirstPos, locus, j, k, initX1);
                    bool isSpiceThread = false;

                    #region 拉丝设置速度

                    // Small loci, those with Area below IsSmallLocus, are treated as spline on
                    // both ends regardless of their point flags.
                    bool isspline_this = locus.PosList[j].PosList[k].IsSpline;
                    bool isspline_next = locus.PosList[j].PosList[k + 1].IsSpline;
                    if (locus.Area < MachineParaList.IsSmallLocus)
                    {
                        isspline_this = true;
                        isspline_next = true;
                    }
                    #endregion

                    //如果需要提前抬刀需提前参数值
                    if (isupknife)
                    {
                        // Each raise is followed by the after-raise dwell, so the knife is clear
                        // before any motion.
                        RaiseKnife_IsUp(wr, ref isUpKnife);
                        wr.WriteLine(GetWTGcode(WTime_DelayAftKnifeUp));
                    }
                    // Grinding only happens while the knife is raised. Dis is compared with
                    // GrindDis times 1000, so a GrindDis of 5 grinds after more than 5000 units of
                    // cut length.
                    if (isupknife)
                    {
                        // In distance mode the threshold applies only on the first position. Later
                        // raised points grind whenever they carry IsModaoDian, whatever the
                        // distance. In the other mode the distance threshold alone decides.
                        if (CutParaList.MoDao_TimeType == Enum_MoDao_TimeType.Dis)
                        {
                            if (isLocusFirstPos)
                            {
                                if (Dis > SimpleParaList.GrindDis * 1000)
                                {
                                    GrindKnife_Cut(wr, Y1, X1, Y1, cur_angle);
                                    Dis = 0;
                                }
                            }
                            else if (locus.PosList[j].PosList[k].IsModaoDian)
                            {
                                GrindKnife(wr, Y1);
                                Dis = 0;
                            }
                        }
                        else
                        {
                            if (Dis > SimpleParaList.GrindDis * 1000)
                            {
                                // Dis is cleared before grinding here, and after grinding in the
                                // branch above. Either way the count restarts from this point.
                                Dis = 0;
                                if (isLocusFirstPos)
                                {
                                    GrindKnife_Cut(wr, Y1, X1, Y1, cur_angle);
                                }
                                else
                                {
                                    GrindKnife(wr, Y1);
                                }
                            }
                        }
                        //冷却刀
                        if (FactoryParaList.IsHaveCoolKnife && SimpleParaList.IsUseCoolKnife)
                        {
                            // Cooling uses its own counter with the same times-1000 scale. It
                            // needs both the machine option and the user option to be set.
                            if (DisCoolKnife > SimpleParaList.CoolKnife_DisOfPen * 1000)
                            {
                                DisCoolKnife = 0;
                                CoolKnife_Cut(wr, X1, Y1);
                            }
                        }
                    }
                    if (isLocusFirstPos)
                    {
                        //进行角度切参数的计算
                        if (locus.PosList[j].PosList[k].Pointtype ==
                            PointType.ICutpos && SimpleParaList.ICutMethod==ICutMethod.Cutting)
                        {
                            // First-position I-cut in Cutting mode. The knife turns to the
                            // absolute I-cut angle, drops, strokes to lastCutX and lastCutY unless
                            // the corner already cut down, is noted, then is raised with a dwell.
                            if (ics >= TaskList.CutIndex_ICut)
                            {
                                //进行I型刀的拐角处理
                                corner_FirPosIsICut(wr, X1, Y1, lastCutX, lastCutY,
                                                    locus.PosList[j].PosList[k].ICutAbsAngle,
                                                    SimpleParaList.CutDownStartPos, 0,
                                                    ref xOff1, ref yOff1, ref isCutDown);
                                //进行I型刀的按需改变速度
                                ChangeVel_Normal(wr, ref lastRealSpeed, ref knifeWidthNow);
                                // The real-time speed values are updated after the written speed
                                // change, so runToNext gets the normal-speed figures.
                                ChangeVel_Normal_RealTime(ref lastRealSpeed, ref knifeWidthNow);

                                DropKnife_IsUp(wr, ref isUpKnife);
                                if (!isCutDown)
                                {
                                    //判断是否进行了过切判断
                                    runToNext(wr, locus, j, k, X1, Y1, lastCutX, lastCutY, 0, ref xOff2, ref yOff2,
                                              ref isCutDown, locus.PosList[j].PosList[k].ICutAbsAngle
                                              , lastRealSpeed, knifeWidthNow, false, j, k);
                                }
                                NoteCutIKnife(wr);

                                //复位刀
                                RaiseKnife_IsUp(wr, ref isUpKnife);
                                wr.WriteLine(GetWTGcode(WTime_DelayAftKnifeUp));
                            }
                        }
                    }
                    else
                    {
                        if (locus.PosList[j].PosList[k].Pointtype ==
                            PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.Cutting)
                        {
                            // Mid-path I-cut in Cutting mode, only when this I-cut has not been
                            // done in a resumed job.
                            if (ics >= TaskList.CutIndex_ICut)
                            {
                                // dis_corner_before and dis_corner_after keep xOff2 and yOff2 from
                                // before the stroke. A non-zero dis_corner_before later triggers a
                                // move back through xOff1 and yOff1.
                                double dis_corner_before = 0;

                                double dis_corner_after = 0;
                                double icut_angle = locus.PosList[j].PosList[k].ICutRelAngleBef;

                                #region 修改顺序

                                // The raise-before path runs when IsKnifeRaiseBef is 0 or the
                                // point is marked Raise. The knife is raised, turned by
                                // ICutRelAngleBef with the corner helper, dropped, and run to the
                                // stroke end.
                                if (SimpleParaList.IsKnifeRaiseBef == 0 ||
                                    locus.PosList[j].PosList[k].RaiseCut == KnifeRaise.Raise)
                                {
                                    RaiseKnife_IsUp(wr, ref isUpKnife);
                                    wr.WriteLine(GetWTGcode(WTime_DelayAftKnifeUp));

                                    #region alter corner

                                    corner(wr, X1, Y1, lastCutX, lastCutY,
                                           locus.PosList[j].PosList[k].ICutRelAngleBef, 0, 0,
                                           ref xOff1, ref yOff1, ref isCutDown,
                                           ref cur_angle, isUpKnife, lastRealSpeed, knifeWidthNow, false,
                                           j, k);
                                    ChangeVel_Normal(wr, ref lastRealSpeed, ref knifeWidthNow);

                                    #endregion

                                    DropKnife_IsUp(wr, ref isUpKnife);

                                    if (!isCutDown)
                                    {
                                        dis_corner_before = xOff2;
                                        dis_corner_after = yOff2;

                                        runToNext(wr, locus, j, k, X1, Y1, lastCutX, lastCutY, 0,
                                                  ref xOff2,
                                                  ref yOff2,
                                                  ref isCutDown, cur_angle, lastRealSpeed,
                                                  knifeWidthNow
                                                  , false, j, k);
                                    }
                                }
                                else
                                {
                                    // Otherwise the knife stays down and turns at corner speed.
                                    // When the stroke is shorter than the real-time knife width,
                                    // the turn is scaled down. Example: 30 degrees, iCutLen 2,
                                    // width 4 gives 15 degrees through corner_Icut, and isCutDown
                                    // is forced true so no extra stroke follows.
                                    ChangeVel_Corner(wr, ref lastRealSpeed, ref knifeWidthNow);
                                    if (iCutLen < KnifeWidthNow_GRealTime)
                                    {
                                        icut_angle = locus.PosList[j].PosList[k].ICutRelAngleBef *
                                                     (iCutLen / KnifeWidthNow_GRealTime);
                                        corner_Icut(wr, X1, Y1, lastCutX, lastCutY, icut_angle,
                                                    locus.PosList[j].PosList[k].ICutRelAngleBef, 0, 0,
                                                    ref xOff1, ref yOff1, ref isCutDown,
                                                    ref cur_angle, isUpKnife, lastRealSpeed, knifeWidthNow,
                                                    false,
                                                    j, k);
                                        isCutDown = true;
                                    }
                                    else
                                    {
                                        icut_angle = locus.PosList[j].PosList[k].ICutRelAngleBef;

                                        // With a long enough stroke the full relative angle is
                                        // used, and a plain G1 move to the stroke end follows if
                                        // the corner did not already cut down.
                                        corner_locus(wr, X1, Y1, lastCutX, lastCutY, icut_angle, 0, 0,
                                                     ref xOff1, ref yOff1, ref isCutDown,
                                                     ref cur_angle, isUpKnife,
                                                     lastRealSpeed, knifeWidthNow, false, j, k);
                                    }
                                    if (isUpKnife) DropKnife_IsUp(wr, ref isUpKnife);
                                    if (!isCutDown)
                                    {
                                        dis_corner_before = xOff2;
                                        dis_corner_after = yOff2;
                                        XYZMove_G1(wr, lastCutX, lastCutY, cur_angle);
                                    }
                                }

                                #endregion

                                // Corner speed values are set in real time before the knife comes
                                // back from the I-cut stroke.
                                Corner_ChangeVel_RealTime(ref lastRealSpeed, ref knifeWidthNow);
                                // Return after the stroke. If the knife is raised, it comes back
                                // through xOff1/yOff1 when needed, and EndPos_CutDown decides
                                // between backX/backY and X1/Y1. The knife turns back by
                                // icut_angle, and cur_angle is reduced by the same amount to stay
                                // in step.
                                if (SimpleParaList.IsKnifeRaiseAft == 0 ||
                                    locus.PosList[j].PosList[k].RaiseCut == KnifeRaise.Raise)
                                {
                                    RaiseKnife_IsUp(wr, ref isUpKnife);
                                    wr.WriteLine(GetWTGcode(WTime_DelayAftKnifeUp));
                                    if (dis_corner_before != 0)
                                    {
                                        XYZMove_CUTG1(wr, xOff1, yOff1, cur_angle, lastRealSpeed, lastRealSpeed,
                                                      knifeWidthNow, false, j, k);
                                    }
                                    double backX = X1;
                                    double backY = Y1;
                                    bool isBackCutDown = EndPos_CutDown(lastX2, lastY2, X1, Y1, 0, ref backX, ref backY);
                                    if (isBackCutDown)
                                        XYZMove_CUTG1(wr, backX, backY, cur_angle - icut_angle, lastRealSpeed,
                                                      lastRealSpeed, knifeWidthNow, false, j, k);
                                    else
                                        XYZMove_CUTG1(wr, X1, Y1, cur_angle - icut_angle, lastRealSpeed,
                                                      lastRealSpeed, knifeWidthNow, false, j, k);
                                    cur_angle -= icut_angle;
                                    ChangeVel_Normal(wr, ref lastRealSpeed, ref knifeWidthNow);
                                    DropKnife_IsUp(wr, ref isUpKnife);
                                }
                                else
                                {
                                    // If the knife stays down, the return uses plain G1 moves with
                                    // a short dwell before and after. The dwells are StopDelayTime
                                    // in test mode, and 0.01 and 0.1 seconds otherwise.
                                    if (CutCtrl.IsTest) wr.WriteLine(GetWTGcode(Global.StopDelayTime));
                                    else wr.WriteLine(GetWTGcode(0.01));
                                    if (dis_corner_before != 0)
                                    {
                                        XYZMove_G1(wr, xOff1, yOff1, cur_angle);
                                    }
                                    double backX = X1;
                                    double backY = Y1;
                                    bool isBackCutDown = EndPos_CutDown(lastX2, lastY2, X1, Y1, 0, ref backX, ref backY);
                                    if (isBackCutDown) XYZMove_G1(wr, backX, backY, cur_angle - icut_angle);
                                    else XYZMove_G1(wr, X1, Y1, cur_angle - icut_angle);
                                    if (CutCtrl.IsTest) wr.WriteLine(GetWTGcode(Global.StopDelayTime));
                                    else wr.WriteLine(GetWTGcode(0.1));
                                    cur_angle -= icut_angle;
                                    NoteCuted(wr, j, k);
                                    if (isUpKnife) DropKnife_IsUp(wr, ref isUpKnife);
                                }
                                // Normal real-time speed values are restored before the regular
                                // segment handling that follows.
                                ChangeVel_Normal_RealTime(ref lastRealSpeed, ref knifeWidthNow);
                            }
                        }
                    }
                    bool calcXScale = false;
                    // Taken together, the first two clauses hold whenever the start turn exceeds
                    // RotateCutAngle. The one exception is a Locuspos next point whose |initY1|
                    // equals RotateCutAngle exactly. Sharp turns and a raised knife use corner
                    // speed. Otherwise k > 0 decelerates, k == 0 uses normal speed, and
                    // lastRealSpeed takes this point's RealSpeed.
                    if (Math.Abs(initX1) > SimpleParaList.RotateCutAngle && locus.PosList[j].PosList[k + 1].Pointtype == PointType.Locuspos && Math.Abs(initY1) < SimpleParaList.RotateCutAngle ||
                        Math.Abs(initX1) > SimpleParaList.RotateCutAngle && (locus.PosList[j].PosList[k + 1].Pointtype != PointType.Locuspos || Math.Abs(initY1) > SimpleParaList.RotateCutAngle) || isUpKnife)
                    {
                        Corner_ChangeVel_RealTime(ref lastRealSpeed, ref knifeWidthNow);
                    }
                    else
                    {
                        if (k > 0)
                        {
                            ChangeVel_Dec_RealTime(ref lastRealSpeed, ref knifeWidthNow);
                        }
                        else
                        {
                            ChangeVel_Normal_RealTime(ref lastRealSpeed, ref knifeWidthNow);
                        }
                        calcXScale = true;
                        lastRealSpeed = locus.PosList[j].PosList[k].RealSpeed;
                    }
                    
                    //角度切入切出代码区
                    if (Math.Abs(initX1) > SimpleParaList.RotateCutAngle || isLocusFirstPos||isUpKnife)
                    {
                        // A turn sharper than RotateCutAngle, the first position, or a raised
                        // knife goes through corner_locus. That call updates cur_angle by ref, and
                        // isSpiceThread then stops initX1 from being added a second time.
                        corner_locus(wr, X1, Y1, X2, Y2, initX1, knife_Delay_Time, endOverShoot,
                                     ref xOff1, ref yOff1, ref isCutDown, ref cur_angle, isUpKnife, lastRealSpeed,
                                     knifeWidthNow, false, j, k);
                        ChangeVel_Normal(wr, ref lastRealSpeed, ref knifeWidthNow);
                        isSpiceThread = true;
                    }
                    else
                    {
                        isSpiceThread = false;
                        // Small turns are folded into the straight stroke, so isCutDown is cleared
                        // to make sure runToNext runs.
                        isCutDown = false;
                    }
                    if (Math.Abs(initX1) > SimpleParaList.RotateCutAngle)
                    {                    
                        // After a sharp in-place turn there is a short dwell before moving on:
                        // StopDelayTime in test mode, otherwise 0.01 seconds.
                        if (CutCtrl.IsTest) wr.WriteLine(GetWTGcode(Global.StopDelayTime));
                        else wr.WriteLine(GetWTGcode(0.01));
                    }
                    bool isUpKnife_temp = false;
                    // A knife raised at the segment start is dropped again here, after the normal
                    // speed is written, so the segment is cut with the knife down.
                    if (isupknife)
                    {
                        isUpKnife_temp = true;

                        if (isspline_this)
                        {
                            ChangeVel_Normal(wr, ref lastRealSpeed, ref knifeWidthNow);
                        }
                        else
                            ChangeVel_Normal(wr, ref lastRealSpeed, ref knifeWidthNow);

                        DropKnife_IsUp(wr, ref isUpKnife);
                    }
                    else
                    {
                        isUpKnife_temp = false;
                        if (isspline_this)
                        {
                            ChangeVel_Normal_RealTime(ref lastRealSpeed, ref knifeWidthNow);

                        }
                        else
                            ChangeVel_Normal_RealTime(ref lastRealSpeed, ref knifeWidthNow);

                    }
                    // Knife vibration is interpolated linearly over the speed band. With speedLow
                    // 30, speedDis 30, a floor of 2 and a normal value of 8, a RealSpeed of 45
                    // gives a ratio of 0.5 and a width of 5. A speed at or below 30 gives 2. The
                    // speedDis check avoids dividing by zero.
                    lastRealSpeed = locus.PosList[j].PosList[k].RealSpeed;
                    xx = locus.PosList[j].PosList[k].MaxSpeed;
                    if (locus.PosList[j].PosList[k].RealSpeed <= speedLow||speedDis<=0.00001)
                    {
                        knifeWidthNow = KnifeVibForSpeedLow;
                    }
                    else
                    {
                        double speedVibRatio = (locus.PosList[j].PosList[k].RealSpeed - speedLow) / speedDis;
                        knifeWidthNow = (SimpleParaList.KnifeShock_Normal - KnifeVibForSpeedLow) * speedVibRatio + KnifeVibForSpeedLow;
                    }

                    //获得刀振辐
                    if (!isCutDown)
                    {
                        // When corner_locus did not run, the small relative turn is added to the
                        // running angle here.
                        if (!isSpiceThread) cur_angle = cur_angle + initX1;

                        double So_rotate = 0;

                        // Up to four neighbours on each side are pulled in while their |RelCorner|
                        // is below 20 and they are Locuspos points. Their turns are summed and the
                        // chord is widened, which gives an estimate of the curve the segment lies
                        // on.
                        int jumpCount=5;
                        double needTurnAngle = locus.PosList[j].PosList[k].RelCorner;
                        double startX = locus.PosList[j].PosList[k].Pos.X;
                        double startY = locus.PosList[j].PosList[k].Pos.Y;
                        double endX = locus.PosList[j].PosList[k].Pos.X;
                        double endY = locus.PosList[j].PosList[k].Pos.Y;

                        for (int m = 1; m < jumpCount; m++)
                        {
                            if ((k - m) >= 0 && Math.Abs(locus.PosList[j].PosList[k - m].RelCorner) < 20 && locus.PosList[j].PosList[k - m].Pointtype==PointType.Locuspos)
                            {
                                startX = locus.PosList[j].PosList[k - m].Pos.X;
                                startY = locus.PosList[j].PosList[k - m].Pos.Y;
                                needTurnAngle += locus.PosList[j].PosList[k - m].RelCorner;

                            }
                            else
                            {
                                break;
                            }
                        }
                        for (int m = 1; m < jumpCount; m++)
                        {
                            // The bound k+m <= Count-2 keeps the index k+m+1 used for the chord
                            // end within the list.
                            if ((k + m) <= locus.PosList[j].PosList.Count - 2 && Math.Abs(locus.PosList[j].PosList[k + m].RelCorner) < 20 && locus.PosList[j].PosList[k + m].Pointtype == PointType.Locuspos)
                            {
                                endX = locus.PosList[j].PosList[k + m+1].Pos.X;
                                endY = locus.PosList[j].PosList[k + m+1].Pos.Y;
                                needTurnAngle += locus.PosList[j].PosList[k + m].RelCorner;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // The radius of the arc comes from the chord and the total turn as chord /
                        // sin(turn/2) / 2. Example: a chord of 10 with a 60 degree turn gives 10 /
                        // 0.5 / 2 = 10. Turns within 0.1 of a multiple of 180, and chords shorter
                        // than 0.0001, keep the 10000 fallback.
                        needTurnAngle = Math.Abs(needTurnAngle);
                        double radius = 10000;
                        if (Math.Abs(needTurnAngle % 180) < 0.1)
                        {
                            radius = 10000;
                        }
                        double thetaAngle = 180 - Math.Abs(needTurnAngle);

                        double YuXian = Math.Sin(Math.Abs(needTurnAngle) / 2 * Math.PI / 180);
                        if (double.IsNaN(YuXian) || double.IsInfinity(YuXian))
                        {
                            radius = 10000;
                        }
                        double lineStep = FileReader.Dis(startX, startY, endX, endY);
                        if (double.IsNaN(lineStep) || double.IsInfinity(lineStep)||lineStep<0.0001)
                        {
                            radius = 10000;
                        }
                        // The radius is taken from the chord only when none of the checks above
                        // applies; otherwise it stays 10000.
                        if (Math.Abs(needTurnAngle % 180) >= 0.1 && !double.IsNaN(YuXian) && !double.IsInfinity(YuXian) &&
                            !double.IsNaN(lineStep) && !double.IsInfinity(lineStep) && lineStep >= 0.0001)
                            radius = lineStep/ YuXian/2;
                        // So_rotate is the knife width times YuPanScale as a share of the arc's
                        // circumference, in degrees. With width 4, scale 1 and radius 10 this is
                        // about 22.9, which is capped to 12. A positive RelCorner flips the sign.
                        So_rotate = CutParaList.KnifeWidthNow * CutParaList.IntelligentRectify_YuPanScale / (2 * Math.PI * radius) * 360;
                      
                        if (So_rotate > 12) So_rotate = 12;

                        if (locus.PosList[j].PosList[k].RelCorner > 0)
                            So_rotate = -So_rotate;

                        // The straight stroke to X2,Y2 gets the cut-down distance for the end
                        // point, the MaxSpeed in xx, the current vibration width and the So_rotate
                        // correction.
                        runToNext(wr, locus, j, k, X1, Y1, X2, Y2, disNeedCutDown(locus, j, k + 1, initY1), ref xOff2,
                                  ref yOff2,
                                  ref isCutDown, cur_angle, lastRealSpeed, xx, knifeWidthNow, true, So_rotate, j, k);
                        if (locus.PosList[j].PosList[k + 1].IsDealPos)
                        {
                            // Points flagged IsDealPos get the deceleration dwell after the stroke
                            // reaches them.
                            wr.WriteLine(GetWTGcode(DecDis_DelayTime));
                        }
                    }
                
                    // When the end point needs a raise, it is recorded as cut and corner speed is
                    // set before the next segment.
                    if (isupknife_Deal)
                    {
                        NoteCuted(wr, j, k + 1);
                        ChangeVel_Corner(wr, ref lastRealSpeed, ref knifeWidthNow);
                    }
                    if (isLocusFirstPos)
                    {
                        isLocusFirstPos = false;
                    }

                    //记录路线的长度 用来磨刀
                    Dis += Math.Sqrt((X2 - X1)*(X2 - X1) + (Y2 - Y1)*(Y2 - Y1));
                    // Both counters are class fields, so they add up across segments and loci
                    // until grinding or cooling resets them. Each segment adds its length in cut
                    // coordinates.
                    DisCoolKnife += Math.Sqrt((X2 - X1)*(X2 - X1) + (Y2 - Y1)*(Y2 - Y1));
                }
                // The whole sub-path is recorded as cut up to its last index. This also happens
                // for sub-paths skipped by a resume, and an empty list passes -1.
                NoteCuted(wr, j, locus.PosList[j].PosList.Count - 1);
                // The inner loop only counts I-cuts at start points, so a last point that is an
                // I-cut is counted here to keep ics aligned.
                if (locus.PosList[j].PosList.Count > 0 && locus.PosList[j].PosList[locus.PosList[j].PosList.Count - 1].Pointtype ==
                    PointType.ICutpos) ics++;
                //如果为嵌套线中的一条
                if (locus.PosList[j].PosList.Count == 1 && locus.PosList[j].PosList[0].Pointtype == PointType.ICutpos)
                {
                    // A sub-path made of a single I-cut point is cut on its own in Cutting mode.
                    // The knife is raised, turned to the absolute I-cut angle relative to
                    // cur_angle, dropped, and stroked to the computed end.
                    if (SimpleParaList.ICutMethod == ICutMethod.Cutting)
                    {
                        var k = locus.PosList[j].PosList.Count - 1;
                        ChangeUVel_Cut(wr);
                        X1 = CutCtrl.ChangedataToCutX(locus.PosList[j].PosList[k].Pos.X + locus.ChecksPikesPos_OffX,
                                                     locus.B_Rect.MinX);
                        Y1 = CutCtrl.ChangedataToCutY(locus.PosList[j].PosList[k].Pos.Y + locus.ChecksPikesPos_OffY,
                                                     locus.B_Rect.MinY);
                        double center_x =
                            locus.PosList[j].PosList[k].IVUCutPos.Pos.X + locus.ChecksPikesPos_OffX;
                        double center_y =
                            locus.PosList[j].PosList[k].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;
                        double start_x = locus.PosList[j].PosList[k].Pos.X +
                                         locus.ChecksPikesPos_OffX;
                        double start_y = locus.PosList[j].PosList[k].Pos.Y + locus.ChecksPikesPos_OffY;
                        lastCutX = CutCtrl.ChangedataToCutX(
                            EndPosX_I(start_x, start_y,
                                      center_x,
                                      center_y),
                            locus.B_Rect.MinX);
                        lastCutY = CutCtrl.ChangedataToCutY(
                            EndPosY_I(start_x, start_y,
                                      center_x,
                                      center_y),
                            locus.B_Rect.MinY);
                        // As in the loop, a positive ICutDis overrides the point's own stroke
                        // length.
                        iCutLen = (SimpleParaList.ICutDis > 0) ? SimpleParaList.ICutDis : locus.PosList[j].PosList[k].IVUCutPos.CutLen;

                        if (ics >= TaskList.CutIndex_ICut)
                        {
                            //进行I型刀的拐角处理
                            double xoff = 0, yoff = 0;
                            // icut_angle, xoff and yoff are filled here but not read later in this
                            // branch. The corner turn uses ICutAbsAngle minus cur_angle.
                            double icut_angle = locus.PosList[j].PosList[k].ICutRelAngleBef;
                            RaiseKnife_IsUp(wr, ref isUpKnife);
                            wr.WriteLine(GetWTGcode(WTime_DelayAftKnifeUp));
                            //进行I型刀的最终按需改变速度

                            corner(wr, X1, Y1, lastCutX, lastCutY, locus.PosList[j].PosList[k].ICutAbsAngle - cur_angle, 0, 0,
                            ref xOff1, ref yOff1, ref isCutDown, ref cur_angle, isUpKnife, lastRealSpeed, knifeWidthNow, false, j, k);

                            ChangeUVel_Cut(wr);

                            DropKnife_IsUp(wr, ref isUpKnife);

                            // The stroke is only written if the corner helper did not already
                            // reach the end with the knife down.
                            if (!isCutDown)
                            {
                                xoff = xOff2;
                                yoff = yOff2;
                                runToNext(wr, locus, j, k, X1, Y1, lastCutX, lastCutY, 0,
                                  ref xOff2,
                                  ref yOff2,
                                  ref isCutDown, cur_angle, lastRealSpeed,
                                  knifeWidthNow, true, j, k);
                            }
                            NoteCutIKnife(wr);
                        }
                    }
                }
                else if (locus.PosList[j].PosList.Count > 0 && locus.PosList[j].PosList[locus.PosList[j].PosList.Count - 1].Pointtype ==
                    PointType.ICutpos)
                {
                    /**
                     * 增加对嵌套小线的加速操作
                     * **/
                    if (SimpleParaList.ICutMethod == ICutMethod.Cutting)
                    {
                        // An I-cut as the last point of a longer sub-path goes through the same
                        // raise-before test as mid-path I-cuts, but no return move or turn-back
                        // follows the stroke.
                        var k = locus.PosList[j].PosList.Count - 1;
                        ChangeUVel_Cut(wr);
                        X1 = CutCtrl.ChangedataToCutX(locus.PosList[j].PosList[k].Pos.X + locus.ChecksPikesPos_OffX,
                                                     locus.B_Rect.MinX);
                        Y1 = CutCtrl.ChangedataToCutY(locus.PosList[j].PosList[k].Pos.Y + locus.ChecksPikesPos_OffY,
                                                     locus.B_Rect.MinY);
                        double center_x =
                            locus.PosList[j].PosList[k].IVUCutPos.Pos.X + locus.ChecksPikesPos_OffX;
                        double center_y =
                            locus.PosList[j].PosList[k].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;
                        double start_x = locus.PosList[j].PosList[k].Pos.X +
                                         locus.ChecksPikesPos_OffX;
                        double start_y = locus.PosList[j].PosList[k].Pos.Y + locus.ChecksPikesPos_OffY;
                        lastCutX = CutCtrl.ChangedataToCutX(
                            EndPosX_I(start_x, start_y,
                                      center_x,
                                      center_y),
                            locus.B_Rect.MinX);
                        lastCutY = CutCtrl.ChangedataToCutY(
                            EndPosY_I(start_x, start_y,
                                      center_x,
                                      center_y),
                            locus.B_Rect.MinY);
                        iCutLen = (SimpleParaList.ICutDis > 0) ? SimpleParaList.ICutDis : locus.PosList[j].PosList[k].IVUCutPos.CutLen;

                        if (ics >= TaskList.CutIndex_ICut)
                        {
                            //进行I型刀的拐角处理
                            double xoff=0, yoff=0;
                            double icut_angle = locus.PosList[j].PosList[k].ICutRelAngleBef;
                            if (SimpleParaList.IsKnifeRaiseBef == 0 ||
                                    locus.PosList[j].PosList[k].RaiseCut == KnifeRaise.Raise)
                            {
                                RaiseKnife_IsUp(wr, ref isUpKnife);
                                wr.WriteLine(GetWTGcode(WTime_DelayAftKnifeUp));
                                corner(wr, X1, Y1, lastCutX, lastCutY, locus.PosList[j].PosList[k].ICutRelAngleBef, 0, 0,
                                    ref xOff1, ref yOff1, ref isCutDown, ref cur_angle, isUpKnife, lastRealSpeed,
                                    knifeWidthNow, false, j, k);
                                ChangeUVel_Cut(wr);
                                DropKnife_IsUp(wr, ref isUpKnife);
                                if (!isCutDown)
                                {
                                    xoff = xOff2;
                                    yoff = yOff2;
                                    runToNext(wr, locus, j, k, X1, Y1, lastCutX, lastCutY, 0, ref xOff2,
                                              ref yOff2,
                                              ref isCutDown, cur_angle, lastRealSpeed, knifeWidthNow, true, j, k);
                                }
                            }
                            else
                            {
                                // Same shortening as mid-path. A stroke shorter than the knife
                                // width scales the turn by iCutLen over the width and forces
                                // isCutDown.
                                if (iCutLen < KnifeWidthNow_GRealTime)
                                {
                                    icut_angle = locus.PosList[j].PosList[k].ICutRelAngleBef *
                                                 (iCutLen / KnifeWidthNow_GRealTime);
                                    corner_Icut(wr, X1, Y1, lastCutX, lastCutY, icut_angle,
                                                locus.PosList[j].PosList[k].ICutRelAngleBef, 0, 0,
                                                ref xOff1,
                                                ref yOff1, ref isCutDown, ref cur_angle,
                                                isUpKnife,
                                                lastRealSpeed,
                                                knifeWidthNow, false, j, k);
                                    isCutDown = true;
                                }
                                else
                                {
                                    icut_angle = locus.PosList[j].PosList[k].ICutRelAngleBef;

                                    corner_locus(wr, X1, Y1, lastCutX, lastCutY, icut_angle, 0, 0,
                                                 ref xOff1,
                                                 ref yOff1, ref isCutDown, ref cur_angle,
                                                 isUpKnife,
                                                 lastRealSpeed,
                                                 knifeWidthNow, false, j, k);
                                }
                                if (!isCutDown)
                                {
                                    xoff = xOff2;
                                    yoff = yOff2;
                                    XYZMove_G1(wr, lastCutX, lastCutY, cur_angle);

                                    // The dwell scales with the normal cut speed: 0.001 times
                                    // Cut_Speed_Normal, so 60 gives 0.06 seconds.
                                    wr.WriteLine(GetWTGcode(0.001 * SimpleParaList.Cut_Speed_Normal));
                                }
                                // In the knife-down path the I-cut point is recorded as cut. After
                                // either path the I-cut itself is noted.
                                NoteCuted(wr, j, k);
                            }

                            NoteCutIKnife(wr);
                        }
                    }
                }
            }
            // With CutAft, all I-cuts of the locus are cut here, after every sub-path.
            if (SimpleParaList.ICutMethod == ICutMethod.CutAft)
            {
                CutIKinfe(locus, index, wr);
            }

            // The locus is recorded as finished. The knife is then raised with the usual dwell, so
            // the next locus starts with the knife up.
            NoteClothCuted(wr, index);
            RaiseKnife_IsUp(wr, ref isUpKnife);
            wr.WriteLine(GetWTGcode(WTime_DelayAftKnifeUp));
        }
    }
}
