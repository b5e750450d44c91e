/*
 * Builds the parameter, history, backup, user level, password, language and licence parts of the
 * main form's buttons and menu. Parameter tables are edited in ParaGridForm and saved or restored
 * as whole sets: RestoreParas copies files back and rereads every table, while the XML pair writes
 * or reads each table. Licences are checked at start in CheckLicences and imported from the menu,
 * and both paths go through VerifyKey against Global.boardID, so boardID must be set before any
 * check. Passwords are checked per user name in Users, which is indexed the same way as the level
 * and password menus.
 */
using System;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// 主窗口的记录部分：参数表、参数备份/还原和 XML 导出/导入、历史记录、语言、权限与密码、授权。
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The order matches the lics captions in InitRecordsParts, and the licence menu pairs the
        /// two by index.
        /// </summary>
        private static readonly LicRenZheng[] Lics = { Global.Lic_基本款, Global.Lic_格博磨刀款, Global.Lic_纠偏款, Global.Lic_走裁款, Global.Lic_英文款 };
        private static readonly ThreeLic[] ThreeLics = { Global.ThreeLic_1, Global.ThreeLic_2, Global.ThreeLic_3 };
        /// <summary>
        /// 密码的用户名，依次为操作员、管理员、工程师（厂家）。
        /// </summary>
        private static readonly string[] Users = { "User", "Admin", "Factory" };

        partial void InitRecordsParts()
        {
            // 日志文件已在启动时配置（LogWhole.LoadFileAppender），从此记录各处的调试语句。
            Ctrl.StartLog(true);
            AddButton(Language.MF_btn_SampleSet, (s, e) => ShowPara(Language.MF_btn_SampleSet, typeof(SimpleParaList), typeof(SimpleParaList)));
            AddButton(Language.MF_btn_CutSet, (s, e) => ShowPara(Language.MF_btn_CutSet, typeof(CutParaList), typeof(CutParaList)));
            AddButton(Language.MF_btn_MacPara, (s, e) => ShowPara(Language.MF_btn_MacPara, typeof(MachineParaList), typeof(MachineParaList)));
            AddButton(Language.MF_btn_SysPara, (s, e) => ShowPara(Language.MF_btn_SysPara, typeof(SystemParaList), typeof(SystemParaList)));
            AddButton(Language.Check_Vaccum, (s, e) => ShowPara(Language.Check_Vaccum, typeof(Para_Modbus_Vaccum), typeof(Para_Modbus_Vaccum)));
            // After the colour table is edited, the canvas background is read again at once, so
            // the new colour shows straight away.
            AddButton(Language.MF_btn_ChangeColor, (s, e) => { ShowPara(Language.MF_btn_ChangeColor, typeof(ColorPen), typeof(ColorParaListFile)); pic_Main.BackColor = ColorPen.GetColor(ColorPen.Pen_BackGroundColor); });
            AddButton(Language.MF_btn_History, (s, e) => { using (HistoryForm f = new HistoryForm()) f.ShowDialog(this); });

            // Backup and restore both need a chosen folder. Cancelling the folder dialog gives
            // null, and the handler stops there.
            AddMenu(Language.MF_btn_ParaBackUpRevert,
                Item(Language.MF_btn_ParaBackUp, (s, e) => { string p = ChooseFolder(); if (p == null) return; Ctrl.ParaBackup(p); Msg(Language.Other_ParaReady); }),
                Item(Language.MF_btn_ParaRevert, (s, e) => { string p = ChooseFolder(); if (p == null) return; bool ok = RestoreParas(Ctrl, p); pic_Main.BackColor = ColorPen.GetColor(ColorPen.Pen_BackGroundColor); Msg(ok ? Language.Other_ParaReturnOk : Language.Other_NotFindDir); }),
                Item(Language.MF_btn_ParaBackUp + " (XML)", (s, e) => { WriteParaXml(); Msg(Language.Other_ExportSuccess); }),
                Item(Language.MF_btn_ParaRevert + " (XML)", (s, e) => { ReadParaXml(); pic_Main.BackColor = ColorPen.GetColor(ColorPen.Pen_BackGroundColor); Msg(Language.Other_ParaReturnOk); }));

            ToolStripMenuItem level = AddMenu(Language.MF_btn_ChangeLimitLevel);
            string[] levels = { Language.MF_btn_Operator, Language.MF_btn_Admin, Language.MF_btn_Engineer };
            for (int i = 0; i < 3; i++)
            {
                // Copied on each pass so each handler keeps its own index. Index 0 is
                // operator/User, 1 is admin/Admin, 2 is engineer/Factory, matching prompts and
                // Users in ChangeLevel.
                int n = i;
                level.DropDownItems.Add(Item(levels[n], (s, e) => ChangeLevel((ToolStripMenuItem)s, n)));
            }
            ToolStripMenuItem pw = AddMenu(Language.MF_btn_ChangePassword);
            string[] pws = { Language.MF_btn_UsersPW, Language.MF_btn_AmsPW, Language.MF_btn_FacPW };
            for (int i = 0; i < 3; i++)
            {
                int n = i;
                pw.DropDownItems.Add(Item(pws[n], (s, e) => ChangePassword(n)));
            }

            ToolStripMenuItem lang = AddMenu(Language.MF_btn_Lang);
            string[] langs = { Language.MF_Lang_Chinese, Language.MF_Lang_English, Language.MF_Lang_Lang3, Language.MF_Lang_Lang4, Language.MF_Lang_Lang5 };
            LanguageType[] types = { LanguageType.Chinese, LanguageType.English, LanguageType.Lang3, LanguageType.Lang4, LanguageType.Lang5 };
            // langs and types are parallel arrays. The item whose type equals the current
            // Language.LangType starts checked.
            for (int i = 0; i < langs.Length; i++)
            {
                LanguageType t = types[i];
                lang.DropDownItems.Add(new ToolStripMenuItem(langs[i], null, (s, e) =>
                {
                    SetLanguage(t);
                    // Only the clicked item stays checked.
                    foreach (ToolStripMenuItem l in lang.DropDownItems) l.Checked = l == s;
                    Msg(Language.Other_ChangeSuccess);
                }) { Checked = Language.LangType == t });
            }

            ToolStripMenuItem lic = AddMenu(Language.New_VersionForm_Caption);
            string[] lics = { Language.New_VersionForm_lic_Soft, Language.New_VersionForm_Lic_MoDao, Language.New_VersionForm_lic_ZhiNengDao, Language.New_VersionForm_lic_BZBC, Language.New_VersionForm_lic_English };
            // l and name are loop locals, so each click handler and each DropDownOpening handler
            // works on its own licence.
            for (int i = 0; i < Lics.Length; i++)
            {
                LicRenZheng l = Lics[i];
                string name = lics[i];
                ToolStripMenuItem item = Item(name, (s, e) =>
                {
                    using (LicenseForm f = new LicenseForm(Global.boardID, l))
                        if (f.ShowDialog(this) == DialogResult.OK) Msg(ImportLicKey(l, f.ProductKey) ? Language.New_Other_LicSuccess : Language.New_Other_LicFailed);
                });
                // The status suffix is rebuilt every time the menu opens, so a licence imported
                // moments ago shows as licensed.
                lic.DropDownOpening += (s, e) => item.Text = name + " - " + (l.Lic_是否已认证 ? Language.New_VersionForm_btn_License : Language.New_VersionForm_btn_UnLicense);
                lic.DropDownItems.Add(item);
            }
            lic.DropDownItems.Add(Item(Language.New_VersionForm_btn_ThreeLic, (s, e) =>
            {
                using (ThreeLicForm f = new ThreeLicForm())
                    if (f.ShowDialog(this) == DialogResult.OK) Msg(ImportThreeLicKey(f.ProductKey) ? Language.New_Other_LicSuccess : Language.New_Other_LicFailed);
            }));
        }

        /// <summary>
        /// Returns the new menu so callers can add items afterwards, as the level, password,
        /// language and licence menus do.
        /// </summary>
        private ToolStripMenuItem AddMenu(string text, params ToolStripItem[] items)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(text);
            m.DropDownItems.AddRange(items);
            menu_Main.Items.Add(m);
            return m;
        }

        private static ToolStripMenuItem Item(string text, EventHandler click)
        {
            return new ToolStripMenuItem(text, null, click);
        }

        private void Msg(string text)
        {
            MessageBox.Show(this, text);
        }

        private string ChooseFolder()
        {
            FolderBrowserDialog d = new FolderBrowserDialog();
            // A null result means the operator cancelled.
            return d.ShowDialog(this) == DialogResult.OK ? d.SelectedPath : null;
        }

        private void ShowPara(string caption, Type list, Type file)
        {
            using (ParaGridForm f = new ParaGridForm(caption, list, file)) f.ShowDialog(this);
        }

        /// <summary>
        /// 参数还原：从备份文件夹拷回 Para 和 SysIni（有其一即算找到），再读入各参数表。
        /// </summary>
        public static bool RestoreParas(CutCtrl ctrl, string path)
        {
            // The non-short-circuit | makes RestoreSysIni run even when RestorePara succeeds.
            // Every table is then read again, whether or not anything was found.
            bool found = ctrl.RestorePara(path) | ctrl.RestoreSysIni(path);
            FactoryParaList.ReadFile();
            Para_Modbus_Vaccum.ReadFile();
            MachineParaList.ReadFile();
            SimpleParaList.ReadFile();
            CutParaList.ReadFile();
            ColorParaListFile.ReadFile();
            SystemParaList.ReadFile();
            return found;
        }

        private static void WriteParaXml()
        {
            // Each table writes its own XML file. ReadParaXml reads the same seven tables back.
            FactoryParaList.WriteFile_xml();
            Para_MotionCard.WriteFile_xml();
            MachineParaList.WriteFile_xml();
            SimpleParaList.WriteFile_xml();
            CutParaList.WriteFile_xml();
            ColorParaListFile.WriteFile_xml();
            SystemParaList.WriteFile_xml();
        }

        /// <summary>
        /// 从各表的 XML 文件读入，并存回各自的参数文件。
        /// </summary>
        private static void ReadParaXml()
        {
            // Each table is read from XML and written to its normal file straight away. If a read
            // fails part way through, the tables before it have already been saved.
            FactoryParaList.ReadFile_xml();
            FactoryParaList.WriteFile();
            Para_MotionCard.ReadFile_xml();
            Para_MotionCard.WriteFile();
            MachineParaList.ReadFile_xml();
            MachineParaList.WriteFile();
            SimpleParaList.ReadFile_xml();
            SimpleParaList.WriteFile();
            CutParaList.ReadFile_xml();
            CutParaList.WriteFile();
            ColorParaListFile.ReadFile_xml();
            ColorParaListFile.WriteFile();
            SystemParaList.ReadFile_xml();
            SystemParaList.WriteFile();
        }

        /// <summary>
        /// 选择语言：记入 LanguageSet 和注册表（Language.Init），并载入该语言文件的文字；窗口上的文字在下次启动时换成新语言。
        /// </summary>
        public static void SetLanguage(LanguageType t)
        {
            // LangType is written to the LanguageSet file before Language.Init runs and the texts
            // are reloaded.
            LanguageSet.LangType = t;
            LanguageSet.WriteFile();
            Language.Init(t);
            Language.ReadFile_xml();
        }

        private static Register Reg()
        {
            Register r = new Register();
            // GetCPUID is called on each new Register before it is used to check or change a
            // password.
            r.GetCPUID();
            return r;
        }

        private void ChangeLevel(ToolStripMenuItem item, int n)
        {
            string[] prompts = { Language.PasswordForm_PutInPassword_User, Language.PasswordForm_PutInPassword_Admin, Language.PasswordForm_PutInPassword_Factory };
            using (PasswordForm f = new PasswordForm(Language.PasswordForm_Caption, prompts[n], null, Language.PasswordForm_buttonOK, Language.PasswordForm_buttonClose))
            {
                // Cancel returns here, and a wrong password returns just below, so in both cases
                // the check marks stay as they were.
                if (f.ShowDialog(this) != DialogResult.OK) return;
                if (!Reg().verifyPassword(Users[n], f.Password))
                {
                    Msg(Language.PasswordForm_ErrorPassword);
                    return;
                }
            }
            // OwnerItem is the level menu this item was added to. After a verified password, only
            // the chosen level is checked.
            foreach (ToolStripMenuItem i in ((ToolStripDropDownItem)item.OwnerItem).DropDownItems) i.Checked = i == item;
        }

        private void ChangePassword(int n)
        {
            using (PasswordForm f = new PasswordForm(Language.ChangePasswordForm_Caption, Language.ChangePasswordForm_labelPassword, Language.ChangePasswordForm_labelPassword2, Language.ChangePasswordForm_buttonOK, Language.ChangePasswordForm_buttonClose))
            {
                if (f.ShowDialog(this) != DialogResult.OK) return;
                // Both entries must match before Register.changePassword is called for Users[n].
                if (!f.IsSame) Msg(Language.Other_NotSamePass);
                else Msg(Reg().changePassword(Users[n], f.Password) ? Language.Other_ChangePassSuccess : Language.Other_ChangePassFail);
            }
        }

        /// <summary>
        /// 启动时的授权检查：机器码取自 BIOS 序列号（WMI），取不到时为空，此时每项授权都不成立；
        /// 每项授权的密钥存于注册表，重新通过签名校验才算已授权。
        /// </summary>
        public static void CheckLicences()
        {
            try
            {
                // boardID must be set before the loops below, because VerifyKey signs it together
                // with each product code.
                Global.boardID = Class1.getBoardId() ?? "";
            }
            catch (Exception)
            {
                Global.boardID = "";
            }
            // A missing registry value falls back to the default passed to GetValue. Every licence
            // flag is overwritten on each call, so CheckLicences can run again safely.
            foreach (LicRenZheng l in Lics) l.Lic_是否已认证 = VerifyKey(Convert.ToString(Global.OpenRegester().GetValue(l.Lic_注册表标识, "")), l.Lic_产品标识码);
            // Each three-level licence is checked against its own registry name in place of a
            // product code.
            foreach (ThreeLic t in ThreeLics) t.isOK = VerifyKey(Convert.ToString(Global.OpenRegester().GetValue(t.Lic_IsOk_注册表标识, "")), t.Lic_IsOk_注册表标识);
        }

        /// <summary>
        /// 密钥是对“机器码 + 产品标识”的签名（Register.verifyCode）；没有机器码时不成立。
        /// </summary>
        private static bool VerifyKey(string key, string product)
        {
            // Because of short-circuit order, a missing board id or a missing key returns false
            // before a Register is built.
            return Global.boardID != "" && key != "" && new Register().verifyCode(key, Global.boardID + product);
        }

        /// <summary>
        /// 导入的密钥只有通过签名校验才存入注册表并记为已授权。
        /// </summary>
        public static bool ImportLicKey(LicRenZheng lic, string key)
        {
            // A rejected key leaves both the registry and the flag unchanged.
            if (!VerifyKey(key, lic.Lic_产品标识码)) return false;
            Global.OpenRegester().SetValue(lic.Lic_注册表标识, key);
            // The value of the assignment, true, is what gets returned.
            return lic.Lic_是否已认证 = true;
        }

        /// <summary>
        /// 三次认证的密钥：对哪一级的标识校验通过，就存入并解锁那一级。
        /// </summary>
        public static bool ImportThreeLicKey(string key)
        {
            // Levels are tried in ThreeLics order, and only the first one that verifies is stored
            // and unlocked. For example, a key made for ThreeLic_2 fails ThreeLic_1 and stops at
            // ThreeLic_2.
            foreach (ThreeLic t in ThreeLics)
                if (VerifyKey(key, t.Lic_IsOk_注册表标识))
                {
                    Global.OpenRegester().SetValue(t.Lic_IsOk_注册表标识, key);
                    return t.isOK = true;
                }
            // If no level accepts the key, nothing is written.
            return false;
        }
    }
}
