/*
 * Answers input-status queries by channel number. Each handled channel reads one boolean: the
 * static HardWareSet input Value for channels 1 to 6 and 8, or CutCtrl.isUMoveNomal for channel 7.
 * It returns DIResult.DI_OK when that boolean is true and DIResult.DI_ERROR when it is false. The
 * class holds no state.
 */
namespace CutControl
{
    class DICallBack
    {
        public DICallBack()
        {
        }
        /// <summary>
        /// Channel numbers outside 1 to 8 have no case and fall through to the final DI_ERROR,
        /// which is the same result as a sensor reading false.
        /// </summary>
        public uint callback(uint uDiCh)
        {
            switch (uDiCh)
            {
                case 1:
                    {
                        if (HardWareSet.DI_Head_Knife_DownPos.Value) return (int)DIResult.DI_OK;
                        else return (int)DIResult.DI_ERROR;
                    }
                case 2:
                    {
                        if (HardWareSet.DI_Head_Knife_UPPos.Value) return (int)DIResult.DI_OK;
                        else return (int)DIResult.DI_ERROR;
                    }
                case 3:
                    {
                        if (HardWareSet.DI_Head_PuncheHole_DownPos.Value) return (int)DIResult.DI_OK;
                        else return (int)DIResult.DI_ERROR;
                    }
                case 4:
                    {
                        if (HardWareSet.DI_Head_PuncheHole_UPPos.Value) return (int)DIResult.DI_OK;
                        else return (int)DIResult.DI_ERROR;
                    }
                #region 磨刀电机、冷却刀
                case 5:
                    {
                        if (HardWareSet.DI_Head_GrindingwheelBackPos.Value) return (int)DIResult.DI_OK;
                        else return (int)DIResult.DI_ERROR;
                    }
                case 8:
                    {
                        if (HardWareSet.DI_Head_CoolKnifeBackPos.Value) return (int)DIResult.DI_OK;
                        else return (int)DIResult.DI_ERROR;
                    }
                #endregion
                #region 压布
                case 6:
                    {
                        if (HardWareSet.DI_Head_ClothPress_UPPos.Value) return (int)DIResult.DI_OK;
                        else return (int)DIResult.DI_ERROR;
                    }
                #endregion
                #region 正弦/转台电机
                case 7:
                    {
                        // Channel 7 checks a CutCtrl flag for the U motion rather than a physical
                        // input.
                        if(CutCtrl.isUMoveNomal) return (int)DIResult.DI_OK;
                        return (int)DIResult.DI_ERROR;
                    }
                #endregion
            }
            return (uint)DIResult.DI_ERROR;
        }
    }
}
