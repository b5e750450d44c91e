/*
 * Builds short G-code programs for the cutting machine. Nearly every method writes its program to
 * the shared file at gcodePath and ends it with a "GOVER" line; Load_Locus instead appends to a
 * caller's string list through MyStreamWriter. The file methods share one pattern: GcodePathInit,
 * truncate the file, open it with FileMode.Open and a StreamWriter in Encoding.Default, then emit
 * the lines and close the writer before the stream. Many programs first move the coordinate origin
 * to the current bed origin (TaskList.CutIndex_CurBedOrgX/Y) and set it back to 0,0,0 before
 * GOVER, so the next program starts in the zero frame. Coordinate inputs are checked with
 * DoubleIsError and reported through DataError with a code per method, and several methods set
 * shared static state such as _curDataList, DisCoolKnife and ProgressValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static CutControl.CutCtrl;
using System.Text;
using System.IO;
using System.Windows.Forms;
using CutControl;
using System.Threading;

namespace CutControl
{
    partial class GCodeProduce
    {
        #region Debug
        /// <summary>
        /// Emits four groups of four knife drops around (xpos, ypos). In each group the points are
        /// the start point s with Z 0, then s+(offset, -offset) with Z 90, then s+(2*offset, 0)
        /// with Z 180, then s+(offset, +offset) with Z 270. The groups start at (xpos, ypos),
        /// (xpos+g, ypos), (xpos+g, ypos+g) and (xpos, ypos+g), where g = 2*knifeWidth + 0.1. For
        /// example, with knifeWidth 10 and KnifeWidthNoUseAft 2, offset is 8 and g is 20.1, so
        /// group 1 hits x, x+8, x+16, x+8.
        /// </summary>
        public static void Debug_FourCross(double xpos, double ypos)
        {
            GcodePathInit();
            // Emptying the file first matters because FileMode.Open does not truncate. Without it,
            // a shorter new program would leave the tail of the previous, longer one after its
            // GOVER line.
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);

            double knifeWidth = CutParaList.KnifeWidthNow;
            // This is the shift between the four drops of one group; it shrinks as
            // KnifeWidthNoUseAft grows. For example, 10 - 2 gives 8.
            double offset = knifeWidth - MachineParaList.KnifeWidthNoUseAft;

            double s1x = xpos;
            double s1y = ypos;
            // Wait time emitted after every knife raise in this method, taken as DelayAftKnifeUp
            // divided by 1000.
            double s1Z = MachineParaList.DelayAftKnifeUp / 1000;
            //1001
            double start11X = s1x;
            double start11Y = s1y;
            double start11Z = 0.0;

            double start12X = s1x + offset;
            double start12Y = s1y - offset;
            double start12Z = 90;

            double start13X = s1x + offset + offset;
            double start13Y = s1y;
            double start13Z = 180.0;

            double start14X = s1x + offset;
            double start14Y = s1y + offset;
            double start14Z = 270;

            //1002
            s1x = xpos + knifeWidth + knifeWidth + 0.1;
            s1y = ypos;

            double start21X = s1x;
            double start21Y = s1y;
            double start21Z = 0;

            double start22X = s1x + offset;
            double start22Y = s1y - offset;
            double start22Z = 90;

            double start23X = s1x + offset + offset;
            double start23Y = s1y;
            double start23Z = 180;

            double start24X = s1x + offset;
            double start24Y = s1y + offset;
            double start24Z = 270;

            //1003

            s1x = xpos + knifeWidth + knifeWidth + 0.1;
            s1y = ypos + knifeWidth + knifeWidth + 0.1;

            double start31X = s1x;
            double start31Y = s1y;
            double start31Z = 0;

            double start32X = s1x + offset;
            double start32Y = s1y - offset;
            double start32Z = 90;

            double start33X = s1x + offset + offset;
            double start33Y = s1y;
            double start33Z = 180;

            double start34X = s1x + offset;
            double start34Y = s1y + offset;
            double start34Z = 270;

            s1x = xpos;
            s1y = ypos + knifeWidth + knifeWidth + 0.1;

            double start41X = s1x;
            double start41Y = s1y;
            double start41Z = 0;

            double start42X = s1x + offset;
            double start42Y = s1y - offset;
            double start42Z = 90;

            double start43X = s1x + offset + offset;
            double start43Y = s1y;
            double start43Z = 180;

            double start44X = s1x + offset;
            double start44Y = s1y + offset;
            double start44Z = 270;

            // The points are written with a zero coordinate origin, not the bed origin used by the
            // cutting programs.
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));



            /***************切割开始位置1001******************/
            RaiseKnife(wr);
            // The knife is raised and the axis speed set before the first move, so the head
            // travels to the first point with the knife up.
            SetAxisSpeed(wr, (double)CutParaList.CutMoveSpeed);

            // Each drop follows the same steps: X, Y and Z are moved on separate lines, the
            // program waits 0.5, drops the knife with the debug variant, raises it, and waits s1Z.
            // DaoCoordX/DaoCoordY receive the point together with its Z value.
            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start11X, start11Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start11Y, start11Z)));
            wr.WriteLine(GetPTPGcode("Z", start11Z));
            wr.WriteLine(GetWTGcode(0.5));

            DropKnife_Debug(wr);

            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start12X, start12Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start12Y, start12Z)));
            wr.WriteLine(GetPTPGcode("Z", start12Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start13X, start13Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start13Y, start13Z)));
            wr.WriteLine(GetPTPGcode("Z", start13Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start14X, start14Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start14Y, start14Z)));
            wr.WriteLine(GetPTPGcode("Z", start14Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));
            /***************切割开始位置1001******************/

            /***************切割开始位置1002******************/

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start21X, start21Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start21Y, start21Z)));
            wr.WriteLine(GetPTPGcode("Z", start21Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start22X, start22Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start22Y, start22Z)));
            wr.WriteLine(GetPTPGcode("Z", start22Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start23X, start23Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start23Y, start23Z)));
            wr.WriteLine(GetPTPGcode("Z", start23Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start24X, start24Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start24Y, start24Z)));
            wr.WriteLine(GetPTPGcode("Z", start24Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));
            /***************切割开始位置1002******************/

            /***************切割开始位置1003******************/

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start31X, start31Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start31Y, start31Z)));
            wr.WriteLine(GetPTPGcode("Z", start31Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start32X, start32Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start32Y, start32Z)));
            wr.WriteLine(GetPTPGcode("Z", start32Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start33X, start33Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start33Y, start33Z)));
            wr.WriteLine(GetPTPGcode("Z", start33Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start34X, start34Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start34Y, start34Z)));
            wr.WriteLine(GetPTPGcode("Z", start34Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));
            /***************切割开始位置1003******************/

            /***************切割开始位置1004******************/

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start41X, start41Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start41Y, start41Z)));
            wr.WriteLine(GetPTPGcode("Z", start41Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start42X, start42Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start42Y, start42Z)));
            wr.WriteLine(GetPTPGcode("Z", start42Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start43X, start43Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start43Y, start43Z)));
            wr.WriteLine(GetPTPGcode("Z", start43Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));

            wr.WriteLine(GetPTPGcode("X", DaoCoordX(start44X, start44Z)));
            wr.WriteLine(GetPTPGcode("Y", DaoCoordY(start44Y, start44Z)));
            wr.WriteLine(GetPTPGcode("Z", start44Z));
            wr.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(wr);
            RaiseKnife(wr);
            wr.WriteLine(GetWTGcode(s1Z));
            /***************切割开始位置1004******************/
            wr.WriteLine("GOVER");
            // The writer is closed first so its buffered lines are flushed to the stream before
            // the stream itself is closed.
            wr.Close();
            fs.Close();
        }
        #endregion

        #region 磨刀
        /// <summary>
        /// Writes a program that raises the knife and then runs the grinding step sequence. Its
        /// body is the same as Grandknife_Step.
        /// </summary>
        public static void Grandknife()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            RaiseKnife(wr);
            GrindKnife_Step(wr);
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }
        /// <summary>
        /// Same frame as Grandknife, but the grinding lines come from GrindKnife_Debug, which
        /// receives the Ustop flag.
        /// </summary>
        public static void Grandknife_Debug(bool Ustop)
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            RaiseKnife(wr);
            GrindKnife_Debug(wr, Ustop);
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }
        /// <summary>
        /// Writes a program that raises the knife, then runs GrindKnife_Step, then ends with GOVER.
        /// It produces the same output as Grandknife.
        /// </summary>
        public static void Grandknife_Step()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            RaiseKnife(wr);
            GrindKnife_Step(wr);
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }

        #endregion
        /// <summary>
        /// Emits the GP speed from XSpeedLow_mpermin and Cut_Speed_Normal, then the axis speed from
        /// CutMoveSpeed. Load_RLine and LoadAdjustPlaten call it.
        /// </summary>
        private static void setSpeed(StreamWriter wr)
        {
            SetGPSpeed(wr, XSpeedLow_mpermin, SimpleParaList.Cut_Speed_Normal);
            SetAxisSpeed(wr, (double)CutParaList.CutMoveSpeed);
        }

        /// <summary>
        /// 生成打孔代码
        /// </summary>
        public static void Load_Punch()
        {
            // The program is only what PunchHole writes. No coordinate line or speed line is added
            // here.
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);

            PunchHole(wr);

            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }


        /// <summary>
        /// 生成版纸补偿运动到定位孔位置的代码
        /// 工件底里原点不从X0Y0处开始
        /// </summary>
        public static void Load_BZBC_GoToDingWei(double xpos, double ypos)
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            // The move below is expressed relative to the current bed origin. The origin is reset
            // to zero afterwards.
            wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, 0.0));
            SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
            SetAxisSpeed(wr, (double)CutParaList.CutMoveSpeed);
            RaiseKnife(wr);
            // The rapid move goes with the knife already raised. The target passes through
            // CrossCursorCoordX/Y before being written.
            XYMoveG0(wr, CrossCursorCoordX(xpos), CrossCursorCoordY(ypos));
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }


        /// <summary>
        /// 生成打定位孔代码
        /// 工件底里原点从X0Y0处开始，完成坐标系的转换
        /// </summary>
        public static void Load_PunchBef(double zcmdpos)
        {
            if (IsLog) LogWhole.log.Debug("-------------------------------------punch");
            GcodePathInit();
            if (IsLog) LogWhole.log.Debug("-------------------------------------punchend");
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            //bzbc使用变数接边时,此处定位孔的位置也必须是变数后的位置
            if (Global.BZBC_IsEnable) wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX - DCmdPos, TaskList.CutIndex_CurBedOrgY, 0.0));
            else wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, 0.0));

            SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
            SetAxisSpeed(wr, (double)CutParaList.CutMoveSpeed);
            RaiseKnife(wr);

            // The hole is punched at (0, 0) of the origin set above, that is, at the bed origin
            // itself. The U velocity is then put into its cut-init state.
            PunchHole_Knife(wr, 0, 0);

            ChangeUVel_CutInit(wr);

            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }

        /// <summary>
        /// 生成扎针运动到下一个定位孔代码
        /// 下一个切割工作的原点位置除以总间距=比例，乘以上一个切割工作的切割结束位置得到的位置应跟下一工作的原点重合
        /// 例如上一切割工作切割结束位置为X1000(上一切割结束位置，上一切割定位孔X120，下一切割定位孔X320,间距为1000，按照CutCtrl.Load_NextPunchBef()的递加原则：下一切割结束位置应为X1000+间距为X2000，上一切割结束位置比例320/1000，下一切割结束位置X2000*320/1000）
        /// </summary>
        public static void Load_PunchAft(double noworgx, double noworgy, double nextorgx, double nextorgy, double zcmdpos)
        {
            // All four origin coordinates are validated together under code 2014 before the file
            // is touched.
            if (DoubleIsError(noworgx) || DoubleIsError(noworgy) || DoubleIsError(nextorgx) || DoubleIsError(nextorgy)) DataError(2014);

            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, 0.0));
            SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
            SetAxisSpeed(wr, (double)CutParaList.CutMoveSpeed);
            // The knife is raised without locking the platen, and U motion is stopped before any
            // travel toward the next origin.
            RaiseKnife_NoLockPlaten(wr);
            ChangeUVel_Stop(wr);

            // The displacement from the current origin to the next one. For example, now (100, 50)
            // and next (320, 60) give dx 220 and dy 10.
            double dx = nextorgx - noworgx;
            double dy = nextorgy - noworgy;
            PunchHole_Knife_NoLockPlaten_WhenPunchAft(wr, dx, dy);

            // In X_MoveFirst mode, the origin is first reset to zero. X then goes to
            // CBeltChangeBed_Dis() rather than dx, while Y still goes to dy. The other branch
            // stays in the bed-origin frame and moves to (dx, dy).
            if (CutParaList.ChangeBed_MoveType == Enum_ChangeBed_MoveType.X_MoveFirst)
            {
                wr.WriteLine(GetCoordinateGCode(0, 0, 0));
                XYMoveG0(wr, CrossCursorCoordX(CBeltChangeBed_Dis()), CrossCursorCoordY(dy));
                // The vacuum is switched to its change-bed opening only when the factory setting
                // allows vacuum during a bed change; otherwise it is closed.
                if (FactoryParaList.IsCanVaccumWhenCBed) wr.WriteLine(GetMGcode(MGCodeNum.VeccumOpenForChangeBed));
                else wr.WriteLine(GetMGcode(MGCodeNum.VeccumClose));
                ChangeUVel_Stop(wr);
                wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));

            }
            else
            {
                // Moves straight to the next origin, expressed relative to the current bed origin.
                XYMoveG0(wr, CrossCursorCoordX(dx), CrossCursorCoordY(dy));
                if (FactoryParaList.IsCanVaccumWhenCBed) wr.WriteLine(GetMGcode(MGCodeNum.VeccumOpenForChangeBed));
                else wr.WriteLine(GetMGcode(MGCodeNum.VeccumClose));
                ChangeUVel_Stop(wr);
                wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            }



            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }

        /// <summary>
        /// 生成切割完后运动到左下角的代码
        /// </summary>
        public static void Load_CutFinish(double x, double y)
        {
            // Coordinates are validated under code 2015. The program then runs in the zero frame,
            // stops U and moves with G1 to (x, y) with Z 0.
            if (DoubleIsError(x) || DoubleIsError(y)) DataError(2015);

            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            ChangeUVel_Stop(wr);
            SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
            SetAxisSpeed(wr, (double)CutParaList.CutMoveSpeed);

            XYZMove_G1(wr, CrossCursorCoordX(x), CrossCursorCoordY(y), 0);
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }

        /// <summary>
        /// 生成检孔代码
        /// </summary>
        public static void Load_CheckPikes(OneLocus locus, double orgx, double orgy, double x, double y, double offsetx, double offsety)
        {
            // Every coordinate input is validated under code 2016 before the program is built.
            if (DoubleIsError(orgx) || DoubleIsError(orgy) || DoubleIsError(x) || DoubleIsError(y) || DoubleIsError(offsetx) || DoubleIsError(offsety)) DataError(2016);

            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            // The origin here is the caller's (orgx, orgy), not the bed origin.
            wr.WriteLine(GetCoordinateGCode(orgx, orgy, 0.0));
            RaiseKnife(wr);
            // The speed lines are written directly with the string builders rather than through
            // SetGPSpeed/SetAxisSpeed.
            wr.WriteLine(GetGPSpeedGCode(CutParaList.CutMoveSpeed));
            wr.WriteLine(GetAxisSpeedGCode(CutParaList.CutMoveSpeed));

            // The target is the hole position plus the offset, converted by ChangedataToCutX/Y
            // against the minimum corner of the locus bounding rectangle, then passed through the
            // cross-cursor conversion.
            wr.WriteLine(XYMove_G1(CrossCursorCoordX(CutCtrl.ChangedataToCutX(x + offsetx, locus.B_Rect.MinX)), CrossCursorCoordY(CutCtrl.ChangedataToCutY(y + offsety, locus.B_Rect.MinY))));

            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }


        /// <summary>
        /// 生成单轮廓的代码
        /// </summary>
        public static bool Load_Locus(List<string> GcodeList, OneCutData dxfdata, int indexOfLocus, bool isRemoveRepetLine, bool isFirstLoad)
        {
            // Writes one locus into GcodeList. The lock keeps two calls from interleaving their
            // output and the shared _curDataList assignment. Returns false, with no body written,
            // if cutting stops or the system exits before the locus is rotated.
            lock (loadlocus)
            {
                // Cleared on every entry. The isFirstLoad parameter, not this flag, is what gets
                // passed on to the locus generator.
                TaskList.IsFirstLoadLocus = false;

                // This writer appends lines to the caller's list, so no file is opened or closed
                // in this method.
                MyStreamWriter wr = new MyStreamWriter(GcodeList);

                _curDataList = dxfdata;

                wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, 0.0));

                // indexOfLocus is a position in the current bed's list, which maps to the real
                // index in dxfdata.LocusList. For example, a bed list [4, 7, 9] with indexOfLocus
                // 1 selects locus 7.
                int locusIndex = Global.BedList[TaskList.CutIndex_Bed].LocusList[indexOfLocus];

                if (IsLog) LogWhole.log.Debug("WaitRotated");
                // Polls every 1 ms until the locus has been rotated, or until cutting stops or the
                // system exits, whether or not the index is within the list yet. A false return
                // means nothing usable was produced.
                while (true)
                {
                    if (locusIndex < dxfdata.LocusList.Count)
                    {
                        if (dxfdata.LocusList[locusIndex].IsRotated)
                        {
                            if (IsLog) LogWhole.log.Debug("IsRotatedNormalExit");
                            break;
                        }
                    }

                    if (CurTask != SysRunStatus.Cutting || IsExitSystem)
                    {
                        LogWhole.log.Debug("IsRotatedExit");
                        return false;//退出
                    }

                    Thread.Sleep(1);
                }

                // Loci with more than 8 pole positions get the cut-init U velocity. Otherwise a
                // corner U velocity and a wait on WaitUMove (1, 20) are emitted, but only when
                // IsNeedWaitUSpeed is set. For example, with 8 points and the flag off, no U line
                // is written.
                if (dxfdata.LocusList[locusIndex].PolePosList.Count > 8)
                {
                    wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutInit));
                }
                else
                {

                    if (MachineParaList.IsNeedWaitUSpeed)
                    {
                        wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_CutCorner));
                        wr.WriteLine(GetWDIGcode(WDI.WaitUMove, 1, 20));
                    }
                }
                if (IsLog) LogWhole.log.Debug("StartProdG");
                // The locus body is appended to the same list, after the origin and U lines above.
                GetOneLocusGcode_New(dxfdata, dxfdata.LocusList[locusIndex], locusIndex, isRemoveRepetLine, wr, isFirstLoad);


                // The origin is reset and the program closed with GOVER. The list stays owned by
                // the caller.
                wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
                wr.WriteLine("GOVER");



                // Reached only after the rotated locus has been written.
                return true;
            }

        }

        /// <summary>
        /// Test variant that writes to the gcode file. It resets the DisCoolKnife and Dis counters
        /// and labels the output with a LocusIndex line. It indexes dxfdata.LocusList directly,
        /// with no bed mapping, lock or rotation wait, and always returns true.
        /// </summary>
        public static bool Load_Locus_Test(OneCutData dxfdata, int indexOfLocus, bool isRemoveRepetLine)
        {
            DisCoolKnife = 0;
            Dis = 0;
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);

            _curDataList = dxfdata;

            wr.WriteLine("LocusIndex:" + indexOfLocus.ToString());
            // Copies the current knife width into the real-time value before generation.
            KnifeWidthNow_GRealTime = CutParaList.KnifeWidthNow;

            wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, 0.0));

            GetOneLocusGcode_New_Test(dxfdata, dxfdata.LocusList[indexOfLocus], indexOfLocus, isRemoveRepetLine, wr);

            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
            return true;
        }

        /// <summary>
        /// 生成单个余料线的代码
        /// </summary>
        public static bool Load_RLine(OneCutData dxfdata, int indexOfRLine, double orgx, double orgy, double zcmdpos)
        {
            // The origin and zcmdpos inputs are validated under code 2017.
            if (DoubleIsError(orgx) || DoubleIsError(orgy) || DoubleIsError(zcmdpos)) DataError(2017);
            GcodePathInit();
            File.WriteAllText(gcodePath, "");

            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            _curDataList = dxfdata;
            // Progress is reset to 0 for this program.
            ProgressValue = 0;

            wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, 0.0));
            setSpeed(wr);
            RaiseKnife(wr);

            // DisCoolKnife starts from 0 for each residual line program.
            DisCoolKnife = 0;
            // As in Load_Locus, the caller's index is mapped through the current bed, here through
            // its ResidualClothLineList. The bed angle and the given origin are passed on with the
            // line.
            int realIndexOfRLine = Global.BedList[TaskList.CutIndex_Bed].ResidualClothLineList[indexOfRLine];
            GetOneResidualClothLineGcode(dxfdata.ResidualClothLineList[realIndexOfRLine], realIndexOfRLine, TaskList.CutIndex_CurBedAngle, orgx, orgy, wr);

            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
            return true;
        }

        public static bool LoadAdjustPlaten()
        {

            GcodePathInit();
            File.WriteAllText(gcodePath, "");


            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);


            // Uses the same DCmdPos shift of the X origin as Load_PunchBef when BZBC is enabled.
            if (Global.BZBC_IsEnable) wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX - DCmdPos, TaskList.CutIndex_CurBedOrgY, 0.0));
            else wr.WriteLine(GetCoordinateGCode(TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, 0.0));

            // The knife is raised and U stopped before speeds are set and the head moves.
            RaiseKnife(wr);
            ChangeUVel_Stop(wr);
            setSpeed(wr);

            /*******移动到靠近接料端的地方*******/
            XYZMove_G1(wr, 0, -5.0, 0.0);
            ChangeUVel_Cut(wr);

            // Waits for the grinding-wheel back signal only when that input is enabled and the
            // grind cylinder works in DI mode. Otherwise no wait is written.
            if (HardWareSet.DI_Head_GrindingwheelBackPos.Enable && SystemParaList.GrindKnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.GrandWheelBack, 1, SystemParaList.GrindKnifeCylinderDownAlarmTime)); //等待砂轮气缸下落信号
            }


            // After the knife-down command, DI mode waits for the drop signal with its alarm time.
            // Any other mode waits the fixed KnifeCylinderDownDelayTime.
            wr.WriteLine(GetMGcode(MGCodeNum.Knife_Down_Only));
            wr.WriteLine(GetMGcode(MGCodeNum.ChangeUVel_Cut));
            if (SystemParaList.KnifeCylinderDownMode == CylinderMode.DI)
            {
                wr.WriteLine(GetWDIGcode(WDI.DropKnife, 1, SystemParaList.KnifeCylinderDownAlarmTime));
            }
            else
            {
                wr.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderDownDelayTime));
            }

            // A further 0.3 wait comes before U is stopped and the origin is reset.
            wr.WriteLine(GetWTGcode(0.3));
            ChangeUVel_Stop(wr);

            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
            return true;

        }

        /// <summary>
        /// 生成定位刀运动到上一个切割工作原点位置，因为切割结束后，纠偏没有结束。
        /// 切割完成后或转切割界面后，为切割工作2第一个轮廓的左下角X10Y10处，编辑与纠偏后X8Y3.
        /// 切割工作1的最后一个定位刀位置为X20Y10,下一个工作的第一个定位刀为X18Y13
        /// 切割间距为1000,切割工作1，最后工作结束位置为X1020Y10，切割工作2的原点位子为X1018Y13，
        /// 1020*18/20=918,10*13/10=13，切割工作2的第一个原点位置应为X918Y13
        /// </summary>
        public static void GoLastCutOrg()
        {

            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            // Works in the zero frame and sets only the GP speed, using the one-argument overload,
            // before the G1 move to CutCtrl.LastCutOrgX/Y.
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            SetGPSpeed(wr, CutParaList.CutMoveSpeed);

            wr.WriteLine(XYMove_G1(CrossCursorCoordX(CutCtrl.LastCutOrgX), CrossCursorCoordY(CutCtrl.LastCutOrgY)));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();

        }

        /// <summary>
        /// Moves in the zero frame to X 0, or to -DCmdPos when BZBC is enabled, and to Y 0. For
        /// example, DCmdPos 15 gives a target X of -15 before the cross-cursor conversion.
        /// </summary>
        public static void GoCutOrg()
        {

            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            SetGPSpeed(wr, CutParaList.CutMoveSpeed);



            if (Global.BZBC_IsEnable) wr.WriteLine(XYMove_G1(CrossCursorCoordX(0 - DCmdPos), CrossCursorCoordY(0)));
            else wr.WriteLine(XYMove_G1(CrossCursorCoordX(0), CrossCursorCoordY(0)));

            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }

        /// <summary>
        /// Program made of a single vacuum-open M code and GOVER.
        /// </summary>
        public static void OpenVeccum()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);


            wr.WriteLine(GetMGcode(MGCodeNum.VeccumOpen));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }
        /// <summary>
        /// Program made of a single vacuum-close M code and GOVER.
        /// </summary>
        public static void CloseVeccum()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);

            wr.WriteLine(GetMGcode(MGCodeNum.VeccumClose));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }
        /// <summary>
        /// Validated under code 2018. With the knife raised, Y moves point-to-point to edgeY at
        /// AreaCheckSpeed in the zero frame.
        /// </summary>
        public static void AngularCorrectionToNextPos_Y_X(double edgeY)
        {
            if (DoubleIsError(edgeY)) DataError(2018);

            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            RaiseKnife(wr);
            wr.WriteLine(GetAxisSpeedGCode((double)CutParaList.AreaCheckSpeed));
            wr.WriteLine(GetPTPGcode("Y", edgeY));//匀速移动
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }
        /// <summary>
        /// Same sequence as AngularCorrectionToNextPos_Y_X, validated under code 2019, but the
        /// point-to-point target edgeY is written for the X axis.
        /// </summary>
        public static void AngularCorrectionToNextPos(double edgeY)
        {
            if (DoubleIsError(edgeY)) DataError(2019);

            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            RaiseKnife(wr);

            wr.WriteLine(GetAxisSpeedGCode((double)CutParaList.AreaCheckSpeed));
            wr.WriteLine(GetPTPGcode("X", edgeY));//匀速移动
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }




        /// <summary>
        /// Homing sequence: home speeds, the Homing M code, the home command with "N" for all three
        /// arguments, clearing of axis positions, then the high home speed as the axis speed.
        /// </summary>
        public static void Home_Debug()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            RaiseKnife(wr);
            wr.WriteLine(GetAxisHomeSpeedGCode(MachineParaList.HomeSpeedLow, MachineParaList.HomeSpeedHigh));
            wr.WriteLine(GetMGcode(MGCodeNum.Homing));
            wr.WriteLine(GetHomeGCode("N", "N", "N"));
            wr.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos));
            wr.WriteLine(GetAxisSpeedGCode(MachineParaList.HomeSpeedHigh));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }
        /// <summary>
        /// Homes like Home_Debug and also sets the GP speed. After homing it waits 0.3, clears axis
        /// positions, and moves with G1 to CutMinX, CutMinY and WorkORGPos_Z. It then waits 0.3,
        /// emits ClearAxisPos again and finally HomeOK.
        /// </summary>
        public static void Home_Only(OneCutData dxfdata)
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fs, Encoding.Default);
            wr.WriteLine(GetCoordinateGCode(0.0, 0.0, 0.0));
            RaiseKnife(wr);
            wr.WriteLine(GetAxisHomeSpeedGCode(MachineParaList.HomeSpeedLow, MachineParaList.HomeSpeedHigh));
            SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
            wr.WriteLine(GetMGcode(MGCodeNum.Homing));


            wr.WriteLine(GetHomeGCode("N", "N", "N"));



            // The 0.3 wait separates the home command from the first ClearAxisPos.
            wr.WriteLine(GetWTGcode(0.3));

            wr.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos));
            wr.WriteLine(GetAxisSpeedGCode(MachineParaList.HomeSpeedHigh));


            XYZMove_G1(wr, MachineParaList.CutMinX,
                MachineParaList.CutMinY,
                MachineParaList.WorkORGPos_Z);

            // ClearAxisPos is written again after the move to the cut minimum, followed by HomeOK.
            wr.WriteLine(GetWTGcode(0.3));
            wr.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos));

            wr.WriteLine(GetMGcode(MGCodeNum.HomeOK));
            wr.WriteLine("GOVER");
            wr.Close();
            fs.Close();
        }
    }
}
