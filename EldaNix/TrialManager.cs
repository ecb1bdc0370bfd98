/*
 * Enforces a seven-day trial counted from the stored install date. GetInstallDate reads that date,
 * and the expiry and days-left checks are built on it. CheckTrial shows a message and exits the
 * application once the trial has run out.
 */
using System;
using System.Windows.Forms;

namespace EldaNix
{
    public static class TrialManager
    {
        private static readonly int TrialDays = 7;

        private static DateTime GetInstallDate()
        {
            try
            {
                // A missing or unparseable install date falls back to today, which makes the trial
                // look as if it has just started.
                string installDateStr = AppMasterHelper.SystemInfo.Get("InstallDate");
                if (!string.IsNullOrWhiteSpace(installDateStr))
                    return DateTime.Parse(installDateStr);
            }
            catch { }
            return DateTime.Today;
        }

        public static bool IsTrialExpired()
        {
            DateTime installDate = GetInstallDate();
            // Expiry is strictly after install plus seven days. With install on day 0, day 7 is
            // still allowed and day 8 is expired.
            return DateTime.Today > installDate.AddDays(TrialDays);
        }

        public static int GetDaysLeft()
        {
            DateTime installDate = GetInstallDate();
            int days = (installDate.AddDays(TrialDays) - DateTime.Today).Days;
            // Returns 7 on the install day and 0 on the last allowed day. Once the trial has
            // expired it stays clamped at 0 rather than going negative.
            return days >= 0 ? days : 0;
        }

        public static void CheckTrial()
        {
            if (IsTrialExpired())
            {
                MessageBox.Show("🚫 Your trial period has expired!\n\nPlease purchase full version to continue.",
                    "Trial Expired", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit asks the application to close once the message box has been
                // dismissed.
                Application.Exit();
            }
        }

        public static void ShowUpgradePopup()
        {
            if (IsTrialExpired())
                return;

            GetDaysLeft();
        }
    }
}
