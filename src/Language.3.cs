using System;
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
