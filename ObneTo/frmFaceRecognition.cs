using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo
{
    public partial class frmFaceRecognition : Form
    {
        private readonly CameraHelper camera = new CameraHelper();
        private FaceRecognitionHelper face;

        public frmFaceRecognition()
        {
            InitializeComponent();
        }

        private void frmFaceRecognition_Load(object sender, EventArgs e)
        {
            try
            {
                AppMasterHelper.Database.Initialize();
                cmbPersonType.Items.AddRange(new string[] { "Student", "Staff" });
                // This fires SelectedIndexChanged, which fills cmbPerson with students.
                cmbPersonType.SelectedIndex = 0;
                camera.OnFrameCaptured += Camera_OnFrameCaptured;
                face = new FaceRecognitionHelper();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error loading form:\n" + ex.Message);
            }
            // Runs even when loading failed above, so a guest always gets a locked form.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        private void cmbPersonType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set before DataSource so the binding uses these columns. Any type other than "Staff"
            // lists students.
            cmbPerson.DisplayMember = "Name";
            cmbPerson.ValueMember = "Id";
            cmbPerson.DataSource = AppMasterHelper.Database.GetDataTable(cmbPersonType.Text == "Staff"
                ? "SELECT StaffId AS Id, FullName || ' (' || StaffId || ')' AS Name FROM Staff WHERE IsDeleted = 0 ORDER BY FullName;"
                : "SELECT StudentId AS Id, StudentName || ' (' || StudentId || ')' AS Name FROM Students WHERE IsDeleted = 0 ORDER BY StudentName;");
        }

        // Face ids are integers: faces.txt beside the samples keeps "faceId|Student or Staff|person id", one a line
        private string MapPath => Path.Combine(face.TrainingDirectory, "faces.txt");

        private int FaceIdOf(string type, string personId)
        {
            string[] lines = File.Exists(MapPath) ? File.ReadAllLines(MapPath) : new string[0];
            // The leading "|" anchors the match, so person 12 does not match a line for person
            // 112.
            string known = lines.FirstOrDefault(l => l.EndsWith("|" + type + "|" + personId));
            if (known != null) return int.Parse(known.Split('|')[0]);
            // New ids are the line count plus one, e.g. a file of 3 lines gives 4. Ids stay unique
            // only while lines are only appended, never removed.
            File.AppendAllText(MapPath, $"{lines.Length + 1}|{type}|{personId}{Environment.NewLine}");
            return lines.Length + 1;
        }

        private string[] PersonOf(int faceId) => !File.Exists(MapPath) ? null :
            File.ReadAllLines(MapPath).Select(l => l.Split('|')).FirstOrDefault(p => p[0] == faceId.ToString());

        private void btnStartCamera_Click(object sender, EventArgs e)
        {
            try
            {
                camera.StartCamera(0);
                lblStatus.Text = "📷 Camera started: look at the camera";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Camera", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Camera_OnFrameCaptured(Bitmap frame)
        {
            if (IsDisposed || !IsHandleCreated) return;
            // BeginInvoke needs a window handle, hence the check above. The previous frame is
            // disposed here, on the UI thread, before the new one is shown.
            BeginInvoke(new Action(() =>
            {
                picCamera.Image?.Dispose();
                picCamera.Image = frame;
            }));
        }

        private void btnCapture_Click(object sender, EventArgs e)
        {
            if (picCamera.Image == null || cmbPerson.SelectedValue == null)
            {
                MessageBox.Show("⚠ Select a person and start the camera first.");
                return;
            }
            int id = FaceIdOf(cmbPersonType.Text, cmbPerson.SelectedValue.ToString());
            // Copies the shown frame, because the next captured frame disposes picCamera.Image
            // while the sample is being saved.
            using (var frame = new Bitmap(picCamera.Image))
            {
                if (!face.SaveFace(frame, face.TrainingDirectory, id))
                {
                    MessageBox.Show("⚠ No face found in the frame.");
                    return;
                }
            }
            // Counts saved samples by file name, e.g. 4_*.png for face id 4.
            int samples = Directory.GetFiles(face.TrainingDirectory, id + "_*.png").Length;
            lblStatus.Text = $"✅ Sample {samples} saved for {cmbPerson.Text}";
        }

        private void btnTrain_Click(object sender, EventArgs e)
        {
            if (face.TrainModel(face.TrainingDirectory))
                MessageBox.Show("✅ Face model trained successfully!");
            else
                MessageBox.Show("❌ Training failed: capture face samples first.");
        }

        private void btnRecognize_Click(object sender, EventArgs e)
        {
            if (picCamera.Image == null)
            {
                MessageBox.Show("⚠ Start the camera first.");
                return;
            }
            int id;
            using (var frame = new Bitmap(picCamera.Image))
                id = face.RecognizeFace(frame).id;

            // Null when faces.txt is missing or the id has no line. Otherwise [1] is the type and
            // [2] the person id.
            string[] person = PersonOf(id);
            string name = person == null ? null : MarkPresent(person[1], person[2]);
            lblStatus.Text = name == null ? "⚠ Face not recognised" : $"✅ {name} marked Present via Face Recognition";
        }

        private string MarkPresent(string type, string personId)
        {
            if (type == "Staff")
            {
                DataTable staff = AppMasterHelper.Database.GetDataTable(
                    "SELECT FullName, Subjects FROM Staff WHERE StaffId=@id", ("@id", personId));
                if (staff.Rows.Count == 0) return null;
                string staffName = staff.Rows[0]["FullName"].ToString();
                AppMasterHelper.Attendance.Mark(personId, staffName, staff.Rows[0]["Subjects"].ToString(),
                    DateTime.Now, "Present", "Face Recognition", "Face", "", "", "");
                return staffName;
            }

            string name = AppMasterHelper.Student.GetName(personId);
            if (string.IsNullOrEmpty(name)) return null;
            var args = new (string, object)[]
            {
                ("@id", personId), ("@date", DateTime.Today.ToString("yyyy-MM-dd")),
                ("@code", AppMasterHelper.SystemInfo.GetSettings().Registration ?? "N/A"),
                ("@session", AppMasterHelper.Session.GetList().FirstOrDefault() ?? "Unknown"),
                ("@now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
            };
            // Updates today's row first and inserts only when none exists, so repeated recognition
            // keeps one row per student per day.
            if (AppMasterHelper.Database.ExecuteNonQuery(@"UPDATE StudentAttendance SET Status='Present', Remarks='Face Recognition'
                WHERE AttendanceDate=@date AND StudentId=@id", args) == 0)
                AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO StudentAttendance
                    (InstituteCode, Session, AttendanceDate, Class, Section, StudentId, RollNo, StudentName, Status, Remarks, CreatedOn)
                    SELECT @code, @session, @date, Class, Section, StudentId, RollNo, StudentName, 'Present', 'Face Recognition', @now
                    FROM Students WHERE StudentId=@id", args);
            return name;
        }

        private void frmFaceRecognition_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribes before stopping, so no frame is posted to a closing form.
            camera.OnFrameCaptured -= Camera_OnFrameCaptured;
            camera.StopCamera();
            face?.Dispose();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
