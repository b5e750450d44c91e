/*
 * Process-wide static strings DealName and DealJinDu and flags DealStop and Dealing, shared as
 * global state.
 */
using System.Windows.Forms;

namespace CutControl
{
    public class ShowMsg_DealDataClass
    {
        public static string DealName = "";
        public static string DealJinDu = "";
        public static bool DealStop = false;
        public static bool Dealing = false;
    }
}
