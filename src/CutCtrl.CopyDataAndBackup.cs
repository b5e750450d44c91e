/*
 * Rotates a piece's geometry in place, makes field-by-field deep copies of cut data, runs a few
 * single-axis moves and stops, resets alarms and run status, and backs up or restores folders
 * under the application's startup directory. The rotation helpers take a precomputed cosine and
 * sine, so pieceRotate applies one pair to every coordinate of a piece in
 * CurFileData_AftAngleCorrect. The copy routines nest: CopyFileData and its two thread variants
 * call CopyLocusData for each locus, and CopyLocusData calls the per-point copiers. The thread
 * variants overwrite CurFileData_AftAngleCorrect and stop early once CurTask is no longer Cutting.
 * Alarm reset runs the hardware reset, the status reset and the axis resync in a fixed order. Each
 * backup and restore step goes through the recursive CopyFolder, which reports a failure by
 * setting Global.curInfo and FIleIOErrorIndex and returning false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CutControl
{
    public partial class CutCtrl
    {
        #region BoundRect

        /// <summary>
        /// Rotates one piece of CurFileData_AftAngleCorrect in place about (centerx, centery). The
        /// caller supplies anglecos and anglesin, and they must match angular, because the points
        /// are moved with the pair while angular is only added to AbsCorner. The piece's B_Rect,
        /// centerPos, JKouList and PenPList are not changed here.
        /// </summary>
        private void pieceRotate(int piece, double angular, double anglecos, double anglesin, double centerx, double centery)
        {
            for (int i = 0; i < CurFileData_AftAngleCorrect.LocusList[piece].PosList.Count; i++)
            {
                for (int j = 0; j < CurFileData_AftAngleCorrect.LocusList[piece].PosList[i].PosList.Count; j++)
                {
                    // Each point is moved, and its absolute corner angle is then shifted by the
                    // same angular amount, so it keeps pointing the same way relative to the
                    // rotated outline.
                    RotatePos(anglecos, anglesin, centerx, centery, ref CurFileData_AftAngleCorrect.LocusList[piece].PosList[i].PosList[j].Pos);
                    CurFileData_AftAngleCorrect.LocusList[piece].PosList[i].PosList[j].AbsCorner += angular;
                    // Only ICutpos points carry a meaningful IVUCutPos position, so that second
                    // position is rotated just for them.
                    if (CurFileData_AftAngleCorrect.LocusList[piece].PosList[i].PosList[j].Pointtype == PointType.ICutpos)
                    {
                        RotatePos(anglecos, anglesin, centerx, centery, ref CurFileData_AftAngleCorrect.LocusList[piece].PosList[i].PosList[j].IVUCutPos.Pos);
                    }
                }
            }
            // Pole positions are rotated with the same pair and centre, so they stay aligned with
            // the outline.
            for (int i = 0; i < CurFileData_AftAngleCorrect.LocusList[piece].PolePosList.Count; i++)
            {
                RotatePos(anglecos, anglesin, centerx, centery, ref CurFileData_AftAngleCorrect.LocusList[piece].PolePosList[i].Pos);
            }
            for (int i = 0; i < CurFileData_AftAngleCorrect.LocusList[piece].ChecksPikesPosList.Count; i++)
            {
                // The check-pike X and Y are copied into a local Point because RotatePos needs a
                // variable to pass by ref. The result is written back afterwards.
                Point pos = new Point();
                pos.X = CurFileData_AftAngleCorrect.LocusList[piece].ChecksPikesPosList[i].X;
                pos.Y = CurFileData_AftAngleCorrect.LocusList[piece].ChecksPikesPosList[i].Y;
                RotatePos(anglecos, anglesin, centerx, centery, ref pos);
                CurFileData_AftAngleCorrect.LocusList[piece].ChecksPikesPosList[i].X = pos.X;
                CurFileData_AftAngleCorrect.LocusList[piece].ChecksPikesPosList[i].Y = pos.Y;
            }
            // Both ends of each repeat line are rotated, so the segment turns as a whole.
            for (int i = 0; i < CurFileData_AftAngleCorrect.LocusList[piece].RLine.Count; i++)
            {
                RotatePos(anglecos, anglesin, centerx, centery, ref CurFileData_AftAngleCorrect.LocusList[piece].RLine[i].StartPos);
                RotatePos(anglecos, anglesin, centerx, centery, ref CurFileData_AftAngleCorrect.LocusList[piece].RLine[i].EndPos);
            }
        }

        /// <summary>
        /// Same rotation as RotatePos, but the angle is given in degrees and converted to radians
        /// inside. Cos and Sin are each evaluated twice per call.
        /// </summary>
        private void RotatePosOld(double angle, double CenPosX, double CenPosY, ref Point pos)
        {
            double corx = pos.X - CenPosX;
            double cory = pos.Y - CenPosY;
            pos.X = (corx * Math.Cos((angle * Math.PI) / 180.0) - cory * Math.Sin((angle * Math.PI) / 180.0)) + CenPosX;
            pos.Y = (corx * Math.Sin((angle * Math.PI) / 180.0) + cory * Math.Cos((angle * Math.PI) / 180.0)) + CenPosY;
        }

        /// <summary>
        /// Degree-based variant for separate x and y variables; both are updated through ref.
        /// </summary>
        private void RotatePosOld(double angle, double CenPosX, double CenPosY, ref double posx, ref double posy)
        {
            double corx = posx - CenPosX;
            double cory = posy - CenPosY;
            posx = (corx * Math.Cos((angle * Math.PI) / 180.0) - cory * Math.Sin((angle * Math.PI) / 180.0)) + CenPosX;
            posy = (corx * Math.Sin((angle * Math.PI) / 180.0) + cory * Math.Cos((angle * Math.PI) / 180.0)) + CenPosY;
        }

        /// <summary>
        /// Standard 2D rotation about a centre. Example: cos 0, sin 1, centre (0,0) and point (1,0)
        /// give corx 1, cory 0, so X = 1·0 − 0·1 = 0 and Y = 1·1 + 0·0 = 1. The point ends at
        /// (0,1). The x offset is stored in corx before pos.X is overwritten, so the Y line still
        /// uses the old value.
        /// </summary>
        private void RotatePos(double angleCos, double angleSin, double CenPosX, double CenPosY, ref Point pos)
        {
            double corx = pos.X - CenPosX;
            double cory = pos.Y - CenPosY;
            pos.X = (corx * angleCos - cory * angleSin) + CenPosX;
            pos.Y = (corx * angleSin + cory * angleCos) + CenPosY;
        }

        /// <summary>
        /// Same formula as the Point overload, for callers that hold the coordinates as two
        /// doubles.
        /// </summary>
        private void RotatePos(double angleCos, double angleSin, double CenPosX, double CenPosY, ref double posx, ref double posy)
        {
            double corx = posx - CenPosX;
            double cory = posy - CenPosY;
            posx = (corx * angleCos - cory * angleSin) + CenPosX;
            posy = (corx * angleSin + cory * angleCos) + CenPosY;
        }

        #endregion

        //复制文件数据
        #region CopyFileData

        private OneCutData CopyFileData(OneCutData sourceData)
        {
            // Returns a new, independent OneCutData, or null for a null source. Loci and residual
            // cloth lines are rebuilt object by object, so changing the copy never changes the
            // source lists.
            if (sourceData == null)
                return null;
            OneCutData targetData = new OneCutData();
            // Both lists are cleared before filling, so the copy holds only the source's items and
            // nothing the constructor may have put there.
            targetData.LocusList.Clear();
            targetData.ResidualClothLineList.Clear();

            ResidualClothLine targetrline;
            OneLocus targetloc;

            // Each locus goes through CopyLocusData into a fresh OneLocus, which keeps source
            // order and index positions.
            for (int i = 0; i < sourceData.LocusList.Count; i++)
            {
                targetloc = new OneLocus();
                CopyLocusData(sourceData.LocusList[i], targetloc);
                targetData.LocusList.Add(targetloc);
            }
            for (int i = 0; i < sourceData.ResidualClothLineList.Count; i++)
            {
                targetrline = new ResidualClothLine();
                CopyResidualClothLineData(sourceData.ResidualClothLineList[i], targetrline);
                targetData.ResidualClothLineList.Add(targetrline);
            }

            // The bounding rectangle is copied one field at a time, so the target keeps its own
            // B_Rect object.
            targetData.B_Rect.MaxX = sourceData.B_Rect.MaxX;
            targetData.B_Rect.MaxY = sourceData.B_Rect.MaxY;
            targetData.B_Rect.MinX = sourceData.B_Rect.MinX;
            targetData.B_Rect.MinY = sourceData.B_Rect.MinY;
            targetData.B_Rect.Height_Y = sourceData.B_Rect.Height_Y;
            targetData.B_Rect.Width_X = sourceData.B_Rect.Width_X;
            targetData.B_Rect.Circumference = sourceData.B_Rect.Circumference;
            targetData.FileName = sourceData.FileName;
            targetData.FilePath = sourceData.FilePath;
            targetData.IsZoomed = sourceData.IsZoomed;

            return targetData;
        }

        //旋转切割时，把图样对象内容复制到DataCut中
        private void CopyFileData_Thread(OneCutData sourceData)
        {
            // Refills the shared CurFileData_AftAngleCorrect from sourceData instead of returning
            // a new object. The header and bounds are written first, so they are complete even if
            // the copy is cut short.
            if (sourceData == null)
                return;
            // targetData is the live field itself, so clearing its lists right away empties the
            // data that other code reads from CurFileData_AftAngleCorrect.
            OneCutData targetData = this.CurFileData_AftAngleCorrect;
            targetData.LocusList.Clear();
            targetData.ResidualClothLineList.Clear();
            targetData.B_Rect.MaxX = sourceData.B_Rect.MaxX;
            targetData.B_Rect.MaxY = sourceData.B_Rect.MaxY;
            targetData.B_Rect.MinX = sourceData.B_Rect.MinX;
            targetData.B_Rect.MinY = sourceData.B_Rect.MinY;
            targetData.B_Rect.Height_Y = sourceData.B_Rect.Height_Y;
            targetData.B_Rect.Width_X = sourceData.B_Rect.Width_X;
            targetData.B_Rect.Circumference = sourceData.B_Rect.Circumference;
            targetData.FileName = sourceData.FileName;
            targetData.FilePath = sourceData.FilePath;
            targetData.IsZoomed = sourceData.IsZoomed;

            ResidualClothLine targetrline;
            OneLocus targetloc;

            for (int i = 0; i < sourceData.LocusList.Count; i++)
            {
                // Checked before every locus. Once the task is no longer Cutting, no more loci are
                // added and the target keeps only those already copied.
                if(CurTask!=SysRunStatus.Cutting)
                {
                    break;
                }
                targetloc = new OneLocus();
                CopyLocusData(sourceData.LocusList[i], targetloc);
                targetData.LocusList.Add(targetloc);
                // When the rotate angle is 0, each copied locus is marked IsRotated right away,
                // because no rotation step has to run on it.
                if (RotateCutFile_Thread_angular == 0)
                    targetloc.IsRotated = true;
            }
            for (int i = 0; i < sourceData.ResidualClothLineList.Count; i++)
            {
                // If the task left Cutting during the locus loop, this returns on the first
                // residual line, so no residual lines are copied.
                if(CurTask!=SysRunStatus.Cutting)
                {
                    return;
                }
                targetrline = new ResidualClothLine();
                CopyResidualClothLineData(sourceData.ResidualClothLineList[i], targetrline);
                targetData.ResidualClothLineList.Add(targetrline);
            }
        }
        /// <summary>
        /// Same refill of CurFileData_AftAngleCorrect as CopyFileData_Thread, with the same early
        /// stop when CurTask leaves Cutting. Every copied locus is marked as not yet rotated,
        /// whatever the angle.
        /// </summary>
        private void CopyFileData_Thread_New(OneCutData sourceData)
        {
            if (sourceData == null)
                return;
            OneCutData targetData = this.CurFileData_AftAngleCorrect;
            targetData.LocusList.Clear();
            targetData.ResidualClothLineList.Clear();
            targetData.B_Rect.MaxX = sourceData.B_Rect.MaxX;
            targetData.B_Rect.MaxY = sourceData.B_Rect.MaxY;
            targetData.B_Rect.MinX = sourceData.B_Rect.MinX;
            targetData.B_Rect.MinY = sourceData.B_Rect.MinY;
            targetData.B_Rect.Height_Y = sourceData.B_Rect.Height_Y;
            targetData.B_Rect.Width_X = sourceData.B_Rect.Width_X;
            targetData.B_Rect.Circumference = sourceData.B_Rect.Circumference;
            targetData.FileName = sourceData.FileName;
            targetData.FilePath = sourceData.FilePath;
            targetData.IsZoomed = sourceData.IsZoomed;

            ResidualClothLine targetrline;
            OneLocus targetloc;

            for (int i = 0; i < sourceData.LocusList.Count; i++)
            {
                if (CurTask != SysRunStatus.Cutting)
                {
                    break;
                }
                targetloc = new OneLocus();
                CopyLocusData(sourceData.LocusList[i], targetloc);
                targetData.LocusList.Add(targetloc);
                // IsRotated is set false unconditionally, so each locus must still go through a
                // later rotation step.
                targetloc.IsRotated = false;
            }
            for (int i = 0; i < sourceData.ResidualClothLineList.Count; i++)
            {
                if (CurTask != SysRunStatus.Cutting)
                {
                    return;
                }
                targetrline = new ResidualClothLine();
                CopyResidualClothLineData(sourceData.ResidualClothLineList[i], targetrline);
                targetData.ResidualClothLineList.Add(targetrline);
            }
        }
        #endregion

        //复制位置数据
        #region CopyPosData

        //复制轨迹
        public static void CopyLocusData(OneLocus SourceLocus, OneLocus TargetLocus)
        {
            // A null source leaves the target untouched.
            if (SourceLocus == null)
                return;
            if (TargetLocus == null)
                TargetLocus = new OneLocus();

            
            // Only these three lists are cleared. PenPList, JKouList and RLine are appended to, so
            // a target that should match the source exactly must start with those lists empty.
            TargetLocus.PosList.Clear();
            TargetLocus.PolePosList.Clear();
            TargetLocus.ChecksPikesPosList.Clear();

            OnePosList targetPlist;
            LocusPos targetpos;
            PunchPos targetpole;
            PointID targetpoint;
            RepeatLine targetRline;
            PenPos _target;
            JKouPos _targetjkou;

            OnePartPen targetOnePartPen;

            // The nesting of PosList is kept: one new OnePosList for each source list, holding
            // copies of its LocusPos points in the same order.
            for (int i = 0; i < SourceLocus.PosList.Count; i++)
            {
                targetPlist = new OnePosList();
                for (int j = 0; j < SourceLocus.PosList[i].PosList.Count; j++)
                {
                    targetpos = new LocusPos();
                    CopyPosData(SourceLocus.PosList[i].PosList[j], targetpos);
                    targetPlist.PosList.Add(targetpos);

                    // The list header fields are set inside the point loop. A source list with no
                    // points gives a target list with default CutDir, ID and flags.
                    targetPlist.CutDir = SourceLocus.PosList[i].CutDir;
                    targetPlist.ID = SourceLocus.PosList[i].ID;
                    targetPlist.IsNeiBuXian = SourceLocus.PosList[i].IsNeiBuXian;
                    targetPlist.IsBiaoJiXian_ShiZi = SourceLocus.PosList[i].IsBiaoJiXian_ShiZi;
                }
                TargetLocus.PosList.Add(targetPlist);
            }

            // Poles are copied one by one through CopyPoleData, keeping their order.
            for (int i = 0; i < SourceLocus.PolePosList.Count; i++)
            {
                targetpole = new PunchPos();
                CopyPoleData(SourceLocus.PolePosList[i], targetpole);
                TargetLocus.PolePosList.Add(targetpole);
            }


            //笔旋系数

            for (int i = 0; i < SourceLocus.PenPList.Count; i++)
            {

                // Each pen segment becomes a new OnePartPen, and its PenPos points are copied
                // through CopyPenData.
                targetOnePartPen = new OnePartPen();
                for (int j = 0; j < SourceLocus.PenPList[i].PosList.Count; j++)
                {
                    _target = new PenPos();
                    CopyPenData(SourceLocus.PenPList[i].PosList[j] , _target);
                    targetOnePartPen.PosList.Add(_target);    
                }


                TargetLocus.PenPList.Add(targetOnePartPen);
            }

            //剪口信息处理
            for (int i = 0; i < SourceLocus.JKouList.Count; i++)
            {
                // Cut notches are copied inline: start point, end point and angle, each into a new
                // JKouPos.
                _targetjkou = new JKouPos();
                _targetjkou.Pos.X = SourceLocus.JKouList[i].Pos.X;
                _targetjkou.Pos.Y = SourceLocus.JKouList[i].Pos.Y;


                _targetjkou.PosEnd.X = SourceLocus.JKouList[i].PosEnd.X;
                _targetjkou.PosEnd.Y = SourceLocus.JKouList[i].PosEnd.Y;


                _targetjkou.Angle = SourceLocus.JKouList[i].Angle;



                TargetLocus.JKouList.Add(_targetjkou);
            }




            // Check pikes are rebuilt as new PointID objects carrying ID and coordinates.
            for (int i = 0; i < SourceLocus.ChecksPikesPosList.Count; i++)
            {
                targetpoint = new PointID();
                CopyCheckPikesData(SourceLocus.ChecksPikesPosList[i], targetpoint);
                TargetLocus.ChecksPikesPosList.Add(targetpoint);
            }

            // Bounds, centre, serial number, cut state, area and the two locus kind flags are
            // scalar copies, so they match the source exactly.
            TargetLocus.B_Rect.MaxX = SourceLocus.B_Rect.MaxX;
            TargetLocus.B_Rect.MaxY = SourceLocus.B_Rect.MaxY;
            TargetLocus.B_Rect.MinX = SourceLocus.B_Rect.MinX;
            TargetLocus.B_Rect.MinY = SourceLocus.B_Rect.MinY;
            TargetLocus.B_Rect.Width_X = SourceLocus.B_Rect.Width_X;
            TargetLocus.B_Rect.Height_Y = SourceLocus.B_Rect.Height_Y;
            TargetLocus.B_Rect.Circumference = SourceLocus.B_Rect.Circumference;
            TargetLocus.centerPos.X = SourceLocus.centerPos.X;
            TargetLocus.centerPos.Y = SourceLocus.centerPos.Y;
            TargetLocus.SerialNum = SourceLocus.SerialNum;
            TargetLocus.IsCutOver = SourceLocus.IsCutOver;
            TargetLocus.Area = SourceLocus.Area;

            TargetLocus.IsNonLocus = SourceLocus.IsNonLocus;
            TargetLocus.IsMoNiLocus = SourceLocus.IsMoNiLocus;

            TargetLocus.Info.Lable = SourceLocus.Info.Lable;
            TargetLocus.Info.LocationX = SourceLocus.Info.LocationX;
            TargetLocus.Info.LocationY = SourceLocus.Info.LocationY;
            TargetLocus.Info.AngleX = SourceLocus.Info.AngleX;
            TargetLocus.Info.AngleY = SourceLocus.Info.AngleY;
            TargetLocus.Info.SizeX = SourceLocus.Info.SizeX;
            TargetLocus.Info.SizeY = SourceLocus.Info.SizeY;
            // Repeat lines are added after everything else, through CopyRlineData.
            for (int i = 0; i < SourceLocus.RLine.Count; i++)
            {
                targetRline = new RepeatLine();
                CopyRlineData(SourceLocus.RLine[i], targetRline);
                TargetLocus.RLine.Add(targetRline);
            }
        }

        //复制外衣
        public static void CopyResidualClothLineData(ResidualClothLine SourceRline, ResidualClothLine TargetRline)
        {
            // Copies the four end coordinates of a residual cloth line. A null source leaves the
            // target as it was.
            if (SourceRline == null)
                return;
            if (TargetRline == null)
                TargetRline = new ResidualClothLine();

            TargetRline.SX = SourceRline.SX;
            TargetRline.SY = SourceRline.SY;
            TargetRline.EX = SourceRline.EX;
            TargetRline.EY = SourceRline.EY;
        }         

        //复制点数据
        public static void CopyPosData(LocusPos SourcePos, LocusPos TargetPos)
        {
            // Copies every listed field of a LocusPos, including the nested IVUCutPos data. With
            // this, a rotated or edited copy does not touch the source point's coordinates.
            if (SourcePos == null)
                return;
            if (TargetPos == null)
                TargetPos = new LocusPos();

            TargetPos.Pos.X = SourcePos.Pos.X;
            TargetPos.Pos.Y = SourcePos.Pos.Y;
            TargetPos.PosID = SourcePos.PosID;
            TargetPos.RaiseCut = SourcePos.RaiseCut;
            TargetPos.CutDown = SourcePos.CutDown;
            TargetPos.Pointtype = SourcePos.Pointtype;
            // The IVUCutPos values are copied member by member, so both the plain and the ICutpos
            // positions appear in the copy.
            TargetPos.IVUCutPos.Choosed = SourcePos.IVUCutPos.Choosed;
            TargetPos.IVUCutPos.CutLen = SourcePos.IVUCutPos.CutLen;
            TargetPos.IVUCutPos.CutWidth = SourcePos.IVUCutPos.CutWidth;
            TargetPos.IVUCutPos.Pos.X = SourcePos.IVUCutPos.Pos.X;
            TargetPos.IVUCutPos.Pos.Y = SourcePos.IVUCutPos.Pos.Y;
            TargetPos.IVUCutPos.IsCuted = SourcePos.IVUCutPos.IsCuted;
            TargetPos.IVUCutPos.IsCuted = SourcePos.IVUCutPos.IsCuted;
            TargetPos.ICutAbsAngle = SourcePos.ICutAbsAngle;
            TargetPos.ICutRelAngleBef = SourcePos.ICutRelAngleBef;
            TargetPos.ICutRelAngleAft = SourcePos.ICutRelAngleAft;
            TargetPos.RelCorner = SourcePos.RelCorner;
            TargetPos.RelCorner_Old = SourcePos.RelCorner_Old;
            TargetPos.AbsCorner = SourcePos.AbsCorner;
            TargetPos.IsSpline = SourcePos.IsSpline;
            TargetPos.LineDis = SourcePos.LineDis;
            TargetPos.Dis_BefAft = SourcePos.Dis_BefAft;
            TargetPos.QuLv = SourcePos.QuLv;
            
        }
        /// <summary>
        /// Copies a PenPos: position, ID, relative and absolute corner, and line distance. A null
        /// source does nothing.
        /// </summary>
        public static void CopyPenData(PenPos SourcePos, PenPos TargetPos)
        {
            if (SourcePos == null)
                return;
            if (TargetPos == null)
                TargetPos = new PenPos();

            TargetPos.Pos.X = SourcePos.Pos.X;
            TargetPos.Pos.Y = SourcePos.Pos.Y;
            TargetPos.PosID = SourcePos.PosID;
            TargetPos.RelCorner = SourcePos.RelCorner;
            TargetPos.AbsCorner = SourcePos.AbsCorner;
            TargetPos.LineDis = SourcePos.LineDis;
        }

        //复制标记点数据
        public static void CopyPoleData(PunchPos SourcePos, PunchPos TargetPos)
        {
            // Copies a PunchPos: selection state, size, type, position and ID.
            if (SourcePos == null)
                return;
            if (TargetPos == null)
                TargetPos = new PunchPos();
            TargetPos.Choosed= SourcePos.Choosed;
            TargetPos.PoleSize = SourcePos.PoleSize;
            TargetPos.PoleType = SourcePos.PoleType;
            TargetPos.Pos.X = SourcePos.Pos.X;
            TargetPos.Pos.Y = SourcePos.Pos.Y;
            TargetPos.PosID = SourcePos.PosID;
        }

        //复制检查钉数据
        public static void CopyCheckPikesData(PointID SourcePos, PointID TargetPos)
        {
            // Copies a PointID's ID and coordinates.
            if (SourcePos == null)
                return;
            if (TargetPos == null)
                TargetPos = new PointID();
            TargetPos.ID = SourcePos.ID;
            TargetPos.X = SourcePos.X;
            TargetPos.Y = SourcePos.Y;
        }

        //复制重切数据
        public static void CopyRlineData(RepeatLine SourceRline, RepeatLine TargetRline)
        {
            // Copies both end points of a RepeatLine coordinate by coordinate.
            if (SourceRline == null)
                return;
            if (TargetRline == null)
                TargetRline = new RepeatLine();
            TargetRline.EndPos.X = SourceRline.EndPos.X;
            TargetRline.EndPos.Y = SourceRline.EndPos.Y;
            TargetRline.StartPos.X = SourceRline.StartPos.X;
            TargetRline.StartPos.Y = SourceRline.StartPos.Y;
        }
        #endregion

        #region 刀把控制

        /// <summary>
        /// Calls AX_PTPMoveAbs on axis 5 with target ACmdPos + 1. The other numbers are fixed, and
        /// the result data in myMove is not read.
        /// </summary>
        public void AMoveP()
        {
            MoveRealTimeData myMove = new MoveRealTimeData();
            HardWare.AX_PTPMoveAbs(5, ACmdPos + 1, 20, 4000, 4000, ref myMove);
        }

        /// <summary>
        /// Same call as AMoveP, with target ACmdPos − 1.
        /// </summary>
        public void AMoveN()
        {
            MoveRealTimeData myMove = new MoveRealTimeData();
            HardWare.AX_PTPMoveAbs(5, ACmdPos - 1, 20, 4000, 4000, ref myMove);
        }

        /// <summary>
        /// Stops axis 5, passing ZAcc and twice ZAcc as the two rate values.
        /// </summary>
        public void AStop()
        {            
            HardWare.AX_AxisStop(5, MachineParaList.ZAcc, MachineParaList.ZAcc * 2);
        }

        /// <summary>
        /// Stops axis 8, passing XAcc and twice XAcc.
        /// </summary>
        public void DStop()
        {
            HardWare.AX_AxisStop(8, MachineParaList.XAcc, MachineParaList.XAcc * 2);
        }
        #endregion

        #region 报警

        /// <summary>
        /// Does nothing unless the current task is Error.
        /// </summary>
        public void AlarmReset()
        {
            if (m_curTask == SysRunStatus.Error)
            {
                this.ResetError();
                // The pause of ULOSEDIS milliseconds lets the hardware reset settle before status
                // and servo are touched again.
                System.Threading.Thread.Sleep(ULOSEDIS);
                Global.curInfo = Info.Space;
                // Must run while m_curTask is still Error, because SysRunStatusInit changes the
                // status only in that state. It sets Ready when Homestatus is Init and Space
                // otherwise.
                CutCtrl.SysRunStatusInit();
                Global.errorRet = 0;
                // The servo is switched on before InitAxisPos, so command positions are matched to
                // actual positions on active axes.
                this.sevOn();
                this.InitAxisPos();
            }
        }
        #endregion

        #region 停止

        /// <summary>
        /// Calls StopMotionMove(14), then sets the task to Ready if Homestatus is Init and to Space
        /// otherwise, whatever the task was before.
        /// </summary>
        public void Stop()
        {
            this.StopMotionMove(14);
            if (Homestatus == HomeStatusEnum.Init)
                m_curTask = SysRunStatus.Ready;
            else
                m_curTask = SysRunStatus.Space;
        }
        #endregion

        #region GetCurCutBoundRect
        /// <summary>
        /// Computes the bounding rectangle for the loci that the current cut process covers. CutAll
        /// and CutSome both pass the full range 0 to Count − 1. An empty LocusList gives an end
        /// index of −1. Any other CutProcess value computes nothing.
        /// </summary>
        private void CalRect(OneCutData data)
        {
            switch (SimpleParaList.CutProcess)
            {
                case CutProcess.CutAll:
                    GetCurCutBoundRect(data, 0, data.LocusList.Count - 1);
                    break;
                case CutProcess.CutSome:
                    GetCurCutBoundRect(data, 0, data.LocusList.Count - 1);
                    break;
                case CutProcess.CutOne:
                    // StartCutNum is 1-based. For example, StartCutNum 3 gives start and end index
                    // 2, so only the third locus is measured.
                    GetCurCutBoundRect(data, SimpleParaList.StartCutNum - 1, SimpleParaList.StartCutNum - 1);
                    break;
            }
        }
        #endregion

        //UI
        //实时坐标显示
        public void NoteMousePos(int startx, int starty, int endx, int endy)
        {
            // Forwards the four coordinates unchanged to FormShowCtrl.
            FormShowCtrl.NoteMousePos(startx, starty, endx, endy);
        }
        /// <summary>
        /// Static, so it acts on the shared status. Leaving the Error state depends on Homestatus,
        /// and the displayed info is cleared in every case.
        /// </summary>
        public static void SysRunStatusInit()
        {
            if (m_curTask == SysRunStatus.Error)
            {
                if (Homestatus == HomeStatusEnum.Init)
                    m_curTask = SysRunStatus.Ready;
                else
                    m_curTask = SysRunStatus.Space;
            }
            Global.curInfo = Info.Space;
        }

        /// <summary>
        /// Resets errors on axes 1 to 8 in order, then calls G_ResetError on HardWareSet.
        /// </summary>
        public void ResetError()
        {
            HardWare.AX_ResetError(1);
            HardWare.AX_ResetError(2);
            HardWare.AX_ResetError(3);
            HardWare.AX_ResetError(4);
            HardWare.AX_ResetError(5);
            HardWare.AX_ResetError(6);
            HardWare.AX_ResetError(7);
            HardWare.AX_ResetError(8);
            HardWareSet.G_ResetError();
        }

        /// <summary>
        /// Sets each axis's command position to its value from AX_GetAulPos. Axes 1 to 4 are set
        /// only when their Para_MotionCard flag is true, and axes 6 to 8 are always set.
        /// </summary>
        public void InitAxisPos()
        {
            if (Para_MotionCard.XAXIS_IsHaveBianMaQi)
                HardWare.AX_SetCmdPos(1, HardWare.AX_GetAulPos(1));
            if (Para_MotionCard.YAXIS_IsHaveBianMaQi)
                HardWare.AX_SetCmdPos(2, HardWare.AX_GetAulPos(2));
            if (Para_MotionCard.ZAXIS_IsHaveBianMaQi)
                HardWare.AX_SetCmdPos(3, HardWare.AX_GetAulPos(3));
            if (Para_MotionCard.UAXIS_IsHaveBianMaQi)
                HardWare.AX_SetCmdPos(4, HardWare.AX_GetAulPos(4));
            
            // On an eight-axis card with KI_IsUse on, axis 5 is zeroed instead of being read back.
            if (FactoryParaList.MotionCardAxisNum == MotionCardAxisNum_Enum.eight && CutParaList.KI_IsUse)
            {
                HardWare.AX_SetCmdPos(5, 0);
            }
            else
                HardWare.AX_SetCmdPos(5, HardWare.AX_GetAulPos(5));
            HardWare.AX_SetCmdPos(6, HardWare.AX_GetAulPos(6));
            HardWare.AX_SetCmdPos(7, HardWare.AX_GetAulPos(7));
            HardWare.AX_SetCmdPos(8, HardWare.AX_GetAulPos(8));
        }

        //在装卸状态下测量裁片长
        public void CBeltSizeTest()
        {
        }


        #region 日志备份设置
        /// <summary>
        /// 参数备份
        /// </summary>
        /// <param name="path"></param>
        public void ParaBackup(string path)
        {
            // Runs three folder copies into path in turn. Each source folder lands as a subfolder
            // named after its last path segment. CopyFolder results are ignored here, so a failure
            // shows only through Global.curInfo.
            backUpPara(path);

            backUpSysIni(path);

            backUpALL(path);
        }

        /// <summary>
        /// 参数文件
        /// </summary>
        /// <param name="path"></param>
        private void backUpPara(string path)
        {
            // Copies StartupPath\Directory_Para, with its subfolders, to path\<last segment of
            // that folder>.
            string sourcePath = Application.StartupPath + "\\" + Global.Directory_Para;
            CopyFolder(sourcePath, path);
        }
        /// <summary>
        /// 系统配置文件
        /// </summary>
        /// <param name="path"></param>
        private void backUpSysIni(string path)
        {
            string sourcePath = Application.StartupPath + "\\" + Global.Directory_SysIni;
            CopyFolder(sourcePath, path);
        }

        /// <summary>
        /// ALL文件
        /// </summary>
        /// <param name="path"></param>
        private void backUpALL(string path)
        {
            // Copies the whole startup directory tree into path, under a folder named after the
            // startup directory's last segment.
            string sourcePath = Application.StartupPath;
            CopyFolder(sourcePath, path);
        }
        //Log开始记录，存储词句
        public void StartLog(bool value)
        {
            // Sets IsLog; LogValue reads the same flag back.
            IsLog = value;
        }
        public bool LogValue
        {
            get
            {
                return IsLog;
            }
        }
        /// <summary>
        /// 参数文件恢复
        /// </summary>
        /// <param name="path"></param>
        public bool RestorePara(string path)
        {
            // Looks for the Para folder under path and copies it into the startup directory,
            // overwriting same-named files. It returns false only when that folder is missing, and
            // a copy failure is shown through Global.curInfo.
            string targetPath = Application.StartupPath;
            string sourcePath = path + "\\" + Global.Directory_Para;
            if (System.IO.Directory.Exists(sourcePath))
            {
                CopyFolder(sourcePath, targetPath);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same as RestorePara, for the Directory_SysIni folder.
        /// </summary>
        public bool RestoreSysIni(string path)
        {
            string targetPath = Application.StartupPath;
            string sourcePath = path + "\\" + Global.Directory_SysIni;
            if (System.IO.Directory.Exists(sourcePath))
            {
                CopyFolder(sourcePath, targetPath);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Recursively copies strFromPath into strToPath\&lt;last segment of strFromPath&gt;,
        /// overwriting existing files. Example: "D:\App\Para" to "E:\Bak" fills E:\Bak\Para, and
        /// its subfolder Sub is copied by the call ("D:\App\Para\Sub", "E:\Bak\Para"). It returns
        /// false after setting the alarm text, Global.curInfo and FIleIOErrorIndex.
        /// </summary>
        public static bool CopyFolder(string strFromPath, string strToPath)
        {
            try
            {
                // A missing source folder is created empty, so the call goes on and produces an
                // empty target folder instead of failing.
                if (!System.IO.Directory.Exists(strFromPath))
                {
                    System.IO.Directory.CreateDirectory(strFromPath);
                }
                // The folder name is the text after the last backslash or slash. For "D:\\App\\Para"
                // this is "Para". A path ending in a separator gives an empty name, and the files
                // then go straight into strToPath.
                String folderName = strFromPath.Substring(strFromPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                // The target subfolder is created only if it is absent. Failure is error 30.
                if (!System.IO.Directory.Exists(strToPath + "\\" + folderName))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(strToPath + "\\" + folderName);    /* 目标文件夹路径*/
                    }
                    catch (Exception ex)
                    {
                        // FIleIOErrorIndex 30 marks failure to create the target folder.
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 30;
                        return false;
                    }
                }

                //拷贝文件
                string[] files = System.IO.Directory.GetFiles(strFromPath);
                // Files are copied one at a time. The first failed copy sets error 31 and returns,
                // so later files and all subfolders are skipped.
                for (int i = 0; i < files.Length; i++)
                {
                    string fileName = files[i].Substring(files[i].LastIndexOfAny(new[] { '\\', '/' }) + 1);
                    try
                    {
                        System.IO.File.Copy(files[i], strToPath + "\\" + folderName + "\\" + fileName, true);  /* 目标文件夹路径*/
                    }
                    catch (Exception ex)
                    {
                        ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                        Global.curInfo = Info.Alarm_FileIOError;
                        FIleIOErrorIndex = 31;
                        return false;
                    }

                }
                //文件夹循环
                //获取目录下（不包含子目录）的文件和子目录
                System.IO.DirectoryInfo folder = new System.IO.DirectoryInfo(strFromPath);
                // Lists only the direct subfolders; deeper levels are handled by the recursive
                // calls.
                System.IO.DirectoryInfo[] dirs = folder.GetDirectories();
                //拷贝子目录       
                for (int j = 0; j < dirs.Length; j++)
                {
                    string folderPath = strFromPath + "\\" + dirs[j].Name;
                    // Each subfolder is copied into this call's target folder. A false result from
                    // the recursive call does not stop the loop.
                    CopyFolder(folderPath, strToPath + "\\" + folderName);

                }
            }
            catch (Exception ex)
            {
                // Any other exception, for example from GetFiles or GetDirectories, is reported as
                // error 32.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                FIleIOErrorIndex = 32;
                return false;
            }
            return true;
        }
        #endregion
    }
}
