// Stand-in for the motion card vendor's configuration editor (namespace config, CfgForm).
// A plain text editor for the card's config file: OK saves it back, Cancel closes unchanged.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace config
{
    public class CfgForm : Form
    {
        private readonly TextBox textBox = new TextBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();
        private string cfgPath = "";

        public CfgForm()
        {
            Text = "Config";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.AcceptsReturn = true;
            textBox.AcceptsTab = true;
            textBox.Font = new Font(FontFamily.GenericMonospace, 9f);
            textBox.Dock = DockStyle.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            btnCancel.Text = "Cancel";
            btnOk.Text = "OK";
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };
            btnOk.Click += delegate { if (Save()) { DialogResult = DialogResult.OK; Close(); } };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(textBox);
            Controls.Add(buttons);
            CancelButton = btnCancel;
        }

        /// <summary>The config file to edit; '\' in the path is taken as the directory separator.</summary>
        public void SetCfgPath(string path)
        {
            cfgPath = adtoCommon.FileHelper.LocalPath(path ?? "");
            Text = "Config - " + Path.GetFileName(cfgPath);
        }

        /// <summary>Loads the file's text into the editor; a missing file gives an empty editor.</summary>
        public void Init()
        {
            textBox.Text = File.Exists(cfgPath) ? File.ReadAllText(cfgPath, Encoding.Default) : "";
            textBox.Modified = false;
        }

        public string CfgText { get { return textBox.Text; } set { textBox.Text = value; } }

        /// <summary>Writes the editor's text to the config file, creating its folder if needed.</summary>
        public bool Save()
        {
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(cfgPath));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.WriteAllBytes(cfgPath, Encoding.Default.GetBytes(textBox.Text)); // no BOM added
                textBox.Modified = false;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
