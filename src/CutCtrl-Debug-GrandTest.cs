/*
 * Measures how much knife width one grinding pass removes. StartTask needs both homing and main
 * power before entering from Space or Ready. Each RunTask call runs one step: the first grind,
 * then further grinds until grandTestNum passes are counted, then a pass-through step, then
 * Update. Update divides the width lost by the pass count and saves it as KnifeSubOneTime. The
 * widths before and after grinding come from the two setters.
 */
using adtoCommon;
using log4net;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region Debug_GrandTest
        //app调用
        /// <summary>
        /// 激活任务动作 R研磨量获取
        /// </summary>
        public Debug_GrandTestEnum Debug_GrandTestTask
        {
            get { return m_Debug_GrandTestTask; }
        }

        public void StartTask_Debug_GrandTest()
        {
            // Homing is checked before power, so an unhomed machine shows only the home warning.
            if (Homestatus != HomeStatusEnum.Init)
            {
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
            }
            else if (!HardWareSet.DI_PC_PowerON.Value)//主电关闭
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else
            {
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:

                        m_curTask = SysRunStatus.Debug_GrandTest;

                        m_Debug_GrandTestTask = Debug_GrandTestEnum.None;
                        RunTask_Debug_GrandTest();
                        break;
                }
            }
        }

        public void StopTask_Debug_GrandTest()
        {
            if (m_curTask == SysRunStatus.Debug_GrandTest)
            {
                // Stops the motion program, resets outputs and stops U before leaving the task.
                StopMotionMove(91);
                initDo();
                HardWare.AX_AxisStop((int)Axis.U, MachineParaList.UAcc, MachineParaList.UAcc * 2);
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }

        //总任务
        public void RunTask_Debug_GrandTest()
        {
            switch (m_Debug_GrandTestTask)
            {
                case Debug_GrandTestEnum.None:
                    m_Debug_GrandTestTask = Debug_GrandTestEnum.NowWidthBef;
                    break;
                case Debug_GrandTestEnum.NowWidthBef:
                    // The count restarts at 0, and this first grind makes it 1.
                    m_Debug_GrandTest_GrandNum = 0;
                    // The program runs only when GrandKnife_Debug returns true, but the pass is
                    // counted either way.
                    if (GrandKnife_Debug(false))
                        GcodeRun(57);
                    m_Debug_GrandTestTask = Debug_GrandTestEnum.Granding;
                    m_Debug_GrandTest_GrandNum++;
                    break;
                case Debug_GrandTestEnum.Granding:
                    // Example with grandTestNum 3: the first grind makes the count 1; the next
                    // call grinds with false and makes it 2; the next grinds with true because 2
                    // equals 3 - 1, making 3; the next moves on. With grandTestNum 1, the only
                    // grind uses false.
                    if (m_Debug_GrandTest_GrandNum >= grandTestNum)
                        m_Debug_GrandTestTask = Debug_GrandTestEnum.NowWidthAft;
                    else
                    {
                        if (m_Debug_GrandTest_GrandNum == grandTestNum - 1)
                        {
                            if (GrandKnife_Debug(true))
                                GcodeRun(40);
                        }
                        else
                        {
                            if (GrandKnife_Debug(false))
                                GcodeRun(47);
                        }
                        m_Debug_GrandTest_GrandNum++;
                    }
                    break;
                case Debug_GrandTestEnum.NowWidthAft:
                    m_Debug_GrandTestTask = Debug_GrandTestEnum.Update;
                    break;
                case Debug_GrandTestEnum.Update:
                    // Example: widths 10.0 before and 9.6 after with 400 passes give 0.001 per
                    // pass.
                    CutParaList.KnifeSubOneTime = (m_Debug_GrandTest_WidthBef - m_Debug_GrandTest_WidthAft) / grandTestNum;
                    CutParaList.WriteFile();
                    m_Debug_GrandTestTask = Debug_GrandTestEnum.None;
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                    break;
            }

        }
        /// <summary>
        /// Number of grinds counted so far, for progress display.
        /// </summary>
        public int Debug_GrandTestTask_GetGrandNum()
        {
            return m_Debug_GrandTest_GrandNum;
        }
        public void Debug_GrandTestTask_SetKnifeWidthBef(double value)
        {
            m_Debug_GrandTest_WidthBef = value;
        }
        public void Debug_GrandTestTask_SetKnifeWidthAft(double value)
        {
            m_Debug_GrandTest_WidthAft = value;
        }
        public double Debug_GrandTestTask_GetKnifeSubOneTime()
        {
            // Divides by a fixed 400 rather than grandTestNum, so it equals the saved value only
            // when grandTestNum is 400.
            return (m_Debug_GrandTest_WidthBef - m_Debug_GrandTest_WidthAft) / 400d;
        }
        public double Debug_GrandTestTask_GetKnifeWidthNow()
        {
            return CutParaList.KnifeWidthNow;
        }
        #endregion
    }
}
