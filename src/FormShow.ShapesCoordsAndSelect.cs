/*
 * Draws cut marks, circles, text and knife-head markers on a System.Drawing Graphics surface,
 * converts between user (machine) coordinates and pixel coordinates, and handles locus selection
 * on the canvas. Three views (main, Preview and DuiGe) each keep their own scale and translation;
 * the main view's m_zoomInScale, m_transX and m_transY are written by WholeShow and MouseZoomIn
 * and read by every main-view conversion. Scale means user units per pixel, so the scale must be
 * set before the translation, which is derived through it. Selection clicks are turned into user
 * coordinates, then tested with bounding boxes and a ray-casting point-in-polygon check, and they
 * toggle locus indices in Global.BZBC_Note_Cur.CutedLocus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CutControl
{
    public partial class FormShow
    {
        /// <summary>
        /// 绘制一条线段
        /// </summary>
        /// <param name="StartPosX">线段起点X</param>
        /// <param name="StartPosY">线段起点Y</param>
        /// <param name="EndPosX">线段终点X</param>
        /// <param name="EndPosY">线段终点Y</param>
        /// <param name="color">绘制颜色</param>
        private void DrawLine(System.Drawing.Graphics draw, double StartPosX, double StartPosY, double EndPosX, double EndPosY, Color color)
        {
            // Any exception from pen creation or drawing is swallowed, so that segment is simply
            // not drawn and the caller goes on painting.
            try
            {
                System.Drawing.Pen p = new System.Drawing.Pen(color);
                draw.DrawLine(p, (float)StartPosX, (float)StartPosY, (float)EndPosX, (float)EndPosY);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 绘制一个直线型十字图形
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="x">十字中心</param>
        /// <param name="y">十字中心</param>
        /// <param name="color"></param>
        private void DrawLineCross(System.Drawing.Graphics draw, double x, double y, Color color)
        {
            // Uses a fixed arm length of 6 pixels; the overload taking a size lets callers choose
            // another.
            try
            {
                System.Drawing.Pen pen = new System.Drawing.Pen(color);
                DrawCross(draw, pen, x, y, 6);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws an X-shaped cross sized by KnifeHeadSIZE instead of the upright "+" that
        /// DrawLineCross draws.
        /// </summary>
        private void DrawLineCross_tilt(System.Drawing.Graphics draw, double x, double y, Color color)
        {
            try
            {
                System.Drawing.Pen pen = new System.Drawing.Pen(color);
                DrawCross_tilt(draw, pen, x, y, KnifeHeadSIZE);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 绘制一个直线型十字图形
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="x">十字中心</param>
        /// <param name="y">十字中心</param>
        /// <param name="pen"></param>
        private void DrawLineCross(System.Drawing.Graphics draw, double x, double y, System.Drawing.Pen pen)
        {
            // Same as the colour overload, but it reuses the caller's pen and creates none.
            try
            {
                DrawCross(draw, pen, x, y, 6);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 绘制一个直线型十字图形
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="x">十字中心</param>
        /// <param name="y">十字中心</param>
        /// <param name="pen"></param>
        /// <param name="Size">十字大小</param>
        private void DrawLineCross(System.Drawing.Graphics draw, double x, double y, System.Drawing.Pen pen, int Size)
        {
            // Passes Size straight to DrawCross, so Size is the full length of each arm in pixels,
            // not a half-length.
            try
            {
                DrawCross(draw, pen, x, y, Size);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 绘制裁刀
        /// </summary>
        /// <param name="pos">裁刀中心坐标</param>
        /// <param name="pen">十字颜色、类型</param>
        private void DrawCutKnife(System.Drawing.Graphics draw, Point Pos, System.Drawing.Pen pen)
        {
            // A and B keep the knife centre in user coordinates; the knife-head point x,y is
            // projected from it.
            double A = Pos.X;
            double B = Pos.Y;

            //刀头坐标
            double C = HardWare.ZCmdPos;
            // The head lies at distance KnifeWidthNow - KnifeWidthNoUseAft from the centre, along
            // angle ZCmdPos in degrees. Example: distance 10 and angle 90 give x = Pos.X + 10·cos
            // 90° ≈ Pos.X and y = Pos.Y + 10.
            double x = Pos.X + (CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft) * Math.Cos(C * Math.PI / 180);
            double y = Pos.Y + (CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft) * Math.Sin(C * Math.PI / 180);

            // Without real-time locus display, only the tilted cross at the head is drawn, and
            // both trail lists are emptied so an old trail does not come back when the mode is
            // switched on again.
            if (!CtrlCenter.LocusShowRealTime)
            {
                penDraw.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                DrawCross_tilt(draw, penDraw, UserToScreen_XPos(x), UserToScreen_YPos(y), KnifeHeadSIZE);
                if (posBlade.Count > 0)
                    posBlade.Clear();

                if (pos.Count > 0)
                    pos.Clear();
            }

            // In real-time mode the arm from the centre to the head is drawn on every repaint, and
            // the trail lists grow as the cut goes on.
            if (CtrlCenter.LocusShowRealTime)
            {
                penDraw.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                DrawLine(draw, UserToScreen_XPos(A), UserToScreen_YPos(B), UserToScreen_XPos(x), UserToScreen_YPos(y), pen);

                // Points are recorded only while the run status is Cutting and the cut task is one
                // of the three wait-done move states. The lists gain one entry per repaint in that
                // state, so the trail density follows the repaint rate.
                if (CutCtrl.CurTask == SysRunStatus.Cutting && (CtrlCenter.CurCutTask == CutTaskEnum.T9_CutCloth_Move_WaitDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T10_CutRLine_Move_WaitDone || CtrlCenter.CurCutTask == CutTaskEnum.Cutting_OneCloth_WaitDone))
                {
                    Point p1 = new Point();
                    p1.X = A;
                    p1.Y = B;
                    pos.Add(p1);

                    Point p2 = new Point();
                    p2.X = x;
                    p2.Y = y;
                    posBlade.Add(p2);
                }

                //十字中心轨迹
                if (pos.Count > 1)
                {
                    penDraw.Color = System.Drawing.Color.DarkBlue;
                    // The centre trail is drawn as consecutive segments i to i+1, so n recorded
                    // points give n-1 segments; with fewer than two points nothing is drawn.
                    for (int i = 0; i < pos.Count - 1; i++)
                    {
                        DrawLine(draw, UserToScreen_XPos(pos[i].X), UserToScreen_YPos(pos[i].Y),
                            UserToScreen_XPos(pos[i + 1].X), UserToScreen_YPos(pos[i + 1].Y), pen);
                    }
                }

                //刀头十字轨迹
                if (posBlade.Count > 1)
                {
                    penDraw.Color = System.Drawing.Color.Green;
                    // The head trail uses the same segment-by-segment drawing over posBlade, with
                    // points converted to pixels on each repaint so the trail follows zoom and
                    // pan.
                    for (int i = 0; i < posBlade.Count - 1; i++)
                    {
                        DrawLine(draw, UserToScreen_XPos(posBlade[i].X), UserToScreen_YPos(posBlade[i].Y),
                            UserToScreen_XPos(posBlade[i + 1].X), UserToScreen_YPos(posBlade[i + 1].Y), pen);
                    }
                }
            }
            else
            {
                if (posBlade.Count > 0)
                    posBlade.Clear();

                if (pos.Count > 0)
                    pos.Clear();
            }
        }
        /// <summary>
        /// 画出Aul的刀头
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="Pos"></param>
        /// <param name="pen"></param>
        private void DrawCutKnife_Aul(System.Drawing.Graphics draw, Point Pos, System.Drawing.Pen pen)
        {
            // Mirrors DrawCutKnife for the second knife head: the angle comes from ZAulPos and the
            // trails go into pos_Aul and posBlade_Aul, so the two heads never share trail data.
            double A = Pos.X;
            double B = Pos.Y;


            //刀头坐标
            double C = HardWare.ZAulPos;
            // The same offset length as the main head, turned by the ZAulPos angle in degrees.
            double x = Pos.X + (CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft) * Math.Cos(C * Math.PI / 180);
            double y = Pos.Y + (CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft) * Math.Sin(C * Math.PI / 180);

            // Leaving real-time mode clears only the Aul trail lists; the main head's lists are
            // handled by DrawCutKnife.
            if (!CtrlCenter.LocusShowRealTime)
            {
                penDraw.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                DrawCross_tilt(draw, penDraw, UserToScreen_XPos(x), UserToScreen_YPos(y), KnifeHeadSIZE);
                if (posBlade_Aul.Count > 0)
                    posBlade_Aul.Clear();

                if (pos_Aul.Count > 0)
                    pos_Aul.Clear();
            }

            if (CtrlCenter.LocusShowRealTime)
            {
                penDraw.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                DrawLine(draw, UserToScreen_XPos(A), UserToScreen_YPos(B), UserToScreen_XPos(x), UserToScreen_YPos(y), pen);

                // Uses the same cutting-state gate as the main head, so both trails record over
                // the same periods.
                if (CutCtrl.CurTask == SysRunStatus.Cutting && (CtrlCenter.CurCutTask == CutTaskEnum.T9_CutCloth_Move_WaitDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T10_CutRLine_Move_WaitDone || CtrlCenter.CurCutTask == CutTaskEnum.Cutting_OneCloth_WaitDone))
                {
                    Point p1 = new Point();
                    p1.X = A;
                    p1.Y = B;
                    pos_Aul.Add(p1);

                    Point p2 = new Point();
                    p2.X = x;
                    p2.Y = y;
                    posBlade_Aul.Add(p2);
                }

                //颜色换成白色和黄色吧
                //十字中心轨迹
                if (pos_Aul.Count > 1)
                {
                    penDraw.Color = System.Drawing.Color.White;
                    // Draws the recorded centre points of the Aul head as connected segments.
                    for (int i = 0; i < pos_Aul.Count - 1; i++)
                    {
                        DrawLine(draw, UserToScreen_XPos(pos_Aul[i].X), UserToScreen_YPos(pos_Aul[i].Y),
                            UserToScreen_XPos(pos_Aul[i + 1].X), UserToScreen_YPos(pos_Aul[i + 1].Y), pen);
                    }
                }

                //刀头十字轨迹
                if (posBlade_Aul.Count > 1)
                {
                    penDraw.Color = System.Drawing.Color.Yellow;
                    // Draws the recorded head points of the Aul head as connected segments.
                    for (int i = 0; i < posBlade_Aul.Count - 1; i++)
                    {
                        DrawLine(draw, UserToScreen_XPos(posBlade_Aul[i].X), UserToScreen_YPos(posBlade_Aul[i].Y),
                            UserToScreen_XPos(posBlade_Aul[i + 1].X), UserToScreen_YPos(posBlade_Aul[i + 1].Y), pen);
                    }
                }
            }
            else
            {
                if (posBlade_Aul.Count > 0)
                    posBlade_Aul.Clear();

                if (pos_Aul.Count > 0)
                    pos_Aul.Clear();
            }
        }
        /// <summary>
        /// Draws a "+" with each stroke size long and centred on X,Y. Example: size 6 at (100,100)
        /// spans 97 to 103 on each axis.
        /// </summary>
        private void DrawCross(System.Drawing.Graphics DrawBox, System.Drawing.Pen pen, double X, double Y, double size)
        {
            DrawBox.DrawLine(pen, (float)(X - size / 2), (float)Y, (float)(X + size / 2), (float)Y);
            DrawBox.DrawLine(pen, (float)X, (float)(Y - size / 2), (float)X, (float)(Y + size / 2));
        }

        /// <summary>
        /// Queues the same two strokes as DrawCross into the buffer list through DrawLine_Thread
        /// instead of drawing on a Graphics object.
        /// </summary>
        private void DrawCross_Thread(List<GraphicsShowBuffer_OneLine> list, System.Drawing.Pen pen, double X, double Y, double size)  
        {
            DrawLine_Thread(list, (float)(X - size / 2), (float)Y, (float)(X + size / 2), (float)Y, pen);
            DrawLine_Thread(list, (float)X, (float)(Y - size / 2), (float)X, (float)(Y + size / 2), pen);
        }

        /// <summary>
        /// The two diagonals run through the corners of a size-by-size square centred on X,Y, which
        /// gives an X shape.
        /// </summary>
        private void DrawCross_tilt(System.Drawing.Graphics DrawBox, System.Drawing.Pen pen, double X, double Y, double size)
        {
            DrawBox.DrawLine(pen, (float)(X - size / 2), (float)(Y + size / 2), (float)(X + size / 2), (float)(Y - size / 2));
            DrawBox.DrawLine(pen, (float)(X + size / 2), (float)(Y + size / 2), (float)(X - size / 2), (float)(Y - size / 2));
        }

        /// <summary>
        /// 绘制圆圈
        /// </summary>
        /// <param name="DrawBox"></param>
        /// <param name="color"></param>
        /// <param name="X">圆圈中心X</param>
        /// <param name="Y">圆圈中心Y</param>
        /// <param name="size">圆圈直径</param>
        public static void DrawCircle(System.Drawing.Graphics DrawBox, System.Drawing.Color color, double X, double Y, double size)
        {
            // DrawEllipse takes a bounding box, so the centre and diameter are turned into a
            // top-left corner by subtracting size/2 on both axes.
            System.Drawing.Pen myPen = new System.Drawing.Pen(color);

            DrawBox.DrawEllipse(myPen, (float)(X - size / 2), (float)(Y - size / 2), (float)size, (float)size);
        }

        /// <summary>
        /// 绘制圆圈（多线程使用：是子线程发信号过来绘制的 <主窗口绘图>），这部分线程安全的（把颜色、线宽、起始X坐标、起始Y坐标储存到一个队列传递到主线程进行绘制，主线程位于主窗口中），该线程不绘制
        /// </summary>
        /// <param name="List"></param>
        /// <param name="color"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="size"></param>
        public static void DrawCircle_Thread(List<GraphicsShowBuffer_OneLine> List, System.Drawing.Color color, double X, double Y, double size)
        {
            // GraphicsShowBufferList_Length_Thread is a shared count of used entries. If the list
            // already holds an entry at that index it is overwritten in place; otherwise a new
            // entry is appended. The count rises by one in both cases.
            if (List.Count > GraphicsShowBufferList_Length_Thread)
            {
                // Stores the bounding-box top-left and the diameter truncated to int. Example:
                // X=100, Y=50, size=9.6 give x=95.2, y=45.2, Size=9.
                GraphicsShowBuffer_OneLine oneline = List[GraphicsShowBufferList_Length_Thread];
                oneline.color = color;
                oneline.Size = (int)size;
                oneline.Type = GraphicsShowBuffer_OneLineType.Circle;

                oneline.x = (float)(X - size / 2);
                oneline.y = (float)(Y - size / 2);

                GraphicsShowBufferList_Length_Thread++;
            }
            else
            {
                // Reached when the list is no longer than the used count, so the list only grows
                // when no spare entry is left to reuse.
                GraphicsShowBuffer_OneLine oneline = new GraphicsShowBuffer_OneLine();
                oneline.color = color;
                oneline.Size = (int)size;
                oneline.Type = GraphicsShowBuffer_OneLineType.Circle;

                oneline.x = (float)(X - size / 2);
                oneline.y = (float)(Y - size / 2);

                List.Add(oneline);
                GraphicsShowBufferList_Length_Thread++;
            }
        }
        /// <summary>
        /// 绘制圆圈
        /// </summary>
        /// <param name="DrawBox"></param>
        /// <param name="pen"></param>
        /// <param name="X">圆圈中心X</param>
        /// <param name="Y">圆圈中心Y</param>
        /// <param name="size">圆圈直径</param>
        public static void DrawCircle(System.Drawing.Graphics DrawBox, System.Drawing.Pen pen, double X, double Y, double size)
        {
            // Same bounding-box conversion as the colour overload, using the caller's pen.
            DrawBox.DrawEllipse(pen, (float)(X - size / 2), (float)(Y - size / 2), (float)size, (float)size);
        }


        /// <summary>
        /// Draws the same "+" shape as DrawCross; dir does not change the strokes.
        /// </summary>
        private void DrawArrow(System.Drawing.Graphics DrawBox, System.Drawing.Pen pen, double X, double Y, double dir, double size)
        {
            DrawBox.DrawLine(pen, (float)(X - size / 2), (float)Y, (float)(X + size / 2), (float)Y);
            DrawBox.DrawLine(pen, (float)X, (float)(Y - size / 2), (float)X, (float)(Y + size / 2));
        }

        /// <summary>
        /// 绘制数字
        /// </summary>
        /// <param name="DrawBox"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="color"></param>
        /// <param name="Numsize"></param>
        /// <param name="num"></param>
        public static void DrawNumber(System.Drawing.Graphics DrawBox, double X, double Y, Color color, int Numsize, int num)
        {
            // The font size in points equals Numsize. The shared static brush gets the colour, so
            // its colour stays set for later users of brush.
            System.Drawing.Font f = new Font("宋体", Numsize);
            brush.Color = color;
            Pen pen = new Pen(color);

            // The text origin is moved left and up by Numsize/2, which is integer division.
            // Example: Numsize 9 gives a shift of 4.
            DrawBox.DrawString(System.Convert.ToString(num), f, brush, (float)X - Numsize / 2,
                                                  (float)Y - Numsize / 2);
        }

        /// <summary>
        /// 绘制字符
        /// </summary>
        /// <param name="DrawBox"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="color"></param>
        /// <param name="Numsize"></param>
        /// <param name="str"></param>
        public static void DrawLocusNum(System.Drawing.Graphics DrawBox, double X, double Y, Color color, int Numsize, string str)
        {
            // Same text placement as DrawNumber, but it takes an already formatted string.
            System.Drawing.Font f = new Font("宋体", Numsize);
            brush.Color = color;
            Pen pen = new Pen(color);

            DrawBox.DrawString(str, f, brush, (float)X - Numsize / 2,
                                                  (float)Y - Numsize / 2);
        }

        /// <summary>
        /// 绘制字符（窗口独立，需要记录用的这个）
        /// </summary>
        /// <param name="DrawBox"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="color"></param>
        /// <param name="Numsize"></param>
        /// <param name="str"></param>
        public static void DrawLocusNum_New_DuLi(System.Drawing.Graphics DrawBox, double X, double Y, Color color, int Numsize, string str)
        {
            // Same font, brush and placement as DrawLocusNum; only the name differs.
            System.Drawing.Font f = new Font("宋体", Numsize);
            brush.Color = color;
            Pen pen = new Pen(color);

            DrawBox.DrawString(str, f, brush, (float)X - Numsize / 2,
                                                  (float)Y - Numsize / 2);
        }

        /// <summary>
        /// 整体显示
        /// </summary>
        public void WholeShow()
        {
            //没有数据，不显示
            if (CtrlCenter.CurFileData == null || CtrlCenter.CurFileData.LocusList.Count == 0) return;

            // Fits the loaded data to the main picture box. The scale is the larger of content
            // height over (box height - 70) and content width over (box width - 60), which leaves
            // pixel margins on both axes.
            double ScaleHeight = 0;
            double ScaleWidth = 0;
            // When several files are shown together, their sizes are combined before fitting.
            if (isShowSomeFile())
            {
                // Walks JobList up to the first entry whose relation is None; that entry and any
                // after it are left out of the combined size.
                for (int i = 0; i < CtrlCenter.JobList.Count; i++)
                {
                    if (CtrlCenter.JobList[i].CurRelation == ListRelation.None)
                    {
                        break;
                    }
                    // Files are combined side by side: the height is the tallest bounding box and
                    // the width is the sum of all widths.
                    ScaleHeight = ScaleHeight < CtrlCenter.JobList[i].FileData.B_Rect.Height_Y ? CtrlCenter.JobList[i].FileData.B_Rect.Height_Y : ScaleHeight;
                    ScaleWidth += CtrlCenter.JobList[i].FileData.B_Rect.Width_X;
                }
                // Example: combined 2000 wide and 500 tall in a 1060×570 box give width ratio 2
                // and height ratio 1, so the scale is 2 user units per pixel. m_zoomInScale is set
                // before the translation lines because ScreenToUser_Len reads it.
                double scalePic2BmpH = ScaleHeight / (CtrlCenter.PicBoxHeight - 70);
                double scalePic2BmpW = ScaleWidth / (CtrlCenter.PicBoxWidth - 60);
                m_zoomInScale = (scalePic2BmpH > scalePic2BmpW ? scalePic2BmpH : scalePic2BmpW);

                //把图像置中显示
                m_transX = ScreenToUser_Len(CtrlCenter.PicBoxWidth / 2) - ScaleWidth / 2;
                // With transY = half the box height in user units minus half the content height,
                // user y equal to half the content height maps to the middle of the box; the same
                // holds for x.
                m_transY = ScreenToUser_Len(CtrlCenter.PicBoxHeight / 2) - ScaleHeight / 2;
            }
            else
            {
                //理论上后面的判断应该一直成立，但没办法确定得到的文件信息是不是最近打开的文件的数据。
                if (CtrlCenter.CurFileData.LocusList.Count > 0)
                {
                    // Ratios of bounding-box size to the box size with margins; the larger one
                    // becomes the scale so both axes fit.
                    ScaleHeight = CtrlCenter.CurFileData.B_Rect.Height_Y / (CtrlCenter.PicBoxHeight - 70);
                    ScaleWidth = CtrlCenter.CurFileData.B_Rect.Width_X / (CtrlCenter.PicBoxWidth - 60);
                    m_zoomInScale = (ScaleHeight > ScaleWidth ? ScaleHeight : ScaleWidth);
                }
                else m_zoomInScale = 1;

                //把图像置中显示
                m_transX = ScreenToUser_Len(CtrlCenter.PicBoxWidth / 2) - (CtrlCenter.CurFileData.B_Rect.MaxX - CtrlCenter.CurFileData.B_Rect.MinX) / 2;
                // Centres on half the bounding-box extent (MaxY - MinY)/2, using the scale just
                // set above.
                m_transY = ScreenToUser_Len(CtrlCenter.PicBoxHeight / 2) - (CtrlCenter.CurFileData.B_Rect.MaxY - CtrlCenter.CurFileData.B_Rect.MinY) / 2;
            }


        }


        public void WholeShow_Preview()
        {
            //没有数据，不显示
            if (CtrlCenter.CurFileData_Preview == null || CtrlCenter.CurFileData_Preview.LocusList.Count == 0) return;

            // Same fitting as the single-file branch of WholeShow, but with a 30-pixel margin on
            // both axes and against the preview box size and preview scale.
            double ScaleHeight = 0;
            //理论上后面的判断应该一直成立，但没办法确定得到的文件信息是不是最近打开的文件的数据。
            if (CtrlCenter.CurFileData_Preview.LocusList.Count > 0)
            {
                // The larger of the height and width ratios wins, so the preview fits on both
                // axes.
                ScaleHeight = CtrlCenter.CurFileData_Preview.B_Rect.Height_Y / (CtrlCenter.PicBoxHeight_Preview - 30);
                double ScaleWidth = CtrlCenter.CurFileData_Preview.B_Rect.Width_X / (CtrlCenter.PicBoxWidth_Preview - 30);
                m_zoomInScale_Preview = (ScaleHeight > ScaleWidth ? ScaleHeight : ScaleWidth);
            }
            else m_zoomInScale_Preview = 1;

            //把图像置中显示
            m_transX_Preview = ScreenToUser_Len_Preview(CtrlCenter.PicBoxWidth_Preview / 2) - (CtrlCenter.CurFileData_Preview.B_Rect.MaxX - CtrlCenter.CurFileData_Preview.B_Rect.MinX) / 2;
            // The translation comes after the scale because ScreenToUser_Len_Preview reads
            // m_zoomInScale_Preview.
            m_transY_Preview = ScreenToUser_Len_Preview(CtrlCenter.PicBoxHeight_Preview / 2) - (CtrlCenter.CurFileData_Preview.B_Rect.MaxY - CtrlCenter.CurFileData_Preview.B_Rect.MinY) / 2;

        }



        /// <summary>
        /// 把用户距离转换成屏幕距离比
        /// </summary>
        private double UserToScreen
        {
            // The scale counts user units per pixel, so its reciprocal gives pixels per user unit.
            // The setter's floor keeps the divisor above zero.
            get { return 1 / m_zoomInScale; }
        }
        private double UserToScreen_Preview
        {
            get { return 1 / m_zoomInScale_Preview; }
        }

        private double UserToScreen_DuiGe
        {
            get { return 1 / m_zoomInScale_DuiGe; }
        }

        /// <summary>
        /// 把屏幕距离转换成用户距离比
        /// </summary>
        private double ScreenToUser
        {
            // Returns the stored scale directly: one pixel spans this many user units.
            get { return m_zoomInScale; }
        }
        private double ScreenToUser_Preview
        {
            get { return m_zoomInScale_Preview; }
        }
        private double ScreenToUser_DuiGe
        {
            get { return m_zoomInScale_DuiGe; }
        }

        //设置m_zoomInScale的值时，判断值的大小
        private double m_zoomInScale
        {
            get
            {
                return zoomInScale;
            }
            set
            {
                // Values at or below 0.0001 are raised to 0.0001, so 1/scale stays finite.
                // Example: 0 becomes 0.0001 and UserToScreen returns 10000.
                double val = value;
                if (val <= 0.0001) val = 0.0001;                //图像做开始的时候m_zoomInScale会是0
                zoomInScale = val;
            }
        }

        private double m_zoomInScale_Preview
        {
            get
            {
                return zoomInScale_Preview;
            }
            set
            {
                // The preview scale uses a smaller floor of 0.00001.
                double val = value;

                if (val <= 0.00001) val = 0.00001;                //图像做开始的时候m_zoomInScale会是0
                zoomInScale_Preview = val;
            }
        }

        public double m_zoomInScale_DuiGe
        {
            get
            {
                return zoomInScale_DuiGe;
            }
            set
            {
                // The DuiGe scale uses the same 0.00001 floor as the preview.
                double val = value;

                if (val <= 0.00001) val = 0.00001;                //图像做开始的时候m_zoomInScale会是0
                zoomInScale_DuiGe = val;
            }
        }
        private int UserToScreen_XPos(double X)
        {
            // Pixel X = (user X + m_transX) / scale, clamped rongyu inside the int range so the
            // int conversion below cannot overflow.
            double Result = (X + m_transX) * UserToScreen;
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;

            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one,
            // rather than truncating.
            return Convert.ToInt32(Result);
        }
        /// <summary>
        /// Screen Y grows downward while user Y grows upward, so the scaled value is subtracted
        /// from the picture box height. Example: scale 2, transY 0, height 600, Y=100 give 600 - 50
        /// = 550.
        /// </summary>
        private int UserToScreen_YPos(double Y)
        {
            //经过放大后的实际坐标位置
            double Result = (Y + m_transY) * UserToScreen;
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;
            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            //绘制时的坐标位置
            int out_result = CtrlCenter.PicBoxHeight - Convert.ToInt32(Result);

            // The subtraction can overflow the clamp again when the scaled value is near
            // int.MinValue, so the result is clamped a second time.
            if (out_result > int.MaxValue - rongyu)
                out_result = int.MaxValue - rongyu;
            if (out_result < int.MinValue + rongyu)
                out_result = int.MinValue + rongyu;


            return out_result;
        }
        public double ScreenToUser_XPos(int X)
        {
            // Inverse of UserToScreen_XPos: user X = pixel X × scale - m_transX, so converting a
            // point there and back lands within one pixel of it.
            double Result = X * ScreenToUser - m_transX;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }
        public double ScreenToUser_YPos(int Y)
        {
            // Undoes the Y flip first (height - Y), then scales and removes the translation; this
            // is the inverse of UserToScreen_YPos.
            double Result = (CtrlCenter.PicBoxHeight - Y) * ScreenToUser - m_transY;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }

        /// <summary>
        /// Converts a length, not a position, so the translation is not applied; only the scale and
        /// the clamp are.
        /// </summary>
        private int UserToScreen_Len(double Len)
        {
            double Result = Len * UserToScreen;
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;
            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            return Convert.ToInt32(Result);
        }



        /// <summary>
        /// Converts a pixel length to user units by multiplying by the scale; WholeShow uses it to
        /// turn half the box size into user units.
        /// </summary>
        private double ScreenToUser_Len(int Len)
        {
            double Result = Len * ScreenToUser;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }



        /// <summary>
        /// 人机坐标转换为像素坐标
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private int UserToScreen_XPos_Preview(double X)
        {
            // Same mapping as UserToScreen_XPos but with the preview translation and scale.
            double Result = (X + m_transX_Preview) * UserToScreen_Preview;
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;

            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            return Convert.ToInt32(Result);
        }
        /// <summary>
        /// 人机坐标转换为像素坐标
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        private int UserToScreen_YPos_Preview(double Y)
        {
            //经过放大后的实际坐标位置
            double Result = (Y + m_transY_Preview) * UserToScreen_Preview;
            // Clamps before the flip against the preview box height, then clamps again after it,
            // as the main-view version does.
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;
            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            //绘制时的坐标位置
            int out_result = CtrlCenter.PicBoxHeight_Preview - Convert.ToInt32(Result);

            if (out_result > int.MaxValue - rongyu)
                out_result = int.MaxValue - rongyu;
            if (out_result < int.MinValue + rongyu)
                out_result = int.MinValue + rongyu;


            return out_result;
        }
        /// <summary>
        /// 像素坐标转换为人机坐标
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private double ScreenToUser_XPos_Preview(int X)
        {
            // Inverse of UserToScreen_XPos_Preview.
            double Result = X * ScreenToUser_Preview - m_transX_Preview;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }
        /// <summary>
        /// 像素坐标转换为人机坐标
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        private double ScreenToUser_YPos_Preview(int Y)
        {
            // Undoes the flip against the preview box height, then scales and removes the preview
            // translation.
            double Result = (CtrlCenter.PicBoxHeight_Preview - Y) * ScreenToUser_Preview - m_transY_Preview;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }

        /// <summary>
        /// Preview length conversion; the translation is not applied.
        /// </summary>
        private int UserToScreen_Len_Preview(double Len)
        {
            double Result = Len * UserToScreen_Preview;
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;
            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            return Convert.ToInt32(Result);
        }
        private double ScreenToUser_Len_Preview(int Len)
        {
            double Result = Len * ScreenToUser_Preview;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }

        /// <summary>
        /// DuiGe-view mapping, using m_transX_DuiGe and the DuiGe scale.
        /// </summary>
        private int UserToScreen_XPos_DuiGe(double X)
        {
            double Result = (X + m_transX_DuiGe) * UserToScreen_DuiGe;
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;

            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            return Convert.ToInt32(Result);
        }
        private int UserToScreen_YPos_DuiGe(double Y)
        {
            //经过放大后的实际坐标位置
            double Result = (Y + m_transY_DuiGe) * UserToScreen_DuiGe;
            // The DuiGe Y mapping clamps, flips against PicBoxHeight_DuiGe and clamps again.
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;
            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            //绘制时的坐标位置
            int out_result = CtrlCenter.PicBoxHeight_DuiGe - Convert.ToInt32(Result);

            if (out_result > int.MaxValue - rongyu)
                out_result = int.MaxValue - rongyu;
            if (out_result < int.MinValue + rongyu)
                out_result = int.MinValue + rongyu;


            return out_result;
        }

        private double ScreenToUser_XPos_DuiGe(int X)
        {
            // Inverse of UserToScreen_XPos_DuiGe.
            double Result = X * ScreenToUser_DuiGe - m_transX_DuiGe;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }
        private double ScreenToUser_YPos_DuiGe(int Y)
        {
            // Undoes the DuiGe Y flip, then scales and removes the translation.
            double Result = (CtrlCenter.PicBoxHeight_DuiGe - Y) * ScreenToUser_DuiGe - m_transY_DuiGe;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }

        /// <summary>
        /// DuiGe length conversions apply the scale only.
        /// </summary>
        private int UserToScreen_Len_DuiGe(double Len)
        {
            double Result = Len * UserToScreen_DuiGe;
            if (Result > int.MaxValue - rongyu)
                Result = int.MaxValue - rongyu;
            if (Result < int.MinValue + rongyu)
                Result = int.MinValue + rongyu;

            return Convert.ToInt32(Result);
        }
        private double ScreenToUser_Len_DuiGe(int Len)
        {
            double Result = Len * ScreenToUser_DuiGe;
            if (Result > double.MaxValue - rongyu)
                Result = double.MaxValue - rongyu;

            if (Result < double.MinValue + rongyu)
                Result = double.MinValue + rongyu;

            return Result;
        }

        /// <summary>
        /// 可不可以再次放大。绘图区宽度不小于0.2，可以。
        /// </summary>
        /// <returns></returns>
        private bool CanZoomIn()
        {
            // PicBoxWidth × scale is the user-space width now visible. Zooming in is refused once
            // it falls below ZOOMOUTRANGE.
            if (CtrlCenter.PicBoxWidth * ScreenToUser < ZOOMOUTRANGE) return false;
            else return true;
        }

        /// <summary>
        /// 可不可以再次缩小。绘图区宽度不大于4000000，可以。
        /// </summary>
        /// <returns></returns>
        private bool CanZoomOut()
        {
            // Zooming out is refused once the visible user width exceeds ZOOMINRANGE.
            if (CtrlCenter.PicBoxWidth * ScreenToUser > ZOOMINRANGE) return false;
            else return true;
        }


        /// <summary>
        /// 鼠标点放大，鼠标点上时的布局位置不变
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void MouseZoomIn(int x, int y)
        {
            //先看有没有到极限了。//若达到极限则把这次缩放给取消了。
            if (!CanZoomIn()) return;

            //屏幕坐标转换为用户坐标，计算出鼠标所在位置的用户坐标
            double X = ScreenToUser_XPos(x);
            // The user point under the cursor is read before the scale changes, because both
            // conversions use the current scale and translation.
            double Y = ScreenToUser_YPos(y);

            //触发一次缩放
            m_zoomInScale = m_zoomInScale / ZOOMSCALE;

            //改变平移大小
            m_transX = x / UserToScreen - X;
            // Solves (X + transX)/newScale = x for transX, so the same user point stays under the
            // cursor after zooming; the Y line does the same with the flipped height.
            m_transY = (CtrlCenter.PicBoxHeight - y) / UserToScreen - Y;

        }


        #region 转边半裁使用的
        /// <summary>
        /// 左上右下不同把矩形框里的布局绘制成红色表示。
        /// </summary>
        /// <param name="startX_screen"></param>
        /// <param name="startY_screen"></param>
        /// <param name="clickX_screen"></param>
        /// <param name="clickY_screen"></param>
        public void BZBC_KuangXuan(int startX_screen, int startY_screen, int clickX_screen, int clickY_screen)
        {
            // Needs loaded data, a click point with no negative coordinate, and rectangle mode
            // switched on; otherwise it does nothing.
            if (CtrlCenter.CurFileData == null) return;
            //如果开始和结束变量小于0，说明没有相关数据。
            if (clickX_screen < 0 || clickY_screen < 0) return;

            // m_drawRect gates rectangle selection; while it is false, drags do not change the
            // selection.
            if (!m_drawRect) return;


            double startX_user, startY_user, clickX_user, clickY_user;
            //屏幕坐标转换为用户坐标，计算出鼠标所在位置的用户坐标


            startX_user = ScreenToUser_XPos(startX_screen);
            // Both corners go through the main-view conversion, so the current zoom and pan define
            // which user rectangle is meant.
            startY_user = ScreenToUser_YPos(startY_screen);

            clickX_user = ScreenToUser_XPos(clickX_screen);
            clickY_user = ScreenToUser_YPos(clickY_screen);

            // RectChoose sorts the corners itself, so the drag may go in any direction.
            RectChoose(startX_user, startY_user, clickX_user, clickY_user);
        }
        /// <summary>
        /// 如果点击的点位于进入了某个图形轮廓里，将改布局绘制成红色
        /// </summary>
        /// <param name="clickX_screen"></param>
        /// <param name="clickY_screen"></param>
        public void BZBC_DianXuan(int clickX_screen, int clickY_screen)
        {
            // Needs loaded data and a click point with no negative coordinate.
            if (CtrlCenter.CurFileData == null) return;

            if (clickX_screen < 0 || clickY_screen < 0) return;


            double clickX_user, clickY_user;
            //屏幕坐标转换为用户坐标，计算出鼠标所在位置的用户坐标
            clickX_user = ScreenToUser_XPos(clickX_screen);
            clickY_user = ScreenToUser_YPos(clickY_screen);


            // Every locus that contains the point is toggled, so a click inside overlapping or
            // nested loci flips each of them.
            for (int j = 0; j < CtrlCenter.CurFileData.LocusList.Count; j++)
            {
                // ClickInPolygon tests against the locus outline and its RLine segments in user
                // coordinates.
                if (ClickInPolygon(CtrlCenter.CurFileData.LocusList[j], clickX_user, clickY_user))
                {
                    // Toggles the locus: a second click on the same locus removes it from the
                    // selection.
                    if (Global.BZBC_Note_Cur.CutedLocus.Contains(j))
                        Global.BZBC_Note_Cur.CutedLocus.Remove(j);
                    else
                        Global.BZBC_Note_Cur.CutedLocus.Add(j);
                }
            }
        }

        /// <summary>
        /// 确定开始裁切点
        /// </summary>
        /// <param name="clickX_screen"></param>
        /// <param name="clickY_screen"></param>
        public void BZBC_DingWei(int clickX_screen, int clickY_screen)
        {
            // Needs loaded data and a click point with no negative coordinate.
            if (CtrlCenter.CurFileData == null) return;

            if (clickX_screen < 0 || clickY_screen < 0) return;


            double clickX_user, clickY_user;
            //屏幕坐标转换为用户坐标，计算出鼠标所在位置的用户坐标
            clickX_user = ScreenToUser_XPos(clickX_screen);
            clickY_user = ScreenToUser_YPos(clickY_screen);

            // The point is accepted only when strictly inside the cut area: X between
            // CurCutArea_MinX and CurCutArea_MinX + ThisMacCanCutPosMax_X, and Y between 0 and
            // ThisMacCanCutPosMax_Y. Clicks outside leave the old start point unchanged.
            if (clickX_user < BZBCCtrl.CurCutArea_MinX + MachineParaList.ThisMacCanCutPosMax_X && clickX_user > BZBCCtrl.CurCutArea_MinX &&
                clickY_user < 0 + MachineParaList.ThisMacCanCutPosMax_Y && clickY_user > 0)
            {
                // The start point is stored in user coordinates, so it does not depend on later
                // zoom or pan.
                BZBCCtrl.CutDingWeiX = clickX_user;
                BZBCCtrl.CutDingWeiY = clickY_user;
            }
        }

        /// <summary>
        /// 取消所有选中区域
        /// </summary>
        public void BZBC_CancelAll()
        {
            // Clears the auto-cut list and the manual selection, and resets the current cut locus
            // index to -1.
            BZBCCtrl.WillCutLocus.Clear();//取消自动裁切

            Global.BZBC_Note_Cur.CutedLocus.Clear();//左键选择的图形取消选中
            Global.BZBC_Note_Cur.CurCutingLocus = -1;//直接设置当前正在裁的图形号为-1
        }
        public void BZBC_UseLastData()
        {
            // The current selection is replaced, not merged: it is cleared first and then filled
            // with the backup indices.
            Global.BZBC_Note_Cur.CutedLocus.Clear();
            foreach (int l in Global.BZBC_Note_BackUp.CutedLocus)
            {
                Global.BZBC_Note_Cur.CutedLocus.Add(l);
            }
        }



        /// <summary>
        /// Toggles each locus that has at least one path point strictly inside the dragged
        /// rectangle, in user coordinates.
        /// </summary>
        public void RectChoose(double startx, double starty, double endx, double endy)    //辅助函数
        {
            // Sorts the corners so x1 ≤ x2 and y1 ≤ y2 whichever way the rectangle was dragged.
            double x1 = startx < endx ? startx : endx;
            double x2 = startx > endx ? startx : endx;
            double y1 = starty < endy ? starty : endy;
            double y2 = starty > endy ? starty : endy;
            // A locus whose bounding box does not overlap the rectangle is skipped before its
            // points are scanned.
            for (int i = 0; i < CtrlCenter.CurFileData.LocusList.Count; i++)
            {
                //通过包围矩形来减少计算
                if (CtrlCenter.CurFileData.LocusList[i].B_Rect.MaxX < x1 ||
                   CtrlCenter.CurFileData.LocusList[i].B_Rect.MinX > x2 ||
                   CtrlCenter.CurFileData.LocusList[i].B_Rect.MaxY < y1 ||
                   CtrlCenter.CurFileData.LocusList[i].B_Rect.MinY > y2)
                {
                    continue;
                }
                // b is reset for each locus and stops both point loops at the first point inside,
                // so each locus is toggled at most once per call.
                bool b = false;
                foreach (OnePosList j in CtrlCenter.CurFileData.LocusList[i].PosList)
                {
                    foreach (LocusPos k in j.PosList)
                    {
                        // Strict comparisons: points lying exactly on the rectangle edge do not
                        // count.
                        if (k.Pos.X > x1 && k.Pos.X < x2 &&
                            k.Pos.Y > y1 && k.Pos.Y < y2)
                        {
                            // Toggles like a click: a locus that was selected becomes unselected.
                            if (Global.BZBC_Note_Cur.CutedLocus.Contains(i))
                                Global.BZBC_Note_Cur.CutedLocus.Remove(i);
                            else
                                Global.BZBC_Note_Cur.CutedLocus.Add(i);
                            b = true;
                        }
                        if (b) break;
                    }
                    if (b) break;
                }
            }
        }
        private bool ClickInRect(OneLocus locus, double ClickX, double ClickY)    //辅助函数
        {
            // A null locus counts as not hit.
            if (locus == null) return false;        //空图元

            // Strict bounds, so a click exactly on the bounding-box edge counts as outside.
            if (ClickX < locus.B_Rect.MaxX && ClickX > locus.B_Rect.MinX &&
                ClickY < locus.B_Rect.MaxY && ClickY > locus.B_Rect.MinY)
                return true;
            else return false;
        }
        /// <summary>
        /// Counts crossings between segment StartPos–EndPos and a ray cast upward (toward larger y)
        /// from (x,y). Returns 0, 1, or 2 when the segment is vertical, lies on the ray and both
        /// its ends are at or above the point.
        /// </summary>
        private int Isintersect(Point StartPos, Point EndPos, double x, double y)       //辅助函数
        {
            //射线方向是向上，加下微小量避免射线正好经过线段端点
            x += 1E-7;

            // x was shifted right by 1E-7 so the ray rarely passes exactly through a vertex. A
            // segment with both ends below the point cannot meet an upward ray.
            if (y - StartPos.Y > 0 && y - EndPos.Y > 0)
            {
                return 0;
            }
            else if ((x - StartPos.X) * (x - EndPos.X) > 0)
            {
                // The point's x lies outside the segment's x span.
                return 0;
            }
            else if ((x - StartPos.X) * (x - EndPos.X) == 0)
            {
                // x equals an endpoint's x: if the point is above both ends there is no crossing;
                // otherwise each endpoint on the ray line at or above the point counts once.
                if (y > StartPos.Y && y > EndPos.Y)
                {
                    return 0;
                }
                else if (x == StartPos.X && y <= StartPos.Y && x == EndPos.X && y <= EndPos.Y)
                {
                    // Both ends are on the ray line and above or at the point, so the segment is
                    // vertical and collinear with the ray; it counts as two crossings.
                    return 2;
                }
                else if (x == StartPos.X && y <= StartPos.Y)
                {
                    // Only the start endpoint is on the ray and at or above the point.
                    return 1;
                }
                else if (x == EndPos.X && y <= EndPos.Y)
                {
                    return 1;
                }
            }
            else
            {
                // x lies strictly inside the segment's x span. A horizontal segment is crossed
                // when it is at or above the point.
                if (EndPos.Y == StartPos.Y)
                {
                    if (y > StartPos.Y)
                        return 0;
                    else
                        return 1;
                }
                else
                {
                    // k and b are the slope and intercept of the segment's line; the denominator
                    // is non-zero because x is strictly between the endpoint x values.
                    double k = (StartPos.Y - EndPos.Y) / (StartPos.X - EndPos.X);
                    double b = StartPos.Y - k * StartPos.X;
                    // The ray crosses when the line's y at x is at or above the point. Example:
                    // segment (0,0)–(10,10) and point (5,2) give k=1, b=0, line y≈5 ≥ 2, so 1 is
                    // returned.
                    if (y > k * x + b)
                        return 0;
                    else
                        return 1;
                }
            }
            
            // Reached only when x equals an endpoint x but no endpoint case above matched.
            return 0;
        }

        /// <summary>
        /// Mirror of Isintersect with the ray cast downward (toward smaller y) and a 1E-10 shift of
        /// x. All comparisons are reversed, and vertical collinear segments again return 2.
        /// </summary>
        private int IsintersectDown(Point StartPos, Point EndPos, double X, double y)       //辅助函数
        {
            //射线方向向下，加下微小量使得一定在图形内的话得到的结果为奇数
            double x = X + 1E-10;
            // A segment with both ends above the point cannot meet a downward ray.
            if (y - StartPos.Y < 0 && y - EndPos.Y < 0)
                return 0;
            else if ((x - StartPos.X) * (x - EndPos.X) > 0)
                return 0;
            else if ((x - StartPos.X) * (x - EndPos.X) == 0)
            {
                // Endpoint cases: there is no crossing if the point is below both ends; otherwise
                // endpoints at or below the point on the ray line count.
                if (y < StartPos.Y && y < EndPos.Y)
                    return 0;
                else if (x == StartPos.X && y >= StartPos.Y && x == EndPos.X && y >= EndPos.Y)
                    return 2;
                else if (x == StartPos.X && y >= StartPos.Y)
                    return 1;
                else if (x == EndPos.X && y >= EndPos.Y)
                    return 1;
            }
            else
            {
                // A horizontal segment is crossed when it is at or below the point.
                if (EndPos.Y == StartPos.Y)
                {
                    if (y < StartPos.Y)
                        return 0;
                    else
                        return 1;
                }
                else
                {
                    double k = (StartPos.Y - EndPos.Y) / (StartPos.X - EndPos.X);
                    double b = StartPos.Y - k * StartPos.X;
                    // The line's y at x must be at or below the point for the downward ray to
                    // cross it.
                    if (y < k * x + b)
                        return 0;
                    else
                        return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Odd-even inside test over all path segments of the locus, after a bounding-box filter,
        /// with RLine segments subtracted.
        /// </summary>
        private bool ClickInPolygon(OneLocus locus, double x, double y)
        {
            if (locus == null) return false;
            // The cheap bounding-box test comes first; points outside it skip the segment scan.
            bool b = ClickInRect(locus, x, y);
            if (b)
            {
                // Sums upward-ray crossings over consecutive point pairs of every path, so a path
                // with n points gives n-1 segments. Example: square
                // (0,0),(10,0),(10,10),(0,10),(0,0) and point (5,5): only the top edge counts, so
                // the total is 1.
                int count = 0;
                for (int i = 0; i < locus.PosList.Count; i++)
                {
                    for (int j = 0; j < locus.PosList[i].PosList.Count - 1; j++)
                    {
                        int c = Isintersect(locus.PosList[i].PosList[j].Pos, locus.PosList[i].PosList[j + 1].Pos, x, y);
                        if (c != 0) count += c;
                    }
                }

                // An even upward count can come from crossings at shared vertices, so a downward
                // ray pass is added on top of the same counter.
                if (count % 2 == 0) //case aabb,,,,a,b为布局边上的点，在向上射线上，被认为是有两个交点的
                {

                    // Downward crossings add to the upward total instead of being counted
                    // separately.
                    for (int i = 0; i < locus.PosList.Count; i++)
                    {
                        for (int j = 0; j < locus.PosList[i].PosList.Count - 1; j++)
                        {
                            int c = IsintersectDown(locus.PosList[i].PosList[j].Pos, locus.PosList[i].PosList[j + 1].Pos, x, y);
                            if (c != 0) count += c;
                        }
                    }
                }
                // RLine segments are counted with the upward ray and subtracted from the total.
                for (int r = 0; r < locus.RLine.Count; r++)
                {
                    int rint = Isintersect(locus.RLine[r].StartPos, locus.RLine[r].EndPos, x, y);
                    if (rint != 0) count -= rint;
                }
                // Inside only when the final count is positive and odd; zero or a negative result
                // after the RLine subtraction means outside.
                if (count > 0)
                {
                    //奇点，在图形里
                    if (count % 2 != 0)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }
        #endregion
    }
}
