/*
 * Measures the X/Y offsets of a cross point and a hole point from the knife and saves them as
 * machine parameters. StartTask checks main power and an idle state, then runs the first step.
 * Each later RunTask call runs one step and moves to the next, and the axes are repositioned
 * between calls. The cross, knife and hole command positions are kept in fields until the Update
 * step subtracts the knife position from the other two and writes MachineParaList. The getter
 * methods give live and recorded offsets from the same fields, so a display can show them while
 * the machine is jogged.
 */
using System;
using adtoCommon;
using log4net;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region GCode生产检测 总任务
        //app调用
        /// <summary>
        /// 激活任务动作
        /// </summary>
        public Debug_DisOfPunchAndCrossToKnifeEnum Debug_DisOfPunchAndCrossToKnifeTask
        {
            get { return m_Debug_DisOfPunchAndCrossToKnifeTask; }
        }
        public void StartTask_Debug_DisOfPunchAndCrossToKnife()
        {
            // With main power off, only a warning is set and the task state is not touched.
            if (!HardWareSet.DI_PC_PowerON.Value)//主电关闭
            {
                Global.curInfoWarn = InfoWarn.Msg_PowerOnFirst;
            }
            else
            {
                // The task starts only from Space or Ready; from any other state the call is
                // ignored.
                switch (m_curTask)
                {
                    case SysRunStatus.Space:
                    case SysRunStatus.Ready:

                        m_curTask = SysRunStatus.Debug_DisOfPunchAndCrossToKnife;
                        m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.None;
                        // The first run only moves None to Ready; program loading happens on the
                        // next call.
                        RunTask_Debug_DisOfPunchAndCrossToKnife();
                        break;
                }
            }
        }
        public void StopTask_Debug_DisOfPunchAndCrossToKnife()
        {
            if (m_curTask == SysRunStatus.Debug_DisOfPunchAndCrossToKnife)
            {
                initDo();
                // Returns to Ready when homed and to Space otherwise, the same rule the Update
                // step uses.
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }


        //总任务
        public void RunTask_Debug_DisOfPunchAndCrossToKnife()
        {

            // Each call runs one case. The order is None, Ready, Action, CrossMoveToKnife,
            // CrossMoveToHole, Update, then None again. Each state records the point reached
            // before it, so Action stores the cross position, CrossMoveToKnife stores the knife
            // position and CrossMoveToHole stores the hole position.
            switch (m_Debug_DisOfPunchAndCrossToKnifeTask)
            {
                case Debug_DisOfPunchAndCrossToKnifeEnum.None:
                    m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.Ready;
                    break;
                case Debug_DisOfPunchAndCrossToKnifeEnum.Ready:

                    #region GCode 准备
                    try
                    {
                        // A failure while building the program raises a file IO alarm with index
                        // 58, but loading below still runs.
                        GCodeProduce.DebugTask_DisOfPunchAndCrossToKnife();
                    }
                    catch (Exception err)
                    {
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = err.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 58;
                    }
                    // With no current file, the program name is just the suffix.
                    string name = this.CurFileData == null ? "" : this.CurFileData.FileName;
                    name += "-DebugTask_DisOfPunchAndCrossToKnife";
                    // If the load fails, the step goes back to None while m_curTask stays on this
                    // debug task, so the next call loads again; StopTask is how the task is left.
                    bool ret = HardWareSet.LoadRGcode(GCodeProduce.NcPath, name);
                    if (ret)
                        GcodeRun(34);
                    else
                    {
                        Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
                        m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.None;
                        break;
                    }
                    #endregion

                    m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.Action;
                    break;
                case Debug_DisOfPunchAndCrossToKnifeEnum.Action:
                    debug_DisOfPunchAndCrossToKnifeTask_Crossx = HardWare.XCmdPos;
                    debug_DisOfPunchAndCrossToKnifeTask_Crossy = HardWare.YCmdPos;
                    m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.CrossMoveToKnife;
                    break;
                case Debug_DisOfPunchAndCrossToKnifeEnum.CrossMoveToKnife:
                    debug_DisOfPunchAndCrossToKnifeTask_Knifex = HardWare.XCmdPos;
                    debug_DisOfPunchAndCrossToKnifeTask_Knifey = HardWare.YCmdPos;
                    m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.CrossMoveToHole;
                    break;
                case Debug_DisOfPunchAndCrossToKnifeEnum.CrossMoveToHole:
                    debug_DisOfPunchAndCrossToKnifeTask_Holex = HardWare.XCmdPos;
                    debug_DisOfPunchAndCrossToKnifeTask_Holey = HardWare.YCmdPos;
                    m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.Update;
                    break;
                case Debug_DisOfPunchAndCrossToKnifeEnum.Update:
                    m_Debug_DisOfPunchAndCrossToKnifeTask = Debug_DisOfPunchAndCrossToKnifeEnum.None;
                    // The run state is released before the calculation, so the offsets are saved
                    // even though the task has already ended.
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                    //计算并保存参数
                    MachineParaList.MAKERPilotLampPosX = debug_DisOfPunchAndCrossToKnifeTask_Crossx - debug_DisOfPunchAndCrossToKnifeTask_Knifex;
                    // Example: cross (100, 50), knife (40, 20) and hole (70, 10) save a pilot-lamp
                    // offset of (60, 30) and a pole offset of (30, -10).
                    MachineParaList.MAKERPilotLampPosY = debug_DisOfPunchAndCrossToKnifeTask_Crossy - debug_DisOfPunchAndCrossToKnifeTask_Knifey;
                    MachineParaList.PolePosX = debug_DisOfPunchAndCrossToKnifeTask_Holex - debug_DisOfPunchAndCrossToKnifeTask_Knifex;
                    MachineParaList.PolePosY = debug_DisOfPunchAndCrossToKnifeTask_Holey - debug_DisOfPunchAndCrossToKnifeTask_Knifey;
                    MachineParaList.WriteFile();
                    break;
            }

        }

        public double RealTimePos_CrossX()
        {
            // Live offset from the recorded cross point, read from command positions rather than
            // feedback.
            return HardWare.XCmdPos - debug_DisOfPunchAndCrossToKnifeTask_Crossx;
        }
        public double RealTimePos_CrossY()
        {
            return HardWare.YCmdPos - debug_DisOfPunchAndCrossToKnifeTask_Crossy;
        }
        public double Dis_CrossAndKnifeX()
        {
            // Same subtraction as the saved pilot-lamp offset, so the display matches what Update
            // writes.
            return debug_DisOfPunchAndCrossToKnifeTask_Crossx - debug_DisOfPunchAndCrossToKnifeTask_Knifex;
        }
        public double Dis_CrossAndKnifeY()
        {
            return debug_DisOfPunchAndCrossToKnifeTask_Crossy - debug_DisOfPunchAndCrossToKnifeTask_Knifey;
        }
        public double RealTimePos_HoleX()
        {
            // Measured from the knife point, which is recorded before the move to the hole.
            return HardWare.XCmdPos - debug_DisOfPunchAndCrossToKnifeTask_Knifex;
        }
        public double RealTimePos_HoleY()
        {
            return HardWare.YCmdPos - debug_DisOfPunchAndCrossToKnifeTask_Knifey;
        }
        public double Dis_HoleAndKnifeX()
        {
            // Same subtraction as the saved pole offset.
            return debug_DisOfPunchAndCrossToKnifeTask_Holex - debug_DisOfPunchAndCrossToKnifeTask_Knifex;
        }
        public double Dis_HoleAndKnifeY()
        {
            return debug_DisOfPunchAndCrossToKnifeTask_Holey - debug_DisOfPunchAndCrossToKnifeTask_Knifey;
        }

        #endregion
    }
}
