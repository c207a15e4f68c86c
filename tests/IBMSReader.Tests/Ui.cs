/*
 * Tests run one at a time because they share the database, the static Globals and one UI thread.
 * Ui queues each test body onto that thread, rethrows its failure, pumps events while waiting,
 * reads non-public fields and answers modal windows. Session starts FormParent on a fresh
 * instances file in a temporary folder.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IBMSReader.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using BLSoft;

    /// <summary>
    /// Runs the tests' windows on one thread of their own (Mono's Windows Forms keeps to the first
    /// thread that shows a window, and the forms' background workers report back to it), and
    /// answers the modal windows that they open.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The queue is created on the first use of Ui, and its thread then serves every test in
        /// turn for the whole run.
        /// </summary>
        private static readonly BlockingCollection<Action> work = StartThread();

        private static BlockingCollection<Action> StartThread()
        {
            BlockingCollection<Action> queue = new BlockingCollection<Action>();
            Thread thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            // Windows Forms needs a single-threaded apartment for its windows and dialogs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // The failure is stored rather than thrown on the UI thread, and the waiting test
                // rethrows it with its original stack trace.
                work.Add(() =>
                {
                    try { body(); }
                    catch (Exception e) { error = e; }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                // Events are pumped because the conditions here depend on handlers that run on
                // this same thread.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object owner, string field)
        {
            // An unknown field name makes GetField return null, and the call then throws.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// While body runs, hands each modal window that opens to handle, on the UI thread, and
        /// returns the texts of the message boxes among them.
        /// </summary>
        public static List<string> Modal(Action<Form> handle, Action body)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            // The timer ticks on this thread every 50 ms even while body is held in a modal
            // window's loop, which is how new modal windows are found.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // seen.Add is true only once per window, so each window is handled once
                    // however many ticks it stays open.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                    {
                        // A message box is told apart from other windows by its msgbox_text field.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                            texts.Add((string)text.GetValue(form));
                        // BeginInvoke runs the handler after the tick, so setting DialogResult
                        // closes the window from within its own loop.
                        form.BeginInvoke(new Action(() => handle(form)));
                    }
                };
                timer.Start();
                body();
            }
            return texts;
        }

        public static List<string> Answer(DialogResult result, Action body)
        {
            return Modal(f => f.DialogResult = result, body);
        }
    }

    /// <summary>
    /// The program started as Program.Main starts it, on an instances file in a folder of its own.
    /// </summary>
    class Session : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ibmsreader-" + Guid.NewGuid().ToString("N"));
        public readonly FormParent Main;

        public Session(params MultiInstance[] saved)
        {
            Directory.CreateDirectory(Dir);
            // The program's statics are reset because every test runs in the same process.
            Globals.instancesFile = Path.Combine(Dir, "instances.xml");
            Globals.exit = false;
            Globals.instances = new List<MultiInstance>();
            // With nothing saved, no file is written, which yields the one default instance.
            if (saved.Length > 0)
                XmlHelper.Serialize(saved.ToList(), Globals.instancesFile, true);
            Main = new FormParent();
            Main.Show();
            // Each child loads on a worker, so tests start only after all of them have finished.
            foreach (FormMain form in Instances)
                Ui.WaitFor(() => !Ui.Get<BackgroundWorker>(form, "bgWorkerLoading").IsBusy);
        }

        public FormMain[] Instances
        {
            get { return Main.MdiChildren.Cast<FormMain>().ToArray(); }
        }

        public List<MultiInstance> Saved
        {
            get { return XmlHelper.Deserialize<List<MultiInstance>>(Globals.instancesFile); }
        }

        public string Log
        {
            get { string file = Path.Combine(Dir, "IBMSReader.log"); return File.Exists(file) ? File.ReadAllText(file) : ""; }
        }

        public void Dispose()
        {
            // A test may already have closed the parent; Dispose still runs before the folder is
            // deleted.
            if (!Main.IsDisposed)
                Main.Close();
            Main.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
