/*
 * Draws cutting-file graphics for three views: a main view, a preview view and a view whose
 * members end in _DuiGe. Each refresh method first loads its own minimum-corner offsets
 * (m_FileMinX/Y and their _Preview/_DuiGe twins) from the current file's bounding rectangle, and
 * the drawing helpers subtract those offsets before converting to screen pixels. RefreshShow
 * paints into an off-screen buffer and renders it at the end. It shows either queued related jobs
 * laid side by side, or the single current file with optional test overlays and a knife-head
 * marker during some cutting steps. A background loop, ShowDataThread, fills
 * GraphicsShowBufferList with lines, circles and strings, and RefreshShow_New replays the first
 * GraphicsShowBufferList_Length entries onto a Graphics object. The main view is guarded by
 * CutCtrl.FileShow, while the other views use their own lock objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CutControl
{
    ///<summary>
    ///  类说明：负责图形显示
    /// </summary>
    public partial class FormShow
    {
        private const double ZOOMSCALE = 1.2;			// 放大，缩小倍率
        private const int NUMSIZE = 15;				// 序号字符串大小
        private const double CROSSSIZE = 6;			// 十字叉横线大小
        private const double KnifeHeadSIZE = 30;           //　电动刀头
        private const double POINTSIZE = 6;			// 坐标点显示大小
        private const double ZOOMINRANGE = 4000000;	//允许放大绘图点数
        private const double ZOOMOUTRANGE = 0.2;		// 允许缩小图形范围

        // 刷新点击数据池
        private const int POOLSIZE = 4;
        // 删除线边界判定点击范围　修改：2009.12.3　9:41
        private const int POINTCLICKDIS = 10;
        //删除线边界判定点击范围
        private const int LINECLICKDIS = 10;
        // 标示顺序号字体大小
        private const int FONTSIZE = 10;
        // 顺时针旋转最少需要拖动鼠标象素数
        private const int ROTATELEASTKDIS = 15;

        ///<summary>
        ///显示　线上点
        ///</summary>
        private const int LINECAPSIZE = 5;
        ///<summary>
        ///　坐标原点
        ///</summary>
        private const int COOR_X = 40;
        private const int COOR_Y = 40;
        ///<summary>
        ///  坐标尺寸
        ///</summary>
        private const int COOR_SIZE = 10;
        private const int COOR_X_WIDTH = 40;
        private const int COOR_Y_HEIGHT = 40;
        // great　icon 设计检查判断用的鼠标接近对象的像素数
        private const int CUR_CHECKPIKES = 15;
        // 画图使用的笔粗
        private const float PENWIDTH = 1.0f;

        /// <summary>
        /// NoteMousePos writes these four corners without redrawing. RefreshShow and ShowDataThread
        /// read them only in MeasureDis mode, to draw the measuring line from start to end.
        /// </summary>
        private int RectStartX, RectStartY, RectEndX, RectEndY;	//鼠标拉框定义区域开始坐标和结束坐标
        /// <summary>
        /// These corners are drawn by RefreshShow only while m_drawRect is true. DrawRectEnable
        /// sets the corners and the flag together, while DrawRectDisable clears only the flag, so
        /// the old corners stay stored but are not drawn.
        /// </summary>
        private int m_rectStartX, m_rectStartY, m_rectEndX, m_rectEndY;
        /// <summary>
        /// Preview counterpart of the rectangle above. RefreshShow_Preview draws it only while
        /// m_drawRect_Preview is true and a preview file is loaded.
        /// </summary>
        private int m_rectStartX_Preview, m_rectStartY_Preview, m_rectEndX_Preview, m_rectEndY_Preview;
        private Boolean m_drawRect = false;
        private Boolean m_drawRect_Preview = false;
        /// <summary>
        /// Shared pen whose color RefreshShow overwrites with the knife-head color before drawing
        /// the knife marker. Any later user of this pen inherits that color unless it sets its own.
        /// </summary>
        private Pen penDraw = new Pen(ColorPen.GetColor(ColorPen.Pen_Pole), 1.0f);		//坐标轴
        private Pen penDrawBlade = new Pen(Color.Green, 1.0f);		//坐标轴
        /// <summary>
        /// Inner lock held while the main view's file data is drawn. The outer lock for that view
        /// is CutCtrl.FileShow.
        /// </summary>
        private object refreshshow = new object();
        /// <summary>
        /// Inner locks for the preview and _DuiGe views. Each is taken inside that view's outer
        /// lock (FileShow_Preview or FileShow_DuiGe), always in that order.
        /// </summary>
        private object refreshshow_Preview = new object();
        private object refreshshow_DuiGe = new object();
        /// <summary>
        /// Outer locks for the preview and _DuiGe refreshes. They keep those views independent of
        /// CutCtrl.FileShow, so one view can redraw while the main view is busy.
        /// </summary>
        private object FileShow_Preview = new object();
        private object FileShow_DuiGe = new object();

        ///<summary>控制中心</summary>
        private CutCtrl CtrlCenter;
        ///<summary>>硬件接口</summary>
        private HardWareSet HardWare;

        // 临时保存英寸点
        double m_FileMinX = 0, m_FileMinY = 0, m_FileOffX_SomeFile = 0;
        /// <summary>
        /// Per-view minimum corners for the preview and _DuiGe views, loaded by their refresh
        /// methods so they never disturb the main view's values.
        /// </summary>
        double m_FileMinX_Preview = 0, m_FileMinY_Preview = 0;
        double m_FileMinX_DuiGe = 0, m_FileMinY_DuiGe = 0;

        System.Drawing.Graphics t_show11;
        Rectangle t_ClipRectangle;
        int t_xLen;
        int t_yLen;

        System.Drawing.Graphics show;

        public int MouseNowPosX;
        public int MouseNowPosY;

        private double m_transX;
        private double m_transY;
        private double m_transX_Preview;
        private double m_transY_Preview;
        private double m_transX_DuiGe;
        private double m_transY_DuiGe;

        /// <summary>
        /// Drawing commands produced by ShowDataThread. RefreshShow_New draws only indices below
        /// both Count and GraphicsShowBufferList_Length, so entries past the published length are
        /// ignored.
        /// </summary>
        public List<GraphicsShowBuffer_OneLine> GraphicsShowBufferList = new List<GraphicsShowBuffer_OneLine>();
        public int GraphicsShowBufferList_Length = 0;

        private Point m_pos1 = new Point();
        private Point m_pos2 = new Point();
        /// <summary>
        /// Inside its cutting branch, RefreshShow declares a local of the same name, which hides
        /// this field there.
        /// </summary>
        private TaskPos curTaskPos = new TaskPos();

        private int wg_pixel_Len_min = 5;
        private int wg_pixel_Len_max = 10;
        private int wg_font_Size = 10;
        private int wg_rect_Width = 20;
        private int wg_pixel_MinLength = 10;
        private int wg_pixel_FenGeNum = 5;
        private double wg_mm_MinLength = 0.1;

        private Color oldColor = new Color();
        private int btn_CheckPikes_Change = 1;
        private int btn_MoNi_Change = 1;

        private List<Point> pos = new List<Point>();
        private List<Point> posBlade = new List<Point>();
        private List<Point> pos_Aul = new List<Point>();
        private List<Point> posBlade_Aul = new List<Point>();

        private double zoomInScale = 1;
        private double zoomInScale_Preview = 1;
        private double zoomInScale_DuiGe = 1;
        private int rongyu = 100;

        /// <summary>
        /// Only stores the control center and hardware interface. Nothing is drawn until a refresh
        /// method is called.
        /// </summary>
        public FormShow(CutCtrl value, HardWareSet valueHard)
        {
            this.CtrlCenter = value;
            this.HardWare = valueHard;
        }

        /// <summary>
        /// Records the corners only; the next RefreshShow or ShowDataThread pass uses them if the
        /// mode is MeasureDis.
        /// </summary>
        public void NoteMousePos(int startx, int starty, int endx, int endy)
        {
            this.RectStartX = startx;
            this.RectStartY = starty;
            this.RectEndX = endx;
            this.RectEndY = endy;
        }

        /// <summary>
        /// True when no cut is running, more than one job is queued, and the first job has a
        /// relation other than None. For example, two queued jobs with the first related gives the
        /// side-by-side view, but the same queue during Cutting gives the single-file view.
        /// </summary>
        private bool isShowSomeFile()
        {
            if (CutCtrl.CurTask != SysRunStatus.Cutting
                && CtrlCenter.JobList.Count > 1 && CtrlCenter.JobList[0].CurRelation != ListRelation.None)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Same condition as isShowSomeFile, used by the background buffer loop.
        /// </summary>
        private bool isShowSomeFile_Thread()
        {
            if (CutCtrl.CurTask != SysRunStatus.Cutting
                && CtrlCenter.JobList.Count > 1 && CtrlCenter.JobList[0].CurRelation != ListRelation.None)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Redraws the main view into a buffer allocated for ClipRectangle, so the screen only
        /// changes at Render and never shows a half-drawn frame.
        /// </summary>
        public void RefreshShow(Graphics show11, Rectangle ClipRectangle, int xLen, int yLen)
        {
            // Holds CutCtrl.FileShow for the whole frame, so RefreshShow_New, which takes the same
            // lock, cannot replay the buffer list at the same moment.
            lock (CutCtrl.FileShow)
            {
                BufferedGraphicsContext bufferGraphics = BufferedGraphicsManager.Current;
                // All drawing below goes to the buffer's Graphics; show11 is touched only by
                // Render at the end.
                BufferedGraphics graphics = bufferGraphics.Allocate(show11, ClipRectangle);
                Graphics draw = graphics.Graphics;
                if (isShowSomeFile())
                {
                    // Stores the picture box size before drawing, since the screen/user
                    // conversions and the label position below read PicBoxWidth and PicBoxHeight.
                    CtrlCenter.PicBoxHeight = yLen;
                    CtrlCenter.PicBoxWidth = xLen;

                    // Sum of widths of the jobs actually drawn; used for the whole-distance label
                    // after the loop.
                    double width = 0;
                    for (int i = 0; i < CtrlCenter.JobList_Num; i++)
                    {
                        JobSheet JobSheetCur = CtrlCenter.JobList_Get(i);
                        JobSheet JobSheetPre = null;
                        if (i != 0)
                        {
                            JobSheetPre = CtrlCenter.JobList_Get(i - 1);
                        }
                        // The minimum corner is reloaded per job, so each job is drawn relative to
                        // its own bounding rectangle and then shifted by the running offset.
                        m_FileMinX = JobSheetCur.FileData.B_Rect.MinX;
                        m_FileMinY = JobSheetCur.FileData.B_Rect.MinY;

                        // The first job starts at offset 0; each later job adds the previous job's
                        // width. For example, widths 100 and 150 give offsets 0, 100 and 250 for
                        // three jobs.
                        if (i == 0)
                        {
                            m_FileOffX_SomeFile = 0;
                        }
                        else
                        {
                            // If a previous job sheet is missing, the method returns here before
                            // Render, so this frame is never shown.
                            if (JobSheetPre == null) return;
                            m_FileOffX_SomeFile += JobSheetPre.FileData.B_Rect.Width_X;
                        }
                        lock (refreshshow)
                        {
                            // The loop stops at the first job with no file data or with relation
                            // None. Later jobs are neither drawn nor added to width, even if they
                            // are related.
                            if (JobSheetCur.FileData != null && JobSheetCur.CurRelation != ListRelation.None)
                            {
                                Draw_SomeFile(draw, JobSheetCur.FileData, ClipRectangle, m_FileOffX_SomeFile,
                                    JobSheetCur.CurRelation, i == 0 ? true : false);
                                width += JobSheetCur.FileData.B_Rect.Width_X;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // The total width is shown at the horizontal center of the picture box, 20
                    // pixels from the top. The position is converted from screen to user
                    // coordinates, and the value is converted to the current display unit.
                    DrawWholeDis_SomeFile(draw, CtrlCenter.GetShowUnitData(width), ScreenToUser_XPos(CtrlCenter.PicBoxWidth / 2), ScreenToUser_YPos(20), Language.MachineParaForm_WholeDis, CtrlCenter.GetShowUnit());
                }
                else

                {
                    CtrlCenter.PicBoxHeight = yLen;
                    CtrlCenter.PicBoxWidth = xLen;

                    // Single-file view. With no current file, only the knife marker, measuring
                    // line, rectangle and encoder display below are drawn.
                    if (CtrlCenter.CurFileData != null)
                    {
                        m_FileMinX = CtrlCenter.CurFileData.B_Rect.MinX;
                        m_FileMinY = CtrlCenter.CurFileData.B_Rect.MinY;
                        lock (refreshshow)
                        {
                            // Rechecked inside the lock because another thread may replace
                            // CurFileData between the first test and taking the lock.
                            if (CtrlCenter.CurFileData != null)
                            {
                                Draw(draw, ClipRectangle, CtrlCenter.CurFileData);
                            }

                            //测试对称
                            if (((CutCtrl.ChuiZhiDuiChenTest || CutCtrl.ShuiPingDuiChenTest) && CutCtrl.TestDuiChen != null))
                            {
                                Draw3(draw, CutCtrl.TestDuiChen);
                            }

                            // Draws CurFileData_Show with the minimum corner lowered by 2, so
                            // after subtraction it appears 2 units right of and above the main
                            // file's coordinates. The saved values are restored afterwards for the
                            // drawing that follows.
                            if (CutCtrl.CurFileData_Show != null)
                            {
                                double MinX = m_FileMinX;
                                double MinY = m_FileMinY;

                                m_FileMinX -= 2;
                                m_FileMinY -= 2;

                                Draw(draw, ClipRectangle, CutCtrl.CurFileData_Show);
                                m_FileMinX = MinX;
                                m_FileMinY = MinY;
                            }

                            // The minimum corner is saved and restored around each test overlay,
                            // so everything after it still uses the main file's corner.
                            if (CtrlCenter.SplineTest_FileData != null)
                            {
                                double MinX = m_FileMinX;
                                double MinY = m_FileMinY;
                                Draw1(draw, CtrlCenter.SplineTest_FileData);
                                m_FileMinX = MinX;
                                m_FileMinY = MinY;
                            }

                            if (CtrlCenter.RemoveRepetLineTest_FileData != null)
                            {
                                double MinX = m_FileMinX;
                                double MinY = m_FileMinY;
                                Draw2(draw, CtrlCenter.RemoveRepetLineTest_FileData,
                                    CtrlCenter.RemoveRepetLineTest_LocusIndex);
                                m_FileMinX = MinX;
                                m_FileMinY = MinY;
                            }
                        }
                    }

                    //显示模拟裁片刀头位置
                    Point curTaskPos = new Point(); curTaskPos.X = 0; curTaskPos.Y = 0;
                    // The knife marker is shown only while cutting and only in the listed move,
                    // confirm and area-check steps.
                    if (CutCtrl.CurTask == SysRunStatus.Cutting
                        && (CtrlCenter.CurCutTask == CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T4_ConfirmSecPos_WaitDI
                        || CtrlCenter.CurCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI
                        || CtrlCenter.CurCutTask == CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T5_ConfirmThirdPos_WaitDI
                        || CtrlCenter.CurCutTask == CutTaskEnum.T6_AreaCheck_Move_WaitMDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T6_AreaCheck_Confirm_WaitDI
                        || CtrlCenter.CurCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI
                        || CtrlCenter.CurCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_Move_WaitMDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI
                        || CtrlCenter.CurCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI
                        || CtrlCenter.CurCutTask == CutTaskEnum.T55_SomeFile_NextOrgPos_WaitMDone

                        || CtrlCenter.CurCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Move_WaitMDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDone
                        || CtrlCenter.CurCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI)
                        )
                    {
                        // Needs at least one bed. The bed list is indexed by
                        // TaskList.CutIndex_Bed.
                        if (Global.BedList.Count > 0)
                        {
                            //从左边前进时，需要的？  纸平面坐标系->裁床坐标系 -> 指令的坐标
                            curTaskPos.X = HardWare.XCmdPos
                                + Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen - TaskList.CutIndex_CurBedOrgX;
                            curTaskPos.Y = HardWare.YCmdPos
                                + Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen - TaskList.CutIndex_CurBedOrgY;

                            //纸平面坐标系原点偏移
                            curTaskPos.X -= m_FileMinX;
                            curTaskPos.Y -= m_FileMinY;

                            //裸机 实际扩展量 与 其它数据计算出来的扩展量的偏差
                            curTaskPos.X = curTaskPos.X / CutCtrl.CurCutScaleX;
                            curTaskPos.Y = curTaskPos.Y / CutCtrl.CurCutScaleY;



                            //按床的原点旋转
                            if (Global.BedList.Count > TaskList.CutIndex_Bed)
                            {
                                double CenPosX = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                                double CenPosY = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                                RotatePos(-TaskList.CutIndex_CurBedAngle, CenPosX, CenPosY, ref curTaskPos.X, ref curTaskPos.Y);
                            }
                            else
                            {
                                RotatePos(-TaskList.CutIndex_CurBedAngle, 0, 0, ref curTaskPos.X, ref curTaskPos.Y);
                            }

                            //显示图形离刀机的距离
                            curTaskPos.X += MachineParaList.MAKERPilotLampPosX;
                            curTaskPos.Y += MachineParaList.MAKERPilotLampPosY;

                            penDraw.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                            DrawCutKnife(draw, curTaskPos, penDraw);
                        }
                    }
                }

                // Measuring line between the corners recorded by NoteMousePos, drawn in MeasureDis
                // mode only.
                if (CtrlCenter.CurOperMode == CurrentOperMode.MeasureDis)
                    DrawCalZizeLine(draw, RectStartX, RectStartY, RectEndX, RectEndY);

                // Drawn after the file so the selection rectangle appears on top.
                if (m_drawRect) DrawRect(draw, m_rectStartX, m_rectStartY, m_rectEndX, m_rectEndY);

                //显示编码盘信息
                DrawBianMaPan(draw);

                // In test mode, red reference lines run from x 0 to 10000 at y = i and y = i + 0.5
                // for i from -10 to 9, skipping i = 0. That gives lines at -10, -9.5, …, -0.5, 1,
                // 1.5, …, 9.5, with none at 0 or 0.5.
                if (CutCtrl.IsTest)
                {
                    pen.Width = 1;
                    pen.Color = Color.Red;
                    for (int i = -10; i < 10; i++)
                    {
                        if (i == 0) continue;
                        DrawLine(draw, UserToScreen_XPos(-m_FileMinX),
                            UserToScreen_YPos(i - m_FileMinY), UserToScreen_XPos(10000 - m_FileMinX),
                            UserToScreen_YPos(i - m_FileMinY), pen);
                        DrawLine(draw, UserToScreen_XPos(-m_FileMinX),
                            UserToScreen_YPos(i + 0.5 - m_FileMinY), UserToScreen_XPos(10000 - m_FileMinX),
                            UserToScreen_YPos(i + 0.5 - m_FileMinY), pen);
                    }

                    // A clear request empties both the raw and averaged sample lists and resets
                    // the request flag, so it acts once.
                    if (CtrlCenter.JiuPianTest_IsClear)
                    {
                        adcList.Clear();
                        CtrlCenter.JiuPianTest_IsClear = false;
                        adcList_Aver.Clear();
                    }

                    // While sampling is started, each refresh appends one ADC1 reading, so the
                    // sampling rate follows the refresh rate.
                    if (CtrlCenter.JiuPianTest_IsStart)
                    {
                        double value = CutCtrl.ADC1;
                        adcList.Add(value);
                    }
                    // Past 100000 samples the raw list starts over from empty instead of
                    // scrolling.
                    if (adcList.Count > 100000)
                        adcList.Clear();


                    pen.Color = Color.White;
                    pen.Width = 2;
                    // Each sample sits 0.05 user units right of the previous one, so 20 samples
                    // span one unit and 100 samples span 5 units.
                    for (int i = 0; i < adcList.Count - 1; i++)
                    {
                        DrawLine(draw, UserToScreen_XPos(i * 0.05 - m_FileMinX),
                            UserToScreen_YPos(adcList[i] - m_FileMinY),
                            UserToScreen_XPos((i + 1) * 0.05 - m_FileMinX),
                            UserToScreen_YPos(adcList[i + 1] - m_FileMinY), pen);
                    }

                    // Once more than five samples exist, each refresh adds the mean of the last
                    // five raw samples. For example, readings 1, 2, 3, 4, 5 give 3. The average
                    // list therefore grows one entry per refresh.
                    if (adcList.Count > 5)
                    {
                        int nowIndex = adcList.Count - 1;
                        double adc_Aver = (adcList[nowIndex] + adcList[nowIndex - 1] + adcList[nowIndex - 2] +
                            adcList[nowIndex - 3] + adcList[nowIndex - 4]) / 5;
                        adcList_Aver.Add(adc_Aver);
                        if (adcList_Aver.Count > 100000)
                            adcList_Aver.Clear();

                        pen.Color = Color.Yellow;
                        pen.Width = 2;
                        for (int i = 0; i < adcList_Aver.Count - 1; i++)
                        {
                            DrawLine(draw, UserToScreen_XPos(i * 0.05 - m_FileMinX),
                                UserToScreen_YPos(adcList_Aver[i] - m_FileMinY),
                                UserToScreen_XPos((i + 1) * 0.05 - m_FileMinX),
                                UserToScreen_YPos(adcList_Aver[i + 1] - m_FileMinY), pen);
                        }
                        // The latest average is printed near the bottom center of the picture box
                        // in the averaged line's color.
                        DrawString(draw, CtrlCenter.PicBoxWidth / 2, CtrlCenter.PicBoxHeight - 50, pen.Color, pen.Color, 30, "纠偏平均值：" + adc_Aver.ToString());
                    }

                }

                // Copies the finished buffer to show11; after this the buffer and its Graphics are
                // released.
                graphics.Render(show11);
                graphics.Dispose(); //释放它之前构造的对象
                draw.Dispose();

            }
        }

        /// <summary>
        /// Replays the command list straight onto show11 with no off-screen buffer. Any exception
        /// ends the replay silently, leaving whatever was already drawn.
        /// </summary>
        public void RefreshShow_New(Graphics show11, Rectangle ClipRectangle, int xLen, int yLen)
        {
            try
            {
                lock (CutCtrl.FileShow)
                {
                    Pen penTemp;
                    // Bounded by both Count and the published length, so a length larger than the
                    // list cannot index past its end.
                    for (int i = 0; i < GraphicsShowBufferList.Count && i < GraphicsShowBufferList_Length; i++)
                    {
                        switch (GraphicsShowBufferList[i].Type)
                        {
                            case GraphicsShowBuffer_OneLineType.Circle:
                                // x and y are the top-left corner of the ellipse's bounding box,
                                // and Size is both its width and height, so a circle of diameter
                                // Size is drawn.
                                penTemp = new Pen(GraphicsShowBufferList[i].color);
                                show11.DrawEllipse(penTemp, (float)GraphicsShowBufferList[i].x, (float)GraphicsShowBufferList[i].y,
                                      (float)GraphicsShowBufferList[i].Size, (float)GraphicsShowBufferList[i].Size);
                                break;
                            case GraphicsShowBuffer_OneLineType.Line:
                                penTemp = new Pen(GraphicsShowBufferList[i].color);
                                List<PointF> tempPoss = new List<PointF>();
                                // Uses only the first Poss_Length points. DrawLines joins each
                                // consecutive pair, so n points give n−1 segments.
                                for (int j = 0; j < GraphicsShowBufferList[i].poss.Count && j < GraphicsShowBufferList[i].Poss_Length; j++)
                                {
                                    tempPoss.Add(new PointF((float)GraphicsShowBufferList[i].poss[j].X, (float)GraphicsShowBufferList[i].poss[j].Y));
                                }
                                show11.DrawLines(penTemp, tempPoss.ToArray());
                                break;
                            case GraphicsShowBuffer_OneLineType.Str:
                                // The font size is Size in points, the Font constructor's default
                                // unit. The shared brush takes the entry's color before the text
                                // is drawn.
                                Font f = new Font("宋体", (float)GraphicsShowBufferList[i].Size, FontStyle.Regular);
                                brush.Color = GraphicsShowBufferList[i].color;
                                penTemp = new Pen(GraphicsShowBufferList[i].color);
                                show11.DrawString(GraphicsShowBufferList[i].Name, f, brush,
                                (float)GraphicsShowBufferList[i].x,
                               (float)GraphicsShowBufferList[i].y);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// 缓存生成线程函数
        /// </summary>
        private void ShowDataThread()
        {
            while (true)
            {
                if (CutCtrl.IsExitSystem) return;
                // Resetting the pass counter makes this pass write its commands from index 0
                // again.
                GraphicsShowBufferList_Length_Thread = 0;

                if (isShowSomeFile_Thread())
                {
                }
                else

                {
                    if (CtrlCenter.CurFileData != null)
                    {
                        // The minimum corner is shared with RefreshShow, so both paths load it
                        // from the current file before drawing.
                        m_FileMinX = CtrlCenter.CurFileData.B_Rect.MinX;
                        m_FileMinY = CtrlCenter.CurFileData.B_Rect.MinY;
                        if (CtrlCenter.CurFileData != null)
                        {
                            Draw_Thread(CtrlCenter.CurFileData);
                        }
                    }
                }

                if (CtrlCenter.CurOperMode == CurrentOperMode.MeasureDis)
                    DrawCalZizeLine_Thread(RectStartX, RectStartY, RectEndX, RectEndY);
                DrawBianMaPan_Thread();
                // The length is copied only at the end of each pass, so RefreshShow_New uses the
                // count from the last finished pass.
                GraphicsShowBufferList_Length = GraphicsShowBufferList_Length_Thread;
            }
        }

        /// <summary>
        /// Rotates the point by angle degrees about (CenPosX, CenPosY), counterclockwise in a y-up
        /// frame. For example, angle 90 about (0,0) turns (1,0) into about (0,1), with
        /// floating-point error near 1e-16.
        /// </summary>
        private void RotatePos(double angle, double CenPosX, double CenPosY,
            ref double posx, ref double posy)
        {
            //绕原点旋转
            double tPosX = posx - CenPosX;
            double tPosY = posy - CenPosY;
            posx = tPosX * Math.Cos(angle * Math.PI / 180.0)
                - tPosY * Math.Sin(angle * Math.PI / 180.0) + CenPosX;
            posy = tPosX * Math.Sin(angle * Math.PI / 180.0)
                + tPosY * Math.Cos(angle * Math.PI / 180.0) + CenPosY;

            //绕图形原点旋转
            //(x-a)^2 + (y-b)^2 = R^2;
            //(x'-a)^2 + (y'-b)^2 = R^2;
            //x' = (x_)cosA - (y_)sinA + a
            //y' = (x_)sinA + (y_)cosA + b
        }

        /// <summary>
        /// Draws the preview directly onto the given Graphics with no buffering. The size is
        /// recorded even when no preview file is loaded.
        /// </summary>
        public void RefreshShow_Preview(Graphics show, int xLen, int yLen)
        {
            lock (FileShow_Preview)
            {
                CtrlCenter.PicBoxHeight_Preview = yLen;
                CtrlCenter.PicBoxWidth_Preview = xLen;
                if (CtrlCenter.CurFileData_Preview != null)
                {
                    m_FileMinX_Preview = CtrlCenter.CurFileData_Preview.B_Rect.MinX;
                    m_FileMinY_Preview = CtrlCenter.CurFileData_Preview.B_Rect.MinY;
                    lock (refreshshow_Preview)
                    {
                        if (CtrlCenter.CurFileData_Preview != null)
                        {
                            Draw_Preview(show, CtrlCenter.CurFileData_Preview);
                        }
                    }

                    // The preview rectangle is drawn only when a preview file exists; with no
                    // file, an enabled rectangle is not shown.
                    if (m_drawRect_Preview) DrawRect_Preview(show, m_rectStartX_Preview, m_rectStartY_Preview, m_rectEndX_Preview, m_rectEndY_Preview);
                }
            }
        }

        /// <summary>
        /// Same flow as the preview refresh, using the _DuiGe file, size and minimum corner, but
        /// without a selection rectangle.
        /// </summary>
        public void RefreshShow_DuiGe(Graphics show, int xLen, int yLen)
        {
            lock (FileShow_DuiGe)
            {
                CtrlCenter.PicBoxHeight_DuiGe = yLen;
                CtrlCenter.PicBoxWidth_DuiGe = xLen;
                if (CtrlCenter.CurFileData_DuiGe != null)
                {
                    m_FileMinX_DuiGe = CtrlCenter.CurFileData_DuiGe.B_Rect.MinX;
                    m_FileMinY_DuiGe = CtrlCenter.CurFileData_DuiGe.B_Rect.MinY;
                    lock (refreshshow_DuiGe)
                    {
                        if (CtrlCenter.CurFileData_DuiGe != null)
                        {
                            Draw_DuiGe(show, CtrlCenter.CurFileData_DuiGe);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes effect at the next RefreshShow; calling this does not redraw.
        /// </summary>
        public void DrawRectEnable(int sx, int sy, int ex, int ey)
        {
            this.m_rectStartX = sx;
            this.m_rectStartY = sy;
            this.m_rectEndX = ex;
            this.m_rectEndY = ey;
            this.m_drawRect = true;

        }
        public void DrawRectEnable_Preview(int sx, int sy, int ex, int ey)
        {
            this.m_rectStartX_Preview = sx;
            this.m_rectStartY_Preview = sy;
            this.m_rectEndX_Preview = ex;
            this.m_rectEndY_Preview = ey;

            this.m_drawRect_Preview = true;
        }

        /// <summary>
        /// Clears only the flag; the stored corners remain until the next DrawRectEnable.
        /// </summary>
        public void DrawRectDisable()
        {
            this.m_drawRect = false;
        }
        public void DrawRectDisable_Preview()
        {
            this.m_drawRect_Preview = false;
        }

        //多文件显示
        void Draw_SomeFile(Graphics draw, OneCutData dataList, Rectangle ClipRectangle, double offx, ListRelation rela, Boolean isFirFile)
        {
            DrawMachineLine_SomeFile(draw, dataList, offx, rela, isFirFile);
            DrawLocus_SomeFile(draw, dataList, ClipRectangle, offx);
            DrawMeasureDis(draw);
            DrawFileName_SomeFile(draw, dataList, offx);
        }

        /// <summary>
        /// Draws the single file in layer order. The tool banner comes last so it sits above the
        /// file and the task message.
        /// </summary>
        void Draw(Graphics draw, Rectangle ClipRectangle, OneCutData dataList)
        {
            DrawMoNiArea(draw, dataList);
            DrawResidualClothLine(draw, dataList);
            DrawMachineLine(draw, dataList);
            DrawLocus(draw, ClipRectangle, dataList);
            DrawMeasureDis(draw);
            DrawFileName(draw, dataList);

            DrawTaskMsg(draw, dataList);

            DrawMoNi_Cross_Or_Knife(draw);
        }

        /// <summary>
        /// Buffer-building counterpart of Draw with the same layer order, but without the tool
        /// banner.
        /// </summary>
        void Draw_Thread(OneCutData dataList)
        {
            DrawMoNiArea_Thread( dataList);
            DrawResidualClothLine_Thread(dataList);
            DrawMachineLine_Thread(dataList);
            DrawLocus_Thread( dataList);
            DrawMeasureDis_Thread();
            DrawFileName_Thread(dataList);

            DrawTaskMsg_Thread(dataList);
        }

        /// <summary>
        /// During cutting in the listed positioning, confirm and area-check steps, a banner at
        /// (10,10) shows whether the cross light or the knife is used. The choice follows
        /// CutCtrl.UseTool_MoNi.
        /// </summary>
        public void DrawMoNi_Cross_Or_Knife(Graphics draw)
        {
            if (CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                if (CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_MoveToDingWeiDian_Load
                    || CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_MoveToDingWeiDian_WaitDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T4_ConfirmSecPos_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_Move_WaitMDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T53_SomeFile_AreaCheck_Move_WaitMDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T5_ConfirmThirdPos_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone
                    || CtrlCenter.CurCutTask == CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T6_AreaCheck_Confirm_WaitDI
                    || CtrlCenter.CurCutTask == CutTaskEnum.T6_AreaCheck_Move_WaitMDone
                    )
                {
                    if (CutCtrl.UseTool_MoNi == UseTool_MoNi_Enum.Cross)
                        DrawString(draw, 10, 10, Color.White, Color.White, 24, "☆☆☆☆当前使用  十字光标灯  进行巡边和模拟裁片☆☆☆☆");
                    else
                        DrawString(draw, 10, 10, Color.White, Color.White, 24, "☆☆☆☆当前使用  裁刀  进行巡边和模拟裁片☆☆☆☆");
                }
            }
        }

        /// <summary>
        /// 显示任务框内的提示
        /// </summary>
        /// <param name="draw"></param>
        public void DrawTaskMsg(Graphics draw, OneCutData dataList)
        {
            // Nothing is shown unless BZBC is enabled. Text is drawn only during cutting in the
            // two BZBC setup steps, each with its own instructions; every other step draws
            // nothing.
            if (!Global.BZBC_IsEnable) return;

            if (CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus
    && CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                DrawString(draw, 10, 10, Color.White, Color.White, 12,
                    "请设定已经切割过的裁片+" + Environment.NewLine
                    + "方式1:使用CTRL+鼠标左键点选、框选裁片" + Environment.NewLine
                    + "方式2:使用CTRL+Q：使用上次的切割数据" + Environment.NewLine
                    + "方式3:使用CTRL+W：取消选择所有裁片" + Environment.NewLine);
            }
            else if (CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetMoNiPoint
                && CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                DrawString(draw, 10, 10, Color.White, Color.White, 12,
                    "请设定定位点+" + Environment.NewLine
                    + "方式1:使用CTRL+鼠标左键选择一个定位点" + Environment.NewLine
                    + "请在限定框内选择,建议选择一个切割过的裁片的转角处" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Adds the same instruction text as DrawTaskMsg to GraphicsShowBufferList instead of
        /// drawing it.
        /// </summary>
        public void DrawTaskMsg_Thread( OneCutData dataList)
        {
            if (!Global.BZBC_IsEnable) return;

            if (CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus
    && CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                DrawString_Thread(GraphicsShowBufferList, 10, 10, Color.White, Color.White, 12,
                    "请设定已经切割过的裁片+" + Environment.NewLine
                    + "方式1:使用CTRL+鼠标左键点选、框选裁片" + Environment.NewLine
                    + "方式2:使用CTRL+Q：使用上次的切割数据" + Environment.NewLine
                    + "方式3:使用CTRL+W：取消选择所有裁片" + Environment.NewLine);
            }
            else if (CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetMoNiPoint
                && CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                DrawString_Thread(GraphicsShowBufferList, 10, 10, Color.White, Color.White, 12,
                    "请设定定位点+" + Environment.NewLine
                    + "方式1:使用CTRL+鼠标左键选择一个定位点" + Environment.NewLine
                    + "请在限定框内选择,建议选择一个切割过的裁片的转角处" + Environment.NewLine);
            }
        }

        /// <summary>
        /// 显示模拟裁片的边界
        /// </summary>
        /// <param name="draw"></param>
        private void DrawMoNiArea(Graphics draw, OneCutData dataList)
        {
            // Both parts of this method depend on BZBC being enabled, including the locating
            // marker drawn further down.
            if (!Global.BZBC_IsEnable) return;

            if (CtrlCenter.CurCutTask == CutTaskEnum.T1_BZBC_SetMoNiPoint
      && CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                // The pen is shared with later drawing calls, so its width is saved here and
                // restored once the rectangle is drawn.
                float oldWidth = pen.Width;
                pen.Width = 4;

                // The area's left edge is the leftmost X of the uncut locus, moved by the bed's
                // screen minimum. For example, 1500 with a bed minimum of 500 gives 1000, so the
                // area spans 1000 to 1000 + ThisMacCanCutPosMax_X.
                double x = BZBCCtrl.MinX_NotCutLocus(dataList);
                x -= Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;

                // Besides drawing, this stores the computed left edge in BZBCCtrl.CurCutArea_MinX.
                BZBCCtrl.CurCutArea_MinX = x;
                DrawLine(draw, UserToScreen_XPos(x),
                    UserToScreen_YPos(0), UserToScreen_XPos(x),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);
                //显示右边的线条
                DrawLine(draw, UserToScreen_XPos(x + MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(0), UserToScreen_XPos(x + MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);
                //显示上下的横线
                DrawLine(draw, UserToScreen_XPos(x),
                    UserToScreen_YPos(0), UserToScreen_XPos(x + MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(0), pen);
                DrawLine(draw, UserToScreen_XPos(x),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), UserToScreen_XPos(x + MachineParaList.ThisMacCanCutPosMax_X),
                    UserToScreen_YPos(MachineParaList.ThisMacCanCutPosMax_Y), pen);

                pen.Width = oldWidth;
            }

            // Whenever cutting runs with BZBC enabled, the locating point is marked with a
            // KnifeHeadSIZE circle and a size-45 cross drawn with a 5-pixel pen. The width is then
            // restored for the shared pen.
            if (CutCtrl.CurTask == SysRunStatus.Cutting)
            {
                pen.Color = ColorPen.GetColor(ColorPen.Pen_KnifeHeadPos);
                float oldWidth = pen.Width;
                pen.Width = 5;
                DrawCircle(draw, pen.Color, UserToScreen_XPos(BZBCCtrl.CutDingWeiX), UserToScreen_YPos(BZBCCtrl.CutDingWeiY), KnifeHeadSIZE);
                DrawCross(draw, pen, UserToScreen_XPos(BZBCCtrl.CutDingWeiX), UserToScreen_YPos(BZBCCtrl.CutDingWeiY), 45);
                pen.Width = oldWidth;
            }

        }
       
    }
}
