/*
 * Builds the right-hand side of the main window (job buttons, job grid, preview pane and DuiGe
 * pane) and a row of status labels, and wires mouse and key input on pic_Main and pic_Preview. The
 * grid mirrors Ctrl's job list: RefreshJobGrid rebuilds every row from Ctrl.JobList_Get, while
 * grid edits, button clicks and double-clicks go back through the Ctrl.JobList_* methods.
 * RefreshWindowParts runs on the form's refresh timer and rebuilds the grid only when
 * Ctrl.JobList_Changed is set. Both picture boxes share m_downPos, m_lastPos and m_moved, which
 * each MouseDown resets; they are used to tell a click from a drag and to compute pan deltas and
 * rectangles. Pane client sizes are copied into Ctrl before FormShowCtrl draws into them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CutControl
{
    using DPoint = System.Drawing.Point;

    /// <summary>
    /// 主窗口：作业列表、预览和对格窗口、鼠标缩放平移、测量、转边半裁选择、状态显示。
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Dialog filter with two pairs: the first lists all supported cut-file extensions, the
        /// second shows every file.
        /// </summary>
        private const string CutFileFilter = "*.dxf;*.mark;*.jsmg;*.plt;*.cut;*.gbr|*.dxf;*.mark;*.jsmg;*.plt;*.cut;*.gbr|*.*|*.*";
        private DataGridView dg_JobList;
        private PictureBox pic_Preview, pic_DuiGe;
        private Label lb_FileName, lb_Para, lb_Bed, lb_LW, lb_Speed, lb_CutNum, lb_CutAngle, lb_CutScale, lb_XPOS, lb_YPOS, lb_ZPOS, lb_UPOS;
        /// <summary>
        /// True only while RefreshJobGrid clears and refills the rows, so SetPreviewData and
        /// dg_JobList_CellValueChanged ignore the events that the refill itself raises.
        /// </summary>
        private bool m_jobGridFilling;
        /// <summary>
        /// Set on MouseDown of either picture box; m_lastPos then advances on each move so pan
        /// deltas are incremental.
        /// </summary>
        private DPoint m_downPos, m_lastPos;
        /// <summary>
        /// Becomes true once the pointer has moved more than 3 pixels (|dx|+|dy|) from m_downPos;
        /// the MouseUp handlers use it to tell a click from a drag.
        /// </summary>
        private bool m_moved;

        /// <summary>
        /// Called from MainForm_Load after Ctrl.Init, so Ctrl and its FormShowCtrl already exist
        /// when these controls and handlers are created.
        /// </summary>
        partial void InitWindowParts()
        {
            // KeyPreview lets the form see key presses before the focused child control, so Home
            // and Ctrl+Q/W reach MainForm_Window_KeyDown while a picture box has focus.
            KeyPreview = true;
            KeyDown += MainForm_Window_KeyDown;
            AddButton(Language.MF_btn_Measure, (s, e) => Ctrl.MenuShow_CalSize());

            Panel panel_Right = new Panel { Dock = DockStyle.Right, Width = 360 };
            FlowLayoutPanel panel_JobBtns = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // Each tuple pairs a localized caption with its click handler; the buttons flow in
            // this order.
            foreach (var b in new[] {
                Tuple.Create(Language.MF_btn_JobList_Add, (EventHandler)btn_JobList_Add_Click),
                Tuple.Create(Language.MF_btn_JobList_Del, (EventHandler)btn_JobList_Del_Click),
                Tuple.Create(Language.MF_btn_JobList_Insert, (EventHandler)btn_JobList_Insert_Click),
                Tuple.Create(Language.MF_btn_JobList_DaoRu, (EventHandler)btn_JobList_DaoRu_Click),
                Tuple.Create(Language.MF_btn_JobList_Up, (EventHandler)btn_JobList_Up_Click),
                Tuple.Create(Language.MF_btn_JobList_Down, (EventHandler)btn_JobList_Down_Click) })
            {
                Button btn = new Button { Text = b.Item1, AutoSize = true };
                btn.Click += b.Item2;
                panel_JobBtns.Controls.Add(btn);
            }
            // Single full-row selection keeps JobIndex equal to the one selected job, and rows can
            // only be added or removed through the buttons.
            dg_JobList = new DataGridView { Dock = DockStyle.Top, Height = 200, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // Handlers rely on column positions: 0 LianCai, 1 HeBing, 2 file name (used to set
            // CurrentCell), 3 parameter (double-click), 4 count (editable), 5 width.
            dg_JobList.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Language.MF_dg_JobList_LianCai, FillWeight = 40 });
            dg_JobList.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Language.MF_dg_JobList_HeBing, FillWeight = 40 });
            dg_JobList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Language.MF_dg_JobList_FileName, ReadOnly = true, FillWeight = 200 });
            dg_JobList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Language.MF_dg_JobList_Para, ReadOnly = true });
            dg_JobList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Language.MF_dg_JobList_FileNum, FillWeight = 50 });
            dg_JobList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Language.MF_dg_JobList_Dis, ReadOnly = true });
            // A checkbox change stays pending until the cell is committed; committing on the dirty
            // state makes CellValueChanged fire at the click, not when focus leaves the cell.
            dg_JobList.CurrentCellDirtyStateChanged += (s, e) => { if (dg_JobList.CurrentCell is DataGridViewCheckBoxCell) dg_JobList.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            dg_JobList.CellValueChanged += dg_JobList_CellValueChanged;
            dg_JobList.CellDoubleClick += dg_JobList_CellDoubleClick;
            dg_JobList.SelectionChanged += (s, e) => SetPreviewData();

            pic_Preview = new PictureBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            // Visibility follows MachineParaList.IsUseDuiGe here and again on every
            // RefreshWindowParts.
            pic_DuiGe = new PictureBox { Dock = DockStyle.Bottom, Height = 220, BorderStyle = BorderStyle.FixedSingle, Visible = MachineParaList.IsUseDuiGe };
            // Both panes share PaintPane and pass the FormShowCtrl drawing method for their own
            // view.
            pic_Preview.Paint += (s, e) => PaintPane(e.Graphics, pic_Preview, Ctrl.FormShowCtrl.RefreshShow_Preview);
            pic_DuiGe.Paint += (s, e) => PaintPane(e.Graphics, pic_DuiGe, Ctrl.FormShowCtrl.RefreshShow_DuiGe);
            pic_Preview.Resize += (s, e) => SetPaneSize();
            pic_DuiGe.Resize += (s, e) => SetPaneSize();
            // Controls added later are docked first, so the buttons sit at the top, the grid below
            // them, DuiGe at the bottom, and Preview fills what remains.
            panel_Right.Controls.Add(pic_Preview);
            panel_Right.Controls.Add(pic_DuiGe);
            panel_Right.Controls.Add(dg_JobList);
            panel_Right.Controls.Add(panel_JobBtns);

            FlowLayoutPanel panel_Status = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            // The labels are created inside the array, so field assignment and display order
            // match; RefreshWindowParts fills in their text.
            foreach (Label l in new[] { lb_FileName = new Label(), lb_Para = new Label(), lb_Bed = new Label(), lb_LW = new Label(),
                lb_Speed = new Label(), lb_CutNum = new Label(), lb_CutAngle = new Label(), lb_CutScale = new Label(),
                lb_XPOS = new Label(), lb_YPOS = new Label(), lb_ZPOS = new Label(), lb_UPOS = new Label() })
            {
                l.AutoSize = true;
                panel_Status.Controls.Add(l);
            }
            // 图形框最后停靠，占据其余的空间
            Controls.Add(panel_Status);
            Controls.Add(panel_Right);
            // pic_Main, added first in the constructor, stays at index 0. Setting both panels to
            // index 1 leaves panel_Right at 1 and panel_Status at 2. Higher indexes dock first, so
            // the status row takes the full width at the bottom, the right panel docks beside
            // pic_Main above it, and pic_Main fills last.
            Controls.SetChildIndex(panel_Status, 1);
            Controls.SetChildIndex(panel_Right, 1);

            // Resets the shared drag state that the move and up handlers compare against.
            pic_Main.MouseDown += (s, e) => { m_downPos = m_lastPos = e.Location; m_moved = false; };
            pic_Main.MouseMove += pic_Main_MouseMove;
            pic_Main.MouseUp += pic_Main_MouseUp;
            // A positive wheel delta zooms in around the cursor; zero or negative zooms out.
            pic_Main.MouseWheel += (s, e) => { if (e.Delta > 0) Ctrl.FormShowCtrl.MouseZoomIn(e.X, e.Y); else Ctrl.FormShowCtrl.MouseZoomOut(e.X, e.Y); pic_Main.Invalidate(); };
            // Focus is taken on enter so that wheel events go to this picture box.
            pic_Main.MouseEnter += (s, e) => pic_Main.Focus();
            // Double-click returns to the whole view, except in measuring mode.
            pic_Main.DoubleClick += (s, e) => { if (Ctrl.CurOperMode != CurrentOperMode.MeasureDis) Ctrl.FormShowCtrl.WholeShow(); };
            pic_Preview.MouseDown += (s, e) => { m_downPos = m_lastPos = e.Location; m_moved = false; };
            pic_Preview.MouseMove += pic_Preview_MouseMove;
            pic_Preview.MouseUp += pic_Preview_MouseUp;
            pic_Preview.MouseWheel += (s, e) => { if (e.Delta > 0) Ctrl.FormShowCtrl.MouseZoomIn_Preview(e.X, e.Y); else Ctrl.FormShowCtrl.MouseZoomOut_Preview(e.X, e.Y); pic_Preview.Invalidate(); };
            pic_Preview.MouseEnter += (s, e) => pic_Preview.Focus();
            pic_Preview.DoubleClick += (s, e) => Ctrl.FormShowCtrl.WholeShow_Preview();
            // Pushes the initial pane sizes and fills the grid; the Resize handlers keep the sizes
            // current after this.
            SetPaneSize();
            RefreshJobGrid();
        }

        /// <summary>
        /// Runs on every refresh-timer tick through the partial hook in MainForm.
        /// </summary>
        partial void RefreshWindowParts()
        {
            // The grid is rebuilt only when Ctrl flags a job-list change; JobList_FormChanged is
            // called before the rebuild.
            if (Ctrl.JobList_Changed)
            {
                Ctrl.JobList_FormChanged();
                RefreshJobGrid();
            }
            string file = "", para = "";
            int wholeBed = 0, curBed = 0, speed = 0;
            double disX = 0, disY = 0;
            // Values Ctrl does not assign keep these defaults (empty text, zero).
            Ctrl.GetCurCutFileInfo(ref file, ref para, ref wholeBed, ref curBed, ref disX, ref disY, ref speed);
            lb_FileName.Text = Language.MF_lb_FileName + " " + file;
            lb_Para.Text = Language.MF_lb_Para + " " + para;
            lb_Bed.Text = Language.MF_lb_Bed + " " + curBed + "/" + wholeBed;
            // Both dimensions are converted to the display unit with two decimals, for example
            // "120.50x80.00" followed by the unit text.
            lb_LW.Text = Language.MF_lb_LW + " " + Ctrl.GetShowUnitData(disX).ToString("F2") + "x" + Ctrl.GetShowUnitData(disY).ToString("F2") + Ctrl.GetShowUnit();
            lb_Speed.Text = Language.MF_lb_Speed + " " + speed;
            lb_CutNum.Text = Language.MF_lb_Txt_CutNum + " " + CutCtrl.CurCutLocusIndex;
            lb_CutAngle.Text = Language.MF_lb_Txt_CutAngle + " " + CutCtrl.CurCutAngle.ToString("F4");
            // Scale is shown as X/Y with four decimals each.
            lb_CutScale.Text = Language.MF_lb_Txt_CutScale + " " + CutCtrl.CurCutScaleX.ToString("F4") + "/" + CutCtrl.CurCutScaleY.ToString("F4");
            lb_XPOS.Text = Language.MF_lb_XPOS + " " + CutCtrl.XCmdPos.ToString("F2");
            lb_YPOS.Text = Language.MF_lb_YPOS + " " + CutCtrl.YCmdPos.ToString("F2");
            lb_ZPOS.Text = Language.MF_lb_ZPOS + " " + CutCtrl.ZCmdPos.ToString("F2");
            lb_UPOS.Text = Language.MF_lb_UPOS + " " + CutCtrl.UCmdPos.ToString("F2") + Language.MF_lb_UPOS_Unit;
            pic_DuiGe.Visible = MachineParaList.IsUseDuiGe;
            pic_Preview.Invalidate();
            pic_DuiGe.Invalidate();
        }

        #region 作业列表
        /// <summary>
        /// -1 when no row is current, for example when the grid is empty.
        /// </summary>
        private int JobIndex { get { return dg_JobList.CurrentRow != null ? dg_JobList.CurrentRow.Index : -1; } }

        private void RefreshJobGrid()
        {
            // The selected row number is saved because Rows.Clear drops the selection.
            int sel = JobIndex;
            m_jobGridFilling = true;
            dg_JobList.Rows.Clear();
            for (int i = 0; i < Ctrl.JobList_Num; i++)
            {
                JobSheet js = Ctrl.JobList_Get(i);
                // Filling stops at the first null job, so the grid never shows rows past it.
                if (js == null) break;
                // Both checkbox values come from the single CurRelation value, so at most one of
                // the first two columns is checked in a row. The width cell stays blank when the
                // job has no FileData.
                dg_JobList.Rows.Add(js.CurRelation == ListRelation.StartPos, js.CurRelation == ListRelation.HebingCut, js.FileName, js.ParaName, js.Num,
                    js.FileData != null ? Ctrl.GetShowUnitData(js.FileData.B_Rect.Width_X).ToString("F2") : "");
            }
            m_jobGridFilling = false;
            // The old selection is clamped to the new row count. For example, row 5 selected and 3
            // rows left selects row 2; with no rows, sel becomes -1 and nothing is selected.
            if (sel >= dg_JobList.Rows.Count) sel = dg_JobList.Rows.Count - 1;
            if (sel >= 0) dg_JobList.CurrentCell = dg_JobList.Rows[sel].Cells[2];
            // Called explicitly because the SelectionChanged events raised during the refill were
            // ignored.
            SetPreviewData();
        }

        /// <summary>
        /// 预览窗口显示选中的作业
        /// </summary>
        private void SetPreviewData()
        {
            // Skipped during a refill; RefreshJobGrid calls this again once filling is done.
            if (m_jobGridFilling) return;
            // With no current row, the first job is previewed; if there is no job, the preview
            // data becomes null.
            JobSheet js = Ctrl.JobList_Get(JobIndex < 0 ? 0 : JobIndex);
            Ctrl.CurFileData_Preview = js != null ? js.FileData : null;
            Ctrl.FormShowCtrl.WholeShow_Preview();
            pic_Preview.Invalidate();
        }

        /// <summary>
        /// Returns null if the dialog is cancelled; otherwise only FilePath and FileName are set on
        /// the new job.
        /// </summary>
        private JobSheet NewJob(string filter)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = filter })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK) return null;
                return new JobSheet { FilePath = ofd.FileName, FileName = Path.GetFileName(ofd.FileName) };
            }
        }

        private void btn_JobList_Add_Click(object sender, EventArgs e)
        {
            JobSheet js = NewJob(CutFileFilter);
            if (js != null) Ctrl.JobList_Add(js);
        }

        private void btn_JobList_Insert_Click(object sender, EventArgs e)
        {
            JobSheet js = NewJob(CutFileFilter);
            // Inserts at the selected row, or at 0 when nothing is selected; a refusal from Ctrl
            // is shown as a message.
            if (js != null && !Ctrl.JobList_Insert(js, Math.Max(JobIndex, 0))) MessageBox.Show(Language.MF_dg_JobList_CanNotInsert);
        }

        /// <summary>
        /// 导入：选中作业换成 jsmg 文件的图形
        /// </summary>
        private void btn_JobList_DaoRu_Click(object sender, EventArgs e)
        {
            // A job must be selected. After the chosen jsmg file replaces its graphic,
            // JobList_Edit is called with the job's unchanged count and parameter.
            JobSheet cur = Ctrl.JobList_Get(JobIndex);
            if (cur == null) return;
            JobSheet js = NewJob("*.jsmg|*.jsmg");
            if (js != null && Ctrl.JobList_ChangeToMark(cur, js.FilePath, js.FileName))
                Ctrl.JobList_Edit(JobIndex, cur.Num, cur.ParaPath, cur.ParaName);
        }

        private void btn_JobList_Del_Click(object sender, EventArgs e)
        {
            // A false result from Ctrl, including when JobIndex is -1, is reported to the user.
            if (!Ctrl.JobList_Del(JobIndex)) MessageBox.Show(Language.MF_dg_JobList_CanNotDel);
        }

        // 上移、下移成功时，移动的作业换成一份拷贝放到新位置
        private void btn_JobList_Up_Click(object sender, EventArgs e)
        {
            int i = JobIndex;
            // Success is detected by reference: if the object at i-1 is still the same after
            // JobList_Up, nothing moved.
            JobSheet before = Ctrl.JobList_Get(i - 1);
            Ctrl.JobList_Up(i);
            if (before == null || before == Ctrl.JobList_Get(i - 1)) MessageBox.Show(Language.MF_dg_JobList_CanNotUp);
            else dg_JobList.CurrentCell = dg_JobList.Rows[i - 1].Cells[2];
        }

        private void btn_JobList_Down_Click(object sender, EventArgs e)
        {
            int i = JobIndex;
            JobSheet after = Ctrl.JobList_Get(i + 1);
            Ctrl.JobList_Down(i);
            // i < 0 is rejected explicitly because i + 1 would then be 0, which is a real job.
            if (i < 0 || after == null || after == Ctrl.JobList_Get(i + 1)) MessageBox.Show(Language.MF_dg_JobList_CanNotDown);
            else dg_JobList.CurrentCell = dg_JobList.Rows[i + 1].Cells[2];
        }

        /// <summary>
        /// 连裁、合并、数量的修改经 JobList_Edit 生效
        /// </summary>
        private void dg_JobList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores events raised during a refill and header-row events (index -1).
            if (m_jobGridFilling || e.RowIndex < 0) return;
            JobSheet js = Ctrl.JobList_Get(e.RowIndex);
            if (js == null) return;
            // Checkbox cells hold bools; true.Equals(v) treats null and false alike as unchecked.
            object v = dg_JobList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            int num = js.Num;
            // CurRelation holds one value, so checking LianCai replaces HebingCut, and unchecking
            // either column sets it to None.
            if (e.ColumnIndex == 0)
                js.CurRelation = true.Equals(v) ? ListRelation.StartPos : ListRelation.None;
            else if (e.ColumnIndex == 1)
            {
                // When Ctrl.IsTooLong refuses the merge, the rebuild is posted with BeginInvoke so
                // it runs after this handler returns and restores the unchecked box.
                if (true.Equals(v) && Ctrl.IsTooLong(e.RowIndex))
                {
                    MessageBox.Show(Language.MF_dg_JobList_CanNotConnect);
                    BeginInvoke((Action)RefreshJobGrid);
                    return;
                }
                js.CurRelation = true.Equals(v) ? ListRelation.HebingCut : ListRelation.None;
            }
            else if (e.ColumnIndex == 4 && !int.TryParse(Convert.ToString(v), out num)) num = js.Num;
            else if (e.ColumnIndex != 4) return;
            // Only columns 0, 1 and 4 reach this call. For column 4, text such as "abc" fails
            // TryParse and num falls back to js.Num.
            Ctrl.JobList_Edit(e.RowIndex, num, js.ParaPath, js.ParaName);
        }

        /// <summary>
        /// 双击参数文件一栏，选择该作业的参数文件
        /// </summary>
        private void dg_JobList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            JobSheet js = Ctrl.JobList_Get(e.RowIndex);
            // Only the parameter column (3) responds; header or invalid rows give no job.
            if (js == null || e.ColumnIndex != 3) return;
            // The dialog starts in CutCtrl.ParaPath; the chosen full path and file name replace
            // the job's parameter and keep its count.
            using (OpenFileDialog ofd = new OpenFileDialog { InitialDirectory = CutCtrl.ParaPath })
                if (ofd.ShowDialog(this) == DialogResult.OK)
                    Ctrl.JobList_Edit(e.RowIndex, js.Num, ofd.FileName, Path.GetFileName(ofd.FileName));
        }
        #endregion

        #region 显示
        private void SetPaneSize()
        {
            // The guards allow Resize events that fire before Ctrl or either pane exists.
            if (Ctrl == null || Ctrl.FormShowCtrl == null || pic_Preview == null || pic_DuiGe == null) return;
            Ctrl.PicBoxWidth_Preview = pic_Preview.ClientSize.Width;
            Ctrl.PicBoxHeight_Preview = pic_Preview.ClientSize.Height;
            Ctrl.PicBoxWidth_DuiGe = pic_DuiGe.ClientSize.Width;
            Ctrl.PicBoxHeight_DuiGe = pic_DuiGe.ClientSize.Height;
            // Only the preview is refitted here; the DuiGe size is stored without a refit.
            Ctrl.FormShowCtrl.WholeShow_Preview();
        }

        /// <summary>
        /// 预览和对格窗口直接画在 g 上，先以背景色清除
        /// </summary>
        private void PaintPane(Graphics g, PictureBox pic, Action<Graphics, int, int> refresh)
        {
            // Zero-sized client areas, such as a hidden or minimized pane, are not drawn.
            if (Ctrl == null || Ctrl.FormShowCtrl == null || pic.ClientSize.Width == 0 || pic.ClientSize.Height == 0) return;
            g.Clear(ColorPen.GetColor(ColorPen.Pen_BackGroundColor));
            refresh(g, pic.ClientSize.Width, pic.ClientSize.Height);
        }

        /// <summary>
        /// Returns the same rectangle for any drag direction. For example, down (50,40) and current
        /// (10,90) give left 10, top 40, right 50, bottom 90.
        /// </summary>
        private static Rectangle NormRect(DPoint a, DPoint b)
        {
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        /// <summary>
        /// True only while the machine status is Cutting and Ctrl's current cut task equals step.
        /// </summary>
        private bool IsBZBCStep(CutTaskEnum step)
        {
            return CutCtrl.CurTask == SysRunStatus.Cutting && Ctrl.CurCutTask == step;
        }

        /// <summary>
        /// 左键拖动平移，右键拖动框选放大；Ctrl+左键拖动在设定已切裁片时框选
        /// </summary>
        private void pic_Main_MouseMove(object sender, MouseEventArgs e)
        {
            FormShow fs = Ctrl.FormShowCtrl;
            // The cursor position is recorded on every move, even with no button held.
            fs.MouseNowPosX = e.X;
            fs.MouseNowPosY = e.Y;
            // When the measuring task is at EndPos, the line runs from the last press point to the
            // cursor; otherwise both ends are the cursor.
            if (Ctrl.CurOperMode == CurrentOperMode.MeasureDis)
            {
                if (Ctrl.CurMeatureDisTask == MeatureDisTask.EndPos) Ctrl.NoteMousePos(m_downPos.X, m_downPos.Y, e.X, e.Y);
                else Ctrl.NoteMousePos(e.X, e.Y, e.X, e.Y);
            }
            // Everything below runs only while a button is held.
            if (e.Button == MouseButtons.None) return;
            // For example, moving from (100,100) to (102,102) gives 2+2 = 4 > 3, so the gesture
            // counts as a drag.
            if (Math.Abs(e.X - m_downPos.X) + Math.Abs(e.Y - m_downPos.Y) > 3) m_moved = true;
            Rectangle r = NormRect(m_downPos, e.Location);
            // ModifierKeys == Keys.Control means Ctrl alone; Ctrl+Shift does not count. A right
            // drag, or Ctrl+left during SetCuttedLocus, draws the rectangle. A plain left drag
            // pans by the delta since the last move, except in measuring mode.
            if (e.Button == MouseButtons.Right || (e.Button == MouseButtons.Left && ModifierKeys == Keys.Control && IsBZBCStep(CutTaskEnum.T1_BZBC_SetCuttedLocus)))
                fs.DrawRectEnable(r.Left, r.Top, r.Right, r.Bottom);
            else if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Control && Ctrl.CurOperMode != CurrentOperMode.MeasureDis)
                fs.MouseTrans(e.X - m_lastPos.X, e.Y - m_lastPos.Y);
            // Advancing m_lastPos makes the next pan delta relative to this move, not to the press
            // point.
            m_lastPos = e.Location;
            pic_Main.Invalidate();
        }

        private void pic_Main_MouseUp(object sender, MouseEventArgs e)
        {
            FormShow fs = Ctrl.FormShowCtrl;
            Rectangle r = NormRect(m_downPos, e.Location);
            if (e.Button == MouseButtons.Right)
            {
                // A right drag zooms into the rectangle; a right click without movement only
                // removes it.
                if (m_moved) fs.MouseZoomIn(r.Left, r.Top, r.Right, r.Bottom);
                fs.DrawRectDisable();
            }
            else if (e.Button == MouseButtons.Left && ModifierKeys == Keys.Control)
            {
                // During SetCuttedLocus, Ctrl+left box-selects after a drag and point-selects
                // after a click; during SetMoNiPoint, a Ctrl+left click sets the position. Other
                // steps ignore Ctrl+left.
                if (IsBZBCStep(CutTaskEnum.T1_BZBC_SetCuttedLocus))
                {
                    if (m_moved) fs.BZBC_KuangXuan(r.Left, r.Top, r.Right, r.Bottom);
                    else fs.BZBC_DianXuan(e.X, e.Y);
                    fs.DrawRectDisable();
                }
                else if (IsBZBCStep(CutTaskEnum.T1_BZBC_SetMoNiPoint) && !m_moved) fs.BZBC_DingWei(e.X, e.Y);
            }
            else if (e.Button == MouseButtons.Left && !m_moved)
            {
                // A left click without a drag (and without Ctrl alone, for example Ctrl+Shift) is
                // handed to Ctrl.Task_MouseClick in picture coordinates.
                Ctrl.Task_MouseClick(e.X, e.Y);
            }
            pic_Main.Invalidate();
        }

        private void pic_Preview_MouseMove(object sender, MouseEventArgs e)
        {
            // Same drag logic as the main picture, without measuring or Ctrl handling.
            if (e.Button == MouseButtons.None) return;
            if (Math.Abs(e.X - m_downPos.X) + Math.Abs(e.Y - m_downPos.Y) > 3) m_moved = true;
            Rectangle r = NormRect(m_downPos, e.Location);
            if (e.Button == MouseButtons.Right) Ctrl.FormShowCtrl.DrawRectEnable_Preview(r.Left, r.Top, r.Right, r.Bottom);
            else if (e.Button == MouseButtons.Left) Ctrl.FormShowCtrl.MouseTrans_Preview(e.X - m_lastPos.X, e.Y - m_lastPos.Y);
            m_lastPos = e.Location;
            pic_Preview.Invalidate();
        }

        private void pic_Preview_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button needs release handling; left-drag panning is already applied
            // during the move.
            if (e.Button != MouseButtons.Right) return;
            Rectangle r = NormRect(m_downPos, e.Location);
            // As on the main picture, a right click without movement only removes the rectangle.
            if (m_moved) Ctrl.FormShowCtrl.MouseZoomIn_Preview(r.Left, r.Top, r.Right, r.Bottom);
            Ctrl.FormShowCtrl.DrawRectDisable_Preview();
            pic_Preview.Invalidate();
        }

        /// <summary>
        /// Home：整体显示；设定已切裁片时 Ctrl+Q 使用上次数据，Ctrl+W 取消全部
        /// </summary>
        private void MainForm_Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (Ctrl == null || Ctrl.FormShowCtrl == null) return;
            // Home is ignored while the job grid has focus, so the grid keeps its own Home
            // navigation.
            if (e.KeyCode == Keys.Home && !dg_JobList.ContainsFocus)
            {
                Ctrl.FormShowCtrl.WholeShow();
                Ctrl.FormShowCtrl.WholeShow_Preview();
            }
            else if (e.Control && IsBZBCStep(CutTaskEnum.T1_BZBC_SetCuttedLocus) && (e.KeyCode == Keys.Q || e.KeyCode == Keys.W))
            {
                if (e.KeyCode == Keys.Q) Ctrl.FormShowCtrl.BZBC_UseLastData();
                else Ctrl.FormShowCtrl.BZBC_CancelAll();
            }
            else return;
            // Handled is set only for the recognized keys; every other key returned above and
            // passes on.
            e.Handled = true;
            pic_Main.Invalidate();
        }
        #endregion
    }
}
