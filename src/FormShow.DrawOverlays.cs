/*
 * Draws the overlays on the roller status view: machine limit lines, file names, measurement
 * readouts, bed divider lines, selection rectangles, ruler strips with a mouse crosshair, and a
 * frame and marker for the BZBC set-point task. Most overlays come in two forms: one paints
 * straight onto a Graphics, and its _Thread twin records the same lines and strings as entries in
 * GraphicsShowBufferList instead. Positions are kept in user units and turned into screen pixels
 * with UserToScreen_XPos/YPos, or back with ScreenToUser_*. Many methods change the form's shared
 * pen field; some put its width, color or dash style back, others leave it changed, so later
 * drawing inherits the new state. isCutted decides whether a locus index counts as already cut,
 * from the BZBC note or from the bed list and the current task indices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// UI视图 ：滚筒显示状态图
    /// </summary>
    public partial class FormShow
    {
        /// <summary>
        /// 显示包边设置--(手动蒙板范围）
        /// </summary>
        /// <param name="dataList"></param>
        private void DrawMoNiArea_Thread(OneCutData dataList )
        {
            // Nothing is drawn unless BZBC is enabled, and this includes the knife-head marker
            // further down.
            if (!Global.BZBC_IsEnable)
                return;
  

            // The frame is drawn only while the task is setting the BZBC point and the machine is
            // actually cutting.
            if (CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetMoNiPoint
                && CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                // The pen width is saved here and put back at the end of the block, so the 4-pixel
                // frame does not carry over to later drawing.
                float wid = pen.Width;
                pen.Width = 4;
                double MinX = 0;
                // The left edge is the smallest X of the locus not yet cut, made relative to the
                // current bed by subtracting that bed's MinXOfScreen. For example, 1200 minus a
                // bed start of 1000 gives 200. The value is written back to
                // BZBCCtrl.CurCutArea_MinX, so the stored value matches the frame that is drawn.
                MinX = BZBCCtrl.MinX_NotCutLocus(dataList);
                MinX = MinX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                BZBCCtrl.CurCutArea_MinX = MinX;
                // Four lines make a rectangle one machine-reach wide. It runs from MinX to MinX +
                // ThisMacCanCutPosMax_X and from Y 0 to ThisMacCanCutPosMax_Y. For example, MinX
                // 200 with a reach of 1800 spans X 200 to 2000.
                DrawLine_Thread(GraphicsShowBufferList,
                    UserToScreen_XPos(MinX),
                    UserToScreen_YPos(0),
                    UserToScreen_XPos(MinX),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
                    pen);

                DrawLine_Thread(GraphicsShowBufferList,
                    UserToScreen_XPos(MinX + MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(0),
                    UserToScreen_XPos(MinX + MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
                    pen);

                DrawLine_Thread(GraphicsShowBufferList,
                   UserToScreen_XPos(MinX),
                   UserToScreen_YPos(0),
                   UserToScreen_XPos(MinX + MachineParaList.ThisMacCanCutPosMax_X),
                   UserToScreen_YPos(0),
                   pen);


                DrawLine_Thread(GraphicsShowBufferList,
                 UserToScreen_XPos(MinX),
                 UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
                 UserToScreen_XPos(MinX + MachineParaList.ThisMacCanCutPosMax_X),
                 UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
                 pen);
                 
                pen.Width = wid;

            }


            // The marker is drawn whenever the machine is cutting, whatever the current task, but
            // only when the BZBC gate above was passed.
            if (CutCtrl.CurTask == SysRunStatus.Cutting)
            {

                pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                float wid = pen.Width;
                pen.Width = 5;

                // The circle takes only the pen color. The width of 5 applies to the cross, which
                // reaches 15 beyond the circle size around the point (CutDingWeiX, CutDingWeiY).
                DrawCircle_Thread(GraphicsShowBufferList,
                    pen.Color,
                    UserToScreen_XPos(BZBCCtrl.CutDingWeiX),
                    UserToScreen_YPos(BZBCCtrl.CutDingWeiY), KnifeHeadSIZE);

                DrawCross_Thread(GraphicsShowBufferList,
                    pen,
                    UserToScreen_XPos(BZBCCtrl.CutDingWeiX),
                    UserToScreen_YPos(BZBCCtrl.CutDingWeiY), KnifeHeadSIZE + 15);
                pen.Width = wid;
            }
        }


        /// <summary>
        /// Draw1, Draw2 and Draw3 build a frame in the same order. Later calls paint over earlier
        /// ones, so the measurement line and the file name end up on top of the locus.
        /// </summary>
        private void Draw1(Graphics draw, OneCutData dataList)
        {
            DrawResidualClothLine(draw, dataList);
            DrawMachineLine(draw, dataList);
            DrawLocus1(draw, dataList);
            DrawMeasureDis(draw);

            DrawFileName(draw, dataList);
        }

        /// <summary>
        /// index is passed only to DrawLocus2, and the other layers are the same as in Draw1.
        /// </summary>
        private void Draw2(Graphics draw, OneCutData dataList, int index)
        {
            DrawResidualClothLine(draw, dataList);
            DrawMachineLine(draw, dataList);
            DrawLocus2(draw, dataList, index);
            DrawMeasureDis(draw);

            DrawFileName(draw, dataList);
        }

        private void Draw3(Graphics draw, OneCutData dataList)
        {
            DrawResidualClothLine(draw, dataList);
            DrawMachineLine(draw, dataList);
            DrawLocus3(draw, dataList);

            DrawMeasureDis(draw);
            DrawFileName(draw, dataList);
        }

        /// <summary>
        /// The preview draws only the residual cloth line and the locus. It has no machine limits,
        /// measurement or file name.
        /// </summary>
        private void Draw_Preview(Graphics draw, OneCutData dataList)
        {
            DrawResidualClothLine_Preview(draw, dataList);

            DrawLocus_Preview(draw, dataList);
        }

        /// <summary>
        /// 对格
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="dataList"></param>
        private void Draw_DuiGe(Graphics draw, OneCutData dataList)
        {
            DrawLocus_DuiGe(draw, dataList);
        }


        /// <summary>
        /// This is read-only access to curTaskPos. Its SPosX/SPosY serve as the fixed start point
        /// of a distance measurement.
        /// </summary>
        public TaskPos CurTaskPos
        {
            get { return curTaskPos; }
        }


        /// <summary>
        /// This works only in MeasureDis mode. The StartPos step shows a prompt near the cursor,
        /// and the EndPos step draws a line from the stored start to the cursor and prints the
        /// distance and the X and Y offsets.
        /// </summary>
        private void DrawMeasureDis(Graphics draw)
        {
            //measuredis
            if (CtrlCenter.CurOperMode == CurrentOperMode.MeasureDis)
            {
                double dis = 0;
                double dirx = 0;
                double diry = 0;

                switch (CtrlCenter.CurMeatureDisTask)
                {
                    case MeatureDisTask.StartPos:
                        // The prompt uses whatever color the shared pen holds at this moment.
                        DrawString(draw,
                            MouseNowPosX,
                            MouseNowPosY - 10, pen.Color,
                            pen.Color,
                            10, Language.Info_MTask_MeasureSize_StartPos);
                        break;
                    case MeatureDisTask.EndPos:
                        // The start point is already in user units, while the end point is
                        // converted from the mouse's screen position, so both ends share one
                        // coordinate system before the distance is computed.
                        m_pos1.X = CurTaskPos.SPosX;
                        m_pos1.Y = CurTaskPos.SPosY;

                        m_pos2.X = ScreenToUser_XPos(MouseNowPosX);
                        m_pos2.Y = ScreenToUser_YPos(MouseNowPosY);

                        // The pen is left light yellow at width 1 after this method returns, and
                        // later overlays that read pen.Color inherit that.
                        pen.Color = Color.LightYellow;
                        pen.Width = 1;

                        DrawLine(draw,
                            UserToScreen_XPos(m_pos1.X),
                            UserToScreen_YPos(m_pos1.Y),
                            UserToScreen_XPos(m_pos2.X),
                            UserToScreen_YPos(m_pos2.Y), pen);

                        // The distance is the Euclidean length, rounded to 4 places and later
                        // shown with 2. For example, a start of (0,0) and a cursor at (30,40) give
                        // dis 50, dirx 30 and diry 40, shown as 50.00, 30.00 and 40.00. The
                        // offsets are signed, so a cursor left of the start gives a negative dirx.
                        dis = Math.Round(Math.Sqrt((m_pos2.X - m_pos1.X) * (m_pos2.X - m_pos1.X) + (m_pos2.Y - m_pos1.Y) * (m_pos2.Y - m_pos1.Y)), 4);
                        dirx = Math.Round(m_pos2.X - m_pos1.X, 4);
                        diry = Math.Round(m_pos2.Y - m_pos1.Y, 4);

                        DrawString(draw,
                            MouseNowPosX,
                            MouseNowPosY - 10,
                            pen.Color,
                            pen.Color,
                            10, Language.Info_MTask_MeasureSize_EndPos);

                        // The summary line is written at screen pixel (0,0), the top-left corner,
                        // and not near the cursor.
                        DrawString(draw,
                            0,
                            0, pen.Color,
                            pen.Color,
                            10, Language.Other_Dis + ":" + dis.ToString("F2") + Language.Other_Unit_mm
                            + "," + Language.Other_DirX + ":" + dirx.ToString("F2") + Language.Other_Unit_mm
                            + "," + Language.Other_DirY + ":" + diry.ToString("F2") + Language.Other_Unit_mm);


                        break;
                }
            }
        }


        /// <summary>
        /// This does the same as DrawMeasureDis, but adds the prompt, the line and the two strings
        /// to GraphicsShowBufferList instead of painting them.
        /// </summary>
        private void DrawMeasureDis_Thread()
        {
            //measuredis
            if (CtrlCenter.CurOperMode == CurrentOperMode.MeasureDis)
            {
                double dis = 0;
                double dirx = 0;
                double diry = 0;

                switch (CtrlCenter.CurMeatureDisTask)
                {
                    case MeatureDisTask.StartPos:
                        DrawString_Thread(GraphicsShowBufferList,
                            MouseNowPosX,
                            MouseNowPosY - 10, pen.Color,
                            pen.Color,
                            10, Language.Info_MTask_MeasureSize_StartPos);
                        break;
                    case MeatureDisTask.EndPos:
                        m_pos1.X = CurTaskPos.SPosX;
                        m_pos1.Y = CurTaskPos.SPosY;

                        m_pos2.X = ScreenToUser_XPos(MouseNowPosX);
                        m_pos2.Y = ScreenToUser_YPos(MouseNowPosY);

                        pen.Color = Color.LightYellow;
                        pen.Width = 1;

                        DrawLine_Thread(GraphicsShowBufferList,
                            UserToScreen_XPos(m_pos1.X),
                            UserToScreen_YPos(m_pos1.Y),
                            UserToScreen_XPos(m_pos2.X),
                            UserToScreen_YPos(m_pos2.Y), pen);

                        // The values and rounding are the same as in DrawMeasureDis: rounded to 4
                        // places here and formatted with 2 places in the summary.
                        dis = Math.Round(Math.Sqrt((m_pos2.X - m_pos1.X) * (m_pos2.X - m_pos1.X) + (m_pos2.Y - m_pos1.Y) * (m_pos2.Y - m_pos1.Y)), 4);
                        dirx = Math.Round(m_pos2.X - m_pos1.X, 4);
                        diry = Math.Round(m_pos2.Y - m_pos1.Y, 4);

                        DrawString_Thread(GraphicsShowBufferList,
                            MouseNowPosX,
                            MouseNowPosY - 10,
                            pen.Color,
                            pen.Color,
                            10, Language.Info_MTask_MeasureSize_EndPos);

                        DrawString_Thread(GraphicsShowBufferList,
                            0,
                            0, pen.Color,
                            pen.Color,
                            10, Language.Other_Dis + ":" + dis.ToString("F2") + Language.Other_Unit_mm
                            + "," + Language.Other_DirX + ":" + dirx.ToString("F2") + Language.Other_Unit_mm
                            + "," + Language.Other_DirY + ":" + diry.ToString("F2") + Language.Other_Unit_mm);


                        break;
                }
            }
        }


        /// <summary>
        /// 绘制字符串
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Numsize"></param>
        /// <param name="num"></param>
        public void DrawString(Graphics DrawBox,
            double X, double Y,
            Color pencolor, Color brushcolor,
            int Numsize, string num)
        {
            // The font is given by family name and sized by Numsize, which is in points by default
            // for this Font constructor.
            Font fonttitle = new Font("宋体", Numsize, FontStyle.Regular);

            Brush brush = new SolidBrush(brushcolor);

            Pen pen = new Pen(pencolor, 1);
            // X and Y are screen pixels for the top-left of the text. The text is filled with
            // brushcolor.
            DrawBox.DrawString(num, fonttitle, brush, (float)X, (float)Y);
        }


        public void DrawString_Thread(List<GraphicsShowBuffer_OneLine> list,
    double X, double Y,
    Color pencolor, Color brushcolor,
    int Numsize, string num)
        {
            // GraphicsShowBufferList_Length_Thread counts the entries filled in this pass. If the
            // list already has an entry at that index, it is overwritten in place; otherwise a new
            // one is appended. For example, with 10 entries and a counter of 3, list[3] is reused
            // and the counter becomes 4; with a counter of 10, an 11th entry is added. Entries
            // past the counter stay from earlier passes.
            if (list.Count > GraphicsShowBufferList_Length_Thread)
            {
                GraphicsShowBuffer_OneLine line = list[GraphicsShowBufferList_Length_Thread];
                line.color = pencolor;
                line.PenWidth = 1;
                // The entry is marked as text. Name holds the string, Size the font size and color
                // the pen color. The brush color is not stored in the entry.
                line.Type = GraphicsShowBuffer_OneLineType.Str;
                line.x = (Single)X;
                line.y = (Single)Y;
                line.Name = num;
                line.Size = Numsize;
                // The counter advances in both branches, so every call takes one slot.
                GraphicsShowBufferList_Length_Thread++;
            }
            else
            {
                GraphicsShowBuffer_OneLine line = new GraphicsShowBuffer_OneLine();
                line.color = pencolor;
                line.PenWidth = 1;
                line.Type = GraphicsShowBuffer_OneLineType.Str;
                line.x = (Single)X;
                line.y = (Single)Y;
                line.Name = num;
                line.Size = Numsize;
                list.Add(line);
                GraphicsShowBufferList_Length_Thread++;
            }

        }

        /// <summary>
        /// This draws rotated text. The transform is reset, the origin moved to (X,Y) and rotated
        /// by angle degrees, then the text is drawn at the new origin. The transform is reset again
        /// afterwards, so any transform the caller had set on DrawBox is discarded. The ruler
        /// passes -90 to draw its vertical labels.
        /// </summary>
        public void DrawString(Graphics DrawBox, float angle,
            double X, double Y,
            Color pencolor, Color brushcolor,
            int Numsize, string num)
        {
            Font fonttitle = new Font("宋体", Numsize, FontStyle.Regular);

            Brush brush = new SolidBrush(brushcolor);

            Pen pen = new Pen(pencolor, 1);


            DrawBox.ResetTransform();

            DrawBox.TranslateTransform((float)X, (float)Y);
            DrawBox.RotateTransform(angle);

            DrawBox.DrawString(num, fonttitle, brush, 0, 0);

            DrawBox.ResetTransform();
        }

        /// <summary>
        /// Unlike the overload without an angle, this one always appends a new entry and leaves
        /// GraphicsShowBufferList_Length_Thread unchanged. The angle is not stored in the entry.
        /// </summary>
        public void DrawString_Thread(List<GraphicsShowBuffer_OneLine> list, float angle,
           double X, double Y,
           Color pencolor, Color brushcolor,
           int Numsize, string num)
        {
        
            GraphicsShowBuffer_OneLine line = new GraphicsShowBuffer_OneLine();
            line.color = pencolor;
            line.PenWidth = 1;
            line.Type = GraphicsShowBuffer_OneLineType.Str;
            line.x = (Single)X;
            line.y = (Single)Y;
            line.Name = num;
            line.Size = Numsize;
            list.Add(line);
         
        }

        /// <summary>
        /// The text is placed at the user point (offx, offy) and formatted as label:value[unit].
        /// For example, Dis 1234.567 with unit mm gives label:1234.57[mm]. The shared pen keeps
        /// width 2 after this call.
        /// </summary>
        private void DrawWholeDis_SomeFile(Graphics draw, double Dis, double offx,double offy,  string wholeDis_Lang, string unit)
        {
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;

            DrawString(draw,
UserToScreen_XPos(offx),
                UserToScreen_YPos(offy),
          pen.Color,
          pen.Color,
          10,
          wholeDis_Lang + ":" + Dis.ToString("F2") + "[" + unit + "]");
        }

        /// <summary>
        /// The file name is written at the user point (offx, 0), so each file in a multi-file
        /// layout is labelled at its own X offset. The pen keeps width 2 afterwards.
        /// </summary>
        private void DrawFileName_SomeFile(Graphics draw,OneCutData dataList ,  double offx  )
        {
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;
            DrawString(draw,
UserToScreen_XPos(offx),
UserToScreen_YPos(0),
          pen.Color,
          pen.Color,
          10,
          dataList.FileName);
        }


        /// <summary>
        /// This shows a fixed block at screen pixel (50,10) when Global.IsShowBianMaPanInfo is set.
        /// It is a header line followed by nine label/value lines from CutParaList, separated by
        /// CRLF. The pen keeps width 2 afterwards.
        /// </summary>
        private void DrawBianMaPan(Graphics draw)
        {
            if (!Global.IsShowBianMaPanInfo) return;
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;
            DrawString(draw,
                50,
                10,
              pen.Color,
              pen.Color,
              10,
              Language.Other_BianMaPanOpr + "\r\n" +
              Language.Other_BMP_CutPlasic + CutParaList.BMP_QieDuanBoMo.ToString() + "\r\n"
            + Language.Other_BMP_CtrlVaccumPip + CutParaList.BMP_JinFengHePaiFeng.ToString() + "\r\n"
            + Language.Other_BMP_GrandMotor + CutParaList.BMP_MoDaoShi.ToString() + "\r\n"
            + Language.Other_BMP_PunchOnce + CutParaList.BMP_DaKongYiCi.ToString() + "\r\n"
            + Language.Other_BMP_KnifeShake + CutParaList.BMP_DaoZhuanShuCeShi.ToString() + "\r\n"
            + Language.Other_BMP_KnifeRotate + CutParaList.BMP_ZAxisMove.ToString() + "\r\n"
            + Language.Other_BMP_GrandOnce + CutParaList.BMP_MoDaoYiCi.ToString() + "\r\n"
            + Language.Other_BMP_KnifeRaise + CutParaList.BMP_DaoJu_UpDown.ToString() + "\r\n"
            + Language.Other_BMP_YaPan + CutParaList.BMP_YaPan.ToString());
        }


        /// <summary>
        /// This records the same text block into GraphicsShowBufferList as one string entry.
        /// </summary>
        private void DrawBianMaPan_Thread()
        {
            if (!Global.IsShowBianMaPanInfo) return;
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;
            DrawString_Thread(GraphicsShowBufferList,
                50,
                10,
              pen.Color,
              pen.Color,
              10,
              Language.Other_BianMaPanOpr + "\r\n" +
              Language.Other_BMP_CutPlasic + CutParaList.BMP_QieDuanBoMo.ToString() + "\r\n"
            + Language.Other_BMP_CtrlVaccumPip + CutParaList.BMP_JinFengHePaiFeng.ToString() + "\r\n"
            + Language.Other_BMP_GrandMotor + CutParaList.BMP_MoDaoShi.ToString() + "\r\n"
            + Language.Other_BMP_PunchOnce + CutParaList.BMP_DaKongYiCi.ToString() + "\r\n"
            + Language.Other_BMP_KnifeShake + CutParaList.BMP_DaoZhuanShuCeShi.ToString() + "\r\n"
            + Language.Other_BMP_KnifeRotate + CutParaList.BMP_ZAxisMove.ToString() + "\r\n"
            + Language.Other_BMP_GrandOnce + CutParaList.BMP_MoDaoYiCi.ToString() + "\r\n"
            + Language.Other_BMP_KnifeRaise + CutParaList.BMP_DaoJu_UpDown.ToString() + "\r\n"
            + Language.Other_BMP_YaPan + CutParaList.BMP_YaPan.ToString());
        }


        /// <summary>
        /// The file name goes at the screen position of the user origin, so it moves with panning
        /// and zoom.
        /// </summary>
        private void DrawFileName(Graphics draw, OneCutData dataList)
        {

            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;
            DrawString(draw,
UserToScreen_XPos(0),
UserToScreen_YPos(0),
          pen.Color,
          pen.Color,
          10,
          dataList.FileName);
        }


        /// <summary>
        /// This is the buffered form of DrawFileName.
        /// </summary>
        private void DrawFileName_Thread(OneCutData dataList)
        {
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;
            DrawString_Thread(GraphicsShowBufferList,
UserToScreen_XPos(0),
UserToScreen_YPos(0),
          pen.Color,
          pen.Color,
          10,
          dataList.FileName);
        }

        /// <summary>
        /// 画机台极限直线 (多文件切割）
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="dataList"></param>
        /// <param name="offx">文件与文件的间距</param>
        /// <param name="rela">
        /// 时间先后文件的关系
        /// </param>
        /// <param name="isFirFile">是否是第一个文件</param>
        private void DrawMachineLine_SomeFile(Graphics draw, OneCutData dataList
            , double offx, ListRelation rela, bool isFirFile)
        {
            // This is for multi-file layouts. The 2-pixel left limit is drawn only at a file that
            // begins a sequence (StartPos) or the first file. The single | evaluates both operands
            // but gives the same result as ||.
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;


            //第一次画出来， 
            if (rela == ListRelation.StartPos | isFirFile)
                DrawLine(draw,
                UserToScreen_XPos(0 + offx),
                UserToScreen_YPos(0),
                UserToScreen_XPos(0 + offx),
                UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);//左边


            // The top and bottom limits use width 1. They always start at user X 0 and end at the
            // file width + 500 + offx. For example, a width of 3000 and an offx of 4000 reach X
            // 7500, so each file's call covers from the origin through its own end.
            pen.Width = 1;
            //内容下边
            DrawLine(draw,
                UserToScreen_XPos(0),
                UserToScreen_YPos(0),
                UserToScreen_XPos(dataList.B_Rect.Width_X + 500 + offx),
                UserToScreen_YPos(0), pen);
            //内容上面
            DrawLine(draw, UserToScreen_XPos(0),
          UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
          UserToScreen_XPos(dataList.B_Rect.Width_X + 500 + offx),
          UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);

            // Only the width is restored. The pen color stays at the knife-head color.
            pen.Width = wid;

        }

        /// <summary>
        /// 画机台极限直线
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="dataList"></param>
        private void DrawMachineLine(Graphics draw, OneCutData dataList)
        {
            // The left limit is at X 0. The top and bottom limits run from 0 to 500 past the
            // content width, at Y 0 and at ThisMacCanCutPosMax_Y.
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;


            //内容最左边
            DrawLine(draw,
                UserToScreen_XPos(0),
                UserToScreen_YPos(0),
                UserToScreen_XPos(0),
                UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);//左边

            //内容最右边（除去压片轴不能走的部分.）
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None)
            {
                DrawLine(draw,
                    UserToScreen_XPos(MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(0),
                    UserToScreen_XPos(MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
                    pen);//右边
            }

            //内容下边
            DrawLine(draw,
                UserToScreen_XPos(0),
                UserToScreen_YPos(0),
                UserToScreen_XPos(dataList.B_Rect.Width_X + 500),
                UserToScreen_YPos(0), pen);
            //内容上面
            DrawLine(draw, UserToScreen_XPos(0),
          UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
          UserToScreen_XPos(dataList.B_Rect.Width_X + 500),
          UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);


            pen.Width = wid;

        }

        /// <summary>
        /// This records the same four limit lines as DrawMachineLine into GraphicsShowBufferList
        /// with the shared pen, including the CBeltCtrlStyle condition for the right edge.
        /// </summary>
        private void DrawMachineLine_Thread(OneCutData dataList)
        {
            pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);

            float wid = pen.Width;
            pen.Width = 2;


            //内容最左边
            DrawLine_Thread(GraphicsShowBufferList,
                UserToScreen_XPos(0),
                UserToScreen_YPos(0),
                UserToScreen_XPos(0),
                UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);//左边

            //内容最右边（除去压片轴不能走的部分.）
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None)
            {
                DrawLine_Thread(GraphicsShowBufferList,
                    UserToScreen_XPos(MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(0),
                    UserToScreen_XPos(MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
                    pen);//右边
            }

            //内容下边
            DrawLine_Thread(GraphicsShowBufferList, UserToScreen_XPos(0),
                UserToScreen_YPos(0),
                UserToScreen_XPos(dataList.B_Rect.Width_X + 500),
                UserToScreen_YPos(0), pen);
            //内容上面
            DrawLine_Thread(GraphicsShowBufferList, UserToScreen_XPos(0),
          UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y),
          UserToScreen_XPos(dataList.B_Rect.Width_X + 500),
          UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);


        

            pen.Width = wid;

        }



        /// <summary>
        /// 计件插套矩形子线
        /// </summary>
        /// <param name="show"></param>
        /// <param name="RectStartX"></param>
        /// <param name="RectStartY"></param>
        /// <param name="RectEndX"></param>
        /// <param name="RectEndY"></param>
        private void DrawCalZizeLine(Graphics show, int RectStartX, int RectStartY, int RectEndX, int RectEndY)
        {

            // A local white 1-pixel pen is used, and the coordinates are already screen pixels, so
            // no conversion happens.
            Pen pen = new Pen(Color.White, 1);
            DrawLine(show, RectStartX,
                  RectStartY,
                  RectEndX,
                  RectEndY, pen);


        }

        /// <summary>
        /// 计件插套矩形子线
        /// </summary>
        /// <param name="RectStartX"></param>
        /// <param name="RectStartY"></param>
        /// <param name="RectEndX"></param>
        /// <param name="RectEndY"></param>
        private void DrawCalZizeLine_Thread(int RectStartX, int RectStartY, int RectEndX, int RectEndY)
        {

          
            // The buffered form takes the shared pen as it is, so the line gets whatever color and
            // width the last overlay left on it.
            DrawLine_Thread(GraphicsShowBufferList, RectStartX,
                  RectStartY,
                  RectEndX,
                  RectEndY, pen);


        }


        /// <summary>
        /// 选择的矩形
        /// </summary>
        private void DrawRect(Graphics show, int m_rectStartX, int m_rectStartY, int m_rectEndX, int m_rectEndY)
        {
            // The corners are normalized: the top-left is the smaller X and Y, and the size is the
            // absolute difference, so dragging in any direction works. For example, a start of
            // (100,80) and an end of (40,120) give x 40, y 80, width 60 and height 40. A gray
            // outline is drawn, then a blue fill with alpha 50 of 255, so the content shows
            // through.
            Pen pen = new Pen(Color.White, 1);
            pen.Color = Color.Gray;
            pen.Width = 0.5f;
            show.DrawRectangle(pen,
                (m_rectStartX > m_rectEndX ? m_rectEndX : m_rectStartX),
                (m_rectStartY > m_rectEndY ? m_rectEndY : m_rectStartY),
                Math.Abs(m_rectStartX - m_rectEndX),
                Math.Abs(m_rectStartY - m_rectEndY));
            show.FillRectangle(new SolidBrush(Color.FromArgb(50, Color.Blue)),
                (m_rectStartX > m_rectEndX ? m_rectEndX : m_rectStartX),
                (m_rectStartY > m_rectEndY ? m_rectEndY : m_rectStartY),
                Math.Abs(m_rectStartX - m_rectEndX),
                Math.Abs(m_rectStartY - m_rectEndY));
            pen.Width = 1;
        }

        /// <summary>
        /// This draws the same normalized outline and translucent fill as DrawRect.
        /// </summary>
        private void DrawRect_Preview(Graphics show, int m_rectStartX, int m_rectStartY, int m_rectEndX, int m_rectEndY)
        {
            Pen pen = new Pen(Color.White, 1);
            pen.Color = Color.Gray;
            pen.Width = 0.5f;
            show.DrawRectangle(pen,
                (m_rectStartX > m_rectEndX ? m_rectEndX : m_rectStartX),
                (m_rectStartY > m_rectEndY ? m_rectEndY : m_rectStartY),
                Math.Abs(m_rectStartX - m_rectEndX),
                Math.Abs(m_rectStartY - m_rectEndY));
            show.FillRectangle(new SolidBrush(Color.FromArgb(50, Color.Blue)),
                (m_rectStartX > m_rectEndX ? m_rectEndX : m_rectStartX),
                (m_rectStartY > m_rectEndY ? m_rectEndY : m_rectStartY),
                Math.Abs(m_rectStartX - m_rectEndX),
                Math.Abs(m_rectStartY - m_rectEndY));
            pen.Width = 1;
        }


        /// <summary>
        /// 判断坐标line是否被切
        /// </summary>
        /// <param name="serialNum"></param>
        /// <returns></returns>
        private bool isCutted(int serialNum, ref bool iscurbed)
        {
            // With no current file, or an index at or past the end of its LocusList, the locus
            // counts as cut.
            if (CtrlCenter.CurFileData == null) return true;
            if (serialNum >= CtrlCenter.CurFileData.LocusList.Count) return true;

            // In BZBC mode, membership in the current note's CutedLocus alone decides the result,
            // and iscurbed is left unchanged.
            if (Global.BZBC_IsEnable)
            {
                if (Global.BZBC_Note_Cur.CutedLocus.Contains(serialNum)) return true;
                else return false;
            }


            if (Global.BedList != null && Global.BedList.Count > 0)
            {
                // bedn becomes the first bed whose LocusList contains serialNum. If no bed
                // contains it, bedn stays 0 and the locus is treated as belonging to the first
                // bed.
                int bedn = 0;
                for (int i = 0; i < Global.BedList.Count; i++)
                {
                    if (Global.BedList[i].LocusList.Contains(serialNum))
                    {
                        bedn = i;
                        break;
                    }
                }

                // Beds before the current one count as cut and beds after it as not cut. In both
                // cases iscurbed is set to false.
                if (bedn < TaskList.CutIndex_Bed)
                {
                    iscurbed = false;
                    return true;//被切 
                }

                if (bedn > TaskList.CutIndex_Bed)
                {
                    iscurbed = false;
                    return false;//没切 
                }



                //--------------------------------
                iscurbed = true;

                // Within the current bed, order in its LocusList decides. For example, with
                // [5,9,2,7] and the current locus 2, index 9 counts as cut, 7 as not cut, and 2
                // itself as not cut. If the current locus is not in the list, IndexOf gives -1 and
                // every locus counts as not cut.
                int index1 = Global.BedList[TaskList.CutIndex_Bed].LocusList.IndexOf(serialNum);
                int index2 = Global.BedList[TaskList.CutIndex_Bed].LocusList.IndexOf(TaskList.CutIndex_Locus);
                if (index1 < index2) return true;　//被切
                if (index1 >= index2) return false; //没切
            }
            else
            {
                // With no beds the locus counts as not cut and iscurbed is not set.
                return false; 
            }

            return false;
        }

        /// <summary>
        /// 床号之间的红色分割线。
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="datalist"></param>
        private void DrawBedLine(Graphics draw, OneCutData datalist)
        {
            // Nothing is drawn for zero or one bed. The loop starts at 1, so a red dashed line
            // marks where each bed after the first begins.
            if (Global.BedList.Count <= 1) return;
            Color oldcolor = pen.Color;
            pen.Color = Color.FromArgb(255, 255, 0, 0);
            DashStyle oldstyle = pen.DashStyle;
            pen.DashStyle = DashStyle.Dash;
            //第一个床在首位
            for (int i = 1; i < Global.BedList.Count; i++)
            {
                // The X is the bed's MinXOfScreen made relative to m_FileMinX. The line extends
                // 100 units above and below the content's Y range, also shifted by m_FileMinY.
                draw.DrawLine(pen, UserToScreen_XPos(Global.BedList[i].MinXOfScreen - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MinY - 100 - m_FileMinY),
                                    UserToScreen_XPos(Global.BedList[i].MinXOfScreen - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY + 100 - m_FileMinY));
            }

            // The pen's dash style and color are restored, so later overlays draw solid lines in
            // their previous color.
            pen.DashStyle = oldstyle;
            pen.Color = oldcolor;
        }

        /// <summary>
        /// This records the same divider lines into GraphicsShowBufferList and restores the pen the
        /// same way.
        /// </summary>
        private void DrawBedLine_Thread(OneCutData datalist)
        {
            if (Global.BedList.Count <= 1) return;
            Color oldcolor = pen.Color;
            pen.Color = Color.FromArgb(255, 255, 0, 0);
            DashStyle oldstyle = pen.DashStyle;
            pen.DashStyle = DashStyle.Dash;
            //第一个床在首位
            for (int i = 1; i < Global.BedList.Count; i++)
            {
                DrawLine_Thread(GraphicsShowBufferList,
                    UserToScreen_XPos(Global.BedList[i].MinXOfScreen - m_FileMinX),
                    UserToScreen_YPos(datalist.B_Rect.MinY - 100 - m_FileMinY),
                                    UserToScreen_XPos(Global.BedList[i].MinXOfScreen - m_FileMinX), UserToScreen_YPos(datalist.B_Rect.MaxY + 100 - m_FileMinY), pen);
            }

            pen.DashStyle = oldstyle;
            pen.Color = oldcolor;
        }
        /// <summary>
        /// 画标尺
        /// </summary>
        /// <param name="draw"></param>
        private void DrawBiaoChi(Graphics draw)
        {

            //根据缩放，选一个合适的间距

            double min_mm = ScreenToUser_Len(wg_pixel_MinLength);
            // This picks the tick spacing. It starts at wg_mm_MinLength and multiplies by
            // wg_pixel_FenGeNum until one step spans at least wg_pixel_MinLength pixels in user
            // units, with at most 51 tries. For example, a start of 1, a factor of 10 and a
            // minimum of 35 units give 1, then 10, then 100.
            double curmm = wg_mm_MinLength;
            for (int i = 0; i <= 50; i++)
            {
                if (curmm < min_mm)
                {
                    curmm = curmm * wg_pixel_FenGeNum;//10*10
                }
                else
                {

                    break;
                }
            }



            //计算 最最左的mm数
            pen.Width =1f;
            // A gray strip wg_rect_Width pixels high across the bottom of the picture box holds
            // the X ruler.
            Rectangle rect = new Rectangle(0, CtrlCenter.PicBoxHeight - wg_rect_Width, CtrlCenter.PicBoxWidth, wg_rect_Width);
            Brush brush = new SolidBrush(Color.Gray); //（矩形的颜色）
            draw.FillRectangle(brush, rect);

            // x_s and x_e are the user X values at the left and right edges of the picture box.
            double x_s = ScreenToUser_XPos(0);
            double x_e = ScreenToUser_XPos(CtrlCenter.PicBoxWidth);
            // x_s is moved back to a multiple of the spacing for positive values. For example,
            // 1234 with a spacing of 100 becomes 1200. x_e is extended by its remainder, so 1234
            // becomes 1268.
            x_s = x_s - (x_s % curmm);
            x_e = x_e + (x_e % curmm);

            pen.Color = Color.White;
            int len_h = wg_pixel_Len_min;

            int cc = 0;
            // Ticks are placed at x_s + curmm·cc. Every wg_pixel_FenGeNum-th tick, counted from
            // x_s, is a major tick: longer, 2 pixels wide and labelled.
            while (x_s <= x_e && x_s + curmm * cc <= x_e)
            {
                double mmx = x_s + curmm * cc;
                if (cc % wg_pixel_FenGeNum == 0)
                {
                    len_h = wg_pixel_Len_max;
                    pen.Width = 2f;
                    //draw num
                    Font ft = new Font("宋体", (float)wg_font_Size, FontStyle.Regular);
                    Brush brush1 = new SolidBrush(Color.White);
                    // The label sits at the tick's screen X, raised above the bottom edge by the
                    // font size, wg_pixel_FenGeNum and 6 pixels.
                    draw.DrawString(mmx.ToString("F1"), ft, brush1, (float)UserToScreen_XPos(mmx), (float)(CtrlCenter.PicBoxHeight - wg_font_Size - wg_pixel_FenGeNum-6));
                }
                else
                {
                    len_h = wg_pixel_Len_min;
                    pen.Width = 1f;
                }



                // Each tick rises from the bottom edge of the picture box by len_h pixels.
                draw.DrawLine(pen, UserToScreen_XPos(mmx), (float)CtrlCenter.PicBoxHeight, UserToScreen_XPos(mmx), (float)(CtrlCenter.PicBoxHeight - len_h));



                cc++;
            }



            //计算 最上方的Y数
            pen.Width =1f;
            // A gray strip wg_rect_Width pixels wide down the left edge holds the Y ruler.
            rect = new Rectangle(0, 0, wg_rect_Width, CtrlCenter.PicBoxHeight);
            brush = new SolidBrush(Color.Gray); //（矩形的颜色）
            draw.FillRectangle(brush, rect);

            // y_s is the user Y at the top of the screen and y_e the user Y at the bottom. y_e is
            // moved back to a multiple of the spacing and y_s extended by its remainder. The loop
            // then runs upward from y_e and draws nothing unless the top value is at least the
            // bottom value.
            double y_s = ScreenToUser_YPos(0);
            double y_e = ScreenToUser_YPos(CtrlCenter.PicBoxHeight);
            y_e = y_e - (y_e % curmm);
            y_s = y_s + (y_s % curmm);
            pen.Color = Color.White;
            len_h = wg_pixel_Len_min;

            int cc2 = 0;
            while (y_s >= y_e && y_e + curmm * cc2 <= y_s)
            {
                double mmy = y_e + curmm * cc2;
                if (cc2 % wg_pixel_FenGeNum == 0)
                {
                    len_h = wg_pixel_Len_max;
                    pen.Width = 2f;
                    //draw num
                    DrawString(draw, -90f, 6, UserToScreen_YPos(mmy), Color.White, Color.White, 10, mmy.ToString("F1"));
                }
                else
                {
                    len_h = wg_pixel_Len_min;
                    pen.Width = 1f;
                }



                // Each Y tick runs rightward from the left edge by len_h pixels at the tick's
                // screen Y.
                draw.DrawLine(pen, (float)0, UserToScreen_YPos(mmy), len_h, UserToScreen_YPos(mmy));

                cc2++;
            }


            // The crosshair is two dashed, semi-transparent white lines through the mouse position
            // that span the whole picture box.
            pen.Width = 1f;
            DashStyle dashstyle = pen.DashStyle;
            pen.DashStyle = DashStyle.Dash;

            pen.Color = Color.FromArgb(100, 255, 255, 255);
            draw.DrawLine(pen, (float)MouseNowPosX, (float)0, (float)MouseNowPosX, (float)CtrlCenter.PicBoxHeight);
            draw.DrawLine(pen, (float)0, (float)MouseNowPosY, (float)CtrlCenter.PicBoxWidth, (float)MouseNowPosY);

            // The mouse's user X is printed near the top at the cursor's screen X, and its user Y
            // near the left edge at the cursor's Y. Both use one decimal place.
            DrawString(draw, (float)  (MouseNowPosX),
               (double)20,
                         Color.White,
                         Color.White,
                         wg_font_Size, ScreenToUser_XPos(MouseNowPosX).ToString("F1"));

            DrawString(draw, (float)20,
                (double)(MouseNowPosY),
                         Color.White,
                         Color.White,
                         wg_font_Size, ScreenToUser_YPos(MouseNowPosY).ToString("F1"));



            // Only the dash style is put back. The pen keeps the translucent white color and width
            // 1.
            pen.DashStyle = dashstyle;
        }

        /// <summary>
        /// The buffered form records only the crosshair lines and the two coordinate labels, not
        /// the ruler strips or ticks. Like DrawBiaoChi, it leaves the pen translucent white.
        /// </summary>
        private void DrawBiaoChi_Thread()
        {

            DashStyle dashstyle = pen.DashStyle;
            pen.DashStyle = DashStyle.Dash;

            pen.Color = Color.FromArgb(100, 255, 255, 255);
            DrawLine_Thread(GraphicsShowBufferList, (float)MouseNowPosX, (float)0, (float)MouseNowPosX, (float)CtrlCenter.PicBoxHeight, pen);
            DrawLine_Thread(GraphicsShowBufferList, (float)0, (float)MouseNowPosY, (float)CtrlCenter.PicBoxWidth, (float)MouseNowPosY, pen);

            DrawString_Thread(GraphicsShowBufferList, (float)(MouseNowPosX),
               (double)20,
                         Color.White,
                         Color.White,
                         wg_font_Size, ScreenToUser_XPos(MouseNowPosX).ToString("F1"));

            DrawString_Thread(GraphicsShowBufferList, (float)20,
                (double)(MouseNowPosY),
                         Color.White,
                         Color.White,
                         wg_font_Size, ScreenToUser_YPos(MouseNowPosY).ToString("F1"));



            pen.DashStyle = dashstyle;
        }

    }
}
