/*
 * Adds the cutting buttons to the main form and enables the operator-answer buttons only while the
 * current cut step expects an answer. InitCutParts creates the buttons and then calls
 * RefreshCutParts once, so they start in a state that matches the step. RefreshCutParts reads the
 * shared Ctrl.CurCutTask and CutCtrl.CurTask, so it has to run again whenever those change. Run
 * goes through the usage check in btn_Run_Click before Ctrl.StartCut is called.
 */
using System;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// 切割：运行、报警复位、停止、伺服使能、裁断塑料薄膜，以及切割中等待操作员的步骤的确认/否定/结束。
    /// 确认也可来自机头按钮和触摸屏。
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// These are kept as fields because RefreshCutParts switches their Enabled state; the other
        /// buttons added here never change state.
        /// </summary>
        private Button btn_Run, btn_CutYes, btn_CutNo, btn_CutEnd;

        partial void InitCutParts()
        {
            btn_Run = AddButton(Language.MF_btn_Run, btn_Run_Click);
            AddButton(Language.MF_btn_AlarmReset, (s, e) => Ctrl.AlarmReset());
            AddButton(Language.Other_Hard_btnStop, (s, e) => Ctrl.Stop());
            AddButton(Language.Other_Hard_btn_SevOn, (s, e) => Ctrl.sevOn());
            AddButton(Language.New_Name_BMP_QieDuanBoMo, (s, e) => Ctrl.StartCutPlastic());
            btn_CutYes = AddButton(Language.Other_Hard_Yes, (s, e) => Ctrl.CutTask(CutTaskFeedBackEnum.Yes));
            btn_CutNo = AddButton(Language.Other_Hard_No, (s, e) => Ctrl.CutTask(CutTaskFeedBackEnum.No));
            btn_CutEnd = AddButton(Language.Other_Cancel, (s, e) => Ctrl.CutTask(CutTaskFeedBackEnum.EndCut));
            // Sets the starting Enabled state from the current step instead of waiting for the
            // next refresh.
            RefreshCutParts();
        }

        /// <summary>
        /// 确认/否定只在等待操作员的步骤可用（等待按钮、等待输入、暂停、走裁选片），结束在整个切割中可用。
        /// </summary>
        partial void RefreshCutParts()
        {
            string step = Ctrl.CurCutTask.ToString();
            bool cutting = CutCtrl.CurTask == SysRunStatus.Cutting;
            // Step names are matched by suffix, so any enum value whose name ends in WaitBtn,
            // WaitDI, ConfirmLocusPos_Load or ConfirmIKnife_Load counts. Pause and the two BZBC
            // steps are matched exactly. Outside Cutting, both Yes and No are off.
            btn_CutYes.Enabled = btn_CutNo.Enabled = cutting && (step.EndsWith("WaitBtn") || step.EndsWith("WaitDI") || step.EndsWith("ConfirmLocusPos_Load")
                || step.EndsWith("ConfirmIKnife_Load") || Ctrl.CurCutTask == CutTaskEnum.Pause
                || Ctrl.CurCutTask == CutTaskEnum.T1_BZBC_SetCuttedLocus || Ctrl.CurCutTask == CutTaskEnum.T1_BZBC_SetMoNiPoint);
            btn_CutEnd.Enabled = cutting;
        }

        /// <summary>
        /// 运行：超过使用次数限制时拒绝并提示，否则开始切割作业列表的第一个文件。
        /// </summary>
        private void btn_Run_Click(object sender, EventArgs e)
        {
            // A false result here means nothing is started.
            if (!Global.isCanRun_Three())
            {
                new PromptDialog { ShowText = Language.New_Other_HaveNoUseDay }.Show(this);
                return;
            }
            Ctrl.StartCut();
        }
    }
}
