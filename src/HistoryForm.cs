/*
 * Shows a window listing every saved history record, with buttons to view, delete and export them.
 * LoadList reads all .txt files under the history directory through CutCtrl.History_ReadFile and
 * keeps each file path in its row's Tag. Selected turns that path into year, month, day and file
 * name. Del and ShowReport both start from Selected, and each deletion reloads the list.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// 历史记录：列出按 年\月\日 保存的每条加工记录（CutCtrl.History_ReadFile），可查看一条记录的加工统计，
    /// 按所选记录的日、月、年删除，删除所选记录或全部，导出到所选文件夹。
    /// </summary>
    public class HistoryForm : Form
    {
        /// <summary>
        /// Single-select, so Selected only ever needs SelectedItems[0].
        /// </summary>
        public ListView List = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };

        public HistoryForm()
        {
            Text = Language.HistoryForm_Caption;
            Width = 1200;
            Height = 640;
            StartPosition = FormStartPosition.CenterParent;
            // Fourteen headers, matched in order to the fourteen values of each row built in
            // LoadList.
            foreach (string c in new[] { Language.HistoryForm_ColumnsItem1, Language.HistoryForm_ColumnsItem2, Language.HistoryForm_ColumnsItem3, Language.HistoryForm_ColumnsItem4,
                Language.HistoryForm_ColumnsItem5, Language.HistoryForm_ColumnsItem6, Language.HistoryForm_ColumnsItem7, Language.HistoryForm_ColumnsItem8, Language.HistoryForm_ColumnsItem9,
                Language.HistoryForm_ColumnsItem10, Language.HistoryForm_ColumnsItem11, Language.HistoryForm_ColumnsItem12, Language.HistoryForm_ColumnsItem13, Language.HistoryForm_ColumnsItem14 })
                List.Columns.Add(c, 80);
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            AddButton(panel, Language.HistoryForm_lb_Report, (s, e) => ShowReport());
            // The numbers are the Del levels: 0 the selected record, then day, month and year, and
            // 4 for everything.
            AddButton(panel, Language.HistoryForm_lb_Del_Choose, (s, e) => Del(0));
            AddButton(panel, Language.HistoryForm_lb_Del_Day, (s, e) => Del(1));
            AddButton(panel, Language.HistoryForm_lb_Del_Month, (s, e) => Del(2));
            AddButton(panel, Language.HistoryForm_lb_Del_Year, (s, e) => Del(3));
            AddButton(panel, Language.HistoryForm_lb_ClearAllHistory, (s, e) => Del(4));
            AddButton(panel, Language.HistoryForm_lb_export, (s, e) => Export());
            List.DoubleClick += (s, e) => ShowReport();
            // The list is added before the bottom panel, so the panel takes its edge first and the
            // list fills the rest.
            Controls.Add(List);
            Controls.Add(panel);
            LoadList();
        }

        private static void AddButton(Control panel, string text, EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            panel.Controls.Add(b);
        }

        public void LoadList()
        {
            List.Items.Clear();
            // Searches all subfolders, so every .txt file at any depth under the history directory
            // is listed.
            foreach (string f in Directory.GetFiles(CutCtrl.History_GetWholeHistoryDirectory(), "*.txt", SearchOption.AllDirectories))
            {
                HistoryInfo h = new HistoryInfo();
                CutCtrl.History_ReadFile(f, h);
                Report_MonthDay r = h.Report;
                // Times are shown with two decimals; the other values use their default ToString.
                ListViewItem item = new ListViewItem(new[] { h.StartTime.ToShortDateString(), h.StartTime.ToLongTimeString(), h.FileName, h.ParaName,
                    r.Dis_Locus.ToString(), r.Dis_X.ToString(), r.Num_Locus.ToString(), r.Num_ICut.ToString(), r.Time_ALL.ToString("F2"), r.Time_Cut.ToString("F2"),
                    r.Time_ChangeBed.ToString("F2"), r.Time_Additional.ToString("F2"), r.DateTime_Start.ToString(), r.DateTime_Stop.ToString() });
                // The full path is kept so that Selected, Del and ShowReport can find the record
                // again.
                item.Tag = f;
                List.Items.Add(item);
            }
        }

        /// <summary>
        /// 所选记录的 年、月、日、文件名（取自它所在的 年\月\日 文件夹）和完整路径；未选时为 null。
        /// </summary>
        private string[] Selected()
        {
            if (List.SelectedItems.Count == 0) return null;
            string path = (string)List.SelectedItems[0].Tag;
            string[] p = path.Split('/', '\\');
            int n = p.Length;
            // For a path ending in year, month and day folders and then the file, returns those
            // four parts plus the full path; the folder names are taken as they stand.
            return new[] { p[n - 4], p[n - 3], p[n - 2], p[n - 1], path };
        }

        /// <summary>
        /// level：0 所选记录，1 该日，2 该月，3 该年，4 全部。先确认再删除。
        /// </summary>
        private void Del(int level)
        {
            string[] s = Selected();
            // Only clearing everything (level 4) works with nothing selected.
            if (s == null && level < 4) return;
            // Joins the first 4-level parts: level 1 gives year-month-day, level 2 year-month, and
            // level 3 the year alone.
            string ask = level == 0 ? Language.HistoryForm_Msg_IsSureDelThisHis : level == 4 ? Language.HistoryForm_Msg_IsSureDelAllHis
                : Language.HistoryForm_Msg_IsSureDelHis + string.Join("-", s, 0, 4 - level) + Language.HistoryForm_Msg_AllHis;
            if (MessageBox.Show(this, ask, level == 0 ? Language.HistoryForm_Msg_DelHis : Language.HistoryForm_Msg_ClearHis, MessageBoxButtons.OKCancel) != DialogResult.OK) return;
            switch (level)
            {
                case 0: CutCtrl.History_Del_File(s[4]); break;
                // The folder names are parsed as integers, so a folder name that is not a number
                // throws here.
                case 1: CutCtrl.History_Del_Day(int.Parse(s[0]), int.Parse(s[1]), int.Parse(s[2])); break;
                case 2: CutCtrl.History_Del_Month(int.Parse(s[0]), int.Parse(s[1])); break;
                case 3: CutCtrl.History_Del_Year(int.Parse(s[0])); break;
                default: CutCtrl.History_Del_ALL(); break;
            }
            LoadList();
        }

        /// <summary>
        /// 所选记录的加工统计（Report_MonthDay），逐项列出。
        /// </summary>
        private void ShowReport()
        {
            string[] s = Selected();
            if (s == null) return;
            HistoryInfo h = new HistoryInfo();
            CutCtrl.History_ReadFile(s[4], h);
            Report_MonthDay r = h.Report;
            // v and n are parallel arrays of fifteen entries, paired by index.
            object[] v = { r.DateTime_Start, r.DateTime_Stop, r.Time_ALL, r.Time_ChangeBed, r.Time_Cut, r.Time_Paint, r.Time_Additional, r.Dis_X,
                r.Dis_Locus, r.Dis_Paint, r.Dis_PTP, r.Speed_Average, r.Num_Locus, r.Num_ICut, r.Num_Punch };
            string[] n = { Language.ReportForm_ColumnsItem1, Language.ReportForm_ColumnsItem2, Language.ReportForm_ColumnsItem3, Language.ReportForm_ColumnsItem4,
                Language.ReportForm_ColumnsItem5, Language.ReportForm_ColumnsItem6, Language.ReportForm_ColumnsItem7, Language.ReportForm_ColumnsItem8,
                Language.ReportForm_ColumnsItem9, Language.ReportForm_ColumnsItem10, Language.ReportForm_ColumnsItem11, Language.ReportForm_ColumnsItem12,
                Language.ReportForm_ColumnsItem13, Language.ReportForm_ColumnsItem14, Language.ReportForm_ColumnsItem15 };
            StringBuilder sb = new StringBuilder(h.FileName + "  " + h.ParaName + Environment.NewLine);
            // Each line is the column title followed directly by the value's default text.
            for (int i = 0; i < n.Length; i++) sb.AppendLine(n[i] + v[i]);
            MessageBox.Show(this, sb.ToString(), Language.ReportForm_Caption);
        }

        private void Export()
        {
            FolderBrowserDialog d = new FolderBrowserDialog();
            if (d.ShowDialog(this) != DialogResult.OK) return;
            // Only the chosen folder is passed, so the export does not depend on the selected row.
            CutCtrl.HistoryExport(d.SelectedPath);
            MessageBox.Show(this, Language.Other_ExportSuccess);
        }
    }
}
