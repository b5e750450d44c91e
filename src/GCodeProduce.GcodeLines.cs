/*
 * Builds the text lines of the controller program. Small static helpers each format one command:
 * speed and acceleration settings, homing, M output codes with a T argument, input waits, delays,
 * and G0/G1 moves. Larger writers chain these helpers into sequences for dropping the knife,
 * punching, cooling and sharpening, and write each line to a StreamWriter or MyStreamWriter.
 * Speeds, accelerations, timings and cylinder modes are read from MachineParaList, SystemParaList,
 * CutParaList and FactoryParaList at the moment of each call, so the output follows the settings
 * current at that time. DropKnife_IsUp clears the caller's flag, and GrindKnife_Cut lowers the
 * shared GCodeProduce.KnifeWidthNow_GRealTime value.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CutControl
{
    partial class GCodeProduce
    {
        /// <summary>
        /// 计算新机械手的切样指令
        /// </summary>
        private static uint CalTNum(int locusnum, int locuspartnum, int linenum)
        {
            uint num10 = (uint)locusnum;
            uint num11 = (uint)locuspartnum;
            uint num12 = (uint)linenum;
            // The masks keep each field inside its bit width so it cannot spill into its
            // neighbour: locusnum takes bits 20–31, locuspartnum bits 12–19 and linenum bits 0–11.
            // Larger values wrap, so linenum 4097 becomes 1. A negative int cast to uint keeps its
            // low bits, so -1 becomes 0xfff after masking.
            num10 &= 0xfff;
            num11 &= 0xff;
            num12 &= 0xfff;
            num10 = num10 << 20;
            num11 = num11 << 12;
            // Worked example: locusnum 2, locuspartnum 3, linenum 5 gives (2<<20)|(3<<12)|5 =
            // 2097152 + 12288 + 5 = 2109445.
            return ((num10 | num11) | num12);
        }
        /// <summary>
        /// 计算旧机械手的指令
        /// </summary>
        private static uint CalTNum(int num1, int num2)
        {
            // Packs two 16-bit halves into one value, with num1 in the high half and num2 in the
            // low half. For example, num1 1 and num2 2 give 65536 + 2 = 65538.
            uint left = (uint)num1;
            uint right = (uint)num2;
            left &= 0xffff;
            right &= 0xffff;
            left = left << 16;
            return (left | right);
        }
        private static uint CalPubchedTNum(double num1, double num2)
        {
            // Both values are scaled by 10 before packing, so one decimal place is kept as tenths.
            // The uint cast then drops any further fraction.
            num1 *= 10;
            num2 *= 10;
            // Example: 12.34 becomes 123.4, then 123; 5.5 becomes 55. The packed result is
            // (123<<16)|55 = 8060928 + 55 = 8060983.
            uint left = (uint)num1;
            uint right = (uint)num2;
            left &= 0xffff;
            right &= 0xffff;
            left = left << 16;
            return (left | right);
        }


        private static string GetCoordinateGCode(double x, double y, double z)
        {
            // Each coordinate is rounded to two decimals and printed with the default
            // double.ToString. Trailing zeros therefore vanish, so 1.50 prints as 1.5.
            double dx = Math.Round(x, 2);
            double dy = Math.Round(y, 2);
            double dz = Math.Round(z, 2);
            string str = "ORG X" + dx.ToString() + " Y" + dy.ToString() + " Z" + dz.ToString();
            return str;
        }

        /// <summary>
        /// This property and the other acceleration and speed properties below read MachineParaList
        /// on every access, with no caching. A changed setting takes effect on the next generated
        /// line.
        /// </summary>
        private static double GcodeGPAcc_Rotate
        {
            get
            {
                double speed = MachineParaList.GPAcc_Rotate;
                return (speed);
            }
        }
        private static double GcodeGPAcc
        {
            get
            {
                double speed = MachineParaList.GPAcc;
                return (speed);
            }
        }
        private static double GcodeXAcc
        {
            get
            {
                double speed = MachineParaList.XAcc;
                return (speed);
            }
        }
        private static double GcodeYAcc
        {
            get
            {
                double speed = MachineParaList.YAcc;
                return (speed);
            }
        }
        private static double GcodeZAcc
        {
            get
            {
                double speed = MachineParaList.ZAcc;
                return (speed);
            }
        }

        /// <summary>
        /// Returns MachineParaList.XSpeedLow unchanged, with no unit conversion. The ASP, ASPZ and
        /// GSP writers below use it as the upper limit for their low speed.
        /// </summary>
        private static double XSpeedLow_mmpermin
        {
            get
            {
                double speed = MachineParaList.XSpeedLow;
                return (speed);
            }
        }
        private static double XSpeedLow_mpermin
        {
            get
            {
                double speed = MachineParaList.XSpeedLow;
                return (speed);
            }
        }



        private static double YSpeedLow
        {
            get
            {
                // Multiplies by 1000 and divides by 60. A setting of 6 therefore yields 100.
                double speed = MachineParaList.YSpeedLow * 1000 / 60;
                return (speed);
            }
        }

        private static double ZSpeedLow
        {
            get
            {
                double speed = MachineParaList.ZSpeedLow *1000/ 60;
                return (speed);
            }
        }

        /// <summary>
        /// 该函数设置三个台面轴的速度
        /// </summary>
        /// <param name="speed">轴速度 单位为mm/min</param>
        private static string GetAxisSpeedGCode(double speed)
        {
            double speed1 = speed;
            double accc = GcodeXAcc;
            double accd = accc; 

            speed1 = Math.Round(speed1, 2);

            // The low speed is the smaller of XSpeedLow and the rounded high speed, so L never
            // exceeds H. With XSpeedLow 300: speed 1234.567 gives L300 H1234.57, while speed 200
            // gives L200 H200. Acceleration and deceleration both take GcodeXAcc.
            double speedlow = XSpeedLow_mmpermin > speed1 ? speed1 : XSpeedLow_mmpermin;

            string str = "ASP L" + speedlow.ToString() + " H" + speed1.ToString() + " AC" + accc.ToString() + " DC" + accd.ToString();
            return str;
        }

        private static string GetAxisSpeedGCode(double speed, double accc)
        {
            // Same as the one-argument overload, except that the caller's acceleration is written
            // for both AC and DC. The acceleration is not rounded.
            double speed1 = speed;
            double acc = accc;
            double accd = accc;

            speed1 = Math.Round(speed1, 2);


            double speedlow = XSpeedLow_mmpermin > speed1 ? speed1 : XSpeedLow_mmpermin;

            string str = "ASP L" + speedlow.ToString() + " H" + speed1.ToString() + " AC" + acc.ToString() + " DC" + accd.ToString();
            return str;
        }

        private static string GetZAxisSpeedGCode(double speed, double accc)
        {
            double speed1 = speed;
            double acc = accc;
            double accd = accc;

            speed1 = Math.Round(speed1, 2);


            // Same L/H rule as GetAxisSpeedGCode, still capped by XSpeedLow, but written with the
            // ASPZ keyword.
            double speedlow = XSpeedLow_mmpermin > speed1 ? speed1 : XSpeedLow_mmpermin;

            string str = "ASPZ L" + speedlow.ToString() + " H" + speed1.ToString() + " AC" + acc.ToString() + " DC" + accd.ToString();
            return str;
        }

        /// <summary>
        /// 该函数设置home轴的速度
        /// </summary>
        private static string GetAxisHomeSpeedGCode(double VLspeed, double VHspeed)
        {
            // Both speeds come from the caller and are only rounded, with no cap between them. L
            // is larger than H whenever VLspeed exceeds VHspeed. Acceleration and deceleration
            // both take GcodeXAcc.
            double accc = GcodeXAcc;
            double accd = accc;
            double VH = Math.Round(VHspeed, 2);
            double VL = Math.Round(VLspeed, 2);
            string str = "ASP L" + VL.ToString() + " H" + VH.ToString() + " AC" + accc.ToString() + " DC" + accd.ToString();
            return str;
        }





        /// <summary>
        /// 该函数设置三个台面轴的速度
        /// </summary>
        /// <param name="speed">轴速度 单位为mm/min</param>
        private static string GetGPSpeedGCode(double speed)
        {
            // Same low-speed cap as the axis speed writers, but uses the GSP keyword and the GPAcc
            // acceleration.
            double speed1 = speed;
            double accc = GcodeGPAcc;
            double accd = accc;

            speed1 = Math.Round(speed1, 2);
            double speedlow = XSpeedLow_mmpermin > speed1 ? speed1 : XSpeedLow_mmpermin;

            string str = "GSP L" + speedlow.ToString() + " H" + speed1.ToString() + " AC" + accc.ToString() + " DC" + accd.ToString();
            return str;
        }

        /// <summary>
        /// 设置U型速度 speedls--横移速度 mm/min speedlz-竖移速度 mm/min
        /// </summary>
        private static string GetUSpeedGCode(double speedls,double speedlz)
        {
            double speedz = speedlz;
            double speedsx = speedls;

            speedz = Math.Round(speedz, 2);
            speedsx = Math.Round(speedsx, 2);


            // Writes only two rounded speeds: L carries the sideways (横移) speed and H the vertical
            // (竖移) speed. No cap and no acceleration are applied.
            string str = "USP L" + speedsx.ToString() + " H" + speedz.ToString() ;
            return str;
        }



        /// <summary>
        /// 该函数设置三个台面轴的速度
        /// </summary>
        /// <param name="speed">轴速度 单位为mm/min</param>
        private static string GetGPSpeedGCode(double speedlow,double speed)
        {
            double speedhigh = speed;
            double accc = GcodeGPAcc;
            double accd = accc;

            speedhigh = Math.Round(speedhigh, 2);
            speedlow = Math.Round(speedlow, 2);
            // The caller's low speed is also capped at the high speed after both are rounded. For
            // example, low 500 and high 300 give L300 H300.
            speedlow = speedlow > speedhigh ? speedhigh : speedlow;

            string str = "GSP L" + speedlow.ToString() + " H" + speedhigh.ToString() + " AC" + accc.ToString() + " DC" + accd.ToString();
            return str;
        }

        /// <summary>
        /// Identical to the two-argument GetGPSpeedGCode, except that the acceleration comes from
        /// GPAcc_Rotate.
        /// </summary>
        private static string GetGPSpeedGCode_Rotate(double speedlow, double speed)
        {
            double speedhigh = speed;
            double accc = GcodeGPAcc_Rotate;
            double accd = accc;

            speedhigh = Math.Round(speedhigh, 2);
            speedlow = Math.Round(speedlow, 2);
            speedlow = speedlow > speedhigh ? speedhigh : speedlow;

            string str = "GSP L" + speedlow.ToString() + " H" + speedhigh.ToString() + " AC" + accc.ToString() + " DC" + accd.ToString();
            return str;
        }
        /// <summary>
        /// The direction strings are inserted exactly as given, with no checking.
        /// </summary>
        private static string GetHomeGCode(string xdir, string ydir, string zdir)
        {
            string str = "HOME X" + xdir + " Y" + ydir + " Z" + zdir;
            return str;
        }
        private static string GetHomeGCode(string zdir)
        {
            string str = "HOME Z" + zdir;
            return str;
        }
        /// <summary>
        /// The enum value of the M code is printed as an unsigned number, and the T argument is
        /// fixed at 1.
        /// </summary>
        private static string GetMGcode(MGCodeNum gcodenum)
        {
            uint num = (uint)gcodenum;
            string str = "M " + num.ToString() + " T1";
            return str;
        }
        /// <summary>
        /// Same as the one-argument form, but the caller supplies T, for example a value packed by
        /// CalTNum.
        /// </summary>
        private static string GetMGcode(MGCodeNum gcodenum, uint tNum)
        {
            uint num = (uint)gcodenum;
            string str = "M " + num.ToString() + " T" + tNum.ToString();
            return str;
        }
        /// <summary>
        /// 比较输入和指定输入的值，若不等于指定值则报警
        /// </summary>
        private static string GetWDIGcode(WDI gcodenum, int value,int overtime)
        {
            uint num = (uint)gcodenum;
            if (0 != value)
                value = 1;
            int num1 = overtime << 1;
            num1 = num1 | value;
            // The returned line is "WDI" followed by the enum value of the input as an unsigned
            // number.
            string str = "WDI " + num.ToString();
            return str;
        }
        /// <summary>
        /// Converts whole seconds to milliseconds: time 2 gives "DELAY 2000".
        /// </summary>
        private static string GetWTGcode(int time)
        {
            int t = time * 1000;

            string str = "DELAY " + t.ToString();
            return str;
        }
        private static string GetWTGcode(double time)
        {
            // The cast truncates toward zero after scaling. For example, 0.05 gives DELAY 50 and
            // 1.2345 gives DELAY 1234.
            int t = (int)(time * 1000);

            string str = "DELAY " + t.ToString();
            return str;
        }

        /// <summary>
        /// Rounds the single-axis target to three decimals before formatting.
        /// </summary>
        private static string YMove_G0(double ypos)
        {
            ypos = Math.Round(ypos, 3);
            string gcode = String.Format("G0 Y{0}", ypos);
            return (gcode);
        }
        private static string XMove_G0(double xpos)
        {
            xpos = Math.Round(xpos, 3);
            string gcode = String.Format("G0 X{0}", xpos);
            return (gcode);
        }
        private static string XYMove_G1(double xpos, double ypos)
        {
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            // After rounding, a target within 0.001 of CutCtrl's commanded position on that axis
            // is moved by 0.01. The G1 line therefore never names an axis target equal to the
            // current command. Example: XCmdPos 100 and xpos 100.0004 round to 100, and the line
            // is written with X100.01.
            if (Math.Abs(xpos - CutCtrl.XCmdPos) < 0.001)
                xpos += 0.01;
            if (Math.Abs(ypos - CutCtrl.YCmdPos) < 0.001)
                ypos += 0.01;
            string gcode = String.Format("G1 X{0} Y{1}", xpos, ypos);
            return (gcode);
        }
        /// <summary>
        /// Unlike XYMove_G1, this rapid move writes the rounded targets as they are, without
        /// comparing them to the commanded position.
        /// </summary>
        private static string XYMove_G0(double xpos, double ypos)
        {
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            string gcode = String.Format("G0 X{0} Y{1}", xpos, ypos);
            return (gcode);
        }
        /// <summary>
        /// X and Y are rounded and then passed through DaoCoordX/DaoCoordY with the rounded Z as
        /// their second argument. Z itself is printed as rounded.
        /// </summary>
        private static string GetG_XYZMove_G1(double xpos, double ypos, double zpos)
        {
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            zpos = Math.Round(zpos, 3);
            string gcode = String.Format("G1 X{0} Y{1} Z{2}", DaoCoordX(xpos,zpos), DaoCoordY(ypos,zpos), zpos);
            return (gcode);
        }


      


        /// <summary>
        /// Same coordinate handling as GetG_XYZMove_G1, but emitted as a G0 rapid move.
        /// </summary>
        private static string XYZMove_G0(double xpos, double ypos, double zpos)
        {
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            zpos = Math.Round(zpos, 3);
            string gcode = String.Format("G0 X{0} Y{1} Z{2}", DaoCoordX(xpos, zpos), DaoCoordY(ypos, zpos), zpos);
            return (gcode);
        }

        /// <summary>
        /// Only Y and Z are written, so X keeps its current value. Y is still adjusted through
        /// DaoCoordY with the Z value.
        /// </summary>
        private static string YZMove_G0(double ypos, double zpos)
        {
           
            ypos = Math.Round(ypos, 3);
            zpos = Math.Round(zpos, 3);
            string gcode = String.Format("G0 Y{0} Z{1}", DaoCoordY(ypos, zpos), zpos);
            return (gcode);
        }

        /// <summary>
        /// The axis letter is placed directly before the rounded position. For example, ("Z",
        /// 90.12345) gives "G0 Z90.123".
        /// </summary>
        private static string GetPTPGcode(string Axis, double pos)
        {
            pos = Math.Round(pos, 3);
            string str = "G0 " + Axis + pos.ToString();
            return str;
        }

        /// <summary>
        /// The order is: an optional wait for the grinding-wheel-back input, knife down,
        /// confirmation by input or a fixed delay, a further settle delay, then the platen lock. In
        /// this variant the lock line is written unconditionally.
        /// </summary>
        static void DropKnife_CutPlasic(StreamWriter wr)
        {
            if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable && SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
            }
            
            // Knife down is emitted only after the wheel-back wait, so when that input is enabled
            // in DI mode the knife is never lowered while the wheel is still forward.
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Down));
            


            if (SystemParaList.KnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.DropKnife, 1, SystemParaList.KnifeCylinderDownAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderDownDelayTime));
            }

            // DelayAftKnifeDown is divided by 1000.0, which makes the double overload of
            // GetWTGcode apply. That overload multiplies by 1000 again, so 250 gives 0.25 and then
            // DELAY 250.
            double time = MachineParaList.DelayAftKnifeDown / 1000.0;
            wr.WriteLine(GetWTGcode(time));

            wr.WriteLine(GetMGcode(MGCodeNum.Head_LockPlaten_F));
        }

        static void DropKnife(StreamWriter wr)
        {
            // For GeBo wheels the wheel-back wait is skipped (per the comment, there is no
            // sensor). All other wheel types follow the same input and mode check as the other
            // drop writers.
            if (FactoryParaList.GrandWheelType != GrandType.GeBo)   ////格博没有传感器
            {
                if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable && SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                {
                    wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                }
            }


            // ChangeUVel_Cut is written right after knife down, before the down confirmation. This
            // differs from DropKnife_CutPlasic and DropKnife_Debug, which omit it.
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Down));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Cut));

            if (SystemParaList.KnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.DropKnife, 1, SystemParaList.KnifeCylinderDownAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderDownDelayTime));
            }

            double time = MachineParaList.DelayAftKnifeDown / 1000.0;
            wr.WriteLine(GetWTGcode(time));
            // The platen lock is written only when FactoryParaList.LockPlatenExit is set.
            if (FactoryParaList.LockPlatenExit)
            {
                wr.WriteLine(GetMGcode(MGCodeNum.Head_LockPlaten_F));
            }
           
            
        }

        /// <summary>
        /// Same sequence as the StreamWriter DropKnife, except that the wheel-back wait does not
        /// depend on the wheel type.
        /// </summary>
        static void DropKnife(MyStreamWriter wr)
        {
            if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable && SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
            }
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Down));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Cut));

            if (SystemParaList.KnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.DropKnife, 1, SystemParaList.KnifeCylinderDownAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderDownDelayTime));
            }

            double time = MachineParaList.DelayAftKnifeDown / 1000.0;
            wr.WriteLine(GetWTGcode(time));
            if (FactoryParaList.LockPlatenExit)
                wr.WriteLine(GetMGcode(MGCodeNum.Head_LockPlaten_F));
        }


        /// <summary>
        /// Same drop and settle sequence without ChangeUVel_Cut and without any platen lock line.
        /// </summary>
        static void DropKnife_Debug(StreamWriter wr)
        {
            if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable && SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
            }
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Down));

            

            if (SystemParaList.KnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.DropKnife, 1, SystemParaList.KnifeCylinderDownAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderDownDelayTime));
            }

            double time = MachineParaList.DelayAftKnifeDown / 1000.0;
            wr.WriteLine(GetWTGcode(time));
        }

        /// <summary>
        /// The flag is not read first: the knife-down lines are always written, and the caller's
        /// flag is then set to false.
        /// </summary>
        private static void DropKnife_IsUp(StreamWriter wr,ref bool isknifeup)
        {
            DropKnife(wr);
            isknifeup = false;
        }
        private static void DropKnife_IsUp(MyStreamWriter wr, ref bool isknifeup)
        {
            DropKnife(wr);
            isknifeup = false;
        }




        public static void PunchTest()
        {
            // GcodePathInit runs before gcodePath is used.
            GcodePathInit();

            // The file is emptied first because FileMode.Open writes from the start without
            // truncating. Without this, a longer earlier program would leave its trailing lines
            // after the new ones.
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);

            // Writes 1000 punch cycles. Each cycle is Punch_B, the punch-down delay, Punch_F, the
            // punch-up delay, then a fixed extra 1 s delay.
            for (int i = 0; i < 1000; i++)
            {

                wr.WriteLine(GetMGcode(MGCodeNum.Punch_B));
                wr.WriteLine(GetWTGcode(SystemParaList.PunchCylinderDownDelayTime));

                wr.WriteLine(GetMGcode(MGCodeNum.Punch_F));
                wr.WriteLine(GetWTGcode(SystemParaList.PunchCylinderUpDelayTime));
                wr.WriteLine(GetWTGcode(1));
            }

            // GOVER is the last line. Closing the writer flushes the buffered lines to the file.
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();


        }

        /// <summary>
        /// The sequence is: punch down, confirm by input or delay, dwell PoleStayTime, Punch_B,
        /// confirm the raise by input or delay, then PunchMotor_B. The down and up confirmations
        /// each follow their own mode setting.
        /// </summary>
        private static void PunchHole(StreamWriter wr)
        {

            wr.WriteLine(GetMGcode(MGCodeNum.PunchHole_Down));

            if (SystemParaList.PunchCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.DropPunch, 1, SystemParaList.PunchCylinderDownAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.PunchCylinderDownDelayTime));
            }
            // The dwell starts only after the down confirmation, so PoleStayTime is time spent
            // fully down.
            wr.WriteLine(GetWTGcode(CutParaList.PoleStayTime));
            wr.WriteLine(GetMGcode(MGCodeNum.Punch_B));




            if (SystemParaList.PunchCylinderUpMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.RaisePunch, 1, SystemParaList.PunchCylinderUpAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.PunchCylinderUpDelayTime));
            }
            // PunchMotor_B is written only after the raise has been confirmed or waited out.
            wr.WriteLine(GetMGcode(MGCodeNum.PunchMotor_B));
        }
        /// <summary>
        /// Emits the same line sequence as the StreamWriter PunchHole.
        /// </summary>
        private static void PunchHole(MyStreamWriter wr)
        {

            wr.WriteLine(GetMGcode(MGCodeNum.PunchHole_Down));

            if (SystemParaList.PunchCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.DropPunch, 1, SystemParaList.PunchCylinderDownAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.PunchCylinderDownDelayTime));
            }
            wr.WriteLine(GetWTGcode(CutParaList.PoleStayTime));
            wr.WriteLine(GetMGcode(MGCodeNum.Punch_B));




            if (SystemParaList.PunchCylinderUpMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.RaisePunch, 1, SystemParaList.PunchCylinderUpAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.PunchCylinderUpDelayTime));
            }
            wr.WriteLine(GetMGcode(MGCodeNum.PunchMotor_B));
        }

        /// <summary>
        /// 打标机带刀架的版本
        /// </summary>
        private static void PunchHole_Knife(StreamWriter wr,double x,double y)
        {
            // Makes two knife cuts around (x, y). The first is at Z 0, shifted in X by n =
            // KnifeWidthNoUseAft − KnifeWidthNow/2. The second is at Z 90, shifted in Y by
            // −(KnifeWidthNow − KnifeWidthNoUseAft). Example with KnifeWidthNoUseAft 10 and
            // KnifeWidthNow 8: the first cut is at x+6, the second at y+2.
            double n = MachineParaList.KnifeWidthNoUseAft - CutParaList.KnifeWidthNow / 2.0;
            XYZMove_G1(wr, n + x, y, 0);
            ChangeUVel_Cut(wr);
            // For GeBo wheels, GeBo_GrandLock_B is written before the first drop only.
            if (FactoryParaList.GrandWheelType == GrandType.GeBo)
                wr.WriteLine(GetMGcode(MGCodeNum.GeBo_GrandLock_B));
            DropKnife(wr);
            RaiseKnife(wr);

            // The second cut reuses n as the signed gap between the current and the unused knife
            // width.
            n = CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft;
            XYZMove_G1(wr, x, y-n, 90);
            DropKnife(wr);
            RaiseKnife(wr);
        }



        /// <summary>
        /// Same two cuts as PunchHole_Knife, but each raise is RaiseKnife_NoLockPlaten.
        /// </summary>
        private static void PunchHole_Knife_NoLockPlaten_WhenPunchAft(StreamWriter wr, double x, double y)
        {
            double n = MachineParaList.KnifeWidthNoUseAft - CutParaList.KnifeWidthNow / 2.0;
            XYZMove_G1(wr, n + x, y, 0);
            ChangeUVel_Cut(wr);
            if (FactoryParaList.GrandWheelType == GrandType.GeBo)
                wr.WriteLine(GetMGcode(MGCodeNum.GeBo_GrandLock_B));
            DropKnife(wr);
            RaiseKnife_NoLockPlaten(wr);

            n = CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft;
            XYZMove_G1(wr, x, y - n, 90);
            DropKnife(wr);
            RaiseKnife_NoLockPlaten(wr);
        }
        /// <summary>
        /// 打孔 刀是1 的版本
        /// </summary>
        private static void PunchHole_Knife(MyStreamWriter wr, double x, double y)
        {
            // The MyStreamWriter version writes no GeBo lock line and raises with RaiseKnife(wr,
            // false, true) after each cut.
            double n = MachineParaList.KnifeWidthNoUseAft - CutParaList.KnifeWidthNow / 2.0;
            XYZMove_G1(wr, n + x, y, 0);
            ChangeUVel_Cut(wr);
            DropKnife(wr);
            RaiseKnife(wr,false,true);

            n = CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft;
            XYZMove_G1(wr, x, y - n, 90);
            DropKnife(wr);
            RaiseKnife(wr,false,true);
        }



        /// <summary>
        /// 磨刀机
        /// </summary>
        private static void CoolKnife_Cut(StreamWriter wr, double posX,double posY)
        {
            // Writes a SHARPEN block at the rounded position. Inside it: open the pen, turn Z to
            // ZAngleOfCoolKnife, push forward for CoolKnife_PenTime, pull back, close the pen, and
            // wait for the CoolKnifeBack input using the grind alarm time.
            posX = Math.Round(posX, 3);
            posY = Math.Round(posY, 3);
            bool flag = false;
            wr.WriteLine("SHARPEN X" + posX + " Y" + posY);

            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Pen_O));
            wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfCoolKnife));
            // The flag is set to true on the only path through the method, so SHARPENEND always
            // closes the block.
            flag = true;
            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Forward_F));
            wr.WriteLine(GetWTGcode(SimpleParaList.CoolKnife_PenTime));
            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Forward_B));
            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Pen_C));

            wr.WriteLine(GetWDIGcode(WDI.CoolKnifeBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));

            if (flag)
                wr.WriteLine("SHARPENEND");

        }



        /// <summary>
        /// Emits the same line sequence as the StreamWriter CoolKnife_Cut.
        /// </summary>
        private static void CoolKnife_Cut(MyStreamWriter wr, double posX, double posY)
        {
            posX = Math.Round(posX, 3);
            posY = Math.Round(posY, 3);
            bool flag = false;
            wr.WriteLine("SHARPEN X" + posX + " Y" + posY);

            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Pen_O));
            wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfCoolKnife));
            flag = true;
            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Forward_F));
            wr.WriteLine(GetWTGcode(SimpleParaList.CoolKnife_PenTime));
            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Forward_B));
            wr.WriteLine(GetMGcode(MGCodeNum.CoolKnife_Pen_C));

            wr.WriteLine(GetWDIGcode(WDI.CoolKnifeBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
            
            if (flag)
                wr.WriteLine("SHARPENEND");



        }



        /// <summary>
        /// The first branch is taken only for a GeBo wheel whose licence is confirmed; every other
        /// case uses the cylinder-and-motor branch. Both branches send a CalSizeofKnife line and
        /// lower KnifeWidthNow_GRealTime. SHARPENEND is written only when the SHARPEN line was
        /// written.
        /// </summary>
        static private void GrindKnife_Cut(StreamWriter wr,double centery, double posX, double posY,double angle)
        {
            if (FactoryParaList.GrandWheelType == GrandType.GeBo && Global.Lic_格博磨刀款.Lic_是否已认证)
            {
                posX = Math.Round(posX, 3);
                posY = Math.Round(posY, 3);
                bool flag = false;
                // With cleaning on, the head moves to a cleaning position instead of writing
                // SHARPEN, and the flag stays false, so no SHARPENEND follows.
                if (CutParaList.IsCleanAfterSharpen)
                {
                    // Picks the cleaning side by comparing half the distance between the current
                    // bed origin Y and curMaxYofCutPos against centery. Example: curMaxY 1800 and
                    // origin 200 give 800. A centery of 500 moves to 1800 + CleanPosAfterSharpen;
                    // a centery of 900 moves to −CleanPosAfterSharpen.
                    double halfofcbwidth = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2.0;
                    if (halfofcbwidth > centery)
                        wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos+CutParaList.CleanPosAfterSharpen,MachineParaList.ZAngleOfGrind));
                    else
                        wr.WriteLine(YZMove_G0(-CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_F));
                    wr.WriteLine(GetWTGcode(0.1));
                    flag = false;
                }
                else
                {
                    // The SHARPEN position is passed through DaoCoordX/DaoCoordY with the given
                    // angle. The grind Z speed is set before Z returns to 0 and the grind lock is
                    // applied.
                    wr.WriteLine("SHARPEN X" + DaoCoordX(posX,angle) + " Y" + DaoCoordY(posY,angle));
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_F));
                    wr.WriteLine(GetWTGcode(0.1));
                    flag = true;
                }

                // The GeBo grind itself: switch to the grind U speed, wait 0.05 s, swing Z to
                // ZAngleOfGrind_GeBo, hold 0.1 s, return Z to 0, then release the lock.
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));
                wr.WriteLine(GetWTGcode(0.05));
                SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);

                wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_GeBo));
                wr.WriteLine(GetWTGcode(0.1));
                wr.WriteLine(GetPTPGcode("Z", 0));
                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));

                // Cleaning returns Z to 0, drops the knife, holds it for CleanTimeAfterSharpen and
                // raises it again.
                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);
                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));
                    RaiseKnife(wr);
                }



                // Every call lowers the shared knife width by KnifeSubOneTime, whether or not
                // cleaning ran. For example, 8.0 with a step of 0.05 becomes 7.95.
                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                GCodeProduce.KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
                if (flag)
                    wr.WriteLine("SHARPENEND");
            }
            else
            {
                posX = Math.Round(posX, 3);
                posY = Math.Round(posY, 3);
                bool flag = false;
                // Same cleaning-side choice as the GeBo branch. Here the abrasive motor starts at
                // the cleaning position, and no Z move or SHARPEN line is written.
                if (CutParaList.IsCleanAfterSharpen)
                {
                    double halfofcbwidth = (Global.curMaxYofCutPos - TaskList.CutIndex_CurBedOrgY) / 2.0;
                    if (halfofcbwidth > centery)
                        wr.WriteLine(YZMove_G0(Global.curMaxYofCutPos + CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    else
                        wr.WriteLine(YZMove_G0(-CutParaList.CleanPosAfterSharpen, MachineParaList.ZAngleOfGrind));
                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                    flag = false;
                }
                else
                {
                    // Without cleaning, the SHARPEN position is written, the abrasive motor
                    // starts, and Z turns to ZAngleOfGrind at the GeBo grind speed.
                    wr.WriteLine("SHARPEN X" + DaoCoordX(posX, angle) + " Y" + DaoCoordY(posY, angle));

                    wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_F));
                    SetAxisSpeed(wr, MachineParaList.ZSpeedOfGrind_GeBo, MachineParaList.ZAccOfGrind_GeBo);
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind));
                    flag = true;
                    
                }
                // The grind cylinder goes forward and waits GrandClinder_DelayTime before the lock
                // is released.
                wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Grind));

                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                wr.WriteLine(GetWTGcode(CutParaList.GrandClinder_DelayTime));

                wr.WriteLine(GetMGcode(MGCodeNum.Grind_Lock_B));






                // The grind dwell depends on the wheel type. ShuangLun grinds once for
                // KnifeGrindTime. DieLun grinds, retracts, turns to ZAngleOfGrind_DieLun and
                // grinds again. Other types add no dwell here.
                if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)//双轮
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                else if (FactoryParaList.GrandWheelType == GrandType.DieLun)//碟轮
                {
                    // Between the two DieLun grinds, the cylinder is retracted and its return
                    // confirmed before Z turns.
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                    // The return is confirmed only when the wheel-back input is enabled: by input
                    // in DI mode, otherwise by the fixed down delay.
                    if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable)
                    {
                        if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                        {
                            wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                        }
                        else
                        {
                            wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                        }
                    }
                    // The second grind happens at the DieLun angle, with the cylinder pushed
                    // forward again.
                    wr.WriteLine(GetPTPGcode("Z", MachineParaList.ZAngleOfGrind_DieLun));///碟轮模式+角度
                    wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_F));
                    wr.WriteLine(GetWTGcode(CutParaList.KnifeGrindTime));
                }
                    


                // At the end, the cylinder retracts and the abrasive motor stops. The wheel return
                // is then confirmed under the same enable and mode rules.
                wr.WriteLine(GetMGcode(MGCodeNum.GrindCylinder_B));
                wr.WriteLine(GetMGcode(MGCodeNum.AbrasiveMotor_B));
                if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable)
                {
                    if (SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
                    {
                        wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime));
                    }
                    else
                    {
                        wr.WriteLine(GetWTGcode(SystemParaList.GrindKnifeCylinderDownDelayTime));
                    }
                }


                // The same cleaning pass as in the GeBo branch runs after the wheel has retracted.
                if (CutParaList.IsCleanAfterSharpen)
                {
                    wr.WriteLine(GetPTPGcode("Z", 0));
                    DropKnife(wr);
                    wr.WriteLine(GetWTGcode(CutParaList.CleanTimeAfterSharpen));
                    RaiseKnife(wr);
                }





                // As in the GeBo branch, the knife width shrinks once per call, and SHARPENEND is
                // written only when SHARPEN was.
                wr.WriteLine(GetMGcode(MGCodeNum.CalSizeofKnife));
                GCodeProduce.KnifeWidthNow_GRealTime -= CutParaList.KnifeSubOneTime;
                if (flag)
                    wr.WriteLine("SHARPENEND");
            }

        }

    }
}
