/*
 * Runs a list of text commands on a motion card. A worker thread started by Init loops without
 * end: analyzeGLine parses the line at _curReadLine, runGLine executes it, and per-axis and group
 * trackers are advanced between calls. Start launches a second thread that pre-parses each run of
 * consecutive G1 PART lines into _CutList_BefList. A CUT run hands that list to a third thread,
 * which streams the segments into the card's coordinate buffer. The list may keep growing while it
 * runs, and a last entry equal to GOVER marks it complete. A timer tick corrects axis 5 and the
 * axis 6/7 offsets from an ADC reading during licensed cuts.
 */
namespace CutControl
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The ThreadProc loop, the pre-parse and add-path threads and the rectify timer all share
    /// these fields. Only Stop takes mainprocLock. Static flags such as runend, _isGLineRunning,
    /// _isAddPathing and _groupMoveStatus are the handshake between those threads. runend must be
    /// true for any loop to parse, queue or run lines. isExit ends every loop. _state starts as
    /// Error and becomes Ready only through Init or Reset.
    /// </summary>
    public class GCodeRun
    {
        /// <summary>
        /// These are the first words that analyzeGLine switches on. The first word must match
        /// exactly, because comparison is case-sensitive and follows a split on single spaces. The
        /// remaining words on a line are parsed by prefix inside each case.
        /// </summary>
        private const string GCODE_HOME = "HOME";
        private const string GCODE_ORG = "ORG";
        private const string GCODE_ASP = "ASP";
        private const string GCODE_ASPZ = "ASPZ";
        private const string GCODE_GSP = "GSP";
        public const string GCODE_USP = "USP";
        /// <summary>
        /// Prefix of the path-line word that sets _CUT_Msg.MaxSpeed; for example MA60 gives 60. It
        /// is public so code that writes path lines can use the same text.
        /// </summary>
        public const string G_G1_MA = "MA";
        private const string GCODE_M = "M";
        private const string GCODE_G0 = "G0";
        private const string GCODE_G1 = "G1";
        private const string GCODE_CUT = "CUT";
        private const string GCODE_CUTEND = "CUTEND";
        private const string GCODE_WDI = "WDI";
        private const string GCODE_DELAY = "DELAY";
        private const string GCODE_SHARPEN = "SHARPEN";
        private const string GCODE_SHARPENEND = "SHARPENEND";
        /// <summary>
        /// Public so loaders can append it. Every loop in the class treats a list whose last entry
        /// equals this text as complete. While it is absent, they wait at the end of the list for
        /// more lines instead of finishing.
        /// </summary>
        public const string GCODE_Over = "GOVER";
        private const int _curGroup = 1;
        private const bool N = false;
        private const bool P = true;
        /// <summary>
        /// Card wrapper stored by Init. Every move, status, sensor and position call goes through
        /// it, so Init must run before Start or any command is executed.
        /// </summary>
        private HardWareSet HardWare;
        private bool ret;
        /// <summary>
        /// Actual X and Y at the last angle correction. The rectify tick corrects again only after
        /// the machine has travelled more than IntelligentRectify_Period in a straight line from
        /// this point.
        /// </summary>
        private double lastx;
        private double lasty;
        /// <summary>
        /// Kept from the last angle computation; the tick reads the live A command position
        /// instead.
        /// </summary>
        private double lastangle;
        /// <summary>
        /// Actual X and Y at the last XY offset update. Updates happen each time actual travel from
        /// here exceeds 0.2.
        /// </summary>
        private double last_xy_x;
        private double last_xy_y;
        /// <summary>
        /// Drift increment for one offset update: the tangent of the angle error times half the
        /// travel since the previous update.
        /// </summary>
        private double addoff;
        /// <summary>
        /// Angle part of the XY offset: the sine of the current angle times KnifeWidthNow minus
        /// KnifeWidthNoUseAft.
        /// </summary>
        private double baseoff;
        /// <summary>
        /// Offsets last sent to axes 6 and 7. While the total error stays within plus or minus 0.1
        /// these keep their previous values and are resent unchanged.
        /// </summary>
        private double curXOff;
        private double curYOff;
        /// <summary>
        /// ThreadProc runs on this thread. Init starts it once, and only isExit ends it.
        /// </summary>
        private Thread thread_MainTask;
        /// <summary>
        /// Pre-parse thread. Each Start creates a new one, which returns after a single scan of the
        /// list.
        /// </summary>
        private Thread thread_AnalyGcode;
        /// <summary>
        /// Segment streaming thread. A new one is created each time a CUT starts in runGLine.
        /// </summary>
        private Thread thread_AddPath;
        private int CurIndex_old;
        /// <summary>
        /// Starts as Error, so Start refuses until Init sets Ready.
        /// </summary>
        private GR_State _state = GR_State.Error;
        /// <summary>
        /// Tracker for the coordinated group move, shared with _Thread_AddPath. It goes None,
        /// Wait_Ready_Run, Wait_Run_Ready, MotionDone. ThreadProc advances it, and runGLine and
        /// _Thread_AddPath reset it or start it.
        /// </summary>
        public static GroupMoveStatus _groupMoveStatus = GroupMoveStatus.None;
        /// <summary>
        /// True while the current line needs more polling. ThreadProc then calls runGLine alone on
        /// each pass instead of parsing the next line. g0 and g0_Sharpen refuse to start while it
        /// is true.
        /// </summary>
        public static bool _isGLineRunning = false;
        /// <summary>
        /// True from the start of a CUT until _Thread_AddPath has queued every segment and started
        /// the group. The CUT line cannot finish while it is set.
        /// </summary>
        public static bool _isAddPathing = false;
        /// <summary>
        /// Master run flag. Start sets it. Stop, Uninit, the end of a terminated list, an Error
        /// state and add-path failures clear it. Every loop stops parsing, queuing or running lines
        /// while it is false.
        /// </summary>
        public static bool runend = false;
        /// <summary>
        /// Set when ThreadProc begins.
        /// </summary>
        public static bool MainTaskThread = false;
        /// <summary>
        /// Times DELAY lines in runGLine.
        /// </summary>
        private Stopwatch watch = new Stopwatch();
        /// <summary>
        /// One watch per axis, started when the origin sensor releases during homing. The axis is
        /// stopped once _HOME_DelayTime has passed on its watch.
        /// </summary>
        private Stopwatch homewatchX = new Stopwatch();
        private Stopwatch homewatchY = new Stopwatch();
        private Stopwatch homewatchZ = new Stopwatch();
        private int _mainProcInterval = 30;
        private int _mainProcInterval_AnalyzCode = 50;
        /// <summary>
        /// Axis numbers 1 to 8 for X, Y, Z, U, A, B, C and D. g0, axisdata.axisnum and the card
        /// calls use the same numbering as literals.
        /// </summary>
        private const int _axisX = 1;
        private const int _axisY = 2;
        private const int _axisZ = 3;
        private const int _axisU = 4;
        private const int _axisA = 5;
        private const int _axisB = 6;
        private const int _axisC = 7;
        private const int _axisD = 8;
        /// <summary>
        /// Pass counters of ThreadProc, each wrapped to 0 at int.MaxValue before it is incremented.
        /// xintiao1 counts every pass. xintiao2 counts passes past the hardware tick. xintiao3
        /// counts passes while runend is true. xintiao counts passes that reach line handling.
        /// Start zeroes all four.
        /// </summary>
        public static int xintiao = 0;
        public static int xintiao1 = 0;
        public static int xintiao2 = 0;
        public static int xintiao3 = 0;
        /// <summary>
        /// Last point-to-point move issued for each axis, filled in by the card call through ref.
        /// If an axis halts short of TargetPos_pulse, the tracker switches in ThreadProc reissue
        /// exactly this move.
        /// </summary>
        private MoveRealTimeData TARGET_X = new MoveRealTimeData();
        private MoveRealTimeData TARGET_Y = new MoveRealTimeData();
        private MoveRealTimeData TARGET_Z = new MoveRealTimeData();
        private MoveRealTimeData TARGET_U = new MoveRealTimeData();
        private MoveRealTimeData TARGET_A = new MoveRealTimeData();
        private MoveRealTimeData TARGET_B = new MoveRealTimeData();
        private MoveRealTimeData TARGET_C = new MoveRealTimeData();
        private MoveRealTimeData TARGET_D = new MoveRealTimeData();
        /// <summary>
        /// Milliseconds an axis or the group may sit idle in Wait_Run_Ready without completing
        /// before its move is reissued or restarted.
        /// </summary>
        private int judgeMoveStart_MaxTime = 100;
        /// <summary>
        /// Measure the time spent in Wait_Run_Ready. Each is stopped and reset whenever its tracker
        /// is in any other state or completes.
        /// </summary>
        private Stopwatch judgeMoveStart_GP = new Stopwatch();
        private Stopwatch judgeMoveStart_X = new Stopwatch();
        private Stopwatch judgeMoveStart_Y = new Stopwatch();
        private Stopwatch judgeMoveStart_Z = new Stopwatch();
        private Stopwatch judgeMoveStart_U = new Stopwatch();
        private Stopwatch judgeMoveStart_A = new Stopwatch();
        private Stopwatch judgeMoveStart_B = new Stopwatch();
        private Stopwatch judgeMoveStart_C = new Stopwatch();
        private Stopwatch judgeMoveStart_D = new Stopwatch();
        /// <summary>
        /// Filled by the group line calls. TARGET_GP_NUM records whether the last queued line had 2
        /// or 3 axes.
        /// </summary>
        private int TARGET_GP_NUM = 0;
        private int TARGET_GPX = 0;
        private int TARGET_GPY = 0;
        private int TARGET_GPZ = 0;
        /// <summary>
        /// Homing direction per axis from the HOME line. True comes from XP, YP or ZP and means the
        /// sensor search runs toward the positive far target; any other X, Y or Z word gives false.
        /// </summary>
        private bool _HOME_X_Dir = false;
        private bool _HOME_Y_Dir = false;
        private bool _HOME_Z_Dir = false;
        /// <summary>
        /// Per-axis homing state. None means the axis takes no part, and Ready means the HOME line
        /// requested it. The start method then picks the T1 or T2 sequence, which ends in Over.
        /// </summary>
        private HomeTask_Enum _HOME_X_HomeTask = HomeTask_Enum.None;
        private HomeTask_Enum _HOME_Y_HomeTask = HomeTask_Enum.None;
        private HomeTask_Enum _HOME_Z_HomeTask = HomeTask_Enum.None;
        /// <summary>
        /// 0x5dc is 1500. It is the number of milliseconds an axis keeps moving after its origin
        /// sensor releases before homing stops it.
        /// </summary>
        private int _HOME_DelayTime = 0x5dc;
        /// <summary>
        /// Far targets, so a homing move keeps running until the sensor logic stops it. The sign
        /// chooses the direction.
        /// </summary>
        private double _HOME_dis_P = 1000000.0;
        private double _HOME_dis_N = -1000000.0;
        /// <summary>
        /// Work origin set by the ORG line and added to every G0, G1, SHARPEN and cut segment
        /// target. ORG can set only X, Y and Z; the U, A, B, C and D offsets stay 0.
        /// </summary>
        private double _ORG_workOrgX = 0.0;
        private double _ORG_workOrgY = 0.0;
        private double _ORG_workOrgZ = 0.0;
        private double _ORG_workOrgA = 0.0;
        private double _ORG_workOrgB = 0.0;
        private double _ORG_workOrgC = 0.0;
        private double _ORG_workOrgD = 0.0;
        private double _ORG_workOrgU = 0.0;
        /// <summary>
        /// Single-axis speeds from the ASP line. L is used for slow homing moves. H is used for
        /// fast homing approaches and for every G0 and SHARPEN move. AC and DC go with both.
        /// </summary>
        private double _ASP_axisSpeed_L = 0.0;
        private double _ASP_axisSpeed_H = 0.0;
        private double _ASP_axisSpeed_ACC = 0.0;
        private double _ASP_axisSpeed_DEC = 0.0;
        private double _ASP_ZaxisSpeed_L = 0.0;
        private double _ASP_ZaxisSpeed_H = 0.0;
        private double _ASP_ZaxisSpeed_ACC = 0.0;
        private double _ASP_ZaxisSpeed_DEC = 0.0;
        /// <summary>
        /// Group speeds from the GSP line. H is the speed of a plain G1 and is also the value
        /// exposed by GetCurGSpeed and SetCurGSpeed. AC is the acceleration for G1 and for cut
        /// segments.
        /// </summary>
        private double _GSP_gpSpeed_L = 0.0;
        private double _GSP_gpSpeed_H = 0.0;
        private double _GSP_gpSpeed_ACC = 0.0;
        private double _GSP_gpSpeed_DEC = 0.0;
        /// <summary>
        /// Parameters of the last M line, passed to the M_Code event.
        /// </summary>
        private uint _M_Index = 0;
        private uint _M_T = 0;
        /// <summary>
        /// Axes that the current G0 line moves. They are cleared when the line finishes, so
        /// runGLine's wait covers only these axes.
        /// </summary>
        private bool _G0_X_Move = false;
        private bool _G0_Y_Move = false;
        private bool _G0_Z_Move = false;
        private bool _G0_U_Move = false;
        private bool _G0_A_Move = false;
        private bool _G0_B_Move = false;
        private bool _G0_C_Move = false;
        private bool _G0_D_Move = false;
        /// <summary>
        /// G0 targets in program coordinates; the work origin is added when the move is issued.
        /// </summary>
        private double _G0_Xpos = 0.0;
        private double _G0_Ypos = 0.0;
        private double _G0_Zpos = 0.0;
        private double _G0_Upos = 0.0;
        private double _G0_Apos = 0.0;
        private double _G0_Bpos = 0.0;
        private double _G0_Cpos = 0.0;
        private double _G0_Dpos = 0.0;
        /// <summary>
        /// Per-axis tracker. g0, g0_Sharpen and the homing states set it to Wait_Run_Ready.
        /// ThreadProc moves it to MotionDone once the axis stops on target or after a deliberate
        /// stop.
        /// </summary>
        private AxisMoveStatus _axisXMotionDone = AxisMoveStatus.None;
        private AxisMoveStatus _axisYMotionDone = AxisMoveStatus.None;
        private AxisMoveStatus _axisZMotionDone = AxisMoveStatus.None;
        private AxisMoveStatus _axisUMotionDone = AxisMoveStatus.None;
        private AxisMoveStatus _axisAMotionDone = AxisMoveStatus.None;
        private AxisMoveStatus _axisBMotionDone = AxisMoveStatus.None;
        private AxisMoveStatus _axisCMotionDone = AxisMoveStatus.None;
        private AxisMoveStatus _axisDMotionDone = AxisMoveStatus.None;
        /// <summary>
        /// Set when homing stops an axis on purpose. The tracker then accepts the stop position
        /// instead of requiring the target, and does not reissue the move. The flag is cleared when
        /// that tracker completes.
        /// </summary>
        private bool _G0_X_Stop = false;
        private bool _G0_Y_Stop = false;
        private bool _G0_Z_Stop = false;
        private bool _G0_U_Stop = false;
        private bool _G0_A_Stop = false;
        private bool _G0_B_Stop = false;
        private bool _G0_C_Stop = false;
        private bool _G0_D_Stop = false;
        private ushort _axisXsate = 0;
        private ushort _axisYsate = 0;
        private ushort _axisZsate = 0;
        private ushort _axisUsate = 0;
        private ushort _axisAsate = 0;
        private ushort _axisBsate = 0;
        private ushort _axisCsate = 0;
        private ushort _axisDsate = 0;
        /// <summary>
        /// Axes and targets of the current plain G1 line, meaning one that is not part of a cut
        /// path.
        /// </summary>
        private bool _G1_X_Move = false;
        private bool _G1_Y_Move = false;
        private bool _G1_Z_Move = false;
        private bool _G1_A_Move = false;
        private bool _G1_B_Move = false;
        private bool _G1_C_Move = false;
        private bool _G1_D_Move = false;
        private bool _G1_U_Move = false;
        private double _G1_Xpos = 0.0;
        private double _G1_Ypos = 0.0;
        private double _G1_Zpos = 0.0;
        private double _G1_Apos = 0.0;
        private double _G1_Bpos = 0.0;
        private double _G1_Cpos = 0.0;
        private double _G1_Dpos = 0.0;
        private double _G1_Upos = 0.0;
        /// <summary>
        /// Started when the group stops. If actual positions do not settle within
        /// _groupMotionDoneWatchMaxTime, the run goes to Error with
        /// waitMotionDone_axisFollowTooSlow.
        /// </summary>
        private Stopwatch _groupMotionDoneWatch = new Stopwatch();
        /// <summary>
        /// 0x1388 is 5000 milliseconds.
        /// </summary>
        private int _groupMotionDoneWatchMaxTime = 0x1388;
        /// <summary>
        /// Segments of the cut path being run. analyzeGLine replaces it with the list of the
        /// matching _CutList_BefList entry. ThreadProc and the rectify tick index it with the
        /// card's running index.
        /// </summary>
        private List<_CUT_Msg> _CutList = new List<_CUT_Msg>();
        /// <summary>
        /// Highest speed in the current path, taken from the pre-parsed entry. _Thread_AddPath uses
        /// it as synVelMax of the coordinate system.
        /// </summary>
        private double _Cut_MaxVel = 0.0;
        private double _Cut_U_Speed_LS = 1.0;
        private double _Cut_U_Speed_LZ = 1.0;
        /// <summary>
        /// End point of the segment being queued. Only the first three slots, X, Y and Z, are
        /// written.
        /// </summary>
        private double[] _Cut_EndArray = new double[0x20];
        /// <summary>
        /// Start sets this so the pre-parse scan runs once per run. It is cleared when the scan
        /// begins and by Stop.
        /// </summary>
        private bool _CutList_BefList_Add_Start = false;
        /// <summary>
        /// One entry per run of consecutive G1 PART lines, keyed by the index of its first line.
        /// analyzeGLine looks up a path here instead of parsing it on the run thread.
        /// </summary>
        private List<_CutList_BefList_DataInfo> _CutList_BefList = new List<_CutList_BefList_DataInfo>();
        /// <summary>
        /// Input index from the WDI line; DI_Code is polled with it until it returns 1.
        /// </summary>
        private uint _WDI_Index = 0;
        /// <summary>
        /// Milliseconds from the DELAY line; _DELAY_count is reset on parse.
        /// </summary>
        private int _DELAY_count = 0;
        private int _DELAY_time = 0;
        /// <summary>
        /// Targets and axes of the last SHARPEN line. SHARPENEND waits until these axes are done.
        /// </summary>
        private double _G0SHARPEN_Xpos = 0.0;
        private double _G0SHARPEN_Ypos = 0.0;
        private bool _G0SHARPEN_X_Move = false;
        private bool _G0SHARPEN_Y_Move = false;
        private List<string> _SharpenList = new List<string>();
        private int _curSharpenRunLine = 0;
        /// <summary>
        /// Reset by Start and after each correction or group completion.
        /// </summary>
        private int IntelligentRectifyIndex = 0;
        private double IntelligentRectifyAllADC = 0.0;
        /// <summary>
        /// Drives _mainProc_tick_JiuPian. The tick stops this timer itself when rectify is not
        /// active, and Init or Start must start it again.
        /// </summary>
        public MyTimer _mainProc_JiuPian = new MyTimer();
        /// <summary>
        /// Command type found by analyzeGLine and executed by runGLine. The rectify tick and the
        /// running-index code in ThreadProc act only while it is CUT.
        /// </summary>
        private GType _curGType = GType.SPACE;
        /// <summary>
        /// True while a path line waits for its pre-parsed entry. ThreadProc then sleeps 1 ms and
        /// parses the same line again.
        /// </summary>
        private bool _waitAddGLine = false;
        /// <summary>
        /// True when the read index has reached the end of an unterminated list. ThreadProc then
        /// sleeps 1 ms and tries again.
        /// </summary>
        private bool _waitProduceGLine = false;
        /// <summary>
        /// Line reported by GetCurrentRow and used for errors. During a cut it follows the segment
        /// being executed: path start plus running index.
        /// </summary>
        private int _curRunLine = 0;
        /// <summary>
        /// First line of the running path; base for _curRunLine and for the running index on the WJ
        /// card.
        /// </summary>
        private int _curRunLine_PathStart = 0;
        /// <summary>
        /// Next line to parse. A finished command increments it, except a cut path, where
        /// analyzeGLine jumps it past the whole path.
        /// </summary>
        private int _curReadLine = 0;
        private int _curReadLineOld = 0;
        /// <summary>
        /// Program lines, each made of words separated by single spaces. Lines may be appended
        /// while a run is in progress. Every loop holds indices into this list.
        /// </summary>
        private List<string> _gcodeList = new List<string>();
        /// <summary>
        /// Set when the pre-parse thread returns. After that, a path with no entry is an error
        /// instead of something to wait for.
        /// </summary>
        private bool _isAnaLyGcodeOver = false;
        /// <summary>
        /// Line number and text of the last error, read through ErrorLineNum and ErrorText.
        /// </summary>
        private int _errorLine = 0;
        private string _errorText = "";
        /// <summary>
        /// Set only by Uninit. It ends ThreadProc and makes the other loops and the rectify tick
        /// return.
        /// </summary>
        private bool isExit = false;
        /// <summary>
        /// Buffer bookkeeping. GcodeBufferStart sets it and GcodeBufferStop clears it. The at-most
        /// count is three.
        /// </summary>
        public List<GcodeBuffer> GcodeBufferList = new List<GcodeBuffer>();
        public int GcodeBufferListMaxNum = 3;
        public bool GcodeBufferList_IsStart = false;
        public int GcodeBufferList_Init_Pointer = 0;
        public int GcodeBufferList_Cur_Pointer = 0;
        public OneCutData GcodeBufferList_filedata = null;
        public bool GcodeBufferList_IsUseRemRepetLine = false;
        public bool GcodeBufferList_IsLoading = false;
        public int GcodeBufferList_IsLoadingIndex = -1;
        public int GcodeBufferList_WaitingIndex = -1;
        /// <summary>
        /// Part and point numbers last reported to TaskList. Start sets them to -1 so the first
        /// segment is always reported.
        /// </summary>
        private int lastpart = 0;
        private int lastpoint = 0;
        /// <summary>
        /// Set by Stop and cleared by Start. While true, ThreadProc skips the tracker switches, so
        /// no tracker reaches MotionDone after a stop.
        /// </summary>
        private bool CmdStop = false;
        /// <summary>
        /// Taken by Stop so its state changes happen as one block.
        /// </summary>
        private object mainprocLock = new object();
        /// <summary>
        /// Allowed distance between actual X/Y and the summed command positions when rectify
        /// offsets are active.
        /// </summary>
        private double cmdAulDif_jiup = 2.0;
        private double cmdAulDif = 10.0;
        /// <summary>
        /// Allowed difference between Z command and Z actual in the group settle checks.
        /// </summary>
        private double cmdAulDif_Z = 20.0;
        private int GroupState = 0;
        private double Intelligent_MoveV_Old = 0.0;
        /// <summary>
        /// False until the first moving tick of a cut, which then resets the correction state.
        /// Cleared when the tick leaves a cut or stops.
        /// </summary>
        private bool startjiup = false;
        private double startLeaveKnifeWidth_Dis = 0.0;
        /// <summary>
        /// Sliding window of the newest IntelligentRectifyCalNum signed ADC readings. Their average
        /// is used only while the window is full.
        /// </summary>
        private List<double> jiupdatalist = new List<double>();
        /// <summary>
        /// Accumulated drift offset. It is capped at +0.5 and re-derived from the clamped total on
        /// each update.
        /// </summary>
        private double PosError_Add = 0.0;
        /// <summary>
        /// Largest XY offset magnitude sent to axes 6 and 7.
        /// </summary>
        private double xyoff_maxvalue = 0.5;
        /// <summary>
        /// Total XY offset: the accumulated drift plus the angle part, clamped to plus or minus
        /// xyoff_maxvalue and tapered near the path end.
        /// </summary>
        private double PosError_Whole = 0.0;
        private double PosPID_Dis = 0.25;
        /// <summary>
        /// True on ticks where the ADC error is within IntelligentRectifyMoveV. The step size
        /// _shuaiJianNum is recomputed on its rising edge.
        /// </summary>
        private bool _shuaiJianStart = false;
        private bool _shuaiJianStart_Old = false;
        private bool _shuaiJianIng = false;
        /// <summary>
        /// Step used to walk the angle back toward the segment's jiupAngle. It is never below 1.
        /// </summary>
        private double _shuaiJianNum = 1.0;
        /// <summary>
        /// Move data filled in by the rectify moves on axes 5, 6 and 7.
        /// </summary>
        private MoveRealTimeData pos = new MoveRealTimeData();
        private double pid_diff = 0.0;
        private double pid_lastdiff = 0.0;
        private double pid_last_lastdiff = 0.0;
        private double pid_diffsum = 0.0;
        private bool isFirIn = true;
        private double relangle_Old = 0.0;
        private double smallA_Last = 0.0;
        /// <summary>
        /// Angle band around jiupAngle inside which the small-correction mode applies. It equals
        /// IntelligentRectifyMoveV times the gain percent.
        /// </summary>
        private double smallA_LinJieDis = 0.0;
        /// <summary>
        /// True after a large correction until the angle has been walked back inside
        /// smallA_LinJieDis.
        /// </summary>
        private bool smallA_State = false;
        private bool smallA_State_Old = false;
        /// <summary>
        /// Integral term added to the angle in small-correction mode, limited to plus or minus
        /// smallA_Error_Add_Max, which is 12.
        /// </summary>
        private double smallA_Error_Add = 0.0;
        private double smallA_Error_Add_Max = 12.0;
        /// <summary>
        /// Set when a stepwise walk lands on jiupAngle.
        /// </summary>
        private bool is_weiTiao = false;
        private bool isend = false;
        /// <summary>
        /// X command position at the last BZBC_XStatus change. A move of 0.1 or more from it counts
        /// as X moving.
        /// </summary>
        private double XCmdPosOld = 0.0;
        /// <summary>
        /// True after X has moved, so the next still pass restarts _stimer.
        /// </summary>
        private bool _Stoping = false;
        private Stopwatch _stimer = new Stopwatch();
        private int moveNeedMaxTime = 5;

        /// <summary>
        /// Called by a WDI line with the input index; the line finishes once this returns 1. It
        /// needs a subscriber before a WDI line runs.
        /// </summary>
        public event DI_Callback DI_Code;

        /// <summary>
        /// Called synchronously by an M line with the index and T value. It needs a subscriber
        /// before an M line runs.
        /// </summary>
        public event M_Callback M_Code;

        /// <summary>
        /// Raised by ThreadProc when the whole terminated list has been run.
        /// </summary>
        public event MitionDone MotionDone;

        /// <summary>
        /// Invoked on every ThreadProc pass, whether or not a program is running.
        /// </summary>
        public event BianZouBianCai BianZouBianCai;

        public string ErrorText
        {
            get
            {
                return this._errorText;
            }
        }

        public int ErrorLineNum
        {
            get
            {
                return this._errorLine;
            }
        }

        /// <summary>
        /// Clears the buffered loci and marks buffering stopped. It resets the loading and waiting
        /// indices on the instance held in HardWareSet.GMShandle and sets TaskList.IsFirstLoadLocus
        /// to false.
        /// </summary>
        public void GcodeBufferStop()
        {
            this.GcodeBufferList.Clear();
            this.GcodeBufferList_IsStart = false;
            TaskList.IsFirstLoadLocus = false;
            HardWareSet.GMShandle.GcodeBufferList_IsLoadingIndex = -1;
            HardWareSet.GMShandle.GcodeBufferList_WaitingIndex = -1;
            HardWareSet.GMShandle.GcodeBufferList_IsLoading = false;
        }

        /// <summary>
        /// Records where buffered loading starts. Both pointers begin at locusIndex, and the data
        /// and repeat-line option are kept with them. Nothing is loaded here.
        /// </summary>
        public void GcodeBufferStart(int locusIndex, OneCutData filedata, bool IsUseRemRepetLine)
        {
            this.GcodeBufferList_Init_Pointer = locusIndex;
            this.GcodeBufferList_Cur_Pointer = locusIndex;
            this.GcodeBufferList_filedata = filedata;
            this.GcodeBufferList_IsUseRemRepetLine = IsUseRemRepetLine;
            this.GcodeBufferList_IsStart = true;
        }

        /// <summary>
        /// Windows thread, tick-count and affinity calls. SetCpuID builds the one-bit mask format
        /// that SetThreadAffinityMask takes.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentThread();
        [DllImport("kernel32.dll")]
        private static extern uint GetTickCount();
        [DllImport("kernel32.dll")]
        private static extern UIntPtr SetThreadAffinityMask(IntPtr hThread, UIntPtr dwThreadAffinityMask);

        /// <summary>
        /// Replacing the list while a run is in progress changes what every loop reads, because
        /// each holds indices into it.
        /// </summary>
        public List<string> GcodeList
        {
            get
            {
                return this._gcodeList;
            }
            set
            {
                this._gcodeList = value;
            }
        }

        /// <summary>
        /// Starts the rectify tick directly with interval 1. Each call adds another subscription of
        /// the same handler, and Init adds one as well.
        /// </summary>
        public void TestTimer()
        {
            this._mainProc_JiuPian.Interval = 1;
            this._mainProc_JiuPian.tick += new ManualTimerEventHandler(this._mainProc_tick_JiuPian);
            this._mainProc_JiuPian.Start();
        }

        /// <summary>
        /// Must run before Start. It stores the card wrapper, starts the endless ThreadProc,
        /// prepares the rectify timer, clears the program and sets Ready. HardWare is assigned
        /// first because ThreadProc reads the X command position on entry. Calling Init again
        /// starts another ThreadProc and subscribes the tick again.
        /// </summary>
        public void Init(HardWareSet value)
        {
            this.HardWare = value;
            this.StartThread_MainTask();
            // The rectify timer runs only when licensed. Its tick stops the timer again at once
            // unless runend and KI_IsUse are also true.
            if (Global.Lic_纠偏款.Lic_是否已认证)
            {
                this._mainProc_JiuPian.Start();
            }
            this._mainProc_JiuPian.Interval = 1;
            this._mainProc_JiuPian.tick += new ManualTimerEventHandler(this._mainProc_tick_JiuPian);
            this._curReadLine = 0;
            this._curRunLine = 0;
            this._state = GR_State.Ready;
            // Any loaded program is discarded, so lines must be loaded after Init.
            this._gcodeList.Clear();
            this._G0_X_Stop = false;
            this._G0_Y_Stop = false;
            this._G0_Z_Stop = false;
            this._G0_U_Stop = false;
            this._G0_A_Stop = false;
            this._G0_B_Stop = false;
            this._G0_C_Stop = false;
            this._G0_D_Stop = false;
        }

        /// <summary>
        /// Ends ThreadProc on its next pass and makes the pre-parse and add-path loops return at
        /// their next check. The rectify timer stops here; the axes are not stopped by this call.
        /// </summary>
        public void Uninit()
        {
            this._mainProc_JiuPian.Stop();
            runend = false;
            this.isExit = true;
        }

        public bool Start()
        {
            if (CutCtrl.IsLog)
            {
                LogWhole.log.Debug("----------------StartGRun:");
            }
            if (this._state == GR_State.Error)
            {
                this._errorLine = 0;
                this._errorText = "";
                Global.curInfo = Info.StateIsError;
                return false;
            }
            if (this._state == GR_State.Running)
            {
                this._errorLine = 0;
                this._errorText = "";
                Global.curInfo = Info.StateIsRunning;
                return false;
            }
            if (this._gcodeList.Count == 0)
            {
                this._errorLine = 0;
                this._errorText = "";
                Global.curInfo = Info.GLineCountIsZero;
                return false;
            }
            // Trackers left in MotionDone from an earlier run would otherwise satisfy the first
            // wait at once.
            this._axisXMotionDone = AxisMoveStatus.None;
            this._axisYMotionDone = AxisMoveStatus.None;
            this._axisZMotionDone = AxisMoveStatus.None;
            this._axisUMotionDone = AxisMoveStatus.None;
            this._axisAMotionDone = AxisMoveStatus.None;
            this._axisBMotionDone = AxisMoveStatus.None;
            this._axisCMotionDone = AxisMoveStatus.None;
            this._axisDMotionDone = AxisMoveStatus.None;
            _groupMoveStatus = GroupMoveStatus.None;
            this._groupMotionDoneWatch.Stop();
            this._groupMotionDoneWatch.Reset();
            // -1 matches no part or point, so the first segment is always reported to TaskList.
            this.lastpart = -1;
            this.lastpoint = -1;
            _isGLineRunning = false;
            this._curReadLine = 0;
            this._curRunLine = 0;
            this.IntelligentRectifyIndex = 0;
            this.IntelligentRectifyAllADC = 0.0;
            // Restarts the rectify timer after a previous tick may have stopped it.
            if (Global.Lic_纠偏款.Lic_是否已认证)
            {
                this._mainProc_JiuPian.Start();
            }
            this._state = GR_State.Running;
            this._G0_X_Stop = false;
            this._G0_Y_Stop = false;
            this._G0_Z_Stop = false;
            this._G0_U_Stop = false;
            this._G0_A_Stop = false;
            this._G0_B_Stop = false;
            this._G0_C_Stop = false;
            this._G0_D_Stop = false;
            _isAddPathing = false;
            xintiao = 0;
            xintiao1 = 0;
            xintiao2 = 0;
            xintiao3 = 0;
            // Clearing CmdStop lets the tracker switches in ThreadProc run again.
            this.CmdStop = false;
            this.isend = true;
            if (CutCtrl.IsLog)
            {
                LogWhole.log.Debug("----------------StartGRun:runend");
            }
            // Pre-parse entries belong to one run. Clearing them before setting the start flag
            // keeps old entries from matching line indices of the new program.
            this._CutList_BefList.Clear();
            this._CutList_BefList_Add_Start = true;
            this._isAnaLyGcodeOver = false;
            // runend is set before the pre-parse thread starts because the scan returns at once
            // while it is false.
            runend = true;
            this.StartThread_AnalyGcode();
            return true;
        }

        /// <summary>
        /// Halts all axes and ends the run. Inside the lock it sets CmdStop so ThreadProc stops
        /// advancing trackers, and clears runend so every loop winds down. It drops Running to
        /// Ready, keeps Error, clears the pre-parse entries and saves the cut index. The trackers
        /// are reset after the lock. Only Start clears CmdStop.
        /// </summary>
        public void Stop()
        {
            lock (this.mainprocLock)
            {
                this.CmdStop = true;
                runend = false;
                if (CutCtrl.IsLog)
                {
                    LogWhole.log.Debug("----------------StartGRun:Stop");
                }
                // All axes are stopped before the state changes, so no line can start a new move
                // after this point.
                this.HardWare.AX_AllAxisStop();
                if (this._state == GR_State.Running)
                {
                    this._state = GR_State.Ready;
                }
                this._G0_X_Stop = false;
                this._G0_Y_Stop = false;
                this._G0_Z_Stop = false;
                this._G0_U_Stop = false;
                this._G0_A_Stop = false;
                this._G0_B_Stop = false;
                this._G0_C_Stop = false;
                this._G0_D_Stop = false;
                this._CutList_BefList.Clear();
                this._CutList_BefList_Add_Start = false;
                TaskList.WriteFile_CutIndex();
            }
            this._axisXMotionDone = AxisMoveStatus.None;
            this._axisYMotionDone = AxisMoveStatus.None;
            this._axisZMotionDone = AxisMoveStatus.None;
            this._axisUMotionDone = AxisMoveStatus.None;
            this._axisAMotionDone = AxisMoveStatus.None;
            this._axisBMotionDone = AxisMoveStatus.None;
            this._axisCMotionDone = AxisMoveStatus.None;
            this._axisDMotionDone = AxisMoveStatus.None;
            _groupMoveStatus = GroupMoveStatus.None;
            this._groupMotionDoneWatch.Stop();
            this._groupMotionDoneWatch.Reset();
        }

        /// <summary>
        /// Clears an Error so Start can be used again. Other states are left alone.
        /// </summary>
        public void Reset()
        {
            if (this._state == GR_State.Error)
            {
                this._state = GR_State.Ready;
            }
        }

        /// <summary>
        /// During a cut this follows the executing segment, so it can lag behind GetReadRow, which
        /// already points after the path.
        /// </summary>
        public uint GetCurrentRow()
        {
            return (uint) this._curRunLine;
        }

        public uint GetReadRow()
        {
            return (uint) this._curReadLine;
        }

        public uint GetGroupState()
        {
            return (uint) this._curReadLine;
        }

        public GR_State GetCurRunState()
        {
            return this._state;
        }

        /// <summary>
        /// Returns the text of the current run line, or an empty string once that index is past the
        /// end of the list.
        /// </summary>
        public string GetCurRowContxt()
        {
            if (this._curRunLine < this._gcodeList.Count)
            {
                return this._gcodeList[this._curRunLine];
            }
            return "";
        }

        /// <summary>
        /// G1 group speed from the last GSP line. A later GSP line with an H word overwrites a
        /// value set through SetCurGSpeed.
        /// </summary>
        public double GetCurGSpeed()
        {
            return this._GSP_gpSpeed_H;
        }

        public void SetCurGSpeed(double speed)
        {
            this._GSP_gpSpeed_H = speed;
        }

        /// <summary>
        /// Appends one line. The list may be fed while a run is in progress, and the run completes
        /// only after a GOVER line has been appended last.
        /// </summary>
        public bool LoadCode(string line)
        {
            this._gcodeList.Add(line);
            return true;
        }

        /// <summary>
        /// Replaces the list with the file's lines, one entry per line, blank ones included;
        /// analyzeGLine fails when it reaches a blank line. It returns false without touching the
        /// list if the file is missing. The file is opened with shared read-write access, so a file
        /// another process still has open can be read.
        /// </summary>
        public bool LoadCode_Path(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            this._gcodeList.Clear();
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader reader = new StreamReader(stream);
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                this._gcodeList.Add(line);
            }
            reader.Close();
            stream.Close();
            return true;
        }

        public bool ClearCode()
        {
            this._gcodeList.Clear();
            return true;
        }

        /// <summary>
        /// Rectify tick. While a licensed, KI-enabled run is cutting and the group is moving, it
        /// corrects the angle on axis 5 from the averaged ADC error and sends XY offsets to axes 6
        /// and 7, only for segments marked KO. Angle corrections run once per
        /// IntelligentRectify_Period of actual travel, and offset updates once per 0.2 of travel.
        /// Outside a cut it only clears startjiup, so the next cut starts fresh.
        /// </summary>
        private void _mainProc_tick_JiuPian()
        {
            double adv = 0.0;
            double posv = 0.0;
            // When any exit condition holds, the timer stops itself; Init or Start must start it
            // again.
            if (this.isExit || !(runend && Global.Lic_纠偏款.Lic_是否已认证) || !CutParaList.KI_IsUse)
            {
                this.startjiup = false;
                this._mainProc_JiuPian.Stop();
            }
            else
            {
                if (this._curGType == GType.CUT)
                {
                    // While the group pauses inside a cut, all state is kept, so the window is not
                    // restarted.
                    if (!this.HardWare.GP_IsMoving())
                    {
                        return;
                    }
                    // First moving tick of a cut. It clears the window and the integrators and
                    // takes the current command position as the travel reference for both update
                    // rates.
                    if (!this.startjiup)
                    {
                        this.jiupdatalist.Clear();
                        this.startjiup = true;
                        this.PosError_Add = 0.0;
                        this.lastx = this.XCmdPos;
                        this.lasty = this.YCmdPos;
                        this.last_xy_x = this.XCmdPos;
                        this.last_xy_y = this.YCmdPos;
                        this.curXOff = 0.0;
                        this.curYOff = 0.0;
                        this._shuaiJianStart = false;
                        this._shuaiJianStart_Old = false;
                        this.isFirIn = true;
                        this.is_weiTiao = false;
                        this.smallA_Error_Add = 0.0;
                        this.smallA_Last = 0.0;
                        this.smallA_State = false;
                        this.smallA_State_Old = false;
                        // Band for the small-correction mode; for example MoveV 1.0 and gain 50
                        // give 0.5.
                        this.smallA_LinJieDis = CutParaList.IntelligentRectifyMoveV * (((double)CutParaList.IntelligentRectify_Gain) / 100.0);
                    }
                    // Index of the segment being executed. On the WJ card it is recomputed as the
                    // path's line count minus the reported value; for example a 120-line path with
                    // 20 reported gives 100.
                    int axisx = this.HardWare.GP_RunningIndex();
                    if (Global.CurCard == CardType.WJ)
                    {
                        axisx = (this._curReadLine - this._curRunLine_PathStart) - axisx;
                    }
                    // Beyond the end of the segment list there is nothing to index, so the tick
                    // does nothing.
                    if (axisx >= this._CutList.Count)
                    {
                        return;
                    }
                    // Checks the 8-axis card, because the corrections drive axes 5, 6 and 7.
                    if ((FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight) && (CutParaList.KI_IsUse && Global.Lic_纠偏款.Lic_是否已认证))
                    {
                        // Only segments whose line carried KO are corrected.
                        if (this._CutList[axisx].KnifeOffset)
                        {
                            this.IntelligentRectifyIndex++;
                            adv = this.HardWare.GetADC1();
                            // When IntelligentRectify_Dir is false, every reading has its sign
                            // flipped.
                            if (!CutParaList.IntelligentRectify_Dir)
                            {
                                adv = -adv;
                            }
                            this.jiupdatalist.Add(adv);
                            // Keeps only the newest IntelligentRectifyCalNum readings. Nothing
                            // below runs until the window is full.
                            if (this.jiupdatalist.Count > Global.IntelligentRectifyCalNum)
                            {
                                this.jiupdatalist.RemoveAt(0);
                            }
                            if (this.jiupdatalist.Count == Global.IntelligentRectifyCalNum)
                            {
                                // axisxa and axisxc hold actual X and Y; axisxb and pos hold
                                // command X and Y.
                                double axisxa = this.XAulPos;
                                double axisxc = this.YAulPos;
                                double axisxb = this.XCmdPos;
                                double pos = this.YCmdPos;
                                // fx_x is the straight actual distance since the last angle
                                // correction. cmddis is the distance between actual and command
                                // XY.
                                double fx_x = Math.Pow(Math.Pow(Math.Abs((double)(axisxa - this.lastx)), 2.0) + Math.Pow(Math.Abs((double)(axisxc - this.lasty)), 2.0), 0.5);
                                double cmddis = Math.Pow(Math.Pow(Math.Abs((double)(axisxa - axisxb)), 2.0) + Math.Pow(Math.Abs((double)(axisxc - pos)), 2.0), 0.5);
                                // That distance expressed in segments: 1.5 with CurveMinDis 0.5
                                // gives 3. It is used to take jiupAngle from the segment that many
                                // entries back.
                                int CurLocusIndex = (int) (cmddis / ((double)Global.CurveMinDis));
                                double angle = this.ACmdPos;
                                // Corrects only after enough actual travel; with a period of 2
                                // there is one correction per 2 units of movement.
                                if (fx_x > CutParaList.IntelligentRectify_Period)
                                {
                                    this.IntelligentRectifyAllADC = 0.0;
                                    for (int j = 0; j < this.jiupdatalist.Count; j++)
                                    {
                                        this.IntelligentRectifyAllADC += this.jiupdatalist[j];
                                    }
                                    this.lastx = axisxa;
                                    this.lasty = axisxc;
                                    // rel is the window average minus the zero voltage.
                                    double rel = (this.IntelligentRectifyAllADC / ((double)Global.IntelligentRectifyCalNum)) - CutParaList.IntelligentRectifyZeroVoltage;
                                    // Large error: move straight to the current angle plus rel
                                    // times the gain percent, clamped to plus or minus
                                    // IntelligentRectifyMaxOffAngle. For example angle 2, rel 3
                                    // and gain 50 give 3.5. smallA_State then stays true until the
                                    // angle has been walked back near jiupAngle.
                                    if (Math.Abs(rel) > CutParaList.IntelligentRectifyMoveV)
                                    {
                                        this.smallA_State = true;
                                        this.smallA_Error_Add = 0.0;
                                        posv = angle + (rel * (((double)CutParaList.IntelligentRectify_Gain) / 100.0));
                                        if (posv > CutParaList.IntelligentRectifyMaxOffAngle)
                                        {
                                            posv = CutParaList.IntelligentRectifyMaxOffAngle;
                                        }
                                        if (posv < -CutParaList.IntelligentRectifyMaxOffAngle)
                                        {
                                            posv = -CutParaList.IntelligentRectifyMaxOffAngle;
                                        }
                                        this.HardWare.AX_PTPMoveAbs_A(5, posv, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref this.pos);
                                        this._shuaiJianStart = false;
                                        this.is_weiTiao = false;
                                    }
                                    else
                                    {
                                        // Small error. On the first such tick the step becomes the
                                        // absolute value of angle divided by KnifeWidthNow,
                                        // floored at 1; for example angle 6 with width 2 gives 3.
                                        this._shuaiJianStart = true;
                                        if (this._shuaiJianStart && !this._shuaiJianStart_Old)
                                        {
                                            this.smallA_Error_Add = 0.0;
                                            this._shuaiJianNum = Math.Abs((double)(angle / CutParaList.KnifeWidthNow));
                                        }
                                        this._shuaiJianNum = this._shuaiJianNum < 1.0 ? 1.0 : this._shuaiJianNum;
                                        // Inside the band, small-correction mode resumes. Outside
                                        // it, the angle moves one step toward jiupAngle and lands
                                        // on jiupAngle if the step would cross it.
                                        if (Math.Abs((double)(angle - this._CutList[axisx].jiupAngle)) < this.smallA_LinJieDis)
                                        {
                                            this.smallA_State = false;
                                        }
                                        else
                                        {
                                            if (angle > this._CutList[axisx].jiupAngle)
                                            {
                                                angle -= this._shuaiJianNum;
                                                if (angle <= this._CutList[axisx].jiupAngle)
                                                {
                                                    this.is_weiTiao = true;
                                                    angle = this._CutList[axisx].jiupAngle;
                                                }
                                            }
                                            else if (angle < this._CutList[axisx].jiupAngle)
                                            {
                                                angle += this._shuaiJianNum;
                                                if (angle >= this._CutList[axisx].jiupAngle)
                                                {
                                                    this.is_weiTiao = true;
                                                    angle = this._CutList[axisx].jiupAngle;
                                                }
                                            }
                                        }
                                        // Small-correction mode. The target is the jiupAngle of
                                        // the segment CurLocusIndex entries back (entry 0 near the
                                        // start) plus rel times the gain percent rounded to 0.1.
                                        // For example jiupAngle 3, rel 0.4 and gain 50 give 3.2.
                                        if (!this.smallA_State)
                                        {
                                            double dx = Math.Round((double) (rel * (((double)CutParaList.IntelligentRectify_Gain) / 100.0)), 1);
                                            if (CurLocusIndex > 0)
                                            {
                                                if ((axisx - CurLocusIndex) >= 0)
                                                {
                                                    angle = this._CutList[axisx - CurLocusIndex].jiupAngle + dx;
                                                }
                                                else
                                                {
                                                    angle = this._CutList[0].jiupAngle + dx;
                                                }
                                            }
                                            else
                                            {
                                                angle = this._CutList[axisx].jiupAngle + dx;
                                            }
                                        }
                                        // Integral step. Errors above 0.05 add rel times the gain
                                        // percent, rounded to 0.001, divided by
                                        // IntelligentRectify_Ki. For example 0.2 with Ki 10 adds
                                        // 0.02 per correction. The sum is clamped to plus or minus
                                        // 12 and added to the target.
                                        if (!this.smallA_State)
                                        {
                                            if (Math.Abs(rel) > 0.05)
                                            {
                                                this.smallA_Error_Add += Math.Round((double) (rel * (((double)CutParaList.IntelligentRectify_Gain) / 100.0)), 3) / ((double) CutParaList.IntelligentRectify_Ki);
                                            }
                                            if (this.smallA_Error_Add > this.smallA_Error_Add_Max)
                                            {
                                                this.smallA_Error_Add = this.smallA_Error_Add_Max;
                                            }
                                            if (this.smallA_Error_Add < -this.smallA_Error_Add_Max)
                                            {
                                                this.smallA_Error_Add = -this.smallA_Error_Add_Max;
                                            }
                                            angle += this.smallA_Error_Add;
                                        }
                                        // The angle is sent to axis 5 in both the stepping and the
                                        // small-correction cases.
                                        this.HardWare.AX_PTPMoveAbs_A(5, angle, Global.IntelligentRectifyZSpeed, Global.IntelligentRectifyZAcc, Global.IntelligentRectifyZDec, ref this.pos);
                                        this.isFirIn = false;
                                    }
                                    this.relangle_Old = rel;
                                    this._shuaiJianStart_Old = this._shuaiJianStart;
                                    this.IntelligentRectifyIndex = 0;
                                    this.IntelligentRectifyAllADC = 0.0;
                                    if (CutCtrl.IsLog)
                                    {
                                        LogWhole.log.Debug(string.Concat(new object[]{ rel.ToString("F3"), "-sma-", this.smallA_Error_Add.ToString("F3"), "-bo-", this.baseoff.ToString("F3"), "-jp-", this._CutList[axisx].jiupAngle.ToString("F3"), "-a-", angle.ToString("F3"), "-x-", this.XAulPos.ToString("F3"), "-y-", this.YAulPos.ToString("F3"), "-z-", this.ZCmdPos.ToString("F3") }));
                                    }
                                    // The previous mode and error are kept so the next tick can
                                    // detect the edges of small mode.
                                    this.smallA_State_Old = this.smallA_State;
                                }
                                // XY offsets are recomputed after each 0.2 of actual travel,
                                // whether or not an angle correction ran on this tick. angle is
                                // then either the current A command or the value just computed.
                                double cmddis1 = Math.Pow(Math.Pow(Math.Abs((double)(axisxa - this.last_xy_x)), 2.0) + Math.Pow(Math.Abs((double)(axisxc - this.last_xy_y)), 2.0), 0.5);
                                if (cmddis1 > 0.2)
                                {
                                    this.last_xy_x = axisxa;
                                    this.last_xy_y = axisxc;
                                    // Angle part: the sine of the angle in degrees times the width
                                    // difference. For example 30 degrees with a difference of 1
                                    // gives 0.5.
                                    this.baseoff = Math.Sin((double) ((angle / 180.0) * 3.1415926535897931)) * (CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft);
                                    if (((this.baseoff == double.NegativeInfinity) || (this.baseoff == double.PositiveInfinity)) || (this.baseoff == double.NaN))
                                    {
                                        this.baseoff = 0.0;
                                    }
                                    // Drift part: the tangent of the angle error times half the
                                    // travel. Errors under 2 degrees add nothing. For example 5
                                    // degrees and 0.4 of travel give about 0.0175.
                                    this.addoff = Math.Tan((double) ((angle - this._CutList[axisx].jiupAngle) / 180.0) * 3.1415926535897931) * (cmddis1 / 2.0);
                                    if ((((Math.Abs((double)(angle - this._CutList[axisx].jiupAngle)) < 2.0) || (this.addoff == double.NegativeInfinity)) || (this.addoff == double.PositiveInfinity)) || (this.addoff == double.NaN))
                                    {
                                        this.addoff = 0.0;
                                    }
                                    // The accumulated drift is capped at +0.5. The total is then
                                    // clamped to plus or minus xyoff_maxvalue, and the drift is
                                    // re-derived from the clamped total so it cannot build up
                                    // beyond the limit.
                                    this.PosError_Add += this.addoff;
                                    if (this.PosError_Add > 0.5)
                                    {
                                        this.PosError_Add = 0.5;
                                    }
                                    this.PosError_Whole = this.PosError_Add + this.baseoff;
                                    if (this.PosError_Whole > this.xyoff_maxvalue)
                                    {
                                        this.PosError_Whole = this.xyoff_maxvalue;
                                    }
                                    if (this.PosError_Whole < -this.xyoff_maxvalue)
                                    {
                                        this.PosError_Whole = -this.xyoff_maxvalue;
                                    }
                                    this.PosError_Add = this.PosError_Whole - this.baseoff;
                                    // The Z command position is used below as an angle in degrees
                                    // for the offset direction.
                                    double poso = this.ZCmdPos;
                                    // Taper near the path end. With k segments left, for k from 6
                                    // down to 2, the total is limited to (k - 1) sixths of
                                    // xyoff_maxvalue; for example a max of 0.5 with 3 left gives
                                    // about 0.167. On the last segment the total is forced to 0.
                                    if ((this._CutList.Count - axisx) == 2)
                                    {
                                        if ((this.PosError_Whole > 0.0) && (this.PosError_Whole > (this.xyoff_maxvalue / 6.0)))
                                        {
                                            this.PosError_Whole = this.xyoff_maxvalue / 6.0;
                                        }
                                        if ((this.PosError_Whole < 0.0) && (this.PosError_Whole < -(this.xyoff_maxvalue / 6.0)))
                                        {
                                            this.PosError_Whole = -this.xyoff_maxvalue / 6.0;
                                        }
                                    }
                                    if ((this._CutList.Count - axisx) == 3)
                                    {
                                        if ((this.PosError_Whole > 0.0) && (this.PosError_Whole > ((this.xyoff_maxvalue * 2.0) / 6.0)))
                                        {
                                            this.PosError_Whole = (this.xyoff_maxvalue * 2.0) / 6.0;
                                        }
                                        if ((this.PosError_Whole < 0.0) && (this.PosError_Whole < -((this.xyoff_maxvalue * 2.0) / 6.0)))
                                        {
                                            this.PosError_Whole = -(this.xyoff_maxvalue * 2.0) / 6.0;
                                        }
                                    }
                                    if ((this._CutList.Count - axisx) == 4)
                                    {
                                        if ((this.PosError_Whole > 0.0) && (this.PosError_Whole > ((this.xyoff_maxvalue * 3.0) / 6.0)))
                                        {
                                            this.PosError_Whole = (this.xyoff_maxvalue * 3.0) / 6.0;
                                        }
                                        if ((this.PosError_Whole < 0.0) && (this.PosError_Whole < -((this.xyoff_maxvalue * 3.0) / 6.0)))
                                        {
                                            this.PosError_Whole = -(this.xyoff_maxvalue * 3.0) / 6.0;
                                        }
                                    }
                                    if ((this._CutList.Count - axisx) == 5)
                                    {
                                        if ((this.PosError_Whole > 0.0) && (this.PosError_Whole > ((this.xyoff_maxvalue * 4.0) / 6.0)))
                                        {
                                            this.PosError_Whole = (this.xyoff_maxvalue * 4.0) / 6.0;
                                        }
                                        if ((this.PosError_Whole < 0.0) && (this.PosError_Whole < -((this.xyoff_maxvalue * 4.0) / 6.0)))
                                        {
                                            this.PosError_Whole = -(this.xyoff_maxvalue * 4.0) / 6.0;
                                        }
                                    }
                                    if ((this._CutList.Count - axisx) == 6)
                                    {
                                        if ((this.PosError_Whole > 0.0) && (this.PosError_Whole > ((this.xyoff_maxvalue * 5.0) / 6.0)))
                                        {
                                            this.PosError_Whole = (this.xyoff_maxvalue * 5.0) / 6.0;
                                        }
                                        if ((this.PosError_Whole < 0.0) && (this.PosError_Whole < -((this.xyoff_maxvalue * 5.0) / 6.0)))
                                        {
                                            this.PosError_Whole = -(this.xyoff_maxvalue * 5.0) / 6.0;
                                        }
                                    }
                                    if ((this._CutList.Count - axisx) == 1)
                                    {
                                        this.PosError_Whole = 0.0;
                                    }
                                    // A total above 0.1 pushes at the Z command angle minus 90
                                    // degrees, and one below -0.1 at plus 90 degrees, with
                                    // magnitude equal to the absolute total. In between, the
                                    // previous offsets are resent. For example Z 0 and total 0.3
                                    // give X 0 and Y -0.3.
                                    if (this.PosError_Whole > 0.1)
                                    {
                                        double ps = ((poso - 90.0) / 180.0) * 3.1415926535897931;
                                        this.curXOff = Math.Cos(ps) * Math.Abs(this.PosError_Whole);
                                        this.curYOff = Math.Sin(ps) * Math.Abs(this.PosError_Whole);
                                    }
                                    else if (this.PosError_Whole < -0.1)
                                    {
                                        double pse = ((poso + 90.0) / 180.0) * 3.1415926535897931;
                                        this.curXOff = Math.Cos(pse) * Math.Abs(this.PosError_Whole);
                                        this.curYOff = Math.Sin(pse) * Math.Abs(this.PosError_Whole);
                                    }
                                    // The offsets are absolute targets on axes 6 and 7, sent at
                                    // the XY rectify speed and acceleration.
                                    this.HardWare.AX_PTPMoveAbs_A(6, this.curXOff, Global.IntelligentRectifyXYSpeed, Global.IntelligentRectifyXYAcc, Global.IntelligentRectifyXYDec, ref this.pos);
                                    this.HardWare.AX_PTPMoveAbs_A(7, this.curYOff, Global.IntelligentRectifyXYSpeed, Global.IntelligentRectifyXYAcc, Global.IntelligentRectifyXYDec, ref this.pos);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Leaving the cut makes the next cut reinitialise the window and integrators.
                    this.startjiup = false;
                }
            }
        }

        /// <summary>
        /// Runs the pre-parse once per Start when called while running. The flag is cleared before
        /// scanning, so a repeated call does not scan again.
        /// </summary>
        private void _mainProc_AnalyzCode_tick()
        {
            if (runend)
            {
                if (this.isExit)
                {
                    return;
                }
                if (this._CutList_BefList_Add_Start)
                {
                    this._CutList_BefList_Add_Start = false;
                    this.analyzeGLine_BefChaBu();
                }
            }
        }

        private bool analyzeGLine_BefChaBu()
        {
            int i = 0;
            // The loop keeps going while the list is empty or lines remain. The i-- before the
            // closing i++ keeps the index in place while waiting.
            while (this._gcodeList.Count == 0 || i < this._gcodeList.Count)
            {
                if (this._gcodeList.Count == 0)
                {
                    i--;
                }
                else
                {
                    if (this.isExit)
                    {
                        return false;
                    }
                    if (!runend)
                    {
                        return false;
                    }
                    // At the last line of an unterminated list it waits 1 ms and retries the same
                    // index, because the path check needs the following line.
                    if (!((i + 1) < this._gcodeList.Count) && (this._gcodeList[this._gcodeList.Count - 1] != GCODE_Over))
                    {
                        Thread.Sleep(1);
                        i--;
                    }
                    else
                    {
                        string lineText = this._gcodeList[i];
                        // Empty lines are skipped here; the run thread fails on them later.
                        if (lineText.Length != 0)
                        {
                            string[] lineTexts = lineText.Split(new char[] { ' ' });
                            bool flag = false;
                            if ((lineTexts.Length != 0) && (lineTexts[0] == GCODE_G1))
                            {
                                int start = i;
                                int next = start + 1;
                                // A G1 line starts a path only if it contains PART and the next
                                // line is a G1 with PART. A single G1 PART line runs as an
                                // ordinary G1.
                                if (((start < (this._gcodeList.Count - 1)) && this._gcodeList[next].StartsWith(GCODE_G1)) && this._gcodeList[next].Contains("PART"))
                                {
                                    flag = this._gcodeList[start].Contains("PART");
                                }
                            }
                            if (flag)
                            {
                                _CutList_BefList_DataInfo info = new _CutList_BefList_DataInfo();
                                int nextIndex = 0;
                                // nextIndex becomes the first line after the run, and the scan
                                // resumes there, so lines inside a run are never taken as path
                                // starts.
                                this.analyzePath_Bef(lineTexts, i, info, ref nextIndex);
                                info.addOver = true;
                                info.ReadLine = i;
                                info.ReadEndLine = nextIndex;
                                // addOver is set before the entry is added, so analyzeGLine never
                                // takes a half-built list. A run that parsed nothing is not
                                // stored.
                                if (info.CutList.Count > 0)
                                {
                                    this._CutList_BefList.Add(info);
                                }
                                i = nextIndex - 1;
                            }
                        }
                    }
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Parses consecutive G1 PART lines from startLine into oneinfo.CutList and sets endline to
        /// the first line that is not one. At the end of an unterminated list it waits 1 ms at a
        /// time. The path speed starts at 45 and rises to the largest SP or MA seen; for example
        /// SP30 and MA60 give 60. Returns false when stopped or on an empty line.
        /// </summary>
        private bool analyzePath_Bef(string[] code, int startLine, _CutList_BefList_DataInfo oneinfo, ref int endline)
        {
            oneinfo._Cut_MaxVel = 45.0;
            oneinfo._Cut_MaxAcc = 10.0;
            for (int i = startLine; ; i++)
            {
                if (this.isExit)
                {
                    return false;
                }
                if (!runend)
                {
                    return false;
                }
                // In a terminated list, reaching the end finishes the path. In an unterminated
                // one, the index waits in place for more lines.
                if (this._gcodeList[this._gcodeList.Count - 1] == GCODE_Over)
                {
                    if (i == this._gcodeList.Count)
                    {
                        return true;
                    }
                }
                else if (i == this._gcodeList.Count)
                {
                    i--;
                    Thread.Sleep(1);
                    continue;
                }
                // A line without both G1 and PART ends the path.
                if (this._gcodeList[i].StartsWith(GCODE_G1) && this._gcodeList[i].Contains("PART"))
                {
                    _CUT_Msg item = new _CUT_Msg();
                    string lineText = this._gcodeList[i];
                    if (lineText.Length == 0)
                    {
                        Global.curInfo = Info.analyzePath_strLengthIsZero;
                        return false;
                    }
                    string[] lineTexts = lineText.Split(new char[] { ' ' });
                    if (lineTexts.Length == 0)
                    {
                        Global.curInfo = Info.analyzePath_curcodeLengthIsZero;
                        return false;
                    }
                    // Word 0 is G1. Words are matched by prefix in this order, so the axis letters
                    // X, Y, Z, U, A, B, C and D take any word that starts with them. Unknown words
                    // are ignored. A non-number after a known prefix makes Convert throw.
                    for (int wordIndex = 1; wordIndex < lineTexts.Length; wordIndex++)
                    {
                        if (this.isExit)
                        {
                            return false;
                        }
                        if (!runend)
                        {
                            return false;
                        }
                        lineTexts[wordIndex].Trim();
                        if (lineTexts[wordIndex].StartsWith("X"))
                        {
                            string x1 = lineTexts[wordIndex].Substring(1);
                            axisdata o1 = new axisdata();
                            o1.axisnum = 1;
                            // Axis values are stored in word order, not by axis number.
                            // _Thread_AddPath takes entries 0, 1 and 2 as X, Y and Z, so path
                            // lines must list X, Y and Z first and in that order.
                            o1.pos = Convert.ToDouble(x1);
                            item.Axisdatalist.Add(o1);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("Y"))
                        {
                            string y1 = lineTexts[wordIndex].Substring(1);
                            axisdata o2 = new axisdata();
                            o2.axisnum = 2;
                            o2.pos = Convert.ToDouble(y1);
                            item.Axisdatalist.Add(o2);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("Z"))
                        {
                            string z1 = lineTexts[wordIndex].Substring(1);
                            axisdata o3 = new axisdata();
                            o3.axisnum = 3;
                            o3.pos = Convert.ToDouble(z1);
                            item.Axisdatalist.Add(o3);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("U"))
                        {
                            string u1 = lineTexts[wordIndex].Substring(1);
                            axisdata axisd = new axisdata();
                            axisd.axisnum = 4;
                            axisd.pos = Convert.ToDouble(u1);
                            item.Axisdatalist.Add(axisd);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("A"))
                        {
                            string a = lineTexts[wordIndex].Substring(1);
                            axisdata axisd1 = new axisdata();
                            axisd1.axisnum = 5;
                            axisd1.pos = Convert.ToDouble(a);
                            item.Axisdatalist.Add(axisd1);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("B"))
                        {
                            string b = lineTexts[wordIndex].Substring(1);
                            axisdata axisd2 = new axisdata();
                            axisd2.axisnum = 6;
                            axisd2.pos = Convert.ToDouble(b);
                            item.Axisdatalist.Add(axisd2);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("C"))
                        {
                            string c1 = lineTexts[wordIndex].Substring(1);
                            axisdata axisd3 = new axisdata();
                            axisd3.axisnum = 7;
                            axisd3.pos = Convert.ToDouble(c1);
                            item.Axisdatalist.Add(axisd3);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("D"))
                        {
                            string d1 = lineTexts[wordIndex].Substring(1);
                            axisdata axisd4 = new axisdata();
                            axisd4.axisnum = 8;
                            axisd4.pos = Convert.ToDouble(d1);
                            item.Axisdatalist.Add(axisd4);
                            continue;
                        }
                        // SP sets the segment's cut speed. _Thread_AddPath uses it as the end
                        // speed cap of the previous segment.
                        if (lineTexts[wordIndex].StartsWith("SP"))
                        {
                            string speed = lineTexts[wordIndex].Substring(2);
                            item.CutSpeed = Convert.ToDouble(speed);
                            continue;
                        }
                        // JA is the segment's reference angle for the rectify tick.
                        if (lineTexts[wordIndex].StartsWith("JA"))
                        {
                            string speed2 = lineTexts[wordIndex].Substring(2);
                            item.jiupAngle = Convert.ToDouble(speed2);
                            continue;
                        }
                        // SU is stored on the segment as USpeed.
                        if (lineTexts[wordIndex].StartsWith("SU"))
                        {
                            string speed1 = lineTexts[wordIndex].Substring(2);
                            item.USpeed = Convert.ToDouble(speed1);
                            continue;
                        }
                        // KO and KC switch rectify on or off for this segment only. A segment
                        // without either is off.
                        if (lineTexts[wordIndex].StartsWith("KO"))
                        {
                            item.KnifeOffset = true;
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("KC"))
                        {
                            item.KnifeOffset = false;
                            continue;
                        }
                        // PART and PT are reported to TaskList as the cut advances. PART drops
                        // four letters and PT two before the number.
                        if (lineTexts[wordIndex].StartsWith("PART"))
                        {
                            string part = lineTexts[wordIndex].Substring(4);
                            item.PartNum = Convert.ToInt32(part);
                            continue;
                        }
                        if (lineTexts[wordIndex].StartsWith("PT"))
                        {
                            string part1 = lineTexts[wordIndex].Substring(2);
                            item.PointNum = Convert.ToInt32(part1);
                            continue;
                        }
                        // MA gives the speed the segment is queued at. With no MA word it stays 0.
                        if (lineTexts[wordIndex].StartsWith(G_G1_MA))
                        {
                            string strt = lineTexts[wordIndex].Substring(G_G1_MA.Length);
                            item.MaxSpeed = Convert.ToDouble(strt);
                            continue;
                        }
                    }
                    // The path speed ceiling becomes the largest of 45, every SP and every MA.
                    oneinfo.CutList.Add(item);
                    if (oneinfo._Cut_MaxVel < item.CutSpeed)
                    {
                        oneinfo._Cut_MaxVel = item.CutSpeed;
                    }
                    if (oneinfo._Cut_MaxVel < item.MaxSpeed)
                    {
                        oneinfo._Cut_MaxVel = item.MaxSpeed;
                    }
                    continue;
                }
                // endline is the index of the first line after the path.
                endline = i;
                return true;
            }
        }

        public int GetCpuNum()
        {
            ManagementClass mc = new ManagementClass(new ManagementPath("Win32_Processor"));
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                PropertyDataCollection properties = mo.Properties;
                string value = "物理内核数:" + properties["NumberOfCores"].Value + "\r";
                string str2 = "逻辑内核数:" + properties["NumberOfLogicalProcessors"].Value + "\r";
            }
            return 0;
        }

        /// <summary>
        /// Starts ThreadProc at above-normal priority. A failure is shown in a message box instead
        /// of being thrown.
        /// </summary>
        public void StartThread_MainTask()
        {
            try
            {
                this.thread_MainTask = new Thread(new ThreadStart(this.ThreadProc));
                this.thread_MainTask.Priority = ThreadPriority.AboveNormal;
                this.thread_MainTask.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts a new pre-parse thread at normal priority; Start calls this.
        /// </summary>
        public void StartThread_AnalyGcode()
        {
            try
            {
                this.thread_AnalyGcode = new Thread(new ThreadStart(this._Thread_AnalyzCode));
                this.thread_AnalyGcode.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts a new thread that queues the current _CutList. runGLine calls this when a CUT
        /// begins, after setting _isAddPathing.
        /// </summary>
        public void StartThread_AddPath()
        {
            try
            {
                if (CutCtrl.IsLog)
                {
                    LogWhole.log.Debug("CreatThread:AddPath");
                }
                this.thread_AddPath = new Thread(new ThreadStart(this._Thread_AddPath));
                this.thread_AddPath.Start();
                if (CutCtrl.IsLog)
                {
                    LogWhole.log.Debug("CreatThread:Start");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds an affinity mask with only bit id set; for example 3 gives 8. An id outside the
        /// processor count falls back to 0, which gives mask 1.
        /// </summary>
        private static ulong SetCpuID(int id)
        {
            ulong num = 0L;
            if ((id < 0) || (id >= Environment.ProcessorCount))
            {
                id = 0;
            }
            num |= ((ulong)1L) << id;
            return num;
        }

        /// <summary>
        /// Endless loop of the worker thread. Each pass updates the BZBC status, runs the card
        /// wrapper's tick, drives DO_CBelt_UpPlasic and the BianZouBianCai event. While running, it
        /// then checks for end or error, parses and runs lines, reports the cut position, sets the
        /// U speed and advances the group and axis trackers. It returns only when isExit is set.
        /// </summary>
        private void ThreadProc()
        {
            MainTaskThread = true;
            this.XCmdPosOld = this.XCmdPos;
            while (true)
            {
                // Counters are wrapped at int.MaxValue before incrementing, so they never
                // overflow.
                if (xintiao1 >= 0x7fffffff)
                {
                    xintiao1 = 0;
                }
                xintiao1++;
                // BZBC_XStatus turns true as soon as the X command moves 0.1 or more from the last
                // reference. Once X stays within 0.1, the first still pass restarts _stimer, and
                // the status turns false after more than 3 ms.
                if (Global.BZBC_IsEnable)
                {
                    double m = this.XCmdPos;
                    if (Math.Abs((double) (m - this.XCmdPosOld)) < 0.1)
                    {
                        if (this._Stoping)
                        {
                            this._stimer.Stop();
                            this._stimer.Reset();
                            this._stimer.Start();
                            this._Stoping = false;
                        }
                        else if (this._stimer.ElapsedMilliseconds > 3L)
                        {
                            Global.BZBC_XStatus = false;
                            this._stimer.Stop();
                        }
                    }
                    else
                    {
                        this._stimer.Stop();
                        this._Stoping = true;
                        Global.BZBC_XStatus = true;
                        this.XCmdPosOld = m;
                    }
                }

                // The card wrapper's tick runs on every pass, even when no program is running.
                this.HardWare._mainProc_tick();
                // When FactoryParaList.IsHaveUpPlasic is set and outside IO test,
                // DO_CBelt_UpPlasic follows the conveyor. It is on while either enabled CW or CCW
                // output is on, and off otherwise; it is written only if enabled.
                if (FactoryParaList.IsHaveUpPlasic && (CutCtrl.CurTask != SysRunStatus.IOTest) )
                {
                    if((HardWareSet.DO_CBelt_MoveCW.Enable && HardWareSet.DO_CBelt_MoveCW.Value) || (HardWareSet.DO_CBelt_MoveCCW.Enable && HardWareSet.DO_CBelt_MoveCCW.Value))
                    {
                        if (HardWareSet.DO_CBelt_UpPlasic.Enable)
                            HardWareSet.DO_CBelt_UpPlasic.Value = true;
                    }
                    else
                    {
                        if (HardWareSet.DO_CBelt_UpPlasic.Enable)
                            HardWareSet.DO_CBelt_UpPlasic.Value = false;
                    }
                }

                if (this.BianZouBianCai != null)
                {
                    this.BianZouBianCai();
                }
                if (xintiao2 >= 0x7fffffff)
                {
                    xintiao2 = 0;
                }
                xintiao2++;
                if (this.isExit)
                {
                    return;
                }
                // Not running: all line handling is skipped, but the hardware tick above keeps
                // running.
                if (!runend)
                {
                    this.isend = true;
                    continue;
                }
                if (xintiao3 >= 0x7fffffff)
                {
                    xintiao3 = 0;
                }
                xintiao3++;
                if (CutCtrl.IsLog && this.isend)
                {
                    this.isend = false;
                }
                if ((CutCtrl.IsLog && (this._curReadLineOld != this._curReadLine)))
                {
                    this._curReadLineOld = this._curReadLine;
                }
                // End of program: the list ends in GOVER and either everything was read with no
                // line in progress, or the index went past the end. Sets Ready, clears runend and
                // raises MotionDone.
                if ((((this._gcodeList.Count > 0) && (this._gcodeList[this._gcodeList.Count - 1] == GCODE_Over)) && (((this._curReadLine == this._gcodeList.Count) && !_isGLineRunning) || (this._curReadLine > this._gcodeList.Count))))
                {
                    this._state = GR_State.Ready;
                    this._curGType = GType.SPACE;
                    if (CutCtrl.IsLog)
                    {
                        LogWhole.log.Debug("----------------StartGRun:end");
                    }
                    runend = false;
                    if (this.MotionDone != null)
                    {
                        this.MotionDone();
                    }
                    continue;
                }
                // Error ends the run. The state stays Error until Reset.
                if (this._state == GR_State.Error)
                {
                    runend = false;
                    this._curGType = GType.SPACE;
                    if (CutCtrl.IsLog)
                    {
                        LogWhole.log.Debug("----------------StartGRun:Error");
                    }
                    continue;
                }
                if (xintiao >= 0x7fffffff)
                {
                    xintiao = 0;
                }
                xintiao++;
                // Idle: lines are parsed and run back to back until one stays running, an error
                // occurs or the list ends. While waiting for a pre-parsed path or for more lines,
                // it sleeps 1 ms and parses again inside this inner loop, so the trackers below
                // are not advanced meanwhile.
                if (!_isGLineRunning)
                {
                    while (true)
                    {
                        if (this.isExit)
                        {
                            return;
                        }
                        if (!runend)
                        {
                            this.isend = true;
                            break;
                        }
                        // On failure the run line and its text are recorded and the state becomes
                        // Error. The next pass ends the run.
                        this.ret = this.analyzeGLine();
                        if (!this.ret)
                        {
                            this._state = GR_State.Error;
                            this._errorLine = this._curRunLine;
                            if (this._curRunLine < this._gcodeList.Count)
                            {
                                this._errorText = this._gcodeList[this._curRunLine];
                            }
                            break;
                        }
                        if (this._waitAddGLine)
                        {
                            Thread.Sleep(1);
                        }
                        else if (this._waitProduceGLine)
                        {
                            Thread.Sleep(1);
                        }
                        else
                        {
                            // Commands that finish at once, such as ORG or GSP, advance the read
                            // index here, and the loop parses the next line immediately.
                            this.ret = this.runGLine();
                            if (!this.ret)
                            {
                                this._state = GR_State.Error;
                                this._errorLine = this._curRunLine;
                                this._errorText = this._gcodeList[this._curRunLine];
                                break;
                            }
                            if (_isGLineRunning)
                            {
                                break;
                            }
                            // The terminated list has been fully read: the run finishes within
                            // this pass.
                            if (((this._gcodeList.Count > 0) && (this._gcodeList[this._gcodeList.Count - 1] == GCODE_Over)) && (this._curReadLine >= this._gcodeList.Count))
                            {
                                this._state = GR_State.Ready;
                                this._curGType = GType.SPACE;
                                runend = false;
                                if (this.MotionDone != null)
                                {
                                    this.MotionDone();
                                }
                                break;
                            }
                            continue;
                        }
                        // Reached after a 1 ms wait. It ends the run if the terminated list was
                        // read meanwhile and nothing is running.
                        if (((this._gcodeList.Count > 0) && (this._gcodeList[this._gcodeList.Count - 1] == GCODE_Over)) && (this._curReadLine >= this._gcodeList.Count) && !_isGLineRunning)
                        {
                            this._state = GR_State.Ready;
                            this._curGType = GType.SPACE;
                            runend = false;
                            if (this.MotionDone != null)
                            {
                                this.MotionDone();
                            }
                            break;
                        }
                    }
                }
                else
                {
                    // A line is still in progress, so it is polled once per pass. A failure sets
                    // Error, which the next pass handles.
                    this.ret = this.runGLine();
                    if (!this.ret)
                    {
                        this._state = GR_State.Error;
                        this._errorLine = this._curRunLine;
                        this._errorText = this._gcodeList[this._curRunLine];
                        continue;
                    }
                }
                double adc = 0.0;
                double angle = 0.0;
                // During a cut, the card's running index is turned into a segment index. Part and
                // point changes are reported to TaskList, and the knife U speed is set from the
                // path speed.
                if (this._curGType == GType.CUT)
                {
                    if (this.HardWare.GP_IsMoving())
                    {
                        int axisx = this.HardWare.GP_RunningIndex();
                        if (Global.CurCard == CardType.WJ)
                        {
                            axisx = (this._curReadLine - this._curRunLine_PathStart) - axisx;
                        }
                        if (axisx < this._CutList.Count)
                        {
                            // Reports only when the part or point changes. In long-line mode the
                            // point reported is that of segment 1. Otherwise it is the segment 10
                            // entries back, or segment 1 within the first ten; at index 0 no point
                            // is reported.
                            if ((this.lastpart != this._CutList[axisx].PartNum) || (this.lastpoint != this._CutList[axisx].PointNum))
                            {
                                this.lastpart = this._CutList[axisx].PartNum;
                                this.lastpoint = this._CutList[axisx].PointNum;
                                TaskList.Change_ToNextPart_NotSaveFile(this._CutList[axisx].PartNum);
                                if (CutParaList.IsLongLineCutType)
                                {
                                    TaskList.Change_ToNextPoint_NotSaveFile(this._CutList[1].PointNum);
                                }
                                else
                                {
                                    if (((axisx - 10) < 1) && (axisx > 0))
                                    {
                                        TaskList.Change_ToNextPoint_NotSaveFile(this._CutList[1].PointNum);
                                    }
                                    else if ((axisx - 10) >= 1)
                                    {
                                        TaskList.Change_ToNextPoint_NotSaveFile(this._CutList[axisx - 10].PointNum);
                                    }
                                }
                                // Saves the cut index when the segment is more than 10 away from
                                // CurIndex_old.
                                if (Math.Abs((int) (this.CurIndex_old - axisx)) > 10)
                                {
                                    TaskList.WriteFile_CutIndex();
                                }
                            }
                            // U speed follows path speed. At or below the low threshold
                            // (Cut_Speed_Normal times Cut_Speed_LowSpeed percent) it is the low
                            // shock value (KnifeShock_Normal times KnifeShock_LowSpeed percent).
                            // Above it, it rises linearly to KnifeShock_Normal at normal speed.
                            // Example: normal 100, low 20 percent, shock 50, low 40 percent, path
                            // speed 60 gives 20 + 30 x 0.5 = 35.
                            double _Speed_L = SimpleParaList.Cut_Speed_Normal * (((double) SimpleParaList.Cut_Speed_LowSpeed) / 100.0);
                            double shock2 = SimpleParaList.Cut_Speed_Normal - _Speed_L;
                            double shock5 = SimpleParaList.KnifeShock_Normal * (((double) SimpleParaList.KnifeShock_LowSpeed) / 100.0);
                            double huaV = this.HardWare.GP_GetVel();
                            double shock7 = 1.0;
                            if ((huaV <= _Speed_L) || (shock2 <= 1E-05))
                            {
                                shock7 = shock5;
                            }
                            else
                            {
                                double shock1 = (huaV - _Speed_L) / shock2;
                                if (shock1 > 1.0)
                                {
                                    shock1 = 1.0;
                                }
                                shock7 = ((SimpleParaList.KnifeShock_Normal - shock5) * shock1) + shock5;
                            }
                            // If U is idle it is started in continuous motion in direction Dir.N;
                            // otherwise only its speed is changed.
                            if (!this.HardWare.UStatus)
                            {
                                this.HardWare.UConMove(Dir.N, 0.0, shock7, MachineParaList.UAcc, MachineParaList.UAcc);
                            }
                            else
                            {
                                this.HardWare.UChangeVel(shock7);
                            }
                        }
                        // The run line follows the executing segment, so errors and GetCurrentRow
                        // point into the path.
                        this._curRunLine = this._curRunLine_PathStart + axisx;
                    }
                }
                // Diagnostic log of positions and the last reported part and point while rectify
                // checking is on.
                if (CutCtrl.JianCeZhiNengJiuPian && (FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight) && CutParaList.KI_IsUse)
                {
                    if (CutCtrl.IsLog)
                    {
                        LogWhole.log.Debug(string.Concat(new object[] { "adc:", adc.ToString("F3"), "  angel:", angle.ToString("F3"),
                            "  ZCmdPos:", this.ZCmdPos.ToString("F3"),
                            "  ZAulPos:", this.ZAulPos.ToString("F3"),
                            "  ACmdPos:", this.ACmdPos.ToString("F3"),
                            "  XCmdPos:", this.XCmdPos.ToString("F3"),
                            "  YCmdPos:", this.YCmdPos.ToString("F3"),
                            "  lastpart:", this.lastpart.ToString(),
                            "  lastpoint:", this.lastpoint.ToString() }));
                    }
                }
                // After Stop no tracker is advanced, so nothing reaches MotionDone until the next
                // Start.
                if (this.CmdStop)
                {
                    continue;
                }
                // Thresholds in pulses. A stopped axis within 2 pulses of its target is done. One
                // more than 10 pulses away after judgeMoveStart_MaxTime gets its move resent.
                int judgeMoveStart_MaxValue = 2;
                int moveNeedMaxDis = 10;
                switch (_groupMoveStatus)
                {
                    case GroupMoveStatus.None:
                        break;

                    // Waits for the group to start moving.
                    case GroupMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_GP.Stop();
                        this.judgeMoveStart_GP.Reset();
                        if (this.HardWare.GP_IsMoving())
                        {
                            _groupMoveStatus = GroupMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    // Group issued. Completion needs the group stopped and, for a cut, the running
                    // index at the last segment. Actual positions must then settle within
                    // tolerance, or the run goes to Error after 5000 ms. A group idle for more
                    // than 100 ms without completing is restarted with GP_LineStart.
                    case GroupMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_GP.IsRunning)
                            {
                                this.judgeMoveStart_GP.Reset();
                                this.judgeMoveStart_GP.Start();
                            }
                            int runIndex = 0;
                            if (this._curGType == GType.CUT)
                            {
                                runIndex = this.HardWare.GP_RunningIndex();
                                if (Global.CurCard == CardType.WJ)
                                {
                                    runIndex = (this._curReadLine - this._curRunLine_PathStart) - runIndex;
                                }
                            }
                            if (!this.HardWare.GP_IsMoving() && ((this._curGType != GType.CUT) || (runIndex >= (this._CutList.Count - 1))))
                            {
                                this.judgeMoveStart_GP.Stop();
                                this.judgeMoveStart_GP.Reset();
                                if (!this._groupMotionDoneWatch.IsRunning)
                                {
                                    this._groupMotionDoneWatch.Stop();
                                    this._groupMotionDoneWatch.Reset();
                                    this._groupMotionDoneWatch.Start();
                                }
                                // The four settle checks differ by mode. With BZBC and rectify, X
                                // is compared with X+B+D command and Y with Y+C, tolerance 2. With
                                // BZBC only, X with X+D and Y alone use MoveDone_Off, and Z must
                                // be within 20. With rectify only, X+B and Y+C within 2. Otherwise
                                // each of X, Y and Z is checked only if its Para_MotionCard
                                // IsHaveBianMaQi flag is set.
                                if (Global.BZBC_IsEnable)
                                {
                                    if ((FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight) && CutParaList.KI_IsUse)
                                    {
                                        if ((Math.Abs((double)(((this.XCmdPos + this.BCmdPos) + this.DCmdPos) - this.XAulPos)) < this.cmdAulDif_jiup) && (Math.Abs((double)((this.YCmdPos + this.CCmdPos) - this.YAulPos)) < this.cmdAulDif_jiup))
                                        {
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                            // Rectify sums are cleared for the next path.
                                            this.IntelligentRectifyIndex = 0;
                                            this.IntelligentRectifyAllADC = 0.0;
                                            // A Stop that arrives during the checks keeps
                                            // MotionDone from being set.
                                            if (this.CmdStop)
                                            {
                                                continue;
                                            }
                                            _groupMoveStatus = GroupMoveStatus.MotionDone;
                                        }
                                        else if (this._groupMotionDoneWatch.ElapsedMilliseconds > this._groupMotionDoneWatchMaxTime)
                                        {
                                            this._state = GR_State.Error;
                                            this._errorLine = this._curRunLine;
                                            Global.curInfo = Info.waitMotionDone_axisFollowTooSlow;
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                        }
                                    }
                                    else
                                    {
                                        if (((Math.Abs((double)((this.XCmdPos + this.DCmdPos) - this.XAulPos)) < CutParaList.MoveDone_Off) && (Math.Abs((double)(this.YCmdPos - this.YAulPos)) < CutParaList.MoveDone_Off)) && (Math.Abs((double)(this.ZCmdPos - this.ZAulPos)) < this.cmdAulDif_Z))
                                        {
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                            if (this.CmdStop)
                                            {
                                                continue;
                                            }
                                            _groupMoveStatus = GroupMoveStatus.MotionDone;
                                        }
                                        else if (this._groupMotionDoneWatch.ElapsedMilliseconds > this._groupMotionDoneWatchMaxTime)
                                        {
                                            this._state = GR_State.Error;
                                            this._errorLine = this._curRunLine;
                                            Global.curInfo = Info.waitMotionDone_axisFollowTooSlow;
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                        }
                                    }
                                }
                                else
                                {
                                    if ((FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight) && CutParaList.KI_IsUse)
                                    {
                                        if ((Math.Abs((double)((this.XCmdPos + this.BCmdPos) - this.XAulPos)) < this.cmdAulDif_jiup) && (Math.Abs((double)((this.YCmdPos + this.CCmdPos) - this.YAulPos)) < this.cmdAulDif_jiup))
                                        {
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                            this.IntelligentRectifyIndex = 0;
                                            this.IntelligentRectifyAllADC = 0.0;
                                            if (this.CmdStop)
                                            {
                                                continue;
                                            }
                                            _groupMoveStatus = GroupMoveStatus.MotionDone;
                                        }
                                        else if (this._groupMotionDoneWatch.ElapsedMilliseconds > this._groupMotionDoneWatchMaxTime)
                                        {
                                            this._state = GR_State.Error;
                                            this._errorLine = this._curRunLine;
                                            Global.curInfo = Info.waitMotionDone_axisFollowTooSlow;
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                        }
                                    }
                                    else
                                    {
                                        if (((Math.Abs((double)(this.XCmdPos - this.XAulPos)) < CutParaList.MoveDone_Off) || !Para_MotionCard.XAXIS_IsHaveBianMaQi) && ((Math.Abs((double)(this.YCmdPos - this.YAulPos)) < CutParaList.MoveDone_Off) || !Para_MotionCard.YAXIS_IsHaveBianMaQi) && ((Math.Abs((double)(this.ZCmdPos - this.ZAulPos)) < this.cmdAulDif_Z) || !Para_MotionCard.ZAXIS_IsHaveBianMaQi))
                                        {
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                            if (this.CmdStop)
                                            {
                                                continue;
                                            }
                                            _groupMoveStatus = GroupMoveStatus.MotionDone;
                                        }
                                        else if (this._groupMotionDoneWatch.ElapsedMilliseconds > this._groupMotionDoneWatchMaxTime)
                                        {
                                            this._state = GR_State.Error;
                                            this._errorLine = this._curRunLine;
                                            Global.curInfo = Info.waitMotionDone_axisFollowTooSlow;
                                            this._groupMotionDoneWatch.Stop();
                                            this._groupMotionDoneWatch.Reset();
                                        }
                                    }
                                }
                            }
                            else if (!this.HardWare.GP_IsMoving() && (this.judgeMoveStart_GP.ElapsedMilliseconds > this.judgeMoveStart_MaxTime))
                            {
                                if (CutCtrl.IsLog)
                                {
                                    LogWhole.log.Debug("GP-Restart");
                                }
                                this.HardWare.GP_LineStart();
                                this.judgeMoveStart_GP.Stop();
                                this.judgeMoveStart_GP.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_GP.Stop();
                        this.judgeMoveStart_GP.Reset();
                        break;
                }
                // Per-axis trackers, one switch per axis, all with the same rules. Wait_Ready_Run
                // waits for the status to turn true. Wait_Run_Ready completes when the axis is
                // idle within 2 pulses of its target or was stopped deliberately. It resends the
                // stored move when the axis is idle more than 10 pulses short after 100 ms, unless
                // the stop was deliberate. Other states keep the watch reset.
                switch (this._axisXMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_X.Stop();
                        this.judgeMoveStart_X.Reset();
                        if (this.HardWare.XStatus)
                        {
                            this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_X.IsRunning)
                            {
                                this.judgeMoveStart_X.Reset();
                                this.judgeMoveStart_X.Start();
                            }
                            // Distance in pulses between the card's command position and the
                            // target the move was issued for.
                            double disX = Math.Abs((double) (this.HardWare.AX_GetCmdPos_Pulse(1) - this.TARGET_X.TargetPos_pulse));
                            if ((!this.HardWare.XStatus && (disX < judgeMoveStart_MaxValue)) || (this._G0_X_Stop && !this.HardWare.XStatus))
                            {
                                this.judgeMoveStart_X.Stop();
                                this.judgeMoveStart_X.Reset();
                                this._G0_X_Stop = false;
                                if (this.CmdStop)
                                {
                                    continue;
                                }
                                this._axisXMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.XStatus && (disX > moveNeedMaxDis)) && (this.judgeMoveStart_X.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_X_Stop)
                            {
                                LogWhole.log.Debug("X-Restart");
                                // Resends exactly the last issued move. A failure is reported only
                                // through Global.curInfo, and the wait continues.
                                if (this.HardWare.AX_PTPMoveAbs(1, this.TARGET_X.TargetPos, this.TARGET_X.Speed, this.TARGET_X.Acc, this.TARGET_X.Dec, ref this.TARGET_X) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_X.Stop();
                                this.judgeMoveStart_X.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_X.Stop();
                        this.judgeMoveStart_X.Reset();
                        break;
                }
                // Same tracker for Y, axis 2, using YStatus and TARGET_Y.
                switch (this._axisYMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_Y.Stop();
                        this.judgeMoveStart_Y.Reset();
                        if (this.HardWare.YStatus)
                        {
                            this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_Y.IsRunning)
                            {
                                this.judgeMoveStart_Y.Reset();
                                this.judgeMoveStart_Y.Start();
                            }
                            double disY = Math.Abs((double) (this.HardWare.AX_GetCmdPos_Pulse(2) - this.TARGET_Y.TargetPos_pulse));
                            if ((!this.HardWare.YStatus && (disY < judgeMoveStart_MaxValue)) || (this._G0_Y_Stop && !this.HardWare.YStatus))
                            {
                                this.judgeMoveStart_Y.Stop();
                                this.judgeMoveStart_Y.Reset();
                                this._G0_Y_Stop = false;
                                if (this.CmdStop)
                                {
                                    continue;
                                }
                                this._axisYMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.YStatus && (disY > moveNeedMaxDis)) && (this.judgeMoveStart_Y.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_Y_Stop)
                            {
                                LogWhole.log.Debug("Y-Restart");
                                if (this.HardWare.AX_PTPMoveAbs(2, this.TARGET_Y.TargetPos, this.TARGET_Y.Speed, this.TARGET_Y.Acc, this.TARGET_Y.Dec, ref this.TARGET_Y) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_Y.Stop();
                                this.judgeMoveStart_Y.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_Y.Stop();
                        this.judgeMoveStart_Y.Reset();
                        break;
                }
                // Same tracker for Z, axis 3; homing relies on it completing after each deliberate
                // stop.
                switch (this._axisZMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_Z.Stop();
                        this.judgeMoveStart_Z.Reset();
                        if (this.HardWare.ZStatus)
                        {
                            this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_Z.IsRunning)
                            {
                                this.judgeMoveStart_Z.Reset();
                                this.judgeMoveStart_Z.Start();
                            }
                            double disZ = Math.Abs((double)(this.HardWare.AX_GetCmdPos_Pulse(3) - this.TARGET_Z.TargetPos_pulse));
                            if ((!this.HardWare.ZStatus && (disZ < judgeMoveStart_MaxValue)) || (this._G0_Z_Stop && !this.HardWare.ZStatus))
                            {
                                this.judgeMoveStart_Z.Stop();
                                this.judgeMoveStart_Z.Reset();
                                this._G0_Z_Stop = false;
                                if (this.CmdStop)
                                {
                                    continue;
                                }
                                this._axisZMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.ZStatus && (disZ > moveNeedMaxDis)) && (this.judgeMoveStart_Z.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_Z_Stop)
                            {
                                LogWhole.log.Debug("Z-Restart");
                                if (this.HardWare.AX_PTPMoveAbs(3, this.TARGET_Z.TargetPos, this.TARGET_Z.Speed, this.TARGET_Z.Acc, this.TARGET_Z.Dec, ref this.TARGET_Z) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_Z.Stop();
                                this.judgeMoveStart_Z.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_Z.Stop();
                        this.judgeMoveStart_Z.Reset();
                        break;
                }
                // Same tracker for U, axis 4.
                switch (this._axisUMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_U.Stop();
                        this.judgeMoveStart_U.Reset();
                        if (this.HardWare.UStatus)
                        {
                            this._axisUMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_U.IsRunning)
                            {
                                this.judgeMoveStart_U.Reset();
                                this.judgeMoveStart_U.Start();
                            }
                            double disU = Math.Abs((double) (this.HardWare.AX_GetCmdPos_Pulse(4) - this.TARGET_U.TargetPos_pulse));
                            if ((!this.HardWare.UStatus && (disU < judgeMoveStart_MaxValue)) || (this._G0_U_Stop && !this.HardWare.UStatus))
                            {
                                this.judgeMoveStart_U.Stop();
                                this.judgeMoveStart_U.Reset();
                                this._G0_U_Stop = false;
                                if (this.CmdStop)
                                {
                                    continue;
                                }
                                this._axisUMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.UStatus && (disU > moveNeedMaxDis)) && (this.judgeMoveStart_U.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_U_Stop)
                            {
                                LogWhole.log.Debug("U-Restart");
                                if (this.HardWare.AX_PTPMoveAbs(4, this.TARGET_U.TargetPos, this.TARGET_U.Speed, this.TARGET_U.Acc, this.TARGET_U.Dec, ref this.TARGET_U) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_U.Stop();
                                this.judgeMoveStart_U.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_U.Stop();
                        this.judgeMoveStart_U.Reset();
                        break;
                }
                // Same tracker for A, axis 5.
                switch (this._axisAMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_A.Stop();
                        this.judgeMoveStart_A.Reset();
                        if (this.HardWare.AStatus)
                        {
                            this._axisAMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_A.IsRunning)
                            {
                                this.judgeMoveStart_A.Reset();
                                this.judgeMoveStart_A.Start();
                            }
                            double disA = Math.Abs((double) (this.HardWare.AX_GetCmdPos_Pulse(5) - this.TARGET_A.TargetPos_pulse));
                            if ((!this.HardWare.AStatus && (disA < judgeMoveStart_MaxValue)) || (this._G0_A_Stop && !this.HardWare.AStatus))
                            {
                                this.judgeMoveStart_A.Stop();
                                this.judgeMoveStart_A.Reset();
                                this._G0_A_Stop = false;
                                if (this.CmdStop)
                                {
                                    continue;
                                }
                                this._axisAMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.AStatus && (disA > moveNeedMaxDis)) && (this.judgeMoveStart_A.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_A_Stop)
                            {
                                LogWhole.log.Debug("A-Restart");
                                if (this.HardWare.AX_PTPMoveAbs(5, this.TARGET_A.TargetPos, this.TARGET_A.Speed, this.TARGET_A.Acc, this.TARGET_A.Dec, ref this.TARGET_A) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_A.Stop();
                                this.judgeMoveStart_A.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_A.Stop();
                        this.judgeMoveStart_A.Reset();
                        break;
                }
                // Same tracker for B, axis 6.
                switch (this._axisBMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_B.Stop();
                        this.judgeMoveStart_B.Reset();
                        if (this.HardWare.BStatus)
                        {
                            this._axisBMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_B.IsRunning)
                            {
                                this.judgeMoveStart_B.Reset();
                                this.judgeMoveStart_B.Start();
                            }
                            double disB = Math.Abs((double) (this.HardWare.AX_GetCmdPos_Pulse(6) - this.TARGET_B.TargetPos_pulse));
                            if ((!this.HardWare.BStatus && (disB < judgeMoveStart_MaxValue)) || (this._G0_B_Stop && !this.HardWare.BStatus))
                            {
                                this.judgeMoveStart_B.Stop();
                                this.judgeMoveStart_B.Reset();
                                this._G0_B_Stop = false;
                                if (this.CmdStop)
                                {
                                    continue;
                                }
                                this._axisBMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.BStatus && (disB > moveNeedMaxDis)) && (this.judgeMoveStart_B.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_B_Stop)
                            {
                                LogWhole.log.Debug("B-Restart");
                                if (this.HardWare.AX_PTPMoveAbs(6, this.TARGET_B.TargetPos, this.TARGET_B.Speed, this.TARGET_B.Acc, this.TARGET_B.Dec, ref this.TARGET_B) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_B.Stop();
                                this.judgeMoveStart_B.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_B.Stop();
                        this.judgeMoveStart_B.Reset();
                        break;
                }
                // Same tracker for C, axis 7.
                switch (this._axisCMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_C.Stop();
                        this.judgeMoveStart_C.Reset();
                        if (this.HardWare.CStatus)
                        {
                            this._axisCMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_C.IsRunning)
                            {
                                this.judgeMoveStart_C.Reset();
                                this.judgeMoveStart_C.Start();
                            }
                            double disC = Math.Abs((double) (this.HardWare.AX_GetCmdPos_Pulse(7) - this.TARGET_C.TargetPos_pulse));
                            if ((!this.HardWare.CStatus && (disC < judgeMoveStart_MaxValue)) || (this._G0_C_Stop && !this.HardWare.CStatus))
                            {
                                this.judgeMoveStart_C.Stop();
                                this.judgeMoveStart_C.Reset();
                                this._G0_C_Stop = false;
                                if (this.CmdStop)
                                {
                                    continue;
                                }
                                this._axisCMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.CStatus && (disC > moveNeedMaxDis)) && (this.judgeMoveStart_C.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_C_Stop)
                            {
                                LogWhole.log.Debug("C-Restart");
                                if (this.HardWare.AX_PTPMoveAbs(7, this.TARGET_C.TargetPos, this.TARGET_C.Speed, this.TARGET_C.Acc, this.TARGET_C.Dec, ref this.TARGET_C) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_C.Stop();
                                this.judgeMoveStart_C.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_C.Stop();
                        this.judgeMoveStart_C.Reset();
                        break;
                }
                // Same tracker for D, axis 8.
                switch (this._axisDMotionDone)
                {
                    case AxisMoveStatus.Wait_Ready_Run:
                        this.judgeMoveStart_D.Stop();
                        this.judgeMoveStart_D.Reset();
                        if (this.HardWare.DStatus)
                        {
                            this._axisDMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        }
                        break;

                    case AxisMoveStatus.Wait_Run_Ready:
                        {
                            if (!this.judgeMoveStart_D.IsRunning)
                            {
                                this.judgeMoveStart_D.Reset();
                                this.judgeMoveStart_D.Start();
                            }
                            double disD = Math.Abs((double) (this.HardWare.AX_GetCmdPos_Pulse(8) - this.TARGET_D.TargetPos_pulse));
                            if ((!this.HardWare.DStatus && (disD < judgeMoveStart_MaxValue)) || (this._G0_D_Stop && !this.HardWare.DStatus))
                            {
                                this.judgeMoveStart_D.Stop();
                                this.judgeMoveStart_D.Reset();
                                this._G0_D_Stop = false;
                                // Here a Stop leaves the switch with break instead of continue.
                                // Either way the pass ends, since this is the last step.
                                if (this.CmdStop)
                                {
                                    break;
                                }
                                this._axisDMotionDone = AxisMoveStatus.MotionDone;
                            }
                            else if (((!this.HardWare.DStatus && (disD > moveNeedMaxDis)) && (this.judgeMoveStart_D.ElapsedMilliseconds > this.judgeMoveStart_MaxTime)) && !this._G0_D_Stop)
                            {
                                LogWhole.log.Debug("D-Restart");
                                if (this.HardWare.AX_PTPMoveAbs(8, this.TARGET_D.TargetPos, this.TARGET_D.Speed, this.TARGET_D.Acc, this.TARGET_D.Dec, ref this.TARGET_D) != 0)
                                {
                                    Global.curInfo = Info.g0_axisMoveAbsFailed;
                                }
                                this.judgeMoveStart_D.Stop();
                                this.judgeMoveStart_D.Reset();
                            }
                            break;
                        }

                    default:
                        this.judgeMoveStart_D.Stop();
                        this.judgeMoveStart_D.Reset();
                        break;
                }
            }
        }

        /// <summary>
        /// Pre-parse thread body. It scans once if Start requested it, then sets _isAnaLyGcodeOver
        /// so analyzeGLine can tell a missing path from one not scanned yet. The flag is set even
        /// when the scan stopped early or isExit was already set.
        /// </summary>
        private void _Thread_AnalyzCode()
        {
            if (this.isExit)
            {
                this._isAnaLyGcodeOver = true;
            }
            else
            {
                if (this._CutList_BefList_Add_Start)
                {
                    if (CutCtrl.IsLog)
                    {
                        LogWhole.log.Debug("开始解析");
                    }
                    this._CutList_BefList_Add_Start = false;
                    this.analyzeGLine_BefChaBu();
                }
                if (CutCtrl.IsLog)
                {
                    LogWhole.log.Debug("解析完成");
                }
                this._isAnaLyGcodeOver = true;
                if (CutCtrl.IsLog)
                {
                    LogWhole.log.Debug("----------------StartGRun:_Thread_AnalyzCode");
                }
            }
        }

        /// <summary>
        /// Queues the current _CutList into the card's coordinate buffer as 3-axis lines and starts
        /// the group. It ends the run by clearing runend if the list is empty, a segment has fewer
        /// than 3 axis values, or the card reports an error. On success it clears _isAddPathing,
        /// which lets the CUT line finish once the group reports MotionDone.
        /// </summary>
        private void _Thread_AddPath()
        {
            if (CutCtrl.IsLog)
            {
                LogWhole.log.Debug("StartAddPath" + this._CutList.Count.ToString());
            }
            if (this.isExit)
            {
                return;
            }
            if (!runend)
            {
                return;
            }
            // Fails before touching the card when the path is empty or its first segment lacks
            // three axis values.
            if ((this._CutList.Count < 1) || (this._CutList[0].Axisdatalist.Count < 3))
            {
                Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                runend = false;
                return;
            }
            // X, Y and Z are stopped first, with the MachineParaList acceleration and twice that
            // as the two rates.
            this.HardWare.AX_AxisStop(1, MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
            this.HardWare.AX_AxisStop(2, MachineParaList.YAcc, 2.0 * MachineParaList.YAcc);
            this.HardWare.AX_AxisStop(3, MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);

            short rtn;
            // Both card branches build the same 3-axis system: axes 1, 2 and 3 in profile slots 1
            // to 3, origin 0, speed ceiling from _Cut_MaxVel and acceleration from the GSP AC
            // value, both converted to pulse units through axis 1.
            if (Global.CurCard == CardType.GG)
            {
                GuGaoAPI_Old.TCrdPrm crdPrm = new GuGaoAPI_Old.TCrdPrm();
                crdPrm.dimension = 3;
                crdPrm.synVelMax = this.HardWare.GetVel_PulseMs(1, this._Cut_MaxVel);
                crdPrm.synAccMax = this.HardWare.GetAcc_PulseMs(1, this._GSP_gpSpeed_ACC);
                crdPrm.evenTime = 0;
                crdPrm.setOriginFlag = 1;
                crdPrm.profile1 = 1;
                crdPrm.profile2 = 2;
                crdPrm.profile3 = 3;
                crdPrm.profile4 = 0;
                crdPrm.profile5 = 0;
                crdPrm.profile6 = 0;
                crdPrm.profile7 = 0;
                crdPrm.profile8 = 0;
                crdPrm.originPos1 = 0;
                crdPrm.originPos2 = 0;
                crdPrm.originPos3 = 0;
                crdPrm.originPos4 = 0;
                crdPrm.originPos5 = 0;
                crdPrm.originPos6 = 0;
                crdPrm.originPos7 = 0;
                crdPrm.originPos8 = 0;
                rtn = GuGaoAPI_Old.GT_SetCrdPrm(this.HardWare.coordinate, ref crdPrm);
            }
            else
            {
                WJAPI.CrdCfg crdPrm = new WJAPI.CrdCfg();
                crdPrm.profile = new short[8];
                crdPrm.orignPos = new int[8];
                crdPrm.dimension = 3;
                crdPrm.synVelMax = this.HardWare.GetVel_PulseMs(1, this._Cut_MaxVel);
                crdPrm.synAccMax = this.HardWare.GetAcc_PulseMs(1, this._GSP_gpSpeed_ACC);
                crdPrm.evenTime = 0;
                crdPrm.setOriginFlag = 1;
                crdPrm.profile[0] = 1;
                crdPrm.profile[1] = 2;
                crdPrm.profile[2] = 3;
                crdPrm.profile[3] = 0;
                crdPrm.profile[4] = 0;
                crdPrm.profile[5] = 0;
                crdPrm.profile[6] = 0;
                crdPrm.profile[7] = 0;
                crdPrm.orignPos[0] = 0;
                crdPrm.orignPos[1] = 0;
                crdPrm.orignPos[2] = 0;
                crdPrm.orignPos[3] = 0;
                crdPrm.orignPos[4] = 0;
                crdPrm.orignPos[5] = 0;
                crdPrm.orignPos[6] = 0;
                crdPrm.orignPos[7] = 0;
                rtn = WJAPI.LH_SetCrdPrm(this.HardWare.coordinate, ref crdPrm, Global.DNum);
            }

            // A rejected setup ends the run and records the return code with a tag for the log.
            if (rtn != 0)
            {
                Global.errorRet = rtn;
                Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-9:" + Global.NowDateTime;
                runend = false;
            }
            else
            {
                // The group tracker stays None while queuing, so ThreadProc does not judge
                // completion before motion starts.
                _groupMoveStatus = GroupMoveStatus.None;
                for (uint j = 0; j < 3; j++)
                {
                    this._Cut_EndArray[j] = 0.0;
                }
                WJAPI.TCrdBlockData[] blockdataArray = new WJAPI.TCrdBlockData[300];
                bool isMoveCmd = false;
                // The buffer is emptied so no earlier lines run before this path.
                if (Global.CurCard == CardType.GG)
                    rtn = GuGaoAPI_Old.GT_CrdClear(this.HardWare.coordinate, 0);
                else
                    rtn = WJAPI.LH_CrdClear(this.HardWare.coordinate, 0, Global.DNum);

                int num1 = 0;
                double sp = 0.0;
                double next = 0.0;
                for (int i = 0; i < this._CutList.Count; i++)
                {
                    if (this.isExit)
                    {
                        return;
                    }
                    if (!runend)
                    {
                        return;
                    }
                    if (this._CutList[i].Axisdatalist.Count < 3)
                    {
                        Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                        runend = false;
                        return;
                    }
                    // End point: the first three axis values plus the work origin.
                    this._Cut_EndArray[0] = this._CutList[i].Axisdatalist[0].pos + this._ORG_workOrgX;
                    this._Cut_EndArray[1] = this._CutList[i].Axisdatalist[1].pos + this._ORG_workOrgY;
                    this._Cut_EndArray[2] = this._CutList[i].Axisdatalist[2].pos + this._ORG_workOrgZ;
                    // Segment speed is its MA value. End speed is the smaller of that and the next
                    // segment's SP, and 0 after the last segment, so the path stops at its end.
                    // For example MA60 followed by SP40 gives end speed 40.
                    sp = this._CutList[i].MaxSpeed;
                    if (i < (this._CutList.Count - 1))
                    {
                        next = this._CutList[i + 1].CutSpeed;
                    }
                    else
                    {
                        next = 0.0;
                    }
                    rtn = this.HardWare.GP_LineXYZ(1, 2, 3, this._Cut_EndArray[0], this._Cut_EndArray[1], this._Cut_EndArray[2], sp, (sp < next) ? sp : next, this._GSP_gpSpeed_ACC, ref this.TARGET_GPX, ref this.TARGET_GPY, ref this.TARGET_GPZ);
                    this.TARGET_GP_NUM = 3;
                    // A failed push is treated as a full buffer. The code polls free space until
                    // it is non-zero, then retries once, and a second failure ends the run. Only
                    // isExit breaks the poll.
                    if (rtn != 0)
                    {
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-10:" + Global.NowDateTime;
                        do
                        {
                            if (Global.CurCard == CardType.GG)
                            {
                                rtn = GuGaoAPI_Old.GT_CrdSpace(1, out num1, 0);
                            }
                            else
                            {
                                rtn = WJAPI.LH_CrdSpace(1, out num1, 1, 0, Global.DNum);
                            }
                            if (this.isExit)
                            {
                                Global.curInfo = Info.StateIsError;
                                runend = false;
                                return;
                            }
                        }
                        while (num1 == 0);
                        rtn = this.HardWare.GP_LineXYZ(1, 2, 3, this._Cut_EndArray[0], this._Cut_EndArray[1], this._Cut_EndArray[2], sp, (sp < next) ? sp : next, this._GSP_gpSpeed_ACC, ref this.TARGET_GPX, ref this.TARGET_GPY, ref this.TARGET_GPZ);
                        if (rtn != 0)
                        {
                            Global.curInfo = Global.GetApiInfo(rtn);
                            Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-11:" + Global.NowDateTime;
                            runend = false;
                            return;
                        }
                        this.TARGET_GP_NUM = 3;
                    }
                    // Motion starts once the 52nd segment is queued, and the rest are pushed while
                    // the path runs. Shorter paths start after the loop.
                    if ((i > 50) && !isMoveCmd)
                    {
                        if (CutCtrl.IsLog)
                        {
                            LogWhole.log.Debug("StartMovePath");
                        }
                        rtn = this.HardWare.GP_LineStart();
                        if (rtn != 0)
                        {
                            Global.curInfo = Global.GetApiInfo(rtn);
                            Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-12:" + Global.NowDateTime;
                            runend = false;
                            return;
                        }
                        _groupMoveStatus = GroupMoveStatus.Wait_Run_Ready;
                        isMoveCmd = true;
                    }
                }
                if (!isMoveCmd)
                {
                    if (CutCtrl.IsLog)
                    {
                        LogWhole.log.Debug("StartMovePath");
                    }
                    rtn = this.HardWare.GP_LineStart();
                    if (rtn != 0)
                    {
                        Global.curInfo = Global.GetApiInfo(rtn);
                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-13:" + Global.NowDateTime;
                        runend = false;
                        return;
                    }
                    _groupMoveStatus = GroupMoveStatus.Wait_Run_Ready;
                }
                // The CUT line stays running until ThreadProc sees the group done.
                _isGLineRunning = true;
                _isAddPathing = false;
                if (CutCtrl.IsLog)
                {
                    LogWhole.log.Debug("EndAddPath");
                }
            }
        }

        /// <summary>
        /// Parses the line at _curReadLine into its command's fields and sets _curGType for
        /// runGLine. The read index moves only for a cut path, which it jumps past. Returns true
        /// with _waitProduceGLine set when an unterminated list has no line yet. Returns false on
        /// an empty line, a wrong word count, a missing path entry, or a read past the end of a
        /// terminated list.
        /// </summary>
        private bool analyzeGLine()
        {
            this._waitProduceGLine = false;
            // In a terminated list, reading past the end is an error. ThreadProc's end checks
            // normally catch that case first.
            if ((this._gcodeList.Count > 0) && (this._gcodeList[this._gcodeList.Count - 1] == GCODE_Over))
            {
                if (this._curReadLine >= this._gcodeList.Count)
                {
                    return false;
                }
            }
            else if (this._curReadLine >= this._gcodeList.Count)
            {
                this._waitProduceGLine = true;
                return true;
            }
            string lineText = this._gcodeList[this._curReadLine];
            if (lineText.Length == 0)
            {
                Global.curInfo = Info.analyzeGLine_codeStrLength_IsZero;
                return false;
            }
            // Splitting on single spaces turns doubled spaces into empty words, which match no
            // prefix and are ignored.
            string[] lineTexts = lineText.Split(new char[] { ' ' });
            if (lineTexts.Length == 0)
            {
                Global.curInfo = Info.analyzeGLine_codeLength_IsZero;
                return false;
            }
            string start = lineTexts[0];
            switch (start)
            {
                // Each listed axis joins homing. XP, YP and ZP search toward the positive side,
                // and any other X, Y or Z word toward the negative side. Unlisted axes keep their
                // state.
                case GCODE_HOME:
                    {
                        this._curGType = GType.HOME;
                        for (int j = 1; j < lineTexts.Length; j++)
                        {
                            lineTexts[j].Trim();
                            if (lineTexts[j].StartsWith("X"))
                            {
                                if (lineTexts[j] == "XP")
                                {
                                    this._HOME_X_Dir = true;
                                }
                                else
                                {
                                    this._HOME_X_Dir = false;
                                }
                                this._HOME_X_HomeTask = HomeTask_Enum.Ready;
                                continue;
                            }
                            if (lineTexts[j].StartsWith("Y"))
                            {
                                if (lineTexts[j] == "YP")
                                {
                                    this._HOME_Y_Dir = true;
                                }
                                else
                                {
                                    this._HOME_Y_Dir = false;
                                }
                                this._HOME_Y_HomeTask = HomeTask_Enum.Ready;
                                continue;
                            }
                            if (lineTexts[j].StartsWith("Z"))
                            {
                                if (lineTexts[j] == "ZP")
                                {
                                    this._HOME_Z_Dir = true;
                                }
                                else
                                {
                                    this._HOME_Z_Dir = false;
                                }
                                this._HOME_Z_HomeTask = HomeTask_Enum.Ready;
                            }
                        }
                        break;
                    }
                // The X, Y and Z offsets are reset to 0 before reading, so axes missing from the
                // line go back to 0.
                case GCODE_ORG:
                    {
                        this._curGType = GType.ORG;
                        this._ORG_workOrgX = 0.0;
                        this._ORG_workOrgY = 0.0;
                        this._ORG_workOrgZ = 0.0;
                        for (int m = 1; m < lineTexts.Length; m++)
                        {
                            lineTexts[m].Trim();
                            if (lineTexts[m].StartsWith("X"))
                            {
                                string xpos = lineTexts[m].Substring(1);
                                this._ORG_workOrgX = Convert.ToDouble(xpos);
                                continue;
                            }
                            if (lineTexts[m].StartsWith("Y"))
                            {
                                string ypos = lineTexts[m].Substring(1);
                                this._ORG_workOrgY = Convert.ToDouble(ypos);
                                continue;
                            }
                            if (lineTexts[m].StartsWith("Z"))
                            {
                                string zpos = lineTexts[m].Substring(1);
                                this._ORG_workOrgZ = Convert.ToDouble(zpos);
                            }
                        }
                        break;
                    }
                // Only the words present change a value; missing ones keep the previous line's
                // setting. AC and DC drop two letters, L and H one.
                case GCODE_ASP:
                    {
                        this._curGType = GType.ASP;
                        for (int k = 1; k < lineTexts.Length; k++)
                        {
                            lineTexts[k].Trim();
                            if (lineTexts[k].StartsWith("L"))
                            {
                                string asp_l = lineTexts[k].Substring(1);
                                this._ASP_axisSpeed_L = Convert.ToDouble(asp_l);
                                continue;
                            }
                            if (lineTexts[k].StartsWith("H"))
                            {
                                string asp_h = lineTexts[k].Substring(1);
                                this._ASP_axisSpeed_H = Convert.ToDouble(asp_h);
                                continue;
                            }
                            if (lineTexts[k].StartsWith("AC"))
                            {
                                string asp_ac = lineTexts[k].Substring(2);
                                this._ASP_axisSpeed_ACC = Convert.ToDouble(asp_ac);
                                continue;
                            }
                            if (lineTexts[k].StartsWith("DC"))
                            {
                                string asp_dc = lineTexts[k].Substring(2);
                                this._ASP_axisSpeed_DEC = Convert.ToDouble(asp_dc);
                            }
                        }
                        break;
                    }
                // Same word rules as ASP, stored in the Z speed fields.
                case GCODE_ASPZ:
                    {
                        this._curGType = GType.ASPZ;
                        for (int i = 1; i < lineTexts.Length; i++)
                        {
                            lineTexts[i].Trim();
                            if (lineTexts[i].StartsWith("L"))
                            {
                                string zasp_l = lineTexts[i].Substring(1);
                                this._ASP_ZaxisSpeed_L = Convert.ToDouble(zasp_l);
                                continue;
                            }
                            if (lineTexts[i].StartsWith("H"))
                            {
                                string zasp_h = lineTexts[i].Substring(1);
                                this._ASP_ZaxisSpeed_H = Convert.ToDouble(zasp_h);
                                continue;
                            }
                            if (lineTexts[i].StartsWith("AC"))
                            {
                                string zasp_ac = lineTexts[i].Substring(2);
                                this._ASP_ZaxisSpeed_ACC = Convert.ToDouble(zasp_ac);
                                continue;
                            }
                            if (lineTexts[i].StartsWith("DC"))
                            {
                                string zasp_dc = lineTexts[i].Substring(2);
                                this._ASP_ZaxisSpeed_DEC = Convert.ToDouble(zasp_dc);
                            }
                        }
                        break;
                    }
                // Same word rules; these values drive plain G1 moves and cut queuing.
                case GCODE_GSP:
                    {
                        this._curGType = GType.GSP;
                        for (int n = 1; n < lineTexts.Length; n++)
                        {
                            lineTexts[n].Trim();
                            if (lineTexts[n].StartsWith("L"))
                            {
                                string gp_l = lineTexts[n].Substring(1);
                                this._GSP_gpSpeed_L = Convert.ToDouble(gp_l);
                                continue;
                            }
                            if (lineTexts[n].StartsWith("H"))
                            {
                                string gp_h = lineTexts[n].Substring(1);
                                this._GSP_gpSpeed_H = Convert.ToDouble(gp_h);
                                continue;
                            }
                            if (lineTexts[n].StartsWith("AC"))
                            {
                                string gp_ac = lineTexts[n].Substring(2);
                                this._GSP_gpSpeed_ACC = Convert.ToDouble(gp_ac);
                                continue;
                            }
                            if (lineTexts[n].StartsWith("DC"))
                            {
                                string gp_dc = lineTexts[n].Substring(2);
                                this._GSP_gpSpeed_DEC = Convert.ToDouble(gp_dc);
                            }
                        }
                        break;
                    }
                // The form is M index Tvalue, with exactly three words; the first letter of the
                // third word is dropped. For example M 5 T100 gives index 5 and value 100.
                case GCODE_M:
                    {
                        this._curGType = GType.M;
                        if (lineTexts.Length != 3)
                        {
                            Global.curInfo = Info.analyzeGLine_M_codeLength_IsError;
                            return false;
                        }
                        this._M_Index = Convert.ToUInt32(lineTexts[1]);
                        string str5 = lineTexts[2].Substring(1);
                        this._M_T = Convert.ToUInt32(str5);
                        break;
                    }
                // Every axis flag is cleared first, so only the axes on this line move.
                case GCODE_G0:
                    {
                        this._curGType = GType.G0;
                        this._G0_X_Move = false;
                        this._G0_Y_Move = false;
                        this._G0_Z_Move = false;
                        this._G0_U_Move = false;
                        this._G0_A_Move = false;
                        this._G0_B_Move = false;
                        this._G0_C_Move = false;
                        this._G0_D_Move = false;
                        for (int num6 = 1; num6 < lineTexts.Length; num6++)
                        {
                            lineTexts[num6].Trim();
                            if (lineTexts[num6].StartsWith("X"))
                            {
                                string pos1 = lineTexts[num6].Substring(1);
                                this._G0_X_Move = true;
                                this._G0_Xpos = Convert.ToDouble(pos1);
                                continue;
                            }
                            if (lineTexts[num6].StartsWith("Y"))
                            {
                                string pos2 = lineTexts[num6].Substring(1);
                                this._G0_Y_Move = true;
                                this._G0_Ypos = Convert.ToDouble(pos2);
                                continue;
                            }
                            if (lineTexts[num6].StartsWith("Z"))
                            {
                                string pos3 = lineTexts[num6].Substring(1);
                                this._G0_Z_Move = true;
                                this._G0_Zpos = Convert.ToDouble(pos3);
                                continue;
                            }
                            if (lineTexts[num6].StartsWith("U"))
                            {
                                string pos4 = lineTexts[num6].Substring(1);
                                this._G0_U_Move = true;
                                this._G0_Upos = Convert.ToDouble(pos4);
                                continue;
                            }
                            if (lineTexts[num6].StartsWith("A"))
                            {
                                string axisc = lineTexts[num6].Substring(1);
                                this._G0_A_Move = true;
                                this._G0_Apos = Convert.ToDouble(axisc);
                                continue;
                            }
                            if (lineTexts[num6].StartsWith("B"))
                            {
                                string pos6 = lineTexts[num6].Substring(1);
                                this._G0_B_Move = true;
                                this._G0_Bpos = Convert.ToDouble(pos6);
                                continue;
                            }
                            if (lineTexts[num6].StartsWith("C"))
                            {
                                string pos7 = lineTexts[num6].Substring(1);
                                this._G0_C_Move = true;
                                this._G0_Cpos = Convert.ToDouble(pos7);
                                continue;
                            }
                            if (lineTexts[num6].StartsWith("D"))
                            {
                                string pos8 = lineTexts[num6].Substring(1);
                                this._G0_D_Move = true;
                                this._G0_Dpos = Convert.ToDouble(pos8);
                            }
                        }
                        break;
                    }
                // The path check matches the pre-parse rule. A plain G1 is parsed directly into
                // the G1 fields.
                case GCODE_G1:
                    {
                        int curReadLine = this._curReadLine;
                        int i = curReadLine + 1;
                        if ((((curReadLine >= (this._gcodeList.Count - 1)) || !this._gcodeList[i].StartsWith(GCODE_G1)) || !this._gcodeList[i].Contains("PART")) || !this._gcodeList[curReadLine].Contains("PART"))
                        {
                            this.analyzeG1(lineTexts);
                        }
                        else
                        {
                            // Looks up the entry whose first line is this line. On a hit, the read
                            // index jumps to the first line after the path and the pre-parsed list
                            // becomes _CutList. On a miss before the pre-parse ends, _waitAddGLine
                            // makes ThreadProc retry. After the pre-parse ends, a miss fails the
                            // run.
                            this._curRunLine_PathStart = this._curReadLine;
                            bool flag = true;
                            this._waitAddGLine = false;
                            while (flag)
                            {
                                for (int l = 0; l < this._CutList_BefList.Count; l++)
                                {
                                    if ((this._CutList_BefList[l].ReadLine == this._curReadLine) && this._CutList_BefList[l].addOver)
                                    {
                                        this._curReadLine = this._CutList_BefList[l].ReadEndLine;
                                        this._Cut_MaxVel = this._CutList_BefList[l]._Cut_MaxVel;
                                        if (CutCtrl.IsLog)
                                        {
                                            LogWhole.log.Debug("找到：" + this._Cut_MaxVel.ToString() + "**" + this._curReadLine.ToString());
                                        }
                                        this._CutList = this._CutList_BefList[l].CutList;
                                        flag = false;
                                        this._curGType = GType.CUT;
                                        break;
                                    }
                                }
                                // Logs the start lines that do exist, for diagnosis.
                                if (this._isAnaLyGcodeOver && flag)
                                {
                                    string erTs = "";
                                    for (int l = 0; l < this._CutList_BefList.Count; l++)
                                    {
                                        erTs += this._CutList_BefList[l].ReadLine.ToString() + "*";
                                    }
                                    LogWhole.log.Debug("没有找到：" + erTs + "**_curReadLine:" + this._curReadLine.ToString() + "**" + this._gcodeList[i] + "**" + this._gcodeList[this._curReadLine]);
                                    Global.curInfo = Info.analyzeGLine_WDI_codeLength_IsError;
                                    return false;
                                }
                                if (flag)
                                {
                                    this._waitAddGLine = true;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                // CUT changes no state; a path is recognised from its G1 PART lines.
                case GCODE_CUT:
                    break;

                // CUTEND resets the type, so runGLine only advances.
                case GCODE_CUTEND:
                    this._curGType = GType.SPACE;
                    break;

                // The form is WDI index, with exactly two words.
                case GCODE_WDI:
                    {
                        this._curGType = GType.WDI;
                        if (lineTexts.Length != 2)
                        {
                            Global.curInfo = Info.analyzeGLine_WDI_codeLength_IsError;
                            return false;
                        }
                        this._WDI_Index = Convert.ToUInt32(lineTexts[1]);
                        break;
                    }
                // The form is DELAY milliseconds, with exactly two words.
                case GCODE_DELAY:
                    {
                        this._curGType = GType.DELAY;
                        if (lineTexts.Length != 2)
                        {
                            Global.curInfo = Info.analyzeGLine_DELAY_codeLength_IsError;
                            return false;
                        }
                        this._DELAY_count = 0;
                        this._DELAY_time = Convert.ToInt32(lineTexts[1]);
                        break;
                    }
                // Only X and Y are read for SHARPEN.
                case GCODE_SHARPEN:
                    {
                        this._curGType = GType.SHARPEN;
                        this._G0SHARPEN_X_Move = false;
                        this._G0SHARPEN_Y_Move = false;
                        this._SharpenList.Clear();
                        for (int num7 = 1; num7 < lineTexts.Length; num7++)
                        {
                            lineTexts[num7].Trim();
                            if (lineTexts[num7].StartsWith("X"))
                            {
                                string pos8 = lineTexts[num7].Substring(1);
                                this._G0SHARPEN_X_Move = true;
                                this._G0SHARPEN_Xpos = Convert.ToDouble(pos8);
                                continue;
                            }
                            if (lineTexts[num7].StartsWith("Y"))
                            {
                                string pos9 = lineTexts[num7].Substring(1);
                                this._G0SHARPEN_Y_Move = true;
                                this._G0SHARPEN_Ypos = Convert.ToDouble(pos9);
                            }
                        }
                        break;
                    }
                case GCODE_SHARPENEND:
                    this._curGType = GType.SHARPENEND;
                    break;

                case GCODE_Over:
                    this._curGType = GType.GOver;
                    break;

                // Any other first word leaves _curGType unchanged and is accepted.
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Executes _curGType once per call. Commands that need waiting set _isGLineRunning and are
        /// called again on each pass until done. Each finished command clears that flag and sets
        /// _curRunLine to the advanced _curReadLine; a cut path keeps the read index analyzeGLine
        /// already moved. Returns false on a start failure, which ThreadProc turns into Error.
        /// </summary>
        private bool runGLine()
        {
            bool ret;
            switch (this._curGType)
            {
                // The first call starts homing on every requested axis. Later calls step each
                // axis's sequence until all are Over or None, then reset them and advance. A HOME
                // with no axes finishes on the second call.
                case GType.HOME:
                    {
                        if (!_isGLineRunning)
                        {
                            ret = this.XHOMETaskStart();
                            if (!ret)
                            {
                                return ret;
                            }
                            ret = this.YHOMETaskStart();
                            if (!ret)
                            {
                                return ret;
                            }
                            ret = this.ZHOMETaskStart();
                            if (!ret)
                            {
                                return ret;
                            }
                            _isGLineRunning = true;
                        }
                        else
                        {
                            if (this._HOME_X_HomeTask != HomeTask_Enum.None)
                            {
                                ret = this.XHOMETask();
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._HOME_Y_HomeTask != HomeTask_Enum.None)
                            {
                                ret = this.YHOMETask();
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._HOME_Z_HomeTask != HomeTask_Enum.None)
                            {
                                ret = this.ZHOMETask();
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if ((((this._HOME_X_HomeTask == HomeTask_Enum.Over) || (this._HOME_X_HomeTask == HomeTask_Enum.None)) && ((this._HOME_Y_HomeTask == HomeTask_Enum.Over) || (this._HOME_Y_HomeTask == HomeTask_Enum.None))) && ((this._HOME_Z_HomeTask == HomeTask_Enum.Over) || (this._HOME_Z_HomeTask == HomeTask_Enum.None)))
                            {
                                this._HOME_X_HomeTask = HomeTask_Enum.None;
                                this._HOME_Y_HomeTask = HomeTask_Enum.None;
                                this._HOME_Z_HomeTask = HomeTask_Enum.None;
                                _isGLineRunning = false;
                                this._curReadLine++;
                                this._curRunLine = this._curReadLine;
                            }
                        }
                        break;
                    }
                // Settings were stored during parsing, so these lines advance at once.
                case GType.ORG:
                    _isGLineRunning = false;
                    this._curReadLine++;
                    this._curRunLine = this._curReadLine;
                    break;

                case GType.ASP:
                    _isGLineRunning = false;
                    this._curReadLine++;
                    this._curRunLine = this._curReadLine;
                    break;

                case GType.ASPZ:
                case GType.GSP:
                    _isGLineRunning = false;
                    this._curReadLine++;
                    this._curRunLine = this._curReadLine;
                    break;

                // Runs the M_Code handler synchronously, and the line advances when it returns.
                case GType.M:
                    _isGLineRunning = true;
                    this.M_Code(this._M_Index, this._M_T);
                    _isGLineRunning = false;
                    this._curReadLine++;
                    this._curRunLine = this._curReadLine;
                    break;

                case GType.G0:
                    {
                        // Trackers of the moving axes are reset before the moves. _isGLineRunning
                        // is set only after all moves are issued, because g0 refuses while it is
                        // true.
                        if (!_isGLineRunning)
                        {
                            if (this._G0_X_Move)
                            {
                                this._axisXMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_Y_Move)
                            {
                                this._axisYMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_Z_Move)
                            {
                                this._axisZMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_U_Move)
                            {
                                this._axisUMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_A_Move)
                            {
                                this._axisAMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_B_Move)
                            {
                                this._axisBMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_C_Move)
                            {
                                this._axisCMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_D_Move)
                            {
                                this._axisDMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0_X_Move)
                            {
                                ret = this.g0(1, this._G0_Xpos + this._ORG_workOrgX, ref this._axisXMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0_Y_Move)
                            {
                                ret = this.g0(2, this._G0_Ypos + this._ORG_workOrgY, ref this._axisYMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0_Z_Move)
                            {
                                ret = this.g0(3, this._G0_Zpos + this._ORG_workOrgZ, ref this._axisZMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0_U_Move)
                            {
                                ret = this.g0(4, this._G0_Upos + this._ORG_workOrgU, ref this._axisUMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0_A_Move)
                            {
                                ret = this.g0(5, this._G0_Apos + this._ORG_workOrgA, ref this._axisAMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0_B_Move)
                            {
                                ret = this.g0(6, this._G0_Bpos + this._ORG_workOrgB, ref this._axisBMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0_C_Move)
                            {
                                ret = this.g0(7, this._G0_Cpos + this._ORG_workOrgC, ref this._axisCMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0_D_Move)
                            {
                                ret = this.g0(8, this._G0_Dpos + this._ORG_workOrgD, ref this._axisDMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            _isGLineRunning = true;
                        }
                        // Finished when every moving axis has reached MotionDone; axes not on the
                        // line are ignored.
                        bool f = true;
                        if (this._G0_X_Move && (this._axisXMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0_Y_Move && (this._axisYMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0_Z_Move && (this._axisZMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0_U_Move && (this._axisUMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0_A_Move && (this._axisAMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0_B_Move && (this._axisBMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0_C_Move && (this._axisCMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0_D_Move && (this._axisDMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (f)
                        {
                            if (this._G0_X_Move)
                            {
                                this._G0_X_Move = false;
                            }
                            if (this._G0_Y_Move)
                            {
                                this._G0_Y_Move = false;
                            }
                            if (this._G0_Z_Move)
                            {
                                this._G0_Z_Move = false;
                            }
                            if (this._G0_U_Move)
                            {
                                this._G0_U_Move = false;
                            }
                            if (this._G0_A_Move)
                            {
                                this._G0_A_Move = false;
                            }
                            if (this._G0_B_Move)
                            {
                                this._G0_B_Move = false;
                            }
                            if (this._G0_C_Move)
                            {
                                this._G0_C_Move = false;
                            }
                            if (this._G0_D_Move)
                            {
                                this._G0_D_Move = false;
                            }
                            _isGLineRunning = false;
                            this._curReadLine++;
                            this._curRunLine = this._curReadLine;
                        }
                        break;
                    }
                // Plain G1. A coordinate system is configured over the axes named on the line, in
                // the order X, Y, Z, U, A, B, C, D. Speed and acceleration come from GSP,
                // converted through the first named axis, with 0.5 added to the acceleration.
                case GType.G1:
                    {
                        if (!_isGLineRunning)
                        {
                            short rtn;
                            short crdIndex = 0;
                            bool g1IsNotArc = true;
                            List<double> endpos = new List<double>();
                            List<short> endaxisindex = new List<short>();
                            if (Global.CurCard == CardType.GG)
                            {
                                GuGaoAPI_Old.TCrdPrm crdPrm = new GuGaoAPI_Old.TCrdPrm();
                                if (this._G1_X_Move)
                                {
                                    endaxisindex.Add(1);
                                    endpos.Add(this._G1_Xpos + this._ORG_workOrgX);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    // g1IsNotArc stays true only when every named axis is within
                                    // one pulse of its target; for example XPPU 100 and a distance
                                    // of 0.005 is 0.5 pulse.
                                    if (Math.Abs((double) ((this.XCmdPos - (this._G1_Xpos + this._ORG_workOrgX)) * HardWareSet.XPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile1 = 1;
                                }
                                else
                                {
                                    crdPrm.profile1 = 0;
                                }
                                if (this._G1_Y_Move)
                                {
                                    endaxisindex.Add(2);
                                    endpos.Add(this._G1_Ypos + this._ORG_workOrgY);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    if (Math.Abs((double) ((this.YCmdPos - (this._G1_Ypos + this._ORG_workOrgY)) * HardWareSet.YPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile2 = 2;
                                }
                                else
                                {
                                    crdPrm.profile2 = 0;
                                }
                                if (this._G1_Z_Move)
                                {
                                    endaxisindex.Add(3);
                                    endpos.Add(this._G1_Zpos + this._ORG_workOrgZ);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    if (Math.Abs((double) ((this.ZCmdPos - (this._G1_Zpos + this._ORG_workOrgZ)) * HardWareSet.ZPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile3 = 3;
                                }
                                else
                                {
                                    crdPrm.profile3 = 0;
                                }
                                if (this._G1_U_Move)
                                {
                                    endaxisindex.Add(4);
                                    endpos.Add(this._G1_Upos + this._ORG_workOrgU);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    if (Math.Abs((double) ((this.UCmdPos - (this._G1_Upos + this._ORG_workOrgU)) * HardWareSet.UPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile4 = 4;
                                }
                                else
                                {
                                    crdPrm.profile4 = 0;
                                }
                                if (this._G1_A_Move)
                                {
                                    endaxisindex.Add(5);
                                    endpos.Add(this._G1_Apos + this._ORG_workOrgA);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    if (Math.Abs((double) ((this.ACmdPos - (this._G1_Apos + this._ORG_workOrgA)) * HardWareSet.APPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile5 = 5;
                                }
                                else
                                {
                                    crdPrm.profile5 = 0;
                                }
                                if (this._G1_B_Move)
                                {
                                    endaxisindex.Add(6);
                                    endpos.Add(this._G1_Bpos + this._ORG_workOrgB);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    if (Math.Abs((double) ((this.BCmdPos - (this._G1_Bpos + this._ORG_workOrgB)) * HardWareSet.BPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile6 = 6;
                                }
                                else
                                {
                                    crdPrm.profile6 = 0;
                                }
                                if (this._G1_C_Move)
                                {
                                    endaxisindex.Add(7);
                                    endpos.Add(this._G1_Cpos + this._ORG_workOrgC);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    if (Math.Abs((double) ((this.CCmdPos - (this._G1_Cpos + this._ORG_workOrgC)) * HardWareSet.CPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile7 = 7;
                                }
                                else
                                {
                                    crdPrm.profile7 = 0;
                                }
                                if (this._G1_D_Move)
                                {
                                    endaxisindex.Add(8);
                                    endpos.Add(this._G1_Dpos + this._ORG_workOrgD);
                                    crdIndex = (short) (crdIndex + ((short) 1));
                                    if (Math.Abs((double) ((this.DCmdPos - (this._G1_Dpos + this._ORG_workOrgD)) * HardWareSet.DPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile8 = 8;
                                }
                                else
                                {
                                    crdPrm.profile8 = 0;
                                }
                                // A G1 that names no axis is an error.
                                if (crdIndex < 1)
                                {
                                    Global.curInfo = Info.axisNumIsWrong;
                                    return false;
                                }
                                crdPrm.dimension = crdIndex;
                                crdPrm.synVelMax = this.HardWare.GetVel_PulseMs(endaxisindex[0], this._GSP_gpSpeed_H);
                                crdPrm.synAccMax = this.HardWare.GetAcc_PulseMs(endaxisindex[0], this._GSP_gpSpeed_ACC) + 0.5;
                                crdPrm.evenTime = 0;
                                crdPrm.setOriginFlag = 1;
                                crdPrm.originPos1 = 0;
                                crdPrm.originPos2 = 0;
                                crdPrm.originPos3 = 0;
                                crdPrm.originPos4 = 0;
                                crdPrm.originPos5 = 0;
                                crdPrm.originPos6 = 0;
                                crdPrm.originPos7 = 0;
                                crdPrm.originPos8 = 0;
                                rtn = GuGaoAPI_Old.GT_SetCrdPrm(this.HardWare.coordinate, ref crdPrm);
                            }
                            else
                            {
                                // Same setup for the WJ card, using profile and origin arrays
                                // instead of separate fields.
                                WJAPI.CrdCfg crdPrm = new WJAPI.CrdCfg();
                                crdPrm.profile = new short[8];
                                crdPrm.orignPos = new int[8];
                                if (this._G1_X_Move)
                                {
                                    endaxisindex.Add(1);
                                    endpos.Add(this._G1_Xpos + this._ORG_workOrgX);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.XCmdPos - (this._G1_Xpos + this._ORG_workOrgX)) * HardWareSet.XPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[0] = 1;
                                }
                                else
                                {
                                    crdPrm.profile[0] = 0;
                                }
                                if (this._G1_Y_Move)
                                {
                                    endaxisindex.Add(2);
                                    endpos.Add(this._G1_Ypos + this._ORG_workOrgY);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.YCmdPos - (this._G1_Ypos + this._ORG_workOrgY)) * HardWareSet.YPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[1] = 2;
                                }
                                else
                                {
                                    crdPrm.profile[1] = 0;
                                }
                                if (this._G1_Z_Move)
                                {
                                    endaxisindex.Add(3);
                                    endpos.Add(this._G1_Zpos + this._ORG_workOrgZ);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.ZCmdPos - (this._G1_Zpos + this._ORG_workOrgZ)) * HardWareSet.ZPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[2] = 3;
                                }
                                else
                                {
                                    crdPrm.profile[2] = 0;
                                }
                                if (this._G1_U_Move)
                                {
                                    endaxisindex.Add(4);
                                    endpos.Add(this._G1_Upos + this._ORG_workOrgU);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.UCmdPos - (this._G1_Upos + this._ORG_workOrgU)) * HardWareSet.UPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[3] = 4;
                                }
                                else
                                {
                                    crdPrm.profile[3] = 0;
                                }
                                if (this._G1_A_Move)
                                {
                                    endaxisindex.Add(5);
                                    endpos.Add(this._G1_Apos + this._ORG_workOrgA);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.ACmdPos - (this._G1_Apos + this._ORG_workOrgA)) * HardWareSet.APPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[4] = 5;
                                }
                                else
                                {
                                    crdPrm.profile[4] = 0;
                                }
                                if (this._G1_B_Move)
                                {
                                    endaxisindex.Add(6);
                                    endpos.Add(this._G1_Bpos + this._ORG_workOrgB);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.BCmdPos - (this._G1_Bpos + this._ORG_workOrgB)) * HardWareSet.BPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[5] = 6;
                                }
                                else
                                {
                                    crdPrm.profile[5] = 0;
                                }
                                if (this._G1_C_Move)
                                {
                                    endaxisindex.Add(7);
                                    endpos.Add(this._G1_Cpos + this._ORG_workOrgC);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.CCmdPos - (this._G1_Cpos + this._ORG_workOrgC)) * HardWareSet.CPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[6] = 7;
                                }
                                else
                                {
                                    crdPrm.profile[6] = 0;
                                }
                                if (this._G1_D_Move)
                                {
                                    endaxisindex.Add(8);
                                    endpos.Add(this._G1_Dpos + this._ORG_workOrgD);
                                    crdIndex = (short)(crdIndex + ((short)1));
                                    if (Math.Abs((double)((this.DCmdPos - (this._G1_Dpos + this._ORG_workOrgD)) * HardWareSet.DPPU)) > 1.0)
                                    {
                                        g1IsNotArc = false;
                                    }
                                    crdPrm.profile[7] = 8;
                                }
                                else
                                {
                                    crdPrm.profile[7] = 0;
                                }
                                if (crdIndex < 1)
                                {
                                    Global.curInfo = Info.axisNumIsWrong;
                                    return false;
                                }
                                crdPrm.dimension = crdIndex;
                                crdPrm.synVelMax = this.HardWare.GetVel_PulseMs(endaxisindex[0], this._GSP_gpSpeed_H);
                                crdPrm.synAccMax = this.HardWare.GetAcc_PulseMs(endaxisindex[0], this._GSP_gpSpeed_ACC) + 0.5;
                                crdPrm.evenTime = 0;
                                crdPrm.setOriginFlag = 1;
                                crdPrm.orignPos[0] = 0;
                                crdPrm.orignPos[1] = 0;
                                crdPrm.orignPos[2] = 0;
                                crdPrm.orignPos[3] = 0;
                                crdPrm.orignPos[4] = 0;
                                crdPrm.orignPos[5] = 0;
                                crdPrm.orignPos[6] = 0;
                                crdPrm.orignPos[7] = 0;
                                rtn = WJAPI.LH_SetCrdPrm(this.HardWare.coordinate, ref crdPrm, Global.DNum);
                            }
                            // A rejected setup fails the line and records the code.
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                                Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-1:" + Global.NowDateTime;
                                return false;
                            }
                            // Already at the target: nothing is queued. The group tracker goes
                            // straight to Wait_Run_Ready and finishes through the settle check.
                            if (g1IsNotArc)
                            {
                                _groupMoveStatus = GroupMoveStatus.Wait_Run_Ready;
                                _isGLineRunning = true;
                            }
                            else
                            {
                                _groupMoveStatus = GroupMoveStatus.None;
                                if (Global.CurCard == CardType.GG)
                                    rtn = GuGaoAPI_Old.GT_CrdClear(1, 0);
                                else
                                    rtn = WJAPI.LH_CrdClear(1, 0, Global.DNum);

                                // Only 2 or 3 axes can be queued as a line, and any other count
                                // fails. The 3-axis line ends at speed 0.
                                if (endpos.Count == 2)
                                {
                                    rtn = this.HardWare.GP_LineXY(endaxisindex[0], endaxisindex[1], endpos[0], endpos[1], this._GSP_gpSpeed_H, this._GSP_gpSpeed_ACC, ref this.TARGET_GPX, ref this.TARGET_GPY);
                                    if (rtn != 0)
                                    {
                                        Global.errorRet = rtn;
                                        Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-2:" + Global.NowDateTime;
                                        return false;
                                    }
                                    this.TARGET_GP_NUM = 2;
                                }
                                else if (endpos.Count == 3)
                                {
                                    rtn = this.HardWare.GP_LineXYZ(endaxisindex[0], endaxisindex[1], endaxisindex[2], endpos[0], endpos[1], endpos[2], this._GSP_gpSpeed_H, 0.0, this._GSP_gpSpeed_ACC, ref this.TARGET_GPX, ref this.TARGET_GPY, ref this.TARGET_GPZ);
                                    if (rtn != 0)
                                    {
                                        Global.errorRet = rtn;
                                        Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                                        Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-3:" + Global.NowDateTime;
                                        return false;
                                    }
                                    this.TARGET_GP_NUM = 3;
                                }
                                else
                                {
                                    Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                                    return false;
                                }
                                rtn = this.HardWare.GP_LineStart();
                                if (rtn != 0)
                                {
                                    Global.errorRet = rtn;
                                    Global.curInfo = Info.runGLine_G1_MoveLinearAbsFailed;
                                    Global.GuGaoApiErrorRtn = rtn.ToString() + "~Date-4:" + Global.NowDateTime;
                                    return false;
                                }
                                _groupMoveStatus = GroupMoveStatus.Wait_Run_Ready;
                                _isGLineRunning = true;
                            }
                        }
                        // The line finishes when the group tracker reports MotionDone.
                        if (_groupMoveStatus == GroupMoveStatus.MotionDone)
                        {
                            if (this._G1_X_Move)
                            {
                                this._G1_X_Move = false;
                            }
                            if (this._G1_Y_Move)
                            {
                                this._G1_Y_Move = false;
                            }
                            if (this._G1_Z_Move)
                            {
                                this._G1_Z_Move = false;
                            }
                            if (this._G1_U_Move)
                            {
                                this._G1_U_Move = false;
                            }
                            if (this._G1_A_Move)
                            {
                                this._G1_A_Move = false;
                            }
                            if (this._G1_B_Move)
                            {
                                this._G1_B_Move = false;
                            }
                            if (this._G1_C_Move)
                            {
                                this._G1_C_Move = false;
                            }
                            if (this._G1_D_Move)
                            {
                                this._G1_D_Move = false;
                            }
                            _isGLineRunning = false;
                            this._curReadLine++;
                            this._curRunLine = this._curReadLine;
                        }
                        break;
                    }
                // The first call launches _Thread_AddPath. Later calls wait for it to finish
                // queuing and for the group to be done. The read index already points after the
                // path.
                case GType.CUT:
                    if (!_isGLineRunning)
                    {
                        if (CutCtrl.IsLog)
                        {
                            LogWhole.log.Debug("CreatThread:StartThread_AddPath");
                        }
                        _isAddPathing = true;
                        _isGLineRunning = true;
                        _groupMoveStatus = GroupMoveStatus.None;
                        this.StartThread_AddPath();
                    }
                    else
                    {
                        if (_isGLineRunning && !_isAddPathing && (_groupMoveStatus == GroupMoveStatus.MotionDone))
                        {
                            _isGLineRunning = false;
                            this._curRunLine = this._curReadLine;
                        }
                    }
                    break;

                // Finishes once DI_Code returns 1 for the input, polled on every pass.
                case GType.WDI:
                    if (!_isGLineRunning)
                    {
                        _isGLineRunning = true;
                        if (this.DI_Code(this._WDI_Index) == 1)
                        {
                            _isGLineRunning = false;
                            this._curReadLine++;
                            this._curRunLine = this._curReadLine;
                        }
                    }
                    else if (this.DI_Code(this._WDI_Index) == 1)
                    {
                        _isGLineRunning = false;
                        this._curReadLine++;
                        this._curRunLine = this._curReadLine;
                    }
                    break;

                // A DELAY of 0 finishes at once. Otherwise it finishes once more than the given
                // milliseconds have passed.
                case GType.DELAY:
                    if (!_isGLineRunning)
                    {
                        _isGLineRunning = true;
                        this.watch.Reset();
                        this.watch.Stop();
                        this.watch.Start();
                        if (this._DELAY_time == 0)
                        {
                            _isGLineRunning = false;
                            this._curReadLine++;
                            this._curRunLine = this._curReadLine;
                            this.watch.Stop();
                        }
                    }
                    else if (this.watch.ElapsedMilliseconds > this._DELAY_time)
                    {
                        _isGLineRunning = false;
                        this._curReadLine++;
                        this._curRunLine = this._curReadLine;
                        this.watch.Stop();
                    }
                    break;

                // Issues the moves and advances at once without waiting. SHARPENEND does the
                // waiting, so the lines in between run while the axes move.
                case GType.SHARPEN:
                    {
                        if (!_isGLineRunning)
                        {
                            if (this._G0SHARPEN_X_Move)
                            {
                                this._axisXMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0SHARPEN_Y_Move)
                            {
                                this._axisYMotionDone = AxisMoveStatus.None;
                            }
                            if (this._G0SHARPEN_X_Move)
                            {
                                ret = this.g0_Sharpen(1, this._G0SHARPEN_Xpos + this._ORG_workOrgX, ref this._axisXMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            if (this._G0SHARPEN_Y_Move)
                            {
                                ret = this.g0_Sharpen(2, this._G0SHARPEN_Ypos + this._ORG_workOrgY, ref this._axisYMotionDone);
                                if (!ret)
                                {
                                    return ret;
                                }
                            }
                            _isGLineRunning = false;
                            this._curReadLine++;
                            this._curRunLine = this._curReadLine;
                        }
                        break;
                    }
                // Finishes when the axes of the last SHARPEN are done. Both branches apply the
                // same check; the first also applies it on the call that begins the wait.
                case GType.SHARPENEND:
                    if (!_isGLineRunning)
                    {
                        _isGLineRunning = true;
                        bool f = true;
                        if (this._G0SHARPEN_X_Move && (this._axisXMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (this._G0SHARPEN_Y_Move && (this._axisYMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f = false;
                        }
                        if (f)
                        {
                            if (this._G0SHARPEN_X_Move)
                            {
                                this._G0SHARPEN_X_Move = false;
                            }
                            if (this._G0SHARPEN_Y_Move)
                            {
                                this._G0SHARPEN_Y_Move = false;
                            }
                            _isGLineRunning = false;
                            this._curReadLine++;
                            this._curRunLine = this._curReadLine;
                        }
                    }
                    else
                    {
                        bool f1 = true;
                        if (this._G0SHARPEN_X_Move && (this._axisXMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f1 = false;
                        }
                        if (this._G0SHARPEN_Y_Move && (this._axisYMotionDone != AxisMoveStatus.MotionDone))
                        {
                            f1 = false;
                        }
                        if (f1)
                        {
                            if (this._G0SHARPEN_X_Move)
                            {
                                this._G0SHARPEN_X_Move = false;
                            }
                            if (this._G0SHARPEN_Y_Move)
                            {
                                this._G0SHARPEN_Y_Move = false;
                            }
                            _isGLineRunning = false;
                            this._curReadLine++;
                            this._curRunLine = this._curReadLine;
                        }
                    }
                    break;

                // SPACE, set by CUTEND, only advances.
                case GType.SPACE:
                    _isGLineRunning = false;
                    this._curReadLine++;
                    this._curRunLine = this._curReadLine;
                    break;

                // GOVER advances past the end, which ThreadProc then treats as program end.
                case GType.GOver:
                    _isGLineRunning = false;
                    this._curReadLine++;
                    this._curRunLine = this._curReadLine;
                    break;

                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Parses a plain G1 into the G1 move flags and targets, so only the named axes move. It
        /// returns true for any words, and a bad number makes Convert throw.
        /// </summary>
        private bool analyzeG1(string[] code)
        {
            this._curGType = GType.G1;
            this._G1_X_Move = false;
            this._G1_Y_Move = false;
            this._G1_Z_Move = false;
            this._G1_U_Move = false;
            this._G1_A_Move = false;
            this._G1_B_Move = false;
            this._G1_C_Move = false;
            this._G1_D_Move = false;
            for (int i = 1; i < code.Length; i++)
            {
                code[i].Trim();
                if (code[i].StartsWith("X"))
                {
                    string strx = code[i].Substring(1);
                    this._G1_X_Move = true;
                    this._G1_Xpos = Convert.ToDouble(strx);
                    continue;
                }
                if (code[i].StartsWith("Y"))
                {
                    string stry = code[i].Substring(1);
                    this._G1_Y_Move = true;
                    this._G1_Ypos = Convert.ToDouble(stry);
                    continue;
                }
                if (code[i].StartsWith("Z"))
                {
                    string strz = code[i].Substring(1);
                    this._G1_Z_Move = true;
                    this._G1_Zpos = Convert.ToDouble(strz);
                    continue;
                }
                if (code[i].StartsWith("U"))
                {
                    string strz = code[i].Substring(1);
                    this._G1_U_Move = true;
                    this._G1_Upos = Convert.ToDouble(strz);
                    continue;
                }
                if (code[i].StartsWith("A"))
                {
                    string stra = code[i].Substring(1);
                    this._G1_A_Move = true;
                    this._G1_Apos = Convert.ToDouble(stra);
                    continue;
                }
                if (code[i].StartsWith("B"))
                {
                    string strb = code[i].Substring(1);
                    this._G1_B_Move = true;
                    this._G1_Bpos = Convert.ToDouble(strb);
                    continue;
                }
                if (code[i].StartsWith("C"))
                {
                    string strc = code[i].Substring(1);
                    this._G1_C_Move = true;
                    this._G1_Cpos = Convert.ToDouble(strc);
                    continue;
                }
                if (code[i].StartsWith("D"))
                {
                    string strd = code[i].Substring(1);
                    this._G1_D_Move = true;
                    this._G1_Dpos = Convert.ToDouble(strd);
                }
            }
            return true;
        }

        /// <summary>
        /// Parses consecutive G1 PART lines from _curReadLine into _CutList on the calling thread.
        /// It advances the read index past them and raises _Cut_MaxVel to the largest SP or MA,
        /// like analyzePath_Bef but without the stop checks.
        /// </summary>
        private bool analyzePath(string[] code)
        {
            this._curGType = GType.CUT;
            this._CutList.Clear();
            while (true)
            {
                if (this._gcodeList[this._gcodeList.Count - 1] == GCODE_Over)
                {
                    if (this._curReadLine == this._gcodeList.Count)
                    {
                        return true;
                    }
                }
                else if (this._curReadLine == this._gcodeList.Count)
                {
                    continue;
                }
                if (!(this._gcodeList[this._curReadLine].StartsWith(GCODE_G1) && this._gcodeList[this._curReadLine].Contains("PART")))
                {
                    return true;
                }
                _CUT_Msg item = new _CUT_Msg();
                string lineText = this._gcodeList[this._curReadLine];
                if (lineText.Length == 0)
                {
                    Global.curInfo = Info.analyzePath_strLengthIsZero;
                    return false;
                }
                string[] lineTexts = lineText.Split(new char[] { ' ' });
                if (lineTexts.Length == 0)
                {
                    Global.curInfo = Info.analyzePath_curcodeLengthIsZero;
                    return false;
                }
                for (int wordIndex = 1; wordIndex < lineTexts.Length; wordIndex++)
                {
                    lineTexts[wordIndex].Trim();
                    if (lineTexts[wordIndex].StartsWith("X"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 1;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("Y"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 2;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("Z"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 3;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("U"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 4;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("A"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 5;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("B"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 6;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("C"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 7;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("D"))
                    {
                        string x = lineTexts[wordIndex].Substring(1);
                        axisdata axisd = new axisdata();
                        axisd.axisnum = 8;
                        axisd.pos = Convert.ToDouble(x);
                        item.Axisdatalist.Add(axisd);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("SP"))
                    {
                        string speed = lineTexts[wordIndex].Substring(2);
                        item.CutSpeed = Convert.ToDouble(speed);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("JA"))
                    {
                        string speed = lineTexts[wordIndex].Substring(2);
                        item.jiupAngle = Convert.ToDouble(speed);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("SU"))
                    {
                        string speed = lineTexts[wordIndex].Substring(2);
                        item.USpeed = Convert.ToDouble(speed);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("KO"))
                    {
                        item.KnifeOffset = true;
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("KC"))
                    {
                        item.KnifeOffset = false;
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("PART"))
                    {
                        string part = lineTexts[wordIndex].Substring(4);
                        item.PartNum = Convert.ToInt32(part);
                        continue;
                    }
                    if (lineTexts[wordIndex].StartsWith("PT"))
                    {
                        string part = lineTexts[wordIndex].Substring(2);
                        item.PointNum = Convert.ToInt32(part);
                        continue;
                    }
                    if (code[wordIndex].StartsWith(G_G1_MA))
                    {
                        string strt = code[wordIndex].Substring(G_G1_MA.Length);
                        item.MaxSpeed = Convert.ToDouble(strt);
                        continue;
                    }
                }
                this._CutList.Add(item);
                if (this._Cut_MaxVel < item.CutSpeed)
                {
                    this._Cut_MaxVel = item.CutSpeed;
                }
                if (this._Cut_MaxVel < item.MaxSpeed)
                {
                    this._Cut_MaxVel = item.MaxSpeed;
                }
                this._curReadLine++;
            }
        }

        /// <summary>
        /// Issues the first homing move for X if requested. On the origin sensor it moves away at
        /// low speed and the T1 sequence follows. Off the sensor it approaches at high speed and
        /// the T2 sequence follows. With direction false, away means the positive far target. It
        /// sets the tracker to Wait_Run_Ready and returns false on a card error.
        /// </summary>
        private bool XHOMETaskStart()
        {
            if (this._HOME_X_HomeTask != HomeTask_Enum.None)
            {
                short rtn;
                if (this.XORG())
                {
                    this._axisXMotionDone = AxisMoveStatus.None;
                    if (!this._HOME_X_Dir)
                    {
                        rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.XHOMETaskStart__axisXMoveAbsFailed_NP;
                            return false;
                        }
                        this._HOME_X_HomeTask = HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1;
                        this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                    if (rtn != 0)
                    {
                        Global.errorRet = rtn;
                        Global.curInfo = Info.XHOMETaskStart__axisXMoveAbsFailed_NN;
                        return false;
                    }
                    this._HOME_X_HomeTask = HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1;
                    this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                    return true;
                }
                this._axisXMotionDone = AxisMoveStatus.None;
                if (!this._HOME_X_Dir)
                {
                    rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_H, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                    if (rtn != 0)
                    {
                        Global.errorRet = rtn;
                        Global.curInfo = Info.XHOMETaskStart__axisXMoveAbsFailed_PN;
                        return false;
                    }
                    this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_1;
                    this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                    return true;
                }
                rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_H, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                if (rtn != 0)
                {
                    Global.errorRet = rtn;
                    Global.curInfo = Info.XHOMETaskStart__axisXMoveAbsFailed_PP;
                    return false;
                }
                this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_1;
                this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
            }

            return true;
        }

        /// <summary>
        /// Same homing start for Y, using YORG and TARGET_Y.
        /// </summary>
        private bool YHOMETaskStart()
        {
            if (this._HOME_Y_HomeTask != HomeTask_Enum.None)
            {
                short rtn;
                if (this.YORG())
                {
                    this._axisYMotionDone = AxisMoveStatus.None;
                    if (!this._HOME_Y_Dir)
                    {
                        rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.YHOMETaskStart__axisYMoveAbsFailed_NP;
                            return false;
                        }
                        this._HOME_Y_HomeTask = HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1;
                        this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                    if (rtn != 0)
                    {
                        Global.errorRet = rtn;
                        Global.curInfo = Info.YHOMETaskStart__axisYMoveAbsFailed_NN;
                        return false;
                    }
                    this._HOME_Y_HomeTask = HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1;
                    this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                    return true;
                }
                this._axisYMotionDone = AxisMoveStatus.None;
                if (!this._HOME_Y_Dir)
                {
                    rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_H, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                    if (rtn != 0)
                    {
                        Global.errorRet = rtn;
                        Global.curInfo = Info.YHOMETaskStart__axisYMoveAbsFailed_PN;
                        return false;
                    }
                    this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_1;
                    this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                    return true;
                }
                rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_H, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                if (rtn != 0)
                {
                    Global.errorRet = rtn;
                    Global.curInfo = Info.YHOMETaskStart__axisYMoveAbsFailed_PP;
                    return false;
                }
                this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_1;
                this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
            }

            return true;
        }

        /// <summary>
        /// Same homing start for Z, using ZORG and TARGET_Z.
        /// </summary>
        private bool ZHOMETaskStart()
        {
            if (this._HOME_Z_HomeTask != HomeTask_Enum.None)
            {
                short rtn;
                if (this.ZORG())
                {
                    this._axisZMotionDone = AxisMoveStatus.None;
                    if (!this._HOME_Z_Dir)
                    {
                        rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.ZHOMETaskStart__axisZMoveAbsFailed_NP;
                            return false;
                        }
                        this._HOME_Z_HomeTask = HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1;
                        this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                    if (rtn != 0)
                    {
                        Global.errorRet = rtn;
                        Global.curInfo = Info.ZHOMETaskStart__axisZMoveAbsFailed_NN;
                        return false;
                    }
                    this._HOME_Z_HomeTask = HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1;
                    this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                    return true;
                }
                this._axisZMotionDone = AxisMoveStatus.None;
                if (!this._HOME_Z_Dir)
                {
                    rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_H, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                    if (rtn != 0)
                    {
                        Global.errorRet = rtn;
                        Global.curInfo = Info.ZHOMETaskStart__axisZMoveAbsFailed_PN;
                        return false;
                    }
                    this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_1;
                    this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                    return true;
                }
                rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_H, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                if (rtn != 0)
                {
                    Global.errorRet = rtn;
                    Global.curInfo = Info.ZHOMETaskStart__axisZMoveAbsFailed_PP;
                    return false;
                }
                this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_1;
                this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
            }

            return true;
        }

        /// <summary>
        /// Steps X homing once per call. T1, started on the sensor: wait for release, keep moving
        /// 1500 ms, stop, then approach slowly until the sensor trips and stop there. T2, started
        /// off it: stop on the sensor after the fast approach, back off slowly until release,
        /// continue 1500 ms, stop, then the same slow approach. Each stop sets _G0_X_Stop so the
        /// tracker completes at the stop point. Ends in Over.
        /// </summary>
        private bool XHOMETask()
        {
            switch (this._HOME_X_HomeTask)
            {
                case HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1:
                    if (!this.XORG())
                    {
                        this.homewatchX.Stop();
                        this.homewatchX.Reset();
                        this.homewatchX.Start();
                        this._HOME_X_HomeTask = HomeTask_Enum._T1_MoveBack_DelayAftWaitOrgMiss_2;
                    }
                    break;

                case HomeTask_Enum._T1_MoveBack_DelayAftWaitOrgMiss_2:
                    if (this.homewatchX.ElapsedMilliseconds > this._HOME_DelayTime)
                    {
                        this.homewatchX.Stop();
                        // Deliberate stop: the tracker accepts wherever the axis comes to rest.
                        this.HardWare.XStop(MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
                        this._G0_X_Stop = true;
                        this._HOME_X_HomeTask = HomeTask_Enum._T1_MoveBack_WaitMotionDone_3;
                    }
                    break;

                case HomeTask_Enum._T1_MoveBack_WaitMotionDone_3:
                    // Once the stop has settled, the axis approaches the sensor again at low speed
                    // in the search direction.
                    if (this._axisXMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisXMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_X_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.XHOMETask_axisXMoveAbsFailed_1;
                                return false;
                            }
                            this._HOME_X_HomeTask = HomeTask_Enum._T1_MoveOrgLow_4;
                            this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.XHOMETask_axisXMoveAbsFailed_2;
                            return false;
                        }
                        this._HOME_X_HomeTask = HomeTask_Enum._T1_MoveOrgLow_4;
                        this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T1_MoveOrgLow_4:
                    // The slow approach ends on the sensor edge; that stop point is the homed
                    // position.
                    if (this.XORG())
                    {
                        this.HardWare.XStop(MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
                        this._G0_X_Stop = true;
                        this._HOME_X_HomeTask = HomeTask_Enum._T1_MoveOrgLow_WaitMotionDone_5;
                    }
                    break;

                case HomeTask_Enum._T1_MoveOrgLow_WaitMotionDone_5:
                    if (this._axisXMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._HOME_X_HomeTask = HomeTask_Enum.Over;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgHigh_1:
                    if (this.XORG())
                    {
                        this.HardWare.XStop(MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
                        this._G0_X_Stop = true;
                        this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_WaitMotionDone_2;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgHigh_WaitMotionDone_2:
                    // After the fast approach stops, the axis backs off slowly in the opposite
                    // direction.
                    if (this._axisXMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisXMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_X_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.XHOMETask_axisXMoveAbsFailed_3;
                                return false;
                            }
                            this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3;
                            this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.XHOMETask_axisXMoveAbsFailed_4;
                            return false;
                        }
                        this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3;
                        this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3:
                    if (!this.XORG())
                    {
                        this.homewatchX.Stop();
                        this.homewatchX.Reset();
                        this.homewatchX.Start();
                        this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveBack_DelayAftWaitOrgMiss_4;
                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_DelayAftWaitOrgMiss_4:
                    if (this.homewatchX.ElapsedMilliseconds > this._HOME_DelayTime)
                    {
                        this.homewatchX.Stop();
                        this.HardWare.XStop(MachineParaList.XAcc, 2 * MachineParaList.XAcc);
                        this._G0_X_Stop = true;
                        this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveBack_WaitMotionDone_5;
                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_WaitMotionDone_5:
                    if (this._axisXMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisXMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_X_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.XHOMETask_axisXMoveAbsFailed_5;
                                return false;
                            }
                            this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveOrgLow_6;
                            this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.XPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_X);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.XHOMETask_axisXMoveAbsFailed_6;
                            return false;
                        }
                        this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveOrgLow_6;
                        this._axisXMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgLow_6:
                    if (this.XORG())
                    {
                        this.HardWare.XStop(MachineParaList.XAcc, 2.0 * MachineParaList.XAcc);
                        this._G0_X_Stop = true;
                        this._HOME_X_HomeTask = HomeTask_Enum._T2_MoveOrgLow_WaitMotionDone_7;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgLow_WaitMotionDone_7:
                    if (this._axisXMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._HOME_X_HomeTask = HomeTask_Enum.Over;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same homing steps for Y, using homewatchY and _G0_Y_Stop.
        /// </summary>
        private bool YHOMETask()
        {
            switch (this._HOME_Y_HomeTask)
            {
                case HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1:
                    if (!this.YORG())
                    {
                        this.homewatchY.Stop();
                        this.homewatchY.Reset();
                        this.homewatchY.Start();
                        this._HOME_Y_HomeTask = HomeTask_Enum._T1_MoveBack_DelayAftWaitOrgMiss_2;

                    }
                    break;

                case HomeTask_Enum._T1_MoveBack_DelayAftWaitOrgMiss_2:
                    if (this.homewatchY.ElapsedMilliseconds > this._HOME_DelayTime)
                    {
                        this.homewatchY.Stop();
                        this.HardWare.YStop(MachineParaList.YAcc, 2.0 * MachineParaList.YAcc);
                        this._G0_Y_Stop = true;
                        this._HOME_Y_HomeTask = HomeTask_Enum._T1_MoveBack_WaitMotionDone_3;
                    }
                    break;

                case HomeTask_Enum._T1_MoveBack_WaitMotionDone_3:
                    if (this._axisYMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisYMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_Y_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.YHOMETask_axisYMoveAbsFailed_1;
                                return false;
                            }
                            this._HOME_Y_HomeTask = HomeTask_Enum._T1_MoveOrgLow_4;
                            this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.YHOMETask_axisYMoveAbsFailed_2;
                            return false;
                        }
                        this._HOME_Y_HomeTask = HomeTask_Enum._T1_MoveOrgLow_4;
                        this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T1_MoveOrgLow_4:
                    if (this.YORG())
                    {
                        this.HardWare.YStop(MachineParaList.YAcc, 2.0 * MachineParaList.YAcc);
                        this._G0_Y_Stop = true;
                        this._HOME_Y_HomeTask = HomeTask_Enum._T1_MoveOrgLow_WaitMotionDone_5;
                    }
                    break;

                case HomeTask_Enum._T1_MoveOrgLow_WaitMotionDone_5:
                    if (this._axisYMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._HOME_Y_HomeTask = HomeTask_Enum.Over;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgHigh_1:
                    if (this.YORG())
                    {
                        this.HardWare.YStop(MachineParaList.YAcc, 2.0 * MachineParaList.YAcc);
                        this._G0_Y_Stop = true;
                        this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_WaitMotionDone_2;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgHigh_WaitMotionDone_2:
                    if (this._axisYMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisYMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_Y_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.YHOMETask_axisYMoveAbsFailed_3;
                                return false;
                            }
                            this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3;
                            this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.YHOMETask_axisYMoveAbsFailed_4;
                            return false;
                        }
                        this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3;
                        this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3:
                    if (!this.YORG())
                    {
                        this.homewatchY.Stop();
                        this.homewatchY.Reset();
                        this.homewatchY.Start();
                        this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveBack_DelayAftWaitOrgMiss_4;

                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_DelayAftWaitOrgMiss_4:
                    if (this.homewatchY.ElapsedMilliseconds > this._HOME_DelayTime)
                    {
                        this.homewatchY.Stop();
                        this.HardWare.YStop(MachineParaList.YAcc, 2.0 * MachineParaList.YAcc);
                        this._G0_Y_Stop = true;
                        this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveBack_WaitMotionDone_5;
                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_WaitMotionDone_5:
                    if (this._axisYMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisYMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_Y_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.YHOMETask_axisYMoveAbsFailed_5;
                                return false;
                            }
                            this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveOrgLow_6;
                            this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.YPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Y);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.YHOMETask_axisYMoveAbsFailed_6;
                            return false;
                        }
                        this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveOrgLow_6;
                        this._axisYMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgLow_6:
                    if (this.YORG())
                    {
                        this.HardWare.YStop(MachineParaList.YAcc, 2.0 * MachineParaList.YAcc);
                        this._G0_Y_Stop = true;
                        this._HOME_Y_HomeTask = HomeTask_Enum._T2_MoveOrgLow_WaitMotionDone_7;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgLow_WaitMotionDone_7:
                    if (this._axisYMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._HOME_Y_HomeTask = HomeTask_Enum.Over;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same homing steps for Z, using homewatchZ and _G0_Z_Stop.
        /// </summary>
        private bool ZHOMETask()
        {
            switch (this._HOME_Z_HomeTask)
            {
                case HomeTask_Enum._T1_MoveBack_WaitOrgMiss_1:
                    if (!this.ZORG())
                    {
                        this.homewatchZ.Stop();
                        this.homewatchZ.Reset();
                        this.homewatchZ.Start();
                        this._HOME_Z_HomeTask = HomeTask_Enum._T1_MoveBack_DelayAftWaitOrgMiss_2;

                    }
                    break;

                case HomeTask_Enum._T1_MoveBack_DelayAftWaitOrgMiss_2:
                    if (this.homewatchZ.ElapsedMilliseconds > this._HOME_DelayTime)
                    {
                        this.homewatchZ.Stop();
                        this.HardWare.ZStop(MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
                        this._G0_Z_Stop = true;
                        this._HOME_Z_HomeTask = HomeTask_Enum._T1_MoveBack_WaitMotionDone_3;
                    }
                    break;

                case HomeTask_Enum._T1_MoveBack_WaitMotionDone_3:
                    if (this._axisZMotionDone == AxisMoveStatus.MotionDone)
                    {

                        this._axisZMotionDone = AxisMoveStatus.None;
                        short rtn1;
                        if (!this._HOME_Z_Dir)
                        {
                            rtn1 = 0;
                            rtn1 = this.HardWare.ZPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                            if (rtn1 != 0)
                            {
                                Global.errorRet = rtn1;
                                Global.curInfo = Info.ZHOMETask_axisZMoveAbsFailed_1;
                                return false;
                            }
                            this._HOME_Z_HomeTask = HomeTask_Enum._T1_MoveOrgLow_4;
                            this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            // break here also leads to the method returning true.
                            break;
                        }
                        rtn1 = this.HardWare.ZPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                        if (rtn1 != 0)
                        {
                            Global.errorRet = rtn1;
                            Global.curInfo = Info.ZHOMETask_axisZMoveAbsFailed_2;
                            return false;
                        }
                        this._HOME_Z_HomeTask = HomeTask_Enum._T1_MoveOrgLow_4;
                        this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T1_MoveOrgLow_4:
                    if (this.ZORG())
                    {
                        this.HardWare.ZStop(MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
                        this._G0_Z_Stop = true;
                        this._HOME_Z_HomeTask = HomeTask_Enum._T1_MoveOrgLow_WaitMotionDone_5;
                    }
                    break;

                case HomeTask_Enum._T1_MoveOrgLow_WaitMotionDone_5:
                    if (this._axisZMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._HOME_Z_HomeTask = HomeTask_Enum.Over;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgHigh_1:
                    if (this.ZORG())
                    {
                        this.HardWare.ZStop(MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
                        this._G0_Z_Stop = true;
                        this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveOrgHigh_WaitMotionDone_2;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgHigh_WaitMotionDone_2:
                    if (this._axisZMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisZMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_Z_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.ZHOMETask_axisZMoveAbsFailed_3;
                                return false;
                            }
                            this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3;
                            this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.ZHOMETask_axisZMoveAbsFailed_4;
                            return false;
                        }
                        this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3;
                        this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_WaitOrgMiss_3:
                    if (!this.ZORG())
                    {
                        this.homewatchZ.Stop();
                        this.homewatchZ.Reset();
                        this.homewatchZ.Start();
                        this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveBack_DelayAftWaitOrgMiss_4;

                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_DelayAftWaitOrgMiss_4:
                    if (this.homewatchZ.ElapsedMilliseconds > this._HOME_DelayTime)
                    {
                        this.homewatchZ.Stop();
                        this.HardWare.ZStop(MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
                        this._G0_Z_Stop = true;
                        this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveBack_WaitMotionDone_5;
                    }
                    break;

                case HomeTask_Enum._T2_MoveBack_WaitMotionDone_5:
                    if (this._axisZMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._axisZMotionDone = AxisMoveStatus.None;
                        short rtn;
                        if (!this._HOME_Z_Dir)
                        {
                            rtn = 0;
                            rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_N, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                            if (rtn != 0)
                            {
                                Global.errorRet = rtn;
                                Global.curInfo = Info.ZHOMETask_axisZMoveAbsFailed_5;
                                return false;
                            }
                            this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveOrgLow_6;
                            this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                            return true;
                        }
                        rtn = this.HardWare.ZPTPMoveAbs(this._HOME_dis_P, 0.0, this._ASP_axisSpeed_L, this._ASP_axisSpeed_ACC, this._ASP_axisSpeed_DEC, ref this.TARGET_Z);
                        if (rtn != 0)
                        {
                            Global.errorRet = rtn;
                            Global.curInfo = Info.ZHOMETask_axisZMoveAbsFailed_6;
                            return false;
                        }
                        this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveOrgLow_6;
                        this._axisZMotionDone = AxisMoveStatus.Wait_Run_Ready;
                        return true;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgLow_6:
                    if (this.ZORG())
                    {
                        this.HardWare.ZStop(MachineParaList.ZAcc, 2.0 * MachineParaList.ZAcc);
                        this._G0_Z_Stop = true;
                        this._HOME_Z_HomeTask = HomeTask_Enum._T2_MoveOrgLow_WaitMotionDone_7;
                    }
                    break;

                case HomeTask_Enum._T2_MoveOrgLow_WaitMotionDone_7:
                    if (this._axisZMotionDone == AxisMoveStatus.MotionDone)
                    {
                        this._HOME_Z_HomeTask = HomeTask_Enum.Over;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Origin sensor states read from the card wrapper on each call.
        /// </summary>
        private bool XORG()
        {
            return this.HardWare.XORG;
        }

        private bool YORG()
        {
            return this.HardWare.YORG;
        }

        private bool ZORG()
        {
            return this.HardWare.ZORG;
        }

        /// <summary>
        /// Starts a point-to-point absolute move at the ASP H speed. It refuses while a line is
        /// running or when the axis status is already true, which the trackers treat as moving. The
        /// move data is kept in the axis's TARGET field for reissue, and the tracker goes straight
        /// to Wait_Run_Ready.
        /// </summary>
        private bool g0(short axis, double dispos, ref AxisMoveStatus motiondone)
        {
            if (_isGLineRunning)
            {
                Global.curInfo = Info.g0_isGLineRunning;
                return false;
            }
            switch (axis)
            {
                case 1:
                    if (this.HardWare.XStatus)
                    {
                        Global.curInfo = Info.axisXStateIsError;
                        return false;
                    }
                    break;

                case 2:
                    if (this.HardWare.YStatus)
                    {
                        Global.curInfo = Info.axisYStateIsError;
                        return false;
                    }
                    break;

                case 3:
                    if (this.HardWare.ZStatus)
                    {
                        Global.curInfo = Info.axisZStateIsError;
                        return false;
                    }
                    break;

                case 4:
                    if (this.HardWare.UStatus)
                    {
                        Global.curInfo = Info.axisEStateIsError;
                        return false;
                    }
                    break;

                case 5:
                    if (this.HardWare.AStatus)
                    {
                        Global.curInfo = Info.axisAStateIsError;
                        return false;
                    }
                    break;

                case 6:
                    if (this.HardWare.BStatus)
                    {
                        Global.curInfo = Info.axisBStateIsError;
                        return false;
                    }
                    break;

                case 7:
                    if (this.HardWare.CStatus)
                    {
                        Global.curInfo = Info.axisCStateIsError;
                        return false;
                    }
                    break;

                case 8:
                    if (this.HardWare.DStatus)
                    {
                        Global.curInfo = Info.axisDStateIsError;
                        return false;
                    }
                    break;
            }
            MoveRealTimeData cminfo = new MoveRealTimeData();
            double spLow = this._ASP_axisSpeed_H;
            double spacc = this._ASP_axisSpeed_ACC;
            double spdec = this._ASP_axisSpeed_DEC;
            if (this.HardWare.AX_PTPMoveAbs(axis, dispos, spLow, spacc, spdec, ref cminfo) != 0)
            {
                Global.curInfo = Info.g0_axisMoveAbsFailed;
                return false;
            }
            switch (axis)
            {
                case 1:
                    this.TARGET_X = cminfo;
                    break;

                case 2:
                    this.TARGET_Y = cminfo;
                    break;

                case 3:
                    this.TARGET_Z = cminfo;
                    break;

                case 4:
                    this.TARGET_U = cminfo;
                    break;

                case 5:
                    this.TARGET_A = cminfo;
                    break;

                case 6:
                    this.TARGET_B = cminfo;
                    break;

                case 7:
                    this.TARGET_C = cminfo;
                    break;

                case 8:
                    this.TARGET_D = cminfo;
                    break;
            }
            motiondone = AxisMoveStatus.Wait_Run_Ready;
            return true;
        }

        /// <summary>
        /// Same as g0 with sharpen-specific error codes; it also stores the card's return code in
        /// Global.errorRet.
        /// </summary>
        private bool g0_Sharpen(short axis, double dispos, ref AxisMoveStatus motiondone)
        {
            if (_isGLineRunning)
            {
                Global.curInfo = Info.g0_Sharpen_isGLineRunning;
                return false;
            }
            switch (axis)
            {
                case 1:
                    if (this.HardWare.XStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;

                case 2:
                    if (this.HardWare.YStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;

                case 3:
                    if (this.HardWare.ZStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;

                case 4:
                    if (this.HardWare.UStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;

                case 5:
                    if (this.HardWare.AStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;

                case 6:
                    if (this.HardWare.BStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;

                case 7:
                    if (this.HardWare.CStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;

                case 8:
                    if (this.HardWare.DStatus)
                    {
                        Global.curInfo = Info.g0_Sharpen_axisStateError;
                        return false;
                    }
                    break;
            }
            MoveRealTimeData cminfo = new MoveRealTimeData();
            short rtn = 0;
            double spLow = this._ASP_axisSpeed_H;
            double spacc = this._ASP_axisSpeed_ACC;
            double spdec = this._ASP_axisSpeed_DEC;
            rtn = this.HardWare.AX_PTPMoveAbs(axis, dispos, spLow, spacc, spdec, ref cminfo);
            if (rtn != 0)
            {
                Global.errorRet = rtn;
                Global.curInfo = Info.g0_Sharpen_axisMoveAbsFailed;
                return false;
            }
            switch (axis)
            {
                case 1:
                    this.TARGET_X = cminfo;
                    break;

                case 2:
                    this.TARGET_Y = cminfo;
                    break;

                case 3:
                    this.TARGET_Z = cminfo;
                    break;

                case 4:
                    this.TARGET_U = cminfo;
                    break;

                case 5:
                    this.TARGET_A = cminfo;
                    break;

                case 6:
                    this.TARGET_B = cminfo;
                    break;

                case 7:
                    this.TARGET_C = cminfo;
                    break;

                case 8:
                    this.TARGET_D = cminfo;
                    break;
            }
            motiondone = AxisMoveStatus.Wait_Run_Ready;
            return true;
        }

        /// <summary>
        /// Each access reads HardWare again, so two reads in one pass can differ while axes move.
        /// </summary>
        private double XCmdPos
        {
            get
            {
                return this.HardWare.XCmdPos;
            }
        }

        private double YCmdPos
        {
            get
            {
                return this.HardWare.YCmdPos;
            }
        }

        private double ZCmdPos
        {
            get
            {
                return this.HardWare.ZCmdPos;
            }
        }

        private double UCmdPos
        {
            get
            {
                return this.HardWare.UCmdPos;
            }
        }

        private double BCmdPos
        {
            get
            {
                return this.HardWare.BCmdPos;
            }
        }

        private double CCmdPos
        {
            get
            {
                return this.HardWare.CCmdPos;
            }
        }

        private double DCmdPos
        {
            get
            {
                return this.HardWare.DCmdPos;
            }
        }

        private double ACmdPos
        {
            get
            {
                return this.HardWare.ACmdPos;
            }
        }

        private double XAulPos
        {
            get
            {
                return this.HardWare.XAulPos;
            }
        }

        private double YAulPos
        {
            get
            {
                return this.HardWare.YAulPos;
            }
        }

        private double ZAulPos
        {
            get
            {
                return this.HardWare.ZAulPos;
            }
        }

        private double UAulPos
        {
            get
            {
                return this.HardWare.UAulPos;
            }
        }

        private double BAulPos
        {
            get
            {
                return this.HardWare.BAulPos;
            }
        }

        private double CAulPos
        {
            get
            {
                return this.HardWare.CAulPos;
            }
        }

        private double DAulPos
        {
            get
            {
                return this.HardWare.DAulPos;
            }
        }

        private double AAulPos
        {
            get
            {
                return this.HardWare.AAulPos;
            }
        }

        /// <summary>
        /// States of one axis's homing. T1 starts on the sensor: back off until release, delay,
        /// stop, approach slowly, stop on it. T2 starts off the sensor: fast approach, stop, back
        /// off until release, delay, stop, slow approach, stop. Over is the end, and None means the
        /// axis is not homing.
        /// </summary>
        private enum HomeTask_Enum
        {
            None,
            Ready,
            _T1_MoveBack_WaitOrgMiss_1,
            _T1_MoveBack_DelayAftWaitOrgMiss_2,
            _T1_MoveBack_WaitMotionDone_3,
            _T1_MoveOrgLow_4,
            _T1_MoveOrgLow_WaitMotionDone_5,
            _T2_MoveOrgHigh_1,
            _T2_MoveOrgHigh_WaitMotionDone_2,
            _T2_MoveBack_WaitOrgMiss_3,
            _T2_MoveBack_DelayAftWaitOrgMiss_4,
            _T2_MoveBack_WaitMotionDone_5,
            _T2_MoveOrgLow_6,
            _T2_MoveOrgLow_WaitMotionDone_7,
            Over
        }

        /// <summary>
        /// One axis value of a path line; axisnum follows the 1 to 8 numbering.
        /// </summary>
        private class axisdata
        {
            public short axisnum = 1;
            public double pos = 0.0;
        }

        /// <summary>
        /// One path segment built from a G1 PART line. The constructor sets CutSpeed and USpeed to
        /// 1. MaxSpeed stays 0 unless the line has MA, and KnifeOffset stays false unless it has
        /// KO.
        /// </summary>
        private class _CUT_Msg
        {
            public List<GCodeRun.axisdata> Axisdatalist = new List<GCodeRun.axisdata>();
            public double CutSpeed = 0.0;
            public double jiupAngle = 0.0;
            public double MaxSpeed = 0.0;
            public bool KnifeOffset = false;
            public int PartNum = 0;
            public int PointNum = 0;
            public double USpeed = 0.0;

            public _CUT_Msg()
            {
                this.Axisdatalist.Clear();
                this.CutSpeed = 1.0;
                this.USpeed = 1.0;
                this.KnifeOffset = false;
                this.PartNum = 0;
                this.PointNum = 0;
                this.jiupAngle = 0.0;
            }
        }

        /// <summary>
        /// Pre-parsed path. ReadLine is its first line and ReadEndLine the first line after it.
        /// addOver is set before the entry is published.
        /// </summary>
        private class _CutList_BefList_DataInfo
        {
            public bool addOver = false;
            public List<GCodeRun._CUT_Msg> CutList = new List<GCodeRun._CUT_Msg>();
            public int ReadEndLine = 0;
            public int ReadLine = 0;
            public double _Cut_MaxAcc = 0.0;
            public double _Cut_MaxVel = 0.0;

            public _CutList_BefList_DataInfo()
            {
                this.CutList = new List<GCodeRun._CUT_Msg>();
                this.addOver = false;
            }
        }
    }
}
