// .NET 8 APIs that .NET Framework 4.8 lacks, bridged so that the program's lines stay as written.
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

internal static class NetFrameworkBridges
{
    /// <summary>
    /// Hint text for each box, keyed by the box itself; ConditionalWeakTable does not keep a box
    /// alive once nothing else refers to it.
    /// </summary>
    private static readonly ConditionalWeakTable<TextBox, string> placeholders = new();

    extension(TextBox box)
    {
        /// <summary>.NET 8's hint text, shown in grey while the box is empty and not focused (net48 has none).</summary>
        public string PlaceholderText
        {
            // A box whose hint was never set reads as an empty string.
            get => placeholders.TryGetValue(box, out string text) ? text : "";
            set
            {
                // ConditionalWeakTable.Add throws for a key already present, so the old entry is
                // removed first; a null value is stored as "".
                placeholders.Remove(box);
                placeholders.Add(box, value ?? "");
                // The hint label is found again by its name, so setting the property a second time
                // reuses the one label and does not wire its handlers twice.
                var hint = box.Controls.OfType<Label>().FirstOrDefault(l => l.Name == "placeholder");
                if (hint == null)
                {
                    hint = new Label { Name = "placeholder", Dock = DockStyle.Fill, ForeColor = SystemColors.GrayText, Cursor = Cursors.IBeam };
                    hint.Click += (s, e) => box.Focus();
                    // The hint shows only while the box is empty and not focused, and is rechecked
                    // on each text change and each focus change.
                    EventHandler show = (s, e) => hint.Visible = box.TextLength == 0 && !box.Focused;
                    box.TextChanged += show;
                    box.GotFocus += show;
                    box.LostFocus += show;
                    box.BackColorChanged += (s, e) => hint.BackColor = box.BackColor;
                    box.Controls.Add(hint);
                    // Sets the first visibility at once instead of waiting for the first event.
                    show(box, EventArgs.Empty);
                }
                hint.Text = value ?? "";
                // The font and background are copied from the box each time the text is set.
                hint.Font = box.Font;
                hint.BackColor = box.BackColor;
            }
        }
    }

    extension(RandomNumberGenerator)
    {
        public static int GetInt32(int fromInclusive, int toExclusive)
        {
            using var rng = RandomNumberGenerator.Create();
            var bytes = new byte[4];
            rng.GetBytes(bytes);
            // Four random bytes are read as an unsigned number, reduced modulo the width of the
            // range and shifted by the lower bound; for 10 to 15 the width is 5, so a raw 1234567
            // gives 1234567 % 5 = 2 and the result 12.
            return fromInclusive + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(toExclusive - fromInclusive));
        }
    }

    /// <summary>
    /// Returns the given default when the key is absent.
    /// </summary>
    public static TValue GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue) =>
        dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
}

namespace System
{
    /// <summary>
    /// A position from the end is stored as the bitwise complement of its distance, so every
    /// from-end value is negative and End is ~0 = -1.
    /// </summary>
    internal readonly struct Index
    {
        private readonly int value;
        public Index(int value, bool fromEnd = false) { this.value = fromEnd ? ~value : value; }
        public static Index End => new(0, true);
        public static implicit operator Index(int value) => new(value);
        /// <summary>
        /// For a length of 10, End (-1) gives 10 + (-1) + 1 = 10, and three from the end (~3 = -4)
        /// gives 7; non-negative values are returned as they are.
        /// </summary>
        public int GetOffset(int length) => value < 0 ? length + value + 1 : value;
    }

    internal readonly struct Range
    {
        public Range(Index start, Index end) { Start = start; End = end; }
        public Index Start { get; }
        public Index End { get; }
        /// <summary>
        /// A range from the given start to the end of the sequence.
        /// </summary>
        public static Range StartAt(Index start) => new(start, Index.End);
    }
}

namespace System.Threading
{
    /// <summary>.NET 8's PeriodicTimer: each WaitForNextTickAsync completes one period after the last.</summary>
    internal sealed class PeriodicTimer : IDisposable
    {
        private readonly TimeSpan period;
        private readonly CancellationTokenSource disposed = new();

        public PeriodicTimer(TimeSpan period) { this.period = period; }

        /// <summary>
        /// Each call waits one full period from the call; it returns true after the delay, and
        /// false when the timer was disposed while the caller's own token was not cancelled.
        /// </summary>
        public async Task<bool> WaitForNextTickAsync(CancellationToken cancellationToken = default)
        {
            using var both = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, disposed.Token);
            try { await Task.Delay(period, both.Token); return true; }
            catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested) { return false; }
        }

        /// <summary>
        /// Cancelling the shared token ends any pending wait, and every later wait, with false.
        /// </summary>
        public void Dispose() => disposed.Cancel();
    }
}
