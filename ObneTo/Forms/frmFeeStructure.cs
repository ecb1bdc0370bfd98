/*
 * Maintains the FeeStructure table of per-class, per-session fee amounts in SQLite through a
 * Windows Forms screen with add, update, delete, search and CSV export. On load the form readies
 * the database and tables, fills the class, session and fee-head dropdowns, builds the grid
 * columns, and then reads every row into the shared feeTable, which the grid shows through its
 * DefaultView. Clicking a grid row copies its values into the input controls, and txtSelectedId
 * holds that row's Id, which Update and Delete use. Each successful write reloads feeTable from
 * the database and resets the inputs. Fee-head names typed on Add or Update are also written to
 * the fee-head master list through FeeHeadHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using EldaNix;  // 🔥 Shared helpers (AppMasterHelper, AppSession, FormLock, etc.)
using EldaNix.Helpers;

namespace ObneTo.Forms
{
    /// <summary>
    /// Window class holding the designer controls and all database logic together; every database
    /// call opens its own short-lived connection from AppMasterHelper.Database.
    /// </summary>
    public class frmFeeStructure : Form
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label lblTitle;
        private TextBox txtSelectedId;
        private ComboBox cmbClass;
        private Label lblTotal;
        private ComboBox cmbSession;
        private DataGridView dgvFeeHeads;
        private Button btnPrint;
        private TextBox txtAmount;
        private Button btnExport;
        private Button btnAdd;
        private Button btnClear;
        private Button btnUpdate;
        private Button btnDelete;
        private ComboBox cmbHeadName;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox txtSearch;
        private Label label5;

        /// <summary>
        /// The only in-memory copy of the FeeStructure rows, shared by the grid, the search filter
        /// and both exports; LoadFeeHeads replaces the whole instance on each reload, so nothing
        /// else should keep a reference to an older one.
        /// </summary>
        private DataTable feeTable = new DataTable();
        #endregion

        #region Initialization
        public frmFeeStructure()
        {
            InitializeComponent();
        }

        private void frmFeeStructure_Load(object? sender, EventArgs e)
        {
            try
            {
                // 🟢 Step 1: Initialize DB + Master Helper
                AppMasterHelper.Database.Initialize();

                // Ensure FeeHeadMaster table exists
                EldaNix.Helpers.FeeHeadHelper.EnsureTable();

                // Ensure main FeeStructure table exists
                EnsureFeeStructureTable();

                // Fill class combo
                UIHelper.FillClassCombo(cmbClass, "Select / Enter Class");

                // Load sessions
                LoadSessions();

                // Setup DataGridView columns
                SetupGrid();

                // 🔹 Load usable Fee Heads from master
                LoadFeeHeadMasterList();

                // Load fee structure data
                LoadFeeHeads();
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log($"❌ frmFeeStructure_Load: {ex.Message}");
                MessageBox.Show("Error initializing Fee Structure:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This check sits outside the try block, so guest users get the locked, watermarked
            // form even when initialization failed.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }
        #endregion

        #region LOAD
        /// <summary>
        /// CREATE TABLE IF NOT EXISTS makes this safe to run on every load; errors are only logged,
        /// so a failure here surfaces later as a failed load or insert.
        /// </summary>
        private void EnsureFeeStructureTable()
        {
            string sql = @"CREATE TABLE IF NOT EXISTS FeeStructure (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                Class TEXT,
                                Session TEXT,
                                FeeHead TEXT,
                                Amount REAL,
                                CreatedOn TEXT
                           );";
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(sql, conn))
                        cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ EnsureFeeStructureTable: " + ex.Message);
            }
        }

        private void LoadSessions()
        {
            try
            {
                var sessions = AppMasterHelper.Session.GetList();
                cmbSession.Items.Clear();
                // The collection expression spreads the returned sessions into the array that
                // AddRange expects.
                cmbSession.Items.AddRange([.. sessions]);

                // Selecting the first session gives ValidateInputs a selected index; an empty list
                // leaves SelectedIndex at -1, so Add and Update will reject input until sessions
                // exist.
                if (cmbSession.Items.Count > 0)
                    cmbSession.SelectedIndex = 0;  // Default to first session
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error loading sessions:\n" + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Grid Setup


        // 🔹 Load usable Fee Heads from master
        private void LoadFeeHeadMasterList()
        {
            // Clearing first lets this method be called again after an Add without duplicating
            // items.
            cmbHeadName.Items.Clear();
            var heads = EldaNix.Helpers.FeeHeadHelper.GetAll();
            cmbHeadName.Items.AddRange([.. heads]);

            // An editable style lets users type a head that is not in the master yet; btnAdd_Click
            // then stores that new name in the master.
            cmbHeadName.DropDownStyle = ComboBoxStyle.DropDown;   // ⚠️ Editable, not "DropDownList"
            cmbHeadName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbHeadName.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        private void SetupGrid()
        {
            dgvFeeHeads.AutoGenerateColumns = false;
            // Columns are cleared before being rebuilt, so calling this again does not duplicate
            // them.
            dgvFeeHeads.Columns.Clear();

            var colId = new DataGridViewTextBoxColumn
            { Name = "Id", HeaderText = "Id", DataPropertyName = "Id", Width = 70, ReadOnly = true };
            dgvFeeHeads.Columns.Add(colId);

            var colClass = new DataGridViewTextBoxColumn
            { Name = "Class", HeaderText = "Class", DataPropertyName = "Class", Width = 140 };
            dgvFeeHeads.Columns.Add(colClass);

            var colSession = new DataGridViewTextBoxColumn
            { Name = "Session", HeaderText = "Session", DataPropertyName = "Session", Width = 140 };
            dgvFeeHeads.Columns.Add(colSession);

            var colFeeHead = new DataGridViewTextBoxColumn
            { Name = "FeeHead", HeaderText = "Fee Head", DataPropertyName = "FeeHead", Width = 260 };
            dgvFeeHeads.Columns.Add(colFeeHead);

            var colAmount = new DataGridViewTextBoxColumn
            { Name = "Amount", HeaderText = "Amount", DataPropertyName = "Amount", Width = 140 };
            colAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The format only changes how the amount is displayed; the bound value is still the
            // REAL read from SQLite.
            colAmount.DefaultCellStyle.Format = "0.00";
            dgvFeeHeads.Columns.Add(colAmount);

            dgvFeeHeads.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvFeeHeads.MultiSelect = false;
            dgvFeeHeads.AllowUserToAddRows = false;
            dgvFeeHeads.RowHeadersVisible = true;
            dgvFeeHeads.RowHeadersWidth = 40;
        }
        #endregion

        #region Grid Loaded
        private void LoadFeeHeads()
        {
            try
            {
                // The using declaration keeps the connection open until the end of the try block,
                // which covers the Fill call.
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();

                string sql = @"SELECT Id, Class, Session, FeeHead, Amount
                       FROM FeeStructure
                       ORDER BY Class, Session, FeeHead;";
                using var da = new SQLiteDataAdapter(sql, conn);
                // A fresh DataTable starts with no RowFilter, so after any reload the grid shows
                // every row even if txtSearch still holds text.
                feeTable = new DataTable();
                // Turning off case sensitivity makes the LIKE tests in txtSearch_TextChanged match
                // regardless of case, so searching "tution" also finds "Tution".
                feeTable.CaseSensitive = false;

                da.Fill(feeTable);
                dgvFeeHeads.DataSource = feeTable.DefaultView;

                lblTotal.Text = $"Total fee heads: {feeTable.DefaultView.Count}";
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("Error while loading fee structure: " + ex.Message);
                MessageBox.Show("Failed to load fee heads:\n" + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Button: Add / Update / Delete

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Validate
            if (!ValidateInputs(out string message))
            {
                MessageBox.Show(message, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Duplicate check
            if (IsDuplicateFeeHead(cmbClass.Text, cmbSession.Text, cmbHeadName.Text))
            {
                MessageBox.Show("⚠ Same Class + Session + Fee Head already exists!",
                                "Duplicate Not Allowed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Save in FeeStructure
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();

                string sql = @"INSERT INTO FeeStructure (Class, Session, FeeHead, Amount, CreatedOn)
                       VALUES (@class, @session, @head, @amt, @created);";
                using var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@class", cmbClass.Text.Trim());
                cmd.Parameters.AddWithValue("@session", cmbSession.Text.Trim());
                cmd.Parameters.AddWithValue("@head", cmbHeadName.Text.Trim());
                // decimal.Parse cannot fail here because ValidateInputs has already confirmed the
                // text parses with TryParse and is above zero.
                cmd.Parameters.AddWithValue("@amt", decimal.Parse(txtAmount.Text.Trim()));
                // The round-trip "o" format stores the UTC timestamp as ISO 8601 text, which sorts
                // correctly as a string.
                cmd.Parameters.AddWithValue("@created", DateTime.UtcNow.ToString("o"));
                cmd.ExecuteNonQuery();

                // ✅ Also save Fee Head name in master
                EldaNix.Helpers.FeeHeadHelper.Add(cmbHeadName.Text.Trim());

                MessageBox.Show("✅ Fee head added.", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);

                LoadFeeHeads();
                // Reloading the master list makes a newly typed head appear in the dropdown
                // straight away.
                LoadFeeHeadMasterList(); // refresh master list
                ClearInputs();
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("Add Fee Head failed: " + ex.Message);
                MessageBox.Show("Add failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // txtSelectedId is filled only by dgvFeeHeads_CellClick and emptied by ClearInputs, so
            // an Update needs a grid row clicked first.
            if (string.IsNullOrWhiteSpace(txtSelectedId.Text))
            {
                MessageBox.Show("Select a row to update.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!ValidateInputs(out string message))
            {
                MessageBox.Show(message, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();

                string sql = @"UPDATE FeeStructure 
                               SET Class=@class, Session=@session, FeeHead=@head, Amount=@amt 
                               WHERE Id=@id;";
                using var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@class", cmbClass.Text.Trim());
                cmd.Parameters.AddWithValue("@session", cmbSession.Text.Trim());
                cmd.Parameters.AddWithValue("@head", cmbHeadName.Text.Trim());
                cmd.Parameters.AddWithValue("@amt", decimal.Parse(txtAmount.Text.Trim()));
                cmd.Parameters.AddWithValue("@id", Convert.ToInt32(txtSelectedId.Text));

                // ExecuteNonQuery returns the number of affected rows; zero means no row has that
                // Id any more, so nothing is reloaded and the inputs are kept.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    // ✅ Keep master head list synced
                    EldaNix.Helpers.FeeHeadHelper.Add(cmbHeadName.Text.Trim());

                    MessageBox.Show("✅ Updated successfully.", "Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LoadFeeHeads();
                    ClearInputs();
                }
                else
                    MessageBox.Show("No row updated.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("Update Fee Head failed: " + ex.Message);
                MessageBox.Show("Update failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSelectedId.Text))
            {
                MessageBox.Show("Select a row to delete.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Anything other than Yes cancels the delete before a connection is opened.
            if (MessageBox.Show("Are you sure you want to delete selected fee head?", "Confirm",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                using var cmd = new SQLiteCommand("DELETE FROM FeeStructure WHERE Id=@id", conn);
                cmd.Parameters.AddWithValue("@id", Convert.ToInt32(txtSelectedId.Text));
                // The affected-row count is not checked, so deleting an Id that is already gone
                // still reports success.
                cmd.ExecuteNonQuery();

                MessageBox.Show("✅ Deleted.", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                LoadFeeHeads();
                ClearInputs();
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("Delete Fee Head failed: " + ex.Message);
                MessageBox.Show("Delete failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Grid events
        private void dgvFeeHeads_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when the column header is clicked, and that click has no data row to
            // copy.
            if (e.RowIndex < 0) return;

            try
            {
                var row = dgvFeeHeads.Rows[e.RowIndex];
                // The ?. operator turns a DBNull-free null cell into a null string, which leaves
                // the control empty instead of throwing.
                txtSelectedId.Text = row.Cells["Id"].Value?.ToString();
                cmbClass.Text = row.Cells["Class"].Value?.ToString();
                cmbSession.Text = row.Cells["Session"].Value?.ToString();
                cmbHeadName.Text = row.Cells["FeeHead"].Value?.ToString();
                // The raw double is shown without the grid's "0.00" format, so 1500 appears as
                // "1500"; that text still parses in ValidateInputs.
                txtAmount.Text = row.Cells["Amount"].Value?.ToString();
            }
            catch { }
        }
        #endregion

        #region Search / View logic

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (feeTable == null) return;
            // Brackets, * and % are wrapped in brackets so the DataView LIKE treats them
            // literally, and single quotes are doubled so they cannot end the string; "50%"
            // becomes "50[%]" and "O'Neil" becomes "O''Neil".
            string search = Regex.Replace(txtSearch.Text.Trim(), @"[\[\]\*%]", "[$0]").Replace("'", "''");

            if (string.IsNullOrWhiteSpace(search))
            {
                feeTable.DefaultView.RowFilter = "";
                lblTotal.Text = $"Total fee heads: {feeTable.DefaultView.Count}";
                return;
            }

            // Each of the four columns is tested with a contains-style match; Amount is converted
            // to its default text, so it is matched without the grid's two-decimal formatting.
            feeTable.DefaultView.RowFilter =
                $@"Class LIKE '%{search}%'
        OR Session LIKE '%{search}%'
        OR FeeHead LIKE '%{search}%'
        OR CONVERT(Amount, 'System.String') LIKE '%{search}%'";

            lblTotal.Text = $"Total fee heads: {feeTable.DefaultView.Count}";
        }


        /// <summary>
        /// Checks run in order and stop at the first failure, whose text goes back in message. A
        /// class or session counts only when it is a list item (SelectedIndex not -1), so typed
        /// text that matches no item fails.
        /// </summary>
        private bool ValidateInputs(out string message)
        {
            message = "";
            if (cmbClass.SelectedIndex == -1 || string.IsNullOrWhiteSpace(cmbClass.Text))
            {
                message = "Please select a Class.";
                return false;
            }

            if (cmbSession.SelectedIndex == -1 || string.IsNullOrWhiteSpace(cmbSession.Text))
            {
                message = "Please select a Session.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(cmbHeadName.Text))
            {
                message = "Enter Fee Head.";
                return false;
            }

            // The amount must parse under the current culture and be strictly positive, so the
            // default "0.00" and negative values fail.
            if (!decimal.TryParse(txtAmount.Text.Trim(), out decimal amt) || amt <= 0)
            {
                message = "Enter a valid Amount.";
                return false;
            }

            return true;
        }

        private void ClearInputs()
        {
            cmbHeadName.Text = "";
            // Resetting to "0.00" means the next Add fails validation until a real amount is
            // typed.
            txtAmount.Text = "0.00";
            txtSelectedId.Text = "";

            // ✅ Force reset dropdowns
            cmbClass.SelectedIndex = -1;   // clear selection
            // The session returns to the first item, matching the default chosen in LoadSessions,
            // while the class is left unselected.
            if (cmbSession.Items.Count > 0)
                cmbSession.SelectedIndex = 0;  // default session (first item)

            cmbHeadName.Focus();
        }
        #endregion

        #region EXPORT

        // PDF Generate karo aur path return karo
        private string GenerateFeeStructurePDF()
        {
            // Any failure is logged and shown, and an empty string is returned instead of a path,
            // so callers can test the result before using it.
            try
            {
                var school = AppMasterHelper.App.GetSettings();
                string schoolName = school?.Name ?? "Nordeno School ERP";

                string exportFolder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "ZenneLor", "Exports"
                );
                // CreateDirectory does nothing when the folder already exists, so it is called on
                // every export.
                Directory.CreateDirectory(exportFolder);

                // A timestamp down to the second is added so repeated exports do not overwrite
                // each other.
                string pdfPath = Path.Combine(exportFolder, $"{schoolName}_FeeStructure_{DateTime.Now:yyyyMMdd_HHmmss}.pdf");

                var sb = new StringBuilder();
                sb.AppendLine("Class\tSession\tFee Head\tAmount (₹)");
                sb.AppendLine(new string('-', 80));

                // The loop reads feeTable.Rows, not the DefaultView, so the report covers every
                // row even while a search filter is active.
                foreach (DataRow r in feeTable.Rows)
                    sb.AppendLine($"{r["Class"],-10}\t{r["Session"],-10}\t{r["FeeHead"],-25}\t{Convert.ToDouble(r["Amount"]):0.00}");

                PDFHelper.ExportToPDF("Fee Structure Report", sb.ToString(), pdfPath);

                AppMasterHelper.LoggerService.Log("📄 Fee Structure exported successfully to " + pdfPath);
                return pdfPath;
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ GenerateFeeStructurePDF Error: " + ex.Message);
                MessageBox.Show("Error while generating Fee Structure PDF:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
        }

        // Report ko Email + SMS + WhatsApp se bhejo
        private async Task SendFeeStructureReport(string pdfPath)
        {
            // The channels are awaited one after another; an exception in any of them skips the
            // remaining channels and the summary.
            try
            {
                var school = AppMasterHelper.App.GetSettings();
                string schoolName = school?.Name ?? "Nordeno School ERP";
                string schoolPhone = school?.Phone ?? "9000000000";
                string schoolEmail = school?.Email ?? "info@school.example";

                string subject = "Fee Structure Report - " + schoolName;
                string body = $"Dear Parent,\n\nPlease find attached the Fee Structure Report from {schoolName}.\n\nRegards,\n{schoolName}\n📞 {schoolPhone}\n✉️ {schoolEmail}";

                // 📧 Email
                bool emailSent = await AppMasterHelper.Email.SendAsync(schoolEmail, subject, body, pdfPath);
                AppMasterHelper.LoggerService.Log(emailSent ? "📧 Email sent successfully." : "⚠️ Email sending failed.");

                // 📱 SMS
                string smsText = $"[Fee Structure] Updated details from {schoolName}. Contact: {schoolPhone}";
                bool smsSent = await SMSHelper.SendSMSAsync(schoolPhone, smsText);
                AppMasterHelper.LoggerService.Log(smsSent ? "📱 SMS sent successfully." : "⚠️ SMS failed.");

                // 💬 WhatsApp
                string waMsg = $"Hello! This is {schoolName}. Here is the latest Fee Structure report.";
                // The WhatsApp result is not captured, so the summary text for that channel is
                // fixed.
                await WhatsAppHelper.SmartSendAsync(schoolPhone, waMsg);

                MessageBox.Show($"✅ Fee Structure report shared successfully.\n\n📧 Email: {(emailSent ? "Sent" : "Failed")}\n📱 SMS: {(smsSent ? "Sent" : "Failed")}\n💬 WhatsApp: Sent",
                                "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ SendFeeStructureReport Error: " + ex.Message);
                MessageBox.Show("Error sending Fee Structure report:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClear_Click(object sender, EventArgs e) => ClearInputs();
        /// <summary>
        /// Only the print settings dialog is opened; no print job is started here.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) => AppMasterHelper.Print.ShowSettings();

        /// <summary>
        /// settings is dynamic, so each member lookup is resolved at runtime; ?. yields null when
        /// settings is null, and only the email and mobile get fallback values. As an async void
        /// method its exceptions are caught inside and callers cannot await it.
        /// </summary>
        private async void SendReportByChannels(string pdfPath, dynamic settings)
        {
            try
            {
                string schoolEmail = settings?.Email ?? "info@school.example";
                string mobile = settings?.Phone ?? "9000000000";

                // A null settings leaves the school name empty in the subject and messages.
                string emailSubject = "Fee Structure Report - " + settings?.Name;
                string emailBody =
                    $"Dear Parent,\n\nPlease find attached the latest Fee Structure for your reference.\n\nThank you,\n{settings?.Name}\n{settings?.Address}\n📞 {settings?.Phone} | ✉️ {settings?.Email}";
                string smsText = $"[Fee Structure] Updated fee details available for {settings?.Name}. Contact: {settings?.Phone}";
                string waMsg = $"Hello! Here is the latest Fee Structure from {settings?.Name}.";

                // ✉️ Email
                bool emailSent = await AppMasterHelper.Email.SendAsync(schoolEmail, emailSubject, emailBody, pdfPath);
                AppMasterHelper.LoggerService.Log(emailSent ? "📧 Fee structure emailed successfully." : "⚠️ Fee structure email failed.");

                // 📱 SMS
                bool smsSent = await AppMasterHelper.SMS.SendAsync(mobile, smsText);
                AppMasterHelper.LoggerService.Log(smsSent ? "📱 Fee structure SMS sent successfully." : "⚠️ Fee structure SMS failed.");

                // 💬 WhatsApp
                await AppMasterHelper.WhatsApp.SmartSendAsync(mobile, waMsg);
                AppMasterHelper.LoggerService.Log("💬 WhatsApp message sent successfully.");

                MessageBox.Show(
                    $"✅ Exported PDF: {Path.GetFileName(pdfPath)}\n\n" +
                    $"📧 Email: {(emailSent ? "Sent" : "Failed")}\n" +
                    $"📱 SMS: {(smsSent ? "Sent" : "Failed")}\n" +
                    $"💬 WhatsApp: Sent",
                    "Report Sent Successfully", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ SendReportByChannels Error: " + ex.Message);
                MessageBox.Show($"Error while sending report:\n{ex.Message}",
                                "Communication Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region HELPER
        /// <summary>
        /// Counts rows that match all three text values; when excludeId is given, that row's Id is
        /// left out of the count. Exceptions are not caught here and reach the caller.
        /// </summary>
        private bool IsDuplicateFeeHead(string cls, string session, string head, string excludeId = "")
        {
            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();

            string sql = @"SELECT COUNT(*) FROM FeeStructure 
                   WHERE Class=@c AND Session=@s AND FeeHead=@h";
            // The extra clause and its parameter are added under the same condition, so the SQL
            // and its parameters always stay in step.
            if (!string.IsNullOrEmpty(excludeId))
                sql += " AND Id<>@id";

            using var cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@c", cls);
            cmd.Parameters.AddWithValue("@s", session);
            cmd.Parameters.AddWithValue("@h", head);
            if (!string.IsNullOrEmpty(excludeId))
                cmd.Parameters.AddWithValue("@id", excludeId);

            return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
        }
        #endregion

        #region EXPORT CSV
        private void btnExport_Click(object? sender, EventArgs? e)
        {
            // The check is against all rows, so an export still runs when a search filter is
            // hiding every row.
            if (feeTable == null || feeTable.Rows.Count == 0)
            {
                MessageBox.Show("No data to export.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using SaveFileDialog sfd = new() { Filter = "CSV File (*.csv)|*.csv", FileName = "FeeStructure.csv" };
            // Cancelling the dialog ends the export before any file is written.
            if (sfd.ShowDialog() != DialogResult.OK) return;

            try
            {
                var sb = new StringBuilder();
                sb.AppendLine("Class,Session,FeeHead,Amount");
                // Like the PDF report, this iterates feeTable.Rows, so filtered-out rows are
                // exported too; values are written without quoting.
                foreach (DataRow row in feeTable.Rows)
                {
                    sb.AppendLine($"{row["Class"]},{row["Session"]},{row["FeeHead"]},{Convert.ToDouble(row["Amount"]).ToString("0.00")}");
                }
                // WriteAllText replaces any existing file at the chosen path.
                File.WriteAllText(sfd.FileName, sb.ToString());
                MessageBox.Show("✅ Exported CSV successfully.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("Export failed: " + ex.Message);
                MessageBox.Show("Export failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Standard designer disposal: the components container is released before the base form
        /// disposes its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout and event wiring; the grid gets its columns later, in
        /// SetupGrid, and layout is suspended while controls are added so it is calculated once at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            panel1 = new Panel();
            label5 = new Label();
            txtSearch = new TextBox();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            cmbHeadName = new ComboBox();
            lblTitle = new Label();
            txtSelectedId = new TextBox();
            cmbClass = new ComboBox();
            lblTotal = new Label();
            cmbSession = new ComboBox();
            dgvFeeHeads = new DataGridView();
            btnPrint = new Button();
            txtAmount = new TextBox();
            btnExport = new Button();
            btnAdd = new Button();
            btnClear = new Button();
            btnUpdate = new Button();
            btnDelete = new Button();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFeeHeads).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(cmbHeadName);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(txtSelectedId);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(lblTotal);
            panel1.Controls.Add(cmbSession);
            panel1.Controls.Add(dgvFeeHeads);
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(txtAmount);
            panel1.Controls.Add(btnExport);
            panel1.Controls.Add(btnAdd);
            panel1.Controls.Add(btnClear);
            panel1.Controls.Add(btnUpdate);
            panel1.Controls.Add(btnDelete);
            panel1.Location = new System.Drawing.Point(72, 6);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(825, 550);
            panel1.TabIndex = 14;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(13, 127);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(42, 15);
            label5.TabIndex = 21;
            label5.Text = "Search";
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(61, 124);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search by Class, Fee Head, Session, Amount ...";
            txtSearch.Size = new System.Drawing.Size(375, 23);
            txtSearch.TabIndex = 20;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(678, 52);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(51, 15);
            label4.TabIndex = 19;
            label4.Text = "Amount";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(441, 52);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(70, 15);
            label3.TabIndex = 18;
            label3.Text = "Head Name";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(239, 52);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(46, 15);
            label2.TabIndex = 17;
            label2.Text = "Session";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(17, 52);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(34, 15);
            label1.TabIndex = 16;
            label1.Text = "Class";
            // 
            // cmbHeadName
            // 
            cmbHeadName.Font = new System.Drawing.Font("Segoe UI", 10F);
            cmbHeadName.Location = new System.Drawing.Point(514, 47);
            cmbHeadName.Name = "cmbHeadName";
            cmbHeadName.Size = new System.Drawing.Size(161, 25);
            cmbHeadName.TabIndex = 15;
            // 
            // lblTitle
            // 
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(825, 30);
            lblTitle.TabIndex = 14;
            lblTitle.Text = "🏷️ Fee Structure";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSelectedId
            // 
            txtSelectedId.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtSelectedId.ForeColor = System.Drawing.Color.Blue;
            txtSelectedId.Location = new System.Drawing.Point(540, 124);
            txtSelectedId.Name = "txtSelectedId";
            txtSelectedId.PlaceholderText = "Selected Id";
            txtSelectedId.Size = new System.Drawing.Size(92, 23);
            txtSelectedId.TabIndex = 13;
            txtSelectedId.TextAlign = HorizontalAlignment.Center;
            // 
            // cmbClass
            // 
            cmbClass.Font = new System.Drawing.Font("Segoe UI", 10F);
            cmbClass.Location = new System.Drawing.Point(54, 47);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(182, 25);
            cmbClass.TabIndex = 1;
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblTotal.Location = new System.Drawing.Point(678, 132);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new System.Drawing.Size(104, 15);
            lblTotal.TabIndex = 12;
            lblTotal.Text = "Total fee heads: 0";
            // 
            // cmbSession
            // 
            cmbSession.Font = new System.Drawing.Font("Segoe UI", 10F);
            cmbSession.Location = new System.Drawing.Point(288, 47);
            cmbSession.Name = "cmbSession";
            cmbSession.Size = new System.Drawing.Size(150, 25);
            cmbSession.TabIndex = 2;
            // 
            // dgvFeeHeads
            // 
            dgvFeeHeads.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Segoe UI", 9F);
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvFeeHeads.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvFeeHeads.DefaultCellStyle = defaultCellStyle;
            dgvFeeHeads.Location = new System.Drawing.Point(17, 153);
            dgvFeeHeads.Name = "dgvFeeHeads";
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersStyle.Font = new System.Drawing.Font("Segoe UI", 9F);
            rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvFeeHeads.RowHeadersDefaultCellStyle = rowHeadersStyle;
            dgvFeeHeads.Size = new System.Drawing.Size(792, 386);
            dgvFeeHeads.TabIndex = 11;
            dgvFeeHeads.CellClick += dgvFeeHeads_CellClick;
            // 
            // btnPrint
            // 
            btnPrint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnPrint.Location = new System.Drawing.Point(695, 83);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(111, 30);
            btnPrint.TabIndex = 10;
            btnPrint.Text = "🖨  Print";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // txtAmount
            // 
            txtAmount.Font = new System.Drawing.Font("Segoe UI", 10F);
            txtAmount.Location = new System.Drawing.Point(733, 47);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new System.Drawing.Size(76, 25);
            txtAmount.TabIndex = 4;
            txtAmount.Text = "0.00";
            // 
            // btnExport
            // 
            btnExport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnExport.Location = new System.Drawing.Point(558, 83);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(101, 30);
            btnExport.TabIndex = 9;
            btnExport.Text = "📤 Export CSV";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // 
            // btnAdd
            // 
            btnAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnAdd.Location = new System.Drawing.Point(54, 83);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(90, 30);
            btnAdd.TabIndex = 5;
            btnAdd.Text = "➕ Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnClear
            // 
            btnClear.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnClear.Location = new System.Drawing.Point(432, 83);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(90, 30);
            btnClear.TabIndex = 8;
            btnClear.Text = "🧹 Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // 
            // btnUpdate
            // 
            btnUpdate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnUpdate.Location = new System.Drawing.Point(180, 83);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(90, 30);
            btnUpdate.TabIndex = 6;
            btnUpdate.Text = "✏ Update";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += btnUpdate_Click;
            // 
            // btnDelete
            // 
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(306, 83);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(90, 30);
            btnDelete.TabIndex = 7;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // frmFeeStructure
            // 
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(1014, 561);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            Name = "frmFeeStructure";
            Text = "Fee Structure";
            Load += frmFeeStructure_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFeeHeads).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
