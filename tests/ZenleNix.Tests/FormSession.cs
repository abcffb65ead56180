using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenleNix.Tests
{
    /// <summary>
    /// Runs the program's form as Program.Main does, on a UI thread of its own under the test
    /// display, and answers its modal dialogs (message boxes, file, print and about dialogs) the
    /// way a user would: a rule names a piece of the dialog's message or title and the button to
    /// press. Every dialog met is kept in Dialogs.
    /// </summary>
    internal sealed class FormSession : IDisposable
    {
        public readonly List<string> Dialogs = new List<string>();
        public readonly List<string> StatusHistory = new List<string>();
        public fclsFormMibeNixLogbook Form;
        private readonly List<KeyValuePair<string, string>> rules = new List<KeyValuePair<string, string>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly ManualResetEvent shown = new ManualResetEvent(false);
        private readonly ManualResetEvent closed = new ManualResetEvent(false);

        /// <summary>
        /// One UI thread runs every session's form in turn, as one program run does: Mono's
        /// Windows Forms keeps the first UI thread's synchronization context for later ones.
        /// </summary>
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> uiWork = StartUIThread();

        private static System.Collections.Concurrent.BlockingCollection<Action> StartUIThread()
        {
            System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();
            Thread uiThread = new Thread(() => { foreach (Action session in work.GetConsumingEnumerable()) session(); });
            uiThread.IsBackground = true;
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            return work;
        }

        public FormSession(bool bDeviceConnected)
        {
            Answer("Is the MibeNix connected?", bDeviceConnected ? "Yes" : "No");
            Answer("Internet connection unavailable", "Yes");
            uiWork.Add(() =>
            {
                Form = new fclsFormMibeNixLogbook();
                System.Windows.Forms.Timer timerDialogs = new System.Windows.Forms.Timer();
                timerDialogs.Interval = 500;
                timerDialogs.Tick += (sender, e) => AnswerDialogs();
                timerDialogs.Start();
                Form.Shown += (sender, e) => shown.Set();
                ToolStripLabel status = Get<ToolStripLabel>("toolStripLabelDeviceStatusDescription");
                status.TextChanged += (sender, e) => { lock (StatusHistory) StatusHistory.Add(status.Text); };
                ThreadExceptionEventHandler exceptions = (sender, e) => { lock (Dialogs) Dialogs.Add("EXCEPTION: " + e.Exception); };
                Application.ThreadException += exceptions;
                try
                {
                    Application.Run(Form);
                }
                finally
                {
                    Application.ThreadException -= exceptions;
                    timerDialogs.Dispose();
                    closed.Set();
                }
            });
            Assert.True(shown.WaitOne(60000), "the form did not show: " + string.Join(" | ", Dialogs));
        }

        /// <summary>The button to press on a dialog whose message or title holds the text.</summary>
        public void Answer(string strDialogText, string strButton)
        {
            lock (rules) rules.Insert(0, new KeyValuePair<string, string>(strDialogText, strButton));
        }

        private void AnswerDialogs()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Only this session's dialogs: those on its own UI thread.
                if (dialog == Form || !dialog.Visible || !dialog.Modal || dialog.InvokeRequired) continue;
                // A dialog is answered once it has been up for a moment, as a reader would.
                if (!seen.Contains(dialog))
                {
                    seen.Add(dialog);
                    continue;
                }
                seen.Remove(dialog);
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string strText = dialog.Text + ": " + (message == null ? string.Join(" ", AllControls(dialog).OfType<Label>().Select(l => l.Text)) : (string)message.GetValue(dialog));
                KeyValuePair<string, string> rule;
                lock (rules) rule = rules.FirstOrDefault(r => strText.Contains(r.Key));
                Button button = rule.Key == null ? null : AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == rule.Value);
                lock (Dialogs) Dialogs.Add(strText + (button == null ? " [closed]" : " [" + rule.Value + "]"));
                if (button != null) button.PerformClick();
                else dialog.Close();
            }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in AllControls(child)) yield return grandchild;
            }
        }

        /// <summary>Runs on the UI thread, as the user's own clicks do.</summary>
        public T OnUI<T>(Func<T> work)
        {
            // Mono recreates the form's window once while it settles after showing.
            for (int intTry = 0; ; intTry++)
            {
                try
                {
                    return (T)Form.Invoke(work);
                }
                catch (InvalidOperationException) when (intTry < 50 && !Form.IsDisposed)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void OnUI(Action work)
        {
            OnUI(() => { work(); return true; });
        }

        /// <summary>A control or field of the form, by its name in the program.</summary>
        public T Get<T>(string strName)
        {
            return (T)typeof(fclsFormMibeNixLogbook).GetField(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Runs one of the form's event handlers, as its control would.</summary>
        public void Raise(string strHandler, EventArgs e)
        {
            OnUI(() => typeof(fclsFormMibeNixLogbook).GetMethod(strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, e }));
        }

        /// <summary>Clicks a menu item, button or check box of the form by name.</summary>
        public void Click(string strName)
        {
            object control = Get<object>(strName);
            OnUI(() =>
            {
                if (control is ToolStripItem) ((ToolStripItem)control).PerformClick();
                else if (control is CheckBox) ((CheckBox)control).Checked = !((CheckBox)control).Checked;
                else if (control is RadioButton) ((RadioButton)control).Checked = true;
                else ((Button)control).PerformClick();
            });
        }

        /// <summary>Waits until the condition holds on the UI thread.</summary>
        public void WaitUntil(Func<bool> condition, int intSeconds, string strWhat)
        {
            DateTime timeout = DateTime.Now.AddSeconds(intSeconds);
            while (!OnUI(condition))
            {
                Assert.True(DateTime.Now < timeout, "timed out waiting for " + strWhat + "; status: " + Status + "; dialogs: " + string.Join(" | ", Dialogs));
                Thread.Sleep(200);
            }
        }

        public void WaitUntilClosed()
        {
            closed.WaitOne(30000);
        }

        public string Status
        {
            get { return OnUI(() => Get<ToolStripLabel>("toolStripLabelDeviceStatusDescription").Text); }
        }

        /// <summary>The logbook grid's rows, cells joined with '|'.</summary>
        public string[] LogbookRows
        {
            get
            {
                DataGridView grid = Get<DataGridView>("LogbookDataGridView");
                return OnUI(() => grid.Rows.Cast<DataGridViewRow>()
                    .Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value)))).ToArray());
            }
        }

        public bool Closed
        {
            get { return closed.WaitOne(0); }
        }

        public void Dispose()
        {
            // Closes what a failed test left open, dialogs first, then the program; the next
            // session's form waits for this one on the shared UI thread.
            Answer("", "Cancel");
            for (int intTry = 0; intTry < 10 && !Closed; intTry++)
            {
                bool bExitThread = intTry >= 5;
                try { Form.BeginInvoke(new Action(() => { if (bExitThread) Application.ExitThread(); else Form.Close(); })); } catch (InvalidOperationException) { }
                closed.WaitOne(3000);
            }
        }

        /// <summary>Documents\MibeNix of the user running the tests.</summary>
        public static string DocumentsFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MibeNix"); }
        }
    }
}
