/*
 * Lets the user export a license request for this machine and import a license file returned for
 * it, inside a borderless, rounded, draggable dialog. Export joins the identifier passed to the
 * constructor with counters and version read from the LicRenZheng object, flips the low bit of
 * every UTF-16 byte, converts the result with Class1.StringToBinary, writes a temporary file and
 * hands it to HerpEncrypt.Encrypt. Import reverses that chain through HerpEncrypt.Decrypt,
 * Class1.BinaryToString and the same bit flip, stores the text in ProductKey and closes with
 * DialogResult.OK. The title-bar mouse handlers share the drag fields, and every resize rebuilds
 * the window region and recentres the caption.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using adtoCommon;
using System.IO;
namespace CutControl
{
    public partial class LicenseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Identifier supplied by the caller; it leads the exported string, ahead of
        /// Global.RenZheng_隔离.
        /// </summary>
        string boardcpuid = "";
        /// <summary>
        /// Set by import to the decoded license text; it is public, so it stays readable on the
        /// form after the form closes with OK.
        /// </summary>
        public string ProductKey = "";
        public string SoftInfo = "";//生成lic文件夹带出来的厂家信息


        /// <summary>
        /// Source of the count, trial-time and version fields written on export; it is only read
        /// here.
        /// </summary>
        LicRenZheng curlic;

        /// <summary>
        /// Used as the width and height of each corner arc box, so the visible corner radius is
        /// half this value.
        /// </summary>
        private int _arcRadius = 10;// 窗口圆角半径
        /// <summary>
        /// Height given to panel_Menu on every resize.
        /// </summary>
        private int _menuHeight = 40;//菜单高度
        private int _space_X = 20;//输入框离X边界位置
        private int _space_Y = 15;//输入框离Y边界位置
        private int _space_btn = 45;//按钮距离下方边距

        private int _tbWidth = 283;//用户名输入框TextBox宽度 
        private int _tbHeight = 30;//用户名输入框TextBox高度 
        private int _btnWidth = 86;//按钮宽度
        private int _btnHeight = 30;//按钮高度
        private int _lbWidth = 283;//label宽度
        private int _lbHeight = 30;//labelW长度
        private int _dirwidth_Old = 100;//标题栏宽度

        private Color backcolor = Color.FromKnownColor(KnownColor.Control);//背景 
        private Color menucolor = Color.Gray;//标题栏背景框颜
        private Color btncolor = Color.White;//按钮背景颜色
        private Color lbcolor = Color.Transparent;//Label背景颜色
        /// <summary>
        /// Drag state: mov is true only between a title-bar press and either its release or the
        /// cursor leaving the bar. xpos and ypos hold the screen cursor position at the press, and
        /// leftold and topold hold the form position.
        /// </summary>
        bool mov = false;
        int xpos = 0;
        int ypos = 0;
        int leftold = 0;
        int topold = 0;
        /// <summary>
        /// Applied as the form background on every resize.
        /// </summary>
        private Color m_layOut_All_InitColor = Color.FromArgb(196, 216, 243);
        public LicenseForm(string value, LicRenZheng valuelic)
        {
            InitializeComponent();
            boardcpuid = value;
            curlic = valuelic;


        }

        /// <summary>
        /// Asks for a folder, creates a timestamped .licc file inside it and returns its path;
        /// returns an empty string if the dialog is cancelled.
        /// </summary>
        string getPathDir()
        {
            string path = "";
            FolderBrowserDialog openfiledialog = new FolderBrowserDialog();
            if (openfiledialog.ShowDialog() == DialogResult.OK)
            {
                path = openfiledialog.SelectedPath + "\\Lisence"
                + DateTime.Now.Year + "-"
                + DateTime.Now.Month + "-"
                + DateTime.Now.Day + "-"
                + DateTime.Now.Hour + "-"
                + DateTime.Now.Minute + "-"
                + DateTime.Now.Second + ".licc";
                File.Create(path);
            }
            return path;
        }

        /// <summary>
        /// Flips bit 0 of every byte of the UTF-16 encoding, so 0x41 becomes 0x40 and 0x40 becomes
        /// 0x41. Flipping a byte twice restores it, which is why import runs this same method on
        /// the decoded text.
        /// </summary>
        string fanzhuanBit(string input)
        {
            Byte[] bBox = System.Text.Encoding.Unicode.GetBytes(input);

            for (int i = 0; i < bBox.Length; i++)
            {
                byte newbit = bBox[i];
                if ((newbit & 1) == 0)
                {
                    bBox[i] = (Byte)(bBox[i] | 1);
                }
                else
                {
                    bBox[i] = (Byte)(bBox[i] & 254);
                }


            }
            return System.Text.Encoding.Unicode.GetString(bBox, 0, bBox.Length);
        }
        private void buttonLisenceoOut_Click(object sender, EventArgs e)
        {
            //导出 

            string path = "";
            FolderBrowserDialog openfiledialog = new FolderBrowserDialog();
            if (openfiledialog.ShowDialog() == DialogResult.OK)
            {
                // Timestamp parts are not zero-padded, so a month of 3 gives "-3-", and file names
                // need not sort by time.
                path = openfiledialog.SelectedPath + "\\Lisence"
                + DateTime.Now.Year + "-"
                + DateTime.Now.Month + "-"
                + DateTime.Now.Day + "-"
                + DateTime.Now.Hour + "-"
                + DateTime.Now.Minute + "-"
                + DateTime.Now.Second + ".licc";
            }
            else
            {
                return;
            }



            // Relative path, resolved against the current working directory, whereas import builds
            // its temporary path from Application.StartupPath.
            string filepath = ".\\SysIni\\licccc.txt";
            string licfile = filepath;
            //创建
            if (!System.IO.File.Exists(filepath))
            {
                // Closed at once so the FileStream below can open the file.
                FileStream fs1 = File.Create(filepath);
                fs1.Close();
            }

            //1模块码（添加的CPUID）
            //2RenZheng_认证次数
            //3TestV_最大试用时间
            //4TestV_已经试用的时间
            //5Version_当前版本

            //写成string流
            FileStream fs = new FileStream(licfile, FileMode.Open);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);
            // Each field is prefixed with its communication tag from curlic, and the fields are
            // separated by "*". Any nonzero version is written as 1, and zero as 0.
            string resulttwithkey = boardcpuid
                + Global.RenZheng_隔离
                + curlic.Lic_认证次数通信标识 + curlic.Lic_认证次数.ToString() + "*"
                + curlic.TestV_最大试用时间通信标识 + curlic.TestV_最大试用时间.ToString() + "*"
                + curlic.TestV_已经试用的时间通信标识 + curlic.TestV_已经试用的时间.ToString() + "*"
                + curlic.Version_当前版本通信标识 + ((int)curlic.Version_当前版本 == 0 ? 0 : 1).ToString();
            // The bit flip comes first and the binary-text conversion second; import undoes them
            // in reverse order.
            string reTT = fanzhuanBit(resulttwithkey);
            reTT = Class1.StringToBinary(reTT);
            sw.WriteLine(reTT);
            sw.Close();
            fs.Close();

            // The encrypted copy goes to the chosen path, and the plain temporary file is deleted
            // next.
            HerpEncrypt.Encrypt(filepath, path);

            //弹出操作成功
            System.IO.File.Delete(filepath);
            adtoCommon.MsgShowForm1 TMsgShow1 = new adtoCommon.MsgShowForm1();
            TMsgShow1.ShowText = Language.Other_ExportSuccess;
            TMsgShow1.StartPosition = FormStartPosition.Manual;
            System.Drawing.Point p = new System.Drawing.Point();

            // The size must be recalculated before centring, because the centre calculation uses
            // the message form's Width and Height.
            TMsgShow1.ReCalFormSize();
            p.X = Location.X + this.Width / 2 - TMsgShow1.Width / 2;
            p.Y = Location.Y + this.Height / 2 - TMsgShow1.Height / 2;
            TMsgShow1.Location = p;
            TMsgShow1.TopMost = true;
            TMsgShow1.Show();

        }


        private void buttonLisenceoIn_Click(object sender, EventArgs e)
        {
            //导入
            OpenFileDialog aa = new OpenFileDialog();
            // Only .lick files are offered, while export writes .licc files.
            aa.Filter = CutControl.Language.New_File_Txt + "(*.lick)|*.lick";
            if (aa.ShowDialog() == DialogResult.OK)
            {

                string result = "";
                string KEY = "";
                string filepath = Application.StartupPath + "//SysIni//licccckkkk.txt";
                // The decrypted text lands in a temporary file, which is read and then deleted.
                HerpEncrypt.Decrypt(aa.FileName, filepath);
                adtoCommon.FileHelper.GetFileContent(filepath, ref result, ref KEY);
                result = Class1.BinaryToString(result);
                ProductKey = fanzhuanBit(result);
                // Called after every successful import, before the temporary file is removed.
                Global.ProRandomOnce();
                System.IO.File.Delete(filepath);



            }
            else
            {
                return;
            }



            // Setting OK tells a ShowDialog caller that the import ran; cancelling the file dialog
            // returns without setting it.
            DialogResult = DialogResult.OK;
            Close();

        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();

        }



        private void panel_Menu_MouseDown(object sender, MouseEventArgs e)
        {
            mov = true;
            // Screen coordinates are used so the offset is not affected by the form moving under
            // the cursor.
            xpos = Control.MousePosition.X;
            ypos = Control.MousePosition.Y;
            leftold = this.Left;
            topold = this.Top;
        }

        private void panel_Menu_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the title bar ends the drag, so a cursor that outruns the panel stops moving
            // the form.
            xpos = 0;
            ypos = 0;
            mov = false;
        }

        private void panel_Menu_MouseMove(object sender, MouseEventArgs e)
        {
            if (mov)
            {
                // The new position is the press-time position plus the total cursor travel:
                // pressed at X 500 with Left 100, a cursor at X 520 gives Left 120.
                this.Left = leftold + (Control.MousePosition.X - xpos);
                this.Top = topold + (Control.MousePosition.Y - ypos);
            }
        }

        private void panel_Menu_MouseUp(object sender, MouseEventArgs e)
        {
            mov = false;
        }


        #region 画标题栏
        //画标题栏
        private void CloseSystemWarn_Resize(object sender, EventArgs e)
        {

            // The region is rebuilt from the current size on each resize, so the clipped outline
            // always matches the form.
            SetWindowRegion();   //设置圆角

            int l_space = 6;//输入框距离左边距的距离
            int l_font = 12;//输入框的字体大小

            //标题栏背景
            System.Drawing.Point pos = new System.Drawing.Point();
            pos.X = 0;
            pos.Y = 0;
            panel_Menu.Location = pos;
            panel_Menu.Height = _menuHeight;
            // The title panel spans the full form width at the top.
            panel_Menu.Width = this.Width;
            panel_Menu.BackColor = menucolor;

            //标题栏报警提示
            lb_Caption.Text = Language.Cut_LisenceForm_Location;
            lb_Caption.ForeColor = Color.White;
            Font tbFont = new Font("宋体", 15, System.Drawing.FontStyle.Bold);
            lb_Caption.Font = tbFont;
            //标题栏背景框的位置
            pos.X = panel_Menu.Width / 2 - lb_Caption.Width / 2;
            pos.Y = panel_Menu.Height / 2 - lb_Caption.Height / 2;
            lb_Caption.Location = pos;

            //整个框架的底色
            this.BackColor = m_layOut_All_InitColor;


        }
        #endregion

        #region 返回圆角
        /// <summary>
        /// 生成窗口自定义样式
        /// </summary>
        public void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath = new System.Drawing.Drawing2D.GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            FormPath = GetRoundedRectPath(rect, _arcRadius);
            this.Region = new System.Drawing.Region(FormPath);
        }

        /// <summary>
        /// 获取圆角矩形区域
        /// </summary>
        /// <param name="rect">窗体矩形区域</param>
        /// <param name="radius">圆角矩形</param>
        /// <returns>带圆角的矩形区域</returns>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // The diameter equals the radius, so each arc box is radius pixels square.
            int diameter = radius;
            System.Drawing.Point tmpPoint = rect.Location;
            Rectangle arcRect = new Rectangle(tmpPoint, new Size(diameter, diameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);
            // Arcs are added clockwise from the top-left (180, 270, 0, 90 degrees), with the box
            // moved to each corner in turn. For a 659×356 form and radius 10, the top-right box X
            // is 649 and the bottom boxes' Y is 346.
            arcRect.X = rect.Right - diameter;
            // 右上角
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            // 右下角
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            // 左下角
            path.AddArc(arcRect, 90, 90);
            // 闭合区域
            path.CloseFigure();
            return path;
        }
        #endregion

        private void LicenseForm_Load(object sender, EventArgs e)
        {
            // Localized texts replace the designer defaults when the form loads.
            lb_Msg.Text = Language.New_LicForm_lb_Msg;
            buttonLisenceoOut.Text = Language.New_LicForm_buttonLisenceoOut;
            buttonLisenceoIn.Text = Language.New_LicForm_buttonLisenceoIn;
            buttonClose.Text = Language.New_LicForm_buttonClose;

        }
    }
}
