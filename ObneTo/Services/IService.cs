/*
 * Declares the generic asynchronous contract every entity service implements: create, update,
 * delete, lookup, tabular export, search, date-range queries and cloud sync, limited to reference
 * types.
 */
using System.Data;

namespace ObneTo.Services
{
    /// <summary>
    /// Base service interface for offline operations
    /// </summary>
    public interface IService<T> where T : class
    {
        Task<bool> AddAsync(T entity);
        Task<bool> UpdateAsync(T entity);
        Task<bool> DeleteAsync(string id);
        /// <summary>
        /// Returns a nullable entity, so callers must handle an id that matches nothing.
        /// </summary>
        Task<T?> GetByIdAsync(string id);
        Task<List<T>> GetAllAsync();
        Task<DataTable> GetDataTableAsync();
        Task<bool> SyncWithCloudAsync();
        Task<bool> PushPendingChangesAsync();
        Task<List<T>> GetPendingSyncRecordsAsync();
        Task<bool> ValidateAsync(T entity);
        Task<List<T>> SearchAsync(string searchTerm);
        Task<List<T>> GetByDateRangeAsync(DateTime startDate, DateTime endDate);
    }
}
