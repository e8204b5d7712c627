using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Xunit;

namespace BUSDOWN.Tests
{
    // Runs a scenario in the program's window, started as Main starts it, and answers each
    // modal box or dialog that opens meanwhile, recording what the boxes said.
    class Ui
    {
        public readonly List<string> Boxes = new List<string>();
        // DialogResult for a box with more than one button, a path for a file or folder dialog
        public readonly Queue<object> Answers = new Queue<object>();
        private readonly HashSet<Form> answered = new HashSet<Form>();

        // One thread for every window of the run: under Mono a window on a later thread stopped getting the worker's Invoke calls.
        private static readonly BlockingCollection<Action> uiThread = StartThread();

        private static BlockingCollection<Action> StartThread()
        {
            // Mono's file dialogs reopen in the folder they last used, which an earlier run's test may have had
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono/mwf_config"));
            var work = new BlockingCollection<Action>();
            var thread = new Thread(() => { foreach (var job in work.GetConsumingEnumerable()) job(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        public void Run(Action<mainForm> scenario)
        {
            Exception failure = null;
            var done = new ManualResetEventSlim();
            uiThread.Add(() =>
            {
                ThreadExceptionEventHandler fault = (s, e) => failure = failure ?? e.Exception;
                Application.ThreadException += fault;
                var form = new mainForm();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => Answer(form);
                EventHandler start = null;
                start = (s, e) =>
                {
                    form.Shown -= start; // Mono raises Shown again when the window comes back
                    timer.Start();
                    try { scenario(form); }
                    catch (Exception ex) { failure = ex; }
                    timer.Stop();
                    form.Close();
                };
                form.Shown += start;
                Application.Run(form);
                Application.ThreadException -= fault;
                done.Set();
            });
            Assert.True(done.Wait(TimeSpan.FromSeconds(90)), "the window did not close");
            try { Interaction.DeleteSetting("버스다운"); } catch (ArgumentException) { }
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static void Until(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void Answer(mainForm main)
        {
            answered.RemoveWhere(box => !box.Visible); // a dialog's window comes back at its next use
            foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
            {
                if (box == main || !box.Visible || !answered.Add(box)) continue;
                var dialog = Field(box, "owner") as CommonDialog;
                if (dialog == null)
                {
                    Boxes.Add((string)Field(box, "msgbox_text"));
                    var result = (MessageBoxButtons)Field(box, "msgbox_buttons") == MessageBoxButtons.OK ? DialogResult.OK
                        : Answers.Count > 0 ? (DialogResult)Answers.Dequeue() : DialogResult.No;
                    box.BeginInvoke((Action)(() => box.DialogResult = result));
                }
                else if (dialog is FolderBrowserDialog)
                {
                    var tree = Field(dialog, "folderBrowserTreeView");
                    tree.GetType().GetProperty("SelectedPath").SetValue(tree, Answers.Dequeue());
                    ((Button)Field(dialog, "okButton")).PerformClick();
                }
                else
                {
                    ((ComboBox)Field(dialog, "fileNameComboBox")).Text = (string)Answers.Dequeue();
                    ((Button)Field(dialog, "openSaveButton")).PerformClick();
                }
            }
        }

        private static object Field(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return field.GetValue(owner);
            }
            return null;
        }
    }
}
