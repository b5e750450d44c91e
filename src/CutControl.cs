/*
 * Holds two plain data records for G-code batches and motion targets, and turns a list of 3D shape
 * points into a sampled cubic B-spline polyline. Each GetCurve constructor does all the work in a
 * fixed order. It stores raw segment lengths in Lines, drops adjacent duplicate points into
 * ShapePoints and builds a clamped knot vector from them. It then gets control points, either by
 * solving a tridiagonal system or by reusing the points with doubled ends, and samples every knot
 * span with de Boor evaluation into BSplinePoints. Each step reads the fields the previous step
 * filled, so the order cannot change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using adtoCommon;
using AdToModbus;
using System.Timers;
using System.Windows.Forms;
using System.Linq;

namespace CutControl
{
    public class GcodeBuffer
    {
        public int BedIndex;//床号
        public int LocusIndex;//轨迹序号
        public List<string> gcode = new List<string>();
    }

    public class MoveRealTimeData
    {
        public int TargetPos_pulse = 0;
        public double TargetPos = 0;

        public double Speed = 0;
        public double Acc = 0;
        public double Dec = 0;
    }

    /// <summary>
    /// Each instance is single-use: the result is built in the constructor from private working
    /// lists, and callers read only BSplinePoints afterwards.
    /// </summary>
    class GetCurve//得到B样条曲线
    {
        /// <summary>
        /// GetBSplinePnts divides each segment's rounded length by this value to get its sample
        /// count, so a larger value gives fewer points per segment.
        /// </summary>
        public double DRAW_BSPLINE_STEP = 60.0; //预设的每个B样条曲线段画直线的条数，越大绘制效果越好。

        /// <summary>
        /// Scratch array for GetdeBoorValue; PointXYZ is a value type, so its four elements are
        /// edited in place and overwritten by every call.
        /// </summary>
        PointXYZ[] points = new PointXYZ[4];//de boor 计算中的点 
        /// <summary>
        /// Clamped knot vector with m + 6 entries for m kept shape points: four 0.0 values, m − 2
        /// interior values, then four 1.0 values.
        /// </summary>
        ArrayList NodeVector = new ArrayList();//编号向量

        ArrayList ShapePoints = new ArrayList();   //型值点
        /// <summary>
        /// Holds m + 2 boxed points, two more than ShapePoints, which matches a cubic spline over m
        /// + 6 knots.
        /// </summary>
        ArrayList ControlPoints = new ArrayList(); //控制点
        public ArrayList BSplinePoints = new ArrayList();   //B样条曲线点列
        /// <summary>
        /// Measured on the raw input before duplicates are dropped; GetBSplinePnts reads entry i −
        /// 3 for span i.
        /// </summary>
        List<double> Lines = new List<double>();   //相邻型值点距离

        /// <summary>
        /// Leaves BSplinePoints empty when fewer than three points are passed; otherwise runs the
        /// pipeline, with GetControlPnts solving for the control points.
        /// </summary>
        public GetCurve(ArrayList ShapePoints, double curveprecision)
        {
            DRAW_BSPLINE_STEP = curveprecision;
            if (BSplinePoints.Count != 0)
            {
                BSplinePoints.Clear();
            }

            if (ShapePoints.Count < 3)
            { return; }
            Lines.Clear();
            // Each entry is the straight distance between input points n and n + 1, e.g. (0,0,0)
            // to (3,4,0) gives 5.
            for (int n = 0; n < ShapePoints.Count - 1; n++)
            {
                PointXYZ p1 = (PointXYZ)ShapePoints[n];
                PointXYZ p2 = (PointXYZ)ShapePoints[n + 1];
                double dis = Math.Sqrt((p1.x - p2.x) * (p1.x - p2.x) + (p1.y - p2.y) * (p1.y - p2.y) + (p1.z - p2.z) * (p1.z - p2.z));
                Lines.Add(dis);
            }
            GetShapePoints(ShapePoints);
            GetNodeVector();
            GetControlPnts();
            GetBSplinePnts();
        }
        /// <summary>
        /// Same pipeline as the other constructor, but GetControlPnts2222 is used, so no linear
        /// system is solved.
        /// </summary>
        public GetCurve(ArrayList ShapePoints, int curveprecision,int type)
        {
            DRAW_BSPLINE_STEP = curveprecision;
            if (BSplinePoints.Count != 0)
            {
                BSplinePoints.Clear();
            }

            if (ShapePoints.Count < 3)
            { return; }
            Lines.Clear();
            for (int n = 0; n < ShapePoints.Count - 1; n++)
            {
                PointXYZ p1 = (PointXYZ)ShapePoints[n];
                PointXYZ p2 = (PointXYZ)ShapePoints[n + 1];
                double dis = Math.Sqrt((p1.x - p2.x) * (p1.x - p2.x) + (p1.y - p2.y) * (p1.y - p2.y) + (p1.z - p2.z) * (p1.z - p2.z));
                Lines.Add(dis);
            }
            GetShapePoints(ShapePoints);
            GetNodeVector();
            GetControlPnts2222();
            GetBSplinePnts();
        }

        /// <summary>
        /// Skips any point equal in x, y and z to the point just before it, so A, A, B keeps A, B,
        /// while a non-adjacent repeat such as A, B, A stays; always returns true.
        /// </summary>
        bool GetShapePoints(ArrayList ShapePoint)
        {
            if (ShapePoints.Count != 0)
            {
                ShapePoints.Clear();
            }
            PointXYZ ps, pe;
            for (int a = 0; a < ShapePoint.Count; a++)
            {
                pe = (PointXYZ)ShapePoint[a];
                if (a > 0)
                {
                    ps = (PointXYZ)ShapePoint[a - 1];
                    pe = (PointXYZ)ShapePoint[a];

                    if (((ps.x != pe.x) || (ps.y != pe.y)) || ((ps.z != pe.z)))//相邻重复点处理
                        ShapePoints.Add(ShapePoint[a]);
                }
                else
                    ShapePoints.Add(ShapePoint[a]);
            }
            return true;
        }
        /// <summary>
        /// Weights each gap by the square root of its length, then places the interior knots at the
        /// running share of the total. Example: three points with gaps 1 and 4 give weights 1 and
        /// 2, sum 3, and knots 0,0,0,0,1/3,1,1,1,1.
        /// </summary>
        void GetNodeVector()
        {
            if (NodeVector.Count != 0)
            {
                NodeVector.Clear();
            }

            int m = ShapePoints.Count;

            ArrayList Dist = new ArrayList();//存放相邻型值点距离
            Dist.Clear();

            double sum = 0;
            for (int i = 0; i < m - 1; i++)
            {
                PointXYZ sp = (PointXYZ)ShapePoints[i];
                PointXYZ ep = (PointXYZ)ShapePoints[i + 1];
                double m_x = sp.x;
                double m_nx = ep.x;
                double m_y = sp.y;
                double m_ny = ep.y;
                double m_z = sp.z;
                double m_nz = ep.z;
                // The fourth root of the squared length is the square root of the distance.
                double d = Math.Sqrt(Math.Sqrt(Math.Pow(m_x - m_nx, 2) + Math.Pow(m_y - m_ny, 2) + Math.Pow(m_z - m_nz, 2)));

                Dist.Add(d);
                sum += d;
            }

            for (int i = 0; i < 4; i++)
            {
                NodeVector.Add(0.0);
            }
            double a;
            // Only the first m − 2 weights are accumulated here; the last weight still counts in
            // sum, and its knot is the first 1.0 added below.
            for (int i = 4; i < m + 2; i++)
            {
                double tag = (double)NodeVector[i - 1];
                double d = (double)Dist[i - 4];
                a = tag + (d / sum);
                NodeVector.Add(a);
            }
            for (int i = m + 2; i < m + 6; i++)
            {
                NodeVector.Add(1.0);
            }
        }
        void GetControlPnts2222()
        {
            if (ControlPoints.Count != 0)
            {
                ControlPoints.Clear();
            }
            // This copies the list and repeats the first and last shape points, so the control
            // polygon has m + 2 points to match the knot vector. The shape points then serve as
            // the control polygon without any solve.
            ControlPoints = new ArrayList(ShapePoints);
            ControlPoints.Insert(0, ShapePoints[0]);
            ControlPoints.Add(ShapePoints[ShapePoints.Count - 1]);
        }
        /// <summary>
        /// Builds an (n + 2)-row tridiagonal system for the control points and solves it with the
        /// Thomas algorithm for x, y and z together. Rows 0 and n + 1 set the end control points to
        /// the first and last shape points. Rows 1 and n set the second derivative at each end to
        /// zero, and each middle row makes the curve at knot i + 3 equal shape point i.
        /// </summary>
        void GetControlPnts()
        {
            if (ControlPoints.Count != 0)
            {
                ControlPoints.Clear();
            }

            int n = ShapePoints.Count;

            ArrayList alpha = new ArrayList();
            ArrayList beta = new ArrayList();
            ArrayList gama = new ArrayList();

            PointXYZ avg;
            avg.x = 0;
            avg.y = 0;
            avg.z = 0;
            // Pre-fills n + 2 zero points so the solve below can replace entries by index.
            for (int i = 0; i < n + 2; i++)
            {
                ControlPoints.Add(avg);
            }

            // a, c and b are the three nonzero cubic basis values at knot i + 3, stored as alpha,
            // beta and gama; c is 1 − a − b, so each triple sums to 1.
            for (int i = 0; i < n; i++)
            {
                double t_i = (double)NodeVector[i + 1];
                double t_i1 = (double)NodeVector[i + 2];
                double t_i2 = (double)NodeVector[i + 3];
                double t_i3 = (double)NodeVector[i + 4];
                double t_i4 = (double)NodeVector[i + 5];
                double t1 = t_i3 - t_i2;
                double t2 = t_i3 - t_i1;
                double t3 = t_i3 - t_i;

                double t4 = t_i2 - t_i1;
                double t5 = t_i4 - t_i1;

                double a = (t1 * t1) / (t2 * t3);
                double b = (t4 * t4) / (t5 * t2);
                double c = (1 - a - b);
                alpha.Add(a);
                beta.Add(c);
                gama.Add(b);
            }

            ArrayList a1 = new ArrayList();
            ArrayList b1 = new ArrayList();
            ArrayList c1 = new ArrayList();
            ArrayList f1 = new ArrayList();
            ArrayList A = new ArrayList();
            ArrayList Z = new ArrayList();

            double a2 = 6;
            // Row 1 reads 6·P0 + b2·P1 + c2·P2 = 0, the scaled second derivative at the start; its
            // three coefficients sum to zero. a3, b3 and c3 build the same condition at the end
            // for row n.
            double b2 = 6 * (2 * (double)NodeVector[0] - (double)NodeVector[4] - (double)NodeVector[5]) / ((double)NodeVector[5] - (double)NodeVector[0]);
            double c2 = 6 * ((double)NodeVector[4] - (double)NodeVector[0]) / ((double)NodeVector[5] - (double)NodeVector[0]);
            double b3 = 6 * ((double)NodeVector[n + 1] + (double)NodeVector[n] - 2 * (double)NodeVector[n + 4]) / ((double)NodeVector[n + 4] - (double)NodeVector[n]);
            double a3 = 6 * ((double)NodeVector[n + 4] - (double)NodeVector[n + 1]) / ((double)NodeVector[n + 4] - (double)NodeVector[n]);
            double c3 = 6;

            // a1 is the sub-diagonal, b1 the diagonal, c1 the super-diagonal and f1 the right-hand
            // side; row 0 reads P0 = first shape point.
            a1.Add(0.0);
            b1.Add(1.0);
            c1.Add(0.0);
            f1.Add(ShapePoints[0]);
            a1.Add(a2);
            b1.Add(b2);
            c1.Add(c2);
            f1.Add(avg);

            for (int i = 1; i < n - 1; i++)
            {
                a1.Add(alpha[i]);
                b1.Add(beta[i]);
                c1.Add(gama[i]);
                f1.Add(ShapePoints[i]);
            }
            a1.Add(a3);
            b1.Add(b3);
            c1.Add(c3);
            f1.Add(avg);
            a1.Add(0.0);
            b1.Add(1.0);
            c1.Add(0.0);
            f1.Add(ShapePoints[n - 1]);

            PointXYZ pm, pn, pm1, pm2, pm3;
            // pn and pm2 are assigned only under conditions in the loop, so they start at zero for
            // definite assignment; the i >= 3 and i <= n − 4 guards keep those zeros out of the
            // comparisons.
            pn.x = 0;
            pn.y = 0;
            pn.z = 0;
            pm2.x = 0;
            pm2.y = 0;
            pm2.z = 0;

            // Rewrites middle row i + 1 when shape point i repeats a point two places away. Equal
            // to point i − 2 (from i = 3) gives sub 0.5, diagonal 0.5, super 0; equal to point i +
            // 2 gives 0, 0.5, 0.5. b1 receives c_ii and c1 receives b_ii.
            for (int i = 1; i <= n - 2; i++)
            {

                {
                    pm = (PointXYZ)ShapePoints[i];

                    if (i > 1) pn = (PointXYZ)ShapePoints[i - 2];
                    pm1 = (PointXYZ)ShapePoints[i + 1];
                    if (i <= n - 4) pm2 = (PointXYZ)ShapePoints[i + 2];
                    pm3 = (PointXYZ)ShapePoints[i - 1];

                    if ((i >= 3) && (pm.x == pn.x) && (pm.y == pn.y) && (pm.z == pn.z))//pm[i - 2]  = pm[i]
                    {
                        double a_ii = 0.5;
                        double b_ii = 0;
                        double c_ii = 0.5;
                        // RemoveAt followed by Insert at the same index replaces that entry.
                        a1.RemoveAt(i + 1);
                        a1.Insert(i + 1, a_ii);
                        b1.RemoveAt(i + 1);
                        b1.Insert(i + 1, c_ii);
                        c1.RemoveAt(i + 1);
                        c1.Insert(i + 1, b_ii);
                    }
                    else if ((pm.x == pm1.x) && (pm.y == pm1.y) && (pm.z == pm1.z) && ((pm.x == pm3.x) && (pm.y == pm3.y)) && (pm.z == pm3.z)) //pm[i - 1] == pm[i] == pm[i + 1]
                    {
                        double a_ii = 0;
                        double b_ii = 0;
                        double c_ii = 1;
                        a1.RemoveAt(i + 1);
                        a1.Insert(i + 1, a_ii);
                        b1.RemoveAt(i + 1);
                        b1.Insert(i + 1, c_ii);
                        c1.RemoveAt(i + 1);
                        c1.Insert(i + 1, b_ii);
                    }
                    else if ((i <= n - 4) && (pm.x == pm2.x) && (pm.y == pm2.y) && (pm.z == pm2.z))//pm[i] = pm[i + 2]
                    {
                        double a_ii = 0;
                        double b_ii = 0.5;
                        double c_ii = 0.5;
                        a1.RemoveAt(i + 1);
                        a1.Insert(i + 1, a_ii);
                        b1.RemoveAt(i + 1);
                        b1.Insert(i + 1, c_ii);
                        c1.RemoveAt(i + 1);
                        c1.Insert(i + 1, b_ii);
                    }
                    else if ((i <= n - 3) && (pm.x == pm1.x) && (pm.y == pm1.y) && (pm.z == pm1.z) && ((pm.x == pm3.x) && (pm.y == pm3.y)) && (pm.z == pm3.z))//pm[i-1] == pm[i] == pm[i + 1]
                    {
                        double a_ii = 0;
                        double b_ii = 0.5;
                        double c_ii = 0.5;
                        a1.RemoveAt(i + 1);
                        a1.Insert(i + 1, a_ii);
                        b1.RemoveAt(i + 1);
                        b1.Insert(i + 1, c_ii);
                        c1.RemoveAt(i + 1);
                        c1.Insert(i + 1, b_ii);
                    }
                }

            }

            // Forward elimination: A holds the reduced diagonal and Z the super-diagonal divided
            // by it, starting with A[0] = b1[0] and Z[0] = c1[0] / A[0].
            double tmp;
            double tmp1 = (double)c1[0];
            A.Add(b1[0]);//A[0]
            tmp = (double)A[0];
            double tmp2 = tmp1 / tmp;//A[0]

            int n4 = n + 1;
            Z.Add(tmp2);//Z[0]

            for (int i = 1; i < n4; i++)
            {
                double a_ii = (double)a1[i];
                double b_ii = (double)b1[i];
                double c_ii = (double)c1[i];
                double z = (double)Z[i - 1];
                tmp = b_ii - a_ii * z;
                A.Add(tmp);//A[i]
                tmp = (double)A[i];
                Z.Add(c_ii / tmp);//Z[i]
            }
            // The last row has no super-diagonal, so only A[n + 1] is computed and no Z entry.
            double aa_ii = (double)b1[n4];
            double bb_ii = (double)a1[n4];
            double zz = (double)Z[n4 - 1];
            tmp = aa_ii - bb_ii * zz;
            A.Add(tmp);//A[n + 1]

            ArrayList U = new ArrayList();
            ArrayList V = new ArrayList();
            ArrayList W = new ArrayList();
            U.Clear();
            V.Clear();
            W.Clear();

            // Forward substitution per coordinate: U[i] = (f[i] − a1[i]·U[i − 1]) / A[i]; rows 1
            // and n have a zero right side, so only the elimination term remains.
            PointXYZ p = (PointXYZ)f1[0];
            tmp = (double)A[0];
            double U_T = p.x / tmp;
            double V_T = p.y / tmp;
            double W_T = p.z / tmp;
            U.Add(U_T);
            V.Add(V_T);
            W.Add(W_T);

            for (int i = 1; i <= n4; i++)
            {
                p = (PointXYZ)f1[i];

                double bb_i = (double)a1[i];
                double U_T_1 = (double)U[i - 1];
                double V_T_1 = (double)V[i - 1];
                double W_T_1 = (double)W[i - 1];

                tmp = (double)A[i];
                U_T = (p.x - bb_i * U_T_1) / tmp;
                U.Add(U_T);

                V_T = (p.y - bb_i * V_T_1) / tmp;
                V.Add(V_T);

                W_T = (p.z - bb_i * W_T_1) / tmp;
                W.Add(W_T);
            }

            double x_T, y_T, z_T;

            // Back substitution starts from the last unknown, which is U[n + 1]; each earlier
            // control point is then U[i] − Z[i] times the next one. Boxed PointXYZ values are
            // swapped by index rather than edited.
            x_T = (double)U[n4];
            y_T = (double)V[n4];
            z_T = (double)W[n4];
            avg.x = x_T;
            avg.y = y_T;
            avg.z = z_T;
            ControlPoints.Insert(n4, avg);
            ControlPoints.RemoveAt(n4 + 1);

            for (int i = n4 - 1; i >= 0; i--)
            {
                x_T = (double)U[i];
                y_T = (double)V[i];
                z_T = (double)W[i];
                double zz3 = (double)Z[i];

                PointXYZ k = (PointXYZ)ControlPoints[i + 1];

                avg.x = x_T - zz3 * k.x;
                avg.y = y_T - zz3 * k.y;
                avg.z = z_T - zz3 * k.z;
                ControlPoints.RemoveAt(i);
                ControlPoints.Insert(i, avg);
            }
        }
        /// <summary>
        /// Evaluates the cubic spline at t in knot span i, with t between knots i and i + 1.
        /// Control points i − 3 to i are copied into points, and three rounds of linear blends fold
        /// them toward points[0], which is the result. i must lie from 3 to ControlPoints.Count −
        /// 1.
        /// </summary>
        PointXYZ GetdeBoorValue(int i, double t)
        {
            const int p = 3;
            PointXYZ av;
            for (int k = i - p, j = 0; k <= i; k++)
            {
                av = (PointXYZ)ControlPoints[k];
                points[j].x = av.x;
                points[j].y = av.y;
                points[j].z = av.z;
                j++;
            }
            double a, b, c;
            for (int r = 1; r <= p; r++)
            {

                for (int k = i - p, j = 0; k <= i - r; k++)
                {
                    b = (double)NodeVector[k + r];
                    c = (double)NodeVector[k + p + 1];
                    // Blend weight for this round: it is 0 when t equals knot k + r and 1 when t
                    // equals knot k + 4.
                    a = (t - b) / (c - b);

                    points[j].x = (1 - a) * points[j].x + a * points[j + 1].x;
                    points[j].y = (1 - a) * points[j].y + a * points[j + 1].y;
                    points[j].z = (1 - a) * points[j].z + a * points[j + 1].z;
                    j++;

                }
            }
            PointXYZ pt = points[0];
            return pt;

        }
        /// <summary>
        /// Walks spans 3 to n − 1, one per pair of adjacent kept shape points. Each span is sampled
        /// from its start knot, so each span's end is supplied by the next span's first sample and
        /// the curve's end is appended last.
        /// </summary>
        void GetBSplinePnts()
        {
            int n;
            n = ControlPoints.Count;
            PointXYZ avg, tmp;
            double t_e, t_s;
            for (int i = 3; i <= n - 1; i++)
            {
                t_e = (double)NodeVector[i + 1];
                t_s = (double)NodeVector[i];

                double step = 0;
                double line = DRAW_BSPLINE_STEP;
                // The sample count is (rounded-down length + 1) / DRAW_BSPLINE_STEP. Length 120.7
                // with step 60 gives 121 / 60 ≈ 2.02, so two samples at t_s and t_s + width /
                // 2.02. Length 10 gives 11 / 60 ≈ 0.18, so the j loop never runs and that span
                // adds no point. Without a matching length, line becomes 1 and one sample is
                // taken.
                if (i - 3 >= 0 && i - 3 < Lines.Count)
                    line = (int)Lines[i - 3] + 1;
                line = line / DRAW_BSPLINE_STEP;

                step = (t_e - t_s) / line;
                // A zero-width knot span is skipped, because t would not advance.
                if (step == 0) continue;
                double t2 = t_s;
                for (int j = 1; j <= line; j++)
                {
                    tmp = GetdeBoorValue(i, t2);
                    avg.x = tmp.x;
                    avg.y = tmp.y;
                    avg.z = tmp.z;
                    BSplinePoints.Add(avg);
                    t2 = t2 + step;
                }
            }
            // Evaluates the last span at knot n, which is 1.0, giving the final control point;
            // with clamped knots this is the last shape point.
            tmp = GetdeBoorValue(n - 1, (double)NodeVector[n]);
            avg.x = tmp.x;
            avg.y = tmp.y;
            avg.z = tmp.z;
            BSplinePoints.Add(avg);//曲线终点
        }
    }
}
