
/*
 * MyDO reads and sets one digital output described by its IOProperty_DO. IO-board outputs exist
 * here only as bits in HardWareSet.DOGroupValue, where a clear bit means on: the setter edits that
 * image and the getter decodes it. Motion-card outputs are read and written directly through
 * GuGaoAPI_Old when Global.CurCard is GG and through WJAPI otherwise. The two card APIs use
 * opposite bit polarity. Both accessors hold HardWareSet.DIOLock, so one output's
 * read-modify-write of DOGroupValue cannot interleave with another's.
 */
namespace CutControl
{
    public class MyDO
    {
        public MyDO()
        {
            Instance = new IOProperty_DO();
        }

        public IOProperty_DO Instance;

        /// <summary>
        /// The bound of 64 matches the width of the ulong DOGroupValue, so every accepted channel
        /// has its own bit.
        /// </summary>
        private int IOCardDIONum = 64;
        public bool Enable = true;       //设置调试时，是否启用该I/O
        /// <summary>
        /// A disabled output, device None or an out-of-range channel makes the getter return false
        /// and the setter do nothing.
        /// </summary>
        public bool Value
        {
            get
            {
                lock(HardWareSet.DIOLock)
                {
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

                                    // Example: DOGroupValue 0xB (binary 1011) and channel 2 give
                                    // temp_d binary 10 and v_d 0, so the output reads as on.
                                    ulong temp_d = HardWareSet.DOGroupValue >> (int)Instance.Channel;
                                    ulong v_d = temp_d & (ulong)0x0001;

                                    if (v_d == 1)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }

                                case IODevice.MotionCard:
                                    if (Instance.Channel < 0 || Instance.Channel >= 16)
                                    {
                                        return false;
                                    }

                                    short rtn;
                                    int value = 0;
                                    // Reads the whole output word; for this card a 1 bit in the
                                    // channel's position means off.
                                    rtn = GuGaoAPI_Old.GT_GetDo((short)12, out value);

                                    ulong temp_m = (ulong)(value >> (int)Instance.Channel);
                                    ulong v_m = temp_m & (ulong)0x0001;

                                    if (v_m == 1)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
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

                                    ulong temp_d = HardWareSet.DOGroupValue >> (int)Instance.Channel;
                                    ulong v_d = temp_d & (ulong)0x0001;

                                    if (v_d == 1)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }

                                case IODevice.MotionCard:
                                    if (Instance.Channel < 0 || Instance.Channel >= 16)
                                    {
                                        return false;
                                    }

                                    short rtn;
                                    int value = 0;
                                    rtn = WJAPI.LH_GetDo((short)12, out value, Global.DNum);

                                    ulong temp_m = (ulong)(value >> (int)Instance.Channel);
                                    ulong v_m = temp_m & (ulong)0x0001;

                                    // For the WJAPI card the bit is active-high, the opposite of
                                    // the GG branch. This matches the setter below, which writes 1
                                    // for true on this card.
                                    if (v_m == 0)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }

                                case IODevice.None:
                                    return false;
                            }
                        }
                    }

                    return false;
                }
            }

            set
            {
                lock(HardWareSet.DIOLock)
                {
                    if (Global.CurCard == CardType.GG)
                    {
                        if (Enable)
                        {
                            switch (Instance.Device)
                            {
                                case IODevice.IOCard:
                                    if (Instance.Channel < 0 || Instance.Channel >= IOCardDIONum)
                                    {
                                        return;
                                    }

                                    // The IO-board image is inverted: on is stored as 0 and off as
                                    // 1.
                                    uint rtemp1 = 0;
                                    if (value)
                                    {
                                        rtemp1 = 0x00;
                                    }
                                    else
                                    {
                                        rtemp1 = 0x01;
                                    }

                                    uint rtemp2 = 0x0001;
                                    ulong rtemp = HardWareSet.DOGroupValue;
                                    ulong rreset = 0x0001;
                                    // Clears the channel's bit and then ORs in the new one.
                                    // Example: DOGroupValue 0xF, channel 2, value true gives
                                    // rreset 0x4, rtemp 0xB, ORs in 0, result 0xB. Value false
                                    // would OR 0x4 back in, giving 0xF.
                                    rreset = rreset << (int)Instance.Channel;
                                    rtemp &= ~rreset;

                                    ulong rtemp3 = (ulong)rtemp1 & rtemp2;
                                    rtemp |= rtemp3 << (int)Instance.Channel;
                                    ulong v = rtemp;

                                    // If the bit is already right, the setter returns without
                                    // touching the shared field.
                                    if (v == HardWareSet.DOGroupValue)
                                    {
                                        return;
                                    }

                                    // Only the in-memory image changes; this setter makes no board
                                    // call.
                                    HardWareSet.DOGroupValue = rtemp;
                                    break;
                                case IODevice.MotionCard:
                                    if (Instance.Channel < 0 || Instance.Channel >= 16)
                                    {
                                        return;
                                    }

                                    short rs;
                                    // The set call takes Channel + 1 while the getter shifts by
                                    // Channel, so channel 0 is bit index 1 here. Writing 1 for
                                    // false keeps the GG getter's inverted reading consistent.
                                    rs = GuGaoAPI_Old.GT_SetDoBit((short)12, (short)(Instance.Channel + 1), (short)(value == false ? 1 : 0));
                                    break;
                                case IODevice.None:
                                    break;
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
                                        return;
                                    }

                                    // Same image edit as the GG branch; both copies must be kept
                                    // in step.
                                    uint temp1 = 0;
                                    if (value)
                                    {
                                        temp1 = 0x00;
                                    }
                                    else
                                    {
                                        temp1 = 0x01;
                                    }

                                    uint temp2 = 0x0001;
                                    ulong temp = HardWareSet.DOGroupValue;
                                    ulong reset = 0x0001;
                                    reset = reset << (int)Instance.Channel;
                                    temp &= ~reset;

                                    ulong temp3 = (ulong)temp1 & temp2;
                                    temp |= temp3 << (int)Instance.Channel;
                                    ulong v = temp;

                                    if (v == HardWareSet.DOGroupValue)
                                    {
                                        return;
                                    }

                                    HardWareSet.DOGroupValue = temp;
                                    break;
                                case IODevice.MotionCard:
                                    if (Instance.Channel < 0 || Instance.Channel >= 16)
                                    {
                                        return;
                                    }

                                    short rs;
                                    // The WJAPI branch writes 1 for true, matching the active-high
                                    // getter for this card.
                                    rs = WJAPI.LH_SetDoBit((short)12, (short)(Instance.Channel + 1), (short)(value==false ? 0 : 1), Global.DNum);
                                    break;
                                case IODevice.None:
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
}
