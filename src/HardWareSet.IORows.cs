/*
 * Builds the rows of the digital input and output grids and collects the enabled input and output
 * points for display. AddRow_DI and AddRow_DO each append one row, write its header and name, and
 * replace some cells with combo boxes whose choices come from the given string arrays, with one
 * entry preselected by index. AddDI_Show and AddDO_Show are static. Each empties the list it is
 * given, then appends every static MyDI or MyDO point whose Enable flag is set, in a fixed order
 * grouped by machine area. The grid must already have the columns that the DI_C_ and DO_C_ indices
 * point to.
 */
using adtoCommon;
using AdToModbus;
using log4net;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CutControl
{
    public partial class HardWareSet : Form
    {

        /// <summary>
        /// 添加信号点进表格
        /// </summary>
        /// <param name="Num">序号</param>
        private void AddRow_DI(DataGridView g, string Num, string ProjectName,
                                 string[] LogicValue, int LogicValue_Index,
                                 string[] ChannelValue, int ChannelValue_Index,
                                 string[] IODevice, int IODeviceint_Index)
        {
            // Rows.Add(1) appends a single empty row and returns its index, so every later write
            // goes to the new row. Columns are addressed through the DI_C_ indices, so an index
            // outside the grid's column range throws here and the row is left half filled.
            int row = g.Rows.Add(1);
            g.Rows[row].HeaderCell.Value = Num.ToString();
            g.Rows[row].Cells[DI_C_ProjectName].Value = ProjectName;
            // A new combo box cell is built per row, so each row carries its own copy of the
            // choices. For example, LogicValue {"A","B"} with LogicValue_Index 1 gives a cell
            // listing A and B with B shown.
            DataGridViewComboBoxCell Logic_cbc = new DataGridViewComboBoxCell();
            for (int i = 0; i < LogicValue.Length; i++)
            {
                Logic_cbc.Items.Add(LogicValue[i]);
            }
            // The cell is placed in the row before its Value is set, so the value is stored in the
            // cell that the grid displays.
            g.Rows[row].Cells[DI_C_Logic] = Logic_cbc;
            // The value comes from the same array that filled Items, so it is always one of the
            // listed choices, which a combo box cell needs to show it. An index outside the array
            // throws IndexOutOfRangeException after the row has already been added.
            g.Rows[row].Cells[DI_C_Logic].Value = LogicValue[LogicValue_Index];

            DataGridViewComboBoxCell Channel_cbc = new DataGridViewComboBoxCell();
            for (int i = 0; i < ChannelValue.Length; i++)
            {
                Channel_cbc.Items.Add(ChannelValue[i]);
            }
            g.Rows[row].Cells[DI_C_Channel] = Channel_cbc;
            // This follows the same pattern as the logic column: the channel shown is
            // ChannelValue[ChannelValue_Index], and that entry is always among the items just
            // added.
            g.Rows[row].Cells[DI_C_Channel].Value = ChannelValue[ChannelValue_Index];

            DataGridViewComboBoxCell IODevice_cbc = new DataGridViewComboBoxCell();
            for (int i = 0; i < IODevice.Length; i++)
            {
                IODevice_cbc.Items.Add(IODevice[i]);
            }
            g.Rows[row].Cells[DI_C_IODevice] = IODevice_cbc;
            // IODeviceint_Index selects the device shown. An empty IODevice array makes any index
            // throw, leaving a row whose earlier cells are set but whose device cell is blank.
            g.Rows[row].Cells[DI_C_IODevice].Value = IODevice[IODeviceint_Index];
        }


        /// <summary>
        /// 添加信号点进表格
        /// </summary>
        /// <param name="Num">序号</param>
        private void AddRow_DO(DataGridView g, string Num, string ProjectName,
                                    string[] ChannelValue, int ChannelValue_Index,
                                    string[] IODevice, int IODeviceint_Index)
        {
            // Same steps as AddRow_DI but with no logic column. The row gets a header, a name, a
            // fixed status mark, and channel and device combo boxes.
            int row = g.Rows.Add(1);
            g.Rows[row].HeaderCell.Value = Num.ToString();
            g.Rows[row].Cells[DO_C_ProjectName].Value = ProjectName;
            // Every output row starts with the same status text, whatever arguments are passed.
            g.Rows[row].Cells[DO_C_Status].Value = "√";
            DataGridViewComboBoxCell Channel_cbc = new DataGridViewComboBoxCell();
            for (int i = 0; i < ChannelValue.Length; i++)
            {
                Channel_cbc.Items.Add(ChannelValue[i]);
            }
            g.Rows[row].Cells[DO_C_Channel] = Channel_cbc;
            // The channel value is taken from ChannelValue, so a bad ChannelValue_Index throws
            // before the device cell is created.
            g.Rows[row].Cells[DO_C_Channel].Value = ChannelValue[ChannelValue_Index];

            DataGridViewComboBoxCell IODevice_cbc = new DataGridViewComboBoxCell();
            for (int i = 0; i < IODevice.Length; i++)
            {
                IODevice_cbc.Items.Add(IODevice[i]);
            }
            g.Rows[row].Cells[DO_C_IODevice] = IODevice_cbc;
            g.Rows[row].Cells[DO_C_IODevice].Value = IODevice[IODeviceint_Index];
        }


        /// <summary>
        /// Fills dilist with the enabled input points and always returns true. The list's order is
        /// the order of the checks below, so the display order follows this sequence of machine
        /// areas.
        /// </summary>
        static public bool AddDI_Show(List<MyDI> dilist)
        {
            // A null argument gets a new list that exists only inside this call. The reference is
            // passed by value, so the caller still holds null while true is returned.
            if (dilist == null)
                dilist = new List<MyDI>();
            // Clearing first means repeated calls rebuild the list instead of adding the same
            // points again.
            dilist.Clear();

            #region Head
            // Each point is added only when its Enable flag is set. A disabled point is skipped,
            // and the ones after it move up in the list.
            if (DI_Head_Knife_UPPos.Enable)
                dilist.Add(DI_Head_Knife_UPPos);
            if (DI_Head_Knife_DownPos.Enable)
                dilist.Add(DI_Head_Knife_DownPos);
            if (DI_Head_PuncheHole_UPPos.Enable)
                dilist.Add(DI_Head_PuncheHole_UPPos);
            if (DI_Head_PuncheHole_DownPos.Enable)
                dilist.Add(DI_Head_PuncheHole_DownPos);
            if (DI_Head_GrindingwheelBackPos.Enable)
                dilist.Add(DI_Head_GrindingwheelBackPos);
            if (DI_Head_CoolKnifeBackPos.Enable)
                dilist.Add(DI_Head_CoolKnifeBackPos);


            // The checks come one after another with no else, so any mix of enabled points is
            // collected. If all are disabled, the list ends up empty.
            if (DI_Head_ClothPress_UPPos.Enable)
                dilist.Add(DI_Head_ClothPress_UPPos);

            if (DI_Head_PunchedPoleMotorFault.Enable)
                dilist.Add(DI_Head_PunchedPoleMotorFault);
            if (DI_Head_GrindingwheelMotorFault.Enable)
                dilist.Add(DI_Head_GrindingwheelMotorFault);
            #endregion Head
            #region 皮带台

            // This belt group adds up to nine points, in the order tested here.
            if (DI_CBelt_MoveCWBtn.Enable)
                dilist.Add(DI_CBelt_MoveCWBtn);
            if (DI_CBelt_MoveCCWBtn.Enable)
                dilist.Add(DI_CBelt_MoveCCWBtn);
            if (DI_CBelt_MoveStopBtn.Enable)
                dilist.Add(DI_CBelt_MoveStopBtn);
            if (DI_CBelt_ORGBtn.Enable)
                dilist.Add(DI_CBelt_ORGBtn);
            if (DI_CBelt_SizeBtn.Enable)
                dilist.Add(DI_CBelt_SizeBtn);
            if (DI_CBelt_StopPos.Enable)
                dilist.Add(DI_CBelt_StopPos);
            if (DI_CBelt_FootBtnSlow.Enable)
                dilist.Add(DI_CBelt_FootBtnSlow);
            if (DI_CBelt_FootBtnFast.Enable)
                dilist.Add(DI_CBelt_FootBtnFast);
            if (DI_CBelt_Fault.Enable)
                dilist.Add(DI_CBelt_Fault);
            #endregion 皮带台
            #region 整形台

            // This group and the next region share the same region label but test different
            // fields: DI_TidyTable_ here and DI_TidyTableType2_ below. Both groups are collected
            // when enabled.
            if (DI_TidyTable_SynMoveBtn.Enable)
                dilist.Add(DI_TidyTable_SynMoveBtn);

            if (DI_TidyTable_MoveCW.Enable)
                dilist.Add(DI_TidyTable_MoveCW);
            if (DI_TidyTable_MoveCCW.Enable)
                dilist.Add(DI_TidyTable_MoveCCW);
            if (DI_TidyTable_Stop.Enable)
                dilist.Add(DI_TidyTable_Stop);

            if (DI_TidyTable_FootBtnSlow.Enable)
                dilist.Add(DI_TidyTable_FootBtnSlow);
            if (DI_TidyTable_FootBtnFast.Enable)
                dilist.Add(DI_TidyTable_FootBtnFast);
            if (DI_TidyTable_Fault.Enable)
                dilist.Add(DI_TidyTable_Fault);

            #endregion 整形台
            #region 整形台

            // Only two points are tested in this second group.
            if (DI_TidyTableType2_LianDongMoveBtn.Enable)
                dilist.Add(DI_TidyTableType2_LianDongMoveBtn);
            if (DI_TidyTableType2_DanDongMoveBtn.Enable)
                dilist.Add(DI_TidyTableType2_DanDongMoveBtn);

            #endregion 整形台

            #region 送料台

            // The feed table group mirrors the tidy table group field for field: sync button, CW,
            // CCW, stop, two foot buttons and fault.
            if (DI_FeedTable_SynMoveBtn.Enable)
                dilist.Add(DI_FeedTable_SynMoveBtn);

            if (DI_FeedTable_MoveCW.Enable)
                dilist.Add(DI_FeedTable_MoveCW);
            if (DI_FeedTable_MoveCCW.Enable)
                dilist.Add(DI_FeedTable_MoveCCW);
            if (DI_FeedTable_Stop.Enable)
                dilist.Add(DI_FeedTable_Stop);

            if (DI_FeedTable_FootBtnSlow.Enable)
                dilist.Add(DI_FeedTable_FootBtnSlow);
            if (DI_FeedTable_FootBtnFast.Enable)
                dilist.Add(DI_FeedTable_FootBtnFast);
            if (DI_FeedTable_Fault.Enable)
                dilist.Add(DI_FeedTable_Fault);

            #endregion 送料台
            #region Y平台
            // The Y platform group is the largest in this method, with fifteen checks.
            if (DI_YPlatform_StartBtn.Enable)
                dilist.Add(DI_YPlatform_StartBtn);
            if (DI_YPlatform_CutSet.Enable)
                dilist.Add(DI_YPlatform_CutSet);
            if (DI_YPlatform_XPDirectionBtn.Enable)
                dilist.Add(DI_YPlatform_XPDirectionBtn);
            if (DI_YPlatform_XNDirectionBtn.Enable)
                dilist.Add(DI_YPlatform_XNDirectionBtn);
            if (DI_YPlatform_YPDirectionBtn.Enable)
                dilist.Add(DI_YPlatform_YPDirectionBtn);
            if (DI_YPlatform_YNDirectionBtn.Enable)
                dilist.Add(DI_YPlatform_YNDirectionBtn);
            // The four CodeNum bits are added in first-to-fourth order when enabled, so their
            // relative order in the list stays the same.
            if (DI_YPlatform_CodeNumFirBit.Enable)
                dilist.Add(DI_YPlatform_CodeNumFirBit);
            if (DI_YPlatform_CodeNumSecBit.Enable)
                dilist.Add(DI_YPlatform_CodeNumSecBit);
            if (DI_YPlatform_CodeNumThrBit.Enable)
                dilist.Add(DI_YPlatform_CodeNumThrBit);
            if (DI_YPlatform_CodeNumFourBit.Enable)
                dilist.Add(DI_YPlatform_CodeNumFourBit);
            if (DI_YPlatform_HandBtn.Enable)
                dilist.Add(DI_YPlatform_HandBtn);
            if (DI_YPlatform_TransformBtn.Enable)
                dilist.Add(DI_YPlatform_TransformBtn);
            if (DI_YPlatform_CancelBtn.Enable)
                dilist.Add(DI_YPlatform_CancelBtn);
            if (DI_YPlatform_PreventImpactBtn.Enable)
                dilist.Add(DI_YPlatform_PreventImpactBtn);
            // The second prevent-impact point is checked separately from the first, so either can
            // appear without the other.
            if (DI_YPlatform_PreventImpactBtn_2.Enable)
                dilist.Add(DI_YPlatform_PreventImpactBtn_2);
            #endregion Y平台
            #region 机械

            // The last group mixes vacuum, air pressure and PC power points.
            if (DI_Vaccum_Fault.Enable)
                dilist.Add(DI_Vaccum_Fault);
            if (DI_Vacuum_MoveNomal.Enable)
                dilist.Add(DI_Vacuum_MoveNomal);
            if (DI_Machine_AirPresureNotEnough.Enable)
                dilist.Add(DI_Machine_AirPresureNotEnough);
            if (DI_PC_PowerON.Enable)
                dilist.Add(DI_PC_PowerON);
            #endregion 机械
            // true is returned whatever was added, including when nothing was enabled.
            return true;
        }

        /// <summary>
        /// The output counterpart of AddDI_Show. It clears dolist, appends each enabled MyDO point
        /// in a fixed area order, and always returns true.
        /// </summary>
        static public bool AddDO_Show(List<MyDO> dolist)
        {
            // As with the input list, a null argument is replaced only by a local list, so the
            // caller's reference stays null.
            if (dolist == null)
                dolist = new List<MyDO>();
            // Clearing here keeps outputs from being listed twice when the display is refreshed.
            dolist.Clear();

            #region Head

            // Head outputs come first, and the two CoolKnife points at the end of this region are
            // included with them.
            if (DO_Head_Knife_Down.Enable)
                dolist.Add(DO_Head_Knife_Down);
            if (DO_Head_PuncheHole_Down.Enable)
                dolist.Add(DO_Head_PuncheHole_Down);
            if (DO_Head_PoleMotorMove.Enable)
                dolist.Add(DO_Head_PoleMotorMove);
            if (DO_Head_Platen_Down.Enable)
                dolist.Add(DO_Head_Platen_Down);
            if (DO_Head_Grind.Enable)
                dolist.Add(DO_Head_Grind);
            if (DO_Head_GrindingwheelMove.Enable)
                dolist.Add(DO_Head_GrindingwheelMove);

            if (DO_Head_LockPlaten.Enable)
                dolist.Add(DO_Head_LockPlaten);
            if (DO_Head_GrindingwheelMoveBack.Enable)
                dolist.Add(DO_Head_GrindingwheelMoveBack);
            if (DO_Head_Grind_Lock.Enable)
                dolist.Add(DO_Head_Grind_Lock);

            if (DO_CoolKnife_Forward.Enable)
                dolist.Add(DO_CoolKnife_Forward);
            if (DO_CoolKnife_Pen.Enable)
                dolist.Add(DO_CoolKnife_Pen);

            #endregion Head
            #region 皮带台
            // Belt lamp outputs are added before the belt motion outputs, in the order tested.
            if (DO_CBelt_OrgBtnLamp.Enable)
                dolist.Add(DO_CBelt_OrgBtnLamp);
            if (DO_CBelt_SizeBtnLamp.Enable)
                dolist.Add(DO_CBelt_SizeBtnLamp);
            if (DO_CBelt_MoveCWLamp.Enable)
                dolist.Add(DO_CBelt_MoveCWLamp);
            if (DO_CBelt_MoveCCWLamp.Enable)
                dolist.Add(DO_CBelt_MoveCCWLamp);
            if (DO_CBelt_StopBtnLamp.Enable)
                dolist.Add(DO_CBelt_StopBtnLamp);
            if (DO_CBelt_MoveCW.Enable)
                dolist.Add(DO_CBelt_MoveCW);
            if (DO_CBelt_MoveCCW.Enable)
                dolist.Add(DO_CBelt_MoveCCW);
            if (DO_CBelt_MoveFast.Enable)
                dolist.Add(DO_CBelt_MoveFast);
            if (DO_CBelt_UpPlasic.Enable)
                dolist.Add(DO_CBelt_UpPlasic);
            #endregion 皮带台
            #region 整形台
            // Six tidy table outputs are tested: three motion signals, then three lamps.
            if (DO_TidyTable_MoveCW.Enable)
                dolist.Add(DO_TidyTable_MoveCW);
            if (DO_TidyTable_MoveCCW.Enable)
                dolist.Add(DO_TidyTable_MoveCCW);
            if (DO_TidyTable_MoveFast.Enable)
                dolist.Add(DO_TidyTable_MoveFast);
            if (DO_TidyTable_MoveBackLamp.Enable)
                dolist.Add(DO_TidyTable_MoveBackLamp);
            if (DO_TidyTable_MoveLamp.Enable)
                dolist.Add(DO_TidyTable_MoveLamp);
            if (DO_TidyTable_StopBtnLamp.Enable)
                dolist.Add(DO_TidyTable_StopBtnLamp);
            #endregion 整形台
            #region 整形台
            // This second tidy table region holds only the two Type2 lamp outputs.
            if (DO_TidyTableType2_LianDongBtnLamp.Enable)
                dolist.Add(DO_TidyTableType2_LianDongBtnLamp);
            if (DO_TidyTableType2_DanDongBtnLamp.Enable)
                dolist.Add(DO_TidyTableType2_DanDongBtnLamp);
            #endregion 整形台
            #region 送料台
            if (DO_FeedTable_MoveCW.Enable)
                dolist.Add(DO_FeedTable_MoveCW);
            if (DO_FeedTable_MoveCCW.Enable)
                dolist.Add(DO_FeedTable_MoveCCW);
            if (DO_FeedTable_MoveFast.Enable)
                dolist.Add(DO_FeedTable_MoveFast);
            if (DO_FeedTable_MoveBackLamp.Enable)
                dolist.Add(DO_FeedTable_MoveBackLamp);
            if (DO_FeedTable_MoveLamp.Enable)
                dolist.Add(DO_FeedTable_MoveLamp);
            if (DO_FeedTable_StopBtnLamp.Enable)
                dolist.Add(DO_FeedTable_StopBtnLamp);
            #endregion 送料台
            #region Y平台
            // Only lamp outputs are tested for the Y platform.
            if (DO_YPlatform_CutBtnLamp.Enable)
                dolist.Add(DO_YPlatform_CutBtnLamp);
            if (DO_YPlatform_StartBtnLamp.Enable)
                dolist.Add(DO_YPlatform_StartBtnLamp);
            if (DO_YPlatform_HighSpeedBtnLamp.Enable)
                dolist.Add(DO_YPlatform_HighSpeedBtnLamp);
            if (DO_YPlatform_CancleBtnLamp.Enable)
                dolist.Add(DO_YPlatform_CancleBtnLamp);
            #endregion Y平台
            #region 其他设备
            // This region mixes the PC power lamp, the buzzer, the three tower light colours and
            // all of the vacuum outputs.
            if (DO_PC_PowerBtnLamp.Enable)
                dolist.Add(DO_PC_PowerBtnLamp);

            if (DO_Other_Buzzer.Enable)
                dolist.Add(DO_Other_Buzzer);
            if (DO_Other_TricolouredLight_Red.Enable)
                dolist.Add(DO_Other_TricolouredLight_Red);
            if (DO_Other_TricolouredLight_Green.Enable)
                dolist.Add(DO_Other_TricolouredLight_Green);
            if (DO_Other_TricolouredLight_Yellow.Enable)
                dolist.Add(DO_Other_TricolouredLight_Yellow);

            // The general vacuum valve and the three vacuum bit outputs are added before the
            // numbered valves.
            if (DO_Vacuum_IntakeValve.Enable)
                dolist.Add(DO_Vacuum_IntakeValve);
            if (DO_Vacuum_VacuumMove.Enable)
                dolist.Add(DO_Vacuum_VacuumMove);
            if (DO_Vacuum_VacuumPreSet.Enable)
                dolist.Add(DO_Vacuum_VacuumPreSet);
            if (DO_Vacuum_VacuumFirstBit.Enable)
                dolist.Add(DO_Vacuum_VacuumFirstBit);
            if (DO_Vacuum_VacuumSecBit.Enable)
                dolist.Add(DO_Vacuum_VacuumSecBit);
            if (DO_Vacuum_VacuumThirdBit.Enable)
                dolist.Add(DO_Vacuum_VacuumThirdBit);

            // The numbered intake valves 1 to 9 are each tested separately, so any subset of them
            // can appear, always in ascending order.
            if (DO_Vacuum_IntakeValve_1.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_1);
            if (DO_Vacuum_IntakeValve_2.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_2);
            if (DO_Vacuum_IntakeValve_3.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_3);
            if (DO_Vacuum_IntakeValve_4.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_4);
            if (DO_Vacuum_IntakeValve_5.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_5);
            if (DO_Vacuum_IntakeValve_6.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_6);
            if (DO_Vacuum_IntakeValve_7.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_7);
            if (DO_Vacuum_IntakeValve_8.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_8);
            if (DO_Vacuum_IntakeValve_9.Enable)
                dolist.Add(DO_Vacuum_IntakeValve_9);

            // The area lamps 1 to 9 follow all the valves, so each lamp's list position depends on
            // how many valves are enabled.
            if (DO_Vacuum_AreaLamp_1.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_1);
            if (DO_Vacuum_AreaLamp_2.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_2);
            if (DO_Vacuum_AreaLamp_3.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_3);
            if (DO_Vacuum_AreaLamp_4.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_4);
            if (DO_Vacuum_AreaLamp_5.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_5);
            if (DO_Vacuum_AreaLamp_6.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_6);
            if (DO_Vacuum_AreaLamp_7.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_7);
            if (DO_Vacuum_AreaLamp_8.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_8);
            if (DO_Vacuum_AreaLamp_9.Enable)
                dolist.Add(DO_Vacuum_AreaLamp_9);

            #endregion 其他设备

            // As with the input method, true is returned even when no output is enabled.
            return true;
        }

    }
}
