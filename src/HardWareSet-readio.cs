/*
 * Loads the IO card's channel assignments from the INI file at Path_IOCard and copies them onto
 * the Instance object of each input and output signal class. The file is read once into a
 * MemIniFile, and every value below is served from that in-memory copy. Each input takes three
 * values from the DI section: a device number, a channel and an active-logic value. Each output
 * takes only a device number and a channel from the DO section. Device numbers pass through
 * getDevice before they are stored. Channel and active-logic values are stored as read.
 */
using System.Text;
using System.Windows.Forms;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        /// <summary>
        /// Runs the load and all the assignments in one pass and returns nothing; its effect is
        /// seen only through the Instance objects it writes. Nothing here catches exceptions. If
        /// LoadFromFile, a read or getDevice throws, the method stops at that point. Signals
        /// assigned before it then hold the file's values, and signals after it keep whatever they
        /// held before. Calling it again reads the file again and writes every listed property
        /// again.
        /// </summary>
        private void readio()
        {
            // The reader is a local, not a field of the form. Each call starts from a fresh reader
            // filled from the file's contents at that moment, and the reader is dropped when the
            // method ends.
            MemIniFile mem = new MemIniFile();
           
            // The load must come before any GetInt32 or GetUInt32 call, because every read below
            // is answered from what this step puts in memory. The file is decoded as GB2312. On
            // .NET Core and later, GetEncoding with that name throws unless a code-pages encoding
            // provider has been registered first. On .NET Framework that code page is available
            // without extra setup.
            mem.LoadFromFile(Path_IOCard, Encoding.GetEncoding("GB2312"));
            //********************DI Ports

            int d = mem.GetInt32("DI", "DI_Head_Knife_UPPos_Device", 0);
            // The device number is read as a signed int and is not stored as read: the value
            // getDevice returns is what Device receives. Channel and ActiveLogic, by contrast, are
            // read as unsigned values and assigned straight from the file.
            DI_Head_Knife_UPPos.Instance.Device = getDevice(d);

            // Worked case: if the DI section holds DI_Head_Knife_UPPos_Channel=3, c becomes 3 and
            // this input's Channel is set to 3. Nothing here compares the number with how many
            // channels a card has, so any value the reader returns is stored unchanged.
            uint c = mem.GetUInt32("DI", "DI_Head_Knife_UPPos_Channel", 0);
            DI_Head_Knife_UPPos.Instance.Channel = c;

            // Only inputs read an ActiveLogic key. Every DO block further down reads a device and
            // a channel and nothing else.
            uint a = mem.GetUInt32("DI", "DI_Head_Knife_UPPos_ActiveLogic", 0);
            DI_Head_Knife_UPPos.Instance.ActiveLogic = a;


            // The locals d, c and a are reused for every signal, and each block assigns all three
            // again before using them. A new input block must do the same. If one of its reads
            // were left out, the new signal would receive the previous signal's value instead of
            // its own key's.
            d = mem.GetInt32("DI", "DI_Head_Knife_DownPos_Device", 0);
            DI_Head_Knife_DownPos.Instance.Device = getDevice(d);

            // The down-position channel is read on its own, separately from the up-position one.
            // Nothing requires the two positions to use neighbouring channels or the same device;
            // the file decides each independently.
            c = mem.GetUInt32("DI", "DI_Head_Knife_DownPos_Channel", 0);
            DI_Head_Knife_DownPos.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_Knife_DownPos_ActiveLogic", 0);
            DI_Head_Knife_DownPos.Instance.ActiveLogic = a;


            // Each block writes only its own Instance object and reads only its own keys, so the
            // order of the blocks does not change the final values. Order matters in one case
            // only: it decides which signals are already updated if an exception stops the method
            // part way.
            d = mem.GetInt32("DI", "DI_Head_PuncheHole_UPPos_Device", 0);
            DI_Head_PuncheHole_UPPos.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Head_PuncheHole_UPPos_Channel", 0);
            DI_Head_PuncheHole_UPPos.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_PuncheHole_UPPos_ActiveLogic", 0);
            DI_Head_PuncheHole_UPPos.Instance.ActiveLogic = a;


            d = mem.GetInt32("DI", "DI_Head_PuncheHole_DownPos_UPPos_Device", 0);
            DI_Head_PuncheHole_DownPos.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Head_PuncheHole_DownPos_Channel", 0);
            DI_Head_PuncheHole_DownPos.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_PuncheHole_DownPos_ActiveLogic", 0);
            DI_Head_PuncheHole_DownPos.Instance.ActiveLogic = a;


            // Every key is a string literal written out in full for its signal, not built from the
            // class name. Renaming a signal class therefore leaves its key unchanged. Any key must
            // match the file's text exactly, character for character, to be found.
            d = mem.GetInt32("DI", "DI_Head_GrindingwheelBackPos_Device", 0);
            DI_Head_GrindingwheelBackPos.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Head_GrindingwheelBackPos_Channel", 0);
            DI_Head_GrindingwheelBackPos.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_GrindingwheelBackPos_ActiveLogic", 0);
            DI_Head_GrindingwheelBackPos.Instance.ActiveLogic = a;


            // Inputs are read from the DI section and outputs from the DO section. A key with the
            // right text stored under the wrong section heading is not picked up by these reads.
            d = mem.GetInt32("DI", "DI_Head_CoolKnifeBackPos_Device", 0);
            DI_Head_CoolKnifeBackPos.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Head_CoolKnifeBackPos_Channel", 0);
            DI_Head_CoolKnifeBackPos.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_CoolKnifeBackPos_ActiveLogic", 0);
            DI_Head_CoolKnifeBackPos.Instance.ActiveLogic = a;



            // This position input uses the same three-key layout. The head's platen outputs
            // further down are configured from DO keys, with no link to this entry.
            d = mem.GetInt32("DI", "DI_Head_ClothPress_UPPos_Device", 0);
            DI_Head_ClothPress_UPPos.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Head_ClothPress_UPPos_Channel", 0);
            DI_Head_ClothPress_UPPos.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_ClothPress_UPPos_ActiveLogic", 0);
            DI_Head_ClothPress_UPPos.Instance.ActiveLogic = a;


            // Fault inputs get an ActiveLogic key just as buttons do, so the active state of each
            // fault line comes from the file for that signal. readio treats fault lines no
            // differently from any other input.
            d = mem.GetInt32("DI", "DI_Head_PunchedPoleMotorFault_Device", 0);
            DI_Head_PunchedPoleMotorFault.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Head_PunchedPoleMotorFault_Channel", 0);
            DI_Head_PunchedPoleMotorFault.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_PunchedPoleMotorFault_ActiveLogic", 0);
            DI_Head_PunchedPoleMotorFault.Instance.ActiveLogic = a;


            d = mem.GetInt32("DI", "DI_Head_GrindingwheelMotorFault_Device", 0);
            DI_Head_GrindingwheelMotorFault.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Head_GrindingwheelMotorFault_Channel", 0);
            DI_Head_GrindingwheelMotorFault.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Head_GrindingwheelMotorFault_ActiveLogic", 0);
            DI_Head_GrindingwheelMotorFault.Instance.ActiveLogic = a;

            // The YPlatform inputs start here. Like every other block, each one is filled
            // independently. Nothing checks whether two inputs share the same device and channel,
            // so a duplicated pair in the file is stored on both objects.
            d = mem.GetInt32("DI", "DI_YPlatform_StartBtn_Device", 0);
            DI_YPlatform_StartBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_StartBtn_Channel", 0);
            DI_YPlatform_StartBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_StartBtn_ActiveLogic", 0);
            DI_YPlatform_StartBtn.Instance.ActiveLogic = a;

            // CutSet follows the same layout as StartBtn above it; the two are separate objects
            // with separate keys, even if the file wires them to one device.
            d = mem.GetInt32("DI", "DI_YPlatform_CutSet_Device", 0);
            DI_YPlatform_CutSet.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_CutSet_Channel", 0);
            DI_YPlatform_CutSet.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_CutSet_ActiveLogic", 0);
            DI_YPlatform_CutSet.Instance.ActiveLogic = a;

            // The four direction buttons (XP, XN, YP, YN) each read their own three keys. One of
            // them can therefore sit on a different device or use a different active logic from
            // the rest.
            d = mem.GetInt32("DI", "DI_YPlatform_XPDirectionBtn_Device", 0);
            DI_YPlatform_XPDirectionBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_XPDirectionBtn_Channel", 0);
            DI_YPlatform_XPDirectionBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_XPDirectionBtn_ActiveLogic", 0);
            DI_YPlatform_XPDirectionBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_XNDirectionBtn_Device", 0);
            DI_YPlatform_XNDirectionBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_XNDirectionBtn_Channel", 0);
            DI_YPlatform_XNDirectionBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_XNDirectionBtn_ActiveLogic", 0);
            DI_YPlatform_XNDirectionBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_YPDirectionBtn_Device", 0);
            DI_YPlatform_YPDirectionBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_YPDirectionBtn_Channel", 0);
            DI_YPlatform_YPDirectionBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_YPDirectionBtn_ActiveLogic", 0);
            DI_YPlatform_YPDirectionBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_YNDirectionBtn_Device", 0);
            DI_YPlatform_YNDirectionBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_YNDirectionBtn_Channel", 0);
            DI_YPlatform_YNDirectionBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_YNDirectionBtn_ActiveLogic", 0);
            DI_YPlatform_YNDirectionBtn.Instance.ActiveLogic = a;

            // The four CodeNum bit inputs are assigned one after another: Fir, Sec, Thr, then
            // Four. readio does not combine them or check them against each other beyond setting
            // each object's device, channel and active logic.
            d = mem.GetInt32("DI", "DI_YPlatform_CodeNumFirBit_Device", 0);
            DI_YPlatform_CodeNumFirBit.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_CodeNumFirBit_Channel", 0);
            DI_YPlatform_CodeNumFirBit.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_CodeNumFirBit_ActiveLogic", 0);
            DI_YPlatform_CodeNumFirBit.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_CodeNumSecBit_Device", 0);
            DI_YPlatform_CodeNumSecBit.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_CodeNumSecBit_Channel", 0);
            DI_YPlatform_CodeNumSecBit.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_CodeNumSecBit_ActiveLogic", 0);
            DI_YPlatform_CodeNumSecBit.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_CodeNumThrBit_Device", 0);
            DI_YPlatform_CodeNumThrBit.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_CodeNumThrBit_Channel", 0);
            DI_YPlatform_CodeNumThrBit.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_CodeNumThrBit_ActiveLogic", 0);
            DI_YPlatform_CodeNumThrBit.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_CodeNumFourBit_Device", 0);
            DI_YPlatform_CodeNumFourBit.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_CodeNumFourBit_Channel", 0);
            DI_YPlatform_CodeNumFourBit.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_CodeNumFourBit_ActiveLogic", 0);
            DI_YPlatform_CodeNumFourBit.Instance.ActiveLogic = a;

            // HandBtn, TransformBtn and CancelBtn continue the same pattern, each reading only
            // keys that carry its own name as prefix.
            d = mem.GetInt32("DI", "DI_YPlatform_HandBtn_Device", 0);
            DI_YPlatform_HandBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_HandBtn_Channel", 0);
            DI_YPlatform_HandBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_HandBtn_ActiveLogic", 0);
            DI_YPlatform_HandBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_TransformBtn_Device", 0);
            DI_YPlatform_TransformBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_TransformBtn_Channel", 0);
            DI_YPlatform_TransformBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_TransformBtn_ActiveLogic", 0);
            DI_YPlatform_TransformBtn.Instance.ActiveLogic = a;

            // The input CancelBtn and the output DO_YPlatform_CancleBtnLamp use different key text
            // in different sections. Each must appear in the file exactly as written in its own
            // string.
            d = mem.GetInt32("DI", "DI_YPlatform_CancelBtn_Device", 0);
            DI_YPlatform_CancelBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_CancelBtn_Channel", 0);
            DI_YPlatform_CancelBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_CancelBtn_ActiveLogic", 0);
            DI_YPlatform_CancelBtn.Instance.ActiveLogic = a;

            // The impact input and its _2 counterpart each read their own keys. Neither one falls
            // back to the other's values when its keys are absent.
            d = mem.GetInt32("DI", "DI_YPlatform_PreventImpactBtn_Device", 0);
            DI_YPlatform_PreventImpactBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_PreventImpactBtn_Channel", 0);
            DI_YPlatform_PreventImpactBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_PreventImpactBtn_ActiveLogic", 0);
            DI_YPlatform_PreventImpactBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_YPlatform_PreventImpactBtn_2_Device", 0);
            DI_YPlatform_PreventImpactBtn_2.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_YPlatform_PreventImpactBtn_2_Channel", 0);
            DI_YPlatform_PreventImpactBtn_2.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_YPlatform_PreventImpactBtn_2_ActiveLogic", 0);
            DI_YPlatform_PreventImpactBtn_2.Instance.ActiveLogic = a;

            // The CBelt inputs begin here: movement buttons, origin and size buttons, a stop
            // position, two foot inputs and a fault line. All of them use the same three-key form
            // under DI.
            d = mem.GetInt32("DI", "DI_CBelt_MoveCWBtn_Device", 0);
            DI_CBelt_MoveCWBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_MoveCWBtn_Channel", 0);
            DI_CBelt_MoveCWBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_MoveCWBtn_ActiveLogic", 0);
            DI_CBelt_MoveCWBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_CBelt_MoveCCWBtn_Device", 0);
            DI_CBelt_MoveCCWBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_MoveCCWBtn_Channel", 0);
            DI_CBelt_MoveCCWBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_MoveCCWBtn_ActiveLogic", 0);
            DI_CBelt_MoveCCWBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_CBelt_MoveStopBtn_Device", 0);
            DI_CBelt_MoveStopBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_MoveStopBtn_Channel", 0);
            DI_CBelt_MoveStopBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_MoveStopBtn_ActiveLogic", 0);
            DI_CBelt_MoveStopBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_CBelt_ORGBtn_Device", 0);
            DI_CBelt_ORGBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_ORGBtn_Channel", 0);
            DI_CBelt_ORGBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_ORGBtn_ActiveLogic", 0);
            DI_CBelt_ORGBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_CBelt_SizeBtn_Device", 0);
            DI_CBelt_SizeBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_SizeBtn_Channel", 0);
            DI_CBelt_SizeBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_SizeBtn_ActiveLogic", 0);
            DI_CBelt_SizeBtn.Instance.ActiveLogic = a;

            // StopPos is a position input rather than a button, but it is configured exactly like
            // the buttons around it.
            d = mem.GetInt32("DI", "DI_CBelt_StopPos_Device", 0);
            DI_CBelt_StopPos.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_StopPos_Channel", 0);
            DI_CBelt_StopPos.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_StopPos_ActiveLogic", 0);
            DI_CBelt_StopPos.Instance.ActiveLogic = a;

            // The slow and fast foot inputs are separate objects with separate keys, so they can
            // use different channels or opposite active logic.
            d = mem.GetInt32("DI", "DI_CBelt_FootBtnSlow_Device", 0);
            DI_CBelt_FootBtnSlow.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_FootBtnSlow_Channel", 0);
            DI_CBelt_FootBtnSlow.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_FootBtnSlow_ActiveLogic", 0);
            DI_CBelt_FootBtnSlow.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_CBelt_FootBtnFast_Device", 0);
            DI_CBelt_FootBtnFast.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_FootBtnFast_Channel", 0);
            DI_CBelt_FootBtnFast.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_FootBtnFast_ActiveLogic", 0);
            DI_CBelt_FootBtnFast.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_CBelt_Fault_Device", 0);
            DI_CBelt_Fault.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_CBelt_Fault_Channel", 0);
            DI_CBelt_Fault.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_CBelt_Fault_ActiveLogic", 0);
            DI_CBelt_Fault.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_Vaccum_Fault_Device", 0);
            DI_Vaccum_Fault.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Vaccum_Fault_Channel", 0);
            DI_Vaccum_Fault.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Vaccum_Fault_ActiveLogic", 0);
            DI_Vaccum_Fault.Instance.ActiveLogic = a;

            // The vacuum inputs use key strings taken from their class names as they stand. The
            // file must spell each one exactly this way.
            d = mem.GetInt32("DI", "DI_Vacuum_MoveNomal_Device", 0);
            DI_Vacuum_MoveNomal.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Vacuum_MoveNomal_Channel", 0);
            DI_Vacuum_MoveNomal.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Vacuum_MoveNomal_ActiveLogic", 0);
            DI_Vacuum_MoveNomal.Instance.ActiveLogic = a;

            // The TidyTable inputs use the same suffixes that the FeedTable group uses further
            // down. Only the prefix differs, so each group can be wired to its own device.
            d = mem.GetInt32("DI", "DI_TidyTable_SynMoveBtn_Device", 0);
            DI_TidyTable_SynMoveBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTable_SynMoveBtn_Channel", 0);
            DI_TidyTable_SynMoveBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTable_SynMoveBtn_ActiveLogic", 0);
            DI_TidyTable_SynMoveBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_TidyTable_MoveCW_Device", 0);
            DI_TidyTable_MoveCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTable_MoveCW_Channel", 0);
            DI_TidyTable_MoveCW.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTable_MoveCW_ActiveLogic", 0);
            DI_TidyTable_MoveCW.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_TidyTable_MoveCCW_Device", 0);
            DI_TidyTable_MoveCCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTable_MoveCCW_Channel", 0);
            DI_TidyTable_MoveCCW.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTable_MoveCCW_ActiveLogic", 0);
            DI_TidyTable_MoveCCW.Instance.ActiveLogic = a;

            // Stop has its own keys, separate from the two movement inputs above it. readio does
            // nothing to keep the three on the same device.
            d = mem.GetInt32("DI", "DI_TidyTable_Stop_Device", 0);
            DI_TidyTable_Stop.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTable_Stop_Channel", 0);
            DI_TidyTable_Stop.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTable_Stop_ActiveLogic", 0);
            DI_TidyTable_Stop.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_TidyTable_FootBtnSlow_Device", 0);
            DI_TidyTable_FootBtnSlow.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTable_FootBtnSlow_Channel", 0);
            DI_TidyTable_FootBtnSlow.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTable_FootBtnSlow_ActiveLogic", 0);
            DI_TidyTable_FootBtnSlow.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_TidyTable_FootBtnFast_Device", 0);
            DI_TidyTable_FootBtnFast.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTable_FootBtnFast_Channel", 0);
            DI_TidyTable_FootBtnFast.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTable_FootBtnFast_ActiveLogic", 0);
            DI_TidyTable_FootBtnFast.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_TidyTable_Fault_Device", 0);
            DI_TidyTable_Fault.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTable_Fault_Channel", 0);
            DI_TidyTable_Fault.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTable_Fault_ActiveLogic", 0);
            DI_TidyTable_Fault.Instance.ActiveLogic = a;

            // The two TidyTableType2 buttons are read in addition to the TidyTable inputs, not
            // instead of them, so every one of these objects is assigned on each call.
            d = mem.GetInt32("DI", "DI_TidyTableType2_LianDongMoveBtn_Device", 0);
            DI_TidyTableType2_LianDongMoveBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTableType2_LianDongMoveBtn_Channel", 0);
            DI_TidyTableType2_LianDongMoveBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTableType2_LianDongMoveBtn_ActiveLogic", 0);
            DI_TidyTableType2_LianDongMoveBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_TidyTableType2_DanDongMoveBtn_Device", 0);
            DI_TidyTableType2_DanDongMoveBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_TidyTableType2_DanDongMoveBtn_Channel", 0);
            DI_TidyTableType2_DanDongMoveBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_TidyTableType2_DanDongMoveBtn_ActiveLogic", 0);
            DI_TidyTableType2_DanDongMoveBtn.Instance.ActiveLogic = a;

            // The FeedTable group mirrors TidyTable key for key. Its values go to separate
            // Instance objects, so the two tables never share a setting through this method.
            d = mem.GetInt32("DI", "DI_FeedTable_SynMoveBtn_Device", 0);
            DI_FeedTable_SynMoveBtn.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_FeedTable_SynMoveBtn_Channel", 0);
            DI_FeedTable_SynMoveBtn.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_FeedTable_SynMoveBtn_ActiveLogic", 0);
            DI_FeedTable_SynMoveBtn.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_FeedTable_MoveCW_Device", 0);
            DI_FeedTable_MoveCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_FeedTable_MoveCW_Channel", 0);
            DI_FeedTable_MoveCW.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_FeedTable_MoveCW_ActiveLogic", 0);
            DI_FeedTable_MoveCW.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_FeedTable_MoveCCW_Device", 0);
            DI_FeedTable_MoveCCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_FeedTable_MoveCCW_Channel", 0);
            DI_FeedTable_MoveCCW.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_FeedTable_MoveCCW_ActiveLogic", 0);
            DI_FeedTable_MoveCCW.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_FeedTable_Stop_Device", 0);
            DI_FeedTable_Stop.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_FeedTable_Stop_Channel", 0);
            DI_FeedTable_Stop.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_FeedTable_Stop_ActiveLogic", 0);
            DI_FeedTable_Stop.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_FeedTable_FootBtnSlow_Device", 0);
            DI_FeedTable_FootBtnSlow.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_FeedTable_FootBtnSlow_Channel", 0);
            DI_FeedTable_FootBtnSlow.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_FeedTable_FootBtnSlow_ActiveLogic", 0);
            DI_FeedTable_FootBtnSlow.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_FeedTable_FootBtnFast_Device", 0);
            DI_FeedTable_FootBtnFast.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_FeedTable_FootBtnFast_Channel", 0);
            DI_FeedTable_FootBtnFast.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_FeedTable_FootBtnFast_ActiveLogic", 0);
            DI_FeedTable_FootBtnFast.Instance.ActiveLogic = a;

            // The last FeedTable input is its fault line, read with the same three keys as the
            // buttons.
            d = mem.GetInt32("DI", "DI_FeedTable_Fault_Device", 0);
            DI_FeedTable_Fault.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_FeedTable_Fault_Channel", 0);
            DI_FeedTable_Fault.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_FeedTable_Fault_ActiveLogic", 0);
            DI_FeedTable_Fault.Instance.ActiveLogic = a;

            // The machine and PC inputs end the DI reads. After the DI_PC_PowerON block, no more
            // DI keys are read and no ActiveLogic value is assigned again.
            d = mem.GetInt32("DI", "DI_Machine_AirPresureNotEnough_Device", 0);
            DI_Machine_AirPresureNotEnough.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_Machine_AirPresureNotEnough_Channel", 0);
            DI_Machine_AirPresureNotEnough.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_Machine_AirPresureNotEnough_ActiveLogic", 0);
            DI_Machine_AirPresureNotEnough.Instance.ActiveLogic = a;

            d = mem.GetInt32("DI", "DI_PC_PowerON_Device", 0);
            DI_PC_PowerON.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DI", "DI_PC_PowerON_Channel", 0);
            DI_PC_PowerON.Instance.Channel = c;

            a = mem.GetUInt32("DI", "DI_PC_PowerON_ActiveLogic", 0);
            DI_PC_PowerON.Instance.ActiveLogic = a;




            //********************DO Ports 

            d = mem.GetInt32("DO", "DO_Head_Knife_Down_Device", 0);
            // The output reads start here. Each DO block reads a device key and a channel key from
            // the DO section and writes only Device and Channel. No other property of the output
            // objects is written in this method.
            DO_Head_Knife_Down.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_Knife_Down_Channel", 0);
            DO_Head_Knife_Down.Instance.Channel = c;



            // Some head functions have both inputs and outputs, such as the punch-hole positions
            // and DO_Head_PuncheHole_Down. readio fills each from its own section and does not
            // check that an output and its related inputs agree on device.
            d = mem.GetInt32("DO", "DO_Head_PuncheHole_Down_Device", 0);
            DO_Head_PuncheHole_Down.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_PuncheHole_Down_Channel", 0);
            DO_Head_PuncheHole_Down.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Head_PoleMotorMove_Device", 0);
            DO_Head_PoleMotorMove.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_PoleMotorMove_Channel", 0);
            DO_Head_PoleMotorMove.Instance.Channel = c;


            // The platen output and the lock output below are separate objects; each has its own
            // pair of keys.
            d = mem.GetInt32("DO", "DO_Head_Platen_Down_Device", 0);
            DO_Head_Platen_Down.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_Platen_Down_Channel", 0);
            DO_Head_Platen_Down.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Head_Grind_Device", 0);
            DO_Head_Grind.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_Grind_Channel", 0);
            DO_Head_Grind.Instance.Channel = c;


            // The move and move-back outputs are configured separately. No overlap check is made,
            // so both could be given the same channel if the file says so.
            d = mem.GetInt32("DO", "DO_Head_GrindingwheelMove_Device", 0);
            DO_Head_GrindingwheelMove.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_GrindingwheelMove_Channel", 0);
            DO_Head_GrindingwheelMove.Instance.Channel = c;


            // The lock output reads the same two keys as the other DO entries; it has no
            // active-logic key.
            d = mem.GetInt32("DO", "DO_Head_LockPlaten_Device", 0);
            DO_Head_LockPlaten.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_LockPlaten_Channel", 0);
            DO_Head_LockPlaten.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Head_GrindingwheelMoveBack_Device", 0);
            DO_Head_GrindingwheelMoveBack.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_GrindingwheelMoveBack_Channel", 0);
            DO_Head_GrindingwheelMoveBack.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Head_Grind_Lock_Device", 0);
            DO_Head_Grind_Lock.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Head_Grind_Lock_Channel", 0);
            DO_Head_Grind_Lock.Instance.Channel = c;


            // Button lamps are outputs in their own right, separate from the DI entries for their
            // buttons. The file gives each lamp its own device and channel, and readio does not
            // work one out from the other.
            d = mem.GetInt32("DO", "DO_YPlatform_CutBtnLamp_Device", 0);
            DO_YPlatform_CutBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_YPlatform_CutBtnLamp_Channel", 0);
            DO_YPlatform_CutBtnLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_YPlatform_StartBtnLamp_Device", 0);
            DO_YPlatform_StartBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_YPlatform_StartBtnLamp_Channel", 0);
            DO_YPlatform_StartBtnLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_YPlatform_HighSpeedBtnLamp_Device", 0);
            DO_YPlatform_HighSpeedBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_YPlatform_HighSpeedBtnLamp_Channel", 0);
            DO_YPlatform_HighSpeedBtnLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_YPlatform_CancleBtnLamp_Device", 0);
            DO_YPlatform_CancleBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_YPlatform_CancleBtnLamp_Channel", 0);
            DO_YPlatform_CancleBtnLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_OrgBtnLamp_Device", 0);
            DO_CBelt_OrgBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_OrgBtnLamp_Channel", 0);
            DO_CBelt_OrgBtnLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_SizeBtnLamp_Device", 0);
            DO_CBelt_SizeBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_SizeBtnLamp_Channel", 0);
            DO_CBelt_SizeBtnLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_MoveCWLamp_Device", 0);
            DO_CBelt_MoveCWLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_MoveCWLamp_Channel", 0);
            DO_CBelt_MoveCWLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_MoveCCWLamp_Device", 0);
            DO_CBelt_MoveCCWLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_MoveCCWLamp_Channel", 0);
            DO_CBelt_MoveCCWLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_StopBtnLamp_Device", 0);
            DO_CBelt_StopBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_StopBtnLamp_Channel", 0);
            DO_CBelt_StopBtnLamp.Instance.Channel = c;


            // The belt drive outputs for each direction are distinct objects. readio sets their
            // channels only and does not enforce any relation between the two.
            d = mem.GetInt32("DO", "DO_CBelt_MoveCW_Device", 0);
            DO_CBelt_MoveCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_MoveCW_Channel", 0);
            DO_CBelt_MoveCW.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_MoveCCW_Device", 0);
            DO_CBelt_MoveCCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_MoveCCW_Channel", 0);
            DO_CBelt_MoveCCW.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_MoveFast_Device", 0);
            DO_CBelt_MoveFast.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_MoveFast_Channel", 0);
            DO_CBelt_MoveFast.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_CBelt_UpPlasic_Device", 0);
            DO_CBelt_UpPlasic.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CBelt_UpPlasic_Channel", 0);
            DO_CBelt_UpPlasic.Instance.Channel = c;


            // The TidyTable outputs here and the FeedTable outputs from DO_FeedTable_MoveCW onward
            // use matching key suffixes under different prefixes. Each group is read in full,
            // whatever the other contains.
            d = mem.GetInt32("DO", "DO_TidyTable_MoveCW_Device", 0);
            DO_TidyTable_MoveCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTable_MoveCW_Channel", 0);
            DO_TidyTable_MoveCW.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_TidyTable_MoveCCW_Device", 0);
            DO_TidyTable_MoveCCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTable_MoveCCW_Channel", 0);
            DO_TidyTable_MoveCCW.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_TidyTable_MoveFast_Device", 0);
            DO_TidyTable_MoveFast.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTable_MoveFast_Channel", 0);
            DO_TidyTable_MoveFast.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_TidyTable_MoveBackLamp_Device", 0);
            DO_TidyTable_MoveBackLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTable_MoveBackLamp_Channel", 0);
            DO_TidyTable_MoveBackLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_TidyTable_MoveLamp_Device", 0);
            DO_TidyTable_MoveLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTable_MoveLamp_Channel", 0);
            DO_TidyTable_MoveLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_TidyTable_StopBtnLamp_Device", 0);
            DO_TidyTable_StopBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTable_StopBtnLamp_Channel", 0);
            DO_TidyTable_StopBtnLamp.Instance.Channel = c;

            // The TidyTableType2 lamps pair by name with the two TidyTableType2 buttons read in
            // the DI section. Their device and channel come only from these DO keys.
            d = mem.GetInt32("DO", "DO_TidyTableType2_LianDongBtnLamp_Device", 0);
            DO_TidyTableType2_LianDongBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTableType2_LianDongBtnLamp_Channel", 0);
            DO_TidyTableType2_LianDongBtnLamp.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_TidyTableType2_DanDongBtnLamp_Device", 0);
            DO_TidyTableType2_DanDongBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_TidyTableType2_DanDongBtnLamp_Channel", 0);
            DO_TidyTableType2_DanDongBtnLamp.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_FeedTable_MoveCW_Device", 0);
            DO_FeedTable_MoveCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_FeedTable_MoveCW_Channel", 0);
            DO_FeedTable_MoveCW.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_FeedTable_MoveCCW_Device", 0);
            DO_FeedTable_MoveCCW.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_FeedTable_MoveCCW_Channel", 0);
            DO_FeedTable_MoveCCW.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_FeedTable_MoveFast_Device", 0);
            DO_FeedTable_MoveFast.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_FeedTable_MoveFast_Channel", 0);
            DO_FeedTable_MoveFast.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_FeedTable_MoveBackLamp_Device", 0);
            DO_FeedTable_MoveBackLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_FeedTable_MoveBackLamp_Channel", 0);
            DO_FeedTable_MoveBackLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_FeedTable_MoveLamp_Device", 0);
            DO_FeedTable_MoveLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_FeedTable_MoveLamp_Channel", 0);
            DO_FeedTable_MoveLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_FeedTable_StopBtnLamp_Device", 0);
            DO_FeedTable_StopBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_FeedTable_StopBtnLamp_Channel", 0);
            DO_FeedTable_StopBtnLamp.Instance.Channel = c;


            // The intake valve without a suffix is a separate object from the numbered valves _1
            // to _9 further down. All of them are read, each from its own pair of keys.
            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_Device", 0);
            DO_Vacuum_IntakeValve.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_Channel", 0);
            DO_Vacuum_IntakeValve.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Vacuum_VacuumMove_Device", 0);
            DO_Vacuum_VacuumMove.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_VacuumMove_Channel", 0);
            DO_Vacuum_VacuumMove.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Vacuum_VacuumPreSet_Device", 0);
            DO_Vacuum_VacuumPreSet.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_VacuumPreSet_Channel", 0);
            DO_Vacuum_VacuumPreSet.Instance.Channel = c;


            // The three vacuum bit outputs (First, Sec, Third) are set one at a time. readio does
            // not check them against each other or against DO_Vacuum_VacuumPreSet.
            d = mem.GetInt32("DO", "DO_Vacuum_VacuumFirstBit_Device", 0);
            DO_Vacuum_VacuumFirstBit.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_VacuumFirstBit_Channel", 0);
            DO_Vacuum_VacuumFirstBit.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Vacuum_VacuumSecBit_Device", 0);
            DO_Vacuum_VacuumSecBit.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_VacuumSecBit_Channel", 0);
            DO_Vacuum_VacuumSecBit.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Vacuum_VacuumThirdBit_Device", 0);
            DO_Vacuum_VacuumThirdBit.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_VacuumThirdBit_Channel", 0);
            DO_Vacuum_VacuumThirdBit.Instance.Channel = c;


            // The PC power lamp is the output read after the DI_PC_PowerON input. Each takes its
            // device and channel only from its own section.
            d = mem.GetInt32("DO", "DO_PC_PowerBtnLamp_Device", 0);
            DO_PC_PowerBtnLamp.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_PC_PowerBtnLamp_Channel", 0);
            DO_PC_PowerBtnLamp.Instance.Channel = c;


            d = mem.GetInt32("DO", "DO_Other_Buzzer_Device", 0);
            DO_Other_Buzzer.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Other_Buzzer_Channel", 0);
            DO_Other_Buzzer.Instance.Channel = c;



            d = mem.GetInt32("DO", "DO_CoolKnife_Forward_Device", 0);
            // The CoolKnife outputs read only device and channel. Their related input,
            // DI_Head_CoolKnifeBackPos, was assigned earlier in the DI section together with its
            // active logic.
            DO_CoolKnife_Forward.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CoolKnife_Forward_Channel", 0);
            DO_CoolKnife_Forward.Instance.Channel = c;



            d = mem.GetInt32("DO", "DO_CoolKnife_Pen_Device", 0);
            DO_CoolKnife_Pen.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_CoolKnife_Pen_Channel", 0);
            DO_CoolKnife_Pen.Instance.Channel = c;

            // Red, green and yellow are three independent outputs. Each takes its own device and
            // channel, and nothing here requires them to be on one card.
            d = mem.GetInt32("DO", "DO_Other_TricolouredLight_Red_Device", 0);
            DO_Other_TricolouredLight_Red.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Other_TricolouredLight_Red_Channel", 0);
            DO_Other_TricolouredLight_Red.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Other_TricolouredLight_Green_Device", 0);
            DO_Other_TricolouredLight_Green.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Other_TricolouredLight_Green_Channel", 0);
            DO_Other_TricolouredLight_Green.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Other_TricolouredLight_Yellow_Device", 0);
            DO_Other_TricolouredLight_Yellow.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Other_TricolouredLight_Yellow_Channel", 0);
            DO_Other_TricolouredLight_Yellow.Instance.Channel = c;


            // The numbered intake valves _1 to _9 are written out as separate blocks rather than
            // built in a loop. Changing how many there are means adding or removing whole blocks
            // and their keys by hand.
            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_1_Device", 0);
            DO_Vacuum_IntakeValve_1.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_1_Channel", 0);
            DO_Vacuum_IntakeValve_1.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_2_Device", 0);
            DO_Vacuum_IntakeValve_2.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_2_Channel", 0);
            DO_Vacuum_IntakeValve_2.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_3_Device", 0);
            DO_Vacuum_IntakeValve_3.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_3_Channel", 0);
            DO_Vacuum_IntakeValve_3.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_4_Device", 0);
            DO_Vacuum_IntakeValve_4.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_4_Channel", 0);
            DO_Vacuum_IntakeValve_4.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_5_Device", 0);
            DO_Vacuum_IntakeValve_5.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_5_Channel", 0);
            DO_Vacuum_IntakeValve_5.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_6_Device", 0);
            DO_Vacuum_IntakeValve_6.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_6_Channel", 0);
            DO_Vacuum_IntakeValve_6.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_7_Device", 0);
            DO_Vacuum_IntakeValve_7.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_7_Channel", 0);
            DO_Vacuum_IntakeValve_7.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_8_Device", 0);
            DO_Vacuum_IntakeValve_8.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_8_Channel", 0);
            DO_Vacuum_IntakeValve_8.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_IntakeValve_9_Device", 0);
            DO_Vacuum_IntakeValve_9.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_IntakeValve_9_Channel", 0);
            DO_Vacuum_IntakeValve_9.Instance.Channel = c;


            // The nine area lamps follow the same numbered pattern as the nine numbered intake
            // valves. Nothing links lamp n to valve n; each lamp's device and channel come only
            // from its own keys.
            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_1_Device", 0);
            DO_Vacuum_AreaLamp_1.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_1_Channel", 0);
            DO_Vacuum_AreaLamp_1.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_2_Device", 0);
            DO_Vacuum_AreaLamp_2.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_2_Channel", 0);
            DO_Vacuum_AreaLamp_2.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_3_Device", 0);
            DO_Vacuum_AreaLamp_3.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_3_Channel", 0);
            DO_Vacuum_AreaLamp_3.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_4_Device", 0);
            DO_Vacuum_AreaLamp_4.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_4_Channel", 0);
            DO_Vacuum_AreaLamp_4.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_5_Device", 0);
            DO_Vacuum_AreaLamp_5.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_5_Channel", 0);
            DO_Vacuum_AreaLamp_5.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_6_Device", 0);
            DO_Vacuum_AreaLamp_6.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_6_Channel", 0);
            DO_Vacuum_AreaLamp_6.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_7_Device", 0);
            DO_Vacuum_AreaLamp_7.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_7_Channel", 0);
            DO_Vacuum_AreaLamp_7.Instance.Channel = c;

            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_8_Device", 0);
            DO_Vacuum_AreaLamp_8.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_8_Channel", 0);
            DO_Vacuum_AreaLamp_8.Instance.Channel = c;

            // This is the last assignment. The method has no closing step such as validation or
            // saving, so when it returns, each object holds exactly what the file and getDevice
            // supplied.
            d = mem.GetInt32("DO", "DO_Vacuum_AreaLamp_9_Device", 0);
            DO_Vacuum_AreaLamp_9.Instance.Device = getDevice(d);

            c = mem.GetUInt32("DO", "DO_Vacuum_AreaLamp_9_Channel", 0);
            DO_Vacuum_AreaLamp_9.Instance.Channel = c;

        }


    }
}
