/*
 * Hooks the machine's digital-input change events to this form's handlers, gives each listed input
 * and output point a display name from Language, and exposes thin per-axis wrappers over the
 * motion-card AX_ helpers. IOEvent and LoadIOLang are separate setup passes over singleton DI_/DO_
 * objects reached through their Instance property. The axis members map letters to card axis
 * numbers (X=1, Y=2, Z=3, U=4, A=5, B=6, C=7, D=8), and the C belt encoder uses 9, so changing a
 * mapping means editing every wrapper for that letter. The static position reader and GP_GetVel
 * choose their vendor API by Global.CurCard. On a nonzero return code they store the code, a tag
 * and a timestamp in Global.GuGaoApiErrorRtn and return 0.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;

namespace CutControl
{
    public partial class HardWareSet : Form
    {
        #region ==========IO监视===============

        /// <summary>
        /// Subscribes this form's handlers to the DIChange event of each input singleton, grouped
        /// by machine area. After it runs, a change on any of these inputs calls the matching
        /// handler. Inputs that get a name in LoadIOLang but are not listed here, such as the
        /// knife-head sensors, raise no handler on this form. All of these handlers are instance
        /// methods, so the singletons hold a reference to this form for as long as the
        /// subscriptions last.
        /// </summary>
        private void IOEvent()
        {
            #region ----------Y移动平台---------

            // Y platform panel inputs: the start and cut-start buttons, the four jog directions,
            // and the hand, transform, cancel and PreventImpact inputs, each bound to its own
            // handler.
            DI_YPlatform_StartBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_StartBtn_DIChange);

            DI_YPlatform_CutSet.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_CutSet_DIChange);

            DI_YPlatform_YPDirectionBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_YPDirectionBtn_DIChange);

            DI_YPlatform_YNDirectionBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_YNirectionBtn_DIChange);

            DI_YPlatform_XPDirectionBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_XPDirectionBtn_DIChange);

            DI_YPlatform_XNDirectionBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_XNDirectionBtn_DIChange);

            DI_YPlatform_HandBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_HandBtn_DIChange);

            DI_YPlatform_TransformBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_TransformBtn_DIChange);

            DI_YPlatform_PreventImpactBtn_2.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_TransformBtn_2_DIChange);

            DI_YPlatform_CancelBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_CancelBtn_DIChange);
            
            DI_YPlatform_PreventImpactBtn.Instance.DIChange += new DIChangeEventHander(DI_YPlatform_PreventImpactBtn_DIChange);

            #endregion

            #region ----------C带平台-------------
            
            // C belt inputs: the move, stop, origin and size buttons, the stop-position sensor,
            // and the slow and fast foot pedals, each bound to its own handler.
            DI_CBelt_MoveCWBtn.Instance.DIChange += new DIChangeEventHander(DI_CBelt_MoveCWBtn_DIChange);
            
            DI_CBelt_MoveCCWBtn.Instance.DIChange += new DIChangeEventHander(DI_CBelt_MoveCCWBtn_DIChange);
            
            DI_CBelt_MoveStopBtn.Instance.DIChange += new DIChangeEventHander(DI_CBelt_MoveStopBtn_DIChange);
            
            DI_CBelt_ORGBtn.Instance.DIChange += new DIChangeEventHander(DI_CBelt_ORGBtn_DIChange);
            
            DI_CBelt_StopPos.Instance.DIChange += new DIChangeEventHander(DI_CBelt_StopPos_DIChange);
            
            DI_CBelt_SizeBtn.Instance.DIChange += new DIChangeEventHander(DI_CBelt_SizeBtn_DIChange);
            
            DI_CBelt_FootBtnSlow.Instance.DIChange += new DIChangeEventHander(DI_CBelt_FootBtnSlow_DIChange);
            
            DI_CBelt_FootBtnFast.Instance.DIChange += new DIChangeEventHander(DI_CBelt_FootBtnFast_DIChange);

            #endregion

            #region ---------A轴进料皮带--------

            // Removes the A-axis feed belt handlers before they are added again further down. C#
            // delegate equality compares target and method, so a fresh delegate built from the
            // same handler removes an earlier subscription, and removing one that is absent does
            // nothing. Because of this pair, calling IOEvent more than once still leaves exactly
            // one subscription for each of these five feed-belt inputs.
            DI_FeedTable_MoveCW.Instance.DIChange -= new DIChangeEventHander(DI_FeedTable_MoveCW_DIChange);

            DI_FeedTable_MoveCCW.Instance.DIChange -= new DIChangeEventHander(DI_FeedTable_MoveCCW_DIChange);

            DI_FeedTable_Stop.Instance.DIChange -= new DIChangeEventHander(DI_FeedTable_Stop_DIChange);

            DI_FeedTable_FootBtnSlow.Instance.DIChange -= new DIChangeEventHander(DI_FeedTable_FootBtnSlow_DIChange);

            DI_FeedTable_FootBtnFast.Instance.DIChange -= new DIChangeEventHander(DI_FeedTable_FootBtnFast_DIChange);

            #endregion

            #region ----------B轴理料皮带-----------
            // B-axis tidy belt inputs: the CW, CCW and stop buttons, the slow and fast foot
            // pedals, and the Type2 LianDong and DanDong move buttons. These handlers are only
            // added, so each call to IOEvent adds one more subscription for each of them.
            DI_TidyTable_MoveCW.Instance.DIChange += new DIChangeEventHander(DI_TidyTable_MoveCW_DIChange);

            DI_TidyTable_MoveCCW.Instance.DIChange += new DIChangeEventHander(DI_TidyTable_MoveCCW_DIChange);

            DI_TidyTable_Stop.Instance.DIChange += new DIChangeEventHander(DI_TidyTable_Stop_DIChange);

            DI_TidyTable_FootBtnSlow.Instance.DIChange += new DIChangeEventHander(DI_TidyTable_FootBtnSlow_DIChange);

            DI_TidyTable_FootBtnFast.Instance.DIChange += new DIChangeEventHander(DI_TidyTable_FootBtnFast_DIChange);

            DI_TidyTableType2_LianDongMoveBtn.Instance.DIChange += new DIChangeEventHander(DI_TidyTableType2_LianDongMoveBtn_DIChange);

            DI_TidyTableType2_DanDongMoveBtn.Instance.DIChange += new DIChangeEventHander(DI_TidyTableType2_DanDongMoveBtn_DIChange);
            #endregion

            #region ---------A轴进料皮带--------

            // Adds back the five feed-belt handlers removed at the top of this method, leaving
            // each of them subscribed exactly once.
            DI_FeedTable_MoveCW.Instance.DIChange += new DIChangeEventHander(DI_FeedTable_MoveCW_DIChange);

            DI_FeedTable_MoveCCW.Instance.DIChange += new DIChangeEventHander(DI_FeedTable_MoveCCW_DIChange);

            DI_FeedTable_Stop.Instance.DIChange += new DIChangeEventHander(DI_FeedTable_Stop_DIChange);

            DI_FeedTable_FootBtnSlow.Instance.DIChange += new DIChangeEventHander(DI_FeedTable_FootBtnSlow_DIChange);

            DI_FeedTable_FootBtnFast.Instance.DIChange += new DIChangeEventHander(DI_FeedTable_FootBtnFast_DIChange);

            #endregion

            #region-------PC工控机上电

            // Power-on input of the industrial PC, bound to its handler.
            DI_PC_PowerON.Instance.DIChange += new DIChangeEventHander(DI_PC_PowerON_DIChange);

            #endregion

            #region---------真空区域---------

            // Vacuum-normal input, bound to its handler. DI_Vaccum_Fault gets a name in LoadIOLang
            // but has no handler here.
            DI_Vacuum_MoveNomal.Instance.DIChange += new DIChangeEventHander(DI_Vacuum_MoveNomal_DIChange);

            #endregion
        }
        #endregion

        #region-----------IO文本加载IO站号--------
        /// <summary>
        /// 加载IO文本和IO站号
        /// </summary>
        private void LoadIOLang()
        {
            #region---------------输入IO-------------

            #region--------刀头-------

            // Sets each point's Name from the same-named Language member, so the names show
            // whatever Language holds when LoadIOLang runs. The trailing X/Y codes record the
            // hardware address of each input (X) or output (Y) point. The assignments do not
            // depend on one another, so their order has no effect.
            DI_Head_Knife_UPPos.Instance.Name = Language.DI_Head_Knife_UPPos;                                        //X000.0     
            DI_Head_Knife_DownPos.Instance.Name = Language.DI_Head_Knife_DownPos;                                    //X000.1     
            DI_Head_PuncheHole_UPPos.Instance.Name = Language.DI_Head_PuncheHole_UPPos;                              //X000.2     
            DI_Head_PuncheHole_DownPos.Instance.Name = Language.DI_Head_PuncheHole_DownPos;                          //X000.3     
            DI_Head_GrindingwheelBackPos.Instance.Name = Language.DI_Head_GrindingwheelBackPos;                      //X000.5     
            DI_Head_CoolKnifeBackPos.Instance.Name = Language.DI_Head_CoolKnifeBackPos;                              //X000.6     
            DI_Head_ClothPress_UPPos.Instance.Name = Language.DI_Head_ClothPress_UPPos;                              //X000.7     
            DI_Head_PunchedPoleMotorFault.Instance.Name = Language.DI_Head_PunchedPoleMotorFault;//钻孔电机故障    //X000.A     
            DI_Head_GrindingwheelMotorFault.Instance.Name = Language.DI_Head_GrindingwheelMotorFault;//砂轮电机故障//X000.B     

            #endregion

            #region--------Y移动平台-----

            DI_YPlatform_StartBtn.Instance.Name = Language.DI_YPlatform_StartBtn;//启动按钮                        //X000.E     
            DI_YPlatform_CutSet.Instance.Name = Language.DI_YPlatform_CutSet;//裁剪启动                            //X000.F     

            DI_YPlatform_XPDirectionBtn.Instance.Name = Language.DI_YPlatform_XPDirectionBtn;//点动X+            //X001.0     
            DI_YPlatform_XNDirectionBtn.Instance.Name = Language.DI_YPlatform_XNDirectionBtn;//点动X-            //X001.1     
            DI_YPlatform_YPDirectionBtn.Instance.Name = Language.DI_YPlatform_YPDirectionBtn;//点动Y+            //X001.2     
            DI_YPlatform_YNDirectionBtn.Instance.Name = Language.DI_YPlatform_YNDirectionBtn;//点动Y-            //X001.3     
     
            // The four code-number inputs are named here, but IOEvent subscribes none of them to a
            // handler.
            DI_YPlatform_CodeNumFirBit.Instance.Name = Language.DI_YPlatform_CodeNumFirBit;//码数输入1            //X001.4     
            DI_YPlatform_CodeNumSecBit.Instance.Name = Language.DI_YPlatform_CodeNumSecBit;//码数输入2            //X001.5     
            DI_YPlatform_CodeNumThrBit.Instance.Name = Language.DI_YPlatform_CodeNumThrBit;//码数输入3            //X001.6     
            DI_YPlatform_CodeNumFourBit.Instance.Name = Language.DI_YPlatform_CodeNumFourBit;//码数输入4           //X001.7     
            DI_YPlatform_HandBtn.Instance.Name = Language.DI_YPlatform_HandBtn;//手动                                  //X001.8     
            DI_YPlatform_TransformBtn.Instance.Name = Language.DI_YPlatform_TransformBtn;//转移                        //X001.9     
            DI_YPlatform_CancelBtn.Instance.Name = Language.DI_YPlatform_CancelBtn;//取消                            //X001.A     
            DI_YPlatform_PreventImpactBtn.Instance.Name = Language.DI_YPlatform_PreventImpactBtn;//进料小车       //X001.B     
            DI_YPlatform_PreventImpactBtn_2.Instance.Name = Language.DI_YPlatform_PreventImpactBtn_2;//挡风门在上面  //X001.C     

            #endregion

            #region-------C带平台-------

            // The C belt names run through addresses X001.D to X0017 and include the C belt fault,
            // the vacuum fault and the vacuum-normal inputs.
            DI_CBelt_MoveCWBtn.Instance.Name = Language.DI_CBelt_MoveCWBtn;//MC带->        //X001.D            
            DI_CBelt_MoveCCWBtn.Instance.Name = Language.DI_CBelt_MoveCCWBtn;//MC带<-       //X001.E            
            DI_CBelt_MoveStopBtn.Instance.Name = Language.DI_CBelt_MoveStopBtn;//MC带停止      //X001.F            
            DI_CBelt_ORGBtn.Instance.Name = Language.DI_CBelt_ORGBtn;//MC带原点           //X0010            
            DI_CBelt_SizeBtn.Instance.Name = Language.DI_CBelt_SizeBtn;//MC带定位           //X0011            
            DI_CBelt_StopPos.Instance.Name = Language.DI_CBelt_StopPos;//MC带传感器          //X0012            
            DI_CBelt_FootBtnSlow.Instance.Name = Language.DI_CBelt_FootBtnSlow;//MC带脚踏低速  //X0013            
            DI_CBelt_FootBtnFast.Instance.Name = Language.DI_CBelt_FootBtnFast;//MC带脚踏高速  //X0014            
            DI_CBelt_Fault.Instance.Name = Language.DI_CBelt_Fault;//MC带故障           //X0015            
            DI_Vaccum_Fault.Instance.Name = Language.DI_Vaccum_Fault;//真空装置故障        //X0016            
            DI_Vacuum_MoveNomal.Instance.Name = Language.DI_Vacuum_MoveNomal; //真空装置正常  //X0017            


            #endregion

            #region----------B轴理料皮带--------

            // The SynMoveBtn inputs of the tidy belt and the feed belt get names, but IOEvent
            // subscribes neither of them.
            DI_TidyTable_SynMoveBtn.Instance.Name = Language.DI_TidyTable_SynMoveBtn;          //X0020
            DI_TidyTable_MoveCW.Instance.Name = Language.DI_TidyTable_MoveCW;                //X0021
            DI_TidyTable_MoveCCW.Instance.Name = Language.DI_TidyTable_MoveCCW;              //X0022           
            DI_TidyTable_Stop.Instance.Name = Language.DI_TidyTable_Stop;                      //X0023
            DI_TidyTable_FootBtnSlow.Instance.Name = Language.DI_TidyTable_FootBtnSlow;    //X0024
            DI_TidyTable_FootBtnFast.Instance.Name = Language.DI_TidyTable_FootBtnFast;    //X0025
            DI_TidyTable_Fault.Instance.Name = Language.DI_TidyTable_Fault;                     //X0026
            DI_TidyTableType2_LianDongMoveBtn.Instance.Name = Language.DI_TidyTableType2_LianDongMoveBtn;//X0027
            DI_TidyTableType2_DanDongMoveBtn.Instance.Name = Language.DI_TidyTableType2_DanDongMoveBtn;    //X0028


            #endregion

            #region--------A轴进料皮带--------

            DI_FeedTable_SynMoveBtn.Instance.Name = Language.DI_FeedTable_SynMoveBtn;            //X0030
            DI_FeedTable_MoveCW.Instance.Name = Language.DI_FeedTable_MoveCW;                //X0031  
            DI_FeedTable_MoveCCW.Instance.Name = Language.DI_FeedTable_MoveCCW;              //X0032             
            DI_FeedTable_Stop.Instance.Name = Language.DI_FeedTable_Stop;                      //X0033
            DI_FeedTable_FootBtnSlow.Instance.Name = Language.DI_FeedTable_FootBtnSlow;    //X0034
            DI_FeedTable_FootBtnFast.Instance.Name = Language.DI_FeedTable_FootBtnFast;    //X0035
            DI_FeedTable_Fault.Instance.Name = Language.DI_FeedTable_Fault;                     //X0037



            #endregion

            #region-------其他区域----------
            // The air-pressure-low input is named here, but IOEvent subscribes no handler to it.
            DI_Machine_AirPresureNotEnough.Instance.Name = Language.DI_Machine_AirPresureNotEnough;  //X0038 

            DI_PC_PowerON.Instance.Name = Language.DI_PC_PowerON;                                   //X0039     

            #endregion

            #endregion

            #region----------------------输出IO------------

            #region------刀头-------

            // The output section follows the same pattern as the inputs. Each DO_ singleton gets
            // its Name from Language, with the Y code beside it.
            DO_Head_Knife_Down.Instance.Name = Language.DO_Head_Knife_Down;            //Y000.0 
            DO_Head_PuncheHole_Down.Instance.Name = Language.DO_Head_PuncheHole_Down;        //Y000.1 
            DO_Head_PoleMotorMove.Instance.Name = Language.DO_Head_PoleMotorMove;           //Y000.2 
            DO_Head_Platen_Down.Instance.Name = Language.DO_Head_Platen_Down;           //Y000.3 
            DO_Head_Grind.Instance.Name = Language.DO_Head_Grind;           //Y000.4 
            DO_Head_GrindingwheelMove.Instance.Name = Language.DO_Head_GrindingwheelMove; //Y000.5 
            DO_Head_LockPlaten.Instance.Name = Language.DO_Head_LockPlaten;       //Y000.6 
            DO_Head_GrindingwheelMoveBack.Instance.Name = Language.DO_Head_GrindingwheelMoveBack;  //Y000.7 
            DO_Head_Grind_Lock.Instance.Name = Language.DO_Head_Grind_Lock; //Y000.8 

            #endregion

            #region-------Y移动平台--------

            DO_YPlatform_CutBtnLamp.Instance.Name = Language.DO_YPlatform_CutBtnLamp;               //Y000.A 
            DO_YPlatform_StartBtnLamp.Instance.Name = Language.DO_YPlatform_StartBtnLamp;           //Y000.B 
            DO_YPlatform_HighSpeedBtnLamp.Instance.Name = Language.DO_YPlatform_HighSpeedBtnLamp;   //Y000.C 
            DO_YPlatform_CancleBtnLamp.Instance.Name = Language.DO_YPlatform_CancleBtnLamp;         //Y000.D 

            #endregion

            #region--------C带平台--------
            DO_CBelt_OrgBtnLamp.Instance.Name = Language.DO_CBelt_OrgBtnLamp;                      //Y000.E 
            DO_CBelt_SizeBtnLamp.Instance.Name = Language.DO_CBelt_SizeBtnLamp;                    //Y000.F 
            DO_CBelt_MoveCWLamp.Instance.Name = Language.DO_CBelt_MoveCWLamp;                      //Y0010 
            DO_CBelt_MoveCCWLamp.Instance.Name = Language.DO_CBelt_MoveCCWLamp;                    //Y0011 
            DO_CBelt_StopBtnLamp.Instance.Name = Language.DO_CBelt_StopBtnLamp;                    //Y0012 
            DO_CBelt_MoveCW.Instance.Name = Language.DO_CBelt_MoveCW;                                            //Y0013 
            DO_CBelt_MoveCCW.Instance.Name = Language.DO_CBelt_MoveCCW;                                        //Y0014   
            DO_CBelt_MoveFast.Instance.Name = Language.DO_CBelt_MoveFast;                          //Y0015            
            DO_CBelt_UpPlasic.Instance.Name = Language.DO_CBelt_UpPlasic;                     //Y0016 

            #endregion

            #region-------B轴理料皮带--------
            DO_TidyTable_MoveCW.Instance.Name = Language.DO_TidyTable_MoveCW;                                //Y0020
            DO_TidyTable_MoveCCW.Instance.Name = Language.DO_TidyTable_MoveCCW;                                //Y0021
            DO_TidyTable_MoveFast.Instance.Name = Language.DO_TidyTable_MoveFast;                             //Y0022
            DO_TidyTable_MoveBackLamp.Instance.Name = Language.DO_TidyTable_MoveBackLamp;   //Y0023
            DO_TidyTable_MoveLamp.Instance.Name = Language.DO_TidyTable_MoveLamp;                 //Y0024
            DO_TidyTable_StopBtnLamp.Instance.Name = Language.DO_TidyTable_StopBtnLamp;//Y0025
            DO_TidyTableType2_LianDongBtnLamp.Instance.Name = Language.DO_TidyTableType2_LianDongBtnLamp;  //Y0026
            DO_TidyTableType2_DanDongBtnLamp.Instance.Name = Language.DO_TidyTableType2_DanDongBtnLamp;    //Y0027


            #endregion

            #region------A轴进料皮带-------
            DO_FeedTable_MoveCW.Instance.Name = Language.DO_FeedTable_MoveCW;                                //Y0028
            DO_FeedTable_MoveCCW.Instance.Name = Language.DO_FeedTable_MoveCCW;                                //Y0029
            DO_FeedTable_MoveFast.Instance.Name = Language.DO_FeedTable_MoveFast;                             //Y002A
            DO_FeedTable_MoveBackLamp.Instance.Name = Language.DO_FeedTable_MoveBackLamp;   //Y002B
            DO_FeedTable_MoveLamp.Instance.Name = Language.DO_FeedTable_MoveLamp;                 //Y002C
            DO_FeedTable_StopBtnLamp.Instance.Name = Language.DO_FeedTable_StopBtnLamp;//Y002D

            #endregion

            #region-----真空区域--------

            DO_Vacuum_IntakeValve.Instance.Name = Language.DO_Vacuum_IntakeValve;                          //Y002F
            DO_Vacuum_VacuumMove.Instance.Name = Language.DO_Vacuum_VacuumMove;//Y0040
            DO_Vacuum_VacuumPreSet.Instance.Name = Language.DO_Vacuum_VacuumPreSet;//Y0041
            DO_Vacuum_VacuumFirstBit.Instance.Name = Language.DO_Vacuum_VacuumFirstBit;//Y0042
            DO_Vacuum_VacuumSecBit.Instance.Name = Language.DO_Vacuum_VacuumSecBit;//Y0043
            DO_Vacuum_VacuumThirdBit.Instance.Name = Language.DO_Vacuum_VacuumThirdBit;//Y0044

            #endregion

            #region-------其他区域----------

            // The PC power-button lamp output is named here. Unlike the other points, it has no
            // address comment.
            DO_PC_PowerBtnLamp.Instance.Name = Language.DO_PC_PowerBtnLamp;

            #endregion


            #region-------其他区域----------

            DO_Other_Buzzer.Instance.Name = Language.DO_Other_Buzzer;                                            //Y0056  

            DO_CoolKnife_Forward.Instance.Name = Language.DO_CoolKnife_Forward;                                              //Y0057  
            DO_CoolKnife_Pen.Instance.Name = Language.DO_CoolKnife_Pen;                                            //Y0058  
            DO_Other_TricolouredLight_Red.Instance.Name = Language.DO_Other_TricolouredLight_Red;                //Y0059  
            DO_Other_TricolouredLight_Green.Instance.Name = Language.DO_Other_TricolouredLight_Green;            //Y005A  
            DO_Other_TricolouredLight_Yellow.Instance.Name = Language.DO_Other_TricolouredLight_Yellow;          //Y005B  
            // Nine intake valves, numbered 1 to 9, are named in sequence on Y005C to Y0064. Nine
            // area lamps, numbered 1 to 9, follow on Y0065 to Y006D, so each numbered valve has a
            // lamp with the same number.
            DO_Vacuum_IntakeValve_1.Instance.Name = Language.DO_Vacuum_IntakeValve_1;                                      //Y005C  
            DO_Vacuum_IntakeValve_2.Instance.Name = Language.DO_Vacuum_IntakeValve_2;                                      //Y005D  
            DO_Vacuum_IntakeValve_3.Instance.Name = Language.DO_Vacuum_IntakeValve_3;                                      //Y005E  
            DO_Vacuum_IntakeValve_4.Instance.Name = Language.DO_Vacuum_IntakeValve_4;                                      //Y005F  
            DO_Vacuum_IntakeValve_5.Instance.Name = Language.DO_Vacuum_IntakeValve_5;                                      //Y0060  
            DO_Vacuum_IntakeValve_6.Instance.Name = Language.DO_Vacuum_IntakeValve_6;                                      //Y0061  
            DO_Vacuum_IntakeValve_7.Instance.Name = Language.DO_Vacuum_IntakeValve_7;                                      //Y0062  
            DO_Vacuum_IntakeValve_8.Instance.Name = Language.DO_Vacuum_IntakeValve_8;                                      //Y0063  
            DO_Vacuum_IntakeValve_9.Instance.Name = Language.DO_Vacuum_IntakeValve_9;                                      //Y0064  
            DO_Vacuum_AreaLamp_1.Instance.Name = Language.DO_Vacuum_AreaLamp_1;                                    //Y0065  
            DO_Vacuum_AreaLamp_2.Instance.Name = Language.DO_Vacuum_AreaLamp_2;                                    //Y0066  
            DO_Vacuum_AreaLamp_3.Instance.Name = Language.DO_Vacuum_AreaLamp_3;                                    //Y0067  
            DO_Vacuum_AreaLamp_4.Instance.Name = Language.DO_Vacuum_AreaLamp_4;                                    //Y0068  
            DO_Vacuum_AreaLamp_5.Instance.Name = Language.DO_Vacuum_AreaLamp_5;                                    //Y0069  
            DO_Vacuum_AreaLamp_6.Instance.Name = Language.DO_Vacuum_AreaLamp_6;                                    //Y006A  
            DO_Vacuum_AreaLamp_7.Instance.Name = Language.DO_Vacuum_AreaLamp_7;                                    //Y006B  
            DO_Vacuum_AreaLamp_8.Instance.Name = Language.DO_Vacuum_AreaLamp_8;                                    //Y006C  
            DO_Vacuum_AreaLamp_9.Instance.Name = Language.DO_Vacuum_AreaLamp_9;                                    //Y006D  

            #endregion

            #endregion


        }

        #endregion

        #region ============运动控制功能区============
        //任意轴报警
        public Boolean IsEMG
        {
            // True when AX_AxisIsEMG reports any of axes 1 to 8. The OR short-circuits, so polling
            // stops at the first axis that reports, and axis 9 is not included.
            get
            {
                // For example, if only axis 5 (A) reports, axes 1 to 4 are each queried once, the
                // chain stops at 5, and the getter returns true without querying axes 6 to 8.
                if (AX_AxisIsEMG(1) || AX_AxisIsEMG(2) || AX_AxisIsEMG(3) || AX_AxisIsEMG(4) || AX_AxisIsEMG(5) || AX_AxisIsEMG(6) || AX_AxisIsEMG(7) || AX_AxisIsEMG(8))
                    return true;
                else return false;
            }
        }
        /// <summary>
        /// Alarm flags for each letter axis. Every getter queries the card again through
        /// AX_DI_ALARM, so two reads in a row can differ.
        /// </summary>
        public Boolean XAlarm { get { return AX_DI_ALARM(1); } }
        public Boolean YAlarm { get { return AX_DI_ALARM(2); } }
        public Boolean ZAlarm { get { return AX_DI_ALARM(3); } }
        public Boolean UAlarm { get { return AX_DI_ALARM(4); } }
        public Boolean AAlarm { get { return AX_DI_ALARM(5); } }
        public Boolean BAlarm { get { return AX_DI_ALARM(6); } }
        public Boolean CAlarm { get { return AX_DI_ALARM(7); } }
        public Boolean DAlarm { get { return AX_DI_ALARM(8); } }

        /// <summary>
        /// Negative-limit inputs (NEL) for axes 1 to 8, read fresh on each access through
        /// AX_DI_NEL.
        /// </summary>
        public Boolean XNEL { get { return AX_DI_NEL(1); } }
        public Boolean YNEL { get { return AX_DI_NEL(2); } }
        public Boolean ZNEL { get { return AX_DI_NEL(3); } }
        public Boolean UNEL { get { return AX_DI_NEL(4); } }
        public Boolean ANEL { get { return AX_DI_NEL(5); } }
        public Boolean BNEL { get { return AX_DI_NEL(6); } }
        public Boolean CNEL { get { return AX_DI_NEL(7); } }
        public Boolean DNEL { get { return AX_DI_NEL(8); } }

        /// <summary>
        /// Positive-limit inputs (PEL) for axes 1 to 8, read fresh on each access through
        /// AX_DI_PEL.
        /// </summary>
        public Boolean XPEL { get { return AX_DI_PEL(1); } }
        public Boolean YPEL { get { return AX_DI_PEL(2); } }
        public Boolean ZPEL { get { return AX_DI_PEL(3); } }
        public Boolean UPEL { get { return AX_DI_PEL(4); } }
        public Boolean APEL { get { return AX_DI_PEL(5); } }
        public Boolean BPEL { get { return AX_DI_PEL(6); } }
        public Boolean CPEL { get { return AX_DI_PEL(7); } }
        public Boolean DPEL { get { return AX_DI_PEL(8); } }

        /// <summary>
        /// Servo-on state of each axis, read fresh on each access through AX_AxisIsSevOn.
        /// </summary>
        public Boolean XSevOn { get { return AX_AxisIsSevOn(1); } }
        public Boolean YSevOn { get { return AX_AxisIsSevOn(2); } }
        public Boolean ZSevOn { get { return AX_AxisIsSevOn(3); } }
        public Boolean USevOn { get { return AX_AxisIsSevOn(4); } }
        public Boolean ASevOn { get { return AX_AxisIsSevOn(5); } }
        public Boolean BSevOn { get { return AX_AxisIsSevOn(6); } }
        public Boolean CSevOn { get { return AX_AxisIsSevOn(7); } }
        public Boolean DSevOn { get { return AX_AxisIsSevOn(8); } }

        /// <summary>
        /// Origin-sensor inputs (ORG) for axes 1 to 8, read fresh on each access through AX_DI_ORG.
        /// </summary>
        public Boolean XORG { get { return AX_DI_ORG(1); } }
        public Boolean YORG { get { return AX_DI_ORG(2); } }
        public Boolean ZORG { get { return AX_DI_ORG(3); } }
        public Boolean UORG { get { return AX_DI_ORG(4); } }
        public Boolean AORG { get { return AX_DI_ORG(5); } }
        public Boolean BORG { get { return AX_DI_ORG(6); } }
        public Boolean CORG { get { return AX_DI_ORG(7); } }
        public Boolean DORG { get { return AX_DI_ORG(8); } }
  
        /// <summary>
        /// Each Status property returns AX_AxisIsMoving for its axis, so true means the helper
        /// reports that axis as moving.
        /// </summary>
        public Boolean XStatus { get { return AX_AxisIsMoving(1); } }
        public Boolean YStatus { get { return AX_AxisIsMoving(2); } }
        public Boolean ZStatus { get { return AX_AxisIsMoving(3); } }
        public Boolean UStatus { get { return AX_AxisIsMoving(4); } }
        public Boolean AStatus { get { return AX_AxisIsMoving(5); } }
        public Boolean BStatus { get { return AX_AxisIsMoving(6); } }
        public Boolean CStatus { get { return AX_AxisIsMoving(7); } }
        public Boolean DStatus { get { return AX_AxisIsMoving(8); } }
     
        /// <summary>
        /// Reads AX_AxisIsMoving for axis 8, the same call DStatus makes.
        /// </summary>
        public Boolean GroupStatus { get { return AX_AxisIsMoving(8); } }
    

        #region --------停止--------
        /// <summary>
        /// 点位运动轴急停
        /// </summary>
        /// <param name="dec"> N/A</param>
        /// <param name="emg">急停减速度</param>

        public short XStop(double dec, double emg) { return AX_AxisStop(1, dec, emg); }
        /// <summary>
        /// The stop wrappers exist only for X, Y, Z and U. Each passes dec and emg unchanged and
        /// returns the helper's short result code.
        /// </summary>
        public short YStop(double dec, double emg) { return AX_AxisStop(2, dec, emg); }
        public short ZStop(double dec, double emg) { return AX_AxisStop(3, dec, emg); }
        public short UStop(double dec, double emg) { return AX_AxisStop(4, dec, emg); }
        #endregion

        #region ------PTPMove--------
        /// <summary>
        /// Relative point-to-point moves for X, Y and Z. Each forwards pos, speedH, acc, dec and
        /// the ref targetpos to AX_PTPMoveRel with its axis number, so whatever the helper writes
        /// into targetpos reaches the caller.
        /// </summary>
        public short XPTPMoveRel(double pos, double speedL, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        { return AX_PTPMoveRel(1, pos, speedH, acc, dec, ref targetpos); }
        public short YPTPMoveRel(double pos, double speedL, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        { return AX_PTPMoveRel(2, pos, speedH, acc, dec, ref targetpos); }
        public short ZPTPMoveRel(double pos, double speedL, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        { return AX_PTPMoveRel(3, pos, speedH, acc, dec, ref targetpos); }

        /// <summary>
        /// Absolute point-to-point moves for X, Y and Z. They use the same argument forwarding as
        /// the relative moves, but call AX_PTPMoveAbs.
        /// </summary>
        public short XPTPMoveAbs(double pos, double speedL, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        { return AX_PTPMoveAbs(1, pos, speedH, acc, dec, ref targetpos); }
        public short YPTPMoveAbs(double pos, double speedL, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        { return AX_PTPMoveAbs(2, pos, speedH, acc, dec, ref targetpos); }
        public short ZPTPMoveAbs(double pos, double speedL, double speedH, double acc, double dec, ref MoveRealTimeData targetpos)
        { return AX_PTPMoveAbs(3, pos, speedH, acc, dec, ref targetpos); }
        #endregion

        #region --------连续运动-------
        /// <summary>
        /// Continuous moves in direction dir at speedH. X, Y and Z share AX_ConMove_XY and pass
        /// their axis number. U goes through AX_ConMove_U, which takes no axis number.
        /// </summary>
        public short XConMove(Dir dir, double speedL, double speedH, double acc, double dec)
        { return AX_ConMove_XY(1, dir, speedH, acc, dec); }
        public short YConMove(Dir dir, double speedL, double speedH, double acc, double dec)
        { return AX_ConMove_XY(2, dir, speedH, acc, dec); }
        public short ZConMove(Dir dir, double speedL, double speedH, double acc, double dec)
        { return AX_ConMove_XY(3, dir, speedH, acc, dec); }
        public short UConMove(Dir dir, double speedL, double speedH, double acc, double dec)
        { return AX_ConMove_U(dir, speedH, acc, dec); }
        #endregion

        #region ---------单轴速度读取----------

        /// <summary>
        /// Current speed of each axis from AX_GetVel. U alone goes through AX_GetVel_U.
        /// </summary>
        public double XSpeed { get { return AX_GetVel(1); } }
        public double YSpeed { get { return AX_GetVel(2); } }
        public double ZSpeed { get { return AX_GetVel(3); } }
        public double USpeed { get { return AX_GetVel_U(4); } }

        /// <summary>
        /// Changes the running speed of an axis. The value arrives in the units Vel_MMin_TO_PulseMS
        /// expects and is converted with that axis's PPU before AX_ChangeVel is called.
        /// </summary>
        public short XChangeVel(double speed)
        {
            // Raises any speed below 0.1 to 0.1. For example, 0 or -5 both become 0.1, so these
            // wrappers never pass a zero or negative speed into the conversion.
            if (speed < 0.1) speed = 0.1;
            return AX_ChangeVel(1, Vel_MMin_TO_PulseMS(1, getPPU(1), speed));
        }
        public short YChangeVel(double speed)
        {
            if (speed < 0.1) speed = 0.1;
            return AX_ChangeVel(2, Vel_MMin_TO_PulseMS(2, getPPU(2), speed));
        }
        public short ZChangeVel(double speed)
        {
            if (speed < 0.1) speed = 0.1;
            return AX_ChangeVel(3, Vel_MMin_TO_PulseMS(3, getPPU(3), speed));
        }
        public short UChangeVel(double speed)
        {
            if (speed < 0.1) speed = 0.1;
            // U uses Vel_MMin_TO_PulseMS_U, which takes the PPU but no axis number. The X, Y and Z
            // versions use the shared converter with their axis number.
            return AX_ChangeVel(4, Vel_MMin_TO_PulseMS_U(getPPU(4), speed));
        }

        #endregion


        #region ---------读取命令位置反馈(mm)--------

        /// <summary>
        /// The getter returns AX_GetCmdPos for the axis, and the setter passes the assigned value
        /// to AX_SetCmdPos for the same axis. X, Y and Z are defined here, and U to D follow after
        /// the static file helpers.
        /// </summary>
        public double XCmdPos
        {
            get { return AX_GetCmdPos(1); }
            set { AX_SetCmdPos(1, value); }
        }
        public double YCmdPos
        {
            get { return AX_GetCmdPos(2); }
            set { AX_SetCmdPos(2, value); }
        }
        public double ZCmdPos
        {
            get { return AX_GetCmdPos(3); }
            set { AX_SetCmdPos(3, value); }
        }

        /// <summary>
        /// A static version of the Z command-position read. It needs no form instance because it
        /// uses only static helpers and the static PPU fields.
        /// </summary>
        public static double ZCmdPos_file
        {
            get { return AX_GetCmdPos_file(3); }

        }
    
        /// <summary>
        /// Reads the profile position in pulses from whichever card Global.CurCard selects, then
        /// converts it to mm with the static PPU for that axis. On the Googol path the clock output
        /// is read but not used. A result of 0 means either that the position is 0 or that the call
        /// failed; check Global.GuGaoApiErrorRtn to tell the two apart.
        /// </summary>
        public static double AX_GetCmdPos_file(short axis)
        {
            short result = 0; double value = 0; uint clock = 0;
            if (Global.CurCard == CardType.GG)
            {
                // Reads one axis's profile position, starting at axis. The "~Date-18:" tag in the
                // error string marks that this reader produced the failure.
                result = GuGaoAPI_Old.GT_GetPrfPos(axis, out value, 1, out clock);
                if (result != 0)
                { Global.GuGaoApiErrorRtn = result.ToString() + "~Date-18:" + Global.NowDateTime; return 0; }
                else return Dis_Pulse_TO_MM_file(getPPU_file(axis), (int)value);
            }
            else
            {
                // The other card's API takes the same axis and count arguments, plus the device
                // number Global.DNum. Failures are recorded in the same Global field with the same
                // tag.
                result = WJAPI.LH_GetPrfPos(axis, out value, 1, Global.DNum);
                if (result != 0)
                { Global.GuGaoApiErrorRtn = result.ToString() + "~Date-18:" + Global.NowDateTime; return 0; }
                else return Dis_Pulse_TO_MM_file(getPPU_file(axis), (int)value);
            }
        }


        /// <summary>
        /// Converts pulses to mm. The caller casts the raw double to int first, so the fraction is
        /// truncated toward zero. For example, 12345.7 pulses becomes 12345, and with a PPU of 100
        /// the result is 123.45 mm. This is floating-point division, so a PPU of 0 would give
        /// infinity, or NaN when the count is also 0.
        /// </summary>
        private static double Dis_Pulse_TO_MM_file(double ppu, int value)
        {
            return value / (double)ppu;
        }

        /// <summary>
        /// Maps an axis number to its static pulses-per-unit field. Axes 1 to 8 use the letter
        /// fields and 9 uses CBeltPPU. Any other number returns 1, so for example axis 10 returns
        /// its pulse count unscaled.
        /// </summary>
        private static double getPPU_file(short axis)
        {
            switch (axis)
            {
                case 1:
                    return XPPU;
                case 2:
                    return YPPU;
                case 3:
                    return ZPPU;
                case 4:
                    return UPPU;
                case 5:
                    return APPU;
                case 6:
                    return BPPU;
                case 7:
                    return CPPU;
                case 8:
                    return DPPU;
                case 9:
                    return CBeltPPU;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Command positions for U, A, B and C. These properties follow the same get/set pattern as
        /// X to Z.
        /// </summary>
        public double UCmdPos
        {
            get { return AX_GetCmdPos(4); }
            set { AX_SetCmdPos(4, value); }
        }
        public double ACmdPos
        {
            get { return AX_GetCmdPos(5); }
            set { AX_SetCmdPos(5, value); }
        }
        public double BCmdPos
        {
            get { return AX_GetCmdPos(6); }
            set { AX_SetCmdPos(6, value); }
        }
        public double CCmdPos
        {
            get { return AX_GetCmdPos(7); }
            set { AX_SetCmdPos(7, value); }
        }

        /// <summary>
        /// Reads axis 8 only while Global.BZBC_IsEnable is true, and returns 0 otherwise. The
        /// setter has no such check and always writes through AX_SetCmdPos.
        /// </summary>
        public double DCmdPos
        {
            get { if (Global.BZBC_IsEnable) return AX_GetCmdPos(8); else return 0; }
            set { AX_SetCmdPos(8, value); }
        }
        #endregion

        #region ------读取编码器反馈位置(mm)---------

        /// <summary>
        /// Positions labelled in the region header as encoder feedback in mm. Each getter and
        /// setter calls AX_GetAulPos or AX_SetAulPos with the axis number.
        /// </summary>
        public double XAulPos
        {
            get { return AX_GetAulPos(1); }
            set { AX_SetAulPos(1, value); }
        }
        public double YAulPos
        {
            get { return AX_GetAulPos(2); }
            set { AX_SetAulPos(2, value); }
        }
        public double ZAulPos
        {
            get { return AX_GetAulPos(3); }
            set { AX_SetAulPos(3, value); }
        }
        public double UAulPos
        {
            get { return AX_GetAulPos(4); }
            set { AX_SetAulPos(4, value); }
        }
        public double AAulPos
        {
            get { return AX_GetAulPos(5); }
            set { AX_SetAulPos(5, value); }
        }
        public double BAulPos
        {
            get { return AX_GetAulPos(6); }
            set { AX_SetAulPos(6, value); }
        }
        public double CAulPos
        {
            get { return AX_GetAulPos(7); }
            set { AX_SetAulPos(7, value); }
        }
        public double DAulPos
        {
            get { return AX_GetAulPos(8); }
            set { AX_SetAulPos(8, value); }
        }
        /// <summary>
        /// Reads the C belt on axis 9 through AX_GetAulPos_Pulse rather than AX_GetAulPos.
        /// CBeltAulPos below reads the same axis through the other helper. This property has no
        /// setter.
        /// </summary>
        public double CBeltAulPos_Pulse
        {
            get
            {
                return AX_GetAulPos_Pulse(9);
            }
        }
        /// <summary>
        /// c带编码器获取当前位置
        /// </summary>
        public double CBeltAulPos
        {
            // Uses axis 9, which getPPU_file maps to CBeltPPU. The setter calls AX_SetAulPos on
            // the same axis.
            get
            {
                return AX_GetAulPos(9);
            }
            set { AX_SetAulPos(9, value); }
        }

        #endregion

        #region ----------获取插补速度-----------
        /// <summary>
        /// Reads the velocity of the coordinate system held in the coordinate field and converts it
        /// with axis 1's PPU. The result matches the path speed only while the axes in that system
        /// share X's pulses-per-unit.
        /// </summary>
        public double GP_GetVel()
        {
            short result; double value = 0;
            if (Global.CurCard == CardType.GG)
            {
                // On a nonzero result code, the code is stored with the "~Date-19:" tag and a
                // timestamp, and 0 is returned. A stopped path also returns 0, so check
                // Global.GuGaoApiErrorRtn to tell the two apart.
                result = GuGaoAPI_Old.GT_GetCrdVel(coordinate, out value);

                if (result != 0)
                { Global.GuGaoApiErrorRtn = result.ToString() + "~Date-19:" + Global.NowDateTime; return 0; }
                else return Vel_PulseMS_TO_MMin(1, getPPU(1), value);//只返回X轴的速度脉冲
            }
            else
            {
                // The other card's API takes the extra device number Global.DNum. Failures are
                // recorded with the same tag, and the reading goes through the same conversion.
                result = WJAPI.LH_GetCrdVel(coordinate, out value, Global.DNum);
                if (result != 0)
                { Global.GuGaoApiErrorRtn = result.ToString() + "~Date-19:" + Global.NowDateTime; return 0; }
                else return Vel_PulseMS_TO_MMin(1, getPPU(1), value);//只返回X轴的速度脉冲
            }
        }
        #endregion
        #endregion
        
    }
}
