/*
 * Exercises main window jobs through CutCtrl and its FormShow without showing a window. The
 * display is drawn into a 400 by 300 bitmap whose size matches the picture box set in the
 * constructor, so screen pixels in the tests and in FormShow agree. Add loads a sample job and
 * waits for its background load, and Render finds the box of pixels in the cutting colour to
 * locate the piece on screen. The constructor empties the job list and resets the bed and piece
 * indices, and Dispose restores the list type, indices and operation mode.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    /// <summary>
    /// Main window jobs: job list, display (draw, zoom, fit), measure, walk-cut selection.
    /// </summary>
    [Collection("Machine")]
    public class WindowTests : IDisposable
    {
        private readonly MachineFixture m;
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the values the
        /// constructor then resets, for Dispose to restore.
        /// </summary>
        private readonly Enum_CtuListType listType = CutParaList.CutListType;
        private readonly int bed = TaskList.CutIndex_Bed, locus = TaskList.CutIndex_Locus;
        private const int W = 400, H = 300;

        /// <summary>
        /// The tests start from an empty job list and a machine at rest (bed 1, piece 1 next). Init restores both
        /// from CurInfo under Application.StartupPath, which a half-finished cut may have left behind.
        /// </summary>
        public WindowTests(MachineFixture m)
        {
            this.m = m;
            m.Ctrl.PicBoxWidth = W;
            m.Ctrl.PicBoxHeight = H;
            while (m.Ctrl.JobList_Num > 0) m.Ctrl.JobList_Del(0);
            TaskList.CutIndex_Bed = TaskList.CutIndex_Locus = 0;
        }

        public void Dispose()
        {
            while (m.Ctrl.JobList_Num > 0) m.Ctrl.JobList_Del(0);
            CutParaList.CutListType = listType;
            TaskList.CutIndex_Bed = bed;
            TaskList.CutIndex_Locus = locus;
            m.Ctrl.CurOperMode = CurrentOperMode.File;
        }

        private static string Sample(string name)
        {
            // Sample files sit three folders above the test build output.
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "samples", name));
        }

        /// <summary>
        /// JobList_Add reads on its own thread from one shared field, so the next add waits for this one. The job is
        /// counted before JobList_ChangeEvent fits the display, so the wait lasts until addjs sets DealStop.
        /// </summary>
        private void Add(string name)
        {
            int n = m.Ctrl.JobList_Num;
            ShowMsg_DealDataClass.DealStop = false;
            Assert.True(m.Ctrl.JobList_Add(new JobSheet { FilePath = Sample(name), FileName = name }));
            // Waits at most 600 × 50 ms = 30 s for DealStop before counting.
            for (int i = 0; i < 600 && !ShowMsg_DealDataClass.DealStop; i++) Thread.Sleep(50);
            Assert.Equal(n + 1, m.Ctrl.JobList_Num);
        }

        /// <summary>
        /// Bounding box of the pixels drawn in the colour of the piece being cut (piece 1 at rest).
        /// </summary>
        private Rectangle Render()
        {
            Color c = ColorPen.GetColor(ColorPen.Locus_Cutting);
            using (Bitmap bmp = new Bitmap(W, H))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(ColorPen.GetColor(ColorPen.Pen_BackGroundColor));
                    m.Ctrl.FormShowCtrl.RefreshShow(g, new Rectangle(0, 0, W, H), W, H);
                }
                // Starting bounds lie outside the image so the first hit sets them; if no pixel
                // hits, x1 stays -1 and the result is Empty.
                int x0 = W, y0 = H, x1 = -1, y1 = -1;
                for (int y = 0; y < H; y++)
                    for (int x = 0; x < W; x++)
                        if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb())
                        { x0 = Math.Min(x0, x); y0 = Math.Min(y0, y); x1 = Math.Max(x1, x); y1 = Math.Max(y1, y); }
                // FromLTRB takes the last hit pixels as right and bottom, so a one-pixel column
                // has width 0.
                return x1 < 0 ? Rectangle.Empty : Rectangle.FromLTRB(x0, y0, x1, y1);
            }
        }

        [Fact]
        public void Job_list_adds_moves_up_and_deletes()
        {
            CutParaList.CutListType = Enum_CtuListType.CutList;
            Add("window.cut");
            Add("sample.mark");
            Assert.True(m.Ctrl.JobList_Changed);
            // Moves the job at index 1 up to 0.
            m.Ctrl.JobList_Up(1);
            Assert.Equal("sample.mark", m.Ctrl.JobList_Get(0).FileName);
            // CurFileData is the first job's data object itself.
            Assert.Same(m.Ctrl.JobList_Get(0).FileData, m.Ctrl.CurFileData);
            Assert.True(m.Ctrl.JobList_Del(1));
            Assert.Null(m.Ctrl.JobList_Get(1));
            Assert.Equal("sample.mark", m.Ctrl.JobList_Get(0).FileName);
            // An index past the end returns false.
            Assert.False(m.Ctrl.JobList_Del(1));
        }

        [Fact]
        public void Job_list_comes_back_from_its_backup_at_start()
        {
            Add("window.cut");
            // Sets Num to 3, keeping the job's parameter path and name.
            m.Ctrl.JobList_Edit(0, 3, m.Ctrl.JobList_Get(0).ParaPath, m.Ctrl.JobList_Get(0).ParaName);
            // Clears only the in-memory list, so InitJobList must rebuild it from the backup.
            m.Ctrl.JobList.Clear();
            typeof(CutCtrl).GetMethod("InitJobList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m.Ctrl, null);
            JobSheet js = m.Ctrl.JobList_Get(0);
            Assert.Equal(Sample("window.cut"), js.FilePath);
            Assert.Equal(3, js.Num);
            // The sample's two loci come back with the file.
            Assert.Equal(2, js.FileData.LocusList.Count);
        }

        [Fact]
        public void Display_draws_the_piece_and_WholeShow_brings_it_back_after_a_zoom()
        {
            Add("window.cut");
            FormShow fs = m.Ctrl.FormShowCtrl;
            fs.WholeShow();
            Rectangle whole = Render();
            // The fit must fill over a third of the width and half the height, and stay one pixel
            // clear of every edge.
            Assert.True(whole.Width > W / 3 && whole.Height > H / 2, whole.ToString());
            Assert.True(new Rectangle(1, 1, W - 2, H - 2).Contains(whole), whole.ToString());
            for (int i = 0; i < 3; i++) fs.MouseZoomIn(W / 2, H / 2);
            // Three zoom-ins about the centre must change the drawing; WholeShow must then give
            // the exact same box.
            Assert.NotEqual(whole, Render());
            fs.WholeShow();
            Assert.Equal(whole, Render());
        }

        [Fact]
        public void Rubber_band_zoom_puts_its_top_left_corner_at_the_top_left_of_the_box()
        {
            Add("window.cut");
            FormShow fs = m.Ctrl.FormShowCtrl;
            fs.WholeShow();
            // User coordinates under pixel (100, 80) before any zoom.
            double x = fs.ScreenToUser_XPos(100), y = fs.ScreenToUser_YPos(80);
            fs.MouseZoomIn(100, 80, 200, 160);
            // Without a drawn rectangle this zoom leaves pixel 100 on the same x.
            Assert.Equal(x, fs.ScreenToUser_XPos(100), 6);
            fs.DrawRectEnable(100, 80, 200, 160);
            fs.MouseZoomIn(100, 80, 200, 160);
            fs.DrawRectDisable();
            // With the rectangle on, its top-left corner becomes screen (0, 0).
            Assert.Equal(x, fs.ScreenToUser_XPos(0), 6);
            Assert.Equal(y, fs.ScreenToUser_YPos(0), 6);
        }

        [Fact]
        public void Measure_takes_two_clicks_in_screen_pixels_and_then_leaves_measure_mode()
        {
            Add("window.cut");
            FormShow fs = m.Ctrl.FormShowCtrl;
            fs.WholeShow();
            m.Ctrl.MenuShow_CalSize();
            Assert.Equal(CurrentOperMode.MeasureDis, m.Ctrl.CurOperMode);
            // Clicks (100, 200) then (160, 120): 60 pixels right and 80 up on screen; the measured
            // Y rises by 80 pixels' worth, so user Y grows as screen Y falls.
            m.Ctrl.Task_MouseClick(100, 200);
            Assert.Equal(MeatureDisTask.EndPos, m.Ctrl.CurMeatureDisTask);
            m.Ctrl.Task_MouseClick(160, 120);
            Assert.Equal(CurrentOperMode.Space, m.Ctrl.CurOperMode);
            // User units per screen pixel in X, taken after the fit.
            double mmPerPixel = fs.ScreenToUser_XPos(1) - fs.ScreenToUser_XPos(0);
            TaskPos p = fs.CurTaskPos;
            Assert.Equal(60 * mmPerPixel, p.EPosX - p.SPosX, 6);
            Assert.Equal(80 * mmPerPixel, p.EPosY - p.SPosY, 6);
        }

        [Fact]
        public void Walk_cut_click_toggles_the_piece_under_it_and_cancel_all_clears()
        {
            Add("window.cut");
            FormShow fs = m.Ctrl.FormShowCtrl;
            fs.WholeShow();
            // Clears earlier selections so the list holds only this test's picks.
            Global.BZBC_Note_Cur.CutedLocus.Clear();
            Rectangle piece = Render();
            // Centre of the drawn piece, the click point for all three clicks.
            int cx = piece.Left + piece.Width / 2, cy = piece.Top + piece.Height / 2;
            fs.BZBC_DianXuan(cx, cy);
            // Piece index 0 is the only one selected; a second click on it removes it.
            Assert.Equal(new[] { 0 }, Global.BZBC_Note_Cur.CutedLocus.ToArray());
            fs.BZBC_DianXuan(cx, cy);
            Assert.Empty(Global.BZBC_Note_Cur.CutedLocus);
            fs.BZBC_DianXuan(cx, cy);
            fs.BZBC_CancelAll();
            Assert.Empty(Global.BZBC_Note_Cur.CutedLocus);
        }

        [Fact]
        public void Status_line_shows_a_warning_for_3_s_then_the_current_message_and_a_later_warning_again()
        {
            // Built but never shown; its private parts are set up by reflection below.
            var f = new MainForm { Ctrl = m.Ctrl };
            InfoWarn warn = Global.curInfoWarn;
            var info = typeof(MainForm).GetField("lb_Info", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string> tick = () =>
            {
                // Runs the private refresh timer handler once and returns the status label text.
                typeof(MainForm).GetMethod("timer_Refresh_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                return ((System.Windows.Forms.ToolStripStatusLabel)info.GetValue(f)).Text;
            };
            try
            {
                foreach (string part in new[] { "InitWindowParts", "InitCutParts", "InitDebugParts" })
                    typeof(MainForm).GetMethod(part, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                string text = Language.GetMsgWarn(InfoWarn.Msg_HomeFirst);
                // The warning text must differ from the normal message, or the switch back could
                // not be seen.
                Assert.NotEqual(Language.GetMsg(m.Ctrl.CurInfo), text);
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                Assert.Equal(text, tick());
                // At 2.5 s the warning still shows; by 3.2 s the label is back to the current
                // message and the warning is reset to Space.
                Thread.Sleep(2500);
                Assert.Equal(text, tick());
                Thread.Sleep(700);
                Assert.Equal(Language.GetMsg(m.Ctrl.CurInfo), tick());
                Assert.Equal(InfoWarn.Space, m.Ctrl.CurInfoWarn);
                // A fresh warning after the reset shows again at once.
                Global.curInfoWarn = InfoWarn.Msg_HomeFirst;
                Assert.Equal(text, tick());
            }
            finally { f.Dispose(); Global.curInfoWarn = warn; }
        }
    }
}
