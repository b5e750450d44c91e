/*
 * Checks that settings and records survive their round trips: grid edits through save and read,
 * backup and restore to a folder, and XML restore from the main menu. It also covers job history
 * files, language files, walk-cut ranges after a length change, file encryption, licence key
 * refusal, the cut-parameter file path and password storage. The tests drive the program's own
 * forms and static parameter classes, reaching private members through reflection. Where a test
 * changes static values or files, it puts them back, mostly in finally blocks and by writing the
 * files again. Every class in the Machine collection shares these statics and files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    [Collection("Machine")]
    public class RecordsTests
    {
        /// <summary>
        /// Fixture of the Machine collection; its Ctrl is the controller the backup, menu and
        /// history tests act on.
        /// </summary>
        private readonly MachineFixture m;
        public RecordsTests(MachineFixture m) { this.m = m; }

        [Fact]
        public void Grid_edit_clamps_through_the_setter_and_survives_WriteFile_ReadFile()
        {
            double old = SimpleParaList.CoolKnife_ForwardTime;
            CutProcess oldProcess = SimpleParaList.CutProcess;
            // The grid edits SimpleParaList. Setting a cell goes through the parameter's setter,
            // which clamps 99 to the maximum 5 and rejects the non-number "x", leaving 5.
            using (ParaGridForm f = new ParaGridForm("", typeof(SimpleParaList), typeof(SimpleParaList)))
            {
                var cell = f.Grid.Rows[SimpleParaList.RowIndex_CoolKnife_ForwardTime].Cells[1];
                cell.Value = "99";
                Assert.Equal("5", cell.Value);
                cell.Value = "x";
                Assert.Equal("5", cell.Value);
                f.Grid.Rows[SimpleParaList.RowIndex_CutProcess].Cells[1].Value = SimpleParaList.Option_CutProcess_One;
                // Save writes the file that ReadFile below reads.
                f.Save();
            }
            // Overwritten in memory with other values, so only a real read from the file can bring
            // back the maximum and CutOne.
            SimpleParaList.CoolKnife_ForwardTime = 1;
            SimpleParaList.CutProcess = CutProcess.CutAll;
            SimpleParaList.ReadFile();
            Assert.Equal(SimpleParaList.MaxV_CoolKnife_ForwardTime, SimpleParaList.CoolKnife_ForwardTime);
            Assert.Equal(CutProcess.CutOne, SimpleParaList.CutProcess);
            // Put back and written, so the file holds the old values again for later tests.
            SimpleParaList.CoolKnife_ForwardTime = old;
            SimpleParaList.CutProcess = oldProcess;
            SimpleParaList.WriteFile();
        }

        [Fact]
        public void Backup_then_restore_brings_a_changed_parameter_back()
        {
            // Backup and restore work in Application.StartupPath, the parameter lists in the working folder: the
            // program runs with both the same, so the test does too while it runs (the test host starts elsewhere).
            string here = Environment.CurrentDirectory, start = System.Windows.Forms.Application.StartupPath;
            // A unique temporary folder receives the backup, so separate runs cannot collide.
            string dir = Path.Combine(Path.GetTempPath(), "cc_backup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            SimpleParaList.ReadFile(); // Init's last read was CurInfo's copy under StartupPath, not the SysIni file backed up here
            double old = SimpleParaList.CoolKnife_PenTime;
            // The working folder's SysIni copy is placed under StartupPath, so the files are the
            // same while the current directory points there.
            CutCtrl.CopyFolder(Path.Combine(here, Global.Directory_SysIni), start);
            Environment.CurrentDirectory = start;
            try
            {
                m.Ctrl.ParaBackup(dir);
                // 7 or 8, whichever differs from the old value, so the restore has a change to
                // undo.
                SimpleParaList.CoolKnife_PenTime = old == 7 ? 8 : 7;
                SimpleParaList.WriteFile();
                Assert.True(MainForm.RestoreParas(m.Ctrl, dir));
                Assert.Equal(old, SimpleParaList.CoolKnife_PenTime);
                // A backup folder that does not exist is refused.
                Assert.False(MainForm.RestoreParas(m.Ctrl, Path.Combine(dir, "none")));
            }
            finally
            {
                Environment.CurrentDirectory = here;
                // The SysIni copy under StartupPath and the backup folder are removed.
                Directory.Delete(Path.Combine(start, Global.Directory_SysIni), true);
                Directory.Delete(dir, true);
                // Each parameter class reads its file again through its parameterless ReadFile,
                // found by reflection, so the statics match the working folder's files once more.
                foreach (Type t in new[] { typeof(FactoryParaList), typeof(Para_Modbus_Vaccum), typeof(MachineParaList), typeof(SimpleParaList), typeof(CutParaList), typeof(ColorParaListFile), typeof(SystemParaList) })
                    t.GetMethod("ReadFile", Type.EmptyTypes).Invoke(null, null);
            }
        }

        [Fact]
        public void Xml_restore_from_the_menu_brings_a_changed_colour_back_and_the_view_shows_its_background()
        {
            // Each changed value below is switched between 5 and 6, whichever differs from the
            // saved one.
            int old = ColorPen.Locus_Cutted, back = ColorPen.Pen_BackGroundColor, months = MachineParaList.HistorySaveMonthNum;
            var f = new MainForm { Ctrl = m.Ctrl };
            // The restore ends with a message box: close it once it shows.
            var close = new Timer { Interval = 100 };
            // A Windows Forms timer ticks on the UI thread, so it still runs while the restore
            // waits on its message, and it closes every open form other than f.
            close.Tick += (s, e) => { foreach (Form o in Application.OpenForms.Cast<Form>().Where(o => o != f).ToList()) o.Close(); };
            try
            {
                // The private setup and the XML export run through reflection. The export takes
                // the values before any change, so those are what the restore brings back.
                typeof(MainForm).GetMethod("InitRecordsParts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                typeof(MainForm).GetMethod("WriteParaXml", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                ColorPen.Locus_Cutted = old == 5 ? 6 : 5;
                ColorPen.Pen_BackGroundColor = back == 5 ? 6 : 5;
                // The colours are written to their file, while HistorySaveMonthNum changes only in
                // memory; the restore must bring back both.
                ColorParaListFile.WriteFile();
                MachineParaList.HistorySaveMonthNum = months == 5 ? 6 : 5;
                var pic = (PictureBox)typeof(MainForm).GetField("pic_Main", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                // The view first shows the changed background, so its colour after the click
                // proves the restore set it.
                pic.BackColor = ColorPen.GetColor(ColorPen.Pen_BackGroundColor);
                var menu = (MenuStrip)typeof(MainForm).GetField("menu_Main", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                close.Start();
                // The restore item is found by its text in the drop-downs of the top-level menus
                // and clicked as a user would.
                menu.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>())
                    .First(i => i.Text == Language.MF_btn_ParaRevert + " (XML)").PerformClick();
                Assert.Equal(old, ColorPen.Locus_Cutted);
                Assert.Equal(months, MachineParaList.HistorySaveMonthNum);
                // Colours are compared as ARGB values, since Color equality also weighs how a
                // colour was named.
                Assert.Equal(ColorPen.GetColor(back).ToArgb(), pic.BackColor.ToArgb());
            }
            finally { close.Dispose(); f.Dispose(); ColorPen.Locus_Cutted = old; ColorPen.Pen_BackGroundColor = back; ColorParaListFile.WriteFile(); MachineParaList.HistorySaveMonthNum = months; }
        }

        [Fact]
        public void History_saved_at_job_end_is_read_then_deleted_by_day()
        {
            // Earlier test records anywhere in the history tree are deleted first, so Single below
            // finds only this run's record.
            foreach (string f in Directory.GetFiles(CutCtrl.History_GetWholeHistoryDirectory(), "records_test*", SearchOption.AllDirectories)) CutCtrl.History_Del_File(f);
            HistoryInfo old = CutCtrl.CurHistoryInfo;
            CutCtrl.CurHistoryInfo = new HistoryInfo { FileName = "records_test", ParaName = "p1" };
            CutCtrl.CurHistoryInfo.Report.Num_Locus = 7;
            // The private StopWatch saves CurHistoryInfo as a record; the real record info is put
            // back right after.
            typeof(CutCtrl).GetMethod("StopWatch", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m.Ctrl, null);
            CutCtrl.CurHistoryInfo = old;
            // Today's date chooses the day that History_Del_Day removes below.
            DateTime d = DateTime.Now;
            using (HistoryForm f = new HistoryForm())
            {
                // Column 2 holds the job's file name and the item's Tag the record file's path,
                // read back here into a fresh HistoryInfo.
                var item = f.List.Items.Cast<System.Windows.Forms.ListViewItem>().Single(i => i.SubItems[2].Text == "records_test");
                HistoryInfo h = new HistoryInfo();
                CutCtrl.History_ReadFile((string)item.Tag, h);
                Assert.Equal("p1", h.ParaName);
                Assert.Equal(7, h.Report.Num_Locus);
                // Deleting the whole day removes the record, so the reloaded list must no longer
                // show it.
                CutCtrl.History_Del_Day(d.Year, d.Month, d.Day);
                f.LoadList();
                Assert.DoesNotContain(f.List.Items.Cast<System.Windows.Forms.ListViewItem>(), i => i.SubItems[2].Text == "records_test");
            }
            // Also clears records_test files from the recent-history folder.
            foreach (string f in Directory.GetFiles(CutCtrl.History_GetResentHistoryDirectory(), "records_test*")) CutCtrl.History_Del_File(f);
        }

        /// <summary>Every Info the code raises: all but Space and two that nothing raises.</summary>
        private static readonly Info[] Raised = Enum.GetValues(typeof(Info)).Cast<Info>()
            .Except(new[] { Info.Space, Info.CutTask_MoveToLastOrg, Info.CutTask_Warn_MoveToThirdPosIsTooNear }).ToArray();

        /// <summary>
        /// The export (语言保存) writes the file the next start reads: a changed text comes back, and so does every
        /// message of the status line, though its built-in text is emptied first as at a start.
        /// </summary>
        [Fact]
        public void Language_file_round_trips_a_changed_text_and_every_message_and_the_shipped_file_fills_the_main_window()
        {
            // Every public static string of Language is kept with its value, so the finally can
            // put all texts back whatever the test changed.
            var texts = typeof(Language).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)).ToDictionary(f => f, f => f.GetValue(null));
            // The round trip works on the Lang5 file, which the finally deletes.
            Language.Init(LanguageType.Lang5);
            try
            {
                Language.MF_btn_History = "H5";
                Language.MF_btn_TouchScreen_ModbusTest = "T5";
                Language.MF_btn_JobList_DaoRu = "D5";
                Language.WriteFile_xml();
                // All Info_ texts and the three changed texts are emptied, so any non-empty value
                // after ReadFile_xml came from the file.
                foreach (var t in texts.Keys.Where(f => f.Name.StartsWith("Info_"))) t.SetValue(null, "");
                Language.MF_btn_History = Language.MF_btn_TouchScreen_ModbusTest = Language.MF_btn_JobList_DaoRu = "";
                Language.ReadFile_xml();
                Assert.Equal("H5", Language.MF_btn_History);
                Assert.Equal("T5", Language.MF_btn_TouchScreen_ModbusTest);
                Assert.Equal("D5", Language.MF_btn_JobList_DaoRu);
                Assert.All(Raised, i => Assert.NotEqual("", Language.GetMsg(i)));
            }
            finally
            {
                // The Lang5 file is deleted, the texts go back and the configured language is set
                // again.
                Language.DelLangFile_xml();
                foreach (var t in texts) t.Key.SetValue(null, t.Value);
                Language.Init(LanguageSet.LangType);
            }
            // The configured language's shipped file must then fill the main window's History
            // button text.
            Language.ReadFile_xml();
            Assert.NotEqual("", Language.MF_btn_History);
        }

        /// <summary>
        /// Each shipped language file, loaded as the program starts with it, gives a text to every message of the
        /// status line and the alarm log and to every IO name of the hardware dialog. The texts and names go back after.
        /// </summary>
        [Theory]
        [InlineData(LanguageType.Chinese)]
        [InlineData(LanguageType.English)]
        public void Shipped_language_file_gives_every_message_and_IO_name_a_text(LanguageType type)
        {
            // As in the round-trip test, every text is kept for the finally.
            var texts = typeof(Language).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)).ToDictionary(f => f, f => f.GetValue(null));
            // LoadIOLang is private; it is run on CutCtrl.HardWare to set the IO names from the
            // language just loaded.
            MethodInfo loadIOLang = typeof(HardWareSet).GetMethod("LoadIOLang", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                Language.Init(type);
                Language.ReadFile_xml();
                Assert.All(Raised, i => Assert.NotEqual("", Language.GetMsg(i)));
                // Every warning but Space must have a text as well.
                Assert.All(Enum.GetValues(typeof(InfoWarn)).Cast<InfoWarn>().Where(i => i != InfoWarn.Space), i => Assert.NotEqual("", Language.GetMsgWarn(i)));
                loadIOLang.Invoke(CutCtrl.HardWare, null);
                foreach (FieldInfo f in typeof(HardWareSet).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // Each static MyDI and MyDO of HardWareSet must have a name; the field name is
                    // the failure message.
                    if (f.FieldType == typeof(MyDI)) Assert.True(((MyDI)f.GetValue(null)).Instance.Name != "", f.Name);
                    if (f.FieldType == typeof(MyDO)) Assert.True(((MyDO)f.GetValue(null)).Instance.Name != "", f.Name);
                }
                if (type == LanguageType.English) Assert.Equal("Run", Language.MF_btn_Run);
            }
            finally
            {
                foreach (var t in texts) t.Key.SetValue(null, t.Value);
                Language.Init(LanguageSet.LangType);
                // The IO names are loaded again so they follow the restored language.
                loadIOLang.Invoke(CutCtrl.HardWare, null);
            }
        }

        /// <summary>The language paths, as the class starts (in a fresh domain), are in the language folder.</summary>
        [Fact]
        public void Language_paths_start_in_the_language_folder()
        {
            // A new domain with the same setup sets up Language's statics afresh, unaffected by
            // paths changed in this domain.
            AppDomain d = AppDomain.CreateDomain("lang", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The callback runs inside the new domain and leaves Path_xml there as domain
                // data, which comes back here as a string.
                d.DoCallBack(ReadLanguagePath);
                Assert.Contains(Language.Directory_Lang, (string)d.GetData("Path_xml"));
            }
            finally { AppDomain.Unload(d); }
        }

        /// <summary>
        /// Static, so the cross-domain delegate has no instance to carry into the other domain.
        /// </summary>
        static void ReadLanguagePath()
        {
            AppDomain.CurrentDomain.SetData("Path_xml", typeof(Language).GetField("Path_xml", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }

        /// <summary>
        /// Walk-cut distances saved with a long trigger, read back after the cut length was made shorter: the
        /// reserve keeps its 60 mm minimum and the trigger gives way.
        /// </summary>
        [Fact]
        public void Walk_cut_distances_read_after_the_cut_length_shrank_stay_in_their_ranges()
        {
            // The lengths and both distances are saved, and the finally writes them back.
            double maxX = MachineParaList.CutMaxX, moveMaxX = MachineParaList.MoveMaxX, off = MachineParaList.BZBC_MoveOffDis, trigger = MachineParaList.BZBC_MoveTriggerDis;
            try
            {
                // The length is first set 3000 mm past CutMinX, so the 100 mm reserve and 1500 mm
                // trigger are accepted before it shrinks to 1000.
                MachineParaList.MoveMaxX = MachineParaList.CutMaxX = MachineParaList.CutMinX + 3000;
                MachineParaList.BZBC_MoveOffDis = 100;
                MachineParaList.BZBC_MoveTriggerDis = 1500;
                MachineParaList.MoveMaxX = MachineParaList.CutMaxX = MachineParaList.CutMinX + 1000;
                MachineParaList.WriteFile();
                // Read after writing with the shorter length: the reserve comes back at 60 and the
                // trigger at ThisMacCanCutPosMax_X − 60.
                MachineParaList.ReadFile();
                Assert.Equal(60, MachineParaList.BZBC_MoveOffDis);
                Assert.Equal(MachineParaList.ThisMacCanCutPosMax_X - 60, MachineParaList.BZBC_MoveTriggerDis);
            }
            finally
            {
                MachineParaList.MoveMaxX = moveMaxX;
                MachineParaList.CutMaxX = maxX;
                MachineParaList.BZBC_MoveTriggerDis = 0;
                MachineParaList.BZBC_MoveOffDis = off;
                MachineParaList.BZBC_MoveTriggerDis = trigger;
                MachineParaList.WriteFile();
            }
        }

        [Fact]
        public void HerpEncrypt_round_trips_a_request_file()
        {
            string src = Path.GetTempFileName(), enc = src + ".licc", dec = src + ".txt";
            // Class1.StringToBinary turns the text into the form the request file holds.
            string text = Class1.StringToBinary("BOARD****a0*b43200*c0*d0");
            File.WriteAllText(src, text);
            HerpEncrypt.Encrypt(src, enc);
            // The encrypted file must not contain the run 0101, so the binary text is not written
            // out as is.
            Assert.DoesNotContain("0101", File.ReadAllText(enc));
            HerpEncrypt.Decrypt(enc, dec);
            Assert.Equal(text, File.ReadAllText(dec));
            foreach (string f in new[] { src, enc, dec }) File.Delete(f);
        }

        [Fact]
        public void Invalid_key_is_refused_and_leaves_the_licence_unverified()
        {
            // The licence and board ID are global; only the board ID is changed, and it is put
            // back in the finally.
            LicRenZheng lic = Global.Lic_格博磨刀款;
            string id = Global.boardID;
            Global.boardID = "TESTBOARD";
            try
            {
                // A 40-byte Base64 string and plain text that is no key are both refused.
                Assert.False(MainForm.ImportLicKey(lic, Convert.ToBase64String(new byte[40])));
                Assert.False(MainForm.ImportThreeLicKey("not a key"));
            }
            finally
            {
                Global.boardID = id;
            }
            // After the refusals nothing is stored under the licence's registry value, and
            // CheckLicences still leaves it and the first third-party licence unverified.
            Assert.False(lic.Lic_是否已认证);
            Assert.Null(Global.OpenRegester().GetValue(lic.Lic_注册表标识));
            MainForm.CheckLicences();
            Assert.False(lic.Lic_是否已认证);
            Assert.False(Global.ThreeLic_1.isOK);
        }

        [Fact]
        public void CutPara_ReadFile_after_a_save_elsewhere_reads_the_knife_up_delay_from_its_own_file()
        {
            // The finally restores and writes the delay and deletes the other file.
            double old = CutParaList.KnifeUp_KnifeFirst_DelayTime;
            string other = Path.Combine(Path.GetTempPath(), "cc_cutpara_" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                CutParaList.KnifeUp_KnifeFirst_DelayTime = 100;
                CutParaList.WriteFile();
                CutParaList.KnifeUp_KnifeFirst_DelayTime = 200;
                // Writing to another path must not change where ReadFile reads, so it still gets
                // 100 from the program's own file.
                CutParaList.WriteFile(other);
                CutParaList.ReadFile();
                Assert.Equal(100, CutParaList.KnifeUp_KnifeFirst_DelayTime);
            }
            finally
            {
                CutParaList.KnifeUp_KnifeFirst_DelayTime = old;
                CutParaList.WriteFile();
                File.Delete(other);
            }
        }

        [Fact]
        public void VerifyPassword_refuses_a_wrong_one_and_accepts_one_set_by_changePassword()
        {
            Register r = new Register();
            r.GetCPUID();
            // A user with no stored password is refused, even with an empty one.
            Assert.False(r.verifyPassword("RecordsTestUser", ""));
            Assert.True(r.changePassword("RecordsTestUser", "pw1"));
            Assert.False(r.verifyPassword("RecordsTestUser", "pw2"));
            Assert.True(r.verifyPassword("RecordsTestUser", "pw1"));
            // The password is kept as a registry value named after the user, removed here at the
            // end.
            Global.OpenRegester().DeleteValue("RecordsTestUser");
        }
    }
}
