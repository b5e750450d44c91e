/*
 * Draws the cutting loci of one OneCutData onto a Graphics surface, with labels, start markers,
 * segment lines, lead-in lines, pole, needle-check and simulated-knife marks, and R lines.
 * DrawLocus1 draws every locus in LocusList; DrawLocus2 runs the same steps for the single locus
 * at a given index and writes a longer per-point label. Each point is shifted by the file minimum
 * (m_FileMinX, m_FileMinY) and then passed through UserToScreen_XPos/YPos. Both methods change
 * color and width on the shared pen field and on oldColor as they go, so the order of the steps
 * decides what each call draws with. They also advance the blink counters btn_CheckPikes_Change
 * and btn_MoNi_Change on every call.
 */
using System.Drawing;

namespace CutControl
{
    /// <summary>
    /// 图形显示辅助类
    /// </summary>
    public partial class FormShow
    {
        /// <summary>
        /// 画图形1
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="dataList"></param>
        private void DrawLocus1(Graphics draw, OneCutData dataList)
        {
            // Declared outside the loop and passed by ref to isCutted, so if isCutted leaves it
            // unchanged for a locus, that locus reads the value left by the previous one.
            bool isCurBed = false;//刀片是否为当前床次的 

            // For each locus the steps run in a fixed order: pen color and width, centre label,
            // parts with their segments and point marks, pole crosses, needle-check crosses,
            // simulated-knife lines, then R lines.
            for (int i = 0; i < dataList.LocusList.Count; i++)
            {
                // isCutted returns whether locus i counts as cut, and through the ref flag tells
                // whether it belongs to the current bed; that flag only picks the label color
                // further down.
                bool isCut = isCutted(i, ref isCurBed);
                //添加在线显示切割路径色彩呈现逻辑
                switch (SimpleParaList.CutProcess)
                {
                    // In CutSome and CutAll the cut state comes first, then the running index: a
                    // cut locus gets Locus_Cutted even if it is also CutIndex_Locus. Any other
                    // CutProcess value matches no case and leaves pen.Color as the previous step
                    // set it.
                    case CutProcess.CutSome:
                    case CutProcess.CutAll:
                        if (isCut)
                        {
                            //已经切的片和单刀状态下恢复色彩的逻辑一致.
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        }
                        else if (i == TaskList.CutIndex_Locus)
                        {
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        }
                        else
                        {
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                        }
                        break;
                    // In CutOne only the locus at CutIndex_Locus gets Locus_Cutting; every other
                    // locus, cut or not, gets Locus_Cutted.
                    case CutProcess.CutOne:
                        if (i == TaskList.CutIndex_Locus)
                        {
                            //将要切的片
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        }
                        else
                        {
                            //切掉的片和将要切的片使用同一个颜色
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        }
                        break;
                }
                // The width is set for every locus, never left over from the one before, so only
                // the locus at CutIndex_Locus is drawn 2 wide.
                if (i == TaskList.CutIndex_Locus)
                {
                    pen.Width = 2;//加粗
                }
                else
                {
                    pen.Width = 1;
                }

                // The label is written at centerPos: the serial number, then "(×)" when
                // IsNonLocus, then the localized simulated-knife text in brackets when
                // IsMoNiLocus, then the bed number in brackets when ShowBedNum is on. For example,
                // serial 7, IsNonLocus, bed 3 with ShowBedNum gives "7(×)(3)". isCurBed only
                // switches between the CurBed and NotCurBed colors.
                if (isCurBed)
                {
                    if (CutCtrl.ShowBedNum)
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    }
                    else
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                    }
                }
                else
                {
                    // This is the same text as the current-bed branch, written in
                    // Pen_SerialNum_NotCurBed.
                    if (CutCtrl.ShowBedNum)
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    }
                    else
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                    }
                }

                // Each entry of PosList is one part of the locus, and each part holds its own
                // ordered point list.
                for (int j = 0; j < dataList.LocusList[i].PosList.Count; j++)
                {
                    // The guard keeps an empty part from reading index 0. A part with points gets
                    // a start cross at its first point in Pen_StartPos, passed as a color and not
                    // through the shared pen.
                    if (dataList.LocusList[i].PosList[j].PosList.Count > 0)
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_StartPos));

                    // The loop runs over segments k to k+1, so a part with 4 points gives k =
                    // 0..2. The last point of a part gets no circle, label or type mark, and a
                    // part with one point draws only its start cross.
                    for (int k = 0; k < dataList.LocusList[i].PosList[j].PosList.Count - 1; k++)
                    {
                        //如果刀片是未切的片来改变颜色呈现
                        if (TaskList.CutIndex_Locus == i)
                        {
                            // Only the running locus compares progress. Parts before CutIndex_Part
                            // count as cut and parts after it as not cut. In the running part,
                            // points before CutIndex_Point count as cut and the rest as cutting.
                            // For example, with CutIndex_Part 2 and CutIndex_Point 3, part 2 gives
                            // Cutted for k = 0..2 and Cutting from k = 3.
                            if (TaskList.CutIndex_Part > j)
                            {
                                //切过
                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                            }
                            else if (TaskList.CutIndex_Part < j)
                            {
                                //没切
                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                            }
                            else
                            {
                                //Part相等
                                //判断切割Pos
                                if (TaskList.CutIndex_Point > k)
                                {
                                    //切过
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                }
                                else
                                {
                                    //正在切
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                }
                            }
                        }

                        // Only the pairs VCutpos_S→VCutpos_M and VCutpos_M→VCutpos_E match here.
                        // An S point followed directly by E falls through to the branches below.
                        if ((dataList.LocusList[i].PosList[j].PosList[k].Pointtype == PointType.VCutpos_S && dataList.LocusList[i].PosList[j].PosList[k + 1].Pointtype == PointType.VCutpos_M) ||
                            (dataList.LocusList[i].PosList[j].PosList[k].Pointtype == PointType.VCutpos_M && dataList.LocusList[i].PosList[j].PosList[k + 1].Pointtype == PointType.VCutpos_E))
                        {
                            // The color before yellow is kept in the oldColor field and put back
                            // after the line, so the next step starts from the progress color.
                            oldColor = pen.Color;
                            pen.Color = Color.Yellow;
                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.Y - m_FileMinY), pen);
                            pen.Color = oldColor;
                            // A circle of size 6 in Locus_WillCut marks the segment's start point,
                            // and a label gives that point's RelCorner to two decimals, e.g. 45.5
                            // becomes "45.50".
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Locus_WillCut), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), 3 * 2);
                            DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].PosList[j].PosList[k].RelCorner.ToString("F2"));

                        }
                        else if (dataList.LocusList[i].IsNonLocus)
                        {
                            // A non-locus takes the same yellow-with-restore drawing as a V-cut
                            // segment.
                            oldColor = pen.Color;
                            pen.Color = Color.Yellow;
                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.Y - m_FileMinY), pen);
                            pen.Color = oldColor;
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Locus_WillCut), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), 3 * 2);
                            DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].PosList[j].PosList[k].RelCorner.ToString("F2"));
                        }
                        else
                        {
                            // Unlike the two branches above, this one does not put the old color
                            // back, so the pen stays yellow until the next assignment.
                            pen.Color = Color.Yellow;
                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.Y - m_FileMinY), pen);
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Locus_WillCut), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), 3 * 2);
                            DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].PosList[j].PosList[k].RelCorner.ToString("F2"));
                        }

                        // Among the point types, only ICutpos draws extra here. DownCutpos,
                        // UPCutpos and the V-cut types draw nothing more in this switch.
                        if (dataList.LocusList[i].PosList[j].PosList[k].Pointtype != PointType.Locuspos)
                        {
                            switch (dataList.LocusList[i].PosList[j].PosList[k].Pointtype)
                            {
                                case PointType.ICutpos:
                                    oldColor = pen.Color;
                                    pen.Color = ColorPen.GetColor(ColorPen.Pen_IVU);
                                    // The lead-in line runs from the point to its IVUCutPos in
                                    // Pen_IVU, then the previous pen color is put back.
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
                        }
                        //松台功能
                        if (dataList.LocusList[i].PosList[j].PosList[k].RaiseCut == KnifeRaise.Raise)
                        {
                            // A point marked Raise gets a second circle of size 6 in Pen_Pole,
                            // drawn after the Locus_WillCut circle at the same spot, so it lies on
                            // top of it.
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), 3 * 2);
                        }
                    }
                }

                // Pole positions are drawn as crosses through the shared pen, so they use its
                // current width: 2 on the running locus, 1 elsewhere.
                for (int j = 0; j < dataList.LocusList[i].PolePosList.Count; j++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PolePosList[j].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PolePosList[j].Pos.Y - m_FileMinY), pen);
                }
                //绘制检针提示信息
                for (int j = 0; j < dataList.LocusList[i].ChecksPikesPosList.Count; j++)
                {
                    // The cross whose ID equals CurCheckPikesID blinks. Every time it is drawn,
                    // btn_CheckPikes_Change goes up by one, and each block of five counts switches
                    // it between red and white. Every other check position is drawn as a normal
                    // cross in Pen_ChecksPikesPos.
                    if (this.CtrlCenter.CurCheckPikesID == dataList.LocusList[i].ChecksPikesPosList[j].ID)
                    {
                        this.btn_CheckPikes_Change++;
                        // Integer division groups the counter into blocks of five: counts 0–4 give
                        // 0 (red), 5–9 give 1 (white), and 10–14 give 2 (red again).
                        int reminderNum = this.btn_CheckPikes_Change / 5;
                        // If the counter has wrapped past int.MaxValue it is negative, and % 2 can
                        // give -1. Neither branch matches then, and the pen keeps its earlier
                        // color.
                        if (reminderNum % 2 == 0)
                        {
                            pen.Color = Color.Red;
                        }
                        else if (reminderNum % 2 == 1)
                        {
                            pen.Color = Color.White;
                        }
                        // The width is saved and put back so the wider cross of size 15 does not
                        // change how later marks of this locus are drawn.
                        float curPenWidth = pen.Width;
                        pen.Width = 3;
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen, 15);
                        pen.Width = curPenWidth;
                    }
                    else
                    {
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen);
                    }
                }
                //绘制模拟刀提示信息
                if (this.CtrlCenter.MoNiKnifeID != -1)
                {
                    // This scan goes over the whole LocusList, not only locus i, and runs once for
                    // each outer locus. So each call draws the simulated-knife line once for every
                    // locus, and btn_MoNi_Change rises by the number of simulated loci times the
                    // number of loci.
                    for (int k = 0; k < dataList.LocusList.Count; k++)
                    {
                        if (dataList.LocusList[k].IsMoNiLocus)
                        {
                            // The blink color is set once per simulated locus, using the same
                            // five-count red/white rule as the needle-check cross.
                            this.btn_MoNi_Change++;
                            int reminderNum = this.btn_MoNi_Change / 5;
                            if (reminderNum % 2 == 0)
                            {
                                pen.Color = Color.Red;
                            }
                            else if (reminderNum % 2 == 1)
                            {
                                pen.Color = Color.White;
                            }
                            // knifeNum counts the ICutpos points of this locus across all of its
                            // parts, starting again at 0 for each locus, so MoNiKnifeID is a
                            // 1-based count within one locus.
                            int knifeNum = 0;
                            for (int j = 0; j < dataList.LocusList[k].PosList.Count; j++)
                            {
                                for (int p = 0; p < dataList.LocusList[k].PosList[j].PosList.Count; p++)
                                {
                                    if (dataList.LocusList[k].PosList[j].PosList[p].Pointtype == PointType.ICutpos)//开刀点
                                    {
                                        knifeNum++;
                                        // For example, with MoNiKnifeID 2, the second ICutpos met
                                        // gets the line, even if it is in a later part. An ID of
                                        // 0, or one larger than the number of ICutpos points,
                                        // matches nothing.
                                        if (knifeNum == this.CtrlCenter.MoNiKnifeID)
                                        {
                                            // The lead-in of the chosen knife is redrawn 3 wide in
                                            // the blink color, and the width is put back
                                            // afterwards.
                                            float curPenWidth = pen.Width;
                                            pen.Width = 3;
                                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[k].PosList[j].PosList[p].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[k].PosList[j].PosList[p].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[k].PosList[j].PosList[p].IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[k].PosList[j].PosList[p].IVUCutPos.Pos.Y - m_FileMinY), pen);
                                            pen.Width = curPenWidth;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // R lines are drawn last for the locus, from StartPos to EndPos in Pen_Pole, at
                // the locus width.
                for (int j = 0; j < dataList.LocusList[i].RLine.Count; j++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].RLine[j].StartPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].RLine[j].StartPos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].RLine[j].EndPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].RLine[j].EndPos.Y - m_FileMinY), pen);
                }
            }
        }

        /// <summary>
        /// 画图形2
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="dataList"></param>
        /// <param name="index"></param>
        private void DrawLocus2(Graphics draw, OneCutData dataList, int index)
        {
            // DrawLocus2 draws only the locus at index, with one isCutted call, so this flag only
            // holds what that call sets.
            bool isCurBed = false;
            // The loop starts at index and breaks as soon as i passes it, so it runs at most once.
            // An index at or beyond Count draws nothing.
            for (int i = index; i < dataList.LocusList.Count; i++)
            {

                if (i > index)
                {
                    break;
                }
                // From here on the coloring, width, centre label and marks follow the same rules
                // as in DrawLocus1, for this one locus only.
                bool isCut = isCutted(i, ref isCurBed);
                //添加在线显示切割路径色彩呈现逻辑
                switch (SimpleParaList.CutProcess)
                {
                    // As in DrawLocus1, a locus that counts as cut gets Locus_Cutted before the
                    // running-index test. An unlisted CutProcess keeps the color from before the
                    // call.
                    case CutProcess.CutSome:
                    case CutProcess.CutAll:
                        if (isCut)
                        {
                            //已经切的片和单刀状态下恢复色彩的逻辑一致.
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        }
                        else if (i == TaskList.CutIndex_Locus)
                        {
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        }
                        else
                        {
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                        }
                        break;
                    case CutProcess.CutOne:
                        if (i == TaskList.CutIndex_Locus)
                        {
                            //将要切的片
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                        }
                        else
                        {
                            //切掉的片和将要切的片使用同一个颜色
                            pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                        }
                        break;
                }
                if (i == TaskList.CutIndex_Locus)
                {
                    pen.Width = 2;//加粗
                }
                else
                {
                    pen.Width = 1;
                }

                if (isCurBed)
                {
                    if (CutCtrl.ShowBedNum)
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    }
                    else
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                    }
                }
                else
                {
                    if (CutCtrl.ShowBedNum)
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : "") + "(" + dataList.LocusList[i].BedNum.ToString() + ")");
                    }
                    else
                    {
                        DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].centerPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].centerPos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_SerialNum_NotCurBed), 15, dataList.LocusList[i].SerialNum.ToString() + (dataList.LocusList[i].IsNonLocus ? "(×)" : "") + (dataList.LocusList[i].IsMoNiLocus ? "(" + Language.Other_KnifeMoNi + ")" : ""));
                    }
                }

                // The parts are walked as in DrawLocus1: a start cross for each part with points,
                // then one pass per segment.
                for (int j = 0; j < dataList.LocusList[i].PosList.Count; j++)
                {
                    if (dataList.LocusList[i].PosList[j].PosList.Count > 0)
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[0].Pos.Y - m_FileMinY), ColorPen.GetColor(ColorPen.Pen_StartPos));

                    // Only segments get labels, so a part's last point stays without text here as
                    // well.
                    for (int k = 0; k < dataList.LocusList[i].PosList[j].PosList.Count - 1; k++)
                    {
                        //如果刀片是未切的片来改变颜色呈现
                        if (TaskList.CutIndex_Locus == i)
                        {
                            // The same part and point progress colors as in DrawLocus1, used when
                            // index equals CutIndex_Locus.
                            if (TaskList.CutIndex_Part > j)
                            {
                                //切过
                                pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                            }
                            else if (TaskList.CutIndex_Part < j)
                            {
                                //没切
                                pen.Color = ColorPen.GetColor(ColorPen.Locus_WillCut);
                            }
                            else
                            {
                                //Part相等
                                //判断切割Pos
                                if (TaskList.CutIndex_Point > k)
                                {
                                    //切过
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutted);
                                }
                                else
                                {
                                    //正在切
                                    pen.Color = ColorPen.GetColor(ColorPen.Locus_Cutting);
                                }
                            }
                        }

                        // The V-cut pair rule is the same: only S→M and M→E count.
                        if ((dataList.LocusList[i].PosList[j].PosList[k].Pointtype == PointType.VCutpos_S && dataList.LocusList[i].PosList[j].PosList[k + 1].Pointtype == PointType.VCutpos_M) ||
                            (dataList.LocusList[i].PosList[j].PosList[k].Pointtype == PointType.VCutpos_M && dataList.LocusList[i].PosList[j].PosList[k + 1].Pointtype == PointType.VCutpos_E))
                        {
                            oldColor = pen.Color;
                            pen.Color = Color.Yellow;
                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.Y - m_FileMinY), pen);
                            pen.Color = oldColor;
                            // This view adds no circle. It writes a smaller label of size 10 in
                            // Pen_StartPos, placed one user unit right and down of the point,
                            // because the 1 is added before the screen conversion. The label joins
                            // angle, line distance and before/after distance: RelCorner 45.5,
                            // LineDis 12.3 and Dis_BefAft 0 give "A:45.50L:12.30D:0.00".
                            DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX + 1), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY + 1), ColorPen.GetColor(ColorPen.Pen_StartPos), 10, "A:" + dataList.LocusList[i].PosList[j].PosList[k].RelCorner.ToString("F2") + "L:" + dataList.LocusList[i].PosList[j].PosList[k].LineDis.ToString("F2") + "D:" + dataList.LocusList[i].PosList[j].PosList[k].Dis_BefAft.ToString("F2"));

                        }
                        else if (dataList.LocusList[i].IsNonLocus)
                        {
                            oldColor = pen.Color;
                            pen.Color = Color.Yellow;
                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.Y - m_FileMinY), pen);
                            pen.Color = oldColor;
                            DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX + 1), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY + 1), ColorPen.GetColor(ColorPen.Pen_StartPos), 10, "A:" + dataList.LocusList[i].PosList[j].PosList[k].RelCorner.ToString("F2") + "L:" + dataList.LocusList[i].PosList[j].PosList[k].LineDis.ToString("F2") + "D:" + dataList.LocusList[i].PosList[j].PosList[k].Dis_BefAft.ToString("F2"));
                        }
                        else
                        {
                            // As in DrawLocus1, this branch leaves the pen yellow, because nothing
                            // puts the progress color back.
                            pen.Color = Color.Yellow;
                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k + 1].Pos.Y - m_FileMinY), pen);
                            DrawLocusNum(draw, UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX + 1), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY + 1), ColorPen.GetColor(ColorPen.Pen_StartPos), 10, "A:" + dataList.LocusList[i].PosList[j].PosList[k].RelCorner.ToString("F2") + "L:" + dataList.LocusList[i].PosList[j].PosList[k].LineDis.ToString("F2") + "D:" + dataList.LocusList[i].PosList[j].PosList[k].Dis_BefAft.ToString("F2"));
                        }

                        // Here too only ICutpos points get a lead-in line, drawn to IVUCutPos in
                        // Pen_IVU.
                        if (dataList.LocusList[i].PosList[j].PosList[k].Pointtype != PointType.Locuspos)
                        {
                            switch (dataList.LocusList[i].PosList[j].PosList[k].Pointtype)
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
                        }
                        //松台功能
                        if (dataList.LocusList[i].PosList[j].PosList[k].RaiseCut == KnifeRaise.Raise)
                        {
                            // Raise points are circled in Pen_Pole. In this view they are the only
                            // circles on the points.
                            DrawCircle(draw, ColorPen.GetColor(ColorPen.Pen_Pole), UserToScreen_XPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PosList[j].PosList[k].Pos.Y - m_FileMinY), 3 * 2);
                        }
                    }
                }

                // The pole crosses, needle-check blinking and R lines below match DrawLocus1,
                // limited to this locus.
                for (int j = 0; j < dataList.LocusList[i].PolePosList.Count; j++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].PolePosList[j].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].PolePosList[j].Pos.Y - m_FileMinY), pen);
                }
                //绘制检针提示信息
                for (int j = 0; j < dataList.LocusList[i].ChecksPikesPosList.Count; j++)
                {
                    // A call to DrawLocus2 moves the needle-check blink counter just as DrawLocus1
                    // does, so both share one blink phase.
                    if (this.CtrlCenter.CurCheckPikesID == dataList.LocusList[i].ChecksPikesPosList[j].ID)
                    {
                        this.btn_CheckPikes_Change++;
                        int reminderNum = this.btn_CheckPikes_Change / 5;
                        if (reminderNum % 2 == 0)
                        {
                            pen.Color = Color.Red;
                        }
                        else if (reminderNum % 2 == 1)
                        {
                            pen.Color = Color.White;
                        }
                        float curPenWidth = pen.Width;
                        pen.Width = 3;
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen, 15);
                        pen.Width = curPenWidth;
                    }
                    else
                    {
                        pen.Color = ColorPen.GetColor(ColorPen.Pen_ChecksPikesPos);
                        DrawLineCross(draw, UserToScreen_XPos(dataList.LocusList[i].ChecksPikesPosList[j].X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].ChecksPikesPosList[j].Y - m_FileMinY), pen);
                    }
                }
                //绘制模拟刀提示信息
                if (this.CtrlCenter.MoNiKnifeID != -1)
                {
                    // This scan still goes over the whole LocusList, so the chosen simulated-knife
                    // lead-in is drawn even when it belongs to a locus other than index.
                    for (int k = 0; k < dataList.LocusList.Count; k++)
                    {
                        if (dataList.LocusList[k].IsMoNiLocus)
                        {
                            this.btn_MoNi_Change++;
                            int reminderNum = this.btn_MoNi_Change / 5;
                            if (reminderNum % 2 == 0)
                            {
                                pen.Color = Color.Red;
                            }
                            else if (reminderNum % 2 == 1)
                            {
                                pen.Color = Color.White;
                            }
                            int knifeNum = 0;
                            for (int j = 0; j < dataList.LocusList[k].PosList.Count; j++)
                            {
                                for (int p = 0; p < dataList.LocusList[k].PosList[j].PosList.Count; p++)
                                {
                                    if (dataList.LocusList[k].PosList[j].PosList[p].Pointtype == PointType.ICutpos)//开刀点
                                    {
                                        knifeNum++;
                                        // The count runs the same way as in DrawLocus1: it is
                                        // 1-based and starts again for each simulated locus.
                                        if (knifeNum == this.CtrlCenter.MoNiKnifeID)
                                        {
                                            float curPenWidth = pen.Width;
                                            pen.Width = 3;
                                            DrawLine(draw, UserToScreen_XPos(dataList.LocusList[k].PosList[j].PosList[p].Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[k].PosList[j].PosList[p].Pos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[k].PosList[j].PosList[p].IVUCutPos.Pos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[k].PosList[j].PosList[p].IVUCutPos.Pos.Y - m_FileMinY), pen);
                                            pen.Width = curPenWidth;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // R lines close the single-locus drawing, in Pen_Pole at the width set for this
                // locus.
                for (int j = 0; j < dataList.LocusList[i].RLine.Count; j++)
                {
                    pen.Color = ColorPen.GetColor(ColorPen.Pen_Pole);
                    DrawLine(draw, UserToScreen_XPos(dataList.LocusList[i].RLine[j].StartPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].RLine[j].StartPos.Y - m_FileMinY), UserToScreen_XPos(dataList.LocusList[i].RLine[j].EndPos.X - m_FileMinX), UserToScreen_YPos(dataList.LocusList[i].RLine[j].EndPos.Y - m_FileMinY), pen);
                }
            }
        }
    }
}
