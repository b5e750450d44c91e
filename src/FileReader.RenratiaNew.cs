/*
 * Turns the text lines of a cutting file into OneCutData pieces, reading them one at a time
 * through a single if/else-if chain. Each N line opens a new OneLocus. M15, D1/D2 and Q
 * coordinates, and bare X/Y lines while in travel state, only move a tracked raw position. M14
 * codes and later bare X/Y lines append scaled LocusPos points to the piece's open OnePosList, and
 * M43/M44 codes add PunchPos entries to its PolePosList. All branches share a few locals (the raw
 * position, the travel flag, the open piece and the open path), so what a line means depends on
 * the lines before it. At M0/M00 or the end of the array, empty paths and pieces are pruned and
 * RecognizeIKnife runs; a number that IsNum rejects returns false at once.
 */
using System;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Linq;
using adtoCommon;

namespace CutControl
{
    partial class FileReader
    {
        /// <summary>
        /// 解析裁片坐标数据
        /// </summary>
        /// <param name="datasave"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool GetPosData_Renratia_New(OneCutData datasave, string[] data)
        {
            // Holds the point the latest cut line aimed at. That is the newly built LocusPos, or,
            // when that point is too close to be stored, the last point already in the path.
            LocusPos pos_targe = null;                                                  //往目标点
            // The piece opened by the latest N line. Cut and punch lines that need it return false
            // while it is still null.
            OneLocus locusTmp = null;                                                   //临时信息
            // The path opened by the latest M14 code seen in travel state. Whenever flag is false
            // this is non-null and belongs to the current piece: flag is cleared only by M14
            // branches that assign it, and every N line sets flag back to true.
            OnePosList poslistTmp = null;                                               //临时轨迹
            // A new PunchPos is created for every punch line, so each PolePosList entry is built
            // separately.
            PunchPos punchpostTmp = null;                                               //冲孔
            // Every stored coordinate is fanjiamix or fanjiamiy of the raw integer, times this
            // factor. A raw X for which fanjiamix returns 1234 is stored as 123.4. The same 0.1 is
            // the minimum step a new cut point must move to be kept.
            double cadmmToMu = 0.1;                                                     //CAD文件MM到微米的倍数关系
            // True means travel: coordinate lines only update posTmpX/posTmpY and store nothing.
            // It starts true and is set true again by each N line and each M15 form. The first M14
            // form clears it, and that same M14 opens the new path.
            bool flag = true;                                                           //模拟标记
            bool flagCut = true;                                                        //开刀电磁铁标记
            // Raw integer position, as read from the file before fanjiamix/fanjiamiy and scaling.
            // Single-axis lines change one of the pair and take the other from here. An M14 in
            // travel state uses both as the first point of its new path. Both start at 0, so a
            // path opened before any coordinate begins at the scaled raw (0,0).
            int posTmpX = 0;                                                            //当前点X
            int posTmpY = 0;                                                            //当前点Y
            // Pieces are numbered 1, 2, 3… in file order. The number written after N is only
            // checked with IsNum and is not stored, so N7 followed by N3 yields SerialNum 1 and 2.
            int serialNum = 1;                                                          //序号
            bool flagRecordLocus = false;                                               //记录轨迹
            int mlocusNumber = 0;                                                       //模拟轨迹编号
            bool flagRecordPole = false;                                                //记录立柱区域
            int polelocusNumber = 0;

            // Each pass handles one line. Every branch below reads the shared locals, and most of
            // them change those locals for the lines that follow.
            for (int n = 0; n < data.Length; n++)//排除多余字符。
            {
                // The stripping writes back into the caller's array, so data holds the cleaned
                // lines after the call. All tests below run on the stripped text.
                data[n] = data[n].Replace(" ", "");
                data[n] = data[n].Replace("\r", "");
                data[n] = data[n].Replace("\n", "");

                // M18/M19 open a one-line window. On the M18/M19 line the counter is reset to 0.
                // The next line raises it to 1 and is still handled with flagRecordLocus set. The
                // line after that raises it to 2, which clears the flag. So only the single line
                // following M18/M19 is read in record-locus mode, unless that line is itself
                // M18/M19, which restarts the window.
                if (flagRecordLocus)
                {
                    mlocusNumber++;
                }
                if (mlocusNumber > 1)
                {
                    flagRecordLocus = false;
                }
                // Branches are tried in this order and only the first match runs, so moving a
                // branch can hand a line to a different handler. An M20 line and the line right
                // after it are both skipped: n++ here plus the loop's own increment jumps two
                // entries, so the skipped line is neither stripped nor tested.
                if (data[n].StartsWith("M20") && Regex.IsMatch(data[n], Code_M20))
                {
                    n++;
                }
                else if (data[n].StartsWith("N") && Regex.IsMatch(data[n], Code_N))
                {
                    // A new N line closes the previous piece. Paths left with no points are
                    // dropped, and so is the piece if no paths and no punches remain. Only the
                    // last piece in the file is cleaned after the loop. Every earlier piece is
                    // cleaned here.
                    if (locusTmp != null)//最后一个记录点，系统认为是裁片结束的标记。
                    {
                        // RemoveAt shifts later paths down by one, so i-- makes the loop read the
                        // same index again. Paths emptied by an M69 line are removed here.
                        for (int i = 0; i < locusTmp.PosList.Count; i++)
                        {
                            if (locusTmp.PosList[i].PosList.Count == 0)
                            {
                                locusTmp.PosList.RemoveAt(i);
                                i--;
                            }
                        }
                        if (locusTmp.PosList.Count == 0 && locusTmp.PolePosList.Count == 0)
                            datasave.LocusList.Remove(locusTmp);
                    }
                    // Because the flag is reset, the first coordinates after an N line are read as
                    // travel. The new piece's first path starts only at an M14 code.
                    flag = true;                                                        //模拟标记为真，说明行走至坐标模拟裁片点，裁片为模拟状态。
                    OneLocus locus = new OneLocus();                                    //意思是重新生成新的路径记录。
                    // The new OneLocus is not yet in datasave when this check fails. Pieces added
                    // by earlier N lines stay in datasave.LocusList after the false return.
                    if (!IsNum(data[n].Substring(1)))
                        return false;
                    locus.SerialNum = serialNum;                                        //记录序号
                    serialNum++;
                    // The piece is added before any of its contents. If it stays without paths and
                    // punches, the next N line or the pass after the loop removes it.
                    datasave.LocusList.Add(locus);
                    locusTmp = locus;
                }
                else if (data[n] == "OnLocus")                                          //在定位后剪到此处
                {
                    // OnLocus and MoNiLocus must equal the whole stripped line, so any extra text
                    // or a different case sends the line to later branches. OnLocus before the
                    // first N line is ignored.
                    if (locusTmp != null)
                        locusTmp.IsNonLocus = true;
                }
                else if (data[n] == "MoNiLocus")                                        //在模拟前剪裁到此处
                {
                    locusTmp.IsMoNiLocus = true;
                }
                else if ((data[n].StartsWith("M18") || data[n].StartsWith("M19")) && (Regex.IsMatch(data[n], Code_M18) || Regex.IsMatch(data[n], Code_M19)))
                {
                    // While this flag is set, a coordinate line in cut state does not add a point.
                    // It can only turn the last stored point into a cut point, as the record-locus
                    // branches below show.
                    flagRecordLocus = true;                                             //记录轨迹
                    mlocusNumber = 0;                                                   //刷新轨迹计数
                }
                else if ((data[n].StartsWith("X") || data[n].Contains("Y")) && (Regex.IsMatch(data[n], Code_XY_1) || Regex.IsMatch(data[n], Code_XY_2) || Regex.IsMatch(data[n], Code_XY_3) || Regex.IsMatch(data[n], Code_XY_4)))
                {
                    // In travel state the coordinates only move posTmpX/posTmpY. No point, path or
                    // punch is created.
                    if (flag)
                    {
                        // SplitString on 'Y' must give exactly two pieces. The first piece loses
                        // its leading character before IsNum, and both pieces must be numeric or
                        // the method returns false.
                        string[] postemp = StringHelper.SplitString(data[n], 'Y');
                        if (postemp.Length == 2 && IsNum(postemp[0].Substring(1)) && IsNum(postemp[1]))
                        {
                            posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                            posTmpY = Convert.ToInt32(postemp[1]);
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // Plain cut mode, with no M18/M19 window open and no pending M43/M44: the
                        // line becomes a new point of the open path, subject to the minimum-step
                        // check below.
                        if (!flagRecordLocus && !flagRecordPole)
                        {
                            LocusPos pos = new LocusPos();
                            string[] postemp = StringHelper.SplitString(data[n], 'Y');
                            if (postemp.Length != 2)
                                return false;
                            if (!IsNum(postemp[0].Substring(1)))
                                return false;
                            if (!IsNum(postemp[1]))
                                return false;
                            posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                            posTmpY = Convert.ToInt32(postemp[1]);
                            // Both axes are scaled the same way, so raw values whose
                            // fanjiamix/fanjiamiy results are 500 and 300 give the point (50.0,
                            // 30.0).
                            pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(postemp[0].Substring(1)))) * cadmmToMu;
                            pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(postemp[1]))) * cadmmToMu;
                            pos_targe = pos;
                            // A cut coordinate with no open path ends the parse with false.
                            // posTmpX/posTmpY have already been updated by then, but nothing after
                            // a false return uses them.
                            if (poslistTmp == null)
                                return false;
                            if (poslistTmp.PosList.Count > 0)
                            {
                                double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                                double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                                double x_check = Math.Abs(pos.Pos.X - tosX);
                                double y_check = Math.Abs(pos.Pos.Y - tosY);
                                // A point is kept only if it moves at least about 0.1 on either
                                // axis from the last stored point. The -0.001 slack keeps steps of
                                // exactly 0.1 that come out a little short in floating point. From
                                // (10.0, 5.0), a point at (10.05, 5.0) gives 0.05 - 0.1 = -0.05
                                // and is dropped, while (10.1, 5.0) gives about 0 and is kept. A
                                // dropped point still moves posTmpX/posTmpY, and the next point is
                                // measured from the stored point, not from the dropped one.
                                if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                    poslistTmp.PosList.Add(pos);
                                else
                                {
                                    // The enclosing branch already ensures Count > 0, so pos_targe
                                    // falls back to the last stored point.
                                    if (poslistTmp.PosList.Count > 0)
                                        pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                }
                            }
                            else
                                poslistTmp.PosList.Add(pos);
                        }
                        else if (flagRecordLocus)
                        {
                            // Inside the M18/M19 window the line changes the last stored point
                            // instead of adding one. With an empty path it only moves the raw
                            // position. poslistTmp is non-null here because flag is false.
                            if (poslistTmp.PosList.Count > 0)
                            {
                                string[] postemp = StringHelper.SplitString(data[n], 'Y');
                                if (postemp.Length != 2)
                                    return false;
                                if (!IsNum(postemp[0].Substring(1)))
                                    return false;
                                if (!IsNum(postemp[1]))
                                    return false;
                                // pos is taken from the end of the open path. Its Pointtype and
                                // IVUCutPos are set only if the new coordinate differs from it.
                                LocusPos pos = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                double x = Convert.ToDouble(fanjiamix(Convert.ToInt32(postemp[0].Substring(1)))) * cadmmToMu;
                                double y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(postemp[1]))) * cadmmToMu;
                                posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                                posTmpY = Convert.ToInt32(postemp[1]);
                                double oldX = pos.Pos.X;
                                double oldY = pos.Pos.Y;
                                double x_check = Math.Abs(x - oldX);
                                double y_check = Math.Abs(y - oldY);
                                // The cut-point test uses 0.01, ten times finer than the 0.1 step
                                // used when points are added. Example: the last point is (100.0,
                                // 50.0) and the line gives (100.0, 60.0). y_check is 10, so that
                                // point becomes ICutpos with IVUCutPos (100.0, 60.0). A line that
                                // lands within 0.01 on both axes leaves the point unchanged.
                                if (x_check > 0.01 || y_check > 0.01)                //超过0.01丝都为切割点
                                {
                                    pos.Pointtype = PointType.ICutpos;
                                    pos.IVUCutPos.Pos.X = x;
                                    pos.IVUCutPos.Pos.Y = y;
                                }
                            }
                            else
                            {
                                // An empty path has no point to mark, so the window line only
                                // moves the raw position.
                                string[] postemp = StringHelper.SplitString(data[n], 'Y');
                                if (postemp.Length != 2)
                                    return false;
                                if (!IsNum(postemp[0].Substring(1)))
                                    return false;
                                if (!IsNum(postemp[1]))
                                    return false;
                                posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                                posTmpY = Convert.ToInt32(postemp[1]);
                            }
                        }
                        else if (flagRecordPole)
                        {
                            // After a plain M43/M44 line, the next coordinate line in cut state
                            // becomes a PunchPos on the current piece, but only if the open path
                            // already has a point. The flag is cleared below in both cases, so
                            // exactly one such line is consumed. In travel state the line is read
                            // as travel and the flag stays set for a later line.
                            if (poslistTmp.PosList.Count > 0)
                            {
                                punchpostTmp = new PunchPos();
                                string[] postemp = StringHelper.SplitString(data[n], 'Y');
                                if (!IsNum(postemp[0].Substring(1)))
                                    return false;
                                if (!IsNum(postemp[1]))
                                    return false;
                                posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                                posTmpY = Convert.ToInt32(postemp[1]);
                                // The punch gets the same scaling as path points and is added to
                                // the piece, not to the path.
                                punchpostTmp.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(postemp[0].Substring(1)))) * cadmmToMu;
                                punchpostTmp.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(postemp[1]))) * cadmmToMu;
                                if (locusTmp == null)
                                    return false;
                                locusTmp.PolePosList.Add(punchpostTmp);
                            }
                            else
                            {
                                string[] postemp = StringHelper.SplitString(data[n], 'Y');
                                if (postemp.Length != 2)
                                    return false;
                                if (!IsNum(postemp[0].Substring(1)))
                                    return false;
                                if (!IsNum(postemp[1]))
                                    return false;
                                posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                                posTmpY = Convert.ToInt32(postemp[1]);
                            }
                            // Cleared whether or not a punch was added, so a second coordinate
                            // line goes back to plain cut handling.
                            flagRecordPole = false;
                        }
                    }
                }
                else if (Regex.IsMatch(data[n], Code_M44) || Regex.IsMatch(data[n], Code_M43))//立柱轨迹开始
                {
                    // Plain M43/M44 only mark the next cut-state coordinate line as a punch
                    // position. The coordinate forms further down add their punch immediately
                    // instead.
                    flagRecordPole = true;                           //记录立柱区域
                    polelocusNumber = 0;                             //复位立柱区域计数
                }
                else if (Regex.IsMatch(data[n], Code_M15))
                {
                    // A bare M15 switches to travel without moving, so the next M14 code opens a
                    // fresh path at the unchanged raw position.
                    flag = true;
                }
                else if (Regex.IsMatch(data[n], Code_M14))
                {
                    // An M14 in travel state opens a new path whose first point is the current raw
                    // position. An M14 while already cutting changes nothing, so cut runs
                    // separated only by M14 codes stay in one path.
                    if (flag)
                    {
                        flag = false;
                        OnePosList poslist = new OnePosList();                 //新生成一条路径记录
                        if (locusTmp == null)
                            return false;
                        locusTmp.PosList.Add(poslist);
                        poslistTmp = poslist;
                        LocusPos pn = new LocusPos();                          //记录当前坐标点
                        // The first point comes from posTmpX/posTmpY, the position the last
                        // coordinate line left, scaled like every other point. It is added without
                        // the minimum-step check.
                        pn.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                        pn.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                        pos_targe = pn;
                        poslistTmp.PosList.Add(pn);
                    }
                    else
                    {

                    }
                }
                else if (Regex.IsMatch(data[n], Code_D1))
                {
                    flagCut = false;
                }
                else if (Regex.IsMatch(data[n], Code_D2))
                {
                    flagCut = true;
                }
                else if (Regex.IsMatch(data[n], Code_M15XY_1) || Regex.IsMatch(data[n], Code_M15XY_2) || Regex.IsMatch(data[n], Code_M15XY_3) || Regex.IsMatch(data[n], Code_M15XY_4) || Regex.IsMatch(data[n], Code_M15XY_5) || Regex.IsMatch(data[n], Code_M15XY_6) || Regex.IsMatch(data[n], Code_M15XY_7) || Regex.IsMatch(data[n], Code_M15XY_8))
                {
                    // Both case forms of the prefix are removed, and the rest is read like a bare
                    // XY line. M15 with coordinates both switches to travel and moves the raw
                    // position, storing nothing.
                    string posM15XYTmp = data[n].Replace("M15", "");                   //处理坐标信息
                    posM15XYTmp = posM15XYTmp.Replace("m15", "");                      //处理坐标信息
                    flag = true;                                                       //说明行走至坐标模拟裁片点，裁片为模拟状态。
                    string[] postemp = StringHelper.SplitString(posM15XYTmp, 'Y');
                    if (postemp.Length == 2 && IsNum(postemp[0].Substring(1)) && IsNum(postemp[1]))
                    {
                        posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                        posTmpY = Convert.ToInt32(postemp[1]);
                    }
                    else
                        return false;
                }
                else if (Regex.IsMatch(data[n], Code_M15X_1) || Regex.IsMatch(data[n], Code_M15X_2) || Regex.IsMatch(data[n], Code_M15X_3) || Regex.IsMatch(data[n], Code_M15X_4))
                {
                    // Only posTmpX changes. For a line M15X250, Replace leaves X250, Substring(1)
                    // leaves 250, and posTmpX becomes 250 while posTmpY keeps its value.
                    string posM15X = data[n].Replace("M15", "");                   //处理坐标信息
                    posM15X = posM15X.Replace("m15", "");                          //处理坐标信息
                    flag = true;                                                   //说明行走至坐标模拟裁片点，裁片为模拟状态。
                    if (IsNum(posM15X.Substring(1)))
                    {
                        posTmpX = Convert.ToInt32(posM15X.Substring(1));
                    }
                    else
                        return false;
                }
                else if (Regex.IsMatch(data[n], Code_M15Y_1) || Regex.IsMatch(data[n], Code_M15Y_2) || Regex.IsMatch(data[n], Code_M15Y_3) || Regex.IsMatch(data[n], Code_M15Y_4))
                {
                    // The Y-only form mirrors the X-only one: posTmpY takes the value and posTmpX
                    // is kept.
                    string posM15Y = data[n].Replace("M15", "");                   //处理坐标信息
                    posM15Y = posM15Y.Replace("m15", "");                          //处理坐标信息
                    flag = true;                                                   //说明行走至坐标模拟裁片点，裁片为模拟状态。
                    if (IsNum(posM15Y.Substring(1)))
                    {
                        posTmpY = Convert.ToInt32(posM15Y.Substring(1));
                    }
                    else
                        return false;
                }

                else if (Regex.IsMatch(data[n], Code_M14XY_1) || Regex.IsMatch(data[n], Code_M14XY_2) || Regex.IsMatch(data[n], Code_M14XY_3) || Regex.IsMatch(data[n], Code_M14XY_4) || Regex.IsMatch(data[n], Code_M14XY_5) || Regex.IsMatch(data[n], Code_M14XY_6) || Regex.IsMatch(data[n], Code_M14XY_7) || Regex.IsMatch(data[n], Code_M14XY_8))
                {
                    // The prefix is removed first so that the rest splits on 'Y' like a bare XY
                    // line.
                    string posM14XYTmp = data[n].Replace("M14", "");                   //处理坐标信息
                    posM14XYTmp = posM14XYTmp.Replace("m14", "");                      //处理坐标信息
                    // From travel state, this single line opens a path at the current raw position
                    // and then adds its own point. So a travel move followed by one M14 line with
                    // both axes already gives a two-point path, unless the second point is within
                    // the 0.1 step.
                    if (flag)
                    {
                        flag = false;
                        OnePosList poslist = new OnePosList();                 //新生成一条路径记录
                        if (locusTmp == null)
                            return false;
                        locusTmp.PosList.Add(poslist);
                        poslistTmp = poslist;
                        LocusPos pn = new LocusPos();                          //记录当前坐标点
                        pn.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                        pn.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                        pos_targe = pn;
                        poslistTmp.PosList.Add(pn);
                        LocusPos pos = new LocusPos();
                        string[] postemp = StringHelper.SplitString(posM14XYTmp, 'Y');
                        if (postemp.Length != 2)
                            return false;
                        if (!IsNum(postemp[0].Substring(1)))
                            return false;
                        if (!IsNum(postemp[1]))
                            return false;
                        posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                        posTmpY = Convert.ToInt32(postemp[1]);
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(postemp[0].Substring(1)))) * cadmmToMu;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(postemp[1]))) * cadmmToMu;
                        pos_targe = pos;
                        // poslistTmp was assigned just above, so on this route the check cannot
                        // fail.
                        if (poslistTmp == null)
                            return false;
                        // The count is at least 1 here because the start point was just added. The
                        // new point is therefore always compared with that start point.
                        if (poslistTmp.PosList.Count > 0)
                        {
                            double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                            double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                            double x_check = Math.Abs(pos.Pos.X - tosX);
                            double y_check = Math.Abs(pos.Pos.Y - tosY);
                            if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                poslistTmp.PosList.Add(pos);
                            else
                            {
                                if (poslistTmp.PosList.Count > 0)
                                    pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                            }
                        }
                        else
                            poslistTmp.PosList.Add(pos);
                    }
                    else
                    {
                        // Already cutting: the point is appended to the path an earlier M14
                        // opened, after the same 0.1 minimum-step check.
                        LocusPos pos = new LocusPos();
                        string[] postemp = StringHelper.SplitString(posM14XYTmp, 'Y');
                        if (postemp.Length != 2)
                            return false;
                        if (!IsNum(postemp[0].Substring(1)))
                            return false;
                        if (!IsNum(postemp[1]))
                            return false;
                        posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                        posTmpY = Convert.ToInt32(postemp[1]);
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(postemp[0].Substring(1)))) * cadmmToMu;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(postemp[1]))) * cadmmToMu;
                        pos_targe = pos;
                        if (poslistTmp == null)
                            return false;
                        if (poslistTmp.PosList.Count > 0)
                        {
                            double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                            double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                            double x_check = Math.Abs(pos.Pos.X - tosX);
                            double y_check = Math.Abs(pos.Pos.Y - tosY);
                            if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                poslistTmp.PosList.Add(pos);
                            else
                            {
                                if (poslistTmp.PosList.Count > 0)
                                    pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                            }
                        }
                        else
                            poslistTmp.PosList.Add(pos);
                    }
                }
                else if (Regex.IsMatch(data[n], Code_M14X_1) || Regex.IsMatch(data[n], Code_M14X_2) || Regex.IsMatch(data[n], Code_M14X_3) || Regex.IsMatch(data[n], Code_M14X_4))
                {
                    // The M14X form uses the line's X and keeps posTmpY for Y. It otherwise
                    // follows the XY form in both travel and cut state.
                    string posM14XTmp = data[n].Replace("M14", "");                   //处理坐标信息
                    posM14XTmp = posM14XTmp.Replace("m14", "");                      //处理坐标信息
                    if (flag)
                    {
                        flag = false;
                        OnePosList poslist = new OnePosList();                 //新生成一条路径记录
                        if (locusTmp == null)
                            return false;
                        locusTmp.PosList.Add(poslist);
                        poslistTmp = poslist;
                        LocusPos pn = new LocusPos();                          //记录当前坐标点
                        pn.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                        pn.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                        pos_targe = pn;
                        poslistTmp.PosList.Add(pn);
                        LocusPos pos = new LocusPos();
                        if (!IsNum(posM14XTmp.Substring(1)))
                            return false;
                        posTmpX = Convert.ToInt32(posM14XTmp.Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(posM14XTmp.Substring(1)))) * cadmmToMu;
                        // Y comes from posTmpY, which the line does not change.
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                        pos_targe = pos;
                        if (poslistTmp == null)
                            return false;
                        if (poslistTmp.PosList.Count > 0)
                        {
                            double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                            double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                            double x_check = Math.Abs(pos.Pos.X - tosX);
                            double y_check = Math.Abs(pos.Pos.Y - tosY);
                            if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                poslistTmp.PosList.Add(pos);
                            else
                            {
                                if (poslistTmp.PosList.Count > 0)
                                    pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                            }
                        }
                        else
                            poslistTmp.PosList.Add(pos);
                    }
                    else
                    {
                        LocusPos pos = new LocusPos();
                        if (!IsNum(posM14XTmp.Substring(1)))
                            return false;
                        posTmpX = Convert.ToInt32(posM14XTmp.Substring(1));
                        pos.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(posM14XTmp.Substring(1)))) * cadmmToMu;
                        // As in the travel route, Y is the unchanged posTmpY.
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                        pos_targe = pos;
                        if (poslistTmp == null)
                            return false;
                        if (poslistTmp.PosList.Count > 0)
                        {
                            double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                            double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                            double x_check = Math.Abs(pos.Pos.X - tosX);
                            double y_check = Math.Abs(pos.Pos.Y - tosY);
                            if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                poslistTmp.PosList.Add(pos);
                            else
                            {
                                if (poslistTmp.PosList.Count > 0)
                                    pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                            }
                        }
                        else
                            poslistTmp.PosList.Add(pos);
                    }
                }
                else if (Regex.IsMatch(data[n], Code_M14Y_1) || Regex.IsMatch(data[n], Code_M14Y_2) || Regex.IsMatch(data[n], Code_M14Y_3) || Regex.IsMatch(data[n], Code_M14Y_4))
                {
                    // The M14Y form uses the line's Y and keeps posTmpX for X. It mirrors the M14X
                    // handling.
                    string posM14YTmp = data[n].Replace("M14", "");                   //处理坐标信息
                    posM14YTmp = posM14YTmp.Replace("m14", "");                      //处理坐标信息
                    if (flag)
                    {
                        flag = false;
                        OnePosList poslist = new OnePosList();                 //新生成一条路径记录
                        if (locusTmp == null)
                            return false;
                        locusTmp.PosList.Add(poslist);
                        poslistTmp = poslist;
                        LocusPos pn = new LocusPos();                          //记录当前坐标点
                        pn.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                        pn.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                        pos_targe = pn;
                        poslistTmp.PosList.Add(pn);
                        LocusPos pos = new LocusPos();
                        if (!IsNum(posM14YTmp.Substring(1)))
                            return false;
                        posTmpY = Convert.ToInt32(posM14YTmp.Substring(1));
                        // X comes from posTmpX, which the line does not change.
                        pos.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(posM14YTmp.Substring(1)))) * cadmmToMu;
                        pos_targe = pos;
                        if (poslistTmp == null)
                            return false;
                        if (poslistTmp.PosList.Count > 0)
                        {
                            double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                            double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                            double x_check = Math.Abs(pos.Pos.X - tosX);
                            double y_check = Math.Abs(pos.Pos.Y - tosY);
                            if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                poslistTmp.PosList.Add(pos);
                            else
                            {
                                if (poslistTmp.PosList.Count > 0)
                                    pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                            }
                        }
                        else
                            poslistTmp.PosList.Add(pos);
                    }
                    else
                    {
                        LocusPos pos = new LocusPos();
                        if (!IsNum(posM14YTmp.Substring(1)))
                            return false;
                        posTmpY = Convert.ToInt32(posM14YTmp.Substring(1));
                        // As in the travel route, X is the unchanged posTmpX.
                        pos.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                        pos.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(posM14YTmp.Substring(1)))) * cadmmToMu;
                        pos_targe = pos;
                        if (poslistTmp == null)
                            return false;
                        if (poslistTmp.PosList.Count > 0)
                        {
                            double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                            double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                            double x_check = Math.Abs(pos.Pos.X - tosX);
                            double y_check = Math.Abs(pos.Pos.Y - tosY);
                            if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                poslistTmp.PosList.Add(pos);
                            else
                            {
                                if (poslistTmp.PosList.Count > 0)
                                    pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                            }
                        }
                        else
                            poslistTmp.PosList.Add(pos);
                    }
                }

                else if (Regex.IsMatch(data[n], Code_M43XY_1) || Regex.IsMatch(data[n], Code_M43XY_2) || Regex.IsMatch(data[n], Code_M43XY_3) || Regex.IsMatch(data[n], Code_M43XY_4) || Regex.IsMatch(data[n], Code_M43XY_5) || Regex.IsMatch(data[n], Code_M43XY_6) || Regex.IsMatch(data[n], Code_M43XY_7) || Regex.IsMatch(data[n], Code_M43XY_8) || Regex.IsMatch(data[n], Code_M43XY_9) || Regex.IsMatch(data[n], Code_M43XY_10) || Regex.IsMatch(data[n], Code_M43XY_11) || Regex.IsMatch(data[n], Code_M43XY_12) || Regex.IsMatch(data[n], Code_M44XY_1) || Regex.IsMatch(data[n], Code_M44XY_2) || Regex.IsMatch(data[n], Code_M44XY_3) || Regex.IsMatch(data[n], Code_M44XY_4) || Regex.IsMatch(data[n], Code_M44XY_5) || Regex.IsMatch(data[n], Code_M44XY_6) || Regex.IsMatch(data[n], Code_M44XY_7) || Regex.IsMatch(data[n], Code_M44XY_8) || Regex.IsMatch(data[n], Code_M44XY_9) || Regex.IsMatch(data[n], Code_M44XY_10) || Regex.IsMatch(data[n], Code_M44XY_11) || Regex.IsMatch(data[n], Code_M44XY_12))
                {
                    // M43/M44 with coordinates add a PunchPos straight to the current piece, in
                    // travel or cut state alike, and also move the raw position. They need an open
                    // piece but no open path, and they neither read nor clear flagRecordPole.
                    string poleM43XYTmp = data[n].Replace("M43", "");
                    poleM43XYTmp = poleM43XYTmp.Replace("m43", "");
                    poleM43XYTmp = poleM43XYTmp.Replace("M44", "");
                    poleM43XYTmp = poleM43XYTmp.Replace("m44", "");
                    punchpostTmp = new PunchPos();
                    string[] postemp = StringHelper.SplitString(poleM43XYTmp, 'Y');
                    if (!IsNum(postemp[0].Substring(1)))
                        return false;
                    if (!IsNum(postemp[1]))
                        return false;
                    posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                    posTmpY = Convert.ToInt32(postemp[1]);
                    // The punch is scaled exactly like path points, so punches and paths share one
                    // coordinate space.
                    punchpostTmp.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(postemp[0].Substring(1)))) * cadmmToMu;
                    punchpostTmp.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(postemp[1]))) * cadmmToMu;
                    if (locusTmp == null)
                        return false;
                    locusTmp.PolePosList.Add(punchpostTmp);
                }
                else if (Regex.IsMatch(data[n], Code_M43X_1) || Regex.IsMatch(data[n], Code_M43X_2) || Regex.IsMatch(data[n], Code_M43X_3) || Regex.IsMatch(data[n], Code_M43X_4) || Regex.IsMatch(data[n], Code_M43X_5) || Regex.IsMatch(data[n], Code_M43X_6) || Regex.IsMatch(data[n], Code_M44X_1) || Regex.IsMatch(data[n], Code_M44X_2) || Regex.IsMatch(data[n], Code_M44X_3) || Regex.IsMatch(data[n], Code_M44X_4) || Regex.IsMatch(data[n], Code_M44X_5) || Regex.IsMatch(data[n], Code_M44X_6))
                {
                    // X-only punch: X comes from the line, and Y comes from the unchanged posTmpY.
                    string poleM43XTmp = data[n].Replace("M43", "");
                    poleM43XTmp = poleM43XTmp.Replace("m43", "");
                    poleM43XTmp = poleM43XTmp.Replace("M44", "");
                    poleM43XTmp = poleM43XTmp.Replace("m44", "");
                    punchpostTmp = new PunchPos();
                    if (!IsNum(poleM43XTmp.Substring(1)))
                        return false;
                    posTmpX = Convert.ToInt32(poleM43XTmp.Substring(1));
                    punchpostTmp.Pos.X = Convert.ToDouble(fanjiamix(Convert.ToInt32(poleM43XTmp.Substring(1)))) * cadmmToMu;
                    punchpostTmp.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                    if (locusTmp == null)
                        return false;
                    locusTmp.PolePosList.Add(punchpostTmp);
                }
                else if (Regex.IsMatch(data[n], Code_M43Y_1) || Regex.IsMatch(data[n], Code_M43Y_2) || Regex.IsMatch(data[n], Code_M43Y_3) || Regex.IsMatch(data[n], Code_M43Y_4) || Regex.IsMatch(data[n], Code_M43Y_5) || Regex.IsMatch(data[n], Code_M43Y_6) || Regex.IsMatch(data[n], Code_M44Y_1) || Regex.IsMatch(data[n], Code_M44Y_2) || Regex.IsMatch(data[n], Code_M44Y_3) || Regex.IsMatch(data[n], Code_M44Y_4) || Regex.IsMatch(data[n], Code_M44Y_5) || Regex.IsMatch(data[n], Code_M44Y_6))
                {
                    // Y-only punch: Y comes from the line, and X comes from the unchanged posTmpX.
                    string poleM43YTmp = data[n].Replace("M43", "");
                    poleM43YTmp = poleM43YTmp.Replace("m43", "");
                    poleM43YTmp = poleM43YTmp.Replace("M44", "");
                    poleM43YTmp = poleM43YTmp.Replace("m44", "");
                    punchpostTmp = new PunchPos();                     //临时定义冲孔坐标
                    if (!IsNum(poleM43YTmp.Substring(1)))
                        return false;
                    posTmpY = Convert.ToInt32(poleM43YTmp.Substring(1));
                    punchpostTmp.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                    punchpostTmp.Pos.Y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(poleM43YTmp.Substring(1)))) * cadmmToMu;
                    if (locusTmp == null)
                        return false;
                    locusTmp.PolePosList.Add(punchpostTmp);
                }
                else if (Regex.IsMatch(data[n], Code_D1XY_1) || Regex.IsMatch(data[n], Code_D1XY_2) || Regex.IsMatch(data[n], Code_D1XY_3) || Regex.IsMatch(data[n], Code_D1XY_4) || Regex.IsMatch(data[n], Code_D1XY_5) || Regex.IsMatch(data[n], Code_D1XY_6) || Regex.IsMatch(data[n], Code_D1XY_7) || Regex.IsMatch(data[n], Code_D1XY_8) || Regex.IsMatch(data[n], Code_D2XY_1) || Regex.IsMatch(data[n], Code_D2XY_2) || Regex.IsMatch(data[n], Code_D2XY_3) || Regex.IsMatch(data[n], Code_D2XY_4) || Regex.IsMatch(data[n], Code_D2XY_5) || Regex.IsMatch(data[n], Code_D2XY_6) || Regex.IsMatch(data[n], Code_D2XY_7) || Regex.IsMatch(data[n], Code_D2XY_8))
                {
                    // D1/D2 with coordinates only move the raw position. Unlike the bare D1/D2
                    // branches they leave flagCut alone, they do not touch the travel flag, and
                    // they store nothing.
                    string posD1XYTmp = data[n].Replace("D1", "");                   //处理坐标信息
                    posD1XYTmp = posD1XYTmp.Replace("d1", "");
                    posD1XYTmp = posD1XYTmp.Replace("D2", "");
                    posD1XYTmp = posD1XYTmp.Replace("d2", "");
                    string[] postemp = StringHelper.SplitString(posD1XYTmp, 'Y');
                    if (!IsNum(postemp[0].Substring(1)))
                        return false;
                    if (!IsNum(postemp[1]))
                        return false;
                    posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                    posTmpY = Convert.ToInt32(postemp[1]);
                }
                else if (Regex.IsMatch(data[n], Code_D1X_1) || Regex.IsMatch(data[n], Code_D1X_2) || Regex.IsMatch(data[n], Code_D1X_3) || Regex.IsMatch(data[n], Code_D1X_4) || Regex.IsMatch(data[n], Code_D2X_1) || Regex.IsMatch(data[n], Code_D2X_2) || Regex.IsMatch(data[n], Code_D2X_3) || Regex.IsMatch(data[n], Code_D2X_4))
                {
                    // Single-axis D form: only posTmpX changes.
                    string posD1XTmp = data[n].Replace("D1", "");                   //处理坐标信息
                    posD1XTmp = posD1XTmp.Replace("d1", "");                      //处理坐标信息
                    posD1XTmp = posD1XTmp.Replace("D2", "");                   //处理坐标信息
                    posD1XTmp = posD1XTmp.Replace("d2", "");                      //处理坐标信息
                    if (!IsNum(posD1XTmp.Substring(1)))
                        return false;
                    posTmpX = Convert.ToInt32(posD1XTmp.Substring(1));
                }
                else if (Regex.IsMatch(data[n], Code_D1Y_1) || Regex.IsMatch(data[n], Code_D1Y_2) || Regex.IsMatch(data[n], Code_D1Y_3) || Regex.IsMatch(data[n], Code_D1Y_4) || Regex.IsMatch(data[n], Code_D2Y_1) || Regex.IsMatch(data[n], Code_D2Y_2) || Regex.IsMatch(data[n], Code_D2Y_3) || Regex.IsMatch(data[n], Code_D2Y_4))
                {
                    // Single-axis D form: only posTmpY changes.
                    string posD1YTmp = data[n].Replace("D1", "");                   //处理坐标信息
                    posD1YTmp = posD1YTmp.Replace("d1", "");                      //处理坐标信息
                    posD1YTmp = posD1YTmp.Replace("D2", "");                   //处理坐标信息
                    posD1YTmp = posD1YTmp.Replace("d2", "");                      //处理坐标信息
                    if (!IsNum(posD1YTmp.Substring(1)))
                        return false;
                    posTmpY = Convert.ToInt32(posD1YTmp.Substring(1));
                }
                else if (Regex.IsMatch(data[n], Code_X_1) || Regex.IsMatch(data[n], Code_X_2))
                {
                    // Bare X lines use the same modes as the XY branch: travel, plain cut,
                    // record-locus window, pending punch. Y always comes from posTmpY.
                    if (flag)
                    {
                        if (IsNum(data[n].Substring(1)))
                        {
                            posTmpX = Convert.ToInt32(data[n].Substring(1));
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // Plain cut: the point is (line X, posTmpY), and it is kept only if it
                        // passes the 0.1 step check against the last stored point.
                        if (!flagRecordLocus && !flagRecordPole)
                        {
                            LocusPos pos = new LocusPos();
                            if (!IsNum(data[n].Substring(1)))
                                return false;
                            posTmpX = Convert.ToInt32(data[n].Substring(1));
                            pos.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                            pos.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                            pos_targe = pos;
                            if (poslistTmp == null)
                                return false;
                            if (poslistTmp.PosList.Count > 0)
                            {
                                double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                                double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                                double x_check = Math.Abs(pos.Pos.X - tosX);
                                double y_check = Math.Abs(pos.Pos.Y - tosY);
                                if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                    poslistTmp.PosList.Add(pos);
                                else
                                {
                                    if (poslistTmp.PosList.Count > 0)
                                        pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                }
                            }
                            else
                                poslistTmp.PosList.Add(pos);
                        }
                        else if (flagRecordLocus)
                        {
                            // Window line: the candidate is (line X, posTmpY). The last stored
                            // point becomes ICutpos with that coordinate if it differs by more
                            // than 0.01 on either axis.
                            if (poslistTmp.PosList.Count > 0)
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                LocusPos pos = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                double x = Convert.ToDouble(fanjiamix(Convert.ToInt32(data[n].Substring(1)))) * cadmmToMu;
                                double y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                                posTmpX = Convert.ToInt32(data[n].Substring(1));
                                double oldX = pos.Pos.X;
                                double oldY = pos.Pos.Y;
                                double x_check = Math.Abs(x - oldX);
                                double y_check = Math.Abs(y - oldY);
                                if (x_check > 0.01 || y_check > 0.01)                //超过0.01丝都为切割点
                                {
                                    pos.Pointtype = PointType.ICutpos;
                                    pos.IVUCutPos.Pos.X = x;
                                    pos.IVUCutPos.Pos.Y = y;
                                }
                            }
                            else
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                posTmpX = Convert.ToInt32(data[n].Substring(1));
                            }
                        }
                        else if (flagRecordPole)
                        {
                            // The PunchPos is built from posTmpX after it takes the line's value,
                            // together with the unchanged posTmpY.
                            if (poslistTmp.PosList.Count > 0)
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                LocusPos pos = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                double x = Convert.ToDouble(fanjiamix(posTmpY)) * cadmmToMu;
                                double y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(data[n].Substring(1)))) * cadmmToMu;
                                posTmpX = Convert.ToInt32(data[n].Substring(1));
                                punchpostTmp = new PunchPos();
                                punchpostTmp.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                                punchpostTmp.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                                if (locusTmp == null)
                                    return false;
                                locusTmp.PolePosList.Add(punchpostTmp);
                            }
                            else
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                posTmpX = Convert.ToInt32(data[n].Substring(1));
                            }
                            // Cleared in both sub-cases, so only one line is consumed as a punch.
                            flagRecordPole = false;
                        }
                    }
                }
                else if (Regex.IsMatch(data[n], Code_Y_1) || Regex.IsMatch(data[n], Code_Y_2))
                {
                    // Bare Y lines follow the bare X handling, with X taken from posTmpX.
                    if (flag)
                    {
                        if (IsNum(data[n].Substring(1)))
                        {
                            posTmpY = Convert.ToInt32(data[n].Substring(1));
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // Plain cut: the point is (posTmpX, line Y), with the same 0.1 step check.
                        if (!flagRecordLocus && !flagRecordPole)
                        {
                            LocusPos pos = new LocusPos();
                            if (!IsNum(data[n].Substring(1)))
                                return false;
                            posTmpY = Convert.ToInt32(data[n].Substring(1));
                            pos.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                            pos.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                            pos_targe = pos;
                            if (poslistTmp == null)
                                return false;
                            if (poslistTmp.PosList.Count > 0)
                            {
                                double tosX = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.X;                      //目标X
                                double tosY = poslistTmp.PosList[poslistTmp.PosList.Count - 1].Pos.Y;                      //目标Y
                                double x_check = Math.Abs(pos.Pos.X - tosX);
                                double y_check = Math.Abs(pos.Pos.Y - tosY);
                                if ((x_check - cadmmToMu) >= -0.001 || (y_check - cadmmToMu) >= -0.001)
                                    poslistTmp.PosList.Add(pos);
                                else
                                {
                                    if (poslistTmp.PosList.Count > 0)
                                        pos_targe = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                }
                            }
                            else
                                poslistTmp.PosList.Add(pos);
                        }
                        else if (flagRecordLocus)
                        {
                            // Window line: the candidate is (posTmpX, line Y), and the last point
                            // becomes ICutpos if it moves more than 0.01.
                            if (poslistTmp.PosList.Count > 0)
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                LocusPos pos = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                double x = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                                double y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(data[n].Substring(1)))) * cadmmToMu;
                                posTmpY = Convert.ToInt32(data[n].Substring(1));
                                double oldX = pos.Pos.X;
                                double oldY = pos.Pos.Y;
                                double x_check = Math.Abs(x - oldX);
                                double y_check = Math.Abs(y - oldY);
                                if (x_check > 0.01 || y_check > 0.01)                //超过0.01丝都为切割点
                                {
                                    pos.Pointtype = PointType.ICutpos;
                                    pos.IVUCutPos.Pos.X = x;
                                    pos.IVUCutPos.Pos.Y = y;
                                }
                            }
                            else
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                posTmpY = Convert.ToInt32(data[n].Substring(1));
                            }
                        }
                        else if (flagRecordPole)
                        {
                            // The PunchPos uses posTmpX and the newly assigned posTmpY.
                            if (poslistTmp.PosList.Count > 0)
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                LocusPos pos = poslistTmp.PosList[poslistTmp.PosList.Count - 1];
                                double x = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                                double y = Convert.ToDouble(fanjiamiy(Convert.ToInt32(data[n].Substring(1)))) * cadmmToMu;
                                posTmpY = Convert.ToInt32(data[n].Substring(1));
                                punchpostTmp = new PunchPos();
                                punchpostTmp.Pos.X = Convert.ToDouble(fanjiamix(posTmpX)) * cadmmToMu;
                                punchpostTmp.Pos.Y = Convert.ToDouble(fanjiamiy(posTmpY)) * cadmmToMu;
                                if (locusTmp == null)
                                    return false;
                                locusTmp.PolePosList.Add(punchpostTmp);
                            }
                            else
                            {
                                if (!IsNum(data[n].Substring(1)))
                                    return false;
                                posTmpY = Convert.ToInt32(data[n].Substring(1));
                            }
                            // Cleared in both sub-cases, as in the bare X branch.
                            flagRecordPole = false;
                        }
                    }
                }
                else if (Regex.IsMatch(data[n], Code_M69))
                {
                    // The path is only emptied, not removed, and the next N line or the pass after
                    // the loop drops it. Example: points (20.0, 5.0) and (20.0, -3.0) share X and
                    // one Y is negative, so both points are cleared. A path with any other point
                    // count is left as it is.
                    if (poslistTmp != null && poslistTmp.PosList.Count == 2 && Math.Abs(poslistTmp.PosList[0].Pos.X - poslistTmp.PosList[1].Pos.X) < 0.01 && (poslistTmp.PosList[0].Pos.Y < 0 || poslistTmp.PosList[1].Pos.Y < 0))     //废点 y小于0，采用这样的方式清理
                    {
                        poslistTmp.PosList.Clear();
                    }
                }
                else if (Regex.IsMatch(data[n], Code_M0) || Regex.IsMatch(data[n], Code_M00))    //结束标志
                {
                    // Lines after M0/M00 are ignored. The final cleanup and RecognizeIKnife still
                    // run.
                    break;
                }
                else if (Regex.IsMatch(data[n], Code_QXY_1) || Regex.IsMatch(data[n], Code_QXY_2) || Regex.IsMatch(data[n], Code_QXY_3) || Regex.IsMatch(data[n], Code_QXY_4))
                {
                    // Q forms only move the raw position, like the D forms. They leave the travel
                    // flag and both record flags as they are.
                    string posQXYTmp = data[n].Replace("Q", "");                   //处理坐标信息
                    posQXYTmp = posQXYTmp.Replace("q", "");                      //处理坐标信息
                    string[] postemp = StringHelper.SplitString(posQXYTmp, 'Y');
                    if (!IsNum(postemp[0].Substring(1)))
                        return false;
                    if (!IsNum(postemp[1]))
                        return false;
                    posTmpX = Convert.ToInt32(postemp[0].Substring(1));
                    posTmpY = Convert.ToInt32(postemp[1]);
                }
                else if (Regex.IsMatch(data[n], Code_QX_1) || Regex.IsMatch(data[n], Code_QX_2))
                {
                    // Single-axis Q form: only posTmpX changes.
                    string posQXTmp = data[n].Replace("Q", "");                   //处理坐标信息
                    posQXTmp = posQXTmp.Replace("q", "");                      //处理坐标信息
                    if (!IsNum(posQXTmp.Substring(1)))
                        return false;
                    posTmpX = Convert.ToInt32(posQXTmp.Substring(1));
                }
                else if (Regex.IsMatch(data[n], Code_QY_1) || Regex.IsMatch(data[n], Code_QY_2))
                {
                    // Single-axis Q form: only posTmpY changes.
                    string posQYTmp = data[n].Replace("Q", "");                   //处理坐标信息
                    posQYTmp = posQYTmp.Replace("q", "");                      //处理坐标信息
                    if (!IsNum(posQYTmp.Substring(1)))
                        return false;
                    posTmpY = Convert.ToInt32(posQYTmp.Substring(1));
                }
            }
            // Runs after a normal end or an M0/M00 break, but not after any false return.
            if (datasave != null && datasave.LocusList.Count > 0)
            {
                // tmpindex points at the piece still open when the loop ended, the only one that
                // no N line has cleaned.
                int tmpindex = datasave.LocusList.Count - 1;
                for (int i = 0; i < datasave.LocusList[tmpindex].PosList.Count; i++)
                {
                    // This pass is stricter than the one run at each N line. Besides empty paths,
                    // it also drops a path holding a single point whose Pointtype is Locuspos.
                    if (datasave.LocusList[tmpindex].PosList[i].PosList.Count == 0 || (datasave.LocusList[tmpindex].PosList[i].PosList.Count == 1 && datasave.LocusList[tmpindex].PosList[i].PosList[0].Pointtype == PointType.Locuspos))
                    {
                        datasave.LocusList[tmpindex].PosList.RemoveAt(i);
                        i--;
                    }
                }
                // A piece with no paths but with punches in PolePosList is kept.
                if (datasave.LocusList[tmpindex].PosList.Count == 0 && datasave.LocusList[tmpindex].PolePosList.Count == 0)
                    datasave.LocusList.Remove(datasave.LocusList[tmpindex]);
            }
            // Runs only after a complete parse. Every false return above skips it and leaves in
            // datasave the pieces added up to that point.
            RecognizeIKnife(datasave);
            return true;
        }
	}
}
