/*
 * Holds five repeating machine-error test tasks, a bit mask of enabled DI buttons, and read-only
 * pass-throughs of hardware alarm, limit, servo and origin signals. Each test's StartTask needs
 * main power and a Space or Ready state, sets m_curTask and runs its first step. RunTask then
 * cycles between Warn and MoveWaitDone. In Warn, a Debug_* call decides whether a motion program
 * runs. The cycle never ends by itself; StopTask stops motion, resets outputs and returns to Ready
 * when homed or Space otherwise. Each test's step lives in its own field, so the tests do not
 * share progress.
 */
using System;
using adtoCommon;
using log4net;
namespace CutControl
{
    public partial class CutCtrl
    {
        #region Debug_MacError_Z0 机械误差测试0角度
        //app调用
        /// <summary>
        /// 0角度
        /// </summary>
        public Debug_MacError_Z0Enum Debug_MacError_Z0Task
        {
            get { return m_Debug_MacError_Z0Task; }
        }
        public void StartTask_Debug_MacError_Z0()
        {
            // Without main power, only a warning is set.
            if (!HardWareSet.DI_PC_PowerON.Value)//主电关闭
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else
            {
                // The test starts only when the machine is Space or Ready; other states ignore the
                // request.
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:

                        m_curTask = SysRunStatus.Debug_MacError_Z0;
                        m_Debug_MacError_Z0Task = Debug_MacError_Z0Enum.None;
                        // The first call only moves None to Warn; the first program starts on the
                        // next call.
                        RunTask_Debug_MacError_Z0();
                        break;
                }
            }
        }

        public void StopTask_Debug_MacError_Z0()
        {
            // Does nothing unless this test is the current task, so stopping another test here
            // cannot reset its state.
            if (m_curTask == SysRunStatus.Debug_MacError_Z0)
            {
                initDo();
                StopMotionMove(98);
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }

        //总任务
        public void RunTask_Debug_MacError_Z0()
        {

            // Steps cycle None, Warn, MoveWaitDone, Warn and so on; every second call starts
            // another test run.
            switch (m_Debug_MacError_Z0Task)
            {
                case Debug_MacError_Z0Enum.None:
                    m_Debug_MacError_Z0Task = Debug_MacError_Z0Enum.Warn;
                    break;
                case Debug_MacError_Z0Enum.Warn:
                    {
                        // A false result skips GcodeRun, but the step still moves on to
                        // MoveWaitDone.
                        if (Debug_Z0())
                            GcodeRun(46);
                    }
                    m_Debug_MacError_Z0Task = Debug_MacError_Z0Enum.MoveWaitDone;
                    break;
                case Debug_MacError_Z0Enum.MoveWaitDone:
                    // Going back to Warn makes the next call repeat the test; only StopTask ends
                    // it.
                    m_Debug_MacError_Z0Task = Debug_MacError_Z0Enum.Warn;
                    break;
            }
        }
        #endregion

        #region Debug_MacError_ZCenter 机械误差测试圆心角度
        //app调用
        /// <summary>
        /// 圆心角度
        /// </summary>
        public Debug_MacError_ZCenterEnum Debug_MacError_ZCenterTask
        {
            get { return m_Debug_MacError_ZCenterTask; }
        }
        public void StartTask_Debug_MacError_ZCenter()
        {
            // Same guards as the zero-angle test: power first, then Space or Ready.
            if (!HardWareSet.DI_PC_PowerON.Value)//主电关闭
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else
            {
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:

                        m_curTask = SysRunStatus.Debug_MacError_ZCenter;
                        m_Debug_MacError_ZCenterTask = Debug_MacError_ZCenterEnum.None;
                        RunTask_Debug_MacError_ZCenter();
                        break;
                }
            }
        }

        public void StopTask_Debug_MacError_ZCenter()
        {
            // Resets outputs before stopping motion, then releases the run state like the other
            // tests.
            if (m_curTask == SysRunStatus.Debug_MacError_ZCenter)
            {
                initDo();
                StopMotionMove(94);
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }

        //总任务
        public void RunTask_Debug_MacError_ZCenter()
        {

            // Same endless Warn/MoveWaitDone cycle as the zero-angle test, with its own step
            // field.
            switch (m_Debug_MacError_ZCenterTask)
            {
                case Debug_MacError_ZCenterEnum.None:
                    m_Debug_MacError_ZCenterTask = Debug_MacError_ZCenterEnum.Warn;
                    break;
                case Debug_MacError_ZCenterEnum.Warn:
                    {
                        // A false result from Debug_ZCenter skips the program but not the step
                        // change.
                        if (Debug_ZCenter())
                            GcodeRun(44);
                    }
                    m_Debug_MacError_ZCenterTask = Debug_MacError_ZCenterEnum.MoveWaitDone;
                    break;
                case Debug_MacError_ZCenterEnum.MoveWaitDone:
                    // Returns to Warn so the test repeats until stopped.
                    m_Debug_MacError_ZCenterTask = Debug_MacError_ZCenterEnum.Warn;
                    break;
            }
        }
        #endregion

        #region Debug_MacError_ZCut180 机械误差测试Z180度
        //app调用
        /// <summary>
        /// Z180度
        /// </summary>
        public Debug_MacError_ZCut180Enum Debug_MacError_ZCut180Task
        {
            get { return m_Debug_MacError_ZCut180Task; }
        }
        public void StartTask_Debug_MacError_ZCut180()
        {
            if (!HardWareSet.DI_PC_PowerON.Value)//主电关闭
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else
            {
                // Only Space or Ready can enter this test.
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:

                        m_curTask = SysRunStatus.Debug_MacError_ZCut180;
                        m_Debug_MacError_ZCut180Task = Debug_MacError_ZCut180Enum.None;
                        RunTask_Debug_MacError_ZCut180();
                        break;
                }
            }
        }

        public void StopTask_Debug_MacError_ZCut180()
        {
            // Acts only when this test is current.
            if (m_curTask == SysRunStatus.Debug_MacError_ZCut180)
            {
                initDo();
                StopMotionMove(52);
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }

        //总任务
        public void RunTask_Debug_MacError_ZCut180()
        {

            // Same repeating two-step cycle, using Debug_ZCut180 to decide whether to run.
            switch (m_Debug_MacError_ZCut180Task)
            {
                case Debug_MacError_ZCut180Enum.None:
                    m_Debug_MacError_ZCut180Task = Debug_MacError_ZCut180Enum.Warn;
                    break;
                case Debug_MacError_ZCut180Enum.Warn:
                    {
                        // The program runs only on true; the step advances either way.
                        if (Debug_ZCut180())
                            GcodeRun(51);
                    }
                    m_Debug_MacError_ZCut180Task = Debug_MacError_ZCut180Enum.MoveWaitDone;
                    break;
                case Debug_MacError_ZCut180Enum.MoveWaitDone:
                    m_Debug_MacError_ZCut180Task = Debug_MacError_ZCut180Enum.Warn;
                    break;
            }
        }
        #endregion



        #region Debug_MacError_CutMaxArea 机械误差测试封闭图形
        //app调用
        /// <summary>
        /// 封闭图形
        /// </summary>
        public Debug_MacError_CutMaxAreaEnum Debug_MacError_CutMaxAreaTask
        {
            get { return m_Debug_MacError_CutMaxAreaTask; }
        }
        public void StartTask_Debug_MacError_CutMaxArea()
        {
            if (!HardWareSet.DI_PC_PowerON.Value)//主电关闭
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else
            {
                // Only Space or Ready can enter this test.
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:

                        m_curTask = SysRunStatus.Debug_MacError_CutMaxArea;
                        m_Debug_MacError_CutMaxAreaTask = Debug_MacError_CutMaxAreaEnum.None;
                        RunTask_Debug_MacError_CutMaxArea();
                        break;
                }
            }
        }

        public void StopTask_Debug_MacError_CutMaxArea()
        {
            // Motion is stopped before outputs are reset here, the reverse of the Z0, ZCenter and
            // ZCut180 tests.
            if (m_curTask == SysRunStatus.Debug_MacError_CutMaxArea)
            {
                StopMotionMove(99);
                initDo();
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }

        //总任务
        public void RunTask_Debug_MacError_CutMaxArea()
        {

            // Same repeating cycle as the other tests, using Debug_CutMaxArea.
            switch (m_Debug_MacError_CutMaxAreaTask)
            {
                case Debug_MacError_CutMaxAreaEnum.None:
                    m_Debug_MacError_CutMaxAreaTask = Debug_MacError_CutMaxAreaEnum.Warn;
                    break;
                case Debug_MacError_CutMaxAreaEnum.Warn:
                    {
                        // A false result skips the program for this pass only; the next Warn tries
                        // again.
                        if (Debug_CutMaxArea())
                            GcodeRun(55);
                    }
                    m_Debug_MacError_CutMaxAreaTask = Debug_MacError_CutMaxAreaEnum.MoveWaitDone;
                    break;
                case Debug_MacError_CutMaxAreaEnum.MoveWaitDone:
                    m_Debug_MacError_CutMaxAreaTask = Debug_MacError_CutMaxAreaEnum.Warn;
                    break;
            }
        }
        #endregion

        #region Debug_FourCross
        //app调用
        public Debug_FourCross_Enum Debug_FourCross_Task
        {
            get { return m_Debug_FourCross_Task; }
        }
        public void StartTask_Debug_FourCross()
        {
            if (!HardWareSet.DI_PC_PowerON.Value)//主电关闭
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else
            {
                // Same entry guard as the tests above.
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:

                        m_curTask = SysRunStatus.Debug_FourCross;
                        m_Debug_FourCross_Task = Debug_FourCross_Enum.None;
                        RunTask_Debug_FourCross();
                        break;
                }
            }
        }

        public void StopTask_Debug_FourCross()
        {
            // Stops motion, resets outputs and releases the run state only when this test is
            // current.
            if (m_curTask == SysRunStatus.Debug_FourCross)
            {
                StopMotionMove(51);
                initDo();
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }

        //总任务
        public void RunTask_Debug_FourCross()
        {

            // Warn and MoveWaitDone alternate without end; StopTask_Debug_FourCross leaves the
            // cycle.
            switch (m_Debug_FourCross_Task)
            {
                case Debug_FourCross_Enum.None:
                    m_Debug_FourCross_Task = Debug_FourCross_Enum.Warn;
                    break;
                case Debug_FourCross_Enum.Warn:
                    {
                        // Debug_FourCross decides whether the program starts on this pass.
                        if (Debug_FourCross())
                            GcodeRun(61);
                    }
                    m_Debug_FourCross_Task = Debug_FourCross_Enum.MoveWaitDone;
                    break;
                case Debug_FourCross_Enum.MoveWaitDone:
                    m_Debug_FourCross_Task = Debug_FourCross_Enum.Warn;
                    break;
            }
        }
        #endregion


        #region 可用DI列表
        private void initEnableDIToList()
        {
            // Clears every bit, so no DI button counts as enabled until it is added.
            enableDIlist_Cutting = 0;
        }

        private void addEnableDIToList(CutCtrl.DIBtn di)
        {
            ulong one = 1;
            // The button's enum value is the bit index; for example, value 3 sets bit 8 (1 << 3).
            // A ulong shift uses only the low six bits of the count, so value 64 would land on bit
            // 0.
            ulong num = one << (Int32)di;
            // OR-ing keeps buttons that are already enabled; adding the same button twice changes
            // nothing.
            enableDIlist_Cutting |= num;
        }

        private bool isEnableDI(CutCtrl.DIBtn di)
        {
            ulong one = 1;
            ulong num = one << (Int32)di;
            // A button counts as enabled only when its bit is set in the mask.
            if ((enableDIlist_Cutting & num) == 0)
                return false;
            else
                return true;
        }
        public double GroupVel
        {
            get
            {
                // Reports 0 instead of failing when no hardware object exists.
                if (HardWare == null)
                    return 0;
                else
                    return HardWare.GP_GetVel();
            }
        }

        #region 报警信号
        public bool EMG
        {
            get
            {
                // Like the alarm, limit, servo and origin properties below, this reads the
                // HardWare flag directly, with no null check unlike GroupVel.
                return HardWare.IsEMG;
            }
        }
        public bool XAlarm
        {
            get
            {

                return HardWare.XAlarm;
            }
        }
        public bool YAlarm
        {
            get
            {
                return HardWare.YAlarm;
            }
        }
        public bool ZAlarm
        {
            get
            {

                return HardWare.ZAlarm;
            }
        }
        public bool UAlarm
        {
            get
            {

                return HardWare.UAlarm;
            }
        }
        public bool AAlarm
        {
            get
            {

                return HardWare.AAlarm;
            }
        }
        public bool BAlarm
        {
            get
            {

                return HardWare.BAlarm;
            }
        }
        #endregion
        #region 限位信号
        /// <summary>
        /// Negative-end limit signals, one per axis, read straight from HardWare.
        /// </summary>
        public bool XNEL
        {
            get
            {

                return HardWare.XNEL;
            }
        }
        public bool YNEL
        {
            get
            {

                return HardWare.YNEL;
            }
        }
        public bool ZNEL
        {
            get
            {

                return HardWare.ZNEL;
            }
        }
        public bool UNEL
        {
            get
            {

                return HardWare.UNEL;
            }
        }
        public bool ANEL
        {
            get
            {

                return HardWare.ANEL;
            }
        }
        public bool BNEL
        {
            get
            {

                return HardWare.BNEL;
            }
        }
        /// <summary>
        /// Positive-end limit signals, one per axis, read straight from HardWare.
        /// </summary>
        public bool XPEL
        {
            get
            {

                return HardWare.XPEL;
            }
        }
        public bool YPEL
        {
            get
            {

                return HardWare.YPEL;
            }
        }
        public bool ZPEL
        {
            get
            {

                return HardWare.ZPEL;
            }
        }
        public bool UPEL
        {
            get
            {

                return HardWare.UPEL;
            }
        }
        public bool APEL
        {
            get
            {

                return HardWare.APEL;
            }
        }
        public bool BPEL
        {
            get
            {

                return HardWare.BPEL;
            }
        }
        #endregion
        #region 伺服使能
        /// <summary>
        /// Servo-on state for each axis as HardWare reports it.
        /// </summary>
        public bool XSevOn
        {
            get
            {

                return HardWare.XSevOn;
            }
        }
        public bool YSevOn
        {
            get
            {
                return HardWare.YSevOn;
            }
        }
        public bool ZSevOn
        {
            get
            {

                return HardWare.ZSevOn;
            }
        }
        public bool USevOn
        {
            get
            {
                return HardWare.USevOn;
            }
        }
        public bool ASevOn
        {
            get
            {
                return HardWare.ASevOn;
            }
        }
        public bool BSevOn
        {
            get
            {

                return HardWare.BSevOn;
            }
        }
        #endregion

        #region 原点信号
        /// <summary>
        /// Origin sensor state for each axis as HardWare reports it.
        /// </summary>
        public bool XORG
        {
            get
            {

                return HardWare.XORG;
            }
        }
        public bool YORG
        {
            get
            {

                return HardWare.YORG;
            }
        }
        public bool ZORG
        {
            get
            {

                return HardWare.ZORG;
            }
        }
        public bool UORG
        {
            get
            {

                return HardWare.UORG;
            }
        }
        public bool AORG
        {
            get
            {

                return HardWare.AORG;
            }
        }
        public bool BORG
        {
            get
            {

                return HardWare.BORG;
            }
        }
        #endregion


        #endregion

        public void SaveResentHistory()
        {
            // Saves a newly constructed HistoryInfo as the recent history.
            History.SaveRecentHistory(new HistoryInfo());
        }
    }
}
