/*
 * Links a Modbus TCP component to a CutCtrl object. The designer registers this form's PCtoYP_Data
 * and YPtoPC_Data fields as data users and maps their properties to Modbus addresses. A 100 ms
 * timer then copies the values the component fills in YPtoPC_Data into CutCtrl, and copies
 * CutCtrl's command values into PCtoYP_Data. Init must run before the timer can fire, because only
 * Init sets CtrlCenter.
 */
namespace CutControl
{
    using CutControl.Properties;
    using System.Windows.Forms;

    public partial class TCPModbus_Vaccum : Form
    {
        private CutCtrl CtrlCenter;
        public PCtoYP_Vaccum PCtoYP_Data = new PCtoYP_Vaccum();
        public YPtoPC_Vaccum YPtoPC_Data = new YPtoPC_Vaccum();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so both copy methods run off
        /// the UI thread.
        /// </summary>
        private System.Timers.Timer timer2 = new System.Timers.Timer();

        public TCPModbus_Vaccum()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 显示DataMonitor窗体
        /// </summary>
        public void ShowDataSheet()
        {
            System.Windows.Forms.Form dataSheet = this.adtoTcpModbus1.GetDataMonitorForm();
            if (dataSheet != null)
                dataSheet.Show();
        }

        /// <summary>
        /// CtrlCenter is stored before the timer starts because every tick dereferences it.
        /// </summary>
        public void Init(CutCtrl value)
        {
            this.CtrlCenter = value;
            this.timer2.Elapsed += timer2_Tick;
            this.timer2.AutoReset = true;
            this.timer2.Interval = 100.0;
            this.timer2.Start();
        }

        /// <summary>
        /// Stops polling first, then ends the Modbus component and disposes this form.
        /// </summary>
        public void UnInit()
        {
            this.timer2.Stop();
            if (this.adtoTcpModbus1 != null)
                this.adtoTcpModbus1.EndInit();

            this.Dispose();
        }

        /// <summary>
        /// Each tick moves device status into CtrlCenter first, then pushes CtrlCenter's commands
        /// out.
        /// </summary>
        private void timer2_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.YPtoPC_SetData();
            this.PCtoYP_SetData();
        }

        private void YPtoPC_SetData()
        {
            CtrlCenter.Modbus_YPtoPC_GetFrequency = this.YPtoPC_Data.GetFrequency;
            CtrlCenter.Modbus_YPtoPC_IsRunning = this.YPtoPC_Data.IsRunning;
            CtrlCenter.Modbus_YPtoPC_IsFault = this.YPtoPC_Data.IsFault;
            CtrlCenter.Modbus_YPtoPC_AlarmMsg = this.YPtoPC_Data.AlarmMsg;
        }

        private void PCtoYP_SetData()
        {
            this.PCtoYP_Data.SetFrequency = CtrlCenter.Modbus_PCtoYP_SetFrequency;
            this.PCtoYP_Data.StartVaccum = CtrlCenter.Modbus_PCtoYP_StartVaccum;
            this.PCtoYP_Data.StopVaccum = CtrlCenter.Modbus_PCtoYP_StopVaccum;
        }
    }
}
