namespace CutControl
{
    partial class LicenseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.lb_Msg = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonLisenceoIn = new System.Windows.Forms.Button();
            this.buttonLisenceoOut = new System.Windows.Forms.Button();
            this.panel_Menu = new System.Windows.Forms.Panel();
            this.lb_Caption = new System.Windows.Forms.Label();
            this.panel_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Image = global::CutControl.Properties.Resources.warning_blue_48;
            this.label2.Location = new System.Drawing.Point(11, 72);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 54);
            this.label2.TabIndex = 25;
            // 
            // lb_Msg
            // 
            this.lb_Msg.AutoSize = true;
            this.lb_Msg.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Msg.Location = new System.Drawing.Point(96, 86);
            this.lb_Msg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Msg.Name = "lb_Msg";
            this.lb_Msg.Size = new System.Drawing.Size(208, 21);
            this.lb_Msg.TabIndex = 24;
            this.lb_Msg.Text = "请将许可证发给生产厂家";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(491, 282);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(153, 64);
            this.buttonClose.TabIndex = 22;
            this.buttonClose.Text = "退出";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonLisenceoIn
            // 
            this.buttonLisenceoIn.BackColor = System.Drawing.Color.Lime;
            this.buttonLisenceoIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLisenceoIn.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLisenceoIn.Location = new System.Drawing.Point(16, 211);
            this.buttonLisenceoIn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonLisenceoIn.Name = "buttonLisenceoIn";
            this.buttonLisenceoIn.Size = new System.Drawing.Size(628, 64);
            this.buttonLisenceoIn.TabIndex = 21;
            this.buttonLisenceoIn.Text = "导入许可";
            this.buttonLisenceoIn.UseVisualStyleBackColor = false;
            this.buttonLisenceoIn.Click += new System.EventHandler(this.buttonLisenceoIn_Click);
            // 
            // buttonLisenceoOut
            // 
            this.buttonLisenceoOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLisenceoOut.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLisenceoOut.Location = new System.Drawing.Point(16, 144);
            this.buttonLisenceoOut.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonLisenceoOut.Name = "buttonLisenceoOut";
            this.buttonLisenceoOut.Size = new System.Drawing.Size(628, 64);
            this.buttonLisenceoOut.TabIndex = 18;
            this.buttonLisenceoOut.Text = "生成许可证→厂家";
            this.buttonLisenceoOut.UseVisualStyleBackColor = true;
            this.buttonLisenceoOut.Click += new System.EventHandler(this.buttonLisenceoOut_Click);
            // 
            // panel_Menu
            // 
            this.panel_Menu.BackgroundImage = global::CutControl.Properties.Resources._1_25_标题底图_中_1像素平铺底图;
            this.panel_Menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Menu.Controls.Add(this.lb_Caption);
            this.panel_Menu.Location = new System.Drawing.Point(15, 15);
            this.panel_Menu.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel_Menu.Name = "panel_Menu";
            this.panel_Menu.Size = new System.Drawing.Size(323, 39);
            this.panel_Menu.TabIndex = 66;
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
            // LicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 356);
            this.ControlBox = false;
            this.Controls.Add(this.panel_Menu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lb_Msg);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonLisenceoIn);
            this.Controls.Add(this.buttonLisenceoOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "LicenseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "认证";
            this.Load += new System.EventHandler(this.LicenseForm_Load);
            this.Resize += new System.EventHandler(this.CloseSystemWarn_Resize);
            this.panel_Menu.ResumeLayout(false);
            this.panel_Menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lb_Msg;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonLisenceoIn;
        private System.Windows.Forms.Button buttonLisenceoOut;
        private System.Windows.Forms.Panel panel_Menu;
        private System.Windows.Forms.Label lb_Caption;
    }
}
