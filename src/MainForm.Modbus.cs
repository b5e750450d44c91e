/*
 * Adds the two Modbus test buttons, each handing straight to a Ctrl method that shows a data
 * sheet.
 */
namespace CutControl
{
    public partial class MainForm
    {
        /// <summary>
        /// 触摸屏数据表（FactoryPara 的 TouchScreenExit 打开时才有）与真空泵 Modbus 数据表。
        /// </summary>
        partial void InitModbusParts()
        {
            AddButton(Language.MF_btn_TouchScreen_ModbusTest, (s, e) => Ctrl.Modbus_ShowDataSheet());
            AddButton(Language.MF_btn_Vaccum_ModbusTest, (s, e) => Ctrl.Modbus_ShowDataSheet_Vaccum());
        }
    }
}
