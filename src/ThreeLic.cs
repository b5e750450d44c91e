/*
 * Holds one add-on licence's enabled flag, confirmed flag and time value, each paired with a
 * registry identifier string that the constructor sets.
 */
namespace CutControl
{
    public class ThreeLic
    {
        public bool isEnable = false;
        public string Lic_Enable_注册表标识 = "three1enable";
        public bool isOK = false;
        public string Lic_IsOk_注册表标识 = "three1ok";
        public int Time
        {
            get
            {
                return time;
            }
            set
            {
                if (value > 2147483646)time = 2147483646;
                else if (value < 0) time = 0;
                else time = value;
            }
        }
        private int time = 100;
        public string Lic_Time_注册表标识 = "three1time";

        public ThreeLic(bool enable, bool isok,  int timevalue, string enableL, string okL, string timeL)
        {
            Lic_Enable_注册表标识 = enableL;
            Lic_IsOk_注册表标识 = okL;
            Lic_Time_注册表标识 = timeL;
            isOK = isok;
            // Assigns the backing field directly, so the constructor's value bypasses the 0 to
            // 2147483646 clamp that the Time setter applies.
            time = timevalue;
            isEnable = enable;
        }
    }
}
