/*
 * Polls the IO card's digital inputs on a background worker and turns each change of an input into
 * a call to that input's DIChange_Event; it also shuts the hardware down and loads the motion
 * controller's config file. The polling loop runs while ioBoardIsOpen is true. Each pass reads the
 * DI group once, compares every input's Value with its stored OldValue, then sleeps for sleepTime.
 * UnInit stops the GMShandle module and the axes, drives the configured outputs to false as the
 * FactoryParaList flags allow, and closes the card last. SetMotionPara loads boartCfgPath through
 * one of two APIs chosen by Global.CurCard and records a failure in Global fields rather than
 * throwing.
 */
using System.Windows.Forms;
using System.Threading;
using AdToModbus;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        /// <summary>
        /// DoWork handler of a BackgroundWorker, so it runs on a worker thread and not on the
        /// form's UI thread. Every DIChange_Event it raises therefore also runs off the UI thread,
        /// and any handler that touches this Form's controls runs in that context. An exception
        /// thrown by a handler ends the loop and leaves this method, and BackgroundWorker reports
        /// it in RunWorkerCompleted's Error.
        /// </summary>
        private void backgroundWorker_DoWork(object sender,
    System.ComponentModel.DoWorkEventArgs e)
        {
            // The sender is the worker that started this handler; it is needed only to read
            // CancellationPending.
            System.ComponentModel.BackgroundWorker worker =
                (System.ComponentModel.BackgroundWorker)sender;     


            // There are two ways out of the loop. If ioBoardIsOpen turns false, the loop ends with
            // e.Cancel left false, so completion looks like a normal finish. If cancellation was
            // requested, e.Cancel is set true first.
            while (ioBoardIsOpen)
            {
                // Cancellation is checked once at the top of each pass. After CancelAsync is
                // called, the loop can still finish a full pass of reads and one sleep before it
                // stops.
                if (worker.CancellationPending)
                {
                    // Setting e.Cancel lets RunWorkerCompleted see Cancelled as true. The break
                    // skips this pass's reads and the sleep.
                    e.Cancel = true;
                    break;
                }
                else
                {
                    // Runs first in each pass, ahead of every Value read below, so all the
                    // comparisons in this pass follow this one call.
                    ReadDIGroup_IOCard();
                    // Edge detection shared by every block below. Example: a button goes from
                    // released to pressed, so Value is true and OldValue is false. They differ, so
                    // OldValue becomes true and the event fires once. On the next pass both are
                    // true and nothing fires. On release it fires once more. One press and release
                    // therefore gives two events, one per edge.
                    bool temp = DI_YPlatform_StartBtn.Value;
                    if (temp != DI_YPlatform_StartBtn.OldValue)
                    {
                        // OldValue is updated before the event is raised. A handler that reads
                        // OldValue sees the new state, and a change is delivered once even if the
                        // handler throws.
                        DI_YPlatform_StartBtn.OldValue = temp;
                        // The input object is passed to its own Instance's DIChange_Event, so a
                        // single handler can tell which input changed and read its Value.
                        DI_YPlatform_StartBtn.Instance.DIChange_Event(DI_YPlatform_StartBtn);
                    }
                                    
                    temp = DI_YPlatform_CutSet.Value;
                    if (temp != DI_YPlatform_CutSet.OldValue)
                    {
                        // The debug line is written only when CutCtrl.IsLog is set. It names the
                        // input but not its new state.
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_CutSet");
                        DI_YPlatform_CutSet.OldValue = temp;
                        DI_YPlatform_CutSet.Instance.DIChange_Event(DI_YPlatform_CutSet);
                    }

                    temp = DI_YPlatform_YPDirectionBtn.Value;
                    if (temp != DI_YPlatform_YPDirectionBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_YPDirectionBtn");
                        DI_YPlatform_YPDirectionBtn.OldValue = temp;
                        DI_YPlatform_YPDirectionBtn.Instance.DIChange_Event(DI_YPlatform_YPDirectionBtn);
                    }

                    temp = DI_YPlatform_YNDirectionBtn.Value;
                    if (temp != DI_YPlatform_YNDirectionBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_YNDirectionBtn");
                        DI_YPlatform_YNDirectionBtn.OldValue = temp;
                        DI_YPlatform_YNDirectionBtn.Instance.DIChange_Event(DI_YPlatform_YNDirectionBtn);
                    }

                    temp = DI_YPlatform_XPDirectionBtn.Value;
                    if (temp != DI_YPlatform_XPDirectionBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_XPDirectionBtn");
                        DI_YPlatform_XPDirectionBtn.OldValue = temp;
                        DI_YPlatform_XPDirectionBtn.Instance.DIChange_Event(DI_YPlatform_XPDirectionBtn);
                    }

                    temp = DI_YPlatform_XNDirectionBtn.Value;
                    if (temp != DI_YPlatform_XNDirectionBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_XNDirectionBtn");
                        DI_YPlatform_XNDirectionBtn.OldValue = temp;
                        DI_YPlatform_XNDirectionBtn.Instance.DIChange_Event(DI_YPlatform_XNDirectionBtn);
                    }


                    temp = DI_YPlatform_HandBtn.Value;
                    if (temp != DI_YPlatform_HandBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_HandBtn");
                        DI_YPlatform_HandBtn.OldValue = temp;
                        DI_YPlatform_HandBtn.Instance.DIChange_Event(DI_YPlatform_HandBtn);
                    }

                    temp = DI_YPlatform_TransformBtn.Value;
                    if (temp != DI_YPlatform_TransformBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_TransformBtn");
                        DI_YPlatform_TransformBtn.OldValue = temp;
                        DI_YPlatform_TransformBtn.Instance.DIChange_Event(DI_YPlatform_TransformBtn);
                    }

                    temp = DI_YPlatform_CancelBtn.Value;
                    if (temp != DI_YPlatform_CancelBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_CancelBtn");
                        DI_YPlatform_CancelBtn.OldValue = temp;
                        DI_YPlatform_CancelBtn.Instance.DIChange_Event(DI_YPlatform_CancelBtn);
                    }
                    temp = DI_YPlatform_PreventImpactBtn.Value;
                    if (temp != DI_YPlatform_PreventImpactBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_PreventImpactBtn");
                        DI_YPlatform_PreventImpactBtn.OldValue = temp;
                        DI_YPlatform_PreventImpactBtn.Instance.DIChange_Event(DI_YPlatform_PreventImpactBtn);
                    }
                    // The second prevent-impact input has its own Value and OldValue, so each of
                    // the two inputs raises its events on its own.
                    temp = DI_YPlatform_PreventImpactBtn_2.Value;
                    if (temp != DI_YPlatform_PreventImpactBtn_2.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_YPlatform_PreventImpactBtn_2");
                        DI_YPlatform_PreventImpactBtn_2.OldValue = temp;
                        DI_YPlatform_PreventImpactBtn_2.Instance.DIChange_Event(DI_YPlatform_PreventImpactBtn_2);
                    }
                    temp = DI_CBelt_MoveCWBtn.Value;
                    if (temp != DI_CBelt_MoveCWBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveCWBtn");
                        DI_CBelt_MoveCWBtn.OldValue = temp;
                        DI_CBelt_MoveCWBtn.Instance.DIChange_Event(DI_CBelt_MoveCWBtn);
                    }

                    temp = DI_CBelt_MoveCCWBtn.Value;
                    if (temp != DI_CBelt_MoveCCWBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveCCWBtn");
                        DI_CBelt_MoveCCWBtn.OldValue = temp;
                        DI_CBelt_MoveCCWBtn.Instance.DIChange_Event(DI_CBelt_MoveCCWBtn);
                    }

                    temp = DI_CBelt_MoveStopBtn.Value;
                    if (temp != DI_CBelt_MoveStopBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_MoveStopBtn");
                        DI_CBelt_MoveStopBtn.OldValue = temp;
                        DI_CBelt_MoveStopBtn.Instance.DIChange_Event(DI_CBelt_MoveStopBtn);
                    }

                    temp = DI_CBelt_ORGBtn.Value;
                    if (temp != DI_CBelt_ORGBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_ORGBtn");
                        DI_CBelt_ORGBtn.OldValue = temp;
                        DI_CBelt_ORGBtn.Instance.DIChange_Event(DI_CBelt_ORGBtn);
                    }

                    temp = DI_CBelt_StopPos.Value;
                    if (temp != DI_CBelt_StopPos.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_StopPos");
                        DI_CBelt_StopPos.OldValue = temp;
                        DI_CBelt_StopPos.Instance.DIChange_Event(DI_CBelt_StopPos);
                    }

                    temp = DI_CBelt_SizeBtn.Value;
                    if (temp != DI_CBelt_SizeBtn.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_SizeBtn");
                        DI_CBelt_SizeBtn.OldValue = temp;
                        DI_CBelt_SizeBtn.Instance.DIChange_Event(DI_CBelt_SizeBtn);
                    }

                    // This slow foot button follows the same edge pattern without a debug line.
                    temp = DI_CBelt_FootBtnSlow.Value;
                    if (temp != DI_CBelt_FootBtnSlow.OldValue)
                    {
                        DI_CBelt_FootBtnSlow.OldValue = temp;
                        DI_CBelt_FootBtnSlow.Instance.DIChange_Event(DI_CBelt_FootBtnSlow);
                    }

                    temp = DI_CBelt_FootBtnFast.Value;
                    if (temp != DI_CBelt_FootBtnFast.OldValue)
                    {
                        if (CutCtrl.IsLog) LogWhole.log.Debug("DI:DI_CBelt_FootBtnFast");
                        DI_CBelt_FootBtnFast.OldValue = temp;
                        DI_CBelt_FootBtnFast.Instance.DIChange_Event(DI_CBelt_FootBtnFast);
                    }

                    // The tidy-table inputs are polled here whatever FactoryParaList.TidyTableExit
                    // holds. Whether the table is used is left to the handlers.
                    temp = DI_TidyTable_MoveCW.Value;
                    if (temp != DI_TidyTable_MoveCW.OldValue)
                    {
                        DI_TidyTable_MoveCW.OldValue = temp;
                        DI_TidyTable_MoveCW.Instance.DIChange_Event(DI_TidyTable_MoveCW);
                    }

                    temp = DI_TidyTable_MoveCCW.Value;
                    if (temp != DI_TidyTable_MoveCCW.OldValue)
                    {
                        DI_TidyTable_MoveCCW.OldValue = temp;
                        DI_TidyTable_MoveCCW.Instance.DIChange_Event(DI_TidyTable_MoveCCW);
                    }

                    temp = DI_TidyTable_Stop.Value;
                    if (temp != DI_TidyTable_Stop.OldValue)
                    {
                        DI_TidyTable_Stop.OldValue = temp;
                        DI_TidyTable_Stop.Instance.DIChange_Event(DI_TidyTable_Stop);
                    }

                    temp = DI_TidyTable_FootBtnSlow.Value;
                    if (temp != DI_TidyTable_FootBtnSlow.OldValue)
                    {
                        DI_TidyTable_FootBtnSlow.OldValue = temp;
                        DI_TidyTable_FootBtnSlow.Instance.DIChange_Event(DI_TidyTable_FootBtnSlow);
                    }

                    temp = DI_TidyTable_FootBtnFast.Value;
                    if (temp != DI_TidyTable_FootBtnFast.OldValue)
                    {
                        DI_TidyTable_FootBtnFast.OldValue = temp;
                        DI_TidyTable_FootBtnFast.Instance.DIChange_Event(DI_TidyTable_FootBtnFast);
                    }
                    // Both TidyTableType2 inputs are polled here for every TidyCtrlType, not only
                    // in the mode whose lamps UnInit turns off.
                    temp = DI_TidyTableType2_LianDongMoveBtn.Value;
                    if (temp != DI_TidyTableType2_LianDongMoveBtn.OldValue)
                    {
                        DI_TidyTableType2_LianDongMoveBtn.OldValue = temp;
                        DI_TidyTableType2_LianDongMoveBtn.Instance.DIChange_Event(DI_TidyTableType2_LianDongMoveBtn);
                    }
                    temp = DI_TidyTableType2_DanDongMoveBtn.Value;
                    if (temp != DI_TidyTableType2_DanDongMoveBtn.OldValue)
                    {
                        DI_TidyTableType2_DanDongMoveBtn.OldValue = temp;
                        DI_TidyTableType2_DanDongMoveBtn.Instance.DIChange_Event(DI_TidyTableType2_DanDongMoveBtn);
                    }


                    // The feed-table inputs use the same pattern and, like the tidy table, are not
                    // gated by their FactoryParaList flag here.
                    temp = DI_FeedTable_MoveCW.Value;
                    if (temp != DI_FeedTable_MoveCW.OldValue)
                    {
                        DI_FeedTable_MoveCW.OldValue = temp;
                        DI_FeedTable_MoveCW.Instance.DIChange_Event(DI_FeedTable_MoveCW);
                    }

                    temp = DI_FeedTable_MoveCCW.Value;
                    if (temp != DI_FeedTable_MoveCCW.OldValue)
                    {
                        DI_FeedTable_MoveCCW.OldValue = temp;
                        DI_FeedTable_MoveCCW.Instance.DIChange_Event(DI_FeedTable_MoveCCW);
                    }

                    temp = DI_FeedTable_Stop.Value;
                    if (temp != DI_FeedTable_Stop.OldValue)
                    {
                        DI_FeedTable_Stop.OldValue = temp;
                        DI_FeedTable_Stop.Instance.DIChange_Event(DI_FeedTable_Stop);
                    }

                    temp = DI_FeedTable_FootBtnSlow.Value;
                    if (temp != DI_FeedTable_FootBtnSlow.OldValue)
                    {
                        DI_FeedTable_FootBtnSlow.OldValue = temp;
                        DI_FeedTable_FootBtnSlow.Instance.DIChange_Event(DI_FeedTable_FootBtnSlow);
                    }

                    temp = DI_FeedTable_FootBtnFast.Value;
                    if (temp != DI_FeedTable_FootBtnFast.OldValue)
                    {
                        DI_FeedTable_FootBtnFast.OldValue = temp;
                        DI_FeedTable_FootBtnFast.Instance.DIChange_Event(DI_FeedTable_FootBtnFast);
                    }

                    // Power and vacuum inputs are compared last, after all the table inputs in the
                    // same pass.
                    temp = DI_PC_PowerON.Value;
                    if (temp != DI_PC_PowerON.OldValue)
                    {
                        DI_PC_PowerON.OldValue = temp;
                        DI_PC_PowerON.Instance.DIChange_Event(DI_PC_PowerON);
                    }

                    temp = DI_Vacuum_MoveNomal.Value;
                    if (temp != DI_Vacuum_MoveNomal.OldValue)
                    {
                        DI_Vacuum_MoveNomal.OldValue = temp;
                        DI_Vacuum_MoveNomal.Instance.DIChange_Event(DI_Vacuum_MoveNomal);
                    }
                    // Sleeps only after a full pass of reads. This sets the polling rate, and a
                    // shorter input pulse that starts and ends between two passes is not seen.
                    Thread.Sleep(sleepTime);
                }
            }
        }

        /// <summary>
        /// Shutdown sequence. The GMShandle module is stopped and uninitialised, then all axes are
        /// stopped, then outputs are written false, and the card is closed last. Each output is
        /// written only when its field is not null. Some are further limited by a FactoryParaList
        /// flag, so an output whose flag is false is left in its current state even when its field
        /// is set.
        /// </summary>
        public void UnInit()
        {
            // Stop is called before Uninit on GMShandle. Both come before the axis stop and before
            // any DO write.
            GMShandle.Stop();
            GMShandle.Uninit();//轨迹模块取消初始化

            //关闭轴
            AX_AllAxisStop();

            //关闭所有DO的硬件输出
            if (DO_Head_Platen_Down != null)
            {
                // The platen-down output is cleared only when PlatenExit is true. A non-null field
                // with the flag false is not touched.
                if (FactoryParaList.PlatenExit)
                    DO_Head_Platen_Down.Value = false;
            }
            // The other head outputs depend only on a null check, so every configured one of them
            // is cleared regardless of any FactoryParaList flag.
            if (DO_Head_Knife_Down != null)
                DO_Head_Knife_Down.Value = false;
            if (DO_Head_PuncheHole_Down != null)
                DO_Head_PuncheHole_Down.Value = false;
            if (DO_Head_Grind != null)
                DO_Head_Grind.Value = false;
            if (DO_Head_PoleMotorMove != null)
                DO_Head_PoleMotorMove.Value = false;
            if (DO_Head_GrindingwheelMove != null)
                DO_Head_GrindingwheelMove.Value = false;
            if (DO_Head_LockPlaten != null)
            {
                // LockPlatenExit gates the lock-platen output in the same way PlatenExit gates the
                // platen.
                if (FactoryParaList.LockPlatenExit)
                    DO_Head_LockPlaten.Value = false;
            }
            if (DO_Head_GrindingwheelMoveBack != null)
                DO_Head_GrindingwheelMoveBack.Value = false;

            if (DO_Head_Grind_Lock != null)
                DO_Head_Grind_Lock.Value = false;



            // The Y-platform button lamps are cleared on a null check alone.
            if (DO_YPlatform_CutBtnLamp != null)
                DO_YPlatform_CutBtnLamp.Value = false;
            if (DO_YPlatform_StartBtnLamp != null)
                DO_YPlatform_StartBtnLamp.Value = false;
            if (DO_YPlatform_HighSpeedBtnLamp != null)
                DO_YPlatform_HighSpeedBtnLamp.Value = false;

            // When CBeltCtrlStyle converts to 0, none of the conveyor-belt lamps or motion outputs
            // in this block are written.
            if ((int)FactoryParaList.CBeltCtrlStyle != 0)
            {
                if (DO_CBelt_OrgBtnLamp != null)
                    DO_CBelt_OrgBtnLamp.Value = false;
                if (DO_CBelt_SizeBtnLamp != null)
                    DO_CBelt_SizeBtnLamp.Value = false;
                if (DO_CBelt_MoveCWLamp != null)
                    DO_CBelt_MoveCWLamp.Value = false;
                if (DO_CBelt_MoveCCWLamp != null)
                    DO_CBelt_MoveCCWLamp.Value = false;
                if (DO_CBelt_StopBtnLamp != null)
                    DO_CBelt_StopBtnLamp.Value = false;
                if (DO_CBelt_MoveCW != null)
                    DO_CBelt_MoveCW.Value = false;
                if (DO_CBelt_MoveCCW != null)
                    DO_CBelt_MoveCCW.Value = false;
                if (DO_CBelt_MoveFast != null)
                    DO_CBelt_MoveFast.Value = false;
                if (DO_CBelt_UpPlasic != null)
                    DO_CBelt_UpPlasic.Value = false;
            }
            // When TidyTableExit is false, every tidy-table output is skipped, including the
            // motion outputs below.
            if (FactoryParaList.TidyTableExit)
            {
                // Only the lamp set that belongs to the current TidyCtrlType is cleared. With any
                // other value, neither lamp set is cleared, but the shared motion outputs below
                // still are.
                if (FactoryParaList.TidyCtrlType == TidyTableCtrl.MoveStopSyn)
                {
                    if (DO_TidyTable_MoveBackLamp != null)
                        DO_TidyTable_MoveBackLamp.Value = false;
                    if (DO_TidyTable_MoveLamp != null)
                        DO_TidyTable_MoveLamp.Value = false;
                    if (DO_TidyTable_StopBtnLamp != null)
                        DO_TidyTable_StopBtnLamp.Value = false;
                }
                else if (FactoryParaList.TidyCtrlType == TidyTableCtrl.LianDong_DanDong)
                {
                    if (DO_TidyTableType2_LianDongBtnLamp != null)
                        DO_TidyTableType2_LianDongBtnLamp.Value = false;
                    if (DO_TidyTableType2_DanDongBtnLamp != null)
                        DO_TidyTableType2_DanDongBtnLamp.Value = false;
                }
                // These three motion outputs are cleared for every TidyCtrlType once TidyTableExit
                // is true.
                if (DO_TidyTable_MoveCW != null)
                    DO_TidyTable_MoveCW.Value = false;
                if (DO_TidyTable_MoveCCW != null)
                    DO_TidyTable_MoveCCW.Value = false;
                if (DO_TidyTable_MoveFast != null)
                    DO_TidyTable_MoveFast.Value = false;
            }
            // The feed table has one lamp set with no control-type split. Its lamps and motion
            // outputs are all gated by FeedTableExit.
            if (FactoryParaList.FeedTableExit)
            {
                if (DO_FeedTable_MoveBackLamp != null)
                    DO_FeedTable_MoveBackLamp.Value = false;
                if (DO_FeedTable_MoveLamp != null)
                    DO_FeedTable_MoveLamp.Value = false;
                if (DO_FeedTable_StopBtnLamp != null)
                    DO_FeedTable_StopBtnLamp.Value = false;
                if (DO_FeedTable_MoveCW != null)
                    DO_FeedTable_MoveCW.Value = false;
                if (DO_FeedTable_MoveCCW != null)
                    DO_FeedTable_MoveCCW.Value = false;
                if (DO_FeedTable_MoveFast != null)
                    DO_FeedTable_MoveFast.Value = false;
            }
            // The buzzer, cool-knife and tricoloured-light outputs are each gated by their own
            // FactoryParaList flag, as well as by a null check.
            if (FactoryParaList.BuzzerExit)
            {
                if (DO_Other_Buzzer != null)
                    DO_Other_Buzzer.Value = false;
            }
            if (FactoryParaList.IsHaveCoolKnife)
            {
                if (DO_CoolKnife_Forward != null)
                    DO_CoolKnife_Forward.Value = false;
                if (DO_CoolKnife_Pen != null)
                    DO_CoolKnife_Pen.Value = false;
            }
            if (FactoryParaList.TricolouredLightExit)
            {
                if (DO_Other_TricolouredLight_Red != null)
                    DO_Other_TricolouredLight_Red.Value = false;
                if (DO_Other_TricolouredLight_Green != null)
                    DO_Other_TricolouredLight_Green.Value = false;
                if (DO_Other_TricolouredLight_Yellow != null)
                    DO_Other_TricolouredLight_Yellow.Value = false;
            }



            // The main vacuum valve and vacuum move outputs, and the PC power lamp below, depend
            // only on a null check.
            if (DO_Vacuum_IntakeValve != null)
                DO_Vacuum_IntakeValve.Value = false;
            if (DO_Vacuum_VacuumMove != null)
                DO_Vacuum_VacuumMove.Value = false;


      


            if (DO_PC_PowerBtnLamp != null)
                DO_PC_PowerBtnLamp.Value = false;

            // The nine area lamps and nine numbered intake valves are cleared only when
            // MachineSystemVersion equals SystemVersion.E0909. For any other version they are not
            // written, even if their fields are set.
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909)
            {
                if (DO_Vacuum_AreaLamp_1 != null)
                    DO_Vacuum_AreaLamp_1.Value = false;
                if (DO_Vacuum_AreaLamp_2 != null)
                    DO_Vacuum_AreaLamp_2.Value = false;
                if (DO_Vacuum_AreaLamp_3 != null)
                    DO_Vacuum_AreaLamp_3.Value = false;
                if (DO_Vacuum_AreaLamp_4 != null)
                    DO_Vacuum_AreaLamp_4.Value = false;
                if (DO_Vacuum_AreaLamp_5 != null)
                    DO_Vacuum_AreaLamp_5.Value = false;
                if (DO_Vacuum_AreaLamp_6 != null)
                    DO_Vacuum_AreaLamp_6.Value = false;
                if (DO_Vacuum_AreaLamp_7 != null)
                    DO_Vacuum_AreaLamp_7.Value = false;
                if (DO_Vacuum_AreaLamp_8 != null)
                    DO_Vacuum_AreaLamp_8.Value = false;
                if (DO_Vacuum_AreaLamp_9 != null)
                    DO_Vacuum_AreaLamp_9.Value = false;


                if (DO_Vacuum_IntakeValve_1 != null)
                    DO_Vacuum_IntakeValve_1.Value = false;
                if (DO_Vacuum_IntakeValve_2 != null)
                    DO_Vacuum_IntakeValve_2.Value = false;
                if (DO_Vacuum_IntakeValve_3 != null)
                    DO_Vacuum_IntakeValve_3.Value = false;
                if (DO_Vacuum_IntakeValve_4 != null)
                    DO_Vacuum_IntakeValve_4.Value = false;
                if (DO_Vacuum_IntakeValve_5 != null)
                    DO_Vacuum_IntakeValve_5.Value = false;
                if (DO_Vacuum_IntakeValve_6 != null)
                    DO_Vacuum_IntakeValve_6.Value = false;
                if (DO_Vacuum_IntakeValve_7 != null)
                    DO_Vacuum_IntakeValve_7.Value = false;
                if (DO_Vacuum_IntakeValve_8 != null)
                    DO_Vacuum_IntakeValve_8.Value = false;
                if (DO_Vacuum_IntakeValve_9 != null)
                    DO_Vacuum_IntakeValve_9.Value = false;
            }

            // Called after all DO writes above. Moving it earlier would place those writes after
            // the card-close call.
            CloseIOCard_new();
        }

        /// <summary>
        /// 设置规机控制器配置文件参数
        /// </summary>
        public void SetMotionPara()
        {
            // rtn starts at 0, but both branches overwrite it before it is checked.
            short rtn=0;
            // The card type decides which API loads the config file. Any value other than
            // CardType.GG goes to the WJAPI branch, which also takes Global.DNum.
            if (Global.CurCard == CardType.GG)
            {
                rtn = GuGaoAPI_Old.GT_LoadConfig(boartCfgPath);
                // Both APIs' return codes are compared with the same GoGTN_ERROR.CMD_SUCCESS
                // value. Any other code is treated as a failure.
                if (rtn != (short)GoGTN_ERROR.CMD_SUCCESS)
                {
                    // On failure the code is stored in three Global fields and nothing is thrown,
                    // so callers learn of the failure only through these fields. On success none
                    // of them is changed, so an earlier alarm or code stays in place.
                    Global.errorRet = rtn;
                    Global.curInfo = Info.Alarm_MotionBoard_LoadConfigFailed;
                    // GuGaoApiErrorRtn holds the numeric code joined with a fixed marker and
                    // Global.NowDateTime into one string.
                    Global.GuGaoApiErrorRtn = rtn+"~Date-17:"+Global.NowDateTime;
                }
            } 
            else
            {
                // Same failure handling as the other branch, writing the same alarm and the same
                // Global fields, so a reader of those fields cannot tell which API failed.
                rtn = WJAPI.LH_LoadConfig(boartCfgPath, Global.DNum);
                if (rtn != (short)GoGTN_ERROR.CMD_SUCCESS)
                {
                    Global.errorRet = rtn;
                    Global.curInfo = Info.Alarm_MotionBoard_LoadConfigFailed;
                    Global.GuGaoApiErrorRtn = rtn+"~Date-17:"+Global.NowDateTime;
                }

            }
        }
    }
}
