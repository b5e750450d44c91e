/*
 * Emits single G-code lines for the generator. These cover U-axis speed changes, knife and platen
 * raising with the configured waits, G0/G1 axis moves and speed settings. Most writers come as a
 * StreamWriter overload and a MyStreamWriter overload. Speed helpers round to two decimals, and
 * the two-speed forms cap the upper speed at MachineParaList.RealCutSpeed. Cut-move writers round
 * position and angle to three decimals before formatting. The CheckCmdAndAulPos methods block the
 * calling thread for up to about one second, polling CutCtrl's axis differences against one shared
 * threshold. Three small nested classes hold point and part data.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using adtoCommon;
using CutControl;
using System.Windows.Forms;
using log4net;

namespace CutControl
{
    partial class GCodeProduce
    {
        #region
        /// <summary>
        /// These tolerance values are mutable statics, not const or readonly. They are shared by
        /// every use of the class, and any assignment at runtime changes them for all callers.
        /// </summary>
        private static double LINE_K_PRECISION = 6000;
        //斜率精度(调大点，,反正不敏感)
        private static double LINE_DIS_PRECISION = 0.0001;
        //距离精度(调小点)
        private static double LINE_X_PRECISION = 0.0000001;
        //两点x差值精度(调小点)
        private static double MINDIS_SmallAngle = 1; //最小转角
        #endregion

        #region
        //实时刀宽
        public static double KnifeWidthNow_GRealTime = 0;
        #endregion

        #region
        /// <summary>
        /// Plain public static fields start at zero. Any code in the program can read or overwrite
        /// them, and no locking is applied here.
        /// </summary>
        public static double Dis = 0;
        public static double DisCoolKnife = 0;
        /// <summary>
        /// Path.GetFullPath resolves the relative path against the process's current directory at
        /// the moment the static fields are initialized. If the working directory changes later,
        /// these paths keep their first resolved value.
        /// </summary>
        private static string gcodePathDirectory = Path.GetFullPath(".\\GPath");//G代码临时文件
        private static string gcodePath = Path.GetFullPath(".\\GPath\\Gcode.nc");
        /// <summary>
        /// These platen and tangent flags start false. They are class-wide state shared by all
        /// generation runs in the process.
        /// </summary>
        private static bool m_tangent = false;
        private static bool m_knifePlaten = false;  //刀压
        private static bool m_lockPlaten = false;   //是否有锁定压板
        private static bool m_pressPlaten = false;
        private static object loadlocus = new Object();
        /// <summary>
        /// The current speed mode starts as Normal_SP, so code that reads it before any assignment
        /// sees the normal case.
        /// </summary>
        private static SpeedType m_curspeedType = SpeedType.Normal_SP;
        private static int jiupAngle_MaxNum = 5;
        private static string angel = "";

        /// <summary>
        /// The members carry explicit values 0, 1 and 2, so casts between int and SpeedType stay
        /// stable if members are reordered.
        /// </summary>
        enum SpeedType
        {
            Normal_SP = 0,
            Spline_SP = 1,
            Corner_SP = 2,
        }
        #endregion

        /// <summary>
        /// 实时修改速度-直线段最后5mm时速度减少(实时获取供料轴长度，供料时用这个)
        /// </summary>
        /// <param name="_curCutSpeed"></param>
        private static void ChangeVel_Dec_RealTime(ref double _curCutSpeed, ref double _curUSpeed)
        {
            // Both ref values are overwritten and the incoming values are ignored. The cast to
            // double keeps the percentage division fractional. For example, Cut_Speed_Normal 500
            // with DecDis_SpeedScale 40 gives 500 × 0.40 = 200.
            _curCutSpeed = SimpleParaList.Cut_Speed_Normal * ((double)MachineParaList.DecDis_SpeedScale / 100.0);
            // The U speed is the normal knife-shock value scaled by the low-speed percentage. With
            // 100 and 30 this gives 30.
            _curUSpeed = SimpleParaList.KnifeShock_Normal * ((double)SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }


        /// <summary>
        /// 角点实时获取速度
        /// </summary>
        /// <param name="_curCutSpeed"></param>
        /// <param name="_curUSpeed"></param>
        private static void Corner_ChangeVel_RealTime(ref double _curCutSpeed, ref double _curUSpeed)
        {
            // At corners the cut speed becomes ZMoveSpeed directly, with no percentage applied.
            // The U speed uses the same low-speed scaling as the deceleration case.
            _curCutSpeed = CutParaList.ZMoveSpeed;
            _curUSpeed = SimpleParaList.KnifeShock_Normal * ((double)SimpleParaList.KnifeShock_LowSpeed / 100.0);
        }

        #region 分解后的函数

        #region 刀震相关
        /// <summary>
        /// 切割时刀震幅度
        /// </summary>
        private static void ChangeUVel_Cut(StreamWriter wr)
        {
            // Each U-axis helper writes exactly one line, obtained from GetMGcode for its code
            // number, and adds no speed value of its own.
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Cut));
        }
        /// <summary>
        /// This MyStreamWriter overload writes the same line as the StreamWriter form, so output
        /// does not depend on which writer the generator holds.
        /// </summary>
        private static void ChangeUVel_Cut(MyStreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Cut));
        }

        /// <summary>
        /// 角点刀震
        /// </summary>
        /// <param name="wr"></param>
        private static void ChangeUVel_CutCorner(StreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutCorner));
        }

        /// <summary>
        /// 样条曲线刀震
        /// </summary>
        /// <param name="wr"></param>
        private static void ChangeUVel_Spline(StreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Spline));
        }

        /// <summary>
        /// 切割起始点判断是否有刀震
        /// </summary>
        /// <param name="wr"></param>
        private static void ChangeUVel_CutInit(StreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutInit));
        }

        /// <summary>
        /// 切割时特定材料刀震幅度
        /// </summary>
        private static void ChangeUVel_CutPlastic(StreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutPlastic));
        }

        /// <summary>
        /// 切割结束后刀震结束
        /// </summary>
        private static void ChangeUVel_Stop(StreamWriter wr)
        {
            // The stop helper writes the UAxisStop code rather than a ChangeUVel code.
            wr.WriteLine(GetMGcode(MGCodeNum.UAxisStop));
        }


        #endregion

        #region 刀升压板落类
        /// <summary>
        /// 抬刀
        /// </summary>
        private static void RaiseKnife(StreamWriter wr)
        {
            // The knife-up line is written before the platen-up line, so the knife is commanded up
            // first.
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Up_OnlyKnife));
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Up_OnlyPlaten));
            // The lock-platen line is added only when the lock platen is configured and platen
            // control is Auto. Both conditions must hold.
            if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Auto)
                wr.WriteLine(GetMGcode(MGCodeNum.Head_LockPlaten_B));

            // In DI mode the program waits on the RaiseKnife input, with KnifeCylinderUpAlarmTime
            // as the alarm time. In any other mode it inserts a fixed delay of
            // KnifeCylinderUpDelayTime.
            if (SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.RaiseKnife, 1, SystemParaList.KnifeCylinderUpAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderUpDelayTime));
            }

        }

        /// <summary>
        /// 抬刀(照片定位功能没锁定压板)
        /// </summary>
        private static void RaiseKnife_NoLockPlaten(StreamWriter wr)
        {
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Up_OnlyKnife));
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Up_OnlyPlaten));
            // This variant uses different conditions for the lock-platen line than RaiseKnife.
            // IsUsePlatenLock must be set and the DO_Head_LockPlaten output must be enabled, and
            // PlatenCtrl is not checked at all.
            if (FactoryParaList.LockPlatenExit && CutParaList.IsUsePlatenLock && HardWareSet.DO_Head_LockPlaten.Enable)
                wr.WriteLine(GetMGcode(MGCodeNum.Head_LockPlaten_B));

            if (SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.RaiseKnife, 1, SystemParaList.KnifeCylinderUpAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderUpDelayTime));
            }
        }

        /// <summary>
        /// The delays here come in milliseconds and are divided by 1000 before being written. For
        /// example, KnifeUp_CutEnd_DelayTime 250 becomes a 0.25 wait.
        /// </summary>
        private static void RaiseKnife(MyStreamWriter wr, bool isCutEndDelaytime, bool isNeedDelaytime)
        {
            // Both flags are bool, so & is a logical AND. The cut-end delay is written only when
            // both are true, and it comes before the knife-up line.
            if (isNeedDelaytime & isCutEndDelaytime)
                wr.WriteLine(GetWTGcode((double)CutParaList.KnifeUp_CutEnd_DelayTime / (double)1000));
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Up_OnlyKnife));
            // When isNeedDelaytime is true, the knife-first delay sits between the knife-up and
            // platen-up lines. The knife then moves and settles before the platen follows.
            if (isNeedDelaytime)
                wr.WriteLine(GetWTGcode((double)CutParaList.KnifeUp_KnifeFirst_DelayTime / (double)1000));
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Up_OnlyPlaten));
            if (FactoryParaList.LockPlatenExit && CutParaList.PlatenCtrl == Enum_PlatenCtrl.Auto)
                wr.WriteLine(GetMGcode(MGCodeNum.Head_LockPlaten_B));
            // The DI wait is written regardless of isNeedDelaytime. In non-DI mode, the fixed
            // cylinder delay appears only when isNeedDelaytime is true.
            if (SystemParaList.KnifeCylinderUpMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.RaiseKnife, 1, SystemParaList.KnifeCylinderUpAlarmTime));
            }
            else
            {
                if (isNeedDelaytime)
                    wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderUpDelayTime));
            }
        }

        /// <summary>
        /// 刀判断是否抬
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="isknifeup"></param>
        private static void RaiseKnife_IsUp(StreamWriter wr, ref bool isknifeup)
        {
            // The flag is set only after the raise lines are written, so callers can skip a second
            // raise while isknifeup stays true.
            RaiseKnife(wr);
            isknifeup = true;
        }

        private static void RaiseKnife_IsUp(MyStreamWriter wr, ref bool isknifeup, bool isCutEndDelaytime, bool isNeedDelaytime)
        {
            // This passes both delay flags through unchanged. The MyStreamWriter path therefore
            // follows the same delay rules as RaiseKnife with flags.
            RaiseKnife(wr, isCutEndDelaytime, isNeedDelaytime);
            isknifeup = true;
        }
        #endregion

        #region XY轴位置指令相关
        /// <summary>
        /// This overload calls the string-returning XYMove_G0 and writes its result as one line,
        /// with no rounding here.
        /// </summary>
        private static void XYMoveG0(StreamWriter wr, double xpos, double ypos)
        {
            wr.WriteLine(XYMove_G0(xpos, ypos));
        }

        private static void XYMoveG0(MyStreamWriter wr, double xpos, double ypos)
        {
            wr.WriteLine(XYMove_G0(xpos, ypos));
        }
        /// <summary>
        /// XYZ去点位置
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="xpos"></param>
        /// <param name="ypos"></param>
        /// <param name="angle"></param>
        private static void XYZMove_G1(StreamWriter wr, double xpos, double ypos, double angle)
        {
            // Position and angle go to GetG_XYZMove_G1 without the three-decimal rounding that the
            // cut-move writers apply.
            wr.WriteLine(GetG_XYZMove_G1(xpos, ypos, angle));
        }

        /// <summary>
        /// XYZ去点位置
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="xpos"></param>
        /// <param name="ypos"></param>
        /// <param name="angle"></param>
        private static void XYZMove_G1(MyStreamWriter wr, double xpos, double ypos, double angle)
        {
            wr.WriteLine(GetG_XYZMove_G1(xpos, ypos, angle));
        }

        /// <summary>
        /// XYZ切割G1命令
        /// </summary>
        private static void XYZMove_CUTG1(StreamWriter wr, double xpos, double ypos, double angle, double _curCutSpeed, double _curMaxSpeed, double _curUSpeed,
            bool isKnifeOpen, double jiupAngle, int _part, int point)
        {
            // Rounding happens before DaoCoordX and DaoCoordY are called, so those helpers receive
            // the rounded position and angle. For example, 12.34567 becomes 12.346, and jiupAngle
            // 4.56 becomes 4.6.
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            angle = Math.Round(angle, 3);
            jiupAngle = Math.Round(jiupAngle, 1);
            _curCutSpeed = Math.Round(_curCutSpeed, 3);
            _curMaxSpeed = Math.Round(_curMaxSpeed, 3);
            _curUSpeed = Math.Round(_curUSpeed, 3);

            string str = "";
            // The two format strings differ only in the KO or KC token, which is chosen by
            // isKnifeOpen. The written X and Y are the DaoCoordX and DaoCoordY results, not the
            // raw position, and in this StreamWriter form those results are not rounded again.
            if (isKnifeOpen)
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KO JA{5} PART{6} PT{7} MA{8}",
                    DaoCoordX(xpos, angle), DaoCoordY(ypos, angle), angle, _curCutSpeed, _curUSpeed, jiupAngle, _part, point, _curMaxSpeed);
            else
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KC JA{5} PART{6} PT{7} MA{8}",
                    DaoCoordX(xpos, angle), DaoCoordY(ypos, angle), angle, _curCutSpeed, _curUSpeed, jiupAngle, _part, point, _curMaxSpeed);

            wr.WriteLine(str);
        }

        /// <summary>
        /// This overload omits jiupAngle and the JA field. As a result, PART, PT and MA take
        /// argument indexes 5 to 7 instead of 6 to 8.
        /// </summary>
        private static void XYZMove_CUTG1(StreamWriter wr, double xpos, double ypos, double angle, double _curCutSpeed, double _curMaxSpeed, double _curUSpeed,
bool isKnifeOpen, int _part, int point)
        {
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            angle = Math.Round(angle, 3);
            _curCutSpeed = Math.Round(_curCutSpeed, 3);
            _curMaxSpeed = Math.Round(_curMaxSpeed, 3);
            _curUSpeed = Math.Round(_curUSpeed, 3);

            string str = "";
            if (isKnifeOpen)
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KO PART{5} PT{6} MA{7}",
                    DaoCoordX(xpos, angle), DaoCoordY(ypos, angle), angle, _curCutSpeed, _curUSpeed, _part, point, _curMaxSpeed);
            else
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KC PART{5} PT{6} MA{7}",
                    DaoCoordX(xpos, angle), DaoCoordY(ypos, angle), angle, _curCutSpeed, _curUSpeed, _part, point, _curMaxSpeed);

            wr.WriteLine(str);
        }

        private static void XYZMove_CUTG1(MyStreamWriter wr, double xpos, double ypos, double angle, double _curCutSpeed, double _curMaxSpeed, double _curUSpeed,
            bool isKnifeOpen, double jiupAngle, int _part, int point)
        {
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            angle = Math.Round(angle, 3);
            jiupAngle = Math.Round(jiupAngle, 1);
            _curCutSpeed = Math.Round(_curCutSpeed, 3);
            _curMaxSpeed = Math.Round(_curMaxSpeed, 3);
            _curUSpeed = Math.Round(_curUSpeed, 3);

            string str = "";
            if (isKnifeOpen)
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KO JA{5} PART{6} PT{7} MA{8}",
                   System.Math.Round(DaoCoordX(xpos, angle), 3), System.Math.Round(DaoCoordY(ypos, angle), 3), angle, _curCutSpeed, _curUSpeed, jiupAngle, _part, point, _curMaxSpeed);
            else
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KC JA{5} PART{6} PT{7} MA{8}",
                      System.Math.Round(DaoCoordX(xpos, angle), 3), System.Math.Round(DaoCoordY(ypos, angle), 3), angle, _curCutSpeed, _curUSpeed, jiupAngle, _part, point, _curMaxSpeed);

            wr.WriteLine(str);
        }
        /// <summary>
        /// This is the MyStreamWriter form without JA. It shares the double rounding of the
        /// computed coordinates with the overload above.
        /// </summary>
        private static void XYZMove_CUTG1(MyStreamWriter wr, double xpos, double ypos, double angle, double _curCutSpeed, double _curMaxSpeed, double _curUSpeed,
           bool isKnifeOpen, int _part, int point)
        {
            xpos = Math.Round(xpos, 3);
            ypos = Math.Round(ypos, 3);
            angle = Math.Round(angle, 3);
            _curCutSpeed = Math.Round(_curCutSpeed, 3);
            _curMaxSpeed = Math.Round(_curMaxSpeed, 3);
            _curUSpeed = Math.Round(_curUSpeed, 3);

            string str = "";
            if (isKnifeOpen)
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KO PART{5} PT{6} MA{7}",
                   System.Math.Round(DaoCoordX(xpos, angle), 3), System.Math.Round(DaoCoordY(ypos, angle), 3), angle, _curCutSpeed, _curUSpeed, _part, point, _curMaxSpeed);
            else
                str = string.Format("G1 X{0} Y{1} Z{2} SP{3} SU{4} KC PART{5} PT{6} MA{7}",
                      System.Math.Round(DaoCoordX(xpos, angle), 3), System.Math.Round(DaoCoordY(ypos, angle), 3), angle, _curCutSpeed, _curUSpeed, _part, point, _curMaxSpeed);

            wr.WriteLine(str);
        }

        /// <summary>
        /// XYZ去点位置
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="xpos"></param>
        /// <param name="ypos"></param>
        /// <param name="angle"></param>
        private static void XYZMove_G0(StreamWriter wr, double xpos, double ypos, double angle)
        {
            // This call resolves to the three-argument XYZMove_G0 that returns a string, not to
            // this method, because the argument counts differ.
            wr.WriteLine(XYZMove_G0(xpos, ypos, angle));
        }

        /// <summary>
        /// XYZ去点位置
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="xpos"></param>
        /// <param name="ypos"></param>
        /// <param name="angle"></param>
        private static void XYZMove_G0(MyStreamWriter wr, double xpos, double ypos, double angle)
        {
            wr.WriteLine(XYZMove_G0(xpos, ypos, angle));
        }
        #endregion


        #region 速度控制函数
        private static void SetAxisSpeed(StreamWriter wr, double sp)
        {
            // Speeds are rounded to two decimals, for example 123.456 becomes 123.46. No upper
            // limit is applied in the axis-speed helpers.
            double newsp = Math.Round(sp, 2);
            wr.WriteLine(GetAxisSpeedGCode(newsp));
        }
        private static void SetAxisSpeed(StreamWriter wr, double sp, double acc)
        {
            double newsp = Math.Round(sp, 2);
            wr.WriteLine(GetAxisSpeedGCode(newsp, (double)acc));
        }

        private static void SetAxisSpeed(MyStreamWriter wr, double sp, double acc)
        {
            double newsp = Math.Round(sp, 2);
            wr.WriteLine(GetAxisSpeedGCode(newsp, (double)acc));
        }
        private static void SetAxisSpeed(MyStreamWriter wr, double sp)
        {
            double newsp = Math.Round(sp, 2);
            wr.WriteLine(GetAxisSpeedGCode(newsp));
        }

        private static void SetGPSpeed(StreamWriter wr, double sp)
        {
            double newsp = Math.Round(sp, 2);
            wr.WriteLine(GetGPSpeedGCode(newsp));
        }

        private static void SetGPSpeed(MyStreamWriter wr, double sp)
        {
            double newsp = Math.Round(sp, 2);
            wr.WriteLine(GetGPSpeedGCode(newsp));
        }

        private static void SetGPSpeed(StreamWriter wr, double splow, double sp)
        {
            // Only the upper speed is capped at RealCutSpeed, while the lower speed passes through
            // rounded but unclamped. For example, sp 800 with RealCutSpeed 600 writes 600.
            if (sp > MachineParaList.RealCutSpeed)
                sp = MachineParaList.RealCutSpeed;
            double newsp = Math.Round(sp, 2);
            double newsplow = Math.Round(splow, 2);
            wr.WriteLine(GetGPSpeedGCode(newsplow, newsp));
        }

        /// <summary>
        /// This applies the same cap and rounding as SetGPSpeed, but formats through
        /// GetGPSpeedGCode_Rotate.
        /// </summary>
        private static void SetGPSpeed_Rotate(StreamWriter wr, double splow, double sp)
        {
            if (sp > MachineParaList.RealCutSpeed)
                sp = MachineParaList.RealCutSpeed;
            double newsp = Math.Round(sp, 2);
            double newsplow = Math.Round(splow, 2);
            wr.WriteLine(GetGPSpeedGCode_Rotate(newsplow, newsp));
        }

        private static void SetGPSpeed_Rotate(MyStreamWriter wr, double splow, double sp)
        {
            if (sp > MachineParaList.RealCutSpeed)
                sp = MachineParaList.RealCutSpeed;
            double newsp = Math.Round(sp, 2);
            double newsplow = Math.Round(splow, 2);
            wr.WriteLine(GetGPSpeedGCode_Rotate(newsplow, newsp));
        }


        private static void SetGPSpeed(MyStreamWriter wr, double splow, double sp)
        {
            if (sp > MachineParaList.RealCutSpeed)
                sp = MachineParaList.RealCutSpeed;
            double newsp = Math.Round(sp, 2);
            double newsplow = Math.Round(splow, 2);
            wr.WriteLine(GetGPSpeedGCode(newsplow, newsp));
        }
        /// <summary>
        /// This single-speed form has no RealCutSpeed cap. It stores the rounded speed into
        /// _curCutSpeed so the caller tracks what was written, and leaves _curUSpeed untouched.
        /// </summary>
        private static void SetGPSpeed_Cut(MyStreamWriter wr, double sp, ref double _curCutSpeed, ref double _curUSpeed)
        {
            double newsp = Math.Round(sp, 2);
            _curCutSpeed = newsp;
            wr.WriteLine(GetGPSpeedGCode(newsp));
        }
        /// <summary>
        /// The stored _curCutSpeed is the value after capping and rounding, so it matches the upper
        /// speed in the written line.
        /// </summary>
        private static void SetGPSpeed_Cut(StreamWriter wr, double splow, double sp, ref double _curCutSpeed, ref double _curUSpeed)
        {
            if (sp > MachineParaList.RealCutSpeed)
                sp = MachineParaList.RealCutSpeed;
            double newsp = Math.Round(sp, 2);
            double newsplow = Math.Round(splow, 2);
            _curCutSpeed = newsp;
            wr.WriteLine(GetGPSpeedGCode(newsplow, newsp));
        }
        private static void SetGPSpeed_Cut(MyStreamWriter wr, double splow, double sp, ref double _curCutSpeed, ref double _curUSpeed)
        {
            if (sp > MachineParaList.RealCutSpeed)
                sp = MachineParaList.RealCutSpeed;
            double newsp = Math.Round(sp, 2);
            double newsplow = Math.Round(splow, 2);
            _curCutSpeed = newsp;
            wr.WriteLine(GetGPSpeedGCode(newsplow, newsp));
        }
        #endregion

        #region 执行指令检查执行结果
        /// <summary>
        /// This threshold is shared by all five position checks. A difference exactly equal to 0.5
        /// neither starts a wait nor ends one.
        /// </summary>
        private static double m_posdifference = 0.5;
        /// <summary>
        /// The wait starts only if the X difference already exceeds the threshold. It then sleeps
        /// in 20 ms steps and exits once the difference falls below 0.5.
        /// </summary>
        private static void CheckCmdAndAulPos_X(StreamWriter wr)
        {
            if (CutCtrl.XPosDifference > m_posdifference)
            {
                int time = 0;
                while (true)
                {
                    Thread.Sleep(20);
                    if (CutCtrl.XPosDifference < m_posdifference)
                        break;
                    // The counter advances after each failed check, so a difference that never
                    // drops gives 50 sleeps, about one second. The method then returns with no
                    // error or signal to the caller.
                    time = time + 20;
                    if (time >= 1000)
                        break;
                }
            }
        }
        private static void CheckCmdAndAulPos_Y(StreamWriter wr)
        {
            if (CutCtrl.YPosDifference > m_posdifference)
            {
                int time = 0;
                while (true)
                {
                    Thread.Sleep(20);
                    if (CutCtrl.YPosDifference < m_posdifference)
                        break;
                    time = time + 20;
                    if (time >= 1000)
                        break;
                }
            }
        }

        private static void CheckCmdAndAulPos_Z(StreamWriter wr)
        {
            if (CutCtrl.ZPosDifference > m_posdifference)
            {
                int time = 0;
                while (true)
                {
                    Thread.Sleep(20);
                    if (CutCtrl.ZPosDifference < m_posdifference)
                        break;
                    time = time + 20;
                    if (time >= 1000)
                        break;
                }
            }
        }
        private static void CheckCmdAndAulPos_XY(StreamWriter wr)
        {
            // Waiting starts if either axis is out of tolerance, but the loop exits early only
            // when both X and Y are below the threshold. Otherwise it stops at the one-second cap.
            if (CutCtrl.XPosDifference > m_posdifference || CutCtrl.YPosDifference > m_posdifference)
            {
                int time = 0;
                while (true)
                {
                    Thread.Sleep(20);
                    if (CutCtrl.XPosDifference < m_posdifference && CutCtrl.YPosDifference < m_posdifference)
                        break;
                    time = time + 20;
                    if (time >= 1000)
                        break;
                }
            }
        }
        private static void CheckCmdAndAulPos_XYZ(StreamWriter wr)
        {
            // This works the same way with three axes: any one axis starts the wait, and all three
            // must be within tolerance to leave before the timeout.
            if (CutCtrl.XPosDifference > m_posdifference || CutCtrl.YPosDifference > m_posdifference || CutCtrl.ZPosDifference > m_posdifference)
            {
                int time = 0;
                while (true)
                {
                    Thread.Sleep(20);
                    if (CutCtrl.XPosDifference < m_posdifference && CutCtrl.YPosDifference < m_posdifference && CutCtrl.ZPosDifference < m_posdifference)
                        break;
                    time = time + 20;
                    if (time >= 1000)
                        break;
                }
            }
        }
        #endregion

        #region 托料电机动作
        static void OpenVeccum(StreamWriter wr)
        {
            // This writes one VeccumOpen M code and adds no wait afterwards.
            wr.WriteLine(GetMGcode(MGCodeNum.VeccumOpen));
        }
        #endregion
        #endregion

        /// <summary>
        /// Plain data holder. PosList starts as an empty list rather than null, so callers can add
        /// points without a check.
        /// </summary>
        private class removeL_Part
        {
            public List<removeL_Point> PosList = new List<removeL_Point>();
            public bool IsClosed = false;
            public double startdis = 0;
            public int startdis_Endindex = 0;
            public double enddis = 0;
        }

        /// <summary>
        /// Every field defaults to zero or false until set. PartIndex and PosIndex start at 0,
        /// which is also a valid first index.
        /// </summary>
        private class removeL_Point
        {
            public double X = 0;
            public double Y = 0;
            public bool IsNewPoint = false;
            public bool IsICutPoint = false;
            public int PartIndex = 0;
            public int PosIndex = 0;
            public bool isDec = false;
            public double AbsAngle = 0;
        }

        /// <summary>
        /// Mutable point record whose isDec flag defaults to false.
        /// </summary>
        private class posList
        {
            public double x = 0;
            public double y = 0;
            public bool isDec = false;
        }

    }


}
