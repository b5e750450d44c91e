namespace CutControl
{
    /// <summary>
    /// 从YP传到PC的数据
    /// </summary>
    public class YPtoPC
    {
        /// <summary>
        /// These are public fields, not properties, so nothing is notified when a value changes. A
        /// reader sees only the value the last writer stored. Every bool starts as false until it
        /// is written.
        /// </summary>
        public bool XPptpBtn;                   // X+点动按鈕
        public bool XNptpBtn;                   // X- 点动按鈕
        public bool YPptpBtn;                   // Y+ 点动按鈕
        public bool YNptpBtn;                   // Y- 点动按鈕
        public bool StartBtn;                   // 启动按钮
        public bool CancelBtn;                  // 取消按钮
        public bool VaccumBtn;                  // 负压按钮
        public bool MacORG_Btn;                 // 裁刀定位按鈕
        public bool CBeltORG_Btn;               // 胶带轮定位按鈕
        public bool LastCutOrg_Btn;             // 最后一刀定位按钮
        public bool AlarmReset_Btn;             // 告警复位按鈕
        public bool MacORGOnly_Btn;             // 裁刀倒退一个脉冲按钮
        public bool Code_CutPlastic;            // 送料刀輪切膜
        public bool Code_IntakeValve;           // 進氣閥
        public bool Code_GrindingwheelMove;     // 砂輪移動
        public bool Code_Pubch;                 // 壓穿
        public bool Code_UAxis;                 // 回轉軸
        public bool Code_ZAxis_MoveP_Low;       // Z 軸 --> L
        public bool Code_ZAxis_MoveP_High;        // Z 軸 --> H
        public bool Code_Grind;                 // 磨削
        public bool Code_Knife;                 // 刀輪
        public bool Code_Platen;                // 壓板
        public bool CBeltCW;                    // 放料皮帶CW
        public bool CBeltCCW;                   // 放料皮帶CCW
        public bool CBeltStop;                  // 放料皮帶Stop

        public bool LockPlaten;                 // 压膜锁气缸
        public bool PunchMotor;                 // 压穿电机
        public bool PunchCylinder;                 // 压穿气缸
        public bool GrindCylinder;              // 砂轮气缸
        public bool High_Low_Change;            // 转速切换       
        
    }

    /// <summary>
    /// 从PC发送信号到YP
    /// </summary>
    public class PCtoYP
    {
        public bool StartBtn_Lamp;              // 启动按钮灯
        public bool CancelBtn_Lamp;             // 取消按钮灯
        public bool VaccumBtn_Lamp;             // 负压按钮灯
        public bool MacORG_Ready_Lamp;          // 裁刀原位就绪灯
        public bool CBeltCW_LowBtn_Lamp;        // 放料皮带CW低速指示灯
        public bool CBeltCCW_LowBtn_Lamp;       // 放料皮带CCW低速指示灯
        public bool CBeltCW_FastBtn_Lamp;       // 放料皮带CW高速指示灯
        public bool CBeltCCW_FastBtn_Lamp;      // 放料皮带CCW高速指示灯
        public bool JogSpeedChange_Lamp;        // 变速指示灯
        public bool CBelt_IsCanRun;             // 放料皮带下压指示灯
        public bool CommunicationTest_Lamp;     // 通信测试灯
        public float UAxis_Speed;               // 回转轴点动速度
        /// <summary>
        /// SysState, ErrorMsg and WarndMsg are plain integer codes. Each defaults to 0, and nothing
        /// in this class checks their range.
        /// </summary>
        public int SysState;      // 系统轮训状态 整数
        public int ErrorMsg;      // 系统状态检查状态 整数
        public int WarndMsg;              // 系统检查警告信息 整数
        public bool VaccumIsRun;              // 负压机运行状态 bool
    }

    /// <summary>
    /// 从负压机中返回到YP的数据
    /// </summary>
    public class YPtoPC_Vaccum
    {
        /// <summary>
        /// Every field defaults to false or 0. An instance that has not been filled in looks like
        /// an idle vacuum unit with no fault.
        /// </summary>
        public int GetFrequency;//获取负压机的实时电流
        public bool IsFault;//是否有故障
        public bool IsRunning;//是否运行
        public int AlarmMsg;//报警
    }

    /// <summary>
    /// 从PC写到负压机中
    /// </summary>
    public class PCtoYP_Vaccum
    {
        /// <summary>
        /// StartVaccum and StopVaccum are separate flags. Nothing here stops both being true at
        /// once. Both start as false, so a fresh instance asks for neither start nor stop.
        /// </summary>
        public bool StartVaccum;
        public bool StopVaccum;
        /// <summary>
        /// A new instance holds 0 until it is assigned. Because of that, a zero frequency cannot be
        /// told apart from an unset one.
        /// </summary>
        public int SetFrequency;
    }

}
