namespace CutControl
{
    partial class HardWareSet
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btn_SaveIO = new System.Windows.Forms.Button();
            this.lb_InPut = new System.Windows.Forms.Label();
            this.GV_DI = new System.Windows.Forms.DataGridView();
            this.DI_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DI_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DI_Logic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DI_Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DI_IODevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lb_Analog2 = new System.Windows.Forms.Label();
            this.lb_PressADC = new System.Windows.Forms.Label();
            this.lb_Analog1 = new System.Windows.Forms.Label();
            this.lb_JiuPianADC = new System.Windows.Forms.Label();
            this.lb_CbeltAulPos = new System.Windows.Forms.Label();
            this.lb_GangMaoBianMaQiPos = new System.Windows.Forms.Label();
            this.lb_OutPut = new System.Windows.Forms.Label();
            this.GV_DO = new System.Windows.Forms.DataGridView();
            this.DO_ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DO_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DO_Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DO_IODevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_CBelt = new System.Windows.Forms.Button();
            this.btn_ALL = new System.Windows.Forms.Button();
            this.btn_Other = new System.Windows.Forms.Button();
            this.btn_Head = new System.Windows.Forms.Button();
            this.btn_Axis = new System.Windows.Forms.Button();
            this.btn_YPlatform = new System.Windows.Forms.Button();
            this.btn_Vacuum = new System.Windows.Forms.Button();
            this.btn_TidyTable = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.btn_GeBo = new System.Windows.Forms.Button();
            this.tb_0909Section = new System.Windows.Forms.TextBox();
            this.lb_0909Num = new System.Windows.Forms.Label();
            this.tb_IOCardNum = new System.Windows.Forms.TextBox();
            this.tb_CbeltPosCheckTime = new System.Windows.Forms.TextBox();
            this.tb_VaccumLevelWhenCBed = new System.Windows.Forms.TextBox();
            this.btn_LanguageSave = new System.Windows.Forms.Button();
            this.btn_CfgSave = new System.Windows.Forms.Button();
            this.btn_TouchScreen_UnUse = new System.Windows.Forms.Button();
            this.btn_PreventImpact_UnUse = new System.Windows.Forms.Button();
            this.btn_Punch_UnUse = new System.Windows.Forms.Button();
            this.btn_LockPlaten_UnUse = new System.Windows.Forms.Button();
            this.btn_Platen_UnUse = new System.Windows.Forms.Button();
            this.btn_FeedTable_UnUse = new System.Windows.Forms.Button();
            this.btn_IsHaveUpPlasic_NO = new System.Windows.Forms.Button();
            this.btn_ShuangLun = new System.Windows.Forms.Button();
            this.btn_GangMao_StopType_Up = new System.Windows.Forms.Button();
            this.btn_ShiLiaoTai_StopType_Up = new System.Windows.Forms.Button();
            this.btn_IsHaveCoolKnife_UnUse = new System.Windows.Forms.Button();
            this.btn_IsHave_JinQiFa_NO = new System.Windows.Forms.Button();
            this.btn_IsHave_TidyTableFeed_NO = new System.Windows.Forms.Button();
            this.btn_IsHave_CbeltFeed_NO = new System.Windows.Forms.Button();
            this.btn_IsHavePressDI_NO = new System.Windows.Forms.Button();
            this.btn_GearDir_false = new System.Windows.Forms.Button();
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO = new System.Windows.Forms.Button();
            this.btn_IsCanVaccumWhenCBed_NO = new System.Windows.Forms.Button();
            this.btn_TricolouredLight_UnUse = new System.Windows.Forms.Button();
            this.btn_BuzzerExit_UnUse = new System.Windows.Forms.Button();
            this.btn_TidyTable_UnUse = new System.Windows.Forms.Button();
            this.btn_TouchScreen_Use = new System.Windows.Forms.Button();
            this.btn_PreventImpact_Use = new System.Windows.Forms.Button();
            this.btn_Punch_Use = new System.Windows.Forms.Button();
            this.btn_LockPlaten_Use = new System.Windows.Forms.Button();
            this.btn_Platen_Use = new System.Windows.Forms.Button();
            this.btn_FeedTable_Use = new System.Windows.Forms.Button();
            this.btn_IsHaveUpPlasic_OK = new System.Windows.Forms.Button();
            this.btn_DieLun = new System.Windows.Forms.Button();
            this.btn_GangMao_StopType_Btn = new System.Windows.Forms.Button();
            this.btn_ShiLiaoTai_StopType_Btn = new System.Windows.Forms.Button();
            this.btn_IsHaveCoolKnife_Use = new System.Windows.Forms.Button();
            this.btn_IsHave_JinQiFa_OK = new System.Windows.Forms.Button();
            this.btn_IsHave_TidyTableFeed_OK = new System.Windows.Forms.Button();
            this.btn_IsHave_CbeltFeed_OK = new System.Windows.Forms.Button();
            this.btn_IsHavePressDI_OK = new System.Windows.Forms.Button();
            this.btn_GearDir_true = new System.Windows.Forms.Button();
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK = new System.Windows.Forms.Button();
            this.btn_IsCanVaccumWhenCBed_OK = new System.Windows.Forms.Button();
            this.btn_TricolouredLight_Use = new System.Windows.Forms.Button();
            this.btn_BuzzerExit_Use = new System.Windows.Forms.Button();
            this.btn_TidyTable_Use = new System.Windows.Forms.Button();
            this.tb_AxisNum = new System.Windows.Forms.ComboBox();
            this.cbVaccumLevel = new System.Windows.Forms.ComboBox();
            this.cb_TidyCtrl = new System.Windows.Forms.ComboBox();
            this.cb_CBeltStopPosMode = new System.Windows.Forms.ComboBox();
            this.cb_Cbelt = new System.Windows.Forms.ComboBox();
            this.cb_MachineSystemVersion = new System.Windows.Forms.ComboBox();
            this.lb_ChuMoPing = new System.Windows.Forms.Label();
            this.lb_FangZhuang = new System.Windows.Forms.Label();
            this.lb_Punch = new System.Windows.Forms.Label();
            this.lb_SuoPan = new System.Windows.Forms.Label();
            this.lb_AxisNum = new System.Windows.Forms.Label();
            this.lb_IOBoardNum = new System.Windows.Forms.Label();
            this.lb_CeltFaultTime = new System.Windows.Forms.Label();
            this.lb_HuanChuangZuiDaXiLi = new System.Windows.Forms.Label();
            this.lb_ShangDing = new System.Windows.Forms.Label();
            this.lb_GangMaoTingZhi = new System.Windows.Forms.Label();
            this.lb_ShiLiaoTaiStop = new System.Windows.Forms.Label();
            this.lb_DaoLeng = new System.Windows.Forms.Label();
            this.lb_MoDaoType = new System.Windows.Forms.Label();
            this.lb_JinQIFa = new System.Windows.Forms.Label();
            this.lb_ShiLiaoTaiJiaoTa = new System.Windows.Forms.Label();
            this.lb_GangMaoJiaoTa = new System.Windows.Forms.Label();
            this.lb_PressDI = new System.Windows.Forms.Label();
            this.lb_CbeltDir = new System.Windows.Forms.Label();
            this.lb_YaPanDI = new System.Windows.Forms.Label();
            this.lb_XiQiHuanChuang = new System.Windows.Forms.Label();
            this.lb_SongLiaoTai = new System.Windows.Forms.Label();
            this.lb_SanSe = new System.Windows.Forms.Label();
            this.lb_YaPan = new System.Windows.Forms.Label();
            this.lb_FengMing = new System.Windows.Forms.Label();
            this.lb_VaccumType = new System.Windows.Forms.Label();
            this.lb_ShiLiaoTaiCtrl = new System.Windows.Forms.Label();
            this.lb_ShiLiaoTai = new System.Windows.Forms.Label();
            this.lb_CbeltPosType = new System.Windows.Forms.Label();
            this.lb_Cbelt = new System.Windows.Forms.Label();
            this.lb_MacType = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gb_AxisCtrl = new System.Windows.Forms.GroupBox();
            this.btn_SevOff = new System.Windows.Forms.Button();
            this.btn_SevOn = new System.Windows.Forms.Button();
            this.gp_Axis4 = new System.Windows.Forms.GroupBox();
            this.ret_CmdAul = new System.Windows.Forms.Label();
            this.ret_Aul = new System.Windows.Forms.Label();
            this.ret_Cmd = new System.Windows.Forms.Label();
            this.ret_Acc = new System.Windows.Forms.Label();
            this.ret_Vel = new System.Windows.Forms.Label();
            this.ret_AxisState = new System.Windows.Forms.Label();
            this.panel_nel = new System.Windows.Forms.Panel();
            this.lb_NEL_U = new System.Windows.Forms.Label();
            this.panel_pel = new System.Windows.Forms.Panel();
            this.btnReset = new System.Windows.Forms.Button();
            this.lb_PEL_U = new System.Windows.Forms.Label();
            this.panel_svon = new System.Windows.Forms.Panel();
            this.lb_SevOn_U = new System.Windows.Forms.Label();
            this.panel_org = new System.Windows.Forms.Panel();
            this.lb_ORG_U = new System.Windows.Forms.Label();
            this.panel_emg = new System.Windows.Forms.Panel();
            this.lb_EMG_U = new System.Windows.Forms.Label();
            this.lb_CmdAulDif_U = new System.Windows.Forms.Label();
            this.lb_Aul_U = new System.Windows.Forms.Label();
            this.lb_Cmd_U = new System.Windows.Forms.Label();
            this.lb_Acc_U = new System.Windows.Forms.Label();
            this.lb_Vel_U = new System.Windows.Forms.Label();
            this.panel_Alarm = new System.Windows.Forms.Panel();
            this.lb_Status_U = new System.Windows.Forms.Label();
            this.lb_Alarm_U = new System.Windows.Forms.Label();
            this.btn_Test = new System.Windows.Forms.Button();
            this.btn_cfg = new System.Windows.Forms.Button();
            this.btn_5 = new System.Windows.Forms.Button();
            this.btn_1 = new System.Windows.Forms.Button();
            this.gb_PTP = new System.Windows.Forms.GroupBox();
            this.textBoxPos = new System.Windows.Forms.TextBox();
            this.radioButtonAxisAbs = new System.Windows.Forms.RadioButton();
            this.btnPtP = new System.Windows.Forms.Button();
            this.radioButtonAxisRel = new System.Windows.Forms.RadioButton();
            this.lb_TarPos = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btn_6 = new System.Windows.Forms.Button();
            this.btn_2 = new System.Windows.Forms.Button();
            this.gb_SetSpeed = new System.Windows.Forms.GroupBox();
            this.tb_Speed = new System.Windows.Forms.TextBox();
            this.tb_Acc = new System.Windows.Forms.TextBox();
            this.lb_Speed = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.lb_Acc = new System.Windows.Forms.Label();
            this.btn_Set = new System.Windows.Forms.Button();
            this.gb_Move = new System.Windows.Forms.GroupBox();
            this.BtnAxisRightMove = new System.Windows.Forms.Button();
            this.BtnAxisLeftMove = new System.Windows.Forms.Button();
            this.btn_7 = new System.Windows.Forms.Button();
            this.btn_8 = new System.Windows.Forms.Button();
            this.btn_3 = new System.Windows.Forms.Button();
            this.btn_4 = new System.Windows.Forms.Button();
            this.gb_PPUSet = new System.Windows.Forms.GroupBox();
            this.btn_NoBack_4 = new System.Windows.Forms.Button();
            this.btn_NoBack_3 = new System.Windows.Forms.Button();
            this.btn_NoBack_2 = new System.Windows.Forms.Button();
            this.btn_NoBack_1 = new System.Windows.Forms.Button();
            this.btn_HaveBack_4 = new System.Windows.Forms.Button();
            this.btn_HaveBack_3 = new System.Windows.Forms.Button();
            this.btn_HaveBack_2 = new System.Windows.Forms.Button();
            this.btn_HaveBack_1 = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.lb_XPPU = new System.Windows.Forms.Label();
            this.tb_PPU_9 = new System.Windows.Forms.TextBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.lb_YPPU = new System.Windows.Forms.Label();
            this.lb_ZPPU = new System.Windows.Forms.Label();
            this.lb_UPPU = new System.Windows.Forms.Label();
            this.tb_PPU_4 = new System.Windows.Forms.TextBox();
            this.tb_PPU_3 = new System.Windows.Forms.TextBox();
            this.lb_CbeltPPU = new System.Windows.Forms.Label();
            this.tb_PPU_2 = new System.Windows.Forms.TextBox();
            this.tb_PPU_1 = new System.Windows.Forms.TextBox();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GV_DI)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GV_DO)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gb_AxisCtrl.SuspendLayout();
            this.gp_Axis4.SuspendLayout();
            this.gb_PTP.SuspendLayout();
            this.gb_SetSpeed.SuspendLayout();
            this.gb_Move.SuspendLayout();
            this.gb_PPUSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(1476, 706);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "数据采集卡";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btn_SaveIO);
            this.panel3.Controls.Add(this.lb_InPut);
            this.panel3.Controls.Add(this.GV_DI);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(4, 360);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1468, 342);
            this.panel3.TabIndex = 4;
            // 
            // btn_SaveIO
            // 
            this.btn_SaveIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btn_SaveIO.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_SaveIO.Location = new System.Drawing.Point(988, 284);
            this.btn_SaveIO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_SaveIO.Name = "btn_SaveIO";
            this.btn_SaveIO.Size = new System.Drawing.Size(113, 49);
            this.btn_SaveIO.TabIndex = 91;
            this.btn_SaveIO.Tag = "5";
            this.btn_SaveIO.Text = "保存";
            this.btn_SaveIO.UseVisualStyleBackColor = true;
            this.btn_SaveIO.Click += new System.EventHandler(this.btn_SaveIO_Click);
            // 
            // lb_InPut
            // 
            this.lb_InPut.AutoSize = true;
            this.lb_InPut.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_InPut.Location = new System.Drawing.Point(997, 72);
            this.lb_InPut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_InPut.Name = "lb_InPut";
            this.lb_InPut.Size = new System.Drawing.Size(64, 25);
            this.lb_InPut.TabIndex = 91;
            this.lb_InPut.Text = "输入";
            // 
            // GV_DI
            // 
            this.GV_DI.AllowUserToAddRows = false;
            this.GV_DI.AllowUserToDeleteRows = false;
            this.GV_DI.AllowUserToResizeColumns = false;
            this.GV_DI.AllowUserToResizeRows = false;
            this.GV_DI.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GV_DI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GV_DI.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DI_ProjectName,
            this.DI_Status,
            this.DI_Logic,
            this.DI_Channel,
            this.DI_IODevice});
            this.GV_DI.Dock = System.Windows.Forms.DockStyle.Left;
            this.GV_DI.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GV_DI.Location = new System.Drawing.Point(0, 0);
            this.GV_DI.Margin = new System.Windows.Forms.Padding(4);
            this.GV_DI.MultiSelect = false;
            this.GV_DI.Name = "GV_DI";
            this.GV_DI.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.GV_DI.RowTemplate.Height = 23;
            this.GV_DI.Size = new System.Drawing.Size(969, 342);
            this.GV_DI.TabIndex = 88;
            this.GV_DI.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GV_DI_CellValueChanged);
            // 
            // DI_ProjectName
            // 
            this.DI_ProjectName.FillWeight = 190.3393F;
            this.DI_ProjectName.HeaderText = "名称";
            this.DI_ProjectName.Name = "DI_ProjectName";
            this.DI_ProjectName.ReadOnly = true;
            this.DI_ProjectName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DI_Status
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DI_Status.DefaultCellStyle = dataGridViewCellStyle1;
            this.DI_Status.FillWeight = 83.75636F;
            this.DI_Status.HeaderText = "状态";
            this.DI_Status.Name = "DI_Status";
            this.DI_Status.ReadOnly = true;
            // 
            // DI_Logic
            // 
            this.DI_Logic.FillWeight = 59.04895F;
            this.DI_Logic.HeaderText = "有效电平";
            this.DI_Logic.Name = "DI_Logic";
            this.DI_Logic.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DI_Channel
            // 
            this.DI_Channel.FillWeight = 73.64639F;
            this.DI_Channel.HeaderText = "引脚";
            this.DI_Channel.Name = "DI_Channel";
            this.DI_Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DI_IODevice
            // 
            this.DI_IODevice.FillWeight = 93.20899F;
            this.DI_IODevice.HeaderText = "IO设备";
            this.DI_IODevice.Name = "DI_IODevice";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.lb_Analog2);
            this.panel2.Controls.Add(this.lb_PressADC);
            this.panel2.Controls.Add(this.lb_Analog1);
            this.panel2.Controls.Add(this.lb_JiuPianADC);
            this.panel2.Controls.Add(this.lb_CbeltAulPos);
            this.panel2.Controls.Add(this.lb_GangMaoBianMaQiPos);
            this.panel2.Controls.Add(this.lb_OutPut);
            this.panel2.Controls.Add(this.GV_DO);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(4, 76);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1468, 284);
            this.panel2.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(1261, 41);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 29);
            this.button1.TabIndex = 91;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // lb_Analog2
            // 
            this.lb_Analog2.AutoSize = true;
            this.lb_Analog2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Analog2.Location = new System.Drawing.Point(1232, 246);
            this.lb_Analog2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Analog2.Name = "lb_Analog2";
            this.lb_Analog2.Size = new System.Drawing.Size(22, 24);
            this.lb_Analog2.TabIndex = 90;
            this.lb_Analog2.Text = "2";
            // 
            // lb_PressADC
            // 
            this.lb_PressADC.AutoSize = true;
            this.lb_PressADC.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_PressADC.Location = new System.Drawing.Point(997, 245);
            this.lb_PressADC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_PressADC.Name = "lb_PressADC";
            this.lb_PressADC.Size = new System.Drawing.Size(190, 24);
            this.lb_PressADC.TabIndex = 90;
            this.lb_PressADC.Text = "模拟量2（压力）";
            // 
            // lb_Analog1
            // 
            this.lb_Analog1.AutoSize = true;
            this.lb_Analog1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Analog1.Location = new System.Drawing.Point(1232, 195);
            this.lb_Analog1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Analog1.Name = "lb_Analog1";
            this.lb_Analog1.Size = new System.Drawing.Size(22, 24);
            this.lb_Analog1.TabIndex = 90;
            this.lb_Analog1.Text = "2";
            // 
            // lb_JiuPianADC
            // 
            this.lb_JiuPianADC.AutoSize = true;
            this.lb_JiuPianADC.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_JiuPianADC.Location = new System.Drawing.Point(997, 194);
            this.lb_JiuPianADC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_JiuPianADC.Name = "lb_JiuPianADC";
            this.lb_JiuPianADC.Size = new System.Drawing.Size(190, 24);
            this.lb_JiuPianADC.TabIndex = 90;
            this.lb_JiuPianADC.Text = "模拟量1（纠偏）";
            // 
            // lb_CbeltAulPos
            // 
            this.lb_CbeltAulPos.AutoSize = true;
            this.lb_CbeltAulPos.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_CbeltAulPos.Location = new System.Drawing.Point(1232, 144);
            this.lb_CbeltAulPos.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_CbeltAulPos.Name = "lb_CbeltAulPos";
            this.lb_CbeltAulPos.Size = new System.Drawing.Size(46, 24);
            this.lb_CbeltAulPos.TabIndex = 90;
            this.lb_CbeltAulPos.Text = "234";
            // 
            // lb_GangMaoBianMaQiPos
            // 
            this.lb_GangMaoBianMaQiPos.AutoSize = true;
            this.lb_GangMaoBianMaQiPos.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_GangMaoBianMaQiPos.Location = new System.Drawing.Point(997, 144);
            this.lb_GangMaoBianMaQiPos.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_GangMaoBianMaQiPos.Name = "lb_GangMaoBianMaQiPos";
            this.lb_GangMaoBianMaQiPos.Size = new System.Drawing.Size(178, 24);
            this.lb_GangMaoBianMaQiPos.TabIndex = 90;
            this.lb_GangMaoBianMaQiPos.Text = "刚毛编码器位置";
            // 
            // lb_OutPut
            // 
            this.lb_OutPut.AutoSize = true;
            this.lb_OutPut.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_OutPut.Location = new System.Drawing.Point(997, 58);
            this.lb_OutPut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_OutPut.Name = "lb_OutPut";
            this.lb_OutPut.Size = new System.Drawing.Size(64, 25);
            this.lb_OutPut.TabIndex = 90;
            this.lb_OutPut.Text = "输出";
            // 
            // GV_DO
            // 
            this.GV_DO.AllowUserToAddRows = false;
            this.GV_DO.AllowUserToDeleteRows = false;
            this.GV_DO.AllowUserToResizeColumns = false;
            this.GV_DO.AllowUserToResizeRows = false;
            this.GV_DO.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GV_DO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GV_DO.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DO_ProjectName,
            this.DO_Status,
            this.DO_Channel,
            this.DO_IODevice});
            this.GV_DO.Dock = System.Windows.Forms.DockStyle.Left;
            this.GV_DO.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GV_DO.Location = new System.Drawing.Point(0, 0);
            this.GV_DO.Margin = new System.Windows.Forms.Padding(4);
            this.GV_DO.MultiSelect = false;
            this.GV_DO.Name = "GV_DO";
            this.GV_DO.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.GV_DO.RowTemplate.Height = 23;
            this.GV_DO.Size = new System.Drawing.Size(969, 284);
            this.GV_DO.TabIndex = 89;
            this.GV_DO.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GV_DO_CellClick);
            this.GV_DO.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GV_DO_CellValueChanged);
            // 
            // DO_ProjectName
            // 
            this.DO_ProjectName.FillWeight = 133.0467F;
            this.DO_ProjectName.HeaderText = "名称";
            this.DO_ProjectName.Name = "DO_ProjectName";
            this.DO_ProjectName.ReadOnly = true;
            this.DO_ProjectName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DO_Status
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DO_Status.DefaultCellStyle = dataGridViewCellStyle2;
            this.DO_Status.FillWeight = 62.7464F;
            this.DO_Status.HeaderText = "输出";
            this.DO_Status.Name = "DO_Status";
            this.DO_Status.ReadOnly = true;
            this.DO_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DO_Channel
            // 
            this.DO_Channel.FillWeight = 78.25789F;
            this.DO_Channel.HeaderText = "引脚";
            this.DO_Channel.Name = "DO_Channel";
            this.DO_Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DO_IODevice
            // 
            this.DO_IODevice.FillWeight = 99.04543F;
            this.DO_IODevice.HeaderText = "IO设备";
            this.DO_IODevice.Name = "DO_IODevice";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_CBelt);
            this.panel1.Controls.Add(this.btn_ALL);
            this.panel1.Controls.Add(this.btn_Other);
            this.panel1.Controls.Add(this.btn_Head);
            this.panel1.Controls.Add(this.btn_Axis);
            this.panel1.Controls.Add(this.btn_YPlatform);
            this.panel1.Controls.Add(this.btn_Vacuum);
            this.panel1.Controls.Add(this.btn_TidyTable);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1468, 72);
            this.panel1.TabIndex = 2;
            // 
            // btn_CBelt
            // 
            this.btn_CBelt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_CBelt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_CBelt.Location = new System.Drawing.Point(148, 11);
            this.btn_CBelt.Margin = new System.Windows.Forms.Padding(4);
            this.btn_CBelt.Name = "btn_CBelt";
            this.btn_CBelt.Size = new System.Drawing.Size(116, 45);
            this.btn_CBelt.TabIndex = 1;
            this.btn_CBelt.Text = "传送带";
            this.btn_CBelt.UseVisualStyleBackColor = true;
            this.btn_CBelt.Click += new System.EventHandler(this.btn_CBelt_Click);
            // 
            // btn_ALL
            // 
            this.btn_ALL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ALL.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_ALL.Location = new System.Drawing.Point(988, 11);
            this.btn_ALL.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ALL.Name = "btn_ALL";
            this.btn_ALL.Size = new System.Drawing.Size(116, 45);
            this.btn_ALL.TabIndex = 1;
            this.btn_ALL.Text = "全部";
            this.btn_ALL.UseVisualStyleBackColor = true;
            this.btn_ALL.Click += new System.EventHandler(this.btn_ALL_Click);
            // 
            // btn_Other
            // 
            this.btn_Other.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Other.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Other.Location = new System.Drawing.Point(848, 11);
            this.btn_Other.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Other.Name = "btn_Other";
            this.btn_Other.Size = new System.Drawing.Size(116, 45);
            this.btn_Other.TabIndex = 1;
            this.btn_Other.Text = "其他";
            this.btn_Other.UseVisualStyleBackColor = true;
            this.btn_Other.Click += new System.EventHandler(this.btn_Other_Click);
            // 
            // btn_Head
            // 
            this.btn_Head.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Head.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Head.Location = new System.Drawing.Point(8, 11);
            this.btn_Head.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Head.Name = "btn_Head";
            this.btn_Head.Size = new System.Drawing.Size(116, 45);
            this.btn_Head.TabIndex = 1;
            this.btn_Head.Text = "机头";
            this.btn_Head.UseVisualStyleBackColor = true;
            this.btn_Head.Click += new System.EventHandler(this.btn_Head_Click);
            // 
            // btn_Axis
            // 
            this.btn_Axis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Axis.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Axis.Location = new System.Drawing.Point(708, 11);
            this.btn_Axis.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Axis.Name = "btn_Axis";
            this.btn_Axis.Size = new System.Drawing.Size(116, 45);
            this.btn_Axis.TabIndex = 1;
            this.btn_Axis.Text = "伺服";
            this.btn_Axis.UseVisualStyleBackColor = true;
            this.btn_Axis.Click += new System.EventHandler(this.btn_Axis_Click);
            // 
            // btn_YPlatform
            // 
            this.btn_YPlatform.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_YPlatform.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_YPlatform.Location = new System.Drawing.Point(428, 11);
            this.btn_YPlatform.Margin = new System.Windows.Forms.Padding(4);
            this.btn_YPlatform.Name = "btn_YPlatform";
            this.btn_YPlatform.Size = new System.Drawing.Size(116, 45);
            this.btn_YPlatform.TabIndex = 1;
            this.btn_YPlatform.Text = "操作台";
            this.btn_YPlatform.UseVisualStyleBackColor = true;
            this.btn_YPlatform.Click += new System.EventHandler(this.btn_YPlatform_Click);
            // 
            // btn_Vacuum
            // 
            this.btn_Vacuum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Vacuum.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Vacuum.Location = new System.Drawing.Point(568, 11);
            this.btn_Vacuum.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Vacuum.Name = "btn_Vacuum";
            this.btn_Vacuum.Size = new System.Drawing.Size(116, 45);
            this.btn_Vacuum.TabIndex = 1;
            this.btn_Vacuum.Text = "真空";
            this.btn_Vacuum.UseVisualStyleBackColor = true;
            this.btn_Vacuum.Click += new System.EventHandler(this.btn_Vacuum_Click);
            // 
            // btn_TidyTable
            // 
            this.btn_TidyTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_TidyTable.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_TidyTable.Location = new System.Drawing.Point(288, 11);
            this.btn_TidyTable.Margin = new System.Windows.Forms.Padding(4);
            this.btn_TidyTable.Name = "btn_TidyTable";
            this.btn_TidyTable.Size = new System.Drawing.Size(116, 45);
            this.btn_TidyTable.TabIndex = 1;
            this.btn_TidyTable.Text = "送/拾料台";
            this.btn_TidyTable.UseVisualStyleBackColor = true;
            this.btn_TidyTable.Click += new System.EventHandler(this.btn_TidyTable_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1484, 735);
            this.tabControl1.TabIndex = 59;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.btn_GeBo);
            this.tabPage6.Controls.Add(this.tb_0909Section);
            this.tabPage6.Controls.Add(this.lb_0909Num);
            this.tabPage6.Controls.Add(this.tb_IOCardNum);
            this.tabPage6.Controls.Add(this.tb_CbeltPosCheckTime);
            this.tabPage6.Controls.Add(this.tb_VaccumLevelWhenCBed);
            this.tabPage6.Controls.Add(this.btn_LanguageSave);
            this.tabPage6.Controls.Add(this.btn_CfgSave);
            this.tabPage6.Controls.Add(this.btn_TouchScreen_UnUse);
            this.tabPage6.Controls.Add(this.btn_PreventImpact_UnUse);
            this.tabPage6.Controls.Add(this.btn_Punch_UnUse);
            this.tabPage6.Controls.Add(this.btn_LockPlaten_UnUse);
            this.tabPage6.Controls.Add(this.btn_Platen_UnUse);
            this.tabPage6.Controls.Add(this.btn_FeedTable_UnUse);
            this.tabPage6.Controls.Add(this.btn_IsHaveUpPlasic_NO);
            this.tabPage6.Controls.Add(this.btn_ShuangLun);
            this.tabPage6.Controls.Add(this.btn_GangMao_StopType_Up);
            this.tabPage6.Controls.Add(this.btn_ShiLiaoTai_StopType_Up);
            this.tabPage6.Controls.Add(this.btn_IsHaveCoolKnife_UnUse);
            this.tabPage6.Controls.Add(this.btn_IsHave_JinQiFa_NO);
            this.tabPage6.Controls.Add(this.btn_IsHave_TidyTableFeed_NO);
            this.tabPage6.Controls.Add(this.btn_IsHave_CbeltFeed_NO);
            this.tabPage6.Controls.Add(this.btn_IsHavePressDI_NO);
            this.tabPage6.Controls.Add(this.btn_GearDir_false);
            this.tabPage6.Controls.Add(this.btn_IsHave_DI_Head_ClothPress_UPPos_NO);
            this.tabPage6.Controls.Add(this.btn_IsCanVaccumWhenCBed_NO);
            this.tabPage6.Controls.Add(this.btn_TricolouredLight_UnUse);
            this.tabPage6.Controls.Add(this.btn_BuzzerExit_UnUse);
            this.tabPage6.Controls.Add(this.btn_TidyTable_UnUse);
            this.tabPage6.Controls.Add(this.btn_TouchScreen_Use);
            this.tabPage6.Controls.Add(this.btn_PreventImpact_Use);
            this.tabPage6.Controls.Add(this.btn_Punch_Use);
            this.tabPage6.Controls.Add(this.btn_LockPlaten_Use);
            this.tabPage6.Controls.Add(this.btn_Platen_Use);
            this.tabPage6.Controls.Add(this.btn_FeedTable_Use);
            this.tabPage6.Controls.Add(this.btn_IsHaveUpPlasic_OK);
            this.tabPage6.Controls.Add(this.btn_DieLun);
            this.tabPage6.Controls.Add(this.btn_GangMao_StopType_Btn);
            this.tabPage6.Controls.Add(this.btn_ShiLiaoTai_StopType_Btn);
            this.tabPage6.Controls.Add(this.btn_IsHaveCoolKnife_Use);
            this.tabPage6.Controls.Add(this.btn_IsHave_JinQiFa_OK);
            this.tabPage6.Controls.Add(this.btn_IsHave_TidyTableFeed_OK);
            this.tabPage6.Controls.Add(this.btn_IsHave_CbeltFeed_OK);
            this.tabPage6.Controls.Add(this.btn_IsHavePressDI_OK);
            this.tabPage6.Controls.Add(this.btn_GearDir_true);
            this.tabPage6.Controls.Add(this.btn_IsHave_DI_Head_ClothPress_UPPos_OK);
            this.tabPage6.Controls.Add(this.btn_IsCanVaccumWhenCBed_OK);
            this.tabPage6.Controls.Add(this.btn_TricolouredLight_Use);
            this.tabPage6.Controls.Add(this.btn_BuzzerExit_Use);
            this.tabPage6.Controls.Add(this.btn_TidyTable_Use);
            this.tabPage6.Controls.Add(this.tb_AxisNum);
            this.tabPage6.Controls.Add(this.cbVaccumLevel);
            this.tabPage6.Controls.Add(this.cb_TidyCtrl);
            this.tabPage6.Controls.Add(this.cb_CBeltStopPosMode);
            this.tabPage6.Controls.Add(this.cb_Cbelt);
            this.tabPage6.Controls.Add(this.cb_MachineSystemVersion);
            this.tabPage6.Controls.Add(this.lb_ChuMoPing);
            this.tabPage6.Controls.Add(this.lb_FangZhuang);
            this.tabPage6.Controls.Add(this.lb_Punch);
            this.tabPage6.Controls.Add(this.lb_SuoPan);
            this.tabPage6.Controls.Add(this.lb_AxisNum);
            this.tabPage6.Controls.Add(this.lb_IOBoardNum);
            this.tabPage6.Controls.Add(this.lb_CeltFaultTime);
            this.tabPage6.Controls.Add(this.lb_HuanChuangZuiDaXiLi);
            this.tabPage6.Controls.Add(this.lb_ShangDing);
            this.tabPage6.Controls.Add(this.lb_GangMaoTingZhi);
            this.tabPage6.Controls.Add(this.lb_ShiLiaoTaiStop);
            this.tabPage6.Controls.Add(this.lb_DaoLeng);
            this.tabPage6.Controls.Add(this.lb_MoDaoType);
            this.tabPage6.Controls.Add(this.lb_JinQIFa);
            this.tabPage6.Controls.Add(this.lb_ShiLiaoTaiJiaoTa);
            this.tabPage6.Controls.Add(this.lb_GangMaoJiaoTa);
            this.tabPage6.Controls.Add(this.lb_PressDI);
            this.tabPage6.Controls.Add(this.lb_CbeltDir);
            this.tabPage6.Controls.Add(this.lb_YaPanDI);
            this.tabPage6.Controls.Add(this.lb_XiQiHuanChuang);
            this.tabPage6.Controls.Add(this.lb_SongLiaoTai);
            this.tabPage6.Controls.Add(this.lb_SanSe);
            this.tabPage6.Controls.Add(this.lb_YaPan);
            this.tabPage6.Controls.Add(this.lb_FengMing);
            this.tabPage6.Controls.Add(this.lb_VaccumType);
            this.tabPage6.Controls.Add(this.lb_ShiLiaoTaiCtrl);
            this.tabPage6.Controls.Add(this.lb_ShiLiaoTai);
            this.tabPage6.Controls.Add(this.lb_CbeltPosType);
            this.tabPage6.Controls.Add(this.lb_Cbelt);
            this.tabPage6.Controls.Add(this.lb_MacType);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(1476, 706);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "配置";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // btn_GeBo
            // 
            this.btn_GeBo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_GeBo.Location = new System.Drawing.Point(1197, 194);
            this.btn_GeBo.Margin = new System.Windows.Forms.Padding(4);
            this.btn_GeBo.Name = "btn_GeBo";
            this.btn_GeBo.Size = new System.Drawing.Size(63, 29);
            this.btn_GeBo.TabIndex = 119;
            this.btn_GeBo.Text = "格博";
            this.btn_GeBo.UseVisualStyleBackColor = true;
            this.btn_GeBo.Click += new System.EventHandler(this.btn_GeBo_Click);
            // 
            // tb_0909Section
            // 
            this.tb_0909Section.Location = new System.Drawing.Point(656, 520);
            this.tb_0909Section.Margin = new System.Windows.Forms.Padding(4);
            this.tb_0909Section.Name = "tb_0909Section";
            this.tb_0909Section.Size = new System.Drawing.Size(87, 25);
            this.tb_0909Section.TabIndex = 118;
            this.tb_0909Section.Text = "1";
            this.tb_0909Section.TextChanged += new System.EventHandler(this.tb_0909Section_TextChanged);
            // 
            // lb_0909Num
            // 
            this.lb_0909Num.AutoSize = true;
            this.lb_0909Num.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_0909Num.Location = new System.Drawing.Point(411, 524);
            this.lb_0909Num.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_0909Num.Name = "lb_0909Num";
            this.lb_0909Num.Size = new System.Drawing.Size(169, 20);
            this.lb_0909Num.TabIndex = 117;
            this.lb_0909Num.Text = "E0909机型的段数";
            // 
            // tb_IOCardNum
            // 
            this.tb_IOCardNum.Location = new System.Drawing.Point(656, 421);
            this.tb_IOCardNum.Margin = new System.Windows.Forms.Padding(4);
            this.tb_IOCardNum.Name = "tb_IOCardNum";
            this.tb_IOCardNum.Size = new System.Drawing.Size(87, 25);
            this.tb_IOCardNum.TabIndex = 88;
            this.tb_IOCardNum.Text = "1";
            this.tb_IOCardNum.TextChanged += new System.EventHandler(this.tb_IOCardNum_TextChanged);
            // 
            // tb_CbeltPosCheckTime
            // 
            this.tb_CbeltPosCheckTime.Location = new System.Drawing.Point(657, 25);
            this.tb_CbeltPosCheckTime.Margin = new System.Windows.Forms.Padding(4);
            this.tb_CbeltPosCheckTime.Name = "tb_CbeltPosCheckTime";
            this.tb_CbeltPosCheckTime.Size = new System.Drawing.Size(87, 25);
            this.tb_CbeltPosCheckTime.TabIndex = 88;
            this.tb_CbeltPosCheckTime.Text = "6000";
            this.tb_CbeltPosCheckTime.TextChanged += new System.EventHandler(this.tb_CbeltPosCheckTime_TextChanged);
            // 
            // tb_VaccumLevelWhenCBed
            // 
            this.tb_VaccumLevelWhenCBed.Location = new System.Drawing.Point(656, 365);
            this.tb_VaccumLevelWhenCBed.Margin = new System.Windows.Forms.Padding(4);
            this.tb_VaccumLevelWhenCBed.Name = "tb_VaccumLevelWhenCBed";
            this.tb_VaccumLevelWhenCBed.Size = new System.Drawing.Size(87, 25);
            this.tb_VaccumLevelWhenCBed.TabIndex = 88;
            this.tb_VaccumLevelWhenCBed.Text = "1";
            this.tb_VaccumLevelWhenCBed.TextChanged += new System.EventHandler(this.tb_VaccumLevelWhenCBed_TextChanged);
            // 
            // btn_LanguageSave
            // 
            this.btn_LanguageSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btn_LanguageSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_LanguageSave.Location = new System.Drawing.Point(467, 594);
            this.btn_LanguageSave.Margin = new System.Windows.Forms.Padding(4);
            this.btn_LanguageSave.Name = "btn_LanguageSave";
            this.btn_LanguageSave.Size = new System.Drawing.Size(113, 49);
            this.btn_LanguageSave.TabIndex = 87;
            this.btn_LanguageSave.Tag = "5";
            this.btn_LanguageSave.Text = "语言保存";
            this.btn_LanguageSave.UseVisualStyleBackColor = true;
            this.btn_LanguageSave.Click += new System.EventHandler(this.btn_LanguageSave_Click);
            // 
            // btn_CfgSave
            // 
            this.btn_CfgSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btn_CfgSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_CfgSave.Location = new System.Drawing.Point(123, 594);
            this.btn_CfgSave.Margin = new System.Windows.Forms.Padding(4);
            this.btn_CfgSave.Name = "btn_CfgSave";
            this.btn_CfgSave.Size = new System.Drawing.Size(113, 49);
            this.btn_CfgSave.TabIndex = 87;
            this.btn_CfgSave.Tag = "5";
            this.btn_CfgSave.Text = "保存";
            this.btn_CfgSave.UseVisualStyleBackColor = true;
            this.btn_CfgSave.Click += new System.EventHandler(this.btn_CfgSave_Click);
            // 
            // btn_TouchScreen_UnUse
            // 
            this.btn_TouchScreen_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_TouchScreen_UnUse.Location = new System.Drawing.Point(272, 475);
            this.btn_TouchScreen_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_TouchScreen_UnUse.Name = "btn_TouchScreen_UnUse";
            this.btn_TouchScreen_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_TouchScreen_UnUse.TabIndex = 2;
            this.btn_TouchScreen_UnUse.Text = "不用";
            this.btn_TouchScreen_UnUse.UseVisualStyleBackColor = true;
            this.btn_TouchScreen_UnUse.Click += new System.EventHandler(this.btn_TouchScreen_UnUse_Click);
            // 
            // btn_PreventImpact_UnUse
            // 
            this.btn_PreventImpact_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PreventImpact_UnUse.Location = new System.Drawing.Point(272, 419);
            this.btn_PreventImpact_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PreventImpact_UnUse.Name = "btn_PreventImpact_UnUse";
            this.btn_PreventImpact_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_PreventImpact_UnUse.TabIndex = 2;
            this.btn_PreventImpact_UnUse.Text = "不用";
            this.btn_PreventImpact_UnUse.UseVisualStyleBackColor = true;
            this.btn_PreventImpact_UnUse.Click += new System.EventHandler(this.btn_PreventImpact_UnUse_Click);
            // 
            // btn_Punch_UnUse
            // 
            this.btn_Punch_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Punch_UnUse.Location = new System.Drawing.Point(272, 362);
            this.btn_Punch_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Punch_UnUse.Name = "btn_Punch_UnUse";
            this.btn_Punch_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_Punch_UnUse.TabIndex = 2;
            this.btn_Punch_UnUse.Text = "不用";
            this.btn_Punch_UnUse.UseVisualStyleBackColor = true;
            this.btn_Punch_UnUse.Click += new System.EventHandler(this.btn_Punch_UnUse_Click);
            // 
            // btn_LockPlaten_UnUse
            // 
            this.btn_LockPlaten_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_LockPlaten_UnUse.Location = new System.Drawing.Point(272, 306);
            this.btn_LockPlaten_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_LockPlaten_UnUse.Name = "btn_LockPlaten_UnUse";
            this.btn_LockPlaten_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_LockPlaten_UnUse.TabIndex = 2;
            this.btn_LockPlaten_UnUse.Text = "不用";
            this.btn_LockPlaten_UnUse.UseVisualStyleBackColor = true;
            this.btn_LockPlaten_UnUse.Click += new System.EventHandler(this.btn_LockPlaten_UnUse_Click);
            // 
            // btn_Platen_UnUse
            // 
            this.btn_Platen_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Platen_UnUse.Location = new System.Drawing.Point(272, 250);
            this.btn_Platen_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Platen_UnUse.Name = "btn_Platen_UnUse";
            this.btn_Platen_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_Platen_UnUse.TabIndex = 2;
            this.btn_Platen_UnUse.Text = "不用";
            this.btn_Platen_UnUse.UseVisualStyleBackColor = true;
            this.btn_Platen_UnUse.Click += new System.EventHandler(this.btn_Platen_UnUse_Click);
            // 
            // btn_FeedTable_UnUse
            // 
            this.btn_FeedTable_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_FeedTable_UnUse.Location = new System.Drawing.Point(272, 194);
            this.btn_FeedTable_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_FeedTable_UnUse.Name = "btn_FeedTable_UnUse";
            this.btn_FeedTable_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_FeedTable_UnUse.TabIndex = 2;
            this.btn_FeedTable_UnUse.Text = "不用";
            this.btn_FeedTable_UnUse.UseVisualStyleBackColor = true;
            this.btn_FeedTable_UnUse.Click += new System.EventHandler(this.btn_FeedTable_UnUse_Click);
            // 
            // btn_IsHaveUpPlasic_NO
            // 
            this.btn_IsHaveUpPlasic_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHaveUpPlasic_NO.Location = new System.Drawing.Point(1109, 250);
            this.btn_IsHaveUpPlasic_NO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHaveUpPlasic_NO.Name = "btn_IsHaveUpPlasic_NO";
            this.btn_IsHaveUpPlasic_NO.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHaveUpPlasic_NO.TabIndex = 2;
            this.btn_IsHaveUpPlasic_NO.Text = "否";
            this.btn_IsHaveUpPlasic_NO.UseVisualStyleBackColor = true;
            this.btn_IsHaveUpPlasic_NO.Click += new System.EventHandler(this.btn_IsHaveUpPlasic_NO_Click);
            // 
            // btn_ShuangLun
            // 
            this.btn_ShuangLun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ShuangLun.Location = new System.Drawing.Point(1109, 194);
            this.btn_ShuangLun.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ShuangLun.Name = "btn_ShuangLun";
            this.btn_ShuangLun.Size = new System.Drawing.Size(63, 29);
            this.btn_ShuangLun.TabIndex = 2;
            this.btn_ShuangLun.Text = "双轮";
            this.btn_ShuangLun.UseVisualStyleBackColor = true;
            this.btn_ShuangLun.Click += new System.EventHandler(this.btn_ShuangLun_Click);
            // 
            // btn_GangMao_StopType_Up
            // 
            this.btn_GangMao_StopType_Up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_GangMao_StopType_Up.Location = new System.Drawing.Point(1109, 652);
            this.btn_GangMao_StopType_Up.Margin = new System.Windows.Forms.Padding(4);
            this.btn_GangMao_StopType_Up.Name = "btn_GangMao_StopType_Up";
            this.btn_GangMao_StopType_Up.Size = new System.Drawing.Size(63, 29);
            this.btn_GangMao_StopType_Up.TabIndex = 2;
            this.btn_GangMao_StopType_Up.Text = "下降";
            this.btn_GangMao_StopType_Up.UseVisualStyleBackColor = true;
            this.btn_GangMao_StopType_Up.Click += new System.EventHandler(this.btn_GangMao_StopType_Up_Click);
            // 
            // btn_ShiLiaoTai_StopType_Up
            // 
            this.btn_ShiLiaoTai_StopType_Up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ShiLiaoTai_StopType_Up.Location = new System.Drawing.Point(1109, 590);
            this.btn_ShiLiaoTai_StopType_Up.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ShiLiaoTai_StopType_Up.Name = "btn_ShiLiaoTai_StopType_Up";
            this.btn_ShiLiaoTai_StopType_Up.Size = new System.Drawing.Size(63, 29);
            this.btn_ShiLiaoTai_StopType_Up.TabIndex = 2;
            this.btn_ShiLiaoTai_StopType_Up.Text = "下降沿";
            this.btn_ShiLiaoTai_StopType_Up.UseVisualStyleBackColor = true;
            this.btn_ShiLiaoTai_StopType_Up.Click += new System.EventHandler(this.btn_ShiLiaoTai_StopType_Up_Click);
            // 
            // btn_IsHaveCoolKnife_UnUse
            // 
            this.btn_IsHaveCoolKnife_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHaveCoolKnife_UnUse.Location = new System.Drawing.Point(1109, 466);
            this.btn_IsHaveCoolKnife_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHaveCoolKnife_UnUse.Name = "btn_IsHaveCoolKnife_UnUse";
            this.btn_IsHaveCoolKnife_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHaveCoolKnife_UnUse.TabIndex = 2;
            this.btn_IsHaveCoolKnife_UnUse.Text = "否";
            this.btn_IsHaveCoolKnife_UnUse.UseVisualStyleBackColor = true;
            this.btn_IsHaveCoolKnife_UnUse.Click += new System.EventHandler(this.btn_IsHaveCoolKnife_UnUse_Click);
            // 
            // btn_IsHave_JinQiFa_NO
            // 
            this.btn_IsHave_JinQiFa_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_JinQiFa_NO.Location = new System.Drawing.Point(1109, 415);
            this.btn_IsHave_JinQiFa_NO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_JinQiFa_NO.Name = "btn_IsHave_JinQiFa_NO";
            this.btn_IsHave_JinQiFa_NO.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_JinQiFa_NO.TabIndex = 2;
            this.btn_IsHave_JinQiFa_NO.Text = "否";
            this.btn_IsHave_JinQiFa_NO.UseVisualStyleBackColor = true;
            this.btn_IsHave_JinQiFa_NO.Click += new System.EventHandler(this.btn_IsHave_JinQiFa_NO_Click);
            // 
            // btn_IsHave_TidyTableFeed_NO
            // 
            this.btn_IsHave_TidyTableFeed_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_TidyTableFeed_NO.Location = new System.Drawing.Point(1109, 359);
            this.btn_IsHave_TidyTableFeed_NO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_TidyTableFeed_NO.Name = "btn_IsHave_TidyTableFeed_NO";
            this.btn_IsHave_TidyTableFeed_NO.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_TidyTableFeed_NO.TabIndex = 2;
            this.btn_IsHave_TidyTableFeed_NO.Text = "否";
            this.btn_IsHave_TidyTableFeed_NO.UseVisualStyleBackColor = true;
            this.btn_IsHave_TidyTableFeed_NO.Click += new System.EventHandler(this.btn_IsHave_TidyTableFeed_NO_Click);
            // 
            // btn_IsHave_CbeltFeed_NO
            // 
            this.btn_IsHave_CbeltFeed_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_CbeltFeed_NO.Location = new System.Drawing.Point(1109, 311);
            this.btn_IsHave_CbeltFeed_NO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_CbeltFeed_NO.Name = "btn_IsHave_CbeltFeed_NO";
            this.btn_IsHave_CbeltFeed_NO.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_CbeltFeed_NO.TabIndex = 2;
            this.btn_IsHave_CbeltFeed_NO.Text = "否";
            this.btn_IsHave_CbeltFeed_NO.UseVisualStyleBackColor = true;
            this.btn_IsHave_CbeltFeed_NO.Click += new System.EventHandler(this.btn_IsHave_CbeltFeed_NO_Click);
            // 
            // btn_IsHavePressDI_NO
            // 
            this.btn_IsHavePressDI_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHavePressDI_NO.Location = new System.Drawing.Point(272, 524);
            this.btn_IsHavePressDI_NO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHavePressDI_NO.Name = "btn_IsHavePressDI_NO";
            this.btn_IsHavePressDI_NO.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHavePressDI_NO.TabIndex = 2;
            this.btn_IsHavePressDI_NO.Text = "否";
            this.btn_IsHavePressDI_NO.UseVisualStyleBackColor = true;
            this.btn_IsHavePressDI_NO.Click += new System.EventHandler(this.btn_IsHavePressDI_NO_Click);
            // 
            // btn_GearDir_false
            // 
            this.btn_GearDir_false.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_GearDir_false.Location = new System.Drawing.Point(1109, 75);
            this.btn_GearDir_false.Margin = new System.Windows.Forms.Padding(4);
            this.btn_GearDir_false.Name = "btn_GearDir_false";
            this.btn_GearDir_false.Size = new System.Drawing.Size(63, 29);
            this.btn_GearDir_false.TabIndex = 2;
            this.btn_GearDir_false.Text = "否";
            this.btn_GearDir_false.UseVisualStyleBackColor = true;
            this.btn_GearDir_false.Click += new System.EventHandler(this.btn_GearDir_false_Click);
            // 
            // btn_IsHave_DI_Head_ClothPress_UPPos_NO
            // 
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.Location = new System.Drawing.Point(1109, 138);
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.Name = "btn_IsHave_DI_Head_ClothPress_UPPos_NO";
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.TabIndex = 2;
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.Text = "否";
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.UseVisualStyleBackColor = true;
            this.btn_IsHave_DI_Head_ClothPress_UPPos_NO.Click += new System.EventHandler(this.btn_IsHave_DI_Head_ClothPress_UPPos_NO_Click);
            // 
            // btn_IsCanVaccumWhenCBed_NO
            // 
            this.btn_IsCanVaccumWhenCBed_NO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsCanVaccumWhenCBed_NO.Location = new System.Drawing.Point(681, 306);
            this.btn_IsCanVaccumWhenCBed_NO.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsCanVaccumWhenCBed_NO.Name = "btn_IsCanVaccumWhenCBed_NO";
            this.btn_IsCanVaccumWhenCBed_NO.Size = new System.Drawing.Size(63, 29);
            this.btn_IsCanVaccumWhenCBed_NO.TabIndex = 2;
            this.btn_IsCanVaccumWhenCBed_NO.Text = "否";
            this.btn_IsCanVaccumWhenCBed_NO.UseVisualStyleBackColor = true;
            this.btn_IsCanVaccumWhenCBed_NO.Click += new System.EventHandler(this.btn_IsCanVaccumWhenCBed_NO_Click);
            // 
            // btn_TricolouredLight_UnUse
            // 
            this.btn_TricolouredLight_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_TricolouredLight_UnUse.Location = new System.Drawing.Point(681, 194);
            this.btn_TricolouredLight_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_TricolouredLight_UnUse.Name = "btn_TricolouredLight_UnUse";
            this.btn_TricolouredLight_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_TricolouredLight_UnUse.TabIndex = 2;
            this.btn_TricolouredLight_UnUse.Text = "不用";
            this.btn_TricolouredLight_UnUse.UseVisualStyleBackColor = true;
            this.btn_TricolouredLight_UnUse.Click += new System.EventHandler(this.btn_TricolouredLight_UnUse_Click);
            // 
            // btn_BuzzerExit_UnUse
            // 
            this.btn_BuzzerExit_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_BuzzerExit_UnUse.Location = new System.Drawing.Point(681, 138);
            this.btn_BuzzerExit_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_BuzzerExit_UnUse.Name = "btn_BuzzerExit_UnUse";
            this.btn_BuzzerExit_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_BuzzerExit_UnUse.TabIndex = 2;
            this.btn_BuzzerExit_UnUse.Text = "不用";
            this.btn_BuzzerExit_UnUse.UseVisualStyleBackColor = true;
            this.btn_BuzzerExit_UnUse.Click += new System.EventHandler(this.btn_BuzzerExit_UnUse_Click);
            // 
            // btn_TidyTable_UnUse
            // 
            this.btn_TidyTable_UnUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_TidyTable_UnUse.Location = new System.Drawing.Point(272, 138);
            this.btn_TidyTable_UnUse.Margin = new System.Windows.Forms.Padding(4);
            this.btn_TidyTable_UnUse.Name = "btn_TidyTable_UnUse";
            this.btn_TidyTable_UnUse.Size = new System.Drawing.Size(63, 29);
            this.btn_TidyTable_UnUse.TabIndex = 2;
            this.btn_TidyTable_UnUse.Text = "不用";
            this.btn_TidyTable_UnUse.UseVisualStyleBackColor = true;
            this.btn_TidyTable_UnUse.Click += new System.EventHandler(this.btn_TidyTable_UnUse_Click);
            // 
            // btn_TouchScreen_Use
            // 
            this.btn_TouchScreen_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_TouchScreen_Use.Location = new System.Drawing.Point(173, 475);
            this.btn_TouchScreen_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_TouchScreen_Use.Name = "btn_TouchScreen_Use";
            this.btn_TouchScreen_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_TouchScreen_Use.TabIndex = 2;
            this.btn_TouchScreen_Use.Text = "使用";
            this.btn_TouchScreen_Use.UseVisualStyleBackColor = true;
            this.btn_TouchScreen_Use.Click += new System.EventHandler(this.btn_TouchScreen_Use_Click);
            // 
            // btn_PreventImpact_Use
            // 
            this.btn_PreventImpact_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PreventImpact_Use.Location = new System.Drawing.Point(173, 419);
            this.btn_PreventImpact_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PreventImpact_Use.Name = "btn_PreventImpact_Use";
            this.btn_PreventImpact_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_PreventImpact_Use.TabIndex = 2;
            this.btn_PreventImpact_Use.Text = "使用";
            this.btn_PreventImpact_Use.UseVisualStyleBackColor = true;
            this.btn_PreventImpact_Use.Click += new System.EventHandler(this.btn_PreventImpact_Use_Click);
            // 
            // btn_Punch_Use
            // 
            this.btn_Punch_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Punch_Use.Location = new System.Drawing.Point(173, 362);
            this.btn_Punch_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Punch_Use.Name = "btn_Punch_Use";
            this.btn_Punch_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_Punch_Use.TabIndex = 2;
            this.btn_Punch_Use.Text = "使用";
            this.btn_Punch_Use.UseVisualStyleBackColor = true;
            this.btn_Punch_Use.Click += new System.EventHandler(this.btn_Punch_Use_Click);
            // 
            // btn_LockPlaten_Use
            // 
            this.btn_LockPlaten_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_LockPlaten_Use.Location = new System.Drawing.Point(173, 306);
            this.btn_LockPlaten_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_LockPlaten_Use.Name = "btn_LockPlaten_Use";
            this.btn_LockPlaten_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_LockPlaten_Use.TabIndex = 2;
            this.btn_LockPlaten_Use.Text = "使用";
            this.btn_LockPlaten_Use.UseVisualStyleBackColor = true;
            this.btn_LockPlaten_Use.Click += new System.EventHandler(this.btn_LockPlaten_Use_Click);
            // 
            // btn_Platen_Use
            // 
            this.btn_Platen_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Platen_Use.Location = new System.Drawing.Point(173, 250);
            this.btn_Platen_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Platen_Use.Name = "btn_Platen_Use";
            this.btn_Platen_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_Platen_Use.TabIndex = 2;
            this.btn_Platen_Use.Text = "使用";
            this.btn_Platen_Use.UseVisualStyleBackColor = true;
            this.btn_Platen_Use.Click += new System.EventHandler(this.btn_Platen_Use_Click);
            // 
            // btn_FeedTable_Use
            // 
            this.btn_FeedTable_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_FeedTable_Use.Location = new System.Drawing.Point(173, 194);
            this.btn_FeedTable_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_FeedTable_Use.Name = "btn_FeedTable_Use";
            this.btn_FeedTable_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_FeedTable_Use.TabIndex = 2;
            this.btn_FeedTable_Use.Text = "使用";
            this.btn_FeedTable_Use.UseVisualStyleBackColor = true;
            this.btn_FeedTable_Use.Click += new System.EventHandler(this.btn_FeedTable_Use_Click);
            // 
            // btn_IsHaveUpPlasic_OK
            // 
            this.btn_IsHaveUpPlasic_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHaveUpPlasic_OK.Location = new System.Drawing.Point(1011, 250);
            this.btn_IsHaveUpPlasic_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHaveUpPlasic_OK.Name = "btn_IsHaveUpPlasic_OK";
            this.btn_IsHaveUpPlasic_OK.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHaveUpPlasic_OK.TabIndex = 2;
            this.btn_IsHaveUpPlasic_OK.Text = "是";
            this.btn_IsHaveUpPlasic_OK.UseVisualStyleBackColor = true;
            this.btn_IsHaveUpPlasic_OK.Click += new System.EventHandler(this.btn_IsHaveUpPlasic_OK_Click);
            // 
            // btn_DieLun
            // 
            this.btn_DieLun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_DieLun.Location = new System.Drawing.Point(1011, 194);
            this.btn_DieLun.Margin = new System.Windows.Forms.Padding(4);
            this.btn_DieLun.Name = "btn_DieLun";
            this.btn_DieLun.Size = new System.Drawing.Size(63, 29);
            this.btn_DieLun.TabIndex = 2;
            this.btn_DieLun.Text = "碟轮";
            this.btn_DieLun.UseVisualStyleBackColor = true;
            this.btn_DieLun.Click += new System.EventHandler(this.btn_DieLun_Click);
            // 
            // btn_GangMao_StopType_Btn
            // 
            this.btn_GangMao_StopType_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_GangMao_StopType_Btn.Location = new System.Drawing.Point(1011, 652);
            this.btn_GangMao_StopType_Btn.Margin = new System.Windows.Forms.Padding(4);
            this.btn_GangMao_StopType_Btn.Name = "btn_GangMao_StopType_Btn";
            this.btn_GangMao_StopType_Btn.Size = new System.Drawing.Size(63, 29);
            this.btn_GangMao_StopType_Btn.TabIndex = 2;
            this.btn_GangMao_StopType_Btn.Text = "按钮";
            this.btn_GangMao_StopType_Btn.UseVisualStyleBackColor = true;
            this.btn_GangMao_StopType_Btn.Click += new System.EventHandler(this.btn_GangMao_StopType_Btn_Click);
            // 
            // btn_ShiLiaoTai_StopType_Btn
            // 
            this.btn_ShiLiaoTai_StopType_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ShiLiaoTai_StopType_Btn.Location = new System.Drawing.Point(1011, 590);
            this.btn_ShiLiaoTai_StopType_Btn.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ShiLiaoTai_StopType_Btn.Name = "btn_ShiLiaoTai_StopType_Btn";
            this.btn_ShiLiaoTai_StopType_Btn.Size = new System.Drawing.Size(63, 29);
            this.btn_ShiLiaoTai_StopType_Btn.TabIndex = 2;
            this.btn_ShiLiaoTai_StopType_Btn.Text = "按钮";
            this.btn_ShiLiaoTai_StopType_Btn.UseVisualStyleBackColor = true;
            this.btn_ShiLiaoTai_StopType_Btn.Click += new System.EventHandler(this.btn_ShiLiaoTai_StopType_Btn_Click);
            // 
            // btn_IsHaveCoolKnife_Use
            // 
            this.btn_IsHaveCoolKnife_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHaveCoolKnife_Use.Location = new System.Drawing.Point(1011, 466);
            this.btn_IsHaveCoolKnife_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHaveCoolKnife_Use.Name = "btn_IsHaveCoolKnife_Use";
            this.btn_IsHaveCoolKnife_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHaveCoolKnife_Use.TabIndex = 2;
            this.btn_IsHaveCoolKnife_Use.Text = "是";
            this.btn_IsHaveCoolKnife_Use.UseVisualStyleBackColor = true;
            this.btn_IsHaveCoolKnife_Use.Click += new System.EventHandler(this.btn_IsHaveCoolKnife_Use_Click);
            // 
            // btn_IsHave_JinQiFa_OK
            // 
            this.btn_IsHave_JinQiFa_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_JinQiFa_OK.Location = new System.Drawing.Point(1011, 415);
            this.btn_IsHave_JinQiFa_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_JinQiFa_OK.Name = "btn_IsHave_JinQiFa_OK";
            this.btn_IsHave_JinQiFa_OK.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_JinQiFa_OK.TabIndex = 2;
            this.btn_IsHave_JinQiFa_OK.Text = "是";
            this.btn_IsHave_JinQiFa_OK.UseVisualStyleBackColor = true;
            this.btn_IsHave_JinQiFa_OK.Click += new System.EventHandler(this.btn_IsHave_JinQiFa_OK_Click);
            // 
            // btn_IsHave_TidyTableFeed_OK
            // 
            this.btn_IsHave_TidyTableFeed_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_TidyTableFeed_OK.Location = new System.Drawing.Point(1011, 359);
            this.btn_IsHave_TidyTableFeed_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_TidyTableFeed_OK.Name = "btn_IsHave_TidyTableFeed_OK";
            this.btn_IsHave_TidyTableFeed_OK.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_TidyTableFeed_OK.TabIndex = 2;
            this.btn_IsHave_TidyTableFeed_OK.Text = "是";
            this.btn_IsHave_TidyTableFeed_OK.UseVisualStyleBackColor = true;
            this.btn_IsHave_TidyTableFeed_OK.Click += new System.EventHandler(this.btn_IsHave_TidyTableFeed_OK_Click);
            // 
            // btn_IsHave_CbeltFeed_OK
            // 
            this.btn_IsHave_CbeltFeed_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_CbeltFeed_OK.Location = new System.Drawing.Point(1011, 311);
            this.btn_IsHave_CbeltFeed_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_CbeltFeed_OK.Name = "btn_IsHave_CbeltFeed_OK";
            this.btn_IsHave_CbeltFeed_OK.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_CbeltFeed_OK.TabIndex = 2;
            this.btn_IsHave_CbeltFeed_OK.Text = "是";
            this.btn_IsHave_CbeltFeed_OK.UseVisualStyleBackColor = true;
            this.btn_IsHave_CbeltFeed_OK.Click += new System.EventHandler(this.btn_IsHave_CbeltFeed_OK_Click);
            // 
            // btn_IsHavePressDI_OK
            // 
            this.btn_IsHavePressDI_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHavePressDI_OK.Location = new System.Drawing.Point(173, 524);
            this.btn_IsHavePressDI_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHavePressDI_OK.Name = "btn_IsHavePressDI_OK";
            this.btn_IsHavePressDI_OK.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHavePressDI_OK.TabIndex = 2;
            this.btn_IsHavePressDI_OK.Text = "是";
            this.btn_IsHavePressDI_OK.UseVisualStyleBackColor = true;
            this.btn_IsHavePressDI_OK.Click += new System.EventHandler(this.btn_IsHavePressDI_OK_Click);
            // 
            // btn_GearDir_true
            // 
            this.btn_GearDir_true.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_GearDir_true.Location = new System.Drawing.Point(1011, 75);
            this.btn_GearDir_true.Margin = new System.Windows.Forms.Padding(4);
            this.btn_GearDir_true.Name = "btn_GearDir_true";
            this.btn_GearDir_true.Size = new System.Drawing.Size(63, 29);
            this.btn_GearDir_true.TabIndex = 2;
            this.btn_GearDir_true.Text = "是";
            this.btn_GearDir_true.UseVisualStyleBackColor = true;
            this.btn_GearDir_true.Click += new System.EventHandler(this.btn_GearDir_true_Click);
            // 
            // btn_IsHave_DI_Head_ClothPress_UPPos_OK
            // 
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.Location = new System.Drawing.Point(1011, 138);
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.Name = "btn_IsHave_DI_Head_ClothPress_UPPos_OK";
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.Size = new System.Drawing.Size(63, 29);
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.TabIndex = 2;
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.Text = "是";
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.UseVisualStyleBackColor = true;
            this.btn_IsHave_DI_Head_ClothPress_UPPos_OK.Click += new System.EventHandler(this.btn_IsHave_DI_Head_ClothPress_UPPos_OK_Click);
            // 
            // btn_IsCanVaccumWhenCBed_OK
            // 
            this.btn_IsCanVaccumWhenCBed_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_IsCanVaccumWhenCBed_OK.Location = new System.Drawing.Point(583, 306);
            this.btn_IsCanVaccumWhenCBed_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_IsCanVaccumWhenCBed_OK.Name = "btn_IsCanVaccumWhenCBed_OK";
            this.btn_IsCanVaccumWhenCBed_OK.Size = new System.Drawing.Size(63, 29);
            this.btn_IsCanVaccumWhenCBed_OK.TabIndex = 2;
            this.btn_IsCanVaccumWhenCBed_OK.Text = "是";
            this.btn_IsCanVaccumWhenCBed_OK.UseVisualStyleBackColor = true;
            this.btn_IsCanVaccumWhenCBed_OK.Click += new System.EventHandler(this.btn_IsCanVaccumWhenCBed_OK_Click);
            // 
            // btn_TricolouredLight_Use
            // 
            this.btn_TricolouredLight_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_TricolouredLight_Use.Location = new System.Drawing.Point(583, 194);
            this.btn_TricolouredLight_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_TricolouredLight_Use.Name = "btn_TricolouredLight_Use";
            this.btn_TricolouredLight_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_TricolouredLight_Use.TabIndex = 2;
            this.btn_TricolouredLight_Use.Text = "使用";
            this.btn_TricolouredLight_Use.UseVisualStyleBackColor = true;
            this.btn_TricolouredLight_Use.Click += new System.EventHandler(this.btn_TricolouredLight_Use_Click);
            // 
            // btn_BuzzerExit_Use
            // 
            this.btn_BuzzerExit_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_BuzzerExit_Use.Location = new System.Drawing.Point(583, 138);
            this.btn_BuzzerExit_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_BuzzerExit_Use.Name = "btn_BuzzerExit_Use";
            this.btn_BuzzerExit_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_BuzzerExit_Use.TabIndex = 2;
            this.btn_BuzzerExit_Use.Text = "使用";
            this.btn_BuzzerExit_Use.UseVisualStyleBackColor = true;
            this.btn_BuzzerExit_Use.Click += new System.EventHandler(this.btn_BuzzerExit_Use_Click);
            // 
            // btn_TidyTable_Use
            // 
            this.btn_TidyTable_Use.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_TidyTable_Use.Location = new System.Drawing.Point(173, 138);
            this.btn_TidyTable_Use.Margin = new System.Windows.Forms.Padding(4);
            this.btn_TidyTable_Use.Name = "btn_TidyTable_Use";
            this.btn_TidyTable_Use.Size = new System.Drawing.Size(63, 29);
            this.btn_TidyTable_Use.TabIndex = 2;
            this.btn_TidyTable_Use.Text = "使用";
            this.btn_TidyTable_Use.UseVisualStyleBackColor = true;
            this.btn_TidyTable_Use.Click += new System.EventHandler(this.btn_TidyTable_Use_Click);
            // 
            // tb_AxisNum
            // 
            this.tb_AxisNum.FormattingEnabled = true;
            this.tb_AxisNum.Location = new System.Drawing.Point(656, 471);
            this.tb_AxisNum.Margin = new System.Windows.Forms.Padding(4);
            this.tb_AxisNum.Name = "tb_AxisNum";
            this.tb_AxisNum.Size = new System.Drawing.Size(160, 23);
            this.tb_AxisNum.TabIndex = 1;
            this.tb_AxisNum.SelectedIndexChanged += new System.EventHandler(this.tb_AxisNum_SelectedIndexChanged);
            // 
            // cbVaccumLevel
            // 
            this.cbVaccumLevel.FormattingEnabled = true;
            this.cbVaccumLevel.Location = new System.Drawing.Point(583, 245);
            this.cbVaccumLevel.Margin = new System.Windows.Forms.Padding(4);
            this.cbVaccumLevel.Name = "cbVaccumLevel";
            this.cbVaccumLevel.Size = new System.Drawing.Size(160, 23);
            this.cbVaccumLevel.TabIndex = 1;
            this.cbVaccumLevel.SelectedIndexChanged += new System.EventHandler(this.cbVaccumLevel_SelectedIndexChanged);
            // 
            // cb_TidyCtrl
            // 
            this.cb_TidyCtrl.FormattingEnabled = true;
            this.cb_TidyCtrl.Location = new System.Drawing.Point(1011, 525);
            this.cb_TidyCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.cb_TidyCtrl.Name = "cb_TidyCtrl";
            this.cb_TidyCtrl.Size = new System.Drawing.Size(160, 23);
            this.cb_TidyCtrl.TabIndex = 1;
            this.cb_TidyCtrl.SelectedIndexChanged += new System.EventHandler(this.cb_TidyCtrl_SelectedIndexChanged);
            // 
            // cb_CBeltStopPosMode
            // 
            this.cb_CBeltStopPosMode.FormattingEnabled = true;
            this.cb_CBeltStopPosMode.Location = new System.Drawing.Point(583, 80);
            this.cb_CBeltStopPosMode.Margin = new System.Windows.Forms.Padding(4);
            this.cb_CBeltStopPosMode.Name = "cb_CBeltStopPosMode";
            this.cb_CBeltStopPosMode.Size = new System.Drawing.Size(160, 23);
            this.cb_CBeltStopPosMode.TabIndex = 1;
            this.cb_CBeltStopPosMode.SelectedIndexChanged += new System.EventHandler(this.cb_CBeltStopPosMode_SelectedIndexChanged);
            // 
            // cb_Cbelt
            // 
            this.cb_Cbelt.FormattingEnabled = true;
            this.cb_Cbelt.Location = new System.Drawing.Point(173, 80);
            this.cb_Cbelt.Margin = new System.Windows.Forms.Padding(4);
            this.cb_Cbelt.Name = "cb_Cbelt";
            this.cb_Cbelt.Size = new System.Drawing.Size(160, 23);
            this.cb_Cbelt.TabIndex = 1;
            this.cb_Cbelt.SelectedIndexChanged += new System.EventHandler(this.cb_Cbelt_SelectedIndexChanged);
            // 
            // cb_MachineSystemVersion
            // 
            this.cb_MachineSystemVersion.FormattingEnabled = true;
            this.cb_MachineSystemVersion.Location = new System.Drawing.Point(173, 19);
            this.cb_MachineSystemVersion.Margin = new System.Windows.Forms.Padding(4);
            this.cb_MachineSystemVersion.Name = "cb_MachineSystemVersion";
            this.cb_MachineSystemVersion.Size = new System.Drawing.Size(160, 23);
            this.cb_MachineSystemVersion.TabIndex = 1;
            this.cb_MachineSystemVersion.SelectedIndexChanged += new System.EventHandler(this.cb_MachineSystemVersion_SelectedIndexChanged);
            // 
            // lb_ChuMoPing
            // 
            this.lb_ChuMoPing.AutoSize = true;
            this.lb_ChuMoPing.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ChuMoPing.Location = new System.Drawing.Point(28, 475);
            this.lb_ChuMoPing.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ChuMoPing.Name = "lb_ChuMoPing";
            this.lb_ChuMoPing.Size = new System.Drawing.Size(72, 20);
            this.lb_ChuMoPing.TabIndex = 0;
            this.lb_ChuMoPing.Text = "触摸屏";
            // 
            // lb_FangZhuang
            // 
            this.lb_FangZhuang.AutoSize = true;
            this.lb_FangZhuang.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_FangZhuang.Location = new System.Drawing.Point(28, 419);
            this.lb_FangZhuang.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_FangZhuang.Name = "lb_FangZhuang";
            this.lb_FangZhuang.Size = new System.Drawing.Size(93, 20);
            this.lb_FangZhuang.TabIndex = 0;
            this.lb_FangZhuang.Text = "防撞部件";
            // 
            // lb_Punch
            // 
            this.lb_Punch.AutoSize = true;
            this.lb_Punch.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Punch.Location = new System.Drawing.Point(28, 362);
            this.lb_Punch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Punch.Name = "lb_Punch";
            this.lb_Punch.Size = new System.Drawing.Size(93, 20);
            this.lb_Punch.TabIndex = 0;
            this.lb_Punch.Text = "冲孔气缸";
            // 
            // lb_SuoPan
            // 
            this.lb_SuoPan.AutoSize = true;
            this.lb_SuoPan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_SuoPan.Location = new System.Drawing.Point(28, 306);
            this.lb_SuoPan.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_SuoPan.Name = "lb_SuoPan";
            this.lb_SuoPan.Size = new System.Drawing.Size(93, 20);
            this.lb_SuoPan.TabIndex = 0;
            this.lb_SuoPan.Text = "锁盘气缸";
            // 
            // lb_AxisNum
            // 
            this.lb_AxisNum.AutoSize = true;
            this.lb_AxisNum.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_AxisNum.Location = new System.Drawing.Point(411, 476);
            this.lb_AxisNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_AxisNum.Name = "lb_AxisNum";
            this.lb_AxisNum.Size = new System.Drawing.Size(177, 20);
            this.lb_AxisNum.TabIndex = 0;
            this.lb_AxisNum.Text = "运动控制卡的轴数";
            // 
            // lb_IOBoardNum
            // 
            this.lb_IOBoardNum.AutoSize = true;
            this.lb_IOBoardNum.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_IOBoardNum.Location = new System.Drawing.Point(411, 428);
            this.lb_IOBoardNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_IOBoardNum.Name = "lb_IOBoardNum";
            this.lb_IOBoardNum.Size = new System.Drawing.Size(178, 20);
            this.lb_IOBoardNum.TabIndex = 0;
            this.lb_IOBoardNum.Text = "IO扩展模块的个数";
            // 
            // lb_CeltFaultTime
            // 
            this.lb_CeltFaultTime.AutoSize = true;
            this.lb_CeltFaultTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_CeltFaultTime.Location = new System.Drawing.Point(412, 31);
            this.lb_CeltFaultTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_CeltFaultTime.Name = "lb_CeltFaultTime";
            this.lb_CeltFaultTime.Size = new System.Drawing.Size(198, 20);
            this.lb_CeltFaultTime.TabIndex = 0;
            this.lb_CeltFaultTime.Text = "传送带检测时间报警";
            // 
            // lb_HuanChuangZuiDaXiLi
            // 
            this.lb_HuanChuangZuiDaXiLi.AutoSize = true;
            this.lb_HuanChuangZuiDaXiLi.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_HuanChuangZuiDaXiLi.Location = new System.Drawing.Point(411, 371);
            this.lb_HuanChuangZuiDaXiLi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_HuanChuangZuiDaXiLi.Name = "lb_HuanChuangZuiDaXiLi";
            this.lb_HuanChuangZuiDaXiLi.Size = new System.Drawing.Size(219, 20);
            this.lb_HuanChuangZuiDaXiLi.TabIndex = 0;
            this.lb_HuanChuangZuiDaXiLi.Text = "吸气换床时的最大吸力";
            // 
            // lb_ShangDing
            // 
            this.lb_ShangDing.AutoSize = true;
            this.lb_ShangDing.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ShangDing.Location = new System.Drawing.Point(839, 254);
            this.lb_ShangDing.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ShangDing.Name = "lb_ShangDing";
            this.lb_ShangDing.Size = new System.Drawing.Size(177, 20);
            this.lb_ShangDing.TabIndex = 0;
            this.lb_ShangDing.Text = "有无上顶薄膜气缸";
            // 
            // lb_GangMaoTingZhi
            // 
            this.lb_GangMaoTingZhi.AutoSize = true;
            this.lb_GangMaoTingZhi.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_GangMaoTingZhi.Location = new System.Drawing.Point(839, 656);
            this.lb_GangMaoTingZhi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_GangMaoTingZhi.Name = "lb_GangMaoTingZhi";
            this.lb_GangMaoTingZhi.Size = new System.Drawing.Size(135, 20);
            this.lb_GangMaoTingZhi.TabIndex = 0;
            this.lb_GangMaoTingZhi.Text = "刚毛停止方式";
            // 
            // lb_ShiLiaoTaiStop
            // 
            this.lb_ShiLiaoTaiStop.AutoSize = true;
            this.lb_ShiLiaoTaiStop.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ShiLiaoTaiStop.Location = new System.Drawing.Point(839, 594);
            this.lb_ShiLiaoTaiStop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ShiLiaoTaiStop.Name = "lb_ShiLiaoTaiStop";
            this.lb_ShiLiaoTaiStop.Size = new System.Drawing.Size(156, 20);
            this.lb_ShiLiaoTaiStop.TabIndex = 0;
            this.lb_ShiLiaoTaiStop.Text = "拾料台停止方式";
            // 
            // lb_DaoLeng
            // 
            this.lb_DaoLeng.AutoSize = true;
            this.lb_DaoLeng.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_DaoLeng.Location = new System.Drawing.Point(839, 470);
            this.lb_DaoLeng.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_DaoLeng.Name = "lb_DaoLeng";
            this.lb_DaoLeng.Size = new System.Drawing.Size(156, 20);
            this.lb_DaoLeng.TabIndex = 0;
            this.lb_DaoLeng.Text = "有无刀冷却装置";
            // 
            // lb_MoDaoType
            // 
            this.lb_MoDaoType.AutoSize = true;
            this.lb_MoDaoType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_MoDaoType.Location = new System.Drawing.Point(839, 198);
            this.lb_MoDaoType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_MoDaoType.Name = "lb_MoDaoType";
            this.lb_MoDaoType.Size = new System.Drawing.Size(93, 20);
            this.lb_MoDaoType.TabIndex = 0;
            this.lb_MoDaoType.Text = "磨刀方式";
            // 
            // lb_JinQIFa
            // 
            this.lb_JinQIFa.AutoSize = true;
            this.lb_JinQIFa.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_JinQIFa.Location = new System.Drawing.Point(839, 419);
            this.lb_JinQIFa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_JinQIFa.Name = "lb_JinQIFa";
            this.lb_JinQIFa.Size = new System.Drawing.Size(156, 20);
            this.lb_JinQIFa.TabIndex = 0;
            this.lb_JinQIFa.Text = "有无真空进气阀";
            // 
            // lb_ShiLiaoTaiJiaoTa
            // 
            this.lb_ShiLiaoTaiJiaoTa.AutoSize = true;
            this.lb_ShiLiaoTaiJiaoTa.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ShiLiaoTaiJiaoTa.Location = new System.Drawing.Point(839, 362);
            this.lb_ShiLiaoTaiJiaoTa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ShiLiaoTaiJiaoTa.Name = "lb_ShiLiaoTaiJiaoTa";
            this.lb_ShiLiaoTaiJiaoTa.Size = new System.Drawing.Size(156, 20);
            this.lb_ShiLiaoTaiJiaoTa.TabIndex = 0;
            this.lb_ShiLiaoTaiJiaoTa.Text = "有无拾料台脚踏";
            // 
            // lb_GangMaoJiaoTa
            // 
            this.lb_GangMaoJiaoTa.AutoSize = true;
            this.lb_GangMaoJiaoTa.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_GangMaoJiaoTa.Location = new System.Drawing.Point(839, 315);
            this.lb_GangMaoJiaoTa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_GangMaoJiaoTa.Name = "lb_GangMaoJiaoTa";
            this.lb_GangMaoJiaoTa.Size = new System.Drawing.Size(135, 20);
            this.lb_GangMaoJiaoTa.TabIndex = 0;
            this.lb_GangMaoJiaoTa.Text = "有无刚毛脚踏";
            // 
            // lb_PressDI
            // 
            this.lb_PressDI.AutoSize = true;
            this.lb_PressDI.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_PressDI.Location = new System.Drawing.Point(1, 528);
            this.lb_PressDI.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_PressDI.Name = "lb_PressDI";
            this.lb_PressDI.Size = new System.Drawing.Size(177, 20);
            this.lb_PressDI.TabIndex = 0;
            this.lb_PressDI.Text = "有无真空压力检测";
            // 
            // lb_CbeltDir
            // 
            this.lb_CbeltDir.AutoSize = true;
            this.lb_CbeltDir.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_CbeltDir.Location = new System.Drawing.Point(788, 79);
            this.lb_CbeltDir.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_CbeltDir.Name = "lb_CbeltDir";
            this.lb_CbeltDir.Size = new System.Drawing.Size(198, 20);
            this.lb_CbeltDir.TabIndex = 0;
            this.lb_CbeltDir.Text = "刚毛编码器跟踪方向";
            // 
            // lb_YaPanDI
            // 
            this.lb_YaPanDI.AutoSize = true;
            this.lb_YaPanDI.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_YaPanDI.Location = new System.Drawing.Point(839, 141);
            this.lb_YaPanDI.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_YaPanDI.Name = "lb_YaPanDI";
            this.lb_YaPanDI.Size = new System.Drawing.Size(156, 20);
            this.lb_YaPanDI.TabIndex = 0;
            this.lb_YaPanDI.Text = "有无压盘传感器";
            // 
            // lb_XiQiHuanChuang
            // 
            this.lb_XiQiHuanChuang.AutoSize = true;
            this.lb_XiQiHuanChuang.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_XiQiHuanChuang.Location = new System.Drawing.Point(411, 306);
            this.lb_XiQiHuanChuang.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_XiQiHuanChuang.Name = "lb_XiQiHuanChuang";
            this.lb_XiQiHuanChuang.Size = new System.Drawing.Size(156, 20);
            this.lb_XiQiHuanChuang.TabIndex = 0;
            this.lb_XiQiHuanChuang.Text = "吸气时可否换床";
            // 
            // lb_SongLiaoTai
            // 
            this.lb_SongLiaoTai.AutoSize = true;
            this.lb_SongLiaoTai.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_SongLiaoTai.Location = new System.Drawing.Point(28, 194);
            this.lb_SongLiaoTai.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_SongLiaoTai.Name = "lb_SongLiaoTai";
            this.lb_SongLiaoTai.Size = new System.Drawing.Size(72, 20);
            this.lb_SongLiaoTai.TabIndex = 0;
            this.lb_SongLiaoTai.Text = "送料台";
            // 
            // lb_SanSe
            // 
            this.lb_SanSe.AutoSize = true;
            this.lb_SanSe.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_SanSe.Location = new System.Drawing.Point(411, 194);
            this.lb_SanSe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_SanSe.Name = "lb_SanSe";
            this.lb_SanSe.Size = new System.Drawing.Size(72, 20);
            this.lb_SanSe.TabIndex = 0;
            this.lb_SanSe.Text = "三色灯";
            // 
            // lb_YaPan
            // 
            this.lb_YaPan.AutoSize = true;
            this.lb_YaPan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_YaPan.Location = new System.Drawing.Point(28, 250);
            this.lb_YaPan.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_YaPan.Name = "lb_YaPan";
            this.lb_YaPan.Size = new System.Drawing.Size(93, 20);
            this.lb_YaPan.TabIndex = 0;
            this.lb_YaPan.Text = "压盘气缸";
            // 
            // lb_FengMing
            // 
            this.lb_FengMing.AutoSize = true;
            this.lb_FengMing.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_FengMing.Location = new System.Drawing.Point(411, 138);
            this.lb_FengMing.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_FengMing.Name = "lb_FengMing";
            this.lb_FengMing.Size = new System.Drawing.Size(72, 20);
            this.lb_FengMing.TabIndex = 0;
            this.lb_FengMing.Text = "蜂鸣器";
            // 
            // lb_VaccumType
            // 
            this.lb_VaccumType.AutoSize = true;
            this.lb_VaccumType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_VaccumType.Location = new System.Drawing.Point(411, 250);
            this.lb_VaccumType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_VaccumType.Name = "lb_VaccumType";
            this.lb_VaccumType.Size = new System.Drawing.Size(114, 20);
            this.lb_VaccumType.TabIndex = 0;
            this.lb_VaccumType.Text = "真空泵类型";
            // 
            // lb_ShiLiaoTaiCtrl
            // 
            this.lb_ShiLiaoTaiCtrl.AutoSize = true;
            this.lb_ShiLiaoTaiCtrl.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ShiLiaoTaiCtrl.Location = new System.Drawing.Point(839, 531);
            this.lb_ShiLiaoTaiCtrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ShiLiaoTaiCtrl.Name = "lb_ShiLiaoTaiCtrl";
            this.lb_ShiLiaoTaiCtrl.Size = new System.Drawing.Size(156, 20);
            this.lb_ShiLiaoTaiCtrl.TabIndex = 0;
            this.lb_ShiLiaoTaiCtrl.Text = "拾料台控制方式";
            // 
            // lb_ShiLiaoTai
            // 
            this.lb_ShiLiaoTai.AutoSize = true;
            this.lb_ShiLiaoTai.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ShiLiaoTai.Location = new System.Drawing.Point(28, 138);
            this.lb_ShiLiaoTai.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ShiLiaoTai.Name = "lb_ShiLiaoTai";
            this.lb_ShiLiaoTai.Size = new System.Drawing.Size(72, 20);
            this.lb_ShiLiaoTai.TabIndex = 0;
            this.lb_ShiLiaoTai.Text = "拾料台";
            // 
            // lb_CbeltPosType
            // 
            this.lb_CbeltPosType.AutoSize = true;
            this.lb_CbeltPosType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_CbeltPosType.Location = new System.Drawing.Point(411, 85);
            this.lb_CbeltPosType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_CbeltPosType.Name = "lb_CbeltPosType";
            this.lb_CbeltPosType.Size = new System.Drawing.Size(156, 20);
            this.lb_CbeltPosType.TabIndex = 0;
            this.lb_CbeltPosType.Text = "传送带位置计数";
            // 
            // lb_Cbelt
            // 
            this.lb_Cbelt.AutoSize = true;
            this.lb_Cbelt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Cbelt.Location = new System.Drawing.Point(28, 85);
            this.lb_Cbelt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Cbelt.Name = "lb_Cbelt";
            this.lb_Cbelt.Size = new System.Drawing.Size(72, 20);
            this.lb_Cbelt.TabIndex = 0;
            this.lb_Cbelt.Text = "传送带";
            // 
            // lb_MacType
            // 
            this.lb_MacType.AutoSize = true;
            this.lb_MacType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_MacType.Location = new System.Drawing.Point(28, 24);
            this.lb_MacType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_MacType.Name = "lb_MacType";
            this.lb_MacType.Size = new System.Drawing.Size(51, 20);
            this.lb_MacType.TabIndex = 0;
            this.lb_MacType.Text = "型号";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gb_AxisCtrl);
            this.tabPage1.Controls.Add(this.gb_PPUSet);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1476, 706);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "轴卡";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gb_AxisCtrl
            // 
            this.gb_AxisCtrl.Controls.Add(this.btn_SevOff);
            this.gb_AxisCtrl.Controls.Add(this.btn_SevOn);
            this.gb_AxisCtrl.Controls.Add(this.gp_Axis4);
            this.gb_AxisCtrl.Controls.Add(this.btn_Test);
            this.gb_AxisCtrl.Controls.Add(this.btn_cfg);
            this.gb_AxisCtrl.Controls.Add(this.btn_5);
            this.gb_AxisCtrl.Controls.Add(this.btn_1);
            this.gb_AxisCtrl.Controls.Add(this.gb_PTP);
            this.gb_AxisCtrl.Controls.Add(this.btn_6);
            this.gb_AxisCtrl.Controls.Add(this.btn_2);
            this.gb_AxisCtrl.Controls.Add(this.gb_SetSpeed);
            this.gb_AxisCtrl.Controls.Add(this.gb_Move);
            this.gb_AxisCtrl.Controls.Add(this.btn_7);
            this.gb_AxisCtrl.Controls.Add(this.btn_8);
            this.gb_AxisCtrl.Controls.Add(this.btn_3);
            this.gb_AxisCtrl.Controls.Add(this.btn_4);
            this.gb_AxisCtrl.Dock = System.Windows.Forms.DockStyle.Right;
            this.gb_AxisCtrl.Location = new System.Drawing.Point(307, 0);
            this.gb_AxisCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.gb_AxisCtrl.Name = "gb_AxisCtrl";
            this.gb_AxisCtrl.Padding = new System.Windows.Forms.Padding(4);
            this.gb_AxisCtrl.Size = new System.Drawing.Size(1169, 706);
            this.gb_AxisCtrl.TabIndex = 72;
            this.gb_AxisCtrl.TabStop = false;
            this.gb_AxisCtrl.Text = "轴卡控制";
            // 
            // btn_SevOff
            // 
            this.btn_SevOff.Location = new System.Drawing.Point(8, 639);
            this.btn_SevOff.Margin = new System.Windows.Forms.Padding(4);
            this.btn_SevOff.Name = "btn_SevOff";
            this.btn_SevOff.Size = new System.Drawing.Size(128, 52);
            this.btn_SevOff.TabIndex = 75;
            this.btn_SevOff.Text = "伺服关闭";
            this.btn_SevOff.UseVisualStyleBackColor = true;
            this.btn_SevOff.Click += new System.EventHandler(this.button5_Click);
            // 
            // btn_SevOn
            // 
            this.btn_SevOn.Location = new System.Drawing.Point(147, 639);
            this.btn_SevOn.Margin = new System.Windows.Forms.Padding(4);
            this.btn_SevOn.Name = "btn_SevOn";
            this.btn_SevOn.Size = new System.Drawing.Size(128, 52);
            this.btn_SevOn.TabIndex = 74;
            this.btn_SevOn.Text = "伺服打开";
            this.btn_SevOn.UseVisualStyleBackColor = true;
            this.btn_SevOn.Click += new System.EventHandler(this.button4_Click);
            // 
            // gp_Axis4
            // 
            this.gp_Axis4.Controls.Add(this.ret_CmdAul);
            this.gp_Axis4.Controls.Add(this.ret_Aul);
            this.gp_Axis4.Controls.Add(this.ret_Cmd);
            this.gp_Axis4.Controls.Add(this.ret_Acc);
            this.gp_Axis4.Controls.Add(this.ret_Vel);
            this.gp_Axis4.Controls.Add(this.ret_AxisState);
            this.gp_Axis4.Controls.Add(this.panel_nel);
            this.gp_Axis4.Controls.Add(this.lb_NEL_U);
            this.gp_Axis4.Controls.Add(this.panel_pel);
            this.gp_Axis4.Controls.Add(this.btnReset);
            this.gp_Axis4.Controls.Add(this.lb_PEL_U);
            this.gp_Axis4.Controls.Add(this.panel_svon);
            this.gp_Axis4.Controls.Add(this.lb_SevOn_U);
            this.gp_Axis4.Controls.Add(this.panel_org);
            this.gp_Axis4.Controls.Add(this.lb_ORG_U);
            this.gp_Axis4.Controls.Add(this.panel_emg);
            this.gp_Axis4.Controls.Add(this.lb_EMG_U);
            this.gp_Axis4.Controls.Add(this.lb_CmdAulDif_U);
            this.gp_Axis4.Controls.Add(this.lb_Aul_U);
            this.gp_Axis4.Controls.Add(this.lb_Cmd_U);
            this.gp_Axis4.Controls.Add(this.lb_Acc_U);
            this.gp_Axis4.Controls.Add(this.lb_Vel_U);
            this.gp_Axis4.Controls.Add(this.panel_Alarm);
            this.gp_Axis4.Controls.Add(this.lb_Status_U);
            this.gp_Axis4.Controls.Add(this.lb_Alarm_U);
            this.gp_Axis4.ForeColor = System.Drawing.Color.Black;
            this.gp_Axis4.Location = new System.Drawing.Point(676, 38);
            this.gp_Axis4.Margin = new System.Windows.Forms.Padding(4);
            this.gp_Axis4.Name = "gp_Axis4";
            this.gp_Axis4.Padding = new System.Windows.Forms.Padding(4);
            this.gp_Axis4.Size = new System.Drawing.Size(196, 580);
            this.gp_Axis4.TabIndex = 71;
            this.gp_Axis4.TabStop = false;
            this.gp_Axis4.Text = "轴状态";
            // 
            // ret_CmdAul
            // 
            this.ret_CmdAul.AutoSize = true;
            this.ret_CmdAul.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ret_CmdAul.Location = new System.Drawing.Point(119, 225);
            this.ret_CmdAul.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ret_CmdAul.Name = "ret_CmdAul";
            this.ret_CmdAul.Size = new System.Drawing.Size(29, 20);
            this.ret_CmdAul.TabIndex = 31;
            this.ret_CmdAul.Text = "VH";
            // 
            // ret_Aul
            // 
            this.ret_Aul.AutoSize = true;
            this.ret_Aul.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ret_Aul.Location = new System.Drawing.Point(119, 185);
            this.ret_Aul.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ret_Aul.Name = "ret_Aul";
            this.ret_Aul.Size = new System.Drawing.Size(29, 20);
            this.ret_Aul.TabIndex = 31;
            this.ret_Aul.Text = "VH";
            // 
            // ret_Cmd
            // 
            this.ret_Cmd.AutoSize = true;
            this.ret_Cmd.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ret_Cmd.Location = new System.Drawing.Point(119, 145);
            this.ret_Cmd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ret_Cmd.Name = "ret_Cmd";
            this.ret_Cmd.Size = new System.Drawing.Size(29, 20);
            this.ret_Cmd.TabIndex = 31;
            this.ret_Cmd.Text = "VH";
            // 
            // ret_Acc
            // 
            this.ret_Acc.AutoSize = true;
            this.ret_Acc.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ret_Acc.Location = new System.Drawing.Point(119, 105);
            this.ret_Acc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ret_Acc.Name = "ret_Acc";
            this.ret_Acc.Size = new System.Drawing.Size(29, 20);
            this.ret_Acc.TabIndex = 31;
            this.ret_Acc.Text = "VH";
            // 
            // ret_Vel
            // 
            this.ret_Vel.AutoSize = true;
            this.ret_Vel.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ret_Vel.Location = new System.Drawing.Point(119, 65);
            this.ret_Vel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ret_Vel.Name = "ret_Vel";
            this.ret_Vel.Size = new System.Drawing.Size(29, 20);
            this.ret_Vel.TabIndex = 31;
            this.ret_Vel.Text = "VH";
            // 
            // ret_AxisState
            // 
            this.ret_AxisState.AutoSize = true;
            this.ret_AxisState.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ret_AxisState.Location = new System.Drawing.Point(119, 25);
            this.ret_AxisState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ret_AxisState.Name = "ret_AxisState";
            this.ret_AxisState.Size = new System.Drawing.Size(49, 20);
            this.ret_AxisState.TabIndex = 31;
            this.ret_AxisState.Text = "停止";
            // 
            // panel_nel
            // 
            this.panel_nel.BackColor = System.Drawing.Color.Gray;
            this.panel_nel.Location = new System.Drawing.Point(125, 460);
            this.panel_nel.Margin = new System.Windows.Forms.Padding(4);
            this.panel_nel.Name = "panel_nel";
            this.panel_nel.Size = new System.Drawing.Size(32, 31);
            this.panel_nel.TabIndex = 21;
            // 
            // lb_NEL_U
            // 
            this.lb_NEL_U.AutoSize = true;
            this.lb_NEL_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_NEL_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_NEL_U.Location = new System.Drawing.Point(12, 466);
            this.lb_NEL_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_NEL_U.Name = "lb_NEL_U";
            this.lb_NEL_U.Size = new System.Drawing.Size(62, 18);
            this.lb_NEL_U.TabIndex = 20;
            this.lb_NEL_U.Text = "负限位";
            // 
            // panel_pel
            // 
            this.panel_pel.BackColor = System.Drawing.Color.Gray;
            this.panel_pel.Location = new System.Drawing.Point(125, 420);
            this.panel_pel.Margin = new System.Windows.Forms.Padding(4);
            this.panel_pel.Name = "panel_pel";
            this.panel_pel.Size = new System.Drawing.Size(32, 31);
            this.panel_pel.TabIndex = 19;
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReset.Location = new System.Drawing.Point(31, 520);
            this.btnReset.Margin = new System.Windows.Forms.Padding(4);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(141, 52);
            this.btnReset.TabIndex = 62;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lb_PEL_U
            // 
            this.lb_PEL_U.AutoSize = true;
            this.lb_PEL_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_PEL_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_PEL_U.Location = new System.Drawing.Point(12, 426);
            this.lb_PEL_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_PEL_U.Name = "lb_PEL_U";
            this.lb_PEL_U.Size = new System.Drawing.Size(62, 18);
            this.lb_PEL_U.TabIndex = 18;
            this.lb_PEL_U.Text = "正限位";
            // 
            // panel_svon
            // 
            this.panel_svon.BackColor = System.Drawing.Color.Gray;
            this.panel_svon.Location = new System.Drawing.Point(125, 380);
            this.panel_svon.Margin = new System.Windows.Forms.Padding(4);
            this.panel_svon.Name = "panel_svon";
            this.panel_svon.Size = new System.Drawing.Size(32, 31);
            this.panel_svon.TabIndex = 17;
            // 
            // lb_SevOn_U
            // 
            this.lb_SevOn_U.AutoSize = true;
            this.lb_SevOn_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_SevOn_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_SevOn_U.Location = new System.Drawing.Point(12, 386);
            this.lb_SevOn_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_SevOn_U.Name = "lb_SevOn_U";
            this.lb_SevOn_U.Size = new System.Drawing.Size(80, 18);
            this.lb_SevOn_U.TabIndex = 16;
            this.lb_SevOn_U.Text = "伺服使能";
            // 
            // panel_org
            // 
            this.panel_org.BackColor = System.Drawing.Color.Gray;
            this.panel_org.Location = new System.Drawing.Point(125, 340);
            this.panel_org.Margin = new System.Windows.Forms.Padding(4);
            this.panel_org.Name = "panel_org";
            this.panel_org.Size = new System.Drawing.Size(32, 31);
            this.panel_org.TabIndex = 15;
            // 
            // lb_ORG_U
            // 
            this.lb_ORG_U.AutoSize = true;
            this.lb_ORG_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_ORG_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_ORG_U.Location = new System.Drawing.Point(12, 346);
            this.lb_ORG_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ORG_U.Name = "lb_ORG_U";
            this.lb_ORG_U.Size = new System.Drawing.Size(80, 18);
            this.lb_ORG_U.TabIndex = 14;
            this.lb_ORG_U.Text = "原点信号";
            // 
            // panel_emg
            // 
            this.panel_emg.BackColor = System.Drawing.Color.Gray;
            this.panel_emg.Location = new System.Drawing.Point(125, 300);
            this.panel_emg.Margin = new System.Windows.Forms.Padding(4);
            this.panel_emg.Name = "panel_emg";
            this.panel_emg.Size = new System.Drawing.Size(32, 31);
            this.panel_emg.TabIndex = 9;
            // 
            // lb_EMG_U
            // 
            this.lb_EMG_U.AutoSize = true;
            this.lb_EMG_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_EMG_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_EMG_U.Location = new System.Drawing.Point(12, 306);
            this.lb_EMG_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_EMG_U.Name = "lb_EMG_U";
            this.lb_EMG_U.Size = new System.Drawing.Size(80, 18);
            this.lb_EMG_U.TabIndex = 8;
            this.lb_EMG_U.Text = "急停信号";
            // 
            // lb_CmdAulDif_U
            // 
            this.lb_CmdAulDif_U.AutoSize = true;
            this.lb_CmdAulDif_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_CmdAulDif_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_CmdAulDif_U.Location = new System.Drawing.Point(12, 226);
            this.lb_CmdAulDif_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_CmdAulDif_U.Name = "lb_CmdAulDif_U";
            this.lb_CmdAulDif_U.Size = new System.Drawing.Size(62, 18);
            this.lb_CmdAulDif_U.TabIndex = 6;
            this.lb_CmdAulDif_U.Text = "位置差";
            // 
            // lb_Aul_U
            // 
            this.lb_Aul_U.AutoSize = true;
            this.lb_Aul_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_Aul_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Aul_U.Location = new System.Drawing.Point(12, 186);
            this.lb_Aul_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Aul_U.Name = "lb_Aul_U";
            this.lb_Aul_U.Size = new System.Drawing.Size(80, 18);
            this.lb_Aul_U.TabIndex = 6;
            this.lb_Aul_U.Text = "实际位置";
            // 
            // lb_Cmd_U
            // 
            this.lb_Cmd_U.AutoSize = true;
            this.lb_Cmd_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_Cmd_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Cmd_U.Location = new System.Drawing.Point(12, 146);
            this.lb_Cmd_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Cmd_U.Name = "lb_Cmd_U";
            this.lb_Cmd_U.Size = new System.Drawing.Size(80, 18);
            this.lb_Cmd_U.TabIndex = 6;
            this.lb_Cmd_U.Text = "理论位置";
            // 
            // lb_Acc_U
            // 
            this.lb_Acc_U.AutoSize = true;
            this.lb_Acc_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_Acc_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Acc_U.Location = new System.Drawing.Point(12, 106);
            this.lb_Acc_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Acc_U.Name = "lb_Acc_U";
            this.lb_Acc_U.Size = new System.Drawing.Size(62, 18);
            this.lb_Acc_U.TabIndex = 6;
            this.lb_Acc_U.Text = "加速度";
            // 
            // lb_Vel_U
            // 
            this.lb_Vel_U.AutoSize = true;
            this.lb_Vel_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_Vel_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Vel_U.Location = new System.Drawing.Point(12, 66);
            this.lb_Vel_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Vel_U.Name = "lb_Vel_U";
            this.lb_Vel_U.Size = new System.Drawing.Size(44, 18);
            this.lb_Vel_U.TabIndex = 6;
            this.lb_Vel_U.Text = "速度";
            // 
            // panel_Alarm
            // 
            this.panel_Alarm.BackColor = System.Drawing.Color.Gray;
            this.panel_Alarm.Location = new System.Drawing.Point(125, 260);
            this.panel_Alarm.Margin = new System.Windows.Forms.Padding(4);
            this.panel_Alarm.Name = "panel_Alarm";
            this.panel_Alarm.Size = new System.Drawing.Size(32, 31);
            this.panel_Alarm.TabIndex = 7;
            // 
            // lb_Status_U
            // 
            this.lb_Status_U.AutoSize = true;
            this.lb_Status_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_Status_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Status_U.Location = new System.Drawing.Point(12, 26);
            this.lb_Status_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Status_U.Name = "lb_Status_U";
            this.lb_Status_U.Size = new System.Drawing.Size(44, 18);
            this.lb_Status_U.TabIndex = 6;
            this.lb_Status_U.Text = "状态";
            // 
            // lb_Alarm_U
            // 
            this.lb_Alarm_U.AutoSize = true;
            this.lb_Alarm_U.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lb_Alarm_U.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Alarm_U.Location = new System.Drawing.Point(12, 266);
            this.lb_Alarm_U.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Alarm_U.Name = "lb_Alarm_U";
            this.lb_Alarm_U.Size = new System.Drawing.Size(80, 18);
            this.lb_Alarm_U.TabIndex = 6;
            this.lb_Alarm_U.Text = "伺服报警";
            // 
            // btn_Test
            // 
            this.btn_Test.Location = new System.Drawing.Point(32, 494);
            this.btn_Test.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(131, 41);
            this.btn_Test.TabIndex = 1;
            this.btn_Test.Text = "test";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new System.EventHandler(this.button2_Click_2);
            // 
            // btn_cfg
            // 
            this.btn_cfg.Location = new System.Drawing.Point(32, 430);
            this.btn_cfg.Margin = new System.Windows.Forms.Padding(4);
            this.btn_cfg.Name = "btn_cfg";
            this.btn_cfg.Size = new System.Drawing.Size(131, 41);
            this.btn_cfg.TabIndex = 1;
            this.btn_cfg.Text = "配置";
            this.btn_cfg.UseVisualStyleBackColor = true;
            this.btn_cfg.Click += new System.EventHandler(this.btn_cfg_Click);
            // 
            // btn_5
            // 
            this.btn_5.Location = new System.Drawing.Point(32, 228);
            this.btn_5.Margin = new System.Windows.Forms.Padding(4);
            this.btn_5.Name = "btn_5";
            this.btn_5.Size = new System.Drawing.Size(131, 41);
            this.btn_5.TabIndex = 1;
            this.btn_5.Text = "5轴";
            this.btn_5.UseVisualStyleBackColor = true;
            this.btn_5.Click += new System.EventHandler(this.btn_5_Click);
            // 
            // btn_1
            // 
            this.btn_1.Location = new System.Drawing.Point(32, 38);
            this.btn_1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_1.Name = "btn_1";
            this.btn_1.Size = new System.Drawing.Size(131, 41);
            this.btn_1.TabIndex = 1;
            this.btn_1.Text = "1轴";
            this.btn_1.UseVisualStyleBackColor = true;
            this.btn_1.Click += new System.EventHandler(this.btn_1_Click);
            // 
            // gb_PTP
            // 
            this.gb_PTP.Controls.Add(this.textBoxPos);
            this.gb_PTP.Controls.Add(this.radioButtonAxisAbs);
            this.gb_PTP.Controls.Add(this.btnPtP);
            this.gb_PTP.Controls.Add(this.radioButtonAxisRel);
            this.gb_PTP.Controls.Add(this.lb_TarPos);
            this.gb_PTP.Controls.Add(this.btnStop);
            this.gb_PTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.gb_PTP.ForeColor = System.Drawing.Color.Black;
            this.gb_PTP.Location = new System.Drawing.Point(224, 365);
            this.gb_PTP.Margin = new System.Windows.Forms.Padding(4);
            this.gb_PTP.Name = "gb_PTP";
            this.gb_PTP.Padding = new System.Windows.Forms.Padding(4);
            this.gb_PTP.Size = new System.Drawing.Size(411, 252);
            this.gb_PTP.TabIndex = 70;
            this.gb_PTP.TabStop = false;
            this.gb_PTP.Text = "点对点运动";
            // 
            // textBoxPos
            // 
            this.textBoxPos.Location = new System.Drawing.Point(211, 51);
            this.textBoxPos.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPos.Name = "textBoxPos";
            this.textBoxPos.Size = new System.Drawing.Size(179, 37);
            this.textBoxPos.TabIndex = 64;
            // 
            // radioButtonAxisAbs
            // 
            this.radioButtonAxisAbs.AutoSize = true;
            this.radioButtonAxisAbs.Checked = true;
            this.radioButtonAxisAbs.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.radioButtonAxisAbs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonAxisAbs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonAxisAbs.Location = new System.Drawing.Point(43, 170);
            this.radioButtonAxisAbs.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonAxisAbs.Name = "radioButtonAxisAbs";
            this.radioButtonAxisAbs.Size = new System.Drawing.Size(143, 35);
            this.radioButtonAxisAbs.TabIndex = 3;
            this.radioButtonAxisAbs.TabStop = true;
            this.radioButtonAxisAbs.Text = "绝对运动";
            this.radioButtonAxisAbs.UseVisualStyleBackColor = true;
            this.radioButtonAxisAbs.Click += new System.EventHandler(this.radioButtonAxisAbs_Click);
            // 
            // btnPtP
            // 
            this.btnPtP.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnPtP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPtP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPtP.Location = new System.Drawing.Point(216, 108);
            this.btnPtP.Margin = new System.Windows.Forms.Padding(4);
            this.btnPtP.Name = "btnPtP";
            this.btnPtP.Size = new System.Drawing.Size(128, 52);
            this.btnPtP.TabIndex = 2;
            this.btnPtP.Text = "运行";
            this.btnPtP.UseVisualStyleBackColor = true;
            this.btnPtP.Click += new System.EventHandler(this.btnPtP_Click);
            // 
            // radioButtonAxisRel
            // 
            this.radioButtonAxisRel.AutoSize = true;
            this.radioButtonAxisRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.radioButtonAxisRel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonAxisRel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonAxisRel.Location = new System.Drawing.Point(47, 116);
            this.radioButtonAxisRel.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonAxisRel.Name = "radioButtonAxisRel";
            this.radioButtonAxisRel.Size = new System.Drawing.Size(143, 35);
            this.radioButtonAxisRel.TabIndex = 2;
            this.radioButtonAxisRel.TabStop = true;
            this.radioButtonAxisRel.Text = "相对运动";
            this.radioButtonAxisRel.UseVisualStyleBackColor = true;
            this.radioButtonAxisRel.Click += new System.EventHandler(this.radioButtonAxisRel_Click);
            // 
            // lb_TarPos
            // 
            this.lb_TarPos.AutoSize = true;
            this.lb_TarPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.lb_TarPos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb_TarPos.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_TarPos.Location = new System.Drawing.Point(36, 54);
            this.lb_TarPos.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_TarPos.Name = "lb_TarPos";
            this.lb_TarPos.Size = new System.Drawing.Size(130, 31);
            this.lb_TarPos.TabIndex = 1;
            this.lb_TarPos.Text = "运动位置:";
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnStop.Location = new System.Drawing.Point(216, 171);
            this.btnStop.Margin = new System.Windows.Forms.Padding(4);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(128, 52);
            this.btnStop.TabIndex = 63;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btn_6
            // 
            this.btn_6.Location = new System.Drawing.Point(32, 274);
            this.btn_6.Margin = new System.Windows.Forms.Padding(4);
            this.btn_6.Name = "btn_6";
            this.btn_6.Size = new System.Drawing.Size(131, 41);
            this.btn_6.TabIndex = 1;
            this.btn_6.Text = "6轴";
            this.btn_6.UseVisualStyleBackColor = true;
            this.btn_6.Click += new System.EventHandler(this.btn_6_Click);
            // 
            // btn_2
            // 
            this.btn_2.Location = new System.Drawing.Point(32, 84);
            this.btn_2.Margin = new System.Windows.Forms.Padding(4);
            this.btn_2.Name = "btn_2";
            this.btn_2.Size = new System.Drawing.Size(131, 41);
            this.btn_2.TabIndex = 1;
            this.btn_2.Text = "2轴";
            this.btn_2.UseVisualStyleBackColor = true;
            this.btn_2.Click += new System.EventHandler(this.btn_2_Click);
            // 
            // gb_SetSpeed
            // 
            this.gb_SetSpeed.Controls.Add(this.tb_Speed);
            this.gb_SetSpeed.Controls.Add(this.tb_Acc);
            this.gb_SetSpeed.Controls.Add(this.lb_Speed);
            this.gb_SetSpeed.Controls.Add(this.label50);
            this.gb_SetSpeed.Controls.Add(this.label49);
            this.gb_SetSpeed.Controls.Add(this.lb_Acc);
            this.gb_SetSpeed.Controls.Add(this.btn_Set);
            this.gb_SetSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.gb_SetSpeed.ForeColor = System.Drawing.Color.Black;
            this.gb_SetSpeed.Location = new System.Drawing.Point(223, 24);
            this.gb_SetSpeed.Margin = new System.Windows.Forms.Padding(4);
            this.gb_SetSpeed.Name = "gb_SetSpeed";
            this.gb_SetSpeed.Padding = new System.Windows.Forms.Padding(4);
            this.gb_SetSpeed.Size = new System.Drawing.Size(412, 194);
            this.gb_SetSpeed.TabIndex = 69;
            this.gb_SetSpeed.TabStop = false;
            this.gb_SetSpeed.Text = "速度设置";
            // 
            // tb_Speed
            // 
            this.tb_Speed.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_Speed.Location = new System.Drawing.Point(121, 34);
            this.tb_Speed.Margin = new System.Windows.Forms.Padding(4);
            this.tb_Speed.Name = "tb_Speed";
            this.tb_Speed.Size = new System.Drawing.Size(132, 35);
            this.tb_Speed.TabIndex = 2;
            // 
            // tb_Acc
            // 
            this.tb_Acc.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_Acc.Location = new System.Drawing.Point(121, 75);
            this.tb_Acc.Margin = new System.Windows.Forms.Padding(4);
            this.tb_Acc.Name = "tb_Acc";
            this.tb_Acc.Size = new System.Drawing.Size(132, 35);
            this.tb_Acc.TabIndex = 2;
            // 
            // lb_Speed
            // 
            this.lb_Speed.AutoSize = true;
            this.lb_Speed.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Speed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Speed.Location = new System.Drawing.Point(55, 40);
            this.lb_Speed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Speed.Name = "lb_Speed";
            this.lb_Speed.Size = new System.Drawing.Size(58, 24);
            this.lb_Speed.TabIndex = 0;
            this.lb_Speed.Text = "速度";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label50.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label50.Location = new System.Drawing.Point(263, 81);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(94, 24);
            this.label50.TabIndex = 1;
            this.label50.Text = "PPU/S*2";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label49.Location = new System.Drawing.Point(263, 38);
            this.label49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(70, 24);
            this.label49.TabIndex = 1;
            this.label49.Text = "PPU/S";
            // 
            // lb_Acc
            // 
            this.lb_Acc.AutoSize = true;
            this.lb_Acc.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Acc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_Acc.Location = new System.Drawing.Point(27, 80);
            this.lb_Acc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Acc.Name = "lb_Acc";
            this.lb_Acc.Size = new System.Drawing.Size(82, 24);
            this.lb_Acc.TabIndex = 1;
            this.lb_Acc.Text = "加速度";
            // 
            // btn_Set
            // 
            this.btn_Set.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btn_Set.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Set.Location = new System.Drawing.Point(121, 128);
            this.btn_Set.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Set.Name = "btn_Set";
            this.btn_Set.Size = new System.Drawing.Size(141, 52);
            this.btn_Set.TabIndex = 62;
            this.btn_Set.Text = "设置";
            this.btn_Set.UseVisualStyleBackColor = true;
            this.btn_Set.Click += new System.EventHandler(this.btn_Set_Click);
            // 
            // gb_Move
            // 
            this.gb_Move.Controls.Add(this.BtnAxisRightMove);
            this.gb_Move.Controls.Add(this.BtnAxisLeftMove);
            this.gb_Move.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.gb_Move.ForeColor = System.Drawing.Color.Black;
            this.gb_Move.Location = new System.Drawing.Point(223, 226);
            this.gb_Move.Margin = new System.Windows.Forms.Padding(4);
            this.gb_Move.Name = "gb_Move";
            this.gb_Move.Padding = new System.Windows.Forms.Padding(4);
            this.gb_Move.Size = new System.Drawing.Size(412, 122);
            this.gb_Move.TabIndex = 69;
            this.gb_Move.TabStop = false;
            this.gb_Move.Text = "连续运动操作";
            // 
            // BtnAxisRightMove
            // 
            this.BtnAxisRightMove.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.BtnAxisRightMove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnAxisRightMove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnAxisRightMove.Location = new System.Drawing.Point(217, 38);
            this.BtnAxisRightMove.Margin = new System.Windows.Forms.Padding(4);
            this.BtnAxisRightMove.Name = "BtnAxisRightMove";
            this.BtnAxisRightMove.Size = new System.Drawing.Size(175, 64);
            this.BtnAxisRightMove.TabIndex = 5;
            this.BtnAxisRightMove.Text = ">>";
            this.BtnAxisRightMove.UseVisualStyleBackColor = true;
            this.BtnAxisRightMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnAxisRightMove_MouseDown);
            this.BtnAxisRightMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnAxisRightMove_MouseUp);
            // 
            // BtnAxisLeftMove
            // 
            this.BtnAxisLeftMove.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.BtnAxisLeftMove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnAxisLeftMove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnAxisLeftMove.Location = new System.Drawing.Point(20, 38);
            this.BtnAxisLeftMove.Margin = new System.Windows.Forms.Padding(4);
            this.BtnAxisLeftMove.Name = "BtnAxisLeftMove";
            this.BtnAxisLeftMove.Size = new System.Drawing.Size(176, 64);
            this.BtnAxisLeftMove.TabIndex = 4;
            this.BtnAxisLeftMove.Text = "<<";
            this.BtnAxisLeftMove.UseVisualStyleBackColor = true;
            this.BtnAxisLeftMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnAxisLeftMove_MouseDown);
            this.BtnAxisLeftMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnAxisLeftMove_MouseUp);
            // 
            // btn_7
            // 
            this.btn_7.Location = new System.Drawing.Point(32, 320);
            this.btn_7.Margin = new System.Windows.Forms.Padding(4);
            this.btn_7.Name = "btn_7";
            this.btn_7.Size = new System.Drawing.Size(131, 41);
            this.btn_7.TabIndex = 1;
            this.btn_7.Text = "7轴";
            this.btn_7.UseVisualStyleBackColor = true;
            this.btn_7.Click += new System.EventHandler(this.btn_7_Click);
            // 
            // btn_8
            // 
            this.btn_8.Location = new System.Drawing.Point(32, 366);
            this.btn_8.Margin = new System.Windows.Forms.Padding(4);
            this.btn_8.Name = "btn_8";
            this.btn_8.Size = new System.Drawing.Size(131, 41);
            this.btn_8.TabIndex = 1;
            this.btn_8.Text = "8轴";
            this.btn_8.UseVisualStyleBackColor = true;
            this.btn_8.Click += new System.EventHandler(this.btn_8_Click);
            // 
            // btn_3
            // 
            this.btn_3.Location = new System.Drawing.Point(32, 130);
            this.btn_3.Margin = new System.Windows.Forms.Padding(4);
            this.btn_3.Name = "btn_3";
            this.btn_3.Size = new System.Drawing.Size(131, 41);
            this.btn_3.TabIndex = 1;
            this.btn_3.Text = "3轴";
            this.btn_3.UseVisualStyleBackColor = true;
            this.btn_3.Click += new System.EventHandler(this.btn_3_Click);
            // 
            // btn_4
            // 
            this.btn_4.Location = new System.Drawing.Point(32, 176);
            this.btn_4.Margin = new System.Windows.Forms.Padding(4);
            this.btn_4.Name = "btn_4";
            this.btn_4.Size = new System.Drawing.Size(131, 41);
            this.btn_4.TabIndex = 1;
            this.btn_4.Text = "4轴";
            this.btn_4.UseVisualStyleBackColor = true;
            this.btn_4.Click += new System.EventHandler(this.btn_4_Click);
            // 
            // gb_PPUSet
            // 
            this.gb_PPUSet.Controls.Add(this.btn_NoBack_4);
            this.gb_PPUSet.Controls.Add(this.btn_NoBack_3);
            this.gb_PPUSet.Controls.Add(this.btn_NoBack_2);
            this.gb_PPUSet.Controls.Add(this.btn_NoBack_1);
            this.gb_PPUSet.Controls.Add(this.btn_HaveBack_4);
            this.gb_PPUSet.Controls.Add(this.btn_HaveBack_3);
            this.gb_PPUSet.Controls.Add(this.btn_HaveBack_2);
            this.gb_PPUSet.Controls.Add(this.btn_HaveBack_1);
            this.gb_PPUSet.Controls.Add(this.label28);
            this.gb_PPUSet.Controls.Add(this.lb_XPPU);
            this.gb_PPUSet.Controls.Add(this.tb_PPU_9);
            this.gb_PPUSet.Controls.Add(this.btn_Save);
            this.gb_PPUSet.Controls.Add(this.lb_YPPU);
            this.gb_PPUSet.Controls.Add(this.lb_ZPPU);
            this.gb_PPUSet.Controls.Add(this.lb_UPPU);
            this.gb_PPUSet.Controls.Add(this.tb_PPU_4);
            this.gb_PPUSet.Controls.Add(this.tb_PPU_3);
            this.gb_PPUSet.Controls.Add(this.lb_CbeltPPU);
            this.gb_PPUSet.Controls.Add(this.tb_PPU_2);
            this.gb_PPUSet.Controls.Add(this.tb_PPU_1);
            this.gb_PPUSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_PPUSet.Location = new System.Drawing.Point(0, 0);
            this.gb_PPUSet.Margin = new System.Windows.Forms.Padding(4);
            this.gb_PPUSet.Name = "gb_PPUSet";
            this.gb_PPUSet.Padding = new System.Windows.Forms.Padding(4);
            this.gb_PPUSet.Size = new System.Drawing.Size(1476, 706);
            this.gb_PPUSet.TabIndex = 3;
            this.gb_PPUSet.TabStop = false;
            this.gb_PPUSet.Text = "1mm对应的脉冲数据";
            // 
            // btn_NoBack_4
            // 
            this.btn_NoBack_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_NoBack_4.Location = new System.Drawing.Point(245, 197);
            this.btn_NoBack_4.Margin = new System.Windows.Forms.Padding(4);
            this.btn_NoBack_4.Name = "btn_NoBack_4";
            this.btn_NoBack_4.Size = new System.Drawing.Size(36, 29);
            this.btn_NoBack_4.TabIndex = 19;
            this.btn_NoBack_4.Text = "无";
            this.btn_NoBack_4.UseVisualStyleBackColor = true;
            this.btn_NoBack_4.Click += new System.EventHandler(this.btn_NoBack_4_Click);
            // 
            // btn_NoBack_3
            // 
            this.btn_NoBack_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_NoBack_3.Location = new System.Drawing.Point(245, 156);
            this.btn_NoBack_3.Margin = new System.Windows.Forms.Padding(4);
            this.btn_NoBack_3.Name = "btn_NoBack_3";
            this.btn_NoBack_3.Size = new System.Drawing.Size(36, 29);
            this.btn_NoBack_3.TabIndex = 18;
            this.btn_NoBack_3.Text = "无";
            this.btn_NoBack_3.UseVisualStyleBackColor = true;
            this.btn_NoBack_3.Click += new System.EventHandler(this.btn_NoBack_3_Click);
            // 
            // btn_NoBack_2
            // 
            this.btn_NoBack_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_NoBack_2.Location = new System.Drawing.Point(245, 102);
            this.btn_NoBack_2.Margin = new System.Windows.Forms.Padding(4);
            this.btn_NoBack_2.Name = "btn_NoBack_2";
            this.btn_NoBack_2.Size = new System.Drawing.Size(36, 29);
            this.btn_NoBack_2.TabIndex = 17;
            this.btn_NoBack_2.Text = "无";
            this.btn_NoBack_2.UseVisualStyleBackColor = true;
            this.btn_NoBack_2.Click += new System.EventHandler(this.btn_NoBack_2_Click);
            // 
            // btn_NoBack_1
            // 
            this.btn_NoBack_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_NoBack_1.Location = new System.Drawing.Point(245, 56);
            this.btn_NoBack_1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_NoBack_1.Name = "btn_NoBack_1";
            this.btn_NoBack_1.Size = new System.Drawing.Size(36, 29);
            this.btn_NoBack_1.TabIndex = 23;
            this.btn_NoBack_1.Text = "无";
            this.btn_NoBack_1.UseVisualStyleBackColor = true;
            this.btn_NoBack_1.Click += new System.EventHandler(this.btn_NoBack_1_Click);
            // 
            // btn_HaveBack_4
            // 
            this.btn_HaveBack_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_HaveBack_4.Location = new System.Drawing.Point(201, 197);
            this.btn_HaveBack_4.Margin = new System.Windows.Forms.Padding(4);
            this.btn_HaveBack_4.Name = "btn_HaveBack_4";
            this.btn_HaveBack_4.Size = new System.Drawing.Size(36, 29);
            this.btn_HaveBack_4.TabIndex = 11;
            this.btn_HaveBack_4.Text = "有";
            this.btn_HaveBack_4.UseVisualStyleBackColor = true;
            this.btn_HaveBack_4.Click += new System.EventHandler(this.btn_HaveBack_4_Click);
            // 
            // btn_HaveBack_3
            // 
            this.btn_HaveBack_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_HaveBack_3.Location = new System.Drawing.Point(201, 156);
            this.btn_HaveBack_3.Margin = new System.Windows.Forms.Padding(4);
            this.btn_HaveBack_3.Name = "btn_HaveBack_3";
            this.btn_HaveBack_3.Size = new System.Drawing.Size(36, 29);
            this.btn_HaveBack_3.TabIndex = 10;
            this.btn_HaveBack_3.Text = "有";
            this.btn_HaveBack_3.UseVisualStyleBackColor = true;
            this.btn_HaveBack_3.Click += new System.EventHandler(this.btn_HaveBack_3_Click);
            // 
            // btn_HaveBack_2
            // 
            this.btn_HaveBack_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_HaveBack_2.Location = new System.Drawing.Point(201, 102);
            this.btn_HaveBack_2.Margin = new System.Windows.Forms.Padding(4);
            this.btn_HaveBack_2.Name = "btn_HaveBack_2";
            this.btn_HaveBack_2.Size = new System.Drawing.Size(36, 29);
            this.btn_HaveBack_2.TabIndex = 9;
            this.btn_HaveBack_2.Text = "有";
            this.btn_HaveBack_2.UseVisualStyleBackColor = true;
            this.btn_HaveBack_2.Click += new System.EventHandler(this.btn_HaveBack_2_Click);
            // 
            // btn_HaveBack_1
            // 
            this.btn_HaveBack_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_HaveBack_1.Location = new System.Drawing.Point(201, 56);
            this.btn_HaveBack_1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_HaveBack_1.Name = "btn_HaveBack_1";
            this.btn_HaveBack_1.Size = new System.Drawing.Size(36, 29);
            this.btn_HaveBack_1.TabIndex = 15;
            this.btn_HaveBack_1.Text = "有";
            this.btn_HaveBack_1.UseVisualStyleBackColor = true;
            this.btn_HaveBack_1.Click += new System.EventHandler(this.btn_HaveBack_1_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(217, 22);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(82, 15);
            this.label28.TabIndex = 8;
            this.label28.Text = "是否有反馈";
            // 
            // lb_XPPU
            // 
            this.lb_XPPU.AutoSize = true;
            this.lb_XPPU.Location = new System.Drawing.Point(8, 62);
            this.lb_XPPU.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_XPPU.Name = "lb_XPPU";
            this.lb_XPPU.Size = new System.Drawing.Size(46, 15);
            this.lb_XPPU.TabIndex = 0;
            this.lb_XPPU.Text = "X-1轴";
            // 
            // tb_PPU_9
            // 
            this.tb_PPU_9.Location = new System.Drawing.Point(73, 245);
            this.tb_PPU_9.Margin = new System.Windows.Forms.Padding(4);
            this.tb_PPU_9.Name = "tb_PPU_9";
            this.tb_PPU_9.Size = new System.Drawing.Size(120, 25);
            this.tb_PPU_9.TabIndex = 2;
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(35, 333);
            this.btn_Save.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(131, 41);
            this.btn_Save.TabIndex = 1;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // lb_YPPU
            // 
            this.lb_YPPU.AutoSize = true;
            this.lb_YPPU.Location = new System.Drawing.Point(8, 109);
            this.lb_YPPU.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_YPPU.Name = "lb_YPPU";
            this.lb_YPPU.Size = new System.Drawing.Size(46, 15);
            this.lb_YPPU.TabIndex = 0;
            this.lb_YPPU.Text = "Y-2轴";
            // 
            // lb_ZPPU
            // 
            this.lb_ZPPU.AutoSize = true;
            this.lb_ZPPU.Location = new System.Drawing.Point(8, 162);
            this.lb_ZPPU.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ZPPU.Name = "lb_ZPPU";
            this.lb_ZPPU.Size = new System.Drawing.Size(46, 15);
            this.lb_ZPPU.TabIndex = 0;
            this.lb_ZPPU.Text = "Z-3轴";
            // 
            // lb_UPPU
            // 
            this.lb_UPPU.AutoSize = true;
            this.lb_UPPU.Location = new System.Drawing.Point(8, 204);
            this.lb_UPPU.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_UPPU.Name = "lb_UPPU";
            this.lb_UPPU.Size = new System.Drawing.Size(46, 15);
            this.lb_UPPU.TabIndex = 0;
            this.lb_UPPU.Text = "U-4轴";
            // 
            // tb_PPU_4
            // 
            this.tb_PPU_4.Location = new System.Drawing.Point(73, 199);
            this.tb_PPU_4.Margin = new System.Windows.Forms.Padding(4);
            this.tb_PPU_4.Name = "tb_PPU_4";
            this.tb_PPU_4.Size = new System.Drawing.Size(120, 25);
            this.tb_PPU_4.TabIndex = 2;
            // 
            // tb_PPU_3
            // 
            this.tb_PPU_3.Location = new System.Drawing.Point(73, 158);
            this.tb_PPU_3.Margin = new System.Windows.Forms.Padding(4);
            this.tb_PPU_3.Name = "tb_PPU_3";
            this.tb_PPU_3.Size = new System.Drawing.Size(120, 25);
            this.tb_PPU_3.TabIndex = 2;
            // 
            // lb_CbeltPPU
            // 
            this.lb_CbeltPPU.AutoSize = true;
            this.lb_CbeltPPU.Location = new System.Drawing.Point(8, 250);
            this.lb_CbeltPPU.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_CbeltPPU.Name = "lb_CbeltPPU";
            this.lb_CbeltPPU.Size = new System.Drawing.Size(60, 15);
            this.lb_CbeltPPU.TabIndex = 0;
            this.lb_CbeltPPU.Text = "刚毛9轴";
            // 
            // tb_PPU_2
            // 
            this.tb_PPU_2.Location = new System.Drawing.Point(73, 104);
            this.tb_PPU_2.Margin = new System.Windows.Forms.Padding(4);
            this.tb_PPU_2.Name = "tb_PPU_2";
            this.tb_PPU_2.Size = new System.Drawing.Size(120, 25);
            this.tb_PPU_2.TabIndex = 2;
            // 
            // tb_PPU_1
            // 
            this.tb_PPU_1.Location = new System.Drawing.Point(73, 58);
            this.tb_PPU_1.Margin = new System.Windows.Forms.Padding(4);
            this.tb_PPU_1.Name = "tb_PPU_1";
            this.tb_PPU_1.Size = new System.Drawing.Size(120, 25);
            this.tb_PPU_1.TabIndex = 2;
            // 
            // HardWareSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1484, 735);
            this.Controls.Add(this.tabControl1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HardWareSet";
            this.Text = "HardWareSet";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HardWareSet_FormClosed);
            this.Load += new System.EventHandler(this.HardWareSet_Load);
            this.Shown += new System.EventHandler(this.HardWareSet_Shown);
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GV_DI)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GV_DO)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.gb_AxisCtrl.ResumeLayout(false);
            this.gp_Axis4.ResumeLayout(false);
            this.gp_Axis4.PerformLayout();
            this.gb_PTP.ResumeLayout(false);
            this.gb_PTP.PerformLayout();
            this.gb_SetSpeed.ResumeLayout(false);
            this.gb_SetSpeed.PerformLayout();
            this.gb_Move.ResumeLayout(false);
            this.gb_PPUSet.ResumeLayout(false);
            this.gb_PPUSet.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
