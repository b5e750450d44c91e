/*
 * A borderless dialog that exchanges license files. Export turns the three Global.ThreeLic entries
 * and a counter into one text line, encodes it, encrypts it to a chosen folder and shows a centred
 * message. Import decrypts a chosen file, decodes its content into ProductKey and closes with
 * DialogResult.OK. The mouse handlers on panel_Menu share the mov, xpos, ypos, leftold and topold
 * fields so the window can be dragged. Resize clips the window to a rounded rectangle and lays out
 * the title bar.
 */
using CutControl.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;


namespace CutControl
{
    public class ThreeLicForm : Form
    {
        // Fields
        private string boardcpuid = "";
        private Button buttonClose;
        private Button buttonLisenceoIn;
        private Button buttonLisenceoOut;
        private IContainer components = null;
        private int leftold;
        /// <summary>
        /// Set only by a successful import, so callers should read it only after DialogResult.OK.
        /// </summary>
        public string ProductKey = "";
        public string SoftInfo = "";
        private int topold;
        private int xpos;
        private int ypos;

        private System.Drawing.Color m_layOut_All_InitColor = Color.FromArgb(196, 216, 243);

        private Panel panel_Menu;
        /// <summary>
        /// Passed to GetRoundedRectPath, which uses it as the side of each corner's arc box.
        /// </summary>
        private int _arcRadius = 10;
        private int _menuHeight = 40;
        private int _space_X = 20;
        private int _space_Y = 15;

        private int _space_btn = 45;
        private int _tbWidth = 283;
        private int _tbHeight = 30;
        private int _btnWidth = 86;
        private int _btnHeight = 30;
        private int _lbWidth = 283;
        private int _lbHeight = 30;
        private int _dirwidth_Old = 100;

        private Color backcolor = Color.FromKnownColor(KnownColor.Control);
        private Color menucolor = Color.Gray;
        private Color btncolor = Color.White;
        private Color lbcolor = Color.Transparent;
        /// <summary>
        /// True from a press on the title panel until the mouse is released or leaves the panel.
        /// </summary>
        private bool mov = false;
        private Label lb_Caption;

        // Methods
        public ThreeLicForm()
        {
            this.InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// The temp file name is relative to the working directory. The plaintext exists only
        /// between decryption and the delete.
        /// </summary>
        private void buttonLisenceoIn_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Language.New_File_Txt + "(*.lickT)|*.lickT";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                string path = "";
                string fname = "";
                string tempFileName = ".\\SysIni\\threelicccckkkk.txt";
                HerpEncrypt.Decrypt(dialog.FileName, tempFileName);
                // Only the content returned in path is used; fname is ignored.
                adtoCommon.FileHelper.GetFileContent(tempFileName, ref path, ref fname);

                // Reverses the Class1.StringToBinary encoding that export applies.
                path = Class1.BinaryToString(path);
                this.ProductKey = path;
                System.IO.File.Delete(tempFileName);
            }
            else
            {
                // On cancel the dialog stays open and its result is unchanged.
                return;
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void buttonLisenceoOut_Click(object sender, EventArgs e)
        {
            string floder = "";
            FolderBrowserDialog diag = new FolderBrowserDialog();
            if (diag.ShowDialog() == DialogResult.OK)
            {
                // The time parts are not zero-padded, so 9:05:03 becomes "9-5-3".
                floder = diag.SelectedPath + "\\" + "CCCC" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + ".liccT";
            }
            else
            {
                return;
            }

            string tempFileNamePath = ".\\SysIni\\threelicccc.txt";

            string tempFileName = tempFileNamePath;
            // Creates the temp file if it is missing, so that FileMode.Open below cannot fail for
            // lack of a file.
            if (!System.IO.File.Exists(tempFileNamePath))
            {
                System.IO.FileStream fs2 = System.IO.File.Create(tempFileNamePath);
                fs2.Close();
            }
            System.IO.FileStream fs = new System.IO.FileStream(tempFileName, FileMode.Open);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.Default);

            // The record has eleven '*'-separated fields: isEnable, isOK and Time for each of the
            // three entries, then a random value and the total counter.
            string date = (Global.ThreeLic_1.isEnable ? "1" : "0") + "*" + (Global.ThreeLic_1.isOK ? "1" : "0") + "*" + Global.ThreeLic_1.Time + "*" + (Global.ThreeLic_2.isEnable ? "1" : "0") + "*" + (Global.ThreeLic_2.isOK ? "1" : "0") + "*" + Global.ThreeLic_2.Time + "*" + (Global.ThreeLic_3.isEnable ? "1" : "0") + "*" + (Global.ThreeLic_3.isOK ? "1" : "0") + "*" + Global.ThreeLic_3.Time + "*" + Global.GetRandom8() + "*" + Global.ThreeLic_TotalCounter.ToString();

            string str1 = date;

            str1 = Class1.StringToBinary(str1);

            sw.WriteLine(str1);
            // The writer is closed before encryption so the encoded line has been flushed to disk
            // when Encrypt reads it.
            sw.Close();
            fs.Close();
            HerpEncrypt.Encrypt(tempFileNamePath, floder);
            System.IO.File.Delete(tempFileNamePath);
            adtoCommon.MsgShowForm1 Frm = new adtoCommon.MsgShowForm1();
            Frm.ShowText = Language.Other_ExportSuccess;
            Frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            System.Drawing.Point p = new System.Drawing.Point();
            // Size is recalculated before positioning so the centring uses the final width and
            // height.
            Frm.ReCalFormSize();
            // This centres the message over this form: a 412-wide form and a 200-wide message give
            // X = Left + 106.
            p.X = this.Location.X + (this.Width / 2 - Frm.Width / 2);
            p.Y = this.Location.Y + (this.Height / 2 - Frm.Height / 2);
            Frm.Location = p;
            Frm.TopMost = true;
            Frm.Show();
        }
        private Label label2;
        public Label lb_Msg;

        /// <summary>
        /// Records the cursor and window positions at the press. MouseMove offsets the window from
        /// these.
        /// </summary>
        private void panel_Menu_MouseDown(object sender, MouseEventArgs e)
        {
            this.mov = true;
            this.xpos = Control.MousePosition.X;
            this.ypos = Control.MousePosition.Y;
            this.leftold = base.Left;
            this.topold = base.Top;
        }

        /// <summary>
        /// Ends the drag if the cursor leaves the panel, so a fast move off the bar stops the drag.
        /// </summary>
        private void panel_Menu_MouseLeave(object sender, EventArgs e)
        {
            this.xpos = 0;
            this.ypos = 0;
            this.mov = false;
        }

        /// <summary>
        /// The window moves by the cursor's change since the press: pressing at X 500 with Left
        /// 300, then moving to 520, gives Left 320.
        /// </summary>
        private void panel_Menu_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mov)
            {
                base.Left = this.leftold + (Control.MousePosition.X - this.xpos);
                base.Top = this.topold + (Control.MousePosition.Y - this.ypos);
            }
        }

        private void panel_Menu_MouseUp(object sender, MouseEventArgs e)
        {
            this.mov = false;
        }

        /// <summary>
        /// Clips the whole form, at its current size, to the rounded shape, so it must be reapplied
        /// whenever the size changes.
        /// </summary>
        public void SetWindowRegion()
        {

            System.Drawing.Drawing2D.GraphicsPath FormPath = new System.Drawing.Drawing2D.GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            FormPath = GetRoundedRectPath(rect, _arcRadius);
            this.Region = new Region(FormPath);
        }

        /// <summary>
        /// Arcs of 90 degrees are added clockwise from the top-left corner, and CloseFigure joins
        /// them with straight edges. With radius 10, each corner's curve fits a 10×10 box.
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            System.Drawing.Point p = rect.Location;
            Rectangle arcRect = new Rectangle(p, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            // 左上角圆弧
            path.AddArc(arcRect, 180, 90);
            // 右上角圆弧
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            // 右下角圆弧
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            // 左下角圆弧
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Replaces the designer's built-in texts with the current Language strings.
        /// </summary>
        private void ThreeLicForm_Load(object sender, EventArgs e)
        {
            lb_Msg.Text = Language.New_ThreeLicForm_lb_Msg;
            buttonLisenceoOut.Text = Language.New_ThreeLicForm_buttonLisenceoOut;
            buttonLisenceoIn.Text = Language.New_ThreeLicForm_buttonLisenceoIn;
            buttonClose.Text = Language.New_ThreeLicForm_buttonClose;
        }

        /// <summary>
        /// The region is rebuilt for the new size. The title panel is stretched across the top at
        /// _menuHeight.
        /// </summary>
        private void ThreeLicForm_Resize(object sender, EventArgs e)
        {
            SetWindowRegion();

            System.Drawing.Point p = new System.Drawing.Point();
            p.X = 0;
            p.Y = 0;

            panel_Menu.Location = p;
            panel_Menu.Height = _menuHeight;
            panel_Menu.Width = this.Width;
            panel_Menu.BackColor = menucolor;

            lb_Caption.Text = Language.Cut_LisenceForm_Location;
            lb_Caption.ForeColor = Color.White;
            System.Drawing.Font font = new Font("宋体", 15F, FontStyle.Bold);
            lb_Caption.Font = font;

            // The caption's text and font are set before this so its auto-sized width is final.
            // With integer division, a 412-wide panel and a 100-wide caption put it at X 156.
            p.X = this.panel_Menu.Width / 2 - this.lb_Caption.Width / 2;
            p.Y = this.panel_Menu.Height / 2 - this.lb_Caption.Height / 2;
            lb_Caption.Location = p;

            this.BackColor = m_layOut_All_InitColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form has no border, which is why it is moved by dragging panel_Menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_Msg = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonLisenceoIn = new System.Windows.Forms.Button();
            this.buttonLisenceoOut = new System.Windows.Forms.Button();
            this.panel_Menu = new System.Windows.Forms.Panel();
            this.lb_Caption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_Msg
            // 
            this.lb_Msg.AutoSize = true;
            this.lb_Msg.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Msg.Location = new System.Drawing.Point(86, 96);
            this.lb_Msg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Msg.Name = "lb_Msg";
            this.lb_Msg.Size = new System.Drawing.Size(190, 42);
            this.lb_Msg.TabIndex = 70;
            this.lb_Msg.Text = "三次使用许可\r\n请将许可发给生产厂家";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(239, 307);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(153, 64);
            this.buttonClose.TabIndex = 69;
            this.buttonClose.Text = "退出";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonLisenceoIn
            // 
            this.buttonLisenceoIn.BackColor = System.Drawing.Color.Lime;
            this.buttonLisenceoIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLisenceoIn.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLisenceoIn.Location = new System.Drawing.Point(20, 235);
            this.buttonLisenceoIn.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLisenceoIn.Name = "buttonLisenceoIn";
            this.buttonLisenceoIn.Size = new System.Drawing.Size(372, 64);
            this.buttonLisenceoIn.TabIndex = 68;
            this.buttonLisenceoIn.Text = "导入许可";
            this.buttonLisenceoIn.UseVisualStyleBackColor = false;
            this.buttonLisenceoIn.Click += new System.EventHandler(this.buttonLisenceoIn_Click);
            // 
            // buttonLisenceoOut
            // 
            this.buttonLisenceoOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLisenceoOut.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLisenceoOut.Location = new System.Drawing.Point(20, 168);
            this.buttonLisenceoOut.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLisenceoOut.Name = "buttonLisenceoOut";
            this.buttonLisenceoOut.Size = new System.Drawing.Size(372, 64);
            this.buttonLisenceoOut.TabIndex = 67;
            this.buttonLisenceoOut.Text = "生成许可证→设备厂";
            this.buttonLisenceoOut.UseVisualStyleBackColor = true;
            this.buttonLisenceoOut.Click += new System.EventHandler(this.buttonLisenceoOut_Click);
            // 
            // panel_Menu
            // 
            this.panel_Menu.BackgroundImage = global::CutControl.Properties.Resources._1_25_标题底图_中_1像素平铺底图;
            this.panel_Menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Menu.Controls.Add(this.lb_Caption);
            this.panel_Menu.Location = new System.Drawing.Point(19, 39);
            this.panel_Menu.Margin = new System.Windows.Forms.Padding(4);
            this.panel_Menu.Name = "panel_Menu";
            this.panel_Menu.Size = new System.Drawing.Size(323, 39);
            this.panel_Menu.TabIndex = 72;
            this.panel_Menu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_Menu_MouseDown);
            this.panel_Menu.MouseLeave += new System.EventHandler(this.panel_Menu_MouseLeave);
            this.panel_Menu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_Menu_MouseMove);
            this.panel_Menu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_Menu_MouseUp);
            // 
            // lb_Caption
            // 
            this.lb_Caption.AutoSize = true;
            this.lb_Caption.BackColor = System.Drawing.Color.Transparent;
            this.lb_Caption.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Caption.ForeColor = System.Drawing.Color.Black;
            this.lb_Caption.Location = new System.Drawing.Point(21, 11);
            this.lb_Caption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Caption.Name = "lb_Caption";
            this.lb_Caption.Size = new System.Drawing.Size(26, 25);
            this.lb_Caption.TabIndex = 0;
            this.lb_Caption.Text = "l";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Image = global::CutControl.Properties.Resources.warning_blue_48;
            this.label2.Location = new System.Drawing.Point(15, 96);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 54);
            this.label2.TabIndex = 71;
            // 
            // ThreeLicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 382);
            this.Controls.Add(this.panel_Menu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lb_Msg);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonLisenceoIn);
            this.Controls.Add(this.buttonLisenceoOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ThreeLicForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ThreeLicForm";
            this.Load += new System.EventHandler(this.ThreeLicForm_Load);
            this.Resize += new System.EventHandler(this.ThreeLicForm_Resize);
            this.panel_Menu.ResumeLayout(false);
            this.panel_Menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
