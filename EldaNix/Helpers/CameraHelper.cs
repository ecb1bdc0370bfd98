using System;
using System.Drawing;
using System.Threading;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using AForge.Video;
using AForge.Video.DirectShow;

namespace EldaNix.Helpers
{
    public class CameraHelper
    {
        private VideoCapture capture;
        private Thread cameraThread;
        private volatile bool isRunning;

        // Frame captured event
        public event Action<Bitmap> OnFrameCaptured;

        // Start Camera
        public void StartCamera(int cameraIndex = 0)
        {
            // Stopping first keeps a second start from leaving two loops reading one device.
            StopCamera(); // make sure old camera stops first

            // Create VideoCapture with the default capture API
            capture = new VideoCapture(cameraIndex, VideoCaptureAPIs.ANY);
            if (!capture.IsOpened())
                throw new Exception("❌ Camera not detected!");

            isRunning = true;

            // Start background thread for continuous frame capture
            cameraThread = new Thread(CaptureLoop) { IsBackground = true };
            cameraThread.Start();
        }

        private void CaptureLoop()
        {
            using var frame = new Mat();

            while (isRunning)
            {
                if (capture == null) break;
                if (!capture.IsOpened()) break;

                capture.Read(frame);
                if (!frame.Empty())
                {
                    Bitmap bmp = BitmapConverter.ToBitmap(frame);
                    // Handlers run on the capture thread and get a new Bitmap for each frame. UI
                    // code must marshal, and the helper keeps no reference and never disposes it.
                    OnFrameCaptured?.Invoke(bmp);
                }
                // Caps the loop near 30 frames a second; read and conversion time add to each
                // cycle.
                Thread.Sleep(33); // approx 30fps
            }
        }

        // Capture current frame as Bitmap
        public Bitmap CaptureSingleFrame()
        {
            if (capture == null || !capture.IsOpened())
                throw new Exception("❌ Camera not active!");

            using var frame = new Mat();
            capture.Read(frame);
            return frame.Empty() ? null : BitmapConverter.ToBitmap(frame);
        }

        // Stop Camera
        public void StopCamera()
        {
            isRunning = false;
            Thread.Sleep(100); // give thread time to exit

            // Must not be called from an OnFrameCaptured handler: handlers run on the capture
            // thread, and Join on the current thread never returns.
            if (cameraThread != null && cameraThread.IsAlive)
                cameraThread.Join(); // wait for thread to finish

            if (capture != null)
            {
                capture.Release();
                capture.Dispose();
                capture = null;
            }
        }
    }
}
