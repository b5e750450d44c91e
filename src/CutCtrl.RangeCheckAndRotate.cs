/*
 * Checks whether the cutting frame for the current job fits inside the machine's cutting travel,
 * and builds an angle-corrected copy of the cut file in CurFileData_AftAngleCorrect. Each
 * IsCutOfflimits variant builds four frame corners from the job size and the given origin, may cap
 * them when Global.BZBC_IsEnable is set, and passes them with the angle to rotate. It then tests
 * them in the order XN, YN, XP, YP and writes them to the Global.curCutFilm_* fields only when
 * every test passes. The corrected copy is built either at once by angularCorrection, or by a copy
 * thread and a rotate thread that run at the same time and share RotateCutFile_Thread_angular and
 * RotateCutFile_Thread_NumOfLocus, which are set just before the threads start. Pieces and
 * residual cloth lines are rotated about a centre chosen by CutProcess, with cosine and sine
 * computed once from degrees.
 */
using System;
using System.Linq;
using System.Threading;
using adtoCommon;

namespace CutControl
{
    public partial class CutCtrl
    {
        /// <summary>
        /// JobList 切割文件是否超出界限
        /// </summary>
        /// <param name="angular"></param>
        /// <param name="orgx"></param>
        /// <param name="orgy"></param>
        /// <returns></returns>
        public ExceedRange IsCutOfflimits_SomeFile(double angular, double orgx, double orgy)
        {
            // The LeftDown/LeftUp corners share the left edge and RightDown/RightUp share the
            // right edge. All start at 0, so for a CutProcess not handled by the switch below, all
            // eight stay 0 and only the later capping and rotation act on them.
            double xLeftDown = 0;                                       //检查是否超出机器最左到最右的范围
            double yLeftDown = 0;
            double xLeftUp = 0;
            double yLeftUp = 0;
            double xRightDown = 0;
            double yRightDown = 0;
            double xRightUp = 0;
            double yRightUp = 0;
            //================================================进行预处理，将JobList中的文件组合到左右各一个文件中

            switch (SimpleParaList.CutProcess)
            {
                // CutSome and CutAll share one frame: the JobList entry at someFile_curIndex plus
                // the entries merged directly after it.
                case CutProcess.CutSome:
                case CutProcess.CutAll:
                    // The left edge is at orgx and the bottom edge at orgy from the start; the
                    // right and top edges are first built as lengths and moved by the origin after
                    // the loop.
                    xLeftDown = orgx;
                    yLeftDown = orgy;
                    xLeftUp = orgx;
                    yRightDown = orgy;

                    // isStartCount records that someFile_curIndex was found. curFileIsOver, once
                    // set, sends every later index into the block, so the entries that follow are
                    // tested for merging.
                    bool isStartCount = false;
                    bool curFileIsOver = false;
                    for (int i = 0; i < JobList.Count; i++)
                    {
                        // Entries before someFile_curIndex fail this test and are passed over
                        // without affecting the frame.
                        if (i == someFile_curIndex || curFileIsOver)
                        {//遇见当前编号切割文件
                            isStartCount = true;
                            curFileIsOver = true;
                            if (i == someFile_curIndex)
                            {//当前进行切割的文件，直接相加
                                // The current file sets the right edge to its width plus one
                                // HeBing_DisOfFile, and the height to the larger of its own height
                                // and the value so far, which is still 0.
                                double tmpXLen = JobList[i].FileData.B_Rect.Width_X;
                                double tmpYLen = JobList[i].FileData.B_Rect.Height_Y;
                                yLeftUp = yLeftUp < tmpYLen ? tmpYLen : yLeftUp;
                                yRightUp = yLeftUp;
                                xRightDown = tmpXLen + CutParaList.HeBing_DisOfFile;
                                xRightUp = xRightDown;
                            }
                            else
                            {//当前进行切割的文件之后的文件，判断是否能与之前文件组合
                                // Each later entry whose CurRelation is HebingCut is placed to the
                                // right. Its width plus another HeBing_DisOfFile is added, and the
                                // taller height is kept. Example: current file 100 x 50, next
                                // merged file 80 x 60, spacing 5, origin (10, 20): right edge
                                // 100+5+80+5+10 = 200, top edge max(50, 60)+20 = 80.
                                if (JobList[i].CurRelation == ListRelation.HebingCut)
                                {//与之前文件组合
                                    double tmpXLen = JobList[i].FileData.B_Rect.Width_X;
                                    double tmpYLen = JobList[i].FileData.B_Rect.Height_Y;
                                    yLeftUp = yLeftUp < tmpYLen ? tmpYLen : yLeftUp;
                                    yRightUp = yLeftUp;
                                    // The spacing is added after every file, including the last
                                    // one in the group, so the right edge sits one
                                    // HeBing_DisOfFile past the last file's width.
                                    xRightDown += tmpXLen + CutParaList.HeBing_DisOfFile;
                                    xRightUp = xRightDown;
                                }
                                else
                                {//与之前文件无法组合，终止
                                    // The first entry that is not HebingCut ends the group;
                                    // entries after it are not counted even if they are HebingCut
                                    // again.
                                    break;
                                }
                            }
                                
                        }
                    }
                    // Lengths become absolute positions here. If someFile_curIndex matched no
                    // entry, the lengths are still 0, so the right edge equals orgx and the top
                    // edge equals orgy.
                    yLeftUp += orgy;
                    yRightUp += orgy;
                    xRightDown += orgx;
                    xRightUp += orgx;

                    // isStartCount stays false only in that no-match case; the branch does
                    // nothing, so the zero-size frame goes on to the checks below.
                    if (!isStartCount)
                    {//还没有开始判断文件组合，说明当前编号文件没有找到

                    }
                    break;
            }
            //================================================判断是否超界
            if (Global.BZBC_IsEnable)
            {//补齿补刀时，如果图形超出刀的行程范围，则回到各自范围模式
                // With Global.BZBC_IsEnable, the right corners are capped at ThisMacCanCutPosMax_X
                // before rotation, and a value equal to the cap is also reassigned.
                if (xRightUp >= MachineParaList.ThisMacCanCutPosMax_X) xRightUp = MachineParaList.ThisMacCanCutPosMax_X;
                if (xRightDown >= MachineParaList.ThisMacCanCutPosMax_X) xRightDown = MachineParaList.ThisMacCanCutPosMax_X;
                // Forcing the angle to 0 means rotate, angularCorrection and the CalRect condition
                // below all get 0, so the file is checked and copied without rotation in this
                // mode.
                angular = 0;
            }
            // The eight corners go by ref into rotate together with the possibly zeroed angle;
            // every test below reads the values rotate leaves in them.
            rotate(ref xLeftDown, ref yLeftDown, ref xRightDown, ref yRightDown, ref xLeftUp, ref yLeftUp, ref xRightUp, ref yRightUp, angular);

            // Tests run in the order XN, YN, XP, YP, and the first failing one is returned, so
            // only one direction is reported. On the left there is a 5-unit tolerance below 0, and
            // no corner may lie left of someFile_LastMaxX. Example: someFile_LastMaxX 300 and orgx
            // 250 give XN even though every corner is above -5.
            if (xLeftDown < -5 || xLeftUp < -5 || xRightDown < -5 || xRightUp < -5 ||
                xLeftDown < someFile_LastMaxX ||
                xLeftUp < someFile_LastMaxX ||
                xRightDown < someFile_LastMaxX ||
                xRightUp < someFile_LastMaxX)
                return ExceedRange.XN;

            // At the bottom, any corner under -5 gives YN; unlike the other variants, no pole
            // offset raises this limit.
            if (yLeftDown < -5 || yRightDown < -5 || yLeftUp < -5 || yRightUp < -5)
                return ExceedRange.YN;

            // Right and top limits are compared with no tolerance; a corner exactly at
            // ThisMacCanCutPosMax_X or ThisMacCanCutPosMax_Y still passes.
            if (xLeftDown > MachineParaList.ThisMacCanCutPosMax_X || xLeftUp > MachineParaList.ThisMacCanCutPosMax_X || xRightDown > MachineParaList.ThisMacCanCutPosMax_X || xRightUp > MachineParaList.ThisMacCanCutPosMax_X)
                return ExceedRange.XP;

            if (yLeftDown > MachineParaList.ThisMacCanCutPosMax_Y || yRightDown > MachineParaList.ThisMacCanCutPosMax_Y || yLeftUp > MachineParaList.ThisMacCanCutPosMax_Y || yRightUp > MachineParaList.ThisMacCanCutPosMax_Y)
                return ExceedRange.YP;

            // The frame is written to the Global.curCutFilm_* fields only after every test has
            // passed; when a range is exceeded, these fields keep their earlier values.
            Global.curCutFilm_LDownX = xLeftDown;
            Global.curCutFilm_LDownY = yLeftDown;
            Global.curCutFilm_LUpX = xLeftUp;
            Global.curCutFilm_LUpY = yLeftUp;
            Global.curCutFilm_RDownX = xRightDown;
            Global.curCutFilm_RDownY = yRightDown;
            Global.curCutFilm_RUpX = xRightUp;
            Global.curCutFilm_RUpY = yRightUp;
            // Rebuilds CurFileData_AftAngleCorrect from CurFileData and rotates it in this thread,
            // so it is complete before CalRect reads it below.
            angularCorrection(angular);

            // tmpFileData refers to the same object as CurFileData_AftAngleCorrect, and CalRect
            // runs on it only for a non-zero angle.
            OneCutData tmpFileData = CurFileData_AftAngleCorrect;
            if (angular != 0)
            {//Calrect在RotateCutFile方法中会调用
                CalRect(tmpFileData);
            }

            return ExceedRange.None;
        }  
        /// <summary>
        /// 多块布切割，是否超出界限
        /// </summary>
        /// <param name="angular"></param>
        /// <param name="orgx"></param>
        /// <param name="orgy"></param>
        /// <returns></returns>
        public ExceedRange IsCutOfflimits_Only(double angular, double orgx, double orgy)
        {
            // Same corner layout as IsCutOfflimits_SomeFile, but the frame size comes from the bed
            // or from one piece instead of JobList, and the lower Y limit can be raised by the
            // pole offset.
            double xLeftDown = 0;                           //xLeftDown
            double yLeftDown = 0;                           //yLeftDown
            double xLeftUp = 0;                             //xLeftUp
            double yLeftUp = 0;                             //yLeftUp
            double xRightDown = 0;                          //xRightDown
            double yRightDown = 0;                          //yRightDown
            double xRightUp = 0;                            //xRightUp
            double yRightUp = 0;                            //yRightUp

            // The frame size depends on the cut mode; for a mode not listed, the corners stay 0.
            switch (SimpleParaList.CutProcess)
            {
                case CutProcess.CutSome:
                case CutProcess.CutAll:
                    xLeftDown = orgx;
                    yLeftDown = orgy;
                    xLeftUp = orgx;
                    // CutSome and CutAll use the whole screen extent of the bed at
                    // TaskList.CutIndex_Bed, moved to the origin. Example: screen X 50..450 and Y
                    // 0..200 with origin (10, 20) give right edge 410 and top edge 220.
                    yLeftUp = Global.BedList[TaskList.CutIndex_Bed].MaxYOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen + orgy;
                    xRightDown = Global.BedList[TaskList.CutIndex_Bed].MaxXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + orgx;
                    yRightDown = orgy;
                    xRightUp = Global.BedList[TaskList.CutIndex_Bed].MaxXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + orgx;
                    yRightUp = Global.BedList[TaskList.CutIndex_Bed].MaxYOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen + orgy;
                    break;
                case CutProcess.CutOne:
                    // CutOne uses the bounding rectangle of the one piece numbered StartCutNum. A
                    // number of 0, or one above the piece count, leaves every corner at 0.
                    if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= CurFileData.LocusList.Count)
                    {
                        // StartCutNum is 1-based, so piece number 1 is LocusList[0].
                        int startIndex = SimpleParaList.StartCutNum - 1;
                        xLeftDown = orgx;
                        yLeftDown = orgy;
                        xLeftUp = orgx;
                        yLeftUp = CurFileData.LocusList[startIndex].B_Rect.MaxY - CurFileData.LocusList[startIndex].B_Rect.MinY + orgy;
                        xRightDown = CurFileData.LocusList[startIndex].B_Rect.MaxX - CurFileData.LocusList[startIndex].B_Rect.MinX + orgx;
                        yRightDown = orgy;
                        xRightUp = CurFileData.LocusList[startIndex].B_Rect.MaxX - CurFileData.LocusList[startIndex].B_Rect.MinX + orgx;
                        yRightUp = CurFileData.LocusList[startIndex].B_Rect.MaxY - CurFileData.LocusList[startIndex].B_Rect.MinY + orgy;
                    }     
                    break;
            }
        
            //================================================进行修正，查找到最近的极基准点，将其作为基准点范用
            double yOrg = 0;
            // yOrg raises the lower Y limit used by the YN test. It stays 0 when CurFileData is
            // null, when PolePosY is 0 or below, or when no pole lies closer than PolePosY to the
            // bottom of the file.
            if (CurFileData != null)
            {
                bool isFirstPole = true;
                // Starting minDistance at PolePosY means a file with no pole positions leaves it
                // equal to PolePosY, and the strict comparison further down then gives yOrg = 0.
                double minDistance = MachineParaList.PolePosY;
                if (MachineParaList.PolePosY <= 0)
                {//不进行极检偏移
                    yOrg = 0;
                }
                else
                {//极检偏移大于0
                    // Scans every pole position of every piece. isFirstPole makes the first one
                    // found set minDistance, even when it is farther away than PolePosY.
                    for (int i = 0; i < CurFileData.LocusList.Count; i++)
                    {//整个切割文件最近的极基准点

                        for (int j = 0; j < CurFileData.LocusList[i].PolePosList.Count; j++)
                        {//求最近的极基准点
                            if (isFirstPole)
                            {
                                isFirstPole = false;
                                // Distance is measured along Y only, from the pole to the bottom
                                // of the whole file's bounding rectangle. It is taken as an
                                // absolute value, so poles on either side count.
                                minDistance = Math.Abs(CurFileData.LocusList[i].PolePosList[j].Pos.Y - CurFileData.B_Rect.MinY);
                            }
                            else
                            {//与最近距离判断，决定是否进行替换
                                double tmpDistance = Math.Abs(CurFileData.LocusList[i].PolePosList[j].Pos.Y - CurFileData.B_Rect.MinY);
                                // Only a strictly smaller distance replaces the minimum; ties keep
                                // the earlier value, which gives the same result.
                                if (minDistance > tmpDistance) minDistance = tmpDistance;
                            }
                        }
                    }
                    //检查最小距离
                    if (minDistance < MachineParaList.PolePosY)
                    {
                        // Example: PolePosY 30 and a nearest pole 12 from the file bottom give
                        // yOrg 18, so the YN test below rejects corners under 13 instead of under
                        // -5.
                        yOrg = MachineParaList.PolePosY - minDistance;//对切割布的起点进行偏移,纵向为实际值与极基准点进行修正
                    }
                    else yOrg = 0;
                }
            }
            //================================================判断是否超界
            if (Global.BZBC_IsEnable)
            {//补齿补刀时，如果图形超出刀的行程范围，则回到各自范围模式
                // Same BZBC capping as in IsCutOfflimits_SomeFile; here, in addition, the XP test
                // further down is skipped while the mode is on.
                if (xRightUp >= MachineParaList.ThisMacCanCutPosMax_X) xRightUp = MachineParaList.ThisMacCanCutPosMax_X;
                if (xRightDown >= MachineParaList.ThisMacCanCutPosMax_X) xRightDown = MachineParaList.ThisMacCanCutPosMax_X;
                angular = 0;
            }
            // Rotation uses the possibly zeroed angle; yOrg was computed from the unrotated file
            // and is not rotated.
            rotate(ref xLeftDown, ref yLeftDown, ref xRightDown, ref yRightDown, ref xLeftUp, ref yLeftUp, ref xRightUp, ref yRightUp, angular);

            // The left limit has only the -5 tolerance; this variant does not compare against
            // someFile_LastMaxX.
            if (xLeftDown < -5 || xLeftUp < -5 || xRightDown < -5 || xRightUp < -5)
                return ExceedRange.XN;

            // The lower Y limit is yOrg minus the same 5-unit tolerance.
            if (yLeftDown < yOrg - 5 || yRightDown < yOrg - 5 || yLeftUp < yOrg - 5 || yRightUp < yOrg - 5)
                return ExceedRange.YN;
           
            // The right-side test is skipped while Global.BZBC_IsEnable is set, so in that mode a
            // frame is accepted in X once its right corners have been capped, whatever its left
            // corners hold.
            if ((xLeftDown > MachineParaList.ThisMacCanCutPosMax_X || xLeftUp > MachineParaList.ThisMacCanCutPosMax_X || xRightDown > MachineParaList.ThisMacCanCutPosMax_X || xRightUp > MachineParaList.ThisMacCanCutPosMax_X) && !Global.BZBC_IsEnable)
                return ExceedRange.XP;

            // The top limit applies in every mode, with no tolerance.
            if (yLeftDown > MachineParaList.ThisMacCanCutPosMax_Y || yRightDown > MachineParaList.ThisMacCanCutPosMax_Y || yLeftUp > MachineParaList.ThisMacCanCutPosMax_Y || yRightUp > MachineParaList.ThisMacCanCutPosMax_Y)
                return ExceedRange.YP;

            // This variant only writes the frame to Global; it builds no corrected copy and starts
            // no thread.
            Global.curCutFilm_LDownX = xLeftDown;
            Global.curCutFilm_LDownY = yLeftDown;
            Global.curCutFilm_LUpX = xLeftUp;
            Global.curCutFilm_LUpY = yLeftUp;
            Global.curCutFilm_RDownX = xRightDown;
            Global.curCutFilm_RDownY = yRightDown;
            Global.curCutFilm_RUpX = xRightUp;
            Global.curCutFilm_RUpY = yRightUp;

            return ExceedRange.None;
        }
      
        /// <summary>
        /// Starts the copy and rotate threads for the given angle without any range check. Both
        /// threads read the two fields set here, so the fields are written before either thread
        /// starts; the threads then run at the same time, and the rotate thread waits on each piece
        /// until the copy thread has added it.
        /// </summary>
        public void calFile_Angle(double angular)
        {
            RotateCutFile_Thread_angular = angular;                                     //文件转动角度,用于多线程计算时传递参数
            RotateCutFile_Thread_NumOfLocus = CurFileData.LocusList.Count;              //进行转换的因素个数,用于多线程计算时传递参

            // The copy thread fills CurFileData_AftAngleCorrect from CurFileData.
            Thread thread_0 = new Thread(new ThreadStart(_copyCutFile_Thread));
            thread_0.Start();

            // The rotate thread starts right away. Instead of joining the copy thread, it polls
            // the copy's LocusList count.
            Thread thread1 = new Thread(new ThreadStart(_rotateCutFile_Thread));
            thread1.Start();
        }
        /// <summary>
        /// Starts only the newer copy thread. The shared angle is set to 0, and the piece count is
        /// taken from the current file.
        /// </summary>
        public void calFile_CopyFile()
        {
            RotateCutFile_Thread_angular = 0;
            RotateCutFile_Thread_NumOfLocus = CurFileData.LocusList.Count;              //进行转换的因素个数,用于多线程计算时传递参
            // Nothing here waits for the copy thread; the method returns as soon as the thread has
            // started.
            Thread thread_0 = new Thread(_copyCutFile_Thread_New);
            thread_0.Start();
        }
        /// <summary>
        /// Starts only _rotateCutFile_Thread_New, which rotates the pieces listed for the current
        /// bed. If a copy thread from calFile_CopyFile is still filling the list, the rotate thread
        /// waits on each index until it exists.
        /// </summary>
        public void calFile_CalAngle(double angular)
        {
            RotateCutFile_Thread_angular = angular;                                     //文件转动角度,用于多线程计算时传递参数
            RotateCutFile_Thread_NumOfLocus = CurFileData.LocusList.Count;              //进行转换的因素个数,用于多线程计算时传递参

            // The angle and piece count are written before Start, because the thread reads them as
            // soon as it runs.
            Thread thread1 = new Thread(_rotateCutFile_Thread_New);
            thread1.Start();
        }
        /// <summary>
        /// Same corner building, pole offset and limit tests as IsCutOfflimits_Only. On success it
        /// also starts the copy and rotate threads, so None can be returned while the corrected
        /// copy is still being built.
        /// </summary>
        public ExceedRange IsCutOfflimits(double angular, double orgx, double orgy)
        {
            double xLeftDown = 0;                           //xLeftDown
            double yLeftDown = 0;                           //yLeftDown
            double xLeftUp = 0;                             //xLeftUp
            double yLeftUp = 0;                             //yLeftUp
            double xRightDown = 0;                          //xRightDown
            double yRightDown = 0;                          //yRightDown
            double xRightUp = 0;                            //xRightUp
            double yRightUp = 0;                            //yRightUp

            // The frame is built per CutProcess exactly as in IsCutOfflimits_Only.
            switch (SimpleParaList.CutProcess)
            {
                case CutProcess.CutSome:
                case CutProcess.CutAll:
                    xLeftDown = orgx;
                    yLeftDown = orgy;
                    xLeftUp = orgx;
                    yLeftUp = Global.BedList[TaskList.CutIndex_Bed].MaxYOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen + orgy;
                    xRightDown = Global.BedList[TaskList.CutIndex_Bed].MaxXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + orgx;
                    yRightDown = orgy;
                    xRightUp = Global.BedList[TaskList.CutIndex_Bed].MaxXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + orgx;
                    yRightUp = Global.BedList[TaskList.CutIndex_Bed].MaxYOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen + orgy;
                    break;
                case CutProcess.CutOne:
                    if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= CurFileData.LocusList.Count)
                    {
                        int startIndex = SimpleParaList.StartCutNum - 1;
                        xLeftDown = orgx;
                        yLeftDown = orgy;
                        xLeftUp = orgx;
                        yLeftUp = CurFileData.LocusList[startIndex].B_Rect.MaxY - CurFileData.LocusList[startIndex].B_Rect.MinY + orgy;
                        xRightDown = CurFileData.LocusList[startIndex].B_Rect.MaxX - CurFileData.LocusList[startIndex].B_Rect.MinX + orgx;
                        yRightDown = orgy;
                        xRightUp = CurFileData.LocusList[startIndex].B_Rect.MaxX - CurFileData.LocusList[startIndex].B_Rect.MinX + orgx;
                        yRightUp = CurFileData.LocusList[startIndex].B_Rect.MaxY - CurFileData.LocusList[startIndex].B_Rect.MinY + orgy;
                    }     
                    break;
            }
        
            //================================================进行修正，查找到最近的极基准点，将其作为基准点范用
            double yOrg = 0;
            // The pole offset search matches IsCutOfflimits_Only: the nearest pole to the file
            // bottom sets yOrg only when it is closer than PolePosY.
            if (CurFileData != null)
            {
                bool isFirstPole = true;
                double minDistance = MachineParaList.PolePosY;
                if (MachineParaList.PolePosY <= 0)
                {//不进行极检偏移
                    yOrg = 0;
                }
                else
                {//极检偏移大于0
                    for (int i = 0; i < CurFileData.LocusList.Count; i++)
                    {//整个切割文件最近的极基准点

                        for (int j = 0; j < CurFileData.LocusList[i].PolePosList.Count; j++)
                        {//求最近的极基准点
                            if (isFirstPole)
                            {
                                isFirstPole = false;
                                minDistance = Math.Abs(CurFileData.LocusList[i].PolePosList[j].Pos.Y - CurFileData.B_Rect.MinY);
                            }
                            else
                            {//与最近距离判断，决定是否进行替换
                                double tmpDistance = Math.Abs(CurFileData.LocusList[i].PolePosList[j].Pos.Y - CurFileData.B_Rect.MinY);
                                if (minDistance > tmpDistance) minDistance = tmpDistance;
                            }
                        }
                    }
                    //检查最小距离
                    if (minDistance < MachineParaList.PolePosY)
                    {
                        yOrg = MachineParaList.PolePosY - minDistance;//对切割布的起点进行偏移,纵向为实际值与极基准点进行修正
                    }
                    else yOrg = 0;
                }
            }
            //================================================判断是否超界
            if (Global.BZBC_IsEnable)
            {//补齿补刀时，如果图形超出刀的行程范围，则回到各自范围模式
                // When BZBC forces the angle to 0 here, RotateCutFile_Thread_angular below is 0
                // too, so the rotate thread does nothing and only the copy is made.
                if (xRightUp >= MachineParaList.ThisMacCanCutPosMax_X) xRightUp = MachineParaList.ThisMacCanCutPosMax_X;
                if (xRightDown >= MachineParaList.ThisMacCanCutPosMax_X) xRightDown = MachineParaList.ThisMacCanCutPosMax_X;
                angular = 0;
            }
            rotate(ref xLeftDown, ref yLeftDown, ref xRightDown, ref yRightDown, ref xLeftUp, ref yLeftUp, ref xRightUp, ref yRightUp, angular);

            if (xLeftDown < -5 || xLeftUp < -5 || xRightDown < -5 || xRightUp < -5)
                return ExceedRange.XN;

            // As in IsCutOfflimits_Only, the lower limit is yOrg - 5.
            if (yLeftDown < yOrg - 5 || yRightDown < yOrg - 5 || yLeftUp < yOrg - 5 || yRightUp < yOrg - 5)
                return ExceedRange.YN;
           
            // XP is not reported while BZBC is enabled.
            if ((xLeftDown > MachineParaList.ThisMacCanCutPosMax_X || xLeftUp > MachineParaList.ThisMacCanCutPosMax_X || xRightDown > MachineParaList.ThisMacCanCutPosMax_X || xRightUp > MachineParaList.ThisMacCanCutPosMax_X) && !Global.BZBC_IsEnable)
                return ExceedRange.XP;

            if (yLeftDown > MachineParaList.ThisMacCanCutPosMax_Y || yRightDown > MachineParaList.ThisMacCanCutPosMax_Y || yLeftUp > MachineParaList.ThisMacCanCutPosMax_Y || yRightUp > MachineParaList.ThisMacCanCutPosMax_Y)
                return ExceedRange.YP;

            Global.curCutFilm_LDownX = xLeftDown;
            Global.curCutFilm_LDownY = yLeftDown;
            Global.curCutFilm_LUpX = xLeftUp;
            Global.curCutFilm_LUpY = yLeftUp;
            Global.curCutFilm_RDownX = xRightDown;
            Global.curCutFilm_RDownY = yRightDown;
            Global.curCutFilm_RUpX = xRightUp;
            Global.curCutFilm_RUpY = yRightUp;
            //===========================================进行文件转动=====================
            RotateCutFile_Thread_angular = angular;                                     //文件转动角度,用于多线程计算时传递参数
            // The piece count is captured now. The rotate thread loops up to this count even while
            // the copy is still shorter.
            RotateCutFile_Thread_NumOfLocus = CurFileData.LocusList.Count;              //进行转换的因素个数,用于多线程计算时传递参

            // Both threads start only after the frame has been written to Global and the range
            // tests have passed; for any exceeded range, no thread is started.
            Thread thread_0 = new Thread(new ThreadStart(_copyCutFile_Thread));
            thread_0.Start();

            Thread thread1 = new Thread(new ThreadStart(_rotateCutFile_Thread));
            thread1.Start();
            // Returned without waiting for either thread to finish.
            return ExceedRange.None;
        }
        #region ****************文件转动处理******************/
        /// <summary>
        /// Creates an empty target when none exists yet, then copies CurFileData into it. The
        /// rotate thread started alongside reads the same CurFileData_AftAngleCorrect.
        /// </summary>
        private void _copyCutFile_Thread()
        {
            if (CurFileData_AftAngleCorrect == null)
            {
                CurFileData_AftAngleCorrect = new OneCutData();
            }
            CopyFileData_Thread(CurFileData);
        }
        /// <summary>
        /// Same as _copyCutFile_Thread, but the copy is made by CopyFileData_Thread_New.
        /// </summary>
        private void _copyCutFile_Thread_New()
        {
            if (CurFileData_AftAngleCorrect == null)
            {
                CurFileData_AftAngleCorrect = new OneCutData();
            }
            CopyFileData_Thread_New(CurFileData);
        }
        /// <summary>
        /// Rotates the pieces of CurFileData_AftAngleCorrect while the copy thread is still adding
        /// them. Nothing is done for a zero angle, so IsRotated is left as the copy produced it.
        /// Each loop stops at the first index where CurTask is no longer Cutting, and later pieces
        /// are left unrotated.
        /// </summary>
        private void _rotateCutFile_Thread()
        {
            double centrex = 0;
            double centrey = 0;

            if (RotateCutFile_Thread_angular != 0)
            {
                // Cosine and sine are computed once and passed to every pieceRotate and
                // rlineRotate call below.
                double cosVal = _cosAngle(RotateCutFile_Thread_angular);
                double sinVal = _sinAngle(RotateCutFile_Thread_angular);
                switch (SimpleParaList.CutProcess)
                {
                    case CutProcess.CutAll:
                        // CutAll turns every piece about the minimum screen corner of the current
                        // bed.
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        for (int i = 0; i < RotateCutFile_Thread_NumOfLocus; i++)
                        {
                            // If the copy has not yet reached index i, i is decreased so that the
                            // loop increment lands on i again. The loop keeps retrying this index
                            // until LocusList.Count grows past it.
                            if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                            {
                                i = i - 1;
                            }
                            else
                            {
                                // A task change stops the rotation part-way; pieces already
                                // rotated keep IsRotated true.
                                if (CurTask == SysRunStatus.Cutting)
                                {
                                    pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                    // IsRotated is set only after pieceRotate has returned for
                                    // this piece.
                                    CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                }
                                else
                                {
                                    break;
                                }

                            }
                        }
                        // Residual cloth lines are rotated about the same centre. This loop uses
                        // the list's Count at the moment it runs.
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }

                        }
                        break;
                    case CutProcess.CutSome:
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        // CutSome rotates from the 1-based StartCutNum to the end, about the bed
                        // corner; earlier pieces keep their copied coordinates.
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= RotateCutFile_Thread_NumOfLocus)
                        {
                            // The upper bound is the piece count captured before the thread
                            // started, not the growing count of the copy.
                            for (int i = SimpleParaList.StartCutNum - 1; i < RotateCutFile_Thread_NumOfLocus; i++)
                            {
                                if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                                {
                                    i = i - 1;
                                }
                                else
                                {
                                    if (CurTask == SysRunStatus.Cutting)
                                    {
                                        pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                        CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                    case CutProcess.CutOne:
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= RotateCutFile_Thread_NumOfLocus)
                        {
                            // CutOne rotates only piece StartCutNum - 1; the loop runs once unless
                            // it has to wait for the copy.
                            for (int i = SimpleParaList.StartCutNum - 1; i <= SimpleParaList.StartCutNum - 1; i++)
                            {
                                if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                                {
                                    i = i - 1;
                                }
                                else
                                {
                                    if (CurTask == SysRunStatus.Cutting)
                                    {
                                        // Here the centre is the piece's own minimum bounding
                                        // corner. The residual lines below reuse this centre; if
                                        // the piece loop never set it, the centre is still 0, 0.
                                        centrex = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinX;
                                        centrey = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinY;
                                        pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                        CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                }

                // Corners are recomputed after all rotation is done. Inside this block the angle
                // is non-zero, so CalRect runs every time.
                FileReader.GetCorner(CurFileData_AftAngleCorrect);
                OneCutData tmpFileData = CurFileData_AftAngleCorrect;
                if (RotateCutFile_Thread_angular != 0)
                {//Calrect在RotateCutFile方法中会调用
                    CalRect(tmpFileData);
                }
            }
        }
        /// <summary>
        /// Uses the same per-mode rotation as _rotateCutFile_Thread. It differs in the CutSome and
        /// CutOne guards and in having a branch for a zero angle.
        /// </summary>
        private void _rotateCutFile_Thread_Old()
        {
            double centrex = 0;
            double centrey = 0;

            if (RotateCutFile_Thread_angular != 0)
            {
                double cosVal = _cosAngle(RotateCutFile_Thread_angular);
                double sinVal = _sinAngle(RotateCutFile_Thread_angular);
                switch (SimpleParaList.CutProcess)
                {
                    case CutProcess.CutAll:
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        for (int i = 0; i < RotateCutFile_Thread_NumOfLocus; i++)
                        {
                            if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                            {
                                i = i - 1;
                            }
                            else
                            {
                                if (CurTask == SysRunStatus.Cutting)
                                {
                                    pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                    CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                }
                                else
                                {
                                    break;
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }

                        }
                        break;
                    case CutProcess.CutSome:
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        // This guard compares StartCutNum with the copy's current LocusList count,
                        // which may still be growing, rather than with
                        // RotateCutFile_Thread_NumOfLocus.
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= CurFileData_AftAngleCorrect.LocusList.Count)
                        {
                            for (int i = SimpleParaList.StartCutNum - 1; i < RotateCutFile_Thread_NumOfLocus; i++)
                            {
                                if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                                {
                                    i = i - 1;
                                }
                                else
                                {
                                    if (CurTask == SysRunStatus.Cutting)
                                    {
                                        pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                        CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                    case CutProcess.CutOne:
                        // The CutOne guard also uses the copy's current count, so the check
                        // depends on how far the copy thread has got.
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= CurFileData_AftAngleCorrect.LocusList.Count)
                        {
                            for (int i = SimpleParaList.StartCutNum - 1; i <= SimpleParaList.StartCutNum - 1; i++)
                            {
                                if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                                {
                                    i = i - 1;
                                }
                                else
                                {
                                    if (CurTask == SysRunStatus.Cutting)
                                    {
                                        centrex = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinX;
                                        centrey = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinY;
                                        pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                        CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                }

                FileReader.GetCorner(CurFileData_AftAngleCorrect);
                OneCutData tmpFileData = CurFileData_AftAngleCorrect;
                if (RotateCutFile_Thread_angular != 0)
                {//Calrect在RotateCutFile方法中会调用
                    CalRect(tmpFileData);
                }
            }
            else
            {
                // With a zero angle, every piece is still marked IsRotated once the copy has
                // reached its index, so the flag is set on unrotated data too.
                for (int i = 0; i < RotateCutFile_Thread_NumOfLocus; i++)
                {
                    if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                    {
                        i = i - 1;
                    }
                    else
                    {
                        if (CurTask == SysRunStatus.Cutting)
                        {
                            CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                        }
                        else
                        {
                            break;
                        }

                    }
                }                
            }
        }
        /// <summary>
        /// Started by calFile_CalAngle. In CutAll and CutSome, only pieces whose index is in the
        /// current bed's LocusList are rotated, and indices outside that list are passed over
        /// without setting IsRotated. Like _rotateCutFile_Thread_Old, it marks every piece
        /// IsRotated when the angle is 0.
        /// </summary>
        private void _rotateCutFile_Thread_New()
        {
            double centrex = 0;
            double centrey = 0;

            if (RotateCutFile_Thread_angular != 0)
            {
                double cosVal = _cosAngle(RotateCutFile_Thread_angular);
                double sinVal = _sinAngle(RotateCutFile_Thread_angular);
                switch (SimpleParaList.CutProcess)
                {
                    case CutProcess.CutAll:
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        for (int i = 0; i < RotateCutFile_Thread_NumOfLocus; i++)
                        {
                            if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                            {
                                i = i - 1;
                            }
                            else
                            {
                                if (CurTask == SysRunStatus.Cutting)
                                {
                                    // Contains(i) is tested with the 0-based piece index; pieces
                                    // not listed for this bed keep whatever the copy holds.
                                    if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(i))
                                    {//不是一次性切割，将切割部位进行替换
                                        // CopyLocusData is called with the CurFileData piece and
                                        // the corrected piece at index i, after both lists are
                                        // bounds-checked, and only then does pieceRotate run.
                                        if (i < CurFileData.LocusList.Count && i < CurFileData_AftAngleCorrect.LocusList.Count)
                                            CopyLocusData(CurFileData.LocusList[i], CurFileData_AftAngleCorrect.LocusList[i]);
                                        // In CutAll, pieceRotate and IsRotated are inside the
                                        // braces of the Contains test, so they run only for listed
                                        // indices.
                                        pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                        CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                    }
                                }
                                else
                                {
                                    break;
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }

                        }
                        break;
                    case CutProcess.CutSome:
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        // The range of StartCutNum is checked against the captured piece count, so
                        // waiting for the copy cannot change whether this mode runs.
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= RotateCutFile_Thread_NumOfLocus)
                        {
                            for (int i = SimpleParaList.StartCutNum - 1; i < RotateCutFile_Thread_NumOfLocus; i++)
                            {
                                if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                                {
                                    i = i - 1;
                                }
                                else
                                {
                                    if (CurTask == SysRunStatus.Cutting)
                                    {
                                        if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(i))
                                        {//不是一次性切割，将切割部位进行替换
                                            // With no braces, only CopyLocusData depends on this
                                            // bounds check; pieceRotate and IsRotated below run
                                            // for every listed index.
                                            if (i < CurFileData.LocusList.Count && i < CurFileData_AftAngleCorrect.LocusList.Count)
                                            CopyLocusData(CurFileData.LocusList[i], CurFileData_AftAngleCorrect.LocusList[i]);
                                            pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                            CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                    case CutProcess.CutOne:
                        // CutOne has no bed filter: the single StartCutNum piece is rotated about
                        // its own corner, as in _rotateCutFile_Thread.
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= RotateCutFile_Thread_NumOfLocus)
                        {
                            for (int i = SimpleParaList.StartCutNum - 1; i <= SimpleParaList.StartCutNum - 1; i++)
                            {
                                if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                                {
                                    i = i - 1;
                                }
                                else
                                {
                                    if (CurTask == SysRunStatus.Cutting)
                                    {
                                        centrex = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinX;
                                        centrey = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinY;
                                        pieceRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                                        CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            if (CurTask == SysRunStatus.Cutting)
                            {
                                rlineRotate(i, RotateCutFile_Thread_angular, cosVal, sinVal, centrex, centrey);
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                }

                // Corner and rectangle updates follow, as in _rotateCutFile_Thread, once every
                // mode's loops have finished.
                FileReader.GetCorner(CurFileData_AftAngleCorrect);
                OneCutData tmpFileData = CurFileData_AftAngleCorrect;
                if (RotateCutFile_Thread_angular != 0)
                {//Calrect在RotateCutFile方法中会调用
                    CalRect(tmpFileData);
                }
            }
            else
            {
                // For a zero angle, every piece up to the captured count is marked IsRotated once
                // the copy has reached it, unless the task leaves Cutting first.
                for (int i = 0; i < RotateCutFile_Thread_NumOfLocus; i++)
                {
                    if (i >= CurFileData_AftAngleCorrect.LocusList.Count)
                    {
                        i = i - 1;
                    }
                    else
                    {
                        if (CurTask == SysRunStatus.Cutting)
                        {
                            CurFileData_AftAngleCorrect.LocusList[i].IsRotated = true;
                        }
                        else
                        {
                            break;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 进行角度修正
        /// </summary>
        /// <param name="angular"></param>
        private void angularCorrection(double angular)
        {
            // Builds the corrected copy in the calling thread; IsCutOfflimits_SomeFile uses it.
            // The object created when the field is null is replaced at once by whatever
            // CopyFileData returns for CurFileData.
            if (CurFileData_AftAngleCorrect == null)
            {
                CurFileData_AftAngleCorrect = new OneCutData();
            }
            CurFileData_AftAngleCorrect = CopyFileData(CurFileData);

            #region output
            double centrex = 0;
            double centrey = 0;
            // For angle 0 the copy is left as returned and GetCorner is not called. Unlike the
            // thread versions, no IsRotated flag is set and CurTask is not checked.
            if (angular != 0)
            {
                double angularCos = _cosAngle(angular);
                double angularSin = _sinAngle(angular);
                switch (SimpleParaList.CutProcess)
                {
                    case CutProcess.CutAll:
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        // CutAll rotates every piece and every residual line about the bed's
                        // minimum screen corner.
                        for (int i = 0; i < CurFileData_AftAngleCorrect.LocusList.Count; i++)
                        {
                            pieceRotate(i, angular, angularCos, angularSin, centrex, centrey);
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            rlineRotate(i, angular, angularCos, angularSin, centrex, centrey);
                        }

                        break;
                    case CutProcess.CutSome:
                        centrex = Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;
                        centrey = Global.BedList[TaskList.CutIndex_Bed].MinYOfScreen;
                        // CutSome rotates pieces from the 1-based StartCutNum onward. An
                        // out-of-range StartCutNum rotates no piece, but the residual lines are
                        // still rotated.
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= CurFileData_AftAngleCorrect.LocusList.Count)
                        {
                            for (int i = SimpleParaList.StartCutNum - 1; i < CurFileData_AftAngleCorrect.LocusList.Count; i++)
                            {
                                pieceRotate(i, angular, angularCos, angularSin, centrex, centrey);
                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            rlineRotate(i, angular, angularCos, angularSin, centrex, centrey);
                        }
                        break;
                    case CutProcess.CutOne:
                        if (SimpleParaList.StartCutNum > 0 && SimpleParaList.StartCutNum <= CurFileData_AftAngleCorrect.LocusList.Count)
                        {
                            for (int i = SimpleParaList.StartCutNum - 1; i <= SimpleParaList.StartCutNum - 1; i++)
                            {
                                // CutOne rotates the piece about its own bounding-rectangle
                                // minimum. The residual lines use the same centre, or 0, 0 when
                                // StartCutNum is out of range.
                                centrex = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinX;
                                centrey = CurFileData_AftAngleCorrect.LocusList[i].B_Rect.MinY;
                                pieceRotate(i, angular, angularCos, angularSin, centrex, centrey);
                            }
                        }
                        for (int i = 0; i < CurFileData_AftAngleCorrect.ResidualClothLineList.Count; i++)
                        {
                            rlineRotate(i, angular, angularCos, angularSin, centrex, centrey);
                        }
                        break;
                }
                // Corners of the corrected copy are recomputed only when something was rotated.
                FileReader.GetCorner(CurFileData_AftAngleCorrect);
            }
            #endregion
        }
        /// <summary>
        /// Rotates both endpoints of residual cloth line rline in CurFileData_AftAngleCorrect about
        /// (centerx, centery), using the cosine and sine the caller already computed.
        /// </summary>
        private void rlineRotate(int rline, double angular, double anglecos, double anglesin, double centerx, double centery)
        {
            // The start and end points go by ref, so RotatePos writes the rotated coordinates
            // straight back into the stored line.
            RotatePos(anglecos, anglesin, centerx, centery, ref CurFileData_AftAngleCorrect.ResidualClothLineList[rline].SX, ref CurFileData_AftAngleCorrect.ResidualClothLineList[rline].SY);
            RotatePos(anglecos, anglesin, centerx, centery, ref CurFileData_AftAngleCorrect.ResidualClothLineList[rline].EX, ref CurFileData_AftAngleCorrect.ResidualClothLineList[rline].EY);
        }
        #endregion
        #region ****************基础数据处理******************/
        /// <summary>
        /// 角度参数修正
        /// </summary>
        /// <param name="angle"></param>
        private double _cosAngle(double angle)
        {
            // Converts degrees to radians first. Example: 90 degrees gives π/2, for which Math.Cos
            // returns about 6.1e-17 rather than exactly 0.
            return Math.Cos(angle * Math.PI / 180);//进行三角函数处理
        }
        private double _sinAngle(double angle)
        {
            // Same degree conversion. Example: 30 degrees gives about 0.5, and 90 degrees gives 1.
            return Math.Sin(angle * Math.PI / 180);//进行三角函数处理
        }
        #endregion

    }
}
