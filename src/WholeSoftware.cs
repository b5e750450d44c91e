/*
 * Holds a process-wide activation flag in a static field that starts as true.
 */
namespace CutControl
{
   public class WholeSoftware
    {
       public WholeSoftware()
       { }
       public static bool IsActived = true;
    }
}
