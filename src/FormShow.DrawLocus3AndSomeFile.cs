/*
 * Draws the cut-job preview: every piece outline (locus) of a cut data set is projected from user
 * coordinates to screen pixels through UserToScreen_XPos/YPos after subtracting the file minimum
 * (m_FileMinX, m_FileMinY). DrawLocus3 colours each locus, part and segment by cutting progress
 * read from TaskList and SimpleParaList.CutProcess. It also makes the selected check spike and the
 * selected simulated in-cut blink by counting redraws. DrawLocus_SomeFile draws the same geometry
 * in a single "will cut" colour, shifted horizontally by offx, and skips pieces whose bounding box
 * lies outside the picture box. Both methods change the shared pen field (colour, width, caps) as
 * they go and rely on oldColor and lineCap, so the pen's state after a call is whatever the last
 * step left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Timers;


namespace CutControl
{
    public partial class FormShow
    {



        /// <summary>
        /// 仿真 出刀规则边数
        /// </summary>
        private void DrawLocus3(Graphics draw, OneCutData dataList)
        {

            // find is passed by reference to isCutted on every iteration, and the only assignment
            // here is before the loop, so its value comes from isCutted and can carry over between
            // loci; when true, the label uses the current-bed colour, otherwise the other-bed
            // colour.
            bool find = false;
            for (int i = 0; i < dataList.LocusList.Count; i++)
            {
                bool cutted = isCutted(i, ref find);
                // Picks the locus base colour by cut mode: CutSome and CutAll show already-cut,
                // being-cut (index equals TaskList.CutIndex_Locus) and still-to-cut pieces; a mode
                // not listed leaves the pen colour from the previous locus.
                switch (SimpleParaList.CutProcess)
                {
                    case CutProcess.CutSome:
                    case CutProcess.CutAll:
                        //将布全部画上
                        if (cutted)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        else if (i == TaskList.CutIndex_Locus)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        else
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                        break;
                    // In single-piece mode only the current locus is shown as cutting; every other
                    // locus uses the cut colour whatever isCutted returned.
                    case CutProcess.CutOne:
                        if (i == TaskList.CutIndex_Locus)
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        else
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        break;
                }
                // The locus being cut is drawn two pixels wide so it stands out; all others use
                // width 1.
                if (i == TaskList.CutIndex_Locus)
                    pen.Width = 2;
                else
                    pen.Width = 1;
                if (find)
                {
                    // The label is the serial number, then "(×)" for a non-piece outline, then the
                    // localized simulation text for a simulated locus, then the bed number in
                    // brackets when ShowBedNum is set; for example serial 7, non-piece, bed 2
                    // gives "7(×)(2)".
                    if (CutCtrl.ShowBedNum)
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    else
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                }
                else
                {
                    if (CutCtrl.ShowBedNum)
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    else
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                }
                // Each entry of PosList is one part of the locus, holding its own ordered point
                // list; parts are drawn one after another as separate polylines.
                for (int j = 0; j < dataList.LocusList[i].PosList.Count; j++)
                {
                    // Marks the first point of each non-empty part with a cross in the start-point
                    // colour.
                    if (dataList.LocusList[i].PosList[j].PosList.Count > 0)
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_StartPos));
                    // pointFs gathers screen points of ordinary segments so they can be drawn as
                    // one polyline; it is flushed by DrawLines at a V-cut or at the end of the
                    // part.
                    List<PointF> pointFs = new List<PointF>();

                    double length = 0;
                    // Two screen pixels converted to user length; runs of small-angle points
                    // shorter than this are thinned out below.
                    double length_Raise = ScreenToUser_Len(2);
                    // Walks segments Pos1 to Pos2, so a part with N points has N-1 segments; a
                    // part with 0 or 1 points draws no segment.
                    for (int k = 0; k < dataList.LocusList[i].PosList[j].PosList.Count - 1; k++)
                    {
                        // For the locus being cut, progress overrides the base colour: parts
                        // before CutIndex_Part are cut, parts after it are still to cut, and the
                        // current part is split at CutIndex_Point.
                        if (TaskList.CutIndex_Locus == i)
                        {
                            if (TaskList.CutIndex_Part > j)
                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                            else if (TaskList.CutIndex_Part < j)
                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                            else
                            {
                                // Inside the current part, segments whose start index is below
                                // CutIndex_Point are cut; the rest, including the one at
                                // CutIndex_Point, use the cutting colour.
                                if (TaskList.CutIndex_Point > k)
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                else if (TaskList.CutIndex_Point <= k)
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                            }
                        }
                        LocusPos Pos1 = dataList.LocusList[i].PosList[j].PosList[k];
                        LocusPos Pos2 = dataList.LocusList[i].PosList[j].PosList[k + 1];
                        // Thinning never applies to the first or last segment, so each part keeps
                        // its start and end; interior points add their LineDis to a running
                        // length.
                        if (k != 0 && k != dataList.LocusList[i].PosList[j].PosList.Count - 2)
                        {
                            length += Pos1.LineDis;

                            // A point is skipped (continue) only while the running length is at
                            // most 2 pixels, the point is a plain Locuspos, and its RelCorner is
                            // within both RotateCutAngle and RaiseCutAngle; any other point resets
                            // the length and is drawn. Because Pos2 of a skipped segment is never
                            // added, the polyline joins the last kept point straight to the next
                            // kept Pos2.
                            if (!(length <= length_Raise && Pos1.Pointtype == PointType.Locuspos && Pos1.RelCorner <= SimpleParaList.RotateCutAngle) || Pos1.RelCorner > SimpleParaList.RaiseCutAngle)
                                length = 0;
                            else
                                continue;
                        }
                        // A V-cut step (start to middle or middle to end) is drawn as its own line
                        // in the in/out-cut colour rather than being added to the polyline.
                        if ((Pos1.Pointtype == PointType.VCutpos_S && Pos2.Pointtype == PointType.VCutpos_M) || (Pos1.Pointtype == PointType.VCutpos_M && Pos2.Pointtype == PointType.VCutpos_E))
                        {
                            // The progress colour is saved and restored around the V-cut line so
                            // the next segments keep it.
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                            if (k == 0)
                                pen.CustomEndCap = lineCap;
                            else
                                pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                            DrawLine(draw, UserToScreen_XPos(Pos1.Pos.X - m_FileMinX), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY), UserToScreen_XPos(Pos2.Pos.X - m_FileMinX), UserToScreen_YPos(Pos2.Pos.Y - m_FileMinY), pen);
                            pen.Color = oldColor;
                            // Draws the points gathered before the V-cut, so the outline does not
                            // run straight across the V.
                            if (pointFs.Count > 1)
                                DrawLines(draw, pointFs.ToArray());
                            // Starts a new point list; the next ordinary segment begins at the
                            // VCutpos_E point through the branch that adds Pos1 for that type.
                            pointFs = new List<System.Drawing.PointF>();
                            pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                        }
                        else if (dataList.LocusList[i].IsNonLocus)//非布片轮廓
                        {
                            // Non-piece outlines go into the same point list; the pen colour is
                            // set to the non-piece colour and restored at the end of this branch.
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_NonLocus);

                            if (k == 0)
                            {
                                pen.CustomEndCap = lineCap;
                                // Pos1 is added only on the first segment; afterwards each segment
                                // adds just its Pos2, so every kept point appears once in the
                                // polyline.
                                System.Drawing.PointF pF1 = new System.Drawing.PointF(UserToScreen_XPos(Pos1.Pos.X - m_FileMinX), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY));
                                pointFs.Add(pF1);
                            }
                            else
                                pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                            System.Drawing.PointF pF2 = new System.Drawing.PointF(UserToScreen_XPos(Pos2.Pos.X - m_FileMinX), UserToScreen_YPos(Pos2.Pos.Y - m_FileMinY));
                            pointFs.Add(pF2);
                            pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                            pen.Color = oldColor;
                        }
                        else
                        {
                            // Ordinary outline segment: the first segment seeds the list with its
                            // start point before the end point is appended.
                            if (k == 0)
                            {
                                pen.CustomEndCap = lineCap;
                                System.Drawing.PointF pF1 = new System.Drawing.PointF(UserToScreen_XPos(Pos1.Pos.X - m_FileMinX), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY));
                                pointFs.Add(pF1);
                            }
                            else if (Pos1.Pointtype == PointType.VCutpos_E)
                            {
                                // After a V-cut the list was emptied, so the V-cut end point is
                                // added again as the start of the new polyline.
                                pen.CustomEndCap = lineCap;
                                System.Drawing.PointF pF1 = new System.Drawing.PointF(UserToScreen_XPos(Pos1.Pos.X - m_FileMinX), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY));
                                pointFs.Add(pF1);
                            }
                            else
                                pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                            System.Drawing.PointF pF2 = new System.Drawing.PointF(UserToScreen_XPos(Pos2.Pos.X - m_FileMinX), UserToScreen_YPos(Pos2.Pos.Y - m_FileMinY));
                            pointFs.Add(pF2);
                            // With curvature testing on, each drawn start point gets a small label
                            // of AbsCorner and QuLv, each with one decimal, for example
                            // "35.0-0.4".
                            if (CutCtrl.QulvTest)
                                DrawLocusNum(draw, UserToScreen_XPos(Pos1.Pos.X - m_FileMinX), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 8, Pos1.AbsCorner.ToString("F1") + "-" + Pos1.QuLv.ToString("F1"));
                            pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                        }
                        // Non-contour point types get extra marks; only an in-cut point (ICutpos)
                        // draws a line to its IVUCutPos, the other listed types draw nothing here.
                        if (Pos1.Pointtype != PointType.Locuspos)//以下点不合规 用箭头连接进刀 退刀 虚拟点
                            switch (Pos1.Pointtype)
                            {
                                case PointType.ICutpos:
                                    oldColor = pen.Color;
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                    DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].IVUCutPos.Pos.Y - m_FileMinY), pen);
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
                        // The loop never uses the last point as Pos1, so on the last segment Pos2
                        // is checked too, letting a final in-cut point still get its line.
                        if (k == dataList.LocusList[i].PosList[j].PosList.Count - 2 && Pos2.Pointtype != PointType.Locuspos)
                        {
                            switch (Pos2.Pointtype)
                            {
                                case PointType.ICutpos:
                                    oldColor = pen.Color;
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                    DrawLine(draw, UserToScreen_XPos(Pos2.Pos.X - m_FileMinX), UserToScreen_YPos(Pos2.Pos.Y - m_FileMinY), UserToScreen_XPos(Pos2.IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(Pos2.IVUCutPos.Pos.Y - m_FileMinY), pen);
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
                        // Points flagged for a knife raise are circled with radius 6 in the pole
                        // colour; thinned points are skipped before this step and get no circle.
                        if (Pos1.RaiseCut == KnifeRaise.Raise)
                        {                           //有抬刀点 抬刀点高亮

                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos(Pos1.Pos.X - m_FileMinX), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY), 6);
                        }

                    }
                    // Draws whatever is left after the last V-cut or the whole part; a single
                    // point is not a line and is dropped.
                    if (pointFs.Count > 1)
                        DrawLines(draw, pointFs.ToArray());
                }
                // Pole positions of the locus are marked with crosses in the pole colour.
                for (int j = 0; j < dataList.LocusList[i].PolePosList.Count; j++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PolePosList[j].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PolePosList[j].Pos.Y - m_FileMinY), pen);
                }
                for (int j = 0; j < dataList.LocusList[i].ChecksPikesPosList.Count; j++)
                {
                    // The check spike whose ID matches CurCheckPikesID blinks:
                    // btn_CheckPikes_Change grows by one on every draw of it, and the colour flips
                    // each 5 counts.
                    if (this.CtrlCenter.CurCheckPikesID == dataList.LocusList[i].ChecksPikesPosList[j].ID)
                    {
                        btn_CheckPikes_Change++;
                        // Counts 0–4 give mm = 0 (red), 5–9 give mm = 1 (white), 10–14 give mm = 2
                        // (red again).
                        int mm = btn_CheckPikes_Change / 5;
                        if (mm % 2 == 0)
                        {
                            pen.Color = Color.Red;
                        }
                        else if (mm % 2 == 1)
                        {
                            pen.Color = Color.White;
                        }
                        // The selected spike is drawn with a width-3 pen and a size of 15, then
                        // the previous width is restored so later drawing keeps it.
                        float penWidth = pen.Width;
                        pen.Width = 3;
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen, 15);
                        pen.Width = penWidth;
                        
                    }
                    else
                    {
                        // Other check spikes use their normal colour and the default cross size.
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen);
                        
                    }

                }
                // When a simulated knife is selected (MoNiKnifeID not -1), its in-cut is
                // highlighted; this block sits inside the per-locus loop and scans all loci each
                // time, so btn_MoNi_Change advances once per simulated locus per pass.
                if (this.CtrlCenter.MoNiKnifeID != -1)
                {
                    for (int j = 0; j < dataList.LocusList.Count; j++)
                    {
                        if (dataList.LocusList[j].IsMoNiLocus)
                        {
                            // Same blink rule as the check spike: red for counts 0–4, white for
                            // 5–9, and so on.
                            btn_MoNi_Change++;
                            int kk = btn_MoNi_Change / 5;
                            if (kk % 2 == 0)
                            {
                                pen.Color = Color.Red;
                            }
                            else if (kk % 2 == 1)
                            {
                                pen.Color = Color.White;
                            }
                            // tmpKnife numbers the in-cut points of the locus from 1, in part
                            // order and then point order across all its parts.
                            int tmpKnife = 0;
                            for (int m = 0; m < dataList.LocusList[j].PosList.Count; m++)
                            {
                                for (int n = 0; n < dataList.LocusList[j].PosList[m].PosList.Count; n++)
                                {
                                    if (dataList.LocusList[j].PosList[m].PosList[n].Pointtype == PointType.ICutpos)
                                    {
                                        tmpKnife++;
                                        // Only the in-cut whose number equals MoNiKnifeID is
                                        // drawn, width 3, from the point to its IVUCutPos; an ID
                                        // above the number of in-cuts draws nothing.
                                        if (tmpKnife == this.CtrlCenter.MoNiKnifeID)
                                        {
                                            float penWidth = pen.Width;
                                            pen.Width = 3;
                                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[j].PosList[m].PosList[n].Pos.X - m_FileMinX),
                                                UserToScreen_YPos(dataList.LocusList[j].PosList[m].PosList[n].Pos.Y - m_FileMinY),
                                                UserToScreen_XPos(dataList.LocusList[j].PosList[m].PosList[n].IVUCutPos.Pos.X - m_FileMinX),
                                                UserToScreen_YPos(dataList.LocusList[j].PosList[m].PosList[n].IVUCutPos.Pos.Y - m_FileMinY), pen);


                                            pen.Width = penWidth;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }




                // RLine segments are drawn straight from StartPos to EndPos in the pole colour.
                for (int j = 0; j < dataList.LocusList[i].RLine.Count; j++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].RLine[j].StartPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].RLine[j].StartPos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].RLine[j].EndPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].RLine[j].EndPos.Y - m_FileMinY), pen);
                }



            }

        }



        //绘制布片所有轮廓
        private void DrawLocus_SomeFile(Graphics draw, OneCutData dataList, Rectangle ClipRectangle, double offx)
        {

            // PenWidth is the screen length in pixels of the direction stub drawn at the start of
            // each part.
            int PenWidth = 15;
            // LenDis is that length converted to user units, so the stub keeps the same on-screen
            // size at any zoom.
            double LenDis = ScreenToUser_Len(PenWidth);



            // File frame, ruler and bed lines are drawn before the loci, so the outlines paint
            // over them.
            DrawFileRect(draw, dataList);
            DrawBiaoChi(draw);
            DrawBedLine(draw, dataList);





            for (int i = 0; i < dataList.LocusList.Count; i++)
            {



                // The bounding box of each piece is used to decide whether anything of it needs to
                // be drawn.
                bound_Rect rect = dataList.LocusList[i].B_Rect;




                //画出刀片内容
                int LeftTopPointX = UserToScreen_XPos(rect.MinX - m_FileMinX + offx);
                // The bounding box of the piece is mapped to the screen with offx. So this
                // visibility test uses the horizontal offset that is used for drawing.
                int LeftTopPointY = UserToScreen_YPos(rect.MinY - m_FileMinY);
                int RightbottomX = UserToScreen_XPos(rect.MaxX - m_FileMinX + offx);
                int RightbottomY = UserToScreen_YPos(rect.MaxY - m_FileMinY);

                // The piece is drawn when at least one x edge is at or right of 0, at least one y
                // edge is at or below 0, at least one x edge is at or left of the picture width,
                // and the two y edges are not both below the picture height.
                if ((RightbottomX >= 0 || LeftTopPointX >= 0))
                {

                    if ((RightbottomY >= 0 || LeftTopPointY >= 0))
                    {
                        if ((RightbottomX <= CtrlCenter.PicBoxWidth || LeftTopPointX <= CtrlCenter.PicBoxWidth))
                        {
                            if (!(RightbottomY > CtrlCenter.PicBoxHeight && LeftTopPointY > CtrlCenter.PicBoxHeight))
                            {

                                // This view shows no progress: all outlines use the still-to-cut
                                // colour and width 1.
                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                pen.Width = 1;
                                // The label has only the serial number and "(×)" for a non-piece
                                // outline; bed number and simulation text are not shown here.
                                DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX + offx), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : ""));
                                // Each part starts with a cross at its first point, as in
                                // DrawLocus3, but shifted by offx.
                                for (int j = 0; j < dataList.LocusList[i].PosList.Count; j++)
                                {
                                    if (dataList.LocusList[i].PosList[j].PosList.Count > 0)
                                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX + offx), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_StartPos));
                                    List<PointF> pointFs = new List<PointF>();
                                    double length = 0;
                                    double length_Raise = ScreenToUser_Len(2);
                                    // Same segment walk as DrawLocus3; fewer than two points give
                                    // no segment.
                                    for (int k = 0; k < dataList.LocusList[i].PosList[j].PosList.Count - 1; k++)
                                    {
                                        // The colour is reset on every segment so a colour left by
                                        // an earlier mark does not carry into the outline.
                                        pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                                        LocusPos Pos1 = dataList.LocusList[i].PosList[j].PosList[k];
                                        LocusPos Pos2 = dataList.LocusList[i].PosList[j].PosList[k + 1];
                                        // Same thinning rule as DrawLocus3: interior plain points
                                        // with small corners inside a 2-pixel run are skipped.
                                        if (k != 0 && k != dataList.LocusList[i].PosList[j].PosList.Count - 2)
                                        {
                                            length += Pos1.LineDis;
                                            if (!(length <= length_Raise && Pos1.Pointtype == PointType.Locuspos && Pos1.RelCorner <= SimpleParaList.RotateCutAngle) || Pos1.RelCorner > SimpleParaList.RaiseCutAngle)
                                                length = 0;
                                            else
                                                continue;
                                        }
                                        // The V-cut step is drawn as a separate line; unlike
                                        // DrawLocus3 the point list is not flushed, so the next
                                        // added point continues the same polyline.
                                        if ((Pos1.Pointtype == PointType.VCutpos_S && Pos2.Pointtype == PointType.VCutpos_M) || (Pos1.Pointtype == PointType.VCutpos_M && Pos2.Pointtype == PointType.VCutpos_E))
                                        {
                                            oldColor = pen.Color;
                                            pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                            DrawLine(draw, UserToScreen_XPos(Pos1.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY), UserToScreen_XPos(Pos2.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos2.Pos.Y - m_FileMinY), pen);
                                            pen.Color = oldColor;
                                        }
                                        else if (dataList.LocusList[i].IsNonLocus)//非布片轮廓
                                        {
                                            // Non-piece outline: points are gathered the same way,
                                            // with the non-piece colour set and then restored.
                                            oldColor = pen.Color;
                                            pen.Color = ColorPen.GetColor(ColorPen.Pen_NonLocus);

                                            if (k == 0)
                                            {
                                                pen.CustomEndCap = lineCap;
                                                System.Drawing.PointF pF1 = new System.Drawing.PointF(UserToScreen_XPos(Pos1.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY));
                                                pointFs.Add(pF1);
                                            }
                                            else
                                                pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                                            System.Drawing.PointF pF2 = new System.Drawing.PointF(UserToScreen_XPos(Pos2.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos2.Pos.Y - m_FileMinY));
                                            pointFs.Add(pF2);
                                            pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                                            pen.Color = oldColor;
                                        }
                                        else
                                        {

                                            // Ordinary outline: the start point is added only on
                                            // the first segment, then each segment adds its end
                                            // point.
                                            if (k == 0)
                                            {
                                                pen.CustomEndCap = lineCap;
                                                System.Drawing.PointF pF1 = new System.Drawing.PointF(UserToScreen_XPos(Pos1.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY));
                                                pointFs.Add(pF1);
                                            }
                                            else
                                                pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                                            System.Drawing.PointF pF2 = new System.Drawing.PointF(UserToScreen_XPos(Pos2.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos2.Pos.Y - m_FileMinY));
                                            pointFs.Add(pF2);
                                            if (CutCtrl.QulvTest)
                                                DrawLocusNum(draw, UserToScreen_XPos(Pos1.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 8, Pos1.AbsCorner.ToString("F1") + "-" + Pos1.QuLv.ToString("F1"));
                                            pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                                        }

                                        // Only in-cut points get an extra line, from the point to
                                        // its IVUCutPos; the other listed types draw nothing. The
                                        // last point is not checked as in DrawLocus3.
                                        if (Pos1.Pointtype != PointType.Locuspos)
                                            switch (Pos1.Pointtype)
                                            {
                                                case PointType.ICutpos:
                                                    oldColor = pen.Color;
                                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                                    DrawLine(draw, UserToScreen_XPos(Pos1.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY), UserToScreen_XPos(Pos1.IVUCutPos.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos1.IVUCutPos.Pos.Y - m_FileMinY), pen);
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

                                        //有抬刀点
                                        if (Pos1.RaiseCut == KnifeRaise.Raise)
                                        {
                                            //抬刀点高亮

                                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos(Pos1.Pos.X - m_FileMinX + offx), UserToScreen_YPos(Pos1.Pos.Y - m_FileMinY), 6);
                                        }

                                    }
                                    // Draws the gathered outline of the part; a list with a single
                                    // point is skipped.
                                    if (pointFs.Count > 1)
                                        DrawLines(draw, pointFs.ToArray());
                                }
                                // For each part with at least two points, draws a short arrow from
                                // the first point toward the second, showing the cutting
                                // direction.
                                for (int j = 0; j < dataList.LocusList[i].PosList.Count; j++)
                                {
                                    if (dataList.LocusList[i].PosList[j].PosList.Count > 1)
                                    {
                                        pen.CustomEndCap = lineCap;
                                        pen.Width = 1;
                                        pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                                        double dis = dataList.LocusList[i].PosList[j].PosList[0].LineDis;
                                        // When the first point's LineDis is 0.1 or less, dividing
                                        // by it would blow up or give no direction, so the whole
                                        // first segment is drawn instead.
                                        if (Math.Abs(dis) <= 0.1)
                                        {
                                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[1].Pos.X - m_FileMinX),
                                                UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[1].Pos.Y - m_FileMinY), pen);
                                        }
                                        else
                                        {
                                            // The step to the second point is scaled by
                                            // LenDis/dis; for example dx = 6, dy = 8, dis = 10 and
                                            // LenDis = 3 give an end point 1.8 and 2.4 from the
                                            // start, 3 units long when dis is the true segment
                                            // length.
                                            double dx = dataList.LocusList[i].PosList[j].PosList[1].Pos.X - dataList.LocusList[i].PosList[j].PosList[0].Pos.X;
                                            double dy = dataList.LocusList[i].PosList[j].PosList[1].Pos.Y - dataList.LocusList[i].PosList[j].PosList[0].Pos.Y;
                                            double x = dataList.LocusList[i].PosList[j].PosList[0].Pos.X + dx * LenDis / dis;
                                            double y = dataList.LocusList[i].PosList[j].PosList[0].Pos.Y + dy * LenDis / dis;
                                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY), UserToScreen_XPos(x - m_FileMinX), UserToScreen_YPos(y - m_FileMinY), pen);
                                        }

                                        // The end cap is cleared after the stub so the arrow head
                                        // does not appear on later lines.
                                        pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                                        pen.Width = 1;
                                    }
                                }
                                // Pole positions are marked with crosses in the pole colour,
                                // shifted by offx.
                                for (int j = 0; j < dataList.LocusList[i].PolePosList.Count; j++)
                                {
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                                    DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PolePosList[j].Pos.X - m_FileMinX + offx), UserToScreen_YPos(dataList.LocusList[i].PolePosList[j].Pos.Y - m_FileMinY), pen);

                                }
                                // Check spikes use their normal colour here; the selected one is
                                // only drawn thicker and does not blink.
                                for (int j = 0; j < dataList.LocusList[i].ChecksPikesPosList.Count; j++)
                                {
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                                    if (this.CtrlCenter.CurCheckPikesID == dataList.LocusList[i].ChecksPikesPosList[j].ID)
                                    {
                                        // The width is saved, set to 3 for the selected spike and
                                        // restored so later marks keep the earlier width.
                                        float penWidth = pen.Width;
                                        pen.Width = 3;
                                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX + offx), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen);
                                        pen.Width = penWidth;
                                    }
                                    else
                                    {
                                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX + offx), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen);
                                    }
                                }
                                


                                // RLine segments are drawn from StartPos to EndPos in the pole
                                // colour, shifted by offx like the outline.
                                for (int j = 0; j < dataList.LocusList[i].RLine.Count; j++)
                                {
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                                    DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].RLine[j].StartPos.X - m_FileMinX + offx), UserToScreen_YPos(dataList.LocusList[i].RLine[j].StartPos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].RLine[j].EndPos.X - m_FileMinX + offx), UserToScreen_YPos(dataList.LocusList[i].RLine[j].EndPos.Y - m_FileMinY), pen);
                                }

                            }
                        }
                    }
                }
            }
        }

    }
}
