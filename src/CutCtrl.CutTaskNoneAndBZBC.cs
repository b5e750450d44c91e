/*
 * Starts a cut job and runs the BZBC set-up steps of the cutting state machine held in
 * m_curCutTask. CutTask_None resets the per-run state. It copies the cut file, clears check-pike
 * data, rebuilds the merged-file list, scales or restores CurFileData and resets the stopwatches.
 * It then picks the first step from MachineParaList.IsCycle and SimpleParaList.CutProcess. The
 * BZBC handlers form a chain of steps: open the vacuum, set the cut loci, set the MoNi point, move
 * to the DingWei point, then adjust it. A Yes feedback moves to the next step.
 * MoveToDingWeiDian_WaitDone must run before AdjustDingWeiDian, because it stores the baseline
 * command positions that the adjust step subtracts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;

namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// Rebuilds CurFileData from a fresh copy of the first job's Old_FileData and multiplies
        /// every coordinate by CurCutScaleX and CurCutScaleY. It then recomputes the derived
        /// geometry, splits the beds again, recognizes V knives and redraws. Finally it saves the
        /// unscaled bed bounds so a later start at scale 1 can restore them.
        /// </summary>
        private void ReCalScale()
        {
            // With no job there is no Old_FileData to copy, so CurFileData and the beds stay as
            // they are.
            if (JobList.Count == 0) return;

            // Starting from the original data each time keeps scaling from compounding over
            // restarts. A point at X=100 with CurCutScaleX=1.02 becomes 102 on every start, never
            // 104.04 on the second one.
            CurFileData = CopyFileData(JobList[0].Old_FileData);
            for (int i = 0; i < CurFileData.LocusList.Count; ++i)
            {
                for (int j = 0; j < CurFileData.LocusList[i].PosList.Count; ++j)
                {
                    for (int k = 0; k < CurFileData.LocusList[i].PosList[j].PosList.Count; k++)
                    {
                        // The spline flags are cleared here and set again by GetIsSpline below, so
                        // they are judged from the scaled points.
                        CurFileData.LocusList[i].PosList[j].PosList[k].IsSpline = false;
                        CurFileData.LocusList[i].PosList[j].PosList[k].Pos.X *= CurCutScaleX;
                        CurFileData.LocusList[i].PosList[j].PosList[k].Pos.Y *= CurCutScaleY;
                        // IVUCutPos gets the same factors as Pos, so the two coordinates of a
                        // point stay aligned after scaling.
                        CurFileData.LocusList[i].PosList[j].PosList[k].IVUCutPos.Pos.X *= CurCutScaleX;
                        CurFileData.LocusList[i].PosList[j].PosList[k].IVUCutPos.Pos.Y *= CurCutScaleY;
                    }
                }

                //校针位置
                for (int j = 0; j < CurFileData.LocusList[i].PolePosList.Count; ++j)
                {
                    CurFileData.LocusList[i].PolePosList[j].Pos.X *= CurCutScaleX;
                    CurFileData.LocusList[i].PolePosList[j].Pos.Y *= CurCutScaleY;
                }

                // Check-pike positions are plain points and are scaled the same way, so they still
                // match the scaled loci.
                for (int j = 0; j < CurFileData.LocusList[i].ChecksPikesPosList.Count; j++)
                {
                    CurFileData.LocusList[i].ChecksPikesPosList[j].X *= CurCutScaleX;
                    CurFileData.LocusList[i].ChecksPikesPosList[j].Y *= CurCutScaleY;
                }

                //铲刀
                for (int j = 0; j < CurFileData.LocusList[i].RLine.Count; ++j)
                {
                    CurFileData.LocusList[i].RLine[j].StartPos.X *= CurCutScaleX;
                    CurFileData.LocusList[i].RLine[j].StartPos.Y *= CurCutScaleY;
                    CurFileData.LocusList[i].RLine[j].EndPos.X *= CurCutScaleX;
                    CurFileData.LocusList[i].RLine[j].EndPos.Y *= CurCutScaleY;
                }
            }

            // Residual cloth lines belong to the file rather than to a locus, so they are scaled
            // once in their own loop after all loci are done.
            for (int i = 0; i < CurFileData.ResidualClothLineList.Count; ++i)
            {
                CurFileData.ResidualClothLineList[i].SX *= CurCutScaleX;
                CurFileData.ResidualClothLineList[i].SY *= CurCutScaleY;
                CurFileData.ResidualClothLineList[i].EX *= CurCutScaleX;
                CurFileData.ResidualClothLineList[i].EY *= CurCutScaleY;
            }

            // Corners, spline flags and bounding rectangles are derived from the coordinates. They
            // must be recomputed after scaling, because the copied values describe the unscaled
            // shape.
            FileReader.GetCorner(CurFileData);
            
            FileReader.GetIsSpline(CurFileData);
            FileReader.GetBoundRect(CurFileData);

            #region ChangeBed
            // If the bed split fails, only a warning is set. The rest of the scaling still runs
            // and IsZoomed is still set.
            if (!ChangeBedDeal())
            {
                Global.curInfoWarn = InfoWarn.Msg_CannotChangeBed;
            }
            #endregion 

            #region Knife
            // V-cut recognition runs on the scaled geometry, using the width and depth limits from
            // CutParaList.
            RecognizeVKnife(CutParaList.VCut_WidthMax, CutParaList.VCut_WidthMin, CutParaList.VCut_DepthMax, CutParaList.VCut_DepthMin); 
            #endregion
            FormShowCtrl.WholeShow();

            // Example: a bed split with MinXOfScreen 510 under CurCutScaleX 1.02 stores
            // MinXOfScreen_OldX = 500, the value CutTask_None writes back at scale 1.
            for (int i = 0; i < Global.BedList.Count; ++i)
            {
                // The unscaled screen bounds are saved before cutting so that a later unscaled
                // restart in CutTask_None can put them back. The beds were just split from the
                // scaled data, so the scale is taken out again.
                Global.BedList[i].MinXOfScreen_OldX =Global.BedList[i].MinXOfScreen / CurCutScaleX;   //切割前原始数据
                Global.BedList[i].MinYOfScreen_OldY = Global.BedList[i].MinYOfScreen / CurCutScaleY;
                Global.BedList[i].MaxXOfScreen_OldX = Global.BedList[i].MaxXOfScreen / CurCutScaleX;
                Global.BedList[i].MaxYOfScreen_OldY = Global.BedList[i].MaxYOfScreen / CurCutScaleY;

                Global.BedList[i].MinXOfScreen = Global.BedList[i].MinXOfScreen;
                Global.BedList[i].MinYOfScreen = Global.BedList[i].MinYOfScreen;
                Global.BedList[i].MaxXOfScreen =  Global.BedList[i].MaxXOfScreen;
                Global.BedList[i].MaxYOfScreen = Global.BedList[i].MaxYOfScreen;
            }
            // IsZoomed tells the next CutTask_None, when both scales are 1, that CurFileData and
            // the bed bounds must be put back to their unscaled values.
            CurFileData.IsZoomed = true;
        }

        /// <summary>
        /// Puts the check-pike index back to the first entry and empties the collected check-pike
        /// info. CutTask_None calls it at every start so no data from an earlier run is kept.
        /// </summary>
        public void GetCheckPikesClear()
        {
            m_CheckPikesIndex = 0;
            m_CheckPikesInfoList.Clear();
        }

        /// <summary>
        /// Entry step of the cutting state machine; the feedBack value is not read. It resets the
        /// run state, applies or undoes scaling, then sets m_curCutTask to the first waiting step
        /// for the chosen mode. In some branches it also drives that step at once through
        /// CutTask(Yes).
        /// </summary>
        private void CutTask_None(CutTaskFeedBackEnum feedBack)
        {
            //文件重启动
            if (CurFileData != null)
            {
                // The file is copied into Dir_CurCutFile only when no file of that name is there
                // yet, and ClearFile then trims the folder using CurCutFile_RECENT_CUTFILE_NUM.
                // Every exception is swallowed, so a failed copy never blocks the start of a cut.
                try
                {
                    string oldFilePath = CurFileData.FilePath;
                    string oldFileName = CurFileData.FileName;
                    string newPath = FileHelper.Dir_CurCutFile + "\\" + oldFileName;
                    if (!Directory.Exists(FileHelper.Dir_CurCutFile)) Directory.CreateDirectory(FileHelper.Dir_CurCutFile);
                    if (!System.IO.File.Exists(newPath))
                    {
                        System.IO.File.Copy(oldFilePath, newPath, true);
                    }
                    FileHelper.ClearFile(FileHelper.Dir_CurCutFile, FileHelper.CurCutFile_RECENT_CUTFILE_NUM);
                }
                catch
                {
                    
                }
            }
            // The MoNi tool choice is put back to Cross at every new start.
            UseTool_MoNi = UseTool_MoNi_Enum.Cross;

            // This runs only with an eight-axis motion card and KI in use. Axis 5 is stopped only
            // while HardWare.AStatus is true. Axis 3 gets its command position set to its actual
            // position, so the two agree.
            if (FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight && CutParaList.KI_IsUse)
            {
                if(HardWare.AStatus) HardWare.AX_AxisStop(5, MachineParaList.ZAcc, MachineParaList.ZAcc * 2.0);
                HardWare.AX_SetCmdPos(3, HardWare.AX_GetAulPos(3));//给Z轴
                HardWare.AX_SetCmdPos(5, 0);   //给I轴
            }

            GetCheckPikesClear();

            // For CutAll and CutOne the cloth count and end number follow the file's locus count.
            // CutSome keeps the range the operator entered, which is read again below.
            if (SimpleParaList.CutProcess == CutProcess.CutAll || SimpleParaList.CutProcess == CutProcess.CutOne)
            {
                if (CurFileData != null && CurFileData.LocusList != null) SimpleParaList.ClothMaxNum = CurFileData.LocusList.Count;
                if (CurFileData != null && CurFileData.LocusList != null) SimpleParaList.EndCutNum = CurFileData.LocusList.Count;
            }
            FormShowCtrl.WholeShow(); //解决 刷新 规格更改后，画布显示旧图 问题

            //多文件顺裁时 解决反复 更换规则表，切割 后，偶尔出现蓝钱的问题
            this.someFile_curIndex = 0;
            // The multi-file indices and last max X are reset before the file list is rebuilt, so
            // no index from an earlier job list carries over.
            this.someFile_preIndex = 0;
            someFile_LastMaxX = -5.0;
            SomeFile_CuttingList.Clear();
            // Files are cut together only while following jobs are linked with ListRelation.HebingCut. The
            // chain stops at the first job with another relation, and each linked job is set to
            // one copy.
            if (SomeFile_CuttingList.Count == 0 && JobList.Count > 0)
            {
                // The first job is added whatever its relation. Example: relations [any,
                // HebingCut, HebingCut, other, HebingCut] give IDs of jobs 0, 1 and 2, and job 4
                // is left out. A linked job with null FileData is skipped but does not end the
                // chain.
                if (JobList[0].FileData != null) SomeFile_CuttingList.Add(JobList[0].FileData.ID);
                for (int i = 1; i < JobList.Count; ++i)
                {
                    if (JobList[i].CurRelation == ListRelation.HebingCut)
                    {
                        if (JobList[i].FileData != null)
                        {
                            SomeFile_CuttingList.Add(JobList[i].FileData.ID);
                            JobList[i].Num = 1;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            #region ReCalScale
            // An exact compare: any scale other than 1 in either axis rescales from the original
            // copy at every start.
            if (CurCutScaleX != 1 || CurCutScaleY != 1)
            {
                ReCalScale();
            }
            #endregion
            #region 不缩放时需要回原位时
            else if (CurFileData.IsZoomed)
            {//需要回原位
             //为了校针2
                CurFileData = CopyFileData(JobList[0].Old_FileData);
                // At scale 1 after an earlier scaled run, the original data is copied back and
                // each bed gets the screen bounds saved by ReCalScale. The beds are not split
                // again here, so the saved values are what makes the bounds match the data.
                for (int i = 0; i < Global.BedList.Count; ++i)
                {
                    Global.BedList[i].MinXOfScreen = Global.BedList[i].MinXOfScreen_OldX;   //切割前原始数据
                    Global.BedList[i].MinYOfScreen = Global.BedList[i].MinYOfScreen_OldY;
                    Global.BedList[i].MaxXOfScreen = Global.BedList[i].MaxXOfScreen_OldX;
                    Global.BedList[i].MaxYOfScreen = Global.BedList[i].MaxYOfScreen_OldY;
                }
                // Clearing the flag makes later unscaled starts skip this restore until ReCalScale
                // sets it again.
                CurFileData.IsZoomed = false;
            }
            #endregion

            // Check-pike offsets on every locus are zeroed, so a correction from the last run does
            // not shift the new one.
            for (int i = 0; i < CurFileData.LocusList.Count; i++)
            {
                CurFileData.LocusList[i].ChecksPikesPos_OffX = 0.0;
                CurFileData.LocusList[i].ChecksPikesPos_OffY = 0.0;
            }
            // calFile_CopyFile runs after scaling or restoring, so it works on the final
            // CurFileData of this start.
            calFile_CopyFile();

            // The real-time cut distance starts again from zero for each job start.
            Global.CutDis_RealTime = 0.0;

            IsConCut = false;
            LogWhole.log.Debug("IsConCut1:" + IsConCut.ToString());

            // All three stopwatches are stopped and reset before ChangeWatch selects the
            // additional one, so the timing of this run starts at zero.
            TaskList_ChangeBed_Watch.Stop();
            TaskList_ChangeBed_Watch.Reset();

            TaskList_Additional_Watch.Stop();
            TaskList_Additional_Watch.Reset();

            TaskList_Cut_Watch.Stop();
            TaskList_Cut_Watch.Reset();  //for Debug

            // Each start gets a new HistoryInfo, so records of the previous run are not added to.
            CurHistoryInfo = new HistoryInfo();

            ChangeWatch(TaskListWatchMode.TaskList_Additional_Watch);
            // In the SomePic cycle no operator confirmation is waited for. The bed origin, angle
            // and scale are set to 0, 0, 0 and 1, a new task is created and the step is set to
            // T5_ConfirmThirdPos_WaitDI. CutTask(Yes) then drives that step at once.
            if (MachineParaList.IsCycle == SycleType.SomePic)
            {
                //不从首刀开始切割
                TaskList.CutIndex_CurBedOrgX = 0.0;
                TaskList.CutIndex_CurBedOrgY = 0.0;
                TaskList.CutIndex_CurBedAngle = 0.0;
                TaskList.CutIndex_CurBedScale = 1.0;
                TaskList.CreateNewTask(CurFileData.FilePath, CurFileData.FileName);
                InitBZBC();
                angularCorrection(0);
                m_curCutTask = CutTaskEnum.T5_ConfirmThirdPos_WaitDI;
                // With BZBC enabled, axis 8 is stopped with XAcc and a deceleration of twice XAcc,
                // and DCmdPos is zeroed. Unless running MoNi, the gear is then started with a sign
                // from GearDir: +1 when true, -1 when false. A nonzero return shows the API
                // message and returns. The step stays at T5 and CutTask is not called.
                if (Global.BZBC_IsEnable)
                {
                    if (IsLog) LogWhole.log.Debug("走裁-停止移动(4)");
                    HardWare.AX_AxisStop(8, MachineParaList.XAcc, MachineParaList.XAcc * 2.0);
                    HardWare.DCmdPos = 0.0;
                    if (!Global.BZBC_IsMoNi)
                    {
                        int windowIN = FactoryParaList.GearDir ? 1 : -1;
                        short a = 0;
                        a = HardWare.AX_StartGear(9, 8, 1, windowIN, true);
                        if ( a!= 0)
                        {
                            if (a != 0)
                            {
                                Global.curInfo = Global.GetApiInfo(a);
                                return;
                            }
                        }
                    }
                }
                CutTask(CutTaskFeedBackEnum.Yes);
            }
            else
            {
                // In CutAll with an unfinished file the job resumes and the step is always
                // T1_ContinueCut_WaitBtn. The message depends on whether the bed at CutIndex_Bed
                // holds CutIndex_Locus. When CutIndex_Bed is out of range, curInfo is left
                // unchanged.
                if (SimpleParaList.CutProcess == CutProcess.CutAll)
                {
                    if (haveUnfinishedFile())
                    {
                        // The BZBC and non-BZBC branches differ only in the message used when the
                        // locus is not on the current bed.
                        if (Global.BZBC_IsEnable)
                        {
                            if (TaskList.CutIndex_Bed < Global.BedList.Count)
                            {
                                if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus))
                                {
                                    Global.curInfo = Info.CutTask_ContinueCut;
                                }
                                else Global.curInfo = Info.CutTask_BZBC_NoThisLocus;
                            }
                            m_curCutTask = CutTaskEnum.T1_ContinueCut_WaitBtn;
                        }
                        else
                        {
                            if (TaskList.CutIndex_Bed < Global.BedList.Count)
                            {
                                if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus))
                                {
                                    Global.curInfo = Info.CutTask_ContinueCut;
                                }
                                else
                                {
                                    Global.curInfo = Info.CutTask_ContinueCut_NeedPunchNextBed;
                                }
                            }
                            
                            m_curCutTask = CutTaskEnum.T1_ContinueCut_WaitBtn;
                        }
                        
                    }
                    else
                    {
                        // With no unfinished file a new task is created and the step becomes
                        // T1_ConfirmCutLocus_WaitBtn before the gear start. A gear failure returns
                        // with that step set, and CutTask(Yes) does not run.
                        TaskList.CreateNewTask(CurFileData.FilePath, CurFileData.FileName);
                        InitBZBC();
                        m_curCutTask = CutTaskEnum.T1_ConfirmCutLocus_WaitBtn;
                        if (Global.BZBC_IsEnable)
                        {
                            if (IsLog) LogWhole.log.Debug("走裁-停止移动(5)");
                            HardWare.AX_AxisStop(8, MachineParaList.XAcc, MachineParaList.XAcc * 2.0);
                            HardWare.DCmdPos = 0.0;
                            if (!Global.BZBC_IsMoNi)
                            {
                                int windowIN =  FactoryParaList.GearDir ? 1 : -1;
                                short a = 0;
                                a = HardWare.AX_StartGear(9, 8, 1, windowIN, true);
                                if (a != 0)
                                {
                                    if (a != 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(a);
                                        return;
                                    }
                                }
                            }
                        }
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                }
                else if (SimpleParaList.CutProcess == CutProcess.CutSome)
                {
                    // CutSome starts the gear the same way as the other modes before choosing its
                    // step. A gear failure returns before m_curCutTask is set.
                    if (Global.BZBC_IsEnable)
                    {
                        if (IsLog) LogWhole.log.Debug("走裁-停止移动(6)");
                        HardWare.AX_AxisStop(8, MachineParaList.XAcc, MachineParaList.XAcc * 2.0);
                        HardWare.DCmdPos = 0.0;
                        if (!Global.BZBC_IsMoNi)
                        {
                            int windowIN = FactoryParaList.GearDir ? 1 : -1;
                            short a = 0;
                            a = HardWare.AX_StartGear(9, 8, 1, windowIN, true);
                            if (a != 0)
                            {
                                if (a != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(a);
                                    return;
                                }
                            }
                        }
                    }
                    if (Global.BZBC_IsEnable)
                    {
                        if (TaskList.CutIndex_Bed < Global.BedList.Count)
                        {
                            if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus))
                            {
                                //预先计算 BZBC_Cutted
                                Global.BZBC_Note_Cur.CutedLocus.Clear();
                                // Every locus outside the chosen range is marked as already cut in
                                // advance. Example: StartCutNum 3, EndCutNum 8 and 12 loci add 0
                                // and 1, then 8, 9 and 10.
                                for (int j = 0; j < SimpleParaList.StartCutNum - 1; ++j)
                                    Global.BZBC_Note_Cur.CutedLocus.Add(j);
                                for (int j = SimpleParaList.EndCutNum; j < CurFileData.LocusList.Count - 1; ++j)
                                    Global.BZBC_Note_Cur.CutedLocus.Add(j);

                                Global.curInfo = Info.CutTask_ContinueCut;
                            }
                            else Global.curInfo = Info.CutTask_BZBC_NoThisLocus;
                        }
                        m_curCutTask = CutTaskEnum.T1_ContinueCut_WaitBtn;
                    }
                    else
                    {
                        // Without BZBC, CutSome waits for the operator to confirm the locus range.
                        Global.curInfo = Info.CutTask_ConfirmCutLocus;
                        m_curCutTask = CutTaskEnum.T1_ConfirmCutLocus_WaitBtn;
                    }
                }
                else if (SimpleParaList.CutProcess == CutProcess.CutOne)
                {
                    // CutOne uses the same gear start, then always waits for locus confirmation.
                    if (Global.BZBC_IsEnable)
                    {
                        if(IsLog) LogWhole.log.Debug("走裁-停止移动(8)");
                        HardWare.AX_AxisStop(8, MachineParaList.XAcc, MachineParaList.XAcc * 2.0);
                        HardWare.DCmdPos = 0.0;
                        if (!Global.BZBC_IsMoNi)
                        {
                            int windowIN = FactoryParaList.GearDir ? 1 : -1;
                            short a = 0;
                            a = HardWare.AX_StartGear(9, 8, 1, windowIN, true);
                            if (a != 0)
                            {
                                if (a != 0)
                                {
                                    Global.curInfo = Global.GetApiInfo(a);
                                    return;
                                }
                            }
                        }
                    }
                    Global.curInfo = Info.CutTask_ConfirmCutLocus;
                    m_curCutTask = CutTaskEnum.T1_ConfirmCutLocus_WaitBtn;
                }
            }
        }
        /// <summary>
        /// Does only the data part of CutTask_None: the file copy, the locus counts and the
        /// stopwatch reset. It changes no step, no scaling and no hardware state.
        /// </summary>
        private void CutTask_DataInit()
        {
            //文件重启动
            if (CurFileData != null)
            {
                try
                {
                    string oldFilePath = CurFileData.FilePath;
                    string oldFileName = CurFileData.FileName;
                    string newPath = FileHelper.Dir_CurCutFile + "\\" + oldFileName;
                    if (!Directory.Exists(FileHelper.Dir_CurCutFile)) Directory.CreateDirectory(FileHelper.Dir_CurCutFile);
                    if (!System.IO.File.Exists(newPath))
                    {
                        System.IO.File.Copy(oldFilePath, newPath, true);
                    }
                    FileHelper.ClearFile(FileHelper.Dir_CurCutFile, FileHelper.CurCutFile_RECENT_CUTFILE_NUM);
                }
                catch
                {
                    
                }
            }
            if (SimpleParaList.CutProcess == CutProcess.CutAll || SimpleParaList.CutProcess == CutProcess.CutOne)
            {
                if (CurFileData != null && CurFileData.LocusList != null) SimpleParaList.ClothMaxNum = CurFileData.LocusList.Count;
                if (CurFileData != null && CurFileData.LocusList != null) SimpleParaList.EndCutNum = CurFileData.LocusList.Count;
            }

            TaskList_ChangeBed_Watch.Stop();
            TaskList_ChangeBed_Watch.Reset();

            TaskList_Additional_Watch.Stop();
            TaskList_Additional_Watch.Reset();

            TaskList_Cut_Watch.Stop();
            TaskList_Cut_Watch.Reset();  //for Debug
        }

        private void CalFirstLocus()
        {

        }

        /// <summary>
        /// On Yes, the intake valve output is switched on first, but only for the EH_01, EH_02 and
        /// EL_01 systems. The vacuum is then started at the cut pressure. If it already runs
        /// normally the flow goes straight to setting cut loci; otherwise it waits in the RunNomal
        /// step. No and EndCut both end the cut and return to Ready.
        /// </summary>
        private void CutTask_BZBC_OpenVaccum_Run_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    if ((FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01) && !HardWareSet.DO_Vacuum_IntakeValve.Value) HardWareSet.DO_Vacuum_IntakeValve.Value = true;
                    VacuumPress = SimpleParaList.AirPressCut;
                    Vaccum_Start();
                    if (isVaccumRunNormal())
                    {
                        Global.curInfo = Info.CutTask_BZBC_SetCuttedLocus;

                        m_curCutTask = CutTaskEnum.T1_BZBC_SetCuttedLocus;
                    }
                    else
                    {
                        Global.curInfo = Info.CutTask_WaitVacuumMoveNomal;
                        m_curCutTask = CutTaskEnum.T1_BZBC_OpenVaccum_RunNomal_WaitDI;
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    {
                        m_curTask = SysRunStatus.Ready;
                        m_curCutTask = CutTaskEnum.None;
                        initDo();
                    }
                    break;
            }
        }
        /// <summary>
        /// Second vacuum wait: Yes moves on to setting cut loci. Feedback values not listed in the
        /// switch leave the step unchanged.
        /// </summary>
        private void CutTask_BZBC_OpenVaccum_RunNomal_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    {
                        Global.curInfo = Info.CutTask_BZBC_SetCuttedLocus;
                        m_curCutTask = CutTaskEnum.T1_BZBC_SetCuttedLocus;
                        
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    {
                        m_curTask = SysRunStatus.Ready;
                        m_curCutTask = CutTaskEnum.None;
                        initDo();
                    }
                    break;
            }
        }
        /// <summary>
        /// On Yes, the cut-locus choice is checked first. b stays true only if no locus index is
        /// marked cut, and c stays true only if every index is. Example: 5 loci with {0,1} marked
        /// leave both false, so the flow goes on. All-unmarked and all-marked selections are
        /// refused with a message.
        /// </summary>
        private void CutTask_BZBC_SetCuttedLocus_WaitBtn(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    {
                        if (Global.BZBC_IsEnable)
                        {
                            bool b = true;
                            bool c = true;
                            for (int i = 0; i < CurFileData.LocusList.Count; ++i)
                            {
                                if (Global.BZBC_Note_Cur.CutedLocus.Contains(i)) b = false; else c = false;
                            }
                            if (b) Global.curInfo = Info.CutTask_BZBC_CanNotChooseZeroLocus;
                            else if (c) Global.curInfo = Info.CutTask_BZBC_CanNotChooseAllLocus;
                            else
                            {
                                // The cut area start is made bed-relative. Example:
                                // MinX_NotCutLocus 820 minus bed MinXOfScreen 300 gives 520.
                                double curCutAreaMinX = BZBCCtrl.MinX_NotCutLocus(CurFileData);
                                curCutAreaMinX -= Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                                BZBCCtrl.CurCutArea_MinX = curCutAreaMinX;

                                bool findIt = false;
                                // Looks for a default DingWei point. It takes the first marked
                                // locus whose bounding MinX and MaxX lie strictly inside the
                                // window from curCutAreaMinX to curCutAreaMinX plus
                                // ThisMacCanCutPosMax_X. In that locus it takes the first point
                                // with |RelCorner| over 30 whose bed-relative X is inside the same
                                // window.
                                for (int i = 0; i < Global.BZBC_Note_Cur.CutedLocus.Count; ++i)
                                {
                                    // Marked indices at or past the locus count are skipped, so
                                    // stale entries cannot index out of range.
                                    if (Global.BZBC_Note_Cur.CutedLocus[i] < CurFileData.LocusList.Count)
                                    {
                                        int curLocus = Global.BZBC_Note_Cur.CutedLocus[i];
                                        if (CurFileData.LocusList[curLocus].B_Rect.MaxX < curCutAreaMinX + MachineParaList.ThisMacCanCutPosMax_X
                                            && CurFileData.LocusList[curLocus].B_Rect.MinX > curCutAreaMinX)
                                        {
                                            for (int j = 0; j < CurFileData.LocusList[curLocus].PosList.Count; ++j)
                                            {
                                                for (int k = 0; k < CurFileData.LocusList[curLocus].PosList[j].PosList.Count; ++k)
                                                {
                                                    LocusPos p = CurFileData.LocusList[curLocus].PosList[j].PosList[k];
                                                    if (Math.Abs(p.RelCorner) > 30 && p.Pos.X - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen < curCutAreaMinX + MachineParaList.ThisMacCanCutPosMax_X
                                                        && p.Pos.X - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen > curCutAreaMinX)
                                                    {
                                                        findIt = true;
                                                        // The point is stored bed-relative in both axes, and
                                                        // the two breaks below end the locus and part loops
                                                        // at the first match.
                                                        BZBCCtrl.CutDingWeiX = p.Pos.X - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                                                        BZBCCtrl.CutDingWeiY = p.Pos.Y - Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                                                        break;
                                                    }
                                                }
                                                if (findIt) { break; }
                                            }
                                            if (findIt) { break; }
                                        }
                                    }
                                }
                                // With no corner point found, the DingWei point falls back to 50
                                // past the cut area start at Y 0. Example: curCutAreaMinX 520
                                // gives X 570.
                                if (!findIt)
                                {
                                    BZBCCtrl.CutDingWeiX = curCutAreaMinX + 50;
                                    BZBCCtrl.CutDingWeiY = 0;
                                }
                                Global.curInfo = Info.CutTask_BZBC_SetMoNiPoint;
                                m_curCutTask = CutTaskEnum.T1_BZBC_SetMoNiPoint;
                            }
                        }
                        else
                        {

                        }
                    }
                    break;
                // No finishes the current file through CutOverFile, clears the message and
                // restarts from the None step.
                case CutTaskFeedBackEnum.No:
                    {
                        TaskList.CutOverFile();
                        Global.curInfo = Info.Space;
                        m_curCutTask = CutTaskEnum.None;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                    break;
                // EndCut goes back to Ready without CutOverFile, so the task's file state is kept.
                case CutTaskFeedBackEnum.EndCut:
                    {
                        m_curTask = SysRunStatus.Ready;
                        m_curCutTask = CutTaskEnum.None;
                        initDo();
                    }
                    break;
            }
        }
        /// <summary>
        /// On Yes, the step only moves on to loading the DingWei move and calls CutTask(Yes), so
        /// loading starts without another button press.
        /// </summary>
        private void CutTask_BZBC_SetMoNiPoint_WaitBtn(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    {
                        if (Global.BZBC_IsEnable)
                        {
                            Global.curInfo = Info.CutTask_BZBC_MoveToDingWeiDian_Load;
                            m_curCutTask = CutTaskEnum.T1_BZBC_MoveToDingWeiDian_Load;
                            CutTask(CutTaskFeedBackEnum.Yes);
                        }
                        else
                        {

                        }
                    }
                    break;
                case CutTaskFeedBackEnum.No:
                    {
                        TaskList.CutOverFile();
                        Global.curInfo = Info.Space;
                        m_curCutTask = CutTaskEnum.None;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    {
                        m_curTask = SysRunStatus.Ready;
                        m_curCutTask = CutTaskEnum.None;
                        initDo();
                    }
                    break;
            }
        }
        /// <summary>
        /// On Yes, the bed origin is reset and the D and X command positions are shifted by the
        /// bed-relative cut area start. Then G-code is made and run to reach the DingWei point.
        /// </summary>
        private void CutTask_BZBC_MoveToDingWeiDian_Load(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    {
                        if (Global.BZBC_IsEnable)
                        {
                            double curCutAreaMinX = BZBCCtrl.MinX_NotCutLocus(CurFileData);
                            curCutAreaMinX -= Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                            double realDingWeiX = BZBCCtrl.CutDingWeiX - curCutAreaMinX;

                            TaskList.CutIndex_CurBedOrgX = 0.0;
                            TaskList.CutIndex_CurBedOrgY = 0.0;

                            // Example: curCutAreaMinX 520 and XAulPos 1000 give DCmdPos -520 and
                            // XCmdPos 1520.
                            double dPos = -curCutAreaMinX;
                            HardWare.DCmdPos = dPos;
                            HardWare.XCmdPos = HardWare.XAulPos - dPos;

                            // A G-code generation error sets the file IO alarm with index 38, but
                            // loading is still tried below.
                            try
                            {
                                GCodeProduce.Load_BZBC_GoToDingWei(BZBCCtrl.CutDingWeiX, BZBCCtrl.CutDingWeiY);
                            } catch(Exception ex)
                            {
                                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                Global.curInfo = Info.Alarm_FileIOError;
                                FIleIOErrorIndex = 38;
                            }
                            // The load name is the file name plus a suffix; it is empty before the
                            // suffix when CurFileData is null.
                            string dirName = CurFileData == null ? "" : CurFileData.FileName;
                            dirName += "-Load_BZBC_GoToDingWei";
                            bool Ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, dirName);
                            // On a failed load, motion stops with Error102 and outputs are reset.
                            // m_curTask becomes Ready or Space by home status, and m_curCutTask
                            // stays at this step.
                            if (!Ret)
                            {
                                Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                StopMotionMove((int)MotionStopEnum.Error102);
                                initDo();
                                if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                                break;
                            }

                            // The step waits in MoveToDingWeiDian_WaitDone until the move reports
                            // done.
                            GcodeRun((int)GCodeOrderEnum.GoToDingWeiDian);
                            Global.curInfo = Info.CutTask_BZBC_MoveToDingWeiDian_WaitDone;
                            m_curCutTask = CutTaskEnum.T1_BZBC_MoveToDingWeiDian_WaitDone;
                        }
                        else
                        {

                        }
                    }
                    break;
                case CutTaskFeedBackEnum.No:
                    {
                        TaskList.CutOverFile();
                        Global.curInfo = Info.Space;
                        m_curCutTask = CutTaskEnum.None;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    {
                        m_curTask = SysRunStatus.Ready;
                        m_curCutTask = CutTaskEnum.None;
                        initDo();
                    }
                    break;
            }
        }
        private void CutTask_BZBC_MoveToDingWeiDian_WaitDone(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    {
                        if (Global.BZBC_IsEnable)
                        {
                            // The command position at the DingWei point is the baseline that the
                            // adjust step subtracts to get how far the operator moved.
                            BZBCCtrl.CutDingWeiX_Off_OldPos = XCmdPos;
                            BZBCCtrl.CutDingWeiY_Off_OldPos = YCmdPos;

                            Global.curInfo = Info.CutTask_BZBC_AdjustDingWeiDian;
                            m_curCutTask = CutTaskEnum.T1_BZBC_AdjustDingWeiDian;
                        }
                        else
                        {

                        }
                    }
                    break;
                case CutTaskFeedBackEnum.No:
                    {
                        TaskList.CutOverFile();
                        Global.curInfo = Info.Space;
                        m_curCutTask = CutTaskEnum.None;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    {
                        m_curTask = SysRunStatus.Ready;
                        m_curCutTask = CutTaskEnum.None;
                        initDo();
                    }
                    break;
            }
        }
        /// <summary>
        /// On Yes, the operator's offsets from the baseline are applied and checked. The cut
        /// indices are reset and the loci to cut are chosen. Then the D and X positions are
        /// shifted, the gear is started, and the flow goes to platen adjustment or to marking the
        /// cut origin.
        /// </summary>
        private void CutTask_BZBC_AdjustDingWeiDian(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    {
                        if (Global.BZBC_IsEnable)
                        {
                            // Example: a baseline XCmdPos of 1570 and a current one of 1582 give
                            // CutDingWeiX_Off 12.
                            BZBCCtrl.CutDingWeiX_Off = XCmdPos - BZBCCtrl.CutDingWeiX_Off_OldPos;
                            BZBCCtrl.CutDingWeiY_Off = YCmdPos - BZBCCtrl.CutDingWeiY_Off_OldPos;

                            double curCutAreaMinX = BZBCCtrl.MinX_NotCutLocus(CurFileData);

                            curCutAreaMinX -= Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                            // Example: DingWei X 570, offset 12 and area start 520 give 62. An
                            // XAulPos below 62 keeps this step and asks for adjustment again.
                            double realDingWeiX = BZBCCtrl.CutDingWeiX + BZBCCtrl.CutDingWeiX_Off - curCutAreaMinX;

                            if (HardWare.XAulPos - realDingWeiX < 0.0)
                            {
                                Global.curInfo = Info.CutTask_BZBC_AdjustDingWeiDian_Again;
                                break;
                            }
                            // Example: bed MaxY 1800 with offset 30 against a Y limit of 1820
                            // gives 1830, which is refused. A negative Y offset is refused too.
                            if (Global.BedList[TaskList.CutIndex_Bed].MaxYOfScreen + BZBCCtrl.CutDingWeiY_Off > MachineParaList.ThisMacCanCutPosMax_Y || BZBCCtrl.CutDingWeiY_Off < 0)
                            {
                                Global.curInfo = Info.CutTask_BZBC_AdjustDingWeiDian_Again;
                                break;
                            }

                            // Every TaskList cut index is reset to the start of bed 0 and the
                            // scale values are taken from SimpleParaList. The Y origin is then set
                            // to the Y offset, so the cut is shifted by it.
                            TaskList.CutIndex_CurBedOrgX = 0.0;
                            TaskList.CutIndex_CurBedOrgY = 0.0;
                            TaskList.CutIndex_CurBedAngle = 0.0;
                            TaskList.CutIndex_CurBedScale = 1.0;

                            TaskList.CutIndex_CurScale_X_Norm = SimpleParaList.Scale_X_Norm;
                            TaskList.CutIndex_CurScale_X_Set = SimpleParaList.Scale_X_Set;
                            TaskList.CutIndex_CurScale_Y_Norm = SimpleParaList.Scale_Y_Norm;
                            TaskList.CutIndex_CurScale_Y_Set = SimpleParaList.Scale_Y_Set;

                            TaskList.CutIndex_Bed = 0;
                            TaskList.CutIndex_PunchBef = false;
                            TaskList.CutIndex_Locus = 0;
                            TaskList.CutIndex_RLine = 0;
                            TaskList.CutIndex_PunchAft = false;
                            TaskList.CutIndex_Part = 0;
                            TaskList.CutIndex_Point = 0;
                            TaskList.CutIndex_ICut = 0;
                            TaskList.CutIndex_Punch = 0;

                            TaskList.CutIndex_CurBedOrgX = 0.0;
                            TaskList.CutIndex_CurBedOrgY = BZBCCtrl.CutDingWeiY_Off;

                            // WillCutLocus is rebuilt from the current file and its first entry
                            // becomes the starting locus. If it is empty, a warning is set and
                            // m_curTask follows home status while the cut step stays here.
                            BZBCCtrl.WillCutLocus.Clear();
                            BZBCCtrl.CanCut_LocusList(CurFileData);
                            if (BZBCCtrl.WillCutLocus.Count > 0)
                            {
                                TaskList.CutIndex_Locus = BZBCCtrl.WillCutLocus[0];
                            }
                            else
                            {
                                Global.curInfoWarn = InfoWarn.Msg_NonLocusNeedCut;

                                if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                                break;
                            }

                            string kk = "";
                            // kk is not cleared between the two lists, so the second log line
                            // holds the cut loci followed by the loci to cut.
                            for (int j = 0; j < Global.BZBC_Note_Cur.CutedLocus.Count; ++j)
                            {
                                kk += Global.BZBC_Note_Cur.CutedLocus[j] + "-";
                            }
                            if (IsLog) LogWhole.log.Debug("BZBC_CutedLocus:" + kk);
                            for (int j = 0; j < BZBCCtrl.WillCutLocus.Count; ++j)
                            {
                                kk += BZBCCtrl.WillCutLocus[j] + "-";
                            }
                            if (IsLog) LogWhole.log.Debug("BZBC_WillCutLocus:" + kk + ":tasklist:" + TaskList.CutIndex_Locus.ToString());

                            // Example: -520 + 12 + 1 gives DCmdPos -507, and with XAulPos 1000
                            // gives XCmdPos 1507.
                            double dPos = -curCutAreaMinX + BZBCCtrl.CutDingWeiX_Off + 1;
                            HardWare.DCmdPos = dPos;
                            HardWare.XCmdPos = HardWare.XAulPos - dPos;
                            if (IsLog) LogWhole.log.Debug("BZBC_dcmd:" + dPos.ToString() + ":aul:" + HardWare.XAulPos.ToString("F2")
                                + ":cmd:" + HardWare.XCmdPos.ToString("F2"));

                            // A gear start failure shows the API message and leaves this step set,
                            // so the operator can confirm it again.
                            if (!Global.BZBC_IsMoNi)
                            {
                                int windowIN =FactoryParaList.GearDir ? 1 : -1;
                                short a = 0;
                                a = HardWare.AX_StartGear(9, 8, 1, windowIN, true);
                                if (a != 0)
                                {
                                    if (a!= 0)
                                    {
                                        Global.curInfo = Global.GetApiInfo(a);
                                        break;
                                    }
                                }
                            }

                            // With the platen exit locked under hand platen control, the platen
                            // adjust G-code is made and run. generated stops LoadRGcode from being
                            // called after generation threw. A failed load stops motion with
                            // Error34 and resets the outputs.
                            if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Hand)
                            {
                                bool generated = true;
                                try
                                {
                                    GCodeProduce.LoadAdjustPlaten();
                                } catch(Exception ex)
                                {
                                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                                    Global.curInfo = Info.Alarm_FileIOError;
                                    FIleIOErrorIndex = 36;
                                    generated = false;
                                } 
                                string dirName = CurFileData == null ? "" : CurFileData.FileName;
                                dirName += "-LoadAdjustPlaten";
                                bool Ret = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, dirName);
                                if (Ret)
                                {
                                    GcodeRun((int)GCodeOrderEnum.AdjustPlaten);
                                }
                                else
                                {
                                    Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                                    StopMotionMove((int)MotionStopEnum.Error34);
                                    initDo();
                                    if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready; else m_curTask = SysRunStatus.Space;
                                    break;
                                }

                                // The angle is calculated with 0.0 on both paths before the next
                                // step starts.
                                calFile_CalAngle(0.0);
                                Global.curInfo = Info.Space;
                                m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Move_WaitDone;
                            }
                            else
                            {
                                // Without platen adjustment the flow goes straight to loading the
                                // cut origin mark and drives it at once with CutTask(Yes).
                                if (IsLog) LogWhole.log.Debug("BZBC_T8_MarkCutOrg_Load");
                                calFile_CalAngle(0.0);
                                Global.curInfo = Info.Space;
                                m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;

                                CutTask(CutTaskFeedBackEnum.Yes);
                            }
                        }
                        else
                        {

                        }
                    }
                    break;
                case CutTaskFeedBackEnum.No:
                    {
                        // No finishes the file and restarts from the None step, as in the earlier
                        // BZBC steps.
                        TaskList.CutOverFile();
                        Global.curInfo = Info.Space;
                        m_curCutTask = CutTaskEnum.None;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                    {
                        // EndCut returns to Ready and resets the outputs without finishing the
                        // file.
                        m_curTask = SysRunStatus.Ready;
                        m_curCutTask = CutTaskEnum.None;
                        initDo();
                    }
                    break;
            }
        }
    }
}
