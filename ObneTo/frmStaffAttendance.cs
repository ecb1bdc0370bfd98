/*
 * A Windows Forms screen for recording staff attendance in one of four modes. On load it builds a
 * grid of active staff, with each row defaulting to Present, and wires the mode radio buttons to
 * SwitchMode. SwitchMode shows one panel and starts that mode's capture: a camera QR scan, a
 * biometric device callback, or a simulated GPS fix. Every capture path ends in
 * AppMasterHelper.Attendance.Mark, called with a staff id, a name, a department taken from
 * Subjects, a status, a remark and a source tag. The shared currentMode field decides when the QR
 * scanner must be stopped, both on a mode change and on close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using EldaNix.Helpers;
using EldaNix;

namespace ObneTo
{
    public class frmStaffAttendance : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox grpMode;
        private RadioButton rbManual;
        private RadioButton rbQRCode;
        private RadioButton rbBiometric;
        private RadioButton rbMobile;
        private Panel pnlManual;
        private Panel pnlQRCode;
        private Panel pnlBiometric;
        private Panel pnlMobile;
        private DataGridView dgvStaffAttendance;
        private PictureBox picCamera;
        private Label lblQRStatus;
        private Label lblBioStatus;
        private Label lblGPS;
        private Label lblSummary;
        private DateTimePicker dtpDate;
        private Label lblMode;
        private Button btnSummary;
        private Button btnExit;
        private Label label1;

        /// <summary>
        /// Starts as "Manual" to match rbManual, which the designer checks. Only SwitchMode changes
        /// it. SwitchMode and OnFormClosed read it to decide whether the QR scanner is running and
        /// must be stopped.
        /// </summary>
        private string currentMode = "Manual";

        public frmStaffAttendance()
        {
            InitializeComponent();
        }

        private void frmStaffAttendance_Load(object sender, EventArgs e)
        {
            try
            {
                // The database is initialized before any of the queries that follow.
                AppMasterHelper.Database.Initialize();
                // SetupGrid must run before LoadStaff, because LoadStaff adds row values by column
                // position.
                SetupGrid();
                LoadStaff();
                // The handlers are attached after the designer has already checked rbManual, so no
                // SwitchMode call happens at load. The Manual panel is visible from the designer.
                SetupModeEvents();
                dtpDate.Value = DateTime.Today;
                SetDynamicTitle();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error loading form:\n" + ex.Message);
            }
            // This check sits outside the try, so guest sessions are locked and watermarked even
            // if loading failed.
            if (EldaNix.AppSession.IsGuest)
            {
                EldaNix.FormLock.Lock(this);
                EldaNix.WatermarkHelper.Apply(this);
            }
        }

        /// <summary>
        /// CheckedChanged fires for both the button being unchecked and the one being checked. The
        /// Checked guard makes SwitchMode run once per selection, with the new mode.
        /// </summary>
        private void SetupModeEvents()
        {
            rbManual.CheckedChanged += (s, e) => { if (rbManual.Checked) SwitchMode("Manual"); };
            rbQRCode.CheckedChanged += (s, e) => { if (rbQRCode.Checked) SwitchMode("QRCode"); };
            rbBiometric.CheckedChanged += (s, e) => { if (rbBiometric.Checked) SwitchMode("Biometric"); };
            rbMobile.CheckedChanged += (s, e) => { if (rbMobile.Checked) SwitchMode("Mobile"); };
        }

        private void SwitchMode(string mode)
        {
            // The old mode is compared before currentMode is overwritten below. Reordering these
            // lines would stop the scanner at the wrong time, or never.
            if (currentMode == "QRCode" && mode != "QRCode")
                EldaNix.Helpers.QRScannerHelper.Stop();

            currentMode = mode;

            pnlManual.Visible = (mode == "Manual");
            pnlQRCode.Visible = (mode == "QRCode");
            pnlBiometric.Visible = (mode == "Biometric");
            pnlMobile.Visible = (mode == "Mobile");

            lblMode.Text = "🧠 Current Mode: " + mode;

            // Manual starts nothing and does not reload the grid, so edits made before leaving
            // Manual stay in their rows.
            if (mode == "QRCode") StartQRCodeScanner();
            else if (mode == "Biometric") InitBiometric();
            else if (mode == "Mobile") SimulateGPSLocation();
        }

        /// <summary>
        /// Each staff row from the query becomes one grid row, which starts as Present with the
        /// remark "On Time". Nothing is stored until that row's Save button is clicked. An empty
        /// result leaves an empty grid.
        /// </summary>
        private void LoadStaff()
        {
            try
            {
                dgvStaffAttendance.Rows.Clear();
                DataTable dt = AppMasterHelper.Database.GetDataTable(
                    "SELECT StaffId, FullName, Designation, Subjects FROM Staff WHERE IsDeleted = 0 ORDER BY FullName;");

                foreach (DataRow r in dt.Rows)
                {
                    // Values map by position to the SetupGrid columns: StaffId, StaffName,
                    // Department (filled from Subjects), Designation, Status, Remarks. Changing
                    // the column order there means changing this call too.
                    int i = dgvStaffAttendance.Rows.Add(
                        r["StaffId"].ToString(),
                        r["FullName"].ToString(),
                        r["Subjects"].ToString(),
                        r["Designation"].ToString(),
                        "Present",
                        "On Time"
                    );
                    ApplyStatusColor(dgvStaffAttendance.Rows[i], "Present");
                }

                lblMode.Text = "🧠 Current Mode: Manual";
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error loading staff:\n" + ex.Message, "Load Staff",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the columns in a fixed order and attaches the grid handlers. It must run only
        /// once, since a second call would attach the handlers again and each click would save
        /// twice.
        /// </summary>
        private void SetupGrid()
        {
            dgvStaffAttendance.Columns.Clear();
            // Without the trailing new-record row, every grid row is a staff row.
            dgvStaffAttendance.AllowUserToAddRows = false;
            dgvStaffAttendance.BackgroundColor = Color.White;

            dgvStaffAttendance.Columns.Add("StaffId", "Staff ID");
            dgvStaffAttendance.Columns.Add("StaffName", "Staff Name");
            dgvStaffAttendance.Columns.Add("Department", "Department");
            dgvStaffAttendance.Columns.Add("Designation", "Designation");

            var statusCol = new DataGridViewComboBoxColumn
            {
                Name = "Status",
                HeaderText = "Status",
                Width = 100
            };
            // Every value placed in a Status cell, including LoadStaff's "Present", must be one of
            // these items. Otherwise the combo cell cannot display it.
            statusCol.Items.AddRange(new string[] { "Present", "Absent", "Late", "Leave" });
            dgvStaffAttendance.Columns.Add(statusCol);

            dgvStaffAttendance.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Remarks",
                HeaderText = "Remarks",
                Width = 200
            });

            var btnCol = new DataGridViewButtonColumn
            {
                Name = "btnSave",
                HeaderText = "Action",
                Text = "💾 Save",
                UseColumnTextForButtonValue = true,
                Width = 80,
                FlatStyle = FlatStyle.Flat
            };
            dgvStaffAttendance.Columns.Add(btnCol);

            dgvStaffAttendance.CellClick += DgvStaffAttendance_CellClick;
            dgvStaffAttendance.CellValueChanged += DgvStaffAttendance_CellValueChanged;
            // Commits a combo box pick at once, so CellValueChanged fires when a status is chosen
            // rather than when the cell loses focus.
            dgvStaffAttendance.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (dgvStaffAttendance.IsCurrentCellDirty)
                    dgvStaffAttendance.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }

        /// <summary>
        /// Acts only on clicks in the Save column of data rows; header clicks arrive with RowIndex
        /// -1. It saves the row for the date chosen in the picker, with source "Manual". When Mark
        /// returns false, the row is left unchanged and no message is shown.
        /// </summary>
        private void DgvStaffAttendance_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvStaffAttendance.Columns[e.ColumnIndex].Name != "btnSave")
                return;

            try
            {
                var row = dgvStaffAttendance.Rows[e.RowIndex];
                // Convert.ToString turns a null cell into an empty string, which the id check
                // below then rejects.
                string id = Convert.ToString(row.Cells["StaffId"].Value);
                string name = Convert.ToString(row.Cells["StaffName"].Value);
                string dept = Convert.ToString(row.Cells["Department"].Value);
                string status = Convert.ToString(row.Cells["Status"].Value);
                string remark = Convert.ToString(row.Cells["Remarks"].Value);

                if (string.IsNullOrWhiteSpace(id)) return;

                // This uses the picker date, while the QR, biometric and GPS paths use
                // DateTime.Now.
                bool saved = AppMasterHelper.Attendance.Mark(
                    id, name, dept,
                    dtpDate.Value, status, remark,
                    "Manual", "", "", "");

                if (saved)
                {
                    ApplyStatusColor(row, status);
                    row.Cells["btnSave"].Style.BackColor = Color.LightGreen;
                    row.Cells["btnSave"].Value = "✅ Saved";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Each status change overwrites Remarks, discarding any text typed there. For example,
        /// picking Late sets "Arrived late" and a lemon background. The default branch covers
        /// Present and any other value.
        /// </summary>
        private void DgvStaffAttendance_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvStaffAttendance.Columns[e.ColumnIndex].Name != "Status")
                return;

            var row = dgvStaffAttendance.Rows[e.RowIndex];
            string status = Convert.ToString(row.Cells["Status"].Value);

            switch (status)
            {
                case "Absent":
                    row.Cells["Remarks"].Value = "Absent - Not reported";
                    break;
                case "Late":
                    row.Cells["Remarks"].Value = "Arrived late";
                    break;
                case "Leave":
                    row.Cells["Remarks"].Value = "On leave";
                    break;
                default:
                    row.Cells["Remarks"].Value = "Present";
                    break;
            }

            ApplyStatusColor(row, status);
        }

        /// <summary>
        /// Keyed by the same four status strings as the combo items. Any other value, including an
        /// empty one, gets Present's green.
        /// </summary>
        private void ApplyStatusColor(DataGridViewRow row, string status)
        {
            switch (status)
            {
                case "Absent":
                    row.DefaultCellStyle.BackColor = Color.MistyRose;
                    row.DefaultCellStyle.ForeColor = Color.Red;
                    break;
                case "Late":
                    row.DefaultCellStyle.BackColor = Color.LemonChiffon;
                    row.DefaultCellStyle.ForeColor = Color.DarkOrange;
                    break;
                case "Leave":
                    row.DefaultCellStyle.BackColor = Color.LightBlue;
                    row.DefaultCellStyle.ForeColor = Color.Navy;
                    break;
                default:
                    row.DefaultCellStyle.BackColor = Color.Honeydew;
                    row.DefaultCellStyle.ForeColor = Color.DarkGreen;
                    break;
            }
        }

        /// <summary>
        /// Counts come from stored attendance for the picker date, not from the grid. Unsaved grid
        /// changes therefore do not appear. Item1 to Item4 are read as present, absent, late and
        /// leave.
        /// </summary>
        private void btnSummary_Click(object sender, EventArgs e)
        {
            var s = AppMasterHelper.Attendance.GetSummary(dtpDate.Value);
            int present = s.Item1;
            int absent = s.Item2;
            int late = s.Item3;
            int leave = s.Item4;

            lblSummary.Text = $"Present: {present} | Absent: {absent} | Late: {late} | Leave: {leave}";
            lblSummary.ForeColor = Color.DarkBlue;
        }

        /// <summary>
        /// If the device fails to initialize, no callback is set and the method returns. Otherwise
        /// OnScanSuccess is assigned rather than added to, so selecting Biometric again replaces
        /// the previous callback instead of stacking another.
        /// </summary>
        private void InitBiometric()
        {
            lblBioStatus.Text = "🧬 Biometric initializing...";
            if (!BiometricHelper.InitializeDevice())
            {
                lblBioStatus.Text = "❌ Biometric device not found!";
                return;
            }

            BiometricHelper.OnScanSuccess = (staffId, imgPath) =>
            {
                var rows = AppMasterHelper.Database.GetDataTable(
                    "SELECT FullName, Subjects FROM Staff WHERE StaffId=@id",
                    ("@id", staffId));
                // An id with no Staff row is ignored without any status message.
                if (rows.Rows.Count > 0)
                {
                    string name = rows.Rows[0]["FullName"].ToString();
                    string dept = rows.Rows[0]["Subjects"].ToString();
                    bool saved = AppMasterHelper.Attendance.Mark(staffId, name, dept,
                        DateTime.Now, "Present", "Biometric", "Biometric", imgPath, "", "");
                    lblBioStatus.Text = saved
                        ? $"✅ {name} marked Present via Biometric"
                        : $"⚠ Failed to mark attendance for {name}";
                }
            };
        }

        private void StartQRCodeScanner()
        {
            try
            {
                lblQRStatus.Text = "📸 Starting camera for QR scan...";

                // The callback strips a "Staff ID:" prefix, looks the staff member up and marks
                // them Present with source "QR". The scanner is then stopped whether or not the id
                // matched, so each further scan needs QR mode to be selected again. Any exception
                // inside the callback is shown in the status label.
                EldaNix.Helpers.QRScannerHelper.Start(0, (qrText) =>
                {
                    try
                    {
                        // For example, "Staff ID: S012" becomes "S012". Text without the prefix is
                        // only trimmed.
                        string staffId = qrText.Replace("Staff ID:", "").Trim();

                        // Update label on UI thread
                        this.Invoke(new Action(() =>
                        {
                            lblQRStatus.Text = "🔍 QR detected: " + staffId;
                        }));

                        // Fetch staff info
                        DataTable dt = AppMasterHelper.Database.GetDataTable(
                            "SELECT FullName, Subjects FROM Staff WHERE StaffId=@id",
                            ("@id", staffId));

                        if (dt.Rows.Count > 0)
                        {
                            string name = dt.Rows[0]["FullName"].ToString();
                            string dept = dt.Rows[0]["Subjects"].ToString(); // 👈 Map Subjects to Department column

                            bool saved = AppMasterHelper.Attendance.Mark(
                                staffId, name, dept,
                                DateTime.Now, "Present",
                                "QR Code Scan", "QR", "", "", "");

                            this.Invoke(new Action(() =>
                            {
                                lblQRStatus.Text = saved
                                    ? $"✅ {name} marked Present via QR Code"
                                    : $"⚠ Failed to mark attendance for {name}";
                            }));
                        }
                        else
                        {
                            this.Invoke(new Action(() =>
                            {
                                lblQRStatus.Text = "⚠ Invalid QR or Staff not found!";
                            }));
                        }

                        // Stop scanner after the first detection
                        EldaNix.Helpers.QRScannerHelper.Stop();
                    }
                    catch (Exception ex)
                    {
                        this.Invoke(new Action(() =>
                        {
                            lblQRStatus.Text = "❌ QR Processing Error: " + ex.Message;
                        }));
                    }
                }, picCamera);
            }
            catch (Exception ex)
            {
                // Failures while starting the scanner, as opposed to failures while handling a
                // scan, are reported here.
                lblQRStatus.Text = "❌ QR Scanner Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Each selection of Mobile mode adds a random offset between 0 and 0.01 to each fixed base
        /// coordinate. It then marks one fixed staff id Present with those coordinates. The result
        /// of Mark is not shown.
        /// </summary>
        private void SimulateGPSLocation()
        {
            double lat = 28.3287 + new Random().NextDouble() / 100.0;
            double lng = 76.1119 + new Random().NextDouble() / 100.0;
            // F6 formats each coordinate with six decimals, for example 28.331942.
            lblGPS.Text = $"📍 Latitude: {lat:F6}, Longitude: {lng:F6}";

            string staffId = "S001";
            var rows = AppMasterHelper.Database.GetDataTable(
                "SELECT FullName, Subjects FROM Staff WHERE StaffId=@id",
                ("@id", staffId));
            if (rows.Rows.Count > 0)
            {
                string name = rows.Rows[0]["FullName"].ToString();
                string dept = rows.Rows[0]["Subjects"].ToString();
                AppMasterHelper.Attendance.Mark(staffId, name, dept,
                    DateTime.Now, "Present", "Mobile GPS", "GPS", "", lat.ToString(), lng.ToString());
            }
        }


        /// <summary>
        /// Picks a title icon from the Designation of whichever Staff row the query returns first.
        /// Any exception falls back to a fixed title.
        /// </summary>
        private void SetDynamicTitle()
        {
            try
            {
                // ✅ Get Designation & Department from the first staff record
                DataTable dt = AppMasterHelper.Database.GetDataTable(
                    "SELECT Designation, Subjects FROM Staff LIMIT 1;"
                );

                string roleIcon = "👨\u200D💼";
                if (dt.Rows.Count > 0)
                {
                    // The null checks and ?? "" turn a missing designation into an empty string,
                    // which keeps the default icon.
                    string dept = dt.Rows[0]["Designation"]?.ToString()?.ToLower() ?? "";
                    // The first matching substring wins, so "Head Teacher" gets the teacher icon.
                    // The match is case-insensitive because of the ToLower above.
                    if (dept.Contains("teacher")) roleIcon = "👨\u200D🏫";
                    else if (dept.Contains("clerk")) roleIcon = "💼";
                    else if (dept.Contains("driver")) roleIcon = "🚌";
                    else if (dept.Contains("guard")) roleIcon = "🛡\uFE0F";
                    else if (dept.Contains("peon")) roleIcon = "🧹";
                }

                this.Text = $"{roleIcon} Staff Attendance Management — Nordeno School ERP";
            }
            catch
            {
                this.Text = "🏫 Staff Attendance — Nordeno School ERP";
            }
        }

        private void btnExit_Click(object sender, EventArgs e) => this.Close();

        /// <summary>
        /// Stops a running QR scan so the camera is released when the form closes. The base call
        /// still raises FormClosed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (currentMode == "QRCode")
                EldaNix.Helpers.QRScannerHelper.Stop();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The QR, biometric and mobile panels share one location and start hidden, while the
        /// Manual panel is shown and rbManual is checked. These defaults match currentMode's
        /// starting value.
        /// </summary>
        private void InitializeComponent()
        {
            grpMode = new GroupBox();
            rbManual = new RadioButton();
            rbQRCode = new RadioButton();
            rbBiometric = new RadioButton();
            rbMobile = new RadioButton();
            pnlManual = new Panel();
            label1 = new Label();
            dgvStaffAttendance = new DataGridView();
            lblMode = new Label();
            dtpDate = new DateTimePicker();
            lblSummary = new Label();
            btnExit = new Button();
            btnSummary = new Button();
            pnlQRCode = new Panel();
            picCamera = new PictureBox();
            lblQRStatus = new Label();
            pnlBiometric = new Panel();
            lblBioStatus = new Label();
            pnlMobile = new Panel();
            lblGPS = new Label();
            grpMode.SuspendLayout();
            pnlManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvStaffAttendance).BeginInit();
            pnlQRCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picCamera).BeginInit();
            pnlBiometric.SuspendLayout();
            pnlMobile.SuspendLayout();
            SuspendLayout();
            // 
            // grpMode
            // 
            grpMode.Controls.Add(rbManual);
            grpMode.Controls.Add(rbQRCode);
            grpMode.Controls.Add(rbBiometric);
            grpMode.Controls.Add(rbMobile);
            grpMode.Location = new Point(37, 65);
            grpMode.Name = "grpMode";
            grpMode.Size = new Size(527, 45);
            grpMode.TabIndex = 0;
            grpMode.TabStop = false;
            grpMode.Text = "Attendance Mode";
            // 
            // rbManual
            // 
            rbManual.Checked = true;
            rbManual.Location = new Point(26, 16);
            rbManual.Name = "rbManual";
            rbManual.Size = new Size(93, 21);
            rbManual.TabIndex = 0;
            rbManual.TabStop = true;
            rbManual.Text = "🧾 Manual";
            // 
            // rbQRCode
            // 
            rbQRCode.Location = new Point(161, 16);
            rbQRCode.Name = "rbQRCode";
            rbQRCode.Size = new Size(93, 21);
            rbQRCode.TabIndex = 1;
            rbQRCode.Text = "🔲 QR Code";
            // 
            // rbBiometric
            // 
            rbBiometric.Location = new Point(296, 16);
            rbBiometric.Name = "rbBiometric";
            rbBiometric.Size = new Size(93, 21);
            rbBiometric.TabIndex = 2;
            rbBiometric.Text = "🧬 Biometric";
            // 
            // rbMobile
            // 
            rbMobile.Location = new Point(431, 16);
            rbMobile.Name = "rbMobile";
            rbMobile.Size = new Size(93, 21);
            rbMobile.TabIndex = 3;
            rbMobile.Text = "📍 Mobile (GPS)";
            // 
            // pnlManual
            // 
            pnlManual.BackColor = Color.FromArgb(255, 220, 255);
            pnlManual.Controls.Add(label1);
            pnlManual.Controls.Add(dgvStaffAttendance);
            pnlManual.Controls.Add(lblMode);
            pnlManual.Controls.Add(dtpDate);
            pnlManual.Controls.Add(lblSummary);
            pnlManual.Controls.Add(btnExit);
            pnlManual.Controls.Add(btnSummary);
            pnlManual.Location = new Point(12, 12);
            pnlManual.Name = "pnlManual";
            pnlManual.Size = new Size(864, 468);
            pnlManual.TabIndex = 1;
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(1, 3);
            label1.Name = "label1";
            label1.Size = new Size(860, 38);
            label1.TabIndex = 11;
            label1.Text = "🧑\u200D🎓 Staff Attendance";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dgvStaffAttendance
            // 
            dgvStaffAttendance.Location = new Point(17, 112);
            dgvStaffAttendance.Name = "dgvStaffAttendance";
            dgvStaffAttendance.Size = new Size(828, 309);
            dgvStaffAttendance.TabIndex = 0;
            // 
            // lblMode
            // 
            lblMode.Location = new Point(692, 63);
            lblMode.Name = "lblMode";
            lblMode.Size = new Size(153, 25);
            lblMode.TabIndex = 6;
            lblMode.Text = "🧠 Current Mode: Manual";
            lblMode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dtpDate
            // 
            dtpDate.Location = new Point(558, 64);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(123, 23);
            dtpDate.TabIndex = 5;
            // 
            // lblSummary
            // 
            lblSummary.Location = new Point(157, 429);
            lblSummary.Name = "lblSummary";
            lblSummary.Size = new Size(580, 25);
            lblSummary.TabIndex = 9;
            // 
            // btnExit
            // 
            btnExit.Location = new Point(745, 424);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(100, 35);
            btnExit.TabIndex = 8;
            btnExit.Text = "❌ Exit";
            btnExit.Click += btnExit_Click;
            // 
            // btnSummary
            // 
            btnSummary.Location = new Point(31, 424);
            btnSummary.Name = "btnSummary";
            btnSummary.Size = new Size(120, 35);
            btnSummary.TabIndex = 7;
            btnSummary.Text = "📊 Summary";
            btnSummary.Click += btnSummary_Click;
            // 
            // pnlQRCode
            // 
            pnlQRCode.Controls.Add(picCamera);
            pnlQRCode.Controls.Add(lblQRStatus);
            pnlQRCode.Location = new Point(26, 79);
            pnlQRCode.Name = "pnlQRCode";
            pnlQRCode.Size = new Size(850, 400);
            pnlQRCode.TabIndex = 2;
            pnlQRCode.Visible = false;
            // 
            // picCamera
            // 
            picCamera.BorderStyle = BorderStyle.FixedSingle;
            picCamera.Location = new Point(26, 9);
            picCamera.Name = "picCamera";
            picCamera.Size = new Size(320, 240);
            picCamera.TabIndex = 0;
            picCamera.TabStop = false;
            // 
            // lblQRStatus
            // 
            lblQRStatus.Location = new Point(26, 269);
            lblQRStatus.Name = "lblQRStatus";
            lblQRStatus.Size = new Size(400, 25);
            lblQRStatus.TabIndex = 1;
            // 
            // pnlBiometric
            // 
            pnlBiometric.Controls.Add(lblBioStatus);
            pnlBiometric.Location = new Point(26, 79);
            pnlBiometric.Name = "pnlBiometric";
            pnlBiometric.Size = new Size(850, 400);
            pnlBiometric.TabIndex = 3;
            pnlBiometric.Visible = false;
            // 
            // lblBioStatus
            // 
            lblBioStatus.Location = new Point(26, 19);
            lblBioStatus.Name = "lblBioStatus";
            lblBioStatus.Size = new Size(100, 23);
            lblBioStatus.TabIndex = 0;
            lblBioStatus.Text = "Biometric not initialized.";
            // 
            // pnlMobile
            // 
            pnlMobile.Controls.Add(lblGPS);
            pnlMobile.Location = new Point(26, 79);
            pnlMobile.Name = "pnlMobile";
            pnlMobile.Size = new Size(850, 400);
            pnlMobile.TabIndex = 4;
            pnlMobile.Visible = false;
            // 
            // lblGPS
            // 
            lblGPS.Location = new Point(26, 19);
            lblGPS.Name = "lblGPS";
            lblGPS.Size = new Size(100, 23);
            lblGPS.TabIndex = 0;
            lblGPS.Text = "📍 Waiting for location...";
            // 
            // frmStaffAttendance
            // 
            ClientSize = new Size(900, 560);
            Controls.Add(grpMode);
            Controls.Add(pnlManual);
            Controls.Add(pnlQRCode);
            Controls.Add(pnlBiometric);
            Controls.Add(pnlMobile);
            Name = "frmStaffAttendance";
            Text = "👨\u200D🏫 Staff Attendance Management — Nordeno School ERP";
            Load += frmStaffAttendance_Load;
            grpMode.ResumeLayout(false);
            pnlManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvStaffAttendance).EndInit();
            pnlQRCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picCamera).EndInit();
            pnlBiometric.ResumeLayout(false);
            pnlMobile.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
