/*
 * Draws one cutting file's loci into GraphicsShowBufferList, on top of the file rectangle, the
 * BiaoChi and the bed line, which are drawn first. Each locus whose bounding box overlaps the
 * picture box gets a serial-number label, one thinned polyline per part colored by cut progress
 * from TaskList, IVU and V-cut segments, raise circles, a short knife-head direction stroke, pole
 * and check-pike crosses, and protective straight lines. Almost every step shares the single pen
 * field and mutates its Color, Width and end caps, so each step sets or restores what it needs
 * before drawing. Every user coordinate is shifted by m_FileMinX/m_FileMinY before being converted
 * to screen pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace CutControl
{
    public partial class FormShow
    {
        #region 右侧裁剪图形区
        /// <summary>
        /// Walks dataList.LocusList in index order and draws each locus fully before moving to the
        /// next. Progress colors come from comparing the loop indices with TaskList.CutIndex_Locus,
        /// CutIndex_Part and CutIndex_Point, together with SimpleParaList.CutProcess.
        /// </summary>
        void DrawLocus_Thread(OneCutData dataList)
        {
            // The knife-head stroke is meant to have a fixed length of 15 screen pixels, so that
            // length is converted once into user units and then scaled along the first segment of
            // each part further down.
            int BZBC_PointRadius = 15;
            double BZBC_PointRadius_User = ScreenToUser_Len(BZBC_PointRadius);

            // The background items are drawn before any locus so that the loci appear on top of
            // them.
            DrawFileRect_Thread(dataList);
            DrawBiaoChi_Thread();
            DrawBedLine_Thread(dataList);

            // isCutted writes this flag through ref, and the value it leaves after each call picks
            // the label color for that locus.
            bool IfIsCurrentBed = false;
            for (int i = 0; i < dataList.LocusList.Count; i++)
            {
                // isCutted is called before the visibility test, so it runs for every locus,
                // including those culled just below.
                bool ifIsCutted = isCutted(i, ref IfIsCurrentBed);
 
                bound_Rect r = dataList.LocusList[i].B_Rect;

                // Bounding-box corners are taken relative to the file minimum, the same offset
                // every other coordinate in this method uses.
                int X1screen = UserToScreen_XPos(r.MinX - m_FileMinX);
                int Y1screen = UserToScreen_YPos(r.MinY - m_FileMinY);
                int X2screen = UserToScreen_XPos(r.MaxX - m_FileMinX);
                int Y2screen = UserToScreen_YPos(r.MaxY - m_FileMinY);
                // A locus is skipped only when both corners lie beyond the same edge of the
                // picture box. A box that straddles an edge is kept: X1screen = -20 with X2screen
                // = 40 is drawn. Because both corners are tested, the check holds whichever corner
                // ends up smaller after the Y conversion.
                if ((X2screen < 0 && X1screen < 0) || (Y2screen < 0 && Y1screen < 0) || (X2screen > CtrlCenter.PicBoxWidth && X1screen > CtrlCenter.PicBoxWidth)
                    || (Y2screen > CtrlCenter.PicBoxHeight && Y1screen > CtrlCenter.PicBoxHeight))
                    continue;
                // Locus-level color. Under CutSome or CutAll the order is cut, then current, then
                // waiting. Under CutOne only the current locus gets the cutting color and every
                // other locus gets the cut color. Any other CutProcess leaves the pen color
                // unchanged.
                switch (SimpleParaList.CutProcess)
                {
                    case CutProcess.CutSome:
                    case CutProcess.CutAll:
                        if (ifIsCutted) //如果已割，则绿色
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        else if (i == TaskList.CutIndex_Locus)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        else
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                        break;
                    case CutProcess.CutOne:
                        if (i == TaskList.CutIndex_Locus)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        else
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        break;
                }

                // The current locus is drawn 2 px wide. This width stays on the pen until the
                // knife-head loop resets it to 1.
                if (i == TaskList.CutIndex_Locus)
                    pen.Width = 2f;
                else
                    pen.Width = 1f;

                // The label sits at centerPos with size 15. Its text is SerialNum, then "(×)" for
                // a non-locus, then the localized MoNi tag, then the bed number when ShowBedNum is
                // set. For example, SerialNum 7 with IsNonLocus and BedNum 2 gives "7(×)(2)".
                if (IfIsCurrentBed)
                {
                    if (CutCtrl.ShowBedNum)
                        DrawString_Thread(GraphicsShowBufferList,UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY),
                            ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 
                            15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    else
                        DrawString_Thread(GraphicsShowBufferList,UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY),
                            ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 
                            15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                }
                else
                {
                    // Same text as above, drawn in the not-current-bed color.
                    if (CutCtrl.ShowBedNum)
                        DrawString_Thread(GraphicsShowBufferList,UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY),
                        ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    else
                        DrawString_Thread(GraphicsShowBufferList,UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY),
                        ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                }
     
                // Each part is drawn as its own polyline, so no line joins the end of one part to
                // the start of the next.
                for (int j = 0; j < dataList.LocusList[i].PosList.Count;j++ )
                {//循环不同的片
                    // A size-6 cross in Pen_StartPos marks the first point of any part that is not
                    // empty.
                    if (dataList.LocusList[i].PosList[j].PosList.Count > 0)
                    {
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_StartPos);
                        DrawCross_Thread(GraphicsShowBufferList,pen, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY), 6);
                    }

                    // pointfMG gathers screen points of consecutive kept segments so they can be
                    // drawn in a single DrawLines_Thread call. It is flushed at the current cut
                    // point, around V-cut segments and at the end of the part.
                    List<PointF> pointfMG = new List<PointF>();
                    // sumdis adds up the segment lengths skipped so far. BiaoJiDis is 2 screen
                    // pixels expressed in user units, so interior points closer together than that
                    // are dropped.
                    double sumdis = 0;
                    double BiaoJiDis = ScreenToUser_Len(2);

                    // Each pass handles the segment from point j1 to point j1+1. A part with fewer
                    // than two points runs no passes.
                    for (int j1 = 0; j1 < dataList.LocusList[i].PosList[j].PosList.Count - 1; j1++)
                    {//针对每一片循环点阵。
                        // Parts flagged IsBiaoJiXian_ShiZi always use Pen_LineInSide, whatever the
                        // cut progress.
                        if (dataList.LocusList[i].PosList[j].IsBiaoJiXian_ShiZi)
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_LineInSide);
                        else
                        {
                            // Progress per segment applies only to the locus currently being cut
                            // in the same file. Every other locus is colored as a whole further
                            // down.
                            if (TaskList.CutIndex_Locus == i && TaskList.CutIndex_FileName == dataList.FileName)
                            {
                                // While this BZBC task is cutting, the pen is left untouched, so
                                // segments keep whatever color the pen last had.
                                if (Global.BZBC_IsEnable && CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus && CutCtrl.CurTask == SysRunStatus.Cutting)
                                {//不画颜色
                                }
                                else
                                {

                                // Parts before CutIndex_Part are already cut and parts after it
                                // are still waiting. For example, with CutIndex_Part = 2, part 1
                                // gets the cut color and part 3 the waiting color.
                                if (TaskList.CutIndex_Part > j)
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                else if (TaskList.CutIndex_Part < j)
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                else
                                {//当前正在切的片T1_BZBC_SetCuttedLocus根本不会显示

                                    // Inside the current part, segments before CutIndex_Point are
                                    // cut and segments after it get the cutting color.
                                    if (TaskList.CutIndex_Point > j1)
                                    {
                                        pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                    }
                                    else if (TaskList.CutIndex_Point == j1)
                                    {
                                        // At the current point, the points gathered so far are
                                        // flushed as one polyline before later segments switch
                                        // color. RemoveRange keeps only the last point, so the
                                        // next polyline starts exactly where the flushed one
                                        // ended. For example, with 5 points, 4 are removed and 1
                                        // is kept.
                                        pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                        if (pointfMG.Count > 1)
                                        {
                                            DrawLines_Thread(GraphicsShowBufferList, pointfMG.ToArray());
                                            pointfMG.RemoveRange(0, pointfMG.Count - 1);//去掉前一部分显示坐标
                                        }
                                    }
                                    else if (TaskList.CutIndex_Point < j1)
                                        pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                }
                                }
                            }
                            else
                            {
                                // During the BZBC cutting task, CutSome/CutAll drop the "current"
                                // case, so other loci show only the cut or waiting color. CutOne
                                // can still match CutIndex_Locus here when the file name differs.
                                if (Global.BZBC_IsEnable && CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus && CutCtrl.CurTask == SysRunStatus.Cutting)
                                {
                                    switch (SimpleParaList.CutProcess)
                                    {
                                        case CutProcess.CutSome:
                                        case CutProcess.CutAll:
                                            if (ifIsCutted) //如果已割，则绿色
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                            break;
                                        case CutProcess.CutOne:
                                            if (i == TaskList.CutIndex_Locus)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Outside that task, these are the same locus-level rules used
                                    // for the pen color before the labels.
                                    switch (SimpleParaList.CutProcess)
                                    {
                                        case CutProcess.CutSome:
                                        case CutProcess.CutAll:
                                            if (ifIsCutted) //如果已割，则绿色
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            else if (i == TaskList.CutIndex_Locus)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                            break;
                                        case CutProcess.CutOne:
                                            if (i == TaskList.CutIndex_Locus)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            break;
                                    }
                                }
                            }
                        }

                        LocusPos pos1 = dataList.LocusList[i].PosList[j].PosList[j1];
                        LocusPos pos2 = dataList.LocusList[i].PosList[j].PosList[j1 + 1];

                        // The first and last segments are always kept. An interior segment is
                        // skipped unless the accumulated length exceeds BiaoJiDis, pos1 is not a
                        // plain Locuspos, or its RelCorner exceeds RotateCutAngle or
                        // RaiseCutAngle. For example, with BiaoJiDis 0.5 and LineDis 0.2 per
                        // point, two points are skipped and the third is kept (0.6 > 0.5). A
                        // skipped segment also skips the IVU lines and raise circle below, and the
                        // polyline jumps straight to the next kept point.
                        if (j1 != 0 && j1 != dataList.LocusList[i].PosList[j].PosList.Count - 2)
                        {
                            sumdis += pos1.LineDis;//根据线段距离，累加线段长度
                            if ((sumdis > BiaoJiDis || pos1.Pointtype != PointType.Locuspos
                                || pos1.RelCorner > SimpleParaList.RotateCutAngle) || pos1.RelCorner > SimpleParaList.RaiseCutAngle)
                            {
                                sumdis = 0;
                            }
                            else
                                continue;
                        }
                        // Because && binds tighter than ||, this matches S→M or M→E. Such a
                        // segment is drawn on its own in Pen_IVU instead of joining the polyline.
                        if (pos1.Pointtype == PointType.VCutpos_S && pos2.Pointtype == PointType.VCutpos_M || 
                            pos1.Pointtype == PointType.VCutpos_M&& pos2.Pointtype == PointType.VCutpos_E)
                        {
                            // oldColor keeps the progress color so it can be put back once the IVU
                            // segment is drawn.
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                            // Only the first segment of a part gets the custom lineCap end cap.
                            if (j1 == 0)
                            {
                                pen.CustomEndCap = lineCap;
                            }
                            else
                                pen.EndCap = LineCap.NoAnchor;
                            DrawLine_Thread(GraphicsShowBufferList,
                                UserToScreen_XPos(pos1.Pos.X - m_FileMinX),
                                UserToScreen_YPos(pos1.Pos.Y - m_FileMinY),
                                UserToScreen_XPos(pos2.Pos.X - m_FileMinX),
                                UserToScreen_YPos(pos2.Pos.Y - m_FileMinY),
                            pen);

                            // After the V-cut segment, the pending polyline is flushed and a new
                            // list is started, so the next polyline is not joined across the
                            // V-cut.
                            pen.Color = oldColor;
                            pen.EndCap = LineCap.NoAnchor;
                            if( pointfMG.Count > 1)
                                DrawLines_Thread(GraphicsShowBufferList,pointfMG.ToArray());

                            pointfMG = new List<PointF>();
                        }
                        else if (dataList.LocusList[i].IsNonLocus)
                        {
                            // Non-locus segments are collected like ordinary ones, and the color
                            // change is undone before any drawing happens here.
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_NonLocus);
                            if (j1 == 0)
                            {
                                pen.CustomEndCap = lineCap;
                                PointF pf1 = new PointF(UserToScreen_XPos(pos1.Pos.X - m_FileMinX), UserToScreen_YPos(pos1.Pos.Y - m_FileMinY));
                                pointfMG.Add(pf1);
                            }
                            else pen.EndCap = LineCap.NoAnchor;
                                // These two lines run for every non-locus segment, not only in the
                                // else above, so pos2 is always appended.
                                PointF pf2 = new PointF(UserToScreen_XPos(pos2.Pos.X - m_FileMinX), UserToScreen_YPos(pos2.Pos.Y - m_FileMinY));
                                pointfMG.Add(pf2);

                            pen.EndCap = LineCap.NoAnchor;
                            pen.Color = oldColor;
                        }
                        else
                        {
                            // The first segment needs its start point added. The same holds after
                            // a VCutpos_E, because pointfMG was reset at the V-cut and would
                            // otherwise begin at pos2 and leave a gap.
                            if (j1 == 0)
                            {
                                pen.CustomEndCap = lineCap;
                                PointF pf1 = new PointF(UserToScreen_XPos(pos1.Pos.X - m_FileMinX), UserToScreen_YPos(pos1.Pos.Y - m_FileMinY));
                                pointfMG.Add(pf1);
                            }
                            else if (pos1.Pointtype == PointType.VCutpos_E)
                            {//VCutpos_S和VCutpos_M连不起来，因为要保留箭头，所以单独处理PointType.VCutpos_S
                                pen.CustomEndCap = lineCap;
                                PointF pf1 = new PointF(UserToScreen_XPos(pos1.Pos.X - m_FileMinX), UserToScreen_YPos(pos1.Pos.Y - m_FileMinY));
                                pointfMG.Add(pf1);
                            }
                            else pen.EndCap = LineCap.NoAnchor;
                            // pos2 is appended for every kept segment. This is how interior points
                            // are added to the polyline.
                            PointF pf2 = new PointF(UserToScreen_XPos(pos2.Pos.X - m_FileMinX), UserToScreen_YPos(pos2.Pos.Y - m_FileMinY));
                            pointfMG.Add(pf2);

                            // In curvature test mode each kept start point is labeled at size 8
                            // with AbsCorner and QuLv to one decimal, for example "12.5-0.3".
                            if (CutCtrl.QulvTest)//曲率
                                DrawString_Thread(GraphicsShowBufferList,UserToScreen_XPos(pos1.Pos.X - m_FileMinX), UserToScreen_YPos(pos1.Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 8, pos1.AbsCorner.ToString("F1") + "-" + pos1.QuLv.ToString("F1"));

                            pen.EndCap = LineCap.NoAnchor;
                        }

                        // Among the non-plain types, only ICutpos draws anything: a Pen_IVU line
                        // from the point to its IVUCutPos. The other cases do nothing.
                        if (pos1.Pointtype != PointType.Locuspos)
                        {
                            switch (pos1.Pointtype)
                            {
                                case PointType.ICutpos:
                                    oldColor = pen.Color;
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                    DrawLine_Thread(GraphicsShowBufferList,
                                        UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[j1].Pos.X - m_FileMinX),
                                        UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[j1].Pos.Y - m_FileMinY),
                                        UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[j1].IVUCutPos.Pos.X - m_FileMinX),
                                        UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[j1].IVUCutPos.Pos.Y - m_FileMinY),
                                    pen);
                                    pen.Color = oldColor;
                                    break;
                                case PointType.DownCutpos: //下刀点已经废弃
                                    break;
                                case PointType.UPCutpos:
                                    break;
                                case PointType.VCutpos_S:
                                case PointType.VCutpos_M:

                                    break;
                                case PointType.VCutpos_E:
                                    break;
                            }
                        }

                        // The last point never becomes pos1, so its ICutpos line has to be drawn
                        // here, on the final segment.
                        if (j1 == dataList.LocusList[i].PosList[j].PosList.Count - 2 && pos2.Pointtype != PointType.Locuspos)
                        {
                            switch (pos2.Pointtype)
                            {
                                case PointType.ICutpos:
                                    oldColor = pen.Color;
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                    DrawLine_Thread(GraphicsShowBufferList,
                                        UserToScreen_XPos(pos2.Pos.X - m_FileMinX),
                                        UserToScreen_YPos(pos2.Pos.Y - m_FileMinY),
                                        UserToScreen_XPos(pos2.IVUCutPos.Pos.X - m_FileMinX),
                                        UserToScreen_YPos(pos2.IVUCutPos.Pos.Y - m_FileMinY),
                                            pen);
                                    pen.Color = oldColor;

                                    break;
                                case PointType.DownCutpos:
                                    break;
                                case PointType.UPCutpos:
                                    break;
                                case PointType.VCutpos_S:
                                case PointType.VCutpos_M:
                                case PointType.VCutpos_E:
                                    break;
                            }
                        }

                        // A size-6 Pen_Pole circle marks a raise at pos1. The last point of a part
                        // is never checked.
                        if (pos1.RaiseCut == KnifeRaise.Raise)
                        {
                            DrawCircle_Thread(GraphicsShowBufferList,ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos(pos1.Pos.X - m_FileMinX), UserToScreen_YPos(pos1.Pos.Y - m_FileMinY), 6);
                        }
                    }
                    // A single-point part runs no segment passes, so its ICutpos line to IVUCutPos
                    // is drawn here.
                    if (dataList.LocusList[i].PosList[j].PosList.Count == 1 && dataList.LocusList[i].PosList[j].PosList[0].Pointtype == PointType.ICutpos)
                    {//YD转IVU
                        oldColor = pen.Color;
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                        DrawLine_Thread(GraphicsShowBufferList,
                            UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX),
                            UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY),
                            UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].IVUCutPos.Pos.X - m_FileMinX),
                            UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].IVUCutPos.Pos.Y - m_FileMinY),
                            pen);
                        pen.Color = oldColor;
                    }
                    // Any points still pending are drawn last. At least two points are needed to
                    // form a line.
                    if (pointfMG.Count > 1)
                        DrawLines_Thread(GraphicsShowBufferList, pointfMG.ToArray());
                }//最外层循环的for (int j = 0; j < dataList.LocusList[i].PosList.Count;j++ )
      
                //绘图画刀头轨迹.
                for (int k = 0; k < dataList.LocusList[i].PosList.Count;k++ )
                {
                    // For each part with at least two points, a short Pen_KnifeHeadPos stroke with
                    // the lineCap end cap points from the first point toward the second.
                    if (dataList.LocusList[i].PosList[k].PosList.Count > 1)
                    {
                        pen.CustomEndCap = lineCap;
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

                        Point pt1 = dataList.LocusList[i].PosList[k].PosList[0].Pos;
                        Point pt2 = dataList.LocusList[i].PosList[k].PosList[1].Pos;
                        // dis is the larger of |dx| and |dy|, not the straight-line distance.
                        double dis = Math.Max(Math.Abs(pt1.X - pt2.X), Math.Abs(pt1.Y - pt2.Y));
                        // Pos is an integer Point, so dis is a whole number and this branch means
                        // the two points coincide. The raw segment is drawn rather than dividing
                        // by zero.
                        if (Math.Abs(dis) <= 0.1)
                        {
                            DrawLine_Thread(GraphicsShowBufferList,
                                UserToScreen_XPos(dataList.LocusList[i].PosList[k].PosList[0].Pos.X - m_FileMinX),
                                UserToScreen_YPos(dataList.LocusList[i].PosList[k].PosList[0].Pos.Y - m_FileMinY),
                                UserToScreen_XPos(dataList.LocusList[i].PosList[k].PosList[1].Pos.X - m_FileMinX),
                                UserToScreen_YPos(dataList.LocusList[i].PosList[k].PosList[1].Pos.Y - m_FileMinY),
                                pen);
                        }
                        else
                        {
                            double vectorX = dataList.LocusList[i].PosList[k].PosList[1].Pos.X - dataList.LocusList[i].PosList[k].PosList[0].Pos.X;
                            double vectorY = dataList.LocusList[i].PosList[k].PosList[1].Pos.Y - dataList.LocusList[i].PosList[k].PosList[0].Pos.Y;
                            // The stroke is scaled so that its larger component equals
                            // BZBC_PointRadius_User. For example, from (0,0) toward (30,40) with
                            // dis = 40 and a radius of 10, the stroke ends at (7.5,10).
                            double drawX = dataList.LocusList[i].PosList[k].PosList[0].Pos.X + vectorX * BZBC_PointRadius_User / dis;
                            double drawY = dataList.LocusList[i].PosList[k].PosList[0].Pos.Y + vectorY * BZBC_PointRadius_User / dis;
                            DrawLine_Thread(GraphicsShowBufferList,
                                UserToScreen_XPos(dataList.LocusList[i].PosList[k].PosList[0].Pos.X - m_FileMinX),
                                UserToScreen_YPos(dataList.LocusList[i].PosList[k].PosList[0].Pos.Y - m_FileMinY),
                                UserToScreen_XPos(drawX - m_FileMinX),
                                UserToScreen_YPos(drawY - m_FileMinY),
                                pen);
                        }
                        // Resetting the width to 1 also overrides the 2 px width of the current
                        // locus for the crosses and lines drawn after this point.
                        pen.EndCap = LineCap.NoAnchor;
                        pen.Width = 1f;
                    }
                }

  
                // Pole positions are marked with size-6 Pen_Pole crosses.
                for (int k = 0; k < dataList.LocusList[i].PolePosList.Count; k++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawCross_Thread(GraphicsShowBufferList,pen, UserToScreen_XPos(dataList.LocusList[i].PolePosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PolePosList[k].Pos.Y - m_FileMinY), 6);
                }

                for (int k = 0; k < dataList.LocusList[i].ChecksPikesPosList.Count; k++)
                {
                    // The selected check pike blinks. The counter rises on each draw, and dividing
                    // by 5 flips the color every five draws: counts 0–4 are red, 5–9 white, 10–14
                    // red. It is drawn as a 3 px cross of size 15, and the pen width is restored
                    // afterward.
                    if (CtrlCenter.CurCheckPikesID == dataList.LocusList[i].ChecksPikesPosList[k].ID)
                    {
                        btn_CheckPikes_Change += 1;
                        int BTNC = btn_CheckPikes_Change / 5;
                        if (BTNC % 2 == 0)
                        {
                            pen.Color = Color.Red;
                        }
                        else if (BTNC % 2 == 1)
                        {
                            pen.Color = Color.White;
                        }
                        float w = pen.Width;
                        pen.Width = 3;

                        DrawCross_Thread(GraphicsShowBufferList, pen, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[k].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[k].Y - m_FileMinY), 15);

                        pen.Width = w;
                    }
                    else
                    {
                        // Every other check pike gets a plain size-6 cross.
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                        DrawCross_Thread(GraphicsShowBufferList,pen, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[k].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[k].Y - m_FileMinY), 6);
                    }
                }
                // For each visible locus i, this scans the whole LocusList. btn_MoNi_Change
                // therefore rises once per MoNi locus per visible locus, and the blink rate
                // depends on how many loci pass the visibility test.
                if (CtrlCenter.MoNiKnifeID != -1)
                {
                    for (int k = 0; k < dataList.LocusList.Count; k++)
                    {//模拟切割轨迹
                        if (dataList.LocusList[k].IsMoNiLocus)
                        {
                            btn_MoNi_Change += 1;
                            int BTNC = btn_MoNi_Change / 5;
                            if (BTNC % 2 == 0)
                            {
                                pen.Color = Color.Red;
                            }
                            else if (BTNC % 2 == 1)
                            {
                                pen.Color = Color.White;
                            }
                            // ICutpos points are counted across all parts of this MoNi locus
                            // starting at 1, and the count restarts for each locus. The point
                            // whose count equals MoNiKnifeID gets a 3 px line to its IVUCutPos, so
                            // MoNiKnifeID 2 picks the second ICutpos.
                            int icount = 0;
                            for (int pi = 0; pi < dataList.LocusList[k].PosList.Count;pi++ )
                            {
                                for (int pj = 0; pj < dataList.LocusList[k].PosList[pi].PosList.Count;pj++ )
                                {
                                    if (dataList.LocusList[k].PosList[pi].PosList[pj].Pointtype == PointType.ICutpos)
                                    {//YD转IVU
                                        icount++;
                                        if (icount == CtrlCenter.MoNiKnifeID)
                                        {
                                            float w = pen.Width;
                                            pen.Width = 3;

                                            DrawLine_Thread(GraphicsShowBufferList,
                                                UserToScreen_XPos(dataList.LocusList[k].PosList[pi].PosList[pj].Pos.X - m_FileMinX),
                                                UserToScreen_YPos(dataList.LocusList[k].PosList[pi].PosList[pj].Pos.Y - m_FileMinY),
                                                UserToScreen_XPos(dataList.LocusList[k].PosList[pi].PosList[pj].IVUCutPos.Pos.X - m_FileMinX),
                                                UserToScreen_YPos(dataList.LocusList[k].PosList[pi].PosList[pj].IVUCutPos.Pos.Y - m_FileMinY), 
                                                pen);
                                            pen.Width = w;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The locus's RLine entries are drawn as Pen_Pole lines from StartPos to EndPos,
                // after all other marks of the locus.
                for (int k = 0; k < dataList.LocusList[i].RLine.Count; k++)
                {//画走刀中间保护直线
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLine_Thread(GraphicsShowBufferList,
                        UserToScreen_XPos(dataList.LocusList[i].RLine[k].StartPos.X - m_FileMinX),
                        UserToScreen_YPos(dataList.LocusList[i].RLine[k].StartPos.Y - m_FileMinY),
                        UserToScreen_XPos(dataList.LocusList[i].RLine[k].EndPos.X - m_FileMinX),
                        UserToScreen_YPos(dataList.LocusList[i].RLine[k].EndPos.Y - m_FileMinY)
                        , pen);
                }
            
            }
        }
        #endregion
    }
}
