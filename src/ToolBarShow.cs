/*
 * Holds process-wide static show flags, one per toolbar group. File and Msg start true, and the
 * other eight start false.
 */
namespace CutControl
{
	/// <summary>
	/// ToolBarShow 的摘要说明。
	/// </summary>
	public class ToolBarShow
	{
		public ToolBarShow()
		{
		}
		public static bool Tool_File=true;
		public static bool Tool_Cut=false;
		public static bool Tool_Msg=true;
		public static bool Tool_Show=false;
		public static bool Tool_Func=false;
		public static bool Tool_Check=false;
		public static bool Tool_Para=false;
		public static bool Tool_Tool=false;
		public static bool Tool_Window=false;
		public static bool Tool_Help=false;
	}
}
