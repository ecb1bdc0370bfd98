/*
 * A Windows Forms screen that records hostel fee payments in the SQLite table Hostel_Fees and
 * lists them in a grid. The constructor builds the controls, prepares the database through
 * AppMasterHelper, defines the grid columns, loads rows and then wires the events. The editFeeId
 * field is the shared state: a grid click sets it, ClearForm resets it to zero, and Save and
 * Delete read it to decide what they do. Each database call opens and disposes its own connection.
 * Delete only flags a row, and the list query hides flagged rows.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public class frmHostelFees : Form
    {
        private System.ComponentModel.IContainer components = null;

        DataGridView dgvFees;
        TextBox txtStudentName, txtClass, txtRollNo, txtHostelName, txtRoomNo;
        ComboBox cmbMonth;
        TextBox txtYear, txtFeeAmount, txtPaidAmount, txtBalance;
        ComboBox cmbPaymentMode;
        TextBox txtRemarks, txtSearch;
        DateTimePicker dtpPayment;
        Button btnSave, btnDelete;
        Panel panel1;
        Label label1;

        /// <summary>
        /// Zero means the inputs hold a new record; a positive value is the FeeId of the row last
        /// clicked in the grid.
        /// </summary>
        int editFeeId = 0;

        public frmHostelFees()
        {
            InitializeComponent();
            // Runs before LoadFees, which reads Hostel_Fees from the file at
            // AppMasterHelper.Database.Path.
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadFees();

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvFees.CellClick += dgvFees_CellClick;
            txtPaidAmount.TextChanged += CalculateBalance;
            txtFeeAmount.TextChanged += CalculateBalance;
        }

        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;");
        }

        /// <summary>
        /// The search text is wrapped as %text%, so "ab" matches "Rabi", and the default empty
        /// string matches every row whose searched fields are not NULL. SQLite's LIKE ignores case
        /// for ASCII letters, and IFNULL counts a NULL IsDeleted as not deleted.
        /// </summary>
        void LoadFees(string search = "")
        {
            using (var con = GetConnection())
            {
                con.Open();
                string query = @"
SELECT FeeId, StudentName, ClassName, RollNo,
       HostelName, RoomNo,
       Month, Year,
       FeeAmount, PaidAmount, BalanceAmount,
       PaymentDate, PaymentMode, Remarks
FROM Hostel_Fees
WHERE IFNULL(IsDeleted,0)=0
AND (
    StudentName LIKE @s OR
    RollNo LIKE @s OR
    HostelName LIKE @s
)
ORDER BY PaymentDate DESC";

                using (var da = new SQLiteDataAdapter(query, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    // With AutoGenerateColumns off, only the ten columns from SetupGrid are shown.
                    // The bound table still holds all fourteen selected fields, and
                    // dgvFees_CellClick reads the hidden ones from it.
                    dgvFees.DataSource = dt;
                }
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtStudentName.Text))
            {
                MessageBox.Show("Student Name required");
                return;
            }

            // Because of ||, the paid text is parsed only if the fee parses. For example, fee
            // "5000" with paid "abc" shows the message and saves nothing.
            if (!decimal.TryParse(txtFeeAmount.Text, out decimal fee) ||
                !decimal.TryParse(txtPaidAmount.Text, out decimal paid))
            {
                MessageBox.Show("Valid Fee and Paid Amount required");
                return;
            }

            using (var con = GetConnection())
            {
                con.Open();

                // Insert mode also writes IsDeleted as 0 and sets CreatedOn. Update mode rewrites
                // every editable field of the row with FeeId equal to editFeeId.
                string query = editFeeId == 0 ? @"
INSERT INTO Hostel_Fees
(StudentName,ClassName,RollNo,HostelName,RoomNo,
 Month,Year,FeeAmount,PaidAmount,BalanceAmount,
 PaymentDate,PaymentMode,Remarks,
 IsDeleted,CreatedOn)
VALUES
(@n,@c,@r,@h,@rm,@m,@y,@fa,@pa,@ba,@pd,@pm,@re,0,@dt)
" : @"
UPDATE Hostel_Fees SET
StudentName=@n,
ClassName=@c,
RollNo=@r,
HostelName=@h,
RoomNo=@rm,
Month=@m,
Year=@y,
FeeAmount=@fa,
PaidAmount=@pa,
BalanceAmount=@ba,
PaymentDate=@pd,
PaymentMode=@pm,
Remarks=@re
WHERE FeeId=@id
";

                using (var cmd = new SQLiteCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@n", txtStudentName.Text.Trim());
                    cmd.Parameters.AddWithValue("@c", txtClass.Text.Trim());
                    cmd.Parameters.AddWithValue("@r", txtRollNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@h", txtHostelName.Text.Trim());
                    cmd.Parameters.AddWithValue("@rm", txtRoomNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@m", cmbMonth.Text);
                    cmd.Parameters.AddWithValue("@y", txtYear.Text);
                    cmd.Parameters.AddWithValue("@fa", fee);
                    cmd.Parameters.AddWithValue("@pa", paid);
                    // The balance is worked out from the parsed numbers, not read from txtBalance.
                    // For example, 5000 − 3500 stores 1500, and overpaying gives a negative value.
                    cmd.Parameters.AddWithValue("@ba", fee - paid);
                    // Dates are stored as yyyy-MM-dd text, so the ORDER BY PaymentDate DESC in
                    // LoadFees sorts them in true date order.
                    cmd.Parameters.AddWithValue("@pd", dtpPayment.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@pm", cmbPaymentMode.Text);
                    cmd.Parameters.AddWithValue("@re", txtRemarks.Text.Trim());
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    if (editFeeId > 0)
                        cmd.Parameters.AddWithValue("@id", editFeeId);

                    cmd.ExecuteNonQuery();
                }
            }

            // The message reads editFeeId before ClearForm resets it, so these calls must stay in
            // this order.
            MessageBox.Show(editFeeId == 0 ? "Hostel Fee Saved ✔" : "Hostel Fee Updated ✔");
            ClearForm();
            LoadFees();
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens until a grid row has been clicked.
            if (editFeeId == 0) return;

            using (var con = GetConnection())
            {
                con.Open();
                // This is a soft delete: the row stays in the table, and LoadFees filters it out.
                using (var cmd = new SQLiteCommand(
                    "UPDATE Hostel_Fees SET IsDeleted=1 WHERE FeeId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editFeeId);
                    cmd.ExecuteNonQuery();
                }
            }

            MessageBox.Show("Fee Record Deleted ✔");
            ClearForm();
            LoadFees();
        }

        /// <summary>
        /// A failed parse leaves the value at 0, so fee "5000" with an empty paid box shows
        /// "5000.00". This runs on every change to either box, including changes made by
        /// dgvFees_CellClick and ClearForm, which then overwrite txtBalance themselves.
        /// </summary>
        void CalculateBalance(object sender, EventArgs e)
        {
            decimal fee = 0, paid = 0;

            decimal.TryParse(txtFeeAmount.Text, out fee);
            decimal.TryParse(txtPaidAmount.Text, out paid);

            txtBalance.Text = (fee - paid).ToString("0.00");
        }

        /// <summary>
        /// Each keystroke queries the database again.
        /// </summary>
        void txtSearch_TextChanged(object sender, EventArgs e)
            => LoadFees(txtSearch.Text.Trim());

        void dgvFees_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives a RowIndex of -1.
            if (e.RowIndex < 0) return;

            DataGridViewRow r = dgvFees.Rows[e.RowIndex];
            DataRow data = ((DataRowView)r.DataBoundItem).Row;
            // Setting editFeeId here switches Save to update mode and enables Delete.
            editFeeId = Convert.ToInt32(r.Cells["FeeId"].Value);

            txtStudentName.Text = r.Cells["StudentName"].Value.ToString();
            txtClass.Text = data["ClassName"].ToString();
            txtRollNo.Text = data["RollNo"].ToString();
            txtHostelName.Text = r.Cells["HostelName"].Value.ToString();
            txtRoomNo.Text = r.Cells["RoomNo"].Value.ToString();
            cmbMonth.Text = r.Cells["Month"].Value.ToString();
            txtYear.Text = r.Cells["Year"].Value.ToString();
            txtFeeAmount.Text = r.Cells["FeeAmount"].Value.ToString();
            txtPaidAmount.Text = r.Cells["PaidAmount"].Value.ToString();
            // This is set after the fee and paid boxes, whose handlers have already recalculated
            // it, so the stored balance is what ends up shown.
            txtBalance.Text = r.Cells["BalanceAmount"].Value.ToString();
            cmbPaymentMode.Text = r.Cells["PaymentMode"].Value.ToString();
            // Parses the date text that Save wrote.
            dtpPayment.Value = DateTime.Parse(data["PaymentDate"].ToString());
            txtRemarks.Text = data["Remarks"].ToString();
        }

        /// <summary>
        /// The column Names are the keys used by r.Cells[...] in dgvFees_CellClick, so renaming one
        /// breaks that lookup.
        /// </summary>
        void SetupGrid()
        {
            dgvFees.Columns.Clear();
            dgvFees.ReadOnly = true;
            dgvFees.AllowUserToAddRows = false;
            dgvFees.AllowUserToDeleteRows = false;
            dgvFees.RowHeadersVisible = false;
            dgvFees.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvFees.AutoGenerateColumns = false;

            dgvFees.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            dgvFees.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);

            dgvFees.Columns.Add(Col("FeeId", "ID", "FeeId", 50));
            dgvFees.Columns.Add(Col("StudentName", "Student", "StudentName", 150));
            dgvFees.Columns.Add(Col("HostelName", "Hostel", "HostelName", 120));
            dgvFees.Columns.Add(Col("RoomNo", "Room", "RoomNo", 70));
            dgvFees.Columns.Add(Col("Month", "Month", "Month", 70));
            dgvFees.Columns.Add(Col("Year", "Year", "Year", 60));
            dgvFees.Columns.Add(Col("FeeAmount", "Fee", "FeeAmount", 80));
            dgvFees.Columns.Add(Col("PaidAmount", "Paid", "PaidAmount", 80));
            dgvFees.Columns.Add(Col("BalanceAmount", "Balance", "BalanceAmount", 80));
            dgvFees.Columns.Add(Col("PaymentMode", "Mode", "PaymentMode", 80));
        }

        /// <summary>
        /// Builds one read-only text column bound to the data field dp.
        /// </summary>
        DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
            => new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = header,
                DataPropertyName = dp,
                Width = width,
                ReadOnly = true
            };

        /// <summary>
        /// Clearing the fee and paid boxes makes CalculateBalance write "0.00"; the
        /// txtBalance.Clear call that follows empties it again. The year is set to the current year
        /// rather than left blank.
        /// </summary>
        void ClearForm()
        {
            editFeeId = 0;
            txtStudentName.Clear();
            txtClass.Clear();
            txtRollNo.Clear();
            txtHostelName.Clear();
            txtRoomNo.Clear();
            cmbMonth.SelectedIndex = -1;
            txtYear.Text = DateTime.Now.Year.ToString();
            txtFeeAmount.Clear();
            txtPaidAmount.Clear();
            txtBalance.Clear();
            cmbPaymentMode.SelectedIndex = -1;
            txtRemarks.Clear();
            dtpPayment.Value = DateTime.Today;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control is placed at a fixed position inside panel1, which fills the form. The
        /// Save and Delete clicks are wired here; the constructor wires the other events after the
        /// first load.
        /// </summary>
        private void InitializeComponent()
        {
            dgvFees = new DataGridView();
            txtStudentName = new TextBox();
            txtClass = new TextBox();
            txtRollNo = new TextBox();
            txtHostelName = new TextBox();
            txtRoomNo = new TextBox();
            cmbMonth = new ComboBox();
            txtYear = new TextBox();
            txtFeeAmount = new TextBox();
            txtPaidAmount = new TextBox();
            txtBalance = new TextBox();
            cmbPaymentMode = new ComboBox();
            txtRemarks = new TextBox();
            txtSearch = new TextBox();
            dtpPayment = new DateTimePicker();
            btnSave = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvFees).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Text = "🏨 Hostel - Fees Management";
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Dock = DockStyle.Top;
            label1.Height = 45;
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(15, 55);
            txtSearch.Size = new System.Drawing.Size(260, 23);
            txtSearch.PlaceholderText = "🔍 Live Search Student / Hostel...";
            // 
            // txtStudentName
            // 
            txtStudentName.Location = new System.Drawing.Point(15, 85);
            txtStudentName.Size = new System.Drawing.Size(150, 23);
            txtStudentName.PlaceholderText = "Student Name";
            // 
            // txtClass
            // 
            txtClass.Location = new System.Drawing.Point(175, 85);
            txtClass.Size = new System.Drawing.Size(80, 23);
            txtClass.PlaceholderText = "Class";
            // 
            // txtRollNo
            // 
            txtRollNo.Location = new System.Drawing.Point(265, 85);
            txtRollNo.Size = new System.Drawing.Size(80, 23);
            txtRollNo.PlaceholderText = "Roll No";
            // 
            // txtHostelName
            // 
            txtHostelName.Location = new System.Drawing.Point(355, 85);
            txtHostelName.Size = new System.Drawing.Size(140, 23);
            txtHostelName.PlaceholderText = "Hostel Name";
            // 
            // txtRoomNo
            // 
            txtRoomNo.Location = new System.Drawing.Point(505, 85);
            txtRoomNo.Size = new System.Drawing.Size(70, 23);
            txtRoomNo.PlaceholderText = "Room";
            // 
            // cmbMonth
            // 
            cmbMonth.Location = new System.Drawing.Point(585, 85);
            cmbMonth.Size = new System.Drawing.Size(90, 23);
            cmbMonth.Items.AddRange(new object[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" });
            // 
            // txtYear
            // 
            txtYear.Location = new System.Drawing.Point(685, 85);
            txtYear.Size = new System.Drawing.Size(60, 23);
            // 
            // txtFeeAmount
            // 
            txtFeeAmount.Location = new System.Drawing.Point(755, 85);
            txtFeeAmount.Size = new System.Drawing.Size(80, 23);
            txtFeeAmount.PlaceholderText = "Fee";
            // 
            // txtPaidAmount
            // 
            txtPaidAmount.Location = new System.Drawing.Point(845, 85);
            txtPaidAmount.Size = new System.Drawing.Size(80, 23);
            txtPaidAmount.PlaceholderText = "Paid";
            // 
            // txtBalance
            // 
            txtBalance.Location = new System.Drawing.Point(935, 85);
            txtBalance.Size = new System.Drawing.Size(80, 23);
            txtBalance.PlaceholderText = "Balance";
            txtBalance.ReadOnly = true;
            // 
            // cmbPaymentMode
            // 
            cmbPaymentMode.Location = new System.Drawing.Point(15, 115);
            cmbPaymentMode.Size = new System.Drawing.Size(120, 23);
            cmbPaymentMode.Items.AddRange(new object[] { "Cash", "Online", "Cheque", "UPI" });
            // 
            // dtpPayment
            // 
            dtpPayment.Location = new System.Drawing.Point(145, 115);
            dtpPayment.Size = new System.Drawing.Size(130, 23);
            // 
            // txtRemarks
            // 
            txtRemarks.Location = new System.Drawing.Point(285, 115);
            txtRemarks.Size = new System.Drawing.Size(240, 23);
            txtRemarks.PlaceholderText = "Remarks";
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(535, 113);
            btnSave.Size = new System.Drawing.Size(90, 28);
            btnSave.Text = "💾 Save";
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(635, 113);
            btnDelete.Size = new System.Drawing.Size(90, 28);
            btnDelete.Text = "🗑 Delete";
            btnDelete.Click += btnDelete_Click;
            // 
            // dgvFees
            // 
            dgvFees.Location = new System.Drawing.Point(15, 150);
            dgvFees.Size = new System.Drawing.Size(1000, 380);
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = System.Drawing.Color.Gainsboro;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(txtStudentName);
            panel1.Controls.Add(txtClass);
            panel1.Controls.Add(txtRollNo);
            panel1.Controls.Add(txtHostelName);
            panel1.Controls.Add(txtRoomNo);
            panel1.Controls.Add(cmbMonth);
            panel1.Controls.Add(txtYear);
            panel1.Controls.Add(txtFeeAmount);
            panel1.Controls.Add(txtPaidAmount);
            panel1.Controls.Add(txtBalance);
            panel1.Controls.Add(cmbPaymentMode);
            panel1.Controls.Add(dtpPayment);
            panel1.Controls.Add(txtRemarks);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvFees);
            // 
            // frmHostelFees
            // 
            Controls.Add(panel1);
            Text = "Hostel - Fees";
            ClientSize = new System.Drawing.Size(1040, 560);
            ((System.ComponentModel.ISupportInitialize)dgvFees).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
