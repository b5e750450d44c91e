/*
 * Part of the CutCtrl cutting-machine controller that holds Modbus exchange flags, read-only views
 * of hardware, task and parameter state, file-path helpers, alarm-bit helpers, and the periodic
 * system timer handler. The properties pass through to the static HardWare, Global, TaskList and
 * parameter-list objects, so they always reflect the latest shared values rather than cached
 * copies. SysTimer_Elapsed runs under a lock on every tick. It advances waiting cut-task states,
 * rebuilds the cutting list, times the vacuum close, regulates vacuum frequency from measured
 * pressure, then refreshes lamps and alarms and publishes status for the touch screen.
 */
using AdToModbus;
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.Windows;
using System.Diagnostics;

namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// Picture-box sizes for the main view, the preview and the DuiGe view; they are plain
        /// public values with no logic attached.
        /// </summary>
        public int PicBoxWidth;
        public int PicBoxHeight;
        public int PicBoxWidth_Preview;
        public int PicBoxHeight_Preview;
        public int PicBoxWidth_DuiGe;
        public int PicBoxHeight_DuiGe;
        /// <summary>
        /// Static fields like this one are shared by every CutCtrl instance, unlike the instance
        /// fields around them.
        /// </summary>
        public static HistoryInfo CurHistoryInfo = null;
        public static bool Test = false;
        public CurrentOperMode CurOperMode = CurrentOperMode.File;
        public static OneCutData CurFileData_Show = null;
        public static OneCutData CurFileData_Duibi = null;
        /// <summary>
        /// Main file data in use; NumOfLocus and the timer read it, and each timer tick copies this
        /// reference into CurFileData_DuiGe.
        /// </summary>
        public OneCutData CurFileData = null;
        public OneCutData CurFileData_Preview = null;
        public OneCutData CurFileData_DuiGe = null;
        public static OneCutData TestDuiChen = null;
        public OneCutData SplineTest_FileData = null;
        public OneCutData RemoveRepetLineTest_FileData = null;
        public int RemoveRepetLineTest_LocusIndex = 0;
        public static HardWareSet HardWare = null;
        public static TCPModbus Modbus = null;
        public static TCPModbus_Vaccum Modbus_Vaccum = null;
        public static ModbusClient_Vaccum_New ModbusTcpClient_Vaccum = null;
        public FormShow FormShowCtrl = null;
        /// <summary>
        /// Flags named YPtoPC carry requests coming in over Modbus, one per button or command; all
        /// of them start false.
        /// </summary>
        public bool Modbus_YPtoPC_XPptpBtn = false;
        public bool Modbus_YPtoPC_XNptpBtn = false;
        public bool Modbus_YPtoPC_YPptpBtn = false;
        public bool Modbus_YPtoPC_YNptpBtn = false;
        public bool Modbus_YPtoPC_StartBtn = false;
        public bool Modbus_YPtoPC_CancelBtn = false;
        public bool Modbus_YPtoPC_VaccumBtn = false;
        public bool Modbus_YPtoPC_MacORG_Btn = false;
        public bool Modbus_YPtoPC_CBeltORG_Btn = false;
        public bool Modbus_YPtoPC_LastCutOrg_Btn = false;
        public bool Modbus_YPtoPC_AlarmReset_Btn = false;
        public bool Modbus_YPtoPC_MacORGOnly_Btn = false;

        /// <summary>
        /// The _Syn variants form a separate group of conveyor-belt button flags from the plain
        /// ones above.
        /// </summary>
        public bool Modbus_YPtoPC_CBeltCW_LowBtn = false;
        public bool Modbus_YPtoPC_CBeltCCW_LowBtn = false;
        public bool Modbus_YPtoPC_CBeltCW_FastBtn = false;
        public bool Modbus_YPtoPC_CBeltCCW_FastBtn = false;
        public bool Modbus_YPtoPC_CBeltCW_LowBtn_Syn = false;
        public bool Modbus_YPtoPC_CBeltCCW_LowBtn_Syn = false;
        public bool Modbus_YPtoPC_CBeltCW_FastBtn_Syn = false;
        public bool Modbus_YPtoPC_CBeltCCW_FastBtn_Syn = false;

        public bool Modbus_YPtoPC_Code_CutPlastic = false;
        public bool Modbus_YPtoPC_Code_IntakeValve = false;
        public bool Modbus_YPtoPC_Code_IntakeValve_Open = false;
        public bool Modbus_YPtoPC_Code_IntakeValve_Close = false;
        public bool Modbus_YPtoPC_Code_GrindingwheelMove = false;
        public bool Modbus_YPtoPC_Code_GrindingwheelMove_Open = false;
        public bool Modbus_YPtoPC_Code_GrindingwheelMove_Close = false;
        public bool Modbus_YPtoPC_Code_Pubch = false;
        public bool Modbus_YPtoPC_Code_UAxis = false;
        public bool Modbus_YPtoPC_Code_ZAxis_MoveP_Low = false;
        public bool Modbus_YPtoPC_Code_ZAxis_MoveP_High = false;
        public bool Modbus_YPtoPC_Code_Grind = false;
        public bool Modbus_YPtoPC_Code_Knife = false;
        public bool Modbus_YPtoPC_Code_Knife_Up = false;
        public bool Modbus_YPtoPC_Code_Knife_Down = false;
        public bool Modbus_YPtoPC_Code_Platen = false;
        public bool Modbus_YPtoPC_Code_Platen_Up = false;
        public bool Modbus_YPtoPC_Code_Platen_Down = false;
        public bool Modbus_YPtoPC_CBeltCW = false;
        public bool Modbus_YPtoPC_CBeltCCW = false;
        public bool Modbus_YPtoPC_CBeltStop = false;
        public bool Modbus_YPtoPC_LockPlaten = false;
        public bool Modbus_YPtoPC_PunchMotor = false;
        public bool Modbus_YPtoPC_PunchCylinder = false;
        public bool Modbus_YPtoPC_GrindCylinder = false;

        /// <summary>
        /// Flags named PCtoYP are the values sent back as lamp and state outputs; some of them are
        /// refreshed by the timer handler when a touch screen is configured.
        /// </summary>
        public bool Modbus_PCtoYP_StartBtn_Lamp = false;
        public bool Modbus_PCtoYP_CancelBtn_Lamp = false;
        public bool Modbus_PCtoYP_VaccumBtn_Lamp = false;
        /// <summary>
        /// Set each tick to true only when Homestatus is HomeStatusEnum.Init.
        /// </summary>
        public bool Modbus_PCtoYP_MacORG_Ready_Lamp = false;

        public bool Modbus_PCtoYP_CBeltCW_LowBtn_Lamp = false;
        public bool Modbus_PCtoYP_CBeltCCW_LowBtn_Lamp = false;
        public bool Modbus_PCtoYP_CBeltCW_FastBtn_Lamp = false;
        public bool Modbus_PCtoYP_CBeltCCW_FastBtn_Lamp = false;
        /// <summary>
        /// Follows Modbus_YPtoPC_High_Low_Change on every tick while
        /// FactoryParaList.TouchScreenExit is true.
        /// </summary>
        public bool Modbus_JogSpeedChange_Lamp = false;
        public bool Modbus_PCtoYP_CBelt_IsCanRun = false;
        const int XLOSEDIS = 50;
        const int YLOSEDIS = 50;
        const int ZLOSEDIS = 15;
        const int ULOSEDIS = 100;
        const double ELN_DIS = 5d;
        /// <summary>
        /// Toggled by Modbus_Modbus_PCtoYP_CommunicationTest_Lamp_Flicker on each tick.
        /// </summary>
        public bool Modbus_PCtoYP_CommunicationTest_Lamp = false;
        public float Modbus_PCtoYP_UAxis_Speed = 0;
        /// <summary>
        /// Holds the integer value of m_curTask; ErrorMsg and WarndMsg below hold Global.curInfo
        /// and Global.curInfoWarn the same way.
        /// </summary>
        public int Modbus_PCtoYP_SysState = 0;
        public int Modbus_PCtoYP_ErrorMsg = 0;
        public int Modbus_PCtoYP_WarndMsg = 0;

        public int Modbus_YPtoPC_GetFrequency = 0;
        public bool Modbus_YPtoPC_IsRunning = false;
        public bool Modbus_YPtoPC_IsFault = false;
        public int Modbus_YPtoPC_AlarmMsg = 0;

        /// <summary>
        /// Target frequency value for the PC-to-panel direction; it starts at zero.
        /// </summary>
        public int Modbus_PCtoYP_SetFrequency = 0;

        public bool Modbus_PCtoYP_StartVaccum = false;
        public bool Modbus_PCtoYP_StopVaccum = false;

        double speedlow = 0;
        double speedhigh = 0;
        JobSheet m_FirJob = null;
        public double curspeed = 0;
        JobSheet jsthread = null;
        IniFile LastOrginifile = null;
        double xypputask_sx = 0;
        double xypputask_sy = 0;
        double xypputask_ex = 0;
        double xypputask_ey = 0;
        MyTimer _mainProc = null;
        double moveMinX = 0;
        double moveMinY = 0;
        double moveMaxX = 0;
        double moveMaxY = 0;
        double cutMinX = 0;
        double cutMinY = 0;
        double cutMaxX = 0;
        double cutMaxY = 0;
        CheckPikesInfo m_curCheckPikesInfo = null;
        double zangletask_grand = 0;
        double zangletask_org = 0;
        double zpputask_cross = 0;
        double zpputask_org = 0;
        double zpputask_ppu = 0;
        int m_Debug_GrandTest_GrandNum = 0;
        #region 运动控制库函数
        #region 实时读取值
        /// <summary>
        /// Static pass-through to Global.errorRet, so it shows whatever code the last call stored
        /// there.
        /// </summary>
        public static short ErrorCodeRet
        {
            get
            {
                return Global.errorRet;
            }
        }
        /// <summary>
        /// Milliseconds still to wait before the vacuum counts as closed, computed in the timer as
        /// closeWaitMs minus elapsed time. It goes negative on the tick that ends the wait and then
        /// stops updating, because IsVaccumCloseing turns false.
        /// </summary>
        public int ForTheRestOfVaccumCloseWaitTime
        {
            get
            {
                return  m_forTheRestOfVaccumCloseWaitTime;
            }
        }
        /// <summary>
        /// Origin X of the current bed, read live from TaskList; CutOrgY, CutAngle and CutScale
        /// follow the same pattern.
        /// </summary>
        public double CutOrgX
        {
            get
            {
                return TaskList.CutIndex_CurBedOrgX;
            }
        }
        public double CutOrgY
        {
            get
            {
                return TaskList.CutIndex_CurBedOrgY;
            }
        }
        public double CutAngle
        {
            get
            {
                return TaskList.CutIndex_CurBedAngle;
            }
        }
        public double CutScale
        {
            get
            {
                return TaskList.CutIndex_CurBedScale;
            }
        }
        //速度
        public double X_Vel
        {
            // Axes are addressed by number: X=1, Y=2, Z=3, U=4, and A to D are 5 to 8. The
            // acceleration and mode properties and the timer's U-speed check use the same mapping.
            get
            {
                return HardWare.AX_GetVel(1);
            }
        }
        public double Y_Vel
        {
            get
            {
                return HardWare.AX_GetVel(2);
            }
        }
        public double Z_Vel
        {
            get
            {
                return HardWare.AX_GetVel(3);
            }
        }
        /// <summary>
        /// U has two readings: U_Vel_Set returns the commanded velocity from AX_GetSetVel_U, and
        /// U_Vel returns the measured one from AX_GetVel_U.
        /// </summary>
        public double U_Vel_Set
        {
            get
            {
                return HardWare.AX_GetSetVel_U(4);
            }
        }
        public double U_Vel
        {
            get
            {
                return HardWare.AX_GetVel_U(4);
            }
        }
        public double A_Vel
        {
            get
            {
                return HardWare.AX_GetVel(5);
            }
        }
        public double B_Vel
        {
            get
            {
                return HardWare.AX_GetVel(6);
            }
        }
        public double C_Vel
        {
            get
            {
                return HardWare.AX_GetVel(7);
            }
        }
        public double D_Vel
        {
            get
            {
                return HardWare.AX_GetVel(8);
            }
        }
        //加速度
        public double X_Acc
        {
            // Acceleration is read per call from the hardware with the same axis numbers as the
            // velocities.
            get
            {
                return HardWare.AX_GetAcc(1);
            }
        }
        public double Y_Acc
        {
            get
            {
                return HardWare.AX_GetAcc(2);
            }
        }
        public double Z_Acc
        {
            get
            {
                return HardWare.AX_GetAcc(3);
            }
        }
        public double U_Acc
        {
            get
            {
                return HardWare.AX_GetAcc(4);
            }
        }
        public double A_Acc
        {
            get
            {
                return HardWare.AX_GetAcc(5);
            }
        }
        public double B_Acc
        {
            get
            {
                return HardWare.AX_GetAcc(6);
            }
        }
        public double C_Acc
        {
            get
            {
                return HardWare.AX_GetAcc(7);
            }
        }
        public double D_Acc
        {
            get
            {
                return HardWare.AX_GetAcc(8);
            }
        }
        //速度模式
        public AxisMoveType X_Mode
        {
            get
            {
                // The PTP starting value only gives the ref argument a value. A return code of 0
                // means the mode was read, and any other code yields AxisMoveType.None.
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(1, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        public AxisMoveType Y_Mode
        {
            get
            {
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(2, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        public AxisMoveType Z_Mode
        {
            get
            {
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(3, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        public AxisMoveType U_Mode
        {
            get
            {
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(4, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        public AxisMoveType A_Mode
        {
            get
            {
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(5, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        public AxisMoveType B_Mode
        {
            get
            {
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(6, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        public AxisMoveType C_Mode
        {
            get
            {
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(7, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        public AxisMoveType D_Mode
        {
            get
            {
                AxisMoveType curMode = AxisMoveType.PTP;
                if (HardWare.AX_GetMoveMode(8, ref curMode) == 0)
                    return curMode;
                else
                    return AxisMoveType.None;
            }
        }
        /// <summary>
        /// Static form of CutAngle, reading the same TaskList value.
        /// </summary>
        public static double CurCutAngle
        {
            get
            {

                return TaskList.CutIndex_CurBedAngle;
            }
        }
        public static double CurCutLocusIndex
        {
            get
            {
                // The +1 turns the zero-based locus index into a one-based number, so index 0
                // reports 1.
                return TaskList.CutIndex_Locus + 1;
            }
        }
        public static double CurCutScaleX
        {
            get
            {
                // Scale is the ratio Set/Norm, for example 1002/1000 gives 1.002. When either
                // value is zero, 1 is returned so the cut stays unscaled and a zero divisor is
                // avoided.
                if (SimpleParaList.Scale_X_Set != 0 && SimpleParaList.Scale_X_Norm != 0 && SimpleParaList.Scale_X_Set != double.NaN)
                {
                    if (SimpleParaList.Scale_X_Norm == double.NaN) return 1;
                    return SimpleParaList.Scale_X_Set / SimpleParaList.Scale_X_Norm;
                }
                return 1;
            }
        }
        public static double CurCutScaleY
        {
            get
            {
                // The Y scale follows the same ratio and fallback rules as CurCutScaleX.
                if (SimpleParaList.Scale_Y_Set != 0 && SimpleParaList.Scale_Y_Norm != 0 && SimpleParaList.Scale_Y_Set != double.NaN)
                {
                    if (SimpleParaList.Scale_Y_Norm == double.NaN) return 1;
                    return SimpleParaList.Scale_Y_Set / SimpleParaList.Scale_Y_Norm;
                }
                return 1;
            }
        }
        public static string JobListPath
        {
            get
            {
                // The directory is created on demand. If creation throws, the message is stored as
                // a file IO alarm with FIleIOErrorIndex 9, and the file path is still returned.
                string filepath = Application.StartupPath + @"\" + Global.Directory_SysIni;
                try
                {
                    if (!Directory.Exists(filepath))
                        Directory.CreateDirectory(filepath);
                }
                catch (Exception ex)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    FIleIOErrorIndex = 9;
                }
                return Application.StartupPath + @"\" + Global.Directory_SysIni + @"\JobListPath.para";
            }
        }
        public static string StandardParaName
        {
            get
            {
                // A non-empty Language.New_SamplePara overrides the stored standardParaName.
                if (Language.New_SamplePara == "")
                    return standardParaName;
                else
                    return Language.New_SamplePara;
            }
        }
        public static string ParaPath
        {
            get
            {
                // Same create-on-demand pattern as JobListPath, with FIleIOErrorIndex 10 marking
                // this location; the path is returned even when creation failed.
                string filePath = Application.StartupPath + @"\" + Global.Directory_Para;
                try
                {
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                }
                catch (Exception ex)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    FIleIOErrorIndex = 10;
                }
                return filePath;
            }
        }
        public static string StandardParaNamePath
        {
            get
            {
                // Ensures both the parameter directory and the standard parameter file exist,
                // writing the file from SimpleParaList when it is missing. On any exception it
                // raises the IO alarm with index 11 and returns an empty string, so callers must
                // allow for "".
                try
                {
                    string filePath1 = Application.StartupPath + @"\" + Global.Directory_Para;
                    if (!Directory.Exists(filePath1))
                    {
                        Directory.CreateDirectory(filePath1);
                    }

                    string filePath = Application.StartupPath + @"\" + Global.Directory_Para + @"\" + StandardParaName;
                    if (!File.Exists(filePath))
                    {
                        SimpleParaList.WriteFile(filePath);
                    }
                    return filePath;
                }
                catch (Exception ex)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    FIleIOErrorIndex = 11;
                }
                return "";
            }
        }
        public static double XPosDifference
        {
            get
            {
                // Absolute gap between commanded and actual X position; a command of 100.0 with an
                // actual of 99.6 gives 0.4. Y and Z below work the same way.
                return Math.Abs(HardWare.XCmdPos - HardWare.XAulPos);
            }
        }
        public static double YPosDifference
        {
            get
            {
                return Math.Abs(HardWare.YCmdPos - HardWare.YAulPos);
            }
        }
        public static double ZPosDifference
        {
            get
            {
                return Math.Abs(HardWare.ZCmdPos - HardWare.ZAulPos);
            }
        }
        public int NumOfLocus
        {
            get
            {
                // Returns 0 when no file is loaded or the file has no locus list, so callers need
                // no null checks.
                if (CurFileData == null || CurFileData.LocusList == null)
                    return 0;
                return CurFileData.LocusList.Count;
            }
        }
        public string CutFileDirectory
        {
            get
            {
                // Read from the Manager_CutFile singleton on every access.
                return Manager_CutFile.GetInstance().FileDirectory;
            }
        }
        /// <summary>
        /// 是否打开一些测试窗口
        /// </summary>
        public bool OpenDIOTest(bool isopen)
        {
            // Entering IOTest is allowed only from Space, Ready or Error; in any other task the
            // request returns false and m_curTask stays unchanged. Leaving always succeeds and
            // goes back to Ready when homing reached Init, otherwise to Space.
            if (isopen)
            {
                if (m_curTask == SysRunStatus.Space || m_curTask == SysRunStatus.Ready || m_curTask == SysRunStatus.Error)
                {
                    m_curTask = SysRunStatus.IOTest;//设置特定的任务
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
                return true;
            }
        }
        public bool OpenFactoryPara(bool isopen)
        {
            // Factory parameters share the IOTest gate, so opening them also blocks other tasks
            // until they are closed with false.
            return OpenDIOTest(isopen);
        }
        //硬件信息
        public GR_State GState
        {
            get
            {
                // Reads the static G_State of HardWareSet rather than the HardWare instance.
                return HardWareSet.G_State;
            }
        }
        public bool XState
        {
            get
            {
                return HardWare.XStatus;
            }
        }
        public bool YState
        {
            get
            {
                return HardWare.YStatus;
            }
        }
        public bool ZState
        {
            get
            {
                return HardWare.ZStatus;
            }
        }
        public bool UState
        {
            get
            {
                return HardWare.UStatus;
            }
        }
        public bool AState
        {
            get
            {
                return HardWare.AStatus;
            }
        }
        public bool BState
        {
            get
            {
                return HardWare.BStatus;
            }
        }
        public bool CState
        {
            get
            {
                return HardWare.CStatus;
            }
        }
        public bool DState
        {
            get
            {
                return HardWare.DStatus;
            }
        }
        /// <summary>
        /// Last error codes reported by the motion card, kept in Global; the other entries give
        /// per-axis codes.
        /// </summary>
        public uint LastErrorMsgOfMotionCard_GM
        {
            get
            {
                return Global.LastErrorMsgOfMotionCard_GM;
            }
        }
        public uint LastErrorMsgOfMotionCard_X
        {
            get
            {
                return Global.LastErrorMsgOfMotionCard_X;
            }
        }
        public uint LastErrorMsgOfMotionCard_Y
        {
            get
            {
                return Global.LastErrorMsgOfMotionCard_Y;
            }
        }
        public uint LastErrorMsgOfMotionCard_Z
        {
            get
            {
                return Global.LastErrorMsgOfMotionCard_Z;
            }
        }
        public uint LastErrorMsgOfMotionCard_U
        {
            get
            {
                return Global.LastErrorMsgOfMotionCard_U;
            }
        }

        public int GetLastBed
        {
            get
            {
                // One-based bed number from the zero-based TaskList.CutIndex_Bed.
                return TaskList.CutIndex_Bed + 1;
            }
        }
        public int GetLastLocus
        {
            get
            {
                return TaskList.CutIndex_Locus + 1;
            }
        }
        public MeatureDisTask CurMeatureDisTask
        {
            get
            {
                return curMeatureDisTask;
            }
        }
        public PromptInfo CurPromptInfo
        {
            get
            {
                return curPromptInfo;
            }
        }
        public Info CurInfo
        {
            get
            {
                return Global.curInfo;
            }
        }
        public string CurGuGaoApiErrorRtn
        {
            get
            {
                return Global.GuGaoApiErrorRtn;
            }
        }
        public InfoWarn CurInfoWarn
        {
            get
            {
                return Global.curInfoWarn;
            }
        }
        /// <summary>
        /// Resets the current alarm to Info.Space; InfoWarnClear does the same for the warning.
        /// </summary>
        public void InfoClear()
        {
            Global.curInfo = Info.Space;
        }
        public void InfoWarnClear()
        {
            Global.curInfoWarn = InfoWarn.Space;
        }
        public bool IsCbeltRuning
        {
            get
            {
                // The belt counts as running while either direction output (CW or CCW) is on.
                return HardWareSet.DO_CBelt_MoveCW.Value || HardWareSet.DO_CBelt_MoveCCW.Value;
            }
        }

        public bool IsCbeltCanRun
        {
            get
            {
                // A head cylinder set to report its up position through a DI blocks the belt until
                // that DI is on. This applies to the knife always and to the punch only when
                // FactoryParaList.PunchExit is set.
                if ((SystemParaList.KnifeCylinderUpMode == CylinderMode.DI && !HardWareSet.DI_Head_Knife_UPPos.Value) ||
                    (FactoryParaList.PunchExit && SystemParaList.PunchCylinderUpMode == CylinderMode.DI && !HardWareSet.DI_Head_PuncheHole_UPPos.Value))
                {
                    return false;
                }
                // When vacuum is not allowed during belt moves, the belt also waits while the
                // vacuum is closing. With WheelCtrl belt control, it also waits while the vacuum
                // is running.
                if (!FactoryParaList.IsCanVaccumWhenCBed)
                {
                    if (IsVaccumCloseing) return false;
                    if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.WheelCtrl && isVaccumRunning())
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public bool IsTidyTableCanRun
        {
            get
            {
                // Only when the synchronous move button DI is on does the tidy table inherit the
                // belt's interlocks; otherwise it may always run.
                if (HardWareSet.DI_TidyTable_SynMoveBtn.Value)
                    return IsCbeltCanRun;
                return true;
            }
        }
        public bool IsFeedTableCanRun
        {
            get
            {
                // Same rule as IsTidyTableCanRun, keyed on the feed table's synchronous move DI.
                if (HardWareSet.DI_FeedTable_SynMoveBtn.Value)
                    return IsCbeltCanRun;
                return true;
            }
        }

        public bool IsAxisCanRun
        {
            get
            {
                // Same head-up interlock as IsCbeltCanRun, without the vacuum rules.
                if ((SystemParaList.KnifeCylinderUpMode == CylinderMode.DI && !HardWareSet.DI_Head_Knife_UPPos.Value) ||
                    (FactoryParaList.PunchExit && SystemParaList.PunchCylinderUpMode == CylinderMode.DI && !HardWareSet.DI_Head_PuncheHole_UPPos.Value))
                {
                    return false;
                }
                return true;
            }
        }
        private void GcodeRun(int num)
        {
            // The done flag is cleared before G_Run starts, so a later check of m_gcodeMotionDone
            // refers to this run rather than a previous one.
            m_gcodeMotionDone = false;
            HardWareSet.G_Run();
        }
        public void TestTimer()
        {
            // Forwards to HardWareSet.G_Test.
            HardWareSet.G_Test();
        }
        #endregion
        #endregion

        #region 报警码
        /// <summary>
        /// Sets or clears one bit of a 32-bit alarm word. Any non-zero value sets the bit, and zero
        /// ANDs with the inverted mask. Example: code 3, value 0, mask 8 (binary 1000), inverted,
        /// so bit 3 is cleared and the other bits stay. C# uses only the low five bits of the shift
        /// count for uint.
        /// </summary>
        void LoadAlarmCode(ref uint alarmCodeList, int code, int value)
        {
            uint listValue = 0;
            if (value == 0)
            {
                listValue = 1u << code;
                listValue = ~listValue;
                alarmCodeList = alarmCodeList & listValue;
            }
            else
            {
                listValue = 1u << code;
                alarmCodeList = alarmCodeList | listValue;
            }
        }
        /// <summary>
        /// Shifts the word right by code and tests the lowest bit. Example: word 10 (binary 1010),
        /// code 1, shifts to 101, and AND 1 gives true.
        /// </summary>
        bool ReadAlarmCode(uint alarmCodeList, int code)
        {
            uint listValue = 0;
            alarmCodeList = alarmCodeList >> code;
            listValue = alarmCodeList & 1;
            if (listValue == 0) return false;
            else return true;
        }
        /// <summary>
        /// Maps an Info value to a severity band: 0–999 gives 1, 1000–1999 gives 2, 2000–2999 gives
        /// 3, exactly -1 gives 4, and anything else (3000 and up, or other negatives) gives 5.
        /// Example: 1500 gives 2.
        /// </summary>
        int InfoLevel(Info info)
        {
            int num = (int)info;
            if (num >= 0 && num < 1000)
                return 1;
            else if (num >= 1000 && num < 2000)
                return 2;
            else if (num >= 2000 && num < 3000)
                return 3;
            else if (num == -1)
                return 4;
            else
                return 5;
        }
        #endregion
        #region 系统控制

        /// <summary>
        /// Periodic handler. The lock keeps ticks that overlap on pool threads from interleaving
        /// changes to the cut and task state. It also sets isUMoveNomal when the U speed exceeds
        /// KnifeShock_Normal*KnifeShock_LowSpeed/100-100; for example 3000 and 50 give a threshold
        /// of 1400.
        /// </summary>
        private void SysTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (systimeLock)
            {
                if (m_curCutTask == CutTaskEnum.T9_CutCloth_WaitLoad)
                {
                    // Leaves the wait once the G-code buffer is no longer loading the very index
                    // this task waits for, then resumes CutTask with a Yes feedback.
                    if (!(HardWareSet.GMShandle.GcodeBufferList_IsLoading && HardWareSet.GMShandle.GcodeBufferList_IsLoadingIndex == HardWareSet.GMShandle.GcodeBufferList_WaitingIndex))
                    {
                        m_curCutTask = CutTaskEnum.T9_CutCloth_Load;
                        CutTask(CutTaskFeedBackEnum.Yes);
                        if (IsLog)
                            LogWhole.log.Debug("----------WaitLoadLocus  Over:" + HardWareSet.GMShandle.GcodeBufferList_WaitingIndex);
                    }
                }
                //数据绑定默认为最新的数据
                CurFileData_DuiGe = CurFileData;
                // The DuiGe view is rebound to the current file data and zoom on every tick, so it
                // always follows the latest load.
                FormShowCtrl.m_zoomInScale_DuiGe = MachineParaList.DuiGeShow_ZoomScale;
                //判断刀重合状态
                if (Math.Abs(HardWare.AX_GetVel_U(4)) > SimpleParaList.KnifeShock_Normal * SimpleParaList.KnifeShock_LowSpeed / 100 - 100)
                    isUMoveNomal = true;
                else
                    isUMoveNomal = false;

                //界面DI状态处理
                TaskDIControl();
                // ClothMaxNum tracks the locus count of the loaded file; with CutProcess.CutAll,
                // EndCutNum is then set to it so the whole file is cut.
                if (CurFileData != null && CurFileData.LocusList != null)
                {
                    SimpleParaList.ClothMaxNum = CurFileData.LocusList.Count;
                }
                if (SimpleParaList.CutProcess == CutProcess.CutAll)
                {
                    SimpleParaList.EndCutNum = SimpleParaList.ClothMaxNum;
                }
                //清空切割序列
                if (m_curTask == SysRunStatus.Cutting)
                {
                    // The cutting list is built only while it is empty, so it is filled once per
                    // cutting run. The first job is always taken if it has data. The following
                    // jobs are taken while they are linked with HebingCut.
                    if (SomeFile_CuttingList.Count == 0 && JobList.Count > 0)
                    {
                        //绑定第一个铺布单数据
                        if (JobList[0].FileData != null)
                            SomeFile_CuttingList.Add(JobList[0].FileData.ID);
                        //绑定其他铺布单数据
                        for (int i = 1; i < JobList.Count; i++)
                        {
                            // A job linked by HebingCut with no file data is skipped without
                            // ending the scan; the first job with any other relation ends it.
                            if (JobList[i].CurRelation == ListRelation.HebingCut)
                            {
                                if (JobList[i].FileData != null)
                                    SomeFile_CuttingList.Add(JobList[i].FileData.ID);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Outside Cutting the list is emptied, so the next cutting run builds it again
                    // from the current JobList.
                    SomeFile_CuttingList.Clear();
                }
                //回升真空状态判断
                if (m_curCutTask == CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst)
                {
                    // Holds this interim state for at least 1000 ms, then moves to the plain wait
                    // state and stops the stopwatch.
                    if (WaitVacuumMoveNomal_ChangeToFalse.ElapsedMilliseconds > 1000)
                    {
                        m_curCutTask = CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel;
                        WaitVacuumMoveNomal_ChangeToFalse.Stop();
                    }
                }
                if (m_curTask == SysRunStatus.Cutting && m_curCutTask == CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel)
                {
                    // Once the vacuum reports normal, the alarm is cleared and the cut task saved
                    // in m_curCutTask_Last is restored and resumed.
                    if (isVaccumRunNormal())
                    {
                        Global.curInfo = Info.Space;
                        m_curCutTask = m_curCutTask_Last;
                        CutTask(CutTaskFeedBackEnum.Yes);
                    }
                }
                if (m_curTask == SysRunStatus.Debug_BedRange && m_Debug_BedRangeTask == Debug_BedRangeEnum.WaitPowerOn)
                {
                    // The bed-range debug run waits here until the PC power-on DI reports on.
                    if (HardWareSet.DI_PC_PowerON.Value)
                        RunTask_Debug_BedRange();
                }
                //真空状态判断                
                if (MachineParaList.isPressDI)//面板模式
                {
                    
                }
                //关闭真空
                else
                {
                    // The automatic close sequence applies only when a belt control style is
                    // configured and vacuum is not allowed during belt moves.
                    if (FactoryParaList.CBeltCtrlStyle != CBeltControlStyle.None && !FactoryParaList.IsCanVaccumWhenCBed)
                    {
                        if (IsVaccumCloseing)
                        {
                            {
                                long elapsedMs = Watch_Time_VaccumCloseing.ElapsedMilliseconds;
                                // Wait shrinks as the cut air-pressure level drops below 7.
                                // Example: 7Level 7000, AirPressCut 5, DownTime 500 gives
                                // 7000-2*500 = 6000 ms; at 2500 ms elapsed, 3500 ms remain.
                                int closeWaitMs = MachineParaList.VaccumCloseWaitTime_7Level - (7 - SimpleParaList.AirPressCut) * MachineParaList.VaccumCloseWaitTime_DownTime;
                                m_forTheRestOfVaccumCloseWaitTime = (int)(closeWaitMs - elapsedMs);
                                if (elapsedMs > closeWaitMs)
                                {
                                    IsVaccumCloseing = false;
                                    // When the cut task was waiting only for the vacuum to stop
                                    // before changing beds, it advances to T11_MarkNextBedOrg_Load
                                    // and resumes.
                                    if (m_curCutTask == CutTaskEnum.T12_ChangeBed_Bef_WaitVaccumStop)
                                    {
                                        Global.curInfo = Info.Space;
                                        m_curCutTask = CutTaskEnum.T11_MarkNextBedOrg_Load;
                                        CutTask(CutTaskFeedBackEnum.Yes);
                                    }
                                }
                            }
                        }

                        // m_vaccumCloseing latches, so VaccumCloseing() is called once per stop;
                        // it is released as soon as the vacuum runs again.
                        if (!isVaccumRunning() && !m_vaccumCloseing)
                        {
                            m_vaccumCloseing = true;
                            VaccumCloseing();
                        }
                        if (isVaccumRunning()) m_vaccumCloseing = false;
                    }
                }
                //写入真空频率

                if (m_curTask == SysRunStatus.Cutting && ModbusTcpClient_Vaccum != null && ModbusTcpClient_Vaccum.Vaccum_Set_CtrlVaccum == 1 && MachineParaList.isPressDI ||//切割状态

                    (m_curTask == SysRunStatus.Debug_YaLiHengDing && isTestingYaLiHengDing))//牙笏恒定状态
                {
                    int AdjustPeriod = 1000;//调整时间
                    int adjustFlux = 100;//压力控制误差

                    // The outer block runs either while cutting with vacuum control set to 1 in
                    // panel mode, or during the pressure-constant debug test, because && binds
                    // tighter than ||. Adjustment happens only once the actual frequency is within
                    // 10 of the set frequency.
                    if (ModbusTcpClient_Vaccum != null && (Math.Abs(ModbusTcpClient_Vaccum.Vaccum_Get_Frequency - ModbusTcpClient_Vaccum.Vaccum_Set_Frequency) < 10))
                    {
                        if (!PressForever.IsRunning)
                        {
                            PressForever.Reset();
                            PressForever.Start();
                        }
                        // The frequency must hold near target for VaccumPress_ChangeTime seconds
                        // before one adjustment step is made.
                        if (PressForever.ElapsedMilliseconds > MachineParaList.VaccumPress_ChangeTime * 1000)
                        {
                            //写入频率
                            if (Math.Abs(VacuumPress - curSetPress) < MachineParaList.VaccumDiff)
                            {

                            }
                            else if (VacuumPress - curSetPress > MachineParaList.VaccumDiff)
                            {
                                // Pressure above the set point by more than VaccumDiff lowers the
                                // frequency one step, clamped at 0. With a step of 2, 30 becomes
                                // 28 and 1 becomes 0. The new value is sent through Set_BaudRate.
                                ModbusTcpClient_Vaccum.Vaccum_Set_Frequency = ModbusTcpClient_Vaccum.Vaccum_Set_Frequency - MachineParaList.VaccumChangeNum_Per_Period < 0 ? 0 : ModbusTcpClient_Vaccum.Vaccum_Set_Frequency - MachineParaList.VaccumChangeNum_Per_Period;
                                ModbusTcpClient_Vaccum.Set_BaudRate(ModbusTcpClient_Vaccum.Vaccum_Set_Frequency);
                            }
                            else if (VacuumPress - curSetPress < MachineParaList.VaccumDiff)
                            {
                                // Pressure below the set point raises the frequency one step,
                                // capped at VaccumMaxFrequency. With a max of 50 and a step of 2,
                                // 49 becomes 50.
                                ModbusTcpClient_Vaccum.Vaccum_Set_Frequency = ModbusTcpClient_Vaccum.Vaccum_Set_Frequency + MachineParaList.VaccumChangeNum_Per_Period > MachineParaList.VaccumMaxFrequency ? MachineParaList.VaccumMaxFrequency : ModbusTcpClient_Vaccum.Vaccum_Set_Frequency + MachineParaList.VaccumChangeNum_Per_Period;
                                ModbusTcpClient_Vaccum.Set_BaudRate(ModbusTcpClient_Vaccum.Vaccum_Set_Frequency);
                            }
                            // Restarting the timing makes the next step wait another full change
                            // period.
                            PressForever.Reset();
                        }
                    }
                    else
                    {
                        // While the drive has not reached the set frequency, timing is reset so
                        // the stable period starts over.
                        PressForever.Stop();
                        PressForever.Reset();
                    }
                }
                else
                {
                    // Outside the regulating states the timing is stopped and reset as well, so
                    // regulation starts fresh each time.
                    PressForever.Stop();
                    PressForever.Reset();
                }

                // GMRun mirrors whether the G-code runner reports Running.
                if (HardWareSet.G_State == GR_State.Running)
                    GMRun = true;
                else
                    GMRun = false;
                // Lamp, vacuum, alarm and slow-speed helpers run after the state updates above,
                // still under the lock.
                E0909_CtrlLamp();
                E0909_CtrlVaccum();

                //报警检测
                AlarmCheck();
                //灯光控制
                LampControl();
                //切刀慢速控制
                SpeedChangeLow_ORGRef();
                // Status is published for the touch panel only when one is configured, as integer
                // forms of the task, alarm and warning enums plus the U speed.
                if (FactoryParaList.TouchScreenExit)
                {
                    Modbus_Modbus_PCtoYP_CommunicationTest_Lamp_Flicker();
                    Modbus_PCtoYP_SysState = (int)m_curTask;
                    Modbus_PCtoYP_ErrorMsg = (int)Global.curInfo;
                    Modbus_PCtoYP_WarndMsg = (int)Global.curInfoWarn;
                    Modbus_PCtoYP_UAxis_Speed = (float)Uspeed;
                    Modbus_PCtoYP_MacORG_Ready_Lamp = Homestatus == HomeStatusEnum.Init ? true : false;
                    if (Modbus_YPtoPC_High_Low_Change)
                        Modbus_JogSpeedChange_Lamp = true;
                    else
                        Modbus_JogSpeedChange_Lamp = false;
                }
            }
        }
        #endregion
    }
}
