/*
 * Copies a given file into the info folder taken from FileHelper.Dir_Info, through one lazily
 * created shared instance. The folder is recreated on demand before each use, including inside the
 * FileDirectory getter. A failure to create it is written to the global error fields with index 70
 * rather than thrown. PutInFile replaces any file of the same name and reports the outcome as a
 * string.
 */
namespace CutControl {
    using adtoCommon;
    using System;
    using System.IO;

    internal class Manager_CutFile {
        private static Manager_CutFile _file;
        private string _fileDirectory = FileHelper.Dir_Info;

        private void directoryInit()
        {
            try
            {
                if (!Directory.Exists(this._fileDirectory))
                {
                    Directory.CreateDirectory(this._fileDirectory);
                }
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 70;
            }
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static Manager_CutFile GetInstance()
        {
            if (_file == null)
            {
                _file = new Manager_CutFile();
            }
            return _file;
        }

        public string FileDirectory
        {
            get
            {
                this.directoryInit();
                return this._fileDirectory;
            }
        }

        /// <summary>
        /// Returns an empty string on success, or the SystemException message if deleting or
        /// copying fails. File.Copy with two arguments does not overwrite, which is why an existing
        /// target is deleted first.
        /// </summary>
        public string PutInFile(string filepath, string filename)
        {
            this.directoryInit();
            string file = this._fileDirectory + @"\" + filename;
            try
            {
                if (File.Exists(this.FileDirectory + @"\" + filename))
                {
                    File.Delete(this.FileDirectory + @"\" + filename);
                }
                File.Copy(filepath, file);
            }
            catch (SystemException e)
            {
                return e.Message;
            }
            return "";
        }
    }
}
