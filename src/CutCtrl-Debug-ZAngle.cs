/*
 * Finds the Z work-origin angle and the grinding angle and saves them. The Warn step zeroes both
 * saved values and starts a program. Later steps record the Z feedback position at the origin
 * point and at the grind point. Update turns the two readings into angles, saves them and switches
 * the Z servo back on. The preview methods repeat Update's formula on the same fields, and the
 * servo methods let the Z axis be switched off and on while the points are set.
 */
using adtoCommon;
using log4net;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region Debug_ZAngle
        //app调用
        /// <summary>
        /// 激活任务动作 R研磨弧度获取
        /// </summary>
        public Debug_ZAngleEnum Debug_ZAngleTask
        {
            get { return m_Debug_ZAngleTask; }
        }
        public void StartTask_Debug_ZAngle()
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

                        m_curTask = SysRunStatus.Debug_ZAngle;
                        m_Debug_ZAngleTask = Debug_ZAngleEnum.None;
                        RunTask_Debug_ZAngle();
                        break;
                }
            }
        }
        public void StopTask_Debug_ZAngle()
        {
            if (m_curTask == SysRunStatus.Debug_ZAngle)
            {
                initDo();
                // The servo may have been switched off during the test, so stopping switches it
                // back on.
                HardWare.AX_AxisOn((int)Axis.Z);
                // Resets the step so a later start begins from None.
                m_Debug_ZAngleTask = Debug_ZAngleEnum.None;
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
        }
        //总任务
        public void RunTask_Debug_ZAngle()
        {

            switch (m_Debug_ZAngleTask)
            {
                case Debug_ZAngleEnum.None:
                    m_Debug_ZAngleTask = Debug_ZAngleEnum.Warn;
                    break;
                case Debug_ZAngleEnum.Warn:
                    // Both saved values are zeroed before the program runs, so Update's origin sum
                    // uses 0 unless something changes WorkORGPos_Z in between.
                    MachineParaList.ZAngleOfGrind = 0;
                    MachineParaList.WorkORGPos_Z = 0;
                    {
                        if (Debug_ZAngle())
                            GcodeRun(41);
                    }
                    m_Debug_ZAngleTask = Debug_ZAngleEnum.MoveWaitDone;
                    break;
                case Debug_ZAngleEnum.MoveWaitDone:
                    // Only advances; GcodeMotionDone calls it when the homing program ends.
                    m_Debug_ZAngleTask = Debug_ZAngleEnum.ZOrg;
                    break;
                case Debug_ZAngleEnum.ZOrg:
                    // Feedback position, not command position, so a hand-turned axis with its
                    // servo off is read correctly.
                    zangletask_org = HardWare.ZAulPos;
                    m_Debug_ZAngleTask = Debug_ZAngleEnum.Grand;
                    break;
                case Debug_ZAngleEnum.Grand:
                    zangletask_grand = HardWare.ZAulPos;
                    m_Debug_ZAngleTask = Debug_ZAngleEnum.Update;
                    break;
                case Debug_ZAngleEnum.Update:
                    // Example: WorkORGPos_Z 0, origin 30 and grind 100 give an origin of -150 and
                    // a grind angle of 250. C# % keeps the sign of the left operand, so results
                    // stay between -360 and 360 and can be negative.
                    double Org = (MachineParaList.WorkORGPos_Z + zangletask_org) % 360;
                    double deg_Org = Org - 180;
                    double deg_Grand = 180 + (zangletask_grand - zangletask_org);
                    deg_Org %= 360;
                    deg_Grand %= 360;
                    MachineParaList.WorkORGPos_Z = deg_Org;
                    MachineParaList.ZAngleOfGrind = deg_Grand;
                    MachineParaList.WriteFile();
                    m_Debug_ZAngleTask = Debug_ZAngleEnum.None;
                    if (Homestatus == HomeStatusEnum.Init)
                        m_curTask = SysRunStatus.Ready;
                    else
                        m_curTask = SysRunStatus.Space;
                    //级数上使能
                    HardWare.AX_AxisOn((int)Axis.Z);
                    break;
            }

        }

        public double Debug_ZAngle_Org()
        {
            // Repeats Update's formula for preview; the grind value is computed but not returned
            // here. After Update saves WorkORGPos_Z, the preview adds that new value, so it no
            // longer matches what was saved.
            double Org = (MachineParaList.WorkORGPos_Z + zangletask_org) % 360;
            double deg_Org = Org - 180;
            double deg_Grand = 180 + (zangletask_grand - zangletask_org);
            deg_Org %= 360;
            deg_Grand %= 360;
            return deg_Org;
        }

        public double Debug_ZAngle_Grand()
        {
            // Same formula as Update; returns only the grind angle.
            double Org = (MachineParaList.WorkORGPos_Z + zangletask_org) % 360;
            double deg_Org = Org - 180;
            double deg_Grand = 180 + (zangletask_grand - zangletask_org);
            deg_Org %= 360;
            deg_Grand %= 360;
            return deg_Grand;
        }

        public double Debug_ZAngle_RealTimePosZ_Grand()
        {
            // Live Z feedback angle relative to the recorded origin point.
            return HardWare.AX_GetAulPos((int)Axis.Z) - zangletask_org;
        }
        public double Debug_ZAngle_RealTimePosZ()
        {
            return HardWare.AX_GetAulPos((int)Axis.Z);
        }

        public void Debug_ZAngle_SevOn()
        {
            HardWare.AX_AxisOn((int)Axis.Z);
        }
        public void Debug_ZAngle_SevOff()
        {
            // Z servo off; StopTask and the Update step switch it back on.
            HardWare.AX_AxisOff((int)Axis.Z);
        }
        public bool Debug_ZAngle_IsSevOn()
        {
            return HardWare.ZSevOn;
        }
        #endregion
    }
}
