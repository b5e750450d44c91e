using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CutControl;
using Xunit;
using Xunit.Abstractions;

namespace CutControl.Tests
{
    /// <summary>
    /// Cuts and machine operations on the simulated card, driven by the head-button inputs the code
    /// waits for. Each test gives every input and output its own channel, powers on, resets and
    /// homes; at the end it puts the map, the inputs and the parameters back.
    /// </summary>
    [Collection("Machine")]
    public class CutTests : IDisposable
    {
        private readonly MachineFixture m;
        private readonly ITestOutputHelper o;
        private readonly List<Action> undo = new List<Action>();
        private CutCtrl C => m.Ctrl;

        public CutTests(MachineFixture m, ITestOutputHelper o)
        {
            this.m = m; this.o = o;
            Keep(() => SimCard.TimeScale, v => SimCard.TimeScale = v, 200.0);
            Keep(() => FactoryParaList.IOCardNum, v => FactoryParaList.IOCardNum = v, 2);
            MapIO();
            Keep(() => SystemParaList.KnifeCylinderUpMode, v => SystemParaList.KnifeCylinderUpMode = v, CylinderMode.Delay);
            Keep(() => SystemParaList.KnifeCylinderDownMode, v => SystemParaList.KnifeCylinderDownMode = v, CylinderMode.Delay);
            Keep(() => SystemParaList.PunchCylinderUpMode, v => SystemParaList.PunchCylinderUpMode = v, CylinderMode.Delay);
            Keep(() => SystemParaList.PunchCylinderDownMode, v => SystemParaList.PunchCylinderDownMode = v, CylinderMode.Delay);
            Keep(() => SystemParaList.GrindKnifeCylinderDownMode, v => SystemParaList.GrindKnifeCylinderDownMode = v, CylinderMode.Delay);
            Keep(() => SystemParaList.ClothPushCylinderUpMode, v => SystemParaList.ClothPushCylinderUpMode = v, CylinderMode.Delay);
            foreach (var p in new[] { "KnifeCylinderUpDelayTime", "KnifeCylinderDownDelayTime", "PunchCylinderUpDelayTime", "PunchCylinderDownDelayTime", "GrindKnifeCylinderDownDelayTime", "ClothPushCylinderUpDelayTime" })
            {
                var pi = typeof(SystemParaList).GetProperty(p);
                Keep(() => (double)pi.GetValue(null), v => pi.SetValue(null, v), 0.1);
            }
            Keep(() => CutParaList.KnifeWidthNow, v => CutParaList.KnifeWidthNow = v, CutParaList.KnifeWidthNow);
            // As on a new machine: no run counted yet (the count is kept in the registry across starts).
            Counter(0);
            undo.Add(() => Counter(0));
            Set(HardWareSet.DI_PC_PowerON, true);
            Set(HardWareSet.DI_Head_Knife_UPPos, true);
            Set(HardWareSet.DI_Vacuum_MoveNomal, true);
            // Power coming back turns the drives on again after a short wait (PowerON handler).
            Thread.Sleep(200);
            Assert.True(Until(() => C.XSevOn && C.YSevOn && C.ZSevOn && C.USevOn, 30), State);
            C.AlarmReset();
            if (CutCtrl.Homestatus != HomeStatusEnum.Init) Home();
        }

        public void Dispose()
        {
            if (CutCtrl.CurTask == SysRunStatus.Cutting) C.CutTask(CutTaskFeedBackEnum.EndCut);
            C.Stop();
            CutCtrl.Vaccum_Stop();
            Until(() => CutCtrl.CurTask == SysRunStatus.Ready || CutCtrl.CurTask == SysRunStatus.Space, 30);
            while (C.JobList_Num > 0) C.JobList_Del(0);
            for (int i = undo.Count - 1; i >= 0; i--) undo[i]();
        }

        // ---- helpers ----

        private void Keep<T>(Func<T> get, Action<T> set, T value)
        {
            T old = get();
            undo.Add(() => set(old));
            set(value);
        }

        /// <summary>Every DI and DO gets its own channel: DIs on the two IO cards, then the motion card; DOs likewise.</summary>
        private void MapIO()
        {
            var fields = typeof(HardWareSet).GetFields(BindingFlags.Public | BindingFlags.Static);
            int n = 0;
            foreach (var f in fields.Where(f => f.FieldType == typeof(MyDI)))
            {
                var d = ((MyDI)f.GetValue(null)).Instance;
                var old = (d.Device, d.Channel, d.ActiveLogic);
                undo.Add(() => { d.Device = old.Device; d.Channel = old.Channel; d.ActiveLogic = old.ActiveLogic; });
                d.Device = n < 32 ? IODevice.IOCard : n < 48 ? IODevice.MotionCard : IODevice.None;
                d.Channel = (uint)(n < 32 ? n : n - 32);
                d.ActiveLogic = 0;
                n++;
            }
            n = 0;
            foreach (var f in fields.Where(f => f.FieldType == typeof(MyDO)))
            {
                var d = ((MyDO)f.GetValue(null)).Instance;
                var old = (d.Device, d.Channel);
                undo.Add(() => { d.Device = old.Device; d.Channel = old.Channel; });
                d.Device = n < 60 ? IODevice.IOCard : n < 76 ? IODevice.MotionCard : IODevice.None;
                d.Channel = (uint)(n < 60 ? n : n - 60);
                n++;
            }
        }

        /// <summary>The inputs and outputs this machine version has, as the hardware dialog sets them after a factory change; again at the end.</summary>
        private void MachineVersionChanged()
        {
            Action apply = () => typeof(HardWareSet).GetMethod("IOEnable_Version", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(CutCtrl.HardWare, null);
            apply();
            undo.Add(apply);
        }

        /// <summary>Sets an input on the simulated card where the map puts it; the release is undone at the end.</summary>
        private void Set(MyDI di, bool on)
        {
            var d = di.Instance;
            if (d.Device == IODevice.IOCard) SimCard.SetExtInput((int)d.Channel / 16, (int)d.Channel % 16, on);
            else if (d.Device == IODevice.MotionCard) SimCard.SetInput((int)d.Channel, on);
            if (on) undo.Add(() => Set(di, false));
        }

        /// <summary>Stores the run count where the next start reads it, and reads it back as the start does.</summary>
        private static void Counter(int runs)
        {
            Global.OpenRegester().SetValue(Global.ThreeLic_TotalCounter_注册码标识, runs);
            Global.Init_ThreeLic();
        }

        private void Press(MyDI di, int ms = 250)
        {
            Set(di, true);
            Thread.Sleep(ms);
            Set(di, false);
            Thread.Sleep(250);
        }

        private static bool Until(Func<bool> cond, double seconds)
        {
            var sw = Stopwatch.StartNew();
            while (!cond()) { if (sw.Elapsed.TotalSeconds > seconds) return false; Thread.Sleep(20); }
            return true;
        }

        private string State => $"{CutCtrl.CurTask}/{C.CurCutTask} info={C.CurInfo} warn={C.CurInfoWarn}";

        /// <summary>Home from the head buttons: transform held, start pressed.</summary>
        private void Home()
        {
            Set(HardWareSet.DI_YPlatform_TransformBtn, true);
            Press(HardWareSet.DI_YPlatform_StartBtn);
            Set(HardWareSet.DI_YPlatform_TransformBtn, false);
            Assert.True(Until(() => CutCtrl.Homestatus == HomeStatusEnum.Init && CutCtrl.CurTask == SysRunStatus.Ready, 60), State);
        }

        private void AddJob(string file)
        {
            // A fresh name each time, so no unfinished cut saved in TaskList matches it.
            string name = Path.GetFileNameWithoutExtension(file) + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + Path.GetExtension(file);
            string path = Path.Combine(Path.GetTempPath(), name);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../samples", file), path);
            undo.Add(() => File.Delete(path));
            var js = new JobSheet { FilePath = path, FileName = name };
            Assert.True(C.JobList_Add(js));
            Assert.True(Until(() => C.JobList_Num == 1 && C.CurFileData != null && C.CurFileData.FilePath == js.FilePath && !ShowMsg_DealDataClass.Dealing, 30));
            // The job's parameter file is read with it: no grinding within these short cuts.
            Keep(() => SimpleParaList.GrindDis, v => SimpleParaList.GrindDis = v, SimpleParaList.MaxV_GrindDis);
            Keep(() => Global.IsSaveGcode, v => Global.IsSaveGcode = v, true);
        }

        /// <summary>
        /// Answers the cut as its operator and machine would until it leaves Cutting, stop says so
        /// or the time is up: the start button at every step that waits for it (held for a yes
        /// at the path checks), and the belt's stop-position sensor pulsing while the belt runs
        /// forward. Returns the steps seen, in order.
        /// </summary>
        private List<CutTaskEnum> Drive(double seconds, Func<bool> stop = null)
        {
            var seen = new List<CutTaskEnum>();
            var sw = Stopwatch.StartNew();
            while (CutCtrl.CurTask == SysRunStatus.Cutting && sw.Elapsed.TotalSeconds < seconds && (stop == null || !stop()))
            {
                CutTaskEnum t = C.CurCutTask;
                if (seen.Count == 0 || seen[seen.Count - 1] != t) { seen.Add(t); o.WriteLine($"{sw.ElapsedMilliseconds}: {State} X={CutCtrl.XCmdPos:F1} Y={CutCtrl.YCmdPos:F1} bed={TaskList.CutIndex_Bed} locus={TaskList.CutIndex_Locus}"); }
                // After a press the step is given time to take it, so a slow machine gets no second press.
                if (t.ToString().EndsWith("WaitDI") && !Until(() => C.CurCutTask != t, 0.3)) { Press(HardWareSet.DI_YPlatform_StartBtn); Until(() => C.CurCutTask != t, 10); }
                else if (t == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load || t == CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load) { Press(HardWareSet.DI_YPlatform_StartBtn, 1200); Until(() => C.CurCutTask != t, 10); }
                else if (t == CutTaskEnum.T12_ChangeBed_WaitMDone && HardWareSet.DO_CBelt_MoveCW.Value) Press(HardWareSet.DI_CBelt_StopPos, 50);
                Thread.Sleep(10);
            }
            o.WriteLine(State);
            return seen;
        }

        /// <summary>The cut programs of the job kept so far: one as each piece runs, and one as a piece is loaded ahead.</summary>
        private string[] Programs() => Directory.GetFiles(FileHelper.Dir_GcodeHistory, "*" + C.CurFileData.FileName + "-Locus-*");

        /// <summary>
        /// The pieces of the job that the knife ran a cut program on, from the programs kept (newer than
        /// <paramref name="before"/>). A piece may be kept twice, or once where both fall in one second.
        /// </summary>
        private IEnumerable<int> Cut(string[] before = null) => Programs().Except(before ?? new string[0])
            .Select(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('-').Last())).Distinct().OrderBy(n => n);

        /// <summary>The main window's cut part on the shared controller (not shown: its Load would start a second one).</summary>
        private MainForm Window()
        {
            var f = new MainForm { Ctrl = C };
            undo.Add(f.Dispose);
            typeof(MainForm).GetMethod("InitCutParts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
            return f;
        }

        private static void Click(MainForm f, string button)
        {
            var b = (Button)typeof(MainForm).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
        }

        /// <summary>Run from the window, then the vacuum on from the cut-off button, as the cut asks first.</summary>
        private void Run(MainForm f)
        {
            Click(f, "btn_Run");
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T2_OpenVaccum_Run_WaitDI, 30), State);
            Press(HardWareSet.DI_YPlatform_CutSet);
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI, 30), State);
        }

        [Fact]
        public void Run_cuts_both_pieces_of_a_file_to_the_end_and_saves_its_history()
        {
            AddJob("two.cut");
            Run(Window());
            var steps = Drive(60);

            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            Assert.Equal(CutTaskEnum.None, C.CurCutTask);
            var order = new[] { CutTaskEnum.T3_ConfirmCutOrg_WaitDI, CutTaskEnum.T4_ConfirmSecPos_WaitDI, CutTaskEnum.T5_ConfirmThirdPos_WaitDI,
                CutTaskEnum.T9_CutCloth_Move_WaitDone, CutTaskEnum.T13_FinishOp_Move_WaitDone };
            Assert.Equal(string.Join(",", order), string.Join(",", steps.Where(order.Contains).Distinct()));
            Assert.Equal(new[] { 0, 1 }, Cut());
            string record = Directory.GetFiles(FileHelper.Dir_RecentCutFileHistory).Single(h => Path.GetFileName(h).StartsWith(C.CurFileData.FileName + ")("));
            // The record's total time is the sum of its phases, each counted once.
            var info = new HistoryInfo();
            CutCtrl.History_ReadFile(record, info);
            Assert.True(info.Report.Time_Cut > 0 && info.Report.Time_Additional > 0);
            Assert.Equal(info.Report.Time_ChangeBed + info.Report.Time_Cut + info.Report.Time_Additional, info.Report.Time_ALL, 9);
        }

        [Fact]
        public void A_file_longer_than_the_bed_is_cut_in_two_beds_with_a_belt_move_between()
        {
            Keep(() => FactoryParaList.CBeltCtrlStyle, v => FactoryParaList.CBeltCtrlStyle = v, CBeltControlStyle.WheelCtrl);
            Keep(() => FactoryParaList.CBeltPosMode, v => FactoryParaList.CBeltPosMode = v, CBeltPosModeEnum.ChiLun);
            MachineVersionChanged();
            Keep(() => MachineParaList.OneBeltLen, v => MachineParaList.OneBeltLen = v, 300.0);
            Keep(() => MachineParaList.VaccumCloseWaitTime_7Level, v => MachineParaList.VaccumCloseWaitTime_7Level = v, 10);
            AddJob("long.cut");
            Assert.Equal(2, Global.BedList.Count);
            Run(Window());
            var steps = Drive(60);

            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            var order = new[] { CutTaskEnum.T9_CutCloth_Move_WaitDone, CutTaskEnum.T12_ChangeBed_Bef_WaitDI, CutTaskEnum.T12_ChangeBed_WaitMDone,
                CutTaskEnum.T3_ConfirmCutOrg_WaitDI, CutTaskEnum.T9_CutCloth_Move_WaitDone, CutTaskEnum.T13_FinishOp_Move_WaitDone };
            Assert.Equal(string.Join(",", order), string.Join(",", steps.Where(order.Contains).Skip(1)));
            Assert.Equal(new[] { 0, 1 }, Cut());
            Assert.False(HardWareSet.DO_CBelt_MoveCW.Value);
        }

        [Fact]
        public void Ending_in_the_middle_returns_to_Ready_and_the_next_Run_resumes_at_the_piece_left()
        {
            AddJob("two.cut");
            var f = Window();
            Run(f);
            Drive(60, () => C.CurCutTask == CutTaskEnum.T9_CutCloth_Move_WaitDone && TaskList.CutIndex_Locus == 1 && CutCtrl.XCmdPos > 45);
            Click(f, "btn_CutEnd");
            var first = Programs();
            Assert.Equal(new[] { 0, 1 }, Cut());
            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            double x = CutCtrl.XCmdPos;
            Assert.False(Until(() => CutCtrl.XCmdPos != x, 0.5));

            Click(f, "btn_Run");
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T1_ContinueCut_WaitBtn, 30), State);
            Click(f, "btn_CutYes");
            // The resumed cut checks the piece path first: a short press goes to a point of the
            // piece, the pointer is nudged along X there, and a long press takes the nudged origin.
            Drive(60, () => C.CurCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load);
            double org = TaskList.CutIndex_CurBedOrgX;
            var adjusting = typeof(CutCtrl).GetField("MarkCutOrg_ConfirmLocusPos_AdjustStart", BindingFlags.NonPublic | BindingFlags.Instance);
            Press(HardWareSet.DI_YPlatform_StartBtn);
            Assert.True(Until(() => (bool)adjusting.GetValue(C) && C.CurCutTask == CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load, 30), State);
            SimCard.TimeScale = 1;
            Press(HardWareSet.DI_YPlatform_XPDirectionBtn, 100);
            SimCard.TimeScale = 200;
            Press(HardWareSet.DI_YPlatform_StartBtn, 1200);
            Assert.True(Until(() => TaskList.CutIndex_CurBedOrgX > org, 30), State);
            var steps = Drive(60);
            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            Assert.Equal(new[] { 1 }, Cut(first));
            Assert.Contains(CutTaskEnum.T13_FinishOp_Move_WaitDone, steps);
        }

        /// <summary>
        /// Walk-cut, behind its licence (granted by the test's own call): the vacuum turned off at the origin step
        /// leads to the piece selection; one piece picked as the window's Ctrl+click does, then the window's Yes
        /// twice, and the cut goes on past the locating point without that piece.
        /// </summary>
        [Fact]
        public void Walk_cut_goes_on_from_the_window_Yes_and_leaves_the_picked_piece_uncut()
        {
            Keep(() => Global.Lic_走裁款.Lic_是否已认证, v => Global.Lic_走裁款.Lic_是否已认证 = v, true);
            Keep(() => MachineParaList.BZBC_Enable, v => MachineParaList.BZBC_Enable = v, true);
            // Walk-cut leaves X's command off its encoder by the walk axis; homing still in walk-cut zeroes both.
            undo.Add(() => { CutCtrl.Homestatus = HomeStatusEnum.UnInit; Home(); });
            Keep(() => C.PicBoxWidth, v => C.PicBoxWidth = v, 400);
            Keep(() => C.PicBoxHeight, v => C.PicBoxHeight = v, 300);
            Global.BZBC_Note_Cur.CutedLocus.Clear();
            undo.Add(Global.BZBC_Note_Cur.CutedLocus.Clear);
            AddJob("two.cut");
            MainForm f = Window();
            Run(f);
            Press(HardWareSet.DI_YPlatform_CutSet);   // vacuum off at the origin step
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI, 30), State);
            Press(HardWareSet.DI_YPlatform_CutSet);   // and on again
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus, 30), State);

            FormShow fs = C.FormShowCtrl;
            fs.WholeShow();
            var r = C.CurFileData.LocusList[0].B_Rect;
            double x0 = fs.ScreenToUser_XPos(0), y0 = fs.ScreenToUser_YPos(0);
            fs.BZBC_DianXuan((int)Math.Round(((r.MinX + r.MaxX) / 2 - x0) / (fs.ScreenToUser_XPos(1) - x0)),
                (int)Math.Round(((r.MinY + r.MaxY) / 2 - y0) / (fs.ScreenToUser_YPos(1) - y0)));
            Assert.Equal(new[] { 0 }, Global.BZBC_Note_Cur.CutedLocus.ToArray());
            foreach (CutTaskEnum step in new[] { CutTaskEnum.T1_BZBC_SetCuttedLocus, CutTaskEnum.T1_BZBC_SetMoNiPoint })
            {
                Assert.Equal(step, C.CurCutTask);
                typeof(MainForm).GetMethod("RefreshCutParts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                Assert.True(((Button)typeof(MainForm).GetField("btn_CutYes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Enabled, step.ToString());
                Click(f, "btn_CutYes");
            }
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T1_BZBC_AdjustDingWeiDian, 30), State);
            Press(HardWareSet.DI_YPlatform_StartBtn, 1200);   // a long press takes the locating point as it is
            Drive(60);
            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            Assert.Equal(new[] { 1 }, Cut());
        }

        [Fact]
        public void The_hand_button_cuts_the_plastic_film_across_the_table()
        {
            Keep(() => MachineParaList.CutPlasticStartPos, v => MachineParaList.CutPlasticStartPos = v, 10.0);
            Keep(() => MachineParaList.CutPlasticEndPos, v => MachineParaList.CutPlasticEndPos = v, 300.0);
            Press(HardWareSet.DI_YPlatform_HandBtn);
            Assert.True(Until(() => C.CurCutPlasticTask == CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI, 30), State);
            Assert.Equal(SysRunStatus.CutPlastic, CutCtrl.CurTask);
            Assert.Equal(10.0, CutCtrl.YCmdPos, 1);
            Press(HardWareSet.DI_YPlatform_StartBtn);
            Assert.True(Until(() => CutCtrl.CurTask == SysRunStatus.Ready, 60), State);
            Assert.Equal(CutPlasticTaskEnum.None, C.CurCutPlasticTask);
            Assert.Equal(300.0, CutCtrl.YCmdPos, 1);
        }

        [Fact]
        public void The_pick_up_table_solo_button_lights_the_solo_lamp()
        {
            MachineVersionChanged();
            Keep(() => FactoryParaList.TidyTableExit, v => FactoryParaList.TidyTableExit = v, true);
            Keep(() => FactoryParaList.TidyCtrlType, v => FactoryParaList.TidyCtrlType = v, TidyTableCtrl.LianDong_DanDong);
            MachineVersionChanged();
            Set(HardWareSet.DI_TidyTableType2_DanDongMoveBtn, true);
            Assert.True(Until(() => HardWareSet.DO_TidyTableType2_DanDongBtnLamp.Value, 5), State);
            Assert.False(HardWareSet.DO_TidyTableType2_LianDongBtnLamp.Value);
        }

        [Fact]
        public void Hand_code_6_grinds_the_knife_once()
        {
            Set(HardWareSet.DI_YPlatform_CodeNumSecBit, true);
            Set(HardWareSet.DI_YPlatform_CodeNumThrBit, true);
            Press(HardWareSet.DI_YPlatform_HandBtn);
            Assert.True(Until(() => CutCtrl.CurTask == SysRunStatus.Granding, 30), State);
            Assert.True(Until(() => HardWareSet.DO_Head_GrindingwheelMove.Value, 30), "the grinder never ran");
            Assert.True(Until(() => CutCtrl.CurTask == SysRunStatus.Ready, 60), State);
            Assert.False(HardWareSet.DO_Head_GrindingwheelMove.Value);
        }

        [Fact]
        public void Transform_and_cut_off_go_to_the_last_cut_origin()
        {
            Keep(() => CutCtrl.LastCutOrgX, v => CutCtrl.LastCutOrgX = v, 40.0);
            Keep(() => CutCtrl.LastCutOrgY, v => CutCtrl.LastCutOrgY = v, 20.0);
            Set(HardWareSet.DI_YPlatform_TransformBtn, true);
            Press(HardWareSet.DI_YPlatform_CutSet);
            Set(HardWareSet.DI_YPlatform_TransformBtn, false);
            // The move is loaded while the task still reads Ready: wait for Ready at the origin.
            double x = 40.0 - MachineParaList.MAKERPilotLampPosX, y = 20.0 - MachineParaList.MAKERPilotLampPosY;
            Assert.True(Until(() => CutCtrl.CurTask == SysRunStatus.Ready && Math.Abs(CutCtrl.XCmdPos - x) < 0.05 && Math.Abs(CutCtrl.YCmdPos - y) < 0.05, 30), $"{State} X={CutCtrl.XCmdPos} Y={CutCtrl.YCmdPos}");
        }

        [Fact]
        public void Releasing_the_Z_hand_button_in_the_Z_PPU_routine_stops_Z()
        {
            Keep(() => CutParaList.BMP_ZAxisMove, v => CutParaList.BMP_ZAxisMove = v, 5);
            Set(HardWareSet.DI_YPlatform_CodeNumFirBit, true);
            Set(HardWareSet.DI_YPlatform_CodeNumThrBit, true);
            C.StartTask_Debug_ZPPU();
            try
            {
                Assert.Equal(SysRunStatus.Debug_ZPPU, CutCtrl.CurTask);
                Set(HardWareSet.DI_YPlatform_HandBtn, true);
                Assert.True(Until(() => CutCtrl.HardWare.AX_AxisIsMoving(3), 10), "Z never started");
                Set(HardWareSet.DI_YPlatform_HandBtn, false);
                Assert.True(Until(() => !CutCtrl.HardWare.AX_AxisIsMoving(3), 2), "Z still running after the release");
            }
            finally { C.StopTask_Debug_ZPPU(); CutCtrl.HardWare.ZStop(MachineParaList.ZAcc, 2 * MachineParaList.ZAcc); }
        }

        [Fact]
        public void Releasing_the_fast_belt_pedal_stops_the_belt_though_the_knife_went_down_meanwhile()
        {
            Keep(() => FactoryParaList.CBeltCtrlStyle, v => FactoryParaList.CBeltCtrlStyle = v, CBeltControlStyle.WheelCtrl);
            Keep(() => FactoryParaList.CBeltPosMode, v => FactoryParaList.CBeltPosMode = v, CBeltPosModeEnum.BianMaQi);
            Keep(() => FactoryParaList.IsHave_CbeltFeed, v => FactoryParaList.IsHave_CbeltFeed = v, true);
            MachineVersionChanged();
            Keep(() => SystemParaList.KnifeCylinderUpMode, v => SystemParaList.KnifeCylinderUpMode = v, CylinderMode.DI);
            undo.Add(() => HardWareSet.DO_CBelt_MoveCW.Value = false);
            Thread.Sleep(500); // the stop-position check sees the belt idle in this mode and drops a timer an earlier test left running
            Set(HardWareSet.DI_CBelt_FootBtnFast, true);
            Assert.True(Until(() => HardWareSet.DO_CBelt_MoveCW.Value, 10), "the belt never ran: " + State);
            Set(HardWareSet.DI_Head_Knife_UPPos, false);
            Set(HardWareSet.DI_CBelt_FootBtnFast, false);
            Assert.True(Until(() => !HardWareSet.DO_CBelt_MoveCW.Value, 2), "the belt still runs: " + State);
        }

        /// <summary>
        /// A run at scale 1.1 splits the beds from the scaled file; the next run at scale one puts the file and the
        /// beds back as they were before.
        /// </summary>
        [Fact]
        public void A_run_at_scale_one_after_a_scaled_run_puts_the_beds_back_on_the_unscaled_file()
        {
            AddJob("two.cut");
            double maxX = Global.BedList[0].MaxXOfScreen;
            MainForm f = Window();
            Keep(() => SimpleParaList.Scale_X_Set, v => SimpleParaList.Scale_X_Set = v, SimpleParaList.Scale_X_Norm * 1.1);
            Run(f);
            Assert.Equal(maxX * 1.1, Global.BedList[0].MaxXOfScreen, 3);
            C.CutTask(CutTaskFeedBackEnum.EndCut);
            Assert.True(Until(() => CutCtrl.CurTask == SysRunStatus.Ready, 30), State);
            SimpleParaList.Scale_X_Set = SimpleParaList.Scale_X_Norm;
            Click(f, "btn_Run");   // the vacuum is still on: straight to the origin step
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T3_ConfirmCutOrg_WaitDI, 30), State);
            Assert.Equal(maxX, C.CurFileData.B_Rect.MaxX, 3);
            Assert.Equal(maxX, Global.BedList[0].MaxXOfScreen, 3);
        }

        /// <summary>A piece not yet in the file when the cut has stopped: its program load gives up instead of waiting on.</summary>
        [Fact]
        public void Loading_a_piece_not_yet_in_the_file_gives_up_once_the_cut_has_stopped()
        {
            Keep(() => Global.BedList, v => Global.BedList = v, new List<OneBedLocus> { new OneBedLocus { LocusList = { 3 } } });
            Keep(() => TaskList.CutIndex_Bed, v => TaskList.CutIndex_Bed = v, 0);
            MethodInfo loadLocus = typeof(CutCtrl).Assembly.GetType("CutControl.GCodeProduce").GetMethod("Load_Locus");
            var load = System.Threading.Tasks.Task.Run(() => (bool)loadLocus.Invoke(null, new object[] { new List<string>(), new OneCutData(), 0, false, true }));
            Assert.True(load.Wait(5000), "the load still waits");
            Assert.False(load.Result);
        }

        [Fact]
        public void A_run_is_counted_across_a_restart_and_Run_is_refused_once_the_count_passes_an_unlocked_limit()
        {
            AddJob("two.cut");
            MainForm f = Window();
            Click(f, "btn_Run");
            Assert.True(Until(() => C.CurCutTask == CutTaskEnum.T2_OpenVaccum_Run_WaitDI, 30), State);
            C.CutTask(CutTaskFeedBackEnum.EndCut);
            Assert.True(Until(() => CutCtrl.CurTask == SysRunStatus.Ready, 30), State);
            Global.ThreeLic_TotalCounter = 0;
            Global.Init_ThreeLic();
            Assert.Equal(1, Global.ThreeLic_TotalCounter);

            Assert.False(Global.ThreeLic_1.isOK);
            Counter(Global.ThreeLic_1.Time + 1);
            Click(f, "btn_Run");
            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            var prompt = Application.OpenForms.OfType<PromptDialog>().Single();
            Assert.Equal(Language.New_Other_HaveNoUseDay, prompt.ShowText);
            prompt.Close();
        }
    }
}
