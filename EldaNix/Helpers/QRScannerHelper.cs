/*
 * Reads a QR code from a webcam. Start opens a DirectShow video device and a 500 ms Windows Forms
 * timer. The device's frame handler keeps the newest frame in currentFrame and sends a copy to an
 * optional PictureBox preview, while the timer tries to decode that frame with ZXing. The first
 * non-empty text goes to the callback, and then Stop shuts down the camera and the timer. All
 * state is static, so there is one scanner at a time, and each Start must be paired with Stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using ZXing;
using ZXing.Windows.Compatibility;
using ZXing.Common;

namespace EldaNix.Helpers
{
    public static class QRScannerHelper
    {
        private static VideoCaptureDevice? videoDevice = null;

        private static System.Windows.Forms.Timer? scanTimer = null;
        private static PictureBox? previewBox = null;
        private static Bitmap? currentFrame = null;
        private static Action<string>? onResult = null;
        /// <summary>
        /// Guards currentFrame, which the camera thread replaces while the timer decodes it on the
        /// UI thread.
        /// </summary>
        private static readonly object frameLock = new object();

        public static void Start(int cameraIndex, Action<string> onDetect, PictureBox? previewTarget = null)
        {
            try
            {
                onResult = onDetect;
                previewBox = previewTarget;

                FilterInfoCollection devices = new FilterInfoCollection(FilterCategory.VideoInputDevice);

                if (devices.Count == 0)
                    throw new Exception("⚠ No camera detected!");

                // An index past the last camera falls back to the first one, so index 2 with one
                // camera uses camera 0. Having no camera at all is reported in the message box.
                if (cameraIndex >= devices.Count)
                    cameraIndex = 0; // fallback

                videoDevice = new VideoCaptureDevice(devices[cameraIndex].MonikerString);

                videoDevice.NewFrame += VideoDevice_NewFrame;
                videoDevice.Start();

                // This timer ticks on the UI thread every 500 ms, so decoding and the callback
                // both run there.
                scanTimer = new System.Windows.Forms.Timer { Interval = 500 };
                scanTimer.Tick += ScanTimer_Tick;
                scanTimer.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ QR Scanner start failed:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the camera's thread for each frame. The frame is cloned because the event's
        /// bitmap belongs to the device. The old copy is disposed only after the swap and inside
        /// the lock, so a decode never sees a disposed bitmap.
        /// </summary>
        private static void VideoDevice_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            try
            {
                lock (frameLock)
                {
                    var previousFrame = currentFrame;
                    currentFrame = (Bitmap)eventArgs.Frame.Clone();
                    previousFrame?.Dispose();
                }

                if (previewBox != null && !previewBox.IsDisposed)
                {
                    // The preview gets its own clone because the PictureBox keeps that image and
                    // later disposes it. BeginInvoke posts the update to the UI thread without
                    // blocking the camera thread.
                    var previewFrame = (Bitmap)eventArgs.Frame.Clone();
                    previewBox.BeginInvoke(new Action(() =>
                    {
                        if (!previewBox.IsDisposed)
                        {
                            // The previous preview image is disposed before it is replaced, which
                            // releases its bitmap.
                            previewBox.Image?.Dispose();
                            previewBox.Image = previewFrame;
                        }
                    }));
                }
            }
            catch (ObjectDisposedException) { /* Ignore */ }
            catch (Exception) { /* Ignore */ }
        }

        private static void ScanTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (currentFrame == null)
                    return;

                // A new reader is built on each tick, limited to QR codes and set to try harder
                // and to try rotated images. Non-pure mode lets it find a code inside a larger
                // camera scene.
                var reader = new BarcodeReader
                {
                    AutoRotate = true,
                    Options = new DecodingOptions
                    {
                        TryHarder = true,
                        PossibleFormats = new[] { BarcodeFormat.QR_CODE },
                        PureBarcode = false
                    }
                };

                Result result;
                lock (frameLock)
                    result = reader.Decode(currentFrame);

                // The callback runs before Stop and on the UI thread, so it can update controls
                // directly. After Stop no further ticks occur.
                if (result != null && !string.IsNullOrEmpty(result.Text))
                {
                    onResult?.Invoke(result.Text);
                    Stop();
                }
            }
            catch (Exception)
            {
                // Ignore scan errors
            }
        }

        /// <summary>
        /// Stops the timer first so that no decode starts during teardown. It then signals the
        /// camera and waits for its thread to end before unhooking the handler, so no late frame
        /// arrives after currentFrame is cleared.
        /// </summary>
        public static void Stop()
        {
            try
            {
                if (scanTimer != null)
                {
                    scanTimer.Stop();
                    scanTimer.Dispose();
                    scanTimer = null;
                }

                if (videoDevice != null && videoDevice.IsRunning)
                {
                    videoDevice.SignalToStop();
                    videoDevice.WaitForStop();
                    videoDevice.NewFrame -= VideoDevice_NewFrame;
                    videoDevice = null;
                }

                currentFrame?.Dispose();
                currentFrame = null;

                if (previewBox != null && !previewBox.IsDisposed)
                {
                    // Invoke runs the clearing on the UI thread and waits for it. When called from
                    // the timer tick, which is already on that thread, it runs directly.
                    previewBox.Invoke(new Action(() =>
                    {
                        if (!previewBox.IsDisposed)
                            previewBox.Image = null;
                    }));
                }
            }
            catch (Exception)
            {
                // Ignore cleanup errors
            }
        }
    }
}
