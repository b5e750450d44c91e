/*
 * Plane geometry helpers on WPF Point values: the angle between two direction vectors, the
 * distance between two points, and the crossing point of two segments or of the lines through
 * them. None of them throws on degenerate input. Angle and distance return 0 when a length is zero
 * or when GCodeProduce.DoubleIsError flags a value, and the intersection methods return false when
 * the lines are parallel.
 */
using System.Windows;

namespace CutControl
{
    public class MathHelper
    {
        /// <summary>
        /// Returns, through Angle, the unsigned angle in radians (0 to π) between vector
        /// First→Second and vector Third→Forth, as the arccosine of their dot product over the
        /// product of their lengths. For example, (0,0)→(1,0) against (0,0)→(0,1) gives a=0 and
        /// C=1, so Angle is Acos(0)=π/2. A zero-length vector makes C 0, which gives an angle of 0.
        /// </summary>
        public static void SolvingAngle(Point FirstPos, Point SecondPos, Point ThirdPos, Point ForthPos, ref double Angle)
        {
            double a = (SecondPos.X - FirstPos.X) * (ForthPos.X - ThirdPos.X) + (SecondPos.Y - FirstPos.Y) * (ForthPos.Y - ThirdPos.Y);
            double A = (SecondPos.X - FirstPos.X) * (SecondPos.X - FirstPos.X) + (SecondPos.Y - FirstPos.Y) * (SecondPos.Y - FirstPos.Y);
            double B = (ForthPos.X - ThirdPos.X) * (ForthPos.X - ThirdPos.X) + (ForthPos.Y - ThirdPos.Y) * (ForthPos.Y - ThirdPos.Y);

            double C = System.Math.Sqrt(A) * System.Math.Sqrt(B);
            if (C <= 0 || GCodeProduce.DoubleIsError(C))
            {
                Angle = 0;
            }
            else
            {
                double b = a / C;
                Angle = System.Math.Acos(b);
                // Rounding can push the cosine just outside [-1,1], where Acos returns NaN, so
                // these branches clamp the result to π or 0 instead.
                if (b <= -1)
                {
                    Angle = System.Math.PI;
                }
                else if (b >= 1)
                {
                    Angle = 0;
                }
                else if (GCodeProduce.DoubleIsError(Angle))
                {
                    Angle = 0;
                }

            }


            return;
        }
        /// <summary>
        /// Euclidean distance, or 0 when the squared distance is zero or GCodeProduce.DoubleIsError
        /// flags it.
        /// </summary>
        public static double Dis(Point pos1, Point pos2)
        {
            double dis2 = (pos2.X - pos1.X) * (pos2.X - pos1.X) + (pos2.Y - pos1.Y) * (pos2.Y - pos1.Y);
            if (dis2 <= 0 || GCodeProduce.DoubleIsError(dis2)) return 0;
            return System.Math.Sqrt((pos2.X - pos1.X) * (pos2.X - pos1.X) + (pos2.Y - pos1.Y) * (pos2.Y - pos1.Y));
        }

        /// <summary>
        /// Writes each segment's line as a·x + b·y + c = 0 (d, e, f for the second line) and solves
        /// the pair with Cramer's rule. For example, (0,0)-(2,2) against (0,2)-(2,0) gives a
        /// determinant of 8 and x0 = 8/8 = 1, y0 = 8/8 = 1. IntersectXY is written only on a true
        /// result. Parallel or collinear segments give a zero determinant and return false, even
        /// when they overlap.
        /// </summary>
        public static bool segment_segment(Point p1, Point p2, Point p3, Point p4, ref Point IntersectXY)
        {
            double a = 0;
            double b = 0;
            double c = 0;
            double d = 0;
            double e = 0;
            double f = 0;
            double x0 = 0;
            double y0 = 0;
            a = p1.Y - p2.Y;
            d = p3.Y - p4.Y;
            b = p2.X - p1.X;
            e = p4.X - p3.X;
            //求两线段的交点
            if ((d * b - a * e) == 0)
            {
                return false;
            }
            else
            {
                c = (p2.Y - p1.Y) * p1.X - (p2.X - p1.X) * p1.Y;
                f = (p4.Y - p3.Y) * p3.X - (p4.X - p3.X) * p3.Y;
                x0 = (e * c - b * f) / (d * b - a * e);
                y0 = (a * f - d * c) / (d * b - a * e);

                // A coordinate within 1e-8 of a segment's lower bound is snapped onto it, so
                // round-off cannot leave an end point just outside the bounds test below.
                if (System.Math.Abs(x0 - System.Math.Min(p1.X, p2.X)) < 0.00000001)
                {
                    x0 = System.Math.Min(p1.X, p2.X);
                }
                if (System.Math.Abs(x0 - System.Math.Min(p3.X, p4.X)) < 0.00000001)
                {
                    x0 = System.Math.Min(p3.X, p4.X);
                }

                if (System.Math.Abs(y0 - System.Math.Min(p1.Y, p2.Y)) < 0.00000001)
                {
                    y0 = System.Math.Min(p1.Y, p2.Y);
                }
                if (System.Math.Abs(y0 - System.Math.Min(p3.Y, p4.Y)) < 0.00000001)
                {
                    y0 = System.Math.Min(p3.Y, p4.Y);
                }

                // The point already lies on both lines, so being inside both bounding boxes, each
                // widened by 1e-8, means it lies on both segments, end points included.
                if ((x0 >= (System.Math.Min(p3.X, p4.X) - 1e-8))
                    && (x0 <= (System.Math.Max(p3.X, p4.X) + 1e-8))
                    && (y0 >= (System.Math.Min(p3.Y, p4.Y) - 1e-8))
                    && (y0 <= (System.Math.Max(p3.Y, p4.Y) + 1e-8))
                    && (x0 >= System.Math.Min(p1.X, p2.X) - 1e-8)
                    && (x0 <= System.Math.Max(p1.X, p2.X) + 1e-8)
                    && (y0 >= System.Math.Min(p1.Y, p2.Y) - 1e-8)
                    && (y0 <= System.Math.Max(p1.Y, p2.Y) + 1e-8))
                {
                    IntersectXY.X = x0;
                    IntersectXY.Y = y0;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Uses the same line-line solution as segment_segment but skips the bounds test, so it
        /// returns the crossing of the two infinite lines, which may lie outside both segments. It
        /// reports false only when the determinant is within 1e-7 of zero, that is, when the lines
        /// are parallel or nearly so.
        /// </summary>
        public static bool segment_segment_Line(Point p1, Point p2, Point p3, Point p4, ref Point IntersectXY)
        {
            double a = 0;
            double b = 0;
            double c = 0;
            double d = 0;
            double e = 0;
            double f = 0;
            double x0 = 0;
            double y0 = 0;
            a = p1.Y - p2.Y;
            d = p3.Y - p4.Y;
            b = p2.X - p1.X;
            e = p4.X - p3.X;
            //求两线段的交点
            if (System.Math.Abs(d * b - a * e) < 0.0000001)
            {
                return false;
            }
            else
            {
                c = (p2.Y - p1.Y) * p1.X - (p2.X - p1.X) * p1.Y;
                f = (p4.Y - p3.Y) * p3.X - (p4.X - p3.X) * p3.Y;
                x0 = (e * c - b * f) / (d * b - a * e);
                y0 = (a * f - d * c) / (d * b - a * e);

                IntersectXY.X = x0;
                IntersectXY.Y = y0;
                return true;
            }
        }

    }
}
