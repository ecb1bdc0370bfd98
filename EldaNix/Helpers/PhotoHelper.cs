/*
 * Lets a PictureBox be filled by clicking it. A small dialog offers camera or file: picking a file
 * loads the image and stores its path in Tag, while the camera path streams live frames from the
 * first video device into the box until the user confirms. The clicked box is kept in shared
 * static state so the file and camera code know where to draw. Separate methods create the photo
 * folder tree under the public documents folder, write an image there as a JPEG named by id, and
 * load one back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;

namespace EldaNix.Helpers
{
    /// <summary>
    /// Returns DialogResult OK for camera, Yes for file and Cancel for cancel, and closing the
    /// window also yields Cancel; OnClick branches on these values, so the two must stay in step.
    /// </summary>
    public class PhotoSelectDialog : Form
    {
        public PhotoSelectDialog()
        {
            Text = "Select Photo Source";
            Size = new Size(280, 200);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            var btnCam = new Button { Text = "📷 Camera", Width = 220, Height = 40, Top = 15, Left = 20 };
            btnCam.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };

            var btnFile = new Button { Text = "🖼 Choose File", Width = 220, Height = 40, Top = 65, Left = 20 };
            btnFile.Click += (s, e) => { DialogResult = DialogResult.Yes; Close(); };

            var btnCancel = new Button { Text = "❌ Cancel", Width = 220, Height = 35, Top = 115, Left = 20, BackColor = Color.LightGray };
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            Controls.Add(btnCam);
            Controls.Add(btnFile);
            Controls.Add(btnCancel);
        }
    }

    public static class PhotoHelper
    {
        /// <summary>
        /// These fields are shared by every configured box; activePicBox is overwritten on each
        /// click and is the target of both the file and camera paths.
        /// </summary>
        static FilterInfoCollection? cameras;
        static VideoCaptureDevice? cam;
        static PictureBox? activePicBox;

        public static void EnsureFolders()
        {
            string basePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
                "ZenneLor_Hybrid", "Photos");

            // CreateDirectory does nothing for folders that already exist, so this can run at
            // every start.
            Directory.CreateDirectory(basePath);
            Directory.CreateDirectory(Path.Combine(basePath, "Students"));
            Directory.CreateDirectory(Path.Combine(basePath, "Teachers"));
            Directory.CreateDirectory(Path.Combine(basePath, "Logo"));
            Directory.CreateDirectory(Path.Combine(basePath, "Staff"));
        }

        // ✅ Attach to picture box
        public static void ConfigurePictureBox(PictureBox pic)
        {
            if (pic == null) return;
            pic.BorderStyle = BorderStyle.FixedSingle;
            pic.SizeMode = PictureBoxSizeMode.Zoom;

            // Removing the handler first keeps repeated calls from stacking handlers, which would
            // open the dialog more than once per click.
            pic.Click -= OnClick;
            pic.Click += OnClick;
        }

        // ✅ On Picture Click → show dialog
        private static void OnClick(object? sender, EventArgs e)
        {
            activePicBox = sender as PictureBox;
            var dlg = new PhotoSelectDialog();
            var result = dlg.ShowDialog();

            if (result == DialogResult.OK)
                StartCamera();
            else if (result == DialogResult.Yes)
                OpenFile();
        }

        // ✅ Open File
        private static void OpenFile()
        {
            using var ofd = new OpenFileDialog { Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp" };
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                activePicBox!.Image = Image.FromFile(ofd.FileName);
                activePicBox.Tag = ofd.FileName;
            }
        }

        // ✅ Start Camera
        private static void StartCamera()
        {
            cameras = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (cameras.Count == 0)
            {
                MessageBox.Show("Camera not found");
                return;
            }

            cam = new VideoCaptureDevice(cameras[0].MonikerString);
            Image? lastFrame = null;
            // Frames arrive on the capture thread and their bitmap belongs to the device, so each
            // is cloned there and handed to the UI thread through Invoke; each new frame replaces
            // the one shown, and the replaced frame is then disposed.
            cam.NewFrame += (object s, NewFrameEventArgs e) =>
            {
                Image img = (Bitmap)e.Frame.Clone();
                activePicBox!.Invoke(new MethodInvoker(() =>
                {
                    var old = lastFrame;
                    activePicBox.Image = img;
                    lastFrame = img;
                    old?.Dispose();
                }));
            };
            cam.Start();

            // The message box blocks while the preview keeps updating; when it closes, the device
            // is asked to stop and the last frame shown stays in the box as the photo.
            MessageBox.Show("Press OK to capture");
            cam.SignalToStop();
        }

        // ✅ Save (for edit/add)
        public static string Save(Image img, string folder, string id)
        {
            if (img == null) return "";
            // The folder is not created here, so EnsureFolders must have made it first, and an
            // existing file for the same id is overwritten; for example, folder "Students" and id
            // "S12" give ...\ZenneLor_Hybrid\Photos\Students\S12.jpg.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
                                      "ZenneLor_Hybrid", "Photos", folder);
            string path = Path.Combine(dir, $"{id}.jpg");

            using (var ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                File.WriteAllBytes(path, ms.ToArray());
            }
            return path;
        }

        // ✅ Load (for edit/view)
        public static Image? Load(string path)
        {
            // Copying into a new Bitmap and disposing the one opened from disk releases the file
            // handle, so Save can later overwrite the same file.
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path)) return null;
            using var bmp = new Bitmap(path);
            return new Bitmap(bmp);
        }
    }
}
