/*
 * Holds the cut controller's shared state (stopwatches, flags, task and debug-task enums, job
 * list), together with helpers that switch the cut head off, pass axis positions and speeds
 * through from HardWare, measure a cut file's bounds and path length, handle alarms and store the
 * last cut origin. GetCurCutBoundRect writes each locus's B_Rect, the file's B_Rect and the
 * CurCut* fields, and GetBoundRect and GetCurCutFileInfo later read those rectangles back rounded
 * to two decimals. HardWareSet_AlarmMsg sets Global.curInfo to a G-code alarm and then runs
 * AlarmDeal, which stops motion, resets outputs and appends an alarm history entry under
 * alarmDealLock. LastCutOrgXY_Write and LastCutOrgXY_Read each make sure the info directory exists
 * first, create the INI handle lazily and then reuse it. The origin properties clamp what they are
 * given, so values read back from the INI file are clamped too.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Diagnostics;
using adtoCommon;
using System.Management;
using AdToModbus;
namespace CutControl
{
    public partial class CutCtrl
    {
        public int renzhegnCheckTimeMax = 600;
        public int renzhegnCheckTime = 0;
        private System.Timers.Timer SysTimer = new System.Timers.Timer(); 
        private bool m_gcodeMotionDone = false;
        /// <summary>
        /// In this file only WaitVacuumMoveNomal_ChangeToFalse is used among these stopwatches;
        /// AlarmDeal stops it and does not reset it.
        /// </summary>
        private System.Diagnostics.Stopwatch WaitVacuumMoveNomal_ChangeToFalse = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch dilosetime_knife_Watch_UP = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch dilosetime_knife_Watch_DOWN = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch dilosetime_Pubch_Watch_UP = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch dilosetime_Pubch_Watch_DOWN = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch waitVaccumRunNormal_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch dilosetime_Grand_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch dilosetime_CoolKnife_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch divalidtime_Grand_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch axisLosePulse_X_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch axisLosePulse_Y_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch axisLosePulse_Z_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch axisLosePulse_U_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch dilosetime_WaitVacuumMoveNomal_Watch = new System.Diagnostics.Stopwatch();
        private bool diLoseTime_Knife_UP = false;
        private bool diLoseTime_Knife_DOWN = false;
        private bool diLoseTime_Pubch_UP = false;
        private bool diLoseTime_Pubch_DOWN = false;
        private bool diLoseTime_Grand = false;
        private bool diLoseTime_CoolKnife = false;
        private bool diValidTime_Grand = false;
        private bool diValidTime_CoolKnife = false;
        private bool axisLosePulse_X = false;
        private bool axisLosePulse_Y = false;
        private bool axisLosePulse_Z = false;
        private bool axisLosePulse_U = false;
        private bool diLoseTime_WaitVacuumMoveNomal = false;
        /// <summary>
        /// These limits start at 10000 and 6000, and nothing in this file reads them.
        /// </summary>
        private int maxdiLoseTime = 10000;
        private int maxaxisLosePulse = 6000;
        /// <summary>
        /// AlarmDeal tests these three task stopwatches and calls StopWatch once if any of them is
        /// running.
        /// </summary>
        private System.Diagnostics.Stopwatch TaskList_Cut_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch TaskList_ChangeBed_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch TaskList_Additional_Watch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch PressForever = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Stops the U axis and the vacuum, then drives the head outputs to false. Most writes are
        /// gated by a factory or cut parameter flag, so a write is skipped when its flag is off.
        /// The knife-down output is cleared in every case, and it is cleared last.
        /// </summary>
        public static void CutHeadInitStatus()//电剪头归零
        {
            // The U axis is stopped before any output is switched, with UAcc and twice UAcc passed
            // to UStop.
            HardWare.UStop(MachineParaList.UAcc, 2 * MachineParaList.UAcc);
            Vaccum_Stop();
            // The intake valve is closed only on the EH_01, EH_02 and EL_01 system versions; other
            // versions leave it as it is.
            if (FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02||FactoryParaList.MachineSystemVersion==SystemVersion.EL_01) HardWareSet.DO_Vacuum_IntakeValve.Value = false;
            if (FactoryParaList.PunchExit) HardWareSet.DO_Head_PoleMotorMove.Value = false;

            grandWheelMoveStop();

            CoolKnifeStop();
            if (FactoryParaList.PunchExit) HardWareSet.DO_Head_PuncheHole_Down.Value = false;
            // This output is gated by its own Enable flag instead of a factory parameter.
            if (HardWareSet.DO_Head_Grind.Enable) HardWareSet.DO_Head_Grind.Value = false;
            // Both conditions must hold: the lock output is cleared only when IsUsePlatenLock and
            // LockPlatenExit are both true.
            if (CutParaList.IsUsePlatenLock)
                if (FactoryParaList.LockPlatenExit) HardWareSet.DO_Head_LockPlaten.Value = false;
            if (FactoryParaList.PlatenExit) HardWareSet.DO_Head_Platen_Down.Value = false;
            HardWareSet.DO_Head_Knife_Down.Value = false;
        }
        #region 数据区 ，用于激光跟踪
        double m_Debug_GrandTest_WidthBef = 8;
        double m_Debug_GrandTest_WidthAft = 4;
        int grandTestNum = 400;
        private Debug_GrandTestEnum m_Debug_GrandTestTask = Debug_GrandTestEnum.None;
        #endregion

        public uint GT_SetDiReverseCount_num1 = 0;
        public uint GT_SetDiReverseCount_num2 = 0;
        #region 9轴命令位置
        /// <summary>
        /// Copies the eight command positions X, Y, Z, U, A, B, C and D from HardWare into the ref
        /// arguments. Whatever values the arguments held on entry are ignored and overwritten.
        /// </summary>
        public void GetCmdPos(ref double XPos, ref double YPos, ref double ZPos, ref double UPos, ref double APos,
            ref double BPos, ref double CPos, ref double DPos)
        {
            XPos = HardWare.XCmdPos;
            YPos = HardWare.YCmdPos;
            ZPos = HardWare.ZCmdPos;
            UPos = HardWare.UCmdPos;
            APos = HardWare.ACmdPos;
            BPos = HardWare.BCmdPos;
            CPos = HardWare.CCmdPos;
            DPos = HardWare.DCmdPos;
        }
        #endregion 
        #region 9轴命令位置2
        /// <summary>
        /// Static read-only pass-throughs: each read queries HardWare at that moment, and nothing
        /// is cached here.
        /// </summary>
        public static double XCmdPos { get { return HardWare.XCmdPos; } }
        public static double YCmdPos { get { return HardWare.YCmdPos; } }
        public static double ZCmdPos { get { return HardWare.ZCmdPos; } }
        public static double UCmdPos { get { return HardWare.UCmdPos; } }
        public static double ACmdPos { get { return HardWare.ACmdPos; } }
        public static double BCmdPos { get { return HardWare.BCmdPos; } }
        public static double CCmdPos { get { return HardWare.CCmdPos; } }
        public static double DCmdPos { get { return HardWare.DCmdPos; } }
        #endregion
        #region
        /// <summary>
        /// Same pass-through pattern as the command positions, but for the Aul positions of the
        /// eight axes.
        /// </summary>
        public static double XAulPos { get { return HardWare.XAulPos; } }
        public static double YAulPos { get { return HardWare.YAulPos; } }
        public static double ZAulPos { get { return HardWare.ZAulPos; } }
        public static double UAulPos { get { return HardWare.UAulPos; } }
        public static double AAulPos { get { return HardWare.AAulPos; } }
        public static double BAulPos { get { return HardWare.BAulPos; } }
        public static double CAulPos { get { return HardWare.CAulPos; } }
        public static double DAulPos { get { return HardWare.DAulPos; } }
        #endregion
        #region
        public static double CBeltAulPos_Pulse { get { return HardWare.CBeltAulPos_Pulse; } }
        /// <summary>
        /// Unlike the other position properties this one is writable, and the setter hands the
        /// value straight to HardWare.CBeltAulPos.
        /// </summary>
        public static double CBeltAulPos { get { return HardWare.CBeltAulPos;  } set { HardWare.CBeltAulPos=value; } }
        #endregion
        #region CS
        /// <summary>
        /// ADC1 is rounded to three decimals, so a reading of 1.23456 is reported as 1.235. ADC2 is
        /// returned unrounded.
        /// </summary>
        public static double ADC1 { get { return Math.Round(HardWare.GetADC1(),3);} }
        public static double ADC2 { get { return HardWare.GetADC2(); } }
        #endregion 
        #region
        /// <summary>
        /// Walks loci startnum through endnum inclusive, with no range check, so endnum must be
        /// below LocusList.Count. Each locus holds point lists, and each list holds points. The
        /// walk gathers the overall bounds and the summed path length across every locus in the
        /// range, and also each locus's own bounds and length. It returns without writing anything
        /// when CurFileData is null, although the walk itself reads only data.
        /// </summary>
        public void GetCurCutBoundRect(OneCutData data, int startnum, int endnum)
        {
            // The bounds start at ±100000000 sentinels, so any real point replaces them through
            // the min/max comparisons below. If the range has no points at all, the widths end up
            // as -100000000 - 100000000 = -200000000.
            double MinX = 100000000;
            double MinY = 100000000;
            double MaxX = -100000000;
            double MaxY = -100000000;
            // curCircum accumulates over the whole range, while curlocuscircum is reset at the
            // start of each locus.
            double curCircum = 0;
            double MinX1 = 100000000;
            double MinY1 = 100000000;
            double MaxX1 = -100000000;
            double MaxY1 = -100000000;
            double curlocuscircum = 0;
            double x = 0;
            double y = 0;
            double x1 = 0;
            double y1 = 0;
            if (CurFileData == null) return;
            for (int i = startnum; i <= endnum; i++)
            {
                curlocuscircum = 0;
                for (int j = 0; j < data.LocusList[i].PosList.Count; j++)
                {
                    // Every point is added to the bounds. Each step also measures the segment
                    // from point k to k+1 when a next point exists, so a list with fewer than
                    // two points adds no length.
                    for (int k = 0; k < data.LocusList[i].PosList[j].PosList.Count; k++)
                    {
                        // The overall bounds are seeded from a real point only when the range
                        // starts at locus 0 and its first list is non-empty. Otherwise the
                        // sentinels act as the seed, which gives the same result for points inside
                        // ±100000000.
                        if (i == 0 && j == 0 && k == 0)
                        {
                            MinX = data.LocusList[i].PosList[j].PosList[k].Pos.X;
                            MinY = data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                            MaxX = data.LocusList[i].PosList[j].PosList[k].Pos.X;
                            MaxY = data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                        }
                        // The per-locus bounds are reseeded at the first point of each locus, so
                        // each locus rectangle covers only its own points. A locus whose first
                        // point list is empty is never reseeded, and its
                        // rectangle then carries over the previous locus's values or the
                        // sentinels.
                        if (j == 0 && k == 0)
                        {
                            MinX1 = data.LocusList[i].PosList[j].PosList[k].Pos.X;
                            MinY1 = data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                            MaxX1 = data.LocusList[i].PosList[j].PosList[k].Pos.X;
                            MaxY1 = data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                        }
                        MinX = MinX < data.LocusList[i].PosList[j].PosList[k].Pos.X ? MinX : data.LocusList[i].PosList[j].PosList[k].Pos.X;
                        MinY = MinY < data.LocusList[i].PosList[j].PosList[k].Pos.Y ? MinY : data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                        MaxX = MaxX > data.LocusList[i].PosList[j].PosList[k].Pos.X ? MaxX : data.LocusList[i].PosList[j].PosList[k].Pos.X;
                        MaxY = MaxY > data.LocusList[i].PosList[j].PosList[k].Pos.Y ? MaxY : data.LocusList[i].PosList[j].PosList[k].Pos.Y;

                        MinX1 = MinX1 < data.LocusList[i].PosList[j].PosList[k].Pos.X ? MinX1 : data.LocusList[i].PosList[j].PosList[k].Pos.X;
                        MinY1 = MinY1 < data.LocusList[i].PosList[j].PosList[k].Pos.Y ? MinY1 : data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                        MaxX1 = MaxX1 > data.LocusList[i].PosList[j].PosList[k].Pos.X ? MaxX1 : data.LocusList[i].PosList[j].PosList[k].Pos.X;
                        MaxY1 = MaxY1 > data.LocusList[i].PosList[j].PosList[k].Pos.Y ? MaxY1 : data.LocusList[i].PosList[j].PosList[k].Pos.Y;

                        if (k + 1 >= data.LocusList[i].PosList[j].PosList.Count) continue;
                        x = data.LocusList[i].PosList[j].PosList[k].Pos.X;
                        y = data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                        x1 = data.LocusList[i].PosList[j].PosList[k + 1].Pos.X;
                        y1 = data.LocusList[i].PosList[j].PosList[k + 1].Pos.Y;

                        // Segments never join the end of one point list to the start of the next.
                        // For the points (0,0), (3,4), (3,10) the loop adds 5 + 6 = 11 to both the
                        // locus length and the overall length.
                        curlocuscircum += Math.Sqrt((x1 - x) * (x1 - x) + (y1 - y) * (y1 - y));
                        curCircum += Math.Sqrt((x1 - x) * (x1 - x) + (y1 - y) * (y1 - y));
                    }
                }
                //{加入检针点边界}
                if (CutParaList.IsUseChecksPikesPos)
                {
                    // Check-pike positions widen both the overall and the per-locus bounds but add
                    // no length. They never reseed the per-locus bounds, and when
                    // IsUseChecksPikesPos is false they are ignored.
                    for (int k = 0; k < data.LocusList[i].ChecksPikesPosList.Count; k++)
                    {
                        MinX = MinX < data.LocusList[i].ChecksPikesPosList[k].X ? MinX : data.LocusList[i].ChecksPikesPosList[k].X;
                        MinY = MinY < data.LocusList[i].ChecksPikesPosList[k].Y ? MinY : data.LocusList[i].ChecksPikesPosList[k].Y;
                        MaxX = MaxX > data.LocusList[i].ChecksPikesPosList[k].X ? MaxX : data.LocusList[i].ChecksPikesPosList[k].X;
                        MaxY = MaxY > data.LocusList[i].ChecksPikesPosList[k].Y ? MaxY : data.LocusList[i].ChecksPikesPosList[k].Y;

                        MinX1 = MinX1 < data.LocusList[i].ChecksPikesPosList[k].X ? MinX1 : data.LocusList[i].ChecksPikesPosList[k].X;
                        MinY1 = MinY1 < data.LocusList[i].ChecksPikesPosList[k].Y ? MinY1 : data.LocusList[i].ChecksPikesPosList[k].Y;
                        MaxX1 = MaxX1 > data.LocusList[i].ChecksPikesPosList[k].X ? MaxX1 : data.LocusList[i].ChecksPikesPosList[k].X;
                        MaxY1 = MaxY1 > data.LocusList[i].ChecksPikesPosList[k].Y ? MaxY1 : data.LocusList[i].ChecksPikesPosList[k].Y;
                    }
                }
                // Width and height are max minus min of this locus's rectangle, so a locus holding
                // the points (2,5) and (7,1) gets Width_X 5 and Height_Y 4.
                data.LocusList[i].B_Rect.MinX = MinX1;
                data.LocusList[i].B_Rect.MinY = MinY1;
                data.LocusList[i].B_Rect.MaxX = MaxX1;
                data.LocusList[i].B_Rect.MaxY = MaxY1;
                data.LocusList[i].B_Rect.Width_X = MaxX1 - MinX1;
                data.LocusList[i].B_Rect.Height_Y = MaxY1 - MinY1;
                data.LocusList[i].B_Rect.Circumference = curlocuscircum;
            }
            // The overall results are stored twice, once in the CurCut* fields and once in
            // data.B_Rect. CurCutMinX and CurCutMinY are the raw minima, not rounded.
            CurCutMinX = MinX;
            CurCutMinY = MinY;
            CurCutWidth = MaxX - MinX;
            CurCutHeight = MaxY - MinY;
            CurCutCircum = curCircum;
            data.B_Rect.MinX = MinX;
            data.B_Rect.MinY = MinY;
            data.B_Rect.MaxX = MaxX;
            data.B_Rect.MaxY = MaxY;
            data.B_Rect.Width_X = MaxX - MinX;
            data.B_Rect.Height_Y = MaxY - MinY;
            data.B_Rect.Circumference = curCircum;
        }
        #endregion 
        #region 变量区

        private bool m_vaccumCloseing = true;
        public bool IsVaccumCloseing = false;
        private int m_forTheRestOfVaccumCloseWaitTime = 0;//刀电吸附关闭，剩余等待时间

        private CutTaskEnum m_curCutTask = CutTaskEnum.None;
        private CutTaskEnum m_curCutTask_Last = CutTaskEnum.None;
        /// <summary>
        /// The getter returns 1 when CurFileData exists and has at least one locus, and 0 when it
        /// is null or empty. The setter discards any value assigned to it.
        /// </summary>
        public int OpenedFileNum
        {
            get
            {
                if (CurFileData == null || CurFileData.LocusList.Count == 0) return 0; else return 1;
            }
            set
            {
            }
        }
        /// <summary>
        /// Ignores fileName. It blanks the name and clears the loci of CurFileData, after which
        /// OpenedFileNum reports 0. A null CurFileData raises NullReferenceException.
        /// </summary>
        public void CloseChild(string fileName)
        {
            CurFileData.FileName = "";
            CurFileData.LocusList.Clear();
        }

        private CutPlasticTaskEnum m_curCutPlasticTask = CutPlasticTaskEnum.None;

        private Debug_ChangeBedSpeedEnum m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.None;
        private Debug_XYPPUEnum m_Debug_XYPPUTask = Debug_XYPPUEnum.None;
        private double xypputask_newppux = 1.0, xypputask_newppuy = 1.0;
        private int _mainProcInterval = 1;
        private object mainprocLock = new object();
        private double adc = 0.0, angel = 0.0;
        private Debug_BedRangeEnum m_Debug_BedRangeTask=Debug_BedRangeEnum.None;            //测试展布行间距
        private Debug_DisOfPunchAndCrossToKnifeEnum m_Debug_DisOfPunchAndCrossToKnifeTask=Debug_DisOfPunchAndCrossToKnifeEnum.None;     //测量冲孔点和十字架与刀的距离
        private double debug_DisOfPunchAndCrossToKnifeTask_Crossx = 0, debug_DisOfPunchAndCrossToKnifeTask_Crossy = 0;  //冲孔点到刀的距离
        private double debug_DisOfPunchAndCrossToKnifeTask_Knifex = 0, debug_DisOfPunchAndCrossToKnifeTask_Knifey = 0;  //十字架到刀的距离
        private double debug_DisOfPunchAndCrossToKnifeTask_Holex = 0, debug_DisOfPunchAndCrossToKnifeTask_Holey = 0;  //十字架的孔到冲孔点的距离
        
        private Debug_ZAngleEnum m_Debug_ZAngleTask = Debug_ZAngleEnum.None;
        private Debug_ZPPUEnum m_Debug_ZPPUTask = Debug_ZPPUEnum.None;      //显示Z轴移动到前面对应的脉冲值
        private double ppu_CBelt = 1, ppu_U = 1, cur_Speed = 1;
        private Debug_MacError_Z0Enum m_Debug_MacError_Z0Task = Debug_MacError_Z0Enum.None;         //Z轴归0
        private Debug_MacError_ZCenterEnum m_Debug_MacError_ZCenterTask = Debug_MacError_ZCenterEnum.None;         //Z轴移动到中间位置
        private Debug_MacError_ZCut180Enum m_Debug_MacError_ZCut180Task = Debug_MacError_ZCut180Enum.None;       //Z轴切180度
        private Debug_MacError_CutMaxAreaEnum m_Debug_MacError_CutMaxAreaTask = Debug_MacError_CutMaxAreaEnum.None;     //切割九轴异常极限范围
        private Debug_FourCross_Enum m_Debug_FourCross_Task = Debug_FourCross_Enum.None;

        #endregion
        #region  故障处理
        /// <summary>
        /// Serializes the reset-and-record part of AlarmDeal, so two alarms arriving together
        /// record one after the other.
        /// </summary>
        private object alarmDealLock = new object();
        private bool isaddition = false;
        /// <summary>
        /// Issues the general stop and then stops all axes. num is used only for the debug log when
        /// IsLog is set, and AlarmDeal passes ZLOSEDIS as num.
        /// </summary>
        private void StopMotionMove(int num)
        {
            HardWareSet.G_Stop();
            if (IsLog) LogWhole.log.Debug(num.ToString());

            HardWare.AX_AllAxisStop();
        }
        /// <summary>
        /// Runs in two phases. For power-off, emergency and X/Y/Z/U axis alarms it first clears the
        /// belt direction outputs, sets Homestatus to UnInit and sets m_curTask to Space. For every
        /// alarm it then, under the lock, sets the task to Error, stops the cut task and motion,
        /// resets the outputs and records an alarm history entry.
        /// </summary>
        private void AlarmDeal()
        {
            if (CurInfo == Info.Alarm_DI_PowerOff ||
                CurInfo == Info.Alarm_Axis_EMG ||
                CurInfo == Info.Alarm_Axis_XAlarm ||
                CurInfo == Info.Alarm_Axis_YAlarm ||
                CurInfo == Info.Alarm_Axis_ZAlarm ||
                CurInfo == Info.Alarm_Axis_UAlarm)
            {
                if (HardWareSet.DO_CBelt_MoveCCW.Enable) HardWareSet.DO_CBelt_MoveCCW.Value = false;//关断电平，使防误动作失效
                if (HardWareSet.DO_CBelt_MoveCW.Enable) HardWareSet.DO_CBelt_MoveCW.Value = false;//关断电平，使防误动作失效
                // Only the homing reset outlasts this block: the Space written to m_curTask on the
                // next line is overwritten with Error inside the lock that follows.
                Homestatus = HomeStatusEnum.UnInit;
                m_curTask = SysRunStatus.Space;
            }

            lock (alarmDealLock)//在切割，将会直接运行到此段，而不会阻塞
            {
                m_curTask = SysRunStatus.Error;
                m_curCutTask = CutTaskEnum.None;//加上停止切割
                WaitVacuumMoveNomal_ChangeToFalse.Stop();
                StopMotionMove(ZLOSEDIS);//停止移动
                
                //设置IO信号 ,全部复位初始状态
                initDo_Alarm();
                // The log line after StopWatch reads IsRunning again, so it reports which watches
                // are still running after the call, not which ones triggered it.
                if ((TaskList_Additional_Watch.IsRunning == true) || (TaskList_ChangeBed_Watch.IsRunning == true )||TaskList_Cut_Watch.IsRunning)
                {
                    StopWatch();
                    if (LogWhole.Level == LogLevel.Test)
                    {
                        LogWhole.log.Debug("AlarmDeal-StopWatch-" + (TaskList_Additional_Watch.IsRunning ? "TaskList_Additional_Watch" : "-") + (TaskList_ChangeBed_Watch.IsRunning ? "TaskList_ChangeBed_Watch" : "-") + (TaskList_Cut_Watch.IsRunning ? "TaskList_Cut_Watch" : "-"));
                    }
                }
                try
                {
                    // The record takes the file and parameter names from the first job, or NoFile
                    // and NoPara when no job is queued. The bed angle and both scales are written
                    // with four decimals, and the bed, locus, part and point indices as plain
                    // integers.
                    if (JobList.Count > 0)
                    {
                        AlarmHistory.SaveAlarmInfo(System.DateTime.Now, Language.GetMsg(CurInfo), JobList[0].FileName, JobList[0].ParaName, TaskList.CutIndex_CurBedAngle.ToString("F4"), CurCutScaleX.ToString("F4"), CurCutScaleY.ToString("F4"), TaskList.CutIndex_Bed.ToString(), TaskList.CutIndex_Locus.ToString(), TaskList.CutIndex_Part.ToString(), TaskList.CutIndex_Point.ToString(),m_curCutTask.ToString());
                    }
                    else
                    {
                        AlarmHistory.SaveAlarmInfo(System.DateTime.Now, Language.GetMsg(CurInfo), "NoFile", "NoPara", TaskList.CutIndex_CurBedAngle.ToString("F4"), CurCutScaleX.ToString("F4"), CurCutScaleY.ToString("F4"), TaskList.CutIndex_Bed.ToString(), TaskList.CutIndex_Locus.ToString(), TaskList.CutIndex_Part.ToString(), TaskList.CutIndex_Point.ToString(),m_curCutTask.ToString());
                    }
                }
                catch  (Exception e)
                {
                    // If saving fails, the message is stored and the current info is switched to a
                    // file IO alarm with index 33. The return leaves the lock normally.
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    FIleIOErrorIndex = 33;
                    return;
                }

            }
        }
        public bool Modbus_YPtoPC_High_Low_Change = false;
       /// <summary>
       /// msg is not read. The method sets the G-code alarm, logs it only when IsLog is set, and
       /// then runs the full AlarmDeal sequence.
       /// </summary>
       private void HardWareSet_AlarmMsg(string msg)
        {
            Global.curInfo = Info.Alarm_Gcode_Error;
            if (IsLog)
            {
                LogWhole.log.Debug("Alarm_Gcode_Error");
            }
            AlarmDeal();

        }
       
            
        /// <summary>
        /// Creates Dir_Info when it is missing. A failure is not rethrown: it sets a file IO alarm
        /// with index 88, and the calling method carries on.
        /// </summary>
        private void InitPath_LastOrg()
        {
            try
            {
                if (!Directory.Exists(FileHelper.Dir_Info))//如果指定路径下不存在所要取得名称的文件夹

                    Directory.CreateDirectory(FileHelper.Dir_Info);//创建文件
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 88;
            }
        }
        /// <summary>
        /// Built once when the object is constructed, so a later change to FileHelper.Dir_Info does
        /// not move this path.
        /// </summary>
        string m_Path_LastOrg = FileHelper.Dir_Info + "\\LastOrg.ini";
        /// <summary>
        /// Makes sure the directory exists, creates the IniFile on first use and reuses it
        /// afterwards, then writes both coordinates under the LastOrg section.
        /// </summary>
        private void LastCutOrgXY_Write()
        {
            InitPath_LastOrg();
            if (LastOrginifile == null) LastOrginifile = new IniFile(m_Path_LastOrg);
            LastOrginifile.WriteValue("LastOrg", "LastOrgX", LastCutOrgX);
            LastOrginifile.WriteValue("LastOrg", "LastOrgY", LastCutOrgY);
        }

        /// <summary>
        /// Keys that are missing fall back to 0. The values go through the LastCutOrgX and
        /// LastCutOrgY setters, so a stored 2000 with CutMaxX at 1800 is read back as 1800.
        /// </summary>
        private void LastCutOrgXY_Read()
        {
            InitPath_LastOrg();
            if (LastOrginifile == null) LastOrginifile = new IniFile(m_Path_LastOrg);
            LastCutOrgX = LastOrginifile.GetDouble("LastOrg", "LastOrgX", 0);
            LastCutOrgY = LastOrginifile.GetDouble("LastOrg", "LastOrgY", 0);
        }

        /// <summary>
        /// Converts the text after the last colon to an unsigned integer, so "Err:12" yields 12. A
        /// message without a colon is converted whole. Non-numeric text throws FormatException, and
        /// a negative number throws OverflowException.
        /// </summary>
        private uint MessageAnalyze(System.Text.StringBuilder msg)
        {
            string text = msg.ToString();
            string[] parts = text.Split(':');
            return Convert.ToUInt32(parts[parts.Length - 1]);
        }
        #endregion
        #region 切割原点偏移
        /// <summary>
        /// Negative values are clamped to 0 and there is no upper limit, so -5 is stored as 0 and
        /// 12.5 as 12.5. CutOrgSecY below follows the same rule.
        /// </summary>
        public static double CutOrgSecX
        {
            get { return m_cutOrgSecX; }
            set
            {
                if (value < 0) m_cutOrgSecX = 0;
                else m_cutOrgSecX = value;
            }
        }

        public static double CutOrgSecY
        {
            get { return m_cutOrgSecY; }
            set
            {
                if (value < 0) m_cutOrgSecY = 0;
                else m_cutOrgSecY = value;
            }
        }
        /// <summary>
        /// Unlike the other origin properties, this one stores any value unchanged, including
        /// negative ones.
        /// </summary>
        public static double AngularCorrection
        {
            get { return m_angularCorrection; }
            set { m_angularCorrection = value; }
        }
        /// <summary>
        /// Clamps to the range 0 through MachineParaList.CutMaxX, read on every set. With CutMaxX
        /// at 1800, setting 2000 stores 1800 and setting -3 stores 0. LastCutOrgY does the same
        /// against CutMaxY.
        /// </summary>
        public static double LastCutOrgX
        {
            get { return lastCutOrgX; }

            set
            {
                if (value < 0) lastCutOrgX = 0;
                else if (value > MachineParaList.CutMaxX) lastCutOrgX = MachineParaList.CutMaxX;
                else lastCutOrgX = value;
            }
        }

        public static double LastCutOrgY
        {
            get { return lastCutOrgY; }
            set
            {
                if (value < 0) lastCutOrgY = 0;
                else if (value > MachineParaList.CutMaxY) lastCutOrgY = MachineParaList.CutMaxY;
                else lastCutOrgY = value;
            }
        }
        #endregion
        #region 指针公用区
        public List<int> SomeFile_CuttingList = new List<int>();//部分文件，涉及的所有区域
        /// <summary>
        /// CCD方式下，是否真实显示切割轨迹
        /// </summary>
        public bool LocusShowRealTime = false;
        public bool JiuPianTest_IsStart = false;
        public bool JiuPianTest_IsClear = false;
        public double ZoomInShow_XOffset = 0;
        public double ZoomInShow_YOffset = 0;
        public double ZoomInShow_XSize = 0;
        public double ZoomInShow_YSize = 0;

        /// <summary>
        /// Reads whatever rectangle was last stored in CurFileData.B_Rect, for example by
        /// GetCurCutBoundRect called on that object, rounded to two decimals. All three outputs are
        /// 0 when no file is loaded.
        /// </summary>
        public void GetBoundRect(ref double Dis_X, ref double Dis_Y, ref double circum)
        {

            if (CurFileData != null)
            {
                Dis_Y = Math.Round(CurFileData.B_Rect.Height_Y, 2);//高度方向
                Dis_X = Math.Round(CurFileData.B_Rect.Width_X, 2);
                circum = Math.Round(CurFileData.B_Rect.Circumference, 2);
            }
            else
            {
                Dis_Y = 0;//高度方向
                Dis_X = 0;
                circum = 0;
            }
        }

        /// <summary>
        /// Fills the outputs only when a job is queued and a file is loaded; otherwise every ref
        /// argument keeps the value it came in with. CurBed is one-based, so a CutIndex_Bed of 0 is
        /// reported as 1. CurSpeed is the normal cut speed parameter, not a measured speed.
        /// </summary>
        public void GetCurCutFileInfo(ref string FileName, ref string ParaName, ref int WholeBed, ref int CurBed, ref double Dis_X, ref double Dis_Y, ref int CurSpeed)
        {
            if (JobList.Count > 0 && CurFileData != null)
            {
                FileName = JobList[0].FileName;
                ParaName = JobList[0].ParaName;
                WholeBed = Global.BedList.Count;
                CurBed = TaskList.CutIndex_Bed + 1;
                Dis_Y = Math.Round(CurFileData.B_Rect.Height_Y, 2);//高度方向
                Dis_X = Math.Round(CurFileData.B_Rect.Width_X, 2);

                CurSpeed = SimpleParaList.Cut_Speed_Normal;
            }
        }
        #endregion
        #region 计时器
        private Stopwatch RunWatch = new Stopwatch();
        #endregion

        #region X轴速度
        /// <summary>
        /// Each speed property rounds the HardWare reading to two decimals, so 12.345678 is
        /// reported as 12.35.
        /// </summary>
        public double Xspeed
        {
            get
            {
                return Math.Round(HardWare.XSpeed, 2);
            }
        }
        public double Yspeed
        {
            get
            {
                return Math.Round(HardWare.YSpeed, 2);
            }
        }
        public double Zspeed
        {
            get
            {
                return Math.Round(HardWare.ZSpeed, 2);
            }
        }
        public double Uspeed
        {
            get
            {
                return Math.Round(HardWare.USpeed, 2);
            }
        }
        #region 9轴理论脉冲
        /// <summary>
        /// Returns only X, Y, Z and U; the A to D positions are available through the static Aul
        /// properties.
        /// </summary>
        public void GetAulPos(ref double XPos, ref double YPos, ref double ZPos, ref double UPos)
        {
            XPos = HardWare.XAulPos;
            YPos = HardWare.YAulPos;
            ZPos = HardWare.ZAulPos;
            UPos = HardWare.UAulPos;
        }
        #endregion
        #endregion

        #region 智能补偿缩放比Error
        private MeatureDisTask curMeatureDisTask = MeatureDisTask.Non;
        public string WarnMeg = "";
        private int IntelligentRectifyIndex = 0;
        private double IntelligentRectifyAllADC = 0;
        public int TestTime = 0;
        #endregion

        #region  切割脉冲校正
        private PromptInfo curPromptInfo = PromptInfo.Space;
        #endregion

        #region 变量
        public OneCutData CurFileData_AftAngleCorrect = new OneCutData();//对该数据进行角度矫正
        private object systimeLock = new object();

        private System.Diagnostics.Stopwatch StartBtn_PressTime_Watch = new Stopwatch();
        private int StartBtn_PressTime_Watch_DelayTime = 1000;
        private int CutBtnLampNum = 0;
        private int StartBtnLampNum = 0;
        private int CancelBtnLampNum = 0;
        private int SizeBtnLampNum = 0;
        private int DO_Other_TricolouredLight_Green_FilckerNuum = 0;
        private int Modbus_PCtoYP_CommunicationTest_Lamp_FilckerNum = 0;
        private int LampFilckerNuum = 5;
        #endregion
        #region StreamWriterFifo
        private System.Diagnostics.Stopwatch CBeltStopPos_StopWatch = new System.Diagnostics.Stopwatch();
        private double CBeltStopPos_BianMaQi_OldPos = 0;


        private bool IsAxisCanMove_WhenError = false;


        #endregion
        #region 修改
        #region
        ulong enableDIlist_Cutting = 0;
        #endregion 
        /// <summary>
        /// AlarmDeal and GetCurCutFileInfo read only the first entry, and only after checking that
        /// Count is above zero.
        /// </summary>
        public List<JobSheet> JobList = new List<JobSheet>();
        private bool m_jobList_Changed = false;
        private object JobListWrite = new object();
        private bool InitStatus = false;

        public string m_path_Version = FileHelper.Dir_Version + "\\version.txt";
        #endregion
        #region 老ADT类
        #region
        #region
        private object LatchBufLock = new object();
        #endregion
        /// <summary>
        /// These jog values are copied from CutParaList once, at construction, so later changes to
        /// the jog parameters do not reach these fields.
        /// </summary>
        private double move_speedhigh = CutParaList.JogSpeedHigh;
        private double move_acc = CutParaList.JogAcc;
        private double move_dec = CutParaList.JogDec;

        #endregion
        public int CBelt_TestNum = 50;
        #endregion
        #region 切布机用于循环编码

        private int _cbeltStopPosNum = 0;
        private bool m_startCalCBeltRunNum = false;
        private int m_CBeltRunNum = 0;
        private int m_ChangeBed_needmovenum_Base = 0;
        private int m_ChangeBed_needmovenum = 0;        //等间距切割需要走到的位置
        private double m_ChangeBed_dis = 0;     //切铺修正值
        private object ptrun = new object();
        #endregion

        private bool MacHoming = false;
        private bool XHomeReady = false;
        private bool YHomeReady = false;
        private bool ZHomeReady = false;
        private bool IsTransFormBtn = false;

        #region 
        /// <summary>
        /// Working state for the ConfirmLocusPos origin steps: a position index, a new origin pair,
        /// a start flag, a before-adjustment pair and an offset pair, all starting at zero or
        /// false. The ConfirmIKnife group below has the same shape.
        /// </summary>
        int MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
        double MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = 0;
        double MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = 0;
        bool MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
        double MarkCutOrg_ConfirmLocusPos_AdjustBef_X = 0;
        double MarkCutOrg_ConfirmLocusPos_AdjustBef_Y = 0;
        double MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
        double MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;
        #endregion 


        #region 
        int MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index = 0;
        double MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX = 0;
        double MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY = 0;
        bool MarkCutOrg_ConfirmIKnife_AdjustStart = false;
        double MarkCutOrg_ConfirmIKnife_AdjustBef_X = 0;
        double MarkCutOrg_ConfirmIKnife_AdjustBef_Y = 0;
        double MarkCutOrg_ConfirmIKnife_Offset_X = 0;
        double MarkCutOrg_ConfirmIKnife_Offset_Y = 0;
        #endregion




        #region 切割指针前后状态
        int someFile_curIndex = 0, someFile_preIndex = 0;
        #endregion
        #region 判断是否第二次切割
        double someFile_LastMaxX = 0;
        #endregion
        #region 定位整体文件最左边的调用
        double RotateCutFile_Thread_angular = 0;
        int RotateCutFile_Thread_NumOfLocus = 0;
        #endregion
        #region
        private double m_CheckPikes_OldX = 0;
        private double m_CheckPikes_OldY = 0;
        private double m_CheckPikes_NewX = 0;
        private double m_CheckPikes_NewY = 0;
        private int m_CheckPikesIndex = 0;
        private List<CheckPikesInfo> m_CheckPikesInfoList = new List<CheckPikesInfo>();

        bool IsConCut = false;
        private bool IsNeedAreaCheck = false; //区域切割函数，用于判别是否进入区域切割模式
        private System.Diagnostics.Stopwatch Watch_Time_VaccumCloseing = new System.Diagnostics.Stopwatch();
        #endregion
    }
}
