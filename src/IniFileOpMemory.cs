using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CutControl
{
    /// <summary>
    /// An INI file held in memory as its lines: "[Section]" and "key=value" lines, comments
    /// starting with ';'. Sections and keys match without regard to case, numbers use the
    /// invariant culture, and a missing or unparsable key gives the default. Nothing touches the
    /// disk except LoadFromFile and SaveToFile. IniFile uses this class for every access, so both
    /// read and write the same format.
    /// </summary>
    public class MemIniFile
    {
        private List<string> lines = new List<string>();

        /// <summary>
        /// Replaces the content with the lines of the file. A missing file gives an empty
        /// document.
        /// </summary>
        public void LoadFromFile(string path, Encoding enc)
        {
            lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, enc)) : new List<string>();
        }

        /// <summary>
        /// Writes every line held, loaded or set, over the file. The folder must exist.
        /// </summary>
        public void SaveToFile(string path, Encoding enc)
        {
            File.WriteAllLines(path, lines, enc);
        }

        public string GetString(string section, string key, string def)
        {
            int i = Find(section, key, out _);
            return i < 0 ? def : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Reads the text as a double and truncates it, so "12.5" gives 12.
        /// </summary>
        public int GetInt32(string section, string key, int def)
        {
            double d;
            return Number(section, key, out d) && d > -2147483649.0 && d < 2147483648.0 ? (int)d : def;
        }

        public uint GetUInt32(string section, string key, uint def)
        {
            double d;
            return Number(section, key, out d) && d > -1.0 && d < 4294967296.0 ? (uint)d : def;
        }

        public double GetDouble(string section, string key, double def)
        {
            double d;
            return Number(section, key, out d) ? d : def;
        }

        /// <summary>
        /// Reads True/False in any case, or a number where anything but 0 is true.
        /// </summary>
        public bool GetBool(string section, string key, bool def)
        {
            bool b;
            double d;
            if (bool.TryParse(GetString(section, key, null), out b)) return b;
            return Number(section, key, out d) ? d != 0 : def;
        }

        /// <summary>
        /// Replaces the key's line, or adds it after the last key of its section, or adds the
        /// section at the end. All other lines keep their order.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            int at;
            int i = Find(section, key, out at);
            string line = key + "=" + value;
            if (i >= 0) lines[i] = line;
            else if (at >= 0) lines.Insert(at, line);
            else
            {
                if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0) lines.Add("");
                lines.Add("[" + section + "]");
                lines.Add(line);
            }
        }

        public void WriteValue(string section, string key, int value)
        {
            WriteValue(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteValue(string section, string key, uint value)
        {
            WriteValue(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteValue(string section, string key, double value)
        {
            WriteValue(section, key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public void WriteValue(string section, string key, bool value)
        {
            WriteValue(section, key, value ? "True" : "False");
        }

        private bool Number(string section, string key, out double d)
        {
            return double.TryParse(GetString(section, key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>
        /// Returns the line index of the key in the first matching section, or -1. insertAt is
        /// the line after that section's last key (or after its header), or -1 if there is no
        /// such section.
        /// </summary>
        private int Find(string section, string key, out int insertAt)
        {
            insertAt = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (t.Length > 1 && t[0] == '[' && t[t.Length - 1] == ']')
                {
                    if (inSection) return -1;
                    inSection = string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection) insertAt = i + 1;
                }
                else if (inSection && t.Length > 0 && t[0] != ';')
                {
                    int eq = t.IndexOf('=');
                    if (eq > 0 && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
                    insertAt = i + 1;
                }
            }
            return -1;
        }
    }
}
