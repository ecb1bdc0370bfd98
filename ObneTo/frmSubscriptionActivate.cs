/*
 * Shows one user's account details, lets the operator pick an active subscription plan and a
 * duration, prices it, tracks a payment step and writes the resulting subscription to SQLite. On
 * load the form reads the session user's approval flag, applies role rules to payment modes and
 * buttons, then loads the target user and the plan list, sets dates and computes the total. Every
 * change to plan, months, lifetime flag or start date goes through RecalculateTotals, which writes
 * the total label and the end date that later steps read back. Payment state lives in fields set
 * by the Generate and Mark Paid buttons, so for UPI or NetBanking Mark Paid must run before
 * Activate. Activate inserts a Subscriptions row, marks the user activated, refreshes the session
 * and an open dashboard, then closes.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo
{
    public partial class frmSubscriptionActivate : Form
    {
        /// <summary>
        /// Active plan rows filled by LoadPlans; the combo box holds their PlanName strings in the
        /// same order, and BindSelectedPlan finds the row again by name.
        /// </summary>
        private DataTable _plans;
        /// <summary>
        /// Null whenever no plan is bound; RecalculateTotals, Generate and Activate all check it
        /// before using prices or bonuses.
        /// </summary>
        private DataRow _selectedPlan;

        /// <summary>
        /// Prices copied from the selected row by BindSelectedPlan and reset to 0 on every rebind,
        /// so a plan with NULL columns prices as zero.
        /// </summary>
        private decimal _perMonth = 0;
        private decimal _installFee = 0;
        private decimal _lifetimePrice = 0;

        /// <summary>
        /// Set by Generate to "ORD_" plus a timestamp to the second for non-cash modes, and cleared
        /// to null when Cash is chosen.
        /// </summary>
        private string _currentOrderId;
        /// <summary>
        /// Starts as "Pending"; Generate resets it to "Pending" and only Mark Paid sets "Paid".
        /// Activate requires "Paid" for any non-cash mode and stores this value as PaymentStatus.
        /// </summary>
        private string _paymentStatus = "Pending";
        /// <summary>
        /// Set only by Mark Paid; saved as TransactionId, or NULL when empty.
        /// </summary>
        private string _currentTxnId;

        // optional: if you pass userId to open
        public string TargetUserId { get; set; }

        public frmSubscriptionActivate()
        {
            // Wires the control events, so later code that changes control values, such as
            // selecting a plan or setting a date, runs the matching handlers.
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: approval flag, role rules, user, plans, dates, then UPI panel state
        /// and totals.
        /// </summary>
        private void frmSubscription_Load(object sender, EventArgs e)
        {
            try
            {
                // Reads the flag for the session user, not TargetUserId; IFNULL turns a NULL
                // column into 0. ApplyCashRestriction reads this value, so it must be set first.
                AppSession.PaymentApproved = AppMasterHelper.Database.ExecuteScalar<int>("SELECT IFNULL(PaymentApproved,0) FROM UserManagement WHERE UserId=@u", ("@u", AppSession.UserId));
                // An unapproved Admin gets a disabled Activate button here; ApplyCashRestriction
                // runs next and overwrites the text and colour.
                if (EldaNix.AppSession.UserRole == "Admin" &&
                    EldaNix.AppSession.PaymentApproved == 0)
                {
                    btnActivate.Enabled = false;
                    btnActivate.Text = "⏳ Waiting for Approval";
                    btnActivate.BackColor = System.Drawing.Color.Gray;
                }

                // Enables or disables Cash, Mark Paid and Activate according to the session role.
                ApplyCashRestriction();
                // अगर Admin ने User जोड़ के भुगतान किया, 
                // तो Subscription उस नए User (TargetUserId) पर जाएगी।

                if (string.IsNullOrWhiteSpace(TargetUserId))
                    TargetUserId = AppSession.UserId; // default: self

                // LoadUser may set the start date from ActivationDate, but SetDefaultDates runs
                // afterwards and sets it to today.
                LoadUser(TargetUserId);
                // Selecting the first plan fires SelectedIndexChanged, so prices are bound and a
                // total computed before the dates are set.
                LoadPlans();
                SetDefaultDates();

                // Runs after the dates are set, so the end date is computed from today's start.
                UpdateUpiUi();
                RecalculateTotals();
            }
            catch (Exception ex)
            {
                // Covers "User not found" and database errors; the form stays open with whatever
                // controls were already filled.
                MessageBox.Show("Subscription load error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ---------------- USER DETAILS ----------------

        private void LoadUser(string userId)
        {
            // Each database method opens its own connection to the file at
            // AppMasterHelper.Database.Path and closes it when done.
            using (var con = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();

                string sql = @"SELECT UserId, UserName, Mobile, Email, Role, 
                                  IFNULL(IsActivated,0) AS IsActivated,
                                  ExpiryDate, ActivationDate
                           FROM UserManagement WHERE UserId=@u LIMIT 1;";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@u", userId);

                    using (var dr = cmd.ExecuteReader())
                    {
                        // No matching row throws; the Load handler catches it and shows the
                        // message.
                        if (!dr.Read())
                            throw new Exception("User not found.");

                        lblUserIdVal.Text = SafeString(dr["UserId"]);
                        lblUserNameVal.Text = SafeString(dr["UserName"]);
                        lblMobileVal.Text = SafeString(dr["Mobile"]);
                        lblEmailVal.Text = SafeString(dr["Email"]);
                        lblRoleVal.Text = SafeString(dr["Role"]);

                        // Only the value 1 counts as activated; NULL becomes 0 in SQL, and any
                        // value that cannot convert becomes 0 through SafeInt.
                        bool activated = SafeInt(dr["IsActivated"]) == 1;
                        lblStatusVal.Text = activated ? "Activated ✅" : "Not Activated ❌";
                        lblStatusVal.ForeColor = activated ? Color.Green : Color.DarkRed;

                        // null safe parsing for dates
                        object expVal = dr["ExpiryDate"];
                        DateTime tmpExp;
                        // A NULL, empty or unparseable ExpiryDate sets the session expiry to an
                        // empty string; a parseable one is normalised to yyyy-MM-dd. This writes
                        // the session even when the loaded user is not the session user.
                        if (DateTime.TryParse(expVal == null || expVal == DBNull.Value ? "" : expVal.ToString(), out tmpExp))
                            AppSession.ExpiryDate = tmpExp.ToString("yyyy-MM-dd");
                        else
                            AppSession.ExpiryDate = "";

                        object actVal = dr["ActivationDate"];
                        DateTime tmpAct;
                        // The start date changes only when ActivationDate parses; setting Value
                        // fires dtStartDate_ValueChanged, which shows ₹0.00 because no plan is
                        // bound yet.
                        if (DateTime.TryParse(actVal == null || actVal == DBNull.Value ? "" : actVal.ToString(), out tmpAct))
                            dtStartDate.Value = tmpAct;


                    }
                }
            }
        }

        // ---------------- PLANS ----------------

        private void LoadPlans()
        {
            // A new table replaces the previous one on each call.
            _plans = new DataTable();

            using (var con = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();

                // A NULL IsActive counts as active; plans are sorted by name, which sets the combo
                // order and the default first plan.
                string sql = @"SELECT PlanName, MonthlyPrice, InstallFee, LifetimePrice,
                                  BonusFor6Months, BonusFor12Months, IsActive
                           FROM SubscriptionPlans
                           WHERE IFNULL(IsActive,1)=1
                           ORDER BY PlanName;";

                using (var cmd = new SQLiteCommand(sql, con))
                using (var da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(_plans);

                    // Clearing the items before refilling keeps a reload from duplicating plans;
                    // with no rows nothing is selected and totals stay at zero.
                    cmbPlan.Items.Clear();
                    foreach (DataRow pr in _plans.Rows)
                        cmbPlan.Items.Add(pr["PlanName"].ToString());

                    // Setting SelectedIndex fires cmbPlan_SelectedIndexChanged right away.
                    if (cmbPlan.Items.Count > 0)
                        cmbPlan.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Resets the prices first, then binds the first row whose PlanName matches the selected
        /// text ignoring case.
        /// </summary>
        private void BindSelectedPlan()
        {
            _selectedPlan = null;
            _perMonth = 0; _installFee = 0; _lifetimePrice = 0;

            // With no selection this returns after the reset, leaving the text boxes showing their
            // earlier values.
            if (cmbPlan.SelectedIndex < 0 || _plans == null) return;

            string planName = cmbPlan.SelectedItem.ToString();

            foreach (DataRow pr in _plans.Rows)
            {
                if (string.Equals(pr["PlanName"].ToString(), planName, StringComparison.OrdinalIgnoreCase))
                {
                    _selectedPlan = pr;
                    break;
                }
            }

            if (_selectedPlan != null)
            {
                // SafeDec turns NULL (DBNull) or non-numeric values into 0.
                _perMonth = SafeDec(_selectedPlan["MonthlyPrice"]);
                _installFee = SafeDec(_selectedPlan["InstallFee"]);
                _lifetimePrice = SafeDec(_selectedPlan["LifetimePrice"]);

                txtPerMonth.Text = _perMonth.ToString("0.00");
                txtInstallFee.Text = _installFee.ToString("0.00");

                UpdateBonusLabel();
            }
            else
            {
                txtPerMonth.Text = "0.00";
                txtInstallFee.Text = "0.00";
                lblBonusInfo.Text = "-";
            }
        }

        private void UpdateBonusLabel()
        {
            if (_selectedPlan == null)
            {
                lblBonusInfo.Text = "-";
                return;
            }

            // For example, BonusFor6Months 1 and BonusFor12Months 2 show "6M: +1 month(s) | 12M:
            // +2 month(s)".
            int b6 = SafeInt(_selectedPlan["BonusFor6Months"]);
            int b12 = SafeInt(_selectedPlan["BonusFor12Months"]);

            lblBonusInfo.Text = $"6M: +{b6} month(s) | 12M: +{b12} month(s)";
        }

        /// <summary>
        /// Setting the start date fires dtStartDate_ValueChanged, so totals are recomputed here as
        /// well.
        /// </summary>
        private void SetDefaultDates()
        {
            dtStartDate.Value = DateTime.Today;
            dtEndDate.Value = DateTime.Today;
            dtEndDate.Enabled = false; // calculated only
        }

        /// <summary>
        /// Worked example: 500 per month, install fee 1000, 6 months, 6-month bonus 1, starting on
        /// the 15th; total is 500×6+1000 = 4000.00, and the end date is the start plus 7 months
        /// minus one day, the 14th seven months later.
        /// </summary>
        private void RecalculateTotals()
        {
            if (_selectedPlan == null)
            {
                lblTotalVal.Text = "₹0.00";
                dtEndDate.Value = DateTime.Today;
                return;
            }

            DateTime start = dtStartDate.Value;
            bool lifetime = chkLifetime.Checked;

            decimal total = 0;

            // Lifetime ignores months and bonus; the end picker gets a fixed far date but shows
            // the literal text "Lifetime" through its custom format. Activate saves no end date
            // for lifetime.
            if (lifetime)
            {
                total = (_lifetimePrice + _installFee);
                dtEndDate.Value = new DateTime(2099, 12, 31);
                dtEndDate.Format = DateTimePickerFormat.Custom;
                dtEndDate.CustomFormat = "'Lifetime'";
            }
            else
            {
                int months = (int)nudMonths.Value;

                int bonus = 0;
                // Bonus tiers: 12 or more months use the 12-month bonus, 6 to 11 use the 6-month
                // bonus, and fewer than 6 get none.
                if (months >= 12) bonus = SafeInt(_selectedPlan["BonusFor12Months"]);
                else if (months >= 6) bonus = SafeInt(_selectedPlan["BonusFor6Months"]);

                // The bonus extends the end date only; the price is charged for the chosen months
                // alone.
                total = (_perMonth * months) + _installFee;
                DateTime end = start.AddMonths(months + bonus).AddDays(-1);
                // Restores the long date format so turning lifetime off stops showing "Lifetime".
                dtEndDate.Format = DateTimePickerFormat.Long;
                dtEndDate.Value = end;
                dtEndDate.Text = end.ToLongDateString();
            }

            // This label text is the amount source: Generate and Activate read it back through
            // ParseAmount.
            lblTotalVal.Text = "₹" + total.ToString("0.00");
        }

        /// <summary>
        /// The UPI sub-options are enabled only for UPI; the payer ID box shows for UPI App and the
        /// QR box for UPI QR.
        /// </summary>
        private void UpdateUpiUi()
        {
            bool upi = rdoUPI.Checked;
            pnlUPIOptions.Enabled = upi;

            bool intent = upi && rdoUpiIntent.Checked;
            txtUpiId.Visible = intent;

            picQR.Visible = upi && rdoUpiQR.Checked;
            // Clears the image when the QR box is hidden, so switching modes drops any earlier
            // placeholder.
            if (!picQR.Visible) picQR.Image = null;
        }

        // ---------------- EVENTS ----------------

        private void cmbPlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindSelectedPlan();
            RecalculateTotals();
        }

        private void nudMonths_ValueChanged(object sender, EventArgs e)
        {
            // The months value does not affect a lifetime total.
            if (chkLifetime.Checked) return;
            RecalculateTotals();
        }

        private void chkLifetime_CheckedChanged(object sender, EventArgs e)
        {
            // The months box is locked while lifetime is checked and unlocked when it is cleared.
            nudMonths.Enabled = !chkLifetime.Checked;
            RecalculateTotals();
        }

        private void dtStartDate_ValueChanged(object sender, EventArgs e)
        {
            RecalculateTotals();
        }

        private void PaymentModeChanged(object sender, EventArgs e)
        {
            UpdateUpiUi();
        }

        private void rdoUpiIntent_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUpiUi();
        }

        private void rdoUpiQR_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUpiUi();
        }

        /// <summary>
        /// Validates plan and amount, then prepares a pending order for non-cash modes; it never
        /// sets the status to Paid.
        /// </summary>
        private void btnCreatePayment_Click(object sender, EventArgs e)
        {
            try
            {
                if (_selectedPlan == null)
                {
                    MessageBox.Show("Please select a plan.", "Plan Required", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A total of zero or below, for example a plan with no prices, stops here.
                decimal amount = ParseAmount(lblTotalVal.Text);

                if (amount <= 0)
                {
                    MessageBox.Show("Amount must be greater than zero.", "Amount", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // UPI wins, then NetBanking; Cash is the fallback whenever neither is checked.
                string mode = rdoUPI.Checked ? "UPI" : (rdoNetBanking.Checked ? "NetBanking" : "Cash");

                if (mode == "Cash")
                {
                    MessageBox.Show(
                        "Cash selected.\nReceive cash and click 'Mark Paid (Manual)'.",
                        "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Cash creates no order and leaves the status Pending; Activate does not
                    // require Paid for Cash.
                    _currentOrderId = null;
                    _paymentStatus = "Pending";
                    return;
                }

                // Here we simulate with a generated order id and QR placeholder.
                _currentOrderId = "ORD_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                // Resets to Pending even after Mark Paid, so generating again means marking paid
                // again before Activate.
                _paymentStatus = "Pending";

                // Only UPI QR draws an image, whose text includes the amount formatted with two
                // decimals.
                if (mode == "UPI" && rdoUpiQR.Checked)
                {
                    // simulate payment string
                    picQR.Image = GenerateQrPlaceholder($"upi://pay?pa=renuschool@upi&am={amount:0.00}&tn=Subscription");
                }

                MessageBox.Show(
                    $"Payment order created: {_currentOrderId}\nAmount: ₹{amount}\nAfter paying, click 'Mark Paid' or 'Activate'.",
                    "Order Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Create payment failed:\n" + ex.Message, "Payment", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the status to Paid and stamps a "MANUAL-" transaction ID without checking mode,
        /// amount or order.
        /// </summary>
        private void btnMarkPaid_Click(object sender, EventArgs e)
        {
            _paymentStatus = "Paid";
            _currentTxnId = "MANUAL-" + DateTime.Now.ToString("yyyyMMddHHmmss");

            MessageBox.Show("Marked as PAID manually.\nNow click 'Activate Subscription' to save & activate.",
                "Paid", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Validates, enforces the payment rule, then saves the subscription and updates the user.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                if (_selectedPlan == null)
                {
                    MessageBox.Show("Select plan first.", "Plan required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // target user
                string userId = lblUserIdVal.Text;
                // The user ID comes from the label LoadUser filled, not directly from
                // TargetUserId.
                if (string.IsNullOrWhiteSpace(userId))
                {
                    MessageBox.Show("User not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string mode = rdoUPI.Checked ? "UPI" : (rdoNetBanking.Checked ? "NetBanking" : "Cash");
                // Re-reads the amount from the label, so the saved amount matches the total
                // currently displayed.
                decimal amount = ParseAmount(lblTotalVal.Text);

                // payment status rule:
                // Cash can be manual confirm (_paymentStatus set by manual button)
                // Online needs Paid
                if (mode != "Cash" && _paymentStatus != "Paid")
                {
                    MessageBox.Show("Payment not confirmed yet. Please complete payment or mark paid.", "Pending", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DateTime start = dtStartDate.Value;
                // Lifetime passes a null end date, which both database writes store as NULL.
                DateTime? end = chkLifetime.Checked ? (DateTime?)null : dtEndDate.Value;

                // The insert runs before the user update, each on its own connection; an exception
                // from either jumps to the catch and the form stays open.
                SaveSubscriptionToDB(
                    userId: userId,
                    lifetime: chkLifetime.Checked,
                    payMode: mode,
                    amount: amount,
                    status: _paymentStatus,
                    txnId: _currentTxnId,
                    start: start,
                    end: end
                );

                UpdateUserActivation(userId, start, end);

                // session refresh (self)
                AppSession.IsActivated = true;
                // A lifetime subscription stores the text "Lifetime" as the session expiry instead
                // of a date.
                AppSession.ExpiryDate = end.HasValue ? end.Value.ToString("yyyy-MM-dd") : "Lifetime";

                // ✅ Dashboard को भी तुरंत update करो
                foreach (Form f in Application.OpenForms)
                {
                    // Only the first open dashboard found is refreshed; with none open the loop
                    // does nothing.
                    if (f is frmDashboard dash)
                    {
                        dash.LoadSubscriptionStatusFromDB();
                        dash.UpdateSubscriptionStatusUI();
                        break;
                    }
                }

                MessageBox.Show("Subscription activated successfully!", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form closes only after both writes succeed.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Activation failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // ---------------- DB SAVE ----------------

        private void SaveSubscriptionToDB(string userId, bool lifetime, string payMode, decimal amount,
                                         string status, string txnId, DateTime start, DateTime? end)
        {
            // Writes one Subscriptions row on every call; nothing here looks for an existing row
            // for the user.
            using (var con = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();

                string sql = @"
INSERT INTO Subscriptions
(UserId, PlanName, DurationMonths, Amount, PaymentMode, PaymentStatus, StartDate, EndDate, TransactionId, CreatedOn, IsLifetime, InstallFeeAmount)
VALUES
(@uid, @plan, @months, @amt, @mode, @pstat, @sdt, @edt, @tx, @now, @life, @inst);";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@uid", userId);
                    // An empty plan name is stored when nothing is selected.
                    cmd.Parameters.AddWithValue("@plan", cmbPlan.SelectedItem?.ToString() ?? "");
                    // Lifetime stores 0 months; otherwise the chosen months are stored without the
                    // bonus.
                    int months = lifetime ? 0 : (int)nudMonths.Value;
                    cmd.Parameters.AddWithValue("@months", months);
                    cmd.Parameters.AddWithValue("@amt", amount);
                    cmd.Parameters.AddWithValue("@mode", payMode);
                    cmd.Parameters.AddWithValue("@pstat", status);
                    // Dates are stored as yyyy-MM-dd text and the creation time as yyyy-MM-dd
                    // HH:mm:ss.
                    cmd.Parameters.AddWithValue("@sdt", start.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@edt", end.HasValue ? end.Value.ToString("yyyy-MM-dd") : (object)DBNull.Value);
                    cmd.Parameters.AddWithValue("@tx", string.IsNullOrWhiteSpace(txnId) ? (object)DBNull.Value : txnId);
                    cmd.Parameters.AddWithValue("@now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@life", lifetime ? 1 : 0);
                    // The install fee comes from the bound plan field, not from the read-only text
                    // box.
                    cmd.Parameters.AddWithValue("@inst", _installFee);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Marks the user activated with the new dates; a lifetime subscription stores a NULL
        /// expiry. If no row matches the ID, nothing changes and no error is raised.
        /// </summary>
        private void UpdateUserActivation(string userId, DateTime start, DateTime? end)
        {
            using (var con = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();

                string sql = @"
UPDATE UserManagement
SET IsActivated = 1,
    ActivationDate = @act,
    ExpiryDate = @exp
WHERE UserId = @id;";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@act", start.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@exp", end.HasValue ? end.Value.ToString("yyyy-MM-dd") : (object)DBNull.Value);
                    cmd.Parameters.AddWithValue("@id", userId);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        // ---------------- HELPERS ----------------

        private static string SafeString(object o) => (o == null || o == DBNull.Value) ? "" : o.ToString();

        /// <summary>
        /// Any conversion failure, such as DBNull or non-numeric text, returns 0.
        /// </summary>
        private static int SafeInt(object o)
        {
            try { return Convert.ToInt32(o); } catch { return 0; }
        }

        /// <summary>
        /// Returns 0 for null, DBNull or any value that cannot convert.
        /// </summary>
        private static decimal SafeDec(object o)
        {
            try { return Convert.ToDecimal(o); } catch { return 0; }
        }

        /// <summary>
        /// Example: "₹4000.00" becomes "4000.00" and parses to 4000; text that fails to parse in
        /// the current culture returns 0.
        /// </summary>
        private static decimal ParseAmount(string labelText)
        {
            if (string.IsNullOrWhiteSpace(labelText)) return 0;
            string cleaned = labelText.Replace("₹", "").Trim();
            return decimal.TryParse(cleaned, out var v) ? v : 0;
        }

        /// <summary>
        /// Draws a 260×260 white bitmap with a border, a heading and the given text wrapped below
        /// it; the caller owns the returned bitmap.
        /// </summary>
        private Image GenerateQrPlaceholder(string text)
        {
            // Return a simple bitmap with text (no library required)
            var bmp = new Bitmap(260, 260);
            // Only the Graphics and fonts are disposed on return; the bitmap stays alive for
            // picQR.
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                using (var pen = new Pen(Color.Black, 3))
                    g.DrawRectangle(pen, 3, 3, bmp.Width - 6, bmp.Height - 6);

                using (var f = new Font("Consolas", 10))
                {
                    g.DrawString("QR PLACEHOLDER", new Font("Segoe UI", 12, FontStyle.Bold), Brushes.Black, new PointF(40, 30));
                    g.DrawString(text, f, Brushes.Black, new RectangleF(10, 70, bmp.Width - 20, bmp.Height - 80));
                    return bmp;
                }
            }
        }

        // ---------------- SCREENSHOT UPLOAD (WEBSITE FLOW) ----------------

        private void btnUploadScreenshot_Click(object sender, EventArgs e)
        {
            // The dialog accepts only jpg, jpeg and png files; cancelling does nothing.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image Files|*.jpg;*.jpeg;*.png";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string filePath = ofd.FileName;
                // The page URL carries the session user's ID, not TargetUserId.
                string webUrl = "https://payments.example/payment-upload?userid=" + AppSession.UserId;

                // 🔹 1. Open Website (QR / Upload Page)
                AppHelper.ShellStart(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = webUrl,
                    UseShellExecute = true
                });

                // 🔹 2. Open Admin Approval Window (IMPORTANT)
                ObneTo.Forms.frmSubscriptionApprovals approvalForm =
                    new ObneTo.Forms.frmSubscriptionApprovals();

                // Opens the approvals form without blocking, so it stays open beside this form.
                approvalForm.Show();

                // 🔹 3. Instruction Message
                MessageBox.Show(
                    "Screenshot selected ✅\n" +
                    "कृपया Website पर Upload करें.\n" +
                    "Admin Verify करके Approval देगा.",
                    "Upload Screenshot",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Role checks compare the exact strings "SuperAdmin" and "Admin", so case matters.
        /// </summary>
        private void ApplyCashRestriction()
        {
            bool isSuperAdmin = (AppSession.UserRole == "SuperAdmin");
            bool isAdmin = (AppSession.UserRole == "Admin");

            // CASH सिर्फ SuperAdmin (Office) – Admin को नहीं
            if (!isSuperAdmin)
            {
                // Every role other than SuperAdmin has Cash disabled and unchecked.
                rdoCash.Enabled = false;
                rdoCash.Checked = false;
                // The handler unchecks Cash again and explains why, should a click reach it.
                rdoCash.Click += (s, e) =>
                {
                    rdoCash.Checked = false;
                    MessageBox.Show(
                        "Cash payment केवल Office द्वारा स्वीकार किया जाता है.\n" +
                        "कृपया UPI/Online भुगतान करें या एडमिन से संपर्क करें.",
                        "Cash Disabled",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                };
            }
            else
            {
                // SuperAdmin keeps Cash enabled.
                rdoCash.Enabled = true;
            }

            // UPI / NetBanking सभी के लिए खुले
            rdoUPI.Enabled = true;
            // UPI, NetBanking and both UPI sub-options stay enabled for every role.
            rdoNetBanking.Enabled = true;
            rdoUpiIntent.Enabled = true;
            rdoUpiQR.Enabled = true;

            // Mark Paid सिर्फ SuperAdmin/Office के लिए
            btnMarkPaid.Enabled = isSuperAdmin;

            // ADMIN mode में activate सिर्फ approved होने पर
            if (isAdmin)
            {
                // An Admin can activate only when the approval flag read in Load equals 1.
                btnActivate.Enabled = (AppSession.PaymentApproved == 1);
                btnActivate.Text = AppSession.PaymentApproved == 1
                    ? "Activate Subscription"
                    : "Waiting Approval";
                btnActivate.BackColor = AppSession.PaymentApproved == 1
                    ? System.Drawing.Color.Green
                    : System.Drawing.Color.Gray;
            }
            else
            {
                // Every role other than Admin, SuperAdmin included, gets Activate disabled with
                // the owner-mode text.
                btnActivate.Enabled = false;
                btnActivate.Text = "Owner Mode - Approve Only";
                btnActivate.BackColor = System.Drawing.Color.DarkGray;
            }
        }
    }
}
