/*
 * These two methods manage the digital input (DI_) and output (DO_) points held as fields of this
 * form. IOEnable_Version sets each point's Enable flag from the FactoryParaList settings: punch,
 * platen, grinding wheel type, belt control style, vacuum control style, tidy and feed tables,
 * touch screen and system version. InitDIOldValue then copies Value into OldValue, but only for DI
 * points whose Enable is already true. So for the snapshot to cover the inputs switched on by the
 * settings, IOEnable_Version has to run first. A point that is disabled at snapshot time keeps
 * whatever OldValue it held before.
 */
using CutControl.Properties;
using System.Management;

using System.Windows.Forms;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        /// <summary>
        /// Only DI points are snapshotted here; the DO points enabled in IOEnable_Version are not
        /// touched. When this method returns, every enabled input has OldValue equal to Value, so
        /// the two differ only after the input actually changes.
        /// </summary>
        private void InitDIOldValue()//初始化为当前值，避免界面初始化就报误报
        {
            //==================================================切刀模块============================
            if (DI_Head_Knife_UPPos.Enable) DI_Head_Knife_UPPos.OldValue = DI_Head_Knife_UPPos.Value;
            if (DI_Head_Knife_DownPos.Enable) DI_Head_Knife_DownPos.OldValue = DI_Head_Knife_DownPos.Value;
            if (DI_Head_PuncheHole_UPPos.Enable) DI_Head_PuncheHole_UPPos.OldValue = DI_Head_PuncheHole_UPPos.Value;
            if (DI_Head_PuncheHole_DownPos.Enable) DI_Head_PuncheHole_DownPos.OldValue = DI_Head_PuncheHole_DownPos.Value;
            if (DI_Head_GrindingwheelBackPos.Enable) DI_Head_GrindingwheelBackPos.OldValue = DI_Head_GrindingwheelBackPos.Value;
            if (DI_Head_CoolKnifeBackPos.Enable) DI_Head_CoolKnifeBackPos.OldValue = DI_Head_CoolKnifeBackPos.Value;
            if (DI_Head_ClothPress_UPPos.Enable) DI_Head_ClothPress_UPPos.OldValue = DI_Head_ClothPress_UPPos.Value;
            // Motor fault inputs are snapshotted like the position inputs. IOEnable_Version
            // enables both of them unconditionally, so after it runs these two are always
            // included.
            if (DI_Head_PunchedPoleMotorFault.Enable) DI_Head_PunchedPoleMotorFault.OldValue = DI_Head_PunchedPoleMotorFault.Value;
            if (DI_Head_GrindingwheelMotorFault.Enable) DI_Head_GrindingwheelMotorFault.OldValue = DI_Head_GrindingwheelMotorFault.Value;


            //==================================================机器模块============================
            if (DI_YPlatform_StartBtn.Enable) DI_YPlatform_StartBtn.OldValue = DI_YPlatform_StartBtn.Value;
            if (DI_YPlatform_CutSet.Enable) DI_YPlatform_CutSet.OldValue = DI_YPlatform_CutSet.Value;
            if (DI_YPlatform_XPDirectionBtn.Enable) DI_YPlatform_XPDirectionBtn.OldValue = DI_YPlatform_XPDirectionBtn.Value;
            if (DI_YPlatform_XNDirectionBtn.Enable) DI_YPlatform_XNDirectionBtn.OldValue = DI_YPlatform_XNDirectionBtn.Value;
            if (DI_YPlatform_YPDirectionBtn.Enable) DI_YPlatform_YPDirectionBtn.OldValue = DI_YPlatform_YPDirectionBtn.Value;
            if (DI_YPlatform_YNDirectionBtn.Enable) DI_YPlatform_YNDirectionBtn.OldValue = DI_YPlatform_YNDirectionBtn.Value;
            // The four code number bit inputs are only enabled when there is no touch screen. With
            // a touch screen present, all four are skipped here and keep their earlier OldValue.
            if (DI_YPlatform_CodeNumFirBit.Enable) DI_YPlatform_CodeNumFirBit.OldValue = DI_YPlatform_CodeNumFirBit.Value;
            if (DI_YPlatform_CodeNumSecBit.Enable) DI_YPlatform_CodeNumSecBit.OldValue = DI_YPlatform_CodeNumSecBit.Value;
            if (DI_YPlatform_CodeNumThrBit.Enable) DI_YPlatform_CodeNumThrBit.OldValue = DI_YPlatform_CodeNumThrBit.Value;
            if (DI_YPlatform_CodeNumFourBit.Enable) DI_YPlatform_CodeNumFourBit.OldValue = DI_YPlatform_CodeNumFourBit.Value;
            
            if (DI_YPlatform_HandBtn.Enable) DI_YPlatform_HandBtn.OldValue = DI_YPlatform_HandBtn.Value;
            if (DI_YPlatform_TransformBtn.Enable) DI_YPlatform_TransformBtn.OldValue = DI_YPlatform_TransformBtn.Value;
            if (DI_YPlatform_CancelBtn.Enable) DI_YPlatform_CancelBtn.OldValue = DI_YPlatform_CancelBtn.Value;
            if (DI_YPlatform_PreventImpactBtn.Enable) DI_YPlatform_PreventImpactBtn.OldValue = DI_YPlatform_PreventImpactBtn.Value;

            // The second prevent-impact input is always enabled or disabled together with the
            // first, so the two are snapshotted as a pair.
            if (DI_YPlatform_PreventImpactBtn_2.Enable) DI_YPlatform_PreventImpactBtn_2.OldValue = DI_YPlatform_PreventImpactBtn_2.Value;
            
            // Belt inputs are enabled only under wheel control. Within that, origin and stop
            // position also need the ChiLun position mode, and the two foot buttons also need belt
            // feed.
            if (DI_CBelt_MoveCWBtn.Enable) DI_CBelt_MoveCWBtn.OldValue = DI_CBelt_MoveCWBtn.Value;
            if (DI_CBelt_MoveCCWBtn.Enable) DI_CBelt_MoveCCWBtn.OldValue = DI_CBelt_MoveCCWBtn.Value;
            if (DI_CBelt_MoveStopBtn.Enable) DI_CBelt_MoveStopBtn.OldValue = DI_CBelt_MoveStopBtn.Value;
            if (DI_CBelt_ORGBtn.Enable) DI_CBelt_ORGBtn.OldValue = DI_CBelt_ORGBtn.Value;
            if (DI_CBelt_SizeBtn.Enable) DI_CBelt_SizeBtn.OldValue = DI_CBelt_SizeBtn.Value;
            if (DI_CBelt_StopPos.Enable) DI_CBelt_StopPos.OldValue = DI_CBelt_StopPos.Value;
            if (DI_CBelt_FootBtnSlow.Enable) DI_CBelt_FootBtnSlow.OldValue = DI_CBelt_FootBtnSlow.Value;
            if (DI_CBelt_FootBtnFast.Enable) DI_CBelt_FootBtnFast.OldValue = DI_CBelt_FootBtnFast.Value;
            if (DI_CBelt_Fault.Enable) DI_CBelt_Fault.OldValue = DI_CBelt_Fault.Value;

            // Both vacuum inputs are disabled under communication control. In that case this pair
            // is skipped.
            if (DI_Vaccum_Fault.Enable) DI_Vaccum_Fault.OldValue = DI_Vaccum_Fault.Value;
            if (DI_Vacuum_MoveNomal.Enable) DI_Vacuum_MoveNomal.OldValue = DI_Vacuum_MoveNomal.Value;

            if (DI_TidyTable_SynMoveBtn.Enable) DI_TidyTable_SynMoveBtn.OldValue = DI_TidyTable_SynMoveBtn.Value;
            if (DI_TidyTable_MoveCW.Enable) DI_TidyTable_MoveCW.OldValue = DI_TidyTable_MoveCW.Value;
            if (DI_TidyTable_MoveCCW.Enable) DI_TidyTable_MoveCCW.OldValue = DI_TidyTable_MoveCCW.Value;
            // The two Type2 tidy table buttons and the four buttons above them (sync move, CW,
            // CCW, stop) are enabled by opposite tidy control types. For a given type, only one of
            // the two groups is normally snapshotted.
            if (DI_TidyTableType2_LianDongMoveBtn.Enable) DI_TidyTableType2_LianDongMoveBtn.OldValue = DI_TidyTableType2_LianDongMoveBtn.Value;
            if (DI_TidyTableType2_DanDongMoveBtn.Enable) DI_TidyTableType2_DanDongMoveBtn.OldValue = DI_TidyTableType2_DanDongMoveBtn.Value;

            
            if (DI_TidyTable_Stop.Enable) DI_TidyTable_Stop.OldValue = DI_TidyTable_Stop.Value;
            if (DI_TidyTable_FootBtnSlow.Enable) DI_TidyTable_FootBtnSlow.OldValue = DI_TidyTable_FootBtnSlow.Value;
            if (DI_TidyTable_FootBtnFast.Enable) DI_TidyTable_FootBtnFast.OldValue = DI_TidyTable_FootBtnFast.Value;
            if (DI_TidyTable_Fault.Enable) DI_TidyTable_Fault.OldValue = DI_TidyTable_Fault.Value;

            // The seven feed table inputs share one enable condition, FeedTableExit, so they are
            // snapshotted all together or not at all.
            if (DI_FeedTable_SynMoveBtn.Enable) DI_FeedTable_SynMoveBtn.OldValue = DI_FeedTable_SynMoveBtn.Value;
            if (DI_FeedTable_MoveCW.Enable) DI_FeedTable_MoveCW.OldValue = DI_FeedTable_MoveCW.Value;
            if (DI_FeedTable_MoveCCW.Enable) DI_FeedTable_MoveCCW.OldValue = DI_FeedTable_MoveCCW.Value;
            if (DI_FeedTable_Stop.Enable) DI_FeedTable_Stop.OldValue = DI_FeedTable_Stop.Value;
            if (DI_FeedTable_FootBtnSlow.Enable) DI_FeedTable_FootBtnSlow.OldValue = DI_FeedTable_FootBtnSlow.Value;
            if (DI_FeedTable_FootBtnFast.Enable) DI_FeedTable_FootBtnFast.OldValue = DI_FeedTable_FootBtnFast.Value;
            if (DI_FeedTable_Fault.Enable) DI_FeedTable_Fault.OldValue = DI_FeedTable_Fault.Value;

            if (DI_Machine_AirPresureNotEnough.Enable) DI_Machine_AirPresureNotEnough.OldValue = DI_Machine_AirPresureNotEnough.Value;
            
            // Air pressure and PC power inputs are enabled unconditionally in IOEnable_Version, so
            // after it runs they are always snapshotted.
            if (DI_PC_PowerON.Enable) DI_PC_PowerON.OldValue = DI_PC_PowerON.Value;
        }
        /// <summary>
        /// Every assignment depends only on FactoryParaList fields and E0909.Section, so calling
        /// this again after those settings change brings the flags back in line. Each branch pair
        /// sets a point both ways, except where noted below. After this, call InitDIOldValue so the
        /// newly enabled inputs get their OldValue baseline.
        /// </summary>
        private void IOEnable_Version()
        {
            //==================================================切刀模块============================
            DI_Head_Knife_UPPos.Enable = true;
            DI_Head_Knife_DownPos.Enable = true;
            // PunchExit switches both punch hole position inputs together. The same flag switches
            // the punch and pole motor outputs further down.
            if (FactoryParaList.PunchExit)
            {
                DI_Head_PuncheHole_UPPos.Enable = true;
                DI_Head_PuncheHole_DownPos.Enable = true;
            }
            else
            {
                DI_Head_PuncheHole_UPPos.Enable = false;
                DI_Head_PuncheHole_DownPos.Enable = false;
            }
            // Only ShuangLun and DieLun enable the grinding wheel back position input. Any other
            // GrandType, GeBo included, disables it.
            if (FactoryParaList.GrandWheelType == GrandType.ShuangLun || FactoryParaList.GrandWheelType == GrandType.DieLun) DI_Head_GrindingwheelBackPos.Enable = true;
            else DI_Head_GrindingwheelBackPos.Enable = false;
            if (FactoryParaList.IsHaveCoolKnife) DI_Head_CoolKnifeBackPos.Enable = true;
            else DI_Head_CoolKnifeBackPos.Enable = false;
            // This input needs both flags. Example: PlatenExit true and
            // IsHave_DI_Head_ClothPress_UPPos false leaves this input disabled, while
            // DO_Head_Platen_Down below is still enabled, because that output checks PlatenExit
            // alone.
            if (FactoryParaList.PlatenExit && FactoryParaList.IsHave_DI_Head_ClothPress_UPPos) DI_Head_ClothPress_UPPos.Enable = true;
            else  DI_Head_ClothPress_UPPos.Enable = false;
            DI_Head_PunchedPoleMotorFault.Enable = true;
            DI_Head_GrindingwheelMotorFault.Enable = true;

            //==================================================机器模块============================
            DI_YPlatform_XPDirectionBtn.Enable = true;
            DI_YPlatform_XNDirectionBtn.Enable = true;
            DI_YPlatform_YPDirectionBtn.Enable = true;
            DI_YPlatform_YNDirectionBtn.Enable = true;
            
            DI_YPlatform_StartBtn.Enable = true;
            // All eight inputs in this branch flip together on one flag. The cut, high-speed and
            // cancel button lamps further down follow the same TouchScreenExit test.
            if (!FactoryParaList.TouchScreenExit)//本机的属性是和触摸屏冲突的，所以是否存在触摸屏，如果不存在这些输入就是有效的
            {
                DI_YPlatform_CutSet.Enable = true;
                DI_YPlatform_CodeNumFirBit.Enable = true;
                DI_YPlatform_CodeNumSecBit.Enable = true;
                DI_YPlatform_CodeNumThrBit.Enable = true;
                DI_YPlatform_CodeNumFourBit.Enable = true;
                DI_YPlatform_HandBtn.Enable = true;
                DI_YPlatform_TransformBtn.Enable = true;
                DI_YPlatform_CancelBtn.Enable = true;
            }
            else
            {
                DI_YPlatform_CutSet.Enable = false;
                DI_YPlatform_CodeNumFirBit.Enable = false;
                DI_YPlatform_CodeNumSecBit.Enable = false;
                DI_YPlatform_CodeNumThrBit.Enable = false;
                DI_YPlatform_CodeNumFourBit.Enable = false;
                DI_YPlatform_HandBtn.Enable = false;
                DI_YPlatform_TransformBtn.Enable = false;
                DI_YPlatform_CancelBtn.Enable = false;
            }
            if (FactoryParaList.PreventImpactExit)
            {
                DI_YPlatform_PreventImpactBtn.Enable = true;
                DI_YPlatform_PreventImpactBtn_2.Enable = true;
            }
            else
            {
                DI_YPlatform_PreventImpactBtn.Enable = false;
                DI_YPlatform_PreventImpactBtn_2.Enable = false;
            }

            

            // Example: WheelCtrl with a non-ChiLun position mode and no belt feed enables five
            // inputs (MoveCW, MoveCCW, MoveStop, Size, Fault) and disables four (ORG, StopPos,
            // both foot buttons).
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.WheelCtrl)
            {
                if(FactoryParaList.CBeltPosMode == CBeltPosModeEnum.ChiLun)
                {
                    DI_CBelt_ORGBtn.Enable = true;
                    DI_CBelt_StopPos.Enable = true;
                }
                else
                {
                    DI_CBelt_ORGBtn.Enable = false;
                    DI_CBelt_StopPos.Enable = false;
                }
                DI_CBelt_MoveCWBtn.Enable = true;
                DI_CBelt_MoveCCWBtn.Enable = true;
                DI_CBelt_MoveStopBtn.Enable = true;
                DI_CBelt_SizeBtn.Enable = true;
                DI_CBelt_Fault.Enable = true;
                if (FactoryParaList.IsHave_CbeltFeed)
                {
                    DI_CBelt_FootBtnSlow.Enable = true;
                    DI_CBelt_FootBtnFast.Enable = true;
                }
                else
                {
                    DI_CBelt_FootBtnSlow.Enable = false;
                    DI_CBelt_FootBtnFast.Enable = false;
                }
            }
            else
            {
                // Any control style other than WheelCtrl disables all nine belt inputs, regardless
                // of position mode or belt feed.
                DI_CBelt_MoveCWBtn.Enable = false;
                DI_CBelt_MoveCCWBtn.Enable = false;
                DI_CBelt_MoveStopBtn.Enable = false;
                DI_CBelt_ORGBtn.Enable = false;
                DI_CBelt_SizeBtn.Enable = false;
                DI_CBelt_StopPos.Enable = false;
                DI_CBelt_FootBtnSlow.Enable = false;
                DI_CBelt_FootBtnFast.Enable = false;
                DI_CBelt_Fault.Enable = false;
            }

            // Communication is the only vacuum style tested here. Every other style, Level8
            // included, enables both vacuum inputs.
            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                DI_Vaccum_Fault.Enable = false;
                DI_Vacuum_MoveNomal.Enable = false;
            }
            else
            {
                DI_Vaccum_Fault.Enable = true;
                DI_Vacuum_MoveNomal.Enable = true;
            }
            // With a tidy table, the fault input is always enabled and the foot buttons follow
            // IsHave_TidyTableFeed. The six button inputs depend on TidyCtrlType.
            if (FactoryParaList.TidyTableExit)
            {
                // Only these two TidyCtrlType values are matched. For any other value, none of the
                // six button inputs is assigned, so each keeps the Enable it already had.
                if (FactoryParaList.TidyCtrlType == TidyTableCtrl.MoveStopSyn)
                {
                    DI_TidyTable_SynMoveBtn.Enable = true;
                    DI_TidyTable_MoveCW.Enable = true;
                    DI_TidyTable_MoveCCW.Enable = true;
                    DI_TidyTable_Stop.Enable = true;
                    DI_TidyTableType2_LianDongMoveBtn.Enable = false;
                    DI_TidyTableType2_DanDongMoveBtn.Enable = false;
                }
                else if (FactoryParaList.TidyCtrlType == TidyTableCtrl.LianDong_DanDong)
                {
                    DI_TidyTable_SynMoveBtn.Enable = false;
                    DI_TidyTable_MoveCW.Enable = false;
                    DI_TidyTable_MoveCCW.Enable = false;
                    DI_TidyTable_Stop.Enable = false;
                    DI_TidyTableType2_LianDongMoveBtn.Enable = true;
                    DI_TidyTableType2_DanDongMoveBtn.Enable = true;
                }
                
                if (FactoryParaList.IsHave_TidyTableFeed)
                {
                    DI_TidyTable_FootBtnSlow.Enable = true;
                    DI_TidyTable_FootBtnFast.Enable = true;
                }
                else
                {
                    DI_TidyTable_FootBtnSlow.Enable = false;
                    DI_TidyTable_FootBtnFast.Enable = false;
                }
                DI_TidyTable_Fault.Enable = true;
            }
            else
            {
                // Without a tidy table, all nine tidy inputs are disabled, including both Type2
                // buttons, whatever the control type.
                DI_TidyTable_SynMoveBtn.Enable = false;
                DI_TidyTable_MoveCW.Enable = false;
                DI_TidyTable_MoveCCW.Enable = false;
                DI_TidyTable_Stop.Enable = false;
                DI_TidyTable_FootBtnSlow.Enable = false;
                DI_TidyTable_FootBtnFast.Enable = false;
                DI_TidyTableType2_LianDongMoveBtn.Enable = false;
                DI_TidyTableType2_DanDongMoveBtn.Enable = false;
                DI_TidyTable_Fault.Enable = false;
            }

            // The feed table has no sub-options here: FeedTableExit alone switches all seven
            // inputs.
            if (FactoryParaList.FeedTableExit)
            {
                DI_FeedTable_SynMoveBtn.Enable = true;
                DI_FeedTable_MoveCW.Enable = true;
                DI_FeedTable_MoveCCW.Enable = true;
                DI_FeedTable_Stop.Enable = true;
                DI_FeedTable_FootBtnSlow.Enable = true;
                DI_FeedTable_FootBtnFast.Enable = true;
                DI_FeedTable_Fault.Enable = true;
            }
            else
            {
                DI_FeedTable_SynMoveBtn.Enable = false;
                DI_FeedTable_MoveCW.Enable = false;
                DI_FeedTable_MoveCCW.Enable = false;
                DI_FeedTable_Stop.Enable = false;
                DI_FeedTable_FootBtnSlow.Enable = false;
                DI_FeedTable_FootBtnFast.Enable = false;
                DI_FeedTable_Fault.Enable = false;
            }

            // Like the knife inputs, air pressure and PC power are enabled for every
            // configuration.
            DI_Machine_AirPresureNotEnough.Enable = true;
            
            DI_PC_PowerON.Enable = true;




            //==================================================切刀模块============================
            DO_Head_Knife_Down.Enable = true;
            if (FactoryParaList.PunchExit)
            {
                DO_Head_PuncheHole_Down.Enable = true;
                DO_Head_PoleMotorMove.Enable = true;
            }
            else
            {
                DO_Head_PuncheHole_Down.Enable = false;
                DO_Head_PoleMotorMove.Enable = false;
            }
            if (FactoryParaList.PlatenExit) DO_Head_Platen_Down.Enable = true;
            else DO_Head_Platen_Down.Enable = false;
            // DieLun and ShuangLun both enable Grind and GrindingwheelMove. DieLun leaves MoveBack
            // and Grind_Lock as they were, while ShuangLun sets both false. GeBo enables only
            // Grind_Lock. A value matching none of the three assigns none of these four outputs.
            // No branch here sets MoveBack to true.
            if (FactoryParaList.GrandWheelType == GrandType.DieLun)
            {
                DO_Head_Grind.Enable = true;
                DO_Head_GrindingwheelMove.Enable = true;
            }
            else if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)
            {
                DO_Head_Grind.Enable = true;
                DO_Head_GrindingwheelMove.Enable = true;
                DO_Head_GrindingwheelMoveBack.Enable = false;
                DO_Head_Grind_Lock.Enable = false;
            }
            else if (FactoryParaList.GrandWheelType == GrandType.GeBo)
            {
                DO_Head_Grind.Enable = false;
                DO_Head_GrindingwheelMove.Enable = false;
                DO_Head_GrindingwheelMoveBack.Enable = false;
                DO_Head_Grind_Lock.Enable = true;
            }
            // The lock platen output and the buzzer each follow their own flag, independent of
            // PlatenExit and the other settings.
            if (FactoryParaList.LockPlatenExit) DO_Head_LockPlaten.Enable = true;
            else DO_Head_LockPlaten.Enable = false;

            if (FactoryParaList.BuzzerExit) DO_Other_Buzzer.Enable = true;
            else DO_Other_Buzzer.Enable = false;

            // Only these two cool-knife outputs are checked for null before use. A null field is
            // skipped in both branches, so this block runs without error when they are absent.
            if (FactoryParaList.IsHaveCoolKnife)
            {
                if (DO_CoolKnife_Forward != null) DO_CoolKnife_Forward.Enable = true;
                if (DO_CoolKnife_Pen != null) DO_CoolKnife_Pen.Enable = true;
            }
            else
            {
                if (DO_CoolKnife_Forward != null) DO_CoolKnife_Forward.Enable = false;
                if (DO_CoolKnife_Pen != null) DO_CoolKnife_Pen.Enable = false;
            }
            //==================================================机器模块============================
            if (FactoryParaList.TricolouredLightExit)
            {
                DO_Other_TricolouredLight_Red.Enable = true;
                DO_Other_TricolouredLight_Green.Enable = true;
                DO_Other_TricolouredLight_Yellow.Enable = true;
            }
            else
            {
                DO_Other_TricolouredLight_Red.Enable = false;
                DO_Other_TricolouredLight_Green.Enable = false;
                DO_Other_TricolouredLight_Yellow.Enable = false;
            }
            
            // The start button lamp is always enabled. The other three button lamps match the
            // touch screen rule used for the inputs.
            DO_YPlatform_StartBtnLamp.Enable = true;
            if (!FactoryParaList.TouchScreenExit)
            {
                DO_YPlatform_CutBtnLamp.Enable = true;
                DO_YPlatform_HighSpeedBtnLamp.Enable = true;
                DO_YPlatform_CancleBtnLamp.Enable = true;
            }
            else
            {
                DO_YPlatform_CutBtnLamp.Enable = false;
                DO_YPlatform_HighSpeedBtnLamp.Enable = false;
                DO_YPlatform_CancleBtnLamp.Enable = false;
            }
            // Belt outputs follow the same WheelCtrl test as the belt inputs. The origin lamp
            // additionally needs ChiLun, matching DI_CBelt_ORGBtn. Foot button feed has no output
            // counterpart here, so all eight outputs are on or off together, except the origin
            // lamp.
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.WheelCtrl)
            {
                if(FactoryParaList.CBeltPosMode == CBeltPosModeEnum.ChiLun)DO_CBelt_OrgBtnLamp.Enable = true;
                else DO_CBelt_OrgBtnLamp.Enable = false;
                DO_CBelt_SizeBtnLamp.Enable = true;
                DO_CBelt_MoveCWLamp.Enable = true;
                DO_CBelt_MoveCCWLamp.Enable = true;
                DO_CBelt_StopBtnLamp.Enable = true;
                DO_CBelt_MoveCW.Enable = true;
                DO_CBelt_MoveCCW.Enable = true;
                DO_CBelt_MoveFast.Enable = true;
            }
            else
            {
                DO_CBelt_OrgBtnLamp.Enable = false;
                DO_CBelt_SizeBtnLamp.Enable = false;
                DO_CBelt_MoveCWLamp.Enable = false;
                DO_CBelt_MoveCCWLamp.Enable = false;
                DO_CBelt_StopBtnLamp.Enable = false;
                DO_CBelt_MoveCW.Enable = false;
                DO_CBelt_MoveCCW.Enable = false;
                DO_CBelt_MoveFast.Enable = false;
            }
            // UpPlasic does not depend on belt control style. It can be enabled even when every
            // other belt output is disabled.
            if (FactoryParaList.IsHaveUpPlasic) DO_CBelt_UpPlasic.Enable = true;
            else DO_CBelt_UpPlasic.Enable = false;

            // With a tidy table, the three motion outputs are always enabled, and only the lamps
            // depend on TidyCtrlType. As with the inputs, an unmatched type leaves all five lamps
            // unchanged.
            if (FactoryParaList.TidyTableExit)
            {
                DO_TidyTable_MoveCW.Enable = true;
                DO_TidyTable_MoveCCW.Enable = true;
                DO_TidyTable_MoveFast.Enable = true;
                if (FactoryParaList.TidyCtrlType == TidyTableCtrl.MoveStopSyn)
                {
                    DO_TidyTable_MoveBackLamp.Enable = true;
                    DO_TidyTable_MoveLamp.Enable = true;
                    DO_TidyTable_StopBtnLamp.Enable = true;
                    DO_TidyTableType2_LianDongBtnLamp.Enable = false;
                    DO_TidyTableType2_DanDongBtnLamp.Enable = false;
                }
                else if (FactoryParaList.TidyCtrlType == TidyTableCtrl.LianDong_DanDong)
                {
                    DO_TidyTable_MoveBackLamp.Enable = false;
                    DO_TidyTable_MoveLamp.Enable = false;
                    DO_TidyTable_StopBtnLamp.Enable = false;
                    DO_TidyTableType2_LianDongBtnLamp.Enable = true;
                    DO_TidyTableType2_DanDongBtnLamp.Enable = true;
                }
            }
            else
            {
                DO_TidyTable_MoveCW.Enable = false;
                DO_TidyTable_MoveCCW.Enable = false;
                DO_TidyTable_MoveFast.Enable = false;
                DO_TidyTable_MoveBackLamp.Enable = false;
                DO_TidyTable_MoveLamp.Enable = false;
                DO_TidyTable_StopBtnLamp.Enable = false;
                DO_TidyTableType2_LianDongBtnLamp.Enable = false;
                DO_TidyTableType2_DanDongBtnLamp.Enable = false;
            }

            // All six feed table outputs follow FeedTableExit, mirroring the feed table inputs.
            if (FactoryParaList.FeedTableExit)
            {
                DO_FeedTable_MoveCW.Enable = true;
                DO_FeedTable_MoveCCW.Enable = true;
                DO_FeedTable_MoveFast.Enable = true;
                DO_FeedTable_MoveBackLamp.Enable = true;
                DO_FeedTable_MoveLamp.Enable = true;
                DO_FeedTable_StopBtnLamp.Enable = true;
            }
            else
            {
                DO_FeedTable_MoveCW.Enable = false;
                DO_FeedTable_MoveCCW.Enable = false;
                DO_FeedTable_MoveFast.Enable = false;
                DO_FeedTable_MoveBackLamp.Enable = false;
                DO_FeedTable_MoveLamp.Enable = false;
                DO_FeedTable_StopBtnLamp.Enable = false;
            }
            
            // On E0909 this single intake valve is disabled even if IsHave_JinQiFa is true. The
            // numbered valves 1 to 9 set at the end of this method apply to that version instead.
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909) DO_Vacuum_IntakeValve.Enable = false;
            else
            { 
                if (FactoryParaList.IsHave_JinQiFa) DO_Vacuum_IntakeValve.Enable = true;
                else DO_Vacuum_IntakeValve.Enable = false;
            }
            // Example: a style that is neither Communication nor Level8 enables VacuumMove,
            // PreSet, FirstBit and SecBit, and disables ThirdBit. Level8 enables all five, and
            // Communication disables all five.
            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                DO_Vacuum_VacuumMove.Enable = false;
                DO_Vacuum_VacuumPreSet.Enable = false;
                DO_Vacuum_VacuumFirstBit.Enable = false;
                DO_Vacuum_VacuumSecBit.Enable = false;
                DO_Vacuum_VacuumThirdBit.Enable = false;
            }
            else
            {
                DO_Vacuum_VacuumMove.Enable = true;
                DO_Vacuum_VacuumPreSet.Enable = true;
                DO_Vacuum_VacuumFirstBit.Enable = true;
                DO_Vacuum_VacuumSecBit.Enable = true;
                if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level8)
                {
                    DO_Vacuum_VacuumThirdBit.Enable = true;
                }
                else DO_Vacuum_VacuumThirdBit.Enable = false;
            }



            // The PC power button lamp is enabled in every configuration.
            DO_PC_PowerBtnLamp.Enable = true;

            // Valve n and area lamp n are enabled exactly when Section is at least n. Example:
            // Section 4 enables valves 1 to 4 and lamps 1 to 4, and disables 5 to 9. Section 0 or
            // below disables all eighteen, and any value above 9 enables all nine pairs.
            if (FactoryParaList.MachineSystemVersion == SystemVersion.E0909)
            {
                if (E0909.Section >= (1))
                    DO_Vacuum_IntakeValve_1.Enable = true;
                else
                    DO_Vacuum_IntakeValve_1.Enable = false;

                if (E0909.Section >= (2))
                    DO_Vacuum_IntakeValve_2.Enable = true;
                else
                    DO_Vacuum_IntakeValve_2.Enable = false;

                if (E0909.Section >= (3))
                    DO_Vacuum_IntakeValve_3.Enable = true;
                else
                    DO_Vacuum_IntakeValve_3.Enable = false;

                if (E0909.Section >= (4))
                    DO_Vacuum_IntakeValve_4.Enable = true;
                else
                    DO_Vacuum_IntakeValve_4.Enable = false;

                if (E0909.Section >= (5))
                    DO_Vacuum_IntakeValve_5.Enable = true;
                else
                    DO_Vacuum_IntakeValve_5.Enable = false;

                if (E0909.Section >= (6))
                    DO_Vacuum_IntakeValve_6.Enable = true;
                else
                    DO_Vacuum_IntakeValve_6.Enable = false;

                if (E0909.Section >= (7))
                    DO_Vacuum_IntakeValve_7.Enable = true;
                else
                    DO_Vacuum_IntakeValve_7.Enable = false;

                if (E0909.Section >= (8))
                    DO_Vacuum_IntakeValve_8.Enable = true;
                else
                    DO_Vacuum_IntakeValve_8.Enable = false;

                if (E0909.Section >= (9))
                    DO_Vacuum_IntakeValve_9.Enable = true;
                else
                    DO_Vacuum_IntakeValve_9.Enable = false;

                // The lamps use the same thresholds as the valves, so on E0909 lamp k is always
                // enabled exactly when valve k is.
                if (E0909.Section >= (1))
                    DO_Vacuum_AreaLamp_1.Enable = true;
                else
                    DO_Vacuum_AreaLamp_1.Enable = false;

                if (E0909.Section >= (2))
                    DO_Vacuum_AreaLamp_2.Enable = true;
                else
                    DO_Vacuum_AreaLamp_2.Enable = false;

                if (E0909.Section >= (3))
                    DO_Vacuum_AreaLamp_3.Enable = true;
                else
                    DO_Vacuum_AreaLamp_3.Enable = false;

                if (E0909.Section >= (4))
                    DO_Vacuum_AreaLamp_4.Enable = true;
                else
                    DO_Vacuum_AreaLamp_4.Enable = false;

                if (E0909.Section >= (5))
                    DO_Vacuum_AreaLamp_5.Enable = true;
                else
                    DO_Vacuum_AreaLamp_5.Enable = false;

                if (E0909.Section >= (6))
                    DO_Vacuum_AreaLamp_6.Enable = true;
                else
                    DO_Vacuum_AreaLamp_6.Enable = false;

                if (E0909.Section >= (7))
                    DO_Vacuum_AreaLamp_7.Enable = true;
                else
                    DO_Vacuum_AreaLamp_7.Enable = false;

                if (E0909.Section >= (8))
                    DO_Vacuum_AreaLamp_8.Enable = true;
                else
                    DO_Vacuum_AreaLamp_8.Enable = false;

                if (E0909.Section >= (9))
                    DO_Vacuum_AreaLamp_9.Enable = true;
                else
                    DO_Vacuum_AreaLamp_9.Enable = false;
            }
            else
            {
                // Any other system version disables all nine numbered valves and all nine area
                // lamps, whatever E0909.Section holds.
                DO_Vacuum_IntakeValve_1.Enable = false;
                DO_Vacuum_IntakeValve_2.Enable = false;
                DO_Vacuum_IntakeValve_3.Enable = false;
                DO_Vacuum_IntakeValve_4.Enable = false;
                DO_Vacuum_IntakeValve_5.Enable = false;
                DO_Vacuum_IntakeValve_6.Enable = false;
                DO_Vacuum_IntakeValve_7.Enable = false;
                DO_Vacuum_IntakeValve_8.Enable = false;
                DO_Vacuum_IntakeValve_9.Enable = false;
                DO_Vacuum_AreaLamp_1.Enable = false;
                DO_Vacuum_AreaLamp_2.Enable = false;
                DO_Vacuum_AreaLamp_3.Enable = false;
                DO_Vacuum_AreaLamp_4.Enable = false;
                DO_Vacuum_AreaLamp_5.Enable = false;
                DO_Vacuum_AreaLamp_6.Enable = false;
                DO_Vacuum_AreaLamp_7.Enable = false;
                DO_Vacuum_AreaLamp_8.Enable = false;
                DO_Vacuum_AreaLamp_9.Enable = false;
            }
        }
    }
}
