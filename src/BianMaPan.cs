/*
 * Named integer codes 0 through 7, then 9, kept as mutable public static fields rather than
 * constants.
 */
namespace CutControl
{
    public class BianMaPan
    {
        //正式编码盘
        public static int QieDuanBoMo = 0;
        public static int JinFengHePaiFeng = 1;
        public static int MoDaoShi = 2;
        public static int DaKongYiCi = 3;
        public static int DaoZhuanShuCeShi = 4;
        public static int ZAxisMove = 5;
        public static int MoDaoYiCi = 6;
        public static int DaoJu_UpDown = 7;
        public static int YaPan = 9;
    }
}
