namespace CutControl
{
    using System;

    partial class TCPModbus_Vaccum
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            adtoCommon.Property.TcpServerSetting tcpServerSetting1 = new adtoCommon.Property.TcpServerSetting();
            AdToModbus.SynchronizeSetting synchronizeSetting1 = new AdToModbus.SynchronizeSetting();
            this.adtoTcpModbus1 = new AdToModbus.Controls.adtoTcpModbus(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.adtoTcpModbus1)).BeginInit();
            this.SuspendLayout();
            // 
            // adtoTcpModbus1
            // 
            this.adtoTcpModbus1.MaxClientIdleTime = ((uint)(30u));
            tcpServerSetting1.ServerIPAddress = "192.168.1.105";
            tcpServerSetting1.ServerPort = 502;
            this.adtoTcpModbus1.ModbusTcpServerSetting = tcpServerSetting1;
            this.adtoTcpModbus1.ShowBoxOnError = true;
            synchronizeSetting1.AutoSynChronize = true;
            synchronizeSetting1.AutoSynChronizeInterval = ((uint)(10u));
            synchronizeSetting1.ManualSynChronize = false;
            this.adtoTcpModbus1.SynchronizeSetting = synchronizeSetting1;
            this.adtoTcpModbus1.DataUsers.Add("YPtoPC_Data", new AdToModbus.DataUser.adtoClassDataUser("YPtoPC_Data", this, typeof(CutControl.YPtoPC_Vaccum)));
            this.adtoTcpModbus1.DataUsers.Add("adtoTcpModbus1", new AdToModbus.DataUser.adtoClassDataUser("adtoTcpModbus1", this, typeof(AdToModbus.Controls.adtoTcpModbus)));
            this.adtoTcpModbus1.DataUsers.Add("CtrlCenter", new AdToModbus.DataUser.adtoClassDataUser("CtrlCenter", this, typeof(CutControl.CutCtrl)));
            this.adtoTcpModbus1.DataUsers.Add("PCtoYP_Data", new AdToModbus.DataUser.adtoClassDataUser("PCtoYP_Data", this, typeof(CutControl.PCtoYP_Vaccum)));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.GetFrequency", new AdToModbus.adtoMetaData(((uint)(40001u)), "ModbusServer", "YPtoPC_Data", "GetFrequency", ((AdToModbus.EMetaDataType)(2)), typeof(System.Int32), "0", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.IsRunning", new AdToModbus.adtoMetaData(((uint)(2u)), "ModbusServer", "YPtoPC_Data", "IsRunning", ((AdToModbus.EMetaDataType)(2)), typeof(System.Boolean), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.StartVaccum", new AdToModbus.adtoMetaData(((uint)(3u)), "ModbusServer", "PCtoYP_Data", "StartVaccum", ((AdToModbus.EMetaDataType)(2)), typeof(System.Boolean), "False", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.SetFrequency", new AdToModbus.adtoMetaData(((uint)(40005u)), "ModbusServer", "PCtoYP_Data", "SetFrequency", ((AdToModbus.EMetaDataType)(2)), typeof(System.Int32), "0", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.IsFault", new AdToModbus.adtoMetaData(((uint)(1u)), "ModbusServer", "YPtoPC_Data", "IsFault", ((AdToModbus.EMetaDataType)(2)), typeof(System.Boolean), "False", ""));
            this.adtoTcpModbus1.Datas.Add("YPtoPC_Data.AlarmMsg", new AdToModbus.adtoMetaData(((uint)(40003u)), "ModbusServer", "YPtoPC_Data", "AlarmMsg", ((AdToModbus.EMetaDataType)(2)), typeof(System.Int32), "0", ""));
            this.adtoTcpModbus1.Datas.Add("PCtoYP_Data.StopVaccum", new AdToModbus.adtoMetaData(((uint)(4u)), "ModbusServer", "PCtoYP_Data", "StopVaccum", ((AdToModbus.EMetaDataType)(2)), typeof(System.Boolean), "False", ""));
            this.adtoTcpModbus1.Init();
            // 
            // TCPModbus_Vaccum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "TCPModbus_Vaccum";
            this.Text = "TCPModbus_Vaccum";
            ((System.ComponentModel.ISupportInitialize)(this.adtoTcpModbus1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private AdToModbus.Controls.adtoTcpModbus adtoTcpModbus1;
    }
}
