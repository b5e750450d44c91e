/*
 * Collects a password in a modal dialog: one masked box, or two when label2 is not null, so a new
 * password can be typed twice. The caller shows it, checks for OK, then reads Password and, with
 * two boxes, IsSame.
 */
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// 输入密码；给出 label2 时再要求输入一次（修改密码）。
    /// </summary>
    public class PasswordForm : Form
    {
        /// <summary>
        /// tb2 stays null unless label2 is given, and IsSame treats that null as a match.
        /// </summary>
        private TextBox tb1 = new TextBox { PasswordChar = '*', Width = 240 }, tb2;

        public PasswordForm(string caption, string label, string label2, string okText, string closeText)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel p = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
            p.Controls.Add(new Label { Text = label, AutoSize = true });
            p.Controls.Add(tb1);
            if (label2 != null)
            {
                tb2 = new TextBox { PasswordChar = '*', Width = 240 };
                p.Controls.Add(new Label { Text = label2, AutoSize = true });
                p.Controls.Add(tb2);
            }
            // Each button's DialogResult closes the modal dialog with that result, and
            // AcceptButton and CancelButton below tie the buttons to Enter and Escape.
            Button ok = new Button { Text = okText, DialogResult = DialogResult.OK, AutoSize = true };
            Button close = new Button { Text = closeText, DialogResult = DialogResult.Cancel, AutoSize = true };
            FlowLayoutPanel b = new FlowLayoutPanel { AutoSize = true };
            b.Controls.Add(ok);
            b.Controls.Add(close);
            p.Controls.Add(b);
            Controls.Add(p);
            AcceptButton = ok;
            CancelButton = close;
        }

        /// <summary>
        /// Only the first box is returned, so with two boxes the caller must check IsSame as well.
        /// </summary>
        public string Password { get { return tb1.Text; } }

        /// <summary>
        /// 两次输入是否一致（只有一个输入框时总为真）。
        /// </summary>
        public bool IsSame { get { return tb2 == null || tb1.Text == tb2.Text; } }
    }
}
