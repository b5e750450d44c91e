/*
 * Turns the text lines of a cutting program into loci, path points and punch points inside a
 * OneCutData, in one pass of GetPosData_Mark_New. Each line has its spaces and line breaks
 * stripped and is then tested against the Code_ patterns in a fixed order; the first pattern that
 * matches decides what the line does. Loop state carries meaning from line to line: the current
 * locus, the open path, the last raw coordinates and the start_locus, is_blow and is_special
 * flags. The order of lines therefore matters. Empty paths and loci are pruned when a new locus
 * opens and again at the end, and RecognizeIKnife runs only after a pass that succeeds.
 */
using System;

namespace CutControl
{
    internal partial class FileReader
    {
        /// <summary>
        /// Fills datasave.LocusList from data and returns true, or returns false as soon as a line
        /// fails its IsNum check or needs a locus or path that does not exist yet. On false, the
        /// loci and points added so far stay in datasave and RecognizeIKnife is not called. Each
        /// entry of data is overwritten with its stripped text, so the caller's array is changed.
        /// </summary>
        private static bool GetPosData_Mark_New(OneCutData datasave, string[] data)
        {
            // The last point built for the open path. When the spacing check drops a new point,
            // this is set back to the last point that was kept, so it matches the tail of
            // dot_locus again.
            LocusPos pos_locus = null;
            // The locus opened by the latest N line. New paths and punch points are attached to
            // it, and every branch that needs it while it is still null returns false. This means
            // coordinate-bearing cut or punch lines before the first N fail.
            OneLocus locus = null;
            // The open path, which is a OnePosList held in locus.PosList, and which cut lines
            // extend. It is replaced only when an M14 line opens a path. After an N line it still
            // points at the previous locus's last path until the next path opens.
            OnePosList dot_locus = null;
            // Punch point under construction; each punch branch makes a fresh PunchPos, so no
            // punch object is shared between two holes.
            PunchPos pos_punch = null;

            // Raw integer coordinates are multiplied by gain before they go into fanjiamix and
            // fanjiamiy, so X1234 enters as 123.4. The same value is the minimum step that the
            // spacing checks below require between two kept points.
            double gain = 0.1;
            // While true, coordinate lines only move the current position and nothing is cut. The
            // next M14-type line opens a new path at that position and clears the flag. It starts
            // true and is set true again by N lines and by every M15 form.
            bool start_locus = true;
            bool is_D1 = true;

            // Raw integer coordinates of the current position. A line that gives only X keeps the
            // previous Y. For example, X100 followed by Y50 leaves Pos_x=100 and Pos_y=50, and a
            // path opened next starts from 100*0.1 and 50*0.1 before fanjiamix/fanjiamiy.
            int Pos_x = 0; int Pos_y = 0;

            // Serial number for the next locus, counting from 1. It is consumed even for loci
            // later pruned as empty, so the surviving serial numbers can have gaps: if locus 1
            // ends up empty and is removed, the next one is still numbered 2.
            int serialNum = 1;

            //M17/M18 blow kniff
            bool is_blow = false;
            // Counts lines since an M18/M19 match; is_blow is cleared once the count passes 1.
            int is_blow_mark = 0;

            //MXX
            bool is_special = false;

            // The index moves forward in one place at the bottom of the loop, so every branch that
            // does not break or return falls through to that increment.
            for (int i = 0; i < data.Length;)
            {
                // The stripped text is written back into data[i], and the pattern tests and number
                // parsing below all see the compact form. For example, "X 100 Y 50\r" becomes
                // "X100Y50".
                data[i] = data[i].Replace(" ", "");
                data[i] = data[i].Replace("\r", "");
                data[i] = data[i].Replace("\n", "");
                //temporary valid only one line after M17/M18
                if (is_blow)
                    is_blow_mark++;

                // Blow mode lasts exactly one following line. On the M18/M19 line the mark is
                // reset to 0. The next line raises it to 1 and is still handled in blow mode. The
                // line after that raises it to 2, which clears is_blow before that line is
                // handled.
                if (is_blow_mark > 1)
                {
                    is_blow = false;
                }


                // A Code_M20 match builds no geometry.
                if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M20))
                {
                    //already header pos
                    i++;
                }
                //N new locus
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_N))
                {
                    // Before a new locus opens, the previous one loses its empty paths. It is
                    // removed when no path and no punch hole is left, the same rule as the
                    // end-of-file cleanup.
                    if (locus != null)    //
                    {
                        // Going back one index after RemoveAt keeps the scan from skipping the
                        // element that slides into slot j. For example, with path sizes [0,0,3],
                        // both empty paths are removed and only the 3-point path remains.
                        for (int j = 0; j < locus.PosList.Count; j++)
                        {
                            if (locus.PosList[j].PosList.Count == 0)
                            {
                                locus.PosList.RemoveAt(j);
                                j--;
                            }
                        }
                        if (locus.PosList.Count == 0 && locus.PolePosList.Count == 0)
                            datasave.LocusList.Remove(locus);
                    }
                    // Every new locus begins in move mode, so its first coordinates only position
                    // the head until an M14 line opens a path. dot_locus is not reset here.
                    start_locus = true;
                    OneLocus tmp = new OneLocus();
                    // Extended information after "N"
                    if (!IsNum(data[i].Substring(1)))
                        return false;
                    // Serial numbers follow the order of N lines, not the text after N. A file
                    // whose N lines read N5 and N2 still gets loci numbered 1 and 2.
                    tmp.SerialNum = serialNum;
                    serialNum++;
                    datasave.LocusList.Add(tmp);
                    locus = tmp;
                }
                //M00/M0 stop witout clear
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M0) || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M00))
                {
                    // Lines after an M0/M00 stop are ignored. The loop exits normally, so the end
                    // cleanup and RecognizeIKnife still run and the method returns true.
                    break;
                }
                //readme M17/M18 more lined pos
                else if (
                    System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M18)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M19))
                {
                    // Starts the one-line blow window traced above. A second match inside the
                    // window resets the count and extends it.
                    is_blow = true;
                    is_blow_mark = 0;
                }
                //M43/M44 punch mark
                else if (
                    System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43))
                {
                    // Arms punch handling for the next coordinate line; see is_special above.
                    is_special = true;
                }
                //M69 drop a vertical two point line below zero
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M69))
                {
                    // Clears a two-point vertical path that reaches below zero. For example,
                    // points (5.0, 0.0) and (5.0, -3.0) have an x difference of 0 (under 0.01) and
                    // a negative y, so both points are cleared. A path of any other length is left
                    // as is. The emptied path is removed later by the pruning at the next N line
                    // or by the end cleanup.
                    if (dot_locus != null && dot_locus.PosList.Count == 2)
                        if (Math.Abs(dot_locus.PosList[0].Pos.X - dot_locus.PosList[1].Pos.X) < 0.01)
                            if (dot_locus.PosList[0].Pos.Y < 0 || dot_locus.PosList[1].Pos.Y < 0)
                                dot_locus.PosList.Clear();
                }
                //CUTONLY
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15))
                {
                    // A bare M15 returns to move mode. The open path stays in the locus, and the
                    // next M14 starts a separate path.
                    start_locus = true;
                }
                //CUTCONT
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14))
                {
                    // A bare M14 opens a path only from move mode. If a path is already open, the
                    // line does nothing and later points continue the same path.
                    if (start_locus)
                    {
                        start_locus = false;
                        OnePosList tmp = new OnePosList();
                        // The path object exists before this check, but it is only attached to a
                        // locus, so failing here adds nothing to datasave.
                        if (locus == null) return false;
                        locus.PosList.Add(tmp);
                        dot_locus = tmp;

                        LocusPos spos = new LocusPos();
                        // The first point of the new path is the position reached in move mode.
                        // For example, after X100 and Y50 it is fanjiamix(10.0), fanjiamiy(5.0).
                        spos.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        spos.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);

                        pos_locus = spos;

                        dot_locus.PosList.Add(spos);
                    }
                }
                //D1 D2
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1))
                {
                    is_D1 = false;
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2))
                {
                    is_D1 = true;
                }
                //X pos
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_X_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_X_2))
                {
                    // In move mode an X line only updates Pos_x and cuts nothing, so the next
                    // opened path starts from this x.
                    if (start_locus)
                    {
                        // The first character, the axis letter, is dropped before the number is
                        // checked and parsed.
                        if (IsNum(data[i].Substring(1, data[i].Length - 1)))
                            Pos_x = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));
                        else
                        {
                            // Not a number
                            return false;
                        }
                    }
                    else if (!is_blow && !is_special)
                    {
                        // Cut mode: the new point uses the new x and the current Pos_y, so an
                        // X-only line cuts a horizontal step.
                        LocusPos tmp = new LocusPos();
                        if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                        {
                            return false;
                        }
                        Pos_x = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));

                        tmp.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        tmp.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);
                        pos_locus = tmp;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            // A point is kept when it moves at least 0.099 on either axis, which
                            // is gain less a 0.001 tolerance. For example, differences of 0.1 and
                            // 0 give 0.1-0.1=0 >= -0.001, so the point is kept. Differences of
                            // 0.05 and 0.02 are both too small, so the point is dropped. Pos_x is
                            // updated either way.
                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                // A dropped point leaves the path unchanged, and pos_locus goes
                                // back to the last kept point.
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                    else if (is_blow)
                    {
                        // Blow mode adds no new point. It attaches the new position to the last
                        // kept point as that point's IVUCutPos. If the open path has no points
                        // yet, only Pos_x moves.
                        if (dot_locus.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            LocusPos temp = dot_locus.PosList[dot_locus.PosList.Count - 1];

                            // The new x comes from this line and the y from the current Pos_y.
                            // Both are scaled by gain and passed through fanjiamix/fanjiamiy, as
                            // in the point branches.
                            double now_x = fanjiamix(System.Convert.ToDouble(data[i].Substring(1, data[i].Length - 1)) * gain);
                            double now_y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);

                            Pos_x = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));

                            double last_x = temp.Pos.X;
                            double last_y = temp.Pos.Y;
                            double abs_x = Math.Abs(now_x - last_x);
                            double abs_y = Math.Abs(now_y - last_y);
                            //leave from icut Y sort out changed
                            if (abs_x > 0.01 || abs_y > 0.01)
                            {
                                // The last point is marked ICutpos only when the position changes
                                // by more than 0.01 on an axis. For example, a line repeating the
                                // last x leaves both differences near 0, and the point keeps its
                                // type.
                                temp.Pointtype = PointType.ICutpos;
                                temp.IVUCutPos.Pos.X = now_x;
                                temp.IVUCutPos.Pos.Y = now_y;
                            }
                        }
                        else
                        {
                            // With an empty path there is nothing to mark, so the line only sets
                            // Pos_x.
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            Pos_x = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));
                        }
                    }
                    else if (is_special)
                    {
                        // Punch mode: the position becomes a PunchPos in locus.PolePosList, not a
                        // path point. This happens only when the open path already has points;
                        // otherwise only Pos_x moves. Either way the flag is cleared after this
                        // line.
                        if (dot_locus.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            pos_punch = new PunchPos();

                            Pos_x = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));

                            pos_punch.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                            pos_punch.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);

                            if (locus == null) { return false; }
                            locus.PolePosList.Add(pos_punch);
                        }
                        else
                        {
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            Pos_x = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));
                        }
                        is_special = false;
                    }
                }
                //Y pos
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_Y_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_Y_2))
                {
                    // Y lines mirror the X branch with the axes swapped: they move in move mode,
                    // add a vertical step in cut mode, mark the last point in blow mode, or make a
                    // punch point in punch mode.
                    if (start_locus)
                    {
                        // Not a number
                        if (IsNum(data[i].Substring(1, data[i].Length - 1)))
                            Pos_y = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));
                        else
                        {
                            return false;
                        }
                    }
                    else if (!is_blow && !is_special)
                    {
                        // Cut mode: the new point keeps the current Pos_x and takes the new y.
                        LocusPos tmp = new LocusPos();
                        // Not a number
                        if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                        {
                            return false;
                        }
                        Pos_y = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));

                        tmp.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        tmp.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);
                        pos_locus = tmp;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            // Same spacing rule as the X branch: a move of at least 0.099 on
                            // either axis is needed for the point to be kept.
                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }

                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                    else if (is_blow)
                    {
                        // Blow mode with a Y line: the IVUCutPos gets the current Pos_x and the y
                        // from this line, and no point is added.
                        if (dot_locus.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            LocusPos temp = dot_locus.PosList[dot_locus.PosList.Count - 1];

                            double now_x = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                            double now_y = fanjiamiy(System.Convert.ToDouble(data[i].Substring(1, data[i].Length - 1)) * gain);

                            Pos_y = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));


                            double last_x = temp.Pos.X;
                            double last_y = temp.Pos.Y;
                            double abs_x = Math.Abs(now_x - last_x);
                            double abs_y = Math.Abs(now_y - last_y);

                            //leave from icut Y change
                            if (abs_x > 0.01 || abs_y > 0.01)
                            {
                                temp.Pointtype = PointType.ICutpos;
                                temp.IVUCutPos.Pos.X = now_x;
                                temp.IVUCutPos.Pos.Y = now_y;
                            }
                        }
                        else
                        {
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            Pos_y = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));
                        }
                    }
                    else if (is_special)
                    {
                        // A Y line in punch mode makes a hole at (Pos_x, new y) when the open path
                        // has points, and then clears the flag.
                        if (dot_locus.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            pos_punch = new PunchPos();

                            Pos_y = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));

                            pos_punch.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                            pos_punch.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);
                            if(locus == null)
                            {
                                return false;
                            }
                            locus.PolePosList.Add(pos_punch);
                        }
                        else
                        {
                            if (!IsNum(data[i].Substring(1, data[i].Length - 1)))
                            {
                                return false;
                            }
                            Pos_y = System.Convert.ToInt32(data[i].Substring(1, data[i].Length - 1));
                        }
                        is_special = false;
                    }
                }
                //X-Y pos
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_XY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_XY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_XY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_XY_4))
                {
                    // In move mode an X-Y line sets both raw coordinates at once, so no
                    // intermediate point is formed.
                    if (start_locus)
                    {
                        // The line is split at 'Y'. The code requires exactly two pieces: the
                        // first piece, with its leading axis letter skipped, is the x number, and
                        // the second is the y number. Anything else returns false.
                        string[] cont = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                        // Not a number
                        if (cont.Length == 2 && IsNum(cont[0].Substring(1)) && IsNum(cont[1]))
                        {
                            Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                            Pos_y = System.Convert.ToInt32(cont[1]);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (!is_blow && !is_special)
                    {
                        // Cut mode with both axes: a single new point (x, y) is added under the
                        // same spacing rule, so a diagonal move becomes one segment.
                        LocusPos tmp = new LocusPos();

                        string[] cont = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                        if (!(cont.Length == 2))
                        {
                            return false;
                        }
                        if (!IsNum(cont[0].Substring(1)))
                        {
                            return false;
                        }
                        if (!IsNum(cont[1]))
                        {
                            return false;
                        }
                        Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                        Pos_y = System.Convert.ToInt32(cont[1]);

                        tmp.Pos.X = fanjiamix(System.Convert.ToDouble(cont[0].Substring(1)) * gain);
                        tmp.Pos.Y = fanjiamiy(System.Convert.ToDouble(cont[1]) * gain);
                        pos_locus = tmp;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                    else if (is_blow)
                    {
                        // Blow mode with both axes: the full new position is stored as the
                        // IVUCutPos of the last point when it differs by more than 0.01, and both
                        // Pos values move.
                        if (dot_locus.PosList.Count > 0)
                        {
                            string[] cont = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                            if (!(cont.Length == 2))
                            {
                                return false;
                            }
                            if (!IsNum(cont[0].Substring(1)))
                            {
                                return false;
                            }
                            if (!IsNum(cont[1]))
                            {
                                return false;
                            }
                            LocusPos temp = dot_locus.PosList[dot_locus.PosList.Count - 1];

                            double now_x = fanjiamix(System.Convert.ToDouble(cont[0].Substring(1)) * gain);
                            double now_y = fanjiamiy(System.Convert.ToDouble(cont[1]) * gain);

                            Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                            Pos_y = System.Convert.ToInt32(cont[1]);

                            double last_x = temp.Pos.X;
                            double last_y = temp.Pos.Y;
                            double abs_x = Math.Abs(now_x - last_x);
                            double abs_y = Math.Abs(now_y - last_y);

                            //leave from icut change
                            if (abs_x > 0.01 || abs_y > 0.01)
                            {
                                temp.Pointtype = PointType.ICutpos;
                                temp.IVUCutPos.Pos.X = now_x;
                                temp.IVUCutPos.Pos.Y = now_y;
                            }

                        }
                        else
                        {
                            // With an empty path, blow mode only takes both coordinates and marks
                            // nothing.
                            string[] cont = adtoCommon.StringHelper.SplitString(data[i], 'Y');

                            if (!(cont.Length == 2))
                            {
                                return false;
                            }
                            if (!IsNum(cont[0].Substring(1)))
                            {
                                return false;
                            }
                            if (!IsNum(cont[1]))
                            {
                                return false;
                            }
                            Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                            Pos_y = System.Convert.ToInt32(cont[1]);
                        }
                    }
                    else if (is_special)
                    {
                        // Punch mode with both axes: the hole is placed at the new (x, y) and the
                        // position moves there too, so later lines continue from the hole.
                        if (dot_locus.PosList.Count > 0)
                        {
                            pos_punch = new PunchPos();
                            string[] cont = adtoCommon.StringHelper.SplitString(data[i], 'Y');

                            if (!IsNum(cont[0].Substring(1)))
                            {
                                return false;
                            }
                            if (!IsNum(cont[1]))
                            {
                                return false;
                            }
                            Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                            Pos_y = System.Convert.ToInt32(cont[1]);

                            pos_punch.Pos.X = fanjiamix(System.Convert.ToDouble(cont[0].Substring(1)) * gain);
                            pos_punch.Pos.Y = fanjiamiy(System.Convert.ToDouble(cont[1]) * gain);
                            if (locus == null) { return false; }
                            locus.PolePosList.Add(pos_punch);
                        }
                        else
                        {
                            string[] cont = adtoCommon.StringHelper.SplitString(data[i], 'Y');

                            if (!(cont.Length == 2))
                            {
                                return false;
                            }
                            if (!IsNum(cont[0].Substring(1)))
                            {
                                return false;
                            }
                            if (!IsNum(cont[1]))
                            {
                                return false;
                            }
                            Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                            Pos_y = System.Convert.ToInt32(cont[1]);
                        }
                        is_special = false;
                    }
                }
                //M15X-Y only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_7)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15XY_8))
                {
                    // M15 with coordinates is a move: the M15 prefix is removed, both coordinates
                    // are read, and move mode is set. No point is created, and the next M14 opens
                    // a path from here.
                    string newt = data[i].Replace("M15", ""); ;
                    newt = newt.Replace("m15", "");
                    start_locus = true;
                    string[] cont = adtoCommon.StringHelper.SplitString(newt, 'Y');
                    if (cont.Length == 2 && IsNum(cont[0].Substring(1)) && IsNum(cont[1]))
                    {
                        Pos_x = System.Convert.ToInt32(cont[0].Substring(1, cont[0].Length - 1));
                        Pos_y = System.Convert.ToInt32(cont[1]);
                    }
                    else
                    {
                        // Not a number
                        return false;
                    }
                }
                // M15X only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15X_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15X_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15X_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15X_4))
                {
                    // M15 with only X moves x and keeps y, then enters move mode.
                    string newt = data[i].Replace("M15", "");
                    newt = newt.Replace("m15", "");

                    start_locus = true;

                    if (IsNum(newt.Substring(1)))
                    {
                        Pos_x = System.Convert.ToInt32(newt.Substring(1, newt.Length - 1));
                    }
                    else
                    {
                        // Not a number
                        return false;
                    }
                }
                // M15Y only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15Y_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15Y_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15Y_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M15Y_4))
                {
                    // M15 with only Y moves y and keeps x, then enters move mode.
                    string newt = data[i].Replace("M15", "");
                    newt = newt.Replace("m15", "");

                    start_locus = true;

                    if (IsNum(newt.Substring(1)))
                    {
                        Pos_y = System.Convert.ToInt32(newt.Substring(1, newt.Length - 1));
                    }
                    else
                    {
                        // Not a number
                        return false;
                    }
                }
                // M14X-Y only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_7)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14XY_8))
                {
                    // M14 with coordinates opens a path from move mode and cuts to the given point
                    // in one line. For example, at Pos (100, 50), the line M14X200Y50 gives a
                    // start point from (10.0, 5.0) and a second point from (20.0, 5.0), both
                    // passed through fanjiamix/fanjiamiy.
                    string newt = data[i].Replace("M14", "");
                    newt = newt.Replace("m14", "");

                    if (start_locus)
                    {
                        start_locus = false;
                        OnePosList tmp = new OnePosList();
                        if (locus == null) return false;
                        locus.PosList.Add(tmp);
                        dot_locus = tmp;
                        LocusPos spos = new LocusPos();
                        spos.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        spos.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);

                        pos_locus = spos;

                        dot_locus.PosList.Add(spos);
                        LocusPos tmp_pos = new LocusPos();

                        string[] cont = adtoCommon.StringHelper.SplitString(newt, 'Y');
                        if (!(cont.Length == 2))
                        {
                            return false;
                        }
                        if (!IsNum(cont[0].Substring(1)))
                        {
                            return false;
                        }
                        if (!IsNum(cont[1]))
                        {
                            return false;
                        }
                        Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                        Pos_y = System.Convert.ToInt32(cont[1]);

                        tmp_pos.Pos.X = fanjiamix(System.Convert.ToDouble(cont[0].Substring(1)) * gain);
                        tmp_pos.Pos.Y = fanjiamiy(System.Convert.ToDouble(cont[1]) * gain);

                        pos_locus = tmp_pos;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        // The second point is checked against the start point just added. If the
                        // M14 target equals the current position, it is dropped and the path keeps
                        // one point. The end cleanup removes such a path only in the last locus
                        // and only when that point's Pointtype is Locuspos.
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                    else
                    {
                        // With a path already open, the coordinates are added like a plain X-Y
                        // cut. This branch does not look at is_blow or is_special, so an M14 line
                        // is always a path point, never a marker or a hole.
                        LocusPos tmp_pos = new LocusPos();

                        string[] cont = adtoCommon.StringHelper.SplitString(newt, 'Y');
                        if (!(cont.Length == 2))
                        {
                            return false;
                        }
                        if (!IsNum(cont[0].Substring(1)))
                        {
                            return false;
                        }
                        if (!IsNum(cont[1]))
                        {
                            return false;
                        }
                        Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                        Pos_y = System.Convert.ToInt32(cont[1]);

                        tmp_pos.Pos.X = fanjiamix(System.Convert.ToDouble(cont[0].Substring(1)) * gain);
                        tmp_pos.Pos.Y = fanjiamiy(System.Convert.ToDouble(cont[1]) * gain);

                        pos_locus = tmp_pos;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                }
                // M14X only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14X_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14X_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14X_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14X_4))
                {
                    // M14 with only X opens a path at the current position if needed, then cuts
                    // horizontally to the new x under the spacing rule.
                    string newt = data[i].Replace("M14", "");
                    newt = newt.Replace("m14", "");

                    if (start_locus)
                    {
                        start_locus = false;
                        OnePosList tmp = new OnePosList();
                        if (locus == null) return false;
                        locus.PosList.Add(tmp);
                        dot_locus = tmp;
                        LocusPos spos = new LocusPos();
                        spos.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        spos.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);

                        pos_locus = spos;

                        dot_locus.PosList.Add(spos);
                        LocusPos tmp_pos = new LocusPos();

                        if (!IsNum(newt.Substring(1)))
                        {
                            return false;
                        }
                        Pos_x = System.Convert.ToInt32(newt.Substring(1));

                        tmp_pos.Pos.X = fanjiamix(System.Convert.ToDouble(newt.Substring(1)) * gain);
                        tmp_pos.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);
                        pos_locus = tmp_pos;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                    else
                    {
                        // Path already open: the new x with the current y is added as a cut point.
                        // The blow and punch flags are not consulted here.
                        LocusPos tmp_pos = new LocusPos();

                        if (!IsNum(newt.Substring(1)))
                        {
                            return false;
                        }
                        Pos_x = System.Convert.ToInt32(newt.Substring(1));

                        tmp_pos.Pos.X = fanjiamix(System.Convert.ToDouble(newt.Substring(1)) * gain);
                        tmp_pos.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);

                        pos_locus = tmp_pos;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                }
                // M14Y only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14Y_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14Y_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14Y_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M14Y_4))
                {
                    // M14 with only Y opens a path at the current position if needed, then cuts
                    // vertically to the new y.
                    string newt = data[i].Replace("M14", "");
                    newt = newt.Replace("m14", "");

                    if (start_locus)
                    {
                        start_locus = false;
                        OnePosList tmp = new OnePosList();
                        if (locus == null) return false;
                        locus.PosList.Add(tmp);
                        dot_locus = tmp;
                        LocusPos spos = new LocusPos();
                        spos.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        spos.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);

                        pos_locus = spos;

                        dot_locus.PosList.Add(spos);
                        LocusPos tmp_pos = new LocusPos();

                        if (!IsNum(newt.Substring(1)))
                        {
                            return false;
                        }
                        Pos_y = System.Convert.ToInt32(newt.Substring(1));

                        tmp_pos.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        tmp_pos.Pos.Y = fanjiamiy(System.Convert.ToDouble(newt.Substring(1)) * gain);

                        pos_locus = tmp_pos;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                    else
                    {
                        // Path already open: the current x with the new y is added as a cut point,
                        // with no blow or punch handling.
                        LocusPos tmp_pos = new LocusPos();

                        if (!IsNum(newt.Substring(1)))
                        {
                            return false;
                        }
                        Pos_y = System.Convert.ToInt32(newt.Substring(1));

                        tmp_pos.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                        tmp_pos.Pos.Y = fanjiamiy(System.Convert.ToDouble(newt.Substring(1)) * gain);

                        pos_locus = tmp_pos;

                        if (dot_locus == null)
                        {
                            return false;
                        }
                        if (dot_locus.PosList.Count > 0)
                        {
                            double last_x = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.X;
                            double last_y = dot_locus.PosList[dot_locus.PosList.Count - 1].Pos.Y;
                            double abs_x = Math.Abs(pos_locus.Pos.X - last_x);
                            double abs_y = Math.Abs(pos_locus.Pos.Y - last_y);

                            if (abs_x - gain >= -0.001 || abs_y - gain >= -0.001)
                            {
                                dot_locus.PosList.Add(pos_locus);
                            }
                            else
                            {
                                if (dot_locus.PosList.Count > 0)
                                    pos_locus = dot_locus.PosList[dot_locus.PosList.Count - 1];
                            }
                        }
                        else
                            dot_locus.PosList.Add(pos_locus);
                    }
                }
                //M43/44X-Y only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_7)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_8)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_9)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_10)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_11)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43XY_12)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_7)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_8)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_9)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_10)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_11)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44XY_12)
                    )
                {
                    // M43/M44 with coordinates adds a punch point directly. It works in move or
                    // cut mode and needs no open path, only a locus. The position moves to the
                    // hole, and is_special is left untouched.
                    string newt = data[i].Replace("M43", "");
                    newt = newt.Replace("m43", "");
                    newt = newt.Replace("M44", "");
                    newt = newt.Replace("m44", "");
                    pos_punch = new PunchPos();
                    string[] cont = adtoCommon.StringHelper.SplitString(newt, 'Y');

                    // The piece after the axis letter and the piece after 'Y' must both pass
                    // IsNum. Here cont.Length is not checked before the pieces are used.
                    if (!IsNum(cont[0].Substring(1)))
                    {
                        return false;
                    }
                    if (!IsNum(cont[1]))
                    {
                        return false;
                    }
                    Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                    Pos_y = System.Convert.ToInt32(cont[1]);

                    pos_punch.Pos.X = fanjiamix(System.Convert.ToDouble(cont[0].Substring(1)) * gain);
                    pos_punch.Pos.Y = fanjiamiy(System.Convert.ToDouble(cont[1]) * gain);
                    if (locus == null) { return false; }
                    locus.PolePosList.Add(pos_punch);
                }
                //M43/44X only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43X_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43X_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43X_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43X_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43X_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43X_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44X_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44X_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44X_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44X_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44X_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44X_6))
                {
                    // M43/M44 with only X places a hole at the new x and the current Pos_y, and
                    // moves x there.
                    string newt = data[i].Replace("M43", "");
                    newt = newt.Replace("m43", "");
                    newt = newt.Replace("M44", "");
                    newt = newt.Replace("m44", "");
                    pos_punch = new PunchPos();
                    if (!IsNum(newt.Substring(1)))
                    {
                        return false;
                    }
                    Pos_x = System.Convert.ToInt32(newt.Substring(1));

                    pos_punch.Pos.X = fanjiamix(System.Convert.ToDouble(newt.Substring(1)) * gain);
                    pos_punch.Pos.Y = fanjiamiy(System.Convert.ToDouble(Pos_y) * gain);
                    if (locus == null) { return false; }
                    locus.PolePosList.Add(pos_punch);
                }
                //M43/44Y only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43Y_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43Y_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43Y_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43Y_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43Y_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M43Y_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44Y_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44Y_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44Y_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44Y_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44Y_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_M44Y_6))
                {
                    // M43/M44 with only Y places a hole at the current Pos_x and the new y, and
                    // moves y there.
                    string newt = data[i].Replace("M43", "");
                    newt = newt.Replace("m43", "");
                    newt = newt.Replace("M44", "");
                    newt = newt.Replace("m44", "");
                    pos_punch = new PunchPos();
                    if (!IsNum(newt.Substring(1)))
                    {
                        return false;
                    }
                    Pos_y = System.Convert.ToInt32(newt.Substring(1));

                    pos_punch.Pos.X = fanjiamix(System.Convert.ToDouble(Pos_x) * gain);
                    pos_punch.Pos.Y = fanjiamiy(System.Convert.ToDouble(newt.Substring(1)) * gain);
                    if (locus == null) { return false; }
                    locus.PolePosList.Add(pos_punch);
                }
                //D1/2X-Y for laser
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_7)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1XY_8)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_5)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_6)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_7)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2XY_8))
                {
                    // D1/D2 lines with coordinates only move the current position. They add no
                    // point, open or close nothing, and leave start_locus as it was.
                    string newt = data[i].Replace("D1", ""); ;
                    newt = newt.Replace("d1", "");
                    newt = newt.Replace("D2", "");
                    newt = newt.Replace("d2", "");
                    string[] cont = adtoCommon.StringHelper.SplitString(newt, 'Y');
                    if (!IsNum(cont[0].Substring(1)))
                    {
                        return false;
                    }
                    if (!IsNum(cont[1]))
                    {
                        return false;
                    }
                    Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                    Pos_y = System.Convert.ToInt32(cont[1]);
                }
                //D1/2X only for laser
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1X_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1X_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1X_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1X_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2X_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2X_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2X_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2X_4))
                {
                    string newt = data[i].Replace("D1", ""); ;
                    newt = newt.Replace("d1", "");
                    newt = newt.Replace("D2", "");
                    newt = newt.Replace("d2", "");
                    // D1/D2 with only X just updates Pos_x.
                    if (!IsNum(newt.Substring(1)))
                    {
                        return false;
                    }
                    Pos_x = System.Convert.ToInt32(newt.Substring(1));

                }
                //D1/2Y only for laser
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1Y_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1Y_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1Y_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D1Y_4)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2Y_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2Y_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2Y_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_D2Y_4))
                {
                    string newt = data[i].Replace("D1", "");
                    newt = newt.Replace("d1", "");
                    newt = newt.Replace("D2", "");
                    newt = newt.Replace("d2", "");
                    // D1/D2 with only Y just updates Pos_y.
                    if (!IsNum(newt.Substring(1)))
                    {
                        return false;
                    }
                    Pos_y = System.Convert.ToInt32(newt.Substring(1));
                }
                //Q plunge x-y
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QXY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QXY_2)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QXY_3)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QXY_4))
                {
                    // Q lines with coordinates only move the current position. The Q prefix is
                    // removed before the X and Y numbers are split and read.
                    string newt = data[i].Replace("Q", ""); ;
                    newt = newt.Replace("q", "");
                    string[] cont = adtoCommon.StringHelper.SplitString(newt, 'Y');
                    if (!IsNum(cont[0].Substring(1)))
                    {
                        return false;
                    }
                    if (!IsNum(cont[1]))
                    {
                        return false;
                    }
                    Pos_x = System.Convert.ToInt32(cont[0].Substring(1));
                    Pos_y = System.Convert.ToInt32(cont[1]);
                }
                //Q plunge x only
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QX_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QX_2))
                {
                    string newt = data[i].Replace("Q", ""); ;
                    newt = newt.Replace("q", "");
                    // A Q line with only X updates Pos_x and nothing else.
                    if (!IsNum(newt.Substring(1)))
                    {
                        return false;
                    }
                    Pos_x = System.Convert.ToInt32(newt.Substring(1));
                }
                //Q plunge only y
                else if (System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QY_1)
                    || System.Text.RegularExpressions.Regex.IsMatch(data[i], Code_QY_2))
                {
                    string newt = data[i].Replace("Q", ""); ;
                    newt = newt.Replace("q", "");
                    // A Q line with only Y updates Pos_y and nothing else.
                    if (!IsNum(newt.Substring(1)))
                    {
                        return false;
                    }
                    Pos_y = System.Convert.ToInt32(newt.Substring(1));
                }
                // A line that matches no pattern reaches here without effect, apart from the
                // whitespace stripping and the blow-window count.
                i++;
            }

            //delete temp
            if (datasave != null && datasave.LocusList.Count > 0)
            {
                // Only the last locus needs cleanup here, because every earlier locus was pruned
                // when the following N line opened a new one.
                int il = datasave.LocusList.Count - 1;
                for (int j = 0; j < datasave.LocusList[il].PosList.Count; j++)
                {
                    // Unlike the N-time pruning, this also removes a path made of a single
                    // Locuspos point, such as a path whose M14 target matched its start. Stepping
                    // back after RemoveAt keeps the scan from skipping the element that shifts
                    // into slot j.
                    if (datasave.LocusList[il].PosList[j].PosList.Count == 0 
                        || (datasave.LocusList[il].PosList[j].PosList.Count == 1 
                        && datasave.LocusList[il].PosList[j].PosList[0].Pointtype == PointType.Locuspos))
                    {
                        datasave.LocusList[il].PosList.RemoveAt(j);
                        j--;
                    }
                }
                // As with the N-time pruning, a locus survives here if it still has punch holes.
                if (datasave.LocusList[il].PosList.Count == 0 && datasave.LocusList[il].PolePosList.Count == 0)
                    datasave.LocusList.Remove(datasave.LocusList[il]);
            }
            // Runs on the pruned result, and only on this successful path. Every early return
            // false skips it, as described for the method.
            RecognizeIKnife(datasave); 
            return true;
        }
    }
}
