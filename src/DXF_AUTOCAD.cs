/*
 * Loads a DXF drawing into static state and serves it back as ordered cutting paths made of line,
 * arc and point segments. AtOpenDXF checks its parameters, clears the stored lists and calls
 * GetElement, which reads the header extents and then the entity records, turning each finished
 * record into a Sample through a cal* method; ellipses, splines and bulged polylines are broken
 * into line and arc segments on the way. Caculate_Otherdata, Find_Min_Max_Point, Find_CW_Locus and
 * Find_CCW_Locus then run in that order to chain samples whose ends meet into paths, each held in
 * both directions. The At* getters read those paths by index and report problems as error codes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// Every member is static, so the class holds a single loaded drawing at a time; each accepted
    /// AtOpenDXF call replaces it, and every getter reads whatever the last open left behind.
    /// Callers pick a path by index, a direction (CW or CCW list) and a segment index within that
    /// path.
    /// </summary>
    public class DXF_AUTOCAD
    {
        /// <summary>
        /// Raw entities in the order their records are finished while reading, plus the extents
        /// from the header. GetElement receives this object as its SampleInfo argument and the cal*
        /// methods append to its SampleList; Find_CW_Locus later reads the list and sets each
        /// sample's IsCount flag as it places the sample in a path.
        /// </summary>
        static Sample_Head Sample_Info = new Sample_Head();
        /// <summary>
        /// The chained paths that every getter reads. Find_CW_Locus appends one Locus per chain,
        /// filling SimpleList_CW and, for closed shapes, SimpleList_CCW; Find_CCW_Locus then
        /// rebuilds every SimpleList_CCW from the CW list, and Find_Min_Max_Point hands the header
        /// extents over to it.
        /// </summary>
        static Locus_Head Locus_Info = new Locus_Head();
        static HPosition[] passPList = new HPosition[10000];

        static int ErrCode;
        /// <summary>
        /// Parser state for GetElement and GetElement1: ThisType says which entity the following
        /// group pairs belong to, PreType which pending sample must be finished when the next
        /// entity header arrives. Init makes the parser ignore pairs until a recognised header
        /// appears, and ENDSEC makes the reading loop stop.
        /// </summary>
        enum Elementtype { LINE, CIRCLE, ARC, POINT, ELLIPSE, SPLINE, LWPOLYLINE, ENDSEC, EOF, space, Init };

        /// <summary>
        /// Reports how many segments path Locus_Num holds. An index outside 0 to Num_of_Locus - 1
        /// returns AtInputLocusNumErr and leaves Count as the caller passed it. An index that
        /// passes that check but lies past the end of LocusList gives Count 0 with SUCCESS; for
        /// example, Num_of_Locus 3 with two stored paths and Locus_Num 2 yields 0.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE AtGetSampleCount(ref int Count, int Locus_Num)
        {
            if ((Locus_Num < 0) || (Locus_Num >= Locus_Info.Num_of_Locus))
                return DXF_AUTOCAD_ERRORCODE.AtInputLocusNumErr;
            // This second test guards the list access itself: Num_of_Locus and LocusList.Count are
            // checked separately, and only the list count decides whether Num_Of_Sample can be
            // read.
            if (Locus_Num < Locus_Info.LocusList.Count)
            {
                Count = Locus_Info.LocusList[Locus_Num].Num_Of_Sample;
            }
            else
                Count = 0;
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Copies Num_of_Locus with no check of any kind and returns SUCCESS in every case; the
        /// count is whatever the last open and path build produced.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE AtGetLocusCount(ref int Count)
        {
            Count = Locus_Info.Num_of_Locus;
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Gives the type code (DXF_AUTOCAD_STRUCT.LINE, ARC or POINT) of one segment, so a caller
        /// knows which of AtGetLine, AtGetArc or AtGetPoint will accept it. The path index is
        /// checked before the list is chosen, and the segment index is checked against the path's
        /// Num_Of_Sample rather than against the chosen list.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE AtGetType(ref int Type, int Direction, int Locus_Num, int Sample_Num)
        {
            List<Line_Arc_data> DataList_Ptr;
            if ((Locus_Num < 0) || (Locus_Num >= Locus_Info.Num_of_Locus))
                return DXF_AUTOCAD_ERRORCODE.AtInputLocusNumErr;

            // Only a Direction equal to DXF_AUTOCAD_STRUCT.CW selects the CW list; any other
            // value, not just CCW, selects the reversed list. In the reversed list segment 0 is
            // the last CW segment run backwards, so the same index names different geometry in the
            // two directions.
            if (Direction == DXF_AUTOCAD_STRUCT.CW)
                DataList_Ptr = Locus_Info.LocusList[Locus_Num].SimpleList_CW;
            else
                DataList_Ptr = Locus_Info.LocusList[Locus_Num].SimpleList_CCW;
            if ((Sample_Num < 0) || (Sample_Num >= Locus_Info.LocusList[Locus_Num].Num_Of_Sample))
                return DXF_AUTOCAD_ERRORCODE.AtInputSampleNumErr;
            Type = DataList_Ptr[Sample_Num].Type;
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Returns the end points and slope of one LINE segment. Checks run in a fixed order: empty
        /// drawing, path index, segment index, segment type; the first that fails returns its code
        /// and leaves every output as the caller passed it. A line held in the CCW list has its
        /// start and end swapped compared with the same line in the CW list, because Find_CCW_Locus
        /// reverses every segment.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE AtGetLine(ref double Start_x, ref double Start_y, ref double Start_z, ref double End_x, ref double End_y, ref double End_z, ref double k, int Direction, int Locus_Num, int Sample_Num)
        {
            Locus temp_ptr;
            List<Line_Arc_data> DataList_Ptr;
            if (Locus_Info.Num_of_Locus == 0)
                return DXF_AUTOCAD_ERRORCODE.AtEmptyFileErr;

            if ((Locus_Num < 0) || (Locus_Num >= Locus_Info.Num_of_Locus))
                return DXF_AUTOCAD_ERRORCODE.AtInputLocusNumErr;

            // temp_ptr is read only after both path checks have passed, so a bad path index
            // returns an error code instead of indexing LocusList.
            temp_ptr = Locus_Info.LocusList[Locus_Num];
            if ((Sample_Num < 0) || (Sample_Num >= temp_ptr.Num_Of_Sample))
                return DXF_AUTOCAD_ERRORCODE.AtInputSampleNumErr;

            if (Direction == DXF_AUTOCAD_STRUCT.CW)
                DataList_Ptr = temp_ptr.SimpleList_CW;
            else
                DataList_Ptr = temp_ptr.SimpleList_CCW;

            // A segment of another type returns AtSampleTypeErr instead of reading the line
            // fields; callers can use AtGetType first to choose the getter that matches.
            if (DataList_Ptr[Sample_Num].Type != DXF_AUTOCAD_STRUCT.LINE)
                return DXF_AUTOCAD_ERRORCODE.AtSampleTypeErr;

            Start_x = DataList_Ptr[Sample_Num].my_line.Start_Point.x;
            Start_y = DataList_Ptr[Sample_Num].my_line.Start_Point.y;
            Start_z = DataList_Ptr[Sample_Num].my_line.Start_Point.z;
            End_x = DataList_Ptr[Sample_Num].my_line.End_Point.x;
            End_y = DataList_Ptr[Sample_Num].my_line.End_Point.y;
            End_z = DataList_Ptr[Sample_Num].my_line.End_Point.z;
            // k is dy/dx as calLine or callepolyline computed it, and 0.0 when both x values are
            // equal, so k alone can't tell a vertical line from a horizontal one. Example: (0,0)
            // to (2,4) gives 4 / 2 = 2, and (3,0) to (3,7) gives 0.0.
            k = DataList_Ptr[Sample_Num].my_line.k;

            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Returns the coordinates of one POINT segment, with the same four checks in the same
        /// order as AtGetLine. A point has a single position, so the CW and CCW lists give the same
        /// values for it, only at different indexes.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE AtGetPoint(ref double Point_x, ref double Point_y, ref double Point_z, int Direction, int Locus_Num, int Sample_Num)
        {
            Locus temp_ptr;
            List<Line_Arc_data> DataList_Ptr;
            if (Locus_Info.Num_of_Locus == 0)
                return DXF_AUTOCAD_ERRORCODE.AtEmptyFileErr;

            if ((Locus_Num < 0) || (Locus_Num >= Locus_Info.Num_of_Locus))
                return DXF_AUTOCAD_ERRORCODE.AtInputLocusNumErr;

            temp_ptr = Locus_Info.LocusList[Locus_Num];
            if ((Sample_Num < 0) || (Sample_Num >= temp_ptr.Num_Of_Sample))
                return DXF_AUTOCAD_ERRORCODE.AtInputSampleNumErr;
            if (Direction == DXF_AUTOCAD_STRUCT.CW)
                DataList_Ptr = temp_ptr.SimpleList_CW;
            else
                DataList_Ptr = temp_ptr.SimpleList_CCW;
            if (DataList_Ptr[Sample_Num].Type != DXF_AUTOCAD_STRUCT.POINT)
                return DXF_AUTOCAD_ERRORCODE.AtSampleTypeErr;
            Point_x = DataList_Ptr[Sample_Num].my_point.x;
            Point_y = DataList_Ptr[Sample_Num].my_point.y;
            Point_z = DataList_Ptr[Sample_Num].my_point.z;
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Returns the center, radius, end points, turn sense, angles and plane of one ARC segment.
        /// Start_Angle and End_Angle are in degrees, either as read from the file or as
        /// callepolyline computes them from a bulge. In the CCW list each arc has its end points
        /// and angles swapped and its MoveDirection flipped, so it describes the same curve run the
        /// other way.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE AtGetArc(ref double Center_x, ref double Center_y, ref double Center_z, ref double r, ref double Start_X, ref double Start_Y, ref double Start_Z, ref double End_X, ref double End_Y, ref double End_Z, ref int MoveDirection, ref double Start_Angle, ref double End_Angle, ref int Plane, int Direction, int Locus_Num, int Sample_Num)
        {
            Locus temp_ptr;
            List<Line_Arc_data> DataList_Ptr;
            if (Locus_Info.Num_of_Locus == 0)
                return DXF_AUTOCAD_ERRORCODE.AtEmptyFileErr;

            if ((Locus_Num < 0) || (Locus_Num >= Locus_Info.Num_of_Locus))
                return DXF_AUTOCAD_ERRORCODE.AtInputLocusNumErr;

            temp_ptr = Locus_Info.LocusList[Locus_Num];

            if ((Sample_Num < 0) || (Sample_Num >= temp_ptr.Num_Of_Sample))
                return DXF_AUTOCAD_ERRORCODE.AtInputSampleNumErr;

            if (Direction == DXF_AUTOCAD_STRUCT.CW)
                DataList_Ptr = temp_ptr.SimpleList_CW;
            else
                DataList_Ptr = temp_ptr.SimpleList_CCW;
            if (DataList_Ptr[Sample_Num].Type != DXF_AUTOCAD_STRUCT.ARC)
                return DXF_AUTOCAD_ERRORCODE.AtSampleTypeErr;
            Center_x = DataList_Ptr[Sample_Num].my_harc.Center.x;
            Center_y = DataList_Ptr[Sample_Num].my_harc.Center.y;
            Center_z = DataList_Ptr[Sample_Num].my_harc.Center.z;
            // r is the radius read from the file times the scale, or for a polyline arc the
            // distance from its start vertex to the center callepolyline computed.
            r = DataList_Ptr[Sample_Num].my_harc.r;
            Start_X = DataList_Ptr[Sample_Num].my_harc.Start_Point.x;
            Start_Y = DataList_Ptr[Sample_Num].my_harc.Start_Point.y;
            Start_Z = DataList_Ptr[Sample_Num].my_harc.Start_Point.z;
            End_X = DataList_Ptr[Sample_Num].my_harc.End_Point.x;
            End_Y = DataList_Ptr[Sample_Num].my_harc.End_Point.y;
            End_Z = DataList_Ptr[Sample_Num].my_harc.End_Point.z;
            // MoveDirection holds DXF_AUTOCAD_STRUCT.CW or CCW. Arcs read from ARC records are
            // stored CCW, polyline arcs take their sense from the bulge sign, and any arc that a
            // path runs backwards has its sense flipped.
            MoveDirection = DataList_Ptr[Sample_Num].my_harc.MoveDirection;
            Start_Angle = DataList_Ptr[Sample_Num].my_harc.Start_Angle;
            End_Angle = DataList_Ptr[Sample_Num].my_harc.End_Angle;
            // Plane is dwPlane as calArc sets it from the arc's normal: 0 for a normal along z, 1
            // for one along x and 2 for one along y. Arcs from polyline bulges and from circles
            // carry 0.
            Plane = DataList_Ptr[Sample_Num].my_harc.dwPlane;
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Returns the drawing extents that the header scan read from $EXTMIN and $EXTMAX, already
        /// multiplied by the scale; they are not worked out from the entities. That scan reads only
        /// x and y, so the z outputs give whatever Min_Point.z and Max_Point.z already held. An
        /// empty drawing returns AtEmptyFileErr with the outputs untouched.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE AtGetMostValue(ref double Min_x, ref double Min_y, ref double Min_z, ref double Max_x, ref double Max_y, ref double Max_z)
        {
            if (Locus_Info.Num_of_Locus == 0)
                return DXF_AUTOCAD_ERRORCODE.AtEmptyFileErr;
            Min_x = Locus_Info.Min_Point.x;
            Min_y = Locus_Info.Min_Point.y;
            Min_z = Locus_Info.Min_Point.z;
            Max_x = Locus_Info.Max_Point.x;
            Max_y = Locus_Info.Max_Point.y;
            Max_z = Locus_Info.Max_Point.z;
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Builds the reversed lists that polylines, splines and ellipses need: a CCW point list
        /// and a CCW segment list derived from the CW data of each such sample. It runs after
        /// parsing, when the cal* methods have produced every sample's CW segments, and before
        /// Find_CW_Locus, which copies the CCW lists of closed shapes into their paths. Lines, arcs
        /// and points are passed over. The return value is 0 in every case.
        /// </summary>
        static int Caculate_Otherdata()
        {
            int i;
            Sample Cur_Sample_ptr;

            for (int s = 1; s <= Sample_Info.Num_of_MetaFile; s++)
            {
                Cur_Sample_ptr = Sample_Info.SampleList[s - 1];
                //---------------------------------------------------
                //---直线、圆弧、点直接免去
                if (Cur_Sample_ptr.Sample_Type == DXF_AUTOCAD_STRUCT.LINE ||
                    Cur_Sample_ptr.Sample_Type == DXF_AUTOCAD_STRUCT.ARC ||
                    Cur_Sample_ptr.Sample_Type == DXF_AUTOCAD_STRUCT.POINT)
                {
                    continue;
                }
                else if (Cur_Sample_ptr.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE)
                {

                    //---轮廓线顺逆时针转换
                    List<LwPolyline_Point> temp1 = Cur_Sample_ptr.my_lwpolyline.PointList_CW;
                    // A fresh list is assigned each time, so running this step again produces a
                    // new copy rather than adding to an old one.
                    Cur_Sample_ptr.my_lwpolyline.PointList_CCW = new List<LwPolyline_Point>();
                    List<LwPolyline_Point> temp2 = Cur_Sample_ptr.my_lwpolyline.PointList_CCW;
                    for (i = 0; i < Cur_Sample_ptr.my_lwpolyline.Num_of_Point; i++)
                    {
                        LwPolyline_Point PointData = new LwPolyline_Point();
                        PointData.Convexity = temp1[i].Convexity;
                        PointData.Point_Coordination = temp1[i].Point_Coordination;
                        temp2.Add(PointData);
                    }
                    //---线段顺逆时针转换
                    List<Line_Arc_data> temp1_DuanList = Cur_Sample_ptr.my_lwpolyline.DuanList_CW;
                    Cur_Sample_ptr.my_lwpolyline.DuanList_CCW = new List<Line_Arc_data>();
                    List<Line_Arc_data> temp2_DuanList = Cur_Sample_ptr.my_lwpolyline.DuanList_CCW;
                    // Walking the CW segments from last to first and swapping each segment's ends
                    // keeps the chain joined while running the other way. Example: (0,0)->(4,0)
                    // then (4,0)->(4,3) become (4,3)->(4,0) then (4,0)->(0,0), and the second
                    // still starts where the first ends.
                    for (i = Cur_Sample_ptr.my_lwpolyline.Number_of_Line - 1; i >= 0; i--)
                    {
                        Line_Arc_data PointData = new Line_Arc_data();
                        // The type is copied first; the branches below copy only the fields that
                        // type uses.
                        PointData.Type = temp1_DuanList[i].Type;
                        if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.LINE)
                        {
                            PointData.my_line.Start_Point.x = temp1_DuanList[i].my_line.End_Point.x;
                            PointData.my_line.Start_Point.y = temp1_DuanList[i].my_line.End_Point.y;
                            PointData.my_line.Start_Point.z = temp1_DuanList[i].my_line.End_Point.z;
                            PointData.my_line.End_Point.x = temp1_DuanList[i].my_line.Start_Point.x;
                            PointData.my_line.End_Point.y = temp1_DuanList[i].my_line.Start_Point.y;
                            PointData.my_line.End_Point.z = temp1_DuanList[i].my_line.Start_Point.z;
                            // The slope survives reversal unchanged, because swapping both ends
                            // changes the sign of dy and of dx together. Example: (0,0)->(2,4) and
                            // (2,4)->(0,0) both give 2.
                            PointData.my_line.k = temp1_DuanList[i].my_line.k;
                        }
                        else if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.POINT)
                        {
                            PointData.my_point.x = temp1_DuanList[i].my_point.x;
                            PointData.my_point.y = temp1_DuanList[i].my_point.y;
                            PointData.my_point.z = temp1_DuanList[i].my_point.z;
                        }
                        else if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.ARC)
                        {
                            // A reversed arc starts where the forward one ended, so the two angles
                            // and the two end points are exchanged together; swapping only the
                            // points would leave the angles describing the forward direction.
                            PointData.my_harc.Start_Angle = temp1_DuanList[i].my_harc.End_Angle;
                            PointData.my_harc.End_Angle = temp1_DuanList[i].my_harc.Start_Angle;
                            PointData.my_harc.Start_Point.x = temp1_DuanList[i].my_harc.End_Point.x;
                            PointData.my_harc.Start_Point.y = temp1_DuanList[i].my_harc.End_Point.y;
                            PointData.my_harc.Start_Point.z = temp1_DuanList[i].my_harc.End_Point.z;
                            PointData.my_harc.End_Point.x = temp1_DuanList[i].my_harc.Start_Point.x;
                            PointData.my_harc.End_Point.y = temp1_DuanList[i].my_harc.Start_Point.y;
                            PointData.my_harc.End_Point.z = temp1_DuanList[i].my_harc.Start_Point.z;
                            // The plane carries over, since running an arc backwards doesn't move
                            // it to another plane.
                            PointData.my_harc.dwPlane = temp1_DuanList[i].my_harc.dwPlane;
                            if (PointData.my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CW)
                                PointData.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                            else
                                PointData.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                        }
                        temp2_DuanList.Add(PointData);
                    }
                }
                else if (Cur_Sample_ptr.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE)
                {
                    //---拟合点顺逆时针转换
                    List<HSpline_Fit_Point> temp1 = Cur_Sample_ptr.my_spline.Fit_P_CW_List;
                    Cur_Sample_ptr.my_spline.Fit_P_CCW_List = new List<HSpline_Fit_Point>();
                    List<HSpline_Fit_Point> temp2 = Cur_Sample_ptr.my_spline.Fit_P_CCW_List;

                    // Fit points are reversed by iterating from the last index down, so
                    // Fit_P_CCW_List[0] ends up as the spline's last fit point.
                    for (i = temp1.Count - 1; i >= 0; i--)
                    {
                        HSpline_Fit_Point PointData = new HSpline_Fit_Point();
                        PointData.Point_Coordination.x = temp1[i].Point_Coordination.x;
                        PointData.Point_Coordination.y = temp1[i].Point_Coordination.y;
                        PointData.Point_Coordination.z = temp1[i].Point_Coordination.z;
                        temp2.Add(PointData);

                    }
                    //---线段顺逆时针转换
                    List<Line_Arc_data> temp1_DuanList = Cur_Sample_ptr.my_spline.Line_CW_Ptr;
                    Cur_Sample_ptr.my_spline.Line_CCW_Ptr = new List<Line_Arc_data>();
                    List<Line_Arc_data> temp2_DuanList = Cur_Sample_ptr.my_spline.Line_CCW_Ptr;
                    // The spline's segments are reversed exactly like a polyline's: last segment
                    // first, each with its ends swapped.
                    for (i = Cur_Sample_ptr.my_spline.Number_of_Line - 1; i >= 0; i--)
                    {
                        Line_Arc_data PointData = new Line_Arc_data();
                        PointData.Type = temp1_DuanList[i].Type;
                        if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.LINE)
                        {
                            PointData.my_line.Start_Point.x = temp1_DuanList[i].my_line.End_Point.x;
                            PointData.my_line.Start_Point.y = temp1_DuanList[i].my_line.End_Point.y;
                            PointData.my_line.Start_Point.z = temp1_DuanList[i].my_line.End_Point.z;
                            PointData.my_line.End_Point.x = temp1_DuanList[i].my_line.Start_Point.x;
                            PointData.my_line.End_Point.y = temp1_DuanList[i].my_line.Start_Point.y;
                            PointData.my_line.End_Point.z = temp1_DuanList[i].my_line.Start_Point.z;
                            PointData.my_line.k = temp1_DuanList[i].my_line.k;
                        }
                        else if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.POINT)
                        {
                            PointData.my_point.x = temp1_DuanList[i].my_point.x;
                            PointData.my_point.y = temp1_DuanList[i].my_point.y;
                            PointData.my_point.z = temp1_DuanList[i].my_point.z;
                        }
                        else if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.ARC)
                        {
                            PointData.my_harc.Start_Angle = temp1_DuanList[i].my_harc.End_Angle;
                            PointData.my_harc.End_Angle = temp1_DuanList[i].my_harc.Start_Angle;
                            PointData.my_harc.Start_Point.x = temp1_DuanList[i].my_harc.End_Point.x;
                            PointData.my_harc.Start_Point.y = temp1_DuanList[i].my_harc.End_Point.y;
                            PointData.my_harc.Start_Point.z = temp1_DuanList[i].my_harc.End_Point.z;
                            PointData.my_harc.End_Point.x = temp1_DuanList[i].my_harc.Start_Point.x;
                            PointData.my_harc.End_Point.y = temp1_DuanList[i].my_harc.Start_Point.y;
                            PointData.my_harc.End_Point.z = temp1_DuanList[i].my_harc.Start_Point.z;
                            PointData.my_harc.dwPlane = temp1_DuanList[i].my_harc.dwPlane;
                            if (PointData.my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CW)
                                PointData.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                            else
                                PointData.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                        }
                        temp2_DuanList.Add(PointData);
                    }
                }

                else if (Cur_Sample_ptr.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE)
                {
                    //---拟合点顺逆时针转换
                    List<HEllipse_Fit_Point> temp1 = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr;
                    Cur_Sample_ptr.my_ellips.Fit_CCW_Point_Ptr = new List<HEllipse_Fit_Point>();
                    List<HEllipse_Fit_Point> temp2 = Cur_Sample_ptr.my_ellips.Fit_CCW_Point_Ptr;
                    // The same reversal for the ellipse's sampled points: Fit_CCW_Point_Ptr[0]
                    // becomes the point at the end parameter.
                    for (i = temp1.Count - 1; i >= 0; i--)
                    {
                        HEllipse_Fit_Point PointData = new HEllipse_Fit_Point();
                        PointData.Point_Coordination.x = temp1[i].Point_Coordination.x;
                        PointData.Point_Coordination.y = temp1[i].Point_Coordination.y;
                        PointData.Point_Coordination.z = temp1[i].Point_Coordination.z;
                        temp2.Add(PointData);
                    }
                    //---线段顺逆时针转换
                    List<Line_Arc_data> temp1_DuanList = Cur_Sample_ptr.my_ellips.Line_CW_Ptr;
                    Cur_Sample_ptr.my_ellips.Line_CCW_Ptr = new List<Line_Arc_data>();
                    List<Line_Arc_data> temp2_DuanList = Cur_Sample_ptr.my_ellips.Line_CCW_Ptr;
                    // The chords that GetEllipse_Line built are all of type LINE, so for them only
                    // the line branch below does any work.
                    for (i = Cur_Sample_ptr.my_ellips.Number_of_Line - 1; i >= 0; i--)
                    {
                        Line_Arc_data PointData = new Line_Arc_data();
                        PointData.Type = temp1_DuanList[i].Type;
                        if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.LINE)
                        {
                            PointData.my_line.Start_Point.x = temp1_DuanList[i].my_line.End_Point.x;
                            PointData.my_line.Start_Point.y = temp1_DuanList[i].my_line.End_Point.y;
                            PointData.my_line.Start_Point.z = temp1_DuanList[i].my_line.End_Point.z;
                            PointData.my_line.End_Point.x = temp1_DuanList[i].my_line.Start_Point.x;
                            PointData.my_line.End_Point.y = temp1_DuanList[i].my_line.Start_Point.y;
                            PointData.my_line.End_Point.z = temp1_DuanList[i].my_line.Start_Point.z;
                            PointData.my_line.k = temp1_DuanList[i].my_line.k;
                        }
                        else if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.POINT)
                        {
                            PointData.my_point.x = temp1_DuanList[i].my_point.x;
                            PointData.my_point.y = temp1_DuanList[i].my_point.y;
                            PointData.my_point.z = temp1_DuanList[i].my_point.z;
                        }
                        else if (temp1_DuanList[i].Type == DXF_AUTOCAD_STRUCT.ARC)
                        {
                            PointData.my_harc.Start_Angle = temp1_DuanList[i].my_harc.End_Angle;
                            PointData.my_harc.End_Angle = temp1_DuanList[i].my_harc.Start_Angle;
                            PointData.my_harc.Start_Point.x = temp1_DuanList[i].my_harc.End_Point.x;
                            PointData.my_harc.Start_Point.y = temp1_DuanList[i].my_harc.End_Point.y;
                            PointData.my_harc.Start_Point.z = temp1_DuanList[i].my_harc.End_Point.z;
                            PointData.my_harc.End_Point.x = temp1_DuanList[i].my_harc.Start_Point.x;
                            PointData.my_harc.End_Point.y = temp1_DuanList[i].my_harc.Start_Point.y;
                            PointData.my_harc.End_Point.z = temp1_DuanList[i].my_harc.Start_Point.z;
                            PointData.my_harc.dwPlane = temp1_DuanList[i].my_harc.dwPlane;
                            if (PointData.my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CW)
                                PointData.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                            else
                                PointData.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                        }
                        temp2_DuanList.Add(PointData);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Groups the samples into paths. Each sample not yet used (IsCount false) opens a new
        /// Locus. An open shape is copied in and then extended at both ends by any unused open
        /// sample whose start or end lies within DXF_AUTOCAD_STRUCT.PRECISION of the path's current
        /// end; a closed shape (circle, closed polyline, closed spline, full ellipse) forms a path
        /// by itself. Each sample placed in a path gets IsCount true, which keeps it out of later
        /// paths.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE Find_CW_Locus()
        {
            int i, j, n;
            Sample temp_Sample;
            Locus temp_locus;
            Line_Arc_data temp_Node;
            // With no samples there is nothing to chain, so SUCCESS is returned with LocusList
            // unchanged.
            if (Sample_Info.SampleList == null || Sample_Info.Num_of_MetaFile == 0)
            {
                return DXF_AUTOCAD_ERRORCODE.SUCCESS;
            }
            for (n = 0; n < Sample_Info.Num_of_MetaFile; n++)
            {
                temp_Sample = Sample_Info.SampleList[n];
                if (temp_Sample.IsCount == true) continue;   //---已经计数退出本次循环
                // The Locus is added to LocusList before the sample's type is examined, so a
                // sample that yields no segments still leaves an empty path in the list.
                Locus Locus = new Locus();
                Locus.SimpleList_CW = new List<Line_Arc_data>();
                Locus.SimpleList_CCW = new List<Line_Arc_data>();
                Locus_Info.LocusList.Add(Locus);
                temp_locus = Locus;

                // This test picks the open shapes that can be chained: lines, points, arcs,
                // polylines whose flag value is not exactly 1, splines whose flag bit 1 is clear,
                // and ellipses whose parameters don't run from 0 to 2π within 1e-7. Examples: a
                // spline with flags 8 is open and one with 9 is closed; a polyline with flags 129
                // is not exactly 1 and takes this open branch.
                if ((temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.LINE) ||
                    (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.POINT) ||
                    (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.ARC) ||
                    ((temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE) && (temp_Sample.my_lwpolyline.Close != 1)) ||
                    ((temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE) && ((temp_Sample.my_spline.Close & 1) != 1)) ||
                    ((temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE) && ((Math.Abs(temp_Sample.my_ellips.End_Angle - 2 * Math.PI) > Math.Pow(10, -7)) || (Math.Abs(temp_Sample.my_ellips.Start_Angle) > Math.Pow(10, -7))))
                    )
                {
                    // The seed's own segments are copied first, in their stored CW order, so the
                    // path starts out as the seed and then grows at both of its ends.
                    if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.LINE)
                    {
                        Line_Arc_data Temp_LineArc = new Line_Arc_data();
                        Temp_LineArc.my_line.k = temp_Sample.my_line.k;
                        Temp_LineArc.my_line.Start_Point.x = temp_Sample.my_line.Start_Point.x;
                        Temp_LineArc.my_line.Start_Point.y = temp_Sample.my_line.Start_Point.y;
                        Temp_LineArc.my_line.Start_Point.z = temp_Sample.my_line.Start_Point.z;
                        Temp_LineArc.my_line.End_Point.x = temp_Sample.my_line.End_Point.x;
                        Temp_LineArc.my_line.End_Point.y = temp_Sample.my_line.End_Point.y;
                        Temp_LineArc.my_line.End_Point.z = temp_Sample.my_line.End_Point.z;
                        // Type is set explicitly because the getters and the end-point lookups
                        // below read it to decide which fields hold the ends.
                        Temp_LineArc.Type = DXF_AUTOCAD_STRUCT.LINE;
                        temp_locus.SimpleList_CW.Add(Temp_LineArc);
                    }
                    else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.POINT)
                    {
                        Line_Arc_data Temp_LineArc = new Line_Arc_data();
                        Temp_LineArc.my_point.x = temp_Sample.my_point.x;
                        Temp_LineArc.my_point.y = temp_Sample.my_point.y;
                        Temp_LineArc.my_point.z = temp_Sample.my_point.z;
                        Temp_LineArc.Type = DXF_AUTOCAD_STRUCT.POINT;
                        temp_locus.SimpleList_CW.Add(Temp_LineArc);
                    }
                    else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.ARC)
                    {
                        Line_Arc_data Temp_LineArc = new Line_Arc_data();
                        Temp_LineArc.my_harc.Center.x = temp_Sample.my_harc.Center.x;
                        Temp_LineArc.my_harc.Center.y = temp_Sample.my_harc.Center.y;
                        Temp_LineArc.my_harc.Center.z = temp_Sample.my_harc.Center.z;
                        Temp_LineArc.my_harc.dwPlane = temp_Sample.my_harc.dwPlane;
                        Temp_LineArc.my_harc.End_Angle = temp_Sample.my_harc.End_Angle;
                        Temp_LineArc.my_harc.End_Point.x = temp_Sample.my_harc.End_Point.x;
                        Temp_LineArc.my_harc.End_Point.y = temp_Sample.my_harc.End_Point.y;
                        Temp_LineArc.my_harc.End_Point.z = temp_Sample.my_harc.End_Point.z;
                        // MoveDirection and both angles are copied as stored, so a seed arc keeps
                        // the CCW sense calArc gave it.
                        Temp_LineArc.my_harc.MoveDirection = temp_Sample.my_harc.MoveDirection;
                        Temp_LineArc.my_harc.NormalVector.x = temp_Sample.my_harc.NormalVector.x;
                        Temp_LineArc.my_harc.NormalVector.y = temp_Sample.my_harc.NormalVector.y;
                        Temp_LineArc.my_harc.NormalVector.z = temp_Sample.my_harc.NormalVector.z;
                        Temp_LineArc.my_harc.r = temp_Sample.my_harc.r;
                        Temp_LineArc.my_harc.Start_Angle = temp_Sample.my_harc.Start_Angle;
                        Temp_LineArc.my_harc.Start_Point.x = temp_Sample.my_harc.Start_Point.x;
                        Temp_LineArc.my_harc.Start_Point.y = temp_Sample.my_harc.Start_Point.y;
                        Temp_LineArc.my_harc.Start_Point.z = temp_Sample.my_harc.Start_Point.z;
                        Temp_LineArc.Type = DXF_AUTOCAD_STRUCT.ARC;
                        temp_locus.SimpleList_CW.Add(Temp_LineArc);
                    }
                    else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE)
                    {
                        {
                            // An open polyline copies its CW segments first to last; the Count
                            // check keeps a polyline without segments out of the loop.
                            if (temp_Sample.my_lwpolyline.DuanList_CW.Count > 0)
                            {
                                for (j = 0; j < temp_Sample.my_lwpolyline.Number_of_Line; j++)
                                {
                                    Line_Arc_data Temp_LineArc = new Line_Arc_data();
                                    if (temp_Sample.my_lwpolyline.DuanList_CW[j].Type == DXF_AUTOCAD_STRUCT.LINE)
                                    {
                                        Temp_LineArc.Type = temp_Sample.my_lwpolyline.DuanList_CW[j].Type;
                                        Temp_LineArc.my_line.k = temp_Sample.my_lwpolyline.DuanList_CW[j].my_line.k;
                                        Temp_LineArc.my_line.Start_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[j].my_line.Start_Point.x;
                                        Temp_LineArc.my_line.Start_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[j].my_line.Start_Point.y;
                                        Temp_LineArc.my_line.Start_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[j].my_line.Start_Point.z;
                                        Temp_LineArc.my_line.End_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[j].my_line.End_Point.x;
                                        Temp_LineArc.my_line.End_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[j].my_line.End_Point.y;
                                        Temp_LineArc.my_line.End_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[j].my_line.End_Point.z;
                                    }
                                    else if (temp_Sample.my_lwpolyline.DuanList_CW[j].Type == DXF_AUTOCAD_STRUCT.ARC)
                                    {
                                        Temp_LineArc.my_harc.Center.x = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.Center.x;
                                        Temp_LineArc.my_harc.Center.y = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.Center.y;
                                        Temp_LineArc.my_harc.Center.z = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.Center.z;
                                        Temp_LineArc.my_harc.dwPlane = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.dwPlane;
                                        Temp_LineArc.my_harc.End_Angle = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.End_Angle;
                                        Temp_LineArc.my_harc.End_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.End_Point.x;
                                        Temp_LineArc.my_harc.End_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.End_Point.y;
                                        Temp_LineArc.my_harc.End_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.End_Point.z;
                                        Temp_LineArc.my_harc.MoveDirection = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.MoveDirection;
                                        Temp_LineArc.my_harc.NormalVector.x = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.NormalVector.x;
                                        Temp_LineArc.my_harc.NormalVector.y = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.NormalVector.y;
                                        Temp_LineArc.my_harc.NormalVector.z = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.NormalVector.z;
                                        Temp_LineArc.my_harc.r = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.r;
                                        Temp_LineArc.my_harc.Start_Angle = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.Start_Angle;
                                        Temp_LineArc.my_harc.Start_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.Start_Point.x;
                                        Temp_LineArc.my_harc.Start_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.Start_Point.y;
                                        Temp_LineArc.my_harc.Start_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[j].my_harc.Start_Point.z;
                                        Temp_LineArc.Type = DXF_AUTOCAD_STRUCT.ARC;
                                    }
                                    else if (temp_Sample.my_lwpolyline.DuanList_CW[j].Type == DXF_AUTOCAD_STRUCT.POINT)
                                    {
                                        Temp_LineArc.my_point.x = temp_Sample.my_lwpolyline.DuanList_CW[j].my_point.x;
                                        Temp_LineArc.my_point.y = temp_Sample.my_lwpolyline.DuanList_CW[j].my_point.y;
                                        Temp_LineArc.my_point.z = temp_Sample.my_lwpolyline.DuanList_CW[j].my_point.z;
                                        Temp_LineArc.Type = DXF_AUTOCAD_STRUCT.POINT;
                                    }
                                    temp_locus.SimpleList_CW.Add(Temp_LineArc);
                                }
                            }
                        }
                    }
                    else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE)
                    {
                        // Spline and ellipse segments are copied with their type and line fields,
                        // since GetSpline_Line and GetEllipse_Line build every segment as a LINE.
                        for (j = 0; j < temp_Sample.my_spline.Number_of_Line; j++)
                        {
                            Line_Arc_data Temp_LineArc = new Line_Arc_data();
                            Temp_LineArc.Type = temp_Sample.my_spline.Line_CW_Ptr[j].Type;
                            Temp_LineArc.my_line.k = temp_Sample.my_spline.Line_CW_Ptr[j].my_line.k;
                            Temp_LineArc.my_line.Start_Point.x = temp_Sample.my_spline.Line_CW_Ptr[j].my_line.Start_Point.x;
                            Temp_LineArc.my_line.Start_Point.y = temp_Sample.my_spline.Line_CW_Ptr[j].my_line.Start_Point.y;
                            Temp_LineArc.my_line.Start_Point.z = temp_Sample.my_spline.Line_CW_Ptr[j].my_line.Start_Point.z;
                            Temp_LineArc.my_line.End_Point.x = temp_Sample.my_spline.Line_CW_Ptr[j].my_line.End_Point.x;
                            Temp_LineArc.my_line.End_Point.y = temp_Sample.my_spline.Line_CW_Ptr[j].my_line.End_Point.y;
                            Temp_LineArc.my_line.End_Point.z = temp_Sample.my_spline.Line_CW_Ptr[j].my_line.End_Point.z;
                            temp_locus.SimpleList_CW.Add(Temp_LineArc);
                        }
                    }
                    else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE)
                    {
                        for (j = 0; j < temp_Sample.my_ellips.Number_of_Line; j++)
                        {
                            Line_Arc_data Temp_LineArc = new Line_Arc_data();
                            Temp_LineArc.Type = temp_Sample.my_ellips.Line_CW_Ptr[j].Type;
                            Temp_LineArc.my_line.k = temp_Sample.my_ellips.Line_CW_Ptr[j].my_line.k;
                            Temp_LineArc.my_line.Start_Point.x = temp_Sample.my_ellips.Line_CW_Ptr[j].my_line.Start_Point.x;
                            Temp_LineArc.my_line.Start_Point.y = temp_Sample.my_ellips.Line_CW_Ptr[j].my_line.Start_Point.y;
                            Temp_LineArc.my_line.Start_Point.z = temp_Sample.my_ellips.Line_CW_Ptr[j].my_line.Start_Point.z;
                            Temp_LineArc.my_line.End_Point.x = temp_Sample.my_ellips.Line_CW_Ptr[j].my_line.End_Point.x;
                            Temp_LineArc.my_line.End_Point.y = temp_Sample.my_ellips.Line_CW_Ptr[j].my_line.End_Point.y;
                            Temp_LineArc.my_line.End_Point.z = temp_Sample.my_ellips.Line_CW_Ptr[j].my_line.End_Point.z;
                            temp_locus.SimpleList_CW.Add(Temp_LineArc);
                        }
                    }
                    // Marking the seed here keeps it out of both search loops below and out of
                    // every later path.
                    temp_Sample.IsCount = true;
                    // A seed that produced no segments, such as a spline whose sampling gave no
                    // chords, has no end to chain from, so the search is skipped and its empty
                    // Locus stays in LocusList.
                    if (temp_locus.SimpleList_CW.Count == 0) continue;

                    //---顺时针方向搜索
                    for (j = 0; j < Sample_Info.Num_of_MetaFile; j++)
                    {
                        Sample Temp;
                        Temp = Sample_Info.SampleList[j];
                        // Circles, closed polylines and closed splines are never taken as
                        // candidates; they form their own paths in the branches further down.
                        if (n == j ||
                            Temp.Sample_Type == DXF_AUTOCAD_STRUCT.CIRCLE ||
                            (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE && Temp.my_lwpolyline.Close == 1) ||
                            (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE && (Temp.my_spline.Close & 1) == 1) ||
                        (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE && Math.Abs(temp_Sample.my_ellips.End_Angle - 2 * Math.PI) < Math.Pow(10, -7) && Math.Abs(temp_Sample.my_ellips.Start_Angle) < Math.Pow(10, -7))
                            )
                        {
                            ;
                        }
                        else
                        {
                            if (Temp.IsCount == false)
                            {
                                // The path's current end is the last segment's end point, or the
                                // position itself when the last segment is a POINT.
                                temp_Node = temp_locus.SimpleList_CW[temp_locus.SimpleList_CW.Count - 1];
                                double temp_x1 = 0, temp_y1 = 0, temp_z1 = 0;
                                if (temp_Node.Type == DXF_AUTOCAD_STRUCT.LINE)
                                {
                                    temp_x1 = temp_Node.my_line.End_Point.x;
                                    temp_y1 = temp_Node.my_line.End_Point.y;
                                    temp_z1 = temp_Node.my_line.End_Point.z;
                                }
                                else if (temp_Node.Type == DXF_AUTOCAD_STRUCT.POINT)
                                {
                                    temp_x1 = temp_Node.my_point.x;
                                    temp_y1 = temp_Node.my_point.y;
                                    temp_z1 = temp_Node.my_point.z;
                                }
                                else if (temp_Node.Type == DXF_AUTOCAD_STRUCT.ARC)
                                {
                                    temp_x1 = temp_Node.my_harc.End_Point.x;
                                    temp_y1 = temp_Node.my_harc.End_Point.y;
                                    temp_z1 = temp_Node.my_harc.End_Point.z;
                                }
                                // Candidates are compared through the Sample's own Start_Point and
                                // End_Point, which the cal* methods set, not through their segment
                                // lists.
                                double temp_x2 = Temp.Start_Point.x;
                                double temp_y2 = Temp.Start_Point.y;
                                double temp_z2 = Temp.Start_Point.z;
                                double temp_x3 = Temp.End_Point.x;
                                double temp_y3 = Temp.End_Point.y;
                                double temp_z3 = Temp.End_Point.z;
                                // Each axis is compared on its own against
                                // DXF_AUTOCAD_STRUCT.PRECISION, so two points match when each lies
                                // inside a small box around the other rather than a sphere. A
                                // match on the candidate's start means it already runs the right
                                // way and is appended unchanged.
                                if (Math.Abs(temp_x1 - temp_x2) <= DXF_AUTOCAD_STRUCT.PRECISION &&
                                 Math.Abs(temp_y1 - temp_y2) <= DXF_AUTOCAD_STRUCT.PRECISION &&
                                 Math.Abs(temp_z1 - temp_z2) <= DXF_AUTOCAD_STRUCT.PRECISION)
                                {
                                    Temp.IsCount = true;

                                    // A candidate met at its start keeps its direction: a line,
                                    // point or arc is copied as stored and a multi-segment sample
                                    // keeps its segment order.
                                    if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LINE)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_line.k = Temp.my_line.k;
                                        temp_Node.my_line.Start_Point.x = Temp.my_line.Start_Point.x;
                                        temp_Node.my_line.Start_Point.y = Temp.my_line.Start_Point.y;
                                        temp_Node.my_line.Start_Point.z = Temp.my_line.Start_Point.z;
                                        temp_Node.my_line.End_Point.x = Temp.my_line.End_Point.x;
                                        temp_Node.my_line.End_Point.y = Temp.my_line.End_Point.y;
                                        temp_Node.my_line.End_Point.z = Temp.my_line.End_Point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.LINE;
                                        temp_locus.SimpleList_CW.Add(temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.POINT)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_point.x = Temp.my_point.x;
                                        temp_Node.my_point.y = Temp.my_point.y;
                                        temp_Node.my_point.z = Temp.my_point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                        temp_locus.SimpleList_CW.Add(temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ARC)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_harc.Center.x = Temp.my_harc.Center.x;
                                        temp_Node.my_harc.Center.y = Temp.my_harc.Center.y;
                                        temp_Node.my_harc.Center.z = Temp.my_harc.Center.z;
                                        temp_Node.my_harc.dwPlane = Temp.my_harc.dwPlane;
                                        temp_Node.my_harc.End_Angle = Temp.my_harc.End_Angle;
                                        temp_Node.my_harc.End_Point.x = Temp.my_harc.End_Point.x;
                                        temp_Node.my_harc.End_Point.y = Temp.my_harc.End_Point.y;
                                        temp_Node.my_harc.End_Point.z = Temp.my_harc.End_Point.z;
                                        temp_Node.my_harc.MoveDirection = Temp.my_harc.MoveDirection;
                                        temp_Node.my_harc.NormalVector.x = Temp.my_harc.NormalVector.x;
                                        temp_Node.my_harc.NormalVector.y = Temp.my_harc.NormalVector.y;
                                        temp_Node.my_harc.NormalVector.z = Temp.my_harc.NormalVector.z;
                                        temp_Node.my_harc.r = Temp.my_harc.r;
                                        temp_Node.my_harc.Start_Angle = Temp.my_harc.Start_Angle;
                                        temp_Node.my_harc.Start_Point.x = Temp.my_harc.Start_Point.x;
                                        temp_Node.my_harc.Start_Point.y = Temp.my_harc.Start_Point.y;
                                        temp_Node.my_harc.Start_Point.z = Temp.my_harc.Start_Point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                        temp_locus.SimpleList_CW.Add(temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE)
                                    {
                                        {
                                            if (Temp.my_lwpolyline.DuanList_CW.Count > 0)
                                            {
                                                // The polyline's segments go in as stored, first to
                                                // last, so its first segment joins the old path end.
                                                for (int q = 0; q < Temp.my_lwpolyline.Number_of_Line; q++)
                                                {
                                                    temp_Node = new Line_Arc_data();
                                                    if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.LINE)
                                                    {
                                                        temp_Node.Type = Temp.my_lwpolyline.DuanList_CW[q].Type;
                                                        temp_Node.my_line.k = Temp.my_lwpolyline.DuanList_CW[q].my_line.k;
                                                        temp_Node.my_line.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.x;
                                                        temp_Node.my_line.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.y;
                                                        temp_Node.my_line.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.z;
                                                        temp_Node.my_line.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.x;
                                                        temp_Node.my_line.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.y;
                                                        temp_Node.my_line.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.z;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.ARC)
                                                    {
                                                        temp_Node.my_harc.Center.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.x;
                                                        temp_Node.my_harc.Center.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.y;
                                                        temp_Node.my_harc.Center.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.z;
                                                        temp_Node.my_harc.dwPlane = Temp.my_lwpolyline.DuanList_CW[q].my_harc.dwPlane;
                                                        temp_Node.my_harc.End_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Angle;
                                                        temp_Node.my_harc.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.x;
                                                        temp_Node.my_harc.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.y;
                                                        temp_Node.my_harc.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.z;
                                                        temp_Node.my_harc.MoveDirection = Temp.my_lwpolyline.DuanList_CW[q].my_harc.MoveDirection;
                                                        temp_Node.my_harc.NormalVector.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.x;
                                                        temp_Node.my_harc.NormalVector.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.y;
                                                        temp_Node.my_harc.NormalVector.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.z;
                                                        temp_Node.my_harc.r = Temp.my_lwpolyline.DuanList_CW[q].my_harc.r;
                                                        temp_Node.my_harc.Start_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Angle;
                                                        temp_Node.my_harc.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.x;
                                                        temp_Node.my_harc.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.y;
                                                        temp_Node.my_harc.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.POINT)
                                                    {
                                                        temp_Node.my_point.x = Temp.my_lwpolyline.DuanList_CW[q].my_point.x;
                                                        temp_Node.my_point.y = Temp.my_lwpolyline.DuanList_CW[q].my_point.y;
                                                        temp_Node.my_point.z = Temp.my_lwpolyline.DuanList_CW[q].my_point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                                    }
                                                    temp_locus.SimpleList_CW.Add(temp_Node);
                                                }
                                            }
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE)
                                    {
                                        // The spline's chords go in first to last, so the chord
                                        // that starts at the spline's Start_Point is the one that
                                        // touches the path end.
                                        for (int q = 0; q < Temp.my_spline.Number_of_Line; q++)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_spline.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_spline.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_locus.SimpleList_CW.Add(temp_Node);
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE)
                                    {
                                        for (int q = 0; q < Temp.my_ellips.Number_of_Line; q++)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_ellips.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_ellips.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_locus.SimpleList_CW.Add(temp_Node);
                                        }
                                    }
                                    // After a join, j is set back to 0 and the loop's increment
                                    // follows, so the scan runs over the list again instead of
                                    // only over the samples after the one just added; a sample
                                    // that failed to match the old end may match the new one.
                                    j = 0;
                                    continue;

                                }
                                else if (Math.Abs(temp_x1 - temp_x3) <= DXF_AUTOCAD_STRUCT.PRECISION && Math.Abs(temp_y1 - temp_y3) <= DXF_AUTOCAD_STRUCT.PRECISION && Math.Abs(temp_z1 - temp_z3) <= DXF_AUTOCAD_STRUCT.PRECISION)
                                {
                                    // Here the candidate's end meets the path end, so it is
                                    // appended reversed: its segments in reverse order, each with
                                    // start and end swapped, and arcs also with their angles
                                    // swapped and their turn sense flipped.
                                    Temp.IsCount = true;
                                    if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LINE)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_line.k = Temp.my_line.k;
                                        temp_Node.my_line.Start_Point.x = Temp.my_line.End_Point.x;
                                        temp_Node.my_line.Start_Point.y = Temp.my_line.End_Point.y;
                                        temp_Node.my_line.Start_Point.z = Temp.my_line.End_Point.z;
                                        temp_Node.my_line.End_Point.x = Temp.my_line.Start_Point.x;
                                        temp_Node.my_line.End_Point.y = Temp.my_line.Start_Point.y;
                                        temp_Node.my_line.End_Point.z = Temp.my_line.Start_Point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.LINE;
                                        temp_locus.SimpleList_CW.Add(temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.POINT)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_point.x = Temp.my_point.x;
                                        temp_Node.my_point.y = Temp.my_point.y;
                                        temp_Node.my_point.z = Temp.my_point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                        temp_locus.SimpleList_CW.Add(temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ARC)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_harc.Center.x = Temp.my_harc.Center.x;
                                        temp_Node.my_harc.Center.y = Temp.my_harc.Center.y;
                                        temp_Node.my_harc.Center.z = Temp.my_harc.Center.z;
                                        temp_Node.my_harc.dwPlane = Temp.my_harc.dwPlane;
                                        // Reversal example: an arc stored from 0° to 90° with CCW
                                        // sense is appended as an arc from 90° to 0° with CW
                                        // sense, its point at 90° becoming its start; center,
                                        // radius, normal and plane stay the same.
                                        temp_Node.my_harc.End_Angle = Temp.my_harc.Start_Angle;
                                        temp_Node.my_harc.End_Point.x = Temp.my_harc.Start_Point.x;
                                        temp_Node.my_harc.End_Point.y = Temp.my_harc.Start_Point.y;
                                        temp_Node.my_harc.End_Point.z = Temp.my_harc.Start_Point.z;
                                        temp_Node.my_harc.NormalVector.x = Temp.my_harc.NormalVector.x;
                                        temp_Node.my_harc.NormalVector.y = Temp.my_harc.NormalVector.y;
                                        temp_Node.my_harc.NormalVector.z = Temp.my_harc.NormalVector.z;
                                        temp_Node.my_harc.r = Temp.my_harc.r;
                                        temp_Node.my_harc.Start_Angle = Temp.my_harc.End_Angle;
                                        temp_Node.my_harc.Start_Point.x = Temp.my_harc.End_Point.x;
                                        temp_Node.my_harc.Start_Point.y = Temp.my_harc.End_Point.y;
                                        temp_Node.my_harc.Start_Point.z = Temp.my_harc.End_Point.z;
                                        // The sense is flipped from the candidate's own
                                        // MoveDirection, so a CCW file arc becomes CW when the
                                        // path runs it backwards.
                                        if (Temp.my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CCW)
                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                                        else
                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                        temp_locus.SimpleList_CW.Add(temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE)
                                    {
                                        {
                                            if (Temp.my_lwpolyline.DuanList_CW.Count > 0)
                                            {
                                                // Iterating q downward while reversing each segment
                                                // makes the polyline's first vertex the new path
                                                // end, because the polyline was entered from its
                                                // last vertex.
                                                for (int q = Temp.my_lwpolyline.Number_of_Line - 1; q >= 0; q--)
                                                {
                                                    temp_Node = new Line_Arc_data();
                                                    if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.LINE)
                                                    {
                                                        temp_Node.Type = Temp.my_lwpolyline.DuanList_CW[q].Type;
                                                        temp_Node.my_line.k = Temp.my_lwpolyline.DuanList_CW[q].my_line.k;
                                                        temp_Node.my_line.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.x;
                                                        temp_Node.my_line.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.y;
                                                        temp_Node.my_line.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.z;
                                                        temp_Node.my_line.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.x;
                                                        temp_Node.my_line.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.y;
                                                        temp_Node.my_line.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.z;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.ARC)
                                                    {
                                                        temp_Node.my_harc.Center.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.x;
                                                        temp_Node.my_harc.Center.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.y;
                                                        temp_Node.my_harc.Center.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.z;
                                                        temp_Node.my_harc.dwPlane = Temp.my_lwpolyline.DuanList_CW[q].my_harc.dwPlane;
                                                        temp_Node.my_harc.End_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Angle;
                                                        temp_Node.my_harc.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.x;
                                                        temp_Node.my_harc.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.y;
                                                        temp_Node.my_harc.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.z;
                                                        if (Temp.my_lwpolyline.DuanList_CW[q].my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CCW)
                                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                                                        else
                                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                                                        temp_Node.my_harc.NormalVector.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.x;
                                                        temp_Node.my_harc.NormalVector.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.y;
                                                        temp_Node.my_harc.NormalVector.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.z;
                                                        temp_Node.my_harc.r = Temp.my_lwpolyline.DuanList_CW[q].my_harc.r;
                                                        temp_Node.my_harc.Start_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Angle;
                                                        temp_Node.my_harc.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.x;
                                                        temp_Node.my_harc.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.y;
                                                        temp_Node.my_harc.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.POINT)
                                                    {
                                                        temp_Node.my_point.x = Temp.my_lwpolyline.DuanList_CW[q].my_point.x;
                                                        temp_Node.my_point.y = Temp.my_lwpolyline.DuanList_CW[q].my_point.y;
                                                        temp_Node.my_point.z = Temp.my_lwpolyline.DuanList_CW[q].my_point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                                    }
                                                    temp_locus.SimpleList_CW.Add(temp_Node);
                                                }
                                            }
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE)
                                    {
                                        // Spline chords are reversed the same way; only line
                                        // fields are set because every chord is a line.
                                        for (int q = Temp.my_spline.Number_of_Line - 1; q >= 0; q--)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_spline.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_spline.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_locus.SimpleList_CW.Add(temp_Node);
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE)
                                    {
                                        for (int q = Temp.my_ellips.Number_of_Line - 1; q >= 0; q--)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_ellips.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_ellips.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_locus.SimpleList_CW.Add(temp_Node);
                                        }
                                    }
                                    j = 0;
                                    continue;
                                }
                                else
                                    continue;
                            }
                        }
                    }

                    //---逆时针方向搜索
                    for (j = 0; j < Sample_Info.Num_of_MetaFile; j++)
                    {
                        // Backward search: the same scan against the path's first point, placing
                        // each match in front with Insert(0, ...), so the path grows at its start
                        // as well.
                        Sample Temp;
                        Temp = Sample_Info.SampleList[j];
                        // The same candidate filter as the forward search.
                        if (n == j ||
                            Temp.Sample_Type == DXF_AUTOCAD_STRUCT.CIRCLE ||
                            (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE && Temp.my_lwpolyline.Close == 1) ||
                            (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE && (Temp.my_spline.Close & 1) == 1) ||
                            (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE && Math.Abs(temp_Sample.my_ellips.End_Angle - 2 * Math.PI) < Math.Pow(10, -7) && Math.Abs(temp_Sample.my_ellips.Start_Angle) < Math.Pow(10, -7))
                            )
                        {
                            ;
                        }
                        else
                        {
                            if (Temp.IsCount == false)
                            {
                                // The path start is the first segment's start point; because
                                // segments are inserted at index 0, this point moves after every
                                // join.
                                temp_Node = temp_locus.SimpleList_CW[0];
                                double temp_x1 = 0, temp_y1 = 0, temp_z1 = 0;
                                if (temp_Node.Type == DXF_AUTOCAD_STRUCT.LINE)
                                {
                                    temp_x1 = temp_Node.my_line.Start_Point.x;
                                    temp_y1 = temp_Node.my_line.Start_Point.y;
                                    temp_z1 = temp_Node.my_line.Start_Point.z;
                                }
                                else if (temp_Node.Type == DXF_AUTOCAD_STRUCT.POINT)
                                {
                                    temp_x1 = temp_Node.my_point.x;
                                    temp_y1 = temp_Node.my_point.y;
                                    temp_z1 = temp_Node.my_point.z;
                                }
                                else if (temp_Node.Type == DXF_AUTOCAD_STRUCT.ARC)
                                {
                                    temp_x1 = temp_Node.my_harc.Start_Point.x;
                                    temp_y1 = temp_Node.my_harc.Start_Point.y;
                                    temp_z1 = temp_Node.my_harc.Start_Point.z;
                                }
                                // Here temp_x2 is the candidate's end and temp_x3 its start: a
                                // candidate ending at the path start already runs the right way
                                // and goes in front unchanged, while one starting there is
                                // reversed first.
                                double temp_x2 = Temp.End_Point.x;
                                double temp_y2 = Temp.End_Point.y;
                                double temp_z2 = Temp.End_Point.z;
                                double temp_x3 = Temp.Start_Point.x;
                                double temp_y3 = Temp.Start_Point.y;
                                double temp_z3 = Temp.Start_Point.z;
                                if (Math.Abs(temp_x1 - temp_x2) <= DXF_AUTOCAD_STRUCT.PRECISION && Math.Abs(temp_y1 - temp_y2) <= DXF_AUTOCAD_STRUCT.PRECISION && Math.Abs(temp_z1 - temp_z2) <= DXF_AUTOCAD_STRUCT.PRECISION)
                                {
                                    Temp.IsCount = true;
                                    if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LINE)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_line.k = Temp.my_line.k;
                                        temp_Node.my_line.Start_Point.x = Temp.my_line.Start_Point.x;
                                        temp_Node.my_line.Start_Point.y = Temp.my_line.Start_Point.y;
                                        temp_Node.my_line.Start_Point.z = Temp.my_line.Start_Point.z;
                                        temp_Node.my_line.End_Point.x = Temp.my_line.End_Point.x;
                                        temp_Node.my_line.End_Point.y = Temp.my_line.End_Point.y;
                                        temp_Node.my_line.End_Point.z = Temp.my_line.End_Point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.LINE;
                                        // Insert(0, ...) places the sample ahead of everything
                                        // joined so far.
                                        temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.POINT)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_point.x = Temp.my_point.x;
                                        temp_Node.my_point.y = Temp.my_point.y;
                                        temp_Node.my_point.z = Temp.my_point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                        temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ARC)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_harc.Center.x = Temp.my_harc.Center.x;
                                        temp_Node.my_harc.Center.y = Temp.my_harc.Center.y;
                                        temp_Node.my_harc.Center.z = Temp.my_harc.Center.z;
                                        temp_Node.my_harc.dwPlane = Temp.my_harc.dwPlane;
                                        temp_Node.my_harc.End_Angle = Temp.my_harc.End_Angle;
                                        temp_Node.my_harc.End_Point.x = Temp.my_harc.End_Point.x;
                                        temp_Node.my_harc.End_Point.y = Temp.my_harc.End_Point.y;
                                        temp_Node.my_harc.End_Point.z = Temp.my_harc.End_Point.z;
                                        temp_Node.my_harc.MoveDirection = Temp.my_harc.MoveDirection;
                                        temp_Node.my_harc.NormalVector.x = Temp.my_harc.NormalVector.x;
                                        temp_Node.my_harc.NormalVector.y = Temp.my_harc.NormalVector.y;
                                        temp_Node.my_harc.NormalVector.z = Temp.my_harc.NormalVector.z;
                                        temp_Node.my_harc.r = Temp.my_harc.r;
                                        temp_Node.my_harc.Start_Angle = Temp.my_harc.Start_Angle;
                                        temp_Node.my_harc.Start_Point.x = Temp.my_harc.Start_Point.x;
                                        temp_Node.my_harc.Start_Point.y = Temp.my_harc.Start_Point.y;
                                        temp_Node.my_harc.Start_Point.z = Temp.my_harc.Start_Point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                        temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE)
                                    {
                                        {
                                            if (Temp.my_lwpolyline.DuanList_CW.Count > 0)
                                            {
                                                // Going from the last segment to the first while
                                                // inserting each at index 0 leaves the polyline's
                                                // segments in their stored order in front of the
                                                // path. Example: segments s0 and s1 inserted as s1
                                                // then s0 give s0, s1, old path.
                                                for (int q = Temp.my_lwpolyline.Number_of_Line - 1; q >= 0; q--)
                                                {
                                                    temp_Node = new Line_Arc_data();
                                                    if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.LINE)
                                                    {
                                                        temp_Node.Type = Temp.my_lwpolyline.DuanList_CW[q].Type;
                                                        temp_Node.my_line.k = Temp.my_lwpolyline.DuanList_CW[q].my_line.k;
                                                        temp_Node.my_line.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.x;
                                                        temp_Node.my_line.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.y;
                                                        temp_Node.my_line.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.z;
                                                        temp_Node.my_line.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.x;
                                                        temp_Node.my_line.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.y;
                                                        temp_Node.my_line.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.z;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.ARC)
                                                    {
                                                        temp_Node.my_harc.Center.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.x;
                                                        temp_Node.my_harc.Center.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.y;
                                                        temp_Node.my_harc.Center.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.z;
                                                        temp_Node.my_harc.dwPlane = Temp.my_lwpolyline.DuanList_CW[q].my_harc.dwPlane;
                                                        temp_Node.my_harc.End_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Angle;
                                                        temp_Node.my_harc.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.x;
                                                        temp_Node.my_harc.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.y;
                                                        temp_Node.my_harc.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.z;
                                                        temp_Node.my_harc.MoveDirection = Temp.my_lwpolyline.DuanList_CW[q].my_harc.MoveDirection;
                                                        temp_Node.my_harc.NormalVector.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.x;
                                                        temp_Node.my_harc.NormalVector.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.y;
                                                        temp_Node.my_harc.NormalVector.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.z;
                                                        temp_Node.my_harc.r = Temp.my_lwpolyline.DuanList_CW[q].my_harc.r;
                                                        temp_Node.my_harc.Start_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Angle;
                                                        temp_Node.my_harc.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.x;
                                                        temp_Node.my_harc.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.y;
                                                        temp_Node.my_harc.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.POINT)
                                                    {
                                                        temp_Node.my_point.x = Temp.my_lwpolyline.DuanList_CW[q].my_point.x;
                                                        temp_Node.my_point.y = Temp.my_lwpolyline.DuanList_CW[q].my_point.y;
                                                        temp_Node.my_point.z = Temp.my_lwpolyline.DuanList_CW[q].my_point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                                    }
                                                    temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                                }
                                            }
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE)
                                    {
                                        for (int q = Temp.my_spline.Number_of_Line - 1; q >= 0; q--)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_spline.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_spline.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE)
                                    {
                                        for (int q = Temp.my_ellips.Number_of_Line - 1; q >= 0; q--)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_ellips.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_ellips.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                        }
                                    }

                                    // As in the forward search, j is reset after each join so
                                    // other samples get tested against the new start.
                                    j = 0;
                                    continue;
                                }
                                else if (Math.Abs(temp_x1 - temp_x3) <= DXF_AUTOCAD_STRUCT.PRECISION && Math.Abs(temp_y1 - temp_y3) <= DXF_AUTOCAD_STRUCT.PRECISION && Math.Abs(temp_z1 - temp_z3) <= DXF_AUTOCAD_STRUCT.PRECISION)
                                {
                                    Temp.IsCount = true;
                                    if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LINE)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_line.k = Temp.my_line.k;
                                        temp_Node.my_line.Start_Point.x = Temp.my_line.End_Point.x;
                                        temp_Node.my_line.Start_Point.y = Temp.my_line.End_Point.y;
                                        temp_Node.my_line.Start_Point.z = Temp.my_line.End_Point.z;
                                        temp_Node.my_line.End_Point.x = Temp.my_line.Start_Point.x;
                                        temp_Node.my_line.End_Point.y = Temp.my_line.Start_Point.y;
                                        temp_Node.my_line.End_Point.z = Temp.my_line.Start_Point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.LINE;
                                        temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.POINT)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_point.x = Temp.my_point.x;
                                        temp_Node.my_point.y = Temp.my_point.y;
                                        temp_Node.my_point.z = Temp.my_point.z;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                        temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ARC)
                                    {
                                        temp_Node = new Line_Arc_data();
                                        temp_Node.my_harc.Center.x = Temp.my_harc.Center.x;
                                        temp_Node.my_harc.Center.y = Temp.my_harc.Center.y;
                                        temp_Node.my_harc.Center.z = Temp.my_harc.Center.z;
                                        temp_Node.my_harc.dwPlane = Temp.my_harc.dwPlane;
                                        temp_Node.my_harc.End_Angle = Temp.my_harc.Start_Angle;
                                        temp_Node.my_harc.End_Point.x = Temp.my_harc.Start_Point.x;
                                        temp_Node.my_harc.End_Point.y = Temp.my_harc.Start_Point.y;
                                        temp_Node.my_harc.End_Point.z = Temp.my_harc.Start_Point.z;
                                        temp_Node.my_harc.NormalVector.x = Temp.my_harc.NormalVector.x;
                                        temp_Node.my_harc.NormalVector.y = Temp.my_harc.NormalVector.y;
                                        temp_Node.my_harc.NormalVector.z = Temp.my_harc.NormalVector.z;
                                        temp_Node.my_harc.r = Temp.my_harc.r;
                                        temp_Node.my_harc.Start_Angle = Temp.my_harc.End_Angle;
                                        temp_Node.my_harc.Start_Point.x = Temp.my_harc.End_Point.x;
                                        temp_Node.my_harc.Start_Point.y = Temp.my_harc.End_Point.y;
                                        temp_Node.my_harc.Start_Point.z = Temp.my_harc.End_Point.z;
                                        // Flipping the sense mirrors the forward search: an arc
                                        // entered from its end point is run the other way round.
                                        if (Temp.my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CCW)
                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                                        else
                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                        temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE)
                                    {
                                        {
                                            if (Temp.my_lwpolyline.DuanList_CW.Count > 0)
                                            {
                                                // Counting upward while inserting each reversed
                                                // segment at index 0 puts the reversed last segment
                                                // first: s0, s1 become rev(s1), rev(s0), old path,
                                                // which runs continuously into the old start.
                                                for (int q = 0; q < Temp.my_lwpolyline.Number_of_Line; q++)
                                                {
                                                    temp_Node = new Line_Arc_data();
                                                    if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.LINE)
                                                    {
                                                        temp_Node.Type = Temp.my_lwpolyline.DuanList_CW[q].Type;
                                                        temp_Node.my_line.k = Temp.my_lwpolyline.DuanList_CW[q].my_line.k;
                                                        temp_Node.my_line.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.x;
                                                        temp_Node.my_line.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.y;
                                                        temp_Node.my_line.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.End_Point.z;
                                                        temp_Node.my_line.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.x;
                                                        temp_Node.my_line.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.y;
                                                        temp_Node.my_line.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_line.Start_Point.z;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.ARC)
                                                    {
                                                        temp_Node.my_harc.Center.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.x;
                                                        temp_Node.my_harc.Center.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.y;
                                                        temp_Node.my_harc.Center.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Center.z;
                                                        temp_Node.my_harc.dwPlane = Temp.my_lwpolyline.DuanList_CW[q].my_harc.dwPlane;
                                                        temp_Node.my_harc.End_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Angle;
                                                        temp_Node.my_harc.End_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.x;
                                                        temp_Node.my_harc.End_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.y;
                                                        temp_Node.my_harc.End_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.Start_Point.z;
                                                        if (Temp.my_lwpolyline.DuanList_CW[q].my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CCW)
                                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                                                        else
                                                            temp_Node.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                                                        temp_Node.my_harc.NormalVector.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.x;
                                                        temp_Node.my_harc.NormalVector.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.y;
                                                        temp_Node.my_harc.NormalVector.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.NormalVector.z;
                                                        temp_Node.my_harc.r = Temp.my_lwpolyline.DuanList_CW[q].my_harc.r;
                                                        temp_Node.my_harc.Start_Angle = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Angle;
                                                        temp_Node.my_harc.Start_Point.x = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.x;
                                                        temp_Node.my_harc.Start_Point.y = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.y;
                                                        temp_Node.my_harc.Start_Point.z = Temp.my_lwpolyline.DuanList_CW[q].my_harc.End_Point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.ARC;
                                                    }
                                                    else if (Temp.my_lwpolyline.DuanList_CW[q].Type == DXF_AUTOCAD_STRUCT.POINT)
                                                    {
                                                        temp_Node.my_point.x = Temp.my_lwpolyline.DuanList_CW[q].my_point.x;
                                                        temp_Node.my_point.y = Temp.my_lwpolyline.DuanList_CW[q].my_point.y;
                                                        temp_Node.my_point.z = Temp.my_lwpolyline.DuanList_CW[q].my_point.z;
                                                        temp_Node.Type = DXF_AUTOCAD_STRUCT.POINT;
                                                    }
                                                    temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                                }
                                            }
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE)
                                    {
                                        for (int q = 0; q < Temp.my_spline.Number_of_Line; q++)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_spline.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_spline.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_spline.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                        }
                                    }
                                    else if (Temp.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE)
                                    {
                                        for (int q = 0; q < Temp.my_ellips.Number_of_Line; q++)
                                        {
                                            temp_Node = new Line_Arc_data();
                                            temp_Node.Type = Temp.my_ellips.Line_CW_Ptr[q].Type;
                                            temp_Node.my_line.k = Temp.my_ellips.Line_CW_Ptr[q].my_line.k;
                                            temp_Node.my_line.Start_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.x;
                                            temp_Node.my_line.Start_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.y;
                                            temp_Node.my_line.Start_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.End_Point.z;
                                            temp_Node.my_line.End_Point.x = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.x;
                                            temp_Node.my_line.End_Point.y = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.y;
                                            temp_Node.my_line.End_Point.z = Temp.my_ellips.Line_CW_Ptr[q].my_line.Start_Point.z;
                                            temp_locus.SimpleList_CW.Insert(0, temp_Node);
                                        }
                                    }
                                    j = 0;
                                    continue;
                                }
                                else
                                    continue;
                            }
                        }
                    }
                }
                else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.CIRCLE)
                {
                    {
                        //---建立两段相切半圆弧

                        Line_Arc_data temp_Node1 = new Line_Arc_data();
                        // A circle becomes a path of its own: one ARC node goes into the CW list
                        // and one into the CCW list, both with the circle's center, radius and
                        // plane. The circle never joins other samples, since the search loops skip
                        // circles as candidates.
                        temp_Node1.my_harc.Center.x = temp_Sample.my_harc.Center.x;
                        temp_Node1.my_harc.Center.y = temp_Sample.my_harc.Center.y;
                        temp_Node1.my_harc.Center.z = temp_Sample.my_harc.Center.z;
                        temp_Node1.my_harc.r = temp_Sample.my_harc.r;
                        temp_Node1.my_harc.dwPlane = temp_Sample.my_harc.dwPlane;
                        // The CW node is given angles 360 to 0 and the CW sense, the CCW node 0 to
                        // 360 and the CCW sense, so each describes one full turn that starts and
                        // ends on +x of the center.
                        temp_Node1.my_harc.End_Angle = 0;
                        temp_Node1.my_harc.Start_Angle = 360;
                        temp_Node1.my_harc.Start_Point.x = temp_Node1.my_harc.Center.x + temp_Node1.my_harc.r;
                        temp_Node1.my_harc.Start_Point.y = temp_Node1.my_harc.Center.y;
                        temp_Node1.my_harc.Start_Point.z = temp_Node1.my_harc.Center.z;
                        temp_Node1.my_harc.End_Point.x = temp_Node1.my_harc.Center.x + temp_Node1.my_harc.r;
                        temp_Node1.my_harc.End_Point.y = temp_Node1.my_harc.Center.y;
                        temp_Node1.my_harc.End_Point.z = temp_Node1.my_harc.Center.z;
                        temp_Node1.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                        temp_Node1.Type = DXF_AUTOCAD_STRUCT.ARC;
                        temp_locus.SimpleList_CW.Add(temp_Node1);
                        Line_Arc_data temp_Node2 = new Line_Arc_data();
                        temp_Node2.my_harc.Center.x = temp_Sample.my_harc.Center.x;
                        temp_Node2.my_harc.Center.y = temp_Sample.my_harc.Center.y;
                        temp_Node2.my_harc.Center.z = temp_Sample.my_harc.Center.z;
                        temp_Node2.my_harc.r = temp_Sample.my_harc.r;
                        temp_Node2.my_harc.dwPlane = temp_Sample.my_harc.dwPlane;
                        temp_Node2.my_harc.End_Angle = 360;
                        temp_Node2.my_harc.Start_Angle = 0;
                        // Both nodes start and end at the same point, (center x + r, center y,
                        // center z). Example: center (10,0,0) and r 5 give (15,0,0) for both ends.
                        temp_Node2.my_harc.Start_Point.x = temp_Node2.my_harc.Center.x + temp_Node1.my_harc.r;
                        temp_Node2.my_harc.Start_Point.y = temp_Node2.my_harc.Center.y;
                        temp_Node2.my_harc.Start_Point.z = temp_Node2.my_harc.Center.z;
                        temp_Node2.my_harc.End_Point.x = temp_Node2.my_harc.Center.x + temp_Node1.my_harc.r;
                        temp_Node2.my_harc.End_Point.y = temp_Node2.my_harc.Center.y;
                        temp_Node2.my_harc.End_Point.z = temp_Node2.my_harc.Center.z;
                        temp_Node2.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                        temp_locus.SimpleList_CCW.Add(temp_Node2);
                        temp_Sample.IsCount = true;
                    }
                }
                else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.ELLIPSE)//---椭圆
                {
                    // A full ellipse (parameters from 0 to 2π within 1e-7) copies its chord lists
                    // as a closed path; any other ellipse was handled by the open branch above.
                    if ((Math.Abs(temp_Sample.my_ellips.End_Angle - 2 * Math.PI) < Math.Pow(10, -7)) && (Math.Abs(temp_Sample.my_ellips.Start_Angle) < Math.Pow(10, -7)))
                    {
                        // The CW chords are copied in order and the CCW chords from
                        // Caculate_Otherdata in theirs, so the path already holds both directions.
                        for (i = 0; i < temp_Sample.my_ellips.Line_CW_Ptr.Count; i++)
                        {
                            temp_Node = new Line_Arc_data();
                            temp_Node.Type = temp_Sample.my_ellips.Line_CW_Ptr[i].Type;
                            temp_Node.my_line.End_Point.x = temp_Sample.my_ellips.Line_CW_Ptr[i].my_line.End_Point.x;
                            temp_Node.my_line.End_Point.y = temp_Sample.my_ellips.Line_CW_Ptr[i].my_line.End_Point.y;
                            temp_Node.my_line.End_Point.z = temp_Sample.my_ellips.Line_CW_Ptr[i].my_line.End_Point.z;
                            temp_Node.my_line.Start_Point.x = temp_Sample.my_ellips.Line_CW_Ptr[i].my_line.Start_Point.x;
                            temp_Node.my_line.Start_Point.y = temp_Sample.my_ellips.Line_CW_Ptr[i].my_line.Start_Point.y;
                            temp_Node.my_line.Start_Point.z = temp_Sample.my_ellips.Line_CW_Ptr[i].my_line.Start_Point.z;
                            temp_Node.my_line.k = temp_Sample.my_ellips.Line_CW_Ptr[i].my_line.k;
                            temp_locus.SimpleList_CW.Add(temp_Node);
                        }
                        for (i = 0; i < temp_Sample.my_ellips.Line_CCW_Ptr.Count; i++)
                        {
                            temp_Node = new Line_Arc_data();
                            temp_Node.Type = temp_Sample.my_ellips.Line_CCW_Ptr[i].Type;
                            temp_Node.my_line.End_Point.x = temp_Sample.my_ellips.Line_CCW_Ptr[i].my_line.End_Point.x;
                            temp_Node.my_line.End_Point.y = temp_Sample.my_ellips.Line_CCW_Ptr[i].my_line.End_Point.y;
                            temp_Node.my_line.End_Point.z = temp_Sample.my_ellips.Line_CCW_Ptr[i].my_line.End_Point.z;
                            temp_Node.my_line.Start_Point.x = temp_Sample.my_ellips.Line_CCW_Ptr[i].my_line.Start_Point.x;
                            temp_Node.my_line.Start_Point.y = temp_Sample.my_ellips.Line_CCW_Ptr[i].my_line.Start_Point.y;
                            temp_Node.my_line.Start_Point.z = temp_Sample.my_ellips.Line_CCW_Ptr[i].my_line.Start_Point.z;
                            temp_Node.my_line.k = temp_Sample.my_ellips.Line_CCW_Ptr[i].my_line.k;
                            temp_locus.SimpleList_CCW.Add(temp_Node);
                        }
                        // Marked used so the full ellipse is not taken again as a seed.
                        temp_Sample.IsCount = true;
                    }
                }
                else if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.SPLINE)//---样条曲线
                {
                    // Only closed splines reach this branch, because the first test sent every
                    // spline with bit 1 clear to the open branch, so Close is nonzero here.
                    if (temp_Sample.my_spline.Close != 0)
                    {
                        for (i = 0; i < temp_Sample.my_spline.Line_CW_Ptr.Count; i++)
                        {
                            temp_Node = new Line_Arc_data();
                            temp_Node.Type = temp_Sample.my_spline.Line_CW_Ptr[i].Type;
                            temp_Node.my_line.End_Point.x = temp_Sample.my_spline.Line_CW_Ptr[i].my_line.End_Point.x;
                            temp_Node.my_line.End_Point.y = temp_Sample.my_spline.Line_CW_Ptr[i].my_line.End_Point.y;
                            temp_Node.my_line.End_Point.z = temp_Sample.my_spline.Line_CW_Ptr[i].my_line.End_Point.z;
                            temp_Node.my_line.Start_Point.x = temp_Sample.my_spline.Line_CW_Ptr[i].my_line.Start_Point.x;
                            temp_Node.my_line.Start_Point.y = temp_Sample.my_spline.Line_CW_Ptr[i].my_line.Start_Point.y;
                            temp_Node.my_line.Start_Point.z = temp_Sample.my_spline.Line_CW_Ptr[i].my_line.Start_Point.z;
                            temp_Node.my_line.k = temp_Sample.my_spline.Line_CW_Ptr[i].my_line.k;
                            temp_locus.SimpleList_CW.Add(temp_Node);
                        }
                        for (i = 0; i < temp_Sample.my_spline.Line_CCW_Ptr.Count; i++)
                        {
                            temp_Node = new Line_Arc_data();
                            temp_Node.Type = temp_Sample.my_spline.Line_CCW_Ptr[i].Type;
                            temp_Node.my_line.End_Point.x = temp_Sample.my_spline.Line_CCW_Ptr[i].my_line.End_Point.x;
                            temp_Node.my_line.End_Point.y = temp_Sample.my_spline.Line_CCW_Ptr[i].my_line.End_Point.y;
                            temp_Node.my_line.End_Point.z = temp_Sample.my_spline.Line_CCW_Ptr[i].my_line.End_Point.z;
                            temp_Node.my_line.Start_Point.x = temp_Sample.my_spline.Line_CCW_Ptr[i].my_line.Start_Point.x;
                            temp_Node.my_line.Start_Point.y = temp_Sample.my_spline.Line_CCW_Ptr[i].my_line.Start_Point.y;
                            temp_Node.my_line.Start_Point.z = temp_Sample.my_spline.Line_CCW_Ptr[i].my_line.Start_Point.z;
                            temp_Node.my_line.k = temp_Sample.my_spline.Line_CCW_Ptr[i].my_line.k;
                            temp_locus.SimpleList_CCW.Add(temp_Node);
                        }
                        temp_Sample.IsCount = true;
                    }
                }
                // This is a separate if, not part of the chain above: a closed polyline (flag
                // value exactly 1) matched none of those branches, so its segments are copied here
                // as a path of its own.
                if (temp_Sample.Sample_Type == DXF_AUTOCAD_STRUCT.LWPOLYLINE)
                {
                    if (temp_Sample.my_lwpolyline.Close == 1)
                    {
                        for (i = 0; i < temp_Sample.my_lwpolyline.DuanList_CW.Count; i++)
                        {
                            temp_Node = new Line_Arc_data();
                            temp_Node.Type = temp_Sample.my_lwpolyline.DuanList_CW[i].Type;
                            // Each CW segment is added inside its own type branch, so only LINE,
                            // POINT and ARC segments reach the path.
                            if (temp_Node.Type == DXF_AUTOCAD_STRUCT.LINE)
                            {
                                temp_Node.my_line.End_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[i].my_line.End_Point.x;
                                temp_Node.my_line.End_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[i].my_line.End_Point.y;
                                temp_Node.my_line.End_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[i].my_line.End_Point.z;
                                temp_Node.my_line.Start_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[i].my_line.Start_Point.x;
                                temp_Node.my_line.Start_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[i].my_line.Start_Point.y;
                                temp_Node.my_line.Start_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[i].my_line.Start_Point.z;
                                temp_Node.my_line.k = temp_Sample.my_lwpolyline.DuanList_CW[i].my_line.k;
                                temp_locus.SimpleList_CW.Add(temp_Node);
                            }
                            else if (temp_Node.Type == DXF_AUTOCAD_STRUCT.POINT)
                            {
                                temp_Node.my_point.x = temp_Sample.my_lwpolyline.DuanList_CW[i].my_point.x;
                                temp_Node.my_point.y = temp_Sample.my_lwpolyline.DuanList_CW[i].my_point.y;
                                temp_Node.my_point.z = temp_Sample.my_lwpolyline.DuanList_CW[i].my_point.z;
                                temp_locus.SimpleList_CW.Add(temp_Node);
                            }
                            else if (temp_Node.Type == DXF_AUTOCAD_STRUCT.ARC)
                            {
                                temp_Node.my_harc.Center.x = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.Center.x;
                                temp_Node.my_harc.Center.y = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.Center.y;
                                temp_Node.my_harc.Center.z = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.Center.z;
                                temp_Node.my_harc.dwPlane = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.dwPlane;
                                temp_Node.my_harc.End_Angle = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.End_Angle;
                                temp_Node.my_harc.MoveDirection = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.MoveDirection;
                                temp_Node.my_harc.r = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.r;
                                temp_Node.my_harc.Start_Angle = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.Start_Angle;
                                temp_Node.my_harc.Start_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.Start_Point.x;
                                temp_Node.my_harc.Start_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.Start_Point.y;
                                temp_Node.my_harc.Start_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.Start_Point.z;
                                temp_Node.my_harc.End_Point.x = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.End_Point.x;
                                temp_Node.my_harc.End_Point.y = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.End_Point.y;
                                temp_Node.my_harc.End_Point.z = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.End_Point.z;
                                temp_Node.my_harc.NormalVector.x = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.NormalVector.x;
                                temp_Node.my_harc.NormalVector.y = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.NormalVector.y;
                                temp_Node.my_harc.NormalVector.z = temp_Sample.my_lwpolyline.DuanList_CW[i].my_harc.NormalVector.z;
                                temp_locus.SimpleList_CW.Add(temp_Node);
                            }
                        }
                        for (i = 0; i < temp_Sample.my_lwpolyline.DuanList_CCW.Count; i++)
                        {
                            temp_Node = new Line_Arc_data();
                            temp_Node.Type = temp_Sample.my_lwpolyline.DuanList_CCW[i].Type;
                            temp_Node.my_line.End_Point.x = temp_Sample.my_lwpolyline.DuanList_CCW[i].my_line.End_Point.x;
                            temp_Node.my_line.End_Point.y = temp_Sample.my_lwpolyline.DuanList_CCW[i].my_line.End_Point.y;
                            temp_Node.my_line.End_Point.z = temp_Sample.my_lwpolyline.DuanList_CCW[i].my_line.End_Point.z;
                            temp_Node.my_line.Start_Point.x = temp_Sample.my_lwpolyline.DuanList_CCW[i].my_line.Start_Point.x;
                            temp_Node.my_line.Start_Point.y = temp_Sample.my_lwpolyline.DuanList_CCW[i].my_line.Start_Point.y;
                            temp_Node.my_line.Start_Point.z = temp_Sample.my_lwpolyline.DuanList_CCW[i].my_line.Start_Point.z;
                            temp_Node.my_line.k = temp_Sample.my_lwpolyline.DuanList_CCW[i].my_line.k;
                            temp_locus.SimpleList_CCW.Add(temp_Node);
                        }
                        temp_Sample.IsCount = true;
                    }
                }
            }
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Hands the header extents from Sample_Info to Locus_Info so AtGetMostValue can report
        /// them; it neither reads nor compares entity coordinates.
        /// </summary>
        public static void Find_Min_Max_Point()
        {
            Locus_Info.Min_Point = Sample_Info.Min_Point;
            Locus_Info.Max_Point = Sample_Info.Max_Point;
        }

        /// <summary>
        /// Rebuilds every path's CCW list as the CW segments in reverse order, each one reversed
        /// too: endpoints and angles swapped and the turning direction flipped, so the segments
        /// still join end to start. Any CCW list filled in Find_CW_Locus, such as a circle's, is
        /// replaced.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE Find_CCW_Locus()
        {
            int i, j;
            // When Num_of_Locus is 0 every list is left as it is and SUCCESS is still returned.
            if (Locus_Info.Num_of_Locus == 0)
                return DXF_AUTOCAD_ERRORCODE.SUCCESS;
            for (i = 0; i < Locus_Info.LocusList.Count; i++)
            {
                Locus_Info.LocusList[i].SimpleList_CCW = new List<Line_Arc_data>();
                // j runs from the last CW segment down to 0, so CCW segment 0 is the reversal of
                // the last CW segment. Example with three CW segments: CCW indexes 0, 1 and 2 come
                // from CW indexes 2, 1 and 0.
                for (j = Locus_Info.LocusList[i].SimpleList_CW.Count - 1; j >= 0; j--)
                {
                    Line_Arc_data temp_LineArc = new Line_Arc_data();
                    // A line is reversed by swapping its ends; the slope k carries over because it
                    // has the same value in both directions.
                    if (Locus_Info.LocusList[i].SimpleList_CW[j].Type == DXF_AUTOCAD_STRUCT.LINE)
                    {
                        temp_LineArc.Type = DXF_AUTOCAD_STRUCT.LINE;
                        temp_LineArc.my_line.End_Point.x = Locus_Info.LocusList[i].SimpleList_CW[j].my_line.Start_Point.x;
                        temp_LineArc.my_line.End_Point.y = Locus_Info.LocusList[i].SimpleList_CW[j].my_line.Start_Point.y;
                        temp_LineArc.my_line.End_Point.z = Locus_Info.LocusList[i].SimpleList_CW[j].my_line.Start_Point.z;
                        temp_LineArc.my_line.Start_Point.x = Locus_Info.LocusList[i].SimpleList_CW[j].my_line.End_Point.x;
                        temp_LineArc.my_line.Start_Point.y = Locus_Info.LocusList[i].SimpleList_CW[j].my_line.End_Point.y;
                        temp_LineArc.my_line.Start_Point.z = Locus_Info.LocusList[i].SimpleList_CW[j].my_line.End_Point.z;
                        temp_LineArc.my_line.k = Locus_Info.LocusList[i].SimpleList_CW[j].my_line.k;
                    }
                    else if (Locus_Info.LocusList[i].SimpleList_CW[j].Type == DXF_AUTOCAD_STRUCT.POINT)
                    {
                        temp_LineArc.Type = DXF_AUTOCAD_STRUCT.POINT;
                        temp_LineArc.my_point.x = Locus_Info.LocusList[i].SimpleList_CW[j].my_point.x;
                        temp_LineArc.my_point.y = Locus_Info.LocusList[i].SimpleList_CW[j].my_point.y;
                        temp_LineArc.my_point.z = Locus_Info.LocusList[i].SimpleList_CW[j].my_point.z;
                    }
                    else if (Locus_Info.LocusList[i].SimpleList_CW[j].Type == DXF_AUTOCAD_STRUCT.ARC)
                    {
                        // Worked example: a CW-list arc centered at (0,0) with r 5, running from
                        // (5,0) at 0° to (0,5) at 90° with CCW sense, becomes an arc from (0,5) at
                        // 90° to (5,0) at 0° with CW sense, keeping the same center, radius,
                        // normal and plane.
                        temp_LineArc.Type = DXF_AUTOCAD_STRUCT.ARC;
                        temp_LineArc.my_harc.End_Point.x = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.Start_Point.x;
                        temp_LineArc.my_harc.End_Point.y = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.Start_Point.y;
                        temp_LineArc.my_harc.End_Point.z = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.Start_Point.z;
                        temp_LineArc.my_harc.Start_Point.x = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.End_Point.x;
                        temp_LineArc.my_harc.Start_Point.y = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.End_Point.y;
                        temp_LineArc.my_harc.Start_Point.z = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.End_Point.z;
                        temp_LineArc.my_harc.Center.x = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.Center.x;
                        temp_LineArc.my_harc.Center.y = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.Center.y;
                        temp_LineArc.my_harc.Center.z = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.Center.z;
                        temp_LineArc.my_harc.NormalVector.x = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.NormalVector.x;
                        temp_LineArc.my_harc.NormalVector.y = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.NormalVector.y;
                        temp_LineArc.my_harc.NormalVector.z = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.NormalVector.z;
                        temp_LineArc.my_harc.dwPlane = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.dwPlane;
                        temp_LineArc.my_harc.End_Angle = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.Start_Angle;
                        if (Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.MoveDirection == DXF_AUTOCAD_STRUCT.CCW)
                            temp_LineArc.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                        else
                            temp_LineArc.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                        temp_LineArc.my_harc.r = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.r;
                        temp_LineArc.my_harc.Start_Angle = Locus_Info.LocusList[i].SimpleList_CW[j].my_harc.End_Angle;
                    }
                    // A POINT goes in with its single position, which reads the same in both
                    // directions.
                    Locus_Info.LocusList[i].SimpleList_CCW.Add(temp_LineArc);

                }
            }
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Samples an ellipse into points along its own parameter. It first draws the ellipse with
        /// its major axis along +x, with semi-axes a (length of the major-axis vector) and c = a
        /// times the ratio, taking points from Start_Angle to End_Angle in steps of
        /// ELLIPSE_CUT_MIN_ANGEL degrees. If the major axis points elsewhere, it then turns every
        /// point about the center by that axis angle and records the sample's start and end.
        /// Samples of other types are left alone and SUCCESS is returned.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE GetEllipse_Fit_Point(Sample Cur_Sample_ptr, int ELLIPSE_CUT_MIN_ANGEL)
        {
            int i = 0;
            double a, c, d, e, f;
            // Center and MajorAxis are scratch positions; MajorAxis is reused in the rotation loop
            // to hold each point's offset from the center.
            HPosition Center = new HPosition(), MajorAxis = new HPosition();
            if (Cur_Sample_ptr.Sample_Type != DXF_AUTOCAD_STRUCT.ELLIPSE)
                return DXF_AUTOCAD_ERRORCODE.SUCCESS;
            // The major-axis vector is read as an offset from the center, not as an absolute
            // point; only x and y are used, so the result lies flat in the XY plane.
            Center.x = Cur_Sample_ptr.my_ellips.Center.x;
            Center.y = Cur_Sample_ptr.my_ellips.Center.y;
            MajorAxis.x = Cur_Sample_ptr.my_ellips.Point.x;
            MajorAxis.y = Cur_Sample_ptr.my_ellips.Point.y;
            // d is the minor-to-major ratio, and e and f are the start and end parameters in
            // radians, as read from codes 40, 41 and 42.
            d = Cur_Sample_ptr.my_ellips.l;
            e = Cur_Sample_ptr.my_ellips.Start_Angle;
            f = Cur_Sample_ptr.my_ellips.End_Angle;

            double angle;
            // The axis angle is brought into 0 to 2π by quadrant: axis-aligned vectors are handled
            // directly; otherwise Atan of y / x is used, plus π for negative x, or plus 2π when
            // the result is negative. Examples: (1,1) gives π/4, (-1,1) gives 3π/4, (1,-1) gives
            // 7π/4. A zero vector lands in the 3π/2 case.
            if (MajorAxis.x == 0)
            {
                if (MajorAxis.y > 0)
                {
                    angle = Math.PI / 2;
                }
                else
                {
                    angle = 3 * Math.PI / 2;
                }

            }
            else if (MajorAxis.y == 0)
            {
                if (MajorAxis.x > 0)
                {
                    angle = 0;
                }
                else
                {
                    angle = Math.PI;
                }
            }
            else
            {
                if (MajorAxis.x > 0)
                {
                    angle = Math.Atan(MajorAxis.y / MajorAxis.x);
                    if (angle < 0)
                    {
                        angle = 2 * Math.PI + angle;
                    }
                }
                else
                {
                    angle = Math.PI + Math.Atan(MajorAxis.y / MajorAxis.x);
                }
            }

            // A new list replaces any earlier samples of this ellipse, so calling this again does
            // not duplicate points.
            Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr = new List<HEllipse_Fit_Point>();
            HEllipse_Fit_Point PointData = new HEllipse_Fit_Point();

            a = Math.Sqrt(Math.Pow(MajorAxis.x, 2) + Math.Pow(MajorAxis.y, 2));   //---椭圆横轴长度
            c = a * d;                                                  //---椭圆纵轴长度
            //---Get the first point
            double x, y, x1, y1;
            // Start and end are first computed on the unrotated ellipse. When the axis angle is
            // not 0, the rotation loop below overwrites Start_Point and End_Point with the rotated
            // first and last points.
            x = a * Math.Cos(e) + Center.x;
            y = c * Math.Sin(e) + Center.y;
            x1 = a * Math.Cos(f) + Center.x;
            y1 = c * Math.Sin(f) + Center.y;
            Cur_Sample_ptr.Start_Point.x = x;
            Cur_Sample_ptr.Start_Point.y = y;
            Cur_Sample_ptr.Start_Point.z = 0.0;
            Cur_Sample_ptr.End_Point.x = x1;
            Cur_Sample_ptr.End_Point.y = y1;
            Cur_Sample_ptr.End_Point.z = 0.0;
            PointData = new HEllipse_Fit_Point();
            PointData.Point_Coordination.x = x;
            PointData.Point_Coordination.y = y;
            PointData.Point_Coordination.z = 0.0;
            Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr.Add(PointData);
            i++;
            double x2, y2;
            // t begins one step past the start because the start point is already stored. The step
            // is converted to radians: 30 degrees gives 30 * π / 180 ≈ 0.5236.
            double t = e + ELLIPSE_CUT_MIN_ANGEL * Math.PI / 180;
            // Each pass adds the point at t while t is at most End_Angle. Example: parameters 0 to
            // 100° with 30° steps add points at 30°, 60° and 90°, leaving t at 120°.
            for (; t <= f; t = t + ELLIPSE_CUT_MIN_ANGEL * Math.PI / 180)
            {
                x2 = a * Math.Cos(t) + Center.x;
                y2 = c * Math.Sin(t) + Center.y;
                PointData = new HEllipse_Fit_Point();
                PointData.Point_Coordination.x = x2;
                PointData.Point_Coordination.y = y2;
                PointData.Point_Coordination.z = 0.0;
                Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr.Add(PointData);
                i++;
            }
            // If the loop stopped exactly one step past End_Angle (within 1e-7), its last point
            // was already at End_Angle and the end is not added twice. Otherwise the end point is
            // appended: in the 0 to 100° example t is 120°, not 130°, so the point at 100° is
            // added.
            if (Math.Abs(t - (f + ELLIPSE_CUT_MIN_ANGEL * Math.PI / 180.0)) > Math.Pow(10, -7))
            {
                PointData = new HEllipse_Fit_Point();
                PointData.Point_Coordination.x = x1;
                PointData.Point_Coordination.y = y1;
                PointData.Point_Coordination.z = 0.0;
                Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr.Add(PointData);
                i++;
            }
            //---坐标旋转

            if (angle != 0)
            {
                for (i = 0; i < Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr.Count; i++)
                {
                    MajorAxis.x = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.x - Center.x;
                    MajorAxis.y = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.y - Center.y;
                    x = Math.Sqrt(Math.Pow(MajorAxis.x, 2) + Math.Pow(MajorAxis.y, 2));
                    // The same quadrant rule as for the axis angle; a point exactly at the center
                    // has radius 0 and stays there whatever angle it gets.
                    if (MajorAxis.x == 0)
                    {
                        if (MajorAxis.y > 0)
                        {
                            x1 = Math.PI / 2;
                        }
                        else
                        {
                            x1 = 3 * Math.PI / 2;
                        }
                    }
                    else if (MajorAxis.y == 0)
                    {
                        if (MajorAxis.x > 0)
                        {
                            x1 = 0;
                        }
                        else
                        {
                            x1 = Math.PI;
                        }
                    }
                    else
                    {
                        if (MajorAxis.x > 0)
                        {
                            x1 = Math.Atan(MajorAxis.y / MajorAxis.x);
                            if (x1 < 0)
                            {
                                x1 = 2 * Math.PI + x1;
                            }
                        }
                        else
                        {
                            x1 = Math.PI + Math.Atan(MajorAxis.y / MajorAxis.x);
                        }
                    }
                    // Adding the axis angle to the point's own angle turns it about the center by
                    // that amount while the radius x stays the same.
                    MajorAxis.x = x * Math.Cos(x1 + angle);
                    MajorAxis.y = x * Math.Sin(x1 + angle);

                    Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.x = MajorAxis.x + Center.x;
                    Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.y = MajorAxis.y + Center.y;
                    Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.z = 0.0;

                    //记录椭圆首末点
                    if (i == 0)
                    {
                        Cur_Sample_ptr.Start_Point.x = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.x;
                        Cur_Sample_ptr.Start_Point.y = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.y;
                        Cur_Sample_ptr.Start_Point.z = 0.0;
                    }
                    else
                    {
                        // Every point after the first overwrites End_Point, so after the loop it
                        // holds the last rotated point.
                        Cur_Sample_ptr.End_Point.x = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.x;
                        Cur_Sample_ptr.End_Point.y = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i].Point_Coordination.y;
                        Cur_Sample_ptr.End_Point.z = 0.0;
                    }
                }
            }
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Joins consecutive sampled ellipse points into LINE segments: n points give n - 1
        /// segments, each starting where the previous one ends. Line_CW_Ptr is cleared first, so it
        /// must already exist; calEllipse creates it before calling this.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE GetEllipse_Line(Sample Cur_Sample_ptr)
        {
            HPosition Start_PPtr = new HPosition(), End_PPtr = new HPosition();
            if (Cur_Sample_ptr.Sample_Type != DXF_AUTOCAD_STRUCT.ELLIPSE)
                return DXF_AUTOCAD_ERRORCODE.SUCCESS;
            Cur_Sample_ptr.my_ellips.Line_CW_Ptr.Clear();
            // The loop stops one short of the last index because each segment needs a following
            // point; a list with fewer than two points gives no segments.
            for (int i = 0; i < Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr.Count - 1; i++)
            {
                HEllipse_Fit_Point temp_fit_1 = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i];
                HEllipse_Fit_Point temp_fit_2 = Cur_Sample_ptr.my_ellips.Fit_CW_Point_Ptr[i + 1];
                Line_Arc_data temp_node = new Line_Arc_data();
                temp_node.Type = DXF_AUTOCAD_STRUCT.LINE;
                temp_node.my_line.Start_Point.x = temp_fit_1.Point_Coordination.x;
                temp_node.my_line.Start_Point.y = temp_fit_1.Point_Coordination.y;
                temp_node.my_line.Start_Point.z = temp_fit_1.Point_Coordination.z;
                temp_node.my_line.End_Point.x = temp_fit_2.Point_Coordination.x;
                temp_node.my_line.End_Point.y = temp_fit_2.Point_Coordination.y;
                temp_node.my_line.End_Point.z = temp_fit_2.Point_Coordination.z;

                Cur_Sample_ptr.my_ellips.Line_CW_Ptr.Add(temp_node);
            }
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        /// <summary>
        /// Evaluates one point of a B-spline with de Boor's algorithm. i is the knot span index and
        /// degree the curve degree; control points i - degree to i are loaded into Temp, blended
        /// degree times, each round replacing Temp[k] by a mix of Temp[k] and Temp[k + 1], and
        /// Temp[0] is the result.
        /// </summary>
        static HPosition GetdeBoorValue(Sample Cur_Sample_ptr, int degree, int i, double t)
        {
            int j, r, k, m;
            HPosition value;
            HPosition[] Temp;
            List<HSpline_Ctrl_Point> Ctrl_P_List = Cur_Sample_ptr.my_spline.Ctrl_P_List;
            List<HSpline_Node_Point> temNPtr;
            double ratio, node_II, node_JK;
            // Temp holds the degree + 1 working points; each is created before use so the blends
            // can write into it.
            Temp = new HPosition[(int)degree + 1];
            for (int q = 0; q < Temp.Length; q++)
            {
                Temp[q] = new HPosition();
            }

            // Control point j is reached by stepping a counter j times but never past Count - 1,
            // so an index beyond the list reuses the last control point.
            j = i - degree;
            k = 0;
            for (; j <= i; j++)
            {
                int temp = 0;
                for (int n = 0; n < j; n++)
                    if (temp < Ctrl_P_List.Count - 1)
                        temp = temp + 1;
                // Temp[0] receives control point i - degree and Temp[degree] receives control
                // point i.
                Temp[k].x = Ctrl_P_List[temp].Point_Coordination.x;
                Temp[k].y = Ctrl_P_List[temp].Point_Coordination.y;
                Temp[k].z = Ctrl_P_List[temp].Point_Coordination.z;
                k++;
            }
            
            // Round j mixes neighbors with weight ratio = (t - knot[m + j]) / (knot[m + degree +
            // 1] - knot[m + j]). Example, degree 1: control points (0,0) and (10,0), knots 0, 0,
            // 1, 1, i 1, t 0.5: knot[1] is 0, knot[2] is 1, ratio 0.5, result (5,0).
            for (j = 1; j <= degree; j++)
            {
                for (m = i - degree, k = 0; m <= i - j; m++)
                {
                    temNPtr = Cur_Sample_ptr.my_spline.Node_P_List;
                    int temp = 0;
                    // Knots are located with the same clamped stepping, so an index past the end
                    // reads the last knot.
                    for (r = 1; r <= m + j; r++)
                        if (temp < temNPtr.Count - 1)
                            temp = temp + 1;
                    node_II = temNPtr[temp].Node_Point;
                    temNPtr = Cur_Sample_ptr.my_spline.Node_P_List;
                    temp = 0;
                    for (r = 1; r <= m + degree + 1; r++)
                        if (temp < temNPtr.Count - 1)
                            temp = temp + 1;
                    node_JK = temNPtr[temp].Node_Point;
                    // Knots were multiplied by SCALE when read, and t comes from those same knots,
                    // so the common factor cancels in this ratio and scaling leaves the curve's
                    // shape unchanged.
                    ratio = (t - node_II) / (node_JK - node_II);
                    // Blending in place works because k only increases: when Temp[k] is written,
                    // Temp[k + 1] still holds the previous round's value.
                    Temp[k].x = (1 - ratio) * Temp[k].x + ratio * Temp[k + 1].x;
                    Temp[k].y = (1 - ratio) * Temp[k].y + ratio * Temp[k + 1].y;
                    Temp[k].z = (1 - ratio) * Temp[k].z + ratio * Temp[k + 1].z;
                    k = k + 1;
                }
            }
            value = Temp[0];
            return value;
        }

        /// <summary>
        /// Turns the spline's fit points into LINE segments between neighbors, n points giving n -
        /// 1 segments. The list is cleared first, so calling this again rebuilds rather than
        /// appends; GetElement creates Line_CW_Ptr when the SPLINE header is read.
        /// </summary>
        public static DXF_AUTOCAD_ERRORCODE GetSpline_Line(Sample Cur_Sample_ptr)
        {
            HPosition Start_PPtr = new HPosition(), End_PPtr = new HPosition();
            if (Cur_Sample_ptr.Sample_Type != DXF_AUTOCAD_STRUCT.SPLINE)
                return DXF_AUTOCAD_ERRORCODE.SUCCESS;
            Cur_Sample_ptr.my_spline.Line_CW_Ptr.Clear();
            for (int i = 0; i < Cur_Sample_ptr.my_spline.Fit_P_CW_List.Count - 1; i++)
            {
                HSpline_Fit_Point temp_fit_1 = Cur_Sample_ptr.my_spline.Fit_P_CW_List[i];
                HSpline_Fit_Point temp_fit_2 = Cur_Sample_ptr.my_spline.Fit_P_CW_List[i + 1];
                Line_Arc_data temp_node = new Line_Arc_data();
                temp_node.Type = DXF_AUTOCAD_STRUCT.LINE;
                temp_node.my_line.Start_Point.x = temp_fit_1.Point_Coordination.x;
                temp_node.my_line.Start_Point.y = temp_fit_1.Point_Coordination.y;
                temp_node.my_line.Start_Point.z = temp_fit_1.Point_Coordination.z;
                temp_node.my_line.End_Point.x = temp_fit_2.Point_Coordination.x;
                temp_node.my_line.End_Point.y = temp_fit_2.Point_Coordination.y;
                temp_node.my_line.End_Point.z = temp_fit_2.Point_Coordination.z;
                Cur_Sample_ptr.my_spline.Line_CW_Ptr.Add(temp_node);
            }
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }

        //---参数等分法求解spline曲线的拟合点坐标
        static int GetSpline_Fit_Point(Sample Cur_Sample_ptr, int SPLINE_CUT_STEP)
        {

            // Samples the spline by splitting every knot span from index Degree up to control
            // point count - 1 into SPLINE_CUT_STEP equal parameter steps and evaluating each with
            // GetdeBoorValue; zero-length spans add nothing. The spline's End_Point is appended
            // last. Example: degree 3, 7 control points, step 5: spans 3 to 6 give up to 20 points
            // plus the end point, which GetSpline_Line turns into 20 segments.
            int t = SPLINE_CUT_STEP;
            int t1 = Cur_Sample_ptr.my_spline.Number_of_Spline_Ctrl_Point;
            int t2 = Cur_Sample_ptr.my_spline.Degree;
            List<HSpline_Node_Point> temNPtr;
            HSpline_Fit_Point PointData;
            double t3, t4;
            HPosition temp;
            HPosition fitPtr = new HPosition();
            uint i = 0;
            for (int k = t2; k <= t1 - 1; k++)
            {
                temNPtr = Cur_Sample_ptr.my_spline.Node_P_List;
                int temp1 = 0;
                // Knot k is found with the same clamped stepping used in GetdeBoorValue.
                for (int r = 1; r <= k; r++)
                    if (temp1 < temNPtr.Count - 1)
                        temp1 = temp1 + 1;
                t3 = (temNPtr[temp1 + 1].Node_Point - temNPtr[temp1].Node_Point) / t;        //---每段分为SPLINE_CUT_STEP份之后的每份长度
                // A span whose two knots are equal has no length and no curve piece, so it
                // contributes no points; repeated knots are passed over this way.
                if (t3 == 0)
                    continue;
                t4 = temNPtr[temp1].Node_Point;
                // Points are taken at the span start and at SPLINE_CUT_STEP - 1 steps inside it;
                // the span's end is the next span's start, and the curve's end is added after the
                // loop. Example: span 0.25 to 0.5 with step 5 samples 0.25, 0.30, 0.35, 0.40 and
                // 0.45.
                for (int g = 1; g <= t; g++)
                {
                    // Each sample is evaluated with span index k, the span whose knots bound t4.
                    temp = GetdeBoorValue(Cur_Sample_ptr, t2, k, t4);        //---De Boor求解该点坐标
                    fitPtr.x = temp.x;
                    fitPtr.y = temp.y;
                    fitPtr.z = temp.z;
                    // t4 advances only after the evaluation, so the first point of each span sits
                    // on its start knot.
                    t4 += t3;
                    PointData = new HSpline_Fit_Point();
                    PointData.Point_Coordination.x = fitPtr.x;
                    PointData.Point_Coordination.y = fitPtr.y;
                    PointData.Point_Coordination.z = fitPtr.z;
                    Cur_Sample_ptr.my_spline.Fit_P_CW_List.Add(PointData);
                    i++;
                }
            }
            // The final point is my_spline.End_Point as calSpline set it: the last fit-through
            // point, or the last control point when the record gave no fit-through points.
            PointData = new HSpline_Fit_Point();
            PointData.Point_Coordination.x = Cur_Sample_ptr.my_spline.End_Point.x;
            PointData.Point_Coordination.y = Cur_Sample_ptr.my_spline.End_Point.y;
            PointData.Point_Coordination.z = Cur_Sample_ptr.my_spline.End_Point.z;
            Cur_Sample_ptr.my_spline.Fit_P_CW_List.Add(PointData);
            i++;

            return 0;
        }

        /// <summary>
        /// Reads one group code line and its value line, removing every space from both, so "  10"
        /// becomes "10". Returns false when either line can't be read at the end of the stream, and
        /// callers stop reading then. Because lines are taken in pairs, codes and values stay
        /// aligned only as long as every code line is followed by exactly one value line.
        /// </summary>
        static bool readTwoLine(ref string curCon, ref string nextCon, StreamReader Rr)
        {
            curCon = Rr.ReadLine();
            if (curCon == null)
                return false;
            curCon = curCon.Replace(" ", "");

            nextCon = Rr.ReadLine();
            if (nextCon == null)
                return false;
            nextCon = nextCon.Replace(" ", "");
            return true;
        }

        /// <summary>
        /// Single-line form of readTwoLine: reads one line, removes its spaces and returns false at
        /// the end of the stream.
        /// </summary>
        static bool readLine(ref string curCon, StreamReader Rr)
        {
            curCon = Rr.ReadLine();
            if (curCon == null)
                return false;
            curCon = curCon.Replace(" ", "");
            return true;
        }

        /// <summary>
        /// Parses the file into samples, then runs the path-building steps. It skips to the HEADER
        /// section, reads $EXTMIN and $EXTMAX, skips to ENTITIES and reads group pairs: each
        /// recognised entity header finishes the pending sample with its cal* method and starts a
        /// new one, and the pairs that follow fill that sample's fields. Coordinates, radii and
        /// knots are multiplied by SCALE.
        /// </summary>
        static int GetElement(string filepath, Sample_Head SampleInfo, double SCALE, int ELLIPSE_CUT_MIN_ANGEL, int SPLINE_CUT_STEP)
        {
            // A path that doesn't exist returns 0 before anything is read or built, leaving
            // Sample_Info and Locus_Info as they were.
            if (!File.Exists(filepath))
                return 0;
            // The FileStream constructor throws if the file can't be opened. Encoding.Default is
            // the system code page on .NET Framework and UTF-8 on .NET Core and later.
            FileStream fileStream = new FileStream(filepath, FileMode.Open);
            StreamReader Rr = new StreamReader(fileStream, System.Text.Encoding.Default);

            // t1 holds the group code and t2 its value for the pair just read.
            string t1 = "", t2 = "";
            bool Loop = false;
            double lft_value;
            int integer_value;
            // These working objects are replaced at each new header or coordinate code; the first
            // ones only give the variables a value before the first entity.
            Sample sPtr = new Sample();
            LwPolyline_Point PointPtr = new LwPolyline_Point();
            HSpline_Ctrl_Point CtrlPPrt = new HSpline_Ctrl_Point();
            HSpline_Pass_Point PassPPrt = new HSpline_Pass_Point();
            HSpline_Node_Point NPrt = new HSpline_Node_Point();
            Loop = true;
            //HEADER节数据块
            while (true)
            {
                // Everything before the pair (2, HEADER) is skipped; if that pair never appears,
                // the whole stream is consumed here and the later loops read nothing.
                if (!readTwoLine(ref t1, ref t2, Rr))
                    break;
                if (t1 == "2" && t2 == "HEADER")
                    break;
            }
            //---求文件坐标范围
            bool min = false;
            bool max = false;
            // Header scan up to the section's ENDSEC. A $EXTMIN or $EXTMAX name selects which
            // extent the following 10 (x) and 20 (y) values fill. Before either name appears min
            // is false, so such values go to Max_Point, and any later header variable whose point
            // uses codes 10 and 20 also writes into the extent chosen last.
            for (; ; )
            {
                if (!readTwoLine(ref t1, ref t2, Rr))
                    break;
                if (t1 == "0" && t2 == "ENDSEC")
                    break;
                if (t1 == "" && t2 == "")
                    break;
                if (t1 == "0" && t2 == "EOF")
                    break;
                if (t1 == "9" && t2 == "$EXTMIN")
                {
                    min = true;
                    max = false;
                }
                else if (t1 == "9" && t2 == "$EXTMAX")
                {
                    min = false;
                    max = true;
                }
                else if (t1 == "10")
                {
                    if (min)
                        SampleInfo.Min_Point.x = SCALE * Convert.ToDouble(t2);
                    else
                        SampleInfo.Max_Point.x = SCALE * Convert.ToDouble(t2);
                }
                else if (t1 == "20")
                {
                    if (min)
                        SampleInfo.Min_Point.y = SCALE * Convert.ToDouble(t2);
                    else
                        SampleInfo.Max_Point.y = SCALE * Convert.ToDouble(t2);
                }
                else
                {
                    continue;
                }
            }
            //ENTITIES节
            while (true)
            {
                // Skips to the pair (2, ENTITIES); any sections between HEADER and ENTITIES are
                // passed over.
                if (!readTwoLine( ref t1, ref t2, Rr))
                    break;
                if (t1 == "2" && t2 == "ENTITIES")
                    break;
            }
            // PreType tracks the sample still waiting to be finished; Init means none is pending
            // yet, so the first entity header finishes nothing.
            Elementtype ThisType = Elementtype.Init;
            Elementtype PreType = Elementtype.Init;
            Loop = true;
            while (Loop)
            {
                if (!readTwoLine( ref t1, ref t2, Rr))
                    break;
                if (t1 == "0" && t2 == "LINE")
                {
                    // Before a new LINE is started, the pending sample is finished by the cal*
                    // method for its type and appended to SampleInfo. Every recognised header
                    // repeats this chain, so a sample is stored only when the next recognised
                    // header, ENDSEC or EOF arrives.
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    // PreType is set equal to ThisType here; ThisType can later drop to Init on a
                    // bad value, but PreType still names the sample to finish.
                    ThisType = Elementtype.LINE;
                    PreType = ThisType;
                    // A new Sample is created for the new entity; the finished one stays in
                    // SampleList.
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.LINE;
                }
                if (t1 == "0" && t2 == "CIRCLE")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.CIRCLE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    // A CIRCLE sample is tagged with the CIRCLE type here. calCircle, which runs when
                    // the next header arrives, does not change the type.
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.CIRCLE;
                }
                if (t1 == "0" && t2 == "ARC")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.ARC;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    // An ARC starts with normal (0,0,1) and plane 0, so an arc whose record has no
                    // codes 210 to 230 is treated by calArc as lying in the XY plane.
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.ARC;
                    sPtr.my_harc.NormalVector.x = 0.0;
                    sPtr.my_harc.NormalVector.y = 0.0;
                    sPtr.my_harc.NormalVector.z = 1.0;
                    sPtr.my_harc.dwPlane = 0;
                }
                if (t1 == "0" && t2 == "POINT")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.POINT;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.POINT;
                }
                if (t1 == "0" && t2 == "ELLIPSE")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.ELLIPSE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.ELLIPSE;
                }

                if (t1 == "0" && t2 == "SPLINE")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.SPLINE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.SPLINE;
                    // The spline's lists are created here because the group pairs below append to
                    // them directly; calSpline then fills the fit points and segments.
                    sPtr.my_spline.Line_CCW_Ptr = new List<Line_Arc_data>();
                    sPtr.my_spline.Line_CW_Ptr = new List<Line_Arc_data>();
                    sPtr.my_spline.Ctrl_P_List = new List<HSpline_Ctrl_Point>();
                    sPtr.my_spline.Fit_P_CCW_List = new List<HSpline_Fit_Point>();
                    sPtr.my_spline.Fit_P_CW_List = new List<HSpline_Fit_Point>();
                    sPtr.my_spline.Pass_P_List = new List<HSpline_Pass_Point>();
                    sPtr.my_spline.Node_P_List = new List<HSpline_Node_Point>();
                }
                if (t1 == "0" && t2 == "LWPOLYLINE")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.LWPOLYLINE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.LWPOLYLINE;
                    // PointList_CW receives vertices as they are read; callepolyline builds the
                    // segments from it when the entity is finished.
                    sPtr.my_lwpolyline.PointList_CW = new List<LwPolyline_Point>();
                    sPtr.my_lwpolyline.PointList_CCW = new List<LwPolyline_Point>();
                }
                // ENDSEC finishes the last pending entity. Setting ThisType to ENDSEC makes the
                // dispatch at the bottom end the loop in this same pass, so that sample is not
                // finished a second time.
                if (t1 == "0" && t2 == "ENDSEC")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.ENDSEC;
                }
                // EOF also finishes the pending entity; the loop then stops when readTwoLine can
                // read no more lines.
                if (t1 == "0" && t2 == "EOF")
                {
                    if (PreType == Elementtype.LINE)
                        calLine(sPtr, SampleInfo);
                    else if (PreType == Elementtype.CIRCLE)
                        calCircle(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ARC)
                        calArc(sPtr, SampleInfo);
                    else if (PreType == Elementtype.POINT)
                        calPoint(sPtr, SampleInfo);
                    else if (PreType == Elementtype.ELLIPSE)
                        calEllipse(sPtr, SampleInfo, ELLIPSE_CUT_MIN_ANGEL);
                    else if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    else if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.EOF;
                }
                // Any other entity header, such as TEXT, switches to Init so its pairs are
                // ignored. The pending sample is not finished here; it waits for the next
                // recognised header. Example: LINE, TEXT, CIRCLE stores the line when CIRCLE
                // arrives.
                if (t1 == "0" && t2 != "LINE" && t2 != "CIRCLE" && t2 != "ARC" && t2 != "POINT" && t2 != "ELLIPSE" &&
                    t2 != "SPLINE" && t2 != "LWPOLYLINE" && t2 != "ENDSEC" && t2 != "EOF")
                    ThisType = Elementtype.Init;
                // Group pairs for a LINE: 10, 20 and 30 are the start, 11, 21 and 31 the end. A
                // value that fails to parse switches to Init, so the rest of this record is
                // ignored, but the sample is still finished with whatever it holds.
                if (ThisType == Elementtype.LINE)
                {
                    if (t1 == "10")
                    {
                        // double.TryParse uses the current culture, so a value like "1.5" can fail
                        // under a culture whose decimal separator is a comma; that failure takes
                        // the Init path above.
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.Start_Point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;
                    }


                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.Start_Point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.Start_Point.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "11")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.End_Point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "21")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.End_Point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "31")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.End_Point.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                }

                else if (ThisType == Elementtype.CIRCLE)
                {
                    // CIRCLE pairs: 10, 20 and 30 give the center and 40 the radius; calCircle
                    // fills in the ends and angles later.
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;
                    }
                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    // The radius is scaled like the coordinates, so a scale of 2 doubles both the
                    // center's distance from the origin and the radius.
                    if (t1 == "40")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.r = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                }
                else if (ThisType == Elementtype.ARC)
                {
                    // ARC pairs: center and radius as for a circle, 210 to 230 the normal, 50 and
                    // 51 the start and end angles.
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "40")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.r = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    // Normal components are stored without SCALE, since calArc compares them with
                    // exactly 0, 1 and -1.
                    if (t1 == "210")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.NormalVector.x = lft_value;
                        else
                            ThisType = Elementtype.Init;
                    }

                    if (t1 == "220")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.NormalVector.y = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "230")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.NormalVector.z = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    // Angles stay in degrees and unscaled; calArc multiplies them by π / 180 when
                    // it computes the end points.
                    if (t1 == "50")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Start_Angle = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "51")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.End_Angle = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                }
                else if (ThisType == Elementtype.POINT)
                {
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_point.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                }
                else if (ThisType == Elementtype.ELLIPSE)
                {
                    // ELLIPSE pairs: 10 to 30 the center, 11 and 21 the major-axis vector from the
                    // center, 40 the minor-to-major ratio, 41 and 42 the start and end parameters
                    // in radians.
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Center.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Center.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Center.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    // Only x and y of the axis vector are read; GetEllipse_Fit_Point works in the
                    // XY plane.
                    if (t1 == "11")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "21")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "210")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.NormalVector.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "220")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.NormalVector.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "230")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.NormalVector.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    // The ratio and the two parameters are not multiplied by SCALE: the ratio has
                    // no unit and the parameters are angles, later compared with 0 and 2π in
                    // Find_CW_Locus.
                    if (t1 == "40")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.l = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "41")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Start_Angle = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "42")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.End_Angle = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                }
                else if (ThisType == Elementtype.SPLINE)
                {
                    // These locals refer to the current sample's lists, so adding to them fills
                    // the sample.
                    List<HSpline_Ctrl_Point> Ctrl_P_List = sPtr.my_spline.Ctrl_P_List;
                    List<HSpline_Pass_Point> Pass_P_List = sPtr.my_spline.Pass_P_List;
                    List<HSpline_Node_Point> Node_P_List = sPtr.my_spline.Node_P_List;

                    // Code 70 holds the flags that Find_CW_Locus tests with & 1 for a closed
                    // spline; 71 holds the degree used by the de Boor evaluation.
                    if (t1 == "70")
                    {
                        if (int.TryParse(t2, out integer_value))
                            sPtr.my_spline.Close = integer_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "71")
                    {
                        if (int.TryParse(t2, out integer_value))
                            sPtr.my_spline.Degree = integer_value;
                        else
                            ThisType = Elementtype.Init;
                    }
                    // A control point is started at code 10, given y at 20 and added to the list
                    // only when its 30 arrives, so a control point whose record has no 30 line is
                    // not stored.
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            CtrlPPrt = new HSpline_Ctrl_Point();
                            CtrlPPrt.Point_Coordination.x = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }
                    // y and z go to the control point most recently started by code 10.
                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            CtrlPPrt.Point_Coordination.y = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            CtrlPPrt.Point_Coordination.z = SCALE * lft_value;
                            Ctrl_P_List.Add(CtrlPPrt);
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                    // Fit-through points follow the same pattern with codes 11, 21 and 31;
                    // calSpline takes the spline's start and end from the first and last of them.
                    if (t1 == "11")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            PassPPrt = new HSpline_Pass_Point();
                            PassPPrt.Point_Coordination.x = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "21")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            PassPPrt.Point_Coordination.y = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "31")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            PassPPrt.Point_Coordination.z = SCALE * lft_value;
                            Pass_P_List.Add(PassPPrt);
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                    // Each 40 value is one knot, kept in file order and scaled like the
                    // coordinates; a value that fails to parse is dropped and the rest of the
                    // record is ignored.
                    if (t1 == "40")
                    {
                        NPrt = new HSpline_Node_Point();
                        if (double.TryParse(t2, out lft_value))
                        {
                            NPrt.Node_Point = SCALE * lft_value;
                            Node_P_List.Add(NPrt);
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                }
                else if (ThisType == Elementtype.LWPOLYLINE)
                {

                    // Code 70 is the polyline flag value; callepolyline and Find_CW_Locus treat
                    // the polyline as closed only when it equals exactly 1.
                    if (t1 == "70")
                    {
                        if (int.TryParse(t2, out integer_value))
                            sPtr.my_lwpolyline.Close = integer_value;
                        else
                            ThisType = Elementtype.Init;

                    }


                    // A vertex starts at code 10 and is added to PointList_CW when its 20 arrives,
                    // with z set to 0, even if that 20 value failed to parse. Codes 30 and 42 that
                    // follow are written to PointPtr after it has been added.
                    if (t1 == "10")
                    {
                        PointPtr = new LwPolyline_Point();
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Point_Coordination.x = (SCALE * lft_value);
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Point_Coordination.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                        PointPtr.Point_Coordination.z = 0.0;
                        sPtr.my_lwpolyline.PointList_CW.Add(PointPtr);
                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Point_Coordination.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    // Code 42 is the bulge of the segment that leaves this vertex; callepolyline
                    // reads it from the first vertex of each pair, and 0 means a straight segment.
                    if (t1 == "42")
                    {
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Convexity = lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                }
                else if (ThisType == Elementtype.ENDSEC)
                {
                    // Reached in the same pass that saw ENDSEC, after the pending sample was
                    // finished.
                    Loop = false;
                }
            }
            // Post-processing in a fixed order: Caculate_Otherdata builds the reversed segment
            // lists that closed shapes need, Find_Min_Max_Point hands over the extents,
            // Find_CW_Locus chains samples while reading and setting IsCount, and Find_CCW_Locus
            // reverses the finished CW paths, so it has to come after Find_CW_Locus.
            Caculate_Otherdata();
            Find_Min_Max_Point();
            Find_CW_Locus();
            Find_CCW_Locus();

            // The reader and the stream are closed only after the paths are built.
            Rr.Close();
            fileStream.Close();
            return 0;
        }

        /// <summary>
        /// Another parser with the same header and section handling. LINE, CIRCLE, ARC, POINT and
        /// ELLIPSE samples are completed as soon as their last expected code (31, 40, 51, 30 and
        /// 42) is read, while splines and polylines are finished at the next header as in
        /// GetElement. AtOpenDXF calls GetElement, not this method.
        /// </summary>
        static int GetElement1(string filepath, Sample_Head SampleInfo, double SCALE, int ELLIPSE_CUT_MIN_ANGEL, int SPLINE_CUT_STEP)
        {
            if (!File.Exists(filepath))
                return 0;
            FileStream fileStream = new FileStream(filepath, FileMode.Open);
            StreamReader Rr = new StreamReader(fileStream, System.Text.Encoding.Default);

            string t1 = "", t2 = "";
            bool Loop = false;
            double lft_value;
            int integer_value;
            Sample sPtr = new Sample();
            LwPolyline_Point PointPtr = new LwPolyline_Point();
            HSpline_Ctrl_Point CtrlPPrt = new HSpline_Ctrl_Point();
            HSpline_Pass_Point PassPPrt = new HSpline_Pass_Point();
            HSpline_Node_Point NPrt = new HSpline_Node_Point();
            Loop = true;
            //HEADER节数据块
            while (true)
            {
                if (!readTwoLine( ref t1, ref t2, Rr))
                    break;
                if (t1 == "2" && t2 == "HEADER")
                    break;
            }
            //---求文件坐标范围
            bool min = false;
            bool max = false;
            for (; ; )
            {
                if (!readTwoLine( ref t1, ref t2, Rr))
                    break;
                if (t1 == "0" && t2 == "ENDSEC")
                    break;
                if (t1 == "" && t2 == "")
                    break;
                if (t1 == "0" && t2 == "EOF")
                    break;
                if (t1 == "9" && t2 == "$EXTMIN")
                {
                    min = true;
                    max = false;
                }
                else if (t1 == "9" && t2 == "$EXTMAX")
                {
                    min = false;
                    max = true;
                }
                else if (t1 == "10")
                {
                    if (min)
                        SampleInfo.Min_Point.x = SCALE * Convert.ToDouble(t2);
                    else
                        SampleInfo.Max_Point.x = SCALE * Convert.ToDouble(t2);
                }
                else if (t1 == "20")
                {
                    if (min)
                        SampleInfo.Min_Point.y = SCALE * Convert.ToDouble(t2);
                    else
                        SampleInfo.Max_Point.y = SCALE * Convert.ToDouble(t2);
                }
                else
                {
                    continue;
                }
            }
            //ENTITIES节
            while (true)
            {
                if (!readTwoLine( ref t1, ref t2, Rr))
                    break;
                if (t1 == "2" && t2 == "ENTITIES")
                    break;
            }
            Elementtype ThisType = Elementtype.Init;
            Elementtype PreType = Elementtype.Init; ;
            Loop = true;
            while (Loop)
            {
                if (!readTwoLine( ref t1, ref t2, Rr))
                    break;

                // Only a pending spline or polyline needs finishing at a header here; the other
                // types were stored when their last code arrived.
                if (t1 == "0" && t2 == "LINE")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.LINE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.LINE;
                }
                if (t1 == "0" && t2 == "CIRCLE")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.CIRCLE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.ARC;
                }

                if (t1 == "0" && t2 == "ARC")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.ARC;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.ARC;
                    sPtr.my_harc.NormalVector.x = 0.0;
                    sPtr.my_harc.NormalVector.y = 0.0;
                    sPtr.my_harc.NormalVector.z = 1.0;
                    sPtr.my_harc.dwPlane = 0;
                }
                if (t1 == "0" && t2 == "POINT")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.POINT;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.POINT;
                }
                if (t1 == "0" && t2 == "ELLIPSE")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.ELLIPSE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.ELLIPSE;
                }

                if (t1 == "0" && t2 == "SPLINE")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.SPLINE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.SPLINE;
                    sPtr.my_spline.Line_CCW_Ptr = new List<Line_Arc_data>();
                    sPtr.my_spline.Line_CW_Ptr = new List<Line_Arc_data>();
                    sPtr.my_spline.Ctrl_P_List = new List<HSpline_Ctrl_Point>();
                    sPtr.my_spline.Fit_P_CCW_List = new List<HSpline_Fit_Point>();
                    sPtr.my_spline.Fit_P_CW_List = new List<HSpline_Fit_Point>();
                    sPtr.my_spline.Pass_P_List = new List<HSpline_Pass_Point>();
                    sPtr.my_spline.Node_P_List = new List<HSpline_Node_Point>();
                }
                if (t1 == "0" && t2 == "LWPOLYLINE")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.LWPOLYLINE;
                    PreType = ThisType;
                    sPtr = new Sample();
                    sPtr.IsCount = false;
                    sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.LWPOLYLINE;
                    sPtr.my_lwpolyline.PointList_CW = new List<LwPolyline_Point>();
                    sPtr.my_lwpolyline.PointList_CCW = new List<LwPolyline_Point>();
                }
                if (t1 == "0" && t2 == "ENDSEC")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.ENDSEC;
                }
                if (t1 == "0" && t2 == "EOF")
                {
                    if (PreType == Elementtype.SPLINE)
                        calSpline(sPtr, SampleInfo, SPLINE_CUT_STEP);
                    if (PreType == Elementtype.LWPOLYLINE)
                        callepolyline(sPtr, SampleInfo);
                    ThisType = Elementtype.EOF;
                }
                if (ThisType == Elementtype.LINE)
                {
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.Start_Point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.Start_Point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.Start_Point.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "11")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.End_Point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "21")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.End_Point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "31")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_line.End_Point.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                        // The line is completed on its 31 value: ends copied to the sample, slope
                        // computed, sample stored. A LINE record without a 31 line is not stored.
                        sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.LINE;
                        sPtr.IsCount = false;
                        sPtr.Start_Point.x = sPtr.my_line.Start_Point.x;
                        sPtr.Start_Point.y = sPtr.my_line.Start_Point.y;
                        sPtr.Start_Point.z = sPtr.my_line.Start_Point.z;
                        sPtr.End_Point.x = sPtr.my_line.End_Point.x;
                        sPtr.End_Point.y = sPtr.my_line.End_Point.y;
                        sPtr.End_Point.z = sPtr.my_line.End_Point.z;
                        // Slope example: (1,1) to (3,5) gives (5 - 1) / (3 - 1) = 2; equal x
                        // values give 0.0.
                        if (sPtr.my_line.End_Point.x != sPtr.my_line.Start_Point.x)
                            sPtr.my_line.k = (sPtr.my_line.End_Point.y - sPtr.my_line.Start_Point.y) / (sPtr.my_line.End_Point.x - sPtr.my_line.Start_Point.x);
                        else
                            sPtr.my_line.k = 0.0;
                        SampleInfo.SampleList.Add(sPtr);
                    }

                }

                else if (ThisType == Elementtype.CIRCLE)
                {
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "40")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.r = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                        // A circle is completed on its radius (code 40): angles 0 to 360, both
                        // ends at (center x + r, center y, 0), CCW sense.
                        sPtr.my_harc.dwPlane = 0;
                        sPtr.my_harc.Start_Angle = 0.0;
                        sPtr.my_harc.End_Angle = 360.0;


                        sPtr.my_harc.Start_Point.x = sPtr.my_harc.Center.x + sPtr.my_harc.r;
                        sPtr.my_harc.Start_Point.y = sPtr.my_harc.Center.y;
                        sPtr.my_harc.Start_Point.z = 0.0;
                        sPtr.my_harc.End_Point.x = sPtr.my_harc.Center.x + sPtr.my_harc.r;
                        sPtr.my_harc.End_Point.y = sPtr.my_harc.Center.y;
                        sPtr.my_harc.End_Point.z = 0.0;

                        sPtr.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                        sPtr.IsCount = false;
                        SampleInfo.SampleList.Add(sPtr);
                    }
                }
                else if (ThisType == Elementtype.ARC)
                {
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Center.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "40")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.r = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "210")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.NormalVector.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "220")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.NormalVector.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "230")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.NormalVector.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "50")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.Start_Angle = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "51")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_harc.End_Angle = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;
                        // The arc is completed on code 51, with the same plane choice and
                        // end-point formulas as calArc. An arc whose normal is not along an axis
                        // reaches continue and is not stored.
                        if (sPtr.my_harc.NormalVector.x == 0.0 && sPtr.my_harc.NormalVector.y == 0.0 && (sPtr.my_harc.NormalVector.z == 1.0 || sPtr.my_harc.NormalVector.z == -1.0))
                        {

                            sPtr.my_harc.dwPlane = 0;
                            sPtr.Start_Point.x = sPtr.my_harc.r * Math.Cos(sPtr.my_harc.Start_Angle * Math.PI / 180);
                            sPtr.Start_Point.y = sPtr.my_harc.r * Math.Sin(sPtr.my_harc.Start_Angle * Math.PI / 180);
                            sPtr.Start_Point.z = 0.0;
                            sPtr.End_Point.x = sPtr.my_harc.r * Math.Cos(sPtr.my_harc.End_Angle * Math.PI / 180);
                            sPtr.End_Point.y = sPtr.my_harc.r * Math.Sin(sPtr.my_harc.End_Angle * Math.PI / 180);
                            sPtr.End_Point.z = 0.0;
                        }
                        else if ((sPtr.my_harc.NormalVector.x == 1.0 || sPtr.my_harc.NormalVector.x == -1.0) && sPtr.my_harc.NormalVector.y == 0.0 && sPtr.my_harc.NormalVector.z == 0.0)
                        {
                            sPtr.my_harc.dwPlane = 1;
                            sPtr.Start_Point.x = 0.0;
                            sPtr.Start_Point.y = sPtr.my_harc.r * Math.Cos(sPtr.my_harc.Start_Angle * Math.PI / 180);
                            sPtr.Start_Point.z = sPtr.my_harc.r * Math.Sin(sPtr.my_harc.Start_Angle * Math.PI / 180);
                            sPtr.End_Point.x = 0.0;
                            sPtr.End_Point.y = sPtr.my_harc.r * Math.Cos(sPtr.my_harc.End_Angle * Math.PI / 180);
                            sPtr.End_Point.z = sPtr.my_harc.r * Math.Sin(sPtr.my_harc.End_Angle * Math.PI / 180);
                        }
                        else if (sPtr.my_harc.NormalVector.x == 0.0 && (sPtr.my_harc.NormalVector.y == 1.0 || sPtr.my_harc.NormalVector.y == -1.0) && sPtr.my_harc.NormalVector.z == 0.0)
                        {
                            sPtr.my_harc.dwPlane = 2;
                            sPtr.Start_Point.x = sPtr.my_harc.r * Math.Cos(sPtr.my_harc.Start_Angle * Math.PI / 180);
                            sPtr.Start_Point.z = sPtr.my_harc.r * Math.Sin(sPtr.my_harc.Start_Angle * Math.PI / 180);
                            sPtr.Start_Point.y = 0.0;
                            sPtr.End_Point.x = sPtr.my_harc.r * Math.Cos(sPtr.my_harc.End_Angle * Math.PI / 180);
                            sPtr.End_Point.z = sPtr.my_harc.r * Math.Sin(sPtr.my_harc.End_Angle * Math.PI / 180);
                            sPtr.End_Point.y = 0.0;
                        }
                        else
                        {
                            continue;
                        }

                        // The offsets above are measured around the origin; adding the center
                        // places them on the arc.
                        sPtr.Start_Point.x += sPtr.my_harc.Center.x;
                        sPtr.Start_Point.y += sPtr.my_harc.Center.y;
                        sPtr.Start_Point.z += sPtr.my_harc.Center.z;
                        sPtr.End_Point.x += sPtr.my_harc.Center.x;
                        sPtr.End_Point.y += sPtr.my_harc.Center.y;
                        sPtr.End_Point.z += sPtr.my_harc.Center.z;
                        sPtr.my_harc.Start_Point.x = sPtr.Start_Point.x;
                        sPtr.my_harc.Start_Point.y = sPtr.Start_Point.y;
                        sPtr.my_harc.Start_Point.z = sPtr.Start_Point.z;
                        sPtr.my_harc.End_Point.x = sPtr.End_Point.x;
                        sPtr.my_harc.End_Point.y = sPtr.End_Point.y;
                        sPtr.my_harc.End_Point.z = sPtr.End_Point.z;
                        sPtr.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                        sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.ARC;
                        sPtr.IsCount = false;
                        SampleInfo.SampleList.Add(sPtr);
                    }
                }
                else if (ThisType == Elementtype.POINT)
                {
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_point.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                        // A point is stored on its z value (code 30), so a POINT record without a
                        // 30 line is not stored.
                        sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.POINT;
                        sPtr.IsCount = false;
                        SampleInfo.SampleList.Add(sPtr);
                    }
                }
                else if (ThisType == Elementtype.ELLIPSE)
                {
                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Center.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Center.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Center.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "11")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Point.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "21")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Point.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "210")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.NormalVector.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "220")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.NormalVector.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "230")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.NormalVector.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "40")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.l = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "41")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.Start_Angle = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "42")
                    {
                        if (double.TryParse(t2, out lft_value))
                            sPtr.my_ellips.End_Angle = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                        // The ellipse is completed on code 42: its lists are created, it is
                        // sampled and split into chords, then stored.
                        sPtr.Sample_Type = DXF_AUTOCAD_STRUCT.ELLIPSE;
                        sPtr.my_ellips.Fit_CCW_Point_Ptr = new List<HEllipse_Fit_Point>();
                        sPtr.my_ellips.Fit_CW_Point_Ptr = new List<HEllipse_Fit_Point>();
                        sPtr.my_ellips.Line_CW_Ptr = new List<Line_Arc_data>();
                        sPtr.my_ellips.Line_CCW_Ptr = new List<Line_Arc_data>();

                        GetEllipse_Fit_Point(sPtr, ELLIPSE_CUT_MIN_ANGEL);
                        GetEllipse_Line(sPtr);
                        SampleInfo.SampleList.Add(sPtr);
                    }
                }
                else if (ThisType == Elementtype.SPLINE)
                {
                    List<HSpline_Ctrl_Point> Ctrl_P_List = sPtr.my_spline.Ctrl_P_List;
                    List<HSpline_Pass_Point> Pass_P_List = sPtr.my_spline.Pass_P_List;
                    List<HSpline_Node_Point> Node_P_List = sPtr.my_spline.Node_P_List;
                    if (t1 == "70")
                    {
                        if (int.TryParse(t2, out integer_value))
                            sPtr.my_spline.Close = integer_value;
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "71")
                    {
                        if (int.TryParse(t2, out integer_value))
                            sPtr.my_spline.Degree = integer_value;
                        else
                            ThisType = Elementtype.Init;
                    }

                    if (t1 == "10")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            CtrlPPrt = new HSpline_Ctrl_Point();
                            CtrlPPrt.Point_Coordination.x = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            CtrlPPrt.Point_Coordination.y = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            CtrlPPrt.Point_Coordination.z = SCALE * lft_value;
                            Ctrl_P_List.Add(CtrlPPrt);

                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "11")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            PassPPrt = new HSpline_Pass_Point();
                            PassPPrt.Point_Coordination.x = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "21")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            PassPPrt.Point_Coordination.y = SCALE * lft_value;
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                    if (t1 == "31")
                    {
                        if (double.TryParse(t2, out lft_value))
                        {
                            PassPPrt.Point_Coordination.z = SCALE * lft_value;
                            Pass_P_List.Add(PassPPrt);

                        }
                        else
                            ThisType=Elementtype.Init;

                    }

                    if (t1 == "40")
                    {
                        NPrt = new HSpline_Node_Point();
                        if (double.TryParse(t2, out lft_value))
                        {
                            NPrt.Node_Point = SCALE * lft_value;
                            Node_P_List.Add(NPrt);
                        }
                        else
                            ThisType = Elementtype.Init;

                    }

                }
                else if (ThisType == Elementtype.LWPOLYLINE)
                {
                    if (t1 == "70")
                    {
                        if (int.TryParse(t2, out integer_value))
                            sPtr.my_lwpolyline.Close = integer_value;
                        else
                            ThisType = Elementtype.Init;
                    }

                    if (t1 == "10")
                    {
                        PointPtr = new LwPolyline_Point();
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Point_Coordination.x = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "20")
                    {
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Point_Coordination.y = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                        PointPtr.Point_Coordination.z = 0.0;
                        sPtr.my_lwpolyline.PointList_CW.Add(PointPtr);
                    }
                    if (t1 == "30")
                    {
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Point_Coordination.z = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                    if (t1 == "42")
                    {
                        if (double.TryParse(t2, out lft_value))
                            PointPtr.Convexity = SCALE * lft_value;
                        else
                            ThisType = Elementtype.Init;

                    }
                }
                else if (ThisType == Elementtype.ENDSEC)
                {
                    Loop = false;
                }
            }
            // Same post-processing order as in GetElement.
            Caculate_Otherdata();
            Find_Min_Max_Point();
            Find_CW_Locus();
            Find_CCW_Locus();

            Rr.Close();
            fileStream.Close();
            return 0;
        }
        /// <summary>
        /// Finishes an ELLIPSE sample: creates its four lists, samples it with
        /// GetEllipse_Fit_Point, which also sets Start_Point and End_Point for the chaining, joins
        /// the points into chords with GetEllipse_Line and stores it. The CCW lists stay empty
        /// until Caculate_Otherdata fills them.
        /// </summary>
        static void calEllipse(Sample pSample, Sample_Head SampleInfo, int ELLIPSE_CUT_MIN_ANGEL)
        {
            pSample.Sample_Type = DXF_AUTOCAD_STRUCT.ELLIPSE;
            pSample.my_ellips.Fit_CCW_Point_Ptr = new List<HEllipse_Fit_Point>();
            pSample.my_ellips.Fit_CW_Point_Ptr = new List<HEllipse_Fit_Point>();
            pSample.my_ellips.Line_CW_Ptr = new List<Line_Arc_data>();
            pSample.my_ellips.Line_CCW_Ptr = new List<Line_Arc_data>();
            GetEllipse_Fit_Point(pSample, ELLIPSE_CUT_MIN_ANGEL);
            GetEllipse_Line(pSample);
            SampleInfo.SampleList.Add(pSample);
        }

        /// <summary>
        /// Finishes an ARC sample: from center, radius and the two angles in degrees it computes
        /// the end points in the plane chosen by the normal, stores them in both the sample and
        /// my_harc, marks the arc CCW and adds it. Example: center (10,0,0), r 5, 0° to 90°, normal
        /// (0,0,1) gives start (15,0,0) and end (10,5,0).
        /// </summary>
        static void calArc(Sample pSample, Sample_Head SampleInfo)
        {
            // A normal along z, of either sign, means the XY plane with angles measured from +x
            // toward +y; (0,0,-1) is handled exactly like (0,0,1).
            if (pSample.my_harc.NormalVector.x == 0.0 && pSample.my_harc.NormalVector.y == 0.0 && (pSample.my_harc.NormalVector.z == 1.0 || pSample.my_harc.NormalVector.z == -1.0))
            {
                pSample.my_harc.dwPlane = 0;
                pSample.Start_Point.x = pSample.my_harc.r * Math.Cos(pSample.my_harc.Start_Angle * Math.PI / 180);
                pSample.Start_Point.y = pSample.my_harc.r * Math.Sin(pSample.my_harc.Start_Angle * Math.PI / 180);
                pSample.Start_Point.z = 0.0;
                pSample.End_Point.x = pSample.my_harc.r * Math.Cos(pSample.my_harc.End_Angle * Math.PI / 180);
                pSample.End_Point.y = pSample.my_harc.r * Math.Sin(pSample.my_harc.End_Angle * Math.PI / 180);
                pSample.End_Point.z = 0.0;
            }
            else if ((pSample.my_harc.NormalVector.x == 1.0 || pSample.my_harc.NormalVector.x == -1.0) && pSample.my_harc.NormalVector.y == 0.0 && pSample.my_harc.NormalVector.z == 0.0)
            {
                // A normal along x means plane 1: the angle runs in Y-Z, cosine on y and sine on
                // z. With the example above, start (10,5,0) and end about (10,0,5).
                pSample.my_harc.dwPlane = 1;
                pSample.Start_Point.x = 0.0;
                pSample.Start_Point.y = pSample.my_harc.r * Math.Cos(pSample.my_harc.Start_Angle * Math.PI / 180);
                pSample.Start_Point.z = pSample.my_harc.r * Math.Sin(pSample.my_harc.Start_Angle * Math.PI / 180);
                pSample.End_Point.x = 0.0;
                pSample.End_Point.y = pSample.my_harc.r * Math.Cos(pSample.my_harc.End_Angle * Math.PI / 180);
                pSample.End_Point.z = pSample.my_harc.r * Math.Sin(pSample.my_harc.End_Angle * Math.PI / 180);
            }
            else if (pSample.my_harc.NormalVector.x == 0.0 && (pSample.my_harc.NormalVector.y == 1.0 || pSample.my_harc.NormalVector.y == -1.0) && pSample.my_harc.NormalVector.z == 0.0)
            {
                // A normal along y means plane 2: cosine on x and sine on z, with y held at the
                // center's y.
                pSample.my_harc.dwPlane = 2;
                pSample.Start_Point.x = pSample.my_harc.r * Math.Cos(pSample.my_harc.Start_Angle * Math.PI / 180);
                pSample.Start_Point.z = pSample.my_harc.r * Math.Sin(pSample.my_harc.Start_Angle * Math.PI / 180);
                pSample.Start_Point.y = 0.0;
                pSample.End_Point.x = pSample.my_harc.r * Math.Cos(pSample.my_harc.End_Angle * Math.PI / 180);
                pSample.End_Point.z = pSample.my_harc.r * Math.Sin(pSample.my_harc.End_Angle * Math.PI / 180);
                pSample.End_Point.y = 0.0;
            }
            else
            {
                // Any other normal, for example (0, 0.6, 0.8), returns before the Add, so the arc
                // is left out of Sample_Info and of every path.
                return;
            }
            // Adding the center places the offsets: in the plane 0 example, (5,0,0) + (10,0,0) =
            // (15,0,0).
            pSample.Start_Point.x += pSample.my_harc.Center.x;
            pSample.Start_Point.y += pSample.my_harc.Center.y;
            pSample.Start_Point.z += pSample.my_harc.Center.z;
            pSample.End_Point.x += pSample.my_harc.Center.x;
            pSample.End_Point.y += pSample.my_harc.Center.y;
            pSample.End_Point.z += pSample.my_harc.Center.z;
            // The sample's ends are copied into my_harc so the segment copies made in
            // Find_CW_Locus carry the same points the chaining compared.
            pSample.my_harc.Start_Point.x = pSample.Start_Point.x;
            pSample.my_harc.Start_Point.y = pSample.Start_Point.y;
            pSample.my_harc.Start_Point.z = pSample.Start_Point.z;
            pSample.my_harc.End_Point.x = pSample.End_Point.x;
            pSample.my_harc.End_Point.y = pSample.End_Point.y;
            pSample.my_harc.End_Point.z = pSample.End_Point.z;
            // Arcs from the file are stored CCW, angles increasing from start to end;
            // Find_CW_Locus flips this only when a path runs an arc backwards.
            pSample.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
            pSample.Sample_Type = DXF_AUTOCAD_STRUCT.ARC;
            // IsCount false makes the arc available both as a seed and as a candidate in
            // Find_CW_Locus.
            pSample.IsCount = false;
            SampleInfo.SampleList.Add(pSample);
        }

        /// <summary>
        /// Finishes a CIRCLE sample: angles 0 and 360, both ends at the point on +x of the center,
        /// CCW sense, then stores it. Find_CW_Locus turns it into a path of its own rather than
        /// chaining it.
        /// </summary>
        static void calCircle(Sample pSample, Sample_Head SampleInfo)
        {
            // Circles are placed in plane 0 with their end points at z 0; the center keeps the z
            // read from the file.
            pSample.my_harc.dwPlane = 0;
            pSample.my_harc.Start_Angle = 0.0;
            pSample.my_harc.End_Angle = 360.0;
            pSample.my_harc.Start_Point.x = pSample.my_harc.Center.x + pSample.my_harc.r;
            pSample.my_harc.Start_Point.y = pSample.my_harc.Center.y;
            pSample.my_harc.Start_Point.z = 0.0;
            pSample.my_harc.End_Point.x = pSample.my_harc.Center.x + pSample.my_harc.r;
            pSample.my_harc.End_Point.y = pSample.my_harc.Center.y;
            pSample.my_harc.End_Point.z = 0.0;
            // The chaining compares the sample's own ends, as calArc sets them.
            pSample.Start_Point.x = pSample.End_Point.x = pSample.my_harc.Start_Point.x;
            pSample.Start_Point.y = pSample.End_Point.y = pSample.my_harc.Start_Point.y;
            pSample.Start_Point.z = pSample.End_Point.z = 0.0;
            pSample.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
            pSample.IsCount = false;
            SampleInfo.SampleList.Add(pSample);
        }

        /// <summary>
        /// Finishes a POINT sample: its start and end are both the point, so it can chain to any
        /// open sample touching it within the precision box.
        /// </summary>
        static void calPoint(Sample pSample, Sample_Head SampleInfo)
        {
            pSample.Sample_Type = DXF_AUTOCAD_STRUCT.POINT;
            pSample.Start_Point.x = pSample.my_point.x;
            pSample.Start_Point.y = pSample.my_point.y;
            pSample.Start_Point.z = pSample.my_point.z;
            pSample.End_Point.x = pSample.my_point.x;
            pSample.End_Point.y = pSample.my_point.y;
            pSample.End_Point.z = pSample.my_point.z;
            pSample.IsCount = false;
            SampleInfo.SampleList.Add(pSample);
        }

        /// <summary>
        /// Finishes a LINE sample: copies the ends into Start_Point and End_Point, which
        /// Find_CW_Locus compares, and computes the slope AtGetLine returns.
        /// </summary>
        static void calLine(Sample pSample, Sample_Head SampleInfo)
        {
            pSample.Sample_Type = DXF_AUTOCAD_STRUCT.LINE;
            pSample.IsCount = false;
            pSample.Start_Point.x = pSample.my_line.Start_Point.x;
            pSample.Start_Point.y = pSample.my_line.Start_Point.y;
            pSample.Start_Point.z = pSample.my_line.Start_Point.z;
            pSample.End_Point.x = pSample.my_line.End_Point.x;
            pSample.End_Point.y = pSample.my_line.End_Point.y;
            pSample.End_Point.z = pSample.my_line.End_Point.z;
            // Slope example: (0,0) to (2,4) gives 4 / 2 = 2; equal x values would divide by zero,
            // so 0.0 is stored instead.
            if (pSample.my_line.End_Point.x != pSample.my_line.Start_Point.x)
                pSample.my_line.k = (pSample.my_line.End_Point.y - pSample.my_line.Start_Point.y) / (pSample.my_line.End_Point.x - pSample.my_line.Start_Point.x);
            else
                pSample.my_line.k = 0.0;
            SampleInfo.SampleList.Add(pSample);
        }

        /// <summary>
        /// Finishes a SPLINE sample: takes its start and end from the first and last fit-through
        /// points, or from the control points when there are none, samples the curve with
        /// GetSpline_Fit_Point, joins the samples into lines and stores it. With neither kind of
        /// point the ends keep whatever values my_spline already held.
        /// </summary>
        static void calSpline(Sample pSample, Sample_Head SampleInfo, int SPLINE_CUT_STEP)
        {
            if (pSample.my_spline.Pass_P_List.Count > 0)  //---若拟合点不为0
            {
                // Fit-through points take priority because they lie on the curve, while control
                // points in general do not.
                pSample.my_spline.Start_Point.x = pSample.my_spline.Pass_P_List[0].Point_Coordination.x;
                pSample.my_spline.Start_Point.y = pSample.my_spline.Pass_P_List[0].Point_Coordination.y;
                pSample.my_spline.Start_Point.z = pSample.my_spline.Pass_P_List[0].Point_Coordination.z;
                pSample.my_spline.End_Point.x = pSample.my_spline.Pass_P_List[pSample.my_spline.Pass_P_List.Count-1].Point_Coordination.x;
                pSample.my_spline.End_Point.y = pSample.my_spline.Pass_P_List[pSample.my_spline.Pass_P_List.Count-1].Point_Coordination.y;
                pSample.my_spline.End_Point.z = pSample.my_spline.Pass_P_List[pSample.my_spline.Pass_P_List.Count-1].Point_Coordination.z;
            }

            else if (pSample.my_spline.Ctrl_P_List.Count > 0 && pSample.my_spline.Pass_P_List.Count == 0)    //---若拟合点为0，控制点不为0
            {
                pSample.my_spline.Start_Point.x = pSample.my_spline.Ctrl_P_List[0].Point_Coordination.x;
                pSample.my_spline.Start_Point.y = pSample.my_spline.Ctrl_P_List[0].Point_Coordination.y;
                pSample.my_spline.Start_Point.z = pSample.my_spline.Ctrl_P_List[0].Point_Coordination.z;
                pSample.my_spline.End_Point.x = pSample.my_spline.Ctrl_P_List[pSample.my_spline.Ctrl_P_List.Count-1].Point_Coordination.x;
                pSample.my_spline.End_Point.y = pSample.my_spline.Ctrl_P_List[pSample.my_spline.Ctrl_P_List.Count-1].Point_Coordination.y;
                pSample.my_spline.End_Point.z = pSample.my_spline.Ctrl_P_List[pSample.my_spline.Ctrl_P_List.Count-1].Point_Coordination.z;
            }
            pSample.Start_Point.x = pSample.my_spline.Start_Point.x;
            pSample.Start_Point.y = pSample.my_spline.Start_Point.y;
            pSample.Start_Point.z = pSample.my_spline.Start_Point.z;
            pSample.End_Point.x = pSample.my_spline.End_Point.x;
            pSample.End_Point.y = pSample.my_spline.End_Point.y;
            pSample.End_Point.z = pSample.my_spline.End_Point.z;
            pSample.Sample_Type = DXF_AUTOCAD_STRUCT.SPLINE;
            // Sampling runs after End_Point is set, since GetSpline_Fit_Point appends that point
            // as its last sample.
            GetSpline_Fit_Point(pSample, SPLINE_CUT_STEP);
            GetSpline_Line(pSample);
            // Stored after sampling, so the sample reaches Find_CW_Locus with its segments ready.
            SampleInfo.SampleList.Add(pSample);
        }

        /// <summary>
        /// Finishes an LWPOLYLINE sample by turning each pair of neighboring vertices into a LINE
        /// when the first vertex's bulge is 0, or otherwise into an ARC whose center, radius,
        /// angles and sense are worked out from the two points and the bulge. The segments go into
        /// DuanList_CW, and DuanList_CCW is left for Caculate_Otherdata.
        /// </summary>
        static void callepolyline(Sample pSample, Sample_Head SampleInfo)
        {
            Line_Arc_data temp_Duan;
            // For a closed polyline (flag value exactly 1) the first vertex is appended again at
            // the end, so the loop below also produces the closing segment; that segment takes its
            // bulge from the last vertex read from the file, because each segment uses the bulge
            // of its first vertex.
            if (pSample.my_lwpolyline.Close == 1)
            {
                LwPolyline_Point tempPoint = new LwPolyline_Point();
                tempPoint.Point_Coordination.x = pSample.my_lwpolyline.PointList_CW[0].Point_Coordination.x;
                tempPoint.Point_Coordination.y = pSample.my_lwpolyline.PointList_CW[0].Point_Coordination.y;
                tempPoint.Point_Coordination.z = pSample.my_lwpolyline.PointList_CW[0].Point_Coordination.z;
                tempPoint.Convexity = 0.0;
                pSample.my_lwpolyline.PointList_CW.Add(tempPoint);
                pSample.End_Point.x = tempPoint.Point_Coordination.x;
                pSample.End_Point.y = tempPoint.Point_Coordination.y;
                pSample.End_Point.z = tempPoint.Point_Coordination.z;
            }
            // Start and end come from the first and last vertices; for a closed polyline both are
            // the first vertex.
            if (pSample.my_lwpolyline.PointList_CW.Count > 0)
            {
                pSample.Start_Point.x = pSample.my_lwpolyline.PointList_CW[0].Point_Coordination.x;
                pSample.Start_Point.y = pSample.my_lwpolyline.PointList_CW[0].Point_Coordination.y;
                pSample.Start_Point.z = pSample.my_lwpolyline.PointList_CW[0].Point_Coordination.z;
                pSample.End_Point.x = pSample.my_lwpolyline.PointList_CW[pSample.my_lwpolyline.PointList_CW.Count - 1].Point_Coordination.x;
                pSample.End_Point.y = pSample.my_lwpolyline.PointList_CW[pSample.my_lwpolyline.PointList_CW.Count - 1].Point_Coordination.y;
                pSample.End_Point.z = pSample.my_lwpolyline.PointList_CW[pSample.my_lwpolyline.PointList_CW.Count - 1].Point_Coordination.z;
            }
            // Both segment lists are new for each polyline; DuanList_CCW stays empty here until
            // Caculate_Otherdata fills it.
            pSample.my_lwpolyline.DuanList_CW = new List<Line_Arc_data>();
            pSample.my_lwpolyline.DuanList_CCW = new List<Line_Arc_data>();
            temp_Duan = new Line_Arc_data();
            for (int i = 0; i < pSample.my_lwpolyline.Num_of_Point - 1; i++)
            {
                // Each segment runs from vertex i to vertex i + 1 and uses vertex i's bulge.
                LwPolyline_Point tempPositionPtr_1 = pSample.my_lwpolyline.PointList_CW[i];
                LwPolyline_Point tempPositionPtr_2 = pSample.my_lwpolyline.PointList_CW[i + 1];
                temp_Duan = new Line_Arc_data();
                double t = tempPositionPtr_1.Convexity;            //---获取两点间的矢高
                // Straight segment: the two vertices become a LINE with slope dy/dx, or 0.0 when
                // the x values match.
                if (t == 0.0)
                {
                    temp_Duan.Type = DXF_AUTOCAD_STRUCT.LINE;
                    temp_Duan.my_line.Start_Point.x = tempPositionPtr_1.Point_Coordination.x;
                    temp_Duan.my_line.Start_Point.y = tempPositionPtr_1.Point_Coordination.y;
                    temp_Duan.my_line.Start_Point.z = tempPositionPtr_1.Point_Coordination.z;
                    temp_Duan.my_line.End_Point.x = tempPositionPtr_2.Point_Coordination.x;
                    temp_Duan.my_line.End_Point.y = tempPositionPtr_2.Point_Coordination.y;
                    temp_Duan.my_line.End_Point.z = tempPositionPtr_2.Point_Coordination.z;
                    if (temp_Duan.my_line.End_Point.x != temp_Duan.my_line.Start_Point.x)
                        temp_Duan.my_line.k = (temp_Duan.my_line.End_Point.y - temp_Duan.my_line.Start_Point.y) / (temp_Duan.my_line.End_Point.x - temp_Duan.my_line.Start_Point.x);
                    else
                        temp_Duan.my_line.k = 0.0;
                    pSample.my_lwpolyline.DuanList_CW.Add(temp_Duan);
                    continue;
                }
                double k_6;
                double l_tempborder = t;
                // The angle depends only on the bulge's size; its sign stays in t and decides the
                // side of the center and the turn sense below.
                if (t < 0.0)
                {
                    l_tempborder = -1.0f * t;

                }

                // The bulge is the tangent of a quarter of the arc's included angle, so 4 *
                // atan(|bulge|) gives that angle. Examples: bulge 1 gives π, a half circle; bulge
                // 0.5 gives about 1.8546 rad, or 106.26°.
                k_6 = 4.0 * Math.Atan(l_tempborder);

                double key_1, key_2;
                // Only x and y of the vertices enter the arc math, and the arc ends are stored
                // with z 0.
                double t_0 = tempPositionPtr_1.Point_Coordination.x;
                double t_1 = tempPositionPtr_2.Point_Coordination.x;
                double t_2 = tempPositionPtr_1.Point_Coordination.y;
                double t_3 = tempPositionPtr_2.Point_Coordination.y;

                temp_Duan.my_harc.Start_Point.x = t_0;
                temp_Duan.my_harc.Start_Point.y = t_2;
                temp_Duan.my_harc.Start_Point.z = 0.0;
                temp_Duan.my_harc.End_Point.x = t_1;
                temp_Duan.my_harc.End_Point.y = t_3;
                temp_Duan.my_harc.End_Point.z = 0.0;

                // A half circle has its center at the chord midpoint. Example: (0,0) to (2,0) with
                // bulge 1 gives center (1,0) and radius 1. The test is exact, so only an angle
                // that computes to exactly Math.PI takes it; nearby values go through the general
                // formula, which gives nearly the same center.
                if (k_6 == Math.PI)
                {
                    key_1 = 0.5 * (t_0 + t_1);
                    key_2 = 0.5 * (t_2 + t_3);
                }
                else
                {
                    // temp_7 is the chord length, temp_8 the radius from chord = 2 * r * sin(angle
                    // / 2), and temp_9 the distance from the chord midpoint to the center.
                    // Example: (0,0) to (4,0) with bulge 0.5: chord 4, sin(0.9273) = 0.8, radius
                    // 2.5, distance sqrt(6.25 - 4) = 1.5.
                    double temp_7 = Math.Sqrt(Math.Pow(t_0 - t_1, 2) + Math.Pow(t_2 - t_3, 2));
                    double temp_8 = 0.5 * temp_7 / Math.Sin(0.5 * k_6);
                    double temp_9 = Math.Sqrt(temp_8 * temp_8 - temp_7 * temp_7 / 4.0);
                    double temp_10 = 0.5 * (t_0 + t_1);
                    double temp_11 = 0.5 * (t_2 + t_3);
                    // temp_12 is the chord's direction in 0 to 2π: Acos gives 0 to π, and a chord
                    // going downward (start y above end y) is mirrored to 2π minus that. Examples:
                    // (0,0) to (4,0) gives 0; (0,1) to (0,0) gives Acos(0) = π/2, mirrored to
                    // 3π/2.
                    double temp_12 = Math.Acos((t_1 - t_0) / Math.Sqrt(Math.Pow(t_1 - t_0, 2) + Math.Pow(t_3 - t_2, 2)));
                    double temp_13 = t_2 - t_3;
                    if (temp_13 > 0.0)
                    {
                        temp_12 = -temp_12;
                        temp_12 = 2 * Math.PI + temp_12;
                    }
                    double temp_14;
                    temp_14 = temp_12;
                    // The center lies on the perpendicular through the chord midpoint: a quarter
                    // turn left of the chord for a positive bulge under a half circle or a
                    // negative bulge over one, a quarter turn right in the other two cases.
                    // Example: chord direction 0 and bulge 0.5 give π/2, so the center lies above
                    // the chord.
                    if (((t > 0.0f) && (k_6 < Math.PI)) || ((t < 0.0f) && (k_6 > Math.PI)))
                        temp_14 = temp_12 + Math.PI / 2;
                    if (((t < 0.0f) && (k_6 < Math.PI)) || ((t > 0.0f) && (k_6 > Math.PI)))
                        temp_14 = temp_12 - Math.PI / 2;
                    temp_12 = temp_14;
                    // The turned direction is brought back into 0 to 2π before the exact axis
                    // tests below.
                    if (temp_12 > 2 * Math.PI)
                        temp_12 -= 2 * Math.PI;
                    if (temp_12 < 0)
                        temp_12 += 2 * Math.PI;
                    // temp_17 uses the same formula as temp_9 and is the offset the placements
                    // below use.
                    double temp_17 = Math.Sqrt(temp_8 * temp_8 - temp_7 * temp_7 / 4.0);
                    // Axis directions are matched exactly and placed without a slope, since a
                    // vertical chord has none. Example: direction π/2 with offset 1.5 from
                    // midpoint (2,0) gives center (2,1.5), radius 2.5 from (0,0).
                    if (temp_12 == 0)
                    {
                        key_1 = temp_10 + temp_17;
                        key_2 = temp_11;
                    }
                    else if (temp_12 == Math.PI / 2)
                    {
                        key_1 = temp_10;
                        key_2 = temp_11 + temp_17;
                    }
                    else if (temp_12 == Math.PI)
                    {
                        key_1 = temp_10 - temp_17;
                        key_2 = temp_11;
                    }
                    else if (temp_12 == 3 * Math.PI / 2)
                    {
                        key_1 = temp_10;
                        key_2 = temp_11 - temp_17;
                    }
                    else
                    {
                        // Other directions use the perpendicular slope -1/m. Atan only gives
                        // angles from -π/2 to π/2, which point toward +x, so the offset is negated
                        // when the wanted direction lies between π/2 and 3π/2. Example: (0,0) to
                        // (2,2), bulge 0.5: direction 3π/4, Atan(-1) = -π/4 gives offset (0.75,
                        // -0.75), negated to (-0.75, 0.75), so the center is (0.25, 1.75).
                        double temp_24 = (t_3 - t_2) / (t_1 - t_0);
                        double temp_25 = -1.0 / temp_24;
                        double temp_26 = Math.Atan(temp_25);
                        double temp_27 = Math.Cos(temp_26) * temp_17;
                        double temp_28 = Math.Sin(temp_26) * temp_17;
                        if ((temp_12 > Math.PI / 2) && (temp_12 < Math.PI))
                        {
                            temp_27 = -temp_27;
                            temp_28 = -temp_28;
                        }
                        if ((temp_12 > Math.PI) && (temp_12 < 3 * Math.PI / 2))
                        {
                            temp_27 = -temp_27;
                            temp_28 = -temp_28;
                        }
                        key_1 = temp_10 + temp_27;
                        key_2 = temp_11 + temp_28;
                    }
                }
                // Polyline arcs are stored in plane 0, with the center given x and y only.
                temp_Duan.my_harc.dwPlane = 0;
                temp_Duan.my_harc.Center.x = key_1;
                temp_Duan.my_harc.Center.y = key_2;
                // The radius is measured again from the start vertex to the center found. In the
                // (0,0) to (2,2) example, sqrt(0.25² + 1.75²) ≈ 1.7678, matching the chord
                // formula's result.
                temp_Duan.my_harc.r = Math.Sqrt(Math.Pow(t_0 - key_1, 2) + Math.Pow(t_2 - key_2, 2));
                double radius, x, y, x1, y1;
                radius = temp_Duan.my_harc.r;
                x = t_0 - key_1;
                y = t_2 - key_2;
                x1 = t_1 - key_1;
                y1 = t_3 - key_2;
                // Angles of both ends in degrees from +x: Acos of x / r gives 0 to 180, and points
                // below the center become 360 minus that. Values just outside the radius from
                // rounding are clamped to -1 or 1 first. Example: center (2,1.5), r 2.5: start
                // (0,0) gives Acos(-0.8) = 143.13°, mapped to 216.87°; end (4,0) gives 36.87°,
                // mapped to 323.13°.
                if (-x > radius)
                    key_1 = Math.Acos(-1.0) * 180.0 / Math.PI;
                else if (x > radius)
                    key_1 = Math.Acos(1.0) * 180.0 / Math.PI;
                else
                    key_1 = Math.Acos(x / radius) * 180.0 / Math.PI;
                if (y < 0)
                    key_1 = 360.0 - key_1;
                if (-x1 > radius)
                    key_2 = Math.Acos(-1.0) * 180.0 / Math.PI;

                else if (x1 > radius)
                    key_2 = Math.Acos(1.0) * 180.0 / Math.PI;
                else
                    key_2 = Math.Acos(x1 / radius) * 180.0 / Math.PI;
                if (y1 < 0)
                    key_2 = 360.0 - key_2;
                 // Angles are stored in degrees, matching arcs read from ARC records.
                 temp_Duan.my_harc.Start_Angle = key_1;
                temp_Duan.my_harc.End_Angle = key_2;
                if (t > 0.0f)              //---矢高大于0为逆时针    
                {
                    temp_Duan.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CCW;
                }
                else          //---矢高小于0为顺时针
                {
                    temp_Duan.my_harc.MoveDirection = DXF_AUTOCAD_STRUCT.CW;
                }
                temp_Duan.Type = DXF_AUTOCAD_STRUCT.ARC;
                pSample.my_lwpolyline.DuanList_CW.Add(temp_Duan);
            }
            // The sample is stored however many segments it received.
            SampleInfo.SampleList.Add(pSample);
        }

        //---------------分割输出数据线段转换
        //---入口参数  DXF文件名    全局缩放系数  椭圆离散线段张角  样条曲线分割步数
        //---出口参数  错误代码

        public static DXF_AUTOCAD_ERRORCODE AtOpenDXF(string dxfFilePath, double Proportion, int Ellipse_Cut_Min_Angel, int Spline_Cut_Step)
        {
            // Proportion scales every coordinate, radius and knot read from the entities, as well
            // as the header extents; Ellipse_Cut_Min_Angel is the ellipse step in whole degrees
            // and Spline_Cut_Step the number of samples per knot span.
            double SCALE = Proportion;
            int ELLIPSE_CUT_MIN_ANGEL = Ellipse_Cut_Min_Angel;
            int SPLINE_CUT_STEP = Spline_Cut_Step;
            // Only an ellipse step above 0 and up to 180 degrees and a spline step count of at least 3 are
            // accepted. Anything else is rejected before the previous drawing is cleared, so the
            // old paths stay readable.
            if (!(ELLIPSE_CUT_MIN_ANGEL <= 180 && SPLINE_CUT_STEP >= 3) || ELLIPSE_CUT_MIN_ANGEL <= 0)
                return DXF_AUTOCAD_ERRORCODE.AtInputPataErr;
            // Both lists are cleared before parsing because the parser and Find_CW_Locus only
            // append; otherwise a second file's samples and paths would follow the first's. The
            // extents in Sample_Info are not reset here, so only values the new header supplies
            // overwrite them.
            Sample_Info.SampleList.Clear();
            Locus_Info.LocusList.Clear();
            // All parsing and path building happen inside this call, so the getters can read the
            // new paths as soon as it returns.
            GetElement(dxfFilePath, Sample_Info, SCALE, ELLIPSE_CUT_MIN_ANGEL, SPLINE_CUT_STEP);
            return DXF_AUTOCAD_ERRORCODE.SUCCESS;
        }
    }
}
