/*
 * Drives a Modbus RTU slave with address 1 over a serial port and polls it every 100 ms on a
 * System.Timers.Timer. The public Set_ methods only raise flags, and Set_BaudRate also stores a
 * value. Each timer tick consumes the raised flags by writing the matching values from
 * Para_Modbus_Vaccum, then reads two registers and publishes a scaled value and a status code.
 * Call init first, then call Start to open the port, and call UnInit or Start again to close it.
 */
using System.Windows.Forms;

namespace CutControl
{
    public class ModbusClient_Vaccum_New
    {

        ushort address_Set_Frequency = 257; 
        ushort address_Get_Frequency = 273;
        ushort address_Get_Sts = 272;
        ushort address_Get_AlarmMsg = 272;
        ushort address_Set_CtrlVaccum = 256;

        private int Vaccum_Set_Frequency_Old = 0;    
        private int Vaccum_Set_CtrlVaccum_Old = 0;
        public int Vaccum_Set_Frequency = 5;
        public int Vaccum_Get_Frequency = 0;
        public int Vaccum_Get_Sts = 0;
        public int Vaccum_Get_AlarmMsg = 0;
        public int Vaccum_Set_CtrlVaccum = 0;

        bool Set_BaudRate_Enable = false;
        bool Set_Start_Enable = false;
        bool Set_Stop_Enable = false;
        bool Set_Reset_Enable = false;
        private bool m_bStart;
        private ModBusRtuMaster modbusrtuMaster;
        private System.Timers.Timer timer1;



        /// <summary>
        /// Must run before Start, UnInit or any Set_ call reaches a tick, because it creates the
        /// master and the timer they use. It wires timer1_Tick but does not start the timer.
        /// </summary>
        public void init()
        {
            m_bStart = false;
            modbusrtuMaster = new ModBusRtuMaster();
            timer1 = new System.Timers.Timer();
            timer1.Interval = 100;
            timer1.Elapsed += new System.Timers.ElapsedEventHandler(timer1_Tick);
        }

        public void UnInit()
        {
            // Does nothing unless Start has opened the port.
            if (m_bStart)
            {
                timer1.Enabled = false;
                modbusrtuMaster.Close();
                m_bStart = false;
            }
        }

        public void Start()
        {
            // Start works as a toggle: a call while running stops polling and closes the port
            // instead of reopening it.
            if (m_bStart)
            {
                m_bStart = false;
                timer1.Enabled = false;
                modbusrtuMaster.Close();
            }
            else
            {
                // The port name is "COM" plus the index, so index 3 gives "COM3". The parity and
                // stop-bit settings are integers mapped by getparity and getstopbits.
                if (modbusrtuMaster.Open("COM" + Para_Modbus_Vaccum.Com_Index.ToString(), Para_Modbus_Vaccum.Com_BaudRate,
                    Para_Modbus_Vaccum.Com_DataBits, getparity(Para_Modbus_Vaccum.Com_CRC), getstopbits(Para_Modbus_Vaccum.Com_StopBits)))
                {
                    timer1.Enabled = true; m_bStart = true;
                    timer1.Start();
                }
                else MessageBox.Show("Connect to COM" + Para_Modbus_Vaccum.Com_Index.ToString() + " failed", "Error");
            }
        }

      /// <summary>
      /// The write happens on the next tick, which reads WR_SetBaudRate_Value, so a second call
      /// before that tick replaces the first value.
      /// </summary>
      public void Set_BaudRate(int value)
        {
            Vaccum_Set_Frequency = value;
            Para_Modbus_Vaccum.WR_SetBaudRate_Value = (int)(value );
            Set_BaudRate_Enable = true;
        }

        /// <summary>
        /// Only raises a flag. Several calls before the next tick still produce one write of
        /// WR_Start_Value.
        /// </summary>
        public void Set_Start()
        {           
            Set_Start_Enable = true;
        }

        public void Set_Stop()
        {
            Set_Stop_Enable = true;
        }

        public void Set_Reset()
        {
            Set_Reset_Enable = true;
        }


        /// <summary>
        /// 0, 1 and 2 map to None, Odd and Even, and any other index gives None.
        /// </summary>
        private System.IO.Ports.Parity getparity(int index)
        {
            switch (index)
            {
                case 0: return System.IO.Ports.Parity.None;
                case 1: return System.IO.Ports.Parity.Odd;
                case 2: return System.IO.Ports.Parity.Even;
                default: return System.IO.Ports.Parity.None;
            }
        }

        /// <summary>
        /// 1 and 2 map to One and Two, and anything else, including 0, gives One.
        /// </summary>
        private System.IO.Ports.StopBits getstopbits(int index)
        {
            switch (index)
            {
                case 1: return System.IO.Ports.StopBits.One;
                case 2: return System.IO.Ports.StopBits.Two;
            }
            return System.IO.Ports.StopBits.One;
        }

        private void timer1_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping here keeps the timer from firing again while this tick's serial I/O runs.
            // It is restarted as the last step.
            timer1.Stop();
            ///操作
            ushort[] data = new ushort[1];
            ushort[] dataread = new ushort[1];
            int count = 1;
            bool ret = false;
            string Msg = "";
            //  写速度

            if (Set_BaudRate_Enable)
            {
                // Each flag is cleared before its write, and the write's result is not checked, so
                // each request is sent once.
                Set_BaudRate_Enable = false;                
                 dataread[0] = (ushort)(Para_Modbus_Vaccum.WR_SetBaudRate_Value);
                modbusrtuMaster.WriteRegs(1, Para_Modbus_Vaccum.WR_SetBaudRate_Addr, 1, dataread, ref Msg);
            }
            // The writes always run in the same order: baud rate, start, stop, reset. If start and
            // stop are both raised in one period, stop is written last.
            if (Set_Start_Enable)
            {
                Set_Start_Enable = false;
                dataread[0] = (ushort)(Para_Modbus_Vaccum.WR_Start_Value);
                modbusrtuMaster.WriteRegs(1, Para_Modbus_Vaccum.WR_Start_Addr, 1, dataread, ref Msg);
            }

            if (Set_Stop_Enable)
            {
                Set_Stop_Enable = false;
                dataread[0] = (ushort)(Para_Modbus_Vaccum.WR_Stop_Value);
                modbusrtuMaster.WriteRegs(1, Para_Modbus_Vaccum.WR_Stop_Addr, 1, dataread, ref Msg);
            }

            if (Set_Reset_Enable)
            {
                Set_Reset_Enable = false;
                dataread[0] = (ushort)(Para_Modbus_Vaccum.WR_Reset_Value);
                modbusrtuMaster.WriteRegs(1, Para_Modbus_Vaccum.WR_Reset_Addr, 1, dataread, ref Msg);
            }


            /*读实际速度*/
            if(modbusrtuMaster.ReadRegs(1, Para_Modbus_Vaccum.RD_BaudRate_Addr, 1, ref data, ref Msg))
            {
                // The raw register is multiplied by Scale_SetFre_GetFre and cast to int, so raw
                // 500 with a scale of 2 gives 1000.
                if (data.Length != 0)
                    Para_Modbus_Vaccum.RD_BaudRate_Value = (int)(data[0] * Para_Modbus_Vaccum.Scale_SetFre_GetFre);        
            }
            // This runs even when the read fails, so the previously stored value is published
            // again.
            Vaccum_Get_Frequency = Para_Modbus_Vaccum.RD_BaudRate_Value;
    

            if (modbusrtuMaster.ReadRegs(1,Para_Modbus_Vaccum.RD_Status_Addr, 1, ref data, ref Msg))
            {
                // Status is only updated on a successful read, and data is reused from the
                // frequency read.
                if (data.Length!=0)
                Para_Modbus_Vaccum.RD_Status_Value = data[0];

            }
            // Status collapses to 2 when it equals StatusRunValue and to 3 for any other value,
            // including a stale one.
            if (Para_Modbus_Vaccum.RD_Status_Value == Para_Modbus_Vaccum.StatusRunValue)
            {
                Vaccum_Get_Sts = 2;
            }
            else
            {
                Vaccum_Get_Sts = 3;
            }

            timer1.Start();
        }

        
    }
}
