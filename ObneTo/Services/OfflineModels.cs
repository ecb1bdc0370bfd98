/*
 * Plain data holders for students, fees, attendance, staff, users, notifications and sync state,
 * with no behaviour of their own. String properties start as empty strings rather than null, while
 * numeric, bool and DateTime properties keep their type defaults. Fee and attendance types point
 * to a student only through a matching StudentId string.
 */
using System;
using ClosedXML.Excel;

namespace ObneTo.Services
{
    public class Student
    {
        public string StudentId { get; set; } = string.Empty;
        public string StudentName { get; set; } = string.Empty;
        public string Class { get; set; } = string.Empty;
        public string Section { get; set; } = string.Empty;
    }

    public class FeeRecord
    {
        public string ReceiptNo { get; set; } = string.Empty;
        public string StudentId { get; set; } = string.Empty;
        public decimal Amount { get; set; }
    }

    public class FeePayment
    {
        public string StudentId { get; set; } = string.Empty;
        public decimal Amount { get; set; }
        public string PaymentMode { get; set; } = string.Empty;
    }

    public class AttendanceRecord
    {
        public string StudentId { get; set; } = string.Empty;
        /// <summary>
        /// The full DateTime is stored, time part included; nothing here reduces it to a calendar
        /// day.
        /// </summary>
        public DateTime Date { get; set; }
        public string Status { get; set; } = string.Empty;
    }

    public class Staff
    {
        public string Id { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;
        public string Designation { get; set; } = string.Empty;
    }

    public class User
    {
        public string UserId { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Role { get; set; } = string.Empty;
    }

    public class Notification
    {
        public int Id { get; set; }
        public string ToContact { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public bool Sent { get; set; }
    }

    public class SyncStatus
    {
        public bool IsSyncing { get; set; }
        /// <summary>
        /// Until assigned this is DateTime.MinValue, which a caller can read as never synced.
        /// </summary>
        public DateTime LastSync { get; set; }
        public int PendingRecords { get; set; }
        public string LastError { get; set; } = string.Empty;
    }
}
