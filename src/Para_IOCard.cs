/*
 * Declares an empty class; its parameterless constructor sets no state.
 */
using System.Windows.Forms;
using adtoCommon;

namespace CutControl
{
    class Para_IOCard
    {
        public Para_IOCard()
        {
        }
    }
}
