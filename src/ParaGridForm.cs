/*
 * Edits a static parameter class through reflection: list supplies the rows and their metadata,
 * and file supplies static ReadFile and WriteFile. The rows list holds one member per grid row, in
 * the same order. Apply copies a cell into its member, and Show copies the member back into the
 * cell; the showing flag stops that write-back from triggering Apply again. Bool and enum members
 * get combo-box cells whose texts come from Options.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// 参数表格，各参数表共用：每个设置一行，名称、单位、范围、选项和说明取自参数表的
    /// Name_/Unit_/MinV_/MaxV_/Option_/Explain_ 字段，行号记入 RowIndex_。修改经属性的 set（限幅）写入，
    /// 保存用文件类的 WriteFile，取消或直接关闭时用 ReadFile 读回。没有 Name_ 字段的表（ColorPen）按其公开静态字段逐行显示。
    /// </summary>
    public class ParaGridForm : Form
    {
        public DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// list is the static parameter type shown; file is the type whose static
        /// ReadFile/WriteFile load and save it.
        /// </summary>
        private Type list, file;
        /// <summary>
        /// Index i here is grid row i, because AddRow appends to both together.
        /// </summary>
        private List<MemberInfo> rows = new List<MemberInfo>();
        /// <summary>
        /// True while Show writes a cell, so the CellValueChanged handler skips Apply.
        /// </summary>
        private bool showing;

        public ParaGridForm(string caption, Type list, Type file)
        {
            this.list = list;
            this.file = file;
            Text = caption;
            Width = 900;
            Height = 640;
            StartPosition = FormStartPosition.CenterParent;
            Grid.Columns.Add("Name", Language.MachineParaForm_MachineGridView_Num);
            Grid.Columns.Add("Value", Language.MachineParaForm_MachineGridView_Value);
            Grid.Columns.Add("Range", Language.MachineParaForm_MachineGridView_Vange);
            Grid.Columns[0].ReadOnly = Grid.Columns[2].ReadOnly = true;
            // A row is created for each readable public static property that has a matching Name_
            // field, in the order reflection returns them.
            foreach (PropertyInfo p in list.GetProperties(BindingFlags.Public | BindingFlags.Static))
                if (p.CanRead && list.GetField("Name_" + p.Name) != null) AddRow(p, Field("Name_", p.Name));
            // The fallback shows every public static field of list, named by the field name.
            if (rows.Count == 0)
                foreach (FieldInfo f in list.GetFields(BindingFlags.Public | BindingFlags.Static)) AddRow(f, f.Name);
            // Only the value column is applied, and never during Show.
            Grid.CellValueChanged += (s, e) => { if (!showing && e.RowIndex >= 0 && e.ColumnIndex == 1) Apply(e.RowIndex); };
            // A combo choice is committed at once, so it is applied when picked rather than when
            // the cell loses focus.
            Grid.CurrentCellDirtyStateChanged += (s, e) => { if (Grid.CurrentCell is DataGridViewComboBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            // Grid data errors, such as a value missing from a combo's items, are suppressed
            // instead of thrown.
            Grid.DataError += (s, e) => e.ThrowException = false;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button ok = new Button { Text = Language.MachineParaForm_btnOK, AutoSize = true };
            Button cancel = new Button { Text = Language.MachineParaForm_btnCancel, AutoSize = true, DialogResult = DialogResult.Cancel };
            // Setting DialogResult closes the modal form, and with OK the FormClosed handler skips
            // the reload.
            ok.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; };
            panel.Controls.Add(cancel);
            panel.Controls.Add(ok);
            Controls.Add(Grid);
            Controls.Add(panel);
            CancelButton = cancel;
            // Apply writes into the static members immediately, so any close other than OK reloads
            // them from the file to discard those edits.
            FormClosed += (s, e) => { if (DialogResult != DialogResult.OK) file.GetMethod("ReadFile", Type.EmptyTypes).Invoke(null, null); };
        }

        public void Save()
        {
            // Commits a pending cell edit so it goes through Apply before the file is written.
            Grid.EndEdit();
            file.GetMethod("WriteFile", Type.EmptyTypes).Invoke(null, null);
        }

        private void AddRow(MemberInfo m, string name)
        {
            int i = Grid.Rows.Add();
            rows.Add(m);
            FieldInfo index = list.GetField("RowIndex_" + m.Name);
            // The row number is stored in a static int RowIndex_ field, if the list type declares
            // one.
            if (index != null && index.FieldType == typeof(int)) index.SetValue(null, i);
            DataGridViewRow r = Grid.Rows[i];
            string[] options = Options(m);
            if (options != null)
            {
                DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
                c.Items.AddRange(options);
                // The text cell is replaced with a combo cell before any value is written into it.
                r.Cells[1] = c;
            }
            r.Cells[0].Value = name;
            r.Cells[0].ToolTipText = Field("Explain_", m.Name);
            string min = Field("MinV_", m.Name), max = Field("MaxV_", m.Name);
            // For example, MinV_ "0", MaxV_ "100" and Unit_ "mm" give "0 ~ 100 mm"; with no range,
            // only the unit is shown.
            r.Cells[2].Value = (min + max == "" ? "" : min + " ~ " + max + " ") + Field("Unit_", m.Name);
            // Properties without a setter are read-only; fields stay editable.
            r.Cells[1].ReadOnly = m is PropertyInfo && !((PropertyInfo)m).CanWrite;
            Show(i);
        }

        /// <summary>
        /// 把单元格里的文字经属性的 set 写入（set 负责限幅），再显示写入后的值；文字不能转换时保留原值。
        /// </summary>
        private void Apply(int i)
        {
            MemberInfo m = rows[i];
            string text = Convert.ToString(Grid.Rows[i].Cells[1].Value);
            string[] options = Options(m);
            try
            {
                // A combo text is mapped by position to the matching choice. Text not in the list
                // gives index -1, GetValue throws, and the old value is kept. Other text is parsed
                // with the invariant culture, so "1.5" is read the same under any locale.
                object v = options != null ? Choices(TypeOf(m)).GetValue(Array.IndexOf(options, text)) : Convert.ChangeType(text, TypeOf(m), CultureInfo.InvariantCulture);
                if (m is PropertyInfo) ((PropertyInfo)m).SetValue(null, v, null);
                else ((FieldInfo)m).SetValue(null, v);
            }
            catch (Exception)
            {
            }
            Show(i);
        }

        private void Show(int i)
        {
            MemberInfo m = rows[i];
            object v = m is PropertyInfo ? ((PropertyInfo)m).GetValue(null, null) : ((FieldInfo)m).GetValue(null);
            string[] options = Options(m);
            // IndexOf compares with Equals, so a boxed value such as true matches its choice.
            int k = options != null ? Array.IndexOf(Choices(TypeOf(m)), v) : -1;
            showing = true;
            // Values with no matching choice, and non-option members, are shown as
            // invariant-culture text.
            Grid.Rows[i].Cells[1].Value = k >= 0 ? options[k] : Convert.ToString(v, CultureInfo.InvariantCulture);
            showing = false;
        }

        private static Type TypeOf(MemberInfo m)
        {
            return m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType;
        }

        private static Array Choices(Type t)
        {
            return t == typeof(bool) ? new object[] { true, false } : Enum.GetValues(t);
        }

        /// <summary>
        /// 开关和枚举的选项：Option_ 文字与取值个数相同时用它们（按声明顺序，第一个为“是”），否则用取值本身的名字。
        /// </summary>
        private string[] Options(MemberInfo m)
        {
            Type t = TypeOf(m);
            if (t != typeof(bool) && !t.IsEnum) return null;
            Array choices = Choices(t);
            List<string> texts = new List<string>();
            // Matches string fields named Option_<member>_ followed by anything, ignoring case, in
            // reflection order.
            foreach (FieldInfo f in list.GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.FieldType == typeof(string) && f.Name.StartsWith("Option_" + m.Name + "_", StringComparison.OrdinalIgnoreCase)) texts.Add((string)f.GetValue(null));
            if (texts.Count != choices.Length)
            {
                texts.Clear();
                foreach (object v in choices) texts.Add(v.ToString());
            }
            return texts.ToArray();
        }

        private string Field(string prefix, string name)
        {
            FieldInfo f = list.GetField(prefix + name);
            // A missing field gives an empty string, so absent metadata just leaves that part
            // blank.
            return f == null ? "" : Convert.ToString(f.GetValue(null), CultureInfo.InvariantCulture);
        }
    }
}
