/*
 * Parses cutter command lines into a OneCutData. Each N line opens a OneLocus section, M14 forms
 * open a cut path (OnePosList) that starts at the last raw position, coordinate lines inside a
 * path add scaled points, and M43/M44 forms add punch positions to the section. A scale factor is
 * chosen first from the configured unit and any G70, G71 or G91 near the top, which may involve
 * asking the user. Raw integer coordinates live in shared locals so that lines giving only X or
 * only Y reuse the other axis. Empty paths and sections are trimmed as sections close and again at
 * the end, and then RecognizeIKnife runs on the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using adtoCommon;
using System.Text.RegularExpressions;

namespace CutControl
{
    internal partial class FileReader
    {
        /// <summary>
        /// 获取G70、G71和Gerber文件的坐标边线
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool GetPosData_Gerber_New(OneCutData datasave, string[] data)
        {
            // Most recent path point handled. It is set for every path point, and when a duplicate
            // is skipped it is pointed at the path's existing last point instead.
            LocusPos newlocuspos = null;
            // Current section, set by each N line. A path, M14 or punch line that arrives before
            // the first N finds this null, and the method returns false.
            OneLocus newlocus = null;
            // Current path inside newlocus. It is replaced only when an M14 form opens a path
            // while outpunchon is true, so plain coordinates before the first M14 find it null and
            // return false.
            OnePosList newposlist = null;
            // A fresh PunchPos is created for every punch line, so positions already added to a
            // PolePosList are never overwritten through this variable.
            PunchPos newpolepos = null;
            // Factor from raw integer file units to stored coordinates. It stays 10 only when
            // MachineParaList.CutDataUnit matches none of the four cases below, and then
            // datasave.CurUnit is left untouched. Example for raw X1250: MM_10 gives 125.0, MM_100
            // gives 12.5, Inch_10 gives 317.5 and Inch_100 gives 31.75.
            double unit_multiple = 10;
            // The configured unit sets the starting factor and records that unit on datasave. The
            // header scan below may replace both.
            switch (MachineParaList.CutDataUnit)
            {
                case CutDataUnit_Enum.MM_10:
                    // Each assignment of the factor in this method is paired with a CurUnit
                    // assignment, so datasave always names the unit its coordinates were scaled
                    // from.
                    unit_multiple = 0.1;
                    datasave.CurUnit = CutDataUnit_Enum.MM_10;
                    break;
                case CutDataUnit_Enum.Inch_10:
                    unit_multiple = 0.254;
                    datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                    break;
                case CutDataUnit_Enum.MM_100:
                    unit_multiple = 0.01;
                    datasave.CurUnit = CutDataUnit_Enum.MM_100;
                    break;
                case CutDataUnit_Enum.Inch_100:
                    unit_multiple = 0.0254;
                    datasave.CurUnit = CutDataUnit_Enum.Inch_100;
                    break;
            }
            //在前50行判断单位
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i].Contains("G70"))
                {
                    // Nothing changes when the configured unit already equals the unit the file
                    // declares.
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.Inch_100)
                    {
                       // With IsCycle equal to SomePic, the file's unit is applied without showing
                       // any dialog.
                       if (MachineParaList.IsCycle == SycleType.SomePic)
                            {
                                unit_multiple = 0.0254;
                                datasave.CurUnit = CutDataUnit_Enum.Inch_100;                               
                            }
                       else{
                            // The prompt shows the file name from m_FileName, the user's unit from
                            // userUnit and the file's unit. Answering Yes adopts the file's unit,
                            // and answering No keeps the configured one. The call blocks until the
                            // user answers.
                            DialogResult dir = System.Windows.Forms.MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.Other_FileReader_UserUnit + userUnit + "\n" +
                                Language.Other_FileReader_FileUnit + Language.Other_FileReader_Inch_100 + "\n\n" +
                                Language.Other_FileReader_ClickYes + Language.Other_FileReader_Inch_100 + "\n" + Language.Other_FileReader_ClickNo + userUnit,
                                Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                            // Only an explicit Yes switches the unit. Closing the box any other
                            // way leaves the configured factor in place.
                            if (dir == DialogResult.Yes){
                                unit_multiple = 0.0254;
                                datasave.CurUnit = CutDataUnit_Enum.Inch_100;
                            }
                        }
                    }
                    // The scan stops at the first unit code even when nothing changed, so later
                    // G70, G71 or G91 lines in the header are ignored.
                    break;
                }
                else if (data[i].Contains("G71"))
                {
                    // G71 maps to MM_10 with factor 0.1. It follows the same silent-or-ask rule as
                    // G70.
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.MM_10)
                    {
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                            {
                                unit_multiple = 0.1;
                                datasave.CurUnit = CutDataUnit_Enum.MM_10;
                                                               
                            }
                        else
                            {
                        DialogResult dir = System.Windows.Forms.MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.Other_FileReader_UserUnit + userUnit + "\n" +
                            Language.Other_FileReader_FileUnit + Language.Other_FileReader_MM_10 + "\n\n" +
                            Language.Other_FileReader_ClickYes + Language.Other_FileReader_MM_10 + "\n" + Language.Other_FileReader_ClickNo + userUnit,
                            Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                        // Answering No keeps the configured factor. Coordinates are then scaled as
                        // if the file used the user's unit.
                        if (dir == DialogResult.Yes)
                        {
                            unit_multiple = 0.1;
                            datasave.CurUnit = CutDataUnit_Enum.MM_10;
                        }
                            }
                    }
                    break;
                }
                else if (data[i].Contains("G91"))
                {
                    // G91 is read here as a unit code and maps to Inch_10 with factor 0.254. The
                    // same silent-or-ask rule applies.
                    if (MachineParaList.CutDataUnit != CutDataUnit_Enum.Inch_10)
                    {
                        if (MachineParaList.IsCycle == SycleType.SomePic)
                            {
                                unit_multiple = 0.254;
                                datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                               
                            }
                        else
                            {
                        DialogResult dir = System.Windows.Forms.MessageBox.Show(Language.JobListEdit_ChangePara_lb_SelectedFile + ":" + m_FileName + "\n" + Language.Other_FileReader_UserUnit + userUnit + "\n" +
                            Language.Other_FileReader_FileUnit + Language.Other_FileReader_Inch_10 + "\n\n" +
                            Language.Other_FileReader_ClickYes + Language.Other_FileReader_Inch_10 + "\n" + Language.Other_FileReader_ClickNo + userUnit,
                            Language.Other_FileReader_ChooseUnit, MessageBoxButtons.YesNo);
                        if (dir == DialogResult.Yes)
                        {
                            unit_multiple = 0.254;
                            datasave.CurUnit = CutDataUnit_Enum.Inch_10;
                        }
                            }
                    }
                    break;
                }
                if (i > 50) break;
            }

            // True while the tool is between paths. In that state, coordinate lines only move the
            // raw position, and the next M14 form opens a new path. N lines and every M15 form set
            // it, and an M14 form that opens a path clears it.
            bool outpunchon = true;
            bool outpcd = true;
            // Last raw integer X, unscaled. Lines that give only Y reuse it, and M14 seeds a new
            // path from it. Lines that create no point also update it, namely M15 moves, D1/D2 and
            // Q lines.
            int pointx = 0;
            // Last raw integer Y, kept the same way as pointx. Lines that give only X reuse it.
            int pointy = 0;
            // Serial number for the next section, starting at 1. It increases on every N line, so
            // a section removed later as empty leaves a gap. For example, if section 1 is dropped,
            // the next section is still numbered 2.
            int nlocuscount = 1;

            // Set by M18/M19 for one line. While it is set, a coordinate inside an open path adds
            // no point, but it can mark the path's last point as an ICutpos that points at the
            // coordinate.
            bool writelocusdown = false;
            // Counts lines since the last M18/M19. The check at the top of each loop pass uses it
            // to end the one-line window.
            int writelocuscount = 0;
            // Set by a bare M43/M44 line. The next X/Y, X or Y line then becomes a punch position
            // in the current section instead of a path point, and the flag clears.
            bool writepolestart = false;
            int writepolecount = 0;

            //START读取数据
            for (int i = 0; i < data.Length; i++)
            {
                //过滤每行非法字符
                data[i] = data[i].Replace(" ", "");
                // The cleaned text is written back into the caller's array, so data holds the
                // stripped lines after the call. The prefix tests below depend on this cleanup,
                // for example 'M14 X10 Y20' becomes 'M14X10Y20'.
                data[i] = data[i].Replace("\r", "");
                data[i] = data[i].Replace("\n", "");

                //判断第一行命令是否正确
                if (i == 0 && !Regex.IsMatch(data[i], Code_H)) return false;

                // The window lasts exactly one line. If M18 is on line k, the count is set to 0
                // there. At line k+1 the count becomes 1 and the flag holds. At line k+2 the count
                // becomes 2 and the flag clears before that line is handled.
                if (writelocusdown) writelocuscount++;
                if (writelocuscount > 1) writelocusdown = false;
                // M20 //

                if (data[i].StartsWith("M20") && Regex.IsMatch(data[i], Code_M20))
                {
                    // Together with the loop's own increment, this skips the line after M20
                    // completely: that line is neither cleaned nor parsed.
                    i++;
                }
                // N+数字//
                else if (data[i].StartsWith("N") && Regex.IsMatch(data[i], Code_N))
                {
                    //判断是否符合“最后一条刀路自动删单点或空刀路”的规则，如符合则删去其中的空点和空行
                    if (newlocus != null)
                    {
                        // Before a new section opens, the previous section drops every path left
                        // with no points, such as one emptied by M69. Paths holding a single point
                        // are kept at this stage.
                        for (int j = 0; j < newlocus.PosList.Count; j++)//每个刀路条数
                        {
                            if (newlocus.PosList[j].PosList.Count == 0)
                            {
                                newlocus.PosList.RemoveAt(j);
                                // Stepping j back makes the path that slides into slot j get
                                // tested as well. Without this step, two empty paths in a row
                                // would leave the second one behind.
                                j--;
                            }
                        }
                        // A section with no paths left is dropped only if it holds no punch
                        // positions, as in the end-of-file cleanup below.
                        if (newlocus.PosList.Count == 0 && newlocus.PolePosList.Count == 0)
                            datasave.LocusList.Remove(newlocus);
                    }

                    // After outpunchon is reset, the next M14 form opens a path inside the new
                    // section. Until then, plain coordinates only move the raw position, so no
                    // path continues across an N line.
                    outpunchon = true;
                    OneLocus templocus = new OneLocus();
                    // The number after N is only validated, and the serial comes from nlocuscount.
                    // A bad number returns false after the previous section may already have been
                    // removed, and datasave keeps the sections added before that point.
                    if (!IsNum(data[i].Substring(1))) return false;
                    templocus.SerialNum = nlocuscount;
                    nlocuscount++;
                    // The section joins datasave immediately, so it stays there even if a later
                    // line makes the method return false.
                    datasave.LocusList.Add(templocus);
                    newlocus = templocus;
                }
                // M18、M19 //
                else if ((data[i].StartsWith("M18") || data[i].StartsWith("M19")) &&
                    (Regex.IsMatch(data[i], Code_M18) || Regex.IsMatch(data[i], Code_M19)))
                {
                    //1、新起一段刀路
                    writelocusdown = true;
                    // Resetting the count makes a repeated M18/M19 line restart the one-line
                    // window.
                    writelocuscount = 0;
                }
                // X、Y //
                else if (data[i].StartsWith("X") && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_XY_1) ||
                     Regex.IsMatch(data[i], Code_XY_2) ||
                Regex.IsMatch(data[i], Code_XY_3) ||
                Regex.IsMatch(data[i], Code_XY_4)))
                {
                    // In punch mode the coordinate becomes a punch position whatever outpunchon
                    // is, and the path state is left alone.
                    if (writepolestart)
                    {
                        //新建打孔对象，并将此对象加入Pos集合newpolepos打孔点集合中
                        newpolepos = new PunchPos();
                        //获得GCode坐标点
                        string[] currpos = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                        if (!IsNum(currpos[0].Substring(1))) return false;
                        if (!IsNum(currpos[1])) return false;
                        // Raw values are also kept as integers for later single-axis lines. If
                        // IsNum accepts text that is not a whole number, Convert.ToInt32 throws
                        // FormatException here instead of the method returning false.
                        pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                        pointy = System.Convert.ToInt32(currpos[1]);
                        // The stored position is the raw value times unit_multiple. Under MM_10,
                        // 'X1200Y-350' gives (120.0, -35.0).
                        newpolepos.Pos.X = System.Convert.ToDouble(currpos[0].Substring(1)) * unit_multiple;
                        newpolepos.Pos.Y = System.Convert.ToDouble(currpos[1]) * unit_multiple;
                        //将打孔点添加到打孔点集合中
                        if (newlocus == null) return false;
                        // Punch positions belong to the section, not to a path. They therefore
                        // survive path cleanup and keep an otherwise empty section from being
                        // dropped.
                        newlocus.PolePosList.Add(newpolepos);
                        // One bare M43/M44 yields a single punch. Any further coordinate line goes
                        // back to path or move handling.
                        writepolestart = false;
                    }
                    else
                    {
                        //新刀路
                        if (outpunchon)
                        {
                            // Between paths a coordinate is a move. Only the raw position changes,
                            // ready to seed the next M14 path. A line that does not split into
                            // exactly two numeric parts returns false.
                            string[] currpos = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                            if (currpos.Length == 2 && IsNum(currpos[0].Substring(1)) && IsNum(currpos[1]))
                            {
                                pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                                pointy = System.Convert.ToInt32(currpos[1]);
                            }
                            else return false;
                        }
                        //刀路点内
                        else
                        {
                            // Inside an open path, outside the M18/M19 window, the coordinate
                            // becomes a new path point.
                            if (!writelocusdown && !writepolestart)
                            {
                                LocusPos newpos = new LocusPos();
                                //获得GCode坐标点
                                string[] currpos = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                                if (currpos.Length != 2) return false;
                                if (!IsNum(currpos[0].Substring(1))) return false;
                                if (!IsNum(currpos[1])) return false;
                                pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                                pointy = System.Convert.ToInt32(currpos[1]);
                                newpos.Pos.X = System.Convert.ToDouble(currpos[0].Substring(1)) * unit_multiple;
                                newpos.Pos.Y = System.Convert.ToDouble(currpos[1]) * unit_multiple;
                                // newlocuspos first refers to the new point. If the duplicate
                                // filter drops that point, it is redirected to the path's last
                                // point.
                                newlocuspos = newpos;

                                // A path point needs an open path. newposlist stays null until the
                                // first M14 form opens one.
                                if (newposlist == null) return false;
                                if (newposlist.PosList.Count > 0)
                                {
                                    double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                                    double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                                    double djx = Math.Abs(newpos.Pos.X - prex);
                                    double djy = Math.Abs(newpos.Pos.Y - prey);
                                    // Duplicate filter: the point is skipped only when it lies
                                    // closer than unit_multiple minus 0.001 on both axes. Under
                                    // MM_10, with last point (10.0, 5.0), raw X100Y50 gives
                                    // distances 0 and 0, both below 0.099, so it is skipped. Raw
                                    // X101Y50 gives dx 0.1, which fails the test, so it is added.
                                    // With whole raw numbers, only an exact repeat of the last
                                    // point is dropped.
                                    if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                        newposlist.PosList.Add(newpos);
                                    else
                                    {
                                        // When the point is skipped, newlocuspos names the
                                        // existing last point, so it still marks the path's
                                        // current end.
                                        if (newposlist.PosList.Count > 0)
                                            newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                                    }
                                }
                                else newposlist.PosList.Add(newpos);
                            }
                            else if (writelocusdown)
                            {
                                // Within the one-line window after M18/M19, the coordinate is
                                // never appended to the path. It can only change the path's last
                                // point.
                                if (newposlist.PosList.Count > 0)
                                {
                                    //获得GCode坐标点
                                    string[] currpos = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                                    if (currpos.Length != 2) return false;
                                    if (!IsNum(currpos[0].Substring(1))) return false;
                                    if (!IsNum(currpos[1])) return false;
                                    // sx is the path's last point itself, not a copy of it, so the
                                    // changes below modify the stored path.
                                    LocusPos sx = newposlist.PosList[newposlist.PosList.Count - 1];
                                    double x = System.Convert.ToDouble(currpos[0].Substring(1)) * unit_multiple;
                                    double y = System.Convert.ToDouble(currpos[1]) * unit_multiple;
                                    // The raw position advances to this coordinate even though no
                                    // point is added, so later single-axis lines start from here.
                                    pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                                    pointy = System.Convert.ToInt32(currpos[1]);

                                    double prex = sx.Pos.X;
                                    double prey = sx.Pos.Y;
                                    double djx = Math.Abs(x - prex);
                                    double djy = Math.Abs(y - prey);
                                    // If the coordinate lies more than 0.01 from the last point on
                                    // either axis, that last point becomes an ICutpos whose
                                    // IVUCutPos is the coordinate. Under MM_10, with last point
                                    // (10.0, 5.0), raw X150Y50 gives (15.0, 5.0), dx 5.0, so it is
                                    // marked. A coordinate within 0.01 on both axes leaves the
                                    // point as it was.
                                    if ( djx > (0.01) || djy > (0.01))
                                    {
                                        sx.Pointtype = PointType.ICutpos;
                                        sx.IVUCutPos.Pos.X = x;
                                        sx.IVUCutPos.Pos.Y = y;
                                    }
                                }
                                else
                                {
                                    //获得GCode坐标点
                                    string[] currpos = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                                    if (currpos.Length != 2) return false;
                                    if (!IsNum(currpos[0].Substring(1))) return false;
                                    if (!IsNum(currpos[1])) return false;
                                    // With no point in the path yet there is nothing to mark, so
                                    // only the raw position moves.
                                    pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                                    pointy = System.Convert.ToInt32(currpos[1]);
                                }
                            }
                            else if (writepolestart)
                            {
                                if (newposlist.PosList.Count > 0)
                                {
                                    //新建打孔对象，并将此对象加入Pos集合newpolepos打孔点集合中
                                    newpolepos = new PunchPos();
                                    //获得GCode坐标点
                                    string[] currpos = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                                    if (!IsNum(currpos[0].Substring(1))) return false;
                                    if (!IsNum(currpos[1])) return false;
                                    pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                                    pointy = System.Convert.ToInt32(currpos[1]);
                                    newpolepos.Pos.X = System.Convert.ToDouble(currpos[0].Substring(1)) * unit_multiple;
                                    newpolepos.Pos.Y = System.Convert.ToDouble(currpos[1]) * unit_multiple;
                                    //将打孔点添加到打孔点集合中
                                    if (newlocus == null) return false;
                                    newlocus.PolePosList.Add(newpolepos);
                                }
                                else
                                {
                                    //获得GCode坐标点
                                    string[] currpos = adtoCommon.StringHelper.SplitString(data[i], 'Y');
                                    if (currpos.Length != 2) return false;
                                    if (!IsNum(currpos[0].Substring(1))) return false;
                                    if (!IsNum(currpos[1])) return false;
                                    pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                                    pointy = System.Convert.ToInt32(currpos[1]);
                                }
                                writepolestart = false;
                            }
                        }
                    }
                }
                // M43 M44 //
                else if ((data[i].StartsWith("M43") || data[i].StartsWith("M44")) &&
                    (Regex.IsMatch(data[i], Code_M44) || Regex.IsMatch(data[i], Code_M43)))
                {
                    //1、新起一个打孔对象
                    writepolestart = true;
                    writepolecount = 0;
                }
                // M15 //
                else if (data[i].StartsWith("M15") && Regex.IsMatch(data[i], Code_M15))
                {
                    //1、刀路连续时，过滤此指令
                    outpunchon = true;
                }
                // M14 //
                else if (data[i].StartsWith("M14") && Regex.IsMatch(data[i], Code_M14))
                {
                    // Only the first M14 after a move opens a path. A repeated M14 while a path is
                    // open does nothing, and the path continues.
                    if (outpunchon)
                    {
                        outpunchon = false;
                        //1、刀路不连续时：newlocus.PosList增加一个newposlist
                        OnePosList tempposlist = new OnePosList();
                        if (newlocus == null) return false;
                        // The new path is appended to the current section. An M14 before any N
                        // finds newlocus null and returns false.
                        newlocus.PosList.Add(tempposlist);
                        newposlist = tempposlist;

                        //2、OnePosList中增加OnePosList.PosList此点坐标（类型为Punchpos）
                        LocusPos tempposition = new LocusPos();
                        // The path starts at the last raw position, scaled. For example, after
                        // X500Y200 under MM_10, the first point is (50.0, 20.0).
                        tempposition.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                        tempposition.Pos.Y = Convert.ToDouble(pointy) * unit_multiple;
                        newlocuspos = tempposition;
                        newposlist.PosList.Add(tempposition);
                    }
                    else
                    {
                    }
                }
                // D1、D2 //
                else if (data[i].StartsWith("D1") && Regex.IsMatch(data[i], Code_D1))
                {
                    //1、下刀
                    outpcd = false;
                }
                else if (data[i].StartsWith("M15") && Regex.IsMatch(data[i], Code_D2))
                {
                    //1、抬刀
                    outpcd = true;
                }
                // M15 X Y //
                else if (data[i].Contains("M15") && data[i].Contains("X") && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_M15XY_1) ||
                     Regex.IsMatch(data[i], Code_M15XY_2) ||
                     Regex.IsMatch(data[i], Code_M15XY_3) ||
                     Regex.IsMatch(data[i], Code_M15XY_4) ||
                     Regex.IsMatch(data[i], Code_M15XY_5) ||
                     Regex.IsMatch(data[i], Code_M15XY_6) ||
                     Regex.IsMatch(data[i], Code_M15XY_7) ||
                     Regex.IsMatch(data[i], Code_M15XY_8)))
                {
                    //1、取得M15 X Y的坐标
                    string temppos = data[i].Replace("M15", "");
                    // Both upper- and lowercase M15 are removed so the rest starts with X. Setting
                    // outpunchon ends the current path, so the next M14 opens a fresh one from
                    // this position.
                    temppos = temppos.Replace("m15", "");
                    //2、关闭换刀路的标识
                    outpunchon = true;
                    //3、取得坐标点
                    string[] currpos = adtoCommon.StringHelper.SplitString(temppos, 'Y');
                    if (currpos.Length == 2 && IsNum(currpos[0].Substring(1)) && IsNum(currpos[1]))
                    {
                        // An M15 move stores the raw position only and creates no point.
                        pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                        pointy = System.Convert.ToInt32(currpos[1]);
                    }
                    else return false;
                }
                // M15 X //
                else if (data[i].Contains("M15") && data[i].Contains("X") &&
                    (Regex.IsMatch(data[i], Code_M15X_1) ||
                     Regex.IsMatch(data[i], Code_M15X_2) ||
                     Regex.IsMatch(data[i], Code_M15X_3) ||
                     Regex.IsMatch(data[i], Code_M15X_4)))
                {
                    //1、取得M15 X的坐标
                    string temppos = data[i].Replace("M15", "");
                    // M15 X changes only X. The next path start keeps the last raw Y.
                    temppos = temppos.Replace("m15", "");
                    //2、关闭换刀路的标识
                    outpunchon = true;
                    //3、取得坐标点
                    if (IsNum(temppos.Substring(1)))
                    {
                        pointx = System.Convert.ToInt32(temppos.Substring(1));
                    }
                    else return false;
                }
                // M15 Y //
                else if (data[i].Contains("M15") && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_M15Y_1) ||
                     Regex.IsMatch(data[i], Code_M15Y_2) ||
                     Regex.IsMatch(data[i], Code_M15Y_3) ||
                     Regex.IsMatch(data[i], Code_M15Y_4)))
                {
                    //1、取得M15 Y的坐标
                    string temppos = data[i].Replace("M15", "");
                    // M15 Y changes only Y. The next path start keeps the last raw X.
                    temppos = temppos.Replace("m15", "");
                    //2、关闭换刀路的标识
                    outpunchon = true;
                    //3、取得坐标点
                    if (IsNum(temppos.Substring(1)))
                    {

                        pointy = System.Convert.ToInt32(temppos.Substring(1));
                    }
                    else return false;
                }
                // M14 X Y //
                else if (data[i].Contains("M14") && data[i].Contains("X") && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_M14XY_1) ||
                     Regex.IsMatch(data[i], Code_M14XY_2) ||
                     Regex.IsMatch(data[i], Code_M14XY_3) ||
                     Regex.IsMatch(data[i], Code_M14XY_4) ||
                     Regex.IsMatch(data[i], Code_M14XY_5) ||
                     Regex.IsMatch(data[i], Code_M14XY_6) ||
                     Regex.IsMatch(data[i], Code_M14XY_7) ||
                     Regex.IsMatch(data[i], Code_M14XY_8)))
                {
                    //1、取得M14 X Y的坐标
                    string temppos = data[i].Replace("M14", "");
                    // An M14 with coordinates can open a path and cut to the given point in one
                    // line.
                    temppos = temppos.Replace("m14", "");
                    // Between paths, the path is first seeded with the previous raw position, then
                    // the line's point is appended. Under MM_10, with raw position X100Y100, the
                    // line M14X300Y100 gives path points (10.0, 10.0) and then (30.0, 10.0).
                    if (outpunchon)
                    {
                        outpunchon = false;
                        //1、刀路不连续时：newlocus.PosList增加一个newposlist
                        OnePosList tempposlist = new OnePosList();
                        if (newlocus == null) return false;
                        newlocus.PosList.Add(tempposlist);
                        newposlist = tempposlist;

                        //2、OnePosList中增加OnePosList.PosList此点坐标（类型为Punchpos）
                        LocusPos tempposition = new LocusPos();
                        tempposition.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                        tempposition.Pos.Y = Convert.ToDouble(pointy) * unit_multiple;
                        newlocuspos = tempposition;
                        newposlist.PosList.Add(tempposition);

                        LocusPos pos = new LocusPos();
                        string[] currpos = adtoCommon.StringHelper.SplitString(temppos, 'Y');
                        if (currpos.Length != 2) return false;
                        if (!IsNum(currpos[0].Substring(1))) return false;
                        if (!IsNum(currpos[1])) return false;
                        // The raw position is updated only after the seed point has been built.
                        // This order keeps the seed at the old position, and swapping the steps
                        // would start the path at the target.
                        pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                        pointy = System.Convert.ToInt32(currpos[1]);
                        pos.Pos.X = System.Convert.ToDouble(currpos[0].Substring(1)) * unit_multiple;
                        pos.Pos.Y = System.Convert.ToDouble(currpos[1]) * unit_multiple;
                        newlocuspos = pos;
                        if (newposlist == null) return false;
                        if (newposlist.PosList.Count > 0)
                        {
                            double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                            double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                            double djx = Math.Abs(pos.Pos.X - prex);
                            double djy = Math.Abs(pos.Pos.Y - prey);
                            // This is the same duplicate filter as for plain coordinates. An M14
                            // to the position just seeded adds nothing and leaves a one-point
                            // path, which the final cleanup can remove in the last section.
                            if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                newposlist.PosList.Add(pos);
                            else
                            {
                                if (newposlist.PosList.Count > 0)
                                    newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                            }
                        }
                        else newposlist.PosList.Add(pos);
                    }
                    else
                    {
                        // With a path already open, the point is appended like a plain coordinate
                        // and passes the same duplicate filter. This branch ignores the M18/M19
                        // window and punch mode.
                        LocusPos pos = new LocusPos();
                        //获得GCode坐标点
                        string[] currpos = adtoCommon.StringHelper.SplitString(temppos, 'Y');
                        if (currpos.Length != 2) return false;
                        if (!IsNum(currpos[0].Substring(1))) return false;
                        if (!IsNum(currpos[1])) return false;
                        pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                        pointy = System.Convert.ToInt32(currpos[1]);
                        pos.Pos.X = System.Convert.ToDouble(currpos[0].Substring(1)) * unit_multiple;
                        pos.Pos.Y = System.Convert.ToDouble(currpos[1]) * unit_multiple;
                        newlocuspos = pos;

                        if (newposlist == null) return false;
                        if (newposlist.PosList.Count > 0)
                        {
                            double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                            double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                            double djx = Math.Abs(pos.Pos.X - prex);
                            double djy = Math.Abs(pos.Pos.Y - prey);
                            if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                newposlist.PosList.Add(pos);
                            else
                            {
                                if (newposlist.PosList.Count > 0)
                                    newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                            }
                        }
                        else newposlist.PosList.Add(pos);
                    }
                }
                // M14 X //
                else if (data[i].Contains("M14") && data[i].Contains("X") &&
                    (Regex.IsMatch(data[i], Code_M14X_1) ||
                     Regex.IsMatch(data[i], Code_M14X_2) ||
                     Regex.IsMatch(data[i], Code_M14X_3) ||
                     Regex.IsMatch(data[i], Code_M14X_4)))
                {
                    //1、取得M14 X的坐标
                    string temppos = data[i].Replace("M14", "");
                    // M14 X cuts along X. The new point takes X from the line and Y from the last
                    // raw Y.
                    temppos = temppos.Replace("m14", "");
                    if (outpunchon)
                    {
                        outpunchon = false;
                        //1、刀路不连续时：newlocus.PosList增加一个newposlist
                        OnePosList tempposlist = new OnePosList();
                        if (newlocus == null) return false;
                        newlocus.PosList.Add(tempposlist);
                        newposlist = tempposlist;

                        //2、OnePosList中增加OnePosList.PosList此点坐标（类型为Punchpos）
                        LocusPos tempposition = new LocusPos();
                        tempposition.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                        tempposition.Pos.Y = Convert.ToDouble(pointy) * unit_multiple;
                        newlocuspos = tempposition;
                        newposlist.PosList.Add(tempposition);

                        LocusPos pos = new LocusPos();
                        if (!IsNum(temppos.Substring(1))) return false;
                        pointx = System.Convert.ToInt32(temppos.Substring(1));
                        pos.Pos.X = System.Convert.ToDouble(temppos.Substring(1)) * unit_multiple;
                        // pointy is unchanged by this line, so the point keeps the previous Y.
                        // Under MM_10, with pointy 200 and line M14X700, the point is (70.0,
                        // 20.0).
                        pos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                        newlocuspos = pos;
                        if (newposlist == null) return false;
                        if (newposlist.PosList.Count > 0)
                        {
                            double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                            double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                            double djx = Math.Abs(pos.Pos.X - prex);
                            double djy = Math.Abs(pos.Pos.Y - prey);
                            if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                newposlist.PosList.Add(pos);
                            else
                            {
                                if (newposlist.PosList.Count > 0)
                                    newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                            }
                        }
                        else newposlist.PosList.Add(pos);
                    }
                    else
                    {
                        LocusPos pos = new LocusPos();
                        //取得GCode坐标点
                        if (!IsNum(temppos.Substring(1))) return false;
                        // With a path already open, no seed is added. Only the (line X, last raw
                        // Y) point goes through the duplicate filter.
                        pointx = System.Convert.ToInt32(temppos.Substring(1));
                        pos.Pos.X = System.Convert.ToDouble(temppos.Substring(1)) * unit_multiple;
                        pos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                        newlocuspos = pos;
                        if (newposlist == null) return false;
                        if (newposlist.PosList.Count > 0)
                        {
                            double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                            double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                            double djx = Math.Abs(pos.Pos.X - prex);
                            double djy = Math.Abs(pos.Pos.Y - prey);
                            if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                newposlist.PosList.Add(pos);
                            else
                            {
                                if (newposlist.PosList.Count > 0)
                                    newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                            }
                        }
                        else newposlist.PosList.Add(pos);
                    }
                }
                // M14 Y //
                else if (data[i].Contains("M14") && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_M14Y_1) ||
                     Regex.IsMatch(data[i], Code_M14Y_2) ||
                     Regex.IsMatch(data[i], Code_M14Y_3) ||
                     Regex.IsMatch(data[i], Code_M14Y_4)))
                {
                    //1、取得M14 Y的坐标
                    string temppos = data[i].Replace("M14", "");
                    // M14 Y mirrors M14 X: Y comes from the line and X from the last raw X.
                    temppos = temppos.Replace("m14", "");
                    if (outpunchon)
                    {
                        outpunchon = false;
                        //1、刀路不连续时：newlocus.PosList增加一个newposlist
                        OnePosList tempposlist = new OnePosList();
                        if (newlocus == null) return false;
                        newlocus.PosList.Add(tempposlist);
                        newposlist = tempposlist;

                        //2、OnePosList中增加OnePosList.PosList此点坐标（类型为Punchpos）
                        LocusPos tempposition = new LocusPos();
                        tempposition.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                        tempposition.Pos.Y = Convert.ToDouble(pointy) * unit_multiple;
                        newlocuspos = tempposition;
                        newposlist.PosList.Add(tempposition);

                        LocusPos pos = new LocusPos();
                        if (!IsNum(temppos.Substring(1))) return false;
                        // The raw Y is updated before the point is built, and X still holds the
                        // previous raw value.
                        pointy = System.Convert.ToInt32(temppos.Substring(1));
                        pos.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                        pos.Pos.Y = Convert.ToDouble(temppos.Substring(1)) * unit_multiple;
                        newlocuspos = pos;
                        if (newposlist == null) return false;
                        if (newposlist.PosList.Count > 0)
                        {
                            double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                            double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                            double djx = Math.Abs(pos.Pos.X - prex);
                            double djy = Math.Abs(pos.Pos.Y - prey);
                            if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                newposlist.PosList.Add(pos);
                            else
                            {
                                if (newposlist.PosList.Count > 0)
                                    newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                            }
                        }
                        else newposlist.PosList.Add(pos);
                    }
                    else
                    {
                        LocusPos pos = new LocusPos();
                        //取得GCode坐标点
                        if (!IsNum(temppos.Substring(1))) return false;
                        // With a path already open, only the (last raw X, line Y) point is tried,
                        // subject to the duplicate filter.
                        pointy = System.Convert.ToInt32(temppos.Substring(1));
                        pos.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                        pos.Pos.Y = Convert.ToDouble(temppos.Substring(1)) * unit_multiple;
                        newlocuspos = pos;
                        if (newposlist == null) return false;
                        if (newposlist.PosList.Count > 0)
                        {
                            double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                            double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                            double djx = Math.Abs(pos.Pos.X - prex);
                            double djy = Math.Abs(pos.Pos.Y - prey);
                            if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                newposlist.PosList.Add(pos);
                            else
                            {
                                if (newposlist.PosList.Count > 0)
                                    newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                            }
                        }
                        else newposlist.PosList.Add(pos);
                    }
                }
                // M43 M44 XY //
                else if ((data[i].Contains("M43") || data[i].Contains("M44")) && data[i].Contains("X") && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_M43XY_1) ||
                     Regex.IsMatch(data[i], Code_M43XY_2) ||
                     Regex.IsMatch(data[i], Code_M43XY_3) ||
                     Regex.IsMatch(data[i], Code_M43XY_4) ||
                     Regex.IsMatch(data[i], Code_M43XY_5) ||
                     Regex.IsMatch(data[i], Code_M43XY_6) ||
                     Regex.IsMatch(data[i], Code_M43XY_7) ||
                     Regex.IsMatch(data[i], Code_M43XY_8) ||
                     Regex.IsMatch(data[i], Code_M43XY_9) ||
                     Regex.IsMatch(data[i], Code_M43XY_10) ||
                     Regex.IsMatch(data[i], Code_M43XY_11) ||
                     Regex.IsMatch(data[i], Code_M43XY_12) ||
                     Regex.IsMatch(data[i], Code_M44XY_1) ||
                     Regex.IsMatch(data[i], Code_M44XY_2) ||
                     Regex.IsMatch(data[i], Code_M44XY_3) ||
                     Regex.IsMatch(data[i], Code_M44XY_4) ||
                     Regex.IsMatch(data[i], Code_M44XY_5) ||
                     Regex.IsMatch(data[i], Code_M44XY_6) ||
                     Regex.IsMatch(data[i], Code_M44XY_7) ||
                     Regex.IsMatch(data[i], Code_M44XY_8) ||
                     Regex.IsMatch(data[i], Code_M44XY_9) ||
                     Regex.IsMatch(data[i], Code_M44XY_10) ||
                     Regex.IsMatch(data[i], Code_M44XY_11) ||
                     Regex.IsMatch(data[i], Code_M44XY_12)))
                {
                    //1、取得M43/M44 XY的坐标
                    string temppos = data[i].Replace("M43", "");
                    // M15 is stripped as well, so a line that carries M15 together with M43/M44
                    // still parses. Both cases of each token are removed before the split at 'Y'.
                    temppos = temppos.Replace("m43", "");
                    temppos = temppos.Replace("M44", "");
                    temppos = temppos.Replace("m44", "");
                    temppos = temppos.Replace("M15", "");
                    temppos = temppos.Replace("m15", "");
                    //2、增加此定位孔
                    newpolepos = new PunchPos();
                    //取得坐标点
                    string[] currpos = adtoCommon.StringHelper.SplitString(temppos, 'Y');
                    if (!IsNum(currpos[0].Substring(1))) return false;
                    if (!IsNum(currpos[1])) return false;
                    // Unlike a bare M43/M44, this form adds the punch immediately. It changes
                    // neither writepolestart nor the path state, but it does move the raw
                    // position.
                    pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                    pointy = System.Convert.ToInt32(currpos[1]);
                    newpolepos.Pos.X = System.Convert.ToDouble(currpos[0].Substring(1)) * unit_multiple;
                    newpolepos.Pos.Y = System.Convert.ToDouble(currpos[1]) * unit_multiple;
                    //添加定位孔
                    if (newlocus == null) return false;
                    // A punch needs a section. Before the first N this returns false.
                    newlocus.PolePosList.Add(newpolepos);
                }
                // M43 M44 X //
                else if ((data[i].Contains("M43") || data[i].Contains("M44")) && data[i].Contains("X") &&
                    (Regex.IsMatch(data[i], Code_M43X_1) ||
                     Regex.IsMatch(data[i], Code_M43X_2) ||
                     Regex.IsMatch(data[i], Code_M43X_3) ||
                     Regex.IsMatch(data[i], Code_M43X_4) ||
                     Regex.IsMatch(data[i], Code_M43X_5) ||
                     Regex.IsMatch(data[i], Code_M43X_6) ||
                     Regex.IsMatch(data[i], Code_M44X_1) ||
                     Regex.IsMatch(data[i], Code_M44X_2) ||
                     Regex.IsMatch(data[i], Code_M44X_3) ||
                     Regex.IsMatch(data[i], Code_M44X_4) ||
                     Regex.IsMatch(data[i], Code_M44X_5) ||
                     Regex.IsMatch(data[i], Code_M44X_6)))
                {
                    //1、取得M43/M44 X的坐标
                    string temppos = data[i].Replace("M43", "");
                    // The same token stripping applies. X comes from the line and Y from the last
                    // raw Y, for example pointy 300 with M43X100 under MM_10 gives a punch at
                    // (10.0, 30.0).
                    temppos = temppos.Replace("m43", "");
                    temppos = temppos.Replace("M44", "");
                    temppos = temppos.Replace("m44", "");
                    temppos = temppos.Replace("M15", "");
                    temppos = temppos.Replace("m15", "");
                    //2、增加此定位孔
                    newpolepos = new PunchPos();
                    //取得坐标点
                    if (!IsNum(temppos.Substring(1))) return false;
                    pointx = System.Convert.ToInt32(temppos.Substring(1));
                    newpolepos.Pos.X = System.Convert.ToDouble(temppos.Substring(1)) * unit_multiple;
                    newpolepos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                    //添加定位孔
                    if (newlocus == null) return false;
                    newlocus.PolePosList.Add(newpolepos);
                }
                // M43 M44 Y //
                else if ((data[i].Contains("M43") || data[i].Contains("M44")) && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_M43Y_1) ||
                     Regex.IsMatch(data[i], Code_M43Y_2) ||
                     Regex.IsMatch(data[i], Code_M43Y_3) ||
                     Regex.IsMatch(data[i], Code_M43Y_4) ||
                     Regex.IsMatch(data[i], Code_M43Y_5) ||
                     Regex.IsMatch(data[i], Code_M43Y_6) ||
                     Regex.IsMatch(data[i], Code_M44Y_1) ||
                     Regex.IsMatch(data[i], Code_M44Y_2) ||
                     Regex.IsMatch(data[i], Code_M44Y_3) ||
                     Regex.IsMatch(data[i], Code_M44Y_4) ||
                     Regex.IsMatch(data[i], Code_M44Y_5) ||
                     Regex.IsMatch(data[i], Code_M44Y_6)))
                {
                    //1、取得M43/M44 Y的坐标
                    string temppos = data[i].Replace("M43", "");
                    // Y comes from the line and X from the last raw X.
                    temppos = temppos.Replace("m43", "");
                    temppos = temppos.Replace("M44", "");
                    temppos = temppos.Replace("m44", "");
                    temppos = temppos.Replace("M15", "");
                    temppos = temppos.Replace("m15", "");
                    //2、增加此定位孔
                    newpolepos = new PunchPos();
                    //取得坐标点
                    if (!IsNum(temppos.Substring(1))) return false;
                    pointy = System.Convert.ToInt32(temppos.Substring(1));
                    newpolepos.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                    newpolepos.Pos.Y = System.Convert.ToDouble(temppos.Substring(1)) * unit_multiple;
                    //添加定位孔
                    if (newlocus == null) return false;
                    newlocus.PolePosList.Add(newpolepos);
                }
                // D1、D2 X Y //
                else if ((data[i].Contains("D1") || data[i].Contains("D2")) && data[i].Contains("X") && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_D1XY_1) ||
                     Regex.IsMatch(data[i], Code_D1XY_2) ||
                     Regex.IsMatch(data[i], Code_D1XY_3) ||
                     Regex.IsMatch(data[i], Code_D1XY_4) ||
                     Regex.IsMatch(data[i], Code_D1XY_5) ||
                     Regex.IsMatch(data[i], Code_D1XY_6) ||
                     Regex.IsMatch(data[i], Code_D1XY_7) ||
                     Regex.IsMatch(data[i], Code_D1XY_8) ||
                     Regex.IsMatch(data[i], Code_D2XY_1) ||
                     Regex.IsMatch(data[i], Code_D2XY_2) ||
                     Regex.IsMatch(data[i], Code_D2XY_3) ||
                     Regex.IsMatch(data[i], Code_D2XY_4) ||
                     Regex.IsMatch(data[i], Code_D2XY_5) ||
                     Regex.IsMatch(data[i], Code_D2XY_6) ||
                     Regex.IsMatch(data[i], Code_D2XY_7) ||
                     Regex.IsMatch(data[i], Code_D2XY_8)))
                {
                    //1、取得D1/D2 XY的坐标
                    string temppos = data[i].Replace("D1", "");
                    // D1/D2 with coordinates only updates the raw position. No point, path or
                    // punch is created, and outpunchon is unchanged.
                    temppos = temppos.Replace("d1", "");
                    temppos = temppos.Replace("D2", "");
                    temppos = temppos.Replace("d2", "");

                    //2、取得坐标点
                    string[] currpos = adtoCommon.StringHelper.SplitString(temppos, 'Y');
                    if (!IsNum(currpos[0].Substring(1))) return false;
                    if (!IsNum(currpos[1])) return false;
                    pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                    pointy = System.Convert.ToInt32(currpos[1]);
                }
                // D1、D2 X //
                else if ((data[i].Contains("D1") || data[i].Contains("D2")) && data[i].Contains("X") &&
                    (Regex.IsMatch(data[i], Code_D1X_1) ||
                     Regex.IsMatch(data[i], Code_D1X_2) ||
                     Regex.IsMatch(data[i], Code_D1X_3) ||
                     Regex.IsMatch(data[i], Code_D1X_4) ||
                     Regex.IsMatch(data[i], Code_D2X_1) ||
                     Regex.IsMatch(data[i], Code_D2X_2) ||
                     Regex.IsMatch(data[i], Code_D2X_3) ||
                     Regex.IsMatch(data[i], Code_D2X_4)))
                {
                    //1、取得D1/D2 X的坐标
                    string temppos = data[i].Replace("D1", "");
                    temppos = temppos.Replace("d1", "");
                    temppos = temppos.Replace("D2", "");
                    temppos = temppos.Replace("d2", "");
                    //2、取得坐标点
                    if (!IsNum(temppos.Substring(1))) return false;
                    // Only the raw X changes. The next point or path start picks it up.
                    pointx = System.Convert.ToInt32(temppos.Substring(1));
                }
                // D1、D2 Y //
                else if ((data[i].Contains("D1") || data[i].Contains("D2")) && data[i].Contains("Y") &&
                    (Regex.IsMatch(data[i], Code_D1Y_1) ||
                     Regex.IsMatch(data[i], Code_D1Y_2) ||
                     Regex.IsMatch(data[i], Code_D1Y_3) ||
                     Regex.IsMatch(data[i], Code_D1Y_4) ||
                     Regex.IsMatch(data[i], Code_D2Y_1) ||
                     Regex.IsMatch(data[i], Code_D2Y_2) ||
                     Regex.IsMatch(data[i], Code_D2Y_3) ||
                     Regex.IsMatch(data[i], Code_D2Y_4)))
                {
                    //1、取得D1/D2 Y的坐标
                    string temppos = data[i].Replace("D1", "");
                    temppos = temppos.Replace("d1", "");
                    temppos = temppos.Replace("D2", "");
                    temppos = temppos.Replace("d2", "");

                    //2、取得坐标点
                    if (!IsNum(temppos.Substring(1))) return false;
                    // Only the raw Y changes.
                    pointy = System.Convert.ToInt32(temppos.Substring(1));
                }
                // X //
                else if (data[i].StartsWith("X") &&
                  (Regex.IsMatch(data[i], Code_X_1) ||
                   Regex.IsMatch(data[i], Code_X_2)))
                {
                    // An X-only line in punch mode makes a new punch position. Y comes from the
                    // last raw position.
                    if (writepolestart)
                    {
                        // The punch goes at (line X, last raw Y). Under MM_10, with pointy 200 and
                        // line X500, the punch lands at (50.0, 20.0).
                        if (!IsNum(data[i].Substring(1))) return false;
                        newpolepos = new PunchPos();
                        double x = System.Convert.ToDouble(data[i].Substring(1)) * unit_multiple;
                        double y = System.Convert.ToDouble(pointy) * unit_multiple;
                        pointx = System.Convert.ToInt32(data[i].Substring(1));
                        //新增打孔头内容
                        newpolepos.Pos.X = System.Convert.ToDouble(pointx) * unit_multiple;
                        newpolepos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                        //将打孔头添加到集合中
                        if (newlocus == null) return false;
                        // As with the other punch lines, a section must already exist.
                        newlocus.PolePosList.Add(newpolepos);
                        writepolestart = false;
                    }
                    else
                    {
                        //1、刀路不连续时：向OnePosList中增加OnePosList.PosList此点坐标（类型为Locuspos）
                        if (outpunchon)
                        {
                            if (IsNum(data[i].Substring(1)))
                            {
                                // Between paths, a bare X is a move along X only.
                                pointx = System.Convert.ToInt32(data[i].Substring(1));
                            }
                            else return false;
                        }
                        //2、刀路连续时：继续增加刀路点
                        else
                        {
                            // Inside a path, a bare X adds the point (X, last raw Y) through the
                            // same duplicate filter as full coordinates.
                            if (!writelocusdown && !writepolestart)
                            {
                                LocusPos pos = new LocusPos();
                                //获得GCode坐标点
                                if (!IsNum(data[i].Substring(1))) return false;
                                pointx = System.Convert.ToInt32(data[i].Substring(1));
                                pos.Pos.X = System.Convert.ToDouble(data[i].Substring(1)) * unit_multiple;
                                pos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                                newlocuspos = pos;

                                if (newposlist == null) return false;
                                if (newposlist.PosList.Count > 0)
                                {
                                    double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                                    double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                                    double djx = Math.Abs(pos.Pos.X - prex);
                                    double djy = Math.Abs(pos.Pos.Y - prey);
                                    if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                        newposlist.PosList.Add(pos);
                                    else
                                    {
                                        if (newposlist.PosList.Count > 0)
                                            newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                                    }
                                }
                                else newposlist.PosList.Add(pos);
                            }
                            else if (writelocusdown)
                            {
                                // In the M18/M19 window, the candidate (X, last raw Y) is compared
                                // with the path's last point exactly as for full coordinates.
                                if (newposlist.PosList.Count > 0)
                                {
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    LocusPos sx = newposlist.PosList[newposlist.PosList.Count - 1];
                                    double x = System.Convert.ToDouble(data[i].Substring(1)) * unit_multiple;
                                    double y = System.Convert.ToDouble(pointy) * unit_multiple;
                                    pointx = System.Convert.ToInt32(data[i].Substring(1));

                                    double prex = sx.Pos.X;
                                    double prey = sx.Pos.Y;
                                    double djx = Math.Abs(x - prex);
                                    double djy = Math.Abs(y - prey);
                                    // If the candidate is more than 0.01 away on either axis, the
                                    // last point becomes an ICutpos aimed at it. Otherwise nothing
                                    // changes except the raw X.
                                    if (djx > (0.01) || djy > (0.01))
                                    {
                                        sx.Pointtype = PointType.ICutpos;
                                        sx.IVUCutPos.Pos.X = x;
                                        sx.IVUCutPos.Pos.Y = y;
                                    }
                                }
                                else
                                {
                                    // In an empty path there is no point to mark, so only the raw
                                    // X moves.
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    pointx = System.Convert.ToInt32(data[i].Substring(1));
                                }
                            }
                            else if (writepolestart)
                            {
                                if (newposlist.PosList.Count > 0)
                                {
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    LocusPos sx = newposlist.PosList[newposlist.PosList.Count - 1];
                                    double x = System.Convert.ToDouble(pointx) * unit_multiple;
                                    double y = System.Convert.ToDouble(pointy) * unit_multiple;
                                    pointx = System.Convert.ToInt32(data[i].Substring(1));
                                    //新增打孔头内容
                                    newpolepos.Pos.X = System.Convert.ToDouble(pointx) * unit_multiple;
                                    newpolepos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                                    //将打孔头添加到集合中
                                    if (newlocus == null) return false;
                                    newlocus.PolePosList.Add(newpolepos);
                                }
                                else
                                {
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    pointx = System.Convert.ToInt32(data[i].Substring(1));
                                }
                                writepolestart = false;
                            }
                        }
                    }
                }
                // Y //
                else if (data[i].StartsWith("Y") &&
                   (Regex.IsMatch(data[i], Code_Y_1) ||
                   Regex.IsMatch(data[i], Code_Y_2)))
                {
                    // A Y-only line in punch mode makes a new punch position. X comes from the
                    // last raw position.
                    if (writepolestart)
                    {
                        // The punch goes at (last raw X, line Y).
                        if (!IsNum(data[i].Substring(1))) return false;
                        newpolepos = new PunchPos();
                        double x = System.Convert.ToDouble(pointx) * unit_multiple;
                        double y = System.Convert.ToDouble(data[i].Substring(1)) * unit_multiple;
                        pointy = System.Convert.ToInt32(data[i].Substring(1));
                        //新增打孔头内容
                        newpolepos.Pos.X = System.Convert.ToDouble(pointx) * unit_multiple;
                        newpolepos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                        //将打孔头添加到集合中
                        if (newlocus == null) return false;
                        newlocus.PolePosList.Add(newpolepos);
                        writepolestart = false;
                    }
                    else
                    {
                        //1、刀路不连续时：向OnePosList中增加OnePosList.PosList此点坐标（类型为Locuspos）
                        if (outpunchon)
                        {
                            if (IsNum(data[i].Substring(1)))
                            {
                                // Between paths, a bare Y is a move along Y only.
                                pointy = System.Convert.ToInt32(data[i].Substring(1));
                            }
                            else return false;
                        }
                        //2、刀路连续时：继续增加刀路点
                        else
                        {
                            // Inside a path, a bare Y adds the point (last raw X, Y) through the
                            // duplicate filter.
                            if (!writelocusdown && !writepolestart)
                            {
                                LocusPos pos = new LocusPos();
                                //获得GCode坐标点
                                if (!IsNum(data[i].Substring(1))) return false;
                                pointy = System.Convert.ToInt32(data[i].Substring(1));
                                pos.Pos.X = Convert.ToDouble(pointx) * unit_multiple;
                                pos.Pos.Y = System.Convert.ToDouble(data[i].Substring(1)) * unit_multiple;
                                newlocuspos = pos;

                                if (newposlist == null) return false;
                                if (newposlist.PosList.Count > 0)
                                {
                                    double prex = newposlist.PosList[newposlist.PosList.Count - 1].Pos.X;
                                    double prey = newposlist.PosList[newposlist.PosList.Count - 1].Pos.Y;
                                    double djx = Math.Abs(pos.Pos.X - prex);
                                    double djy = Math.Abs(pos.Pos.Y - prey);
                                    if (!((djx - unit_multiple) < -0.001 && (djy - unit_multiple) < -0.001))
                                        newposlist.PosList.Add(pos);
                                    else
                                    {
                                        if (newposlist.PosList.Count > 0)
                                            newlocuspos = newposlist.PosList[newposlist.PosList.Count - 1];
                                    }
                                }
                                else newposlist.PosList.Add(pos);
                            }
                            else if (writelocusdown)
                            {
                                // In the M18/M19 window, the candidate (last raw X, line Y) may
                                // mark the last point as an ICutpos, using the same 0.01 test.
                                if (newposlist.PosList.Count > 0)
                                {
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    LocusPos sx = newposlist.PosList[newposlist.PosList.Count - 1];
                                    double x = System.Convert.ToDouble(pointx) * unit_multiple;
                                    double y = System.Convert.ToDouble(data[i].Substring(1)) * unit_multiple;
                                    pointy = System.Convert.ToInt32(data[i].Substring(1));

                                    double prex = sx.Pos.X;
                                    double prey = sx.Pos.Y;
                                    double djx = Math.Abs(x - prex);
                                    double djy = Math.Abs(y - prey);
                                    if (djx > (0.01) || djy > (0.01))
                                    {
                                        sx.Pointtype = PointType.ICutpos;
                                        sx.IVUCutPos.Pos.X = x;
                                        sx.IVUCutPos.Pos.Y = y;
                                    }
                                }
                                else
                                {
                                    // In an empty path only the raw Y moves.
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    pointy = System.Convert.ToInt32(data[i].Substring(1));
                                }
                            }
                            else if (writepolestart)
                            {
                                if (newposlist.PosList.Count > 0)
                                {
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    LocusPos sx = newposlist.PosList[newposlist.PosList.Count - 1];
                                    double x = System.Convert.ToDouble(pointx) * unit_multiple;
                                    double y = System.Convert.ToDouble(data[i].Substring(1)) * unit_multiple;
                                    pointy = System.Convert.ToInt32(data[i].Substring(1));
                                    //新增打孔头内容
                                    newpolepos.Pos.X = System.Convert.ToDouble(pointx) * unit_multiple;
                                    newpolepos.Pos.Y = System.Convert.ToDouble(pointy) * unit_multiple;
                                    //将打孔头添加到集合中
                                    if (newlocus == null) return false;
                                    newlocus.PolePosList.Add(newpolepos);
                                }
                                else
                                {
                                    if (!IsNum(data[i].Substring(1))) return false;
                                    pointy = System.Convert.ToInt32(data[i].Substring(1));
                                }
                                writepolestart = false;
                            }
                        }
                    }
                }
                // QX //
                else if (data[i].StartsWith("QX") &&
                (Regex.IsMatch(data[i], Code_QXY_1) ||
                 Regex.IsMatch(data[i], Code_QXY_2) ||
                 Regex.IsMatch(data[i], Code_QXY_3) ||
                 Regex.IsMatch(data[i], Code_QXY_4)))
                {
                    // Replace removes every Q and q in the line, not only the prefix, and the rest
                    // must be an X…Y pair. Q lines set the raw position only; they never create
                    // points or change outpunchon.
                    string temppos = data[i].Replace("Q", "");
                    temppos = temppos.Replace("q", "");

                    string[] currpos = adtoCommon.StringHelper.SplitString(temppos, 'Y');
                    if (!IsNum(currpos[0].Substring(1))) return false;
                    if (!IsNum(currpos[1])) return false;
                    pointx = System.Convert.ToInt32(currpos[0].Substring(1));
                    pointy = System.Convert.ToInt32(currpos[1]);

                }
                else if (data[i].StartsWith("QX") &&
                (Regex.IsMatch(data[i], Code_QX_1) ||
                 Regex.IsMatch(data[i], Code_QX_2)))
                {
                    // QX with a single value sets only the raw X.
                    string temppos = data[i].Replace("Q", "");
                    temppos = temppos.Replace("q", "");

                    if (!IsNum(temppos.Substring(1))) return false;
                    pointx = System.Convert.ToInt32(temppos.Substring(1));
                }
                //QY
                else if (data[i].StartsWith("QY") &&
                     (Regex.IsMatch(data[i], Code_QY_1) ||
                      Regex.IsMatch(data[i], Code_QY_2)))
                {
                    // QY sets only the raw Y.
                    string temppos = data[i].Replace("Q", "");
                    temppos = temppos.Replace("q", "");

                    if (!IsNum(temppos.Substring(1))) return false;
                    pointy = System.Convert.ToInt32(temppos.Substring(1));
                }
                else if (data[i].StartsWith("M69") && Regex.IsMatch(data[i], Code_M69))
                {
                    // M69 去点
                    if (newposlist != null && newposlist.PosList.Count == 2 &&
                        Math.Abs(newposlist.PosList[0].Pos.X - newposlist.PosList[1].Pos.X) < 0.01 &&
                        (newposlist.PosList[0].Pos.Y < 0 || newposlist.PosList[1].Pos.Y < 0))
                    {
                        // The current path is emptied only when it has exactly two points whose X
                        // values are within 0.01 and at least one Y is below zero. For example,
                        // (12.0, -3.0) and (12.005, 40.0) are cleared, while (12.0, 3.0) and
                        // (12.0, 40.0) are kept. The empty path remains newposlist, so later
                        // points still go into it. If none do, it is removed at the next N or, in
                        // the last section, by the final cleanup.
                        newposlist.PosList.Clear();
                    }
                }
                // M0 //
                else if (data[i].StartsWith("M0") &&
                    (Regex.IsMatch(data[i], Code_M0) ||
                     Regex.IsMatch(data[i], Code_M00)))
                {
                    // M0/M00 stops reading and the remaining lines are ignored. The final cleanup
                    // and RecognizeIKnife still run, and the method returns true.
                    break;
                }
            }

            //过滤掉刀路最后一条是无效点的情况
            if (datasave != null && datasave.LocusList.Count > 0)
            {
                // Only the last section gets this stricter pass. Earlier sections were trimmed at
                // the following N line, which removes empty paths but keeps single-point ones.
                int LocusListCount = datasave.LocusList.Count - 1;
                for (int i = 0; i < datasave.LocusList[LocusListCount].PosList.Count; i++)
                {
                    // A path is removed if it has no points, or has one point still of type
                    // Locuspos. A one-point path whose point was made an ICutpos is kept. For
                    // example, an M14 followed directly by the end of input leaves a lone seed
                    // point, and that path is dropped here.
                    if (datasave.LocusList[LocusListCount].PosList[i].PosList.Count == 0 || (datasave.LocusList[LocusListCount].PosList[i].PosList.Count == 1 && datasave.LocusList[LocusListCount].PosList[i].PosList[0].Pointtype == PointType.Locuspos))
                    {
                        datasave.LocusList[LocusListCount].PosList.RemoveAt(i);
                        // Stepping i back makes the path that shifts into slot i get checked too.
                        i--;
                    }
                }
                // As in the cleanup at N lines, here a section is dropped only when it has
                // neither paths nor punch positions.
                if (datasave.LocusList[LocusListCount].PosList.Count == 0 &&
                    datasave.LocusList[LocusListCount].PolePosList.Count == 0)
                    datasave.LocusList.Remove(datasave.LocusList[LocusListCount]);
            }
            // Runs only after a complete parse, on the trimmed datasave, just before success is
            // reported.
            RecognizeIKnife(datasave);
            // True means every line was read or reading stopped at M0. A result with no sections
            // at all still returns true, while a false return can leave partial sections in
            // datasave.
            return true;
        }
    }
}
