using System;
using CutControl;
using Xunit;

namespace CutControl.Tests
{
    /// <summary>
    /// One started controller for all tests: CutCtrl keeps its state in statics, as the program does.
    /// </summary>
    public class MachineFixture : IDisposable
    {
        public CutCtrl Ctrl;

        public MachineFixture()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            LanguageSet.ReadFile();
            Language.Init(LanguageSet.LangType);
            Language.ReadFile_xml();
            Ctrl = new CutCtrl();
            Ctrl.Init();
        }

        public void Dispose()
        {
            Ctrl.UnInit();
        }
    }

    [CollectionDefinition("Machine")]
    public class MachineCollection : ICollectionFixture<MachineFixture> { }
}
