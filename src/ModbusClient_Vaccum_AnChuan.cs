/*
 * Runs the same COM10 polling scheme as ModbusClient_Vaccum for a device with a different register
 * map. init must run before Start, which toggles the port, and each 100 ms tick writes changed
 * command values and reads back the alarm, status and frequency. Unlike the other client, the
 * control value is written unchanged, and the status and alarm words are stored exactly as read,
 * with no bit decoding.
 */
using System.Windows.Forms;

namespace CutControl
{
    public class ModbusClient_Vaccum_AnChuan
    {
        private bool m_bStart;
        ModBusRtuMaster modbusrtuMaster;
        private ushort address_Set_Frequency = 4096;
        private ushort address_Get_Frequency = 4097;
        private ushort address_Get_Sts = 12288;
        private ushort address_Get_AlarmMsg = 32768;
        private ushort address_Set_CtrlVaccum = 8192;
        /// <summary>
        /// Start at 0, so a set frequency of 5 differs from its old value and is written on the
        /// first tick.
        /// </summary>
        private int Vaccum_Set_Frequency_Old = 0;
        private int Vaccum_Set_CtrlVaccum_Old = 0;

        public int Vaccum_Set_Frequency = 5;

        public int Vaccum_Get_Frequency = 0;
        public int Vaccum_Get_Sts = 0;
        public int Vaccum_Get_AlarmMsg = 0;
        public int Vaccum_Set_CtrlVaccum = 0;
        System.Timers.Timer timer1;

        public void init()
        {
            m_bStart = false;
            modbusrtuMaster = new ModBusRtuMaster();
            /*
             设置好COM10，modbus协议，波特率=9600 
            */
            timer1 = new System.Timers.Timer();
            timer1.Interval = 100;
            timer1.Elapsed += new System.Timers.ElapsedEventHandler(timer1_Tick);

        }
        public void UnInit()
        {
            if (m_bStart)
            {
                timer1.Enabled = false;
                modbusrtuMaster.Close();
            }
        }
        /// <summary>
        /// Opens the port with the same settings as the other client (9600 baud, 8 data bits, odd
        /// parity, one stop bit), or closes it if polling is already running.
        /// </summary>
        public void Start()
        {
            if (m_bStart == true)
            {
                m_bStart = false;
                timer1.Enabled = false;
                modbusrtuMaster.Close();
            }
            else
            {
                if (modbusrtuMaster.Open("COM10", 9600, 8, System.IO.Ports.Parity.Odd, System.IO.Ports.StopBits.One))
                {
                    timer1.Enabled = true;
                    m_bStart = true;
                    timer1.Start();
                }
                else
                {

                    MessageBox.Show("Connect to COM10 failed", "Error");

                }
            }
        }

        void timer1_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping the timer keeps a slow serial exchange from overlapping the next tick.
            timer1.Stop();
            int value;
            ushort[] RegsHValue = new ushort[1];
            ushort[] OneValue = new ushort[1];
            int regNum = 1;
            bool bFalg = false;
            string info = "";


            //Vaccumm
            if (Vaccum_Set_CtrlVaccum_Old != Vaccum_Set_CtrlVaccum)
            {
                // The value is cast to ushort and written as it is, so only values from 0 to 65535
                // arrive unchanged, and a negative value wraps.
                OneValue[0] = (ushort)Vaccum_Set_CtrlVaccum;
                modbusrtuMaster.WriteRegs(1, address_Set_CtrlVaccum, 1, OneValue, ref info);
            }


            //Vaccumm
            if (Vaccum_Set_Frequency_Old != Vaccum_Set_Frequency)
            {
                OneValue[0] = (ushort)Vaccum_Set_Frequency;
                // The old frequency is updated only after a successful write, so a failed write is
                // repeated on later ticks.
                if (modbusrtuMaster.WriteRegs(1, address_Set_Frequency, 1, OneValue, ref info))
                    Vaccum_Set_Frequency_Old = Vaccum_Set_Frequency;
            }

            // The three reads share one buffer. Each field changes only when its read succeeds and
            // returns at least one word; otherwise it keeps its previous value.
            if (modbusrtuMaster.ReadRegs(1, address_Get_AlarmMsg, 1, ref RegsHValue, ref info))
            {
                if (RegsHValue.Length > 0)
                    Vaccum_Get_AlarmMsg = RegsHValue[0];
            }
            if (modbusrtuMaster.ReadRegs(1, address_Get_Sts, 1, ref RegsHValue, ref info))
            {
                if (RegsHValue.Length > 0)
                    Vaccum_Get_Sts = RegsHValue[0];
            }

            if (modbusrtuMaster.ReadRegs(1, address_Get_Frequency, 1, ref RegsHValue, ref info))
            {
                if (RegsHValue.Length > 0)
                    Vaccum_Get_Frequency = RegsHValue[0];
            }


            // Restarting here puts the next poll 100 ms after this tick ends.
            timer1.Start();
        }

    }
}
