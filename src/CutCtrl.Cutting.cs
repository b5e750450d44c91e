/*
 * Handlers for the cutting stage of a state machine in CutCtrl: each one takes a Yes, No or EndCut
 * feedback, sets m_curCutTask (and sometimes m_curTask), and often calls CutTask(Yes) right away
 * so the next state runs in the same pass. Cloth loci are cut first, then residual cloth lines,
 * then a finish move, and then the next file or job is chosen. They share the TaskList cursor
 * (bed, locus, line, bed origin), CurFileData and its angle-corrected copy, and the GMShandle
 * G-code buffer. In most handlers No pauses (stops the buffer and motion, then initDo_Pause) and
 * EndCut returns to Ready after initDo and a motion stop.
 */
using adtoCommon;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Web.UI;

namespace CutControl
{
	public partial class CutCtrl
	{
		/// <summary>
		/// Starts cutting the locus at TaskList.CutIndex_Locus on the current bed. It takes G-code
		/// that the background buffer has already made for that locus, waits for a buffer load that
		/// is still running, or generates the code here. The chosen path then either runs it or,
		/// with BZBC, waits for the locus to come inside the cuttable X window.
		/// </summary>
		private void CutTask_Cutting_Cloth(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
			{
				IsConCut = false;
				// With no file data there is nothing to cut: warn, then go to Ready if homing is
				// still Init, otherwise to Space.
				if (CurFileData == null || CurFileData_AftAngleCorrect == null)
				{
					Global.curInfoWarn = InfoWarn.Msg_NonLocusNeedCut;
					LogWhole.log.Debug("NonLocusNeedCut:1");
					if (Homestatus == HomeStatusEnum.Init)
					{
						m_curTask = SysRunStatus.Ready;
					}
					else
					{
						m_curTask = SysRunStatus.Space;
					}
					break;
				}
				OneCutData singleCutData = CurFileData_AftAngleCorrect;
				int locusIndex = 0;
				// With BZBC on, the locus comes from the first entry of BZBCCtrl.WillCutLocus,
				// which CanCut_LocusList fills. An empty list means no locus is left to cut now,
				// so the machine stops buffering and moves on to residual lines.
				if (Global.BZBC_IsEnable)
				{
					BZBCCtrl.CanCut_LocusList(singleCutData);
					if (BZBCCtrl.WillCutLocus.Count == 0)
					{
						m_curCutTask = CutTaskEnum.T10_CutRLine_Load;
						HardWareSet.GMShandle.GcodeBufferStop();
						CutTask(CutTaskFeedBackEnum.Yes);
						break;
					}
					TaskList.CutIndex_Locus = BZBCCtrl.WillCutLocus[0];
					// The locus must belong to the current bed and lie below EndCutNum. locusIndex
					// is its position in the bed's LocusList, and buffer entries are matched on
					// that position, not on the locus number.
					if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus) && TaskList.CutIndex_Locus < SimpleParaList.EndCutNum)
					{
						locusIndex = Global.BedList[TaskList.CutIndex_Bed].LocusList.IndexOf(TaskList.CutIndex_Locus);
					}
					else
					{
						m_curCutTask = CutTaskEnum.T10_CutRLine_Load;
						HardWareSet.GMShandle.GcodeBufferStop();
						CutTask(CutTaskFeedBackEnum.Yes);
						break;
					}
				}
				else if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus) && TaskList.CutIndex_Locus < SimpleParaList.EndCutNum)
				{
					locusIndex = Global.BedList[TaskList.CutIndex_Bed].LocusList.IndexOf(TaskList.CutIndex_Locus);
				}
				else
				{
					m_curCutTask = CutTaskEnum.T10_CutRLine_Load;
					HardWareSet.GMShandle.GcodeBufferStop();
					CutTask(CutTaskFeedBackEnum.Yes);
					break;
				}
				// Loci flagged IsNonLocus are skipped: the cursor advances and this state runs
				// again for the next one.
				if (CurFileData.LocusList[TaskList.CutIndex_Locus].IsNonLocus)
				{
					TaskList.Change_ToNextLocus();
					CutTask(CutTaskFeedBackEnum.Yes);
					break;
				}
				// Vacuum must be at the cut level before cutting. The level read is curSetPress
				// when isPressDI is set and VacuumPress when it is not; the pump must also be
				// running and normal. If any check fails, this state is saved as m_curCutTask_Last
				// so it can resume after the vacuum wait, and the stopwatch restarts from zero.
				if (!((!MachineParaList.isPressDI) ? (VacuumPress == SimpleParaList.AirPressCut) : (curSetPress == SimpleParaList.AirPressCut)) || !isVaccumRunning() || !isVaccumRunNormal())
				{
					if (FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)
					{
						if (!HardWareSet.DO_Vacuum_IntakeValve.Value)
						{
							HardWareSet.DO_Vacuum_IntakeValve.Value = true;
						}
					}
					VacuumPress = SimpleParaList.AirPressCut;
					Vaccum_Start();
					Global.curInfo = Info.CutTask_WaitVacuumMoveNomal_AfterChangeLevel;
					m_curCutTask_Last = CutTaskEnum.T9_CutCloth_Load;
					m_curCutTask = CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst;
					WaitVacuumMoveNomal_ChangeToFalse.Stop();
					WaitVacuumMoveNomal_ChangeToFalse.Reset();
					WaitVacuumMoveNomal_ChangeToFalse.Start();
					break;
				}
				bool IsOk = false;
				try
				{
					// Scans the buffer for this bed only. Entries for earlier positions are
					// dropped, and i-- makes up for RemoveAt shifting the list. For example, with
					// entries at positions 0, 1, 2 and locusIndex 2, both removals happen at i = 0
					// and then position 2 matches.
					for (int i = 0; i < HardWareSet.GMShandle.GcodeBufferList.Count; i++)
					{
						if (HardWareSet.GMShandle.GcodeBufferList[i].BedIndex != TaskList.CutIndex_Bed)
						{
							continue;
						}
						if (HardWareSet.GMShandle.GcodeBufferList[i].LocusIndex < locusIndex)
						{
							if (IsLog)
							{
								LogWhole.log.Debug("----------DelL:" + HardWareSet.GMShandle.GcodeBufferList[i].LocusIndex + "   curindex:" + locusIndex);
							}
							HardWareSet.GMShandle.GcodeBufferList.RemoveAt(i);
							i--;
						}
						else if (HardWareSet.GMShandle.GcodeBufferList[i].LocusIndex == locusIndex)
						{
							if (IsLog)
							{
								LogWhole.log.Debug("-----------SetL:" + locusIndex);
							}
							// The matching entry exists but is still empty, so poll every 1 ms.
							// The wait ends when it holds more than 100 lines or ends with
							// "GOVER". It also ends if it is still empty after 500 ms, which sets
							// WaitProduceGcodeFailed. It returns at once if the run leaves Cutting
							// or the system exits.
							if (HardWareSet.GMShandle.GcodeBufferList[i].gcode.Count == 0)
							{
								Stopwatch s2 = new Stopwatch();
								s2.Reset();
								s2.Start();
								while (true)
								{
									if (HardWareSet.GMShandle.GcodeBufferList[i].gcode.Count > 100)
									{
										s2.Stop();
										break;
									}
									if (HardWareSet.GMShandle.GcodeBufferList[i].gcode.Count > 0)
									{
										if (HardWareSet.GMShandle.GcodeBufferList[i].gcode[HardWareSet.GMShandle.GcodeBufferList[i].gcode.Count - 1] == "GOVER")
										{
											s2.Stop();
											break;
										}
									}
									else if (HardWareSet.GMShandle.GcodeBufferList[i].gcode.Count == 0 && s2.ElapsedMilliseconds > 500)
									{
										s2.Stop();
										Global.curInfo = Info.WaitProduceGcodeFailed;
										break;
									}
									if (CurTask != SysRunStatus.Cutting)
									{
										s2.Stop();
										return;
									}
									if (IsExitSystem)
									{
										s2.Stop();
										return;
									}
									Thread.Sleep(1);
								}
							}
							// Only a non-empty entry becomes the list to run; otherwise IsOk stays
							// false and a later branch handles the locus.
							if (HardWareSet.GMShandle.GcodeBufferList[i].gcode.Count > 0)
							{
								HardWareSet.GMShandle.GcodeList = HardWareSet.GMShandle.GcodeBufferList[i].gcode;
								IsOk = true;
							}
						}
					}
				}
				catch (Exception ex3)
				{
					ErrorInfo.ErrorMsg_Alarm_FileIOError = ex3.Message;
					Global.curInfo = Info.Alarm_FileIOError;
					FIleIOErrorIndex = 40;
				}
				if (IsOk)
				{
					string fileName = (CurFileData != null) ? CurFileData.FileName : "";
					fileName = fileName + "-Locus-" + TaskList.CutIndex_Locus;
					if (Global.BZBC_IsEnable)
					{
						// The locus's machine X span is CurBedOrgX + DCmdPos + B_Rect.MinX/MaxX -
						// bed MinXOfScreen. It must start at -0.1 or more and end at
						// ThisMacCanCutPosMax_X or less. For example, with origin 100, DCmdPos 50,
						// MinX 20, MaxX 300 and MinXOfScreen 10, the span is 160 to 440.
						if (TaskList.CutIndex_CurBedOrgX + DCmdPos + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MinX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen >= -0.1 && TaskList.CutIndex_CurBedOrgX + DCmdPos + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MaxX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen <= MachineParaList.ThisMacCanCutPosMax_X)
						{
							if (IsLog)
							{
								LogWhole.log.Debug("-----------StartCutLocus:" + locusIndex);
							}
							GcodeRun(31);
							if (Global.BZBC_IsEnable)
							{
								Global.BZBC_Note_Cur.CurCutingLocus = TaskList.CutIndex_Locus;
							}
							if (Global.IsSaveGcode)
							{
								HardWareSet.SaveGcode(fileName);
							}
							// The bed origin used for this cut is stored and written out before
							// the state moves on to wait for the motion to finish.
							LastCutOrgX = TaskList.CutIndex_CurBedOrgX;
							LastCutOrgY = TaskList.CutIndex_CurBedOrgY;
							LastCutOrgXY_Write();
							m_curCutTask = CutTaskEnum.T9_CutCloth_Move_WaitDone;
						}
						else
						{
							// Out of the window: remember which position is waiting and wait for
							// the BZBC move, without running anything.
							HardWareSet.GMShandle.GcodeBufferList_WaitingIndex = locusIndex;
							m_curCutTask = CutTaskEnum.T9_CutCloth_WaitBZBCMove;
							if (IsLog)
							{
								LogWhole.log.Debug("----------WaitMoveBelt:" + locusIndex + "-" + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MinX + "-" + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MaxX + "-" + TaskList.CutIndex_CurBedOrgX + "-" + Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + "-" + DCmdPos);
							}
						}
					}
					else
					{
						if (IsLog)
						{
							LogWhole.log.Debug("-----------StartCutLocus:" + locusIndex);
						}
						if (IsLog)
						{
							LogWhole.log.Debug("-----------StartCutLocus:" + HardWareSet.GMShandle.GcodeList.Count);
						}
						GcodeRun(31);
						if (Global.BZBC_IsEnable)
						{
							Global.BZBC_Note_Cur.CurCutingLocus = TaskList.CutIndex_Locus;
						}
						if (Global.IsSaveGcode)
						{
							HardWareSet.SaveGcode(fileName);
						}
						LastCutOrgX = TaskList.CutIndex_CurBedOrgX;
						LastCutOrgY = TaskList.CutIndex_CurBedOrgY;
						LastCutOrgXY_Write();
						m_curCutTask = CutTaskEnum.T9_CutCloth_Move_WaitDone;
					}
				}
				else if (HardWareSet.GMShandle.GcodeBufferList_IsLoading && HardWareSet.GMShandle.GcodeBufferList_IsLoadingIndex == locusIndex)
				{
					HardWareSet.GMShandle.GcodeBufferList_WaitingIndex = locusIndex;
					Global.curInfo = Info.CutTask_CutCloth_WaitLoad;
					m_curCutTask = CutTaskEnum.T9_CutCloth_WaitLoad;
					if (IsLog)
					{
						LogWhole.log.Debug("----------WaitLoadLocus:" + locusIndex);
					}
				}
				else
				{
					// Nothing usable is buffered: start buffering the following locus in the
					// background, then generate this locus directly into GcodeList.
					try
					{
						if (IsOk)
						{
							break;
						}
						if (IsLog)
						{
							LogWhole.log.Debug("----------GcodeBufferStart:");
						}
						TaskList.IsFirstLoadLocus = false;
						if (Global.BZBC_IsEnable)
						{
							// The list is built again, and its second entry is the locus that
							// follows the one being cut now. With one entry or fewer, no
							// background load starts.
							BZBCCtrl.CanCut_LocusList(singleCutData);
							if (BZBCCtrl.WillCutLocus.Count > 1)
							{
								HardWareSet.GMShandle.GcodeBufferStart(BZBCCtrl.WillCutLocus[1], singleCutData, MachineParaList.IsUseRemRepetLine);
							}
						}
						else
						{
							// Without BZBC the next locus is simply the locus number plus one.
							HardWareSet.GMShandle.GcodeBufferStart(TaskList.CutIndex_Locus + 1, singleCutData, MachineParaList.IsUseRemRepetLine);
						}
						// The current knife width is handed to the generator before Load_Locus, so
						// the new code uses it.
						GCodeProduce.KnifeWidthNow_GRealTime = CutParaList.KnifeWidthNow;
						if (IsLog)
						{
							LogWhole.log.Debug("-----------Load_LocusBegin:" + locusIndex);
						}
						GCodeProduce.Load_Locus(HardWareSet.GMShandle.GcodeList, singleCutData, locusIndex, MachineParaList.IsUseRemRepetLine, true);
						if (IsLog)
						{
							LogWhole.log.Debug("-----------Load_LocusEnd:" + locusIndex);
						}
						string fileName2 = (CurFileData != null) ? CurFileData.FileName : "";
						fileName2 = fileName2 + "-Locus-" + TaskList.CutIndex_Locus;
						if (IsLog)
						{
							LogWhole.log.Debug("-----------StartCutLocus:" + locusIndex);
						}
						if (Global.BZBC_IsEnable)
						{
							if (IsLog)
							{
								LogWhole.log.Debug("走裁-最小范围:" + TaskList.CutIndex_CurBedOrgX + "==" + DCmdPos + "==" + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MinX + "==" + Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + "==" + Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex] + "==" + (TaskList.CutIndex_CurBedOrgX + DCmdPos + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MinX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen));
							}
							if (IsLog)
							{
								LogWhole.log.Debug("走裁-最大范围:" + TaskList.CutIndex_CurBedOrgX + "==" + DCmdPos + "==" + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MaxX + "==" + Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + "==" + (TaskList.CutIndex_CurBedOrgX + DCmdPos + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MaxX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen));
							}
							// Same X window check as in the buffered path, now for the code
							// generated here.
							if (TaskList.CutIndex_CurBedOrgX + DCmdPos + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MinX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen >= -0.1 && TaskList.CutIndex_CurBedOrgX + DCmdPos + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MaxX - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen <= MachineParaList.ThisMacCanCutPosMax_X)
							{
								GcodeRun(31);
								if (Global.BZBC_IsEnable)
								{
									Global.BZBC_Note_Cur.CurCutingLocus = TaskList.CutIndex_Locus;
								}
								if (Global.IsSaveGcode)
								{
									HardWareSet.SaveGcode(fileName2);
								}
								LastCutOrgX = TaskList.CutIndex_CurBedOrgX;
								LastCutOrgY = TaskList.CutIndex_CurBedOrgY;
								LastCutOrgXY_Write();
								m_curCutTask = CutTaskEnum.T9_CutCloth_Move_WaitDone;
							}
							else
							{
								HardWareSet.GMShandle.GcodeBufferList_WaitingIndex = locusIndex;
								m_curCutTask = CutTaskEnum.T9_CutCloth_WaitBZBCMove;
								if (IsLog)
								{
									LogWhole.log.Debug("----------WaitMoveBelt:" + locusIndex + "-" + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MinX + "-" + singleCutData.LocusList[Global.BedList[TaskList.CutIndex_Bed].LocusList[locusIndex]].B_Rect.MaxX + "-" + TaskList.CutIndex_CurBedOrgX + "-" + Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + "-" + DCmdPos);
								}
							}
						}
						else
						{
							// Without BZBC there is no window to wait for, so the code runs at
							// once.
							GcodeRun(31);
							if (Global.IsSaveGcode)
							{
								HardWareSet.SaveGcode(fileName2);
							}
							LastCutOrgX = TaskList.CutIndex_CurBedOrgX;
							LastCutOrgY = TaskList.CutIndex_CurBedOrgY;
							LastCutOrgXY_Write();
							m_curCutTask = CutTaskEnum.T9_CutCloth_Move_WaitDone;
						}
					}
					catch (Exception ex)
					{
						ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
						Global.curInfo = Info.Alarm_FileIOError;
						FIleIOErrorIndex = 40;
						break;
					}
				}
				break;
			}
			// Pause: set the pause info, stop the G-code buffer and motion, and set the outputs
			// for pause.
			case CutTaskFeedBackEnum.No:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(90);
				initDo_Pause();
				break;
			// End the job: back to Ready with no cut task, outputs reset, motion stopped.
			case CutTaskFeedBackEnum.EndCut:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				StopMotionMove(89);
				break;
			}
		}

		/// <summary>
		/// Cuts the residual cloth line at TaskList.CutIndex_RLine on the current bed. If the bed
		/// has no such line, it goes on to marking the next bed origin. Its G-code is made to a
		/// file and loaded as a whole, with no background buffer.
		/// </summary>
		private void CutTask_Cutting_RLine(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
				if (CurFileData == null || CurFileData_AftAngleCorrect == null)
				{
					Global.curInfoWarn = InfoWarn.Msg_NonLocusNeedCut;
					if (Homestatus == HomeStatusEnum.Init)
					{
						m_curTask = SysRunStatus.Ready;
					}
					else
					{
						m_curTask = SysRunStatus.Space;
					}
				}
				else
				{
					OneCutData singleCutData2 = CurFileData_AftAngleCorrect;
					int locusIndex2 = 0;
					if (Global.BedList[TaskList.CutIndex_Bed].ResidualClothLineList.Contains(TaskList.CutIndex_RLine))
					{
						locusIndex2 = Global.BedList[TaskList.CutIndex_Bed].ResidualClothLineList.IndexOf(TaskList.CutIndex_RLine);
					}
					else
					{
						m_curCutTask = CutTaskEnum.T11_MarkNextBedOrg_Load;
						CutTask(CutTaskFeedBackEnum.Yes);
						break;
					}
					// Same vacuum check as for cloth cutting. Here T10_CutRLine_Load is saved so
					// this state resumes after the vacuum wait.
					if (!((!MachineParaList.isPressDI) ? (VacuumPress == SimpleParaList.AirPressCut) : (curSetPress == SimpleParaList.AirPressCut)) || !isVaccumRunning() || !isVaccumRunNormal())
					{
						if (FactoryParaList.MachineSystemVersion == SystemVersion.EH_01 || FactoryParaList.MachineSystemVersion == SystemVersion.EH_02 || FactoryParaList.MachineSystemVersion == SystemVersion.EL_01)
						{
							if (!HardWareSet.DO_Vacuum_IntakeValve.Value)
							{
								HardWareSet.DO_Vacuum_IntakeValve.Value = true;
							}
						}
						VacuumPress = SimpleParaList.AirPressCut;
						Vaccum_Start();
						Global.curInfo = Info.CutTask_WaitVacuumMoveNomal_AfterChangeLevel;
						m_curCutTask_Last = CutTaskEnum.T10_CutRLine_Load;
						m_curCutTask = CutTaskEnum.WaitVacuumMoveNomal_AfterChangeLevel_LoseDIFirst;
						WaitVacuumMoveNomal_ChangeToFalse.Stop();
						WaitVacuumMoveNomal_ChangeToFalse.Reset();
						WaitVacuumMoveNomal_ChangeToFalse.Start();
					}
					else
					{
						try
						{
							// The line is generated at the current bed origin and ZCmdPos. A
							// failure raises the alarm with index 41, but the load below is still
							// tried.
							GCodeProduce.Load_RLine(singleCutData2, locusIndex2, TaskList.CutIndex_CurBedOrgX, TaskList.CutIndex_CurBedOrgY, ZCmdPos);
						}
						catch (Exception ex4)
						{
							ErrorInfo.ErrorMsg_Alarm_FileIOError = ex4.Message;
							Global.curInfo = Info.Alarm_FileIOError;
							FIleIOErrorIndex = 41;
						}
						string fileName3 = (CurFileData != null) ? CurFileData.FileName : "";
						// The saved name uses the line's position in ResidualClothLineList, not
						// the line number itself.
						fileName3 = fileName3 + "-Rline-" + locusIndex2;
						bool IsLoad = HardWareSet.LoadRGcode(GCodeProduce.NcPath, fileName3);
						// If the generated file fails to load, motion stops and the machine goes
						// back to Ready or Space, by homing status, instead of pausing.
						if (!IsLoad)
						{
							Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
							StopMotionMove(72);
							initDo();
							if (Homestatus == HomeStatusEnum.Init)
							{
								m_curTask = SysRunStatus.Ready;
							}
							else
							{
								m_curTask = SysRunStatus.Space;
							}
						}
						else
						{
							GcodeRun(50);
							LastCutOrgX = TaskList.CutIndex_CurBedOrgX;
							LastCutOrgY = TaskList.CutIndex_CurBedOrgY;
							LastCutOrgXY_Write();
							m_curCutTask = CutTaskEnum.T10_CutRLine_Move_WaitDone;
						}
					}
				}
				break;
			case CutTaskFeedBackEnum.No:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(95);
				initDo_Pause();
				break;
			case CutTaskFeedBackEnum.EndCut:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				StopMotionMove(80);
				break;
			}
		}

		/// <summary>
		/// Closes the file's cut record and runs the finish move. OnePic cycles use
		/// CutOverFile_NaiJiu, and the other cycle types use CutOverFile.
		/// </summary>
		private void CutTask_Cutting_Finish(CutTaskFeedBackEnum feedBack)
		{
			if (MachineParaList.IsCycle == SycleType.OnePic)
			{
				TaskList.CutOverFile_NaiJiu();
			}
			else
			{
				TaskList.CutOverFile();
			}
			// The finish move is skipped when the first job is linked and has Num > 1, or when the
			// first two jobs are both linked. Control then goes straight to the finish wait state.
			if ((JobList[0].CurRelation != ListRelation.None && JobList[0].Num > 1) || (JobList[0].CurRelation != ListRelation.None && JobList.Count > 1 && JobList[1].CurRelation != ListRelation.None))
			{
				m_curCutTask = CutTaskEnum.T13_FinishOp_Move_WaitDone;
				CutTask(CutTaskFeedBackEnum.Yes);
				return;
			}
			try
			{
				if (Global.BZBC_IsEnable)
				{
					// With BZBC the finish X is the larger of the machine's reach past DCmdPos and
					// the bed's right edge plus 3. For example, with reach 1800 and DCmdPos 500,
					// that gives 1300; a bed edge at 1400 + 3 gives 1403, so 1403 is used.
					double offsetXArea3 = MachineParaList.ThisMacCanCutPosMax_X - DCmdPos;
					double offsetXArea2 = TaskList.CutIndex_CurBedOrgX + HardWare.DCmdPos + Global.BedList[TaskList.CutIndex_Bed].MaxXOfScreen - Global.BedList[TaskList.CutIndex_Bed].MinXOfScreen + 3.0;
					GCodeProduce.Load_CutFinish(Math.Max(offsetXArea3, offsetXArea2), 0.0);
				}
				else
				{
					// Without BZBC the finish goes 3 beyond the film's lower-right X, at its
					// lower-right Y.
					GCodeProduce.Load_CutFinish(Global.curCutFilm_RDownX + 3.0, Global.curCutFilm_RDownY);
				}
			}
			catch (Exception ex2)
			{
				ErrorInfo.ErrorMsg_Alarm_FileIOError = ex2.Message;
				Global.curInfo = Info.Alarm_FileIOError;
				// A generation failure raises the alarm with index 42, and the load is still
				// tried.
				FIleIOErrorIndex = 42;
			}
			string fileName = (CurFileData != null) ? CurFileData.FileName : "";
			fileName += "-Load_CutFinish";
			bool IsLoad = HardWareSet.LoadRGcode(GCodeProduce.NcPath, fileName);
			// A failed load ends the run in Ready or Space, by homing status, the same way as for
			// residual lines.
			if (!IsLoad)
			{
				Global.curInfoWarn = InfoWarn.Msg_LoadGcodeFailed;
				StopMotionMove(70);
				initDo();
				if (Homestatus == HomeStatusEnum.Init)
				{
					m_curTask = SysRunStatus.Ready;
				}
				else
				{
					m_curTask = SysRunStatus.Space;
				}
			}
			else
			{
				GcodeRun(32);
				m_curCutTask = CutTaskEnum.T13_FinishOp_Move_WaitDone;
			}
		}

		/// <summary>
		/// Runs after the finish move and picks what comes next, by cycle type.
		/// </summary>
		private void CutTask_Cutting_Finish_WaitDone(CutTaskFeedBackEnum feedBack)
		{
			initDo();
			// OnePic repeats the same file: the file name is kept and control goes back to marking
			// the cut origin.
			if (MachineParaList.IsCycle == SycleType.OnePic)
			{
				TaskList.CutIndex_FilePath = CurFileData.FilePath;
				TaskList.CutIndex_FileName = CurFileData.FileName;
				Global.BZBC_Note_Cur.CurFileName = CurFileData.FileName;
				Global.curInfo = Info.Space;
				m_curCutTask = CutTaskEnum.T8_MarkCutOrg_Load;
				CutTask(CutTaskFeedBackEnum.Yes);
			}
			else if (MachineParaList.IsCycle == SycleType.SomePic)
			{
				// SomePic moves to the next file with a reset bed transform (origin 0,0, angle 0,
				// scale 1) and restarts from None. If there is no next file, the run ends in Ready
				// or Space.
				if (JobList_ChangeNextFile())
				{
					TaskList.CutIndex_CurBedOrgX = 0.0;
					TaskList.CutIndex_CurBedOrgY = 0.0;
					TaskList.CutIndex_CurBedAngle = 0.0;
					TaskList.CutIndex_CurBedScale = 1.0;
					TaskList.CutIndex_FilePath = CurFileData.FilePath;
					TaskList.CutIndex_FileName = CurFileData.FileName;
					Global.BZBC_Note_Cur.CurFileName = CurFileData.FileName;
					Global.curInfo = Info.Space;
					m_curCutTask = CutTaskEnum.None;
					CutTask(CutTaskFeedBackEnum.Yes);
				}
				else
				{
					StopWatch();
					m_curCutTask = CutTaskEnum.None;
					if (Homestatus == HomeStatusEnum.Init)
					{
						m_curTask = SysRunStatus.Ready;
					}
					else
					{
						m_curTask = SysRunStatus.Space;
					}
				}
			}
			else
			{
				// When the next job is linked, switch files, reset the cut data and go to the area
				// check. If the switch fails, this returns without changing m_curCutTask.
				if (JobList.Count > 1 && JobList[1].CurRelation != ListRelation.None)
				{
					if (JobList_ChangeNextFile())
					{
						StopWatch();
						CutTask_DataInit();
						m_curCutTask = CutTaskEnum.T53_SomeFile_AreaCheck_Confirm_WaitDI;
						CutTask(CutTaskFeedBackEnum.Yes);
					}
					return;
				}
				// The vacuum is closed only when CutOver_IsCloseVaccum is set, and before the next
				// file is chosen.
				if (CutParaList.CutOver_IsCloseVaccum)
				{
					HardWareSet.DO_Vacuum_IntakeValve.Value = false;
					Vaccum_Stop();
				}
				if (JobList_ChangeNextFile())
				{
					StopWatch();
					m_curCutTask = CutTaskEnum.None;
					CutTask(CutTaskFeedBackEnum.Yes);
				}
				else
				{
					StopWatch();
					m_curCutTask = CutTaskEnum.None;
					if (Homestatus == HomeStatusEnum.Init)
					{
						m_curTask = SysRunStatus.Ready;
					}
					else
					{
						m_curTask = SysRunStatus.Space;
					}
				}
			}
		}

		/// <summary>
		/// The after-punch step is done: mark it and go on to marking the next bed origin.
		/// </summary>
		private void CutTask_Cutting_PunchAft_WaitDone(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
				TaskList.CutIndex_PunchAft = true;
				m_curCutTask = CutTaskEnum.T11_MarkNextBedOrg_Load;
				CutTask(CutTaskFeedBackEnum.Yes);
				break;
			case CutTaskFeedBackEnum.No:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(79);
				initDo_Pause();
				break;
			case CutTaskFeedBackEnum.EndCut:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				StopMotionMove(87);
				break;
			}
		}

		private void CutTask_Cutting_PunchBef_WaitDone(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
				// The before-punch step is marked and the cursor saved. If the current locus is
				// not on this bed, loading is skipped and control goes to the cloth wait state,
				// which moves on.
				TaskList.CutIndex_PunchBef = true;
				TaskList.WriteFile_CutIndex();
				if (Global.BedList[TaskList.CutIndex_Bed].LocusList.Contains(TaskList.CutIndex_Locus))
				{
					m_curCutTask = CutTaskEnum.T9_CutCloth_Load;
				}
				else
				{
					m_curCutTask = CutTaskEnum.T9_CutCloth_Move_WaitDone;
				}
				CutTask(CutTaskFeedBackEnum.Yes);
				break;
			case CutTaskFeedBackEnum.No:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(75);
				initDo_Pause();
				break;
			case CutTaskFeedBackEnum.EndCut:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				StopMotionMove(76);
				break;
			}
		}

		private void CutTask_Cutting_Cloth_WaitDone(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
				// With CutOne the file finishes after this locus; otherwise cloth loading runs
				// again for the next locus.
				if (SimpleParaList.CutProcess == CutProcess.CutOne)
				{
					m_curCutTask = CutTaskEnum.T13_FinishOp_Load;
					CutTask(CutTaskFeedBackEnum.Yes);
				}
				else
				{
					m_curCutTask = CutTaskEnum.T9_CutCloth_Load;
					CutTask(CutTaskFeedBackEnum.Yes);
				}
				break;
			case CutTaskFeedBackEnum.No:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(71);
				initDo_Pause();
				break;
			case CutTaskFeedBackEnum.EndCut:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				StopMotionMove(96);
				break;
			}
		}

		/// <summary>
		/// Yes changes nothing here, so the state stays waiting for the BZBC move; only No and
		/// EndCut act.
		/// </summary>
		private void CutTask_Cutting_CutCloth_WaitBZBCMove(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
				break;
			case CutTaskFeedBackEnum.No:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(71);
				initDo_Pause();
				break;
			case CutTaskFeedBackEnum.EndCut:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				StopMotionMove(96);
				break;
			}
		}

		/// <summary>
		/// After each residual line, go back to residual line loading, which leaves for the next
		/// bed origin once the bed has no more lines.
		/// </summary>
		private void CutTask_Cutting_RLine_WaitDone(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
				m_curCutTask = CutTaskEnum.T10_CutRLine_Load;
				CutTask(CutTaskFeedBackEnum.Yes);
				break;
			case CutTaskFeedBackEnum.No:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(73);
				initDo_Pause();
				break;
			case CutTaskFeedBackEnum.EndCut:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				StopMotionMove(82);
				break;
			}
		}

		/// <summary>
		/// Here Yes means pause. No and EndCut both end the run in Ready after initDo, with no
		/// motion stop call.
		/// </summary>
		private void CutTask_Cutting(CutTaskFeedBackEnum feedBack)
		{
			switch (feedBack)
			{
			case CutTaskFeedBackEnum.Yes:
				Global.curInfo = Info.CutTask_Puse;
				m_curCutTask = CutTaskEnum.Pause;
				HardWareSet.GMShandle.GcodeBufferStop();
				StopMotionMove(74);
				initDo_Pause();
				break;
			case CutTaskFeedBackEnum.EndCut:
			case CutTaskFeedBackEnum.No:
				m_curTask = SysRunStatus.Ready;
				m_curCutTask = CutTaskEnum.None;
				initDo();
				break;
			}
		}
	}
}
