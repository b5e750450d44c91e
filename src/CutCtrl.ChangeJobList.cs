/*
 * Reads drawing files into cut data, attaches the data to job sheets and maintains the shared job
 * queue JobList: adding, inserting, moving, editing, deleting and advancing jobs. Files with a
 * mark, jsmg or dxf extension get their own readers, and any other extension is read as gerber.
 * Every queue change ends in JobList_ChangeEvent, which reloads the parameter file when the head
 * job changes, updates CurFileData and the display, and rewrites the backup list of jobs. Queue
 * edits hold the FileShow lock, and the threaded add runs one read at a time under jsthreadLock
 * while reporting progress through the ShowMsg_DealDataClass flags.
 */
using System;
using System.IO;
using adtoCommon;
using log4net;
using System.Management;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using System.Text;
using System.Threading;
namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// Serializes the worker threads started by JobList_Add, because each of them writes the
        /// shared jsthread field and then reads it back inside addjs.
        /// </summary>
        private readonly object jsthreadLock = new object();

        /// <summary>
        /// Clears the progress flags that addjs sets on entry. addjs calls this on every exit path,
        /// so the progress display stops whether the job was queued or dropped.
        /// </summary>
        private void addjsEnd()
        {
            ShowMsg_DealDataClass.Dealing = false;
            ShowMsg_DealDataClass.DealStop = true;
        }

        /// <summary>
        /// Runs on a worker thread with jsthreadLock held. It reads the job stored in jsthread,
        /// post-processes the data by file type, runs the bed check and then queues the job. Any
        /// failure returns early without queuing and without reporting anything to the caller.
        /// </summary>
        private void addjs()
        {
            ShowMsg_DealDataClass.Dealing = true;
            ShowMsg_DealDataClass.DealStop = false;
            ShowMsg_DealDataClass.DealName = Language.New_Other_AutoSort;

            OneCutData onecdPLT = new OneCutData();

            // The field is read into a local once, and the lock in JobList_Add stops another
            // thread from replacing it before this job finishes.
            JobSheet js = jsthread;
            // The ToLower comparisons below already match any casing of each extension.
            string curExtension = System.IO.Path.GetExtension(js.FilePath.Trim());
            if (curExtension.ToLower() == ".mark" || curExtension == ".MARK")//mark文件
            {
                onecdPLT = FileReader.ReadMarkFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);
            }
            else if (curExtension.ToLower() == ".jsmg")
            {
                onecdPLT = FileReader.ReadJsmgFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);
            }
            else if (curExtension.ToLower() == ".dxf" || curExtension == ".DXF")
            {
                if (CutParaList.DXFType == Enum_DXFType.AutoCad)//CAD版
                {
                    onecdPLT = FileReader.ReadDxfFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);
                    // A failed AutoCad read ends the job here, so the processing steps below never
                    // receive null.
                    if (onecdPLT == null) { addjsEnd(); return; }
                    //拆分
                    FileReader.RecognizeIKnife(js.ShowOnly_FileData, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    // Knife recognition runs on both the display copy and the cut data, so both
                    // use the same depth limits.
                    FileReader.RecognizeIKnife(onecdPLT, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    FileReader.dataDeal_Again(onecdPLT);
                    ShiBieChongKong_ShiZhi(onecdPLT, ref onecdPLT);
                    // Removes loci that have nothing to cut or mark: no point groups (or a single
                    // empty group), no pole points, no pen points and no JKou entries. The i--
                    // keeps the index on the element that moved into the removed slot.
                    for (int i = 0; i < onecdPLT.LocusList.Count; i++)
                    {
                        if ((onecdPLT.LocusList[i].PosList.Count == 0 || (onecdPLT.LocusList[i].PosList.Count == 1 && onecdPLT.LocusList[i].PosList[0].PosList.Count == 0))
                            && onecdPLT.LocusList[i].PolePosList.Count == 0 && onecdPLT.LocusList[i].PenPList.Count == 0 && onecdPLT.LocusList[i].JKouList.Count == 0)
                        {
                            onecdPLT.LocusList.RemoveAt(i);
                            i--;
                        }
                    }
                    // Renumbers from 1 after the removals so that SerialNum has no gaps. For
                    // example, if three loci remain, they are numbered 1, 2 and 3.
                    for (int i = 0; i < onecdPLT.LocusList.Count; i++)
                    {
                        onecdPLT.LocusList[i].SerialNum = i + 1;
                    }
                    FileReader.copy(onecdPLT, js.ShowOnly_FileData);
                }
                else
                {
                    onecdPLT = DXF_ASTM.Read(js.FilePath, ref js.ShowOnly_FileData);//读图
                    if (onecdPLT == null)
                    {
                        addjsEnd();
                        return;
                    }
                    // When the ASTM reader returns no loci, the same file is read again with the
                    // PGM reader, and its result replaces onecdPLT.
                    if (onecdPLT.LocusList.Count == 0)
                    {
                        onecdPLT = DXF_ASTM.ReadPGMDXF(js.FilePath, ref js.ShowOnly_FileData);//读图
                    }
                    // In this branch the display copy is processed without splines, while the cut
                    // data goes through dataDeal_Again.
                    js.ShowOnly_FileData = FileReader.dataDeal_Again_NoSpline(js.ShowOnly_FileData);
                    FileReader.RecognizeIKnife(js.ShowOnly_FileData, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    FileReader.RecognizeIKnife(onecdPLT, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    FileReader.dataDeal_Again(onecdPLT);
                }
                // For both DXF readers, a point that lies within 0.001 of the next point in both X
                // and Y is merged with it. The Locuspos point is removed, and the later point is
                // removed first when both qualify. If neither point is Locuspos, both stay. For
                // example, (10, 5) followed by a Locuspos point at (10.0004, 5) loses the second
                // point.
                for (int i = 0; i < onecdPLT.LocusList.Count; i++)
                {
                    for (int j = 0; j < onecdPLT.LocusList[i].PosList.Count; j++)
                    {
                        for (int k = 0; k < onecdPLT.LocusList[i].PosList[j].PosList.Count - 1; k++) //有时候，会有点[0,0]出现，就多判断一次
                        {
                            LocusPos currentPos = onecdPLT.LocusList[i].PosList[j].PosList[k];
                            LocusPos nextPos = onecdPLT.LocusList[i].PosList[j].PosList[k + 1];
                            if (System.Math.Abs(currentPos.Pos.X - nextPos.Pos.X) < 0.001 && System.Math.Abs(currentPos.Pos.Y - nextPos.Pos.Y) < 0.001)
                            {
                                if (nextPos.Pointtype == PointType.Locuspos)
                                    onecdPLT.LocusList[i].PosList[j].PosList.RemoveAt(k + 1);
                                else if (currentPos.Pointtype == PointType.Locuspos)
                                    onecdPLT.LocusList[i].PosList[j].PosList.RemoveAt(k);
                            }
                        }
                    }
                }
            }
            else
            {
                onecdPLT = FileReader.ReadGbrFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);//gerber文件
            }
            // This single null check covers the mark, jsmg and gerber readers, whose results are
            // not checked earlier.
            if (onecdPLT == null)
            {
                addjsEnd();
                return;
            }

            // V-knife recognition runs only on the cut data, before that data is stored on the
            // job.
            RecognizeVKnife(onecdPLT, CutParaList.VCut_WidthMax, CutParaList.VCut_WidthMin, CutParaList.VCut_DepthMax, CutParaList.VCut_DepthMin);

            onecdPLT.FileName = js.FileName;
            onecdPLT.FilePath = js.FilePath;
            onecdPLT.ID = Global.CutDataID_File;
            js.FileData = onecdPLT;
            // Old_FileData is a separate copy taken after all processing. JobList_ChangeEvent and
            // JobList_Edit take the scale norms from its bounding rectangle.
            js.Old_FileData = CopyFileData(onecdPLT);//oldFileData也就是原始文件数据保持不动

            // Raised before the job is in the queue and again after it is added, so the head-job
            // state and the backup file match the queue at both points.
            JobList_ChangeEvent(true);

            //用户只能选择同一个工艺的
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None)
            {

            }
            else
            {
                // When the belt control is on, a job that fails the bed check is never queued. The
                // method returns early after clearing the progress state.
                if (!changeBedJudge(js.FileData)) { addjsEnd(); return; }
            }
            // FileShow guards every change to JobList, so the queue is not modified while another
            // holder of the lock reads it.
            lock (FileShow)
            {
                if (CutParaList.CutListType == Enum_CtuListType.CutList)
                {
                    // Priority insertion applies only when the controller is initialized,
                    // AddFile_IsPutFirst is set and the queue already holds a job. Otherwise the
                    // job is appended.
                    if (InitStatus && CutParaList.AddFile_IsPutFirst && JobList.Count > 0)
                    {
                        //如果在优先添加打开的情况下，先后顺序切割已经开始，首次之后可添加优先级的图形
                        //优先插队，现插同一个图形和文件
                        bool hasadd = false;
                        // The job goes before the first job whose CurRelation is None. Index 0 is
                        // skipped while cutting, because that job is in progress, and the last
                        // entry is never a candidate. For example, while cutting with relations
                        // [None, None, StartPos], the job is inserted at 1. If no slot is found,
                        // it is appended.
                        for (int i = 0; i < JobList.Count - 1; i++)
                        {
                            if (JobList[i].CurRelation != ListRelation.None) continue;
                            //为了界面太快刷新导致信息判断错误，加上防错
                            if (CurTask == SysRunStatus.Cutting && i == 0) continue;
                            {
                                JobList.Insert(i, js);
                                hasadd = true;
                                break;
                            }
                        }
                        if (!hasadd) JobList.Add(js);
                    }
                    else
                        JobList.Add(js);
                    // Raised inside the lock, so the head-job parameters and the backup are
                    // updated before another queue edit can start.
                    JobList_ChangeEvent(true);
                }
                else
                {
                    // In single mode, a new file replaces the whole queue. While cutting, the file
                    // is dropped, and this early return also clears the progress state.
                    if (InitStatus && JobList.Count > 0)//插队，现插同一个图形和文件
                    {
                        if (CurTask == SysRunStatus.Cutting) { addjsEnd(); return; }
                        JobList.Clear();
                        JobList.Add(js);
                    }
                    else JobList.Add(js);
                    JobList_ChangeEvent(true);
                }
            }

            // These flags are reset here and on every early return above.
            addjsEnd();
        }

        /// <summary>
        /// Both the drawing file and the parameter file must exist. The slow read runs on a new
        /// thread that takes the job from the jsthread field; the reads run one at a time.
        /// </summary>
        public bool JobList_Add(JobSheet js)
        {
            // Both files are checked before a thread is started, so a missing file is reported at
            // once as false.
            if (!File.Exists(js.FilePath) || !File.Exists(js.ParaPath)) return false;
            Thread t = new Thread(() =>
            {
                lock (jsthreadLock)
                {
                    jsthread = js;
                    addjs();
                }
            });
            t.Start();
            // True only means that both files existed. Whether the file was read, passed the bed
            // check and was queued is decided later on the worker thread, and the result is not
            // reported back.
            return true;
        }
        /// <summary>
        /// Sets m_jobList_Changed on every call. When the head job differs from m_FirJob, it
        /// records the new head and, only if needReadPara is set, reloads and rewrites its
        /// parameters. It then refreshes CurFileData and rewrites the backup list.
        /// </summary>
        private void JobList_ChangeEvent(bool needReadPara)
        {
            m_jobList_Changed = true;

            if (JobList.Count > 0)//先儿读取首次的信息
            {
                // Reference comparison, so an edit to the same head job does not reload its
                // parameters here. JobList_Edit reloads them itself for that case.
                if (m_FirJob == JobList[0])
                {
                }
                else
                {
                    if (needReadPara)
                    {
                        // The parameters come from the head job's parameter file, and CutProcess
                        // is reset to CutAll each time the head changes.
                        SimpleParaList.ReadFile(JobList[0].ParaPath);
                        SimpleParaList.CutProcess = CutProcess.CutAll;

                        if (InitStatus)
                        {
                            // Resets scaling to 1:1 on the new head drawing. For example, a
                            // drawing 300 wide and 200 high sets both Norm and Set to 300 and 200.
                            SimpleParaList.Scale_X_Norm = JobList[0].Old_FileData.B_Rect.Width_X;
                            SimpleParaList.Scale_Y_Norm = JobList[0].Old_FileData.B_Rect.Height_Y;

                            SimpleParaList.Scale_X_Set = SimpleParaList.Scale_X_Norm;
                            SimpleParaList.Scale_Y_Set = SimpleParaList.Scale_Y_Norm;
                        }

                        //写入子参数路径
                        SimpleParaList.WriteFile();

                        // After initialization, a second copy of the parameters goes to the task
                        // backup path, which TaskList.InitPath sets up first.
                        if (InitStatus)
                        {
                            TaskList.InitPath();
                            SimpleParaList.WriteFile(TaskList.SimplePara_BackUpPath);
                        }
                    }
                    // Recorded even when needReadPara is false, so a later call with true for the
                    // same head does not reload the parameters.
                    m_FirJob = JobList[0];
                }
            }



            if (JobList.Count > 0)
            {
                // CurFileData changes only when the head job's data object changes. A failed
                // ChangeBedDeal only raises a warning, and the display is still refreshed.
                if (CurFileData != JobList[0].FileData)
                {
                    CurFileData = JobList[0].FileData;
                    if (!ChangeBedDeal()) Global.curInfoWarn = InfoWarn.Msg_CannotChangeBed_NeedRereadFile;
                    FormShowCtrl.WholeShow();
                }
            }
            else CurFileData = null;

            // Prepares the task paths before JobList_BackUpPath is written below.
            TaskList.InitPath();
            lock (JobListWrite)
            {
                try
                {
                    // Creates or empties the file first, so FileMode.Open succeeds and no lines
                    // from a longer, older list remain.
                    File.WriteAllText(JobList_BackUpPath, "");
                    FileStream fs = new FileStream(JobList_BackUpPath, FileMode.Open);
                    StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                    for (int i = 0; i < JobList.Count; i++)
                    {
                        string s;
                        // Each line holds FilePath, FileName, ParaPath, ParaName and Num joined by
                        // '*'. For example, a job of three copies writes "a.dxf*a*p.para*p*3" when
                        // those are its paths and names.
                        s = JobList[i].FilePath + "*" +
                            JobList[i].FileName + "*" +
                            JobList[i].ParaPath + "*" +
                            JobList[i].ParaName + "*" +
                            JobList[i].Num;
                        sw.WriteLine(s);
                    }
                    sw.Close();
                    fs.Close();
                }
                catch (Exception ee)
                {
                    // An I/O failure sets the file-I/O alarm with the exception message and index
                    // 12. The queue in memory is unchanged.
                    ErrorInfo.ErrorMsg_Alarm_FileIOError = ee.Message;
                    Global.curInfo = Info.Alarm_FileIOError;
                    FIleIOErrorIndex = 12;
                }

            }
        }

        /// <summary>
        /// Queues data that was already read. It runs synchronously, checks only the drawing file
        /// and sets no progress flags. It returns false if the bed check fails after the first
        /// change event.
        /// </summary>
        public bool JobList_Add(JobSheet js, OneCutData onecdPLT)
        {
            if (!File.Exists(js.FilePath)) return false;
            string curExtension = Path.GetExtension(js.FilePath.Trim());
            if (onecdPLT == null) return false;
            onecdPLT.FileName = js.FileName;
            onecdPLT.FilePath = js.FilePath;
            onecdPLT.ID = Global.CutDataID_File;
            js.FileData = onecdPLT;
            //存储角点
            FileReader.GetCorner(onecdPLT);
            // The display copy is cloned from the unprocessed data before dataDeal_Again runs on
            // FileData, so each copy goes through its own processing.
            js.ShowOnly_FileData = CopyFileData(onecdPLT);
            js.ShowOnly_FileData = FileReader.dataDeal_Again_NoSpline(js.ShowOnly_FileData);
            js.FileData = FileReader.dataDeal_Again(js.FileData);

            js.Old_FileData = CopyFileData(onecdPLT);

            JobList_ChangeEvent(true);

            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None)
            {

            }
            else
            {
                // On a failed bed check, the job is not queued, although JobList_ChangeEvent has
                // already run once.
                if (!changeBedJudge(js.FileData)) return false;
            }
            lock (FileShow)
            {
                if (CutParaList.CutListType == Enum_CtuListType.CutList)
                {
                    // Uses the same priority-insertion rule as addjs: the job goes before the
                    // first unlinked job, skipping the head while cutting.
                    if (InitStatus && CutParaList.AddFile_IsPutFirst && JobList.Count > 0)
                    {
                        //如果在优先添加打开的情况下，先后顺序切割已经开始，首次之后可添加优先级的图形
                        //优先插队，现插同一个图形和文件
                        bool hasadd = false;
                        for (int i = 0; i < JobList.Count - 1; i++)
                        {
                            if (JobList[i].CurRelation != ListRelation.None) continue;
                            //为了界面太快刷新导致信息判断错误，加上防错
                            if (CurTask == SysRunStatus.Cutting && i == 0) continue;
                            {
                                JobList.Insert(i, js);
                                hasadd = true;
                                break;
                            }
                        }
                        if (!hasadd) JobList.Add(js);
                    }
                    else
                        JobList.Add(js);
                    JobList_ChangeEvent(true);
                }
                else
                {
                    // In single mode the queue is replaced by this job. While cutting, the method
                    // returns true and the queue is left unchanged.
                    if (InitStatus && JobList.Count > 0)//插队，现插同一个图形和文件
                    {
                        if (CurTask == SysRunStatus.Cutting) return true;
                        JobList.Clear();
                        JobList.Add(js);
                    }
                    else JobList.Add(js);
                    JobList_ChangeEvent(true);
                }
            }

            return true;
        }



        /// <summary>
        /// Reads and processes the file the same way addjs does, but synchronously. It returns
        /// false on a failed read, and it neither runs the bed check nor checks that the files
        /// exist first.
        /// </summary>
        public bool JobList_Insert(JobSheet js, int index)
        {
            OneCutData onecdPLT = new OneCutData();

            string curExtension = Path.GetExtension(js.FilePath.Trim());
            if (curExtension.ToLower() == ".mark" || curExtension == ".MARK")//mark文件
            {
                onecdPLT = FileReader.ReadMarkFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);
            }
            else if (curExtension.ToLower() == ".jsmg")
            {
                onecdPLT = FileReader.ReadJsmgFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);
            }
            else if (curExtension.ToLower() == ".dxf" || curExtension == ".DXF")
            {
                if (CutParaList.DXFType == Enum_DXFType.AutoCad)//CAD版
                {
                    onecdPLT = FileReader.ReadDxfFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);
                    // A failed AutoCad read returns false before any processing is done.
                    if (onecdPLT == null) return false;
                    //拆分
                    FileReader.RecognizeIKnife(js.ShowOnly_FileData, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    FileReader.RecognizeIKnife(onecdPLT, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    FileReader.dataDeal_Again(onecdPLT);
                    ShiBieChongKong_ShiZhi(onecdPLT, ref onecdPLT);
                    // Drops loci that have nothing to cut or mark and then renumbers the rest from
                    // 1, as in addjs.
                    for (int i = 0; i < onecdPLT.LocusList.Count; i++)
                    {
                        if ((onecdPLT.LocusList[i].PosList.Count == 0 || (onecdPLT.LocusList[i].PosList.Count == 1 && onecdPLT.LocusList[i].PosList[0].PosList.Count == 0))
                            && onecdPLT.LocusList[i].PolePosList.Count == 0 && onecdPLT.LocusList[i].PenPList.Count == 0 && onecdPLT.LocusList[i].JKouList.Count == 0)
                        {
                            onecdPLT.LocusList.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < onecdPLT.LocusList.Count; i++)
                    {
                        onecdPLT.LocusList[i].SerialNum = i + 1;
                    }

                    FileReader.copy(onecdPLT, js.ShowOnly_FileData);
                }
                else
                {
                    onecdPLT = DXF_ASTM.Read(js.FilePath, ref js.ShowOnly_FileData);//读图
                    if (onecdPLT == null)
                        return false;
                    if (onecdPLT.LocusList.Count == 0)
                    {
                        onecdPLT = DXF_ASTM.ReadPGMDXF(js.FilePath, ref js.ShowOnly_FileData);//读图
                    }
                    js.ShowOnly_FileData = FileReader.dataDeal_Again_NoSpline(js.ShowOnly_FileData);
                    FileReader.RecognizeIKnife(js.ShowOnly_FileData, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    FileReader.RecognizeIKnife(onecdPLT, CutParaList.ICut_DepthMax, CutParaList.ICut_DepthMin);
                    FileReader.dataDeal_Again(onecdPLT);

                }
                // Merges points closer than 0.001 and prefers removing the Locuspos point, using
                // the same rule as addjs.
                for (int i = 0; i < onecdPLT.LocusList.Count; i++)
                {
                    for (int j = 0; j < onecdPLT.LocusList[i].PosList.Count; j++)
                    {
                        for (int k = 0; k < onecdPLT.LocusList[i].PosList[j].PosList.Count - 1; k++) //有时候，会有点[0,0]出现，就多判断一次
                        {
                            LocusPos currentPos = onecdPLT.LocusList[i].PosList[j].PosList[k];
                            LocusPos nextPos = onecdPLT.LocusList[i].PosList[j].PosList[k + 1];
                            if (System.Math.Abs(currentPos.Pos.X - nextPos.Pos.X) < 0.001 && System.Math.Abs(currentPos.Pos.Y - nextPos.Pos.Y) < 0.001)
                            {
                                if (nextPos.Pointtype == PointType.Locuspos)
                                    onecdPLT.LocusList[i].PosList[j].PosList.RemoveAt(k + 1);
                                else if (currentPos.Pointtype == PointType.Locuspos)
                                    onecdPLT.LocusList[i].PosList[j].PosList.RemoveAt(k);
                            }
                        }
                    }
                }
            }
            else
            {
                onecdPLT = FileReader.ReadGbrFile(js.FilePath, js.FileName, ref js.ShowOnly_FileData);//gerber文件
            }
            if (onecdPLT == null)
            {
                return false;
            }
            RecognizeVKnife(onecdPLT, CutParaList.VCut_WidthMax, CutParaList.VCut_WidthMin, CutParaList.VCut_DepthMax, CutParaList.VCut_DepthMin);

            onecdPLT.FileName = js.FileName;
            onecdPLT.FilePath = js.FilePath;
            js.FileData = onecdPLT;
            // Old_FileData is taken after V-knife recognition, so later scale norms use the
            // processed bounding rectangle.
            js.Old_FileData = CopyFileData(onecdPLT);

            lock (FileShow)
            {
                // List.Insert throws if index is negative or greater than Count.
                JobList.Insert(index, js);
                // The inserted job starts unlinked. A following job marked HebingCut becomes
                // StartPos, so it starts its own group. For example, [A, B(HebingCut)] with an
                // insert at 1 becomes [A, X(None), B(StartPos)].
                JobList[index].CurRelation = ListRelation.None;
                if (index + 1 < JobList.Count)
                    if (JobList[index + 1].CurRelation == ListRelation.HebingCut)
                        JobList[index + 1].CurRelation = ListRelation.StartPos;
                JobList_ChangeEvent(true);
            }
            return true;
        }


        /// <summary>
        /// Copies names, paths, count and the three data references. The data objects are shared,
        /// not cloned. CurRelation is not copied, and the callers reset it after moving a job.
        /// </summary>
        public void CopyJobSheetTo(JobSheet source, JobSheet target)
        {
            if (source == null) return;
            if (target == null) target = new JobSheet();
            target.FileName = source.FileName;
            target.FilePath = source.FilePath;
            target.Num = source.Num;

            target.ParaName = source.ParaName;
            target.ParaPath = source.ParaPath;

            target.FileData = source.FileData;
            target.Old_FileData = source.Old_FileData;
            target.ShowOnly_FileData = source.ShowOnly_FileData;
        }

        /// <summary>
        /// 移动图形列表中的图形成员后，判断图形是否超出范围
        /// </summary>
        /// <param name="index">图形列表中图形的索引号，从0开始</param>
        public bool IsTooLong(int index)
        {

            if (index >= 0 && index < JobList.Count)
            {
                double totleWidth = 0;
                double mostHeigth = 0;
                for (int i = 0; i < JobList.Count; i++)
                {
                    if (i < index && JobList[i].CurRelation == ListRelation.None) return true;
                    if (i <= index)
                    {
                        totleWidth += JobList[i].FileData.B_Rect.Width_X + CutParaList.HeBing_DisOfFile;
                        if (mostHeigth < JobList[i].FileData.B_Rect.Height_Y) mostHeigth = JobList[i].FileData.B_Rect.Height_Y;
                    }
                    else
                    {
                        break;
                    }
                }
                // Removes the spacing that was added after the last job, because spacing is needed
                // only between jobs.
                totleWidth -= CutParaList.HeBing_DisOfFile;
                if (totleWidth > MachineParaList.ThisMacCanCutPosMax_X) return true;
                if (mostHeigth > MachineParaList.ThisMacCanCutPosMax_Y) return true;
            }
            return false;
        }

        public void JobList_Up(int index)
        {
            // The head job cannot move up, and while cutting the job at index 1 cannot move up
            // because that would displace the job being cut.
            if (index <= 0 || index >= JobList.Count) return;
            if (index == 1 && m_curTask == SysRunStatus.Cutting) return;
            lock (FileShow)
            {
                // The moved job is rebuilt as a new JobSheet with the same data references, so its
                // CurRelation starts from the JobSheet default.
                JobSheet temp = new JobSheet();
                CopyJobSheetTo(JobList[index], temp);
                JobList.RemoveAt(index);

                JobList.Insert(index - 1, temp);

                // Both swapped jobs become unlinked, and a following job marked HebingCut becomes
                // StartPos, so no merged group spans the swap.
                JobList[index].CurRelation = ListRelation.None;
                JobList[index - 1].CurRelation = ListRelation.None;
                if (index + 1 < JobList.Count)
                    if (JobList[index + 1].CurRelation == ListRelation.HebingCut)
                        JobList[index + 1].CurRelation = ListRelation.StartPos;
                JobList_ChangeEvent(true);
            }
        }

        public void JobList_Down(int index)
        {
            // The last job cannot move down, and while cutting the head job cannot move down.
            if (index < 0 || index >= JobList.Count - 1) return;

            if (index == 0 && m_curTask == SysRunStatus.Cutting) return;

            lock (FileShow)
            {
                JobSheet temp = new JobSheet();
                CopyJobSheetTo(JobList[index], temp);
                JobList.RemoveAt(index);

                JobList.Insert(index + 1, temp);

                // Uses the same relation reset as JobList_Up, applied to the pair at index and
                // index + 1 and the job after them.
                JobList[index].CurRelation = ListRelation.None;
                JobList[index + 1].CurRelation = ListRelation.None;
                if (index + 2 < JobList.Count)
                    if (JobList[index + 2].CurRelation == ListRelation.HebingCut)
                        JobList[index + 2].CurRelation = ListRelation.StartPos;
                JobList_ChangeEvent(true);
            }
        }

        public void JobList_ShowJobSheet(int index)
        {
        }

        /// <summary>
        /// Updates the count and parameter file of one job. For the head job, it reloads parameters
        /// directly, because JobList_ChangeEvent reloads only when the head job object changes. It
        /// then resets scaling, writes the files, sets CutProcess to CutAll and records the head.
        /// </summary>
        public void JobList_Edit(int index, int num, string paraPath, string paraName)
        {
            if (index >= 0 && index < JobList.Count)
            {
                JobList[index].ParaPath = paraPath;
                JobList[index].ParaName = paraName;
                JobList[index].Num = num;
                JobList_ChangeEvent(true);
                if (index == 0)
                {
                    SimpleParaList.ReadFile(JobList[0].ParaPath);
                    if (InitStatus)
                    {
                        SimpleParaList.Scale_X_Norm = JobList[0].Old_FileData.B_Rect.Width_X;
                        SimpleParaList.Scale_Y_Norm = JobList[0].Old_FileData.B_Rect.Height_Y;

                        SimpleParaList.Scale_X_Set = SimpleParaList.Scale_X_Norm;
                        SimpleParaList.Scale_Y_Set = SimpleParaList.Scale_Y_Norm;
                    }

                    //写入子参数路径
                    SimpleParaList.WriteFile();
                    if (InitStatus)
                    {
                        TaskList.InitPath();
                        SimpleParaList.WriteFile(TaskList.SimplePara_BackUpPath);
                    }
                    SimpleParaList.CutProcess = CutProcess.CutAll;
                    m_FirJob = JobList[0];

                }
            }
        }

        public bool JobList_Del(int index)
        {
            if (index >= 0 && index < JobList.Count)
            {
                lock (FileShow)
                {
                    // Both neighbours of the gap become unlinked, so no merged group joins across
                    // the removed job.
                    JobList.RemoveAt(index);
                    if (index - 1 >= 0)
                        JobList[index - 1].CurRelation = ListRelation.None;
                    if (index < JobList.Count)
                        JobList[index].CurRelation = ListRelation.None;
                    JobList_ChangeEvent(true);
                }
                return true;
            }
            else return false;
        }

        public JobSheet JobList_Get(int index)
        {
            if (index >= 0 && index < JobList.Count)
                return JobList[index];
            else return null;
        }

        /// <summary>
        /// Reads the given file as jsmg and replaces the data, name and path of js. It then reloads
        /// parameters from the head job of the queue, whichever job js is, and runs the bed check
        /// when the belt is on.
        /// </summary>
        public bool JobList_ChangeToMark(JobSheet js, string filepath, string filename)
        {
            if (!File.Exists(filepath) || !File.Exists(filepath)) return false;
            OneCutData onecdPLT = new OneCutData();
            onecdPLT = FileReader.ReadJsmgFile(filepath, filename, ref js.ShowOnly_FileData);

            if (onecdPLT == null)
            {
                return false;
            }
            onecdPLT.FileName = filename;
            onecdPLT.FilePath = filepath;

            js.FileData = onecdPLT;
            js.FileName = filename;
            js.FilePath = filepath;
            js.Old_FileData = CopyFileData(onecdPLT);
            SimpleParaList.ReadFile(JobList[0].ParaPath);
            SimpleParaList.CutProcess = CutProcess.CutAll;

            if (InitStatus)
            {
                SimpleParaList.Scale_X_Norm = JobList[0].Old_FileData.B_Rect.Width_X;
                SimpleParaList.Scale_Y_Norm = JobList[0].Old_FileData.B_Rect.Height_Y;

                SimpleParaList.Scale_X_Set = SimpleParaList.Scale_X_Norm;
                SimpleParaList.Scale_Y_Set = SimpleParaList.Scale_Y_Norm;
            }

            //写入子参数路径
            SimpleParaList.WriteFile();
            if (InitStatus)
            {
                TaskList.InitPath();
                SimpleParaList.WriteFile(TaskList.SimplePara_BackUpPath);
            }
            if (FactoryParaList.CBeltCtrlStyle == CBeltControlStyle.None)
            {

            }
            else
            {
                if (!changeBedJudge(js.FileData)) return false;
            }
            return true;
        }

        /// <summary>
        /// Advances the queue only when files are deleted after cutting, when cycling is SomePic,
        /// or when the second job is linked to the head. A head with Num above 1 is decremented and
        /// stays, for example 3 becomes 2, without reloading parameters. Otherwise the head is
        /// removed. Returns true while jobs remain.
        /// </summary>
        public bool JobList_ChangeNextFile()
        {
            if (CutParaList.CutOver_IsDelFile || MachineParaList.IsCycle == SycleType.SomePic
                || (JobList.Count > 1 && JobList[1].CurRelation != ListRelation.None))
            {
                if (JobList.Count > 0)
                {
                    lock (FileShow)
                    {
                        if (JobList[0].Num > 1)
                        {
                            JobList[0].Num--;
                            JobList_ChangeEvent(false);
                        }
                        else
                        {
                            JobList.RemoveAt(0);
                            JobList_ChangeEvent(true);
                        }
                    }
                }
                if (JobList.Count > 0)
                    return true;
                else return false;
            }
            else
            {
                // When none of the advance conditions hold, the queue is untouched and false is
                // returned, the same as for an empty queue.
                return false;//change relation condition
            }
        }

        public int JobList_Num
        {
            get
            {
                return JobList.Count;
            }
        }

        public JobSheet JobList_GetJob(int index)
        {
            if (index >= 0 && index < JobList.Count)
            {
                return JobList[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Scales pressure linearly to frequency and truncates the result. For example, a press of
        /// 40 with a maximum pressure of 80 and a maximum frequency of 50 gives 0.5 × 50 = 25.
        /// </summary>
        private static int pressToFrequency(int press)
        {
            double temp = (double)press / (double)MachineParaList.VaccumMaxPress_YaLiMax;
            return (int)(temp * MachineParaList.VaccumMaxFrequency);
        }
    }
}
