// Stand-in: a simulated card for the second motion/IO card family's API (WJAPI), which this machine
// lacks. Every call acts on the same in-process simulation as GuGaoAPI_Old (SimCard.cs); the final
// dnum (card number) is accepted and ignored.
using System.Threading;

public static class WJAPI
{
    public struct TrapPrfPrm { public double acc, dec, velStart; public short smoothTime; }

    public struct JogPrfPrm { public double acc, dec, smooth; }

    public struct CrdCfg
    {
        public short dimension;
        public short[] profile;
        public int[] orignPos;
        public double synVelMax, synAccMax;
        public short evenTime, setOriginFlag;
    }

    public struct TCrdBlockData { }

    // Card and extension slots (slot numbers are 1-based: slot s is simulation module s - 1)
    public static short LH_Open(short channel, short param, short dnum) => SimCard.Ok;
    public static short LH_Close(short dnum) => SimCard.Ok;
    public static short LH_Reset(short dnum) => SimCard.Reset();
    public static short LH_LoadConfig(string path, short dnum) => SimCard.Ok;
    public static short LH_SetExtendCardCount(short count, short dnum) => count <= SimCard.ModuleCount ? SimCard.Ok : SimCard.Err;

    // Polled once per IO pass, like GT_GetExtIoValue: 1 ms of bus time.
    public static short LH_GetExtendDi(short slot, out int value, short dnum)
    {
        if (slot == 1) Thread.Sleep(1);
        short r = SimCard.GetExtIn(slot - 1, out ushort v);
        value = v;
        return r;
    }

    public static short LH_SetExtendDo(short slot, int value, short dnum) => SimCard.SetExtOut(slot - 1, (ushort)value);

    // Axis state
    public static short LH_AxisOn(short axis, short dnum) => GuGaoAPI_Old.GT_AxisOn(axis);
    public static short LH_AxisOff(short axis, short dnum) => GuGaoAPI_Old.GT_AxisOff(axis);
    public static short LH_ClrSts(short axis, short count, short dnum) => GuGaoAPI_Old.GT_ClrSts(axis, count);
    public static short LH_Stop(short mask, short option, short dnum) => SimCard.Stop((ushort)mask);
    public static short LH_Update(int mask, short dnum) => SimCard.Update(mask);
    public static short LH_GetSts(short axis, out int sts, short count, short dnum) => SimCard.Read(axis, a => a.Status, out sts);
    public static short LH_GetPrfMode(short axis, out short mode, short count, short dnum) => SimCard.Read(axis, a => a.Mode, out mode);
    public static short LH_GetPrfPos(short axis, out double pos, short count, short dnum) => SimCard.Read(axis, a => a.Pos, out pos);
    public static short LH_GetEncPos(short axis, out double pos, short count, short dnum) => SimCard.Read(axis, a => a.Enc, out pos);
    public static short LH_GetPrfVel(short axis, out double vel, short count, short dnum) => SimCard.Read(axis, a => a.Vel, out vel);
    public static short LH_GetPrfAcc(short axis, out double acc, short count, short dnum) => SimCard.Read(axis, a => 0.0, out acc);
    public static short LH_SetPrfPos(short axis, int pos, short dnum) => GuGaoAPI_Old.GT_SetPrfPos(axis, pos);
    public static short LH_SetEncPos(short axis, int pos, short dnum) => GuGaoAPI_Old.GT_SetEncPos(axis, pos);
    public static short LH_ZeroPos(short axis, short count, short dnum) => SimCard.ZeroPos(axis, count);

    // Point move (trap) and jog
    public static short LH_PrfTrap(short axis, short dnum) => GuGaoAPI_Old.GT_PrfTrap(axis);

    public static short LH_SetTrapPrm(short axis, ref TrapPrfPrm prm, short dnum)
    {
        var p = new GuGaoAPI_Old.TTrapPrm { acc = prm.acc, dec = prm.dec, velStart = prm.velStart, smoothTime = prm.smoothTime };
        return GuGaoAPI_Old.GT_SetTrapPrm(axis, ref p);
    }

    public static short LH_GetTrapPrm(short axis, out TrapPrfPrm prm, short dnum)
    {
        short r = GuGaoAPI_Old.GT_GetTrapPrm(axis, out var p);
        prm = new TrapPrfPrm { acc = p.acc, dec = p.dec, velStart = p.velStart, smoothTime = p.smoothTime };
        return r;
    }

    public static short LH_SetVel(short axis, double vel, short dnum) => GuGaoAPI_Old.GT_SetVel(axis, vel);
    public static short LH_GetVel(short axis, out double vel, short dnum) => GuGaoAPI_Old.GT_GetVel(axis, out vel);
    public static short LH_SetPos(short axis, int pos, short dnum) => GuGaoAPI_Old.GT_SetPos(axis, pos);
    public static short LH_GetPos(short axis, out int pos, short dnum) => GuGaoAPI_Old.GT_GetPos(axis, out pos);
    public static short LH_PrfJog(short axis, short dnum) => GuGaoAPI_Old.GT_PrfJog(axis);

    public static short LH_SetJogPrm(short axis, ref JogPrfPrm prm, short dnum)
    {
        var p = new GuGaoAPI_Old.TJogPrm { acc = prm.acc, dec = prm.dec, smooth = prm.smooth };
        return GuGaoAPI_Old.GT_SetJogPrm(axis, ref p);
    }

    // Electronic gear
    public static short LH_PrfGear(short axis, short dir, short dnum) => GuGaoAPI_Old.GT_PrfGear(axis, dir);
    public static short LH_SetGearMaster(short axis, short masterIndex, short masterType, short masterItem, short dnum) => SimCard.GearMaster(axis, masterIndex);
    public static short LH_SetGearRatio(short axis, int masterEven, int slaveEven, int masterSlope, short dnum) => GuGaoAPI_Old.GT_SetGearRatio(axis, masterEven, slaveEven, masterSlope);
    public static short LH_GearStart(int mask, short dnum) => SimCard.GearStart(mask);

    // Coordinated motion
    public static short LH_SetCrdPrm(short crd, ref CrdCfg cfg, short dnum) =>
        SimCard.SetCrd(crd, cfg.dimension, cfg.profile ?? new short[0], cfg.synVelMax);

    public static short LH_CrdClear(short crd, short fifo, short dnum) => SimCard.CrdClear(crd);
    public static short LH_CrdStart(short mask, short option, short dnum) => SimCard.CrdStart(mask);

    public static short LH_LnXY(short crd, int x, int y, double synVel, double synAcc, double velEnd, short fifo, short dnum) =>
        SimCard.CrdAdd(crd, synVel, x, y);

    public static short LH_LnXYZ(short crd, int x, int y, int z, double synVel, double synAcc, double velEnd, short fifo, short dnum) =>
        SimCard.CrdAdd(crd, synVel, x, y, z);

    public static short LH_CrdSpace(short crd, out int space, short count, short fifo, short dnum) => SimCard.CrdSpace(crd, out space);

    // remaining: segments still to run; done: segments finished since LH_CrdClear.
    public static short LH_CrdStatus(short crd, out short run, out short remaining, out int done, short fifo, short dnum)
    {
        short r = SimCard.CrdStatus(crd, out bool running, out done, out int pending);
        run = (short)(running ? 1 : 0);
        remaining = (short)pending;
        return r;
    }

    public static short LH_GetCrdVel(short crd, out double vel, short dnum) => SimCard.CrdVel(crd, out vel);

    // Digital IO and ADC. Same input words as GuGaoAPI_Old; this family's output bits are active-high
    // (1 = on), the opposite of the simulation's stored word, so they are inverted here.
    public static short LH_GetDi(short type, out int value, short dnum) => SimCard.GetDi(type, out value);

    public static short LH_GetDo(short type, out int value, short dnum)
    {
        short r = SimCard.GetDo(type, out value);
        value = ~value;
        return r;
    }

    public static short LH_SetDoBit(short type, short index, short value, short dnum) => SimCard.SetDoBit(type, index, value == 0 ? 1 : 0);

    public static short LH_GetAdcValue(short channel, ref short value, short count, short dnum)
    {
        short r = SimCard.GetAdc(channel, out double v);
        value = (short)System.Math.Round(v);
        return r;
    }
}
