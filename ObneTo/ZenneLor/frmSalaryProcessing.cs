/*
 * Computes one staff member's monthly pay from their latest salary setup in a SQLite database,
 * saves it to SalaryRecords, and lists saved records in a grid that can be clicked to edit them.
 * Choosing an employee loads that setup: the four percentages go into fields, and the fixed
 * amounts go into text boxes. CalculateSalary then fills every derived box, and saving reads those
 * boxes back through D. The percentage fields and editRecordId carry state between handlers.
 * editRecordId is set by a grid click, picks UPDATE over INSERT on save, and goes back to 0 after
 * a save or clear.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using EldaNix;


namespace ZenneLor
{
    public partial class frmSalaryProcessing : Form
    {
        /// <summary>
        /// Percentages from the employee's latest StaffSalarySetup row, used only by
        /// CalculateSalary; they are reset to 0 when no setup row exists and on clear.
        /// </summary>
        decimal hraPercent = 0;
        decimal daPercent = 0;
        decimal pfPercent = 0;
        decimal esiPercent = 0;
        /// <summary>
        /// 0 means the next save inserts; a positive value is the RecordId of the grid row being
        /// edited, and the save updates that row.
        /// </summary>
        int editRecordId = 0;

        public frmSalaryProcessing()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            // Overrides the fixed date set in the designer, so each new session starts on today's
            // date.
            dtpProcessDate.Value = DateTime.Today;

            LoadEmployees();

            // Columns must exist before the grid is filled, because AutoGenerateColumns is turned
            // off and rows bind only through each column's DataPropertyName.
            SetupSalaryGridColumns();
            LoadSalaryGrid();

            dgvSalary.CellClick += dgvSalary_CellClick;
            this.txtESI.TextChanged += new System.EventHandler(this.txtESI_TextChanged);
            // PF and ESI share one handler, so editing either box recalculates the whole salary.
            this.txtPF.TextChanged += new System.EventHandler(this.txtESI_TextChanged);

        }
        /// <summary>
        /// Each call returns a new, unopened connection; callers open it and dispose of it in a
        /// using block.
        /// </summary>
        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(
                $"Data Source={AppMasterHelper.Database.Path};Version=3;");
        }


        /// <summary>
        /// Turns a box into a number: a null box, gray placeholder text or unparsable text such as
        /// "abc" all give 0, so missing input never throws.
        /// </summary>
        decimal D(TextBox c)
        {
            if (c == null) return 0;
            if (c.ForeColor == System.Drawing.Color.Gray) return 0;

            decimal.TryParse(c.Text.Trim(), out decimal v);
            return v;
        }
        /// <summary>
        /// Returns an empty string for gray placeholder text, otherwise the trimmed text.
        /// </summary>
        string T(TextBox c)
        {
            return c.ForeColor == System.Drawing.Color.Gray ? "" : c.Text.Trim();
        }
        void LoadEmployees()
        {
            using (var con = GetConnection())
            {
                con.Open();

                // Soft-deleted staff are left out; a NULL IsDeleted counts as not deleted.
                SQLiteDataAdapter da = new SQLiteDataAdapter(
                    "SELECT ID, FullName FROM Staff WHERE IFNULL(IsDeleted,0)=0", con);

                DataTable dt = new DataTable();
                da.Fill(dt);

                cmbEmployee.DataSource = dt;
                cmbEmployee.DisplayMember = "FullName";
                cmbEmployee.ValueMember = "ID";
                // Binding a DataSource selects the first row, so the selection is cleared before
                // the change handler is attached; this keeps the first employee's setup from
                // loading while the list is filled.
                cmbEmployee.SelectedIndex = -1;   // no auto select

                cmbEmployee.SelectedIndexChanged += cmbEmployee_SelectedIndexChanged;
            }
        }
        void LoadEmployeeSalarySetup(int empId)
        {
            using (var con = GetConnection())
            {
                con.Open();

                // Takes only the newest setup per employee, by highest SetupId, so older setups
                // are ignored.
                string q = @"
SELECT Basic, HRA_Pct, DA_Pct, PF_Pct, ESI_Pct,
       OtherAllowance, OtherDeduction, PaidLeaveDays
FROM StaffSalarySetup
WHERE EmployeeId=@id
ORDER BY SetupId DESC LIMIT 1";

                using (SQLiteCommand cmd = new SQLiteCommand(q, con))
                {
                    cmd.Parameters.AddWithValue("@id", empId);

                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                    {
                        // With no setup row, all amounts are blanked and the percentages zeroed,
                        // so a later calculation stops at the basic-salary check.
                        if (!dr.Read())
                        {
                            txtBasicSalary.Text = txtOtherAllowance.Text = txtOtherDeduction.Text = txtLeaveDays.Text = "";
                            txtHRA.Text = txtDA.Text = txtTotalEarnings.Text = txtTotalDeductions.Text = txtNetSalary.Text = "";
                            hraPercent = daPercent = pfPercent = esiPercent = 0;
                            return;
                        }

                        // ✅ ONLY DATABASE VALUES
                        txtBasicSalary.Text = dr["Basic"].ToString();
                        txtOtherAllowance.Text = dr["OtherAllowance"].ToString();
                        txtOtherDeduction.Text = dr["OtherDeduction"].ToString();
                        txtLeaveDays.Text = dr["PaidLeaveDays"].ToString();

                        // Black marks these as real values; D and the TextChanged handler treat
                        // gray as placeholder.
                        txtBasicSalary.ForeColor =
                        txtOtherAllowance.ForeColor =
                        txtOtherDeduction.ForeColor =
                        txtLeaveDays.ForeColor = System.Drawing.Color.Black;

                        // ✅ STORE PERCENTAGES
                        hraPercent = Convert.ToDecimal(dr["HRA_Pct"]);
                        daPercent = Convert.ToDecimal(dr["DA_Pct"]);
                        pfPercent = Convert.ToDecimal(dr["PF_Pct"]);
                        esiPercent = Convert.ToDecimal(dr["ESI_Pct"]);

                        // ✅ RESET CALCULATED FIELDS
                        txtPF.Text = "0.00";
                        // Writing these boxes raises their TextChanged handler, which recalculates
                        // with the percentages already stored above.
                        txtESI.Text = "0.00";
                        txtPF.ForeColor =
                        txtESI.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }



        private void cmbEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection, as ClearForm does, raises this event with index -1;
            // returning here avoids reading a null SelectedValue.
            if (cmbEmployee.SelectedIndex < 0) return;

            int empId = Convert.ToInt32(cmbEmployee.SelectedValue);

            LoadEmployeeSalarySetup(empId);
            CalculateSalary();   // 🔥 auto calculate
        }


        /// <summary>
        /// Fills every derived box from the basic salary and the stored percentages. With basic
        /// 30000, HRA 40, DA 10 and other allowance 2000, earnings are 30000+12000+3000+2000 =
        /// 47000. With PF 12 and ESI 0.75, PF is 3600 and ESI 225. Two absent days cost 30000/30*2
        /// = 2000, and with 500 other deduction the total deduction is 6325 and net is 40675.
        /// </summary>
        void CalculateSalary()
        {
            decimal basic = D(txtBasicSalary);
            // With no usable basic salary the method returns before writing anything, so the
            // earlier values stay in the boxes.
            if (basic <= 0) return;

            decimal hra = basic * hraPercent / 100;
            decimal da = basic * daPercent / 100;
            decimal other = D(txtOtherAllowance);

            decimal earnings = basic + hra + da + other;

            decimal pf = basic * pfPercent / 100;
            decimal esi = basic * esiPercent / 100;
            // Writing these two boxes raises their TextChanged handler, which enters this method
            // again; the nested pass computes the same strings, so it goes no deeper.
            txtPF.Text = pf.ToString("0.00");
            txtESI.Text = esi.ToString("0.00");

            decimal absentDays = D(txtAbsentDays);
            // Absence is charged at one thirtieth of basic per day, whatever the length of the
            // month; leave days play no part in the calculation.
            decimal absentDeduction = (basic / 30) * absentDays;

            decimal deduction = D(txtOtherDeduction);
            decimal totalDeduction = pf + esi + deduction + absentDeduction;

            txtHRA.Text = hra.ToString("0.00");
            txtDA.Text = da.ToString("0.00");
            txtAbsentDeduction.Text = absentDeduction.ToString("0.00");
            txtTotalEarnings.Text = earnings.ToString("0.00");
            txtTotalDeductions.Text = totalDeduction.ToString("0.00");
            txtNetSalary.Text = (earnings - totalDeduction).ToString("0.00");

            txtHRA.ForeColor = txtDA.ForeColor = txtPF.ForeColor =
            txtESI.ForeColor = txtAbsentDeduction.ForeColor =
            txtTotalEarnings.ForeColor = txtTotalDeductions.ForeColor =
            txtNetSalary.ForeColor = System.Drawing.Color.Black;
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // Only recalculates and validates; nothing is written to the database until Save.
            CalculateSalary();

            if (!ValidateBeforeSave()) return;

            MessageBox.Show("Salary Processed Successfully ✔");
        }

        private void txtESI_TextChanged(object sender, System.EventArgs e)
        {
            // 🚫 Ignore placeholder text
            if (((TextBox)sender).ForeColor == System.Drawing.Color.Gray)
                return;

            // ✅ Auto calculate
            CalculateSalary();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateBeforeSave()) return;

            using (var con = GetConnection())
            {
                con.Open();

                // The choice between INSERT and UPDATE rests only on editRecordId. New rows get
                // PaidStatus 0, and an update leaves PaidStatus as it was.
                string q = editRecordId == 0 ? @"
INSERT INTO SalaryRecords
(EmployeeId, Month, Year, BasicSalary, HRA, DA, PF, ESI,
 OtherAllowance, OtherDeduction, LeaveDays, AbsentDays,
 AbsentDeduction, TotalEarnings, TotalDeductions,
 NetSalary, PaidStatus, CreatedDate)
VALUES
(@e,@m,@y,@b,@h,@d,@pf,@esi,@oa,@od,@ld,@ad,@abd,@te,@td,@n,0,@dt)"
: @"
UPDATE SalaryRecords SET
EmployeeId=@e,
Month=@m,
Year=@y,
BasicSalary=@b,
HRA=@h,
DA=@d,
PF=@pf,
ESI=@esi,
OtherAllowance=@oa,
OtherDeduction=@od,
LeaveDays=@ld,
AbsentDays=@ad,
AbsentDeduction=@abd,
TotalEarnings=@te,
TotalDeductions=@td,
NetSalary=@n,
CreatedDate=@dt
WHERE RecordId=@rid";

                using (SQLiteCommand cmd = new SQLiteCommand(q, con))
                {
                    cmd.Parameters.AddWithValue("@e", cmbEmployee.SelectedValue);
                    cmd.Parameters.AddWithValue("@m", cmbMonth.Text.Trim());
                    // Year is stored as the trimmed text of the box, and Month as the combo's
                    // display text.
                    cmd.Parameters.AddWithValue("@y", txtYear.Text.Trim());
                    cmd.Parameters.AddWithValue("@b", D(txtBasicSalary));
                    cmd.Parameters.AddWithValue("@h", D(txtHRA));
                    cmd.Parameters.AddWithValue("@d", D(txtDA));
                    cmd.Parameters.AddWithValue("@pf", D(txtPF));
                    cmd.Parameters.AddWithValue("@esi", D(txtESI));
                    cmd.Parameters.AddWithValue("@oa", D(txtOtherAllowance));
                    cmd.Parameters.AddWithValue("@od", D(txtOtherDeduction));
                    cmd.Parameters.AddWithValue("@ld", D(txtLeaveDays));
                    cmd.Parameters.AddWithValue("@ad", D(txtAbsentDays));
                    cmd.Parameters.AddWithValue("@abd", D(txtAbsentDeduction));
                    cmd.Parameters.AddWithValue("@te", D(txtTotalEarnings));
                    cmd.Parameters.AddWithValue("@td", D(txtTotalDeductions));
                    cmd.Parameters.AddWithValue("@n", D(txtNetSalary));
                    // The picker's date, without time, goes into CreatedDate, which the grid shows
                    // as the process date.
                    cmd.Parameters.AddWithValue("@dt", dtpProcessDate.Value.ToString("yyyy-MM-dd"));

                    if (editRecordId > 0)
                        cmd.Parameters.AddWithValue("@rid", editRecordId);

                    cmd.ExecuteNonQuery();

                    MessageBox.Show(editRecordId == 0
                        ? "Salary Saved Successfully ✔"
                        : "Salary Updated Successfully ✔");

                    editRecordId = 0;
                    // Columns are rebuilt before reloading so the grid binds to the same fixed
                    // column set.
                    SetupSalaryGridColumns();
                    LoadSalaryGrid();
                    ValidateBeforeSave();
                    ClearForm();
                }
            }  
        }

       
        /// <summary>
        /// Checks run in order, and the first failure shows its message and returns false. A net
        /// salary of zero or less counts as not processed, so a salary whose deductions reach its
        /// earnings cannot be saved.
        /// </summary>
        bool ValidateBeforeSave()
        {
            if (cmbEmployee.SelectedIndex < 0)
            {
                MessageBox.Show("Please select Employee");
                return false;
            }

            if (string.IsNullOrWhiteSpace(cmbMonth.Text))
            {
                MessageBox.Show("Please select Month");
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtYear.Text))
            {
                MessageBox.Show("Please enter Year");
                return false;
            }

            if (D(txtBasicSalary) <= 0)
            {
                MessageBox.Show("Basic Salary invalid");
                return false;
            }

            if (D(txtNetSalary) <= 0)
            {
                MessageBox.Show("Please Process Salary first");
                return false;
            }

            return true;
        }




        void LoadSalaryGrid()
        {
            using (var con = GetConnection())
            {
                con.Open();

                // The inner join hides records whose EmployeeId has no Staff row, while
                // soft-deleted staff still appear; newest records come first. LeaveDays is not
                // selected, so it is never shown in the grid.
                string q = @"
SELECT 
sr.RecordId,
s.FullName AS Employee,
sr.Month,
sr.Year,
sr.BasicSalary, sr.HRA, sr.DA,
sr.PF, sr.ESI,
sr.OtherAllowance, sr.OtherDeduction,
sr.AbsentDays, sr.AbsentDeduction,
sr.TotalEarnings, sr.TotalDeductions,
sr.NetSalary,
sr.CreatedDate AS ProcessDate
FROM SalaryRecords sr
JOIN Staff s ON s.ID = sr.EmployeeId
ORDER BY sr.RecordId DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(q, con);
                DataTable dt = new DataTable();
                da.Fill(dt);

                dgvSalary.DataSource = dt;
            }
            
        }
        void SetupSalaryGridColumns()
        {
            // Clearing first lets this method be called again after each save without adding
            // duplicate columns.
            dgvSalary.Columns.Clear();

            // ===== GRID BEHAVIOR =====
            dgvSalary.ReadOnly = true;
            dgvSalary.AllowUserToAddRows = false;
            dgvSalary.AllowUserToDeleteRows = false;
            dgvSalary.AllowUserToResizeRows = false;
            dgvSalary.AllowUserToResizeColumns = false;
            dgvSalary.RowHeadersVisible = false;

             
            dgvSalary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSalary.MultiSelect = false;

            dgvSalary.AutoGenerateColumns = false;
            // Turns off the designer's Fill mode so the fixed widths given below take effect.
            dgvSalary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // ===== HEADER STYLE =====
            dgvSalary.EnableHeadersVisualStyles = false;


            dgvSalary.ColumnHeadersDefaultCellStyle.BackColor =
             System.Drawing.Color.Gainsboro;

            dgvSalary.ColumnHeadersDefaultCellStyle.ForeColor =
                System.Drawing.Color.Black;

            dgvSalary.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);

            dgvSalary.ColumnHeadersHeight = 36;

            // ===== ROW STYLE =====
            dgvSalary.RowTemplate.Height = 22;
            

            // ===== COLUMNS =====
            dgvSalary.Columns.Add(CreateCol("RecordId", "ID", "RecordId", 50, false));
            // RecordId is hidden but still bound, because the cell-click handler reads it to set
            // editRecordId.
            dgvSalary.Columns.Add(CreateCol("Employee", "Employee", "Employee", 155));
            dgvSalary.Columns.Add(CreateCol("Month", "Month", "Month", 80));
            dgvSalary.Columns.Add(CreateCol("Year", "Year", "Year",  40));

            dgvSalary.Columns.Add(CreateCol("BasicSalary", "Basic", "BasicSalary", 70));
            dgvSalary.Columns.Add(CreateCol("HRA", "HRA", "HRA",  45));
            dgvSalary.Columns.Add(CreateCol("DA", "DA", "DA",  45));

            dgvSalary.Columns.Add(CreateCol("PF", "PF", "PF",  45));
            dgvSalary.Columns.Add(CreateCol("ESI", "ESI", "ESI",  45));

            dgvSalary.Columns.Add(CreateCol("OtherAllowance", "Other Allow", "OtherAllowance",  55));
            dgvSalary.Columns.Add(CreateCol("OtherDeduction", "Other Deduct", "OtherDeduction",60));

            dgvSalary.Columns.Add(CreateCol("AbsentDays", "Absent", "AbsentDays",  50));
            dgvSalary.Columns.Add(CreateCol("AbsentDeduction", "Absent Deduct", "AbsentDeduction",  60));

            dgvSalary.Columns.Add(CreateCol("TotalEarnings", "Total Earn", "TotalEarnings", 70));
            dgvSalary.Columns.Add(CreateCol("TotalDeductions", "Total Ded", "TotalDeductions", 60));
            dgvSalary.Columns.Add(CreateCol("NetSalary", "Net Salary", "NetSalary", 70));

            dgvSalary.Columns.Add(CreateCol("ProcessDate", "Process Date", "ProcessDate", 70));
        }
        
        /// <summary>
        /// Builds one read-only text column whose Name is the key the cell-click handler uses, and
        /// whose DataPropertyName matches a column alias in the grid query.
        /// </summary>
        DataGridViewTextBoxColumn CreateCol(
            string name, string header, string dataProperty, int width, bool visible = true)
        {
            return new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = header,
                DataPropertyName = dataProperty, 
                Width = width,
                Visible = visible,
                ReadOnly = true
            };
        }
        void dgvSalary_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click has RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;

            DataGridViewRow r = dgvSalary.Rows[e.RowIndex];

            // 🔹 Edit ID
            editRecordId = Convert.ToInt32(r.Cells["RecordId"].Value);

            // 🔹 Combo & text
            cmbEmployee.Text = r.Cells["Employee"].Value?.ToString();
            // Reloads the setup explicitly so the percentages match the selected employee. Leave
            // days come only from this setup, since the grid does not carry them.
            if (cmbEmployee.SelectedIndex >= 0) LoadEmployeeSalarySetup(Convert.ToInt32(cmbEmployee.SelectedValue));
            cmbMonth.Text = r.Cells["Month"].Value?.ToString();
            txtYear.Text = r.Cells["Year"].Value?.ToString();

            // 🔹 Process Date
            if (DateTime.TryParse(r.Cells["ProcessDate"].Value?.ToString(), out DateTime d))
                dtpProcessDate.Value = d;

            // 🔹 Salary fields
            txtBasicSalary.Text = r.Cells["BasicSalary"].Value?.ToString();
            txtHRA.Text = r.Cells["HRA"].Value?.ToString();
            txtDA.Text = r.Cells["DA"].Value?.ToString();
            // Writing PF and ESI raises their TextChanged handler, which can recalculate HRA, DA,
            // PF and ESI from the current setup percentages. The lines after this one then restore
            // the stored deductions and totals.
            txtPF.Text = r.Cells["PF"].Value?.ToString();
            txtESI.Text = r.Cells["ESI"].Value?.ToString();
            txtOtherAllowance.Text = r.Cells["OtherAllowance"].Value?.ToString();
            txtOtherDeduction.Text = r.Cells["OtherDeduction"].Value?.ToString();
            txtAbsentDays.Text = r.Cells["AbsentDays"].Value?.ToString();
            txtAbsentDeduction.Text = r.Cells["AbsentDeduction"].Value?.ToString();
            txtTotalEarnings.Text = r.Cells["TotalEarnings"].Value?.ToString();
            txtTotalDeductions.Text = r.Cells["TotalDeductions"].Value?.ToString();
            txtNetSalary.Text = r.Cells["NetSalary"].Value?.ToString();

            // 🔹 Remove placeholder color
            foreach (Control c in this.Controls)
            {
                if (c is TextBox t && t.Text != "")
                    t.ForeColor = System.Drawing.Color.Black;
            }
        }
        void ClearForm()
        {
            // Resetting this makes the next save an INSERT rather than an update of the last
            // clicked row.
            editRecordId = 0;

            // The selection is cleared before placeholder text is written; the change handler
            // returns early for index -1.
            cmbEmployee.SelectedIndex = -1;
            cmbEmployee.Text = "Select Employee";
            cmbEmployee.ForeColor = System.Drawing.Color.Gray;

            cmbMonth.SelectedIndex = -1;
            cmbMonth.Text = "Select Month";
            cmbMonth.ForeColor = System.Drawing.Color.Gray;

            txtYear.Text = "";
            txtYear.ForeColor = System.Drawing.Color.Black;

            // Basic salary is blanked before PF and ESI, so the recalculation their TextChanged
            // handler starts stops at once at the basic-salary check.
            txtBasicSalary.Text = "";
            txtHRA.Text = "";
            txtDA.Text = "";
            txtOtherAllowance.Text = "";
            txtLeaveDays.Text = "";
            txtAbsentDays.Text = "";
            txtAbsentDeduction.Text = "";

            txtPF.Text = "";
            txtESI.Text = "";
            txtOtherDeduction.Text = "";

            txtTotalEarnings.Text = "";
            txtTotalDeductions.Text = "";
            txtNetSalary.Text = "";

            // Percentages are zeroed so no calculation uses the previous employee's setup.
            hraPercent = daPercent = pfPercent = esiPercent = 0;

            // 🔹 Reset colors
            foreach (Control c in this.Controls)
            {
                if (c is TextBox t)
                    t.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void btnClear_Click_1(object sender, EventArgs e)
        {
            ClearForm();
        }
    }
}
