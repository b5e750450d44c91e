// Stand-in for the vendor helper library adtoCommon.dll (string and file
// helpers, a small "saved" message window, and the TCP server setting used by the touch-screen
// Modbus component). Only the members that src/ calls; written from those callers.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace adtoCommon
{
    public static class StringHelper
    {
        /// <summary>Splits on one character and drops empty pieces: "X10Y" gives ["X10"], so the
        /// callers' Length checks reject it instead of parsing an empty number.</summary>
        public static string[] SplitString(string text, char separator)
        {
            if (string.IsNullOrEmpty(text)) return new string[0];
            return text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public static class FileHelper
    {
        /// <summary>Reads the whole text file (BOM honoured, else Encoding.Default) into content.
        /// Returns false with content "" and the reason in errorMsg when it cannot be read.</summary>
        public static bool GetFileContent(string path, ref string content, ref string errorMsg)
        {
            try
            {
                content = File.ReadAllText(LocalPath(path), Encoding.Default);
                errorMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                content = "";
                errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>The callers build Windows paths with '\'; use the local separator.</summary>
        internal static string LocalPath(string path)
        {
            return path == null ? null : path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    /// <summary>A small non-modal message window. Set ShowText, call ReCalFormSize() before reading
    /// Width/Height, then Show(). It closes on a click or by itself after CloseAfterMs.</summary>
    public class MsgShowForm1 : Form
    {
        private readonly Label label = new Label();
        private readonly Timer closeTimer = new Timer();
        public int CloseAfterMs = 2000;

        public MsgShowForm1()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            label.AutoSize = true;
            label.Location = new Point(20, 20);
            label.Font = new Font(FontFamily.GenericSansSerif, 12f);
            Controls.Add(label);
            label.Click += delegate { Close(); };
            Click += delegate { Close(); };
            closeTimer.Tick += delegate { closeTimer.Stop(); Close(); };
            ReCalFormSize();
        }

        public string ShowText
        {
            get { return label.Text; }
            set { label.Text = value ?? ""; Text = label.Text; }
        }

        /// <summary>Sizes the window to the text plus a 20 px margin on every side.</summary>
        public void ReCalFormSize()
        {
            Size text = TextRenderer.MeasureText(label.Text.Length == 0 ? " " : label.Text, label.Font);
            label.Size = text;
            ClientSize = new Size(Math.Max(text.Width + 40, 160), text.Height + 40);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (CloseAfterMs > 0) { closeTimer.Interval = CloseAfterMs; closeTimer.Start(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }

    namespace Property
    {
        /// <summary>Where the Modbus TCP server listens. The AdToModbus stand-in does not bind
        /// ServerIPAddress: see AdToModbus.Controls.adtoTcpModbus.BindAddress.</summary>
        public class TcpServerSetting
        {
            public string ServerIPAddress = "127.0.0.1";
            public int ServerPort = 502;
        }
    }
}
