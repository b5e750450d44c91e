/*
 * Zooming and panning for a main view and a preview view, plus the shared drawing pen and brush
 * and the record type for buffered shapes. Each view keeps a scale and an X/Y translation that its
 * screen-to-user helpers read. Rectangle zoom turns a dragged box into a new scale and moves the
 * box's start point to the top-left corner. Click zoom multiplies or divides the scale by
 * ZOOMSCALE and keeps the clicked user point under the cursor. Panning turns pixel deltas into
 * user units under a lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using adtoCommon;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CutControl
{
    /// <summary>
    /// 图形变化，与图形绘制相关
    /// </summary>
    public partial class FormShow
    {
        /// <summary>
        /// 优化鼠标事件中的绘图操作。存储点的坐标时使用
        /// </summary>
        public static int GraphicsShowBufferList_Length_Thread = 0;
        /// <summary>
        /// 画图模式相关数据
        /// </summary>
        public static List<double> adcList = new List<double>();
        /// <summary>
        /// Holds averaged values next to adcList for the drawing mode.
        /// </summary>
        public static List<double> adcList_Aver = new List<double>();

        /// <summary>
        /// Open (unfilled) 5-by-5 arrow cap for line ends.
        /// </summary>
        static AdjustableArrowCap lineCap = new AdjustableArrowCap(5, 5, false);
        /// <summary>
        /// Brush and pen take the same colour index, so filled and stroked shapes match.
        /// </summary>
        public static SolidBrush brush = new SolidBrush(ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed));

        public static Pen pen = new Pen(ColorPen.GetColor(ColorPen.Pen_SerialNum_CurBed), 1);

        public static object FileDataLock_Preview = new object();


        /// <summary>
        /// Does nothing when no file is loaded, when the end point is off-screen (negative), or
        /// when no rectangle is being drawn.
        /// </summary>
        public void MouseZoomIn(int startX_screen, int startY_screen, int clickX_screen, int clickY_screen)
        {
            if (CtrlCenter.CurFileData == null) return;
            if (clickX_screen < 0 || clickY_screen < 0) return;
            if (!m_drawRect) return;

            double startX_space = ScreenToUser_XPos(startX_screen);
            double startY_space = ScreenToUser_YPos(startY_screen);
            double endX_space = ScreenToUser_XPos(clickX_screen);
            double endY_space = ScreenToUser_YPos(clickY_screen);

            // The larger of the two ratios is used so both sides of the box fit, with 30 pixels
            // spare. Example: a 200-by-100 box in a 630-by-430 picture box gives 200/600 ≈ 0.333
            // and 100/400 = 0.25, so the scale becomes 0.333.
            double dwHeight = Math.Abs(endY_space - startY_space) / (CtrlCenter.PicBoxHeight - 30);
            double dwWidth = Math.Abs(endX_space - startX_space) / (CtrlCenter.PicBoxWidth - 30);
            double size = (dwHeight > dwWidth) ? dwHeight : dwWidth;
            // Refuses the zoom if the visible width would fall below ZOOMOUTRANGE, which sets the
            // deepest zoom allowed.
            if (CtrlCenter.PicBoxWidth * size < FormShow.ZOOMOUTRANGE) return;

            m_zoomInScale = (dwHeight > dwWidth) ? dwHeight : dwWidth;
            

            // These are the click-zoom formulas with screen point (0,0), so the start corner lands
            // at the top-left. The corner is the drag's start point, not the box's minimum corner.
            m_transX = -startX_space;//小矩形起点x-0
            m_transY = CtrlCenter.PicBoxHeight / UserToScreen - startY_space;//小矩形起点y-0
        }
        public void MouseZoomOut(int x, int y)
        {
            if (!CanZoomOut()) return;

            double ptClick_UserX = ScreenToUser_XPos(x);
            double ptClick_UserY = ScreenToUser_YPos(y);

            // The scale changes before the translation is computed, so the clicked user point maps
            // back to screen (x, y) at the new scale. Y uses PicBoxHeight - y because screen Y
            // grows downward.
            m_zoomInScale *= ZOOMSCALE;

            m_transX = x / UserToScreen - ptClick_UserX;
            m_transY = (CtrlCenter.PicBoxHeight - y) / UserToScreen - ptClick_UserY;
        }
        public void MouseTrans(int x, int y)
        {
            lock (CutCtrl.FileDataLock)
            {
                // X is added and Y subtracted because screen Y runs opposite to user Y. The main
                // view locks CutCtrl.FileDataLock, while the preview locks FileDataLock_Preview.
                m_transX += x * ScreenToUser;
                m_transY -= y * ScreenToUser;
            }
        }
        /// <summary>
        /// The visible preview width in user units must stay at or above ZOOMOUTRANGE. The matching
        /// zoom-out check keeps it at or below ZOOMINRANGE.
        /// </summary>
        private bool CanZoomIn_Preview() 
        {
            if (CtrlCenter.PicBoxWidth_Preview * ScreenToUser_Preview < FormShow.ZOOMOUTRANGE)
                return false;
            return true; 
        }
        private bool CanZoomOut_Preview() 
        {
            if (CtrlCenter.PicBoxWidth_Preview * ScreenToUser_Preview > FormShow.ZOOMINRANGE)
                return false; 
            return true; 
        }
        public void MouseZoomIn_Preview(int x, int y)
        {
            if (!CanZoomIn_Preview()) return;

            double ptClick_UserX = ScreenToUser_XPos_Preview(x);
            double ptClick_UserY = ScreenToUser_YPos_Preview(y);

            // Dividing shrinks user units per pixel, so the view zooms in. MouseZoomOut_Preview
            // multiplies instead.
            m_zoomInScale_Preview /= ZOOMSCALE;

            m_transX_Preview = x / UserToScreen_Preview - ptClick_UserX;
            m_transY_Preview = (CtrlCenter.PicBoxHeight_Preview - y) / UserToScreen_Preview - ptClick_UserY;
        }
        public void MouseZoomIn_Preview(int startX_screen, int startY_screen, int clickX_screen, int clickY_screen)
        {
            // Same steps as MouseZoomIn, but using the preview's picture box, data, scale and
            // translation.
            if (CtrlCenter.CurFileData_Preview == null) return;
            if (clickX_screen < 0 || clickY_screen < 0) return;
            if (!m_drawRect_Preview) return;

            double startX_space = ScreenToUser_XPos_Preview(startX_screen);
            double startY_space = ScreenToUser_YPos_Preview(startY_screen);
            double endX_space = ScreenToUser_XPos_Preview(clickX_screen);
            double endY_space = ScreenToUser_YPos_Preview(clickY_screen);

            double dwHeight = Math.Abs(endY_space - startY_space) / (CtrlCenter.PicBoxHeight_Preview - 30);
            double dwWidth = Math.Abs(endX_space - startX_space) / (CtrlCenter.PicBoxWidth_Preview - 30);
            double size = (dwHeight > dwWidth) ? dwHeight : dwWidth;
            if (CtrlCenter.PicBoxWidth_Preview * size < FormShow.ZOOMOUTRANGE) return;

            m_zoomInScale_Preview = (dwHeight > dwWidth) ? dwHeight : dwWidth;
         
            m_transX_Preview = -startX_space;//小矩形起点x-0
            m_transY_Preview = CtrlCenter.PicBoxHeight_Preview / UserToScreen_Preview - startY_space;//小矩形起点y-0
        }

        public void MouseZoomOut_Preview(int x, int y)
        {
            if (!CanZoomOut_Preview()) return;

            double ptClick_UserX = ScreenToUser_XPos_Preview(x);
            double ptClick_UserY = ScreenToUser_YPos_Preview(y);

            m_zoomInScale_Preview *= ZOOMSCALE;

            m_transX_Preview = x / UserToScreen_Preview - ptClick_UserX;
            m_transY_Preview = (CtrlCenter.PicBoxHeight_Preview - y) / UserToScreen_Preview - ptClick_UserY;
        }
        public void MouseTrans_Preview(int x, int y)
        {
            lock (FileDataLock_Preview)
            {
                m_transX_Preview += x * ScreenToUser_Preview;
                m_transY_Preview -= y * ScreenToUser_Preview;
            }
        }

        /// <summary>
        /// Kind of shape stored in a GraphicsShowBuffer_OneLine. How poss is read depends on it.
        /// </summary>
        public enum GraphicsShowBuffer_OneLineType
        { 
            Line, Str, Circle
        }

        /// <summary>
        /// 图形绘制时所画的每条线的信息
        /// </summary>
        public class GraphicsShowBuffer_OneLine
        {
            public GraphicsShowBuffer_OneLineType Type = GraphicsShowBuffer_OneLineType.Line;     //所绘制对象类型：0：Line, 1:Str, 2:circle
            public string Name = "";        //绘制的颜色编号，归并的对象的名字
            public float PenWidth = 0.0f;
            /// <summary>
            /// Points whose layout depends on Type, as laid out in the comments below. Poss_Length
            /// is kept separately from the list.
            /// </summary>
            public List<Point> poss = new List<Point>();
            //对于直线
            //   StartX, StartY, NodeNumber,（subX1, subY1）, ……, （subX(n-2), subY(n-2)）, NextStartX, NextStartY。其中直线坐标是真实坐标， 
            //m_NodeNumber包括起始点和中间的节点
            //对于文字
            //  string, StartX, StartY, char1FontSize, char2FontSize(true, FontSize)
            //对于Circle
            //   CenterX，CenterY，Size（例如24mm英寸）
            public int Poss_Length = 0;   
            public Color color;
            public double x;    //display of x
            public double y;
            public int Size;
        }

    }
}
