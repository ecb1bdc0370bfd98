using EldaNix.Helpers;

namespace EldaNix.Utilities
{
    /// <summary>
    /// Application log: hands on to the database log file.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Adds nothing of its own: every message goes straight to DatabaseHelper.Log.
        /// </summary>
        public static void Log(string message) => DatabaseHelper.Log(message);
    }
}
