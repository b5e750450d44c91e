using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.IO;
using System.Security.Cryptography;
using AdToModbus;

namespace CutControl
{
    public partial class Language
    {
        private static void CreatPath_xml()
        {
            try
            {
                // The folder must exist before File.Create, which fails on a missing directory.
                if (!Directory.Exists(PathDirectory_xml))
                    Directory.CreateDirectory(PathDirectory_xml);

                if (!File.Exists(Path_xml))
                {
                    // File.Create opens the new file; it is closed at once so an empty file exists
                    // and no handle stays open on it.
                    FileStream fs = File.Create(Path_xml);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // On any failure the message is kept and the file IO alarm is raised, with index
                // 68 marking this spot.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 68;
            }
        }

        /// <summary>
        /// Reads the texts back from Path_xml as WriteFile_xml writes them: BOOT, one element per
        /// section, and in it one element per text whose Value attribute holds the text. The
        /// element name is the member's name, except for the six keys in XmlKeys. A missing file,
        /// section or key leaves the text as it is.
        /// </summary>
        public static void ReadFile_xml()
        {
            XmlElement root = File_xml.OpenXML(Path_xml).DocumentElement;
            if (root == null) return;
            foreach (XmlNode node in root.SelectNodes("*/*"))
            {
                string name;
                if (!XmlKeys.TryGetValue(node.Name, out name)) name = node.Name;
                FieldInfo f = typeof(Language).GetField(name, BindingFlags.Public | BindingFlags.Static);
                if (f != null && f.FieldType == typeof(string))
                    f.SetValue(null, File_xml.GetString(node, node.ParentNode.Name, node.Name, (string)f.GetValue(null)));
            }
        }

        /// <summary>
        /// XML keys that WriteFile_xml writes under another name than the member's.
        /// </summary>
        private static readonly Dictionary<string, string> XmlKeys = new Dictionary<string, string>
        {
            { "Other_ChangePassFile", "Other_ChangePassFail" },
            { "MF_btn_ModbusTest", "MF_btn_TouchScreen_ModbusTest" },
            { "MsgD_CaptionTextinifile", "MsgD_CaptionText" },
            { "MsgD_BtnOKTextinifile", "MsgD_BtnOKText" },
            { "MsgD_BtnCancelTextinifile", "MsgD_BtnCancelText" },
            { "MsgD_BtnTermintionTextinifile", "MsgD_BtnTermintionText" },
        };

        public static bool IsFileExit_xml()
        {
            if (!Directory.Exists(PathDirectory_xml))
                return false;
            else if (!File.Exists(Path_xml))
                return false;
            else
                return true;
        }
    }
}
