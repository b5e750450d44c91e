/*
 * Post-processes an OneCutData in place, walking every OnePosList of every OneLocus and editing
 * its point list. The passes remove small back-and-forth jitter, smooth runs of short gentle-turn
 * points, refit such runs to circular arcs, split closed outer contours at convex corners with an
 * overshoot, set curvature radii, and turn notch shapes into ICutpos points. They share the
 * geometry helpers turnAt, circle3, disToSegment and beyond. Curve starts numbering after the
 * highest SplineIndex already present, and dealQuLv only thins points that an earlier pass marked
 * IsSpline.
 */
using System;
using System.Collections.Generic;

namespace CutControl
{
    partial class FileReader
    {
        #region 单位、距离
        /// <summary>
        /// 设置中的裁床文件单位名称（单位选择对话框用）
        /// </summary>
        private static string userUnit
        {
            get
            {
                // Any unit other than the three listed falls to the default name, so MM_10 and
                // unexpected enum values give the same text.
                switch (MachineParaList.CutDataUnit)
                {
                    case CutDataUnit_Enum.Inch_10: return Language.Other_FileReader_Inch_10;
                    case CutDataUnit_Enum.MM_100: return Language.Other_FileReader_MM_100;
                    case CutDataUnit_Enum.Inch_100: return Language.Other_FileReader_Inch_100;
                    default: return Language.Other_FileReader_MM_10;
                }
            }
        }

        public static double Dis(double x1, double y1, double x2, double y2)
        {
            // Wraps MathHelper.Dis so callers can pass raw coordinates instead of Point values.
            return MathHelper.Dis(new Point(x1, y1), new Point(x2, y2));
        }

        //a→b→c 在 b 点的转角（逆时针为正）
        private static double turnAt(Point a, Point b, Point c)
        {
            // Passes the two segments a→b and b→c to CalAngle; callers compare the result with
            // degree thresholds such as 179.
            return CalAngle(a.X, a.Y, b.X, b.Y, b.X, b.Y, c.X, c.Y);
        }

        //点 p 到线段 ab 的距离
        private static double disToSegment(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
            // t is the projection of p onto ab as a fraction of its length, clamped to [0,1] so
            // the nearest point stays on the segment; a zero-length segment gives t = 0, the
            // distance to a. Example: p=(1,1), a=(0,0), b=(2,0) gives len2=4, t=0.5, foot (1,0),
            // distance 1.
            double t = len2 <= 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            return Dis(p.X, p.Y, a.X + t * dx, a.Y + t * dy);
        }

        //过三点的圆，三点共线时返回 false
        private static bool circle3(Point a, Point b, Point c, out double cx, out double cy, out double r)
        {
            // d is zero when the three points are collinear, and is the shared denominator of the
            // circumcentre formulas below.
            double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            // The outputs are set before the early return, so a collinear call still yields centre
            // (0,0) and radius MAXQULV, the straight-line value.
            cx = cy = 0; r = LocusPos.MAXQULV;
            if (Math.Abs(d) < 1e-9) return false;
            double a2 = a.X * a.X + a.Y * a.Y, b2 = b.X * b.X + b.Y * b.Y, c2 = c.X * c.X + c.Y * c.Y;
            // Worked example: a=(0,0), b=(1,1), c=(2,0) gives d=-4, cx=-4/-4=1, cy=0/-4=0, and
            // r=1.
            cx = (a2 * (b.Y - c.Y) + b2 * (c.Y - a.Y) + c2 * (a.Y - b.Y)) / d;
            cy = (a2 * (c.X - b.X) + b2 * (a.X - c.X) + c2 * (b.X - a.X)) / d;
            r = Dis(cx, cy, a.X, a.Y);
            return true;
        }

        private static LocusPos newPos(double x, double y)
        {
            LocusPos p = new LocusPos();
            p.Pos.X = x;
            p.Pos.Y = y;
            return p;
        }

        //a→b 方向上越过 b 点 len 处的新点
        private static LocusPos beyond(Point a, Point b, double len)
        {
            double d = MathHelper.Dis(a, b);
            // Moves len past b along the unit direction a→b; a=(0,0), b=(10,0), len=2 gives
            // (12,0). Coincident points return a copy of b.
            return d <= 0 ? newPos(b.X, b.Y) : newPos(b.X + (b.X - a.X) / d * len, b.Y + (b.Y - a.Y) / d * len);
        }
        #endregion

        #region 波浪纹
        /// <summary>
        /// 去除波浪纹：两个相邻的普通点若转角方向相反、都不小于 BoLangWenCalMinAngle，且两点间距
        /// 小于 TooSmallLine（一来一回的小抖动），则两点合并为其中点。首尾点不动。
        /// </summary>
        private static void romoveBoLangWen(OneCutData data)
        {
            if (data == null) return;
            foreach (OneLocus locus in data.LocusList)
                foreach (OnePosList part in locus.PosList)
                {
                    List<LocusPos> pts = part.PosList;
                    // k stops at Count-3 so pts[k-1] and pts[k+2] exist; the first and last points
                    // never merge, and lists with fewer than four points are skipped.
                    for (int k = 1; k < pts.Count - 2; k++)
                    {
                        if (pts[k].Pointtype != PointType.Locuspos || pts[k + 1].Pointtype != PointType.Locuspos) continue;
                        if (MathHelper.Dis(pts[k].Pos, pts[k + 1].Pos) >= MachineParaList.TooSmallLine) continue;
                        double a1 = turnAt(pts[k - 1].Pos, pts[k].Pos, pts[k + 1].Pos);
                        double a2 = turnAt(pts[k].Pos, pts[k + 1].Pos, pts[k + 2].Pos);
                        // The product test needs strictly opposite turns, so a zero turn at either
                        // point never counts as a wave.
                        if (a1 * a2 >= 0 || Math.Abs(a1) < MachineParaList.BoLangWenCalMinAngle || Math.Abs(a2) < MachineParaList.BoLangWenCalMinAngle) continue;
                        // The merged point keeps pts[k]'s object and attributes; only pts[k+1] is
                        // removed.
                        pts[k].Pos.X = (pts[k].Pos.X + pts[k + 1].Pos.X) / 2;
                        pts[k].Pos.Y = (pts[k].Pos.Y + pts[k + 1].Pos.Y) / 2;
                        pts.RemoveAt(k + 1);
                        //合并后的点与前一点可能又组成波浪纹
                        k = Math.Max(0, k - 2);
                    }
                }
        }
        #endregion

        #region 样条、弧线拟合
        //k 点是否属于曲线：普通点，转角不大于 SplineCalMaxAngle，两侧线段都短于直线判定距离
        private static bool isCurvePos(List<LocusPos> pts, int k)
        {
            // Callers keep 1 ≤ k ≤ Count-2 so both neighbours exist; any point that is not a plain
            // Locuspos breaks a curve.
            return pts[k].Pointtype == PointType.Locuspos
                && Math.Abs(turnAt(pts[k - 1].Pos, pts[k].Pos, pts[k + 1].Pos)) <= MachineParaList.SplineCalMaxAngle
                && MathHelper.Dis(pts[k - 1].Pos, pts[k].Pos) < MachineParaList.IsLine_MinDis
                && MathHelper.Dis(pts[k].Pos, pts[k + 1].Pos) < MachineParaList.IsLine_MinDis;
        }

        /// <summary>
        /// 样条平滑：连续两个以上的曲线点（见 isCurvePos）组成一段曲线，曲线内的点移到均匀三次
        /// B 样条在该点的位置 (P[k-1]+4P[k]+P[k+1])/6，移动量不超过 SplineCalMaxDis；
        /// 曲线上各线段的起点标记 IsSpline，并得到本文件内唯一的 SplineIndex。其它点 IsSpline 清零。
        /// </summary>
        public static void Spline(OneCutData data)
        {
            if (data == null) return;
            int index = 0;
            foreach (OneLocus locus in data.LocusList)
                foreach (OnePosList part in locus.PosList)
                {
                    List<LocusPos> pts = part.PosList;
                    // Clears the flags on every point first, so marks from an earlier run do not
                    // survive on points that are no longer in a curve.
                    foreach (LocusPos p in pts) { p.IsSpline = false; p.SplineIndex = 0; }
                    // s is the index of the first point of the current curve run, or -1 when no
                    // run is open.
                    int s = -1;
                    for (int k = 1; k < pts.Count; k++)
                    {
                        // The last point never counts as a curve point, so an open run is always
                        // flushed on the final iteration.
                        bool curve = k < pts.Count - 1 && isCurvePos(pts, k);
                        if (curve && s < 0) s = k;
                        if (curve || s < 0) continue;
                        // Only runs of two or more points are smoothed. For example, curve points
                        // 3, 4 and 5 with point 6 not curved give s=3 and k=6, a three-point run.
                        if (k - 1 > s)
                        {
                            index++;
                            Point[] np = new Point[k - s];
                            for (int i = s; i < k; i++)
                            {
                                // Positions come from the unmoved neighbours and go into np first.
                                // Writing them straight back would feed already smoothed points
                                // into the next point's average.
                                double x = (pts[i - 1].Pos.X + 4 * pts[i].Pos.X + pts[i + 1].Pos.X) / 6;
                                double y = (pts[i - 1].Pos.Y + 4 * pts[i].Pos.Y + pts[i + 1].Pos.Y) / 6;
                                double d = Dis(x, y, pts[i].Pos.X, pts[i].Pos.Y);
                                // f caps the move at SplineCalMaxDis: a wanted move of 0.5 with a
                                // limit of 0.2 gives f=0.4, a 0.2 move in the same direction. A
                                // zero move keeps f=1 and avoids dividing by zero.
                                double f = d > MachineParaList.SplineCalMaxDis ? MachineParaList.SplineCalMaxDis / d : 1;
                                np[i - s] = new Point(pts[i].Pos.X + (x - pts[i].Pos.X) * f, pts[i].Pos.Y + (y - pts[i].Pos.Y) * f);
                            }
                            for (int i = s; i < k; i++) pts[i].Pos = np[i - s];
                            // Marking starts at s-1, the point before the run, so every segment
                            // that touches a smoothed point is flagged. In the example, points 2
                            // to 5 are marked, for segments 2→3 up to 5→6.
                            for (int i = s - 1; i < k; i++) { pts[i].IsSpline = true; pts[i].SplineIndex = index; }
                        }
                        s = -1;
                    }
                }
        }

        /// <summary>
        /// 弧线拟合：从每个点起向后尽量延长一段同向转弯的曲线点，只要全部点到过首、中、尾三点的圆
        /// 的距离都不超过 SplineCalMaxDis（至少 0.01）且半径小于 MAXQULV（每段最多 100 条线段）；有 4 个点以上的段，
        /// 中间点换成该圆弧上间距约 Global.CurveMinDis 的点，段上各线段起点标记 IsSpline 和新的 SplineIndex。
        /// </summary>
        private static void Curve(OneCutData data)
        {
            if (data == null) return;
            // index starts at the highest SplineIndex already set, so new arcs never reuse a
            // number that Spline gave.
            int index = 0;
            foreach (OneLocus locus in data.LocusList)
                foreach (OnePosList part in locus.PosList)
                    foreach (LocusPos p in part.PosList) index = Math.Max(index, p.SplineIndex);
            double tol = Math.Max(MachineParaList.SplineCalMaxDis, 0.01);
            foreach (OneLocus locus in data.LocusList)
                foreach (OnePosList part in locus.PosList)
                {
                    List<LocusPos> pts = part.PosList;
                    // s stops at Count-4 so at least four points remain, the minimum an arc
                    // replacement needs.
                    for (int s = 0; s < pts.Count - 3; s++)
                    {
                        int best = -1;
                        double cx = 0, cy = 0, r = 0, sign = 0;
                        for (int e = s + 2; e < pts.Count && e - s <= 100; e++)
                        {
                            // Each interior point is tested as the span grows; the start point
                            // pts[s] itself need not be a curve point.
                            if (!isCurvePos(pts, e - 1)) break;
                            double a = turnAt(pts[e - 2].Pos, pts[e - 1].Pos, pts[e].Pos);
                            // The first turn fixes the direction, and a straight (zero) turn or a
                            // turn the other way ends the span.
                            if (sign == 0) sign = Math.Sign(a);
                            if (sign == 0 || Math.Sign(a) != sign) break;
                            double x, y, rr;
                            // A collinear or too-flat triple only skips this end point without
                            // breaking, so a longer span may still fit a circle through the start,
                            // the middle index (s+e)/2 and the end.
                            if (!circle3(pts[s].Pos, pts[(s + e) / 2].Pos, pts[e].Pos, out x, out y, out rr) || rr >= LocusPos.MAXQULV) continue;
                            bool fit = true;
                            for (int i = s + 1; i < e && fit; i++)
                                fit = Math.Abs(Dis(x, y, pts[i].Pos.X, pts[i].Pos.Y) - rr) <= tol;
                            // The first misfit ends the search; best keeps the last end point that
                            // fitted.
                            if (!fit) break;
                            best = e; cx = x; cy = y; r = rr;
                        }
                        // Needs at least three segments from s to best; best = -1 also fails this
                        // test.
                        if (best - s < 3) continue;
                        double a0 = Math.Atan2(pts[s].Pos.Y - cy, pts[s].Pos.X - cx);
                        double sweep = Math.Atan2(pts[best].Pos.Y - cy, pts[best].Pos.X - cx) - a0;
                        // Forces the sweep to match the turn direction. Example: a start angle of
                        // 170° and an end angle of -170° give a raw sweep of -340°; a positive
                        // turn adds 360° to get 20°.
                        if (sign > 0 && sweep <= 0) sweep += 2 * Math.PI;
                        if (sign < 0 && sweep >= 0) sweep -= 2 * Math.PI;
                        // The number of segments is the arc length divided by CurveMinDis, at
                        // least 2. Example: a 0.5 rad sweep on r=40 with CurveMinDis 1 gives 20.
                        int nseg = Math.Max(2, (int)Math.Round(Math.Abs(sweep) * r / Global.CurveMinDis));
                        List<LocusPos> arc = new List<LocusPos>();
                        // j runs from 1 to nseg-1, so the original start and end points stay in
                        // place and only new interior points are made.
                        for (int j = 1; j < nseg; j++)
                            arc.Add(newPos(cx + r * Math.Cos(a0 + sweep * j / nseg), cy + r * Math.Sin(a0 + sweep * j / nseg)));
                        // After this swap the old end point sits at index s+nseg.
                        pts.RemoveRange(s + 1, best - s - 1);
                        pts.InsertRange(s + 1, arc);
                        index++;
                        // Marks the starts of the nseg arc segments from pts[s]; the end point is
                        // left for a following arc or unmarked.
                        for (int i = s; i < s + nseg; i++) { pts[i].IsSpline = true; pts[i].SplineIndex = index; }
                        //圆弧终点可作为下一段的起点
                        s += nseg - 1;
                    }
                }
        }
        #endregion

        #region 过切、曲率
        /// <summary>
        /// 转角过切：闭合的外轮廓（非内部线）在需要抬刀的凸角（转角大于 SimpleParaList.RaiseCutAngle，与 G 代码抬刀判断相同，
        /// 转向与轮廓绕向相同；折返的剪口尖及其两侧的点除外）处断开：前一段沿来向越过角点
        /// MachineParaList.RotateGuoQie 后结束，后一段从去向反向延长 RotateGuoQie 处开始，使角部各层布都被切透。
        /// 凹角不过切（会切进布片）。断开后轮廓不再闭合，所以再次调用不会重复过切。有改动时重新计算角度。
        /// </summary>
        private static void dealGuoQie(OneCutData data)
        {
            double g = MachineParaList.RotateGuoQie;
            // A zero or negative overshoot turns the whole pass off.
            if (data == null || g <= 0) return;
            bool changed = false;
            foreach (OneLocus locus in data.LocusList)
                for (int ip = 0; ip < locus.PosList.Count; ip++)
                {
                    OnePosList part = locus.PosList[ip];
                    int m = part.PosList.Count - 1;
                    // A part counts as closed when its first and last points are within 0.01; m is
                    // its number of segments, and internal lines or parts with fewer than three
                    // segments are skipped.
                    if (part.IsNeiBuXian || m < 3 || MathHelper.Dis(part.PosList[0].Pos, part.PosList[m].Pos) > 0.01) continue;
                    // Drops the repeated closing point so that indices wrap modulo m.
                    List<LocusPos> L = part.PosList.GetRange(0, m);
                    double area = 0;
                    // Shoelace sum: twice the signed area, positive for counterclockwise winding.
                    for (int i = 0; i < m; i++)
                        area += L[i].Pos.X * L[(i + 1) % m].Pos.Y - L[(i + 1) % m].Pos.X * L[i].Pos.Y;
                    double[] a = new double[m];
                    for (int i = 0; i < m; i++) a[i] = turnAt(L[(i + m - 1) % m].Pos, L[i].Pos, L[(i + 1) % m].Pos);
                    List<int> corners = new List<int>();
                    for (int i = 0; i < m; i++)
                        if (L[i].Pointtype == PointType.Locuspos && Math.Abs(a[i]) > SimpleParaList.RaiseCutAngle && a[i] * area > 0
                            && Math.Abs(a[i]) < 179 && Math.Abs(a[(i + m - 1) % m]) < 179 && Math.Abs(a[(i + 1) % m]) < 179)
                            corners.Add(i);
                    if (corners.Count == 0) continue;
                    List<OnePosList> parts = new List<OnePosList>();
                    for (int c = 0; c < corners.Count; c++)
                    {
                        int from = corners[c], to = corners[(c + 1) % corners.Count];
                        // Each piece runs from one corner to the next, wrapping past the end. With
                        // m=10 and corners 2 and 7, the pieces cover 2→7 and 7→12, that is 7, 8,
                        // 9, 0, 1, 2. A single corner gives one full loop.
                        if (to <= from) to += m;
                        OnePosList np = new OnePosList();
                        // Only CutDir, ID and IsBiaoJiXian_ShiZi carry over to the new part; its
                        // other fields keep their defaults.
                        np.CutDir = part.CutDir;
                        np.ID = part.ID;
                        np.IsBiaoJiXian_ShiZi = part.IsBiaoJiXian_ShiZi;
                        // The start point lies g before the corner on the line of the outgoing
                        // edge, so the first segment passes through L[from], which is not added
                        // itself.
                        np.PosList.Add(beyond(L[(from + 1) % m].Pos, L[from].Pos, g));
                        for (int i = from + 1; i <= to; i++) np.PosList.Add(L[i % m]);
                        // The end point lies g past the closing corner along the incoming edge.
                        np.PosList.Add(beyond(L[(to - 1) % m].Pos, L[to % m].Pos, g));
                        parts.Add(np);
                    }
                    locus.PosList.RemoveAt(ip);
                    locus.PosList.InsertRange(ip, parts);
                    // Moves past the inserted pieces so they are not examined again in this pass.
                    ip += parts.Count - 1;
                    changed = true;
                }
            if (changed) GetCorner(data);
        }

        //点 k 的曲率半径：取前后离 k 至少 2 倍 CurveMinDis 的点（到不了就取端点）与 k 三点定圆，共线或超过 MAXQULV 时为 MAXQULV
        private static double quLvAt(List<LocusPos> pts, int k)
        {
            // Endpoints have no turn, so they get the straight-line value.
            if (k == 0 || k == pts.Count - 1) return LocusPos.MAXQULV;
            double span = 2 * Global.CurveMinDis;
            // Widens to points at least span away. With CurveMinDis 1 and points 0.5 apart, a
            // steps back four points, so closely spaced points do not give a false tight radius.
            int a = k - 1, b = k + 1;
            while (a > 0 && MathHelper.Dis(pts[a].Pos, pts[k].Pos) < span) a--;
            while (b < pts.Count - 1 && MathHelper.Dis(pts[b].Pos, pts[k].Pos) < span) b++;
            double cx, cy, r;
            if (!circle3(pts[a].Pos, pts[k].Pos, pts[b].Pos, out cx, out cy, out r)) return LocusPos.MAXQULV;
            return Math.Min(r, LocusPos.MAXQULV);
        }

        /// <summary>
        /// 曲率：每点的 QuLv 为该点的曲率半径（见 quLvAt，MAXQULV=10000 表示直线），按半径选曲线速度。
        /// 曲线（IsSpline）上曲率半径不到两侧点一半的孤立普通点，若去掉后轨迹偏移不超过 SplineCalMaxDis，
        /// 视为曲率过大的点去掉，免得它把整段曲线的速度拉低。
        /// </summary>
        private static void dealQuLv(OneCutData data)
        {
            if (data == null) return;
            foreach (OneLocus locus in data.LocusList)
                foreach (OnePosList part in locus.PosList)
                {
                    List<LocusPos> pts = part.PosList;
                    double[] r = new double[pts.Count];
                    // Radii are taken once, before any removal, so every candidate is judged
                    // against the original shape.
                    for (int k = 0; k < pts.Count; k++) r[k] = quLvAt(pts, k);
                    // Goes backwards so that removing pts[k] does not move the points still to be
                    // visited.
                    for (int k = pts.Count - 2; k >= 1; k--)
                    {
                        if (!pts[k].IsSpline || pts[k].Pointtype != PointType.Locuspos) continue;
                        // Example: r[k]=10 with neighbours 30 and 50 gives 20 < 30, so the point
                        // goes if it lies within SplineCalMaxDis of the chord between its
                        // neighbours.
                        if (r[k] * 2 < Math.Min(r[k - 1], r[k + 1]) && disToSegment(pts[k].Pos, pts[k - 1].Pos, pts[k + 1].Pos) <= MachineParaList.SplineCalMaxDis)
                            pts.RemoveAt(k);
                    }
                    // Recomputed after removals, because removing points changes the neighbours
                    // each radius is taken from.
                    for (int k = 0; k < pts.Count; k++) pts[k].QuLv = quLvAt(pts, k);
                }
        }
        #endregion

        #region I 型剪口识别
        /// <summary>
        /// I 型剪口识别（深度在 [minDepth, maxDepth] 内），两种画法：
        /// 轨迹中一去一回的尖（P[k-1]→P[k]→P[k+1]，P[k+1] 回到 P[k-1]）改为 P[k-1] 处的 ICutpos 点、IVUCutPos 为尖点；
        /// 只有两个点的直线，若一端落在某条轮廓（3 点以上的轨迹段）上，就在落点处插入（或与已有点重合时改为）ICutpos 点，
        /// IVUCutPos 为直线另一端，原直线删去（空轨迹由调用者清除）。"重合"、"落在"指距离小于 0.1001。
        /// 最后把首尾相接的轨迹段连起来。
        /// </summary>
        public static void RecognizeIKnife(OneCutData datasave, double maxDepth, double minDepth)
        {
            if (datasave == null) return;
            // Used for "coincides" and "lies on" below; a distance must be strictly less than
            // this.
            const double onLine = 0.1001;
            foreach (OneLocus locus in datasave.LocusList)
                foreach (OnePosList part in locus.PosList)
                    for (int k = part.PosList.Count - 2; k >= 1; k--)
                    {
                        LocusPos b = part.PosList[k - 1], t = part.PosList[k], e = part.PosList[k + 1];
                        double depth = MathHelper.Dis(b.Pos, t.Pos);
                        // All three points must be plain, the path must return to within onLine of
                        // its start, and the depth b→t must be within the range.
                        if (b.Pointtype != PointType.Locuspos || t.Pointtype != PointType.Locuspos || e.Pointtype != PointType.Locuspos
                            || MathHelper.Dis(b.Pos, e.Pos) >= onLine || depth < minDepth || depth > maxDepth) continue;
                        b.Pointtype = PointType.ICutpos;
                        b.IVUCutPos.Pos.X = t.Pos.X;
                        b.IVUCutPos.Pos.Y = t.Pos.Y;
                        // Removes the tip and the return point; the extra decrement below skips
                        // the triple that would contain the new ICutpos point, which would fail
                        // the type test anyway.
                        part.PosList.RemoveRange(k, 2);
                        k--;
                    }
            foreach (OneLocus locus in datasave.LocusList)
                for (int ip = 0; ip < locus.PosList.Count; ip++)
                {
                    List<LocusPos> cut = locus.PosList[ip].PosList;
                    // Only two-point lines made of plain points are candidates.
                    if (cut.Count != 2 || cut[0].Pointtype != PointType.Locuspos || cut[1].Pointtype != PointType.Locuspos) continue;
                    double depth = MathHelper.Dis(cut[0].Pos, cut[1].Pos);
                    if (depth < minDepth || depth > maxDepth) continue;
                    bool done = false;
                    foreach (OneLocus owner in datasave.LocusList)
                    {
                        foreach (OnePosList line in owner.PosList)
                        {
                            List<LocusPos> pts = line.PosList;
                            // pts.Count > 2 limits the search to contours, so the candidate line
                            // can never match itself.
                            for (int k = 0; k < pts.Count - 1 && pts.Count > 2 && !done; k++)
                                for (int end = 0; end < 2 && !done; end++)
                                {
                                    // Each end is tried as the attachment point, end 0 first; the
                                    // other end becomes the tip.
                                    Point on = cut[end].Pos, tip = cut[1 - end].Pos;
                                    if (disToSegment(on, pts[k].Pos, pts[k + 1].Pos) >= onLine) continue;
                                    LocusPos ic;
                                    // Snaps to an existing vertex within onLine. Otherwise a new
                                    // point is inserted at the line end's own coordinates, not at
                                    // its projection onto the segment.
                                    if (MathHelper.Dis(on, pts[k].Pos) < onLine) ic = pts[k];
                                    else if (MathHelper.Dis(on, pts[k + 1].Pos) < onLine) ic = pts[k + 1];
                                    else { ic = newPos(on.X, on.Y); pts.Insert(k + 1, ic); }
                                    ic.Pointtype = PointType.ICutpos;
                                    ic.IVUCutPos.Pos.X = tip.X;
                                    ic.IVUCutPos.Pos.Y = tip.Y;
                                    done = true;
                                }
                            if (done) break;
                        }
                        if (done) break;
                    }
                    // Only lines that attached somewhere are removed; ip-- keeps the next line
                    // from being skipped.
                    if (done) { locus.PosList.RemoveAt(ip); ip--; }
                }
            RecognizeIKnife(datasave);
        }
        #endregion
    }
}
