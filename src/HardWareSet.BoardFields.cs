/*
 * Holds static state shared by the hardware settings form and the I/O classes. DIGroupValue and
 * DOGroupValue are bit images of the IO-board input and output channels: MyDI reads the input
 * image, and MyDO reads and writes the output image. MyDO holds DIOLock while it works on the
 * output image. The ini path fields point to the IO-card parameter file under the system ini
 * directory.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.Text;


using adtoCommon;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        #region 字段 属性
        public static long DOWriteNum = 0;

        public static int MOTIONIO_ALM = 1;
        public static int MOTIONIO_PEL = 2;
        public static int MOTIONIO_NEL = 3;
        public static int MOTIONIO_ORG = 4;
        public static int MOTIONIO_EMG = 6;
        public static int MOTIONIO_SEVON = 14;
        public static int MOTIONIO_SLMTP = 16;
        public static int MOTIONIO_SLMTN = 17;
        public static GCodeRun GMShandle = new GCodeRun();

        public static uint ErrorMsgLen = 100;

        public static object DIOLock = new Object();
        
        public static ulong DIGroupValue = 0;
        /// <summary>
        /// Bit n stands for IO-board output channel n. MyDO reads a set bit as "off", so this start
        /// value leaves channels 0 to 59 off.
        /// </summary>
        public static ulong DOGroupValue = 0x0FFFFFFFFFFFFFFF;
        public static bool ioBoardIsOpen = false; //标定IO板连接状态

        private static uint curRunRow = 0;
        private static uint len = 500;
        private static StringBuilder con = new StringBuilder(500);

        public static double Scale = 16.666666666666668;//电机一转行走距离16.666666666666668  

        public static short groupState = 0;//看运动卡是否已初始化的状态

        /// <summary>
        /// 只有在必须显示在状态栏上的输入信号才放到List中
        /// </summary>
        public static List<MyDI> DIShowList = new List<MyDI>();

        /// <summary>
        /// 只有在必须显示在状态栏上的输出信号才放到List中
        /// </summary>
        public static List<MyDO> DOShowList = new List<MyDO>();

        private static string Path_IOCard = ".\\" + Global.Directory_SysIni + "\\Para_IOCard.ini";
        private static string directory_IOCard = ".\\" + Global.Directory_SysIni;

        #endregion
    }
}
