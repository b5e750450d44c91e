/*
 * Turns cut files into OneCutData point paths and measures them. ReadDxfFile opens a DXF drawing
 * through DXF_AUTOCAD, and CreatePath samples its lines and arcs into point lists. ReadJsmgFile
 * and ReadMarkFile split a text file on '*' and pass the pieces to their parsers. All three
 * readers then run corner detection, GetBoundRect and the later processing steps, and fill olddata
 * through copy partway through. The readers share the class's static state (onedata, m_FileName,
 * the LineList, ArcList and PathList collections, and the m_bFileLoadSuc flag that LoadDXFFile
 * sets and CreatePath requires), so each read overwrites the previous read's state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using log4net;
using log4net.Config;
namespace CutControl
{
    partial class FileReader
    {
        /// <summary>
        /// Shows a message box with the file path once for every line of data that contains "M31",
        /// so a file with three such lines raises three boxes. The result is always true and the
        /// data is left unchanged.
        /// </summary>
        private static bool GetPosData_GerberM31Test(string filepath, String[] data) {
            for (int i = 0; i < data.Length; i++) {
                if (data[i].Contains("M31")) {
                    MessageBox.Show(filepath);
                }
            }
            return true;
        }

        /// <summary>
        /// Joins neighbouring point lists within each locus when the end of one lies within 0.1001
        /// of the start of the next. A pair is considered only when the tail is ICutpos, the head
        /// is ICutpos, or both are Locuspos. In every merge the ICutpos point of the pair survives.
        /// Example: an ICutpos tail at (10,10) and a head at (10.05,10) are 0.05 apart, so the head
        /// is removed and the rest of the next list is appended.
        /// </summary>
        private static void RecognizeIKnife(OneCutData datasave) {
            LocusPos last_Pos;
            LocusPos next_Head_Pos;
            OnePosList last_Pos_List;
            OnePosList next_Pos_List;
            // Merge threshold, compared with the plain Euclidean distance between the tail point
            // and the head point.
            double minDisIKnife = 0.1001;
            double maxDisIKnife = 11;

            for (int iLoc = 0; iLoc < datasave.LocusList.Count; iLoc++) {
                // Stops one short of the end because each step looks at list i and list i+1. The
                // bound is re-read on every pass, so removing a list shortens the loop.
                for (int i = 0; i < datasave.LocusList[iLoc].PosList.Count - 1; i++) {
                    last_Pos_List = datasave.LocusList[iLoc].PosList[i];
                    next_Pos_List = datasave.LocusList[iLoc].PosList[i + 1];
                    // Empty point lists are never merged or removed; they only break the chain
                    // between their neighbours.
                    if (last_Pos_List.PosList.Count >= 1 && next_Pos_List.PosList.Count >= 1) {
                        int last_count = last_Pos_List.PosList.Count;
                        last_Pos = last_Pos_List.PosList[last_count - 1];
                        next_Head_Pos = next_Pos_List.PosList[0];
                        if (last_Pos.Pointtype == PointType.ICutpos) {
                            double DX = last_Pos.Pos.X - next_Head_Pos.Pos.X;
                            double DY = last_Pos.Pos.Y - next_Head_Pos.Pos.Y;
                            double mod = DX * DX + DY * DY;

                            // An overflowing or NaN squared distance becomes 1, which gives a
                            // distance of 1, above the threshold, so those points are left apart.
                            if (double.IsInfinity(mod) || double.IsNaN(mod))
                                mod = 1;
                            if (mod < 0) mod = 0;

                            double ddd = System.Math.Sqrt(mod);
                            if (ddd < minDisIKnife) {
                                next_Pos_List.PosList.RemoveAt(0);
                                last_Pos_List.PosList.AddRange(next_Pos_List.PosList);
                                datasave.LocusList[iLoc].PosList.Remove(next_Pos_List);
                                // Stepping i back makes the loop compare the grown list with its
                                // new follower, so a run of several close lists collapses into
                                // one.
                                i--;
                                continue;
                            }
                        }
                        else if (next_Head_Pos.Pointtype == PointType.ICutpos) {
                            double DX = last_Pos.Pos.X - next_Head_Pos.Pos.X;
                            double DY = last_Pos.Pos.Y - next_Head_Pos.Pos.Y;

                            double mod = DX * DX + DY * DY;

                            if (double.IsInfinity(mod) || double.IsNaN(mod))
                                mod = 1;
                            if (mod < 0) mod = 0;

                            double ddd = System.Math.Sqrt(mod);
                            if (ddd < minDisIKnife) {
                                last_Pos_List.PosList.RemoveAt(last_Pos_List.PosList.Count - 1);
                                last_Pos_List.PosList.AddRange(next_Pos_List.PosList);
                                datasave.LocusList[iLoc].PosList.Remove(next_Pos_List);
                                i--;
                                continue;
                            }
                        }
                        else if (next_Head_Pos.Pointtype == PointType.Locuspos && last_Pos.Pointtype == PointType.Locuspos) {
                            double DX = last_Pos.Pos.X - next_Head_Pos.Pos.X;
                            double DY = last_Pos.Pos.Y - next_Head_Pos.Pos.Y;
                            double mod = DX * DX + DY * DY;

                            if (double.IsInfinity(mod) || double.IsNaN(mod))
                                mod = 1;
                            if (mod < 0) mod = 0;

                            double ddd = System.Math.Sqrt(mod);
                            if (ddd < minDisIKnife) {
                                last_Pos_List.PosList.RemoveAt(last_Pos_List.PosList.Count - 1);
                                last_Pos_List.PosList.AddRange(next_Pos_List.PosList);
                                datasave.LocusList[iLoc].PosList.Remove(next_Pos_List);
                                i--;
                                continue;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Accepts an optional leading minus followed by ASCII digits only. "-12" and "7" pass;
        /// "-", "1.5", "+3" and " 4" fail. An empty string passes because the loop never runs.
        /// </summary>
        private static bool IsNum(string Str) {
            for (int i = 0; i < Str.Length; i++) {
                if (i == 0) {
                    if (Str[i] == '-') {
                        if (Str.Length == 1) return false;
                    }
                    else {
                        if (Str[i] < '0' || Str[i] > '9') return false;
                    }
                }
                else {
                    if (Str[i] < '0' || Str[i] > '9') return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a DXF file into the shared static onedata and returns it, or returns null when a
        /// bounding check fails. olddata is replaced with a new object first, so the caller always
        /// gets a fresh instance, even on failure. It is filled by copy after start positions are
        /// found and before curve processing.
        /// </summary>
        public static OneCutData ReadDxfFile(string filepath, string filename,ref OneCutData olddata) {
            olddata = new OneCutData();
            onedata = new OneCutData();
            m_FileName = filename;
            string FileName = "", Exten = "";
            // The returned load code is not checked here; CreatePath reads the m_bFileLoadSuc flag
            // set by this call instead.
            LoadDXFFile(filepath);      //Read file
            // CreatePath assigns a new OneCutData through the ref, so this call replaces the
            // object created above.
            CreatePath(0, ref onedata); //Caculate data according read data;
            GetCorner(onedata);
            GetCorner_Old(onedata);
            // This first bounding check rejects a drawing with any locus wider or taller than the
            // machine limits, before start positions and olddata are produced.
            if (!GetBoundRect(onedata))
            {
                return null;
            }
            GetCorner(onedata);
            GetStartPos(onedata);
            // olddata is filled at this point, before Curve, dealGuoQie and dealQuLv run on
            // onedata.
            copy(onedata,olddata);
            // Both branches recompute corners and bounds; only the spline branch runs Curve first.
            if (MachineParaList.IsUseSplineCal)
            {
                Curve(onedata);
                GetCorner(onedata);
                if (!GetBoundRect(onedata))
                {
                    return null;
                }
            }
            else
            {
                GetCorner(onedata);
                if (!GetBoundRect(onedata))
                {
                    return null;
                }
            }
            // Runs only after the final bounding check passes.
            dealGuoQie(onedata);
            dealQuLv(onedata);
            return onedata;
        }
        /// <summary>
        /// Load DXF file
        /// </summary>
        /// <param name="dxfFilePath">
        /// File path
        /// </param >
        /// <returns>
        /// Return the load result code
        /// </returns>
        private static int LoadDXFFile(string dxfFilePath)
        {
            //Reset data
            LineList.Clear();
            // Clearing these shared lists, together with LineList above, keeps entities from an
            // earlier file out of this load.
            ArcList.Clear();
            PathList.Clear();
            //Load File
            DXF_AUTOCAD_ERRORCODE LoadingVerify = DXF_AUTOCAD.AtOpenDXF(dxfFilePath, CutParaList.DXFScale, 1, 60);
            if (LoadingVerify == DXF_AUTOCAD_ERRORCODE.SUCCESS)
            {
                m_bFileLoadSuc = true;
            }
            else
            {
                m_bFileLoadSuc = false;
            }
            // Returns the library's error code as an int; SUCCESS is the only value that sets the
            // flag.
            return (int)LoadingVerify;
        }
        /// <summary>
        /// Translate the locus 
        /// </summary>
        /// <param name="idirection">
        /// Layer
        /// </param >
        /// <returns>
        /// Return error code
        /// </returns>
        private static int CreatePath(int idirection, ref OneCutData onedata)
        {
            // The switch picks a scale for the machine unit and sets CurUnit on the incoming
            // object. Bili is then forced to 1, so DXF coordinates pass through at the scale
            // DXF_AUTOCAD returns them.
            double Bili = 10;
            switch (MachineParaList.CutDataUnit)
            {
                case CutDataUnit_Enum.MM_10:
                    Bili = 0.1;
                    onedata.CurUnit = CutDataUnit_Enum.MM_10;
                    break;
                case CutDataUnit_Enum.Inch_10:
                    Bili = 0.254;
                    onedata.CurUnit = CutDataUnit_Enum.Inch_10;
                    break;
                case CutDataUnit_Enum.MM_100:
                    Bili = 0.01;
                    onedata.CurUnit = CutDataUnit_Enum.MM_100;
                    break;
                case CutDataUnit_Enum.Inch_100:
                    Bili = 0.0254;
                    onedata.CurUnit = CutDataUnit_Enum.Inch_100;
                    break;
            }
            Bili = 1;
            // From here the method builds into a fresh object, which the ref hands back to the
            // caller.
            onedata = new OneCutData();
            LocusPos pos;
            int ERRORCODE = 0;
            // Without a successful LoadDXFFile, the user is told and 100 is returned, leaving the
            // new empty object in place.
            if (!m_bFileLoadSuc)
            {
                MessageBox.Show(Language.New_ShowMsg_Error_NotLoadFile);
                return 100;
            }
            //Get locus count
            DXF_AUTOCAD.AtGetLocusCount(ref m_iPathNum);
            FileReader.LINE line = new FileReader.LINE();
            FileReader.ARC arc = new FileReader.ARC();
            FileReader.PATH path = new FileReader.PATH();

            double Start_X = 0, Start_Y = 0;
            double End_X = 0, End_Y = 0;
            double Start_Z = 0, End_Z = 0;
            double Line_Ext = 0;

            double Start_SX = 0, Start_SY = 0, Start_SZ = 0;

            double Start_EX = 0, Start_EY = 0;

            double Start_Start_X = 0, Start_Start_Y = 0;
            double Start_End_X = 0, Start_End_Y = 0;

            double Start_R = 0;

            double Start_Sangle = 0;
            double Start_Eangle = 0;
            int moveDir = 0;
            int xCount = 0;

            // Loci are numbered in read order, starting at 1.
            int LocusNumber = 1;

            //Read locus element
            for (int j = 0; j < m_iPathNum; j++)
            {
                //Start a new locus
                OneLocus onelocus = new OneLocus();
                //Start a new line
                OnePosList onePosList = new OnePosList();
                // Each DXF locus becomes one OneLocus holding a single point list; all its line
                // and arc samples go into that list in element order.
                onedata.LocusList.Add(onelocus);
                onelocus.SerialNum = LocusNumber;
                LocusNumber++;
                onelocus.PosList.Add(onePosList);
                //Get one locus element count
                DXF_AUTOCAD.AtGetSampleCount(ref m_iElementNum, j);
                //Read  element
                for (int i = 0; i < m_iElementNum; i++)
                {
                    int type = 0;
                    // Each element's type is read first. Only LINE, POINT and ARC are handled; any
                    // other type adds nothing to the locus.
                    DXF_AUTOCAD.AtGetType(ref type, idirection, j, i);
                    switch (type)
                    {
                        case (int)DXF_AUTOCAD_TYPE.LINE:
                            DXF_AUTOCAD.AtGetLine(ref Start_X, ref Start_Y, ref Start_Z, ref End_X, ref End_Y,ref End_Z, ref Line_Ext, idirection, j, i);
                            // Only the first element contributes its start point. Later lines add
                            // just their end point, since each element is taken to begin where the
                            // previous one ended.
                            if (i == 0)
                            {
                                //填充第一个点位
                                pos = new LocusPos();
                                pos.Pos.X = Start_X * Bili;
                                pos.Pos.Y = Start_Y * Bili;
                                onePosList.PosList.Add(pos);

                                pos = new LocusPos();
                                pos.Pos.X = End_X * Bili;
                                pos.Pos.Y = End_Y * Bili;
                                if (onePosList.PosList.Count > 0)
                                {
                                    double X_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.X;
                                    double Y_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.Y;
                                    double X_DIS = Math.Abs(pos.Pos.X - X_value);
                                    double Y_DIS = Math.Abs(pos.Pos.Y - Y_value);
                                    // A point is dropped only when it is under 0.01 from the last
                                    // stored point on both axes. After (0,0), the point
                                    // (0.005,0.02) is kept because Y moved by 0.02.
                                    if (X_DIS >= 0.01 || Y_DIS >= 0.01)
                                        onePosList.PosList.Add(pos);
                                    else { }
                                }
                                else
                                    onePosList.PosList.Add(pos);
                            }
                            else
                            {
                                //填充点位数据
                                pos = new LocusPos();
                                pos.Pos.X = End_X * Bili;
                                pos.Pos.Y = End_Y * Bili;
                                if (onePosList.PosList.Count > 0)
                                {
                                    double X_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.X;
                                    double Y_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.Y;
                                    double X_DIS = Math.Abs(pos.Pos.X - X_value);
                                    double Y_DIS = Math.Abs(pos.Pos.Y - Y_value);
                                    if (X_DIS >= 0.01 || Y_DIS >= 0.01)
                                        onePosList.PosList.Add(pos);
                                    else { }
                                }
                                else
                                    onePosList.PosList.Add(pos);
                            }
                            break;
                        // DXF points do not join the path; they are stored as punch positions on
                        // the locus.
                        case (int)DXF_AUTOCAD_TYPE.POINT:
                            DXF_AUTOCAD.AtGetPoint(ref Start_X, ref Start_Y, ref Start_Z,  idirection, j, i);
                            PunchPos pPos = new PunchPos();
                            pPos.Pos.X = Start_X * Bili;
                            pPos.Pos.Y = Start_Y * Bili;
                            onelocus.PolePosList.Add(pPos);
                            break;
                        case (int)DXF_AUTOCAD_TYPE.ARC:
                            DXF_AUTOCAD.AtGetArc(ref Start_SX, ref Start_SY, ref Start_SZ, ref Start_EX,
                            ref Start_Start_X, ref Start_Start_Y, ref Start_EY, ref Start_End_X, ref Start_End_Y,
                            ref Start_R, ref moveDir, ref Start_Sangle, ref Start_Eangle, ref xCount, idirection, j, i);
                            arc.CenterX = Start_SX * Bili;
                            arc.CenterY = Start_SY * Bili;
                            arc.CenterZ = Start_SZ * Bili;
                            // The radius is taken from Start_EX, as returned by AtGetArc.
                            arc.Radiu = Start_EX * Bili;
                            arc.Start_X = Start_Start_X * Bili;
                            arc.Start_Y = Start_Start_Y * Bili;
                            arc.End_X = Start_End_X * Bili;
                            arc.End_Y = Start_End_Y * Bili;
                            arc.MoveDirection = moveDir;
                            arc.SAngle = Start_Sangle;
                            arc.EAngle = Start_Eangle;
                            ArcList.Add(arc);
                            // Arcs are sampled in 1-degree steps from the start angle towards the
                            // end angle. Each point is the center plus the radius times the cosine
                            // and sine of the angle, in degrees.
                            if (moveDir == CW)
                            {                        
                                // For a clockwise arc, the end angle is moved below the start so
                                // the loop can count down. Start 10 and end 350 becomes end -10,
                                // which samples 10, 9, …, -9 and then the exact end at -10.
                                if(Start_Eangle>Start_Sangle)Start_Eangle-=360;
                                 bool haveFirst = false;
                                for (double angle = Start_Sangle; angle > Start_Eangle; angle--)
                                {
                                    // An arc that opens the locus has nothing before it, so its
                                    // first sample goes in without the distance test.
                                    if(i==0&&haveFirst==false)
                                    {
                                        pos = new LocusPos();
                                        pos.Pos.X = (Start_EX * Math.Cos(angle / 180 * Math.PI) + Start_SX) * Bili;
                                        pos.Pos.Y = (Start_EX * Math.Sin(angle / 180 * Math.PI) + Start_SY) * Bili;
                                        onePosList.PosList.Add(pos);
                                        haveFirst = true;
                                    }
                                    else
                                    {
                                        pos = new LocusPos();
                                        pos.Pos.X = (Start_EX * Math.Cos(angle / 180 * Math.PI) + Start_SX) * Bili;
                                        pos.Pos.Y = (Start_EX * Math.Sin(angle / 180 * Math.PI) + Start_SY) * Bili;
                                        if (onePosList.PosList.Count > 0)
                                        {
                                            double X_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.X;
                                            double Y_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.Y;
                                            double X_DIS = Math.Abs(pos.Pos.X - X_value);
                                            double Y_DIS = Math.Abs(pos.Pos.Y - Y_value);
                                            // Arc samples use a coarser gap of 0.1 than lines do;
                                            // a sample within 0.1 of the last point on both axes
                                            // is skipped.
                                            if (X_DIS >= 0.1 || Y_DIS >= 0.1)
                                                onePosList.PosList.Add(pos);
                                            else { }
                                        }
                                        else
                                            onePosList.PosList.Add(pos);
                                    }
                                }

                                   // The exact end angle is always sampled, since the loop stops
                                   // before reaching it. When the start and end angles are equal,
                                   // this is the only point of the arc.
                                   pos = new LocusPos();
                                //填充最后一个PO
                                pos.Pos.X = (Start_EX * Math.Cos(Start_Eangle / 180 * Math.PI) + Start_SX) * Bili;
                                pos.Pos.Y = (Start_EX * Math.Sin(Start_Eangle / 180 * Math.PI) + Start_SY) * Bili;

                                if (onePosList.PosList.Count > 0)
                                {
                                    double X_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.X;
                                    double Y_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.Y;
                                    double X_DIS = Math.Abs(pos.Pos.X - X_value);
                                    double Y_DIS = Math.Abs(pos.Pos.Y - Y_value);
                                    if (X_DIS >= 0.1 || Y_DIS >= 0.1)
                                        onePosList.PosList.Add(pos);
                                    else { }
                                }
                                else
                                    onePosList.PosList.Add(pos);
                            }
                            else
                            {
                                // Counter-clockwise arcs count up instead. Start 350 and end 10
                                // becomes end 370, which samples 350 to 369 and then the end at
                                // 370.
                                if (Start_Eangle < Start_Sangle) Start_Eangle += 360;
                                bool haveFirst = false;
                                for (double angle = Start_Sangle; angle < Start_Eangle; angle++)
                                {
                                    if (i == 1 && haveFirst == false)
                                    {
                                        pos = new LocusPos();
                                        pos.Pos.X = (Start_EX * Math.Cos(angle / 180 * Math.PI) + Start_SX) * Bili;
                                        pos.Pos.Y = (Start_EX * Math.Sin(angle / 180 * Math.PI) + Start_SY) * Bili;
                                        onePosList.PosList.Add(pos);
                                        haveFirst = true;
                                    }
                                    else
                                    {
                                        pos = new LocusPos();
                                        pos.Pos.X = (Start_EX * Math.Cos(angle / 180 * Math.PI) + Start_SX) * Bili;
                                        pos.Pos.Y = (Start_EX * Math.Sin(angle / 180 * Math.PI) + Start_SY) * Bili;
                                        if (onePosList.PosList.Count > 0)
                                        {
                                            double X_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.X;
                                            double Y_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.Y;
                                            double X_DIS = Math.Abs(pos.Pos.X - X_value);
                                            double Y_DIS = Math.Abs(pos.Pos.Y - Y_value);
                                            if (X_DIS >= 0.1 || Y_DIS >= 0.1)
                                                onePosList.PosList.Add(pos);
                                            else { }
                                        }
                                        else
                                            onePosList.PosList.Add(pos);
                                    }
                                }

                                pos = new LocusPos();
                                //填充最后一个PO
                                pos.Pos.X = (Start_EX * Math.Cos(Start_Eangle / 180 * Math.PI) + Start_SX) * Bili;
                                pos.Pos.Y = (Start_EX * Math.Sin(Start_Eangle / 180 * Math.PI) + Start_SY) * Bili;
                                if (onePosList.PosList.Count > 0)
                                {
                                    double X_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.X;
                                    double Y_value = onePosList.PosList[onePosList.PosList.Count - 1].Pos.Y;
                                    double X_DIS = Math.Abs(pos.Pos.X - X_value);
                                    double Y_DIS = Math.Abs(pos.Pos.Y - Y_value);
                                    if (X_DIS >= 0.1 || Y_DIS >= 0.1)
                                        onePosList.PosList.Add(pos);
                                    else { }
                                }
                                else
                                    onePosList.PosList.Add(pos);
                                break;
                            }
                            break;
                    }
                }
            }
            // Zero on every path that reads the file.
            return ERRORCODE;
        }
        /// <summary>
        /// Returns the direction of the vector from (sx,sy) to (ex,ey) in degrees, from 0 up to but
        /// not including 360. Vectors along an axis are handled separately to avoid dividing by
        /// zero, and coincident points give 270. Example: (0,0) to (1,-1) gives an arctangent of
        /// -45, raised to 315.
        /// </summary>
        private static double  CaculateAngel(double sx, double sy, double ex, double ey)
        {
            double angle;
            POINT m;
            m.X = ex - sx;
            m.Y = ey - sy;
            if (m.X == 0)
            {
                if (m.Y > 0)
                {
                    angle = PI / 2;
                }
                else
                {
                    angle = PI * 3 / 2;
                }
            }
            else if (m.Y == 0)
            {
                if (m.X > 0)
                {
                    angle = 0;
                }
                else
                {
                    angle = PI;
                }
            }
            else
            {
                if (m.X > 0)
                {
                    angle = System.Math.Atan(m.Y / m.X);
                    if (angle < 0)
                    {
                        angle = 2 * PI + angle;
                    }
                }
                else
                {
                    // For a negative X, adding PI to the arctangent places the angle in the second
                    // or third quadrant: (0,0) to (-1,-1) gives 180 + 45 = 225.
                    angle = PI + System.Math.Atan(m.Y / m.X);
                }
            }
            return angle * 180 / PI;
        }

        /// <summary>
        /// Reads a text file whose records are separated by '*', parses it with GetPosData_Jsmg,
        /// and runs the same chain of steps as ReadMarkFile. Returns null, after setting the
        /// read-failed warning, when parsing fails or yields no locus; it also returns null when a
        /// bounding check fails. Both objects get the file name and path, and olddata is filled by
        /// copy before spline processing.
        /// </summary>
        public static OneCutData ReadJsmgFile(string filepath, string filename,ref OneCutData olddata)
        {
            onedata = new OneCutData();
            olddata = new OneCutData();
            m_FileName = filename;
            olddata.FileName = filename;
            olddata.FilePath = filepath;
            onedata.FileName = filename;
            onedata.FilePath = filepath;
            string FileName = "", Exten = "";
            //获取string型数据文本
            adtoCommon.FileHelper.GetFileContent(filepath, ref FileName, ref Exten);
            String[] lineString = adtoCommon.StringHelper.SplitString(FileName, '*');
            
            if (!GetPosData_Jsmg(onedata, lineString) || onedata.LocusList.Count == 0)
            {
                Global.curInfoWarn = InfoWarn.Msg_ReadMarkFailed;
                return null;
            }
            // The unit is fixed to MM_10 for this format, after parsing and before any geometry
            // step.
            onedata.CurUnit = CutDataUnit_Enum.MM_10;
            GetCorner(onedata);
            // romoveBoLangWen runs between GetCorner and GetCorner_Old, so corner data exists for
            // it and GetCorner_Old sees its result.
            romoveBoLangWen(onedata);
            GetCorner_Old(onedata);
            if (!GetBoundRect(onedata)) {
                return null;
            }
            // ShiBieNeiBuXian and ShiBieBiaoJiXian_ShiZi run after the first bounds pass, so
            // per-locus boxes and areas are already set.
            ShiBieNeiBuXian(onedata);
            ShiBieBiaoJiXian_ShiZi(onedata);
            copy(onedata, olddata);
            // Unlike the DXF reader, there is no else branch: without spline calculation, the
            // bounds from the earlier check stand.
            if (MachineParaList.IsUseSplineCal)
            {
                Spline(onedata);
                GetCorner(onedata);
                Curve(onedata);
                GetCorner(onedata);
                if (!GetBoundRect(onedata))
                {
                    return null;
                }
            }
            dealGuoQie(onedata);
            dealQuLv(onedata);
            // The horizontal test flag wins when both flags are set; only one mirror is applied.
            if (CutCtrl.ShuiPingDuiChenTest)
                duiChen_H(onedata);
            else if(CutCtrl.ChuiZhiDuiChenTest)
                duiChen_V(onedata);
            return onedata;
        }

        /// <summary>
        /// Follows the same steps as ReadJsmgFile but parses the '*'-separated records with
        /// GetPosData_Mark. Failure sets the same read-failed warning and returns null.
        /// </summary>
        public static OneCutData ReadMarkFile(string filepath, string filename, ref OneCutData olddata)
        {
            onedata = new OneCutData();
            olddata = new OneCutData();
            m_FileName = filename;
            olddata.FileName = filename;
            olddata.FilePath = filepath;
            onedata.FileName = filename;
            onedata.FilePath = filepath;
            string FileName = "", Exten = "";
            //获取string型数据文本
            adtoCommon.FileHelper.GetFileContent(filepath, ref FileName, ref Exten);
            String[] lineString = adtoCommon.StringHelper.SplitString(FileName, '*');
            
            if (!GetPosData_Mark(onedata, lineString) || onedata.LocusList.Count == 0)
            {
                Global.curInfoWarn = InfoWarn.Msg_ReadMarkFailed;
                return null;
            }
            onedata.CurUnit = CutDataUnit_Enum.MM_10;
            GetCorner(onedata);
            romoveBoLangWen(onedata);
            GetCorner_Old(onedata);
            if (!GetBoundRect(onedata))
            {
                return null;
            }
            ShiBieNeiBuXian(onedata);
            ShiBieBiaoJiXian_ShiZi(onedata);
            copy(onedata, olddata);
            if (MachineParaList.IsUseSplineCal)
            {
                Spline(onedata);
                GetCorner(onedata);
                Curve(onedata);
                GetCorner(onedata);
                if (!GetBoundRect(onedata))
                {
                    return null;
                }
            }
            dealGuoQie(onedata);
            dealQuLv(onedata);
            if (CutCtrl.ShuiPingDuiChenTest)
                duiChen_H(onedata);
            else if (CutCtrl.ChuiZhiDuiChenTest)
                duiChen_V(onedata);
            return onedata;
        }

        /// <summary>
        /// Fills each locus's Area and its B_Rect with a bounding box and path length. Then fills
        /// the whole data's B_Rect with the box over all loci and over non-outline residual cloth
        /// lines, plus the summed length. Returns false for null data, and returns false as soon as
        /// one locus exceeds the machine's X or Y cut size, after setting the matching warning;
        /// later loci and data.B_Rect are then left unchanged.
        /// </summary>
        public static bool GetBoundRect(OneCutData data)
        {
            // Sentinels far outside normal coordinates, so the first real value replaces them in
            // the min and max comparisons.
            double minX = 100000000;
            double minY = 100000000;
            double maxX = -100000000;
            double maxY = -100000000;

            double Circumference = 0;

            double minLX = 100000000;
            double minLY = 100000000;
            double maxLX = -100000000;
            double maxLY = -100000000;

            double LCircumference = 0;

            bool isAssigned = false;
            bool isLAssigned = false;
            if (data == null)
                   return false;
            // With no loci, the boxes start at zero, so an empty data set gets a zero rectangle
            // unless residual cloth lines widen it.
            if (data.LocusList.Count == 0)
            {
                minX = 0;
                minY = 0;
                maxX = 0;
                maxY = 0;
                minLX = 0;
                minLY = 0;
                maxLX = 0;
                maxLY = 0;
            }

            for (int j = 0; j < data.LocusList.Count; j++)
            {
                LCircumference = 0;
                isLAssigned = false;
               
                // A locus is skipped only when it has no path points and no pole points, and check
                // points are both enabled and empty.
                if (data.LocusList[j].PosList.Count == 0 && data.LocusList[j].PolePosList.Count == 0
                    && CutParaList.IsUseChecksPikesPos && data.LocusList[j].ChecksPikesPosList.Count == 0)
                    continue;
                //计算面积
                double Area = 0;
                // Shoelace formula: each point's Y times the X of its predecessor minus the X of
                // its successor, wrapping at both ends. The square (0,0),(1,0),(1,1),(0,1) gives
                // 0+0+1+1 = 2, so the area is 1. Point lists with fewer than three points add
                // nothing.
                for (int i = 0; i < data.LocusList[j].PosList.Count; i++)
                {
                    for (int m = 0; m < data.LocusList[j].PosList[i].PosList.Count; m++)
                    {
                        int pointNum = data.LocusList[j].PosList[i].PosList.Count;
                        if (pointNum < 3)
                        {
                            break;
                        }
                        if (m == 0)
                        {
                            double area = data.LocusList[j].PosList[i].PosList[m].Pos.Y * ((data.LocusList[j].PosList[i].PosList[pointNum - 1].Pos.X) - (data.LocusList[j].PosList[i].PosList[1].Pos.X));
                            Area = Area + area;
                        }
                        else
                        {
                            double area = data.LocusList[j].PosList[i].PosList[m].Pos.Y * ((data.LocusList[j].PosList[i].PosList[m - 1].Pos.X) - (data.LocusList[j].PosList[i].PosList[(m + 1) % (pointNum)].Pos.X));
                            Area = Area + area;
                        }
                    }
                }

                // Signed sums from all point lists of the locus are added before taking the
                // absolute value, so lists drawn in opposite directions partly cancel.
                data.LocusList[j].Area = Math.Abs(Area / 2);
               
                //计算最大值与最小值
                for (int i = 0; i < data.LocusList[j].PosList.Count; i++)
                {
                    for (int m = 0; m < data.LocusList[j].PosList[i].PosList.Count; m++)
                    {
                        // The very first point of the first locus seeds the overall box and sets
                        // isAssigned.
                        if (j == 0 && i == 0 && m == 0)
                        {
                            isAssigned = true;
                            minX = data.LocusList[j].PosList[i].PosList[m].Pos.X;
                            minY = data.LocusList[j].PosList[i].PosList[m].Pos.Y;
                            maxX = data.LocusList[j].PosList[i].PosList[m].Pos.X;
                            maxY = data.LocusList[j].PosList[i].PosList[m].Pos.Y;
                        }
                        // The first point of the locus's first point list seeds that locus's box.
                        if (i == 0 && m == 0)
                        {
                            isLAssigned = true;
                            minLX = data.LocusList[j].PosList[i].PosList[m].Pos.X;
                            minLY = data.LocusList[j].PosList[i].PosList[m].Pos.Y;
                            maxLX = data.LocusList[j].PosList[i].PosList[m].Pos.X;
                            maxLY = data.LocusList[j].PosList[i].PosList[m].Pos.Y;
                        }
                        minX = minX < data.LocusList[j].PosList[i].PosList[m].Pos.X ? minX : data.LocusList[j].PosList[i].PosList[m].Pos.X;
                        minY = minY < data.LocusList[j].PosList[i].PosList[m].Pos.Y ? minY : data.LocusList[j].PosList[i].PosList[m].Pos.Y;
                        maxX = maxX > data.LocusList[j].PosList[i].PosList[m].Pos.X ? maxX : data.LocusList[j].PosList[i].PosList[m].Pos.X;
                        maxY = maxY > data.LocusList[j].PosList[i].PosList[m].Pos.Y ? maxY : data.LocusList[j].PosList[i].PosList[m].Pos.Y;

                        minLX = minLX < data.LocusList[j].PosList[i].PosList[m].Pos.X ? minLX : data.LocusList[j].PosList[i].PosList[m].Pos.X;
                        minLY = minLY < data.LocusList[j].PosList[i].PosList[m].Pos.Y ? minLY : data.LocusList[j].PosList[i].PosList[m].Pos.Y;
                        maxLX = maxLX > data.LocusList[j].PosList[i].PosList[m].Pos.X ? maxLX : data.LocusList[j].PosList[i].PosList[m].Pos.X;
                        maxLY = maxLY > data.LocusList[j].PosList[i].PosList[m].Pos.Y ? maxLY : data.LocusList[j].PosList[i].PosList[m].Pos.Y;

                        //计算周长
                        if (m < data.LocusList[j].PosList[i].PosList.Count - 1)
                        {
                            // Length adds each segment between consecutive points within a list.
                            // No closing segment back to the first point is added, and separate
                            // lists are not joined.
                            double LSX = data.LocusList[j].PosList[i].PosList[m].Pos.X;
                            double LSY = data.LocusList[j].PosList[i].PosList[m].Pos.Y;
                            double LEX = data.LocusList[j].PosList[i].PosList[m + 1].Pos.X;
                            double LEY = data.LocusList[j].PosList[i].PosList[m + 1].Pos.Y;

                            double mod = ((double)(LEX - LSX)) * ((double)(LEX - LSX)) + ((double)(LEY - LSY)) * ((double)(LEY - LSY));

                            // A NaN or overflowing squared length counts as zero length.
                            if (double.IsNaN(mod) || double.IsInfinity(mod) || mod < 0)
                                mod = 0;
                            LCircumference = LCircumference + System.Math.Sqrt(mod);
                            Circumference = Circumference + System.Math.Sqrt(mod);
                        }
                    }
                }
                // When enabled, check points widen both the locus box and the overall box. The
                // first check point seeds the overall box while isAssigned is still false, and
                // seeds the locus box while isLAssigned is false.
                if (CutParaList.IsUseChecksPikesPos)
                {
                    for (int m = 0; m < data.LocusList[j].ChecksPikesPosList.Count; m++)
                    {
                        if (m == 0 && !isAssigned)
                        {
                            isAssigned = true;
                            minX = data.LocusList[j].ChecksPikesPosList[m].X;
                            minY = data.LocusList[j].ChecksPikesPosList[m].Y;
                            maxX = data.LocusList[j].ChecksPikesPosList[m].X;
                            maxY = data.LocusList[j].ChecksPikesPosList[m].Y;
                        }
                        else
                        {
                            minX = minX < data.LocusList[j].ChecksPikesPosList[m].X ? minX : data.LocusList[j].ChecksPikesPosList[m].X;
                            minY = minY < data.LocusList[j].ChecksPikesPosList[m].Y ? minY : data.LocusList[j].ChecksPikesPosList[m].Y;
                            maxX = maxX > data.LocusList[j].ChecksPikesPosList[m].X ? maxX : data.LocusList[j].ChecksPikesPosList[m].X;
                            maxY = maxY > data.LocusList[j].ChecksPikesPosList[m].Y ? maxY : data.LocusList[j].ChecksPikesPosList[m].Y;
                        }
                        if (m == 0 && !isLAssigned)
                        {
                            isLAssigned = true;
                            minLX = data.LocusList[j].ChecksPikesPosList[m].X;
                            minLY = data.LocusList[j].ChecksPikesPosList[m].Y;
                            maxLX = data.LocusList[j].ChecksPikesPosList[m].X;
                            maxLY = data.LocusList[j].ChecksPikesPosList[m].Y;
                        }
                        else
                        {
                            minLX = minLX < data.LocusList[j].ChecksPikesPosList[m].X ? minLX : data.LocusList[j].ChecksPikesPosList[m].X;
                            minLY = minLY < data.LocusList[j].ChecksPikesPosList[m].Y ? minLY : data.LocusList[j].ChecksPikesPosList[m].Y;
                            maxLX = maxLX > data.LocusList[j].ChecksPikesPosList[m].X ? maxLX : data.LocusList[j].ChecksPikesPosList[m].X;
                            maxLY = maxLY > data.LocusList[j].ChecksPikesPosList[m].Y ? maxLY : data.LocusList[j].ChecksPikesPosList[m].Y;
                        }
                    }
                }
                
                // The stored width and height come from the locus box, which includes check points
                // when those are enabled.
                data.LocusList[j].B_Rect.MinX = minLX;
                data.LocusList[j].B_Rect.MinY = minLY;
                data.LocusList[j].B_Rect.MaxX = maxLX;
                data.LocusList[j].B_Rect.MaxY = maxLY;
                data.LocusList[j].B_Rect.Width_X = maxLX - minLX;
                data.LocusList[j].B_Rect.Height_Y = maxLY - minLY;
                data.LocusList[j].B_Rect.Circumference = LCircumference;
            
                // Pole points lying more than 2 units outside the locus box are removed: with MaxX
                // at 100, a pole at X 103 goes and one at 101.5 stays. i steps back after a
                // removal so the shifted next item is not skipped.
                for (int i = 0; i < data.LocusList[j].PolePosList.Count; i++)
                {
                    double pX = data.LocusList[j].PolePosList[i].Pos.X;
                    double pY = data.LocusList[j].PolePosList[i].Pos.Y;
                    if (pX < data.LocusList[j].B_Rect.MinX - 2 || pX > data.LocusList[j].B_Rect.MaxX + 2 || pY < data.LocusList[j].B_Rect.MinY - 2 || pY > data.LocusList[j].B_Rect.MaxY + 2)
                    {
                        data.LocusList[j].PolePosList.RemoveAt(i);
                        i--;
                    }
                }

                // The limit applies per locus, after pole filtering, and stops at the first locus
                // that is too wide or too tall.
                if (maxLX - minLX > MachineParaList.ThisMacCanCutPosMax_X)
                {
                    Global.curInfoWarn = InfoWarn.Msg_LocusisToLong_X;
                    return false;
                }
                if (maxLY - minLY > MachineParaList.ThisMacCanCutPosMax_Y)
                {
                    Global.curInfoWarn = InfoWarn.Msg_LocusisToLong_Y;
                    return false;
                }
            }
            //ResidualCloth
            for (int i = 0; i < data.ResidualClothLineList.Count; i++)
            {
                // Outline residual cloth lines are left out. The others widen only the overall
                // box, by both endpoints, and never a locus box.
                if (data.ResidualClothLineList[i].IsOutLine)
                    continue;
                minX = minX < data.ResidualClothLineList[i].SX ? minX : data.ResidualClothLineList[i].SX;
                minY = minY < data.ResidualClothLineList[i].SY ? minY : data.ResidualClothLineList[i].SY;
                maxX = maxX > data.ResidualClothLineList[i].SX ? maxX : data.ResidualClothLineList[i].SX;
                maxY = maxY > data.ResidualClothLineList[i].SY ? maxY : data.ResidualClothLineList[i].SY;
                minX = minX < data.ResidualClothLineList[i].EX ? minX : data.ResidualClothLineList[i].EX;
                minY = minY < data.ResidualClothLineList[i].EY ? minY : data.ResidualClothLineList[i].EY;
                maxX = maxX > data.ResidualClothLineList[i].EX ? maxX : data.ResidualClothLineList[i].EX;
                maxY = maxY > data.ResidualClothLineList[i].EY ? maxY : data.ResidualClothLineList[i].EY;
            }
            data.B_Rect.MinX = minX;
            data.B_Rect.MinY = minY;
            data.B_Rect.MaxX = maxX;
            data.B_Rect.MaxY = maxY;
            data.B_Rect.Width_X = maxX - minX;
            data.B_Rect.Height_Y = maxY - minY;
            // Total length of all segments across every locus's point lists.
            data.B_Rect.Circumference = Circumference;
            return true;
        }

        /// <summary>
        /// Marks each point except the last of every point list as spline when its LineDis is below
        /// MachineParaList.IsLine_MinDis, and clears the mark otherwise. The last point keeps
        /// whatever IsSpline it had. LineDis must be filled before this is called, since it is only
        /// read here.
        /// </summary>
        public static void GetIsSpline(OneCutData data)
        {
            for (int j = 0; j < data.LocusList.Count; j++)
            {
                for (int i = 0; i < data.LocusList[j].PosList.Count; i++)
                {
                    for (int n = 0; n < data.LocusList[j].PosList[i].PosList.Count - 1; n++)
                    {
                        if (data.LocusList[j].PosList[i].PosList[n].LineDis < MachineParaList.IsLine_MinDis)
                        {
                            data.LocusList[j].PosList[i].PosList[n].IsSpline = true;
                        }
                        else
                        {
                            data.LocusList[j].PosList[i].PosList[n].IsSpline = false;
                        }
                    }
                }
            }
        }
    }
}
