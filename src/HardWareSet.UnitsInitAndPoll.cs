/*
 * Brings up a motion card and an IO card for the HardWareSet form, converts between millimetre
 * units and card pulse units, sends the packed digital output word to the IO cards and polls
 * digital inputs for changes. Init runs setup in a fixed order: motion card, axis scale file, IO
 * card, IO configuration and input events, then clears errors and enables axes 1 to 8 on whichever
 * card type Global.CurCard selects, and finally hands the form to GMShandle.Init. The static
 * per-axis scale properties read and write Para_MotionCard, and each unit conversion takes such a
 * scale as its ppu argument. On each timer tick _mainProc_Elapsed first writes DOGroupValue
 * through WriteDOGroup_IOCard, then reads the input group and raises DIChange_Event for each
 * listed input whose Value differs from its OldValue. WriteDOGroup_IOCard keeps its failure count
 * in a field, so failures add up across ticks before an alarm is raised.
 */
#region 命名空间
using CutControl.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
#endregion
namespace CutControl
{
    /// <summary>
    /// 关于运动卡和IO卡的相关内容
    /// 包括初始化、IO读取、指令设置、
    /// 参数加载、回零、模型加载
    /// </summary>
    public partial class HardWareSet : Form
    {
        /// <summary>
        /// 发送DO
        /// </summary>
        /// <returns></returns>
        bool WriteDOGroup_IOCard()
        {
            // The two card types differ in the API call, the word type passed and the card
            // numbering: the GG branch numbers extension cards from 0, the other branch numbers
            // them from 1 and also passes Global.DNum.
            if (Global.CurCard == CardType.GG)
            {
                // DOGroupValue is read once into a local, so every card in this call is written
                // from the same snapshot even if the shared value changes while the loop runs.
                UInt64 dovaltmp = DOGroupValue;
                List<UInt16> ExtDOGroupList = new List<UInt16>();
                for (int i = 0; i < FactoryParaList.IOCardNum; i++)
                {
                    // Card i takes bits i*16 to i*16+15 of the 64-bit image. For example,
                    // 0x00030001 with two cards gives 0x0001 for card 0 and 0x0003 for card 1. A
                    // ulong shift count is taken modulo 64, so only four distinct words exist;
                    // with i = 4 the shift is 64 and the card receives the same word as card 0.
                    UInt16 dovalhex = (UInt16)((dovaltmp >> (i * 16)) & 0XFFFF);
                    ExtDOGroupList.Add(dovalhex);
                }
                // One card call per 16-bit word, in card order. A failed call ends the loop only
                // once the failure limit is passed.
                for (Int16 i = 0; i < ExtDOGroupList.Count; i++)//EXDO
                {
                    // Zero-based card index, equal to the word's position in ExtDOGroupList.
                    Int16 ret = GuGaoAPI_Old.GT_SetExtIoValue(i, ExtDOGroupList[i]);
                    // A single failed write is tolerated. setdofailed_num is a field, so failures
                    // add up across calls and timer ticks, and the loop simply moves on to the
                    // next card.
                    if (ret != 0)
                    {
                        setdofailed_num++;
                        // The method gives up only when the count passes setdofailed_maxnum; with
                        // a limit of 3, the fourth failure without a success in between returns
                        // false. The counter is cleared first so counting restarts on the next
                        // attempt. The return code and the alarm are stored in the Global fields
                        // for the rest of the program to report.
                        if (setdofailed_num > setdofailed_maxnum)
                        {
                            setdofailed_num = 0;
                            Global.errorRet = ret;
                            Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-71:" + Global.NowDateTime;
                            Global.curInfo = Info.Alarm_PCI1758_SetDOFiled;
                            return false;
                        }
                    }
                    else
                    {
                        // Any successful card write resets the count. The limit therefore counts
                        // consecutive failures across all cards and calls, not failures per card.
                        setdofailed_num = 0;
                    }
                }
            }
            else
            {
                // Same snapshot as in the GG branch.
                UInt64 dovaltmp = DOGroupValue;
                List<Int32> ExtDOGroupList = new List<Int32>();
                for (int i = 0; i < FactoryParaList.IOCardNum; i++)
                {
                    // Same 16-bit split as the GG branch, widened to Int32 because this card API
                    // takes an int word.
                    Int32 dovalhex = (Int32)((dovaltmp >> (i * 16)) & 0XFFFF);
                    ExtDOGroupList.Add(dovalhex);
                }
                for (Int16 i = 0; i < ExtDOGroupList.Count; i++)//EXDO
                {
                    // This API numbers extension cards from 1, hence i + 1, and addresses the
                    // controller through Global.DNum.
                    Int16 ret = WJAPI.LH_SetExtendDo((short)(i + 1), ExtDOGroupList[i], Global.DNum);
                    if (ret != 0)
                    {
                        setdofailed_num++;
                        if (setdofailed_num > setdofailed_maxnum)
                        {
                            setdofailed_num = 0;
                            Global.errorRet = ret;
                            Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-71:" + Global.NowDateTime;
                            Global.curInfo = Info.Alarm_PCI1758_SetDOFiled;
                            return false;
                        }
                    }
                    else
                    {
                        setdofailed_num = 0;
                    }
                }
            }
            // Also reached when some writes failed but stayed under the limit. A true result means
            // no alarm was raised, not that every card accepted its word.
            return true;
        }

        /// <summary>
        /// X轴的分辨率或者说倍频是
        /// 一般是3200或5400
        /// </summary>
        /// 以下是各轴的倍频
        public static double XPPU
        { get { return Para_MotionCard.PPU_X; } set { Para_MotionCard.PPU_X = value; } }
        /// <summary>
        /// Y轴倍频
        /// </summary>
        public static double YPPU
        { get { return Para_MotionCard.PPU_Y; } set { Para_MotionCard.PPU_Y = value; } }
        /// <summary>
        /// Z轴倍频
        /// </summary>
        public static double ZPPU
        { get { return Para_MotionCard.PPU_Z; } set { Para_MotionCard.PPU_Z = value; } }
        /// <summary>
        /// U轴倍频
        /// </summary>
        public static double UPPU
        { get { return Para_MotionCard.PPU_U; } set { Para_MotionCard.PPU_U = value; } }
        /// <summary>
        /// A轴倍频
        /// </summary>
        public static double APPU
        { get { return Para_MotionCard.PPU_A; } set { Para_MotionCard.PPU_A = value; } }
        /// <summary>
        /// B轴倍频
        /// </summary>
        public static double BPPU
        { get { return Para_MotionCard.PPU_B; } set { Para_MotionCard.PPU_B = value; } }
        /// <summary>
        /// C轴倍频
        /// </summary>
        public static double CPPU
        { get { return Para_MotionCard.PPU_C; } set { Para_MotionCard.PPU_C = value; } }
        /// <summary>
        /// D轴倍频
        /// </summary>
        public static double DPPU
        { get { return Para_MotionCard.PPU_D; } set { Para_MotionCard.PPU_D = value; } }
        /// <summary>
        /// E轴即皮带轴的倍频
        /// </summary>
        public static double CBeltPPU
        { get { return Para_MotionCard.PPU_CBelt; } set { Para_MotionCard.PPU_CBelt = value; } }

        /// <summary>
        /// 将脉冲转为mm
        /// </summary>
        /// <param name="ppu"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private double Dis_Pulse_TO_MM(double ppu, double value)
        {
            // Pulses divided by pulses per millimetre: 6400 pulses at a scale of 3200 gives 2 mm.
            // Both operands are double, so a zero scale yields infinity or NaN rather than an
            // exception.
            return (double)value / (double)ppu;
        }
        /// <summary>
        /// 将mm转为脉冲值 
        /// </summary>
        /// <param name="ppu"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int Dis_MM_TO_Pulse(double ppu, double value)
        {
            // The cast truncates toward zero: 1.25 mm at 3200 gives 4000, 0.0004 mm at 3200 is
            // 1.28 and becomes 1, and -0.5 mm at 3 is -1.5 and becomes -1. In the default
            // unchecked context, a product outside the Int32 range does not throw.
            return (int)(value * ppu);
        }
        /// <summary>
        /// 将mm转为脉冲值 
        /// </summary>
        private static int Dis_MM_TO_Pulse_Static(double ppu, double value)
        {
            // Same truncating mm-to-pulse conversion, made static so it can be called without a
            // form instance.
            return (int)(value * ppu);
        }
        /// <summary>
        /// 脉冲速度转MM速度
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <param name="ppu">的倍频</param>
        /// <param name="value">输入值</param>
        /// <returns></returns>
        private double Vel_PulseMS_TO_MMin(int axis, double ppu, double value)
        {
            //将脉冲每毫秒(pulse/ms)换成米每分钟(m/min)
            value = (double)value / (double)ppu * 1000;
            // value is in mm/s at this point; times 60 gives mm/min, and dividing by 1000 gives
            // m/min. Example: 100 pulse/ms at 1000 pulses per mm is 100 mm/s, which becomes 6
            // m/min.
            value = value * 60 / 1000;
            return value;
        }
        private double Vel_PulseMS_TO_PPUS(double ppu, double value)
        {
            //将脉冲每毫秒(pulse/ms)换成毫米每秒(mm/s)
            value = (double)value / (double)ppu * 1000;
            // Stops at mm/s, unlike the m/min conversion above: 32 pulse/ms at a scale of 3200 is
            // 0.01 mm per ms, so 10 mm/s.
            return value;
        }
        /// <summary>
        /// MM速度转脉冲速度
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <param name="ppu">倍频</param>
        /// <param name="value">输入值</param>
        /// <returns></returns>
        private double Vel_MMin_TO_PulseMS(int axis, double ppu, double value)
        {
            // m/min to mm/s: 6 m/min becomes 100 mm/s.
            value = value * 1000 / 60;
            // mm/s times pulses per mm gives pulses per second; dividing by 1000 gives pulses per
            // millisecond. 100 mm/s at 1000 gives 100 pulse/ms.
            double ret = (double)(value * ppu / 1000);
            // Zero or negative results are replaced by 0.01 pulse/ms, so no speed from here is
            // non-positive. A round trip of 0 m/min therefore comes back as a small positive
            // speed, not 0.
            if (ret <= 0) return 0.01;
            return ret;
        }
        /// <summary>
        /// MM速度转脉冲速度
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <param name="ppu">倍频</param>
        /// <param name="value">输入值</param>
        /// <returns></returns>
        private static double Vel_MMin_TO_PulseMS_Static(int axis, double ppu, double value)
        {
            // Same arithmetic and 0.01 floor as Vel_MMin_TO_PulseMS, callable from static code.
            value = value * 1000 / 60;
            double ret = (double)(value * ppu / 1000);
            if (ret <= 0) return 0.01;
            return ret;
        }
        private double Vel_PPUS_TO_PulseMS(double ppu, double value)
        {
            // Input is in mm/s, the inverse of Vel_PulseMS_TO_PPUS: 10 mm/s at 3200 gives 32
            // pulse/ms. Non-positive results get the same 0.01 floor.
            double ret = (double)(value * ppu / 1000);
            if (ret <= 0) return 0.01;
            return ret;
        }
        private static double Acc_MMS2_TO_PulseMS2_Static(double ppu, double value)
        {
            // mm/s² times pulses per mm gives pulses per s², and dividing by 1,000,000 converts s²
            // to ms². For example, 5000 mm/s² at 3200 gives 16 pulse/ms². Zero or negative results
            // fall back to 0.0001.
            double ret = (double)(value * ppu / 1000000);
            if (ret <= 0) return 0.0001;
            return ret;
        }
        private double Acc_MMS2_TO_PulseMS2(double ppu, double value)
        {
            // Instance twin of Acc_MMS2_TO_PulseMS2_Static, with the same formula and the same
            // 0.0001 floor.
            double ret = (double)(value * ppu / 1000000);
            if (ret <= 0) return 0.0001;
            return ret;
        }
        private double Acc_PulseMS2_TO_MMS2(double ppu, double value)
        {
            // Inverse of Acc_MMS2_TO_PulseMS2, with no floor: 16 pulse/ms² at 3200 gives 5000
            // mm/s².
            value = (double)value / (double)ppu * 1000000;
            return value;
        }
        //新方法
        #region 脉冲值毫秒转MM到分
        /// <summary>
        /// 脉冲速度转MM速度
        /// </summary>
        /// <param name="ppu">的倍频</param>
        /// <param name="value">输入值</param>
        /// <returns></returns>
        private double Vel_PulseMS_TO_MMin_U(double ppu, double value)
        {
            //将脉冲每毫秒(pulse/ms)换成毫米每分钟(mm/min)
            value = (double)value / (double)ppu * 1000;
            // value is in mm/s after the line above, so times 60 gives mm/min: 100 pulse/ms at
            // 1000 is 100 mm/s, then 6000 mm/min. Unlike Vel_PulseMS_TO_MMin, no division by 1000
            // follows, so the result stays in millimetres.
            value = value * 60;
            return value;
        }
        #endregion
        #region MM转脉冲值
        /// <summary>
        /// MM速度转脉冲速度
        /// </summary>
        /// <param name="ppu">倍频</param>
        /// <param name="value">输入值</param>
        /// <returns></returns>
        private double Vel_MMin_TO_PulseMS_U(double ppu, double value)
        {
            // mm/min to mm/s first: 6000 mm/min is 100 mm/s, which at 1000 pulses per mm gives 100
            // pulse/ms on the next line.
            value = value / 60;
            double ret = (double)(value * ppu / 1000);
            if (ret <= 0) return 0.01;
            return ret;
        }
        /// <summary>
        /// 直线加速度转化后的脉冲值
        /// </summary>
        /// <param name="ppu"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private double Acc_MMin2_TO_PulseMS2_U(double ppu, double value)
        {
            // Dividing by 3600 turns a per-minute-squared value into a per-second-squared one:
            // 3,600,000 mm/min² is 1000 mm/s², which at 1000 pulses per mm gives 1 pulse/ms² on
            // the next line.
            value = value / (60 * 60);
            double ret = (double)(value * ppu / 1000000);
            // Same 0.0001 floor for zero or negative input as the mm/s² conversions.
            if (ret <= 0) return 0.0001;
            return ret;
        }
        #endregion

        #region 脉冲值毫秒转MM到时
        private double Acc_PulseMS2_TO_MMin2_U(double ppu, double value)
        {
            // Inverse of Acc_MMin2_TO_PulseMS2_U, with no floor: 1 pulse/ms² at 1000 is 1000
            // mm/s², and times 3600 gives 3,600,000 mm/min².
            value = (double)value / (double)ppu * 1000000;
            value = value * 60 * 60;
            return value;
        }
        #endregion

        /// <summary>
        /// 得到脉冲值
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <param name="speed">M/MIN速度</param>
        /// <returns></returns>
        public double GetVel_PulseMs(short axis, double speed)//
        {
            // Takes the axis scale from getPPU and a speed in m/min. With a scale of 3200, 6 m/min
            // is 100 mm/s and so 320 pulse/ms. The inner 0.01 floor still applies.
            return Vel_MMin_TO_PulseMS(axis, getPPU(axis), speed);
        }
        /// <summary>
        /// 获取脉冲值
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <param name="acc">MM/S2加速度</param>
        /// <returns></returns>
        public double GetAcc_PulseMs(short axis, double acc)//
        {
            // Acceleration in mm/s² is scaled by the axis's getPPU value: 5000 mm/s² at 3200 gives
            // 16 pulse/ms², with a floor of 0.0001.
            return Acc_MMS2_TO_PulseMS2(getPPU(axis), acc);
        }
        /// <summary>
        /// 得到脉冲值
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <param name="dis">距离</param>
        /// <returns></returns>
        public int GetPulse(short axis, double dis)
        {
            // Distance in mm becomes a whole pulse count, truncated toward zero, using the axis
            // scale from getPPU.
            return Dis_MM_TO_Pulse(getPPU(axis), dis);
        }
        /// <summary>
        /// 硬件初始化
        /// </summary>
        public void Init()
        {
            // The motion card is opened first and the IO card second. Each is followed by a short
            // sleep before the next device step.
            OpenMotionCard();//初始化PCI1750卡
            // The axis scale file is read first and written only when it does not exist yet. Init
            // never overwrites an existing file, and a missing one is created from whatever
            // ReadFile left in Para_MotionCard.
            Para_MotionCard.ReadFile();//各轴分辨率
            if (!Para_MotionCard.IsFileExit())
                Para_MotionCard.WriteFile();
            Thread.Sleep(50);
            OpenIOCard_new();//初始化PCI1758UDIO卡
            Thread.Sleep(100);
            // IOInit runs before ReadFileIO. The IO file follows the same pattern as the axis
            // file: read, then create only if missing.
            IOInit();
            ReadFileIO();
            if (!IsIOFileExit())
                WriteFileIO();

            // These four steps follow the IO configuration load and come before any axis is reset
            // or enabled.
            IOEnable_Version();
            InitDIOldValue();
            IOEvent();
            LoadIOLang();
            if (Global.CurCard == CardType.GG)
            {
                // On this card, errors on axes 1 to 8 are cleared, then after a 200 ms pause each
                // axis is switched on. The AxisOn return codes are not examined here.
                AX_ResetError(1);
                AX_ResetError(2);
                AX_ResetError(3);
                AX_ResetError(4);
                AX_ResetError(5);
                AX_ResetError(6);
                AX_ResetError(7);
                AX_ResetError(8);
                Thread.Sleep(200);
                GuGaoAPI_Old.GT_AxisOn(1);
                GuGaoAPI_Old.GT_AxisOn(2);
                GuGaoAPI_Old.GT_AxisOn(3);
                GuGaoAPI_Old.GT_AxisOn(4);
                GuGaoAPI_Old.GT_AxisOn(5);
                GuGaoAPI_Old.GT_AxisOn(6);
                GuGaoAPI_Old.GT_AxisOn(7);
                GuGaoAPI_Old.GT_AxisOn(8);
            }
            else
            {
                // Same reset-then-enable sequence for the other card type, without the pause,
                // addressing the controller through Global.DNum.
                AX_ResetError(1);
                AX_ResetError(2);
                AX_ResetError(3);
                AX_ResetError(4);
                AX_ResetError(5);
                AX_ResetError(6);
                AX_ResetError(7);
                AX_ResetError(8);
                WJAPI.LH_AxisOn(1, Global.DNum);
                WJAPI.LH_AxisOn(2, Global.DNum);
                WJAPI.LH_AxisOn(3, Global.DNum);
                WJAPI.LH_AxisOn(4, Global.DNum);
                WJAPI.LH_AxisOn(5, Global.DNum);
                WJAPI.LH_AxisOn(6, Global.DNum);
                WJAPI.LH_AxisOn(7, Global.DNum);
                WJAPI.LH_AxisOn(8, Global.DNum);
            }
            // GMShandle receives this form only after both cards are open and the axes have been
            // enabled.
            GMShandle.Init(this);
            Thread.Sleep(20);
        }
        //切割状态下，打开了伺服后，调节高度
        //调节到中间范围附近，防止碰到上下硬限位
        //关闭了伺服后，调到中间范围附近；
        //按了伺服报警和回零，主轴和旋转电机都会有动作；
        //在控制台点击启动，主轴和切割旋转电机都会有动作
        private void _mainProc_Elapsed(object sender, ElapsedEventArgs e)
        {
            // On each tick, outputs go out before inputs are read; both steps are skipped while
            // ioBoardIsOpen is false. The bool from WriteDOGroup_IOCard is not used, because that
            // method records its own alarm in Global.
            if (ioBoardIsOpen)
            {
                WriteDOGroup_IOCard();
            }
            if (ioBoardIsOpen)
            {
                // The input group is read before any Value/OldValue comparison on this tick.
                ReadDIGroup_IOCard();

                bool val_new;
                bool val_old;

                // Each block below is the same change detector. When Value differs from OldValue,
                // OldValue is updated first and then DIChange_Event is raised. Press and release
                // each fire exactly once per transition, a steady input fires nothing, and a
                // handler that reads OldValue already sees the new state.
                val_new = DI_YPlatform_StartBtn.Value;
                val_old = DI_YPlatform_StartBtn.OldValue;
                if (val_new != val_old)
                {
                    // Logging depends on CutCtrl.IsLog. This input and some others log both Value
                    // and OldValue, some log only the name, and several further down do not log at
                    // all.
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_StartBtn  Value:" + val_new.ToString() + "   OV:" + val_old.ToString());
                    DI_YPlatform_StartBtn.OldValue = val_new;
                    // The event is raised through the input's own Instance, with the input object
                    // itself passed as the argument.
                    DI_YPlatform_StartBtn.Instance.DIChange_Event(DI_YPlatform_StartBtn);
                }

                val_new = DI_YPlatform_CutSet.Value;
                val_old = DI_YPlatform_CutSet.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_CutSet");
                    DI_YPlatform_CutSet.OldValue = val_new;
                    DI_YPlatform_CutSet.Instance.DIChange_Event(DI_YPlatform_CutSet);
                }

                val_new = DI_YPlatform_YPDirectionBtn.Value;
                val_old = DI_YPlatform_YPDirectionBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_YPDirectionBtn  Value:" + val_new.ToString() + "   OV:" + val_old.ToString());
                    DI_YPlatform_YPDirectionBtn.OldValue = val_new;
                    DI_YPlatform_YPDirectionBtn.Instance.DIChange_Event(DI_YPlatform_YPDirectionBtn);
                }
                val_new = DI_YPlatform_YNDirectionBtn.Value;
                val_old = DI_YPlatform_YNDirectionBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_YNDirectionBtn  Value:" + val_new.ToString() + "   OV:" + val_old.ToString());
                    DI_YPlatform_YNDirectionBtn.OldValue = val_new;
                    DI_YPlatform_YNDirectionBtn.Instance.DIChange_Event(DI_YPlatform_YNDirectionBtn);
                }

                val_new = DI_YPlatform_XPDirectionBtn.Value;
                val_old = DI_YPlatform_XPDirectionBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_XPDirectionBtn  Value:" + val_new.ToString() + "   OV:" + val_old.ToString());
                    DI_YPlatform_XPDirectionBtn.OldValue = val_new;
                    DI_YPlatform_XPDirectionBtn.Instance.DIChange_Event(DI_YPlatform_XPDirectionBtn);
                }
                val_new = DI_YPlatform_XNDirectionBtn.Value;
                val_old = DI_YPlatform_XNDirectionBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_XNDirectionBtn  Value:" + val_new.ToString() + "   OV:" + val_old.ToString());
                    DI_YPlatform_XNDirectionBtn.OldValue = val_new;
                    DI_YPlatform_XNDirectionBtn.Instance.DIChange_Event(DI_YPlatform_XNDirectionBtn);
                }
                //--------------


                val_new = DI_YPlatform_HandBtn.Value;
                val_old = DI_YPlatform_HandBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_HandBtn");
                    DI_YPlatform_HandBtn.OldValue = val_new;
                    DI_YPlatform_HandBtn.Instance.DIChange_Event(DI_YPlatform_HandBtn);
                }

                val_new = DI_YPlatform_TransformBtn.Value;
                val_old = DI_YPlatform_TransformBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_TransformBtn  Value:" + val_new.ToString() + "   OV:" + val_old.ToString());
                    DI_YPlatform_TransformBtn.OldValue = val_new;
                    DI_YPlatform_TransformBtn.Instance.DIChange_Event(DI_YPlatform_TransformBtn);
                }

                val_new = DI_YPlatform_CancelBtn.Value;
                val_old = DI_YPlatform_CancelBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_CancelBtn");
                    DI_YPlatform_CancelBtn.OldValue = val_new;
                    DI_YPlatform_CancelBtn.Instance.DIChange_Event(DI_YPlatform_CancelBtn);
                }

                // The two impact inputs are tracked separately, each against its own OldValue, so
                // each one's change raises its own event.
                val_new = DI_YPlatform_PreventImpactBtn.Value;
                val_old = DI_YPlatform_PreventImpactBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_PreventImpactBtn");
                    DI_YPlatform_PreventImpactBtn.OldValue = val_new;
                    DI_YPlatform_PreventImpactBtn.Instance.DIChange_Event(DI_YPlatform_PreventImpactBtn);
                }

                val_new = DI_YPlatform_PreventImpactBtn_2.Value;
                val_old = DI_YPlatform_PreventImpactBtn_2.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_PreventImpactBtn_2");
                    DI_YPlatform_PreventImpactBtn_2.OldValue = val_new;
                    DI_YPlatform_PreventImpactBtn_2.Instance.DIChange_Event(DI_YPlatform_PreventImpactBtn_2);
                }

                // The belt inputs use the same change detection. Among them, DI_CBelt_FootBtnSlow
                // is the only one without a log line.
                val_new = DI_CBelt_MoveCWBtn.Value;
                val_old = DI_CBelt_MoveCWBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveCWBtn");
                    DI_CBelt_MoveCWBtn.OldValue = val_new;
                    DI_CBelt_MoveCWBtn.Instance.DIChange_Event(DI_CBelt_MoveCWBtn);
                }

                val_new = DI_CBelt_MoveCCWBtn.Value;
                val_old = DI_CBelt_MoveCCWBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveCCWBtn");
                    DI_CBelt_MoveCCWBtn.OldValue = val_new;
                    DI_CBelt_MoveCCWBtn.Instance.DIChange_Event(DI_CBelt_MoveCCWBtn);
                }

                val_new = DI_CBelt_MoveStopBtn.Value;
                val_old = DI_CBelt_MoveStopBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveStopBtn");
                    DI_CBelt_MoveStopBtn.OldValue = val_new;
                    DI_CBelt_MoveStopBtn.Instance.DIChange_Event(DI_CBelt_MoveStopBtn);
                }

                val_new = DI_CBelt_ORGBtn.Value;
                val_old = DI_CBelt_ORGBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_ORGBtn");
                    DI_CBelt_ORGBtn.OldValue = val_new;
                    DI_CBelt_ORGBtn.Instance.DIChange_Event(DI_CBelt_ORGBtn);
                }

                val_new = DI_CBelt_StopPos.Value;
                val_old = DI_CBelt_StopPos.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_StopPos");
                    DI_CBelt_StopPos.OldValue = val_new;
                    DI_CBelt_StopPos.Instance.DIChange_Event(DI_CBelt_StopPos);
                }

                val_new = DI_CBelt_SizeBtn.Value;
                val_old = DI_CBelt_SizeBtn.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_SizeBtn");
                    DI_CBelt_SizeBtn.OldValue = val_new;
                    DI_CBelt_SizeBtn.Instance.DIChange_Event(DI_CBelt_SizeBtn);
                }

                val_new = DI_CBelt_FootBtnSlow.Value;
                val_old = DI_CBelt_FootBtnSlow.OldValue;
                if (val_new != val_old)
                {
                    DI_CBelt_FootBtnSlow.OldValue = val_new;
                    DI_CBelt_FootBtnSlow.Instance.DIChange_Event(DI_CBelt_FootBtnSlow);
                }

                val_new = DI_CBelt_FootBtnFast.Value;
                val_old = DI_CBelt_FootBtnFast.OldValue;
                if (val_new != val_old)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_FootBtnFast");
                    DI_CBelt_FootBtnFast.OldValue = val_new;
                    DI_CBelt_FootBtnFast.Instance.DIChange_Event(DI_CBelt_FootBtnFast);
                }

                // From here to the end of the handler, no input is logged; each block only updates
                // OldValue and raises the change event.
                val_new = DI_TidyTable_MoveCW.Value;
                val_old = DI_TidyTable_MoveCW.OldValue;
                if (val_new != val_old)
                {
                    DI_TidyTable_MoveCW.OldValue = val_new;
                    DI_TidyTable_MoveCW.Instance.DIChange_Event(DI_TidyTable_MoveCW);
                }
                val_new = DI_TidyTable_MoveCCW.Value;
                val_old = DI_TidyTable_MoveCCW.OldValue;
                if (val_new != val_old)
                {
                    DI_TidyTable_MoveCCW.OldValue = val_new;
                    DI_TidyTable_MoveCCW.Instance.DIChange_Event(DI_TidyTable_MoveCCW);
                }
                val_new = DI_TidyTable_Stop.Value;
                val_old = DI_TidyTable_Stop.OldValue;
                if (val_new != val_old)
                {
                    DI_TidyTable_Stop.OldValue = val_new;
                    DI_TidyTable_Stop.Instance.DIChange_Event(DI_TidyTable_Stop);
                }
                val_new = DI_TidyTable_FootBtnSlow.Value;
                val_old = DI_TidyTable_FootBtnSlow.OldValue;
                if (val_new != val_old)
                {
                    DI_TidyTable_FootBtnSlow.OldValue = val_new;
                    DI_TidyTable_FootBtnSlow.Instance.DIChange_Event(DI_TidyTable_FootBtnSlow);

                }
                val_new = DI_TidyTable_FootBtnFast.Value;
                val_old = DI_TidyTable_FootBtnFast.OldValue;
                if (val_new != val_old)
                {
                    DI_TidyTable_FootBtnFast.OldValue = val_new;
                    DI_TidyTable_FootBtnFast.Instance.DIChange_Event(DI_TidyTable_FootBtnFast);
                }

                val_new = DI_TidyTableType2_LianDongMoveBtn.Value;
                val_old = DI_TidyTableType2_LianDongMoveBtn.OldValue;
                if (val_new != val_old)
                {
                    DI_TidyTableType2_LianDongMoveBtn.OldValue = val_new;
                    DI_TidyTableType2_LianDongMoveBtn.Instance.DIChange_Event(DI_TidyTableType2_LianDongMoveBtn);
                }
                val_new = DI_TidyTableType2_DanDongMoveBtn.Value;
                val_old = DI_TidyTableType2_DanDongMoveBtn.OldValue;
                if (val_new != val_old)
                {
                    DI_TidyTableType2_DanDongMoveBtn.OldValue = val_new;
                    DI_TidyTableType2_DanDongMoveBtn.Instance.DIChange_Event(DI_TidyTableType2_DanDongMoveBtn);
                }

                val_new = DI_FeedTable_MoveCW.Value;
                val_old = DI_FeedTable_MoveCW.OldValue;
                if (val_new != val_old)
                {
                    DI_FeedTable_MoveCW.OldValue = val_new;
                    DI_FeedTable_MoveCW.Instance.DIChange_Event(DI_FeedTable_MoveCW);
                }
                val_new = DI_FeedTable_MoveCCW.Value;
                val_old = DI_FeedTable_MoveCCW.OldValue;
                if (val_new != val_old)
                {
                    DI_FeedTable_MoveCCW.OldValue = val_new;
                    DI_FeedTable_MoveCCW.Instance.DIChange_Event(DI_FeedTable_MoveCCW);
                }
                val_new = DI_FeedTable_Stop.Value;
                val_old = DI_FeedTable_Stop.OldValue;
                if (val_new != val_old)
                {
                    DI_FeedTable_Stop.OldValue = val_new;
                    DI_FeedTable_Stop.Instance.DIChange_Event(DI_FeedTable_Stop);
                }
                val_new = DI_FeedTable_FootBtnSlow.Value;
                val_old = DI_FeedTable_FootBtnSlow.OldValue;
                if (val_new != val_old)
                {
                    DI_FeedTable_FootBtnSlow.OldValue = val_new;
                    DI_FeedTable_FootBtnSlow.Instance.DIChange_Event(DI_FeedTable_FootBtnSlow);
                }
                val_new = DI_FeedTable_FootBtnFast.Value;
                val_old = DI_FeedTable_FootBtnFast.OldValue;
                if (val_new != val_old)
                {
                    DI_FeedTable_FootBtnFast.OldValue = val_new;
                    DI_FeedTable_FootBtnFast.Instance.DIChange_Event(DI_FeedTable_FootBtnFast);
                }

                // Power and vacuum inputs are polled in the same way as the table buttons, after
                // all of them in this tick.
                val_new = DI_PC_PowerON.Value;
                val_old = DI_PC_PowerON.OldValue;
                if (val_new != val_old)
                {
                    DI_PC_PowerON.OldValue = val_new;
                    DI_PC_PowerON.Instance.DIChange_Event(DI_PC_PowerON);
                }

                val_new = DI_Vacuum_MoveNomal.Value;
                val_old = DI_Vacuum_MoveNomal.OldValue;
                if (val_new != val_old)
                {
                    DI_Vacuum_MoveNomal.OldValue = val_new;
                    DI_Vacuum_MoveNomal.Instance.DIChange_Event(DI_Vacuum_MoveNomal);
                }
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
