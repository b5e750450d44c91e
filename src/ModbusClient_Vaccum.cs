/*
 * Drives a vacuum unit over Modbus RTU on COM10. init creates the master and a 100 ms timer, and
 * it must run before Start, which opens or closes the port. On each timer tick, the command values
 * that changed are written out, then the status and frequency are read back. Callers set the
 * Vaccum_Set_ fields and read the Vaccum_Get_ fields. The tick runs on a thread-pool timer thread,
 * so these public fields are touched from two threads.
 */
using System.Windows.Forms;

namespace CutControl
{
    public class ModbusClient_Vaccum
    {
        private bool m_bStart;
        ModBusRtuMaster modbusrtuMaster;
        /// <summary>
        /// The last frequency the device accepted. Starting at 0 against a set value of 5 means the
        /// first tick writes the frequency.
        /// </summary>
        int Vaccum_Set_Frequency_Old = 0;
        int Vaccum_Set_CtrlVaccum_Old = 0;

        //吸真空
        private ushort address_Set_Frequency = 257; 
        private ushort address_Get_Frequency = 273;
        private ushort address_Get_Sts = 272;
        private ushort address_Get_AlarmMsg = 272;
        private ushort address_Set_CtrlVaccum = 256;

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
        /// Works as a toggle. If polling is running, it stops the timer and closes the port.
        /// Otherwise it opens COM10 at 9600 baud, 8 data bits, odd parity and one stop bit, then
        /// starts polling, or shows a message box if the port cannot be opened.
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
            // The timer is stopped for the whole tick and restarted at the end, so ticks cannot
            // overlap and the next one comes 100 ms after the serial exchanges finish.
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
                // Only codes 1, 2, 6 and 7 map to a register word. Any other code leaves the new
                // array at 0, so 0 is written.
                if (Vaccum_Set_CtrlVaccum == 1)
                {
                    OneValue[0] = 1151;
                }

                if (Vaccum_Set_CtrlVaccum == 2)
                {
                    OneValue[0] = 3199;
                }

                if (Vaccum_Set_CtrlVaccum == 6)
                {
                    OneValue[0] = 1150;
                }

                if (Vaccum_Set_CtrlVaccum == 7)
                {
                    OneValue[0] = 1278;
                }

                modbusrtuMaster.WriteRegs(1, address_Set_CtrlVaccum, 1, OneValue, ref info);
            }

            //Vaccumm
            if (Vaccum_Set_Frequency_Old != Vaccum_Set_Frequency)
            {
                OneValue[0] = (ushort)Vaccum_Set_Frequency;
                // The old value is updated only after a successful write, so a failed write is
                // tried again on the next tick.
                if (modbusrtuMaster.WriteRegs(1, address_Set_Frequency, 1, OneValue, ref info))
                    Vaccum_Set_Frequency_Old = Vaccum_Set_Frequency;
            }


            // Status and alarm share register 272. Bit 1 set gives status 2, and clear gives 3;
            // bit 3 set gives alarm 4, and clear gives 0. For example, the word 0x000A has bits 1
            // and 3 set, so it yields status 2 and alarm 4. A failed read keeps both previous
            // values.
            if (modbusrtuMaster.ReadRegs(1, address_Get_Sts, 1, ref RegsHValue, ref info))
            {
                if (RegsHValue.Length > 0)
                {
                    ushort tmpstsval = RegsHValue[0];
                    if (((tmpstsval >> 1) & 1) == 1)
                    {
                        Vaccum_Get_Sts = 2;
                    }
                    else
                    {
                        Vaccum_Get_Sts = 3;
                    }


                    //alarm
                    if (((tmpstsval >> 3) & 1) == 1)
                    {
                        Vaccum_Get_AlarmMsg = 4;
                    }
                    else
                    {
                        Vaccum_Get_AlarmMsg = 0;
                    }
                }
            }



            if (modbusrtuMaster.ReadRegs(1, address_Get_Frequency, 1, ref RegsHValue, ref info))
            {
                if (RegsHValue.Length > 0)
                    Vaccum_Get_Frequency = RegsHValue[0];
            }


            // Restarting here schedules the next poll one interval after this tick ends.
            timer1.Start();
        }
    }
}
