/*
 * Draws cutting data for three views and also buffers line segments for a drawing thread.
 * DrawLocus_Preview and DrawLocus_DuiGe go through each locus's sub-paths and draw its segments,
 * point markers, pole crosses, check positions and R lines. Before each view's UserToScreen
 * converter is called, the view's file minimum is subtracted from every user coordinate. The
 * residual cloth-line methods colour each bed's lines by where TaskList.CutIndex_RLine sits among
 * the beds. The _Thread methods draw nothing: they fill or reuse GraphicsShowBuffer_OneLine
 * entries, and GraphicsShowBufferList_Length_Thread counts the entries in use. Colour changes pass
 * between steps through the shared pen and oldColor fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace CutControl
{
    public partial class FormShow
    {
        /// <summary>
        /// Draws every locus of dataList in preview coordinates. Each locus gets a label at its
        /// centre. Each sub-path then gets a start cross, its segments, ICut marker lines and raise
        /// circles, followed by the locus's pole crosses, check positions and R lines. Each
        /// coordinate is first shifted by the preview minimum. For example, a point at X 120 with
        /// m_FileMinX_Preview 20 passes 100 to UserToScreen_XPos_Preview, and Y is handled the same
        /// way with m_FileMinY_Preview.
        /// </summary>
        private void DrawLocus_Preview(Graphics draw, OneCutData dataList)
        {
            for (int i = 0; i < dataList.LocusList.Count; i++)
            {
                // The shared pen is reset to the will-cut colour and width 1 for each locus,
                // because the pole, check and R-line loops of the previous locus leave their own
                // colour on it.
                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                pen.Width = 1;
                // The label is the serial number, with "(×)" appended when the locus is flagged
                // IsNonLocus. A non-locus with serial number 7 reads "7(×)", while an ordinary one
                // reads "7".
                DrawLocusNum(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].centerPos.X - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.LocusList[i].centerPos.Y - m_FileMinY_Preview), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 10, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : ""));
                // Each PosList entry is its own sub-path with its own point list, so no segment
                // joins the last point of one sub-path to the first point of the next.
                for (int j = 0; j < dataList.LocusList[i].PosList.Count; j++)
                {
                    // The start cross marks the first point of the sub-path in the pole colour. An
                    // empty point list gets neither a cross nor segments, because this guard and
                    // the segment loop both depend on the count.
                    if (dataList.LocusList[i].PosList[j].PosList.Count > 0)
                        DrawLineCross(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY_Preview), ColorPen.GetColor(ColorPen.Pen_Pole));
                    // h stops one short of the end so h + 1 is always a valid index. A one-point
                    // sub-path draws no segment, and the ICut and raise markers below are tested
                    // only on points that begin a segment.
                    for (int h = 0; h < dataList.LocusList[i].PosList[j].PosList.Count - 1; h++)
                    {
                        // The colour is reset before each segment because the V-cut, non-locus and
                        // ICut branches all change pen.Color during the previous pass.
                        pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                        // A segment belongs to a V cut when it runs from type S to M or from M to
                        // E. This test comes first, so such segments take the IVU colour even
                        // inside a non-locus. For example, types S, M, E give two IVU segments,
                        // while S followed directly by E matches neither pair and falls through.
                        if (dataList.LocusList[i].PosList[j].PosList[h].Pointtype == PointType.VCutpos_S && dataList.LocusList[i].PosList[j].PosList[h + 1].Pointtype == PointType.VCutpos_M
                            || (dataList.LocusList[i].PosList[j].PosList[h].Pointtype == PointType.VCutpos_M && dataList.LocusList[i].PosList[j].PosList[h + 1].Pointtype == PointType.VCutpos_E))
                        {
                            // oldColor is a shared field, not a local, holding the colour to put
                            // back on the pen after the IVU segment.
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                            this.DrawLine(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_Preview),
                                                       UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_Preview),
                                                       UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.X - m_FileMinX_Preview),
                                                       UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.Y - m_FileMinY_Preview), pen);
                            pen.Color = oldColor;
                        }
                        else if (dataList.LocusList[i].IsNonLocus)
                        {
                            oldColor = pen.Color;
                            // Segments of a locus flagged IsNonLocus that are not part of a V cut
                            // are drawn in the non-locus colour.
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_NonLocus);
                            this.DrawLine(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_Preview),
                                                       UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_Preview),
                                                       UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.X - m_FileMinX_Preview),
                                                       UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.Y - m_FileMinY_Preview), pen);
                            pen.Color = oldColor;
                        }
                        else
                        {
                            // All other segments keep the Locus_WillCut colour set at the top of
                            // the loop.
                            this.DrawLine(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_Preview),
                                                       UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_Preview),
                                                       UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.X - m_FileMinX_Preview),
                                                       UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.Y - m_FileMinY_Preview), pen);
                        }

                        // Point-type markers are drawn after the segment, so they are painted over
                        // it. Locuspos points are excluded before the switch and get no marker.
                        if (dataList.LocusList[i].PosList[j].PosList[h].Pointtype != PointType.Locuspos)
                        {
                            switch (dataList.LocusList[i].PosList[j].PosList[h].Pointtype)
                            {
                                // An ICutpos point carries a second position in IVUCutPos. A line
                                // from the point to that position is drawn in the IVU colour, then
                                // the previous pen colour is restored.
                                case PointType.ICutpos:
                                    oldColor = pen.Color;
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                    this.DrawLine(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_Preview),
                                                               UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_Preview),
                                                               UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].IVUCutPos.Pos.X - m_FileMinX_Preview),
                                                               UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].IVUCutPos.Pos.Y - m_FileMinY_Preview), pen);
                                    pen.Color = oldColor;
                                    break;
                                // DownCutpos, UPCutpos and any other type draw no marker here.
                                case PointType.DownCutpos:
                                    break;
                                case PointType.UPCutpos:
                                    break;
                                case PointType.Locuspos:
                                    break;
                                default:
                                    break;
                            }
                        }
                        // A point whose RaiseCut is Raise gets a circle of size 6 in the pole
                        // colour, centred on the same screen position as the point.
                        if (dataList.LocusList[i].PosList[j].PosList[h].RaiseCut == KnifeRaise.Raise)
                        {
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_Preview), 6);
                        }
                    }
                }
                // Pole positions are drawn after all sub-paths, as crosses, using the Pen overload
                // of DrawLineCross with the pen switched to the pole colour.
                for (int j = 0; j < dataList.LocusList[i].PolePosList.Count; j++)
                {

                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLineCross(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].PolePosList[j].Pos.X - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.LocusList[i].PolePosList[j].Pos.Y - m_FileMinY_Preview), pen);
                }
                // 检针孔
                for (int j = 0; j < dataList.LocusList[i].ChecksPikesPosList.Count; j++)
                {
                    // Check positions are plain points read through X and Y, not through a Pos
                    // member. Each one gets a cross in its own colour.
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                    DrawLineCross(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY_Preview), pen);
                }
                // R角直线
                for (int j = 0; j < dataList.LocusList[i].RLine.Count; j++)
                {

                    // Each R line is one segment from StartPos to EndPos, drawn in the pole colour
                    // after the check positions.
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLine(draw, UserToScreen_XPos_Preview(dataList.LocusList[i].RLine[j].StartPos.X - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.LocusList[i].RLine[j].StartPos.Y - m_FileMinY_Preview), UserToScreen_XPos_Preview(dataList.LocusList[i].RLine[j].EndPos.X - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.LocusList[i].RLine[j].EndPos.Y - m_FileMinY_Preview), pen);
                }
            }
        }
        /// <summary>
        /// Walks each locus the same way as DrawLocus_Preview, but uses the DuiGe converters with
        /// m_FileMinX_DuiGe and m_FileMinY_DuiGe. It differs in two ways: the label and the
        /// sub-path start cross are black, and each check position also gets a circle of size 6.
        /// </summary>
        private void DrawLocus_DuiGe(Graphics draw, OneCutData dataList)
        {
            for (int i = 0; i < dataList.LocusList.Count; i++)
            {
                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                pen.Width = 1;
                // The label colour is Color.Black here, where the preview uses the
                // Pen_SerialNum_NotCurBed colour. The "(×)" suffix rule is the same.
                DrawLocusNum(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].centerPos.X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].centerPos.Y - m_FileMinY_DuiGe), Color.Black, 10, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : ""));
                for (int j = 0; j < dataList.LocusList[i].PosList.Count; j++)
                {
                    // The start cross of each sub-path is also black here rather than the pole
                    // colour.
                    if (dataList.LocusList[i].PosList[j].PosList.Count > 0)
                        DrawLineCross(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY_DuiGe), Color.Black);
                    for (int h = 0; h < dataList.LocusList[i].PosList[j].PosList.Count - 1; h++)
                    {
                        pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                        // This is the same V-cut rule as the preview: S-to-M and M-to-E segments
                        // take the IVU colour before the non-locus test is made.
                        if (dataList.LocusList[i].PosList[j].PosList[h].Pointtype == PointType.VCutpos_S && dataList.LocusList[i].PosList[j].PosList[h + 1].Pointtype == PointType.VCutpos_M
                            || (dataList.LocusList[i].PosList[j].PosList[h].Pointtype == PointType.VCutpos_M && dataList.LocusList[i].PosList[j].PosList[h + 1].Pointtype == PointType.VCutpos_E))
                        {
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                            this.DrawLine(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_DuiGe),
                                                       UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_DuiGe),
                                                       UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.X - m_FileMinX_DuiGe),
                                                       UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.Y - m_FileMinY_DuiGe), pen);
                            pen.Color = oldColor;
                        }
                        else if (dataList.LocusList[i].IsNonLocus)
                        {
                            // The non-locus colour applies only when the V-cut test has failed.
                            oldColor = pen.Color;
                            pen.Color = ColorPen.GetColor(ColorPen.Pen_NonLocus);
                            this.DrawLine(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_DuiGe),
                                                       UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_DuiGe),
                                                       UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.X - m_FileMinX_DuiGe),
                                                       UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.Y - m_FileMinY_DuiGe), pen);
                            pen.Color = oldColor;
                        }
                        else
                        {
                            // Ordinary segments are drawn in the Locus_WillCut colour reset at the
                            // top of the loop.
                            this.DrawLine(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_DuiGe),
                                                       UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_DuiGe),
                                                       UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.X - m_FileMinX_DuiGe),
                                                       UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h + 1].Pos.Y - m_FileMinY_DuiGe), pen);
                        }

                        if (dataList.LocusList[i].PosList[j].PosList[h].Pointtype != PointType.Locuspos)
                        {
                            switch (dataList.LocusList[i].PosList[j].PosList[h].Pointtype)
                            {
                                // The ICut marker runs from the point to its IVUCutPos in the IVU
                                // colour, with the previous colour restored afterwards.
                                case PointType.ICutpos:
                                    oldColor = pen.Color;
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                    this.DrawLine(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_DuiGe),
                                                               UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_DuiGe),
                                                               UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].IVUCutPos.Pos.X - m_FileMinX_DuiGe),
                                                               UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].IVUCutPos.Pos.Y - m_FileMinY_DuiGe), pen);
                                    pen.Color = oldColor;
                                    break;
                                case PointType.DownCutpos:
                                    break;
                                case PointType.UPCutpos:
                                    break;
                                case PointType.Locuspos:
                                    break;
                                default:
                                    break;
                            }
                        }
                        // A point whose RaiseCut is Raise gets a pole-coloured circle of size 6.
                        if (dataList.LocusList[i].PosList[j].PosList[h].RaiseCut == KnifeRaise.Raise)
                        {
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].PosList[j].PosList[h].Pos.Y - m_FileMinY_DuiGe), 6);
                        }
                    }
                }
                //单手工
                for (int j = 0; j < dataList.LocusList[i].PolePosList.Count; j++)
                {

                    // Pole positions are drawn as crosses in the pole colour once all sub-paths
                    // are done.
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLineCross(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].PolePosList[j].Pos.X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].PolePosList[j].Pos.Y - m_FileMinY_DuiGe), pen);
                }
                // 检针孔
                for (int j = 0; j < dataList.LocusList[i].ChecksPikesPosList.Count; j++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                    // Each check position is marked with a cross in its own colour.
                    DrawLineCross(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY_DuiGe), pen);
                    // A circle of size 6 in the pole colour is drawn at the same screen point as
                    // the cross.
                    DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos_DuiGe(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY_DuiGe), 6);
                }
                // R角直线
                for (int j = 0; j < dataList.LocusList[i].RLine.Count; j++)
                {

                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    // Each R line is drawn as a single pole-coloured segment from StartPos to
                    // EndPos.
                    DrawLine(draw, UserToScreen_XPos_DuiGe(dataList.LocusList[i].RLine[j].StartPos.X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].RLine[j].StartPos.Y - m_FileMinY_DuiGe), UserToScreen_XPos_DuiGe(dataList.LocusList[i].RLine[j].EndPos.X - m_FileMinX_DuiGe), UserToScreen_YPos_DuiGe(dataList.LocusList[i].RLine[j].EndPos.Y - m_FileMinY_DuiGe), pen);
                }
            }
        }

        /// <summary>
        /// 绘制废弃的裁片轮廓
        /// </summary>
        private void DrawResidualClothLine(Graphics draw, OneCutData dataList)
        {
            // curCutLineIndex starts at Global.BedList.Count, so if no bed holds the current cut
            // index, every bed is drawn in the residual colour and the final loop draws nothing.
            int curCutLineIndex = Global.BedList.Count;// 当前压头切割位置
            // Each bed's ResidualClothLineList holds indices into dataList.ResidualClothLineList,
            // not lines. A residual line is therefore looked up as
            // dataList.ResidualClothLineList[bed list entry].
            for (int i = 0; i < Global.BedList.Count; i++)
            {
                // Contains and IndexOf find the first occurrence of TaskList.CutIndex_RLine, so if
                // the value appears more than once in a bed, the split happens at its first
                // position.
                if (Global.BedList[i].ResidualClothLineList.Contains(TaskList.CutIndex_RLine))
                {
                    int curCutIndex = Global.BedList[i].ResidualClothLineList.IndexOf(TaskList.CutIndex_RLine);// 当前切割序列
                    // Lines earlier in this bed than the current one are drawn in the Locus_Cutted
                    // colour.
                    for (int j = 0; j < curCutIndex; j++)
                    {
                        DrawLine(draw, UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SY - m_FileMinY),
                            UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EY - m_FileMinY),
                            ColorPen.GetColor(ColorPen.Locus_Cutted));
                    }

                    // This loop covers the current line and every later line of the same bed.
                    for (int j = curCutIndex; j < Global.BedList[i].ResidualClothLineList.Count; j++)
                    {
                        DrawLine(draw, UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SY - m_FileMinY),
                             UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EY - m_FileMinY),
                             ColorPen.GetColor(ColorPen.Locus_Cutted));
                    }
                    // The bed index is stored so the final loop starts at the next bed. For
                    // example, with three beds where bed 1 matches, bed 0 is drawn in the residual
                    // colour, bed 1 is split at curCutIndex, and the final loop draws bed 2.
                    curCutLineIndex = i;
                    // The break also skips the full-bed residual loop below for the matching bed.
                    break;
                }
                // This is reached only for a bed that does not hold the current cut line, and all
                // of that bed's lines are drawn in the residual colour.
                for (int j = 0; j < Global.BedList[i].ResidualClothLineList.Count; j++)
                {
                    DrawLine(draw, UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SY - m_FileMinY),
                        UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EY - m_FileMinY),
                        ColorPen.GetColor(ColorPen.Pen_ResidualClothLine));
                }
            }

            // The beds after the matching one are drawn in full in the residual colour.
            for (int b = curCutLineIndex + 1; b < Global.BedList.Count; b++)
            {
                // k is the position of the line in dataList.ResidualClothLineList, read once and
                // reused for all four coordinates.
                for (int i = 0; i < Global.BedList[b].ResidualClothLineList.Count; i++)
                {
                    int k = Global.BedList[b].ResidualClothLineList[i];
                    DrawLine(draw, UserToScreen_XPos(dataList.ResidualClothLineList[k].SX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[k].SY - m_FileMinY),
                         UserToScreen_XPos(dataList.ResidualClothLineList[k].EX - m_FileMinX), UserToScreen_YPos(dataList.ResidualClothLineList[k].EY - m_FileMinY),
                         ColorPen.GetColor(ColorPen.Pen_ResidualClothLine));
                }
            }
        }
        /// <summary>
        /// 绘制废弃的裁片轮廓-线程
        /// </summary>
        private void DrawResidualClothLine_Thread(OneCutData dataList)
        {
            // Follows the same bed scan as DrawResidualClothLine, but appends each line to
            // GraphicsShowBufferList through DrawLine_Thread instead of drawing it. Each residual
            // line advances GraphicsShowBufferList_Length_Thread by one. The converted coordinates
            // are cast to float, which selects the Color overload, and that overload takes its
            // width from the shared pen field.
            int curCutLineIndex = Global.BedList.Count;// 当前压头切割位置
            for (int i = 0; i < Global.BedList.Count; i++)
            {
                // As in the direct version, the first bed whose list contains the current cut line
                // is the one that gets split.
                if (Global.BedList[i].ResidualClothLineList.Contains(TaskList.CutIndex_RLine))
                {
                    // This is the position of the current cut line inside this bed's list, found
                    // by its first occurrence.
                    int curCutIndex = Global.BedList[i].ResidualClothLineList.IndexOf(TaskList.CutIndex_RLine);// 当前切割序列
                    for (int j = 0; j < curCutIndex; j++)
                    {
                        // Lines before the current one are buffered in the Locus_Cutted colour.
                        DrawLine_Thread(GraphicsShowBufferList, (float)UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SY - m_FileMinY),
                            (float)UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EY - m_FileMinY),
                            ColorPen.GetColor(ColorPen.Locus_Cutted));
                    }

                    // This loop buffers the current line and every later line of the matching bed.
                    for (int j = curCutIndex; j < Global.BedList[i].ResidualClothLineList.Count; j++)
                    {
                        DrawLine_Thread(GraphicsShowBufferList, (float)UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SY - m_FileMinY),
                             (float)UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EY - m_FileMinY),
                             ColorPen.GetColor(ColorPen.Locus_Cutted));
                    }
                    // The pass below starts at the bed after the matching one.
                    curCutLineIndex = i;
                    // After the break, the matching bed is not buffered again in the residual
                    // colour below.
                    break;
                }
                // Beds scanned before a match have every line buffered in the residual colour.
                for (int j = 0; j < Global.BedList[i].ResidualClothLineList.Count; j++)
                {
                    DrawLine_Thread(GraphicsShowBufferList, (float)UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].SY - m_FileMinY),
                        (float)UserToScreen_XPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[Global.BedList[i].ResidualClothLineList[j]].EY - m_FileMinY),
                        ColorPen.GetColor(ColorPen.Pen_ResidualClothLine));
                }
            }

            // The lines of the beds after the matching one are buffered in the residual colour.
            for (int b = curCutLineIndex + 1; b < Global.BedList.Count; b++)
            {
                for (int i = 0; i < Global.BedList[b].ResidualClothLineList.Count; i++)
                {
                    // k indexes dataList.ResidualClothLineList and is read once per line.
                    int k = Global.BedList[b].ResidualClothLineList[i];
                    DrawLine_Thread(GraphicsShowBufferList, (float)UserToScreen_XPos(dataList.ResidualClothLineList[k].SX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[k].SY - m_FileMinY),
                         (float)UserToScreen_XPos(dataList.ResidualClothLineList[k].EX - m_FileMinX), (float)UserToScreen_YPos(dataList.ResidualClothLineList[k].EY - m_FileMinY),
                         ColorPen.GetColor(ColorPen.Pen_ResidualClothLine));
                }
            }
        }

        //绘制废弃的裁片轮廓
        private void DrawResidualClothLine_Preview(Graphics draw, OneCutData dataList)
        {
            // The preview draws every residual line in stored order in the residual colour,
            // without consulting the beds or the current cut line.
            for (int i = 0; i < dataList.ResidualClothLineList.Count; i++)
            {
                DrawLine(draw, UserToScreen_XPos_Preview(dataList.ResidualClothLineList[i].SX - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.ResidualClothLineList[i].SY - m_FileMinY_Preview),
                     UserToScreen_XPos_Preview(dataList.ResidualClothLineList[i].EX - m_FileMinX_Preview), UserToScreen_YPos_Preview(dataList.ResidualClothLineList[i].EY - m_FileMinY_Preview),
                     ColorPen.GetColor(ColorPen.Pen_ResidualClothLine));
            }
        }
        /// <summary>
        /// Draws one segment with the given pen. Any exception from Graphics.DrawLine is discarded,
        /// so a segment that fails is simply missing from the picture and drawing continues.
        /// </summary>
        private void DrawLine(Graphics draw, int StartPosX, int StartPosY, int EndPosX, int EndPosY, Pen pen)
        {
            try
            {
                draw.DrawLine(pen, StartPosX, StartPosY, EndPosX, EndPosY);
            }
            catch (Exception)
            {
            }
        }

        //画线-线程
        private void DrawLine_Thread(List<GraphicsShowBuffer_OneLine> List, int StartPosX, int StartPosY, int EndPosX, int EndPosY, Pen pen)
        {
            // Any exception is discarded. If it happens before the counter is advanced, the line
            // is not counted.
            try
            {
                // GraphicsShowBufferList_Length_Thread counts the entries of List in use, and
                // entries beyond it are kept so they can be refilled rather than allocated again.
                // For example, with 5 entries and the counter at 3, entry 3 is refilled and the
                // counter becomes 4. With the counter at 5, a new entry is appended and both
                // become 6.
                if (List.Count > GraphicsShowBufferList_Length_Thread)   //重用已经存在的对象
                {
                    // The existing entry is refilled in place: colour, width and type are
                    // overwritten, and the point count restarts at 0.
                    GraphicsShowBuffer_OneLine newElement = List[GraphicsShowBufferList_Length_Thread];
                    newElement.color = pen.Color;
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    // Poss_Length, not poss.Count, is the number of valid points. Points beyond it
                    // keep values from an earlier use and are not cleared.
                    newElement.Poss_Length = 0;

                    // The start point overwrites poss[0] when the entry already has one; otherwise
                    // a new Point is added, so a reused entry grows its list only when needed.
                    if (newElement.poss.Count > newElement.Poss_Length)
                    {
                        newElement.poss[newElement.Poss_Length].X = StartPosX;
                        newElement.poss[newElement.Poss_Length].Y = StartPosY;
                    }
                    else
                    {
                        newElement.poss.Add(new Point(StartPosX, StartPosY));
                    }
                    newElement.Poss_Length++;
                    // The end point is written the same way into the next slot, which leaves
                    // Poss_Length at 2 for a line.
                    if (newElement.poss.Count > newElement.Poss_Length)
                    {
                        newElement.poss[newElement.Poss_Length].X = EndPosX;
                        newElement.poss[newElement.Poss_Length].Y = EndPosY;
                    }
                    else
                    {
                        newElement.poss.Add(new Point(EndPosX, EndPosY));
                    }
                    newElement.Poss_Length++;
                    // The counter advances once per buffered line, whichever branch ran.
                    GraphicsShowBufferList_Length_Thread++;
                }
                else  //创建一个新的对象
                {
                    // A fresh entry is built with exactly two points and appended. When the
                    // counter equalled List.Count, both advance by one.
                    GraphicsShowBuffer_OneLine newElement = new GraphicsShowBuffer_OneLine();
                    newElement.color = pen.Color;
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    newElement.Poss_Length = 0;
                    // The int coordinates are cast to float for the Point constructor.
                    newElement.poss.Add(new Point((float)StartPosX, (float)StartPosY));
                    newElement.Poss_Length++;
                    newElement.poss.Add(new Point((float)EndPosX, (float)EndPosY));
                    newElement.Poss_Length++;
                    List.Add(newElement);
                    GraphicsShowBufferList_Length_Thread++;
                }
            }
            catch (Exception)
            {
            }
        }

        //画线-线程 重载 浮点数
        private void DrawLine_Thread(List<GraphicsShowBuffer_OneLine> List, float StartPosX, float StartPosY, float EndPosX, float EndPosY, Pen pen)
        {
            // This is the float counterpart of the int overload above, for callers that already
            // hold float screen coordinates. The reuse-or-append steps and the counter handling
            // are the same.
            try
            {
                if (List.Count > GraphicsShowBufferList_Length_Thread)   //重用已经存在的对象
                {
                    // The entry at the counter's position is reused and its old colour, width and
                    // type are overwritten.
                    GraphicsShowBuffer_OneLine newElement = List[GraphicsShowBufferList_Length_Thread];
                    newElement.color = pen.Color;
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    newElement.Poss_Length = 0;
                    // The start point overwrites an existing Point where poss has one, or is added
                    // otherwise.
                    if (newElement.poss.Count > newElement.Poss_Length)
                    {
                        newElement.poss[newElement.Poss_Length].X = StartPosX;
                        newElement.poss[newElement.Poss_Length].Y = StartPosY;
                    }
                    else
                    {
                        newElement.poss.Add(new Point(StartPosX, StartPosY));
                    }
                    newElement.Poss_Length++;
                    if (newElement.poss.Count > newElement.Poss_Length)
                    {
                        newElement.poss[newElement.Poss_Length].X = EndPosX;
                        newElement.poss[newElement.Poss_Length].Y = EndPosY;
                    }
                    else
                    {
                        newElement.poss.Add(new Point(EndPosX, EndPosY));
                    }
                    newElement.Poss_Length++;
                    // One buffered line advances the counter by one.
                    GraphicsShowBufferList_Length_Thread++;
                }
                else  //创建一个新的对象
                {
                    // A new two-point entry is appended when no spare entry is left.
                    GraphicsShowBuffer_OneLine newElement = new GraphicsShowBuffer_OneLine();
                    newElement.color = pen.Color;
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    newElement.Poss_Length = 0;
                    newElement.poss.Add(new Point(StartPosX, StartPosY));
                    newElement.Poss_Length++;
                    newElement.poss.Add(new Point(EndPosX, EndPosY));
                    newElement.Poss_Length++;
                    List.Add(newElement);
                    GraphicsShowBufferList_Length_Thread++;
                }
            }
            catch (Exception)
            {
            }
        }
        //画线-线程 重载 浮点数
        private void DrawLine_Thread(List<GraphicsShowBuffer_OneLine> List, float StartPosX, float StartPosY, float EndPosX, float EndPosY, Color color)
        {
            // Takes the colour from the argument but the width from the shared pen field, so the
            // stored width is whatever the latest drawing step left on pen. The residual-line
            // thread method reaches this overload through its float casts.
            try
            {
                if (List.Count > GraphicsShowBufferList_Length_Thread)   //重用已经存在的对象
                {
                    GraphicsShowBuffer_OneLine newElement = List[GraphicsShowBufferList_Length_Thread];
                    newElement.color = color;
                    // Width comes from the shared pen rather than from the colour argument.
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    newElement.Poss_Length = 0;
                    // The start and end points are written into the reused entry, adding Point
                    // objects only when poss is too short.
                    if (newElement.poss.Count > newElement.Poss_Length)
                    {
                        newElement.poss[newElement.Poss_Length].X = StartPosX;
                        newElement.poss[newElement.Poss_Length].Y = StartPosY;
                    }
                    else
                    {
                        newElement.poss.Add(new Point(StartPosX, StartPosY));
                    }
                    newElement.Poss_Length++;
                    if (newElement.poss.Count > newElement.Poss_Length)
                    {
                        newElement.poss[newElement.Poss_Length].X = EndPosX;
                        newElement.poss[newElement.Poss_Length].Y = EndPosY;
                    }
                    else
                    {
                        newElement.poss.Add(new Point(EndPosX, EndPosY));
                    }
                    newElement.Poss_Length++;
                    GraphicsShowBufferList_Length_Thread++;
                }
                else  //创建一个新的对象
                {
                    // A new entry gets the argument colour, the current pen width and two points
                    // before being appended.
                    GraphicsShowBuffer_OneLine newElement = new GraphicsShowBuffer_OneLine();
                    newElement.color = color;
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    newElement.Poss_Length = 0;
                    newElement.poss.Add(new Point(StartPosX, StartPosY));
                    newElement.Poss_Length++;
                    newElement.poss.Add(new Point(EndPosX, EndPosY));
                    newElement.Poss_Length++;
                    List.Add(newElement);
                    GraphicsShowBufferList_Length_Thread++;
                }
            }
            catch (Exception)
            {
            }
        }

        //画线组
        private void DrawLines(Graphics draw, PointF[] points)
        {
            // Draws the points as one connected polyline with the shared pen. Any exception is
            // discarded, so that call draws nothing.
            try
            {
                draw.DrawLines(pen, points);
            }
            catch (Exception)
            {
            }
        }

        //画线组-线程
        private void DrawLines_Thread(List<GraphicsShowBuffer_OneLine> List, PointF[] points)
        {
            // Buffers the whole points array as one entry of type Line, with Poss_Length equal to
            // points.Length. A polyline therefore uses one slot of
            // GraphicsShowBufferList_Length_Thread however many points it has.
            try
            {
                if (List.Count > GraphicsShowBufferList_Length_Thread)   //重用已经存在的对象
                {
                    // The entry at the counter's position is refilled with the shared pen's colour
                    // and width.
                    GraphicsShowBuffer_OneLine newElement = List[GraphicsShowBufferList_Length_Thread];
                    newElement.color = pen.Color;
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    newElement.Poss_Length = 0;
                    // Each point is copied into poss, overwriting an old Point where one exists.
                    // An empty array leaves an entry with Poss_Length 0 that is still counted.
                    for (int i = 0; i < points.Length; i++)
                    {
                        if (newElement.poss.Count > newElement.Poss_Length)
                        {
                            newElement.poss[newElement.Poss_Length].X = points[i].X;
                            newElement.poss[newElement.Poss_Length].Y = points[i].Y;
                        }
                        else
                        {
                            newElement.poss.Add(new Point(points[i].X, points[i].Y));
                        }
                        newElement.Poss_Length++;
                    }

                    // The counter advances once for the whole polyline.
                    GraphicsShowBufferList_Length_Thread++;
                }
                else  //创建一个新的对
                {
                    // A new entry receives every point, so its poss.Count and Poss_Length both end
                    // equal to points.Length.
                    GraphicsShowBuffer_OneLine newElement = new GraphicsShowBuffer_OneLine();
                    newElement.color = pen.Color;
                    newElement.PenWidth = pen.Width;
                    newElement.Type = GraphicsShowBuffer_OneLineType.Line;
                    newElement.Poss_Length = 0;
                    for (int i = 0; i < points.Length; i++)
                    {
                        newElement.poss.Add(new Point(points[i].X, points[i].Y));
                        newElement.Poss_Length++;
                    }

                    List.Add(newElement);
                    GraphicsShowBufferList_Length_Thread++;
                }
            }
            catch (Exception)
            {
            }
        }
        #region 画线组
        /// <summary>
        /// This overload takes double coordinates and narrows them to float before
        /// Graphics.DrawLine, so values carrying more precision than float are rounded. Exceptions
        /// are discarded as in the int overload.
        /// </summary>
        private void DrawLine(Graphics draw, double StartPosX, double StartPosY
            , double EndPosX, double EndPosY, Pen pen)
        {
            try
            {
                draw.DrawLine(pen, (float)StartPosX
                 , (float)StartPosY, (float)EndPosX
                 , (float)EndPosY);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
