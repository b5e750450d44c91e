/*
 * Adds three check buttons that all open the same hardware dialog. The board check asks
 * Ctrl.OpenFactoryPara first, and the other two ask Ctrl.OpenDIOTest.
 */
using System;
using System.Windows.Forms;

namespace CutControl
{
    public partial class MainForm
    {
        /// <summary>
        /// 板卡检测、线路检测、状态检测：都打开硬件窗口 CutCtrl.HardWare（轴、IO 监视与设置）。
        /// </summary>
        partial void InitHardwareParts()
        {
            AddButton(Language.MF_btn_BoardCheck, (s, e) => ShowHardWare(true));
            AddButton(Language.MF_btn_LineCheck, (s, e) => ShowHardWare(false));
            AddButton(Language.MF_btn_StatusCheck, (s, e) => ShowHardWare(false));
        }

        /// <summary>
        /// 只在空闲（Space、Ready、Error）时打开；HardWare 是运行中的驱动，只能模态显示，关闭时隐藏而不释放。
        /// </summary>
        private void ShowHardWare(bool factory)
        {
            // A false answer from Ctrl means the dialog is not shown. The finally block runs
            // whether ShowDialog returns or throws.
            if (!(factory ? Ctrl.OpenFactoryPara(true) : Ctrl.OpenDIOTest(true))) return;
            try { CutCtrl.HardWare.ShowDialog(this); }
            finally { Ctrl.OpenDIOTest(false); }
        }
    }
}
