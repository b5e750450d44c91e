/*
 * Keeps the cutting machine's parameters as one static table. Each entry pairs a private field
 * with a public property whose setter usually clamps the incoming value through Getrange to that
 * entry's MinV_/MaxV_ bounds, next to Name_, Unit_, RowIndex_ and Option_ display metadata. A few
 * read-only properties combine entries, such as the knife offset angle and distance, and the
 * usable cut extent from the cut, travel, pole and lamp positions. The MachinePara section is
 * loaded and saved as INI text or as XML. Every load runs through the clamping setters, so entries
 * that bound others must be assigned first.
 */
namespace CutControl
{
    // 机器的物理参数表
    public class MachineParaList
    {
        #region 参数单位种类 static string Name_XXX = "参数要显示的名字"  //name与value是为了实现，参数完全参数后，给terminal窗口的返回值 由于value和name都传入一个参数，所以分开载入了
            // 参数值的上限与下限 static double MinV_XXX 指定最小值  //minv与maxv是因为参数超出范围后，参数会重载为固定值
            // 参数值的单位 static string Unit_XXX = "属于参数的单位"  //unit是为了返回值时，可以程序可以判断单位
            // 参数在listview窗口中行数 
        #endregion

        // 偏心切刀 十字定位偏心调整
        private static double x_Off_PianXin;    // X方向落刀距离  不偏心时落刀距离X为0
        /// <summary>
        /// Eccentric X offset of the knife drop point, clamped by the setter to -5..5 mm; a loaded
        /// 7 is stored as 5. With Y_Off_PianXin it is the only input to PianXin_Angle and
        /// PianXin_Dis.
        /// </summary>
        public static double X_Off_PianXin
        {
            get { return x_Off_PianXin; }
            set { Getrange(ref value, MinV_X_Off_PianXin, MaxV_X_Off_PianXin); x_Off_PianXin = value; }
        }
        /// <summary>
        /// The MinV/MaxV pair in this metadata block is the one the setter above passes to
        /// Getrange, so editing these numbers at run time changes the accepted range for later
        /// assignments, not the value already stored.
        /// </summary>
        public static string Name_X_Off_PianXin = "偏心X";          // 名字
        public static double MinV_X_Off_PianXin = -5;    // 最小值
        public static double MaxV_X_Off_PianXin = 5;   // 最大值
        public static string Unit_X_Off_PianXin = "mm";   // 单位
        public static int RowIndex_X_Off_PianXin = 0;      // 列表行数（机械参数）
        public static string Explain_X_Off_PianXin = "";  // 说明

        private static double y_Off_PianXin;    // Y方向落刀距离  不偏心时落刀距离Y为0
        /// <summary>
        /// Same -5..5 mm clamp as the X offset. Both offsets load as 0 when the key is absent, and
        /// PianXin_Angle maps that case to 0 degrees.
        /// </summary>
        public static double Y_Off_PianXin
        {
            get { return y_Off_PianXin; }
            set { Getrange(ref value, MinV_Y_Off_PianXin, MaxV_Y_Off_PianXin); y_Off_PianXin = value; }
        }
        public static string Name_Y_Off_PianXin = "偏心Y";          // 名字
        public static double MinV_Y_Off_PianXin = -5;    // 最小值
        public static double MaxV_Y_Off_PianXin = 5;   // 最大值
        public static string Unit_Y_Off_PianXin = "mm";   // 单位
        public static int RowIndex_Y_Off_PianXin = 0;      // 列表行数（机械参数）
        public static string Explain_Y_Off_PianXin = "";  // 说明

        /// <summary>
        /// Direction from the origin to (X_Off_PianXin, Y_Off_PianXin) in degrees, in the range
        /// 0..360. For example X=3, Y=4 gives Atan2 0.9273 rad, which is 53.13 degrees; X=3, Y=-4
        /// gives -53.13, which becomes 306.87.
        /// </summary>
        public static double PianXin_Angle//最终计算出的偏心角度
        {
            get 
            {
                double x1, y1,x2,y2;
                x1 = 0;//落刀点（或最近的点）位于原点 坐标0，0
                x2 = X_Off_PianXin;
                y1 = 0;
                y2 = Y_Off_PianXin;
                // An X difference under 0.001 mm is handled without Atan2. The result is 0 when Y
                // is also under 0.001, 90 when Y is positive and 270 when Y is negative, so
                // X=0.0005, Y=2 returns exactly 90.
                if (System.Math.Abs(x2 - x1) < 0.001)//竖线特殊处理2度角
                {
                    if (System.Math.Abs(y2 - y1) < 0.001) return 0;//同一点，定义为刀0度方向落下
                    else if (y2 > y1) return 90;
                    else return 270;
                }
                else//非线和同一点的，大概率产生正确角度
                {
                    // Atan2 returns radians in -pi..pi. The value is rounded to 14 decimals before
                    // the degree conversion and again before it is returned, which trims floating
                    // noise on both sides of the conversion.
                    double pianxinangle = System.Math.Round(System.Math.Atan2(y2 - y1, x2 - x1), 14);
                    pianxinangle = pianxinangle * 180 / System.Math.PI;
                    // A negative angle from the lower half-plane is shifted up by 360; -90 becomes
                    // 270, the same value the vertical branch returns for a straight-down offset.
                    if (pianxinangle < 0) pianxinangle = pianxinangle + 360;
                    // The computed angle is passed to GCodeProduce.DoubleIsError, and when that
                    // reports true the property returns 0, the same angle used when there is no
                    // offset.
                    if (GCodeProduce.DoubleIsError(pianxinangle)) return 0;
                    else return System.Math.Round(pianxinangle, 14);
                }
            }
        }

        /// <summary>
        /// Straight-line length of the offset vector from the origin, in mm. X=3, Y=4 gives
        /// sqrt(9+16)=5. With both offsets clamped to plus or minus 5 the largest value this can
        /// return is sqrt(50), about 7.07.
        /// </summary>
        public static double PianXin_Dis//最终计算出的偏心距离
        {
            get
            {
                double x1, y1, x2, y2;
                x1 = 0;//落刀点（或最近的点）位于原点 坐标0，0
                x2 = X_Off_PianXin;
                y1 = 0;
                y2 = Y_Off_PianXin;
                return System.Math.Sqrt((y2 - y1) * (y2 - y1) + (x2 - x1) * (x2 - x1));
            }
        }


        private static bool isneedwaituspeed = false;
        /// <summary>
        /// Plain flag with no clamping. Both loaders pass false as the default, and the labels
        /// shown for true and false are the Option_IsNeedWaitUSpeed_ strings declared further down.
        /// </summary>
        public static bool IsNeedWaitUSpeed     // 裁剪前是否等待震动刀提速
        {
            get { return isneedwaituspeed; }
            set { isneedwaituspeed = value; }
        }

        private static bool isUseDuiGe = false;
        /// <summary>
        /// Plain flag with no clamping. Its Name_ and Option_ labels sit with the other option
        /// entries further down, not next to the property.
        /// </summary>
        public static bool IsUseDuiGe     // 是否使用对条对格功能
        {
            get { return isUseDuiGe; }
            set { isUseDuiGe = value; }
        }

        // 级对格时对线图的显示比例
        private static double duiGeShow_ZoomScale;
        /// <summary>
        /// Clamped to 0.001..300, so a zero or negative scale is stored as 0.001 instead. The
        /// loaders default it to 1.
        /// </summary>
        public static double DuiGeShow_ZoomScale
        {
            get { return duiGeShow_ZoomScale; }
            set { Getrange(ref value, MinV_DuiGeShow_ZoomScale, MaxV_DuiGeShow_ZoomScale); duiGeShow_ZoomScale = value; }
        }
        public static string Name_DuiGeShow_ZoomScale = "对条格时的显示比例";         // 名字
        public static double MinV_DuiGeShow_ZoomScale = 0.001;   // 最小值
        public static double MaxV_DuiGeShow_ZoomScale = 300;  // 最大值
        public static string Unit_DuiGeShow_ZoomScale = "";   // 单位
        public static int RowIndex_DuiGeShow_ZoomScale = 0;      // 列表行数（机械参数）

                   
        // 换床时 已经切割完的块 送长多少
        private static double oneBeltLen;
        /// <summary>
        /// Clamped to 1..300 mm. The loaders default it to 10 when the key is missing.
        /// </summary>
        public static double OneBeltLen
        {
            get { return oneBeltLen; }
            set { Getrange(ref value, MinV_OneBeltLen, MaxV_OneBeltLen); oneBeltLen = value; }
        }
        public static string Name_OneBeltLen = "换床时1块的长度";         // 名字
        public static double MinV_OneBeltLen = 1;    // 最小值
        public static double MaxV_OneBeltLen = 300;  // 最大值
        public static string Unit_OneBeltLen = "mm";   // 单位
        public static int RowIndex_OneBeltLen = 0;      // 列表行数（机械参数）

        // 转角过切
        private static double rotateGuoQie;
        /// <summary>
        /// Clamped to 0..3 mm. The loaders default it to 0.5.
        /// </summary>
        public static double RotateGuoQie
        {
            get { return rotateGuoQie; }
            set { Getrange(ref value, MinV_RotateGuoQie, MaxV_RotateGuoQie); rotateGuoQie = value; }
        }
        public static string Name_RotateGuoQie = "转角过切";         // 名字
        public static double MinV_RotateGuoQie = 0;    // 最小值
        public static double MaxV_RotateGuoQie = 3;  // 最大值
        public static string Unit_RotateGuoQie = "mm";   // 单位
        public static int RowIndex_RotateGuoQie = 0;      // 列表行数（机械参数）

        // 切割时的速度
        private static double realCutSpeed;
        /// <summary>
        /// Clamped to 35..55 m/min, so a stored 60 becomes 55 and a stored 20 becomes 35. The
        /// loaders default it to 45.
        /// </summary>
        public static double RealCutSpeed
        {
            get { return realCutSpeed; }
            set { Getrange(ref value, MinV_RealCutSpeed, MaxV_RealCutSpeed); realCutSpeed = value; }
        }
        public static string Name_RealCutSpeed = "实际切割速度限制";                        // 名字
        public static double MinV_RealCutSpeed = 35;    // 最小值
        public static double MaxV_RealCutSpeed = 55;    // 最大值
        public static string Unit_RealCutSpeed = "m/min";   // 单位
        public static int RowIndex_RealCutSpeed = 0;        // 列表行数（机械参数）

        // 切刀时的刀宽度
        private static double knifeWidthNoUseBef;
        /// <summary>
        /// Clamped to 1..20 mm. The loaders default it to 4, as they do for KnifeWidthNoUseAft.
        /// </summary>
        public static double KnifeWidthNoUseBef
        {
            get { return knifeWidthNoUseBef; }
            set { Getrange(ref value, MinV_KnifeWidthNoUseBef, MaxV_KnifeWidthNoUseBef); knifeWidthNoUseBef = value; }
        }
        public static string Name_KnifeWidthNoUseBef = "未使用时的刀宽（前）";                        // 名字
        public static double MinV_KnifeWidthNoUseBef = 1;    // 最小值
        public static double MaxV_KnifeWidthNoUseBef = 20;    // 最大值
        public static string Unit_KnifeWidthNoUseBef = "mm";   // 单位
        public static int RowIndex_KnifeWidthNoUseBef = 0;        // 列表行数（机械参数）
        // 切刀时的刀宽度
        private static double knifeWidthNoUseAft;
        /// <summary>
        /// Same 1..20 mm clamp and load default of 4 as KnifeWidthNoUseBef. The two widths are set
        /// independently.
        /// </summary>
        public static double KnifeWidthNoUseAft
        {
            get { return knifeWidthNoUseAft; }
            set { Getrange(ref value, MinV_KnifeWidthNoUseAft, MaxV_KnifeWidthNoUseAft); knifeWidthNoUseAft = value; }
        }
        public static string Name_KnifeWidthNoUseAft = "未使用时的刀宽（后）";                        // 名字
        public static double MinV_KnifeWidthNoUseAft = 1;    // 最小值
        public static double MaxV_KnifeWidthNoUseAft = 20;    // 最大值
        public static string Unit_KnifeWidthNoUseAft = "mm";   // 单位
        public static int RowIndex_KnifeWidthNoUseAft = 0;        // 列表行数（机械参数）


        // 机器可移动范围的最大值，最小值
        private static double moveMinX = 0;  
        /// <summary>
        /// The travel and cut limits from here to CutMaxY have plain setters with no Getrange call.
        /// Their MinV/MaxV fields are metadata only, and any loaded number is stored as it is.
        /// ThisMacCanCutPosMax_X/Y, the MoNi extents and calMacMinXY read them.
        /// </summary>
        public static double MoveMinX
        {
            get { return moveMinX; }
            set { moveMinX = value; }
        }
        public static string Name_MoveMinX = "可移动范围的最小值X";                      // 名字
        public static double MinV_MoveMinX = -10000;    // 最小值
        public static double MaxV_MoveMinX = 10000;    // 最大值
        public static string Unit_MoveMinX = "mm";          // 单位
        public static int RowIndex_MoveMinX = 0;          // 列表行数（机械参数）

        /// <summary>
        /// Starts at 1000, but both INI loaders default it to 2000 when the key is absent. Together
        /// with cutMinX it sets the travel room used by the X extent properties.
        /// </summary>
        private static double moveMaxX = 1000;  
        public static double MoveMaxX
        {
            get { return moveMaxX; }
            set { moveMaxX = value; }
        }
        public static string Name_MoveMaxX = "可移动范围的最大值X";                      // 名字
        public static double MinV_MoveMaxX = -10000;    // 最小值
        public static double MaxV_MoveMaxX = 100000;    // 最大值
        public static string Unit_MoveMaxX = "mm";          // 单位
        public static int RowIndex_MoveMaxX = 0;          // 列表行数（机械参数）

        private static double moveMinY = 0;  
        public static double MoveMinY
        {
            get { return moveMinY; }
            set { moveMinY = value; }
        }
        public static string Name_MoveMinY = "可移动范围的最小值Y";                      // 名字
        public static double MinV_MoveMinY = -10000;    // 最小值
        public static double MaxV_MoveMinY = 10000;    // 最大值
        public static string Unit_MoveMinY = "mm";          // 单位
        public static int RowIndex_MoveMinY = 0;          // 列表行数（机械参数）

        private static double moveMaxY = 1000;  
        public static double MoveMaxY
        {
            get { return moveMaxY; }
            set { moveMaxY = value; }
        }
        public static string Name_MoveMaxY = "可移动范围的最大值Y";                      // 名字
        public static double MinV_MoveMaxY = -10000;    // 最小值
        public static double MaxV_MoveMaxY = 100000;    // 最大值
        public static string Unit_MoveMaxY = "mm";          // 单位
        public static int RowIndex_MoveMaxY = 0;          // 列表行数（机械参数）

        /// <summary>
        /// calMacMinXY can raise this value when the pilot lamp or pole offset would put the cut
        /// origin below MoveMinX. Nothing in this class lowers it again.
        /// </summary>
        private static double cutMinX = 0;
        public static double CutMinX
        {
            get { return cutMinX; }
            set { cutMinX = value; }
        }
        public static string Name_CutMinX = "可裁剪范围的最小值X";                        // 名字
        public static double MinV_CutMinX = -10000;    // 最小值
        public static double MaxV_CutMinX = 10000;    // 最大值
        public static string Unit_CutMinX = "mm";          // 单位
        public static int RowIndex_CutMinX = 0;          // 列表行数（机械参数）

        private static double cutMaxX = 1000;
        public static double CutMaxX
        {
            get { return cutMaxX; }
            set { cutMaxX = value; }
        }
        public static string Name_CutMaxX = "可裁剪范围的最大值X";                        // 名字
        public static double MinV_CutMaxX = -10000;    // 最小值
        public static double MaxV_CutMaxX = 100000;    // 最大值
        public static string Unit_CutMaxX = "mm";          // 单位
        public static int RowIndex_CutMaxX = 0;          // 列表行数（机械参数）

        /// <summary>
        /// The INI loaders copy the current CutMinY into MinV_CutPlasticStartPos. Loading this
        /// entry before the plastic-film positions is what gives those positions their lower bound.
        /// </summary>
        private static double cutMinY = 0;
        public static double CutMinY
        {
            get { return cutMinY; }
            set { cutMinY = value; }
        }
        public static string Name_CutMinY = "可裁剪范围的最小值Y";                        // 名字
        public static double MinV_CutMinY = -10000;    // 最小值
        public static double MaxV_CutMinY = 10000;    // 最大值
        public static string Unit_CutMinY = "mm";          // 单位
        public static int RowIndex_CutMinY = 0;          // 列表行数（机械参数）

        /// <summary>
        /// The INI loaders use the current CutMaxY as the upper bound of both CutPlasticStartPos
        /// and CutPlasticEndPos, so it must be loaded before them.
        /// </summary>
        private static double cutMaxY = 1000;
        public static double CutMaxY
        {
            get { return cutMaxY; }
            set { cutMaxY = value; }
        }
        public static string Name_CutMaxY = "可裁剪范围的最大值Y";                        // 名字
        public static double MinV_CutMaxY = -10000;    // 最小值
        public static double MaxV_CutMaxY = 100000;    // 最大值
        public static string Unit_CutMaxY = "mm";          // 单位
        public static int RowIndex_CutMaxY = 0;          // 列表行数（机械参数）

        // 对条点可移动范围
        private static int checksPikesMax_Dis = 5;
        /// <summary>
        /// This int entry uses the int overload of Getrange with the bounds 1..15000. It starts at
        /// 5, and the loaders also default it to 5.
        /// </summary>
        public static int ChecksPikesMax_Dis
        {
            get { return checksPikesMax_Dis; }
            set { Getrange(ref value, MinV_ChecksPikesMax_Dis, MaxV_ChecksPikesMax_Dis); checksPikesMax_Dis = value; }
        }
        public static string Name_ChecksPikesMax_Dis = "对条点可移动范围";
        public static int MinV_ChecksPikesMax_Dis = 1;
        public static int MaxV_ChecksPikesMax_Dis = 15000;
        public static string Unit_ChecksPikesMax_Dis = "mm";
        public static int RowIndex_ChecksPikesMax_Dis = 0;

        // 机器可裁剪时的物理尺寸坐标
        public static double ThisMacCanCutPosMax_X
        {
            // Returns the smallest of three lengths: the cut span cutMaxX-cutMinX, the travel room
            // moveMaxX-cutMinX, and that room plus PolePosX. For example cutMin 0, cutMax 2000,
            // moveMax 2000 and PolePosX -100 give value1 2100, which is 100 over the 2000 room, so
            // the result is 1900.
            get 
            {
                //超出移动行程范围时的裁剪坐标    cutMaxX-cutMinX - PolePosX 与 cutMaxX-cutMinX 都离moveMaxX太远时
                double value1 = cutMaxX - cutMinX - PolePosX;
                double value2 = cutMaxX - cutMinX;
                double over = 0;
                double over1 = 0;
                double distance = moveMaxX - cutMinX;
                if (value1 > distance) over = value1 - distance;
                if (value2 > distance) over1 = value2 - distance;
                // Taking the larger overshoot trims the span by whichever candidate passes the
                // travel room by more. When neither passes it, max stays 0 and the full span is
                // returned, so a positive PolePosX never lengthens the result past the span.
                double max = over > over1 ? over : over1;
                return (cutMaxX - cutMinX - max);
            }
        }

        public static double ThisMacCanCutPosMax_Y 
        {
            // Same rule on Y: the smallest of the Y span, moveMaxY-cutMinY, and that room plus
            // PolePosY. With PolePosY 50 and a 2000 span inside 2000 of travel, value1 is 1950,
            // nothing overshoots, and the result is 2000.
            get 
            {
                //超出移动行程范围时的裁剪坐标    cutMaxY-cutMinY - PolePosY 与 cutMaxY-cutMinY 都离moveMaxY太远时
                double value1 = cutMaxY - cutMinY - PolePosY;
                double value2 = cutMaxY - cutMinY;
                double over = 0;
                double over1 = 0;
                double distance = moveMaxY - cutMinY;
                if (value1 > distance) over = value1 - distance;
                if (value2 > distance) over1 = value2 - distance;
                double max = over > over1 ? over : over1;
                return (cutMaxY - cutMinY - max);
            }
        }

        /// <summary>
        /// Same shape as ThisMacCanCutPosMax_X, but the second candidate subtracts
        /// MAKERPilotLampPosX. The result is therefore the smallest of the span, the room plus
        /// PolePosX and the room plus MAKERPilotLampPosX, and the bare travel room no longer caps
        /// it. With span 2000, room 2000, pole 0 and lamp -200, over1 is 200 and the result is
        /// 1800.
        /// </summary>
        public static double ThisMacCanMoNiPosMax_X//模拟排料图时的坐标范围
        {
            get
            {
                //超出移动行程范围时的裁剪坐标    cutMaxX-cutMinX - PolePosX 与 cutMaxX-cutMinX 都离moveMaxX太远时
                double value1 = cutMaxX - cutMinX - PolePosX;
                double value2 = cutMaxX - cutMinX - MAKERPilotLampPosX;
                double over = 0;
                double over1 = 0;
                double distance = moveMaxX - cutMinX;
                if (value1 > distance) over = value1 - distance;
                if (value2 > distance) over1 = value2 - distance;
                double max = over > over1 ? over : over1;
                return (cutMaxX - cutMinX - max);
            }
        }

        /// <summary>
        /// Y counterpart of ThisMacCanMoNiPosMax_X, using PolePosY and MAKERPilotLampPosY. With
        /// both at 0 it returns the full Y span or the travel room, whichever is smaller.
        /// </summary>
        public static double ThisMacCanMoNiPosMax_Y
        {
            get
            {
                //超出移动行程范围时的裁剪坐标    cutMaxY-cutMinY - PolePosY 与 cutMaxY-cutMinY 都离moveMaxY太远时
                double value1 = cutMaxY - cutMinY - PolePosY;
                double value2 = cutMaxY - cutMinY - MAKERPilotLampPosY;
                double over = 0;
                double over1 = 0;
                double distance = moveMaxY - cutMinY;
                if (value1 > distance) over = value1 - distance;
                if (value2 > distance) over1 = value2 - distance;
                double max = over > over1 ? over : over1;
                return (cutMaxY - cutMinY - max);
            }
        }

        /// <summary>
        /// Only raises CutMinX and CutMinY and never lowers them. Afterwards CutMinX minus the lamp
        /// X, CutMinX minus the pole X, and CutMinY minus the lamp Y are each at least the matching
        /// Move minimum, and CutMinY is at least MoveMinY. The loaders in this class do not call
        /// it, so callers choose when it runs.
        /// </summary>
        public static void calMacMinXY()
        {
            //保证模拟排料图时，设备的原点一定可以放到离设备可移动最小值位置移动距离[makerPilotLampPos.X, makerPilotLampPos.Y]上
            if (CutMinX - MAKERPilotLampPosX < MoveMinX) CutMinX = MAKERPilotLampPosX + MoveMinX;
            // This check runs after the lamp check, so the larger requirement wins. For MoveMinX
            // 0, lamp 50, pole 80 and CutMinX 20, the first line sets 50; this line sees 50-80<0
            // and sets 80, and 80-50 still satisfies the lamp rule.
            if (CutMinX - PolePosX < MoveMinX) CutMinX = PolePosX + MoveMinX;
            if (CutMinY - MAKERPilotLampPosY < MoveMinY) CutMinY = MAKERPilotLampPosY + MoveMinY;
            // There is no pole rule on Y. This line only lifts CutMinY to MoveMinY when a negative
            // lamp Y left it below. For MoveMinY 0, lamp -30 and CutMinY -40, the first line sets
            // -30 and this line sets 0.
            if (CutMinY < MoveMinY) CutMinY = MoveMinY;
        }

        #region 研磨轮、后视、离刀角度、离刀缓冲速度参数
        private static double zAngleOfGrind = 1;
        /// <summary>
        /// Clamped to -360..360 degrees. Both the field and the load default are 1.
        /// </summary>
        public static double ZAngleOfGrind
        {
            get { return zAngleOfGrind; }
            set { Getrange(ref value, MinV_ZAngleOfGrind, MaxV_ZAngleOfGrind); zAngleOfGrind = value; }
        }
        public static string Name_ZAngleOfGrind = "研磨时Z轴的角度";         // 名字
        public static double MinV_ZAngleOfGrind = -360;    // 最小值
        public static double MaxV_ZAngleOfGrind = 360;  // 最大值
        public static string Unit_ZAngleOfGrind = "°";   // 单位
        public static int RowIndex_ZAngleOfGrind = 0;      // 列表行数（机械参数）

        private static double zAngleOfGrind_DieLun = 1;
        /// <summary>
        /// Clamped to the same -360..360 degree range as ZAngleOfGrind, and stored and saved
        /// separately under its own key.
        /// </summary>
        public static double ZAngleOfGrind_DieLun
        {
            get { return zAngleOfGrind_DieLun; }
            set { Getrange(ref value, MinV_ZAngleOfGrind_DieLun, MaxV_ZAngleOfGrind_DieLun); zAngleOfGrind_DieLun = value; }
        }
        public static string Name_ZAngleOfGrind_DieLun = "研磨时Z轴的角度";         // 名字
        public static double MinV_ZAngleOfGrind_DieLun = -360;    // 最小值
        public static double MaxV_ZAngleOfGrind_DieLun = 360;  // 最大值
        public static string Unit_ZAngleOfGrind_DieLun = "°";   // 单位
        public static int RowIndex_ZAngleOfGrind_DieLun = 0;

        private static double zspeedOfGrind_GeBo = 100;
        /// <summary>
        /// Clamped to 10..36000. Both the field and the load default are 100.
        /// </summary>
        public static double ZSpeedOfGrind_GeBo
        {
            get { return zspeedOfGrind_GeBo; }
            set { Getrange(ref value, MinV_ZSpeedOfGrind_GeBo, MaxV_ZSpeedOfGrind_GeBo); zspeedOfGrind_GeBo = value; }
        }
        public static string Name_ZSpeedOfGrind_GeBo = "研磨时Z轴的速度";         // 名字
        public static double MinV_ZSpeedOfGrind_GeBo = 10;    // 最小值
        public static double MaxV_ZSpeedOfGrind_GeBo = 36000;  // 最大值
        public static string Unit_ZSpeedOfGrind_GeBo = "米/分";   // 单位
        public static int RowIndex_ZSpeedOfGrind_GeBo = 0;

        private static double zaccOfGrind_GeBo = 100;
        /// <summary>
        /// Clamped to 10..36000. The field starts at 100, but the loaders default it to 1000.
        /// </summary>
        public static double ZAccOfGrind_GeBo
        {
            get { return zaccOfGrind_GeBo; }
            set { Getrange(ref value, MinV_ZAccOfGrind_GeBo, MaxV_ZAccOfGrind_GeBo); zaccOfGrind_GeBo = value; }
        }
        public static string Name_ZAccOfGrind_GeBo = "研磨时Z轴的加速度";         // 名字
        public static double MinV_ZAccOfGrind_GeBo = 10;    // 最小值
        public static double MaxV_ZAccOfGrind_GeBo = 36000;  // 最大值
        public static string Unit_ZAccOfGrind_GeBo = "米/分";   // 单位
        public static int RowIndex_ZAccOfGrind_GeBo = 0;

        private static double zangleOfGrind_GeBo = 100;
        /// <summary>
        /// Clamped to -36000..36000 degrees, which is wide enough for 100 full turns either way.
        /// The default is 100.
        /// </summary>
        public static double ZAngleOfGrind_GeBo
        {
            get { return zangleOfGrind_GeBo; }
            set { Getrange(ref value, MinV_ZAngleOfGrind_GeBo, MaxV_ZAngleOfGrind_GeBo); zangleOfGrind_GeBo = value; }
        }
        public static string Name_ZAngleOfGrind_GeBo = "研磨时Z轴转动的角度";         // 名字
        public static double MinV_ZAngleOfGrind_GeBo = -36000;    // 最小值
        public static double MaxV_ZAngleOfGrind_GeBo = 36000;  // 最大值
        public static string Unit_ZAngleOfGrind_GeBo = "°";   // 单位
        public static int RowIndex_ZAngleOfGrind_GeBo = 0;

        private static double zAngleOfCoolKnife = 1;
        /// <summary>
        /// Clamped to -360..360 degrees, with a default of 1.
        /// </summary>
        public static double ZAngleOfCoolKnife
        {
            get { return zAngleOfCoolKnife; }
            set { Getrange(ref value, MinV_ZAngleOfCoolKnife, MaxV_ZAngleOfCoolKnife); zAngleOfCoolKnife = value; }
        }
        public static string Name_ZAngleOfCoolKnife = "刀冷时Z轴的角度";         // 名字
        public static double MinV_ZAngleOfCoolKnife = -360;    // 最小值
        public static double MaxV_ZAngleOfCoolKnife = 360;  // 最大值
        public static string Unit_ZAngleOfCoolKnife = "°";   // 单位
        public static int RowIndex_ZAngleOfCoolKnife = 0;      // 列表行数（机械参数）
        #endregion

        #region PMAC相关
        private static double makerPilotLampPosX = 0;    // 排料图指示灯位置
        /// <summary>
        /// Clamped to -500..500 mm. ThisMacCanMoNiPosMax_X and calMacMinXY read this value, so
        /// changing it after a load changes those results on their next read.
        /// </summary>
        public static double MAKERPilotLampPosX
        {
            get { return makerPilotLampPosX; }
            set { Getrange(ref value, MinV_MAKERPilotLampPosX, MaxV_MAKERPilotLampPosX); makerPilotLampPosX = value; }
        }
        public static string Name_MAKERPilotLampPosX = "排料图指示灯的位置（X）";
        public static double MinV_MAKERPilotLampPosX = -500;
        public static double MaxV_MAKERPilotLampPosX = 500;
        public static string Unit_MAKERPilotLampPosX = "mm";
        public static int RowIndex_MAKERPilotLampPosX = 0;

        private static double makerPilotLampPosY = 0;
        public static double MAKERPilotLampPosY
        {
            get { return makerPilotLampPosY; }
            set { Getrange(ref value, MinV_MAKERPilotLampPosY, MaxV_MAKERPilotLampPosY); makerPilotLampPosY = value; }
        }
        public static string Name_MAKERPilotLampPosY = "排料图指示灯的位置（Y）";
        public static double MinV_MAKERPilotLampPosY = -500;
        public static double MaxV_MAKERPilotLampPosY = 500;
        public static string Unit_MAKERPilotLampPosY = "mm";
        public static int RowIndex_MAKERPilotLampPosY = 0;


        private static double polePosX = 0;      // 钻杆位置
        /// <summary>
        /// Clamped to -500..500 mm. It feeds ThisMacCanCutPosMax_X, which caps the BZBC distances,
        /// but those caps are applied only when a BZBC distance is next assigned.
        /// </summary>
        public static double PolePosX
        {
            get { return polePosX; }
            set { Getrange(ref value, MinV_PolePosX, MaxV_PolePosX); polePosX = value; }
        }
        public static string Name_PolePosX = "钻孔位置（X）";
        public static double MinV_PolePosX = -500;
        public static double MaxV_PolePosX = 500;
        public static string Unit_PolePosX = "mm";
        public static int RowIndex_PolePosX = 0;

        private static double polePosY = 0;
        public static double PolePosY
        {
            get { return polePosY; }
            set { Getrange(ref value, MinV_PolePosY, MaxV_PolePosY); polePosY = value; }
        }
        public static string Name_PolePosY = "钻孔位置（Y）";
        public static double MinV_PolePosY = -500;
        public static double MaxV_PolePosY = 500;
        public static string Unit_PolePosY = "mm";
        public static int RowIndex_PolePosY = 0;


        private static int macMaxSpeed;
        /// <summary>
        /// This int entry is clamped to 30..108 m/min. The loaders default it to 50.
        /// </summary>
        public static int MacMaxSpeed
        {
            get { return macMaxSpeed; }
            set { Getrange(ref value, MinV_MacMaxSpeed, MaxV_MacMaxSpeed); macMaxSpeed = value; }
        }
        public static string Name_MacMaxSpeed = "机器的最高速度";             // 名字
        public static int MinV_MacMaxSpeed = 30;    // 最小值
        public static int MaxV_MacMaxSpeed = 108;    // 最大值
        public static string Unit_MacMaxSpeed = "m/min";   // 单位
        public static int RowIndex_MacMaxSpeed = 0;          // 列表行数（机械参数）

        /// <summary>
        /// Only a display name is declared for this entry. No field or property in this class holds
        /// its value.
        /// </summary>
        public static string Name_ORGOffsetY = "原点坐标Y补正值";   // 设备的原点偏差值


        private static int krn_Max;
        /// <summary>
        /// This int entry is clamped to 1000..10000. The loaders default it to 2000, and an unset
        /// field reads as 0 until a load runs.
        /// </summary>
        public static int KRN_Max
        {
            get { return krn_Max; }
            set { Getrange(ref value, MinV_KRN_Max, MaxV_KRN_Max); krn_Max = value; }
        }
        public static string Name_KRN_Max = "主轴最高转动次数";               // 名字
        public static int MinV_KRN_Max = 1000;    // 最小值
        public static int MaxV_KRN_Max = 10000;    // 最大值
        public static string Unit_KRN_Max = "转";   // 单位
        public static int RowIndex_KRN_Max = 0;          // 列表行数（机械参数）

        private static double cutMoveMaxSpeed;
        /// <summary>
        /// Clamped to 1..90 m/min, with a load default of 40.
        /// </summary>
        public static double CutMoveMaxSpeed
        {
            get { return cutMoveMaxSpeed; }
            set { Getrange(ref value, MinV_CutMoveMaxSpeed, MaxV_CutMoveMaxSpeed); cutMoveMaxSpeed = value; }
        }
        public static string Name_CutMoveMaxSpeed = "机器的移刀最高速度";   // 名字
        public static double MinV_CutMoveMaxSpeed = 1;    // 最小值
        public static double MaxV_CutMoveMaxSpeed = 90;    // 最大值
        public static string Unit_CutMoveMaxSpeed = "m/min";   // 单位
        public static int RowIndex_CutMoveMaxSpeed = 0;          // 列表行数（机械参数）

        private static double homeSpeedHigh;
        /// <summary>
        /// Clamped to 1..45 m/min, with a load default of 20. HomeSpeedLow below uses the same
        /// range and default, and neither setter compares the two.
        /// </summary>
        public static double HomeSpeedHigh
        {
            get { return homeSpeedHigh; }
            set { Getrange(ref value, MinV_HomeSpeedHigh, MaxV_HomeSpeedHigh); homeSpeedHigh = value; }
        }
        public static string Name_HomeSpeedHigh = "原点复归时的速度（高速）";               // 名字
        public static double MinV_HomeSpeedHigh = 1;    // 最小值
        public static double MaxV_HomeSpeedHigh = 45;    // 最大值
        public static string Unit_HomeSpeedHigh = "m/min";   // 单位
        public static int RowIndex_HomeSpeedHigh = 0;          // 列表行数（机械参数）

        private static double homeSpeedLow;
        /// <summary>
        /// Same 1..45 m/min range and load default of 20 as HomeSpeedHigh, with no ordering
        /// enforced between them.
        /// </summary>
        public static double HomeSpeedLow
        {
            get { return homeSpeedLow; }
            set { Getrange(ref value, MinV_HomeSpeedLow, MaxV_HomeSpeedLow); homeSpeedLow = value; }
        }
        public static string Name_HomeSpeedLow = "原点复归时的速度（低速）";               // 名字
        public static double MinV_HomeSpeedLow = 1;    // 最小值
        public static double MaxV_HomeSpeedLow = 45;    // 最大值
        public static string Unit_HomeSpeedLow = "m/min";   // 单位
        public static int RowIndex_HomeSpeedLow = 0;          // 列表行数（机械参数）

        // 不同半径圆弧的切割速度
        private static double splineSpeed_50;
        /// <summary>
        /// One of seven arc speeds keyed by radius. Each is clamped to 1..50 m/min and loaded as 12
        /// when absent. Their setters are independent, so nothing keeps a larger radius faster than
        /// a smaller one.
        /// </summary>
        public static double SplineSpeed_50
        {
            get { return splineSpeed_50; }
            set { Getrange(ref value, MinV_SplineSpeed_50, MaxV_SplineSpeed_50); splineSpeed_50 = value; }
        }
        public static string Name_SplineSpeed_50 = "半径5CM园的速度";               // 名字
        public static double MinV_SplineSpeed_50 = 1;    // 最小值
        public static double MaxV_SplineSpeed_50 = 50;    // 最大值
        public static string Unit_SplineSpeed_50 = "m/min";   // 单位
        public static int RowIndex_SplineSpeed_50 = 0;          // 列表行数（机械参数）

        private static double splineSpeed_100;
        public static double SplineSpeed_100
        {
            get { return splineSpeed_100; }
            set { Getrange(ref value, MinV_SplineSpeed_100, MaxV_SplineSpeed_100); splineSpeed_100 = value; }
        }
        public static string Name_SplineSpeed_100 = "半径10CM园的速度";               // 名字
        public static double MinV_SplineSpeed_100 = 1;    // 最小值
        public static double MaxV_SplineSpeed_100 = 50;    // 最大值
        public static string Unit_SplineSpeed_100 = "m/min";   // 单位
        public static int RowIndex_SplineSpeed_100 = 0;          // 列表行数（机械参数）

        private static double splineSpeed_150;
        public static double SplineSpeed_150
        {
            get { return splineSpeed_150; }
            set { Getrange(ref value, MinV_SplineSpeed_150, MaxV_SplineSpeed_150); splineSpeed_150 = value; }
        }
        public static string Name_SplineSpeed_150 = "半径15CM园的速度";               // 名字
        public static double MinV_SplineSpeed_150 = 1;    // 最小值
        public static double MaxV_SplineSpeed_150 = 50;    // 最大值
        public static string Unit_SplineSpeed_150 = "m/min";   // 单位
        public static int RowIndex_SplineSpeed_150 = 0;          // 列表行数（机械参数）

        private static double splineSpeed_200;
        public static double SplineSpeed_200
        {
            get { return splineSpeed_200; }
            set { Getrange(ref value, MinV_SplineSpeed_200, MaxV_SplineSpeed_200); splineSpeed_200 = value; }
        }
        public static string Name_SplineSpeed_200 = "半径20CM园的速度";               // 名字
        public static double MinV_SplineSpeed_200 = 1;    // 最小值
        public static double MaxV_SplineSpeed_200 = 50;    // 最大值
        public static string Unit_SplineSpeed_200 = "m/min";   // 单位
        public static int RowIndex_SplineSpeed_200 = 0;          // 列表行数（机械参数）

        private static double splineSpeed_400;
        public static double SplineSpeed_400
        {
            get { return splineSpeed_400; }
            set { Getrange(ref value, MinV_SplineSpeed_400, MaxV_SplineSpeed_400); splineSpeed_400 = value; }
        }
        public static string Name_SplineSpeed_400 = "半径40CM园的速度";               // 名字
        public static double MinV_SplineSpeed_400 = 1;    // 最小值
        public static double MaxV_SplineSpeed_400 = 50;    // 最大值
        public static string Unit_SplineSpeed_400 = "m/min";   // 单位
        public static int RowIndex_SplineSpeed_400 = 0;          // 列表行数（机械参数）

        private static double splineSpeed_800;
        public static double SplineSpeed_800
        {
            get { return splineSpeed_800; }
            set { Getrange(ref value, MinV_SplineSpeed_800, MaxV_SplineSpeed_800); splineSpeed_800 = value; }
        }
        public static string Name_SplineSpeed_800 = "半径80CM园的速度";               // 名字
        public static double MinV_SplineSpeed_800 = 1;    // 最小值
        public static double MaxV_SplineSpeed_800 = 50;    // 最大值
        public static string Unit_SplineSpeed_800 = "m/min";   // 单位
        public static int RowIndex_SplineSpeed_800 = 0;          // 列表行数（机械参数）

        private static double splineSpeed_1000;
        public static double SplineSpeed_1000
        {
            get { return splineSpeed_1000; }
            set { Getrange(ref value, MinV_SplineSpeed_1000, MaxV_SplineSpeed_1000); splineSpeed_1000 = value; }
        }
        public static string Name_SplineSpeed_1000 = "半径100CM园的速度";               // 名字
        public static double MinV_SplineSpeed_1000 = 1;    // 最小值
        public static double MaxV_SplineSpeed_1000 = 50;    // 最大值
        public static string Unit_SplineSpeed_1000 = "m/min";   // 单位
        public static int RowIndex_SplineSpeed_1000 = 0;          // 列表行数（机械参数）

        private static double brushMoveSpeedHigh;
        /// <summary>
        /// Clamped to 1..45 m/min, with a load default of 20. No check ties it to
        /// BrushMoveSpeedLow.
        /// </summary>
        public static double BrushMoveSpeedHigh
        {
            get { return brushMoveSpeedHigh; }
            set { Getrange(ref value, MinV_BrushMoveSpeedHigh, MaxV_BrushMoveSpeedHigh); brushMoveSpeedHigh = value; }
        }
        public static string Name_BrushMoveSpeedHigh = "硬毛垫的转动速度（高速）";               // 名字
        public static double MinV_BrushMoveSpeedHigh = 1;    // 最小值
        public static double MaxV_BrushMoveSpeedHigh = 45;    // 最大值
        public static string Unit_BrushMoveSpeedHigh = "m/min";   // 单位
        public static int RowIndex_BrushMoveSpeedHigh = 0;          // 列表行数（机械参数）

        private static double brushMoveSpeedLow;
        /// <summary>
        /// Same range and default as BrushMoveSpeedHigh.
        /// </summary>
        public static double BrushMoveSpeedLow
        {
            get { return brushMoveSpeedLow; }
            set { Getrange(ref value, MinV_BrushMoveSpeedLow, MaxV_BrushMoveSpeedLow); brushMoveSpeedLow = value; }
        }
        public static string Name_BrushMoveSpeedLow = "硬毛垫的转动速度（低速）";               // 名字
        public static double MinV_BrushMoveSpeedLow = 1;    // 最小值
        public static double MaxV_BrushMoveSpeedLow = 45;    // 最大值
        public static string Unit_BrushMoveSpeedLow = "m/min";   // 单位
        public static int RowIndex_BrushMoveSpeedLow = 0;          // 列表行数（机械参数）

        private static double sizeBtnMoveDis;
        /// <summary>
        /// The property is a double but its bounds are int fields. The bounds convert implicitly to
        /// double for the double overload of Getrange, so the accepted range is 1..5000. The
        /// loaders read this value through GetInt32, so it is always loaded as a whole number.
        /// </summary>
        public static double SizeBtnMoveDis
        {
            get { return sizeBtnMoveDis; }
            set { Getrange(ref value, MinV_SizeBtnMoveDis, MaxV_SizeBtnMoveDis); sizeBtnMoveDis = value; }
        }
        public static string Name_SizeBtnMoveDis = "定寸距离";               // 名字
        public static int MinV_SizeBtnMoveDis = 1;    // 最小值
        public static int MaxV_SizeBtnMoveDis = 5000;    // 最大值
        public static string Unit_SizeBtnMoveDis = "mm";   // 单位
        public static int RowIndex_SizeBtnMoveDis = 0;          // 列表行数（机械参数）

        private static double cutPlasticStartPos;
        /// <summary>
        /// The initial bounds 0..1850 apply only until an INI load. Both INI loaders replace
        /// MinV/MaxV_CutPlasticStartPos with CutMinY and CutMaxY just before assigning this value.
        /// </summary>
        public static double CutPlasticStartPos
        {
            get { return cutPlasticStartPos; }
            set { Getrange(ref value, MinV_CutPlasticStartPos, MaxV_CutPlasticStartPos); cutPlasticStartPos = value; }
        }
        public static string Name_CutPlasticStartPos = "切割塑料薄膜的开始";            // 名字
        public static double MinV_CutPlasticStartPos = 0;    // 最小值
        public static double MaxV_CutPlasticStartPos = 1850;    // 最大值
        public static string Unit_CutPlasticStartPos = "mm";   // 单位
        public static int RowIndex_CutPlasticStartPos = 0;          // 列表行数（机械参数）

        private static double tooSmallLine;
        /// <summary>
        /// Clamped to 0..3 mm, with a load default of 1.
        /// </summary>
        public static double TooSmallLine
        {
            get { return tooSmallLine; }
            set { Getrange(ref value, MinV_TooSmallLine, MaxV_TooSmallLine); tooSmallLine = value; }
        }
        public static string Name_TooSmallLine = "直线长度过短";               // 名字
        public static double MinV_TooSmallLine = 0;    // 最小值
        public static double MaxV_TooSmallLine = 3;    // 最大值
        public static string Unit_TooSmallLine = "mm";   // 单位
        public static int RowIndex_TooSmallLine = 0;          // 列表行数（机械参数）

        private static double cutPlasticEndPos;
        public static double CutPlasticEndPos
        {
            get { return cutPlasticEndPos; }
            // The lower bound here is the cutPlasticStartPos field itself, not
            // MinV_CutPlasticEndPos. For example, with a start of 20, an end of 10 is stored as
            // 20, and with an upper bound of 2000 an end of 2500 becomes 2000.
            set { Getrange(ref value, cutPlasticStartPos, MaxV_CutPlasticEndPos); cutPlasticEndPos = value; }
        }
        public static string Name_CutPlasticEndPos = "切割塑料薄膜的终止";               // 名字
        /// <summary>
        /// Static initializers run in textual order, and cutPlasticStartPos has no initializer, so
        /// this starts at 0. The setter does not read it; the INI loaders overwrite it with the
        /// stored start.
        /// </summary>
        public static double MinV_CutPlasticEndPos = cutPlasticStartPos;    // 最小值
        public static double MaxV_CutPlasticEndPos = 1900;    // 最大值
        public static string Unit_CutPlasticEndPos = "mm";   // 单位
        public static int RowIndex_CutPlasticEndPos = 0;          // 列表行数（机械参数）


        /// <summary>
        /// Only metadata is declared for the X and Y work origins. No field or property in this
        /// class holds those values, unlike the Z origin below.
        /// </summary>
        public static string Name_WorkORGPos_X = "X轴工作原点"; // 名字
        public static double MinV_WorkORGPos_X = -100;    // 最小值
        public static double MaxV_WorkORGPos_X = 1900;    // 最大值
        public static string Unit_WorkORGPos_X = "mm";   // 单位
        public static int RowIndex_WorkORGPos_X = 0;          // 列表行数（机械参数）

        public static string Name_WorkORGPos_Y = "Y轴工作原点"; // 名字
        public static double MinV_WorkORGPos_Y = -100;    // 最小值
        public static double MaxV_WorkORGPos_Y = 1900;    // 最大值
        public static string Unit_WorkORGPos_Y = "mm";   // 单位
        public static int RowIndex_WorkORGPos_Y = 0;          // 列表行数（机械参数）

        private static double workORGPos_Z = 0;
        /// <summary>
        /// Clamped to -360..360 degrees, with a load default of 0.
        /// </summary>
        public static double WorkORGPos_Z
        {
            get { return workORGPos_Z; }
            set { Getrange(ref value, MinV_WorkORGPos_Z, MaxV_WorkORGPos_Z); workORGPos_Z = value; }
        }
        public static string Name_WorkORGPos_Z = "Z轴工作原点";              // 名字
        public static double MinV_WorkORGPos_Z = -360;    // 最小值
        public static double MaxV_WorkORGPos_Z = 360;    // 最大值
        public static string Unit_WorkORGPos_Z = "°";   // 单位
        public static int RowIndex_WorkORGPos_Z = 0;          // 列表行数（机械参数）


        private static int cBeltPPU;
        /// <summary>
        /// This int entry is clamped to 1..10000, with a load default of 1, so a stored 0 becomes
        /// 1.
        /// </summary>
        public static int CBeltPPU
        {
            get { return cBeltPPU; }
            set { Getrange(ref value, MinV_CBeltPPU, MaxV_CBeltPPU); cBeltPPU = value; }
        }
        public static string Name_CBeltPPU = "传送带的齿轮比";              // 名字
        public static int MinV_CBeltPPU = 1;    // 最小值
        public static int MaxV_CBeltPPU = 10000;    // 最大值
        public static string Unit_CBeltPPU = "";   // 单位
        public static int RowIndex_CBeltPPU = 0;          // 列表行数（机械参数）

        // 加速度
        private static double xacc;
        /// <summary>
        /// XAcc, YAcc and ZAcc are each clamped to 1..10000 and loaded as 3000 when absent.
        /// </summary>
        public static double XAcc
        {
            get { return xacc; }
            set { Getrange(ref value, MinV_XAcc, MaxV_XAcc); xacc = value; }
        }
        public static string Name_XAcc = "设置X轴的加速度";               // 名字
        public static double MinV_XAcc = 1;    // 最小值
        public static double MaxV_XAcc = 10000;    // 最大值
        public static string Unit_XAcc = "mm/s2";   // 单位
        public static int RowIndex_XAcc = 0;          // 列表行数（机械参数）


          private static double yacc;
        public static double YAcc
        {
            get { return yacc; }
            set { Getrange(ref value, MinV_YAcc, MaxV_YAcc); yacc = value; }
        }
        public static string Name_YAcc = "设置Y轴的加速度";               // 名字
        public static double MinV_YAcc = 1;    // 最小值
        public static double MaxV_YAcc = 10000;    // 最大值
        public static string Unit_YAcc = "mm/s2";   // 单位
        public static int RowIndex_YAcc = 0;          // 列表行数（机械参数）

        private static double zacc;
        public static double ZAcc
        {
            get { return zacc; }
            set { Getrange(ref value, MinV_ZAcc, MaxV_ZAcc); zacc = value; }
        }
        public static string Name_ZAcc = "设置Z轴的加速度";               // 名字
        public static double MinV_ZAcc = 1;    // 最小值
        public static double MaxV_ZAcc = 10000;    // 最大值
        public static string Unit_ZAcc = "°/s2";   // 单位
        public static int RowIndex_ZAcc = 0;          // 列表行数（机械参数）

        private static double uacc;
        /// <summary>
        /// The cap here is 900, but the loaders pass 3000 as the default. A missing key therefore
        /// ends up stored as 900.
        /// </summary>
        public static double UAcc
        {
            get { return uacc; }
            set { Getrange(ref value, MinV_UAcc, MaxV_UAcc); uacc = value; }
        }
        public static string Name_UAcc = "设置U轴的加速度";               // 名字
        public static double MinV_UAcc = 1;    // 最小值
        public static double MaxV_UAcc = 900;    // 最大值
        public static string Unit_UAcc = "转/s2";   // 单位
        public static int RowIndex_UAcc = 0;          // 列表行数（机械参数）

        // 轴组伺服加速度 2020-02-28优化，设置X_Y轴组线段时使用GOCOMMAND的加速度值
        private static double gpacc;
        /// <summary>
        /// Clamped to 1..10000, with a load default of 2000.
        /// </summary>
        public static double GPAcc
        {
            get { return gpacc; }
            set { Getrange(ref value, MinV_GPAcc, MaxV_GPAcc); gpacc = value; }
        }

        public static string Name_GPAcc = "设置轴组的加速度";               // 名字
        public static double MinV_GPAcc = 1;    // 最小值
        public static double MaxV_GPAcc = 10000;    // 最大值
        public static string Unit_GPAcc = "°/s2";   // 单位
        public static int RowIndex_GPAcc = 0;          // 列表行数（机械参数）

        // 转角伺服加速度 2020-02-28优化，设置转角时使用GOCOMMAND的加速度值
        private static double gpacc_Rotate;
        /// <summary>
        /// Clamped to 1..10000, with a load default of 4000.
        /// </summary>
        public static double GPAcc_Rotate
        {
            get { return gpacc_Rotate; }
            set { Getrange(ref value, MinV_GPAcc_Rotate, MaxV_GPAcc_Rotate); gpacc_Rotate = value; }
        }
        public static string Name_GPAcc_Rotate = "设置转角的加速度";               // 名字
        public static double MinV_GPAcc_Rotate = 1;    // 最小值
        public static double MaxV_GPAcc_Rotate = 10000;    // 最大值
        public static string Unit_GPAcc_Rotate = "°/s2";   // 单位
        public static int RowIndex_GPAcc_Rotate = 0;          // 列表行数（机械参数）

        // 起始速度设置
        private static double xSpeedLow;
        /// <summary>
        /// XSpeedLow through USpeedLow are each clamped to 0.1..0.9 and loaded as 0.5 when absent,
        /// so a stored 1.5 becomes 0.9.
        /// </summary>
        public static double XSpeedLow
        {
            get { return xSpeedLow; }
            set { Getrange(ref value, MinV_XSpeedLow, MaxV_XSpeedLow); xSpeedLow = value; }
        }
        public static string Name_XSpeedLow = "设置X轴的起始速度";               // 名字
        public static double MinV_XSpeedLow = 0.1;    // 最小值
        public static double MaxV_XSpeedLow = 0.9;    // 最大值
        public static string Unit_XSpeedLow = "m/min";   // 单位
        public static int RowIndex_XSpeedLow = 0;          // 列表行数（机械参数）

        private static double ySpeedLow;
        public static double YSpeedLow
        {
            get { return ySpeedLow; }
            set { Getrange(ref value, MinV_YSpeedLow, MaxV_YSpeedLow); ySpeedLow = value; }
        }
        public static string Name_YSpeedLow = "设置Y轴的起始速度";               // 名字
        public static double MinV_YSpeedLow = 0.1;    // 最小值
        public static double MaxV_YSpeedLow = 0.9;    // 最大值
        public static string Unit_YSpeedLow = "m/min";   // 单位
        public static int RowIndex_YSpeedLow = 0;          // 列表行数（机械参数）


        private static double zSpeedLow;
        public static double ZSpeedLow
        {
            get { return zSpeedLow; }
            set { Getrange(ref value, MinV_ZSpeedLow, MaxV_ZSpeedLow); zSpeedLow = value; }
        }
        public static string Name_ZSpeedLow = "设置Z轴的起始速度";               // 名字
        public static double MinV_ZSpeedLow = 0.1;    // 最小值
        public static double MaxV_ZSpeedLow = 0.9;    // 最大值
        public static string Unit_ZSpeedLow = "°/min";   // 单位
        public static int RowIndex_ZSpeedLow = 0;          // 列表行数（机械参数）


        private static double uSpeedLow;
        public static double USpeedLow
        {
            get { return uSpeedLow; }
            set { Getrange(ref value, MinV_USpeedLow, MaxV_USpeedLow); uSpeedLow = value; }
        }
        public static string Name_USpeedLow = "设置U轴的起始速度";               // 名字
        public static double MinV_USpeedLow = 0.1;    // 最小值
        public static double MaxV_USpeedLow = 0.9;    // 最大值
        public static string Unit_USpeedLow = "转/min";   // 单位
        public static int RowIndex_USpeedLow = 0;          // 列表行数（机械参数）


        // 分解脉冲

        public static string Name_XPPU = "设置X轴的分解能";               // 名字
        /// <summary>
        /// As with the other PPU entries, only bounds and labels are declared here. No field or
        /// property in this class stores the value.
        /// </summary>
        public static double MinV_XPPU = 1;    // 最小值
        public static double MaxV_XPPU = 100000;    // 最大值
        public static string Unit_XPPU = "mm/s";   // 单位
        public static int RowIndex_XPPU = 0;          // 列表行数（机械参数）


        public static string Name_YPPU = "设置Y轴的分解能";               // 名字
        public static double MinV_YPPU = 1;    // 最小值
        public static double MaxV_YPPU = 100000;    // 最大值
        public static string Unit_YPPU = "mm/s";   // 单位
        public static int RowIndex_YPPU = 0;          // 列表行数（机械参数）


        public static string Name_ZPPU = "设置Z轴的分解能";               // 名字
        public static double MinV_ZPPU = 1;    // 最小值
        public static double MaxV_ZPPU = 100000;    // 最大值
        public static string Unit_ZPPU = "°/s";   // 单位
        public static int RowIndex_ZPPU = 0;          // 列表行数（机械参数）


        public static string Name_UPPU = "设置U轴的分解能";               // 名字
        public static double MinV_UPPU = 1;    // 最小值
        public static double MaxV_UPPU = 100000;    // 最大值
        public static string Unit_UPPU = "转/s";   // 单位
        public static int RowIndex_UPPU = 0;          // 列表行数（机械参数）



        private static bool isNeedPunchBefCut;
        /// <summary>
        /// Plain flag. It is the only flag whose loaders pass true as the default, so a file
        /// without this key turns punching on.
        /// </summary>
        public static bool IsNeedPunchBefCut
        {
            get { return isNeedPunchBefCut; }
            set { isNeedPunchBefCut = value; }
        }
        public static string Name_IsNeedPunchBefCut = "裁剪前是否需要冲孔";          // 名字
        /// <summary>
        /// Option-type entries keep empty strings in their MinV/MaxV slots and use the _T/_F or
        /// _Use/_UnUse strings as the labels for true and false. Their setters do no clamping.
        /// </summary>
        public static string MinV_IsNeedPunchBefCut = "";    // 最小值
        public static string MaxV_IsNeedPunchBefCut = "";    // 最大值
        public static string Option_IsNeedPunchBefCut_T = "冲孔";
        public static string Option_IsNeedPunchBefCut_F = "不冲孔";
        public static string Unit_IsNeedPunchBefCut = "";   // 单位
        public static int RowIndex_IsNeedPunchBefCut = 0;          // 列表行数（机械参数）

        private static double obligateDis_ChangeBed;
        /// <summary>
        /// Clamped to 10..500 mm, with a load default of 100.
        /// </summary>
        public static double ObligateDis_ChangeBed
        {
            get { return obligateDis_ChangeBed; }
            set { Getrange(ref value, MinV_ObligateDis_ChangeBed, MaxV_ObligateDis_ChangeBed); obligateDis_ChangeBed = value; }
        }
        public static string Name_ObligateDis_ChangeBed = "换床时布料摆放冗余距离";         // 名字
        public static double MinV_ObligateDis_ChangeBed = 10;    // 最小值
        public static double MaxV_ObligateDis_ChangeBed = 500;    // 最大值
        public static string Unit_ObligateDis_ChangeBed = "mm";   // 单位
        public static int RowIndex_ObligateDis_ChangeBed = 0;          // 列表行数（机械参数）
        
        /// <summary>
        /// This is the metadata for the IsNeedWaitUSpeed flag declared near the top of the class.
        /// </summary>
        public static string Name_IsNeedWaitUSpeed = "裁剪前是否等待震动刀提速";          // 名字
        public static string MinV_IsNeedWaitUSpeed = "";    // 最小值
        public static string MaxV_IsNeedWaitUSpeed = "";    // 最大值
        public static string Option_IsNeedWaitUSpeed_Use = "等待";
        public static string Option_IsNeedWaitUSpeed_UnUse = "不等待";
        public static string Unit_IsNeedWaitUSpeed = "";   // 单位
        public static int RowIndex_IsNeedWaitUSpeed = 0;          // 列表行数（机械参数）

        public static string Name_IsUseDuiGe = "是否使用对条对格功能";          // 名字
        public static string MinV_IsUseDuiGe = "";    // 最小值
        public static string MaxV_IsUseDuiGe = "";    // 最大值
        public static string Option_IsUseDuiGe_Use = "使用";
        public static string Option_IsUseDuiGe_UnUse = "不使用";
        public static string Unit_IsUseDuiGe = "";   // 单位
        public static int RowIndex_IsUseDuiGe = 0;          // 列表行数（机械参数）


        private static int delayAftKnifeDown;
        /// <summary>
        /// This int entry is clamped to 0..2000 ms, with a load default of 300. DelayAftKnifeUp
        /// below uses the same range and default.
        /// </summary>
        public static int DelayAftKnifeDown
        {
            get { return delayAftKnifeDown; }
            set { Getrange(ref value, MinV_DelayAftKnifeDown, MaxV_DelayAftKnifeDown); delayAftKnifeDown = value; }
        }
        public static string Name_DelayAftKnifeDown = "刀盘下降后的延时";          // 名字
        public static int MinV_DelayAftKnifeDown = 0;    // 最小值
        public static int MaxV_DelayAftKnifeDown = 2000;    // 最大值
        public static string Unit_DelayAftKnifeDown = "ms";   // 单位
        public static int RowIndex_DelayAftKnifeDown = 0;          // 列表行数（机械参数）

        private static int delayAftKnifeUp;
        /// <summary>
        /// Same 0..2000 ms clamp and default of 300 as DelayAftKnifeDown.
        /// </summary>
        public static int DelayAftKnifeUp
        {
            get { return delayAftKnifeUp; }
            set { Getrange(ref value, MinV_DelayAftKnifeUp, MaxV_DelayAftKnifeUp); delayAftKnifeUp = value; }
        }
        public static string Name_DelayAftKnifeUp = "刀盘上升后的延时";          // 名字
        public static int MinV_DelayAftKnifeUp = 0;    // 最小值
        public static int MaxV_DelayAftKnifeUp = 2000;    // 最大值
        public static string Unit_DelayAftKnifeUp = "ms";   // 单位
        public static int RowIndex_DelayAftKnifeUp = 0;          // 列表行数（机械参数）


        private static int vaccumCloseWaitTime_7Level;//过去多久后自动关闭真空
        /// <summary>
        /// This int entry is clamped to 10..120000 ms, with a load default of 30000.
        /// </summary>
        public static int VaccumCloseWaitTime_7Level
        {
            get { return vaccumCloseWaitTime_7Level; }
            set { Getrange(ref value, MinV_VaccumCloseWaitTime_7Level, MaxV_VaccumCloseWaitTime_7Level); vaccumCloseWaitTime_7Level = value; }
        }
        public static string Name_VaccumCloseWaitTime_7Level = "真空关闭后的延时";          // 名字
        public static int MinV_VaccumCloseWaitTime_7Level = 10;    // 最小值
        public static int MaxV_VaccumCloseWaitTime_7Level = 120000;    // 最大值
        public static string Unit_VaccumCloseWaitTime_7Level = "ms";   // 单位
        public static int RowIndex_VaccumCloseWaitTime_7Level = 0;          // 列表行数（机械参数）

        private static int vaccumCloseWaitTime_DownTime;//过去多久后自动关闭真空
        /// <summary>
        /// Same 10..120000 ms range as VaccumCloseWaitTime_7Level, with a load default of 2000.
        /// </summary>
        public static int VaccumCloseWaitTime_DownTime
        {
            get { return vaccumCloseWaitTime_DownTime; }
            set { Getrange(ref value, MinV_VaccumCloseWaitTime_DownTime, MaxV_VaccumCloseWaitTime_DownTime); vaccumCloseWaitTime_DownTime = value; }
        }
        public static string Name_VaccumCloseWaitTime_DownTime = "真空关闭后的延时阶梯参数";          // 名字
        public static int MinV_VaccumCloseWaitTime_DownTime = 10;    // 最小值
        public static int MaxV_VaccumCloseWaitTime_DownTime = 120000;    // 最大值
        public static string Unit_VaccumCloseWaitTime_DownTime = "ms";   // 单位
        public static int RowIndex_VaccumCloseWaitTime_DownTime = 0;          // 列表行数（机械参数）

        private static int isLine_MinDis = 1000;
        /// <summary>
        /// The range is 10..500, but both the initializer and the load default are 1000. A load
        /// that finds no key therefore stores 500.
        /// </summary>
        public static int IsLine_MinDis 
        {
            get { return isLine_MinDis; }
            set { Getrange(ref value, MinV_IsLine_MinDis, MaxV_IsLine_MinDis); isLine_MinDis = value; }
        }
        public static string Name_IsLine_MinDis = "直线判定距离";
        public static int MinV_IsLine_MinDis = 10;
        public static int MaxV_IsLine_MinDis = 500;
        public static string Unit_IsLine_MinDis = "mm";
        public static int RowIndex_IsLine_MinDis = 0;

        private static int decDis = 15;
        /// <summary>
        /// This int entry is clamped to 1..30 mm, with a default of 15.
        /// </summary>
        public static int DecDis 
        {
            get { return decDis; }
            set { Getrange(ref value, MinV_DecDis, MaxV_DecDis); decDis = value; }
        }
        public static string Name_DecDis = "减速距离";
        public static int MinV_DecDis = 1;
        public static int MaxV_DecDis = 30;
        public static string Unit_DecDis = "mm";
        public static int RowIndex_DecDis = 0;

        private static int isSmallLocus = 1000;//切割(改为吸刀) isSmallLocus时，最大面积限制 平方毫米 小于这个值认定是小件衣片，按双层磨刀原来的写法 不在小件衣片一下按锋利度磨刀
        /// <summary>
        /// Clamped to 100..40000 square mm. The field starts at 1000, but the loaders default it to
        /// 2000.
        /// </summary>
        public static int IsSmallLocus
        {
            get { return isSmallLocus; }
            set { Getrange(ref value, MinV_IsSmallLocus, MaxV_IsSmallLocus); isSmallLocus = value; }
        }
        public static string Name_IsSmallLocus = "小衣片判定最大面积";
        public static int MinV_IsSmallLocus = 100;
        public static int MaxV_IsSmallLocus = 40000;
        public static string Unit_IsSmallLocus = "mm*mm";
        public static int RowIndex_IsSmallLocus = 0;

        private static DisUnit_Enum disUnit_MainFormShow;
        /// <summary>
        /// The setter does no range check. The loaders cast the stored int straight to
        /// DisUnit_Enum, and C# enum casts do not validate, so any integer in the file is kept as
        /// is.
        /// </summary>
        public static DisUnit_Enum DisUnit_MainFormShow
        {
            get { return disUnit_MainFormShow; }
            set { disUnit_MainFormShow = value; }
        }
        public static string Name_DisUnit_MainFormShow = "页面显示长度单位";           // 名字
        /// <summary>
        /// These int bounds are not passed to any setter, because enum-valued entries are assigned
        /// without Getrange.
        /// </summary>
        public static int MinV_DisUnit_MainFormShow = 0;    // 最小值
        public static int MaxV_DisUnit_MainFormShow = 100000000;    // 最大值
        public static string Option_DisUnit_MainFormShow_mm = "mm";
        public static string Option_DisUnit_MainFormShow_cm = "cm";
        public static string Option_DisUnit_MainFormShow_dm = "dm";
        public static string Option_DisUnit_MainFormShow_m = "m";
        public static string Option_DisUnit_MainFormShow_inch = "inch";
        public static string Option_DisUnit_MainFormShow_feet = "feet";
        public static string Unit_DisUnit_MainFormShow = "";          // 单位
        public static int RowIndex_DisUnit_MainFormShow = 0;          // 列表行数（机械参数）

        private static Enum_CadType cadType;
        /// <summary>
        /// Stored without checks, like DisUnit_MainFormShow. The file holds the enum's int value,
        /// and the two Option_ strings are its display labels.
        /// </summary>
        public static Enum_CadType CadType
        {
            get { return cadType; }
            set { cadType = value; }
        }
        public static string Name_CadType = "服装CAD类型";              // 名字
        public static int MinV_CadType = 0;    // 最小值
        public static int MaxV_CadType = 100000000;    // 最大值
        public static string Option_CadType_Other= "其他";
        public static string Option_CadType_Gerber = "格博";
        public static string Unit_CadType = "";          // 单位
        public static int RowIndex_CadType = 0;          // 列表行数（机械参数）


        private static bool isUseSweepCodeGun;
        /// <summary>
        /// Plain flag with no clamping, loaded as false by default.
        /// </summary>
        public static bool IsUseSweepCodeGun
        {
            get { return isUseSweepCodeGun; }
            set { isUseSweepCodeGun = value; }
        }
        public static string Name_IsUseSweepCodeGun = "页面显示长度单位";           // 名字
        public static int MinV_IsUseSweepCodeGun = 0;    // 最小值
        public static int MaxV_IsUseSweepCodeGun = 100000000;    // 最大值
        public static string Option_IsUseSweepCodeGun_Use = "使用";
        public static string Option_IsUseSweepCodeGun_UnUse = "不使用";
        public static string Unit_IsUseSweepCodeGun = "";          // 单位
        public static int RowIndex_IsUseSweepCodeGun = 0;          // 列表行数（机械参数）

        /// <summary>
        /// Only display metadata is declared here. The EMG level value itself has no field or
        /// property in this class.
        /// </summary>
        public static string Name_EMGLogic = "急停的有效电平";              // 名字
        public static string MinV_EMGLogic = "";    // 最小值
        public static string MaxV_EMGLogic = "";    // 最大值
        public static string Option_EMGLogic_High = "高电平";
        public static string Option_EMGLogic_Low = "低电平";
        public static string Unit_EMGLogic = "";   // 单位
        public static int RowIndex_EMGLogic = 0;          // 列表行数（机械参数）

        private static SycleType isCycle;
        /// <summary>
        /// Stored as the SycleType int, with no range check. The three Option_ strings label the
        /// choices.
        /// </summary>
        public static SycleType IsCycle
        {
            get { return isCycle; }
            set { isCycle = value; }
        }
        public static string Name_IsCycle = "耐久测试";              // 名字
        public static string MinV_IsCycle = "";    // 最小值
        public static string MaxV_IsCycle = "";    // 最大值
        public static string Option_IsCycle_None= "不执行";
        public static string Option_IsCycle_OnePic = "单个排料图";
        public static string Option_IsCycle_SomePic = "多个排料图";
        public static string Unit_IsCycle = "";   // 单位
        public static int RowIndex_IsCycle = 0;          // 列表行数（机械参数）

        private static CutDataUnit_Enum cutDataUnit;
        /// <summary>
        /// Stored as the CutDataUnit_Enum int. Four labelled choices are declared below, and the
        /// cast on load does not validate them.
        /// </summary>
        public static CutDataUnit_Enum CutDataUnit
        {
            get { return cutDataUnit; }
            set { cutDataUnit = value; }
        }
        public static string Name_CutDataUnit = "裁床文件的尺寸单位";              // 名字
        public static string MinV_CutDataUnit = "";    // 最小值
        public static string MaxV_CutDataUnit = "";    // 最大值
        public static string Option_CutDataUnit_MM_10 = "0.1毫米单位";
        public static string Option_CutDataUnit_Inch_10 = "0.1英寸单位";
        public static string Option_CutDataUnit_MM_100 = "0.01毫米单位";
        public static string Option_CutDataUnit_Inch_100 = "0.01英寸单位";
        public static string Unit_CutDataUnit = "";   // 单位
        public static int RowIndex_CutDataUnit = 0;          // 列表行数（机械参数）

        private static int decDis_SpeedScale = 40;
        /// <summary>
        /// This int entry is clamped to 1..100 percent. The field starts at 40, but the loaders
        /// default it to 5.
        /// </summary>
        public static int DecDis_SpeedScale
        {
            get { return decDis_SpeedScale; }
            set { Getrange(ref value, MinV_DecDis_SpeedScale, MaxV_DecDis_SpeedScale); decDis_SpeedScale = value; }
        }
        public static string Name_DecDis_SpeedScale = "末尾切割速度比例";
        public static int MinV_DecDis_SpeedScale = 1;
        public static int MaxV_DecDis_SpeedScale = 100;
        public static string Unit_DecDis_SpeedScale = "%";
        public static int RowIndex_DecDis_SpeedScale = 0;

        private static int besideDis_USpeedScale = 40;
        /// <summary>
        /// The property name drops the word Scale, but the field and the file key
        /// "BesideDis_USpeedScale" keep it. Every loader and writer uses that longer key.
        /// </summary>
        public static int BesideDis_USpeed
        {
            get { return besideDis_USpeedScale; }
            set { Getrange(ref value, MinV_BesideDis_USpeedScale, MaxV_BesideDis_USpeedScale); besideDis_USpeedScale = value; }
        }
        public static string Name_BesideDis_USpeedScale = "衣片相邻震动刀速度比例";
        public static int MinV_BesideDis_USpeedScale = 1;
        public static int MaxV_BesideDis_USpeedScale = 100;
        public static string Unit_BesideDis_USpeedScale = "%";
        public static int RowIndex_BesideDis_USpeedScale = 0;

        private static int decDis_DelayTime = 100;
        /// <summary>
        /// This int entry is clamped to 5..400 ms, with a default of 100.
        /// </summary>
        public static int DecDis_DelayTime
        {
            get { return decDis_DelayTime; }
            set { Getrange(ref value, MinV_DecDis_DelayTime, MaxV_DecDis_DelayTime); decDis_DelayTime = value; }
        }
        public static string Name_DecDis_DelayTime = "末尾切割延时";
        public static int MinV_DecDis_DelayTime = 5;
        public static int MaxV_DecDis_DelayTime = 400;
        public static string Unit_DecDis_DelayTime = "ms";
        public static int RowIndex_DecDis_DelayTime = 0;

        /// <summary>
        /// Only metadata is declared for this entry. No field or property in this class stores its
        /// value.
        /// </summary>
        public static string Name_KnifeOffDis = "刀宽补偿";              // 名字
        public static double MinV_KnifeOffDis = 0.1;    // 最小值
        public static double MaxV_KnifeOffDis = 1;    // 最大值
        public static string Unit_KnifeOffDis = "mm";   // 单位
        public static int RowIndex_KnifeOffDis = 0;          // 列表行数（机械参数）


        #endregion

        #region 通信真空相关参数
        
        //0~255对应0~5V
        private static int vaccumMaxPress_YaLiMax = 10;
        /// <summary>
        /// This int entry is clamped to 0..1000. The INI loaders pass 10 as the default and the XML
        /// loader passes 100.
        /// </summary>
        public static int VaccumMaxPress_YaLiMax
        {
            get { return vaccumMaxPress_YaLiMax; }
            set { Getrange(ref value, MinV_VaccumMaxPress_YaLiMax, MaxV_VaccumMaxPress_YaLiMax); vaccumMaxPress_YaLiMax = value; }
        }
        public static string Name_VaccumMaxPress_YaLiMax = "通信方式下的压力最大时的电压值";   // 名字
        public static int MinV_VaccumMaxPress_YaLiMax = 0;    // 最小值
        public static int MaxV_VaccumMaxPress_YaLiMax = 1000;    // 最大值
        public static string Unit_VaccumMaxPress_YaLiMax = "V";   // 单位
        public static int RowIndex_VaccumMaxPress_YaLiMax = 0;          // 列表行数（机械参数）

        private static int vaccumMaxFrequency = 8;
        /// <summary>
        /// Clamped to 0..10000. The field starts at 8, but the loaders default it to 10000.
        /// </summary>
        public static int VaccumMaxFrequency
        {
            get { return vaccumMaxFrequency; }
            set { Getrange(ref value, MinV_VaccumMaxFrequency, MaxV_VaccumMaxFrequency); vaccumMaxFrequency = value; }
        }
        public static string Name_VaccumMaxFrequency = "通信方式下的最大输出频率";   // 名字
        public static int MinV_VaccumMaxFrequency = 0;    // 最小值
        public static int MaxV_VaccumMaxFrequency = 10000;    // 最大值
        public static string Unit_VaccumMaxFrequency = "";   // 单位
        public static int RowIndex_VaccumMaxFrequency = 0;          // 列表行数（机械参数） 

        //恒定压力时 压力和输出频率  真空 与 输出频率  之间的关系
        public static int Vaccum_YaLiHengDing_Scale = 10;

        private static double vaccumDiff = 1;
        /// <summary>
        /// Clamped to 0..10000, with a default of 1.
        /// </summary>
        public static double VaccumDiff
        {
            get { return vaccumDiff; }
            set { Getrange(ref value, MinV_VaccumDiff, MaxV_VaccumDiff); vaccumDiff = value; }
        }
        public static string Name_VaccumDiff = "通信方式下的压力范围";   // 名字
        public static double MinV_VaccumDiff = 0;    // 最小值
        public static double MaxV_VaccumDiff = 10000;    // 最大值
        public static string Unit_VaccumDiff = "兆帕";   // 单位
        public static int RowIndex_VaccumDiff = 0;          // 列表行数（机械参数）

        private static int vaccumPress_MaxPWhenMoveCBelt = 1;
        /// <summary>
        /// This int entry is clamped to 0..10000, with a default of 1. Its display name repeats the
        /// one used for VaccumDiff.
        /// </summary>
        public static int VaccumPress_MaxPWhenMoveCBelt
        {
            get { return vaccumPress_MaxPWhenMoveCBelt; }
            set { Getrange(ref value, MinV_VaccumPress_MaxPWhenMoveCBelt, MaxV_VaccumPress_MaxPWhenMoveCBelt); vaccumPress_MaxPWhenMoveCBelt = value; }
        }
        public static string Name_VaccumPress_MaxPWhenMoveCBelt = "通信方式下的压力范围";   // 名字
        public static int MinV_VaccumPress_MaxPWhenMoveCBelt = 0;    // 最小值
        public static int MaxV_VaccumPress_MaxPWhenMoveCBelt = 10000;    // 最大值
        public static string Unit_VaccumPress_MaxPWhenMoveCBelt = "兆帕";   // 单位
        public static int RowIndex_VaccumPress_MaxPWhenMoveCBelt = 0;          // 列表行数（机械参数）

        private static double vaccumPress_ChangeTime = 1;//真空变化周期
        /// <summary>
        /// Clamped to 0..10 s, so 0 is accepted, with a default of 1.
        /// </summary>
        public static double VaccumPress_ChangeTime
        {
            get { return vaccumPress_ChangeTime; }
            set { Getrange(ref value, MinV_VaccumPress_ChangeTime, MaxV_VaccumPress_ChangeTime); vaccumPress_ChangeTime = value; }
        }
        public static string Name_VaccumPress_ChangeTime = "真空压力的调整周期";   // 名字
        public static double MinV_VaccumPress_ChangeTime = 0;    // 最小值
        public static double MaxV_VaccumPress_ChangeTime = 10;    // 最大值
        public static string Unit_VaccumPress_ChangeTime = "S";   // 单位
        public static int RowIndex_VaccumPress_ChangeTime = 0;          // 列表行数（机械参数）


        private static int vaccumChangeNum_Per_Period = 1;//频率变化次数
        /// <summary>
        /// This int entry is clamped to 1..1000, so at least one change per period is stored.
        /// </summary>
        public static int VaccumChangeNum_Per_Period
        {
            get { return vaccumChangeNum_Per_Period; }
            set { Getrange(ref value, MinV_VaccumChangeNum_Per_Period, MaxV_VaccumChangeNum_Per_Period); vaccumChangeNum_Per_Period = value; }
        }
        public static string Name_VaccumChangeNum_Per_Period = "一个周期调整多少频率";   // 名字
        public static int MinV_VaccumChangeNum_Per_Period = 1;    // 最小值
        public static int MaxV_VaccumChangeNum_Per_Period = 1000;    // 最大值
        public static string Unit_VaccumChangeNum_Per_Period = "";   // 单位
        public static int RowIndex_VaccumChangeNum_Per_Period = 0;          // 列表行数（机械参数）

        private static double vaccumPress_PWhen5000 = 1;//频率5000对应的真空
        /// <summary>
        /// Clamped to 0..10000, with a default of 1.
        /// </summary>
        public static double VaccumPress_PWhen5000
        {
            get { return vaccumPress_PWhen5000; }
            set { Getrange(ref value, MinV_VaccumPress_PWhen5000, MaxV_VaccumPress_PWhen5000); vaccumPress_PWhen5000 = value; }
        }
        public static string Name_VaccumPress_PWhen5000 = "输出频率为5000时的真空压力";   // 名字
        public static double MinV_VaccumPress_PWhen5000 = 0;    // 最小值
        public static double MaxV_VaccumPress_PWhen5000 = 10000;    // 最大值
        public static string Unit_VaccumPress_PWhen5000 = "兆帕";   // 单位
        public static int RowIndex_VaccumPress_PWhen5000 = 0;          // 列表行数（机械参数）

        public static bool isPressDI
        {
            get
            {
                // Computed on every read and never stored or saved. It is true only when
                // FactoryParaList reports the pressure input present, IsUsePressDI is set, and the
                // vacuum control style is Communication.
                if (FactoryParaList.IsHavePressDI && IsUsePressDI && FactoryParaList.VaccumCtrlStyle == CutControl.VaccumControlStyle.Communication) return true;
                else return false;
            }
        }

        private static bool isUsePressDI = false;
        /// <summary>
        /// This stored flag is only one input to isPressDI, so code that wants the effective state
        /// reads isPressDI instead.
        /// </summary>
        public static bool IsUsePressDI
        {
            get { return isUsePressDI; }
            set { isUsePressDI = value; }
        }
        public static string Name_IsUsePressDI = "是否使用压力恒定";          // 名字
        public static string MinV_IsUsePressDI = "";    // 最小值
        public static string MaxV_IsUsePressDI = "";    // 最大值
        public static string Option_IsUsePressDI_Use = "使用";
        public static string Option_IsUsePressDI_UnUse = "不使用";
        public static string Unit_IsUsePressDI = "";   // 单位
        public static int RowIndex_IsUsePressDI = 0;          // 列表行数（机械参数）


        #endregion

        #region 去除重复线和曲线顺滑
        private static bool isUseSplineCal = false;//是否使用曲线平滑
        /// <summary>
        /// Plain flag with no clamping, loaded as false by default.
        /// </summary>
        public static bool IsUseSplineCal
        {
            get { return isUseSplineCal; }
            set { isUseSplineCal = value; }
        }
        public static string Name_IsUseSplineCal = "是否使用曲线顺滑";          // 名字
        public static string MinV_IsUseSplineCal = "";    // 最小值
        public static string MaxV_IsUseSplineCal = "";    // 最大值
        public static string Option_IsUseSplineCal_Use = "使用";
        public static string Option_IsUseSplineCal_UnUse = "不使用";
        public static string Unit_IsUseSplineCal = "";   // 单位
        public static int RowIndex_IsUseSplineCal = 0;          // 列表行数（机械参数）

        private static double splineCalMaxDis = 0.2;
        /// <summary>
        /// Clamped to 0..0.5 mm, with a default of 0.2.
        /// </summary>
        public static double SplineCalMaxDis
        {
            get { return splineCalMaxDis; }
            set { Getrange(ref value, MinV_SplineCalMaxDis, MaxV_SplineCalMaxDis); splineCalMaxDis = value; }
        }
        public static string Name_SplineCalMaxDis = "曲线顺滑最大垂直距离";          // 名字
        public static double MinV_SplineCalMaxDis = 0;    // 最小值
        public static double MaxV_SplineCalMaxDis = 0.5;    // 最大值
        public static string Unit_SplineCalMaxDis = "mm";   // 单位
        public static int RowIndex_SplineCalMaxDis = 0;          // 列表行数（机械参数）

        private static double splineCalMaxAngle = 20;
        /// <summary>
        /// Clamped to 0..30 degrees, with a default of 20.
        /// </summary>
        public static double SplineCalMaxAngle
        {
            get { return splineCalMaxAngle; }
            set { Getrange(ref value, MinV_SplineCalMaxAngle, MaxV_SplineCalMaxAngle); splineCalMaxAngle = value; }
        }
        public static string Name_SplineCalMaxAngle = "曲线顺滑最大垂直角度";          // 名字
        public static double MinV_SplineCalMaxAngle = 0;    // 最小值
        public static double MaxV_SplineCalMaxAngle = 30;    // 最大值
        public static string Unit_SplineCalMaxAngle = "°";   // 单位
        public static int RowIndex_SplineCalMaxAngle = 0;          // 列表行数（机械参数）


        private static double remRepetLineMaxDis = 1;
        /// <summary>
        /// Clamped to 0..5 mm, with a default of 1.
        /// </summary>
        public static double RemRepetLineMaxDis
        {
            get { return remRepetLineMaxDis; }
            set { Getrange(ref value, MinV_RemRepetLineMaxDis, MaxV_RemRepetLineMaxDis); remRepetLineMaxDis = value; }
        }
        public static string Name_RemRepetLineMaxDis = "去除重复线的最大临近距离";          // 名字
        public static double MinV_RemRepetLineMaxDis = 0;    // 最小值
        public static double MaxV_RemRepetLineMaxDis = 5;    // 最大值
        public static string Unit_RemRepetLineMaxDis = "mm";   // 单位
        public static int RowIndex_RemRepetLineMaxDis = 0;          // 列表行数（机械参数）

        private static double remRepetLineMinLength = 100;
        /// <summary>
        /// Clamped to 0..1000 mm, with a default of 100.
        /// </summary>
        public static double RemRepetLineMinLength
        {
            get { return remRepetLineMinLength; }
            set { Getrange(ref value, MinV_RemRepetLineMinLength, MaxV_RemRepetLineMinLength); remRepetLineMinLength = value; }
        }
        public static string Name_RemRepetLineMinLength = "去除重复线的最小长度";          // 名字
        public static double MinV_RemRepetLineMinLength = 0;    // 最小值
        public static double MaxV_RemRepetLineMinLength = 1000;    // 最大值
        public static string Unit_RemRepetLineMinLength = "mm";   // 单位
        public static int RowIndex_RemRepetLineMinLength = 0;          // 列表行数（机械参数）

        private static bool isUseRemRepetLine = false;
        /// <summary>
        /// Plain flag with no clamping, loaded as false by default.
        /// </summary>
        public static bool IsUseRemRepetLine  // 是否运行去除重复线
        {
            get { return isUseRemRepetLine; }
            set { isUseRemRepetLine = value; }
        }
        public static string Name_IsUseRemRepetLine = "是否使用去除重复线功能";          // 名字
        public static string MinV_IsUseRemRepetLine = "";    // 最小值
        public static string MaxV_IsUseRemRepetLine = "";    // 最大值
        public static string Option_IsUseRemRepetLine_Use = "使用";
        public static string Option_IsUseRemRepetLine_UnUse = "不使用";
        public static string Unit_IsUseRemRepetLine = "";   // 单位
        public static int RowIndex_IsUseRemRepetLine = 0;          // 列表行数（机械参数）
        #endregion

        #region 边走边裁
        private static bool bzbc_Enable = false;
        public static bool BZBC_Enable
        {
            get 
            {
                // The read is gated on Global.Lic_走裁款.Lic_是否已认证, while the setter stores the value
                // unconditionally. The writers save the bzbc_Enable field, so a stored true is
                // kept in files even while this getter reports false.
                if (Global.Lic_走裁款.Lic_是否已认证) return bzbc_Enable;
                else return false;
            }
            set { bzbc_Enable = value; }
        }
        public static string Name_BZBC_Enable = "是否使用边走边裁";          // 名字
        public static string MinV_BZBC_Enable = "";    // 最小值
        public static string MaxV_BZBC_Enable = "";    // 最大值
        public static string Option_BZBC_Enable_Use = "使用";
        public static string Option_BZBC_Enable_UnUse = "不使用";
        public static string Unit_BZBC_Enable = "";   // 单位
        public static int RowIndex_BZBC_Enable = 0;          // 列表行数（机械参数）


        private static bool bzbc_MoNi = false;
        /// <summary>
        /// Plain flag. Unlike BZBC_Enable, its getter is not gated.
        /// </summary>
        public static bool BZBC_MoNi
        {
            get { return bzbc_MoNi; }
            set { bzbc_MoNi =value; }
        }
        public static string Name_BZBC_MoNi = "是否使用边走边裁模拟功能";          // 名字
        public static string MinV_BZBC_MoNi = "";    // 最小值
        public static string MaxV_BZBC_MoNi = "";    // 最大值
        public static string Option_BZBC_MoNi_Use = "使用";
        public static string Option_BZBC_MoNi_UnUse = "不使用";
        public static string Unit_BZBC_MoNi = "";   // 单位
        public static int RowIndex_BZBC_MoNi = 0;          // 列表行数（机械参数）
        

        private static double bzbc_MoveOffDis = 150;
        /// <summary>
        /// After clamping to 60..1000, the sum of this value and BZBC_MoveTriggerDis is capped at
        /// ThisMacCanCutPosMax_X by shrinking this value, but not below its 60 minimum.
        /// </summary>
        public static double BZBC_MoveOffDis
        {
            get { return bzbc_MoveOffDis; }
            set 
            { 
                Getrange(ref value, MinV_BZBC_MoveOffDis, MaxV_BZBC_MoveOffDis); 
                bzbc_MoveOffDis = value;
                // After the clamp, the sum with the current trigger distance is checked against
                // ThisMacCanCutPosMax_X, which is computed fresh from the cut, travel and pole
                // values. With a cap of 1900 and a trigger of 150, setting 1800 first clamps to
                // 1000, and the sum of 1150 fits.
                if (bzbc_MoveTriggerDis + bzbc_MoveOffDis > ThisMacCanCutPosMax_X)
                {
                    // Math.Max keeps the stored value at 60 or more even when the cap leaves less
                    // room. With a cap of 100 and a trigger of 150, 100-150 gives -50, so 60 is
                    // stored and the sum stays 210.
                    bzbc_MoveOffDis = System.Math.Max(MinV_BZBC_MoveOffDis, ThisMacCanCutPosMax_X - bzbc_MoveTriggerDis);
                }
            }
        }
        public static string Name_BZBC_MoveOffDis = "边走边裁移动保留距离";          // 名字
        public static double MinV_BZBC_MoveOffDis = 60;    // 最小值
        public static double MaxV_BZBC_MoveOffDis = 1000;    // 最大值
        public static string Unit_BZBC_MoveOffDis = "mm";   // 单位
        public static int RowIndex_BZBC_MoveOffDis = 0;          // 列表行数（机械参数）

        private static double bzbc_MoveTriggerDis = 150;
        /// <summary>
        /// Mirror of BZBC_MoveOffDis. After clamping to 0..2000, the trigger distance is cut so
        /// that trigger plus offset fits within ThisMacCanCutPosMax_X, but not below 0.
        /// </summary>
        public static double BZBC_MoveTriggerDis
        {
            get { return bzbc_MoveTriggerDis; }
            set 
            { 
                Getrange(ref value, MinV_BZBC_MoveTriggerDis, MaxV_BZBC_MoveTriggerDis); 
                bzbc_MoveTriggerDis = value;
                // This is the same check as the offset setter, seen from the trigger side. It uses
                // whatever offset is stored at the moment, so the order in which the two distances
                // are assigned changes the outcome.
                if (bzbc_MoveTriggerDis + bzbc_MoveOffDis > ThisMacCanCutPosMax_X)
                {
                    // With a cap of 1900 and an offset of 150, setting 1850 passes the 0..2000
                    // clamp, but the sum of 2000 is too large, so 1900-150=1750 is stored.
                    bzbc_MoveTriggerDis = System.Math.Max(MinV_BZBC_MoveTriggerDis, ThisMacCanCutPosMax_X - bzbc_MoveOffDis);
                }
            }
        }
        public static string Name_BZBC_MoveTriggerDis = "边走边裁启动触发距离";          // 名字
        public static double MinV_BZBC_MoveTriggerDis = 0;    // 最小值
        public static double MaxV_BZBC_MoveTriggerDis = 2000;    // 最大值
        public static string Unit_BZBC_MoveTriggerDis = "mm";   // 单位
        public static int RowIndex_BZBC_MoveTriggerDis = 0;          // 列表行数（机械参数）

        #endregion

        // bolangwen 波浪纹的确定角度
        private static double boLangWenCalMinAngle = 20;//默认小于20°必定产生波浪纹
        /// <summary>
        /// Clamped to 5..80 degrees. The field starts at 20, but the loaders default it to 15.
        /// </summary>
        public static double BoLangWenCalMinAngle
        {
            get { return boLangWenCalMinAngle; }
            set { Getrange(ref value, MinV_BoLangWenCalMinAngle, MaxV_BoLangWenCalMinAngle); boLangWenCalMinAngle = value; }
        }

        public static string Name_BoLangWenCalMinAngle = "去除波浪纹最小角度";          // 名字
        public static double MinV_BoLangWenCalMinAngle = 5;    // 最小值
        public static double MaxV_BoLangWenCalMinAngle = 80;    // 最大值
        public static string Unit_BoLangWenCalMinAngle = "°";   // 单位
        public static int RowIndex_BoLangWenCalMinAngle = 0;   // 列表行数（机械参数）

        private static int historySaveMonthNum = 12;
        /// <summary>
        /// This int entry is clamped to 0..120 months, with a default of 12.
        /// </summary>
        public static int HistorySaveMonthNum
        {
            get { return historySaveMonthNum; }
            set { Getrange(ref value, MinV_HistorySaveMonthNum, MaxV_HistorySaveMonthNum); historySaveMonthNum = value; }
        }

        // 历史记录保留的时间
        public static string Name_HistorySaveMonthNum = "历史记录保留多久";          // 名字
        public static int MinV_HistorySaveMonthNum = 0;    // 最小值
        public static int MaxV_HistorySaveMonthNum = 120;    // 最大值
        public static string Unit_HistorySaveMonthNum = "月";   // 单位
        public static int RowIndex_HistorySaveMonthNum = 0;          // 列表行数（机械参数）


        #region 机械参数相关函数
        // 读取错误标有的 isok
        public static bool isOK = false;
        
        // 机器计数参数
        public static System.DateTime NowTime = new System.DateTime(2020, 1, 1, 1, 1, 1);

        /// <summary>
        /// Clamps in place through ref: the low bound first, then the high bound. When min is
        /// greater than max the value ends at max. A NaN fails both comparisons and passes through
        /// unchanged. For example 60 with 35..55 becomes 55.
        /// </summary>
        public static void Getrange(ref double value, double min, double max) // 获取范围
        {
            if (value < min) value = min;
            if (value > max) value = max;
        }
        /// <summary>
        /// Overload resolution picks this version for int properties. Double properties whose
        /// bounds are int fields, such as SizeBtnMoveDis, go to the double version instead.
        /// </summary>
        public static void Getrange(ref int value, int min, int max) // 获取范围
        {
            if (value < min) value = min;
            if (value > max) value = max;
        }
        #endregion

        #region 文件操作
        /// <summary>
        /// Both the directory and the file name are relative, so they resolve against the process's
        /// current working directory. The INI and XML files share this directory and differ only in
        /// extension.
        /// </summary>
        private static string directory = ".\\" + Global.Directory_SysIni;
        private static string Path = ".\\" + Global.Directory_SysIni + @"\MachinePara.ini";
        /// <summary>
        /// A single IniFile shared by the read and write paths, created lazily. ReadFile(path) and
        /// WriteFile(path) reassign its Path, and it keeps that path afterwards.
        /// </summary>
        private static IniFile inifile = null;

        private static string directory_xml = ".\\" + Global.Directory_SysIni;
        private static string Path_xml = ".\\" + Global.Directory_SysIni + @"\MachinePara.xml";

        /// <summary>
        /// 新的路径添加
        /// </summary>
        private static void CreatPath()
        {
            try
            {
                // The directory and an empty file are created up front so that the loaders that
                // follow open an existing path, even on a first start.
                if (!System.IO.Directory.Exists(directory)) System.IO.Directory.CreateDirectory(directory);
                if (!System.IO.File.Exists(Path))
                {
                    System.IO.FileStream file = System.IO.File.Create(Path);
                    file.Close();
                }
                // The IniFile is created only once. A later call keeps the existing instance and
                // whatever Path was last assigned to it.
                if (inifile == null)
                {
                    inifile = new IniFile(Path);
                }
            }
            catch (System.Exception err)//存储文件内容
            {
                // Any IO exception is recorded rather than rethrown. The message goes to
                // ErrorInfo, the alarm is raised through Global.curInfo, and
                // CutCtrl.FIleIOErrorIndex is set to 80; the caller then carries on.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = err.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 80;//存储文件内容
            }
        }
        /// <summary>
        /// True only when both the directory and the INI file exist. The file's contents are not
        /// checked.
        /// </summary>
        public static bool IsFileExit()
        {
            if (!System.IO.Directory.Exists(directory)) return false;
            else if (!System.IO.File.Exists(Path)) return false;
            else return true;
        }
        /// <summary>
        /// 从指定路径读取配置文件
        /// </summary>
        public static void ReadFile()
        {
            CreatPath();
            //创建及读参数文件
            if (inifile == null) inifile = new IniFile(Path);
            // Two passes run over the same keys: first through the shared IniFile, then through a
            // fresh MemIniFile on the default Path. The second pass assigns every key again, so
            // its values are the ones left in place.
            readfile();
            readfile_newini(Path);
        }
        /// <summary>
        /// 从特定路径下读取配置文件
        /// </summary>
        /// <param name="path"></param>
        public static void ReadFile(string path)
        {
            // Only the MemIniFile pass runs here, reading from path. The shared IniFile keeps path
            // as its Path afterwards, and ReadFile() does not reset that before its own IniFile
            // pass.
            CreatPath();
            if (inifile == null) inifile = new IniFile(path);
            else inifile.Path = path;
            readfile_newini(path);
        }

        /// <summary>
        /// 读取系统文件
        /// </summary>
        private static void readfile()
        {
            // Each key is read with a default and assigned through its property, so out-of-range
            // file values are clamped on the way in. The order below matters wherever one setter
            // reads another entry.
            RotateGuoQie = inifile.GetDouble("MachinePara", "RotateGuoQie", 0.5);
            RealCutSpeed = inifile.GetDouble("MachinePara", "RealCutSpeed", 45);
            KnifeWidthNoUseAft = inifile.GetDouble("MachinePara", "KnifeWidthNoUseAft", 4);
            KnifeWidthNoUseBef = inifile.GetDouble("MachinePara", "KnifeWidthNoUseBef", 4);
            // The travel and cut limits load before the pole, lamp and BZBC entries, because the
            // BZBC setters call ThisMacCanCutPosMax_X, which reads these limits.
            MoveMinX = inifile.GetDouble("MachinePara", "MoveMinX", 0);
            MoveMaxX = inifile.GetDouble("MachinePara", "MoveMaxX", 2000);
            MoveMinY = inifile.GetDouble("MachinePara", "MoveMinY", 0);
            MoveMaxY = inifile.GetDouble("MachinePara", "MoveMaxY", 2000);
            TooSmallLine = inifile.GetDouble("MachinePara", "TooSmallLine", 1);
            CutMinX = inifile.GetDouble("MachinePara", "CutMinX", 0);
            CutMaxX = inifile.GetDouble("MachinePara", "CutMaxX", 2000);
            CutMinY = inifile.GetDouble("MachinePara", "CutMinY", 0);
            CutMaxY = inifile.GetDouble("MachinePara", "CutMaxY", 2000);
            ChecksPikesMax_Dis = inifile.GetInt32("MachinePara", "ChecksPikesMax_Dis", 5);
            ZAngleOfGrind = inifile.GetDouble("MachinePara", "ZAngleOfGrind", 1);
            ZAngleOfGrind_DieLun = inifile.GetDouble("MachinePara", "ZAngleOfGrind_DieLun", 1);
            ZSpeedOfGrind_GeBo = inifile.GetDouble("MachinePara", "ZSpeedOfGrind_GeBo", 100);
            ZAngleOfGrind_GeBo = inifile.GetDouble("MachinePara", "ZAngleOfGrind_GeBo", 100);
            ZAccOfGrind_GeBo = inifile.GetDouble("MachinePara", "ZAccOfGrind_GeBo", 1000);
            ZAngleOfCoolKnife = inifile.GetDouble("MachinePara", "ZAngleOfCoolKnife", 1);
            OneBeltLen = inifile.GetDouble("MachinePara", "OneBeltLen", 10);
            DuiGeShow_ZoomScale = inifile.GetDouble("MachinePara", "DuiGeShow_ZoomScale", 1);

            MAKERPilotLampPosX = inifile.GetDouble("MachinePara", "MAKERPilotLampPosX", 0);
            MAKERPilotLampPosY = inifile.GetDouble("MachinePara", "MAKERPilotLampPosY", 0);
            PolePosX = inifile.GetDouble("MachinePara", "PolePosX", 0);
            PolePosY = inifile.GetDouble("MachinePara", "PolePosY", 0);
            MacMaxSpeed = inifile.GetInt32("MachinePara", "MacMaxSpeed", 50);
            KRN_Max = inifile.GetInt32("MachinePara", "KRN_Max", 2000);
            CutMoveMaxSpeed = inifile.GetDouble("MachinePara", "CutMoveMaxSpeed", 40);
            HomeSpeedHigh = inifile.GetDouble("MachinePara", "HomeSpeedHigh", 20);
            HomeSpeedLow = inifile.GetDouble("MachinePara", "HomeSpeedLow", 20);
            BrushMoveSpeedHigh = inifile.GetDouble("MachinePara", "BrushMoveSpeedHigh", 20);
            BrushMoveSpeedLow = inifile.GetDouble("MachinePara", "BrushMoveSpeedLow", 20);
            // GetInt32 returns an int, which widens into the double property, so any fraction in
            // the file is not carried into this value.
            SizeBtnMoveDis = inifile.GetInt32("MachinePara", "SizeBtnMoveDis", 1000);

            // The film-start bounds are rebuilt from the just-loaded CutMinY and CutMaxY before
            // the start is assigned. With 0 and 2000, a stored start of 2100 becomes 2000.
            MinV_CutPlasticStartPos = CutMinY;
            MaxV_CutPlasticStartPos = CutMaxY;
            CutPlasticStartPos = inifile.GetDouble("MachinePara", "CutPlasticStartPos", 20);
            // The end's lower bound becomes the start just stored. The end setter also reads the
            // start directly, so an end stored below it is raised to it.
            MinV_CutPlasticEndPos = CutPlasticStartPos;
            MaxV_CutPlasticEndPos = CutMaxY;
            CutPlasticEndPos = inifile.GetDouble("MachinePara", "CutPlasticEndPos", 1900);
            WorkORGPos_Z = inifile.GetDouble("MachinePara", "WorkORGPos_Z", 0);
            CBeltPPU = inifile.GetInt32("MachinePara", "CBeltPPU", 1);
            XAcc = inifile.GetDouble("MachinePara", "XAcc", 3000);
            YAcc = inifile.GetDouble("MachinePara", "YAcc", 3000);
            ZAcc = inifile.GetDouble("MachinePara", "ZAcc", 3000);
            UAcc = inifile.GetDouble("MachinePara", "UAcc", 3000);
            GPAcc = inifile.GetDouble("MachinePara", "GPAcc", 2000);
            GPAcc_Rotate = inifile.GetDouble("MachinePara", "GPAcc_Rotate", 4000);
            XSpeedLow = inifile.GetDouble("MachinePara", "XSpeedLow", 0.5);
            YSpeedLow = inifile.GetDouble("MachinePara", "YSpeedLow", 0.5);
            ZSpeedLow = inifile.GetDouble("MachinePara", "ZSpeedLow", 0.5);
            USpeedLow = inifile.GetDouble("MachinePara", "USpeedLow", 0.5);

            SplineSpeed_50 = inifile.GetDouble("MachinePara", "SplineSpeed_50", 12);
            SplineSpeed_100 = inifile.GetDouble("MachinePara", "SplineSpeed_100", 12);
            SplineSpeed_150 = inifile.GetDouble("MachinePara", "SplineSpeed_150", 12);
            SplineSpeed_200 = inifile.GetDouble("MachinePara", "SplineSpeed_200", 12);
            SplineSpeed_400 = inifile.GetDouble("MachinePara", "SplineSpeed_400", 12);
            SplineSpeed_800 = inifile.GetDouble("MachinePara", "SplineSpeed_800", 12);
            SplineSpeed_1000 = inifile.GetDouble("MachinePara", "SplineSpeed_1000", 12);

            // These int-to-enum casts do not check that the number names a defined member.
            IsCycle = (SycleType)inifile.GetInt32("MachinePara", "IsCycle", 0);
            CutDataUnit = (CutDataUnit_Enum)inifile.GetInt32("MachinePara", "CutDataUnit", 0);
            CadType = (Enum_CadType)inifile.GetInt32("MachinePara", "CadType", 0);
            DisUnit_MainFormShow = (DisUnit_Enum)inifile.GetInt32("MachinePara", "DisUnit_MainFormShow", 0);
            ObligateDis_ChangeBed = inifile.GetDouble("MachinePara", "ObligateDis_ChangeBed", 100);
            IsNeedPunchBefCut = inifile.GetBool("MachinePara", "IsNeedPunchBefCut", true);
            
            DelayAftKnifeDown = inifile.GetInt32("MachinePara", "DelayAftKnifeDown", 300);
            DelayAftKnifeUp = inifile.GetInt32("MachinePara", "DelayAftKnifeUp", 300);
            VaccumCloseWaitTime_7Level = inifile.GetInt32("MachinePara", "VaccumCloseWaitTime_7Level", 30000);
            VaccumCloseWaitTime_DownTime = inifile.GetInt32("MachinePara", "VaccumCloseWaitTime_DownTime", 2000);
            IsUseSweepCodeGun = inifile.GetBool("MachinePara", "IsUseSweepCodeGun", false);

            // The default of 1000 lies above the 10..500 range, so a missing key stores 500.
            IsLine_MinDis = inifile.GetInt32("MachinePara", "IsLine_MinDis", 1000);
            DecDis = inifile.GetInt32("MachinePara", "DecDis", 15);
            IsSmallLocus = inifile.GetInt32("MachinePara", "IsSmallLocus", 2000);
            DecDis_SpeedScale = inifile.GetInt32("MachinePara", "DecDis_SpeedScale", 5);
            // This assigns through the BesideDis_USpeed property using the key that ends in Scale.
            BesideDis_USpeed = inifile.GetInt32("MachinePara", "BesideDis_USpeedScale", 40);
            DecDis_DelayTime = inifile.GetInt32("MachinePara", "DecDis_DelayTime", 100);

            VaccumMaxPress_YaLiMax = inifile.GetInt32("MachinePara", "VaccumMaxPress_YaLiMax", 10);
            VaccumMaxFrequency = inifile.GetInt32("MachinePara", "VaccumMaxFrequency", 10000);
            VaccumDiff = inifile.GetDouble("MachinePara", "VaccumDiff", 1);
            VaccumPress_MaxPWhenMoveCBelt = inifile.GetInt32("MachinePara", "VaccumPress_MaxPWhenMoveCBelt", 1);
            VaccumPress_ChangeTime = inifile.GetDouble("MachinePara", "VaccumPress_ChangeTime", 1);
            VaccumChangeNum_Per_Period = inifile.GetInt32("MachinePara", "VaccumChangeNum_Per_Period", 1);
            VaccumPress_PWhen5000 = inifile.GetDouble("MachinePara", "VaccumPress_PWhen5000", 1);
            IsUsePressDI = inifile.GetBool("MachinePara", "IsUsePressDI", false);

            IsUseSplineCal = inifile.GetBool("MachinePara", "IsUseSplineCal", false);
            SplineCalMaxDis = inifile.GetDouble("MachinePara", "SplineCalMaxDis", 0.2);
            SplineCalMaxAngle = inifile.GetDouble("MachinePara", "SplineCalMaxAngle", 20);
            RemRepetLineMaxDis = inifile.GetDouble("MachinePara", "RemRepetLineMaxDis", 1);
            RemRepetLineMinLength = inifile.GetDouble("MachinePara", "RemRepetLineMinLength", 100);
            IsUseRemRepetLine = inifile.GetBool("MachinePara", "IsUseRemRepetLine", false);

            BZBC_MoNi = inifile.GetBool("MachinePara", "BZBC_MoNi", false);
            BZBC_Enable = inifile.GetBool("MachinePara", "BZBC_Enable", false);
            // The offset is assigned before the trigger, so it is checked against the trigger
            // still held from before this load. The trigger is then checked against the new
            // offset. With a cap of 1900, a file holding 1000 for both gives an offset of 1000 and
            // a trigger of 900.
            BZBC_MoveOffDis = inifile.GetDouble("MachinePara", "BZBC_MoveOffDis", 60);
            BZBC_MoveTriggerDis = inifile.GetDouble("MachinePara", "BZBC_MoveTriggerDis", 0);
            IsNeedWaitUSpeed = inifile.GetBool("MachinePara", "IsNeedWaitUSpeed", false);
            IsUseDuiGe = inifile.GetBool("MachinePara", "IsUseDuiGe", false);
            BoLangWenCalMinAngle = inifile.GetDouble("MachinePara", "BoLangWenCalMinAngle", 15);

            HistorySaveMonthNum = inifile.GetInt32("MachinePara", "HistorySaveMonthNum", 12);

            // The eccentric offsets are loaded last; no other setter in this loader reads them.
            X_Off_PianXin = inifile.GetDouble("MachinePara", "X_Off_PianXin", 0);
            Y_Off_PianXin = inifile.GetDouble("MachinePara", "Y_Off_PianXin", 0);
        }

        /// <summary>
        /// 写入配置文件默认位置
        /// </summary>
        public static void WriteFile()
        {
            // The IniFile is only created here if it is missing. The data itself is written
            // through a separate MemIniFile to the default Path.
            CreatPath();
            if (inifile == null) inifile = new IniFile(Path);
            writefile_newini(Path);
        }
        /// <summary>
        /// 写入配置文件到指定位置
        /// </summary>
        /// <param name="path"></param>
        public static void WriteFile(string path)
        {
            // The shared IniFile's Path is set to path and kept afterwards, while the data goes
            // out through writefile_newini to the same path.
            CreatPath();
            if (inifile == null) inifile = new IniFile(path);
            else inifile.Path = path;
            writefile_newini(path);
        }

        /// <summary>
        /// 写入系统文件
        /// </summary>
        private static void writefile()
        {
            // Writes each key through the shared IniFile from the backing fields, which hold
            // values the setters have already clamped. bzbc_Enable is saved raw, whatever the
            // license gate returns.
            inifile.WriteValue("MachinePara", "RealCutSpeed", realCutSpeed);
            inifile.WriteValue("MachinePara", "KnifeWidthNoUseAft", knifeWidthNoUseAft);
            inifile.WriteValue("MachinePara", "KnifeWidthNoUseBef", knifeWidthNoUseBef);
            inifile.WriteValue("MachinePara", "MoveMinX", moveMinX);
            inifile.WriteValue("MachinePara", "MoveMaxX", moveMaxX);
            inifile.WriteValue("MachinePara", "MoveMinY", moveMinY);
            inifile.WriteValue("MachinePara", "MoveMaxY", moveMaxY);
            inifile.WriteValue("MachinePara", "TooSmallLine", tooSmallLine);
            inifile.WriteValue("MachinePara", "CutMinX", cutMinX);
            inifile.WriteValue("MachinePara", "CutMaxX", cutMaxX);
            inifile.WriteValue("MachinePara", "CutMinY", cutMinY);
            inifile.WriteValue("MachinePara", "CutMaxY", cutMaxY);
            inifile.WriteValue("MachinePara", "ChecksPikesMax_Dis", checksPikesMax_Dis);
            inifile.WriteValue("MachinePara", "ZAngleOfGrind", zAngleOfGrind);
            inifile.WriteValue("MachinePara", "ZAngleOfGrind_DieLun", zAngleOfGrind_DieLun);
            // These three keys read properties rather than fields, but those getters only return
            // the field, so the written value is the same.
            inifile.WriteValue("MachinePara", "ZSpeedOfGrind_GeBo", ZSpeedOfGrind_GeBo);
            inifile.WriteValue("MachinePara", "ZAngleOfGrind_GeBo", ZAngleOfGrind_GeBo);
            inifile.WriteValue("MachinePara", "ZAccOfGrind_GeBo", ZAccOfGrind_GeBo);
            inifile.WriteValue("MachinePara", "ZAngleOfCoolKnife", zAngleOfCoolKnife);
            inifile.WriteValue("MachinePara", "OneBeltLen", oneBeltLen);
            inifile.WriteValue("MachinePara", "DuiGeShow_ZoomScale", duiGeShow_ZoomScale);

            inifile.WriteValue("MachinePara", "RotateGuoQie", rotateGuoQie);
            inifile.WriteValue("MachinePara", "MAKERPilotLampPosX", makerPilotLampPosX);
            inifile.WriteValue("MachinePara", "MAKERPilotLampPosY", makerPilotLampPosY);
            inifile.WriteValue("MachinePara", "PolePosX", polePosX);
            inifile.WriteValue("MachinePara", "PolePosY", polePosY);
            inifile.WriteValue("MachinePara", "MacMaxSpeed", macMaxSpeed);
            inifile.WriteValue("MachinePara", "KRN_Max", krn_Max);
            inifile.WriteValue("MachinePara", "CutMoveMaxSpeed", cutMoveMaxSpeed);
            inifile.WriteValue("MachinePara", "HomeSpeedHigh", homeSpeedHigh);
            inifile.WriteValue("MachinePara", "HomeSpeedLow", homeSpeedLow);
            inifile.WriteValue("MachinePara", "BrushMoveSpeedHigh", brushMoveSpeedHigh);
            inifile.WriteValue("MachinePara", "BrushMoveSpeedLow", brushMoveSpeedLow);
            inifile.WriteValue("MachinePara", "SizeBtnMoveDis", sizeBtnMoveDis);
            inifile.WriteValue("MachinePara", "CutPlasticStartPos", cutPlasticStartPos);
            inifile.WriteValue("MachinePara", "CutPlasticEndPos", cutPlasticEndPos);
            inifile.WriteValue("MachinePara", "WorkORGPos_Z", workORGPos_Z);
            inifile.WriteValue("MachinePara", "CBeltPPU", cBeltPPU);
            inifile.WriteValue("MachinePara", "XAcc", xacc);
            inifile.WriteValue("MachinePara", "YAcc", yacc);
            inifile.WriteValue("MachinePara", "ZAcc", zacc);
            inifile.WriteValue("MachinePara", "UAcc", uacc);
            inifile.WriteValue("MachinePara", "GPAcc", gpacc);
            inifile.WriteValue("MachinePara", "GPAcc_Rotate", gpacc_Rotate);
            inifile.WriteValue("MachinePara", "XSpeedLow", xSpeedLow);
            inifile.WriteValue("MachinePara", "YSpeedLow", ySpeedLow);
            inifile.WriteValue("MachinePara", "ZSpeedLow", zSpeedLow);
            inifile.WriteValue("MachinePara", "USpeedLow", uSpeedLow);
            inifile.WriteValue("MachinePara", "SplineSpeed_50", splineSpeed_50);
            inifile.WriteValue("MachinePara", "SplineSpeed_100", splineSpeed_100);
            inifile.WriteValue("MachinePara", "SplineSpeed_150", splineSpeed_150);
            inifile.WriteValue("MachinePara", "SplineSpeed_200", splineSpeed_200);
            inifile.WriteValue("MachinePara", "SplineSpeed_400", splineSpeed_400);
            inifile.WriteValue("MachinePara", "SplineSpeed_800", splineSpeed_800);
            inifile.WriteValue("MachinePara", "SplineSpeed_1000", splineSpeed_1000);
            inifile.WriteValue("MachinePara", "IsCycle", (int)isCycle);
            inifile.WriteValue("MachinePara", "CutDataUnit", (int)cutDataUnit);
            inifile.WriteValue("MachinePara", "CadType", (int)cadType);
            inifile.WriteValue("MachinePara", "DisUnit_MainFormShow", (int)disUnit_MainFormShow);
            inifile.WriteValue("MachinePara", "ObligateDis_ChangeBed", obligateDis_ChangeBed);
            inifile.WriteValue("MachinePara", "IsNeedPunchBefCut", isNeedPunchBefCut);
          
            inifile.WriteValue("MachinePara", "DelayAftKnifeDown", delayAftKnifeDown);
            inifile.WriteValue("MachinePara", "DelayAftKnifeUp", delayAftKnifeUp);
            inifile.WriteValue("MachinePara", "VaccumCloseWaitTime_7Level", vaccumCloseWaitTime_7Level);
            inifile.WriteValue("MachinePara", "VaccumCloseWaitTime_DownTime", vaccumCloseWaitTime_DownTime);
            inifile.WriteValue("MachinePara", "IsUseSweepCodeGun", isUseSweepCodeGun);

            inifile.WriteValue("MachinePara", "IsLine_MinDis", isLine_MinDis);
            inifile.WriteValue("MachinePara", "DecDis", decDis);
            inifile.WriteValue("MachinePara", "IsSmallLocus", isSmallLocus);
            inifile.WriteValue("MachinePara", "DecDis_SpeedScale", decDis_SpeedScale);
            inifile.WriteValue("MachinePara", "BesideDis_USpeedScale", besideDis_USpeedScale);
            inifile.WriteValue("MachinePara", "DecDis_DelayTime", decDis_DelayTime);

            inifile.WriteValue("MachinePara", "VaccumMaxPress_YaLiMax", VaccumMaxPress_YaLiMax);
            inifile.WriteValue("MachinePara", "VaccumMaxFrequency", vaccumMaxFrequency);
            inifile.WriteValue("MachinePara", "VaccumDiff", vaccumDiff);
            inifile.WriteValue("MachinePara", "VaccumPress_MaxPWhenMoveCBelt", vaccumPress_MaxPWhenMoveCBelt);
            inifile.WriteValue("MachinePara", "VaccumPress_ChangeTime", vaccumPress_ChangeTime);
            inifile.WriteValue("MachinePara", "VaccumChangeNum_Per_Period", vaccumChangeNum_Per_Period);
            inifile.WriteValue("MachinePara", "VaccumPress_PWhen5000", vaccumPress_PWhen5000);
            inifile.WriteValue("MachinePara", "IsUsePressDI", isUsePressDI);

            inifile.WriteValue("MachinePara", "IsUseSplineCal", isUseSplineCal);
            inifile.WriteValue("MachinePara", "SplineCalMaxDis", splineCalMaxDis);
            inifile.WriteValue("MachinePara", "SplineCalMaxAngle", splineCalMaxAngle);
            inifile.WriteValue("MachinePara", "RemRepetLineMaxDis", remRepetLineMaxDis);
            inifile.WriteValue("MachinePara", "RemRepetLineMinLength", remRepetLineMinLength);
            inifile.WriteValue("MachinePara", "IsUseRemRepetLine", isUseRemRepetLine);

            inifile.WriteValue("MachinePara", "BZBC_Enable", bzbc_Enable);
            inifile.WriteValue("MachinePara", "BZBC_MoNi", bzbc_MoNi);
            inifile.WriteValue("MachinePara", "BZBC_MoveOffDis", bzbc_MoveOffDis);
            inifile.WriteValue("MachinePara", "BZBC_MoveTriggerDis", bzbc_MoveTriggerDis);
            inifile.WriteValue("MachinePara", "IsNeedWaitUSpeed", isneedwaituspeed);
            inifile.WriteValue("MachinePara", "IsUseDuiGe", isUseDuiGe);
            inifile.WriteValue("MachinePara", "BoLangWenCalMinAngle", boLangWenCalMinAngle);

            inifile.WriteValue("MachinePara", "HistorySaveMonthNum", historySaveMonthNum);

            inifile.WriteValue("MachinePara", "X_Off_PianXin", x_Off_PianXin);
            inifile.WriteValue("MachinePara", "Y_Off_PianXin", y_Off_PianXin);

        }

        #region MemIniFile
        /// <summary>
        /// The local MemIniFile hides the static inifile field, so this pass never touches the
        /// shared IniFile. Encoding.Default is the system ANSI code page on .NET Framework and
        /// UTF-8 on .NET Core.
        /// </summary>
        private static void readfile_newini(string path)
        {
            MemIniFile inifile = new MemIniFile();
            ///加载参数
            inifile.LoadFromFile(path, System.Text.Encoding.Default);
            // The key list, defaults and assignment order match readfile, including the dependent
            // bounds below, so either pass yields the same result for the same file.
            RotateGuoQie = inifile.GetDouble("MachinePara", "RotateGuoQie", 0.5);
            RealCutSpeed = inifile.GetDouble("MachinePara", "RealCutSpeed", 45);
            KnifeWidthNoUseAft = inifile.GetDouble("MachinePara", "KnifeWidthNoUseAft", 4);
            KnifeWidthNoUseBef = inifile.GetDouble("MachinePara", "KnifeWidthNoUseBef", 4);
            MoveMinX = inifile.GetDouble("MachinePara", "MoveMinX", 0);
            MoveMaxX = inifile.GetDouble("MachinePara", "MoveMaxX", 2000);
            MoveMinY = inifile.GetDouble("MachinePara", "MoveMinY", 0);
            MoveMaxY = inifile.GetDouble("MachinePara", "MoveMaxY", 2000);
            TooSmallLine = inifile.GetDouble("MachinePara", "TooSmallLine", 1);
            CutMinX = inifile.GetDouble("MachinePara", "CutMinX", 0);
            CutMaxX = inifile.GetDouble("MachinePara", "CutMaxX", 2000);
            CutMinY = inifile.GetDouble("MachinePara", "CutMinY", 0);
            CutMaxY = inifile.GetDouble("MachinePara", "CutMaxY", 2000);
            ChecksPikesMax_Dis = inifile.GetInt32("MachinePara", "ChecksPikesMax_Dis", 5);
            ZAngleOfGrind = inifile.GetDouble("MachinePara", "ZAngleOfGrind", 1);
            ZAngleOfGrind_DieLun = inifile.GetDouble("MachinePara", "ZAngleOfGrind_DieLun", 1);
            ZSpeedOfGrind_GeBo = inifile.GetDouble("MachinePara", "ZSpeedOfGrind_GeBo", 100);
            ZAngleOfGrind_GeBo = inifile.GetDouble("MachinePara", "ZAngleOfGrind_GeBo", 100);
            ZAccOfGrind_GeBo = inifile.GetDouble("MachinePara", "ZAccOfGrind_GeBo", 1000);
            ZAngleOfCoolKnife = inifile.GetDouble("MachinePara", "ZAngleOfCoolKnife", 1);
            OneBeltLen = inifile.GetDouble("MachinePara", "OneBeltLen", 10);
            DuiGeShow_ZoomScale = inifile.GetDouble("MachinePara", "DuiGeShow_ZoomScale", 1);


            MAKERPilotLampPosX = inifile.GetDouble("MachinePara", "MAKERPilotLampPosX", 0);
            MAKERPilotLampPosY = inifile.GetDouble("MachinePara", "MAKERPilotLampPosY", 0);
            PolePosX = inifile.GetDouble("MachinePara", "PolePosX", 0);
            PolePosY = inifile.GetDouble("MachinePara", "PolePosY", 0);
            MacMaxSpeed = inifile.GetInt32("MachinePara", "MacMaxSpeed", 50);
            KRN_Max = inifile.GetInt32("MachinePara", "KRN_Max", 2000);
            CutMoveMaxSpeed = inifile.GetDouble("MachinePara", "CutMoveMaxSpeed", 40);
            HomeSpeedHigh = inifile.GetDouble("MachinePara", "HomeSpeedHigh", 20);
            HomeSpeedLow = inifile.GetDouble("MachinePara", "HomeSpeedLow", 20);
            BrushMoveSpeedHigh = inifile.GetDouble("MachinePara", "BrushMoveSpeedHigh", 20);
            BrushMoveSpeedLow = inifile.GetDouble("MachinePara", "BrushMoveSpeedLow", 20);
            SizeBtnMoveDis = inifile.GetInt32("MachinePara", "SizeBtnMoveDis", 1000);

            // As in readfile, the film-position bounds are rebuilt from the current CutMinY and
            // CutMaxY before the two positions are assigned.
            MinV_CutPlasticStartPos = CutMinY;
            MaxV_CutPlasticStartPos = CutMaxY;
            CutPlasticStartPos = inifile.GetDouble("MachinePara", "CutPlasticStartPos", 20);
            MinV_CutPlasticEndPos = CutPlasticStartPos;
            MaxV_CutPlasticEndPos = CutMaxY;
            CutPlasticEndPos = inifile.GetDouble("MachinePara", "CutPlasticEndPos", 1900);
            WorkORGPos_Z = inifile.GetDouble("MachinePara", "WorkORGPos_Z", 0);
            CBeltPPU = inifile.GetInt32("MachinePara", "CBeltPPU", 1);
            XAcc = inifile.GetDouble("MachinePara", "XAcc", 3000);
            YAcc = inifile.GetDouble("MachinePara", "YAcc", 3000);
            ZAcc = inifile.GetDouble("MachinePara", "ZAcc", 3000);
            UAcc = inifile.GetDouble("MachinePara", "UAcc", 3000);
            GPAcc = inifile.GetDouble("MachinePara", "GPAcc", 2000);
            GPAcc_Rotate = inifile.GetDouble("MachinePara", "GPAcc_Rotate", 4000);
            XSpeedLow = inifile.GetDouble("MachinePara", "XSpeedLow", 0.5);
            YSpeedLow = inifile.GetDouble("MachinePara", "YSpeedLow", 0.5);
            ZSpeedLow = inifile.GetDouble("MachinePara", "ZSpeedLow", 0.5);
            USpeedLow = inifile.GetDouble("MachinePara", "USpeedLow", 0.5);
            SplineSpeed_50 = inifile.GetDouble("MachinePara", "SplineSpeed_50", 12);
            SplineSpeed_100 = inifile.GetDouble("MachinePara", "SplineSpeed_100", 12);
            SplineSpeed_150 = inifile.GetDouble("MachinePara", "SplineSpeed_150", 12);
            SplineSpeed_200 = inifile.GetDouble("MachinePara", "SplineSpeed_200", 12);
            SplineSpeed_400 = inifile.GetDouble("MachinePara", "SplineSpeed_400", 12);
            SplineSpeed_800 = inifile.GetDouble("MachinePara", "SplineSpeed_800", 12);
            SplineSpeed_1000 = inifile.GetDouble("MachinePara", "SplineSpeed_1000", 12);
            IsCycle = (SycleType)inifile.GetInt32("MachinePara", "IsCycle", 0);
            CutDataUnit = (CutDataUnit_Enum)inifile.GetInt32("MachinePara", "CutDataUnit", 0);
            CadType = (Enum_CadType)inifile.GetInt32("MachinePara", "CadType", 0);
            DisUnit_MainFormShow = (DisUnit_Enum)inifile.GetInt32("MachinePara", "DisUnit_MainFormShow", 0);
            ObligateDis_ChangeBed = inifile.GetDouble("MachinePara", "ObligateDis_ChangeBed", 100);
            IsNeedPunchBefCut = inifile.GetBool("MachinePara", "IsNeedPunchBefCut", true);
           
            DelayAftKnifeDown = inifile.GetInt32("MachinePara", "DelayAftKnifeDown", 300);
            DelayAftKnifeUp = inifile.GetInt32("MachinePara", "DelayAftKnifeUp", 300);
            VaccumCloseWaitTime_7Level = inifile.GetInt32("MachinePara", "VaccumCloseWaitTime_7Level", 30000);
            VaccumCloseWaitTime_DownTime = inifile.GetInt32("MachinePara", "VaccumCloseWaitTime_DownTime", 2000);
            IsUseSweepCodeGun = inifile.GetBool("MachinePara", "IsUseSweepCodeGun", false);

            IsLine_MinDis = inifile.GetInt32("MachinePara", "IsLine_MinDis", 1000);
            DecDis = inifile.GetInt32("MachinePara", "DecDis", 15);
            IsSmallLocus = inifile.GetInt32("MachinePara", "IsSmallLocus", 2000);
            DecDis_SpeedScale = inifile.GetInt32("MachinePara", "DecDis_SpeedScale", 5);
            BesideDis_USpeed = inifile.GetInt32("MachinePara", "BesideDis_USpeedScale", 40);
            DecDis_DelayTime = inifile.GetInt32("MachinePara", "DecDis_DelayTime", 100);

            VaccumMaxPress_YaLiMax = inifile.GetInt32("MachinePara", "VaccumMaxPress_YaLiMax", 10);
            VaccumMaxFrequency = inifile.GetInt32("MachinePara", "VaccumMaxFrequency", 10000);
            VaccumDiff = inifile.GetDouble("MachinePara", "VaccumDiff", 1);
            VaccumPress_MaxPWhenMoveCBelt = inifile.GetInt32("MachinePara", "VaccumPress_MaxPWhenMoveCBelt", 1);
            VaccumPress_ChangeTime = inifile.GetDouble("MachinePara", "VaccumPress_ChangeTime", 1);
            VaccumChangeNum_Per_Period = inifile.GetInt32("MachinePara", "VaccumChangeNum_Per_Period", 1);
            VaccumPress_PWhen5000 = inifile.GetDouble("MachinePara", "VaccumPress_PWhen5000", 1);
            IsUsePressDI = inifile.GetBool("MachinePara", "IsUsePressDI", false);

            IsUseSplineCal = inifile.GetBool("MachinePara", "IsUseSplineCal", false);
            SplineCalMaxDis = inifile.GetDouble("MachinePara", "SplineCalMaxDis", 0.2);
            SplineCalMaxAngle = inifile.GetDouble("MachinePara", "SplineCalMaxAngle", 20);
            RemRepetLineMaxDis = inifile.GetDouble("MachinePara", "RemRepetLineMaxDis", 1);
            RemRepetLineMinLength = inifile.GetDouble("MachinePara", "RemRepetLineMinLength", 100);
            IsUseRemRepetLine = inifile.GetBool("MachinePara", "IsUseRemRepetLine", false);

            BZBC_MoNi = inifile.GetBool("MachinePara", "BZBC_MoNi", false);
            BZBC_Enable = inifile.GetBool("MachinePara", "BZBC_Enable", false);
            // As in readfile, the offset is assigned before the trigger, and each is capped
            // against ThisMacCanCutPosMax_X using the other's stored value.
            BZBC_MoveOffDis = inifile.GetDouble("MachinePara", "BZBC_MoveOffDis", 60);
            BZBC_MoveTriggerDis = inifile.GetDouble("MachinePara", "BZBC_MoveTriggerDis", 0);
            IsNeedWaitUSpeed = inifile.GetBool("MachinePara", "IsNeedWaitUSpeed", false);
            IsUseDuiGe = inifile.GetBool("MachinePara", "IsUseDuiGe", false);
            BoLangWenCalMinAngle = inifile.GetDouble("MachinePara", "BoLangWenCalMinAngle", 15);

            HistorySaveMonthNum = inifile.GetInt32("MachinePara", "HistorySaveMonthNum", 12);

            X_Off_PianXin = inifile.GetDouble("MachinePara", "X_Off_PianXin", 0);
            Y_Off_PianXin = inifile.GetDouble("MachinePara", "Y_Off_PianXin", 0);
        }
        private static void writefile_newini(string path)
        {
            // Starts from an empty in-memory INI, so the saved content holds only the MachinePara
            // keys written below. Again the local variable hides the shared IniFile field.
            MemIniFile inifile = new MemIniFile();
            // Keys are written in an order different from the loaders. That order does not matter,
            // because INI lookups go by section and key name.
            inifile.WriteValue("MachinePara", "RealCutSpeed", realCutSpeed);
            inifile.WriteValue("MachinePara", "KnifeWidthNoUseAft", knifeWidthNoUseAft);
            inifile.WriteValue("MachinePara", "KnifeWidthNoUseBef", knifeWidthNoUseBef);
            inifile.WriteValue("MachinePara", "MoveMinX", moveMinX);
            inifile.WriteValue("MachinePara", "MoveMaxX", moveMaxX);
            inifile.WriteValue("MachinePara", "MoveMinY", moveMinY);
            inifile.WriteValue("MachinePara", "MoveMaxY", moveMaxY);
            inifile.WriteValue("MachinePara", "TooSmallLine", tooSmallLine);
            inifile.WriteValue("MachinePara", "CutMinX", cutMinX);
            inifile.WriteValue("MachinePara", "CutMaxX", cutMaxX);
            inifile.WriteValue("MachinePara", "CutMinY", cutMinY);
            inifile.WriteValue("MachinePara", "CutMaxY", cutMaxY);
            inifile.WriteValue("MachinePara", "ChecksPikesMax_Dis", checksPikesMax_Dis);
            inifile.WriteValue("MachinePara", "ZAngleOfGrind", zAngleOfGrind);
            inifile.WriteValue("MachinePara", "ZAngleOfGrind_DieLun", zAngleOfGrind_DieLun);
            inifile.WriteValue("MachinePara", "ZSpeedOfGrind_GeBo", ZSpeedOfGrind_GeBo);
            inifile.WriteValue("MachinePara", "ZAngleOfGrind_GeBo", ZAngleOfGrind_GeBo);
            inifile.WriteValue("MachinePara", "ZAccOfGrind_GeBo", ZAccOfGrind_GeBo);
            inifile.WriteValue("MachinePara", "ZAngleOfCoolKnife", zAngleOfCoolKnife);
            inifile.WriteValue("MachinePara", "OneBeltLen", oneBeltLen);
            inifile.WriteValue("MachinePara", "DuiGeShow_ZoomScale", duiGeShow_ZoomScale);
            inifile.WriteValue("MachinePara", "RotateGuoQie", rotateGuoQie);

            inifile.WriteValue("MachinePara", "MAKERPilotLampPosX", makerPilotLampPosX);
            inifile.WriteValue("MachinePara", "MAKERPilotLampPosY", makerPilotLampPosY);
            inifile.WriteValue("MachinePara", "PolePosX", polePosX);
            inifile.WriteValue("MachinePara", "PolePosY", polePosY);
            inifile.WriteValue("MachinePara", "MacMaxSpeed", macMaxSpeed);
            inifile.WriteValue("MachinePara", "KRN_Max", krn_Max);
            inifile.WriteValue("MachinePara", "CutMoveMaxSpeed", cutMoveMaxSpeed);
            inifile.WriteValue("MachinePara", "HomeSpeedHigh", homeSpeedHigh);
            inifile.WriteValue("MachinePara", "HomeSpeedLow", homeSpeedLow);
            inifile.WriteValue("MachinePara", "BrushMoveSpeedHigh", brushMoveSpeedHigh);
            inifile.WriteValue("MachinePara", "BrushMoveSpeedLow", brushMoveSpeedLow);
            inifile.WriteValue("MachinePara", "SizeBtnMoveDis", sizeBtnMoveDis);
            inifile.WriteValue("MachinePara", "CutPlasticStartPos", cutPlasticStartPos);
            inifile.WriteValue("MachinePara", "CutPlasticEndPos", cutPlasticEndPos);
            inifile.WriteValue("MachinePara", "WorkORGPos_Z", workORGPos_Z);
            inifile.WriteValue("MachinePara", "CBeltPPU", cBeltPPU);
            inifile.WriteValue("MachinePara", "XAcc", xacc);
            inifile.WriteValue("MachinePara", "YAcc", yacc);
            inifile.WriteValue("MachinePara", "ZAcc", zacc);
            inifile.WriteValue("MachinePara", "UAcc", uacc);
            inifile.WriteValue("MachinePara", "GPAcc", gpacc);
            inifile.WriteValue("MachinePara", "GPAcc_Rotate", gpacc_Rotate);
            inifile.WriteValue("MachinePara", "XSpeedLow", xSpeedLow);
            inifile.WriteValue("MachinePara", "YSpeedLow", ySpeedLow);
            inifile.WriteValue("MachinePara", "ZSpeedLow", zSpeedLow);
            inifile.WriteValue("MachinePara", "USpeedLow", uSpeedLow);
            inifile.WriteValue("MachinePara", "SplineSpeed_50", splineSpeed_50);
            inifile.WriteValue("MachinePara", "SplineSpeed_100", splineSpeed_100);
            inifile.WriteValue("MachinePara", "SplineSpeed_150", splineSpeed_150);
            inifile.WriteValue("MachinePara", "SplineSpeed_200", splineSpeed_200);
            inifile.WriteValue("MachinePara", "SplineSpeed_400", splineSpeed_400);
            inifile.WriteValue("MachinePara", "SplineSpeed_800", splineSpeed_800);
            inifile.WriteValue("MachinePara", "SplineSpeed_1000", splineSpeed_1000);
            inifile.WriteValue("MachinePara", "IsCycle", (int)isCycle);
            inifile.WriteValue("MachinePara", "CutDataUnit", (int)cutDataUnit);
            inifile.WriteValue("MachinePara", "CadType", (int)cadType);
            inifile.WriteValue("MachinePara", "DisUnit_MainFormShow", (int)disUnit_MainFormShow);
            inifile.WriteValue("MachinePara", "ObligateDis_ChangeBed", obligateDis_ChangeBed);
            inifile.WriteValue("MachinePara", "IsNeedPunchBefCut", isNeedPunchBefCut);
           
            inifile.WriteValue("MachinePara", "DelayAftKnifeDown", delayAftKnifeDown);
            inifile.WriteValue("MachinePara", "DelayAftKnifeUp", delayAftKnifeUp);
            inifile.WriteValue("MachinePara", "VaccumCloseWaitTime_7Level", vaccumCloseWaitTime_7Level);
            inifile.WriteValue("MachinePara", "VaccumCloseWaitTime_DownTime", vaccumCloseWaitTime_DownTime);
            inifile.WriteValue("MachinePara", "IsUseSweepCodeGun", isUseSweepCodeGun);

            inifile.WriteValue("MachinePara", "IsLine_MinDis", isLine_MinDis);
            inifile.WriteValue("MachinePara", "DecDis", decDis);
            inifile.WriteValue("MachinePara", "IsSmallLocus", isSmallLocus);
            inifile.WriteValue("MachinePara", "DecDis_SpeedScale", decDis_SpeedScale);
            inifile.WriteValue("MachinePara", "BesideDis_USpeedScale", besideDis_USpeedScale);
            inifile.WriteValue("MachinePara", "DecDis_DelayTime", decDis_DelayTime);

            inifile.WriteValue("MachinePara", "VaccumMaxPress_YaLiMax", VaccumMaxPress_YaLiMax);
            inifile.WriteValue("MachinePara", "VaccumMaxFrequency", vaccumMaxFrequency);
            inifile.WriteValue("MachinePara", "VaccumDiff", vaccumDiff);
            inifile.WriteValue("MachinePara", "VaccumPress_MaxPWhenMoveCBelt", vaccumPress_MaxPWhenMoveCBelt);
            inifile.WriteValue("MachinePara", "VaccumPress_ChangeTime", vaccumPress_ChangeTime);
            inifile.WriteValue("MachinePara", "VaccumChangeNum_Per_Period", vaccumChangeNum_Per_Period);
            inifile.WriteValue("MachinePara", "VaccumPress_PWhen5000", vaccumPress_PWhen5000);
            inifile.WriteValue("MachinePara", "IsUsePressDI", isUsePressDI);

            inifile.WriteValue("MachinePara", "IsUseSplineCal", isUseSplineCal);
            inifile.WriteValue("MachinePara", "SplineCalMaxDis", splineCalMaxDis);
            inifile.WriteValue("MachinePara", "SplineCalMaxAngle", splineCalMaxAngle);
            inifile.WriteValue("MachinePara", "RemRepetLineMaxDis", remRepetLineMaxDis);
            inifile.WriteValue("MachinePara", "RemRepetLineMinLength", remRepetLineMinLength);
            inifile.WriteValue("MachinePara", "IsUseRemRepetLine", isUseRemRepetLine);

            inifile.WriteValue("MachinePara", "BZBC_Enable", bzbc_Enable);
            inifile.WriteValue("MachinePara", "BZBC_MoNi", bzbc_MoNi);
            inifile.WriteValue("MachinePara", "BZBC_MoveOffDis", bzbc_MoveOffDis);
            inifile.WriteValue("MachinePara", "BZBC_MoveTriggerDis", bzbc_MoveTriggerDis);
            inifile.WriteValue("MachinePara", "IsNeedWaitUSpeed", isneedwaituspeed);
            inifile.WriteValue("MachinePara", "IsUseDuiGe", isUseDuiGe);
            inifile.WriteValue("MachinePara", "BoLangWenCalMinAngle", boLangWenCalMinAngle);
            inifile.WriteValue("MachinePara", "HistorySaveMonthNum", historySaveMonthNum);
            inifile.WriteValue("MachinePara", "X_Off_PianXin", x_Off_PianXin);
            inifile.WriteValue("MachinePara", "Y_Off_PianXin", y_Off_PianXin);

            // Saved with the same Encoding.Default that readfile_newini loads with, so text
            // written here reads back the same way on the same machine.
            inifile.SaveToFile(path, System.Text.Encoding.Default);
        }
        #endregion

        /// <summary>
        /// True only when both the directory and the XML file exist.
        /// </summary>
        public static bool IsFileExit_xml()
        {
            if (!System.IO.Directory.Exists(directory_xml)) return false;
            else if (!System.IO.File.Exists(Path_xml)) return false;
            else return true;
        }
        /// <summary>
        /// Does the same directory and empty-file preparation as CreatPath, but for the XML path,
        /// and creates no IniFile.
        /// </summary>
        private static void CreatPath_xml()
        {
            try
            {
                if (!System.IO.Directory.Exists(directory_xml)) System.IO.Directory.CreateDirectory(directory_xml);
                if (!System.IO.File.Exists(Path_xml))
                {
                    System.IO.FileStream file = System.IO.File.Create(Path_xml);
                    file.Close();
                }
            }
            catch (System.Exception err)//存储文件内容
            {
                // Errors are handled the same way as in CreatPath: they are recorded, the alarm
                // state and index 80 are set, and the exception is not rethrown.
                ErrorInfo.ErrorMsg_Alarm_FileIOError = err.Message;
                Global.curInfo = Info.Alarm_FileIOError;
                CutCtrl.FIleIOErrorIndex = 80;//存储文件内容
            }
        }

        /// <summary>
        /// 从指定路径读取配置文件
        /// </summary>
        public static void ReadFile_xml()
        {
            // Ensures the default XML file exists, parses it through File_xml.OpenXML, and applies
            // the values.
            CreatPath_xml();
            System.Xml.XmlDocument xmldoc = File_xml.OpenXML(Path_xml);
            readfile_xml(xmldoc);
        }
        /// <summary>
        /// 从特定路径下读取配置文件
        /// </summary>
        /// <param name="path"></param>
        public static void ReadFile_xml(string path)
        {
            // CreatPath_xml prepares the default Path_xml, not the path argument; that argument is
            // only used for parsing.
            CreatPath_xml();
            System.Xml.XmlDocument xmldoc = File_xml.OpenXML(path);
            readfile_xml(xmldoc);
        }

        private static void readfile_xml(System.Xml.XmlDocument xml)
        {
            // Only a root element named MachinePara is read. When it is not found, nothing is
            // assigned and every current value stays as it was.
            System.Xml.XmlElement xe = File_xml.SelNode(xml, "/MachinePara");
            if (xe != null)
            {
                System.Xml.XmlNodeList nodelist = File_xml.GetAllChildNode(xe);
                // Each child element is matched by its name. An unknown name falls through the
                // switch, a missing name leaves that value untouched, and a repeated name is
                // applied again, so the later one wins. Document order decides dependent clamping.
                foreach (System.Xml.XmlNode node in nodelist)
                {
                    switch (node.Name)
                    {
                        case "RotateGuoQie":
                            // The value passes through its property, so the XML path clamps
                            // exactly as the INI loaders do.
                            RotateGuoQie = File_xml.GetDouble(node,"MachinePara", "RotateGuoQie", 0.5);
                            break;
                        case "RealCutSpeed":
                            RealCutSpeed = File_xml.GetDouble(node, "MachinePara", "RealCutSpeed", 45);
                            break;
                        case "KnifeWidthNoUseAft":
                            KnifeWidthNoUseAft = File_xml.GetDouble(node, "MachinePara", "KnifeWidthNoUseAft", 4);
                            break;
                        case "KnifeWidthNoUseBef":
                            KnifeWidthNoUseBef = File_xml.GetDouble(node, "MachinePara", "KnifeWidthNoUseBef", 4);
                            break;
                        case "MoveMinX":
                            MoveMinX = File_xml.GetDouble(node, "MachinePara", "MoveMinX", 0);
                            break;
                        case "MoveMaxX":
                            MoveMaxX = File_xml.GetDouble(node, "MachinePara", "MoveMaxX", 2000);
                            break;
                        case "MoveMinY":
                            MoveMinY = File_xml.GetDouble(node, "MachinePara", "MoveMinY", 0);
                            break;
                        case "MoveMaxY":
                            MoveMaxY = File_xml.GetDouble(node, "MachinePara", "MoveMaxY", 2000);
                            break;
                        case "TooSmallLine":
                            TooSmallLine = File_xml.GetDouble(node, "MachinePara", "TooSmallLine", 1);
                            break;
                        case "CutMinX":
                            CutMinX = File_xml.GetDouble(node, "MachinePara", "CutMinX", 0);
                            break;
                        case "CutMaxX":
                            CutMaxX = File_xml.GetDouble(node, "MachinePara", "CutMaxX", 2000);
                            break;
                        case "CutMinY":
                            CutMinY = File_xml.GetDouble(node, "MachinePara", "CutMinY", 0);
                            break;
                        case "CutMaxY":
                            CutMaxY = File_xml.GetDouble(node, "MachinePara", "CutMaxY", 2000);
                            break;
                        case "ChecksPikesMax_Dis":
                            ChecksPikesMax_Dis = File_xml.GetInt32(node, "MachinePara", "ChecksPikesMax_Dis", 5);
                            break;
                        case "ZAngleOfGrind":
                            ZAngleOfGrind = File_xml.GetDouble(node, "MachinePara", "ZAngleOfGrind", 1);
                            break;
                        case "ZAngleOfGrind_DieLun":
                            ZAngleOfGrind_DieLun = File_xml.GetDouble(node, "MachinePara", "ZAngleOfGrind_DieLun", 1);
                            break;
                        case "ZSpeedOfGrind_GeBo":
                            ZSpeedOfGrind_GeBo = File_xml.GetDouble(node, "MachinePara", "ZSpeedOfGrind_GeBo", 100);
                            break;
                        case "ZAngleOfGrind_GeBo":
                            ZAngleOfGrind_GeBo = File_xml.GetDouble(node, "MachinePara", "ZAngleOfGrind_GeBo", 100);
                            break;
                        case "ZAccOfGrind_GeBo":
                            ZAccOfGrind_GeBo = File_xml.GetDouble(node, "MachinePara", "ZAccOfGrind_GeBo", 1000);
                            break;
                        case "ZAngleOfCoolKnife":
                            ZAngleOfCoolKnife = File_xml.GetDouble(node, "MachinePara", "ZAngleOfCoolKnife", 1);
                            break;
                        case "OneBeltLen":
                            OneBeltLen = File_xml.GetDouble(node, "MachinePara", "OneBeltLen", 10);
                            break;
                        case "DuiGeShow_ZoomScale":
                            DuiGeShow_ZoomScale = File_xml.GetDouble(node, "MachinePara", "DuiGeShow_ZoomScale", 1);
                            break;
                        case "MAKERPilotLampPosX":
                            MAKERPilotLampPosX = File_xml.GetDouble(node, "MachinePara", "MAKERPilotLampPosX", 0);
                            break;
                        case "MAKERPilotLampPosY":
                            MAKERPilotLampPosY = File_xml.GetDouble(node, "MachinePara", "MAKERPilotLampPosY", 0);
                            break;
                        case "PolePosX":
                            PolePosX = File_xml.GetDouble(node, "MachinePara", "PolePosX", 0);
                            break;
                        case "PolePosY":
                            PolePosY = File_xml.GetDouble(node, "MachinePara", "PolePosY", 0);
                            break;
                        case "MacMaxSpeed":
                            MacMaxSpeed = File_xml.GetInt32(node, "MachinePara", "MacMaxSpeed", 50);
                            break;
                        case "KRN_Max":
                            KRN_Max = File_xml.GetInt32(node, "MachinePara", "KRN_Max", 2000);
                            break;
                        case "CutMoveMaxSpeed":
                            CutMoveMaxSpeed = File_xml.GetDouble(node, "MachinePara", "CutMoveMaxSpeed", 40);
                            break;
                        case "HomeSpeedHigh":
                            HomeSpeedHigh = File_xml.GetDouble(node, "MachinePara", "HomeSpeedHigh", 20);
                            break;
                        case "HomeSpeedLow":
                            HomeSpeedLow = File_xml.GetDouble(node, "MachinePara", "HomeSpeedLow", 20);
                            break;
                        case "BrushMoveSpeedHigh":
                            BrushMoveSpeedHigh = File_xml.GetDouble(node, "MachinePara", "BrushMoveSpeedHigh", 20);
                            break;
                        case "BrushMoveSpeedLow":
                            BrushMoveSpeedLow = File_xml.GetDouble(node, "MachinePara", "BrushMoveSpeedLow", 20);
                            break;
                        case "SizeBtnMoveDis":
                            SizeBtnMoveDis = File_xml.GetInt32(node, "MachinePara", "SizeBtnMoveDis", 1000);
                            break;

                        // Unlike the INI loaders, this path does not reset
                        // MinV/MaxV_CutPlasticStartPos first. If the XML is the only load, the
                        // bounds are 0..1850, and a stored 1900 becomes 1850.
                        case "CutPlasticStartPos":
                            CutPlasticStartPos = File_xml.GetDouble(node, "MachinePara", "CutPlasticStartPos", 20);
                            break;
                        // The end is clamped against whatever start is stored when this node is
                        // reached. The XML writer emits the start before the end.
                        case "CutPlasticEndPos":
                            CutPlasticEndPos = File_xml.GetDouble(node, "MachinePara", "CutPlasticEndPos", 1900);
                            break;
                        case "WorkORGPos_Z":
                            WorkORGPos_Z = File_xml.GetDouble(node, "MachinePara", "WorkORGPos_Z", 0);
                            break;
                        case "CBeltPPU":
                            CBeltPPU = File_xml.GetInt32(node, "MachinePara", "CBeltPPU", 1);
                            break;
                        case "XAcc":
                            XAcc = File_xml.GetDouble(node, "MachinePara", "XAcc", 3000);
                            break;
                        case "YAcc":
                            YAcc = File_xml.GetDouble(node, "MachinePara", "YAcc", 3000);
                            break;
                        case "ZAcc":
                            ZAcc = File_xml.GetDouble(node, "MachinePara", "ZAcc", 3000);
                            break;
                        case "UAcc":
                            UAcc = File_xml.GetDouble(node, "MachinePara", "UAcc", 3000);
                            break;
                        case "GPAcc":
                            GPAcc = File_xml.GetDouble(node, "MachinePara", "GPAcc", 2000);
                            break;
                        case "GPAcc_Rotate":
                            GPAcc_Rotate = File_xml.GetDouble(node, "MachinePara", "GPAcc_Rotate", 4000);
                            break;
                        case "XSpeedLow":
                            XSpeedLow = File_xml.GetDouble(node, "MachinePara", "XSpeedLow", 0.5);
                            break;
                        case "YSpeedLow":
                            YSpeedLow = File_xml.GetDouble(node, "MachinePara", "YSpeedLow", 0.5);
                            break;
                        case "ZSpeedLow":
                            ZSpeedLow = File_xml.GetDouble(node, "MachinePara", "ZSpeedLow", 0.5);
                            break;
                        case "USpeedLow":
                            USpeedLow = File_xml.GetDouble(node, "MachinePara", "USpeedLow", 0.5);
                            break;
                        case "SplineSpeed_50":
                            SplineSpeed_50 = File_xml.GetDouble(node, "MachinePara", "SplineSpeed_50", 12);
                            break;
                        case "SplineSpeed_100":
                            SplineSpeed_100 = File_xml.GetDouble(node, "MachinePara", "SplineSpeed_100", 12);
                            break;
                        case "SplineSpeed_150":
                            SplineSpeed_150 = File_xml.GetDouble(node, "MachinePara", "SplineSpeed_150", 12);
                            break;
                        case "SplineSpeed_200":
                            SplineSpeed_200 = File_xml.GetDouble(node, "MachinePara", "SplineSpeed_200", 12);
                            break;
                        case "SplineSpeed_400":
                            SplineSpeed_400 = File_xml.GetDouble(node, "MachinePara", "SplineSpeed_400", 12);
                            break;
                        case "SplineSpeed_800":
                            SplineSpeed_800 = File_xml.GetDouble(node, "MachinePara", "SplineSpeed_800", 12);
                            break;
                        case "SplineSpeed_1000":
                            SplineSpeed_1000 = File_xml.GetDouble(node, "MachinePara", "SplineSpeed_1000", 12);
                            break;
                        // The int is cast to the enum without validation, as in the INI loaders.
                        case "IsCycle":
                            IsCycle = (SycleType)File_xml.GetInt32(node, "MachinePara", "IsCycle", 0);
                            break;
                        case "CutDataUnit":
                            CutDataUnit = (CutDataUnit_Enum)File_xml.GetInt32(node, "MachinePara", "CutDataUnit", 0);
                            break;
                        case "CadType":
                            CadType = (Enum_CadType)File_xml.GetInt32(node, "MachinePara", "CadType", 0);
                            break;
                        case "DisUnit_MainFormShow":
                            DisUnit_MainFormShow = (DisUnit_Enum)File_xml.GetInt32(node, "MachinePara", "DisUnit_MainFormShow", 0);
                            break;
                        case "ObligateDis_ChangeBed":
                            ObligateDis_ChangeBed = File_xml.GetDouble(node, "MachinePara", "ObligateDis_ChangeBed", 100);
                            break;
                        case "IsNeedPunchBefCut":
                            IsNeedPunchBefCut = File_xml.GetBool(node, "MachinePara", "IsNeedPunchBefCut", true);
                            break;
                       
                        case "DelayAftKnifeDown":
                            DelayAftKnifeDown = File_xml.GetInt32(node, "MachinePara", "DelayAftKnifeDown", 300);
                            break;
                        case "DelayAftKnifeUp":
                            DelayAftKnifeUp = File_xml.GetInt32(node, "MachinePara", "DelayAftKnifeUp", 300);
                            break;
                        case "VaccumCloseWaitTime_7Level":
                            VaccumCloseWaitTime_7Level = File_xml.GetInt32(node, "MachinePara", "VaccumCloseWaitTime_7Level", 30000);
                            break;
                        case "VaccumCloseWaitTime_DownTime":
                            VaccumCloseWaitTime_DownTime = File_xml.GetInt32(node, "MachinePara", "VaccumCloseWaitTime_DownTime", 2000);
                            break;
                        case "IsUseSweepCodeGun":
                            IsUseSweepCodeGun = File_xml.GetBool(node, "MachinePara", "IsUseSweepCodeGun", false);
                            break;

                        case "IsLine_MinDis":
                            IsLine_MinDis = File_xml.GetInt32(node, "MachinePara", "IsLine_MinDis", 1000);
                            break;
                        case "DecDis":
                            DecDis = File_xml.GetInt32(node, "MachinePara", "DecDis", 15);
                            break;
                        case "IsSmallLocus":
                            IsSmallLocus = File_xml.GetInt32(node, "MachinePara", "IsSmallLocus", 2000);
                            break;
                        case "DecDis_SpeedScale":
                            DecDis_SpeedScale = File_xml.GetInt32(node, "MachinePara", "DecDis_SpeedScale", 5);
                            break;
                        case "BesideDis_USpeedScale":
                            // The element name carries the Scale suffix, and the property it sets
                            // does not.
                            BesideDis_USpeed = File_xml.GetInt32(node, "MachinePara", "BesideDis_USpeedScale", 40);
                            break;
                        case "DecDis_DelayTime":
                            DecDis_DelayTime = File_xml.GetInt32(node, "MachinePara", "DecDis_DelayTime", 100);
                            break;

                        case "VaccumMaxPress_YaLiMax":
                            // This default of 100 differs from the 10 that the INI loaders use for
                            // the same key.
                            VaccumMaxPress_YaLiMax = File_xml.GetInt32(node, "MachinePara", "VaccumMaxPress_YaLiMax", 100);
                            break;
                        case "VaccumMaxFrequency":
                            VaccumMaxFrequency = File_xml.GetInt32(node, "MachinePara", "VaccumMaxFrequency", 10000);
                            break;
                        case "VaccumDiff":
                            VaccumDiff = File_xml.GetDouble(node, "MachinePara", "VaccumDiff", 1);
                            break;
                        case "VaccumPress_MaxPWhenMoveCBelt":
                            VaccumPress_MaxPWhenMoveCBelt = File_xml.GetInt32(node, "MachinePara", "VaccumPress_MaxPWhenMoveCBelt", 1);
                            break;
                        case "VaccumPress_ChangeTime":
                            VaccumPress_ChangeTime = File_xml.GetDouble(node, "MachinePara", "VaccumPress_ChangeTime", 1);
                            break;
                        case "VaccumChangeNum_Per_Period":
                            VaccumChangeNum_Per_Period = File_xml.GetInt32(node, "MachinePara", "VaccumChangeNum_Per_Period", 1);
                            break;
                        case "VaccumPress_PWhen5000":
                            VaccumPress_PWhen5000 = File_xml.GetDouble(node, "MachinePara", "VaccumPress_PWhen5000", 1);
                            break;
                        case "IsUsePressDI":
                            IsUsePressDI = File_xml.GetBool(node, "MachinePara", "IsUsePressDI", false);
                            break;

                        case "IsUseSplineCal":
                            IsUseSplineCal = File_xml.GetBool(node, "MachinePara", "IsUseSplineCal", false);
                            break;
                        case "SplineCalMaxDis":
                            SplineCalMaxDis = File_xml.GetDouble(node, "MachinePara", "SplineCalMaxDis", 0.2);
                            break;
                        case "SplineCalMaxAngle":
                            SplineCalMaxAngle = File_xml.GetDouble(node, "MachinePara", "SplineCalMaxAngle", 20);
                            break;
                        case "RemRepetLineMaxDis":
                            RemRepetLineMaxDis = File_xml.GetDouble(node, "MachinePara", "RemRepetLineMaxDis", 1);
                            break;
                        case "RemRepetLineMinLength":
                            RemRepetLineMinLength = File_xml.GetDouble(node, "MachinePara", "RemRepetLineMinLength", 100);
                            break;
                        case "IsUseRemRepetLine":
                            IsUseRemRepetLine = File_xml.GetBool(node, "MachinePara", "IsUseRemRepetLine", false);
                            break;

                        case "BZBC_Enable":
                            BZBC_Enable = File_xml.GetBool(node, "MachinePara", "BZBC_Enable", false);
                            break;
                        case "BZBC_MoNi":
                            BZBC_MoNi = File_xml.GetBool(node, "MachinePara", "BZBC_MoNi", false);
                            break;
                        // The cap comes from the cut and travel values already applied. The writer
                        // emits those elements earlier than the BZBC ones, so a file it produces
                        // supplies them first.
                        case "BZBC_MoveOffDis":
                            BZBC_MoveOffDis = File_xml.GetDouble(node, "MachinePara", "BZBC_MoveOffDis", 60);
                            break;
                        case "BZBC_MoveTriggerDis":
                            BZBC_MoveTriggerDis = File_xml.GetDouble(node, "MachinePara", "BZBC_MoveTriggerDis", 0);
                            break;
                        case "IsNeedWaitUSpeed":
                            IsNeedWaitUSpeed = File_xml.GetBool(node, "MachinePara", "IsNeedWaitUSpeed", false);
                            break;
                        case "IsUseDuiGe":
                            IsUseDuiGe = File_xml.GetBool(node, "MachinePara", "IsUseDuiGe", false);
                            break;
                        case "BoLangWenCalMinAngle":
                            BoLangWenCalMinAngle = File_xml.GetDouble(node, "MachinePara", "BoLangWenCalMinAngle", 15);
                            break;
                        case "HistorySaveMonthNum":
                            HistorySaveMonthNum = File_xml.GetInt32(node, "MachinePara", "HistorySaveMonthNum", 12);
                            break;
                        case "X_Off_PianXin":
                            X_Off_PianXin = File_xml.GetDouble(node, "MachinePara", "X_Off_PianXin", 0);
                            break;
                        case "Y_Off_PianXin":
                            Y_Off_PianXin =  File_xml.GetDouble(node, "MachinePara", "Y_Off_PianXin", 0);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 写入配置文件默认位置
        /// </summary>
        public static void WriteFile_xml()
        {
            // Prepares the default XML file and then rewrites it completely through writefile_xml.
            CreatPath_xml();
            writefile_xml(Path_xml);
        }
        /// <summary>
        /// 写入配置文件到指定位置
        /// </summary>
        /// <param name="path"></param>
        public static void WriteFile_xml(string path)
        {
            // CreatPath_xml touches only the default XML path. The writer below creates or
            // replaces the file at path itself.
            CreatPath_xml();
            writefile_xml(path);
        }

        /// <summary>
        /// 写入系统文件
        /// </summary>
        private static void writefile_xml(string path)
        {
            // XmlTextWriter creates the file, replacing any existing one, and writes UTF-8. The
            // INI path uses Encoding.Default instead.
            System.Xml.XmlTextWriter xtw = new System.Xml.XmlTextWriter(path, System.Text.Encoding.UTF8);
            xtw.Formatting = System.Xml.Formatting.Indented;
            // Everything is written under a single MachinePara root, which is the element
            // readfile_xml looks for. The child element names are the same keys the loader
            // switches on.
            xtw.WriteStartElement("MachinePara");
            File_xml.WriteValue(xtw,"MachinePara", "RealCutSpeed", realCutSpeed);
            File_xml.WriteValue(xtw,"MachinePara", "KnifeWidthNoUseAft", knifeWidthNoUseAft);
            File_xml.WriteValue(xtw,"MachinePara", "KnifeWidthNoUseBef", knifeWidthNoUseBef);
            File_xml.WriteValue(xtw,"MachinePara", "MoveMinX", moveMinX);
            File_xml.WriteValue(xtw,"MachinePara", "MoveMaxX", moveMaxX);
            File_xml.WriteValue(xtw,"MachinePara", "MoveMinY", moveMinY);
            File_xml.WriteValue(xtw,"MachinePara", "MoveMaxY", moveMaxY);
            File_xml.WriteValue(xtw,"MachinePara", "TooSmallLine", tooSmallLine);
            File_xml.WriteValue(xtw,"MachinePara", "CutMinX", cutMinX);
            File_xml.WriteValue(xtw,"MachinePara", "CutMaxX", cutMaxX);
            File_xml.WriteValue(xtw,"MachinePara", "CutMinY", cutMinY);
            File_xml.WriteValue(xtw,"MachinePara", "CutMaxY", cutMaxY);
            File_xml.WriteValue(xtw,"MachinePara", "ChecksPikesMax_Dis", checksPikesMax_Dis);
            File_xml.WriteValue(xtw,"MachinePara", "ZAngleOfGrind", zAngleOfGrind);
            File_xml.WriteValue(xtw,"MachinePara", "ZAngleOfGrind_DieLun", zAngleOfGrind_DieLun);
            File_xml.WriteValue(xtw,"MachinePara", "ZSpeedOfGrind_GeBo", ZSpeedOfGrind_GeBo);
            File_xml.WriteValue(xtw,"MachinePara", "ZAngleOfGrind_GeBo", ZAngleOfGrind_GeBo);
            File_xml.WriteValue(xtw,"MachinePara", "ZAccOfGrind_GeBo", ZAccOfGrind_GeBo);
            File_xml.WriteValue(xtw,"MachinePara", "ZAngleOfCoolKnife", zAngleOfCoolKnife);
            File_xml.WriteValue(xtw,"MachinePara", "OneBeltLen", oneBeltLen);
            File_xml.WriteValue(xtw,"MachinePara", "DuiGeShow_ZoomScale", duiGeShow_ZoomScale);
            File_xml.WriteValue(xtw,"MachinePara", "RotateGuoQie", rotateGuoQie);

            File_xml.WriteValue(xtw,"MachinePara", "MAKERPilotLampPosX", makerPilotLampPosX);
            File_xml.WriteValue(xtw,"MachinePara", "MAKERPilotLampPosY", makerPilotLampPosY);
            File_xml.WriteValue(xtw,"MachinePara", "PolePosX", polePosX);
            File_xml.WriteValue(xtw,"MachinePara", "PolePosY", polePosY);
            File_xml.WriteValue(xtw,"MachinePara", "MacMaxSpeed", macMaxSpeed);
            File_xml.WriteValue(xtw,"MachinePara", "KRN_Max", krn_Max);
            File_xml.WriteValue(xtw,"MachinePara", "CutMoveMaxSpeed", cutMoveMaxSpeed);
            File_xml.WriteValue(xtw,"MachinePara", "HomeSpeedHigh", homeSpeedHigh);
            File_xml.WriteValue(xtw,"MachinePara", "HomeSpeedLow", homeSpeedLow);
            File_xml.WriteValue(xtw,"MachinePara", "BrushMoveSpeedHigh", brushMoveSpeedHigh);
            File_xml.WriteValue(xtw,"MachinePara", "BrushMoveSpeedLow", brushMoveSpeedLow);
            File_xml.WriteValue(xtw,"MachinePara", "SizeBtnMoveDis", sizeBtnMoveDis);
            File_xml.WriteValue(xtw,"MachinePara", "CutPlasticStartPos", cutPlasticStartPos);
            File_xml.WriteValue(xtw,"MachinePara", "CutPlasticEndPos", cutPlasticEndPos);
            File_xml.WriteValue(xtw,"MachinePara", "WorkORGPos_Z", workORGPos_Z);
            File_xml.WriteValue(xtw,"MachinePara", "CBeltPPU", cBeltPPU);
            File_xml.WriteValue(xtw,"MachinePara", "XAcc", xacc);
            File_xml.WriteValue(xtw,"MachinePara", "YAcc", yacc);
            File_xml.WriteValue(xtw,"MachinePara", "ZAcc", zacc);
            File_xml.WriteValue(xtw,"MachinePara", "UAcc", uacc);
            File_xml.WriteValue(xtw,"MachinePara", "GPAcc", gpacc);
            File_xml.WriteValue(xtw,"MachinePara", "GPAcc_Rotate", gpacc_Rotate);
            File_xml.WriteValue(xtw,"MachinePara", "XSpeedLow", xSpeedLow);
            File_xml.WriteValue(xtw,"MachinePara", "YSpeedLow", ySpeedLow);
            File_xml.WriteValue(xtw,"MachinePara", "ZSpeedLow", zSpeedLow);
            File_xml.WriteValue(xtw,"MachinePara", "USpeedLow", uSpeedLow);
            File_xml.WriteValue(xtw,"MachinePara", "SplineSpeed_50", splineSpeed_50);
            File_xml.WriteValue(xtw,"MachinePara", "SplineSpeed_100", splineSpeed_100);
            File_xml.WriteValue(xtw,"MachinePara", "SplineSpeed_150", splineSpeed_150);
            File_xml.WriteValue(xtw,"MachinePara", "SplineSpeed_200", splineSpeed_200);
            File_xml.WriteValue(xtw,"MachinePara", "SplineSpeed_400", splineSpeed_400);
            File_xml.WriteValue(xtw,"MachinePara", "SplineSpeed_800", splineSpeed_800);
            File_xml.WriteValue(xtw,"MachinePara", "SplineSpeed_1000", splineSpeed_1000);
            File_xml.WriteValue(xtw,"MachinePara", "IsCycle", (int)isCycle);
            File_xml.WriteValue(xtw,"MachinePara", "CutDataUnit", (int)cutDataUnit);
            File_xml.WriteValue(xtw,"MachinePara", "CadType", (int)cadType);
            File_xml.WriteValue(xtw,"MachinePara", "DisUnit_MainFormShow", (int)disUnit_MainFormShow);
            File_xml.WriteValue(xtw,"MachinePara", "ObligateDis_ChangeBed", obligateDis_ChangeBed);
            File_xml.WriteValue(xtw,"MachinePara", "IsNeedPunchBefCut", isNeedPunchBefCut);

            File_xml.WriteValue(xtw, "MachinePara", "DelayAftKnifeDown", delayAftKnifeDown);
            File_xml.WriteValue(xtw, "MachinePara", "DelayAftKnifeUp", delayAftKnifeUp);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumCloseWaitTime_7Level", vaccumCloseWaitTime_7Level);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumCloseWaitTime_DownTime", vaccumCloseWaitTime_DownTime);
            File_xml.WriteValue(xtw, "MachinePara", "IsUseSweepCodeGun", isUseSweepCodeGun);

            File_xml.WriteValue(xtw, "MachinePara", "IsLine_MinDis", isLine_MinDis);
            File_xml.WriteValue(xtw, "MachinePara", "DecDis", decDis);
            File_xml.WriteValue(xtw, "MachinePara", "IsSmallLocus", isSmallLocus);
            File_xml.WriteValue(xtw, "MachinePara", "DecDis_SpeedScale", decDis_SpeedScale);
            File_xml.WriteValue(xtw, "MachinePara", "BesideDis_USpeedScale", besideDis_USpeedScale);
            File_xml.WriteValue(xtw, "MachinePara", "DecDis_DelayTime", decDis_DelayTime);

            File_xml.WriteValue(xtw, "MachinePara", "VaccumMaxPress_YaLiMax", VaccumMaxPress_YaLiMax);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumMaxFrequency", vaccumMaxFrequency);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumDiff", vaccumDiff);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumPress_MaxPWhenMoveCBelt", vaccumPress_MaxPWhenMoveCBelt);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumPress_ChangeTime", vaccumPress_ChangeTime);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumChangeNum_Per_Period", vaccumChangeNum_Per_Period);
            File_xml.WriteValue(xtw, "MachinePara", "VaccumPress_PWhen5000", vaccumPress_PWhen5000);
            File_xml.WriteValue(xtw, "MachinePara", "IsUsePressDI", isUsePressDI);

            File_xml.WriteValue(xtw, "MachinePara", "IsUseSplineCal", isUseSplineCal);
            File_xml.WriteValue(xtw, "MachinePara", "SplineCalMaxDis", splineCalMaxDis);
            File_xml.WriteValue(xtw, "MachinePara", "SplineCalMaxAngle", splineCalMaxAngle);
            File_xml.WriteValue(xtw, "MachinePara", "RemRepetLineMaxDis", remRepetLineMaxDis);
            // The BZBC values are written between the spline and duplicate-line entries. The
            // reader matches by name, so only the order among dependent entries affects the
            // result.
            File_xml.WriteValue(xtw, "MachinePara", "BZBC_Enable", bzbc_Enable);
            File_xml.WriteValue(xtw, "MachinePara", "BZBC_MoNi", bzbc_MoNi);
            File_xml.WriteValue(xtw, "MachinePara", "BZBC_MoveOffDis", bzbc_MoveOffDis);
            File_xml.WriteValue(xtw, "MachinePara", "BZBC_MoveTriggerDis", bzbc_MoveTriggerDis);
            File_xml.WriteValue(xtw, "MachinePara", "RemRepetLineMinLength", remRepetLineMinLength);
            File_xml.WriteValue(xtw, "MachinePara", "IsUseRemRepetLine", isUseRemRepetLine);

            File_xml.WriteValue(xtw, "MachinePara", "IsNeedWaitUSpeed", isneedwaituspeed);
            File_xml.WriteValue(xtw, "MachinePara", "IsUseDuiGe", isUseDuiGe);
            File_xml.WriteValue(xtw, "MachinePara", "BoLangWenCalMinAngle", boLangWenCalMinAngle);

            File_xml.WriteValue(xtw, "MachinePara", "HistorySaveMonthNum", historySaveMonthNum);

            File_xml.WriteValue(xtw, "MachinePara", "X_Off_PianXin", x_Off_PianXin);
            File_xml.WriteValue(xtw, "MachinePara", "Y_Off_PianXin", y_Off_PianXin);

            // Closing the root element completes the document. Flush and Close then push the
            // buffered text out and release the file handle.
            xtw.WriteEndElement();
            xtw.Flush();
            xtw.Close();
        }

        #endregion
    }
}
