/*
 * Keeps salary setup records for staff in a SQLite database through one Windows form. The combo is
 * filled from Staff. Picking an employee loads that employee's newest StaffSalarySetup row into
 * the inputs. The grid lists every setup joined with its staff details and is filtered by the
 * search box. EmployeeId and SelectedSetupId are form state shared by the handlers: Save inserts a
 * row for EmployeeId, Update rewrites the row SelectedSetupId names, and both bind the same inputs
 * through BindParams. The enabled Save or Update button tracks whether a setup is loaded, and
 * ClearForm resets both ids and both buttons after each write.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ObneTo.Forms
{
    public class frmSalarySetup : Form
    {
        /// <summary>
        /// Staff.ID of the chosen employee, written into the EmployeeId column on Save; 0 while
        /// nobody is chosen.
        /// </summary>
        int EmployeeId = 0;
        /// <summary>
        /// SetupId of the record shown in the form and the WHERE key used by Update; ClearForm
        /// resets it to 0.
        /// </summary>
        int SelectedSetupId = 0;

        private System.ComponentModel.IContainer components = null;
        private Label lblEmployee;
        private ComboBox cmbEmployee;
        private Label lblStaffId;
        private TextBox txtStaffID;
        private Label lblDesignation;
        private TextBox txtDesignation;
        private Label lblDOJ;
        private DateTimePicker dtpDOJ;
        private Label lblDOE;
        private DateTimePicker dtpDOE;
        private GroupBox grpStructure;
        private TextBox txtBasic;
        private Label label6;
        private TextBox txtHRA;
        private Label label7;
        private TextBox txtDA;
        private Label label8;
        private TextBox txtPF;
        private Label label9;
        private TextBox txtESI;
        private Label label10;
        private TextBox txtOtherAllow;
        private Label label11;
        private TextBox txtOtherDeduct;
        private Label label12;
        private GroupBox grpPolicy;
        private TextBox txtPaidLeaveDays;
        private Label label5;
        private DateTimePicker dtpEffective;
        private Label label13;
        private TextBox txtNextIncPct;
        private Label label14;
        private DateTimePicker dtpNextIncDate;
        private Label label15;
        private Button btnUpdate;
        private Button btnClear;
        private Button btnClose;
        private DataGridView dgv;
        private Panel pnlTop;
        private Panel panel1;
        private Label label1;
        private Button btnSave;
        private TextBox txtSearch;
        private Label label2;

        public frmSalarySetup()
        {
            InitializeComponent();
            // Load and CellClick are wired here; the combo and button handlers are attached inside
            // InitializeComponent.
            this.Load += frmSalarySetup_Load;
            dgv.CellClick += dgv_CellClick;
        }

        private void frmSalarySetup_Load(object sender, EventArgs e)
        {
            // Order matters: SetupGridColumns must create the columns before LoadGrid runs,
            // because LoadGrid adds each row's values by position.
            LoadEmployees();
            SetupGridColumns();
            LoadGrid();
            // Unchecked DOE means no end date; BindParams then stores an empty string for it.
            dtpDOE.Checked = false;
            // Attached after the first grid fill, so every later edit of the search box reruns
            // LoadGrid with the trimmed text.
            txtSearch.TextChanged += TxtSearch_TextChanged;
        }

        // --------------------------------------------------------------
        // LOAD EMPLOYEES
        // --------------------------------------------------------------
        void LoadEmployees()
        {
            using (var con = new SQLiteConnection(AppMasterHelper.ConnectionString))
            {
                con.Open();

                // IFNULL counts a NULL IsDeleted as 0, so such staff are listed; StaffId,
                // Designation and JoiningDate ride along for the selection handler.
                string q = @"SELECT ID, StaffId, FullName, Designation, JoiningDate
                             FROM Staff WHERE IFNULL(IsDeleted,0)=0";

                using (var da = new SQLiteDataAdapter(q, con))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    cmbEmployee.DataSource = dt;
                    cmbEmployee.DisplayMember = "FullName";
                    cmbEmployee.ValueMember = "ID";
                    // Index -1 leaves nothing chosen, so the inputs stay empty until the user
                    // picks a name.
                    cmbEmployee.SelectedIndex = -1;
                }
            }
        }

        // Fill Staff Info When Employee Selected
        private void cmbEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Needed because LoadEmployees and ClearForm set SelectedIndex to -1, which also
            // raises this event with no item to read.
            if (cmbEmployee.SelectedIndex < 0) return;

            // Each item is a DataRowView over the table bound in LoadEmployees, so its columns can
            // be read by name.
            DataRowView row = cmbEmployee.SelectedItem as DataRowView;

            EmployeeId = Convert.ToInt32(row["ID"]);
            txtStaffID.Text = row["StaffId"].ToString();
            txtDesignation.Text = row["Designation"].ToString();
            // The stored joining date text is parsed with the current culture.
            dtpDOJ.Value = DateTime.Parse(row["JoiningDate"].ToString());

            // Replaces the structure and policy fields with the newest saved setup, or switches to
            // Save mode if the employee has none.
            LoadExistingSetup();
        }

        // --------------------------------------------------------------
        // SAVE
        // --------------------------------------------------------------
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (var con = new SQLiteConnection(AppMasterHelper.ConnectionString))
                {
                    con.Open();
                    // Always adds a new row. Saving twice for one employee leaves two setups, and
                    // LoadExistingSetup then shows only the one with the higher SetupId.
                    string q = @"
INSERT INTO StaffSalarySetup
(EmployeeId, Basic, HRA_Pct, DA_Pct, PF_Pct, ESI_Pct, OtherAllowance, OtherDeduction,
 PaidLeaveDays, EffectiveFrom, NextIncrementPct, NextIncrementDate, DOJ, DOE)
VALUES
(@E, @B, @H, @DA, @PF, @ESI, @OA, @OD, @PL, @EF, @NI, @ND, @DOJ, @DOE)";

                    using (var cmd = new SQLiteCommand(q, con))
                    {
                        // Binds all fourteen insert values; BindParams serves Update too, so both
                        // statements must keep the same parameter names.
                        BindParams(cmd);
                        cmd.ExecuteNonQuery();

                        MessageBox.Show("✅ Salary setup saved");
                        // ClearForm runs before LoadGrid, and LoadGrid is called without the
                        // search text, so the grid lists every setup again even while the search
                        // box still holds text.
                        ClearForm();
                        LoadGrid();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the inputs keep their values so the user
                // can correct them and retry.
                MessageBox.Show("Save error: " + ex.Message);
            }
        }

        // --------------------------------------------------------------
        // BIND PARAMS HELPER
        // --------------------------------------------------------------
        void BindParams(SQLiteCommand cmd)
        {
            // Text boxes are bound as the typed strings with no parsing here. SQLite's column
            // affinity decides whether a value such as "12.5" from txtHRA is kept as a number or
            // as text.
            cmd.Parameters.AddWithValue("@E", EmployeeId);
            cmd.Parameters.AddWithValue("@B", txtBasic.Text);
            cmd.Parameters.AddWithValue("@H", txtHRA.Text);
            cmd.Parameters.AddWithValue("@DA", txtDA.Text);
            cmd.Parameters.AddWithValue("@PF", txtPF.Text);
            cmd.Parameters.AddWithValue("@ESI", txtESI.Text);
            cmd.Parameters.AddWithValue("@OA", txtOtherAllow.Text);
            cmd.Parameters.AddWithValue("@OD", txtOtherDeduct.Text);
            cmd.Parameters.AddWithValue("@PL", txtPaidLeaveDays.Text);
            // Dates are written as yyyy-MM-dd text, which sorts correctly as a string and is the
            // form DateTime.Parse reads back in LoadExistingSetup.
            cmd.Parameters.AddWithValue("@EF", dtpEffective.Value.ToString("yyyy-MM-dd"));
            cmd.Parameters.AddWithValue("@NI", txtNextIncPct.Text);
            cmd.Parameters.AddWithValue("@ND", dtpNextIncDate.Value.ToString("yyyy-MM-dd"));
            cmd.Parameters.AddWithValue("@DOJ", dtpDOJ.Value.ToString("yyyy-MM-dd"));
            // Unchecked DOE is stored as an empty string, which LoadExistingSetup reads back as
            // "no end date".
            cmd.Parameters.AddWithValue("@DOE", dtpDOE.Checked ? dtpDOE.Value.ToString("yyyy-MM-dd") : "");
        }

        // --------------------------------------------------------------
        // LOAD EXISTING SETUP
        // --------------------------------------------------------------
        void LoadExistingSetup()
        {
            using (var con = new SQLiteConnection(AppMasterHelper.ConnectionString))
            {
                con.Open();

                // SetupId DESC with LIMIT 1 picks the most recently inserted setup when an
                // employee has several.
                string q = @"SELECT * FROM StaffSalarySetup WHERE EmployeeId=@E ORDER BY SetupId DESC LIMIT 1";

                using (var cmd = new SQLiteCommand(q, con))
                {
                    cmd.Parameters.AddWithValue("@E", EmployeeId);

                    // The using declaration disposes the reader when the enclosing block ends,
                    // including on the early return below.
                    using var reader = cmd.ExecuteReader();

                    // No setup exists yet, so the form switches to Save mode and the structure
                    // fields keep their current values.
                    if (!reader.Read())
                    {
                        btnSave.Enabled = true;
                        btnUpdate.Enabled = false;
                        return;
                    }

                    // Recorded so that a following Update rewrites exactly this row.
                    SelectedSetupId = Convert.ToInt32(reader["SetupId"]);

                    txtBasic.Text = reader["Basic"].ToString();
                    txtHRA.Text = reader["HRA_Pct"].ToString();
                    txtDA.Text = reader["DA_Pct"].ToString();
                    txtPF.Text = reader["PF_Pct"].ToString();
                    txtESI.Text = reader["ESI_Pct"].ToString();
                    txtOtherAllow.Text = reader["OtherAllowance"].ToString();
                    txtOtherDeduct.Text = reader["OtherDeduction"].ToString();
                    txtPaidLeaveDays.Text = reader["PaidLeaveDays"].ToString();
                    dtpEffective.Value = DateTime.Parse(reader["EffectiveFrom"].ToString());
                    txtNextIncPct.Text = reader["NextIncrementPct"].ToString();
                    dtpNextIncDate.Value = DateTime.Parse(reader["NextIncrementDate"].ToString());
                    dtpDOJ.Value = DateTime.Parse(reader["DOJ"].ToString());

                    // An empty DOE matches what BindParams writes for an unchecked picker, so the
                    // checkbox round-trips.
                    if (!string.IsNullOrEmpty(reader["DOE"].ToString()))
                    {
                        dtpDOE.Checked = true;
                        dtpDOE.Value = DateTime.Parse(reader["DOE"].ToString());
                    }
                    else
                    {
                        dtpDOE.Checked = false;
                    }

                    // A setup is loaded, so only Update is offered and Save cannot add a duplicate
                    // from this state.
                    btnSave.Enabled = false;
                    btnUpdate.Enabled = true;
                }
            }
        }

        // --------------------------------------------------------------
        // UPDATE
        // --------------------------------------------------------------
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Rewrites every column of the row SelectedSetupId names. EmployeeId is not in the SET
            // list, so the row keeps its employee.
            using (var con = new SQLiteConnection(AppMasterHelper.ConnectionString))
            {
                con.Open();

                string q = @"
UPDATE StaffSalarySetup SET
Basic=@B, HRA_Pct=@H, DA_Pct=@DA, PF_Pct=@PF, ESI_Pct=@ESI,
OtherAllowance=@OA, OtherDeduction=@OD, PaidLeaveDays=@PL,
EffectiveFrom=@EF, NextIncrementPct=@NI, NextIncrementDate=@ND,
DOJ=@DOJ, DOE=@DOE
WHERE SetupId=@ID";

                using (var cmd = new SQLiteCommand(q, con))
                {
                    BindParams(cmd);
                    // Added after BindParams so the WHERE key sits alongside the shared value
                    // parameters.
                    cmd.Parameters.AddWithValue("@ID", SelectedSetupId);

                    cmd.ExecuteNonQuery();

                    MessageBox.Show("✅ Salary Setup Updated");
                    ClearForm();
                    LoadGrid();
                }
            }
        }

        // --------------------------------------------------------------
        // SEARCH
        // --------------------------------------------------------------
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            // Runs one query per keystroke. Trimming makes input of only spaces count as empty,
            // which lists all setups.
            LoadGrid(txtSearch.Text.Trim());
        }

        // --------------------------------------------------------------
        // GRID SETUP
        // --------------------------------------------------------------
        private void SetupGridColumns()
        {
            // Clearing first keeps a repeated call from adding the columns twice.
            dgv.Columns.Clear();

            // ---------------- BASIC GRID LOOK ----------------
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AllowUserToResizeColumns = false;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = false;

            // ---------------- HEADER STYLE -------------------
            dgv.EnableHeadersVisualStyles = false;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            dgv.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            // 38 pixels leaves room for the headers below that are split onto two lines by "\n".
            dgv.ColumnHeadersHeight = 38;
            dgv.RowTemplate.Height = 22;

            // Disable Hover/Selection Color Change
            dgv.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9f);
            dgv.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            // Selection colours match the normal cell colours, so a clicked row looks the same as
            // before.
            dgv.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            dgv.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;

            // ---------------- GRID COLUMNS -------------------
            dgv.Columns.Add("Employee", "Employee Name");     // 180
            // The "\n" in header text breaks it onto two lines within the taller header row.
            dgv.Columns.Add("StaffId", "Staff \nID");
            dgv.Columns.Add("Designation", "Designation");        // 80
            dgv.Columns.Add("DOJ", "DOJ");        // 80
            dgv.Columns.Add("Basic", "Basic");
            dgv.Columns.Add("HRA", "HRA\n%");
            dgv.Columns.Add("DA", "DA\n %");
            dgv.Columns.Add("PF", "PF\n %");
            dgv.Columns.Add("ESI", "ESI\n %");
            dgv.Columns.Add("OtherAllow", "Other\n Allow");
            dgv.Columns.Add("OtherDeduct", "Other \nDeduct");
            dgv.Columns.Add("PaidLeave", "Paid \nLeave");
            dgv.Columns.Add("EffectiveFrom", "Effective\n From");
            dgv.Columns.Add("NextIncPct", "Next \n Inc %");
            // Sixteen columns in all with SetupId; their order must match the value order passed
            // to Rows.Add in LoadGrid.
            dgv.Columns.Add("IncDueDate", "Inc Due");

            // Hidden Setup Id

            dgv.Columns.Add("SetupId", "SetupId");       // hidden

            // Fixed widths
            dgv.Columns["Employee"].Width = 180;
            dgv.Columns["StaffId"].Width = 80;
            dgv.Columns["Designation"].Width = 80;                    
            dgv.Columns["DOJ"].Width = 80;
            dgv.Columns["Basic"].Width = 70;
            dgv.Columns["HRA"].Width = 42;
            dgv.Columns["DA"].Width = 40; 
            dgv.Columns["PF"].Width = 40; 
            dgv.Columns["ESI"].Width = 40; 
            dgv.Columns["OtherAllow"].Width =70;
            dgv.Columns["OtherDeduct"].Width = 70;
            dgv.Columns["PaidLeave"].Width = 50;
            dgv.Columns["EffectiveFrom"].Width = 80;
            dgv.Columns["NextIncPct"].Width = 50;
            dgv.Columns["IncDueDate"].Width = 80;

            // Hide internal ID
            dgv.Columns["SetupId"].Visible = false;

        }

        // --------------------------------------------------------------
        // LOAD GRID
        // --------------------------------------------------------------
        void LoadGrid(string searchText = "")
        {
            // Clearing first makes each search replace the rows instead of appending to them.
            dgv.Rows.Clear();

            using (SQLiteConnection con = new SQLiteConnection(AppMasterHelper.ConnectionString))
            {
                con.Open();

                // The inner join lists only setups whose EmployeeId matches a Staff row. An empty
                // @TXT makes the first test true, so every setup shows. With "ac", the pattern
                // '%ac%' matches the text anywhere in name, staff id or designation, and SQLite
                // LIKE ignores ASCII case, so "Ac" matches too.
                string q = @"
SELECT S.FullName, S.StaffId, S.Designation, S.JoiningDate,
       T.Basic, T.HRA_Pct, T.DA_Pct, T.PF_Pct, T.ESI_Pct,
       T.OtherAllowance, T.OtherDeduction, T.PaidLeaveDays,
       T.EffectiveFrom, T.NextIncrementPct, T.NextIncrementDate, T.SetupId
FROM StaffSalarySetup T
JOIN Staff S ON T.EmployeeId = S.ID
WHERE (@TXT = '' 
       OR S.FullName LIKE '%' || @TXT || '%'
       OR S.StaffId LIKE '%' || @TXT || '%'
       OR S.Designation LIKE '%' || @TXT || '%')
ORDER BY T.SetupId DESC";

                using (SQLiteCommand cmd = new SQLiteCommand(q, con))
                {
                    // Passed as a parameter, so a quote in the search text cannot break the query,
                    // but a typed % or _ still acts as a LIKE wildcard.
                    cmd.Parameters.AddWithValue("@TXT", searchText);

                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Values are added by position, one per grid column in the order
                            // SetupGridColumns created them, with SetupId last in the hidden
                            // column.
                            dgv.Rows.Add(
                                dr["FullName"],
                                dr["StaffId"],
                                dr["Designation"],
                                dr["JoiningDate"],
                                dr["Basic"],
                                dr["HRA_Pct"],
                                dr["DA_Pct"],
                                dr["PF_Pct"],
                                dr["ESI_Pct"],
                                dr["OtherAllowance"],
                                dr["OtherDeduction"],
                                dr["PaidLeaveDays"],
                                dr["EffectiveFrom"],
                                dr["NextIncrementPct"],
                                dr["NextIncrementDate"],
                                dr["SetupId"]   // hidden
                            );
                        }
                    }
                }
            }
        }

        // --------------------------------------------------------------
        // GRID ROW CLICK → SHOW VALUES IN FORM
        // --------------------------------------------------------------
        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1 and have no row to read.
            if (e.RowIndex < 0) return;

            try
            {
                // Set first, so that if selecting the name fires the combo's selection handler,
                // the clicked row's values below still win.
                cmbEmployee.Text = dgv.Rows[e.RowIndex].Cells["Employee"].Value.ToString();
                // Taken from the clicked row, so Update targets this record even if it is not the
                // employee's newest.
                SelectedSetupId = Convert.ToInt32(dgv.Rows[e.RowIndex].Cells["SetupId"].Value);
                txtStaffID.Text = dgv.Rows[e.RowIndex].Cells["StaffId"].Value.ToString();
                txtDesignation.Text = dgv.Rows[e.RowIndex].Cells["Designation"].Value.ToString();
                // The DOJ cell holds Staff.JoiningDate as read by LoadGrid, parsed with the
                // current culture.
                dtpDOJ.Value = DateTime.Parse(dgv.Rows[e.RowIndex].Cells["DOJ"].Value.ToString());

                txtBasic.Text = dgv.Rows[e.RowIndex].Cells["Basic"].Value.ToString();
                txtHRA.Text = dgv.Rows[e.RowIndex].Cells["HRA"].Value.ToString();
                txtDA.Text = dgv.Rows[e.RowIndex].Cells["DA"].Value.ToString();
                txtPF.Text = dgv.Rows[e.RowIndex].Cells["PF"].Value.ToString();
                txtESI.Text = dgv.Rows[e.RowIndex].Cells["ESI"].Value.ToString();
                txtOtherAllow.Text = dgv.Rows[e.RowIndex].Cells["OtherAllow"].Value.ToString();
                txtOtherDeduct.Text = dgv.Rows[e.RowIndex].Cells["OtherDeduct"].Value.ToString();
                txtPaidLeaveDays.Text = dgv.Rows[e.RowIndex].Cells["PaidLeave"].Value.ToString();

                dtpEffective.Value = DateTime.Parse(dgv.Rows[e.RowIndex].Cells["EffectiveFrom"].Value.ToString());
                txtNextIncPct.Text = dgv.Rows[e.RowIndex].Cells["NextIncPct"].Value.ToString();
                dtpNextIncDate.Value = DateTime.Parse(dgv.Rows[e.RowIndex].Cells["IncDueDate"].Value.ToString());

                // Enable Update button only
                btnSave.Enabled = false;
                btnUpdate.Enabled = true;
            }
            catch (Exception ex)
            {
                // An empty or unparsable date cell lands here. Fields set before the failing line
                // keep their new values.
                MessageBox.Show("Error selecting row:\n" + ex.Message);
            }
        }

        // --------------------------------------------------------------
        // CLEAR
        // --------------------------------------------------------------
        void ClearForm()
        {
            // This also raises SelectedIndexChanged, which returns early at index -1.
            cmbEmployee.SelectedIndex = -1;
            EmployeeId = 0;
            SelectedSetupId = 0;
            txtStaffID.Clear();
            txtDesignation.Clear();
            dtpDOJ.Value = DateTime.Now;
            dtpDOE.Checked = false;

            // Reset to "0" rather than empty, so a Save without edits stores zeros.
            txtBasic.Text = "0";
            txtHRA.Text = "0";
            txtDA.Text = "0";
            txtPF.Text = "0";
            txtESI.Text = "0";
            txtOtherAllow.Text = "0";
            txtOtherDeduct.Text = "0";
            txtPaidLeaveDays.Text = "0";
            txtNextIncPct.Text = "0";

            dtpEffective.Value = DateTime.Now;
            dtpNextIncDate.Value = DateTime.Now;

            // Nothing is loaded after a reset, so only Save is offered.
            btnSave.Enabled = true;
            btnUpdate.Enabled = false;
        }


        /// <summary>
        /// Static, with its own connection and no form state. It returns non-deleted staff sorted
        /// by name, and COALESCE counts a NULL IsDeleted as not deleted.
        /// </summary>
        public static DataTable GetStaffList()
        {
            using (var con = new SQLiteConnection(AppMasterHelper.ConnectionString))
            {
                con.Open();

                string query = @"
            SELECT 
                ID,
                StaffId,
                FullName,
                Designation
            FROM Staff
            WHERE COALESCE(IsDeleted,0) = 0
            ORDER BY FullName";

                using (var da = new SQLiteDataAdapter(query, con))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    // The table is filled before the using blocks dispose the adapter and
                    // connection, and it stays usable after they close.
                    return dt;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing the form ends the screen; nothing is saved automatically.
            this.Close();
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Discards unsaved input and returns the form to Save mode.
            ClearForm();
        }

        /// <summary>
        /// Disposes the designer container when disposing explicitly; base.Dispose then releases
        /// the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and hooks the combo and button handlers. btnUpdate
        /// starts disabled, and dtpDOE shows a checkbox that starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEmployee = new Label();
            this.cmbEmployee = new ComboBox();
            this.lblStaffId = new Label();
            this.txtStaffID = new TextBox();
            this.lblDesignation = new Label();
            this.txtDesignation = new TextBox();
            this.lblDOJ = new Label();
            this.dtpDOJ = new DateTimePicker();
            this.lblDOE = new Label();
            this.dtpDOE = new DateTimePicker();
            this.grpStructure = new GroupBox();
            this.txtOtherDeduct = new TextBox();
            this.label12 = new Label();
            this.txtOtherAllow = new TextBox();
            this.label11 = new Label();
            this.txtESI = new TextBox();
            this.label10 = new Label();
            this.txtPF = new TextBox();
            this.label9 = new Label();
            this.txtDA = new TextBox();
            this.label8 = new Label();
            this.txtHRA = new TextBox();
            this.label7 = new Label();
            this.txtBasic = new TextBox();
            this.label6 = new Label();
            this.grpPolicy = new GroupBox();
            this.dtpNextIncDate = new DateTimePicker();
            this.label15 = new Label();
            this.txtNextIncPct = new TextBox();
            this.label14 = new Label();
            this.dtpEffective = new DateTimePicker();
            this.label13 = new Label();
            this.txtPaidLeaveDays = new TextBox();
            this.label5 = new Label();
            this.btnUpdate = new Button();
            this.btnClear = new Button();
            this.btnClose = new Button();
            this.dgv = new DataGridView();
            this.pnlTop = new Panel();
            this.label2 = new Label();
            this.txtSearch = new TextBox();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.btnSave = new Button();
            this.grpStructure.SuspendLayout();
            this.grpPolicy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(14, 12);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(65, 17);
            this.lblEmployee.TabIndex = 0;
            this.lblEmployee.Text = "Employee";
            // 
            // cmbEmployee
            // 
            this.cmbEmployee.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEmployee.FormattingEnabled = true;
            this.cmbEmployee.Location = new System.Drawing.Point(93, 8);
            this.cmbEmployee.Name = "cmbEmployee";
            this.cmbEmployee.Size = new System.Drawing.Size(332, 25);
            this.cmbEmployee.TabIndex = 0;
            this.cmbEmployee.SelectedIndexChanged += new EventHandler(this.cmbEmployee_SelectedIndexChanged);
            // 
            // lblStaffId
            // 
            this.lblStaffId.AutoSize = true;
            this.lblStaffId.Location = new System.Drawing.Point(33, 43);
            this.lblStaffId.Name = "lblStaffId";
            this.lblStaffId.Size = new System.Drawing.Size(50, 17);
            this.lblStaffId.TabIndex = 0;
            this.lblStaffId.Text = "Staff ID";
            // 
            // txtStaffID
            // 
            this.txtStaffID.BorderStyle = BorderStyle.FixedSingle;
            this.txtStaffID.Location = new System.Drawing.Point(93, 39);
            this.txtStaffID.Name = "txtStaffID";
            this.txtStaffID.ReadOnly = true;
            this.txtStaffID.Size = new System.Drawing.Size(116, 25);
            this.txtStaffID.TabIndex = 1;
            this.txtStaffID.TabStop = false;
            // 
            // lblDesignation
            // 
            this.lblDesignation.AutoSize = true;
            this.lblDesignation.Location = new System.Drawing.Point(213, 44);
            this.lblDesignation.Name = "lblDesignation";
            this.lblDesignation.Size = new System.Drawing.Size(77, 17);
            this.lblDesignation.TabIndex = 0;
            this.lblDesignation.Text = "Designation";
            // 
            // txtDesignation
            // 
            this.txtDesignation.BorderStyle = BorderStyle.FixedSingle;
            this.txtDesignation.Location = new System.Drawing.Point(294, 41);
            this.txtDesignation.Name = "txtDesignation";
            this.txtDesignation.ReadOnly = true;
            this.txtDesignation.Size = new System.Drawing.Size(131, 25);
            this.txtDesignation.TabIndex = 1;
            this.txtDesignation.TabStop = false;
            // 
            // lblDOJ
            // 
            this.lblDOJ.AutoSize = true;
            this.lblDOJ.Location = new System.Drawing.Point(445, 12);
            this.lblDOJ.Name = "lblDOJ";
            this.lblDOJ.Size = new System.Drawing.Size(32, 17);
            this.lblDOJ.TabIndex = 0;
            this.lblDOJ.Text = "DOJ";
            // 
            // dtpDOJ
            // 
            this.dtpDOJ.Format = DateTimePickerFormat.Short;
            this.dtpDOJ.Location = new System.Drawing.Point(481, 8);
            this.dtpDOJ.Name = "dtpDOJ";
            this.dtpDOJ.Size = new System.Drawing.Size(186, 25);
            this.dtpDOJ.TabIndex = 1;
            // 
            // lblDOE
            // 
            this.lblDOE.AutoSize = true;
            this.lblDOE.Location = new System.Drawing.Point(675, 12);
            this.lblDOE.Name = "lblDOE";
            this.lblDOE.Size = new System.Drawing.Size(34, 17);
            this.lblDOE.TabIndex = 0;
            this.lblDOE.Text = "DOE";
            // 
            // dtpDOE
            // 
            this.dtpDOE.Checked = false;
            this.dtpDOE.Format = DateTimePickerFormat.Short;
            this.dtpDOE.Location = new System.Drawing.Point(714, 8);
            this.dtpDOE.Name = "dtpDOE";
            this.dtpDOE.ShowCheckBox = true;
            this.dtpDOE.Size = new System.Drawing.Size(186, 25);
            this.dtpDOE.TabIndex = 2;
            // 
            // grpStructure
            // 
            this.grpStructure.Controls.Add(this.txtOtherDeduct);
            this.grpStructure.Controls.Add(this.label12);
            this.grpStructure.Controls.Add(this.txtOtherAllow);
            this.grpStructure.Controls.Add(this.label11);
            this.grpStructure.Controls.Add(this.txtESI);
            this.grpStructure.Controls.Add(this.label10);
            this.grpStructure.Controls.Add(this.txtPF);
            this.grpStructure.Controls.Add(this.label9);
            this.grpStructure.Controls.Add(this.txtDA);
            this.grpStructure.Controls.Add(this.label8);
            this.grpStructure.Controls.Add(this.txtHRA);
            this.grpStructure.Controls.Add(this.label7);
            this.grpStructure.Controls.Add(this.txtBasic);
            this.grpStructure.Controls.Add(this.label6);
            this.grpStructure.Location = new System.Drawing.Point(13, 130);
            this.grpStructure.Name = "grpStructure";
            this.grpStructure.Size = new System.Drawing.Size(914, 58);
            this.grpStructure.TabIndex = 3;
            this.grpStructure.TabStop = false;
            this.grpStructure.Text = "Salary Structure";
            // 
            // txtOtherDeduct
            // 
            this.txtOtherDeduct.BorderStyle = BorderStyle.FixedSingle;
            this.txtOtherDeduct.Location = new System.Drawing.Point(842, 16);
            this.txtOtherDeduct.Name = "txtOtherDeduct";
            this.txtOtherDeduct.Size = new System.Drawing.Size(60, 25);
            this.txtOtherDeduct.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(752, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "Other Deduct";
            // 
            // txtOtherAllow
            // 
            this.txtOtherAllow.BorderStyle = BorderStyle.FixedSingle;
            this.txtOtherAllow.Location = new System.Drawing.Point(691, 16);
            this.txtOtherAllow.Name = "txtOtherAllow";
            this.txtOtherAllow.Size = new System.Drawing.Size(60, 25);
            this.txtOtherAllow.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(612, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 17);
            this.label11.TabIndex = 0;
            this.label11.Text = "Other Allow";
            // 
            // txtESI
            // 
            this.txtESI.BorderStyle = BorderStyle.FixedSingle;
            this.txtESI.Location = new System.Drawing.Point(546, 16);
            this.txtESI.Name = "txtESI";
            this.txtESI.Size = new System.Drawing.Size(60, 25);
            this.txtESI.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(502, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "ESI %";
            // 
            // txtPF
            // 
            this.txtPF.BorderStyle = BorderStyle.FixedSingle;
            this.txtPF.Location = new System.Drawing.Point(328, 16);
            this.txtPF.Name = "txtPF";
            this.txtPF.Size = new System.Drawing.Size(60, 25);
            this.txtPF.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(289, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "PF %";
            // 
            // txtDA
            // 
            this.txtDA.BorderStyle = BorderStyle.FixedSingle;
            this.txtDA.Location = new System.Drawing.Point(437, 16);
            this.txtDA.Name = "txtDA";
            this.txtDA.Size = new System.Drawing.Size(60, 25);
            this.txtDA.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(393, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "DA %";
            // 
            // txtHRA
            // 
            this.txtHRA.BorderStyle = BorderStyle.FixedSingle;
            this.txtHRA.Location = new System.Drawing.Point(223, 16);
            this.txtHRA.Name = "txtHRA";
            this.txtHRA.Size = new System.Drawing.Size(60, 25);
            this.txtHRA.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(171, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "HRA %";
            // 
            // txtBasic
            // 
            this.txtBasic.BorderStyle = BorderStyle.FixedSingle;
            this.txtBasic.Location = new System.Drawing.Point(63, 16);
            this.txtBasic.Name = "txtBasic";
            this.txtBasic.Size = new System.Drawing.Size(102, 25);
            this.txtBasic.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Basic";
            // 
            // grpPolicy
            // 
            this.grpPolicy.Controls.Add(this.dtpNextIncDate);
            this.grpPolicy.Controls.Add(this.label15);
            this.grpPolicy.Controls.Add(this.txtNextIncPct);
            this.grpPolicy.Controls.Add(this.label14);
            this.grpPolicy.Controls.Add(this.dtpEffective);
            this.grpPolicy.Controls.Add(this.label13);
            this.grpPolicy.Controls.Add(this.txtPaidLeaveDays);
            this.grpPolicy.Controls.Add(this.label5);
            this.grpPolicy.Location = new System.Drawing.Point(13, 193);
            this.grpPolicy.Name = "grpPolicy";
            this.grpPolicy.Size = new System.Drawing.Size(912, 58);
            this.grpPolicy.TabIndex = 4;
            this.grpPolicy.TabStop = false;
            this.grpPolicy.Text = "Policy & Increment";
            // 
            // dtpNextIncDate
            // 
            this.dtpNextIncDate.Format = DateTimePickerFormat.Short;
            this.dtpNextIncDate.Location = new System.Drawing.Point(794, 23);
            this.dtpNextIncDate.Name = "dtpNextIncDate";
            this.dtpNextIncDate.Size = new System.Drawing.Size(110, 25);
            this.dtpNextIncDate.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(690, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(92, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "Increment Due";
            // 
            // txtNextIncPct
            // 
            this.txtNextIncPct.BorderStyle = BorderStyle.FixedSingle;
            this.txtNextIncPct.Location = new System.Drawing.Point(588, 23);
            this.txtNextIncPct.Name = "txtNextIncPct";
            this.txtNextIncPct.Size = new System.Drawing.Size(70, 25);
            this.txtNextIncPct.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(472, 27);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(111, 17);
            this.label14.TabIndex = 0;
            this.label14.Text = "Next Increment %";
            // 
            // dtpEffective
            // 
            this.dtpEffective.Format = DateTimePickerFormat.Short;
            this.dtpEffective.Location = new System.Drawing.Point(335, 23);
            this.dtpEffective.Name = "dtpEffective";
            this.dtpEffective.Size = new System.Drawing.Size(110, 25);
            this.dtpEffective.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(241, 27);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 17);
            this.label13.TabIndex = 0;
            this.label13.Text = "Effective From";
            // 
            // txtPaidLeaveDays
            // 
            this.txtPaidLeaveDays.Location = new System.Drawing.Point(126, 23);
            this.txtPaidLeaveDays.Name = "txtPaidLeaveDays";
            this.txtPaidLeaveDays.Size = new System.Drawing.Size(60, 25);
            this.txtPaidLeaveDays.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Paid Leave (day)";
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.SystemColors.Window;
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
            this.btnUpdate.Location = new System.Drawing.Point(945, 155);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(98, 32);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.Window;
            this.btnClear.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
            this.btnClear.Location = new System.Drawing.Point(945, 102);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(98, 32);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(945, 49);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 32);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.Location = new System.Drawing.Point(10, 255);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(1055, 350);
            this.dgv.TabIndex = 9;
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = BorderStyle.Fixed3D;
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Controls.Add(this.lblEmployee);
            this.pnlTop.Controls.Add(this.cmbEmployee);
            this.pnlTop.Controls.Add(this.lblStaffId);
            this.pnlTop.Controls.Add(this.txtStaffID);
            this.pnlTop.Controls.Add(this.lblDesignation);
            this.pnlTop.Controls.Add(this.txtDesignation);
            this.pnlTop.Controls.Add(this.lblDOJ);
            this.pnlTop.Controls.Add(this.dtpDOJ);
            this.pnlTop.Controls.Add(this.lblDOE);
            this.pnlTop.Controls.Add(this.dtpDOE);
            this.pnlTop.Location = new System.Drawing.Point(13, 54);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(914, 76);
            this.pnlTop.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(430, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.BorderStyle = BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(481, 41);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.PlaceholderText = "Search by Employee Name , Staff Id,Designation....";
            this.txtSearch.Size = new System.Drawing.Size(419, 25);
            this.txtSearch.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightCyan;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pnlTop);
            this.panel1.Controls.Add(this.grpStructure);
            this.panel1.Controls.Add(this.dgv);
            this.panel1.Controls.Add(this.grpPolicy);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnUpdate);
            this.panel1.Location = new System.Drawing.Point(12, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1076, 616);
            this.panel1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1052, 39);
            this.label1.TabIndex = 12;
            this.label1.Text = "💰 Salary Setup";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Window;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(945, 208);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(98, 32);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // frmSalarySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1175, 706);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75f);
            this.Name = "frmSalarySetup";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Salary Setup";
            this.grpStructure.ResumeLayout(false);
            this.grpStructure.PerformLayout();
            this.grpPolicy.ResumeLayout(false);
            this.grpPolicy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
