using EldaNix;

namespace ObneTo
{
    internal static class Program
    {
        /// <summary>
        /// The start: sets the database up, reads the last online/offline mode, then opens the login window.
        /// The program runs while any of its windows is open (the login window closes itself after it opens the next one).
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Both settings must come before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The login form is shown but not passed to Run, so closing it does not end the
            // program.
            Start().Show();
            Application.Run(new OpenWindowsContext());
        }

        /// <summary>The database set-up and the last mode, then the login window (not shown yet).</summary>
        internal static frmLogin Start()
        {
            AppMasterHelper.Database.Initialize();
            AppHelper.LoadLastMode();
            return new frmLogin();
        }

        /// <summary>Ends the message loop once the last window of the program has closed.</summary>
        private sealed class OpenWindowsContext : ApplicationContext
        {
            /// <summary>
            /// Checks every 500 ms, so the program ends up to half a second after the last window
            /// closes.
            /// </summary>
            private readonly System.Windows.Forms.Timer watch = new() { Interval = 500 };

            public OpenWindowsContext()
            {
                watch.Tick += (s, e) =>
                {
                    if (Application.OpenForms.Count == 0)
                        ExitThread();
                };
                watch.Start();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) watch.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
