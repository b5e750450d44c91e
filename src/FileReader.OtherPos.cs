/*
 * Turns the token array of a cutting program into loci, segments and points inside OneCutData,
 * scaling every raw coordinate by a unit factor. The factor comes from the configured cut-data
 * unit. A G70, G71 or G91 code near the start of the file can switch it, either silently or after
 * a Yes/No prompt. Listed M-code tokens are then dropped from the array in place. A single pass
 * follows: N starts a locus, M15/M14 patterns and lone M14 tokens open segments and add points,
 * M19 and an IVU pattern attach a cut end to the last point, and M43/M44 and QX tokens add pole
 * and check-pin positions. The pass carries oneLocus, posList, locus, isFirstData and bIdiot from
 * token to token.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using adtoCommon;

namespace CutControl
{
    partial class FileReader
    {

        #region 读取POS数据（其它）
        /// <summary>
        /// Writes datasave.CurUnit and datasave.LocusList, and may rewrite entries of data while
        /// removing M-codes. It returns false as soon as a locus number or coordinate fails the
        /// numeric check, or a point arrives before any segment exists; loci added up to then stay
        /// in datasave. The prompt text uses the m_FileName and userUnit members, and the call can
        /// block on a modal message box.
        /// </summary>
        static bool GetPosData_Other(OneCutData datasave, string[] data)
        {
            // Running ID for check-pin points, counted across the whole file and never reset when
            // a new locus starts.
            int num1 = 0;
            LocusPos locus = null; //一个坐标
            OneLocus oneLocus = null; //一条轨迹
            OnePosList posList = null; //一段轨迹
            bool isFirstData = false; //新轨迹后第一个坐标个
            PunchPos polePos = null; //定位或穿孔位置
            PointID checkPikesPos = null; // 检针点
            bool bIdiot = false; //预览切语句

            // If the configured unit matches none of the four cases below, the factor stays 10.
            // Every parsed coordinate is multiplied by it; with MM_10, a raw "X1234" becomes
            // 123.4.
            double unit = 10; //单位转换
            switch (MachineParaList.CutDataUnit)
            {
                case CutDataUnit_Enum.MM_10:
                    unit = 0.1;
                    datasave.CurUnit = CutDataUnit_Enum.MM_10;
                    break;
                case CutDataUnit_Enum.Inch_10:
                    unit = 0.254;
                    datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                    break;
                case CutDataUnit_Enum.MM_100:
                    unit = 0.01;
                    datasave.CurUnit = CutDataUnit_Enum.MM_100;
                    break;
                case CutDataUnit_Enum.Inch_100:
                    unit = 0.0254;
                    datasave.CurUnit = CutDataUnit_Enum.Inch_100;
                    break;
            }
            // Header scan: the first token containing G70, G71 or G91 decides the unit, and the
            // loop stops right after it.
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i].Contains("G70"))
                {
                    // Nothing happens when the file's Inch_100 code already matches the configured
                    // unit. Otherwise SomePic mode switches without asking and other modes ask the
                    // user.
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.Inch_100)
                    {
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                        {
                            unit = 0.0254;
                            datasave.CurUnit = CutDataUnit_Enum.Inch_100;
                        }
                        else
                        {
                            // Yes adopts the file's unit for this read. No keeps the configured
                            // unit, and CurUnit keeps the value set by the switch above.
                            DialogResult res = MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.
            Other_FileReader_UserUnit + userUnit + "\n" + Language.Other_FileReader_FileUnit + Language.Other_FileReader_Inch_100 + "\n\n" + Language.Other_FileReader_ClickYes + Language.Other_FileReader_Inch_100 + "\n" + Language.Other_FileReader_ClickNo + userUnit, Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                            if (res == DialogResult.Yes)
                            {
                                unit = 0.0254;
                                datasave.CurUnit = CutDataUnit_Enum.Inch_100;
                            }
                        }
                    }
                    // Only the first unit code counts, even if another one appears later in the
                    // file.
                    break;
                }
                else if (data[i].Contains("G71"))
                {
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.MM_10)
                    {
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                        {
                            unit = 0.1;
                            datasave.CurUnit = CutDataUnit_Enum.MM_10;
                        }
                        else
                        {
                            DialogResult res = MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.
            Other_FileReader_UserUnit + userUnit + "\n" + Language.Other_FileReader_FileUnit + Language.Other_FileReader_MM_10 + "\n\n" + Language.Other_FileReader_ClickYes + Language.Other_FileReader_MM_10 + "\n" + Language.Other_FileReader_ClickNo + userUnit, Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                            if (res == DialogResult.Yes)
                            {
                                unit = 0.1;
                                datasave.CurUnit = CutDataUnit_Enum.MM_10;
                            }
                        }
                    }
                    break;
                }
                else if (data[i].Contains("G91"))
                {

                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.Inch_10)
                    {
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                        {
                            unit = 0.254;
                            datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                        }
                        else
                        {
                            DialogResult res = MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.
            Other_FileReader_UserUnit + userUnit + "\n" + Language.Other_FileReader_FileUnit + Language.Other_FileReader_Inch_10 + "\n\n" + Language.Other_FileReader_ClickYes + Language.Other_FileReader_Inch_10 + "\n" + Language.Other_FileReader_ClickNo + userUnit, Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                            if (res == DialogResult.Yes)
                            {
                                unit = 0.254;
                                datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                            }
                        }
                    }
                    break;
                }
                else if (i > 50)
                {
                    break;
                }
            }

            // Removes a matching M-code token by shifting all later tokens one place left. Only
            // exact matches are affected, so a token like "X10Y20M17" is left alone.
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == "M17" || data[i] == "M18" || data[i] == "M20"
                ||data[i] == "M25" || data[i] == "M26" || data[i] == "M30"
                ||data[i] == "M31" || data[i] == "M40" || data[i] == "M41"
                ||data[i] == "M42" || data[i] == "M46" || data[i] == "M47"
                ||data[i] == "M48" || data[i] == "M51" || data[i] == "M60"
                ||data[i] == "M61" || data[i] == "M62" || data[i] == "M63"
                ||data[i] == "M64" || data[i] == "M65" || data[i] == "M66"
                ||data[i] == "M67" || data[i] == "M68")
                {
                    for (int j = i; j < data.Length; j++)
                    {
                        if (j == data.Length - 1)
                        {
                            // The freed last slot gets "M0", and the main loop stops on that
                            // token, so the array keeps its length without leaving stale tokens at
                            // the end.
                            data[j] = "M0";
                            break;
                        }
                        data[j] = data[j + 1];
                    }
                }
            }
            // Main pass; num is also advanced inside branches that consume look-ahead tokens.
            int num = 0;
            while (num < data.Length)
            {
                if (data[num].StartsWith("N"))
                {
                    // Finishes the previous locus before starting a new one: segments with no
                    // points are removed, and the locus itself is removed if no segment is left.
                    if (oneLocus != null)
                    {
                        for (int n = 0; n < oneLocus.PosList.Count; n++)
                        {
                            if (oneLocus.PosList[n].PosList.Count == 0)
                            {
                                oneLocus.PosList.RemoveAt(n);
                                n--;
                            }
                        }
                        if (oneLocus.PosList.Count == 0)
                            datasave.LocusList.Remove(oneLocus);
                    }
                    // A new locus clears the M19 state and marks the next coordinate as the first
                    // one, so the plain-point branch below ignores it until a segment has been
                    // opened.
                    bIdiot = false;
                    isFirstData = true;
                    //一条轨迹
                    OneLocus onoLoc = new OneLocus();
                    // The text after "N" must be numeric; for example, "N12" gives SerialNum 12.
                    if (!IsNum(data[num].Substring(1))) return false;
                    onoLoc.SerialNum = Convert.ToInt32(data[num].Substring(1));
                    datasave.LocusList.Add(onoLoc);
                    oneLocus = onoLoc;
                }
                else
                {
                    // M0 or M00 ends parsing; this includes the padding written by the M-code
                    // removal above.
                    if (data[num] == "M0" || data[num] == "M00")
                    {
                        break;
                    }
                    
                    // Accepts three M15/M14 shapes: "X..Y..M15" followed by a token ending in M14;
                    // a bare "M15" with "M14" two tokens later; or a token ending in M15 followed
                    // by "D2", an X coordinate and a token ending in M14. The bounds checks keep
                    // every look-ahead index inside the array.
                    if ((num < data.Length - 1 && data[num].EndsWith("M15") && data[num + 1].EndsWith("M14") && data[num].StartsWith("X"))
                    ||(num < data.Length - 2 && data[num] == "M15" && data[num + 2] == "M14")
                    || (num < data.Length - 3 && data[num].EndsWith("M15") && data[num + 1] == "D2" && data[num + 2].StartsWith("X") && data[num + 3].EndsWith("M14")))
                    {
                        // When the token after M15 is a D code not followed by an X coordinate,
                        // the token is passed over without any effect.
                        if (data[num + 1].StartsWith("D") && !data[num + 2].StartsWith("X"))
                        {
                            
                        }
                        else if (num < data.Length - 7 && data[num + 7] == "M69")
                        {
                            // When the seventh token ahead is M69, the whole group is skipped; the
                            // num++ at the bottom of the loop then resumes right after the M69.
                            num = num + 7;
                        }
                        else
                        {
                            // Opening a segment needs no active M19 state, a position past index 2
                            // and a following token that contains neither M43 nor M15.
                            if (!bIdiot && num < data.Length - 1 && num > 2 && !data[num + 1].Contains("M43") && !data[num + 1].Contains("M15"))
                            {
                                // data[num - 2] is compared with data[num + 1]. A new segment is
                                // opened when they differ, or when they are the same D code; when
                                // they are equal but not a D code, points keep going into the
                                // current segment.
                                if (data[num - 2] == data[num + 1] && data[num + 1].StartsWith("D"))
                                {
                                    //一段轨迹
                                    OnePosList datSod = new OnePosList();
                                    oneLocus.PosList.Add(datSod);
                                    posList = datSod;
                                }
                                else if (data[num - 2] != data[num + 1])
                                {
                                    OnePosList dat = new OnePosList();
                                    oneLocus.PosList.Add(dat);
                                    posList = dat;
                                }
                                isFirstData = false;

                            }

                            // Only the "X..Y..M15" shape carries a coordinate of its own; a bare
                            // "M15" adds no point here.
                            if (!bIdiot && data[num].StartsWith("X"))
                            {
                                //轨迹中的一个点
                                LocusPos locp = new LocusPos();
                                // The token must split on 'Y' into exactly two parts, or the read
                                // fails.
                                string[] strArray15 = StringHelper.SplitString(data[num], 'Y');
                                if (strArray15.Length != 2) return false;
                                if (!IsNum(strArray15[0].Substring(1))) return false;
                                locp.Pos.X = Convert.ToDouble(strArray15[0].Substring(1)) * unit;
                                // The three TrimEnd calls strip the trailing M15 from the Y part:
                                // "200M15" becomes "200M1", then "200M", then "200". Each call
                                // removes every trailing copy of its character, but the 'M' stops
                                // the 5 and 1 trims before they reach the digits.
                                strArray15[1] = strArray15[1].TrimEnd('5');
                                strArray15[1] = strArray15[1].TrimEnd('1');
                                strArray15[1] = strArray15[1].TrimEnd('M');
                                locp.Pos.Y = Convert.ToDouble(strArray15[1]) * unit;
                                locus = locp;
                                // A point with no open segment fails the read.
                                if (posList == null) return false;
                                if (posList.PosList.Count > 0)
                                {
                                    double x1 = posList.PosList[posList.PosList.Count - 1].Pos.X;
                                    double y1 = posList.PosList[posList.PosList.Count - 1].Pos.Y;
                                    double xAbs1 = Math.Abs(locp.Pos.X - x1);
                                    double yAbs1 = Math.Abs(locp.Pos.Y - y1);
                                    // A point closer than one unit to the previous point on both
                                    // axes is merged into it: the previous point becomes locus and
                                    // nothing is added. The 0.001 margin lets a step of exactly
                                    // one unit count as a new point despite floating error. With
                                    // unit 0.1, a move from 10.0 to 10.05 is merged, and a move
                                    // from 10.0 to 10.1 is added.
                                    if (xAbs1 - unit < -0.001 && yAbs1 - unit < -0.001)
                                    {
                                        locus = posList.PosList[posList.PosList.Count - 1];
                                    }
                                    else
                                    {
                                        posList.PosList.Add(locp);
                                    }
                                }
                                else posList.PosList.Add(locp);
                            }
                        }
                    }

                    else if ((data[num].StartsWith("X") && !data[num].EndsWith("S")) || data[num].StartsWith("M43") || data[num].StartsWith("M44"))
                    {

                        // A coordinate or M43/M44 token ends the M19 state, so segment and point
                        // handling in the M15 branch applies again.
                        bIdiot = false;
                        // A bare M43 or M44 token takes its position from the next token, which is
                        // consumed here; for example, "M43" followed by "X100Y200" gives a pole
                        // position of (100, 200) times unit.
                        if (data[num] == "M43" || data[num] == "M44")
                        {
                            //定位点
                            num++;
                            polePos = new PunchPos();
                            string[] strArray14 = StringHelper.SplitString(data[num], 'Y');
                            if (!IsNum(strArray14[0].Substring(1))) return false;
                            polePos.Pos.X = Convert.ToDouble(strArray14[0].Substring(1)) * unit;
                            polePos.Pos.Y = Convert.ToDouble(strArray14[1]) * unit;
                            if (oneLocus == null) return false;
                            oneLocus.PolePosList.Add(polePos);
                        }
                        else if (data[num].EndsWith("M43") || data[num].EndsWith("M44"))
                        {
                            //定位点
                            polePos = new PunchPos(); string[] Array15 = StringHelper.SplitString(data[num], 'M');
                            // The coordinate comes before the M code, as in "X100Y200M43".
                            // Splitting on 'M' keeps "X100Y200", which is then split on 'Y'.
                            string[] strArray15 = StringHelper.SplitString(Array15[0], 'Y');
                            if (!IsNum(strArray15[0].Substring(1))) return false;
                            polePos.Pos.X = Convert.ToDouble(strArray15[0].Substring(1)) * unit;
                            polePos.Pos.Y = Convert.ToDouble(strArray15[1]) * unit;
                            if (oneLocus == null) return false;
                            oneLocus.PolePosList.Add(polePos);
                        }
                        else if (data[num].StartsWith("M43") || data[num].StartsWith("M44"))
                        {
                            //定位点
                            string[] strArray16 = StringHelper.SplitString(data[num], 'Y');
                            polePos = new PunchPos();
                            // Substring(4) skips the M code and the X, so "M43X100Y200" gives
                            // "100" for X and "200" for Y.
                            if (!IsNum(strArray16[0].Substring(4))) return false;
                            polePos.Pos.X = Convert.ToDouble(strArray16[0].Substring(4)) * unit;
                            polePos.Pos.Y = Convert.ToDouble(strArray16[1]) * unit;
                            if (oneLocus == null) return false;
                            oneLocus.PolePosList.Add(polePos);
                        }
                        else if (num < data.Length - 3 && data[num + 1].Contains("X") && data[num + 1].Contains("Y") && data[num + 2] == "M15" && data[num] == data[num + 3])
                        {
                            //轨迹中的一个IVU切割点
                            LocusPos COLocp = new LocusPos();
                            // IVU shape: a point, then the IVU end point, then "M15", then the
                            // first point repeated. The first point is added like any other point,
                            // and the second token becomes its IVU cut position.
                            string[] strArray17 = StringHelper.SplitString(data[num], 'Y');
                            if (strArray17.Length != 2) return false;
                            COLocp.Pos.X = Convert.ToDouble(strArray17[0].Substring(1)) * unit;
                            COLocp.Pos.Y = Convert.ToDouble(strArray17[1]) * unit;
                            num++;
                            locus = COLocp;
                            if (posList == null) return false;
                            if (posList.PosList.Count > 0)
                            {
                                double x1 = posList.PosList[posList.PosList.Count - 1].Pos.X;
                                double y1 = posList.PosList[posList.PosList.Count - 1].Pos.Y;
                                double xAbs1 = Math.Abs(COLocp.Pos.X - x1);
                                double yAbs1 = Math.Abs(COLocp.Pos.Y - y1);
                                // This merge test has no 0.001 margin, so a step of exactly one
                                // unit can go either way depending on floating error.
                                if (xAbs1 < unit && yAbs1 < unit)
                                {
                                    locus = posList.PosList[posList.PosList.Count - 1];
                                }
                                else
                                {
                                    posList.PosList.Add(COLocp);
                                }
                            }
                            else posList.PosList.Add(COLocp);

                            // num now points at the IVU end token. If the point was merged, the
                            // IVU data goes onto the earlier point that locus now refers to.
                            strArray17 = StringHelper.SplitString(data[num], 'Y');
                            if (strArray17.Length != 2) return false;
                            if (!IsNum(strArray17[0].Substring(1))) return false;
                            locus.IVUCutPos.Pos.X = Convert.ToDouble(strArray17[0].Substring(1)) * unit;
                            locus.IVUCutPos.Pos.Y = Convert.ToDouble(strArray17[1]) * unit;
                            locus.IVUCutPos.CutWidth = 0;
                            // CutLen is the straight-line distance from the point to its IVU end;
                            // for example, (0,0) to (3,4) gives 5.
                            locus.IVUCutPos.CutLen = Math.Sqrt((locus.IVUCutPos.Pos.X - (double)locus.Pos.X) * (locus.IVUCutPos.Pos.X - (double)locus.Pos.X) + (locus.IVUCutPos.Pos.Y - (double)locus.Pos.Y) * (locus.IVUCutPos.Pos.Y - (double)locus.Pos.Y));
                            locus.Pointtype = PointType.ICutpos;
                            // Together with the num++ above and at the bottom of the loop, this
                            // moves past all four tokens of the shape.
                            num += 2;
                        }
                        else if (data[num].Contains("Y") && !isFirstData && num < data.Length - 1 && (data[num + 1].Contains("M14") || data[num + 1].Contains("M15") || data[num + 1].Contains("D") || data[num + 1].Contains("X") || data[num + 1].Contains("N") || data[num + 1].Contains("M19")))
                        {
                            // Coordinates right after a D4 token, and those at index 1 or lower,
                            // are not taken as points.
                            if (num > 1 && data[num - 1] != "D4")
                            {
                                if (data[num].Contains("M15"))
                                {
                                    // A coordinate that carries M15 is skipped here; continue
                                    // bypasses the bottom num++, so this num++ is the only
                                    // advance.
                                    num++;
                                    continue;
                                }
                                //轨迹中的一个点
                                LocusPos locp = new LocusPos();
                                string[] strArray15 = StringHelper.SplitString(data[num], 'Y');
                                if (strArray15.Length != 2) return false;
                                // A trailing M14 is stripped the same way as M15 above: "200M14"
                                // becomes "200".
                                if (strArray15[1].Contains("M14"))
                                {
                                    strArray15[1] = strArray15[1].TrimEnd('4');
                                    strArray15[1] = strArray15[1].TrimEnd('1');
                                    strArray15[1] = strArray15[1].TrimEnd('M');
                                }
                                if (!IsNum(strArray15[0].Substring(1))) return false;
                                locp.Pos.X = Convert.ToDouble(strArray15[0].Substring(1)) * unit;
                                locp.Pos.Y = Convert.ToDouble(strArray15[1]) * unit;
                                locus = locp;
                                if (posList == null) return false;
                                if (posList.PosList.Count > 0)
                                {
                                    double x1 = posList.PosList[posList.PosList.Count - 1].Pos.X;
                                    double y1 = posList.PosList[posList.PosList.Count - 1].Pos.Y;
                                    double xAbs1 = Math.Abs(locp.Pos.X - x1);
                                    double yAbs1 = Math.Abs(locp.Pos.Y - y1);
                                    if (xAbs1 - unit < -0.001 && yAbs1 - unit < -0.001)
                                    {
                                        locus = posList.PosList[posList.PosList.Count - 1];
                                    }
                                    else
                                    {
                                        posList.PosList.Add(locp);
                                    }
                                }
                                else posList.PosList.Add(locp);
                            }

                        }

                    }
                    else if (data[num] == "M19")
                    {
                        // M19 attaches an IVU cut end, taken from the next token, to the most
                        // recent point. It also sets bIdiot, which stops the next M15/M14 shape
                        // from opening a segment or adding a point until a coordinate or M43/M44
                        // token clears it.
                        bIdiot = true;
                        num++;
                        string[] strArray17 = StringHelper.SplitString(data[num], 'Y');
                        if (strArray17.Length != 2) return false;
                        if (!IsNum(strArray17[0].Substring(1))) return false;
                        locus.IVUCutPos.Pos.X = Convert.ToDouble(strArray17[0].Substring(1)) * unit;
                        locus.IVUCutPos.Pos.Y = Convert.ToDouble(strArray17[1]) * unit;
                        locus.IVUCutPos.CutWidth = 0;
                        locus.IVUCutPos.CutLen = Math.Sqrt((locus.IVUCutPos.Pos.X - (double)locus.Pos.X) * (locus.IVUCutPos.Pos.X - (double)locus.Pos.X) + (locus.IVUCutPos.Pos.Y - (double)locus.Pos.Y) * (locus.IVUCutPos.Pos.Y - (double)locus.Pos.Y));
                        locus.Pointtype = PointType.ICutpos;
                        // After the M19 coordinate, a trailing "M15" token, or a token containing
                        // M15, is consumed as well, unless the token after it starts a new locus.
                        if (num < data.Length - 1 && data[num + 1] == "M15" && !data[num + 2].StartsWith("N"))
                            num += 2;
                        else if (num < data.Length - 1 && data[num + 1].Contains("M15") && !data[num + 2].StartsWith("N"))
                            num++;
                    }
                    else if (data[num] == "M43" || data[num] == "M44")
                    {
                        //定位点
                        num++;
                        string[] strArray15 = StringHelper.SplitString(data[num], 'Y');
                        polePos = new PunchPos();
                        if (!IsNum(strArray15[0].Substring(1))) return false;
                        polePos.Pos.X = Convert.ToDouble(strArray15[0].Substring(1)) * unit;
                        polePos.Pos.Y = Convert.ToDouble(strArray15[1]) * unit;
                        if (oneLocus == null) return false;
                        oneLocus.PolePosList.Add(polePos);
                        
                    }
                    else if (data[num].Contains("M14") && (num >3 && !data[num - 1].Contains("M15") && !data[num-2].Contains("M15") && !data[num-3].Contains("M15") && !data[num - 1].Contains("M14") && !data[num - 2].Contains("M14") && !data[num - 3].Contains("M14"))) //转到S5坐标
                    {

                        // An M14 token with no M14 or M15 among its three previous tokens opens a
                        // new segment, as long as the locus serial number is above 0. The
                        // coordinate just before the M14 becomes the segment's first point.
                        if (oneLocus.SerialNum > 0)
                        {
                            OnePosList dat = new OnePosList();
                            oneLocus.PosList.Add(dat);
                            posList = dat;
                            isFirstData = false;
                        }
                        //上一点的信息还没用到
                        num--;
                        //轨迹中的一个点
                        LocusPos locp = new LocusPos();
                        // num was stepped back one token, so data[num] here is the coordinate
                        // before the M14. Its Y part is parsed as is, without any M-code
                        // stripping.
                        string[] strArray15 = StringHelper.SplitString(data[num], 'Y');
                        if (strArray15.Length != 2) return false;
                        if (!IsNum(strArray15[0].Substring(1))) return false;
                        locp.Pos.X = Convert.ToDouble(strArray15[0].Substring(1)) * unit;
                        locp.Pos.Y = Convert.ToDouble(strArray15[1]) * unit;
                        locus = locp;

                        if (posList == null) return false;
                        if (posList.PosList.Count > 0)
                        {
                            double x1 = posList.PosList[posList.PosList.Count - 1].Pos.X;
                            double y1 = posList.PosList[posList.PosList.Count - 1].Pos.Y;
                            double xAbs1 = Math.Abs(locp.Pos.X - x1);
                            double yAbs1 = Math.Abs(locp.Pos.Y - y1);
                            if (xAbs1 - unit < -0.001 && yAbs1 - unit < -0.001)
                            {
                                locus = posList.PosList[posList.PosList.Count - 1];
                            }
                            else
                            {
                                posList.PosList.Add(locp);
                            }
                        }
                        else
                            posList.PosList.Add(locp);

                        // Returns num to the M14 token, so the bottom num++ goes on after it.
                        num++;
                    }
                    else if (data[num].StartsWith("QX"))
                    {
                        // QX tokens are check-pin points: Substring(2) drops "QX", so "QX50Y60"
                        // gives X "50" and Y "60".
                        string[] strArray15 = StringHelper.SplitString(data[num], 'Y');
                        checkPikesPos = new PointID();
                        if (!IsNum(strArray15[0].Substring(2))) return false;
                        // The point is recorded only when the next token contains M01; otherwise
                        // the QX token is dropped.
                        if (num + 1 != data.Length && data[num + 1].Contains("M01"))
                        {
                            checkPikesPos.X = Convert.ToDouble(strArray15[0].Substring(2)) * unit;
                            checkPikesPos.Y = Convert.ToDouble(strArray15[1]) * unit;
                            // The ID is the file-wide counter, so IDs stay unique across loci.
                            checkPikesPos.ID = num1;
                            if (oneLocus == null) return false;
                            oneLocus.ChecksPikesPosList.Add(checkPikesPos);
                            num1++;
                        }
                    }
                    else
                    {
                        //其他的数据不提取
                    }

                }
                // Shared advance for every branch except the M15 skip, which has already moved
                // num.
                num++;
            }
            // The last locus has no following N to trigger its cleanup, so the same pruning of
            // empty segments and of an empty locus is done here.
            if (datasave != null && datasave.LocusList.Count > 0)
            {
                int ll = datasave.LocusList.Count - 1;
                for (int n = 0; n < datasave.LocusList[ll].PosList.Count; n++)
                {
                    if (datasave.LocusList[ll].PosList[n].PosList.Count == 0)
                    {
                        datasave.LocusList[ll].PosList.RemoveAt(n);
                        n--;
                    }
                }
                if (datasave.LocusList[ll].PosList.Count == 0)
                    datasave.LocusList.Remove(datasave.LocusList[ll]);
            }
            // Reaching the end means every parsed number passed its checks; datasave may still end
            // up with no loci at all.
            return true;
        }

        #endregion
    }
}
