/*
 * Creates the main window's fixed controls. On Load it constructs CutCtrl, calls Ctrl.Init, and
 * then runs the Init*Parts hooks that other partial files implement; a partial method without a
 * body compiles to nothing. A 200 ms timer drives the display: each tick updates the task and info
 * text, clears warnings after 3 seconds, runs the Refresh*Parts hooks and repaints pic_Main. The
 * picture size is copied into Ctrl before FormShowCtrl draws, and closing stops the timer before
 * Ctrl.UnInit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// 主窗口：创建 CutCtrl 并初始化硬件，显示裁床画面、当前任务和提示信息，关闭时 UnInit。
    /// 各部分（作业列表、硬件、裁剪、触摸屏、记录、诊断）在各自的 MainForm.*.cs 中加入控件。
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Null until MainForm_Load, which is why the size and paint handlers check it.
        /// </summary>
        public CutCtrl Ctrl;
        protected MenuStrip menu_Main;
        protected FlowLayoutPanel panel_Buttons;
        protected PictureBox pic_Main;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lb_Task, lb_Info;
        private Timer timer_Refresh;
        /// <summary>
        /// Which warning is on screen and when it first appeared; together they time the 3-second
        /// display.
        /// </summary>
        private InfoWarn shownWarn = InfoWarn.Space;
        private DateTime shownWarnTime;

        partial void InitWindowParts();
        partial void InitHardwareParts();
        partial void InitCutParts();
        partial void InitModbusParts();
        partial void InitRecordsParts();
        partial void InitDebugParts();
        partial void RefreshWindowParts();
        partial void RefreshCutParts();
        partial void RefreshDebugParts();

        public MainForm()
        {
            Text = Language.MainForm_Caption;
            ClientSize = new Size(1200, 740);
            pic_Main = new PictureBox { Dock = DockStyle.Fill };
            panel_Buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            menu_Main = new MenuStrip();
            statusStrip = new StatusStrip();
            lb_Task = new ToolStripStatusLabel();
            lb_Info = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            statusStrip.Items.AddRange(new ToolStripItem[] { lb_Task, lb_Info });
            // pic_Main is added first so it docks last and fills the space left by the bars and
            // panels.
            Controls.Add(pic_Main);
            Controls.Add(panel_Buttons);
            Controls.Add(menu_Main);
            Controls.Add(statusStrip);
            MainMenuStrip = menu_Main;
            // A Windows Forms timer ticks on the UI thread, so the tick handler updates controls
            // directly.
            timer_Refresh = new Timer { Interval = 200 };
            timer_Refresh.Tick += timer_Refresh_Tick;
            pic_Main.Paint += pic_Main_Paint;
            pic_Main.Resize += (s, e) => SetPicBoxSize();
            Load += MainForm_Load;
            FormClosing += MainForm_FormClosing;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Ctrl.Init runs before the part hooks, so they can use Ctrl and FormShowCtrl.
            Ctrl = new CutCtrl();
            Ctrl.Init();
            InitWindowParts();
            InitHardwareParts();
            InitCutParts();
            InitModbusParts();
            InitRecordsParts();
            InitDebugParts();
            pic_Main.BackColor = ColorPen.GetColor(ColorPen.Pen_BackGroundColor);
            // Called after every part has added its controls, so the stored size reflects the
            // final layout.
            SetPicBoxSize();
            timer_Refresh.Start();
        }

        /// <summary>
        /// 按钮：文字来自 Language，点击时执行 click。
        /// </summary>
        protected Button AddButton(string text, EventHandler click)
        {
            // Buttons appear in the top bar in call order.
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            panel_Buttons.Controls.Add(b);
            return b;
        }

        private void SetPicBoxSize()
        {
            // Resize can fire before Load has created Ctrl.
            if (Ctrl == null || Ctrl.FormShowCtrl == null) return;
            Ctrl.PicBoxWidth = pic_Main.ClientSize.Width;
            Ctrl.PicBoxHeight = pic_Main.ClientSize.Height;
            Ctrl.FormShowCtrl.WholeShow();
            pic_Main.Invalidate();
        }

        private void pic_Main_Paint(object sender, PaintEventArgs e)
        {
            if (Ctrl == null || Ctrl.FormShowCtrl == null || pic_Main.ClientSize.Width == 0 || pic_Main.ClientSize.Height == 0) return;
            Ctrl.FormShowCtrl.RefreshShow(e.Graphics, pic_Main.ClientRectangle, pic_Main.ClientSize.Width, pic_Main.ClientSize.Height);
        }

        /// <summary>
        /// 当前任务的文字：MF_SysRunStatus_ 加任务名。
        /// </summary>
        public static string TaskText(SysRunStatus task)
        {
            // For example, the enum value Cutting looks up the field MF_SysRunStatus_Cutting on
            // Language; if no such field exists, the enum name itself is shown.
            var f = typeof(Language).GetField("MF_SysRunStatus_" + task);
            return f != null ? (string)f.GetValue(null) : task.ToString();
        }

        private void timer_Refresh_Tick(object sender, EventArgs e)
        {
            lb_Task.Text = TaskText(CutCtrl.CurTask);
            // 警告显示 3 秒后清除，状态栏再显示当前信息。
            if (Ctrl.CurInfoWarn != shownWarn)
            {
                shownWarn = Ctrl.CurInfoWarn;
                shownWarnTime = DateTime.Now;
            }
            else if (shownWarn != InfoWarn.Space && (DateTime.Now - shownWarnTime).TotalSeconds >= 3)
            {
                Ctrl.InfoWarnClear();
                shownWarn = InfoWarn.Space;
            }
            // A pending warning takes priority over the normal info message.
            lb_Info.Text = Ctrl.CurInfoWarn != InfoWarn.Space ? Language.GetMsgWarn(Ctrl.CurInfoWarn) : Language.GetMsg(Ctrl.CurInfo);
            RefreshWindowParts();
            RefreshCutParts();
            RefreshDebugParts();
            pic_Main.Invalidate();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first so that no tick reaches Ctrl after UnInit.
            timer_Refresh.Stop();
            if (Ctrl != null) Ctrl.UnInit();
        }
    }
}
