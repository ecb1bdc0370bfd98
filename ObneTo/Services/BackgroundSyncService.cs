/*
 * Runs the student sync on a fixed 15-minute schedule in the background until stopped. Start
 * creates a cancellation source and a PeriodicTimer, then launches RunPeriodicSync on the thread
 * pool without awaiting it. The loop waits for each tick and calls
 * SyncManager.RunStudentSyncAsync. Stop cancels the token and disposes the timer, either of which
 * ends the loop, and then clears both fields so a later Start creates fresh ones.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ObneTo.Services
{
    public static class BackgroundSyncService
    {
        private static PeriodicTimer? _timer;
        private static CancellationTokenSource? _cancellationTokenSource;
        private static readonly TimeSpan Interval = TimeSpan.FromMinutes(15);
        /// <summary>
        /// A tick is skipped while a sync is still marked as running. The flag is cleared in the
        /// finally block, so a failed sync does not block later ticks.
        /// </summary>
        private static bool _isSyncRunning = false;

        /// <summary>
        /// Start periodic student sync (runs every 15 minutes)
        /// </summary>
        public static void Start()
        {
            Console.WriteLine("🕒 Background Sync Service Started (every 15 min)");

            _cancellationTokenSource = new CancellationTokenSource();
            // The first tick arrives one full interval after Start, so no sync runs immediately.
            _timer = new PeriodicTimer(Interval);

            _ = Task.Run(() => RunPeriodicSync(_cancellationTokenSource.Token));
        }

        /// <summary>
        /// Periodic loop for sync execution
        /// </summary>
        private static async Task RunPeriodicSync(CancellationToken cancellationToken)
        {
            try
            {
                // This returns false once Stop disposes the timer, which ends the loop without an
                // exception. A cancelled token instead throws OperationCanceledException, which
                // lands in the outer catch.
                while (await _timer!.WaitForNextTickAsync(cancellationToken))
                {
                    if (_isSyncRunning)
                        continue;

                    _isSyncRunning = true;

                    try
                    {
                        Console.WriteLine("🔄 Starting periodic sync...");

                        await SyncManager.RunStudentSyncAsync();

                        Console.WriteLine("✅ Periodic sync completed successfully.");
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("❌ Periodic Sync Failed: " + ex.Message);
                    }
                    finally
                    {
                        _isSyncRunning = false;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine("🛑 Periodic Sync Service Cancelled.");
            }
        }

        /// <summary>
        /// Stop the background sync service
        /// </summary>
        public static void Stop()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _timer?.Dispose();

            _timer = null;
            _cancellationTokenSource = null;

            Console.WriteLine("🛑 Background Sync Service Stopped.");
        }
    }
}
