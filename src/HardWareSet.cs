/*
 * Configures and drives the cutting machine's hardware from a Windows Forms dialog. It holds
 * shared static handles for every digital input and output, jog, point-to-point, stop and reset
 * handlers for one chosen axis, and routines that open, reset and configure either of two
 * motion-card families and their extension IO cards. The family is chosen by Global.CurCard on
 * every call. SelectedAxis, _speed and _acc are the state shared by the motion handlers: the axis
 * buttons and btn_Set_Click write them, and the move handlers read them. OpenMotionCard and
 * OpenIOCard_new report success as a bool and an open flag. ReadDIGroup_IOCard packs the inputs of
 * all extension cards into one 64-bit value.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using adtoCommon;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        /// <summary>
        /// 坐标系，机器人具有两个坐标系：世界坐标系和平台坐标系
        /// 机器人的坐标系定义为坐标系0（world），坐标系1（P1坐标系）
        /// </summary>
        public short coordinate = 1;
        public double ADC_MAXValue = 12.0;
        /// <summary>
        /// Axis numbers 1 to 8 match the case labels in ishavebianmaqi and the speed caps in
        /// btn_Set_Click. The btn_1 to btn_8 handlers store these values in SelectedAxis.
        /// </summary>
        public const short XAXIS = 1;
        public const short YAXIS = 2;
        public const short ZAXIS = 3;
        public const short UAXIS = 4;
        public const short AAXIS = 5;
        public const short BAXIS = 6;
        public const short CAXIS = 7;
        public const short DAXIS = 8;
        /// <summary>
        /// CbeltAXIS and Coordinate1 both equal 9, so they cannot both be case labels in one
        /// switch. ishavebianmaqi returns false for 9.
        /// </summary>
        public const short CbeltAXIS = 9;
        public const short Coordinate1 = 9;
        public const short Coordinate2 = 10;
        private static string curRowContext;
        /// <summary>
        /// Static event, so every HardWareSet instance shares one subscriber list.
        /// </summary>
        public static event AlarmMsgHelper AlarmMsg; 
        private IniFile inifile_IOCard;
        #region IO列表定义
        /// <summary>
        /// The input handles are static, so all instances and other classes read the same MyDI
        /// objects. They are null until something assigns them.
        /// </summary>
        public static MyDI DI_Head_Knife_UPPos;            //刀具上限位
        public static MyDI DI_Head_Knife_DownPos;          //刀具下限位
        public static MyDI DI_Head_PuncheHole_UPPos;       //钉孔机上限位
        public static MyDI DI_Head_PuncheHole_DownPos;     //钉孔机下限位
        public static MyDI DI_Head_GrindingwheelBackPos;   //砂轮退出
        public static MyDI DI_Head_CoolKnifeBackPos;       //冷却刀退出限位
        public static MyDI DI_Head_ClothPress_UPPos;       //放料压板上限位感应
        public static MyDI DI_Head_PunchedPoleMotorFault;  //钉孔机伺服异常
        public static MyDI DI_Head_GrindingwheelMotorFault;//磨刀电机异常
        //DI_YPlatform
        public static MyDI DI_YPlatform_StartBtn;                 //启动
        public static MyDI DI_YPlatform_CutSet;                   //切割模式设置
        public static MyDI DI_YPlatform_XPDirectionBtn;           //X+移动
        public static MyDI DI_YPlatform_XNDirectionBtn;           //X-移动
        public static MyDI DI_YPlatform_YPDirectionBtn;           //Y+移动
        public static MyDI DI_YPlatform_YNDirectionBtn;           //Y-移动
        public static MyDI DI_YPlatform_CodeNumFirBit;            //输入班组代码
        public static MyDI DI_YPlatform_CodeNumSecBit;            //输入班组代码
        public static MyDI DI_YPlatform_CodeNumThrBit;            //输入班组代码
        public static MyDI DI_YPlatform_CodeNumFourBit;           //输入班组代码
        public static MyDI DI_YPlatform_HandBtn;                  //手动
        public static MyDI DI_YPlatform_TransformBtn;             //切换
        public static MyDI DI_YPlatform_CancelBtn;                //取消
        public static MyDI DI_YPlatform_PreventImpactBtn;         //防撞检测
        public static MyDI DI_YPlatform_PreventImpactBtn_2;         //防撞检测
        //DI_CBelt
        public static MyDI DI_CBelt_MoveCWBtn;                    //入口皮带手动顺时针
        public static MyDI DI_CBelt_MoveCCWBtn;                   //入口皮带手动逆时针
        public static MyDI DI_CBelt_MoveStopBtn;                  //入口皮带停止
        public static MyDI DI_CBelt_ORGBtn;                       //入口皮带归零
        public static MyDI DI_CBelt_SizeBtn;                      //入口皮带定长
        public static MyDI DI_CBelt_StopPos;                      //输送带停止感应
        public static MyDI DI_CBelt_FootBtnSlow;                  //入口皮带慢速
        public static MyDI DI_CBelt_FootBtnFast;                  //入口皮带快速
        public static MyDI DI_CBelt_Fault;                  //入口皮带故障
        public static MyDI DI_Vaccum_Fault;                  //真空故障
        //DI_Vacuum
        public static MyDI DI_Vacuum_MoveNomal;                   //真空泵常规档位
        //DI_TidyTable
        public static MyDI DI_TidyTableType2_LianDongMoveBtn;     //整理台模组二联动手动
        public static MyDI DI_TidyTableType2_DanDongMoveBtn;      //整理台模组二单动手动
        public static MyDI DI_TidyTable_SynMoveBtn;               //整理台联动手动
        public static MyDI DI_TidyTable_MoveCW;                   //整理台顺时针
        public static MyDI DI_TidyTable_MoveCCW;                  //整理台逆时针
        public static MyDI DI_TidyTable_Stop;                     //整理台停止
        public static MyDI DI_TidyTable_FootBtnSlow;              //整理台慢速
        public static MyDI DI_TidyTable_FootBtnFast;              //整理台快速
        public static MyDI DI_TidyTable_Fault;                  //整理台故障
        //DI_Other
        public static MyDI DI_Machine_AirPresureNotEnough;        //整机气压不足
        //DI_PC
        public static MyDI DI_PC_PowerON;                         //电脑电源开
        //DI_FeedTable
        public static MyDI DI_FeedTable_SynMoveBtn;               //收料台联动手动
        public static MyDI DI_FeedTable_MoveCW;                   //收料台顺时针
        public static MyDI DI_FeedTable_MoveCCW;                  //收料台逆时针
        public static MyDI DI_FeedTable_Stop;                     //收料台停止
        public static MyDI DI_FeedTable_FootBtnSlow;              //收料台慢速
        public static MyDI DI_FeedTable_FootBtnFast;              //收料台快速
        public static MyDI DI_FeedTable_Fault;                  //整理台故障
        #endregion

        #region DO
        //DO_Head
        public static MyDO DO_Head_Knife_Down;                    //刀具下降
        public static MyDO DO_Head_PuncheHole_Down;               //钉孔机下降
        public static MyDO DO_Head_PoleMotorMove;                 //磨刀电机
        public static MyDO DO_Head_Platen_Down;                   //磨刀台下降
        public static MyDO DO_Head_Grind;                         //磨刀
        public static MyDO DO_Head_GrindingwheelMove;             //砂轮上升和下降
        public static MyDO DO_Head_LockPlaten;                    //放料压板
        public static MyDO DO_Head_GrindingwheelMoveBack;         //砂轮退和进
        public static MyDO DO_Head_Grind_Lock;                    //磨刀松紧
        //DO_YPlatform
        public static MyDO DO_YPlatform_CutBtnLamp;               //切割灯
        public static MyDO DO_YPlatform_StartBtnLamp;             //开始启动灯
        public static MyDO DO_YPlatform_HighSpeedBtnLamp;         //切割操作面板的高速灯
        public static MyDO DO_YPlatform_CancleBtnLamp;            //取消灯
        //DO_CBelt
        public static MyDO DO_CBelt_OrgBtnLamp;                   //入口皮带归零灯
        public static MyDO DO_CBelt_SizeBtnLamp;                  //入口皮带定长灯
        public static MyDO DO_CBelt_MoveCWLamp;                   //入口皮带正转光
        public static MyDO DO_CBelt_MoveCCWLamp;                  //入口皮带反转光
        public static MyDO DO_CBelt_StopBtnLamp;                  //入口皮带停止灯
        public static MyDO DO_CBelt_MoveCW;                       //入口皮带正转
        public static MyDO DO_CBelt_MoveCCW;                      //入口皮带反转
        public static MyDO DO_CBelt_MoveFast;                     //入口皮带快速
        public static MyDO DO_CBelt_UpPlasic;                     //入口皮带抬升

        //DO_TidyTable
        public static MyDO DO_TidyTable_MoveCW;                   //整理台正转
        public static MyDO DO_TidyTable_MoveCCW;                  //整理台反转
        public static MyDO DO_TidyTable_MoveFast;                 //整理台快速
        public static MyDO DO_TidyTable_MoveBackLamp;              //整理台正转光
        public static MyDO DO_TidyTable_MoveLamp;                 //整理台反转光
        public static MyDO DO_TidyTable_StopBtnLamp;              //整理台停止灯
        public static MyDO DO_TidyTableType2_LianDongBtnLamp;     //模块二联动灯
        public static MyDO DO_TidyTableType2_DanDongBtnLamp;      //模块二单动灯
        //DO_FeedTable
        public static MyDO DO_FeedTable_MoveCW;                   //收料台正转
        public static MyDO DO_FeedTable_MoveCCW;                  //收料台反转
        public static MyDO DO_FeedTable_MoveFast;                 //收料台快速
        public static MyDO DO_FeedTable_MoveBackLamp;              //收料台正转光
        public static MyDO DO_FeedTable_MoveLamp;                 //收料台反转光
        public static MyDO DO_FeedTable_StopBtnLamp;              //收料台停止灯
        //DO_Vacuum
        public static MyDO DO_Vacuum_IntakeValve;                 //吸气票
        public static MyDO DO_Vacuum_VacuumMove;                  //真空泵启动
        public static MyDO DO_Vacuum_VacuumPreSet;                //真空泵预设
        public static MyDO DO_Vacuum_VacuumFirstBit;              //真空泵预设值
        public static MyDO DO_Vacuum_VacuumSecBit;                //真空泵预设值
        public static MyDO DO_Vacuum_VacuumThirdBit;              //真空泵预设值
        //DO_CoolKnife
        public static MyDO DO_CoolKnife_Forward;               //冷却刀进到加工位置
        public static MyDO DO_CoolKnife_Pen;                   //冷却刀气缸动作
        //DO_Other
        public static MyDO DO_Other_Buzzer;                       //蜂鸣器
        public static MyDO DO_Other_TricolouredLight_Red;         //三色灯红色
        public static MyDO DO_Other_TricolouredLight_Green;       //三色灯绿色
        public static MyDO DO_Other_TricolouredLight_Yellow;      //三色灯黄色
        //DO_PC
        public static MyDO DO_PC_PowerBtnLamp;                    //电脑电源指示灯

        /// <summary>
        /// Nine numbered intake-valve outputs, each with a matching numbered area-lamp output from
        /// 1 to 9.
        /// </summary>
        public static MyDO DO_Vacuum_IntakeValve_1;
        public static MyDO DO_Vacuum_IntakeValve_2;
        public static MyDO DO_Vacuum_IntakeValve_3;
        public static MyDO DO_Vacuum_IntakeValve_4;
        public static MyDO DO_Vacuum_IntakeValve_5;
        public static MyDO DO_Vacuum_IntakeValve_6;
        public static MyDO DO_Vacuum_IntakeValve_7;
        public static MyDO DO_Vacuum_IntakeValve_8;
        public static MyDO DO_Vacuum_IntakeValve_9;
        public static MyDO DO_Vacuum_AreaLamp_1;
        public static MyDO DO_Vacuum_AreaLamp_2;
        public static MyDO DO_Vacuum_AreaLamp_3;
        public static MyDO DO_Vacuum_AreaLamp_4;
        public static MyDO DO_Vacuum_AreaLamp_5;
        public static MyDO DO_Vacuum_AreaLamp_6;
        public static MyDO DO_Vacuum_AreaLamp_7;
        public static MyDO DO_Vacuum_AreaLamp_8;
        public static MyDO DO_Vacuum_AreaLamp_9;
        #endregion

        #region 界面控件
        /// <summary>
        /// Designer controls, created and wired to their handlers by InitializeComponent, which the
        /// constructor calls.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private TabPage tabPage2;
        private TabControl tabControl1;
        private TabPage tabPage6;
        private Label lb_MacType;
        private Label lb_SuoPan;
        private Label lb_YaPan;
        private Label lb_ShiLiaoTai;
        private Label lb_Cbelt;
        private ComboBox cb_Cbelt;
        private ComboBox cb_MachineSystemVersion;
        private Button btn_TidyTable_UnUse;
        private Button btn_TidyTable_Use;
        private Button btn_LockPlaten_UnUse;
        private Button btn_Platen_UnUse;
        private Button btn_LockPlaten_Use;
        private Button btn_Platen_Use;
        private Button btn_CfgSave;
        private Button btn_Head;
        private Button btn_Other;
        private Button btn_YPlatform;
        private Button btn_TidyTable;
        private Button btn_CBelt;
        private Panel panel1;
        private Panel panel3;
        private Panel panel2;
        private DataGridView GV_DI;
        private DataGridView GV_DO;
        private Label lb_OutPut;
        private Label lb_InPut;
        private Button btn_ALL;
        private Button btn_Axis;
        private Button btn_Vacuum;
        private Button btn_SaveIO;
        private DataGridViewTextBoxColumn DI_ProjectName;
        private DataGridViewTextBoxColumn DI_Status;
        private DataGridViewTextBoxColumn DI_Logic;
        private DataGridViewTextBoxColumn DI_Channel;
        private DataGridViewTextBoxColumn DI_IODevice;
        private DataGridViewTextBoxColumn DO_ProjectName;
        private DataGridViewTextBoxColumn DO_Status;
        private DataGridViewTextBoxColumn DO_Channel;
        private DataGridViewTextBoxColumn DO_IODevice;
        private Button btn_PreventImpact_UnUse;
        private Button btn_Punch_UnUse;
        private Button btn_PreventImpact_Use;
        private Button btn_Punch_Use;
        private Label lb_FangZhuang;
        private Label lb_Punch;
        private Button btn_TouchScreen_UnUse;
        private Button btn_TouchScreen_Use;
        private Label lb_ChuMoPing;
        private Button btn_FeedTable_UnUse;
        private Button btn_FeedTable_Use;
        private Label lb_SongLiaoTai;
        private Button btn_TricolouredLight_UnUse;
        private Button btn_BuzzerExit_UnUse;
        private Button btn_TricolouredLight_Use;
        private Button btn_BuzzerExit_Use;
        private Label lb_SanSe;
        private Label lb_FengMing;
        private ComboBox cbVaccumLevel;
        private Label lb_VaccumType;
        private Button btn_IsCanVaccumWhenCBed_NO;
        private Button btn_IsCanVaccumWhenCBed_OK;
        private Label lb_XiQiHuanChuang;
        private Label lb_HuanChuangZuiDaXiLi;
        private TextBox tb_VaccumLevelWhenCBed;
        private TabPage tabPage1;
        private TextBox tb_PPU_1;
        private Button btn_Save;
        private Label lb_XPPU;
        private TextBox tb_PPU_4;
        private TextBox tb_PPU_3;
        private TextBox tb_PPU_2;
        private Label lb_UPPU;
        private Label lb_ZPPU;
        private Label lb_YPPU;
        private GroupBox gb_PPUSet;
        private TextBox tb_IOCardNum;
        private Label lb_AxisNum;
        private Label lb_IOBoardNum;
        private ComboBox tb_AxisNum;
        private Button btn_cfg;
        private Button btn_LanguageSave;
        private Button btn_IsHaveUpPlasic_NO;
        private Button btn_ShuangLun;
        private Button btn_IsHave_DI_Head_ClothPress_UPPos_NO;
        private Button btn_IsHaveUpPlasic_OK;
        private Button btn_DieLun;
        private Button btn_IsHave_DI_Head_ClothPress_UPPos_OK;
        private Label lb_ShangDing;
        private Label lb_MoDaoType;
        private Label lb_YaPanDI;
        private Label lb_Analog2;
        private Label lb_PressADC;
        private Label lb_Analog1;
        private Label lb_JiuPianADC;
        private Label lb_CbeltAulPos;
        private Label lb_GangMaoBianMaQiPos;
        private Button btn_4;
        private Button btn_3;
        private Button btn_2;
        private Button btn_1;
        private Button btnReset;
        private GroupBox gb_PTP;
        private TextBox textBoxPos;
        private RadioButton radioButtonAxisAbs;
        private Button btnPtP;
        private RadioButton radioButtonAxisRel;
        private Label lb_TarPos;
        private Button btnStop;
        private GroupBox gb_Move;
        private Button BtnAxisRightMove;
        private Button BtnAxisLeftMove;
        private GroupBox gb_AxisCtrl;
        private Label lb_Acc;
        private Label lb_Speed;
        private TextBox tb_Acc;
        private TextBox tb_Speed;
        private Button btn_Set;
        private GroupBox gb_SetSpeed;
        private Label label50;
        private Label label49;
        private GroupBox gp_Axis4;
        private Label ret_CmdAul;
        private Label ret_Aul;
        private Label ret_Cmd;
        private Label ret_Acc;
        private Label ret_Vel;
        private Label ret_AxisState;
        private Panel panel_nel;
        private Label lb_NEL_U;
        private Panel panel_pel;
        private Label lb_PEL_U;
        private Panel panel_svon;
        private Panel panel_org;
        private Label lb_ORG_U;
        private Panel panel_emg;
        private Label lb_EMG_U;
        private Label lb_CmdAulDif_U;
        private Label lb_Aul_U;
        private Label lb_Cmd_U;
        private Label lb_Acc_U;
        private Label lb_Vel_U;
        private Panel panel_Alarm;
        private Label lb_Status_U;
        private Label lb_Alarm_U;
        private Button btn_IsHave_JinQiFa_NO;
        private Button btn_IsHave_TidyTableFeed_NO;
        private Button btn_IsHave_CbeltFeed_NO;
        private Button btn_IsHave_JinQiFa_OK;
        private Button btn_IsHave_TidyTableFeed_OK;
        private Button btn_IsHave_CbeltFeed_OK;
        private ComboBox cb_TidyCtrl;
        private Label lb_JinQIFa;
        private Label lb_ShiLiaoTaiJiaoTa;
        private Label lb_GangMaoJiaoTa;
        private Label lb_ShiLiaoTaiCtrl;
        private TextBox tb_PPU_9;
        private Label lb_CbeltPPU;
        private Button btn_IsHavePressDI_NO;
        private Button btn_IsHavePressDI_OK;
        private Label lb_PressDI;
        private TextBox tb_0909Section;
        private Label lb_0909Num;
        private ComboBox cb_CBeltStopPosMode;
        private Label lb_CbeltPosType;
        private Button btn_IsHaveCoolKnife_UnUse;
        private Button btn_IsHaveCoolKnife_Use;
        private Label lb_DaoLeng;
        private Button btn_GeBo;
        private Button button1;
        private Button btn_SevOff;
        private Button btn_SevOn;
        private Button btn_GearDir_false;
        private Button btn_GearDir_true;
        private Label lb_CbeltDir;
        private Button btn_GangMao_StopType_Up;
        private Button btn_ShiLiaoTai_StopType_Up;
        private Button btn_GangMao_StopType_Btn;
        private Button btn_ShiLiaoTai_StopType_Btn;
        private Label lb_GangMaoTingZhi;
        private Label lb_ShiLiaoTaiStop;
        private Button btn_Test;
        private Button btn_5;
        private Button btn_6;
        private Button btn_7;
        private Button btn_8;
        private TextBox tb_CbeltPosCheckTime;
        private Label lb_CeltFaultTime;
        private Label lb_SevOn_U;
        private Button btn_NoBack_4;
        private Button btn_NoBack_3;
        private Button btn_NoBack_2;
        private Button btn_NoBack_1;
        private Button btn_HaveBack_4;
        private Button btn_HaveBack_3;
        private Button btn_HaveBack_2;
        private Button btn_HaveBack_1;
        private Label label28;
        #endregion

        /// <summary>
        /// The axis every motion handler acts on. It starts as XAXIS and is changed only by the
        /// btn_1 to btn_8 handlers.
        /// </summary>
        private short SelectedAxis = XAXIS;
        /// <summary>
        /// _speed and _acc stay 0 until btn_Set_Click succeeds, so a jog or point-to-point move
        /// started earlier passes zero speed and acceleration.
        /// </summary>
        private double _speed = 0;
        private double _acc = 0;
        /// <summary>
        /// OpenMotionCard clears this flag when it starts and sets it right after the reset
        /// succeeds.
        /// </summary>
        bool motionBoardIsOpen = false;//默认为未打开
        /// <summary>
        /// Passed to the LoadConfig call of both card families in OpenMotionCard.
        /// </summary>
        string boartCfgPath = System.Windows.Forms.Application.StartupPath + "\\" + Global.Directory_SysIni + "\\MotionBoard.cfg";//配置文件路径，只适用Other卡

        #region GuGao卡固高私有变量
        int PCI1758Handle_deviceNumber = 0;
        #endregion
        #region 固高卡参数变量
        /// <summary>
        /// Loaded only in the GuGao branch of OpenIOCard_new. The other family needs no IO config
        /// file there.
        /// </summary>
        string iocardCfgPath = System.Windows.Forms.Application.StartupPath + "\\" + Global.Directory_SysIni + "\\IOBoard.cfg";//配置文件路径
        #endregion
        private int setdofailed_num = 0;
        private int setdofailed_maxnum = 3;

        //轮询线程
        int sleepTime = 100;//毫秒，轮询间隔时间
        private bool DI_CBelt_StopPosValue = false;
        private bool DI_CBelt_StopPosOldValue = false;
        private bool DIOvalue = false;
        /// <summary>
        /// These strings match the names of the DataGridView column fields declared above, so
        /// columns can be looked up by name.
        /// </summary>
        private string DI_C_ProjectName = "DI_ProjectName";
        private string DI_C_Status = "DI_Status";
        private string DI_C_Logic = "DI_Logic";
        private string DI_C_Channel = "DI_Channel";
        private string DI_C_IODevice = "DI_IODevice";
        private string DO_C_ProjectName = "DO_ProjectName";
        private string DO_C_Status = "DO_Status";
        private string DO_C_Channel = "DO_Channel";
        private string DO_C_IODevice = "DO_IODevice";
        private string Motion_C_Para = "Motion_Para";
        private string Motion_C_SetValue = "Motion_SetValue";
        private string pciMotionCard_name = "MotionCard";
        private string pciIOCard_name = "IOCard";
        private string pciNone_name = "None";
        /// <summary>
        /// Which IO group is selected. It starts at the head group.
        /// </summary>
        public IOType curIOType = IOType.Head;
        private bool m_isInitShow = false;
        /// <summary>
        /// Designer container for components that need disposal together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only builds the controls. No card is opened here, so OpenMotionCard and OpenIOCard_new
        /// must run before any motion or IO call.
        /// </summary>
        public HardWareSet()
        {
            InitializeComponent();
        }
        #region 气压判断
        #region 检查部分真空阀上气压状态
        /// <summary>
        /// Maps axis numbers 1 to 8 to the matching Para_MotionCard.*_IsHaveBianMaQi flag. For
        /// example, 3 returns ZAXIS_IsHaveBianMaQi.
        /// </summary>
        public bool ishavebianmaqi(short axis)
        {
            switch (axis)
            {
                case 1:
                    return Para_MotionCard.XAXIS_IsHaveBianMaQi;
                case 2:
                    return Para_MotionCard.YAXIS_IsHaveBianMaQi;
                case 3:
                    return Para_MotionCard.ZAXIS_IsHaveBianMaQi;
                case 4:
                    return Para_MotionCard.UAXIS_IsHaveBianMaQi;
                case 5:
                    return Para_MotionCard.AAXIS_IsHaveBianMaQi;
                case 6:
                    return Para_MotionCard.BAXIS_IsHaveBianMaQi;
                case 7:
                    return Para_MotionCard.CAXIS_IsHaveBianMaQi;
                case 8:
                    return Para_MotionCard.DAXIS_IsHaveBianMaQi;
            }
            // Any number outside 1 to 8 (for example 0, or 9 for the conveyor belt axis) reaches
            // here and counts as false.
            return false;
        }
        #endregion
        #region 气压转进制
        #endregion
        #region 写三维数组
        #endregion
        #endregion
        #region 运动卡指令集
        //==============================================================================================
        //运动卡指令集
        //=============================================================================================
        #region  设置速度按钮事件
        private void btn_Set_Click(object sender, EventArgs e)
        {
            // Both boxes are parsed into the same variable only to test that they are valid. The
            // real values are converted again below.
            double resnum = 0;
            // If either text does not parse, for example "12a", a message is shown and _speed and
            // _acc keep their previous values.
            if (!double.TryParse(tb_Speed.Text, out resnum) || !double.TryParse(tb_Acc.Text, out resnum))
            {
                MessageBox.Show(Language.New_TiShi_number_is_wrong);//请检查输入的速度和加速度有效性！
                return;
            }
            _speed = Convert.ToDouble(tb_Speed.Text);
            _acc = Convert.ToDouble(tb_Acc.Text);
            // Only an upper bound is applied, and only on four axes. X, Y and Z are capped at 1200
            // and U at 75; axes A to D keep whatever was typed. For example, 1500 on X becomes
            // 1200, and 60 on U stays 60.
            switch (SelectedAxis)
            {
                case XAXIS:
                    _speed = _speed < 1200 ? _speed : 1200;
                    break;
                case YAXIS:
                    _speed = _speed < 1200 ? _speed : 1200;
                    break;
                case ZAXIS:
                    _speed = _speed < 1200 ? _speed : 1200;
                    break;
                case UAXIS:
                    _speed = _speed < 75 ? _speed : 75;
                    break;
                default:
                    break;
            }
            // Writes the clamped speed back so the box shows what will actually be used. The
            // acceleration box is left as typed.
            tb_Speed.Text = _speed.ToString();
        }
        #endregion
        #region 左右按键事件
        /// <summary>
        /// Press-and-hold jog in the negative direction. It clears the selected axis's error state,
        /// then starts a relative move of -1000000 with _speed and _acc (the same value for both
        /// acceleration and deceleration). Releasing the button ends it through AX_AllAxisStop.
        /// </summary>
        private void BtnAxisLeftMove_MouseDown(object sender, MouseEventArgs e)
        {
            MoveRealTimeData dr = new MoveRealTimeData();
            AX_ResetError(SelectedAxis);
            AX_PTPMoveRel_PPU_S(SelectedAxis, -1000000, _speed, _acc, _acc, ref dr);
        }

        /// <summary>
        /// Stops every axis, not only SelectedAxis.
        /// </summary>
        private void BtnAxisLeftMove_MouseUp(object sender, MouseEventArgs e)
        {
            AX_AllAxisStop();
        }

        /// <summary>
        /// Mirror of the left jog, with a relative distance of +1000000.
        /// </summary>
        private void BtnAxisRightMove_MouseDown(object sender, MouseEventArgs e)
        {
            MoveRealTimeData dr = new MoveRealTimeData();
            AX_ResetError(SelectedAxis);
            AX_PTPMoveRel_PPU_S(SelectedAxis, 1000000, _speed, _acc, _acc, ref dr);
        }

        /// <summary>
        /// Stops every axis, not only SelectedAxis.
        /// </summary>
        private void BtnAxisRightMove_MouseUp(object sender, MouseEventArgs e)
        {
            AX_AllAxisStop();
        }
        #endregion
        #region 相对/绝对点击事件
        /// <summary>
        /// Sets both radio buttons by hand so exactly one of relative or absolute is checked.
        /// btnPtP_Click tests only radioButtonAxisRel.
        /// </summary>
        private void radioButtonAxisRel_Click(object sender, EventArgs e)
        {
            radioButtonAxisRel.Checked = true;
            radioButtonAxisAbs.Checked = false;
        }

        private void radioButtonAxisAbs_Click(object sender, EventArgs e)
        {
            radioButtonAxisRel.Checked = false;
            radioButtonAxisAbs.Checked = true;
        }
        #endregion
        #region 点到点事件
        /// <summary>
        /// Moves the selected axis by or to the typed value. For example, 50 with relative checked
        /// moves 50 from the current position; with absolute checked it moves to position 50.
        /// Non-numeric input shows a message and no error reset or move happens.
        /// </summary>
        private void btnPtP_Click(object sender, EventArgs e)
        {
            double resnum = 0;
            if (!double.TryParse(textBoxPos.Text, out resnum))//判断是否是数字
            {
                MessageBox.Show("Please Put In Number");
                return;
            }
            // Clears the axis error before the move is commanded, so an earlier alarm state does
            // not block it.
            AX_ResetError(SelectedAxis);
            double pos = Convert.ToDouble(textBoxPos.Text);
            MoveRealTimeData dr = new MoveRealTimeData();
            if (radioButtonAxisRel.Checked)
            {
                AX_PTPMoveRel_PPU_S(SelectedAxis, pos, _speed, _acc, _acc, ref dr);
            }
            else
            {
                AX_PTPMoveAbs_PPU_S(SelectedAxis, pos, _speed, _acc, _acc, ref dr);
            }
        }
        #endregion
        #region 停止事件
        /// <summary>
        /// Stops all axes, whichever axis is selected.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            AX_AllAxisStop();
        }
        #endregion
        #region 复位事件
        /// <summary>
        /// Makes the current location the new zero for the selected axis. The error reset runs
        /// first, then the command and actual positions are both set to 0 so they agree.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            AX_ResetError(SelectedAxis);
            AX_SetCmdPos(SelectedAxis, 0);
            AX_SetAulPos(SelectedAxis, 0);
        }
        #endregion
        #region 选择吸真空通道事件
        /// <summary>
        /// Each of btn_1 to btn_8 selects axis 1 to 8 in turn. Jog, point-to-point, reset and speed
        /// clamping then act on that axis.
        /// </summary>
        private void btn_1_Click(object sender, EventArgs e)
        {
            SelectedAxis = XAXIS;
        }

        private void btn_2_Click(object sender, EventArgs e)
        {
            SelectedAxis = YAXIS;
        }

        private void btn_3_Click(object sender, EventArgs e)
        {
            SelectedAxis = ZAXIS;
        }

        private void btn_4_Click(object sender, EventArgs e)
        {
            SelectedAxis = UAXIS;
        }

        private void btn_5_Click(object sender, EventArgs e)
        {
            SelectedAxis = AAXIS;
        }

        private void btn_6_Click(object sender, EventArgs e)
        {
            SelectedAxis = BAXIS;
        }

        private void btn_7_Click(object sender, EventArgs e)
        {
            SelectedAxis = CAXIS;
        }

        private void btn_8_Click(object sender, EventArgs e)
        {
            SelectedAxis = DAXIS;
        }
        #endregion
        #region 打开卡以及卡复位
        /// <summary>
        /// Runs three steps in a fixed order: open, reset, load MotionBoard.cfg. Any nonzero return
        /// stops the sequence at once and returns false. Before returning it stores the code in
        /// Global.errorRet, sets a step-specific alarm in Global.curInfo, and writes the code with
        /// a step tag and Global.NowDateTime into Global.GuGaoApiErrorRtn.
        /// </summary>
        public bool OpenMotionCard()
        {
            motionBoardIsOpen = false;
            short ret = 0;
            // GuGao cards use GuGaoAPI_Old. Every other card type uses WJAPI with the device
            // number Global.DNum.
            if (Global.CurCard == CardType.GG)
                ret = GuGaoAPI_Old.GT_Open(0, 1);
            else
                ret = WJAPI.LH_Open(0, 1, Global.DNum);
            // Zero is success for both APIs. Any other value is treated as failure.
            if (ret != 0)
            {
                Global.errorRet = ret;
                Global.curInfo = Info.Alarm_MotionBoard_DeviceOpenFailed;
                Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-14:" + Global.NowDateTime;
                return false;
            }
            if (Global.CurCard == CardType.GG)
                ret = GuGaoAPI_Old.GT_Reset();
            else
                ret = WJAPI.LH_Reset(Global.DNum);
            // A reset failure leaves motionBoardIsOpen false, because the flag is set only after
            // this check.
            if (ret != 0)
            {
                Global.errorRet = ret;
                Global.curInfo = Info.Alarm_MotionBoard_ResetFailed;
                Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-15:" + Global.NowDateTime;
                return false;
            }
            //轴参数
            motionBoardIsOpen = true;
            // The flag is already true here. If the config load then fails, the method returns
            // false but motionBoardIsOpen stays true.
            if (Global.CurCard == CardType.GG)
                ret = GuGaoAPI_Old.GT_LoadConfig(boartCfgPath);
            else
                ret = WJAPI.LH_LoadConfig(boartCfgPath, Global.DNum);
            if (ret != 0)
            {
                Global.errorRet = ret;
                Global.curInfo = Info.Alarm_MotionBoard_LoadConfigFailed;
                Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-72:" + Global.NowDateTime;
                return false;
            }

            return true;
        }
        #endregion
        #endregion
        #region IO卡指令集
        ///  Other卡指令集
        #region 打开卡以及卡复位
        /// <summary>
        /// 打开指定编号的IO卡
        /// </summary>
        /// <returns></returns>
        public bool OpenIOCard_new()
        {
            // Any exception from the card calls is caught: its message is shown and the method
            // returns false with ioBoardIsOpen cleared. Each failed step sets ioBoardIsOpen false
            // just as the exception path does.
            try
            {
                //将设备的IO柜指向主站IO柜,第一块卡为IO主站
                if (Global.CurCard == CardType.GG)
                {
                    //加载扩展模块
                    short ret = GuGaoAPI_Old.GT_OpenExtMdl("gts.dll");
                    // GuGao path: load the extension module library, reset it, then load
                    // IOBoard.cfg, in that order. Each failure records the code, a tagged message
                    // and its own alarm before returning false.
                    if (ret != 0)
                    {
                        Global.errorRet = ret;
                        Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-73:" + Global.NowDateTime;
                        Global.curInfo = Info.Alarm_IOBoard_OpenFailed;
                        ioBoardIsOpen = false;
                        return false;
                    }
                    //复位扩展模块
                    ret = GuGaoAPI_Old.GT_ResetExtMdl();
                    if (ret != 0)
                    {
                        Global.errorRet = ret;
                        Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-74:" + Global.NowDateTime;
                        Global.curInfo = Info.Alarm_IOBoard_ResetFailed;
                        ioBoardIsOpen = false;
                        return false;
                    }
                    //加载IO扩展模块参数
                    ret = GuGaoAPI_Old.GT_LoadExtConfig(iocardCfgPath);
                    if (ret != 0)
                    {
                        Global.errorRet = ret;
                        Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-75:" + Global.NowDateTime;
                        Global.curInfo = Info.Alarm_IOBoard_LoadConfigFailed;
                        ioBoardIsOpen = false;
                        return false;
                    }
                }
                else
                {
                    // Other cards: the extension card count is sent only when IOCardNum is above
                    // 0. With 0 no call is made and the method still reports success.
                    if (FactoryParaList.IOCardNum > 0)
                    {
                        short ret = WJAPI.LH_SetExtendCardCount((short)(FactoryParaList.IOCardNum), Global.DNum);
                        if (ret != 0)
                        {
                            Global.errorRet = ret;
                            // This message uses the same tag as the GuGao config-load failure, so
                            // the separate alarm in Global.curInfo is what tells the two apart.
                            Global.GuGaoApiErrorRtn = ret.ToString() + "~Date-75:" + Global.NowDateTime;
                            Global.curInfo = Info.Alarm_IOBoard_OpenFailed;
                            ioBoardIsOpen = false;
                            return false;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ioBoardIsOpen = false;
                return false;
            }
            // Reached only when no step failed and no exception was thrown.
            ioBoardIsOpen = true;
            return true;
        }

        /// <summary>
        /// Closes the main card first and then, for GuGao only, the extension module. So this one
        /// call tears down what both OpenMotionCard and OpenIOCard_new set up. Return codes are not
        /// checked and the result is true in every case.
        /// </summary>
        public bool CloseIOCard_new()
        {
            if (Global.CurCard == CardType.GG) GuGaoAPI_Old.GT_Close(); else WJAPI.LH_Close(Global.DNum);
            if (Global.CurCard == CardType.GG)
                GuGaoAPI_Old.GT_CloseExtMdl();

            return true;
        }
        #endregion

        #region IO卡读写值
        /// <summary>
        /// Groups Info codes by their numeric value into levels 1 to 5. 0–199 gives 1, 200–399
        /// gives 2, 400–599 gives 3, and -1 gives 4. Anything else, such as 600 or -5, gives 5. For
        /// example, a code of 250 returns 2.
        /// </summary>
        private int InfoLevel(Info info)
        {
            int num = (int)info;
            if (num >= 0 && num < 200)
                return 1;   //轻微
            else if (num >= 200 && num < 400)
                return 2;   //警告
            else if (num >= 400 && num < 600)
                return 3;   //严重
            else if (num == -1)
                return 4;   //异常
            else
                return 5;   //无对应值
        }
        /// <summary>
        /// 普通IO卡的DI读取
        /// </summary>
        private void ReadDIGroup_IOCard()
        {
            // Reads each extension card's inputs in card order and stacks them into one 64-bit
            // word, 16 bits per card.
            ushort ioValue = 0;//16位，IO卡基本为16位，所以这里用ushort类型，与IO返回值匹配，32位运动卡用整形
            ulong diValue = 0;//64位
            // With IOCardNum at 0 or below the loop never runs and DIGroupValue becomes 0.
            for (short i = 0; i < FactoryParaList.IOCardNum; i++)
            {
                // GuGao reads take the 0-based card index i. The other family takes a slot number
                // starting at 1.
                if (Global.CurCard == CardType.GG)
                {
                    //IO读值
                    GuGaoAPI_Old.GT_GetExtIoValue(i, out ioValue);
                    // Card i fills bits 16*i to 16*i+15. For example, card 0 returning 0x0005 and
                    // card 1 returning 0x0003 give diValue 0x00030005.
                    ulong v1 = ((ulong)ioValue) << i * 16;//将对应的Dinum值左移对应位数（共16位）所以64位可以左移4次，但最后一次无意义，总共有3次移位有意义
                    diValue = diValue | v1;
                }
                else
                {
                    int value = 0;
                    int cardNo = i + 1;//cardNo从1开始计算
                    // Slot numbers are one more than the loop index, so card 0 is read from slot
                    // 1.
                    short slotno = (short)(i + 1);//ComSlot
                    WJAPI.LH_GetExtendDi(slotno, out value, Global.DNum);
                    // The other family returns an int. It goes through the same ulong shift as the
                    // GuGao value, so card i again lands in bits 16*i and up.
                    ulong v = ((ulong)value) << i * 16;//将对应的Dinum值左移对应位数（共16位）所以64位可以左移4次，但最后一次无意义，总共有3次移位有意义
                    diValue = diValue | v;
                }
            }
            // Replaces the whole stored value on each call rather than merging into it, so bits
            // above the last read card are 0.
            DIGroupValue = diValue;//赋给全局变量
        }
        #endregion
        #endregion
    }
}
