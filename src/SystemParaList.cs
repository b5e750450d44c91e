/*
 * Keeps cylinder feedback modes, cylinder timeout and delay times, a vacuum wait limit and a GCode
 * log switch as process-wide static state, and saves and loads them as an INI file or an XML file.
 * Every value is stored through a property setter that clamps it, either to its MinV_/MaxV_ pair
 * or to 0..1 for modes, so values loaded from either file are range-checked the same way as values
 * set in code. The INI side keeps one shared IniFile object whose Path the path-taking overloads
 * switch for the call and then set back to the default. The XML side opens a new document on each
 * read and a new writer on each write, both using a System root. Folder or file creation errors
 * are not thrown; they are turned into a file IO alarm in global state and the call goes on.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Data;
using System.Xml;
using System.Security.Cryptography;

namespace CutControl
{
	/// <summary>
	/// All members are static, so there is one copy of these settings per process and every caller
	/// reads and writes the same values.
	/// </summary>
	public class SystemParaList
	{
		/// <summary>
		/// Backing fields, assigned only inside the property setters in this class, so each holds
		/// an already-clamped value. Before any read or set they hold type defaults (0, 0.0, the
		/// enum's 0 value), because field initialization does not go through the setters.
		/// </summary>
		private static CylinderMode knifeCylinderUpMode;
		private static CylinderMode knifeCylinderDownMode;
		private static CylinderMode punchCylinderUpMode;
		private static CylinderMode punchCylinderDownMode;
		private static CylinderMode grindKnifeCylinderDownMode;
		private static CylinderMode clothPushCylinderUpMode;
		private static int knifeCylinderUpAlarmTime;
		private static int knifeCylinderDownAlarmTime;
		private static int punchCylinderUpAlarmTime;
		private static int punchCylinderDownAlarmTime;
		private static int grindKnifeCylinderDownAlarmTime;
		private static int clothPushCylinderUpAlarmTime;
		private static double knifeCylinderUpDelayTime;
		private static double knifeCylinderDownDelayTime;
		private static double punchCylinderUpDelayTime;
		private static double punchCylinderDownDelayTime;
		private static double grindKnifeCylinderDownDelayTime;
		private static double clothPushCylinderUpDelayTime;
		/// <summary>
		/// Each setting has a group of public descriptor fields: a label in Name_, limits in
		/// MinV_/MaxV_, a unit in Unit_ and a RowIndex_. Mode settings use empty strings for limits
		/// and unit, because no numeric range applies, and add two Option_ labels, matching the two
		/// values 0 and 1 that the mode setters allow.
		/// </summary>
		public static string Name_KnifeCylinderUpMode = "刀具气缸上升反馈模式";
		public static string MaxV_KnifeCylinderUpMode = "";
		public static string MinV_KnifeCylinderUpMode = "";
		public static string Unit_KnifeCylinderUpMode = "";
		public static string Option_KnifeCylinderUpMode_DI = "DI反馈";
		public static string Option_KnifeCylinderUpMode_Delay = "延时反馈";
		/// <summary>
		/// RowIndex_ fields start at 0 and nothing in this class reads or changes them.
		/// </summary>
		public static int RowIndex_KnifeCylinderUpMode = 0;
		public static string Name_KnifeCylinderDownMode = "刀具气缸下降反馈模式";
		public static string MaxV_KnifeCylinderDownMode = "";
		public static string MinV_KnifeCylinderDownMode = "";
		public static string Unit_KnifeCylinderDownMode = "";
		public static string Option_KnifeCylinderDownMode_DI = "DI反馈";
		public static string Option_KnifeCylinderDownMode_Delay = "延时反馈";
		public static int RowIndex_KnifeCylinderDownMode = 0;
		public static string Name_PunchCylinderUpMode = "冲孔气缸上升反馈模式";
		public static string MaxV_PunchCylinderUpMode = "";
		public static string MinV_PunchCylinderUpMode = "";
		public static string Unit_PunchCylinderUpMode = "";
		public static string Option_PunchCylinderUpMode_DI = "DI反馈";
		public static string Option_PunchCylinderUpMode_Delay = "延时反馈";
		public static int RowIndex_PunchCylinderUpMode = 0;
		public static string Name_PunchCylinderDownMode = "冲孔气缸下降反馈模式";
		public static string MaxV_PunchCylinderDownMode = "";
		public static string MinV_PunchCylinderDownMode = "";
		public static string Unit_PunchCylinderDownMode = "";
		public static string Option_PunchCylinderDownMode_DI = "DI反馈";
		public static string Option_PunchCylinderDownMode_Delay = "延时反馈";
		public static int RowIndex_PunchCylinderDownMode = 0;
		public static string Name_GrindKnifeCylinderDownMode = "研磨气缸下降反馈模式";
		public static string MaxV_GrindKnifeCylinderDownMode = "";
		public static string MinV_GrindKnifeCylinderDownMode = "";
		public static string Unit_GrindKnifeCylinderDownMode = "";
		public static string Option_GrindKnifeCylinderDownMode_DI = "DI反馈";
		public static string Option_GrindKnifeCylinderDownMode_Delay = "延时反馈";
		public static int RowIndex_GrindKnifeCylinderDownMode = 0;
		public static string Name_ClothPushCylinderUpMode = "布料压气缸上升反馈模式";
		public static string MaxV_ClothPushCylinderUpMode = "";
		public static string MinV_ClothPushCylinderUpMode = "";
		public static string Unit_ClothPushCylinderUpMode = "";
		public static string Option_ClothPushCylinderUpMode_DI = "DI反馈";
		public static string Option_ClothPushCylinderUpMode_Delay = "延时反馈";
		public static int RowIndex_ClothPushCylinderUpMode = 0;
		/// <summary>
		/// Alarm times are ints in seconds. The setters read these public MinV_/MaxV_ fields on
		/// every assignment, so changing a limit here changes the clamp for later sets but leaves
		/// values already stored untouched.
		/// </summary>
		public static string Name_KnifeCylinderUpAlarmTime = "刀具气缸上升超时时间";
		public static int MaxV_KnifeCylinderUpAlarmTime = 50;
		public static int MinV_KnifeCylinderUpAlarmTime = 0;
		public static string Unit_KnifeCylinderUpAlarmTime = "s";
		public static int RowIndex_KnifeCylinderUpAlarmTime = 0;
		/// <summary>
		/// Backing field for WaitVaccumRunNormalAlarmTime. Its setter clamps it with the
		/// MinV_/MaxV_ pair declared further down, 0..100.
		/// </summary>
		private static int waitVaccumRunNormalAlarmTime;
		public static string Name_KnifeCylinderDownAlarmTime = "刀具气缸下降超时时间";
		public static int MaxV_KnifeCylinderDownAlarmTime = 50;
		public static int MinV_KnifeCylinderDownAlarmTime = 0;
		public static string Unit_KnifeCylinderDownAlarmTime = "s";
		public static int RowIndex_KnifeCylinderDownAlarmTime = 0;
		public static string Name_PunchCylinderUpAlarmTime = "冲孔气缸上升超时时间";
		public static int MaxV_PunchCylinderUpAlarmTime = 50;
		public static int MinV_PunchCylinderUpAlarmTime = 0;
		public static string Unit_PunchCylinderUpAlarmTime = "s";
		public static int RowIndex_PunchCylinderUpAlarmTime = 0;
		public static string Name_PunchCylinderDownAlarmTime = "冲孔气缸下降超时时间";
		public static int MaxV_PunchCylinderDownAlarmTime = 50;
		public static int MinV_PunchCylinderDownAlarmTime = 0;
		public static string Unit_PunchCylinderDownAlarmTime = "s";
		public static int RowIndex_PunchCylinderDownAlarmTime = 0;
		public static string Name_GrindKnifeCylinderDownAlarmTime = "研磨气缸下降超时时间";
		public static int MaxV_GrindKnifeCylinderDownAlarmTime = 50;
		public static int MinV_GrindKnifeCylinderDownAlarmTime = 0;
		public static string Unit_GrindKnifeCylinderDownAlarmTime = "s";
		public static int RowIndex_GrindKnifeCylinderDownAlarmTime = 0;
		public static string Name_ClothPushCylinderUpAlarmTime = "布料压气缸上升超时时间";
		public static int MaxV_ClothPushCylinderUpAlarmTime = 50;
		public static int MinV_ClothPushCylinderUpAlarmTime = 0;
		public static string Unit_ClothPushCylinderUpAlarmTime = "s";
		public static int RowIndex_ClothPushCylinderUpAlarmTime = 0;
		/// <summary>
		/// Delay times are doubles in seconds, 0.1 to 20. The double Getrange rounds a bound to two
		/// decimals when it clamps, which leaves 0.1 and 20 as they are.
		/// </summary>
		public static string Name_KnifeCylinderUpDelayTime = "刀具气缸上升延时时间";
		public static double MaxV_KnifeCylinderUpDelayTime = 20;
		public static double MinV_KnifeCylinderUpDelayTime = 0.1;
		public static string Unit_KnifeCylinderUpDelayTime = "s";
		public static int RowIndex_KnifeCylinderUpDelayTime = 0;
		public static string Name_KnifeCylinderDownDelayTime = "刀具气缸下降延时时间";
		public static double MaxV_KnifeCylinderDownDelayTime = 20;
		public static double MinV_KnifeCylinderDownDelayTime = 0.1;
		public static string Unit_KnifeCylinderDownDelayTime = "s";
		public static int RowIndex_KnifeCylinderDownDelayTime = 0;
		public static string Name_PunchCylinderUpDelayTime = "冲孔气缸上升延时时间";
		public static double MaxV_PunchCylinderUpDelayTime = 20;
		public static double MinV_PunchCylinderUpDelayTime = 0.1;
		public static string Unit_PunchCylinderUpDelayTime = "s";
		public static int RowIndex_PunchCylinderUpDelayTime = 0;
		public static string Name_PunchCylinderDownDelayTime = "冲孔气缸下降延时时间";
		public static double MaxV_PunchCylinderDownDelayTime = 20;
		public static double MinV_PunchCylinderDownDelayTime = 0.1;
		public static string Unit_PunchCylinderDownDelayTime = "s";
		public static int RowIndex_PunchCylinderDownDelayTime = 0;
		public static string Name_GrindKnifeCylinderDownDelayTime = "研磨气缸下降延时时间";
		public static double MaxV_GrindKnifeCylinderDownDelayTime = 20;
		public static double MinV_GrindKnifeCylinderDownDelayTime = 0.1;
		public static string Unit_GrindKnifeCylinderDownDelayTime = "s";
		public static int RowIndex_GrindKnifeCylinderDownDelayTime = 0;
		public static string Name_ClothPushCylinderUpDelayTime = "布料压气缸上升延时时间";
		public static double MaxV_ClothPushCylinderUpDelayTime = 20;
		public static double MinV_ClothPushCylinderUpDelayTime = 0.1;
		public static string Unit_ClothPushCylinderUpDelayTime = "s";
		public static int RowIndex_ClothPushCylinderUpDelayTime = 0;
		/// <summary>
		/// This wait limit allows up to 100 s, twice the 50 s ceiling of the cylinder timeouts.
		/// </summary>
		public static string Name_WaitVaccumRunNormalAlarmTime = "真空泵运行正常最大等待时间";
		public static int MaxV_WaitVaccumRunNormalAlarmTime = 100;
		public static int MinV_WaitVaccumRunNormalAlarmTime = 0;
		public static string Unit_WaitVaccumRunNormalAlarmTime = "s";
		public static int RowIndex_WaitVaccumRunNormalAlarmTime = 0;
		/// <summary>
		/// The log setting is a bool, so its limits and unit are empty strings and it carries two
		/// Option_ labels.
		/// </summary>
		public static string Name_ProductGcodeLog = "是否产生GCode日志";
		public static string MaxV_ProductGCodeLog = "";
		public static string MinV_ProductGCodeLog = "";
		public static string Unit_ProductGCodeLog = "";
		public static string Option_ProductGCodeLog_Yes = "生成";
		public static string Option_ProductGCodeLog_No = "不生成";
		public static int RowIndex_ProductGCodeLog = 0;
		/// <summary>
		/// Starts as false; both readers also pass false as this setting's default.
		/// </summary>
		private static bool productGcodeLog = false;
		/// <summary>
		/// The INI and XML files sit in the same folder, and the two paths differ only in file
		/// name. Both start with .\\, so they resolve against the process working directory, not
		/// the executable's folder.
		/// </summary>
		private static string directory = ".\\" + Global.Directory_SysIni;
		private static string Path = ".\\" + Global.Directory_SysIni + "\\SystemPara.ini";
		private static string directory_xml = ".\\" + Global.Directory_SysIni;
		private static string Path_xml = ".\\" + Global.Directory_SysIni + "\\SystemPara.xml";
		/// <summary>
		/// Shared IniFile used by every INI read and write. The path overloads point it at another
		/// file for one call and set it back to Path afterwards, so between calls it refers to the
		/// default file.
		/// </summary>
		private static IniFile inifile;
		/// <summary>
		/// Clamps value in place to [min, max]. A value already in range is left exactly as given;
		/// only a value that gets replaced becomes the bound rounded to two decimals. Example with
		/// bounds 0.1..20: 25.0 becomes 20, 0.05 becomes 0.1, 3.456 stays 3.456.
		/// </summary>
		public static void Getrange(ref double value, double min, double max)
		{
			if (value < min)
			{
				value = Math.Round(min, 2);
			}
			if (value > max)
			{
				value = Math.Round(max, 2);
			}
		}
		/// <summary>
		/// Clamps value in place. Example with 0..50: 60 becomes 50 and -3 becomes 0. The min check
		/// runs first, so if min were above max every value would end at max.
		/// </summary>
		public static void Getrange(ref int value, int min, int max)
		{
			if (value < min)
			{
				value = min;
			}
			if (value > max)
			{
				value = max;
			}
		}
		/// <summary>
		/// Each mode setter converts the enum to its underlying int, clamps that to 0..1 and
		/// converts back, so only two modes can ever be stored. Example: (CylinderMode)2 cast from
		/// a file value becomes (CylinderMode)1, and -1 becomes (CylinderMode)0.
		/// </summary>
		public static CylinderMode KnifeCylinderUpMode
		{
			get
			{
				return SystemParaList.knifeCylinderUpMode;
			}
			set
			{
				// The int copy is needed because Getrange takes a ref int and cannot take the enum
				// value directly.
				int value2 = (int)value;
				SystemParaList.Getrange(ref value2, 0, 1);
				SystemParaList.knifeCylinderUpMode = (CylinderMode)value2;
			}
		}
		/// <summary>
		/// Same 0..1 clamp as KnifeCylinderUpMode.
		/// </summary>
		public static CylinderMode KnifeCylinderDownMode
		{
			get
			{
				return SystemParaList.knifeCylinderDownMode;
			}
			set
			{
				int value2 = (int)value;
				SystemParaList.Getrange(ref value2, 0, 1);
				SystemParaList.knifeCylinderDownMode = (CylinderMode)value2;
			}
		}
		/// <summary>
		/// Same 0..1 clamp; the punch up and down modes are stored separately.
		/// </summary>
		public static CylinderMode PunchCylinderUpMode
		{
			get
			{
				return SystemParaList.punchCylinderUpMode;
			}
			set
			{
				int value2 = (int)value;
				SystemParaList.Getrange(ref value2, 0, 1);
				SystemParaList.punchCylinderUpMode = (CylinderMode)value2;
			}
		}
		public static CylinderMode PunchCylinderDownMode
		{
			get
			{
				return SystemParaList.punchCylinderDownMode;
			}
			set
			{
				int value2 = (int)value;
				SystemParaList.Getrange(ref value2, 0, 1);
				SystemParaList.punchCylinderDownMode = (CylinderMode)value2;
			}
		}
		/// <summary>
		/// Same 0..1 clamp as the other mode setters.
		/// </summary>
		public static CylinderMode GrindKnifeCylinderDownMode
		{
			get
			{
				return SystemParaList.grindKnifeCylinderDownMode;
			}
			set
			{
				int value2 = (int)value;
				SystemParaList.Getrange(ref value2, 0, 1);
				SystemParaList.grindKnifeCylinderDownMode = (CylinderMode)value2;
			}
		}
		public static CylinderMode ClothPushCylinderUpMode
		{
			get
			{
				return SystemParaList.clothPushCylinderUpMode;
			}
			set
			{
				int value2 = (int)value;
				SystemParaList.Getrange(ref value2, 0, 1);
				SystemParaList.clothPushCylinderUpMode = (CylinderMode)value2;
			}
		}
		/// <summary>
		/// Alarm-time setters copy value, clamp the copy to the current MinV_/MaxV_ fields and
		/// store it. Example: 80 becomes 50, and -5 becomes 0.
		/// </summary>
		public static int KnifeCylinderUpAlarmTime
		{
			get
			{
				return SystemParaList.knifeCylinderUpAlarmTime;
			}
			set
			{
				// Clamping a copy and clamping value itself, as the double setters do, give the
				// same result, since value is an ordinary parameter of the setter.
				int value2 = value;
				SystemParaList.Getrange(ref value2, SystemParaList.MinV_KnifeCylinderUpAlarmTime, SystemParaList.MaxV_KnifeCylinderUpAlarmTime);
				SystemParaList.knifeCylinderUpAlarmTime = value2;
			}
		}
		public static int KnifeCylinderDownAlarmTime
		{
			get
			{
				return SystemParaList.knifeCylinderDownAlarmTime;
			}
			set
			{
				int value2 = value;
				SystemParaList.Getrange(ref value2, SystemParaList.MinV_KnifeCylinderDownAlarmTime, SystemParaList.MaxV_KnifeCylinderDownAlarmTime);
				SystemParaList.knifeCylinderDownAlarmTime = value2;
			}
		}
		public static int PunchCylinderUpAlarmTime
		{
			get
			{
				return SystemParaList.punchCylinderUpAlarmTime;
			}
			set
			{
				int value2 = value;
				SystemParaList.Getrange(ref value2, SystemParaList.MinV_PunchCylinderUpAlarmTime, SystemParaList.MaxV_PunchCylinderUpAlarmTime);
				SystemParaList.punchCylinderUpAlarmTime = value2;
			}
		}
		public static int PunchCylinderDownAlarmTime
		{
			get
			{
				return SystemParaList.punchCylinderDownAlarmTime;
			}
			set
			{
				int value2 = value;
				SystemParaList.Getrange(ref value2, SystemParaList.MinV_PunchCylinderDownAlarmTime, SystemParaList.MaxV_PunchCylinderDownAlarmTime);
				SystemParaList.punchCylinderDownAlarmTime = value2;
			}
		}
		public static int GrindKnifeCylinderDownAlarmTime
		{
			get
			{
				return SystemParaList.grindKnifeCylinderDownAlarmTime;
			}
			set
			{
				int value2 = value;
				SystemParaList.Getrange(ref value2, SystemParaList.MinV_GrindKnifeCylinderDownAlarmTime, SystemParaList.MaxV_GrindKnifeCylinderDownAlarmTime);
				SystemParaList.grindKnifeCylinderDownAlarmTime = value2;
			}
		}
		public static int ClothPushCylinderUpAlarmTime
		{
			get
			{
				return SystemParaList.clothPushCylinderUpAlarmTime;
			}
			set
			{
				int value2 = value;
				SystemParaList.Getrange(ref value2, SystemParaList.MinV_ClothPushCylinderUpAlarmTime, SystemParaList.MaxV_ClothPushCylinderUpAlarmTime);
				SystemParaList.clothPushCylinderUpAlarmTime = value2;
			}
		}
		/// <summary>
		/// Same pattern but bounded 0..100. Example: 150 becomes 100, while 80 is kept.
		/// </summary>
		public static int WaitVaccumRunNormalAlarmTime
		{
			get
			{
				return SystemParaList.waitVaccumRunNormalAlarmTime;
			}
			set
			{
				int value2 = value;
				SystemParaList.Getrange(ref value2, SystemParaList.MinV_WaitVaccumRunNormalAlarmTime, SystemParaList.MaxV_WaitVaccumRunNormalAlarmTime);
				SystemParaList.waitVaccumRunNormalAlarmTime = value2;
			}
		}
		/// <summary>
		/// Delay setters pass the setter's value by ref to the double Getrange and store the
		/// clamped result. Example: 0 read from a file is stored as 0.1, and 30 as 20.
		/// </summary>
		public static double KnifeCylinderUpDelayTime
		{
			get
			{
				return SystemParaList.knifeCylinderUpDelayTime;
			}
			set
			{
				SystemParaList.Getrange(ref value, SystemParaList.MinV_KnifeCylinderUpDelayTime, SystemParaList.MaxV_KnifeCylinderUpDelayTime);
				SystemParaList.knifeCylinderUpDelayTime = value;
			}
		}
		public static double KnifeCylinderDownDelayTime
		{
			get
			{
				return SystemParaList.knifeCylinderDownDelayTime;
			}
			set
			{
				SystemParaList.Getrange(ref value, SystemParaList.MinV_KnifeCylinderDownDelayTime, SystemParaList.MaxV_KnifeCylinderDownDelayTime);
				SystemParaList.knifeCylinderDownDelayTime = value;
			}
		}
		public static double PunchCylinderUpDelayTime
		{
			get
			{
				return SystemParaList.punchCylinderUpDelayTime;
			}
			set
			{
				SystemParaList.Getrange(ref value, SystemParaList.MinV_PunchCylinderUpDelayTime, SystemParaList.MaxV_PunchCylinderUpDelayTime);
				SystemParaList.punchCylinderUpDelayTime = value;
			}
		}
		public static double PunchCylinderDownDelayTime
		{
			get
			{
				return SystemParaList.punchCylinderDownDelayTime;
			}
			set
			{
				SystemParaList.Getrange(ref value, SystemParaList.MinV_PunchCylinderDownDelayTime, SystemParaList.MaxV_PunchCylinderDownDelayTime);
				SystemParaList.punchCylinderDownDelayTime = value;
			}
		}
		public static double GrindKnifeCylinderDownDelayTime
		{
			get
			{
				return SystemParaList.grindKnifeCylinderDownDelayTime;
			}
			set
			{
				SystemParaList.Getrange(ref value, SystemParaList.MinV_GrindKnifeCylinderDownDelayTime, SystemParaList.MaxV_GrindKnifeCylinderDownDelayTime);
				SystemParaList.grindKnifeCylinderDownDelayTime = value;
			}
		}
		public static double ClothPushCylinderUpDelayTime
		{
			get
			{
				return SystemParaList.clothPushCylinderUpDelayTime;
			}
			set
			{
				SystemParaList.Getrange(ref value, SystemParaList.MinV_ClothPushCylinderUpDelayTime, SystemParaList.MaxV_ClothPushCylinderUpDelayTime);
				SystemParaList.clothPushCylinderUpDelayTime = value;
			}
		}
		/// <summary>
		/// No range check: either bool is stored as given.
		/// </summary>
		public static bool ProductGcodeLog
		{
			get
			{
				return SystemParaList.productGcodeLog;
			}
			set
			{
				SystemParaList.productGcodeLog = value;
			}
		}
		/// <summary>
		/// Makes sure the folder and the INI file exist and that inifile has been built. Any
		/// exception is caught: its message goes to ErrorInfo, Global.curInfo is set to the file IO
		/// alarm and CutCtrl.FIleIOErrorIndex to 83. The caller then continues with whatever steps
		/// did succeed.
		/// </summary>
		private static void CreatPath()
		{
			try
			{
				if (!Directory.Exists(SystemParaList.directory))
				{
					Directory.CreateDirectory(SystemParaList.directory);
				}
				if (!File.Exists(SystemParaList.Path))
				{
					// A missing file is created empty and its stream closed at once, so the handle
					// is released before IniFile uses the file.
					FileStream fileStream = File.Create(SystemParaList.Path);
					fileStream.Close();
				}
				// Built once and then reused by every later call, including after a path overload
				// has changed and restored its Path.
				if (SystemParaList.inifile == null)
				{
					SystemParaList.inifile = new IniFile(SystemParaList.Path);
				}
			}
			catch (Exception ex)
			{
				ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
				Global.curInfo = Info.Alarm_FileIOError;
				CutCtrl.FIleIOErrorIndex = 83;
			}
		}
		/// <summary>
		/// True only when both the folder and the INI file exist. It creates nothing and does not
		/// look at the file's contents.
		/// </summary>
		public static bool IsFileExit()
		{
			return Directory.Exists(SystemParaList.directory) && File.Exists(SystemParaList.Path);
		}
		/// <summary>
		/// Loads every INI setting from the default file.
		/// </summary>
		public static void ReadFile()
		{
			SystemParaList.CreatPath();
			// If CreatPath threw before reaching its own null check, inifile can still be null
			// here, so it is built now to keep readfile from using a null object.
			if (SystemParaList.inifile == null)
			{
				SystemParaList.inifile = new IniFile(SystemParaList.Path);
			}
			SystemParaList.readfile();
		}
		/// <summary>
		/// CreatPath always runs against the default location, even when another path is given.
		/// When the shared IniFile object already exists, its Path is switched to the given path
		/// for the read and pointed back at the default path afterwards.
		/// </summary>
		public static void ReadFile(string path)
		{
			SystemParaList.CreatPath();
			if (SystemParaList.inifile == null)
			{
				SystemParaList.inifile = new IniFile(SystemParaList.Path);
			}
			else
			{
				SystemParaList.inifile.Path = path;
			}
			SystemParaList.readfile();
			SystemParaList.inifile.Path = SystemParaList.Path;
		}
		/// <summary>
		/// Reads the 20 keys of the System section and assigns each through its property, so file
		/// values are clamped on the way in. Each call passes a default: 10 for alarm times, 1.0
		/// for delays, 1 for modes and false for the log flag. Example: KnifeCylinderUpAlarmTime=80
		/// in the file is stored as 50. Keys are looked up by name, so this read order need not
		/// match the write order.
		/// </summary>
		private static void readfile()
		{
			SystemParaList.KnifeCylinderDownAlarmTime = SystemParaList.inifile.GetInt32("System", "KnifeCylinderDownAlarmTime", 10);
			SystemParaList.KnifeCylinderDownDelayTime = SystemParaList.inifile.GetDouble("System", "KnifeCylinderDownDelayTime", 1.0);
			// The mode is read as a plain int and cast; the cast accepts any int, and the property
			// setter then clamps it to 0..1.
			SystemParaList.KnifeCylinderDownMode = (CylinderMode)SystemParaList.inifile.GetInt32("System", "KnifeCylinderDownMode", 1);
			SystemParaList.KnifeCylinderUpAlarmTime = SystemParaList.inifile.GetInt32("System", "KnifeCylinderUpAlarmTime", 10);
			SystemParaList.KnifeCylinderUpDelayTime = SystemParaList.inifile.GetDouble("System", "KnifeCylinderUpDelayTime", 1.0);
			SystemParaList.KnifeCylinderUpMode = (CylinderMode)SystemParaList.inifile.GetInt32("System", "KnifeCylinderUpMode", 1);
			SystemParaList.GrindKnifeCylinderDownAlarmTime = SystemParaList.inifile.GetInt32("System", "GrindKnifeCylinderDownAlarmTime", 10);
			SystemParaList.GrindKnifeCylinderDownDelayTime = SystemParaList.inifile.GetDouble("System", "GrindKnifeCylinderDownDelayTime", 1.0);
			SystemParaList.GrindKnifeCylinderDownMode = (CylinderMode)SystemParaList.inifile.GetInt32("System", "GrindKnifeCylinderDownMode", 1);
			SystemParaList.ClothPushCylinderUpAlarmTime = SystemParaList.inifile.GetInt32("System", "ClothPushCylinderUpAlarmTime", 10);
			SystemParaList.ClothPushCylinderUpDelayTime = SystemParaList.inifile.GetDouble("System", "ClothPushCylinderUpDelayTime", 1.0);
			SystemParaList.ClothPushCylinderUpMode = (CylinderMode)SystemParaList.inifile.GetInt32("System", "ClothPushCylinderUpMode", 1);
			SystemParaList.PunchCylinderDownAlarmTime = SystemParaList.inifile.GetInt32("System", "PunchCylinderDownAlarmTime", 10);
			SystemParaList.PunchCylinderDownDelayTime = SystemParaList.inifile.GetDouble("System", "PunchCylinderDownDelayTime", 1.0);
			SystemParaList.PunchCylinderDownMode = (CylinderMode)SystemParaList.inifile.GetInt32("System", "PunchCylinderDownMode", 1);
			SystemParaList.PunchCylinderUpAlarmTime = SystemParaList.inifile.GetInt32("System", "PunchCylinderUpAlarmTime", 10);
			SystemParaList.PunchCylinderUpDelayTime = SystemParaList.inifile.GetDouble("System", "PunchCylinderUpDelayTime", 1.0);
			SystemParaList.PunchCylinderUpMode = (CylinderMode)SystemParaList.inifile.GetInt32("System", "PunchCylinderUpMode", 1);
			SystemParaList.ProductGcodeLog = SystemParaList.inifile.GetBool("System", "ProductGcodeLog", false);
			// The default of 10 lies inside this setting's 0..100 range.
			SystemParaList.WaitVaccumRunNormalAlarmTime = SystemParaList.inifile.GetInt32("System", "WaitVaccumRunNormalAlarmTime", 10);
		}
		/// <summary>
		/// Writes the current value of every setting to the default INI file, one key per property
		/// under System. The values come from the properties, so they are already clamped.
		/// </summary>
		public static void WriteFile()
		{
			SystemParaList.CreatPath();
			if (SystemParaList.inifile == null)
			{
				SystemParaList.inifile = new IniFile(SystemParaList.Path);
			}
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderDownAlarmTime", SystemParaList.KnifeCylinderDownAlarmTime);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderDownDelayTime", SystemParaList.KnifeCylinderDownDelayTime);
			// The (int) cast stores the mode as 0 or 1, the numeric form that readfile reads back
			// and casts to the enum.
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderDownMode", (int)SystemParaList.KnifeCylinderDownMode);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderUpAlarmTime", SystemParaList.KnifeCylinderUpAlarmTime);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderUpDelayTime", SystemParaList.KnifeCylinderUpDelayTime);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderUpMode", (int)SystemParaList.KnifeCylinderUpMode);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderDownAlarmTime", SystemParaList.PunchCylinderDownAlarmTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderDownDelayTime", SystemParaList.PunchCylinderDownDelayTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderDownMode", (int)SystemParaList.PunchCylinderDownMode);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderUpAlarmTime", SystemParaList.PunchCylinderUpAlarmTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderUpDelayTime", SystemParaList.PunchCylinderUpDelayTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderUpMode", (int)SystemParaList.PunchCylinderUpMode);
			SystemParaList.inifile.WriteValue("System", "GrindKnifeCylinderDownAlarmTime", SystemParaList.GrindKnifeCylinderDownAlarmTime);
			SystemParaList.inifile.WriteValue("System", "GrindKnifeCylinderDownDelayTime", SystemParaList.GrindKnifeCylinderDownDelayTime);
			SystemParaList.inifile.WriteValue("System", "GrindKnifeCylinderDownMode", (int)SystemParaList.GrindKnifeCylinderDownMode);
			SystemParaList.inifile.WriteValue("System", "ClothPushCylinderUpAlarmTime", SystemParaList.ClothPushCylinderUpAlarmTime);
			SystemParaList.inifile.WriteValue("System", "ClothPushCylinderUpDelayTime", SystemParaList.ClothPushCylinderUpDelayTime);
			SystemParaList.inifile.WriteValue("System", "ClothPushCylinderUpMode", (int)SystemParaList.ClothPushCylinderUpMode);
			// The bool is passed to WriteValue as is, and readfile reads it back with GetBool.
			SystemParaList.inifile.WriteValue("System", "ProductGcodeLog", SystemParaList.ProductGcodeLog);
			SystemParaList.inifile.WriteValue("System", "WaitVaccumRunNormalAlarmTime", SystemParaList.WaitVaccumRunNormalAlarmTime);
		}
		/// <summary>
		/// Writes all settings to the given path. The shared IniFile object is pointed back at the
		/// default path after writing.
		/// </summary>
		public static void WriteFile(string path)
		{
			// CreatPath still checks and creates the default INI location, and on success it
			// builds inifile there, so the else branch is the one normally taken.
			SystemParaList.CreatPath();
			if (SystemParaList.inifile == null)
			{
				// Reached only if CreatPath failed before building inifile; the object is then
				// built on the given path and is pointed at the default path once writing ends.
				SystemParaList.inifile = new IniFile(path);
			}
			else
			{
				SystemParaList.inifile.Path = path;
			}
			// Same 20 keys in the same order as WriteFile, so both overloads produce files of the
			// same layout.
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderDownAlarmTime", SystemParaList.KnifeCylinderDownAlarmTime);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderDownDelayTime", SystemParaList.KnifeCylinderDownDelayTime);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderDownMode", (int)SystemParaList.KnifeCylinderDownMode);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderUpAlarmTime", SystemParaList.KnifeCylinderUpAlarmTime);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderUpDelayTime", SystemParaList.KnifeCylinderUpDelayTime);
			SystemParaList.inifile.WriteValue("System", "KnifeCylinderUpMode", (int)SystemParaList.KnifeCylinderUpMode);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderDownAlarmTime", SystemParaList.PunchCylinderDownAlarmTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderDownDelayTime", SystemParaList.PunchCylinderDownDelayTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderDownMode", (int)SystemParaList.PunchCylinderDownMode);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderUpAlarmTime", SystemParaList.PunchCylinderUpAlarmTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderUpDelayTime", SystemParaList.PunchCylinderUpDelayTime);
			SystemParaList.inifile.WriteValue("System", "PunchCylinderUpMode", (int)SystemParaList.PunchCylinderUpMode);
			SystemParaList.inifile.WriteValue("System", "GrindKnifeCylinderDownAlarmTime", SystemParaList.GrindKnifeCylinderDownAlarmTime);
			SystemParaList.inifile.WriteValue("System", "GrindKnifeCylinderDownDelayTime", SystemParaList.GrindKnifeCylinderDownDelayTime);
			SystemParaList.inifile.WriteValue("System", "GrindKnifeCylinderDownMode", (int)SystemParaList.GrindKnifeCylinderDownMode);
			SystemParaList.inifile.WriteValue("System", "ClothPushCylinderUpAlarmTime", SystemParaList.ClothPushCylinderUpAlarmTime);
			SystemParaList.inifile.WriteValue("System", "ClothPushCylinderUpDelayTime", SystemParaList.ClothPushCylinderUpDelayTime);
			SystemParaList.inifile.WriteValue("System", "ClothPushCylinderUpMode", (int)SystemParaList.ClothPushCylinderUpMode);
			SystemParaList.inifile.WriteValue("System", "ProductGcodeLog", SystemParaList.ProductGcodeLog);
			SystemParaList.inifile.WriteValue("System", "WaitVaccumRunNormalAlarmTime", SystemParaList.WaitVaccumRunNormalAlarmTime);
			SystemParaList.inifile.Path = SystemParaList.Path;
		}
		/// <summary>
		/// Makes sure the folder and an XML file exist at the default location; unlike CreatPath it
		/// builds no reader object. A newly created file is empty. Errors are caught and reported
		/// through the same file IO alarm fields as CreatPath.
		/// </summary>
		private static void CreatPath_xml()
		{
			try
			{
				if (!Directory.Exists(SystemParaList.directory_xml))
				{
					Directory.CreateDirectory(SystemParaList.directory_xml);
				}
				if (!File.Exists(SystemParaList.Path_xml))
				{
					FileStream fileStream = File.Create(SystemParaList.Path_xml);
					fileStream.Close();
				}
			}
			catch (Exception ex)
			{
				ErrorInfo.ErrorMsg_Alarm_FileIOError = ex.Message;
				Global.curInfo = Info.Alarm_FileIOError;
				CutCtrl.FIleIOErrorIndex = 83;
			}
		}
		/// <summary>
		/// Checks only that the folder and the XML file exist; an empty file still counts.
		/// </summary>
		public static bool IsFileExit_xml()
		{
			return Directory.Exists(SystemParaList.directory_xml) && File.Exists(SystemParaList.Path_xml);
		}
		/// <summary>
		/// Reads settings from the default XML file. CreatPath_xml runs first so that the file is
		/// present to open.
		/// </summary>
		public static void ReadFile_xml()
		{
			SystemParaList.CreatPath_xml();
			XmlDocument xml = File_xml.OpenXML(SystemParaList.Path_xml);
			SystemParaList.readfile_xml(xml);
		}
		/// <summary>
		/// CreatPath_xml still targets the default location; the given path is opened as is and is
		/// not created here.
		/// </summary>
		public static void ReadFile_xml(string path)
		{
			SystemParaList.CreatPath_xml();
			XmlDocument xml = File_xml.OpenXML(path);
			SystemParaList.readfile_xml(xml);
		}
		/// <summary>
		/// Finds the System root and walks its child elements, matching each by element name and
		/// assigning through the property, so values are clamped. A setting with no element keeps
		/// its current value instead of taking the default. Unknown names fall through the switch,
		/// and if two elements share a name the later one wins.
		/// </summary>
		private static void readfile_xml(XmlDocument xml)
		{
			XmlElement xmlElement = File_xml.SelNode(xml, "/System");
			// When the root is not found, every setting is left as it was.
			if (xmlElement != null)
			{
				XmlNodeList allChildNode = File_xml.GetAllChildNode(xmlElement);
				foreach (XmlNode xmlNode in allChildNode)
				{
					switch (xmlNode.Name)
					{
					case "KnifeCylinderDownAlarmTime":
						// Each case reads the element's Value and passes the same defaults as the
						// INI reader: 10, 1.0, 1 or false.
						SystemParaList.KnifeCylinderDownAlarmTime = File_xml.GetInt32(xmlNode, "System", "Value", 10);
						break;
					case "KnifeCylinderDownDelayTime":
						SystemParaList.KnifeCylinderDownDelayTime = File_xml.GetDouble(xmlNode, "System", "Value", 1.0);
						break;
					case "KnifeCylinderDownMode":
						// Same cast-then-clamp as readfile: any int from the file becomes mode 0
						// or 1.
						SystemParaList.KnifeCylinderDownMode = (CylinderMode)File_xml.GetInt32(xmlNode, "System", "Value", 1);
						break;
					case "KnifeCylinderUpAlarmTime":
						SystemParaList.KnifeCylinderUpAlarmTime = File_xml.GetInt32(xmlNode, "System", "Value", 10);
						break;
					case "KnifeCylinderUpDelayTime":
						SystemParaList.KnifeCylinderUpDelayTime = File_xml.GetDouble(xmlNode, "System", "Value", 1.0);
						break;
					case "KnifeCylinderUpMode":
						SystemParaList.KnifeCylinderUpMode = (CylinderMode)File_xml.GetInt32(xmlNode, "System", "Value", 1);
						break;
					case "GrindKnifeCylinderDownAlarmTime":
						SystemParaList.GrindKnifeCylinderDownAlarmTime = File_xml.GetInt32(xmlNode, "System", "Value", 10);
						break;
					case "GrindKnifeCylinderDownDelayTime":
						SystemParaList.GrindKnifeCylinderDownDelayTime = File_xml.GetDouble(xmlNode, "System", "Value", 1.0);
						break;
					case "GrindKnifeCylinderDownMode":
						SystemParaList.GrindKnifeCylinderDownMode = (CylinderMode)File_xml.GetInt32(xmlNode, "System", "Value", 1);
						break;
					case "ClothPushCylinderUpAlarmTime":
						SystemParaList.ClothPushCylinderUpAlarmTime = File_xml.GetInt32(xmlNode, "System", "Value", 10);
						break;
					case "ClothPushCylinderUpDelayTime":
						SystemParaList.ClothPushCylinderUpDelayTime = File_xml.GetDouble(xmlNode, "System", "Value", 1.0);
						break;
					case "ClothPushCylinderUpMode":
						SystemParaList.ClothPushCylinderUpMode = (CylinderMode)File_xml.GetInt32(xmlNode, "System", "Value", 1);
						break;
					case "PunchCylinderDownAlarmTime":
						SystemParaList.PunchCylinderDownAlarmTime = File_xml.GetInt32(xmlNode, "System", "Value", 10);
						break;
					case "PunchCylinderDownDelayTime":
						SystemParaList.PunchCylinderDownDelayTime = File_xml.GetDouble(xmlNode, "System", "Value", 1.0);
						break;
					case "PunchCylinderDownMode":
						SystemParaList.PunchCylinderDownMode = (CylinderMode)File_xml.GetInt32(xmlNode, "System", "Value", 1);
						break;
					case "PunchCylinderUpAlarmTime":
						SystemParaList.PunchCylinderUpAlarmTime = File_xml.GetInt32(xmlNode, "System", "Value", 10);
						break;
					case "PunchCylinderUpDelayTime":
						SystemParaList.PunchCylinderUpDelayTime = File_xml.GetDouble(xmlNode, "System", "Value", 1.0);
						break;
					case "PunchCylinderUpMode":
						SystemParaList.PunchCylinderUpMode = (CylinderMode)File_xml.GetInt32(xmlNode, "System", "Value", 1);
						break;
					case "ProductGcodeLog":
						SystemParaList.ProductGcodeLog = File_xml.GetBool(xmlNode, "System", "Value", false);
						break;
					case "WaitVaccumRunNormalAlarmTime":
						// Uses a default of 10, as in readfile, inside this setting's 0..100
						// range.
						SystemParaList.WaitVaccumRunNormalAlarmTime = File_xml.GetInt32(xmlNode, "System", "Value", 10);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Writes to the default XML file after CreatPath_xml has made sure its folder exists.
		/// </summary>
		public static void WriteFile_xml()
		{
			SystemParaList.CreatPath_xml();
			SystemParaList.writefile_xml(SystemParaList.Path_xml);
		}
		/// <summary>
		/// CreatPath_xml creates the default folder and file even though the data goes to the given
		/// path.
		/// </summary>
		public static void WriteFile_xml(string path)
		{
			SystemParaList.CreatPath_xml();
			SystemParaList.writefile_xml(path);
		}
		/// <summary>
		/// Rebuilds the file at path as a System root with one child per setting, in the same order
		/// as the INI writers. The root name matches the /System lookup in readfile_xml, so a
		/// written file can be read back. Modes are written as ints, and the reader casts and
		/// clamps them again.
		/// </summary>
		private static void writefile_xml(string path)
		{
			// XmlTextWriter creates the file or overwrites it, so all earlier contents at path are
			// replaced.
			XmlTextWriter xmlTextWriter = new XmlTextWriter(path, System.Text.Encoding.UTF8);
			// Indentation affects only layout; readfile_xml matches child elements by name.
			xmlTextWriter.Formatting = Formatting.Indented;
			// No WriteStartDocument call is made, so the output starts directly with the System
			// root element and has no XML declaration.
			xmlTextWriter.WriteStartElement("System");
			File_xml.WriteValue(xmlTextWriter, "System", "KnifeCylinderDownAlarmTime", SystemParaList.KnifeCylinderDownAlarmTime);
			File_xml.WriteValue(xmlTextWriter, "System", "KnifeCylinderDownDelayTime", SystemParaList.KnifeCylinderDownDelayTime);
			File_xml.WriteValue(xmlTextWriter, "System", "KnifeCylinderDownMode", (int)SystemParaList.KnifeCylinderDownMode);
			File_xml.WriteValue(xmlTextWriter, "System", "KnifeCylinderUpAlarmTime", SystemParaList.KnifeCylinderUpAlarmTime);
			File_xml.WriteValue(xmlTextWriter, "System", "KnifeCylinderUpDelayTime", SystemParaList.KnifeCylinderUpDelayTime);
			File_xml.WriteValue(xmlTextWriter, "System", "KnifeCylinderUpMode", (int)SystemParaList.KnifeCylinderUpMode);
			File_xml.WriteValue(xmlTextWriter, "System", "PunchCylinderDownAlarmTime", SystemParaList.PunchCylinderDownAlarmTime);
			File_xml.WriteValue(xmlTextWriter, "System", "PunchCylinderDownDelayTime", SystemParaList.PunchCylinderDownDelayTime);
			File_xml.WriteValue(xmlTextWriter, "System", "PunchCylinderDownMode", (int)SystemParaList.PunchCylinderDownMode);
			File_xml.WriteValue(xmlTextWriter, "System", "PunchCylinderUpAlarmTime", SystemParaList.PunchCylinderUpAlarmTime);
			File_xml.WriteValue(xmlTextWriter, "System", "PunchCylinderUpDelayTime", SystemParaList.PunchCylinderUpDelayTime);
			File_xml.WriteValue(xmlTextWriter, "System", "PunchCylinderUpMode", (int)SystemParaList.PunchCylinderUpMode);
			File_xml.WriteValue(xmlTextWriter, "System", "GrindKnifeCylinderDownAlarmTime", SystemParaList.GrindKnifeCylinderDownAlarmTime);
			File_xml.WriteValue(xmlTextWriter, "System", "GrindKnifeCylinderDownDelayTime", SystemParaList.GrindKnifeCylinderDownDelayTime);
			File_xml.WriteValue(xmlTextWriter, "System", "GrindKnifeCylinderDownMode", (int)SystemParaList.GrindKnifeCylinderDownMode);
			File_xml.WriteValue(xmlTextWriter, "System", "ClothPushCylinderUpAlarmTime", SystemParaList.ClothPushCylinderUpAlarmTime);
			File_xml.WriteValue(xmlTextWriter, "System", "ClothPushCylinderUpDelayTime", SystemParaList.ClothPushCylinderUpDelayTime);
			File_xml.WriteValue(xmlTextWriter, "System", "ClothPushCylinderUpMode", (int)SystemParaList.ClothPushCylinderUpMode);
			File_xml.WriteValue(xmlTextWriter, "System", "ProductGcodeLog", SystemParaList.ProductGcodeLog);
			File_xml.WriteValue(xmlTextWriter, "System", "WaitVaccumRunNormalAlarmTime", SystemParaList.WaitVaccumRunNormalAlarmTime);
			// The root is closed before Flush and Close so the document is well formed. Close also
			// releases the file so later reads or writes can open it.
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.Flush();
			xmlTextWriter.Close();
		}
	}
}
