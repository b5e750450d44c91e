/*
 * Checks the touch-screen and vacuum Modbus links end to end. Call wraps a request in a Modbus TCP
 * frame, sends it to the server on port 502 and returns the response PDU, and WriteCoil and
 * ReadCoil wrap function codes 5 and 1 on one-based coil numbers. Each test writes a coil, then
 * polls with Until for the controller to react in its task, outputs or Stopwatch state. xUnit
 * makes a new instance per test, so screen belongs to one test and Dispose stops its server and
 * clears CutCtrl.Modbus.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdToModbus.Controls;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    /// <summary>
    /// A Modbus TCP client over loopback against the touch-screen server (TCPModbus) and the vacuum
    /// data sheet server (TCPModbus_Vaccum). The fixture starts with TouchScreenExit off, so each
    /// test turns it on and wires a TCPModbus as CutCtrl.Init does, and undoes both at the end.
    /// </summary>
    [Collection("Machine")]
    public class ModbusTests : IDisposable
    {
        private readonly MachineFixture m;
        private TCPModbus screen;

        public ModbusTests(MachineFixture m) { this.m = m; }

        /// <summary>CutCtrl.Init's TouchScreenExit block: every Event_X to CutCtrl.Modbus_Event_X.</summary>
        private void StartTouchScreen()
        {
            FactoryParaList.TouchScreenExit = true;
            CutCtrl.Modbus = screen = new TCPModbus();
            screen.Init(m.Ctrl);
            foreach (EventInfo ev in typeof(TCPModbus).GetEvents())
            {
                // Each event is bound to the private CutCtrl method named Modbus_ plus its name;
                // events with no such method stay unbound.
                MethodInfo h = typeof(CutCtrl).GetMethod("Modbus_" + ev.Name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (h != null) ev.AddEventHandler(screen, Delegate.CreateDelegate(ev.EventHandlerType, m.Ctrl, h));
            }
        }

        public void Dispose()
        {
            // screen is null in tests that never call StartTouchScreen.
            if (screen != null) { screen.UnInit(); CutCtrl.Modbus = null; }
            FactoryParaList.TouchScreenExit = false;
        }

        /// <summary>One request (PDU) to the server at unit 1, the response PDU back.</summary>
        private static byte[] Call(params byte[] pdu)
        {
            using (var c = new TcpClient())
            {
                c.Connect(adtoTcpModbus.BindAddress, 502);
                NetworkStream s = c.GetStream();
                // The 7-byte MBAP header: transaction and protocol id stay zero, byte 5 is the low
                // byte of the length (PDU plus unit id) and byte 6 is unit 1; a 5-byte PDU gives a
                // length of 6. Byte 4 stays zero, so the PDU must be under 255 bytes.
                var f = new byte[7 + pdu.Length];
                f[5] = (byte)(pdu.Length + 1); f[6] = 1;
                pdu.CopyTo(f, 7);
                s.Write(f, 0, f.Length);
                // 260 bytes holds the largest Modbus TCP frame.
                var r = new byte[260];
                int n = 0;
                while (n < 6 || n < 6 + r[5]) n += s.Read(r, n, r.Length - n);
                // Drops the header; the PDU is the length less the unit id byte.
                return r.Skip(7).Take(r[5] - 1).ToArray();
            }
        }

        /// <summary>
        /// Write Single Coil at address coil - 1, value FF00 for on and 0000 for off; the high
        /// address byte is 0, so coils run 1 to 256.
        /// </summary>
        private static void WriteCoil(int coil, bool on) { Call(5, 0, (byte)(coil - 1), (byte)(on ? 0xFF : 0), 0); }
        /// <summary>
        /// Read Coils with quantity 1; the response PDU is function, byte count, data, so bit 0 of
        /// byte 2 is the coil.
        /// </summary>
        private static bool ReadCoil(int coil) { return (Call(1, 0, (byte)(coil - 1), 0, 1)[2] & 1) != 0; }

        /// <summary>
        /// Returns false on timeout instead of failing, so callers add their own message to
        /// Assert.True.
        /// </summary>
        private static bool Until(Func<bool> done, int ms = 30000)
        {
            for (var w = Stopwatch.StartNew(); !done(); Thread.Sleep(20))
                if (w.ElapsedMilliseconds > ms) return false;
            return true;
        }

        private static bool Idle { get { return CutCtrl.CurTask == SysRunStatus.Space || CutCtrl.CurTask == SysRunStatus.Ready; } }

        [Fact]
        public void Start_coil_from_the_client_runs_the_Start_handler()
        {
            StartTouchScreen();
            // Private Stopwatch read by reflection; the press is seen through whether it runs.
            var watch = (Stopwatch)typeof(CutCtrl).GetField("StartBtn_PressTime_Watch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m.Ctrl);
            Assert.False(watch.IsRunning);
            WriteCoil(5, true);   // YPtoPC_Data.StartBtn: the press starts timing the press
            Assert.True(Until(() => watch.IsRunning));
            WriteCoil(5, false);  // the release acts and stops the timing
            Assert.True(Until(() => !watch.IsRunning));
        }

        [Fact]
        public void Jog_coil_moves_the_simulated_X_axis()
        {
            StartTouchScreen();
            Assert.True(Idle, CutCtrl.CurTask + " " + Global.curInfo);
            double x0 = CutCtrl.HardWare.XCmdPos;
            WriteCoil(1, true);   // YPtoPC_Data.XPptpBtn
            Assert.True(Until(() => CutCtrl.HardWare.XCmdPos > x0 && CutCtrl.CurTask == SysRunStatus.XYMove));
            WriteCoil(1, false);
            Assert.True(Until(() => Idle && !CutCtrl.HardWare.XStatus));
        }

        [Fact]
        public void Lamp_the_program_blinks_is_read_back_by_the_client()
        {
            StartTouchScreen();
            // PCtoYP_Data.CommunicationTest_Lamp (coil 114): SysTimer blinks it while the touch screen is on.
            bool seenOn = false, seenOff = false;
            // Passes only once both states have been read within 30 s.
            Assert.True(Until(() => { if (ReadCoil(114)) seenOn = true; else seenOff = true; return seenOn && seenOff; }));
        }

        [Fact]
        public void Belt_home_coil_homes_the_belt_as_the_belt_home_input_does()
        {
            CBeltControlStyle style = FactoryParaList.CBeltCtrlStyle;
            // Private method run after a style change so the outputs match the belt style in
            // force.
            MethodInfo ioEnable = typeof(HardWareSet).GetMethod("IOEnable_Version", BindingFlags.NonPublic | BindingFlags.Instance);
            int ch = (int)HardWareSet.DI_CBelt_StopPos.Instance.Channel;
            Action<bool> sensor = on => { if (HardWareSet.DI_CBelt_StopPos.Instance.Device == IODevice.IOCard) SimCard.SetExtInput(ch / 16, ch % 16, on); else SimCard.SetInput(ch, on); };
            FactoryParaList.CBeltCtrlStyle = CBeltControlStyle.WheelCtrl;   // a machine with a belt, its outputs on as after a factory change
            ioEnable.Invoke(CutCtrl.HardWare, null);
            try
            {
                StartTouchScreen();
                Assert.True(Idle, CutCtrl.CurTask + " " + Global.curInfo);
                WriteCoil(13, true);   // YPtoPC_Data.CBeltORG_Btn
                // The message carries the task and warning if the belt never starts homing.
                Assert.True(Until(() => CutCtrl.CurTask == SysRunStatus.CBeltHome && HardWareSet.DO_CBelt_MoveCW.Value), CutCtrl.CurTask + " " + Global.curInfoWarn);
                WriteCoil(13, false);
                // The belt output must turn off once the sensor is on, ending the home.
                sensor(true);   // the belt reaches its stop-position sensor
                Assert.True(Until(() => Idle && !HardWareSet.DO_CBelt_MoveCW.Value), CutCtrl.CurTask.ToString());
            }
            finally
            {
                sensor(false);
                FactoryParaList.CBeltCtrlStyle = style;
                FactoryParaList.TouchScreenExit = false;   // the head buttons come back with the machine's outputs
                ioEnable.Invoke(CutCtrl.HardWare, null);
            }
        }

        [Fact]
        public void Vacuum_coil_switches_the_vacuum_output_and_the_client_reads_its_run_flag()
        {
            StartTouchScreen();
            Assert.True(Idle && !HardWareSet.DO_Vacuum_VacuumMove.Value);
            WriteCoil(7, true);   // YPtoPC_Data.VaccumBtn; PCtoYP_Data.VaccumIsRun is coil 15
            Assert.True(Until(() => HardWareSet.DO_Vacuum_VacuumMove.Value && ReadCoil(15)));
            WriteCoil(7, false);
            Assert.True(Until(() => !HardWareSet.DO_Vacuum_VacuumMove.Value && !ReadCoil(15)));
        }

        [Fact]
        public void Vacuum_data_sheet_opens_and_serves_the_frequency_the_program_sets()
        {
            // Counts open forms so the one the data sheet opens can be found and closed at index
            // before.
            int before = Application.OpenForms.Count;
            m.Ctrl.Modbus_PCtoYP_SetFrequency = 37;
            try
            {
                m.Ctrl.Modbus_ShowDataSheet_Vaccum();
                Assert.Equal(before + 1, Application.OpenForms.Count);
                // PCtoYP_Data.SetFrequency: holding register 40005, an int, low word first.
                Assert.True(Until(() => { byte[] r = Call(3, 0, 4, 0, 2); return r[1] == 4 && r[2] == 0 && r[3] == 37; }));
            }
            finally
            {
                if (Application.OpenForms.Count > before) Application.OpenForms[before].Close();
                m.Ctrl.Modbus_PCtoYP_SetFrequency = 0;
                // Stops the vacuum server the data sheet brought up and clears the static for
                // later tests.
                CutCtrl.Modbus_Vaccum.UnInit();
                CutCtrl.Modbus_Vaccum = null;
            }
        }
    }
}
