// Stand-in: a simulated motion card with IO extension modules. This machine lacks the real motion
// card and IO card, so GuGaoAPI_Old.cs and WJAPI.cs are thin API surfaces over the in-process
// simulation state kept here. Nothing talks to hardware or a driver.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

public static class SimCard
{
    // ---- The simulation's own helpers (not part of any vendor API): press inputs, read outputs ----

    /// <summary>Simulated time runs this many times faster than wall-clock time (1 = real time).</summary>
    public static double TimeScale = 1.0;

    /// <summary>Motion-card general input (GT_GetDi type 4), channel 0..31 = bit. The card's inputs
    /// are active-low: on = the bit reads 0, off (the rest state) = 1.</summary>
    public static void SetInput(int channel, bool on)
    {
        lock (sync)
        {
            int old = gpi, bit = 1 << channel;
            gpi = on ? gpi & ~bit : gpi | bit;
            if (old != gpi) CountReversal(4, channel + 1);
        }
    }

    /// <summary>IO extension module input: module 0-based (GT_GetExtIoValue's mdl, WJ slot - 1), bit 0..15.
    /// IO-map channel c of an IOCard input is module c / 16, bit c % 16. Active-low like SetInput.</summary>
    public static void SetExtInput(int module, int bit, bool on)
    {
        lock (sync) extIn[module] = (ushort)(on ? extIn[module] & ~(1 << bit) : extIn[module] | (1 << bit));
    }

    /// <summary>True when motion-card output channel (0-based, GT_SetDoBit type 12 index - 1) is on (bit 0).</summary>
    public static bool GetOutput(int channel)
    {
        lock (sync) return ((dout[12] >> channel) & 1) == 0;
    }

    /// <summary>True when IO extension module output bit is on (active-low: bit 0).</summary>
    public static bool GetExtOutput(int module, int bit)
    {
        lock (sync) return ((extOut[module] >> bit) & 1) == 0;
    }

    /// <summary>Value returned by the card's ADC channel (1-based, as GT_GetAdc / LH_GetAdcValue).</summary>
    public static void SetAdc(int channel, double value)
    {
        lock (sync) adc[channel] = value;
    }

    // ---- Simulation state ----

    internal const short Ok = 0, Err = 1;
    internal const int AxisCount = 16, CrdCount = 2, ModuleCount = 8, FifoSize = 4096;
    internal const short ModeTrap = 0, ModeJog = 1, ModeGear = 2;

    internal sealed class Axis
    {
        public double Pos, Vel;               // profile position [pulse], velocity [pulse/ms]
        public double EncOff;                 // encoder = profile + EncOff: motion moves both, a position set moves one
        public double Enc => Pos + EncOff;    // encoder position [pulse]
        public double CmdVel; public int CmdPos; // staged by SetVel/SetPos, taken by Update
        public double RunVel; public int Target; // running point move
        public short Mode;
        public bool On, Moving, Geared, CrdRun;
        public double TrapAcc, TrapDec, TrapVelStart, JogAcc, JogDec, JogSmooth;
        public short TrapSmooth;
        public int Master; public double Ratio = 1;
        public int BacklashPulse, BacklashDir; public double BacklashStep;
        // Bit 0x200 servo on, 0x400 profile running; fault bits stay 0.
        public int Status => (On ? 0x200 : 0) | (Moving || CrdRun || Vel != 0 ? 0x400 : 0);
        public void Halt() { Moving = Geared = false; Vel = 0; }
        public void SetMode(short mode) { Halt(); Mode = mode; }
    }

    sealed class Crd
    {
        public int[] Axes = new int[0];       // axis number per segment coordinate
        public double VelMax, Vel;
        public bool Run;
        public int Done;                      // segments finished since CrdClear
        public readonly Queue<Segment> Fifo = new Queue<Segment>();
    }

    struct Segment { public int[] End; public double Vel; }

    static readonly object sync = new object();
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static double lastMs;
    static readonly Axis[] axes = new Axis[AxisCount + 1];
    static readonly Crd[] crds = new Crd[CrdCount + 1];
    static readonly double[] prevPos = new double[AxisCount + 1];
    static readonly int[] dout = new int[16];
    static readonly ushort[] extIn = Enumerable.Repeat((ushort)0xFFFF, ModuleCount).ToArray();
    static readonly ushort[] extOut = new ushort[ModuleCount];
    static readonly double[] adc = new double[17];
    static readonly Dictionary<int, uint> reversals = new Dictionary<int, uint>();
    static int gpi = -1;                      // general inputs, all off (1) at rest

    static SimCard() { Reset(); }

    internal static uint Tick => (uint)Environment.TickCount;

    // Card reset: axes stopped and at 0, coordinate systems cleared, outputs off. Inputs are wiring, kept.
    internal static short Reset()
    {
        lock (sync)
        {
            for (int i = 1; i <= AxisCount; i++) axes[i] = new Axis();
            for (int i = 1; i <= CrdCount; i++) crds[i] = new Crd();
            for (int i = 0; i < dout.Length; i++) dout[i] = -1;
            reversals.Clear();
            lastMs = clock.Elapsed.TotalMilliseconds;
            return ResetExt();
        }
    }

    internal static short ResetExt()
    {
        lock (sync) for (int i = 0; i < ModuleCount; i++) extOut[i] = 0xFFFF;
        return Ok;
    }

    // Brings positions up to the current time: point moves run at their velocity and end exactly on
    // the target, jogs run until stopped, coordinated segments run in FIFO order, gear slaves follow.
    static void Advance()
    {
        double now = clock.Elapsed.TotalMilliseconds, dt = (now - lastMs) * TimeScale;
        lastMs = now;
        if (dt <= 0) return;
        for (int i = 1; i <= AxisCount; i++) prevPos[i] = axes[i].Pos;
        for (int c = 1; c <= CrdCount; c++) StepCrd(crds[c], dt);
        for (int i = 1; i <= AxisCount; i++)
        {
            Axis a = axes[i];
            if (!a.Moving) continue;
            if (a.Mode == ModeJog) { a.Pos += a.Vel * dt; continue; }
            double rest = a.Target - a.Pos;
            if (Math.Abs(rest) <= a.RunVel * dt) { a.Pos = a.Target; a.Halt(); }
            else a.Pos += Math.Sign(rest) * a.RunVel * dt;
        }
        // Only motion moves a master; SetPrfPos/ZeroPos jumps are not passed on to the slave.
        for (int i = 1; i <= AxisCount; i++)
        {
            Axis a = axes[i];
            if (!a.Geared) continue;
            a.Pos += (axes[a.Master].Pos - prevPos[a.Master]) * a.Ratio;
            a.Vel = axes[a.Master].Vel * a.Ratio;
        }
    }

    static void StepCrd(Crd c, double dt)
    {
        while (c.Run && c.Fifo.Count > 0 && dt > 0)
        {
            Segment s = c.Fifo.Peek();
            int n = Math.Min(s.End.Length, c.Axes.Length);
            double len = Math.Sqrt(Enumerable.Range(0, n).Sum(i => Math.Pow(s.End[i] - axes[c.Axes[i]].Pos, 2)));
            double v = c.VelMax > 0 && (s.Vel <= 0 || s.Vel > c.VelMax) ? c.VelMax : s.Vel;
            bool ends = v <= 0 || len <= v * dt;  // no velocity at all: the segment is done at once
            for (int i = 0; i < n; i++)
            {
                Axis a = axes[c.Axes[i]];
                double d = s.End[i] - a.Pos;
                a.Vel = v > 0 && len > 0 ? v * d / len : 0;
                a.Pos = ends ? s.End[i] : a.Pos + d * v * dt / len;
            }
            c.Vel = v;
            if (!ends) return;
            dt -= v > 0 ? len / v : 0;
            c.Fifo.Dequeue();
            c.Done++;
        }
        if (c.Fifo.Count == 0) SetRun(c, false);
    }

    // An idle coordinate system leaves its axes alone, so their own jogs and point moves go on.
    static void SetRun(Crd c, bool run)
    {
        bool was = c.Run;
        c.Run = run && c.Fifo.Count > 0;
        if (!c.Run) c.Vel = 0;
        if (!was && !c.Run) return;
        foreach (int n in c.Axes)
        {
            axes[n].CrdRun = c.Run;
            if (!c.Run) axes[n].Vel = 0;
        }
    }

    static void CountReversal(int type, int index)
    {
        reversals.TryGetValue(type << 8 | index, out uint n);
        reversals[type << 8 | index] = n + 1;
    }

    static bool Valid(int n, int max) => n >= 1 && n <= max;

    // ---- Operations behind both API surfaces ----

    internal static short With(int axis, Action<Axis> act)
    {
        lock (sync)
        {
            Advance();
            if (!Valid(axis, AxisCount)) return Err;
            act(axes[axis]);
            return Ok;
        }
    }

    internal static short Read<T>(int axis, Func<Axis, T> get, out T value)
    {
        lock (sync)
        {
            Advance();
            value = Valid(axis, AxisCount) ? get(axes[axis]) : default(T);
            return Valid(axis, AxisCount) ? Ok : Err;
        }
    }

    // Mask bit n-1 selects axis n.
    static short ForMask(long mask, Action<Axis, int> act)
    {
        lock (sync)
        {
            Advance();
            for (int n = 1; n <= AxisCount; n++)
                if ((mask >> (n - 1) & 1) != 0) act(axes[n], n);
            return Ok;
        }
    }

    // Starts what SetPos/SetVel staged: a point move in trap mode, a jog in jog mode.
    internal static short Update(long mask) => ForMask(mask, (a, n) =>
    {
        if (a.Mode == ModeJog) { a.Vel = a.CmdVel; a.Moving = a.Vel != 0; }
        if (a.Mode != ModeTrap) return;
        a.Target = a.CmdPos;
        a.RunVel = Math.Abs(a.CmdVel);
        a.Moving = a.Pos != a.Target;
        a.Vel = a.Moving ? Math.Sign(a.Target - a.Pos) * a.RunVel : 0;
        if (a.RunVel <= 0) { a.Pos = a.Target; a.Halt(); }  // no velocity set: arrive at once
    });

    // Bits 0..15 stop axes 1..16 (and pause a coordinate system using one); bits 16.. pause coordinate
    // system 1.. . A paused coordinate system keeps its FIFO, and CrdStart resumes it.
    internal static short Stop(long mask)
    {
        lock (sync)
        {
            ForMask(mask, (a, n) => a.Halt());
            for (int c = 1; c <= CrdCount; c++)
                if ((mask >> (15 + c) & 1) != 0 || crds[c].Axes.Any(n => (mask >> (n - 1) & 1) != 0)) SetRun(crds[c], false);
            return Ok;
        }
    }

    internal static short ZeroPos(int axis, int count)
    {
        lock (sync)
        {
            for (int n = axis; n < axis + Math.Max(count, 1); n++)
                if (With(n, a => { a.Pos = 0; a.CmdPos = 0; a.EncOff = 0; }) != Ok) return Err;
            return Ok;
        }
    }

    internal static short GearMaster(int axis, int master) =>
        Valid(master, AxisCount) ? With(axis, a => a.Master = master) : Err;

    internal static short GearStart(long mask) => ForMask(mask, (a, n) => a.Geared = a.Mode == ModeGear && a.Master != 0);

    // profile[i] != 0 puts axis i+1 in the coordinate system; the axis with the lowest profile number
    // takes a segment's first coordinate, the next one the second, and so on.
    internal static short SetCrd(int crd, int dimension, short[] profile, double velMax)
    {
        lock (sync)
        {
            Advance();
            if (!Valid(crd, CrdCount)) return Err;
            SetRun(crds[crd], false);
            crds[crd].Axes = Enumerable.Range(1, profile.Length).Where(n => profile[n - 1] > 0)
                .OrderBy(n => profile[n - 1]).Take(dimension).ToArray();
            crds[crd].VelMax = velMax;
            return Ok;
        }
    }

    internal static short CrdClear(int crd)
    {
        lock (sync)
        {
            if (!Valid(crd, CrdCount)) return Err;
            crds[crd].Fifo.Clear();
            crds[crd].Done = 0;
            SetRun(crds[crd], false);
            return Ok;
        }
    }

    // A segment's end is in absolute pulses (origin 0); it waits in the FIFO until CrdStart.
    internal static short CrdAdd(int crd, double vel, params int[] end)
    {
        lock (sync)
        {
            Advance();
            if (!Valid(crd, CrdCount) || crds[crd].Axes.Length == 0 || crds[crd].Fifo.Count >= FifoSize) return Err;
            crds[crd].Fifo.Enqueue(new Segment { End = end, Vel = vel });
            return Ok;
        }
    }

    // Mask bit c-1 starts (or resumes) coordinate system c.
    internal static short CrdStart(int mask)
    {
        lock (sync)
        {
            Advance();
            for (int c = 1; c <= CrdCount; c++)
                if ((mask >> (c - 1) & 1) != 0) SetRun(crds[c], true);
            return Ok;
        }
    }

    internal static short CrdStatus(int crd, out bool run, out int done, out int pending)
    {
        lock (sync)
        {
            Advance();
            Crd c = Valid(crd, CrdCount) ? crds[crd] : new Crd();
            run = c.Run;
            done = c.Done;
            pending = c.Fifo.Count;
            return Valid(crd, CrdCount) ? Ok : Err;
        }
    }

    internal static short CrdSpace(int crd, out int space)
    {
        short r = CrdStatus(crd, out _, out _, out int pending);
        space = FifoSize - pending;
        return r;
    }

    internal static short CrdVel(int crd, out double vel)
    {
        lock (sync)
        {
            Advance();
            vel = Valid(crd, CrdCount) ? crds[crd].Vel : 0;
            return Valid(crd, CrdCount) ? Ok : Err;
        }
    }

    // Types 0 +limit, 1 -limit, 2 drive alarm: never active. 3 home switch: bit n-1 active (1) while
    // axis n is at or below 0. 4 general inputs.
    internal static short GetDi(int type, out int value)
    {
        lock (sync)
        {
            Advance();
            value = type == 4 ? gpi : 0;
            if (type == 3)
                for (int n = 1; n <= AxisCount; n++)
                    if (axes[n].Pos <= 0) value |= 1 << (n - 1);
            return Ok;
        }
    }

    // Output words start all ones: on this card an output bit of 0 is on.
    internal static short GetDo(int type, out int value)
    {
        lock (sync) value = type >= 0 && type < dout.Length ? dout[type] : 0;
        return type >= 0 && type < dout.Length ? Ok : Err;
    }

    internal static short SetDoBit(int type, int index, int bit)
    {
        if (type < 0 || type >= dout.Length || index < 1 || index > 32) return Err;
        lock (sync) dout[type] = bit != 0 ? dout[type] | 1 << (index - 1) : dout[type] & ~(1 << (index - 1));
        return Ok;
    }

    internal static short GetExtIn(int module, out ushort value)
    {
        lock (sync) value = module >= 0 && module < ModuleCount ? extIn[module] : (ushort)0;
        return module >= 0 && module < ModuleCount ? Ok : Err;
    }

    internal static short SetExtOut(int module, ushort value)
    {
        if (module < 0 || module >= ModuleCount) return Err;
        lock (sync) extOut[module] = value;
        return Ok;
    }

    internal static short GetAdc(int channel, out double value)
    {
        lock (sync) value = channel >= 0 && channel < adc.Length ? adc[channel] : 0;
        return channel >= 0 && channel < adc.Length ? Ok : Err;
    }

    internal static short GetReversals(int type, int index, out uint count)
    {
        lock (sync) reversals.TryGetValue(type << 8 | index, out count);
        return Ok;
    }

    internal static short SetReversals(int type, int index, uint count)
    {
        lock (sync) reversals[type << 8 | index] = count;
        return Ok;
    }
}
