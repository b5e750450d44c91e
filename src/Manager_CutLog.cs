/*
 * Records cutting progress for a job in "<filename>.txt" in the info folder from
 * FileHelper.Dir_Info and reads it back. Every Note method rewrites the whole file with one
 * record: a bed number, a cut task number, four progress counters joined by '*', or the bed origin
 * as X*Y. The file therefore holds only the latest record, and each Read method recognises its own
 * shape by field count. NoteCutData and NoteCutOrg also cache their values in fields, and
 * CutFinish deletes the file and clears that cache. Except in DeleteLog, I/O failures set the
 * global error fields with a per-operation index instead of throwing.
 */
namespace CutControl {
    using adtoCommon;
    using System;
    using System.IO;
    using System.Text;

    public class Manager_CutLog {
        private static Manager_CutLog _log;
        private double _curBedOrgX = 0.0;
        private double _curBedOrgY = 0.0;
        /// <summary>
        /// Field count of an origin record, X*Y.
        /// </summary>
        private int _numOfCutOrg = 2;
        /// <summary>
        /// Field count of a progress record: locus, part, pos and RLine.
        /// </summary>
        private int _numOfFileData = 4;
        private int _numOfLocusNow = 0;
        private int _numOfPartNow = 0;
        private int _numOfPosNow = 0;
        private int _numOfRLineNow = 0;
        private string _noteCutInfoDirectory = FileHelper.Dir_Info;

        /// <summary>
        /// Creates one instance on the first call and returns it afterwards, so the cached counters
        /// are shared by all callers.
        /// </summary>
        public static Manager_CutLog GetInstance()
        {
            if (_log == null)
            {
                _log = new Manager_CutLog();
            }
            return _log;
        }

        private void directoryInit()
        {
            try
            {
                if (!Directory.Exists(this._noteCutInfoDirectory))
                {
                    Directory.CreateDirectory(this._noteCutInfoDirectory);
                }
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 71;
            }
        }

        /// <summary>
        /// Deletes the job's record; the counters and origin are reset to zero even when the delete
        /// fails.
        /// </summary>
        public void CutFinish(string filename)
        {
            this.directoryInit();
            string file = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            if (File.Exists(file))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    CutCtrl.FIleIOErrorIndex = 77;
                }
            }
            this._numOfLocusNow = 0;
            this._numOfPartNow = 0;
            this._numOfPosNow = 0;
            this._numOfRLineNow = 0;
            this._curBedOrgX = 0.0;
            this._curBedOrgY = 0.0;
        }

        /// <summary>
        /// Recursively removes the whole info folder, which is the same folder Manager_CutFile
        /// copies into, since both start from FileHelper.Dir_Info. There is no catch here, so an
        /// I/O error reaches the caller.
        /// </summary>
        public void DeleteLog()
        {
            if (Directory.Exists(this._noteCutInfoDirectory))
            {
                Directory.Delete(this._noteCutInfoDirectory, true);
            }
        }

        /// <summary>
        /// True when any record exists for the job, whatever its kind.
        /// </summary>
        public bool IsHaveLog(string filename)
        {
            this.directoryInit();
            string path = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            if (File.Exists(path))
            {
                return true;
            }
            return false;
        }

        public void NoteBed(string filename, int bed)
        {
            this.directoryInit();
            string file = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            try
            {
                if (!File.Exists(file))
                {
                    FileStream fs = File.Create(file);
                    fs.Close();
                }
                // Overwrites any earlier record for this job, such as progress counters or an
                // origin.
                File.WriteAllText(file, bed.ToString());
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 75;
            }
        }

        public void NoteCutData(string filename, int numOfLocus, int numOfPart, int numOfPos, int numOfRLine)
        {
            this.directoryInit();
            string file = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            // Counters 12, 3, 5 and 0 give "12*3*5*0", the four-field shape ReadCutData expects.
            string data = string.Concat(new object[] { numOfLocus.ToString(), '*', numOfPart.ToString(), '*', numOfPos.ToString(), '*', numOfRLine.ToString() });
            try
            {
                if (!File.Exists(file))
                {
                    FileStream fs = File.Create(file);
                    fs.Close();
                }
                File.WriteAllText(file, data);
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 73;
            }
            // The cache is updated even if writing failed, so the properties can differ from the
            // file.
            this._numOfLocusNow = numOfLocus;
            this._numOfPartNow = numOfPart;
            this._numOfPosNow = numOfPos;
            this._numOfRLineNow = numOfRLine;
        }

        public void NoteCutOrg(string filename, double curBedOrgX, double curBedOrgY)
        {
            this.directoryInit();
            string file = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            // Origin 100.5 and 20 gives "100.5*20" under a culture with a decimal point; the
            // numbers are formatted with the current culture, and ReadCutOrg parses them with it
            // too.
            string data = curBedOrgX.ToString() + '*' + curBedOrgY.ToString();
            try
            {
                if (!File.Exists(file))
                {
                    FileStream fs = File.Create(file);
                    fs.Close();
                }
                File.WriteAllText(file, data);
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 74;
            }
            this._curBedOrgX = curBedOrgX;
            this._curBedOrgY = curBedOrgY;
        }

        public void NoteCutTask(string filename, int cuttask)
        {
            this.directoryInit();
            string file = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            try
            {
                if (!File.Exists(file))
                {
                    FileStream fs = File.Create(file);
                    fs.Close();
                }
                File.WriteAllText(file, cuttask.ToString());
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 76;
            }
        }

        /// <summary>
        /// Returns the value cached by the last NoteCutData, or 0 after CutFinish; ReadCutData does
        /// not refresh it.
        /// </summary>
        public int NumOfLocus_Cutted
        {
            get
            {
                return this._numOfLocusNow;
            }
        }

        public int NumOfPart_Cutted
        {
            get
            {
                return this._numOfPartNow;
            }
        }

        public int NumOfPos_Cutted
        {
            get
            {
                return this._numOfPosNow;
            }
        }

        /// <summary>
        /// Reads the whole file with Encoding.Default; on failure it records index 72 and returns
        /// an empty string.
        /// </summary>
        private string readFile(string filepath)
        {
            try
            {
                FileStream fs = new FileStream(filepath, FileMode.Open);
                StreamReader reader = new StreamReader(fs, Encoding.Default);
                string str = reader.ReadToEnd();
                reader.Close();
                fs.Close();
                return str;
            }
            catch (Exception e)
            {
                ErrorInfo.ErrorMsg_Alarm_FileIOError = e.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 72;
            }
            return "";
        }

        /// <summary>
        /// Returns 0 when the file is missing, holds more than one field or is not an integer, so 0
        /// also means no bed is recorded. ReadCutTask uses the same check, so a stored bed or task
        /// number reads the same through either method.
        /// </summary>
        public int ReadBed(string filename)
        {
            this.directoryInit();
            string path = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            if (!File.Exists(path))
            {
                return 0;
            }
            string[] data = StringHelper.SplitString(this.readFile(path), '*');
            if (data.Length == 1)
            {
                int i;
                if (!int.TryParse(data[0], out i))
                {
                    return 0;
                }
                return Convert.ToInt32(data[0]);
            }
            return 0;
        }

        /// <summary>
        /// Returns false on success. It returns true when the file is missing, does not have
        /// exactly four fields, or any field is not an integer. The ref arguments are written only
        /// on success, so otherwise callers keep their own values.
        /// </summary>
        public bool ReadCutData(string filename, ref int numOfLocus, ref int numOfPart, ref int numOfPos, ref int numOfRLine)
        {
            this.directoryInit();
            string path = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            if (!File.Exists(path))
            {
                return true;
            }
            string[] data = StringHelper.SplitString(this.readFile(path), '*');
            if (data.Length == this._numOfFileData)
            {
                int n;
                // The shared n only validates the fields; Convert parses the values again below.
                if (int.TryParse(data[0], out n) && int.TryParse(data[1], out n) && int.TryParse(data[2], out n) && int.TryParse(data[3], out n))
                {
                    numOfLocus = Convert.ToInt32(data[0]);
                    numOfPart = Convert.ToInt32(data[1]);
                    numOfPos = Convert.ToInt32(data[2]);
                    numOfRLine = Convert.ToInt32(data[3]);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same convention as ReadCutData: false with X and Y filled in when the record has exactly
        /// two numeric fields, otherwise true with the ref arguments untouched. A four-field
        /// progress record is rejected here.
        /// </summary>
        public bool ReadCutOrg(string filename, ref double curBedOrgX, ref double curBedOrgY)
        {
            this.directoryInit();
            string path = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            if (!File.Exists(path))
            {
                return true;
            }
            string[] data = StringHelper.SplitString(this.readFile(path), '*');
            if (data.Length == this._numOfCutOrg)
            {
                double n;
                if (double.TryParse(data[0], out n) && double.TryParse(data[1], out n))
                {
                    curBedOrgX = Convert.ToDouble(data[0]);
                    curBedOrgY = Convert.ToDouble(data[1]);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses a single-integer record exactly as ReadBed does, returning 0 for a missing or
        /// malformed file.
        /// </summary>
        public int ReadCutTask(string filename)
        {
            this.directoryInit();
            string path = this._noteCutInfoDirectory + @"\" + filename + ".txt";
            if (!File.Exists(path))
            {
                return 0;
            }
            string[] data = StringHelper.SplitString(this.readFile(path), '*');
            if (data.Length == 1)
            {
                int i;
                if (!int.TryParse(data[0], out i))
                {
                    return 0;
                }
                return Convert.ToInt32(data[0]);
            }
            return 0;
        }
    }
}
