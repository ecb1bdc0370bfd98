/*
 * Detects faces with a Haar cascade and identifies them with an OpenCV LBPH recognizer, keeping
 * all files in a training folder under the shared documents folder. SaveFace writes cropped
 * 200x200 grayscale faces named by user id. TrainModel reads those files back into a model saved
 * as a YAML file, and RecognizeFace reloads that file on each call to label faces in a frame.
 * VerifyUserByCamera feeds live webcam frames to RecognizeFace for about five seconds. The
 * constructor creates the cascade and recognizer once, and Dispose releases them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using OpenCvSharp.Face;
using ClosedXML.Excel;
using System.Windows.Forms;

namespace EldaNix.Helpers
{
    public class FaceRecognitionHelper : IDisposable
    {
        private readonly string baseDir;
        private readonly string cascadePath;
        private CascadeClassifier? faceCascade;
        private readonly LBPHFaceRecognizer recognizer;
        private readonly string modelPath;
        private bool disposed;

        // LBPH Model constructor
        public FaceRecognitionHelper()
        {
            // Any setup failure is shown in a message box and not rethrown, so construction itself
            // does not throw.
            try
            {
                // Safe training folder
                baseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
                    "ZenneLor_Hybrid", "App_Data", "FaceTraining");
                Directory.CreateDirectory(baseDir);

                // Required cascade path
                cascadePath = Path.Combine(baseDir, "haarcascade_frontalface_default.xml");
                modelPath = Path.Combine(baseDir, "TrainedModel.yml");

                // Must run before the classifier is built, because it may first copy the cascade
                // into cascadePath.
                EnsureCascadeFileExists(); // 🔹 Auto check & prompt

                faceCascade = new CascadeClassifier(cascadePath);
                if (faceCascade.Empty())
                    throw new Exception("Haar cascade failed to load");

                // LBPH settings are radius 1, 8 neighbours, an 8x8 grid, and a threshold of
                // double.MaxValue, so Predict never rejects by distance; RecognizeFace applies its
                // own cut-off of 80 instead.
                recognizer = LBPHFaceRecognizer.Create(1, 8, 8, 8, double.MaxValue);
            }
            catch (Exception ex)
            {
                MessageBox.Show("FaceRecognition init failed:\n" + ex.Message);
            }
        }

        // automatically guide user if cascade is missing
        private void EnsureCascadeFileExists()
        {
            // Copies the cascade shipped beside the executable, overwriting any copy here; if none
            // is shipped only a warning appears, and the classifier load that follows lands in the
            // constructor's catch.
            if (!File.Exists(cascadePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(cascadePath)!);
                var embedded = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "App_Data", "FaceTraining", "haarcascade_frontalface_default.xml");

                if (File.Exists(embedded))
                {
                    File.Copy(embedded, cascadePath, true);
                }
                else
                {
                    MessageBox.Show(
                        "haar cascade file missing.\nDownload and place at:\n" + cascadePath,
                        "Face Setup Required",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                }
            }
        }

        // public accessor for training folder
        public string TrainingDirectory => baseDir;

        // Save face samples
        public bool SaveFace(Bitmap frame, string saveDir, int id)
        {
            try
            {
                Directory.CreateDirectory(saveDir);

                using var mat = BitmapConverter.ToMat(frame);
                using var gray = new Mat();

                Cv2.CvtColor(mat, gray, ColorConversionCodes.BGR2GRAY);

                // Uses scale step 1.1 and needs 5 neighbouring hits per face. Every face found is
                // saved, so two people in one frame both get this id.
                var faces = faceCascade!.DetectMultiScale(gray, 1.1, 5);

                if (faces.Length == 0)
                    return false;

                foreach (Rect r in faces)
                {
                    var faceCrop = new Mat(gray, r);
                    Cv2.Resize(faceCrop, faceCrop, new OpenCvSharp.Size(200, 200));

                    string outputPath = saveDir;
                    // TrainModel parses this id_ticks.png pattern, so a file 7_<ticks>.png trains
                    // as label 7.
                    Cv2.ImWrite(Path.Combine(outputPath, $"{id}_{DateTime.Now.Ticks}.png"), faceCrop);
                }

                return true;
            }
            catch { return false; }
        }

        // Train model
        public bool TrainModel(string dir)
        {
            try
            {
                if (!Directory.Exists(dir)) return false;

                // Only .png files are read. Any error makes the whole training return false,
                // including a name whose text before the first underscore is not an integer.
                var files = Directory.GetFiles(dir, "*.png");
                if (files.Length == 0) return false;

                var mats = new List<Mat>();
                var ids = new List<int>();

                foreach (string file in files)
                {
                    var img = Cv2.ImRead(file, ImreadModes.Grayscale);
                    int id = int.Parse(Path.GetFileNameWithoutExtension(file).Split('_')[0]);
                    mats.Add(img);
                    ids.Add(id);
                }

                // Training replaces any earlier model, and the result goes to modelPath, the file
                // RecognizeFace reads.
                recognizer.Train(mats, ids);
                recognizer.Write(modelPath);

                return true;
            }
            catch { return false; }
        }

        // Recognize face
        public (int id, double conf) RecognizeFace(Bitmap frame)
        {
            try
            {
                if (!File.Exists(modelPath))
                    return (-1, 1000);

                // Reloaded on every call, so a model just written by TrainModel takes effect at
                // once.
                recognizer.Read(modelPath);

                using var mat = BitmapConverter.ToMat(frame);
                using var gray = new Mat();
                Cv2.CvtColor(mat, gray, ColorConversionCodes.BGR2GRAY);

                var faces = faceCascade!.DetectMultiScale(gray, 1.1, 5);

                foreach (Rect r in faces)
                {
                    var face = new Mat(gray, r);
                    Cv2.Resize(face, face, new OpenCvSharp.Size(200, 200));

                    // A lower conf means a closer match. The first face with a label and a
                    // distance under 80 is returned; (-1, 1000) means nothing matched.
                    recognizer.Predict(face, out int id, out double conf);

                    if (id != -1 && conf < 80) return (id, conf);
                }

                return (-1, 1000);
            }
            catch
            {
                return (-1, 1000);
            }
        }

        // system readiness validator
        public bool IsSystemReady()
        {
            // Checks only for the cascade file, not for a trained model; without a model every
            // frame gives (-1, 1000).
            return File.Exists(cascadePath);
        }

        public static bool VerifyUser(int expectedUserId = -1)
        {
            // Static convenience wrapper: creates a helper and verifies the expected user by camera.
            using var helper = new FaceRecognitionHelper();
            return helper.VerifyUserByCamera(expectedUserId);
        }

        // Real-time verification demo
        public bool VerifyUserByCamera(int expectedUserId)
        {
            try
            {
                if (!IsSystemReady())
                {
                    MessageBox.Show("Train face first");
                    return false;
                }

                using var cap = new VideoCapture(0);
                if (!cap.IsOpened()) { MessageBox.Show("Camera not detected"); return false; }

                using var mat = new Mat();
                var start = DateTime.Now;
                MessageBox.Show("Look at camera...");

                // Reads frames for about five seconds. An expected id of -1 accepts any recognised
                // person, but conf < 80 still demands a real match.
                while ((DateTime.Now - start).TotalSeconds < 5)
                {
                    cap.Read(mat);
                    if (!mat.Empty())
                    {
                        using var bmp = BitmapConverter.ToBitmap(mat);
                        var (id, conf) = RecognizeFace(bmp);

                        if ((expectedUserId == -1 || id == expectedUserId) && conf < 80)
                            return true;

                        // Lets the Windows Forms message loop run between frames, since this loop
                        // blocks the UI thread.
                        Application.DoEvents();
                    }
                }

                return false;
            }
            catch { return false; }
        }

        public void Dispose()
        {
            if (!disposed)
            {
                faceCascade?.Dispose();
                recognizer?.Dispose();
                disposed = true;
            }
        }
    }
}
