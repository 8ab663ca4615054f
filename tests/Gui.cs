using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using OtterUnitTestFramework.Public;
using OtterUnitTestFramework.Public.Test;

namespace OtterUnitTestFramework.Tests
{
    /// <summary>
    /// Drives the runner window as a user would: a step runs inside the runner's message loop, every
    /// box that opens is read and answered, and at the end every window is closed answering Yes.
    /// </summary>
    static class Gui
    {
        public static readonly List<string> Boxes = new List<string>();
        public static DialogResult Answer = DialogResult.Yes;
        private static Timer _closer;

        // Registers the templates, opens the runner through ExecuteApplication and runs the step in it.
        public static void Open(Action<Form> step, params TestCaseTemplate[] templates)
        {
            foreach (TestCaseTemplate template in templates)
            {
                OtterUnitTestFrameworkApplication.GetInstance().TestRegistration.RegisterTest(template);
            }
            Run(OtterUnitTestFrameworkApplication.GetInstance().ExecuteApplication, () => step(Runner()));
        }

        // Calls start, which runs a message loop, and runs the step once inside that loop.
        public static void Run(Action start, Action step)
        {
            Boxes.Clear();
            Answer = DialogResult.Yes;
            if (_closer == null)
            {
                _closer = new Timer();
                _closer.Interval = 100;
                _closer.Tick += delegate { CloseBoxes(); };
                _closer.Start();
            }
            Exception failure = null;
            Timer once = new Timer();
            once.Interval = 100;
            once.Tick += delegate
            {
                once.Stop();
                try
                {
                    step();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                // The last opened closes first, so that a host's loop ends last.
                Answer = DialogResult.Yes;
                foreach (Form form in Windows().Where(f => !f.Modal).Reverse())
                {
                    form.Close();
                }
            };
            once.Start();
            start();
            once.Dispose();
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        public static List<Form> Runners()
        {
            return Windows().Where(f => f.GetType().Name == "OtterUnitTestFrameworkForm").ToList();
        }

        public static Form Runner()
        {
            return Runners().Single();
        }

        public static T Get<T>(Form form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        // Calls a private event handler of the form, as its control would.
        public static void Click(Form form, string handler, EventArgs e = null)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
        }

        // One line a grid row: tick, class.method and status.
        public static List<string> Rows(Form runner)
        {
            List<string> rows = new List<string>();
            foreach (DataGridViewRow row in Get<DataGridView>(runner, "_dgvTests").Rows)
            {
                rows.Add((true.Equals(row.Cells[0].Value) ? "[x] " : "[ ] ") + row.Cells[1].Value + "." + row.Cells[2].Value + " " + row.Cells[3].Value);
            }
            return rows;
        }

        public static string Log(Form runner)
        {
            return Get<RichTextBox>(runner, "_rtbTests").Text;
        }

        // The open windows but the splash, whose thread is aborted and whose window Mono keeps.
        private static List<Form> Windows()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name != "SplashForm").ToList();
        }

        private static void CloseBoxes()
        {
            foreach (Form box in Windows().Where(f => f.Modal))
            {
                Boxes.Add(TextOf(box));
                box.DialogResult = Answer;
            }
        }

        // Mono's message box draws its text itself and keeps it in a private field.
        private static string TextOf(Control control)
        {
            FieldInfo field = control.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string text = (field != null) ? (string)field.GetValue(control) : control.Text;
            foreach (Control child in control.Controls)
            {
                text += "\n" + TextOf(child);
            }
            return text;
        }
    }
}
