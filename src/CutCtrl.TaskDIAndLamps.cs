
/*
 * Decides, on each call, which operator buttons and inputs are accepted and which lamps, buzzer
 * and signal-light outputs are driven, based on the machine's current top-level task (m_curTask)
 * and that task's sub-step. TaskDIControl rebuilds the enabled-input list through
 * initEnableDIToList and addEnableDIToList, so the shared task and step fields decide which
 * presses the rest of the controller will act on. LampControl reads the same task and step fields,
 * plus homing and vacuum status and the current state of motor outputs, and writes lamp and buzzer
 * outputs to match. Neither method changes a task or step; they only reflect them. Both read live
 * state and set outputs without keeping anything of their own, so calling them repeatedly brings
 * inputs and lamps in line with the latest state.
 */
using adtoCommon;
using CutControl;
using log4net;

namespace CutControl
{
    /// <summary>
    /// 裁床控制命令类
    /// </summary>
    public partial class CutCtrl
    {
        /// <summary>
        /// Builds the set of enabled buttons for the current task and step. Each if below compares
        /// m_curTask with a different value, so at most one block runs per call; for tasks not
        /// listed (for example IOTest or Error) the method changes nothing. Inside a block, a case
        /// normally calls initEnableDIToList first and then addEnableDIToList for each button that
        /// step accepts. So the buttons listed after that call are what the step adds on top of
        /// whatever initEnableDIToList sets up.
        /// </summary>
        private void TaskDIControl()
        {
            if (m_curTask != SysRunStatus.IOTest)
            {
                if (HardWareSet.DO_CBelt_MoveCW.Value || HardWareSet.DO_CBelt_MoveCCW.Value)
                {

                }
                else
                {
                    
                    
                }
            }

            // During cutting, the sub-step in m_curCutTask picks the inputs. Steps that wait for
            // the operator (names ending in WaitDI or WaitBtn, or Load) usually enable StartBtn or
            // CancelBtn and often jog inputs. Steps that wait for a motion to finish often call
            // initEnableDIToList and add nothing else.
            if (m_curTask == SysRunStatus.Cutting)           //裁床业务中
            {
                switch (m_curCutTask)
                {
                    // None and both T1 button-wait steps get only what initEnableDIToList
                    // provides. No extra button is added here, even though the step names mention
                    // waiting for a button.
                    case CutTaskEnum.None:
                        initEnableDIToList();
                        break;
                    case CutTaskEnum.T1_ConfirmCutLocus_WaitBtn:
                        initEnableDIToList();
                        break;
                    case CutTaskEnum.T1_ContinueCut_WaitBtn:
                        initEnableDIToList();
                        break;
                    // The four BZBC steps that set a locus, set a simulated point or move to the
                    // locating point get no extra inputs while they run.
                    case CutTaskEnum.T1_BZBC_SetCuttedLocus:
                    case CutTaskEnum.T1_BZBC_SetMoNiPoint:
                    case CutTaskEnum.T1_BZBC_MoveToDingWeiDian_Load:
                    case CutTaskEnum.T1_BZBC_MoveToDingWeiDian_WaitDone:
                        {
                            initEnableDIToList();
                            break;
                        }
                    // While the locating point is adjusted, the operator can jog X and Y, confirm
                    // with StartBtn, and use TransformBtn alone or together with StartBtn.
                    case CutTaskEnum.T1_BZBC_AdjustDingWeiDian:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.TransformBtn_StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.TransformBtn);
                            break;
                        }
                    // While vacuum start is pending, the operator can jog both axes and use
                    // CutDown. The belt can also be driven forward, stopped or reversed, by
                    // buttons or by the fast and slow foot switches.
                    case CutTaskEnum.T2_OpenVaccum_Run_WaitDI:
                    case CutTaskEnum.T1_BZBC_OpenVaccum_Run_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.CBeltMoveCWBtn);
                            addEnableDIToList(DIBtn.CBeltMoveStopBtn);
                            addEnableDIToList(DIBtn.CBeltMoveCCWBtn); 
                            addEnableDIToList(DIBtn.CBeltFootBtnFast);
                            addEnableDIToList(DIBtn.CBeltFootBtnSlow);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.TransformBtn);
                            break;
                        }
                    // Once the vacuum is running normally, the belt inputs from the previous group
                    // are no longer enabled. Only jogging, TransformBtn and CutDown remain.
                    case CutTaskEnum.T2_OpenVaccum_RunNomal_WaitDI:
                    case CutTaskEnum.T1_BZBC_OpenVaccum_RunNomal_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.TransformBtn);
                            addEnableDIToList(DIBtn.CutDown);
                            break;
                        }
                    // Confirming the cut origin accepts the widest set in the cutting task: jog X
                    // and Y, StartBtn, CutDown, TransformBtn, and TransformBtn combined with
                    // either StartBtn or CutDown. LampControl flashes the start lamp for these
                    // same two steps.
                    case CutTaskEnum.T3_ConfirmCutOrg_WaitDI:
                    case CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.TransformBtn_CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.TransformBtn_StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.TransformBtn);
                            addEnableDIToList(DIBtn.CutDown);

                            break;
                        }
                    // In this step the operator can only confirm with StartBtn, back out with
                    // CancelBtn, or use TransformBtn. Jogging is not enabled, unlike the T4 and
                    // T51 steps below.
                    case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CancelBtn);
                            addEnableDIToList(DIBtn.TransformBtn);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    // Confirming the second point allows jogging to it, then StartBtn to accept or
                    // CancelBtn to back out. LampControl flashes both the start and cancel lamps
                    // here.
                    case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                    case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.CancelBtn);
                            addEnableDIToList(DIBtn.TransformBtn);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    // All four move-to-second-point completion steps get no extra inputs, so
                    // jogging and start are not enabled while that motion runs.
                    case CutTaskEnum.T4_ConfirmSecPos_Move_WaitMDone:
                    case CutTaskEnum.T51_SomeFile_ConfirmSecPos_Move_WaitMDone:
                    case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDone:
                    case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDone:

                        {
                            initEnableDIToList();
                            break;
                        }
                    // Third-point confirmation, and the T56 second-point wait, accept only
                    // StartBtn and CancelBtn. No jogging is added here.
                    case CutTaskEnum.T5_ConfirmThirdPos_WaitDI:
                    case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI:
                    case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI:

                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.CancelBtn);
                            break;
                        }
                    // Moves to the third point and to the next origin get no extra inputs while
                    // they run.
                    case CutTaskEnum.T5_ConfirmThirdPos_Move_WaitMDone:
                    case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_Move_WaitMDone:
                    case CutTaskEnum.T55_SomeFile_NextOrgPos_WaitMDone:
                        {
                            initEnableDIToList();
                            break;
                        }
                    // Area check confirmation allows jogging plus StartBtn and CancelBtn. The
                    // matching move-done steps below add nothing.
                    case CutTaskEnum.T6_AreaCheck_Confirm_WaitDI:
                    case CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.CancelBtn);
                            break;
                        }
                    case CutTaskEnum.T6_AreaCheck_Move_WaitMDone:
                    case CutTaskEnum.T53_SomeFile_AreaCheck_Move_WaitMDone:
                        {
                            initEnableDIToList();
                            break;
                        }
                    // The T67 pin-position step that waits for completion adds nothing. The two
                    // T67 confirm steps that follow accept start, cancel, jog and TransformBtn.
                    case CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDone:
                        {
                            initEnableDIToList();
                            break;
                        }
                    case CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI:
                    case CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CancelBtn);
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.TransformBtn);
                            break;
                        }
                    // Platen adjustment confirmation accepts StartBtn, CancelBtn and CutDown, but
                    // no jogging. Its move-done step adds nothing.
                    case CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CancelBtn);
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.CutDown);
                            break;
                        }
                    case CutTaskEnum.T7_AdjustPlaten_Move_WaitDone:
                        {
                            initEnableDIToList();
                            break;
                        }
                    // The I-knife and locus-position confirmations under T8 allow jogging and
                    // StartBtn while loading. Their WaitDone steps add nothing.
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            break;
                        }
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_WaitDone:
                        {
                            initEnableDIToList();
                            break;
                        }
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            break;
                        }
                    case CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_WaitDone:
                        {
                            initEnableDIToList();
                            break;
                        }
                    // From T8_MarkCutOrg_Load through the T9, T10 and T11 load and move steps,
                    // each case enables exactly CutDown and StartBtn. These inputs stay enabled
                    // during the Move_WaitDone steps too, not only while loading.
                    case CutTaskEnum.T8_MarkCutOrg_Load:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    case CutTaskEnum.T8_MarkCutOrg_Move_WaitDone:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    // T9 WaitLoad and WaitBZBCMove are grouped with the T9 load and move steps and
                    // get the same CutDown and StartBtn pair.
                    case CutTaskEnum.T9_CutCloth_Load:
                    case CutTaskEnum.T9_CutCloth_WaitLoad:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    case CutTaskEnum.T9_CutCloth_Move_WaitDone:
                    case CutTaskEnum.T9_CutCloth_WaitBZBCMove:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    case CutTaskEnum.T10_CutRLine_Load:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    case CutTaskEnum.T10_CutRLine_Move_WaitDone:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    case CutTaskEnum.T11_MarkNextBedOrg_Load:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    case CutTaskEnum.T11_MarkNextBedOrg_Move_WaitDone:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    // Before a bed change, only StartBtn is accepted. LampControl flashes the
                    // start lamp for this step.
                    case CutTaskEnum.T12_ChangeBed_Bef_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    // While the vacuum stops or changes before the bed change, no extra input is
                    // enabled.
                    case CutTaskEnum.T12_ChangeBed_Bef_WaitVaccumStop:
                    case CutTaskEnum.T12_ChangeBed_Bef_WaitVaccumChange:
                        {
                            initEnableDIToList();
                            break;
                        }
                    // StartBtn stays enabled both during the bed-change move and while that change
                    // is paused.
                    case CutTaskEnum.T12_ChangeBed_WaitMDone:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    case CutTaskEnum.T12_ChangeBed_Pause_WaitBtn:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            break;
                        }
                    // After the bed change, the operator may jog X and Y as well as press
                    // StartBtn. LampControl flashes the start lamp here as well.
                    case CutTaskEnum.T12_ChangeBed_Aft_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            break;
                        }
                    // In Pause, jogging and StartBtn are enabled, along with TransformBtn alone
                    // and combined with CutDown or StartBtn. This is the same set as the origin
                    // confirmation step, minus plain CutDown.
                    case CutTaskEnum.Pause:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.TransformBtn_CutDown);
                            addEnableDIToList(DIBtn.TransformBtn_StartBtn);
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            addEnableDIToList(DIBtn.TransformBtn);
                            break;
                        }
                    // Any cutting sub-step not named above gets only what initEnableDIToList
                    // provides.
                    default:
                        {
                            initEnableDIToList();
                            break;
                        }
                }
            }
            // Plastic cutting handles only two sub-steps. Because there is no default, any other
            // m_curCutPlasticTask value leaves the enabled list exactly as the previous call left
            // it.
            if (m_curTask == SysRunStatus.CutPlastic)        //切割塑料件
            {
                // Before moving to the start position, the operator may jog, start, cancel or use
                // CutDown. Once cutting, only CutDown and CancelBtn remain.
                switch (m_curCutPlasticTask)
                {
                    case CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.StartBtn);
                            addEnableDIToList(DIBtn.CancelBtn);
                            addEnableDIToList(DIBtn.AxisMoveX);
                            addEnableDIToList(DIBtn.AxisMoveY);
                            break;
                        }
                    case CutPlasticTaskEnum.Cutting:
                        {
                            initEnableDIToList();
                            addEnableDIToList(DIBtn.CutDown);
                            addEnableDIToList(DIBtn.CancelBtn);
                            break;
                        }
                }
            }

            // Each of the five debug routines that follow (Z0, ZCenter, ZCut180, CutMaxArea,
            // FourCross) uses the same three-way table. None and Warn enable PowerOn, StartBtn,
            // CutDown and X/Y jog; MoveWaitDone enables only PowerOn; any other step enables only
            // X/Y jog.
            if (m_curTask == SysRunStatus.Debug_MacError_Z0)
            {
                switch (m_Debug_MacError_Z0Task)
                {
                    case Debug_MacError_Z0Enum.None:
                    case Debug_MacError_Z0Enum.Warn:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        addEnableDIToList(DIBtn.StartBtn);
                        addEnableDIToList(DIBtn.CutDown);
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);

                        break;
                    // While the debug move runs, PowerOn is the only extra input accepted.
                    case Debug_MacError_Z0Enum.MoveWaitDone:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        break;
                    default:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                }
            }
            // Same table as the Z0 routine above, keyed on m_Debug_MacError_ZCenterTask.
            if (m_curTask == SysRunStatus.Debug_MacError_ZCenter)
            {
                switch (m_Debug_MacError_ZCenterTask)
                {
                    case Debug_MacError_ZCenterEnum.None:
                    case Debug_MacError_ZCenterEnum.Warn:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        addEnableDIToList(DIBtn.StartBtn);
                        addEnableDIToList(DIBtn.CutDown);
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                    case Debug_MacError_ZCenterEnum.MoveWaitDone:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        break;
                    default:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);

                        break;
                }
            }
            // Same table again, keyed on m_Debug_MacError_ZCut180Task.
            if (m_curTask == SysRunStatus.Debug_MacError_ZCut180)
            {
                switch (m_Debug_MacError_ZCut180Task)
                {
                    case Debug_MacError_ZCut180Enum.None:
                    case Debug_MacError_ZCut180Enum.Warn:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        addEnableDIToList(DIBtn.StartBtn);
                        addEnableDIToList(DIBtn.CutDown);
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                    case Debug_MacError_ZCut180Enum.MoveWaitDone:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        break;
                    default:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);

                        break;
                }
            }
            // Same table again, keyed on m_Debug_MacError_CutMaxAreaTask.
            if (m_curTask == SysRunStatus.Debug_MacError_CutMaxArea)
            {
                switch (m_Debug_MacError_CutMaxAreaTask)
                {
                    case Debug_MacError_CutMaxAreaEnum.None:
                    case Debug_MacError_CutMaxAreaEnum.Warn:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        addEnableDIToList(DIBtn.StartBtn);
                        addEnableDIToList(DIBtn.CutDown);
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                    case Debug_MacError_CutMaxAreaEnum.MoveWaitDone:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        break;
                    default:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);

                        break;
                }
            }
            // Same table again, keyed on m_Debug_FourCross_Task.
            if (m_curTask == SysRunStatus.Debug_FourCross)
            {
                switch (m_Debug_FourCross_Task)
                {
                    case Debug_FourCross_Enum.None:
                    case Debug_FourCross_Enum.Warn:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        addEnableDIToList(DIBtn.StartBtn);
                        addEnableDIToList(DIBtn.CutDown);
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                    case Debug_FourCross_Enum.MoveWaitDone:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        break;
                    default:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);

                        break;
                }
            }
            // Bed-range measurement differs from the tables above. None, Warning and Homing add
            // nothing, and WaitPowerOn adds only PowerOn.
            if (m_curTask == SysRunStatus.Debug_BedRange)
            {
                switch (m_Debug_BedRangeTask)
                {
                    case Debug_BedRangeEnum.None:
                    case Debug_BedRangeEnum.Warning:
                    case Debug_BedRangeEnum.Homing:
                        initEnableDIToList();
                        break;
                    case Debug_BedRangeEnum.WaitPowerOn:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.PowerOn);
                        break;
                    // At each of the four limit or cut-edge steps, the operator jogs to the
                    // position and confirms it with StartBtn.
                    case Debug_BedRangeEnum.XY_NEL:
                    case Debug_BedRangeEnum.XY_PEL:
                    case Debug_BedRangeEnum.XY_NCUT:
                    case Debug_BedRangeEnum.XY_PCUT:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        addEnableDIToList(DIBtn.StartBtn);
                        break;
                    default:
                        initEnableDIToList();
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                }
            }
            // The grand test and the Z-angle routine (below) enable nothing beyond
            // initEnableDIToList.
            if (m_curTask == SysRunStatus.Debug_GrandTest)
            {
                initEnableDIToList();
            }
            // This switch has no default, so steps other than the four listed leave the list
            // untouched.
            if (m_curTask == SysRunStatus.Debug_XYPPU)
            {
                switch (m_Debug_XYPPUTask)
                {
                    case Debug_XYPPUEnum.None:
                    case Debug_XYPPUEnum.Update:
                        initEnableDIToList();
                        break;
                    // XMove and YMove add the jog inputs without calling initEnableDIToList first.
                    // Whatever the list held from the previous call stays, and the jog inputs are
                    // added on every call while these steps last.
                    case Debug_XYPPUEnum.XMove:
                    case Debug_XYPPUEnum.YMove:
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                }
            }

            // Same structure as the XYPPU block. None and Update call initEnableDIToList; other
            // listed steps add jog inputs only, and unlisted steps change nothing.
            if (m_curTask == SysRunStatus.Debug_DisOfPunchAndCrossToKnife)   //刀针到冲头
            {
                switch (m_Debug_DisOfPunchAndCrossToKnifeTask)
                {
                    case Debug_DisOfPunchAndCrossToKnifeEnum.None:
                    case Debug_DisOfPunchAndCrossToKnifeEnum.Update:
                        initEnableDIToList();
                        break;
                    // Like XMove/YMove above, these steps add jog inputs without calling
                    // initEnableDIToList, so entries from the previous call are kept.
                    case Debug_DisOfPunchAndCrossToKnifeEnum.Ready:
                    case Debug_DisOfPunchAndCrossToKnifeEnum.CrossMoveToKnife:
                    case Debug_DisOfPunchAndCrossToKnifeEnum.CrossMoveToHole:
                        addEnableDIToList(DIBtn.AxisMoveX);
                        addEnableDIToList(DIBtn.AxisMoveY);
                        break;
                }
            }
            if (m_curTask == SysRunStatus.Debug_ZAngle)
            {
                initEnableDIToList();
            }

        }

        /// <summary>
        /// Drives the indicator outputs: motor direction lamps for the cloth belt, tidy table and
        /// feed table, the buzzer, the three-colour signal light, the power and cut button lamps,
        /// the high-speed lamp, and the start/cancel lamps. Most lamps simply mirror a digital
        /// output, a digital input or a status field. The Flicker and Open/Close helpers handle the
        /// flashing and combined lamps.
        /// </summary>
        private void LampControl()
        {
            // In IOTest none of the writes below run, so every lamp, buzzer and signal output
            // keeps whatever value it already had.
            if (m_curTask != SysRunStatus.IOTest)
            {
                //===============裁布桌纸带===============
                if ((int)FactoryParaList.CBeltCtrlStyle != 0)     //处于使用状态
                {
                    // The stop lamp is lit only when neither the forward nor the reverse belt
                    // output is on. For example, CW=false and CCW=false lights it, while CW=true
                    // turns it off.
                    if (!HardWareSet.DO_CBelt_MoveCW.Value && !HardWareSet.DO_CBelt_MoveCCW.Value)
                    {
                        HardWareSet.DO_CBelt_StopBtnLamp.Value = true;
                    }
                    else
                    {
                        HardWareSet.DO_CBelt_StopBtnLamp.Value = false;
                    }//停止灯

                    // The forward and reverse lamps copy their motor outputs directly, so each
                    // lamp is on exactly when its direction is being driven.
                    if (HardWareSet.DO_CBelt_MoveCW.Value)
                    {
                        HardWareSet.DO_CBelt_MoveCWLamp.Value = true;
                    }
                    else
                    {
                        HardWareSet.DO_CBelt_MoveCWLamp.Value = false;
                    }//前转

                    if (HardWareSet.DO_CBelt_MoveCCW.Value)
                    {
                        HardWareSet.DO_CBelt_MoveCCWLamp.Value = true;
                    }
                    else
                    {
                        HardWareSet.DO_CBelt_MoveCCWLamp.Value = false;
                    }//倒转

                    // The reset lamp is lit for any belt homing status other than UnInit.
                    if (CBeltHomestatus == HomeStatusEnum.UnInit)
                    {
                        HardWareSet.DO_CBelt_OrgBtnLamp.Value = false;
                    }
                    else
                    {
                        HardWareSet.DO_CBelt_OrgBtnLamp.Value = true;
                    }//复位灯

                    // During a belt size move, SizeBtnLamp_Flicker is called on each pass. In any
                    // other task the size lamp is forced off.
                    if (m_curTask == SysRunStatus.CBeltSizeMoveing)
                    {
                        SizeBtnLamp_Flicker();
                    }
                    else
                    {
                        HardWareSet.DO_CBelt_SizeBtnLamp.Value = false;
                    }
                }
                //===============理片机===============
                if (FactoryParaList.TidyTableExit)
                {
                    // In MoveStopSyn mode, the tidy table lamps follow its motor outputs the same
                    // way as the belt: stop lamp when neither direction is on, and one lamp per
                    // direction.
                    if (FactoryParaList.TidyCtrlType == TidyTableCtrl.MoveStopSyn)
                    {
                        if (!HardWareSet.DO_TidyTable_MoveCW.Value && !HardWareSet.DO_TidyTable_MoveCCW.Value)
                        {
                            HardWareSet.DO_TidyTable_StopBtnLamp.Value = true;
                        }
                        else
                        {
                            HardWareSet.DO_TidyTable_StopBtnLamp.Value = false;
                        }//停止灯

                        if (HardWareSet.DO_TidyTable_MoveCW.Value)
                        {
                            HardWareSet.DO_TidyTable_MoveLamp.Value = true;
                        }
                        else
                        {
                            HardWareSet.DO_TidyTable_MoveLamp.Value = false;
                        }//手动理片前转

                        if (HardWareSet.DO_TidyTable_MoveCCW.Value)
                        {
                            HardWareSet.DO_TidyTable_MoveBackLamp.Value = true;
                        }
                        else
                        {
                            HardWareSet.DO_TidyTable_MoveBackLamp.Value = false;
                        }//手动理片后转
                    }
                    else if (FactoryParaList.TidyCtrlType == TidyTableCtrl.LianDong_DanDong)
                    {
                        // In the linked/single mode, the lamps follow the two input buttons rather
                        // than motor outputs. If both inputs are on, the linked branch is checked
                        // first and wins, so LianDong lamp=true and DanDong lamp=false. For
                        // TidyCtrlType values other than these two modes, no tidy table lamp is
                        // written.
                        if (HardWareSet.DI_TidyTableType2_LianDongMoveBtn.Value)
                        {
                            HardWareSet.DO_TidyTableType2_LianDongBtnLamp.Value = true;
                            HardWareSet.DO_TidyTableType2_DanDongBtnLamp.Value = false;
                        }
                        else if (HardWareSet.DI_TidyTableType2_DanDongMoveBtn.Value)
                        {
                            HardWareSet.DO_TidyTableType2_LianDongBtnLamp.Value = false;
                            HardWareSet.DO_TidyTableType2_DanDongBtnLamp.Value = true;
                        }
                        else
                        {
                            HardWareSet.DO_TidyTableType2_LianDongBtnLamp.Value = false;
                            HardWareSet.DO_TidyTableType2_DanDongBtnLamp.Value = false;
                        }

                    }
                }
                //=============进料台===============
                if (FactoryParaList.FeedTableExit)
                {
                    // The feed table uses the same three-lamp pattern as the belt: the stop lamp
                    // when both direction outputs are off, and each direction lamp copies its own
                    // output. Unlike the belt, there is no reset or size lamp.
                    if (!HardWareSet.DO_FeedTable_MoveCW.Value && !HardWareSet.DO_FeedTable_MoveCCW.Value)
                    {
                        HardWareSet.DO_FeedTable_StopBtnLamp.Value = true;
                    }
                    else
                    {
                        HardWareSet.DO_FeedTable_StopBtnLamp.Value = false;
                    }//停止灯

                    if (HardWareSet.DO_FeedTable_MoveCW.Value)
                    {
                        HardWareSet.DO_FeedTable_MoveLamp.Value = true;
                    }
                    else
                    {
                        HardWareSet.DO_FeedTable_MoveLamp.Value = false;
                    }// 前转

                    if (HardWareSet.DO_FeedTable_MoveCCW.Value)
                    {
                        HardWareSet.DO_FeedTable_MoveBackLamp.Value = true;
                    }
                    else
                    {
                        HardWareSet.DO_FeedTable_MoveBackLamp.Value = false;
                    }//后转

                }
                //===============蜂鸣器==================
                if (FactoryParaList.BuzzerExit)
                {
                    // The buzzer sounds exactly while the task is Error and is switched off in
                    // every other task except IOTest.
                    if (m_curTask == SysRunStatus.Error)
                    {
                        HardWareSet.DO_Other_Buzzer.Value = true;
                    }//报错状态，蜂鸣器响
                    else
                    {
                        HardWareSet.DO_Other_Buzzer.Value = false;
                    }//非报警状态
                }
                //================三色灯===================
                if (FactoryParaList.TricolouredLightExit)
                {
                    // Error takes priority over homing status: red alone is lit even if the
                    // machine is homed.
                    if (m_curTask == SysRunStatus.Error)
                    {
                        HardWareSet.DO_Other_TricolouredLight_Red.Value = true;
                        HardWareSet.DO_Other_TricolouredLight_Green.Value = false;
                        HardWareSet.DO_Other_TricolouredLight_Yellow.Value = false;
                    }//如果处于报警状态，红灯亮
                    else
                    {
                        // Outside Error, homing decides the colour. Not homed gives steady yellow.
                        // Homed and actively cutting gives steady green. Homed otherwise gives
                        // flashing green.
                        if (Homestatus == HomeStatusEnum.Init)   //复位成功
                        {
                            // Cutting while paused does not count as active. For example, Cutting
                            // with m_curCutTask=Pause on a homed machine falls to the flashing
                            // green branch.
                            if (m_curTask == SysRunStatus.Cutting && m_curCutTask != CutTaskEnum.Pause)         //裁剪中，且非中断状态
                            {
                                HardWareSet.DO_Other_TricolouredLight_Red.Value = false;
                                HardWareSet.DO_Other_TricolouredLight_Green.Value = true;
                                HardWareSet.DO_Other_TricolouredLight_Yellow.Value = false;
                            }//裁剪中，且非中断状态，绿灯亮
                            else
                            {
                                HardWareSet.DO_Other_TricolouredLight_Red.Value = false;
                                HardWareSet.DO_Other_TricolouredLight_Yellow.Value = false;
                                // Red and yellow are cleared before the green lamp is handed to
                                // the flicker helper, so only green can show in this state.
                                DO_Other_TricolouredLight_Green_Flicker();//非裁剪状态，完成复位，绿灯闪烁
                            }
                        }
                        else  //未复位，黄灯亮
                        {
                            // Not homed takes this branch in every task other than Error,
                            // including Cutting.
                            HardWareSet.DO_Other_TricolouredLight_Red.Value = false;
                            HardWareSet.DO_Other_TricolouredLight_Green.Value = false;
                            HardWareSet.DO_Other_TricolouredLight_Yellow.Value = true;
                        }

                    }
                }

                //===============电源灯===========================
                if (HardWareSet.DI_PC_PowerON.Value)
                {
                    // The power button lamp copies the PC power-on input.
                    HardWareSet.DO_PC_PowerBtnLamp.Value = true;
                }
                else
                {
                    HardWareSet.DO_PC_PowerBtnLamp.Value = false;
                }
                //===============裁床按钮===========
                if (isVaccumRunning() && !isVaccumRunNormal())
                {
                    // The cut button lamp has three states. It flashes while the vacuum is running
                    // but not yet normal, is steady once running normally, and is off when the
                    // vacuum is not running.
                    CutBtnLamp_Flicker();
                }
                else if (isVaccumRunning() && isVaccumRunNormal())
                {
                    CutBtnLamp_Open();
                }
                else
                {
                    CutBtnLamp_Close();
                }

                //=============复位控制==============
                if (Homestatus == HomeStatusEnum.Init)
                {
                    // The high-speed button lamp is lit only when Homestatus is Init, the same
                    // condition that picks green over yellow on the signal light.
                    HardWareSet.DO_YPlatform_HighSpeedBtnLamp.Value = true;
                }
                else
                {
                    HardWareSet.DO_YPlatform_HighSpeedBtnLamp.Value = false;
                }

                //起始灯控制
                if (m_curTask == SysRunStatus.Cutting)                        //切割中
                {
                    // During cutting, the step chooses the lamp action. Steps waiting for the
                    // operator to confirm a point flash the start lamp alone or together with the
                    // cancel lamp. These mostly match the steps that enable StartBtn, or StartBtn
                    // and CancelBtn, in TaskDIControl.
                    switch (m_curCutTask)
                    {
                        // Origin confirmation flashes only the start lamp through
                        // StartBtnLamp_Flicker. The cancel lamp is not written in this case.
                        case CutTaskEnum.T3_ConfirmCutOrg_WaitDI:             //确定原点位置
                        case CutTaskEnum.T50_SomeFile_ConfirmCutOrg_WaitDI:
                            StartBtnLamp_Flicker();
                            break;
                        // Second-point, third-point, area-check, pin-check and platen
                        // confirmations all flash both start and cancel lamps. This matches the
                        // CancelBtn and StartBtn inputs enabled for these steps in TaskDIControl.
                        case CutTaskEnum.T4_ConfirmSecPos_WaitDI:
                        case CutTaskEnum.T51_SomeFile_ConfirmSecPos_WaitDI:
                        case CutTaskEnum.T3_Y_X_ConFirmSecPos_Move_WaitDI:
                            StartBtn_CancelBtn_Lamp_Flicker();                 //二点启动和取消
                            break;
                        case CutTaskEnum.T5_ConfirmThirdPos_WaitDI:
                        case CutTaskEnum.T52_SomeFile_ConfirmThirdPos_WaitDI:
                        case CutTaskEnum.T56_Y_X_ConFirmSecPos_Move_WaitDI:
                            StartBtn_CancelBtn_Lamp_Flicker();				  //三点启动和取消
                            break;
                        case CutTaskEnum.T6_AreaCheck_Confirm_WaitDI:
                            StartBtn_CancelBtn_Lamp_Flicker();				  //区域检测启动和取消
                            break;
                        case CutTaskEnum.T67_ChecksPikesPos_Confirm_WaitDI:
                        case CutTaskEnum.T67_ChecksPikesPos_OutLimit_Confirm_WaitDI:
                        case CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI:
                            StartBtn_CancelBtn_Lamp_Flicker();				  //检查插针启动和取消
                            break;
                        case CutTaskEnum.T7_AdjustPlaten_Confirm_WaitDI:
                            StartBtn_CancelBtn_Lamp_Flicker();                //冲蜂窝启动和取消
                            break;
                        // The I-knife and locus confirmations and the bed-change waits flash only
                        // the start lamp. The cancel lamp is left as it was.
                        case CutTaskEnum.T8_MarkCutOrg_ConfirmIKnife_Load:
                            StartBtnLamp_Flicker();                           //确定I刀位置，启动灯闪烁
                            break;
                        case CutTaskEnum.T8_MarkCutOrg_ConfirmLocusPos_Load:
                            StartBtnLamp_Flicker();                           //确认裁剪路径，启动灯闪烁
                            break;
                        case CutTaskEnum.T12_ChangeBed_Bef_WaitDI:
                        case CutTaskEnum.T12_ChangeBed_Aft_WaitDI:
                            StartBtnLamp_Flicker();                           //换床灯控制
                            break;
                        // Every other cutting step turns off both the start and cancel lamps.
                        default:
                            CloseStartLamp();
                            CancelBtnLamp_Close();
                            break;
                    }
                }
                else if (m_curTask == SysRunStatus.CutPlastic)             //切割塑料件
                {
                    // In plastic cutting, only the wait before moving to the start position
                    // flashes both lamps. In every other plastic step, the default writes nothing
                    // and the lamps keep their previous state.
                    switch (m_curCutPlasticTask)
                    {
                        case CutPlasticTaskEnum.ConfirmMoveToStartPos_WaitDI:
                            StartBtn_CancelBtn_Lamp_Flicker();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Outside cutting and plastic cutting, both the start and cancel lamps are
                    // switched off.
                    StartBtnLamp_Close();
                    CancelBtnLamp_Close();
                }    
            }
        }
    }
}
