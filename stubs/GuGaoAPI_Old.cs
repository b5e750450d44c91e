// Stand-in: a simulated card for the motion/IO card's API (GuGaoAPI_Old), which this machine lacks.
// Every call acts on the in-process simulation in SimCard.cs; there is no driver or native library.
// Units as the callers use them: positions in pulses, velocities in pulses/ms.
using System.Threading;

public enum CardReturn { RTN_OK = 0, RTN_ERROR = 1 }

public enum GoGTN_ERROR { CMD_SUCCESS = 0, CMD_ERROR = 1 }

public static class GuGaoAPI_Old
{
    public struct TTrapPrm { public double acc, dec, velStart; public short smoothTime; }

    public struct TJogPrm { public double acc, dec, smooth; }

    public struct TCrdPrm
    {
        public short dimension, profile1, profile2, profile3, profile4, profile5, profile6, profile7, profile8;
        public double synVelMax, synAccMax;
        public short evenTime, setOriginFlag;
        public int originPos1, originPos2, originPos3, originPos4, originPos5, originPos6, originPos7, originPos8;
    }

    // Card and extension modules
    public static short GT_Open(short channel, short param) => SimCard.Ok;
    public static short GT_Close() => SimCard.Ok;
    public static short GT_Reset() => SimCard.Reset();
    public static short GT_LoadConfig(string path) => SimCard.Ok;  // the simulation has no config file
    /// <summary>
    /// A fixed string, where the real card reports its own version.
    /// </summary>
    public static short GT_GetVersion(out string version) { version = "SIM 1.0 (simulated card)"; return SimCard.Ok; }
    public static short GT_OpenExtMdl(string dll) => SimCard.Ok;
    public static short GT_ResetExtMdl() => SimCard.ResetExt();
    public static short GT_LoadExtConfig(string path) => SimCard.Ok;
    public static short GT_CloseExtMdl() => SimCard.Ok;

    // Read once per pass of the IO poll (HardWareSet._mainProc_tick); 1 ms of simulated bus time keeps
    // the polling thread from spinning a core.
    public static short GT_GetExtIoValue(short mdl, out ushort value)
    {
        if (mdl == 0) Thread.Sleep(1);
        return SimCard.GetExtIn(mdl, out value);
    }

    public static short GT_SetExtIoValue(short mdl, ushort value) => SimCard.SetExtOut(mdl, value);

    // Axis state
    public static short GT_AxisOn(short axis) => SimCard.With(axis, a => a.On = true);
    public static short GT_AxisOff(short axis) => SimCard.With(axis, a => { a.On = false; a.Halt(); });
    public static short GT_ClrSts(short axis, short count) => SimCard.With(axis, a => { });  // no fault is ever latched
    public static short GT_Stop(int mask, int option) => SimCard.Stop(mask);
    /// <summary>
    /// Both decelerations are ignored in this stub. GT_Stop halts the axis at once with its
    /// velocity set to 0, where the real card ramps down with these values.
    /// </summary>
    public static short GT_SetStopDec(short axis, double decSmoothStop, double decAbruptStop) => SimCard.With(axis, a => { });
    public static short GT_Update(int mask) => SimCard.Update(mask);

    public static short GT_GetSts(short axis, out int sts, short count, out uint clock)
    {
        clock = SimCard.Tick;
        return SimCard.Read(axis, a => a.Status, out sts);
    }

    public static short GT_GetPrfMode(short axis, out int mode, short count, out uint clock)
    {
        clock = SimCard.Tick;
        return SimCard.Read(axis, a => (int)a.Mode, out mode);
    }

    public static short GT_GetPrfPos(short axis, out double pos, short count, out uint clock)
    {
        clock = SimCard.Tick;
        return SimCard.Read(axis, a => a.Pos, out pos);
    }

    public static short GT_GetEncPos(short axis, out double pos, short count, out uint clock)
    {
        clock = SimCard.Tick;
        return SimCard.Read(axis, a => a.Enc, out pos);
    }

    public static short GT_GetPrfVel(short axis, out double vel, short count, out uint clock)
    {
        clock = SimCard.Tick;
        return SimCard.Read(axis, a => a.Vel, out vel);
    }

    // Moves run at constant velocity in the simulation, so the profile acceleration is 0.
    public static short GT_GetPrfAcc(short axis, out double acc, short count, out uint clock)
    {
        clock = SimCard.Tick;
        return SimCard.Read(axis, a => 0.0, out acc);
    }

    // Each setter redefines its own position; the other one stays where it is.
    public static short GT_SetPrfPos(short axis, int pos) => SimCard.With(axis, a => { a.EncOff += a.Pos - pos; a.Pos = pos; });
    public static short GT_SetEncPos(short axis, int pos) => SimCard.With(axis, a => a.EncOff = pos - a.Pos);
    public static short GT_ZeroPos(short axis, short count) => SimCard.ZeroPos(axis, count);
    /// <summary>
    /// The limit is ignored. The simulation has no following error, so this limit can never trip.
    /// </summary>
    public static short GT_SetPosErr(short axis, int error) => SimCard.With(axis, a => { });

    public static short GT_SetBacklash(short axis, int compValue, double compChangeValue, int compDir) =>
        SimCard.With(axis, a => { a.BacklashPulse = compValue; a.BacklashStep = compChangeValue; a.BacklashDir = compDir; });

    public static short GT_GetBacklash(short axis, out int compValue, out double compChangeValue, out int compDir)
    {
        short r = SimCard.Read(axis, a => (a.BacklashPulse, a.BacklashStep, a.BacklashDir), out var b);
        (compValue, compChangeValue, compDir) = b;
        return r;
    }

    // Point move (trap) and jog
    public static short GT_PrfTrap(short axis) => SimCard.With(axis, a => a.SetMode(SimCard.ModeTrap));

    /// <summary>
    /// Acceleration, deceleration, start velocity and smoothing are stored and read back but never
    /// used. Simulated point moves start and stop at full velocity, unlike the card's trapezoidal
    /// profile.
    /// </summary>
    public static short GT_SetTrapPrm(short axis, ref TTrapPrm prm)
    {
        TTrapPrm p = prm;
        return SimCard.With(axis, a => { a.TrapAcc = p.acc; a.TrapDec = p.dec; a.TrapVelStart = p.velStart; a.TrapSmooth = p.smoothTime; });
    }

    public static short GT_GetTrapPrm(short axis, out TTrapPrm prm) =>
        SimCard.Read(axis, a => new TTrapPrm { acc = a.TrapAcc, dec = a.TrapDec, velStart = a.TrapVelStart, smoothTime = a.TrapSmooth }, out prm);

    public static short GT_SetVel(short axis, double vel) => SimCard.With(axis, a => a.CmdVel = vel);
    public static short GT_GetVel(short axis, out double vel) => SimCard.Read(axis, a => a.CmdVel, out vel);
    public static short GT_SetPos(short axis, int pos) => SimCard.With(axis, a => a.CmdPos = pos);
    public static short GT_GetPos(short axis, out int pos) => SimCard.Read(axis, a => a.CmdPos, out pos);
    public static short GT_PrfJog(short axis) => SimCard.With(axis, a => a.SetMode(SimCard.ModeJog));

    /// <summary>
    /// Jog acceleration, deceleration and smoothing are also only stored. In this stub a jog jumps
    /// straight to its velocity at GT_Update.
    /// </summary>
    public static short GT_SetJogPrm(short axis, ref TJogPrm prm)
    {
        TJogPrm p = prm;
        return SimCard.With(axis, a => { a.JogAcc = p.acc; a.JogDec = p.dec; a.JogSmooth = p.smooth; });
    }

    // Electronic gear: the slave moves by the master's motion times slaveEven / masterEven.
    public static short GT_PrfGear(short axis, short dir) => SimCard.With(axis, a => a.SetMode(SimCard.ModeGear));
    public static short GT_SetGearMaster(short axis, short masterIndex, short masterType, short masterItem) => SimCard.GearMaster(axis, masterIndex);

    public static short GT_SetGearRatio(short axis, int masterEven, int slaveEven, int masterSlope) =>
        SimCard.With(axis, a => a.Ratio = masterEven == 0 ? 0 : (double)slaveEven / masterEven);

    public static short GT_GearStart(int mask) => SimCard.GearStart(mask);

    // Coordinated motion
    public static short GT_SetCrdPrm(short crd, ref TCrdPrm p) =>
        SimCard.SetCrd(crd, p.dimension, new[] { p.profile1, p.profile2, p.profile3, p.profile4, p.profile5, p.profile6, p.profile7, p.profile8 }, p.synVelMax);

    public static short GT_CrdClear(short crd, short fifo) => SimCard.CrdClear(crd);
    public static short GT_CrdStart(short mask, short option) => SimCard.CrdStart(mask);

    /// <summary>
    /// Only the end point and synVel reach the simulation. synAcc, velEnd and the FIFO number are
    /// ignored, so segments run at constant speed.
    /// </summary>
    public static short GT_LnXY(short crd, int x, int y, double synVel, double synAcc, double velEnd, short fifo) =>
        SimCard.CrdAdd(crd, synVel, x, y);

    public static short GT_LnXYZ(short crd, int x, int y, int z, double synVel, double synAcc, double velEnd, short fifo) =>
        SimCard.CrdAdd(crd, synVel, x, y, z);

    public static short GT_CrdSpace(short crd, out int space, short fifo) => SimCard.CrdSpace(crd, out space);

    // segment: segments finished since GT_CrdClear.
    public static short GT_CrdStatus(short crd, out short run, out int segment, short fifo)
    {
        short r = SimCard.CrdStatus(crd, out bool running, out segment, out _);
        run = (short)(running ? 1 : 0);
        return r;
    }

    public static short GT_GetCrdVel(short crd, out double vel) => SimCard.CrdVel(crd, out vel);

    // Digital IO and ADC
    public static short GT_GetDi(short type, out int value) => SimCard.GetDi(type, out value);
    public static short GT_GetDo(short type, out int value) => SimCard.GetDo(type, out value);
    public static short GT_SetDoBit(short type, short index, short value) => SimCard.SetDoBit(type, index, value);
    public static short GT_GetDiReverseCount(short type, short index, out uint count, short n) => SimCard.GetReversals(type, index, out count);
    public static short GT_SetDiReverseCount(short type, short index, ref uint count, short n) => SimCard.SetReversals(type, index, count);

    // Fills count consecutive channels, from the one named, into the caller's array that value starts.
    public static unsafe short GT_GetAdc(short channel, out double value, short count, out uint clock)
    {
        clock = SimCard.Tick;
        short r = SimCard.GetAdc(channel, out value);
        fixed (double* p = &value)
            for (int i = 1; i < count && r == SimCard.Ok; i++) r = SimCard.GetAdc(channel + i, out p[i]);
        return r;
    }
}
