/*
 * Parses a DXF text file into a OneCutData made of pieces (OneLocus), each holding cut paths, pen
 * strokes, notches and punch points, with every coordinate multiplied by CutParaList.DXFScale.
 * Read and ReadPGMDXF walk the file as group-code/value pairs through readTwoLine and hand each
 * entity of the kinds AllElement.Polyline, Line, Point and Text to a helper chosen by its layer
 * value; the helper consumes pairs until that entity ends. TEXT content is turned into pen strokes
 * built from glyphs in ZiFuKu. The readers and helpers share static state: the result in onedata,
 * a pair counter, and a one-pair pushback that ReadPointJKou fills and readTwoLine drains. Calls
 * must not overlap, since each read resets that state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using AdToModbus;

namespace CutControl
{
    public class DXF_ASTM
    {
        /// <summary>
        /// Static, so it is shared by every caller; Read and ReadPGMDXF both clear it before
        /// parsing, so its contents are dropped at the start of each read.
        /// </summary>
        public static List<DXF_ASTM_Locus> Locus = new List<DXF_ASTM_Locus>();
        /// <summary>
        /// Counts the complete pairs pulled from the stream since the last reset in Read or
        /// ReadPGMDXF. A pair replayed from the pushback is not counted a second time.
        /// </summary>
        private static int readIndex = 0;
        /// <summary>
        /// A pair handed back by a helper that read one pair past its entity. readTwoLine returns
        /// it before reading the stream again.
        /// </summary>
        private static string pendingCode = null;
        /// <summary>
        /// The stored value is already lower-cased and stripped of spaces, because readTwoLine
        /// returns it as is without normalising it again.
        /// </summary>
        private static string pendingValue = null;
        /// <summary>
        /// The OneCutData under construction. It is static so NewLocusAtSeqend can append pieces to
        /// it without a parameter; each reader replaces it on entry and returns it at the end.
        /// </summary>
        private static OneCutData onedata;
        public void Init()
        {
        }
        /// <summary>
        /// Reads one DXF pair: a group-code line into curCon and a value line into nextCon, both
        /// with every space removed and lower-cased, so "  10" becomes "10" and "SEQEND" becomes
        /// "seqend". Returns false when either line hits end of stream, leaving the one that hit it
        /// null, so callers stop on false rather than use the pair.
        /// </summary>
        private static bool readTwoLine(ref string curCon, ref string nextCon, StreamReader Rr)
        {
            // A pushed-back pair is served first and then cleared, so it is returned exactly once
            // and the stream is not touched on this call.
            if (pendingCode != null)
            {
                curCon = pendingCode;
                nextCon = pendingValue;
                pendingCode = null;
                pendingValue = null;
                return true;
            }
            // Lines are consumed strictly two at a time; a file with an odd number of lines ends
            // with false when the last code line has no value after it.
            curCon = Rr.ReadLine();
            if (curCon == null)
            {
                return false;
            }
            // Removing every space, not just trimming, also strips spaces inside values such as
            // TEXT content, and lower-casing lets every later comparison against lower-case
            // literals like "seqend" and "vertex" work whatever case the file uses.
            curCon = curCon.Replace(" ", "");
            curCon = curCon.ToLower();
            nextCon = Rr.ReadLine();
            if (nextCon == null)
            {
                return false;
            }
            nextCon = nextCon.Replace(" ", "");
            nextCon = nextCon.ToLower();
            // Counted only after both lines were read, so a pair cut off by end of stream does not
            // count.
            readIndex++;
            return true;
        }

        /// <summary>
        /// 类AST的dxf格式文档
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="olddata"></param>
        /// <returns></returns>
        public static OneCutData Read(String filepath, ref OneCutData olddata)
        {
            // Read takes each piece from a block: a "0"/"block" pair opens a new OneLocus and
            // "0"/"endblk" stops entities from being taken until the next block. The scale is read
            // once here, so changing CutParaList.DXFScale during parsing does not affect this
            // file.
            double scale = CutParaList.DXFScale;
            // The caller's olddata reference is replaced by a new object, so any instance it held
            // before is left untouched; the new one is only filled at the end through
            // FileReader.copy.
            olddata = new OneCutData();//记录上刀数据，方便开启刀片探测时，能找到上刀点，从而求出探刀偏移

            // These resets are needed because onedata, readIndex and Locus are static and still
            // hold whatever the previous read left in them.
            onedata = new OneCutData();
            readIndex = 0;
            DXF_ASTM.Locus.Clear();
            // A missing file is not an error: parsing is skipped and the empty onedata still goes
            // through DealJKou_Dxf and copy, so the caller gets an empty result.
            if (File.Exists(filepath))
            {
                // FileMode.Open throws if the file is gone or cannot be opened after the Exists
                // check; that exception propagates to the caller.
                FileStream fs1 = new FileStream(filepath, FileMode.Open);
                // Encoding.Default decodes with the platform's default encoding, so how non-ASCII
                // text content is read depends on the system running the parse.
                StreamReader Rr1 = new StreamReader(fs1, Encoding.Default);
                String curCon = "";
                String nextCon = "";

                // Placeholder piece outside onedata.LocusList: entities met before the first
                // "0"/"block" pair are stored in it and so never reach the result. The other
                // objects below are placeholders that each entity case replaces before filling.
                OneLocus oneLocus = new OneLocus();
                OnePosList onePosList = new OnePosList();
                LocusPos onelocuspos = new LocusPos();
                LocusPos onelocuspos1 = new LocusPos();
                PunchPos onepunchpos = new PunchPos();
                JKouPos onejkoupos = new JKouPos();
                OnePartPen onepartPen = new OnePartPen();
                PenPos onepenpos = new PenPos();
                PenPos onepenpos1 = new PenPos();

                // Starts true, so entities before the first block are still parsed into the
                // placeholder. It goes false at endblk and true again at the next block; while it
                // is false every entity branch is skipped and the main loop passes over their
                // pairs one by one.
                bool isreadLayer = true;
                bool isClosed = false;
                bool isSeqend = false, isEndblk = false;
                // The markers are lower-case because readTwoLine lower-cases every value before
                // comparison.
                string seqend = "seqend";
                string endblk = "endblk";
                string block = "block";
                #region 以DXF2000为基础，修改部分
                // Each pass reads one pair and reacts only when the code is "0" (an entity or
                // block marker); every other pair, including the remainder of an entity whose
                // layer has no handler, is skipped here one at a time. The loop ends at end of
                // file or when an entity's next pair is not a layer.
                while (true)
                {
                    if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                        break;
                    //开始块
                    if (curCon == "0" && nextCon == block)
                    {
                        // SerialNum is the 1-based position in LocusList, e.g. the third block
                        // gives SerialNum 3. The block check sits outside the else-if chain below,
                        // but a "block" value matches none of those branches, so nothing else runs
                        // for this pair.
                        oneLocus = new OneLocus();
                        onedata.LocusList.Add(oneLocus);
                        oneLocus.SerialNum = onedata.LocusList.Count;
                        isreadLayer = true;
                    }
                    //结束块
                    if (curCon == "0" && nextCon == endblk)
                    {
                        // Entities after endblk and before the next block, such as those in a
                        // later entities section, are ignored, because every entity branch below
                        // also requires isreadLayer.
                        isreadLayer = false;
                    }
                    else if (curCon == "0" && nextCon == AllElement.Polyline && isreadLayer)
                    {
                        // The pair right after the entity type must be the layer (code 8). Any
                        // other code breaks out of the main loop, ending the parse of the rest of
                        // the file, not just this entity.
                        if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                            break;
                        //图层
                        if (curCon != "8")
                            break;
                        isEndblk = false;
                        // The layer value picks the handler. A layer not listed reads nothing
                        // here, and that entity's remaining pairs are then skipped by the main
                        // loop until the next "0" pair.
                        switch (nextCon)
                        {
                            case "1"://主刀路
                                // Main cut path: each vertex becomes a LocusPos in a new
                                // OnePosList attached to the current piece, and a closed polyline
                                // gets its first point again at the end.
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                isClosed = false;
                                ReadPolylinePos(Rr1, scale, onePosList, ref isClosed, out isSeqend, out isEndblk);
                                break;
                            case "83":
                            case "81":
                            case "80":
                            case "4":
                                // This OnePosList is scratch space and is never attached to the
                                // piece; only the notch that AddPolylineJKou derives from its
                                // points is kept.
                                onePosList = new OnePosList();
                                // isClosed is reset here, so only this polyline's code 70 decides
                                // whether the first point is appended again, which changes the
                                // point count AddPolylineJKou sees.
                                isClosed = false;
                                ReadPolylinePos(Rr1, scale, onePosList, ref isClosed, out isSeqend, out isEndblk);
                                AddPolylineJKou(oneLocus, onePosList);
                                break;
                            case "8"://内部线
                                // The pen is built and filled even when the flag is off, so the
                                // entity's pairs are still consumed and the stream stays aligned;
                                // the pen is just not attached to the piece. The same holds for
                                // every flag-gated pen below.
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_NeiBuXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                isClosed = false;
                                ReadPolylinePen(Rr1, scale, onepartPen, ref isClosed, out isSeqend, out isEndblk);
                                break;
                            case "11"://角钢的辅助线——新定义
                                // Layer 11 is read exactly like the main path and goes into the
                                // same PosList, with nothing here marking it differently.
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                isClosed = false;
                                ReadPolylinePos(Rr1, scale, onePosList, ref isClosed, out isSeqend, out isEndblk);
                                break;
                            case "14"://风刃刀路
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_FengRenXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                isClosed = false;
                                ReadPolylinePen(Rr1, scale, onepartPen, ref isClosed, out isSeqend, out isEndblk);
                                break;
                            default:
                                break;
                        }
                        // A helper that met endblk before its own terminator has already consumed
                        // that pair, so the main loop never sees it; this carries it over to
                        // isreadLayer instead.
                        if (isEndblk)
                            isreadLayer = false;
                    }
                    else if (curCon == "0" && nextCon == AllElement.Line && isreadLayer)
                    {
                        // LINE entities follow the same rule as polylines: if the next pair is not
                        // code 8, the whole parse stops.
                        if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                            break;
                        if (curCon != "8")
                            break;
                        // Set only by the notch layers; it stays false for all others, so the
                        // block after the switch adds a notch only when ReadLineJKou reached the
                        // end Y (code 21).
                        bool isJkouOk = false;
                        isEndblk = false;
                        switch (nextCon)
                        {
                            case "1":
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                // A LINE becomes a two-point path. Both LocusPos objects are
                                // attached before reading, so the path is kept even if reading
                                // stops early, with LocusPos's initial values for anything the
                                // file omitted.
                                onelocuspos = new LocusPos();
                                onePosList.PosList.Add(onelocuspos);
                                onelocuspos1 = new LocusPos();
                                onePosList.PosList.Add(onelocuspos1);
                                ReadLinePos(Rr1, scale, onelocuspos, onelocuspos1, out isSeqend, out isEndblk);
                                break;
                            case "83":
                            case "81":
                            case "80":
                            case "4":
                                // The notch is attached only after ReadLineJKou returns true, so a
                                // LINE cut off by seqend, endblk or end of file leaves no notch.
                                onejkoupos = new JKouPos();
                                isJkouOk = ReadLineJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk);
                                break;
                            case "5":
                                onepartPen = new OnePartPen();
                                // Each pen layer (5, 6, 7, 8 and 14) is checked against its own
                                // read flag; both PenPos objects are attached before reading, so
                                // the pen always has exactly two points.
                                if (CutParaList.DXF_Text_FangMaXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                break;
                            case "6":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_DuiChenXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                break;
                            case "7":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_JingWeiXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                break;
                            case "8":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_NeiBuXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                break;
                            case "11"://角钢的辅助线——新定义
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                onelocuspos = new LocusPos();
                                onePosList.PosList.Add(onelocuspos);
                                onelocuspos1 = new LocusPos();
                                onePosList.PosList.Add(onelocuspos1);
                                ReadLinePos(Rr1, scale, onelocuspos, onelocuspos1, out isSeqend, out isEndblk);
                                break;
                            case "14"://风刃刀路
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_FengRenXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                break;
                            default:
                                break;
                        }
                        if (isJkouOk)
                        {
                            // Depth and angle are derived from the line's two ends by
                            // FileReader.Dis and FileReader.CalAbsAngle, and width is set to 0
                            // because a LINE carries no width code here.
                            onejkoupos.Depth_Dxf = FileReader.Dis(onejkoupos.Pos.X, onejkoupos.Pos.Y, onejkoupos.PosEnd.X, onejkoupos.PosEnd.Y);
                            onejkoupos.Angle = FileReader.CalAbsAngle(onejkoupos.Pos.X, onejkoupos.Pos.Y, onejkoupos.PosEnd.X, onejkoupos.PosEnd.Y);
                            onejkoupos.Width_Dxf = 0;
                            oneLocus.JKouList.Add(onejkoupos);
                        }
                        if (isEndblk)
                            isreadLayer = false;
                    }
                    else if (curCon == "0" && nextCon == AllElement.Point && isreadLayer)
                    {
                        // POINT entities also require code 8 as their next pair, or the parse
                        // stops.
                        if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                            break;
                        if (curCon != "8")
                            break;
                        bool isJkouOk = false;
                        isEndblk = false;
                        switch (nextCon)
                        {
                            // On layer 4 a point notch is kept only if its angle (code 50) was
                            // read or the next entity began. On layers 80, 83 and 81 the notch is added first and stays
                            // even if reading fails; its end point is computed only on success.
                            case "4":
                                onejkoupos = new JKouPos();
                                isJkouOk = ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk);
                                if (isJkouOk)
                                {
                                    // SetJKouPosEnd needs Depth_Dxf and Angle, so it runs only
                                    // after ReadPointJKou returns; when it returned because the
                                    // next entity began, Angle keeps whatever JKouPos started
                                    // with.
                                    SetJKouPosEnd(onejkoupos);
                                    oneLocus.JKouList.Add(onejkoupos);
                                }
                                break;
                            case "80":
                                onejkoupos = new JKouPos();
                                oneLocus.JKouList.Add(onejkoupos);
                                if (ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk))
                                    SetJKouPosEnd(onejkoupos);
                                break;
                            case "83":
                                onejkoupos = new JKouPos();
                                oneLocus.JKouList.Add(onejkoupos);
                                if (ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk))
                                    SetJKouPosEnd(onejkoupos);
                                break;
                            case "81":
                                onejkoupos = new JKouPos();
                                oneLocus.JKouList.Add(onejkoupos);
                                if (ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk))
                                    SetJKouPosEnd(onejkoupos);
                                break;
                            case "13":
                                // The punch point is attached before reading and ReadPointPunch
                                // stops after code 20, so X and Y are filled only if both come
                                // before that point in the entity.
                                onepunchpos = new PunchPos();
                                oneLocus.PolePosList.Add(onepunchpos);
                                ReadPointPunch(Rr1, scale, onepunchpos, out isSeqend, out isEndblk);
                                break;
                            default:
                                break;
                        }
                        if (isEndblk)
                            isreadLayer = false;
                    }
                    else if (curCon == "0" && nextCon == AllElement.Text && isreadLayer)
                    {
                        // Unlike other entities, TEXT gets no layer check: every text entity
                        // inside a block is read whatever its layer. The pair loop stops at code
                        // 1, so position, height and angle are used only if they appear before the
                        // content pair.
                        bool isOk = false;
                        // Defaults used when the entity omits a code: position (0, 0), height 1,
                        // angle 1 degree and code51 1. Position and height are scaled; angle and
                        // code51 are not.
                        double X = 0, Y = 0, textHeight = 1, textAngle = 1, code51 = 1;
                        while (true)
                        {
                            if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                                break;
                            // The terminator is consumed here, so endblk must also switch off
                            // layer reading in this branch; the main loop will not see that pair.
                            if (curCon == "0" && nextCon == seqend)//图层结束
                                break;
                            if (curCon == "0" && nextCon == endblk)
                            {
                                isreadLayer = false;
                                break;
                            }
                            if (curCon == "10")
                                X = scale * Convert.ToDouble(nextCon);
                            if (curCon == "20")
                                Y = scale * Convert.ToDouble(nextCon);
                            if (curCon == "40")
                                textHeight = scale * Convert.ToDouble(nextCon);
                            if (curCon == "50")
                                textAngle = Convert.ToDouble(nextCon);
                            if (curCon == "51")
                                code51 = Convert.ToDouble(nextCon);
                            if (curCon == "1")//内容
                            {
                                // The content has been lower-cased and stripped of spaces by
                                // readTwoLine, so a DxfName prefix matches only if it is in that
                                // same form. The first prefix that matches with its read flag on
                                // takes the text; the part after the prefix becomes Name, e.g. a
                                // prefix of length 3 on a 7-character value leaves 4 characters.
                                if (nextCon.StartsWith(oneLocus.Text_Size.DxfName) && CutParaList.DXF_Text_Size_Read)
                                {
                                    oneLocus.Text_Size.Name = nextCon.Substring(oneLocus.Text_Size.DxfName.Length);
                                    oneLocus.Text_Size.isHasData = true;
                                    oneLocus.Text_Size.X = X;
                                    oneLocus.Text_Size.Y = Y;
                                    oneLocus.Text_Size.FontHeight = textHeight;
                                    oneLocus.Text_Size.FontAngle = textAngle;
                                    oneLocus.Text_Size.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_material.DxfName) && CutParaList.DXF_Text_Material_Read)
                                {
                                    oneLocus.Text_material.Name = nextCon.Substring(oneLocus.Text_material.DxfName.Length);
                                    oneLocus.Text_material.isHasData = true;
                                    oneLocus.Text_material.X = X;
                                    oneLocus.Text_material.Y = Y;
                                    oneLocus.Text_material.FontHeight = textHeight;
                                    oneLocus.Text_material.FontAngle = textAngle;
                                    oneLocus.Text_material.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_PieceName.DxfName) && CutParaList.DXF_Text_PieceName_Read)
                                {
                                    oneLocus.Text_PieceName.Name = nextCon.Substring(oneLocus.Text_PieceName.DxfName.Length);
                                    oneLocus.Text_PieceName.isHasData = true;
                                    oneLocus.Text_PieceName.X = X;
                                    oneLocus.Text_PieceName.Y = Y;
                                    oneLocus.Text_PieceName.FontHeight = textHeight;
                                    oneLocus.Text_PieceName.FontAngle = textAngle;
                                    oneLocus.Text_PieceName.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_Quantity.DxfName) && CutParaList.DXF_Text_Quantity_Read)
                                {
                                    oneLocus.Text_Quantity.Name = nextCon.Substring(oneLocus.Text_Quantity.DxfName.Length);
                                    oneLocus.Text_Quantity.isHasData = true;
                                    oneLocus.Text_Quantity.X = X;
                                    oneLocus.Text_Quantity.Y = Y;
                                    oneLocus.Text_Quantity.FontHeight = textHeight;
                                    oneLocus.Text_Quantity.FontAngle = textAngle;
                                    oneLocus.Text_Quantity.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_StyleName.DxfName) && CutParaList.DXF_Text_StyleName_Read)
                                {
                                    oneLocus.Text_StyleName.Name = nextCon.Substring(oneLocus.Text_StyleName.DxfName.Length);
                                    oneLocus.Text_StyleName.isHasData = true;
                                    oneLocus.Text_StyleName.X = X;
                                    oneLocus.Text_StyleName.Y = Y;
                                    oneLocus.Text_StyleName.FontHeight = textHeight;
                                    oneLocus.Text_StyleName.FontAngle = textAngle;
                                    oneLocus.Text_StyleName.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_Annotation.DxfName) && CutParaList.DXF_Text_Annotation_Read)
                                {
                                    oneLocus.Text_Annotation.Name = nextCon.Substring(oneLocus.Text_Annotation.DxfName.Length);
                                    oneLocus.Text_Annotation.isHasData = true;
                                    oneLocus.Text_Annotation.X = X;
                                    oneLocus.Text_Annotation.Y = Y;
                                    oneLocus.Text_Annotation.FontHeight = textHeight;
                                    oneLocus.Text_Annotation.FontAngle = textAngle;
                                    oneLocus.Text_Annotation.code51 = code51;
                                }
                                else { }
                                // isOk is set for any content, matched or not, so a TEXT always
                                // ends at its code 1 pair; unmatched content simply draws nothing.
                                isOk = true;
                            }
                            if (isOk)
                            {
                                #region 尺寸信息点实体化
                                // Turns the stored text into pen strokes: each character is looked
                                // up in ZiFuKu.ZiFuList, its stroke points are scaled, shifted by
                                // the cursor havX, rotated by FontAngle about the text origin and
                                // moved to the insertion point. Clearing isHasData first means a
                                // text is drawn once; a later TEXT filling another field draws
                                // only that one.
                                if (oneLocus.Text_Size.isHasData)
                                {
                                    oneLocus.Text_Size.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_Size.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            // Only the first glyph whose code equals the character
                                            // is used (see the break below). A character with no
                                            // glyph adds nothing and does not advance havX, so the
                                            // next character takes its place.
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_Size.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    // A stroke point with isDown false lifts the pen: it
                                                    // starts a new OnePartPen and becomes that stroke's
                                                    // first point. Points with isDown true are appended
                                                    // to the most recently started pen.
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Size;
                                                    }
                                                    Point p = new Point();

                                                    // The glyph is scaled so its larger side equals the
                                                    // font height, e.g. FontHeight 10 with width 4 and
                                                    // height 8 gives KuanBiAnLi 10 / 8 = 1.25. If the
                                                    // larger side is 0, the ratio stays 1.
                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_Size.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    // Subtracting minx and miny puts the glyph's
                                                    // lower-left corner at the cursor, e.g. stroke point
                                                    // (3, 5) in a glyph with minx 1, miny 1, ratio 1.25
                                                    // and havX 6 lands at (8.5, 5).
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_Size.FontAngle, 0, 0, ref p);

                                                    // Rotation about (0, 0) happens before the insertion
                                                    // point is added, so the whole string turns about
                                                    // its own start; with FontAngle 90 the point (8.5,
                                                    // 5) becomes about (-5, 8.5) before translation.
                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_Size.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_Size.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                // The cursor advances by the scaled glyph width plus
                                                // a fixed gap of 1 output unit, which does not grow
                                                // with font height; e.g. width 4 with ratio 1.25
                                                // advances havX by 6.
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 材质信息点实体化
                                // Material text is drawn the same way with pens tagged Material.
                                // Each text kind keeps its own field on the piece, so a later
                                // material TEXT overwrites only the material entry.
                                if (oneLocus.Text_material.isHasData)
                                {
                                    oneLocus.Text_material.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_material.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_material.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Material;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_material.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_material.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_material.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_material.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 零件名称信息点实体化
                                // Piece-name pens are attached to PenPList without the
                                // DXF_Text_NeiBuXian_Read check; only the per-kind flag tested at
                                // the code 1 pair controls whether text is drawn.
                                if (oneLocus.Text_PieceName.isHasData)
                                {
                                    oneLocus.Text_PieceName.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_PieceName.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_PieceName.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.PieceName;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_PieceName.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_PieceName.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_PieceName.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_PieceName.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 数量信息点实体化
                                // Quantity text uses the font height as its only size; code51,
                                // though stored on the field, plays no part in the stroke geometry
                                // here.
                                if (oneLocus.Text_Quantity.isHasData)
                                {
                                    oneLocus.Text_Quantity.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_Quantity.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_Quantity.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Quantity;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_Quantity.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_Quantity.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_Quantity.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_Quantity.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 零件模版名称信息点实体化
                                // Characters are compared as one-character strings with each
                                // glyph's code; since the content was lower-cased, a glyph whose
                                // code is an upper-case letter cannot match.
                                if (oneLocus.Text_StyleName.isHasData)
                                {
                                    oneLocus.Text_StyleName.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_StyleName.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_StyleName.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.StyleName;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_StyleName.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_StyleName.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_StyleName.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_StyleName.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 切割注释信息点实体化
                                // Annotation text had its spaces removed by readTwoLine, so words
                                // run together with only the 1-unit glyph gap between them.
                                if (oneLocus.Text_Annotation.isHasData)
                                {
                                    oneLocus.Text_Annotation.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_Annotation.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_Annotation.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Annotation;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_Annotation.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_Annotation.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_Annotation.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_Annotation.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion
                                // Leaves the TEXT loop after drawing; any pairs after code 1 in
                                // this entity are then skipped by the main loop.
                                break;
                            }
                        }
                    }
                }
                #endregion
                Rr1.Close();
                fs1.Close();
            }
            // DealJKou_Dxf runs before onedata is passed to FileReader.copy, so any change it
            // makes to the notches is already in place at that point.
            FileReader.DealJKou_Dxf(onedata);
            FileReader.copy(onedata, olddata);
            return onedata;
        }

        #region 读取PGMM层绘制的iDesign-PEP系统的DXF文件

        /// <summary>
        /// PGMM层绘制的iDesign-PEP系统的DXF文件
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="olddata"></param>
        /// <returns></returns>
        public static OneCutData ReadPGMDXF(String filepath, ref OneCutData olddata)
        {
            // ReadPGMDXF reads a file without relying on blocks: a piece starts at the
            // section-name pair "2"/"entities", and afterwards a seqend ending a polyline, or met
            // by any helper that calls NewLocusAtSeqend, closes the current piece and opens the
            // next. There is no isreadLayer gate, so entities are parsed wherever they occur.
            double scale = CutParaList.DXFScale;
            olddata = new OneCutData();//记录上刀数据，方便开启刀片探测时，能找到上刀点，从而求出探刀偏移
            onedata = new OneCutData();
            readIndex = 0;
            DXF_ASTM.Locus.Clear();
            if (File.Exists(filepath))
            {
                FileStream fs1 = new FileStream(filepath, FileMode.Open);
                StreamReader Rr1 = new StreamReader(fs1, Encoding.Default);
                String curCon = "";
                String nextCon = "";

                // Placeholder outside the result: entities before the "entities" pair land here
                // and are lost unless a seqend first opens a listed piece.
                OneLocus oneLocus = new OneLocus();
                OnePosList onePosList = new OnePosList();
                LocusPos onelocuspos = new LocusPos();
                LocusPos onelocuspos1 = new LocusPos();
                PunchPos onepunchpos = new PunchPos();
                JKouPos onejkoupos = new JKouPos();
                OnePartPen onepartPen = new OnePartPen();
                PenPos onepenpos = new PenPos();
                PenPos onepenpos1 = new PenPos();

                bool isClosed = false;
                bool isSeqend = false, isEndblk = false;
                string seqend = "seqend";
                string endblk = "endblk";
                string entities = "entities";
                #region 以DXF2000为基础，修改部分
                while (true)
                {
                    if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                        break;
                    //开始section
                    if (curCon == "2" && nextCon == entities)
                    {
                        // Opens a listed piece at each entities section start, in addition to the
                        // pieces that seqend pairs open.
                        oneLocus = new OneLocus();
                        onedata.LocusList.Add(oneLocus);
                        oneLocus.SerialNum = onedata.LocusList.Count;

                    }
                    else if (curCon == "0" && nextCon == AllElement.Polyline)
                    {
                        if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                            break;
                        //图层
                        if (curCon != "8")
                            break;
                        // No isEndblk handling follows this switch; an endblk consumed by a helper
                        // just ends that entity.
                        switch (nextCon)
                        {
                            case "1"://主刀路
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                isClosed = false;
                                ReadPolylinePos(Rr1, scale, onePosList, ref isClosed, out isSeqend, out isEndblk);
                                // For polylines seqend is the normal end of the entity, so each
                                // main-path polyline closes its piece and the next entity goes
                                // into a new OneLocus. The piece being closed is kept, since it
                                // now holds a path.
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            // Layer 3 is handled exactly as layer 8, as an inner-line pen.
                            case "3":
                            case "8"://内部线
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_NeiBuXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                isClosed = false;
                                ReadPolylinePen(Rr1, scale, onepartPen, ref isClosed, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            // Layer 11 polylines do not call NewLocusAtSeqend, so they stay in the
                            // current piece and the next entity joins that piece too.
                            case "11"://角钢的辅助线——新定义
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                isClosed = false;
                                ReadPolylinePos(Rr1, scale, onePosList, ref isClosed, out isSeqend, out isEndblk);
                                break;
                            case "14"://风刃刀路
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_FengRenXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                isClosed = false;
                                ReadPolylinePen(Rr1, scale, onepartPen, ref isClosed, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (curCon == "0" && nextCon == AllElement.Line)
                    {
                        if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                            break;
                        if (curCon != "8")
                            break;
                        bool isJkouOk = false;
                        switch (nextCon)
                        {
                            // ReadLinePos stops at code 21, so isSeqend is true only when a seqend
                            // pair comes before it; otherwise the line joins the current piece
                            // without starting a new one.
                            case "1"://主刀路（线）
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                onelocuspos = new LocusPos();
                                onePosList.PosList.Add(onelocuspos);
                                onelocuspos1 = new LocusPos();
                                onePosList.PosList.Add(onelocuspos1);
                                ReadLinePos(Rr1, scale, onelocuspos, onelocuspos1, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "83":
                            case "81":
                            case "80":
                            case "4":
                                onejkoupos = new JKouPos();
                                // isJkouOk and isSeqend are never both true, since ReadLineJKou
                                // returns true only at code 21; the notch added below therefore
                                // goes to the piece that was current while it was read.
                                isJkouOk = ReadLineJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "5":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_FangMaXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "6":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_JingWeiXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "7":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_JingWeiXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "8":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_NeiBuXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "11":
                                onePosList = new OnePosList();
                                oneLocus.PosList.Add(onePosList);
                                onelocuspos = new LocusPos();
                                onePosList.PosList.Add(onelocuspos);
                                onelocuspos1 = new LocusPos();
                                onePosList.PosList.Add(onelocuspos1);
                                ReadLinePos(Rr1, scale, onelocuspos, onelocuspos1, out isSeqend, out isEndblk);
                                break;
                            case "14":
                                onepartPen = new OnePartPen();
                                if (CutParaList.DXF_Text_FengRenXian_Read)
                                    oneLocus.PenPList.Add(onepartPen);
                                onepenpos = new PenPos();
                                onepartPen.PosList.Add(onepenpos);
                                onepenpos1 = new PenPos();
                                onepartPen.PosList.Add(onepenpos1);
                                ReadLinePen(Rr1, scale, onepenpos, onepenpos1, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            default:
                                break;
                        }
                        if (isJkouOk)
                        {
                            onejkoupos.Depth_Dxf = FileReader.Dis(onejkoupos.Pos.X, onejkoupos.Pos.Y, onejkoupos.PosEnd.X, onejkoupos.PosEnd.Y);
                            onejkoupos.Angle = FileReader.CalAbsAngle(onejkoupos.Pos.X, onejkoupos.Pos.Y, onejkoupos.PosEnd.X, onejkoupos.PosEnd.Y);
                            onejkoupos.Width_Dxf = 0;
                            oneLocus.JKouList.Add(onejkoupos);
                        }
                    }
                    else if (curCon == "0" && nextCon == AllElement.Point)
                    {
                        if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                            break;
                        if (curCon != "8")
                            break;
                        bool isJkouOk = false;
                        switch (nextCon)
                        {
                            case "4":
                                onejkoupos = new JKouPos();
                                isJkouOk = ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk);
                                // When isSeqend is true ReadPointJKou has returned false, so the
                                // new piece opened here receives no notch from this entity.
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                if (isJkouOk)
                                {
                                    SetJKouPosEnd(onejkoupos);
                                    oneLocus.JKouList.Add(onejkoupos);
                                }
                                break;
                            case "80":
                                onejkoupos = new JKouPos();
                                // Layers 80, 83 and 81 attach the notch before reading, so a notch
                                // whose reading ends at seqend stays with the piece being closed,
                                // and is removed with it if that piece has no cut path.
                                oneLocus.JKouList.Add(onejkoupos);
                                if (ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk))
                                    SetJKouPosEnd(onejkoupos);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "83":
                                onejkoupos = new JKouPos();
                                oneLocus.JKouList.Add(onejkoupos);
                                if (ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk))
                                    SetJKouPosEnd(onejkoupos);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "81":
                                onejkoupos = new JKouPos();
                                oneLocus.JKouList.Add(onejkoupos);
                                if (ReadPointJKou(Rr1, scale, onejkoupos, out isSeqend, out isEndblk))
                                    SetJKouPosEnd(onejkoupos);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            case "13":
                                onepunchpos = new PunchPos();
                                oneLocus.PolePosList.Add(onepunchpos);
                                ReadPointPunch(Rr1, scale, onepunchpos, out isSeqend, out isEndblk);
                                if (isSeqend)
                                    NewLocusAtSeqend(ref oneLocus);
                                break;
                            default:
                                break;
                        }

                    }
                    else if (curCon == "0" && nextCon == AllElement.Text)
                    {
                        // TEXT handling matches Read's, except that endblk only ends the text
                        // loop, as there is no layer-reading flag here.
                        bool isOk = false;
                        double X = 0, Y = 0, textHeight = 1, textAngle = 1, code51 = 1;
                        while (true)
                        {
                            if (!readTwoLine(ref curCon, ref nextCon, Rr1))
                                break;
                            if (curCon == "0" && nextCon == seqend)//图层结束
                                break;
                            if (curCon == "0" && nextCon == endblk)
                                break;
                            if (curCon == "10")
                                X = scale * Convert.ToDouble(nextCon);
                            if (curCon == "20")
                                Y = scale * Convert.ToDouble(nextCon);
                            if (curCon == "40")
                                textHeight = scale * Convert.ToDouble(nextCon);
                            if (curCon == "50")
                                textAngle = Convert.ToDouble(nextCon);
                            if (curCon == "51")
                                code51 = Convert.ToDouble(nextCon);
                            if (curCon == "1")//内容
                            {
                                // Text fields live on the current piece, so a TEXT after a
                                // polyline's seqend labels the newly opened piece, not the one
                                // just closed.
                                if (nextCon.StartsWith(oneLocus.Text_Size.DxfName) && CutParaList.DXF_Text_Size_Read)
                                {
                                    oneLocus.Text_Size.Name = nextCon.Substring(oneLocus.Text_Size.DxfName.Length);
                                    oneLocus.Text_Size.isHasData = true;
                                    oneLocus.Text_Size.X = X;
                                    oneLocus.Text_Size.Y = Y;
                                    oneLocus.Text_Size.FontHeight = textHeight;
                                    oneLocus.Text_Size.FontAngle = textAngle;
                                    oneLocus.Text_Size.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_material.DxfName) && CutParaList.DXF_Text_Material_Read)
                                {
                                    oneLocus.Text_material.Name = nextCon.Substring(oneLocus.Text_material.DxfName.Length);
                                    oneLocus.Text_material.isHasData = true;
                                    oneLocus.Text_material.X = X;
                                    oneLocus.Text_material.Y = Y;
                                    oneLocus.Text_material.FontHeight = textHeight;
                                    oneLocus.Text_material.FontAngle = textAngle;
                                    oneLocus.Text_material.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_PieceName.DxfName) && CutParaList.DXF_Text_PieceName_Read)
                                {
                                    oneLocus.Text_PieceName.Name = nextCon.Substring(oneLocus.Text_PieceName.DxfName.Length);
                                    oneLocus.Text_PieceName.isHasData = true;
                                    oneLocus.Text_PieceName.X = X;
                                    oneLocus.Text_PieceName.Y = Y;
                                    oneLocus.Text_PieceName.FontHeight = textHeight;
                                    oneLocus.Text_PieceName.FontAngle = textAngle;
                                    oneLocus.Text_PieceName.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_Quantity.DxfName) && CutParaList.DXF_Text_Quantity_Read)
                                {
                                    oneLocus.Text_Quantity.Name = nextCon.Substring(oneLocus.Text_Quantity.DxfName.Length);
                                    oneLocus.Text_Quantity.isHasData = true;
                                    oneLocus.Text_Quantity.X = X;
                                    oneLocus.Text_Quantity.Y = Y;
                                    oneLocus.Text_Quantity.FontHeight = textHeight;
                                    oneLocus.Text_Quantity.FontAngle = textAngle;
                                    oneLocus.Text_Quantity.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_StyleName.DxfName) && CutParaList.DXF_Text_StyleName_Read)
                                {
                                    oneLocus.Text_StyleName.Name = nextCon.Substring(oneLocus.Text_StyleName.DxfName.Length);
                                    oneLocus.Text_StyleName.isHasData = true;
                                    oneLocus.Text_StyleName.X = X;
                                    oneLocus.Text_StyleName.Y = Y;
                                    oneLocus.Text_StyleName.FontHeight = textHeight;
                                    oneLocus.Text_StyleName.FontAngle = textAngle;
                                    oneLocus.Text_StyleName.code51 = code51;
                                }
                                else if (nextCon.StartsWith(oneLocus.Text_Annotation.DxfName) && CutParaList.DXF_Text_Annotation_Read)
                                {
                                    oneLocus.Text_Annotation.Name = nextCon.Substring(oneLocus.Text_Annotation.DxfName.Length);
                                    oneLocus.Text_Annotation.isHasData = true;
                                    oneLocus.Text_Annotation.X = X;
                                    oneLocus.Text_Annotation.Y = Y;
                                    oneLocus.Text_Annotation.FontHeight = textHeight;
                                    oneLocus.Text_Annotation.FontAngle = textAngle;
                                    oneLocus.Text_Annotation.code51 = code51;
                                }
                                else { }
                                isOk = true;
                            }
                            if (isOk)
                            {
                                #region 尺寸信息点实体化
                                // Drawing works as in Read; the pens go to oneLocus, which here is
                                // whichever piece the last seqend opened.
                                if (oneLocus.Text_Size.isHasData)
                                {
                                    oneLocus.Text_Size.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_Size.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_Size.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Size;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_Size.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_Size.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_Size.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_Size.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                // e.g. with FontHeight 6 and glyphs 3 wide and 6
                                                // high, the ratio is 1 and each character advances
                                                // havX by 4, so a three-character text starts its
                                                // glyphs at 0, 4 and 8.
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 材质信息点实体化
                                if (oneLocus.Text_material.isHasData)
                                {
                                    oneLocus.Text_material.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_material.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_material.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Material;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_material.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_material.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_material.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_material.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 零件名称信息点实体化
                                if (oneLocus.Text_PieceName.isHasData)
                                {
                                    oneLocus.Text_PieceName.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_PieceName.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_PieceName.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.PieceName;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_PieceName.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_PieceName.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_PieceName.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_PieceName.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 数量信息点实体化
                                if (oneLocus.Text_Quantity.isHasData)
                                {
                                    oneLocus.Text_Quantity.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_Quantity.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_Quantity.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Quantity;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_Quantity.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_Quantity.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_Quantity.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_Quantity.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 零件模版名称信息点实体化
                                if (oneLocus.Text_StyleName.isHasData)
                                {
                                    oneLocus.Text_StyleName.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_StyleName.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_StyleName.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.StyleName;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_StyleName.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_StyleName.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_StyleName.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_StyleName.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region 切割注释信息点实体化
                                if (oneLocus.Text_Annotation.isHasData)
                                {
                                    oneLocus.Text_Annotation.isHasData = false;
                                    double havX = 0;
                                    for (int i = 0; i < oneLocus.Text_Annotation.Name.Length; i++)
                                    {
                                        for (int j = 0; j < ZiFuKu.ZiFuList.Count; j++)
                                        {
                                            if (ZiFuKu.ZiFuList[j].code == oneLocus.Text_Annotation.Name.ToCharArray()[i].ToString())
                                            {
                                                double KuanBiAnLi = 1;
                                                for (int k = 0; k < ZiFuKu.ZiFuList[j].ZiFuBiHuaList.Count; k++)
                                                {
                                                    if (!ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].isDown)
                                                    {
                                                        onepartPen = new OnePartPen();
                                                        oneLocus.PenPList.Add(onepartPen);
                                                        onepartPen.Type = NeiBuXianType.Annotation;
                                                    }
                                                    Point p = new Point();

                                                    double wh = ZiFuKu.ZiFuList[j].width > ZiFuKu.ZiFuList[j].height ? ZiFuKu.ZiFuList[j].width : ZiFuKu.ZiFuList[j].height;
                                                    if (wh != 0)
                                                        KuanBiAnLi = oneLocus.Text_Annotation.FontHeight / wh;
                                                    //字块左下角为起始原点(即，所有点都要加上去宽度和高度)
                                                    p.X = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].x - ZiFuKu.ZiFuList[j].minx) * KuanBiAnLi + havX;
                                                    p.Y = (ZiFuKu.ZiFuList[j].ZiFuBiHuaList[k].y - ZiFuKu.ZiFuList[j].miny) * KuanBiAnLi;
                                                    //到这来，p已经是按照字符左下角为原点的x,y值了
                                                    RotatePos(oneLocus.Text_Annotation.FontAngle, 0, 0, ref p);

                                                    onepenpos = new PenPos();
                                                    onepenpos.Pos.X = oneLocus.Text_Annotation.X + p.X;
                                                    onepenpos.Pos.Y = oneLocus.Text_Annotation.Y + p.Y;
                                                    onepartPen.PosList.Add(onepenpos);
                                                }
                                                havX += ZiFuKu.ZiFuList[j].width * KuanBiAnLi + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion
                                // Ends the TEXT loop; the main loop resumes with the next pair
                                // from the stream.
                                break;
                            }
                        }
                    }
                }
                #endregion
                Rr1.Close();
                fs1.Close();
            }
            // The finishing steps match Read. The list may end with an empty piece opened by the
            // last seqend, because empty pieces are removed only on the next NewLocusAtSeqend
            // call.
            FileReader.DealJKou_Dxf(onedata);
            FileReader.copy(onedata, olddata);
            return onedata;
        }

        #endregion

        #region 图元读取
        /// <summary>
        /// 读取多段线的顶点到刀路点列表，闭合时补上起点
        /// </summary>
        private static void ReadPolylinePos(StreamReader Rr, double scale, OnePosList posList, ref bool isClosed, out bool isSeqend, out bool isEndblk)
        {
            // Consumes pairs from just after the layer pair through the polyline's seqend (or
            // endblk, or end of file), so the main loop resumes after the whole entity, vertices
            // included. isClosed is in-out: the caller's value stands unless a code 70 pair
            // appears.
            isSeqend = false;
            isEndblk = false;
            string curCon = "";
            string nextCon = "";
            LocusPos onelocuspos;
            while (true)
            {
                if (!readTwoLine(ref curCon, ref nextCon, Rr))
                    break;
                if (curCon == "0" && nextCon == "seqend")
                {
                    isSeqend = true;
                    break;
                }
                if (curCon == "0" && nextCon == "endblk")
                {
                    isEndblk = true;
                    break;
                }
                // Any code 70 value other than the string "0" marks the polyline closed, e.g. "1".
                // The outer loop also sees a vertex's pairs after its code 20, so a code 70 there
                // overwrites this; the last code 70 read decides.
                if (curCon == "70")
                    isClosed = nextCon != "0";
                // Each vertex's LocusPos is attached before its coordinates are read; the inner
                // loop fills X from code 10 and stops at code 20, so a vertex is complete once its
                // Y is read.
                if (curCon == "0" && nextCon == "vertex")
                {
                    onelocuspos = new LocusPos();
                    posList.PosList.Add(onelocuspos);
                    while (true)
                    {
                        if (!readTwoLine(ref curCon, ref nextCon, Rr))
                            break;
                        if (curCon == "10")
                            onelocuspos.Pos.X = scale * Convert.ToDouble(nextCon, System.Globalization.CultureInfo.InvariantCulture);
                        if (curCon == "20")
                        {
                            onelocuspos.Pos.Y = scale * Convert.ToDouble(nextCon, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                        if (curCon == "0" && nextCon == "seqend")
                            break;
                        if (curCon == "0" && nextCon == "endblk")
                        {
                            isEndblk = true;
                            break;
                        }
                    }
                }
            }
            // Closing appends a copy of the first point, e.g. a closed square with 4 vertices
            // yields 5 points ending where it began; an empty polyline gets nothing appended.
            if (isClosed && posList.PosList.Count > 0)
            {
                onelocuspos = new LocusPos();
                onelocuspos.Pos.X = posList.PosList[0].Pos.X;
                onelocuspos.Pos.Y = posList.PosList[0].Pos.Y;
                posList.PosList.Add(onelocuspos);
            }
        }

        /// <summary>
        /// 读取多段线的顶点到画笔点列表，闭合时补上起点
        /// </summary>
        private static void ReadPolylinePen(StreamReader Rr, double scale, OnePartPen partPen, ref bool isClosed, out bool isSeqend, out bool isEndblk)
        {
            // Same pair walk as ReadPolylinePos, including the code 70 and vertex handling, but
            // each vertex becomes a PenPos in the pen's PosList, so paths and pens read from
            // polylines are built alike.
            isSeqend = false;
            isEndblk = false;
            string curCon = "";
            string nextCon = "";
            PenPos onepenpos;
            while (true)
            {
                if (!readTwoLine(ref curCon, ref nextCon, Rr))
                    break;
                if (curCon == "0" && nextCon == "seqend")
                {
                    isSeqend = true;
                    break;
                }
                if (curCon == "0" && nextCon == "endblk")
                {
                    isEndblk = true;
                    break;
                }
                if (curCon == "70")
                    isClosed = nextCon != "0";
                if (curCon == "0" && nextCon == "vertex")
                {
                    onepenpos = new PenPos();
                    partPen.PosList.Add(onepenpos);
                    while (true)
                    {
                        if (!readTwoLine(ref curCon, ref nextCon, Rr))
                            break;
                        if (curCon == "10")
                            onepenpos.Pos.X = scale * Convert.ToDouble(nextCon, System.Globalization.CultureInfo.InvariantCulture);
                        if (curCon == "20")
                        {
                            onepenpos.Pos.Y = scale * Convert.ToDouble(nextCon, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                        if (curCon == "0" && nextCon == "seqend")
                            break;
                        if (curCon == "0" && nextCon == "endblk")
                        {
                            isEndblk = true;
                            break;
                        }
                    }
                }
            }
            // As for paths, a closed pen repeats its first point at the end, e.g. 3 vertices
            // become 4 points.
            if (isClosed && partPen.PosList.Count > 0)
            {
                onepenpos = new PenPos();
                onepenpos.Pos.X = partPen.PosList[0].Pos.X;
                onepenpos.Pos.Y = partPen.PosList[0].Pos.Y;
                partPen.PosList.Add(onepenpos);
            }
        }

        /// <summary>
        /// 由多段线的点求剪口（2、3、4个点）
        /// </summary>
        private static void AddPolylineJKou(OneLocus oneLocus, OnePosList posList)
        {
            // Builds a notch from the point count after any closing point was appended: 2 points
            // give a straight notch from the first to the second; 3 give a V from the midpoint of
            // the outer two to the tip; 4 give a slot from the midpoint of first and last to the
            // midpoint of the middle two. Any other count adds nothing.
            int count = posList.PosList.Count;
            if (count < 2 || count > 4)
                return;
            JKouPos onejkoupos = new JKouPos();
            if (count == 2)
            {
                onejkoupos.Pos.X = posList.PosList[0].Pos.X;
                onejkoupos.Pos.Y = posList.PosList[0].Pos.Y;
                onejkoupos.PosEnd.X = posList.PosList[1].Pos.X;
                onejkoupos.PosEnd.Y = posList.PosList[1].Pos.Y;
            }
            else if (count == 3)
            {
                // e.g. points (0, 0), (1, 5), (2, 0) give start (1, 0) and end (1, 5).
                onejkoupos.Pos.X = (posList.PosList[0].Pos.X + posList.PosList[2].Pos.X) / 2;
                onejkoupos.Pos.Y = (posList.PosList[0].Pos.Y + posList.PosList[2].Pos.Y) / 2;
                onejkoupos.PosEnd.X = posList.PosList[1].Pos.X;
                onejkoupos.PosEnd.Y = posList.PosList[1].Pos.Y;
            }
            else
            {
                // e.g. points (0, 0), (0, 4), (2, 4), (2, 0) give start (0, 2) from the first and
                // last and end (2, 4)... midpoint of (0, 4) and (2, 4), which is (1, 4), with
                // start (1, 0).
                onejkoupos.Pos.X = (posList.PosList[0].Pos.X + posList.PosList[3].Pos.X) / 2;
                onejkoupos.Pos.Y = (posList.PosList[0].Pos.Y + posList.PosList[3].Pos.Y) / 2;
                onejkoupos.PosEnd.X = (posList.PosList[1].Pos.X + posList.PosList[2].Pos.X) / 2;
                onejkoupos.PosEnd.Y = (posList.PosList[1].Pos.Y + posList.PosList[2].Pos.Y) / 2;
            }
            // Depth and angle come from FileReader helpers applied to start and end, width is
            // fixed at 0, and the notch goes straight into the piece's JKouList.
            onejkoupos.Depth_Dxf = FileReader.Dis(onejkoupos.Pos.X, onejkoupos.Pos.Y, onejkoupos.PosEnd.X, onejkoupos.PosEnd.Y);
            onejkoupos.Angle = FileReader.CalAbsAngle(onejkoupos.Pos.X, onejkoupos.Pos.Y, onejkoupos.PosEnd.X, onejkoupos.PosEnd.Y);
            onejkoupos.Width_Dxf = 0;
            oneLocus.JKouList.Add(onejkoupos);
        }

        /// <summary>
        /// 读取直线的起点和终点（刀路点）
        /// </summary>
        private static void ReadLinePos(StreamReader Rr, double scale, LocusPos startPos, LocusPos endPos, out bool isSeqend, out bool isEndblk)
        {
            // Reads a LINE's start (codes 10, 20) and end (codes 11, 21) into the given objects
            // and stops right after code 21, so pairs after it, such as code 31, are left for the
            // main loop to skip.
            isSeqend = false;
            isEndblk = false;
            string curCon = "";
            string nextCon = "";
            while (true)
            {
                if (!readTwoLine(ref curCon, ref nextCon, Rr))
                    break;
                if (curCon == "0" && nextCon == "seqend")
                {
                    isSeqend = true;
                    break;
                }
                if (curCon == "0" && nextCon == "endblk")
                {
                    isEndblk = true;
                    break;
                }
                if (curCon == "10")
                    startPos.Pos.X = scale * Convert.ToDouble(nextCon);
                if (curCon == "20")
                    startPos.Pos.Y = scale * Convert.ToDouble(nextCon);
                if (curCon == "11")
                    endPos.Pos.X = scale * Convert.ToDouble(nextCon);
                // Stopping here means values written after code 21 are never stored; the order 10,
                // 20, 11, 21 fills all four fields.
                if (curCon == "21")
                {
                    endPos.Pos.Y = scale * Convert.ToDouble(nextCon);
                    break;
                }
            }
        }

        /// <summary>
        /// 读取直线的起点和终点（画笔点）
        /// </summary>
        private static void ReadLinePen(StreamReader Rr, double scale, PenPos startPos, PenPos endPos, out bool isSeqend, out bool isEndblk)
        {
            // Same as ReadLinePos but fills PenPos objects; the caller has already attached both
            // to the pen before this runs.
            isSeqend = false;
            isEndblk = false;
            string curCon = "";
            string nextCon = "";
            while (true)
            {
                if (!readTwoLine(ref curCon, ref nextCon, Rr))
                    break;
                if (curCon == "0" && nextCon == "seqend")
                {
                    isSeqend = true;
                    break;
                }
                if (curCon == "0" && nextCon == "endblk")
                {
                    isEndblk = true;
                    break;
                }
                if (curCon == "10")
                    startPos.Pos.X = scale * Convert.ToDouble(nextCon);
                if (curCon == "20")
                    startPos.Pos.Y = scale * Convert.ToDouble(nextCon);
                if (curCon == "11")
                    endPos.Pos.X = scale * Convert.ToDouble(nextCon);
                if (curCon == "21")
                {
                    endPos.Pos.Y = scale * Convert.ToDouble(nextCon);
                    break;
                }
            }
        }

        /// <summary>
        /// 读取直线形式的剪口，读到终点Y时返回true
        /// </summary>
        private static bool ReadLineJKou(StreamReader Rr, double scale, JKouPos jkoupos, out bool isSeqend, out bool isEndblk)
        {
            // Fills a notch's start from codes 10 and 20 and its end from 11 and 21. Returning
            // true only at code 21 lets the caller decide whether to keep the notch; seqend,
            // endblk or end of file return false and leave it partly filled.
            isSeqend = false;
            isEndblk = false;
            string curCon = "";
            string nextCon = "";
            while (true)
            {
                if (!readTwoLine(ref curCon, ref nextCon, Rr))
                    break;
                if (curCon == "0" && nextCon == "seqend")
                {
                    isSeqend = true;
                    break;
                }
                if (curCon == "0" && nextCon == "endblk")
                {
                    isEndblk = true;
                    break;
                }
                if (curCon == "10")
                    jkoupos.Pos.X = scale * Convert.ToDouble(nextCon);
                if (curCon == "20")
                    jkoupos.Pos.Y = scale * Convert.ToDouble(nextCon);
                if (curCon == "11")
                    jkoupos.PosEnd.X = scale * Convert.ToDouble(nextCon);
                if (curCon == "21")
                {
                    jkoupos.PosEnd.Y = scale * Convert.ToDouble(nextCon);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 读取点形式的剪口，读到角度或下一图元时返回true
        /// </summary>
        private static bool ReadPointJKou(StreamReader Rr, double scale, JKouPos jkoupos, out bool isSeqend, out bool isEndblk)
        {
            // Reads a POINT notch: codes 10 and 20 give its position, 30 its depth and 39 its
            // width (both scaled), and 50 its angle in degrees (not scaled). Returns true at code
            // 50 or at the next entity's "0" pair, and false at seqend, endblk or end of file.
            isSeqend = false;
            isEndblk = false;
            string curCon = "";
            string nextCon = "";
            while (true)
            {
                if (!readTwoLine(ref curCon, ref nextCon, Rr))
                    break;
                if (curCon == "0" && nextCon == "seqend")
                {
                    isSeqend = true;
                    break;
                }
                if (curCon == "0" && nextCon == "endblk")
                {
                    isEndblk = true;
                    break;
                }
                if (curCon == "10")
                    jkoupos.Pos.X = scale * Convert.ToDouble(nextCon);
                if (curCon == "20")
                    jkoupos.Pos.Y = scale * Convert.ToDouble(nextCon);
                // This "0" pair belongs to the next entity, so it is pushed back for readTwoLine
                // to return on the caller's next read; without that the main loop would miss the
                // entity. seqend and endblk are tested first, so they never reach this pushback.
                if (curCon == "0")
                {
                    pendingCode = curCon;
                    pendingValue = nextCon;
                    return true;
                }
                // Depth and width must come before code 50, because reading stops at the angle;
                // values written after it are left for the main loop to skip.
                if (curCon == "30")
                    jkoupos.Depth_Dxf = scale * Convert.ToDouble(nextCon);
                if (curCon == "39")
                    jkoupos.Width_Dxf = scale * Convert.ToDouble(nextCon);
                if (curCon == "50")
                {
                    jkoupos.Angle = Convert.ToDouble(nextCon);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 由剪口起点、深度和角度求剪口终点
        /// </summary>
        private static void SetJKouPosEnd(JKouPos jkoupos)
        {
            // Projects the end from the start along Angle degrees by Depth_Dxf, e.g. start (10,
            // 20), depth 5 and angle 90 give about (10, 25), while angle 0 gives (15, 20).
            jkoupos.PosEnd.X = jkoupos.Depth_Dxf * Math.Cos(jkoupos.Angle * Math.PI / 180) + jkoupos.Pos.X;
            jkoupos.PosEnd.Y = jkoupos.Depth_Dxf * Math.Sin(jkoupos.Angle * Math.PI / 180) + jkoupos.Pos.Y;
        }

        /// <summary>
        /// 读取冲孔点
        /// </summary>
        private static void ReadPointPunch(StreamReader Rr, double scale, PunchPos punchpos, out bool isSeqend, out bool isEndblk)
        {
            // Reads only the position and stops after code 20, leaving later pairs of the POINT to
            // the main loop. If seqend or endblk comes first, the punch keeps any X already read
            // and its initial Y.
            isSeqend = false;
            isEndblk = false;
            string curCon = "";
            string nextCon = "";
            while (true)
            {
                if (!readTwoLine(ref curCon, ref nextCon, Rr))
                    break;
                if (curCon == "0" && nextCon == "seqend")
                {
                    isSeqend = true;
                    break;
                }
                if (curCon == "0" && nextCon == "endblk")
                {
                    isEndblk = true;
                    break;
                }
                if (curCon == "10")
                    punchpos.Pos.X = scale * Convert.ToDouble(nextCon);
                if (curCon == "20")
                {
                    punchpos.Pos.Y = scale * Convert.ToDouble(nextCon);
                    break;
                }
            }
        }

        /// <summary>
        /// 图元以seqend结束时开始新的裁片，末尾没有刀路的裁片先去掉
        /// </summary>
        private static void NewLocusAtSeqend(ref OneLocus oneLocus)
        {
            // Removes the last piece if it has no cut path, e.g. with 3 pieces of which the last
            // has an empty PosList, the list drops to 2 and the new piece gets SerialNum 3. Pens,
            // notches and punch points in the removed piece go with it. Only the last piece is
            // checked.
            if (onedata.LocusList.Count > 0 && onedata.LocusList[onedata.LocusList.Count - 1].PosList.Count == 0)
                onedata.LocusList.RemoveAt(onedata.LocusList.Count - 1);
            // The caller's current piece is replaced through ref, so entities read next land in
            // the new piece; this relies on the reader having set onedata first.
            oneLocus = new OneLocus();
            onedata.LocusList.Add(oneLocus);
            oneLocus.SerialNum = onedata.LocusList.Count;
        }
        #endregion

        #region 将原点和节点位置旋转
        /// <summary>
        /// 将原点和节点位置旋转
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="CenPosX"></param>
        /// <param name="CenPosY"></param>
        /// <param name="pos"></param>
        private static void RotatePos(double angle, double CenPosX, double CenPosY, ref Point pos)
        {
            // Counter-clockwise rotation by angle degrees about (CenPosX, CenPosY): shift to the
            // centre, rotate, shift back. E.g. point (1, 0) about (0, 0) by 90 degrees becomes
            // about (0, 1). The text code passes centre (0, 0), turning glyph points about the
            // text's start.
            double x = pos.X - CenPosX;//点和原点的偏差
            double y = pos.Y - CenPosY;
            pos.X = x * Math.Cos(angle * Math.PI / 180) - y * Math.Sin(angle * Math.PI / 180) + CenPosX;
            pos.Y = x * Math.Sin(angle * Math.PI / 180) + y * Math.Cos(angle * Math.PI / 180) + CenPosY;
        }
        #endregion

    }

}
