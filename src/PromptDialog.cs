using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// Modal message with one OK button. It is opened from DI and touch-screen worker threads, so
    /// ShowDialog runs it on the thread of the first open window when there is one, and returns
    /// when it is closed.
    /// </summary>
    public class PromptDialog : Form
    {
        private readonly Label label = new Label();
        private readonly Button ok;

        public PromptDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Padding = new Padding(20);
            label.AutoSize = true;
            label.Font = new Font(FontFamily.GenericSansSerif, 12f);
            label.Dock = DockStyle.Top;
            ok = new Button { Text = Language.Other_Enter, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            ok.Click += (s, e) => Close();
            Controls.Add(ok);
            Controls.Add(label);
            AcceptButton = ok;
        }

        public string ShowText
        {
            get { return label.Text; }
            set { label.Text = value ?? ""; }
        }

        /// <summary>Mono does not size a form to its docked children, so the window is sized to the text here.</summary>
        protected override void OnLoad(EventArgs e)
        {
            ClientSize = new Size(Math.Max(label.PreferredWidth, ok.PreferredSize.Width) + Padding.Horizontal, label.PreferredHeight + ok.Height + Padding.Vertical);
            base.OnLoad(e);
        }

        public new DialogResult ShowDialog()
        {
            return ShowOnUiThread(this, () => base.ShowDialog());
        }

        /// <summary>
        /// Shows form modally over the first open window, on that window's thread when the caller
        /// is on another one.
        /// </summary>
        internal static DialogResult ShowOnUiThread(Form form, Func<DialogResult> showHere)
        {
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner == null || owner == form) return showHere();
            if (owner.InvokeRequired)
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => form.ShowDialog(owner)));
            return form.ShowDialog(owner);
        }
    }
}
