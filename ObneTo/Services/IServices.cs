/*
 * Declares service contracts for staff, students and users, each extending IService with
 * entity-specific lookups and single-field updates, plus a separate sync contract spanning record
 * kinds that reports a SyncStatus. Each entity service must also supply every generic IService
 * member.
 */
using System.Data;

namespace ObneTo.Services
{
    public interface IStaffService : IService<Staff>
    {
        Task<List<Staff>> GetByDesignationAsync(string designation);
        Task<List<Staff>> GetStaffAsync();
        Task<List<Staff>> GetNonTeachingAsync();
        Task<bool> UpdateSalaryAsync(string staffId, decimal newSalary);
    }

    public interface IStudentService : IService<Student>
    {
        Task<List<Student>> GetByClassAsync(string className);
        Task<List<Student>> GetByClassAndSectionAsync(string className, string section);
        Task<bool> UpdatePhotoAsync(string studentId, string photoPath);
        /// <summary>
        /// Yields a DataTable rather than a Student list, selected by class, section and date.
        /// </summary>
        Task<DataTable> GetStudentsForAttendanceAsync(string className, string section, DateTime date);
    }

    public interface ISyncService
    {
        Task<bool> SyncAllDataAsync();
        Task<bool> SyncStudentsAsync();
        Task<bool> SyncAsync();
        Task<bool> SyncFeeRecordsAsync();
        Task<bool> SyncAttendanceAsync();
        Task<SyncStatus> GetSyncStatusAsync();
        Task<bool> ClearSyncedRecordsAsync();
    }

    public interface IUserService : IService<User>
    {
        /// <summary>
        /// Returns a non-nullable User, so the signature alone does not say how a failed login is
        /// reported.
        /// </summary>
        Task<User> AuthenticateAsync(string username, string password);
        Task<bool> ChangePasswordAsync(string userId, string newPassword);
        Task<bool> ResetPasswordAsync(string userId);
        Task<List<User>> GetActiveUsersAsync();
        Task<bool> DeactivateUserAsync(string userId);
    }
}
