/*
 * Builds the Debug menu from a list of DebugWizard descriptions and opens the chosen wizard in a
 * DebugWizardForm. DebugWizards wires each wizard to CutCtrl members: start, run and stop
 * callbacks, a step-text source, and the read-outs, inputs, buttons and steps its form shows.
 * Several wizards save parameter values in captured locals when they begin and write them back
 * when they stop, so their start and stop callbacks work as a pair. RefreshDebugParts refreshes an
 * open form and keeps the menu disabled while a form is open or while the machine is neither Ready
 * nor Space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// The Debug menu: one item per calibration wizard, each opening the shared DebugWizardForm.
    /// </summary>
    public partial class MainForm
    {
        private ToolStripMenuItem menu_Debug;
        /// <summary>
        /// This is the single wizard window. RefreshDebugParts treats a null or disposed form as
        /// closed, so closing the window is enough to enable the menu again.
        /// </summary>
        private DebugWizardForm debugForm;

        partial void InitDebugParts()
        {
            menu_Debug = new ToolStripMenuItem(DebugText(Language.MF_btn_Debug, "Debug"));
            foreach (DebugWizard w in DebugWizards(Ctrl))
            {
                // A fresh local is made on each pass, so each menu item's handler keeps the wizard
                // it was made for.
                DebugWizard wizard = w;
                // The separator sets the vacuum pressure test, which is the last wizard in the
                // list, apart from the calibration wizards above it.
                if (w.Task == SysRunStatus.Debug_YaLiHengDing) menu_Debug.DropDownItems.Add(new ToolStripSeparator());
                menu_Debug.DropDownItems.Add(w.Text, null, (s, e) => OpenDebugWizard(wizard));
            }
            menu_Main.Items.Add(menu_Debug);
        }

        partial void RefreshDebugParts()
        {
            bool open = debugForm != null && !debugForm.IsDisposed;
            if (open) debugForm.RefreshView();
            // A wizard can only start from Ready or Space, and only one can run at a time. For
            // example, during Cutting the menu stays greyed out even when no form is open.
            menu_Debug.Enabled = !open && (CutCtrl.CurTask == SysRunStatus.Ready || CutCtrl.CurTask == SysRunStatus.Space);
        }

        private void OpenDebugWizard(DebugWizard w)
        {
            // On a refusal no form is created, and debugForm keeps whatever it held before.
            if (!w.Begin()) return;   // refused: the reason shows as the warning in the status bar
            debugForm = new DebugWizardForm(w);
            debugForm.Show(this);
        }

        /// <summary>Menu and field texts come from Language; until its file is loaded they are empty.</summary>
        public static string DebugText(string text, string name) { return string.IsNullOrEmpty(text) ? name : text; }

        /// <summary>
        /// Pairs a step caption with its action, for DebugWizard.Steps.
        /// </summary>
        private static KeyValuePair<string, Action> Step(string name, Action a) { return new KeyValuePair<string, Action>(name, a); }

        /// <summary>
        /// The wizards of the first commit, in menu order, wired to their CutCtrl members.
        /// </summary>
        public static List<DebugWizard> DebugWizards(CutCtrl c)
        {
            // These readers are polled by every read-out that uses them, so the fields show the
            // live commanded X and Y positions and the Z position.
            Func<double> x = () => CutCtrl.XCmdPos, y = () => CutCtrl.YCmdPos, z = () => CutCtrl.HardWare.ZAulPos;
            // The labels are resolved once, when the list is built. They fall back to plain axis
            // letters when the Language texts are not loaded yet.
            string X = DebugText(Language.MF_lb_XPOS, "X"), Y = DebugText(Language.MF_lb_YPOS, "Y"), Z = DebugText(Language.MF_lb_ZPOS, "Z");
            var list = new List<DebugWizard>();

            // Each wizard gets a key, menu text, task status, start, run and stop callbacks, and a
            // step-text source. Show adds a live read-out, Input adds a number that is read back
            // by key, and Button adds an action.
            list.Add(new DebugWizard("XYPPU", Language.MF_Debug_XYPPU, SysRunStatus.Debug_XYPPU,
                c.StartTask_Debug_XYPPU, c.RunTask_Debug_XYPPU, c.StopTask_Debug_XYPPU, () => c.Debug_XYPPUTask)
                .Show(X, x).Show(Y, y).Show("PPU X", c.GetNewPPUX).Show("PPU Y", c.GetNewPPUY));

            // The button reads the servo state first and then makes the opposite call, so a single
            // button switches the servo both ways.
            list.Add(new DebugWizard("ZPPU", Language.MF_Debug_ZPPU, SysRunStatus.Debug_ZPPU,
                c.StartTask_Debug_ZPPU, c.RunTask_Debug_ZPPU, c.StopTask_Debug_ZPPU, () => c.Debug_ZPPUTask)
                .Show(Z, c.Debug_ZPPU_RealTimePosZ).Show("PPU Z", c.GetNewPPUZ)
                .Button("Servo on/off", () => { if (c.Debug_ZPPU_IsSevOn()) c.Debug_ZPPU_SevOff(); else c.Debug_ZPPU_SevOn(); }));

            // U: run at the entered speed, enter the speed measured, save the PPU worked out from both.
            var u = new DebugWizard("UPPU", Language.MF_Debug_UPPU, SysRunStatus.Space, c.Debug_UPPU_Init, null, c.Debug_UPPU_Stop, null)
                .Input("speed", DebugText(Language.New_Debug_U_PPU_lb_CurSpeed, "Speed"), () => 1)
                .Input("real", DebugText(Language.New_Debug_U_PPU_lb_MoveDis, "Measured speed"), () => 1)
                .Show(DebugText(Language.New_Debug_U_PPU_lb_curPPU, "PPU"), c.Debug_UPPU_Getcurppu)
                .Show(DebugText(Language.New_Debug_U_PPU_lb_PPU, "New PPU"), c.Debug_UPPU_Getcalppu);
            // u["speed"] is read when Move is pressed, so the value typed before that is the one
            // used. This wizard has null run and step-text callbacks, so these three steps carry
            // the whole sequence. Update saves the PPU that Measure just worked out.
            u.Steps(Step("Move", () => { c.Debug_UPPU_SetSpeed(u["speed"]); c.Debug_UPPU_Move(); }),
                Step("Measure", () => { c.Debug_UPPU_Stop(); c.Debug_UPPU_Cal(u["real"]); }),
                Step("Update", () => c.Debug_UPPU_Update(c.Debug_UPPU_Getcalppu())));
            list.Add(u);

            // Belt: Init counts in raw pulses (PPU 1); run the belt, stop it, enter the distance it went.
            double cbeltOld = 0, cbeltStart = 0;
            // cbeltOld and cbeltStart are captured locals shared by the callbacks. Init stores the
            // belt PPU before switching to raw pulses. Stop stops the belt and the gearing, then
            // passes the stored value back to Debug_CbeltPPU_Set.
            var cb = new DebugWizard("CbeltPPU", Language.MF_Debug_CbeltPPU, SysRunStatus.Space,
                () => { cbeltOld = Para_MotionCard.PPU_CBelt; c.Debug_CbeltPPU_Init(); }, null,
                () => { c.Debug_CbeltPPU_Stop(); c.GearStop(); c.Debug_CbeltPPU_Set(cbeltOld); }, null)
                .Input("dis", DebugText(Language.New_Debug_CBelt_PPU_lb_MoveDis, "Distance (mm)"), () => 0)
                .Show(DebugText(Language.New_Debug_CBelt_PPU_lb_RealPos, "Encoder (pulse)"), () => CutCtrl.HardWare.CBeltAulPos_Pulse)
                .Show(DebugText(Language.New_Debug_CBelt_PPU_lb_X_CurPos, "X"), x)
                .Show(DebugText(Language.New_Debug_CBelt_PPU_lb_CalRet, "New PPU"), c.Debug_CbeltPPU_Getcurppu)
                .Button(DebugText(Language.New_Debug_CBelt_PPU_btn_Move, "Forward"), c.Debug_CbeltPPU_Move)
                .Button(DebugText(Language.New_Debug_CBelt_PPU_btn_MoveBack, "Back"), c.Debug_CbeltPPU_MoveBack)
                .Button(DebugText(Language.New_Debug_CBelt_PPU_btn_Stop, "Stop belt"), c.Debug_CbeltPPU_Stop)
                .Button(DebugText(Language.New_Debug_CBelt_PPU_btn_High, "High speed"), c.Debug_CbeltPPU_High)
                .Button(DebugText(Language.New_Debug_CBelt_PPU_btn_Gear, "Gear"), () => c.GearStart())
                .Button(DebugText(Language.New_Debug_CBelt_PPU_btn_StopGear, "Gear off"), c.GearStop);
            // Start records the belt position before moving, so Measure can pass the start
            // position, the end position and the entered distance to Debug_CbeltPPU_End together.
            cb.Steps(Step("Start", () => { cbeltStart = CutCtrl.HardWare.CBeltAulPos; c.Debug_CbeltPPU_Move(); }),
                Step("Measure", () => { c.Debug_CbeltPPU_Stop(); c.Debug_CbeltPPU_End(cbeltStart, CutCtrl.HardWare.CBeltAulPos, cb["dis"]); }),
                Step("Update", c.Debug_CbeltPPU_Update));
            list.Add(cb);

            // bs is declared null first so that the button lambdas can refer to it. It is assigned
            // only after the fluent chain returns, before any button can be clicked. The same
            // pattern is used for ir, gt and v.
            DebugWizard bs = null;
            // fast is entered as a number, and any nonzero value selects fast: 1 gives true, 0
            // gives false. speed starts from the current low belt speed.
            bs = new DebugWizard("ChangeBedSpeed", Language.MF_Debug_ChangeBedSpeed, SysRunStatus.Debug_ChangeBedSpeed,
                c.StartTask_Debug_ChangeBedSpeed, c.RunTask_Debug_ChangeBedSpeed, c.StopTask_Debug_ChangeBedSpeed, () => c.Debug_ChangeBedSpeedTask)
                .Input("fast", "Fast (0/1)", () => 0)
                .Input("speed", DebugText(Language.New_Name_MoveTypeChangeBed, "Speed"), () => c.CbeltMoveSpeedLow)
                .Show(X, x).Show("Low", () => c.CbeltMoveSpeedLow).Show("High", () => c.CbeltMoveSpeedHigh)
                .Button("Set speed", () => c.ChangeBed_ChangeSpeed(bs["fast"] != 0, bs["speed"]))
                .Button("Update", c.UpdateTask_Debug_ChangeBedSpeed);
            list.Add(bs);

            // Bed range: the two Update steps save what the four limit steps took.
            list.Add(new DebugWizard("BedRange", Language.MF_Debug_BedRange, SysRunStatus.Debug_BedRange, c.StartTask_Debug_BedRange, () =>
                {
                    // Both update steps are checked before RunTask_Debug_BedRange is called. This
                    // way the limits are saved while the task still reports its Update step, and
                    // only then is RunTask called, as it is for every other step.
                    if (c.Debug_BedRangeTask == Debug_BedRangeEnum.Update_CanMoveRange) c.Update_Debug_BedRange_Move();
                    if (c.Debug_BedRangeTask == Debug_BedRangeEnum.Update_CanCutRange) c.Update_Debug_BedRange_Cut();
                    c.RunTask_Debug_BedRange();
                }, c.StopTask_Debug_BedRange, () => BedRangeText(c.Debug_BedRangeTask))
                .Show(X, x).Show(Y, y)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateEL_MoveMinX, "Move min X"), c.Debug_BedRange_MoveMinX)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateEL_MoveMinY, "Move min Y"), c.Debug_BedRange_MoveMinY)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateEL_MoveMaxX, "Move max X"), c.Debug_BedRange_MoveMaxX)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateEL_MoveMaxY, "Move max Y"), c.Debug_BedRange_MoveMaxY)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateCut_MoveMinX, "Cut min X"), c.Debug_BedRange_CutMinX)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateCut_MoveMinY, "Cut min Y"), c.Debug_BedRange_CutMinY)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateCut_MoveMaxX, "Cut max X"), c.Debug_BedRange_CutMaxX)
                .Show(DebugText(Language.New_Debug_BedRange_UpdateCut_MoveMaxY, "Cut max Y"), c.Debug_BedRange_CutMaxY));

            // The four distances are read back live from CutCtrl while the steps run.
            list.Add(new DebugWizard("DisOfPunchAndCrossToKnife", Language.MF_Debug_DisOfPunchAndCrossToKnife, SysRunStatus.Debug_DisOfPunchAndCrossToKnife,
                c.StartTask_Debug_DisOfPunchAndCrossToKnife, c.RunTask_Debug_DisOfPunchAndCrossToKnife, c.StopTask_Debug_DisOfPunchAndCrossToKnife,
                () => c.Debug_DisOfPunchAndCrossToKnifeTask)
                .Show(X, x).Show(Y, y).Show("Cross - knife X", c.Dis_CrossAndKnifeX).Show("Cross - knife Y", c.Dis_CrossAndKnifeY)
                .Show("Hole - knife X", c.Dis_HoleAndKnifeX).Show("Hole - knife Y", c.Dis_HoleAndKnifeY));

            // Z angle: its Warn step zeroes both values in memory before homing Z; Stop puts them back.
            double zOrg = 0, zGrind = 0;
            // Start reads both values before StartTask_Debug_ZAngle runs. The pair that Stop
            // restores is therefore the one in force before the wizard changed anything, whatever
            // step it reached.
            list.Add(new DebugWizard("ZAngle", Language.MF_Debug_ZAngle, SysRunStatus.Debug_ZAngle,
                () => { zOrg = MachineParaList.WorkORGPos_Z; zGrind = MachineParaList.ZAngleOfGrind; c.StartTask_Debug_ZAngle(); }, c.RunTask_Debug_ZAngle,
                () => { c.StopTask_Debug_ZAngle(); MachineParaList.WorkORGPos_Z = zOrg; MachineParaList.ZAngleOfGrind = zGrind; }, () => c.Debug_ZAngleTask)
                .Show(Z, c.Debug_ZAngle_RealTimePosZ).Show("Z org", c.Debug_ZAngle_Org).Show("Z grind", c.Debug_ZAngle_Grand)
                .Button("Servo on/off", () => { if (c.Debug_ZAngle_IsSevOn()) c.Debug_ZAngle_SevOff(); else c.Debug_ZAngle_SevOn(); }));

            // Rectify: the knife sensor is sampled while it runs; Next keeps the middle of the samples as
            // the zero voltage, with the direction entered, and ends the test.
            DebugWizard ir = null;
            // Copies the shared adcList to an array on each call, so each read-out works on one
            // consistent snapshot.
            Func<double[]> adc = () => FormShow.adcList.ToArray();
            // This is the middle of the sampled range, not the mean. For example, samples 1.2, 2.0
            // and 1.6 give (2.0 + 1.2) / 2 = 1.6. With no samples the result is 0.
            Func<double> mid = () => { double[] a = adc(); return a.Length == 0 ? 0 : (a.Max() + a.Min()) / 2; };
            ir = new DebugWizard("IntelligentRectify", Language.MF_Debug_IntelligentRectify, SysRunStatus.Debug_IntelligentRectify,
                c.Start_Debug_IntelligentRectify, () =>
                {
                    // The run callback is this wizard's only action. It keeps the zero voltage and
                    // direction, writes the CutParaList file, and then stops the test.
                    CutParaList.IntelligentRectifyZeroVoltage = mid();
                    // Any nonzero entry counts as true: 1 gives true, 0 gives false. The input
                    // starts from the current direction.
                    CutParaList.IntelligentRectify_Dir = ir["dir"] != 0;
                    CutParaList.WriteFile();
                    c.Stop_Debug_IntelligentRectify();
                }, c.Stop_Debug_IntelligentRectify, () => DebugText(Language.New_Debug_Intelligent_btn_SetPara, "Update"))
                .Input("dir", DebugText(Language.New_Debug_Intelligent_gb_Dir, "Direction (1 normal, 0 inverted)"), () => c.GetDir_Debug_IntelligentRectify() ? 1 : 0)
                .Show("ADC", () => CutCtrl.HardWare.GetADC1())
                .Show(DebugText(Language.New_Debug_Intelligent_lb_MaxValue, "Max"), () => adc().DefaultIfEmpty().Max())
                .Show(DebugText(Language.New_Debug_Intelligent_lb_MinValue, "Min"), () => adc().DefaultIfEmpty().Min())
                .Show(DebugText(Language.New_Debug_Intelligent_lb_MidValue, "Mid"), mid)
                .Button(DebugText(Language.New_Debug_Intelligent_btn_Clear, "Clear"), CutCtrl.ClearJiupianData);
            list.Add(ir);

            DebugWizard gt = null;
            // The entered widths are handed to CutCtrl before every run step, so
            // RunTask_Debug_GrandTest always sees the latest values. Both inputs start from the
            // current knife width.
            gt = new DebugWizard("Grand test", Language.MF_Debug_Grand, SysRunStatus.Debug_GrandTest, c.StartTask_Debug_GrandTest, () =>
                {
                    c.Debug_GrandTestTask_SetKnifeWidthBef(gt["bef"]);
                    c.Debug_GrandTestTask_SetKnifeWidthAft(gt["aft"]);
                    c.RunTask_Debug_GrandTest();
                }, c.StopTask_Debug_GrandTest, () => c.Debug_GrandTestTask)
                .Input("bef", "Knife width before", c.Debug_GrandTestTask_GetKnifeWidthNow)
                .Input("aft", "Knife width after", c.Debug_GrandTestTask_GetKnifeWidthNow)
                .Show("Grinds", () => c.Debug_GrandTestTask_GetGrandNum()).Show("Wear per grind", c.Debug_GrandTestTask_GetKnifeSubOneTime);
            list.Add(gt);

            // Test cuts: Next (or the start button) runs the cut again; they end with Stop.
            list.Add(new DebugWizard("MacError Z0", Language.MF_Debug_MacError_Z0, SysRunStatus.Debug_MacError_Z0,
                c.StartTask_Debug_MacError_Z0, c.RunTask_Debug_MacError_Z0, c.StopTask_Debug_MacError_Z0, () => c.Debug_MacError_Z0Task).Show(X, x).Show(Y, y).Show(Z, z));
            // This test and the three that follow use the same shape: CutCtrl callbacks plus live
            // X, Y and Z read-outs, with no inputs.
            list.Add(new DebugWizard("MacError ZCenter", Language.MF_Debug_MacError_ZCenter, SysRunStatus.Debug_MacError_ZCenter,
                c.StartTask_Debug_MacError_ZCenter, c.RunTask_Debug_MacError_ZCenter, c.StopTask_Debug_MacError_ZCenter, () => c.Debug_MacError_ZCenterTask).Show(X, x).Show(Y, y).Show(Z, z));
            list.Add(new DebugWizard("MacError ZCut180", Language.MF_Debug_MacError_ZCut180, SysRunStatus.Debug_MacError_ZCut180,
                c.StartTask_Debug_MacError_ZCut180, c.RunTask_Debug_MacError_ZCut180, c.StopTask_Debug_MacError_ZCut180, () => c.Debug_MacError_ZCut180Task).Show(X, x).Show(Y, y).Show(Z, z));
            list.Add(new DebugWizard("MacError CutMaxArea", Language.MF_Debug_MacError_CutMaxArea, SysRunStatus.Debug_MacError_CutMaxArea,
                c.StartTask_Debug_MacError_CutMaxArea, c.RunTask_Debug_MacError_CutMaxArea, c.StopTask_Debug_MacError_CutMaxArea, () => c.Debug_MacError_CutMaxAreaTask).Show(X, x).Show(Y, y).Show(Z, z));
            list.Add(new DebugWizard("FourCross", Language.MF_Debug_FourCross, SysRunStatus.Debug_FourCross,
                c.StartTask_Debug_FourCross, c.RunTask_Debug_FourCross, c.StopTask_Debug_FourCross, () => c.Debug_FourCross_Task).Show(X, x).Show(Y, y).Show(Z, z));

            // Vacuum pressure test: the settings entered hold while the pressure is kept constant;
            // the second Next saves them, Stop puts the old ones back.
            var old = new double[5];
            DebugWizard v = null;
            // Stop runs in this order: it ends the constant-pressure run, writes the saved
            // settings back, and then calls backDebugYaLiHengDing.
            v = new DebugWizard("Vacuum pressure test", Language.MF_btn_Vaccum_YaLiHengDing, SysRunStatus.Debug_YaLiHengDing, () =>
                {
                    // The values are saved in the order SetVaccumPara expects: max frequency,
                    // sensor max, period, frequency per period, dead band.
                    old = new double[] { MachineParaList.VaccumMaxFrequency, MachineParaList.VaccumMaxPress_YaLiMax, MachineParaList.VaccumPress_ChangeTime, MachineParaList.VaccumChangeNum_Per_Period, MachineParaList.VaccumDiff };
                    CutCtrl.ChangeDebugYaLiHengDing();
                }, null, () => { CutCtrl.StopDebugYaLiHengDing(); SetVaccumPara(old); CutCtrl.backDebugYaLiHengDing(); }, null)
                .Input("maxfred", DebugText(Language.New_YaLiHengDingForm_lb_set_MaxFred, "Max frequency"), () => MachineParaList.VaccumMaxFrequency)
                .Input("maxdi", DebugText(Language.New_YaLiHengDingForm_lb_set_MaxDI, "Sensor max voltage x10"), () => MachineParaList.VaccumMaxPress_YaLiMax)
                .Input("period", DebugText(Language.New_YaLiHengDingForm_lb_set_ChangePeriod, "Period (s)"), () => MachineParaList.VaccumPress_ChangeTime)
                .Input("step", DebugText(Language.New_YaLiHengDingForm_lb_set_fredPerPeriod, "Frequency per period"), () => MachineParaList.VaccumChangeNum_Per_Period)
                .Input("diff", DebugText(Language.New_YaLiHengDingForm_lb_set_StartMinDiff, "Dead band"), () => MachineParaList.VaccumDiff)
                .Show(DebugText(Language.New_YaLiHengDingForm_lb_curFre, "Frequency"), () => CutCtrl.ModbusTcpClient_Vaccum == null ? 0 : CutCtrl.ModbusTcpClient_Vaccum.Vaccum_Get_Frequency)
                .Show(DebugText(Language.New_YaLiHengDingForm_lb_curADC, "Pressure"), () => CutCtrl.HardWare.GetADC2());
            v.Steps(Step(DebugText(Language.New_YaLiHengDingForm_btn_StartYaLiHengDing, "Start"), () =>
                {
                    // The inputs are read when Start is pressed and applied in memory only.
                    // MachineParaList.WriteFile is called only by the Save step.
                    SetVaccumPara(new[] { v["maxfred"], v["maxdi"], v["period"], v["step"], v["diff"] });
                    CutCtrl.StartDebugYaLiHengDing();
                }),
                Step(DebugText(Language.New_YaLiHengDingForm_btn_Save, "Save"), () => { CutCtrl.StopDebugYaLiHengDing(); MachineParaList.WriteFile(); CutCtrl.backDebugYaLiHengDing(); }));
            list.Add(v);
            return list;
        }

        /// <summary>
        /// The index order matches the array built at start. Max frequency, sensor max and
        /// frequency per period are cut to int, so 49.7 becomes 49, while period and dead band keep
        /// their fractions.
        /// </summary>
        private static void SetVaccumPara(double[] p)
        {
            MachineParaList.VaccumMaxFrequency = (int)p[0];
            MachineParaList.VaccumMaxPress_YaLiMax = (int)p[1];
            MachineParaList.VaccumPress_ChangeTime = p[2];
            MachineParaList.VaccumChangeNum_Per_Period = (int)p[3];
            MachineParaList.VaccumDiff = p[4];
        }

        private static string BedRangeText(Debug_BedRangeEnum step)
        {
            // Returns the Language text for the steps that have one, and otherwise the enum name.
            // DebugText also falls back to the name when a text is not loaded.
            switch (step)
            {
                case Debug_BedRangeEnum.WaitPowerOn: return DebugText(Language.New_Debug_BedRange_PowerOn_MessageLable, step.ToString());
                case Debug_BedRangeEnum.Warning: return DebugText(Language.New_Debug_BedRange_Warn_MessageLable, step.ToString());
                case Debug_BedRangeEnum.Homing: return DebugText(Language.New_Debug_BedRange_Homing_MessageLable, step.ToString());
                case Debug_BedRangeEnum.XY_NEL: return DebugText(Language.New_Debug_BedRange_XYNEL_MessageLable, step.ToString());
                case Debug_BedRangeEnum.XY_NCUT: return DebugText(Language.New_Debug_BedRange_XYNCUT_MessageLable, step.ToString());
                case Debug_BedRangeEnum.XY_PEL: return DebugText(Language.New_Debug_BedRange_XYPEL_MessageLable, step.ToString());
                case Debug_BedRangeEnum.XY_PCUT: return DebugText(Language.New_Debug_BedRange_XYPCUT_MessageLable, step.ToString());
                // The Update steps and any other step show the bare enum name.
                default: return step.ToString();
            }
        }
    }
}
