/*
 * MyDI reports whether one digital input is active, using the channel, device and active level in
 * its IOProperty_DI. For IO-board channels, Value tests a bit of HardWareSet.DIGroupValue. For
 * motion-card channels, Value reads the card's input word on every access, through GuGaoAPI_Old
 * when Global.CurCard is GG and through WJAPI otherwise. IOProperty_DO holds the matching settings
 * for MyDO. DIChangeEventArgs carries a snapshot of a MyDI's state when IOProperty_DI raises
 * DIChange.
 */
using System;


namespace CutControl
{
    public class MyDI
    {
        public MyDI()
        {
            DIType = DI_Type.Common;

            Instance = new IOProperty_DI();

            /*设定DI状态初始值*/
            OldValue = false;
        }

        public IOProperty_DI Instance;

        /// <summary>
        /// Upper bound on IO-board channel numbers checked in Value; channels at or above 100 read
        /// as inactive.
        /// </summary>
        private int IOCardDIONum = 100;

        public bool Enable = true;       //设置调试时，是否启用该I/O
        public DI_Type DIType;       //标示该DI类型，主要用于显示的优先级

        /// <summary>
        /// A disabled input, device None, or any path that leaves the switch reads false.
        /// </summary>
        public bool Value
        {
            get
            {
                // The two card branches differ only in the motion-card read call; any change to
                // the IO-board logic has to be made in both.
                if (Global.CurCard == CardType.GG)
                {
                    if (Enable)
                    {
                        switch (Instance.Device)
                        {
                            case IODevice.IOCard:
                                if (Instance.Channel < 0 || Instance.Channel >= IOCardDIONum)
                                {
                                    return false;
                                }

                                // Example: DIGroupValue 0xA (binary 1010) and channel 1 give temp
                                // binary 101 and v 1. That reads active when ActiveLogic is 1 and
                                // inactive when it is 0.
                                ulong temp = HardWareSet.DIGroupValue >> (int)Instance.Channel;
                                ulong v = temp & (ulong)0x0001;

                                // ActiveLogic is always stored as 0 or 1, so it can be compared
                                // directly with the single masked bit.
                                if (v == Instance.ActiveLogic)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }

                            case IODevice.MotionCard:
                                // Motion-card inputs are limited to channels 0 to 15.
                                if (Instance.Channel < 0 || Instance.Channel >= 16)
                                {
                                    return false;
                                }

                                short rtn;
                                int value = 0;
                                rtn = GuGaoAPI_Old.GT_GetDi((short)4, out value);

                                if (rtn != 0)
                                {
                                    // On a nonzero return, the code plus a marker and the current
                                    // time are stored in Global.GuGaoApiErrorRtn, and the input
                                    // reads inactive.
                                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-71:" + Global.NowDateTime;
                                    return false;
                                }

                                ulong temp1 = (ulong)(value >> (int)Instance.Channel);
                                ulong v1 = temp1 & (ulong)0x0001;

                                if (v1 == Instance.ActiveLogic)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }

                            case IODevice.None:
                                return false;
                        }
                    }
                }
                else
                {
                    if (Enable)
                    {
                        switch (Instance.Device)
                        {
                            case IODevice.IOCard:
                                if (Instance.Channel < 0 || Instance.Channel >= IOCardDIONum)
                                {
                                    return false;
                                }

                                ulong temp = HardWareSet.DIGroupValue >> (int)Instance.Channel;
                                ulong v = temp & (ulong)0x0001;

                                if (v == Instance.ActiveLogic)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }

                            case IODevice.MotionCard:
                                if (Instance.Channel < 0 || Instance.Channel >= 16)
                                {
                                    return false;
                                }

                                short rtn;
                                int value = 0;
                                // The WJAPI call takes Global.DNum as an extra argument; the
                                // result is decoded the same way as in the GG branch.
                                rtn = WJAPI.LH_GetDi((short)4, out value, Global.DNum);

                                if (rtn != 0)
                                {
                                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-71:" + Global.NowDateTime;
                                    return false;
                                }

                                ulong temp1 = (ulong)(value >> (int)Instance.Channel);
                                ulong v1 = temp1 & (ulong)0x0001;

                                if (v1 == Instance.ActiveLogic)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }

                            case IODevice.None:
                                return false;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 原DI值
        /// </summary>
        public bool OldValue = false;
    }

    /// <summary>
    /// I/O参数
    /// </summary>
    public class IOProperty_DO
    {
        public string Name = "";
        public uint Channel = 0;
        public IODevice Device = IODevice.MotionCard;

        public IOProperty_DO()
        {
        }
    }

    public class IOProperty_DI
    {
        public string Name = "";
        public uint Channel = 0;
        public IODevice Device = IODevice.MotionCard;

        /// <summary>
        /// IO输入有效电平：1(高电平有效) or 0(低电平有效)
        /// </summary>
        public uint ActiveLogic
        {
            set
            {
                // Any nonzero value is stored as 1; for example, setting 5 stores 1.
                activeLogic = (value == 0) ? (uint)0 : (uint)1;
            }
            get
            {
                return activeLogic;
            }
        }

        private uint activeLogic = 1;

        public event DIChangeEventHander DIChange;
        /// <summary>
        /// The args are built before the subscriber check, so di.Value is read, which may be a card
        /// read, on every call. Subscribers receive the IOProperty_DI as sender.
        /// </summary>
        public void DIChange_Event(MyDI di)
        {
            DIChangeEventArgs e = new DIChangeEventArgs(di);

            if (DIChange != null)
                DIChange(this, e);
        }
    }

    [Serializable]
    public class DIChangeEventArgs : EventArgs
    {
        private Boolean result = false;			// extended properties

        private bool activValue = false;
        /// <summary>
        /// The input state is captured once, at construction. A null di leaves IsActived false.
        /// </summary>
        public DIChangeEventArgs(MyDI di)
        {
            if (di != null)
            {
                activValue = di.Value;
            }
        }

        private UInt64 m_value = 0;

        public UInt64 Value
        {
            get { return m_value; }
        }

        public bool IsActived
        {
            get { return activValue; }
        }
    }
}
