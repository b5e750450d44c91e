/*
 * Saves edge-positioning cut progress to a single text file and restores it: the cutting file
 * name, the indices of curves already cut, the curve being cut, the D-axis offset and the cutting
 * origin X. WriteData overwrites the file with one '*'-separated line. ReadData parses that line
 * back into the same fields and then copies the cut list into Global.BZBC_Note_BackUp.
 * Clear_CuttedLocus resets this record's progress and also the shared BZBCCtrl queue.
 * File-creation failures set the shared file-IO error state with index 13 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace CutControl
{
    /// <summary>
    /// 布边定位切割数据类中的记录类，记录切割的轨迹数据
    /// </summary>
    public class BZBC_Note
    {
        /// <summary>
        /// 存储数据文件名
        /// </summary>
        public string m_path_ZouCai = FileHelper.Dir_Info + "\\zoucai.txt";
        /// <summary>
        /// 切割数据文件名称
        /// </summary>
        public string CurFileName="";
        /// <summary>
        /// 切割数据文件中已经切割过的曲线编号
        /// </summary>
        public List<int> CutedLocus = new List<int>();
        /// <summary>
        /// 切割数据文件中正在切割的曲线编号
        /// </summary>
        public int CurCutingLocus = -1;


        /// <summary>
        /// 切割原点X值
        /// </summary>
        public double CutOrgX = 0;
        /// <summary>
        /// 切割原点Y值
        /// </summary>
        public static double CutOrgY = 0;

        /// <summary>
        /// 偏移量
        /// </summary>
        public double OffsetLen_DAxis = 0;

        public BZBC_Note()
        {
            
        }

        public void Add_CuttedLocus(int index)
        {
            CutedLocus.Add(index);
        }
        public void Clear_CuttedLocus()
        {
            // Also empties the shared queue in BZBCCtrl, so curves queued under the old progress
            // are dropped. CurCutingLocus and CurFileName are not reset.
            BZBCCtrl.WillCutLocus.Clear();
            CutedLocus.Clear();
            CutOrgX = 0;
            OffsetLen_DAxis = 0;
        }

        public void WriteData()
        {
            string temp = "";
            if (!Directory.Exists(FileHelper.Dir_Info))
                Directory.CreateDirectory(FileHelper.Dir_Info);
            
            if (!File.Exists(this.m_path_ZouCai))
            {
                try
                {
                    FileStream fs = File.Create(this.m_path_ZouCai);
                    fs.Close();
                }
                catch (System.Exception ex)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    CutCtrl.FIleIOErrorIndex = 13; 
                }
            }
            // FileMode.Create truncates the file, so it only ever holds the latest record.
            FileStream fs2 = new FileStream(this.m_path_ZouCai, FileMode.Create, FileAccess.Write);
            StreamWriter sw2 = new StreamWriter(fs2, Encoding.Default);

            // File "a.plt", cut curves 0, 2 and 5, curve 6 in progress, offset 120.5 and origin 30
            // give "a.plt*0,2,5*6*120.5*30". With no cut curves the second field is empty. The
            // numbers are formatted with the current culture.
            temp += this.CurFileName + "*";
            for (int i = 0; i < this.CutedLocus.Count; i++)
            {
                temp += this.CutedLocus[i];
                if (i + 1 < this.CutedLocus.Count)
                    temp += ",";
            }
            temp += "*";
            temp += this.CurCutingLocus + "*";
            temp += this.OffsetLen_DAxis + "*";
            temp += this.CutOrgX ;
            sw2.WriteLine(temp);
            sw2.Close();
            fs2.Close();
        }

        public void ReadData()
        {
            if (!Directory.Exists(FileHelper.Dir_Info))
                Directory.CreateDirectory(FileHelper.Dir_Info);
                
            if (!File.Exists(this.m_path_ZouCai))
            {
                try
                {
                    FileStream fs = File.Create(this.m_path_ZouCai);
                    fs.Close();
                }
                catch (System.Exception ex)
                {
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    CutCtrl.FIleIOErrorIndex = 13; 
                }
            }

            if (File.Exists(this.m_path_ZouCai))
            {
                FileStream fs2 = new FileStream(this.m_path_ZouCai, FileMode.Open);
                StreamReader sr2 = new StreamReader(fs2, Encoding.Default);
                string content = sr2.ReadToEnd();
                sr2.Close();
                fs2.Close();
                if (content != null)
                {
                    // The cut list is cleared before parsing. If no line has exactly five fields,
                    // the list ends up empty while the other fields keep their previous values.
                    this.CutedLocus.Clear();
                    string[] arrSentences = content.Split('\n');
                    for (int i = 0; i < arrSentences.Length; i++)
                    {
                        // Lines with any other field count are ignored. If several lines qualify,
                        // the last one sets the single-value fields, while cut indices from all of
                        // them accumulate.
                        string[] arrInfo = arrSentences[i].Split('*');
                        if (arrInfo.Length == 5)
                        {
                            this.CurFileName = arrInfo[0];
                            int tmpNum = 0;
                            string[] arrIndex = arrInfo[1].Split(',');
                            for (int j = 0; j < arrIndex.Length; j++)
                            {
                                // Pieces that are not numbers are skipped, including the single
                                // empty piece produced by an empty list.
                                if (Int32.TryParse(arrIndex[j], out tmpNum))
                                {
                                    this.CutedLocus.Add(tmpNum);
                                }
                            }
                            // An unparseable value falls back to -1, the field's initial value.
                            if (Int32.TryParse(arrInfo[2], out tmpNum)) this.CurCutingLocus = tmpNum;
                            else this.CurCutingLocus = -1;

                            double tmpLen = 0;
                            // Double.TryParse accepts trailing white space by default, so a '\r'
                            // left at the end of a line does not break the last field.
                            if (Double.TryParse(arrInfo[3], out tmpLen)) this.OffsetLen_DAxis = tmpLen;
                            else this.OffsetLen_DAxis = 0;

                            if (Double.TryParse(arrInfo[4], out tmpLen)) this.CutOrgX = tmpLen;
                            else this.CutOrgX = 0;
                        }
                    }
                }
            }

            // Runs even when nothing was parsed, so the backup always mirrors the cut list as it
            // stands afterwards. The backup receives its own copies of the indices.
            Global.BZBC_Note_BackUp.CutedLocus.Clear();
            foreach (int i in CutedLocus)
            {
                Global.BZBC_Note_BackUp.CutedLocus.Add(i);
            }
        }
    }
}
