/*
 * Turns digital-input change notifications from the form's DI controls into public events, and
 * reads axis mode, velocity and ADC values from whichever motion card Global.CurCard selects. Each
 * *_DIChange handler forwards the input's IsActived state to its matching public event, but only
 * when something is subscribed and that input's Enable flag is set. The card queries share one
 * pattern: on a nonzero return code they write the code, a "Date-NN" tag and Global.NowDateTime
 * into Global.GuGaoApiErrorRtn. The rest of the file fills a DataGridView with name/value rows,
 * highlights the button for curIOType, and sets the per-axis BianMaQi flags in Para_MotionCard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AdToModbus;
using adtoCommon;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        //Event
        public event CBeltStopDIChangeHelper DI_Event_CBeltStopDIChangeHelper;

        /// <summary>
        /// Head and YPlatform button events; each is raised by the same-named DI handler below with
        /// the input's IsActived state, so a subscriber receives both press and release changes.
        /// </summary>
        public event DIChangeHelper DI_Event_Head_StartBtn;
        public event DIChangeHelper DI_Event_Head_CutSet;
        public event DIChangeHelper DI_Event_Head_XPDirectionBtn;
        public event DIChangeHelper DI_Event_Head_XNDirectionBtn;
        public event DIChangeHelper DI_Event_Head_YPDirectionBtn;
        public event DIChangeHelper DI_Event_Head_YNirectionBtn;
        public event DIChangeHelper DI_Event_Head_HandBtn;
        public event DIChangeHelper DI_Event_Head_TransformBtn;
        public event DIChangeHelper DI_Event_Head_CancelBtn;
        public event DIChangeHelper DI_Event_Head_PreventImpactBtn;
        public event DIChangeHelper DI_Event_Head_PreventImpactBtn_2;
        public event DIChangeHelper DI_Event_CBelt_MoveCWBtn;
        public event DIChangeHelper DI_Event_CBelt_MoveCCWBtn;
        public event DIChangeHelper DI_Event_CBelt_MoveStopBtn;
        public event DIChangeHelper DI_Event_CBelt_ORGBtn;
        public event DIChangeHelper DI_Event_CBelt_StopPos;
        public event DIChangeHelper DI_Event_CBelt_SizeBtn;

        /// <summary>
        /// Feed table events, raised in the same gated way as the head events.
        /// </summary>
        public event DIChangeHelper DI_Event_FeedTable_MoveCW;
        public event DIChangeHelper DI_Event_FeedTable_MoveCCW;
        public event DIChangeHelper DI_Event_FeedTable_Stop;
        public event DIChangeHelper DI_Event_FeedTable_FootBtnSlow;
        public event DIChangeHelper DI_Event_FeedTable_FootBtnFast;


        /// <summary>
        /// Tidy table events, including the two TidyTableType2 buttons, raised in the same gated
        /// way.
        /// </summary>
        public event DIChangeHelper DI_Event_TidyTable_MoveCW;
        public event DIChangeHelper DI_Event_TidyTable_MoveCCW;
        public event DIChangeHelper DI_Event_TidyTable_Stop;
        public event DIChangeHelper DI_Event_TidyTable_FootBtnSlow;
        public event DIChangeHelper DI_Event_TidyTable_FootBtnFast;
        public event DIChangeHelper DI_Event_TidyTableType2_LianDongMoveBtn;
        public event DIChangeHelper DI_Event_TidyTableType2_DanDongMoveBtn;

        /// <summary>
        /// CBelt foot-button events, kept apart from the other CBelt events but raised in the same
        /// gated way.
        /// </summary>
        public event DIChangeHelper DI_Event_CBelt_FootBtnSlow;
        public event DIChangeHelper DI_Event_CBelt_FootBtnFast;


        /// <summary>
        /// Machine-level events; only PowerON and Vacuum_MoveNomal have handlers in this file.
        /// </summary>
        public event DIChangeHelper DI_Event_PowerON;
        public event DIChangeHelper DI_Event_Vacuum_MoveNomal;
        public event DIChangeHelper DI_Event_Axis_XBefORG;
        public event DIChangeHelper DI_Event_Axis_YBefORG;
        //Event Handle
        //START A CUTTING
        private void DI_YPlatform_StartBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            // The null test skips the call when there are no subscribers, and the Enable test
            // drops changes from an input that is switched off in setup; with either test false
            // the hardware change is silently discarded.
            if ((DI_Event_Head_StartBtn != null) && (DI_YPlatform_StartBtn.Enable))
                DI_Event_Head_StartBtn(e.IsActived);
        }
        //Cutter Reset
        private void DI_YPlatform_CutSet_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_CutSet != null) && (DI_YPlatform_CutSet.Enable))
                DI_Event_Head_CutSet(e.IsActived);
        }
        //X+
        private void DI_YPlatform_XPDirectionBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_XPDirectionBtn != null) && (DI_YPlatform_XPDirectionBtn.Enable))
                DI_Event_Head_XPDirectionBtn(e.IsActived);
        }
        //X-
        private void DI_YPlatform_XNDirectionBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_XNDirectionBtn != null) && (DI_YPlatform_XNDirectionBtn.Enable))
                DI_Event_Head_XNDirectionBtn(e.IsActived);
        }
        //Y+
        private void DI_YPlatform_YPDirectionBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_YPDirectionBtn != null) && (DI_YPlatform_YPDirectionBtn.Enable))
                DI_Event_Head_YPDirectionBtn(e.IsActived);
        }
        //Y-
        private void DI_YPlatform_YNirectionBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            // The event is spelled YNirection, but the Enable flag checked belongs to the
            // DI_YPlatform_YNDirectionBtn control.
            if ((DI_Event_Head_YNirectionBtn != null) && (DI_YPlatform_YNDirectionBtn.Enable))
                DI_Event_Head_YNirectionBtn(e.IsActived);
        }
        //Hand
        private void DI_YPlatform_HandBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_HandBtn != null) && (DI_YPlatform_HandBtn.Enable))
                DI_Event_Head_HandBtn(e.IsActived);
        }
        //Transform
        private void DI_YPlatform_TransformBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_TransformBtn != null) && (DI_YPlatform_TransformBtn.Enable))
                DI_Event_Head_TransformBtn(e.IsActived);
        }
        //Cancel
        private void DI_YPlatform_CancelBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_CancelBtn != null) && (DI_YPlatform_CancelBtn.Enable))
                DI_Event_Head_CancelBtn(e.IsActived);
        }
        //PreventImpact 刀模防撞
        private void DI_YPlatform_PreventImpactBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Head_PreventImpactBtn != null) && (DI_YPlatform_PreventImpactBtn.Enable))
                DI_Event_Head_PreventImpactBtn(e.IsActived);
        }
        //2015-08-21
        private void DI_YPlatform_TransformBtn_2_DIChange(object sender, DIChangeEventArgs e)
        {
            // The handler is named TransformBtn_2, yet it checks
            // DI_YPlatform_PreventImpactBtn_2.Enable and raises DI_Event_Head_PreventImpactBtn_2.
            if ((DI_Event_Head_PreventImpactBtn_2 != null) && (DI_YPlatform_PreventImpactBtn_2.Enable))
                DI_Event_Head_PreventImpactBtn_2(e.IsActived);
        }
        //MoveCW Btn
        private void DI_CBelt_MoveCWBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_MoveCWBtn != null) && (DI_CBelt_MoveCWBtn.Enable))
                DI_Event_CBelt_MoveCWBtn(e.IsActived);
        }
        //MoveCCW Btn
        private void DI_CBelt_MoveCCWBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_MoveCCWBtn != null) && (DI_CBelt_MoveCCWBtn.Enable))
                DI_Event_CBelt_MoveCCWBtn(e.IsActived);
        }
        //Mvoe Stop Btn
        private void DI_CBelt_MoveStopBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_MoveStopBtn != null) && (DI_CBelt_MoveStopBtn.Enable))
                DI_Event_CBelt_MoveStopBtn(e.IsActived);
        }
        //Get Org Btn
        private void DI_CBelt_ORGBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_ORGBtn != null) && (DI_CBelt_ORGBtn.Enable))
                DI_Event_CBelt_ORGBtn(e.IsActived);
        }
        //Stop Pos
        private void DI_CBelt_StopPos_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_StopPos != null) && (DI_CBelt_StopPos.Enable))
                DI_Event_CBelt_StopPos(e.IsActived);
        }
        //Cut Size
        private void DI_CBelt_SizeBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_SizeBtn != null) && (DI_CBelt_SizeBtn.Enable))
                DI_Event_CBelt_SizeBtn(e.IsActived);
        }
        //Tidy Table
        //MoveCW Btn
        private void DI_TidyTable_MoveCW_DIChange(object sender, DIChangeEventArgs e)
        {
            // Tidy-table handlers follow the head pattern: forward only when subscribed and
            // enabled.
            if ((DI_Event_TidyTable_MoveCW != null) && (DI_TidyTable_MoveCW.Enable))
                DI_Event_TidyTable_MoveCW(e.IsActived);
        }
        //MoveCCW Btn
        private void DI_TidyTable_MoveCCW_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_TidyTable_MoveCCW != null) && (DI_TidyTable_MoveCCW.Enable))
                DI_Event_TidyTable_MoveCCW(e.IsActived);
        }
        //Mvoe Stop Btn
        private void DI_TidyTable_Stop_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_TidyTable_Stop != null) && (DI_TidyTable_Stop.Enable))
                DI_Event_TidyTable_Stop(e.IsActived);
        }
        //Foot Btn
        private void DI_TidyTable_FootBtnSlow_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_TidyTable_FootBtnSlow != null) && (DI_TidyTable_FootBtnSlow.Enable))
                DI_Event_TidyTable_FootBtnSlow(e.IsActived);
        }
        private void DI_TidyTable_FootBtnFast_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_TidyTable_FootBtnFast != null) && (DI_TidyTable_FootBtnFast.Enable))
                DI_Event_TidyTable_FootBtnFast(e.IsActived);
        }
        //Add 2 TidyTable
        private void DI_TidyTableType2_LianDongMoveBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            // The two TidyTableType2 buttons have separate events, so subscribers can treat
            // LianDong and DanDong presses differently.
            if ((DI_Event_TidyTableType2_LianDongMoveBtn != null) && (DI_TidyTableType2_LianDongMoveBtn.Enable))
                DI_Event_TidyTableType2_LianDongMoveBtn(e.IsActived);
        }

        private void DI_TidyTableType2_DanDongMoveBtn_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_TidyTableType2_DanDongMoveBtn != null) && (DI_TidyTableType2_DanDongMoveBtn.Enable))
                DI_Event_TidyTableType2_DanDongMoveBtn(e.IsActived);
        }
        //Feed Table
        //MoveCW Btn
        private void DI_FeedTable_MoveCW_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_FeedTable_MoveCW != null) && (DI_FeedTable_MoveCW.Enable))
                DI_Event_FeedTable_MoveCW(e.IsActived);
        }
        //MoveCCW Btn
        private void DI_FeedTable_MoveCCW_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_FeedTable_MoveCCW != null) && (DI_FeedTable_MoveCCW.Enable))
                DI_Event_FeedTable_MoveCCW(e.IsActived);
        }
        //Mvoe Stop Btn
        private void DI_FeedTable_Stop_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_FeedTable_Stop != null) && (DI_FeedTable_Stop.Enable))
                DI_Event_FeedTable_Stop(e.IsActived);
        }
        //Foot Btn
        private void DI_FeedTable_FootBtnSlow_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_FeedTable_FootBtnSlow != null) && (DI_FeedTable_FootBtnSlow.Enable))
                DI_Event_FeedTable_FootBtnSlow(e.IsActived);
        }

        private void DI_FeedTable_FootBtnFast_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_FeedTable_FootBtnFast != null) && (DI_FeedTable_FootBtnFast.Enable))
                DI_Event_FeedTable_FootBtnFast(e.IsActived);
        }

        //CBelt Foot DI On
        private void DI_CBelt_FootBtnSlow_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_FootBtnSlow != null) && (DI_CBelt_FootBtnSlow.Enable))
                DI_Event_CBelt_FootBtnSlow(e.IsActived);
        }

        private void DI_CBelt_FootBtnFast_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_CBelt_FootBtnFast != null) && (DI_CBelt_FootBtnFast.Enable))
                DI_Event_CBelt_FootBtnFast(e.IsActived);
        }
        //Machine PowerON
        private void DI_PC_PowerON_DIChange(object sender, DIChangeEventArgs e)
        {
            // PowerON is gated by DI_PC_PowerON.Enable like the button inputs.
            if ((DI_Event_PowerON != null) && (DI_PC_PowerON.Enable))
                DI_Event_PowerON(e.IsActived);
        }
        /// <summary>
        /// Vacuum_MoveNomal follows the same subscriber-and-Enable gate.
        /// </summary>
        private void DI_Vacuum_MoveNomal_DIChange(object sender, DIChangeEventArgs e)
        {
            if ((DI_Event_Vacuum_MoveNomal != null) && (DI_Vacuum_MoveNomal.Enable))
                DI_Event_Vacuum_MoveNomal(e.IsActived);
        }

        /// <summary>
        /// Builds a value from 0 to 15 out of four inputs used as binary digits with weights 1, 2,
        /// 4 and 8; for example, with only the first and third inputs on, num = 1 | 4 = 5.
        /// </summary>
        public int CalCodeNum()
        {
            // When TouchScreenExit is set, the inputs are not read and 0 is returned, so callers
            // cannot tell this case apart from all four inputs being off.
            if (FactoryParaList.TouchScreenExit)
                return 0;
            int num = 0;
            // Each bit is OR-ed in on its own, so the order of these tests does not change the
            // result.
            if (DI_YPlatform_CodeNumFirBit.Value)
                num |= 1;
            if (DI_YPlatform_CodeNumSecBit.Value)
                num |= 2;
            if (DI_YPlatform_CodeNumThrBit.Value)
                num |= 4;
            if (DI_YPlatform_CodeNumFourBit.Value)
                num |= 8;
            return num;
        }
        /// <summary>
        /// 获取某一轴的当前运行方式
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <param name="type">轴型</param>
        /// <returns>返回值：成功：0；失败：错误码。</returns>
        public short AX_GetMoveMode(short axis, ref AxisMoveType type)
        {
            // Rtn stays 0 unless the card call fails; moveType and WJRtn receive the mode from the
            // two different card APIs.
            short Rtn = 0;
            int moveType = 0;
            short WJRtn = 0;
            uint ua = 0;
            // GG uses GuGaoAPI_Old; any other card type goes to WJAPI with the card number
            // Global.DNum.
            if (Global.CurCard == CardType.GG)
            {
                Rtn = GuGaoAPI_Old.GT_GetPrfMode(axis, out moveType,1, out ua);
                if (Rtn != 0)
                {
                    // On failure the method returns the error code at once and leaves the caller's
                    // type unchanged, so it must not be read unless the return is 0.
                    Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-66:" + Global.NowDateTime;
                    return Rtn;
                }
                else
                {
                    // The card's numeric mode is cast straight to AxisMoveType, so the enum values
                    // have to match the card's own mode numbering.
                    type = (AxisMoveType)moveType;
                    return Rtn;
                }
            }
            else
            {
                // The WJAPI branch stores the same "Date-66" tag on failure, so the log line does
                // not show which card failed.
                Rtn = WJAPI.LH_GetPrfMode(axis, out WJRtn, (short)1, Global.DNum);
                if (Rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-66:" + Global.NowDateTime;
                    return Rtn;
                }
                else
                {
                    // The mode comes back as a short here instead of an int, but it is cast to the
                    // same enum.
                    type = (AxisMoveType)WJRtn;
                    return Rtn;
                }
            }
        }
        /// <summary>
        /// 获取某一轴在当前运动方式下的实时速度
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <returns>返回值：成功：实时速度；失败：0。</returns>
        public double AX_GetVel(short axis)
        {
            // Reads the profile velocity of one axis from the active card, then converts it with
            // that axis's getPPU value.
            short Rtn = 0;
            double getVal = 0;
            uint ua = 0;
            if (Global.CurCard == CardType.GG)
                Rtn = GuGaoAPI_Old.GT_GetPrfVel(axis, out getVal, 1, out ua);
            else
                Rtn = WJAPI.LH_GetPrfVel(axis, out getVal, 1, Global.DNum); ;
            // Failure returns 0, which looks the same as an axis at rest; only
            // Global.GuGaoApiErrorRtn ("Date-67") shows that an error happened.
            if (Rtn != 0)
            {
                Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-67:" + Global.NowDateTime;
                return 0;
            }
            else
                return Vel_PulseMS_TO_MMin(axis, getPPU(axis), getVal);
        }
        /// <summary>
        /// 获取某一轴在当前运动方式下的实时速度
        /// </summary>
        /// <param name="axis">轴号</param>
        /// <returns>返回值：成功：实时速度；失败：0。</returns>
        public double AX_GetVel_U(short axis)
        {
            // Same card query as AX_GetVel, but the conversion uses Vel_PulseMS_TO_MMin_U, which
            // takes only the getPPU value and not the axis number.
            short Rtn = 0;
            double getVal = 0;
            uint ua = 0;
            if (Global.CurCard == CardType.GG)
                Rtn = GuGaoAPI_Old.GT_GetPrfVel(axis, out getVal, 1, out ua);
            else
                Rtn = WJAPI.LH_GetPrfVel(axis, out getVal, 1, Global.DNum); ;
            // Errors are tagged "Date-68" so they can be told apart from AX_GetVel failures.
            if (Rtn != 0)
            {
                Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-68:" + Global.NowDateTime;
                return 0;
            }
            else
                return Vel_PulseMS_TO_MMin_U(getPPU(axis), getVal);
        }
        /// <summary>
        /// Reads the velocity through GT_GetVel / LH_GetVel instead of the GetPrfVel calls used
        /// above, then converts it with the same _U conversion as AX_GetVel_U; returns 0 on
        /// failure.
        /// </summary>
        public double AX_GetSetVel_U(short axis)
        {
            short Rtn = 0;
            double getVal = 0;
            if (Global.CurCard == CardType.GG)
                Rtn = GuGaoAPI_Old.GT_GetVel(axis, out getVal);
            else
                Rtn = WJAPI.LH_GetVel(axis, out getVal, Global.DNum);
            // The failure tag here is "Date-151".
            if (Rtn != 0)
            {
                Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-151:" + Global.NowDateTime;
                return 0;
            }
            else
            {
                return Vel_PulseMS_TO_MMin_U(getPPU(axis), getVal);
            }
        }
        /// <summary>
        /// 获取真空压力 采集值
        /// </summary>
        /// <returns></returns>
        public double GetADC1()
        {
            // Returns the ADC reading for channel 1; on failure it returns 0 and records the code
            // tagged "Date-69".
            if (Global.CurCard == CardType.GG)
            {
                short Rtn = 0;
                uint uvalue = 0;

                double[] val = new double[4];
                // Reads starting at ADC channel 1 with a count of 4, passing the first array
                // element as the out target, and returns val[0] unscaled.
                Rtn = GuGaoAPI_Old.GT_GetAdc(1, out val[0], 4, out uvalue);
                if (Rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-69:" + Global.NowDateTime;
                    return 0;
                }
                else
                    return val[0];
            }
            else
            {
                short Rtn = 0;
                short data = 0;
                // On the other card, channel 1 is read as a raw short, and that raw value is
                // returned without any scaling.
                Rtn = WJAPI.LH_GetAdcValue(1, ref data, 1, Global.DNum);
                if (Rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-69:" + Global.NowDateTime;
                    return 0;
                }
                else
                    return data;
            }

        }
        /// <summary>
        /// Vacuum reading for the second ADC value; the two card branches give results in different
        /// units, because only the GG branch is scaled.
        /// </summary>
        public double GetADC2()
        {
            if(Global.CurCard == CardType.GG)
            {
            short Rtn = 0;
            uint uvalue = 0;

            double[] val = new double[4];
            // Same 4-channel read as GetADC1; on success the result is |val[1] -
            // VaccumMaxPress_YaLiMax| * Vaccum_YaLiHengDing_Scale, for example |2 - 5| * 10 = 30.
            Rtn = GuGaoAPI_Old.GT_GetAdc(1, out val[0], 4, out uvalue);
            // Failure returns 0 and logs "Date-70"; Math.Abs keeps the result non-negative whether
            // the reading is above or below the configured maximum.
            if (Rtn != 0)
            {
                Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-70:" + Global.NowDateTime;
                return 0;
            }
            else
                return (Math.Abs(val[1] - MachineParaList.VaccumMaxPress_YaLiMax)) * MachineParaList.Vaccum_YaLiHengDing_Scale;
            }
            else
            {
                short Rtn = 0;
                short data = 0;
                // The other card reads channel 2 as a raw short; its failure uses the "Date-69"
                // tag, the same as GetADC1.
                Rtn = WJAPI.LH_GetAdcValue(2, ref data, 1, Global.DNum);
                if (Rtn != 0)
                {
                    Global.GuGaoApiErrorRtn = Rtn.ToString() + "~Date-69:" + Global.NowDateTime;
                    return 0;
                }
                else
                    return data;
           
            }
        }

        //For Table
        private void AddRow(DataGridView g, string ProjectName, string Value)
        {
            // Rows.Add(1) returns the index of the new row, which becomes the 0-based header
            // label; the grid needs at least two columns, for the name and the value.
            int RowNum = g.Rows.Add(1);
            g.Rows[RowNum].HeaderCell.Value = RowNum.ToString();
            g.Rows[RowNum].Cells[0].Value = ProjectName;
            g.Rows[RowNum].Cells[1].Value = Value;
        }
        /// <summary>
        /// Turns the value cell into a drop-down of the given strings and preselects the first one,
        /// so an empty Value array throws on Value[0].
        /// </summary>
        private void AddRow(DataGridView g, string ProjectName, string[] Value)
        {
            int RowNum = g.Rows.Add(1);
            g.Rows[RowNum].HeaderCell.Value = RowNum.ToString();
            g.Rows[RowNum].Cells[0].Value = ProjectName;

            // A new combo-box cell replaces the default text cell in column 1, so this row lets
            // the user choose instead of typing.
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            for (int i = 0; i < Value.Length; i++)
            {
                cell.Items.Add(Value[i]);
            }
            g.Rows[RowNum].Cells[1] = cell;
            // The selected value is one of the items just added, so the combo-box cell holds a
            // valid choice.
            g.Rows[RowNum].Cells[1].Value = Value[0];
        }
        /// <summary>
        /// Same as the previous overload, but preselects Value[SelectIndex]; SelectIndex must be
        /// from 0 to Value.Length - 1, or the call throws.
        /// </summary>
        private void AddRow(DataGridView g, string ProjectName, string[] Value, int SelectIndex)
        {
            int RowNum = g.Rows.Add(1);
            g.Rows[RowNum].HeaderCell.Value = RowNum.ToString();
            g.Rows[RowNum].Cells[0].Value = ProjectName;

            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            for (int i = 0; i < Value.Length; i++)
            {
                cell.Items.Add(Value[i]);
            }
            g.Rows[RowNum].Cells[1] = cell;
            // The selection is set after the cell is assigned to the row, so it is stored on the
            // cell the grid shows.
            g.Rows[RowNum].Cells[1].Value = Value[SelectIndex];
        }
        /// <summary>
        /// Shows which IO group is selected: the button matching curIOType turns DarkGreen and
        /// every other group button turns Transparent.
        /// </summary>
        private void ShowIOType()
        {
            // The eight tests do not depend on each other, so at most one button is green; if
            // curIOType matches none of the eight values, all of them end up transparent.
            if (curIOType == IOType.ALL)
                btn_ALL.BackColor = Color.DarkGreen;
            else
                btn_ALL.BackColor = Color.Transparent;

            if (curIOType == IOType.Axis)
                btn_Axis.BackColor = Color.DarkGreen;
            else
                btn_Axis.BackColor = Color.Transparent;
            if (curIOType == IOType.CBelt)
                btn_CBelt.BackColor = Color.DarkGreen;
            else
                btn_CBelt.BackColor = Color.Transparent;
            if (curIOType == IOType.Head)
                btn_Head.BackColor = Color.DarkGreen;
            else
                btn_Head.BackColor = Color.Transparent;
            if (curIOType == IOType.Other)
                btn_Other.BackColor = Color.DarkGreen;
            else
                btn_Other.BackColor = Color.Transparent;
            if (curIOType == IOType.TidyTable)
                btn_TidyTable.BackColor = Color.DarkGreen;
            else
                btn_TidyTable.BackColor = Color.Transparent;
            if (curIOType == IOType.Vacuum)
                btn_Vacuum.BackColor = Color.DarkGreen;
            else
                btn_Vacuum.BackColor = Color.Transparent;
            if (curIOType == IOType.YPlatform)
                btn_YPlatform.BackColor = Color.DarkGreen;
            else
                btn_YPlatform.BackColor = Color.Transparent;
        }
        #region HaveBack

        /// <summary>
        /// HaveBack buttons 1 to 4 set the BianMaQi flag to true for the X, Y, Z and U axes in that
        /// order; nothing here saves or applies the setting beyond the field itself.
        /// </summary>
        private void btn_HaveBack_1_Click(object sender, EventArgs e)
        {
            Para_MotionCard.XAXIS_IsHaveBianMaQi = true;
        }

        private void btn_HaveBack_2_Click(object sender, EventArgs e)
        {
            Para_MotionCard.YAXIS_IsHaveBianMaQi = true;
        }

        private void btn_HaveBack_3_Click(object sender, EventArgs e)
        {
            Para_MotionCard.ZAXIS_IsHaveBianMaQi = true;
        }

        private void btn_HaveBack_4_Click(object sender, EventArgs e)
        {
            Para_MotionCard.UAXIS_IsHaveBianMaQi = true;
        }
        #endregion

        #region NoBack

        /// <summary>
        /// NoBack buttons 1 to 4 clear the same X, Y, Z and U flags, undoing the matching HaveBack
        /// button.
        /// </summary>
        private void btn_NoBack_1_Click(object sender, EventArgs e)
        {
            Para_MotionCard.XAXIS_IsHaveBianMaQi = false;
        }

        private void btn_NoBack_2_Click(object sender, EventArgs e)
        {
            Para_MotionCard.YAXIS_IsHaveBianMaQi = false;
        }

        private void btn_NoBack_3_Click(object sender, EventArgs e)
        {
            Para_MotionCard.ZAXIS_IsHaveBianMaQi = false;
        }

        private void btn_NoBack_4_Click(object sender, EventArgs e)
        {
            Para_MotionCard.UAXIS_IsHaveBianMaQi = false;
        }
        #endregion

    }
}
