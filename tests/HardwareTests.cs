/*
 * Drives the controller's own machine behaviour on the simulated card. Each test sets simulated
 * inputs or issues moves through the static HardWareSet that CutCtrl.HardWare holds, then polls
 * controller state until it reaches the expected task, home status, alarm or position. Press is
 * the path for button input: it sets the simulated card bit and waits for the matching MyDI to
 * settle, while Pulses reads axis positions back in whole pulses. All tests share one started
 * controller through the Machine collection, so each moving test returns the axes to zero with
 * MoveToZero in a finally block, and most also reset home status with Unhome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    /// <summary>
    /// The machine's own moves and inputs on the simulated card, through HardWareSet and CutCtrl.
    /// </summary>
    [Collection("Machine")]
    public class HardwareTests
    {
        private readonly MachineFixture m;
        public HardwareTests(MachineFixture m) { this.m = m; }

        private static HardWareSet Hw { get { return CutCtrl.HardWare; } }

        /// <summary>
        /// Polls every 20 ms until done is true or ms milliseconds pass, then checks done once
        /// more, so a condition that becomes true right at the deadline still passes; otherwise the
        /// test fails with "timed out".
        /// </summary>
        private static void Wait(Func<bool> done, int ms)
        {
            var w = Stopwatch.StartNew();
            while (!done() && w.ElapsedMilliseconds < ms) Thread.Sleep(20);
            Assert.True(done(), "timed out");
        }

        // A person presses (on) or lets go of an input wired as the IO map says.
        private static void Press(MyDI di, bool on)
        {
            // Motion-card inputs are addressed by channel directly; any other device splits the
            // channel into module and bit, for example channel 37 becomes module 2 (37 / 16) and
            // bit 5 (37 % 16).
            uint c = di.Instance.Channel;
            if (di.Instance.Device == IODevice.MotionCard) SimCard.SetInput((int)c, on);
            else SimCard.SetExtInput((int)c / 16, (int)c % 16, on);
            // Waits up to 10 s for the input's OldValue to catch up with Value, then 50 ms more
            // before the caller's next step.
            Wait(() => di.OldValue == di.Value, 10000);
            Thread.Sleep(50);
        }

        private static int Pulses(short axis)
        {
            double p; uint clock;
            // Reads one value for the given axis into p; rounding to int lets tests compare exact
            // pulse counts.
            GuGaoAPI_Old.GT_GetPrfPos(axis, out p, 1, out clock);
            return (int)Math.Round(p);
        }

        private static void MoveToZero()
        {
            var d = new MoveRealTimeData();
            // Absolute moves to 0 on X, Y and Z with the same speed and ramp arguments; the calls
            // return while the axes still move, so the wait below polls axes 1, 2 and 3 for up to
            // 30 s.
            Hw.XPTPMoveAbs(0, 0, 6, 100, 100, ref d);
            Hw.YPTPMoveAbs(0, 0, 6, 100, 100, ref d);
            Hw.ZPTPMoveAbs(0, 0, 6, 100, 100, ref d);
            Wait(() => !Hw.AX_AxisIsMoving(1) && !Hw.AX_AxisIsMoving(2) && !Hw.AX_AxisIsMoving(3), 30000);
        }

        // Back to the state the fixture starts in: not homed, task Space.
        private void Unhome()
        {
            // The same OpenDIOTest on-then-off pair follows each change of Homestatus in these
            // tests.
            CutCtrl.Homestatus = HomeStatusEnum.UnInit;
            m.Ctrl.OpenDIOTest(true);
            m.Ctrl.OpenDIOTest(false);
        }

        [Fact]
        public void Transform_and_start_buttons_home_through_GHome_to_zero_and_Init()
        {
            // Precondition left by the fixture or by the previous test's Unhome.
            Assert.Equal(SysRunStatus.Space, CutCtrl.CurTask);
            var d = new MoveRealTimeData();
            // X is moved off zero first, so the home run has a real distance to bring back.
            Hw.XPTPMoveAbs(20, 0, 6, 100, 100, ref d);
            Wait(() => !Hw.AX_AxisIsMoving(1), 30000);
            try
            {
                // Transform is held while Start is pressed and released, and let go only
                // afterwards; this is the button combination under test.
                Press(HardWareSet.DI_YPlatform_TransformBtn, true);
                Press(HardWareSet.DI_YPlatform_StartBtn, true);
                Press(HardWareSet.DI_YPlatform_StartBtn, false);
                Press(HardWareSet.DI_YPlatform_TransformBtn, false);
                // Either condition counts as started, since a short home run may already be at
                // Init before the first poll sees Homing.
                Wait(() => CutCtrl.CurTask == SysRunStatus.Homing || CutCtrl.Homestatus == HomeStatusEnum.Init, 30000);
                Wait(() => CutCtrl.CurTask != SysRunStatus.Homing, 60000);
                Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
                Assert.Equal(HomeStatusEnum.Init, CutCtrl.Homestatus);
                // Home ends with X and Y at pulse zero.
                Assert.Equal(0, Pulses(1));
                Assert.Equal(0, Pulses(2));
            }
            finally
            {
                // Per the test name homing runs through the G-code runner, so it must be back to
                // Ready before MoveToZero issues its own moves.
                Wait(() => HardWareSet.G_State == GR_State.Ready, 60000);
                MoveToZero();
                Unhome();
            }
        }

        [Fact]
        public void Head_jog_button_raises_its_DI_event_and_jogs_X_until_let_go()
        {
            // Starts from a homed state, set directly rather than by a home run.
            CutCtrl.Homestatus = HomeStatusEnum.Init;
            m.Ctrl.OpenDIOTest(true);
            m.Ctrl.OpenDIOTest(false);
            try
            {
                Press(HardWareSet.DI_YPlatform_XPDirectionBtn, true);
                Wait(() => Hw.AX_AxisIsMoving(1), 10000);
                // A positive speed shows the X+ button jogs in the positive direction.
                Assert.True(Hw.XSpeed > 0);
                Press(HardWareSet.DI_YPlatform_XPDirectionBtn, false);
                Wait(() => !Hw.AX_AxisIsMoving(1), 10000);
                // After release the axis stopped somewhere above zero.
                Assert.True(Pulses(1) > 0);
                Assert.Equal(SysRunStatus.Ready, CutCtrl.CurTask);
            }
            finally
            {
                MoveToZero();
                Unhome();
            }
        }

        [Fact]
        public void Cool_knife_forward_with_the_knife_still_back_raises_its_DI_fault()
        {
            MyDI back = HardWareSet.DI_Head_CoolKnifeBackPos;
            MyDO fwd = HardWareSet.DO_CoolKnife_Forward;
            // Private instance field read and written by reflection; the old value is kept so
            // finally can restore it.
            var limit = typeof(CutCtrl).GetField("maxdiLoseTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            int oldLimit = (int)limit.GetValue(m.Ctrl);
            uint c = back.Instance.Channel;
            try
            {
                // The fault must show within the 5 s wait below, so the limit is lowered to 300
                // here.
                limit.SetValue(m.Ctrl, 300);
                // Turns on the knife's back-position sensor and keeps it on, so a forward command
                // contradicts it.
                SimCard.SetExtInput((int)c / 16, (int)c % 16, true);
                back.Enable = fwd.Enable = true;
                // The input must read the sensor as on before the output is driven, or the fault
                // condition is not yet set up.
                Wait(() => back.Value, 5000);
                fwd.Value = true;
                Wait(() => Global.curInfo == Info.Alarm_DI_DIFaultOfCoolKnife, 5000);
            }
            finally
            {
                fwd.Value = false;
                back.Enable = fwd.Enable = false;
                SimCard.SetExtInput((int)c / 16, (int)c % 16, false);
                limit.SetValue(m.Ctrl, oldLimit);
                // Clears the alarm only if it is still this test's, so any other alarm stays
                // visible.
                if (Global.curInfo == Info.Alarm_DI_DIFaultOfCoolKnife) Global.curInfo = Info.Space;
                Unhome();
            }
        }

        [Fact]
        public void Point_move_reaches_its_target()
        {
            var d = new MoveRealTimeData();
            try
            {
                // A return value of 0 is asserted as success, and the axis is already moving when
                // the call returns.
                Assert.Equal(0, Hw.YPTPMoveAbs(12.5, 0, 6, 100, 100, ref d));
                Assert.True(Hw.AX_AxisIsMoving(2));
                Wait(() => !Hw.AX_AxisIsMoving(2), 30000);
                // 12.5 on Y gives 1250 pulses, so this setup has 100 pulses per unit on Y; YCmdPos
                // must match to 3 decimals.
                Assert.Equal(1250, Pulses(2));
                Assert.Equal(12.5, Hw.YCmdPos, 3);
            }
            finally { MoveToZero(); }
        }

        [Fact]
        public void IO_map_written_by_WriteFileIO_reads_back_the_same()
        {
            string file = Path.Combine("SysIni", "Para_IOCard.ini");
            // The map file is saved byte for byte so finally can put it back unchanged.
            byte[] shipped = File.ReadAllBytes(file);
            IOProperty_DI di = HardWareSet.DI_Head_PuncheHole_DownPos.Instance;
            IOProperty_DO dout = HardWareSet.DO_Other_Buzzer.Instance;
            try
            {
                // Values are written, overwritten in memory with different ones, then read back;
                // only a real round trip through the file restores the first set.
                di.Device = IODevice.None; di.Channel = 31; di.ActiveLogic = 1;
                dout.Device = IODevice.IOCard; dout.Channel = 30;
                Hw.WriteFileIO();
                di.Device = IODevice.MotionCard; di.Channel = 0; di.ActiveLogic = 0;
                dout.Device = IODevice.MotionCard; dout.Channel = 0;
                Hw.ReadFileIO();
                Assert.Equal(IODevice.None, di.Device);
                Assert.Equal(31u, di.Channel);
                Assert.Equal(1u, di.ActiveLogic);
                Assert.Equal(IODevice.IOCard, dout.Device);
                Assert.Equal(30u, dout.Channel);
            }
            finally
            {
                // Restores the file and reloads it so the in-memory IO map matches the one the
                // fixture started with.
                File.WriteAllBytes(file, shipped);
                Hw.ReadFileIO();
            }
        }

        [Fact]
        public void Feed_table_button_change_raises_its_DI_event_once()
        {
            int n = 0;
            DIChangeHelper count = v => n++;
            bool enable = HardWareSet.DI_FeedTable_MoveCW.Enable;
            HardWareSet.DI_FeedTable_MoveCW.Enable = true;
            Hw.DI_Event_FeedTable_MoveCW += count;
            try
            {
                // Raises the change directly on the input's properties, with no simulated card
                // bit, so exactly one raise is expected.
                HardWareSet.DI_FeedTable_MoveCW.Instance.DIChange_Event(HardWareSet.DI_FeedTable_MoveCW);
                Assert.Equal(1, n);
            }
            finally
            {
                Hw.DI_Event_FeedTable_MoveCW -= count;
                HardWareSet.DI_FeedTable_MoveCW.Enable = enable;
            }
        }

        [Fact]
        public void IO_board_output_on_channel_64_leaves_the_output_image_alone()
        {
            var dout = new MyDO();
            dout.Instance.Device = IODevice.IOCard;
            // Channel 64 is one past the last bit of the 64-bit output image DOGroupValue.
            dout.Instance.Channel = 64;
            // Holding DIOLock keeps other threads from changing the image between the read and the
            // comparison.
            lock (HardWareSet.DIOLock)
            {
                ulong image = HardWareSet.DOGroupValue;
                try
                {
                    dout.Value = (image & 1) != 0;
                    Assert.Equal(image, HardWareSet.DOGroupValue);
                }
                finally { HardWareSet.DOGroupValue = image; }
            }
        }

        [Fact]
        public void G0_G1_program_loaded_by_LoadRGcode_runs_to_GOVER()
        {
            // Sets origin and speeds, then a rapid G0 and a linear G1 move, and ends with GOVER.
            string[] code = { "ORG X0 Y0 Z0", "ASP L1 H6 AC100 DC100", "GSP L1 H6 AC100 DC100", "G0 X5 Y3", "G1 X10 Y4", "GOVER" };
            string path = Path.GetFullPath("hardware_test.nc");
            File.WriteAllLines(path, code);
            try
            {
                Assert.True(HardWareSet.LoadRGcode(path, "hardware_test"));
                HardWareSet.G_Run();
                // Done when the runner is Ready and has reached the last row, index 5 for six
                // lines.
                Wait(() => HardWareSet.G_State == GR_State.Ready && HardWareSet.CurRunRow >= code.Length - 1, 60000);
                // End point X10 Y4 at 100 pulses per unit gives 1000 and 400 pulses.
                Assert.Equal(1000, Pulses(1));
                Assert.Equal(400, Pulses(2));
                Assert.Equal(SysRunStatus.Space, CutCtrl.CurTask);
            }
            finally { MoveToZero(); }
        }

        [Fact]
        public void Program_with_a_Z_axis_speed_line_runs_past_it_to_GOVER()
        {
            string[] code = { "ORG X0 Y0 Z0", "ASP L1 H6 AC100 DC100", "ASPZ L1 H6 AC100 DC100", "GSP L1 H6 AC100 DC100", "G0 X4 Y1", "GOVER" };
            string path = Path.GetFullPath("hardware_test_aspz.nc");
            File.WriteAllLines(path, code);
            try
            {
                Assert.True(HardWareSet.LoadRGcode(path, "hardware_test_aspz"));
                HardWareSet.G_Run();
                Wait(() => HardWareSet.G_State == GR_State.Ready && HardWareSet.CurRunRow >= code.Length - 1, 20000);
                // The end point X4 gives 400 pulses.
                Assert.Equal(400, Pulses(1));
                Assert.Equal(SysRunStatus.Space, CutCtrl.CurTask);
            }
            finally { MoveToZero(); }
        }
    }
}
