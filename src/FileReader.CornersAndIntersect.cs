/*
 * Computes, for every contour in LocusList, the geometry the cut data carries. GetCorner walks
 * each part's point list and writes, per point, the outgoing direction, the signed turn angle and
 * the segment length, plus the angles toward IVUCutPos for I-cut points. It then writes counts and
 * total lengths onto the OneCutData. CalAngle supplies the signed turns and takes their sign from
 * CalPos; CalAbsAngle repeats the direction formula as a standalone helper. GetCorner also passes
 * each contour's bounding-box center to calSerialNumPos, which casts vertical and then horizontal
 * rays through the four Isintersect helpers to place centerPos inside the outline. GetStartPos
 * picks a start point per part from the RelCorner values GetCorner writes, and DealJKou_Dxf folds
 * each contour's JKou entries into its point lists as I-cut points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using adtoCommon;

namespace CutControl
{
    partial class FileReader
    {
       
        #region 处理角度

        //计算轮廓拐角,及获取切割角极坐标
        public static void GetCorner(OneCutData data)
        {
            // Bounding box of the current contour. These are declared outside the contour loop and
            // reset only when the first segment of part 0 is visited, so a contour whose first
            // part has no segment keeps the previous contour's box.
            double MinX = 0.0;
            double MinY = 0.0;
            double MaxX = 0.0;
            double MaxY = 0.0;
            // Running sum of every segment length over all contours; stored as DisOfLocus at the
            // end.
            double dis = 0.0;
            double disLocus = 0.0;
            // Sum of straight distances between the first points of consecutive contours; stored
            // as Dis_PTP.
            double dis_PTP = 0.0;
            // Counts I-cut points met at segment start positions; becomes NumOfICut.
            int num;
            // Total of PolePosList sizes over all contours; becomes NumOfPunch.
            int numLocus = 0;
            num = 0;
            for (int locus = 0; locus < data.LocusList.Count; locus++)
            {
                // Added before the parts are examined, so a contour with no parts still
                // contributes its PolePosList size.
                numLocus += data.LocusList[locus].PolePosList.Count;

                #region 计算轮廓的pTp距离
                // Contour 0 has no predecessor, so hop distances start at the second contour.
                if (locus > 0)
                {
                    // Both contours must have a first part with at least one point; otherwise that
                    // hop is left out of Dis_PTP rather than indexing an empty list.
                    if (data.LocusList[locus].PosList.Count > 0
                       && data.LocusList[locus].PosList[0].PosList.Count > 0
                       && data.LocusList[locus - 1].PosList.Count > 0
                       && data.LocusList[locus - 1].PosList[0].PosList.Count > 0)
                    {
                        double x1 = data.LocusList[locus].PosList[0].PosList[0].Pos.X;
                        double y1 = data.LocusList[locus].PosList[0].PosList[0].Pos.Y;
                        double x0 = data.LocusList[locus - 1].PosList[0].PosList[0].Pos.X;
                        double y0 = data.LocusList[locus - 1].PosList[0].PosList[0].Pos.Y;
                        // Squared distance between the two first points; for example, (0,0) and
                        // (3,4) give 25, so 5 is added.
                        double ddd = ((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
                        if (ddd < 0) ddd = 0;
                        dis_PTP += Math.Sqrt(ddd);
                    }
                }
                #endregion

                // A part holding exactly one I-cut point has no segment, so only its cut direction
                // is computed; every other part goes through the segment loop.
                for (int ipart = 0; ipart < data.LocusList[locus].PosList.Count; ipart++)
                {
                    //检查是否为IC数据行

                    if (data.LocusList[locus].PosList[ipart].PosList.Count == 1 && data.LocusList[locus].PosList[ipart].PosList[0].Pointtype == PointType.ICutpos)
                    {
                        //求绝对角度--IC
                        double xStart = data.LocusList[locus].PosList[ipart].PosList[0].Pos.X;
                        // The cut direction runs from the point itself to its IVUCutPos. Such a
                        // lone point is not counted in num and does not touch the bounding box.
                        double xEnd = data.LocusList[locus].PosList[ipart].PosList[0].IVUCutPos.Pos.X;
                        double yStart = data.LocusList[locus].PosList[ipart].PosList[0].Pos.Y;
                        double yEnd = data.LocusList[locus].PosList[ipart].PosList[0].IVUCutPos.Pos.Y;
                        //计算绝对角度
                        double tag = Math.Round(Math.Atan2(((double)yEnd - (double)yStart),
                                        ((double)xEnd - (double)xStart)), 14);
                        // Radians to degrees, then negatives are shifted into [0,360). A cut
                        // pointing straight down gives atan2(-5, 0) = -π/2, which becomes -90 and
                        // then 270.
                        tag = tag * 180 / Math.PI;	//rad->deg
                        if (tag < 0) tag += (360.0);
                        // A value flagged by DoubleIsError is passed to DataError with code 3002.
                        if (GCodeProduce.DoubleIsError(tag)) GCodeProduce.DataError(3002);

                        data.LocusList[locus].PosList[ipart].PosList[0].ICutAbsAngle = Math.Round(tag, 14);
                    }
                    else //不是单个IC点的数据行--逐点处理
                    {
                        // Iterates over segments ipos→ipos+1, so the last point of a part gets no
                        // AbsCorner, RelCorner or LineDis here, and a part with fewer than two
                        // points adds nothing.
                        for (int ipos = 0; ipos < data.LocusList[locus].PosList[ipart].PosList.Count - 1; ipos++)
                        {
                            #region 计算轮廓的最小及最大坐标

                            // The first segment of part 0 seeds the box with its start point;
                            // later segments widen it.
                            if (ipart == 0 && ipos == 0)
                            {
                                MinX = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                MinY = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                MaxX = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                MaxY = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                            }
                            else
                            {
                                // Only segment start points feed the box, so the final point of
                                // each part is not part of MinX..MaxY.
                                MinX = MinX < data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X ? MinX : data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                MinY = MinY < data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y ? MinY : data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                MaxX = MaxX > data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X ? MaxX : data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                MaxY = MaxY > data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y ? MaxY : data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                            }

                            #endregion
                            double x1, x2, x3, y1, y2, y3;
                            //求绝对角度
                            double xStart = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                            double xEnd = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                            double yStart = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                            double yEnd = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                            //计算绝对角度
                            double tag = Math.Round(Math.Atan2(((double)yEnd - (double)yStart),
                                            ((double)xEnd - (double)xStart)), 14);
                            // Example: a segment from (0,0) to (1,1) gives atan2(1,1) = π/4, i.e.
                            // 45 degrees; one from (0,0) to (-1,0) gives 180.
                            tag = tag * 180 / Math.PI;	//rad->deg
                            if (tag < 0) tag += (360.0);
                            if (GCodeProduce.DoubleIsError(tag)) GCodeProduce.DataError(3001);

                            // AbsCorner is the direction of the segment leaving this point, in
                            // degrees within [0,360).
                            data.LocusList[locus].PosList[ipart].PosList[ipos].AbsCorner = Math.Round(tag, 14);
                            //计算相对角度
                            if (ipos != 0)
                            {
                                // An interior point gets the signed turn from the incoming segment
                                // (prev→cur) to the outgoing one (cur→next). For (0,0),(1,0),(1,1)
                                // that is +90 (left); for (0,0),(1,0),(1,-1) it is -90. Point 0
                                // has no incoming segment, so its RelCorner is not written here.
                                x1 = data.LocusList[locus].PosList[ipart].PosList[ipos - 1].Pos.X;
                                x2 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                x3 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                                y1 = data.LocusList[locus].PosList[ipart].PosList[ipos - 1].Pos.Y;
                                y2 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                y3 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                                data.LocusList[locus].PosList[ipart].PosList[ipos].RelCorner = Math.Round(CalAngle(x1, y1,
                                              x2, y2, x2, y2, x3, y3), 14);
                                data.LocusList[locus].PosList[ipart].PosList[ipos].RelCorner_AftSpline = data.LocusList[locus].PosList[ipart].PosList[ipos].RelCorner;

                            }

                            //检查是否为I CUT点
                            if (data.LocusList[locus].PosList[ipart].PosList[ipos].Pointtype == PointType.ICutpos)
                            {
                                //求绝对角度--IC
                                xStart = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                // Point ipos is an I-cut point: its cut direction toward IVUCutPos
                                // is stored as ICutAbsAngle, and the steps below compare that
                                // direction with the neighbouring contour segments.
                                xEnd = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.X;
                                yStart = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                yEnd = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.Y;
                                //计算绝对角度
                                tag = Math.Round(Math.Atan2(((double)yEnd - (double)yStart),
                                                ((double)xEnd - (double)xStart)), 14);
                                tag = tag * 180 / Math.PI;	//rad->deg
                                if (tag < 0) tag += (360.0);
                                if (GCodeProduce.DoubleIsError(tag)) GCodeProduce.DataError(3002);

                                data.LocusList[locus].PosList[ipart].PosList[ipos].ICutAbsAngle = Math.Round(tag, 14);

                                //计算相对角度
                                if (ipos == 0)
                                {
                                    // The first point has no incoming segment, so ICutRelAngleBef
                                    // is the signed angle from the outgoing segment (cur→next) to
                                    // the cut direction (cur→IVUCutPos).
                                    x1 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                    y1 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                    x2 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                                    y2 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                                    x3 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                    y3 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                    double x21 = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.X;
                                    double y21 = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.Y;

                                    data.LocusList[locus].PosList[ipart].PosList[ipos].ICutRelAngleBef = Math.Round(CalAngle(x1, y1, x2, y2,
                                           x3, y3, x21, y21), 14);

                                }
                                else
                                {
                                    // Elsewhere ICutRelAngleBef is the signed angle from the
                                    // incoming segment (prev→cur) to the cut direction. Because
                                    // the cut starts at cur, the end of the first vector, CalPos
                                    // gives the same sign as the turn between the two vectors.
                                    x1 = data.LocusList[locus].PosList[ipart].PosList[ipos - 1].Pos.X;
                                    y1 = data.LocusList[locus].PosList[ipart].PosList[ipos - 1].Pos.Y;
                                    x2 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                    y2 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                    x3 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                    y3 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                    double x21 = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.X;
                                    double y21 = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.Y;
                                    data.LocusList[locus].PosList[ipart].PosList[ipos].ICutRelAngleBef = Math.Round(CalAngle(x1, y1,
                                           x2, y2, x3, y3, x21, y21), 14);
                                }

                                // ICutRelAngleAft is the signed angle from the cut direction
                                // (cur→IVUCutPos) to the outgoing segment (cur→next). For example,
                                // a cut pointing +Y and a segment pointing +X give -90.
                                x1 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                y1 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                x2 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                                y2 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                                x3 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                y3 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                double x4 = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.X;
                                double y4 = data.LocusList[locus].PosList[ipart].PosList[ipos].IVUCutPos.Pos.Y;
                                data.LocusList[locus].PosList[ipart].PosList[ipos].ICutRelAngleAft = Math.Round(CalAngle(x3, y3,
                                          x4, y4, x1, y1, x2, y2), 14);


                            }
                            else if (ipos == data.LocusList[locus].PosList[ipart].PosList.Count - 2
                                     && data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pointtype == PointType.ICutpos)
                            {
                                //求绝对角度--IC
                                xStart = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                                // The last point of a part is never visited as ipos, so when it is
                                // an I-cut point its cut direction and ICutRelAngleBef are set
                                // while handling the second-to-last point. This branch runs only
                                // when that second-to-last point is not itself an I-cut point.
                                xEnd = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].IVUCutPos.Pos.X;
                                yStart = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                                yEnd = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].IVUCutPos.Pos.Y;
                                //计算绝对角度
                                tag = Math.Round(Math.Atan2(((double)yEnd - (double)yStart),
                                                ((double)xEnd - (double)xStart)), 14);
                                tag = tag * 180 / Math.PI;	//rad->deg
                                if (tag < 0) tag += (360.0);
                                // Here a flagged direction is reported with code 3001, while the
                                // other I-cut direction checks use 3002.
                                if (GCodeProduce.DoubleIsError(tag)) GCodeProduce.DataError(3001);

                                data.LocusList[locus].PosList[ipart].PosList[ipos + 1].ICutAbsAngle = Math.Round(tag, 14);
                                //计算相对角度
                                x1 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                                y1 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                                x2 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                                y2 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                                x3 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                                y3 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                                double x21 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].IVUCutPos.Pos.X;
                                double y21 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].IVUCutPos.Pos.Y;

                                data.LocusList[locus].PosList[ipart].PosList[ipos + 1].ICutRelAngleBef = Math.Round(CalAngle(x1, y1,
                                       x2, y2, x3, y3, x21, y21), 14);
                                // The value zeroed here is the second-to-last point's
                                // ICutRelAngleAft, not the last point's.
                                data.LocusList[locus].PosList[ipart].PosList[ipos].ICutRelAngleAft = 0;

                            }

                            // Only I-cut points at indices 0..Count-2 of a multi-point part are
                            // counted; a final I-cut point or a lone I-cut part is not.
                            if (data.LocusList[locus].PosList[ipart].PosList[ipos].Pointtype == PointType.ICutpos)
                                num++;

                            //求每行冲孔距离
                            double x01 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.X;
                            double y01 = data.LocusList[locus].PosList[ipart].PosList[ipos].Pos.Y;
                            double x02 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.X;
                            double y02 = data.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos.Y;
                            double ddd1 = ((x01 - x02) * (x01 - x02) + (y01 - y02) * (y01 - y02));
                            if (ddd1 < 0) ddd1 = 0;
                            double ddd2 = Math.Sqrt(ddd1);
                            dis += ddd2;
                            data.LocusList[locus].PosList[ipart].PosList[ipos].LineDis = ddd2;
                        }

                        // After the loop the last point's ICutRelAngleBef is computed again from
                        // the incoming segment. This repeats the value from the branch above when
                        // that branch ran, and supplies it when the second-to-last point was
                        // itself an I-cut point; in that case the last point's ICutAbsAngle is not
                        // written.
                        if (data.LocusList[locus].PosList[ipart].PosList.Count > 1
                            && data.LocusList[locus].PosList[ipart].PosList[data.LocusList[locus].PosList[ipart].PosList.Count - 1].Pointtype == PointType.ICutpos)
                        {
                            #region 計算I-CUT的切割角度
                            int i0 = data.LocusList[locus].PosList[ipart].PosList.Count - 1;
                            double x1 = data.LocusList[locus].PosList[ipart].PosList[i0 - 1].Pos.X;
                            double y1 = data.LocusList[locus].PosList[ipart].PosList[i0 - 1].Pos.Y;
                            double x2 = data.LocusList[locus].PosList[ipart].PosList[i0].Pos.X;
                            double y2 = data.LocusList[locus].PosList[ipart].PosList[i0].Pos.Y;
                            double x3 = data.LocusList[locus].PosList[ipart].PosList[i0].Pos.X;
                            double y3 = data.LocusList[locus].PosList[ipart].PosList[i0].Pos.Y;
                            double x4 = data.LocusList[locus].PosList[ipart].PosList[i0].IVUCutPos.Pos.X;
                            double y4 = data.LocusList[locus].PosList[ipart].PosList[i0].IVUCutPos.Pos.Y;
                            data.LocusList[locus].PosList[ipart].PosList[i0].ICutRelAngleBef = Math.Round(CalAngle(x1, y1,
                                          x2, y2, x3, y3, x4, y4), 14);
                            #endregion
                        }

                    }
                }
                // Default label position: the box center shifted 15 to the left. calSerialNumPos
                // then refines it starting from the unshifted center.
                data.LocusList[locus].centerPos.X = ((MinX + MaxX) / 2) - 15;
                data.LocusList[locus].centerPos.Y = ((MinY + MaxY) / 2);

                //根据轮廓外切矩形坐标获取 轮廓序号放置的坐标
                calSerialNumPos(data.LocusList[locus], (MinX + MaxX) / 2, (MinY + MaxY) / 2);
                // If the refined position falls outside the bounding box, the default from above
                // is restored.
                if (data.LocusList[locus].centerPos.X < MinX || data.LocusList[locus].centerPos.X > MaxX ||
                    data.LocusList[locus].centerPos.Y < MinY || data.LocusList[locus].centerPos.Y > MaxY)
                {
                    data.LocusList[locus].centerPos.X = ((MinX + MaxX) / 2) - 15;
                    data.LocusList[locus].centerPos.Y = ((MinY + MaxY) / 2);
                }

            }
            // Totals are written once after all contours, replacing whatever values data held.
            data.NumOfICut = num;
            data.NumOfPunch = numLocus;
            data.DisOfLocus = dis;
            data.Dis_PTP = dis_PTP;
          
        }

        /// <summary>
        /// Looks for a point inside the outline near (x, y). It first casts vertical rays up and
        /// down from (x, y) to set centerPos.Y, then horizontal rays right and left at that height
        /// to set centerPos.X. A coordinate whose crossings match none of the parity cases keeps
        /// the value the caller set.
        /// </summary>
        private static void calSerialNumPos(OneLocus locus, double x, double y)
        {
            #region 解释

            //求出坐标点向上，向下，向左，向右的线段并求出交点个数,交点如果为偶数n，线段末端点求案为n/2等分出现
            //在单数数组中查找，求出每组最大值，最小值
            //单数[0]：区分向左，向右的与轨迹交点序列    单数[1]: 区分向上，向下的与轨迹交点序列

            #endregion

            if (locus == null) return;
            // Returns early for a single part of fewer than four points. An empty PosList passes
            // this test, but the loops then find no crossings and centerPos is left unchanged.
            if (locus.PosList.Count < 2 && locus.PosList.Count != 0 && locus.PosList[0].PosList.Count < 4) return;

            // Y values where the upward and downward rays cross the outline, kept in contour order
            // and not sorted by distance from (x, y).
            List<double> centtopy = new List<double>();   //存储向上做与交点纵坐标序列 
            List<double> centbottomy = new List<double>();       //存储向下做与交点纵坐标序列

            int intersectNum = 0;    //交点总个数 

            #region 求向上向下线段交点坐标
            //向上线段
            for (int ipart = 0; ipart < locus.PosList.Count; ipart++)
            {
                for (int ipos = 0; ipos < locus.PosList[ipart].PosList.Count - 1; ipos++)
                {
                    double centerpy = 0;

                    // Every segment of every part is tested; a nonzero result means the upward ray
                    // from (x, y) meets it, and centerpy then holds the crossing's y.
                    if (Isintersect(locus.PosList[ipart].PosList[ipos].Pos, locus.PosList[ipart].PosList[ipos + 1].Pos, x, y, ref centerpy) != 0)
                    {
                        // A crossing within 0.001 of the previously stored one is dropped, so a
                        // vertex shared by two consecutive segments is not recorded twice. Only
                        // the last stored value is compared, not the whole list.
                        if (centtopy.Count == 0 || (centtopy.Count > 0 && Math.Abs(centerpy - centtopy[centtopy.Count - 1]) > 0.001))   //取前一点前最近的一点做比较避免出现重合点
                            centtopy.Add(centerpy);
                        intersectNum++;
                    }
                }
            }

            //向下线段
            for (int ipart = 0; ipart < locus.PosList.Count; ipart++)
            {
                for (int ipos = 0; ipos < locus.PosList[ipart].PosList.Count - 1; ipos++)
                {
                    double centerpy = 0;
                    if (IsintersectDown(locus.PosList[ipart].PosList[ipos].Pos,
                                        locus.PosList[ipart].PosList[ipos + 1].Pos, x, y, ref centerpy) != 0)
                    {
                        if (centbottomy.Count == 0 || (centbottomy.Count > 0 && Math.Abs(centerpy - centbottomy[centbottomy.Count - 1]) > 0.001))   //取前一点前最近的一点做比较避免出现重合点
                            centbottomy.Add(centerpy);
                        intersectNum++;
                    }
                }
            }

            #region 若为奇数，以u点y坐标为参考，分配
            // Y is chosen from the crossing parities. Example: rectangle (0,0)-(100,50) with (x,y)
            // = (50,25) gives top {50} and bottom {0}, both odd, so Y = 25. An odd count on one
            // side with none on the other puts Y 15 below the first top crossing or 30 above the
            // first bottom one. Two or more crossings on one side with an even count on the other
            // put Y at the midpoint of that side's first two crossings.
            if ((centtopy.Count % 2) == 1 && centbottomy.Count == 0)
            {
                locus.centerPos.Y = centtopy[0] - 15;
            }
            else if (centtopy.Count == 0 && (centbottomy.Count % 2) == 1 && centbottomy.Count > 0)
            {
                locus.centerPos.Y = centbottomy[0] + 30;
            }
            else if ((centtopy.Count % 2) == 1 && (centbottomy.Count % 2) == 1 && centbottomy.Count > 0)
            {
                locus.centerPos.Y = ((centtopy[0] + centbottomy[0]) / 2);
            }
            else if (centtopy.Count >= 2 && (centbottomy.Count % 2) == 0)
            {
                locus.centerPos.Y = ((centtopy[0] + centtopy[1]) / 2);
            }
            else if ((centtopy.Count % 2) == 0 && centbottomy.Count >= 2)
            {
                locus.centerPos.Y = ((centbottomy[0] + centbottomy[1]) / 2);
            }
            #endregion

            #endregion

            //求向左向右线段交点坐标
            List<double> centleftx = new List<double>();
            // Horizontal crossings are searched from the original x but at locus.centerPos.Y,
            // which the vertical step may have just changed.
            List<double> centrightx = new List<double>();
            //向右线段
            for (int ipart = 0; ipart < locus.PosList.Count; ipart++)
            {
                for (int ipos = 0; ipos < locus.PosList[ipart].PosList.Count - 1; ipos++)
                {
                    double centerpx = 0;
                    // Nonzero means the rightward ray meets this segment, and centerpx then holds
                    // the crossing's x.
                    if (IsintersectRight(locus.PosList[ipart].PosList[ipos].Pos,
                                        locus.PosList[ipart].PosList[ipos + 1].Pos, x, locus.centerPos.Y, ref centerpx) != 0)
                    {
                        if (centrightx.Count == 0 || (centrightx.Count > 0 && Math.Abs(centerpx - centrightx[centrightx.Count - 1]) > 0.001))
                            centrightx.Add(centerpx);
                        intersectNum++;
                    }
                }
            }

            //向左线段
            for (int ipart = 0; ipart < locus.PosList.Count; ipart++)
            {
                for (int ipos = 0; ipos < locus.PosList[ipart].PosList.Count - 1; ipos++)
                {
                    double centerpx = 0;
                    if (IsintersectLeft(locus.PosList[ipart].PosList[ipos].Pos,
                                        locus.PosList[ipart].PosList[ipos + 1].Pos, x, locus.centerPos.Y, ref centerpx) != 0)
                    {
                        // Same 0.001 de-duplication as for the vertical crossings, against the
                        // last stored value only.
                        if (centleftx.Count == 0 || (centleftx.Count > 0 && Math.Abs(centerpx - centleftx[centleftx.Count - 1]) > 0.001))   //取前一点前最近的一点做比较避免出现重合点
                            centleftx.Add(centerpx);
                        intersectNum++;
                    }
                }
            }

            #region 若为奇数，以轨迹x坐标为参考，分配  
            // X uses the same parity rules. In the rectangle example the right ray hits x = 100
            // and the left ray x = 0, so X = 50 and centerPos ends at (50,25). A lone odd count on
            // the right puts X 30 left of its first crossing; on the left, 15 right of it.
            if ((centrightx.Count % 2) == 1 && centleftx.Count == 0)  //若centleftx.Count为0 而 centrightx.Count%2==1
            {
                locus.centerPos.X = centrightx[0] - 30;
            }
            else if (centrightx.Count == 0 && (centleftx.Count % 2) == 1 && centleftx.Count > 0)
            {
                locus.centerPos.X = centleftx[0] + 15;
            }
            else if ((centrightx.Count % 2) == 1 && (centleftx.Count % 2) == 1 && centleftx.Count > 0)   //都为奇数
            {
                locus.centerPos.X = ((centrightx[0] + centleftx[0]) / 2);
            }
            else if (centrightx.Count >= 2 && (centleftx.Count % 2) == 0)
            {
                locus.centerPos.X = ((centrightx[0] + centrightx[1]) / 2);
            }
            else if ((centrightx.Count % 2) == 0 && centleftx.Count >= 2)
            {
                locus.centerPos.X = ((centleftx[0] + centleftx[1]) / 2);
            }

            #endregion

        }

        /// <summary>
        /// 判断点（x,y）是否在线段（StartPos,EndPos)左侧并返回交点纵坐标
        /// control point to edge
        /// </summary>
        /// <param name="StartPos">线段起点坐标</param>
        /// <param name="EndPos">线段终点坐标</param>
        /// <param name="x">查询点非轨迹点的横坐标</param>
        /// <param name="y">查询点非轨迹点的纵坐标</param>
        /// <param name="centery">反回垂直于横坐标的交点坐标</param>
        /// <returns></returns>
        private static int IsintersectLeft(Point StartPos, Point EndPos, double x, double y, ref double centery)
        {
            // Returns 0 when the leftward horizontal ray from (x, y) misses the segment, 1 with
            // centery set to the crossing's x, or 2 when both endpoints lie on the ray. Nudging x
            // right by 1e-7 makes a crossing exactly at the query x count as lying to its left.
            x = x + 0.0000001;

            // Both endpoints strictly right of x: the segment cannot reach the leftward ray.
            if (x - StartPos.X < 0 && x - EndPos.X < 0)
            {
                //线段在点的右边
                return 0;
            }
            else if ((y - StartPos.Y) * (y - EndPos.Y) > 0)//因为要求线段左侧，所以判断点在线段右侧的话，直接返回
            {
                // Both endpoints strictly above or both below y: the horizontal line through y
                // misses the segment.
                return 0;
            }
            else
            {
                // An endpoint lies exactly at height y, so the crossing is that endpoint itself.
                if ((y - StartPos.Y) * (y - EndPos.Y) == 0)    //平行特殊状态考虑
                {
                    if (x < StartPos.X && x < EndPos.X)
                    {
                        //线段在右边
                        return 0;
                    }
                    else if (y == StartPos.Y && x >= StartPos.X && y == EndPos.Y && x >= EndPos.X)
                    {
                        //和两条平行线相交 
                        centery = StartPos.X;
                        // The segment lies along the ray; this is reported as 2, with centery set
                        // to the start point's x.
                        return 2;
                    }
                    else if (y == StartPos.Y && x >= StartPos.X)
                    {
                        centery = StartPos.X;
                        return 1;
                    }
                    else if (y == EndPos.Y && x >= EndPos.X)
                    {
                        centery = EndPos.X;
                        return 1;
                    }
                }
                else//y在两点中间
                {
                    // Vertical segment: the crossing x is the segment's own x, accepted when it is
                    // at or left of the query x.
                    if (EndPos.X == StartPos.X)
                    {
                        if (x < StartPos.X) return 0;
                        centery = EndPos.X;
                        return 1;
                    }
                    // Here y is strictly between the endpoint heights, so StartPos.Y != EndPos.Y
                    // and k cannot be 0 in the division below. (y - b) / k is where the segment
                    // reaches height y; for example, segment (0,0)-(10,10) at y = 4 crosses at x =
                    // 4, kept only if it is not right of x.
                    double k = (StartPos.Y - EndPos.Y) / (StartPos.X - EndPos.X);
                    double b = StartPos.Y - k * StartPos.X;
                    if (x < ((double)(y - b) / k)) return 0;
                    centery = (double)(y - b) / k;
                    return 1;
                }
                // Reached when an endpoint sits at height y but none of the endpoint cases accept
                // it.
                return 0;
            }
        }

        /// <summary>
        /// 判断点（x,y）是否在线段（StartPos,EndPos)右侧
        /// control point to edge
        /// </summary>
        /// <param name="StartPos">线段起点坐标</param>
        /// <param name="EndPos">线段终点坐标</param>
        /// <param name="x">查询点非轨迹点的横坐标</param>
        /// <param name="y">查询点非轨迹点的纵坐标</param>
        /// <param name="centery">反回垂直于横坐标的交点坐标</param>
        /// <returns></returns>
        private static int IsintersectRight(Point StartPos, Point EndPos, double x, double y, ref double centery)
        {
            // Mirror of IsintersectLeft for the rightward ray. The same rightward nudge makes a
            // crossing exactly at the original x count as lying left of it, so it is rejected
            // here; such a crossing is recorded by the left ray only.
            x = x + 0.0000001;

            // Both endpoints strictly left of x: the segment cannot reach the rightward ray.
            if (x - StartPos.X > 0 && x - EndPos.X > 0)
            {
                //线段在点的左边
                return 0;
            }
            else if ((y - StartPos.Y) * (y - EndPos.Y) > 0)  //因为要求线段右侧，所以判断点在线段左侧的话，直接返回
            {
                return 0;
            }
            else
            {
                if ((y - StartPos.Y) * (y - EndPos.Y) == 0)    //平行特殊状态考虑
                {
                    if (x > StartPos.X && x > EndPos.X)
                    {
                        //线段在左边
                        return 0;
                    }
                    else if (y == StartPos.Y && x <= StartPos.X && y == EndPos.Y && x <= EndPos.X)
                    {
                        //和两条平行线相交 
                        centery = StartPos.X;
                        // The segment lies along the ray; this is reported as 2, with centery set
                        // to the start point's x.
                        return 2;
                    }
                    else if (y == StartPos.Y && x <= StartPos.X)
                    {
                        centery = StartPos.X;
                        return 1;
                    }
                    else if (y == EndPos.Y && x <= EndPos.X)
                    {
                        centery = EndPos.X;
                        return 1;
                    }
                }
                else//y在两点中间
                {
                    // Vertical segment: accepted when its x is at or right of the query x.
                    if (EndPos.X == StartPos.X)
                    {
                        if (x > StartPos.X) return 0;
                        centery = EndPos.X;
                        return 1;
                    }
                    // As in IsintersectLeft, y lying strictly between the endpoint heights
                    // guarantees a nonzero slope for the division.
                    double k = ((StartPos.Y - EndPos.Y) / (StartPos.X - EndPos.X));
                    double b = StartPos.Y - k * StartPos.X;
                    if (x > ((double)(y - b) / k)) return 0;
                    centery = (double)(y - b) / k;
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// 判断点（x,y）是否在线段（StartPos,EndPos)上侧并返回交点纵坐标
        /// control point to edge
        /// </summary>
        /// <param name="StartPos">线段起点坐标</param>
        /// <param name="EndPos">线段终点坐标</param>
        /// <param name="x">查询点非轨迹点的横坐标</param>
        /// <param name="y">查询点非轨迹点的纵坐标</param>
        /// <param name="centery">反回垂直于横坐标的交点坐标</param>
        /// <returns></returns>
        public static int Isintersect(Point StartPos, Point EndPos, double x, double y, ref double centery)
        {
            // Returns 0 when the upward vertical ray from (x, y) misses the segment, 1 with
            // centery set to the crossing's y at or above y, or 2 when the segment lies on the
            // ray. Nudging x by 1e-7 means the ray rarely hits a vertex x exactly, so the exact-x
            // endpoint branch below is seldom taken.
            x = x + 0.0000001;
            // Both endpoints strictly below y: the segment cannot reach the upward ray.
            if (y - StartPos.Y > 0 && y - EndPos.Y > 0)
            {
                //线段在点的下方
                return 0;
            }
            else if ((x - StartPos.X) * (x - EndPos.X) > 0)//因为要求线段上侧，所以判断点在线段下侧的话，直接返回
            {
                return 0;
            }
            else
            {
                // An endpoint has exactly the query x, so the crossing is that endpoint.
                if ((x - StartPos.X) * (x - EndPos.X) == 0)    //平行特殊状态考虑
                {
                    if (y > StartPos.Y && y > EndPos.Y)
                    {
                        //线段在下边
                        return 0;
                    }
                    else if (x == StartPos.X && y <= StartPos.Y && x == EndPos.X && y <= EndPos.Y)
                    {
                        //和两条平行线相交 
                        centery = StartPos.Y;
                        // A vertical segment lying on the ray; this is reported as 2, with centery
                        // set to the start point's y.
                        return 2;
                    }
                    else if (x == StartPos.X && y <= StartPos.Y)
                    {
                        centery = StartPos.Y;
                        return 1;
                    }
                    else if (x == EndPos.X && y <= EndPos.Y)
                    {
                        centery = EndPos.Y;
                        return 1;
                    }
                }
                else//x在两点中间
                {
                    // Horizontal segment spanning x: the crossing height is the segment's own y.
                    if (EndPos.Y == StartPos.Y)
                    {
                        if (y > StartPos.Y) return 0;
                        centery = EndPos.Y;
                        return 1;
                    }
                    // x lies strictly between the endpoint x values, so the slope is finite. k * x
                    // + b is the segment's height at x; for example, (0,0)-(10,10) at x = 5 gives
                    // 5, rejected when it is below y.
                    double k = (StartPos.Y - EndPos.Y) / (StartPos.X - EndPos.X);
                    double b = StartPos.Y - k * StartPos.X;
                    if (y > k * x + b) return 0;
                    centery = k * x + b;
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// 判断点（x,y）是否在线段（StartPos,EndPos)下侧并返回交点纵坐标
        /// control point to edge
        /// </summary>
        /// <param name="StartPos">线段起点坐标</param>
        /// <param name="EndPos">线段终点坐标</param>
        /// <param name="x">查询点非轨迹点的横坐标</param>
        /// <param name="y">查询点非轨迹点的纵坐标</param>
        /// <param name="centery">反回垂直于横坐标的交点坐标</param>
        /// <returns></returns>
        public static int IsintersectDown(Point StartPos, Point EndPos, double x, double y, ref double centery)
        {
            // Mirror of Isintersect for the downward ray: accepted crossings are at or below y,
            // and centery holds their y.
            x = x + 0.0000001;
            // Both endpoints strictly above y: the segment cannot reach the downward ray.
            if (y - StartPos.Y < 0 && y - EndPos.Y < 0)
            {
                //线段在点的上方
                return 0;
            }
            else if ((x - StartPos.X) * (x - EndPos.X) > 0)//因为要求线段下侧，所以判断点在线段上侧的话，直接返回
            {
                return 0;
            }
            else
            {
                if ((x - StartPos.X) * (x - EndPos.X) == 0)    //平行特殊状态考虑
                {
                    if (y < StartPos.Y && y < EndPos.Y)
                    {
                        //线段在上边
                        return 0;
                    }
                    else if (x == StartPos.X && y >= StartPos.Y && x == EndPos.X && y >= EndPos.Y)
                    {
                        //和两条平行线相交 
                        centery = StartPos.Y;
                        return 2;
                    }
                    else if (x == StartPos.X && y >= StartPos.Y)
                    {
                        centery = StartPos.Y;
                        return 1;
                    }
                    else if (x == EndPos.X && y >= EndPos.Y)
                    {
                        centery = EndPos.Y;
                        return 1;
                    }

                }
                else//x在两点中间
                {
                    if (EndPos.Y == StartPos.Y)
                    {
                        if (y < StartPos.Y) return 0;
                        centery = EndPos.Y;
                        return 1;
                    }
                    // Same line equation as in Isintersect; here crossings above y are rejected.
                    double k = (StartPos.Y - EndPos.Y) / (StartPos.X - EndPos.X);
                    double b = StartPos.Y - k * StartPos.X;
                    if (y < k * x + b) return 0;
                    centery = k * x + b;

                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// For each JKou entry, finds the first contour segment it crosses within 1 unit of its Pos
        /// and turns that crossing into an I-cut point. If the crossing is within 0.1 of a segment
        /// end, that vertex is rewritten; otherwise a new point is inserted into the segment. The
        /// entry is then removed from JKouList, and entries with no accepted crossing stay in the
        /// list.
        /// </summary>
        public static void DealJKou_Dxf(OneCutData datasave)   //导出DXF时处理冲孔数据              
        {
            // flag marks that the current JKou entry has been consumed and stops the part loop;
            // falgflag marks that an existing vertex is reused instead of inserting a point.
            bool flag = false;
            bool falgflag = false;
            // Snap distance: a crossing closer than this to a segment end reuses that end.
            double length = 0.1;
            for (int locus = 0; locus < datasave.LocusList.Count; locus++)
            {
                if (datasave.LocusList[locus].JKouList.Count == 0) continue;
                for (int jkou = 0; jkou < datasave.LocusList[locus].JKouList.Count; jkou++)
                {
                    flag = false;
                    for (int ipart = 0; ipart < datasave.LocusList[locus].PosList.Count; ipart++)
                    {
                        // Every segment of every part of the same contour is tried in order, and
                        // the first accepted one consumes the entry.
                        for (int ipos = 0; ipos < datasave.LocusList[locus].PosList[ipart].PosList.Count - 1; ipos++)
                        {
                            Point starp = datasave.LocusList[locus].JKouList[jkou].Pos;
                            Point endp = datasave.LocusList[locus].JKouList[jkou].PosEnd;
                            Point startp2 = datasave.LocusList[locus].PosList[ipart].PosList[ipos].Pos;
                            Point endp2 = datasave.LocusList[locus].PosList[ipart].PosList[ipos + 1].Pos;
                            Point interpoint = new Point();
                            // The MathHelper call reports a hit and writes the crossing into
                            // interpoint; a miss moves on to the next segment.
                            bool inter = MathHelper.segment_segment_Line(starp, endp, startp2, endp2, ref interpoint);
                            if (!inter)
                            {

                            }
                            else
                            {
                                //计算距离
                                double dis = MathHelper.Dis(interpoint, starp);
                                // Only crossings within 1 unit of the entry's Pos (not its PosEnd)
                                // are accepted.
                                if (dis <= 1)
                                {

                                }
                                else
                                    continue;
                                double dis1 = MathHelper.Dis(interpoint, startp2);
                                double dis2 = MathHelper.Dis(interpoint, endp2);
                                falgflag = false;
                                // Example: crossing (5,0) on segment (0,0)-(10,0) is 5 from each
                                // end, so nothing snaps; a crossing at (0.05,0) would snap to the
                                // start vertex.
                                if (dis1 < length || dis2 < length)
                                {
                                    falgflag = true;
                                }
                                else
                                {
                                    // Without a snap, the crossing must also lie within the
                                    // segment's range on its longer axis; testing the longer axis
                                    // keeps the range meaningful for nearly vertical or horizontal
                                    // segments.
                                    if (Math.Abs(startp2.X - endp2.X) > Math.Abs(startp2.Y - endp2.Y))
                                    {
                                        if (startp2.X > endp2.X)
                                        {
                                            if (interpoint.X >= endp2.X && interpoint.X <= startp2.X)
                                            {

                                            }
                                            else
                                                continue;
                                        }
                                        else
                                        {
                                            if (interpoint.X >= startp2.X && interpoint.X <= endp2.X)
                                            {

                                            }
                                            else
                                                continue;
                                        }
                                    }
                                    else
                                    {
                                        if (startp2.Y > endp2.Y)
                                        {
                                            if (interpoint.Y >= endp2.Y && interpoint.Y <= startp2.Y)
                                            {

                                            }
                                            else
                                                continue;
                                        }
                                        else
                                        {
                                            if (interpoint.Y >= startp2.Y && interpoint.Y <= endp2.Y)
                                            {

                                            }
                                            else
                                                continue;
                                        }
                                    }

                                }

                                if (falgflag)
                                {
                                    LocusPos tempPos = new LocusPos();
                                    // The start vertex is checked first, so it wins when both ends
                                    // are within 0.1.
                                    if (dis1 < length)
                                    {
                                        tempPos = datasave.LocusList[locus].PosList[ipart].PosList[ipos];
                                    }
                                    else if (dis2 < length)
                                    {
                                        tempPos = datasave.LocusList[locus].PosList[ipart].PosList[ipos + 1];
                                    }

                                    double dis3 = MathHelper.Dis(interpoint, starp);
                                    double dis4 = MathHelper.Dis(interpoint, endp);
                                    // The JKou end nearer the crossing becomes Pos and the farther
                                    // end becomes IVUCutPos. For example, Pos (5,0.5) and PosEnd
                                    // (5,-4) crossing at (5,0) give distances 0.5 and 4, so Pos =
                                    // (5,0.5) and IVUCutPos = (5,-4).
                                    if (dis3 < dis4)
                                    {
                                        tempPos.Pointtype = PointType.ICutpos;
                                        tempPos.Pos.X = starp.X;
                                        tempPos.Pos.Y = starp.Y;
                                        tempPos.IVUCutPos.Pos.X = endp.X;
                                        tempPos.IVUCutPos.Pos.Y = endp.Y;
                                    }
                                    else
                                    {
                                        tempPos.Pointtype = PointType.ICutpos;
                                        tempPos.Pos.X = endp.X;
                                        tempPos.Pos.Y = endp.Y;
                                        tempPos.IVUCutPos.Pos.X = starp.X;
                                        tempPos.IVUCutPos.Pos.Y = starp.Y;
                                    }
                                }
                                else
                                {
                                    LocusPos tempPos = new LocusPos();
                                    double dis3 = MathHelper.Dis(interpoint, starp);
                                    double dis4 = MathHelper.Dis(interpoint, endp);
                                    if (dis3 < dis4)
                                    {
                                        tempPos.Pointtype = PointType.ICutpos;
                                        tempPos.Pos.X = starp.X;
                                        tempPos.Pos.Y = starp.Y;
                                        tempPos.IVUCutPos.Pos.X = endp.X;
                                        tempPos.IVUCutPos.Pos.Y = endp.Y;
                                    }
                                    else
                                    {
                                        tempPos.Pointtype = PointType.ICutpos;
                                        tempPos.Pos.X = endp.X;
                                        tempPos.Pos.Y = endp.Y;
                                        tempPos.IVUCutPos.Pos.X = starp.X;
                                        tempPos.IVUCutPos.Pos.Y = starp.Y;
                                    }
                                    // The new I-cut point goes between the segment's two vertices;
                                    // the breaks that follow stop the loops from continuing over
                                    // the list it just grew.
                                    datasave.LocusList[locus].PosList[ipart].PosList.Insert(ipos + 1, tempPos);
                                }
                                // The consumed entry is removed and jkou stepped back, so the
                                // entry that slides into this index is not skipped.
                                datasave.LocusList[locus].JKouList.RemoveAt(jkou);
                                jkou--;
                                flag = true;
                                break;
                            }
                        }
                        // Stops searching further parts once the entry has been consumed.
                        if (flag)
                        {
                            break;
                        }
                    }

                }
            }
        }


        //计算轮廓起始点
        public static void GetStartPos(OneCutData data)
        {

            // For each part, marks with IsNewStartPos the point with the smallest X among the
            // first point and every later point whose |RelCorner| exceeds 20 degrees; on ties the
            // earlier point keeps the mark. The RelCorner values it reads are the ones GetCorner
            // writes for interior points.
            if (data != null)
            {
                for (int iline = 0; iline < data.LocusList.Count; iline++)
                {
                    for (int part = 0; part < data.LocusList[iline].PosList.Count; part++)
                    {
                        LocusPos pStart = new LocusPos();

                        for (int ipos = 0; ipos < data.LocusList[iline].PosList[part].PosList.Count; ipos++)
                        {
                            if (ipos == 0)
                            {
                                // The first point of each part is always the initial candidate.
                                data.LocusList[iline].PosList[part].PosList[ipos].IsNewStartPos = true;
                                pStart = data.LocusList[iline].PosList[part].PosList[ipos];
                            }
                            else
                            {
                                double HuaJiao = Math.Abs(data.LocusList[iline].PosList[part].PosList[ipos].RelCorner);
                                // Example: first point (5,0); then (2,0) with RelCorner 90 takes
                                // the mark; then (3,3) with RelCorner -45 does not, since 3 > 2. A
                                // point at (1,0) turning only 10 degrees is never considered.
                                if (HuaJiao > 20)
                                {
                                    if (pStart == null)
                                    {
                                        data.LocusList[iline].PosList[part].PosList[ipos].IsNewStartPos = true;
                                        pStart = data.LocusList[iline].PosList[part].PosList[ipos];
                                    }
                                    else
                                    {
                                        if (pStart.Pos.X > data.LocusList[iline].PosList[part].PosList[ipos].Pos.X)
                                        {
                                            // The mark moves from the previous candidate to the
                                            // new one rather than being added alongside it.
                                            pStart.IsNewStartPos = false;
                                            data.LocusList[iline].PosList[part].PosList[ipos].IsNewStartPos = true;
                                            pStart = data.LocusList[iline].PosList[part].PosList[ipos];
                                        }
                                    }
                                }
                            }
                        }

                    }

                }
            }
        }
        //解析求角度
        public static double CalAbsAngle(double p1sx, double p1sy, double p1ex, double p1ey)
        {
            // The same direction formula GetCorner uses inline: the vector from (p1sx,p1sy) to
            // (p1ex,p1ey) as degrees in [0,360). For example, (0,0)→(0,-2) gives 270; flagged
            // results are reported with code 3001.
            double xStart, xEnd;
            double yStart, yEnd;
             xStart = p1sx;
            xEnd = p1ex;
            yStart = p1sy;
            yEnd = p1ey;
            //求绝对角度
            //cal angle
            double tag = Math.Round(Math.Atan2(((double)yEnd - (double)yStart),
                            ((double)xEnd - (double)xStart)), 14);
            // atan2 is rounded to 14 decimals in radians before conversion, and the degree value
            // is rounded again on return.
            tag = tag * 180 / Math.PI;	//rad->deg 
            if (tag < 0) tag += (360.0);
            if (GCodeProduce.DoubleIsError(tag)) GCodeProduce.DataError(3001);
            return Math.Round(tag, 14);
        }

        /// <summary> 向量P2(p2sx->p2ex,p2sy->p2ey)对于向量P1(p1sx->p1ex,p1sy->p1ey)在图上显示的夹角(-180到180之间);
        /// 正为逆时针，负为顺时针
        ///（这里所有的点都是y轴向上为正的坐标系的坐标值）;
        /// </summary>
        /// <param name="p1sx"></param>
        /// <param name="p1sy"></param>
        /// <param name="p1ex"></param>
        /// <param name="p1ey"></param>
        /// <param name="p2sx"></param>
        /// <param name="p2sy"></param>
        /// <param name="p2ex"></param>
        /// <param name="p2ey"></param>
        /// <returns></returns>
        public static double CalAngle(double p1sx,double p1sy,double p1ex,double p1ey,
			                       double p2sx, double p2sy,double p2ex,double p2ey)
		{
            // Any input coordinate flagged by DoubleIsError is passed to DataError with code 3002.
            if (GCodeProduce.DoubleIsError(p1sx) || GCodeProduce.DoubleIsError(p1sy) || GCodeProduce.DoubleIsError(p1ex) || GCodeProduce.DoubleIsError(p1ey) ||
                GCodeProduce.DoubleIsError(p2sx) || GCodeProduce.DoubleIsError(p2sy) || GCodeProduce.DoubleIsError(p2ex) || GCodeProduce.DoubleIsError(p2ey)) GCodeProduce.DataError(3002);
            // Vector 1 is (dx1,dy1) and vector 2 is (dx2,dy2), both with y pointing up.
            double dx1 = p1ex - p1sx;
            double dx2 = p2ex - p2sx;
            double dy1 = p1ey - p1sy;    //y轴向上为正       
            double dy2 = p2ey - p2sy;

            // A vector shorter than 1e-10 on both axes has no direction, so the angle is 0;
            // GetCorner reaches this when two consecutive points coincide.
            if (((Math.Abs(dx1) < 1e-10) && (Math.Abs(dy1) < 1e-10)) || ((Math.Abs(dx2) < 1e-10) && (Math.Abs(dy2) < 1e-10)))
                return 0.0;

            double v12 = dx1 * dx2 + dy1 * dy2;
            double v11 = dx1 * dx1 + dy1 * dy1;
            double v22 = dx2 * dx2 + dy2 * dy2;
            if (v11 <= 0) v11 = 0;
            if (v22 <= 0) v22 = 0;
            // Product of the two lengths; the unsigned angle is acos(dot / product). For example,
            // (1,0) and (0,1) give dot 0, cos 0, and 90 degrees.
            double line = Math.Sqrt(dx1 * dx1 + dy1 * dy1) * Math.Sqrt(dx2 * dx2 + dy2 * dy2);
            if (line <= 0 || GCodeProduce.DoubleIsError(line)) return 0;
            double cos = v12 / line;
            double angle = Math.Acos(cos);
            // Rounding can push cos just past ±1, where Acos yields NaN. cos ≤ -1 is pinned to 180
            // degrees and logged, cos ≥ 1 to 0, and any other NaN result to 0.
            if (cos <= -1)
            {
                angle = Math.PI;
                LogWhole.log.Debug("cos:" + cos + "  p1sx:" + p1sx + "  p1sy:" + p1sy + "  p1ex:" + p1ex + "  p1ey:" + p1ey +
                    "  p2sx:" + p2sx + "  p2sy:" + p2sy + "  p2ex:" + p2ex + "  p2ey:" + p2ey + "  vv1:" + v12 + "  line:" + line + "  angle:" + angle + "  ");
            }
            else if (cos >= 1) angle = 0;
            else if (GCodeProduce.DoubleIsError(angle)) angle = 0;
            // 弧度转角度  
            angle = angle * 180 / Math.PI;
            // The sign comes from the side of vector 1's line on which vector 2's end lies. In
            // every call in this file vector 2 starts at vector 1's start or end, so this matches
            // the turn direction. A straight reversal is collinear, CalPos returns 0, and the
            // result stays +180.
            int pos = CalPos(p1sx, p1sy, p1ex, p1ey, p2ex, p2ey);
            if (pos == -1)
            {
                // Clockwise turns, with vector 2's end right of vector 1, come back negative, so
                // results lie between -180 and 180.
                angle = -1.0 * angle;
            }
            return angle;   

        }

       //控制坐标系
        private static int CalPos(double x1, double y1, double x2, double y2, double x3, double y3)
		{
            // Flagged inputs are reported with code 3003.
            if (GCodeProduce.DoubleIsError(x1) || GCodeProduce.DoubleIsError(x2) || GCodeProduce.DoubleIsError(x3) || GCodeProduce.DoubleIsError(y1) || GCodeProduce.DoubleIsError(y2) || GCodeProduce.DoubleIsError(y3)) GCodeProduce.DataError(3003);
			// k is twice the signed area of the triangle (x1,y1),(x2,y2),(x3,y3). It is positive
			// when the third point lies left of the line from the first to the second, which is
			// counterclockwise with y up. Example: (0,0),(1,0),(1,1) gives (-1)(-1) - (-1)(0) = 1.
			double k= (x1 - x3) * (y2 - y3) - (y1 - y3) * (x2 - x3);
            if (k > 0) return 1;
            else if (k < 0) return -1;
            else return 0;
		}
    #endregion

    }
}
