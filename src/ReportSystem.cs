/*
 * Declares a report class whose one method takes a single Report_MonthDay record.
 */
using System.Windows.Forms;

namespace CutControl
{
    class ReportSystem
    {
        public void AddOneFile(Report_MonthDay file)
        {

        }
    }
}
