/*
 * Turns the lines of a text cutting file into tracks inside a OneCutData. Each N line opens a
 * track (OneLocus), M14 and M15 codes open and close runs of cut points (OnePosList) inside it,
 * and M43/M44 codes add punch points to the track's PolePosList. A first pass over the opening
 * lines picks the scale factor tempK from the machine's unit setting and from G70, G71 or G91,
 * possibly asking the user through a dialog. A second pass walks the lines in order. It keeps the
 * current raw position in curX and curY, plus flags that decide whether a coordinate only moves
 * the position, extends the open run, marks a cut point or places a punch. Tracks left empty are
 * dropped and RecognizeIKnife runs on the result before true is returned. A bad first line, a
 * non-numeric coordinate, or a run or punch before any N line returns false.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;

using System.Management;
using System.Text.RegularExpressions;
using adtoCommon;
namespace CutControl
{
    /// <summary>
    /// 读取文件到待刀数据结构
    /// </summary>
    internal partial class FileReader
    {

        /// <summary>
        /// 得到待刀数据
        /// </summary>
        private static bool GetPosData_Gerber(OneCutData datasave, string[] data)
        {
            LocusPos pStop = null;
            // The track that new runs and punch points go into. It stays null until the first N
            // line, and every branch that would add to it returns false while it is still null.
            OneLocus CurLocus = null;
            // The run that cut points are appended to. Each M14 that starts a run replaces it, and
            // an N line does not reset it. Because an N line sets flag1, coordinates after a new N
            // only move the position until the next M14 opens a run in the new track.
            OnePosList tempPosList = null;
            // The punch point most recently created. It is reassigned each time a new one is
            // built, so each added PunchPos is a separate object.
            PunchPos poleposAdd = null;

            // Multiplier applied to every raw integer coordinate when a point is built. For
            // example, with MM_10 a raw 1250 becomes 125.0. If the unit setting matches none of
            // the four cases below, tempK keeps this initial value and CurUnit is not set here.
            double tempK = 10.0;
            // Maps the configured unit to its factor and records the same unit on datasave. The
            // stored data then carries the unit it was scaled with, which the G-code checks below
            // may still replace.
            switch (MachineParaList.CutDataUnit)
            {
                case CutDataUnit_Enum.MM_10:
                    tempK = 0.1;
                    datasave.CurUnit = CutDataUnit_Enum.MM_10;
                    break;
                case CutDataUnit_Enum.Inch_10:
                    tempK = 0.254;
                    datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                    break;
                case CutDataUnit_Enum.MM_100:
                    tempK = 0.01;
                    datasave.CurUnit = CutDataUnit_Enum.MM_100;
                    break;
                case CutDataUnit_Enum.Inch_100:
                    tempK = 0.0254;
                    datasave.CurUnit = CutDataUnit_Enum.Inch_100;
                    break;
            }
            
            // Unit pass. It looks for the first line containing G70, G71 or G91, using Contains,
            // so the code may sit anywhere in the line. The raw lines are used here because spaces
            // and line breaks are only removed in the second pass.
            for (int m = 0; m < data.Length; m++)
            {
                // G70 maps to Inch_100 with factor 0.0254. Nothing happens when the configured
                // unit already is Inch_100, because tempK and CurUnit already match.
                if (data[m].Contains("G70"))
                {
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.Inch_100)
                    {
                        // In SomePic mode the file's unit is adopted without a dialog, so no
                        // prompt appears during that kind of run.
                        if(MachineParaList.IsCycle == SycleType.SomePic )
                        {
                            tempK = 0.0254;
                            datasave.CurUnit = CutDataUnit_Enum.Inch_100;

                        }
                        else
                        {
                            // Shows the file name, the configured unit and the file's unit. Yes
                            // adopts the file's unit. No leaves tempK and CurUnit at the
                            // configured values from the switch above.
                            DialogResult res=MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.Other_FileReader_UserUnit + userUnit + "\n" + Language.Other_FileReader_FileUnit + Language.Other_FileReader_Inch_100 + "\n\n" +
                                Language.Other_FileReader_ClickYes+ Language.Other_FileReader_Inch_100 + "\n" + Language.Other_FileReader_ClickNo + userUnit,
                                Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                            if (res == DialogResult.Yes)
                            {
                                tempK = 0.0254;
                                datasave.CurUnit = CutDataUnit_Enum.Inch_100;
                            }
                        }

                        
                    }
                    // Stops at the first unit code whatever the answer, so a second unit code on a
                    // later line is never looked at and never triggers another dialog.
                    break;
                }
                else if (data[m].Contains("G71"))
                {
                    // G71 maps to MM_10 with factor 0.1, and the same skip, SomePic and dialog
                    // rules apply as for G70.
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.MM_10)
                    {
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                        {
                            tempK = 0.1;
                            datasave.CurUnit = CutDataUnit_Enum.MM_10;

                        }
                        else
                        {
                            DialogResult res = MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.Other_FileReader_UserUnit + userUnit + "\n" + Language.Other_FileReader_FileUnit + Language.Other_FileReader_MM_10 + "\n\n" +
                                Language.Other_FileReader_ClickYes  + Language.Other_FileReader_MM_10 + "\n" + Language.Other_FileReader_ClickNo + userUnit,
                                Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                            if (res == DialogResult.Yes)
                            {
                                tempK = 0.1;
                                datasave.CurUnit = CutDataUnit_Enum.MM_10;

                            }
                        }


                    }
                    break;
                }
                else if (data[m].Contains("G91"))
                {
                    // G91 maps to Inch_10 with factor 0.254, following the same rules as the other
                    // two codes.
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.Inch_10)
                    {
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                        {
                            tempK = 0.254;
                            datasave.CurUnit = CutDataUnit_Enum.Inch_10;

                        }
                        else
                        {
                            DialogResult res =
                            MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.Other_FileReader_UserUnit + userUnit + "\n" + Language.Other_FileReader_FileUnit + Language.Other_FileReader_Inch_10 + "\n\n" +
                                Language.Other_FileReader_ClickYes + Language.Other_FileReader_Inch_10 + "\n" + Language.Other_FileReader_ClickNo + userUnit,
                                Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                            if (res == DialogResult.Yes)
                            {
                                tempK = 0.254;
                                datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                            }
                        }


                    }
                    break;
                }
                else if (m > 50)
                {
                    break;
                }
            }
            
            // When true, coordinates only move the current position. When false, a run is open and
            // coordinates add points to tempPosList. M15 and N set it, and the M14 that starts a
            // run clears it.
            bool flag1 = true;
            bool ON = true;
            // Raw, unscaled integers taken from the file. Each new coordinate replaces the stored
            // value rather than adding to it, and scaling by tempK happens only when a point is
            // built, so the factor is applied exactly once.
            int curX = 0;
            int curY = 0;
            // Next serial number for a track. It starts at 1 and rises by one for every N line.
            int conint = 1;
            // Marks the line right after M18/M19. If M18 is on line k, the flag is set with a
            // count of 0. At line k+1 the count becomes 1 and the flag is still true. At line k+2
            // the count becomes 2 and the flag clears, so only line k+1 is treated as a cut mark.
            bool searchup = false;
            int searchuptime = 0;
            // Set by a bare M43/M44 line. It stays set over lines that carry no coordinate, until
            // the next X, Y or XY coordinate line turns into a punch point and clears it.
            bool searchpole = false;
            int searchpoletime = 0;
            // Main pass. The branches are tried in order and the first match handles the line,
            // while lines matching none are ignored. Reordering the branches can change which
            // handler a line reaches.
            for (int m = 0; m < data.Length; m++)
            {
                // Spaces, CR and LF are removed and written back into the caller's array, so the
                // caller sees the stripped lines after the call.
                data[m] = data[m].Replace(" ".ToString(), "");
                data[m] = data[m].Replace("\r".ToString(), "");
                data[m] = data[m].Replace("\n".ToString(), "");

                if (m == 0)
                {
                    // The first line must match the header pattern. Otherwise the file is rejected
                    // before anything is added to datasave.
                    if (!Regex.IsMatch(data[m], Code_H))
                    {
                        return false;
                    }
                                        

                }

                // Counts lines after M18/M19 so that searchup covers exactly one following line,
                // as traced at its declaration.
                if (searchup == true) searchuptime++;
                if (searchuptime > 1)
                    searchup = false;
                if (Regex.IsMatch(data[m], Code_M20))
                {
                    // Skips the line after M20 as well: this increment plus the loop's own moves m
                    // two lines on, so the next line is never parsed.
                    m++;
                }
                else if (Regex.IsMatch(data[m], Code_N))
                {
                    #region  增加一条轨迹

                    // The previous track is finalised when a new N starts. Emptied lists are
                    // dropped, and so is the track itself if neither a list nor a punch point is
                    // left, as in the cleanup after the loop.
                    if (CurLocus != null)
                    {
                        #region

                        // Walks with i-- after each RemoveAt so the element shifted into slot i is
                        // also checked. Without it, two adjacent empty runs would leave the second
                        // one in place.
                        for (int i = 0; i < CurLocus.PosList.Count; i++)
                        {
                            if (CurLocus.PosList[i].PosList.Count == 0)
                            {
                                CurLocus.PosList.RemoveAt(i);
                                i--;
                            }
                        }

                        // A track with no run and no punch point is removed from datasave. Its
                        // serial number is not reused, so the numbers kept can have gaps.
                        if (CurLocus.PosList.Count == 0 && CurLocus.PolePosList.Count == 0)
                        {
                            datasave.LocusList.Remove(CurLocus);
                        }

                        #endregion

                    }

                    // The new track starts with no open run, so coordinates only move the position
                    // until an M14 follows.
                    flag1 = true;
                    OneLocus O_L = new OneLocus();
                        // The digits after N must be numeric, but their value is not stored.
                        // SerialNum comes from the counter, so lines N5 and N9 give tracks 1 and
                        // 2.
                        if (!IsNum(data[m].Substring(1)))
                          return false;
                    O_L.SerialNum = conint;
                    conint++;
                    
                    datasave.LocusList.Add(O_L);
                    CurLocus = O_L;
                    #endregion
                }
                else if (Regex.IsMatch(data[m], Code_M0) || Regex.IsMatch(data[m], Code_M00))
                {
                    // M0 or M00 ends the pass. The lines after it are ignored, but the cleanup of
                    // the last track and RecognizeIKnife still run.
                    break;
                }
                else if (Regex.IsMatch(data[m], Code_M18) || Regex.IsMatch(data[m], Code_M19))
                {
                    // Arms the one-line cut-mark mode. Setting the count back to 0 lets two M18
                    // lines in a row extend it.
                    searchup = true;
                    searchuptime = 0;
                }
                else if (Regex.IsMatch(data[m], Code_M44) || Regex.IsMatch(data[m], Code_M43))
                {
                    // Arms punch mode for the next coordinate line. M43 and M44 with coordinates
                    // on the same line are handled further down, without this flag.
                    searchpole = true;
                    searchpoletime = 0;
                }
                else if (Regex.IsMatch(data[m], Code_M69))
                {
                    // Clears the open run when it has exactly two points, the same X within 0.01
                    // and at least one negative Y. For example, [(5.0, -1.0), (5.005, 3.0)] is
                    // cleared. The emptied run stays in the track until the next N or the final
                    // cleanup removes it.
                    if (tempPosList != null && tempPosList.PosList.Count == 2)
                    {
                        if (Math.Abs(tempPosList.PosList[0].Pos.X - tempPosList.PosList[1].Pos.X) < 0.01
                            && (tempPosList.PosList[0].Pos.Y < 0 || tempPosList.PosList[1].Pos.Y < 0))
                        {
                            tempPosList.PosList.Clear();
                        }
                    }

                }
                else if (Regex.IsMatch(data[m], Code_M15))
                {

                    // Closes the open run. Later coordinates only move the position until an M14
                    // opens a new run.
                    flag1 = true;
                }
                else if (Regex.IsMatch(data[m], Code_M14))
                {
                    // Opens a new run only when none is open. An M14 while a run is already open
                    // does nothing.
                    if (flag1)
                    {
                        flag1 = false;
                        OnePosList pl = new OnePosList();

                        // A run cannot exist outside a track, so M14 before any N line rejects the
                        // file.
                        if (CurLocus == null)
                            return false;

                        CurLocus.PosList.Add(pl);
                        tempPosList = pl;
                        LocusPos tempPos = new LocusPos();
                        // The run is seeded with the current position. For example, after X100 and
                        // Y200 with tempK 0.1, the first point is (10.0, 20.0).
                        tempPos.Pos.X = Convert.ToDouble(curX) * tempK;
                        tempPos.Pos.Y = Convert.ToDouble(curY) * tempK;
                        pStop = tempPos;
                        tempPosList.PosList.Add(tempPos);
                    }

                }        
                else if (Regex.IsMatch(data[m], Code_D1))
                {
                    ON = false;
                }
                else if (Regex.IsMatch(data[m], Code_D2))
                {
                    ON = true;
                }
                else if (Regex.IsMatch(data[m], Code_X_1) || Regex.IsMatch(data[m], Code_X_2))
                {
                    // In punch mode an X line places a punch at the new X and the current Y,
                    // whether or not a run is open.
                    if (searchpole == true)
                    {
                        if (!IsNum(data[m].Substring(1)))
                            return false;

                        double lastX = Convert.ToDouble(curY) * tempK;
                        double curfromX = Convert.ToDouble(data[m].Substring(1)) * tempK;
                        // The position also moves to the punch, so the next coordinate continues
                        // from there.
                        curX = Convert.ToInt32(data[m].Substring(1));

                        poleposAdd = new PunchPos();
                        poleposAdd.Pos.X =Convert.ToDouble(curX) * tempK;
                        poleposAdd.Pos.Y = Convert.ToDouble(curY) * tempK;

                        if (CurLocus == null)
                            return false;
                        CurLocus.PolePosList.Add(poleposAdd);
                        // Only one punch is taken per bare M43/M44. The following coordinate lines
                        // go back to moving or cutting.
                        searchpole = false;

                    }
                    else
                    {
                        // No run open: the X only updates the position. A non-numeric value
                        // rejects the file.
                        if (flag1 == true)
                        {
                            if (IsNum (data[m].Substring(1)))
                            {
                                curX = Convert.ToInt32(data[m].Substring(1));
                            }
                            else
                                return false ;

                        }
                        else
                        {
                            // Normal cut step. The new point uses the new X and the unchanged
                            // current Y.
                            if (searchup == false && searchpole == false)
                            {

                                LocusPos tempPos = new LocusPos();
                                if (!IsNum(data[m].Substring(1)))
                                    return false;
                                curX = Convert.ToInt32(data[m].Substring(1));
                                tempPos.Pos.X = Convert.ToDouble(curX) * tempK;
                                tempPos.Pos.Y = Convert.ToDouble(curY) * tempK;
                                pStop = tempPos;
                                // A run must have been opened by some M14 earlier in the file,
                                // otherwise the file is rejected.
                                if (tempPosList == null)
                                    return false;
                                if (tempPosList.PosList.Count > 0)
                                {
                                    //两个点几乎重合，第二个点过滤
                                    double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                                    double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                                    double difX = Math.Abs(tempPos.Pos.X - preX);
                                    double difY = Math.Abs(tempPos.Pos.Y - preY);
                                    // Values are integers times tempK, so the difference from the
                                    // last point is a whole number of steps. With tempK 0.1 and
                                    // last X 10.0, a new X of 10.0 gives 0 - 0.1 < -0.001 and is
                                    // dropped, while 10.1 gives 0 >= -0.001 and is kept. In effect
                                    // only exact repeats of the last point are dropped.
                                    if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                        tempPosList.PosList.Add(tempPos);
                                    else
                                    {
                                        if (tempPosList.PosList.Count > 0)
                                            pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                                    }

                                }
                                else
                                    tempPosList.PosList.Add(tempPos);
                            }
                            else
                            {
                                // Line right after M18/M19. Instead of adding a point, this line's
                                // coordinate is attached to the run's last point.
                                if (searchup == true)
                                {
                                    // tempPosList is dereferenced here without a null check, so
                                    // this branch expects a run to have been opened earlier in the
                                    // file.
                                    if (tempPosList.PosList.Count > 0)
                                    {
                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        LocusPos lastpos = tempPosList.PosList[tempPosList.PosList.Count - 1];

                                        double curfromX = Convert.ToDouble(data[m].Substring(1)) * tempK;
                                        double curfromY = Convert.ToDouble(curY) * tempK;
                                        curX = Convert.ToInt32(data[m].Substring(1));
                                        double lastX = lastpos.Pos.X;
                                        double lastY = lastpos.Pos.Y;
                                        double difX = Math.Abs(curfromX - lastX);
                                        double difY = Math.Abs(curfromY - lastY);
                                        // The mark is set only when the target lies more than 0.01
                                        // (scaled) from the last point in X or Y. For example,
                                        // last (10.0, 20.0) and a new X of 10.0 leave the point
                                        // unchanged.
                                        if (difX > 0.01 || difY > 0.01)
                                        {
                                            // The last point's type becomes ICutpos and the target
                                            // is stored in IVUCutPos. The run's length stays the
                                            // same.
                                            lastpos.Pointtype = PointType.ICutpos;
                                            lastpos.IVUCutPos.Pos.X = curfromX;
                                            lastpos.IVUCutPos.Pos.Y = curfromY;
                                        }
                                                
                                    }
                                    else
                                    {
                                        // With an empty run there is no point to mark, so the
                                        // coordinate only moves the position.
                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        curX = Convert.ToInt32(data[m].Substring(1));
                                    }

                                }
                                else if (searchpole == true)
                                {
                                    if (tempPosList.PosList.Count > 0)
                                    {

                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        LocusPos lastpos = tempPosList.PosList[tempPosList.PosList.Count - 1];

                                        double lastY = Convert.ToDouble(curY) * tempK;
                                        double cury = Convert.ToDouble(data[m].Substring(1)) * tempK;
                                        curX = Convert.ToInt32(data[m].Substring(1));
                                        poleposAdd.Pos.X = Convert.ToDouble(curX) * tempK;
                                        poleposAdd.Pos.Y = Convert.ToDouble(curY) * tempK ;
                                        if (CurLocus == null)
                                            return false;
                                        CurLocus.PolePosList.Add(poleposAdd);
                                    }
                                    else
                                    {
                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        curX = Convert.ToInt32(data[m].Substring(1));
                                    }
                                    searchpole = false;
                                }


                            }
                        }
                    }
                }
                else if (Regex.IsMatch(data[m], Code_Y_1) || Regex.IsMatch(data[m], Code_Y_2))
                {
                    // Y counterpart of the X branch above: in punch mode a punch is placed at the
                    // current X and the new Y, and the mode is cleared.
                    if (searchpole == true)
                    {
                        if (!IsNum(data[m].Substring(1)))
                            return false;

                        double lastY = Convert.ToDouble(curX) * tempK;
                        double cury = Convert.ToDouble(data[m].Substring(1)) * tempK;
                        curY = Convert.ToInt32(data[m].Substring(1));
                        poleposAdd = new PunchPos();
                        poleposAdd.Pos.X = Convert.ToDouble(curX) * tempK;
                        poleposAdd.Pos.Y = Convert.ToDouble(curY) * tempK;
                        if (CurLocus == null)
                            return false;
                        CurLocus.PolePosList.Add(poleposAdd);
                        searchpole = false;
                    }
                    else
                    {
                        // No run open: the Y only updates the position.
                        if (flag1 == true)
                        {
                            if (IsNum(data[m].Substring(1)))
                            {
                                curY = Convert.ToInt32(data[m].Substring(1));
                            }
                            else
                                return false ;

                        }
                        else
                        {
                            // Normal cut step using the current X and the new Y.
                            if (searchup == false && searchpole == false)
                            {
                                LocusPos tempPos = new LocusPos();
                                if (!IsNum(data[m].Substring(1)))
                                    return false;
                                curY = Convert.ToInt32(data[m].Substring(1));
                                tempPos.Pos.X = Convert.ToDouble(curX) * tempK;
                                tempPos.Pos.Y = Convert.ToDouble(curY) * tempK;
                                pStop = tempPos;
                                // As in the X branch, a cut point needs a run opened by an earlier
                                // M14.
                                if (tempPosList == null)
                                    return false;
                                if (tempPosList.PosList.Count > 0)
                                {
                                    //两个点几乎重合，第二个点过滤
                                    double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                                    double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                                    double difX = Math.Abs(tempPos.Pos.X - preX);
                                    double difY = Math.Abs(tempPos.Pos.Y - preY);
                                    // Same repeat filter as for X. Keeping X and moving Y by one
                                    // raw step gives difY - tempK = 0, so the point is kept.
                                    if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                        tempPosList.PosList.Add(tempPos);
                                    else
                                    {
                                        if (tempPosList.PosList.Count > 0)
                                            pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                                    }
                                }
                                else
                                    tempPosList.PosList.Add(tempPos);
                            }
                            else
                            {
                                // Cut-mark handling for a Y-only line: the target is the current X
                                // with the new Y.
                                if (searchup == true)
                                {
                                    if (tempPosList.PosList.Count > 0)
                                    {
                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        LocusPos lastpos = tempPosList.PosList[tempPosList.PosList.Count - 1];

                                        double curfromX = Convert.ToDouble(curX) * tempK;
                                        double curfromY = Convert.ToDouble(data[m].Substring(1)) * tempK;
                                        curY = Convert.ToInt32(data[m].Substring(1));
                                        double lastX = lastpos.Pos.X;
                                        double lastY = lastpos.Pos.Y;
                                        double difX = Math.Abs(curfromX - lastX);
                                        double difY = Math.Abs(curfromY - lastY);
                                        // Same 0.01 test as for X. If the line sets Y back to the
                                        // last point's Y, the point stays unchanged.
                                        if (difX > 0.01 || difY > 0.01)
                                        {
                                            lastpos.Pointtype = PointType.ICutpos;
                                            lastpos.IVUCutPos.Pos.X = curfromX;
                                            lastpos.IVUCutPos.Pos.Y = curfromY;
                                        }
                                    }
                                    else
                                    {
                                        // Empty run: the position moves and no mark is set.
                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        curY = Convert.ToInt32(data[m].Substring(1));
                                    }


                                }
                                else if (searchpole == true)
                                {
                                    if (tempPosList.PosList.Count > 0)
                                    {
                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        LocusPos lastpos = tempPosList.PosList[tempPosList.PosList.Count - 1];

                                        double lastY = Convert.ToDouble(curX) * tempK;
                                        double cury = Convert.ToDouble(data[m].Substring(1)) * tempK;
                                            curY = Convert.ToInt32(data[m].Substring(1));
                                            poleposAdd.Pos.X = Convert.ToDouble(curX) * tempK;
                                            poleposAdd.Pos.Y = Convert.ToDouble(curY) * tempK;
                                            if (CurLocus == null)
                                                return false;
                                            CurLocus.PolePosList.Add(poleposAdd);


                                    }
                                    else
                                    {
                                        if (!IsNum(data[m].Substring(1)))
                                            return false;
                                        curY = Convert.ToInt32(data[m].Substring(1));
                                    }
                                    searchpole = false;
                                }
                            }
                        }
                    }
                }
                else if (Regex.IsMatch(data[m], Code_XY_1) || Regex.IsMatch(data[m], Code_XY_2) || Regex.IsMatch(data[m], Code_XY_3) || Regex.IsMatch(data[m], Code_XY_4))  //把不同格式的XY分组，缩进
                {
                    // XY line in punch mode. The line is split at 'Y': the first part without its
                    // leading character gives X, and the second part gives Y. Both must be
                    // numeric.
                    if (searchpole == true)
                    {
                        poleposAdd = new PunchPos();
                        string[] d = StringHelper.SplitString(data[m], 'Y');
                        if (!IsNum(d[0].Substring(1)))
                                return false;
                        if (!IsNum(d[1]))
                                return false;
                        curX = Convert.ToInt32(d[0].Substring(1));
                        curY = Convert.ToInt32(d[1]);
                        poleposAdd.Pos.X = Convert.ToDouble(d[0].Substring(1)) * tempK;
                        poleposAdd.Pos.Y = Convert.ToDouble(d[1]) * tempK;
                        if (CurLocus == null)
                            return false;
                        // The punch is placed at the full new position, and the position moves
                        // there too.
                        CurLocus.PolePosList.Add(poleposAdd);

                        searchpole = false;
                    }
                    else
                    {
                        if (flag1 == true)
                        {
                            string[] d = StringHelper.SplitString(data[m], 'Y');
                            // No run open: both values must pass, and exactly two parts are
                            // required, otherwise the file is rejected. Only the position changes.
                            if (d.Length==2&&IsNum(d[0].Substring(1)) && IsNum(d[1]))
                            {
                                curX = Convert.ToInt32(d[0].Substring(1));
                                curY = Convert.ToInt32(d[1]);
                            }
                            else
                                return false;

                        }
                        else
                        {
                            // Cut step with both coordinates from the line.
                            if (searchup == false && searchpole == false)
                            {
                                LocusPos tempPos = new LocusPos();
                                string[] d = StringHelper.SplitString(data[m], 'Y');
                                // Exactly two parts are required. A line yielding any other count
                                // of parts rejects the file.
                                if (d.Length != 2)
                                    return false;
                                if (!IsNum(d[0].Substring(1)))
                                    return false;
                                if (!IsNum(d[1]))
                                    return false;
                                curX = Convert.ToInt32(d[0].Substring(1));
                                curY = Convert.ToInt32(d[1]);
                                tempPos.Pos.X = Convert.ToDouble(d[0].Substring(1)) * tempK;
                                tempPos.Pos.Y = Convert.ToDouble(d[1]) * tempK;
                                pStop = tempPos;
                                if (tempPosList == null)
                                    return false;
                                if (tempPosList.PosList.Count > 0)
                                {
                                    //两个点几乎重合，第二个点过滤
                                    double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                                    double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                                    double difX = Math.Abs(tempPos.Pos.X - preX);
                                    double difY = Math.Abs(tempPos.Pos.Y - preY);
                                    // Either coordinate moving by at least one raw step keeps the
                                    // point. For example, with tempK 0.1 a move from (10.0, 20.0)
                                    // to (10.0, 20.1) is kept, and a repeat of (10.0, 20.0) is
                                    // dropped.
                                    if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                    {
                                        tempPosList.PosList.Add(tempPos);
                                    }
                                    else
                                    {
                                        if (tempPosList.PosList.Count > 0)
                                            pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                                    }
                                }
                                else
                                    tempPosList.PosList.Add(tempPos);
                            }
                            else
                            {
                                // Cut mark from an XY line. The target is the full new position,
                                // and the position moves there even when no mark is set.
                                if (searchup == true)
                                {
                                    if (tempPosList.PosList.Count > 0)
                                    {
                                        string[] d = StringHelper.SplitString(data[m], 'Y');
                                        if (d.Length != 2)
                                            return false;
                                        if (!IsNum(d[0].Substring(1)))
                                            return false;
                                        if (!IsNum(d[1]))
                                            return false;
                                        LocusPos lastpos = tempPosList.PosList[tempPosList.PosList.Count - 1];

                                        double curfromX = Convert.ToDouble(d[0].Substring(1)) * tempK;
                                        double curfromY = Convert.ToDouble(d[1]) * tempK;
                                        curX = Convert.ToInt32(d[0].Substring(1));
                                        curY = Convert.ToInt32(d[1]);
                                        double lastX = lastpos.Pos.X;
                                        double lastY = lastpos.Pos.Y;
                                        double difX = Math.Abs(curfromX - lastX);
                                        double difY = Math.Abs(curfromY - lastY);
                                        if (difX > 0.01 || difY > 0.01)
                                        {
                                            lastpos.Pointtype = PointType.ICutpos;
                                            lastpos.IVUCutPos.Pos.X = curfromX;
                                            lastpos.IVUCutPos.Pos.Y = curfromY;
                                        }

                                    }
                                    else
                                    {
                                        string[] d = StringHelper.SplitString(data[m], 'Y');
                                        if (d.Length != 2)
                                            return false;
                                        if (!IsNum(d[0].Substring(1)))
                                            return false;
                                        if (!IsNum(d[1]))
                                            return false;
                                        curX = Convert.ToInt32(d[0].Substring(1));
                                        curY = Convert.ToInt32(d[1]);
                                    }


                                }
                                else if (searchpole == true)
                                {
                                    if (tempPosList.PosList.Count > 0)
                                    {

                                        poleposAdd = new PunchPos();
                                        string[] d = StringHelper.SplitString(data[m], 'Y');
                                        if (!IsNum(d[0].Substring(1)))
                                            return false;
                                        if (!IsNum(d[1]))
                                            return false;
                                        curX = Convert.ToInt32(d[0].Substring(1));
                                        curY = Convert.ToInt32(d[1]);
                                        poleposAdd.Pos.X = Convert.ToDouble(d[0].Substring(1)) * tempK;
                                        poleposAdd.Pos.Y = Convert.ToDouble(d[1]) * tempK;
                                        if (CurLocus == null)
                                            return false;
                                        CurLocus.PolePosList.Add(poleposAdd);
                                    }
                                    else
                                    {
                                        string[] d = StringHelper.SplitString(data[m], 'Y');
                                        if (d.Length != 2)
                                            return false;
                                        if (!IsNum(d[0].Substring(1)))
                                            return false;
                                        if (!IsNum(d[1]))
                                            return false;
                                        curX = Convert.ToInt32(d[0].Substring(1));
                                        curY = Convert.ToInt32(d[1]);
                                    }
                                    searchpole = false;
                                }
                            }
                        }
                    }
                }
                else if (Regex.IsMatch(data[m], Code_M15XY_1) || Regex.IsMatch(data[m], Code_M15XY_2) || Regex.IsMatch(data[m], Code_M15XY_3) || Regex.IsMatch(data[m], Code_M15XY_4) 
                    || Regex.IsMatch(data[m], Code_M15XY_5) || Regex.IsMatch(data[m], Code_M15XY_6) || Regex.IsMatch(data[m], Code_M15XY_7) || Regex.IsMatch(data[m], Code_M15XY_8))  //把不同格式的XY分组，缩进
                {
                    // Combined close-and-move line. Both cases of M15 are removed first so the
                    // remainder splits like a plain XY line, e.g. M15X100Y200 gives X100 and 200.
                    string mod = data[m].Replace("M15","");
                    mod = mod.Replace("m15", "");
                        // The run is closed before moving, so the new position is a plain move and
                        // no point is added.
                        flag1 = true;
                        string[] d = StringHelper.SplitString(mod, 'Y');
                        if (d.Length == 2 && IsNum(d[0].Substring(1)) && IsNum(d[1]))
                        {
                            curX = Convert.ToInt32(d[0].Substring(1));
                            curY = Convert.ToInt32(d[1]);
                        }
                        else
                            return false;
                 
                }
                else if (Regex.IsMatch(data[m], Code_M15X_1) || Regex.IsMatch(data[m], Code_M15X_2) || Regex.IsMatch(data[m], Code_M15X_3) || Regex.IsMatch(data[m], Code_M15X_4))  //把不同格式的XY分组，缩进
                {
                    // Close-and-move with X only. Y keeps its current value.
                    string mod = data[m].Replace("M15", "");
                    mod = mod.Replace("m15", "");
                        flag1 = true;
                        if (IsNum(mod.Substring(1)))
                        {
                            curX = Convert.ToInt32(mod.Substring(1));
                        }
                        else
                            return false;

                }
                else if (Regex.IsMatch(data[m], Code_M15Y_1) || Regex.IsMatch(data[m], Code_M15Y_2) || Regex.IsMatch(data[m], Code_M15Y_3) || Regex.IsMatch(data[m], Code_M15Y_4))  //把不同格式的XY分组，缩进
                {
                    // Close-and-move with Y only. X keeps its current value.
                    string mod = data[m].Replace("M15", "");
                    mod = mod.Replace("m15", "");
                        flag1 = true;
                        if (IsNum(mod.Substring(1)))
                        {
                            curY = Convert.ToInt32(mod.Substring(1));
                        }
                        else
                            return false;

                }
                else if (Regex.IsMatch(data[m], Code_M14XY_1) || Regex.IsMatch(data[m], Code_M14XY_2) || Regex.IsMatch(data[m], Code_M14XY_3) || Regex.IsMatch(data[m], Code_M14XY_4)
                    || Regex.IsMatch(data[m], Code_M14XY_5) || Regex.IsMatch(data[m], Code_M14XY_6) || Regex.IsMatch(data[m], Code_M14XY_7) || Regex.IsMatch(data[m], Code_M14XY_8))  //把不同格式的XY分组，缩进
                {
                    // Combined cut-and-move line. With M14 removed, the rest is read as XY. When
                    // no run is open, a run is started at the current position and the target is
                    // added in the same step.
                    string mod = data[m].Replace("M14", "");
                    mod = mod.Replace("m14", "");
                    // For example, after M15X100Y200 with tempK 0.1, M14X300Y200 gives a new run
                    // [(10.0, 20.0), (30.0, 20.0)].
                    if (flag1)
                    {
                        flag1 = false;
                        OnePosList pl = new OnePosList();

                        if (CurLocus == null)
                            return false;

                        CurLocus.PosList.Add(pl);
                        tempPosList = pl;
                        LocusPos tempPos = new LocusPos();
                        tempPos.Pos.X = Convert.ToDouble(curX) * tempK;
                        tempPos.Pos.Y = Convert.ToDouble(curY) * tempK;
                        pStop = tempPos;
                        tempPosList.PosList.Add(tempPos);
                        LocusPos tempPos2 = new LocusPos();

                        string[] d = StringHelper.SplitString(mod, 'Y');
                        if (d.Length != 2)
                            return false;
                        if (!IsNum(d[0].Substring(1)))
                            return false;
                        if (!IsNum(d[1]))
                            return false;
                        curX = Convert.ToInt32(d[0].Substring(1));
                        curY = Convert.ToInt32(d[1]);
                        tempPos2.Pos.X = Convert.ToDouble(d[0].Substring(1)) * tempK;
                        tempPos2.Pos.Y = Convert.ToDouble(d[1]) * tempK;
                        pStop = tempPos2;
                        if (tempPosList == null)
                            return false;
                        // The run holds only the seed here, so the filter compares the target with
                        // the start. M14X100Y200 when already at (100, 200) drops the target and
                        // leaves a one-point run. If that run is in the last track, the final
                        // cleanup removes it.
                        if (tempPosList.PosList.Count > 0)
                        {
                            //两个点几乎重合，第二个点过滤
                            double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                            double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                            double difX = Math.Abs(tempPos2.Pos.X - preX);
                            double difY = Math.Abs(tempPos2.Pos.Y - preY);
                            if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                tempPosList.PosList.Add(tempPos2);
                            else
                            {
                                if (tempPosList.PosList.Count > 0)
                                    pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                            }

                        }
                        else
                            tempPosList.PosList.Add(tempPos2);
                    }
                    else
                    {
                        // A run is already open, so the target is appended to it, subject to the
                        // same repeat filter.
                        LocusPos tempPos2 = new LocusPos();

                        string[] d = StringHelper.SplitString(mod, 'Y');
                        if (d.Length != 2)
                            return false;
                        if (!IsNum(d[0].Substring(1)))
                            return false;
                        if (!IsNum(d[1]))
                            return false;
                        curX = Convert.ToInt32(d[0].Substring(1));
                        curY = Convert.ToInt32(d[1]);
                        tempPos2.Pos.X = Convert.ToDouble(d[0].Substring(1)) * tempK;
                        tempPos2.Pos.Y = Convert.ToDouble(d[1]) * tempK;
                        pStop = tempPos2;
                        if (tempPosList == null)
                            return false;
                        if (tempPosList.PosList.Count > 0)
                        {
                            //两个点几乎重合，第二个点过滤
                            double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                            double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                            double difX = Math.Abs(tempPos2.Pos.X - preX);
                            double difY = Math.Abs(tempPos2.Pos.Y - preY);
                            if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                tempPosList.PosList.Add(tempPos2);
                            else
                            {
                                if (tempPosList.PosList.Count > 0)
                                    pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                            }
                        }
                        else
                            tempPosList.PosList.Add(tempPos2);
                    }
                }

                else if (Regex.IsMatch(data[m], Code_M14X_1) || Regex.IsMatch(data[m], Code_M14X_2) || Regex.IsMatch(data[m], Code_M14X_3) || Regex.IsMatch(data[m], Code_M14X_4) )  //把不同格式的XY分组，缩进
                {
                    // Cut-and-move with X only. The target keeps the current Y, and a run is
                    // started first if none is open.
                    string mod = data[m].Replace("M14", "");
                    mod = mod.Replace("m14", "");
                    if (flag1)
                    {
                        flag1 = false;
                        OnePosList pl = new OnePosList();

                        if (CurLocus == null)
                            return false;

                        CurLocus.PosList.Add(pl);
                        tempPosList = pl;
                        LocusPos tempPos = new LocusPos();
                        tempPos.Pos.X = Convert.ToDouble(curX) * tempK;
                        tempPos.Pos.Y = Convert.ToDouble(curY) * tempK;
                        pStop = tempPos;
                        tempPosList.PosList.Add(tempPos);
                        LocusPos tempPos2 = new LocusPos();
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        // The position moves before the point is built, so the next line continues
                        // from the target.
                        curX = Convert.ToInt32(mod.Substring(1));
                        tempPos2.Pos.X = Convert.ToDouble(mod.Substring(1)) * tempK;
                        tempPos2.Pos.Y = Convert.ToDouble(curY) * tempK;
                        pStop = tempPos2;
                        if (tempPosList == null)
                            return false;
                        // The seed is the only point here, so a target equal to the start is
                        // dropped as a repeat.
                        if (tempPosList.PosList.Count > 0)
                        {
                            //两个点几乎重合，第二个点过滤
                            double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                            double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                            double difX = Math.Abs(tempPos2.Pos.X - preX);
                            double difY = Math.Abs(tempPos2.Pos.Y - preY);
                            if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                tempPosList.PosList.Add(tempPos2);
                            else
                            {
                                if (tempPosList.PosList.Count > 0)
                                    pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                            }

                        }
                        else
                            tempPosList.PosList.Add(tempPos2);
                    }
                    else
                    {
                        // Run already open: the target is appended, subject to the repeat filter.
                        LocusPos tempPos2 = new LocusPos();
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curX = Convert.ToInt32(mod.Substring(1));
                        tempPos2.Pos.X = Convert.ToDouble(mod.Substring(1)) * tempK;
                        tempPos2.Pos.Y = Convert.ToDouble(curY) * tempK;
                        pStop = tempPos2;
                        if (tempPosList == null)
                            return false;
                        if (tempPosList.PosList.Count > 0)
                        {
                            //两个点几乎重合，第二个点过滤
                            double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                            double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                            double difX = Math.Abs(tempPos2.Pos.X - preX);
                            double difY = Math.Abs(tempPos2.Pos.Y - preY);
                            if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                tempPosList.PosList.Add(tempPos2);
                            else
                            {
                                if (tempPosList.PosList.Count > 0)
                                    pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                            }
                        }
                        else
                            tempPosList.PosList.Add(tempPos2);
                    }
                }
                else if (Regex.IsMatch(data[m], Code_M14Y_1) || Regex.IsMatch(data[m], Code_M14Y_2) || Regex.IsMatch(data[m], Code_M14Y_3) || Regex.IsMatch(data[m], Code_M14Y_4) )  //把不同格式的XY分组，缩进
                {
                    // Cut-and-move with Y only. The target keeps the current X, and a run is
                    // started first if none is open.
                    string mod = data[m].Replace("M14", "");
                    mod = mod.Replace("m14", "");
                    if (flag1)
                    {
                        flag1 = false;
                        OnePosList pl = new OnePosList();

                        if (CurLocus == null)
                            return false;

                        CurLocus.PosList.Add(pl);
                        tempPosList = pl;
                        LocusPos tempPos = new LocusPos();
                        tempPos.Pos.X = Convert.ToDouble(curX) * tempK;
                        tempPos.Pos.Y = Convert.ToDouble(curY) * tempK;
                        pStop = tempPos;
                        tempPosList.PosList.Add(tempPos);
                        LocusPos tempPos2 = new LocusPos();
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        // The position moves before the point is built, so the next line continues
                        // from the target.
                        curY = Convert.ToInt32(mod.Substring(1));
                        tempPos2.Pos.X = Convert.ToDouble(curX) * tempK;
                        tempPos2.Pos.Y = Convert.ToDouble(mod.Substring(1)) * tempK;
                        pStop = tempPos2;
                        if (tempPosList == null)
                            return false;
                        // The seed is the only point here, so a target equal to the start is
                        // dropped as a repeat.
                        if (tempPosList.PosList.Count > 0)
                        {
                            //两个点几乎重合，第二个点过滤
                            double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                            double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                            double difX = Math.Abs(tempPos2.Pos.X - preX);
                            double difY = Math.Abs(tempPos2.Pos.Y - preY);
                            if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                tempPosList.PosList.Add(tempPos2);
                            else
                            {
                                if (tempPosList.PosList.Count > 0)
                                    pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                            }

                        }
                        else
                            tempPosList.PosList.Add(tempPos2);
                    }
                    else
                    {
                        // Run already open: the target is appended, subject to the repeat filter.
                        LocusPos tempPos2 = new LocusPos();
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curY = Convert.ToInt32(mod.Substring(1));
                        tempPos2.Pos.X = Convert.ToDouble(curX) * tempK;
                        tempPos2.Pos.Y = Convert.ToDouble(mod.Substring(1)) * tempK;
                        pStop = tempPos2;
                        if (tempPosList == null)
                            return false;
                        if (tempPosList.PosList.Count > 0)
                        {
                            //两个点几乎重合，第二个点过滤
                            double preX = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.X;
                            double preY = tempPosList.PosList[tempPosList.PosList.Count - 1].Pos.Y;
                            double difX = Math.Abs(tempPos2.Pos.X - preX);
                            double difY = Math.Abs(tempPos2.Pos.Y - preY);
                            if (difX - tempK >= -0.001 || difY - tempK >= -0.001)
                                tempPosList.PosList.Add(tempPos2);
                            else
                            {
                                if (tempPosList.PosList.Count > 0)
                                    pStop = tempPosList.PosList[tempPosList.PosList.Count - 1];
                            }
                        }
                        else
                            tempPosList.PosList.Add(tempPos2);
                    }
                }


                else if (Regex.IsMatch(data[m], Code_M43XY_1) || Regex.IsMatch(data[m], Code_M43XY_2) || Regex.IsMatch(data[m], Code_M43XY_3) || Regex.IsMatch(data[m], Code_M43XY_4)
                    || Regex.IsMatch(data[m], Code_M43XY_5) || Regex.IsMatch(data[m], Code_M43XY_6) || Regex.IsMatch(data[m], Code_M43XY_7) || Regex.IsMatch(data[m], Code_M43XY_8)
                    || Regex.IsMatch(data[m], Code_M43XY_9) || Regex.IsMatch(data[m], Code_M43XY_10) || Regex.IsMatch(data[m], Code_M43XY_11) || Regex.IsMatch(data[m], Code_M43XY_12)
                    || Regex.IsMatch(data[m], Code_M44XY_1) || Regex.IsMatch(data[m], Code_M44XY_2) || Regex.IsMatch(data[m], Code_M44XY_3) || Regex.IsMatch(data[m], Code_M44XY_4)
                    || Regex.IsMatch(data[m], Code_M44XY_5) || Regex.IsMatch(data[m], Code_M44XY_6) || Regex.IsMatch(data[m], Code_M44XY_7) || Regex.IsMatch(data[m], Code_M44XY_8)
                    || Regex.IsMatch(data[m], Code_M44XY_9) || Regex.IsMatch(data[m], Code_M44XY_10) || Regex.IsMatch(data[m], Code_M44XY_11) || Regex.IsMatch(data[m], Code_M44XY_12))  //把不同格式的XY分组，缩进
                {
                    // Punch line with coordinates. The M43, M44 and M15 codes are removed in both
                    // cases and the rest is read as XY. The punch is added directly, and
                    // searchpole and flag1 keep their values.
                    string mod = data[m].Replace("M43", "");
                    mod = mod.Replace("m43", "");
                    mod = mod.Replace("M44", "");
                    mod = mod.Replace("m44", "");
                    mod = mod.Replace("M15", "");
                    mod = mod.Replace("m15", "");

                    {
                        poleposAdd = new PunchPos();
                        string[] d = StringHelper.SplitString(mod, 'Y');
                        if (!IsNum(d[0].Substring(1)))
                            return false;
                        if (!IsNum(d[1]))
                            return false;
                        curX = Convert.ToInt32(d[0].Substring(1));
                        curY = Convert.ToInt32(d[1]);
                        poleposAdd.Pos.X = Convert.ToDouble(d[0].Substring(1)) * tempK;
                        poleposAdd.Pos.Y = Convert.ToDouble(d[1]) * tempK;
                        if (CurLocus == null)
                            return false;
                        // The position also moves to the punch, so an open run continues from
                        // there on the next cut line.
                        CurLocus.PolePosList.Add(poleposAdd);
                    }
                }
                else if (Regex.IsMatch(data[m], Code_M43X_1) || Regex.IsMatch(data[m], Code_M43X_2) || Regex.IsMatch(data[m], Code_M43X_3) || Regex.IsMatch(data[m], Code_M43X_4)
                    || Regex.IsMatch(data[m], Code_M43X_5) || Regex.IsMatch(data[m], Code_M43X_6)
                    || Regex.IsMatch(data[m], Code_M44X_1) || Regex.IsMatch(data[m], Code_M44X_2) || Regex.IsMatch(data[m], Code_M44X_3) || Regex.IsMatch(data[m], Code_M44X_4)
                    || Regex.IsMatch(data[m], Code_M44X_5) || Regex.IsMatch(data[m], Code_M44X_6))  //把不同格式的XY分组，缩进
                {
                    // Punch with X only. Y comes from the current position and the position's X
                    // moves to the punch.
                    string mod = data[m].Replace("M43", "");
                    mod = mod.Replace("m43", "");
                    mod = mod.Replace("M44", "");
                    mod = mod.Replace("m44", "");
                    mod = mod.Replace("M15", "");
                    mod = mod.Replace("m15", "");

                    {
                        poleposAdd = new PunchPos();
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curX = Convert.ToInt32(mod.Substring(1));
                        poleposAdd.Pos.X = Convert.ToDouble(mod.Substring(1)) * tempK;
                        poleposAdd.Pos.Y = Convert.ToDouble(curY) * tempK;
                        if (CurLocus == null)
                            return false;
                        CurLocus.PolePosList.Add(poleposAdd);
                    }
                }

                else if (Regex.IsMatch(data[m], Code_M43Y_1) || Regex.IsMatch(data[m], Code_M43Y_2) || Regex.IsMatch(data[m], Code_M43Y_3) || Regex.IsMatch(data[m], Code_M43Y_4)
                    || Regex.IsMatch(data[m], Code_M43Y_5) || Regex.IsMatch(data[m], Code_M43Y_6) 
                    || Regex.IsMatch(data[m], Code_M44Y_1) || Regex.IsMatch(data[m], Code_M44Y_2) || Regex.IsMatch(data[m], Code_M44Y_3) || Regex.IsMatch(data[m], Code_M44Y_4)
                    || Regex.IsMatch(data[m], Code_M44Y_5) || Regex.IsMatch(data[m], Code_M44Y_6))  //把不同格式的XY分组，缩进
                {
                    // Punch with Y only. X comes from the current position and the position's Y
                    // moves to the punch.
                    string mod = data[m].Replace("M43", "");
                    mod = mod.Replace("m43", "");
                    mod = mod.Replace("M44", "");
                    mod = mod.Replace("m44", "");
                    mod = mod.Replace("M15", "");
                    mod = mod.Replace("m15", "");

                    {
                        poleposAdd = new PunchPos();
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curY = Convert.ToInt32(mod.Substring(1));
                        poleposAdd.Pos.X = Convert.ToDouble(curX) * tempK;
                        poleposAdd.Pos.Y = Convert.ToDouble(mod.Substring(1)) * tempK;
                        if (CurLocus == null)
                            return false;
                        CurLocus.PolePosList.Add(poleposAdd);
                    }
                }
                else if (Regex.IsMatch(data[m], Code_D1XY_1) || Regex.IsMatch(data[m], Code_D1XY_2) || Regex.IsMatch(data[m], Code_D1XY_3) || Regex.IsMatch(data[m], Code_D1XY_4)
                    || Regex.IsMatch(data[m], Code_D1XY_5) || Regex.IsMatch(data[m], Code_D1XY_6) || Regex.IsMatch(data[m], Code_D1XY_7) || Regex.IsMatch(data[m], Code_D1XY_8)
                    
                    || Regex.IsMatch(data[m], Code_D2XY_1) || Regex.IsMatch(data[m], Code_D2XY_2) || Regex.IsMatch(data[m], Code_D2XY_3) || Regex.IsMatch(data[m], Code_D2XY_4)
                    || Regex.IsMatch(data[m], Code_D2XY_5) || Regex.IsMatch(data[m], Code_D2XY_6) || Regex.IsMatch(data[m], Code_D2XY_7) || Regex.IsMatch(data[m], Code_D2XY_8))  //把不同格式的XY分组，缩进
                {
                    // D1/D2 with coordinates only moves the position. No point is added even while
                    // a run is open, so the next cut point starts from here.
                    string mod = data[m].Replace("D1", "");
                    mod = mod.Replace("d1", "");
                    mod = mod.Replace("D2", "");
                    mod = mod.Replace("d2", "");
                    {
                        string[] d = StringHelper.SplitString(mod, 'Y');
                        if (!IsNum(d[0].Substring(1)))
                            return false;
                        if (!IsNum(d[1]))
                            return false;
                        curX = Convert.ToInt32(d[0].Substring(1));
                        curY = Convert.ToInt32(d[1]);
                    }
                }

                else if (Regex.IsMatch(data[m], Code_D1X_1) || Regex.IsMatch(data[m], Code_D1X_2) || Regex.IsMatch(data[m], Code_D1X_3) || Regex.IsMatch(data[m], Code_D1X_4) 
                    || Regex.IsMatch(data[m], Code_D2X_1) || Regex.IsMatch(data[m], Code_D2X_2) || Regex.IsMatch(data[m], Code_D2X_3) || Regex.IsMatch(data[m], Code_D2X_4) )  //把不同格式的XY分组，缩进
                {
                    // D1/D2 with X only updates X.
                    string mod = data[m].Replace("D1", "");
                    mod = mod.Replace("d1", "");
                    mod = mod.Replace("D2", "");
                    mod = mod.Replace("d2", "");
                    {
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curX = Convert.ToInt32(mod.Substring(1));
                    }
                }
                else if (Regex.IsMatch(data[m], Code_D1Y_1) || Regex.IsMatch(data[m], Code_D1Y_2) || Regex.IsMatch(data[m], Code_D1Y_3) || Regex.IsMatch(data[m], Code_D1Y_4)
                    || Regex.IsMatch(data[m], Code_D2Y_1) || Regex.IsMatch(data[m], Code_D2Y_2) || Regex.IsMatch(data[m], Code_D2Y_3) || Regex.IsMatch(data[m], Code_D2Y_4) )  //把不同格式的XY分组，缩进
                {
                    // D1/D2 with Y only updates Y.
                    string mod = data[m].Replace("D1", "");
                    mod = mod.Replace("d1", "");
                    mod = mod.Replace("D2", "");
                    mod = mod.Replace("d2", "");
                    {
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curY = Convert.ToInt32(mod.Substring(1));
                    }
                }
                else if (Regex.IsMatch(data[m], Code_QXY_1) || Regex.IsMatch(data[m], Code_QXY_2) || Regex.IsMatch(data[m], Code_QXY_3) || Regex.IsMatch(data[m], Code_QXY_4))  //把不同格式的XY分组，缩进
                {
                    // Q with coordinates only moves the position. Q is removed in both cases
                    // before the rest is read as XY.
                    string mod = data[m].Replace("Q", "");
                    mod = mod.Replace("q", "");
                    {
                        string[] d = StringHelper.SplitString(mod, 'Y');
                        if (!IsNum(d[0].Substring(1)))
                            return false;
                        if (!IsNum(d[1]))
                            return false;
                        curX = Convert.ToInt32(d[0].Substring(1));
                        curY = Convert.ToInt32(d[1]);
                    }
                }
                else if (Regex.IsMatch(data[m], Code_QX_1) || Regex.IsMatch(data[m], Code_QX_2))  //把不同格式的XY分组，缩进
                {
                    // Q with X only updates X.
                    string mod = data[m].Replace("Q", "");
                    mod = mod.Replace("q", "");
                    {
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curX = Convert.ToInt32(mod.Substring(1));
                    }
                }
                else if (Regex.IsMatch(data[m], Code_QY_1) || Regex.IsMatch(data[m], Code_QY_2))//把不同格式的XY分组，缩进
                {
                    // Q with Y only updates Y.
                    string mod = data[m].Replace("Q", "");
                    mod = mod.Replace("q", "");
                    {
                        if (!IsNum(mod.Substring(1)))
                            return false;
                        curY = Convert.ToInt32(mod.Substring(1));
                    }
                }
                

            }
            //******************删除空轨迹或空唯一点轨迹**************************//
            if (datasave != null && datasave.LocusList.Count > 0)
            {
                // Only the last track is cleaned here. Every earlier track was already cleaned
                // when the next N line arrived.
                int lcount = datasave.LocusList.Count - 1;
                for (int i = 0; i < datasave.LocusList[lcount].PosList.Count; i++)
                {
                    // Stricter than the cleanup at an N line: runs holding a single plain Locuspos
                    // point are also dropped. A lone point that carries a cut mark (ICutpos) is
                    // kept.
                    if ((datasave.LocusList[lcount].PosList[i].PosList.Count == 0) ||
                        ((datasave.LocusList[lcount].PosList[i].PosList.Count == 1) && (datasave.LocusList[lcount].PosList[i].PosList[0].Pointtype == PointType.Locuspos)))
                    {
                        datasave.LocusList[lcount].PosList.RemoveAt(i);
                        i--;
                    }
                }
                // A last track left with no run and no punch point is removed.
                if (datasave.LocusList[lcount].PosList.Count == 0 && datasave.LocusList[lcount].PolePosList.Count == 0)
                    datasave.LocusList.Remove(datasave.LocusList[lcount]);
            }


            // Runs after both cleanups so it sees only the tracks and runs that remain.
            RecognizeIKnife(datasave);

            // Reached after the last line or an M0/M00. datasave now holds the scaled tracks in
            // file order.
            return true;

        }





    }
}
