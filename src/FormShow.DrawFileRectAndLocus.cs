/*
 * Draws a cutting file onto a Graphics surface. It draws the file's bounding rectangle with its
 * width and height labels, then each locus with a serial label, path polylines coloured by cutting
 * progress, start crosses, direction marks, pole points and check points. Every position is a user
 * coordinate, shifted by m_FileMinX/m_FileMinY and converted with
 * UserToScreen_XPos/UserToScreen_YPos. All drawing shares one pen field whose colour, width and
 * caps are changed step by step, so each call depends on the pen state set just before it.
 * DrawLocus draws the rectangle, BiaoChi and bed line first, so the loci are painted over them.
 * Progress colours come from the TaskList indices CutIndex_Locus, CutIndex_Part and
 * CutIndex_Point, together with SimpleParaList.CutProcess.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using log4net;
using System.Web;

namespace CutControl
{
    public partial class FormShow
    {
        #region 切割绘图


        /// <summary>
        /// Picbox控件绘图，包括底布、切割方案
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="datalist"></param>
        private void DrawFileRect(Graphics draw, OneCutData datalist)
        {
            // Sets the shared pen to white at width 1 for the outline; the width is still 1 when
            // the method returns, so later drawing that needs another width must set it itself.
            pen.Color = Color.White;
            float a = pen.Width;

            pen.Width = 1;
            #region 绘制4条边
            // Draws the four edges in order: bottom (MinY, MinX to MaxX), right (MaxX), top (MaxY)
            // and left (MinX). Subtracting the file minimum puts the file's lowest corner at user
            // origin, for example MinX equal to m_FileMinX maps to user X 0.
            DrawLine(draw, UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), pen);
            DrawLine(draw, UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), pen);
            DrawLine(draw, UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), pen);
            DrawLine(draw, UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), pen);
            #endregion
            #region 绘制长宽

            // The width label sits at angle 0 near the MinX/MaxY corner, with screen Y lowered by
            // 20 so the text is placed above that corner. The height label is rotated 270 at the
            // MaxX/MinY corner. Both use three decimals, for example 1250.5 becomes "1250.500".
            DrawString(draw, 0, UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY) - 20, Color.White, Color.White, 20, datalist.B_Rect.Width_X.ToString("F3"));
            DrawString(draw, 270, UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), Color.White, Color.White, 20, datalist.B_Rect.Height_Y.ToString("F3"));
            #endregion
        }

        /// <summary>
        /// Draws the same rectangle and labels as DrawFileRect, but through DrawLine_Thread and
        /// DrawString_Thread into GraphicsShowBufferList instead of a Graphics passed in. Keep the
        /// two methods in step so both outputs look the same.
        /// </summary>
        private void DrawFileRect_Thread(OneCutData datalist)
        {
            //方案有效范围
            pen.Color = Color.White;
            float a = pen.Width;

            pen.Width = 1;
            #region 绘制4条边

            DrawLine_Thread(GraphicsShowBufferList, UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), pen);
            DrawLine_Thread(GraphicsShowBufferList, UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), pen);
            DrawLine_Thread(GraphicsShowBufferList, UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), pen);
            DrawLine_Thread(GraphicsShowBufferList, UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY), pen);
            #endregion
            #region 绘制长宽

            DrawString_Thread(GraphicsShowBufferList, 0, UserToScreen_XPos(datalist.B_Rect.MinX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY - m_FileMinY) - 20, Color.White, Color.White, 20, datalist.B_Rect.Width_X.ToString("F3"));
            DrawString_Thread(GraphicsShowBufferList, 270, UserToScreen_XPos(datalist.B_Rect.MaxX - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - m_FileMinY), Color.White, Color.White, 20, datalist.B_Rect.Height_Y.ToString("F3"));
            #endregion
        }

        /// <summary>
        /// 绘制切割轨迹
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="ClipRectangle"></param>
        /// <param name="dataList"></param>
        private void DrawLocus(Graphics draw, Rectangle ClipRectangle, OneCutData dataList)
        {
            // Converts 15 screen pixels into a user length, which is used below as the length of
            // each direction mark. The mark therefore keeps the same on-screen size at any zoom.
            int deltaX = 15;
            double deltaUser = ScreenToUser_Len(deltaX);
            // Order matters here: the rectangle, BiaoChi and bed line are drawn before any locus,
            // so the locus paths end up on top of them.
            DrawFileRect(draw, dataList);
            DrawBiaoChi(draw);
            DrawBedLine(draw, dataList);//加搭接线
            // Passed by ref to isCutted on each iteration, which can update it. It picks the label
            // colour for the current locus.
            bool isCurrentBed = false; //是否是本床布料

            for (int j = 0; j < dataList.LocusList.Count; j++)
            {
                // Reports whether locus j is already cut; the result drives the CutSome/CutAll
                // colour choices further down.
                bool isCutted = this.isCutted(j, ref isCurrentBed);

                // Culling in screen space. A locus is skipped only when both of its bounding edges
                // lie past the same side of the picture box. Example: with PicBoxWidth 800 and a
                // box spanning screen X 790 to 900, drawMinX is still ≤ 800, so the locus is
                // drawn. A skipped locus gets no label, path, marks or points at all.
                bound_Rect bound_rect = dataList.LocusList[j].B_Rect;
                int drawMinX = UserToScreen_XPos(bound_rect.MinX - m_FileMinX);
                int drawMinY = UserToScreen_YPos(bound_rect.MinY - m_FileMinY);
                int drawMaxX = UserToScreen_XPos(bound_rect.MaxX - m_FileMinX);
                int drawMaxY = UserToScreen_YPos(bound_rect.MaxY - m_FileMinY);
                if ((drawMaxX < 0 && drawMinX < 0) || (drawMaxY < 0 && drawMinY < 0) || (drawMaxX > CtrlCenter.PicBoxWidth && drawMinX > CtrlCenter.PicBoxWidth) || (drawMaxY > CtrlCenter.PicBoxHeight && drawMinY > CtrlCenter.PicBoxHeight))
                { continue; }

                // Sets the locus-level colour. With CutSome or CutAll, a cut locus uses Cutted,
                // the locus at CutIndex_Locus uses Cutting, and any other uses WillCut. With
                // CutOne, only CutIndex_Locus is Cutting and every other locus shows Cutted. Any
                // other CutProcess value keeps the pen's previous colour.
                switch (SimpleParaList.CutProcess)
                {
                    case CutProcess.CutSome:
                    case CutProcess.CutAll:
                        if (isCutted)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        else if (j == TaskList.CutIndex_Locus)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        else
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                        break;
                    case CutProcess.CutOne:
                        if (j == TaskList.CutIndex_Locus)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        else
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        break;
                }
                // The locus being cut is drawn at width 2. This width stays on the pen through the
                // path polylines and is put back to 1 only after the direction marks.
                if (j == TaskList.CutIndex_Locus)
                    pen.Width = 2;
                else
                    pen.Width = 1;
                // Label text is the serial number, then "(×)" when IsNonLocus, then
                // Language.Other_KnifeMoNi in parentheses when IsMoNiLocus, then the bed number in
                // parentheses when ShowBedNum is set. Example: serial 7, non-locus, bed 2 gives
                // "7(×)(2)". The colour tells the current bed from other beds, and the label sits
                // at centerPos in size 15.
                if (isCurrentBed)
                {
                    if (CutCtrl.ShowBedNum)
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[j].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[j].SerialNum.ToString() + (dataList.LocusList[j].IsNonLocus ? "(×)" : "") + (dataList.LocusList[j].IsMoNiLocus ? ("(" + Language.Other_KnifeMoNi + ")") : "") + "(" + dataList.LocusList[j].BedNum.ToString() + ")");
                    else
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[j].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[j].SerialNum.ToString() + (dataList.LocusList[j].IsNonLocus ? "(×)" : "") + (dataList.LocusList[j].IsMoNiLocus ? ("(" + Language.Other_KnifeMoNi + ")") : ""));
                }
                else
                {
                    if (CutCtrl.ShowBedNum)
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[j].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[j].SerialNum.ToString() + (dataList.LocusList[j].IsNonLocus ? "(×)" : "") + (dataList.LocusList[j].IsMoNiLocus ? ("(" + Language.Other_KnifeMoNi + ")") : "") + "(" + dataList.LocusList[j].BedNum.ToString() + ")");
                    else
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[j].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[j].SerialNum.ToString() + (dataList.LocusList[j].IsNonLocus ? "(×)" : "") + (dataList.LocusList[j].IsMoNiLocus ? ("(" + Language.Other_KnifeMoNi + ")") : ""));
                }

                // A locus holds a list of parts, and each part holds its own ordered list of
                // points.
                for (int i = 0; i < dataList.LocusList[j].PosList.Count; i++)
                {
                    // Marks the first point of every non-empty part with a start cross.
                    if (dataList.LocusList[j].PosList[i].PosList.Count > 0)
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_StartPos));
                    // tmpPosList collects screen points of consecutive segments so they can be
                    // drawn as one polyline with DrawLines. It is flushed when a V-cut segment
                    // breaks the path, when the knife's current point is reached, and at the end
                    // of the part. disNextRun adds up the user distance since the last kept point,
                    // and disAbsNow is 2 screen pixels expressed in user units.
                    List<PointF> tmpPosList = new List<PointF>();
                    double disNextRun = 0;
                    double disAbsNow = ScreenToUser_Len(2);
                    #region 绘制主轨迹
                    // Walks the segments k to k+1. A part with one point has no segments, and an
                    // empty part gives a bound of -1, so the loop body never runs for either.
                    for (int k = 0; k < dataList.LocusList[j].PosList[i].PosList.Count - 1; k++)
                    {
                        #region 设定线条颜色
                        // Cross marker lines (IsBiaoJiXian_ShiZi) always use Pen_LineInSide,
                        // whatever the cutting progress.
                        if (dataList.LocusList[j].PosList[i].IsBiaoJiXian_ShiZi)
                        {
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_LineInSide);
                        }
                        else
                        {
                            // For the locus being cut in the file being cut, progress is shown
                            // inside the locus by comparing part and point indices. Example: with
                            // CutIndex_Part 1 and CutIndex_Point 3, part 0 is Cutted and part 2 is
                            // WillCut. In part 1, segments with k below 3 are Cutted, k equal to 3
                            // triggers the flush below, and k above 3 are Cutting.
                            if (j == TaskList.CutIndex_Locus && TaskList.CutIndex_FileName == dataList.FileName)//当前切割轨迹
                            {
                                // During the BZBC SetCuttedLocus cutting task this branch changes
                                // nothing, so the pen keeps the colour set for the locus or for
                                // the previous segment.
                                if (Global.BZBC_IsEnable && CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus && CutCtrl.CurTask == SysRunStatus.Cutting)
                                { }//空刀标识时颜色不能这样计算

                                else if (TaskList.CutIndex_Part > i)
                                {
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                }
                                else if (TaskList.CutIndex_Part < i)
                                {
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                }
                                else if (TaskList.CutIndex_Part == i)
                                {
                                    if (TaskList.CutIndex_Point > k)
                                    {
                                        pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                    }
                                    else if (TaskList.CutIndex_Point == k)
                                    {
                                        pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                        #region 绘制现在的线段
                                        // Reaching the knife's current point, the points gathered
                                        // so far are flushed in the cut colour. The list then keeps
                                        // only the last of them, so the segments after it take the
                                        // cutting colour on later steps.
                                        if (tmpPosList.Count > 1)
                                        {
                                            DrawLines(draw, tmpPosList.ToArray());
                                            tmpPosList.RemoveRange(0, tmpPosList.Count - 1);
                                        }
                                        #endregion
                                    }
                                    else if (TaskList.CutIndex_Point < k)
                                    {
                                        pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);

                                    }
                                }
                            }
                            else
                            {
                                // Every other locus, including CutIndex_Locus when the file name
                                // differs, uses the same mapping as the locus-level colour. The
                                // exception is the BZBC SetCuttedLocus cutting task: there,
                                // CutSome/CutAll has no Cutting case, so an uncut current locus
                                // shows WillCut.
                                if (Global.BZBC_IsEnable && CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus && CutCtrl.CurTask == SysRunStatus.Cutting)
                                {
                                    switch (SimpleParaList.CutProcess)
                                    {
                                        case CutProcess.CutSome:
                                        case CutProcess.CutAll:
                                            if (isCutted)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                            break;
                                        case CutProcess.CutOne:
                                            if (j == TaskList.CutIndex_Locus)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (SimpleParaList.CutProcess)
                                    {
                                        case CutProcess.CutSome:
                                        case CutProcess.CutAll:
                                            if (isCutted)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            else if (j == TaskList.CutIndex_Locus)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                            break;
                                        case CutProcess.CutOne:
                                            if (j == TaskList.CutIndex_Locus)
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                            else
                                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                            break;
                                    }
                                }
                            }
                        }
                        #endregion
                        // The segment runs from point k to point k+1; the loop bound keeps k+1
                        // inside the list.
                        LocusPos LocusPos1 = dataList.LocusList[j].PosList[i].PosList[k];
                        LocusPos LocusPos2 = dataList.LocusList[j].PosList[i].PosList[k + 1];
                        // Point thinning for display. Plain path points are skipped while the
                        // distance run since the last kept point stays within 2 screen pixels. A
                        // point is kept if it is not a Locuspos or its corner angle exceeds either
                        // the rotate or the raise threshold. Example: if 2 px is 0.5 user units
                        // and each segment is 0.2, the next two points are skipped (0.2, 0.4) and
                        // the third (0.6) is kept. The first point of a part (k == 0) and the
                        // final segment are never skipped. Skipped points add nothing to
                        // tmpPosList, so the polyline joins straight across them.
                        if (k != 0 && k != dataList.LocusList[j].PosList[i].PosList.Count - 2)
                        {
                            disNextRun += LocusPos1.LineDis;
                            if (disNextRun <= disAbsNow && LocusPos1.Pointtype == PointType.Locuspos && LocusPos1.RelCorner <= SimpleParaList.RotateCutAngle && LocusPos1.RelCorner <= SimpleParaList.RaiseCutAngle)
                                continue;
                            // A kept point restarts the distance count, so thinning is measured
                            // from the last point actually kept.
                            disNextRun = 0;
                        }
                        // V-cut segments from S to M and from M to E are drawn at once as their
                        // own line in Pen_IVU and are not added to the polyline. The arrow cap is
                        // used only when the segment is the first of its part. The pen colour is
                        // restored afterwards, the pending polyline is flushed, and a fresh list
                        // is started, so the main path breaks at each V cut.
                        if ((LocusPos1.Pointtype == PointType.VCutpos_S && LocusPos2.Pointtype == PointType.VCutpos_M) || (LocusPos1.Pointtype == PointType.VCutpos_M && LocusPos2.Pointtype == PointType.VCutpos_E))
                        {
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                            if (k == 0)
                            {
                                pen.CustomEndCap = lineCap;
                            }
                            else
                                pen.EndCap = LineCap.NoAnchor;
                            DrawLine(draw, UserToScreen_XPos(LocusPos1.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos1.Pos.Y - m_FileMinY), UserToScreen_XPos(LocusPos2.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos2.Pos.Y - m_FileMinY), pen);
                            pen.Color = oldColor;
                            pen.EndCap = LineCap.NoAnchor;
                            if (tmpPosList.Count > 1)
                                DrawLines(draw, tmpPosList.ToArray());
                            tmpPosList = new List<PointF>();
                        }
                        else if (dataList.LocusList[j].IsNonLocus)
                        {
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_NonLocus);
                            if (k == 0)
                            {
                                pen.CustomEndCap = lineCap;
                                PointF pf = new PointF(UserToScreen_XPos(LocusPos1.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos1.Pos.Y - m_FileMinY));
                                tmpPosList.Add(pf);
                            }
                            else
                                pen.EndCap = LineCap.NoAnchor;
                            PointF pf1 = new PointF(UserToScreen_XPos(LocusPos2.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos2.Pos.Y - m_FileMinY));
                            tmpPosList.Add(pf1);
                            pen.EndCap = LineCap.NoAnchor;
                            pen.Color = oldColor;
                        }
                        else
                        {
                            #region 绘制主线段
                            // The start point is added only at k==0, or when the segment begins at
                            // a V-cut end, because the V-cut branch just emptied the list. In
                            // every other case the start point is already the previous segment's
                            // end, so only the end is added. Example: segments 0–1 and 1–2 build
                            // [p0, p1, p2].
                            if (k == 0)
                            {
                                pen.CustomEndCap = lineCap;
                                PointF pf = new PointF(UserToScreen_XPos(LocusPos1.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos1.Pos.Y - m_FileMinY));
                                tmpPosList.Add(pf);
                            }
                            else if (LocusPos1.Pointtype == PointType.VCutpos_E)
                            {
                                pen.CustomEndCap = lineCap;
                                PointF pf = new PointF(UserToScreen_XPos(LocusPos1.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos1.Pos.Y - m_FileMinY));
                                tmpPosList.Add(pf);
                            }
                            else
                                pen.EndCap = LineCap.NoAnchor;
                            PointF pf1 = new PointF(UserToScreen_XPos(LocusPos2.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos2.Pos.Y - m_FileMinY));
                            tmpPosList.Add(pf1);
                            #region 绘制主线段信息
                            // With QulvTest on, each segment's start point gets a size-8 label of
                            // AbsCorner and QuLv, each to one decimal, for example "45.0-0.3".
                            if (CutCtrl.QulvTest)
                            {
                                DrawLocusNum(draw, UserToScreen_XPos(LocusPos1.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos1.Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 8, LocusPos1.AbsCorner.ToString("F1") + "-" + LocusPos1.QuLv.ToString("F1"));
                            }
                            #endregion

                            pen.EndCap = LineCap.NoAnchor;
                            #endregion
                        }
                        #region draw肥坨线段
                        // When a segment starts at an ICutpos point, an extra Pen_IVU line is
                        // drawn from that point to its IVUCutPos, and the pen colour is then
                        // restored. Down, up and V-cut points draw nothing extra here.
                        if (LocusPos1.Pointtype != PointType.Locuspos)
                        {
                            switch (LocusPos1.Pointtype)
                            {
                                case PointType.ICutpos:
                                    #region ICutpos
                                    {
                                        oldColor = pen.Color;
                                        pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                        DrawLine(draw, UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[k].IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[k].IVUCutPos.Pos.Y - m_FileMinY), pen);
                                        pen.Color = oldColor;
                                    }
                                    #endregion
                                    break;
                                case PointType.DownCutpos:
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
                        // The last segment also checks its end point. That point never becomes
                        // LocusPos1, so an ICutpos at the end of a part would otherwise get no IVU
                        // line.
                        if (k == dataList.LocusList[j].PosList[i].PosList.Count - 2 && LocusPos2.Pointtype != PointType.Locuspos)
                        {
                            switch (LocusPos2.Pointtype)
                            {
                                case PointType.ICutpos:
                                    {
                                        oldColor = pen.Color;
                                        pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                        DrawLine(draw, UserToScreen_XPos(LocusPos2.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos2.Pos.Y - m_FileMinY), UserToScreen_XPos(LocusPos2.IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos2.IVUCutPos.Pos.Y - m_FileMinY), pen);
                                        pen.Color = oldColor;
                                    }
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
                        #endregion
                        #region 绘制极片

                        // A point where the knife is raised gets a size-6 circle in the pole
                        // colour.
                        if (LocusPos1.RaiseCut == KnifeRaise.Raise)
                        {
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos(LocusPos1.Pos.X - m_FileMinX), UserToScreen_YPos(LocusPos1.Pos.Y - m_FileMinY), 6);
                        }
                        #endregion
                    }
                    // A part with a single ICutpos point has no segments, so its IVU line is drawn
                    // here instead of inside the loop.
                    if (dataList.LocusList[j].PosList[i].PosList.Count == 1 && dataList.LocusList[j].PosList[i].PosList[0].Pointtype == PointType.ICutpos)
                    {
                        oldColor = pen.Color;
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                        DrawLine(draw, UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[0].IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[0].IVUCutPos.Pos.Y - m_FileMinY), pen);
                        pen.Color = oldColor;
                    }
                    // Draws whatever is still collected for this part; a lone point, or none,
                    // gives no polyline.
                    if (tmpPosList.Count > 1)
                        DrawLines(draw, tmpPosList.ToArray());
                    #endregion
                }
                #region Mark方向
                // Direction marks. For each part with at least two points, a short capped line in
                // Pen_KnifeHeadPos runs from the first point toward the second. The step is scaled
                // by diff, the larger of |dx| and |dy|, so the mark's longer axis is exactly
                // deltaUser. Example: p0 (0,0) and p1 (30,40) give diff 40 and an end at
                // (0.75·deltaUser, deltaUser).
                for (int i = 0; i < dataList.LocusList[j].PosList.Count; i++)
                {
                    if (dataList.LocusList[j].PosList[i].PosList.Count > 1)
                    {
                        pen.CustomEndCap = lineCap;
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                        Point p1 = dataList.LocusList[j].PosList[i].PosList[0].Pos;
                        Point p2 = dataList.LocusList[j].PosList[i].PosList[1].Pos;
                        double diff = Math.Max(Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y));
                        // Pos values are integer Points, so a diff of 0.1 or less means the two
                        // points coincide. The line is then drawn straight from p0 to p1, which
                        // avoids dividing by zero.
                        if (Math.Abs(diff) <= 0.1)
                        {
                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[1].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[1].Pos.Y - m_FileMinY), pen);

                        }
                        else
                        {
                            double deltaX2 = dataList.LocusList[j].PosList[i].PosList[1].Pos.X - dataList.LocusList[j].PosList[i].PosList[0].Pos.X;
                            double deltaY2 = dataList.LocusList[j].PosList[i].PosList[1].Pos.Y - dataList.LocusList[j].PosList[i].PosList[0].Pos.Y;

                            double mMarkNextX = dataList.LocusList[j].PosList[i].PosList[0].Pos.X + deltaX2 * deltaUser / diff;
                            double mMarkNextY = dataList.LocusList[j].PosList[i].PosList[0].Pos.Y + deltaY2 * deltaUser / diff;

                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PosList[i].PosList[0].Pos.Y - m_FileMinY), UserToScreen_XPos(mMarkNextX - m_FileMinX), UserToScreen_YPos(mMarkNextY - m_FileMinY), pen);
                        }
                        // Resets the cap and sets the width back to 1 after each mark, so the
                        // current locus's width of 2 does not carry over to the point markers that
                        // follow.
                        pen.EndCap = LineCap.NoAnchor;
                        pen.Width = 1;
                    }
                }
                #endregion
                #region 极片点
                // Each pole point gets a cross in the pole colour.
                for (int i = 0; i < dataList.LocusList[j].PolePosList.Count; i++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[j].PolePosList[i].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].PolePosList[i].Pos.Y - m_FileMinY), pen);
                }
                // The check point whose ID equals CurCheckPikesID blinks. btn_CheckPikes_Change
                // goes up by one on each draw, and t = counter / 5 makes the colour flip every
                // five draws: counts 0–4 are red, 5–9 white, 10–14 red again. It is drawn at width
                // 3 and size 15, and the width is then restored.
                for (int i = 0; i < dataList.LocusList[j].ChecksPikesPosList.Count; i++)
                {
                    if (CtrlCenter.CurCheckPikesID == dataList.LocusList[j].ChecksPikesPosList[i].ID)
                    {
                        btn_CheckPikes_Change++;
                        int t = btn_CheckPikes_Change / 5;
                        if (t % 2 == 0)
                        {
                            pen.Color = Color.Red;
                        }
                        else if (t % 2 == 1)
                        {
                            pen.Color = Color.White;
                        }
                        float a1 = pen.Width;
                        pen.Width = 3;
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[j].ChecksPikesPosList[i].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].ChecksPikesPosList[i].Y - m_FileMinY), pen, 15);
                        pen.Width = a1;
                    }
                    else
                    {
                        // Every other check point gets a normal-size cross in Pen_ChecksPikesPos.
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[j].ChecksPikesPosList[i].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].ChecksPikesPosList[i].Y - m_FileMinY), pen);
                    }
                }
                // When MoNiKnifeID is not -1, every locus flagged IsMoNiLocus is scanned, not only
                // locus j. ICutpos points are counted across its parts in order, starting at 1.
                // Example: with MoNiKnifeID 2, the second ICutpos point gets a thick blinking line
                // to its IVUCutPos. This scan sits inside the loop over j, so it runs once for
                // each locus that is not culled, and btn_MoNi_Change goes up that many times per
                // draw.
                if (CtrlCenter.MoNiKnifeID != -1)
                {
                    for (int i = 0; i < dataList.LocusList.Count; i++)
                    {
                        if (dataList.LocusList[i].IsMoNiLocus)
                        {
                            btn_MoNi_Change++;
                            int t = btn_MoNi_Change / 5;
                            if (t % 2 == 0)
                            {
                                pen.Color = Color.Red;
                            }
                            else if (t % 2 == 1)
                            {
                                pen.Color = Color.White;
                            }
                            // The count starts over for each flagged locus, so the ID is matched
                            // inside each locus on its own.
                            int cp_cut = 0;
                            for (int ii = 0; ii < dataList.LocusList[i].PosList.Count; ii++)
                            {
                                for (int ik = 0; ik < dataList.LocusList[i].PosList[ii].PosList.Count; ik++)
                                {
                                    if (dataList.LocusList[i].PosList[ii].PosList[ik].Pointtype == PointType.ICutpos)
                                    {
                                        cp_cut++;
                                        if (cp_cut == CtrlCenter.MoNiKnifeID)
                                        {
                                            float a1 = pen.Width;
                                            pen.Width = 3;

                                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[ii].PosList[ik].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[ii].PosList[ik].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[ii].PosList[ik].IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[ii].PosList[ik].IVUCutPos.Pos.Y - m_FileMinY), pen);

                                            pen.Width = a1;

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                // Draws each RLine segment from StartPos to EndPos in the pole colour, using
                // whatever width the pen has at that point.
                for (int i = 0; i < dataList.LocusList[j].RLine.Count; i++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLine(draw, UserToScreen_XPos(dataList.LocusList[j].RLine[i].StartPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].RLine[i].StartPos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[j].RLine[i].EndPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[j].RLine[i].EndPos.Y - m_FileMinY), pen);
                }
            }
        }
        #endregion
    }
}
