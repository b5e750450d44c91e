/*
 * Drives one motion-control card through two libraries: most methods check Global.CurCard and call
 * GuGaoAPI_Old when it is CardType.GG, and otherwise call the matching WJAPI function with
 * Global.DNum added as the last argument. The first group starts, feeds and polls straight-line
 * segments in the coordinate system held in this.coordinate. The second group reads digital input
 * groups and per-axis status words and reports single bits. The last group stops axes, switches
 * profile modes, jogs, sets up gearing and turns relative moves into absolute ones. When a card
 * call fails, the code writes its status, a "~Date-NN:" tag for that call site and
 * Global.NowDateTime into Global.GuGaoApiErrorRtn, replacing any earlier error text.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using adtoCommon;
namespace CutControl
{
    public partial class HardWareSet : Form
    {
        #region GeneralPlus
        /// <summary>
        /// 绘图起始
        /// </summary>
        /// <returns></returns>
        public short GP_LineStart()
        {
            // Starts the queued segments of coordinate system this.coordinate on the selected
            // card. The card's status code is returned as is. Unlike most methods here, this one
            // does not write it to Global.GuGaoApiErrorRtn, so the caller has to check it.
            short rtn;
            if (Global.CurCard == CardType.GG)
            {
                rtn = GuGaoAPI_Old.GT_CrdStart(this.coordinate, 0);
            }
            else
            {    
                rtn = WJAPI.LH_CrdStart(this.coordinate, 0, Global.DNum);
            }
            // The 5 ms pause comes after the start command in both branches, before control
            // returns to the caller.
            Thread.Sleep(5);
            return rtn;
        }
        /// <summary>
        /// 绘图：xy，判断是不是把PPUX写成PPUY了,需要打开log.bat看log.temp
        /// </summary>
        /// <param name="axisx"></param>
        /// <param name="axisy"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="vel"></param>
        /// <param name="acc"></param>
        /// <param name="targetx"></param>
        /// <param name="targety"></param>
        /// <returns></returns>
        public short GP_LineXY(short axisx, short axisy, double x, double y, double vel, double acc, ref int targetx, ref int targety)
        {
            // Queues one XY line in this.coordinate. Each end point uses its own axis's getPPU
            // factor, but velocity and acceleration both use axisx's factor. Speed is therefore
            // scaled for X even when Y's factor differs.
            short rtn;
            if (Global.CurCard == CardType.GG)
            {
                rtn = GuGaoAPI_Old.GT_LnXY(this.coordinate, this.Dis_MM_TO_Pulse(this.getPPU(axisx), x), this.Dis_MM_TO_Pulse(this.getPPU(axisy), y), this.Vel_MMin_TO_PulseMS(axisx, this.getPPU(axisx), vel), this.Acc_MMS2_TO_PulseMS2(this.getPPU(axisx), acc), 0, 0);
                // The pulse targets are worked out again with the same conversion the card call
                // used, and they are written back whatever rtn is. The caller always gets the
                // exact integer end point that was sent, even when the card refused the segment.
                targetx = this.Dis_MM_TO_Pulse(this.getPPU(axisx), x);
                targety = this.Dis_MM_TO_Pulse(this.getPPU(axisy), y);
                return rtn;
            }
            else
            {
                // Same arguments as the GG branch, converted the same way, with Global.DNum added
                // at the end.
                rtn = WJAPI.LH_LnXY(this.coordinate, this.Dis_MM_TO_Pulse(this.getPPU(axisx), x), this.Dis_MM_TO_Pulse(this.getPPU(axisy), y), this.Vel_MMin_TO_PulseMS(axisx, this.getPPU(axisx), vel), this.Acc_MMS2_TO_PulseMS2(this.getPPU(axisx), acc), 0, 0, Global.DNum);
                targetx = this.Dis_MM_TO_Pulse(this.getPPU(axisx), x);
                targety = this.Dis_MM_TO_Pulse(this.getPPU(axisy), y);
                return rtn;
            }
        }
        /// <summary>
        /// Three-axis form of GP_LineXY. Each of x, y and z is converted with its own axis's pulse
        /// factor, while vel, nextvel and acc all use axisx's factor. nextvel goes through the same
        /// velocity conversion as vel and is passed after the acceleration argument. The three ref
        /// targets are filled after the branch, whether or not the card accepted the segment.
        /// </summary>
        public short GP_LineXYZ(short axisx, short axisy, short axisz, double x, double y, double z, double vel, double nextvel, double acc, ref int targetx, ref int targety, ref int targetz)
        {
            short rtn;
            if (Global.CurCard == CardType.GG)
                rtn = GuGaoAPI_Old.GT_LnXYZ(this.coordinate, this.Dis_MM_TO_Pulse(this.getPPU(axisx), x), this.Dis_MM_TO_Pulse(this.getPPU(axisy), y),
                    this.Dis_MM_TO_Pulse(this.getPPU(axisz), z), this.Vel_MMin_TO_PulseMS(axisx, this.getPPU(axisx), vel), this.Acc_MMS2_TO_PulseMS2(this.getPPU(axisx), acc),
                    this.Vel_MMin_TO_PulseMS(axisx, this.getPPU(axisx), nextvel), 0);
            else
                rtn = WJAPI.LH_LnXYZ(this.coordinate, this.Dis_MM_TO_Pulse(this.getPPU(axisx), x), this.Dis_MM_TO_Pulse(this.getPPU(axisy), y),
                    this.Dis_MM_TO_Pulse(this.getPPU(axisz), z), this.Vel_MMin_TO_PulseMS(axisx, this.getPPU(axisx), vel), this.Acc_MMS2_TO_PulseMS2(this.getPPU(axisx), acc),
                    this.Vel_MMin_TO_PulseMS(axisx, this.getPPU(axisx), nextvel), 0,Global.DNum);
            // The targets are set outside the if/else, so they hold the requested position on
            // either card and after a failed call.
            targetx = this.Dis_MM_TO_Pulse(this.getPPU(axisx), x);
            targety = this.Dis_MM_TO_Pulse(this.getPPU(axisy), y);
            targetz = this.Dis_MM_TO_Pulse(this.getPPU(axisz), z);
            return rtn;
        }
        /// <summary>
        /// 绘图改变速度
        /// </summary>
        /// <returns></returns>
        public bool GP_ChangeVel()
        {
            return false;
        }

        /// <summary>
        /// Polls the coordinate-system status and answers true only when seqNum comes back as 1. If
        /// the status read fails, the error is logged, false is returned and groupState keeps its
        /// old value. A false result can therefore mean either "not 1" or "could not read".
        /// </summary>
        public bool GP_IsMoving()
        {
            // runSegNum is filled only on the WJ path. valueA is filled on both paths but is not
            // used after the call.
            short seqNum, runSegNum, status;
            status = 0;
            int valueA = 0;
            if (Global.CurCard == CardType.GG)
                status = GuGaoAPI_Old.GT_CrdStatus(this.coordinate, out seqNum, out valueA, 0);
            else
                status = WJAPI.LH_CrdStatus(this.coordinate, out seqNum, out runSegNum, out valueA, 0, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-20:" + Global.NowDateTime;
                return false;
            }
            // groupState is updated only after a successful read, so other code that reads the
            // field sees the last good seqNum.
            groupState = seqNum;
            if (seqNum == 1) return true; else return false;
        }
        /// <summary>
        /// 10cm用
        /// </summary>
        /// <returns></returns>
        public int GP_RunningIndex()
        {
            // Returns the segment index the card reports for this.coordinate. The GG path returns
            // the int lastIndex out value, and the WJ path returns the short executingIndex out
            // value. The two cards report the index through different out parameters.
            short seqNum, status;
            int lastIndex = 0;
            short executingIndex = 0;
            int count = 0;
            if (Global.CurCard == CardType.GG)
            {
                status = GuGaoAPI_Old.GT_CrdStatus(this.coordinate, out seqNum, out lastIndex, 0);
                // A failed read is logged, but lastIndex is still returned instead of an error
                // signal, so the caller always gets a number. Both branches use tag 21, so the log
                // does not show which card failed.
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-21:" + Global.NowDateTime;
                }
                return lastIndex;
            }
            else
            {
                // seqNum and count are filled here but not used; only executingIndex is passed
                // back.
                status = WJAPI.LH_CrdStatus(this.coordinate, out seqNum, out executingIndex, out count, 0,Global.DNum);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-21:" + Global.NowDateTime;
                }
                return executingIndex;
            }
        }
        #endregion
        #region State
        /*检测原点信号*/
        public bool AX_DI_ORG(short axis)
        {
            // Reads input group 3 as a bit field with one bit per axis. The origin,
            // positive-limit, negative-limit and alarm checks are built the same way and differ
            // only in the group they read (3, 0, 1, 2) and their log tag.
            short status;
            int value = 0;
            if (Global.CurCard == CardType.GG)
            {
                status = GuGaoAPI_Old.GT_GetDi(3, out value);
                if (status!=0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-22:" + Global.NowDateTime;
                    // A failed read returns false, which is the same answer as an input that is
                    // not triggered. Only Global.GuGaoApiErrorRtn shows the difference.
                    return false;
                }
                // Axes are numbered from 1, so axis n is bit n-1. For axis 3, value >> 2 moves bit
                // 2 to the bottom and & 1 keeps only that bit. A value of 0b0100 gives true and
                // 0b0011 gives false.
                if (((value >> (axis - 1)) & 1) == 1)  //按位与
                {
                    return true;
                } 
                return false;  //未触发
            }
            else
            {
                // The WJ path reads the same group number with Global.DNum added and tests the
                // same bit for the same axis.
                status = WJAPI.LH_GetDi(3, out value, Global.DNum);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-22:" + Global.NowDateTime;
                    return false;
                }
                if (((value >> (axis - 1)) & 1) == 1) return true;
                return false;  //未触发
            }
        }
        /*检测正限位信号*/
        public bool AX_DI_PEL(short axis)
        {
            short status;
            int value = 0;
            if (Global.CurCard == CardType.GG)
            {
                // Group 0 holds the positive-limit inputs. The bit test matches AX_DI_ORG, and the
                // log tag is 23.
                status = GuGaoAPI_Old.GT_GetDi(0, out value);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-23:" + Global.NowDateTime;
                    return false;
                }
                if (((value >> (axis - 1)) & 1) == 1) //按位与
                    return true; //触发
                return false;  //未触发
            }
            else
            {
                // Same group and bit test on the WJ card. A failed read again returns false, the
                // same as untriggered.
                status = WJAPI.LH_GetDi(0, out value, Global.DNum);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-23:" + Global.NowDateTime;
                    return false;
                }
                if (((value >> (axis - 1)) & 1) == 1) //按位与
                    return true; //触发
                return false;  //未触发
            }
        }
        /*检测负限位信号*/
        public bool AX_DI_NEL(short axis)
        {
            short status;
            int value = 0;
            if (Global.CurCard == CardType.GG)
            {
                // Group 1 holds the negative-limit inputs, and the log tag is 24.
                status = GuGaoAPI_Old.GT_GetDi(1, out value);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-24:" + Global.NowDateTime;
                    return false;
                }
                if (((value >> (axis - 1)) & 1) == 1) //按位与
                    return true; //触发
                return false;  //未触发
            }
            else
            {
                // Same group and bit test on the WJ card.
                status = WJAPI.LH_GetDi(1, out value, Global.DNum);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-24:" + Global.NowDateTime;
                    return false;
                }
                if (((value >> (axis - 1)) & 1) == 1) //按位与
                    return true; //触发
                return false;  //未触发
            }
        }
        /*检测急停信号*/
        public bool AX_DI_ALARM(short axis)
        {
            short status;
            int value = 0;
            if (Global.CurCard == CardType.GG)
            {
                // Group 2 holds the inputs this method reports as the stop signal, and the log tag
                // is 25. The axis argument selects a bit in the same way as the other input
                // checks.
                status = GuGaoAPI_Old.GT_GetDi(2, out value);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-25:" + Global.NowDateTime;
                    return false;
                }
                if (((value >> (axis - 1)) & 1) == 1) //按位与
                    return true; //触发
                return false; //未触发
            }
            else
            {
                // WJ path for group 2, with the same one-based bit selection.
                status = WJAPI.LH_GetDi(2, out value, Global.DNum);
                if (status != 0)
                {
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-25:" + Global.NowDateTime;
                    return false;
                }
                if (((value >> (axis - 1)) & 1) == 1) //按位与
                    return true; //触发
                return false; //未触发
            }
        }
        /*检测匀速信号*/
        public bool AX_AxisIsMoving(short axis)
        {
            // When BZBC is enabled, the axis is 1 and CutCtrl.Homestatus is Init, the answer comes
            // from the stored Global.BZBC_XStatus flag and the card is not asked. Any other axis
            // or home state falls through to a card status read.
            if (Global.BZBC_IsEnable && axis == 1 && CutCtrl.Homestatus == HomeStatusEnum.Init)   // 0钢带X轴
            {
                return Global.BZBC_XStatus;
            }
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                // Reads one axis status word (count argument 1). The GG signature also returns a
                // clock value, which this method does not use.
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-26:" + Global.NowDateTime;
                return false;
            }
            // Only mask 0x0400 is tested, so the other bits in value do not change the answer. A
            // status word of 0x0402 still reports moving.
            if ((value & 0x0400) != 0) return true;  //规划器运动中则判断为轴运动
            return false; //轴已停止
        }
        /*检测报警信号*/
        public bool AX_AxisIsAlarm(short axis)
        {
            // Uses the same status-word read as AX_AxisIsMoving but has no BZBC shortcut. This
            // method and the six after it each test one mask (0x02, 0x10, 0x20, 0x40, 0x80, 0x100,
            // 0x200). All of them return false when the read fails.
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-27:" + Global.NowDateTime;
                return false;
            }
            // Any nonzero AND result counts as set. For example, value 0x0402 gives true here and
            // also true in AX_AxisIsMoving, because they test different bits of the same word.
            if ((value & 0x02) != 0)
                return true;
            return false;
        }
        /*检测AX轴丢步*/
        public bool AX_AxisIsMissPulse(short axis)
        {
            // Each of these status methods reads the card again. Checking several bits of one axis
            // costs one card call per method, not one shared read.
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-28:" + Global.NowDateTime;
                return false;
            }
            // value 0x30 has both 0x10 and 0x20 set, so this method and AX_AxisIsELP would both
            // return true for the same status word.
            if ((value & 0x10) != 0)    //丢步报警
                return true;
            return false;
        }
        /*检测AX轴正限位*/
        public bool AX_AxisIsELP(short axis)
        {
            // Same read pattern as above, with log tag 29.
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-29:" + Global.NowDateTime;
                return false;
            }
            // The positive-limit check tests mask 0x20, and AX_AxisIsELN tests 0x40. The two masks
            // are the only difference between the methods apart from the log tag.
            if ((value & 0x20) != 0)    //方向限位报警
                return true;
            return false;
        }
        /*检测AX轴负限位*/
        public bool AX_AxisIsELN(short axis)
        {
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-30:" + Global.NowDateTime;
                return false;
            }
            // Returns true only for mask 0x40. A word holding only 0x20 gives false here and true
            // in AX_AxisIsELP.
            if ((value & 0x40) != 0)    //方向限位报警
                return true;
            return false;
        }
        /*检测AX光电开关信号*/
        public bool AX_AxisIsSmoothStop(short axis)
        {
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-31:" + Global.NowDateTime;
                return false;
            }
            // Mask 0x80 is the bit this method reports. Nothing is logged when it is set; what to
            // do about it is left to the caller.
            if ((value & 0x80) != 0)
                return true;
            return false;
        }
        /*检测AX急停信号*/
        public bool AX_AxisIsEMG(short axis)
        {
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-32:" + Global.NowDateTime;
                return false;
            }
            // Mask 0x100 is a different bit from the input group 2 that AX_DI_ALARM reads, so the
            // two methods can disagree at the same moment.
            if ((value & 0x100) != 0)    //急停报警
                return true;
            return false;
        }
        /*检测AX伺服报警信号*/
        public bool AX_AxisIsSevOn(short axis)
        {
            short status;
            int value;
            if (Global.CurCard == CardType.GG)
            {
                uint clock;
                status = GuGaoAPI_Old.GT_GetSts(axis, out value, 1, out clock);
            }
            else
                status = WJAPI.LH_GetSts(axis, out value, 1, Global.DNum);
            if (status != 0)
            {
                Global.GuGaoApiErrorRtn = status.ToString() + "~Date-33:" + Global.NowDateTime;
                return false;
            }
            // Returns true when mask 0x200 is set in the status word, which is the bit named in
            // the note.
            if ((value & 0x200) != 0)    //伺服报警
                return true;
            return false;
        }
        /// <summary>
        /// 返回板卡固件版本号，24年加功能
        /// </summary>
        /// <returns></returns>
        public string HardwareVersion()
        {
            // rtn starts empty and is filled only by the GG card call; the note shows the expected
            // form of the text.
            string rtn = "";//固件版本号字符串:VER 2.179
            short status = 0;
            if (Global.CurCard == CardType.GG)
            {
                status = GuGaoAPI_Old.GT_GetVersion(out rtn);
                if (status != 0)
                {
                    // If the version read fails, an empty string is returned, just as when nothing
                    // was read, and the status goes to the error log with tag 34.
                    Global.GuGaoApiErrorRtn = status.ToString() + "~Date-34:" + Global.NowDateTime;
                    return "";
                }
                return rtn;
            }
            else
            {
                return rtn;
            }
        }
        #endregion
        #region State And MOVE
        /// <summary>
        /// 设置AX轴跟随误差
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dis"></param>
        public void AX_SetPosErr(short axis, int dis)
        {
            // Only the GG card is sent the following-error limit, after dis is converted to pulses
            // with the axis's factor. With any other card, rtn stays 0 and nothing is logged.
            short rtn = 0;
            if(Global.CurCard == CardType.GG)
                rtn = GuGaoAPI_Old.GT_SetPosErr(axis, this.Dis_MM_TO_Pulse(this.getPPU(axis), dis));
            if (rtn != 0) Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-35:" + Global.NowDateTime;
        }
        public void AX_StopGear(short slaveAxis)
        {
            // Requests a stop on the slave axis, using the X-axis deceleration and twice that
            // value as the abrupt one. The axis is then put back into the PrfTrap profile through
            // AX_ModePTP, which also resets its error state first.
            AX_AxisStop(slaveAxis, MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
            AX_ModePTP(slaveAxis);
        }
        /// <summary>
        /// Couples slaveAxis to masterAxis in gear mode. Both scales are first multiplied by their
        /// axis's pulse factor and by 10000. Every axis is stopped before the slave's profile is
        /// changed. The first step that fails logs its tag and returns its code, and later steps
        /// are not run.
        /// </summary>
        public short AX_StartGear(short masterAxis, short slaveAxis, int masterScale, int slaveScale, bool isGearFeedBack)
        {
            if (Global.CurCard == CardType.GG)
            {
                // Example: masterScale 2 with a getPPU of 50 gives (int)(2 * 50 * 10000) =
                // 1,000,000, and any fraction is cut off. Both scales get the same ×10000 factor,
                // so their ratio stays the ratio of scale × PPU.
                masterScale = (int)(masterScale * this.getPPU(masterAxis) * 10000);
                slaveScale = (int)(slaveScale * this.getPPU(slaveAxis) * 10000);
                // Clears status and issues a stop with mask 0xFF, which has one bit for each of
                // axes 1 to 8, so every axis in that range is told to stop before gearing. These
                // two calls do not affect the returned code.
                GuGaoAPI_Old.GT_ClrSts(1, 8);
                GuGaoAPI_Old.GT_Stop(0xFF, 0);
                // 10 ms pause between the stop request and the profile change.
                Thread.Sleep(10);
                short rtn = 0;
                rtn = GuGaoAPI_Old.GT_PrfGear(slaveAxis, 0);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-36:" + Global.NowDateTime;
                    return rtn;
                }                    
                // isGearFeedBack sets the master source argument: 1 when true, 2 when false. The
                // two branches differ only in that argument and in the log tag.
                if (isGearFeedBack)
                {
                    rtn = GuGaoAPI_Old.GT_SetGearMaster(slaveAxis, masterAxis, 1, 0);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-37:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                else
                {
                    rtn = GuGaoAPI_Old.GT_SetGearMaster(slaveAxis, masterAxis, 2, 0);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-38:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                // The ratio uses the scaled integers from above. The slave moves slaveScale
                // pulses-units for every masterScale pulses-units of the master.
                rtn = GuGaoAPI_Old.GT_SetGearRatio(slaveAxis, masterScale, slaveScale, 0);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-39:" + Global.NowDateTime;
                    return rtn;
                }
                // GearStart takes an axis mask. slaveAxis 2 gives 1 << 1 = 2, so only that one
                // axis is started.
                rtn = GuGaoAPI_Old.GT_GearStart(1 << (slaveAxis - 1));
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-40:" + Global.NowDateTime;
                    return rtn;
                }
                return rtn;
            }
            else
            {
                // The WJ path repeats the GG sequence step for step with Global.DNum added and the
                // same tags 36 to 40. A tag alone does not show which card failed.
                masterScale = (int)(masterScale * this.getPPU(masterAxis) * 10000);
                slaveScale = (int)(slaveScale * this.getPPU(slaveAxis) * 10000);
                WJAPI.LH_ClrSts(1, 8, Global.DNum);
                WJAPI.LH_Stop(0xFF, 0, Global.DNum);
                Thread.Sleep(10);
                short rtn = 0;
                rtn = WJAPI.LH_PrfGear(slaveAxis, 0, Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-36:" + Global.NowDateTime;
                    return rtn;
                }
                if (isGearFeedBack)
                {
                    rtn = WJAPI.LH_SetGearMaster(slaveAxis, masterAxis, 1, 0, Global.DNum);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-37:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                else
                {
                    rtn = WJAPI.LH_SetGearMaster(slaveAxis, masterAxis, 2, 0, Global.DNum);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-38:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                rtn = WJAPI.LH_SetGearRatio(slaveAxis, masterScale, slaveScale, 0, Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-39:" + Global.NowDateTime;
                    return rtn;
                }
                rtn = WJAPI.LH_GearStart(1 << (slaveAxis - 1), Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-40:" + Global.NowDateTime;
                    return rtn;
                }
                return rtn;              
            }
          
        }
        public short AX_ModeGear(short axis)
        {
            // Resets the axis error before switching it into gear mode. The mode argument is 1
            // here and 0 in AX_StartGear.
            AX_ResetError(axis);
            short rtn = 0;
            if(Global.CurCard == CardType.GG)
                rtn = GuGaoAPI_Old.GT_PrfGear(axis, 1);
            else rtn = WJAPI.LH_PrfGear(axis, 1, Global.DNum);
            if (rtn != 0)
            {
                Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-41:" + Global.NowDateTime;
                return rtn;
            }
            return rtn;
        }
        public short AX_ModePTP(short axis)
        {
            // Resets the axis error and then selects the PrfTrap profile. A failure is logged with
            // tag 42, and the code is returned in either case.
            AX_ResetError(axis);
            short rtn = 0;
            if(Global.CurCard == CardType.GG)
                rtn = GuGaoAPI_Old.GT_PrfTrap(axis);
            else rtn = WJAPI.LH_PrfTrap(axis, Global.DNum);
            if (rtn != 0)
            {
                Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-42:" + Global.NowDateTime;
            }
            return rtn;
        }
        /// <summary>
        /// Requests a stop on axes 1 to 7. Each axis gets a deceleration from MachineParaList and
        /// an abrupt value twice as large. Axis 5 uses the Z values, and axes 6 and 7 use the X
        /// values. The return codes from AX_AxisStop are thrown away.
        /// </summary>
        public void AX_AllAxisStop()
        {
            AX_AxisStop(1, MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
            AX_AxisStop(2, MachineParaList.YAcc, 2.0 * MachineParaList.YAcc);
            AX_AxisStop(3, MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
            AX_AxisStop(4, MachineParaList.UAcc, 2.0 * MachineParaList.UAcc);
            AX_AxisStop(5, MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
            AX_AxisStop(6, MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
            AX_AxisStop(7, MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
            // Axis 8 is stopped only when CutCtrl.CurTask is not Cutting, so it keeps its motion
            // while cutting. The debug line is written only when CutCtrl.IsLog is set.
            if (CutCtrl.CurTask != SysRunStatus.Cutting)// 22年添加钢带停止
            {
                if(CutCtrl.IsLog)LogWhole.log.Debug("走裁-停止移动1");
                AX_AxisStop(8, MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
            }
        }
        /// <summary>
        /// 早期写法，设置急停加速度
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dec">接受单位是脉冲/m2</param>
        /// <param name="emgdec"></param>
        /// <returns></returns>
        public short AX_AxisStop_Dec(short axis, double dec, double emgdec)  //方式1点用
        {
            // Converts both deceleration values to pulse units with the axis's factor. Only the GG
            // card receives them, through GT_SetStopDec. The WJ path sends just the stop command
            // for the single-axis mask.
            short rtn = 0;
            double decstop_p = this.Acc_MMS2_TO_PulseMS2(this.getPPU(axis), dec);
            double abruptstop_p = this.Acc_MMS2_TO_PulseMS2(this.getPPU(axis), emgdec);
            if(Global.CurCard == CardType.GG)
            {
                rtn = GuGaoAPI_Old.GT_SetStopDec(axis, decstop_p, abruptstop_p);
                rtn = GuGaoAPI_Old.GT_Stop(1 << (axis - 1), 0);
            }    
            else
            {
                rtn = WJAPI.LH_Stop((Int16)(1 << (axis - 1)), 0, Global.DNum);
            }
            // The value returned is the stop command's status on either card. Nothing is written
            // to Global.GuGaoApiErrorRtn here.
            return rtn;
        }
        /// <summary>
        /// 之前的立即停止指令不正确的修改
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="decstop">脉冲/m2，求脉冲/s2=PPUi*vel*0.001</param>
        /// <param name="abruptstop"></param>
        /// <returns></returns>
        public short AX_AxisStop(short axis, double decstop, double abruptstop)
        {
            // Same steps as AX_AxisStop_Dec. The stop mask selects one axis; axis 4 gives 1 << 3 =
            // 0x08. Option 0 is passed to both cards.
            short rtn = 0;
            double decstop_p = this.Acc_MMS2_TO_PulseMS2(this.getPPU(axis), decstop);
            double abruptstop_p = this.Acc_MMS2_TO_PulseMS2(this.getPPU(axis), abruptstop);
            if (Global.CurCard == CardType.GG)
            {
                rtn = GuGaoAPI_Old.GT_SetStopDec(axis, decstop_p, abruptstop_p);
                rtn = GuGaoAPI_Old.GT_Stop(1 << (axis - 1), 0);
            }
            else
                rtn = WJAPI.LH_Stop((Int16)(1 << (axis - 1)), 0, Global.DNum);
            // The caller gets the stop call's code. The stop-deceleration call's result is not
            // part of the return value.
            return rtn;
        }
        /// <summary>
        /// Starts continuous jog motion on one axis. The steps are: stop the axis, reset its error,
        /// convert the units, select jog mode, load the jog parameters, set a signed velocity, then
        /// update with the axis mask. Each failure logs its tag and returns at once, so a failure
        /// after the jog-mode call leaves the axis in jog mode with motion not started.
        /// </summary>
        public short AX_ConMove_XY(short axis, Dir dir, double vel, double acc, double dec)
        {
            AX_AxisStop(axis, MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
            AX_ResetError(axis);
            short rtn = 0;
            if (Global.CurCard == CardType.GG)
            {
                GuGaoAPI_Old.TJogPrm tempStc_JOG = new GuGaoAPI_Old.TJogPrm();
                // The velocity conversion also takes the axis number; acceleration and
                // deceleration use only the pulse factor.
                vel = Vel_MMin_TO_PulseMS(axis, this.getPPU(axis), vel);
                tempStc_JOG.acc = Acc_MMS2_TO_PulseMS2(this.getPPU(axis), acc);
                tempStc_JOG.dec = Acc_MMS2_TO_PulseMS2(this.getPPU(axis), dec);
                // The smoothing value is fixed at 0.1 on both cards and does not depend on the
                // arguments.
                tempStc_JOG.smooth = 0.1;
                rtn = GuGaoAPI_Old.GT_PrfJog(axis);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-43:" + Global.NowDateTime;
                    return rtn;
                }
                rtn = GuGaoAPI_Old.GT_SetJogPrm(axis, ref tempStc_JOG);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-44:" + Global.NowDateTime;
                    return rtn;
                }
                // Dir.N sends the negated pulse velocity, and every other Dir value sends it
                // unchanged. For example, a converted 20 becomes -20 for Dir.N.
                if (dir == Dir.N)
                {
                    rtn = GuGaoAPI_Old.GT_SetVel(axis, -vel);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-45:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                else
                {
                    rtn = GuGaoAPI_Old.GT_SetVel(axis, vel);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-46:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                // The update is the last card step and uses this axis's mask bit, so the new jog
                // velocity is applied to this axis only.
                rtn = GuGaoAPI_Old.GT_Update(1 << (axis - 1));
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-47:" + Global.NowDateTime;
                    return rtn;
                }
            }
            else
            {
                WJAPI.JogPrfPrm tempStc_JOG = new WJAPI.JogPrfPrm();
                vel = Vel_MMin_TO_PulseMS(axis, this.getPPU(axis), vel);
                tempStc_JOG.acc = Acc_MMS2_TO_PulseMS2(this.getPPU(axis), acc);
                tempStc_JOG.dec = Acc_MMS2_TO_PulseMS2(this.getPPU(axis), dec);
                tempStc_JOG.smooth = 0.1;
                rtn = WJAPI.LH_PrfJog(axis, Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-43:" + Global.NowDateTime;
                    return rtn;
                }
                rtn = WJAPI.LH_SetJogPrm(axis, ref tempStc_JOG, Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-44:" + Global.NowDateTime;
                    return rtn;
                }
                if (dir == Dir.N)
                {
                    rtn = WJAPI.LH_SetVel(axis, -vel, Global.DNum);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-45:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                else
                {
                    rtn = WJAPI.LH_SetVel(axis, vel, Global.DNum);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-46:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                rtn = WJAPI.LH_Update(1 << (axis - 1), Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-47:" + Global.NowDateTime;
                    return rtn;
                }
            }
            // The 5 ms pause is reached only when every step succeeded; the error returns above
            // skip it.
            Thread.Sleep(5);
            return rtn;
        }
        /// <summary>
        /// Jog for the fixed axis 4. It stops axis 4 with the U deceleration values, resets its
        /// error, converts the velocity with the _U helper and then follows the same jog sequence
        /// as AX_ConMove_XY with tags 48 to 52. No smoothing value is set, and there is no pause at
        /// the end.
        /// </summary>
        public short AX_ConMove_U(Dir dir, double vel, double acc, double dec)
        {
            AX_AxisStop(4, MachineParaList.UAcc, 2.0 * MachineParaList.UAcc);
            AX_ResetError(4);
            short rtn = 0;
            if (Global.CurCard == CardType.GG)
            {
                GuGaoAPI_Old.TJogPrm tempStc_JOG = new GuGaoAPI_Old.TJogPrm();
                // The GG path converts acceleration and deceleration with Acc_MMS2_TO_PulseMS2,
                // while the WJ path below uses Acc_MMin2_TO_PulseMS2_U. The same acc argument can
                // therefore give different pulse values on the two cards.
                vel = Vel_MMin_TO_PulseMS_U(this.getPPU(4), vel);
                tempStc_JOG.acc = Acc_MMS2_TO_PulseMS2(this.getPPU(4), acc);
                tempStc_JOG.dec = Acc_MMS2_TO_PulseMS2(this.getPPU(4), dec);
                rtn = GuGaoAPI_Old.GT_PrfJog(4);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-48:" + Global.NowDateTime;
                    return rtn;
                }
                rtn = GuGaoAPI_Old.GT_SetJogPrm((short)4, ref tempStc_JOG);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-49:" + Global.NowDateTime;
                    return rtn;
                }
                if (dir == Dir.N)
                {
                    rtn = GuGaoAPI_Old.GT_SetVel(4, -vel);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-50:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                else
                {
                    rtn = GuGaoAPI_Old.GT_SetVel(4, vel);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-51:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                // 0x08 is 1 << (4 - 1), the mask bit for axis 4.
                rtn = GuGaoAPI_Old.GT_Update(0x08);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-52:" + Global.NowDateTime;
                    return rtn;
                }
            }
            else
            {
                WJAPI.JogPrfPrm tempStc_JOG = new WJAPI.JogPrfPrm();
                vel = Vel_MMin_TO_PulseMS_U(this.getPPU(4), vel);
                // The WJ path uses the U-specific acceleration helper for both acc and dec.
                tempStc_JOG.acc = Acc_MMin2_TO_PulseMS2_U(this.getPPU(4), acc);
                tempStc_JOG.dec = Acc_MMin2_TO_PulseMS2_U(this.getPPU(4), dec);
                rtn = WJAPI.LH_PrfJog(4, Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-48:" + Global.NowDateTime;
                    return rtn;
                }
                rtn = WJAPI.LH_SetJogPrm(4, ref tempStc_JOG, Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-49:" + Global.NowDateTime;
                    return rtn;
                }
                if (dir == Dir.N)
                {
                    rtn = WJAPI.LH_SetVel(4, -vel, Global.DNum);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-50:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                else
                {
                    rtn = WJAPI.LH_SetVel(4, vel, Global.DNum);
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-51:" + Global.NowDateTime;
                        return rtn;
                    }
                }
                // Same axis-4 mask on the WJ card. The returned code is that of this update when
                // all the steps before it succeeded.
                rtn = WJAPI.LH_Update(0x08, Global.DNum);
                if (rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-52:" + Global.NowDateTime;
                    return rtn;
                }
            }
            return rtn;
        }
        /// <summary>
        /// 直线相对定位
        /// </summary>
        /// <param name="axis">运动轴号</param>
        /// <param name="pos">运动位置（脉冲）</param>
        /// <param name="VEL">运动速度（脉冲/秒）</param>
        /// <param name="ACC">运动加速度（脉冲/秒^2）</param>
        /// <param name="DEC">运动减速度（脉冲/秒^2）</param>
        /// <returns></returns>
        public short AX_PTPMoveRel_PPU_S(short axis, double pos, double speedH, double acc, double dec,ref MoveRealTimeData targetpos)
        {
            // Turns a relative move into an absolute target by adding the value AX_GetCmdPos
            // returns at call time. pos 10 with a command position of 250 gives 260, which is
            // passed to AX_PTPMoveAbs_PPU_S with the same speed, acc, dec and ref targetpos.
            pos = pos + this.AX_GetCmdPos(axis);
            return this.AX_PTPMoveAbs_PPU_S(axis, pos, speedH, acc, dec, ref targetpos);
        }
        public short AX_PTPMoveRel(short axis, double pos, double speedH, double acc, double dec,ref MoveRealTimeData targetpos)
        {
            // Same conversion as above, but the absolute target goes to AX_PTPMoveAbs. Repeated
            // calls add to wherever the command position stands at the moment of each call.
            pos = pos + this.AX_GetCmdPos(axis);
            return this.AX_PTPMoveAbs(axis, pos, speedH, acc, dec, ref targetpos);
        }
        #endregion
    }
}
