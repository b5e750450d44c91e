/*
 * Holds small shared types: an empty Others class, TaskPos with a start and end point whose Reset
 * sets all four coordinates back to 0, and ErrorInfo, whose static message the file catch blocks
 * below fill.
 */
namespace CutControl
{
    public class Others
    {
        public Others()
        {
        }
    }
    public class TaskPos
    {
        public double SPosX = 0;
        public double SPosY = 0;
        public double EPosX = 0;
        public double EPosY = 0;
        public void Reset()
        {
            SPosX = 0;
            SPosY = 0;
            EPosX = 0;
            EPosY = 0;
        }
    }
    /// <summary>
    /// 设备当前错误情况说明
    /// </summary>
    public class ErrorInfo
    {
        /// <summary>
        /// 文件IO错误
        /// </summary>
        public static string ErrorMsg_Alarm_FileIOError = "";
    }
}
