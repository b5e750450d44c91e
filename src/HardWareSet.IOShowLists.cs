/*
 * Builds the lists of digital input and output signals that the hardware settings form shows for
 * one machine area, then fills the DI and DO grids from those lists. AddDIOShow empties two static
 * lists shared by every instance of the form. It then appends, in a fixed order, each signal of
 * the chosen area whose Enable flag is set. InitShow calls it with curIOType and writes one grid
 * row per list entry, numbering rows by their position in the filtered list. getDeviceNum turns
 * each signal's device into 0, 1 or 2, matching the order of the device-name array passed with it.
 * m_isInitShow is kept false while the rows are rebuilt.
 */
using System;
using System.Windows.Forms;
using adtoCommon;
using System.Management;

using System.Web;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        /// <summary>
        /// 添加需显示的IO信号信息
        /// </summary>
        public static void AddDIOShow(IOType type)
        {
            // Clearing both lists first makes each call replace the previous selection instead of
            // adding to it. Because the method is static, these lists are static too, so a call
            // from anywhere changes what every HardWareSet instance will show next.
            DIShowList.Clear();
            DOShowList.Clear();
            // Every case tests each signal's Enable flag and skips disabled ones, so a case can
            // leave either list empty. There is no default branch: an IOType value not listed here
            // leaves both lists empty after the clear above.
            switch(type){
                // Head area: up to nine inputs (knife, punch-hole, grinding wheel, cool knife and
                // cloth-press positions plus two motor faults) and up to eleven outputs. The
                // outputs include the two DO_CoolKnife signals, which carry no Head prefix but are
                // listed only here and under ALL.
                case IOType.Head:
                    if (DI_Head_Knife_UPPos.Enable)
                        DIShowList.Add(DI_Head_Knife_UPPos);
                    if (DI_Head_Knife_DownPos.Enable)
                        DIShowList.Add(DI_Head_Knife_DownPos);
                    if (DI_Head_PuncheHole_UPPos.Enable)
                        DIShowList.Add(DI_Head_PuncheHole_UPPos);
                    if (DI_Head_PuncheHole_DownPos.Enable)
                        DIShowList.Add(DI_Head_PuncheHole_DownPos);
                    if (DI_Head_GrindingwheelBackPos.Enable)
                        DIShowList.Add(DI_Head_GrindingwheelBackPos);
                    if (DI_Head_CoolKnifeBackPos.Enable)
                        DIShowList.Add(DI_Head_CoolKnifeBackPos);
                    if (DI_Head_ClothPress_UPPos.Enable)
                        DIShowList.Add(DI_Head_ClothPress_UPPos);
                    if (DI_Head_PunchedPoleMotorFault.Enable)
                        DIShowList.Add(DI_Head_PunchedPoleMotorFault);
                    if (DI_Head_GrindingwheelMotorFault.Enable)
                        DIShowList.Add(DI_Head_GrindingwheelMotorFault);

                    // Outputs for the head start here. The order of these Add calls is the order
                    // of the DO grid rows, so moving a line renumbers every row after it.
                    if (DO_Head_Knife_Down.Enable)
                        DOShowList.Add(DO_Head_Knife_Down);
                    if (DO_Head_PuncheHole_Down.Enable)
                        DOShowList.Add(DO_Head_PuncheHole_Down);
                    if (DO_Head_PoleMotorMove.Enable)
                        DOShowList.Add(DO_Head_PoleMotorMove);
                    if (DO_Head_Platen_Down.Enable)
                        DOShowList.Add(DO_Head_Platen_Down);
                    if (DO_Head_Grind.Enable)
                        DOShowList.Add(DO_Head_Grind);
                    if (DO_Head_GrindingwheelMove.Enable)
                        DOShowList.Add(DO_Head_GrindingwheelMove);
                    if (DO_Head_LockPlaten.Enable)
                        DOShowList.Add(DO_Head_LockPlaten);
                    if (DO_Head_GrindingwheelMoveBack.Enable)
                        DOShowList.Add(DO_Head_GrindingwheelMoveBack);
                    if (DO_Head_Grind_Lock.Enable)
                        DOShowList.Add(DO_Head_Grind_Lock);
                    if (DO_CoolKnife_Forward.Enable)
                        DOShowList.Add(DO_CoolKnife_Forward);
                    if (DO_CoolKnife_Pen.Enable)
                        DOShowList.Add(DO_CoolKnife_Pen);
                    break;
                // Conveyor belt area: up to nine inputs (buttons, stop position, foot buttons and
                // fault) and up to nine outputs (button lamps and motion outputs).
                case IOType.CBelt:
                    if (DI_CBelt_MoveCWBtn.Enable)
                        DIShowList.Add(DI_CBelt_MoveCWBtn);
                    if (DI_CBelt_MoveCCWBtn.Enable)
                        DIShowList.Add(DI_CBelt_MoveCCWBtn);
                    if (DI_CBelt_MoveStopBtn.Enable)
                        DIShowList.Add(DI_CBelt_MoveStopBtn);
                    if (DI_CBelt_ORGBtn.Enable)
                        DIShowList.Add(DI_CBelt_ORGBtn);
                    if (DI_CBelt_SizeBtn.Enable)
                        DIShowList.Add(DI_CBelt_SizeBtn);
                    if (DI_CBelt_StopPos.Enable)
                        DIShowList.Add(DI_CBelt_StopPos);
                    if (DI_CBelt_FootBtnSlow.Enable)
                        DIShowList.Add(DI_CBelt_FootBtnSlow);
                    if (DI_CBelt_FootBtnFast.Enable)
                        DIShowList.Add(DI_CBelt_FootBtnFast);
                    if (DI_CBelt_Fault.Enable)
                        DIShowList.Add(DI_CBelt_Fault);
                        
                    // Belt outputs follow the inputs. As in every case, an output is listed only
                    // when its own Enable is set, whatever the state of the matching button input.
                    if (DO_CBelt_OrgBtnLamp.Enable)
                        DOShowList.Add(DO_CBelt_OrgBtnLamp);
                    if (DO_CBelt_SizeBtnLamp.Enable)
                        DOShowList.Add(DO_CBelt_SizeBtnLamp);
                    if (DO_CBelt_MoveCWLamp.Enable)
                        DOShowList.Add(DO_CBelt_MoveCWLamp);
                    if (DO_CBelt_MoveCCWLamp.Enable)
                        DOShowList.Add(DO_CBelt_MoveCCWLamp);
                    if (DO_CBelt_StopBtnLamp.Enable)
                        DOShowList.Add(DO_CBelt_StopBtnLamp);
                    if (DO_CBelt_MoveCW.Enable)
                        DOShowList.Add(DO_CBelt_MoveCW);
                    if (DO_CBelt_MoveCCW.Enable)
                        DOShowList.Add(DO_CBelt_MoveCCW);
                    if (DO_CBelt_MoveFast.Enable)
                        DOShowList.Add(DO_CBelt_MoveFast);
                    if (DO_CBelt_UpPlasic.Enable)
                        DOShowList.Add(DO_CBelt_UpPlasic);
                    break;
                // This case covers both the TidyTable and the FeedTable signals, plus the two
                // TidyTableType2 ones. There is no separate FeedTable case, so feed-table signals
                // appear only here and under ALL. At most 16 inputs and 14 outputs.
                case IOType.TidyTable:
                    if (DI_TidyTable_SynMoveBtn.Enable)
                        DIShowList.Add(DI_TidyTable_SynMoveBtn);
                    if (DI_TidyTable_MoveCW.Enable)
                        DIShowList.Add(DI_TidyTable_MoveCW);
                    if (DI_TidyTable_MoveCCW.Enable)
                        DIShowList.Add(DI_TidyTable_MoveCCW);
                    if (DI_TidyTable_Stop.Enable)
                        DIShowList.Add(DI_TidyTable_Stop);
                    if (DI_TidyTable_FootBtnSlow.Enable)
                        DIShowList.Add(DI_TidyTable_FootBtnSlow);
                    if (DI_TidyTable_FootBtnFast.Enable)
                        DIShowList.Add(DI_TidyTable_FootBtnFast);
                    if (DI_TidyTable_Fault.Enable)
                        DIShowList.Add(DI_TidyTable_Fault);
                    // The two TidyTableType2 inputs sit between the TidyTable and FeedTable
                    // groups, so with all enabled the first FeedTable input becomes row 9.
                    if (DI_TidyTableType2_LianDongMoveBtn.Enable)
                        DIShowList.Add(DI_TidyTableType2_LianDongMoveBtn);
                    if (DI_TidyTableType2_DanDongMoveBtn.Enable)
                        DIShowList.Add(DI_TidyTableType2_DanDongMoveBtn);
                    if (DI_FeedTable_SynMoveBtn.Enable)
                        DIShowList.Add(DI_FeedTable_SynMoveBtn);
                    if (DI_FeedTable_MoveCW.Enable)
                        DIShowList.Add(DI_FeedTable_MoveCW);
                    if (DI_FeedTable_MoveCCW.Enable)
                        DIShowList.Add(DI_FeedTable_MoveCCW);
                    if (DI_FeedTable_Stop.Enable)
                        DIShowList.Add(DI_FeedTable_Stop);
                    if (DI_FeedTable_FootBtnSlow.Enable)
                        DIShowList.Add(DI_FeedTable_FootBtnSlow);
                    if (DI_FeedTable_FootBtnFast.Enable)
                        DIShowList.Add(DI_FeedTable_FootBtnFast);
                    if (DI_FeedTable_Fault.Enable)
                        DIShowList.Add(DI_FeedTable_Fault);
                        
                    // Outputs use the same grouping as the inputs: six TidyTable outputs, two
                    // TidyTableType2 lamps, then six FeedTable outputs.
                    if (DO_TidyTable_MoveCW.Enable)
                        DOShowList.Add(DO_TidyTable_MoveCW);
                    if (DO_TidyTable_MoveCCW.Enable)
                        DOShowList.Add(DO_TidyTable_MoveCCW);
                    if (DO_TidyTable_MoveFast.Enable)
                        DOShowList.Add(DO_TidyTable_MoveFast);
                    if (DO_TidyTable_MoveBackLamp.Enable)
                        DOShowList.Add(DO_TidyTable_MoveBackLamp);
                    if (DO_TidyTable_MoveLamp.Enable)
                        DOShowList.Add(DO_TidyTable_MoveLamp);
                    if (DO_TidyTable_StopBtnLamp.Enable)
                        DOShowList.Add(DO_TidyTable_StopBtnLamp);
                    if (DO_TidyTableType2_LianDongBtnLamp.Enable)
                        DOShowList.Add(DO_TidyTableType2_LianDongBtnLamp);
                    if (DO_TidyTableType2_DanDongBtnLamp.Enable)
                        DOShowList.Add(DO_TidyTableType2_DanDongBtnLamp);
                    if (DO_FeedTable_MoveCW.Enable)
                        DOShowList.Add(DO_FeedTable_MoveCW);
                    if (DO_FeedTable_MoveCCW.Enable)
                        DOShowList.Add(DO_FeedTable_MoveCCW);
                    if (DO_FeedTable_MoveFast.Enable)
                        DOShowList.Add(DO_FeedTable_MoveFast);
                    if (DO_FeedTable_MoveBackLamp.Enable)
                        DOShowList.Add(DO_FeedTable_MoveBackLamp);
                    if (DO_FeedTable_MoveLamp.Enable)
                        DOShowList.Add(DO_FeedTable_MoveLamp);
                    if (DO_FeedTable_StopBtnLamp.Enable)
                        DOShowList.Add(DO_FeedTable_StopBtnLamp);
                    break;
                // Y platform area: up to fifteen inputs, including the four CodeNum bits and two
                // PreventImpact inputs, and up to four button-lamp outputs.
                case IOType.YPlatform:
                    
                    if (DI_YPlatform_StartBtn.Enable)
                        DIShowList.Add(DI_YPlatform_StartBtn);
                    if (DI_YPlatform_CutSet.Enable)
                        DIShowList.Add(DI_YPlatform_CutSet);
                    if (DI_YPlatform_XPDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_XPDirectionBtn);
                    if (DI_YPlatform_XNDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_XNDirectionBtn);
                    if (DI_YPlatform_YPDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_YPDirectionBtn);
                    if (DI_YPlatform_YNDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_YNDirectionBtn);
                    // The four CodeNum bit inputs are added as separate rows, first to fourth,
                    // each gated by its own Enable, so a disabled bit drops out and the rows after
                    // it shift up.
                    if (DI_YPlatform_CodeNumFirBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumFirBit);
                    if (DI_YPlatform_CodeNumSecBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumSecBit);
                    if (DI_YPlatform_CodeNumThrBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumThrBit);
                    if (DI_YPlatform_CodeNumFourBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumFourBit);
                    if (DI_YPlatform_HandBtn.Enable)
                        DIShowList.Add(DI_YPlatform_HandBtn);
                    if (DI_YPlatform_TransformBtn.Enable)
                        DIShowList.Add(DI_YPlatform_TransformBtn);
                    if (DI_YPlatform_CancelBtn.Enable)
                        DIShowList.Add(DI_YPlatform_CancelBtn);
                    if (DI_YPlatform_PreventImpactBtn.Enable)
                        DIShowList.Add(DI_YPlatform_PreventImpactBtn);
                    if (DI_YPlatform_PreventImpactBtn_2.Enable)
                        DIShowList.Add(DI_YPlatform_PreventImpactBtn_2);
                        
                    // Only lamp outputs belong to the Y platform; its inputs far outnumber its
                    // outputs in the grids.
                    if (DO_YPlatform_CutBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_CutBtnLamp);
                    if (DO_YPlatform_StartBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_StartBtnLamp);
                    if (DO_YPlatform_HighSpeedBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_HighSpeedBtnLamp);
                    if (DO_YPlatform_CancleBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_CancleBtnLamp);
                    break;
                // Miscellaneous area: air-pressure and PC-power inputs, then the PC power lamp,
                // buzzer and the three tower-light colours as outputs.
                case IOType.Other:
                    if (DI_Machine_AirPresureNotEnough.Enable)
                        DIShowList.Add(DI_Machine_AirPresureNotEnough); 
                    if (DI_PC_PowerON.Enable)
                        DIShowList.Add(DI_PC_PowerON);
                    if (DO_PC_PowerBtnLamp.Enable)
                        DOShowList.Add(DO_PC_PowerBtnLamp); 
                    if (DO_Other_Buzzer.Enable)
                        DOShowList.Add(DO_Other_Buzzer); 
                    if (DO_Other_TricolouredLight_Red.Enable)
                        DOShowList.Add(DO_Other_TricolouredLight_Red);
                    if (DO_Other_TricolouredLight_Green.Enable)
                        DOShowList.Add(DO_Other_TricolouredLight_Green); 
                    if (DO_Other_TricolouredLight_Yellow.Enable)
                        DOShowList.Add(DO_Other_TricolouredLight_Yellow);
                    break;
                // The Axis case adds nothing, so selecting it leaves both lists, and therefore
                // both grids built from them, empty.
                case IOType.Axis:
                    break;
                // Vacuum area: two inputs and up to twenty-four outputs: six control outputs, then
                // nine numbered intake valves and nine numbered area lamps.
                case IOType.Vacuum:
                    if (DI_Vaccum_Fault.Enable)
                        DIShowList.Add(DI_Vaccum_Fault);
                    if (DI_Vacuum_MoveNomal.Enable)
                        DIShowList.Add(DI_Vacuum_MoveNomal);
                    
                    // The unnumbered DO_Vacuum_IntakeValve comes before the numbered _1 to _9
                    // valves, so it is a separate row, not the first of that series.
                    if (DO_Vacuum_IntakeValve.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve);
                    if (DO_Vacuum_VacuumMove.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumMove);
                    if (DO_Vacuum_VacuumPreSet.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumPreSet);
                    // The three bit outputs are separate rows, like the Y platform code bits, and
                    // each can be hidden on its own.
                    if (DO_Vacuum_VacuumFirstBit.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumFirstBit);
                    if (DO_Vacuum_VacuumSecBit.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumSecBit);
                    if (DO_Vacuum_VacuumThirdBit.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumThirdBit);
                    if (DO_Vacuum_IntakeValve_1.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_1);
                    if (DO_Vacuum_IntakeValve_2.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_2);
                    if (DO_Vacuum_IntakeValve_3.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_3);
                    if (DO_Vacuum_IntakeValve_4.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_4);
                    if (DO_Vacuum_IntakeValve_5.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_5);
                    if (DO_Vacuum_IntakeValve_6.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_6);
                    if (DO_Vacuum_IntakeValve_7.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_7);
                    if (DO_Vacuum_IntakeValve_8.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_8);
                    if (DO_Vacuum_IntakeValve_9.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_9);
                    if (DO_Vacuum_AreaLamp_1.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_1);
                    if (DO_Vacuum_AreaLamp_2.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_2);
                    if (DO_Vacuum_AreaLamp_3.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_3);
                    if (DO_Vacuum_AreaLamp_4.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_4);
                    if (DO_Vacuum_AreaLamp_5.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_5);
                    if (DO_Vacuum_AreaLamp_6.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_6);
                    if (DO_Vacuum_AreaLamp_7.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_7);
                    if (DO_Vacuum_AreaLamp_8.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_8);
                    if (DO_Vacuum_AreaLamp_9.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_9);
                    break;
                // ALL adds the union of every area case above, each signal at most once: up to 53
                // inputs and 67 outputs. Its order differs slightly from the single cases: for
                // inputs, the two vacuum signals come before the air-pressure and PC-power inputs.
                // For outputs, the PC lamp and Other group come before the vacuum group.
                case IOType.ALL:
                    // Head inputs first; with ALL, row numbers depend on every earlier enabled
                    // signal. For example, if only DI_Head_Knife_UPPos is disabled,
                    // DI_Head_Knife_DownPos becomes row 0.
                    if (DI_Head_Knife_UPPos.Enable)
                        DIShowList.Add(DI_Head_Knife_UPPos);
                    if (DI_Head_Knife_DownPos.Enable)
                        DIShowList.Add(DI_Head_Knife_DownPos);
                    if (DI_Head_PuncheHole_UPPos.Enable)
                        DIShowList.Add(DI_Head_PuncheHole_UPPos);
                    if (DI_Head_PuncheHole_DownPos.Enable)
                        DIShowList.Add(DI_Head_PuncheHole_DownPos);
                    if (DI_Head_GrindingwheelBackPos.Enable)
                        DIShowList.Add(DI_Head_GrindingwheelBackPos);
                    if (DI_Head_CoolKnifeBackPos.Enable)
                        DIShowList.Add(DI_Head_CoolKnifeBackPos);
                    if (DI_Head_ClothPress_UPPos.Enable)
                        DIShowList.Add(DI_Head_ClothPress_UPPos);
                    if (DI_Head_PunchedPoleMotorFault.Enable)
                        DIShowList.Add(DI_Head_PunchedPoleMotorFault);
                    if (DI_Head_GrindingwheelMotorFault.Enable)
                        DIShowList.Add(DI_Head_GrindingwheelMotorFault);
                    // Belt inputs continue the same list directly after the head inputs, so their
                    // row numbers start where the enabled head inputs end.
                    if (DI_CBelt_MoveCWBtn.Enable)
                        DIShowList.Add(DI_CBelt_MoveCWBtn);
                    if (DI_CBelt_MoveCCWBtn.Enable)
                        DIShowList.Add(DI_CBelt_MoveCCWBtn);
                    if (DI_CBelt_MoveStopBtn.Enable)
                        DIShowList.Add(DI_CBelt_MoveStopBtn);
                    if (DI_CBelt_ORGBtn.Enable)
                        DIShowList.Add(DI_CBelt_ORGBtn);
                    if (DI_CBelt_SizeBtn.Enable)
                        DIShowList.Add(DI_CBelt_SizeBtn);
                    if (DI_CBelt_StopPos.Enable)
                        DIShowList.Add(DI_CBelt_StopPos);
                    if (DI_CBelt_FootBtnSlow.Enable)
                        DIShowList.Add(DI_CBelt_FootBtnSlow);
                    if (DI_CBelt_FootBtnFast.Enable)
                        DIShowList.Add(DI_CBelt_FootBtnFast);
                    if (DI_CBelt_Fault.Enable)
                        DIShowList.Add(DI_CBelt_Fault);
                    // TidyTable, TidyTableType2 and FeedTable inputs follow in the same order as
                    // the TidyTable case.
                    if (DI_TidyTable_SynMoveBtn.Enable)
                        DIShowList.Add(DI_TidyTable_SynMoveBtn);
                    if (DI_TidyTable_MoveCW.Enable)
                        DIShowList.Add(DI_TidyTable_MoveCW);
                    if (DI_TidyTable_MoveCCW.Enable)
                        DIShowList.Add(DI_TidyTable_MoveCCW);
                    if (DI_TidyTable_Stop.Enable)
                        DIShowList.Add(DI_TidyTable_Stop);
                    if (DI_TidyTable_FootBtnSlow.Enable)
                        DIShowList.Add(DI_TidyTable_FootBtnSlow);
                    if (DI_TidyTable_FootBtnFast.Enable)
                        DIShowList.Add(DI_TidyTable_FootBtnFast);
                    if (DI_TidyTable_Fault.Enable)
                        DIShowList.Add(DI_TidyTable_Fault);
                    if (DI_TidyTableType2_LianDongMoveBtn.Enable)
                        DIShowList.Add(DI_TidyTableType2_LianDongMoveBtn);
                    if (DI_TidyTableType2_DanDongMoveBtn.Enable)
                        DIShowList.Add(DI_TidyTableType2_DanDongMoveBtn);
                    if (DI_FeedTable_SynMoveBtn.Enable)
                        DIShowList.Add(DI_FeedTable_SynMoveBtn);
                    if (DI_FeedTable_MoveCW.Enable)
                        DIShowList.Add(DI_FeedTable_MoveCW);
                    if (DI_FeedTable_MoveCCW.Enable)
                        DIShowList.Add(DI_FeedTable_MoveCCW);
                    if (DI_FeedTable_Stop.Enable)
                        DIShowList.Add(DI_FeedTable_Stop);
                    if (DI_FeedTable_FootBtnSlow.Enable)
                        DIShowList.Add(DI_FeedTable_FootBtnSlow);
                    if (DI_FeedTable_FootBtnFast.Enable)
                        DIShowList.Add(DI_FeedTable_FootBtnFast);
                    if (DI_FeedTable_Fault.Enable)
                        DIShowList.Add(DI_FeedTable_Fault);
                    // Y platform inputs next, in the same order as their own case.
                    if (DI_YPlatform_StartBtn.Enable)
                        DIShowList.Add(DI_YPlatform_StartBtn);
                    if (DI_YPlatform_CutSet.Enable)
                        DIShowList.Add(DI_YPlatform_CutSet);
                    if (DI_YPlatform_XPDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_XPDirectionBtn);
                    if (DI_YPlatform_XNDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_XNDirectionBtn);
                    if (DI_YPlatform_YPDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_YPDirectionBtn);
                    if (DI_YPlatform_YNDirectionBtn.Enable)
                        DIShowList.Add(DI_YPlatform_YNDirectionBtn);
                    if (DI_YPlatform_CodeNumFirBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumFirBit);
                    if (DI_YPlatform_CodeNumSecBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumSecBit);
                    if (DI_YPlatform_CodeNumThrBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumThrBit);
                    if (DI_YPlatform_CodeNumFourBit.Enable)
                        DIShowList.Add(DI_YPlatform_CodeNumFourBit);
                    if (DI_YPlatform_HandBtn.Enable)
                        DIShowList.Add(DI_YPlatform_HandBtn);
                    if (DI_YPlatform_TransformBtn.Enable)
                        DIShowList.Add(DI_YPlatform_TransformBtn);
                    if (DI_YPlatform_CancelBtn.Enable)
                        DIShowList.Add(DI_YPlatform_CancelBtn);
                    if (DI_YPlatform_PreventImpactBtn.Enable)
                        DIShowList.Add(DI_YPlatform_PreventImpactBtn);
                    if (DI_YPlatform_PreventImpactBtn_2.Enable)
                        DIShowList.Add(DI_YPlatform_PreventImpactBtn_2);
                    // Vacuum inputs are placed here, before the air-pressure and PC-power inputs.
                    // In the single-area cases those two belong to Other, which normally comes
                    // before Vacuum.
                    if (DI_Vaccum_Fault.Enable)
                        DIShowList.Add(DI_Vaccum_Fault);
                    if (DI_Vacuum_MoveNomal.Enable)
                        DIShowList.Add(DI_Vacuum_MoveNomal);
                    // The air-pressure input and the PC-power check share one source line; they
                    // are still two independent if statements, and the PC-power input is added
                    // after the air-pressure input.
                    if (DI_Machine_AirPresureNotEnough.Enable)
                        DIShowList.Add(DI_Machine_AirPresureNotEnough);if (DI_PC_PowerON.Enable)
                        DIShowList.Add(DI_PC_PowerON);
                    // Output list for ALL, starting again from the head group; DOShowList was
                    // cleared at the top, so these rows number from 0 regardless of how many
                    // inputs were added.
                    if (DO_Head_Knife_Down.Enable)
                        DOShowList.Add(DO_Head_Knife_Down);
                    if (DO_Head_PuncheHole_Down.Enable)
                        DOShowList.Add(DO_Head_PuncheHole_Down);
                    if (DO_Head_PoleMotorMove.Enable)
                        DOShowList.Add(DO_Head_PoleMotorMove);
                    if (DO_Head_Platen_Down.Enable)
                        DOShowList.Add(DO_Head_Platen_Down);
                    if (DO_Head_Grind.Enable)
                        DOShowList.Add(DO_Head_Grind);
                    if (DO_Head_GrindingwheelMove.Enable)
                        DOShowList.Add(DO_Head_GrindingwheelMove);
                    if (DO_Head_LockPlaten.Enable)
                        DOShowList.Add(DO_Head_LockPlaten);
                    if (DO_Head_GrindingwheelMoveBack.Enable)
                        DOShowList.Add(DO_Head_GrindingwheelMoveBack);
                    if (DO_Head_Grind_Lock.Enable)
                        DOShowList.Add(DO_Head_Grind_Lock);
                    if (DO_CoolKnife_Forward.Enable)
                        DOShowList.Add(DO_CoolKnife_Forward);
                    if (DO_CoolKnife_Pen.Enable)
                        DOShowList.Add(DO_CoolKnife_Pen);
                    // Belt outputs, same order as the CBelt case.
                    if (DO_CBelt_OrgBtnLamp.Enable)
                        DOShowList.Add(DO_CBelt_OrgBtnLamp);
                    if (DO_CBelt_SizeBtnLamp.Enable)
                        DOShowList.Add(DO_CBelt_SizeBtnLamp);
                    if (DO_CBelt_MoveCWLamp.Enable)
                        DOShowList.Add(DO_CBelt_MoveCWLamp);
                    if (DO_CBelt_MoveCCWLamp.Enable)
                        DOShowList.Add(DO_CBelt_MoveCCWLamp);
                    if (DO_CBelt_StopBtnLamp.Enable)
                        DOShowList.Add(DO_CBelt_StopBtnLamp);
                    if (DO_CBelt_MoveCW.Enable)
                        DOShowList.Add(DO_CBelt_MoveCW);
                    if (DO_CBelt_MoveCCW.Enable)
                        DOShowList.Add(DO_CBelt_MoveCCW);
                    if (DO_CBelt_MoveFast.Enable)
                        DOShowList.Add(DO_CBelt_MoveFast);
                    if (DO_CBelt_UpPlasic.Enable)
                        DOShowList.Add(DO_CBelt_UpPlasic);
                    // TidyTable, TidyTableType2 and FeedTable outputs, same order as the TidyTable
                    // case.
                    if (DO_TidyTable_MoveCW.Enable)
                        DOShowList.Add(DO_TidyTable_MoveCW);
                    if (DO_TidyTable_MoveCCW.Enable)
                        DOShowList.Add(DO_TidyTable_MoveCCW);
                    if (DO_TidyTable_MoveFast.Enable)
                        DOShowList.Add(DO_TidyTable_MoveFast);
                    if (DO_TidyTable_MoveBackLamp.Enable)
                        DOShowList.Add(DO_TidyTable_MoveBackLamp);
                    if (DO_TidyTable_MoveLamp.Enable)
                        DOShowList.Add(DO_TidyTable_MoveLamp);
                    if (DO_TidyTable_StopBtnLamp.Enable)
                        DOShowList.Add(DO_TidyTable_StopBtnLamp);
                    if (DO_TidyTableType2_LianDongBtnLamp.Enable)
                        DOShowList.Add(DO_TidyTableType2_LianDongBtnLamp);
                    if (DO_TidyTableType2_DanDongBtnLamp.Enable)
                        DOShowList.Add(DO_TidyTableType2_DanDongBtnLamp);
                    if (DO_FeedTable_MoveCW.Enable)
                        DOShowList.Add(DO_FeedTable_MoveCW);
                    if (DO_FeedTable_MoveCCW.Enable)
                        DOShowList.Add(DO_FeedTable_MoveCCW);
                    if (DO_FeedTable_MoveFast.Enable)
                        DOShowList.Add(DO_FeedTable_MoveFast);
                    if (DO_FeedTable_MoveBackLamp.Enable)
                        DOShowList.Add(DO_FeedTable_MoveBackLamp);
                    if (DO_FeedTable_MoveLamp.Enable)
                        DOShowList.Add(DO_FeedTable_MoveLamp);
                    if (DO_FeedTable_StopBtnLamp.Enable)
                        DOShowList.Add(DO_FeedTable_StopBtnLamp);
                    // Y platform lamps, then the PC power lamp, then the Other outputs below. This
                    // puts DO_PC_PowerBtnLamp right before the buzzer, as in the Other case.
                    if (DO_YPlatform_CutBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_CutBtnLamp);
                    if (DO_YPlatform_StartBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_StartBtnLamp);
                    if (DO_YPlatform_HighSpeedBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_HighSpeedBtnLamp);
                    if (DO_YPlatform_CancleBtnLamp.Enable)
                        DOShowList.Add(DO_YPlatform_CancleBtnLamp);
                    if (DO_PC_PowerBtnLamp.Enable)
                        DOShowList.Add(DO_PC_PowerBtnLamp);
                    if (DO_Other_Buzzer.Enable)
                        DOShowList.Add(DO_Other_Buzzer); 
                    if (DO_Other_TricolouredLight_Red.Enable)
                        DOShowList.Add(DO_Other_TricolouredLight_Red);
                    if (DO_Other_TricolouredLight_Green.Enable)
                        DOShowList.Add(DO_Other_TricolouredLight_Green); 
                    if (DO_Other_TricolouredLight_Yellow.Enable)
                        DOShowList.Add(DO_Other_TricolouredLight_Yellow);
                    // Vacuum outputs close the list, in the same order as the Vacuum case, so with
                    // everything enabled DO_Vacuum_AreaLamp_9 is the last row, number 66.
                    if (DO_Vacuum_IntakeValve.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve);
                    if (DO_Vacuum_VacuumMove.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumMove);
                    if (DO_Vacuum_VacuumPreSet.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumPreSet);
                    if (DO_Vacuum_VacuumFirstBit.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumFirstBit);
                    if (DO_Vacuum_VacuumSecBit.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumSecBit);
                    if (DO_Vacuum_VacuumThirdBit.Enable)
                        DOShowList.Add(DO_Vacuum_VacuumThirdBit);
                    if (DO_Vacuum_IntakeValve_1.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_1);
                    if (DO_Vacuum_IntakeValve_2.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_2);
                    if (DO_Vacuum_IntakeValve_3.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_3);
                    if (DO_Vacuum_IntakeValve_4.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_4);
                    if (DO_Vacuum_IntakeValve_5.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_5);
                    if (DO_Vacuum_IntakeValve_6.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_6);
                    if (DO_Vacuum_IntakeValve_7.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_7);
                    if (DO_Vacuum_IntakeValve_8.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_8);
                    if (DO_Vacuum_IntakeValve_9.Enable)
                        DOShowList.Add(DO_Vacuum_IntakeValve_9);
                    if (DO_Vacuum_AreaLamp_1.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_1);
                    if (DO_Vacuum_AreaLamp_2.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_2);
                    if (DO_Vacuum_AreaLamp_3.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_3);
                    if (DO_Vacuum_AreaLamp_4.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_4);
                    if (DO_Vacuum_AreaLamp_5.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_5);
                    if (DO_Vacuum_AreaLamp_6.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_6);
                    if (DO_Vacuum_AreaLamp_7.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_7);
                    if (DO_Vacuum_AreaLamp_8.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_8);
                    if (DO_Vacuum_AreaLamp_9.Enable)
                        DOShowList.Add(DO_Vacuum_AreaLamp_9);
                    break;
            }
        }

        /// <summary>
        /// 显示的初始化
        /// </summary>
        public void InitShow()
        {
            //避免触发保存事件
            m_isInitShow = false;

            //硬件
            string[] m_Device = new string[3];
            // These positions must match getDeviceNum: MotionCard maps to 0, IOCard to 1 and every
            // other device to 2. Each row gets both this array and that number, so reordering the
            // names here would show the wrong device.
            m_Device[0] = pciMotionCard_name;
            m_Device[1] = pciIOCard_name;
            m_Device[2] = pciNone_name;

            //true/false
            string[] v_StrDITrue = new string[2];
            // Active-logic choices for DI rows. Each row's value is Convert.ToInt32(ActiveLogic),
            // so a logic that converts to 0 pairs with "0" and one that converts to 1 pairs with
            // "1".
            v_StrDITrue[0] = "0";
            v_StrDITrue[1] = "1";

            //通道
            string[] v_StrDIChannel = new string[64];
            // Channel options are the strings "0" through "63", built once and shared by the DI
            // and DO grids.
            for (int i = 0; i < 64; i++)
            {
                v_StrDIChannel[i] = i.ToString();
            }

            // Refills the shared static lists for the area currently selected in curIOType. Both
            // grids below are built only from these lists, so this call must come before them.
            AddDIOShow(curIOType);

            // Clearing the rows first keeps repeated calls, such as a switch between areas, from
            // stacking old rows under new ones.
            GV_DI.Rows.Clear();
            for (int i = 0; i < DIShowList.Count; i++)
            {
                // Each DI row passes its list position as the row number, the signal name, the
                // active-logic options with the signal's logic as an int, the channel options with
                // its channel, and the device names with getDeviceNum's result. For example, with
                // curIOType Other and only DI_PC_PowerON enabled, the grid gets one row numbered
                // "0" for that signal.
                AddRow_DI(GV_DI, i.ToString(), DIShowList[i].Instance.Name, v_StrDITrue, Convert.ToInt32(DIShowList[i].Instance.ActiveLogic), v_StrDIChannel, (int)DIShowList[i].Instance.Channel, m_Device, getDeviceNum(DIShowList[i].Instance.Device));
            }

            // The DO grid is rebuilt the same way from DOShowList, independently of how many DI
            // rows were written.
            GV_DO.Rows.Clear();
            for (int i = 0; i < DOShowList.Count; i++)
            {
                // DO rows have no active-logic column. They reuse the same channel list and device
                // list as the DI rows.
                AddRow_DO(GV_DO, i.ToString(), DOShowList[i].Instance.Name, v_StrDIChannel, (int)DOShowList[i].Instance.Channel, m_Device, getDeviceNum(DOShowList[i].Instance.Device));
            }

            // The flag is set back to true only after both grids are filled. If a row add throws
            // before this point, it stays false.
            m_isInitShow = true;
        }

        /// <summary>
        /// Maps the signal's device to the index of its name in the three-entry device array built
        /// in InitShow. Any value other than MotionCard or IOCard falls through to 2, the third
        /// entry.
        /// </summary>
        private int getDeviceNum(IODevice iodevice)
        {
            if (iodevice == IODevice.MotionCard)
                return 0;
            else if (iodevice == IODevice.IOCard)
                return 1;
            else
                return 2;
        }
    }
}
