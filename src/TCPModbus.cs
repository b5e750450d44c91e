/*
 * Bridges a Modbus TCP component and the CutCtrl controller object. The designer code registers
 * four public data objects and the address of each of their members, and the component keeps those
 * objects in step with the remote side. A 100 ms timer then copies between the objects and
 * CutCtrl. Each tick first copies every YPtoPC_Data and YPtoPC_Data_Vaccum member into CutCtrl,
 * then copies CutCtrl values into PCtoYP_Data and PCtoYP_Data_Vaccum. Changes to the YPtoPC_Data
 * members are also forwarded at once through one public event per member. Init supplies the
 * CutCtrl the tick uses and starts the timer; UnInit stops it and disposes the form.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace CutControl
{
	/// <summary>
	/// The form has no controls of its own; it is passed as the owner of every data user registered
	/// in InitializeComponent.
	/// </summary>
	public class TCPModbus : System.Windows.Forms.Form
	{
        /// <summary>
        /// No SynchronizingObject is set, so Elapsed runs on a thread-pool thread, not the UI
        /// thread. With AutoReset on, a tick that takes longer than 100 ms can overlap the next
        /// one.
        /// </summary>
        System.Timers.Timer timer2 = new System.Timers.Timer();

        /// <summary>
        /// Set only by Init and null until then; the tick handler dereferences it without a check.
        /// </summary>
        private CutCtrl CtrlCenter;

        /// <summary>
        /// One event per YPtoPC_Data member that has a case in the ValueChanged switch. Each is
        /// raised from the component's change notification with its sender and arguments, not from
        /// the timer.
        /// </summary>
        public event AdToModbus.ValueChangedHandler Event_XPptpBtn;
        public event AdToModbus.ValueChangedHandler Event_XNptpBtn;
        public event AdToModbus.ValueChangedHandler Event_YPptpBtn;
        public event AdToModbus.ValueChangedHandler Event_YNptpBtn;
        public event AdToModbus.ValueChangedHandler Event_StartBtn;
        public event AdToModbus.ValueChangedHandler Event_CancelBtn;
        public event AdToModbus.ValueChangedHandler Event_VaccumBtn;

        public event AdToModbus.ValueChangedHandler Event_MacORG_Btn;
        public event AdToModbus.ValueChangedHandler Event_CBeltORG_Btn;
        public event AdToModbus.ValueChangedHandler Event_LastCutOrg_Btn;
        public event AdToModbus.ValueChangedHandler Event_AlarmReset_Btn;
        public event AdToModbus.ValueChangedHandler Event_MacORGOnly_Btn;

        public event AdToModbus.ValueChangedHandler Event_Code_CutPlastic;
        public event AdToModbus.ValueChangedHandler Event_Code_IntakeValve;
        public event AdToModbus.ValueChangedHandler Event_Code_GrindingwheelMove;
        public event AdToModbus.ValueChangedHandler Event_Code_Pubch;
        public event AdToModbus.ValueChangedHandler Event_Code_UAxis;
        public event AdToModbus.ValueChangedHandler Event_Code_ZAxis_MoveP_Low;
        public event AdToModbus.ValueChangedHandler Event_Code_ZAxis_MoveP_High;
        public event AdToModbus.ValueChangedHandler Event_Code_Grind;
        public event AdToModbus.ValueChangedHandler Event_Code_Knife;
        public event AdToModbus.ValueChangedHandler Event_Code_Platen;

        public event AdToModbus.ValueChangedHandler Event_CBeltCW;
        public event AdToModbus.ValueChangedHandler Event_CBeltCCW;
        public event AdToModbus.ValueChangedHandler Event_CBeltStop;
        public event AdToModbus.ValueChangedHandler Event_LockPlaten;

        public event AdToModbus.ValueChangedHandler Event_PunchMotor;
        public event AdToModbus.ValueChangedHandler Event_PunchCylinder;
        public event AdToModbus.ValueChangedHandler Event_GrindCylinder;

        public event AdToModbus.ValueChangedHandler Event_High_Low_Change;

        private AdToModbus.Controls.adtoTcpModbus adtoTcpModbus1;

        /// <summary>
        /// These field names are matched by string in InitializeComponent (the DataUsers names and
        /// the prefix of every Datas key) and in the ValueChanged switch. Renaming a field or one
        /// of its members means changing those strings too.
        /// </summary>
        public PCtoYP PCtoYP_Data = new PCtoYP();
        public YPtoPC YPtoPC_Data = new YPtoPC();
        public PCtoYP_Vaccum PCtoYP_Data_Vaccum = new PCtoYP_Vaccum();
        public YPtoPC_Vaccum YPtoPC_Data_Vaccum = new YPtoPC_Vaccum();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds and configures the Modbus component only; nothing is copied to or from CtrlCenter
		/// until Init is called.
		/// </summary>
		public TCPModbus()
		{
            InitializeComponent();


		}

        /// <summary>
        /// Stores the controller before starting the timer, so the first tick, 100 ms later,
        /// already has it. Each call adds another Elapsed handler, so calling Init twice makes
        /// every tick copy twice.
        /// </summary>
        public void Init(CutCtrl value)
        {
            CtrlCenter = value;

            timer2.Elapsed += new ElapsedEventHandler(timer2_Tick);
            timer2.AutoReset = true;
            timer2.Interval = 100;
            timer2.Start();

        }

        /// <summary>
        /// Calls the component's Init again; InitializeComponent already calls it once while
        /// building the form.
        /// </summary>
        public void ModbusTcpInit()
        {
            adtoTcpModbus1.Init();
        }

        /// <summary>
        /// Stop comes first so that no new tick starts on a disposed form, though a tick already
        /// running may still finish. base.Dispose() reaches the Dispose(bool) override below with
        /// disposing true, which disposes the component container.
        /// </summary>
        public void UnInit()
        {
            timer2.Stop();

            if (adtoTcpModbus1 != null)
            {
                adtoTcpModbus1.EndInit();
            }
            base.Dispose(); 
        }

        /// <summary>
        /// Within one tick, inbound values reach CtrlCenter before the outbound values are read
        /// back from it.
        /// </summary>
        private void timer2_Tick(object sender, ElapsedEventArgs e)
        {
            YPtoPC_SetData();
            PCtoYP_SetData();
        }

        /// <summary>
        /// Plain field-by-field copy with no change detection, so CtrlCenter sees a value at most
        /// about 100 ms after the component updates the object. The YPtoPC_Data_Vaccum members have
        /// no events and reach CtrlCenter only through this copy.
        /// </summary>
        private void YPtoPC_SetData()
        {
            CtrlCenter.Modbus_YPtoPC_XPptpBtn = YPtoPC_Data.XPptpBtn;
            CtrlCenter.Modbus_YPtoPC_XNptpBtn = YPtoPC_Data.XNptpBtn;
            CtrlCenter.Modbus_YPtoPC_YPptpBtn = YPtoPC_Data.YPptpBtn;
            CtrlCenter.Modbus_YPtoPC_YNptpBtn = YPtoPC_Data.YNptpBtn;
            CtrlCenter.Modbus_YPtoPC_StartBtn = YPtoPC_Data.StartBtn;
            CtrlCenter.Modbus_YPtoPC_CancelBtn = YPtoPC_Data.CancelBtn;
            CtrlCenter.Modbus_YPtoPC_VaccumBtn = YPtoPC_Data.VaccumBtn;

            CtrlCenter.Modbus_YPtoPC_MacORG_Btn = YPtoPC_Data.MacORG_Btn;
            CtrlCenter.Modbus_YPtoPC_CBeltORG_Btn = YPtoPC_Data.CBeltORG_Btn;
            CtrlCenter.Modbus_YPtoPC_LastCutOrg_Btn = YPtoPC_Data.LastCutOrg_Btn;
            CtrlCenter.Modbus_YPtoPC_AlarmReset_Btn = YPtoPC_Data.AlarmReset_Btn;
            CtrlCenter.Modbus_YPtoPC_MacORGOnly_Btn = YPtoPC_Data.MacORGOnly_Btn;


            CtrlCenter.Modbus_YPtoPC_Code_CutPlastic = YPtoPC_Data.Code_CutPlastic;
            CtrlCenter.Modbus_YPtoPC_Code_IntakeValve = YPtoPC_Data.Code_IntakeValve;
            CtrlCenter.Modbus_YPtoPC_Code_GrindingwheelMove = YPtoPC_Data.Code_GrindingwheelMove;
            CtrlCenter.Modbus_YPtoPC_Code_Pubch = YPtoPC_Data.Code_Pubch;
            CtrlCenter.Modbus_YPtoPC_Code_UAxis = YPtoPC_Data.Code_UAxis;
            CtrlCenter.Modbus_YPtoPC_Code_ZAxis_MoveP_Low = YPtoPC_Data.Code_ZAxis_MoveP_Low;
            CtrlCenter.Modbus_YPtoPC_Code_ZAxis_MoveP_High = YPtoPC_Data.Code_ZAxis_MoveP_High;
            CtrlCenter.Modbus_YPtoPC_Code_Grind = YPtoPC_Data.Code_Grind;
            CtrlCenter.Modbus_YPtoPC_Code_Knife = YPtoPC_Data.Code_Knife;
            CtrlCenter.Modbus_YPtoPC_Code_Platen = YPtoPC_Data.Code_Platen;

            CtrlCenter.Modbus_YPtoPC_CBeltCW = YPtoPC_Data.CBeltCW;
            CtrlCenter.Modbus_YPtoPC_CBeltCCW = YPtoPC_Data.CBeltCCW;
            CtrlCenter.Modbus_YPtoPC_CBeltStop = YPtoPC_Data.CBeltStop;
            CtrlCenter.Modbus_YPtoPC_LockPlaten = YPtoPC_Data.LockPlaten;

            CtrlCenter.Modbus_YPtoPC_PunchMotor = YPtoPC_Data.PunchMotor;
            CtrlCenter.Modbus_YPtoPC_PunchCylinder = YPtoPC_Data.PunchCylinder;
            CtrlCenter.Modbus_YPtoPC_GrindCylinder = YPtoPC_Data.GrindCylinder;

            CtrlCenter.Modbus_YPtoPC_High_Low_Change = YPtoPC_Data.High_Low_Change;

            CtrlCenter.Modbus_YPtoPC_GetFrequency = YPtoPC_Data_Vaccum.GetFrequency;
            CtrlCenter.Modbus_YPtoPC_IsRunning = YPtoPC_Data_Vaccum.IsRunning;
            CtrlCenter.Modbus_YPtoPC_IsFault = YPtoPC_Data_Vaccum.IsFault;
            CtrlCenter.Modbus_YPtoPC_AlarmMsg = YPtoPC_Data_Vaccum.AlarmMsg;

        }

        /// <summary>
        /// Writes into the objects registered with the component, so lamp, state and message values
        /// reach the remote side only through these members.
        /// </summary>
        private void PCtoYP_SetData()
        {
            PCtoYP_Data.StartBtn_Lamp = CtrlCenter.Modbus_PCtoYP_StartBtn_Lamp;
            PCtoYP_Data.CancelBtn_Lamp = CtrlCenter.Modbus_PCtoYP_CancelBtn_Lamp;
            PCtoYP_Data.VaccumBtn_Lamp = CtrlCenter.Modbus_PCtoYP_VaccumBtn_Lamp;

            PCtoYP_Data.MacORG_Ready_Lamp = CtrlCenter.Modbus_PCtoYP_MacORG_Ready_Lamp;

            PCtoYP_Data.CBeltCW_LowBtn_Lamp = CtrlCenter.Modbus_YPtoPC_CBeltCW_LowBtn;
            PCtoYP_Data.CBeltCCW_LowBtn_Lamp = CtrlCenter.Modbus_YPtoPC_CBeltCCW_LowBtn;
            PCtoYP_Data.CBeltCW_FastBtn_Lamp = CtrlCenter.Modbus_YPtoPC_CBeltCW_FastBtn;
            PCtoYP_Data.CBeltCCW_FastBtn_Lamp = CtrlCenter.Modbus_YPtoPC_CBeltCCW_FastBtn;
            PCtoYP_Data.CBelt_IsCanRun = CtrlCenter.Modbus_PCtoYP_CBelt_IsCanRun;

            PCtoYP_Data.JogSpeedChange_Lamp = CtrlCenter.Modbus_JogSpeedChange_Lamp;

            PCtoYP_Data.CommunicationTest_Lamp = CtrlCenter.Modbus_PCtoYP_CommunicationTest_Lamp;

            PCtoYP_Data.UAxis_Speed = CtrlCenter.Modbus_PCtoYP_UAxis_Speed;
            PCtoYP_Data.SysState = CtrlCenter.Modbus_PCtoYP_SysState;
            PCtoYP_Data.ErrorMsg = CtrlCenter.Modbus_PCtoYP_ErrorMsg;
            PCtoYP_Data.WarndMsg = CtrlCenter.Modbus_PCtoYP_WarndMsg;

            PCtoYP_Data_Vaccum.SetFrequency = CtrlCenter.Modbus_PCtoYP_SetFrequency;
            PCtoYP_Data_Vaccum.StartVaccum = CtrlCenter.Modbus_PCtoYP_StartVaccum;
            PCtoYP_Data_Vaccum.StopVaccum = CtrlCenter.Modbus_PCtoYP_StopVaccum;


            // VaccumIsRun is only written for the Level4 and Level8 styles. Under any other
            // style it keeps its last value. It is true only when the vacuum output is both
            // enabled and on.
            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level4 || FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level8)
            {
                if (HardWareSet.DO_Vacuum_VacuumMove.Enable && HardWareSet.DO_Vacuum_VacuumMove.Value)
                {
                    PCtoYP_Data.VaccumIsRun = true;
                }
                else
                {
                    PCtoYP_Data.VaccumIsRun = false;
                }
            }
        }

        #region

        /// <summary>
        /// e.Name carries a Datas key such as "YPtoPC_Data.StartBtn". Only YPtoPC_Data keys have
        /// cases, so changes under PCtoYP_Data, PCtoYP_Data_Vaccum or YPtoPC_Data_Vaccum raise no
        /// event. Each case first checks for subscribers, because invoking an event that has none
        /// throws NullReferenceException.
        /// </summary>
        private void adtoTcpModbus1_ValueChanged(object sender, AdToModbus.DataChangedEventArgs e)
        {
            switch (e.Name)
            {
                case "YPtoPC_Data.XPptpBtn":
                    if (Event_XPptpBtn != null)
                        Event_XPptpBtn(sender, e);
                    break;
                case "YPtoPC_Data.XNptpBtn":
                    if (Event_XNptpBtn != null)
                        Event_XNptpBtn(sender, e);
                    break;
                case "YPtoPC_Data.YPptpBtn":
                    if (Event_YPptpBtn != null)
                        Event_YPptpBtn(sender, e);
                    break;
                case "YPtoPC_Data.YNptpBtn":
                    if (Event_YNptpBtn != null)
                        Event_YNptpBtn(sender, e);
                    break;
                case "YPtoPC_Data.StartBtn":
                    if (Event_StartBtn != null)
                        Event_StartBtn(sender, e);
                    break;
                case "YPtoPC_Data.CancelBtn":
                    if (Event_CancelBtn != null)
                        Event_CancelBtn(sender, e);
                    break;
                case "YPtoPC_Data.VaccumBtn":
                    if (Event_VaccumBtn != null)
                        Event_VaccumBtn(sender, e);
                    break;

                case "YPtoPC_Data.MacORG_Btn":
                    if (Event_MacORG_Btn != null)
                        Event_MacORG_Btn(sender, e);
                    break;
                case "YPtoPC_Data.CBeltORG_Btn":
                    if (Event_CBeltORG_Btn != null)
                        Event_CBeltORG_Btn(sender, e);
                    break;
                case "YPtoPC_Data.LastCutOrg_Btn":
                    if (Event_LastCutOrg_Btn != null)
                        Event_LastCutOrg_Btn(sender, e);
                    break;
                case "YPtoPC_Data.AlarmReset_Btn":
                    if (Event_AlarmReset_Btn != null)
                        Event_AlarmReset_Btn(sender, e);
                    break;
                case "YPtoPC_Data.MacORGOnly_Btn":
                    if (Event_MacORGOnly_Btn != null)
                        Event_MacORGOnly_Btn(sender, e);
                    break;


                case "YPtoPC_Data.Code_CutPlastic":
                    if (Event_Code_CutPlastic != null)
                        Event_Code_CutPlastic(sender, e);
                    break;
                case "YPtoPC_Data.Code_IntakeValve":
                    if (Event_Code_IntakeValve != null)
                        Event_Code_IntakeValve(sender, e);
                    break;
                case "YPtoPC_Data.Code_GrindingwheelMove":
                    if (Event_Code_GrindingwheelMove != null)
                        Event_Code_GrindingwheelMove(sender, e);
                    break;
                case "YPtoPC_Data.Code_Pubch":
                    if (Event_Code_Pubch != null)
                        Event_Code_Pubch(sender, e);
                    break;
                case "YPtoPC_Data.Code_UAxis":
                    if (Event_Code_UAxis != null)
                        Event_Code_UAxis(sender, e);
                    break;
                case "YPtoPC_Data.Code_ZAxis_MoveP_Low":
                    if (Event_Code_ZAxis_MoveP_Low != null)
                        Event_Code_ZAxis_MoveP_Low(sender, e);
                    break;
                case "YPtoPC_Data.Code_ZAxis_MoveP_High":
                    if (Event_Code_ZAxis_MoveP_High != null)
                        Event_Code_ZAxis_MoveP_High(sender, e);
                    break;
                case "YPtoPC_Data.Code_Grind":
                    if (Event_Code_Grind != null)
                        Event_Code_Grind(sender, e);
                    break;
                case "YPtoPC_Data.Code_Knife":
                    if (Event_Code_Knife != null)
                        Event_Code_Knife(sender, e);
                    break;
                case "YPtoPC_Data.Code_Platen":
                    if (Event_Code_Platen != null)
                        Event_Code_Platen(sender, e);
                    break;
                case "YPtoPC_Data.CBeltCW":
                    if (Event_CBeltCW != null)
                        Event_CBeltCW(sender, e);
                    break;
                case "YPtoPC_Data.CBeltCCW":
                    if (Event_CBeltCCW != null)
                        Event_CBeltCCW(sender, e);
                    break;
                case "YPtoPC_Data.CBeltStop":
                    if (Event_CBeltStop != null)
                        Event_CBeltStop(sender, e);
                    break;
                case "YPtoPC_Data.LockPlaten":
                    if (Event_LockPlaten != null)
                        Event_LockPlaten(sender, e);
                    break;


                case "YPtoPC_Data.PunchMotor":
                    if (Event_PunchMotor != null)
                        Event_PunchMotor(sender, e);
                    break;
                case "YPtoPC_Data.PunchCylinder":
                    if (Event_PunchCylinder != null)
                        Event_PunchCylinder(sender, e);
                    break;
                case "YPtoPC_Data.GrindCylinder":
                    if (Event_GrindCylinder != null)
                        Event_GrindCylinder(sender, e);
                    break;
                case "YPtoPC_Data.High_Low_Change":
                    if (Event_High_Low_Change != null)
                        Event_High_Low_Change(sender, e);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The monitor form may be null, and then nothing is shown. Otherwise it opens non-modally
        /// and this call returns at once.
        /// </summary>
        public void ShowDataSheet()
        {
            System.Windows.Forms.Form DataForm = adtoTcpModbus1.GetDataMonitorForm();

            if (DataForm != null)
            {
                DataForm.Show();
            }
        }

		/// <summary>
		/// Disposing the container also disposes adtoTcpModbus1, which was created with it.
		/// base.Dispose must still run to release the Form's own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Configures the component for Modbus TCP on the standard port 502 with automatic
		/// synchronization and subscribes the ValueChanged handler. It then registers the four data
		/// objects by field name and type and adds one metadata entry per member, keyed
		/// "Object.Member". Bool members use addresses from 1 to 46 and from 104 to 115. Int and
		/// float members use 40001 to 40013 in steps of two, so each 32-bit value can span two
		/// 16-bit registers; a new 32-bit entry after SetFrequency would start at 40015. BeginInit
		/// and EndInit bracket the setup, and the Windows Forms designer regenerates this method.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            adtoCommon.Property.TcpServerSetting tcpServerSetting1 = new adtoCommon.Property.TcpServerSetting();
            AdToModbus.SynchronizeSetting synchronizeSetting1 = new AdToModbus.SynchronizeSetting();
            this.adtoTcpModbus1 = new AdToModbus.Controls.adtoTcpModbus(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.adtoTcpModbus1)).BeginInit();
            this.SuspendLayout();
            // 
            // adtoTcpModbus1
            // 
            this.adtoTcpModbus1.MaxClientIdleTime = ((uint)(30u));
            tcpServerSetting1.ServerIPAddress = "192.168.1.1";
            tcpServerSetting1.ServerPort = 502;
            this.adtoTcpModbus1.ModbusTcpServerSetting = tcpServerSetting1;
            this.adtoTcpModbus1.ShowBoxOnError = true;
            synchronizeSetting1.AutoSynChronize = true;
            synchronizeSetting1.AutoSynChronizeInterval = ((uint)(10u));
            synchronizeSetting1.ManualSynChronize = false;
            this.adtoTcpModbus1.SynchronizeSetting = synchronizeSetting1;
            this.adtoTcpModbus1.ValueChanged += new AdToModbus.ValueChangedHandler(this.adtoTcpModbus1_ValueChanged);
            this.adtoTcpModbus1.DataUsers.Add("YPtoPC_Data", new AdToModbus.DataUser.adtoClassDataUser("YPtoPC_Data", this, typeof(YPtoPC)));
            this.adtoTcpModbus1.DataUsers.Add("YPtoPC_Data_Vaccum", new AdToModbus.DataUser.adtoClassDataUser("YPtoPC_Data_Vaccum", this, typeof(YPtoPC_Vaccum)));
            this.adtoTcpModbus1.DataUsers.Add("PCtoYP_Data_Vaccum", new AdToModbus.DataUser.adtoClassDataUser("PCtoYP_Data_Vaccum", this, typeof(PCtoYP_Vaccum)));
            this.adtoTcpModbus1.DataUsers.Add("PCtoYP_Data", new AdToModbus.DataUser.adtoClassDataUser("PCtoYP_Data", this, typeof(PCtoYP)));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.WarndMsg", new AdToModbus.adtoMetaData(40007U, "ModbusServer", "PCtoYP_Data", "WarndMsg", 2, typeof(int), "0", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_ZAxis_MoveP_High", new AdToModbus.adtoMetaData(27U, "ModbusServer", "YPtoPC_Data", "Code_ZAxis_MoveP_High", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.High_Low_Change", new AdToModbus.adtoMetaData(46U, "ModbusServer", "YPtoPC_Data", "High_Low_Change", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.MacORG_Ready_Lamp", new AdToModbus.adtoMetaData(111U, "ModbusServer", "PCtoYP_Data", "MacORG_Ready_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data_Vaccum.AlarmMsg", new AdToModbus.adtoMetaData(40011U, "ModbusServer", "YPtoPC_Data_Vaccum", "AlarmMsg", 2, typeof(int), "0", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.MacORGOnly_Btn", new AdToModbus.adtoMetaData(34U, "ModbusServer", "YPtoPC_Data", "MacORGOnly_Btn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.YNptpBtn", new AdToModbus.adtoMetaData(4U, "ModbusServer", "YPtoPC_Data", "YNptpBtn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.CBeltCW_LowBtn_Lamp", new AdToModbus.adtoMetaData(107U, "ModbusServer", "PCtoYP_Data", "CBeltCW_LowBtn_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.JogSpeedChange_Lamp", new AdToModbus.adtoMetaData(115U, "ModbusServer", "PCtoYP_Data", "JogSpeedChange_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.CommunicationTest_Lamp", new AdToModbus.adtoMetaData(114U, "ModbusServer", "PCtoYP_Data", "CommunicationTest_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.CBeltCCW", new AdToModbus.adtoMetaData(40U, "ModbusServer", "YPtoPC_Data", "CBeltCCW", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_Knife", new AdToModbus.adtoMetaData(37U, "ModbusServer", "YPtoPC_Data", "Code_Knife", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.VaccumBtn", new AdToModbus.adtoMetaData(7U, "ModbusServer", "YPtoPC_Data", "VaccumBtn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.CBeltStop", new AdToModbus.adtoMetaData(41U, "ModbusServer", "YPtoPC_Data", "CBeltStop", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_UAxis", new AdToModbus.adtoMetaData(25U, "ModbusServer", "YPtoPC_Data", "Code_UAxis", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.LastCutOrg_Btn", new AdToModbus.adtoMetaData(14U, "ModbusServer", "YPtoPC_Data", "LastCutOrg_Btn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.XPptpBtn", new AdToModbus.adtoMetaData(1U, "ModbusServer", "YPtoPC_Data", "XPptpBtn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.StartBtn_Lamp", new AdToModbus.adtoMetaData(104U, "ModbusServer", "PCtoYP_Data", "StartBtn_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_Platen", new AdToModbus.adtoMetaData(38U, "ModbusServer", "YPtoPC_Data", "Code_Platen", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.CBeltCCW_FastBtn_Lamp", new AdToModbus.adtoMetaData(110U, "ModbusServer", "PCtoYP_Data", "CBeltCCW_FastBtn_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.VaccumBtn_Lamp", new AdToModbus.adtoMetaData(106U, "ModbusServer", "PCtoYP_Data", "VaccumBtn_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.CBelt_IsCanRun", new AdToModbus.adtoMetaData(113U, "ModbusServer", "PCtoYP_Data", "CBelt_IsCanRun", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data_Vaccum.StartVaccum", new AdToModbus.adtoMetaData(10U, "ModbusServer", "PCtoYP_Data_Vaccum", "StartVaccum", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.CBeltORG_Btn", new AdToModbus.adtoMetaData(13U, "ModbusServer", "YPtoPC_Data", "CBeltORG_Btn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data_Vaccum.GetFrequency", new AdToModbus.adtoMetaData(40009U, "ModbusServer", "YPtoPC_Data_Vaccum", "GetFrequency", 2, typeof(int), "0", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_GrindingwheelMove", new AdToModbus.adtoMetaData(36U, "ModbusServer", "YPtoPC_Data", "Code_GrindingwheelMove", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.CBeltCCW_LowBtn_Lamp", new AdToModbus.adtoMetaData(108U, "ModbusServer", "PCtoYP_Data", "CBeltCCW_LowBtn_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.StartBtn", new AdToModbus.adtoMetaData(5U, "ModbusServer", "YPtoPC_Data", "StartBtn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.AlarmReset_Btn", new AdToModbus.adtoMetaData(33U, "ModbusServer", "YPtoPC_Data", "AlarmReset_Btn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.LockPlaten", new AdToModbus.adtoMetaData(42U, "ModbusServer", "YPtoPC_Data", "LockPlaten", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_CutPlastic", new AdToModbus.adtoMetaData(19U, "ModbusServer", "YPtoPC_Data", "Code_CutPlastic", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_ZAxis_MoveP_Low", new AdToModbus.adtoMetaData(26U, "ModbusServer", "YPtoPC_Data", "Code_ZAxis_MoveP_Low", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.MacORG_Btn", new AdToModbus.adtoMetaData(12U, "ModbusServer", "YPtoPC_Data", "MacORG_Btn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data_Vaccum.IsRunning", new AdToModbus.adtoMetaData(9U, "ModbusServer", "YPtoPC_Data_Vaccum", "IsRunning", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_Pubch", new AdToModbus.adtoMetaData(24U, "ModbusServer", "YPtoPC_Data", "Code_Pubch", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.CancelBtn", new AdToModbus.adtoMetaData(6U, "ModbusServer", "YPtoPC_Data", "CancelBtn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.CancelBtn_Lamp", new AdToModbus.adtoMetaData(105U, "ModbusServer", "PCtoYP_Data", "CancelBtn_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.YPptpBtn", new AdToModbus.adtoMetaData(3U, "ModbusServer", "YPtoPC_Data", "YPptpBtn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data_Vaccum.SetFrequency", new AdToModbus.adtoMetaData(40013U, "ModbusServer", "PCtoYP_Data_Vaccum", "SetFrequency", 2, typeof(int), "0", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.CBeltCW", new AdToModbus.adtoMetaData(39U, "ModbusServer", "YPtoPC_Data", "CBeltCW", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.ErrorMsg", new AdToModbus.adtoMetaData(40005U, "ModbusServer", "PCtoYP_Data", "ErrorMsg", 2, typeof(int), "0", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.PunchMotor", new AdToModbus.adtoMetaData(43U, "ModbusServer", "YPtoPC_Data", "PunchMotor", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.XNptpBtn", new AdToModbus.adtoMetaData(2U, "ModbusServer", "YPtoPC_Data", "XNptpBtn", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_Grind", new AdToModbus.adtoMetaData(28U, "ModbusServer", "YPtoPC_Data", "Code_Grind", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.UAxis_Speed", new AdToModbus.adtoMetaData(40001U, "ModbusServer", "PCtoYP_Data", "UAxis_Speed", 2, typeof(float), "0", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.VaccumIsRun", new AdToModbus.adtoMetaData(15U, "ModbusServer", "PCtoYP_Data", "VaccumIsRun", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.PunchCylinder", new AdToModbus.adtoMetaData(44U, "ModbusServer", "YPtoPC_Data", "PunchCylinder", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.CBeltCW_FastBtn_Lamp", new AdToModbus.adtoMetaData(109U, "ModbusServer", "PCtoYP_Data", "CBeltCW_FastBtn_Lamp", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.Code_IntakeValve", new AdToModbus.adtoMetaData(35U, "ModbusServer", "YPtoPC_Data", "Code_IntakeValve", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data_Vaccum.IsFault", new AdToModbus.adtoMetaData(8U, "ModbusServer", "YPtoPC_Data_Vaccum", "IsFault", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.GrindCylinder", new AdToModbus.adtoMetaData(45U, "ModbusServer", "YPtoPC_Data", "GrindCylinder", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.SysState", new AdToModbus.adtoMetaData(40003U, "ModbusServer", "PCtoYP_Data", "SysState", 2, typeof(int), "0", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data_Vaccum.StopVaccum", new AdToModbus.adtoMetaData(11U, "ModbusServer", "PCtoYP_Data_Vaccum", "StopVaccum", 2, typeof(bool), "False", ""));
            this.adtoTcpModbus1.Init();
            // 
            // TCPModbus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "TCPModbus";
            this.Text = "TCPModbus";
            ((System.ComponentModel.ISupportInitialize)(this.adtoTcpModbus1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion



	}
}
