/*
 * Contract for a named channel sending messages or attachments, returning success as bool and
 * exposing the last error.
 */
using System.Threading.Tasks;

namespace ObneTo.Interfaces
{
    public interface INotifier
    {
        string ChannelName { get; }
        Task<bool> SendAsync(string recipient, string message);
        Task<bool> SendWithAttachmentAsync(string recipient, string subject, string message, string attachmentPath);
        string LastError { get; }
    }
}
