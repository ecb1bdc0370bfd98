/*
 * Holds the signed-in user's identity, role and activation details in process-wide static fields
 * that any code can read or set. The role flags compare UserRole to fixed strings. The expiry
 * properties work out their answers from IsActivated and the ExpiryDate text each time they are
 * read. Reset puts every field back to its starting value.
 */
using System;

namespace EldaNix
{
    public static class AppSession
    {
        public static bool IsLoggedIn = false;
        public static string UserId = "";
        public static string UserName = "Guest";
        public static string UserRole = "Guest"; // Admin, SuperAdmin, Guest
        public static bool IsActivated = false;
        public static string StartDate = "";
        public static string ExpiryDate = "";
        public static bool IsOwnerRecovery = false;
        public static string MachineId = "";
        public static int PaymentApproved = 0;

        public static bool IsGuest => UserRole == "Guest";
        public static bool IsAdmin => UserRole == "Admin";
        public static bool IsSuperAdmin => UserRole == "SuperAdmin";

        public static bool IsExpired
        {
            get
            {
                // An unactivated session counts as expired. A blank or unparseable ExpiryDate
                // counts as never expiring. An expiry of today is not yet expired, because only
                // whole dates are compared.
                if (!IsActivated) return true;
                if (string.IsNullOrWhiteSpace(ExpiryDate)) return false;
                if (!DateTime.TryParse(ExpiryDate, out var expiry)) return false;
                return expiry.Date < DateTime.Today;
            }
        }

        public static int DaysToExpire
        {
            get
            {
                // Returns -1 for an unactivated session and int.MaxValue for a missing or
                // unreadable date. Otherwise it gives whole days left: an expiry of tomorrow gives
                // 1, today gives 0 and yesterday gives -1.
                if (!IsActivated) return -1;
                if (string.IsNullOrWhiteSpace(ExpiryDate)) return int.MaxValue;
                if (!DateTime.TryParse(ExpiryDate, out var expiry)) return int.MaxValue;
                return (expiry.Date - DateTime.Today).Days;
            }
        }

        public static void Reset()
        {
            IsLoggedIn = false;
            UserId = "";
            UserName = "Guest";
            UserRole = "Guest";
            IsActivated = false;
            StartDate = "";
            ExpiryDate = "";
            MachineId = "";
            PaymentApproved = 0;
            IsOwnerRecovery = false;
        }
    }
}
