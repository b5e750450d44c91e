/*
 * Holds one product's licensing state as public fields: registry identifiers, the authentication
 * flag and random code, the authentication count, the lock time, the trial limit and elapsed trial
 * time, and the current version. Most values are paired with a string identifier, and some also
 * have a short communication tag. The constructor copies its arguments into these fields and
 * resets isOldRenZheng, while the fields it does not take keep their initializers.
 */
using System;

namespace CutControl
{
    public class LicRenZheng
    {
        public string Lic_注册表标识 = "base";//注册表
        public bool Lic_是否已认证 = false;//认证标识
        public string Lic_产品标识码 = "base";//产品标识码
        public string Lic_认证随机码标识 = "baseSJM";//认证随机码
        public int Lic_认证随机码 = 10101211;
        public int Lic_认证次数 = 0;//认证次数
        public string Lic_认证次数标识 = "";//认证次数
        public string Lic_认证次数通信标识 = "a";//通信
        public int Lic_锁定时间 = 0;//锁定时间
        private int testV_最大试用时间 = 43200;//试用时间
        public bool isOldRenZheng = false;
        public int TestV_最大试用时间
        {
            get
            {
                return testV_最大试用时间;
            }
            set
            {
                // Clamps the limit to the range 1 to 43200: setting 50000 stores 43200, and
                // setting 0 or a negative number stores 1.
                if (value > 43200) testV_最大试用时间 = 43200;
                else if (value < 1) testV_最大试用时间 = 1;
                else testV_最大试用时间 = value;
            }
        }
        public string TestV_最大试用时间标识 = "";
        public string TestV_最大试用时间通信标识 = "b";
        public int TestV_已经试用的时间 = 0;//试用时间计数
        public string TestV_已经试用的时间标识 = "";
        public string TestV_已经试用的时间通信标识 = "c";
        public Version_BiaoShi_Enum Version_当前版本 = Version_BiaoShi_Enum.Test;
        public string Version_当前版本标识 = "";
        public string Version_当前版本通信标识 = "d";
        public int TestV_当前试用的时间计数 = 0;
        public long RunedTime = 0L;
        public DateTime RunedTime_Startdate = default(DateTime);
        public LicRenZheng(string 注册表标识,//0
            bool 是否已认证,//1
            string 产品标识码,//2
            int 认证随机码,//3
            string 认证随机码标识,//4
            int 认证次数,//5
            string 认证次数标识,//6
            int 锁定时间,//9
            string 锁定时间标识,//10
            int 最大试用时间,//13
            string 最大试用时间标识,//14
            int 已经试用的时间,//17
            string 已经试用的时间标识,//18
            Version_BiaoShi_Enum V_BiaoShi,//19
                 string V_BiaoShi标识//20
                              )
        {
            Lic_注册表标识 = 注册表标识;//0
            Lic_是否已认证 = 是否已认证;//1
            Lic_产品标识码 = 产品标识码;//2
            Lic_认证随机码标识 = 认证随机码标识;//3
            Lic_认证随机码 = 认证随机码;//4
            Lic_认证次数 = 认证次数;//5
            Lic_认证次数标识 = 认证次数标识;//6
            Lic_锁定时间 = 锁定时间;//9
            // Assigns through the property rather than the backing field, so an out-of-range trial
            // limit passed to the constructor is clamped instead of being stored as given.
            TestV_最大试用时间 = 最大试用时间;//13 TestV_最大试用时间
            TestV_最大试用时间标识 = 最大试用时间标识;//14
            TestV_已经试用的时间 = 已经试用的时间;//17
            TestV_已经试用的时间标识 = 已经试用的时间标识;//18
            Version_当前版本 = V_BiaoShi;//19
            Version_当前版本标识 = V_BiaoShi标识;//20
            isOldRenZheng = false;
        }
    }
}
