/*
 * Polls a digital IO board once per tick and gives static access to the shared G-code controller
 * GMShandle. Each tick writes the output group, reads the input group, detects the conveyor-belt
 * stop-position rising edge while a stop is awaited, and forwards every change of the listed
 * buttons and sensors to the object's DIChange_Event. The G-code members start, stop and query
 * GMShandle, and load or save programs as timestamped history files that end with one line of
 * current cutting parameters. CallbackInit attaches the M-code and DI-code callbacks, and IOInit
 * allocates the input and output objects that the tick later dereferences.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Timers;

using adtoCommon;
using CutControl.Properties;


namespace CutControl
{
    public partial class HardWareSet : Form
    {

        #region 轮询IO

        /// <summary>
        /// One polling cycle. Outputs are written before inputs are read, so anything set since the
        /// last cycle reaches the board first. When ioBoardIsOpen is false the whole cycle is
        /// skipped: no output is written, and no input state or OldValue changes.
        /// </summary>
        public void _mainProc_tick()
        {
            // Outputs and inputs use separate checks of the same flag. A write that closes the
            // board would therefore also skip the read in this same cycle.
            if (ioBoardIsOpen)
            {
                WriteDOGroup_IOCard();
            }
            if (ioBoardIsOpen)
            {
                ReadDIGroup_IOCard();

                // The stop-position value is cached in its own field pair, which is separate from
                // the OldValue tracking applied to the same input further down.
                DI_CBelt_StopPosValue = DI_CBelt_StopPos.Value;
                // The edge is acted on only while a belt stop is awaited and the belt position
                // mode is ChiLun. In any other mode this block does nothing, even though the old
                // value below keeps being tracked.
                if (Global.WaitCBeltStop && FactoryParaList.CBeltPosMode == CBeltPosModeEnum.ChiLun)
                {
                    // Acts on a rising edge only. For example, old false and new true clears the
                    // wait flag and fires the helper once. On the next tick old is true, so a
                    // sensor that stays high does not fire again.
                    if (DI_CBelt_StopPosValue && (!DI_CBelt_StopPosOldValue))
                    {
                        // The wait flag is cleared before the helper runs. A helper that starts a
                        // new wait therefore sets the flag for the next edge and does not have it
                        // cleared afterwards.
                        Global.WaitCBeltStop = false;
                        // The helper is optional. With no subscriber, the edge still clears the
                        // wait flag.
                        if (null != DI_Event_CBeltStopDIChangeHelper)
                        {
                            DI_Event_CBeltStopDIChangeHelper();
                        }
                    }

                }
                // Updated on every tick, including when no stop is awaited. A sensor that is
                // already high when waiting begins gives no edge until it drops and rises again.
                DI_CBelt_StopPosOldValue = DI_CBelt_StopPosValue;

                // 响应输入IO信号
                bool DIBool = false;


                // Same pattern for every input below: any change in either direction, high-to-low
                // as well as low-to-high, raises DIChange_Event once. OldValue is stored before
                // the event is called, so the handler sees OldValue equal to the new state. A
                // handler that must tell press from release has to read Value.
                DIBool = DI_YPlatform_StartBtn.Value;
                if (DIBool != DI_YPlatform_StartBtn.OldValue)
                {
                    DI_YPlatform_StartBtn.OldValue = DIBool;
                    // The input object passes itself to its own Instance's handler, so one handler
                    // can serve several inputs and tell them apart by the argument.
                    DI_YPlatform_StartBtn.Instance.DIChange_Event(DI_YPlatform_StartBtn);
                }

                DIBool = DI_YPlatform_CutSet.Value;
                if (DIBool != DI_YPlatform_CutSet.OldValue)
                {
                    // The debug line is written only when CutCtrl.IsLog is set. Some inputs
                    // further down raise their event without any log line.
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_CutSet");

                    DI_YPlatform_CutSet.OldValue = DIBool;
                    DI_YPlatform_CutSet.Instance.DIChange_Event(DI_YPlatform_CutSet);
                }

                DIBool = DI_YPlatform_YPDirectionBtn.Value;
                if (DIBool != DI_YPlatform_YPDirectionBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_YPDirectionBtn");

                    DI_YPlatform_YPDirectionBtn.OldValue = DIBool;
                    DI_YPlatform_YPDirectionBtn.Instance.DIChange_Event(DI_YPlatform_YPDirectionBtn);
                }

                DIBool = DI_YPlatform_YNDirectionBtn.Value;
                if (DIBool != DI_YPlatform_YNDirectionBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_YNDirectionBtn");

                    DI_YPlatform_YNDirectionBtn.OldValue = DIBool;
                    DI_YPlatform_YNDirectionBtn.Instance.DIChange_Event(DI_YPlatform_YNDirectionBtn);
                }
                DIBool = DI_YPlatform_XPDirectionBtn.Value;
                if (DIBool != DI_YPlatform_XPDirectionBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_XPDirectionBtn");

                    DI_YPlatform_XPDirectionBtn.OldValue = DIBool;
                    DI_YPlatform_XPDirectionBtn.Instance.DIChange_Event(DI_YPlatform_XPDirectionBtn);
                }

                DIBool = DI_YPlatform_XNDirectionBtn.Value;
                if (DIBool != DI_YPlatform_XNDirectionBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_XNDirectionBtn");

                    DI_YPlatform_XNDirectionBtn.OldValue = DIBool;
                    DI_YPlatform_XNDirectionBtn.Instance.DIChange_Event(DI_YPlatform_XNDirectionBtn);
                }

                DIBool = DI_YPlatform_HandBtn.Value;
                if (DIBool != DI_YPlatform_HandBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_HandBtn");

                    DI_YPlatform_HandBtn.OldValue = DIBool;
                    DI_YPlatform_HandBtn.Instance.DIChange_Event(DI_YPlatform_HandBtn);
                }

                DIBool = DI_YPlatform_TransformBtn.Value;
                if (DIBool != DI_YPlatform_TransformBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_TransformBtn");

                    DI_YPlatform_TransformBtn.OldValue = DIBool;
                    DI_YPlatform_TransformBtn.Instance.DIChange_Event(DI_YPlatform_TransformBtn);

                }

                DIBool = DI_YPlatform_CancelBtn.Value;
                if (DIBool != DI_YPlatform_CancelBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_CancelBtn");

                    DI_YPlatform_CancelBtn.OldValue = DIBool;
                    DI_YPlatform_CancelBtn.Instance.DIChange_Event(DI_YPlatform_CancelBtn);
                }

                DIBool = DI_YPlatform_PreventImpactBtn.Value;
                if (DIBool != DI_YPlatform_PreventImpactBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_PreventImpactBtn");

                    DI_YPlatform_PreventImpactBtn.OldValue = DIBool;
                    DI_YPlatform_PreventImpactBtn.Instance.DIChange_Event(DI_YPlatform_PreventImpactBtn);
                }

                DIBool = DI_YPlatform_PreventImpactBtn_2.Value;
                if (DIBool != DI_YPlatform_PreventImpactBtn_2.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_PreventImpactBtn_2");

                    DI_YPlatform_PreventImpactBtn_2.OldValue = DIBool;
                    DI_YPlatform_PreventImpactBtn_2.Instance.DIChange_Event(DI_YPlatform_PreventImpactBtn_2);
                }

                DIBool = DI_CBelt_MoveCWBtn.Value;
                if (DIBool != DI_CBelt_MoveCWBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveCWBtn");

                    DI_CBelt_MoveCWBtn.OldValue = DIBool;
                    DI_CBelt_MoveCWBtn.Instance.DIChange_Event(DI_CBelt_MoveCWBtn);
                }

                DIBool = DI_CBelt_MoveCCWBtn.Value;
                if (DIBool != DI_CBelt_MoveCCWBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveCCWBtn");

                    DI_CBelt_MoveCCWBtn.OldValue = DIBool;
                    DI_CBelt_MoveCCWBtn.Instance.DIChange_Event(DI_CBelt_MoveCCWBtn);
                }

                DIBool = DI_CBelt_MoveStopBtn.Value;
                if (DIBool != DI_CBelt_MoveStopBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveStopBtn");

                    DI_CBelt_MoveStopBtn.OldValue = DIBool;
                    DI_CBelt_MoveStopBtn.Instance.DIChange_Event(DI_CBelt_MoveStopBtn);
                }

                DIBool = DI_CBelt_ORGBtn.Value;
                if (DIBool != DI_CBelt_ORGBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_ORGBtn");

                    DI_CBelt_ORGBtn.OldValue = DIBool;
                    DI_CBelt_ORGBtn.Instance.DIChange_Event(DI_CBelt_ORGBtn);
                }

                // This same input also drives the ChiLun edge logic above through its own
                // old-value field. The two trackers update independently, so both can react in the
                // same cycle.
                DIBool = DI_CBelt_StopPos.Value;
                if (DIBool != DI_CBelt_StopPos.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_StopPos");

                    DI_CBelt_StopPos.OldValue = DIBool;
                    DI_CBelt_StopPos.Instance.DIChange_Event(DI_CBelt_StopPos);
                }

                DIBool = DI_CBelt_SizeBtn.Value;
                if (DIBool != DI_CBelt_SizeBtn.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_SizeBtn");

                    DI_CBelt_SizeBtn.OldValue = DIBool;
                    DI_CBelt_SizeBtn.Instance.DIChange_Event(DI_CBelt_SizeBtn);
                }
                // The slow foot switch raises its event without a debug log, unlike the fast one
                // below.
                DIBool = DI_CBelt_FootBtnSlow.Value;
                if (DIBool != DI_CBelt_FootBtnSlow.OldValue)
                {
                    DI_CBelt_FootBtnSlow.OldValue = DIBool;
                    DI_CBelt_FootBtnSlow.Instance.DIChange_Event(DI_CBelt_FootBtnSlow);
                }

                DIBool = DI_CBelt_FootBtnFast.Value;
                if (DIBool != DI_CBelt_FootBtnFast.OldValue)
                {
                    if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_FootBtnFast");

                    DI_CBelt_FootBtnFast.OldValue = DIBool;
                    DI_CBelt_FootBtnFast.Instance.DIChange_Event(DI_CBelt_FootBtnFast);
                }

                // The tidy-table, feed-table, power and vacuum inputs from here on follow the same
                // change pattern with no logging.
                DIBool = DI_TidyTable_MoveCW.Value;
                if (DIBool != DI_TidyTable_MoveCW.OldValue)
                {
                    DI_TidyTable_MoveCW.OldValue = DIBool;
                    DI_TidyTable_MoveCW.Instance.DIChange_Event(DI_TidyTable_MoveCW);
                }
                DIBool = DI_TidyTable_MoveCCW.Value;
                if (DIBool != DI_TidyTable_MoveCCW.OldValue)
                {
                    DI_TidyTable_MoveCCW.OldValue = DIBool;
                    DI_TidyTable_MoveCCW.Instance.DIChange_Event(DI_TidyTable_MoveCCW);
                }
                DIBool = DI_TidyTable_Stop.Value;
                if (DIBool != DI_TidyTable_Stop.OldValue)
                {
                    DI_TidyTable_Stop.OldValue = DIBool;
                    DI_TidyTable_Stop.Instance.DIChange_Event(DI_TidyTable_Stop);
                }
                DIBool = DI_TidyTable_FootBtnSlow.Value;
                if (DIBool != DI_TidyTable_FootBtnSlow.OldValue)
                {
                    DI_TidyTable_FootBtnSlow.OldValue = DIBool;
                    DI_TidyTable_FootBtnSlow.Instance.DIChange_Event(DI_TidyTable_FootBtnSlow);
                }

                DIBool = DI_TidyTable_FootBtnFast.Value;
                if (DIBool != DI_TidyTable_FootBtnFast.OldValue)
                {
                    DI_TidyTable_FootBtnFast.OldValue = DIBool;
                    DI_TidyTable_FootBtnFast.Instance.DIChange_Event(DI_TidyTable_FootBtnFast);
                }

                DIBool = DI_TidyTableType2_LianDongMoveBtn.Value;
                if (DIBool != DI_TidyTableType2_LianDongMoveBtn.OldValue)
                {
                    DI_TidyTableType2_LianDongMoveBtn.OldValue = DIBool;
                    DI_TidyTableType2_LianDongMoveBtn.Instance.DIChange_Event(DI_TidyTableType2_LianDongMoveBtn);
                }

                DIBool = DI_TidyTableType2_DanDongMoveBtn.Value;
                if (DIBool != DI_TidyTableType2_DanDongMoveBtn.OldValue)
                {
                    DI_TidyTableType2_DanDongMoveBtn.OldValue = DIBool;
                    DI_TidyTableType2_DanDongMoveBtn.Instance.DIChange_Event(DI_TidyTableType2_DanDongMoveBtn);
                }
                DIBool = DI_FeedTable_MoveCW.Value;
                if (DIBool != DI_FeedTable_MoveCW.OldValue)
                {
                    DI_FeedTable_MoveCW.OldValue = DIBool;
                    DI_FeedTable_MoveCW.Instance.DIChange_Event(DI_FeedTable_MoveCW);
                }

                DIBool = DI_FeedTable_MoveCCW.Value;
                if (DIBool != DI_FeedTable_MoveCCW.OldValue)
                {
                    DI_FeedTable_MoveCCW.OldValue = DIBool;
                    DI_FeedTable_MoveCCW.Instance.DIChange_Event(DI_FeedTable_MoveCCW);
                }

                DIBool = DI_FeedTable_Stop.Value;
                if (DIBool != DI_FeedTable_Stop.OldValue)
                {
                    DI_FeedTable_Stop.OldValue = DIBool;
                    DI_FeedTable_Stop.Instance.DIChange_Event(DI_FeedTable_Stop);
                }

                DIBool = DI_FeedTable_FootBtnSlow.Value;
                if (DIBool != DI_FeedTable_FootBtnSlow.OldValue)
                {
                    DI_FeedTable_FootBtnSlow.OldValue = DIBool;
                    DI_FeedTable_FootBtnSlow.Instance.DIChange_Event(DI_FeedTable_FootBtnSlow);
                }

                DIBool = DI_FeedTable_FootBtnFast.Value;
                if (DIBool != DI_FeedTable_FootBtnFast.OldValue)
                {
                    DI_FeedTable_FootBtnFast.OldValue = DIBool;
                    DI_FeedTable_FootBtnFast.Instance.DIChange_Event(DI_FeedTable_FootBtnFast);
                }

                // Power-on input changes are dispatched like the buttons. Whatever response
                // follows belongs to its handler, not to this loop.
                DIBool = DI_PC_PowerON.Value;
                if (DIBool != DI_PC_PowerON.OldValue)
                {
                    DI_PC_PowerON.OldValue = DIBool;
                    DI_PC_PowerON.Instance.DIChange_Event(DI_PC_PowerON);
                }

                // Last input dispatched in the cycle. Inputs created in IOInit but not listed
                // here, such as head positions, code-number bits and fault inputs, never raise
                // DIChange_Event from this loop.
                DIBool = DI_Vacuum_MoveNomal.Value;
                if (DIBool != DI_Vacuum_MoveNomal.OldValue)
                {
                    DI_Vacuum_MoveNomal.OldValue = DIBool;
                    DI_Vacuum_MoveNomal.Instance.DIChange_Event(DI_Vacuum_MoveNomal);
                }

            }

        }

        /// <summary>
        /// Has an empty body, so an Elapsed event routed here has no effect.
        /// </summary>
        private void HardWareSetiTmer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        #endregion

        #region 刀库交互接口

        #region gcode

        /// <summary>
        /// Thin static wrappers over the shared GMShandle controller follow. Every caller in the
        /// program drives the same instance.
        /// </summary>
        public static void G_Run()
        {
            GMShandle.Start();
        }

        /// <summary>
        /// Delegates to the controller's TestTimer.
        /// </summary>
        public static void G_Test()
        {
            GMShandle.TestTimer();
        }

        /// <summary>
        /// Delegates straight to GMShandle.Stop; nothing else is reset here.
        /// </summary>
        public static void G_Stop()
        {
            GMShandle.Stop();
        }

        /// <summary>
        /// Delegates to GMShandle.Reset to clear the controller's error.
        /// </summary>
        public static void G_ResetError()
        {
            GMShandle.Reset();
        }

        /// <summary>
        /// Number of loaded G-code lines, taken from the controller's list and cast to uint. An
        /// empty program gives 0.
        /// </summary>
        public static uint LineCount
        {
            get
            {
                return  (uint)GMShandle.GcodeList.Count;
            }
        }

        /// <summary>
        /// Row the controller reports as currently executing.
        /// </summary>
        public static uint CurRunRow
        {
            get
            {
                return GMShandle.GetCurrentRow();
            }
        }

        /// <summary>
        /// Run state reported by the controller.
        /// </summary>
        public static GR_State G_State
        {
            get
            {
                return GMShandle.GetCurRunState();
            }
        }

        /// <summary>
        /// Reads a static status field directly on GCodeRun, not through GMShandle, and returns it
        /// as its integer value.
        /// </summary>
        public static int GroupMoveStatus
        {
            get
            {
                return (int)GCodeRun._groupMoveStatus;
            }
        }

        /// <summary>
        /// Text of the row currently being run, as returned by the controller.
        /// </summary>
        public static string CurRowContext
        {
            get
            {
                return GMShandle.GetCurRowContxt();
            }
        }
        /// <summary>
        /// 把一个文件的GCode给加载到当前的GCode控制器里面去并保存至当前Gcode文件夹
        /// </summary>
        /// <param name="path"></param>
        public static bool LoadRGcode(string path, string filename)
        {
            //加载当前的GCode内容到控制器里面
            bool Loadflag = GMShandle.LoadCode_Path(path);
            // When the controller cannot load the file, an alarm is raised and the source file is
            // deleted before returning false. A failed load therefore also removes the input file.
            if (!Loadflag)
            {
                // The alarm text means that loading the G-code failed.
                AlarmMsg("加载GCode失败");
                File.Delete(path);
                return false;
            }

            //保存
            string str_time = DateTime.Now.Year.ToString() 
                + "-" + DateTime.Now.Month.ToString() 
                + "-" + DateTime.Now.Day.ToString()
                + "-" + DateTime.Now.Hour.ToString()
                + "-" + DateTime.Now.Minute.ToString()
                + "-" + DateTime.Now.Second.ToString();

            // The history file name is the timestamp, a dash, the given name and .txt. Timestamp
            // parts are not zero-padded, so hour 9 and minute 5 appear as "-9-5".
            string dir = FileHelper.Dir_GcodeHistory;
            
            // From here on, exceptions are caught and turned into the file-IO alarm state. The
            // controller already holds the new program, so the load itself stands.
            try
            {
                //判断目录是否存在
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                //保存一个新的文件
                string filepath = FileHelper.Dir_GcodeHistory + "\\" + str_time + "-" + filename + ".txt";

                // Overwrite is allowed. Two loads with the same name in the same second replace
                // the earlier history copy.
                File.Copy(path,filepath,true);

                // After the copy the source is deleted, so on success the file at path is consumed
                // and only the history copy remains.
                File.Delete(path);

                // The history directory is trimmed against the configured recent-G-code count
                // after the new copy is in it.
                FileHelper.ClearFile(FileHelper.Dir_GcodeHistory, FileHelper.GcodeHistory_RECENT_GCODE_NUM);
                //向文件里面写入当前的加工企口参数
                string addStr = "-Angle:" + TaskList.CutIndex_CurBedAngle.ToString()
                    + "-X_Norm:" + TaskList.CutIndex_CurScale_X_Norm.ToString()
                    + "-X_Set:" + TaskList.CutIndex_CurScale_X_Set.ToString()
                    + "-Y_Norm:" + TaskList.CutIndex_CurScale_Y_Norm.ToString()
                    + "-Y_Set:" + TaskList.CutIndex_CurScale_Y_Set.ToString()
                    + "ZCmdpos:" + ZCmdPos_file.ToString()                    
                    + "-KnifeWidthNow:" + CutParaList.KnifeWidthNow.ToString();
                // A single trailer line with the current bed angle, X/Y norm and set scales, Z
                // command position and knife width is appended after the G-code. "ZCmdpos:"
                // follows the Y_Set value with no dash in front, which anything parsing this line
                // has to allow for.
                if (File.Exists(filepath))
                {
                    
                    // Append mode keeps the copied G-code and adds the trailer at the end.
                    // Encoding.Default uses the system's default code page.
                    FileStream fsr = new FileStream(filepath, FileMode.Append, FileAccess.Write);
                    StreamWriter wt = new StreamWriter(fsr, Encoding.Default);
                    wt.WriteLine(addStr);
                    // The writer is closed first so its buffer is flushed before the underlying
                    // stream is closed.
                    wt.Close();
                    fsr.Close();
                }
                // Returns true once the program is loaded and archived.
                return true;
            }
            catch (Exception er)
            {
                // An IO error is recorded as the alarm message, the current info state and the
                // file-IO error index. Callers see it through those globals, not through the
                // return value.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = er.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = (int)Info.Alarm_FileIOError;
            }
            // Reached only after an exception, and still returns true. Only a failed controller
            // load returns false.
            return true;
        }

        /// <summary>
        /// 把当前内存中的GCode内容保存到指定文件
        /// </summary>
        /// <param name="filename"></param>
        public static bool SaveGcode(string filename)
        {
            //保存
            string str_time = DateTime.Now.Year.ToString() +
                "-" + DateTime.Now.Month.ToString() +
                "-" + DateTime.Now.Day.ToString() +
                "-" + DateTime.Now.Hour.ToString() +
                "-" + DateTime.Now.Minute.ToString() +
                "-" + DateTime.Now.Second.ToString();

            // Name and directory rules match LoadRGcode: timestamp, dash, name, .txt, inside the
            // G-code history folder.
            string dir = FileHelper.Dir_GcodeHistory;

            try
            {
                //判断目录是否存在
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                //保存一个新的文件
                string filepath = FileHelper.Dir_GcodeHistory + "\\" + str_time + "-" + filename + ".txt";

                // Trimming runs before the new file exists here, the opposite order to LoadRGcode,
                // so the new file is not counted in this pass.
                FileHelper.ClearFile(FileHelper.Dir_GcodeHistory, FileHelper.GcodeHistory_RECENT_GCODE_NUM);

                //如果文件不存在即创建
                if (!File.Exists(filepath))
                {
                    // The file is created and closed straight away so the handle is released
                    // before WriteAllText and the append stream open it.
                    FileStream fs1 = File.Create(filepath);                    
                    fs1.Close();
                }
                // Truncates to empty, so a file with the same name from the same second is
                // replaced rather than appended to.
                File.WriteAllText(filepath, "");
                string addStr = "-Angle:" + TaskList.CutIndex_CurBedAngle.ToString()
                    + "-X_Norm:" + TaskList.CutIndex_CurScale_X_Norm.ToString()
                    + "-X_Set:" + TaskList.CutIndex_CurScale_X_Set.ToString()
                    + "-Y_Norm:" + TaskList.CutIndex_CurScale_Y_Norm.ToString()
                    + "-Y_Set:" + TaskList.CutIndex_CurScale_Y_Set.ToString()
                    + "ZCmdpos:" + ZCmdPos_file.ToString()
                    + "-KnifeWidthNow:" + CutParaList.KnifeWidthNow.ToString();
                //保存文件内容
                if (File.Exists(filepath))
                {
                    
                    // Each G-code line is written in list order, then the trailer line. An empty
                    // program produces a file holding only the trailer.
                    FileStream fsr = new FileStream(filepath, FileMode.Append, FileAccess.Write);
                    StreamWriter wt = new StreamWriter(fsr, Encoding.Default);
                    for (int index = 0; index < GMShandle.GcodeList.Count; index++)
                    {
                        wt.WriteLine(GMShandle.GcodeList[index]);
                    }
                    wt.WriteLine(addStr);
                    wt.Close();
                    fsr.Close();

                }
            }
            catch (Exception er)
            {
                // IO errors go into the same global alarm state as in LoadRGcode.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = er.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = (int)Info.Alarm_FileIOError;
            }
            // Always returns true, even after an exception.
            return true;
        }

        /// <summary>
        /// Same as the other overload, except the lines come from the given list instead of the
        /// controller. A null list throws inside the try, so it ends as the file-IO alarm state and
        /// a true return.
        /// </summary>
        public static bool SaveGcode(string filename, List<string> GcodeList)
        {

            //保存
            string str_time = DateTime.Now.Year.ToString() +
                "-" + DateTime.Now.Month.ToString() +
                "-" + DateTime.Now.Day.ToString() +
                "-" + DateTime.Now.Hour.ToString() +
                "-" + DateTime.Now.Minute.ToString() +
                "-" + DateTime.Now.Second.ToString();

            // History directory and file-name rules match the other save methods.
            string dir = FileHelper.Dir_GcodeHistory;

            try
            {
                //判断目录是否存在
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                //保存一个新的文件
                string filepath = FileHelper.Dir_GcodeHistory + "\\" + str_time + "-" + filename + ".txt";

                // As in the other overload, trimming runs before the new file is created.
                FileHelper.ClearFile(FileHelper.Dir_GcodeHistory, FileHelper.GcodeHistory_RECENT_GCODE_NUM);

                //如果文件不存在即创建
                if (!File.Exists(filepath))
                {
                    FileStream fs1 = File.Create(filepath);
                    fs1.Close();
                }
                // Truncating keeps a same-second file with the same name from keeping old content.
                File.WriteAllText(filepath, "");
                string addStr = "-Angle:" + TaskList.CutIndex_CurBedAngle.ToString()
                    + "-X_Norm:" + TaskList.CutIndex_CurScale_X_Norm.ToString()
                    + "-X_Set:" + TaskList.CutIndex_CurScale_X_Set.ToString()
                    + "-Y_Norm:" + TaskList.CutIndex_CurScale_Y_Norm.ToString()
                    + "-Y_Set:" + TaskList.CutIndex_CurScale_Y_Set.ToString()
                    + "ZCmdpos:" + ZCmdPos_file.ToString()
                    + "-KnifeWidthNow:" + CutParaList.KnifeWidthNow.ToString();
                //保存文件内容
                if (File.Exists(filepath))
                {

                    FileStream fsr = new FileStream(filepath, FileMode.Append, FileAccess.Write);
                    StreamWriter wt = new StreamWriter(fsr, Encoding.Default);
                    // The caller's list is written as given, with no check of its content, then
                    // followed by the trailer line.
                    for (int index = 0; index < GcodeList.Count; index++)
                    {
                        wt.WriteLine(GcodeList[index]);
                    }
                    wt.WriteLine(addStr);
                    wt.Close();
                    fsr.Close();

                }
            }
            catch (Exception er)
            {
                // Error handling and the unconditional true return are the same as the other
                // overload.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = er.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = (int)Info.Alarm_FileIOError;
            }
            return true;
        }

        /// <summary>
        /// Current G-code speed as reported by the controller.
        /// </summary>
        public static double G_GPCurSpeed
        {
            get
            {
                return GMShandle.GetCurGSpeed();
            }
        }

        /// <summary>
        /// The getter calls the same controller method as G_GPCurSpeed, so reading this property
        /// returns the current speed. Only the setter passes a value to SetCurGSpeed.
        /// </summary>
        public static double G_GPSetSpeed
        {
            get
            {
                return GMShandle.GetCurGSpeed();
            }
            set
            {
                GMShandle.SetCurGSpeed(value);
            }
        }

        #endregion

        #region CallBack

        /// <summary>
        /// Attaches handlers with +=, so each call adds another pair. Calling it twice makes every
        /// M code and DI code run its handler twice.
        /// </summary>
        public void CallbackInit()
        {
            // The M-code handler object is built with this form, so M codes are handled with
            // access to this instance.
            GMShandle.M_Code += new M_Callback(new CFCallBack(this).callback);
            // The DI-code handler is built without any reference to the form.
            GMShandle.DI_Code += new DI_Callback(new DICallBack().callback);
        }


        #endregion

        #endregion

        /// <summary>
        /// Allocates a fresh object for every input and output field. Running it again replaces the
        /// instances, so any reference kept to an old object no longer follows the field. The
        /// polling tick dereferences the input objects, so they must exist before the first tick
        /// while the board is open.
        /// </summary>
        private void IOInit()
        {
            DI_Head_Knife_UPPos = new MyDI();
            DI_Head_Knife_DownPos = new MyDI();
            DI_Head_PuncheHole_UPPos = new MyDI();
            DI_Head_PuncheHole_DownPos = new MyDI();
            DI_Head_GrindingwheelBackPos = new MyDI();
            DI_Head_CoolKnifeBackPos = new MyDI();
            DI_Head_ClothPress_UPPos = new MyDI();
            DI_Head_PunchedPoleMotorFault = new MyDI();
            DI_Head_GrindingwheelMotorFault = new MyDI();
            DI_YPlatform_StartBtn = new MyDI();
            DI_YPlatform_CutSet = new MyDI();
            DI_YPlatform_XPDirectionBtn = new MyDI();
            DI_YPlatform_XNDirectionBtn = new MyDI();
            DI_YPlatform_YPDirectionBtn = new MyDI();
            DI_YPlatform_YNDirectionBtn = new MyDI();
            DI_YPlatform_CodeNumFirBit = new MyDI();
            DI_YPlatform_CodeNumSecBit = new MyDI();
            DI_YPlatform_CodeNumThrBit = new MyDI();
            DI_YPlatform_CodeNumFourBit = new MyDI();
            DI_YPlatform_HandBtn = new MyDI();
            DI_YPlatform_TransformBtn = new MyDI();
            DI_YPlatform_CancelBtn = new MyDI();
            DI_YPlatform_PreventImpactBtn = new MyDI();
            DI_YPlatform_PreventImpactBtn_2 = new MyDI();
            DI_CBelt_MoveCWBtn = new MyDI();
            DI_CBelt_MoveCCWBtn = new MyDI();
            DI_CBelt_MoveStopBtn = new MyDI();
            DI_CBelt_ORGBtn = new MyDI();
            DI_CBelt_SizeBtn = new MyDI();
            DI_CBelt_StopPos = new MyDI();
            DI_CBelt_FootBtnSlow = new MyDI();
            DI_CBelt_FootBtnFast = new MyDI();
            DI_CBelt_Fault = new MyDI();
            DI_Vaccum_Fault = new MyDI();
            DI_Vacuum_MoveNomal = new MyDI();
            DI_TidyTable_SynMoveBtn = new MyDI();
            DI_TidyTable_MoveCW = new MyDI();
            DI_TidyTableType2_LianDongMoveBtn = new MyDI();
            DI_TidyTableType2_DanDongMoveBtn = new MyDI();
            DI_TidyTable_MoveCCW = new MyDI();
            DI_TidyTable_Stop = new MyDI();
            DI_TidyTable_FootBtnSlow = new MyDI();
            DI_TidyTable_FootBtnFast = new MyDI();
            DI_TidyTable_Fault = new MyDI();
            DI_FeedTable_SynMoveBtn = new MyDI();
            DI_FeedTable_MoveCW = new MyDI();
            DI_FeedTable_MoveCCW = new MyDI();
            DI_FeedTable_Stop = new MyDI();
            DI_FeedTable_FootBtnSlow = new MyDI();
            DI_FeedTable_FootBtnFast = new MyDI();
            DI_FeedTable_Fault = new MyDI();
            DI_Machine_AirPresureNotEnough = new MyDI();
            DI_PC_PowerON = new MyDI();
            // Output objects start here. They are the ones the output-group write sends to the
            // board each tick.
            DO_Head_Knife_Down = new MyDO();
            DO_Head_PuncheHole_Down = new MyDO();
            DO_Head_PoleMotorMove = new MyDO();
            DO_Head_Platen_Down = new MyDO();
            DO_Head_Grind = new MyDO();
            DO_Head_GrindingwheelMove = new MyDO();
            DO_Head_LockPlaten = new MyDO();
            DO_Head_GrindingwheelMoveBack = new MyDO();
            DO_Head_Grind_Lock = new MyDO();
            DO_YPlatform_CutBtnLamp = new MyDO();
            DO_YPlatform_StartBtnLamp = new MyDO();
            DO_YPlatform_HighSpeedBtnLamp = new MyDO();
            DO_YPlatform_CancleBtnLamp = new MyDO();
            DO_CBelt_OrgBtnLamp = new MyDO();
            DO_CBelt_SizeBtnLamp = new MyDO();
            DO_CBelt_MoveCWLamp = new MyDO();
            DO_CBelt_MoveCCWLamp = new MyDO();
            DO_CBelt_StopBtnLamp = new MyDO();
            DO_CBelt_MoveCW = new MyDO();
            DO_CBelt_MoveCCW = new MyDO();
            DO_CBelt_MoveFast = new MyDO();
            DO_CBelt_UpPlasic = new MyDO();
            DO_TidyTable_MoveCW = new MyDO();
            DO_TidyTable_MoveCCW = new MyDO();
            DO_TidyTable_MoveFast = new MyDO();
            DO_TidyTable_MoveBackLamp = new MyDO();
            DO_TidyTable_MoveLamp = new MyDO();
            DO_TidyTable_StopBtnLamp = new MyDO();
            DO_TidyTableType2_LianDongBtnLamp = new MyDO();
            DO_TidyTableType2_DanDongBtnLamp = new MyDO();
            DO_FeedTable_MoveCW = new MyDO();
            DO_FeedTable_MoveCCW = new MyDO();
            DO_FeedTable_MoveFast = new MyDO();
            DO_FeedTable_MoveBackLamp = new MyDO();
            DO_FeedTable_MoveLamp = new MyDO();
            DO_FeedTable_StopBtnLamp = new MyDO();
            DO_Vacuum_IntakeValve = new MyDO();
            DO_Vacuum_VacuumMove = new MyDO();
            DO_Vacuum_VacuumPreSet = new MyDO();
            DO_Vacuum_VacuumFirstBit = new MyDO();
            DO_Vacuum_VacuumSecBit = new MyDO();
            DO_Vacuum_VacuumThirdBit = new MyDO();
            DO_PC_PowerBtnLamp = new MyDO();
            DO_Other_Buzzer = new MyDO();
            DO_CoolKnife_Forward = new MyDO();
            DO_CoolKnife_Pen = new MyDO();
            DO_Other_TricolouredLight_Red = new MyDO();
            DO_Other_TricolouredLight_Green = new MyDO();
            DO_Other_TricolouredLight_Yellow = new MyDO();
            // The nine numbered vacuum intake valves pair up with the nine numbered area lamps
            // created below.
            DO_Vacuum_IntakeValve_1 = new MyDO();
            DO_Vacuum_IntakeValve_2 = new MyDO();
            DO_Vacuum_IntakeValve_3 = new MyDO();
            DO_Vacuum_IntakeValve_4 = new MyDO();
            DO_Vacuum_IntakeValve_5 = new MyDO();
            DO_Vacuum_IntakeValve_6 = new MyDO();
            DO_Vacuum_IntakeValve_7 = new MyDO();
            DO_Vacuum_IntakeValve_8 = new MyDO();
            DO_Vacuum_IntakeValve_9 = new MyDO();

            // Area lamps 1 to 9, matching intake valves 1 to 9.
            DO_Vacuum_AreaLamp_1 = new MyDO();
            DO_Vacuum_AreaLamp_2 = new MyDO();
            DO_Vacuum_AreaLamp_3 = new MyDO();
            DO_Vacuum_AreaLamp_4 = new MyDO();
            DO_Vacuum_AreaLamp_5 = new MyDO();
            DO_Vacuum_AreaLamp_6 = new MyDO();
            DO_Vacuum_AreaLamp_7 = new MyDO();
            DO_Vacuum_AreaLamp_8 = new MyDO();
            DO_Vacuum_AreaLamp_9 = new MyDO();
        }

    }
}
