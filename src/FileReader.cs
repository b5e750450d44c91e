/*
 * Reads cut-path data from a file, turns it into a OneCutData of loci, sub-paths and points, and
 * runs it through a fixed chain of static cleanup passes. The usual order is: GetCorner cleans
 * points, romoveBoLangWen removes waves, GetCorner_Old derives angles and lengths, and
 * GetBoundRect derives extents; when MachineParaList.IsUseSplineCal is set, Spline and Curve
 * follow, each with a fresh GetCorner. After the cleanup passes, sub-paths are flagged as inner
 * lines or cross marking lines. The last steps handle overcut and curvature and may write a
 * mirrored copy into CutCtrl.TestDuiChen. ReadGbrFileTest parses the same text with two parsers
 * and compares the results point by point. The passes share static state in this class
 * (m_FileName) and in CutCtrl and MachineParaList.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using adtoCommon;
using System.Collections.Generic;

namespace CutControl
{
    partial class FileReader
    {
        private static OneLocus newlocus;
        private static int m_iPathNum;		//循环封闭图形数量
        private static int m_iElementNum;	//一个封闭图形的一次封闭元素数量
        private static OneCutData onedata;

        #region 不进行拆分处理
        /// <summary>
        /// 增加花边、抠背还原之后的二次处理
        /// 此处所作的处理不会进行花边数据之间的拆分
        /// </summary>
        /// <param name="onedata"></param>
        /// <returns></returns>
        public static OneCutData dataDeal_Again_NoSpline(OneCutData onedata)
        {
            //坐标取整，过滤过近点
            GetCorner(onedata);

            //处理波浪纹
            romoveBoLangWen(onedata);

            //求角度和线段长度
            GetCorner_Old(onedata);

            //计算边框极值，边长,周长
            if (!GetBoundRect(onedata))
            {
                // A null result means the extents could not be computed, so callers must check for
                // null before using the data.
                return null;
            }

            // The passes change the argument in place, so the returned object is the same instance
            // that was passed in.
            return onedata;
        }
        #endregion

        /// <summary>
        /// Runs the same cleanup as dataDeal_Again_NoSpline, then optional smoothing, overcut and
        /// curvature handling, and mirroring. The argument is mutated in place and returned, or
        /// null is returned when an extents pass fails.
        /// </summary>
        public static OneCutData dataDeal_Again(OneCutData onedata)
        {
            //坐标取整，过滤过近点
            GetCorner(onedata);
            //处理波浪纹
            romoveBoLangWen(onedata);

            // Runs after GetCorner, so the absolute and relative angles and the segment lengths
            // are taken from the cleaned coordinates rather than the raw ones.
            GetCorner_Old(onedata);
            //计算边框极值，边长,周长 即使任何情况，都需要进行GetBoundRect来获取每个图形的外延矩形，否则在从花边模式切到自动模式，进行识别，在TYpe2000进行重叠判断和看数据点对应的index的时候均会崩掉
            if (!GetBoundRect(onedata))
            {
                // Stops before any smoothing, so a figure with no usable extents never reaches
                // Spline or Curve.
                return null;
            }
            // Spline and Curve move and add points, so GetCorner runs after each of them to clean
            // the new points again. GetBoundRect is then repeated because the extents may have
            // changed.
            if (MachineParaList.IsUseSplineCal)
            {
                //样条处理
                Spline(onedata);
                // Cleans the points produced by the spline before arc fitting reads them.
                GetCorner(onedata);

                //弧线拟合处理
                Curve(onedata);
                // Cleans the fitted points before the second extents pass.
                GetCorner(onedata);

                //计算边框极值，边长,周长
                if (!GetBoundRect(onedata))
                {
                    // Same null contract as the first extents check: the data is left partly
                    // smoothed but is not returned.
                    return null;
                }
            }

            //处理过切图形
            dealGuoQie(onedata);

            //去除曲率过大的点
            dealQuLv(onedata);
            //判断是否需要进行对称切割
            if (CutCtrl.ShuiPingDuiChenTest)
                duiChen_H(onedata);
            else if (CutCtrl.ChuiZhiDuiChenTest)
                duiChen_V(onedata);

            // The mirror passes write only into CutCtrl.TestDuiChen, so the returned data is not
            // mirrored. When both test flags are set, only the horizontal mirror runs.
            return onedata;
        }

        /// <summary>
        /// Within each locus, pairs up two-point sub-paths that cross each other at an angle within
        /// 5 degrees of a multiple of 90. Both lines of each such pair are flagged as cross marking
        /// lines and also as inner lines. Lines that are already flagged are skipped, and each line
        /// stops at its first qualifying partner, so a pair forms at most once.
        /// </summary>
        public static void ShiBieBiaoJiXian_ShiZi(OneCutData curFileData)
        {
            // A null argument does nothing.
            if (curFileData != null)
            {
                //对每个图形
                for (int j = 0; j < curFileData.LocusList.Count; j++)
                {
                    //如果是单条裁剪轨迹，则略过
                    if (curFileData.LocusList[j].PosList.Count <= 1)
                    {
                        // A locus with at most one sub-path has nothing to pair with.
                        continue;
                    }
                    //与其他的两点线找交点，如果交点的为垂直或水平线，则将该线记为标记线
                    for (int i = 0; i < curFileData.LocusList[j].PosList.Count; i++)
                    {
                        for (int k = 0; k < curFileData.LocusList[j].PosList.Count; k++)
                        {
                            // IDs are rewritten to the current list positions; the index1 and
                            // index2 values below are read from them.
                            curFileData.LocusList[j].PosList[k].ID = k;
                        }
                        for (int i1 = 0; i1 < curFileData.LocusList[j].PosList.Count; i1++)
                        {
                            //就找两点线
                            if (curFileData.LocusList[j].PosList[i1].PosList.Count != 2 || curFileData.LocusList[j].PosList[i1].IsBiaoJiXian_ShiZi)
                            {
                                // Only straight two-point segments take part, and a segment
                                // already paired is not considered again.
                                continue;
                            }
                            //记录自己号码
                            int index1 = curFileData.LocusList[j].PosList[i1].ID;
                            //记录自己的起始位置
                            LocusPos locusPos1 = curFileData.LocusList[j].PosList[i1].PosList[0];
                            LocusPos locusPos2 = curFileData.LocusList[j].PosList[i1].PosList[1];

                            bool isBiaojixian = false;

                            for (int i2 = 0; i2 < curFileData.LocusList[j].PosList.Count; i2++)
                            {
                                if (curFileData.LocusList[j].PosList[i2].PosList.Count != 2 || curFileData.LocusList[j].PosList[i2].IsBiaoJiXian_ShiZi)
                                {
                                    continue;
                                }
                                // A segment is never paired with itself.
                                if (i2 == i1)
                                {
                                    continue;
                                }
                                //记录对方的号
                                int index2 = curFileData.LocusList[j].PosList[i2].ID;
                                //记录对方的起始位置
                                LocusPos locusPos3 = curFileData.LocusList[j].PosList[i2].PosList[0];
                                LocusPos locusPos4 = curFileData.LocusList[j].PosList[i2].PosList[1];

                                //第一步：排除明显非相交的线段
                                if ((System.Math.Min(locusPos1.Pos.X, locusPos2.Pos.X) > System.Math.Max(locusPos3.Pos.X, locusPos4.Pos.X)
                                    || System.Math.Max(locusPos1.Pos.X, locusPos2.Pos.X) < System.Math.Min(locusPos3.Pos.X, locusPos4.Pos.X)
                                    || System.Math.Min(locusPos1.Pos.Y, locusPos2.Pos.Y) > System.Math.Max(locusPos3.Pos.Y, locusPos4.Pos.Y)
                                    || System.Math.Max(locusPos1.Pos.Y, locusPos2.Pos.Y) < System.Math.Min(locusPos3.Pos.Y, locusPos4.Pos.Y)))
                                {
                                    // Bounding-box rejection: if the X ranges or the Y ranges do
                                    // not overlap, the segments cannot meet, so the exact test is
                                    // skipped. Example: first segment with x in [0,10], second
                                    // with x in [12,20]: max 10 < min 12, so this pair is skipped.
                                    continue;
                                }

                                //第二步：排除不相交

                                Point pResult = new Point();

                                // Starts from the origin; segment_segment fills pResult through
                                // ref with the crossing point when it reports an intersection.
                                pResult.X = 0;
                                pResult.Y = 0;
                                // A pair whose boxes overlap but whose segments do not actually
                                // cross is skipped here.
                                if (!MathHelper.segment_segment(locusPos1.Pos, locusPos2.Pos, locusPos3.Pos, locusPos4.Pos, ref pResult))

                                {
                                    continue;
                                }

                                //第三步：排除不垂直也不水平

                                double x1 = locusPos1.Pos.X, x2 = pResult.X, x3 = locusPos3.Pos.X, y1 = locusPos1.Pos.Y, y2 = pResult.Y, y3 = locusPos3.Pos.Y;
                                // Measures the angle between two lines: the first runs from the
                                // first segment's start point to the crossing point, and the
                                // second runs from the crossing point to the other segment's start
                                // point. The result is rounded to 14 decimals so tiny float noise
                                // does not shift it.
                                double left = System.Math.Round(CalAngle(x1, y1, x2, y2, x2, y2, x3, y3), 14);
                                // Abs then % 90 folds any angle into [0, 90). Example: -93 becomes
                                // 3, which passes the < 5 test; 87 passes because |87 - 90| = 3;
                                // 45 is rejected.
                                double angle = System.Math.Abs(left) % 90;
                                if (System.Math.Abs(angle - 90) < 5 || System.Math.Abs(angle) < 5)
                                {
                                    // Both segments of the pair are flagged, so neither can be
                                    // paired again later.
                                    curFileData.LocusList[j].PosList[i1].IsBiaoJiXian_ShiZi = true;
                                    curFileData.LocusList[j].PosList[i2].IsBiaoJiXian_ShiZi = true;

                                    // Cross marking lines are also treated as inner lines, so
                                    // later code that tests IsNeiBuXian includes them.
                                    curFileData.LocusList[j].PosList[i1].IsNeiBuXian = true;
                                    curFileData.LocusList[j].PosList[i2].IsNeiBuXian = true;
                                    // Ends the search for this i1 once its first partner is found.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        //得到是否为内部线
        public static void ShiBieNeiBuXian(OneCutData curFileData)
        {
            // For each locus, every sub-path with more than three points whose ends lie within 1
            // unit of each other is treated as a closed outline. Any other sub-path in the same
            // locus whose probe points all fall inside that outline is flagged IsNeiBuXian. The
            // flag is only ever set here, never cleared.
            if (curFileData != null)
            {
                //对每个图形

                for (int j = 0; j < curFileData.LocusList.Count; j++)
                {
                    //如果是单条裁剪轨迹，则略过
                    if (curFileData.LocusList[j].PosList.Count <= 1)
                    {
                        // A locus with a single sub-path has no other path that could lie inside
                        // it.
                        continue;
                    }
                    //对每条裁剪轨迹
                    for (int i = 0; i < curFileData.LocusList[j].PosList.Count; i++)
                    {
                        //略过点数不超过3的线
                        if (curFileData.LocusList[j].PosList[i].PosList.Count <= 3)
                        {
                            // Three or fewer points cannot enclose a useful area, so such a path
                            // is never used as an outline.
                            continue;
                        }
                        //略过首尾不连接线
                        int num = curFileData.LocusList[j].PosList[i].PosList.Count;
                        // The closure tolerance is 1 unit per axis. Example: a start at (0,0) and
                        // an end at (0.8,0.5) count as closed; an end at (1.5,0) does not.
                        if (Math.Abs(curFileData.LocusList[j].PosList[i].PosList[0].Pos.X - curFileData.LocusList[j].PosList[i].PosList[num - 1].Pos.X) > 1 ||
                            Math.Abs(curFileData.LocusList[j].PosList[i].PosList[0].Pos.Y - curFileData.LocusList[j].PosList[i].PosList[num - 1].Pos.Y) > 1)
                        {
                            continue;
                        }
                        //获取每条裁剪轨迹的ID
                        for (int i1 = 0; i1 < curFileData.LocusList[j].PosList.Count; i1++)
                        {
                            // IDs are reset to list positions so the self-check below can compare
                            // by ID.
                            curFileData.LocusList[j].PosList[i1].ID = i1;
                        }
                        //获取自己区域
                        Region region = GetRegion(curFileData.LocusList[j].PosList[i]);
                        //记录自己标号
                        int index = curFileData.LocusList[j].PosList[i].ID;
                        //对每个其他裁剪轨迹
                        for (int i2 = 0; i2 < curFileData.LocusList[j].PosList.Count; i2++)
                        {
                            //略过自己
                            if (index == curFileData.LocusList[j].PosList[i2].ID)
                            {
                                continue;
                            }
                            //对每个轨迹的每个点
                            bool isNotInRegion = false;
                            for (int i1 = 0; i1 < curFileData.LocusList[j].PosList[i2].PosList.Count; i1++)
                            {
                                if (isNotInRegion)
                                {
                                    break;
                                }

                                // Paths with zero or one point are never flagged. This check also
                                // guarantees that index 1 and numL - 2 exist when the end probes
                                // are read below.
                                if (curFileData.LocusList[j].PosList[i2].PosList.Count <= 1)
                                {
                                    isNotInRegion = true;
                                    break;
                                }
                                double x, y, x2, y2, x3, y3;
                                if (i1 == 0)
                                {
                                    x = curFileData.LocusList[j].PosList[i2].PosList[0].Pos.X;
                                    y = curFileData.LocusList[j].PosList[i2].PosList[0].Pos.Y;
                                    x2 = curFileData.LocusList[j].PosList[i2].PosList[1].Pos.X;
                                    y2 = curFileData.LocusList[j].PosList[i2].PosList[1].Pos.Y;
                                    double dis = MathHelper.Dis(new Point(x, y), new Point(x2, y2));
                                    // If the first segment is shorter than 0.01, the probe is the
                                    // start point itself.
                                    if (dis < 0.01)
                                    {
                                        x3 = x;
                                        y3 = y;
                                    }
                                    else
                                    {
                                        // The probe is pushed one unit beyond the start, away from
                                        // the next point, using the unit direction per axis; an
                                        // axis with almost no change keeps its value. Example:
                                        // start (10,0), next (7,4), dis 5 gives probe (10.6,
                                        // -0.8).
                                        if (Math.Abs(x - x2) < 0.01)
                                        {
                                            x3 = x;
                                        }
                                        else
                                        {
                                            x3 = x + (x - x2) / dis;
                                        }
                                        if (Math.Abs(y - y2) < 0.01)
                                        {
                                            y3 = y;
                                        }
                                        else
                                        {
                                            y3 = y + (y - y2) / dis;
                                        }
                                    }
                                }
                                else if (i1 == curFileData.LocusList[j].PosList[i2].PosList.Count - 1)
                                {
                                    // Same probe as for the start, but placed one unit beyond the
                                    // last point, away from the second-to-last.
                                    int numL = curFileData.LocusList[j].PosList[i2].PosList.Count;
                                    x = curFileData.LocusList[j].PosList[i2].PosList[numL - 1].Pos.X;
                                    y = curFileData.LocusList[j].PosList[i2].PosList[numL - 1].Pos.Y;
                                    x2 = curFileData.LocusList[j].PosList[i2].PosList[numL - 2].Pos.X;
                                    y2 = curFileData.LocusList[j].PosList[i2].PosList[numL - 2].Pos.Y;
                                    double dis = MathHelper.Dis(new Point(x, y), new Point(x2, y2));
                                    if (dis < 0.01)
                                    {
                                        x3 = x;
                                        y3 = y;
                                    }
                                    else
                                    {
                                        if (Math.Abs(x - x2) < 0.01)
                                        {
                                            x3 = x;
                                        }
                                        else
                                        {
                                            x3 = x + (x - x2) / dis;
                                        }
                                        if (Math.Abs(y - y2) < 0.01)
                                        {
                                            y3 = y;
                                        }
                                        else
                                        {
                                            y3 = y + (y - y2) / dis;
                                        }
                                    }
                                }
                                else
                                {

                                    // Interior points are tested where they are, with no offset.
                                    x3 = curFileData.LocusList[j].PosList[i2].PosList[i1].Pos.X;
                                    y3 = curFileData.LocusList[j].PosList[i2].PosList[i1].Pos.Y;
                                }
                                // Scales the probe by regionScale to match GetRegion. One probe
                                // outside is enough to rule the whole path out.
                                if (!region.IsVisible((float)(x3 * regionScale), (float)(y3 * regionScale)))
                                {
                                    isNotInRegion = true;
                                    break;
                                }
                            }
                            if (isNotInRegion)
                            {
                                continue;
                            }
                            else
                            {
                                // Reached only when every probe was inside the outline; a path
                                // inside any closed outline of the locus ends up flagged.
                                curFileData.LocusList[j].PosList[i2].IsNeiBuXian = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a closed GraphicsPath from consecutive points, each multiplied by regionScale and
        /// truncated to int, then wraps it in a Region. Example: with a scale of 10, the point
        /// (1.27, 3.96) becomes (12, 39). The caller receives a new Region each call.
        /// </summary>
        public static Region GetRegion(OnePosList PosList)
        {
            GraphicsPath gp = new GraphicsPath();
            //获得路径

            for (int i = 0; i < PosList.PosList.Count - 1; i++)
            {
                gp.AddLine((int)(PosList.PosList[i].Pos.X * regionScale), (int)(PosList.PosList[i].Pos.Y * regionScale), (int)(PosList.PosList[i + 1].Pos.X * regionScale), (int)(PosList.PosList[i + 1].Pos.Y * regionScale));
            }
            // CloseFigure joins the last point back to the first, so an outline that is closed
            // only within tolerance still bounds an area.
            gp.CloseFigure();
            //获得路径包含区域
            Region region = new Region(gp);

            return region;
        }

        //从文件中读取裁剪数据
        public static void ReadGbrFileTest(string filepath, string filename)
        {
            // Prefix for every message below: the path, "@", the name, then a newline.
            string FilenamePath = filepath + "@" + filename + "\n";
            // Stores the name in the class-wide m_FileName, which other static passes can read.
            m_FileName = filename;

            //=============读取文件路径
            string gbrData = "";
            string extendField = "";
            // GetFileContent fills the text through ref; only gbrData is used further here.
            adtoCommon.FileHelper.GetFileContent(filepath, ref gbrData, ref extendField);
            // Splitting on CR, LF and '*' turns each '*'-terminated Gerber-style statement into
            // its own entry; empty pieces are dropped.
            char[] separators = new char[3] { '\r', '\n', '*' };
            string[] fileDataStr = gbrData.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            //对位数据计算
            CutCtrl.CurFileData_Duibi = new OneCutData();
            // The first parser fills the comparison copy. Parse failure or zero loci shows a
            // message and stops, and CurFileData_Show is never built.
            if (!GetPosData_Gerber_New(CutCtrl.CurFileData_Duibi, fileDataStr) || CutCtrl.CurFileData_Duibi.LocusList.Count == 0)
            {
                MessageBox.Show(FilenamePath + "CurFileData_Duibi Read Failed");
                return;
            }
            //坐标取整
            GetCorner(CutCtrl.CurFileData_Duibi);
            //处理波浪纹
            romoveBoLangWen(CutCtrl.CurFileData_Duibi);
            //坐标取整，过滤过近点
            GetCorner(CutCtrl.CurFileData_Duibi);
            //是否样条平滑判断
            GetIsSpline(CutCtrl.CurFileData_Duibi);
            //计算边框极值
            if (!GetBoundRect(CutCtrl.CurFileData_Duibi))
            {
                // The message suffixes "1" and "2" tell which extents pass failed: before or after
                // smoothing.
                MessageBox.Show(FilenamePath + "CurFileData_Duibi-GetBoundRect Cal Failed1");
                return;
            }
            // The smoothing branch for the comparison copy mirrors the one in ReadGbrFile,
            // re-cleaning and re-checking extents after Spline.
            if (MachineParaList.IsUseSplineCal)
            {
                //样条处理
                Spline(CutCtrl.CurFileData_Duibi);
                // Cleans the points produced by the spline.
                GetCorner(CutCtrl.CurFileData_Duibi);
                // Re-evaluates the spline flags after the spline has changed the points.
                GetIsSpline(CutCtrl.CurFileData_Duibi);
                //计算边框极值，边长,周长
                if (!GetBoundRect(CutCtrl.CurFileData_Duibi))
                {
                    // Stops here so Duibi never compares half-processed data.
                    MessageBox.Show(FilenamePath + "CurFileData_Duibi-GetBoundRect Cal Failed2");
                    return;
                }
                //处理过切图形
                dealGuoQie(CutCtrl.CurFileData_Duibi);
            }

            //加载图形数据
            CutCtrl.CurFileData_Show = new OneCutData();
            // The second parser reads the same split statements into the display copy, so the two
            // results can be compared one to one.
            if (!GetPosData_Other(CutCtrl.CurFileData_Show, fileDataStr) || CutCtrl.CurFileData_Show.LocusList.Count == 0)
            {
                MessageBox.Show(FilenamePath + "CurFileData_Show Read Failed");
                return;
            }
            //坐标取整
            GetCorner(CutCtrl.CurFileData_Show);
            //处理波浪纹
            romoveBoLangWen(CutCtrl.CurFileData_Show);
            //坐标取整，过滤过近点
            GetCorner(CutCtrl.CurFileData_Show);
            //是否样条平滑判断
            GetIsSpline(CutCtrl.CurFileData_Show);
            //计算边框极值
            if (!GetBoundRect(CutCtrl.CurFileData_Show))
            {
                MessageBox.Show(FilenamePath + "CurFileData_Show-GetBoundRect Cal Failed1");
                return;
            }
            if (MachineParaList.IsUseSplineCal)
            {
                //样条处理
                Spline(CutCtrl.CurFileData_Show);
                GetCorner(CutCtrl.CurFileData_Show);
                GetIsSpline(CutCtrl.CurFileData_Show);
                //计算边框极值，边长,周长
                if (!GetBoundRect(CutCtrl.CurFileData_Show))
                {
                    MessageBox.Show(FilenamePath + "CurFileData_Show-GetBoundRect Cal Failed2");
                    return;
                }
            }
            //处理过切图形
            dealGuoQie(CutCtrl.CurFileData_Show);
            // Runs only when both copies were parsed and processed without an early return.
            Duibi(FilenamePath);
        }

        /// <summary>
        /// Compares the two parse results: the number of loci, then for each locus the number of
        /// sub-paths and punch points, then the point counts, point types and coordinates. It stops
        /// at the first difference and shows a message with zero-based indices. Nothing is shown
        /// when everything matches.
        /// </summary>
        private static void Duibi(string info)
        {
            //数数
            if (CutCtrl.CurFileData_Duibi.LocusList.Count != CutCtrl.CurFileData_Show.LocusList.Count)
            {
                MessageBox.Show(info + Language.New_ShowMsg_Error_LocusNum);
                return;
            }
            //逐个显示型位置
            for (int i = 0; i < CutCtrl.CurFileData_Duibi.LocusList.Count; i++)
            {
                if (CutCtrl.CurFileData_Duibi.LocusList[i].PosList.Count != CutCtrl.CurFileData_Show.LocusList[i].PosList.Count)
                {
                    MessageBox.Show(info + Language.New_ShowMsg_Error_Locus + i + Language.New_ShowMsg_Error_PartNum);
                    return;
                }
                if (CutCtrl.CurFileData_Duibi.LocusList[i].PolePosList.Count != CutCtrl.CurFileData_Show.LocusList[i].PolePosList.Count)
                {
                    MessageBox.Show(info + Language.New_ShowMsg_Error_Locus + i + Language.New_ShowMsg_Error_PunchNum);
                    return;
                }
                for (int j = 0; j < CutCtrl.CurFileData_Duibi.LocusList[i].PosList.Count; j++)
                {
                    if (CutCtrl.CurFileData_Duibi.LocusList[i].PosList[j].PosList.Count !=
                        CutCtrl.CurFileData_Show.LocusList[i].PosList[j].PosList.Count)
                    {
                        MessageBox.Show(info + Language.New_ShowMsg_Error_Locus + i + Language.New_ShowMsg_Error_Part
                            + j + Language.New_ShowMsg_Error_PosNum);
                        return;
                    }
                    for (int k = 0; k < CutCtrl.CurFileData_Duibi.LocusList[i].PosList[j].PosList.Count; k++)
                    {
                        if (CutCtrl.CurFileData_Duibi.LocusList[i].PosList[j].PosList[k].Pointtype !=
                            CutCtrl.CurFileData_Show.LocusList[i].PosList[j].PosList[k].Pointtype)
                        {
                            MessageBox.Show(info + Language.New_ShowMsg_Error_Locus + i + Language.New_ShowMsg_Error_Part +
                                 j + Language.New_ShowMsg_Error_Pos + k + Language.New_ShowMsg_Error_TypeNum);
                            return;
                        }
                        // Coordinates match within 0.01 per axis. Example: 10.005 against 10.012
                        // differs by 0.007 and passes, while 10.00 against 10.02 fails.
                        if (Math.Abs(CutCtrl.CurFileData_Duibi.LocusList[i].PosList[j].PosList[k].Pos.X -
                            CutCtrl.CurFileData_Show.LocusList[i].PosList[j].PosList[k].Pos.X) > 0.01)
                        {
                            MessageBox.Show(info + Language.New_ShowMsg_Error_Locus + i + Language.New_ShowMsg_Error_Part +
                               j + Language.New_ShowMsg_Error_Pos + k + Language.New_ShowMsg_Error_DataX);
                            return;
                        }
                        if (Math.Abs(CutCtrl.CurFileData_Duibi.LocusList[i].PosList[j].PosList[k].Pos.Y -
                           CutCtrl.CurFileData_Show.LocusList[i].PosList[j].PosList[k].Pos.Y) > 0.01)
                        {
                            MessageBox.Show(info + Language.New_ShowMsg_Error_Locus + i + Language.New_ShowMsg_Error_Part +
                               j + Language.New_ShowMsg_Error_Pos + k + Language.New_ShowMsg_Error_DataY);
                            return;
                        }
                    }
                }
            }
        }

        //从文件中读取裁剪数据
        public static OneCutData ReadGbrFile(string filepath, string filename, ref OneCutData olddata)
        {
            // Both result objects are new on each call; whatever olddata referred to before is
            // replaced through ref.
            OneCutData curFileData = new OneCutData();
            olddata = new OneCutData();
            m_FileName = filename;
            // Name and path are set first, so even on early failure olddata carries the file
            // identity, though no points.
            olddata.FileName = filename;
            olddata.FilePath = filepath;
            curFileData.FileName = filename;
            curFileData.FilePath = filepath;

            //=============读取文件路径
            string gbrData = "";
            string extendField = "";
            // Only gbrData is used; the text is split on the same separators as in
            // ReadGbrFileTest.
            adtoCommon.FileHelper.GetFileContent(filepath, ref gbrData, ref extendField);
            char[] separators = new char[3] { '\r', '\n', '*' };
            string[] fileDataStr = gbrData.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            //数据计算
            if (!GetPosData_Gerber_New(curFileData, fileDataStr) || curFileData.LocusList.Count == 0)
            {
                // Only a parse failure sets this warning; the later null returns leave
                // Global.curInfoWarn unchanged.
                Global.curInfoWarn = InfoWarn.Msg_ReadMarkFailed;
                return null;
            }

            //坐标取整，过滤过近点
            GetCorner(curFileData);

            //处理波浪纹
            romoveBoLangWen(curFileData);

            //求角度和线段长度
            GetCorner_Old(curFileData);

            //计算边框极值，边长,周长
            if (!GetBoundRect(curFileData))
            {
                // No warning is set here; the caller sees only null.
                return null;
            }

            //内轮廓判断
            ShiBieNeiBuXian(curFileData);

            //识别标记线-矢量
            ShiBieBiaoJiXian_ShiZi(curFileData);

            //保存样条平滑、贝塞尔拟合之前的数据
            copy(curFileData, olddata);

            // The smoothing changes only curFileData, not olddata.
            if (MachineParaList.IsUseSplineCal)
            {
                //样条处理
                Spline(curFileData);
                // Cleans the points produced by the spline before the arc fitting.
                GetCorner(curFileData);

                //弧线拟合处理
                Curve(curFileData);
                // Cleans the fitted points before extents are recomputed.
                GetCorner(curFileData);

                //计算边框极值，边长,周长
                if (!GetBoundRect(curFileData))
                {
                    // Here olddata is already filled even though null is returned.
                    return null;
                }
            }
            //处理过切图形
            dealGuoQie(curFileData);

            //去除曲率过大的点
            dealQuLv(curFileData);
            //判断是否需要进行对称切割
            if (CutCtrl.ShuiPingDuiChenTest)
                duiChen_H(curFileData);
            else if (CutCtrl.ChuiZhiDuiChenTest)
                duiChen_V(curFileData);

            // Mirroring writes to CutCtrl.TestDuiChen, so curFileData is returned unmirrored.
            return curFileData;
        }

        /// <summary>
        /// Replaces the target's loci with copies made through CutCtrl.CopyLocusData, then copies
        /// the file-level extents and metadata. A null source leaves the target untouched.
        /// ResidualClothLineList is cleared but not copied from the source, so the target ends with
        /// it empty.
        /// </summary>
        public static void copy(OneCutData sourceData, OneCutData targetData)
        {
            if (sourceData == null)
                return;

            targetData.LocusList.Clear();
            targetData.ResidualClothLineList.Clear();

            OneLocus onelocus;
            for (int i = 0; i < sourceData.LocusList.Count; i++)
            {
                onelocus = new OneLocus();
                CutCtrl.CopyLocusData(sourceData.LocusList[i], onelocus);
                targetData.LocusList.Add(onelocus);
            }

            // Copies only the whole-file extents field by field; per-locus extents come along with
            // each locus through CopyLocusData.
            targetData.B_Rect.MaxX = sourceData.B_Rect.MaxX;
            targetData.B_Rect.MaxY = sourceData.B_Rect.MaxY;
            targetData.B_Rect.MinX = sourceData.B_Rect.MinX;
            targetData.B_Rect.MinY = sourceData.B_Rect.MinY;
            targetData.B_Rect.Height_Y = sourceData.B_Rect.Height_Y;
            targetData.B_Rect.Width_X = sourceData.B_Rect.Width_X;
            targetData.B_Rect.Circumference = sourceData.B_Rect.Circumference;

            targetData.FileName = sourceData.FileName;
            targetData.CurUnit = sourceData.CurUnit;
            targetData.FilePath = sourceData.FilePath;
            targetData.IsZoomed = sourceData.IsZoomed;
        }


        /// <summary>
        /// Builds a fresh CutCtrl.TestDuiChen from the source and flips every point's Y about the
        /// middle of its own locus's B_Rect. Each locus keeps its vertical span and position. It
        /// needs per-locus extents from an earlier GetBoundRect.
        /// </summary>
        static private void duiChen_V(OneCutData sourceData)
        {
            CutCtrl.TestDuiChen = new OneCutData();
            copy(sourceData, CutCtrl.TestDuiChen);
            for (int i = 0; i < CutCtrl.TestDuiChen.LocusList.Count; i++)
            {
                for (int j = 0; j < CutCtrl.TestDuiChen.LocusList[i].PosList.Count; j++)
                {
                    for (int k = 0; k < CutCtrl.TestDuiChen.LocusList[i].PosList[j].PosList.Count; k++)
                    {
                        double from = CutCtrl.TestDuiChen.LocusList[i].PosList[j].PosList[k].Pos.Y;
                        // The centre is taken from the locus, not from the point. Example: MinY 0
                        // and MaxY 100 give centre 50, so y = 20 becomes 80.
                        double center = (CutCtrl.TestDuiChen.LocusList[i].B_Rect.MaxY + CutCtrl.TestDuiChen.LocusList[i].B_Rect.MinY) / 2;
                        double delta = from - center;
                        CutCtrl.TestDuiChen.LocusList[i].PosList[j].PosList[k].Pos.Y = center - delta;
                    }
                }
            }
        }

        /// <summary>
        /// Same as duiChen_V but flips X about the middle of each locus's B_Rect.
        /// </summary>
        static private void duiChen_H(OneCutData sourceData)
        {
            CutCtrl.TestDuiChen = new OneCutData();
            copy(sourceData, CutCtrl.TestDuiChen);
            for (int i = 0; i < CutCtrl.TestDuiChen.LocusList.Count; i++)
            {
                for (int j = 0; j < CutCtrl.TestDuiChen.LocusList[i].PosList.Count; j++)
                {
                    for (int k = 0; k < CutCtrl.TestDuiChen.LocusList[i].PosList[j].PosList.Count; k++)
                    {
                        double from = CutCtrl.TestDuiChen.LocusList[i].PosList[j].PosList[k].Pos.X;
                        // Example: MinX 10 and MaxX 30 give centre 20, so x = 12 becomes 28.
                        double center = (CutCtrl.TestDuiChen.LocusList[i].B_Rect.MaxX + CutCtrl.TestDuiChen.LocusList[i].B_Rect.MinX) / 2;
                        double delta = from - center;
                        CutCtrl.TestDuiChen.LocusList[i].PosList[j].PosList[k].Pos.X = center - delta;
                    }
                }
            }
        }

        //求每段线段所对应的角度

        /// <summary>
        /// 计算每条线段的relative corner
        /// </summary>
        /// <param name="data"></param>
        public static void GetCorner_Old(OneCutData data)
        {
            // Running sum of all segment lengths, stored as DisOfLocus at the end.
            double total = 0;
            // Running sum of the straight distances between the first points of consecutive loci,
            // stored as Dis_PTP.
            double dis_PTP = 0;
            int tmpNumOfICut = 0;
            int tmpNumOfPunch = 0;

            for (int i = 0; i < data.LocusList.Count; i++)
            {
                // Punch points are counted from each locus's PolePosList.
                tmpNumOfPunch += data.LocusList[i].PolePosList.Count;
                if (i != 0)
                {
                    // Skipped when either locus has no first point. Example: first points (0,0)
                    // and (3,4) add 5 to dis_PTP.
                    if (data.LocusList[i].PosList.Count > 0 &&
                        data.LocusList[i].PosList[0].PosList.Count > 0 &&
                        data.LocusList[i - 1].PosList.Count > 0 &&
                        data.LocusList[i - 1].PosList[0].PosList.Count > 0)
                    {
                        double curx = data.LocusList[i].PosList[0].PosList[0].Pos.X;
                        double cury = data.LocusList[i].PosList[0].PosList[0].Pos.Y;
                        double prevx = data.LocusList[i - 1].PosList[0].PosList[0].Pos.X;
                        double prevy = data.LocusList[i - 1].PosList[0].PosList[0].Pos.Y;
                        double dis = (curx - prevx) * (curx - prevx) + (cury - prevy) * (cury - prevy);
                        if (dis < 0)
                            dis = 0;
                        dis_PTP += System.Math.Sqrt(dis);
                    }
                }

                for (int j = 0; j < data.LocusList[i].PosList.Count; j++)
                {
                    List<LocusPos> posList = data.LocusList[i].PosList[j].PosList;
                    // Visits each segment from point k to point k+1, so per-segment values are
                    // stored on the start point; the last point gets no AbsCorner or LineDis here.
                    for (int k = 0; k < posList.Count - 1; k++)
                    {
                        double x1, y1, x2, y2, x3, y3, x4, y4;
                        if (posList[k].Pointtype == PointType.ICutpos) tmpNumOfICut++;

                        //线段绝对角度
                        x1 = posList[k].Pos.X;
                        y1 = posList[k].Pos.Y;
                        x2 = posList[k + 1].Pos.X;
                        y2 = posList[k + 1].Pos.Y;
                        // Atan2 gives radians in (-π, π]; after conversion to degrees, negative
                        // results are shifted into [0, 360). Example: (0,0) to (0,-1) gives -90,
                        // stored as 270.
                        double angle = Math.Round(Math.Atan2(y2 - y1, x2 - x1), 14);
                        angle = angle * 180 / Math.PI;
                        if (angle < 0) angle += 360;
                        // A non-finite or otherwise invalid angle is reported through DataError
                        // with its code.
                        if (GCodeProduce.DoubleIsError(angle)) GCodeProduce.DataError(3001);
                        posList[k].AbsCorner = Math.Round(angle, 14);

                        //相对角度
                        if (k != 0)
                        {
                            x1 = posList[k - 1].Pos.X;
                            y1 = posList[k - 1].Pos.Y;
                            x2 = posList[k].Pos.X;
                            y2 = posList[k].Pos.Y;
                            x3 = posList[k + 1].Pos.X;
                            y3 = posList[k + 1].Pos.Y;
                            posList[k].RelCorner = System.Math.Round(CalAngle(x1, y1, x2, y2, x2, y2, x3, y3), 14);
                            posList[k].RelCorner_Old = posList[k].RelCorner;
                            posList[k].RelCorner_AftSpline = posList[k].RelCorner;
                        }

                        // An ICutpos point carries an extra target in IVUCutPos. The code stores
                        // the absolute angle of the cut toward that target, plus the turn from the
                        // path into the cut (Bef) and from the cut into the next segment (Aft).
                        if (posList[k].Pointtype == PointType.ICutpos)
                        {
                            x1 = posList[k].Pos.X;
                            y1 = posList[k].Pos.Y;
                            x2 = posList[k].IVUCutPos.Pos.X;
                            y2 = posList[k].IVUCutPos.Pos.Y;
                            angle = Math.Round(Math.Atan2(y2 - y1, x2 - x1), 14);
                            angle = angle * 180 / Math.PI;
                            if (angle < 0) angle += 360;
                            if (GCodeProduce.DoubleIsError(angle)) GCodeProduce.DataError(3002);
                            posList[k].ICutAbsAngle = Math.Round(angle, 14);

                            // The first point has no incoming segment, so its outgoing segment
                            // stands in as the reference for the Bef angle.
                            if (k == 0)
                            {
                                x1 = posList[k].Pos.X;
                                y1 = posList[k].Pos.Y;
                                x2 = posList[k + 1].Pos.X;
                                y2 = posList[k + 1].Pos.Y;
                            }
                            else
                            {
                                x1 = posList[k - 1].Pos.X;
                                y1 = posList[k - 1].Pos.Y;
                                x2 = posList[k].Pos.X;
                                y2 = posList[k].Pos.Y;
                            }
                            x3 = posList[k].Pos.X;
                            y3 = posList[k].Pos.Y;
                            x4 = posList[k].IVUCutPos.Pos.X;
                            y4 = posList[k].IVUCutPos.Pos.Y;
                            posList[k].ICutRelAngleBef = System.Math.Round(CalAngle(x1, y1, x2, y2, x3, y3, x4, y4), 14);

                            x1 = posList[k].Pos.X;
                            y1 = posList[k].Pos.Y;
                            x2 = posList[k].IVUCutPos.Pos.X;
                            y2 = posList[k].IVUCutPos.Pos.Y;
                            x3 = posList[k].Pos.X;
                            y3 = posList[k].Pos.Y;
                            x4 = posList[k + 1].Pos.X;
                            y4 = posList[k + 1].Pos.Y;
                            posList[k].ICutRelAngleAft = System.Math.Round(CalAngle(x1, y1, x2, y2, x3, y3, x4, y4), 14);
                        }
                        else if (k == posList.Count - 2 && posList[k + 1].Pointtype == PointType.ICutpos)
                        {
                            x1 = posList[k + 1].Pos.X;
                            y1 = posList[k + 1].Pos.Y;
                            x2 = posList[k + 1].IVUCutPos.Pos.X;
                            y2 = posList[k + 1].IVUCutPos.Pos.Y;
                            angle = Math.Round(Math.Atan2(y2 - y1, x2 - x1), 14);
                            angle = angle * 180 / Math.PI;
                            if (angle < 0) angle += 360;
                            if (GCodeProduce.DoubleIsError(angle)) GCodeProduce.DataError(3001);
                            posList[k + 1].ICutAbsAngle = Math.Round(angle, 14);

                            x1 = posList[k].Pos.X;
                            y1 = posList[k].Pos.Y;
                            x2 = posList[k + 1].Pos.X;
                            y2 = posList[k + 1].Pos.Y;
                            x3 = posList[k + 1].Pos.X;
                            y3 = posList[k + 1].Pos.Y;
                            x4 = posList[k + 1].IVUCutPos.Pos.X;
                            y4 = posList[k + 1].IVUCutPos.Pos.Y;
                            posList[k + 1].ICutRelAngleBef = System.Math.Round(CalAngle(x1, y1, x2, y2, x3, y3, x4, y4), 14);
                            posList[k].ICutRelAngleAft = 0;
                        }
                        // LineDis is the plain Euclidean length from this point to the next.
                        // Example: (0,0) to (3,4) stores 5, which is also added to total.
                        double ptx = data.LocusList[i].PosList[j].PosList[k].Pos.X;
                        double pty = data.LocusList[i].PosList[j].PosList[k].Pos.Y;
                        double ptx1 = data.LocusList[i].PosList[j].PosList[k + 1].Pos.X;
                        double pty1 = data.LocusList[i].PosList[j].PosList[k + 1].Pos.Y;
                        double dis = (ptx - ptx1) * (ptx - ptx1) + (pty - pty1) * (pty - pty1);
                        if (dis < 0)
                            dis = 0;
                        double dis1 = System.Math.Sqrt(dis);
                        total += dis1;
                        data.LocusList[i].PosList[j].PosList[k].LineDis = dis1;
                    }
                    // For a path of at least two points that ends on an ICutpos, sets that point's
                    // Bef turn from the final segment and its cut vector; the Count > 1 check
                    // keeps index - 1 valid.
                    if (data.LocusList[i].PosList[j].PosList.Count > 1 && data.LocusList[i].PosList[j].PosList[data.LocusList[i].PosList[j].PosList.Count - 1].Pointtype == PointType.ICutpos)
                    {
                        int index = data.LocusList[i].PosList[j].PosList.Count - 1;

                        double prevx = data.LocusList[i].PosList[j].PosList[index - 1].Pos.X;
                        double prevy = data.LocusList[i].PosList[j].PosList[index - 1].Pos.Y;
                        double curx = data.LocusList[i].PosList[j].PosList[index].Pos.X;
                        double cury = data.LocusList[i].PosList[j].PosList[index].Pos.Y;

                        double x1 = data.LocusList[i].PosList[j].PosList[index].Pos.X;
                        double y1 = data.LocusList[i].PosList[j].PosList[index].Pos.Y;
                        double x2 = data.LocusList[i].PosList[j].PosList[index].IVUCutPos.Pos.X;
                        double y2 = data.LocusList[i].PosList[j].PosList[index].IVUCutPos.Pos.Y;
                        data.LocusList[i].PosList[j].PosList[index].ICutRelAngleBef = System.Math.Round(CalAngle(prevx, prevy, curx, cury, x1, y1, x2, y2), 14);
                    }
                }
            }

            // Totals overwrite the previous values on the data object; they are not added to them.
            data.NumOfICut = tmpNumOfICut;
            data.NumOfPunch = tmpNumOfPunch;
            data.DisOfLocus = total;
            data.Dis_PTP = dis_PTP;
        }
    }
}
