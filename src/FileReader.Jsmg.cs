/*
 * Turns the lines of a cutting program into tracks on a OneCutData, each holding drawn segments of
 * points and a list of punch positions. One method reads the lines in order and carries state from
 * line to line: the last raw X and Y, whether the pen is up, the open track and segment, and two
 * short-lived modes started by Code_M18/M19 and Code_M43/M44 lines. Code_N lines open tracks and
 * pen-down lines open segments, while coordinate lines add scaled points, mark cut targets or add
 * punches, depending on that state. Empty segments and tracks are pruned as it goes and again at
 * the end, then RecognizeIKnife gets the result.
 */
namespace CutControl
{
    using System;
    using System.Text.RegularExpressions;

    internal partial class FileReader
    {
        /// <summary>
        /// Returns true after reading every line or stopping at a Code_M0/Code_M00 line. It returns
        /// false at the first number that fails IsNum, a badly split coordinate line, or a line
        /// that needs a track or segment that is not open yet. On false, datasave keeps whatever
        /// tracks were already added, and RecognizeIKnife is not called. The caller's data array is
        /// changed in place, because each line that is read is written back in its cleaned form.
        /// </summary>
        private static bool GetPosData_Jsmg(OneCutData datasave, string[] data)
        {
            LocusPos lastPos = null;
            OneLocus currentLocus = null;
            // Segment that drawn points are appended to. Only a pen-down from the pen-up state
            // replaces it, so it still points at the last opened segment after pen-up and Code_N
            // lines.
            OnePosList currentPosList = null;
            // Holds the punch position built most recently. Each one is appended to the current
            // track's PolePosList as soon as it is built.
            PunchPos punchPos = null;
            // Every value from fanjiamix or fanjiamiy is multiplied by this factor. It also sets
            // the step size below which a new drawn point counts as a near-duplicate of the last
            // one.
            double scale = 0.1;
            // Starts true, so coordinate lines before the first pen-down only move the raw
            // position. Code_N and every M15 form set it true again. Only an M14 form clears it,
            // and that same step opens a new segment.
            bool penUp = true;
            bool isD2 = true;
            // Last raw integer coordinates, kept before fanjiamix/fanjiamiy and scaling are
            // applied. Every coordinate branch updates them in every mode, and they are never
            // reset between tracks. A line that gives only X therefore pairs with the most recent
            // Y, even if that Y came from an earlier track or a skipped near-duplicate.
            int rawX = 0;
            int rawY = 0;
            // Tracks are numbered 1, 2, 3 in the order their Code_N lines appear. A number is not
            // reused when its track is later dropped as empty, so the kept tracks can end up
            // numbered 1, 3.
            int serialNum = 1;
            // Cut mode covers only the one line that follows a Code_M18/M19 line. iCutLineCount
            // counts lines while the mode is on, so it can switch itself off.
            bool inICutMode = false;
            int iCutLineCount = 0;
            // Set by a plain Code_M44/M43 line. The first X, Y or XY line handled while the pen is
            // down consumes it, whether or not that line produced a punch.
            bool inPunchMode = false;
            int punchLineCount = 0;
            // The loop ends early on an end marker or at the first failure. Besides the loop's own
            // step, the Code_M20 branch advances the index too.
            for (int i = 0; i < data.Length; i++)
            {
                // Spaces, carriage returns and line feeds are removed before any pattern test, so
                // "X 10" and "X10" are treated alike. The result is stored back into data[i].
                data[i] = data[i].Replace(" ", "");
                data[i] = data[i].Replace("\r", "");
                data[i] = data[i].Replace("\n", "");
                // The counting gives cut mode exactly one line. On the line after Code_M18/M19 the
                // count becomes 1 and that line is handled in cut mode. On the next line the count
                // reaches 2, and the mode is cleared before that line is handled. Lines jumped
                // over by the Code_M20 branch are not counted.
                if (inICutMode)
                {
                    iCutLineCount++;
                }
                if (iCutLineCount > 1)
                {
                    inICutMode = false;
                }
                // A Code_M20 line is skipped together with the line after it. The skipped line is
                // never cleaned or tested. If Code_M20 is the last line, the loop simply ends.
                if (Regex.IsMatch(data[i], Code_M20))
                {
                    i++;
                    continue;
                }
                // Before a new track is opened, the previous one is pruned of empty segments. It
                // is dropped if none remain and it holds no punch positions. The last track gets
                // a different rule after the loop.
                if (Regex.IsMatch(data[i], Code_N))
                {
                    if (currentLocus != null)
                    {
                        // After RemoveAt, the index steps back by one so that the segment which
                        // moved into slot j is checked as well. Without this, two empty segments
                        // in a row would leave the second one in place.
                        for (int j = 0; j < currentLocus.PosList.Count; j++)
                        {
                            if (currentLocus.PosList[j].PosList.Count == 0)
                            {
                                currentLocus.PosList.RemoveAt(j);
                                j--;
                            }
                        }
                        // Only segments and punch positions keep a track alive. A track that
                        // carries just the IsNonLocus or IsMoNiLocus flag is still removed.
                        if ((currentLocus.PosList.Count == 0) && (currentLocus.PolePosList.Count == 0))
                        {
                            datasave.LocusList.Remove(currentLocus);
                        }
                    }
                    // Every new track starts with the pen up. Its coordinate lines only move the
                    // raw position until an M14 form opens its first segment. currentPosList is
                    // left untouched here.
                    penUp = true;
                    OneLocus newLocus = new OneLocus();
                    // The text after the first character must pass IsNum, but its value is
                    // discarded, and serialNum supplies the track number instead. The previous
                    // track has already been pruned by the time this check can return false.
                    if (!IsNum(data[i].Substring(1)))
                    {
                        return false;
                    }
                    newLocus.SerialNum = serialNum;
                    serialNum++;
                    datasave.LocusList.Add(newLocus);
                    currentLocus = newLocus;
                    continue;
                }
                // Matched as an exact string after cleaning, not by a pattern. The flag goes on
                // the current track, and the line is ignored if no Code_N line has opened a track
                // yet.
                if (data[i] == "OnLocus")
                {
                    if (currentLocus != null)
                    {
                        currentLocus.IsNonLocus = true;
                    }
                    continue;
                }
                if (data[i] == "MoNiLocus")
                {
                    if (currentLocus != null)
                    {
                        currentLocus.IsMoNiLocus = true;
                    }
                    continue;
                }
                // The program ends here, and later lines are neither cleaned nor read. Breaking
                // out of the loop, rather than returning, still lets the final pruning and
                // RecognizeIKnife run.
                if (Regex.IsMatch(data[i], Code_M0) || Regex.IsMatch(data[i], Code_M00))
                {
                    break;
                }
                // The rest of the chain is exclusive. Each line is handled by the first branch
                // whose patterns match and by no other, so the order of the branches decides how a
                // line that fits several patterns is treated.
                if (Regex.IsMatch(data[i], Code_M18) || Regex.IsMatch(data[i], Code_M19))
                {
                    // Switches on cut mode for the next line. Coordinates on that line then mark
                    // the last stored point of the segment instead of adding a new point.
                    inICutMode = true;
                    iCutLineCount = 0;
                }
                else if (Regex.IsMatch(data[i], Code_M44) || Regex.IsMatch(data[i], Code_M43))
                {
                    // Switches on punch mode. The next X, Y or XY line handled with the pen down
                    // becomes a punch position on the track instead of a drawn point.
                    inPunchMode = true;
                    punchLineCount = 0;
                }
                else if (Regex.IsMatch(data[i], Code_M69))
                {
                    // Empties a segment that has exactly two points whose X values differ by less
                    // than 0.01 and where at least one Y is negative. For example, (5.0, -1.0) and
                    // (5.005, 3.0) have dx 0.005 and a negative Y, so the segment is cleared. The
                    // emptied segment stays in the track until it is pruned at the next Code_N
                    // line or at the end.
                    if ((currentPosList != null) && (currentPosList.PosList.Count == 2) && (Math.Abs(currentPosList.PosList[0].Pos.X - currentPosList.PosList[1].Pos.X) < 0.01) && ((currentPosList.PosList[0].Pos.Y < 0.0) || (currentPosList.PosList[1].Pos.Y < 0.0)))
                    {
                        currentPosList.PosList.Clear();
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M15))
                {
                    // Only lifts the pen. The next M14 form will open a new segment that starts at
                    // the raw position reached by then.
                    penUp = true;
                }
                else if (Regex.IsMatch(data[i], Code_M14))
                {
                    // A segment is opened only on the change from pen-up to pen-down, so a
                    // repeated Code_M14 line while the pen is down does nothing. The first point
                    // is the current raw position, which links the new segment to the last pen-up
                    // move.
                    if (penUp)
                    {
                        penUp = false;
                        OnePosList newList = new OnePosList();
                        // Pen-down needs an open track, so a Code_M14 line before any Code_N line
                        // makes the parse fail.
                        if (currentLocus == null)
                        {
                            return false;
                        }
                        currentLocus.PosList.Add(newList);
                        currentPosList = newList;
                        LocusPos startPos = new LocusPos();
                        startPos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        startPos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = startPos;
                        currentPosList.PosList.Add(startPos);
                    }
                }
                else if (Regex.IsMatch(data[i], Code_D1))
                {
                    // Code_D1 and Code_D2 lines with no coordinates only set isD2. They leave the
                    // pen state and coordinates unchanged.
                    isD2 = false;
                }
                else if (Regex.IsMatch(data[i], Code_D2))
                {
                    isD2 = true;
                }
                else if (Regex.IsMatch(data[i], Code_X_1) || Regex.IsMatch(data[i], Code_X_2))
                {
                    // With the pen up, an X line only updates rawX, even in cut or punch mode. A
                    // pending punch mode therefore survives it.
                    if (penUp)
                    {
                        if (!IsNum(data[i].Substring(1)))
                        {
                            return false;
                        }
                        rawX = Convert.ToInt32(data[i].Substring(1));
                    }
                    else if (!inICutMode && !inPunchMode)
                    {
                        // Drawing with the pen down: the new point takes X from this line and the
                        // last raw Y.
                        LocusPos pos = new LocusPos();
                        if (!IsNum(data[i].Substring(1)))
                        {
                            return false;
                        }
                        rawX = Convert.ToInt32(data[i].Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = pos;
                        // Reaching this point needs the pen down, and the pen only goes down when
                        // a segment is opened. The null test can therefore only trip if that order
                        // is broken.
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            // The point is appended only if it moves at least scale - 0.001 on one
                            // axis from the last stored point. Take scale 0.1 and a stored (10.0,
                            // 5.0). A point at (10.05, 5.0) has dx 0.05 and dy 0, both below
                            // 0.099, so it is skipped. A point at (10.1, 5.0) is kept. rawX is
                            // updated either way, so steps of 0.05 still add a point on every
                            // second step.
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            // The segment is empty here only if an M69 line has just cleared it.
                            // The point is then added with no distance test.
                            currentPosList.PosList.Add(pos);
                        }
                    }
                    else if (inICutMode)
                    {
                        // In cut mode nothing is added. The target (X from this line, last raw Y)
                        // is compared with the last stored point. If it moves more than 0.01 on
                        // either axis, that point becomes ICutpos and gets the target as its
                        // IVUCutPos. For example, a stored (20.0, 10.0) and a target of (20.0,
                        // 10.5) give dy 0.5, so the point is marked. A target within 0.01 leaves
                        // the point as it is.
                        if (currentPosList.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            LocusPos prevPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                            double cutX = Convert.ToDouble(fanjiamix(Convert.ToInt32(data[i].Substring(1)))) * scale;
                            double cutY = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                            rawX = Convert.ToInt32(data[i].Substring(1));
                            double prevX = prevPos.Pos.X;
                            double prevY = prevPos.Pos.Y;
                            double dx = Math.Abs(cutX - prevX);
                            double dy = Math.Abs(cutY - prevY);
                            if ((dx > 0.01) || (dy > 0.01))
                            {
                                prevPos.Pointtype = PointType.ICutpos;
                                prevPos.IVUCutPos.Pos.X = cutX;
                                prevPos.IVUCutPos.Pos.Y = cutY;
                            }
                        }
                        else
                        {
                            // If the segment is still empty there is no point to mark, so the line
                            // only moves the raw X position.
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            rawX = Convert.ToInt32(data[i].Substring(1));
                        }
                    }
                    else if (inPunchMode)
                    {
                        // In punch mode, a punch at (X from this line, last raw Y) goes to the
                        // current track's PolePosList only if the segment already has points.
                        // Otherwise the raw X still moves, but no punch is recorded.
                        if (currentPosList.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            rawX = Convert.ToInt32(data[i].Substring(1));
                            punchPos = new PunchPos();
                            punchPos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                            punchPos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                            if (currentLocus == null)
                            {
                                return false;
                            }
                            currentLocus.PolePosList.Add(punchPos);
                        }
                        else
                        {
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            rawX = Convert.ToInt32(data[i].Substring(1));
                        }
                        // Punch mode ends after this one line whether a punch was added or not. A
                        // second X line after it is drawn normally.
                        inPunchMode = false;
                    }
                }
                else if (Regex.IsMatch(data[i], Code_Y_1) || Regex.IsMatch(data[i], Code_Y_2))
                {
                    // Same as the X branch with the axes swapped. With the pen up, a Y line only
                    // updates rawY and leaves punch mode pending.
                    if (penUp)
                    {
                        if (!IsNum(data[i].Substring(1)))
                        {
                            return false;
                        }
                        rawY = Convert.ToInt32(data[i].Substring(1));
                    }
                    else if (!inICutMode && !inPunchMode)
                    {
                        // Drawing: the point pairs the last raw X with the Y from this line, then
                        // passes the same near-duplicate test as in the X branch.
                        LocusPos pos = new LocusPos();
                        if (!IsNum(data[i].Substring(1)))
                        {
                            return false;
                        }
                        rawY = Convert.ToInt32(data[i].Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                    else if (inICutMode)
                    {
                        // Cut mode on a Y line: the target is (last raw X, Y from this line). The
                        // last stored point is marked ICutpos only if the target moves more than
                        // 0.01 from it on either axis.
                        if (currentPosList.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            LocusPos prevPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                            double cutX = Convert.ToDouble(fanjiamix(rawX)) * scale;
                            double cutY = Convert.ToDouble(fanjiamiy(Convert.ToInt32(data[i].Substring(1)))) * scale;
                            rawY = Convert.ToInt32(data[i].Substring(1));
                            double prevX = prevPos.Pos.X;
                            double prevY = prevPos.Pos.Y;
                            double dx = Math.Abs(cutX - prevX);
                            double dy = Math.Abs(cutY - prevY);
                            if ((dx > 0.01) || (dy > 0.01))
                            {
                                prevPos.Pointtype = PointType.ICutpos;
                                prevPos.IVUCutPos.Pos.X = cutX;
                                prevPos.IVUCutPos.Pos.Y = cutY;
                            }
                        }
                        else
                        {
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            rawY = Convert.ToInt32(data[i].Substring(1));
                        }
                    }
                    else if (inPunchMode)
                    {
                        // Punch mode on a Y line: a punch at (last raw X, Y from this line) is
                        // recorded only if the segment has points. The mode is then cleared in
                        // either case.
                        if (currentPosList.PosList.Count > 0)
                        {
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            rawY = Convert.ToInt32(data[i].Substring(1));
                            punchPos = new PunchPos();
                            punchPos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                            punchPos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                            if (currentLocus == null)
                            {
                                return false;
                            }
                            currentLocus.PolePosList.Add(punchPos);
                        }
                        else
                        {
                            if (!IsNum(data[i].Substring(1)))
                            {
                                return false;
                            }
                            rawY = Convert.ToInt32(data[i].Substring(1));
                        }
                        inPunchMode = false;
                    }
                }
                else if (Regex.IsMatch(data[i], Code_XY_1) || Regex.IsMatch(data[i], Code_XY_2) || Regex.IsMatch(data[i], Code_XY_3) || Regex.IsMatch(data[i], Code_XY_4))
                {
                    // Lines that carry both axes are split at 'Y'. The checks expect exactly two
                    // parts: a one-character prefix followed by the X number, then the Y number.
                    // Any other shape fails the whole parse. With the pen up, the line only moves
                    // both raw coordinates.
                    if (penUp)
                    {
                        string[] parts = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                        if ((parts.Length == 2) && IsNum(parts[0].Substring(1)) && IsNum(parts[1]))
                        {
                            rawX = Convert.ToInt32(parts[0].Substring(1));
                            rawY = Convert.ToInt32(parts[1]);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (!inICutMode && !inPunchMode)
                    {
                        // Drawing: both coordinates come from this line. The point must still
                        // clear the near-duplicate threshold against the last stored point before
                        // it is appended.
                        LocusPos pos = new LocusPos();
                        string[] parts = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                        if ((parts.Length != 2) || !IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                        {
                            return false;
                        }
                        rawX = Convert.ToInt32(parts[0].Substring(1));
                        rawY = Convert.ToInt32(parts[1]);
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(parts[0].Substring(1)))) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(parts[1]))) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                    else if (inICutMode)
                    {
                        // Cut mode with both axes: the target comes wholly from this line. The
                        // last stored point gets it as its IVUCutPos only if the move is greater
                        // than 0.01 on either axis.
                        if (currentPosList.PosList.Count > 0)
                        {
                            string[] parts = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                            if ((parts.Length != 2) || !IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                            {
                                return false;
                            }
                            LocusPos prevPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                            double cutX = Convert.ToDouble(fanjiamix(Convert.ToInt32(parts[0].Substring(1)))) * scale;
                            double cutY = Convert.ToDouble(fanjiamiy(Convert.ToInt32(parts[1]))) * scale;
                            rawX = Convert.ToInt32(parts[0].Substring(1));
                            rawY = Convert.ToInt32(parts[1]);
                            double prevX = prevPos.Pos.X;
                            double prevY = prevPos.Pos.Y;
                            double dx = Math.Abs(cutX - prevX);
                            double dy = Math.Abs(cutY - prevY);
                            if ((dx > 0.01) || (dy > 0.01))
                            {
                                prevPos.Pointtype = PointType.ICutpos;
                                prevPos.IVUCutPos.Pos.X = cutX;
                                prevPos.IVUCutPos.Pos.Y = cutY;
                            }
                        }
                        else
                        {
                            string[] parts = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                            if ((parts.Length != 2) || !IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                            {
                                return false;
                            }
                            rawX = Convert.ToInt32(parts[0].Substring(1));
                            rawY = Convert.ToInt32(parts[1]);
                        }
                    }
                    else if (inPunchMode)
                    {
                        // Punch mode with both axes: a punch is recorded at the target only if the
                        // segment has points. Both raw coordinates are updated whether or not a
                        // punch is added.
                        if (currentPosList.PosList.Count > 0)
                        {
                            punchPos = new PunchPos();
                            string[] parts = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                            if (!IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                            {
                                return false;
                            }
                            rawX = Convert.ToInt32(parts[0].Substring(1));
                            rawY = Convert.ToInt32(parts[1]);
                            punchPos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(parts[0].Substring(1)))) * scale;
                            punchPos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(parts[1]))) * scale;
                            if (currentLocus == null)
                            {
                                return false;
                            }
                            currentLocus.PolePosList.Add(punchPos);
                        }
                        else
                        {
                            string[] parts = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                            if ((parts.Length != 2) || !IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                            {
                                return false;
                            }
                            rawX = Convert.ToInt32(parts[0].Substring(1));
                            rawY = Convert.ToInt32(parts[1]);
                        }
                        inPunchMode = false;
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M15XY_1) || Regex.IsMatch(data[i], Code_M15XY_2) || Regex.IsMatch(data[i], Code_M15XY_3) || Regex.IsMatch(data[i], Code_M15XY_4) || Regex.IsMatch(data[i], Code_M15XY_5) || Regex.IsMatch(data[i], Code_M15XY_6) || Regex.IsMatch(data[i], Code_M15XY_7) || Regex.IsMatch(data[i], Code_M15XY_8))
                {
                    // M15 with coordinates lifts the pen and moves the raw position in one line,
                    // with no point added. Removing "M15" or "m15" leaves the X prefix at index 0
                    // for the split.
                    string expression = data[i].Replace("M15", "");
                    expression = expression.Replace("m15", "");
                    penUp = true;
                    string[] parts = adtoCommon.StringHelper.SplitString(expression, 'Y');
                    if ((parts.Length == 2) && IsNum(parts[0].Substring(1)) && IsNum(parts[1]))
                    {
                        rawX = Convert.ToInt32(parts[0].Substring(1));
                        rawY = Convert.ToInt32(parts[1]);
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M15X_1) || Regex.IsMatch(data[i], Code_M15X_2) || Regex.IsMatch(data[i], Code_M15X_3) || Regex.IsMatch(data[i], Code_M15X_4))
                {
                    // M15 with X only lifts the pen and moves the raw X. The raw Y stays as it
                    // was.
                    string s = data[i].Replace("M15", "");
                    s = s.Replace("m15", "");
                    penUp = true;
                    if (IsNum(s.Substring(1)))
                    {
                        rawX = Convert.ToInt32(s.Substring(1));
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M15Y_1) || Regex.IsMatch(data[i], Code_M15Y_2) || Regex.IsMatch(data[i], Code_M15Y_3) || Regex.IsMatch(data[i], Code_M15Y_4))
                {
                    // M15 with Y only lifts the pen and moves the raw Y. The raw X stays as it
                    // was.
                    string s = data[i].Replace("M15", "");
                    s = s.Replace("m15", "");
                    penUp = true;
                    if (IsNum(s.Substring(1)))
                    {
                        rawY = Convert.ToInt32(s.Substring(1));
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M14XY_1) || Regex.IsMatch(data[i], Code_M14XY_2) || Regex.IsMatch(data[i], Code_M14XY_3) || Regex.IsMatch(data[i], Code_M14XY_4) || Regex.IsMatch(data[i], Code_M14XY_5) || Regex.IsMatch(data[i], Code_M14XY_6) || Regex.IsMatch(data[i], Code_M14XY_7) || Regex.IsMatch(data[i], Code_M14XY_8))
                {
                    // M14 with coordinates puts the pen down and draws to the target in a single
                    // line. Cut and punch modes are not checked here, unlike on plain X, Y and XY
                    // lines. A pending punch mode therefore stays pending through it.
                    string expression = data[i].Replace("M14", "");
                    expression = expression.Replace("m14", "");
                    if (penUp)
                    {
                        // From pen-up, a segment opens at the old raw position and the target is
                        // added after it. From raw (0, 0) a target of X100Y200 gives a two-point
                        // segment, unless the target falls within the near-duplicate threshold of
                        // the start. In that case a one-point segment is left, which the final
                        // pruning may remove.
                        penUp = false;
                        OnePosList newList = new OnePosList();
                        if (currentLocus == null)
                        {
                            return false;
                        }
                        currentLocus.PosList.Add(newList);
                        currentPosList = newList;
                        LocusPos startPos = new LocusPos();
                        startPos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        startPos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = startPos;
                        currentPosList.PosList.Add(startPos);
                        LocusPos pos = new LocusPos();
                        string[] parts = adtoCommon.StringHelper.SplitString(expression, 'Y');
                        if ((parts.Length != 2) || !IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                        {
                            return false;
                        }
                        rawX = Convert.ToInt32(parts[0].Substring(1));
                        rawY = Convert.ToInt32(parts[1]);
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(parts[0].Substring(1)))) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(parts[1]))) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                    else
                    {
                        // The pen is already down, so the target is appended to the existing
                        // segment after the near-duplicate test, and no new segment is opened.
                        LocusPos pos = new LocusPos();
                        string[] parts = adtoCommon.StringHelper.SplitString(expression, 'Y');
                        if ((parts.Length != 2) || !IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                        {
                            return false;
                        }
                        rawX = Convert.ToInt32(parts[0].Substring(1));
                        rawY = Convert.ToInt32(parts[1]);
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(parts[0].Substring(1)))) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(parts[1]))) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M14X_1) || Regex.IsMatch(data[i], Code_M14X_2) || Regex.IsMatch(data[i], Code_M14X_3) || Regex.IsMatch(data[i], Code_M14X_4))
                {
                    // M14 with X only: same flow as the combined form. The target pairs X from
                    // this line with the last raw Y, and from pen-up the segment starts at the old
                    // raw position.
                    string s = data[i].Replace("M14", "");
                    s = s.Replace("m14", "");
                    if (penUp)
                    {
                        penUp = false;
                        OnePosList newList = new OnePosList();
                        if (currentLocus == null)
                        {
                            return false;
                        }
                        currentLocus.PosList.Add(newList);
                        currentPosList = newList;
                        LocusPos startPos = new LocusPos();
                        startPos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        startPos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = startPos;
                        currentPosList.PosList.Add(startPos);
                        LocusPos pos = new LocusPos();
                        if (!IsNum(s.Substring(1)))
                        {
                            return false;
                        }
                        rawX = Convert.ToInt32(s.Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(s.Substring(1)))) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                    else
                    {
                        // The pen is already down: the point (X from this line, last raw Y)
                        // extends the current segment if it clears the threshold.
                        LocusPos pos = new LocusPos();
                        if (!IsNum(s.Substring(1)))
                        {
                            return false;
                        }
                        rawX = Convert.ToInt32(s.Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(s.Substring(1)))) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M14Y_1) || Regex.IsMatch(data[i], Code_M14Y_2) || Regex.IsMatch(data[i], Code_M14Y_3) || Regex.IsMatch(data[i], Code_M14Y_4))
                {
                    // M14 with Y only: the target pairs the last raw X with Y from this line. From
                    // pen-up, a segment opens first at the old raw position.
                    string s = data[i].Replace("M14", "");
                    s = s.Replace("m14", "");
                    if (penUp)
                    {
                        penUp = false;
                        OnePosList newList = new OnePosList();
                        if (currentLocus == null)
                        {
                            return false;
                        }
                        currentLocus.PosList.Add(newList);
                        currentPosList = newList;
                        LocusPos startPos = new LocusPos();
                        startPos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        startPos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                        lastPos = startPos;
                        currentPosList.PosList.Add(startPos);
                        LocusPos pos = new LocusPos();
                        if (!IsNum(s.Substring(1)))
                        {
                            return false;
                        }
                        rawY = Convert.ToInt32(s.Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(s.Substring(1)))) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                    else
                    {
                        // The pen is already down: the point (last raw X, Y from this line)
                        // extends the current segment if it clears the threshold.
                        LocusPos pos = new LocusPos();
                        if (!IsNum(s.Substring(1)))
                        {
                            return false;
                        }
                        rawY = Convert.ToInt32(s.Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(s.Substring(1)))) * scale;
                        lastPos = pos;
                        if (currentPosList == null)
                        {
                            return false;
                        }
                        if (currentPosList.PosList.Count > 0)
                        {
                            double lastX = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.X;
                            double lastY = currentPosList.PosList[currentPosList.PosList.Count - 1].Pos.Y;
                            double dx = Math.Abs(pos.Pos.X - lastX);
                            double dy = Math.Abs(pos.Pos.Y - lastY);
                            if ((dx - scale < -0.001) && (dy - scale < -0.001))
                            {
                                if (currentPosList.PosList.Count > 0)
                                {
                                    lastPos = currentPosList.PosList[currentPosList.PosList.Count - 1];
                                }
                            }
                            else
                            {
                                currentPosList.PosList.Add(pos);
                            }
                        }
                        else
                        {
                            currentPosList.PosList.Add(pos);
                        }
                    }
                }
                else if (Regex.IsMatch(data[i], Code_M43XY_1) || Regex.IsMatch(data[i], Code_M43XY_2) || Regex.IsMatch(data[i], Code_M43XY_3) || Regex.IsMatch(data[i], Code_M43XY_4) || Regex.IsMatch(data[i], Code_M43XY_5) || Regex.IsMatch(data[i], Code_M43XY_6) || Regex.IsMatch(data[i], Code_M43XY_7) || Regex.IsMatch(data[i], Code_M43XY_8) || Regex.IsMatch(data[i], Code_M43XY_9) || Regex.IsMatch(data[i], Code_M43XY_10) || Regex.IsMatch(data[i], Code_M43XY_11) || Regex.IsMatch(data[i], Code_M43XY_12) || Regex.IsMatch(data[i], Code_M44XY_1) || Regex.IsMatch(data[i], Code_M44XY_2) || Regex.IsMatch(data[i], Code_M44XY_3) || Regex.IsMatch(data[i], Code_M44XY_4) || Regex.IsMatch(data[i], Code_M44XY_5) || Regex.IsMatch(data[i], Code_M44XY_6) || Regex.IsMatch(data[i], Code_M44XY_7) || Regex.IsMatch(data[i], Code_M44XY_8) || Regex.IsMatch(data[i], Code_M44XY_9) || Regex.IsMatch(data[i], Code_M44XY_10) || Regex.IsMatch(data[i], Code_M44XY_11) || Regex.IsMatch(data[i], Code_M44XY_12))
                {
                    // M43/M44 with coordinates always add a punch at the target to the current
                    // track. Pen state, punch mode and segment contents play no part. Segments are
                    // untouched, and a line before any Code_N line fails the parse.
                    string expression = data[i].Replace("M43", "");
                    expression = expression.Replace("m43", "");
                    expression = expression.Replace("M44", "");
                    expression = expression.Replace("m44", "");
                    punchPos = new PunchPos();
                    string[] parts = adtoCommon.StringHelper.SplitString(expression, 'Y');
                    if (!IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                    {
                        return false;
                    }
                    rawX = Convert.ToInt32(parts[0].Substring(1));
                    rawY = Convert.ToInt32(parts[1]);
                    punchPos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(parts[0].Substring(1)))) * scale;
                    punchPos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(parts[1]))) * scale;
                    if (currentLocus == null)
                    {
                        return false;
                    }
                    currentLocus.PolePosList.Add(punchPos);
                }
                else if (Regex.IsMatch(data[i], Code_M43X_1) || Regex.IsMatch(data[i], Code_M43X_2) || Regex.IsMatch(data[i], Code_M43X_3) || Regex.IsMatch(data[i], Code_M43X_4) || Regex.IsMatch(data[i], Code_M43X_5) || Regex.IsMatch(data[i], Code_M43X_6) || Regex.IsMatch(data[i], Code_M44X_1) || Regex.IsMatch(data[i], Code_M44X_2) || Regex.IsMatch(data[i], Code_M44X_3) || Regex.IsMatch(data[i], Code_M44X_4) || Regex.IsMatch(data[i], Code_M44X_5) || Regex.IsMatch(data[i], Code_M44X_6))
                {
                    // M43/M44 with X only: the punch pairs X from this line with the last raw Y,
                    // and rawX keeps the new value.
                    string s = data[i].Replace("M43", "");
                    s = s.Replace("m43", "");
                    s = s.Replace("M44", "");
                    s = s.Replace("m44", "");
                    punchPos = new PunchPos();
                    if (!IsNum(s.Substring(1)))
                    {
                        return false;
                    }
                    rawX = Convert.ToInt32(s.Substring(1));
                    punchPos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(s.Substring(1)))) * scale;
                    punchPos.Pos.Y = Convert.ToDouble(fanjiamiy(rawY)) * scale;
                    if (currentLocus == null)
                    {
                        return false;
                    }
                    currentLocus.PolePosList.Add(punchPos);
                }
                else if (Regex.IsMatch(data[i], Code_M43Y_1) || Regex.IsMatch(data[i], Code_M43Y_2) || Regex.IsMatch(data[i], Code_M43Y_3) || Regex.IsMatch(data[i], Code_M43Y_4) || Regex.IsMatch(data[i], Code_M43Y_5) || Regex.IsMatch(data[i], Code_M43Y_6) || Regex.IsMatch(data[i], Code_M44Y_1) || Regex.IsMatch(data[i], Code_M44Y_2) || Regex.IsMatch(data[i], Code_M44Y_3) || Regex.IsMatch(data[i], Code_M44Y_4) || Regex.IsMatch(data[i], Code_M44Y_5) || Regex.IsMatch(data[i], Code_M44Y_6))
                {
                    // M43/M44 with Y only: the punch pairs the last raw X with Y from this line,
                    // and rawY keeps the new value.
                    string s = data[i].Replace("M43", "");
                    s = s.Replace("m43", "");
                    s = s.Replace("M44", "");
                    s = s.Replace("m44", "");
                    punchPos = new PunchPos();
                    if (!IsNum(s.Substring(1)))
                    {
                        return false;
                    }
                    rawY = Convert.ToInt32(s.Substring(1));
                    punchPos.Pos.X = Convert.ToDouble(fanjiamix(rawX)) * scale;
                    punchPos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(s.Substring(1)))) * scale;
                    if (currentLocus == null)
                    {
                        return false;
                    }
                    currentLocus.PolePosList.Add(punchPos);
                }
                else if (Regex.IsMatch(data[i], Code_D1XY_1) || Regex.IsMatch(data[i], Code_D1XY_2) || Regex.IsMatch(data[i], Code_D1XY_3) || Regex.IsMatch(data[i], Code_D1XY_4) || Regex.IsMatch(data[i], Code_D1XY_5) || Regex.IsMatch(data[i], Code_D1XY_6) || Regex.IsMatch(data[i], Code_D1XY_7) || Regex.IsMatch(data[i], Code_D1XY_8) || Regex.IsMatch(data[i], Code_D2XY_1) || Regex.IsMatch(data[i], Code_D2XY_2) || Regex.IsMatch(data[i], Code_D2XY_3) || Regex.IsMatch(data[i], Code_D2XY_4) || Regex.IsMatch(data[i], Code_D2XY_5) || Regex.IsMatch(data[i], Code_D2XY_6) || Regex.IsMatch(data[i], Code_D2XY_7) || Regex.IsMatch(data[i], Code_D2XY_8))
                {
                    // D1/D2 with coordinates only move the raw position. They add no point, do not
                    // change the pen state and do not set isD2, unlike the plain Code_D1 and
                    // Code_D2 lines.
                    string str3 = data[i].Replace("D1", "");
                    str3 = str3.Replace("d1", "");
                    str3 = str3.Replace("D2", "");
                    str3 = str3.Replace("d2", "");
                    string[] parts = adtoCommon.StringHelper.SplitString(str3, 'Y');
                    if (!IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                    {
                        return false;
                    }
                    rawX = Convert.ToInt32(parts[0].Substring(1));
                    rawY = Convert.ToInt32(parts[1]);
                }
                else if (Regex.IsMatch(data[i], Code_D1X_1) || Regex.IsMatch(data[i], Code_D1X_2) || Regex.IsMatch(data[i], Code_D1X_3) || Regex.IsMatch(data[i], Code_D1X_4) || Regex.IsMatch(data[i], Code_D2X_1) || Regex.IsMatch(data[i], Code_D2X_2) || Regex.IsMatch(data[i], Code_D2X_3) || Regex.IsMatch(data[i], Code_D2X_4))
                {
                    // D1/D2 with X only update rawX and nothing else.
                    string str5 = data[i].Replace("D1", "");
                    str5 = str5.Replace("d1", "");
                    str5 = str5.Replace("D2", "");
                    str5 = str5.Replace("d2", "");
                    if (!IsNum(str5.Substring(1)))
                    {
                        return false;
                    }
                    rawX = Convert.ToInt32(str5.Substring(1));
                }
                else if (Regex.IsMatch(data[i], Code_D1Y_1) || Regex.IsMatch(data[i], Code_D1Y_2) || Regex.IsMatch(data[i], Code_D1Y_3) || Regex.IsMatch(data[i], Code_D1Y_4) || Regex.IsMatch(data[i], Code_D2Y_1) || Regex.IsMatch(data[i], Code_D2Y_2) || Regex.IsMatch(data[i], Code_D2Y_3) || Regex.IsMatch(data[i], Code_D2Y_4))
                {
                    // D1/D2 with Y only update rawY and nothing else.
                    string str4 = data[i].Replace("D1", "");
                    str4 = str4.Replace("d1", "");
                    str4 = str4.Replace("D2", "");
                    str4 = str4.Replace("d2", "");
                    if (!IsNum(str4.Substring(1)))
                    {
                        return false;
                    }
                    rawY = Convert.ToInt32(str4.Substring(1));
                }
                else if (Regex.IsMatch(data[i], Code_QXY_1) || Regex.IsMatch(data[i], Code_QXY_2) || Regex.IsMatch(data[i], Code_QXY_3) || Regex.IsMatch(data[i], Code_QXY_4))
                {
                    // Q lines with coordinates also only move the raw position. The next drawn
                    // point or segment start is measured from there.
                    string str6 = data[i].Replace("Q", "");
                    str6 = str6.Replace("q", "");
                    string[] parts = adtoCommon.StringHelper.SplitString(str6, 'Y');
                    if (!IsNum(parts[0].Substring(1)) || !IsNum(parts[1]))
                    {
                        return false;
                    }
                    rawX = Convert.ToInt32(parts[0].Substring(1));
                    rawY = Convert.ToInt32(parts[1]);
                }
                else if (Regex.IsMatch(data[i], Code_QX_1) || Regex.IsMatch(data[i], Code_QX_2))
                {
                    // Q with X only updates rawX.
                    string str7 = data[i].Replace("Q", "");
                    str7 = str7.Replace("q", "");
                    if (!IsNum(str7.Substring(1)))
                    {
                        return false;
                    }
                    rawX = Convert.ToInt32(str7.Substring(1));
                }
                else if (Regex.IsMatch(data[i], Code_QY_1) || Regex.IsMatch(data[i], Code_QY_2))
                {
                    // Q with Y only updates rawY.
                    string str8 = data[i].Replace("Q", "");
                    str8 = str8.Replace("q", "");
                    if (!IsNum(str8.Substring(1)))
                    {
                        return false;
                    }
                    rawY = Convert.ToInt32(str8.Substring(1));
                }
            }
            // The last track gets a stricter prune than the one at Code_N. It also drops segments
            // whose only point is still typed Locuspos. That covers a pen-down whose moves were
            // all skipped as near-duplicates, while a lone point marked ICutpos is kept. The last
            // entry is always the track from the latest Code_N line, since earlier drops happen
            // before each new track is added.
            if ((datasave != null) && (datasave.LocusList.Count > 0))
            {
                int lastIndex = datasave.LocusList.Count - 1;
                for (int j = 0; j < datasave.LocusList[lastIndex].PosList.Count; j++)
                {
                    if ((datasave.LocusList[lastIndex].PosList[j].PosList.Count == 0) || ((datasave.LocusList[lastIndex].PosList[j].PosList.Count == 1) && (datasave.LocusList[lastIndex].PosList[j].PosList[0].Pointtype == PointType.Locuspos)))
                    {
                        // The index steps back after RemoveAt so that the segment which moved into
                        // slot j is checked too.
                        datasave.LocusList[lastIndex].PosList.RemoveAt(j);
                        j--;
                    }
                }
                // As in the Code_N branch, a track that has neither segments nor punch positions
                // left is removed, whatever flags it carries.
                if ((datasave.LocusList[lastIndex].PosList.Count == 0) && (datasave.LocusList[lastIndex].PolePosList.Count == 0))
                {
                    datasave.LocusList.Remove(datasave.LocusList[lastIndex]);
                }
            }
            // Reached after the loop finishes or after an end-marker break, never after a failure.
            // RecognizeIKnife sees only tracks that survived pruning.
            RecognizeIKnife(datasave);
            return true;
        }
    }
}
