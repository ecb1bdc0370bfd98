/*
 * Central static helper for the school app. It supplies fixed pick-lists, academic sessions and
 * months, and converts a percentage into a division, grade and row colour using shared thresholds.
 * It reads the single SystemSettings row from the SQLite database and turns it into a settings
 * model and a window title. It keeps the online/offline flag, which persists through a mode.txt
 * file in the application folder. It also hands links and files to the desktop shell on each
 * platform.
 */
using EldaNix.Models;
using EldaNix.Utilities;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;

namespace EldaNix
{
    public static class AppHelper
    {
        /// <summary>
        /// Defaults to offline. It only reflects the saved choice after LoadLastMode has run.
        /// </summary>
        public static bool IsOnlineMode { get; set; } = false;

        /// <summary>
        /// Each get builds a new list, so a caller can change the returned list without affecting
        /// later callers.
        /// </summary>
        public static List<string> Designations
        {
            get
            {
                return new List<string>
                {
                    "Principal","Vice Principal","PGT","TGT","PRT",
                    "Play School Teacher","Lab Assistant"
                };
            }
        }

        public static List<string> Qualifications
        {
            get
            {
                return new List<string>
                {
                    "10th","12th","B.A","B.Sc","B.Com",
                    "M.A","M.Sc","M.Com","B.Ed","M.Ed",
                    "Ph.D","D.El.Ed"
                };
            }
        }

        public static List<string> Genders
        {
            get
            {
                return new List<string>
                {
                    "Male","Female","Other"
                };
            }
        }

        public static List<string> BloodGroups
        {
            get
            {
                return new List<string>
                {
                    "A+","A-","B+","B-",
                    "O+","O-","AB+","AB-"
                };
            }
        }

        public static List<string> States
        {
            get
            {
                return new List<string>
                {
                    ""
                };
            }
        }
        public static List<string> Countries
        {
            get { return new List<string> { "India" }; }
        }
        /// <summary>
        /// Builds total consecutive sessions starting one year before the current one. With current
        /// year Y and total 4, i runs from -1 to 2, giving "Y-1 to Y", "Y to Y+1", "Y+1 to Y+2" and
        /// "Y+2 to Y+3", each written as from-to. With total of 0 or less the list is empty.
        /// </summary>
        public static List<string> GetAcademicSessions(int total = 4)
        {
            var sessions = new List<string>();
            int currentYear = DateTime.Now.Year;
            for (int i = -1; i < total - 1; i++)
            {
                int from = currentYear + i;
                int to = from + 1;
                sessions.Add($"{from}-{to}");
            }
            return sessions;
        }

        /// <summary>
        /// Lower bounds are inclusive: 33 gives "Third", 46 gives "Second" and 61 gives "First". A
        /// value of 45.5 is below 46 and returns "Third".
        /// </summary>
        public static string GetDivision(double percent)
        {
            if (percent < 33) return "Fail";
            if (percent < 46) return "Third";
            if (percent < 61) return "Second";
            return "First";
        }

        /// <summary>
        /// These grade bands differ from the division bands. For 45.5, the value is not below 45
        /// but is below 60, so it returns "C", while GetDivision returns "Third". 90 and above is
        /// "A+".
        /// </summary>
        public static string GetGrade(double percent)
        {
            if (percent < 33) return "F";
            if (percent < 45) return "D";
            if (percent < 60) return "C";
            if (percent < 75) return "B";
            if (percent < 90) return "A";
            return "A+";
        }

        /// <summary>
        /// Uses the same 33/46/61 cut-offs as GetDivision, so a row's colour matches its division.
        /// </summary>
        public static Color GetRowColor(double percent)
        {
            if (percent < 33) return Color.LightCoral;
            if (percent < 46) return Color.Moccasin;
            if (percent < 61) return Color.LightBlue;
            return Color.PaleGreen;
        }
        public static List<string> GetSectionList()
        {
            return new List<string> { "A", "B", "C", "D" };
        }

        /// <summary>
        /// Never returns null. A missing database file, no row in the table, or any exception all
        /// yield a blank SystemSettingsModel, and exceptions are only logged.
        /// </summary>
        public static SystemSettingsModel GetSystemSettings()
        {
            try
            {
                // ✅ Check if database file exists
                if (!File.Exists(AppMasterHelper.Database.Path))
                {
                    Logger.Log("⚠ Database missing. Returning empty system settings.");
                    return new SystemSettingsModel();
                }

                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();

                    using (var cmd = new SQLiteCommand("SELECT * FROM SystemSettings LIMIT 1;", conn))
                    {
                        using (var reader = cmd.ExecuteReader())
                        {
                            // Only the first row is read, because the query is limited to one row.
                            if (reader.Read())
                            {
                                // A DBNull column turns into an empty string through ToString, and
                                // the ?? covers a null value. A column missing from the table
                                // throws and falls through to the blank model.
                                return new SystemSettingsModel
                                {
                                    Name = reader["Name"]?.ToString() ?? "",
                                    Address = reader["Address"]?.ToString() ?? "",
                                    City = reader["City"]?.ToString() ?? "",
                                    PinCode = reader["PinCode"]?.ToString() ?? "",
                                    State = reader["State"]?.ToString() ?? "",
                                    Country = reader["Country"]?.ToString() ?? "",
                                    Phone = reader["Phone"]?.ToString() ?? "",
                                    Email = reader["Email"]?.ToString() ?? "",
                                    UPI = reader["UPI"]?.ToString() ?? "",
                                    Prefix = reader["Prefix"]?.ToString() ?? "",
                                    LogoPath = reader["LogoPath"]?.ToString() ?? "",
                                    MailProvider = reader["MailProvider"]?.ToString() ?? "",
                                    MailAppPassword = reader["MailAppPassword"]?.ToString() ?? "",
                                    Registration = reader["Registration"]?.ToString() ?? "",
                                    ApiBaseUrl = reader["ApiBaseUrl"]?.ToString() ?? ""
                                };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("❌ AppHelper.GetSystemSettings Error: " + ex.Message);
            }

            return new SystemSettingsModel();
        }


        /// <summary>
        /// An empty Name, which includes the blank model returned on any failure, gives the offline
        /// title. Otherwise the title is "Name, City (State)".
        /// </summary>
        public static string GetSchoolTitle()
        {
            var s = GetSystemSettings();
            if (string.IsNullOrEmpty(s.Name))
                return "School ERP (Offline Mode)";
            return $"{s.Name}, {s.City} ({s.State})";
        }

        /// <summary>
        /// Unlike GetAcademicSessions, this starts at the current year. It gives "Y-(Y+1)" and
        /// "(Y+1)-(Y+2)".
        /// </summary>
        public static string[] GetNextTwoSessions()
        {
            int year = DateTime.Now.Year;
            return new string[]
            {
        $"{year}-{year + 1}",
        $"{year + 1}-{year + 2}"
            };
        }

        /// <summary>
        /// Hands a link or file to the desktop as Process.Start with UseShellExecute does on Windows. Elsewhere Mono's
        /// shell start reaches no program, so the link or file goes to xdg-open, and the "printto" verb to lp.
        /// </summary>
        public static System.Diagnostics.Process ShellStart(System.Diagnostics.ProcessStartInfo info)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return System.Diagnostics.Process.Start(info);

            // For printing, Arguments is taken as the printer name. Verb "printto", Arguments "P1"
            // and FileName "a.pdf" become lp -d P1 "a.pdf". Any other verb just opens the quoted
            // file name.
            bool print = info.Verb == "printto";
            return System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(print ? "lp" : "xdg-open",
                (print ? "-d " + info.Arguments + " " : "") + "\"" + info.FileName + "\"") { UseShellExecute = false });
        }

        /// <summary>
        /// The in-memory flag changes even if saving fails, because write errors are swallowed.
        /// </summary>
        public static void SetOnlineMode(bool isOnline)
        {
            IsOnlineMode = isOnline;
            Logger.Log(isOnline ? "🌐 App switched to ONLINE mode" : "📴 App switched to OFFLINE mode");

            // Save last mode for next app start
            try
            {
                string modeFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mode.txt");
                File.WriteAllText(modeFile, IsOnlineMode ? "online" : "offline");
            }
            catch { /* ignore file write errors */ }
        }

        /// <summary>
        /// Any content other than "online", compared case-insensitively after trimming, loads as
        /// offline. A missing file or a read error leaves the current value unchanged.
        /// </summary>
        public static void LoadLastMode()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mode.txt");
                if (File.Exists(path))
                {
                    IsOnlineMode = File.ReadAllText(path).Trim().Equals("online", StringComparison.OrdinalIgnoreCase);
                }
            }
            catch { /* ignore read errors */ }
        }
    

    /// <summary>
    /// Any failure from the session store falls back to four computed sessions, so callers always
    /// get a list.
    /// </summary>
    public static List<string> GetSessionList()
    {
        try
        {
            return AppMasterHelper.Session.GetList();
        }
        catch
        {
            // fallback if something fails
            return GetAcademicSessions(4);
        }
    }


    /// <summary>
    /// Ordered as an April-to-March academic year, so index 0 is April and index 11 is March.
    /// </summary>
    public static List<string> GetAcademicMonths()
    {
        return new List<string>
    {
        "April", "May", "June", "July", "August", "September",
        "October", "November", "December", "January", "February", "March"
    };
    }
    /// <summary>
    /// Year-month-day with zero padding, so the strings sort in date order.
    /// </summary>
    public static string FormatDate(DateTime dt)
    {
        return dt.ToString("yyyy-MM-dd");
    }
    public enum PromotionType
    {
        Manual,
        Percent
    }
        public enum StudentStatus
        {
            Active,
            Promoted,
            Left,
            Suspended
        }

        /// <summary>
        /// A value cast from an int outside the four defined members returns "Unknown".
        /// </summary>
        public static string GetStudentStatusText(StudentStatus status)
        {
            switch (status)
            {
                case StudentStatus.Active: return "Active";
                case StudentStatus.Promoted: return "Promoted to Next Class";
                case StudentStatus.Left: return "Left the School";
                case StudentStatus.Suspended: return "Suspended";
                default: return "Unknown";
            }
        }
    }
}
