/*
 * Saves the machine's digital I/O point assignments to a file by copying properties from each
 * point's Instance into one local MemIniFile and then saving it once. Each input point writes
 * Name, Device, Channel and ActiveLogic under section "DI", and each output point writes Name,
 * Device and Channel under section "DO". Device values pass through the form's setDevice before
 * they are written, while the other values are written as read. Writeio is one part of the
 * HardWareSet form class, and the target path comes from its Path_IOCard field, so that field must
 * hold a usable path before the method runs.
 */
using System.Text;
using System.Windows.Forms;
using config;
using CutControl;
using log4net;


namespace CutControl
{
    public partial class HardWareSet : System.Windows.Forms.Form
    {

        #region IO点位配置
        /// <summary>
        /// Takes no arguments and returns nothing. Its input is the state of the point objects at
        /// the moment of the call, and its output is the file written by SaveToFile at the end. The
        /// #region blocks inside only group lines in the editor and do nothing at run time. A
        /// point's region therefore does not decide which INI section it lands in; only the first
        /// argument of WriteValue does that.
        /// </summary>
        private void Writeio()
        {
            // A new MemIniFile is created on every call and held only in this local, so this
            // object carries nothing over from an earlier call to Writeio. Every entry reaches
            // SaveToFile through this one instance, so each WriteValue below has to target
            // mem_iniFile and not a separate object.
            MemIniFile mem_iniFile = new MemIniFile();

            #region 输入IO

            #region 裁刀系统
            // Keys follow one pattern: the point's identifier, an underscore, then the property
            // name. Traced for this point, the section is "DI", the key is
            // "DI_Head_Knife_UPPos_Name", and the value comes from
            // DI_Head_Knife_UPPos.Instance.Name. Any code that reads these entries back has to use
            // the same section and key text. If a point type is renamed, keep its key strings as
            // they are, or its values will be stored under a new key.
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_UPPos_Name", DI_Head_Knife_UPPos.Instance.Name);
            // Device is the only property changed before storage. It is passed to setDevice, and
            // the return value is what gets saved. Every Device key in both sections goes through
            // setDevice, so changing that method changes all of those saved values at once.
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_UPPos_Device", setDevice(DI_Head_Knife_UPPos.Instance.Device));
            // Channel is written exactly as the instance holds it. This method does no range or
            // duplicate check, so zero, an out-of-range number, or two points sharing the same
            // Device and Channel are all saved without complaint.
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_UPPos_Channel", DI_Head_Knife_UPPos.Instance.Channel);
            // ActiveLogic is written only for input points. The output points in the "DO" section
            // below write Name, Device and Channel and no ActiveLogic key, so a reader of "DO"
            // entries should not expect one.
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_UPPos_ActiveLogic", DI_Head_Knife_UPPos.Instance.ActiveLogic);

            // Each input block is four consecutive calls for one point. Adding an input means
            // copying all four lines and putting the new identifier in each key string. A
            // forgotten line is not flagged here; its key is simply not written.
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_DownPos_Name", DI_Head_Knife_DownPos.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_DownPos_Device", setDevice(DI_Head_Knife_DownPos.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_DownPos_Channel", DI_Head_Knife_DownPos.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_Knife_DownPos_ActiveLogic", DI_Head_Knife_DownPos.Instance.ActiveLogic);

            // The punch-hole up and down positions are stored as two separate points, each with
            // its own Device and Channel. Nothing in this method ties them together or checks that
            // they differ.
            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_UPPos_Name", DI_Head_PuncheHole_UPPos.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_UPPos_Device", setDevice(DI_Head_PuncheHole_UPPos.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_UPPos_Channel", DI_Head_PuncheHole_UPPos.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_UPPos_ActiveLogic", DI_Head_PuncheHole_UPPos.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_DownPos_Name", DI_Head_PuncheHole_DownPos.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_DownPos_UPPos_Device", setDevice(DI_Head_PuncheHole_DownPos.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_DownPos_Channel", DI_Head_PuncheHole_DownPos.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_PuncheHole_DownPos_ActiveLogic", DI_Head_PuncheHole_DownPos.Instance.ActiveLogic);

            // The cutting-head inputs (region 裁刀系统) continue with back positions and motor faults.
            // They still land in section "DI", because the section argument is the literal "DI"
            // for every input call, whatever region the line sits in.
            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelBackPos_Name", DI_Head_GrindingwheelBackPos.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelBackPos_Device", setDevice(DI_Head_GrindingwheelBackPos.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelBackPos_Channel", DI_Head_GrindingwheelBackPos.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelBackPos_ActiveLogic", DI_Head_GrindingwheelBackPos.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_Head_CoolKnifeBackPos_Name", DI_Head_CoolKnifeBackPos.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_CoolKnifeBackPos_Device", setDevice(DI_Head_CoolKnifeBackPos.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_CoolKnifeBackPos_Channel", DI_Head_CoolKnifeBackPos.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_CoolKnifeBackPos_ActiveLogic", DI_Head_CoolKnifeBackPos.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_Head_ClothPress_UPPos_Name", DI_Head_ClothPress_UPPos.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_ClothPress_UPPos_Device", setDevice(DI_Head_ClothPress_UPPos.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_ClothPress_UPPos_Channel", DI_Head_ClothPress_UPPos.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_ClothPress_UPPos_ActiveLogic", DI_Head_ClothPress_UPPos.Instance.ActiveLogic);

            // Fault inputs such as this motor fault are stored exactly like position inputs. The
            // saved file has no marker that says which points are faults, so that distinction
            // exists only in the key text.
            mem_iniFile.WriteValue("DI", "DI_Head_PunchedPoleMotorFault_Name", DI_Head_PunchedPoleMotorFault.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_PunchedPoleMotorFault_Device", setDevice(DI_Head_PunchedPoleMotorFault.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_PunchedPoleMotorFault_Channel", DI_Head_PunchedPoleMotorFault.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_PunchedPoleMotorFault_ActiveLogic", DI_Head_PunchedPoleMotorFault.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelMotorFault_Name", DI_Head_GrindingwheelMotorFault.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelMotorFault_Device", setDevice(DI_Head_GrindingwheelMotorFault.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelMotorFault_Channel", DI_Head_GrindingwheelMotorFault.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Head_GrindingwheelMotorFault_ActiveLogic", DI_Head_GrindingwheelMotorFault.Instance.ActiveLogic);

            #endregion 裁刀系统

            #region 操作平台
            // Operation platform inputs (region 操作平台) start here. They share the "DI" section with
            // the cutting-head inputs, and only the "DI_YPlatform_" prefix in each key keeps them
            // apart in the file.
            mem_iniFile.WriteValue("DI", "DI_YPlatform_StartBtn_Name", DI_YPlatform_StartBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_StartBtn_Device", setDevice(DI_YPlatform_StartBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_StartBtn_Channel", DI_YPlatform_StartBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_StartBtn_ActiveLogic", DI_YPlatform_StartBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_CutSet_Name", DI_YPlatform_CutSet.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CutSet_Device", setDevice(DI_YPlatform_CutSet.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CutSet_Channel", DI_YPlatform_CutSet.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CutSet_ActiveLogic", DI_YPlatform_CutSet.Instance.ActiveLogic);

            // The four direction buttons XP, XN, YP and YN each get their own four keys. Keys
            // differ only in the two letters after "DI_YPlatform_", for example
            // "DI_YPlatform_XPDirectionBtn_Channel" versus "DI_YPlatform_XNDirectionBtn_Channel".
            // A slip in those letters would write one point's value under another point's key, and
            // nothing here would report it.
            mem_iniFile.WriteValue("DI", "DI_YPlatform_XPDirectionBtn_Name", DI_YPlatform_XPDirectionBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_XPDirectionBtn_Device", setDevice(DI_YPlatform_XPDirectionBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_XPDirectionBtn_Channel", DI_YPlatform_XPDirectionBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_XPDirectionBtn_ActiveLogic", DI_YPlatform_XPDirectionBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_XNDirectionBtn_Name", DI_YPlatform_XNDirectionBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_XNDirectionBtn_Device", setDevice(DI_YPlatform_XNDirectionBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_XNDirectionBtn_Channel", DI_YPlatform_XNDirectionBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_XNDirectionBtn_ActiveLogic", DI_YPlatform_XNDirectionBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_YPDirectionBtn_Name", DI_YPlatform_YPDirectionBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_YPDirectionBtn_Device", setDevice(DI_YPlatform_YPDirectionBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_YPDirectionBtn_Channel", DI_YPlatform_YPDirectionBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_YPDirectionBtn_ActiveLogic", DI_YPlatform_YPDirectionBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_YNDirectionBtn_Name", DI_YPlatform_YNDirectionBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_YNDirectionBtn_Device", setDevice(DI_YPlatform_YNDirectionBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_YNDirectionBtn_Channel", DI_YPlatform_YNDirectionBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_YNDirectionBtn_ActiveLogic", DI_YPlatform_YNDirectionBtn.Instance.ActiveLogic);

            // The four CodeNum inputs (FirBit, SecBit, ThrBit and FourBit) are saved one by one as
            // independent points. This method does not combine them into one value or check them
            // against each other. It only records each one's Name, Device, Channel and
            // ActiveLogic.
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFirBit_Name", DI_YPlatform_CodeNumFirBit.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFirBit_Device", setDevice(DI_YPlatform_CodeNumFirBit.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFirBit_Channel", DI_YPlatform_CodeNumFirBit.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFirBit_ActiveLogic", DI_YPlatform_CodeNumFirBit.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumSecBit_Name", DI_YPlatform_CodeNumSecBit.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumSecBit_Device", setDevice(DI_YPlatform_CodeNumSecBit.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumSecBit_Channel", DI_YPlatform_CodeNumSecBit.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumSecBit_ActiveLogic", DI_YPlatform_CodeNumSecBit.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumThrBit_Name", DI_YPlatform_CodeNumThrBit.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumThrBit_Device", setDevice(DI_YPlatform_CodeNumThrBit.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumThrBit_Channel", DI_YPlatform_CodeNumThrBit.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumThrBit_ActiveLogic", DI_YPlatform_CodeNumThrBit.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFourBit_Name", DI_YPlatform_CodeNumFourBit.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFourBit_Device", setDevice(DI_YPlatform_CodeNumFourBit.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFourBit_Channel", DI_YPlatform_CodeNumFourBit.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CodeNumFourBit_ActiveLogic", DI_YPlatform_CodeNumFourBit.Instance.ActiveLogic);

            // The hand, transform and cancel button inputs follow the same four-key layout, and
            // each is read from its own Instance.
            mem_iniFile.WriteValue("DI", "DI_YPlatform_HandBtn_Name", DI_YPlatform_HandBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_HandBtn_Device", setDevice(DI_YPlatform_HandBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_HandBtn_Channel", DI_YPlatform_HandBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_HandBtn_ActiveLogic", DI_YPlatform_HandBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_TransformBtn_Name", DI_YPlatform_TransformBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_TransformBtn_Device", setDevice(DI_YPlatform_TransformBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_TransformBtn_Channel", DI_YPlatform_TransformBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_TransformBtn_ActiveLogic", DI_YPlatform_TransformBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_CancelBtn_Name", DI_YPlatform_CancelBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CancelBtn_Device", setDevice(DI_YPlatform_CancelBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CancelBtn_Channel", DI_YPlatform_CancelBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_CancelBtn_ActiveLogic", DI_YPlatform_CancelBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_Name", DI_YPlatform_PreventImpactBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_Device", setDevice(DI_YPlatform_PreventImpactBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_Channel", DI_YPlatform_PreventImpactBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_ActiveLogic", DI_YPlatform_PreventImpactBtn.Instance.ActiveLogic);

            // The "_2" suffix is part of the identifier, so "DI_YPlatform_PreventImpactBtn_2_Name"
            // and "DI_YPlatform_PreventImpactBtn_Name" are different keys. Both points are saved,
            // each from its own Instance.
            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_2_Name", DI_YPlatform_PreventImpactBtn_2.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_2_Device", setDevice(DI_YPlatform_PreventImpactBtn_2.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_2_Channel", DI_YPlatform_PreventImpactBtn_2.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_YPlatform_PreventImpactBtn_2_ActiveLogic", DI_YPlatform_PreventImpactBtn_2.Instance.ActiveLogic);

            #endregion 操作平台

            #region 皮带机
            // Belt conveyor inputs (region 皮带机) begin here. The CW move button, the CCW move
            // button and the stop button after them are three separate points, each with its own
            // Device and Channel entry.
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCWBtn_Name", DI_CBelt_MoveCWBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCWBtn_Device", setDevice(DI_CBelt_MoveCWBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCWBtn_Channel", DI_CBelt_MoveCWBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCWBtn_ActiveLogic", DI_CBelt_MoveCWBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCCWBtn_Name", DI_CBelt_MoveCCWBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCCWBtn_Device", setDevice(DI_CBelt_MoveCCWBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCCWBtn_Channel", DI_CBelt_MoveCCWBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveCCWBtn_ActiveLogic", DI_CBelt_MoveCCWBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveStopBtn_Name", DI_CBelt_MoveStopBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveStopBtn_Device", setDevice(DI_CBelt_MoveStopBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveStopBtn_Channel", DI_CBelt_MoveStopBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_MoveStopBtn_ActiveLogic", DI_CBelt_MoveStopBtn.Instance.ActiveLogic);

            // The ORG and Size buttons have lamp outputs with similar names further down
            // ("DO_CBelt_OrgBtnLamp" and "DO_CBelt_SizeBtnLamp"). The letter case differs
            // ("ORGBtn" versus "OrgBtnLamp"), so a search across both sections has to allow for
            // that. This method links no button to any lamp.
            mem_iniFile.WriteValue("DI", "DI_CBelt_ORGBtn_Name", DI_CBelt_ORGBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_ORGBtn_Device", setDevice(DI_CBelt_ORGBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_ORGBtn_Channel", DI_CBelt_ORGBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_ORGBtn_ActiveLogic", DI_CBelt_ORGBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_CBelt_SizeBtn_Name", DI_CBelt_SizeBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_SizeBtn_Device", setDevice(DI_CBelt_SizeBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_SizeBtn_Channel", DI_CBelt_SizeBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_SizeBtn_ActiveLogic", DI_CBelt_SizeBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_CBelt_StopPos_Name", DI_CBelt_StopPos.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_StopPos_Device", setDevice(DI_CBelt_StopPos.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_StopPos_Channel", DI_CBelt_StopPos.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_StopPos_ActiveLogic", DI_CBelt_StopPos.Instance.ActiveLogic);

            // The slow and fast foot buttons are stored as two independent inputs. Nothing here
            // requires them to use different channels.
            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnSlow_Name", DI_CBelt_FootBtnSlow.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnSlow_Device", setDevice(DI_CBelt_FootBtnSlow.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnSlow_Channel", DI_CBelt_FootBtnSlow.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnSlow_ActiveLogic", DI_CBelt_FootBtnSlow.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnFast_Name", DI_CBelt_FootBtnFast.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnFast_Device", setDevice(DI_CBelt_FootBtnFast.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnFast_Channel", DI_CBelt_FootBtnFast.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_FootBtnFast_ActiveLogic", DI_CBelt_FootBtnFast.Instance.ActiveLogic);

            // Traced for the belt fault point, four writes produce "DI_CBelt_Fault_Name",
            // "DI_CBelt_Fault_Device", "DI_CBelt_Fault_Channel" and "DI_CBelt_Fault_ActiveLogic"
            // in section "DI". The Device entry holds setDevice's return value rather than the raw
            // property.
            mem_iniFile.WriteValue("DI", "DI_CBelt_Fault_Name", DI_CBelt_Fault.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_CBelt_Fault_Device", setDevice(DI_CBelt_Fault.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_CBelt_Fault_Channel", DI_CBelt_Fault.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_CBelt_Fault_ActiveLogic", DI_CBelt_Fault.Instance.ActiveLogic);

            #endregion 皮带机

            #region 吸盘车
            // The suction cart region (吸盘车) has two input points. Each key copies its identifier
            // character for character, so keep these strings unchanged when editing nearby lines,
            // or the saved keys will move.
            mem_iniFile.WriteValue("DI", "DI_Vaccum_Fault_Name", DI_Vaccum_Fault.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Vaccum_Fault_Device", setDevice(DI_Vaccum_Fault.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Vaccum_Fault_Channel", DI_Vaccum_Fault.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Vaccum_Fault_ActiveLogic", DI_Vaccum_Fault.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_Vacuum_MoveNomal_Name", DI_Vacuum_MoveNomal.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Vacuum_MoveNomal_Device", setDevice(DI_Vacuum_MoveNomal.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Vacuum_MoveNomal_Channel", DI_Vacuum_MoveNomal.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Vacuum_MoveNomal_ActiveLogic", DI_Vacuum_MoveNomal.Instance.ActiveLogic);



            #endregion 吸盘车

            #region 理料桌
            // The sorting table inputs (region 理料桌) begin here. The first two blocks have no blank
            // line between them, but that spacing means nothing: blocks are told apart only by the
            // identifier inside each key string.
            mem_iniFile.WriteValue("DI", "DI_TidyTable_SynMoveBtn_Name", DI_TidyTable_SynMoveBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_SynMoveBtn_Device", setDevice(DI_TidyTable_SynMoveBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTable_SynMoveBtn_Channel", DI_TidyTable_SynMoveBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_SynMoveBtn_ActiveLogic", DI_TidyTable_SynMoveBtn.Instance.ActiveLogic);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCW_Name", DI_TidyTable_MoveCW.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCW_Device", setDevice(DI_TidyTable_MoveCW.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCW_Channel", DI_TidyTable_MoveCW.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCW_ActiveLogic", DI_TidyTable_MoveCW.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCCW_Name", DI_TidyTable_MoveCCW.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCCW_Device", setDevice(DI_TidyTable_MoveCCW.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCCW_Channel", DI_TidyTable_MoveCCW.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_MoveCCW_ActiveLogic", DI_TidyTable_MoveCCW.Instance.ActiveLogic);

            // This point is stored under "DI_TidyTable_Stop", with no "Btn" suffix, unlike
            // "DI_CBelt_MoveStopBtn". Keys are never normalised, so each key is exactly the
            // literal written on its line.
            mem_iniFile.WriteValue("DI", "DI_TidyTable_Stop_Name", DI_TidyTable_Stop.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_Stop_Device", setDevice(DI_TidyTable_Stop.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTable_Stop_Channel", DI_TidyTable_Stop.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_Stop_ActiveLogic", DI_TidyTable_Stop.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnSlow_Name", DI_TidyTable_FootBtnSlow.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnSlow_Device", setDevice(DI_TidyTable_FootBtnSlow.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnSlow_Channel", DI_TidyTable_FootBtnSlow.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnSlow_ActiveLogic", DI_TidyTable_FootBtnSlow.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnFast_Name", DI_TidyTable_FootBtnFast.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnFast_Device", setDevice(DI_TidyTable_FootBtnFast.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnFast_Channel", DI_TidyTable_FootBtnFast.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_FootBtnFast_ActiveLogic", DI_TidyTable_FootBtnFast.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_TidyTable_Fault_Name", DI_TidyTable_Fault.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_Fault_Device", setDevice(DI_TidyTable_Fault.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTable_Fault_Channel", DI_TidyTable_Fault.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTable_Fault_ActiveLogic", DI_TidyTable_Fault.Instance.ActiveLogic);

            // The Type2 lines sit in the same "DI" section as the plain TidyTable points, and the
            // "TidyTableType2" prefix keeps their keys apart from "DI_TidyTable_...". Both sets
            // are written on every call; nothing here chooses one set over the other.
            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_LianDongMoveBtn_Name", DI_TidyTableType2_LianDongMoveBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_LianDongMoveBtn_Device", setDevice(DI_TidyTableType2_LianDongMoveBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_LianDongMoveBtn_Channel", DI_TidyTableType2_LianDongMoveBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_LianDongMoveBtn_ActiveLogic", DI_TidyTableType2_LianDongMoveBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_DanDongMoveBtn_Name", DI_TidyTableType2_DanDongMoveBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_DanDongMoveBtn_Device", setDevice(DI_TidyTableType2_DanDongMoveBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_DanDongMoveBtn_Channel", DI_TidyTableType2_DanDongMoveBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_TidyTableType2_DanDongMoveBtn_ActiveLogic", DI_TidyTableType2_DanDongMoveBtn.Instance.ActiveLogic);
            #endregion 理料桌

            #region 送料桌
            // Feed table inputs (region 送料桌) repeat the sorting table set with "FeedTable" in
            // place of "TidyTable" in each key: SynMoveBtn, MoveCW, MoveCCW, Stop, the two foot
            // buttons, and Fault. There is no Type2 pair for this table.
            mem_iniFile.WriteValue("DI", "DI_FeedTable_SynMoveBtn_Name", DI_FeedTable_SynMoveBtn.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_SynMoveBtn_Device", setDevice(DI_FeedTable_SynMoveBtn.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_FeedTable_SynMoveBtn_Channel", DI_FeedTable_SynMoveBtn.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_SynMoveBtn_ActiveLogic", DI_FeedTable_SynMoveBtn.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCW_Name", DI_FeedTable_MoveCW.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCW_Device", setDevice(DI_FeedTable_MoveCW.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCW_Channel", DI_FeedTable_MoveCW.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCW_ActiveLogic", DI_FeedTable_MoveCW.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCCW_Name", DI_FeedTable_MoveCCW.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCCW_Device", setDevice(DI_FeedTable_MoveCCW.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCCW_Channel", DI_FeedTable_MoveCCW.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_MoveCCW_ActiveLogic", DI_FeedTable_MoveCCW.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_FeedTable_Stop_Name", DI_FeedTable_Stop.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_Stop_Device", setDevice(DI_FeedTable_Stop.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_FeedTable_Stop_Channel", DI_FeedTable_Stop.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_Stop_ActiveLogic", DI_FeedTable_Stop.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnSlow_Name", DI_FeedTable_FootBtnSlow.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnSlow_Device", setDevice(DI_FeedTable_FootBtnSlow.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnSlow_Channel", DI_FeedTable_FootBtnSlow.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnSlow_ActiveLogic", DI_FeedTable_FootBtnSlow.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnFast_Name", DI_FeedTable_FootBtnFast.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnFast_Device", setDevice(DI_FeedTable_FootBtnFast.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnFast_Channel", DI_FeedTable_FootBtnFast.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_FootBtnFast_ActiveLogic", DI_FeedTable_FootBtnFast.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_FeedTable_Fault_Name", DI_FeedTable_Fault.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_Fault_Device", setDevice(DI_FeedTable_Fault.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_FeedTable_Fault_Channel", DI_FeedTable_Fault.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_FeedTable_Fault_ActiveLogic", DI_FeedTable_Fault.Instance.ActiveLogic);
            #endregion 送料桌

            #region  其他
            // The last two inputs sit in region 其他 but are saved the same way, in section "DI"
            // with all four keys.
            mem_iniFile.WriteValue("DI", "DI_Machine_AirPresureNotEnough_Name", DI_Machine_AirPresureNotEnough.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_Machine_AirPresureNotEnough_Device", setDevice(DI_Machine_AirPresureNotEnough.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_Machine_AirPresureNotEnough_Channel", DI_Machine_AirPresureNotEnough.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_Machine_AirPresureNotEnough_ActiveLogic", DI_Machine_AirPresureNotEnough.Instance.ActiveLogic);

            mem_iniFile.WriteValue("DI", "DI_PC_PowerON_Name", DI_PC_PowerON.Instance.Name);
            mem_iniFile.WriteValue("DI", "DI_PC_PowerON_Device", setDevice(DI_PC_PowerON.Instance.Device));
            mem_iniFile.WriteValue("DI", "DI_PC_PowerON_Channel", DI_PC_PowerON.Instance.Channel);
            mem_iniFile.WriteValue("DI", "DI_PC_PowerON_ActiveLogic", DI_PC_PowerON.Instance.ActiveLogic);
            #endregion
            #endregion

            #region 输出IO

            // Output points begin here, and each one goes into section "DO" with three keys.
            // Traced for this point, the keys are "DO_Head_Knife_Down_Name",
            // "DO_Head_Knife_Down_Device" and "DO_Head_Knife_Down_Channel". Unlike the inputs, the
            // outputs have no #region subgroups. Their group shows only in the key prefix: Head,
            // YPlatform, CBelt, TidyTable, TidyTableType2, FeedTable, Vacuum, PC, Other or
            // CoolKnife.
            mem_iniFile.WriteValue("DO", "DO_Head_Knife_Down_Name", DO_Head_Knife_Down.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_Knife_Down_Device", setDevice(DO_Head_Knife_Down.Instance.Device));
            // The Channel write ends each output block. An output needs three lines, not the four
            // used for inputs, so a new output copied from an input block would add an ActiveLogic
            // key that no other "DO" entry has.
            mem_iniFile.WriteValue("DO", "DO_Head_Knife_Down_Channel", DO_Head_Knife_Down.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Head_PuncheHole_Down_Name", DO_Head_PuncheHole_Down.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_PuncheHole_Down_Device", setDevice(DO_Head_PuncheHole_Down.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_PuncheHole_Down_Channel", DO_Head_PuncheHole_Down.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Head_PoleMotorMove_Name", DO_Head_PoleMotorMove.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_PoleMotorMove_Device", setDevice(DO_Head_PoleMotorMove.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_PoleMotorMove_Channel", DO_Head_PoleMotorMove.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Head_Platen_Down_Name", DO_Head_Platen_Down.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_Platen_Down_Device", setDevice(DO_Head_Platen_Down.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_Platen_Down_Channel", DO_Head_Platen_Down.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Head_Grind_Name", DO_Head_Grind.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_Grind_Device", setDevice(DO_Head_Grind.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_Grind_Channel", DO_Head_Grind.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Head_GrindingwheelMove_Name", DO_Head_GrindingwheelMove.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_GrindingwheelMove_Device", setDevice(DO_Head_GrindingwheelMove.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_GrindingwheelMove_Channel", DO_Head_GrindingwheelMove.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Head_LockPlaten_Name", DO_Head_LockPlaten.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_LockPlaten_Device", setDevice(DO_Head_LockPlaten.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_LockPlaten_Channel", DO_Head_LockPlaten.Instance.Channel);

            // GrindingwheelMove and GrindingwheelMoveBack are two separate outputs saved
            // independently. This method does no check between them.
            mem_iniFile.WriteValue("DO", "DO_Head_GrindingwheelMoveBack_Name", DO_Head_GrindingwheelMoveBack.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_GrindingwheelMoveBack_Device", setDevice(DO_Head_GrindingwheelMoveBack.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_GrindingwheelMoveBack_Channel", DO_Head_GrindingwheelMoveBack.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Head_Grind_Lock_Name", DO_Head_Grind_Lock.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Head_Grind_Lock_Device", setDevice(DO_Head_Grind_Lock.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Head_Grind_Lock_Channel", DO_Head_Grind_Lock.Instance.Channel);


            // The platform lamp outputs use the "DO_YPlatform_" prefix and live in section "DO".
            // They cannot clash with the "DI_YPlatform_" input keys, because both the section and
            // the leading "DI"/"DO" of the key differ.
            mem_iniFile.WriteValue("DO", "DO_YPlatform_CutBtnLamp_Name", DO_YPlatform_CutBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_YPlatform_CutBtnLamp_Device", setDevice(DO_YPlatform_CutBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_YPlatform_CutBtnLamp_Channel", DO_YPlatform_CutBtnLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_YPlatform_StartBtnLamp_Name", DO_YPlatform_StartBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_YPlatform_StartBtnLamp_Device", setDevice(DO_YPlatform_StartBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_YPlatform_StartBtnLamp_Channel", DO_YPlatform_StartBtnLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_YPlatform_HighSpeedBtnLamp_Name", DO_YPlatform_HighSpeedBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_YPlatform_HighSpeedBtnLamp_Device", setDevice(DO_YPlatform_HighSpeedBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_YPlatform_HighSpeedBtnLamp_Channel", DO_YPlatform_HighSpeedBtnLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_YPlatform_CancleBtnLamp_Name", DO_YPlatform_CancleBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_YPlatform_CancleBtnLamp_Device", setDevice(DO_YPlatform_CancleBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_YPlatform_CancleBtnLamp_Channel", DO_YPlatform_CancleBtnLamp.Instance.Channel);


            // Belt lamp outputs come first, and from the MoveCW block onward come the other belt
            // outputs. All of them share the "DO_CBelt_" prefix and differ only in the rest of the
            // identifier.
            mem_iniFile.WriteValue("DO", "DO_CBelt_OrgBtnLamp_Name", DO_CBelt_OrgBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_OrgBtnLamp_Device", setDevice(DO_CBelt_OrgBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_OrgBtnLamp_Channel", DO_CBelt_OrgBtnLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_CBelt_SizeBtnLamp_Name", DO_CBelt_SizeBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_SizeBtnLamp_Device", setDevice(DO_CBelt_SizeBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_SizeBtnLamp_Channel", DO_CBelt_SizeBtnLamp.Instance.Channel);


            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCWLamp_Name", DO_CBelt_MoveCWLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCWLamp_Device", setDevice(DO_CBelt_MoveCWLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCWLamp_Channel", DO_CBelt_MoveCWLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCCWLamp_Name", DO_CBelt_MoveCCWLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCCWLamp_Device", setDevice(DO_CBelt_MoveCCWLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCCWLamp_Channel", DO_CBelt_MoveCCWLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_CBelt_StopBtnLamp_Name", DO_CBelt_StopBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_StopBtnLamp_Device", setDevice(DO_CBelt_StopBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_StopBtnLamp_Channel", DO_CBelt_StopBtnLamp.Instance.Channel);



            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCW_Name", DO_CBelt_MoveCW.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCW_Device", setDevice(DO_CBelt_MoveCW.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCW_Channel", DO_CBelt_MoveCW.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCCW_Name", DO_CBelt_MoveCCW.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCCW_Device", setDevice(DO_CBelt_MoveCCW.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveCCW_Channel", DO_CBelt_MoveCCW.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveFast_Name", DO_CBelt_MoveFast.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveFast_Device", setDevice(DO_CBelt_MoveFast.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_MoveFast_Channel", DO_CBelt_MoveFast.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_CBelt_UpPlasic_Name", DO_CBelt_UpPlasic.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CBelt_UpPlasic_Device", setDevice(DO_CBelt_UpPlasic.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CBelt_UpPlasic_Channel", DO_CBelt_UpPlasic.Instance.Channel);


            // Sorting table outputs are followed by two Type2 lamp outputs. As with the inputs,
            // both sets are written on every call.
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveCW_Name", DO_TidyTable_MoveCW.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveCW_Device", setDevice(DO_TidyTable_MoveCW.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveCW_Channel", DO_TidyTable_MoveCW.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveCCW_Name", DO_TidyTable_MoveCCW.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveCCW_Device", setDevice(DO_TidyTable_MoveCCW.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveCCW_Channel", DO_TidyTable_MoveCCW.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveFast_Name", DO_TidyTable_MoveFast.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveFast_Device", setDevice(DO_TidyTable_MoveFast.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveFast_Channel", DO_TidyTable_MoveFast.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveBackLamp_Name", DO_TidyTable_MoveBackLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveBackLamp_Device", setDevice(DO_TidyTable_MoveBackLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveBackLamp_Channel", DO_TidyTable_MoveBackLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveLamp_Name", DO_TidyTable_MoveLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveLamp_Device", setDevice(DO_TidyTable_MoveLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTable_MoveLamp_Channel", DO_TidyTable_MoveLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_TidyTable_StopBtnLamp_Name", DO_TidyTable_StopBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTable_StopBtnLamp_Device", setDevice(DO_TidyTable_StopBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTable_StopBtnLamp_Channel", DO_TidyTable_StopBtnLamp.Instance.Channel);


            mem_iniFile.WriteValue("DO", "DO_TidyTableType2_LianDongBtnLamp_Name", DO_TidyTableType2_LianDongBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTableType2_LianDongBtnLamp_Device", setDevice(DO_TidyTableType2_LianDongBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTableType2_LianDongBtnLamp_Channel", DO_TidyTableType2_LianDongBtnLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_TidyTableType2_DanDongBtnLamp_Name", DO_TidyTableType2_DanDongBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_TidyTableType2_DanDongBtnLamp_Device", setDevice(DO_TidyTableType2_DanDongBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_TidyTableType2_DanDongBtnLamp_Channel", DO_TidyTableType2_DanDongBtnLamp.Instance.Channel);

            // Feed table outputs repeat the six sorting table names (MoveCW, MoveCCW, MoveFast,
            // MoveBackLamp, MoveLamp and StopBtnLamp) with "FeedTable" in each key.
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveCW_Name", DO_FeedTable_MoveCW.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveCW_Device", setDevice(DO_FeedTable_MoveCW.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveCW_Channel", DO_FeedTable_MoveCW.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveCCW_Name", DO_FeedTable_MoveCCW.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveCCW_Device", setDevice(DO_FeedTable_MoveCCW.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveCCW_Channel", DO_FeedTable_MoveCCW.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveFast_Name", DO_FeedTable_MoveFast.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveFast_Device", setDevice(DO_FeedTable_MoveFast.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveFast_Channel", DO_FeedTable_MoveFast.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveBackLamp_Name", DO_FeedTable_MoveBackLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveBackLamp_Device", setDevice(DO_FeedTable_MoveBackLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveBackLamp_Channel", DO_FeedTable_MoveBackLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveLamp_Name", DO_FeedTable_MoveLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveLamp_Device", setDevice(DO_FeedTable_MoveLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_FeedTable_MoveLamp_Channel", DO_FeedTable_MoveLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_FeedTable_StopBtnLamp_Name", DO_FeedTable_StopBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_FeedTable_StopBtnLamp_Device", setDevice(DO_FeedTable_StopBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_FeedTable_StopBtnLamp_Channel", DO_FeedTable_StopBtnLamp.Instance.Channel);


            // This unnumbered IntakeValve is a different point from IntakeValve_1 through
            // IntakeValve_9 further down. "DO_Vacuum_IntakeValve_Name" and
            // "DO_Vacuum_IntakeValve_1_Name" are therefore separate keys, and both are written.
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_Name", DO_Vacuum_IntakeValve.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_Device", setDevice(DO_Vacuum_IntakeValve.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_Channel", DO_Vacuum_IntakeValve.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumMove_Name", DO_Vacuum_VacuumMove.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumMove_Device", setDevice(DO_Vacuum_VacuumMove.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumMove_Channel", DO_Vacuum_VacuumMove.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumPreSet_Name", DO_Vacuum_VacuumPreSet.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumPreSet_Device", setDevice(DO_Vacuum_VacuumPreSet.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumPreSet_Channel", DO_Vacuum_VacuumPreSet.Instance.Channel);

            // The First, Sec and Third bit outputs are saved independently. Nothing here computes
            // a combined value from them or checks them against each other.
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumFirstBit_Name", DO_Vacuum_VacuumFirstBit.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumFirstBit_Device", setDevice(DO_Vacuum_VacuumFirstBit.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumFirstBit_Channel", DO_Vacuum_VacuumFirstBit.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumSecBit_Name", DO_Vacuum_VacuumSecBit.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumSecBit_Device", setDevice(DO_Vacuum_VacuumSecBit.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumSecBit_Channel", DO_Vacuum_VacuumSecBit.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumThirdBit_Name", DO_Vacuum_VacuumThirdBit.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumThirdBit_Device", setDevice(DO_Vacuum_VacuumThirdBit.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_VacuumThirdBit_Channel", DO_Vacuum_VacuumThirdBit.Instance.Channel);


            // The PC power lamp and the buzzer are single outputs, each saved with the same three
            // keys as every other output.
            mem_iniFile.WriteValue("DO", "DO_PC_PowerBtnLamp_Name", DO_PC_PowerBtnLamp.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_PC_PowerBtnLamp_Device", setDevice(DO_PC_PowerBtnLamp.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_PC_PowerBtnLamp_Channel", DO_PC_PowerBtnLamp.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Other_Buzzer_Name", DO_Other_Buzzer.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Other_Buzzer_Device", setDevice(DO_Other_Buzzer.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Other_Buzzer_Channel", DO_Other_Buzzer.Instance.Channel);


            // The two CoolKnife outputs use the prefix "DO_CoolKnife_" rather than "DO_Head_", so
            // a search for "DO_Head_" will not find them.
            mem_iniFile.WriteValue("DO", "DO_CoolKnife_Forward_Name", DO_CoolKnife_Forward.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CoolKnife_Forward_Device", setDevice(DO_CoolKnife_Forward.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CoolKnife_Forward_Channel", DO_CoolKnife_Forward.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_CoolKnife_Pen_Name", DO_CoolKnife_Pen.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_CoolKnife_Pen_Device", setDevice(DO_CoolKnife_Pen.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_CoolKnife_Pen_Channel", DO_CoolKnife_Pen.Instance.Channel);

            // The tricolour light uses three outputs, one per colour, and each has its own Device
            // and Channel.
            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Red_Name", DO_Other_TricolouredLight_Red.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Red_Device", setDevice(DO_Other_TricolouredLight_Red.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Red_Channel", DO_Other_TricolouredLight_Red.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Green_Name", DO_Other_TricolouredLight_Green.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Green_Device", setDevice(DO_Other_TricolouredLight_Green.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Green_Channel", DO_Other_TricolouredLight_Green.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Yellow_Name", DO_Other_TricolouredLight_Yellow.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Yellow_Device", setDevice(DO_Other_TricolouredLight_Yellow.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Other_TricolouredLight_Yellow_Channel", DO_Other_TricolouredLight_Yellow.Instance.Channel);

            // The numbered intake valves run from 1 to 9, with the number at the end of the
            // identifier; valve 4, for example, writes "DO_Vacuum_IntakeValve_4_Channel". Every
            // number is written out by hand rather than generated in a loop. Adding a tenth valve
            // means three more lines with "_10" in each string.
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_1_Name", DO_Vacuum_IntakeValve_1.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_1_Device", setDevice(DO_Vacuum_IntakeValve_1.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_1_Channel", DO_Vacuum_IntakeValve_1.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_2_Name", DO_Vacuum_IntakeValve_2.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_2_Device", setDevice(DO_Vacuum_IntakeValve_2.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_2_Channel", DO_Vacuum_IntakeValve_2.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_3_Name", DO_Vacuum_IntakeValve_3.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_3_Device", setDevice(DO_Vacuum_IntakeValve_3.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_3_Channel", DO_Vacuum_IntakeValve_3.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_4_Name", DO_Vacuum_IntakeValve_4.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_4_Device", setDevice(DO_Vacuum_IntakeValve_4.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_4_Channel", DO_Vacuum_IntakeValve_4.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_5_Name", DO_Vacuum_IntakeValve_5.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_5_Device", setDevice(DO_Vacuum_IntakeValve_5.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_5_Channel", DO_Vacuum_IntakeValve_5.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_6_Name", DO_Vacuum_IntakeValve_6.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_6_Device", setDevice(DO_Vacuum_IntakeValve_6.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_6_Channel", DO_Vacuum_IntakeValve_6.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_7_Name", DO_Vacuum_IntakeValve_7.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_7_Device", setDevice(DO_Vacuum_IntakeValve_7.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_7_Channel", DO_Vacuum_IntakeValve_7.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_8_Name", DO_Vacuum_IntakeValve_8.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_8_Device", setDevice(DO_Vacuum_IntakeValve_8.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_8_Channel", DO_Vacuum_IntakeValve_8.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_9_Name", DO_Vacuum_IntakeValve_9.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_9_Device", setDevice(DO_Vacuum_IntakeValve_9.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_IntakeValve_9_Channel", DO_Vacuum_IntakeValve_9.Instance.Channel);

            // The nine area lamps follow the same numbered pattern as the valves. The method does
            // not pair lamp n with valve n; each lamp is its own point.
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_1_Name", DO_Vacuum_AreaLamp_1.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_1_Device", setDevice(DO_Vacuum_AreaLamp_1.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_1_Channel", DO_Vacuum_AreaLamp_1.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_2_Name", DO_Vacuum_AreaLamp_2.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_2_Device", setDevice(DO_Vacuum_AreaLamp_2.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_2_Channel", DO_Vacuum_AreaLamp_2.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_3_Name", DO_Vacuum_AreaLamp_3.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_3_Device", setDevice(DO_Vacuum_AreaLamp_3.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_3_Channel", DO_Vacuum_AreaLamp_3.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_4_Name", DO_Vacuum_AreaLamp_4.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_4_Device", setDevice(DO_Vacuum_AreaLamp_4.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_4_Channel", DO_Vacuum_AreaLamp_4.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_5_Name", DO_Vacuum_AreaLamp_5.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_5_Device", setDevice(DO_Vacuum_AreaLamp_5.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_5_Channel", DO_Vacuum_AreaLamp_5.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_6_Name", DO_Vacuum_AreaLamp_6.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_6_Device", setDevice(DO_Vacuum_AreaLamp_6.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_6_Channel", DO_Vacuum_AreaLamp_6.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_7_Name", DO_Vacuum_AreaLamp_7.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_7_Device", setDevice(DO_Vacuum_AreaLamp_7.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_7_Channel", DO_Vacuum_AreaLamp_7.Instance.Channel);

            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_8_Name", DO_Vacuum_AreaLamp_8.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_8_Device", setDevice(DO_Vacuum_AreaLamp_8.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_8_Channel", DO_Vacuum_AreaLamp_8.Instance.Channel);

            // This is the final output block. New points belong above the SaveToFile call so that
            // their WriteValue calls run before the save.
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_9_Name", DO_Vacuum_AreaLamp_9.Instance.Name);
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_9_Device", setDevice(DO_Vacuum_AreaLamp_9.Instance.Device));
            mem_iniFile.WriteValue("DO", "DO_Vacuum_AreaLamp_9_Channel", DO_Vacuum_AreaLamp_9.Instance.Channel);
            #endregion

            // Saves to the path in Path_IOCard using Encoding.GetEncoding("gb2312"), a Simplified
            // Chinese code page. Any non-ASCII text, such as Chinese point names, is stored in
            // that encoding and must be read back with it. This is the only call in the method
            // that names a path. If an earlier line throws, for example when a point's Instance or
            // setDevice fails, this line is never reached during that call.
            mem_iniFile.SaveToFile(Path_IOCard, Encoding.GetEncoding("gb2312"));
        }
        #endregion IO点位配置

    }
}
