/*
 * Writes the G-code for one locus, a set of sub-paths of points, to the given writer. After a
 * pre-processing step it raises the knife, can punch the locus's pole positions, and then walks
 * each sub-path segment by segment. For each segment it emits knife raise and drop, grinding and
 * cooling, corner rotation, velocity changes and the straight run, with extra steps for points of
 * type ICutpos. The knife flag cdble, the velocity pair beforevelx/beforeveey and the tracked
 * knife angle upAngle_ToNext pass through every helper call in order, so moving a call changes
 * what later calls see. When isFirstLoad is set, the TaskList resume indices skip work already
 * cut.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Timers;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;

using log4net;

namespace CutControl
{
    partial class GCodeProduce
    {
        //获取某个局部的G代码
 
        private static  void GetOneLocusGcode_New(OneCutData dxfdata, OneLocus locus, int index, bool isRemoveRepetLine, MyStreamWriter wr,bool isFirstLoad)
        {
            // Low-speed threshold in m/min is Cut_Speed_LowSpeed percent of the normal speed. For
            // example, Normal 30 with LowSpeed 20 gives 6, and the next line leaves a span of 24
            // above it. Both values feed the knife-shock interpolation further down.
            double cut_speed_LowSpeed_mpermin =SimpleParaList.Cut_Speed_Normal*(SimpleParaList.Cut_Speed_LowSpeed/100.0);
            double cut_speed_Normal_mpermin =SimpleParaList.Cut_Speed_Normal-cut_speed_LowSpeed_mpermin;
            // Same split for knife shock. For example, KnifeShock_Normal 10 with
            // KnifeShock_LowSpeed 30 gives a low value of 3 and a remaining span of 7.
            double knifeshock_LowSpeed =SimpleParaList.KnifeShock_Normal*(SimpleParaList.KnifeShock_LowSpeed/100.0);
            double knifeshock_Normal =SimpleParaList.KnifeShock_Normal-knifeshock_LowSpeed;
            
            // Both delays are scaled by 1/1000 before they are passed to GetWTGcode. For example,
            // a setting of 150 becomes 0.15.
            double dealPointDelay = MachineParaList.DelayAftKnifeUp /1000.0;
            double decDis_dealPointDelay = MachineParaList.DecDis_DelayTime/1000.0;
            List<double> xlistOfRectify = new List<double>();


            int n = 0;
            if (CutCtrl.IsLog)
            LogWhole.log.Debug("StartPreDeal");
            // If pre-processing throws, the error is logged whether or not logging is enabled, and
            // the method returns before writing any G-code for this locus.
            try
            {
                preDeal_New_NowNow(dxfdata, locus, index,isRemoveRepetLine);
            }
            catch(Exception e)
            {
                LogWhole.log.Debug("PreDealError:"+e.Message);
                return ;
            }
            if (CutCtrl.IsLog)
                LogWhole.log.Debug("EndPreDeal");
            // beforex/beforey hold the cut coordinates of point j-1 for EndPos_CutDown.
            // beforevelx/beforeveey are the velocity pair handed to every move helper; the
            // ChangeVel helpers update them by ref.
            double beforex,beforey,beforevelx,beforeveey;
            beforex =beforey=beforevelx=beforeveey=0;
            // cdble is passed by ref to every RaiseKnife_IsUp and DropKnife_IsUp call. Several
            // later steps drop the knife only while it is set, and while it is set the velocity
            // choice at the start of the run step is forced to the corner branch.
            bool cdble = true;
            double endx, endy, begx, begy;
            double acc_ToNextX,acc_ToNextY;
            double acc_CornerX, acc_CornerY;
            double acc_RunX, acc_RunY;
            double EndPosX_ICut, EndPosY_ICut, ICutDis;

            begx =begy = endx =endy = 0;
            acc_CornerX = acc_CornerY = acc_RunX = acc_RunY = 0;
            EndPosX_ICut = EndPosY_ICut = ICutDis = 0;
            // Per-segment values recomputed on each pass. upAngle_ToNext is the exception: it
            // carries the running knife angle from one segment to the next.
            double haveDisBefore_ToNext = 0;
            double upAngle_ToNext = 0;
            bool isICutEndPosSame_ToNext = false; 
            double cutNeedDis_ToNext = 0;
            double acc_RelCorner = 0;
            bool isDoIcut = false;
            double cutNeedDis_ToNext_acc = 0;

            double realcorner = 1;

            // The speed type is reset to normal at the start of every locus.
            m_curspeedType = SpeedType.Normal_SP;

            // Axis and cutting speeds are set before any motion is written for this locus.
            SetAxisSpeed(wr, CutParaList.CutMoveSpeed);
            SetGPSpeed_Cut(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed, ref beforevelx, ref beforeveey);

            int ICutIndex1 = -1;

            // The knife is raised before the punch moves and before any sub-path is started.
            RaiseKnife_IsUp(wr, ref cdble, false, false);

            // && binds tighter than ||, so this reads !isFirstLoad || (CutIndex_Locus == index &&
            // CutIndex_Part + CutIndex_Point >= 0). On a resumed first load, only the locus at the
            // resume index is punched, and only when the resume part/point sum is not negative.
            if (!isFirstLoad || TaskList.CutIndex_Locus == index && !(TaskList.CutIndex_Part + TaskList.CutIndex_Point < 0))
            {
                // Punching starts at CutIndex_Punch, not 0, and this start also applies when
                // isFirstLoad is false.
                for (int i = TaskList.CutIndex_Punch; i < locus.PolePosList.Count; i++)
                {
                    // With a punch device, it is moved with G0 to pole coordinates before
                    // punching. Otherwise the knife punches at the converted cut coordinates.
                    if (FactoryParaList.PunchExit)
                    {
                        XYMoveG0(wr, PoleCoordX(CutCtrl.ChangedataToCutX(locus.PolePosList[i].Pos.X + locus.ChecksPikesPos_OffX, locus.B_Rect.MinX)),
                            PoleCoordY(CutCtrl.ChangedataToCutY(locus.PolePosList[i].Pos.Y + locus.ChecksPikesPos_OffY, locus.B_Rect.MinY)));
                        PunchHole(wr);
                    }
                    else
                    {
                        PunchHole_Knife(wr,
                            CutCtrl.ChangedataToCutX(locus.PolePosList[i].Pos.X + locus.ChecksPikesPos_OffX, locus.B_Rect.MinX),
                        CutCtrl.ChangedataToCutY(locus.PolePosList[i].Pos.Y + locus.ChecksPikesPos_OffY, locus.B_Rect.MinY));
                    }
                    // Each hole is recorded as soon as it is punched.
                    NoteIsPunched(wr,true);
                }
            }
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutCorner));

            if (MachineParaList.IsNeedWaitUSpeed)
            {
                // Optional wait instruction written right after the U-velocity M code.
                wr.WriteLine(GetWDIGcode(WDI.WaitUMove, 1, 20));
            }

            // Same resume condition as the punch block. With ICutMethod.CutBef, all I-cuts of the
            // locus are cut before the outline.
            if (!isFirstLoad || TaskList.CutIndex_Locus == index && !(TaskList.CutIndex_Part + TaskList.CutIndex_Point < 0))
            {
                if (SimpleParaList.ICutMethod == ICutMethod.CutBef)
                {
                    CutIKinfe(locus, index, wr);
                }
            }
            for (int i = 0; i < locus.PosList.Count; i++)
            {
                //跳NeiBu
                if (!CutParaList.NeiBuXian_Cut && locus.PosList[i].IsNeiBuXian && !(locus.PosList.Count == 1))
                {
                    continue;
                }
                bool isFirstPos = true;
                // Segments run from point j to point j+1, so a sub-path with one point runs no
                // segment and is handled after this loop.
                for (int j = 0; j < locus.PosList[i].PosList.Count - 1; j++)
                {
                    // ICutIndex1 starts at -1, so the first ICutpos point found gets 0. It is
                    // counted before the resume skips below, so the count stays in step with
                    // CutIndex_ICut even for segments that are not written.
                    if (locus.PosList[i].PosList[j].Pointtype == PointType.ICutpos)
                        ICutIndex1 += 1;
                    // Resume: whole sub-paths before CutIndex_Part are skipped. Within that
                    // sub-path, segments with j+1 < CutIndex_Point are skipped. For example,
                    // CutIndex_Point 3 skips j = 0 and 1. isFirstPos is still true on the first
                    // segment that is written, so it gets first-position handling.
                    if (isFirstLoad &&  TaskList.CutIndex_Locus == index && TaskList.CutIndex_Part > i)
                    {
                        continue;
                    }
                    if (isFirstLoad && TaskList.CutIndex_Locus == index && TaskList.CutIndex_Part == i && TaskList.CutIndex_Point > j + 1)
                        continue;
                    double BeginRelCorner, BeginAbsCorner;
                    double EndRelCorner, EndAbsCorner;
                    BeginRelCorner = locus.PosList[i].PosList[j].RelCorner;
                    BeginAbsCorner = locus.PosList[i].PosList[j].AbsCorner;

                    EndRelCorner = locus.PosList[i].PosList[j + 1].RelCorner;
                    EndAbsCorner = locus.PosList[i].PosList[j + 1].AbsCorner;

                    // Updated only for j > 0. At j = 0 it keeps the value from the previous
                    // sub-path, or 0 at the start of the locus.
                    if (j > 0)
                    {
                        beforex = CutCtrl.ChangedataToCutX(locus.PosList[i].PosList[j - 1].Pos.X + locus.ChecksPikesPos_OffX, locus.B_Rect.MinX);
                        beforey = CutCtrl.ChangedataToCutY(locus.PosList[i].PosList[j - 1].Pos.Y + locus.ChecksPikesPos_OffY, locus.B_Rect.MinY);
                    }

                    // Locus coordinates plus the ChecksPikes offset are converted to cutting
                    // coordinates relative to the bounding box minimum.
                    begx = CutCtrl.ChangedataToCutX(locus.PosList[i].PosList[j].Pos.X + locus.ChecksPikesPos_OffX, locus.B_Rect.MinX);
                    begy = CutCtrl.ChangedataToCutY(locus.PosList[i].PosList[j].Pos.Y + locus.ChecksPikesPos_OffY, locus.B_Rect.MinY);
                    endx = CutCtrl.ChangedataToCutX(locus.PosList[i].PosList[j + 1].Pos.X + locus.ChecksPikesPos_OffX, locus.B_Rect.MinX);
                    endy = CutCtrl.ChangedataToCutY(locus.PosList[i].PosList[j + 1].Pos.Y + locus.ChecksPikesPos_OffY, locus.B_Rect.MinY);

                    // For an ICutpos start point, the I-cut end comes from the point and its
                    // IVUCutPos through EndPosX_I/EndPosY_I. ICutDis uses the ICutDis setting when
                    // it is positive, otherwise the point's own CutLen.
                    if (locus.PosList[i].PosList[j].Pointtype == PointType.ICutpos)
                    {
                        double ICutPosX, ICutPosY, EndtPosX_I, EndtPosY_I;
                        ICutPosX = locus.PosList[i].PosList[j].IVUCutPos.Pos.X+ locus.ChecksPikesPos_OffX;
                        ICutPosY = locus.PosList[i].PosList[j].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;


                        double posX = locus.PosList[i].PosList[j].Pos.X + locus.ChecksPikesPos_OffX;
                        double posY = locus.PosList[i].PosList[j].Pos.Y + locus.ChecksPikesPos_OffY;
                        EndtPosX_I = EndPosX_I(posX, posY, ICutPosX, ICutPosY);
                        EndtPosY_I = EndPosY_I(posX, posY, ICutPosX, ICutPosY);

                        EndPosX_ICut = CutCtrl.ChangedataToCutX(EndtPosX_I, locus.B_Rect.MinX);
                        EndPosY_ICut = CutCtrl.ChangedataToCutY(EndtPosY_I, locus.B_Rect.MinY);

                        ICutDis = SimpleParaList.ICutDis>0? SimpleParaList.ICutDis: locus.PosList[i].PosList[j].IVUCutPos.CutLen;
                
                    }

                    // On the first written segment of a sub-path, the knife angle is taken from
                    // the start point's absolute angle. The relative corner is zeroed so no
                    // rotation left over from the previous sub-path is applied.
                    if (isFirstPos)
                    {
                        upAngle_ToNext = BeginAbsCorner;				
                        BeginRelCorner = 0;
                    }

                    //ToNext
                    acc_ToNextX = endx;
                    acc_ToNextY = endy;
                    acc_RelCorner = BeginRelCorner;
                    // Straight-line length of the segment in cut coordinates.
                    cutNeedDis_ToNext = System.Math.Sqrt((endx - begx) * (endx - begx) + (endy - begy) * (endy - begy));

                    haveDisBefore_ToNext = getStartCutDownDis(isFirstPos, locus, i, j, BeginRelCorner);
                    cutNeedDis_ToNext_acc = getEndCutDownDis(locus, i, j + 1, EndRelCorner, cutNeedDis_ToNext);

                    // This flag means the knife must be up at the segment start. It drives the
                    // raise below, the grind and cool checks, the forced corner command and the
                    // knife drop before the run.
                    isICutEndPosSame_ToNext = isNeedKnifeUp(isFirstPos, locus, i, j, BeginRelCorner);
               
                    #region UP
                    // isGrind looks at the end point (j+1) and triggers the progress note and
                    // corner velocity after the run. isCornerFirst is not read.
                    bool isGrind = isNeedDelayTime(isFirstPos, locus, i, j + 1, EndRelCorner);
                    bool isCornerFirst = isNeedDelayTime(isFirstPos, locus, i, j, BeginRelCorner);
                    bool isROtateCutPos = locus.PosList[i].PosList[j].IsSpline;
                    bool isROtateCutPos_ToNext = locus.PosList[i].PosList[j + 1].IsSpline;
                    // Loci smaller than IsSmallLocus treat every point as a rotate-cut position.
                    if (locus.Area < MachineParaList.IsSmallLocus)
                    {
                        isROtateCutPos = true;
                        isROtateCutPos_ToNext = true;
                    }
                    if (isICutEndPosSame_ToNext)
                    {
                        // On the very first segment of the first sub-path, the raise is written
                        // without a dwell, since the knife was already raised at the start. Every
                        // other knife-up segment raises and waits dealPointDelay.
                        if (isFirstPos && i == 0)
                        {
                            RaiseKnife_IsUp(wr, ref cdble, false, false);
                        }
                        else
                        {
                            RaiseKnife_IsUp(wr, ref cdble, true, true);
                            wr.WriteLine(GetWTGcode(dealPointDelay));
                        }
                    }
                    if (isICutEndPosSame_ToNext)
                    {
                        // In distance mode, a first position grinds only once Dis exceeds
                        // GrindDis*1000, while points marked IsModaoDian grind regardless of
                        // distance. In the other mode only the distance test applies. Both paths
                        // reset Dis to 0.
                        if (CutParaList.MoDao_TimeType == Enum_MoDao_TimeType.Dis)
                        {
                             if (isFirstPos)
                             {
                                if (Dis > SimpleParaList.GrindDis*1000)
                                {
                                    GrindKnife_Cut(wr, begy, begx, begy, upAngle_ToNext);
                                    Dis = 0;
                                }
                            }
                             else if (locus.PosList[i].PosList[j].IsModaoDian)
                             {
                                 GrindKnife(wr, begy);
                                 Dis = 0;
                             }
                        }
                        else
                        {
                            
                            if (Dis > SimpleParaList.GrindDis*1000)
                            {
                                Dis = 0;
                                if (isFirstPos)
                                {
                                    GrindKnife_Cut(wr, begy, begx, begy, upAngle_ToNext);
                                }
                                else
                                {
                                    GrindKnife(wr, begy);
                                }
                            }
                        }
                        // Cooling uses its own accumulated distance against
                        // CoolKnife_DisOfPen*1000 and is checked only when the machine has the
                        // cooler and it is enabled.
                        if (FactoryParaList.IsHaveCoolKnife && SimpleParaList.IsUseCoolKnife)
                        {
                            if (DisCoolKnife > SimpleParaList.CoolKnife_DisOfPen * 1000)
                            {
                                DisCoolKnife = 0;
                                CoolKnife_Cut(wr, begx, begy);
                            }
                        }
                    }
                    #endregion

                    if (isFirstPos)
                    {
                        // An I-cut at the first position with ICutMethod.Cutting is done only if
                        // its index has reached the resume index. The sequence rotates to the
                        // I-cut angle, drops the knife, runs to the I-cut end unless the corner
                        // step already did (isDoIcut), records it, then raises the knife and
                        // waits.
                        if (locus.PosList[i].PosList[j].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.Cutting)
                        {
                            if (ICutIndex1 >= TaskList.CutIndex_ICut)
                            {
                                corner_FirPosIsICut(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, locus.PosList[i].PosList[j].ICutAbsAngle, SimpleParaList.CutDownStartPos, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut);
                                ChangeVel_Normal(wr, ref beforevelx, ref beforeveey);
                                ChangeVel_Normal_RealTime(ref beforevelx, ref beforeveey);
    
                                DropKnife_IsUp(wr, ref cdble);
                                if (!isDoIcut)
                                    runToNext(wr, locus, i, j, begx, begy, EndPosX_ICut, EndPosY_ICut, 0, ref acc_RunX, ref acc_RunY, ref isDoIcut, locus.PosList[i].PosList[j].ICutAbsAngle, beforevelx,beforevelx, beforeveey,false,i,j);

                                NoteCutIKnife(wr);
                                RaiseKnife_IsUp(wr, ref cdble, false, true);
                                wr.WriteLine(GetWTGcode(dealPointDelay));

                            }
                        }
                    }
                    else
                    {
                        if (locus.PosList[i].PosList[j].Pointtype == PointType.ICutpos && SimpleParaList.ICutMethod == ICutMethod.Cutting)
                        {
                            // I-cut in the middle of a sub-path. accx/accy snapshot
                            // acc_RunX/acc_RunY before the I-cut run; a nonzero accx later adds a
                            // move to acc_CornerX/acc_CornerY before going back.
                            if (ICutIndex1 >= TaskList.CutIndex_ICut)
                            {
                                double accx = 0;
                                double accy = 0;
                                double Rel = locus.PosList[i].PosList[j].ICutRelAngleBef;
                                
                                // When raise-before is off (0) or the point requests a raise, the
                                // knife is lifted, rotated with corner, dropped and run to the
                                // I-cut end.
                                if ((byte)SimpleParaList.IsKnifeRaiseBef == 0 || locus.PosList[i].PosList[j].RaiseCut==KnifeRaise.Raise)
                                {
                                    RaiseKnife_IsUp(wr, ref cdble, true, true);
                                    wr.WriteLine(GetWTGcode(dealPointDelay));
                                  
                                     corner(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, locus.PosList[i].PosList[j].ICutRelAngleBef, 0, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut,ref upAngle_ToNext, cdble, beforevelx, beforeveey,false,i,j);
                                 
                                    ChangeVel_Normal(wr, ref beforevelx, ref beforeveey);
                                   
                                    DropKnife_IsUp(wr, ref cdble);
                                    if (!isDoIcut)
                                    {
                                        accx = acc_RunX;
                                        accy = acc_RunY;
                                        runToNext(wr, locus, i, j, begx, begy, EndPosX_ICut, EndPosY_ICut, 0, ref acc_RunX, ref acc_RunY, ref isDoIcut, upAngle_ToNext, beforevelx, beforevelx, beforeveey,false,i,j);

                                    }
                                    
                                }
                                else
                                {
                                
                                    // Otherwise the knife stays down and rotates in place at
                                    // corner velocity.
                                    ChangeVel_Corner(wr, ref beforevelx, ref beforeveey);
                   
                                    // If the I-cut is shorter than the knife width, the rotation
                                    // is scaled down. For example, angle 30, ICutDis 2 and width 4
                                    // give 15. isDoIcut is then forced true, so no extra G1 run is
                                    // written.
                                    if (ICutDis < KnifeWidthNow_GRealTime)
                                    {

                                        Rel = locus.PosList[i].PosList[j].ICutRelAngleBef *
                                            (ICutDis / KnifeWidthNow_GRealTime);
                                        corner_Icut(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, Rel, locus.PosList[i].PosList[j].ICutRelAngleBef, 0, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut, ref upAngle_ToNext, cdble, beforevelx, beforeveey,false,i,j);
                                        isDoIcut = true;
                                    }
                                    else
                                    {
                                        Rel = locus.PosList[i].PosList[j].ICutRelAngleBef;
                                        corner_locus(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, Rel, 0, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut, ref upAngle_ToNext, cdble, beforevelx, beforeveey,false,i,j);  
                                    }
                                    
                                    if (cdble)
                                        DropKnife_IsUp(wr, ref cdble);

                                    if (!isDoIcut)
                                    {
                                        accx = acc_RunX;
                                        accy = acc_RunY;
 
                                        XYZMove_G1(wr, EndPosX_ICut, EndPosY_ICut, upAngle_ToNext);
                                    }
                                }

                                Corner_ChangeVel_RealTime(ref beforevelx, ref beforeveey);

                                // Return from the I-cut. With raise-after off or a raise
                                // requested, the knife is lifted, moves back and drops again.
                                // Otherwise it stays down with short dwells and the point is
                                // recorded. Either way the angle is turned back by Rel and
                                // upAngle_ToNext is reduced to match.
                                if ((byte)SimpleParaList.IsKnifeRaiseAft == 0 || locus.PosList[i].PosList[j].RaiseCut == KnifeRaise.Raise)
                                {
                                    RaiseKnife_IsUp(wr, ref cdble, false, true);
                                    wr.WriteLine(GetWTGcode(dealPointDelay));
                                    if (accx != 0)
                                    {
                                        XYZMove_CUTG1(wr, acc_CornerX, acc_CornerY, upAngle_ToNext, beforevelx, beforevelx, beforeveey, false, i, j);
                                    }
                                    double backX = begx;
                                    double backY = begy;
                                    // When EndPos_CutDown returns true, the return goes to the
                                    // back point it computed instead of the segment start.
                                    bool isCutDownPos = EndPos_CutDown(beforex, beforey, begx, begy, 0, ref backX, ref backY);
                                    if (isCutDownPos)
                                        XYZMove_CUTG1(wr, backX, backY, upAngle_ToNext - Rel, beforevelx, beforevelx, beforeveey, false, i, j);
                                    else
                                        XYZMove_CUTG1(wr, begx, begy, upAngle_ToNext - Rel, beforevelx, beforevelx, beforeveey, false, i, j);
                                    upAngle_ToNext -= Rel;
                                    ChangeVel_Normal(wr, ref beforevelx, ref beforeveey);
                                    DropKnife_IsUp(wr, ref cdble);
                                }
                                else
                                {
                                    // Test mode uses Global.StopDelayTime for this dwell instead
                                    // of the short fixed value.
                                    if (CutCtrl.IsTest)
                                        wr.WriteLine(GetWTGcode(Global.StopDelayTime));
                                    else
                                        wr.WriteLine(GetWTGcode(0.01));
                                    if (accx != 0)
                                    {
                                        XYZMove_G1(wr, acc_CornerX, acc_CornerY, upAngle_ToNext);
                                    }
                                    double backX = begx;
                                    double backY = begy;
                                    bool isCutDownPos = EndPos_CutDown(beforex, beforey, begx, begy, 0, ref backX, ref backY);
                                    if (isCutDownPos)
                                        XYZMove_G1(wr, backX, backY, upAngle_ToNext - Rel);
                                    else
                                        XYZMove_G1(wr, begx, begy, upAngle_ToNext - Rel);
                                    if (CutCtrl.IsTest)
                                        wr.WriteLine(GetWTGcode(Global.StopDelayTime));
                                    else
                                        wr.WriteLine(GetWTGcode(0.02));
                                    upAngle_ToNext -= Rel;
                                    NoteCuted(wr, i, j);
                                    if (cdble)
                                        DropKnife_IsUp(wr, ref cdble);
                                }

                                ChangeVel_Normal_RealTime(ref beforevelx, ref beforeveey);

                            }
                        }                         
					}

                    bool IsFinalChangeToNormalRealSpdOnThisPos = false;

                    // Corner real-time velocity is chosen when cdble is set or the start corner
                    // exceeds RotateCutAngle. The two angle clauses leave out only an end corner
                    // exactly equal to RotateCutAngle at a Locuspos. Otherwise the segment
                    // decelerates (j > 0) or runs at normal real-time speed (j = 0).
                    if ((Math.Abs(BeginRelCorner) > SimpleParaList.RotateCutAngle && locus.PosList[i].PosList[j+1].Pointtype == PointType.Locuspos && Math.Abs(EndRelCorner) < SimpleParaList.RotateCutAngle)
                        || (Math.Abs(BeginRelCorner) > SimpleParaList.RotateCutAngle && (locus.PosList[i].PosList[j + 1].Pointtype != PointType.Locuspos || Math.Abs(EndRelCorner) > SimpleParaList.RotateCutAngle)) || cdble)
                        Corner_ChangeVel_RealTime(ref beforevelx, ref beforeveey);
                  
                    else
                    {
                        if (j > 0)
                        {
                            ChangeVel_Dec_RealTime(ref beforevelx, ref beforeveey);
                        }
                        else
                        {
                            ChangeVel_Normal_RealTime(ref beforevelx, ref beforeveey);
                        }
                        IsFinalChangeToNormalRealSpdOnThisPos = true;
                        // The point's planned RealSpeed replaces whatever the helper left in
                        // beforevelx.
                        beforevelx = locus.PosList[i].PosList[j].RealSpeed;
                    }

                    #region 转角段实际运行指令
                    if (CutCtrl.IsTest)
                    {
                        // Test mode adds a stop dwell before large rotations.
                        if (Math.Abs(BeginRelCorner) > SimpleParaList.RotateCutAngle)
                            wr.WriteLine(GetWTGcode(Global.StopDelayTime));
                    }
                    bool cornerToNext = false;

                    // A corner command rotates by BeginRelCorner at the start point for sharp
                    // corners, first segments and after a knife-up. Smaller corners issue no
                    // command and clear isDoIcut, so the run always follows.
                    if (Math.Abs(BeginRelCorner) > SimpleParaList.RotateCutAngle || isFirstPos || isICutEndPosSame_ToNext)
                    {
                        corner_locus(wr, begx, begy, acc_ToNextX, acc_ToNextY, BeginRelCorner, haveDisBefore_ToNext, cutNeedDis_ToNext_acc,
                            ref acc_CornerX, ref acc_CornerY, ref isDoIcut, ref upAngle_ToNext, cdble, beforevelx, beforeveey,false,i,j);

                        ChangeVel_Normal(wr, ref beforevelx, ref beforeveey);
                        cornerToNext = true;
                    }
                    else
                    {
                        cornerToNext = false;
                        isDoIcut = false;
                    }
                    // Short dwell after a large rotation, or StopDelayTime in test mode.
                    if (Math.Abs(BeginRelCorner) > SimpleParaList.RotateCutAngle)
                    {
                        if (CutCtrl.IsTest)
                        {
                            wr.WriteLine(GetWTGcode(Global.StopDelayTime));
                        }else
                            wr.WriteLine(GetWTGcode(0.01));
                    }
                    bool isNoNeedUpBeforeToNext = false;
                    // After a knife-up start, normal velocity is written and the knife is dropped
                    // before the run. Otherwise only the real-time velocity state is reset.
                    // isNoNeedUpBeforeToNext is not read.
                    if (isICutEndPosSame_ToNext)
                    {
                        isNoNeedUpBeforeToNext = true;
      
                        if (isROtateCutPos)
                        {
                            ChangeVel_Normal(wr, ref beforevelx, ref beforeveey);
                        }
                        else
                            ChangeVel_Normal(wr, ref beforevelx, ref beforeveey);
                    
                        DropKnife_IsUp(wr, ref cdble);
                    }
                    else
                    {
                        isNoNeedUpBeforeToNext = false;
                        if (isROtateCutPos)
                        {
                            ChangeVel_Normal_RealTime(ref beforevelx, ref beforeveey);
                        }
                        else
                            ChangeVel_Normal_RealTime(ref beforevelx, ref beforeveey);
                    }
                    // beforevelx again takes the point's RealSpeed for the run, after the velocity
                    // helpers above.
                    beforevelx = locus.PosList[i].PosList[j].RealSpeed;
                    


                    double maxspd = locus.PosList[i].PosList[j].MaxSpeed;
                    // Knife shock is interpolated by speed. With the example values above (low
                    // threshold 6, span 24, shock low 3, span 7), RealSpeed 18 gives a factor of
                    // 0.5 and a shock of 7*0.5 + 3 = 6.5. Speeds of 6 or less, or a span near
                    // zero, use the low value, which also avoids dividing by zero.
                    if (locus.PosList[i].PosList[j].RealSpeed <= cut_speed_LowSpeed_mpermin || cut_speed_Normal_mpermin <= 0.00001)
                    {
                        beforeveey = knifeshock_LowSpeed;
                    }
                    else
                    {
                        double beishu = (locus.PosList[i].PosList[j].RealSpeed - cut_speed_LowSpeed_mpermin) / cut_speed_Normal_mpermin;
                        beforeveey = (SimpleParaList.KnifeShock_Normal - knifeshock_LowSpeed) * beishu + knifeshock_LowSpeed;

                    }
                    // The run is skipped when the corner or I-cut step already completed the
                    // segment.
                    if (!isDoIcut)
                    {
                        // Without a corner command, the small relative corner is added to the
                        // tracked angle so the run carries the rotation.
                        if (!cornerToNext)
                            upAngle_ToNext += BeginRelCorner;

                        #region Intelligent_Rectify
                        // Up to 4 neighbours are added on each side while their |RelCorner| < 20
                        // and they are Locuspos, summing the turn and widening the span endpoints.
                        // The radius is chord / sin(180 - turn) / 2. For example, a total turn of
                        // 90 over a chord of 100 gives halfang 90, sin 1 and radius 50.
                        int arraycount = 5;
                        double totalang = locus.PosList[i].PosList[j].RelCorner;
                        double tempx1 = locus.PosList[i].PosList[j].Pos.X;
                        double tempy1 = locus.PosList[i].PosList[j].Pos.Y;
                        double tempx2 = locus.PosList[i].PosList[j].Pos.X;
                        double tempy2 = locus.PosList[i].PosList[j].Pos.Y;
                        //往前推4条线
                        for(int jj =1;jj<arraycount;jj++)
                        {
                            if (j - jj >= 0 && Math.Abs(locus.PosList[i].PosList[j-jj].RelCorner)<20 && locus.PosList[i].PosList[j - jj].Pointtype==PointType.Locuspos)
                            {
                                tempx1 = locus.PosList[i].PosList[j - jj].Pos.X;
                                tempy1 = locus.PosList[i].PosList[j - jj].Pos.Y;
                                totalang += locus.PosList[i].PosList[j - jj].RelCorner;
                            }
                            else
                            {
                                break;
                            }
                        }
                        for (int jj = 1; jj < arraycount; jj++)
                        {
                            // Stops at Count-2 so the index j+jj+1 used for the end of the span
                            // stays inside the list.
                            if (j + jj <= locus.PosList[i].PosList.Count-2 && Math.Abs(locus.PosList[i].PosList[j + jj].RelCorner) < 20 && locus.PosList[i].PosList[j + jj].Pointtype == PointType.Locuspos)
                            {
                                tempx2 = locus.PosList[i].PosList[j + jj+1].Pos.X;
                                tempy2 = locus.PosList[i].PosList[j + jj+1].Pos.Y;
                                totalang += locus.PosList[i].PosList[j + jj].RelCorner;
                            }
                            else
                            {
                                break;
                            }
                        }
                        totalang = System.Math.Abs(totalang);
                        double radius = 10000;
                        // A total turn that is a multiple of 180 (within 0.1), including 0, is
                        // treated as straight with radius 10000. The same radius is used for a NaN
                        // sine or a chord under 0.0001.
                        if (Math.Abs(totalang % 180) < 0.1)
                        {
                            radius = 10000;
                        }
                        else
                        {
                            double halfang = 180 - System.Math.Abs(totalang);
                            double sin = System.Math.Abs(System.Math.Sin(halfang * System.Math.PI / 180));
                            if (double.IsNaN(sin) || double.IsInfinity(sin))
                            {
                                radius = 10000;
                            }
                            else
                            {
                                double dist = FileReader.Dis(tempx1, tempy1, tempx2, tempy2);
                                if (double.IsNaN(dist) || double.IsInfinity(dist) || dist < 0.0001)
                                {
                                    radius = 10000;
                                }
                                else
                                {
                                    radius = dist / sin / 2;
                                }
                            }
                        }
                        double angleRectify = 0;
                        // The result is the angle in degrees subtended by KnifeWidthNow*YuPanScale
                        // on a circle of that radius. For example, width 10, scale 1 and radius 50
                        // give 3600/314.16 ≈ 11.46. It is capped at 12 and is negative for
                        // positive corners.
                        angleRectify = CutParaList.KnifeWidthNow * CutParaList.IntelligentRectify_YuPanScale * 360 / (radius * 2 * Math.PI);

                        if (angleRectify > 12)
                        {
                            angleRectify = 12;
                        }
                        if (locus.PosList[i].PosList[j].RelCorner > 0)
                            angleRectify = -angleRectify;

                        #endregion




                        // The run to the segment end passes the cut-down distance for the end
                        // point and the rectify angle.
                        runToNext(wr, locus, i, j, begx, begy, endx,
                            endy,
                             disNeedCutDown(locus, i, j + 1, EndRelCorner),
                            ref acc_RunX, ref acc_RunY, ref isDoIcut, upAngle_ToNext, beforevelx, maxspd, beforeveey, true, angleRectify,i,j);
                        // Extra dwell after reaching a deal position.
                        if (locus.PosList[i].PosList[j + 1].IsDealPos)
                        {
                            wr.WriteLine(GetWTGcode(decDis_dealPointDelay));
                        }
                    }
                    #endregion

                    #region 需要绕切
                    // When the end point needs a delay, it is recorded as cut and corner velocity
                    // is set before the next segment.
                    if (isGrind)
                    {
                        NoteCuted(wr, i, j + 1);
                        ChangeVel_Corner(wr, ref beforevelx, ref beforeveey);
                    }


                    #endregion

                    if (isFirstPos)
                        isFirstPos = false;
                    // Dis and DisCoolKnife are not locals, so the added segment length carries
                    // over to later segments and later loci until a grind or cool resets them.
                    Dis += System.Math.Sqrt((endx - begx) * (endx - begx) + (endy - begy) * (endy - begy));
                    DisCoolKnife += System.Math.Sqrt((endx - begx) * (endx - begx) + (endy - begy) * (endy - begy));
                }
             
                // The last point is recorded even for a sub-path whose segments were all skipped
                // on resume. Its ICutpos type is counted here because the segment loop stops
                // before the last index.
                NoteCuted(wr, i, locus.PosList[i].PosList.Count -1);
                if (locus.PosList[i].PosList.Count > 0 && locus.PosList[i].PosList[locus.PosList[i].PosList.Count - 1].Pointtype == PointType.ICutpos)
                    ICutIndex1 += 1;

                // A single-point sub-path that is an I-cut is cut only with ICutMethod.Cutting.
                // Its rotation is the absolute I-cut angle minus the current tracked angle.
                if (locus.PosList[i].PosList.Count == 1 && locus.PosList[i].PosList[0].Pointtype == PointType.ICutpos)
                {
                    if (SimpleParaList.ICutMethod == ICutMethod.Cutting)
                    {
                        int jj = locus.PosList[i].PosList.Count - 1;
                        ChangeUVel_Cut(wr);
                        begx = CutCtrl.ChangedataToCutX(locus.PosList[i].PosList[jj].Pos.X+ locus.ChecksPikesPos_OffX, locus.B_Rect.MinX);
                        begy = CutCtrl.ChangedataToCutY(locus.PosList[i].PosList[jj].Pos.Y + locus.ChecksPikesPos_OffY, locus.B_Rect.MinY);

                        double ICutPosX, ICutPosY, EndtPosX_I, EndtPosY_I;
                        ICutPosX = locus.PosList[i].PosList[jj].IVUCutPos.Pos.X + locus.ChecksPikesPos_OffX;
                        ICutPosY = locus.PosList[i].PosList[jj].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;
                        
                       
                        double posX = locus.PosList[i].PosList[jj].Pos.X + locus.ChecksPikesPos_OffX;
                        double posY = locus.PosList[i].PosList[jj].Pos.Y + locus.ChecksPikesPos_OffY;
                        EndtPosX_I = EndPosX_I(posX, posY, ICutPosX, ICutPosY);
                        EndtPosY_I = EndPosY_I(posX, posY, ICutPosX, ICutPosY);

                         EndPosX_ICut = CutCtrl.ChangedataToCutX(EndtPosX_I, locus.B_Rect.MinX);
                         EndPosY_ICut = CutCtrl.ChangedataToCutY(EndtPosY_I, locus.B_Rect.MinY);

                        ICutDis = SimpleParaList.ICutDis>0? SimpleParaList.ICutDis: locus.PosList[i].PosList[jj].IVUCutPos.CutLen;
                




                        // Unlike the last-point case below, this check does not depend on
                        // isFirstLoad.
                        if (ICutIndex1 >= TaskList.CutIndex_ICut)
                        {
                            double upPeak = 0;
                            double upSearch = 0;
                            double Rel = locus.PosList[i].PosList[jj].ICutRelAngleBef;
                            RaiseKnife_IsUp(wr, ref cdble, false, true);
                            wr.WriteLine(GetWTGcode(dealPointDelay));
                            corner(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, locus.PosList[i].PosList[jj].ICutAbsAngle - upAngle_ToNext, 0, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut, ref upAngle_ToNext, cdble, beforevelx, beforeveey, false, i, jj);
                            ChangeUVel_Cut(wr);
                            DropKnife_IsUp(wr, ref cdble);
                            if (!isDoIcut)
                            {
                                upPeak = acc_RunX;
                                upSearch = acc_RunY;
                                runToNext(wr, locus, i, jj, begx, begy, EndPosX_ICut, EndPosY_ICut, 0, ref acc_RunX, ref acc_RunY, ref isDoIcut, upAngle_ToNext, beforevelx, beforevelx, beforeveey,true,i,jj);

                                
                            }
                            NoteCutIKnife(wr);

                        }
                    }
                }
                else if (locus.PosList[i].PosList.Count>0 && locus.PosList[i].PosList[locus.PosList[i].PosList.Count-1].Pointtype == PointType.ICutpos)
                {
                    if (SimpleParaList.ICutMethod == ICutMethod.Cutting)
                    {
                        int j = locus.PosList[i].PosList.Count - 1;
                        ChangeUVel_Cut(wr);
                        begx = CutCtrl.ChangedataToCutX(locus.PosList[i].PosList[j].Pos.X + locus.ChecksPikesPos_OffX, locus.B_Rect.MinX);
                        begy = CutCtrl.ChangedataToCutY(locus.PosList[i].PosList[j].Pos.Y + locus.ChecksPikesPos_OffY, locus.B_Rect.MinY);

                        double ICutPosX, ICutPosY, EndtPosX_I, EndtPosY_I;
                        ICutPosX = locus.PosList[i].PosList[j].IVUCutPos.Pos.X + locus.ChecksPikesPos_OffX;
                        ICutPosY = locus.PosList[i].PosList[j].IVUCutPos.Pos.Y + locus.ChecksPikesPos_OffY;
                        
               
                        double posX = locus.PosList[i].PosList[j].Pos.X + locus.ChecksPikesPos_OffX;
                        double posY = locus.PosList[i].PosList[j].Pos.Y + locus.ChecksPikesPos_OffY;
                        EndtPosX_I = EndPosX_I(posX, posY, ICutPosX, ICutPosY);
                        EndtPosY_I = EndPosY_I(posX, posY, ICutPosX, ICutPosY);

                        EndPosX_ICut = CutCtrl.ChangedataToCutX(EndtPosX_I, locus.B_Rect.MinX);
                        EndPosY_ICut = CutCtrl.ChangedataToCutY(EndtPosY_I, locus.B_Rect.MinY);

                        ICutDis = SimpleParaList.ICutDis > 0 ? SimpleParaList.ICutDis : locus.PosList[i].PosList[j].IVUCutPos.CutLen;
                       
                    




                        // Outside a first load the I-cut is always written. On a first load it is
                        // written only once its index reaches CutIndex_ICut.
                        if (!isFirstLoad || ICutIndex1 >= TaskList.CutIndex_ICut)
                        {
                            double upPeak = 0;
                            double upSearch = 0;
                            double Rel = locus.PosList[i].PosList[j].ICutRelAngleBef;

                        
                            if ((byte)SimpleParaList.IsKnifeRaiseBef == 0 || locus.PosList[i].PosList[j].RaiseCut == KnifeRaise.Raise)
                            {
                                {
                                
                                    RaiseKnife_IsUp(wr, ref cdble, true, true);
                                    wr.WriteLine(GetWTGcode(dealPointDelay));
                                    corner(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, locus.PosList[i].PosList[j].ICutRelAngleBef, 0, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut, ref upAngle_ToNext, cdble, beforevelx, beforeveey, false, i, j);
                                  
                                    ChangeUVel_Cut(wr);
                                    DropKnife_IsUp(wr, ref cdble);
                                    if (!isDoIcut)
                                    {
                                        upPeak = acc_RunX;
                                        upSearch = acc_RunY;
                                        runToNext(wr, locus, i, j, begx, begy, EndPosX_ICut, EndPosY_ICut, 0, ref acc_RunX, ref acc_RunY, ref isDoIcut, upAngle_ToNext, beforevelx, beforevelx, beforeveey,true,i,j);
                                    }
                                }


                            }
                            else
                            {
                                // Same knife-width scaling as for mid-path I-cuts.
                                if (ICutDis < KnifeWidthNow_GRealTime)
                                {

                                    Rel = locus.PosList[i].PosList[j].ICutRelAngleBef * (ICutDis / KnifeWidthNow_GRealTime);
                                    corner_Icut(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, Rel, locus.PosList[i].PosList[j].ICutRelAngleBef, 0, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut, ref upAngle_ToNext, cdble, beforevelx, beforeveey, false, i, j);
                                    isDoIcut = true;
                                }
                                else
                                {
                                    Rel = locus.PosList[i].PosList[j].ICutRelAngleBef;
                                    corner_locus(wr, begx, begy, EndPosX_ICut, EndPosY_ICut, Rel, 0, 0, ref acc_CornerX, ref acc_CornerY, ref isDoIcut, ref upAngle_ToNext, cdble, beforevelx, beforeveey, false, i, j);
                                }

                                if (!isDoIcut)
                                {
                                    upPeak = acc_RunX;
                                    upSearch = acc_RunY;
                                    
                                    XYZMove_G1(wr, EndPosX_ICut, EndPosY_ICut, upAngle_ToNext);
                                                    
                                    // The dwell scales with normal cut speed. For example,
                                    // Cut_Speed_Normal 30 gives 0.03.
                                    wr.WriteLine(GetWTGcode(0.001 * SimpleParaList.Cut_Speed_Normal));
                                }

                                NoteCuted(wr, i, j);
                            }


                        
                            
                            NoteCutIKnife(wr);

                        }
                    }
                }
            }

            // With ICutMethod.CutAft, all I-cuts are cut after the outline.
            if (SimpleParaList.ICutMethod == ICutMethod.CutAft)
            {
                CutIKinfe(locus, index, wr);
            }
            // The whole locus is recorded as cut before the final raise.
            NoteClothCuted(wr, index);

            // The knife ends raised, followed by a dwell, ready for the next locus.
            RaiseKnife_IsUp(wr, ref cdble,true,true);
            wr.WriteLine(GetWTGcode(dealPointDelay));
        }
    }
}
