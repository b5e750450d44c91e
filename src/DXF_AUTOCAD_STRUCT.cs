/*
 * Defines plain data holders for drawing geometry (positions, vectors, lines, circles, arcs,
 * ellipses, splines and lightweight polylines), containers that group them into samples and loci,
 * and a lookup class that maps I/O channels to pin numbers. The geometry classes carry no
 * behavior, and every public object field is allocated at construction, so a new instance never
 * holds null sub-objects. Wherever lists come in a CW/CCW pair, the count property reads only the
 * CW list. Electric is reached through GetInstance and fills caller-supplied pin objects in place,
 * leaving the numbers unchanged for inputs it has no case for.
 */
using System;
using System.Collections.Generic;

namespace CutControl
{
   public class DXF_AUTOCAD_STRUCT
    {
       /// <summary>
       /// Public static and not readonly, so any code may reassign it and every later reader sees
       /// the new value.
       /// </summary>
       public static double PRECISION = 0.0000001;                 // 误差
       //---> 标准图形样式
       public static int LINE          =    0 ;           // 直线
       /// <summary>
       /// The shape codes run from 0 to 6 with no gaps, one per geometry kind in this file. They
       /// are static fields, not const, so they cannot serve as case labels in a switch, and
       /// reassigning one at runtime would silently change the code a kind maps to.
       /// </summary>
       public static int CIRCLE       =    1 ;            // 圆
       public static int ARC           =   2 ;            // 圆弧
       public static int ELLIPSE       =   3 ;            // 椭圆
       public static int SPLINE        =   4 ;            // 样条
       public static int LWPOLYLINE = 5;                // 轻量多义线
       public static int POINT = 6;                     // 点

       /// <summary>
       /// CW and CCW are 0 and 1, while CLOSE and NOT_CLOSE are 1 and 0, so the same integer means
       /// opposite things in the two pairs. CLOSE and NOT_CLOSE match the 0/1 meaning noted on
       /// HSpline.Close.
       /// </summary>
       public static int CW = 0;
       public static int CCW = 1;

       public static int CLOSE = 1;
       public static int NOT_CLOSE = 0;

       public static int Num_Of_Line_To_InterP = 16;
 
    }
    
    //--------------------------------------------------------------------------------
    // VERTEX 描述Arc有序弧
    public class VERTEX
    {
        private double x, y, z;

        public VERTEX()
        {
        }
    }

    //--------------------------------------------------------------------------------
    // SEQUENCE 描述图形样板通路结构体
    public class SEQUENCE
    {
        public int a;
        public int b;
        public int c;

        public SEQUENCE()
        {
        }
    }

    //--------------------------------------------------------------------------------
    public class HPosition
    {
        /// <summary>
        /// HPosition is a class, so assigning one field from another shares a single object: moving
        /// a point through one reference moves it in every holder. Copy x, y and z into a new
        /// instance to get an independent point. New instances start at the origin.
        /// </summary>
        public double x, y, z;

        public HPosition()
        {
        }
    }

    public class HVector
    {
        /// <summary>
        /// Has the same three components as HPosition but is a separate type, so a position and a
        /// vector cannot stand in for each other without copying the fields. A new vector is all
        /// zeros.
        /// </summary>
        public double x, y, z;

        public HVector()
        {
        }
    }

    public class HLine
    {
        /// <summary>
        /// Each line gets two distinct zeroed points, so a new line is degenerate at the origin and
        /// never null. Replacing a point object rather than its coordinates can introduce the
        /// sharing described on HPosition.
        /// </summary>
        public HPosition Start_Point = new HPosition();
        public HPosition End_Point = new HPosition();
        public double k;

        public HLine()
        {
        }
    }

    public class HCircle
    {
        /// <summary>
        /// Center and NormalVector start as zero objects; until it is assigned, NormalVector is (0,
        /// 0, 0) and has no direction.
        /// </summary>
        public HPosition Center = new HPosition();
        public double r;
        public int dwPlane;
        public HVector NormalVector = new HVector();

        public HCircle()
        {
        }
    }

    public class HArc
    {
        /// <summary>
        /// An arc stores its centre, endpoints and angles side by side. Nothing in this class
        /// derives one from the others, so code that changes the angles has to update Start_Point
        /// and End_Point itself, and vice versa.
        /// </summary>
        public HPosition Center = new HPosition();
        public double r;
        public int dwPlane;
        public HVector NormalVector = new HVector();
        public HPosition Start_Point = new HPosition();
        public HPosition End_Point = new HPosition();
        public double Start_Angle;
        public double End_Angle;
        public int MoveDirection;

        public HArc()
        {
        }
    }

    public class Line_Arc_data
    {
        /// <summary>
        /// Type is the only field that tells what this record holds. my_line, my_harc and my_point
        /// are all allocated for every instance, so none is null on a new record and a null check
        /// cannot reveal which one was filled. Each record therefore costs three geometry objects
        /// plus a list.
        /// </summary>
        public int Type;
        public HLine my_line = new HLine();
        public HArc my_harc = new HArc();
        public HPosition my_point = new HPosition();

        /// <summary>
        /// A list of records of this same type, so records can nest to any depth. Each instance
        /// starts with its own empty list, never a shared one.
        /// </summary>
        public List<Line_Arc_data> point_ptr = new List<Line_Arc_data>();

        public Line_Arc_data()
        {
        }
    }

    public class Draw_3nd_Spline_Ctrl_Point_Struct
    {
        private HPosition[] Point = new HPosition[4];

        public Draw_3nd_Spline_Ctrl_Point_Struct()
        {
        }
    }

    public class HSpline_Node_Point
    {
        public double Node_Point;

        public HSpline_Node_Point()
        {
        }
    }

    public class HSpline_Ctrl_Point
    {
        public HPosition Point_Coordination = new HPosition();

        public HSpline_Ctrl_Point()
        {
        }
    }

    public class HSpline_Pass_Point
    {
        public HPosition Point_Coordination = new HPosition();

        public HSpline_Pass_Point()
        {
        }
    }

    public class HSpline_Fit_Point
    {
        public HPosition Point_Coordination = new HPosition();

        public HSpline_Fit_Point()
        {
        }
    }

    public class HSpline
    {
        public List<HSpline_Ctrl_Point> Ctrl_P_List = new List<HSpline_Ctrl_Point>();  // 控制点列表头
        public List<HSpline_Pass_Point> Pass_P_List = new List<HSpline_Pass_Point>();  // 穿越点列表头
        public List<HSpline_Fit_Point> Fit_P_CW_List = new List<HSpline_Fit_Point>();     // 拟合点CW列表头
        public List<HSpline_Fit_Point> Fit_P_CCW_List = new List<HSpline_Fit_Point>();    // 拟合点CCW列表头
        public List<HSpline_Node_Point> Node_P_List = new List<HSpline_Node_Point>();   // 节点列表头

        /// <summary>
        /// The counts are computed from the lists on every read and have no setters, so they always
        /// match the list contents, and changing a list is the only way to change a count. For
        /// example, adding three control points makes Number_of_Spline_Ctrl_Point return 3.
        /// </summary>
        public int Number_of_Spline_Node_Point { get { return Node_P_List.Count; } } // 节点数量
        public int Number_of_Spline_Ctrl_Point { get { return Ctrl_P_List.Count; } } // 控制点数量
        public int Number_of_Spline_Pass_Point { get { return Pass_P_List.Count; } } // 穿越点数量
        /// <summary>
        /// Reads Fit_P_CW_List only. Fit_P_CCW_List is not counted, so the two fit lists can differ
        /// in length without this count showing it.
        /// </summary>
        public int Number_of_Spline_Fit_Point { get { return Fit_P_CW_List.Count; } } // 拟合点数量

        public int Degree; // 多项式的次数（一般为3）
        public int Close; // 0--非封闭曲线    1--封闭曲线

        /// <summary>
        /// Plain fields, not derived from the control or fit lists, so they keep whatever was last
        /// assigned and start at the origin.
        /// </summary>
        public HPosition Start_Point = new HPosition();
        public HPosition End_Point = new HPosition();

        public List<Line_Arc_data> Line_CW_Ptr = new List<Line_Arc_data>();
        public List<Line_Arc_data> Line_CCW_Ptr = new List<Line_Arc_data>();
        /// <summary>
        /// Counts Line_CW_Ptr only, under the same rule as the fit-point count above.
        /// </summary>
        public int Number_of_Line { get { return Line_CW_Ptr.Count; } }
    }

    public class LwPolyline_Point
    {
        public HPosition Point_Coordination = new HPosition();
        public double Convexity = 0;

        public LwPolyline_Point()
        {
        }
    }

    public class LwPolyline_Con_Point
    {
        public HPosition Point_Coordination = new HPosition();
        /// <summary>
        /// Each point owns a list of further points of the same type, so these points can form a
        /// tree. A new point's list is empty.
        /// </summary>
        public List<LwPolyline_Con_Point> LwPolyline_Con_Point_Ptr = new List<LwPolyline_Con_Point>();

        public LwPolyline_Con_Point()
        {
        }
    }

    public class LwPolyline
    {
        public int Close;
        /// <summary>
        /// Counts PointList_CW only: a polyline whose points were added only to PointList_CCW
        /// reports Num_of_Point as 0, and a mismatch between the two lists goes unseen here.
        /// </summary>
        public int Num_of_Point { get { return PointList_CW.Count; } }
        public List<LwPolyline_Point> PointList_CW = new List<LwPolyline_Point>();
        public List<LwPolyline_Point> PointList_CCW = new List<LwPolyline_Point>();
        
        public List<Line_Arc_data> DuanList_CW = new List<Line_Arc_data>();
        public List<Line_Arc_data> DuanList_CCW = new List<Line_Arc_data>();
        /// <summary>
        /// Likewise counts DuanList_CW and ignores DuanList_CCW.
        /// </summary>
        public int Number_of_Line { get { return DuanList_CW.Count; } }
    }

    public class HEllipse_Fit_Point
    {
        public HPosition Point_Coordination = new HPosition();

        public HEllipse_Fit_Point()
        {
        }
    }

    public class HEllipse
    {
        public HPosition Center = new HPosition();       //椭圆中心点
        public HPosition Point = new HPosition();        //长轴终点
        public HVector NormalVector = new HVector();    //法矢量
        public double l;                               //短轴长与长轴长的比值

        public double Start_Angle;                      //起始角
        public double End_Angle;                        //终止角度

        public List<HEllipse_Fit_Point> Fit_CW_Point_Ptr = new List<HEllipse_Fit_Point>();
        public List<HEllipse_Fit_Point> Fit_CCW_Point_Ptr = new List<HEllipse_Fit_Point>();
        /// <summary>
        /// Both ellipse counts read only the CW list of their pair; the CCW lists are never
        /// counted.
        /// </summary>
        public int Number_of_Ellipse_Fit_Point { get { return Fit_CW_Point_Ptr.Count; } }

        public List<Line_Arc_data> Line_CW_Ptr = new List<Line_Arc_data>();
        public List<Line_Arc_data> Line_CCW_Ptr = new List<Line_Arc_data>();
        public int Number_of_Line { get { return Line_CW_Ptr.Count; } }

        public HEllipse()
        {
        }
    }

    public class Sample
    {
        /// <summary>
        /// A Sample allocates every geometry kind at once, including every list inside the spline,
        /// ellipse and polyline members, so each Sample carries all of these objects. Because none
        /// is null, a null check cannot tell which kind a Sample holds; Sample_Type is the field
        /// left to distinguish them.
        /// </summary>
        public int Sample_Type;
        public bool IsCount;
        public HLine my_line = new HLine();
        public HCircle my_circle = new HCircle();
        public HArc my_harc = new HArc();
        public HSpline my_spline = new HSpline();

        public HEllipse my_ellips = new HEllipse();
        public LwPolyline my_lwpolyline = new LwPolyline();
        public HPosition my_point = new HPosition();
        /// <summary>
        /// These are separate from the endpoints inside my_line, my_harc and the other members, and
        /// nothing here keeps the two sets in step.
        /// </summary>
        public HPosition Start_Point = new HPosition();
        public HPosition End_Point = new HPosition();
    }

    public class Sample_Head
    {
        public List<Sample> SampleList = new List<Sample>();

        public int Num_of_MetaFile
        {
            get
            {
                // SampleList is a public field that callers can set to null, so the count falls
                // back to 0 instead of throwing.
                if (SampleList == null) return 0;
                else return SampleList.Count;
            }
        }
        /// <summary>
        /// Not derived from SampleList; these bounds start at the origin and change only when
        /// assigned.
        /// </summary>
        public HPosition Min_Point = new HPosition();
        public HPosition Max_Point = new HPosition();
    }

    public class Locus
    {
        public List<Line_Arc_data> SimpleList_CW = new List<Line_Arc_data>();
        public List<Line_Arc_data> SimpleList_CCW = new List<Line_Arc_data>();

        public int Num_Of_Sample
        {
            get
            {
                // Counts SimpleList_CW only, with the same null guard. SimpleList_CCW can hold a
                // different number of records without this count reflecting it.
                if (SimpleList_CW != null) return SimpleList_CW.Count;
                else return 0;
            }
        }
    }

    public class Locus_Head
    {
        public List<Locus> LocusList = new List<Locus>();

        /// <summary>
        /// Null-guarded like the other head counts; returns 0 when LocusList has been set to null.
        /// </summary>
        public int Num_of_Locus { get { if (LocusList != null) return LocusList.Count; else return 0; } }
        /// <summary>
        /// As on the sample head, these bounds start at the origin and are never recomputed from
        /// LocusList here.
        /// </summary>
        public HPosition Min_Point = new HPosition();
        public HPosition Max_Point = new HPosition();
    }

    public class Electric
    {
        /// <summary>
        /// Holds the instance handed out by GetInstance; it is null until the first call.
        /// </summary>
        private static Electric _electric;

        public static Electric GetInstance()
        {
            // Creates the object on the first call only; later calls return that same object, so
            // all callers of GetInstance share it.
            if (_electric == null) _electric = new Electric();
            return _electric;
        }

        //=> 获取通道信息：实验证明横坐标，纵坐标的PCI-1245卡应该是一块
        public void GetPCI1245PinInfo_PutIn_X(Electric_ADAM3955_Pin Pin, DI_Type ditype, uint channel)
        {
            // Results are written into the caller's Pin rather than returned. Only Common consults
            // channel; the other kinds ignore it and use fixed numbers, e.g. PEL gives TBNum 4,
            // PinNum 6 and NEL gives TBNum 4, PinNum 7. A DI_Type with no case leaves Pin exactly
            // as it was passed in.
            switch (ditype)
            {
                case DI_Type.Common:
                    getPCI1245PinInfo_X_PutIn(Pin, channel);
                    break;
                case DI_Type.Alarm:
                    // Alarm sets both numbers to 0. PinNum 0 equals the field default, but TBNum 0
                    // differs from its default of 3.
                    Pin.TBNum = 0;
                    Pin.PinNum = 0;
                    break;
                case DI_Type.PEL:
                    Pin.TBNum = 4;
                    Pin.PinNum = 6;
                    break;
                case DI_Type.NEL:
                    Pin.TBNum = 4;
                    Pin.PinNum = 7;
                    break;
                case DI_Type.EMG:
                    // EMG gives TBNum 2, PinNum 1 in both the X and Y lookups.
                    Pin.TBNum = 2;
                    Pin.PinNum = 1;
                    break;
            }
        }

        private void getPCI1245PinInfo_X_PutIn(Electric_ADAM3955_Pin Pin, uint channel)
        {
            // Channels 0 to 2 give PinNum 3 to 5 on TBNum 3, so PinNum is channel + 3; for
            // example, channel 1 gives TBNum 3, PinNum 4. Channel 3 and above change nothing, so a
            // fresh pin keeps TBNum 3, PinNum 0.
            switch (channel)
            {
                case 0:
                    Pin.TBNum = 3;
                    Pin.PinNum = 3;
                    break;
                case 1:
                    Pin.TBNum = 3;
                    Pin.PinNum = 4;
                    break;
                case 2:
                    Pin.TBNum = 3;
                    Pin.PinNum = 5;
                    break;
            }
        }

        public void GetPCI1245PinInfo_PutOut_X(Electric_ADAM3955_Pin Pin, uint channel)
        {
            // Only channels 4 to 7 are mapped, to PinNum 8 to 11 (channel + 4) on TBNum 3; channel
            // 6 gives PinNum 10. Channels 0 to 3 and those above 7 leave Pin unchanged.
            switch (channel)
            {
                case 4:
                    Pin.TBNum = 3;
                    Pin.PinNum = 8;
                    break;
                case 5:
                    Pin.TBNum = 3;
                    Pin.PinNum = 9;
                    break;
                case 6:
                    Pin.TBNum = 3;
                    Pin.PinNum = 10;
                    break;
                case 7:
                    Pin.TBNum = 3;
                    Pin.PinNum = 11;
                    break;
            }
        }

        public void GetPCI1245PinInfo_PutIn_Y(Electric_ADAM3955_Pin Pin, DI_Type ditype, uint channel)
        {
            // Mirrors the X lookup: common inputs go to TBNum 5, and PEL and NEL go to TBNum 6
            // with PinNum 6 and 7. Alarm and EMG give the same values as on X.
            switch (ditype)
            {
                case DI_Type.Common:
                    getPCI1245PinInfo_Y_PutIn(Pin, channel);
                    break;
                case DI_Type.Alarm:
                    Pin.TBNum = 0;
                    Pin.PinNum = 0;
                    break;
                case DI_Type.PEL:
                    Pin.TBNum = 6;
                    Pin.PinNum = 6;
                    break;
                case DI_Type.NEL:
                    Pin.TBNum = 6;
                    Pin.PinNum = 7;
                    break;
                case DI_Type.EMG:
                    Pin.TBNum = 2;
                    Pin.PinNum = 1;
                    break;
            }
        }

        private void getPCI1245PinInfo_Y_PutIn(Electric_ADAM3955_Pin Pin, uint channel)
        {
             // PinNum is channel + 3 on TBNum 5 for channels 0 to 2, so channel 2 gives TBNum 5,
             // PinNum 5. Other channels leave Pin untouched.
             switch (channel)
             {
                case 0:
                    Pin.TBNum = 5;
                    Pin.PinNum = 3;
                    break;
                case 1:
                    Pin.TBNum = 5;
                    Pin.PinNum = 4;
                    break;
                case 2:
                    Pin.TBNum = 5;
                    Pin.PinNum = 5;
                    break;
             }
        }

        public void GetPCI1245PinInfo_PutOut_Y(Electric_ADAM3955_Pin Pin, uint channel)
        {
            // Channels 4 to 7 map to channel + 4 on TBNum 5, e.g. channel 7 gives PinNum 11.
            // Unmapped channels change nothing, so a fresh pin then still reads TBNum 3, PinNum 0,
            // the same as an unmapped X lookup.
            switch (channel)
            {
                case 4:
                    Pin.TBNum = 5;
                    Pin.PinNum = 8;
                    break;
                case 5:
                    Pin.TBNum = 5;
                    Pin.PinNum = 9;
                    break;
                case 6:
                    Pin.TBNum = 5;
                    Pin.PinNum = 10;
                    break;
                case 7:
                    Pin.TBNum = 5;
                    Pin.PinNum = 11;
                    break;
            }
        }

        public void GetPCI1758PinInfo(Electric_ADAM39100_Pin Pin, uint channel, bool IsPutIn)
        {
            // The two branches use identical channel-to-PinNum tables; IsPutIn only decides
            // whether Pin.IsDI ends up true or false.
            if (IsPutIn)
                getPCI1758PinInfo_PutIn(Pin, channel);
            else
                getPCI1758PinInfo_PutOut(Pin, channel);
        }

        private void getPCI1758PinInfo_PutIn(Electric_ADAM39100_Pin Pin, uint channel)
        {
            // IsDI is set before the switch, so it changes even for a channel with no case, while
            // PinNum keeps its previous value.
            Pin.IsDI = true;
            // Channels fall into four blocks of 16, with gaps in the pin range between blocks:
            // 0-15 give 7-22, 16-31 give 33-48, 32-47 give 57-72 and 48-63 give 83-98. So PinNum
            // is channel + 7, + 17, + 25 or + 35 by block; channel 20 is in the second block and
            // gives 37. Channels above 63 leave PinNum unchanged.
            switch (channel)
            {
                case 0:
                    Pin.PinNum = 7;
                    break;
                case 1:
                    Pin.PinNum = 8;
                    break;
                case 2:
                    Pin.PinNum = 9;
                    break;
                case 3:
                    Pin.PinNum = 10;
                    break;
                case 4:
                    Pin.PinNum = 11;
                    break;
                case 5:
                    Pin.PinNum = 12;
                    break;
                case 6:
                    Pin.PinNum = 13;
                    break;
                case 7:
                    Pin.PinNum = 14;
                    break;
                case 8:
                    Pin.PinNum = 15;
                    break;
                case 9:
                    Pin.PinNum = 16;
                    break;
                case 10:
                    Pin.PinNum = 17;
                    break;
                case 11:
                    Pin.PinNum = 18;
                    break;
                case 12:
                    Pin.PinNum = 19;
                    break;
                case 13:
                    Pin.PinNum = 20;
                    break;
                case 14:
                    Pin.PinNum = 21;
                    break;
                case 15:
                    Pin.PinNum = 22;
                    break;
                case 16:
                    Pin.PinNum = 33;
                    break;
                case 17:
                    Pin.PinNum = 34;
                    break;
                case 18:
                    Pin.PinNum = 35;
                    break;
                case 19:
                    Pin.PinNum = 36;
                    break;
                case 20:
                    Pin.PinNum = 37;
                    break;
                case 21:
                    Pin.PinNum = 38;
                    break;
                case 22:
                    Pin.PinNum = 39;
                    break;
                case 23:
                    Pin.PinNum = 40;
                    break;
                case 24:
                    Pin.PinNum = 41;
                    break;
                case 25:
                    Pin.PinNum = 42;
                    break;
                case 26:
                    Pin.PinNum = 43;
                    break;
                case 27:
                    Pin.PinNum = 44;
                    break;
                case 28:
                    Pin.PinNum = 45;
                    break;
                case 29:
                    Pin.PinNum = 46;
                    break;
                case 30:
                    Pin.PinNum = 47;
                    break;
                case 31:
                    Pin.PinNum = 48;
                    break;
                case 32:
                    Pin.PinNum = 57;
                    break;
                case 33:
                    Pin.PinNum = 58;
                    break;
                case 34:
                    Pin.PinNum = 59;
                    break;
                case 35:
                    Pin.PinNum = 60;
                    break;
                case 36:
                    Pin.PinNum = 61;
                    break;
                case 37:
                    Pin.PinNum = 62;
                    break;
                case 38:
                    Pin.PinNum = 63;
                    break;
                case 39:
                    Pin.PinNum = 64;
                    break;
                case 40:
                    Pin.PinNum = 65;
                    break;
                case 41:
                    Pin.PinNum = 66;
                    break;
                case 42:
                    Pin.PinNum = 67;
                    break;
                case 43:
                    Pin.PinNum = 68;
                    break;
                case 44:
                    Pin.PinNum = 69;
                    break;
                case 45:
                    Pin.PinNum = 70;
                    break;
                case 46:
                    Pin.PinNum = 71;
                    break;
                case 47:
                    Pin.PinNum = 72;
                    break;
                case 48:
                    Pin.PinNum = 83;
                    break;
                case 49:
                    Pin.PinNum = 84;
                    break;
                case 50:
                    Pin.PinNum = 85;
                    break;
                case 51:
                    Pin.PinNum = 86;
                    break;
                case 52:
                    Pin.PinNum = 87;
                    break;
                case 53:
                    Pin.PinNum = 88;
                    break;
                case 54:
                    Pin.PinNum = 89;
                    break;
                case 55:
                    Pin.PinNum = 90;
                    break;
                case 56:
                    Pin.PinNum = 91;
                    break;
                case 57:
                    Pin.PinNum = 92;
                    break;
                case 58:
                    Pin.PinNum = 93;
                    break;
                case 59:
                    Pin.PinNum = 94;
                    break;
                case 60:
                    Pin.PinNum = 95;
                    break;
                case 61:
                    Pin.PinNum = 96;
                    break;
                case 62:
                    Pin.PinNum = 97;
                    break;
                case 63:
                    Pin.PinNum = 98;
                    break;
            }
        }

        private void getPCI1758PinInfo_PutOut(Electric_ADAM39100_Pin Pin, uint channel)
        {
            // Uses the same table as the input side, with IsDI set to false before the switch;
            // channel 20 again gives PinNum 37.
            Pin.IsDI = false;
            switch (channel)
            {
                case 0:
                    Pin.PinNum = 7;
                    break;
                case 1:
                    Pin.PinNum = 8;
                    break;
                case 2:
                    Pin.PinNum = 9;
                    break;
                case 3:
                    Pin.PinNum = 10;
                    break;
                case 4:
                    Pin.PinNum = 11;
                    break;
                case 5:
                    Pin.PinNum = 12;
                    break;
                case 6:
                    Pin.PinNum = 13;
                    break;
                case 7:
                    Pin.PinNum = 14;
                    break;
                case 8:
                    Pin.PinNum = 15;
                    break;
                case 9:
                    Pin.PinNum = 16;
                    break;
                case 10:
                    Pin.PinNum = 17;
                    break;
                case 11:
                    Pin.PinNum = 18;
                    break;
                case 12:
                    Pin.PinNum = 19;
                    break;
                case 13:
                    Pin.PinNum = 20;
                    break;
                case 14:
                    Pin.PinNum = 21;
                    break;
                case 15:
                    Pin.PinNum = 22;
                    break;
                case 16:
                    Pin.PinNum = 33;
                    break;
                case 17:
                    Pin.PinNum = 34;
                    break;
                case 18:
                    Pin.PinNum = 35;
                    break;
                case 19:
                    Pin.PinNum = 36;
                    break;
                case 20:
                    Pin.PinNum = 37;
                    break;
                case 21:
                    Pin.PinNum = 38;
                    break;
                case 22:
                    Pin.PinNum = 39;
                    break;
                case 23:
                    Pin.PinNum = 40;
                    break;
                case 24:
                    Pin.PinNum = 41;
                    break;
                case 25:
                    Pin.PinNum = 42;
                    break;
                case 26:
                    Pin.PinNum = 43;
                    break;
                case 27:
                    Pin.PinNum = 44;
                    break;
                case 28:
                    Pin.PinNum = 45;
                    break;
                case 29:
                    Pin.PinNum = 46;
                    break;
                case 30:
                    Pin.PinNum = 47;
                    break;
                case 31:
                    Pin.PinNum = 48;
                    break;
                case 32:
                    Pin.PinNum = 57;
                    break;
                case 33:
                    Pin.PinNum = 58;
                    break;
                case 34:
                    Pin.PinNum = 59;
                    break;
                case 35:
                    Pin.PinNum = 60;
                    break;
                case 36:
                    Pin.PinNum = 61;
                    break;
                case 37:
                    Pin.PinNum = 62;
                    break;
                case 38:
                    Pin.PinNum = 63;
                    break;
                case 39:
                    Pin.PinNum = 64;
                    break;
                case 40:
                    Pin.PinNum = 65;
                    break;
                case 41:
                    Pin.PinNum = 66;
                    break;
                case 42:
                    Pin.PinNum = 67;
                    break;
                case 43:
                    Pin.PinNum = 68;
                    break;
                case 44:
                    Pin.PinNum = 69;
                    break;
                case 45:
                    Pin.PinNum = 70;
                    break;
                case 46:
                    Pin.PinNum = 71;
                    break;
                case 47:
                    Pin.PinNum = 72;
                    break;
                case 48:
                    Pin.PinNum = 83;
                    break;
                case 49:
                    Pin.PinNum = 84;
                    break;
                case 50:
                    Pin.PinNum = 85;
                    break;
                case 51:
                    Pin.PinNum = 86;
                    break;
                case 52:
                    Pin.PinNum = 87;
                    break;
                case 53:
                    Pin.PinNum = 88;
                    break;
                case 54:
                    Pin.PinNum = 89;
                    break;
                case 55:
                    Pin.PinNum = 90;
                    break;
                case 56:
                    Pin.PinNum = 91;
                    break;
                case 57:
                    Pin.PinNum = 92;
                    break;
                case 58:
                    Pin.PinNum = 93;
                    break;
                case 59:
                    Pin.PinNum = 94;
                    break;
                case 60:
                    Pin.PinNum = 95;
                    break;
                case 61:
                    Pin.PinNum = 96;
                    break;
                case 62:
                    Pin.PinNum = 97;
                    break;
                case 63:
                    Pin.PinNum = 98;
                    break;
            }
        }
    }

    public class Electric_ADAM3955_Pin
    {
        /// <summary>
        /// The lookups leave a pin untouched when they have no case for its input, so these
        /// defaults are what a caller then sees: a fresh pin reads TBNum 3, PinNum 0.
        /// </summary>
        public int TBNum = 3;
        public int PinNum = 0;
    }

    public class Electric_ADAM39100_Pin
    {
        /// <summary>
        /// A pin not yet passed to the lookup reports IsDI as true.
        /// </summary>
        public bool IsDI = true;
        public int PinNum = 0;
    }

    public class Electric_ADAM3952_Pin
    {
        public bool IsXY = true;
        public int PinNum = 0;
    }
}
