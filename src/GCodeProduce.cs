/*
 * Builds short motion programs for a cutting machine as text G-code, plus helpers that convert
 * positions between the cursor, pole and knife frames. Every task method follows the same order:
 * GcodePathInit makes sure the shared output file exists, File.WriteAllText empties it, and a
 * writer then streams lines into it. Most tasks open with a coordinate reset and a knife raise,
 * set speeds, emit moves and tool actions through the G-code builders of the partial class, and
 * end with "GOVER". Each call replaces the previous program, so only the file from the most recent
 * task is left. CrossCursorCoordY also switches CutCtrl.UseTool_MoNi as a side effect, so the
 * order of conversions decides which tool setting is left in place.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CutControl
{
    partial class GCodeProduce
    {
        public static OneCutData _curDataList;

        /// <summary>
        /// Minimum distance threshold that depends on the same two flags as IsJiuPianTest.
        /// </summary>
        private static double MINDIS
        {
            get
            {
                // Both flags must be true for the smaller value: 0.2 when they are, 0.6 in every
                // other case.
                if (CutParaList.KI_IsUse && Global.Lic_ZhiNengDao_IsOk)
                    return 0.2;
                else
                    return 0.6;
            }
        }
        /// <summary>
        /// True only when CutParaList.KI_IsUse and Global.Lic_ZhiNengDao_IsOk are both set, which
        /// is the same test MINDIS uses.
        /// </summary>
        public static bool IsJiuPianTest
        {
            get
            {
                return (CutParaList.KI_IsUse && Global.Lic_ZhiNengDao_IsOk);
            }
        }
        /// <summary>
        /// Each read first runs GcodePathInit, so a caller that gets the path can expect the folder
        /// and file to be there unless creation failed.
        /// </summary>
        public static string NcPath
        {
            get
            {
                // If creation fails, the alarm is raised inside GcodePathInit and the path is
                // still returned.
                GcodePathInit();
                return gcodePath;
            }
        }

        /// <summary>
        /// Creates the output folder and an empty file when they are missing, and leaves an
        /// existing file as it is. Every task method calls it before truncating the file.
        /// </summary>
        public static void GcodePathInit()
        {
            try
            {
                // The directory has to exist before File.Create can make the file inside it.
                if (!Directory.Exists(gcodePathDirectory))
                    Directory.CreateDirectory(gcodePathDirectory);
                if (!File.Exists(gcodePath))
                {
                    // File.Create returns an open stream, so it is closed at once to release the
                    // file for the writers that follow.
                    FileStream fs = File.Create(gcodePath);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are turned into alarm state and not rethrown, so the caller carries on
                // after this method returns.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 59;
            }

        }

        /// <summary>
        /// Read-only help text that pairs each G and M code used by the machine with a short
        /// description. A new string is built on every read.
        /// </summary>
        public static string GcodeNote
        {
            get
            {
                string tempString1 = @"G54:表示选定54这个坐标系/r/n" +
                                     "G10 P54 X Y Z:设置一个54坐标系/r/n" +
                                     "G4 X：等待小数秒/r/n" +
                                     "G4 P：等待整数秒/r/n" +
                                     "TSV X Y Z:设置切向跟随的跟随向量/r/n" +
                                     "TIN Z1:启动切向跟随，0：相同，1：相反/r/n" +
                                     "TSTP Z0:停止切向跟随/r/n" +
                                     "G90：绝对运动模式/r/n" +
                                     "G91：相对运动模式/r/n" +
                                     "M1:暂停/r/n" +
                                     "M4:下刀/r/n" +
                                     "M5:打孔前进/r/n" +
                                     "M6:打孔后退/r/n" +
                                     "M7:提刀/r/n" +
                                     "M8:运动到点/r/n" +
                                     "M9:转刀/r/n" +
                                     "M10:钻孔电机运转/r/n" +
                                     "M11:钻孔电机停止运转/r/n" +
                                     "M12:砂轮电机运转/r/n" +
                                     "    M13:砂轮电机停止运转" +
                                     "M14:布料定位锁定/r/n" +
                                     "M15:布料定位打开/r/n" +
                                     "M16:布料控制下降/r/n" +
                                     "M17:布料控制上升/r/n" +
                                     "M18:开启真空泵/r/n" +
                                     "M19:关闭真空泵/r/n" +
                                     "M20:正常切割时的U轴速度/r/n" +
                                     "M21:转角时的U轴速度/r/n" +
                                     "M22:初始时的的U轴速度/r/n" +
                                     "M23:记录线段切割完与否/r/n" +
                                     "M24:研磨汽缸前进/r/n" +
                                     "M25:研磨汽缸返回/r/n" +
                                     "M26:计算刀幅/r/n" +
                                     "M27:切割结束/r/n" +
                                     "M28:记录衣片切割完与否/r/n" +
                                     "M29:回原点成功/r/n" +
                                     "M30:清零坐标位置/r/n" +
                                     "M33:U轴停止/r/n" +
                                     "M34:回原点中/r/n" +
                                     "M35:磨刀时的U轴速度/r/n" +
                                     "M36:动作完成，状态复位/r/n";
                return tempString1;
            }
        }

        //坐标转换专用
        public static double CrossCursorCoordX(double value)
        {
            // Shifts an X position by the pilot lamp X offset; for example, 500 with
            // MAKERPilotLampPosX 30 gives 470.
            double tempDou1 = value;
            return tempDou1 - MachineParaList.MAKERPilotLampPosX;
        }

        //坐标转换专用
        public static double CrossCursorCoordY(double value)
        {
            // Converts Y from the cross-cursor frame and also records which tool simulation
            // applies, so every call changes CutCtrl.UseTool_MoNi.
            double tempDou1 = value;
            // The split only applies when the simulation range in Y is shorter than the cutting
            // range; otherwise the lamp offset is always subtracted.
            if (MachineParaList.ThisMacCanMoNiPosMax_Y < MachineParaList.ThisMacCanCutPosMax_Y)
            {
                // A value beyond the simulation limit is returned unchanged and marked for the
                // knife tool.
                if (tempDou1 > MachineParaList.ThisMacCanMoNiPosMax_Y)
                {
                    CutCtrl.UseTool_MoNi = UseTool_MoNi_Enum.Knife;
                    return value;
                }
                else
                {
                    // Values inside the simulation range are shifted by the lamp Y offset and
                    // marked for the cross tool.
                    CutCtrl.UseTool_MoNi = UseTool_MoNi_Enum.Cross;
                    tempDou1 = value;
                    return tempDou1 - MachineParaList.MAKERPilotLampPosY;//十字坐标系为左下角，所以二原点需要加上距离
                }
            }
            else
                return tempDou1 - MachineParaList.MAKERPilotLampPosY;
        }

        //坐标转换专用
        private static double PoleCoordX(double value)
        {
            // Shifts X by the pole position, e.g. 300 with PolePosX 20 gives 280.
            double tempDou1 = value;
            return tempDou1 - MachineParaList.PolePosX;
        }

        //坐标转换专用
        private static double PoleCoordY(double value)
        {
            // Same shift for Y using PolePosY.
            double tempDou1 = value;
            return tempDou1 - MachineParaList.PolePosY;//十字坐标系为左下角，所以二原点需要加上距离
        }

        //坐标转换坐标专用
        public static double DaoCoordX(double value, double angle)
        {
            // Removes the knife's eccentric offset from an X position. The offset vector has
            // length PianXin_Dis and points at PianXin_Angle plus the given angle, in degrees.
            double tempDou1 = value;
            // Only one correction step is applied: 400 becomes 40 and -30 becomes 330, but 360
            // itself stays 360 because the test is strictly greater than.
            if (angle > 360)
                angle = angle - 360;
            if (angle < 0)
                angle = angle + 360;
            // Example: PianXin_Angle 0, PianXin_Dis 2 and angle 0 give an X offset of 2, so 100
            // becomes 98; at angle 90 the cosine is about zero and X barely changes.
            double tempAngle = MachineParaList.PianXin_Angle + angle;
            double tempDis = MachineParaList.PianXin_Dis;
            double tempPianX = tempDis * Math.Cos(tempAngle / 180 * Math.PI);
            // A NaN or infinite offset, for example from a bad PianXin_Dis, is replaced by 0 so
            // the position passes through unshifted.
            if (DoubleIsError(tempPianX))
                tempPianX = 0;
            return tempDou1 - tempPianX;
        }

        //坐标转换专用
        public static double DaoCoordY(double value, double angle)
        {
            // Y counterpart of DaoCoordX using the sine; with PianXin_Dis 2 and a total angle of
            // 90, 100 becomes 98.
            double tempDou1 = value;
            if (angle > 360)
                angle = angle - 360;
            if (angle < 0)
                angle = angle + 360;
            double tempAngle = MachineParaList.PianXin_Angle + angle;
            double tempDis = MachineParaList.PianXin_Dis;
            double tempPianY = tempDis * Math.Sin(tempAngle / 180 * Math.PI);
            if (DoubleIsError(tempPianY))
                tempPianY = 0;
            return tempDou1 - tempPianY;
        }

        /// <summary>
        /// Returns true for NaN, positive infinity or negative infinity, and false for every finite
        /// value.
        /// </summary>
        public static bool DoubleIsError(double value)
        {
            if (Double.IsNaN(value) || Double.IsInfinity(value))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Records a data alarm and the index that identifies where it was raised. It does not
        /// throw, so the caller keeps running and returns whatever it computes.
        /// </summary>
        public static void DataError(int index)
        {
            Global.curInfo = Info.Alarm_DataError;
            CutCtrl.FIleIOErrorIndex = index;
        }

        /// <summary>
        /// Returns the X coordinate of the point lying SimpleParaList.ICutDis from the start along
        /// the direction from start to end. It finds that point as the intersection of the
        /// segment's line with a circle around the end whose radius is the remaining length.
        /// Example: start (0,0), end (3,4) and ICutDis 2 give length 5, remainder 3, roots 4.8 and
        /// 1.2, and the result 1.2, since the point (1.2,1.6) lies 2 from the start.
        /// </summary>
        private static double EndPosX_I(double startx, double starty, double endx, double endy)
        {
            // The index passed to DataError marks which check failed; execution goes on with the
            // suspect values.
            if (DoubleIsError(startx) || DoubleIsError(starty) || DoubleIsError(endx) || DoubleIsError(endy))
                DataError(2000);
            double tempDou1 = 0;
            double tempDou2 = 0;
            double c = KnifeWidthNow_GRealTime;
            // Squared length of the segment. The clamps below keep the square root defined.
            double dis2 = (Math.Pow((startx - endx), 2) + Math.Pow((starty - endy), 2));
            if (dis2 <= 0)
                dis2 = 0;
            if (DoubleIsError(dis2))
                DataError(2001);
            double dis = Math.Sqrt(dis2);
            if (dis < 0)
                dis = 0;
            // Remaining distance from the target point to the end. It is negative when ICutDis is
            // longer than the segment, which puts the point past the end.
            double tempc = dis - SimpleParaList.ICutDis;
            // With no offset configured, the end point itself is the answer.
            if (SimpleParaList.ICutDis == 0)
            {
                return endx;
            }
            // Segments shorter than LINE_DIS_PRECISION are treated as a single point, and the end
            // is used.
            if (dis < LINE_DIS_PRECISION)
            {
                tempDou1 = endx;
                tempDou2 = endy;
            }
            else if (Math.Abs(startx - endx) < LINE_X_PRECISION)
            {
                // Near-vertical segment: X stays at startx and Y moves by the remainder. For start
                // (0,0), end (0,5) and ICutDis 2, Y is 5 - 3 = 2.
                tempDou1 = startx;
                if (endy > starty)
                    tempDou2 = endy - tempc;
                else
                    tempDou2 = endy + tempc;
            }
            else
            {
                // Slope of the segment. Its line y = kx + b is substituted into the circle around
                // the end.
                double k = (endy - starty) / (endx - startx);
                // Slopes steeper than LINE_K_PRECISION, or a non-finite slope, take the vertical
                // branch to avoid an unstable quadratic.
                if (DoubleIsError(k) || Math.Abs(k) > LINE_K_PRECISION)
                {
                    tempDou1 = startx;
                    if (endy > starty)
                        tempDou2 = endy - tempc;
                    else
                        tempDou2 = endy + tempc;
                }
                else
                {
                    // Substituting the line into (x - endx)² + (y - endy)² = tempc² gives a·x² +
                    // m·x + n = 0 with the coefficients below.
                    double b = starty - k * startx;
                    double a = k * k + 1;

                    double m = 2 * k * (b - endy) - 2 * endx;
                    double n = (b - endy) * (b - endy) + endx * endx - tempc * tempc;
                    double tp = m * m - 4 * a * n;
                    if (DoubleIsError(b) || DoubleIsError(a) || DoubleIsError(m) || DoubleIsError(n) || DoubleIsError(tp))
                        DataError(2002);
                    // A discriminant within 1e-5 of zero is snapped to zero, so a tangent case
                    // takes the single-root branch instead of nearly equal roots.
                    if (Math.Abs(tp) < 0.00001)
                        tp = 0;
                    // Two roots lie on the line at distance |tempc| from the end, one on each
                    // side. The branches pick the side that lies ICutDis from the start.
                    if (tp > 0)
                    {
                        double temp15 = (-m + Math.Sqrt(tp)) / (2 * a);
                        double temp16 = (-m - Math.Sqrt(tp)) / (2 * a);
                        if (DoubleIsError(temp15) || DoubleIsError(temp16))
                            DataError(2002);
                        // If the remainder is positive, the point lies between start and end, so
                        // the root on the start side of endx is chosen.
                        if (tempc > 0)
                        {
                            if (startx < endx)
                            {
                                if (temp15 < endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                            else
                            {
                                if (temp15 > endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                        }
                        else //内切
                        {
                            // If the remainder is zero or negative, the point lies beyond the end,
                            // so the root on the far side of endx from the start is chosen.
                            if (startx > endx)
                            {
                                if (temp15 < endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                            else
                            {
                                if (temp15 > endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                        }
                        // Y follows from the line equation; this method returns only X.
                        tempDou2 = k * tempDou1 + b;
                    }
                    else if (tp == 0)
                    {
                        // Tangent case: the single root -m/(2a).
                        tempDou1 = -m / (2 * a);
                        tempDou2 = k * tempDou1 + b;
                    }
                    else
                    {
                        // No real root: falls back to the vertical-segment formula.
                        tempDou1 = startx;
                        if (endy > starty)
                            tempDou2 = endy - tempc;
                        else
                            tempDou2 = endy + tempc;
                    }
                }
            }
            //两直线的重合点
            if (DoubleIsError(tempDou1))
                DataError(2003);
            // Returns X even if DataError fired above.
            return tempDou1;
        }

        /// <summary>
        /// Same calculation as EndPosX_I, but it returns the Y coordinate of the point ICutDis from
        /// the start; for start (0,0), end (3,4) and ICutDis 2 it returns 1.6. It reports through
        /// its own DataError indices, apart from the shared coefficient check.
        /// </summary>
        private static double EndPosY_I(double startx, double starty, double endx, double endy)
        {
            if (DoubleIsError(startx) || DoubleIsError(starty) || DoubleIsError(endx) || DoubleIsError(endy))
                DataError(2004);
            double tempDou1 = 0;
            double tempDou2 = 0;
            double c = KnifeWidthNow_GRealTime;
            double dis2 = (Math.Pow((startx - endx), 2) + Math.Pow((starty - endy), 2));
            if (dis2 <= 0)
                dis2 = 0;
            if (DoubleIsError(dis2))
                DataError(2005);
            double dis = Math.Sqrt(dis2);
            if (dis < 0)
                dis = 0;
            // A negative remainder again means the point lies past the end of the segment.
            double tempc = dis - SimpleParaList.ICutDis;
            if (SimpleParaList.ICutDis == 0)
            {
                return endy;
            }
            if (dis < LINE_DIS_PRECISION)
            {
                tempDou1 = endx;
                tempDou2 = endy;
            }
            else if (Math.Abs(startx - endx) < LINE_X_PRECISION)
            {
                tempDou1 = startx;
                if (endy > starty)
                    tempDou2 = endy - tempc;
                else
                    tempDou2 = endy + tempc;
            }
            else
            {
                double k = (endy - starty) / (endx - startx);
                if (DoubleIsError(k) || Math.Abs(k) > LINE_K_PRECISION)
                {
                    tempDou1 = startx;
                    if (endy > starty)
                        tempDou2 = endy - tempc;
                    else
                        tempDou2 = endy + tempc;
                }
                else
                {
                    double b = starty - k * startx;
                    double a = k * k + 1;

                    double m = 2 * k * (b - endy) - 2 * endx;
                    double n = (b - endy) * (b - endy) + endx * endx - tempc * tempc;
                    double tp = m * m - 4 * a * n;
                    if (DoubleIsError(b) || DoubleIsError(a) || DoubleIsError(m) || DoubleIsError(n) || DoubleIsError(tp))
                        DataError(2002);
                    if (Math.Abs(tp) < 0.00001)
                        tp = 0;
                    if (tp > 0)
                    {
                        double temp15 = (-m + Math.Sqrt(tp)) / (2 * a);
                        double temp16 = (-m - Math.Sqrt(tp)) / (2 * a);
                        if (DoubleIsError(temp15) || DoubleIsError(temp16))
                            DataError(2006);
                        if (tempc > 0)
                        {
                            if (startx < endx)
                            {
                                if (temp15 < endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                            else
                            {
                                if (temp15 > endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                        }
                        else //内切
                        {
                            if (startx > endx)
                            {
                                if (temp15 < endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                            else
                            {
                                if (temp15 > endx)
                                    tempDou1 = temp15;
                                else
                                    tempDou1 = temp16;
                            }
                        }
                        tempDou2 = k * tempDou1 + b;
                    }
                    else if (tp == 0)
                    {
                        tempDou1 = -m / (2 * a);
                        tempDou2 = k * tempDou1 + b;
                    }
                    else
                    {
                        // In the no-root fallback, the Y of the vertical formula is what this
                        // method returns.
                        tempDou1 = startx;
                        if (endy > starty)
                            tempDou2 = endy - tempc;
                        else
                            tempDou2 = endy + tempc;
                    }
                }
            }
            //两直线的重合点
            if (DoubleIsError(tempDou2))
                DataError(2007);
            // Returns Y even if DataError fired above.
            return tempDou2;
        }

        /// <summary>
        /// Writes a program that moves the knife, raised, to the plastic-film start position with Z
        /// at 90, at CutPlasticSpeed, and then sets the U-axis speed for film cutting.
        /// </summary>
        public static void CuttingPlasticFilm_MoveToStartPos()
        {
            GcodePathInit();
            // Truncating first means the writer below starts from an empty file, so nothing from a
            // previous, longer program is left at the end.
            File.WriteAllText(gcodePath, "");
            // FileMode.Open needs the file to exist, which GcodePathInit has just ensured.
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            // Encoding.Default writes text in the system's default code page.
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            // Every program begins by resetting the working coordinates to (0,0,0).
            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            RaiseKnife(sw);
            SetAxisSpeed(sw, CutParaList.CutPlasticSpeed);
            SetGPSpeed(sw, CutParaList.CutPlasticSpeed);
            // Z is fixed at 90 for the film pass.
            sw.WriteLine(YZMove_G0(MachineParaList.CutPlasticStartPos, 90));
            ChangeUVel_CutPlastic(sw);
            sw.WriteLine("GOVER");
            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes a film-cut program: raise, move to ypos with Z at 90, lower the knife, cut along
        /// Y to CutPlasticEndPos, dwell, raise, and optionally lock the platen.
        /// </summary>
        public static void CuttingPlasticFilm_Start(double ypos)
        {
            if (DoubleIsError(ypos))
                DataError(2008);
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);
            bool isRightDirection = false;

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            RaiseKnife(sw);
            // The knife is raised before this move, so the travel to ypos does not cut.
            sw.WriteLine(YZMove_G0(ypos, 90));
            DropKnife_CutPlasic(sw);
            // A point-to-point move on the Y axis alone makes the cut.
            sw.WriteLine(GetPTPGcode("Y", MachineParaList.CutPlasticEndPos));
            // The dwell is skipped when it is zero or less. The cast truncates, so 1.7 becomes a 1
            // s wait.
            if (CutParaList.TimeOfCutDown > 0)
                sw.WriteLine(GetWTGcode((int)CutParaList.TimeOfCutDown));
            RaiseKnife(sw);
            // The platen lock command is written only on machines configured with that option.
            if (FactoryParaList.LockPlatenExit)
                sw.WriteLine(GetMGcode(MGCodeNum.Head_LockPlaten_B));
            ChangeUVel_Stop(sw);
            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes a speed-test move to (100,100), Y first and then X, using the given speed for
        /// both the axis speed and the path speed.
        /// </summary>
        public static void DebugTask_ChangeBed_SpeedAdjusting(double speed)
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            RaiseKnife(sw);
            SetAxisSpeed(sw, speed);
            SetGPSpeed(sw, speed);
            // Y moves before X, so the two axes travel one after the other.
            sw.WriteLine(YMove_G0(100));
            sw.WriteLine(XMove_G0(100));
            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes a move to Y 100 and then to 100 short of the maximum cutting X, at CutMoveSpeed.
        /// </summary>
        public static void DebugTask_ChangeBed_MoveToXP()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            RaiseKnife(sw);
            SetAxisSpeed(sw, CutParaList.CutMoveSpeed);
            SetGPSpeed(sw, CutParaList.CutMoveSpeed);
            sw.WriteLine(YMove_G0(100));
            // Keeping 100 away from ThisMacCanCutPosMax_X stays inside the cutting range.
            sw.WriteLine(XMove_G0(MachineParaList.ThisMacCanCutPosMax_X - 100));
            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes a program that lowers and raises the knife at Z 0 and then at Z 90, and punches a
        /// hole when the punch is fitted. It does not start with a coordinate reset.
        /// </summary>
        public static void DebugTask_DisOfPunchAndCrossToKnife()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            // Only the axis speed is set here; no path speed line is written.
            SetAxisSpeed(sw, CutParaList.CutMoveSpeed);
            sw.WriteLine(GetPTPGcode("Z", 0));
            sw.WriteLine(GetMGcode(MGCodeNum.Knife_Down));
            // In DI mode the program waits for the knife-down input, with an alarm timeout;
            // otherwise it waits a fixed delay.
            if (SystemParaList.KnifeCylinderDownMode == CylinderMode.DI)
            {
                sw.WriteLine(GetWDIGcode(WDI.DropKnife, 1, SystemParaList.KnifeCylinderDownAlarmTime));
            }
            else
            {
                sw.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderDownDelayTime));
            }
            // DelayAftKnifeDown is in milliseconds and the wait takes seconds, so 500 becomes 0.5.
            double tempTime = MachineParaList.DelayAftKnifeDown / 1000.0;
            sw.WriteLine(GetWTGcode(tempTime));
            RaiseKnife(sw);
            SetAxisSpeed(sw, CutParaList.CutMoveSpeed);
            // The second lowering is done with the knife turned to 90 degrees.
            sw.WriteLine(GetPTPGcode("Z", 90));
            sw.WriteLine(GetMGcode(MGCodeNum.Knife_Down));
            if (SystemParaList.KnifeCylinderDownMode == CylinderMode.DI)
            {
                sw.WriteLine(GetWDIGcode(WDI.DropKnife, 1, SystemParaList.KnifeCylinderDownAlarmTime));
            }
            else
            {
                sw.WriteLine(GetWTGcode(SystemParaList.KnifeCylinderDownDelayTime));
            }
            sw.WriteLine(GetWTGcode(tempTime));
            RaiseKnife(sw);
            // The punch step is written only when FactoryParaList.PunchExit is set.
            if (FactoryParaList.PunchExit)
                PunchHole(sw);
            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Validates all eight corner coordinates, then moves with the knife raised to the
        /// lower-left corner and from there to the lower-right corner, both converted from the
        /// cross-cursor frame.
        /// </summary>
        public static void MoveToThirdPos_Y_X(double LDownX, double LDownY,
                                 double RDownX, double RDownY,
                                 double LUpX, double LUpY,
                                 double RUpX, double RUpY)
        {
            if (DoubleIsError(LDownX) || DoubleIsError(LDownY) ||
                DoubleIsError(RDownX) || DoubleIsError(RDownY) ||
                DoubleIsError(LUpX) || DoubleIsError(LUpY) ||
                DoubleIsError(RUpX) || DoubleIsError(RUpY))
                DataError(2009);
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            // The path speed takes XSpeedLow_mpermin and AreaCheckSpeed; the axis speed below
            // takes AreaCheckSpeed alone.
            SetGPSpeed(sw, XSpeedLow_mpermin, CutParaList.AreaCheckSpeed);
            SetAxisSpeed(sw, CutParaList.AreaCheckSpeed);
            RaiseKnife(sw);

            // Each CrossCursorCoordY call sets the tool simulation mode, so after the second call
            // the lower-right corner's mode remains.
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(LDownX), CrossCursorCoordY(LDownY)));
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(RDownX), CrossCursorCoordY(RDownY)));

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Traces the upper-right, upper-left and lower-left corners in that order, with the knife
        /// raised, to show the work area.
        /// </summary>
        public static void AreaCheck_Y_X(double LDownX, double LDownY,
                                 double RDownX, double RDownY,
                                 double LUpX, double LUpY,
                                 double RUpX, double RUpY)
        {
            if (DoubleIsError(LDownX) || DoubleIsError(LDownY) ||
                DoubleIsError(RDownX) || DoubleIsError(RDownY) ||
                DoubleIsError(LUpX) || DoubleIsError(LUpY) ||
                DoubleIsError(RUpX) || DoubleIsError(RUpY))
                DataError(2010);
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            SetGPSpeed(sw, XSpeedLow_mpermin, CutParaList.AreaCheckSpeed);
            SetAxisSpeed(sw, CutParaList.AreaCheckSpeed);
            RaiseKnife(sw);

            // The conversions run in the order written, so the lower-left corner decides the final
            // UseTool_MoNi.
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(RUpX), CrossCursorCoordY(RUpY)));
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(LUpX), CrossCursorCoordY(LUpY)));
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(LDownX), CrossCursorCoordY(LDownY)));

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Moves with the knife raised from the upper-left corner to the lower-left corner,
        /// converted from the cross-cursor frame.
        /// </summary>
        public static void AreaCheck(double LDownX, double LDownY,
                                     double RDownX, double RDownY,
                                     double LUpX, double LUpY,
                                     double RUpX, double RUpY)
        {
            if (DoubleIsError(LDownX) || DoubleIsError(LDownY) ||
                DoubleIsError(RDownX) || DoubleIsError(RDownY) ||
                DoubleIsError(LUpX) || DoubleIsError(LUpY) ||
                DoubleIsError(RUpX) || DoubleIsError(RUpY))
                DataError(2011);
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            SetGPSpeed(sw, XSpeedLow_mpermin, CutParaList.AreaCheckSpeed);
            SetAxisSpeed(sw, CutParaList.AreaCheckSpeed);
            RaiseKnife(sw);

            // Upper-left comes first, so the move to lower-left follows the left edge.
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(LUpX), CrossCursorCoordY(LUpY)));
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(LDownX), CrossCursorCoordY(LDownY)));

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Moves with the knife raised to one cross-cursor position, using the caller's speed for
        /// both the path and the axes.
        /// </summary>
        public static void MoveToPos(double X, double Y, int speed)
        {
            if (DoubleIsError(X) || DoubleIsError(Y))
                DataError(2012);
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            RaiseKnife(sw);
            // Uses GetGPSpeedGCode directly, with the same speed for the path and the axes.
            sw.WriteLine(GetGPSpeedGCode(speed));
            sw.WriteLine(GetAxisSpeedGCode(speed));
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(X), CrossCursorCoordY(Y)));

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Same move as the other overload, but at CutParaList.CutMoveSpeed.
        /// </summary>
        public static void MoveToPos(double X, double Y)
        {
            if (DoubleIsError(X) || DoubleIsError(Y))
                DataError(2013);
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            RaiseKnife(sw);
            sw.WriteLine(GetGPSpeedGCode(CutParaList.CutMoveSpeed));
            sw.WriteLine(GetAxisSpeedGCode(CutParaList.CutMoveSpeed));
            sw.WriteLine(XYMove_G1(CrossCursorCoordX(X), CrossCursorCoordY(Y)));

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes a rapid-move test that alternates between (600,100,600) and the origin.
        /// </summary>
        public static void XYZG0Test()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            double tempTime = MachineParaList.DelayAftKnifeUp / 1000.0;
            RaiseKnife(sw);
            sw.WriteLine(GetAxisSpeedGCode(CutParaList.CutMoveSpeed));
            // 200 passes with two moves each give 400 rapid moves in the file.
            for (int i = 0; i < 200; i++)
            {
                sw.WriteLine(XYZMove_G0(600, 100, 600));
                sw.WriteLine(XYZMove_G0(0, 0, 0));
            }

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes a program that homes the axis named "N" at the machine's home speeds, waits 0.3
        /// s, and clears the Z position.
        /// </summary>
        public static void Debug_ZAngle()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            double tempTime = MachineParaList.DelayAftKnifeUp / 1000.0;
            RaiseKnife(sw);
            sw.WriteLine(GetAxisHomeSpeedGCode(MachineParaList.HomeSpeedLow, MachineParaList.HomeSpeedHigh));
            // The wait and the position clear after homing make the homed angle the new Z zero.
            sw.WriteLine(GetHomeGCode("N"));
            sw.WriteLine(GetWTGcode(0.3));
            // Clearing Z after homing makes the homed position read as zero.
            sw.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos_Z));

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Homes the axis named "N", offsets Z to WorkORGPos_Z and zeroes it again, then makes
        /// three test plunges, each stepped along X.
        /// </summary>
        public static void Debug_Z0(double xpos)
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            double tempTime = MachineParaList.DelayAftKnifeUp / 1000.0;
            RaiseKnife(sw);
            sw.WriteLine(GetAxisHomeSpeedGCode(MachineParaList.HomeSpeedLow, MachineParaList.HomeSpeedHigh));
            // First homing pass, followed by a first Z clear.
            sw.WriteLine(GetHomeGCode("N"));
            sw.WriteLine(GetWTGcode(0.3));
            sw.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos_Z));
            sw.WriteLine(GetAxisSpeedGCode(MachineParaList.HomeSpeedHigh));
            // Z moves by the work origin offset at the high home speed, and the clear below makes
            // that spot the new zero.
            sw.WriteLine(GetPTPGcode("Z", MachineParaList.WorkORGPos_Z));
            sw.WriteLine(GetWTGcode(0.3));
            sw.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos_Z));

            RaiseKnife(sw);
            SetAxisSpeed(sw, CutParaList.CutMoveSpeed);
            sw.WriteLine(GetPTPGcode("Z", 0));
            sw.WriteLine(GetWTGcode(0.3));
            // The first plunge happens at the current X, before any X move.
            DropKnife_Debug(sw);
            RaiseKnife(sw);

            // Each later plunge is one knife width plus 1 further along X; for xpos 100 and width
            // 10 the knife goes to 111 and then 122.
            double temp = xpos + CutParaList.KnifeWidthNow + 1;
            sw.WriteLine(GetPTPGcode("X", temp));
            sw.WriteLine(GetWTGcode(0.3));
            DropKnife_Debug(sw);
            RaiseKnife(sw);

            temp += CutParaList.KnifeWidthNow + 1;
            sw.WriteLine(GetPTPGcode("X", temp));
            sw.WriteLine(GetWTGcode(0.3));
            DropKnife_Debug(sw);
            RaiseKnife(sw);

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes two test plunges, one with the knife at Z 0 and one at Z 90. It does not reset
        /// the coordinates first.
        /// </summary>
        public static void Debug_ZCenter()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            double tempTime = MachineParaList.DelayAftKnifeUp / 1000.0;
            RaiseKnife(sw);
            SetAxisSpeed(sw, CutParaList.CutMoveSpeed);

            // DelayAftKnifeUp, converted to seconds, is waited after the first raise; before the
            // second plunge a fixed 0.5 s is waited.
            sw.WriteLine(GetPTPGcode("Z", 0));
            DropKnife_Debug(sw);
            RaiseKnife(sw);
            sw.WriteLine(GetWTGcode(tempTime));

            // The second plunge turns the knife a quarter turn from the first.
            sw.WriteLine(GetPTPGcode("Z", 90));
            sw.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(sw);
            RaiseKnife(sw);

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes two test plunges with the knife at Z 0 and then turned to Z 180, waiting
        /// DelayAftKnifeUp in seconds between steps.
        /// </summary>
        public static void Debug_ZCut180(double xpos)
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            sw.WriteLine(GetCoordinateGCode(0, 0, 0));
            double tempTime = MachineParaList.DelayAftKnifeUp / 1000.0;
            RaiseKnife(sw);
            SetAxisSpeed(sw, CutParaList.CutMoveSpeed);
            sw.WriteLine(GetPTPGcode("Z", 0));
            sw.WriteLine(GetWTGcode(tempTime));
            DropKnife_Debug(sw);
            RaiseKnife(sw);
            sw.WriteLine(GetWTGcode(tempTime));

            // A half turn makes the second plunge face the opposite way from the first.
            sw.WriteLine(GetPTPGcode("Z", 180));
            sw.WriteLine(GetWTGcode(tempTime));

            double temp = CutParaList.KnifeWidthNow - MachineParaList.KnifeWidthNoUseAft;
            DropKnife_Debug(sw);
            RaiseKnife(sw);

            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes plunges at the four corners of a rectangle starting from (100,100), with the
        /// knife at Z 90 and the far sides limited to 2000.
        /// </summary>
        public static void Debug_CutMaxArea()
        {
            GcodePathInit();
            File.WriteAllText(gcodePath, "");
            FileStream fs = new FileStream(gcodePath, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            double tempTime = MachineParaList.DelayAftKnifeUp / 1000.0;
            RaiseKnife(sw);
            SetAxisSpeed(sw, CutParaList.CutMoveSpeed);
            sw.WriteLine(GetPTPGcode("Z", 90));
            sw.WriteLine(XYMove_G0(100, 100));
            sw.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(sw);
            RaiseKnife(sw);
            sw.WriteLine(GetWTGcode(tempTime));

            // The far Y is the cutting maximum rounded down to a multiple of 100, minus 100. For
            // 1850: 1850 - 50 - 100 = 1700; for 3000 it would be 2900, so the cap gives 2000.
            int temp15 = (int)(MachineParaList.ThisMacCanCutPosMax_Y - MachineParaList.ThisMacCanCutPosMax_Y % 100 - 100);
            if (temp15 > 2000)
                temp15 = 2000;
            // Corners are visited in the order (100,100), (100,Y), (X,Y), (X,100), which goes
            // round the rectangle.
            sw.WriteLine(XYMove_G0(100, temp15));
            sw.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(sw);
            RaiseKnife(sw);
            sw.WriteLine(GetWTGcode(tempTime));

            // Far X uses the same rounding and cap as far Y.
            int temp16 = (int)(MachineParaList.ThisMacCanCutPosMax_X - MachineParaList.ThisMacCanCutPosMax_X % 100 - 100);
            if (temp16 > 2000)
                temp16 = 2000;
            // With a knife raise and DelayAftKnifeUp after every plunge, the knife never drags
            // between corners.
            sw.WriteLine(XYMove_G0(temp16, temp15));
            sw.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(sw);
            RaiseKnife(sw);
            sw.WriteLine(GetWTGcode(tempTime));

            sw.WriteLine(XYMove_G0(temp16, 100));
            sw.WriteLine(GetWTGcode(0.5));
            DropKnife_Debug(sw);
            RaiseKnife(sw);
            sw.WriteLine(GetWTGcode(tempTime));


            sw.WriteLine("GOVER");
            sw.Close();
            fs.Close();
        }
    }
}
