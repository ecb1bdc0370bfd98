// Stand-in for AForge.Video / AForge.Video.DirectShow (not served by NuGet here): a camera that yields frames.
// The "camera" is a folder of pictures: the folder named by the environment variable NORDENO_CAMERA_DIR,
// else "camera" beside the program. Each picture in it is one frame; the frames repeat while the device runs.
// With no pictures there is no video input device, as on a machine without a camera.
using System.Drawing;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    using AForge.Video;

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string monikerString) { MonikerString = monikerString; Name = "Picture folder camera"; }
        public string Name { get; }
        public string MonikerString { get; }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
            string folder = Environment.GetEnvironmentVariable("NORDENO_CAMERA_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "camera");
            if (category == FilterCategory.VideoInputDevice && VideoCaptureDevice.Pictures(folder).Any())
                Add(new FilterInfo(folder));
        }
    }

    public class VideoCaptureDevice
    {
        private readonly string folder;
        private Thread worker;
        private volatile bool stopping;

        public VideoCaptureDevice(string deviceMoniker) { folder = deviceMoniker; }

        public event NewFrameEventHandler NewFrame;

        public bool IsRunning => worker != null && worker.IsAlive;

        internal static IEnumerable<string> Pictures(string folder) =>
            Directory.Exists(folder)
                ? Directory.GetFiles(folder).Where(f => new[] { ".png", ".jpg", ".jpeg", ".bmp" }
                    .Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f)
                : Enumerable.Empty<string>();

        public void Start()
        {
            if (IsRunning) return;
            stopping = false;
            worker = new Thread(() =>
            {
                while (!stopping)
                {
                    foreach (string file in Pictures(folder).ToList())
                    {
                        if (stopping) break;
                        using (var frame = new Bitmap(file))
                            NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                        Thread.Sleep(100);
                    }
                }
            }) { IsBackground = true };
            worker.Start();
        }

        public void SignalToStop() => stopping = true;

        public void WaitForStop()
        {
            stopping = true;
            if (worker != null && worker.IsAlive && worker != Thread.CurrentThread) worker.Join(2000);
        }
    }
}
