/*
 * Imports sample cut files of several formats (Gerber, mark, jsmg, and DXF through both its
 * ClothCad and AutoCad readers) by way of the controller's job-list add. It then checks the
 * geometry, punches, notches, curvature and unit scaling that come out. Almost every test goes
 * through Import, which calls Add and waits for the reader thread to end. Import then checks that
 * the job is the only one queued and is the one shown, runs the test's own checks, and empties the
 * list in a finally block. Changed settings are saved and put back in finally blocks. Tests
 * reading ClothCad DXF set that reader themselves, and the AutoCad helper puts it back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    /// <summary>
    /// Import through CutCtrl.JobList_Add as the Add button calls it (reader on the addjs thread, then the job list
    /// and the main view's CurFileData). Samples are in tests/samples; all lengths in mm.
    /// </summary>
    [Collection("Machine")]
    public class ImportTests
    {
        /// <summary>
        /// The shared machine fixture. The Machine collection keeps xUnit from running these tests
        /// in parallel with other classes that use the same controller and static settings.
        /// </summary>
        private readonly MachineFixture m;
        public ImportTests(MachineFixture m) { this.m = m; }

        /// <summary>
        /// CallerFilePath is filled in at compile time with this source file's path, so samples are
        /// found in the samples folder beside the test sources rather than in the build output
        /// folder.
        /// </summary>
        static string Sample(string n, [CallerFilePath] string src = "") { return Path.Combine(Path.GetDirectoryName(src), "samples", n); }

        // addjs sets DealStop when it ends, whether the job is queued or not; a refused file also sets the read-failed warning.
        JobSheet Add(string name)
        {
            // FilePath is where the reader opens the file; FileName is only the bare sample name.
            var js = new JobSheet { FilePath = Sample(name), FileName = name };
            // Cleared before the add so the wait below sees the end of this job's reader thread,
            // not a flag left over from an earlier import.
            ShowMsg_DealDataClass.DealStop = false;
            // JobList_Add returns true even for a file that is later refused; the refusal shows
            // only as the warning the loop waits for.
            Assert.True(m.Ctrl.JobList_Add(js));
            // Polls every 25 ms until the reader signals its end or the read-failed warning
            // appears, giving up after 1200 polls, about 30 s. A timeout does not fail here, so a
            // hung reader shows up only in the asserts that follow.
            for (int i = 0; i < 1200 && !ShowMsg_DealDataClass.DealStop && Global.curInfoWarn != InfoWarn.Msg_ReadMarkFailed; i++) Thread.Sleep(25);
            return js;
        }

        /// <summary>
        /// Deletes the first job until none remain, so the next test starts with an empty list
        /// whatever this one left behind.
        /// </summary>
        void Clear() { while (m.Ctrl.JobList.Count > 0) m.Ctrl.JobList_Del(0); }

        /// <summary>
        /// Precision 2 rounds both values to two decimals before comparing, so an expected 23.333
        /// matches an actual 23.33.
        /// </summary>
        static void At(double x, double y, Point p) { Assert.Equal(x, p.X, 2); Assert.Equal(y, p.Y, 2); }

        static void Square(OnePosList part, params double[] xy)
        {
            // Points come as flat x,y pairs: 12 numbers mean exactly 6 points, checked in order,
            // so an extra or missing point fails on the count before any coordinate.
            Assert.Equal(xy.Length / 2, part.PosList.Count);
            for (int i = 0; i < part.PosList.Count; i++) At(xy[2 * i], xy[2 * i + 1], part.PosList[i].Pos);
        }

        // Imports one file, checks that it is queued and shown, runs check on its data, and empties the list.
        void Import(string name, Action<OneCutData> check)
        {
            // The finally empties the job list even when an assert fails, so a failing test cannot
            // leave a job that breaks the next test's Single check.
            try
            {
                JobSheet js = Add(name);
                Assert.Single(m.Ctrl.JobList);
                // Same checks reference identity: the main view must show the very data object the
                // job holds.
                Assert.Same(js.FileData, m.Ctrl.CurFileData);
                check(js.FileData);
            }
            finally { Clear(); }
        }

        /// <summary>
        /// sample.cut gives a 100 mm square with its punch at the centre and a circle of radius 30
        /// about (150,50). The square's bottom edge is split at (50,0), so its path has six points
        /// counting the closing one.
        /// </summary>
        [Fact]
        public void Gerber_file_gives_a_square_with_punch_and_a_circle()
        {
            Import("sample.cut", d =>
            {
                Assert.Equal(2, d.LocusList.Count);
                Square(d.LocusList[0].PosList.Single(), 0, 0, 50, 0, 100, 0, 100, 100, 0, 100, 0, 0);
                At(50, 50, d.LocusList[0].PolePosList.Single().Pos);
                var circle = d.LocusList[1].PosList.Single().PosList;
                Assert.Equal(25, circle.Count);
                Assert.All(circle, p => Assert.InRange(MathHelper.Dis(p.Pos, new Point(150, 50)), 29.9, 30.1));
            });
        }

        [Fact]
        public void The_cut_bounds_take_in_the_last_point_of_an_open_path()
        {
            Import("sample.mark", d =>
            {
                var part = new OnePosList();
                foreach (var p in new[] { new Point(0, 0), new Point(100, 0), new Point(100, 80) }) part.PosList.Add(new LocusPos { Pos = p });
                var data = new OneCutData();
                data.LocusList.Add(new OneLocus());
                data.LocusList[0].PosList.Add(part);
                // The path built above is open, (0,0)→(100,0)→(100,80). Only its last point
                // reaches y 80; without it the points span y 0 alone and the height would be 0.
                m.Ctrl.GetCurCutBoundRect(data, 0, 0);
                Assert.Equal(80, data.B_Rect.Height_Y, 6);
                Assert.Equal(80, data.LocusList[0].B_Rect.MaxY, 6);
                // 180 is width 100 plus height 80.
                Assert.Equal(180, data.B_Rect.Circumference, 6);
            });
        }

        [Fact]
        public void Mark_file_gives_a_square_with_punch()
        {
            Import("sample.mark", d =>
            {
                // Unlike the Gerber sample, the mark square has no point at (50,0), so its path
                // has five points.
                Square(d.LocusList.Single().PosList.Single(), 0, 0, 100, 0, 100, 100, 0, 100, 0, 0);
                At(50, 50, d.LocusList[0].PolePosList.Single().Pos);
            });
        }

        [Fact]
        public void Jsmg_file_decodes_its_coordinates()
        {
            // Passes only if the coordinates decode to the same 100 mm square the mark sample
            // gives.
            Import("sample.jsmg", d => Square(d.LocusList.Single().PosList.Single(), 0, 0, 100, 0, 100, 100, 0, 100, 0, 0));
        }

        [Fact]
        public void Astm_dxf_gives_piece_punch_notch_and_label_strokes()
        {
            // Saved and restored because this test turns piece-name reading on to get the label
            // strokes checked below.
            bool read = CutParaList.DXF_Text_PieceName_Read;
            CutParaList.DXFType = Enum_DXFType.ClothCad;
            CutParaList.DXF_Text_PieceName_Read = true;
            try
            {
                Import("astm.dxf", d =>
                {
                    OneLocus l = d.LocusList.Single();
                    Square(l.PosList.Single(), 0, 0, 50, 0, 100, 0, 100, 100, 0, 100, 0, 0);
                    // The second point of the outline, (50,0) on the bottom edge, is the notch.
                    // Its IVUCutPos is the notch's inner end, 5 mm up into the piece.
                    LocusPos notch = l.PosList[0].PosList[1];
                    Assert.Equal(PointType.ICutpos, notch.Pointtype);
                    At(50, 5, notch.IVUCutPos.Pos);
                    At(50, 50, l.PolePosList.Single().Pos);
                    // "PieceName:A1" at (20,60), height 5: 'a' and '1' in two strokes each; 'a' starts at its right stem
                    Assert.Equal(4, l.PenPList.Count);
                    // Worked: 4*5/6.0 is 20/6 ≈ 3.33, so the first stroke runs from (23.33,63.33)
                    // straight down to (23.33,60).
                    At(20 + 4 * 5 / 6.0, 60 + 4 * 5 / 6.0, l.PenPList[0].PosList[0].Pos);
                    At(20 + 4 * 5 / 6.0, 60, l.PenPList[0].PosList[1].Pos);
                });
            }
            finally { CutParaList.DXF_Text_PieceName_Read = read; }
        }

        // A point notch (layer 80) without its optional angle (code 50, default 0) ends where the punch point after it begins.
        [Fact]
        public void Astm_point_notch_without_angle_leaves_the_next_entity_alone()
        {
            CutParaList.DXFType = Enum_DXFType.ClothCad;
            Import("astm_point_notch.dxf", d =>
            {
                OneLocus l = d.LocusList.Single();
                At(50, 50, l.PolePosList.Single().Pos);
                // The notch is picked by its point type rather than its index; it sits at (0,50)
                // on the left edge and ends 5 mm inside at (5,50).
                LocusPos notch = l.PosList.Single().PosList.Single(p => p.Pointtype == PointType.ICutpos);
                At(0, 50, notch.Pos);
                At(5, 50, notch.IVUCutPos.Pos);
            });
        }

        [Fact]
        public void Dxf_without_blocks_is_read_again_as_PGM()
        {
            CutParaList.DXFType = Enum_DXFType.ClothCad;
            Import("pgm.dxf", d =>
            {
                // The PGM reading yields a 100×50 rectangle and, as a second locus, a closed
                // triangle (200,0),(260,0),(230,40).
                Square(d.LocusList[0].PosList.Single(), 0, 0, 100, 0, 100, 50, 0, 50, 0, 0);
                Square(d.LocusList[1].PosList.Single(), 200, 0, 260, 0, 230, 40, 200, 0);
            });
        }

        [Fact]
        public void Punch_and_notch_counts_are_those_of_the_file()
        {
            CutParaList.DXFType = Enum_DXFType.ClothCad;
            // One punch and one notch, the same single punch and notch the astm.dxf shape test
            // finds.
            Import("astm.dxf", d => { Assert.Equal(1, d.NumOfPunch); Assert.Equal(1, d.NumOfICut); });
        }

        // The second punch gives only X after M43; Y stays 50 from the first, which keeps its place.
        [Fact]
        public void Gerber_punch_with_X_alone_is_a_new_punch()
        {
            Import("punchx.cut", d =>
            {
                var p = d.LocusList.Single().PolePosList;
                Assert.Equal(2, p.Count);
                At(50, 50, p[0].Pos);
                At(30, 50, p[1].Pos);
            });
        }

        // Duplicate-line removal on a piece with an outline and an inner stroke, no earlier piece: both stay separate paths.
        [Fact]
        public void Duplicate_line_removal_keeps_the_parts_of_a_piece_apart()
        {
            CutParaList.DXFType = Enum_DXFType.ClothCad;
            Import("pgm.dxf", d =>
            {
                // The inner stroke (10,10)→(20,10)→(20,20) is added to the imported rectangle's
                // locus, so the piece has an outline and an inner path before the removal runs.
                var inner = new OnePosList();
                foreach (var xy in new[] { new[] { 10.0, 10 }, new[] { 20.0, 10 }, new[] { 20.0, 20 } })
                    inner.PosList.Add(new LocusPos { Pos = new Point(xy[0], xy[1]) });
                d.LocusList[0].PosList.Add(inner);
                try
                {
                    // The result of the removal is read from RemoveRepetLineTest_FileData;
                    // TestClose in the finally runs whether or not the asserts pass.
                    m.Ctrl.RemoveRepetLineTest(1);
                    OneLocus l = m.Ctrl.RemoveRepetLineTest_FileData.LocusList[0];
                    // Two paths must remain, and the Square checks show neither lost or gained
                    // points by being joined.
                    Assert.Equal(2, l.PosList.Count);
                    Square(l.PosList[0], 0, 0, 100, 0, 100, 50, 0, 50, 0, 0);
                    Square(l.PosList[1], 10, 10, 20, 10, 20, 20);
                }
                finally { m.Ctrl.TestClose(); }
            });
        }

        // The DXF reader setting that selects the AutoCAD reader, for the time of one import.
        void ImportAutoCad(string name, Action<OneCutData> check)
        {
            CutParaList.DXFType = Enum_DXFType.AutoCad;
            // ClothCad is put back even on failure, so a later test that does not choose the
            // reader still gets ClothCad.
            try { Import(name, check); }
            finally { CutParaList.DXFType = Enum_DXFType.ClothCad; }
        }

        [Fact]
        public void AutoCad_dxf_chains_entities_and_finds_notch_and_punch_cross()
        {
            ImportAutoCad("acad.dxf", d =>
            {
                // acad.dxf gives a 100 mm square with a notch and punch, and a circle of radius 30
                // about (200,50).
                Assert.Equal(2, d.LocusList.Count);
                OneLocus sq = d.LocusList[0];
                Square(sq.PosList.Single(), 0, 0, 50, 0, 100, 0, 100, 100, 0, 100, 0, 0);
                Assert.Equal(PointType.ICutpos, sq.PosList[0].PosList[1].Pointtype);
                // Here the notch's inner end is 2 mm in, at (50,2), against 5 mm in the ClothCad
                // sample.
                At(50, 2, sq.PosList[0].PosList[1].IVUCutPos.Pos);
                At(50, 50, sq.PolePosList.Single().Pos);
                Assert.All(d.LocusList[1].PosList.Single().PosList, p => Assert.InRange(MathHelper.Dis(p.Pos, new Point(200, 50)), 29.99, 30.01));
            });
        }

        // A rectangle of LINEs with a corner at the origin and a CIRCLE inside: the circle's ends are its own, not (0,0).
        [Fact]
        public void AutoCad_circle_is_a_piece_of_its_own_beside_a_path_through_the_origin()
        {
            ImportAutoCad("acad_circle.dxf", d =>
            {
                Assert.Equal(2, d.LocusList.Count);
                // The rectangle is found by its 5 points rather than by the order of the loci.
                OneLocus rect = d.LocusList.Single(l => l.PosList.Single().PosList.Count == 5);
                // Every rectangle point lies more than 75 mm from the circle's centre (125,75),
                // far outside radius 30, so no circle point was chained into it.
                Assert.All(rect.PosList.Single().PosList, p => Assert.True(MathHelper.Dis(p.Pos, new Point(125, 75)) > 75));
                Assert.All(d.LocusList.Single(l => l != rect).PosList.Single().PosList, p => Assert.InRange(MathHelper.Dis(p.Pos, new Point(125, 75)), 29.99, 30.01));
            });
        }

        // Each path read the other way round (the CCW lists): every line or arc starts where the one before it ended.
        [Fact]
        public void AutoCad_paths_read_counter_clockwise_join_end_to_start()
        {
            ImportAutoCad("acad.dxf", d =>
            {
                // k receives every value the checks do not use; only each entity's start and end
                // matter.
                int paths = 0, count = 0, type = 0, dir = 0, plane = 0, joins = 0;
                double sx = 0, sy = 0, sz = 0, ex = 0, ey = 0, ez = 0, k = 0, r = 0, a1 = 0, a2 = 0;
                // These calls read the AutoCad reader's result tables after the import, path by
                // path and entity by entity, in the CCW order.
                DXF_AUTOCAD.AtGetLocusCount(ref paths);
                for (int l = 0; l < paths; l++)
                {
                    DXF_AUTOCAD.AtGetSampleCount(ref count, l);
                    // Reset for each path, so joins are checked only inside a path and never from
                    // one path's end to the next path's start.
                    double[] last = null;
                    for (int i = 0; i < count; i++)
                    {
                        DXF_AUTOCAD.AtGetType(ref type, DXF_AUTOCAD_STRUCT.CCW, l, i);
                        if (type == DXF_AUTOCAD_STRUCT.LINE) DXF_AUTOCAD.AtGetLine(ref sx, ref sy, ref sz, ref ex, ref ey, ref ez, ref k, DXF_AUTOCAD_STRUCT.CCW, l, i);
                        else if (type == DXF_AUTOCAD_STRUCT.ARC) DXF_AUTOCAD.AtGetArc(ref k, ref k, ref k, ref r, ref sx, ref sy, ref sz, ref ex, ref ey, ref ez, ref dir, ref a1, ref a2, ref plane, DXF_AUTOCAD_STRUCT.CCW, l, i);
                        else continue;
                        // Entities other than lines and arcs are skipped without resetting last,
                        // so the join is still checked across them.
                        if (last != null) { At(last[0], last[1], new Point(sx, sy)); joins++; }
                        last = new[] { ex, ey };
                    }
                }
                // At least one join must have been compared, so the test cannot pass with no lines
                // or arcs read.
                Assert.True(joins > 0);
            });
        }

        // An ARC read at DXF scale 2: centre and radius double, its angles (degrees) do not.
        [Fact]
        public void AutoCad_arc_angles_are_not_scaled_by_the_dxf_scale()
        {
            // DXFScale is global, so it is saved here and restored in the finally.
            double scale = CutParaList.DXFScale;
            CutParaList.DXFScale = 2;
            try
            {
                ImportAutoCad("acad_arc.dxf", d =>
                {
                    var arc = d.LocusList.Single().PosList.Single().PosList;
                    // At scale 2 the arc lies on radius 100 about (200,200), from (300,200) at 0°
                    // to (200,300) at 90°. Had the angles been doubled too, its end would sit at
                    // 180°, (100,200).
                    Assert.All(arc, p => Assert.InRange(MathHelper.Dis(p.Pos, new Point(200, 200)), 99.9, 100.1));
                    At(300, 200, arc.First().Pos);
                    At(200, 300, arc.Last().Pos);
                });
            }
            finally { CutParaList.DXFScale = scale; }
        }

        [Fact]
        public void Refused_file_sets_the_read_warning_and_leaves_the_job_list()
        {
            // The warning is global, so it is saved here and restored in the finally.
            InfoWarn warn = Global.curInfoWarn;
            try
            {
                JobSheet first = Add("sample.jsmg");
                // Reset after the good file so the wait in Add cannot end at once on an old
                // read-failed warning; only bad.cut can set it now.
                Global.curInfoWarn = InfoWarn.Space;
                Add("bad.cut");
                Assert.Equal(InfoWarn.Msg_ReadMarkFailed, m.Ctrl.CurInfoWarn);
                Assert.Equal(Language.Info_Msg_ReadMarkFailed, Language.GetMsgWarn(m.Ctrl.CurInfoWarn));
                // The refused file is not queued, and the shown data stays the first job's.
                Assert.Same(first, m.Ctrl.JobList.Single());
                Assert.Same(first.FileData, m.Ctrl.CurFileData);
            }
            finally { Clear(); Global.curInfoWarn = warn; }
        }

        /// <summary>
        /// With RotateGuoQie 0.5, at RaiseCutAngle 90 the square stays one path. At 60 it splits at
        /// its corners, and each edge starts 0.5 mm before its start corner and runs 0.5 mm past
        /// its end corner, e.g. (-0.5,0) to (100.5,0).
        /// </summary>
        [Fact]
        public void Over_cut_opens_lift_corners_and_runs_past_them_by_RotateGuoQie()
        {
            double g = MachineParaList.RotateGuoQie, raise = SimpleParaList.RaiseCutAngle;
            MachineParaList.RotateGuoQie = 0.5;
            try
            {
                SimpleParaList.RaiseCutAngle = 90;
                Import("sample.jsmg", d => Assert.Single(d.LocusList[0].PosList));
                SimpleParaList.RaiseCutAngle = 60;
                Import("sample.jsmg", d =>
                {
                    var parts = d.LocusList.Single().PosList;
                    Assert.Equal(4, parts.Count);
                    Square(parts[0], -0.5, 0, 100, 0, 100.5, 0);
                    Square(parts[1], 100, -0.5, 100, 100, 100, 100.5);
                    Square(parts[3], 0, 100.5, 0, 0, 0, -0.5);
                });
            }
            finally { MachineParaList.RotateGuoQie = g; SimpleParaList.RaiseCutAngle = raise; }
        }

        [Fact]
        public void Curvature_is_straight_on_a_straight_run_and_the_radius_on_an_arc()
        {
            Import("sample.cut", d =>
            {
                // Point 1 of the square is (50,0), mid-edge, so its curvature value is the
                // straight-run value LocusPos.MAXQULV.
                Assert.Equal(LocusPos.MAXQULV, d.LocusList[0].PosList[0].PosList[1].QuLv);
                var circle = d.LocusList[1].PosList[0].PosList;
                // The circle's first and last points are left out; each inner point carries a
                // value within 2 of the radius 30.
                for (int k = 1; k < circle.Count - 1; k++) Assert.InRange(circle[k].QuLv, 28, 32);
            });
        }

        [Fact]
        public void Ripple_is_flattened_and_real_corners_stay()
        {
            // Both ripple limits, 1 mm for short lines and 15° for angles, are saved and put back,
            // since the import result depends on them.
            double small = MachineParaList.TooSmallLine, angle = MachineParaList.BoLangWenCalMinAngle;
            MachineParaList.TooSmallLine = 1;
            MachineParaList.BoLangWenCalMinAngle = 15;
            try
            {
                // the 0.4 mm bump at x 40..60 on the top edge goes, the four 90° corners stay
                Import("ripple.cut", d => Square(d.LocusList.Single().PosList.Single(), 0, 0, 100, 0, 100, 100, 59.9, 100.2, 40.1, 100.2, 0, 100, 0, 0));
            }
            finally { MachineParaList.TooSmallLine = small; MachineParaList.BoLangWenCalMinAngle = angle; }
        }

        /// <summary>
        /// The same corner of sample.cut reads (100,100) at MM_10, 10 at MM_100, 254 at Inch_10 and
        /// 25.4 at Inch_100. So _100 gives a tenth of _10, and inch gives 2.54 times mm.
        /// </summary>
        [Fact]
        public void Gerber_units_scale_by_the_unit_setting_and_a_G70_file_is_inch_100()
        {
            CutDataUnit_Enum unit = MachineParaList.CutDataUnit;
            SycleType cycle = MachineParaList.IsCycle;
            try
            {
                foreach (var u in new[] { Tuple.Create(CutDataUnit_Enum.MM_10, 100.0), Tuple.Create(CutDataUnit_Enum.Inch_10, 254.0),
                    Tuple.Create(CutDataUnit_Enum.MM_100, 10.0), Tuple.Create(CutDataUnit_Enum.Inch_100, 25.4) })
                {
                    MachineParaList.CutDataUnit = u.Item1;
                    // u is a foreach variable, so each lambda sees the unit of its own pass.
                    Import("sample.cut", d => { Assert.Equal(u.Item1, d.CurUnit); At(u.Item2, u.Item2, d.LocusList[0].PosList[0].PosList[3].Pos); });
                }
                // the file's unit wins without asking in the multi-piece cycle mode (elsewhere a Yes/No box asks)
                MachineParaList.CutDataUnit = CutDataUnit_Enum.MM_10;
                // Point 2 of inch.cut reads 25.4 only under Inch_100, so the MM_10 setting must
                // have been overridden by the file's unit.
                MachineParaList.IsCycle = SycleType.SomePic;
                Import("inch.cut", d => { Assert.Equal(CutDataUnit_Enum.Inch_100, d.CurUnit); At(25.4, 25.4, d.LocusList[0].PosList[0].PosList[2].Pos); });
            }
            finally { MachineParaList.CutDataUnit = unit; MachineParaList.IsCycle = cycle; }
        }
    }
}
