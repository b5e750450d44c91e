/*
 * Checks what the fixture's single Init call left behind (a private InitStatus flag, the settings
 * files under SysIni and the display controller), and that SimpleParaList clamps in its setter and
 * round trips through an ini file.
 */
using System.IO;
using System.Reflection;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    [Collection("Machine")]
    public class StartTests
    {
        private readonly MachineFixture m;
        public StartTests(MachineFixture m) { this.m = m; }

        [Fact]
        public void Init_creates_every_settings_file_and_sets_InitStatus()
        {
            Assert.True((bool)typeof(CutCtrl).GetField("InitStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m.Ctrl));
            foreach (string f in new[] { "FactoryPara.ini", "ModbusPara.ini", "MachinePara.ini", "Simplepara.ini", "CutPara.ini",
                "ColorPara.ini", "SystemPara.ini", "Para_IOCard.ini", "Para_MotionCard.ini" })
                Assert.True(File.Exists(Path.Combine("SysIni", f)), f);
            Assert.NotNull(m.Ctrl.FormShowCtrl);
        }

        [Fact]
        public void Parameter_list_round_trips_through_its_file_and_clamps_in_its_setter()
        {
            string path = Path.GetFullPath("simple_roundtrip.ini");
            SimpleParaList.CoolKnife_ForwardTime = 99;
            // 99 is above the limit, so the setter stores MaxV_CoolKnife_ForwardTime instead.
            Assert.Equal(SimpleParaList.MaxV_CoolKnife_ForwardTime, SimpleParaList.CoolKnife_ForwardTime);
            SimpleParaList.CoolKnife_PenTime = 3.25;
            SimpleParaList.WriteFile(path);
            SimpleParaList.CoolKnife_ForwardTime = 1;
            SimpleParaList.CoolKnife_PenTime = 1;
            SimpleParaList.ReadFile(path);
            Assert.Equal(SimpleParaList.MaxV_CoolKnife_ForwardTime, SimpleParaList.CoolKnife_ForwardTime);
            Assert.Equal(3.25, SimpleParaList.CoolKnife_PenTime);
            // Reloads the default file so later tests see the usual values.
            SimpleParaList.ReadFile();
        }
    }
}
