/*
 * Calibrates two pulse-per-unit factors by hand and gears the X axis to the G axis. For the
 * conveyor belt, Debug_CbeltPPU_Init resets the factor to 1, the belt is jogged and stopped,
 * Debug_CbeltPPU_End turns a position change and a measured distance into a new factor, and
 * Debug_CbeltPPU_Update saves it. For the U axis, Debug_UPPU_Cal scales the saved factor by
 * commanded speed over measured speed, but Debug_UPPU_Update saves whatever value the caller
 * passes. Working values stay in ppu_CBelt and ppu_U until an Update writes Para_MotionCard to
 * file.
 */
using System;
using adtoCommon;
using log4net;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region Debug_CbeltPPU  钢带ppu调试
        public bool GearStart()
        {
            // Turns the GearDir flag into a direction sign of 1 or -1 for the gear call.
            int Dir = FactoryParaList.GearDir ? 1 : -1;
            // Gears X to G with ratio argument 1; any return code other than NoErr is reported as
            // false.
            short ret = HardWare.AX_StartGear((short)Axis.G, (short)Axis.X, 1, Dir, true);
            if (ret != (short)ErrorCode.NoErr)
                return false;
            return true;

        }

        public void GearStop()
        {
            // The stop takes XAcc as its first rate and twice XAcc as its second.
            HardWare.AX_AxisStop((short)Axis.X, MachineParaList.XAcc, MachineParaList.XAcc * 2);
        }

        public void Debug_CbeltPPU_Init()
        {
            // Debug_CbeltPPU_End divides a position difference by a distance without using the old
            // factor, so the factor is reset to 1 before measuring.
            Para_MotionCard.PPU_CBelt = 1;
            ppu_CBelt = Para_MotionCard.PPU_CBelt;
        }
        public void Debug_CbeltPPU_Set(double ppu)
        {
            Para_MotionCard.PPU_CBelt = ppu;
            ppu_CBelt = Para_MotionCard.PPU_CBelt;
        }
        /// <summary>
        /// 输送带前行
        /// </summary>
        public void Debug_CbeltPPU_Move()
        {
            cbeltMove();
        }
        /// <summary>
        /// 输送带慢速U向后行
        /// </summary>
        public void Debug_CbeltPPU_MoveBack()
        {
            cbeltMoveBack();
        }
        /// <summary>
        /// 钢带高速模式转换
        /// </summary>
        public void Debug_CbeltPPU_High()
        {
            // Flips the fast-move output only when that output is enabled; otherwise the call does
            // nothing.
            if (HardWareSet.DO_CBelt_MoveFast.Enable)
            {
                if (HardWareSet.DO_CBelt_MoveFast.Value)
                    HardWareSet.DO_CBelt_MoveFast.Value = false;
                else
                    HardWareSet.DO_CBelt_MoveFast.Value = true;
            }
        }
        public bool Debug_CbeltPPU_Speed()
        {
            // A disabled fast-move output reads as slow (false).
            if (HardWareSet.DO_CBelt_MoveFast.Enable)
            {
                return HardWareSet.DO_CBelt_MoveFast.Value;
            }
            else
                return false;
        }
        /// <summary>
        /// 输送带停止
        /// </summary>
        public void Debug_CbeltPPU_Stop()
        {
            cbeltMoveStop();
        }
        public void Debug_CbeltPPU_End(double startPos, double endpos, double dis)
        {
            if (dis != 0)
            {
                // Example: start 0, end 5000 and distance 50 give 100; swapping start and end
                // gives the same value because of Math.Abs. A distance of 0 leaves the previous
                // factor unchanged.
                ppu_CBelt = Math.Abs((startPos - endpos) / dis);
                // Results below 1 are clamped to 1.
                if (ppu_CBelt < 1) ppu_CBelt = 1;
            }
        }
        public void Debug_CbeltPPU_Update()
        {
            // Only this call copies the measured factor into Para_MotionCard and saves it; until
            // then it exists only in ppu_CBelt.
            Para_MotionCard.PPU_CBelt = ppu_CBelt;
            Para_MotionCard.WriteFile();
        }

        public double Debug_CbeltPPU_Getcurppu()
        {
            return ppu_CBelt;
        }
        #endregion
        #region Debug_UPPU  U轴ppu调试-基于反馈
        public void Debug_UPPU_Init()
        {
            ppu_U = Para_MotionCard.PPU_U;
        }
        public void Debug_UPPU_SetSpeed(double speed)
        {
            cur_Speed = speed;
            // The speed is always stored, but it reaches the hardware now only while UStatus is
            // true; otherwise the next Debug_UPPU_Move uses it.
            if (HardWare.UStatus)
                HardWare.UChangeVel(cur_Speed);
        }

        public void Debug_UPPU_Move()
        {
            HardWare.UConMove(Dir.N, 0, cur_Speed, MachineParaList.UAcc, MachineParaList.UAcc);
        }

        public void Debug_UPPU_Stop()
        {
            HardWare.AX_AxisStop((short)Axis.U, MachineParaList.UAcc, MachineParaList.UAcc * 2);
        }
        public void Debug_UPPU_Cal(double realspeed)
        {
            // Example: commanded 10, measured 8 and saved PPU_U 1000 give 1250; results below 1
            // are clamped to 1.
            double x = (cur_Speed / realspeed) * Para_MotionCard.PPU_U;
            ppu_U = x;
            if (ppu_U < 1)
                ppu_U = 1;
        }
        public void Debug_UPPU_Update(double ppu)
        {
            // Saves the argument, not ppu_U, so the caller decides which value is written.
            Para_MotionCard.PPU_U = ppu;
            Para_MotionCard.WriteFile();
        }

        public double Debug_UPPU_Getcurppu()
        {
            // Returns the saved factor, while Debug_UPPU_Getcalppu returns the value calculated
            // but not yet saved.
            return Para_MotionCard.PPU_U;
        }
        public double Debug_UPPU_Getcalppu()
        {
            return ppu_U;
        }
        #endregion
    }
}
