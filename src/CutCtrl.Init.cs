/*
 * Init brings the cutter controller up in a fixed order. It reads or creates the factory, vacuum,
 * machine, simple, cut, colour and system parameter files, and clamps their derived limits against
 * the machine's reach, speed and vacuum mode. It then builds the hardware, display, timer and
 * vacuum client, and the touch-screen Modbus link when one is configured. Next it wires every
 * hardware input and motion callback, starts the timer and run clock, and loads the job list and
 * task paths. It ends by starting a thread that, every 200 ms while buffering is on, loads the
 * G-code of upcoming loci into the shared GMShandle buffer.
 */
using System;
using System.Diagnostics;
using System.Timers;
using CutControl;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace CutControl
{
    public partial class CutCtrl
    {
        //初始化
        public void Init()
        {
            // Reset here and set true again only after the job list is built; the SimpleParaList
            // backup branch further down depends on its value at that point.
            InitStatus = false;

            // Each parameter set follows the same pattern: write a default file if none exists,
            // then read it. The factory set comes first because the vacuum and pressure choices
            // below read its fields.
            if (!FactoryParaList.IsFileExit()) FactoryParaList.WriteFile();
            FactoryParaList.ReadFile();
            LogWhole.log.Debug("CurCutInfo Complete");

            // The Modbus vacuum parameters use the same write-if-missing, then read order, so
            // ReadFile always has a file to open.
            if (!Para_Modbus_Vaccum.IsFileExit())
            {
                Para_Modbus_Vaccum.WriteFile();
            }
            Para_Modbus_Vaccum.ReadFile();

            //机型参数
            if (!MachineParaList.IsFileExit()) MachineParaList.WriteFile();
            MachineParaList.ReadFile();
            // Both cut-plastic positions are capped at the machine's Y reach; for example, a start
            // of 2600 against a ThisMacCanCutPosMax_Y of 2500 becomes 2500, while 1800 is kept.
            MachineParaList.CutPlasticStartPos = MachineParaList.CutPlasticStartPos > MachineParaList.ThisMacCanCutPosMax_Y ? MachineParaList.ThisMacCanCutPosMax_Y : MachineParaList.CutPlasticStartPos;
            MachineParaList.CutPlasticEndPos = MachineParaList.CutPlasticEndPos > MachineParaList.ThisMacCanCutPosMax_Y ? MachineParaList.ThisMacCanCutPosMax_Y : MachineParaList.CutPlasticEndPos;
            LogWhole.log.Debug("MachineParaList Complete");

            //计算机械限位到原点距离
            MachineParaList.calMacMinXY();
            LogWhole.log.Debug("calMacMinXY Complete");

            //是否使用压力开关
            if (MachineParaList.IsUsePressDI) CutParaList.MaxV_AirPressChangeBed = MachineParaList.VaccumPress_MaxPWhenMoveCBelt;
            else CutParaList.MaxV_AirPressChangeBed = FactoryParaList.MaxVaccumLevelWhenCBed;
            LogWhole.log.Debug("di Complete");

            //真空压力控制模式
            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level4)
            {
                // In four-level mode the change-bed pressure ceiling is capped at 3 and the
                // cutting ceiling is fixed at 3; for example, an earlier value of 5 becomes 3 and
                // 2 stays 2.
                CutParaList.MaxV_AirPressChangeBed = CutParaList.MaxV_AirPressChangeBed > 3 ? 3 : CutParaList.MaxV_AirPressChangeBed;
                SimpleParaList.MaxV_AirPressCut = 3;
            }
            else if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level8)
            {
                // Eight-level mode works the same way with 7 as the cap and the fixed cutting
                // ceiling.
                CutParaList.MaxV_AirPressChangeBed = CutParaList.MaxV_AirPressChangeBed > 7 ? 7 : CutParaList.MaxV_AirPressChangeBed;
                SimpleParaList.MaxV_AirPressCut = 7;
            }
            else if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                // In communication mode the pressure-switch values are used only when the factory
                // says the input exists and the machine enables it. Otherwise both ceilings are
                // bounded by the drive's maximum frequency.
                if (FactoryParaList.IsHavePressDI && MachineParaList.IsUsePressDI)
                {
                    CutParaList.MaxV_AirPressChangeBed = MachineParaList.VaccumPress_MaxPWhenMoveCBelt;
                    SimpleParaList.MaxV_AirPressCut = MachineParaList.VaccumMaxPress_YaLiMax;
                }
                else
                {
                    // For example, a change-bed value of 60 with VaccumMaxFrequency 50 becomes 50,
                    // and the cutting ceiling becomes exactly 50.
                    CutParaList.MaxV_AirPressChangeBed = CutParaList.MaxV_AirPressChangeBed > MachineParaList.VaccumMaxFrequency ? MachineParaList.VaccumMaxFrequency : CutParaList.MaxV_AirPressChangeBed;
                    SimpleParaList.MaxV_AirPressCut = MachineParaList.VaccumMaxFrequency;
                }
            }
            LogWhole.log.Debug("can2 Complete");

            //限制速度
            MachineParaList.MaxV_HomeSpeedHigh = MachineParaList.MacMaxSpeed;
            // Every speed ceiling set in this block, the homing pair included, takes the single
            // machine maximum speed, so none can be set above MacMaxSpeed.
            MachineParaList.MaxV_HomeSpeedLow = MachineParaList.MacMaxSpeed;
            SimpleParaList.MaxV_Cut_Speed_Normal = MachineParaList.MacMaxSpeed;
            CutParaList.MaxV_AreaCheckSpeed = MachineParaList.MacMaxSpeed;
            CutParaList.MaxV_CutMoveSpeed = MachineParaList.MacMaxSpeed;
            CutParaList.MaxV_CutPlasticSpeed = MachineParaList.MacMaxSpeed;
            CutParaList.MaxV_JogSpeedHigh = MachineParaList.MacMaxSpeed;
            LogWhole.log.Debug("can Complete");

            //开始切割
            SimpleParaList.MaxV_KRN_Grind = MachineParaList.KRN_Max;
            // The knife-shock and grinding ceilings are all set to KRN_Max before SimpleParaList
            // is written or read, so these limits are in place when that file is handled.
            SimpleParaList.MaxV_KnifeShock_Spline = MachineParaList.KRN_Max;
            SimpleParaList.MaxV_KnifeShock_Corner = MachineParaList.KRN_Max;
            SimpleParaList.MaxV_KnifeShock_Normal = MachineParaList.KRN_Max;
            if (!SimpleParaList.IsFileExit()) SimpleParaList.WriteFile();
            SimpleParaList.ReadFile();

            LogWhole.log.Debug("CutParaList Complete");
            // The backup copy of the simple parameters is written only if InitStatus is true at
            // this point; TaskList.InitPath runs first so the backup path is set.
            if (InitStatus) //修改参数解析定位
            {
                TaskList.InitPath();
                SimpleParaList.WriteFile(TaskList.SimplePara_BackUpPath);
            }


            //加工参数
            if (!CutParaList.IsFileExit()) CutParaList.WriteFile();
            CutParaList.ReadFile();
            // The cross-lamp origin is capped at the machine's X and Y reach, in the same way as
            // the cut-plastic positions above.
            CutParaList.CrossLampOrgX = CutParaList.CrossLampOrgX > MachineParaList.ThisMacCanCutPosMax_X ? MachineParaList.ThisMacCanCutPosMax_X : CutParaList.CrossLampOrgX;
            CutParaList.CrossLampOrgY = CutParaList.CrossLampOrgY > MachineParaList.ThisMacCanCutPosMax_Y ? MachineParaList.ThisMacCanCutPosMax_Y : CutParaList.CrossLampOrgY;
            LogWhole.log.Debug("CutParaList Complete");

            //颜色配置
            ColorParaListFile.ReadFile();
            // Here the colour settings are read first, and a default file is written afterwards
            // only if none exists.
            if (!ColorParaListFile.IsFileExit()) ColorParaListFile.WriteFile();

            //系统参数
            SystemParaList.ReadFile();
            // System parameters follow the same read-then-create-if-missing order as the colour
            // settings.
            if (!SystemParaList.IsFileExit()) SystemParaList.WriteFile();
            LogWhole.log.Debug("SystemParaList Complete");

            //硬件控制
            HardWare = new HardWareSet();
            // The alarm handler is attached to the static event before HardWare.Init runs, so
            // alarms raised during hardware start-up can reach it.
            HardWareSet.AlarmMsg += new AlarmMsgHelper(HardWareSet_AlarmMsg);
            HardWare.Init();
            LogWhole.log.Debug("HardWare Init");

            //任务列表
            TaskList.ReadFile_CutIndex();

            //显示
            FormShowCtrl = new FormShow(this, HardWare);

            //系统定时器
            SysTimer.Interval = 100;
            // The 100 ms tick handler is attached here, but the timer is only started after all
            // hardware callbacks are wired.
            SysTimer.Elapsed += new ElapsedEventHandler(SysTimer_Elapsed);
            LogWhole.log.Debug("SysTimer Complete");

            //真空
            ModbusTcpClient_Vaccum = new ModbusClient_Vaccum_New();
            // The vacuum Modbus client is always created and initialised, but it is started only
            // in communication vacuum mode.
            ModbusTcpClient_Vaccum.init();

            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                ModbusTcpClient_Vaccum.Start();
            }
            //Modbus
            if (FactoryParaList.TouchScreenExit)
            {
                // Modbus is created only when a touch screen is configured; ModbusTcpInit and
                // every touch-screen event handler depend on this branch having run.
                Modbus = new TCPModbus();
                Modbus.Init(this);

                //点动
                Modbus.Event_XPptpBtn += new AdToModbus.ValueChangedHandler(Modbus_Event_XPptpBtn);
                // Jog buttons on the touch screen for plus and minus X and Y.
                Modbus.Event_XNptpBtn += new AdToModbus.ValueChangedHandler(Modbus_Event_XNptpBtn);
                Modbus.Event_YPptpBtn += new AdToModbus.ValueChangedHandler(Modbus_Event_YPptpBtn);
                Modbus.Event_YNptpBtn += new AdToModbus.ValueChangedHandler(Modbus_Event_YNptpBtn);


                //按钮
                Modbus.Event_StartBtn += new AdToModbus.ValueChangedHandler(Modbus_Event_StartBtn);
                // Touch-screen start, cancel, vacuum, homing, last-origin and alarm-reset buttons.
                Modbus.Event_CancelBtn += new AdToModbus.ValueChangedHandler(Modbus_Event_CancelBtn);
                Modbus.Event_VaccumBtn += new AdToModbus.ValueChangedHandler(Modbus_Event_VaccumBtn);
                Modbus.Event_MacORG_Btn += new AdToModbus.ValueChangedHandler(Modbus_Event_MacORG_Btn);
                Modbus.Event_LastCutOrg_Btn += new AdToModbus.ValueChangedHandler(Modbus_Event_LastCutOrg_Btn);
                Modbus.Event_AlarmReset_Btn += new AdToModbus.ValueChangedHandler(Modbus_Event_AlarmReset_Btn);
                Modbus.Event_MacORGOnly_Btn += new AdToModbus.ValueChangedHandler(Modbus_Event_MacORGOnly_Btn);

                //直按触发，不经过Start
                Modbus.Event_Code_CutPlastic += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_CutPlastic);
                // These commands act at once when the touch screen sets them, without going
                // through the start button.
                Modbus.Event_Code_IntakeValve += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_IntakeValve);
                Modbus.Event_Code_GrindingwheelMove += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_GrindingwheelMove);
                Modbus.Event_Code_Pubch += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_Pubch);
                Modbus.Event_Code_UAxis += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_UAxis);
                Modbus.Event_Code_ZAxis_MoveP_Low += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_ZAxis_MoveP_Low);
                Modbus.Event_Code_ZAxis_MoveP_High += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_ZAxis_MoveP_High);
                Modbus.Event_Code_Grind += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_Grind);
                Modbus.Event_Code_Knife += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_Knife);
                Modbus.Event_Code_Platen += new AdToModbus.ValueChangedHandler(Modbus_Event_Code_Platen);

                // Conveyor-belt direction, stop and homing commands, plus platen lock, punch,
                // grinding-cylinder and high/low switching.
                Modbus.Event_CBeltCW += new AdToModbus.ValueChangedHandler(Modbus_Event_CBeltCW);
                Modbus.Event_CBeltCCW += new AdToModbus.ValueChangedHandler(Modbus_Event_CBeltCCW);
                Modbus.Event_CBeltStop += new AdToModbus.ValueChangedHandler(Modbus_Event_CBeltStop);
                Modbus.Event_CBeltORG_Btn += new AdToModbus.ValueChangedHandler(Modbus_Event_CBeltORG_Btn);
                Modbus.Event_LockPlaten += new AdToModbus.ValueChangedHandler(Modbus_Event_LockPlaten);
                Modbus.Event_PunchMotor += new AdToModbus.ValueChangedHandler(Modbus_Event_PunchMotor);
                Modbus.Event_PunchCylinder += new AdToModbus.ValueChangedHandler(Modbus_Event_PunchCylinder);
                Modbus.Event_GrindCylinder += new AdToModbus.ValueChangedHandler(Modbus_Event_GrindCylinder);
                Modbus.Event_High_Low_Change += new AdToModbus.ValueChangedHandler(Modbus_Event_High_Low_Change);
            }
            LogWhole.log.Debug("Modbus Complete");

            //绑定硬件DI输入

            HardWare.DI_Event_CBeltStopDIChangeHelper += new CBeltStopDIChangeHelper(CBeltStopEvent);
            // The hardware input handlers are attached after HardWare.Init and before
            // CallbackInit, so every handler is in place before callbacks are enabled.
            HardWare.DI_Event_Head_StartBtn += new DIChangeHelper(HardWare_DI10_Event_StartBtn);
            HardWare.DI_Event_Head_CutSet += new DIChangeHelper(HardWare_DI11_Event_CutSet);
            HardWare.DI_Event_Head_XPDirectionBtn += new DIChangeHelper(HardWare_DI12_Event_XPDirectionBtn);
            HardWare.DI_Event_Head_XNDirectionBtn += new DIChangeHelper(HardWare_DI13_Event_XNDirectionBtn);
            HardWare.DI_Event_Head_YPDirectionBtn += new DIChangeHelper(HardWare_DI14_Event_YPDirectionBtn);
            HardWare.DI_Event_Head_YNirectionBtn += new DIChangeHelper(HardWare_DI15_Event_YNirectionBtn);
            HardWare.DI_Event_Head_HandBtn += new DIChangeHelper(HardWare_DI20_Event_HandBtn);
            HardWare.DI_Event_Head_TransformBtn += new DIChangeHelper(HardWare_DI21_Event_TransformBtn);
            // The head cancel input is routed to the DI23 restart handler.
            HardWare.DI_Event_Head_CancelBtn += new DIChangeHelper(HardWare_DI23_Event_ReStartBtn);
            HardWare.DI_Event_Head_PreventImpactBtn += new DIChangeHelper(DI_Event_Head_PreventImpactBtn);
            HardWare.DI_Event_Head_PreventImpactBtn_2 += new DIChangeHelper(DI_Event_Head_PreventImpactBtn_2);
            HardWare.DI_Event_CBelt_MoveCWBtn += new DIChangeHelper(HardWare_DI25_Event_CBeltMoveCWBtn);
            HardWare.DI_Event_CBelt_MoveCCWBtn += new DIChangeHelper(HardWare_DI26_Event_CBeltMoveCCWBtn);
            HardWare.DI_Event_CBelt_MoveStopBtn += new DIChangeHelper(HardWare_DI27_Event_CBeltMoveStopBtn);
            HardWare.DI_Event_CBelt_ORGBtn += new DIChangeHelper(HardWare_DI28_Event_CBeltORGBtn);
            HardWare.DI_Event_CBelt_StopPos += new DIChangeHelper(HardWare_DI28_Event_CBeltStopPos);
            HardWare.DI_Event_CBelt_SizeBtn += new DIChangeHelper(HardWare_DI29_Event_SizeBtn);
            HardWare.DI_Event_TidyTable_MoveCW += new DIChangeHelper(HardWare_DI33_Event_TidyTableMoveCW);
            HardWare.DI_Event_TidyTable_MoveCCW += new DIChangeHelper(HardWare_DI34_Event_TidyTableMoveCCW);
            HardWare.DI_Event_TidyTable_Stop += new DIChangeHelper(HardWare_DI35_Event_TidyTableStop);
            HardWare.DI_Event_TidyTable_FootBtnSlow += new DIChangeHelper(HardWare_DI36_Event_TidyTableFootBtnSlow);
            HardWare.DI_Event_TidyTable_FootBtnFast += new DIChangeHelper(HardWare_DI37_Event_TidyTableFootBtnFast);
            HardWare.DI_Event_TidyTableType2_LianDongMoveBtn += new DIChangeHelper(HardWare_Event_TidyTableType2_LianDongMoveBtn);
            HardWare.DI_Event_TidyTableType2_DanDongMoveBtn += new DIChangeHelper(HardWare_Event_TidyTableType2_DanDongMoveBtn);
            HardWare.DI_Event_FeedTable_MoveCW += new DIChangeHelper(HardWare_DI_Event_FeedTable_MoveCW);
            HardWare.DI_Event_FeedTable_MoveCCW += new DIChangeHelper(HardWare_DI_Event_FeedTable_MoveCCW);
            HardWare.DI_Event_FeedTable_Stop += new DIChangeHelper(HardWare_DI_Event_FeedTable_Stop);
            HardWare.DI_Event_FeedTable_FootBtnSlow += new DIChangeHelper(HardWare_DI_Event_FeedTable_FootBtnSlow);
            HardWare.DI_Event_FeedTable_FootBtnFast += new DIChangeHelper(HardWare_DI_Event_FeedTable_FootBtnFast);
            HardWare.DI_Event_CBelt_FootBtnSlow += new DIChangeHelper(HardWare_DI40_Event_CBeltFootBtnSlow);
            HardWare.DI_Event_CBelt_FootBtnFast += new DIChangeHelper(HardWare_DI41_Event_CBeltFootBtnFast);
            HardWare.DI_Event_PowerON += new DIChangeHelper(HardWare_DI53_Event_PowerON);
            HardWare.DI_Event_Vacuum_MoveNomal += new DIChangeHelper(HardWare_DI_Event_Vacuum_MoveNomal);
            HardWare.DI_Event_Axis_XBefORG += new DIChangeHelper(HardWare_DI64_Event_XBefORG);
            HardWare.DI_Event_Axis_YBefORG += new DIChangeHelper(HardWare_DI67_Event_YBefORG);
            // CallbackInit runs only after all the input subscriptions above are made.
            HardWare.CallbackInit();
            // MotionDone and BianZouBianCai are static events on GMShandle; MotionDone feeds
            // GMShandle_MotionDone below.
            HardWareSet.GMShandle.MotionDone += new MitionDone(GMShandle_MotionDone);
            HardWareSet.GMShandle.BianZouBianCai += new BianZouBianCai(BianZouBianCai);
            LogWhole.log.Debug("HardWare CallbackInit");

            //DXF Log 清空
            FileHelper.ClearFile(FileHelper.Dir_LogHistory, FileHelper.LogHistory_RECENT_LOG_NUM);

            //启动图像显示
            SysTimer.Start();
            LogWhole.log.Debug("pictureBox Complete");

            //启动运行统计时间
            RunWatch.Start();

            LogWhole.log.Debug("pictureBox Complete");
            // The job list is built after the timer and run clock have started.
            InitJobList();
            LogWhole.log.Debug("Init JobList");

            InitStatus = true;
            // With InitStatus now true, the simple parameters are read again from the backup path
            // instead of the main file.
            SimpleParaList.ReadFile(TaskList.SimplePara_BackUpPath);

            LogWhole.log.Debug("CutCtrl Init End");

            // The last cut origin is restored after the parameter files and hardware are ready.
            LastCutOrgXY_Read();

            // writeVersion asks HardWare for its version, so it must run after HardWare has been
            // created and initialised.
            writeVersion();

            //初始化任务列表
            TaskList.InitPath();
            // The cut index is read again after InitPath has set the task paths.
            TaskList.ReadFile_CutIndex();


            // The G-code buffering loop runs on a new thread. Because a Thread is a foreground
            // thread by default, the process stays alive until the loop sees IsExitSystem and
            // returns.
            ThreadStart threadStart = new ThreadStart(GcodeBufthreadRun);
            Thread thread = new Thread(threadStart);
            thread.Start();
        }


        /// <summary>
        /// These properties expose the shared buffer cursor and the buffering-active flag of the
        /// static GMShandle.
        /// </summary>
        public int GcodeBufferList_Cur_Pointer { get { return HardWareSet.GMShandle.GcodeBufferList_Cur_Pointer; } }
        public bool GcodeBufferList_IsStart { get { return HardWareSet.GMShandle.GcodeBufferList_IsStart; } }

        /// <summary>
        /// Runs the pre-loading loop. It works through GcodeBufferList_Cur_Pointer and appends
        /// G-code for loci of the current bed until the buffer reaches GcodeBufferListMaxNum or the
        /// pointer leaves the bed or reaches EndCutNum.
        /// </summary>
        private void GcodeBufthreadRun()
        {

            while (true)
            {
                // The exit flag is checked before each sleep, so shutdown waits at most about one
                // 200 ms cycle plus any load in progress.
                if (IsExitSystem) return;

                Thread.Sleep(200);

                // While buffering is off the loop only polls and loads nothing.
                if (HardWareSet.GMShandle.GcodeBufferList_IsStart == false) continue;

                // The pointer is copied once so the entry checks below test a single value.
                int tmpGcodeBufferList_Cur_Pointer = HardWareSet.GMShandle.GcodeBufferList_Cur_Pointer;

                // The loading flag is cleared on every active cycle, before any new load is
                // started.
                HardWareSet.GMShandle.GcodeBufferList_IsLoading = false;

                // Loading starts only when file data is present, the buffer has room, the pointer
                // is a locus of the current bed, and the pointer is below EndCutNum.
                if (HardWareSet.GMShandle.GcodeBufferList_IsStart && HardWareSet.GMShandle.GcodeBufferList_filedata != null
                    && HardWareSet.GMShandle.GcodeBufferList.Count < HardWareSet.GMShandle.GcodeBufferListMaxNum
                    && Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(tmpGcodeBufferList_Cur_Pointer)
                    && tmpGcodeBufferList_Cur_Pointer < SimpleParaList.EndCutNum)
                {


                    // This loop runs at most GcodeBufferListMaxNum minus the starting count times;
                    // i is only a counter. For example, with a maximum of 5 and 2 buffered entries
                    // it makes up to 3 passes.
                    for (int i = HardWareSet.GMShandle.GcodeBufferList.Count; i < HardWareSet.GMShandle.GcodeBufferListMaxNum; i++)
                    {
                        // The shared pointer is read again on each pass, because it is advanced at
                        // the end of every pass.
                        tmpGcodeBufferList_Cur_Pointer = HardWareSet.GMShandle.GcodeBufferList_Cur_Pointer;
                        if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(tmpGcodeBufferList_Cur_Pointer)
                            && tmpGcodeBufferList_Cur_Pointer < SimpleParaList.EndCutNum)
                        {
                            // The pointer holds a locus value, and IndexOf turns it into that
                            // value's position in the bed list; for example, a list [4,7,9] with
                            // pointer 7 gives index 1.
                            int tLocusIndex = Global.BedList[TaskList.CutIndex_Bed].LocusList.IndexOf(HardWareSet.GMShandle.GcodeBufferList_Cur_Pointer);

                            //判断是否存在
                            bool isHad = false;
                            // A linear scan by LocusIndex stops a locus already in the buffer from
                            // being loaded twice.
                            for (int j = 0; j < HardWareSet.GMShandle.GcodeBufferList.Count; j++)
                            {
                                if (HardWareSet.GMShandle.GcodeBufferList[j].LocusIndex == tLocusIndex) { isHad = true; break; }
                            }
                            if (!isHad) //不存在，才载入
                            {
                                GcodeBuffer oneGcodebuffer = new GcodeBuffer();
                                oneGcodebuffer.BedIndex = TaskList.CutIndex_Bed;
                                oneGcodebuffer.LocusIndex = tLocusIndex;
                                if (IsLog) LogWhole.log.Debug("----------LoadLBegin:" + tmpGcodeBufferList_Cur_Pointer.ToString());

                                // The loading index and flag are set before the entry is added and
                                // cleared after Load_Locus, so other code can tell which locus is
                                // part-filled.
                                HardWareSet.GMShandle.GcodeBufferList_IsLoadingIndex = tLocusIndex;
                                HardWareSet.GMShandle.GcodeBufferList_IsLoading = true;
                                // The entry is added to the shared list first, and Load_Locus then
                                // fills its gcode in place.
                                HardWareSet.GMShandle.GcodeBufferList.Add(oneGcodebuffer);
                                GCodeProduce.Load_Locus(oneGcodebuffer.gcode, HardWareSet.GMShandle.GcodeBufferList_filedata,
                                                                                tLocusIndex,
                                                                                MachineParaList.IsUseRemRepetLine, TaskList.IsFirstLoadLocus);
                                HardWareSet.GMShandle.GcodeBufferList_IsLoading = false;

                                if (Global.IsSaveGcode)
                                {
                                    // The saved name is the current file name plus "-Locus-" and
                                    // the pointer. For example, "part" and pointer 7 give
                                    // "part-Locus-7", and with no file data the name is
                                    // "-Locus-7".
                                    string filename = CurFileData == null ? "" : CurFileData.FileName;
                                    filename += "-Locus-" + tmpGcodeBufferList_Cur_Pointer.ToString();

                                    HardWareSet.SaveGcode(filename, oneGcodebuffer.gcode); //保存
                                }
                                if (IsLog) LogWhole.log.Debug("----------LoadL:" + tmpGcodeBufferList_Cur_Pointer.ToString());
                            }
                        }
                        else
                        {
                            // When the pointer leaves the bed's locus list or reaches EndCutNum,
                            // filling stops without advancing the pointer.
                            break;
                        }

                        // The pointer advances after each pass, including passes where the locus
                        // was already buffered.
                        HardWareSet.GMShandle.GcodeBufferList_Cur_Pointer++;
                    }
                }
            }
        }


        public void ModbusTcpInit()
        {
            // Calls through to the Modbus object, which exists only when a touch screen is
            // configured.
            Modbus.ModbusTcpInit();
        }

        //缓存运动完成标识
        private void GMShandle_MotionDone()
        {
            // The flag is always set, but GcodeMotionDone runs only when the controller state is
            // Ready at the moment motion completes.
            m_gcodeMotionDone = true;
            if (IsLog) LogWhole.log.Debug("----------MotionDone");
            if (HardWareSet.G_State == GR_State.Ready) GcodeMotionDone(); //缓存结束
        }


        private void writeVersion()
        {
            // The version text starts with this fixed prefix and gains one "name:info" line for
            // each assembly path that exists, in the order 1, 2, 15, 16, 3, 12, 13, 14.
            string str_sftware = "GuGao";

            if (File.Exists(CutCtrl.Version_path1)) { str_sftware += CutCtrl.Version_name1 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path1) + "\r\n"; }
            if (File.Exists(CutCtrl.Version_path2)) { str_sftware += CutCtrl.Version_name2 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path2) + "\r\n"; }
            if (File.Exists(CutCtrl.Version_path15)) { str_sftware += CutCtrl.Version_name15 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path15) + "\r\n"; }
            if (File.Exists(CutCtrl.Version_path16)) { str_sftware += CutCtrl.Version_name16 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path16) + "\r\n"; }
            if (File.Exists(CutCtrl.Version_path3)) { str_sftware += CutCtrl.Version_name3 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path3) + "\r\n"; }
            if (File.Exists(CutCtrl.Version_path12)) { str_sftware += CutCtrl.Version_name12 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path12) + "\r\n"; }
            if (File.Exists(CutCtrl.Version_path13)) { str_sftware += CutCtrl.Version_name13 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path13) + "\r\n"; }
            if (File.Exists(CutCtrl.Version_path14)) { str_sftware += CutCtrl.Version_name14 + ":" + AssemblyManager.GetAssemBlyInfo(CutCtrl.Version_path14) + "\r\n"; }
            // The hardware version is added last, with no trailing line break.
            str_sftware += "HardwareVersion:" + HardWare.HardwareVersion();

            // The version directory is created first so that the File.Create and FileStream calls
            // below have a folder to use.
            if (!Directory.Exists(FileHelper.Dir_Version)) Directory.CreateDirectory(FileHelper.Dir_Version);

            // If the version file cannot be created, the failure is recorded as a file IO alarm
            // with index 13 and execution continues to the write below.
            if (!File.Exists(m_path_Version))
            {
                try
                {
                    FileStream m_FileStream_Setting = File.Create(m_path_Version);
                    m_FileStream_Setting.Close();
                }
                catch (System.Exception ex)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    FIleIOErrorIndex = 13;
                }

            }
            // FileMode.Create truncates any existing file, so each call replaces the previous
            // version text.
            FileStream fs_MyFile = new FileStream(m_path_Version, FileMode.Create, FileAccess.Write);
            StreamWriter sw_MyFile = new StreamWriter(fs_MyFile, Encoding.Default);//默认编码为GB2312（这条代码必须分开放，不然会生成中文乱码）
            sw_MyFile.WriteLine(str_sftware);
            // Closing the writer flushes the buffered text into the stream before the stream
            // itself is closed.
            sw_MyFile.Close();
            fs_MyFile.Close();
        }

        #region DI事件输入

        private void HardWare_DI_Event_Vacuum_MoveNomal(bool value)
        {
            if (value)
            {
            }
        }



        #endregion


    }
} 
