/*
 * Binds the controls of the hardware settings window to configuration values. Most handlers copy a
 * combo index, a button choice or parsed text straight into static FactoryParaList members, so
 * changes stay in memory until a save button writes a file. Separate save buttons persist separate
 * stores: FactoryParaList, the IO source tables via WriteFileIO, the PPU values via
 * Para_MotionCard, and the language strings, and each save shows the same centred, non-modal
 * success message. The DO and DI grids write edited rows back into DOShowList and DIShowList by
 * row index, and the group buttons set curIOType before rebuilding through InitShow. The remaining
 * buttons switch the servo of SelectedAxis on or off through whichever card API Global.CurCard
 * selects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using config;
using adtoCommon;
namespace CutControl
{
    /// <summary>
    /// 硬件设置窗口
    /// </summary>
    public partial class HardWareSet : Form
    {
        private void cb_MachineSystemVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast directly, so the combo's item order must match the SystemVersion
            // declaration order; with no selection, SelectedIndex is -1 and that value is stored
            // as it is.
            FactoryParaList.MachineSystemVersion = (SystemVersion)cb_MachineSystemVersion.SelectedIndex;
        }

        private void cb_Cbelt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same index-to-enum cast, so the cb_Cbelt items must stay in CBeltControlStyle order.
            FactoryParaList.CBeltCtrlStyle = (CBeltControlStyle)cb_Cbelt.SelectedIndex;
        }
        private void cb_CBeltStopPosMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast to CBeltPosModeEnum, so reordering the combo items changes which
            // mode gets stored.
            FactoryParaList.CBeltPosMode = (CBeltPosModeEnum)cb_CBeltStopPosMode.SelectedIndex;
        }
        private void btn_TidyTable_Use_Click(object sender, EventArgs e)
        {
            // Each Use/UnUse pair below sets one FactoryParaList flag to true or false; nothing
            // reaches disk until btn_CfgSave_Click runs.
            FactoryParaList.TidyTableExit = true;
        }

        private void btn_TidyTable_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.TidyTableExit = false;
        }

        private void btn_FeedTable_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.FeedTableExit = true;
        }
        private void btn_FeedTable_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.FeedTableExit = false;
        }

        private void btn_Platen_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.PlatenExit = true;
        }

        private void btn_Platen_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.PlatenExit = false;
        }
        private void btn_LockPlaten_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.LockPlatenExit = true;
        }

        private void btn_LockPlaten_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.LockPlatenExit = false;
        }

        private void btn_Punch_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.PunchExit = true;
        }

        private void btn_Punch_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.PunchExit = false;
        }

        private void btn_PreventImpact_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.PreventImpactExit = true;
        }

        private void btn_PreventImpact_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.PreventImpactExit = false;
        }

        private void btn_TouchScreen_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.TouchScreenExit = true;
        }

        private void btn_TouchScreen_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.TouchScreenExit = false;
        }

        private void btn_BuzzerExit_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.BuzzerExit = true;
        }

        private void btn_BuzzerExit_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.BuzzerExit = false;
        }

        private void btn_TricolouredLight_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.TricolouredLightExit = true;
        }


        private void btn_TricolouredLight_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.TricolouredLightExit = false;
        }

        private void btn_CfgSave_Click(object sender, EventArgs e)
        {
            // The factory parameters are written first, so the file holds exactly what the
            // handlers set, before the vacuum limits below are worked out.
            FactoryParaList.WriteFile();

            // These run after the write, so they work from the factory values just saved.
            IOEnable_Version();


            InitDIOldValue();

            // Caps the bed-change vacuum limit by control style. Level4 clamps
            // CutParaList.MaxV_AirPressChangeBed to at most 3 and fixes the cut limit at 3, so 5
            // becomes 3 while 2 stays 2. Only CutParaList and SimpleParaList in memory change
            // here; this method does not write them to a file.
            if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level4)
            {
                CutParaList.MaxV_AirPressChangeBed = CutParaList.MaxV_AirPressChangeBed > 3 ? 3 : CutParaList.MaxV_AirPressChangeBed;
                SimpleParaList.MaxV_AirPressCut = 3;
            }
            else if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Level8)
            {
                // Level8 works the same way with 7: a value of 9 becomes 7, while 4 stays 4.
                CutParaList.MaxV_AirPressChangeBed = CutParaList.MaxV_AirPressChangeBed > 7 ? 7 : CutParaList.MaxV_AirPressChangeBed;
                SimpleParaList.MaxV_AirPressCut = 7;
            }
            else if (FactoryParaList.VaccumCtrlStyle == VaccumControlStyle.Communication)
            {
                // When both the factory flag and the machine flag for the press DI are set, both
                // limits are taken straight from the machine press settings without clamping.
                if (FactoryParaList.IsHavePressDI && MachineParaList.IsUsePressDI)
                {
                    CutParaList.MaxV_AirPressChangeBed = MachineParaList.VaccumPress_MaxPWhenMoveCBelt;
                    SimpleParaList.MaxV_AirPressCut = MachineParaList.VaccumMaxPress_YaLiMax;
                }
                else
                {
                    // Otherwise the limit is clamped to VaccumMaxFrequency, which also becomes the
                    // cut limit; with a frequency of 50, a value of 60 turns into 50. Any other
                    // control style leaves both limits untouched.
                    CutParaList.MaxV_AirPressChangeBed = CutParaList.MaxV_AirPressChangeBed > MachineParaList.VaccumMaxFrequency ? MachineParaList.VaccumMaxFrequency : CutParaList.MaxV_AirPressChangeBed;
                    SimpleParaList.MaxV_AirPressCut = MachineParaList.VaccumMaxFrequency;
                }
            }

            //=========================================================
            MsgShowForm1 msgForm = new MsgShowForm1();
            // ShowText is set before ReCalFormSize, so the size is computed for this text before
            // Width and Height are read for centring.
            msgForm.ShowText = Language.Other_SaveSuccess;
            msgForm.StartPosition = FormStartPosition.Manual;
            System.Drawing.Point formLocation = new System.Drawing.Point();
            msgForm.ReCalFormSize();
            // Centres the message over this window: with this form at X 100 and 800 wide, and a
            // message 200 wide, X is 100 + 400 - 100 = 400.
            formLocation.X = this.Location.X + (this.Width / 2) - (msgForm.Width / 2);
            formLocation.Y = this.Location.Y + (this.Height / 2) - (msgForm.Height / 2);
            msgForm.Location = formLocation;
            msgForm.TopMost = true;
            // Show is non-modal, so the handler returns at once; TopMost keeps the message above
            // this window.
            msgForm.Show();
        }

        #region 输入输出源表格显示

        private void GV_DO_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing is written back while m_isInitShow is false.
            if (!m_isInitShow) return;
            //获取当前更改的格子
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;
            // The header row (-1) is skipped, and so is column 1, whose state is toggled by
            // GV_DO_CellClick instead of being read from the cell.
            if (rowIndex < 0 || columnIndex == 1) return;
            // Any other cell change rereads the whole row into DOShowList at the same index, so
            // grid rows must stay in DOShowList order.
            DOShowList[rowIndex].Instance.Name = GV_DO.Rows[rowIndex].Cells[DO_C_ProjectName].Value.ToString();
            DOShowList[rowIndex].Instance.Channel = (uint)Convert.ToInt32(GV_DO.Rows[rowIndex].Cells[DO_C_Channel].Value);
            string executeDevice = GV_DO.Rows[rowIndex].Cells[DO_C_IODevice].Value.ToString();
            // The device cell text is matched against the two display names; any other text maps
            // to IODevice.None.
            if (executeDevice == pciMotionCard_name)
                DOShowList[rowIndex].Instance.Device = IODevice.MotionCard;
            else if (executeDevice == pciIOCard_name)
                DOShowList[rowIndex].Instance.Device = IODevice.IOCard;
            else
                DOShowList[rowIndex].Instance.Device = IODevice.None;
        }
        private void GV_DI_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the same guard as the DO grid, but here only negative indices are skipped and
            // every column, including the logic column, is read back.
            if (!m_isInitShow) return;
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;

            if (rowIndex < 0 || columnIndex < 0) return;
            DIShowList[rowIndex].Instance.Name = GV_DI.Rows[rowIndex].Cells[DI_C_ProjectName].Value.ToString();
            // ActiveLogic is read from the DI_C_Logic cell as an integer and cast to uint.
            DIShowList[rowIndex].Instance.ActiveLogic = (uint)Convert.ToInt32(GV_DI.Rows[rowIndex].Cells[DI_C_Logic].Value);
            DIShowList[rowIndex].Instance.Channel = (uint)Convert.ToInt32(GV_DI.Rows[rowIndex].Cells[DI_C_Channel].Value);
            string executeDevice = GV_DI.Rows[rowIndex].Cells[DI_C_IODevice].Value.ToString();
            if (executeDevice == pciMotionCard_name)
                DIShowList[rowIndex].Instance.Device = IODevice.MotionCard;
            else if (executeDevice == pciIOCard_name)
                DIShowList[rowIndex].Instance.Device = IODevice.IOCard;
            else
                DIShowList[rowIndex].Instance.Device = IODevice.None;
        }
        private void btn_Head_Click(object sender, EventArgs e)
        {
            // curIOType is set before InitShow, so the rebuild uses the chosen group; each group
            // button below follows this pattern.
            curIOType = IOType.Head;
            InitShow();
        }

        private void btn_CBelt_Click(object sender, EventArgs e)
        {
            curIOType = IOType.CBelt;
            InitShow();
        }

        private void btn_TidyTable_Click(object sender, EventArgs e)
        {
            curIOType = IOType.TidyTable;
            InitShow();
        }

        private void btn_YPlatform_Click(object sender, EventArgs e)
        {
            curIOType = IOType.YPlatform;
            InitShow();
        }

        private void btn_Vacuum_Click(object sender, EventArgs e)
        {
            curIOType = IOType.Vacuum;
            InitShow();
        }

        private void btn_Axis_Click(object sender, EventArgs e)
        {
            curIOType = IOType.Axis;
            InitShow();
        }

        private void btn_Other_Click(object sender, EventArgs e)
        {
            curIOType = IOType.Other;
            InitShow();
        }
        private void btn_ALL_Click(object sender, EventArgs e)
        {
            curIOType = IOType.ALL;
            InitShow();
        }


        private void GV_DO_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            // A click in column 1 flips the Value of that row's DOShowList entry; the bounds check
            // drops clicks on the header or on rows past the end of the list.
            if (colIndex == 1)
            {
                if (e.RowIndex >= 0 && e.RowIndex < DOShowList.Count)
                {
                    bool value = false;
                    value = DOShowList[e.RowIndex].Value;
                    DOShowList[e.RowIndex].Value = !DOShowList[e.RowIndex].Value;
                }
            }
        }

        //======================================================================================
        //保存输入输出源设置

        private void btn_SaveIO_Click(object sender, EventArgs e)
        {
            // WriteFileIO persists the IO source lists, then the same centred message as in
            // btn_CfgSave_Click is shown.
            WriteFileIO();
            MsgShowForm1 msgForm = new MsgShowForm1();
            msgForm.ShowText = Language.Other_SaveSuccess;
            msgForm.StartPosition = FormStartPosition.Manual;

            System.Drawing.Point formLocation = new System.Drawing.Point();
            msgForm.ReCalFormSize();
            formLocation.X = this.Location.X + (this.Width / 2) - (msgForm.Width / 2);
            formLocation.Y = this.Location.Y + (this.Height / 2) - (msgForm.Height / 2);
            msgForm.Location = formLocation;
            msgForm.TopMost = true;
            msgForm.Show();
        }

        #endregion
        private void cbVaccumLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast to VaccumControlStyle; the chosen style decides which limit branch
            // btn_CfgSave_Click takes at the next save.
            FactoryParaList.VaccumCtrlStyle = (VaccumControlStyle)cbVaccumLevel.SelectedIndex;
        }

        private void btn_IsCanVaccumWhenCBed_OK_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsCanVaccumWhenCBed = true;
        }
        private void btn_IsCanVaccumWhenCBed_NO_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsCanVaccumWhenCBed = false;
        }
        private void tb_VaccumLevelWhenCBed_TextChanged(object sender, EventArgs e)
        {
            int testNum = 0;
            // The value is stored only when the text parses as an integer; otherwise the previous
            // value stays and the box keeps the text. For example, "12a" changes nothing, while
            // "12" stores 12.
            if (int.TryParse(tb_VaccumLevelWhenCBed.Text, out testNum))
            {
                FactoryParaList.MaxVaccumLevelWhenCBed = Convert.ToInt32(tb_VaccumLevelWhenCBed.Text);
            }
        }
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Each PPU box is parsed on its own. A failure shows a message prefixed with the box
            // number and leaves that value as it was, while the other boxes are still taken; for
            // example, "abc" in tb_PPU_2 shows a message beginning with "2" and keeps YPPU.
            double testNum = 0;
            if (!double.TryParse(tb_PPU_1.Text, out testNum))
                MessageBox.Show("1" + Language.Other_Hard_Msg_InputNum);
            else
                XPPU = testNum;
            if (!double.TryParse(tb_PPU_2.Text, out testNum))
                MessageBox.Show("2" + Language.Other_Hard_Msg_InputNum);
            else
                YPPU = testNum;
            if (!double.TryParse(tb_PPU_3.Text, out testNum))
                MessageBox.Show("3" + Language.Other_Hard_Msg_InputNum);
            else
                ZPPU = testNum;
            if (!double.TryParse(tb_PPU_4.Text, out testNum))
                MessageBox.Show("4" + Language.Other_Hard_Msg_InputNum);
            else
                UPPU = testNum;
            if (!double.TryParse(tb_PPU_9.Text, out testNum))
                MessageBox.Show("9" + Language.Other_Hard_Msg_InputNum);
            else
                CBeltPPU = testNum;
            // The file is written even when some boxes failed, so one save can mix new and old PPU
            // values.
            Para_MotionCard.WriteFile();

            MsgShowForm1 msgForm = new MsgShowForm1();
            msgForm.ShowText = Language.Other_SaveSuccess;
            msgForm.StartPosition = FormStartPosition.Manual;

            System.Drawing.Point formLocation = new System.Drawing.Point();
            msgForm.ReCalFormSize();
            formLocation.X = this.Location.X + (this.Width / 2) - (msgForm.Width / 2);
            formLocation.Y = this.Location.Y + (this.Height / 2) - (msgForm.Height / 2);
            msgForm.Location = formLocation;
            msgForm.TopMost = true;
            msgForm.Show();
        }

        private void tb_IOCardNum_TextChanged(object sender, EventArgs e)
        {
            int testNum = 0;
            if (int.TryParse(tb_IOCardNum.Text, out testNum))
            {
                // As with the other numeric boxes, only text that parses as an integer updates
                // IOCardNum.
                FactoryParaList.IOCardNum = Convert.ToInt32(tb_IOCardNum.Text);
            }
        }
        private void tb_AxisNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast to MotionCardAxisNum_Enum, so the item order must follow that
            // enum.
            FactoryParaList.MotionCardAxisNum = (MotionCardAxisNum_Enum)tb_AxisNum.SelectedIndex;
        }


        private void btn_cfg_Click(object sender, EventArgs e)
        {
            CfgForm motFm = new CfgForm();
            // The path is set before Init. ShowDialog blocks until the dialog closes, and
            // SetMotionPara then runs however the dialog was closed.
            motFm.SetCfgPath(boartCfgPath);
            motFm.Init();
            motFm.ShowDialog();
            SetMotionPara();
        }

        private void btn_LanguageSave_Click(object sender, EventArgs e)
        {
            // Writes the language strings to XML, then shows the same centred message as the other
            // saves.
            Language.WriteFile_xml();
            
            MsgShowForm1 msgForm = new MsgShowForm1();
            msgForm.ShowText = Language.Other_SaveSuccess;
            msgForm.StartPosition = FormStartPosition.Manual;

            System.Drawing.Point formLocation = new System.Drawing.Point();
            msgForm.ReCalFormSize();
            formLocation.X = this.Location.X + (this.Width / 2) - (msgForm.Width / 2);
            formLocation.Y = this.Location.Y + (this.Height / 2) - (msgForm.Height / 2);
            msgForm.Location = formLocation;
            msgForm.TopMost = true;
            msgForm.Show();
        }

        private void btn_IsHavePressDI_OK_Click(object sender, EventArgs e)
        {
            // This flag is one of the two conditions btn_CfgSave_Click checks in Communication
            // mode before taking the machine press limits.
            FactoryParaList.IsHavePressDI = true;
        }

        private void btn_IsHavePressDI_NO_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHavePressDI = false;
        }

        private void btn_IsHave_DI_Head_ClothPress_UPPos_OK_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_DI_Head_ClothPress_UPPos = true;
        }

        private void btn_IsHave_DI_Head_ClothPress_UPPos_NO_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_DI_Head_ClothPress_UPPos = false;
        }

        private void btn_DieLun_Click(object sender, EventArgs e)
        {
            // The DieLun, ShuangLun and GeBo buttons each set GrandWheelType to one value, so the
            // last one clicked wins.
            FactoryParaList.GrandWheelType = GrandType.DieLun;
        }

        private void btn_ShuangLun_Click(object sender, EventArgs e)
        {
            FactoryParaList.GrandWheelType = GrandType.ShuangLun;
        }

        private void btn_IsHaveUpPlasic_OK_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHaveUpPlasic = true;
        }

        private void btn_IsHaveUpPlasic_NO_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHaveUpPlasic = false;
        }

        private void btn_IsHave_CbeltFeed_OK_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_CbeltFeed = true;
        }

        private void btn_IsHave_CbeltFeed_NO_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_CbeltFeed = false;
        }

        private void btn_IsHave_TidyTableFeed_OK_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_TidyTableFeed = true;
        }

        private void btn_IsHave_TidyTableFeed_NO_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_TidyTableFeed = false;
        }

        private void btn_IsHave_JinQiFa_OK_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_JinQiFa = true;
        }

        private void btn_IsHave_JinQiFa_NO_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHave_JinQiFa = false;
        }

        private void cb_TidyCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast to TidyTableCtrl, so the combo order must match that enum.
            FactoryParaList.TidyCtrlType = (TidyTableCtrl)cb_TidyCtrl.SelectedIndex;
        }

        private void tb_0909Section_TextChanged(object sender, EventArgs e)
        {
            int testNum = 0;
            // E0909Section is set only from integer text; any other text is ignored.
            if (int.TryParse(tb_0909Section.Text, out testNum))
            {
                FactoryParaList.E0909Section = Convert.ToInt32(tb_0909Section.Text);
            }
        }

        private void btn_IsHaveCoolKnife_Use_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHaveCoolKnife = true;
        }

        private void btn_IsHaveCoolKnife_UnUse_Click(object sender, EventArgs e)
        {
            FactoryParaList.IsHaveCoolKnife = false;
        }

        private void Btn_SevOff_Click(object sender, EventArgs e)
        {
            // When Global.CurCard is CardType.GG, the GT_ call takes only the axis; every other
            // card type uses the LH_ call, which also takes Global.DNum. The servo buttons below
            // repeat this two-way branch.
            if (Global.CurCard == CardType.GG)
                GuGaoAPI_Old.GT_AxisOff(SelectedAxis);
            else
                WJAPI.LH_AxisOff(SelectedAxis, Global.DNum);
        }

        private void btn_Sev_Click(object sender, EventArgs e)
        {
            // Same branch as above, here switching the servo on.
            if (Global.CurCard == CardType.GG)
                GuGaoAPI_Old.GT_AxisOn(SelectedAxis);
            else
                WJAPI.LH_AxisOn(SelectedAxis, Global.DNum);
        }

        private void btn_GeBo_Click(object sender, EventArgs e)
        {
            FactoryParaList.GrandWheelType = GrandType.GeBo;
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            if (Global.CurCard == CardType.GG)
                GuGaoAPI_Old.GT_AxisOn(SelectedAxis);
            else
                WJAPI.LH_AxisOn(SelectedAxis, Global.DNum);
        }

        private void button3_Click(object sender, EventArgs e)
        {

        }

        private void button5_Click(object sender, EventArgs e)
        {
            if (Global.CurCard == CardType.GG)
                GuGaoAPI_Old.GT_AxisOff(SelectedAxis);
            else
                WJAPI.LH_AxisOff(SelectedAxis, Global.DNum);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (Global.CurCard == CardType.GG)
                GuGaoAPI_Old.GT_AxisOn(SelectedAxis);
            else
                WJAPI.LH_AxisOn(SelectedAxis, Global.DNum);
        }

        private void HardWareSet_Shown(object sender, EventArgs e)
        {
        }

        private void btn_GearDir_true_Click(object sender, EventArgs e)
        {
            FactoryParaList.GearDir = true;
        }

        private void btn_GearDir_false_Click(object sender, EventArgs e)
        {
            FactoryParaList.GearDir = false;
        }

        private void btn_ShiLiaoTai_StopType_Btn_Click(object sender, EventArgs e)
        {
            // The Btn button stores false and the Up button stores true; the GangMao pair below
            // uses the same mapping.
            FactoryParaList.ShiLiaoTaiStopType = false;
        }

        private void btn_ShiLiaoTai_StopType_Up_Click(object sender, EventArgs e)
        {
            FactoryParaList.ShiLiaoTaiStopType = true;
        }

        private void btn_GangMao_StopType_Btn_Click(object sender, EventArgs e)
        {
            FactoryParaList.GangMaoStopType = false;
        }

        private void btn_GangMao_StopType_Up_Click(object sender, EventArgs e)
        {
            FactoryParaList.GangMaoStopType = true;
        }

        private void button2_Click_2(object sender, EventArgs e)
        {
          
        }

        private void tb_CbeltPosCheckTime_TextChanged(object sender, EventArgs e)
        {
            double testNum = 0;
            // Unlike the other numeric boxes, invalid text is replaced by the stored value, so the
            // box cannot be left empty or unparsable. Setting Text raises TextChanged again, and
            // that call parses the text and stores the same number.
            if (double.TryParse(tb_CbeltPosCheckTime.Text, out testNum))
            {
                FactoryParaList.CbeltPosCheckTime = Convert.ToDouble(tb_CbeltPosCheckTime.Text);
            }
            else
            {
                tb_CbeltPosCheckTime.Text = FactoryParaList.CbeltPosCheckTime.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if it was created;
            // base.Dispose always runs last.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //===============================================================================
    }
}
