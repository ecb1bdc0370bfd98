using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObneTo.Tests
{
    /// <summary>
    /// Each test class runs in a fresh folder of its own: the program keeps its database under the current folder
    /// (ZenneLor_Hybrid/ObneTo/Database/school.db). Message boxes are answered (OK / Yes) and their texts kept,
    /// so that a handler under test runs through as a user clicking on would.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        /// <summary>
        /// Read once, before any test changes folder, so every Dispose can return to it.
        /// </summary>
        private static readonly string home = Environment.CurrentDirectory;
        /// <summary>
        /// A WinForms timer ticks on the UI thread whenever messages are pumped, including inside a
        /// modal loop, so a box is answered within the call that showed it.
        /// </summary>
        private readonly System.Windows.Forms.Timer answerer = new() { Interval = 50 };
        protected readonly List<string> Messages = new();

        protected ProgramTest()
        {
            // A new GUID for each instance, and xUnit makes one instance per test.
            string folder = Path.Combine(Path.GetTempPath(), "nordeno-tests", GetType().Name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            answerer.Tick += (s, e) => AnswerMessageBoxes();
            answerer.Start();
        }

        private void AnswerMessageBoxes()
        {
            // ToList first, because clicking a button closes the box and changes OpenForms while
            // it is being looped over.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // If the box has no such field, its title is kept instead.
                var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                Messages.Add(text?.ToString() ?? box.Text);
                var buttons = box.Controls.OfType<Button>().ToList();
                // The button is found by its DialogResult first, then by its caption with the &
                // mnemonic stripped; if neither is found, the box is closed.
                var yes = buttons.FirstOrDefault(b => b.DialogResult is DialogResult.Yes or DialogResult.OK)
                    ?? buttons.FirstOrDefault(b => b.Text.Replace("&", "") is "Yes" or "OK");
                if (yes != null) yes.PerformClick(); else box.Close();
            }
        }

        /// <summary>Calls a form's private handler (a click, a load) as the form's own events do.</summary>
        protected static void Invoke(object form, string handler, EventArgs args = null) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(form, new object[] { form, args ?? EventArgs.Empty });

        /// <summary>A private field of a form (a control, a value).</summary>
        protected static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);

        /// <summary>The session FinishLogin sets for a logged-in user (Admin sees every module).</summary>
        protected static void LoginAs(string userId, string userName, string role = "Admin")
        {
            EldaNix.AppSession.Reset();
            EldaNix.AppSession.IsLoggedIn = true;
            EldaNix.AppSession.UserId = userId;
            EldaNix.AppSession.UserName = userName;
            EldaNix.AppSession.UserRole = role;
        }

        /// <summary>Opens the dashboard and, through its own OpenModule, one module; returns the module's form.</summary>
        protected static Form OpenModule(string module, out frmDashboard dashboard)
        {
            dashboard = new frmDashboard();
            dashboard.Show();
            Application.DoEvents();
            Invoke(dashboard, "OpenModule", module);
            Application.DoEvents();
            return Field<Panel>(dashboard, "panelContainer").Controls.OfType<Form>().FirstOrDefault();
        }

        /// <summary>Runs <paramref name="open"/>, which shows a modal form; the first form of type T it opens is handed to
        /// <paramref name="act"/> and then closed if still open. Returns that form, or null if none opened. The watch ends
        /// when <paramref name="open"/> returns: a watch left armed would act on a form some later test opens.</summary>
        protected static T WhenOpens<T>(Action open, Action<T> act = null) where T : Form =>
            (T)WhenOpens(f => f is T, open, f => act?.Invoke((T)f));

        protected static Form WhenOpens(Func<Form, bool> match, Action open, Action<Form> act = null)
        {
            var shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();   // left open before: not the one awaited
            Form seen = null;
            Exception failed = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible, matching form that was not already open counts.
                if (Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f) && !shown.Contains(f)) is not Form form) return;
                // Stopped first, so no second tick fires while act runs and pumps messages.
                timer.Stop();
                seen = form;
                try { act?.Invoke(form); }
                catch (Exception ex) { failed = ex; }   // thrown out of a timer, it would leave the modal loop half undone
                // Closing the modal form ends its dialog loop, so open() can return.
                if (!form.IsDisposed && form.Visible) form.Close();
            };
            timer.Start();
            try { open(); }
            finally { timer.Stop(); }
            // Rethrown here, after the modal loop has ended, with its original stack trace.
            if (failed != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failed).Throw();
            return seen;
        }

        /// <summary>
        /// Overload for a private method that takes one string, such as OpenModule.
        /// </summary>
        private static void Invoke(object form, string method, string argument) =>
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { argument });

        public virtual void Dispose()
        {
            answerer.Stop();
            answerer.Dispose();
            Environment.CurrentDirectory = home;
        }
    }
}
