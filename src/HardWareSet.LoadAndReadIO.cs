/*
 * Fills the hardware settings form from stored values when it opens, sets the display text for the
 * current language, and loads the IO card settings from an ini file. HardWareSet_Load shows
 * numbers as text, puts enum-backed choices in combo boxes whose SelectedIndex is the stored value
 * cast to int, and marks each two- or three-way option by painting the chosen button red and its
 * partners transparent. Closing the form stops timer1, rereads the IO file and FactoryParaList,
 * and clears m_isInitShow. ReadFileIO first makes sure the IO directory and file exist, then
 * creates or reuses the shared IniFile and hands off to readio.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using log4net;

namespace CutControl
{
    public partial class HardWareSet : System.Windows.Forms.Form
    {
        #region event
        /// <summary>
        /// Runs on the form's Load event, before the form is first drawn. It reads the PPU fields
        /// and FactoryParaList as they are at that moment and only writes them into controls. It
        /// changes no stored setting.
        /// </summary>
        private void HardWareSet_Load(object sender, System.EventArgs e)
        {
            // LoadLang sets captions, labels and grid headers only. The combo box item texts below
            // come straight from Language and do not depend on it.
            InitShow();
            LoadLang();
            // The pulse-per-unit values for the four axes and the conveyor belt are shown with
            // plain ToString. They appear in the current culture's number format.
            tb_PPU_1.Text = XPPU.ToString();
            tb_PPU_2.Text = YPPU.ToString();
            tb_PPU_3.Text = ZPPU.ToString();
            tb_PPU_4.Text = UPPU.ToString();
            tb_PPU_9.Text = CBeltPPU.ToString();

            //系统版本
            cb_MachineSystemVersion.Items.Clear();
            // Items are cleared first so that running Load again does not add duplicates. The add
            // order fixes the index of each text: EH_01 at 0, EH_02 at 1, EL_01 at 2, E0909 at 3.
            cb_MachineSystemVersion.Items.Add(SystemVersion.EH_01.ToString());
            cb_MachineSystemVersion.Items.Add(SystemVersion.EH_02.ToString());
            cb_MachineSystemVersion.Items.Add(SystemVersion.EL_01.ToString());
            cb_MachineSystemVersion.Items.Add(SystemVersion.E0909.ToString());
            // Selects by position, not by text. For example, a stored value that casts to 3
            // selects the fourth item added, E0909. Any value outside 0..3 makes the SelectedIndex
            // setter throw ArgumentOutOfRangeException, and the rest of Load would not run.
            cb_MachineSystemVersion.SelectedIndex = (int)FactoryParaList.MachineSystemVersion;

            //送料带
            cb_Cbelt.Items.Clear();
            cb_Cbelt.Items.Add(Language.Other_Hard_CBeltCtrlStyle_GuDing);
            cb_Cbelt.Items.Add(Language.Other_Hard_CBeltCtrlStyleMove);
            // Same pattern with two items. A CBeltCtrlStyle that casts to 0 selects the
            // Other_Hard_CBeltCtrlStyle_GuDing text and 1 selects the
            // Other_Hard_CBeltCtrlStyleMove text. Any other value throws.
            cb_Cbelt.SelectedIndex = (int)FactoryParaList.CBeltCtrlStyle;
            //送料带位置模式
            cb_CBeltStopPosMode.Items.Clear();
            cb_CBeltStopPosMode.Items.Add(Language.Other_Hard_CBeltPosMode_ChiLun);
            cb_CBeltStopPosMode.Items.Add(Language.Other_Hard_CBeltPosMode_BianMaQi);
            // CBeltPosMode must cast to 0 or 1. Those map to the ChiLun and BianMaQi texts, in the
            // order they were added.
            cb_CBeltStopPosMode.SelectedIndex = (int)FactoryParaList.CBeltPosMode;

            //负压吸力
            cbVaccumLevel.Items.Clear();
            cbVaccumLevel.Items.Add(Language.Other_Hard_VaccumCtrlStyle_4);
            cbVaccumLevel.Items.Add(Language.Other_Hard_VaccumCtrlStyle_8);
            cbVaccumLevel.Items.Add(Language.Other_Hard_VaccumCtrlStyle_modbus);
            // Three entries here, so VaccumCtrlStyle must cast to 0, 1 or 2. A value of 2 selects
            // the modbus entry.
            cbVaccumLevel.SelectedIndex = (int)FactoryParaList.VaccumCtrlStyle;

            //锁压板
            if (FactoryParaList.LockPlatenExit)
            {
                // In each pair, Red marks the choice that matches the stored flag and Transparent
                // marks the other. Every if/else below sets both buttons, so exactly one button of
                // each pair ends up red, whatever colours they had before.
                btn_LockPlaten_Use.BackColor = System.Drawing.Color.Red;
                btn_LockPlaten_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_LockPlaten_Use.BackColor = System.Drawing.Color.Transparent;
                btn_LockPlaten_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //压板
            if (FactoryParaList.PlatenExit)
            {
                btn_Platen_Use.BackColor = System.Drawing.Color.Red;
                btn_Platen_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_Platen_Use.BackColor = System.Drawing.Color.Transparent;
                btn_Platen_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //整料台
            if (FactoryParaList.TidyTableExit)
            {
                btn_TidyTable_Use.BackColor = System.Drawing.Color.Red;
                btn_TidyTable_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_TidyTable_Use.BackColor = System.Drawing.Color.Transparent;
                btn_TidyTable_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //送料台
            if (FactoryParaList.FeedTableExit)
            {
                btn_FeedTable_Use.BackColor = System.Drawing.Color.Red;
                btn_FeedTable_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_FeedTable_Use.BackColor = System.Drawing.Color.Transparent;
                btn_FeedTable_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //送料带位置检测时间
            tb_CbeltPosCheckTime.Text = FactoryParaList.CbeltPosCheckTime.ToString();
            //蜂鸣器
            if (FactoryParaList.BuzzerExit)
            {
                btn_BuzzerExit_Use.BackColor = System.Drawing.Color.Red;
                btn_BuzzerExit_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_BuzzerExit_Use.BackColor = System.Drawing.Color.Transparent;
                btn_BuzzerExit_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //是否有刀冷
            if (FactoryParaList.IsHaveCoolKnife)
            {
                btn_IsHaveCoolKnife_Use.BackColor = System.Drawing.Color.Red;
                btn_IsHaveCoolKnife_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_IsHaveCoolKnife_Use.BackColor = System.Drawing.Color.Transparent;
                btn_IsHaveCoolKnife_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //三色灯
            if (FactoryParaList.TricolouredLightExit)
            {
                btn_TricolouredLight_Use.BackColor = System.Drawing.Color.Red;
                btn_TricolouredLight_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_TricolouredLight_Use.BackColor = System.Drawing.Color.Transparent;
                btn_TricolouredLight_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //冲头
            if (FactoryParaList.PunchExit)
            {
                btn_Punch_Use.BackColor = System.Drawing.Color.Red;
                btn_Punch_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_Punch_Use.BackColor = System.Drawing.Color.Transparent;
                btn_Punch_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //压铺时切布抽气
            if (FactoryParaList.IsCanVaccumWhenCBed)
            {
                // IsCanVaccumWhenCBed uses OK/NO buttons instead of Use/UnUse but keeps the same
                // rule: true paints OK red, false paints NO red.
                btn_IsCanVaccumWhenCBed_OK.BackColor = System.Drawing.Color.Red;
                btn_IsCanVaccumWhenCBed_NO.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_IsCanVaccumWhenCBed_OK.BackColor = System.Drawing.Color.Transparent;
                btn_IsCanVaccumWhenCBed_NO.BackColor = System.Drawing.Color.Red;
            } 
            //防冲撞
            if (FactoryParaList.PreventImpactExit)
            {
                btn_PreventImpact_Use.BackColor = System.Drawing.Color.Red;
                btn_PreventImpact_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_PreventImpact_Use.BackColor = System.Drawing.Color.Transparent;
                btn_PreventImpact_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //触摸屏
            if (FactoryParaList.TouchScreenExit)
            {
                btn_TouchScreen_Use.BackColor = System.Drawing.Color.Red;
                btn_TouchScreen_UnUse.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_TouchScreen_Use.BackColor = System.Drawing.Color.Transparent;
                btn_TouchScreen_UnUse.BackColor = System.Drawing.Color.Red;
            }
            //压裤是否有机械定位信号
            if (FactoryParaList.IsHave_DI_Head_ClothPress_UPPos)
            {
                // The else branch writes the NO button before the OK button. Only the final
                // colours matter, so the order has no effect.
                btn_IsHave_DI_Head_ClothPress_UPPos_OK.BackColor = System.Drawing.Color.Red;
                btn_IsHave_DI_Head_ClothPress_UPPos_NO.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_IsHave_DI_Head_ClothPress_UPPos_NO.BackColor = System.Drawing.Color.Red;
                btn_IsHave_DI_Head_ClothPress_UPPos_OK.BackColor = System.Drawing.Color.Transparent;
            }

            // GearDir maps true to btn_GearDir_true and false to btn_GearDir_false. The buttons
            // are named after the bool value rather than a Use/UnUse pair.
            if (FactoryParaList.GearDir)
            {
                btn_GearDir_true.BackColor = System.Drawing.Color.Red;
                btn_GearDir_false.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_GearDir_false.BackColor = System.Drawing.Color.Red;
                btn_GearDir_true.BackColor = System.Drawing.Color.Transparent;
            }

            // For ShiLiaoTaiStopType, true selects the _Up button and false the _Btn button.
            // GangMaoStopType below uses the same mapping.
            if (FactoryParaList.ShiLiaoTaiStopType)
            {
                btn_ShiLiaoTai_StopType_Up.BackColor = System.Drawing.Color.Red;
                btn_ShiLiaoTai_StopType_Btn.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_ShiLiaoTai_StopType_Btn.BackColor = System.Drawing.Color.Red;
                btn_ShiLiaoTai_StopType_Up.BackColor = System.Drawing.Color.Transparent;
            }
            
            if (FactoryParaList.GangMaoStopType)
            {
                btn_GangMao_StopType_Up.BackColor = System.Drawing.Color.Red;
                btn_GangMao_StopType_Btn.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_GangMao_StopType_Btn.BackColor = System.Drawing.Color.Red;
                btn_GangMao_StopType_Up.BackColor = System.Drawing.Color.Transparent;
            }

            if (FactoryParaList.IsHavePressDI)
            {
                btn_IsHavePressDI_OK.BackColor = System.Drawing.Color.Red;
                btn_IsHavePressDI_NO.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_IsHavePressDI_NO.BackColor = System.Drawing.Color.Red;
                btn_IsHavePressDI_OK.BackColor = System.Drawing.Color.Transparent;
            }

            if (FactoryParaList.IsHaveUpPlasic)
            {
                btn_IsHaveUpPlasic_OK.BackColor = System.Drawing.Color.Red;
                btn_IsHaveUpPlasic_NO.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                btn_IsHaveUpPlasic_NO.BackColor = System.Drawing.Color.Red;
                btn_IsHaveUpPlasic_OK.BackColor = System.Drawing.Color.Transparent;
            }

            // GrandWheelType is checked against three GrandType values in turn. If it holds any
            // other value, no branch runs and all three buttons keep the colours they already had.
            if (FactoryParaList.GrandWheelType == GrandType.DieLun)
            {
                btn_DieLun.BackColor = System.Drawing.Color.Red;
                btn_ShuangLun.BackColor = System.Drawing.Color.Transparent;
                btn_GeBo.BackColor = System.Drawing.Color.Transparent;
            }
            else if (FactoryParaList.GrandWheelType == GrandType.ShuangLun)
            {
                btn_ShuangLun.BackColor = System.Drawing.Color.Red;
                btn_DieLun.BackColor = System.Drawing.Color.Transparent;
                btn_GeBo.BackColor = System.Drawing.Color.Transparent;
            }
            else if (FactoryParaList.GrandWheelType == GrandType.GeBo)
            {
                btn_ShuangLun.BackColor = System.Drawing.Color.Transparent;
                btn_DieLun.BackColor = System.Drawing.Color.Transparent;
                btn_GeBo.BackColor = System.Drawing.Color.Red;
            }

            // These three values are shown as plain text with no range check. Whatever is stored,
            // including zero, is displayed as is.
            tb_VaccumLevelWhenCBed.Text = FactoryParaList.MaxVaccumLevelWhenCBed.ToString();
            tb_IOCardNum.Text = FactoryParaList.IOCardNum.ToString();
            tb_0909Section.Text = FactoryParaList.E0909Section.ToString();

            tb_AxisNum.Items.Clear();
            tb_AxisNum.Items.Add(Language.Other_Hard_MotionCardAxisNum_4);
            tb_AxisNum.Items.Add(Language.Other_Hard_MotionCardAxisNum_8);
            // The stored value is a list position, not an axis count: 0 selects the 4-axis text
            // and 1 the 8-axis text. A value that casts to 4 or 8 would be out of range for the
            // two items and would throw.
            tb_AxisNum.SelectedIndex = (int)FactoryParaList.MotionCardAxisNum;

            cb_TidyCtrl.Items.Clear();
            cb_TidyCtrl.Items.Add(Language.Other_Hard_TidyCtrlType_DanDong);
            cb_TidyCtrl.Items.Add(Language.Other_Hard_TidyCtrlType_Liandong);
            // TidyCtrlType follows the same two-item rule: 0 selects the DanDong text and 1 the
            // Liandong text.
            cb_TidyCtrl.SelectedIndex = (int)FactoryParaList.TidyCtrlType;

            // timer1 is started last. HardWareSet_FormClosed stops it, so it ticks only while the
            // form is open.
            timer1.Start();
        }

        /// <summary>
        /// Copies display strings from Language onto the window caption, tabs, labels, buttons,
        /// group boxes and grid column headers. It reads no stored setting and changes no button
        /// colour, so calling it again only reapplies the text.
        /// </summary>
        private void LoadLang()
        {
            //窗口名字
            this.Text = Language.Other_Hard_Caption;
            //"设  备"; //tabPage2
            tabPage2.Text = Language.Other_Hard_tabControl1;
            //"IO配置"; //tabPage6
            tabPage6.Text = Language.Other_Hard_tabControl2;
            //"设备参数"; //tabPage1
            tabPage1.Text = Language.Other_Hard_tabControl3;
            //机器型号:
            lb_MacType.Text = Language.Other_Hard_lb_MacType;
            //送料带:
            lb_Cbelt.Text = Language.Other_Hard_lb_Cbelt;
            lb_ShiLiaoTai.Text = Language.Other_Hard_lb_ShiLiaoTai;
            //送料台:
            lb_SongLiaoTai.Text = Language.Other_Hard_lb_SongLiaoTai;
            //压板:
            lb_YaPan.Text = Language.Other_Hard_lb_YaPan;
            //锁压板:
            lb_SuoPan.Text = Language.Other_Hard_lb_SuoPan;
            //冲孔:
            lb_Punch.Text = Language.Other_Hard_lb_Punch;
            //防撞:
            lb_FangZhuang.Text = Language.Other_Hard_lb_FangZhuang;
            //触摸屏:
            lb_ChuMoPing.Text = Language.Other_Hard_lb_ChuMoPing;
            //压板定位:
            lb_PressDI.Text = Language.Other_Hard_lb_PressDI;
            //保存:
            btn_CfgSave.Text = Language.Other_Hard_btn_CfgSave;
            //取布带故障时间:
            lb_CeltFaultTime.Text = Language.Other_Hard_lb_CeltFaultTime;
            //取布带位置模式:
            lb_CbeltPosType.Text = Language.Other_Hard_lb_CbeltPosType;
            //蜂鸣器:
            lb_FengMing .Text = Language.Other_Hard_lb_FengMing;
            //三色灯:
            lb_SanSe.Text = Language.Other_Hard_lb_SanSe;
            //负压类型:
            lb_VaccumType.Text = Language.Other_Hard_lb_VaccumType;
            //吸气长时间换强弱吸气?
            lb_XiQiHuanChuang.Text = Language.Other_Hard_lb_XiQiHuanChuang;
            //切割时最大吸力?
            lb_HuanChuangZuiDaXiLi.Text = Language.Other_Hard_lb_HuanChuangZuiDaXiLi;
            //IO板卡数量:
            lb_IOBoardNum.Text = Language.Other_Hard_lb_IOBoardNum;
            //板卡轴数:
            lb_AxisNum.Text = Language.Other_Hard_lb_AxisNum;
            //0909:
            lb_0909Num.Text = Language.Other_Hard_lb_0909Num;
            //保存:
            btn_LanguageSave.Text = Language.Other_Hard_btn_LanguageSave;
            //送料带？?
            lb_CbeltDir.Text = Language.Other_Hard_lb_CbeltDir;
            //压板定位信号:
            lb_YaPanDI.Text = Language.Other_Hard_lb_YaPanDI;
            lb_MoDaoType.Text = Language.Other_Hard_lb_MoDaoType;
            lb_ShangDing.Text = Language.Other_Hard_lb_ShangDing;
            lb_GangMaoJiaoTa.Text = Language.Other_Hard_lb_GangMaoJiaoTa;
            //"是否有铺布台接近开关"
            lb_ShiLiaoTaiJiaoTa.Text = Language.Other_Hard_lb_ShiLiaoTaiJiaoTa;
            //是否有气胀轮
            lb_JinQIFa.Text = Language.Other_Hard_lb_JinQIFa;
            //是否有刀冷
            lb_DaoLeng.Text = Language.Other_Hard_lb_DaoLeng;
            //取布台电机按钮控制?
            lb_ShiLiaoTaiCtrl.Text = Language.Other_Hard_lb_ShiLiaoTaiCtrl;
            //取布台停止位置：
            lb_ShiLiaoTaiStop.Text = Language.Other_Hard_lb_ShiLiaoTaiStop;
            
            lb_GangMaoTingZhi.Text = Language.Other_Hard_lb_GangMaoTingZhi;

            // From here the captions follow the panels they belong to: the IO category buttons and
            // IO page labels, the PPU group, axis control, speed, move and point-to-point
            // controls, and the U-axis status block.
            btn_Head.Text = Language.Other_Hard_btn_Head;
            btn_CBelt.Text = Language.Other_Hard_btn_CBelt;
            btn_TidyTable.Text = Language.Other_Hard_btn_TidyTable;
            btn_YPlatform.Text = Language.Other_Hard_btn_YPlatform;
            btn_Vacuum.Text = Language.Other_Hard_btn_Vacuum;
            btn_Axis.Text = Language.Other_Hard_btn_Axis;
            btn_Other.Text = Language.Other_Hard_btn_Other;
            btn_ALL.Text = Language.Other_Hard_btn_ALL;

            lb_OutPut.Text = Language.Other_Hard_lb_OutPut;
            lb_GangMaoBianMaQiPos.Text = Language.Other_Hard_lb_GangMaoBianMaQiPos;
            lb_JiuPianADC.Text = Language.Other_Hard_lb_JiuPianADC;
            lb_PressADC.Text = Language.Other_Hard_lb_PressADC;
            lb_InPut.Text = Language.Other_Hard_lb_InPut;
            btn_SaveIO.Text = Language.Other_Hard_btn_SaveIO;

            gb_PPUSet.Text = Language.Other_Hard_gb_PPUSet;
            lb_XPPU.Text = Language.Other_Hard_lb_XPPU;
            lb_YPPU.Text = Language.Other_Hard_lb_YPPU;
            lb_ZPPU.Text = Language.Other_Hard_lb_ZPPU;
            lb_UPPU.Text = Language.Other_Hard_lb_UPPU;
            lb_CbeltPPU.Text = Language.Other_Hard_lb_CbeltPPU;
            btn_Save.Text = Language.Other_Hard_btn_Save;

            gb_AxisCtrl.Text = Language.Other_Hard_gb_AxisCtrl;
            btn_1.Text = Language.Other_Hard_btn_1;
            btn_2.Text = Language.Other_Hard_btn_2;
            btn_3.Text = Language.Other_Hard_btn_3;
            btn_4.Text = Language.Other_Hard_btn_4;
            btn_5.Text = Language.Other_Hard_btn_5;
            btn_6.Text = Language.Other_Hard_btn_6;
            btn_7.Text = Language.Other_Hard_btn_7;
            btn_8.Text = Language.Other_Hard_btn_8;
            btn_cfg.Text = Language.Other_Hard_btn_cfg;
            btn_Test.Text = Language.Other_Hard_btn_Test;

            // Servo off and servo on buttons get separate strings, so each can be translated on
            // its own.
            btn_SevOff.Text = Language.Other_Hard_btn_SevOff;
            btn_SevOn.Text = Language.Other_Hard_btn_SevOn;

            gb_SetSpeed.Text = Language.Other_Hard_gb_SetSpeed;
            lb_Speed.Text = Language.Other_Hard_lb_Speed;
            lb_Acc.Text = Language.Other_Hard_lb_Acc;
            btn_Set.Text = Language.Other_Hard_btn_Set;

            gb_Move.Text = Language.Other_Hard_gb_Move;
            gb_PTP.Text = Language.Other_Hard_gb_PTP;
            lb_TarPos.Text = Language.Other_Hard_lb_TarPos;
            radioButtonAxisRel.Text = Language.Other_Hard_radioButtonAxisRel;
            radioButtonAxisAbs.Text = Language.Other_Hard_radioButtonAxisAbs;

            btnPtP.Text = Language.Other_Hard_btnPtP;
            btnStop.Text = Language.Other_Hard_btnStop;

            // The labels with the _U suffix belong to the gp_Axis4 group. Each label gets its own
            // Language entry, so status, velocity, command, actual position, alarm, limit and
            // origin texts can differ per language.
            gp_Axis4.Text = Language.Other_Hard_gp_Axis4;
            lb_Status_U.Text = Language.Other_Hard_lb_Status_U;
            lb_Vel_U.Text = Language.Other_Hard_lb_Vel_U;
            lb_Acc_U.Text = Language.Other_Hard_lb_Acc_U;
            lb_Cmd_U.Text = Language.Other_Hard_lb_Cmd_U;
            lb_Aul_U.Text = Language.Other_Hard_lb_Aul_U;
            lb_CmdAulDif_U.Text = Language.Other_Hard_lb_CmdAulDif_U;
            lb_Alarm_U.Text = Language.Other_Hard_lb_Alarm_U;
            lb_EMG_U.Text = Language.Other_Hard_lb_EMG_U;
            lb_ORG_U.Text = Language.Other_Hard_lb_ORG_U;
            lb_SevOn_U.Text = Language.Other_Hard_lb_SevOn_U;
            lb_PEL_U.Text = Language.Other_Hard_lb_PEL_U;
            lb_NEL_U.Text = Language.Other_Hard_lb_NEL_U;
            btnReset.Text = Language.Other_Hard_btnReset;

            btn_ShiLiaoTai_StopType_Btn.Text = Language.Other_Hard_btn_ShiLiaoTai_StopType_Btn;
            btn_ShiLiaoTai_StopType_Up.Text = Language.Other_Hard_btn_ShiLiaoTai_StopType_Up;
            btn_GangMao_StopType_Btn.Text = Language.Other_Hard_btn_ShiLiaoTai_StopType_Btn;
            btn_GangMao_StopType_Up.Text = Language.Other_Hard_btn_ShiLiaoTai_StopType_Up;

            btn_DieLun.Text = Language.Other_Hard_btn_DieLun;
            btn_ShuangLun.Text = Language.Other_Hard_btn_ShuangLun;
            btn_GeBo.Text = Language.Other_Hard_btn_GeBo;


            // Use/UnUse captions for the nine pairs coloured in HardWareSet_Load. The caption does
            // not affect which button is red.
            btn_TidyTable_Use.Text = Language.Other_Hard_Use;
            btn_FeedTable_Use.Text = Language.Other_Hard_Use;
            btn_Platen_Use.Text = Language.Other_Hard_Use;
            btn_LockPlaten_Use.Text = Language.Other_Hard_Use;
            btn_Punch_Use.Text = Language.Other_Hard_Use;
            btn_PreventImpact_Use.Text = Language.Other_Hard_Use;
            btn_TouchScreen_Use.Text = Language.Other_Hard_Use;
            btn_BuzzerExit_Use.Text = Language.Other_Hard_Use;
            btn_TricolouredLight_Use.Text = Language.Other_Hard_Use;

            btn_TidyTable_UnUse.Text = Language.Other_Hard_UnUse;
            btn_FeedTable_UnUse.Text = Language.Other_Hard_UnUse;
            btn_Platen_UnUse.Text = Language.Other_Hard_UnUse;
            btn_LockPlaten_UnUse.Text = Language.Other_Hard_UnUse;
            btn_Punch_UnUse.Text = Language.Other_Hard_UnUse;
            btn_PreventImpact_UnUse.Text = Language.Other_Hard_UnUse;
            btn_TouchScreen_UnUse.Text = Language.Other_Hard_UnUse;
            btn_BuzzerExit_UnUse.Text = Language.Other_Hard_UnUse;
            btn_TricolouredLight_UnUse.Text = Language.Other_Hard_UnUse;
            //语言设置
            btn_IsHavePressDI_OK.Text = Language.Other_Hard_Yes;
            btn_IsCanVaccumWhenCBed_OK.Text = Language.Other_Hard_Yes;
            btn_GearDir_true.Text = Language.Other_Hard_Yes;
            btn_IsHave_DI_Head_ClothPress_UPPos_OK.Text = Language.Other_Hard_Yes;
            btn_IsHaveUpPlasic_OK.Text = Language.Other_Hard_Yes;
            btn_IsHave_CbeltFeed_OK.Text = Language.Other_Hard_Yes;
            btn_IsHave_TidyTableFeed_OK.Text = Language.Other_Hard_Yes;
            btn_IsHave_JinQiFa_OK.Text = Language.Other_Hard_Yes;
            btn_IsHaveCoolKnife_Use.Text = Language.Other_Hard_Yes;

            btn_IsHavePressDI_OK.Text = Language.Other_Hard_Yes;
            btn_IsHavePressDI_OK.Text = Language.Other_Hard_Yes;
            btn_IsHavePressDI_OK.Text = Language.Other_Hard_Yes;

            btn_IsHavePressDI_NO.Text = Language.Other_Hard_No;
            btn_IsCanVaccumWhenCBed_NO.Text = Language.Other_Hard_No;
            btn_GearDir_false.Text = Language.Other_Hard_No;
            btn_IsHave_DI_Head_ClothPress_UPPos_NO.Text = Language.Other_Hard_No;
            btn_IsHaveUpPlasic_NO.Text = Language.Other_Hard_No;
            btn_IsHave_CbeltFeed_NO.Text = Language.Other_Hard_No;
            btn_IsHave_TidyTableFeed_NO.Text = Language.Other_Hard_No;
            btn_IsHave_JinQiFa_NO.Text = Language.Other_Hard_No;
            btn_IsHaveCoolKnife_UnUse.Text = Language.Other_Hard_No;

            btn_IsHavePressDI_NO.Text = Language.Other_Hard_No;
            btn_IsHavePressDI_NO.Text = Language.Other_Hard_No;
            btn_IsHavePressDI_NO.Text = Language.Other_Hard_No;
            
            // Both grids share the same name, status, channel and board header strings. Only the
            // DI grid has a Logic column.
            DO_ProjectName.HeaderText = Language.Other_Hard_List_Name;
            DO_Status.HeaderText = Language.Other_Hard_List_Output;
            DO_Channel.HeaderText = Language.Other_Hard_List_Channel;
            DO_IODevice.HeaderText = Language.Other_Hard_List_Board;
            DI_ProjectName.HeaderText = Language.Other_Hard_List_Name;
            DI_Status.HeaderText = Language.Other_Hard_List_Output;
            DI_Channel.HeaderText = Language.Other_Hard_List_Channel;
            DI_IODevice.HeaderText = Language.Other_Hard_List_Board;
            DI_Logic.HeaderText = Language.Other_Hard_List_Logic;
        }


        /// <summary>
        /// Stops timer1, which was started at the end of HardWareSet_Load. It then rereads the IO
        /// settings through ReadFileIO and calls FactoryParaList.ReadFile.
        /// </summary>
        private void HardWareSet_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            timer1.Stop();
            ReadFileIO();
            FactoryParaList.ReadFile();
            // Cleared after both reloads have run, so the flag is false once the form has closed.
            m_isInitShow = false;
        }

        /// <summary>
        /// Writes only the IO settings, through WriteFileIO. The factory parameters shown on the
        /// other pages are not written by this handler.
        /// </summary>
        private void btnDISave_Click(object sender, System.EventArgs e)
        {
            WriteFileIO();
        }
        #endregion

        /// <summary>
        /// Makes sure directory_IOCard and Path_IOCard exist, creating an empty file if needed. Any
        /// exception is caught and not rethrown. Its message goes to
        /// ErrorInfo.ErrorMsg_Alarm_FileIOError, Global.curInfo is set to Info.Alarm_FileIOError
        /// and CutCtrl.FIleIOErrorIndex to 80, and the caller carries on as usual.
        /// </summary>
        private static void CreatPath_IO()
        {
            try
            {
                // The directory is checked first because File.Create throws
                // DirectoryNotFoundException when the folder is missing.
                if (!Directory.Exists(directory_IOCard))
                    Directory.CreateDirectory(directory_IOCard);

                if (!File.Exists(Path_IOCard))
                {
                    // File.Create returns an open FileStream. It is closed at once so that the
                    // handle to the new empty file is released before anything reads it.
                    FileStream fs = File.Create(Path_IOCard);
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 80;
            }
        }
        /// <summary>
        /// Checks without creating anything. It returns false if the directory is missing, false if
        /// the file is missing, and true only when both exist. An existing but empty file counts as
        /// present.
        /// </summary>
        public bool IsIOFileExit()
        {
            if (!Directory.Exists(directory_IOCard))
                return false;
            else if (!File.Exists(Path_IOCard))
                return false;
            else
                return true;
        }

        /// <summary>
        /// CreatPath_IO runs first so the default file exists before it is read. The IniFile is
        /// built once and then reused. If an earlier ReadFileIO(string) call set a different Path,
        /// this overload keeps reading from that path rather than Path_IOCard.
        /// </summary>
        public void ReadFileIO()
        {
            CreatPath_IO();
            if (inifile_IOCard == null)
                inifile_IOCard = new IniFile(Path_IOCard);

            // readio reads through inifile_IOCard, so it sees whichever Path the instance holds at
            // this point.
            readio();
        }

        /// <summary>
        /// Reads the IO settings from a path the caller gives. Either a new IniFile is made for
        /// that path, or the existing one is pointed at it by setting Path. Later calls to
        /// ReadFileIO() then keep using this path.
        /// </summary>
        public void ReadFileIO(string path)
        {
            // CreatPath_IO still prepares the default directory_IOCard and Path_IOCard. It does
            // not create the file at the given path.
            CreatPath_IO();
            if (inifile_IOCard == null)
                inifile_IOCard = new IniFile(path);
            else
                inifile_IOCard.Path = path;
            readio();
        }
    }
}
