/*
 * Collects school fee payments. Fee lines are staged in the in-memory tempFeeList table, saved as
 * FeeCollection rows that share one receipt number, and rendered into a PDF receipt with iText
 * that can be printed or emailed. Load fills the combos, defines the staging table's columns,
 * applies role-based access and binds the grouped summary grid. Double-clicking a summary row
 * shows the student's fee rows in dgvDetails, and double-clicking one of those copies it into the
 * editor for btnUpdate. Combo change handlers call into one another to keep the month range,
 * quantity, basic fee and amount in step. GenerateReceiptPDF prints whatever tempFeeList holds:
 * btnSave uses the lines staged by Add Fee, and btnPrint reloads them from the database first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EldaNix.Helpers;
using EldaNix;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Kernel.Font;
using iText.IO.Font;
using iText.IO.Image;
using EldaNix.Models;
using Image = iText.Layout.Element.Image;
using HorizontalAlignment = iText.Layout.Properties.HorizontalAlignment;

namespace ObneTo.Forms
{
    public partial class frmFeeCollect : Form
    {
        /// <summary>
        /// Id of the FeeCollection row loaded by a double-click in dgvDetails. btnUpdate refuses to
        /// run while it is null or empty and sets it back to null after a successful update, so
        /// each update targets exactly one stored row.
        /// </summary>
        private string? _selectedFeeID;
        /// <summary>
        /// Set to true when a detail row is copied into the editor, and back to false after
        /// btnUpdate succeeds.
        /// </summary>
        private bool _isEditMode = false;
        /// <summary>
        /// Receipt number of the detail row last loaded into the editor. It stays in lblReceiptNo
        /// until ShowNextReceiptNo overwrites the label, for example on Back.
        /// </summary>
        private string? _selectedReceiptNo;
        /// <summary>
        /// Staging table for the lines of one receipt. Its columns are defined once in Load. Rows
        /// come from Add Fee, or from btnPrint reloading a stored receipt. Rows are added by
        /// position, so the values must follow the column order set up in Load.
        /// </summary>
        private DataTable tempFeeList = new DataTable();

        public frmFeeCollect()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Replaces a missing, non-numeric, zero or negative quantity with 1 before recalculating.
        /// "abc" or "0" becomes "1", so the amount becomes one times the basic fee minus the
        /// discount.
        /// </summary>
        private void txtQty_Leave(object sender, EventArgs e)
        {
            if (!int.TryParse(txtQty.Text, out int qty) || qty <= 0)
                txtQty.Text = "1";

            RecalculateAmount();
        }

        /// <summary>
        /// Sets the startup order: database first, then the lookup combos, receipt number, access
        /// rules, staging table columns and grids. A failure at any step shows a message and skips
        /// the rest of the try block, but the guest lock after it still runs.
        /// </summary>
        private void frmFeeCollect_Load(object sender, EventArgs e)
        {
            try
            {
                // Must run before the loaders below, since each of them opens a connection and
                // queries tables.
                AppMasterHelper.Database.Initialize();
                LoadClasses();
                LoadStudents();
                LoadFeeHeads();
                // LoadPaymentTypes runs before LoadMonths, so the payment-type handler fired by
                // selecting "Monthly" finds the month combos empty. From is -1, To is set to -1
                // and UpdateQuantityFromMonths returns at once. Only txtQty is changed: it is set
                // to "1" and disabled.
                LoadPaymentTypes();
                // Selecting the current month in From and then in To fires ValidateMonthRange.
                // While To is still unselected it returns early; once To is set it finds a
                // one-month range and sets the quantity to 1.
                LoadMonths();
                // The number shown here is for display only; btnSave computes the number it stores
                // from the highest stored suffix.
                ShowNextReceiptNo();
                // The role checks a few lines below assign btnEdit and btnDelete visibility and
                // txtDiscount.ReadOnly again, and force btnUpdate visible. For those properties
                // the later lines decide the final state, while btnSave.Enabled and
                // btnUpdate.Enabled keep what ApplyUserAccess set.
                ApplyUserAccess();
                dtpPaymentDate.Value = DateTime.Today;
                // Column order matters. btnAddFee and btnPrint add rows by position with nine
                // values (SNo through Discount), so Id, Remarks and StudentId stay null in staged
                // rows. Adding these columns a second time to the same table would throw
                // DuplicateNameException, so they are defined only here.
                tempFeeList.Columns.Add("SNo", typeof(int));
                tempFeeList.Columns.Add("FeeHead", typeof(string));
                tempFeeList.Columns.Add("AmountPaid", typeof(double));
                tempFeeList.Columns.Add("PaymentType", typeof(string));
                tempFeeList.Columns.Add("FromMonth", typeof(string));
                tempFeeList.Columns.Add("ToMonth", typeof(string));

                // 🔹 Extra columns for editing existing record
                tempFeeList.Columns.Add("FeeAmount", typeof(double));
                tempFeeList.Columns.Add("Quantity", typeof(int));
                tempFeeList.Columns.Add("Discount", typeof(double));
                tempFeeList.Columns.Add("Id", typeof(string));
                tempFeeList.Columns.Add("Remarks", typeof(string));
                tempFeeList.Columns.Add("StudentId", typeof(string));

                // Both grids sit in panelGridArea, and switching their visibility is how the form
                // moves between the grouped summary and a student's fee rows. btnBack is shown
                // only in the details view.
                dgvSummary.Visible = true;   // Summary page active by default
                dgvDetails.Visible = false;  // Details grid hidden
                btnBack.Visible = false;     // Back button only for details view
                // This is an exact, case-sensitive comparison with "Admin"; any other role string,
                // including an empty one, counts as non-admin.
                bool isAdmin = AppSession.UserRole == "Admin";

                btnEdit.Visible = isAdmin;
                btnDelete.Visible = isAdmin;

                btnUpdate.Visible = true;
                txtDiscount.ReadOnly = !isAdmin;

                // Optional debug print
                Console.WriteLine($"User: {AppSession.UserName}, Role: {AppSession.UserRole}, IsAdmin: {isAdmin}");
                // Display setup runs before the first bind, so the row template height applies to
                // the rows that LoadSummaryGrid creates.
                SetupSummaryGridDisplay();
                SetupdgvDetailsGridDisplay();
                LoadSummaryGrid();
                // Hooked here so every later bind of dgvDetails re-applies the fixed widths and
                // headers. ApplyDetailsGridSizing looks up columns by name, so any table bound to
                // dgvDetails must contain each column it names.
                dgvDetails.DataBindingComplete += (s, c) => ApplyDetailsGridSizing();
                dgvSummary.CellDoubleClick += dgvSummary_CellDoubleClick;
                dgvDetails.CellDoubleClick += dgvDetails_CellDoubleClick;
                btnBack.Click += btnBack_Click;

                lblTotalRecords.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading form:\n" + ex.Message);
            }

            // This check is outside the try, so a guest's form is locked and watermarked even when
            // loading failed part way.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        // ==================================================
        // 🔒 USER ACCESS CONTROL
        // ==================================================
        private void ApplyUserAccess()
        {
            // There are three outcomes. Guests and non-admin users get the same restricted state:
            // Save and Update disabled, Edit and Delete hidden, discount read-only. Only the
            // "Admin" role enables them. The guest check comes first and returns, so a guest whose
            // role string is "Admin" still gets the restricted state.
            bool isAdmin = AppSession.UserRole == "Admin";

            if (AppSession.IsGuest)
            { btnSave.Enabled = false;
                btnEdit.Visible = false;
                btnUpdate.Enabled = false;
                btnDelete.Visible = false;
                txtDiscount.ReadOnly = true;
                return;
            }

            if (isAdmin)
            {
                btnSave.Enabled = true;
                btnEdit.Visible = true;
                btnUpdate.Enabled = true;
                btnDelete.Visible = true;
                txtDiscount.ReadOnly = false;
            }
            else
            {
                btnSave.Enabled = false;
                btnEdit.Visible = false;
                btnUpdate.Enabled = false;
                btnDelete.Visible = false;
                txtDiscount.ReadOnly = true;
            }
        }
        // ================================
        // 📊 Setup DataGridView (Summary View)
        // ================================
        #region Summary
        private void SetupSummaryGridDisplay()
        {
            // Turning auto sizing off keeps the widths set after binding fixed, and wrapped
            // headers let long titles take two lines. LoadSummaryGrid later changes the header
            // height to 35 and centres the cells, overriding parts of this.
            dgvSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvSummary.ColumnHeadersHeight = 38;
            dgvSummary.RowTemplate.Height = 22;

            dgvSummary.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvSummary.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvSummary.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;

        }
        /// <summary>
        /// Builds the summary shown on startup: one row per receipt per student, with MIN(Id) kept
        /// as a hidden handle and SUM(AmountPaid) as the receipt total. A receipt stored as two
        /// lines paid 1500 and 500 appears once with TotalFee 2000.
        /// </summary>
        private void LoadSummaryGrid()
        {
            using (var con = AppMasterHelper.Database.GetConnection())
            {
                con.Open();
                // Group by StudentId + StudentName + Class + ReceiptNo
                string query = @"
        SELECT 
            MIN(Id) AS Id,
            ReceiptNo,
            StudentId,
            StudentName,
            Class,
            SUM(AmountPaid) AS TotalFee
        FROM FeeCollection
        GROUP BY StudentId, StudentName, Class, ReceiptNo
        ORDER BY StudentName;
    ";

                using (var da = new SQLiteDataAdapter(query, con))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Rebinding regenerates the grid's columns, so header texts and widths must be
                    // set after this line. The indexers below assume the column names produced by
                    // the query.
                    dgvSummary.DataSource = dt;

                    // Hide Id column (keep for internal use)
                    if (dgvSummary.Columns.Contains("Id"))
                        dgvSummary.Columns["Id"].Visible = false;


                    // Change Headings
                    dgvSummary.Columns["ReceiptNo"].HeaderText = "Receipt No";
                    dgvSummary.Columns["StudentId"].HeaderText = "Student ID";
                    dgvSummary.Columns["StudentName"].HeaderText = "Student Name";
                    dgvSummary.Columns["Class"].HeaderText = "Class";
                    dgvSummary.Columns["TotalFee"].HeaderText = "Total Fee (₹)";

                    dgvSummary.Columns["ReceiptNo"].Width = 90;
                    dgvSummary.Columns["StudentId"].Width = 90;
                    dgvSummary.Columns["StudentName"].Width = 150;
                    dgvSummary.Columns["Class"].Width = 120;
                    dgvSummary.Columns["TotalFee"].Width = 110;

                    dgvSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    dgvSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                    dgvSummary.ColumnHeadersHeight = 35;
                    dgvSummary.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    dgvSummary.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvSummary.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvSummary.RowTemplate.Height = 22;

                    lblTotalRecords.Text = $"Records Found: {dgvSummary.Rows.Count}";
                }
            }
        }
        #endregion


        // ================================
        // 📊 Setup DataGridView (dgvDetails View)
        // ================================
        #region Details
        private void SetupdgvDetailsGridDisplay()
        {
            // Sets the base look of dgvDetails. Per-column widths and headers come from
            // ApplyDetailsGridSizing after each bind, because those columns exist only once a
            // table is bound.
            dgvDetails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvDetails.ColumnHeadersHeight = 35;
            dgvDetails.RowTemplate.Height = 20;

            dgvDetails.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvDetails.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvDetails.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }
        /// <summary>
        /// Applies fixed widths, header texts and the hidden CreatedAt column by column name. For a
        /// name that is not in the bound table, the indexer returns null and the property access
        /// throws, so this method expects the full FeeCollection column set, as produced by SELECT
        /// * in dgvSummary_CellDoubleClick. The "\n" in header texts, together with wrapping and a
        /// 35-pixel header, puts those titles on two lines.
        /// </summary>
        private void ApplyDetailsGridSizing()
        {
            // Fixed column widths (no auto sizing)
            dgvDetails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // A column's own AutoSizeMode can override the grid-wide setting, so each column is
            // reset to None as well for the widths below to stick.
            foreach (DataGridViewColumn col in dgvDetails.Columns)
            {
                  col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
            // Header styling
            dgvDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvDetails.ColumnHeadersHeight = 35;
            dgvDetails.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvDetails.RowTemplate.Height = 20;

            dgvDetails.Columns["ReceiptNo"].Width = 75;
            dgvDetails.Columns["StudentId"].Width = 75;
            dgvDetails.Columns["StudentName"].Width = 130;
            dgvDetails.Columns["Class"].Width = 100;
            dgvDetails.Columns["FeeHead"].Width = 90;

            dgvDetails.Columns["PaymentType"].Width = 90;
            dgvDetails.Columns["FromMonth"].Width = 65;
            dgvDetails.Columns["ToMonth"].Width = 65;

            dgvDetails.Columns["Quantity"].Width = 35;
            dgvDetails.Columns["FeeAmount"].Width = 60;
            dgvDetails.Columns["Discount"].Width = 40;
            dgvDetails.Columns["AmountPaid"].Width = 60;

            dgvDetails.Columns["PaymentMode"].Width = 60;
            dgvDetails.Columns["PaymentDate"].Width = 80;
            dgvDetails.Columns["Remarks"].Width = 120;

            // Hide unwanted columns
            dgvDetails.Columns["CreatedAt"].Visible = false; // always hidden

            // Headers styling and wrapping
            dgvDetails.Columns["ReceiptNo"].HeaderText = "Receipt No ";
            dgvDetails.Columns["StudentId"].HeaderText = "Student Id";
            dgvDetails.Columns["StudentName"].HeaderText = "Student Name";
            dgvDetails.Columns["PaymentType"].HeaderText = "Payment\nType";
            dgvDetails.Columns["Quantity"].HeaderText = "Qty";
            dgvDetails.Columns["Discount"].HeaderText = "Disc.";
            dgvDetails.Columns["FeeAmount"].HeaderText = "Fee\nAmount";
            dgvDetails.Columns["AmountPaid"].HeaderText = "Amount\nPaid ";
            dgvDetails.Columns["PaymentDate"].HeaderText = "Payment\nDate";
            dgvDetails.Columns["PaymentMode"].HeaderText = "Payment\nMode";
            dgvDetails.Columns["FromMonth"].HeaderText = "From\nMonth";
            dgvDetails.Columns["ToMonth"].HeaderText = "To\nMonth";
        }
        /// <summary>
        /// Shows the lines of one receipt ordered by Id and switches to the details view with Back
        /// visible. The receipt number is passed as a parameter, so its text is matched exactly
        /// rather than spliced into the SQL.
        /// </summary>
        private void LoadDetailsGrid(string receiptNo)
        {
            using (var con = AppMasterHelper.Database.GetConnection())
            {
                con.Open();

                string query = @"SELECT 
    Id,
    ReceiptNo,
    FeeHead,
    PaymentType,
    FromMonth,
    ToMonth,
    Quantity,
    FeeAmount,
    Discount,
    AmountPaid,
    PaymentMode,
    PaymentDate,
    Remarks
    FROM FeeCollection 
    WHERE ReceiptNo=@rno
    ORDER BY Id;";

                using (var cmd = new SQLiteCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@rno", receiptNo);

                    using (var da = new SQLiteDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        dgvDetails.DataSource = dt;

                        // hide Id column
                        if (dgvDetails.Columns.Contains("Id"))
                            dgvDetails.Columns["Id"].Visible = false;

                        // switch views
                        dgvSummary.Visible = false;
                        dgvDetails.Visible = true;
                        btnBack.Visible = true;

                        // apply column sizing
                        ApplyDetailsGridSizing();
                    }
                }
            }
        }
        #endregion
        // ================================
        // 🔁 Load next Receipt Number
        // ================================
        private void ShowNextReceiptNo()
        {
            // Predicts the next receipt number from the row with the highest Id. The "RCPT" prefix
            // is removed, the rest is parsed and incremented, and the result is padded to four
            // digits, so "RCPT0042" gives " RCPT0043". An empty table gives " RCPT0001", and so
            // does any failure, such as a suffix that is not a number.
            try
            {
                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();
                    // Check if any record exists
                    string query = "SELECT ReceiptNo FROM FeeCollection ORDER BY Id DESC LIMIT 1";
                    using (var cmd = new SQLiteCommand(query, con))
                    {
                        var result = cmd.ExecuteScalar()?.ToString();
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            // Table empty → start from RCPT0001
                            lblReceiptNo.Text = " RCPT0001";
                            return;
                        }

                        // Record found → increment
                        string prefix = "RCPT";
                        // Replace removes every "RCPT" occurrence, and int.Parse throws on
                        // anything left that is not an integer, which lands in the catch below.
                        // Numbers above 9999 print with more digits, since "0000" sets only a
                        // minimum width.
                        int num = int.Parse(result.Replace(prefix, "")) + 1;
                        lblReceiptNo.Text = " " + prefix + num.ToString("0000");
                        lblReceiptNo.Visible = true;
                    }
                }
            }
            catch
            {
                // Fallback if error occurs
                lblReceiptNo.Text = " RCPT0001";
                lblReceiptNo.Visible = true;
            }
        }
        #region Payment Type Monthly
        // ✅ Load all Payment Types
        private void LoadPaymentTypes()
        {
            try
            {
                // These strings must match the case labels in cmbPaymentType_SelectedIndexChanged
                // and UpdateMonthRange exactly, since both switch on the combo's text.
                cmbPaymentType.Items.Clear();
                cmbPaymentType.Items.AddRange(new string[]
                {
            "Monthly",
            "Quarterly",
            "Half-Yearly",
            "Yearly",
            "One-Time",
            "Custom"
                });
                // Selecting an item fires cmbPaymentType_SelectedIndexChanged immediately, which
                // writes the quantity for "Monthly".
                cmbPaymentType.SelectedIndex = 0; // default "Monthly"
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading payment types:\n" + ex.Message);
            }
        }

        // ✅ Load months into From/To dropdowns
        private void LoadMonths()
        {
            try
            {
                // Month order is relied on elsewhere. UpdateQuantityFromMonths treats index + 1 as
                // the month number, and GetNextPayableMonthIndex and the payment-type handler
                // compute indexes into this same order.
                string[] months = {
            "January", "February", "March", "April", "May", "June",
            "July", "August", "September", "October", "November", "December"
        };

                cmbFromMonth.Items.Clear();
                cmbToMonth.Items.Clear();
                cmbFromMonth.Items.AddRange(months);
                cmbToMonth.Items.AddRange(months);

                // Default → current month
                int currentMonthIndex = DateTime.Now.Month - 1;
                // DateTime.Now.Month is 1 to 12, so the index is always 0 to 11, within the twelve
                // items just added.
                cmbFromMonth.SelectedIndex = currentMonthIndex;
                cmbToMonth.SelectedIndex = currentMonthIndex;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading months:\n" + ex.Message);
            }
        }

        // ✅ Auto-set month range based on selected type
        private void UpdateMonthRange()
        {
            // Sets the quantity for the selected payment type (1, 3, 6, 12, or 1 for One-Time) and
            // recalculates. For Custom it only makes the quantity editable and focuses it,
            // returning before the recalculation so the typed value is used. Unlike
            // cmbPaymentType_SelectedIndexChanged, it leaves the month combos untouched and
            // toggles ReadOnly rather than Enabled.
            if (cmbPaymentType.SelectedIndex == -1)
                return;

            txtQty.ReadOnly = false;

            switch (cmbPaymentType.Text)
            {
                case "Monthly":
                    txtQty.Text = "1";
                    break;

                case "Quarterly":
                    txtQty.Text = "3";
                    break;

                case "Half-Yearly":
                    txtQty.Text = "6";
                    break;

                case "Yearly":
                    txtQty.Text = "12";
                    break;

                case "One-Time":
                    txtQty.Text = "1";
                    break;

                case "Custom":
                    txtQty.ReadOnly = false;
                    txtQty.Focus();
                    return; // ⛔ Prevent auto calc for custom
            }

            RecalculateAmount(); // ✅ Update total after setting qty
        }

        private void ValidateMonthRange()
        {
            // Keeps To on or after From by snapping an earlier To to From after a warning; for
            // example, From June and To March becomes June to June with quantity 1. The assignment
            // fires the To handlers, which re-enter this method with an equal range and go
            // straight to the quantity update, so no second warning appears.
            try
            {
                if (cmbFromMonth.SelectedIndex == -1 || cmbToMonth.SelectedIndex == -1)
                    return;

                if (cmbToMonth.SelectedIndex < cmbFromMonth.SelectedIndex)
                {
                    MessageBox.Show("To Month cannot be before From Month!", "Validation Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbToMonth.SelectedIndex = cmbFromMonth.SelectedIndex;
                }

                UpdateQuantityFromMonths(); // auto-calc months count
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error validating month range:\n" + ex.Message);
            }
        }
        private void UpdateQuantityFromMonths()
        {
            // Counts months inclusively and writes the count into txtQty: March to May is 5 - 3 +
            // 1 = 3. The second branch counts across the year end, so November to February is (12
            // - 11 + 1) + 2 = 4. Returns without change while either month is unselected.
            if (cmbFromMonth.SelectedIndex == -1 || cmbToMonth.SelectedIndex == -1)
                return;

            int from = cmbFromMonth.SelectedIndex + 1;
            int to = cmbToMonth.SelectedIndex + 1;

            int qty = (to >= from) ? (to - from + 1) : ((12 - from + 1) + to);
            // Writing the quantity fires txtQty_TextChanged, which already recalculates. The
            // explicit call below covers the case where the text is unchanged, because then no
            // event fires.
            txtQty.Text = qty.ToString();
            RecalculateAmount();
        }

        #endregion
        // ==================================================
        //  ✅ RECALCULATE AMOUNT
        // ==================================================
        private void RecalculateAmount()
        {
            // Amount = basic fee × quantity − discount. Any unparsable input counts as 0, and a
            // negative result is clamped to 0. Fee 500, quantity 3, discount 100 gives "1400.00";
            // fee 100, quantity 1, discount 150 gives "0.00". Parsing uses the current culture.
            double feeAmt = double.TryParse(lblFeeAmt.Text, out var fa) ? fa : 0;
            int qty = int.TryParse(txtQty.Text, out var q) ? q : 0;
            double discount = double.TryParse(txtDiscount.Text, out var d) ? d : 0;

            double total = feeAmt * qty - discount;
            if (total < 0) total = 0;

            lblAmount.Text = total.ToString("0.00");
        }

        // ✅ Get SystemSettings (Name, UPI, MailProvider, MailPassword)
        private (string Name, string Address, string City, string PinCode, string State,
         string Country, string Phone, string Email, string UPI, string Prefix,
         string LogoPath, string MailProvider, string MailAppPassword)
          GetSystemSettings()
        {
            // Reads the first SystemSettings row into a tuple, looking columns up by name. A
            // missing column throws and is reported, after which thirteen empty strings are
            // returned, the same as when the table has no rows. Database nulls become "" through
            // DBNull.ToString, so callers can test fields with string.IsNullOrEmpty.
            try
            {
                using var con = AppMasterHelper.Database.GetConnection();
                con.Open();

                string query = "SELECT * FROM SystemSettings LIMIT 1;";
                using var cmd = new SQLiteCommand(query, con);
                // The reader, command and connection are declared with using, so returning from
                // inside the if still disposes all three.
                using var dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    return (
                        dr["Name"]?.ToString() ?? "",
                        dr["Address"]?.ToString() ?? "",
                        dr["City"]?.ToString() ?? "",
                        dr["PinCode"]?.ToString() ?? "",
                        dr["State"]?.ToString() ?? "",
                        dr["Country"]?.ToString() ?? "",
                        dr["Phone"]?.ToString() ?? "",
                        dr["Email"]?.ToString() ?? "",
                        dr["UPI"]?.ToString() ?? "",
                        dr["Prefix"]?.ToString() ?? "",
                        dr["LogoPath"]?.ToString() ?? "",
                        dr["MailProvider"]?.ToString() ?? "",
                        dr["MailAppPassword"]?.ToString() ?? ""
                    );
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading SystemSettings:\n" + ex.Message);
            }

            // Default fallback
            return ("", "", "", "", "", "", "", "", "", "", "", "", "");
        }



        private void LoadStudentClass()
        {
            // Recovers the student Id from the "Id - Name" text built by LoadStudents by taking
            // the text before the first '-'. It then reads Class and Section from Students and
            // puts the class into cmbClass, which LoadFeeAmountFromStructure later reads. A
            // student with no Students row leaves the class as it was.
            try
            {
                if (cmbStudent.SelectedIndex == -1 || string.IsNullOrWhiteSpace(cmbStudent.Text))
                    return;

                // Extract StudentId (format: "StudentId - StudentName")
                string[] parts = cmbStudent.Text.Split('-');
                if (parts.Length == 0) return;

                string studentId = parts[0].Trim();

                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();

                    // ✅ Get Class & Section from Students table
                    string query = @"SELECT Class, Section FROM Students WHERE StudentId = @id LIMIT 1;";
                    using (var cmd = new SQLiteCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@id", studentId);

                        using (var dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                string className = dr["Class"]?.ToString() ?? "";
                                string section = dr["Section"]?.ToString() ?? "";

                                // Set Class and Section
                                cmbClass.Text = className;

                                // Set section if a txtSection textbox exists
                                if (this.Controls.ContainsKey("txtSection"))
                                    this.Controls["txtSection"].Text = section;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error fetching student class/section:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // ==================================================
        // 🔹 LOAD STUDENTS (format: StudentID - StudentName)
        // ==================================================
        private void LoadStudents()
        {
            // Items are built as "StudentId - StudentName" strings in name order.
            // LoadStudentClass, btnSave and cmbStudent_SelectedIndexChanged split this text on '-'
            // to get the Id and name back, and dgvDetails_CellDoubleClick rebuilds the same format
            // to select a student.
            try
            {
                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();
                    string query = "SELECT StudentId, StudentName FROM Students ORDER BY StudentName;";
                    using (var da = new SQLiteDataAdapter(query, con))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        // Clearing first means a repeated call does not duplicate students.
                        cmbStudent.Items.Clear();
                        foreach (DataRow row in dt.Rows)
                        {
                            cmbStudent.Items.Add($"{row["StudentId"]} - {row["StudentName"]}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading students:\n" + ex.Message);
            }
        }

        // ==================================================
        // 🔹 LOAD CLASSES (editable + clean)
        // ==================================================
        private void LoadClasses()
        {
            try
            {
                cmbClass.Items.Clear();
                UIHelper.FillClassCombo(cmbClass, "Select / Enter Class");
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error loading class list:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ==================================================
        // 💸 LOAD FEE HEADS
        // ==================================================
        private void LoadFeeHeads()
        {
            try
            {
                // Ensure runs before GetList, so the list is read after that setup step. Selecting
                // index 0 fires cmbFeeHead_SelectedIndexChanged, which looks up the basic fee for
                // whatever class text is present at that moment.
                AppMasterHelper.FeeHead.Ensure();
                var list = AppMasterHelper.FeeHead.GetList();
                cmbFeeHead.Items.Clear();
                cmbFeeHead.Items.AddRange(list.ToArray());

                if (cmbFeeHead.Items.Count > 0)
                    cmbFeeHead.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error loading Fee Heads:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // ==================================================
        //  ✅ LOAD FEE AMOUNT FROM FeeStructure
        // ==================================================
        private void LoadFeeAmountFromStructure()
        {
            // Looks up the basic fee for the chosen class and fee head in the current session,
            // writes it to lblFeeAmt and recalculates the amount. If no fee head is selected or
            // the class is blank, it returns and leaves the previous fee shown. Stored values are
            // trimmed in SQL and the inputs in code, so stray spaces on either side still match.
            try
            {
                // 🔹 Validate inputs
                if (cmbFeeHead.SelectedIndex == -1 || string.IsNullOrWhiteSpace(cmbFeeHead.Text))
                    return;

                if (string.IsNullOrWhiteSpace(cmbClass.Text))
                    return;

                string feeHead = cmbFeeHead.Text.Trim();
                string className = cmbClass.Text.Trim();

                // The first entry of the session list is taken as the current session, with a
                // fixed session string when the list is empty.
                string session = AppMasterHelper.Session.GetList().FirstOrDefault() ?? "2025-2026";

                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();

                    string query = @"SELECT Amount FROM FeeStructure
                       WHERE TRIM(Class)=@class AND TRIM(FeeHead)=@head AND TRIM(Session)=@session
                       LIMIT 1;";

                    using (var cmd = new SQLiteCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@class", className);
                        cmd.Parameters.AddWithValue("@head", feeHead);
                        cmd.Parameters.AddWithValue("@session", session);

                        object? result = cmd.ExecuteScalar();

                        // ExecuteScalar returns null when no row matches and DBNull when Amount is
                        // NULL. Both give "0.00", which Add Fee then rejects as an invalid basic
                        // fee.
                        if (result != null && result != DBNull.Value)
                        {
                            double fee = Convert.ToDouble(result);
                            lblFeeAmt.Text = fee.ToString("0.00");
                        }
                        else
                        {
                            lblFeeAmt.Text = "0.00";
                        }

                        RecalculateAmount();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error loading Fee Amount:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // ==================================================
        // ➕ ADD FEE BUTTON CLICK
        // ==================================================
        private void btnAddFee_Click(object sender, EventArgs e)
        {
            // Validates the entry fields in order and stops at the first problem: fee head, a
            // positive basic fee, a positive quantity, payment type, then both months. The line
            // amount is basic fee × quantity − discount, clamped at 0, so 1200 × 3 − 200 = 3400.
            try
            {
                // 🔸 Validate Fee Head
                if (cmbFeeHead.SelectedIndex == -1)
                {
                    MessageBox.Show("⚠ Please select Fee Head!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 🔸 Validate Base Fee (from table or textbox)
                if (!double.TryParse(lblFeeAmt.Text.Trim(), out double baseFee) || baseFee <= 0)
                {
                    MessageBox.Show("⚠ Invalid base fee amount!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 🔸 Validate Quantity (Months)
                if (!int.TryParse(txtQty.Text.Trim(), out int months) || months <= 0)
                {
                    MessageBox.Show("⚠ Please enter valid quantity (months)!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 🔸 Validate Payment Type, From & To Month
                if (cmbPaymentType.SelectedIndex == -1)
                {
                    MessageBox.Show("⚠ Please select Payment Type!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cmbFromMonth.SelectedIndex == -1 || cmbToMonth.SelectedIndex == -1)
                {
                    MessageBox.Show("⚠ Please select From and To months!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // ✅ Discount
                double discount = 0;
                // A blank or unparsable discount leaves discount at 0, because TryParse assigns
                // the default value on failure.
                double.TryParse(txtDiscount.Text.Trim(), out discount);

                // ✅ Calculate Final Amount
                double total = (baseFee * months) - discount;
                if (total < 0) total = 0;

                // 🔹 Extract Details
                string feeHead = cmbFeeHead.Text.Trim();
                string type = cmbPaymentType.Text;
                string fromMonth = cmbFromMonth.Text;
                string toMonth = cmbToMonth.Text;
                // 🔹 Check for duplicates in tempFeeList
                foreach (DataRow existing in tempFeeList.Rows)
                {
                    // A line is refused when fee head, payment type, From and To all match a
                    // staged line, compared case-insensitively. The same head for a different
                    // period or payment type is accepted.
                    if (existing["FeeHead"].ToString().Equals(feeHead, StringComparison.OrdinalIgnoreCase) &&
                        existing["PaymentType"].ToString().Equals(type, StringComparison.OrdinalIgnoreCase) &&
                        existing["FromMonth"].ToString().Equals(fromMonth, StringComparison.OrdinalIgnoreCase) &&
                        existing["ToMonth"].ToString().Equals(toMonth, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("⚠ This Fee Head with same payment period is already added!",
                                        "Duplicate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }


                // ✅ Add row to tempFeeList
                tempFeeList.Rows.Add(
                    tempFeeList.Rows.Count + 1,   // S.No
                    feeHead,                      // FeeHead
                    total,                        // AmountPaid
                    type,                         // PaymentType
                    fromMonth,                    // FromMonth
                    toMonth,                      // ToMonth
                    baseFee,                      // FeeAmount
                    months,                       // Quantity
                    discount                      // Discount
                );

                // ✅ Bind to DataGridView
                dgvSummary.DataSource = tempFeeList;

                // ✅ Clear fields for next addition
                txtDiscount.Text = "0";
                // By now the row has been added with S.No set to the staged count + 1, and
                // dgvSummary shows the staging table in place of the stored summary until
                // something rebinds it. The entry fields are reset so the next line starts clean.
                lblAmount.Text = "0";
                // Clearing the fee head fires its change handler, which returns early with no
                // selection. The fee label is then set to "0", so Add Fee refuses a new line until
                // a fee head is chosen and its fee loaded.
                cmbFeeHead.SelectedIndex = -1;
                lblFeeAmt.Text = "0";
                cmbFeeHead.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error adding fee:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //Save button
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Stores every staged line as one receipt. It checks the student and that lines exist,
            // derives the receipt number, inserts all lines in one transaction, builds the PDF
            // from tempFeeList, optionally prints, then clears the form and reloads the summary.
            // The PDF must be built before tempFeeList is cleared, because it reads the lines from
            // there.
            try
            {
                // 🔸 Validate Student selection
                if (cmbStudent.SelectedIndex == -1)
                {
                    MessageBox.Show("⚠ Please select a student!");
                    return;
                }

                // 🔸 Validate at least 1 fee head added
                if (tempFeeList.Rows.Count == 0)
                {
                    MessageBox.Show("⚠ Add at least one fee head!");
                    return;
                }

                // ✅ Extract Student Details
                string[] studentParts = cmbStudent.Text.Split('-');
                // Uses the "Id - Name" format from LoadStudents: the text before the first '-' is
                // the Id and the next part is the name.
                string studentId = studentParts[0].Trim();
                string studentName = studentParts.Length > 1 ? studentParts[1].Trim() : "";
                string className = cmbClass.Text;
                string paymentMode = cmbPaymentMode.Text;
                string remarks = txtRemarks.Text;
                // yyyy-MM-dd text sorts in date order, which the ORDER BY PaymentDate DESC queries
                // elsewhere depend on.
                string paymentDate = dtpPaymentDate.Value.ToString("yyyy-MM-dd");

                // ✅ Generate Receipt Number
                string receiptNo;
                using (var conTemp = AppMasterHelper.Database.GetConnection())
                {
                    conTemp.Open();

                    // SUBSTR from position 5 skips the four-character "RCPT" prefix, and the
                    // maximum is taken numerically, so RCPT0100 beats RCPT0099 and the new number
                    // is RCPT0101. An empty table returns NULL, so the series starts at RCPT0001.
                    // D4 pads to at least four digits.
                    using (SQLiteCommand cmdGet = new SQLiteCommand(
                        "SELECT MAX(CAST(SUBSTR(ReceiptNo,5) AS INTEGER)) FROM FeeCollection;", conTemp))
                    {
                        object maxResult = cmdGet.ExecuteScalar();
                        int nextNum = (maxResult != null && maxResult != DBNull.Value && int.TryParse(maxResult.ToString(), out int val)) ? val + 1 : 1;
                        receiptNo = $"RCPT{nextNum:D4}";
                    }
                }

                // ✅ SAVE all fee heads to FeeCollection
                using (var conSave = AppMasterHelper.Database.GetConnection())
                {
                    conSave.Open();
                    // All lines of the receipt share one transaction. If any insert throws, the
                    // transaction is disposed without Commit and no line of the receipt is kept.
                    using (var transaction = conSave.BeginTransaction())
                    {
                        foreach (DataRow row in tempFeeList.Rows)
                        {
                            string paymentType = row["PaymentType"].ToString();
                            double feeAmount = Convert.ToDouble(row["FeeAmount"]);
                            int qty = Convert.ToInt32(row["Quantity"]);
                            double discount = Convert.ToDouble(row["Discount"]);
                            // The stored amount is recomputed from FeeAmount, Quantity and
                            // Discount rather than read from the staged AmountPaid. Both use the
                            // same formula and clamp, so the two agree.
                            double finalAmount = (feeAmount * qty) - discount;
                            if (finalAmount < 0) finalAmount = 0;

                            string query = @"INSERT INTO FeeCollection
(ReceiptNo, StudentId, StudentName, Class, FeeHead, FeeAmount, Quantity, Discount, AmountPaid, PaymentMode, PaymentDate, Remarks, PaymentType, FromMonth, ToMonth, CreatedAt)
VALUES (@rno, @sid, @sname, @class, @fhead, @famt, @qty, @disc, @amt, @pmode, @pdate, @rem, @ptype, @fmonth, @tmonth, @created)";

                            using (var cmd = new SQLiteCommand(query, conSave))
                            {
                                cmd.Transaction = transaction;
                                cmd.Parameters.AddWithValue("@rno", receiptNo);
                                cmd.Parameters.AddWithValue("@sid", studentId);
                                cmd.Parameters.AddWithValue("@sname", studentName);
                                cmd.Parameters.AddWithValue("@class", className);
                                cmd.Parameters.AddWithValue("@fhead", row["FeeHead"]);
                                cmd.Parameters.AddWithValue("@famt", feeAmount);
                                cmd.Parameters.AddWithValue("@qty", qty);
                                cmd.Parameters.AddWithValue("@disc", discount);
                                cmd.Parameters.AddWithValue("@amt", finalAmount);
                                cmd.Parameters.AddWithValue("@pmode", paymentMode);
                                cmd.Parameters.AddWithValue("@pdate", paymentDate);
                                cmd.Parameters.AddWithValue("@rem", remarks);
                                cmd.Parameters.AddWithValue("@ptype", paymentType);
                                cmd.Parameters.AddWithValue("@fmonth", row["FromMonth"]);
                                cmd.Parameters.AddWithValue("@tmonth", row["ToMonth"]);
                                // CreatedAt records when the row was saved, separately from the
                                // chosen PaymentDate.
                                cmd.Parameters.AddWithValue("@created", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                                cmd.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }

                // ✅ Generate Receipt PDF
                string pdfPath = GenerateReceiptPDF(receiptNo, studentName, className);

                // ✅ Optional Print
                if (MessageBox.Show("✅ Fee saved successfully!\nReceipt No: " + receiptNo +
                    "\n\n🖨️ Do you want to print receipt?",
                    "Print Receipt?", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // If PDF generation returned null, PrintPDF only reports "PDF not found!". The
                    // fee rows are already committed at this point and stay saved.
                    PrintPDF(pdfPath);
                }

                // ✅ Clear & Refresh
                tempFeeList.Rows.Clear();
                // ClearForm also empties the search box, which can rebind dgvSummary to search
                // results. LoadStudentSummary runs last, so the grouped summary is what stays
                // displayed.
                ClearForm();
                LoadStudentSummary();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error:\n" + ex.Message);
            }
        }
        //==================================================
        // 🔹 RECEIPT PDF GENERATOR
        //==================================================
        private string? GenerateReceiptPDF(string receiptNo, string studentName, string className)
        {
            // Writes the receipt to a file named after the receipt number in a Receipts folder
            // under the application directory. It returns the path, or null after showing a
            // message if anything fails. School details come from GetSystemSettings. The fee table
            // uses FeeHead, PaymentType, FromMonth, ToMonth, Quantity and AmountPaid of each
            // tempFeeList row.
            try
            {
                var sys = GetSystemSettings();

                // Folder + file path
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Receipts");
                // CreateDirectory does nothing when the folder already exists, so it can run on
                // every call.
                Directory.CreateDirectory(folder);
                string filePath = Path.Combine(folder, $"{receiptNo}.pdf");

                // ✅ Safe font load (with fallback if missing)
                PdfFont hindiFont;
                try
                {
                    // Identity-H is iText's Unicode encoding for a font file, so text outside
                    // basic Latin can be drawn with that font's glyphs. The Helvetica fallback is
                    // a standard PDF font and needs no file.
                    string fontPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf");
                    if (File.Exists(fontPath))
                        hindiFont = PdfFontFactory.CreateFont(fontPath, "Identity-H");
                    else
                        hindiFont = PdfFontFactory.CreateFont("Helvetica");
                }
                catch (Exception fontEx)
                {
                    MessageBox.Show("⚠ Font load failed, using default font.\n" + fontEx.Message);
                    hindiFont = PdfFontFactory.CreateFont("Helvetica");
                }

                // The three using blocks dispose Document, then PdfDocument, then PdfWriter. That
                // finishes and closes the file before the path is returned.
                using (PdfWriter writer = new PdfWriter(filePath))
                using (PdfDocument pdf = new PdfDocument(writer))
                using (Document doc = new Document(pdf))
                {
                    doc.SetFont(hindiFont);

                    // ==========================================
                    // 🏫 HEADER SECTION
                    // ==========================================
                    if (!string.IsNullOrEmpty(sys.LogoPath) && File.Exists(sys.LogoPath))
                    {
                        // The logo is added only when a path is set and the file exists; otherwise
                        // the image is left out.
                        Image logo = new Image(ImageDataFactory.Create(sys.LogoPath))
                            .SetWidth(70).SetHeight(70)
                            .SetHorizontalAlignment(HorizontalAlignment.CENTER);
                        doc.Add(logo);
                    }

                    doc.Add(new Paragraph(sys.Name)
                        .SetBold().SetFontSize(18)
                        .SetTextAlignment(TextAlignment.CENTER));

                    doc.Add(new Paragraph($"{sys.Address}, {sys.City} - {sys.PinCode}, {sys.State}, {sys.Country}")
                        .SetFontSize(10).SetTextAlignment(TextAlignment.CENTER));

                    doc.Add(new Paragraph("Phone: " + sys.Phone + " | Email: " + sys.Email)
                        .SetFontSize(10).SetTextAlignment(TextAlignment.CENTER));

                    doc.Add(new Paragraph("\nFEE RECEIPT")
                        .SetBold().SetFontSize(14)
                        .SetTextAlignment(TextAlignment.CENTER));

                    // ==========================================
                    // 🔹 BASIC DETAILS
                    // ==========================================
                    Table info = new Table(new float[] { 100, 200, 100, 200 }).UseAllAvailableWidth();

                    // The four-column table fills cells left to right and wraps, so these eight
                    // cells form two rows of label-value pairs. The date printed is the moment of
                    // generation, not the stored payment date.
                    info.AddCell(new Cell().Add(new Paragraph("Receipt No:").SetBold()));
                    info.AddCell(new Cell().Add(new Paragraph(receiptNo)));
                    info.AddCell(new Cell().Add(new Paragraph("Date:").SetBold()));
                    info.AddCell(new Cell().Add(new Paragraph(DateTime.Now.ToString("dd-MMM-yyyy"))));

                    info.AddCell(new Cell().Add(new Paragraph("Student Name:").SetBold()));
                    info.AddCell(new Cell().Add(new Paragraph(studentName)));
                    info.AddCell(new Cell().Add(new Paragraph("Class:").SetBold()));
                    info.AddCell(new Cell().Add(new Paragraph(className)));

                    doc.Add(info);
                    doc.Add(new Paragraph("\n"));

                    // ==========================================
                    // 💵 FEE DETAILS
                    // ==========================================
                    Table table = new Table(new float[] { 30, 150, 80, 60, 80, 80 }).UseAllAvailableWidth();

                    // iText repeats header cells on every page the table spans.
                    table.AddHeaderCell(new Cell().Add(new Paragraph("S.N.").SetBold()));
                    table.AddHeaderCell(new Cell().Add(new Paragraph("Particulars").SetBold()));
                    table.AddHeaderCell(new Cell().Add(new Paragraph("Period").SetBold()));
                    table.AddHeaderCell(new Cell().Add(new Paragraph("Months").SetBold()));
                    table.AddHeaderCell(new Cell().Add(new Paragraph("Type").SetBold()));
                    table.AddHeaderCell(new Cell().Add(new Paragraph("AmountPaid (₹)").SetBold()));

                    // Totals the AmountPaid values of the staged lines: lines of 3400 and 500 give
                    // a total row of "₹3900.00".
                    double totalAmount = 0;
                    int sn = 1;
                    foreach (DataRow row in tempFeeList.Rows)
                    {
                        string particulars = row["FeeHead"].ToString();
                        string type = row["PaymentType"].ToString();
                        string fromMonth = row["FromMonth"].ToString();
                        string toMonth = row["ToMonth"].ToString();
                        string period = fromMonth + " to " + toMonth;
                        string months = row["Quantity"].ToString();
                        // The line amount is the default double text, so 3400 prints as "₹3400",
                        // while the total row is always formatted with two decimals.
                        string amt = row["AmountPaid"].ToString();

                        table.AddCell(new Cell().Add(new Paragraph(sn.ToString())));
                        table.AddCell(new Cell().Add(new Paragraph(particulars)));
                        table.AddCell(new Cell().Add(new Paragraph(period)));
                        table.AddCell(new Cell().Add(new Paragraph(months)));
                        table.AddCell(new Cell().Add(new Paragraph(type)));
                        table.AddCell(new Cell().Add(new Paragraph("₹" + amt).SetTextAlignment(TextAlignment.RIGHT)));

                        totalAmount += Convert.ToDouble(amt);
                        sn++;
                    }

                    // The "Total" label spans the first five columns, so the sum lands under the
                    // amount column.
                    table.AddCell(new Cell(1, 5).Add(new Paragraph("Total").SetBold()));
                    table.AddCell(new Cell().Add(new Paragraph("₹" + totalAmount.ToString("0.00"))
                        .SetTextAlignment(TextAlignment.RIGHT)));

                    doc.Add(table);

                    if (!string.IsNullOrEmpty(sys.UPI))
                    {
                        // Runs only when a UPI id is configured. The helper returns a file path,
                        // and the QR image is added only if that file exists. The label and UPI id
                        // text are written either way.
                        string qrPath = QRGeneratorHelper.GeneratePaymentQR(sys.UPI, sys.Name, totalAmount, receiptNo);

                        // Scan to Pay Label
                        doc.Add(new Paragraph("\nScan to Pay via UPI")
                            .SetBold()
                            .SetFontSize(11)
                            .SetTextAlignment(TextAlignment.LEFT));

                        if (File.Exists(qrPath))
                        {
                            Image qrImg = new Image(ImageDataFactory.Create(qrPath))
                                .SetWidth(120).SetHeight(120)
                                .SetHorizontalAlignment(HorizontalAlignment.LEFT);
                            doc.Add(qrImg);
                        }

                        // UPI ID info
                        doc.Add(new Paragraph("UPI ID: " + sys.UPI)
                            .SetFontSize(10)
                            .SetBold()
                            .SetTextAlignment(TextAlignment.LEFT));

                        doc.Add(new Paragraph("Note: Scan above QR using any UPI app (PhonePe, GPay, Paytm etc.)")
                            .SetFontSize(8)
                            .SetItalic()
                            .SetTextAlignment(TextAlignment.LEFT));
                    }
                    // Amount in words
                    string amtWords = NumberToWords((long)Math.Round(totalAmount)) + " Only";
                    // Math.Round rounds half to even by default, so a total of 3900.50 is spelled
                    // as 3900 and 3901.50 as 3902, while the table keeps the exact figure.
                    doc.Add(new Paragraph("\nAmount in Words: " + amtWords)
                        .SetFontSize(10)
                        .SetTextAlignment(TextAlignment.LEFT));

                    // Signature
                    doc.Add(new Paragraph("\n\n___________________________")
                        .SetTextAlignment(TextAlignment.RIGHT));
                    doc.Add(new Paragraph("Cashier / Authorized Signature")
                        .SetFontSize(9)
                        .SetTextAlignment(TextAlignment.RIGHT));

                    // Footer
                    doc.Add(new Paragraph("\nThis is a computer-generated receipt and does not require a signature.")
                        .SetFontSize(8)
                        .SetItalic()
                        .SetTextAlignment(TextAlignment.CENTER));
                }

                // Reached only after the using blocks have closed the document.
                return filePath;
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ PDF generation failed:\n" + ex.Message, "PDF Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        //=================== PRINT PDF============================
        private void PrintPDF(string filePath)
        {
            // Sends an existing PDF to the printer picked in the print dialog through the shell
            // "printto" verb. The printer name is quoted so a name with spaces stays one argument.
            // This depends on the installed PDF handler supporting that verb. A null, empty or
            // missing path shows a message instead, and cancelling the dialog prints nothing.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                MessageBox.Show("PDF not found!");
                return;
            }

            try
            {
                using (PrintDialog printDialog = new PrintDialog())
                {
                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        string printerName = printDialog.PrinterSettings.PrinterName;
                        // Uses Windows PDF print verb
                        AppHelper.ShellStart(new ProcessStartInfo
                        {
                            FileName = filePath,
                            Verb = "printto",
                            Arguments = $"\"{printerName}\"",
                            UseShellExecute = true,
                            CreateNoWindow = true
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Print failed:\n" + ex.Message);
            }
        }
        //========= Number to words converter ========
        private string NumberToWords(long number)
        {
            // Spells a whole rupee amount in Indian grouping (crore, lakh, thousand, hundred) by
            // recursing on each group's count. Zero is handled first and returns "Zero Rupees"
            // directly.
            if (number == 0)
                return "Zero Rupees";

            // Negatives are spelled from their absolute value with a leading "Minus", so -5 gives
            // "Minus Five Rupees".
            if (number < 0)
                return "Minus " + NumberToWords(Math.Abs(number));

            string words = "";

            // Large group counts recurse into the lower groups: 1,000,000,000 is 100 crore,
            // spelled "One Hundred Crore Rupees".
            if ((number / 10000000) > 0)
            {
                words += NumberToWords(number / 10000000) + " Crore ";
                number %= 10000000;
            }
            if ((number / 100000) > 0)
            {
                words += NumberToWords(number / 100000) + " Lakh ";
                number %= 100000;
            }
            if ((number / 1000) > 0)
            {
                words += NumberToWords(number / 1000) + " Thousand ";
                number %= 1000;
            }
            if ((number / 100) > 0)
            {
                words += NumberToWords(number / 100) + " Hundred ";
                number %= 100;
            }
            if (number > 0)
            {
                // "and" is inserted only before the last two-digit part, and only when a higher
                // group was spelled. So 105 gives "One Hundred and Five Rupees", and 5 gives "Five
                // Rupees".
                if (words != "")
                    words += "and ";

                var unitsMap = new[] { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
                               "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
                var tensMap = new[] { "Zero", "Ten", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

                // Below 20 each number has its own word. From 20 up, the tens word is joined to a
                // non-zero unit with a hyphen, so 47 gives "Forty-Seven" and 40 gives "Forty".
                if (number < 20)
                    words += unitsMap[number];
                else
                {
                    words += tensMap[number / 10];
                    if ((number % 10) > 0)
                        words += "-" + unitsMap[number % 10];
                }
            }
            // Recursive calls return text ending in " Rupees", so every inner occurrence is
            // stripped before one is appended. For 125050 the parts are "One Rupees Lakh ", then
            // "Twenty-Five Rupees Thousand ", then "and Fifty". The result is "One Lakh
            // Twenty-Five Thousand and Fifty Rupees".
            return words.Trim().Replace(" Rupees", "") + " Rupees";
        }



        #region Summary-Details
        // ==============================
        // 📂 Load Summary grid (old)
        // ==============================
        private void LoadStudentSummary()
        {
            // Rebinds dgvSummary to the grouped receipt summary after a save, update or delete. It
            // uses the same query as LoadSummaryGrid but checks each column before renaming it. It
            // leaves widths, alignment and grid visibility as they are.
            try
            {
                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();

                    string query = @"
            SELECT 
                MIN(Id) AS Id,
                ReceiptNo,
                StudentId,
                StudentName,
                Class,
                SUM(AmountPaid) AS TotalFee
            FROM FeeCollection
            GROUP BY StudentId, StudentName, Class, ReceiptNo
            ORDER BY StudentName;
        ";

                    using (var da = new SQLiteDataAdapter(query, con))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        dgvSummary.DataSource = dt;

                        // Hide internal column
                        if (dgvSummary.Columns.Contains("Id"))
                            dgvSummary.Columns["Id"].Visible = false;

                        // Adjust headers
                        if (dgvSummary.Columns.Contains("StudentId"))
                            dgvSummary.Columns["StudentId"].HeaderText = "Student ID";
                        if (dgvSummary.Columns.Contains("StudentName"))
                            dgvSummary.Columns["StudentName"].HeaderText = "Student Name";
                        if (dgvSummary.Columns.Contains("Class"))
                            dgvSummary.Columns["Class"].HeaderText = "Class";
                        if (dgvSummary.Columns.Contains("TotalFee"))
                            dgvSummary.Columns["TotalFee"].HeaderText = "Total Fee (₹)";

                        // Update total count label
                        if (lblTotalRecords is not null)
                            lblTotalRecords.Text = $"Records Found: {dgvSummary.Rows.Count}";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading student summary:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void dgvSummary_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens a student's full fee history in dgvDetails from the double-clicked summary
            // row.
            try
            {
                // Header double-clicks give RowIndex -1 and are ignored. The bound table must have
                // a StudentId column; when dgvSummary shows the staged fee list instead, the cell
                // lookup throws and the catch reports it.
                if (e.RowIndex < 0) return;

                string studentId = dgvSummary.Rows[e.RowIndex].Cells["StudentId"].Value.ToString();



                // 🔹 Fetch ALL fee history for this student
                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();
                    // SELECT * supplies every column that ApplyDetailsGridSizing names. The rows
                    // cover every receipt of the student, newest payment date first.
                    string query = "SELECT * FROM FeeCollection WHERE StudentId=@sid ORDER BY PaymentDate DESC;";
                    using (var cmd = new SQLiteCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@sid", studentId);
                        using (var da = new SQLiteDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            // With no rows, the message is shown and the summary view stays as it
                            // was.
                            if (dt.Rows.Count == 0)
                            {
                                MessageBox.Show("No fee records found for this student.",
                                                "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            // The DataBindingComplete handler wired in Load applies the fixed
                            // widths and headers to this table.
                            dgvDetails.DataSource = dt;

                            if (dgvDetails.Columns.Contains("Id"))
                                dgvDetails.Columns["Id"].Visible = false;

                            dgvSummary.Visible = false;
                            dgvDetails.Visible = true;
                            btnBack.Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading details:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvDetails_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copies one stored fee line into the entry controls so btnUpdate can rewrite it, and
            // remembers its Id and receipt number. Several assignments below fire change handlers.
            // Selecting the student resets the months and payment type. Selecting the fee head
            // reloads the basic fee from FeeStructure. Setting the months recomputes the quantity.
            // An unparsable PaymentDate leaves the picker's current value.
            try
            {
                if (e.RowIndex < 0) return;

                var row = dgvDetails.Rows[e.RowIndex];
                _selectedFeeID = row.Cells["Id"].Value.ToString();
                _selectedReceiptNo = row.Cells["ReceiptNo"].Value.ToString();

                // 🔹 Restore All Fields Properly
                cmbStudent.Text = $"{row.Cells["StudentId"].Value} - {row.Cells["StudentName"].Value}";
                cmbClass.Text = row.Cells["Class"].Value.ToString();
                cmbFeeHead.Text = row.Cells["FeeHead"].Value.ToString();
                txtQty.Text = row.Cells["Quantity"].Value.ToString();
                txtDiscount.Text = row.Cells["Discount"].Value.ToString();
                cmbPaymentType.Text = row.Cells["PaymentType"].Value.ToString();
                cmbFromMonth.Text = row.Cells["FromMonth"].Value.ToString();
                cmbToMonth.Text = row.Cells["ToMonth"].Value.ToString();
                txtRemarks.Text = row.Cells["Remarks"].Value.ToString();
                cmbPaymentMode.Text = row.Cells["PaymentMode"].Value.ToString();

                // Payment Date
                if (DateTime.TryParse(row.Cells["PaymentDate"].Value.ToString(), out DateTime dt))
                    dtpPaymentDate.Value = dt;

                // The stored FeeAmount and AmountPaid are written after the combo assignments, so
                // the change handlers fired above do not leave their own values in these labels.
                lblFeeAmt.Text = row.Cells["FeeAmount"].Value.ToString();
                lblAmount.Text = row.Cells["AmountPaid"].Value.ToString();

                // ✅ Show selected Receipt No
                if (lblReceiptNo is not null)
                    lblReceiptNo.Text = " " + _selectedReceiptNo;


                _isEditMode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading record:\n" + ex.Message);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Returns to the summary view and shows the predicted next receipt number in place of
            // the one from the loaded detail row. The selected Id is kept, so btnUpdate can still
            // rewrite the row loaded before going back.
            dgvDetails.Visible = false;
            dgvSummary.Visible = true;
            btnBack.Visible = false;

            ShowNextReceiptNo(); // refresh next receipt number
        }
        #endregion

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Rewrites the single FeeCollection row picked in dgvDetails from the editor
                // fields. AmountPaid is recomputed as basic fee × quantity − discount, clamped at
                // 0 (800 × 2 − 100 = 1500). Student, class and receipt number are not in the
                // UPDATE, so the line stays on its receipt. After success, the summary is
                // reloaded, the form cleared and the selection reset.
                if (string.IsNullOrEmpty(_selectedFeeID))
                {
                    MessageBox.Show("⚠ Please select a row to update!",
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Parse throws on an empty or non-numeric field, for example a blank discount.
                // That skips the update and shows the "Update failed" message.
                double feeAmt = double.Parse(lblFeeAmt.Text);
                int qty = int.Parse(txtQty.Text);
                double discount = double.Parse(txtDiscount.Text);
                double finalAmt = (feeAmt * qty) - discount;
                if (finalAmt < 0) finalAmt = 0;

                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();
                    string query = @"
                 UPDATE FeeCollection SET
             FeeHead = @fhead,
             FeeAmount = @famt,
             Quantity = @qty,
             Discount = @disc,
             AmountPaid = @amt,
             PaymentType = @ptype,
             FromMonth = @fmonth,
             ToMonth = @tmonth,
             PaymentMode = @pmode,
             PaymentDate = @pdate,
             Remarks = @rem
         WHERE Id = @id;
         ";

                    using (var cmd = new SQLiteCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@fhead", cmbFeeHead.Text);
                        cmd.Parameters.AddWithValue("@famt", feeAmt);
                        cmd.Parameters.AddWithValue("@qty", qty);
                        cmd.Parameters.AddWithValue("@disc", discount); // ✅ safe parameter
                        cmd.Parameters.AddWithValue("@amt", finalAmt);
                        cmd.Parameters.AddWithValue("@ptype", cmbPaymentType.Text);
                        cmd.Parameters.AddWithValue("@fmonth", cmbFromMonth.Text);
                        cmd.Parameters.AddWithValue("@tmonth", cmbToMonth.Text);
                        cmd.Parameters.AddWithValue("@pmode", cmbPaymentMode.Text);
                        cmd.Parameters.AddWithValue("@pdate", dtpPaymentDate.Value.ToString("yyyy-MM-dd"));
                        cmd.Parameters.AddWithValue("@rem", txtRemarks.Text);
                        cmd.Parameters.AddWithValue("@id", _selectedFeeID);

                        cmd.ExecuteNonQuery();

                        MessageBox.Show("✅ Fee record updated!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        LoadStudentSummary();
                        ClearForm();
                        _selectedFeeID = null;
                        _isEditMode = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Update failed:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ==============================
        // ✏️ EDIT BUTTON
        // ==============================
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Admin shortcut into the details view. It needs a selected row in dgvSummary,
                // reuses dgvSummary_CellDoubleClick with that row's index, and then tells the user
                // to double-click a detail line to edit it.
                if (dgvSummary.SelectedRows.Count == 0)
                {
                    MessageBox.Show("⚠ Please select a student row first.",
                        "Edit", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Switch to detail view for selected student
                int index = dgvSummary.SelectedRows[0].Index;
                // Column 0 only fills the event arguments; the double-click handler reads just
                // RowIndex.
                dgvSummary_CellDoubleClick(sender, new DataGridViewCellEventArgs(0, index));

                MessageBox.Show("Admin Edit Mode Activated.\n\nDouble-click a receipt to edit fee details.",
                    "Edit Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading for edit:\n" + ex.Message);
            }
        }

        // ==============================
        // 🗑 DELETE BUTTON
        // ==============================
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Access is checked with AppMasterHelper.CurrentUser.IsAdmin, not the role string
                // used in Load and ApplyUserAccess. After a Yes/No confirmation, every
                // FeeCollection row with the selected receipt number is deleted, so a multi-line
                // receipt is removed as a whole.
                if (!AppMasterHelper.CurrentUser.IsAdmin)
                {
                    MessageBox.Show("❌ Only Admin can delete records!",
                                    "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (dgvSummary.SelectedRows.Count == 0)
                {
                    MessageBox.Show("⚠ Select a record to delete!", "Delete",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The selected row must come from a table with a ReceiptNo column; the grouped
                // summary and search results both have one.
                string receiptNo = dgvSummary.SelectedRows[0].Cells["ReceiptNo"].Value.ToString();

                if (MessageBox.Show("Are you sure to delete receipt " + receiptNo + "?",
                    "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    using (var con = AppMasterHelper.Database.GetConnection())
                    {
                        con.Open();
                        string query = @"DELETE FROM FeeCollection WHERE ReceiptNo=@r;";
                        using (var cmd = new SQLiteCommand(query, con))
                        {
                            cmd.Parameters.AddWithValue("@r", receiptNo);
                            cmd.ExecuteNonQuery();
                            MessageBox.Show("🗑 Record deleted successfully!", "Delete",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            LoadStudentSummary();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Delete failed:\n" + ex.Message);
            }
        }

        // ==============================
        // 🔍 SEARCH BOX
        // ==============================
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Searches FeeCollection for the text in any of twelve fields and binds the matching
            // lines, not grouped receipts, to dgvSummary. It runs on every keystroke and is also
            // wired to SystemColorsChanged. The filter becomes %text%, so an empty box matches
            // every row with at least one non-null searched field. A % or _ typed by the user acts
            // as a LIKE wildcard, and SQLite's LIKE ignores case for ASCII letters.
            try
            {
                string filter = txtSearch.Text.Trim();

                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();

                    string query = @"
            SELECT 
                ReceiptNo,
                StudentId,
                StudentName,
                Class,
                FeeHead,
                AmountPaid,
                PaymentDate,
                PaymentMode,
                Remarks,
                PaymentType,
                FromMonth,
                ToMonth
            FROM FeeCollection
            WHERE 
                StudentName LIKE @f OR
                StudentId LIKE @f OR
                ReceiptNo LIKE @f OR
                Class LIKE @f OR
                FeeHead LIKE @f OR
                PaymentMode LIKE @f OR
                Remarks LIKE @f OR
                PaymentDate LIKE @f OR
                PaymentType LIKE @f OR
                FromMonth LIKE @f OR
                ToMonth LIKE @f OR
                CAST(AmountPaid AS TEXT) LIKE @f
            ORDER BY PaymentDate DESC;";

                    using (var cmd = new SQLiteCommand(query, con))
                    {
                        // The filter is passed as a parameter, so quotes in the search text cannot
                        // change the SQL.
                        cmd.Parameters.AddWithValue("@f", $"%{filter}%");

                        using (var da = new SQLiteDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            // dt.Rows.Count below counts data rows only, so the record count
                            // matches the matching lines.
                            dgvSummary.DataSource = dt;

                            // 🔹 Update record count feedback
                            if (lblTotalRecords is not null)
                                lblTotalRecords.Text = $"Records Found: {dt.Rows.Count}";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Search failed:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 🔹 Print Selected Receipt from dgvSummary
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Reprints a stored receipt: takes the receipt number of the selected dgvSummary row,
            // reloads its lines into tempFeeList, builds and prints the PDF, then offers to email
            // it. Any lines staged with Add Fee but not yet saved are discarded by that reload.
            try
            {
                if (dgvSummary.SelectedRows.Count == 0)
                {
                    MessageBox.Show("⚠ Please select a record to print!", "Print", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string receiptNo = dgvSummary.SelectedRows[0].Cells["ReceiptNo"].Value.ToString();
                // The grouped summary and search results both carry StudentName and Class. Only
                // when the grid shows a table without them is the name read from the first
                // FeeCollection row of the receipt.
                string studentName = "";
                string className = "";

                // ✅ Check what type of grid is currently displayed
                if (dgvSummary.Columns.Contains("StudentName"))
                {
                    // Only available if you are viewing student-wise summary
                    studentName = dgvSummary.SelectedRows[0].Cells["StudentName"].Value.ToString();
                    className = dgvSummary.SelectedRows[0].Cells["Class"].Value.ToString();
                }
                else
                {
                    // ✅ Fetch student info directly from FeeCollection using ReceiptNo
                    using (var con = AppMasterHelper.Database.GetConnection())
                    {
                        con.Open();
                        string nameQuery = @"SELECT StudentName, Class FROM FeeCollection WHERE ReceiptNo = @r LIMIT 1;";
                        using (var cmdName = new SQLiteCommand(nameQuery, con))
                        {
                            cmdName.Parameters.AddWithValue("@r", receiptNo);
                            using (var dr = cmdName.ExecuteReader())
                            {
                                if (dr.Read())
                                {
                                    studentName = dr["StudentName"].ToString();
                                    className = dr["Class"].ToString();
                                }
                            }
                        }
                    }
                }

                // ✅ Load all fee details for that Receipt (all heads, months etc.)
                tempFeeList.Rows.Clear();
                using (var con = AppMasterHelper.Database.GetConnection())
                {
                    con.Open();
                    string query = @"SELECT FeeHead, AmountPaid, PaymentType, FromMonth, ToMonth, Quantity FROM FeeCollection WHERE ReceiptNo = @r;";

                    using (var cmd = new SQLiteCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@r", receiptNo);

                        using (var dr = cmd.ExecuteReader())
                        {
                            int sn = 1;
                            while (dr.Read())
                            {
                                // Refills the staging table by position. FeeAmount and Discount
                                // get 0, because the PDF prints only head, period, quantity, type
                                // and AmountPaid, and the stored AmountPaid is used as is.
                                tempFeeList.Rows.Add(
                                    sn++,
                                    dr["FeeHead"].ToString(),
                                    Convert.ToDouble(dr["AmountPaid"]),
                                    dr["PaymentType"].ToString(),
                                    dr["FromMonth"].ToString(),
                                    dr["ToMonth"].ToString(),
                                    0,
                                    Convert.ToInt32(dr["Quantity"]),
                                    0
                                );
                            }
                        }
                    }
                }

                // ✅ Generate PDF & Print
                string pdfPath = GenerateReceiptPDF(receiptNo, studentName, className);
                // A null path from a failed PDF shows "PDF not found!", and the email question
                // still follows.
                PrintPDF(pdfPath);
                // 🔹 Email option (optional, pop-up)
                if (MessageBox.Show("📧 Do you want to send this receipt by Email?", "Send Email",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The student Id comes from the grid when it has that column, otherwise from
                    // the first FeeCollection row of the receipt. An empty Id is passed on to the
                    // lookups.
                    string studentIdEmail = "";

                    // Handle email lookup depending on grid source
                    if (dgvSummary.Columns.Contains("StudentId"))
                    {
                        studentIdEmail = dgvSummary.SelectedRows[0].Cells["StudentId"].Value.ToString();
                    }
                    else
                    {
                        using (var con = AppMasterHelper.Database.GetConnection())
                        {
                            con.Open();
                            string sidQuery = @"SELECT StudentId FROM FeeCollection WHERE ReceiptNo = @r LIMIT 1;";
                            using (var cmdSid = new SQLiteCommand(sidQuery, con))
                            {
                                cmdSid.Parameters.AddWithValue("@r", receiptNo);
                                studentIdEmail = cmdSid.ExecuteScalar()?.ToString() ?? "";
                            }
                        }
                    }

                    // Step 2: Get email & mobile from Students table
                    string email = AppMasterHelper.Student.GetStudentEmail(studentIdEmail);
                    string mobile = AppMasterHelper.Student.GetPhone(studentIdEmail);
                    // With no email address the method stops here with a warning. Printing has
                    // already happened by this point.
                    if (string.IsNullOrWhiteSpace(email))
                    {
                        MessageBox.Show("⚠ No email found for " + studentName + ".", "Email Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Step 3: Send email
                    SystemSettingsModel sys = AppMasterHelper.SystemInfo.GetSettings();
                    string subject = "Fee Receipt - " + sys.Name;
                    // The message states the current date as the payment date.
                    string message = $"Dear Parent,\n\nYour ward {studentName} has successfully paid the school fees on {DateTime.Now:dd-MMM-yyyy}.\nPlease find the attached digital fee receipt.\n\nThank you for your timely payment.";

                    bool sentOk = AppMasterHelper.Email.Send(email, subject, message, pdfPath);
                    // Log (optional)
                    try
                    {
                        // The log insert has its own try, so a logging failure is only written to
                        // the logger, and the user still sees whether the mail was sent.
                        using (var con = AppMasterHelper.Database.GetConnection())
                        {
                            con.Open();
                            string logQuery = @"INSERT INTO Notification_Log
                        (StudentId, StudentName, Mobile, Email, Message, SentDate, NotificationType)
                        VALUES (@sid, @sname, @mobile, @email, @msg, @date, @type)";
                            using (var cmd = new SQLiteCommand(logQuery, con))
                            {
                                cmd.Parameters.AddWithValue("@sid", studentIdEmail);
                                cmd.Parameters.AddWithValue("@sname", studentName);
                                cmd.Parameters.AddWithValue("@mobile", mobile);
                                cmd.Parameters.AddWithValue("@email", email);
                                cmd.Parameters.AddWithValue("@msg", message);
                                cmd.Parameters.AddWithValue("@date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                cmd.Parameters.AddWithValue("@type", "Fee Receipt Email");
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception logEx)
                    {
                        AppMasterHelper.LoggerService.Log("⚠️ Fee Notification_Log insert failed: " + logEx.Message);
                    }
                    // The outcome shown depends only on Email.Send's result, not on whether the
                    // log row was written.
                    if (sentOk)
                    {
                        MessageBox.Show($"✅ Fee receipt emailed successfully to parent of {studentName}.",
                                    "Mail Sent", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($"⚠️ Failed to send email to {email}.", "Mail Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Print failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ==================================================
        // 🔹 FORM RESET / CLEAR
        // ==================================================
        private void ClearForm()
        {
            // Resets every entry control and empties tempFeeList. Each SelectedIndex assignment
            // that changes the index fires its handler. Clearing the student and fee head makes
            // their handlers return early, payment type "Monthly" re-derives To and quantity, and
            // the month resets re-run ValidateMonthRange. Clearing a non-empty search box runs the
            // search and rebinds dgvSummary to matching lines.
            cmbStudent.SelectedIndex = -1;
            cmbClass.SelectedIndex = -1;
            cmbFeeHead.SelectedIndex = -1;
            txtDiscount.Clear();
            cmbPaymentMode.SelectedIndex = -1;
            // Index 0 is "Monthly". The handler fires only if a different type was selected.
            cmbPaymentType.SelectedIndex = 0;
            txtRemarks.Clear();
            lblFeeAmt.Text = "";
            lblAmount.Text = "";
            dtpPaymentDate.Value = DateTime.Now;
            txtSearch.Clear();

            // Month → current default
            int currentMonthIndex = DateTime.Now.Month - 1;
            cmbFromMonth.SelectedIndex = currentMonthIndex;
            cmbToMonth.SelectedIndex = currentMonthIndex;

            tempFeeList.Rows.Clear();
        }



        /// <summary>
        /// Calculates the next payable month (from last paid ToMonth + 1)
        /// </summary>
        private int GetNextPayableMonthIndex(string studentId)
        {
            // Returns the month index after the ToMonth of the student's latest payment, ordered
            // by PaymentDate text. An unknown month name, no payments or any error gives the
            // current month's index.
            try
            {
                using var con = AppMasterHelper.Database.GetConnection();
                con.Open();

                string query = @"SELECT ToMonth FROM FeeCollection 
                       WHERE StudentId = @sid 
                       ORDER BY PaymentDate DESC LIMIT 1;";
                using var cmd = new SQLiteCommand(query, con);
                cmd.Parameters.AddWithValue("@sid", studentId);

                object result = cmd.ExecuteScalar();
                if (result != null && !string.IsNullOrEmpty(result.ToString()))
                {
                    string lastToMonth = result.ToString();
                    int prevIndex = Array.IndexOf(
                        new string[] { "January", "February", "March", "April", "May", "June",
                               "July", "August", "September", "October", "November", "December" },
                        lastToMonth
                    );
                    // (prevIndex + 1) % 12 wraps the year: "March" (2) gives 3 (April), and
                    // "December" (11) gives 0 (January).
                    if (prevIndex >= 0)
                    {
                        // +1 month next
                        return (prevIndex + 1) % 12;
                    }
                }
                // Default current month if not found
                return DateTime.Now.Month - 1;
            }
            catch
            {
                return DateTime.Now.Month - 1;
            }
        }





        #region EVENTS
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            // Quantity and discount recalculate on every keystroke. Partial input such as "-"
            // counts as 0 until it parses.
            RecalculateAmount();
        }

        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {
            RecalculateAmount();
        }

        // ✅ When Fee Head changes → auto-fetch fee amount
        private void cmbFeeHead_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each fee head selection re-reads the basic fee from FeeStructure for the current
            // class text.
            LoadFeeAmountFromStructure();
        }

        // ✅ When months changed → recalc amount
        private void cmbFromMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both SelectedIndexChanged and SelectedValueChanged are routed here, so one change
            // can run the validation twice. The second pass finds a valid range and writes the
            // same quantity.
            ValidateMonthRange();
        }

        private void cmbToMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateMonthRange();
        }

        // ==================================================
        // 🔹 UI EVENTS
        // ==================================================
        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // ✅ When student changes → update class + reset payment details
        private void cmbStudent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On a student change, fills the class from Students and starts both months at the
            // month after the student's last paid ToMonth. It then calls the payment-type handler
            // with null arguments, which it never reads, so To and quantity follow from the new
            // From. LoadStudentClass runs before the -1 check and returns early by itself when
            // nothing is selected.
            LoadStudentClass();

            if (cmbStudent.SelectedIndex == -1) return;

            string studentId = cmbStudent.Text.Split('-')[0].Trim();
            int nextMonthIndex = GetNextPayableMonthIndex(studentId);

            cmbFromMonth.SelectedIndex = nextMonthIndex;
            cmbFromMonth.Enabled = true;

            cmbToMonth.SelectedIndex = nextMonthIndex;
            cmbToMonth.Enabled = true;

            // Refresh payment type settings
            cmbPaymentType_SelectedIndexChanged(null, null);
        }

        // ✅ When Payment Type changes → set months + qty
        private void cmbPaymentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Derives the To month and quantity from the payment type and the current From month,
            // clamping To at December. Quarterly from November gives To December, and
            // UpdateQuantityFromMonths then writes 2 over the "3" set first. Yearly always ends at
            // December, so From March gives 10. One-Time keeps the current To and counts its
            // months. Custom enables the quantity box and leaves the months unchanged.
            if (cmbPaymentType.SelectedIndex == -1) return;

            // Disabling the box blocks typing for every type except Custom, which turns it back
            // on.
            txtQty.Enabled = false;


            int fromIndex = cmbFromMonth.SelectedIndex;
            int toIndex = fromIndex;

            switch (cmbPaymentType.Text)
            {
                case "Monthly":
                    txtQty.Text = "1";
                    toIndex = fromIndex;
                    break;

                case "Quarterly":
                    txtQty.Text = "3";
                    toIndex = Math.Min(fromIndex + 2, 11);
                    break;

                case "Half-Yearly":
                    txtQty.Text = "6";
                    toIndex = Math.Min(fromIndex + 5, 11);
                    break;

                case "Yearly":
                    txtQty.Text = "12";
                    toIndex = 11; // December
                    break;

                case "One-Time":
                    txtQty.Enabled = false;
                    UpdateQuantityFromMonths();
                    return;

                case "Custom":
                    txtQty.Enabled = true;
                    txtQty.Focus();
                    return;
            }

            // Changing To fires ValidateMonthRange, which also updates the quantity. The explicit
            // call below covers the case where To was already at toIndex, because then no event
            // fires.
            cmbToMonth.SelectedIndex = toIndex;
            UpdateQuantityFromMonths();
        }
        #endregion
    }
}
