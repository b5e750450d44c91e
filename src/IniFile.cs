using System;
using System.Text;

namespace CutControl
{
    /// <summary>
    /// INI file with Win32 profile semantics: every read loads the file at Path, and every
    /// WriteValue rewrites it at once, so no save call is needed. A missing file reads as empty;
    /// writing creates the file but not its folder. The format and the typed conversions are
    /// those of MemIniFile, with the system ANSI code page (Encoding.Default). One lock serialises
    /// all instances, because timer threads write while others read.
    /// </summary>
    public class IniFile
    {
        private static readonly object sync = new object();

        public string Path { get; set; }

        public IniFile(string path)
        {
            Path = path;
        }

        public string GetString(string section, string key, string def)
        {
            lock (sync) return Load().GetString(section, key, def);
        }

        public int GetInt32(string section, string key, int def)
        {
            lock (sync) return Load().GetInt32(section, key, def);
        }

        public uint GetUInt32(string section, string key, uint def)
        {
            lock (sync) return Load().GetUInt32(section, key, def);
        }

        public double GetDouble(string section, string key, double def)
        {
            lock (sync) return Load().GetDouble(section, key, def);
        }

        public bool GetBool(string section, string key, bool def)
        {
            lock (sync) return Load().GetBool(section, key, def);
        }

        public void WriteValue(string section, string key, string value)
        {
            Update(m => m.WriteValue(section, key, value));
        }

        public void WriteValue(string section, string key, int value)
        {
            Update(m => m.WriteValue(section, key, value));
        }

        public void WriteValue(string section, string key, uint value)
        {
            Update(m => m.WriteValue(section, key, value));
        }

        public void WriteValue(string section, string key, double value)
        {
            Update(m => m.WriteValue(section, key, value));
        }

        public void WriteValue(string section, string key, bool value)
        {
            Update(m => m.WriteValue(section, key, value));
        }

        private MemIniFile Load()
        {
            MemIniFile m = new MemIniFile();
            m.LoadFromFile(Path, Encoding.Default);
            return m;
        }

        private void Update(Action<MemIniFile> write)
        {
            lock (sync)
            {
                MemIniFile m = Load();
                write(m);
                m.SaveToFile(Path, Encoding.Default);
            }
        }
    }
}
