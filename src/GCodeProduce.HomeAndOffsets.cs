/*
 * Generates controller G-code for homing the machine and for cutting one residual cloth line, and
 * supplies the plane geometry those moves need. Home rebuilds the G-code file at gcodePath from
 * scratch and ends it with GOVER. GetOneResidualClothLineGcode instead appends to a writer the
 * caller owns, advances the shared Dis and DisCoolKnife counters, and grinds and resets Dis once
 * it passes the grind threshold. The cut-down helpers StartPos_CutDown and EndPos_CutDown, and the
 * knife-centre sequence builders, rest on two CalOneOffsetPosOfLine overloads: one steps a
 * distance along a segment, the other steps along an angle in degrees. Most geometry helpers first
 * screen their inputs with DoubleIsError and report bad values through DataError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using log4net;


namespace CutControl
{
    partial class GCodeProduce
    {
        //xyz复位函数
        public static void Home(OneCutData dxfdata)
        {
            // GcodePathInit runs before gcodePath is first read.
            GcodePathInit();

            // Writing an empty string creates the file if needed and truncates any earlier
            // program. Without it, the FileMode.Open below would fail on a missing file or leave
            // old bytes after shorter new text.
            File.WriteAllText(gcodePath, "");

            FileStream fsG = new FileStream(gcodePath, FileMode.Open);
            StreamWriter wr = new StreamWriter(fsG, Encoding.Default);

            // The coordinate is set to 0,0,0 before the knife is raised and before any axis moves.
            wr.WriteLine(GetCoordinateGCode(0, 0, 0));

            //1、刀电机抬刀
            RaiseKnife(wr);

            //2、XY/（XYZ）电机回零位
            if (CutCtrl.Homestatus != HomeStatusEnum.Init)
            {
                // Full homing runs only when CutCtrl.Homestatus is not Init. It sets the homing
                // speeds, emits the Homing M-code and the home command, waits 0.5 and then clears
                // axis positions.
                wr.WriteLine(GetAxisHomeSpeedGCode(MachineParaList.HomeSpeedLow, MachineParaList.HomeSpeedHigh));
                SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed); 
                wr.WriteLine(GetMGcode(MGCodeNum.Homing));

                wr.WriteLine(GetHomeGCode("N", "N", "N"));
                wr.WriteLine(GetWTGcode(0.5));
                wr.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos));

                //3、XY电机运动到切割起始点
                //定位轴运动到正常速度   
                wr.WriteLine(GetAxisSpeedGCode(MachineParaList.HomeSpeedHigh));
                SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
                // The second ClearAxisPos is written after the move to CutMinX, CutMinY at
                // WorkORGPos_Z and a 0.6 wait, so it follows that move rather than the home
                // command.
                XYZMove_G1(wr, MachineParaList.CutMinX, MachineParaList.CutMinY, MachineParaList.WorkORGPos_Z);
                wr.WriteLine(GetWTGcode(0.6));
                wr.WriteLine(GetMGcode(MGCodeNum.ClearAxisPos));

                //4、复归完成
                wr.WriteLine(GetMGcode(MGCodeNum.HomeOK));
                // HomeOK is emitted before the coordinate is reset to 0,0,0 and before the final
                // positioning move.
                wr.WriteLine(GetCoordinateGCode(0, 0, 0));

                //5、XYZ电机运动到光学后移点
                wr.WriteLine(GetAxisSpeedGCode(CutParaList.CutMoveSpeed));
                SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
                // The final target is CrossLampOrgX/Y mapped through CrossCursorCoordX/Y. The
                // third axis goes to 0 when GrandWheelType is GeBo and to
                // MachineParaList.ZAngleOfGrind otherwise, and the Init branch below uses the same
                // rule.
                if (FactoryParaList.GrandWheelType == GrandType.GeBo)
                    XYZMove_G1(wr, CrossCursorCoordX(CutParaList.CrossLampOrgX),
                        CrossCursorCoordY(CutParaList.CrossLampOrgY), 0);
                else
                    XYZMove_G1(wr, CrossCursorCoordX(CutParaList.CrossLampOrgX), 
                        CrossCursorCoordY(CutParaList.CrossLampOrgY), MachineParaList.ZAngleOfGrind);
            }
            else
            {
                // When Homestatus is Init, no homing commands are written: only the coordinate
                // reset, the speeds and the positioning move.
                wr.WriteLine(GetCoordinateGCode(0, 0, 0));
                wr.WriteLine(GetAxisSpeedGCode(CutParaList.CutMoveSpeed));
                SetGPSpeed(wr, XSpeedLow_mpermin, CutParaList.CutMoveSpeed);
                {
                    // With BZBC_IsEnable set, CutCtrl.DCmdPos is subtracted from CrossLampOrgX
                    // before conversion. Y and the third axis follow the unshifted rule.
                    if (Global.BZBC_IsEnable)
                    { //电机往后偏移
                        if (FactoryParaList.GrandWheelType == GrandType.GeBo)
                            XYZMove_G1(wr, CrossCursorCoordX(CutParaList.CrossLampOrgX - CutCtrl.DCmdPos),
                                CrossCursorCoordY(CutParaList.CrossLampOrgY), 0);
                        else
                            XYZMove_G1(wr, CrossCursorCoordX(CutParaList.CrossLampOrgX - CutCtrl.DCmdPos),
                                CrossCursorCoordY(CutParaList.CrossLampOrgY), MachineParaList.ZAngleOfGrind);
                    }
                    else
                    {
                        if (FactoryParaList.GrandWheelType == GrandType.GeBo)
                            XYZMove_G1(wr, CrossCursorCoordX(CutParaList.CrossLampOrgX),
                                CrossCursorCoordY(CutParaList.CrossLampOrgY), 0);
                        else
                            XYZMove_G1(wr, CrossCursorCoordX(CutParaList.CrossLampOrgX), 
                                CrossCursorCoordY(CutParaList.CrossLampOrgY), MachineParaList.ZAngleOfGrind);
                    }
                }
            }

            //6、切割过程
            wr.WriteLine("GOVER");
            // Closing the writer flushes its buffered text; without it the file could end before
            // GOVER.
            wr.Close();
            fsG.Close();
        }

        private static void SetGetCoordinate(List<string> GCodeList,
            List<string> GInfList, double x, double y, double z)
        {
            // Appends one coordinate line built by GetCoordinateGCode to GCodeList.
            GCodeList.Add(GetCoordinateGCode(x,y,z));
        }

        //计算中心点
        public static void ComputerCenter(ref double x, ref double y, double a, double b, double c, double d, double e, double f)
        {
            // Finds the point X where the line through A=(a,b) perpendicular to A→E meets the line
            // through C=(c,d) perpendicular to C→E, with E=(e,f). A circle tangent to line EA at A
            // and to line EC at C has its centre there. The two conditions (X−A)·(E−A)=0 and
            // (X−C)·(C−E)=0 are written as n·x+m·y=−bb and equ11·x+equ12·y=−equ2.
            double n = a - e;
            double m = b - f;
            double bb = a * (e - a) + b * (f - b);
            double equ11 = e - c;
            double equ12 = f - d;
            double equ2 = c * (c - e) + d * (d - f);
            // This is Cramer's rule with determinant n·equ12 − equ11·m. Example: E=(0,0), A=(1,0),
            // C=(0,1) give n=1, m=0, bb=−1, equ11=0, equ12=−1, equ2=1 and determinant −1, so x=1
            // and y=1. The determinant is zero when the two perpendiculars are parallel, such as
            // when A, C and E lie on one line, and plain double division then yields infinity or
            // NaN.
            x = (m * equ2 - equ12 * bb) / (n * equ12 - equ11 * m);
            y = (equ11 * bb - n * equ2) / (n * equ12 - equ11 * m);
        }

        /// <summary>
        /// 计算一点沿指定角度方向偏移后的位置
        /// </summary>
        /// <param name="bladex">已知点坐标X</param>
        /// <param name="bladey">已知点坐标Y</param>
        /// <param name="angle">偏移方向角度</param>
        /// <param name="dis">偏移距离</param>
        /// <param name="targetx">偏移后坐标X</param>
        /// <param name="targety">偏移后坐标Y</param>
        private static void CalOneOffsetPosOfLine(double bladex, double bladey,
            double angle, double dis, ref double targetx, ref double targety)
        {
            // The result is (bladex − dis·cos angle, bladey − dis·sin angle) with angle in
            // degrees, so a positive dis steps against the angle's direction: angle 0 lowers X and
            // angle 90 lowers Y. Invalid inputs are reported through DataError first.
            if (DoubleIsError(bladex) || DoubleIsError(bladey) || DoubleIsError(angle) || DoubleIsError(dis))
                DataError(2020);

            // C# % keeps the sign of the dividend, so a negative angle is lifted into (0,360]. For
            // example, −30 becomes 330, and −360 becomes 360, which the next line folds to 0.
            if (angle < 0)
                angle = angle % 360 + 360;

            angle = angle % 360; //保证0≤angle<360
            double temp = angle % 180;//保证temp∈[0,180)

            // Within 0.1 degree of 90 or 270 the tangent is of no use, so the step is taken on Y
            // alone. Angle 90 gives bladey − dis and angle 270 gives bladey + dis.
            if (Math.Abs(temp - 90) < 0.1)//刀线为竖直方向
            {
                targetx = bladex;
                if (angle % 360 > 180)
                    targety = bladey + dis;
                else
                    targety = bladey - dis;
            }
            else
            {
                // Offsets below 0.01 in magnitude return the point itself.
                if (Math.Abs(dis) < 0.01)
                {
                    targetx = bladex;
                    targety = bladey;
                }
                else
                {
                    // The literal is π. A slope beyond LINE_K_PRECISION, or an invalid one, is
                    // handled like the vertical case and steps on Y only.
                    double k = Math.Tan(angle * 3.1415926535897932384626433832795 / 180);
                    if (DoubleIsError(k) || Math.Abs(k) > LINE_K_PRECISION)
                    {
                        targetx = bladex;
                        if (angle % 360 > 180)
                            targety = bladey + dis;
                        else
                            targety = bladey - dis;
                    }
                    else
                    {
                        // Intersects the line y = k·x + c0 through the point with the circle of
                        // radius dis around it. Substituting gives c1·x² + c2·x + c3 = 0, and c4
                        // is its discriminant, which in exact arithmetic equals 4·c1·dis².
                        // Example: point (10,5), angle 0 and dis 3 give k=0, c0=5, c1=1, c2=−20,
                        // c3=91 and c4=36.
                        double c0 = bladey - k * bladex;
                        double c1 = k * k + 1;
                        double c2 = 2 * k * (c0 - bladey) - 2 * bladex;
                        double c3 = (c0 - bladey) * (c0 - bladey) + bladex * bladex - dis * dis;
                        double c4 = c2 * c2 - 4 * c1 * c3;
                        if (DoubleIsError(c0) || DoubleIsError(c1) || DoubleIsError(c2) ||
                            DoubleIsError(c3) || DoubleIsError(c4))
                            DataError(2021);

                        // A discriminant within 0.00001 of zero is treated as a single touching
                        // root.
                        if (Math.Abs(c4) < 0.00001)
                            c4 = 0;

                        // X1 is the larger root because c1 ≥ 1. For a positive dis, the root on
                        // the side opposite the angle's X direction is kept, and a negative dis
                        // keeps the other root. In the example the roots are 13 and 7; X1 is not
                        // below 10, so targetx = 7 and the result is (7,5).
                        if (c4 > 0)
                        {
                            double X1 = (-c2 + Math.Sqrt(c4)) / (2 * c1);
                            double X2 = (-c2 - Math.Sqrt(c4)) / (2 * c1);
                            if (DoubleIsError(X1) || DoubleIsError(X2))
                                DataError(2022);

                            if (dis > 0)
                            {
                                if (angle < 90 || angle > 270)
                                {
                                    if (X1 < bladex)
                                        targetx = X1;
                                    else
                                        targetx = X2;
                                }
                                else
                                {
                                    if (X1 > bladex)
                                        targetx = X1;
                                    else
                                        targetx = X2;
                                }
                            }
                            else
                            {
                                if (angle < 90 || angle > 270)
                                {
                                    if (X1 > bladex)
                                        targetx = X1;
                                    else
                                        targetx = X2;
                                }
                                else
                                {
                                    if (X1 < bladex)
                                        targetx = X1;
                                    else
                                        targetx = X2;
                                }
                            }
                            // Y is read back from the line, so the result stays on the direction
                            // line.
                            targety = k * targetx + c0;
                        }
                        else if (c4 == 0)
                        {
                            // A touching root sits at the vertex −c2/(2·c1), which in exact
                            // arithmetic is bladex itself.
                            targetx = -c2 / (2 * c1);
                            targety = k * targetx + c0;
                        }
                        else
                        {
                            // A negative discriminant falls back to the Y-only step used for
                            // vertical directions.
                            targetx = bladex;
                            if (angle % 360 > 180)
                                targety = bladey + dis;
                            else
                                targety = bladey - dis;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 计算向刀运动后的磨刀线终点坐标
        /// </summary>
        /// <param name="startx">已知点坐标</param>
        /// <param name="starty">已知点坐标</param>
        /// <param name="endx">已知点坐标</param>
        /// <param name="endy">已知点坐标</param>
        /// <param name="cutdis">起点距离刀中心的X向距离，逆时针偏移刀中心为0，结果为已知点坐标</param>
        private static bool EndPos_ReCal(double startx, double starty, double endx, double endy, double cutdis, ref double stopposx, ref double stopposy)
        {
            // Returns the end point moved along the segment by cutdis: stop = end + cutdis·u,
            // where u is the unit vector from start to end. A positive cutdis extends past the end
            // and a negative one pulls back toward the start. Every path returns true.
            if (DoubleIsError(startx) || DoubleIsError(starty) || DoubleIsError(endx) || DoubleIsError(endy) || DoubleIsError(cutdis))
                DataError(2023);

            // Squared segment length, clamped at zero and validated before the square root.
            double tempDis = Math.Pow(startx - endx, 2) + Math.Pow(starty - endy, 2);
            if (tempDis <= 0)
                tempDis = 0;

            if (DoubleIsError(tempDis))
                DataError(2024);

            double dis = Math.Sqrt(tempDis);
            if (dis < 0)
                dis = 0;

            // offsetDis is the signed distance from the end back toward the start, hence the sign
            // flip.
            double offsetDis = -(cutdis); //磨刀需要偏移方向为负
            // The end point is returned unchanged when cutdis is zero, when its magnitude is under
            // 0.05, or when the segment is shorter than LINE_DIS_PRECISION and gives no usable
            // direction.
            if (cutdis == 0)//不偏移
            {
                stopposx = endx;
                stopposy = endy;
                return true;
            }
            else if (Math.Abs(offsetDis) < 0.05)
            {
                stopposx = endx;
                stopposy = endy;
                return true;
            }
            else if (dis < LINE_DIS_PRECISION)
            {
                stopposx = endx;
                stopposy = endy;
                return true;
            }
            else if (Math.Abs(startx - endx) < LINE_X_PRECISION)
            {
                // Near-vertical segment: X is held at startx and Y moves past endy by cutdis in
                // the direction of travel. Going upward, endy − offsetDis equals endy + cutdis.
                stopposx = startx;
                if (endy > starty)
                    stopposy = endy - offsetDis;//offsetDis为负偏移方向是正确的
                else
                    stopposy = endy + offsetDis;
                return true;
            }
            else
            {
                // Slopes beyond LINE_K_PRECISION, or invalid ones, take the same Y-only rule.
                double k = (endy - starty) / (endx - startx);
                if (DoubleIsError(k) || Math.Abs(k) > LINE_K_PRECISION)
                {
                    stopposx = startx;
                    if (endy > starty)
                        stopposy = endy - offsetDis;
                    else
                        stopposy = endy + offsetDis;
                    return true;
                }
                else
                {
                    // Same circle-line intersection as the angle overload, but centred on the end
                    // point with radius |offsetDis|. Example: start (0,0), end (10,0) and cutdis 2
                    // give offsetDis −2, c2=−20, c3=96, c4=16, and roots 12 and 8.
                    double c0 = starty - k * startx;
                    double c1 = k * k + 1;
                    double c2 = 2 * k * (c0 - endy) - 2 * endx;
                    double c3 = (c0 - endy) * (c0 - endy) + endx * endx - offsetDis * offsetDis;
                    double c4 = c2 * c2 - 4 * c1 * c3;

                    if (DoubleIsError(c0) || DoubleIsError(c1) || DoubleIsError(c2) ||
                        DoubleIsError(c3) || DoubleIsError(c4))
                        DataError(2025);

                    if (Math.Abs(c4) < 0.00001)
                        c4 = 0;

                    if (c4 > 0)
                    {
                        double X1 = (-c2 + Math.Sqrt(c4)) / (2 * c1);
                        double X2 = (-c2 - Math.Sqrt(c4)) / (2 * c1);
                        if (DoubleIsError(X1) || DoubleIsError(X2))
                            DataError(2026);

                        // A positive offsetDis keeps the root on the start's side of endx, and a
                        // negative one keeps the root beyond it. In the example offsetDis < 0 and
                        // startx < endx, and X1=12 is above 10, so the stop is (12,0).
                        if (offsetDis > 0)
                        {
                            if (startx < endx)
                            {
                                if (X1 < endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                            else
                            {
                                if (X1 > endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                        }
                        else
                        {
                            if (startx > endx)
                            {
                                if (X1 < endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                            else
                            {
                                if (X1 > endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                        }
                        // Y follows from the segment line, so the stop stays collinear with start
                        // and end.
                        stopposy = k * stopposx + c0;
                    }
                    else if (c4 == 0)
                    {
                        stopposx = -c2 / (2 * c1);
                        stopposy = k * stopposx + c0;
                    }
                    else
                    {
                        // If no real root remains, the Y-only rule is used with X held at startx.
                        stopposx = startx;
                        if (endy > starty)
                            stopposy = endy - offsetDis;
                        else
                            stopposy = endy + offsetDis;
                        return true;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// 计算磨刀刀线终点，刀在磨刀轮的下降高度
        /// </summary>
        /// <param name="startx">已知点坐标</param>
        /// <param name="starty">已知点坐标</param>
        /// <param name="endx">已知点坐标</param>
        /// <param name="endy">已知点坐标</param>
        /// <param name="cutdis">起点距离磨刀中心下降的高度，从刀的底部算起离刀中心为0，结果为已知点坐标</param>
        private static bool EndPos_CutDown(double startx, double starty, double endx, double endy, double cutdis, ref double stopposx, ref double stopposy)
        {
            // Returns the end point pulled back toward the start by offsetDis =
            // (KnifeWidthNow_GRealTime − MachineParaList.KnifeWidthNoUseAft) − cutdis, that is,
            // stop = end − offsetDis·u with u the unit vector from start to end. A negative
            // offsetDis pushes past the end instead. Every path returns true.
            if (DoubleIsError(startx) || DoubleIsError(starty) || DoubleIsError(endx) ||
                DoubleIsError(endy) || DoubleIsError(cutdis))
                DataError(2027);

            double kw = KnifeWidthNow_GRealTime;

            double tempDis = Math.Pow(startx - endx, 2) + Math.Pow(starty - endy, 2);
            if (tempDis <= 0)
                tempDis = 0;

            if (DoubleIsError(tempDis))
                DataError(2028);

            double dis = Math.Sqrt(tempDis);
            if (dis < 0)
                dis = 0;

            // Example: KnifeWidthNow_GRealTime 20 and KnifeWidthNoUseAft 5 give xOfKCenter 15.
            // With cutdis 0 on (0,0)→(100,0), c2=−200, c3=9775, c4=900 and the roots are 115 and
            // 85. The positive offset with startx < endx keeps 85, so the stop is (85,0).
            double xOfKCenter = KnifeWidthNow_GRealTime - MachineParaList.KnifeWidthNoUseAft;

            double offsetDis = xOfKCenter - (cutdis);

            // A segment shorter than LINE_DIS_PRECISION, or an offset under 0.05, leaves the end
            // point unchanged.
            if (dis < LINE_DIS_PRECISION)
            {
                stopposx = endx;
                stopposy = endy;
                return true;
            }
            else if (Math.Abs(offsetDis) < 0.05)
            {
                stopposx = endx;
                stopposy = endy;
                return true;
            }
            else if (Math.Abs(startx - endx) < LINE_X_PRECISION)
            {
                // Near-vertical: X is held at endx and Y is pulled back by offsetDis, downward for
                // an upward segment.
                stopposx = endx;
                if (endy > starty)
                    stopposy = endy - offsetDis;
                else
                    stopposy = endy + offsetDis;
                return true;
            }
            else
            {
                double k = (endy - starty) / (endx - startx);
                if (DoubleIsError(k) || Math.Abs(k) > LINE_K_PRECISION)
                {
                    // This steep-slope fallback holds X at startx, while the vertical branch above
                    // and the no-root branch below use endx.
                    stopposx = startx;
                    if (endy > starty)
                        stopposy = endy - offsetDis;
                    else
                        stopposy = endy + offsetDis;
                    return true;
                }
                else
                {
                    double c0 = starty - k * startx;
                    double c1 = k * k + 1;
                    double c2 = 2 * k * (c0 - endy) - 2 * endx;
                    double c3 = (c0 - endy) * (c0 - endy) + endx * endx - offsetDis * offsetDis;
                    double c4 = c2 * c2 - 4 * c1 * c3;

                    if (DoubleIsError(c0) || DoubleIsError(c1) || DoubleIsError(c2) ||
                        DoubleIsError(c3) || DoubleIsError(c4))
                        DataError(2029);

                    if (Math.Abs(c4) < 0.00001)
                        c4 = 0;

                    if (c4 > 0)
                    {
                        double X1 = (-c2 + Math.Sqrt(c4)) / (2 * c1);
                        double X2 = (-c2 - Math.Sqrt(c4)) / (2 * c1);
                        if (DoubleIsError(X1) || DoubleIsError(X2))
                            DataError(2030);

                        // Root choice mirrors EndPos_ReCal: a positive offsetDis keeps the root on
                        // the start's side of endx.
                        if (offsetDis > 0)
                        {
                            if (startx < endx)
                            {
                                if (X1 < endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                            else
                            {
                                if (X1 > endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                        }
                        else
                        {
                            if (startx > endx)
                            {
                                if (X1 < endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                            else
                            {
                                if (X1 > endx)
                                    stopposx = X1;
                                else
                                    stopposx = X2;
                            }
                        }
                        stopposy = k * stopposx + c0;
                    }
                    else if (c4 == 0)
                    {
                        stopposx = -c2 / (2 * c1);
                        stopposy = k * stopposx + c0;
                    }
                    else
                    {
                        stopposx = endx;
                        if (endy > starty)
                            stopposy = endy - offsetDis;
                        else
                            stopposy = endy + offsetDis;
                        return true;
                    }
                    return true;
                }
            }
        }


        /// <summary>
        /// 计算磨刀刀线起点，刀在磨刀轮的下降高度
        /// </summary>
        /// <param name="startx">已知点坐标</param>
        /// <param name="starty">已知点坐标</param>
        /// <param name="endx">已知点坐标</param>
        /// <param name="endy">已知点坐标</param>
        /// <param name="cutdis_start">起点距离刀中心下降的高度，从刀的底部算起离刀中心为0，负为向下刀,结果为已知点坐标</param>
        /// <param name="cutdis_end">终点刀下降为正，上升为负，结果点会与终点保持小于磨轮厚度的高度</param>
        /// <returns>为真时，表示刀运动可以到结束点</returns>
        private static bool StartPos_CutDown(double startx, double starty, double endx, double endy, double cutdis_start, double cutdis_end, ref double startposx, ref double startposy, ref bool isReachEnd)
        {
            // Moves the start point along the segment by xOfKCenter = KnifeWidthNoUseAft −
            // cutdis_start. In the vertical, steep and two-root cases the result is clamped so it
            // does not pass the stop point that EndPos_CutDown gives for cutdis_end. Every path
            // returns true; whether the knife covers the segment without a further move is
            // reported through isReachEnd.
            if (DoubleIsError(startx) || DoubleIsError(starty) || DoubleIsError(endx) || DoubleIsError(endy) || DoubleIsError(cutdis_start) || DoubleIsError(cutdis_end))
                DataError(2031);

            double kw = KnifeWidthNow_GRealTime;

            double tempDis = Math.Pow(startx - endx, 2) + Math.Pow(starty - endy, 2);
            if (tempDis <= 0)
                tempDis = 0;

            if (DoubleIsError(tempDis))
                DataError(2032);

            double dis = Math.Sqrt(tempDis);
            if (dis < 0)
                dis = 0;

            // Example: KnifeWidthNoUseAft 5 and cutdis_start 0 give xOfKCenter 5. On (0,0)→(100,0)
            // the roots are 5 and −5, so the start is (5,0).
            double xOfKCenter = MachineParaList.KnifeWidthNoUseAft - cutdis_start;

            isReachEnd = false;

            // isReachEnd is true when KnifeWidthNow_GRealTime exceeds the segment length plus both
            // cut distances. With width 20 and cut distances 0, a segment of length 12 qualifies
            // and one of length 100 does not.
            double realDxDy = dis + cutdis_start + cutdis_end;
            if (KnifeWidthNow_GRealTime > realDxDy)
                isReachEnd = true;
            else
                isReachEnd = false;

            double x1 = 0;
            double y1 = 0;
            // The EndPos_CutDown stop bounds the start. For (0,0)→(12,0) with width 20 and
            // KnifeWidthNoUseAft 5 the stop is (−3,0), so the start of 5 computed below is clamped
            // to −3.
            EndPos_CutDown(startx, starty, endx, endy, cutdis_end, ref x1, ref y1);
            if (DoubleIsError(x1) || DoubleIsError(y1)) DataError(2033);

            // A degenerate segment returns the start point unchanged.
            if (dis < LINE_DIS_PRECISION)
            {
                startposx = startx;
                startposy = starty;
                return true;
            }
            else if (Math.Abs(startx - endx) < LINE_X_PRECISION)//竖线
            {
                // Near-vertical: step xOfKCenter along Y toward the end, but not beyond y1.
                startposx = startx;
                if (endy > starty)
                {
                    startposy = starty + xOfKCenter;
                    if (startposy > y1)
                    {
                        startposy = y1;
                    }
                }
                else
                {
                    startposy = starty - xOfKCenter;
                    if (startposy < y1)
                    {
                        startposy = y1;
                    }
                }
                return true;
            }
            else
            {
                double k = (endy - starty) / (endx - startx);
                if (DoubleIsError(k) || Math.Abs(k) > LINE_K_PRECISION)
                {
                    startposx = startx;
                    if (endy > starty)
                    {
                        startposy = starty + xOfKCenter;
                        if (startposy > y1)
                        {
                            startposy = y1;
                        }
                    }
                    else
                    {
                        startposy = starty - xOfKCenter;
                        if (startposy < y1)
                        {
                            startposy = y1;
                        }
                    }
                    return true;
                }
                else//一般线段
                {
                    // Circle of radius |xOfKCenter| around the start, intersected with the segment
                    // line.
                    double c0 = starty - k * startx;
                    double c1 = k * k + 1;
                    double c2 = 2 * k * (c0 - starty) - 2 * startx;
                    double c3 = (c0 - starty) * (c0 - starty) + startx * startx - xOfKCenter * xOfKCenter;
                    double c4 = c2 * c2 - 4 * c1 * c3;

                    if (DoubleIsError(c0) || DoubleIsError(c1) || DoubleIsError(c2) ||
                        DoubleIsError(c3) || DoubleIsError(c4))
                        DataError(2034);

                    if (Math.Abs(c4) < 0.00001)
                        c4 = 0;

                    if (c4 > 0)
                    {
                        double X1 = (-c2 + Math.Sqrt(c4)) / (2 * c1);
                        double X2 = (-c2 - Math.Sqrt(c4)) / (2 * c1);
                        if (DoubleIsError(X1) || DoubleIsError(X2))
                            DataError(2035);

                        // A positive xOfKCenter keeps the root toward the end and a negative one
                        // keeps the root away from it. Each choice is then clamped in X against
                        // x1, and Y is recomputed from the line.
                        if (xOfKCenter > 0)
                        {
                            if (startx < endx)
                            {
                                if (X1 > startx)
                                    startposx = X1;
                                else
                                    startposx = X2;

                                if (startposx > x1)
                                {
                                    startposx = x1;
                                }
                            }
                            else
                            {
                                if (X1 < startx)
                                    startposx = X1;
                                else
                                    startposx = X2;

                                if (startposx < x1)
                                {
                                    startposx = x1;
                                }
                            }
                        }
                        else
                        {
                            if (startx > endx)
                            {
                                if (X1 > startx)
                                    startposx = X1;
                                else
                                    startposx = X2;

                                if (startposx < x1)
                                {
                                    startposx = x1;
                                }
                            }
                            else
                            {
                                if (X1 < startx)
                                    startposx = X1;
                                else
                                    startposx = X2;

                                if (startposx > x1)
                                {
                                    startposx = x1;
                                }
                            }
                        }
                        startposy = k * startposx + c0;
                    }
                    else if (c4 == 0)
                    {
                        // The touching-root case returns the vertex without the x1 clamp.
                        startposx = -c2 / (2 * c1);
                        startposy = k * startposx + c0;
                    }
                    else
                    {
                        startposx = startx;
                        if (endy > starty)
                        {
                            startposy = starty + xOfKCenter;
                            if (startposy > y1)
                            {
                                startposy = y1;
                            }
                        }
                        else
                        {
                            startposy = starty - xOfKCenter;
                            if (startposy < y1)
                            {
                                startposy = y1;
                            }
                        }
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// 残布线的重线切割
        /// </summary>
        private static void GetOneResidualClothLineGcode(ResidualClothLine rline, int index, double angle,
            double orgx, double orgy, StreamWriter wr)
        {
            double x1, y1, x2, y2, angle1;

            double x3 = 0;
            double y3 = 0;
            double x4 = 0;
            double y4 = 0;
            bool isReachEnd = false;
            // The fixed cutting speed is set before any motion for this line.
            setSpeed(wr);               //设置切割固定转速

            // The knife angle comes from the dominant axis of the raw line: 0 or 180 when X
            // changes more, 90 or 270 otherwise, and ties take the Y rule; the caller's angle is
            // then added. Example: from (0,0) to (−50,10) gives 180, and with angle 90 the knife
            // is set to 270.
            if (Math.Abs(rline.EX - rline.SX) > Math.Abs(rline.EY - rline.SY))
            {
                if (rline.EX > rline.SX)
                    angle1 = 0;
                else
                    angle1 = 180;
            }
            else
            {
                if (rline.EY > rline.SY)
                    angle1 = 90;
                else
                    angle1 = 270;
            }
            angle1 += angle;

            // Both endpoints are converted to cutting coordinates with CutCtrl.ChangedataToCutX
            // and ChangedataToCutY.
            x1 = CutCtrl.ChangedataToCutX(rline.SX, rline.SX);
            y1 = CutCtrl.ChangedataToCutY(rline.SY, rline.SY);
            x2 = CutCtrl.ChangedataToCutX(rline.EX, rline.EX);
            y2 = CutCtrl.ChangedataToCutY(rline.EY, rline.EY);

            // Endpoints are clamped so that, once orgx and orgy are added, they lie between 0 and
            // ThisMacCanCutPosMax_X or ThisMacCanCutPosMax_Y. For example, orgx 100 and x1 −150
            // give x1 −100.
            if (x1 + orgx < 0) x1 = -orgx;
            if (x2 + orgx < 0) x2 = -orgx;
            if (y1 + orgy < 0) y1 = -orgy;
            if (y2 + orgy < 0) y2 = -orgy;

            if (x1 + orgx > MachineParaList.ThisMacCanCutPosMax_X) x1 = MachineParaList.ThisMacCanCutPosMax_X - orgx;
            if (x2 + orgx > MachineParaList.ThisMacCanCutPosMax_X) x2 = MachineParaList.ThisMacCanCutPosMax_X - orgx;
            if (y1 + orgy > MachineParaList.ThisMacCanCutPosMax_Y) y1 = MachineParaList.ThisMacCanCutPosMax_Y - orgy;
            if (y2 + orgy > MachineParaList.ThisMacCanCutPosMax_Y) y2 = MachineParaList.ThisMacCanCutPosMax_Y - orgy;

            // The knife is raised before any grinding or travel to the start point.
            RaiseKnife(wr);

            // Dis accumulates cut lengths (see below). Once it exceeds
            // SimpleParaList.GrindDis·1000, it is reset and GrindKnife runs here with the knife
            // up, before this line is cut.
            if (Dis > SimpleParaList.GrindDis *1000)
            {
                Dis = 0;
                GrindKnife(wr, y1);
            }

            SetGPSpeed(wr, SimpleParaList.Cut_Speed_Normal);

            #region
            // With zero cut distances, the knife is positioned at the StartPos_CutDown point and
            // the Z speed is changed. Only then is the knife dropped, so it enters at the start
            // point.
            StartPos_CutDown(x1, y1, x2, y2, 0, 0, ref x3, ref y3, ref isReachEnd);
            XYZMove_G1(wr, x3, y3, angle1);
            ChangeUVel_Cut(wr);                  //改变z速度从退磨到切割分段函数
            DropKnife(wr);

            // A second move to the EndPos_CutDown stop is written only when the knife width does
            // not already cover the segment.
            if (!isReachEnd)
            {
                EndPos_CutDown(x1, y1, x2, y2, 0, ref x4, ref y4);
                XYZMove_G1(wr, x4, y4, angle1);
            }
            // NoteResidualClothLine is written after the cut moves, tagged with index.
            NoteResidualClothLine(wr, index);
            #endregion

            // Both counters grow by the clamped segment length, not by the shortened start-to-stop
            // travel.
            Dis += Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));


            DisCoolKnife += Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            RaiseKnife(wr);

            //波束毫秒延时
            double lytime = MachineParaList.DelayAftKnifeUp / 1000;
            // The wait is DelayAftKnifeUp divided by 1000, written after the knife is raised.
            wr.WriteLine(GetWTGcode(lytime));
        }



        /// <summary>
        /// 计算气式波束刀电机中心位置序列(X,Y位置)，用于胶冷刀
        /// </summary>
        private static bool CalXYPosWithZPos_ICut(double curAngle, double startX, double startY, double nextAngle, double endX, double endY, double minDis,
           ref List<double> calKnifeCenterX, ref List<double> calKnifeCenterY, ref List<double> calAngle)
        {
            // Appends one knife-centre point and angle to the three lists for each minDis step
            // along the segment, up to KnifeWidthNow_GRealTime / minDis steps, then a final point
            // at the end if a remainder is left. The lists are appended to, not cleared. Returns
            // false, adding no points, for a degenerate segment or a non-positive minDis.
            if (DoubleIsError(curAngle) || DoubleIsError(startX) || DoubleIsError(startY) || DoubleIsError(nextAngle) ||
                DoubleIsError(endX) || DoubleIsError(endY) || DoubleIsError(minDis))
                DataError(2036);

            // Null lists are created here, and the ref parameters hand the new instances back to
            // the caller.
            if (calKnifeCenterX == null)
                calKnifeCenterX = new List<double>();
            if (calKnifeCenterY == null)
                calKnifeCenterY = new List<double>();
            if (calAngle == null)
                calAngle = new List<double>();

            double PRECISION = 0.00001;


            double tempDis = (startX - endX) * (startX - endX) + (startY - endY) * (startY - endY);
            if (tempDis <= 0)
                tempDis = 0;

            if (DoubleIsError(tempDis))
                DataError(2037);

            double dis = Math.Sqrt(tempDis);
            if (dis < 0)
                dis = 0;

            if (dis < PRECISION || minDis <= 0)
                return false;

            int tempIndex = 1;
            // The step count comes from the knife width, not the segment length; the loop below
            // stops early once the next step would pass the end.
            int Num = (int)(KnifeWidthNow_GRealTime / minDis);

            if (Num < 0)
                Num = 0;
            // Angles are spread over Num+1 intervals between curAngle and nextAngle.
            double angleOffset = (nextAngle - curAngle) / (Num + 1);
            double cenOffsetX = 0;
            double cenOffsetY = 0;
            for (int i = 1; i <= Num; i++)
            {
                // The seven-argument overload steps minDis·i along start→end. The six-argument
                // call below then offsets that point by KnifeWidthNow_GRealTime −
                // KnifeWidthNoUseAft along the interpolated angle.
                CalOneOffsetPosOfLine(startX, startY, endX, endY, minDis * i, ref cenOffsetX, ref cenOffsetY);

                double etemp_angle = curAngle + angleOffset * i;
                double etemp_knifeWidth = (KnifeWidthNow_GRealTime - MachineParaList.KnifeWidthNoUseAft);
                double etemp_calKnifeCenterX = cenOffsetX;
                double etemp_calKnifeCenterY = cenOffsetY;
                CalOneOffsetPosOfLine(cenOffsetX, cenOffsetY, etemp_angle, etemp_knifeWidth, ref etemp_calKnifeCenterX, ref etemp_calKnifeCenterY);

                calKnifeCenterX.Add(etemp_calKnifeCenterX);
                calKnifeCenterY.Add(etemp_calKnifeCenterY);
                calAngle.Add(etemp_angle);

                // Example: width 20, minDis 5 and segment length 12 give Num=4. Points are added
                // at 5 and 10, then 15 > 12 stops the loop with tempIndex 2.
                if (minDis * (i + 1) > dis)
                {
                    tempIndex = i;
                    break;
                }
            }
            // In the example, the leftover 12 − 10 = 2 adds a point at the end with angle curAngle
            // + (nextAngle − curAngle)·12/20. If the loop ends without breaking, tempIndex is
            // still 1 and this test compares against a single step.
            if (dis - minDis * tempIndex > PRECISION)
            {
                CalOneOffsetPosOfLine(startX, startY, endX, endY, dis, ref cenOffsetX, ref cenOffsetY);

                double temp_angle = curAngle + (nextAngle - curAngle) * (dis / KnifeWidthNow_GRealTime);
                double temp_knifeWidth = (KnifeWidthNow_GRealTime - MachineParaList.KnifeWidthNoUseAft);
                double temp_calKnifeCenterX = cenOffsetX;
                double temp_calKnifeCenterY = cenOffsetY;
                CalOneOffsetPosOfLine(cenOffsetX, cenOffsetY, temp_angle, temp_knifeWidth, ref temp_calKnifeCenterX, ref temp_calKnifeCenterY);
                calKnifeCenterX.Add(temp_calKnifeCenterX);
                calKnifeCenterY.Add(temp_calKnifeCenterY);
                calAngle.Add(temp_angle);
            }

            return true;
        }






        /// <summary>
        /// 计算波束刀电机X，Y位置
        /// </summary>
        private static bool CalXYPosWithZPos(double curAngle, double startX, double startY, double nextAngle, double endX, double endY, double minDis,
            ref List<double> calKnifeCenterX, ref List<double> calKnifeCenterY, ref List<double> calAngle)
        {
            // Like the _ICut variant, this appends knife-centre points to the caller's lists, but
            // steps are counted from the segment length and each point is screened before it is
            // added. Returns true on every path.
            if (DoubleIsError(curAngle) || DoubleIsError(startX) || DoubleIsError(startY) || DoubleIsError(nextAngle) ||
                DoubleIsError(endX) || DoubleIsError(endY) || DoubleIsError(minDis))
                DataError(2036);

            if (calKnifeCenterX == null)
                calKnifeCenterX = new List<double>();
            if (calKnifeCenterY == null)
                calKnifeCenterY = new List<double>();
            if (calAngle == null)
                calAngle = new List<double>();

            double PRECISION = 0.00001;

            double x2 = 0; ;
            double y2 = 0;
            double tempDis = (startX - endX) * (startX - endX) + (startY - endY) * (startY - endY);
            if (tempDis <= 0)
                tempDis = 0;

            if (DoubleIsError(tempDis))
                DataError(2037);

            double dis = Math.Sqrt(tempDis);
            if (dis < 0)
                dis = 0;

            #region 修正线段长度
            // A segment longer than KnifeWidthNow_GRealTime has its end moved by the excess along
            // nextAngle through the angle overload, and dis is then taken as the knife width.
            if (dis > KnifeWidthNow_GRealTime)
            {
                double xOfNextCenter = nextAngle;
                double newoffsetdis = dis - KnifeWidthNow_GRealTime;
                double newendx = 0;
                double newendy = 0;
                CalOneOffsetPosOfLine(endX, endY, xOfNextCenter, newoffsetdis, ref newendx, ref newendy);

                endX = newendx;
                endY = newendy;
                dis = KnifeWidthNow_GRealTime;
            }

            #endregion

            // For a degenerate segment or a non-positive minDis, a single point is added: the end
            // offset along nextAngle by KnifeWidthNow_GRealTime − KnifeWidthNoUseAft.
            if (dis < PRECISION || minDis <= 0)
            {
                double etemp_angle = nextAngle;
                double etemp_knifeWidth = (KnifeWidthNow_GRealTime - MachineParaList.KnifeWidthNoUseAft);

                double etemp_calKnifeCenterX = endX;
                double etemp_calKnifeCenterY = endY;

                x2 = endX;
                y2 = endY;

                CalOneOffsetPosOfLine(x2, y2, etemp_angle, etemp_knifeWidth, ref etemp_calKnifeCenterX, ref etemp_calKnifeCenterY);

                calKnifeCenterX.Add(etemp_calKnifeCenterX);
                calKnifeCenterY.Add(etemp_calKnifeCenterY);
                calAngle.Add(etemp_angle);

                return true;
            }

            // At least one step is taken, and angleOffset spreads the turn over Num steps so that
            // step Num carries nextAngle.
            int Num = (int)(dis / minDis);
            if (DoubleIsError(Num) || Num < 1)
                Num = 1;
            double angleOffset = (nextAngle - curAngle) / Num;

            for (int i = 1; i <= Num; i++)
            {
                CalOneOffsetPosOfLine(startX, startY, endX, endY, minDis * i, ref x2, ref y2);

                #region 保护离散切割异常


                // A step point is skipped when start→point plus point→end differs from the segment
                // length by more than 1.0, meaning it lies off the segment. Example: length 2 and
                // minDis 3 force Num=1, the point lands at 3, and |2 − 3 − 1| = 2 rejects it.
                // Since 2 − 3 is not positive, no end point follows either, so nothing is added.
                double tempLength1 = Math.Sqrt((startX - endX) * (startX - endX) + (startY - endY) * (startY - endY));
                double tempLength2 = Math.Sqrt((startX - x2) * (startX - x2) + (startY - y2) * (startY - y2));
                double tempLength3 = Math.Sqrt((x2 - endX) * (x2 - endX) + (y2 - endY) * (y2 - endY));
                if (Math.Abs(tempLength1 - tempLength2 - tempLength3) > 1.0)
                    continue;

                #endregion

                double etemp_angle = curAngle + angleOffset * i;
                double etemp_knifeWidth = (KnifeWidthNow_GRealTime - MachineParaList.KnifeWidthNoUseAft);

                bool isErrorPoint = false;

                double etemp_calKnifeCenterX = x2;
                double etemp_calKnifeCenterY = y2;

                CalOneOffsetPosOfLine(x2, y2, etemp_angle, etemp_knifeWidth, ref etemp_calKnifeCenterX, ref etemp_calKnifeCenterY);

                #region 保护离散切割异常

                // A knife centre more than twice the knife width from its step point is dropped
                // instead of added.
                double tempLength = Math.Sqrt((x2 - etemp_calKnifeCenterX) * (x2 - etemp_calKnifeCenterX) +
                    (y2 - etemp_calKnifeCenterY) * (y2 - etemp_calKnifeCenterY));
                if (tempLength < Math.Abs(2 * KnifeWidthNow_GRealTime))
                {
                    calKnifeCenterX.Add(etemp_calKnifeCenterX);
                    calKnifeCenterY.Add(etemp_calKnifeCenterY);
                    calAngle.Add(etemp_angle);
                }
                else
                {
                    continue;
                }
                #endregion

            }
            // A remainder beyond the last step adds the end point, offset along nextAngle.
            // Example: length 12, minDis 5 and width 20 give steps at 5 and 10 with angles
            // curAngle + Δ/2 and nextAngle, and the remainder 2 adds the end, again with
            // nextAngle.
            if (dis - minDis * Num > PRECISION)
            {
                double temp_calKnifeCenterX = 0;
                double temp_calKnifeCenterY = 0;
                CalOneOffsetPosOfLine(endX, endY, nextAngle, (KnifeWidthNow_GRealTime - MachineParaList.KnifeWidthNoUseAft), ref temp_calKnifeCenterX, ref temp_calKnifeCenterY);
                calKnifeCenterX.Add(temp_calKnifeCenterX);
                calKnifeCenterY.Add(temp_calKnifeCenterY);
                calAngle.Add(nextAngle);
            }

            return true;
        }





        /// <summary>
        /// 计算直线上一点向外偏移后的位置
        /// </summary>
        /// <param name="startx">已知点坐标</param>
        /// <param name="starty">已知点坐标</param>
        /// <param name="endx">已知点坐标</param>
        /// <param name="endy">已知点坐标</param>
        /// <param name="disOffsetOfStartPos">距离起始点要偏移的距离，顺时针圆偏移磨刀方向为0度，小于0时返回结果为已知点坐标</param>
        /// <param name="startposx">偏移后起点坐标X</param>
        /// <param name="startposy">偏移后起点坐标Y</param>
        private static void CalOneOffsetPosOfLine(double startx, double starty, double endx, double endy, double disOffsetOfStartPos, ref double startposx, ref double startposy)
        {
            // Returns start + d·u, where d is disOffsetOfStartPos and u is the unit vector from
            // start to end, so a negative d steps away from the end. Example: start (0,0), end
            // (3,4) and d 5 give k=4/3, c2=0, c3=−25 and roots 3 and −3, and the positive step
            // toward the end yields (3,4).
            if (DoubleIsError(startx) || DoubleIsError(starty) || DoubleIsError(endx) ||
                DoubleIsError(endy) || DoubleIsError(disOffsetOfStartPos))
                DataError(2038);

            // Near-vertical segments step on Y alone, in the direction of travel.
            if (Math.Abs(startx - endx) < LINE_X_PRECISION)
            {
                startposx = startx;
                if (endy > starty)
                    startposy = starty + disOffsetOfStartPos;
                else
                    startposy = starty - disOffsetOfStartPos;
            }
            else
            {
                double k = (endy - starty) / (endx - startx);
                if (DoubleIsError(k) || Math.Abs(k) > LINE_K_PRECISION)//有时结果会是65437800000，然后xy会变成正负无穷
                {
                    startposx = startx;
                    if (endy > starty)
                        startposy = starty + disOffsetOfStartPos;
                    else
                        startposy = starty - disOffsetOfStartPos;
                }
                else
                {
                    // Circle of radius |d| around the start, intersected with the segment line. In
                    // exact arithmetic c4 equals 4·c1·d², so it is near zero only for a tiny d.
                    double c0 = starty - k * startx;
                    double c1 = k * k + 1;
                    double c2 = 2 * k * (c0 - starty) - 2 * startx;
                    double c3 = (c0 - starty) * (c0 - starty) + startx * startx - disOffsetOfStartPos * disOffsetOfStartPos;
                    double c4 = c2 * c2 - 4 * c1 * c3;

                    if (DoubleIsError(c0) || DoubleIsError(c1) || DoubleIsError(c2) ||
                        DoubleIsError(c3) || DoubleIsError(c4))
                    {
                        DataError(2039);
                    }

                    if (Math.Abs(c4) < 0.00001)
                        c4 = 0;

                    if (c4 > 0)
                    {
                        double X1 = (-c2 + Math.Sqrt(c4)) / (2 * c1);
                        double X2 = (-c2 - Math.Sqrt(c4)) / (2 * c1);
                        if (DoubleIsError(X1) || DoubleIsError(X2))
                        {
                            DataError(2040);
                        }

                        // A positive d keeps the root toward endx and a negative d keeps the root
                        // away from it.
                        if (disOffsetOfStartPos > 0)
                        {
                            if (startx < endx)
                            {
                                if (X1 > startx)
                                    startposx = X1;
                                else
                                    startposx = X2;
                            }
                            else
                            {
                                if (X1 < startx)
                                    startposx = X1;
                                else
                                    startposx = X2;
                            }
                        }
                        else
                        {
                            if (startx > endx)
                            {
                                if (X1 > startx)
                                    startposx = X1;
                                else
                                    startposx = X2;
                            }
                            else
                            {
                                if (X1 < startx)
                                    startposx = X1;
                                else
                                    startposx = X2;
                            }
                        }
                        startposy = k * startposx + c0;
                    }
                    else if (c4 == 0)
                    {
                        // With d near zero, the vertex equals startx in exact arithmetic, so the
                        // start point is returned.
                        startposx = -c2 / (2 * c1);
                        startposy = k * startposx + c0;
                    }
                    else
                    {
                        // With no real root, the Y-only step is used.
                        startposx = startx;
                        if (endy > starty)
                            startposy = starty + disOffsetOfStartPos;
                        else
                            startposy = starty - disOffsetOfStartPos;
                    }
                }
            }
        }
    }
}
