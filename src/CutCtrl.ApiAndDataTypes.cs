/*
 * Holds the static state of the CutCtrl partial class and the plain data classes that describe one
 * cut job. The static state covers library names, full paths, flags, machine state and backup file
 * paths. The data forms a tree: OneCutData holds OneLocus objects, and each OneLocus holds knife
 * paths (OnePosList of LocusPos), punch points, pin-hole points, overlap lines, pen parts and
 * J-notch points. No logic runs here beyond field initializers and constructors. Most constructors
 * allocate their lists and sub-objects, so callers can add to a fresh instance at once. Static
 * fields are set once, when CutCtrl is first touched.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CutControl
{
    /// <summary>
    /// 切割机的一些数据定义和结构定义
    /// 顺序:
    /// 1、结构定义
    /// 2、外部接口 变量
    /// 3、状态类接口
    /// 4、全局变量 枚举定义
    /// 5、其他函数
    /// </summary>
    public partial class CutCtrl
    {
        #region 结构定义
        public static string conTime = "";

        public static string Version_name1 = "Cut.exe";
        /// <summary>
        /// Path.GetFullPath resolves against the process's current working directory at the moment
        /// CutCtrl's static fields are initialized, not against the folder the executable sits in.
        /// If the working directory differs at that time, these paths point elsewhere.
        /// </summary>
        public static string Version_path1 = Path.GetFullPath("Cut.exe");
        public static string Version_name2 = "CutControl.dll";
        public static string Version_path2 = Path.GetFullPath("CutControl.dll");
        public static string Version_name3 = "adtoCommon.dll";
        public static string Version_path3 = Path.GetFullPath("adtoCommon.dll");
        public static string Version_name4 = "ADVMOT.dll ";
        public static string Version_name5 = "Advantech.Adam.dll";
        public static string Version_name6 = "Advantech.Common.dll";
        public static string Version_name7 = "Advantech.Motion.dll";
        public static string Version_name8 = "Advantech.Protocol.dll";
        public static string Version_name9 = "AdvGraph.dll";
        public static string Version_name10 = "AdvMotAPI.dll";
        public static string Version_name11 = "adtoCommon.dll";
        public static string Version_name12 = "AdToModbus.dll";
        public static string Version_path12 = Path.GetFullPath("AdToModbus.dll");
        public static string Version_name13 = "log4net.dll";
        public static string Version_path13 = Path.GetFullPath("log4net.dll");
        public static string Version_name14 = "ApplicationKeyLib.dll";
        public static string Version_path14 = Path.GetFullPath("ApplicationKeyLib.dll");
        public static string Version_name15 = "EditForm.dll";
        public static string Version_path15 = Path.GetFullPath("EditForm.dll");
        public static string Version_name16 = "MarkEditCtrl.dll";
        public static string Version_path16 = Path.GetFullPath("MarkEditCtrl.dll");
        /// <summary>
        /// The path is built once, during type initialization, from FileHelper.Dir_Info plus a
        /// backslash. Changing FileHelper.Dir_Info later does not update this string.
        /// </summary>
        public static string ChecksPikes_BackUpPath = FileHelper.Dir_Info + "\\ChecksPikes.txt";
        #endregion
        #region 外部接口 变量
        public static bool IsTest = false;

        public static bool IsLog = false;

        //储存混操数据的   .trk  或者是  said 数据 
        public static UseTool_MoNi_Enum UseTool_MoNi = UseTool_MoNi_Enum.Cross;

        /// <summary>
        /// This is a plain object used only for its identity as a monitor. Code that reads or
        /// writes cut data files must lock this same instance, or the lock protects nothing.
        /// </summary>
        public static object FileDataLock = new object();//切割数据文件读写锁（用于在单个程序运行的时候，发生异常退出，导致数据错乱）

        /// <summary>
        /// This is a separate instance from FileDataLock. Code holding one of the two locks never
        /// blocks code that locks the other.
        /// </summary>
        public static object FileShow = new object();

        public static int FIleIOErrorIndex = 0;//写切割相关的数据的文件错误数据统计，为了解决目前会发现一定要到30秒之后程序自动退出而导致数据出现问题


        //检测智能旧片功能
        public static bool JianCeZhiNengJiuPian = false;
        //检测智能旧片 压力功能
        public static bool JianCeZhiNengJiuPianYaLi = false;

        //目前的机台状态
        private static double m_cutOrgSecX = 0;
        private static double m_cutOrgSecY = 0;
        private static double m_cutOrgThirdX = 0;
        private static double m_cutOrgThirdY = 0;
        /// <summary>
        /// Together with m_cutOrgSecX/Y and m_cutOrgThirdX/Y, this is private and starts at 0. Its
        /// value changes only through members of the CutCtrl partial class.
        /// </summary>
        private static double m_angularCorrection = 0; //起点修正角
        private static double lastCutOrgX = 0;
        private static double lastCutOrgY = 0;

        //单点移动的状态
        public static bool isUMoveNomal = false;

        //压力文件 标准参数名称
        public static string standardParaName = "标准参数.para";

        //是否在试验圆度
        public static bool QulvTest = false;

        //是否在试验水平对偿
        public static bool ShuiPingDuiChenTest = false;

        //是否在试验垂直对偿
        public static bool ChuiZhiDuiChenTest = false;

        //是否显示这个数切垫数
        public static bool ShowBedNum = false;

        //进度条的显示值
        public static int ProgressValue = 0;

        //原点状态
        public static HomeStatusEnum Homestatus = HomeStatusEnum.UnInit;

        //输出带原点状态
        public static HomeStatusEnum CBeltHomestatus = HomeStatusEnum.UnInit;

        //操作台上面那个机械上面运行指示灯
        public static bool GMRun = false;

        //报警码
        private static AlarmCode _alarmCode = AlarmCode.Non;


        private static bool Vaccum_IsStart = false;


        //系统处于什么准通状态
        private static SysRunStatus m_curTask = SysRunStatus.Space;//当前状态
        //系统处于什么准通状态
        private static SysRunStatus m_curTask_Old = SysRunStatus.Space;//上一个

        //系统处于什么准通状态
        private static SysRunStatus_Cutting m_curTask_Cutting =SysRunStatus_Cutting.Ready;

        /// <summary>
        /// 表示 报警代码的集合
        /// </summary>
        public static uint alarmCodeList = 0x00;

        private static bool isTestingYaLiHengDing = false;

        private static int curSetPress = 0;

        public static bool IsLoadingGcode = false;

        public static double CurCutMinX = 0;
        public static double CurCutMinY = 0;
        public static double CurCutHeight = 0;
        public static double CurCutWidth = 0;
        public static double CurCutCircum = 0;

        #endregion
        #region 状态类接口


        public static bool IsExitSystem = false;//是否要退出系统

        /// <summary>
        /// Like ChecksPikes_BackUpPath, this path is fixed at type initialization from
        /// FileHelper.Dir_Info. It is private, so only CutCtrl members can read it.
        /// </summary>
        private static string JobList_BackUpPath = FileHelper.Dir_Info + "\\JobList.txt";//生产单备份文件
        /// <summary>
        ///  取刀和试图 状态机定义
        /// </summary>
        enum DIBtn
        {
            //按钮        取刀                    试图
            AxisMoveX,  //X轴 伺服开启 关闭       X轴 伺服开启 关闭
            /// <summary>
            /// DIBtn is a nested enum with no access modifier, so it is private to CutCtrl. Its
            /// members take implicit values from their position: AxisMoveX is 0, AxisMoveY is 1,
            /// and so on. Inserting or reordering a member shifts the value of every member after
            /// it.
            /// </summary>
            AxisMoveY,  //Y轴 伺服开启 关闭
            PowerOn,    //总电源 开启 关闭
            TransformBtn,//转换按钮
            CutDown,        //抬刀
            StartBtn,       //启动 
            CancelBtn,      //取消
            TransformBtn_CutDown,        //抬刀      点动切换
            TransformBtn_StartBtn,       //启动      两次切换启动
            //取刀 试图 结束
            //清布台 和 输出带 开始
            TidyTableSynMoveBtn,//清布台和输出带的同步
            TidyTableMoveCW,//清布台运行
            TidyTableMoveCCW,//清布台运行
            TidyTableStop,//清布台 停止
            TidyTableFootBtnSlow,//脚踏板 向上 慢速
            TidyTableFootBtnFast ,//脚踏板 向上 快速

            CBeltFootBtnSlow, //脚踏板 向下 慢速
            CBeltFootBtnFast,//脚踏板 向下 快速
            CBeltMoveCWBtn,
            CBeltMoveCCWBtn,
            CBeltMoveStopBtn,
            CBeltORGBtn,
        //回零点按钮
            CbeltSizeBtn,
        // 清布 和 输出带 结束
        //手动操作区域 开始
            HandBtn_0,
            /// <summary>
            /// The hand buttons run on from CbeltSizeBtn at 21. So HandBtn_0 is 22, HandBtn_1 is
            /// 23, HandBtn_n is 22 + n, and HandBtn_9 is 31.
            /// </summary>
            HandBtn_1,
            HandBtn_2,
            HandBtn_3,
            HandBtn_4,
            HandBtn_5,
            HandBtn_6,
            HandBtn_7,
            HandBtn_8,
            HandBtn_9
        //手动结束
        };

        #endregion

    }


    /// <summary>
    /// This is a plain record with no constructor, so its numeric fields start at 0. LocusIndex
    /// links a pin-hole to a trajectory. PikesX/PikesY carry its coordinates, and OffsetX/OffsetY
    /// carry a separate displacement beside them.
    /// </summary>
    public class CheckPikesInfo
    {
        /// <summary>
        /// 这条轨迹 ，布片左右的所有检针孔，或者 皮料的所有检针孔
        /// </summary>
        public int LocusIndex;
        /// <summary>
        /// 针孔的ID
        /// </summary>
        public int ID;//1,2,3,4,
        public double PikesX;//针孔坐标
        public double PikesY;//针孔坐标
        public double OffsetX;
        public double OffsetY;
    }

    /// <summary>
    /// The trajectory and residual-cloth entries are stored as int indices, not object references.
    /// They stay meaningful only while the list they index keeps the same order.
    /// </summary>
    public class OneBedLocus
    {
        /// <summary>
        /// 这一箱的数据       对图片的操作信号定义  自左右上下右上左下
        /// </summary>
        public List<int> LocusList;//所有轨迹在GcodeVIew类中列表的index编号
        public List<int> ResidualClothLineList;//四个边角都要用到的 残布文件行列表
        public List<int> ResidualClothLineList_OutLine; //拐角  角度 补偿层 3mm 层的坐标如果有对应的坐标，那么会按照自身的Y值从小到大排列


        /// <summary>
        /// 截花 切割图形的 左右上下 位置
        /// </summary>
        //显示图形占用位置，传入的时候 会修改这个URDL四个值，目的是为了获得最大值进行缩放
        public double MinXOfScreen { set { minXOfScreen = value; } get { return minXOfScreen; } }
        private double minXOfScreen = 0;
        public double MinYOfScreen = 0;
        public double MaxXOfScreen = 0;
        public double MaxYOfScreen = 0;

        //原始坐标值，用来判断移动
        public double MinXOfScreen_OldX = 0;
        public double MinYOfScreen_OldY = 0;
        public double MaxXOfScreen_OldX = 0;
        public double MaxYOfScreen_OldY = 0;

        /// <summary>
        /// Only LocusList and ResidualClothLineList are allocated here.
        /// ResidualClothLineList_OutLine stays null until it is assigned, so callers must set it
        /// before adding to it. All eight screen bounds start at 0.
        /// </summary>
        public OneBedLocus()
        {
            LocusList = new List<int>();
            ResidualClothLineList = new List<int>();
        }
    }

    /// <summary>
    /// OneCutData describes one cut file: its name and path, every trajectory, the residual-cloth
    /// lines, an overall bounding box, and punch and knife counts.
    /// </summary>
    public class OneCutData
    {
        #region  结构定义
        public string FileName = "";//文件夹中的文件名称

        public string FilePath = "";

        public List<OneLocus> LocusList;//全部轨迹

        public List<ResidualClothLine> ResidualClothLineList;

        public bound_Rect B_Rect;

        public int NumOfPunch = 0;

        public int NumOfICut = 0;

        public double DisOfLocus = 0;//小到大的排序

        public CutDataUnit_Enum CurUnit = CutDataUnit_Enum.MM_10;

        public double Dis_PTP = 0;

        public bool IsZoomed = false;

        public int ID = 0;//生产单内边框ID，用来区分的
        #endregion


        /// <summary>
        /// The constructor restores the counts, ID and unit to the same defaults as the field
        /// initializers. It also allocates both lists and B_Rect, so a new instance has empty,
        /// non-null collections.
        /// </summary>
        public OneCutData() 
        {
            B_Rect = new bound_Rect();
            LocusList = new List<OneLocus>();
            ResidualClothLineList = new List<ResidualClothLine>();
            NumOfPunch = 0;
            NumOfICut = 0;
            DisOfLocus = 0;
            ID = 0;
            CurUnit = CutDataUnit_Enum.MM_10;
            
        }
    
    }

    /// <summary>
    /// 各个轨迹  label，xy坐标 缩放系数 的 定义
    /// </summary>
    public class  LocusInfo
    {
        public string Lable = "";
        public double LocationX=0;
        public double LocationY=0;
        /// <summary>
        /// AngleX starts at 1 and AngleY at 0, and SizeX and SizeY both start at 0.6. So a new
        /// LocusInfo is never all zeros.
        /// </summary>
        public double AngleX = 1;
        public double AngleY = 0;
        public double SizeX = 0.6;
        public double SizeY = 0.6;
    }

    /// <summary>
    /// 一条轨迹 （可统计的数据都是局部变量 和类中的列表）（不能改变量）
    /// </summary>
    public class OneLocus
    {
        #region 结构定义

        public int SerialNum { set { serialNum = value; } get { return serialNum; } } //出现次数
        private int serialNum;//类中的序列号
        //定义排料相关数据
        public LocusInfo Info;

        //离手刀 轨迹数据列表
        public List<OnePosList> PosList;    

        //冲孔数据
        public List<PunchPos> PolePosList;

        //针孔坐标
        public List<PointID> ChecksPikesPosList;
        public double ChecksPikesPos_OffX;
        public double ChecksPikesPos_OffY;

        //重叠线
        public List<RepeatLine> RLine;

        //笔刀数据
        public List<OnePartPen> PenPList;

        //J口数据
        public List<JKouPos> JKouList;

        //位置信息记录
        public bound_Rect B_Rect;
        public Point centerPos;

        //定义画轨迹的颜色 刚下料 绿色  排完料的轨迹 能看见两个颜色 一个是深绿色 一个是浅绿色
        public bool IsCutOver;


        /// <summary>
        /// 头部文本
        /// </summary>
        public DXF_ASTM_TEXT Text_Size = new DXF_ASTM_TEXT("size:");//切成什么规格
        public DXF_ASTM_TEXT Text_material = new DXF_ASTM_TEXT("material:");//材质类型
        public DXF_ASTM_TEXT Text_Quantity = new DXF_ASTM_TEXT("quantity:");//数量
        public DXF_ASTM_TEXT Text_PieceName = new DXF_ASTM_TEXT("piecename:");//布片名
        public DXF_ASTM_TEXT Text_StyleName = new DXF_ASTM_TEXT("stylename:");//款号
        public DXF_ASTM_TEXT Text_Annotation = new DXF_ASTM_TEXT("annotation:");//附加信息

        //离手刀用途
        public double Area;
        /// <summary>
        /// M_SpeedList is the one list created by its own initializer rather than in the
        /// constructor.
        /// </summary>
        public List<OneLineList> M_SpeedList = new List<OneLineList>();
        public bool IsRotated = false;
        #endregion


        #region 共有函数
        /// <summary>
        /// Together with the field initializers, the constructor leaves every reference field
        /// non-null. Info, B_Rect, centerPos, all six lists and all six header texts are allocated.
        /// bedNum is set to -1 here and in its own initializer.
        /// </summary>
        public OneLocus()
        {
            centerPos = new Point();

            IsCutOver = false;//切过的轨迹变成浅绿色
            B_Rect = new bound_Rect();
            centerPos = new Point();
            PosList = new List<OnePosList>();
            PenPList = new List<OnePartPen>();
            JKouList = new List<JKouPos>();
            Info = new LocusInfo();
            ChecksPikesPos_OffX = 0;
            ChecksPikesPos_OffY = 0;
            ChecksPikesPosList = new List<PointID>();
            PolePosList = new List<PunchPos>();
            RLine = new List<RepeatLine>();
            isNonLocus = false;
            bedNum = -1;
            IsRotated = false;
        }


        
        #endregion
        #region 轨迹相关
        /// <summary>
        /// 是否为空轨迹
        /// </summary>
        private bool isNonLocus = false;
        public bool IsNonLocus { set { isNonLocus = value; } get { return isNonLocus; } }

        /// <summary>
        /// 是否为模拟轨迹
        /// </summary>
        private bool isMoNiLocus = false;
        public bool IsMoNiLocus { set { isMoNiLocus = value; } get { return isMoNiLocus; } }
        #endregion
        #region 水平对偿相关
        /// <summary>
        /// BedNum starts at -1 and is written and read only through the BedNum property.
        /// </summary>
        private int bedNum = -1;
        public int BedNum { set { bedNum = value; } get { return bedNum; } }
        #endregion
    }

    #region 通用数据结构

    internal class DataStruct_OneResidualClothLine
    {

    }

    /// <summary>
    /// 针孔检测 针孔坐标
    /// </summary>
    public class PointID
    {
        public int ID;//1,2,3,4,
        public double X;//针孔坐标
        public double Y;//针孔坐标
    }


    /// <summary>
    /// 坐标
    /// </summary>
    public class Point
    {
        /// <summary>
        /// Point is a class, so assigning a Point to another field shares one object. Changing X or
        /// Y through either reference changes both.
        /// </summary>
        public double X = 0;
        public double Y = 0;

        public Point() { }
        public Point(double x, double y) 
        {
            X = x;
            Y = y;
        }


    }

    public class bound_Rect
    {
        /// <summary>
        /// The fields start at 0. Nothing in this class keeps Height_Y, Width_X and Circumference
        /// in step with the Min/Max bounds, so whoever sets the bounds must also set those three.
        /// </summary>
        public double MinX;
        public double MaxX;
        public double MinY;
        public double MaxY;

        /// <summary>
        ///四周方框的   高,  宽 ,   周长
        /// </summary>
        public double Height_Y;
        public double Width_X;
        public double Circumference;
    }

    public class I_V_UCutPos
    {
        public Point Pos;
        public bool Choosed;//暂不用 分离刀的切割位置,左右边 这一切割位置是否被选中
        public double CutLen;//--分离刀的长度
        public double CutWidth;//--分离刀的左右宽度

        private bool isCuted;
        public bool IsCuted { set { isCuted = value; } get { return isCuted; } }//是否进行过欠决刀作业

        /// <summary>
        /// The constructor gives each instance its own Point at (0, 0) and clears both the
        /// selection flag and IsCuted.
        /// </summary>
        public I_V_UCutPos()
        {
            Pos = new Point();
            Pos.X = 0;
            Pos.Y = 0;
            Choosed = false;
            CutLen = 0;
            CutWidth = 0;
            isCuted = false;
        }
    }

    /// <summary>
    /// 离手刀 轨迹点轨迹点 
    ///walk 中的X，Y坐标，convert 转换速度， 角度参考 wait滤刀时间 CutDown 切割状态（AutoMatic 自动， UpCut 伸刀， DownCat 收刀，）
    /// </summary>
    public class LocusPos
    {
        public Point Pos = new Point();
        public KnifeRaise RaiseCut = KnifeRaise.Auto;
        public double ICutAbsAngle = 0;
        public double ICutRelAngleBef = 0;//离手刀还保留这个角度
        public double ICutRelAngleAft = 0;
        public double RelCorner = 0;
        public double RelCorner_Old = 0;
        public double RelCorner_AftSpline = 0;
        public double AbsCorner = 0;//绝对角度
        public bool CutDown = false;
        public PointType Pointtype = PointType.Locuspos;
        /// <summary>
        /// Each LocusPos allocates its own I_V_UCutPos and Point. Points in one path never share
        /// these objects unless code reassigns them.
        /// </summary>
        public I_V_UCutPos IVUCutPos = new I_V_UCutPos();
        public int PosID;
        public bool IsSpline;
        public bool IsNewStartPos = false;
        public int SplineIndex = 0;
        public double Dis_BefAft = 0;

        public bool IsLinJinDian = false;
        public bool IsModaoDian = false;

        #region 拑速模式
        public double LineDis = 0;
        public double QuLv = MAXQULV;
        /// <summary>
        /// MAXQULV is a const, so QuLv's initializer can use it even though it is declared after
        /// QuLv. The constructor assigns the same 10000 again.
        /// </summary>
        public const double MAXQULV = 10000;

        #endregion


        #region 不走刀模式

        public double InitSpeed;

        public double RealSpeed;

        public double RunSpeed = 0;

        public double MaxSpeed;



        #endregion

        #region 链线加工模式
        public PreDealPosData PreDealData;

        public bool IsDealPos;
        #endregion


        public LocusPos() 
        { 
            PreDealData = new PreDealPosData();
            // PosID copies whatever Global.CutDataID holds when the point is created. Nothing here
            // changes that global, so points created between two updates of it share one ID.
            PosID = Global.CutDataID;

            QuLv = MAXQULV;
        }
    }

    /// <summary>
    /// 码垛坐标数据
    /// </summary>
    public class OneLineList
    {

        /// <summary>
        /// Each OneLineList creates its own start record, end record and segment list. A fresh line
        /// has both ends at (0, 0) and no segments.
        /// </summary>
        public bool isKong_TaiDao= false;   // 是否是从顶刀或者底刀泡出来的空行轨迹

        public ShouWei_PosData StartData = new ShouWei_PosData();//开始指令
        public ShouWei_PosData EndData = new ShouWei_PosData(); //结尾指令
        public List<LineSpeedData> CutListData = new List<LineSpeedData>();//每一小段线段的数据
    }
    public class LineSpeedData
    {
        public double InitSpeed;
        public double RealSpeed;
        public double X;
        public double Y;
        public double absAngle;
        public double relAngle;
        public double LineDis;
        public double LineDis_XYZ;
        public double LineDis_XYZPulse;
        public int PartIndex;
        public int PosIndex;

        /// <summary>
        /// The constructor starts InitSpeed and RealSpeed at 1, while the coordinates and LineDis
        /// stay 0. The angle, XYZ distance and index fields are left at their default of 0.
        /// </summary>
        public LineSpeedData()
        {
           
            X = 0;
            Y = 0;

            RealSpeed = 1;
            InitSpeed = 1;
            LineDis = 0;
        }

    }
    public class ShouWei_PosData
    {
        /// <summary>
        /// Start and end coordinates, plus one absolute angle, default to 0. Each OneLineList owns
        /// separate instances for StartData and EndData.
        /// </summary>
        public double SX = 0;  
        public double SY = 0; //首尾coor值
        public double EX = 0; 
        public double EY = 0; 
        public double AbsAngle = 0;
    }

    public class PreDealPosData
    {
        /// <summary>
        /// 两两点加工模式的初始坐标
        /// </summary>
        public double X = 0;
        /// <summary>
        /// The initial coordinates and the deceleration distance start at 0. LocusPos creates one
        /// of these per point in its constructor.
        /// </summary>
        public double Y = 0;
        /// <summary>
        /// 减速点距离
        /// </summary>
        public double DecDis = 0;
    
    }


    /// <summary>
    /// 冲孔 坐标 
    /// </summary>
    public class PunchPos
    {
        public Point Pos;
        public bool Choosed;
        public int PosID;

        public PunchType PoleType; //类型
        public PunchSize PoleSize; //大小


        /// <summary>
        /// A new punch point sits at (0, 0) and is unselected, with PosID 0. It defaults to a
        /// Circle shape and Small size.
        /// </summary>
        public PunchPos()
        {
            Pos = new Point();
            Pos.X = 0;
            Pos.Y = 0;
            Choosed = false;
            PosID = 0;
            PoleType = PunchType.Circle;
            PoleSize = PunchSize.Small;
        }
    }

    /// <summary>
    /// 离手刀轨迹路径 
    /// </summary>
    public class OnePosList
    {
        public List<LocusPos> PosList;
        public Direction CutDir;
        public int ID = 0;
        public bool IsNeiBuXian = false;
        public bool IsBiaoJiXian_ShiZi = false;
        /// <summary>
        /// A new path is empty, runs CW by default, and is marked as neither an inner line nor a
        /// cross marker line.
        /// </summary>
        public OnePosList() { IsBiaoJiXian_ShiZi = false;  IsNeiBuXian = false; PosList = new List<LocusPos>(); CutDir = Direction.CW; }

        
    }

    /// <summary>
    /// 白线太小不切割设置 判断 轨迹之间的重叠线
    /// </summary>
    public class RepeatLine
    {
        public Point StartPos;
        public Point EndPos;
        /// <summary>
        /// Both ends get distinct Point objects, so moving StartPos never moves EndPos.
        /// </summary>
        public RepeatLine() { StartPos = new Point(); EndPos = new Point(); }
    }

    /// <summary>
    /// PEN刀专属的笔刀的绘图信号
    /// </summary>
    public class OnePartPen
    {
        public List<PenPos> PosList;

        /// <summary>
        /// Type starts as NeiBuXianType.Space until the part is classified.
        /// </summary>
        public NeiBuXianType Type = NeiBuXianType.Space;

        public OnePartPen() 
        {
            PosList = new List<PenPos>();
        }
    }

    public class OneJKou
    {
        public Point SCoor;
        public Point ECoor;

        public double Angle;

        /// <summary>
        /// OneJKou keeps start and end coordinates plus one angle. The constructor allocates both
        /// points and sets Angle to 0.
        /// </summary>
        public OneJKou() { SCoor = new Point(); ECoor = new Point() ; Angle = 0; }
    }


    /// <summary>
    /// J口切割 专用
    /// </summary>
    public class JKouPos
    {
        /// <summary>
        /// JKouPos stores the current point and the next one. Angle, Width_Dxf and Depth_Dxf are
        /// left at their default of 0.
        /// </summary>
        public Point Pos = new Point() ;//当前点
        public Point PosEnd = new Point();//下一个点坐标

        public double Angle;

        public double Width_Dxf;

        public double Depth_Dxf;
    }

    /// <summary>
    /// PEN刀 专用
    /// 需要画虚线 指令，提笔指令
    /// </summary>
    public class PenPos
    {
        public Point Pos;
        public double RelCorner;
        public double AbsCorner;

        public int PosID;//针孔ID值 用于画轨迹
        public double LineDis;
        public PenPos() 
        {
            Pos = new Point();
            RelCorner = 0;
            AbsCorner = 0;
            // PosID copies Global.CutFilePenID at construction, in the same way LocusPos copies
            // Global.CutDataID. Pen points made before that global changes all share its value.
            PosID = Global.CutFilePenID;
        }
    }
        #endregion
}
