/*
 * Shows a modal stop window while the U axis turns. However the window closes, OnFormClosed stops
 * U. ShowDialog goes through PromptDialog.ShowOnUiThread, so a worker thread can open it over the
 * first open window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// Modal window shown while the U axis turns for a test. Closing it stops U.
    /// </summary>
    public class UAxisCtrl : Form
    {
        private readonly HardWareSet hardWare;

        public UAxisCtrl(HardWareSet hw)
        {
            hardWare = hw;
            Text = "U";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 90);
            // The one button is both AcceptButton and CancelButton, so Enter and Escape close the
            // window just as a click does.
            Button stop = new Button { Text = Language.New_Debug_U_PPU_btn_Stop, DialogResult = DialogResult.OK, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 14f) };
            Controls.Add(stop);
            AcceptButton = stop;
            CancelButton = stop;
        }

        public new DialogResult ShowDialog()
        {
            return PromptDialog.ShowOnUiThread(this, () => base.ShowDialog());
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Runs on every close path, including the title-bar close box, so the window cannot be
            // dismissed without stopping U.
            hardWare.UStop(MachineParaList.UAcc, 2 * MachineParaList.UAcc);
            base.OnFormClosed(e);
        }
    }
}
