/*
 * Keeps the hardware setup form's indicators in step with the machine on each timer1 tick. It
 * reads values from fields of the form and from the Para_MotionCard, CutCtrl and FactoryParaList
 * members, and writes them into buttons, panels, labels and two grids. Nothing is drawn until
 * m_isInitShow is true, so the form has to set that flag before the refresh has any effect. Most
 * of the work is a chain of switches on SelectedAxis, each picking one of eight axes and showing
 * its state, positions, velocity, acceleration and signal lamps. The rest covers machine-wide
 * readouts, the DI and DO grids, and the current choice for each FactoryParaList option.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using adtoCommon;

namespace CutControl
{
    public partial class HardWareSet : Form
    {

             /// <summary>
             /// Repaints every indicator from scratch on each call rather than tracking what
             /// changed. The display therefore shows whatever the source values hold at that
             /// moment, and a missed tick is simply covered by the next one. The sender and event
             /// arguments are not used. Each section below is independent of the others, so a
             /// section can be moved or removed without affecting the rest. The exception is that
             /// all per-axis switches must agree on the same case-to-axis order.
             /// </summary>
             void timer1_Tick(object sender, EventArgs e)
            {
                // Until m_isInitShow turns true, every tick returns at once and no control is
                // touched. After that there is no other early exit, so every section below runs on
                // each tick. An exception in any section ends that tick, and the sections after it
                // are not drawn.
                if (!m_isInitShow) return;

              
                    // Four have/no button pairs, one for each of the XAXIS, YAXIS, ZAXIS and UAXIS
                    // flags in Para_MotionCard. For each flag, exactly one button of its pair is
                    // green and the other returns to the plain button face, so the pair always
                    // reads as a single choice. Only four flags are shown here; axes five to eight
                    // have no such pair.
                    if (Para_MotionCard.XAXIS_IsHaveBianMaQi == true)                                                                //指明第0轴轴下面的按钮现在需要显示的样式
                    {
                        btn_HaveBack_1.BackColor = Color.Green;
                        // KnownColor.Control is the system's default face color, so the unselected
                        // button looks like an ordinary button rather than white or transparent.
                        // This green-and-Control scheme differs from the red-and-transparent
                        // scheme used for the axis selector and for the FactoryParaList pairs
                        // further down.
                        btn_NoBack_1.BackColor = Color.FromKnownColor(KnownColor.Control);
                    }
                    else
                    {
                        // A false flag puts the green on the NoBack button. For example,
                        // XAXIS_IsHaveBianMaQi false gives btn_HaveBack_1 the Control color and
                        // btn_NoBack_1 green; true reverses the two.
                        btn_HaveBack_1.BackColor = Color.FromKnownColor(KnownColor.Control);
                        btn_NoBack_1.BackColor = Color.Green;
                    }
                    // Same rule for the second flag: the buttons ending in _2 follow
                    // YAXIS_IsHaveBianMaQi, with green on HaveBack when it is true.
                    if (Para_MotionCard.YAXIS_IsHaveBianMaQi == true)                                                                //指明第1轴轴下面的按钮现在需要显示的样式
                    {
                        btn_HaveBack_2.BackColor = Color.Green;
                        btn_NoBack_2.BackColor = Color.FromKnownColor(KnownColor.Control);
                    }
                    else
                    {
                        btn_HaveBack_2.BackColor = Color.FromKnownColor(KnownColor.Control);
                        btn_NoBack_2.BackColor = Color.Green;
                    }
                    // The buttons ending in _3 follow ZAXIS_IsHaveBianMaQi. There is no existing
                    // comment on this branch, but it works exactly like the two above.
                    if (Para_MotionCard.ZAXIS_IsHaveBianMaQi == true)
                    {
                        btn_HaveBack_3.BackColor = Color.Green;
                        btn_NoBack_3.BackColor = Color.FromKnownColor(KnownColor.Control);
                    }
                    else
                    {
                        btn_HaveBack_3.BackColor = Color.FromKnownColor(KnownColor.Control);
                        btn_NoBack_3.BackColor = Color.Green;
                    }
                    // The buttons ending in _4 follow UAXIS_IsHaveBianMaQi. This is the last of
                    // the four pairs, and nothing after it depends on these buttons.
                    if (Para_MotionCard.UAXIS_IsHaveBianMaQi == true)
                    {
                        btn_HaveBack_4.BackColor = Color.Green;
                        btn_NoBack_4.BackColor = Color.FromKnownColor(KnownColor.Control);
                    }
                    else
                    {
                        btn_HaveBack_4.BackColor = Color.FromKnownColor(KnownColor.Control);
                        btn_NoBack_4.BackColor = Color.Green;
                    }
                    // The button whose number equals SelectedAxis turns red and the other seven
                    // become transparent. Each case writes all eight buttons, so the previous
                    // selection is always cleared and no two buttons are ever red together. A
                    // SelectedAxis outside 1 to 8 matches no case. That leaves these buttons, and
                    // every later per-axis label and lamp on this tick, exactly as the last valid
                    // value painted them.
                    switch (SelectedAxis)                                                                           //用尺子将选定轴的标识显示出来
                    {
                        // In this switch and every later one, case 1 reads the X-prefixed values,
                        // 2 the Y ones, 3 Z, 4 U, 5 A, 6 B, 7 C and 8 D. AX_GetVel and AX_GetAcc
                        // receive the case number itself. A new axis needs a matching case added
                        // to every switch, or its labels will keep stale values.
                        case 1:        //刀轮横动Y
                            {
                                btn_1.BackColor = Color.Red;
                                btn_2.BackColor = Color.Transparent;
                                btn_3.BackColor = Color.Transparent;
                                btn_4.BackColor = Color.Transparent;
                                btn_5.BackColor = Color.Transparent;
                                btn_6.BackColor = Color.Transparent;
                                btn_7.BackColor = Color.Transparent;
                                btn_8.BackColor = Color.Transparent;
                                // Each case ends with break because C# does not let control fall
                                // through into the next non-empty case. The braces around each
                                // case only scope the block and change nothing.
                                break;
                            }
                        case 2:        //传送带X
                            {
                                btn_1.BackColor = Color.Transparent;
                                btn_2.BackColor = Color.Red;
                                btn_3.BackColor = Color.Transparent;
                                btn_4.BackColor = Color.Transparent;
                                btn_5.BackColor = Color.Transparent;
                                btn_6.BackColor = Color.Transparent;
                                btn_7.BackColor = Color.Transparent;
                                btn_8.BackColor = Color.Transparent;
                                break;
                            }
                        case 3:        //上下Z、进布牵引U
                            {
                                btn_1.BackColor = Color.Transparent;
                                btn_2.BackColor = Color.Transparent;
                                btn_3.BackColor = Color.Red;
                                btn_4.BackColor = Color.Transparent;
                                btn_5.BackColor = Color.Transparent;
                                btn_6.BackColor = Color.Transparent;
                                btn_7.BackColor = Color.Transparent;
                                btn_8.BackColor = Color.Transparent;
                                break;
                            }
                        case 4:        //逆转B
                            {
                                btn_1.BackColor = Color.Transparent;
                                btn_2.BackColor = Color.Transparent;
                                btn_3.BackColor = Color.Transparent;
                                btn_4.BackColor = Color.Red;
                                btn_5.BackColor = Color.Transparent;
                                btn_6.BackColor = Color.Transparent;
                                btn_7.BackColor = Color.Transparent;
                                btn_8.BackColor = Color.Transparent;
                                break;
                            }
                        case 5:       //刀轮转动T
                            {
                                btn_1.BackColor = Color.Transparent;
                                btn_2.BackColor = Color.Transparent;
                                btn_3.BackColor = Color.Transparent;
                                btn_4.BackColor = Color.Transparent;
                                btn_5.BackColor = Color.Red;
                                btn_6.BackColor = Color.Transparent;
                                btn_7.BackColor = Color.Transparent;
                                btn_8.BackColor = Color.Transparent;
                                break;
                            }
                        // Cases 6 to 8 follow the same one-red, seven-transparent rule as the
                        // first five, for btn_6, btn_7 and btn_8.
                        case 6:
                            {
                                btn_1.BackColor = Color.Transparent;
                                btn_2.BackColor = Color.Transparent;
                                btn_3.BackColor = Color.Transparent;
                                btn_4.BackColor = Color.Transparent;
                                btn_5.BackColor = Color.Transparent;
                                btn_6.BackColor = Color.Red;
                                btn_7.BackColor = Color.Transparent;
                                btn_8.BackColor = Color.Transparent;
                                break;
                            }
                        case 7:
                            {
                                btn_1.BackColor = Color.Transparent;
                                btn_2.BackColor = Color.Transparent;
                                btn_3.BackColor = Color.Transparent;
                                btn_4.BackColor = Color.Transparent;
                                btn_5.BackColor = Color.Transparent;
                                btn_6.BackColor = Color.Transparent;
                                btn_7.BackColor = Color.Red;
                                btn_8.BackColor = Color.Transparent;
                                break;
                            }
                        case 8:
                            {
                                btn_1.BackColor = Color.Transparent;
                                btn_2.BackColor = Color.Transparent;
                                btn_3.BackColor = Color.Transparent;
                                btn_4.BackColor = Color.Transparent;
                                btn_5.BackColor = Color.Transparent;
                                btn_6.BackColor = Color.Transparent;
                                btn_7.BackColor = Color.Transparent;
                                btn_8.BackColor = Color.Red;
                                break;
                            }
                    }
                    // Puts the run or stop text for the selected axis into ret_AxisState. The
                    // matching Status flag chooses between two localized strings from Language, so
                    // the wording comes from the language resources rather than from this code.
                    // Only one axis's state is visible at a time, because all eight cases write
                    // the same label.
                    switch (SelectedAxis)                                                                       //设定当前轴自身的轴运动状态
                    {
                        case 1:
                            {
                                // XStatus true shows the Run string and false shows the Stop
                                // string. With no third branch, any false value reads as stopped.
                                if (XStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                        case 2:
                            {
                                // Case 2 reads YStatus. The same pattern continues through DStatus
                                // for case 8; the cases differ only in which flag they test.
                                if (YStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                        case 3:
                            {
                                if (ZStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                        case 4:
                            {
                                if (UStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                        case 5:
                            {
                                if (AStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                        case 6:
                            {
                                if (BStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                        case 7:
                            {
                                if (CStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                        case 8:
                            {
                                if (DStatus == true)
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Run;
                                }
                                else
                                {
                                    ret_AxisState.Text = Language.StatusCheckForm_ret_AxisState_Stop;
                                }
                                break;
                            }
                    }
                    // Writes the command position of the selected axis from CutCtrl into ret_Cmd,
                    // rounded to two decimals.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                // Math.Round with two digits rounds half to even by default, and
                                // Convert.ToString formats with the current culture. So 45.678
                                // becomes "45.68", while 12.3 stays "12.3" rather than "12.30",
                                // and on some systems the decimal mark is a comma. Because
                                // trailing zeros are dropped, the label's text length changes as
                                // the value moves.
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.XCmdPos, 2));
                                break;
                            }
                        case 2:
                            {
                                // Case 2 reads YCmdPos. Each case differs only in which CutCtrl
                                // property is rounded and shown.
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.YCmdPos, 2));
                                break;
                            }
                        case 3:
                            {
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.ZCmdPos, 2));
                                break;
                            }
                        case 4:
                            {
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.UCmdPos, 2));

                                break;
                            }
                        case 5:
                            {
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.ACmdPos, 2));
                                break;
                            }
                        case 6:
                            {
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.BCmdPos, 2));
                                break;
                            }
                        case 7:
                            {
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.CCmdPos, 2));
                                break;
                            }
                        case 8:
                            {
                                ret_Cmd.Text = Convert.ToString(Math.Round(CutCtrl.DCmdPos, 2));
                                break;
                            }

                    }
                    // Writes the actual position of the selected axis from CutCtrl into ret_Aul.
                    // It uses the same two-decimal rounding and culture-based text as the command
                    // position above.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                // For example, XAulPos of 99.996 rounds to 100 and is shown as
                                // "100" with no decimals at all. The gap shown further down is
                                // worked from these same rounded values.
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.XAulPos, 2));

                                break;
                            }
                        case 2:
                            {
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.YAulPos, 2));
                                break;
                            }
                        case 3:
                            {
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.ZAulPos, 2));
                                break;
                            }
                        case 4:
                            {
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.UAulPos, 2));

                                break;
                            }
                        case 5:
                            {
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.AAulPos, 2));
                                break;
                            }
                        case 6:
                            {
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.BAulPos, 2));
                                break;
                            }
                        case 7:
                            {
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.CAulPos, 2));
                                break;
                            }
                        case 8:
                            {
                                ret_Aul.Text = Convert.ToString(Math.Round(CutCtrl.DAulPos, 2));
                                break;
                            }

                    }
                    // Shows the distance between the command and actual position of the selected
                    // axis in ret_CmdAul. Both positions are rounded to two decimals before
                    // subtracting, so the figure equals the difference of the two numbers shown
                    // just above. Math.Abs makes it zero or positive, so it does not tell which
                    // way the axis is off.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                // Worked example: XCmdPos 100.127 rounds to 100.13 and XAulPos
                                // 99.994 rounds to 99.99. Their difference in double arithmetic
                                // can carry a tiny binary error past the second decimal. The outer
                                // Math.Round with two digits removes that before ToString, so the
                                // label reads "0.14" rather than a long string of digits.
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.XCmdPos, 2) - Math.Round(CutCtrl.XAulPos, 2)), 2).ToString();
                                break;
                            }
                        case 2:
                            {
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.YCmdPos, 2) - Math.Round(CutCtrl.YAulPos, 2)), 2).ToString();
                                break;
                            }
                        case 3:
                            {
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.ZCmdPos, 2) - Math.Round(CutCtrl.ZAulPos, 2)), 2).ToString();
                                break;
                            }
                        case 4:
                            {
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.UCmdPos, 2) - Math.Round(CutCtrl.UAulPos, 2)), 2).ToString();

                                break;
                            }
                        case 5:
                            {
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.ACmdPos, 2) - Math.Round(CutCtrl.AAulPos, 2)), 2).ToString();
                                break;
                            }
                        case 6:
                            {
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.BCmdPos, 2) - Math.Round(CutCtrl.BAulPos, 2)), 2).ToString();
                                break;
                            }
                        case 7:
                            {
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.CCmdPos, 2) - Math.Round(CutCtrl.CAulPos, 2)), 2).ToString();
                                break;
                            }
                        case 8:
                            {
                                ret_CmdAul.Text = Math.Round(Math.Abs(Math.Round(CutCtrl.DCmdPos, 2) - Math.Round(CutCtrl.DAulPos, 2)), 2).ToString();
                                break;
                            }

                    }
                    // Puts the velocity of the selected axis into ret_Vel straight from AX_GetVel,
                    // which is called with the axis number 1 to 8. Unlike the positions, the value
                    // is not rounded, so the label shows whatever digits ToString gives for the
                    // returned value.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                // AX_GetVel is called only for the selected axis, once per tick;
                                // the other seven axes are not queried here.
                                ret_Vel.Text = AX_GetVel(1).ToString();
                                break;
                            }
                        case 2:
                            {
                                ret_Vel.Text = AX_GetVel(2).ToString();
                                break;
                            }
                        case 3:
                            {
                                ret_Vel.Text = AX_GetVel(3).ToString();
                                break;
                            }
                        case 4:
                            {
                                ret_Vel.Text = AX_GetVel(4).ToString();
                                break;
                            }
                        case 5:
                            {
                                ret_Vel.Text = AX_GetVel(5).ToString();
                                break;
                            }
                        case 6:
                            {
                                ret_Vel.Text =AX_GetVel(6).ToString();

                                break;
                            }
                        case 7:
                            {
                                ret_Vel.Text = AX_GetVel(7).ToString();

                                break;
                            }
                        case 8:
                            {
                                ret_Vel.Text = AX_GetVel(8).ToString();
                                break;
                            }
                    }
                    // Acceleration works the same way as velocity: AX_GetAcc receives the case
                    // number and its result is shown in ret_Acc without rounding.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {

                                ret_Acc.Text = AX_GetAcc(1).ToString();
                                break;
                            }
                        case 2:
                            {
                                ret_Acc.Text = AX_GetAcc(2).ToString();
                                break;
                            }
                        case 3:
                            {
                                ret_Acc.Text = AX_GetAcc(3).ToString();
                                break;
                            }
                        case 4:
                            {
                                ret_Acc.Text = AX_GetAcc(4).ToString();
                                break;
                            }
                        case 5:
                            {
                                ret_Acc.Text = AX_GetAcc(5).ToString();
                                break;
                            }
                        case 6:
                            {
                                ret_Acc.Text = AX_GetAcc(6).ToString();
                                break;
                            }
                        case 7:
                            {
                                ret_Acc.Text =AX_GetAcc(7).ToString();

                                break;
                            }
                        case 8:
                            {
                                ret_Acc.Text = AX_GetAcc(8).ToString();

                                break;
                            }
                    }
                    // Alarm lamp for the selected axis: panel_Alarm turns red when that axis's
                    // Alarm flag is true and gray when it is false. All eight axes share one
                    // panel, so an alarm on an axis that is not selected does not appear here.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                // Case 1 compares with == true, while the other cases test the
                                // flag directly. For a bool, both forms give the same result.
                                if (XAlarm == true)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                      
                        case 2:
                            {
                                if (YAlarm)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 3:
                            {
                                if (ZAlarm)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 4:
                            {
                                if (UAlarm)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 5:
                            {
                                if (AAlarm)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 6:
                            {
                                if (BAlarm)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 7:
                            {
                                if (CAlarm)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 8:
                            {
                                if (DAlarm)                                                    //选定轴报警信号
                                {
                                    panel_Alarm.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_Alarm.BackColor = Color.Gray;
                                }
                                break;
                            }
                    }
                    // The emergency-stop lamp does not depend on SelectedAxis. panel_emg turns red
                    // whenever IsEMG is true and gray otherwise, and it is refreshed even when
                    // SelectedAxis matches no case.
                    if (IsEMG)                                                   //急停按钮
                    {
                        panel_emg.BackColor = Color.Red;
                    }
                    else
                    {
                        panel_emg.BackColor = Color.Gray;
                    }
                    // panel_org shows the ORG flag of the selected axis, red for true and gray for
                    // false, using the same X-to-D case order as the switches above.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                if (XORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                     
                        case 2:
                            {
                                if (YORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 3:
                            {
                                if (ZORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 4:
                            {
                                if (UORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 5:
                            {
                                if (AORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 6:
                            {
                                if (BORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 7:
                            {
                                if (CORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 8:
                            {
                                if (DORG)                                                     //选定轴原点信号
                                {
                                    panel_org.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_org.BackColor = Color.Gray;
                                }
                                break;
                            }
                    }
                    // panel_svon follows the SevOn flag of the selected axis with the same
                    // red-or-gray rule. Like the other lamps, it keeps its old color when
                    // SelectedAxis is out of range.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                if (XSevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                    
                        case 2:
                            {
                                if (YSevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 3:
                            {
                                if (ZSevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 4:
                            {
                                if (USevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 5:
                            {
                                if (ASevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 6:
                            {
                                if (BSevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 7:
                            {
                                if (CSevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 8:
                            {
                                if (DSevOn)                                                     //选定轴伺服使能信号
                                {
                                    panel_svon.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_svon.BackColor = Color.Gray;
                                }
                                break;
                            }
                    }
                    // panel_pel follows the PEL flag of the selected axis; red means the flag is
                    // true.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                if (XPEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                    
                        case 2:
                            {
                                if (YPEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 3:
                            {
                                if (ZPEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 4:
                            {
                                if (UPEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 5:
                            {
                                if (APEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 6:
                            {
                                if (BPEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 7:
                            {
                                if (CPEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 8:
                            {
                                if (DPEL)                                                    //选定轴正限位信号
                                {
                                    panel_pel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_pel.BackColor = Color.Gray;
                                }
                                break;
                            }
                    }
                    // panel_nel follows the NEL flag of the selected axis in the same way. This is
                    // the last per-axis switch; everything after it runs the same way whatever
                    // axis is selected.
                    switch (SelectedAxis)
                    {
                        case 1:
                            {
                                if (XNEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                       
                        case 2:
                            {
                                if (YNEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 3:
                            {
                                if (ZNEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 4:
                            {
                                if (UNEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 5:
                            {
                                if (ANEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 6:
                            {
                                if (BNEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 7:
                            {
                                if (CNEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                        case 8:
                            {
                                if (DNEL)                                                    //选定轴负限位信号
                                {
                                    panel_nel.BackColor = Color.Red;
                                }
                                else
                                {
                                    panel_nel.BackColor = Color.Gray;
                                }
                                break;
                            }
                    }

                    // Machine-wide readouts follow. CBeltAulPos is written with a plain ToString
                    // and no rounding, unlike the two-decimal axis positions above, so it can show
                    // more digits than they do.
                    lb_CbeltAulPos.Text = CBeltAulPos.ToString ();                            //显示传送带位置
                    // GetADC1 and GetADC2 are each called once per tick, and their results are
                    // shown as text in lb_Analog1 and lb_Analog2 without any scaling here.
                    lb_Analog1.Text = GetADC1 ().ToString();
                    lb_Analog2.Text = GetADC2 ().ToString();

                        // ShowIOType runs on every tick before the two grid loops, so whatever it
                        // sets up is already in place when the DI and DO rows are written.
                        ShowIOType();
                    // Mirrors the digital inputs into the DI_C_Status column of GV_DI. A row's
                    // index in the grid is the same as its index in DIShowList, so the grid must
                    // hold at least DIShowList.Count rows. If it holds fewer, Rows[index] throws
                    // ArgumentOutOfRangeException and the rest of this tick is skipped, including
                    // the DO grid and the option buttons.
                    for (int index=0;index<DIShowList.Count ;index++)
                    {
                        // A null entry leaves its row untouched, so that row keeps whatever mark
                        // and color it had before. Rows after it are still processed, and the
                        // index keeps rows and entries aligned.
                        if (DIShowList[index]!=null )
                        {
                            // When the input is on, the cell gets a check mark on red; when it is
                            // off, it gets a cross on white. Each write is guarded by a
                            // comparison, so a row that has not changed since the last tick is not
                            // written again.
                            if (DIShowList[index].Value)
                            {
                                // Text and background are checked and set separately. A cell whose
                                // mark is already right but whose color differs still gets its red
                                // back, and the other way round.
                                if (GV_DI.Rows[index].Cells[DI_C_Status].Value != "√")
                                    GV_DI.Rows[index].Cells[DI_C_Status].Value = "√";
                                if (GV_DI.Rows[index].Cells[DI_C_Status].Style.BackColor != Color.Red)
                                    GV_DI.Rows[index].Cells[DI_C_Status].Style.BackColor = Color.Red;
                            }
                            else
                            {
                                // In the off state, the cross and white background replace the
                                // check mark and red, each only when not already present.
                                if (GV_DI.Rows[index].Cells[DI_C_Status].Value !="×")
                                    GV_DI.Rows [index ].Cells [DI_C_Status].Value = "×";
                                if (GV_DI.Rows [index ].Cells [DI_C_Status].Style.BackColor != Color.White )
                                GV_DI.Rows [index ].Cells [DI_C_Status].Style.BackColor =Color.White;
                            }
                        }
                    }
                    // The outputs get the same treatment: DOShowList entries map by index onto
                    // GV_DO rows in the DO_C_Status column. The same row-count requirement
                    // applies, and null entries are skipped in the same way.
                    for (int index=0;index<DOShowList.Count ;index++)
                    {
                        if (DOShowList[index]!=null )
                        {
                            // True gives the check mark on red and false the cross on white,
                            // matching the input grid so both grids read alike.
                            if (DOShowList[index].Value)
                            {
                                if (GV_DO.Rows[index].Cells[DO_C_Status].Value != "√")
                                    GV_DO.Rows[index].Cells[DO_C_Status].Value = "√";
                                if (GV_DO.Rows[index].Cells[DO_C_Status].Style.BackColor != Color.Red)
                                    GV_DO.Rows[index].Cells[DO_C_Status].Style.BackColor = Color.Red;
                            }
                            else
                            {
                                if (GV_DO.Rows[index].Cells[DO_C_Status].Value != "×")
                                    GV_DO.Rows[index].Cells[DO_C_Status].Value = "×";
                                if (GV_DO.Rows[index].Cells[DO_C_Status].Style.BackColor != Color.White)
                                    GV_DO.Rows[index].Cells[DO_C_Status].Style.BackColor = Color.White;
                            }
                        }
                    }
                    // From here on, each FactoryParaList option is shown as a pair of buttons. The
                    // button matching the current value turns red and its partner turns
                    // transparent. This handler only displays the settings; nothing in it changes
                    // FactoryParaList.
                    if (FactoryParaList.LockPlatenExit == true)
                    {
                        // LockPlatenExit true marks the _Use button and false marks _UnUse. Each
                        // later two-way pair works the same way, so exactly one button of each
                        // pair is red after a tick.
                        btn_LockPlaten_Use.BackColor = Color.Red;
                        btn_LockPlaten_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_LockPlaten_Use.BackColor = Color.Transparent;
                        btn_LockPlaten_UnUse.BackColor = Color.Red;
                    }
                    // PlatenExit drives the btn_Platen pair with the same rule, independent of the
                    // lock-platen flag above.
                    if (FactoryParaList.PlatenExit == true)
                    {
                        btn_Platen_Use.BackColor = Color.Red;
                        btn_Platen_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_Platen_Use.BackColor = Color.Transparent;
                        btn_Platen_UnUse.BackColor = Color.Red;
                    }
                    // TidyTableExit drives the btn_TidyTable pair: red on _Use when true, red on
                    // _UnUse when false.
                    if (FactoryParaList.TidyTableExit == true)
                    {
                        btn_TidyTable_Use.BackColor = Color.Red;
                        btn_TidyTable_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_TidyTable_Use.BackColor = Color.Transparent;
                        btn_TidyTable_UnUse.BackColor = Color.Red;
                    }

                    // FeedTableExit drives the btn_FeedTable pair in the same way.
                    if (FactoryParaList.FeedTableExit == true)
                    {
                        btn_FeedTable_Use.BackColor = Color.Red;
                        btn_FeedTable_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_FeedTable_Use.BackColor = Color.Transparent;
                        btn_FeedTable_UnUse.BackColor = Color.Red;
                    }

                    // BuzzerExit drives buttons whose names keep the word Exit, btn_BuzzerExit_Use
                    // and btn_BuzzerExit_UnUse, unlike the pairs above.
                    if (FactoryParaList.BuzzerExit == true)
                    {
                        btn_BuzzerExit_Use.BackColor = Color.Red;
                        btn_BuzzerExit_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_BuzzerExit_Use.BackColor = Color.Transparent;
                        btn_BuzzerExit_UnUse.BackColor = Color.Red;
                    }
                    // IsHaveCoolKnife uses the same _Use and _UnUse naming as the Exit flags, even
                    // though the flag itself is named differently.
                    if (FactoryParaList.IsHaveCoolKnife == true)
                    {
                        btn_IsHaveCoolKnife_Use.BackColor = Color.Red;
                        btn_IsHaveCoolKnife_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_IsHaveCoolKnife_Use.BackColor = Color.Transparent;
                        btn_IsHaveCoolKnife_UnUse.BackColor = Color.Red;
                    }
                     
                    // TricolouredLightExit drives the btn_TricolouredLight pair with the same
                    // red-for-current rule.
                    if (FactoryParaList.TricolouredLightExit == true)
                    {
                        btn_TricolouredLight_Use.BackColor = Color.Red;
                        btn_TricolouredLight_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_TricolouredLight_Use.BackColor = Color.Transparent;
                        btn_TricolouredLight_UnUse.BackColor = Color.Red;
                    }
                    // PunchExit, PreventImpactExit and TouchScreenExit are tested directly rather
                    // than with == true; the displayed result is the same either way.
                    if (FactoryParaList.PunchExit)
                    {
                        btn_Punch_Use.BackColor = Color.Red;
                        btn_Punch_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_Punch_Use.BackColor = Color.Transparent; ;
                        btn_Punch_UnUse.BackColor = Color.Red;
                    }
                    // IsCanVaccumWhenCBed uses _OK and _NO buttons instead of _Use and _UnUse, but
                    // the rule is the same: true reddens _OK and false reddens _NO.
                    if (FactoryParaList.IsCanVaccumWhenCBed==true)
                    {
                        btn_IsCanVaccumWhenCBed_OK.BackColor = Color.Red;
                        btn_IsCanVaccumWhenCBed_NO.BackColor = Color.Transparent; ;
                    }
                    else
                    {
                        btn_IsCanVaccumWhenCBed_OK.BackColor = Color.Transparent; ;
                        btn_IsCanVaccumWhenCBed_NO.BackColor = Color.Red;
                        
                    }
                    // PreventImpactExit drives the btn_PreventImpact pair.
                    if (FactoryParaList.PreventImpactExit)
                    {
                        btn_PreventImpact_Use.BackColor = Color.Red;
                        btn_PreventImpact_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_PreventImpact_Use.BackColor = Color.Transparent; ;
                        btn_PreventImpact_UnUse.BackColor = Color.Red;
                    }
                    // TouchScreenExit drives the btn_TouchScreen pair, the last of the _Use/_UnUse
                    // pairs.
                    if (FactoryParaList.TouchScreenExit)
                    {
                        btn_TouchScreen_Use.BackColor = Color.Red;
                        btn_TouchScreen_UnUse.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_TouchScreen_Use.BackColor = Color.Transparent; ;
                        btn_TouchScreen_UnUse.BackColor = Color.Red;
                    }

                    // From this flag on, the else branches set the red button before clearing its
                    // partner. The order makes no visible difference, because both buttons are set
                    // within the same tick.
                    if (FactoryParaList.IsHave_DI_Head_ClothPress_UPPos)
                    {
                        btn_IsHave_DI_Head_ClothPress_UPPos_OK.BackColor = Color.Red;
                        btn_IsHave_DI_Head_ClothPress_UPPos_NO.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_IsHave_DI_Head_ClothPress_UPPos_NO.BackColor = Color.Red;
                        btn_IsHave_DI_Head_ClothPress_UPPos_OK.BackColor = Color.Transparent;
                    }
                    // GearDir chooses between btn_GearDir_true and btn_GearDir_false, which are
                    // named after the bool values themselves, so the red button names the current
                    // value directly.
                    if (FactoryParaList.GearDir)
                    {
                        btn_GearDir_true.BackColor = Color.Red;
                        btn_GearDir_false.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_GearDir_false.BackColor = Color.Red;
                        btn_GearDir_true.BackColor = Color.Transparent;
                    }

                    // ShiLiaoTaiStopType true marks the _Up button and false marks the _Btn
                    // button.
                    if (FactoryParaList.ShiLiaoTaiStopType)
                    {
                        btn_ShiLiaoTai_StopType_Up.BackColor = Color.Red;
                        btn_ShiLiaoTai_StopType_Btn.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_ShiLiaoTai_StopType_Btn.BackColor = Color.Red;
                        btn_ShiLiaoTai_StopType_Up.BackColor = Color.Transparent;
                    }

                    // GangMaoStopType uses the same true-to-_Up, false-to-_Btn mapping as the flag
                    // above.
                    if (FactoryParaList.GangMaoStopType)
                    {
                        btn_GangMao_StopType_Up.BackColor = Color.Red;
                        btn_GangMao_StopType_Btn.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_GangMao_StopType_Btn.BackColor = Color.Red;
                        btn_GangMao_StopType_Up.BackColor = Color.Transparent;
                    }
                    // IsHavePressDI, and IsHaveUpPlasic after it, follow the _OK/_NO pattern: true
                    // reddens _OK.
                    if (FactoryParaList.IsHavePressDI)
                    {
                        btn_IsHavePressDI_OK.BackColor = Color.Red;
                        btn_IsHavePressDI_NO.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_IsHavePressDI_NO.BackColor = Color.Red;
                        btn_IsHavePressDI_OK.BackColor = Color.Transparent;
                    }
                    if (FactoryParaList.IsHaveUpPlasic)
                    {
                        btn_IsHaveUpPlasic_OK.BackColor = Color.Red;
                        btn_IsHaveUpPlasic_NO.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_IsHaveUpPlasic_NO.BackColor = Color.Red;
                        btn_IsHaveUpPlasic_OK.BackColor = Color.Transparent;
                    }
                    // GrandWheelType has three options, so three buttons are handled: the one
                    // matching the GrandType value turns red and the other two transparent. A
                    // value that is none of DieLun, ShuangLun or GeBo matches no branch and leaves
                    // all three buttons as they were.
                    if (FactoryParaList.GrandWheelType == GrandType.DieLun)
                    {
                        btn_DieLun.BackColor = Color.Red;
                        btn_ShuangLun.BackColor = Color.Transparent;
                        btn_GeBo.BackColor = Color.Transparent;
                    }
                    else if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)
                    {
                        btn_ShuangLun.BackColor = Color.Red;
                        btn_DieLun.BackColor = Color.Transparent;
                        btn_GeBo.BackColor = Color.Transparent;
                    }
                    else if (FactoryParaList.GrandWheelType == GrandType.GeBo)
                    {
                        // In the GeBo branch, the two other buttons are cleared before btn_GeBo is
                        // reddened; all three are still set on the same tick.
                        btn_ShuangLun.BackColor = Color.Transparent;
                        btn_DieLun.BackColor = Color.Transparent;
                        btn_GeBo.BackColor = Color.Red;
                    }
                    // IsHave_CbeltFeed, IsHave_TidyTableFeed and IsHave_JinQiFa close the list
                    // with the _OK/_NO pattern.
                    if (FactoryParaList.IsHave_CbeltFeed)
                    {
                        btn_IsHave_CbeltFeed_OK.BackColor = Color.Red;
                        btn_IsHave_CbeltFeed_NO.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_IsHave_CbeltFeed_NO.BackColor = Color.Red;
                        btn_IsHave_CbeltFeed_OK.BackColor = Color.Transparent;
                    }
                    // IsHave_TidyTableFeed drives its own pair, separate from the TidyTableExit
                    // pair above.
                    if (FactoryParaList.IsHave_TidyTableFeed)
                    {
                        btn_IsHave_TidyTableFeed_OK.BackColor = Color.Red;
                        btn_IsHave_TidyTableFeed_NO.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_IsHave_TidyTableFeed_NO.BackColor = Color.Red;
                        btn_IsHave_TidyTableFeed_OK.BackColor = Color.Transparent;
                    }

                    // This is the last option pair. Once it is set the tick ends, and the next
                    // tick repaints everything again from the start.
                    if (FactoryParaList.IsHave_JinQiFa)
                    {
                        btn_IsHave_JinQiFa_OK.BackColor = Color.Red;
                        btn_IsHave_JinQiFa_NO.BackColor = Color.Transparent;
                    }
                    else
                    {
                        btn_IsHave_JinQiFa_NO.BackColor = Color.Red;
                        btn_IsHave_JinQiFa_OK.BackColor = Color.Transparent;
                    }
            }
         
    }
}
