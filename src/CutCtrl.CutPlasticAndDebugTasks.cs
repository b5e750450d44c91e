/*
 * Drives the cutter head, lamp and table digital outputs, and runs several small step-by-step
 * tasks for the cutting controller: a plastic-film cut, an on-screen distance measurement, and
 * debug routines for conveyor-belt speed, X/Y pulses-per-unit calibration, ADC-driven
 * rectification and bed-range capture. Each task is a state machine held in a private enum field.
 * A public Start method checks preconditions and moves m_curTask out of Space or Ready. Repeated
 * calls to a Run or feedback method then advance the task by one step per call. Stop, or the final
 * step, returns m_curTask to Ready when homing is done and to Space otherwise. Motion steps
 * generate G-code through GCodeProduce into NcPath, load it with HardWareSet.LoadRGcode and start
 * it with GcodeRun, while initDo is the shared output reset used on start and on abort.
 */
using System;
using System.Windows.Forms;

namespace CutControl
{
    public partial class CutCtrl
    {
        //出厂设置DO状态初始化
        private void initDo()
        {

            // Head outputs are switched off first. Outputs for optional hardware are written only
            // when the matching factory flag says the device is fitted, so a machine without a
            // punch or a platen never has those outputs touched. The platen lock output is cleared
            // only when the lock is both in use and fitted.
            HardWareSet.DO_Head_Knife_Down.Value = false;
            if (FactoryParaList.PunchExit)
                HardWareSet.DO_Head_PuncheHole_Down.Value = false;
            if (FactoryParaList.PlatenExit)
                HardWareSet.DO_Head_Platen_Down.Value = false;
            HardWareSet.DO_Head_Grind.Value = false;
            if (CutParaList.IsUsePlatenLock)
                if (FactoryParaList.LockPlatenExit)
                    HardWareSet.DO_Head_LockPlaten.Value = false;

            // Both the touch-screen start-lamp flag and the hardware start lamp go off through
            // CloseStartLamp.
            CloseStartLamp();
            cbeltMoveStop();

            // Table motor outputs are cleared unconditionally only in two cases: while cutting is
            // in one of the two change-bed wait steps, or while Global.BZBC_IsEnable is set. In
            // every other state, a table's CW and CCW outputs are cleared only while its sync-move
            // button input reads true; otherwise they are left as they are.
            if (m_curTask == SysRunStatus.Cutting && (m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone || m_curCutTask == CutTaskEnum.T12_ChangeBed_Pause_WaitBtn))
            {
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }
            else if (m_curTask == SysRunStatus.Cutting && Global.BZBC_IsEnable)
            {
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }
            else
            {
                if (FactoryParaList.TidyTableExit&& HardWareSet.DI_TidyTable_SynMoveBtn.Value)
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                if (FactoryParaList.TidyTableExit&&HardWareSet.DI_TidyTable_SynMoveBtn.Value)
                     HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }



            // The pole motor output is guarded by the punch flag, not by a flag of its own.
            if (FactoryParaList.PunchExit)
                HardWareSet.DO_Head_PoleMotorMove.Value = false;

            grandWheelMoveStop();
            CoolKnifeStop();
        }
        //出厂设置DO状态初始化
        private void initDo_Pause()
        {

            // This is the same reset as initDo except for the platen lock. Here the lock is
            // released only when the platen is also under automatic control, so with manual platen
            // control a pause leaves the lock output as it was.
            HardWareSet.DO_Head_Knife_Down.Value = false;
            if (FactoryParaList.PunchExit)
                HardWareSet.DO_Head_PuncheHole_Down.Value = false;
            if (FactoryParaList.PlatenExit)
                HardWareSet.DO_Head_Platen_Down.Value = false;
            HardWareSet.DO_Head_Grind.Value = false;
            if (FactoryParaList.LockPlatenExit)
            {
                if (CutParaList.PlatenCtrl == Enum_PlatenCtrl.Auto && CutParaList.IsUsePlatenLock)
                    HardWareSet.DO_Head_LockPlaten.Value = false;
            }
            CloseStartLamp();
            cbeltMoveStop();
            // The table-output rules match initDo exactly: outputs are cleared unconditionally in
            // the change-bed wait steps or with BZBC enabled, and otherwise only while the
            // sync-move button input reads true.
            if (m_curTask == SysRunStatus.Cutting && (m_curCutTask == CutTaskEnum.T12_ChangeBed_WaitMDone || m_curCutTask == CutTaskEnum.T12_ChangeBed_Pause_WaitBtn))
            {
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }
            else if (m_curTask == SysRunStatus.Cutting && Global.BZBC_IsEnable)
            {
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                if (FactoryParaList.TidyTableExit)
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                if (FactoryParaList.FeedTableExit)
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }
            else
            {
                if (FactoryParaList.TidyTableExit && HardWareSet.DI_TidyTable_SynMoveBtn.Value)
                    HardWareSet.DO_TidyTable_MoveCW.Value = false;
                if (FactoryParaList.TidyTableExit && HardWareSet.DI_TidyTable_SynMoveBtn.Value)
                    HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                    HardWareSet.DO_FeedTable_MoveCW.Value = false;
                if (FactoryParaList.FeedTableExit && HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                    HardWareSet.DO_FeedTable_MoveCCW.Value = false;
            }



            if (FactoryParaList.PunchExit)
                HardWareSet.DO_Head_PoleMotorMove.Value = false;

            grandWheelMoveStop();
            CoolKnifeStop();

        }
        /// <summary>
        /// 四个点转动角度
        /// </summary>
        /// <param name="LDownX"></param>
        /// <param name="LDownY"></param>
        /// <param name="RDownX"></param>
        /// <param name="RDownY"></param>
        /// <param name="LUpX"></param>
        /// <param name="LUpY"></param>
        /// <param name="RUpX"></param>
        /// <param name="RUpY"></param>
        /// <param name="angular"></param>
        private void rotate(ref double LDownX, ref double LDownY, ref double RDownX, ref double RDownY,
                            ref double LUpX, ref double LUpY, ref double RUpX, ref double RUpY,
                            double angular)
        {
            // LDownX/LDownY is the pivot for all three calls and is passed by value to
            // RotatePosOld. The other three corners are rewritten in place through their ref
            // parameters. Although LDownX and LDownY are ref parameters here, this method never
            // assigns them, so the lower-left corner stays where it was.
            RotatePosOld(angular, LDownX, LDownY, ref RDownX, ref RDownY);
            RotatePosOld(angular, LDownX, LDownY, ref LUpX, ref LUpY);
            RotatePosOld(angular, LDownX, LDownY, ref RUpX, ref RUpY);
        }

        private void ClothCtrl_Down()
        {
            // Lowering the platen sets its output true; on a machine without a platen the call
            // does nothing. ClothCtrl_Up is the exact reverse.
            if (FactoryParaList.PlatenExit)
            {
                HardWareSet.DO_Head_Platen_Down.Value = true;  
            }
        }
        private void ClothCtrl_Up()
        {
            if (FactoryParaList.PlatenExit)
            {
                HardWareSet.DO_Head_Platen_Down.Value = false;
            }
        }
        private void LockPlaten()
        {
            // Both the factory flag and the cutting parameter must allow the lock; otherwise
            // LockPlaten and UnLockPlaten leave the output unchanged.
            if (FactoryParaList.LockPlatenExit)
            {
                if (CutParaList.IsUsePlatenLock)
                    HardWareSet.DO_Head_LockPlaten.Value = true;  
            }
        }
        private void UnLockPlaten()
        {
            if (FactoryParaList.LockPlatenExit)
            {
                if (CutParaList.IsUsePlatenLock)
                    HardWareSet.DO_Head_LockPlaten.Value = false;
            }
        }
        private void KnifeDown()
        {
            // The knife output has no existence flag, so it is written on every machine.
            HardWareSet.DO_Head_Knife_Down.Value = true;
        }
        private void KnifeUp()
        {
            HardWareSet.DO_Head_Knife_Down.Value = false;

        }

        // 切割开启按钮画面
        private void OpenCutPlasticLamp()
        {
            // With a touch screen, only the Modbus lamp flag sent to the screen changes and the
            // hardware button lamp is left alone. Without one, only the hardware output is
            // written. The two paths are exclusive, unlike the start lamp below.
            if (FactoryParaList.TouchScreenExit)
            {
                Modbus_PCtoYP_VaccumBtn_Lamp = true;
            }
            else
            {
                HardWareSet.DO_YPlatform_CutBtnLamp.Value = true;
            }

        }
        // 切割开启按钮画面
        private void CloseCutPlasticLamp()
        {
            if (FactoryParaList.TouchScreenExit)
            {
                Modbus_PCtoYP_VaccumBtn_Lamp = false;
            }
            else
            {
                HardWareSet.DO_YPlatform_CutBtnLamp.Value = false;
            }

        }
        // 打开开关灯
        private void OpenStartLamp()
        {
            // The hardware start-lamp output is always written. The Modbus flag is set in addition
            // when a touch screen is fitted, so both indicators stay in step.
            if (FactoryParaList.TouchScreenExit)
            {
                Modbus_PCtoYP_StartBtn_Lamp = true;
            }
            HardWareSet.DO_YPlatform_StartBtnLamp.Value = true;


        }
        // 关闭开关灯
        private void CloseStartLamp()
        {
            if (FactoryParaList.TouchScreenExit)
            {
                Modbus_PCtoYP_StartBtn_Lamp = false;
            }
            HardWareSet.DO_YPlatform_StartBtnLamp.Value = false;
        }

        //=============================
        public CutPlasticTaskEnum CurCutPlasticTask { get { return m_curCutPlasticTask; } }
        /// <summary>
        /// These are read-only views of the current plastic-cut step and the current main cutting
        /// step.
        /// </summary>
        public CutTaskEnum CurCutTask { get { return m_curCutTask; } }
        //启动裁剪前的塑料膜裁剪
        public void StartCutPlastic()
        {
            // Starting requires a finished home (Homestatus Init) and the PC power-on input.
            // Either failure only posts a warning and leaves every state unchanged.
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                return;
            }
            if (!HardWareSet.DI_PC_PowerON.Value)
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
                return;
            }
            // Only an idle system (Space or Ready) can start; in any other run state the call is
            // ignored without a message. The step is reset to None and immediately fed a Yes, so
            // the move-to-start-position program is generated and launched within this same call.
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                    m_curTask = SysRunStatus.CutPlastic;
                    m_curCutPlasticTask = CutPlasticTaskEnum.None;
                    CutPlasticTask(CutTaskFeedBackEnum.Yes);
                    break;
                default:
                    //目前其他状态不处理
                    break;
            }
        }
        //使用反馈信号更新裁剪任务
        public void CutPlasticTask(CutTaskFeedBackEnum feedBack)
        {
            // Routes one feedback value to the handler of the current step. The steps run None,
            // WaitMoveToStartPos_WaitMDone, ConfirmMoveToStartPos_WaitDI, then Cutting. A step
            // value outside these four makes the call do nothing, and the Cutting handler is
            // empty, so feedback in that step changes nothing.
            switch (m_curCutPlasticTask)
            {
                case CutPlasticTaskEnum.None:
                    CutPlasticTask_None(feedBack);
                    break;
                case CutPlasticTaskEnum.WaitMoveToStartPos_WaitMDone:
                    CutPlasticTask_WaitMoveToStartPos_WaitMDone(feedBack);
                    break;
                case CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI:
                    CutPlasticTask_ConfirmMoveToStartPos_WaitDI(feedBack);
                    break;
                case CutPlasticTaskEnum.Cutting:
                    CutPlasticTask_Cutting(feedBack);
                    break;


            }
        }
        private void CutPlasticTask_None(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:
                    // Outputs are reset before the G-code for the move to the start position is
                    // generated.
                    initDo();
                    bool genOk = true;
                    try
                    {
                       
                        // If generating the G-code throws, the error is recorded and the file at
                        // NcPath is neither loaded nor run.
                        GCodeProduce.CuttingPlasticFilm_MoveToStartPos();
                    }
                    catch (Exception ex)
                    {
                        genOk = false;
                        // Each catch site in this class stores the exception text, raises the file
                        // IO alarm and sets FIleIOErrorIndex to its own number, so the sites can
                        // be told apart by that value.
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 53;
                    }
                    // With no current file the name is just the suffix,
                    // "-CuttingPlasticFilm_MoveToStartPos". With a file named "A" it becomes
                    // "A-CuttingPlasticFilm_MoveToStartPos".
                    string filename = CurFileData == null ? "" : CurFileData.FileName;
                    filename += "-CuttingPlasticFilm_MoveToStartPos";
                    bool isSuccess = genOk && HardWareSet.LoadRGcode(GCodeProduce.NcPath, filename);
                    if (!isSuccess)
                    {
                        // The load-failed warning is posted only when generation succeeded, so
                        // after a generation error only the file IO alarm is reported. Either way,
                        // the task falls back to Ready with the step set to None.
                        if (genOk)
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        m_curTask = SysRunStatus.Ready;
                        m_curCutPlasticTask = CutPlasticTaskEnum.None;
                        break;
                    }
                    // The program is started and the step moves on to waiting for the motion to
                    // finish. The next Yes feedback advances past this wait.
                    GcodeRun(37);
                    Global.curInfo = Info.CutPlasticTask_WaitMoveToStartPos_WaitMDone;
                    m_curCutPlasticTask = CutPlasticTaskEnum.WaitMoveToStartPos_WaitMDone;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                // EndCut and No abort from the first step: the task goes back to Ready, the step
                // to None, and outputs are reset.
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutPlasticTask = CutPlasticTaskEnum.None;
                    initDo();

                    break;
            }
        }
        private void CutPlasticTask_WaitMoveToStartPos_WaitMDone(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                // Yes here only advances the step and changes the status message. No motion or
                // output is issued until the next Yes arrives at the confirm step.
                case CutTaskFeedBackEnum.Yes:
                    Global.curInfo = Info.CutPlasticTask_ConfirmMoveToStartPos_WaitDI;
                    m_curCutPlasticTask = CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI;
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutPlasticTask = CutPlasticTaskEnum.None;
                    initDo();
                    break;
            }
        }
        private void CutPlasticTask_ConfirmMoveToStartPos_WaitDI(CutTaskFeedBackEnum feedBack)
        {
            switch (feedBack)
            {
                case CutTaskFeedBackEnum.Yes:

                    // The current Y command position is captured and passed in, so the cutting
                    // program is built from the Y the head is commanded to at this moment.
                    double y = 0;
                    y = HardWare.YCmdPos;
                    try
                    {
                        GCodeProduce.CuttingPlasticFilm_Start(y);
                    }
                    catch (Exception ex)
                    {
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 54;
                    }
                    string filename = CurFileData == null ? "" : CurFileData.FileName;
                    filename += "-CuttingPlasticFilm_Start";
                    // Here the load result alone decides the branch. On failure, motion is
                    // stopped, outputs are reset and the task returns to Ready or Space depending
                    // on home status, while m_curCutPlasticTask keeps its current value.
                    bool isSuccess = HardWareSet.LoadRGcode(GCodeProduce.NcPath, filename);
                    if (!isSuccess)
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        StopMotionMove(92);
                        initDo();
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                    }
                    else
                    {
                        // On success, the status message is set to Space and the step becomes
                        // Cutting, whose handler ignores further feedback.
                        GcodeRun(39);
                         
                        Global.curInfo = Info.Space;
                        m_curCutPlasticTask = CutPlasticTaskEnum.Cutting;
                    }
                    break;
                case CutTaskFeedBackEnum.EndCut:
                case CutTaskFeedBackEnum.No:
                    m_curTask = SysRunStatus.Ready;
                    m_curCutPlasticTask = CutPlasticTaskEnum.None;
                    initDo();
                      // An abort at this step also stops axis 4, passing UAcc and twice UAcc to
                      // AX_AxisStop. The abort paths of the earlier steps issue no axis stop.
                      HardWare.AX_AxisStop(4, MachineParaList.UAcc, 2 * MachineParaList.UAcc);
                    break;
            }
        }
        private void CutPlasticTask_Cutting(CutTaskFeedBackEnum feedBack)
        {

        }
        //点击屏幕的处理，与鼠标点击发生的数值相同
        public void Task_MouseClick(int clickX_screen, int clickY_screen)
        {
            // Clicks are handled under FileDataLock so they do not interleave with other code
            // holding that lock. Only MeasureDis mode reacts, and screen pixels are converted to
            // user coordinates by FormShowCtrl before being stored.
            lock (FileDataLock)
            {
                CurrentOperMode curMode = CurOperMode;
                switch (curMode)
                {
                    case CurrentOperMode.MeasureDis:
                        MeasureDisTask_Run(FormShowCtrl.ScreenToUser_XPos(clickX_screen), FormShowCtrl.ScreenToUser_YPos(clickY_screen));
                        break;
                }
            }
        }
        //=============================
        //进入测量长度
        public void MenuShow_CalSize()
        {
            // Entering measure mode resets the step to Non and runs it once with a dummy point.
            // The Non case ignores the coordinates and just advances to StartPos, so the first
            // real click becomes the start point.
            CurOperMode = CurrentOperMode.MeasureDis;
            curMeatureDisTask = MeatureDisTask.Non;
            MeasureDisTask_Run(0, 0);
        }
        private void MeasureDisTask_Run(double x, double y)
        {
            // Each call advances one step. StartPos stores the start point; EndPos stores the end
            // point, clears the step and leaves measure mode, so later clicks are ignored by
            // Task_MouseClick. For example, clicks at (10,20) and then (110,20) leave SPos=(10,20)
            // and EPos=(110,20).
            switch (curMeatureDisTask)
            {
                case MeatureDisTask.Non:
                    curMeatureDisTask = MeatureDisTask.StartPos;
                    break;
                case MeatureDisTask.StartPos:
                    curMeatureDisTask = MeatureDisTask.EndPos;
                    FormShowCtrl.CurTaskPos.SPosX = x;
                    FormShowCtrl.CurTaskPos.SPosY = y;
                    break;
                case MeatureDisTask.EndPos:
                    curMeatureDisTask = MeatureDisTask.Non;
                    CurOperMode = CurrentOperMode.Space;
                    FormShowCtrl.CurTaskPos.EPosX = x;
                    FormShowCtrl.CurTaskPos.EPosY = y;
                    break;
            }
        }

        //=============================


        public Debug_ChangeBedSpeedEnum Debug_ChangeBedSpeedTask { get { return m_Debug_ChangeBedSpeedTask; } }
        /// <summary>
        /// This uses the same guard as the plastic cut: the system must be homed, powered and idle,
        /// otherwise the call is warned or ignored. The first Run call only loads the stored speeds
        /// into the working fields and moves to Warn.
        /// </summary>
        public void StartTask_Debug_ChangeBedSpeed()
        {
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                return;
            }
            if (!HardWareSet.DI_PC_PowerON.Value)
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
                return;
            }
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                    m_curTask = SysRunStatus.Debug_ChangeBedSpeed;
                    m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.None;
                    RunTask_Debug_ChangeBedSpeed();
                    break;
            }
        }
        public void StopTask_Debug_ChangeBedSpeed()
        {
            // Stop acts only while this debug task is active. It resets outputs, stops motion,
            // clears all three belt outputs and discards the edited speeds without saving them.
            if (m_curTask == SysRunStatus.Debug_ChangeBedSpeed)
            {
                m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.None;
                initDo();
                StopMotionMove(101);
                HardWareSet.DO_CBelt_MoveFast.Value = false;
                HardWareSet.DO_CBelt_MoveCCW.Value = false;
                HardWareSet.DO_CBelt_MoveCW.Value = false;

                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }
        /// <summary>
        /// 确认修改速度
        /// </summary>
        public void UpdateTask_Debug_ChangeBedSpeed()
        {
            // Confirming stops motion and the belt as Stop does, but also copies the edited
            // speedlow and speedhigh into the machine parameters and writes them to file. Unlike
            // Stop, it does not call initDo.
            if (m_curTask == SysRunStatus.Debug_ChangeBedSpeed)
            {
                m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.None;
                StopMotionMove(86);
                HardWareSet.DO_CBelt_MoveFast.Value = false;
                HardWareSet.DO_CBelt_MoveCCW.Value = false;
                HardWareSet.DO_CBelt_MoveCW.Value = false;
                CbeltMoveSpeedLow = speedlow;
                CbeltMoveSpeedHigh = speedhigh;
                MachineParaList.WriteFile();

                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }

        public void RunTask_Debug_ChangeBedSpeed()
        {

            // Each call advances one step. After None, Warn generates and runs the move program
            // and starts the belt clockwise with the fast output off. From then on, calls
            // alternate between MoveToXP, which runs the speed-adjust program at curspeed, and
            // SpeedAdjusting, which runs the move program again. Any load failure posts a warning
            // and resets the step to None, while m_curTask stays Debug_ChangeBedSpeed.
            switch (m_Debug_ChangeBedSpeedTask)
            {
                case Debug_ChangeBedSpeedEnum.None:
                    m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.Warn;

                    // These are working copies: speedlow and speedhigh are what
                    // ChangeBed_ChangeSpeed edits and the update saves. curspeed starts at the low
                    // speed and feeds the speed-adjust program.
                    speedlow = CbeltMoveSpeedLow;
                    curspeed = CbeltMoveSpeedLow;
                    speedhigh = CbeltMoveSpeedHigh;

                    break;
                case Debug_ChangeBedSpeedEnum.Warn:
                    try
                    {
                        GCodeProduce.DebugTask_ChangeBed_MoveToXP();
                    }
                    catch (Exception ex)
                    {
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 55;
                    }
                    // filename and isSuccess are declared in this section. All sections of a
                    // switch share one scope, so the later sections reassign them instead of
                    // redeclaring them.
                    string filename = CurFileData == null ? "" : CurFileData.FileName;
                    filename += "-DebugTask_ChangeBed_MoveToXP";
                    bool isSuccess = HardWareSet.LoadRGcode(GCodeProduce.NcPath, filename);
                    if (isSuccess)
                    {
                        GcodeRun(38);
                    }
                    else
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.None;
                        break;
                    }
                    // Belt outputs are set only after the program has started; on a load failure
                    // the break above leaves them untouched.
                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                    HardWareSet.DO_CBelt_MoveCCW.Value = false;
                    HardWareSet.DO_CBelt_MoveCW.Value = true;



                    m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.MoveToXP;
                    break;
                case Debug_ChangeBedSpeedEnum.MoveToXP:
                    try
                    {
                        // curspeed is the last value set by ChangeBed_ChangeSpeed, or the stored
                        // low speed if none has been set since the task started.
                        GCodeProduce.DebugTask_ChangeBed_SpeedAdjusting(curspeed);
                    }
                    catch (Exception ex)
                    {
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 56;
                    }
                    filename = CurFileData == null ? "" : CurFileData.FileName;
                    filename += "-DebugTask_ChangeBed_SpeedAdjusting";
                    isSuccess = HardWareSet.LoadRGcode(GCodeProduce.NcPath, filename);
                    if (isSuccess)
                    {
                        GcodeRun(45);
                    }
                    else
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.None;

                        break;
                    }

                    m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.SpeedAdjusting;
                    break;
                case Debug_ChangeBedSpeedEnum.SpeedAdjusting:
                    try
                    {
                        GCodeProduce.DebugTask_ChangeBed_MoveToXP();
                    }
                    catch (Exception ex)
                    {
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 57;
                    }
                    filename = CurFileData == null ? "" : CurFileData.FileName;
                    filename += "-DebugTask_ChangeBed_MoveToXP";
                    isSuccess = HardWareSet.LoadRGcode(GCodeProduce.NcPath, filename);
                    if (isSuccess)
                    {
                        GcodeRun(43);
                    }
                    else
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.None;

                        break;
                    }
                    m_Debug_ChangeBedSpeedTask = Debug_ChangeBedSpeedEnum.MoveToXP;
                    break;
            }
        }
        /// <summary>
        /// 调节速度调用接口
        /// </summary>
        /// <param name="isMoveFast">是不是是高速移动</param>
        /// <param name="speed"></param>
        public void ChangeBed_ChangeSpeed(bool isMoveFast, double speed)
        {
            // The fast output is written only when it differs from the requested mode. X velocity
            // changes immediately through XChangeVel, and the speed is filed under high or low
            // according to isMoveFast. For example, (true, 300) sets curspeed and speedhigh to 300
            // and leaves speedlow unchanged. Nothing is saved until
            // UpdateTask_Debug_ChangeBedSpeed runs.
            if(!(HardWareSet.DO_CBelt_MoveFast.Value==isMoveFast))
                HardWareSet.DO_CBelt_MoveFast.Value = isMoveFast;
            MoveRealTimeData r = new MoveRealTimeData();
            HardWare.XChangeVel(speed);

            curspeed=speed;
               if (isMoveFast)
                speedhigh = speed;
            else
                speedlow = speed;


        }

        /// <summary>
        /// Belt speeds are stored in MachineParaList under the Brush names. Setting them changes
        /// only the in-memory values, which are persisted when MachineParaList.WriteFile runs.
        /// </summary>
        public double CbeltMoveSpeedHigh
        {
            get
            {
                return MachineParaList.BrushMoveSpeedHigh;
            }
            set
            {
                MachineParaList.BrushMoveSpeedHigh = value;

            }
        }


        public double CbeltMoveSpeedLow
        {
            get
            {
                return MachineParaList.BrushMoveSpeedLow;
            }
            set
            {
                MachineParaList.BrushMoveSpeedLow = value;
            }
        }






        /// <summary>
        /// This calibration needs only power, not homing, and starts only from Space or Ready.
        /// </summary>
        public Debug_XYPPUEnum Debug_XYPPUTask { get { return m_Debug_XYPPUTask; } }
        public void StartTask_Debug_XYPPU()
        {
            if (!HardWareSet.DI_PC_PowerON.Value)
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
                return;
            }
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                    m_curTask = SysRunStatus.Debug_XYPPU;
                    m_Debug_XYPPUTask = Debug_XYPPUEnum.None;
                    RunTask_Debug_XYPPU();
                    break;
            }
        }
        public void StopTask_Debug_XYPPU()
        {
            // Stopping resets outputs and returns to Ready or Space without writing any new PPU.
            if (m_curTask == SysRunStatus.Debug_XYPPU)
            {
                initDo();
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }
        public void RunTask_Debug_XYPPU()
        {
            // Each call records one reading and advances. None takes the X start; XMove takes the
            // X end and the Y start; YMove takes the Y end and computes; Update saves and
            // finishes. X travel is divided by 900 and Y travel by 800, as written.
            switch (m_Debug_XYPPUTask)
            {
                case Debug_XYPPUEnum.None:
                    xypputask_sx = HardWare.XCmdPos;
                    m_Debug_XYPPUTask = Debug_XYPPUEnum.XMove;
                    break;
                case Debug_XYPPUEnum.XMove:
                    xypputask_ex = HardWare.XCmdPos;
                    xypputask_sy = HardWare.YCmdPos;
                    m_Debug_XYPPUTask = Debug_XYPPUEnum.YMove;
                    break;
                case Debug_XYPPUEnum.YMove:
                    xypputask_ey = HardWare.YCmdPos;
                    // The new PPU is the old PPU times the measured command travel over the fixed
                    // divisor, floored at 1. For example, XPPU 100, sx 0 and ex 918 give 100 * 918
                    // / 900 = 102. A zero or reversed travel gives 0 or a negative value, which
                    // the clamp turns into 1.
                    xypputask_newppux = HardWareSet.XPPU * (xypputask_ex - xypputask_sx) / 900;
                    xypputask_newppuy = HardWareSet.YPPU * (xypputask_ey - xypputask_sy) / 800;
                    xypputask_newppux=xypputask_newppux<1?1:xypputask_newppux;
                    xypputask_newppuy=xypputask_newppuy<1?1:xypputask_newppuy;
                    m_Debug_XYPPUTask = Debug_XYPPUEnum.Update;
                    break;
                // Update applies the values and ends the task within the same call.
                case Debug_XYPPUEnum.Update:
                    Update_Debug_XYPPU();
                    m_Debug_XYPPUTask = Debug_XYPPUEnum.None;
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                    break;


            }
        }
        /// <summary>
        /// These return the last computed values. Before a YMove step has run, they hold whatever
        /// the fields already contained.
        /// </summary>
        public double GetNewPPUX()
        {
            return xypputask_newppux;
        }
        public double GetNewPPUY()
        {
            return xypputask_newppuy;
        }
        private void Update_Debug_XYPPU()
        {
            // The new values are written to Para_MotionCard and saved to file before SetMotionPara
            // applies them to the motion hardware.
            Para_MotionCard.PPU_X = xypputask_newppux;
            Para_MotionCard.PPU_Y = xypputask_newppuy;
            Para_MotionCard.WriteFile();
            HardWare.SetMotionPara();


        }

        //=============================
        public bool GetDir_Debug_IntelligentRectify()
        {
            // Reports the ADC sign setting used by the rectify tick; false means every sample is
            // negated.
            return CutParaList.IntelligentRectify_Dir;
        }
        public void Start_Debug_IntelligentRectify()
        {
            // Starting switches the task directly, without home, power or idle checks, and creates
            // a new timer whose tick samples the ADC. The timer is started before its interval and
            // handler are set.
            m_curTask = SysRunStatus.Debug_IntelligentRectify;




            _mainProc = new MyTimer();
            _mainProc.Start();
            _mainProc.Interval = _mainProcInterval;
            _mainProc.tick += _mainProc_tick;
            
        }

        void _mainProc_tick()
        {
            // The tick runs under mainprocLock and does nothing unless the card has eight axes and
            // KI_IsUse is set.
            lock (mainprocLock)
            {
                if (FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight && CutParaList.KI_IsUse)
                {
                    //智能纠偏
                    {
                        // Samples accumulate until IntelligentRectifyIndex reaches a multiple of
                        // IntelligentRectifyCalNum. The counter and the sum are then reset, so
                        // each correction uses one block of samples.
                        IntelligentRectifyIndex++;
                        adc = HardWare.GetADC1();
                        if (!CutParaList.IntelligentRectify_Dir)
                            adc = -adc;
                        IntelligentRectifyAllADC += adc;
                        // adcList keeps the signed samples and is emptied once it passes 100000
                        // entries.
                        FormShow.adcList.Add(adc);
                        if (FormShow.adcList.Count > 100000)
                            FormShow.adcList.Clear();

                        if (IntelligentRectifyIndex % Global.IntelligentRectifyCalNum == 0)
                        {
                            // The block average minus the zero voltage becomes the target for axis
                            // 5, clamped to plus or minus IntelligentRectifyMaxOffAngle. For
                            // example, CalNum 10, sum 25 and zero 2 give 0.5; with a maximum of
                            // 0.3 the target is 0.3.
                            double tempadc = IntelligentRectifyAllADC / Global.IntelligentRectifyCalNum-CutParaList.IntelligentRectifyZeroVoltage;
                             angel = tempadc;

                            if (angel > CutParaList.IntelligentRectifyMaxOffAngle)
                                angel = CutParaList.IntelligentRectifyMaxOffAngle;
                            if (angel < -CutParaList.IntelligentRectifyMaxOffAngle)
                                angel = -CutParaList.IntelligentRectifyMaxOffAngle;

                            MoveRealTimeData r = new MoveRealTimeData();
                            // v repeats the unclamped average. When |v| exceeds
                            // IntelligentRectifyMoveV the axis moves to the clamped target,
                            // otherwise back to 0. Continuing the example, MoveV 0.2 and v 0.5
                            // send axis 5 to 0.3, while v 0.1 would send it to 0.
                            double v = IntelligentRectifyAllADC / Global.IntelligentRectifyCalNum-CutParaList.IntelligentRectifyZeroVoltage;
                            if (Math.Abs(v) > CutParaList.IntelligentRectifyMoveV)
                            {
                                HardWare.AX_PTPMoveAbs_A(5, angel, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref r);
                            }
                            else
                            {
                                HardWare.AX_PTPMoveAbs_A(5, 0, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref r);
                            }
                            IntelligentRectifyIndex = 0;
                            IntelligentRectifyAllADC = 0;
                        
                        }
                    }
                }
            }



        }
        public void Stop_Debug_IntelligentRectify()
        {
            // Stopping halts axis 5 only if AStatus is true. It then sets axis 3's command
            // position to its actual position, zeroes axis 5's command position, restores Ready or
            // Space and stops the tick timer.
            if(HardWare.AStatus)
            HardWare.AX_AxisStop(5, MachineParaList.ZAcc, 2 * MachineParaList.ZAcc);
            HardWare.AX_SetCmdPos(3, HardWare.AX_GetAulPos(3));
            HardWare.AX_SetCmdPos(5, 0);
            if (Homestatus == HomeStatusEnum.Init)
                m_curTask = SysRunStatus.Ready;
            else
                m_curTask = SysRunStatus.Space;
            _mainProc.Stop();
        }

        //=============================
        public Debug_BedRangeEnum Debug_BedRangeTask { get { return m_Debug_BedRangeTask; } }
        public void StartTask_Debug_BedRange()
        {
            // Bed-range capture starts from Space or Ready with no home or power check here; power
            // is checked by the first Run step.
            switch (m_curTask)
            {
                case SysRunStatus.Space:
                case SysRunStatus.Ready:
                    m_curTask = SysRunStatus.Debug_BedRange;
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.None;
                    RunTask_Debug_BedRange();
                    break;
            }
        }
        public void StopTask_Debug_BedRange()
        {
            // Stop halts motion and resets outputs. The captured limits stay in their fields and
            // are not saved.
            if (m_curTask == SysRunStatus.Debug_BedRange)
            {
                StopMotionMove(55);
                initDo();
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }
        public void RunTask_Debug_BedRange()
        {
            // Each call advances one step. The case labels are not in flow order: the sequence is
            // None, WaitPowerOn or Warning, Homing, XY_NEL, XY_NCUT, XY_PEL, XY_PCUT,
            // Update_CanMoveRange, Update_CanCutRange, then back to None with the task restored.
            switch (m_Debug_BedRangeTask)
            {
                case Debug_BedRangeEnum.None:
                    if (!HardWareSet.DI_PC_PowerON.Value)
                    {
                        m_Debug_BedRangeTask = Debug_BedRangeEnum.WaitPowerOn;
                    }
                    else
                    {
                        m_Debug_BedRangeTask = Debug_BedRangeEnum.Warning;
                    }
                    break;
                case Debug_BedRangeEnum.WaitPowerOn:
                    // The next call proceeds to Warning without re-reading the power input.
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.Warning;
                    break;
                case Debug_BedRangeEnum.Warning:
                    bool homeGenOk = true;
                    try
                    {
                        // A homing program is generated, loaded and run. On failure the task ends
                        // here and returns to Ready or Space.
                        GCodeProduce.Home_Debug();
                    }
                    catch (Exception ex)
                    {
                        homeGenOk = false;
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 87;
                    }
                            string   filename = CurFileData == null ? "" : CurFileData.FileName;
                    filename += "-Home_Debug";
                    bool    isSuccess = homeGenOk && HardWareSet.LoadRGcode(GCodeProduce.NcPath, filename);
                    // The homing program runs only if generation and loading both succeeded.
                    if (!isSuccess)
                    {
                        if (homeGenOk)
                            Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        m_Debug_BedRangeTask = Debug_BedRangeEnum.None;
                        if (Homestatus == HomeStatusEnum.Init)
                            m_curTask = SysRunStatus.Ready;
                        else
                            m_curTask = SysRunStatus.Space;
                        break;
                    }
                    GcodeRun(42);
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.Homing;
                    break;
                case Debug_BedRangeEnum.Homing:
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.XY_NEL;
                    break;
                case Debug_BedRangeEnum.XY_NEL:
                    // Each capture step reads the current X and Y command positions. XY_NEL and
                    // XY_PEL fill the movable range; XY_NCUT and XY_PCUT fill the cuttable range.
                    moveMinX = HardWare.XCmdPos;
                    moveMinY = HardWare.YCmdPos;
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.XY_NCUT;
                    break;
                case Debug_BedRangeEnum.XY_PEL:
                    moveMaxX = HardWare.XCmdPos;
                    moveMaxY = HardWare.YCmdPos;
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.XY_PCUT;
                    break;
                // These two steps only advance; the state machine itself writes nothing to
                // MachineParaList.
                case Debug_BedRangeEnum.Update_CanMoveRange:
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.Update_CanCutRange;
                    break;
                case Debug_BedRangeEnum.XY_NCUT:
                    cutMinX = HardWare.XCmdPos;
                    cutMinY = HardWare.YCmdPos;
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.XY_PEL;
                    break;
                case Debug_BedRangeEnum.XY_PCUT:
                    cutMaxX = HardWare.XCmdPos;
                    cutMaxY = HardWare.YCmdPos;
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.Update_CanMoveRange;
                    break;
                case Debug_BedRangeEnum.Update_CanCutRange:
                    m_Debug_BedRangeTask = Debug_BedRangeEnum.None;
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                    break;
            }
        }
        /// <summary>
        /// These getters expose the captured limits, which keep their last values after the task
        /// ends.
        /// </summary>
        public double Debug_BedRange_MoveMinX()
        {
            return moveMinX;
        }
        public double Debug_BedRange_MoveMaxX()
        {
            return moveMaxX;
        }
        public double Debug_BedRange_MoveMinY()
        {
            return moveMinY;
        }
        public double Debug_BedRange_MoveMaxY()
        {
            return moveMaxY;
        }
        public double Debug_BedRange_CutMinX()
        {
            return cutMinX;
        }
        public double Debug_BedRange_CutMaxX()
        {
            return cutMaxX;
        }
        public double Debug_BedRange_CutMinY()
        {
            return cutMinY;
        }
        public double Debug_BedRange_CutMaxY()
        {
            return cutMaxY;
        }

        /// <summary>
        /// Each range is saved separately. Each update copies its four captured limits into
        /// MachineParaList and writes the file, leaving the other range's stored values untouched.
        /// </summary>
        public void Update_Debug_BedRange_Cut()
        {
            MachineParaList.CutMinX = cutMinX;
            MachineParaList.CutMaxX = cutMaxX;
            MachineParaList.CutMinY = cutMinY;
            MachineParaList.CutMaxY = cutMaxY;
            MachineParaList.WriteFile();
        }
        public void Update_Debug_BedRange_Move()
        {
            MachineParaList.MoveMinX = moveMinX;
            MachineParaList.MoveMaxX = moveMaxX;
            MachineParaList.MoveMinY = moveMinY;
            MachineParaList.MoveMaxY = moveMaxY;
            MachineParaList.WriteFile();
        }

    }
}
