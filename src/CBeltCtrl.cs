/*
 * Drives the unloading belt, and on request the tidy table, by setting digital outputs in
 * HardWareSet and recording the requested action in the shared Task field. Each method sets the
 * direction pair and then the fast-speed output. It repeats that pattern for the tidy table only
 * when isShiLiaoTai is true; otherwise the tidy table outputs keep whatever state they had.
 */
namespace CutControl
{
    /// <summary>
    /// A13:1 控制卸板皮带运动（正反转 是否有料 移动位置 停止等）
    /// </summary>
    public class CBeltCtrl
    {
        /// <summary>
        /// Starts as Stoped. MoveCW and MoveCCW set Moving and MoveStop sets Stoping; nothing here
        /// sets it back to Stoped.
        /// </summary>
        public static CBeltCtrlEnum Task = CBeltCtrlEnum.Stoped;
        /// <summary>
        /// 运动
        /// </summary>
        /// <param name="isfast">是否快速运送</param>
        public static void MoveCW(bool isfast, bool isShiLiaoTai)
        {
            Task = CBeltCtrlEnum.Moving;
            // The opposite direction output is cleared in the same step, so after this call the
            // two belt direction outputs are not both true.
            HardWareSet.DO_CBelt_MoveCW.Value = true;
            HardWareSet.DO_CBelt_MoveCCW.Value = false;
            if (isfast)
            {
                HardWareSet.DO_CBelt_MoveFast.Value = true;
            }
            else
            {
                HardWareSet.DO_CBelt_MoveFast.Value = false;
            }
            if (isShiLiaoTai)
            {
                // Same direction pair for the tidy table, written only when the caller asks for
                // it.
                HardWareSet.DO_TidyTable_MoveCW.Value = true;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (isfast)
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = true;
                }
                else
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                }
            }
        }
        /// <summary>
        /// 反转
        /// </summary>
        /// <param name="isfast">是否快速运送</param>
        public static void MoveCCW(bool isfast, bool isShiLiaoTai)
        {
            Task = CBeltCtrlEnum.Moving;
            HardWareSet.DO_CBelt_MoveCW.Value = false;
            HardWareSet.DO_CBelt_MoveCCW.Value = true;
            if (isfast)
            {
                HardWareSet.DO_CBelt_MoveFast.Value = true;
            }
            else
            {
                HardWareSet.DO_CBelt_MoveFast.Value = false;
            }
            if (isShiLiaoTai)
            {
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = true;
                if (isfast)
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = true;
                }
                else
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                }
            }
        }
        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="isfast">是否快速运送</param>
        public static void MoveStop(bool isfast,bool isShiLiaoTai)
        {
            // Both direction outputs are switched off here, yet the fast-speed output is still
            // written from isfast.
            Task = CBeltCtrlEnum.Stoping;
            HardWareSet.DO_CBelt_MoveCW.Value = false;
            HardWareSet.DO_CBelt_MoveCCW.Value = false;
            if (isfast)
            {
                HardWareSet.DO_CBelt_MoveFast.Value = true;
            }
            else
            {
                HardWareSet.DO_CBelt_MoveFast.Value = false;
            }
            if (isShiLiaoTai)
            {
                HardWareSet.DO_TidyTable_MoveCW.Value = false;
                HardWareSet.DO_TidyTable_MoveCCW.Value = false;
                if (isfast)
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = true;
                }
                else
                {
                    HardWareSet.DO_TidyTable_MoveFast.Value = false;
                }
            }
        }
    }
}
