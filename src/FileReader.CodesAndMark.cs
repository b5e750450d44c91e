/*
 * Turns a tokenised mark file, whose first token must be "HMark", into cut data stored in a
 * OneCutData: loci with their position lists, repeat lines, needle-eye points and punch points,
 * followed by residual cloth lines. It also declares regular-expression patterns for command
 * tokens, shared static lists and the plain geometry structs used by the reader. GetPosData_Mark
 * works in two phases switched by the bAnalyLocus flag. Before an "M0" token, tokens build loci.
 * After it, only CX/CY/OCX/OCY and X tokens are read. The current locus, position list, point and
 * repeat line are kept in locals, so the token order matters: N before D2, D2 before coordinates,
 * a coordinate before M19, and M50 before M51. All coordinates are divided by 10.
 */
using System;
using System.Collections;
using adtoCommon;

namespace CutControl
{
	internal partial class FileReader
	{
		#region 变量定义
		#region 代码定义
		private static double regionScale = 100;
		/// <summary>
		/// 打开路径文件名称
		/// </summary>
		private static string m_FileName = "";

		/// <summary>
		/// 大小字
		/// </summary>
		private static string Code_LBSize = "LBSI";

		private static string Code_LBLocation = "LBLO";

		private static string Code_LBAngle = "LBAN";
		private static string Code_LB = "LB-Lable";
		/// <summary>
		/// Each pattern matches a whole token. "\d{1,50}" allows 1 to 50 digits with no decimal
		/// point. The _1 variant takes an unsigned value and the _2 variant takes a leading minus,
		/// so X120 matches Code_X_1 and X-120 matches Code_X_2.
		/// </summary>
		private static string Code_X_1 = "^X\\d{1,50}$";
		private static string Code_X_2 = "^X-\\d{1,50}$";
		private static string Code_Y_1 = "^Y\\d{1,50}$";
		private static string Code_Y_2 = "^Y-\\d{1,50}$";
		/// <summary>
		/// The four XY variants cover the four sign combinations: both positive, negative X,
		/// negative Y, and both negative.
		/// </summary>
		private static string Code_XY_1 = "^X\\d{1,50}Y\\d{1,50}$";
		private static string Code_XY_2 = "^X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_XY_3 = "^X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_XY_4 = "^X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M15 = "^M15$";
		private static string Code_M14 = "^M14$";
		private static string Code_D1 = "^D1$";
		private static string Code_D2 = "^D2$";

		/// <summary>
		/// Variants 1 to 4 put the M15 code before the coordinates, and variants 5 to 8 put it
		/// after them. For example, M15X10Y-5 matches Code_M15XY_3 and X10Y-5M15 matches
		/// Code_M15XY_7.
		/// </summary>
		private static string Code_M15XY_1 = "^M15X\\d{1,50}Y\\d{1,50}$";
		private static string Code_M15XY_2 = "^M15X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_M15XY_3 = "^M15X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M15XY_4 = "^M15X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M15XY_5 = "^X\\d{1,50}Y\\d{1,50}M15$";
		private static string Code_M15XY_6 = "^X-\\d{1,50}Y\\d{1,50}M15$";
		private static string Code_M15XY_7 = "^X\\d{1,50}Y-\\d{1,50}M15$";
		private static string Code_M15XY_8 = "^X-\\d{1,50}Y-\\d{1,50}M15$";

		private static string Code_M15X_1 = "^M15X\\d{1,50}$";
		private static string Code_M15X_2 = "^M15X-\\d{1,50}$";
		private static string Code_M15X_3 = "^X\\d{1,50}M15$";
		private static string Code_M15X_4 = "^X-\\d{1,50}M15$";

		private static string Code_M15Y_1 = "^M15Y\\d{1,50}$";
		private static string Code_M15Y_2 = "^M15Y-\\d{1,50}$";
		private static string Code_M15Y_3 = "^Y\\d{1,50}M15$";
		private static string Code_M15Y_4 = "^Y-\\d{1,50}M15$";

		private static string Code_M14XY_1 = "^M14X\\d{1,50}Y\\d{1,50}$";
		private static string Code_M14XY_2 = "^M14X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_M14XY_3 = "^M14X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M14XY_4 = "^M14X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M14XY_5 = "^X\\d{1,50}Y\\d{1,50}M14$";
		private static string Code_M14XY_6 = "^X-\\d{1,50}Y\\d{1,50}M14$";
		private static string Code_M14XY_7 = "^X\\d{1,50}Y-\\d{1,50}M14$";
		private static string Code_M14XY_8 = "^X-\\d{1,50}Y-\\d{1,50}M14$";

		private static string Code_M14X_1 = "^M14X\\d{1,50}$";
		private static string Code_M14X_2 = "^M14X-\\d{1,50}$";
		private static string Code_M14X_3 = "^X\\d{1,50}M14$";
		private static string Code_M14X_4 = "^X-\\d{1,50}M14$";

		private static string Code_M14Y_1 = "^M14Y\\d{1,50}$";
		private static string Code_M14Y_2 = "^M14Y-\\d{1,50}$";
		private static string Code_M14Y_3 = "^Y\\d{1,50}M14$";
		private static string Code_M14Y_4 = "^Y-\\d{1,50}M14$";

		private static string Code_M43XY_1 = "^M43X\\d{1,50}Y\\d{1,50}$";
		private static string Code_M43XY_2 = "^M43X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_M43XY_3 = "^M43X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M43XY_4 = "^M43X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M43XY_5 = "^X\\d{1,50}Y\\d{1,50}M43$";
		private static string Code_M43XY_6 = "^X-\\d{1,50}Y\\d{1,50}M43$";
		private static string Code_M43XY_7 = "^X\\d{1,50}Y-\\d{1,50}M43$";
		private static string Code_M43XY_8 = "^X-\\d{1,50}Y-\\d{1,50}M43$";
		/// <summary>
		/// Variants 9 to 12 carry both an M15 prefix and an M43 suffix, for example M15X-10Y20M43.
		/// </summary>
		private static string Code_M43XY_9 = "^M15X\\d{1,50}Y\\d{1,50}M43$";
		private static string Code_M43XY_10 = "^M15X-\\d{1,50}Y\\d{1,50}M43$";
		private static string Code_M43XY_11 = "^M15X\\d{1,50}Y-\\d{1,50}M43$";
		private static string Code_M43XY_12 = "^M15X-\\d{1,50}Y-\\d{1,50}M43$";

		private static string Code_M43X_1 = "^M43X\\d{1,50}$";
		private static string Code_M43X_2 = "^M43X-\\d{1,50}$";
		private static string Code_M43X_3 = "^X\\d{1,50}M43$";
		private static string Code_M43X_4 = "^X-\\d{1,50}M43$";
		private static string Code_M43X_5 = "^M15X\\d{1,50}M43$";
		private static string Code_M43X_6 = "^M15X-\\d{1,50}M43$";


		private static string Code_M43Y_1 = "^M43Y\\d{1,50}$";
		private static string Code_M43Y_2 = "^M43Y-\\d{1,50}$";
		private static string Code_M43Y_3 = "^Y\\d{1,50}M43$";
		private static string Code_M43Y_4 = "^Y-\\d{1,50}M43$";
		private static string Code_M43Y_5 = "^M15Y\\d{1,50}M43$";
		private static string Code_M43Y_6 = "^M15Y-\\d{1,50}M43$";

		private static string Code_M44XY_1 = "^M44X\\d{1,50}Y\\d{1,50}$";
		private static string Code_M44XY_2 = "^M44X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_M44XY_3 = "^M44X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M44XY_4 = "^M44X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M44XY_5 = "^X\\d{1,50}Y\\d{1,50}M44$";
		private static string Code_M44XY_6 = "^X-\\d{1,50}Y\\d{1,50}M44$";
		private static string Code_M44XY_7 = "^X\\d{1,50}Y-\\d{1,50}M44$";
		private static string Code_M44XY_8 = "^X-\\d{1,50}Y-\\d{1,50}M44$";
		private static string Code_M44XY_9 = "^M15X\\d{1,50}Y\\d{1,50}M44$";
		private static string Code_M44XY_10 = "^M15X-\\d{1,50}Y\\d{1,50}M44$";
		private static string Code_M44XY_11 = "^M15X\\d{1,50}Y-\\d{1,50}M44$";
		private static string Code_M44XY_12 = "^M15X-\\d{1,50}Y-\\d{1,50}M44$";

		private static string Code_M44X_1 = "^M44X\\d{1,50}$";
		private static string Code_M44X_2 = "^M44X-\\d{1,50}$";
		private static string Code_M44X_3 = "^X\\d{1,50}M44$";
		private static string Code_M44X_4 = "^X-\\d{1,50}M44$";
		private static string Code_M44X_5 = "^M15X\\d{1,50}M44$";
		private static string Code_M44X_6 = "^M15X-\\d{1,50}M44$";

		private static string Code_M44Y_1 = "^M44Y\\d{1,50}$";
		private static string Code_M44Y_2 = "^M44Y-\\d{1,50}$";
		private static string Code_M44Y_3 = "^Y\\d{1,50}M44$";
		private static string Code_M44Y_4 = "^Y-\\d{1,50}M44$";
		private static string Code_M44Y_5 = "^M15Y\\d{1,50}M44$";
		private static string Code_M44Y_6 = "^M15Y-\\d{1,50}M44$";

		/// <summary>
		/// H and N take an unsigned number only. The Q patterns follow the same sign scheme as the
		/// X/Y patterns, with a Q prefix.
		/// </summary>
		private static string Code_H = "^H\\d{1,50}$";
		private static string Code_N = "^N\\d{1,50}$";
		private static string Code_QXY_1 = "^QX\\d{1,50}Y\\d{1,50}$";
		private static string Code_QXY_2 = "^QX-\\d{1,50}Y\\d{1,50}$";
		private static string Code_QXY_3 = "^QX\\d{1,50}Y-\\d{1,50}$";
		private static string Code_QXY_4 = "^QX-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_QX_1 = "^QX\\d{1,50}$";
		private static string Code_QX_2 = "^QX-\\d{1,50}$";
		private static string Code_QY_1 = "^QY\\d{1,50}$";
		private static string Code_QY_2 = "^QY-\\d{1,50}$";

		private static string Code_D1XY_1 = "^D1X\\d{1,50}Y\\d{1,50}$";
		private static string Code_D1XY_2 = "^D1X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_D1XY_3 = "^D1X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_D1XY_4 = "^D1X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_D1XY_5 = "^X\\d{1,50}Y\\d{1,50}D1$";
		private static string Code_D1XY_6 = "^X-\\d{1,50}Y\\d{1,50}D1$";
		private static string Code_D1XY_7 = "^X\\d{1,50}Y-\\d{1,50}D1$";
		private static string Code_D1XY_8 = "^X-\\d{1,50}Y-\\d{1,50}D1$";

		private static string Code_D1X_1 = "^D1X\\d{1,50}$";
		private static string Code_D1X_2 = "^D1X-\\d{1,50}$";
		private static string Code_D1X_3 = "^X\\d{1,50}D1$";
		private static string Code_D1X_4 = "^X-\\d{1,50}D1$";

		private static string Code_D1Y_1 = "^D1Y\\d{1,50}$";
		private static string Code_D1Y_2 = "^D1Y-\\d{1,50}$";
		private static string Code_D1Y_3 = "^Y\\d{1,50}D1$";
		private static string Code_D1Y_4 = "^Y-\\d{1,50}D1$";

		private static string Code_D2XY_1 = "^D2X\\d{1,50}Y\\d{1,50}$";
		private static string Code_D2XY_2 = "^D2X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_D2XY_3 = "^D2X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_D2XY_4 = "^D2X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_D2XY_5 = "^X\\d{1,50}Y\\d{1,50}D2$";
		private static string Code_D2XY_6 = "^X-\\d{1,50}Y\\d{1,50}D2$";
		private static string Code_D2XY_7 = "^X\\d{1,50}Y-\\d{1,50}D2$";
		private static string Code_D2XY_8 = "^X-\\d{1,50}Y-\\d{1,50}D2$";

		private static string Code_D2X_1 = "^D2X\\d{1,50}$";
		private static string Code_D2X_2 = "^D2X-\\d{1,50}$";
		private static string Code_D2X_3 = "^X\\d{1,50}D2$";
		private static string Code_D2X_4 = "^X-\\d{1,50}D2$";

		private static string Code_D2Y_1 = "^D2Y\\d{1,50}$";
		private static string Code_D2Y_2 = "^D2Y-\\d{1,50}$";
		private static string Code_D2Y_3 = "^Y\\d{1,50}D2$";
		private static string Code_D2Y_4 = "^Y-\\d{1,50}D2$";

		private static string Code_M18XY_1 = "^M18X\\d{1,50}Y\\d{1,50}$";
		private static string Code_M18XY_2 = "^M18X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_M18XY_3 = "^M18X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M18XY_4 = "^M18X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M18XY_5 = "^X\\d{1,50}Y\\d{1,50}M18$";
		private static string Code_M18XY_6 = "^X-\\d{1,50}Y\\d{1,50}M18$";
		private static string Code_M18XY_7 = "^X\\d{1,50}Y-\\d{1,50}M18$";
		private static string Code_M18XY_8 = "^X-\\d{1,50}Y-\\d{1,50}M18$";

		private static string Code_M19XY_1 = "^M19X\\d{1,50}Y\\d{1,50}$";
		private static string Code_M19XY_2 = "^M19X-\\d{1,50}Y\\d{1,50}$";
		private static string Code_M19XY_3 = "^M19X\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M19XY_4 = "^M19X-\\d{1,50}Y-\\d{1,50}$";
		private static string Code_M19XY_5 = "^X\\d{1,50}Y\\d{1,50}M19$";
		private static string Code_M19XY_6 = "^X-\\d{1,50}Y\\d{1,50}M19$";
		private static string Code_M19XY_7 = "^X\\d{1,50}Y-\\d{1,50}M19$";
		private static string Code_M19XY_8 = "^X-\\d{1,50}Y-\\d{1,50}M19$";

		private static string Code_M18 = "^M18$";
		private static string Code_M19 = "^M19$";
		private static string Code_M43 = "^M43$";
		private static string Code_M44 = "^M44$";
		private static string Code_M69 = "^M69$";
		private static string Code_M20 = "^M20$";
		private static string Code_M0 = "^M0$";
		private static string Code_M00 = "^M00$";
		#endregion

		//存放路径坐标变量
		
		public static  System.Collections.ArrayList LineList = new ArrayList();
		public static System.Collections.ArrayList ArcList = new ArrayList();
		public static System.Collections.ArrayList PathList = new ArrayList();
		public static bool m_bFileLoadSuc = false;
		#endregion
		#region DXF方向
		private static int CW = 0;
		private static int CCW = 1;
		#endregion
		#region struct LINE
		public struct LINE
		{
			public double StartX;
			public double StartY;
			public double StartZ;
			public double EndX;
			public double EndY;
			public double EndZ;
			public double k;
			public double Angel;
		}
		#endregion
	
		#region struct ARC
		public struct ARC
		{
			public double CenterX;
			public double CenterY;
			public double CenterZ;
			public double Radiu;

			public double Start_X;
			public double Start_Y;
			public double End_X;
			public double End_Y;
			public int MoveDirection;
			public double SAngle;
			public double EAngle;
		}
		#endregion

		#region struct PATH
		public struct PATH
		{
			public uint Type;
			public double CenterX;
			public double CenterY;
			public double EndX;
			public double EndY;
			public uint Direction;
			public double StartAngel;
			public double EndAngel;
		}
		#endregion

		#region struct POINT
		public struct POINT
		{
			public double X;
			public double Y;
		}
		#endregion

		#region enum Type
		public enum Type
		{
			XX = 0,
			LINE = 1,
			ARC = 2,
		}
		#endregion

		#region pribevexDXFMotionReader
		class pribevexDXFMotionReader
		{
			#region pribevexDXFMotionReader
			public pribevexDXFMotionReader()
			{
			}
			#endregion
		}
		#endregion
		
		/// <summary>
		/// Truncated to ten decimal places, so results computed with it differ slightly from those
		/// computed with Math.PI.
		/// </summary>
		public static double PI = 3.1415926535;

		public FileReader()
		{
		}

		#region 裁片文件数据-M指令
		private static bool GetPosData_Mark(OneCutData datasave,string[] data)
		{
			// Running ID for needle-eye points. It counts across all loci parsed in one call and
			// is not reset per locus.
			int lineindexs = 0;
			LocusPos locusPoint = null;
			OneLocus curcutline = null;
			RepeatLine curRline = null;
			OnePosList curlinelist = null;
			PunchPos dingPoint = null;
			PointID tPointID = null;
			// The HMark check runs only for a non-empty array. An empty array skips the loop and
			// returns true with nothing added.
			if (data.Length > 0)
			{
				if (data[0] != "HMark")
					return false;
			}
			// Turns true at the first M0 and is never reset, so every token after M0 goes through
			// the residual-cloth branch.
			bool bAnalyLocus = false;
			// X tokens that arrive after M0 but before the first CX/CY/OCX/OCY token are written
			// into this object, which is never added to ResidualClothLineList.
			ResidualClothLine tResidualClothLine = new ResidualClothLine();
			int cur_Locus = 0;
			int Next_Locus = 0;
			for (int i = 0; i < data.Length; i++)
			{
				if (!bAnalyLocus)//没有开始解析图形
				{
					// Before a new locus starts, the previous one is pruned. Empty position lists
					// are removed, and if none remain the locus itself is removed from datasave.
					if (data[i].StartsWith("N"))
					{
						//新的轨迹
						if (curcutline != null)
						{
							for (int t = 0; t < curcutline.PosList.Count; t++)
							{
								if (curcutline.PosList[t].PosList.Count == 0)
								{
									// RemoveAt shifts the later lists down by one, so t is
									// decremented to check the same index again.
									curcutline.PosList.RemoveAt(t);
									t--;
								}
							}
							if (curcutline.PosList.Count == 0)
								datasave.LocusList.Remove(curcutline);
						}
						//开始读轨迹信息
						OneLocus tcutline = new OneLocus();
						// The number after N becomes the serial number. For example, N12 gives 12.
						tcutline.SerialNum = Convert.ToInt32(data[i].Substring(1));
						cur_Locus = tcutline.SerialNum;
						datasave.LocusList.Add(tcutline);
						curcutline = tcutline;
					}
					else if (data[i] == "D2")
					{
						// D2 opens a new position list on the current locus. An N token must come
						// first, because curcutline is dereferenced with no null check.
						OnePosList tlinelist = new OnePosList();
						curcutline.PosList.Add(tlinelist);
						curlinelist = tlinelist;
					}
					else if (data[i] == "M0")
					{
						// Ends locus parsing. Later tokens are read only as residual cloth lines.
						bAnalyLocus = true;
						Next_Locus = cur_Locus + 1;
					}
					else if (data[i] == "OnLocus")
					{
						if (curcutline != null)
							curcutline.IsNonLocus = true;
					}
					else if (data[i] == "MoNiLocus")
					{
						curcutline.IsMoNiLocus = true;
					}
					else if (data[i].StartsWith("X"))
					{
						//是坐标
						if (data[i].Contains("M50"))
						{

							// The M50 and M51 tests come before the Q and generic M tests, so
							// X10Y20M50 starts a repeat line rather than becoming a punch point.
							// For X120Y-45M50, the text before M is X120Y-45, which splits into
							// X120 and -45, so the start is (12.0, -4.5).
							RepeatLine tRline = new RepeatLine();
							string[] poses = StringHelper.SplitString(data[i], 'M');
							string[] pos = StringHelper.SplitString(poses[0], 'Y');
							tRline.StartPos.X = Convert.ToDouble(pos[0].Substring(1)) / 10;
							tRline.StartPos.Y = Convert.ToDouble(pos[1]) / 10;
							curRline = tRline;
						}
						else if (data[i].Contains("M51"))
						{
							// M51 closes the repeat line opened by the latest M50 and adds it to
							// the current locus. Without an earlier M50, curRline is null here.
							string[] poses = StringHelper.SplitString(data[i], 'M');
							string[] pos = StringHelper.SplitString(poses[0], 'Y');
							curRline.EndPos.X = Convert.ToDouble(pos[0].Substring(1)) / 10;
							curRline.EndPos.Y = Convert.ToDouble(pos[1]) / 10;
							curcutline.RLine.Add(curRline);
						}
						else if (data[i].Contains("Q"))
						{
							//是针眼点
							tPointID = new PointID();

							// The text before Q holds the coordinate. Each point gets the next
							// lineindexs value as its ID.
							string[] poses = StringHelper.SplitString(data[i], 'Q');
							string[] pos = StringHelper.SplitString(poses[0], 'Y');
							tPointID.X = Convert.ToDouble(pos[0].Substring(1)) / 10;
							tPointID.Y = Convert.ToDouble(pos[1]) / 10;
							tPointID.ID = lineindexs;
							curcutline.ChecksPikesPosList.Add(tPointID);
							lineindexs++;
						}
						else if (data[i].Contains("M"))
						{
							//是钉眼点
							dingPoint = new PunchPos();
							//有可能有代钉眼替剪刀指令，还需要分割
							string[] poses = StringHelper.SplitString(data[i], 'M');
							// For X30Y40M44, poses[1] is "44", which gives a circle of Median size
							// at (3, 4).
							string[] pos = StringHelper.SplitString(poses[0], 'Y');
							dingPoint.Pos.X = Convert.ToDouble(pos[0].Substring(1)) / 10;
							dingPoint.Pos.Y = Convert.ToDouble(pos[1]) / 10;
							switch (poses[1])
							{
								// Codes 43 to 45 select a circle, and codes 46 to 48 select a
								// square, in small, median and big sizes. Any other code leaves
								// PoleType and PoleSize at the values PunchPos starts with.
								case "43":
									dingPoint.PoleType = PunchType.Circle;
									dingPoint.PoleSize = PunchSize.Small;
									break;
								case "44":
									dingPoint.PoleType = PunchType.Circle;
									dingPoint.PoleSize = PunchSize.Median;
									break;
								case "45":
									dingPoint.PoleType = PunchType.Circle;
									dingPoint.PoleSize = PunchSize.Big;
									break;
								case "46":
									dingPoint.PoleType = PunchType.Square;
									dingPoint.PoleSize = PunchSize.Small;
									break;
								case "47":
									dingPoint.PoleType = PunchType.Square;
									dingPoint.PoleSize = PunchSize.Median;
									break;
								case "48":
									dingPoint.PoleType = PunchType.Square;
									dingPoint.PoleSize = PunchSize.Big;
									break;
							}
							curcutline.PolePosList.Add(dingPoint);
						}
						else
						{
							// data[i - 1] always exists here, because data[0] is "HMark", which
							// does not start with X, so this branch is reached only with i of at
							// least 1.
							if (data[i] != data[i - 1])//如果后一条，跟当前的坐标点相同，则直接跳过
							{
								LocusPos tLocusPos = new LocusPos();
								//是切割坐标
								string[] pos;
								
								// A P suffix carries knife flags and is cut off before the Y
								// split. For example, X100Y50P1 parses as (10, 5) with CutDown
								// set.
								if (data[i].Contains("P"))
								{
									pos = StringHelper.SplitString(data[i], 'P');
									pos = StringHelper.SplitString(pos[0], 'Y');
								}
								else
								{
									pos = StringHelper.SplitString(data[i], 'Y');
								}
								// Returning here aborts the whole parse, not just this token.
								if (pos.Length != 2)
									return false;
								tLocusPos.Pos.X = Convert.ToDouble(pos[0].Substring(1)) / 10;
								tLocusPos.Pos.Y = Convert.ToDouble(pos[1]) / 10;
								if (data[i].Contains("P1"))//降刀
								{
									tLocusPos.CutDown = true;
								}
								if (data[i].Contains("P2"))//抬刀
								{
									tLocusPos.RaiseCut = KnifeRaise.Raise;
								}
								if (data[i].Contains("P3"))//刀口部抬起
								{
									tLocusPos.RaiseCut = KnifeRaise.NotRaise;
								}
								locusPoint = tLocusPos;
								// locusPoint is assigned before this check, so it already points
								// at the new point even when the parse is aborted.
								if (curlinelist == null)
									return false;
								if (curlinelist.PosList.Count > 0)
								{
									double X = curlinelist.PosList[curlinelist.PosList.Count - 1].Pos.X;
									double Y = curlinelist.PosList[curlinelist.PosList.Count - 1].Pos.Y;
									double difX = Math.Abs(tLocusPos.Pos.X - X);
									double difY = Math.Abs(tLocusPos.Pos.Y - Y);
									// The point is skipped only when both |dx| and |dy| are below
									// 0.099. With a last point of (10.0, 5.0), the point (10.05,
									// 5.02) is skipped, but (10.05, 5.3) is added because dy is
									// 0.3.
									if (!(difX - 0.1 < -0.001) || !(difY - 0.1 < -0.001))//如果小于1个丝，则跳过，不添加该坐标
										curlinelist.PosList.Add(tLocusPos);
									else
									{
										if(curlinelist.PosList.Count>0)
											locusPoint=curlinelist.PosList[curlinelist.PosList.Count-1];
									}
								}
								else
									curlinelist.PosList.Add(tLocusPos);
							}
						}
					}

					else if (data[i] == "M19")
					{
						// M19 consumes the next token as the end of an IVU cut that starts at the
						// latest locus point. If M19 is the last token, the incremented index runs
						// past the array.
						i++;
						string[] pos = StringHelper.SplitString(data[i], 'Y');
						if (pos.Length != 2)
							return false;
						locusPoint.IVUCutPos.Pos.X = Convert.ToDouble(pos[0].Substring(1)) / 10;
						locusPoint.IVUCutPos.Pos.Y = Convert.ToDouble(pos[1]) / 10;
						//计算刀宽刀长
						locusPoint.IVUCutPos.CutWidth = 0;
						// The cut length is the straight-line distance from the locus point. For
						// example, from (0, 0) to X30Y40, that is (3, 4), the length is 5.
						locusPoint.IVUCutPos.CutLen = Math.Sqrt((locusPoint.IVUCutPos.Pos.X - locusPoint.Pos.X) * (locusPoint.IVUCutPos.Pos.X - locusPoint.Pos.X) +
							(locusPoint.IVUCutPos.Pos.Y - locusPoint.Pos.Y) * (locusPoint.IVUCutPos.Pos.Y - locusPoint.Pos.Y));
						locusPoint.Pointtype = PointType.ICutpos;
					}
				}
				else 
				{
					// C-prefixed tokens do not start with X, so they never reach the coordinate
					// branch below.
					if (data[i].StartsWith("CX") || data[i].StartsWith("CY") || data[i].StartsWith("OCX") || data[i].StartsWith("OCY"))//说明是刀沿线
					{
						tResidualClothLine = new ResidualClothLine();
						if (data[i].StartsWith("CX") || data[i].StartsWith("CY"))
							tResidualClothLine.IsOutLine = false;//轮廓线
						else
							tResidualClothLine.IsOutLine = true;//内轮廓线

						// The line is added before its coordinates are known. The X token that
						// follows fills it in through tResidualClothLine.
						datasave.ResidualClothLineList.Add(tResidualClothLine);
				
					}
					else if (data[i].StartsWith("X"))//是坐标
					{
						Point P1 = new Point();
						Point P2 = new Point();

						// A residual token holds two points separated by a comma. For example,
						// X100Y200,X300Y-50 gives a line from (10, 20) to (30, -5).
						string[] temp = StringHelper.SplitString(data[i], ',');
						string str1 = temp[0];
						string str2 = temp[1];
				
						string[] pos1 = StringHelper.SplitString(str1, 'Y');
						string[] pos2 = StringHelper.SplitString(str2, 'Y');
						P1.X = Convert.ToDouble(pos1[0].Substring(1)) / 10;
						P1.Y = Convert.ToDouble(pos1[1]) / 10;
						P2.X = Convert.ToDouble(pos2[0].Substring(1)) / 10;
						P2.Y = Convert.ToDouble(pos2[1]) / 10;

						if (tResidualClothLine == null)
							tResidualClothLine = new ResidualClothLine();
						// A second X token for the same line overwrites these fields, so only the
						// last pair is kept.
						tResidualClothLine.SX = P1.X;
						tResidualClothLine.SY = P1.Y;
						tResidualClothLine.EX = P2.X;
						tResidualClothLine.EY = P2.Y;
					}
				}
			}
			
			return true;
		}

		#endregion
	}
}
