using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// 主窗口：创建 CutCtrl 并初始化硬件，显示裁床画面、当前任务和提示信息，关闭时 UnInit。
    /// </summary>
    public partial class MainForm : Form
    {
        public CutCtrl Ctrl;
        private PictureBox pic_Main;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lb_Task, lb_Info;
        private Timer timer_Refresh;

        public MainForm()
        {
            Text = Language.MainForm_Caption;
            ClientSize = new Size(1024, 700);
            pic_Main = new PictureBox { Dock = DockStyle.Fill };
            statusStrip = new StatusStrip();
            lb_Task = new ToolStripStatusLabel();
            lb_Info = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            statusStrip.Items.AddRange(new ToolStripItem[] { lb_Task, lb_Info });
            Controls.Add(pic_Main);
            Controls.Add(statusStrip);
            timer_Refresh = new Timer { Interval = 200 };
            timer_Refresh.Tick += timer_Refresh_Tick;
            pic_Main.Paint += pic_Main_Paint;
            pic_Main.Resize += (s, e) => SetPicBoxSize();
            Load += MainForm_Load;
            FormClosing += MainForm_FormClosing;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Ctrl = new CutCtrl();
            Ctrl.Init();
            pic_Main.BackColor = ColorPen.GetColor(ColorPen.Pen_BackGroundColor);
            SetPicBoxSize();
            timer_Refresh.Start();
        }

        private void SetPicBoxSize()
        {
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
            var f = typeof(Language).GetField("MF_SysRunStatus_" + task);
            return f != null ? (string)f.GetValue(null) : task.ToString();
        }

        private void timer_Refresh_Tick(object sender, EventArgs e)
        {
            lb_Task.Text = TaskText(CutCtrl.CurTask);
            lb_Info.Text = Ctrl.CurInfoWarn != InfoWarn.Space ? Language.GetMsgWarn(Ctrl.CurInfoWarn) : Language.GetMsg(Ctrl.CurInfo);
            pic_Main.Invalidate();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer_Refresh.Stop();
            if (Ctrl != null) Ctrl.UnInit();
        }
    }
}
