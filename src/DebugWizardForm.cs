using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CutControl
{
    /// <summary>
    /// One calibration wizard of the Debug menu: how it starts, steps on and stops, the step it is
    /// in, and the values it shows or asks for. A wizard with a Task runs while CutCtrl holds that
    /// task; one with Space counts its own steps (Index) until Done.
    /// </summary>
    public class DebugWizard
    {
        public class Field { public string Key, Text; public Func<double> Get; public double Value; public bool Input; }

        public string Name, Text;
        public SysRunStatus Task;
        public Action Start, Next, Stop;
        public Func<object> Step;
        public int Index;
        public bool Done;
        public readonly List<Field> Fields = new List<Field>();
        public readonly List<KeyValuePair<string, Action>> Buttons = new List<KeyValuePair<string, Action>>();

        public DebugWizard(string name, string text, SysRunStatus task, Action start, Action next, Action stop, Func<object> step)
        {
            Name = name; Text = MainForm.DebugText(text, name); Task = task; Start = start; Next = next; Stop = stop; Step = step;
        }

        public bool Running { get { return Task != SysRunStatus.Space ? CutCtrl.CurTask == Task : !Done; } }

        /// <summary>Shown value, read again on every refresh.</summary>
        public DebugWizard Show(string text, Func<double> get) { Fields.Add(new Field { Key = text, Text = text, Get = get }); return this; }
        /// <summary>Value the operator enters; init gives its value when the wizard starts.</summary>
        public DebugWizard Input(string key, string text, Func<double> init) { Fields.Add(new Field { Key = key, Text = text, Get = init, Input = true }); return this; }
        public DebugWizard Button(string text, Action click) { Buttons.Add(new KeyValuePair<string, Action>(text, click)); return this; }

        /// <summary>Steps counted by the wizard itself: Next runs the action of the current step, the last one ends it.</summary>
        public DebugWizard Steps(params KeyValuePair<string, Action>[] steps)
        {
            Step = () => steps[Math.Min(Index, steps.Length - 1)].Key;
            Next = () => { steps[Index].Value(); if (++Index == steps.Length) Done = true; };
            return this;
        }

        public double this[string key]
        {
            get { return Fields.First(f => f.Key == key).Value; }
            set { Fields.First(f => f.Key == key).Value = value; }
        }

        /// <summary>Starts the wizard with its inputs at their initial values; false if it did not start.</summary>
        public bool Begin()
        {
            Index = 0;
            Done = false;
            foreach (Field f in Fields.Where(f => f.Input)) f.Value = f.Get();
            Start();
            return Running;
        }
    }

    /// <summary>
    /// The plain window all wizards share: the step, the values, Next and Stop (and the wizard's own
    /// buttons). The main window refreshes it on its timer; it closes when the wizard ends, and
    /// closing it stops the wizard.
    /// </summary>
    public class DebugWizardForm : Form
    {
        private readonly DebugWizard w;
        private readonly Label lb_Step = new Label { AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly List<TextBox> boxes = new List<TextBox>();
        private readonly Button btn_Next, btn_Stop;

        public DebugWizardForm(DebugWizard wizard)
        {
            w = wizard;
            Text = w.Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            table.Controls.Add(lb_Step);
            table.SetColumnSpan(lb_Step, 2);
            foreach (DebugWizard.Field f in w.Fields)
            {
                var box = new TextBox { Width = 120, ReadOnly = !f.Input, Text = f.Input ? f.Value.ToString() : "" };
                boxes.Add(box);
                table.Controls.Add(new Label { Text = f.Text, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(box);
            }
            var buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            foreach (var b in w.Buttons)
            {
                Action click = b.Value;
                var btn = new Button { Text = b.Key, AutoSize = true };
                btn.Click += (s, e) => Act(click);
                buttons.Controls.Add(btn);
            }
            btn_Next = new Button { Text = MainForm.DebugText(Language.New_Debug_BedRange_Warn_Next, "Next"), AutoSize = true };
            btn_Stop = new Button { Text = MainForm.DebugText(Language.New_Debug_BedRange_Warn_Btn_End, "Stop"), AutoSize = true };
            btn_Next.Click += (s, e) => Act(w.Next);
            btn_Stop.Click += (s, e) => Close();
            buttons.Controls.Add(btn_Next);
            buttons.Controls.Add(btn_Stop);
            var all = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Padding = new Padding(8) };
            all.Controls.Add(table);
            all.Controls.Add(buttons);
            Controls.Add(all);
            ClientSize = all.PreferredSize;
            all.SizeChanged += (s, e) => ClientSize = all.Size;   // the step text changes the panel's size
            FormClosing += (s, e) => { if (w.Running) w.Stop(); };
            RefreshView();
        }

        /// <summary>Takes the entered values, then runs the action.</summary>
        private void Act(Action a)
        {
            for (int i = 0; i < boxes.Count; i++)
            {
                if (!w.Fields[i].Input) continue;
                double v;
                if (!double.TryParse(boxes[i].Text, out v)) { lb_Step.Text = MainForm.DebugText(Language.New_TiShi_please_input_number, "?"); return; }
                w.Fields[i].Value = v;
            }
            a();
            RefreshView();
        }

        /// <summary>Shows the step and the values; Next waits while a G-code program runs.</summary>
        public void RefreshView()
        {
            if (!w.Running) { Close(); return; }
            lb_Step.Text = w.Step().ToString();
            for (int i = 0; i < boxes.Count; i++)
                if (!w.Fields[i].Input) boxes[i].Text = w.Fields[i].Get().ToString("0.###");
            btn_Next.Enabled = HardWareSet.G_State != GR_State.Running;
        }
    }
}
