/*
 * Runs the operator-confirmation steps of the cut task state machine. Each handler takes a
 * CutTaskFeedBackEnum and sets the next m_curCutTask, along with the prompt in Global.curInfo. No
 * or EndCut usually drop the system back to Ready through initDo. The origin-confirm handlers take
 * the commanded XY plus a fixed offset as the cut origin, check it against the limits, store it in
 * TaskList (and in JobList for multi-file jobs), then start the area-check moves chosen by
 * AreaCheckType. After the area check, the area-check handlers pick one of three paths: generate
 * and run a pike-check program, run a platen-adjust program, or load a mark-cut-origin step and
 * dispatch it at once through CutTask. The rest of the file reads the saved resume index, loads
 * saved pike offsets, and keeps the stopwatch totals in the history report.
 */
using System;
using System.Linq;
using System.Text;
using AdToModbus;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using log4net;
using config;
using adtoCommon;
using System.Web;

namespace CutControl
{
 public partial class CutCtrl
{
  /// <summary>
  /// Handles feedback after the multi-file area check. On Yes, the next step depends on
  /// issomeFileEnd(): when it is true, the job geometry is prepared and one of the three follow-up
  /// paths is chosen; otherwise the machine moves to the next file's origin.
  /// </summary>
  private void CutTask_SomeFile_AreaCheck_Confirm_WaitDI(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {

    case CutTaskFeedBackEnum.Yes:
     if (issomeFileEnd())
     {
      if (JobList.Count > 0)
      {
       // Copies the first job's angle, scale and origin into TaskList, so the angle correction and
       // pike G-code below work from the group's first file; with an empty JobList the earlier
       // TaskList values are kept.
       TaskList.CutIndex_CurBedAngle = JobList[0].Cut_Angle;
       TaskList.CutIndex_CurBedScale = JobList[0].Cut_Scale;
       TaskList.CutIndex_CurBedOrgX = JobList[0].Cut_OrgX;
       TaskList.CutIndex_CurBedOrgY = JobList[0].Cut_OrgY;
      }
      // The corrected data is read back from CurFileData_AftAngleCorrect, which the pike-check
      // generation below indexes into; CalRect runs only for a non-zero angle, so at angle 0 the
      // data is used unchanged.
      angularCorrection(TaskList.CutIndex_CurBedAngle);
      OneCutData cur = CurFileData_AftAngleCorrect;
      if (TaskList.CutIndex_CurBedAngle != 0) CalRect(cur);

      // checkHasPikes fills m_CheckPikesInfoList; the pike path is taken only when that list is
      // non-empty and IsUseChecksPikesPos is set.
      checkHasPikes();
      if (m_CheckPikesInfoList.Count > 0 && CutParaList.IsUseChecksPikesPos)
      {
       // generated stays true only if generation does not throw; because of the && below, a failed
       // generation skips LoadRGcode and is handled like a failed load.
       bool generated = true;
       try
       {
        // The entry at m_CheckPikesIndex supplies a LocusIndex into the corrected locus list plus
        // pike position and offsets; an index out of range in either list throws and is caught
        // below as a file IO alarm.
        GCodeProduce.Load_CheckPikes(
         CurFileData_AftAngleCorrect.LocusList[m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex],
         TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, m_CheckPikesInfoList[m_CheckPikesIndex].PikesX, m_CheckPikesInfoList[m_CheckPikesIndex].PikesY, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetX, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetY);
       }
       catch (Exception ex)
       {
        // The exception text goes into the alarm message; FIleIOErrorIndex records which
        // generation site failed.
        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
        Global.curInfo = Info.Alarm_FileIOError;
        FIleIOErrorIndex = 35;
        generated = false;
       }
       // The load label is the current file name plus a suffix naming the program; with no current
       // file the label is the suffix alone.
       string path = CurFileData == null ? "" : CurFileData.FileName;
       path += "-Load_CheckPikes";
       bool ret = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, path);
       if (ret)
       {
        // Starts the loaded program; the state set after this branch waits for it to finish.
        GcodeRun(29);
       }
       else
       {
        // On failure, motion stops and outputs are reset, and the task goes to Ready when
        // Homestatus is Init and to Space otherwise; the return keeps the cut task from advancing
        // to the wait state.
        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
        StopMotionMove(88);
        initDo();
        if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
        else m_curTask = SysRunStatus.Space;
        return;
       }
       Global.curInfo = Info.CutTask_ChecksPikesPos_Confirm_WaitDone;
       m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone;
      }
      else if (FactoryParaList.LockPlatenExit&&CutParaList.PlatenCtrl==Enum_PlatenCtrl.Hand)
      {
       
       // The platen path needs both LockPlatenExit and Hand platen control; it follows the same
       // generate, load and run pattern and then waits in T7.
       bool generated = true;
       try
       {
        GCodeProduce.LoadAdjustPlaten();
       }
       catch (Exception ex)
       {
        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
        Global.curInfo = Info.Alarm_FileIOError;
        FIleIOErrorIndex = 36;
        generated = false;
       }
       string path = CurFileData == null ? "" : CurFileData.FileName;
       path += "-LoadAdjustPlaten";
       bool ret = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, path);
       if (ret)
       {
        GcodeRun(35);
       }
       else
       {
        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
        StopMotionMove(85);
        initDo();
        if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
        else m_curTask = SysRunStatus.Space;
        return;
       }
       Global.curInfo = Info.Space;
       m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Move_WaitDone;
      }
      else
      {
       // With no G-code path taken, a mark-cut-origin load step is chosen; for continuous cutting
       // or the CutSome process, the locus-position confirm counters start at index 0 with zero
       // offsets from the current bed origin.
       if (IsConCut || SimpleParaList.CutProcess == CutProcess.CutSome)
       {
        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
        MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
        MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
        MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;

        Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;
        // CutTask runs the new T8 state immediately within this call; the return prevents the
        // fall-through to the plain T8_MarkCutOrg_Load assignment below.
        CutTask(CutTaskFeedBackEnum.No);
        return;
       }
       else if (isNeedMoNi())
       {
        // When isNeedMoNi() is true, the IKnife confirm fields get the same reset; the prompt
        // shown is the locus-position load prompt.
        MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index = 0;
        MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
        MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
        MarkCutOrg_ConfirmIKnife_AdjustStart = false;
        MarkCutOrg_ConfirmIKnife_Offset_X = 0;
        MarkCutOrg_ConfirmIKnife_Offset_Y = 0;

        Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load;
        CutTask(CutTaskFeedBackEnum.No);
        return;
       }
       // Default path: the plain mark-cut-origin load is dispatched at once, with Yes.
       Global.curInfo = Info.Space;
       m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
       CutTask(CutTaskFeedBackEnum.Yes);
      }

     }
     else
     {
      // Before the next file starts, the current film's right-down X is kept in someFile_LastMaxX;
      // then ScaleCorrectionToNextOrgPos moves on, and T55 returns to origin confirm (T50) once
      // the move is done.
      someFile_LastMaxX = Global.curCutFilm_RDownX;
      ScaleCorrectionToNextOrgPos();
      Global.curInfo = Info.CutTask_WaitMoveToThirdPos;
      m_curCutTask = CutTaskEnum.T55_SomeFile_NextOrgPos_WaitMDone;
     }
     break;
    // No goes back to multi-file origin confirm without ending the task.
    case CutTaskFeedBackEnum.No:
     Global.curInfo = Info.CutTask_ConfirmCutOrg;
     m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
     break;
    // EndCut abandons the run: task Ready, no cut step, outputs reset.
    case CutTaskFeedBackEnum.EndCut:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
  /// <summary>
  /// Handles feedback after the area check of a single file, or after continuous cutting. It makes
  /// the same three-way choice as the multi-file handler, using whatever TaskList and
  /// CurFileData_AftAngleCorrect hold at the time, with no angle correction step.
  /// </summary>
  private void CutTask_ConfirmAreaCheck_WaitDI(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    //move
    case CutTaskFeedBackEnum.Yes:

     checkHasPikes();
     if (m_CheckPikesInfoList.Count > 0 && CutParaList.IsUseChecksPikesPos)
     {
      bool generated = true;
      try
      {
       // Same pike-program generation as the multi-file handler, with its own error index and run
       // number.
       GCodeProduce.Load_CheckPikes(
        CurFileData_AftAngleCorrect.LocusList[m_CheckPikesInfoList[m_CheckPikesIndex].LocusIndex],
        TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, m_CheckPikesInfoList[m_CheckPikesIndex].PikesX, m_CheckPikesInfoList[m_CheckPikesIndex].PikesY, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetX, m_CheckPikesInfoList[m_CheckPikesIndex].OffsetY);
      }
      catch (Exception ex)
      {
       ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
       Global.curInfo = Info.Alarm_FileIOError;
       FIleIOErrorIndex = 49;
       generated = false;
      }
      string path = CurFileData == null ? "" : CurFileData.FileName;
      path += "-CheckPikes";
      bool ret = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, path);
      if (ret)
      {
       // Runs the pike-check program; the T67 state below waits for it.
       GcodeRun(33);
      }
      else
      {
       Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
       StopMotionMove(84);
       initDo();
       if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
       else m_curTask = SysRunStatus.Space;
       return;
      }
      Global.curInfo = Info.CutTask_ChecksPikesPos_Confirm_WaitDone;
      m_curCutTask = CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone;
     }
     else if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Hand)
     {
      
      bool generated = true;
      try
      {
       // Platen-adjust path: it needs LockPlatenExit and Hand control, and on a load failure it
       // stops and returns, as in the pike path.
       GCodeProduce.LoadAdjustPlaten();
      }
      catch (Exception ex)
      {
       ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
       Global.curInfo = Info.Alarm_FileIOError;
       FIleIOErrorIndex = 50;
       generated = false;
      }
      string path = CurFileData == null ? "" : CurFileData.FileName;
      path += "-LoadAdjustPlaten";
      bool ret = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, path);
      if (ret)
      {
       GcodeRun(48);
      }
      else
      {
       Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
       StopMotionMove(53);
       initDo();
       if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
       else m_curTask = SysRunStatus.Space;
       return;
      }
      Global.curInfo = Info.Space;
      m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Move_WaitDone;
     }
     else
     {
      // Chooses the mark-cut-origin step with the same counter resets as the multi-file handler;
      // each branch dispatches through CutTask and returns.
      if (IsConCut || SimpleParaList.CutProcess == CutProcess.CutSome)
      {
       MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
       MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
       MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
       MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
       MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
       MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;

       Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
       m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;
       CutTask(CutTaskFeedBackEnum.No);
       return;
      }
      else if (isNeedMoNi())
      {
       MarkCutOrg_ConfirmIKnife_MoveToNextPos_Index = 0;
       MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
       MarkCutOrg_ConfirmIKnife_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
       MarkCutOrg_ConfirmIKnife_AdjustStart = false;
       MarkCutOrg_ConfirmIKnife_Offset_X = 0;
       MarkCutOrg_ConfirmIKnife_Offset_Y = 0;

       Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
       m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load;
       CutTask(CutTaskFeedBackEnum.No);
       return;
      }
      Global.curInfo = Info.Space;
      m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
      CutTask(CutTaskFeedBackEnum.Yes);
     }
     break;
    //redo
    case CutTaskFeedBackEnum.No:
     Global.curInfo = Info.CutTask_ConfirmCutOrg;
     // No restarts origin confirm: more than one entry in SomeFile_CuttingList returns to the
     // multi-file state T50, a single entry to T3.
     if (SomeFile_CuttingList.Count > 1)
      m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
     else
      m_curCutTask = CutTaskEnum.T3_ConfirmCutOrg_WaitDI;
     break;
    //完成
    case CutTaskFeedBackEnum.EndCut:
     // EndCut ends the run and resets outputs.
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
  /// <summary>
  /// Confirms the origin for the current file of a multi-file job and lays out the files merged
  /// with it. Any out-of-limit result only changes the prompt, so the same state waits for the next
  /// press.
  /// </summary>
  private void CutTask_SomeFile_ConfirmCutOrg_WaitDI(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    case CutTaskFeedBackEnum.Yes:
     // The origin is the commanded position plus the MAKERPilotLampPos offset; for example,
     // XCmdPos 100 with offset 25 gives X 125.
     double x = HardWare.XCmdPos + MachineParaList.MAKERPilotLampPosX;
     double y = HardWare.YCmdPos + MachineParaList.MAKERPilotLampPosY;
     // The limit check gets angle 0 here, while the single-file handler passes the bed angle.
     ExceedRange ret = IsCutOfflimits_SomeFile(0, x, y);
     if (ret == ExceedRange.None)
     {
      TaskList.CutIndex_CurBedOrgX = x;
      TaskList.CutIndex_CurBedOrgY = y;
      bool isFindStartPos = false;
      double orgX_Start = 0, calOrgX_Final = 0;
      bool isFinish = false;
      // Jobs before someFile_curIndex are left alone. The job at that index gets (x, y); each
      // following HebingCut job is placed to the right of the previous one, at the same Y; the
      // first later job without HebingCut ends the loop.
      for (int i = 0; i < JobList.Count; i++)
      {
       // Once isFinish is set at the current index it stays true, so every later job enters this
       // block until the break.
       if (i == someFile_curIndex||isFinish)
       {
        isFinish = true;
        if (!isFindStartPos)
        {
         JobList[i].Cut_OrgX = x;
         JobList[i].Cut_OrgY = y;
         orgX_Start = x;
         calOrgX_Final = orgX_Start;
        }
        else if (JobList[i].CurRelation != ListRelation.HebingCut)
        {
         break;
        }
        else
        {
         // For example, with start X 100, first file width 300 and HeBing_DisOfFile 10, the next
         // origin is 410; if that file's width is 200, the one after lands at 620.
         JobList[i].Cut_OrgX = calOrgX_Final + JobList[i - 1].FileData.B_Rect.Width_X + CutParaList.HeBing_DisOfFile;
         JobList[i].Cut_OrgY = y;
         calOrgX_Final = JobList[i].Cut_OrgX;
        }
        isFindStartPos = true;
       }
      }
      if (!isFindStartPos)
      {

      }
      // The AreaCheckType sets the order of the check moves: X_Y waits in T51, Y_X in T56; with
      // neither value, no move or state change follows.
      if (CutParaList.AreaCheckType == Enum_AreaCheckType.X_Y)
      {
       AngularCorrectionToNextPos_SomeFile();

       Global.curInfo = Info.CutTask_WaitMoveToSecPos;
       m_curCutTask = CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone;
      }
      else if (CutParaList.AreaCheckType == Enum_AreaCheckType.Y_X)
      {
       AngularCorrectionToNextPos_SomeFile_Y_X();

       Global.curInfo = Info.CutTask_WaitMoveToSecPos;
       m_curCutTask = CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDone;
      }
     }
     else
     {
      // Out of range: only the direction-specific prompt is set, and m_curCutTask stays, so the
      // operator can jog and confirm again.
      switch (ret)
      {
       case ExceedRange.XP: Global.curInfo = Info.Msg_AreaCheck_XP; break;
       case ExceedRange.YP: Global.curInfo = Info.Msg_AreaCheck_YP; break;
       case ExceedRange.XN: Global.curInfo = Info.Msg_AreaCheck_XN; break;
       case ExceedRange.YN: Global.curInfo = Info.Msg_AreaCheck_YN; break;
       default: break;
      }
     }
     break;
    case CutTaskFeedBackEnum.EndCut:
    // No and EndCut both abandon the run.
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
  /// <summary>
  /// Confirms the origin for a single file, checking the limits with the current bed angle before
  /// storing it in TaskList.
  /// </summary>
  private void CutTask_ConfirmCutOrg_WaitDI(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    case CutTaskFeedBackEnum.Yes:
     double x = HardWare.XCmdPos + MachineParaList.MAKERPilotLampPosX;
     double y = HardWare.YCmdPos + MachineParaList.MAKERPilotLampPosY;

     ExceedRange ret = IsCutOfflimits_Only(TaskList.CutIndex_CurBedAngle,x, y);
     if (ret == ExceedRange.None)
     {
      TaskList.CutIndex_CurBedOrgX = x;
      TaskList.CutIndex_CurBedOrgY = y;
      // Logs the two flags that decide whether the area check is skipped.
      LogWhole.log.Debug("IsConCut:" + IsConCut.ToString() + "--IsNeedAreaCheck:" + IsNeedAreaCheck.ToString());
      // For continuous cutting with no area check required, the check moves are skipped and the
      // flow goes straight to the platen-adjust program or to mark-cut-origin loading.
      if (IsConCut && !IsNeedAreaCheck)
      {
       if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Hand)
       {
        
        bool generated = true;
        try
        {
         GCodeProduce.LoadAdjustPlaten();
        }
        catch (Exception ex)
        {
         ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
         Global.curInfo = Info.Alarm_FileIOError;
         FIleIOErrorIndex = 51;
         generated = false;
        }
        string path = CurFileData == null ? "" : CurFileData.FileName;
        path += "-LoadAdjustPlaten";
        // Named ret1 because ret already holds the limit-check result in this scope.
        bool ret1 = generated && HardWareSet.LoadRGcode(GCodeProduce.NcPath, path);
        if (ret1)
        {
         GcodeRun(36);
        }
        else
        {
         Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
         StopMotionMove(54);
         initDo();
         if (Homestatus == HomeStatusEnum.Init) m_curTask = SysRunStatus.Ready;
         else m_curTask = SysRunStatus.Space;
         return;
        }
        Global.curInfo = Info.Space;
        m_curCutTask = CutTaskEnum.T7_AdjustPlaten_Move_WaitDone;

       }
       else if (IsConCut || SimpleParaList.CutProcess == CutProcess.CutSome)
       {

        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_Index = 0;
        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgX = TaskList.CutIndex_CurBedOrgX;
        MarkCutOrg_ConfirmLocusPos_MoveToNextPos_NewCutOrgY = TaskList.CutIndex_CurBedOrgY;
        MarkCutOrg_ConfirmLocusPos_AdjustStart = false;
        MarkCutOrg_ConfirmLocusPos_Offset_X = 0;
        MarkCutOrg_ConfirmLocusPos_Offset_Y = 0;

        Global.curInfo = Info.CutTask_MarkCutOrg_ConfirmLocusPos_Load;
        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load;
        CutTask(CutTaskFeedBackEnum.No);
       }
       else
       {
        Global.curInfo = Info.Space;
        m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
        CutTask(CutTaskFeedBackEnum.Yes);
       }
      }
      else if (CutParaList.AreaCheckType == Enum_AreaCheckType.X_Y)
      {
       // X_Y order: moves toward the second check point and waits in T4.
       AngularCorrectionToNextPos();
       Global.curInfo = Info.CutTask_WaitMoveToSecPos;
       m_curCutTask = CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone;
      }
      else if (CutParaList.AreaCheckType == Enum_AreaCheckType.Y_X)
      {
       // Y_X order: same move in the other axis order, waiting in T3_Y_X.
       AngularCorrectionToNextPos_Y_X();
       Global.curInfo = Info.CutTask_WaitMoveToSecPos;
       m_curCutTask = CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone;
      }
     }
     else
     {
      // Out of range: only the prompt changes, so this state stays active for another confirm.
      switch (ret)
      {
       case ExceedRange.XP: Global.curInfo = Info.Msg_AreaCheck_XP; break;
       case ExceedRange.YP: Global.curInfo = Info.Msg_AreaCheck_YP; break;
       case ExceedRange.XN: Global.curInfo = Info.Msg_AreaCheck_XN; break;
       case ExceedRange.YN: Global.curInfo = Info.Msg_AreaCheck_YN; break;
       default: break;
      }
     }
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }

  /// <summary>
  /// 选择切割原点检查
  /// </summary>
  /// <param name="feedBack"></param>
  public void CutTask_SomeFile_ConfirmSecPos_Move_WaitMDone(CutTaskFeedBackEnum feedBack)
  {
   // When the motion is reported done (Yes), the step becomes the matching operator-confirm state
   // and shows its prompt; No or EndCut reset to Ready; other feedback is ignored.
   switch (feedBack)
   {
    case CutTaskFeedBackEnum.Yes:
     Global.curInfo = Info.CutTask_ConfirmSecPos;
     m_curCutTask = CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI;
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
  public void CutTask_SomeFile_Y_X_ConFirmSecPos_Move_WaitDone(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    // Y_X multi-file variant: a finished move leads to operator confirm of the second point in
    // T56.
    case CutTaskFeedBackEnum.Yes:
     Global.curInfo = Info.CutTask_ConfirmSecPos;
     m_curCutTask = CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI;
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
  public void CutTask_Y_X_ConFirmSecPos_Move_WaitDone(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    // Single-file Y_X variant: a finished move leads to confirm in T3_Y_X.
    case CutTaskFeedBackEnum.Yes:
     Global.curInfo = Info.CutTask_ConfirmSecPos;
     m_curCutTask = CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI;
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
        /// <summary>
  /// 选择切割原点
  /// </summary>
  /// <param name="feedBack"></param>
  public void CutTask_WaitMoveToSecPos_WaitMDone(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    // Single-file X_Y variant: a finished move leads to confirm of the second point in T4.
    case CutTaskFeedBackEnum.Yes:
     Global.curInfo = Info.CutTask_ConfirmSecPos;
     m_curCutTask = CutTaskEnum.T4_ConfirmSecPos_WaitDI;
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
  public void CutTask_SomeFile_NextOrgPos_WaitMDone(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    // Once the move to the next file's origin (started by ScaleCorrectionToNextOrgPos) finishes,
    // the flow returns to multi-file origin confirm for that file.
    case CutTaskFeedBackEnum.Yes:
     Global.curInfo = Info.CutTask_ConfirmCutOrg;
     m_curCutTask = CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI;
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }

  //启动,第三点检查 
  public void CutTask_SomeFile_ConfirmThirdPos_Move_WaitMDone(CutTaskFeedBackEnum feedBack)
  {
   switch (feedBack)
   {
    // A finished move to the third point of a multi-file job leads to its confirm state, T52.
    case CutTaskFeedBackEnum.Yes:
     Global.curInfo = Info.CutTask_ConfirmThirdPos;
     m_curCutTask = CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI;
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }
        /// <summary>
  /// 选择切割原点检查
  /// </summary>
  /// <param name="feedBack"></param>
  public void CutTask_WaitMoveToThirdPos_WaitMDone(CutTaskFeedBackEnum feedBack)

  {
   switch (feedBack)
   {
    // A finished single-file move to the third point leads to confirm in T5.
    case CutTaskFeedBackEnum.Yes:
     Global.curInfo = Info.CutTask_ConfirmThirdPos;
     m_curCutTask = CutTaskEnum.T5_ConfirmThirdPos_WaitDI;
     break;
    case CutTaskFeedBackEnum.EndCut:
    case CutTaskFeedBackEnum.No:
     m_curTask = SysRunStatus.Ready;
     m_curCutTask = CutTaskEnum.None;
     initDo();
     break;
    default:
     break;
   }
  }

  /// <summary>
  /// Returns true only when the saved cut index belongs to the current file and points past the
  /// very start. Any other saved bed index counts as unfinished. A bed index at or beyond
  /// BedList.Count, a different path or name, or bed 0 with no loci all return false. Bed 0 at its
  /// first locus with part, point, punch and ICut all zero also returns false.
  /// </summary>
  private bool haveUnfinishedFile()
  {
   // Reloads the saved index from file, so the comparisons below use persisted values rather than
   // in-memory ones.
   TaskList.ReadFile_CutIndex();
   if (Global.BZBC_IsEnable)
    Global.BZBC_Note_Cur.ReadData();
   if (IsLog)
    LogWhole.log.Debug("1:" + TaskList.CutIndex_Bed.ToString() + "2:" + TaskList.CutIndex_Locus.ToString()
     + "3:" + TaskList.CutIndex_Part.ToString() + "4:" + TaskList.CutIndex_Point.ToString() + "5:" + TaskList.CutIndex_Punch.ToString()
     + "6:" + TaskList.CutIndex_ICut.ToString() + "7:" + Global.BZBC_Note_Cur.CutedLocus.Count.ToString() + "8:" + Global.BZBC_Note_Cur.CurCutingLocus.ToString() + "9:" + TaskList.CutIndex_ICut.ToString());
   // CurFileData is dereferenced without a check here, so it must be set before this is called.
   if (TaskList.CutIndex_FilePath == CurFileData.FilePath
     && TaskList.CutIndex_FileName == CurFileData.FileName)
   {
    if (TaskList.CutIndex_Bed < Global.BedList.Count)
    {
     if (TaskList.CutIndex_Bed == 0)
     {
      if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Count > 0)
      {
       if (TaskList.CutIndex_Locus == Global.BedList[TaskList.CutIndex_Bed].LocusList[0])
       {
        // All four sub-indexes at zero means nothing of the first locus has been cut yet, so there
        // is nothing to resume.
        if (TaskList.CutIndex_Part == 0 && TaskList.CutIndex_Point == 0
         && TaskList.CutIndex_Punch == 0 && TaskList.CutIndex_ICut == 0) return false; else return true;
       } else
        return true;
      }
      else return false;
     }
     else
     {
      return true;
     }
    }
    else
     return false;
   }
   else return false;
  }

  /// <summary>
  /// Restores per-locus pike offsets from the backup file into CurFileData.LocusList. Records are
  /// separated by '&amp;' and fields by '*' as index*offX*offY; for example, "2*1.5*-0.3" sets
  /// locus 2 to offsets 1.5 and -0.3.
  /// </summary>
  private void read_ChecksPikesPos()
  {
   TaskList.InitPath();
   try
   {
    // A missing backup file is not an error; the offsets are left as they are.
    if (File.Exists(ChecksPikes_BackUpPath))
    {
     FileStream fs = new FileStream(ChecksPikes_BackUpPath, FileMode.Open);
     StreamReader sr = new StreamReader(fs, Encoding.Default);
     string allStr = sr.ReadToEnd();
     sr.Close();
     fs.Close();
     if (allStr != null)
     {
      string[] strs = allStr.Split('&');
      for (int iStr = 0; iStr < strs.Length; iStr++)
      {
       string[] singleStrs = strs[iStr].Split('*');
       // A record needs exactly three fields; an empty piece, such as one after a trailing '&', is
       // skipped, as is any field that fails to parse.
       if (singleStrs.Length == 3)
       {
        int index = 0;
        double temp_a = 0;
        double temp_b = 0;
        if (!int.TryParse(singleStrs[0], out index)) continue;
        if (!double.TryParse(singleStrs[1], out temp_a)) continue;
        if (!double.TryParse(singleStrs[2], out temp_b)) continue;
        // Indexes outside LocusList are ignored rather than raising an error.
        if (index >= 0 && index < CurFileData.LocusList.Count)
        {
         CurFileData.LocusList[index].ChecksPikesPos_OffX = temp_a;
         CurFileData.LocusList[index].ChecksPikesPos_OffY = temp_b;
        }

       }
      }
     }
    }
   }
   catch (Exception ex)
   {
    // Any IO failure raises file IO alarm 52; offsets applied before the failure stay.
    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
    Global.curInfo = Info.Alarm_FileIOError;
    FIleIOErrorIndex = 52;
   }
  }

  /// <summary>
  /// Switches the active time bucket. The chosen stopwatch restarts from zero, and its earlier
  /// elapsed time is not added here. The other two are stopped, their elapsed time is added to the
  /// report in minutes, and they are reset.
  /// </summary>
  private void ChangeWatch(TaskListWatchMode mode)
  {
   switch (mode)
   {
    case TaskListWatchMode.TaskList_Additional_Watch:
     TaskList_Additional_Watch.Stop();
     TaskList_Additional_Watch.Reset();
     TaskList_Additional_Watch.Start();
     if (LogWhole.Level == LogLevel.Test)
     {
     }
     TaskList_ChangeBed_Watch.Stop();
     TaskList_Cut_Watch.Stop();
     // Milliseconds become minutes: 90000 ms / 1000 / 60 = 1.5.
     CurHistoryInfo.Report.Time_ChangeBed += TaskList_ChangeBed_Watch.ElapsedMilliseconds / 1000.0 / 60;
     CurHistoryInfo.Report.Time_Cut += TaskList_Cut_Watch.ElapsedMilliseconds / 1000.0 / 60;
     // The total is recomputed from the three buckets rather than accumulated, so it always equals
     // their sum after each switch.
     CurHistoryInfo.Report.Time_ALL = CurHistoryInfo.Report.Time_ChangeBed + CurHistoryInfo.Report.Time_Cut + CurHistoryInfo.Report.Time_Additional;

     TaskList_Cut_Watch.Reset();
     TaskList_ChangeBed_Watch.Reset();

     break;
    case TaskListWatchMode.TaskList_ChangeBed_Watch:
     TaskList_ChangeBed_Watch.Stop();
     TaskList_ChangeBed_Watch.Reset();
     TaskList_ChangeBed_Watch.Start();
     if (LogWhole.Level == LogLevel.Test)
     {
     }
     TaskList_Additional_Watch.Stop();
     TaskList_Cut_Watch.Stop();
     // ChangeBed mode: additional and cut time are banked, and change-bed timing restarts.
     CurHistoryInfo.Report.Time_Additional += TaskList_Additional_Watch.ElapsedMilliseconds / 1000.0 / 60;
     CurHistoryInfo.Report.Time_Cut += TaskList_Cut_Watch.ElapsedMilliseconds / 1000.0 / 60;
     CurHistoryInfo.Report.Time_ALL = CurHistoryInfo.Report.Time_ChangeBed + CurHistoryInfo.Report.Time_Cut + CurHistoryInfo.Report.Time_Additional;
     TaskList_Cut_Watch.Reset();
     TaskList_Additional_Watch.Reset();
     break;
    case TaskListWatchMode.TaskList_Cut_Watch:
     TaskList_Cut_Watch.Stop();
     TaskList_Cut_Watch.Reset();
     TaskList_Cut_Watch.Start();
     if (LogWhole.Level == LogLevel.Test)
     {
     }
     TaskList_ChangeBed_Watch.Stop();
     TaskList_Additional_Watch.Stop();
     // Cut mode: change-bed and additional time are banked, and cut timing restarts.
     CurHistoryInfo.Report.Time_ChangeBed += TaskList_ChangeBed_Watch.ElapsedMilliseconds / 1000.0 / 60;
     CurHistoryInfo.Report.Time_Additional += TaskList_Additional_Watch.ElapsedMilliseconds / 1000.0 / 60;
     CurHistoryInfo.Report.Time_ALL = CurHistoryInfo.Report.Time_ChangeBed + CurHistoryInfo.Report.Time_Cut + CurHistoryInfo.Report.Time_Additional;
     TaskList_ChangeBed_Watch.Reset();
     TaskList_Additional_Watch.Reset();
     break;
    default:
     break;
   }

  }
  /// <summary>
  /// Ends all timing. All three watches are stopped and banked into the report before Reset zeroes
  /// them. The stop time is then stamped, and the history is saved to both the whole and the recent
  /// store.
  /// </summary>
  private void StopWatch()
  {
   TaskList_Additional_Watch.Stop();
   TaskList_ChangeBed_Watch.Stop();
   TaskList_Cut_Watch.Stop();
   CurHistoryInfo.Report.Time_ChangeBed += TaskList_ChangeBed_Watch.ElapsedMilliseconds / 1000.0 / 60;
   CurHistoryInfo.Report.Time_Cut += TaskList_Cut_Watch.ElapsedMilliseconds / 1000.0 / 60;
   CurHistoryInfo.Report.Time_Additional += TaskList_Additional_Watch.ElapsedMilliseconds / 1000.0 / 60;
   CurHistoryInfo.Report.Time_ALL = CurHistoryInfo.Report.Time_ChangeBed + CurHistoryInfo.Report.Time_Cut + CurHistoryInfo.Report.Time_Additional;
   TaskList_Cut_Watch.Reset();
   TaskList_ChangeBed_Watch.Reset();
   TaskList_Additional_Watch.Reset();
   // The stop time is set before saving, so both saved records carry it.
   CurHistoryInfo.Report.DateTime_Stop = DateTime.Now;
   History.SaveWholeHistory(CurHistoryInfo);
   History.SaveRecentHistory(CurHistoryInfo);
  }
 }
}
