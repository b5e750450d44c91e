namespace CutControl
{
    /// <summary>
    /// 皮带控制
    /// </summary>
    public class CBelt
    {
        /// <summary>
        /// The singleton is created lazily without locking, so concurrent first calls can create
        /// two instances. The motion methods are static and do not use it.
        /// </summary>
        private static CBelt _instance;
        public static CBelt GetInstance()
        {
            if (_instance == null)
                _instance = new CBelt();
            return _instance;
        }
        /// <summary>
        /// 皮带复位
        /// </summary>
        /// <returns></returns>
        public static bool Home()
        {
            // Every operation here reports success without driving any output.
            return true;
        }

        /// <summary>
        /// 正向运动
        /// </summary>
        /// <returns></returns>
        public static bool Move_CW()
        {

            return true;
        }

        /// <summary>
        /// 反向运动
        /// </summary>
        /// <returns></returns>
        public static bool Move_CCW()
        {
            return true;
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <returns></returns>
        public static bool Stop()
        {
            return true;

        }

        /// <summary>
        /// 生成一次脉冲量
        /// </summary>
        /// <returns></returns>
        public static  bool Size()
        {
            return true;
        }
    }
}
