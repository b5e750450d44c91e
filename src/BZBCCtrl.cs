/*
 * Chooses which curves of a cutting file can be queued for cutting at the current machine
 * position. Curve indices move through shared state: WillCutLocus holds the queued indices, and
 * Global.BZBC_Note_Cur holds the curves already cut and the one being cut. CanCut_LocusList fills
 * the queue up to the G-code buffer limit, using MinX_PlanCutLocus as the left edge of a window as
 * wide as the machine's cuttable X range. Test refills the queue and then moves its first entry
 * into the cut list. The static fields hold positioning origins and offsets that are shared with
 * other code.
 */
using System;
using System.Collections.Generic;

namespace CutControl
{
    public class BZBCCtrl
    {
        /// <summary>
        /// 当前裁剪区起始X坐标
        /// </summary>
        public static double CurCutArea_MinX = 0;

        /// <summary>
        /// 在标志点坐标系下 相对原点 定位的X值，原点为左边标志点
        /// </summary>
        public static double CutDingWeiX = 0;
        /// <summary>
        /// 在标志点坐标系下 相对原点 定位的Y值，原点为左边标志点
        /// </summary>
        public static double CutDingWeiY = 0;
        /// <summary>
        /// 在标志点坐标系下 相对原点 定位的X值，原点为左边标志点,记录上次记录位置时的值
        /// </summary>
        public static double CutDingWeiX_Off_OldPos = 0;
        /// <summary>
        /// 在标志点坐标系下 相对原点 定位的Y值，原点为左边标志点,记录上次记录位置时的值
        /// </summary>
        public static double CutDingWeiY_Off_OldPos = 0;
        /// <summary>
        /// 定位偏移量
        /// </summary>
        public static double CutDingWeiX_Off = 0;
        /// <summary>
        /// 定位偏移量
        /// </summary>
        public static double CutDingWeiY_Off = 0;
        /// <summary>
        /// 布边定位切割原点X值
        /// </summary>
        static public double CutOrgX = 0;
        /// <summary>
        /// 布边定位切割原点Y值
        /// </summary>
        static public double CutOrgY = 0;

        /// <summary>
        /// 目标工作原点/当前工作原点
        /// </summary>
        public static double OffsetLen_DAxis_StartPos = 0;
        /// <summary>
        /// 目标工作原点/当前工作原点
        /// </summary>
        public static double OffsetLen_DAxis = 0;


        /// <summary>
        /// 获取当前文件将要切割的x起始坐标 定位坐标-X向偏移值
        /// </summary>
        public static double CurFileStartPosX
        {
            // Cutting origin X minus the D-axis offset; for example, CutOrgX 500 and
            // OffsetLen_DAxis 120 give 380.
            get { return 0 + CutOrgX - OffsetLen_DAxis; }
        }

        /// <summary>
        /// 当前文件的 最小X坐标值
        /// </summary>
        public static double CurFileMinX()
        {
            return 0;
        }


         /// <summary>
         /// 将要被切割的曲线集合
         /// </summary>
        public static List<int> WillCutLocus = new List<int>();

        /// <summary>
        /// Clears only the queue; the cut list in Global.BZBC_Note_Cur is left as it is.
        /// </summary>
        public static void Init()
        {
            WillCutLocus.Clear();
        }

        /// <summary>
        /// 判断某条曲线是否可以在当前工位被切割,true 可以切割
        /// </summary>
        /// <param name="filedata"></param>
        /// <param name="indexlocus"></param>
        public static bool IsCanStartCut(OneCutData filedata, int indexlocus)
        {
            // Null file data, or an index at or past the curve count, returns false.
            if (filedata != null && indexlocus < filedata.LocusList.Count)
            {
                // The curve's bounding box, shifted by the current bed origin and the D command
                // position, must lie fully within 0..ThisMacCanCutPosMax_X. With a shift of 100
                // and a maximum of 1600, a curve spanning 50..1400 maps to 150..1500 and passes.
                if (filedata.LocusList[indexlocus].B_Rect.MinX + TaskList.CutIndex_CurBedOrgX + CutCtrl.DCmdPos >= 0
                && filedata.LocusList[indexlocus].B_Rect.MaxX + TaskList.CutIndex_CurBedOrgX + CutCtrl.DCmdPos <= MachineParaList.ThisMacCanCutPosMax_X)
                {
                    return true;
                }
            }
            return false;
        }

        public static void Test(OneCutData filedata)
        {
            // After the queue is refilled, the earliest queued index is recorded as cut and
            // removed, so each call advances at most one curve.
            CanCut_LocusList(filedata);
            if (WillCutLocus.Count > 0) //满足布边定位的有效切割集合是非空的
            {
                Global.BZBC_Note_Cur.CutedLocus.Add(WillCutLocus[0]);
                WillCutLocus.RemoveAt(0);
            }
        }

        public static void CanCut_LocusList(OneCutData filedata)
        {
            int TmpNum = -1;
            for (int i = 0; i < filedata.LocusList.Count; i++)
            {
                // Stops adding once the queue holds as many entries as the G-code buffer list
                // allows; later indices wait for a later call.
                if (WillCutLocus.Count >= HardWareSet.GMShandle.GcodeBufferListMaxNum) return; //控制bufferlist 里待加工的数量

                if (Global.BZBC_Note_Cur.CutedLocus.Contains(i))
                {//该曲线是已经切割过的

                }
                else if (Global.BZBC_Note_Cur.CurCutingLocus == i)
                {//该曲线是正在切割的

                }
                else if (WillCutLocus.Contains(i))
                {//该曲线是等待切割的

                }
                else //不属于上述三种情况之一的曲线 
                {
                    TmpNum = i;
                    // Recomputed for each candidate. Each curve added to WillCutLocus drops out of
                    // this minimum, so the window's left edge can move right as the loop proceeds.
                    double minx_cur = MinX_PlanCutLocus(filedata);
                    minx_cur -= Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen;//屏幕坐标系下的x值
                   double tmp = 0.1;//经过反复试验 得出该值
                   // Both sides subtract the same bed screen offset, so the test compares raw X
                   // values. Because curve i is itself counted in the minimum, the first condition
                   // holds for it, and the second decides. With a left edge of 200 and a range of
                   // 1600, a curve ending at 1750 is queued and one ending at 1850 is not.
                   if (minx_cur <= filedata.LocusList[TmpNum].B_Rect.MinX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + tmp &&
                       minx_cur + MachineParaList.ThisMacCanCutPosMax_X >= filedata.LocusList[TmpNum].B_Rect.MaxX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen)
                   {
                       WillCutLocus.Add(TmpNum);
                   }
                   else
                   {
                   }
                }
            }
        }
        /// <summary>
        /// 取计划切割的曲线中的最小值，既没有被切割的也不是正在切割或等待切割的
        /// </summary>
        /// <param name="filedata"></param>
        public static double MinX_PlanCutLocus(OneCutData filedata)
        {
            // The start value 100000000 is returned unchanged when no curve qualifies, including
            // when the list is empty.
            double minx_cur__canCutFile = 100000000;
            for (int i = 0; i < filedata.LocusList.Count; i++)
            { //取出待切割曲线中X值最小的值
                if (Global.BZBC_Note_Cur.CutedLocus.Contains(i))
                {//该曲线是已经切割过的

                }
                else if (Global.BZBC_Note_Cur.CurCutingLocus == i)
                {//该曲线是正在切割的

                }
                else if (WillCutLocus.Contains(i))
                {//该曲线是等待切割的

                }
                else //不属于上述三种情况之一的曲线 
                    minx_cur__canCutFile = minx_cur__canCutFile < filedata.LocusList[i].B_Rect.MinX ? minx_cur__canCutFile : filedata.LocusList[i].B_Rect.MinX;
            }
            return minx_cur__canCutFile;  //满足条件 的曲线数据集合中获取X最小值
        }
        /// <summary>
        /// 取没有被切割过的曲线中的最小值
        /// </summary>
        /// <param name="filedata"></param>
        public static double MinX_NotCutLocus(OneCutData filedata)
        {
            // Like MinX_PlanCutLocus, except that queued and in-progress curves still count; only
            // curves already cut are excluded.
            double minx_cur__canCutFile = 100000000;
            for (int i = 0; i < filedata.LocusList.Count; i++)
            { //取出待切割曲线中X值最小的值
                if (Global.BZBC_Note_Cur.CutedLocus.Contains(i))
                {//该曲线是已经切割过的

                }
                else
                    minx_cur__canCutFile = minx_cur__canCutFile < filedata.LocusList[i].B_Rect.MinX ? minx_cur__canCutFile : filedata.LocusList[i].B_Rect.MinX;
            }
            return minx_cur__canCutFile;  //满足条件 的曲线数据集合中获取X最小值
        }

    }
    /// <summary>
    /// Pairs a curve number with the smallest X at which that curve fully meets the cutting
    /// conditions.
    /// </summary>
    public class BZBC_WillCut
    {
        public int SerialNum = 0;//曲线的编号
        public double MinX_CanCut = 0;//曲线全满足切割条件下的X最小值
    }
}
