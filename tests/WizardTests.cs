/*
 * Tests that run each Debug-menu wizard against the simulated card, step by step, and check what
 * it writes. The constructor records power, home status and the time scale, switches main power on
 * if it was off, and waits for an idle task. It then sets Homestatus to Init and the card's time
 * scale to 100. Dispose waits for any running program to end and puts all of these back. Each test
 * saves the parameters its wizard may write, starts the wizard by name, and stands in for the
 * operator with Move, field values and Next. It then reloads the parameter file to prove the value
 * was saved, and restores the old values in finally.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    /// <summary>
    /// Each Debug-menu wizard driven through its menu entry on the simulated card, from Start to the
    /// step that writes its parameter. Main power is switched on and the machine counted as homed for
    /// the time of a test; both, and every parameter written, go back afterwards.
    /// </summary>
    [Collection("Machine")]
    public class WizardTests : IDisposable
    {
        private readonly CutCtrl c;
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the state from
        /// before the constructor changes it.
        /// </summary>
        private readonly bool power = HardWareSet.DI_PC_PowerON.Value;
        private readonly HomeStatusEnum home = CutCtrl.Homestatus;
        /// <summary>
        /// Captured only after the wait in the constructor, so it is always Ready or Space; Dispose
        /// writes it back and one test expects the wizard to return to it.
        /// </summary>
        private readonly SysRunStatus task;
        private readonly double scale = SimCard.TimeScale;

        public WizardTests(MachineFixture m)
        {
            c = m.Ctrl;
            // Power is switched only if it was off, and Dispose switches it off again only in that
            // case, so a powered machine stays powered.
            if (!power) In(HardWareSet.DI_PC_PowerON, true);
            // Fails the test if the controller has not reached Ready or Space within 30 s of power
            // on.
            Until(() => CutCtrl.CurTask == SysRunStatus.Ready || CutCtrl.CurTask == SysRunStatus.Space, 30);
            task = CutCtrl.CurTask;
            CutCtrl.Homestatus = HomeStatusEnum.Init;
            // The original scale is kept in a field and restored in Dispose.
            SimCard.TimeScale = 100;
        }

        public void Dispose()
        {
            // Waits up to 180 s for a program a test left running, so its state is not restored
            // while a program may still change it.
            Until(() => HardWareSet.G_State != GR_State.Running, 180);
            CutCtrl.Homestatus = home;
            // CurTask is restored by writing the private static field m_curTask through
            // reflection.
            typeof(CutCtrl).GetField("m_curTask", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, task);
            if (!power) In(HardWareSet.DI_PC_PowerON, false);
            SimCard.TimeScale = scale;
        }

        private static void In(MyDI di, bool on)
        {
            // For an IOCard input, the channel is split into a bank of 16 and a bit within it,
            // e.g. channel 35 gives bank 2, bit 3; other devices take the channel number as it is.
            int ch = (int)di.Instance.Channel;
            if (di.Instance.Device == IODevice.IOCard) SimCard.SetExtInput(ch / 16, ch % 16, on);
            else SimCard.SetInput(ch, on);
        }

        private static void Until(Func<bool> ok, double seconds)
        {
            // Polls every 20 ms until the condition holds or the time runs out.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!ok() && watch.Elapsed.TotalSeconds < seconds) Thread.Sleep(20);
            // The condition is checked once more, so a state reached just at the deadline still
            // passes; otherwise the test fails with the timeout.
            Assert.True(ok(), "timed out after " + seconds + " s");
        }

        /// <summary>Stands for the operator's jog or hand turn: a point move of one axis.</summary>
        private static void Move(short axis, double pos)
        {
            var r = new MoveRealTimeData();
            // Absolute point move with fixed speed and ramps; the result record is required by the
            // call but not read.
            CutCtrl.HardWare.AX_PTPMoveAbs(axis, pos, 60000, 10000, 10000, ref r);
            // The move counts as done only when the command position is within 0.01 of the target
            // and the axis has stopped.
            Until(() => Math.Abs(CutCtrl.HardWare.AX_GetCmdPos(axis) - pos) < 0.01 && !CutCtrl.HardWare.AX_AxisIsMoving(axis), 30);
        }

        private DebugWizard Open(string name)
        {
            // First throws if no wizard has this name, so a renamed wizard fails here.
            DebugWizard w = MainForm.DebugWizards(c).First(x => x.Name == name);
            // The controller's current warning text goes into the message, to show why Begin
            // refused.
            Assert.True(w.Begin(), name + " did not start: " + c.CurInfoWarn);
            return w;
        }

        /// <summary>Next on a step that runs a program, then waits for the program to end.</summary>
        private static void NextAndWait(DebugWizard w, double seconds)
        {
            w.Next();
            // Checked right after Next, so a step that failed to launch its program fails here
            // instead of passing the wait at once.
            Assert.Equal(GR_State.Running, HardWareSet.G_State);
            Until(() => HardWareSet.G_State != GR_State.Running, seconds);
        }

        [Fact]
        public void XYPPU_scales_each_PPU_by_the_travel_over_900_and_800()
        {
            double ppuX = Para_MotionCard.PPU_X, ppuY = Para_MotionCard.PPU_Y;
            try
            {
                // Both axes start at 0, so the positions taken later equal the travel measured.
                Move(1, 0); Move(2, 0);
                DebugWizard w = Open("XYPPU");
                // With a PPU_X of 1000, a travel of 918 against 900 gives 1000 * 918 / 900 = 1020.
                Move(1, 918); w.Next();
                Move(2, 784); w.Next();
                // After the X and Y steps the wizard must be waiting on its Update step, which is
                // the step that writes.
                Assert.Equal(Debug_XYPPUEnum.Update, c.Debug_XYPPUTask);
                w.Next();
                Assert.False(w.Running);
                // Reloading from the file proves the value was saved, not just held in memory.
                Para_MotionCard.ReadFile();
                Assert.Equal(ppuX * 918 / 900, Para_MotionCard.PPU_X, 6);
                Assert.Equal(ppuY * 784 / 800, Para_MotionCard.PPU_Y, 6);
            }
            finally { Para_MotionCard.PPU_X = ppuX; Para_MotionCard.PPU_Y = ppuY; Para_MotionCard.WriteFile(); CutCtrl.HardWare.SetMotionPara(); }
        }

        [Fact]
        public void ZPPU_takes_the_Z_turn_between_two_steps()
        {
            // The finally also calls SetMotionPara after writing, which passes the restored PPU to
            // the card, and returns Z to 0.
            double ppu = Para_MotionCard.PPU_Z;
            try
            {
                DebugWizard w = Open("ZPPU");
                w.Next();
                // Z turns 360 from where it is now, between the step that records the start and
                // the one that reads the end.
                Move(3, CutCtrl.HardWare.ZAulPos + 360);
                w.Next();
                // With a PPU_Z of 20, the expected value is 360 * 20 / 7200 = 1; the same figure
                // must later be found in the file.
                Assert.Equal(360 * ppu / 7200, c.GetNewPPUZ(), 6);
                w.Next();
                Para_MotionCard.ReadFile();
                Assert.Equal(360 * ppu / 7200, Para_MotionCard.PPU_Z, 6);
            }
            finally { Para_MotionCard.PPU_Z = ppu; Para_MotionCard.WriteFile(); CutCtrl.HardWare.SetMotionPara(); Move(3, 0); }
        }

        [Fact]
        public void UPPU_scales_the_PPU_by_set_over_measured_speed()
        {
            double ppu = Para_MotionCard.PPU_U;
            try
            {
                DebugWizard w = Open("UPPU");
                // A set speed of 100 against a measured 80 scales the PPU by 1.25.
                w["speed"] = 100;
                w.Next();
                // The first Next must leave axis 4 moving at the set speed.
                Assert.True(CutCtrl.HardWare.AX_AxisIsMoving(4));
                w["real"] = 80;
                w.Next();
                // The measured speed is entered while the axis runs; the next Next stops it, and
                // the test waits for it to halt before Update.
                Until(() => !CutCtrl.HardWare.AX_AxisIsMoving(4), 30);
                w.Next();
                Assert.False(w.Running);
                Para_MotionCard.ReadFile();
                Assert.Equal(ppu * 100 / 80, Para_MotionCard.PPU_U, 6);
            }
            finally { Para_MotionCard.PPU_U = ppu; Para_MotionCard.WriteFile(); }
        }

        [Fact]
        public void CbeltPPU_is_encoder_pulses_over_the_distance_entered()
        {
            double ppu = Para_MotionCard.PPU_CBelt;
            try
            {
                DebugWizard w = Open("CbeltPPU");
                w.Next();
                // 50000 encoder pulses over an entered distance of 500 gives 100.
                Move(9, CutCtrl.HardWare.CBeltAulPos + 50000);   // the belt drags its encoder on
                w["dis"] = 500;
                w.Next();
                Assert.Equal(100, c.Debug_CbeltPPU_Getcurppu(), 6);
                w.Next();
                Para_MotionCard.ReadFile();
                Assert.Equal(100, Para_MotionCard.PPU_CBelt, 6);
            }
            finally { Para_MotionCard.PPU_CBelt = ppu; Para_MotionCard.WriteFile(); }
        }

        [Fact]
        public void ChangeBedSpeed_passes_go_on_by_themselves_and_Update_saves_the_speed_set()
        {
            double low = MachineParaList.BrushMoveSpeedLow;
            try
            {
                DebugWizard w = Open("ChangeBedSpeed");
                w.Next();
                Assert.Equal(Debug_ChangeBedSpeedEnum.MoveToXP, c.Debug_ChangeBedSpeedTask);
                // The passes go on by themselves; the test waits up to 60 s for the adjusting pass
                // with its program running.
                Until(() => c.Debug_ChangeBedSpeedTask == Debug_ChangeBedSpeedEnum.SpeedAdjusting && HardWareSet.G_State == GR_State.Running, 60);
                w["speed"] = low + 1;
                // Buttons pairs each label with its action, and Value() runs the action directly,
                // as a click would.
                w.Buttons.First(b => b.Key == "Set speed").Value();
                w.Buttons.First(b => b.Key == "Update").Value();
                Assert.False(w.Running);
                MachineParaList.ReadFile();
                Assert.Equal(low + 1, MachineParaList.BrushMoveSpeedLow);
            }
            finally { MachineParaList.BrushMoveSpeedLow = low; MachineParaList.WriteFile(); }
        }

        [Fact]
        public void BedRange_homes_then_saves_the_four_corners_taken()
        {
            // The first four are the move range and the last four the cut range, each in the order
            // MinX, MinY, MaxX, MaxY.
            double[] old = { MachineParaList.MoveMinX, MachineParaList.MoveMinY, MachineParaList.MoveMaxX, MachineParaList.MoveMaxY,
                MachineParaList.CutMinX, MachineParaList.CutMinY, MachineParaList.CutMaxX, MachineParaList.CutMaxY };
            try
            {
                DebugWizard w = Open("BedRange");
                // The first step homes by running a program; the wizard must then reach XY_NEL to
                // take corners.
                NextAndWait(w, 60);
                Until(() => c.Debug_BedRangeTask == Debug_BedRangeEnum.XY_NEL, 30);
                // Per the expected values, the four points are taken in this order: move min, cut
                // min, move max, cut max.
                foreach (double[] p in new[] { new double[] { 1, 2 }, new double[] { 10, 20 }, new double[] { 1500, 1600 }, new double[] { 1400, 1500 } })
                {
                    Move(1, p[0]); Move(2, p[1]); w.Next();
                }
                // Two more steps take the wizard past its corners to the save and the end.
                w.Next();
                w.Next();
                Assert.False(w.Running);
                MachineParaList.ReadFile();
                Assert.Equal(new double[] { 1, 2, 1500, 1600, 10, 20, 1400, 1500 }, new[] { MachineParaList.MoveMinX, MachineParaList.MoveMinY, MachineParaList.MoveMaxX,
                    MachineParaList.MoveMaxY, MachineParaList.CutMinX, MachineParaList.CutMinY, MachineParaList.CutMaxX, MachineParaList.CutMaxY });
            }
            finally
            {
                MachineParaList.MoveMinX = old[0]; MachineParaList.MoveMinY = old[1]; MachineParaList.MoveMaxX = old[2]; MachineParaList.MoveMaxY = old[3];
                MachineParaList.CutMinX = old[4]; MachineParaList.CutMinY = old[5]; MachineParaList.CutMaxX = old[6]; MachineParaList.CutMaxY = old[7];
                MachineParaList.WriteFile();
            }
        }

        [Fact]
        public void DisOfPunchAndCrossToKnife_saves_pointer_and_punch_offsets_from_the_knife()
        {
            double[] old = { MachineParaList.MAKERPilotLampPosX, MachineParaList.MAKERPilotLampPosY, MachineParaList.PolePosX, MachineParaList.PolePosY };
            try
            {
                DebugWizard w = Open("DisOfPunchAndCrossToKnife");
                NextAndWait(w, 60);
                // Offsets are measured from the knife position (100, 40): the pointer gives (120.5
                // − 100, 50 − 40) = (20.5, 10) and the punch gives (90 − 100, 60 − 40) = (−10,
                // 20).
                Move(1, 120.5); Move(2, 50); w.Next();   // pointer on the knife mark
                Move(1, 100); Move(2, 40); w.Next();     // knife on it
                Move(1, 90); Move(2, 60); w.Next();      // punch on it
                w.Next();
                Assert.False(w.Running);
                MachineParaList.ReadFile();
                Assert.Equal(new[] { 20.5, 10, -10, 20 }, new[] { MachineParaList.MAKERPilotLampPosX, MachineParaList.MAKERPilotLampPosY, MachineParaList.PolePosX, MachineParaList.PolePosY });
            }
            finally
            {
                MachineParaList.MAKERPilotLampPosX = old[0]; MachineParaList.MAKERPilotLampPosY = old[1]; MachineParaList.PolePosX = old[2]; MachineParaList.PolePosY = old[3];
                MachineParaList.WriteFile();
            }
        }

        [Fact]
        public void ZAngle_moves_on_when_Z_is_homed_and_saves_origin_and_grind_angle()
        {
            double org = MachineParaList.WorkORGPos_Z, grind = MachineParaList.ZAngleOfGrind;
            try
            {
                DebugWizard w = Open("ZAngle");
                NextAndWait(w, 60);
                // The wizard must wait on the Z origin step once the Z program has ended.
                Until(() => c.Debug_ZAngleTask == Debug_ZAngleEnum.ZOrg, 30);
                // Positions 200 and 245 are taken as the two Z points; the test expects an origin
                // of 20 and a grind angle of 225 saved from them.
                Move(3, 200); w.Next();
                Move(3, 245); w.Next();
                w.Next();
                Assert.False(w.Running);
                MachineParaList.ReadFile();
                Assert.Equal(20, MachineParaList.WorkORGPos_Z, 6);
                Assert.Equal(225, MachineParaList.ZAngleOfGrind, 6);
            }
            finally { MachineParaList.WorkORGPos_Z = org; MachineParaList.ZAngleOfGrind = grind; MachineParaList.WriteFile(); Move(3, 0); }
        }

        [Fact]
        public void Stop_in_the_middle_leaves_the_machine_Ready_and_the_Z_angles_as_they_were()
        {
            double org = MachineParaList.WorkORGPos_Z, grind = MachineParaList.ZAngleOfGrind;
            DebugWizard w = Open("ZAngle");
            NextAndWait(w, 60);
            Until(() => c.Debug_ZAngleTask == Debug_ZAngleEnum.ZOrg, 30);
            Move(3, 200); w.Next();
            // Stop comes after one point is taken but before any save step, so the task must go
            // back to Ready.
            w.Stop();
            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            // Checked both in memory and after reloading the file; nothing was written, so this
            // test has no finally restore.
            Assert.Equal(new[] { org, grind }, new[] { MachineParaList.WorkORGPos_Z, MachineParaList.ZAngleOfGrind });
            MachineParaList.ReadFile();
            Assert.Equal(new[] { org, grind }, new[] { MachineParaList.WorkORGPos_Z, MachineParaList.ZAngleOfGrind });
            Move(3, 0);
        }

        [Fact]
        public void IntelligentRectify_steers_axis_5_and_keeps_the_middle_sample_as_zero()
        {
            var axes = FactoryParaList.MotionCardAxisNum;
            bool use = CutParaList.KI_IsUse, dir = CutParaList.IntelligentRectify_Dir;
            double zero = CutParaList.IntelligentRectifyZeroVoltage;
            try
            {
                // Eight axes, rectify on, direction true and a zero voltage of 0, with ADC channel
                // 1 held at 1.5.
                FactoryParaList.MotionCardAxisNum = MotionCardAxisNum_Enum.eight;
                CutParaList.KI_IsUse = true;
                CutParaList.IntelligentRectify_Dir = true;
                CutParaList.IntelligentRectifyZeroVoltage = 0;
                SimCard.SetAdc(1, 1.5);
                CutCtrl.ClearJiupianData();
                DebugWizard w = Open("IntelligentRectify");
                // The wizard steers axis 5 to the ADC reading, capped by
                // IntelligentRectifyMaxOffAngle.
                Until(() => Math.Abs(CutCtrl.HardWare.AX_GetCmdPos(5) - Math.Min(1.5, CutParaList.IntelligentRectifyMaxOffAngle)) < 0.01, 30);
                w.Next();
                Assert.False(w.Running);
                CutParaList.ReadFile();
                // The ADC stays at 1.5, so every sample, and so the middle one, is 1.5; that
                // becomes the saved zero.
                Assert.Equal(1.5, CutParaList.IntelligentRectifyZeroVoltage, 6);
            }
            finally
            {
                SimCard.SetAdc(1, 0);
                FactoryParaList.MotionCardAxisNum = axes; CutParaList.KI_IsUse = use; CutParaList.IntelligentRectify_Dir = dir;
                CutParaList.IntelligentRectifyZeroVoltage = zero; CutParaList.WriteFile();
            }
        }

        [Fact]
        public void GrandTest_grinds_its_passes_and_saves_the_wear_per_pass()
        {
            // grandTestNum is a private instance field read by reflection; setting it to 2 keeps
            // the run short, and finally sets it back to 400.
            FieldInfo passes = typeof(CutCtrl).GetField("grandTestNum", BindingFlags.NonPublic | BindingFlags.Instance);
            double sub = CutParaList.KnifeSubOneTime, width = CutParaList.KnifeWidthNow;
            try
            {
                passes.SetValue(c, 2);   // 400 on the machine; two passes go the same way, last one stopping U
                DebugWizard w = Open("Grand test");
                // A width of 10 before and 9.9 after gives a wear of 0.1 over 2 passes, which is
                // 0.05 per pass.
                w["bef"] = 10; w["aft"] = 9.9;
                w.Next();
                Until(() => c.Debug_GrandTestTask == Debug_GrandTestEnum.NowWidthAft, 120);
                // The pass count read back must be the 2 set above.
                Assert.Equal(2, c.Debug_GrandTestTask_GetGrandNum());
                w.Next();
                w.Next();
                Assert.False(w.Running);
                CutParaList.ReadFile();
                Assert.Equal(0.05, CutParaList.KnifeSubOneTime, 6);
            }
            finally { passes.SetValue(c, 400); CutParaList.KnifeSubOneTime = sub; CutParaList.KnifeWidthNow = width; CutParaList.WriteFile(); }
        }

        [Theory]
        [InlineData("MacError Z0")]
        [InlineData("MacError ZCenter")]
        [InlineData("MacError ZCut180")]
        [InlineData("MacError CutMaxArea")]
        [InlineData("FourCross")]
        public void Test_cut_runs_its_program_and_waits_for_the_next_one(string name)
        {
            DebugWizard w = Open(name);
            // Each of these wizards starts on its Warn step and returns to it after its program,
            // ready for the next cut.
            Assert.Equal("Warn", w.Step().ToString());
            NextAndWait(w, 180);
            Until(() => w.Step().ToString() == "Warn", 30);
            // Stop from the Warn step must leave the machine Ready.
            w.Stop();
            Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
        }

        [Fact]
        public void Every_wizard_window_holds_all_its_buttons()
        {
            // The form is built but never shown; the private InitDebugParts builds the Debug menu,
            // and reflection reads that menu.
            var f = new MainForm { Ctrl = c };
            try
            {
                typeof(MainForm).GetMethod("InitDebugParts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                var menu = (ToolStripMenuItem)typeof(MainForm).GetField("menu_Debug", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                foreach (var item in menu.DropDownItems.OfType<ToolStripMenuItem>())
                {
                    item.PerformClick();
                    // Each click is expected to open the wizard window in the private debugForm
                    // field.
                    var form = (DebugWizardForm)typeof(MainForm).GetField("debugForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    Assert.True(form != null && !form.IsDisposed, item.Text + " did not open");
                    // Lets pending layout messages run, so button bounds are final before they are
                    // measured.
                    Application.DoEvents();
                    foreach (var b in All(form).OfType<Button>())
                    {
                        var r = b.Bounds;
                        // Offsets the button's bounds by each parent up to the form, giving form
                        // client coordinates.
                        for (var p = b.Parent; p != form; p = p.Parent) r.Offset(p.Location);
                        Assert.True(form.ClientRectangle.Contains(r), item.Text + ": " + b.Text + " at " + r + " outside " + form.ClientRectangle);
                    }
                    form.Close();
                    // Closing the window stops its wizard; the next item is clicked only once the
                    // machine is idle again.
                    Until(() => HardWareSet.G_State != GR_State.Running && (CutCtrl.CurTask == SysRunStatus.Ready || CutCtrl.CurTask == SysRunStatus.Space), 60);
                }
            }
            finally { f.Dispose(); }
        }

        /// <summary>
        /// Depth-first, each control before its children, to any depth.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        [Fact]
        public void Vacuum_pressure_test_shows_the_pressure_from_ADC_channel_2()
        {
            DebugWizard w = Open("Vacuum pressure test");
            try
            {
                foreach (double adc in new[] { 30.0, 70.0 })
                {
                    SimCard.SetAdc(2, adc);
                    // The shown value is |adc − VaccumMaxPress_YaLiMax| × scale; with a max of 50
                    // and a scale of 2, readings of 30 and 70 both give 40.
                    Assert.Equal(Math.Abs(adc - MachineParaList.VaccumMaxPress_YaLiMax) * MachineParaList.Vaccum_YaLiHengDing_Scale, w.Fields.Last().Get(), 6);
                }
            }
            finally { w.Stop(); SimCard.SetAdc(2, 0); }
        }

        [Fact]
        public void Vacuum_pressure_test_saves_the_settings_it_ran_with()
        {
            double period = MachineParaList.VaccumPress_ChangeTime;
            try
            {
                DebugWizard w = Open("Vacuum pressure test");
                // Opening this wizard puts the controller in its pressure debug task.
                Assert.Equal(SysRunStatus.Debug_YaLiHengDing, CutCtrl.CurTask);
                w["period"] = period + 1;
                w.Next();
                w.Next();
                // After two steps the task must be back to the one the constructor recorded, and
                // the changed period must be in the file.
                Assert.Equal(task, CutCtrl.CurTask);
                MachineParaList.ReadFile();
                Assert.Equal(period + 1, MachineParaList.VaccumPress_ChangeTime);
            }
            finally { MachineParaList.VaccumPress_ChangeTime = period; MachineParaList.WriteFile(); }
        }
    }
}
