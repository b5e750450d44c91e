/*
 * Holds the built-in display texts for the CutControl user interface as public static string
 * fields of the Language partial class, together with the current language choice and the folder
 * and file paths for language files. Each text field is public, static and writable, so any code
 * reads the wording last assigned to it, process-wide. Fields given Chinese wording here show that
 * wording until something assigns them. The many fields initialised to an empty string have no
 * built-in text of their own. The four private path fields are computed once, during type
 * initialisation, from Directory_Lang and the process's current working directory. Nothing in this
 * part reads or writes the files those paths name.
 */
using System.Windows.Forms;
using System.Management;
using System.Xml.Serialization;
using System.Security.Cryptography;
using log4net;
using log4net.Config;

namespace CutControl
{
    public partial class Language
    {
      /// <summary>
      /// Private copy of the language choice, set to Chinese when the type initialises. It is a
      /// separate field from the public LangType below, and nothing in this part copies one into
      /// the other. Once either one is assigned, the two can hold different values.
      /// </summary>
      private static LanguageType _langType = LanguageType.Chinese;
        /// <summary>
        /// A public, writable folder name. It stands before the paths below, which are built
        /// from it when the type is initialised; changing it at run time does not rebuild them.
        /// </summary>
        public static string Directory_Lang = "Lang";
        /// <summary>
        /// Resolved once, by the static field initialisers. Initialisers within one part of a class
        /// run in textual order, so Directory_Lang already holds "Lang" when this line runs. Moved
        /// above it, this line would see null, which C# string concatenation treats as empty, and
        /// the folder segment would drop out of the path. GetFullPath resolves the relative
        /// ".\Lang" against the current working directory, not the executable's folder. With a
        /// working directory of C:\Cut the result is C:\Cut\Lang, and starting the program from
        /// another directory moves the folder with it.
        /// </summary>
        private static string PathDirectory = System.IO.Path.GetFullPath(".\\" + Directory_Lang);
        /// <summary>
        /// Full path of the ini language file in that folder; with the C:\Cut working directory
        /// above it becomes C:\Cut\Lang\chi.ini. Inside this class the simple name Path means this
        /// string field, which is why each call here spells out System.IO.Path. An unqualified
        /// Path.GetFullPath would look up GetFullPath on a string and fail to compile.
        /// </summary>
        private static string Path = System.IO.Path.GetFullPath(".\\" + Directory_Lang + "\\chi.ini");
        /// <summary>
        /// Built from exactly the same expression as PathDirectory, so the two hold the same
        /// string. Both are private, so only code inside this class can ever make them differ.
        /// </summary>
        private static string PathDirectory_xml = System.IO.Path.GetFullPath(".\\" + Directory_Lang);
        /// <summary>
        /// Same folder as Path, with chi.xml instead of chi.ini; in the example above this is
        /// C:\Cut\Lang\chi.xml. Being private, it is reachable only from code in this class.
        /// </summary>
        private static string Path_xml = System.IO.Path.GetFullPath(".\\" + Directory_Lang + "\\chi.xml");
        /// <summary>
        /// Public, writable language selector, starting at Chinese. It is a plain field, not a
        /// property, so assigning it raises no event and reloads no texts by itself. Whatever code
        /// changes it has to refresh the text fields on its own.
        /// </summary>
        public static LanguageType LangType = LanguageType.Chinese;

        /// <summary>
        /// Texts of the factory configuration window, whose caption reads "factory configuration".
        /// The part of each name after Other_Hard_ follows a control name, such as lb_ labels, btn_
        /// buttons, gb_ groups and tabControl tabs. No lock guards any field here. A reader on
        /// another thread sees either the old string reference or the new one, with no further
        /// ordering promise.
        /// </summary>
        public static string Other_Hard_Caption = "出厂配置";
        /// <summary>
        /// Conveyor-belt control style options: fixed, or gear movement. The option fields that
        /// follow keep one pattern: a shared prefix names the setting, and a suffix names the
        /// choice. All choices of one setting therefore sit together under one prefix.
        /// </summary>
        public static string Other_Hard_CBeltCtrlStyle_GuDing = "固定";
        public static string Other_Hard_CBeltCtrlStyleMove = "齿轮移动"; 
        /// <summary>
        /// Choices for how the belt position is measured: a gear sensor or an encoder.
        /// </summary>
        public static string Other_Hard_CBeltPosMode_ChiLun = "齿轮传感器"; 
        public static string Other_Hard_CBeltPosMode_BianMaQi = "编码器"; 
        /// <summary>
        /// Vacuum control choices: 4 levels, 8 levels, or a communication link (通信方式,
        /// "communication mode"). The modbus suffix on the last choice lines up with the Modbus
        /// test window texts further down.
        /// </summary>
        public static string Other_Hard_VaccumCtrlStyle_4 = "真空4级"; 
        public static string Other_Hard_VaccumCtrlStyle_8 = "真空8级"; 
        public static string Other_Hard_VaccumCtrlStyle_modbus = "通信方式"; 
        /// <summary>
        /// Motion card axis-count options, 4 axes or 8 axes. The axis button texts further down run
        /// from 1 to 8, which covers the larger option.
        /// </summary>
        public static string Other_Hard_MotionCardAxisNum_4 = "4轴"; 
        public static string Other_Hard_MotionCardAxisNum_8 = "8轴"; 
        /// <summary>
        /// Two wordings for the tidy-table control type: "linked plus single", and "stop plus
        /// linked plus run".
        /// </summary>
        public static string Other_Hard_TidyCtrlType_Liandong = "联动+单动"; 
        public static string Other_Hard_TidyCtrlType_DanDong = "停止+连动+运行";
        /// <summary>
        /// Tab captions: data acquisition card, configuration, and axis card.
        /// </summary>
        public static string Other_Hard_tabControl1 = "数据采集卡";
        public static string Other_Hard_tabControl2 = "配置";
        public static string Other_Hard_tabControl3 = "轴卡";
        /// <summary>
        /// Labels for hardware on the machine: model, conveyor belt, pick-up table, feed table,
        /// presser-plate cylinder, plate-lock cylinder, punching cylinder, anti-collision part,
        /// touch screen, and whether a vacuum pressure sensor is present.
        /// </summary>
        public static string Other_Hard_lb_MacType = "型号"; 
        public static string Other_Hard_lb_Cbelt = "传送带"; 
        public static string Other_Hard_lb_ShiLiaoTai = "拾料台"; 
        public static string Other_Hard_lb_SongLiaoTai = "送料台"; 
        public static string Other_Hard_lb_YaPan = "压盘气缸"; 
        public static string Other_Hard_lb_SuoPan = "锁盘气缸"; 
        public static string Other_Hard_lb_Punch = "冲孔气缸"; 
        public static string Other_Hard_lb_FangZhuang = "防撞部件"; 
        public static string Other_Hard_lb_ChuMoPing = "触摸屏"; 
        public static string Other_Hard_lb_PressDI = "有无真空压力传感器"; 
        /// <summary>
        /// Save button text. The same word 保存 appears in several other fields below, for IO save,
        /// PPU save, Modbus save and others. Each is its own field, so one can be reworded without
        /// touching the rest.
        /// </summary>
        public static string Other_Hard_btn_CfgSave = "保存"; 
        /// <summary>
        /// Labels for belt fault-check timing, belt position counting, buzzer, tri-colour lamp and
        /// vacuum pump type. The last two ask whether the bed may change while suction is on, and
        /// the maximum suction allowed when it does.
        /// </summary>
        public static string Other_Hard_lb_CeltFaultTime = "传送带检测时间报警"; 
        public static string Other_Hard_lb_CbeltPosType = "传送带位置计数"; 
        public static string Other_Hard_lb_FengMing = "蜂鸣器"; 
        public static string Other_Hard_lb_SanSe = "三色灯"; 
        public static string Other_Hard_lb_VaccumType = "真空泵类型"; 
        public static string Other_Hard_lb_XiQiHuanChuang = "吸气时可否换床"; 
        public static string Other_Hard_lb_HuanChuangZuiDaXiLi = "吸气换床时的最大吸力"; 
        /// <summary>
        /// Counts the operator sets: IO expansion modules, axes on the motion controller, and the
        /// segment count of one machine model.
        /// </summary>
        public static string Other_Hard_lb_IOBoardNum = "IO扩展模块的个数"; 
        public static string Other_Hard_lb_AxisNum = "运动控制卡的轴数"; 
        public static string Other_Hard_lb_0909Num = "E0909机型的段数"; 
        /// <summary>
        /// Language save button, then labels for encoder tracking direction and for whether each
        /// option is fitted. The options are presser-plate sensor, sharpening method, upper film
        /// cylinder, bristle-bed foot pedal, pick-up-table foot pedal, vacuum intake valve and
        /// knife cooling.
        /// </summary>
        public static string Other_Hard_btn_LanguageSave = "语言保存"; 
        public static string Other_Hard_lb_CbeltDir = "刚毛编码器跟踪方向"; 
        public static string Other_Hard_lb_YaPanDI = "有无压盘传感器"; 
        public static string Other_Hard_lb_MoDaoType = "磨刀方式"; 
        public static string Other_Hard_lb_ShangDing = "有无上顶薄膜气缸"; 
        public static string Other_Hard_lb_GangMaoJiaoTa = "有无刚毛脚踏"; 
        public static string Other_Hard_lb_ShiLiaoTaiJiaoTa = "有无拾料台脚踏"; 
        public static string Other_Hard_lb_JinQIFa = "有无真空进气阀"; 
        public static string Other_Hard_lb_DaoLeng = "有无刀冷却装置"; 
        /// <summary>
        /// Pick-up table control and stop mode, and bristle-bed stop mode. The two texts after them
        /// are the stop-mode choices: a button, or a falling edge (下降沿).
        /// </summary>
        public static string Other_Hard_lb_ShiLiaoTaiCtrl = "拾料台控制方式";
        public static string Other_Hard_lb_ShiLiaoTaiStop = "拾料台停止方式"; 
        public static string Other_Hard_lb_GangMaoTingZhi = "刚毛停止方式"; 
        public static string Other_Hard_btn_ShiLiaoTai_StopType_Btn = "按钮";
        public static string Other_Hard_btn_ShiLiaoTai_StopType_Up = "下降沿";
        /// <summary>
        /// Three grinder type choices; the first two read "disc wheel" and "double wheel".
        /// </summary>
        public static string Other_Hard_btn_DieLun = "碟轮"; 
        public static string Other_Hard_btn_ShuangLun = "双轮"; 
        public static string Other_Hard_btn_GeBo = "格博";
        /// <summary>
        /// Generic answer pairs: use / don't use, and yes / no. Several later fields repeat the
        /// same words under their own names, so rewording one of these leaves the others unchanged.
        /// </summary>
        public static string Other_Hard_Use = "使用"; 
        public static string Other_Hard_UnUse = "不使用"; 
        public static string Other_Hard_Yes = "是";
        public static string Other_Hard_No = "否";
        /// <summary>
        /// Group filter buttons for the IO view: head, bristle bed, feed and pick-up table,
        /// operator platform, vacuum, servo, other, and all.
        /// </summary>
        public static string Other_Hard_btn_Head = "机头"; 
        public static string Other_Hard_btn_CBelt = "刚毛"; 
        public static string Other_Hard_btn_TidyTable = "送/拾料台"; 
        public static string Other_Hard_btn_YPlatform = "操作台"; 
        public static string Other_Hard_btn_Vacuum = "真空"; 
        public static string Other_Hard_btn_Axis = "伺服"; 
        public static string Other_Hard_btn_Other = "其他"; 
        public static string Other_Hard_btn_ALL = "全部";
        /// <summary>
        /// IO panel labels: output, bristle encoder position, analog input 1 (deviation
        /// correction), analog input 2 (pressure), and input.
        /// </summary>
        public static string Other_Hard_lb_OutPut = "输出"; 
        public static string Other_Hard_lb_GangMaoBianMaQiPos = "刚毛编码器位置"; 
        public static string Other_Hard_lb_JiuPianADC = "模拟量1（纠偏）"; 
        public static string Other_Hard_lb_PressADC = "模拟量2（压力）"; 
        public static string Other_Hard_lb_InPut = "输入"; 
        public static string Other_Hard_btn_SaveIO = "保存"; 
        /// <summary>
        /// Group caption reading "pulses per 1 mm", followed by one label per axis. Each label
        /// pairs an axis letter with a number: X-1, Y-2, Z-3 and U-4, with the bristle axis given
        /// as axis 9.
        /// </summary>
        public static string Other_Hard_gb_PPUSet = "1mm对应的脉冲数据"; 
        public static string Other_Hard_lb_XPPU = "X-1轴"; 
        public static string Other_Hard_lb_YPPU = "Y-2轴"; 
        public static string Other_Hard_lb_ZPPU = "Z-3轴"; 
        public static string Other_Hard_lb_UPPU = "U-4轴"; 
        public static string Other_Hard_lb_CbeltPPU = "刚毛9轴"; 
        public static string Other_Hard_btn_Save = "保存"; 
        /// <summary>
        /// Axis card control panel: a caption, one button text per axis from 1 to 8, then
        /// configure, test, servo off and servo on. Because each axis button is a separate field
        /// rather than one formatted pattern, each can carry different wording.
        /// </summary>
        public static string Other_Hard_gb_AxisCtrl = "轴卡控制"; 
        public static string Other_Hard_btn_1 = "1轴"; 
        public static string Other_Hard_btn_2 = "2轴"; 
        public static string Other_Hard_btn_3 = "3轴"; 
        public static string Other_Hard_btn_4 = "4轴"; 
        public static string Other_Hard_btn_5 = "5轴"; 
        public static string Other_Hard_btn_6 = "6轴"; 
        public static string Other_Hard_btn_7 = "7轴"; 
        public static string Other_Hard_btn_8 = "8轴"; 
        public static string Other_Hard_btn_cfg = "配置"; 
        public static string Other_Hard_btn_Test = "测试"; 
        public static string Other_Hard_btn_SevOff = "伺服关闭"; 
        public static string Other_Hard_btn_SevOn = "伺服打开"; 
        /// <summary>
        /// Speed setting group: speed, acceleration, and a set button.
        /// </summary>
        public static string Other_Hard_gb_SetSpeed = "速度设置"; 
        public static string Other_Hard_lb_Speed = "速度"; 
        public static string Other_Hard_lb_Acc = "加速度"; 
        public static string Other_Hard_btn_Set = "设置"; 
        /// <summary>
        /// Motion group captions: continuous motion, and point-to-point motion. The target-position
        /// label ends in a full-width colon (：), so text placed after it reads as a label followed
        /// by its value.
        /// </summary>
        public static string Other_Hard_gb_Move = "连续运动操作"; 
        public static string Other_Hard_gb_PTP = "点位运动"; 
        public static string Other_Hard_lb_TarPos = "运动位置："; 
        /// <summary>
        /// Relative and absolute motion choices, then run and stop.
        /// </summary>
        public static string Other_Hard_radioButtonAxisRel = "相对运动"; 
        public static string Other_Hard_radioButtonAxisAbs = "绝对运动"; 
        public static string Other_Hard_btnPtP = "运行"; 
        public static string Other_Hard_btnStop = "停止"; 
        /// <summary>
        /// Axis status panel labels: state, speed, acceleration, commanded (theoretical) position,
        /// actual position and their difference. Then come servo alarm, emergency stop, origin
        /// signal, servo enable, positive limit and negative limit, followed by a reset button.
        /// </summary>
        public static string Other_Hard_gp_Axis4 = "轴状态"; 
        public static string Other_Hard_lb_Status_U = "状态"; 
        public static string Other_Hard_lb_Vel_U = "速度"; 
        public static string Other_Hard_lb_Acc_U = "加速度"; 
        public static string Other_Hard_lb_Cmd_U = "理论位置"; 
        public static string Other_Hard_lb_Aul_U = "实际位置"; 
        public static string Other_Hard_lb_CmdAulDif_U = "位置差"; 
        public static string Other_Hard_lb_Alarm_U = "伺服报警"; 
        public static string Other_Hard_lb_EMG_U = "急停信号"; 
        public static string Other_Hard_lb_ORG_U = "原点信号"; 
        public static string Other_Hard_lb_SevOn_U = "伺服使能"; 
        public static string Other_Hard_lb_PEL_U = "正限位"; 
        public static string Other_Hard_lb_NEL_U = "负限位"; 
        public static string Other_Hard_btnReset = "重置"; 
        /// <summary>
        /// Column headers of the IO list: name, IO device, state, pin, active level, and output.
        /// </summary>
        public static string Other_Hard_List_Name = "名称"; 
        public static string Other_Hard_List_Board = "IO设备"; 
        public static string Other_Hard_List_State = "状态"; 
        public static string Other_Hard_List_Channel = "引脚"; 
        public static string Other_Hard_List_Logic = "有效电平"; 
        public static string Other_Hard_List_Output = "输出"; 
        /// <summary>
        /// Prompt asking the operator to enter a numeric value for an axis.
        /// </summary>
        public static string Other_Hard_Msg_InputNum = "轴请输入数值"; 
        /// <summary>
        /// Initialising status text, then a warning. The warning asks the operator to set the knife
        /// width again, under the cutting settings, after switching on the equipment or changing
        /// the knife.
        /// </summary>
        public static string Other_Initing = "初始化中"; 
        public static string Other_Warning_CloseSystem = "请在开启设备以及更换刀具后，重新设定刀宽（裁剪设定中）"; 
        /// <summary>
        /// On and off states, the control label, then knife width, original knife width, knife
        /// raise angle, and notch cutting.
        /// </summary>
        public static string Other_Opened = "已开启"; 
        public static string Other_Closed = "已关闭"; 
        public static string Other_Control = "控制"; 
        public static string Other_KnifeWidth = "刀宽"; 
        public static string Other_KnifeWidth_Original = "原始刀宽"; 
        public static string Other_RaiseAngle = "抬刀角度"; 
        public static string Other_JianKCut = "剪口切割"; 
        /// <summary>
        /// Single-character position words front, middle and back (前, 中, 后). Their suffixes Bef,
        /// Mid and Aft match the I-notch method option names further down.
        /// </summary>
        public static string Other_Bef = "前"; 
        public static string Other_Mid = "中"; 
        public static string Other_Aft = "后"; 
        /// <summary>
        /// Cut-off at the start point and at the end point, then modify, cancel and confirm.
        /// </summary>
        public static string Other_CutDownS = "始点切断"; 
        public static string Other_CutDownE = "终点切断"; 
        public static string Other_Change = "修改"; 
        public static string Other_Cancel = "取消"; 
        public static string Other_Enter = "确定";
        /// <summary>
        /// Encoder disc (编码盘) texts: a caption, an operations label, and one label per operation.
        /// The operations are cut film, open or close the inlet pipe, turn the sharpening motor,
        /// one punch, knife vibration check, knife rotation, one sharpening, knife up and down, and
        /// presser-plate cylinder. Each ends in a full-width colon, so a value placed after it
        /// reads as "label: value". The New_Name_BMP_ fields further down name the same operations
        /// without the colon.
        /// </summary>
        public static string Other_MsgBianMaPan = "编码盘信息";
        public static string Other_BianMaPanOpr = "编码盘操作：";
        public static string Other_BMP_CutPlasic = "切断薄膜：";
        public static string Other_BMP_CtrlVaccumPip = "进风管的开启和关闭：";
        public static string Other_BMP_GrandMotor = "磨刀电机的转动：";
        public static string Other_BMP_PunchOnce = "一次打孔动作：";
        public static string Other_BMP_KnifeShake = "刀的震动检测：";
        public static string Other_BMP_KnifeRotate = "刀的旋转控制：";
        public static string Other_BMP_GrandOnce = "一次磨刀动作：";
        public static string Other_BMP_KnifeRaise = "刀具的上升和下降：";
        public static string Other_BMP_YaPan = "压盘气缸动作：";
        /// <summary>
        /// Expand, and inner circle line.
        /// </summary>
        public static string Other_ZhanKai = "展开";
        public static string Other_InSideLine = "内圈线";
        /// <summary>
        /// Check window texts: input, output and code run state, then the vacuum inverter group.
        /// Each vacuum label starts with the prefix 真空变频器： ("vacuum inverter:") before its own
        /// part: set frequency, move command, current state, current frequency, or error message.
        /// </summary>
        public static string Check_PutIn = "输入";
        public static string Check_PutOut = "输出";
        public static string Check_CodeRunState = "代码执行状态";
        public static string Check_Vaccum = "真空变频器";
        public static string Check_Vaccum_FredSet = "真空变频器：设定频率";
        public static string Check_Vaccum_MoveAPI = "真空变频器：运动指令";
        public static string Check_Vaccum_CurState = "真空变频器：当前状态";
        public static string Check_Vaccum_CurFred = "真空变频器：当前频率";
        public static string Check_Vaccum_ErrorMsg = "真空变频器：错误信息";
        /// <summary>
        /// Statistic labels for a reading: maximum, minimum, average, and clear (reset to zero).
        /// </summary>
        public static string Check_Vaccum_Max = "最大"; 
        public static string Check_Vaccum_Min = "最小"; 
        public static string Check_Vaccum_PingJun = "平均"; 
        public static string Check_Vaccum_Clean = "清零"; 


        /// <summary>
        /// 参数的名称
        /// </summary>
        public static string New_Name_KnifeUp_KnifeFirst_DelayTime = "抬刀动作：压盘抬起的延后时间"; 
        /// <summary>
        /// Delay name for the cut end point in a knife-raise action; the name before it is for the
        /// delay of the presser plate lifting. Names, units, options and explanations are separate
        /// fields, so each can change without the others.
        /// </summary>
        public static string New_Name_KnifeUp_CutEnd_DelayTime = "抬刀动作：切割终点延时"; 
        /// <summary>
        /// Unit in revolutions per minute. The unit after it reads "mm (0 means follow the CAD
        /// data)", so the text itself tells the operator that a value of 0 defers to the CAD value.
        /// </summary>
        public static string New_Unit_KnifeShock_Normal = "转/分"; 
        public static string New_Unit_ICutDis = "mm(0表示按照CAD数据)"; 
        /// <summary>
        /// Bristle-bed speed during a bed change, with the options high-and-low speed, or low speed
        /// only.
        /// </summary>
        public static string New_Name_MoveTypeChangeBed = "换床时刚毛的速度"; 
        public static string New_Option_MoveTypeChangeBed_Need = "高低速"; 
        public static string New_Option_MoveTypeChangeBed_NoNeed = "低速"; 
        /// <summary>
        /// Whether internal lines are cut, with the choices cut and don't cut.
        /// </summary>
        public static string New_Name_NeiBuXian_Cut = "是否切割内部线"; 
        public static string New_Option_NeiBuXian_Cut_Use = "切割"; 
        public static string New_Option_NeiBuXian_Cut_UnUse = "不切割"; 
        /// <summary>
        /// File open path, then the DXF settings: a prompt to click and choose what is read, and
        /// the DXF scale name and its explanation, which carry the same wording.
        /// </summary>
        public static string New_Name_CutFile_SetPath = "文件打开的路径"; 
        public static string New_MinV_DXFType = "点击设置读取内容"; 
        public static string New_Name_DXFScale = "DXF比例"; 
        public static string New_Explain_DXFScale = "DXF比例"; 
        /// <summary>
        /// Punch recognition length limits for one DXF source, lower bound then upper bound, each
        /// with a short explanation.
        /// </summary>
        public static string New_Name_AUTODXF_ChongKongLMin = "AutoDxf的冲孔识别长度下限"; 
        public static string New_Explain_AUTODXF_ChongKongLMin = "autodxf的冲孔识别"; 
        public static string New_Name_AUTODXF_ChongKongLMax = "AutoDxf的冲孔识别长度上限"; 
        public static string New_Explain_AUTODXF_ChongKongLMax = "autodxf的冲孔识别"; 
        /// <summary>
        /// Move-done judgement, then whether long straight-line cutting mode is used, with use /
        /// don't use options.
        /// </summary>
        public static string New_Name_MoveDone_Off = "运动到位判定"; 
        public static string New_Name_IsLongLineCutType = "是否使用长直线切割模式"; 
        public static string New_Option_IsLongLineCutType_Use = "使用"; 
        public static string New_Option_IsLongLineCutType_UnUse = "不使用"; 
        /// <summary>
        /// Jog (manual move) acceleration and deceleration, each with a separate low-speed variant.
        /// Four fields let each of the four values carry its own label.
        /// </summary>
        public static string New_Name_JogAcc = "手动移动加速度"; 
        public static string New_Name_JogDec = "手动移动减速度"; 
        public static string New_Name_JogAcc_Low = "手动移动加速度(低速)"; 
        public static string New_Name_JogDec_Low = "手动移动减速度(低速)"; 
        /// <summary>
        /// Revolutions per minute again, this time written with min in Latin letters (转/min)
        /// instead of 分. Both forms stay as given, since each field is shown as its own text.
        /// </summary>
        public static string New_Unit_CutPlasticUSpeed = "转/min"; 
        /// <summary>
        /// Encoder disc operation names without the trailing colon: cut plastic film, open and
        /// close the intake and exhaust pipes, run the grinding stone motor, one punch, knife
        /// revolution check, Z axis rotation, one sharpening, knife down and up, and presser
        /// cylinder down and up.
        /// </summary>
        public static string New_Name_BMP_QieDuanBoMo = "切断塑料薄膜"; 
        public static string New_Name_BMP_JinFengHePaiFeng = "进风管和排风管的开启和关闭"; 
        public static string New_Name_BMP_MoDaoShi = "磨刀石电机的运转"; 
        public static string New_Name_BMP_DaKongYiCi = "一次打孔动作"; 
        public static string New_Name_BMP_DaoZhuanShuCeShi = "刀的转数检测"; 
        public static string New_Name_BMP_ZAxisMove = "Z轴的运转"; 
        public static string New_Name_BMP_MoDaoYiCi = "磨刀一次动作"; 
        public static string New_Name_BMP_DaoJu_UpDown = "刀具的下降与上升"; 
        public static string New_Name_BMP_YaPan = "压盘气缸的下降与上升"; 
        /// <summary>
        /// Z axis speed and acceleration during grinding, each with a unit label.
        /// </summary>
        public static string New_Name_ZSpeedOfGrind_GeBo = "研磨时Z轴的速度"; 
        public static string New_Unit_ZSpeedOfGrind_GeBo = "米/分"; 
        public static string New_Name_ZAccOfGrind_GeBo = "研磨时Z轴的加速度"; 
        public static string New_Unit_ZAccOfGrind_GeBo = "米/分"; 
        /// <summary>
        /// Line too short, the vacuum pressure unit (兆帕, megapascal), and how much frequency is
        /// adjusted per period.
        /// </summary>
        public static string New_Name_TooSmallLine = "直线长度过短"; 
        public static string New_Unit_VaccumDiff = "兆帕"; 
        public static string New_Name_VaccumChangeNum_Per_Period = "一个周期调整多少频率"; 
        /// <summary>
        /// Use / don't use option pairs for three settings: removing repeated lines, BZBC enable,
        /// and BZBC simulation. Each pair has its own fields even though the words match.
        /// </summary>
        public static string New_Option_IsUseRemRepetLine_Use = "使用"; 
        public static string New_Option_IsUseRemRepetLine_UnUse = "不使用"; 
        public static string New_Option_BZBC_Enable_Use = "使用"; 
        public static string New_Option_BZBC_Enable_UnUse = "不使用"; 
        public static string New_Option_BZBC_MoNi_Use = "使用"; 
        public static string New_Option_BZBC_MoNi_UnUse = "不使用"; 
        /// <summary>
        /// 修改参数：诊断范围
        /// </summary>
        public static string New_Debug_BedRange_Homing_Caption = "范围诊断"; 
        /// <summary>
        /// Bed range diagnosis wizard. Each of its nine steps has a caption, all reading 范围诊断
        /// ("range diagnosis"), and a terminate button (终止). The first seven steps also have a
        /// message, and six of the nine have a next button. Listed in order: homing in progress,
        /// switch on power, warning before homing, the four XY positions, then the movable and
        /// cuttable range updates.
        /// </summary>
        public static string New_Debug_BedRange_Homing_MessageLable = "机械复位中，请等待"; 
        public static string New_Debug_BedRange_Homing_Btn_End = "终止"; 
        public static string New_Debug_BedRange_PowerOn_Caption = "范围诊断"; 
        public static string New_Debug_BedRange_PowerOn_MessageLable = "请打开电源"; 
        public static string New_Debug_BedRange_PowerOn_Btn_End = "终止"; 
        public static string New_Debug_BedRange_Warn_Caption = "范围诊断"; 
        /// <summary>
        /// The message quotes the next-button label in full-width quotes, and that label is the
        /// text of New_Debug_BedRange_Warn_Next. Rewording one without the other leaves the message
        /// naming a button text that no longer appears.
        /// </summary>
        public static string New_Debug_BedRange_Warn_MessageLable = "即将机械复位，请点击“下一步”"; 
        public static string New_Debug_BedRange_Warn_Btn_End = "终止"; 
        public static string New_Debug_BedRange_Warn_Next = "下一步"; 
        /// <summary>
        /// Move the head to the smallest XY position that can be cut. Its next button reads "next
        /// (start)". The three steps after it follow the same shape for the movable minimum, the
        /// cuttable maximum and the movable maximum.
        /// </summary>
        public static string New_Debug_BedRange_XYNCUT_Caption = "范围诊断"; 
        public static string New_Debug_BedRange_XYNCUT_MessageLable = "请移动机头到可裁剪的XY方向最小值"; 
        public static string New_Debug_BedRange_XYNCUT_Btn_End = "终止"; 
        public static string New_Debug_BedRange_XYNCUT_Next = "下一步（启动）"; 
        public static string New_Debug_BedRange_XYNEL_Caption = "范围诊断"; 
        public static string New_Debug_BedRange_XYNEL_MessageLable = "请移动机头到可移动的XY方向最小值"; 
        public static string New_Debug_BedRange_XYNEL_Btn_End = "终止"; 
        public static string New_Debug_BedRange_XYNEL_Next = "下一步（启动）"; 
        public static string New_Debug_BedRange_XYPCUT_Caption = "范围诊断"; 
        public static string New_Debug_BedRange_XYPCUT_MessageLable = "请移动机头到可裁剪的XY方向最大值"; 
        public static string New_Debug_BedRange_XYPCUT_Btn_End = "终止"; 
        public static string New_Debug_BedRange_XYPCUT_Next = "下一步（启动）"; 
        public static string New_Debug_BedRange_XYPEL_Caption = "范围诊断"; 
        public static string New_Debug_BedRange_XYPEL_MessageLable = "请移动机头到可移动的XY方向最大值"; 
        public static string New_Debug_BedRange_XYPEL_Btn_End = "终止"; 
        public static string New_Debug_BedRange_XYPEL_Next = "下一步（启动）"; 
        /// <summary>
        /// Range update step for the movable area: one label each for minimum X, minimum Y, maximum
        /// X and maximum Y, then terminate, update and next.
        /// </summary>
        public static string New_Debug_BedRange_UpdateEL_Caption = "范围诊断"; 
        public static string New_Debug_BedRange_UpdateEL_MoveMinX = "可移动最小值X"; 
        public static string New_Debug_BedRange_UpdateEL_MoveMinY = "可移动最小值Y"; 
        public static string New_Debug_BedRange_UpdateEL_MoveMaxX = "可移动最大值X"; 
        public static string New_Debug_BedRange_UpdateEL_MoveMaxY = "可移动最大值Y"; 
        public static string New_Debug_BedRange_UpdateEL_Btn_End = "终止"; 
        public static string New_Debug_BedRange_UpdateEL_Update = "更新"; 
        public static string New_Debug_BedRange_UpdateEL_Next = "下一步"; 
        /// <summary>
        /// The same four labels for the cuttable area. This last step has terminate and update
        /// buttons but no next button.
        /// </summary>
        public static string New_Debug_BedRange_UpdateCut_Caption = "范围诊断"; 
        public static string New_Debug_BedRange_UpdateCut_MoveMinX = "可裁剪最小值X"; 
        public static string New_Debug_BedRange_UpdateCut_MoveMinY = "可裁剪最小值Y"; 
        public static string New_Debug_BedRange_UpdateCut_MoveMaxX = "可裁剪最大值X"; 
        public static string New_Debug_BedRange_UpdateCut_MoveMaxY = "可裁剪最大值Y"; 
        public static string New_Debug_BedRange_UpdateCut_Btn_End = "终止"; 
        public static string New_Debug_BedRange_UpdateCut_Update = "更新"; 
        /// <summary>
        /// Input validation messages: the number entered is wrong, and please enter a number.
        /// </summary>
        public static string New_TiShi_number_is_wrong = "输入的数字是错误的"; 
        public static string New_TiShi_please_input_number = "请输入数字";
        /// <summary>
        /// 编码器PPU测试窗口
        /// </summary>
        public static string New_Debug_CBelt_PPU_Caption = "刚毛编码器控制方式"; 
        public static string New_Debug_CBelt_PPU_LbTiShi = "编码器方式"; 
        public static string New_Debug_CBelt_PPU_gb_ParaShow = "参数及设置"; 
        public static string New_Debug_CBelt_PPU_gb_SetPara = "设置参数"; 
        public static string New_Debug_CBelt_PPU_gb_Ctrl = "控制"; 
        public static string New_Debug_CBelt_PPU_gb_Cal = "计算"; 
        public static string New_Debug_CBelt_PPU_gb_Test = "验证"; 
        public static string New_Debug_CBelt_PPU_lb_PPU = "当前分解能"; 
        /// <summary>
        /// Encoder position shown twice, in pulses and in mm, beside the X axis position in mm. The
        /// label after them asks whether the encoder's forward direction matches the X axis, with
        /// same and reverse as the two answers.
        /// </summary>
        public static string New_Debug_CBelt_PPU_lb_RealPos = "编码器当前位置（脉冲）"; 
        public static string New_Debug_CBelt_PPU_lb_RealPos_mm = "编码器当前位置（mm）"; 
        public static string New_Debug_CBelt_PPU_lb_X_CurPos = "X轴当前位置（mm）"; 
        public static string New_Debug_CBelt_PPU_lb_SetPPU = "设置分解能"; 
        public static string New_Debug_CBelt_PPU_lb_MoveDir = "编码器正向是否与X轴相同"; 
        public static string New_Debug_CBelt_PPU_btn_SameDir = "同向"; 
        public static string New_Debug_CBelt_PPU_btn_RevDir = "反向"; 
        /// <summary>
        /// Set, clear the encoder position, bristle forward, stop, reverse, and high speed.
        /// </summary>
        public static string New_Debug_CBelt_PPU_btn_SetPara = "设置"; 
        public static string New_Debug_CBelt_PPU_btn_ClearPos = "编码器位置清零"; 
        public static string New_Debug_CBelt_PPU_btn_Move = "刚毛正转"; 
        public static string New_Debug_CBelt_PPU_btn_Stop = "刚毛停止"; 
        public static string New_Debug_CBelt_PPU_btn_MoveBack = "刚毛反转"; 
        public static string New_Debug_CBelt_PPU_btn_High = "高速"; 
        /// <summary>
        /// Calculation inputs: actual distance moved in mm, pulse count (个 is a counting word), and
        /// a result label. Going by the "pulses per 1 mm" caption of the PPU group above, 5000
        /// pulses over 100 mm is 50 pulses per mm.
        /// </summary>
        public static string New_Debug_CBelt_PPU_lb_MoveDis = "实际移动距离"; 
        public static string New_Debug_CBelt_PPU_lb_NumOfPulse = "移动的脉冲数"; 
        public static string New_Debug_CBelt_PPU_lb_CalRet = "计算结果"; 
        public static string New_Debug_CBelt_PPU_lb_MM = "毫米"; 
        public static string New_Debug_CBelt_PPU_lb_PulseUnit = "个"; 
        public static string New_Debug_CBelt_PPU_btn_Cal = "设置"; 
        /// <summary>
        /// Follow and stop-following buttons, then the test hint, which tells the operator to move
        /// the head with the arrow keys.
        /// </summary>
        public static string New_Debug_CBelt_PPU_btn_Gear = "跟随"; 
        public static string New_Debug_CBelt_PPU_btn_StopGear = "断开跟随"; 
        public static string New_Debug_CBelt_PPU_lb_TestTiShi = "使用方向键移动机头";
        /// <summary>
        /// 智能纠偏测试窗口
        /// </summary>
        public static string New_Debug_Intelligent_Cation = "纠偏测试"; 
        public static string New_Debug_Intelligent_lb_MaxValue = "最大值："; 
        public static string New_Debug_Intelligent_lb_MinValue = "最小值："; 
        public static string New_Debug_Intelligent_lb_MidValue = "中间值："; 
        public static string New_Debug_Intelligent_btn_Clear = "重新计数";
        public static string New_Debug_Intelligent_btn_SetPara = "确定当前参数";
        public static string New_Debug_Intelligent_gb_Dir = "方向确认"; 
        /// <summary>
        /// The \n escape breaks this text into two lines where it is shown. It reads: looking from
        /// the back of the knife towards its edge, when the knife is pushed left the correction
        /// value should be negative. The two buttons after it read normal and invert.
        /// </summary>
        public static string New_Debug_Intelligent_lb_Msg = "从刀背向刀刃方向\n刀向左受力时，纠偏值应该是负数"; 
        public static string New_Debug_Intelligent_btn_DirP = "正常"; 
        public static string New_Debug_Intelligent_btn_DirN = "取反"; 
        /// <summary>
        /// Knife up/down and presser up/down buttons, current speed in revolutions per minute, set
        /// speed, and U axis start and stop.
        /// </summary>
        public static string New_Debug_Intelligent_btn_KnifeUpDown = "刀具上升下降"; 
        public static string New_Debug_Intelligent_btn_YaPanCtrl = "压盘上升下降"; 
        public static string New_Debug_Intelligent_lb_RealPos = "当前速度"; 
        public static string New_Debug_Intelligent_lb_Unit_R_Min = "转/分"; 
        public static string New_Debug_Intelligent_btn_SetSpeed = "设定运行速度"; 
        public static string New_Debug_Intelligent_btn_Move = "U轴转动"; 
        public static string New_Debug_Intelligent_btn_Stop = "U轴停止";
        /// <summary>
        /// U轴PPU测试窗口
        /// </summary>
        public static string New_Debug_U_PPU_Cation = "震动测试"; 
        public static string New_Debug_U_PPU_lb_curPPU = "当前分解能"; 
        public static string New_Debug_U_PPU_lb_CurSpeed = "当前速度"; 
        public static string New_Debug_U_PPU_lb_Unit = "转/分"; 
        public static string New_Debug_U_PPU_btn_SetSpeed = "设定运行速度"; 
        public static string New_Debug_U_PPU_btn_Move = "U轴转动"; 
        public static string New_Debug_U_PPU_btn_Stop = "U轴停止"; 
        /// <summary>
        /// Calibration inputs: enter the measured real speed in rpm, calculate the resolution, show
        /// it, and update.
        /// </summary>
        public static string New_Debug_U_PPU_lb_MoveDis = "输入测量实际转速"; 
        public static string New_Debug_U_PPU_lb_Unit2 = "转/分"; 
        public static string New_Debug_U_PPU_btn_CalPPU = "计算分解能"; 
        public static string New_Debug_U_PPU_lb_PPU = "分解能"; 
        public static string New_Debug_U_PPU_btn_Update = "更新";
        /// <summary>
        /// Modbus 测试小写口
        /// </summary>
        public static string New_Debug_ModbusTest_Caption = "真空泵通信测试"; 
        public static string New_Debug_ModbusTest_gb_ModbusSet = "通讯设置"; 
        public static string New_Debug_ModbusTest_gb_AddrSet = "地址设置"; 
        public static string New_Debug_ModbusTest_gb_CtrlTest = "控制测试"; 
        public static string New_Debug_ModbusTest_btn_SetCom = "保存"; 
        public static string New_Debug_ModbusTest_lb_M_Com = "串口号"; 
        public static string New_Debug_ModbusTest_lb_M_Fred = "波特率"; 
        public static string New_Debug_ModbusTest_lb_M_Data = "数据位"; 
        public static string New_Debug_ModbusTest_lb_M_Stop = "停止位"; 
        public static string New_Debug_ModbusTest_lb_M_Check = "校验方式"; 
        /// <summary>
        /// The \n escapes split this legend into a heading and three lines that map parity codes 0,
        /// 1 and 2 to none, odd and even. Nothing here ties the legend to the codes the parity
        /// input accepts, so if those codes change this text must change with them.
        /// </summary>
        public static string New_Debug_ModbusTest_lb_M_Msg = "校验方式\n0：无效验\n1：奇校验\n2：偶校验"; 
        /// <summary>
        /// Address labels, each pairing a direction with a meaning: write frequency, write start,
        /// write stop, write alarm reset, read frequency, and read state.
        /// </summary>
        public static string New_Debug_ModbusTest_lb_A_WRFred = "写入-频率"; 
        public static string New_Debug_ModbusTest_lb_A_WRStart = "写入-启动"; 
        public static string New_Debug_ModbusTest_lb_A_WRStop = "写入-停止"; 
        public static string New_Debug_ModbusTest_lb_A_WRReset = "写入-报警复位"; 
        public static string New_Debug_ModbusTest_lb_A_RDFred = "读取-频率"; 
        public static string New_Debug_ModbusTest_lb_A_RDState = "读取-状态"; 
        /// <summary>
        /// Scale setting with base address and parameter labels, and running values. The bracketed
        /// hint reads "(set frequency value / read frequency)", naming the two quantities the scale
        /// relates.
        /// </summary>
        public static string New_Debug_ModbusTest_lb_A_Scale = "比例设置"; 
        public static string New_Debug_ModbusTest_lb_A_Addrlb = "基地址"; 
        public static string New_Debug_ModbusTest_lb_A_Paralb = "参数"; 
        public static string New_Debug_ModbusTest_lb_A_Addrlb2 = "基地址"; 
        public static string New_Debug_ModbusTest_lb_A_RunningPara = "运行时的数值"; 
        public static string New_Debug_ModbusTest_lb_A_Msg = "（设置的频率数值/获取的频率）"; 
        /// <summary>
        /// Buttons: save, connect, disconnect, set frequency, start, stop, and alarm reset.
        /// </summary>
        public static string New_Debug_ModbusTest_btn_SetAddr = "保存"; 
        public static string New_Debug_ModbusTest_btn_Connect = "链接"; 
        public static string New_Debug_ModbusTest_btn_DisConnect = "断开"; 
        public static string New_Debug_ModbusTest_btn_Set = "设置频率"; 
        public static string New_Debug_ModbusTest_btn_Start = "启动"; 
        public static string New_Debug_ModbusTest_btn_Stop = "停止"; 
        public static string New_Debug_ModbusTest_btn_Reset = "报警复位"; 
        /// <summary>
        /// Live readouts of current frequency and current state, followed by the two state words
        /// stopped and running.
        /// </summary>
        public static string New_Debug_ModbusTest_lb_curFre = "当前频率："; 
        public static string New_Debug_ModbusTest_lb_curStatus = "当前状态："; 
        public static string New_Debug_ModbusTest_lb_curStatus_Stop = "停止中"; 
        public static string New_Debug_ModbusTest_lb_curStatus_Running = "运行中"; 
        /// <summary>
        /// DXF窗口设置
        /// </summary>
        public static string New_ReadDxfForm_Caption = "DXF设置"; 
        public static string New_ReadDxfForm_lb_FengRen = "缝纫线"; 
        public static string New_ReadDxfForm_lb_NeiBu = "内部线"; 
        public static string New_ReadDxfForm_lb_JingWei = "经纬线"; 
        public static string New_ReadDxfForm_lb_FangMa = "放码线"; 
        public static string New_ReadDxfForm_lb_DuiChen = "对称线"; 
        public static string New_ReadDxfForm_lb_Size = "Size"; 
        public static string New_ReadDxfForm_lb_Material = "Material"; 
        public static string New_ReadDxfForm_lb_PieceName = "PieceName"; 
        public static string New_ReadDxfForm_lb_Quantity = "Quantity"; 
        public static string New_ReadDxfForm_lb_StyleName = "StyleName"; 
        public static string New_ReadDxfForm_lb_Annotation = "Annotation"; 
        public static string New_ReadDxfForm_Read = "读取"; 
        public static string New_ReadDxfForm_NoRead = "不读取"; 
        public static string New_ReadDxfForm_Exit = "退出";
        /// <summary>
        /// 版本信息的切换
        /// </summary>
        public static string New_VersionForm_Caption = "版本信息"; 
        public static string New_VersionForm_gb_list = "授权列表"; 
        public static string New_VersionForm_gb_RenZheng = "三次认证"; 
        public static string New_VersionForm_lic_Soft = "基本"; 
        public static string New_VersionForm_Lic_MoDao = "机头2磨刀"; 
        public static string New_VersionForm_lic_ZhiNengDao = "智能刀"; 
        public static string New_VersionForm_lic_BZBC = "边走边裁"; 
        public static string New_VersionForm_lic_English = "英文"; 
        /// <summary>
        /// Authenticate licence, delete this licence, view, and three-use authentication.
        /// </summary>
        public static string New_VersionForm_btn_Out = "认证Lic"; 
        public static string New_VersionForm_btn_Del = "删除该Lic"; 
        public static string New_VersionForm_btn_ThreeLic_MsgShow = "查看"; 
        public static string New_VersionForm_btn_ThreeLic = "三次使用认证";
        /// <summary>
        /// 三次使用授权信息查看
        /// </summary>
        public static string New_ThreeLicSetForm_Caption = "授权信息查看"; 
        public static string New_ThreeLicSetForm_lb_key1_en = "密钥1：是否使能"; 
        public static string New_ThreeLicSetForm_lb_key2_en = "密钥2：是否使能"; 
        public static string New_ThreeLicSetForm_lb_key3_en = "密钥3：是否使能"; 
        public static string New_ThreeLicSetForm_btn_enable = "使能"; 
        public static string New_ThreeLicSetForm_btn_disenable = "禁用"; 
        public static string New_ThreeLicSetForm_lb_key1_lock = "密钥1：是否解锁"; 
        public static string New_ThreeLicSetForm_lb_key2_lock = "密钥2：是否解锁"; 
        public static string New_ThreeLicSetForm_lb_key3_lock = "密钥3：是否解锁"; 
        public static string New_ThreeLicSetForm_btn_open = "解锁"; 
        public static string New_ThreeLicSetForm_btn_unopen = "未解锁"; 
        public static string New_ThreeLicSetForm_lb_key1_up = "密钥1：上限"; 
        public static string New_ThreeLicSetForm_lb_key2_up = "密钥2：上限"; 
        public static string New_ThreeLicSetForm_lb_key3_up = "密钥3：上限"; 
        public static string New_ThreeLicSetForm_lb_TotalCounter = "总加工次数"; 
        public static string New_ThreeLicSetForm_btn_Save = "保存"; 
        public static string New_ThreeLicSetForm_btn_Cancel = "退出";

        /// <summary>
        /// 等待窗口
        /// </summary>
        public static string New_WaitFForm_lb_warn = "数据加载中，请稍后....";
        /// <summary>
        /// Constant-pressure test window. Its settings group covers maximum vacuum suction, maximum
        /// pressure-sensor voltage, pressure adjustment period, frequency change per period, and
        /// the largest deviation at which constant control starts. Each comes with a unit label:
        /// frequency, V, or seconds.
        /// </summary>
        public static string New_YaLiHengDingForm_Caption = "压力恒定测试"; 
        public static string New_YaLiHengDingForm_gb_Set = "设置"; 
        public static string New_YaLiHengDingForm_lb_set_MaxFred = "真空吸力最大值"; 
        /// <summary>
        /// The \n escape puts the note "(this parameter needs to be multiplied by 10)" on its own
        /// line under the voltage label.
        /// </summary>
        public static string New_YaLiHengDingForm_lb_set_MaxDI = "压力传感器的最大电压\n（该参数需要乘以10）"; 
        public static string New_YaLiHengDingForm_lb_set_ChangePeriod = "压力调整周期"; 
        public static string New_YaLiHengDingForm_lb_set_fredPerPeriod = "每周期调整多少频率"; 
        public static string New_YaLiHengDingForm_lb_set_StartMinDiff = "开始恒定的偏差最大值"; 
        public static string New_YaLiHengDingForm_lb_set_UnitFred = "频率"; 
        public static string New_YaLiHengDingForm_lb_set_V = "V"; 
        public static string New_YaLiHengDingForm_lb_set_time = "秒"; 
        /// <summary>
        /// A second pair of frequency and V unit labels with the same words as the first pair, so
        /// each settings row has its own unit text.
        /// </summary>
        public static string New_YaLiHengDingForm_lb_set_UnitFred2 = "频率"; 
        public static string New_YaLiHengDingForm_lb_set_V2 = "V"; 
        /// <summary>
        /// Save, the control test group, connect, disconnect, set frequency, start, stop, alarm
        /// reset, start and stop constant pressure, and live readouts of frequency, state and
        /// pressure.
        /// </summary>
        public static string New_YaLiHengDingForm_btn_Save = "保存"; 
        public static string New_YaLiHengDingForm_gb_CtrlTest = "控制测试"; 
        public static string New_YaLiHengDingForm_btn_Connect = "连接"; 
        public static string New_YaLiHengDingForm_btn_DisConnect = "断开"; 
        public static string New_YaLiHengDingForm_btn_Set = "设置频率"; 
        public static string New_YaLiHengDingForm_btn_Start = "启动"; 
        public static string New_YaLiHengDingForm_btn_Stop = "停止"; 
        public static string New_YaLiHengDingForm_btn_Reset = "报警复位"; 
        public static string New_YaLiHengDingForm_btn_StartYaLiHengDing = "开始压力恒定"; 
        public static string New_YaLiHengDingForm_btn_StopYaLiHengDing = "停止压力恒定"; 
        public static string New_YaLiHengDingForm_lb_curFre = "当前频率："; 
        public static string New_YaLiHengDingForm_lb_curStatus = "当前状态："; 
        public static string New_YaLiHengDingForm_lb_curADC = "当前压力：";
        /// <summary>
        /// 授权主窗口
        /// </summary>
        public static string New_VersionForm_btn_License = "已授权"; 
        public static string New_VersionForm_btn_UnLicense = "未授权";
        public static string New_Other_DelSuccess = "删除成功";
        public static string New_Other_LicSuccess = "验证成功";
        public static string New_Other_LicFailed = "验证失败";
        public static string New_Other_LicTooMuch = "认证次数过多，请重启软件";
        public static string New_Other_WaitLoadData = "当前操作：加载数据中...";
        /// <summary>
        /// Shown when the usage count reaches its limit: contact the equipment maker for
        /// authorisation. Then come the auto-sort status and the words absolute, relative and
        /// distance.
        /// </summary>
        public static string New_Other_HaveNoUseDay = "使用达到限制次数，请跟设备厂家联系进行授权";
        public static string New_Other_AutoSort = "当前操作：自动排序";
        public static string New_Other_Abs = "绝对"; 
        public static string New_Other_Rel = "相对"; 
        public static string New_Other_Dis = "距离"; 
        /// <summary>
        /// Communication result texts. The eight from 不合法功能代码 to 内存奇偶校验错误 follow the order of the
        /// eight standard Modbus exception codes 1 to 8. Those codes are illegal function, illegal
        /// data address, illegal data value, slave device failure, acknowledge, slave busy,
        /// negative acknowledge, and memory parity error. The rest cover other, send error, CRC
        /// error, COM port not open, normal, and a reply command that differs from the one sent.
        /// </summary>
        public static string New_Other_WrongFunCode = "不合法功能代码"; 
        public static string New_Other_WrongDataAddr = "不合法数据地址"; 
        public static string New_Other_WrongData = "不合法数据"; 
        public static string New_Other_CongJiFault = "从机设备故障"; 
        public static string New_Other_Enter = "确认"; 
        public static string New_Other_CongJiBusy = "从机设备忙碌"; 
        public static string New_Other_No = "否定"; 
        public static string New_Other_CRCError = "内存奇偶校验错误"; 
        public static string New_Other_Other = "其它"; 
        public static string New_Other_SendError = "往从机发送命令出错"; 
        public static string New_Other_CrcError = "CRC错误"; 
        public static string New_Other_ComClosed = "COM口未打开"; 
        public static string New_Other_Normal = "正常"; 
        public static string New_Other_OrderIsNotSame = "从机返回命令与主机发送命令不一致";
        /// <summary>
        /// Licence windows: send the licence to the maker, generate licence for the maker, import
        /// licence, and exit. The three-use window repeats the same texts, with a first line added
        /// through \n.
        /// </summary>
        public static string New_LicForm_lb_Msg = "请将许可发给生产厂家";
        public static string New_LicForm_buttonLisenceoOut = "生成许可证→厂家";
        public static string New_LicForm_buttonLisenceoIn = "导入许可";
        public static string New_LicForm_buttonClose = "退出";
        public static string New_ThreeLicForm_lb_Msg = "三次使用许可\n请将许可发给生产厂家";
        public static string New_ThreeLicForm_buttonLisenceoOut = "生成许可证→厂家";
        public static string New_ThreeLicForm_buttonLisenceoIn = "导入许可";
        public static string New_ThreeLicForm_buttonClose = "退出";


        /// <summary>
        /// ParaBackUpAndRevertForm
        /// </summary>
        public static string New_PeprotProbForm_btn_ParaBackUp = "数据备份";
        public static string New_PeprotProbForm_btn_Resvert = "数据还原";

        /// <summary>
        /// Label for text files.
        /// </summary>
        public static string New_File_Txt = "文本文件";

        /// <summary>
        /// ShowMsg_DealData/// </summary>
        public static string New_ShowMsg_DealData_Caption = "加载中"; 
        public static string New_ShowMsg_DealData_lb_Name = "操作内容"; 
        public static string New_ShowMsg_DealData_lb_JinDu = "进度信息"; 
        public static string New_ShowMsg_DealData_btn_OK = "终止操作";
        /// <summary>
        /// 数据展示窗口
        /// </summary>
        public static string New_ShowMsg_ExitThisFile = "已经存在该文件";
        public static string New_ShowMsg_Error_LocusNum = "衣片个数不对";
        public static string New_ShowMsg_Error_PartNum = "段个数不对";
        public static string New_ShowMsg_Error_PunchNum = "冲孔个数不对";
        public static string New_ShowMsg_Error_PosNum = "点个数不对";
        public static string New_ShowMsg_Error_TypeNum = "类型个数不对";
        public static string New_ShowMsg_Error_DataX = "数据X不对";
        public static string New_ShowMsg_Error_DataY = "数据Y不对";
        public static string New_ShowMsg_Error_Locus = "衣片";
        public static string New_ShowMsg_Error_Part = "段";
        public static string New_ShowMsg_Error_Pos = "点";
        /// <summary>
        /// File not loaded yet, then standard parameters and the file list headers: name, size, and
        /// creation time.
        /// </summary>
        public static string New_ShowMsg_Error_NotLoadFile = "还没有加载文件";

        public static string New_SamplePara = "标准参数";
        public static string New_FileName = "文件名";
        public static string New_FileSize = "大小";
        public static string New_FileCreateDate = "创建时间";

        /// <summary>
        /// Unit and date words with no built-in wording: speed unit, change success, year, month,
        /// day, mm, m, s, hour, m/min, rpm, min, ms, angle, and mm/s². They hold empty strings
        /// rather than null until assigned, so concatenating them or taking their length needs no
        /// null check. The level unit right after them is the one with text (级).
        /// </summary>
        public static string Other_SpeedUnit = "";
        public static string Other_ChangeSuccess = "";
        public static string Other_Year = "";
        public static string Other_Month = "";
        public static string Other_Day = "";
        public static string Other_Unit_mm = "";
        public static string Other_Unit_m = "";
        public static string Other_Unit_s = "";
        public static string Other_Unit_hour = "";
        public static string Other_Unit_mPmin = "";
        public static string Other_Unit_CirclePmin = "";
        public static string Other_Unit_min = "";
        public static string Other_Unit_ms = "";
        public static string Other_Unit_angle = "";
        public static string Other_Unit_mmPs2 = "";
        public static string Other_Unit_Level = "级";
        /// <summary>
        /// Backup finished, restore finished, and folder not found.
        /// </summary>
        public static string Other_ParaReady = "所有参数备份完成";
        public static string Other_ParaReturnOk = "参数还原完成";
        public static string Other_NotFindDir = "没有找到文件夹";

        /// <summary>
        /// Test-version notice. The \n escape splits it into the notice and a request to contact
        /// the maker for the release version.
        /// </summary>
        public static string Other_NoteIsTest = "请注意，这是测试版\n请联系厂家更换正式版软件，谢谢！";
        public static string Other_Test = "测试版";
        /// <summary>
        /// Password mismatch, password changed, change failed, saved, search prompt, added to the
        /// cut list, file or parameter not found, export and copy results, real-time display, don't
        /// show, all, last, high speed, and low speed.
        /// </summary>
        public static string Other_NotSamePass = "密码不一致，请重新输入!";
        public static string Other_ChangePassSuccess = "更改密码成功";
        public static string Other_ChangePassFail = "更改密码失败";
        public static string Other_SaveSuccess = "保存成功";
        public static string Other_PutInSearch = "输入搜索内容";
        public static string Other_PutInJobList = "已加入裁剪列表";
        public static string Other_CanNotFindFile = "无法找到该文件";
        public static string Other_CanNotFindParaFile = "无法找到该参数";
        public static string Other_ExportSuccess = "导出成功";
        public static string Other_CopySuccess = "复制成功";
        public static string Other_CopyFailed = "复制失败";
        public static string Other_ShowRealTime = "实时显示";
        public static string Other_NotShow = "不显示";
        public static string Other_ALL = "全部";
        public static string Other_LastOne = "最后";
        public static string Other_HighSpeed = "高速";
        public static string Other_LowSpeed = "低速";

        /// <summary>
        /// Operator prompts: raise the knife first, home first, and "running, stop first".
        /// Other_StopFirst and Other_Moving carry identical text but are separate fields.
        /// </summary>
        public static string Other_RaiseKnifeFirst = "请先将刀具升起";
        public static string Other_HomeFirst = "请先回原点";
        public static string Other_StopFirst = "正在执行中,请先停止再执行";
        public static string Other_Moving = "正在执行中,请先停止再执行";
        /// <summary>
        /// Sensor and grinding messages: the punch upper sensor was not detected, the knife upper
        /// sensor was not detected, and the current grinding angle setting, which ends in a colon
        /// ready for a value.
        /// </summary>
        public static string Other_NotFindPunchUpDI = "未检测到冲孔上端传感器";
        public static string Other_NotFindKnifeUpDI = "未检测到刀具上端传感器";
        public static string Other_GraindAngleNow = "当前设置研磨角度:";
        /// <summary>
        /// File unit names. 10倍英寸 and 10倍毫米 read "10 times inch" and "10 times mm". Taken as ten
        /// counts per unit, a coordinate of 1234 is 123.4 mm under mm×10 and 12.34 mm under mm×100.
        /// The 0.1 mm and 0.01 mm choices in the machine parameters further down describe the same
        /// two scales.
        /// </summary>
        public static string Other_FileReader_Inch_10 = "10倍英寸";
        public static string Other_FileReader_Inch_100 = "100倍英寸";
        public static string Other_FileReader_MM_10 = "10倍毫米";
        public static string Other_FileReader_MM_100 = "100倍毫米";
        /// <summary>
        /// Sentence pieces for the unit choice question: "the data unit set in user parameters is",
        /// "the data unit in this file is", "click Yes to choose", and "click No to choose", plus
        /// the caption "data unit choice". Each piece stops where a unit name would follow. The
        /// quoted 是 and 否 are the same words as Other_Hard_Yes and Other_Hard_No.
        /// </summary>
        public static string Other_FileReader_UserUnit = "用户参数设置的数据单位为";
        public static string Other_FileReader_FileUnit = "该文件中的数据单位为";
        public static string Other_FileReader_ClickYes = "点击“是”，选择";
        public static string Other_FileReader_ClickNo = "点击“否”，选择";
        public static string Other_FileReader_ChooseUnit = "数据单位选择";
        /// <summary>
        /// Takes effect after restarting the software. Then come length, horizontal, vertical,
        /// please wait for the vacuum to close, and notch simulation.
        /// </summary>
        public static string Other_WordAftRestart = "重启软件后生效";
        public static string Other_Dis = "长度";
        public static string Other_DirX = "横向";
        public static string Other_DirY = "纵向";
        public static string Other_PleaseWaitVaccumClose = "请等待真空关闭";
        public static string Other_KnifeMoNi = "刀口模拟";



        /// <summary>
        /// Main window texts with no built-in wording: caption, alarm reset, the start tab, and the
        /// menu buttons. The menu covers run, sample and cut settings, machine and system
        /// parameters, board and line checks, debug, measure, status, backup and restore, password
        /// changes per level, colours, history, language, vacuum and touch-screen tests, access
        /// levels, and problem report.
        /// </summary>
        public static string MainForm_Caption = "";
        public static string MF_btn_AlarmReset =""; 
        public static string MF_tab_Start =""; 
        public static string MF_btn_Run=""; 
        public static string MF_btn_SampleSet=""; 
        public static string MF_btn_CutSet=""; 
        public static string MF_btn_MacPara=""; 
        public static string MF_btn_BoardCheck=""; 
        public static string MF_btn_LineCheck=""; 
        public static string MF_btn_Debug=""; 
        public static string MF_btn_SysPara=""; 
        public static string MF_btn_Measure=""; 
        public static string MF_btn_StatusCheck=""; 
        public static string MF_btn_ParaBackUpRevert =""; 
        public static string MF_btn_ParaBackUp= ""; 
        public static string MF_btn_ParaRevert= ""; 
        public static string MF_btn_ChangePassword=""; 
        public static string MF_btn_UsersPW=""; 
        public static string MF_btn_AmsPW=""; 
        public static string MF_btn_FacPW=""; 
        public static string MF_btn_ChangeColor =""; 
        public static string MF_btn_History=""; 
        public static string MF_btn_Lang =""; 
        public static string MF_btn_Vaccum_ModbusTest =""; 
        public static string MF_btn_Vaccum_YaLiHengDing =""; 
        public static string MF_btn_TouchScreen_ModbusTest= ""; 
        public static string MF_btn_ChangeLimitLevel=""; 
        public static string MF_btn_Operator=""; 
        public static string MF_btn_Admin=""; 
        public static string MF_btn_Engineer=""; 
        public static string MF_btn_ReportProb =""; 
        /// <summary>
        /// Job list buttons (add, delete, insert, import, up, down), grid headers, and refusal
        /// texts such as cannot connect, delete, insert or move. None of them has built-in wording.
        /// </summary>
        public static string MF_btn_JobList_Add=""; 
        public static string MF_btn_JobList_Del=""; 
        public static string MF_btn_JobList_Insert =""; 
        public static string MF_btn_JobList_DaoRu=""; 
        public static string MF_btn_JobList_Up=""; 
        public static string MF_btn_JobList_Down=""; 
        public static string MF_dg_JobList_LianCai=""; 
        public static string MF_dg_JobList_HeBing=""; 
        public static string MF_dg_JobList_FileName= ""; 
        public static string MF_dg_JobList_Para=""; 
        public static string MF_dg_JobList_FileNum= ""; 
        public static string MF_dg_JobList_Dis=""; 
        public static string MF_dg_JobList_CanNotConnect= ""; 
        public static string MF_dg_JobList_CanNotDel =""; 
        public static string MF_dg_JobList_CanNotInsert =""; 
        public static string MF_dg_JobList_CanNotUp=""; 
        public static string MF_dg_JobList_CanNotDown =""; 
        public static string MF_dg_JobList_InEditFormIng =""; 
        /// <summary>
        /// File, parameter, bed, length and speed labels, and the cut count, angle and scale texts
        /// of the main window, all without built-in wording.
        /// </summary>
        public static string MF_lb_FileName=""; 
        public static string MF_lb_Para= ""; 
        public static string MF_lb_Bed=""; 
        public static string MF_lb_LW=""; 
        public static string MF_lb_Speed =""; 
        public static string MF_lb_Txt_CutNum=""; 
        public static string MF_lb_Txt_CutAngle=""; 
        public static string MF_lb_Txt_CutScale=""; 
        /// <summary>
        /// Axis position labels X, Y, Z and U with the U unit, then the debug menu entries, then
        /// five language names: Chinese, English, and Lang3 to Lang5.
        /// </summary>
        public static string MF_lb_XPOS=""; 
        public static string MF_lb_YPOS=""; 
        public static string MF_lb_ZPOS=""; 
        public static string MF_lb_UPOS=""; 
        public static string MF_lb_UPOS_Unit =""; 
        public static string MF_Debug_XYPPU=""; 
        public static string MF_Debug_ZPPU=""; 
        public static string MF_Debug_UPPU=""; 
        public static string MF_Debug_CbeltPPU=""; 
        public static string MF_Debug_ChangeBedSpeed=""; 
        public static string MF_Debug_BedRange=""; 
        public static string MF_Debug_DisOfPunchAndCrossToKnife=""; 
        public static string MF_Debug_ZAngle=""; 
        public static string MF_Debug_IntelligentRectify=""; 
        public static string MF_Debug_Grand= ""; 
        public static string MF_Debug_MacError_Z0=""; 
        public static string MF_Debug_MacError_ZCenter =""; 
        public static string MF_Debug_MacError_ZCut180=""; 
        public static string MF_Debug_MacError_CutMaxArea=""; 
        public static string MF_Debug_MacError_CutCircle=""; 
        public static string MF_Debug_FourCross =""; 
        public static string MF_Lang_Chinese =""; 
        public static string MF_Lang_English =""; 
        public static string MF_Lang_Lang3 =""; 
        public static string MF_Lang_Lang4 =""; 
        public static string MF_Lang_Lang5 =""; 
        /// <summary>
        /// Run-state names with Chinese wording: sharpening, line check, go to the last cut origin,
        /// punching, U axis test, Z axis rotation, and belt backward and forward. Then come belt
        /// fixed-length move, belt homing, cut-off, homing, cutting, error, ready, and machine not
        /// homed (机械未复位).
        /// </summary>
        public static string MF_SysRunStatus_Granding = "磨刀"; 
        public static string MF_SysRunStatus_IOTest = "线路检查"; 
        public static string MF_SysRunStatus_MoveToLastOrg = "前往上一次裁剪原点"; 
        public static string MF_SysRunStatus_PunchHole = "冲孔"; 
        public static string MF_SysRunStatus_UAxisTest = "U轴测试"; 
        public static string MF_SysRunStatus_ZAxisTest = "Z轴旋转"; 
        public static string MF_SysRunStatus_CBeltMoveN = "传送带负向运动"; 
        public static string MF_SysRunStatus_CBeltMoveP = "传送带正向运动"; 
        public static string MF_SysRunStatus_CBeltSizeMoveing = "传送带定寸"; 
        public static string MF_SysRunStatus_CBeltHome = "传送带归零"; 
        public static string MF_SysRunStatus_CutPlastic = "裁断"; 
        public static string MF_SysRunStatus_Homing = "复位"; 
        public static string MF_SysRunStatus_Cutting = "切割"; 
        public static string MF_SysRunStatus_Error = "错误"; 
        public static string MF_SysRunStatus_Ready = "就绪"; 
        public static string MF_SysRunStatus_Space = "机械未复位"; 
        public static string MF_SysRunStatus_XYMove = "手动移动中"; 
        /// <summary>
        /// Diagnosis run states for bed range, bed change speed, cursor and punch position,
        /// grinding setup, XY resolution, Z resolution and Z angle. Then come verification states
        /// for Z at 0°, Z centre, Z parallelism, XY perpendicularity and the four crosses, plus the
        /// constant-pressure test. Most of their suffixes match an MF_Debug_ menu name above.
        /// </summary>
        public static string MF_SysRunStatus_Debug_BedRange = "诊断裁床范围"; 
        public static string MF_SysRunStatus_Debug_ChangeBedSpeed = "诊断换床速度"; 
        public static string MF_SysRunStatus_Debug_DisOfPunchAndCrossToKnife = "诊断光标/冲孔位置"; 
        public static string MF_SysRunStatus_Debug_GrandTest = "诊断研磨设定"; 
        public static string MF_SysRunStatus_Debug_XYPPU = "诊断XY分解能"; 
        public static string MF_SysRunStatus_Debug_ZPPU = "诊断Z分解能"; 
        public static string MF_SysRunStatus_Debug_ZAngle = "诊断Z轴角度"; 
        public static string MF_SysRunStatus_Debug_MacError_Z0 = "验证Z轴0度"; 
        public static string MF_SysRunStatus_Debug_MacError_ZCenter = "验证Z轴中心"; 
        public static string MF_SysRunStatus_Debug_MacError_ZCut180 = "验证Z轴平行度"; 
        public static string MF_SysRunStatus_Debug_MacError_CutMaxArea = "验证XY垂直度"; 
        public static string MF_SysRunStatus_Debug_FourCross = "验证四个十字架"; 
        public static string MF_SysRunStatus_Debug_YaLiHengDing = "压力恒定测试";

        /// <summary>
        /// Close-system warning dialog: caption, message, shut down the computer, close the
        /// software, and cancel. None has built-in wording.
        /// </summary>
        public static string CloseSystemWarnForm_Caption = "";
        public static string CloseSystemWarnForm_lb_Msg = "";
        public static string CloseSystemWarnForm_btn_CloseComp = "";
        public static string CloseSystemWarnForm_btn_CloseSoft = "";
        public static string CloseSystemWarnForm_btn_Cancel = "";

        /// <summary>
        /// Axis parameter window caption and its two grid headers, then the origin-change window
        /// caption, all empty until assigned.
        /// </summary>
        public static string AxisParaForm_Caption = "";
        public static string AxisParaForm_Para = "";
        public static string AxisParaForm_Value = "";

        public static string ChangeOrgPos_RealTimeForm_Caption = "";

        /// <summary>
        /// Real-time parameter window. Cut speed and knife (U) speed are each split four ways:
        /// normal, low speed, angle and spline. That gives eight labels, beside vacuum level, grind
        /// distance, raise-cut angle and a set button.
        /// </summary>
        public static string Changepara_RealTimeForm_Caption = "";
        public static string Changepara_RealTimeForm_lb_Txt_VaccumLevel = "";
        public static string Changepara_RealTimeForm_lb_Txt_CutSpeed_Normal = "";
        public static string Changepara_RealTimeForm_lb_Txt_CutSpeed_LowSpeed = "";
        public static string Changepara_RealTimeForm_lb_Txt_CutSpeed_Angle = "";
        public static string Changepara_RealTimeForm_lb_Txt_CutSpeed_Spline = "";
        public static string Changepara_RealTimeForm_lb_Txt_USpeed_Normal = "";
        public static string Changepara_RealTimeForm_lb_Txt_USpeed_LowSpeed = "";
        public static string Changepara_RealTimeForm_lb_Txt_USpeed_Angle = "";
        public static string Changepara_RealTimeForm_lb_Txt_USpeed_Spline = "";
        public static string Changepara_RealTimeForm_lb_Txt_GrindDis = "";
        public static string Changepara_RealTimeForm_lb_Txt_RaiseCutAngle = "";
        public static string Changepara_RealTimeForm_btn_Set = "";

        /// <summary>
        /// Bed change speed dialogs, steps 1 and 2, each with caption, message, buttons and unit
        /// labels. The number before Form in each name is the step, and the same pattern runs
        /// through the debug dialogs below.
        /// </summary>
        public static string Debug_ChangeBedSpeedDialog_1Form_Caption = "";
        public static string Debug_ChangeBedSpeedDialog_1Form_MessageLable = "";
        public static string Debug_ChangeBedSpeedDialog_1Form_Btn_End = "";
        public static string Debug_ChangeBedSpeedDialog_1Form_Btn_Next = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_Caption = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_MessageLable = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_rb_SpeedLow = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_rb_SpeedHigh = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_Btn_Cancel = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_Btn_End = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_lb_Unit = "";
        public static string Debug_ChangeBedSpeedDialog_2Form_lb_Unit2 = "";

        /// <summary>
        /// Dialogs for the distance from cursor and punch to the knife, in four steps. Steps 3 and
        /// 4 carry X and Y labels with matching X and Y unit labels, so each shown position takes
        /// four fields.
        /// </summary>
        public static string Debug_DisOfPunchAndCrossToKnife_1Form_Caption = "";
        public static string Debug_DisOfPunchAndCrossToKnife_1Form_MessageLable = "";
        public static string Debug_DisOfPunchAndCrossToKnife_1Form_Btn_End = "";
        public static string Debug_DisOfPunchAndCrossToKnife_1Form_Btn_Next = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_Caption = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_MessageLable = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_lb_XDis = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_lb_YDis = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_lb_XUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_lb_YUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_Btn_End = "";
        public static string Debug_DisOfPunchAndCrossToKnife_2Form_Btn_Next = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_Caption = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_MessageLable = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_CLampPos_X = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_CLampPos_Y = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_CLampPos_XUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_CLampPos_YUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_Dis_X = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_Dis_Y = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_Dis_XUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_lb_Dis_YUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_Btn_End = "";
        public static string Debug_DisOfPunchAndCrossToKnife_3Form_Btn_Next = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_Caption = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_MessageLable = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_CLampPos_X = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_CLampPos_Y = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_CLampPos_XUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_CLampPos_YUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_PunchPos_X = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_PunchPos_Y = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_PunchPos_XUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_lb_PunchPos_YUnit = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_Btn_End = "";
        public static string Debug_DisOfPunchAndCrossToKnife_4Form_Btn_Next = "";

        /// <summary>
        /// Grinding setup dialogs in four steps. Steps 1 and 3 carry a second message label, and
        /// step 2 has no next button.
        /// </summary>
        public static string Debug_GrandTest_Grand_1Form_Caption = "";
        public static string Debug_GrandTest_Grand_1Form_MessageLable = "";
        public static string Debug_GrandTest_Grand_1Form_lb_Txt = "";
        public static string Debug_GrandTest_Grand_1Form_lb_TxtUnit = "";
        public static string Debug_GrandTest_Grand_1Form_MessageLable1 = "";
        public static string Debug_GrandTest_Grand_1Form_Btn_End = "";
        public static string Debug_GrandTest_Grand_1Form_Btn_Next = "";
        public static string Debug_GrandTest_Grand_2Form_Caption = "";
        public static string Debug_GrandTest_Grand_2Form_MessageLable = "";
        public static string Debug_GrandTest_Grand_2Form_lb_Txt = "";
        public static string Debug_GrandTest_Grand_2Form_lb_TxtUnit = "";
        public static string Debug_GrandTest_Grand_2Form_Btn_End = "";
        public static string Debug_GrandTest_Grand_3Form_Caption = "";
        public static string Debug_GrandTest_Grand_3Form_MessageLable = "";
        public static string Debug_GrandTest_Grand_3Form_lb_Txt = "";
        public static string Debug_GrandTest_Grand_3Form_lb_TxtUnit = "";
        public static string Debug_GrandTest_Grand_3Form_MessageLable1 = "";
        public static string Debug_GrandTest_Grand_3Form_Btn_End = "";
        public static string Debug_GrandTest_Grand_3Form_Btn_Next = "";
        public static string Debug_GrandTest_Grand_4Form_Caption = "";
        public static string Debug_GrandTest_Grand_4Form_MessageLable = "";
        public static string Debug_GrandTest_Grand_4Form_lb_Txt = "";
        public static string Debug_GrandTest_Grand_4Form_lb_TxtUnit = "";
        public static string Debug_GrandTest_Grand_4Form_Btn_End = "";
        public static string Debug_GrandTest_Grand_4Form_Btn_Next = "";

        /// <summary>
        /// XY resolution dialogs in three steps. Step 3 shows the X and Y scale with their units
        /// and has an update button where the others have next.
        /// </summary>
        public static string Debug_XYPPU_1Form_Caption = "";
        public static string Debug_XYPPU_1Form_MessageLable = "";
        public static string Debug_XYPPU_1Form_Btn_End = "";
        public static string Debug_XYPPU_1Form_Btn_Next = "";
        public static string Debug_XYPPU_2Form_Caption = "";
        public static string Debug_XYPPU_2Form_MessageLable = "";
        public static string Debug_XYPPU_2Form_Btn_End = "";
        public static string Debug_XYPPU_2Form_Btn_Next = "";
        public static string Debug_XYPPU_3Form_Caption = "";
        public static string Debug_XYPPU_3Form_lb_Scale_X = "";
        public static string Debug_XYPPU_3Form_lb_Scale_Y = "";
        public static string Debug_XYPPU_3Form_lb_Scale_XUnit = "";
        public static string Debug_XYPPU_3Form_lb_Scale_YUnit = "";
        public static string Debug_XYPPU_3Form_Btn_End = "";
        public static string Debug_XYPPU_3Form_Btn_Update = "";

        /// <summary>
        /// Z angle dialogs. Besides steps 1 to 3 there are steps 01 and 02, which have only a
        /// caption and a message. Steps 1 and 2 also carry servo off and on buttons.
        /// </summary>
        public static string Debug_ZAngle_1Form_Caption = "";
        public static string Debug_ZAngle_1Form_MessageLable = "";
        public static string Debug_ZAngle_1Form_Btn_SevOff = "";
        public static string Debug_ZAngle_1Form_Btn_SevOn = "";
        public static string Debug_ZAngle_1Form_Btn_End = "";
        public static string Debug_ZAngle_1Form_Btn_Next = "";
        public static string Debug_ZAngle_1Form_lb_Txt = "";
        public static string Debug_ZAngle_1Form_lb_TxtUnit = "";
        public static string Debug_ZAngle_01Form_Caption = "";
        public static string Debug_ZAngle_01Form_MessageLable = "";
        public static string Debug_ZAngle_02Form_Caption = "";
        public static string Debug_ZAngle_02Form_MessageLable = "";
        public static string Debug_ZAngle_2Form_Caption = "";
        public static string Debug_ZAngle_2Form_MessageLable = "";
        public static string Debug_ZAngle_2Form_Btn_SevOff = "";
        public static string Debug_ZAngle_2Form_Btn_SevOn = "";
        public static string Debug_ZAngle_2Form_Btn_End = "";
        public static string Debug_ZAngle_2Form_Btn_Next = "";
        public static string Debug_ZAngle_2Form_lb_Txt = "";
        public static string Debug_ZAngle_2Form_lb_TxtUnit = "";
        public static string Debug_ZAngle_3Form_Caption = "";
        public static string Debug_ZAngle_3Form_MessageLable = "";
        public static string Debug_ZAngle_3Form_Btn_End = "";
        public static string Debug_ZAngle_3Form_Btn_Next = "";
        public static string Debug_ZAngle_3Form_lb_Txt1 = "";
        public static string Debug_ZAngle_3Form_lb_Txt1Unit = "";
        public static string Debug_ZAngle_3Form_lb_Txt2 = "";
        public static string Debug_ZAngle_3Form_lb_Txt2Unit = "";

        /// <summary>
        /// Z resolution dialogs in three steps. Steps 1 and 2 carry servo off and on buttons, and
        /// step 3 adds a second text label.
        /// </summary>
        public static string Debug_ZPPU_1Form_Caption = "";
        public static string Debug_ZPPU_1Form_MessageLable = "";
        public static string Debug_ZPPU_1Form_Btn_SevOff = "";
        public static string Debug_ZPPU_1Form_Btn_SevOn = "";
        public static string Debug_ZPPU_1Form_Btn_End = "";
        public static string Debug_ZPPU_1Form_Btn_Next = "";
        public static string Debug_ZPPU_2Form_Caption = "";
        public static string Debug_ZPPU_2Form_MessageLable = "";
        public static string Debug_ZPPU_2Form_Btn_SevOff = "";
        public static string Debug_ZPPU_2Form_Btn_SevOn = "";
        public static string Debug_ZPPU_2Form_Btn_End = "";
        public static string Debug_ZPPU_2Form_Btn_Next = "";
        public static string Debug_ZPPU_3Form_Caption = "";
        public static string Debug_ZPPU_3Form_MessageLable = "";
        public static string Debug_ZPPU_3Form_Btn_End = "";
        public static string Debug_ZPPU_3Form_Btn_Next = "";
        public static string Debug_ZPPU_3Form_lb_Txt2 = "";

        /// <summary>
        /// Verification dialogs, each with two steps of caption, message and terminate: Z at 0°, Z
        /// centre, Z over 180°, largest cut area, and four crosses.
        /// </summary>
        public static string Debug_MacError_Z0_1Form_Caption = "";
        public static string Debug_MacError_Z0_1Form_MessageLable = "";
        public static string Debug_MacError_Z0_1Form_Btn_End = "";
        public static string Debug_MacError_Z0_2Form_Caption = "";
        public static string Debug_MacError_Z0_2Form_MessageLable = "";
        public static string Debug_MacError_Z0_2Form_Btn_End = "";

        public static string Debug_MacError_ZCenter_1Form_Caption = "";
        public static string Debug_MacError_ZCenter_1Form_MessageLable = "";
        public static string Debug_MacError_ZCenter_1Form_Btn_End = "";
        public static string Debug_MacError_ZCenter_2Form_Caption = "";
        public static string Debug_MacError_ZCenter_2Form_MessageLable = "";
        public static string Debug_MacError_ZCenter_2Form_Btn_End = "";

        public static string Debug_MacError_ZCut180_1Form_Caption = "";
        public static string Debug_MacError_ZCut180_1Form_MessageLable = "";
        public static string Debug_MacError_ZCut180_1Form_Btn_End = "";
        public static string Debug_MacError_ZCut180_2Form_Caption = "";
        public static string Debug_MacError_ZCut180_2Form_MessageLable = "";
        public static string Debug_MacError_ZCut180_2Form_Btn_End = "";

        public static string Debug_MacError_CutMaxArea_1Form_Caption = "";
        public static string Debug_MacError_CutMaxArea_1Form_MessageLable = "";
        public static string Debug_MacError_CutMaxArea_1Form_Btn_End = "";
        public static string Debug_MacError_CutMaxArea_2Form_Caption = "";
        public static string Debug_MacError_CutMaxArea_2Form_MessageLable = "";
        public static string Debug_MacError_CutMaxArea_2Form_Btn_End = "";

        public static string Debug_FourCross_1Form_Caption = "";
        public static string Debug_FourCross_1Form_MessageLable = "";
        public static string Debug_FourCross_1Form_Btn_End = "";
        public static string Debug_FourCross_2Form_Caption = "";
        public static string Debug_FourCross_2Form_MessageLable = "";
        public static string Debug_FourCross_2Form_Btn_End = "";

        /// <summary>
        /// History window labels with no built-in wording, followed by confirmation messages that
        /// do have Chinese text.
        /// </summary>
        public static string HistoryForm_Caption = "";
        public static string HistoryForm_lb_Title = "";
        public static string HistoryForm_lb_TimeText = "";
        public static string HistoryForm_lb_ResentHis = "";
        public static string HistoryForm_lb_DateHis = "";
        public static string HistoryForm_lb_Pre = "";
        public static string HistoryForm_lb_Bac = "";
        /// <summary>
        /// Clear history, delete record, and "confirm deleting this history record?".
        /// </summary>
        public static string HistoryForm_Msg_ClearHis = "清除历史记录";
        public static string HistoryForm_Msg_DelHis = "删除记录";
        public static string HistoryForm_Msg_IsSureDelThisHis = "确认要删除该历史记录？";
        /// <summary>
        /// Two halves of one question. IsSureDelHis ("confirm clearing") goes first and AllHis
        /// ("…'s entire history?") goes last, with a middle part such as a date between them:
        /// "confirm clearing &lt;date&gt;'s entire history?". IsSureDelAllHis right after them is
        /// the complete question with no middle part.
        /// </summary>
        public static string HistoryForm_Msg_AllHis = "的所有历史记录？";
        public static string HistoryForm_Msg_IsSureDelHis = "确认要清除";
        public static string HistoryForm_Msg_IsSureDelAllHis = "确认要清除所有历史记录？";
        /// <summary>
        /// Filter, report, delete-by-date and export controls of the history window, with no
        /// built-in wording.
        /// </summary>
        public static string HistoryForm_lb_ShowLevel = "";
        public static string HistoryForm_lb_Sort_All = "";
        public static string HistoryForm_lb_Report = "";
        public static string HistoryForm_lb_Report_ALL = "";
        public static string HistoryForm_lb_Del_Enabled = "";
        public static string HistoryForm_lb_ClearAllHistory = "";
        public static string HistoryForm_lb_Del_Year = "";
        public static string HistoryForm_lb_Del_Month = "";
        public static string HistoryForm_lb_Del_Day = "";
        public static string HistoryForm_lb_Del_Choose = "";
        public static string HistoryForm_lb_export = "";

        /// <summary>
        /// History grid column headers, numbered 1 to 14: date, time, marker, parameter name,
        /// cutting path length, length, piece count and notch count. The rest are total time,
        /// cutting time, window-pass time, pause time, start time and stop time.
        /// </summary>
        public static string HistoryForm_ColumnsItem1 = "日期";
        public static string HistoryForm_ColumnsItem2 = "时间";
        public static string HistoryForm_ColumnsItem3 = "排料";
        public static string HistoryForm_ColumnsItem4 = "参数名称";
        public static string HistoryForm_ColumnsItem5 = "切割路程";
        public static string HistoryForm_ColumnsItem6 = "长度";
        public static string HistoryForm_ColumnsItem7 = "衣片个数";
        public static string HistoryForm_ColumnsItem8 = "刀口个数";
        public static string HistoryForm_ColumnsItem9 = "总时间";
        public static string HistoryForm_ColumnsItem10 = "切割时间";
        public static string HistoryForm_ColumnsItem11 = "过窗时间";
        public static string HistoryForm_ColumnsItem12 = "暂停时间";
        public static string HistoryForm_ColumnsItem13 = "开始时间";
        public static string HistoryForm_ColumnsItem14 = "停止时间";

        /// <summary>
        /// Job list editor texts with no built-in wording.
        /// </summary>
        public static string JobListEdit_Caption = "";
        public static string JobListEdit_gb_SelectedFile = "";
        public static string JobListEdit_lb_Para = "";
        public static string JobListEdit_lb_CutNum = "";
        public static string JobListEdit_btn_Insert = "";
        public static string JobListEdit_gb_Search = "";
        public static string JobListEdit_btn_SetPathForm = "";
        public static string JobListEdit_btn_Exit = "";
        public static string JobListEdit_btn_FileChange = "";
        public static string JobListEdit_btn_ParaChange = "";

        //问题反馈
        public static string ReportProbForm_Caption = "问题反馈";
        public static string ReportProbForm_lb_Warn = "请选择目录后，导出数据，并将数据发送给设备厂家";
        public static string ReportProbForm_lb_Dir = "目录";
        public static string ReportProbForm_btn_ChoosePath = "目录";
        public static string ReportProbForm_btn_Copy = "导出";
        public static string ReportProbForm_btn_Exit = "退出";
        /// <summary>
        /// Path checks: empty path, path does not exist, and path not usable, then the
        /// copying-in-progress label.
        /// </summary>
        public static string ReportProbForm_PathIsEmpty = "路径不能为空，请选择路径";
        public static string ReportProbForm_NotFindPath = "该路径不存在";
        public static string ReportProbForm_CanNotStartUpPath = "该路径不可用，请重新选择路径";
        public static string ReportProbForm_lb_Loading = "复制中，请稍候......";

        /// <summary>
        /// Job list parameter-change and path dialogs, empty until assigned.
        /// </summary>
        public static string JobListEdit_ChangePara_Caption = "";
        public static string JobListEdit_ChangePara_lb_SelectedFile = "";
        public static string JobListEdit_ChangePara_lb_Para = "";
        public static string JobListEdit_ChangePara_btn_ParaChange = "";
        public static string JobListEdit_ChangePara_lb_CutNum = "";
        public static string JobListEdit_ChangePara_buttonOK = "";
        public static string JobListEdit_ChangePara_buttonClose = "";

        public static string JobListEdit_SetPath_Caption = "";
        public static string JobListEdit_SetPath_lb_CurPath = "";
        public static string JobListEdit_SetPath_lb_DefaultPath = "";
        public static string JobListEdit_SetPath_btn_Ok = "";
        public static string JobListEdit_SetPath_btn_Cancel = "";

        /// <summary>
        /// Report window: title, print and export labels with no wording, then name and value
        /// headers and fifteen row labels ending in full-width colons. The rows are start and end
        /// date-time, total, window-pass, cutting, drawing and extra time, marker and contour
        /// length, drawing and positioning distance, average speed, and piece, notch and punch
        /// counts.
        /// </summary>
        public static string ReportForm_Caption = "";
        public static string ReportForm_lb_Title = "";
        public static string ReportForm_lb_Priant = "";
        public static string ReportForm_lb_export = "";
        public static string ReportForm_Name = "名称：";
        public static string ReportForm_Value = "值：";
        public static string ReportForm_ColumnsItem1 = "程序开始日期时间：";
        public static string ReportForm_ColumnsItem2 = "程序结束日期时间：";
        public static string ReportForm_ColumnsItem3 = "总时间：";
        public static string ReportForm_ColumnsItem4 = "过窗时间：";
        public static string ReportForm_ColumnsItem5 = "切割时间：";
        public static string ReportForm_ColumnsItem6 = "绘制时间：";
        public static string ReportForm_ColumnsItem7 = "附加时间：";
        public static string ReportForm_ColumnsItem8 = "排料图长度：";
        public static string ReportForm_ColumnsItem9 = "轮廓长度：";
        public static string ReportForm_ColumnsItem10 = "绘制距离：";
        public static string ReportForm_ColumnsItem11 = "定位距离：";
        public static string ReportForm_ColumnsItem12 = "平均速度：";
        public static string ReportForm_ColumnsItem13 = "衣片的个数：";
        public static string ReportForm_ColumnsItem14 = "刀口的个数：";
        public static string ReportForm_ColumnsItem15 = "冲孔的个数：";

        /// <summary>
        /// Save template, status check and change password windows, none with built-in wording.
        /// </summary>
        public static string SaveTemplateForm_Caption = "";
        public static string SaveTemplateForm_lb_FileName = "";
        public static string SaveTemplateForm_btn_Ok = "";
        public static string SaveTemplateForm_btn_Cancel = "";

        public static string StatusCheckForm_Caption = "";
        public static string StatusCheckForm_lb_CmdPos = "";
        public static string StatusCheckForm_lb_AulPos = "";
        public static string StatusCheckForm_lb_PosDifferect = "";
        public static string StatusCheckForm_btn_AxisPara = "";
        /// <summary>
        /// IO tables of the status check window, then axis state words for stop, run and error, and
        /// the axis status labels.
        /// </summary>
        public static string StatusCheckForm_DINum = "";
        public static string StatusCheckForm_DIName = "";
        public static string StatusCheckForm_DIStatus = "";
        public static string StatusCheckForm_DONum = "";
        public static string StatusCheckForm_DOName = "";
        public static string StatusCheckForm_DOStatus = "";
        public static string StatusCheckForm_lb_CBelt = "";
        public static string StatusCheckForm_lb_ZhiNengJiuPian = "";
        public static string StatusCheckForm_FormText = "";
        public static string StatusCheckForm_lb_Status = "";
        public static string StatusCheckForm_ret_AxisState_Stop = "";
        public static string StatusCheckForm_ret_AxisState_Run = "";
        public static string StatusCheckForm_ret_AxisState_Error = "";
        public static string StatusCheckForm_AxisState = "";
        public static string StatusCheckForm_lb_Vel = "";
        public static string StatusCheckForm_lb_Acc = "";
        public static string StatusCheckForm_lb_Cmd = "";
        public static string StatusCheckForm_lb_Aul = "";
        public static string StatusCheckForm_lb_CmdAulDif = "";
        public static string StatusCheckForm_lb_Alarm = "";
        public static string StatusCheckForm_lb_EMG = "";
        public static string StatusCheckForm_lb_ORG = "";
        public static string StatusCheckForm_ret_SevOn = "";
        public static string StatusCheckForm_lb_PEL = "";
        public static string StatusCheckForm_lb_NEL = "";
        public static string StatusCheckForm_lb_GRunStatus = "";
        public static string StatusCheckForm_lb_Adc1 = "";
        public static string StatusCheckForm_lb_Adc2 = "";
        public static string StatusCheckForm_lb_CbeltPos = "";
        public static string StatusCheckForm_lb_GroupSpeed = "";

        public static string ChangePasswordForm_Caption = "";
        public static string ChangePasswordForm_labelPassword = "";
        public static string ChangePasswordForm_labelPassword2 = "";
        public static string ChangePasswordForm_buttonOK = "";
        public static string ChangePasswordForm_buttonClose = "";

        /// <summary>
        /// Cutting parameter window. The first seven fields are its category list, followed by
        /// caption, grid headers and buttons, none with built-in wording.
        /// </summary>
        public static string Cut_CutParaForm_NameList_Cut = "";
        public static string Cut_CutParaForm_NameList_Speed = "";
        public static string Cut_CutParaForm_NameList_CutDownPlasic = "";
        public static string Cut_CutParaForm_NameList_Grand = "";
        public static string Cut_CutParaForm_NameList_V = "";
        public static string Cut_CutParaForm_NameList_IntelligentRectify = "";
        public static string Cut_CutParaForm_NameList_BMP = "";
        public static string Cut_CutParaForm_Caption = "";
        public static string Cut_CutParaForm_CutGridView_Num = "";
        public static string Cut_CutParaForm_CutGridView_Value = "";
        public static string Cut_CutParaForm_CutGridView_Vange = "";
        public static string Cut_CutParaForm_btnOK = "";
        public static string Cut_CutParaForm_btnCancel = "";
        /// <summary>
        /// DXF source type with two options, and the bed change move type with its two options, all
        /// empty here.
        /// </summary>
        public static string Cut_CutParaForm_Name_DXFType = "";
        public static string Cut_CutParaForm_Option_AutoCad = ""; 
        public static string Cut_CutParaForm_Option_ClothCad = ""; 
        public static string Cut_CutParaForm_Name_ChangeBed_MoveType = ""; 
        public static string Cut_CutParaForm_Option_CBelt_X = ""; 
        public static string Cut_CutParaForm_Option_XFirst = ""; 
        /// <summary>
        /// Cutting parameter names with Chinese wording: stripe matching display scale, real
        /// cutting speed limit, current knife width, unused knife width front and back, minimum
        /// straight-line distance and line slowdown distance. Then come end and nearby-piece speed
        /// ratios, end delay, knife width compensation, small-piece maximum area, nearby distance,
        /// and acceleration after the nearby zone.
        /// </summary>
        public static string Cut_CutParaForm_Name_DuiGeShow_ZoomScale = "对条格的显示比例";
        public static string Cut_CutParaForm_Name_RealCutSpeed = "实际切割速度限定"; 
        public static string Cut_CutParaForm_Name_KnifeWidthNow = "现在的刀宽"; 
        public static string Cut_CutParaForm_Name_KnifeWidthNoUseBef = "未使用时的刀宽（前）"; 
        public static string Cut_CutParaForm_Name_KnifeWidthNoUseAft = "未使用时的刀宽（后）"; 
        public static string Cut_CutParaForm_Name_IsLine_MinDis = "直线判定最小距离"; 
        public static string Cut_CutParaForm_Name_DecDis = "直线减速距离"; 
        public static string Cut_CutParaForm_Name_DecDis_SpeedScale = "末尾切割速度比例"; 
        public static string Cut_CutParaForm_Name_BesideDis_SpeedScale = "衣片临近切割速度比例"; 
        public static string Cut_CutParaForm_Name_DecDis_DelayTime = "末尾切割延时"; 
        public static string Cut_CutParaForm_Name_KnifeOffDis = "刀宽补偿"; 
        public static string Cut_CutParaForm_Name_IsSmallLocus = "小衣片判定最大面积"; 
        public static string Cut_CutParaForm_Name_IsBeside_Dis = "衣片临近距离"; 
        public static string Cut_CutParaForm_Name_Beside_Dis_AccAft = "衣片临近区域后的加速度"; 
        /// <summary>
        /// Deviation correction use, angle and reference voltage. Then come constant pressure use,
        /// corner overcut, spline smoothing with its maximum distance and angle, and the minimum
        /// angle for removing wave ripples.
        /// </summary>
        public static string Cut_CutParaForm_Name_IsUseIntelligentRectify = "是否使用"; 
        public static string Cut_CutParaForm_Name_IntelligentRectifyMaxOffAngle = "偏转角度"; 
        public static string Cut_CutParaForm_Name_IntelligentRectifyZeroVoltage = "基准电压"; 
        public static string Cut_CutParaForm_Name_IsUsePressDI = "是否使用压力恒定"; 
        public static string Cut_CutParaForm_Name_RotateGuoQie = "转角过切"; 
        public static string Cut_CutParaForm_Name_IsUseSplineCal = "是否使用曲线顺滑"; 
        public static string Cut_CutParaForm_Name_SplineCalMaxDis = "曲线顺滑最大距离"; 
        public static string Cut_CutParaForm_Name_SplineCalMaxAngle = "曲线顺滑最大角度"; 
        public static string Cut_CutParaForm_Name_BoLangWenCalMinAngle = "去除波浪纹最小角度"; 
        /// <summary>
        /// Cut-while-moving and repeated-line settings, together with option texts and deviation
        /// correction gain, all without wording here.
        /// </summary>
        public static string Cut_CutParaForm_Name_BZBC_Enable = ""; 
        public static string Cut_CutParaForm_Name_BZBC_MoNi = ""; 
        public static string Cut_CutParaForm_Name_BZBC_MoveOffDis = ""; 
        public static string Cut_CutParaForm_Name_BZBC_MoveTriggerDis = ""; 
        public static string Cut_CutParaForm_Name_IsUseRemRepetLine = ""; 
        public static string Cut_CutParaForm_Name_RemRepetLineMaxDis = ""; 
        public static string Cut_CutParaForm_Name_RemRepetLineMinLength = "";
        public static string Cut_CutParaForm_Option_IsUsePressDI_Use = ""; 
        public static string Cut_CutParaForm_Option_IsUsePressDI_UnUse = ""; 
        public static string Cut_CutParaForm_Option_IsUseSplineCal_Use = ""; 
        public static string Cut_CutParaForm_Option_IsUseSplineCal_UnUse = ""; 
        public static string Cut_CutParaForm_Name_IntelligentRectify_Gain = ""; 
        public static string Cut_CutParaForm_Name_IntelligentRectifyMoveV = "";
        /// <summary>
        /// Vacuum in communication mode: maximum pressure, maximum output frequency, and acceptable
        /// pressure range. The three after them and the history months are empty.
        /// </summary>
        public static string Cut_CutParaForm_Name_VaccumMaxPress = "通信方式下的最大压力值"; 
        public static string Cut_CutParaForm_Name_VaccumMaxFrequency = "通信方式下的最大输出频率"; 
        public static string Cut_CutParaForm_Name_VaccumDiff = "通信方式下的压力合理范围";
        public static string Cut_CutParaForm_Name_VaccumPress_MaxPWhenMoveCBelt = ""; 
        public static string Cut_CutParaForm_Name_VaccumPress_ChangeTime = ""; 
        public static string Cut_CutParaForm_Name_VaccumPress_PWhen5000 = "";
        public static string Cut_CutParaForm_Name_HistorySaveMonthNum = "";
        /// <summary>
        /// Sharpening: minimum knife width before changing blades, amount removed per grind,
        /// grinder cylinder advance time, and time per grind. Then come Z angle at cut-off, knife
        /// move speed, knife turn speed, origin Y offset, and jog speeds.
        /// </summary>
        public static string Cut_CutParaForm_Name_KnifeChangePeriod = "更换刀片的最小刀宽"; 
        public static string Cut_CutParaForm_Name_KnifeSubOneTime = "在1次研磨中减少的刀片量"; 
        public static string Cut_CutParaForm_Name_GrandClinder_DelayTime = "磨刀气缸前进时间"; 
        public static string Cut_CutParaForm_Name_KnifeGrindTime = "一次研磨中花费的时间"; 
        public static string Cut_CutParaForm_Name_ZAngleOfCutDown = "裁断时Z轴的角度"; 
        public static string Cut_CutParaForm_Name_CutMoveSpeed = "移刀速度"; 
        public static string Cut_CutParaForm_Name_ZMoveSpeed = "转刀速度"; 
        public static string Cut_CutParaForm_Name_ORGOffsetY = "原点坐标Y补正值"; 
        public static string Cut_CutParaForm_Name_JogSpeedHigh = "手动移动速度（高速）"; 
        public static string Cut_CutParaForm_Name_JogSpeedLow = "手动移动速度（低速）"; 
        /// <summary>
        /// Bed change and punching settings: suction at bed change, drill dwell time, punch before
        /// cutting (need / no need), pause at bed change (stop / don't), area check speed, jog
        /// after bed change (move / don't), and area check (check / don't).
        /// </summary>
        public static string Cut_CutParaForm_Name_AirPressChangeBed = "换床时的抽气压力"; 
        public static string Cut_CutParaForm_Name_PoleStayTime = "钻孔钻头下去停留时间"; 
        public static string Cut_CutParaForm_Name_NeedPoleBefCut = "裁剪前是否需要冲孔"; 
        public static string Cut_CutParaForm_Option_NeedPoleBefCut_Need = "需要"; 
        public static string Cut_CutParaForm_Option_NeedPoleBefCut_NoNeed = "不需要"; 
        public static string Cut_CutParaForm_Name_PauseAfterChangeBed = "换床时的暂时停止"; 
        public static string Cut_CutParaForm_Option_PauseAfterChangeBed_Stop = "停止"; 
        public static string Cut_CutParaForm_Option_PauseAfterChangeBed_NoStop = "不停止"; 
        public static string Cut_CutParaForm_Name_AreaCheckSpeed = "区域检查速度"; 
        public static string Cut_CutParaForm_Name_JogAfterChangeBed = "换床后的手动移动"; 
        public static string Cut_CutParaForm_Option_JogAfterChangeBed_Move = "移动"; 
        public static string Cut_CutParaForm_Option_JogAfterChangeBed_NoMove = "不移动"; 
        public static string Cut_CutParaForm_Name_AreaCheck = "区域检查功能的选择"; 
        public static string Cut_CutParaForm_Option_AreaCheck_Check = "检查"; 
        public static string Cut_CutParaForm_Option_AreaCheck_NoCheck = "不检查"; 
        public static string Cut_CutParaForm_Name_IsWasteCut = "残留布裁剪功能的选择"; 
        public static string Cut_CutParaForm_Option_IsWasteCut_NoNeed = "不进行"; 
        public static string Cut_CutParaForm_Option_IsWasteCut_ParaFirst = "参数优先"; 
        public static string Cut_CutParaForm_Option_IsWasteCut_BedFirst = "裁剪台优先"; 
        public static string Cut_CutParaForm_Name_WasteCutDis = "残留布裁剪量"; 
        public static string Cut_CutParaForm_Name_FirstLineCutAgain = "始线衣片的再裁剪"; 
        public static string Cut_CutParaForm_Option_FirstLineCutAgain_Done = "进行"; 
        public static string Cut_CutParaForm_Option_FirstLineCutAgain_NoDone = "不进行"; 
        public static string Cut_CutParaForm_Name_OffsetOfEndPoint = "终点的补正"; 
        public static string Cut_CutParaForm_Name_IsCleanAfterSharpen = "磨刀后的清扫"; 
        public static string Cut_CutParaForm_Option_IsCleanAfterSharpen_Done = "进行"; 
        public static string Cut_CutParaForm_Option_IsCleanAfterSharpen_NoDone = "不进行"; 
        public static string Cut_CutParaForm_Name_CleanPosAfterSharpen = "刀具清扫的坐标附加值"; 
        public static string Cut_CutParaForm_Name_CleanTimeAfterSharpen = "刀具清扫的时间"; 
        public static string Cut_CutParaForm_Name_CutDownOfIBef = "超过I刀口的切断（前）"; 
        public static string Cut_CutParaForm_Name_CutDownOfIAft = "超过I刀口的切断（后）"; 
        /// <summary>
        /// Sharpening timing, at corners or by sharpening distance.
        /// </summary>
        public static string Cut_CutParaForm_Name_MoDao_TimeType = "磨刀方式"; 
        public static string Cut_CutParaForm_Option_MoDao_TimeType_ZhuanJiao = "转角处磨刀"; 
        public static string Cut_CutParaForm_Option_MoDao_TimeType_Dis = "磨刀距离磨刀"; 
        /// <summary>
        /// A cut task wait message, "waiting for pieces to load", placed among the cut parameter
        /// names. Its Info_CutTask_ prefix matches the cut task group near the end.
        /// </summary>
        public static string Info_CutTask_CutCloth_WaitLoad = "等待加载裁片中....";
        /// <summary>
        /// Arrow-key jog synchronised with Z, wait for C axis speed-up, and wait after film
        /// cut-off. Then come presser lock control (not used / automatic plus fine tuning /
        /// automatic), use of the presser lock, cut-off move speed, and vibrating knife speed.
        /// </summary>
        public static string Cut_CutParaForm_Name_IsSynOfZaxisAndJog = "方向键移动时与Z轴同步"; 
        public static string Cut_CutParaForm_Option_IsSynOfZaxisAndJog_Done = "进行"; 
        public static string Cut_CutParaForm_Option_IsSynOfZaxisAndJog_NoDone = "不进行"; 
        public static string Cut_CutParaForm_Name_TimeOfCaxisSpeedUp = "C轴回转数提高等待时间"; 
        public static string Cut_CutParaForm_Name_TimeOfCutDown = "塑料薄膜裁断后的等待时间"; 
        public static string Cut_CutParaForm_Name_PlatenCtrl = "面料压盘锁的控制"; 
        public static string Cut_CutParaForm_Option_PlatenCtrl_NoDone = "不使用"; 
        public static string Cut_CutParaForm_Option_PlatenCtrl_Hand = "自动+微调"; 
        public static string Cut_CutParaForm_Option_PlatenCtrl_Auto = "自动"; 
        public static string Cut_CutParaForm_Name_IsUsePlatenLock = "是否使用压盘锁"; 
        public static string Cut_CutParaForm_Option_IsUsePlatenLock_Done = "使用"; 
        public static string Cut_CutParaForm_Option_IsUsePlatenLock_NoDone = "不使用"; 
        public static string Cut_CutParaForm_Name_CutPlasticSpeed = "裁断时的移动速度"; 
        public static string Cut_CutParaForm_Name_CutPlasticUSpeed = "裁断时震动刀的速度"; 
        public static string Cut_CutParaForm_Name_VCut_WidthMax = "宽度最大值(V型剪口识别)"; 
        public static string Cut_CutParaForm_Name_VCut_WidthMin = "宽度最小值(V型剪口识别)"; 
        public static string Cut_CutParaForm_Name_VCut_DepthMax = "深度最大值(V型剪口识别)"; 
        public static string Cut_CutParaForm_Name_VCut_DepthMin = "深度最小值(V型剪口识别)"; 
        public static string Cut_CutParaForm_Name_ICut_DepthMax = "深度最大值(I型剪口识别)"; 
        public static string Cut_CutParaForm_Name_ICut_DepthMin = "深度最小值(I型剪口识别)"; 
        /// <summary>
        /// Arrow-key step distance, cursor origin X and Y, the gap between two markers when merged,
        /// use of stripe points, and Y offset per metre at bed change.
        /// </summary>
        public static string Cut_CutParaForm_Name_PTPDis = "方向键点动距离"; 
        public static string Cut_CutParaForm_Name_CrossLampOrgX = "光标原点位置X"; 
        public static string Cut_CutParaForm_Name_CrossLampOrgY = "光标原点位置Y"; 
        public static string Cut_CutParaForm_Name_HeBing_DisOfFile = "合并裁剪时两个排料图之间的间隔"; 
        public static string Cut_CutParaForm_Name_IsUseChecksPikesPos = "是否使用对条点"; 
        public static string Cut_CutParaForm_Name_ChangeBed_Off_Y = "换床时Y每米偏移量"; 
        /// <summary>
        /// Settings for after cutting and for adding files, cut list type and area check type, with
        /// their options and explanations, all empty here.
        /// </summary>
        public static string Cut_CutParaForm_Name_CutOver_IsCloseVaccum = "";
        public static string Cut_CutParaForm_Option_CutOver_IsCloseVaccum_Done = "";
        public static string Cut_CutParaForm_Option_CutOver_IsCloseVaccum_NoDone = "";
        public static string Cut_CutParaForm_Name_CutOver_IsDelFile = "";
        public static string Cut_CutParaForm_Option_CutOver_IsDelFile_Done = "";
        public static string Cut_CutParaForm_Option_CutOver_IsDelFile_NoDone = "";
        public static string Cut_CutParaForm_Name_AddFile_IsPutFirst = "";
        public static string Cut_CutParaForm_Option_AddFile_IsPutFirst_Done = "";
        public static string Cut_CutParaForm_Option_AddFile_IsPutFirst_NoDone = "";
        public static string Cut_CutParaForm_Name_CutListType = "";
        public static string Cut_CutParaForm_Option_CutListType_OnlyOne = "";
        public static string Cut_CutParaForm_Option_CutListType_CutList = "";
        public static string Cut_CutParaForm_Name_AreaCheckType = "";
        public static string Cut_CutParaForm_Option_AreaCheckType_X_Y = "";
        public static string Cut_CutParaForm_Option_AreaCheckType_Y_X = "";
        public static string Cut_CutParaForm_Explain_AreaCheckType = "";
        public static string Cut_CutParaForm_Explain_HeBing_DisOfFile = "";
        public static string Cut_CutParaForm_Explain_CutFile_SetPath = "";
        public static string Cut_CutParaForm_Explain_IsUseIntelligentRectify = "";
        public static string Cut_CutParaForm_Explain_IntelligentRectifyMaxOffAngle = "";
        public static string Cut_CutParaForm_Explain_IntelligentRectifyMaxVoltage = "";
        public static string Cut_CutParaForm_Explain_IntelligentRectifyZeroVoltage = "";
        public static string Cut_CutParaForm_Explain_IntelligentRectifyPrecision = "";
        /// <summary>
        /// Three names without the Cut_CutParaForm_ prefix, with wording: close the vacuum after
        /// cutting, and switch to the next marker after cutting. The last two fields carry the same
        /// text.
        /// </summary>
        public static string Name_CutOver_IsCloseVaccum = "切割完成后是否关闭真空";
        public static string Name_CutOver_IsDelFile = "切割完成后是否切换到下一个排料图";
        public static string Name_AddFile_IsPutFirst = "切割完成后是否切换到下一个排料图";
        /// <summary>
        /// Spline judgement distance. The explanation texts after it have no wording.
        /// </summary>
        public static string Cut_CutParaForm_Name_IsSpling_MinDis = "曲线判定距离";
        public static string Cut_CutParaForm_Explain_AirPressChangeBed = "";
        public static string Cut_CutParaForm_Explain_AreaCheck = "";
        public static string Cut_CutParaForm_Explain_CleanPosAfterSharpen = "";
        public static string Cut_CutParaForm_Explain_CleanTimeAfterSharpen = "";
        public static string Cut_CutParaForm_Explain_CutDownOfIAft = "";
        public static string Cut_CutParaForm_Explain_CutDownOfIBef = "";
        public static string Cut_CutParaForm_Explain_CutMoveSpeed = "";
        public static string Cut_CutParaForm_Explain_FirstLineCutAgain = "";
        public static string Cut_CutParaForm_Explain_IsCleanAfterSharpen = "";
        public static string Cut_CutParaForm_Explain_IsUsePlatenLock = "";
        public static string Cut_CutParaForm_Explain_IsSynOfZaxisAndJog = "";
        public static string Cut_CutParaForm_Explain_IsWasteCut = "";
        public static string Cut_CutParaForm_Explain_JogAfterChangeBed = "";
        public static string Cut_CutParaForm_Explain_AreaCheckSpeed = "";
        public static string Cut_CutParaForm_Explain_JogSpeedHigh = "";
        public static string Cut_CutParaForm_Explain_JogSpeedLow = "";
        public static string Cut_CutParaForm_Explain_KnifeChangePeriod = "";
        public static string Cut_CutParaForm_Explain_KnifeGrindTime = "";
        public static string Cut_CutParaForm_Explain_KnifeSubOneTime = "";
        public static string Cut_CutParaForm_Explain_GrandClinder_DelayTime = "";
        public static string Cut_CutParaForm_Explain_KnifeWidthNow = "";
        public static string Cut_CutParaForm_Explain_NeedPoleBefCut = "";
        public static string Cut_CutParaForm_Explain_OffsetOfEndPoint = "";
        public static string Cut_CutParaForm_Explain_PauseAfterChangeBed = "";
        public static string Cut_CutParaForm_Explain_PoleStayTime = "";
        public static string Cut_CutParaForm_Explain_TimeOfCaxisSpeedUp = "";
        public static string Cut_CutParaForm_Explain_WasteCutDis = "";
        public static string Cut_CutParaForm_Explain_ZAngleOfCutDown = "";
        public static string Cut_CutParaForm_Explain_ZMoveSpeed = "";
        public static string Cut_CutParaForm_Explain_CutPlasticSpeed = "";
        public static string Cut_CutParaForm_Explain_CutPlasticUSpeed = "";
        public static string Cut_CutParaForm_Explain_TimeOfCutDown = "";
        public static string Cut_CutParaForm_Explain_PlatenCtrl = "";
        public static string Cut_CutParaForm_Explain_VCut_DepthMax = "";
        public static string Cut_CutParaForm_Explain_VCut_DepthMin = "";
        public static string Cut_CutParaForm_Explain_VCut_WidthMax = "";
        public static string Cut_CutParaForm_Explain_VCut_WidthMin = "";
        public static string Cut_CutParaForm_Explain_TCut_DepthMax = "";
        public static string Cut_CutParaForm_Explain_TCut_DepthMin = "";
        public static string Cut_CutParaForm_Explain_TCut_WidthMax = "";
        public static string Cut_CutParaForm_Explain_TCut_WidthMin = "";
        public static string Cut_CutParaForm_Explain_PTPDis = "";
        public static string Cut_CutParaForm_Explain_IsUseChecksPikesPos = "";
        public static string Cut_CutParaForm_Explain_CrossLampOrgX = "";
        public static string Cut_CutParaForm_Explain_CrossLampOrgY = "";
        public static string Cut_CutParaForm_Explain_CutOver_IsCloseVaccum = "";
        public static string Cut_CutParaForm_Explain_CutOver_IsDelFile = "";
        public static string Cut_CutParaForm_Explain_AddFile_IsPutFirst = "";
        public static string Cut_CutParaForm_Explain_CutListType = "";


        /// <summary>
        /// Licence window location text, empty.
        /// </summary>
        public static string Cut_LisenceForm_Location = "";

        /// <summary>
        /// Simple parameter window: grid, buttons, category list, parameter names, options and
        /// explanations, none with built-in wording. The burnt-cloth level has six options, level0
        /// to level5.
        /// </summary>
        public static string Cut_SimpleParaForm_Caption = "";
        public static string Cut_SimpleParaForm_CutGridView_Num = "";
        public static string Cut_SimpleParaForm_CutGridView_Value = "";
        public static string Cut_SimpleParaForm_CutGridView_Vange = "";
        public static string Cut_SimpleParaForm_btnOK = "";
        public static string Cut_SimpleParaForm_btnCancel = "";
        public static string Cut_SimpleParaForm_btn_SaveToTemplate = "";
        public static string Cut_SimpleParaForm_btn_SetStandard = "";
        public static string Cut_SimpleParaForm_btn_SetStandardMsg = "";
        public static string Cut_SimpleParaForm_NameList_Cut = "";
        public static string Cut_SimpleParaForm_NameList_Speed = "";
        public static string Cut_SimpleParaForm_NameList_CutDown = "";
        public static string Cut_SimpleParaForm_NameList_Scale = "";
        public static string Cut_SimpleParaForm_NameList_I = "";
        public static string Cut_SimpleParaForm_NameList_Grand = "";
        public static string Cut_SimpleParaForm_NameList_CoolKnife = "";
        public static string Cut_SimpleParaForm_Name_AirPressCut = "";
        public static string Cut_SimpleParaForm_Name_AssignCutDownAft = "";
        public static string Cut_SimpleParaForm_Name_AssignCutDownBef = "";
        public static string Cut_SimpleParaForm_Name_ClothBurntLevel = "";
        public static string Cut_SimpleParaForm_Name_CutDownAft = "";
        public static string Cut_SimpleParaForm_Name_CutDownBef = "";
        public static string Cut_SimpleParaForm_Name_CutDownEndPos = "";
        public static string Cut_SimpleParaForm_Name_CutDownStartPos = "";
        public static string Cut_SimpleParaForm_Name_CutProcess = "";
        public static string Cut_SimpleParaForm_Name_Cut_Speed_Spline = "";
        public static string Cut_SimpleParaForm_Name_Cut_Speed_Normal = "";
        public static string Cut_SimpleParaForm_Name_Cut_Speed_Corner = "";
        public static string Cut_SimpleParaForm_Name_KnifeShock_Corner = "";
        public static string Cut_SimpleParaForm_Name_KnifeShock_Normal = "";
        public static string Cut_SimpleParaForm_Name_KnifeShock_Spline = "";
        public static string Cut_SimpleParaForm_Name_EndCutNum = "";
        public static string Cut_SimpleParaForm_Name_GrindDis = "";
        public static string Cut_SimpleParaForm_Name_IsUseCoolKnife = "";
        public static string Cut_SimpleParaForm_Option_IsUseCoolKnife_Use = "";
        public static string Cut_SimpleParaForm_Option_IsUseCoolKnife_UnUse = "";
        public static string Cut_SimpleParaForm_Name_CoolKnife_DisOfPen = "";
        public static string Cut_SimpleParaForm_Name_CoolKnife_ForwardTime = "";
        public static string Cut_SimpleParaForm_Name_CoolKnife_PenTime = "";
        public static string Cut_SimpleParaForm_Name_ICutDis = "";
        public static string Cut_SimpleParaForm_Name_ICutMethod = "";
        public static string Cut_SimpleParaForm_Name_InSideLineCutDownAft = "";
        public static string Cut_SimpleParaForm_Name_InSideLineCutDownBef = "";
        public static string Cut_SimpleParaForm_Name_IsKnifeRaiseAft = "";
        public static string Cut_SimpleParaForm_Name_IsKnifeRaiseBef = "";
        public static string Cut_SimpleParaForm_Name_KRN_CornerSlowDown = "";
        public static string Cut_SimpleParaForm_Name_KRN_Down = "";
        public static string Cut_SimpleParaForm_Name_KRN_Grind = "";
        public static string Cut_SimpleParaForm_Name_RaiseCutAngle = "";
        public static string Cut_SimpleParaForm_Name_RotateCutAngle = "";
        public static string Cut_SimpleParaForm_Name_Scale_X_Norm = "";
        public static string Cut_SimpleParaForm_Name_Scale_X_Set = "";
        public static string Cut_SimpleParaForm_Name_Scale_Y_Norm = "";
        public static string Cut_SimpleParaForm_Name_Scale_Y_Set = "";
        public static string Cut_SimpleParaForm_Name_StartCutNum = "";
        /// <summary>
        /// Option sets: burnt level 0 to 5, cut process all / one / some, I-notch method after /
        /// before / middle, and knife raise before and after, each up or not up.
        /// </summary>
        public static string Cut_SimpleParaForm_Option_ClothBurntLevel_level0 = "";
        public static string Cut_SimpleParaForm_Option_ClothBurntLevel_level1 = "";
        public static string Cut_SimpleParaForm_Option_ClothBurntLevel_level2 = "";
        public static string Cut_SimpleParaForm_Option_ClothBurntLevel_level3 = "";
        public static string Cut_SimpleParaForm_Option_ClothBurntLevel_level4 = "";
        public static string Cut_SimpleParaForm_Option_ClothBurntLevel_level5 = "";
        public static string Cut_SimpleParaForm_Option_CutProcess_ALL = "";
        public static string Cut_SimpleParaForm_Option_CutProcess_One = "";
        public static string Cut_SimpleParaForm_Option_CutProcess_Some = "";
        public static string Cut_SimpleParaForm_Option_ICutMethod_Aft = "";
        public static string Cut_SimpleParaForm_Option_ICutMethod_Bef = "";
        public static string Cut_SimpleParaForm_Option_ICutMethod_Mid = "";
        public static string Cut_SimpleParaForm_Option_IsKnifeRaiseAft_NoUp = "";
        public static string Cut_SimpleParaForm_Option_IsKnifeRaiseAft_Up = "";
        public static string Cut_SimpleParaForm_Option_IsKnifeRaiseBef_NoUp = "";
        public static string Cut_SimpleParaForm_Option_IsKnifeRaiseBef_Up = "";
        public static string Cut_SimpleParaForm_Name_Cut_Speed_LowSpeed = "";
        public static string Cut_SimpleParaForm_Name_KnifeShock_LowSpeed = "";
        /// <summary>
        /// Explanations for most of the simple parameter names above, each named after its
        /// parameter and each empty here.
        /// </summary>
        public static string Cut_SimpleParaForm_Explain_CutProcess = "";
        public static string Cut_SimpleParaForm_Explain_StartCutNum = "";
        public static string Cut_SimpleParaForm_Explain_AirPressCut = "";
        public static string Cut_SimpleParaForm_Explain_EndCutNum = "";
        public static string Cut_SimpleParaForm_Explain_RaiseCutAngle = "";
        public static string Cut_SimpleParaForm_Explain_RotateCutAngle = "";
        public static string Cut_SimpleParaForm_Explain_Cut_Speed_Normal = "";
        public static string Cut_SimpleParaForm_Explain_Cut_Speed_LowSpeed = "";
        public static string Cut_SimpleParaForm_Explain_GrindDis = "";
        public static string Cut_SimpleParaForm_Explain_CutDownBef = "";
        public static string Cut_SimpleParaForm_Explain_CutDownAft = "";
        public static string Cut_SimpleParaForm_Explain_CutDownStartPos = "";
        public static string Cut_SimpleParaForm_Explain_CutDownEndPos = "";
        public static string Cut_SimpleParaForm_Explain_InSideLineCutDownBef = "";
        public static string Cut_SimpleParaForm_Explain_InSideLineCutDownAft = "";
        public static string Cut_SimpleParaForm_Explain_AssignCutDownBef = "";
        public static string Cut_SimpleParaForm_Explain_AssignCutDownAft = "";
        public static string Cut_SimpleParaForm_Explain_ICutDis = "";
        public static string Cut_SimpleParaForm_Explain_ICutMethod = "";
        public static string Cut_SimpleParaForm_Explain_IsKnifeRaiseBef = "";
        public static string Cut_SimpleParaForm_Explain_IsKnifeRaiseAft = "";
        public static string Cut_SimpleParaForm_Explain_KnifeShock_Normal = "";
        public static string Cut_SimpleParaForm_Explain_KnifeShock_LowSpeed = "";
        public static string Cut_SimpleParaForm_Explain_KRN_Grind = "";
        public static string Cut_SimpleParaForm_Explain_Scale_X_Norm = "";
        public static string Cut_SimpleParaForm_Explain_Scale_X_Set = "";
        public static string Cut_SimpleParaForm_Explain_Scale_Y_Norm = "";
        public static string Cut_SimpleParaForm_Explain_Scale_Y_Set = "";
        public static string Cut_SimpleParaForm_Explain_IsUseCoolKnife = "";
        public static string Cut_SimpleParaForm_Explain_CoolKnife_DisOfPen = "";
        public static string Cut_SimpleParaForm_Explain_CoolKnife_ForwardTime = "";
        public static string Cut_SimpleParaForm_Explain_CoolKnife_PenTime = "";

        /// <summary>
        /// Password window with one prompt per access level (user, admin, factory), then the
        /// version, cut pause and line check windows, all empty here.
        /// </summary>
        public static string PasswordForm_Caption = "";
        public static string PasswordForm_PutInPassword = "";
        public static string PasswordForm_PutInPassword_User = "";
        public static string PasswordForm_PutInPassword_Admin = "";
        public static string PasswordForm_PutInPassword_Factory = "";
        public static string PasswordForm_buttonOK = "";
        public static string PasswordForm_buttonClose = "";
        public static string PasswordForm_ErrorPassword = "";

        public static string VersionShowForm_Caption = "";
        public static string VersionShowForm_BtnExit = "";
        public static string CutPurseForm_Caption = "";

        public static string CutPurseForm_btnSimpleSet = "";
        public static string CutPurseForm_btnCutSet = "";
        public static string CutPurseForm_btnCutOver = "";
        public static string CutPurseForm_btnCutAgain = "";
        public static string LineChcekForm_Caption = "";
        public static string LineChcekForm_PutInItem = "";
        public static string LineChcekForm_PutOutItem = "";
        public static string LineChcekForm_Num = "";
        public static string LineChcekForm_Name = "";
        public static string LineChcekForm_Status = "";
        public static string LineChcekForm_ElectricInfo = "";
        public static string LineChcekForm_Reset = "";
        public static string LineChcekForm_Exit = "";
        /// <summary>
        /// Electric info windows for two IO module types, with channel and pin labels.
        /// </summary>
        public static string LineCheckElectricInfo_ADAM3955_Caption = "";
        public static string LineCheckElectricInfo_lb_Channel = "";
        public static string LineCheckElectricInfo_lb_Pin = "";
        public static string LineCheckElectricInfo_ADAM39100_Caption = "";


        /// <summary>
        /// Machine parameter window. Its ten list names give the categories: general, bed range,
        /// mechanical assembly, speed, sharpening, knife cooling, optimisation, delay,
        /// cut-while-moving, and constant pressure.
        /// </summary>
        public static string MachineParaForm_Caption = "";
        public static string MachineParaForm_MachineGridView_Num = "";
        public static string MachineParaForm_MachineGridView_Value = "";
        public static string MachineParaForm_MachineGridView_Vange = "";
        public static string MachineParaForm_btnOK = "";
        public static string MachineParaForm_btnCancel = "";
        public static string MachineParaForm_listname1 = "常规";
        public static string MachineParaForm_listname2 = "裁床范围";
        public static string MachineParaForm_listname3 = "机械装配设定";
        public static string MachineParaForm_listname4 = "速度";
        public static string MachineParaForm_listname5 = "磨刀";
        public static string MachineParaForm_listname6 = "刀冷";
        public static string MachineParaForm_listname7 = "优化";
        public static string MachineParaForm_listname8 = "延时";
        public static string MachineParaForm_listname9 = "边走边裁";
        public static string MachineParaForm_listname10 = "压力恒定";
        //下面部分的名称
        public static string MachineParaForm_Name_X_Off_PianXin = "刀偏心X";
        public static string MachineParaForm_Name_Y_Off_PianXin = "刀偏心Y";
        public static string MachineParaForm_Name_MoveMinX = "可移动的最小值X";
        public static string MachineParaForm_Name_MoveMaxX = "可移动的最小值Y";
        public static string MachineParaForm_Name_MoveMinY = "可移动的最大值X";
        public static string MachineParaForm_Name_MoveMaxY = "可移动的最大值Y";
        public static string MachineParaForm_Name_CutMinX = "可裁剪的最小值X";
        public static string MachineParaForm_Name_CutMaxX = "可裁剪的最小值Y";
        public static string MachineParaForm_Name_CutMinY = "可裁剪的最大值X";
        public static string MachineParaForm_Name_CutMaxY = "可裁剪的最大值Y";
        public static string MachineParaForm_Name_CutPosMax_XL = "可裁剪的最大值X";
        public static string MachineParaForm_Name_CutPosMax_YL = "可裁剪的最大值Y";
        public static string MachineParaForm_Name_PunchPosMax_XL = "可冲孔的最大值X";
        public static string MachineParaForm_Name_PunchPosMax_YL = "可冲孔的最大值Y";
        public static string MachineParaForm_Name_CrossLampPosMax_XL = "十字光标的最大值X";
        public static string MachineParaForm_Name_CrossLampPosMax_YL = "十字光标的最大值Y";
        /// <summary>
        /// Z angle for grinding, including the disc-wheel grinder, and for knife cooling. Then come
        /// belt length per bed change, and the cross cursor lamp and punch positions.
        /// </summary>
        public static string MachineParaForm_Name_ZAngleOfGrind = "研磨时Z轴的角度";
        public static string MachineParaForm_Name_ZAngleOfGrind_DieLun = "研磨时Z轴的角度";
        public static string MachineParaForm_Name_ZAngleOfCoolKnife = "刀冷时Z轴的角度";
        public static string MachineParaForm_Name_OneBeltLen = "换床时1块的长度";
        public static string MachineParaForm_Name_MAKERPilotLampPosX = "十字光标灯的位置（X）";
        public static string MachineParaForm_Name_MAKERPilotLampPosY = "十字光标灯的位置（Y）";
        public static string MachineParaForm_Name_PolePosX = "冲孔位置（X）";
        public static string MachineParaForm_Name_PolePosY = "冲孔位置（Y）";
        /// <summary>
        /// Speed limits: machine top speed, spindle top revolutions, top knife move speed, homing
        /// speed high and low, and brush pad turn speed high and low.
        /// </summary>
        public static string MachineParaForm_Name_MacMaxSpeed = "机器的最高速度";
        public static string MachineParaForm_Name_KRN_Max = "主轴最高转动次数";
        public static string MachineParaForm_Name_CutMoveMaxSpeed = "机器的移刀最高速度";
        public static string MachineParaForm_Name_HomeSpeedHigh = "原点复归时的速度（高速）";
        public static string MachineParaForm_Name_HomeSpeedLow = "原点复归时的速度（低速）";
        public static string MachineParaForm_Name_BrushMoveSpeedHigh = "硬毛垫的转动速度（高速）";
        public static string MachineParaForm_Name_BrushMoveSpeedLow = "硬毛垫的转动速度（低速）";
        /// <summary>
        /// Fixed-length move distance, film cut start and end, work origin for X, Y and Z, and the
        /// conveyor gear ratio.
        /// </summary>
        public static string MachineParaForm_Name_SizeBtnMoveDis = "定寸距离";
        public static string MachineParaForm_Name_CutPlasticStartPos = "切割塑料薄膜的开始";
        public static string MachineParaForm_Name_CutPlasticEndPos = "切割塑料薄膜的终止";
        public static string MachineParaForm_Name_WorkORGPos_X = "X轴工作原点";
        public static string MachineParaForm_Name_WorkORGPos_Y = "Y轴工作原点";
        public static string MachineParaForm_Name_WorkORGPos_Z = "Z轴工作原点";
        public static string MachineParaForm_Name_CBeltPPU = "传送带的齿轮比";
        /// <summary>
        /// Emergency stop active level, high or low.
        /// </summary>
        public static string MachineParaForm_Name_EMGLogic = "急停的有效电平";
        public static string MachineParaForm_Option_EMGLogic_High = "高电平";
        public static string MachineParaForm_Option_EMGLogic_Low = "低电平";
        /// <summary>
        /// Endurance test, with options run / don't run / none / one-marker loop / several-marker
        /// loop. The spline speed names between them have no wording, one per speed step from 50 to
        /// 1000.
        /// </summary>
        public static string MachineParaForm_Name_IsCycle = "耐久测试";
        public static string MachineParaForm_Name_SplineSpeed_50 = "";
        public static string MachineParaForm_Name_SplineSpeed_100 = "";
        public static string MachineParaForm_Name_SplineSpeed_150 = "";
        public static string MachineParaForm_Name_SplineSpeed_200 = "";
        public static string MachineParaForm_Name_SplineSpeed_400 = "";
        public static string MachineParaForm_Name_SplineSpeed_800 = "";
        public static string MachineParaForm_Name_SplineSpeed_1000 = "";
        public static string MachineParaForm_Option_IsCycle_Do = "执行";
        public static string MachineParaForm_Option_IsCycle_Not = "不执行";
        public static string MachineParaForm_Option_IsCycle_None = "不执行";
        public static string MachineParaForm_Option_IsCycle_OnePic = "单个排料图循环";
        public static string MachineParaForm_Option_IsCycle_SomePic = "多个排料图循环";
        /// <summary>
        /// Unit of cut file sizes: 0.1 mm, 0.1 inch, 0.01 mm or 0.01 inch. A stored 2540 is 254 mm
        /// in 0.1 mm units, 25.4 mm in 0.01 mm units, 254 inch in 0.1 inch units, and 25.4 inch in
        /// 0.01 inch units.
        /// </summary>
        public static string MachineParaForm_Name_CutDataUnit = "裁床文件的尺寸单位";
        public static string MachineParaForm_Option_CutDataUnit_MM_10 = "0.1毫米单位";
        public static string MachineParaForm_Option_CutDataUnit_Inch_10 = "0.1英寸单位";
        public static string MachineParaForm_Option_CutDataUnit_MM_100 = "0.01毫米单位";
        public static string MachineParaForm_Option_CutDataUnit_Inch_100 = "0.01英寸单位";
        /// <summary>
        /// Spare distance for laying cloth at bed change, punch before cutting, wait for the
        /// vibrating knife to speed up (wait / don't), and use of stripe matching.
        /// </summary>
        public static string MachineParaForm_Name_ObligateDis_ChangeBed = "换床时布料摆放冗余距离";
        public static string MachineParaForm_Name_IsNeedPunchBefCut = "裁剪前是否需要冲孔";
        public static string MachineParaForm_Name_IsNeedWaitUSpeed = "裁剪前是否等待震动刀提速";
        public static string MachineParaForm_Option_IsNeedWaitUSpeed_Use = "等待";
        public static string MachineParaForm_Option_IsNeedWaitUSpeed_UnUse = "不等待";
        public static string MachineParaForm_Name_IsUseDuiGe = "是否使用对条格";
        public static string MachineParaForm_Option_IsUseDuiGe_Use = "";
        public static string MachineParaForm_Option_IsUseDuiGe_UnUse = "";
        public static string MachineParaForm_Name_CadType = "";
        public static string MachineParaForm_Option_CadType_Other = "";
        public static string MachineParaForm_Option_CadType_Gerber = "";
        /// <summary>
        /// Punch / no punch options, knife plate delays after down and after up, vacuum close delay
        /// and its step parameter, and stripe point range.
        /// </summary>
        public static string MachineParaForm_Option_IsNeedPunchBefCut_T = "冲孔";
        public static string MachineParaForm_Option_IsNeedPunchBefCut_F = "不冲孔";
        public static string MachineParaForm_Name_DelayAftKnifeDown = "刀盘下降后的延时";
        public static string MachineParaForm_Name_DelayAftKnifeUp = "刀盘上升后的延时";
        public static string MachineParaForm_Name_VaccumCloseWaitTime_7Level = "真空关闭后的延时";
        public static string MachineParaForm_Name_VaccumCloseWaitTime_DownTime = "真空关闭后的延时阶梯参数";
        public static string MachineParaForm_Name_ChecksPikesMax_Dis = "对条点可移动范围";
        /// <summary>
        /// Length unit shown on pages: mm, cm, dm, m, inch or feet. A length of 1000 mm equals 100
        /// cm, 10 dm or 1 m.
        /// </summary>
        public static string MachineParaForm_Name_DisUnit_MainFormShow = "页面长度单位";
        public static string MachineParaForm_Option_DisUnit_MainFormShow_mm = "毫米";
        public static string MachineParaForm_Option_DisUnit_MainFormShow_cm = "厘米";
        public static string MachineParaForm_Option_DisUnit_MainFormShow_dm = "分米";
        public static string MachineParaForm_Option_DisUnit_MainFormShow_m = "米";
        public static string MachineParaForm_Option_DisUnit_MainFormShow_inch = "英寸";
        public static string MachineParaForm_Option_DisUnit_MainFormShow_feet = "英尺";
        /// <summary>
        /// Total length, and use of a barcode scanner (use / don't use).
        /// </summary>
        public static string MachineParaForm_WholeDis = "总长度";
        public static string MachineParaForm_Name_IsUseSweepCodeGun = "是否使用扫码枪";
        public static string MachineParaForm_Option_IsUseSweepCodeGun_Use = "使用";
        public static string MachineParaForm_Option_IsUseSweepCodeGun_UnUse = "不使用";
        /// <summary>
        /// Acceleration, start speed and resolution names for the X, Y, Z and U axes.
        /// </summary>
        public static string MachineParaForm_Name_XAcc = "设置X轴的加速度";
        public static string MachineParaForm_Name_YAcc = "设置Y轴的加速度";
        public static string MachineParaForm_Name_ZAcc = "设置Z轴的加速度";
        public static string MachineParaForm_Name_UAcc = "设置U轴的加速度";
        public static string MachineParaForm_Name_GPAcc = "设置U轴的加速度";
        public static string MachineParaForm_Name_GPAcc_Rotate = "设置U轴的加速度";
        public static string MachineParaForm_Name_XSpeedLow = "设置X轴的起始速度";
        public static string MachineParaForm_Name_YSpeedLow = "设置Y轴的起始速度";
        public static string MachineParaForm_Name_ZSpeedLow = "设置Z轴的起始速度";
        public static string MachineParaForm_Name_USpeedLow = "设置U轴的起始速度";
        public static string MachineParaForm_Name_XPPU = "设置X轴的分解能";
        public static string MachineParaForm_Name_YPPU = "设置Y轴的分解能";
        public static string MachineParaForm_Name_ZPPU = "设置Z轴的分解能";
        public static string MachineParaForm_Name_UPPU = "设置U轴的分解能";

        /// <summary>
        /// System parameter window: grid and buttons without wording, followed by the cylinder
        /// feedback settings.
        /// </summary>
        public static string SystemParaForm_Caption = "";
        public static string SystemParaForm_SystemGridView_Num = "";
        public static string SystemParaForm_SystemGridView_Value = "";
        public static string SystemParaForm_SystemGridView_Vange = "";
        public static string SystemParaForm_btnOK = "";
        public static string SystemParaForm_btnCancel = "";
        /// <summary>
        /// Each cylinder movement has three parameters: feedback mode, timeout, and delay time. The
        /// movements are knife up and down, punch up and down, grinder down, and cloth press up, so
        /// there are six of each. The DI-signal and delay options are given once, after the first
        /// mode.
        /// </summary>
        public static string SystemParaForm_Name_KnifeCylinderUpMode = "刀具气缸上升反馈模式";
        public static string SystemParaForm_Option_KnifeCylinderUpMode_DI = "DI反馈";
        public static string SystemParaForm_Option_KnifeCylinderUpMode_Delay = "延时反馈";
        public static string SystemParaForm_Name_KnifeCylinderDownMode = "刀具气缸下降反馈模式";
        public static string SystemParaForm_Name_PunchCylinderUpMode = "冲孔气缸上升反馈模式";
        public static string SystemParaForm_Name_PunchCylinderDownMode = "冲孔气缸下降反馈模式";
        public static string SystemParaForm_Name_GrindKnifeCylinderDownMode = "研磨气缸下降反馈模式";
        public static string SystemParaForm_Name_ClothPushCylinderUpMode = "布料压气缸上升反馈模式";
        public static string SystemParaForm_Name_KnifeCylinderUpAlarmTime = "刀具气缸上升超时时间";
        public static string SystemParaForm_Name_KnifeCylinderDownAlarmTime = "刀具气缸下降超时时间";
        public static string SystemParaForm_Name_PunchCylinderUpAlarmTime = "冲孔气缸上升超时时间";
        public static string SystemParaForm_Name_PunchCylinderDownAlarmTime = "冲孔气缸下降超时时间";
        public static string SystemParaForm_Name_GrindKnifeCylinderDownAlarmTime = "研磨气缸下降超时时间";
        public static string SystemParaForm_Name_ClothPushCylinderUpAlarmTime = "布料压气缸上升超时时间";
        public static string SystemParaForm_Name_KnifeCylinderUpDelayTime = "刀具气缸上升延时时间";
        public static string SystemParaForm_Name_KnifeCylinderDownDelayTime = "刀具气缸下降延时时间";
        public static string SystemParaForm_Name_PunchCylinderUpDelayTime = "冲孔气缸上升延时时间";
        public static string SystemParaForm_Name_PunchCylinderDownDelayTime = "冲孔气缸下降延时时间";
        public static string SystemParaForm_Name_GrindKnifeCylinderDownDelayTime = "研磨气缸下降延时时间";
        public static string SystemParaForm_Name_ClothPushCylinderUpDelayTime = "布料压气缸上升延时时间";
        /// <summary>
        /// Maximum wait for the vacuum pump to run normally, and whether to write a G-code log,
        /// with generate and don't generate options.
        /// </summary>
        public static string SystemParaForm_Name_WaitVaccumRunNormalAlarmTime = "真空泵运行正常最大等待时间";
        public static string SystemParaForm_Name_ProductGcodeLog = "是否产生GCode日志";
        public static string SystemParaForm_Option_ProductGCodeLog_Yes = "生成";
        public static string SystemParaForm_Option_ProductGCodeLog_No = "不生成";

        /// <summary>
        /// Colour settings window: list, buttons, one label per drawn element, and the colour
        /// names. None has built-in wording.
        /// </summary>
        public static string Color_Caption = "";
        public static string Color_List = "";
        public static string Color_Btn_Ok = "";
        public static string Color_btn_Exit = "";
        public static string Color_lb_BackColor = "";
        public static string Color_lb_Punch = "";
        public static string Color_lb_IV = "";
        public static string Color_lb_LineCutDownTxt = "";
        public static string Color_lb_KnifeHeadPosTxt = "";
        public static string Color_lb_SerialNum_CurBedTxt = "";
        public static string Color_lb_SerialNum_NotCurBedTxt = "";
        public static string Color_lb_CuttingTxt = "";
        public static string Color_lb_WillCutTxt = "";
        public static string Color_lb_CutedLineTxt = "";
        public static string Color_lb_StartPosTxt = "";
        public static string Color_lb_ChecksPikesPosTxt = "";
        public static string Color_lb_NonLocusTxt = "";
        public static string Color_Black = "";
        public static string Color_Green = "";
        public static string Color_Blue = "";
        public static string Color_Yellow = "";
        public static string Color_DarkRed = "";
        public static string Color_White = "";
        public static string Color_SteelBlue = "";
        public static string Color_Turquoise = "";
        public static string Color_Pink = "";
        public static string Color_LightGreen = "";
        public static string Color_Orange = "";
        public static string Color_Red = "";
        public static string Color_YellowGreen = "";
        public static string Color_Purple = "";
        public static string Color_DarkBlue = "";
        public static string Color_Gray = "";

        /// <summary>
        /// Message dialog caption and its OK, cancel and terminate texts.
        /// </summary>
        public static string MsgD_CaptionText = "";
        public static string MsgD_BtnOKText = "";
        public static string MsgD_BtnCancelText = "";
        public static string MsgD_BtnTermintionText = "";


        /// <summary>
        /// Alarm texts with no built-in wording, covering input faults, axis alarms, limits,
        /// emergency stop, feedback loss, power off, G-code error, cylinder sensor faults, vacuum
        /// waits, device open failures, API errors, and reset or configuration failures.
        /// </summary>
        public static string Info_Alarm_DI_TidyFault = "";
        public static string Info_Alarm_DI_PreventImpact = "";
        public static string Info_Alarm_DI_PreventImpact2 = "";
        public static string Info_Alarm_DI_DIFaultOfCoolKnife = "";
        public static string Info_Alarm_DI_CBeltFault = "";
        public static string Info_Alarm_DI_GrandingWheelFault = "";
        public static string Info_Alarm_DI_PunchMotorFault = "";
        public static string Info_Alarm_DI_VeccumStopFault = "";
        public static string Info_Alarm_DI_AirPressFault = "";
        /// <summary>
        /// Axis alarms have one field per axis X, Y, Z and U. The positive and negative limit
        /// alarms cover only X and Y.
        /// </summary>
        public static string Info_Alarm_Axis_XHardWareAlarm = "";
        public static string Info_Alarm_Axis_YHardWareAlarm = "";
        public static string Info_Alarm_Axis_ZHardWareAlarm = "";
        public static string Info_Alarm_Axis_UHardWareAlarm = "";
        public static string Info_Alarm_Axis_GCodeSysAlarm = "";
        public static string Info_Alarm_Axis_XAlarm = "";
        public static string Info_Alarm_Axis_YAlarm = "";
        public static string Info_Alarm_Axis_ZAlarm = "";
        public static string Info_Alarm_Axis_UAlarm = "";
        public static string Info_Alarm_Axis_XPEL = "";
        public static string Info_Alarm_Axis_YPEL = "";
        public static string Info_Alarm_Axis_XNEL = "";
        public static string Info_Alarm_Axis_YNEL = "";
        public static string Info_Alarm_Axis_EMG = "";
        public static string Info_Alarm_Axis_XFeedBackLoseTooMuch = "";
        public static string Info_Alarm_Axis_YFeedBackLoseTooMuch = "";
        public static string Info_Alarm_Axis_ZFeedBackLoseTooMuch = "";
        public static string Info_Alarm_Axis_UFeedBackLoseTooMuch = "";
        public static string Info_Alarm_DI_PowerOff = "";
        public static string Info_Alarm_Gcode_Error = "";
        public static string Info_Alarm_DI_DIFaultOfKnife = "";
        public static string Info_Alarm_DI_DIFaultOfKnife_UP = "";
        public static string Info_Alarm_DI_DIFaultOfKnife_DOWN = "";
        public static string Info_Alarm_DI_DIFaultOfPubch = "";
        public static string Info_Alarm_DI_DIFaultOfPubch_UP = "";
        public static string Info_Alarm_DI_DIFaultOfPubch_DOWN = "";
        public static string Info_Alarm_DI_DIFaultOfCbelt = "";
        public static string Info_Alarm_DI_DIFaultOfGrand = "";
        public static string Info_Alarm_DI_WaitVacuumMoveNomal = "";
        public static string Info_Alarm_DI_VacuumMoveNomalWhenCut = "";
        /// <summary>
        /// Motion board and IO device failures and API result texts, all empty here.
        /// </summary>
        public static string Info_Alarm_MotionBoard_CanNotGetAvailableDevice = "";
        public static string Info_Alarm_MotionBoard_DeviceCountDonotmatch = "";
        public static string Info_Alarm_MotionBoard_DeviceMoldDonotmatch = "";
        public static string Info_Alarm_MotionBoard_DeviceOpenFailed = "";
        public static string Info_Alarm_Axis_XOpenFailed = "";
        public static string Info_Alarm_Axis_YOpenFailed = "";
        public static string Info_Alarm_Axis_ZOpenFailed = "";
        public static string Info_Alarm_Axis_UOpenFailed = "";
        public static string Info_Alarm_PCI1758_DeviceOpenFailed = "";
        public static string Info_Alarm_XIO_DeviceOpenFailed = "";
        public static string Info_Alarm_YIO_DeviceOpenFailed = "";
        public static string Info_Alarm_ZIO_DeviceOpenFailed = "";
        public static string Info_Alarm_UIO_DeviceOpenFailed = "";
        public static string Info_Alarm_FileIOError = "";
        public static string Info_Alarm_PCI1758_GetDIFiled = "";
        public static string Info_Alarm_PCI1758_SetDOFiled = "";
        public static string Info_Alarm_API_INSTRUCTIONS_IS_WRONG = "";
        public static string Info_Alarm_API_LICENSE_NOT_SUPPORT = "";
        public static string Info_Alarm_API_PARA_OF_INSTRUCTIONS_IS_WRONG = "";
        public static string Info_Alarm_API_COMMUNICATION_FAILED = "";
        public static string Info_Alarm_API_BOARD_OPEN_FAILED = "";
        public static string Info_Alarm_API_BOARD_NO_RESPONSE = "";
        public static string Info_Alarm_IOBoard_OpenFailed = "";
        public static string Info_Alarm_IOBoard_ResetFailed = "";
        public static string Info_Alarm_IOBoard_LoadConfigFailed = "";
        public static string Info_Alarm_MotionBoard_ResetFailed = "";
        public static string Info_Alarm_MotionBoard_LoadConfigFailed = "";

        /// <summary>
        /// G-code run messages without wording. Each name joins a step with a condition.
        /// </summary>
        public static string Info_GLineCountIsZero = "";
        public static string Info_StateIsError = "";
        public static string Info_StateIsRunning = "";
        public static string Info_GLineIsIlegal = "";
        public static string Info_g0_Sharpen_AxisIsNull = "";
        public static string Info_g0_Sharpen_isGLineRunning = "";
        public static string Info_g0_Sharpen_axisMoveAbsFailed = "";
        public static string Info_g0_Sharpen_axisStateError = "";
        public static string Info_g0_AxisIsNull = "";
        public static string Info_g0_isGLineRunning = "";
        public static string Info_g0_axisMoveAbsFailed = "";
        public static string Info_g0_axisStateError = "";
        public static string Info_analyzeGLine_codeStrLength_IsZero = "";
        public static string Info_analyzeGLine_codeLength_IsZero = "";
        public static string Info_analyzeGLine_M_codeLength_IsError = "";
        public static string Info_analyzeGLine_DELAY_codeLength_IsError = "";
        public static string Info_analyzeGLine_WDI_codeLength_IsError = "";
        /// <summary>
        /// One field per axis letter X, Y, Z, A, B, C, D and E for a missing axis and for a failed
        /// add. The CUT path variants cover only X, Y and Z.
        /// </summary>
        public static string Info_runGLine_G1_AxisXIsNull = "";
        public static string Info_runGLine_G1_AxisYIsNull = "";
        public static string Info_runGLine_G1_AxisZIsNull = "";
        public static string Info_runGLine_G1_AxisAIsNull = "";
        public static string Info_runGLine_G1_AxisBIsNull = "";
        public static string Info_runGLine_G1_AxisCIsNull = "";
        public static string Info_runGLine_G1_AxisDIsNull = "";
        public static string Info_runGLine_G1_AxisEIsNull = "";
        public static string Info_runGLine_G1_AddAxisXFailed = "";
        public static string Info_runGLine_G1_AddAxisYFailed = "";
        public static string Info_runGLine_G1_AddAxisZFailed = "";
        public static string Info_runGLine_G1_AddAxisAFailed = "";
        public static string Info_runGLine_G1_AddAxisBFailed = "";
        public static string Info_runGLine_G1_AddAxisCFailed = "";
        public static string Info_runGLine_G1_AddAxisDFailed = "";
        public static string Info_runGLine_G1_AddAxisEFailed = "";
        public static string Info_runGLine_G0_AxisStateIsError = "";
        public static string Info_runGLine_CUT_AddAxisXFailed = "";
        public static string Info_runGLine_CUT_AddAxisYFailed = "";
        public static string Info_runGLine_CUT_AddAxisZFailed = "";
        public static string Info_runGLine_G1_MoveLinearAbsFailed = "";
        public static string Info_runGLine_CUT_MovePathFailed = "";
        public static string Info_runGLine_CUT_AddEndPathFailed = "";
        public static string Info_runGLine_CUT_AddPathFailed = "";

        /// <summary>
        /// Homing start failures for X, Y and Z, each with four variants whose suffix is a pair of
        /// N and P letters: NP, NN, PN and PP.
        /// </summary>
        public static string Info_XHOMETaskStart__axisXMoveAbsFailed_NP = "";
        public static string Info_XHOMETaskStart__axisXMoveAbsFailed_NN = "";
        public static string Info_XHOMETaskStart__axisXMoveAbsFailed_PN = "";
        public static string Info_XHOMETaskStart__axisXMoveAbsFailed_PP = "";

        public static string Info_YHOMETaskStart__axisYMoveAbsFailed_NP = "";
        public static string Info_YHOMETaskStart__axisYMoveAbsFailed_NN = "";
        public static string Info_YHOMETaskStart__axisYMoveAbsFailed_PN = "";
        public static string Info_YHOMETaskStart__axisYMoveAbsFailed_PP = "";

        public static string Info_ZHOMETaskStart__axisZMoveAbsFailed_NP = "";
        public static string Info_ZHOMETaskStart__axisZMoveAbsFailed_NN = "";
        public static string Info_ZHOMETaskStart__axisZMoveAbsFailed_PN = "";
        public static string Info_ZHOMETaskStart__axisZMoveAbsFailed_PP = "";


        /// <summary>
        /// Homing step failures, numbered 1 to 6 per axis for X, Y and Z.
        /// </summary>
        public static string Info_XHOMETask_axisXMoveAbsFailed_1 = "";
        public static string Info_XHOMETask_axisXMoveAbsFailed_2 = "";
        public static string Info_XHOMETask_axisXMoveAbsFailed_3 = "";
        public static string Info_XHOMETask_axisXMoveAbsFailed_4 = "";
        public static string Info_XHOMETask_axisXMoveAbsFailed_5 = "";
        public static string Info_XHOMETask_axisXMoveAbsFailed_6 = "";

        public static string Info_YHOMETask_axisYMoveAbsFailed_1 = "";
        public static string Info_YHOMETask_axisYMoveAbsFailed_2 = "";
        public static string Info_YHOMETask_axisYMoveAbsFailed_3 = "";
        public static string Info_YHOMETask_axisYMoveAbsFailed_4 = "";
        public static string Info_YHOMETask_axisYMoveAbsFailed_5 = "";
        public static string Info_YHOMETask_axisYMoveAbsFailed_6 = "";

        public static string Info_ZHOMETask_axisZMoveAbsFailed_1 = "";
        public static string Info_ZHOMETask_axisZMoveAbsFailed_2 = "";
        public static string Info_ZHOMETask_axisZMoveAbsFailed_3 = "";
        public static string Info_ZHOMETask_axisZMoveAbsFailed_4 = "";
        public static string Info_ZHOMETask_axisZMoveAbsFailed_5 = "";
        public static string Info_ZHOMETask_axisZMoveAbsFailed_6 = "";

        /// <summary>
        /// Path analysis and state errors, one field per axis letter X to E, then ready wait, wrong
        /// axis count, and axis following too slowly.
        /// </summary>
        public static string Info_analyzePath_strLengthIsZero = "";
        public static string Info_analyzePath_curcodeLengthIsZero = "";
        public static string Info_curGroupStateIsError = "";
        public static string Info_axisXStateIsError = "";
        public static string Info_axisYStateIsError = "";
        public static string Info_axisZStateIsError = "";
        public static string Info_axisAStateIsError = "";
        public static string Info_axisBStateIsError = "";
        public static string Info_axisCStateIsError = "";
        public static string Info_axisDStateIsError = "";
        public static string Info_axisEStateIsError = "";
        public static string Info_waitReadyToRun = "";
        public static string Info_axisNumIsWrong = "";
        public static string Info_waitMotionDone_axisFollowTooSlow = "";

        /// <summary>
        /// Cut task texts, all empty here: data error, cut suspended, belt stop check failed and
        /// G-code wait failed. They also include the prompts that take the operator through a cut:
        /// choose a file, confirm pieces, open vacuum, angle correction, area check, origin and
        /// second and third positions, presser plate, and start.
        /// </summary>
        public static string Info_Alarm_DataError = ""; 
        public static string Info_Alarm_CutSuspend = ""; 
        public static string Info_Alarm_CBeltStopPos_CheckFailed = ""; 
        public static string Info_Alarm_WaitProduceGcodeFailed = ""; 
        public static string Info_CutTask_ChooseFileFirst = ""; 
        public static string Info_CutTask_ConfirmCutLocus = ""; 
        public static string Info_CutTask_OpenVaccum = ""; 
        public static string Info_CutTask_ConfirmAngularCorrection = ""; 
        public static string Info_CutTask_WaitAreaCheck = ""; 
        public static string Info_CutTask_MoveAxis = ""; 
        public static string Info_CutTask_ConfirmCutOrg = ""; 
        public static string Info_CutTask_ConfirmSecPos = ""; 
        public static string Info_CutTask_ConfirmThirdPos = ""; 
        public static string Info_CutTask_AdjustPlaten = ""; 
        public static string Info_CutTask_PressStartBtn = ""; 
        public static string Info_CutTask_Home = ""; 
        public static string Info_CutTask_PowerOn = ""; 
        public static string Info_MTask_MeasureSize_StartPos = ""; 
        public static string Info_MTask_MeasureSize_EndPos = ""; 
        public static string Info_CutTask_WaitMoveToSecPos = ""; 
        public static string Info_CutTask_WaitMoveToThirdPos = ""; 
        public static string Info_CutTask_ConfirmAreaCheck = ""; 
        public static string Info_CutTask_WaitMoveBackToOrgPos = ""; 
        public static string Info_CutTask_IsMovedCloth_WaitBtn = ""; 
        public static string Info_CutTask_MarkCutOrg_ConfirmLocusPos_Load = ""; 
        public static string Info_CutTask_MarkCutOrg_ConfirmLocusPos_WaitDone = ""; 
        public static string Info_CutTask_WaitVacuumMoveNomal_AfterChangeLevel = ""; 
        public static string Info_CutTask_ChecksPikesPos_Confirm_WaitDI = ""; 
        public static string Info_CutTask_ChecksPikesPos_OutLimit_Confirm_WaitDI = ""; 
        public static string Info_CutTask_ChecksPikesPos_Confirm_WaitDone = ""; 
        public static string Info_CutTask_ChangeBed_Bef_WaitVaccumStop = ""; 
        public static string Info_CutTask_ConnotCut_IsNonLocus = ""; 
        public static string Info_CutTask_ChangeBed_Bef_WaitVaccumChange = ""; 
        /// <summary>
        /// Cut-while-moving steps and checks, range warnings, continue-cut prompts, bed change
        /// stages, pause, and vacuum waits.
        /// </summary>
        public static string Info_CutTask_BZBC_SetCuttedLocus = ""; 
        public static string Info_CutTask_BZBC_SetMoNiPoint = ""; 
        public static string Info_CutTask_BZBC_MoveToDingWeiDian_Load = ""; 
        public static string Info_CutTask_BZBC_MoveToDingWeiDian_WaitDone = ""; 
        public static string Info_CutTask_BZBC_AdjustDingWeiDian = ""; 
        public static string Info_CutTask_BZBC_NoThisLocus = ""; 
        public static string Info_CutTask_BZBC_CanNotChooseZeroLocus = ""; 
        public static string Info_CutTask_BZBC_CanNotChooseAllLocus = ""; 
        public static string Info_CutTask_BZBC_AdjustDingWeiDian_Again = ""; 
        public static string Info_CutTask_OutOfRangeY = ""; 
        public static string Info_CutTask_OutOfRangeX = ""; 
        public static string Info_CutTask_TooWideY = ""; 
        public static string Info_CutTask_ContinueCut = ""; 
        public static string Info_CutTask_ContinueCut_NeedPunchNextBed = ""; 
        public static string Info_CutTask_ChangeBedBef = ""; 
        public static string Info_CutTask_ChangeBedAft = ""; 
        public static string Info_CutTask_ChangeBedding = ""; 
        public static string Info_CutTask_ChangeBed_Pause = ""; 
        public static string Info_CutTask_Puse = "";
        public static string Info_CutTask_WaitVacuumMoveNomal = ""; 
        public static string Info_CutTask_Warn_MoveToSecPosIsTooNear = ""; 
        public static string Info_CutTask_Warn_NeedChangeKnife = ""; 
        public static string Info_CutTask_AdjusttingPlaten = ""; 
        public static string Info_CutTask_WaitVacuumMoveNomal_AftChangeBed_WaitDI = ""; 
        /// <summary>
        /// Film cut task prompts: move to start, confirm, homing, open vacuum, power on, and
        /// cutting.
        /// </summary>
        public static string Info_CutPlasticTask_WaitMoveToStartPos_WaitMDone = ""; 
        public static string Info_CutPlasticTask_ConfirmMoveToStartPos_WaitDI = ""; 
        public static string Info_CutPlasticTask_HomeStart_WaitDI = ""; 
        public static string Info_CutPlasticTask_Homing_WaitMDone = ""; 
        public static string Info_CutPlasticTask_OpenVaccum_WaitDI = ""; 
        public static string Info_CutPlasticTask_PowerOn_WaitDI = ""; 
        public static string Info_CutPlasticTask_Cutting = ""; 
        /// <summary>
        /// Message texts: area check per axis direction, G-code load failure, and the preconditions
        /// to meet first (raise the knife, home, home the belt, power on, clear the error).
        /// </summary>
        public static string Info_Msg_AreaCheck_XP = ""; 
        public static string Info_Msg_AreaCheck_YP = ""; 
        public static string Info_Msg_AreaCheck_XN = ""; 
        public static string Info_Msg_AreaCheck_YN = ""; 
        public static string Info_Msg_LoadGcodeFailed = ""; 
        public static string Info_Msg_RaiseKnifePunch = ""; 
        public static string Info_Msg_HomeFirst = ""; 
        public static string Info_Msg_CBeltHomeFirst = ""; 
        public static string Info_Msg_PowerOnFirst = ""; 
        public static string Info_Msg_CannotDoCutPlastic = ""; 
        public static string Info_Msg_RemoveErrorFirst = ""; 
        public static string Info_Msg_ReadMarkFailed = ""; 
        public static string Info_Msg_LocusisToLong_X = ""; 
        public static string Info_Msg_LocusisToLong_Y = ""; 
        public static string Info_Msg_StatusError = ""; 
        public static string Info_Msg_NeedRaiseKnife = ""; 
        public static string Info_Msg_NeedGrindingwheelBackPos = ""; 
        public static string Info_Msg_NonLocusNeedCut = ""; 
        public static string Info_Msg_CanNotChangeBed_NeedChangePara = ""; 
        public static string Info_Msg_Axis_XPEL = ""; 
        public static string Info_Msg_Axis_YPEL = ""; 
        public static string Info_Msg_Axis_XNEL = ""; 
        public static string Info_Msg_Axis_YNEL = ""; 
        public static string Info_Msg_CannotChangeBed_NeedRereadFile = ""; 
        public static string Info_Msg_CannotChangeBed = ""; 
        /// <summary>
        /// Digital input names, empty here and grouped by location: head sensors and motor faults,
        /// operator platform buttons, conveyor belt, vacuum, tidy table, feed table, air pressure,
        /// PC power, and axis signals.
        /// </summary>
        public static string DI_Head_Knife_UPPos = ""; 
        public static string DI_Head_Knife_DownPos = ""; 
        public static string DI_Head_PuncheHole_UPPos = ""; 
        public static string DI_Head_PuncheHole_DownPos = ""; 
        public static string DI_Head_GrindingwheelBackPos = ""; 
        public static string DI_Head_ClothPress_UPPos = ""; 
        public static string DI_Head_CoolKnifeBackPos = ""; 
        public static string DI_Head_PunchedPoleMotorFault = ""; 
        public static string DI_Head_GrindingwheelMotorFault = ""; 
        public static string DI_YPlatform_StartBtn = ""; 
        public static string DI_YPlatform_CutSet = ""; 
        public static string DI_YPlatform_XPDirectionBtn = ""; 
        public static string DI_YPlatform_XNDirectionBtn = ""; 
        public static string DI_YPlatform_YPDirectionBtn = ""; 
        public static string DI_YPlatform_YNDirectionBtn = ""; 
        /// <summary>
        /// Four separate code-number inputs, first to fourth bit. As four bits they can express 2^4
        /// = 16 values, 0 to 15.
        /// </summary>
        public static string DI_YPlatform_CodeNumFirBit = ""; 
        public static string DI_YPlatform_CodeNumSecBit = ""; 
        public static string DI_YPlatform_CodeNumThrBit = ""; 
        public static string DI_YPlatform_CodeNumFourBit = ""; 
        public static string DI_YPlatform_HandBtn = ""; 
        public static string DI_YPlatform_TransformBtn = ""; 
        public static string DI_YPlatform_CancelBtn = ""; 
        public static string DI_YPlatform_PreventImpactBtn = ""; 
        public static string DI_YPlatform_PreventImpactBtn_2 = ""; 
        public static string DI_CBelt_MoveCWBtn = ""; 
        public static string DI_CBelt_MoveCCWBtn = ""; 
        public static string DI_CBelt_MoveStopBtn = ""; 
        public static string DI_CBelt_ORGBtn = ""; 
        public static string DI_CBelt_SizeBtn = ""; 
        public static string DI_CBelt_StopPos = ""; 
        public static string DI_CBelt_FootBtnSlow = ""; 
        public static string DI_CBelt_FootBtnFast = ""; 
        public static string DI_CBelt_Fault = ""; 
        public static string DI_Vaccum_Fault = ""; 
        public static string DI_Vacuum_MoveNomal = ""; 
        public static string DI_Vacuum_Stop = ""; 
        public static string DI_TidyTable_SynMoveBtn = ""; 
        public static string DI_TidyTable_MoveCW = ""; 
        public static string DI_TidyTable_MoveCCW = ""; 
        public static string DI_TidyTable_Stop = ""; 
        public static string DI_TidyTable_FootBtnSlow = ""; 
        public static string DI_TidyTable_FootBtnFast = ""; 
        public static string DI_TidyTable_Fault = ""; 
        public static string DI_TidyTableType2_LianDongMoveBtn = ""; 
        public static string DI_TidyTableType2_DanDongMoveBtn = ""; 
        public static string DI_FeedTable_SynMoveBtn = ""; 
        public static string DI_FeedTable_MoveCW = ""; 
        public static string DI_FeedTable_MoveCCW = ""; 
        public static string DI_FeedTable_Stop = ""; 
        public static string DI_FeedTable_FootBtnSlow = ""; 
        public static string DI_FeedTable_FootBtnFast = ""; 
        public static string DI_FeedTable_Fault = ""; 
        public static string DI_Machine_AirPresureNotEnough = ""; 
        public static string DI_PC_PowerON = ""; 
        /// <summary>
        /// Axis signals: pre-origin and origin for X and Y, origin for Z, alarm and both limits for
        /// X, Y, Z and U, and emergency stop.
        /// </summary>
        public static string DI_Axis_XBefORG = ""; 
        public static string DI_Axis_XORG = ""; 
        public static string DI_Axis_YBefORG = ""; 
        public static string DI_Axis_YORG = ""; 
        public static string DI_Axis_ZORG = ""; 
        public static string DI_Axis_XALARM = ""; 
        public static string DI_Axis_YALARM = ""; 
        public static string DI_Axis_ZALARM = ""; 
        public static string DI_Axis_UALARM = ""; 
        public static string DI_Axis_XPEL = ""; 
        public static string DI_Axis_YPEL = ""; 
        public static string DI_Axis_ZPEL = ""; 
        public static string DI_Axis_UPEL = ""; 
        public static string DI_Axis_XNEL = ""; 
        public static string DI_Axis_YNEL = ""; 
        public static string DI_Axis_ZNEL = ""; 
        public static string DI_Axis_UNEL = ""; 
        public static string DI_Axis_EMG = ""; 
        /// <summary>
        /// Digital output names, empty here: head actuators, platform and belt button lamps, belt
        /// and table motion with their lamps, vacuum valves and level bits, emergency lamps, PC
        /// lamp, Y moves, buzzer, knife cooling, tri-colour light, and per-area valves and lamps.
        /// </summary>
        public static string DO_Head_Knife_Down = ""; 
        public static string DO_Head_PuncheHole_Down = ""; 
        public static string DO_Head_PoleMotorMove = ""; 
        public static string DO_Head_Platen_Down = ""; 
        public static string DO_Head_Grind = ""; 
        public static string DO_Head_GrindingwheelMove = ""; 
        public static string DO_Head_LockPlaten = ""; 
        public static string DO_Head_GrindingwheelMoveBack = ""; 
        public static string DO_Head_Grind_Lock = ""; 
        public static string DO_YPlatform_CutBtnLamp = ""; 
        public static string DO_YPlatform_StartBtnLamp = ""; 
        public static string DO_YPlatform_HighSpeedBtnLamp = ""; 
        public static string DO_YPlatform_CancleBtnLamp = ""; 
        public static string DO_CBelt_OrgBtnLamp = ""; 
        public static string DO_CBelt_SizeBtnLamp = ""; 
        public static string DO_CBelt_MoveCWLamp = ""; 
        public static string DO_CBelt_MoveCCWLamp = ""; 
        public static string DO_CBelt_StopBtnLamp = ""; 
        public static string DO_CBelt_MoveCW = ""; 
        public static string DO_CBelt_MoveCCW = ""; 
        public static string DO_CBelt_MoveFast = ""; 
        public static string DO_CBelt_UpPlasic = ""; 
        public static string DO_TidyTable_MoveCW = ""; 
        public static string DO_TidyTable_MoveCCW = ""; 
        public static string DO_TidyTable_MoveFast = ""; 
        public static string DO_TidyTable_MoveBackLamp = ""; 
        public static string DO_TidyTable_MoveLamp = ""; 
        public static string DO_TidyTable_StopBtnLamp = ""; 
        public static string DO_TidyTableType2_LianDongBtnLamp = ""; 
        public static string DO_TidyTableType2_DanDongBtnLamp = ""; 
        public static string DO_FeedTable_MoveCW = ""; 
        public static string DO_FeedTable_MoveCCW = ""; 
        public static string DO_FeedTable_MoveFast = ""; 
        public static string DO_FeedTable_MoveBackLamp = ""; 
        public static string DO_FeedTable_MoveLamp = ""; 
        public static string DO_FeedTable_StopBtnLamp = ""; 
        public static string DO_Vacuum_IntakeValve = ""; 
        public static string DO_Vacuum_CleanFilm = ""; 
        public static string DO_Vacuum_VacuumMove = ""; 
        public static string DO_Vacuum_VacuumPreSet = ""; 
        /// <summary>
        /// Three vacuum level bits, first to third. Three bits give 2^3 = 8 combinations.
        /// </summary>
        public static string DO_Vacuum_VacuumFirstBit = ""; 
        public static string DO_Vacuum_VacuumSecBit = ""; 
        public static string DO_Vacuum_VacuumThirdBit = ""; 
        public static string DO_EMG_StopBtnLampOne = ""; 
        public static string DO_EMG_StopBtnLampTwo = ""; 
        public static string DO_PC_PowerBtnLamp = ""; 
        public static string DO_Machine_MoveYP = ""; 
        public static string DO_Machine_MoveYN = ""; 
        public static string DO_Other_Buzzer = ""; 
        public static string DO_CoolKnife_Forward = ""; 
        public static string DO_CoolKnife_Pen = ""; 
        public static string DO_Other_TricolouredLight_Red = ""; 
        public static string DO_Other_TricolouredLight_Green = ""; 
        public static string DO_Other_TricolouredLight_Yellow = ""; 
        /// <summary>
        /// Nine intake valves, numbered 1 to 9, one field each.
        /// </summary>
        public static string DO_Vacuum_IntakeValve_1 = ""; 
        public static string DO_Vacuum_IntakeValve_2 = ""; 
        public static string DO_Vacuum_IntakeValve_3 = ""; 
        public static string DO_Vacuum_IntakeValve_4 = ""; 
        public static string DO_Vacuum_IntakeValve_5 = ""; 
        public static string DO_Vacuum_IntakeValve_6 = ""; 
        public static string DO_Vacuum_IntakeValve_7 = ""; 
        public static string DO_Vacuum_IntakeValve_8 = ""; 
        public static string DO_Vacuum_IntakeValve_9 = ""; 
        /// <summary>
        /// Nine area lamps, numbered 1 to 9, matching the numbering of the intake valves above.
        /// </summary>
        public static string DO_Vacuum_AreaLamp_1 = ""; 
        public static string DO_Vacuum_AreaLamp_2 = ""; 
        public static string DO_Vacuum_AreaLamp_3 = ""; 
        public static string DO_Vacuum_AreaLamp_4 = ""; 
        public static string DO_Vacuum_AreaLamp_5 = ""; 
        public static string DO_Vacuum_AreaLamp_6 = ""; 
        public static string DO_Vacuum_AreaLamp_7 = ""; 
        public static string DO_Vacuum_AreaLamp_8 = ""; 
        public static string DO_Vacuum_AreaLamp_9 = ""; 
    }
}
