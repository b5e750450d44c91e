/*
 * Recalibrates the Z pulse-per-unit factor from two Z feedback readings. Once started, the Warn
 * step records the first reading and the Cross step records the second. Cross computes the new
 * factor by scaling the position change by the current factor and dividing by 7200. Update saves
 * the factor, reapplies the motion parameters and switches the Z servo back on. Start, stop and
 * state handling follow the same Space/Ready rules as the other debug tasks.
 */
using System;
using adtoCommon;
using log4net;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region Debug_ZPPU
        /// <summary>
        /// 激活任务动作 Z下行程ppu调整
        /// </summary>
        public Debug_ZPPUEnum Debug_ZPPUTask
        {
            get { return m_Debug_ZPPUTask; }
        }
        public void StartTask_Debug_ZPPU()
        {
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

                        m_curTask = SysRunStatus.Debug_ZPPU;
                        m_Debug_ZPPUTask = Debug_ZPPUEnum.None;
                        RunTask_Debug_ZPPU();
                        break;
                }
            }
        }
        public void StopTask_Debug_ZPPU()
        {
            if (m_curTask == SysRunStatus.Debug_ZPPU)
            {
                initDo();
                // The servo may have been switched off by Debug_ZPPU_SevOff, so stopping switches
                // it back on.
                HardWare.AX_AxisOn((int)Axis.Z);
                m_Debug_ZPPUTask = Debug_ZPPUEnum.None;
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }
        //总任务
        public void RunTask_Debug_ZPPU()
        {

            switch (m_Debug_ZPPUTask)
            {
                case Debug_ZPPUEnum.None:
                    m_Debug_ZPPUTask = Debug_ZPPUEnum.Warn;
                    break;
                case Debug_ZPPUEnum.Warn:
                    // First Z feedback reading, taken when the task leaves Warn.
                    zpputask_org = HardWare.ZAulPos;
                    m_Debug_ZPPUTask = Debug_ZPPUEnum.Cross;
                    break;
                case Debug_ZPPUEnum.Cross:
                    zpputask_cross = HardWare.ZAulPos;
                    // Example: current PPU_Z 100 and a change of 3600 give 360000 / 7200 = 50; a
                    // change of exactly 7200 leaves the factor unchanged. Math.Abs makes the
                    // direction of travel irrelevant.
                    double ppu = Math.Abs(zpputask_cross - zpputask_org) * Para_MotionCard.PPU_Z;
                    zpputask_ppu = ppu / 7200;
                    m_Debug_ZPPUTask = Debug_ZPPUEnum.Update;
                    break;
                case Debug_ZPPUEnum.Update:
                    // The new factor reaches Para_MotionCard only here; GetNewPPUZ shows it before
                    // saving.
                    Para_MotionCard.PPU_Z = zpputask_ppu;
                    Para_MotionCard.WriteFile();
                    // Called after the file write so HardWare takes up the updated factor.
                    HardWare.SetMotionPara();
                    m_Debug_ZPPUTask = Debug_ZPPUEnum.None;
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                    //级数上使能
                    HardWare.AX_AxisOn((int)Axis.Z);
                    break;
            }

        }
        public double Debug_ZPPU_RealTimePosZ()
        {
            // Same feedback value the Warn and Cross steps record.
            return HardWare.ZAulPos;
        }

        public double GetNewPPUZ()
        {
            return zpputask_ppu;
        }

        public void Debug_ZPPU_SevOn()
        {
            HardWare.AX_AxisOn((int)Axis.Z);
        }
        public void Debug_ZPPU_SevOff()
        {
            HardWare.AX_AxisOff((int)Axis.Z);
        }
        public bool Debug_ZPPU_IsSevOn()
        {
            return HardWare.ZSevOn;
        }
        #endregion
    }
}
