/*
 * Shows fee payment records in a filterable grid, with a running total and an Excel export. On
 * load it prepares the database, applies guest-session handling, fills the filter lists, clears
 * every filter, then queries and styles the grid. The query result is kept in fullData. The search
 * box narrows that result through a DataView without querying again, while Refresh and Clear rerun
 * the query with the current filter controls. CalculateTotal sums whatever rows the grid currently
 * shows, and export writes that same visible set.
 */
using EldaNix;
using EldaNix.Helpers;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static EldaNix.AppMasterHelper;
using static EldaNix.AppMasterHelper.Fee;

namespace ObneTo.Forms
{
    public partial class frmFeeReports : Form
    {
        # region ---------- Variables for global use  ----------

        /// <summary>
        /// Holds the last query result, which search, total and export all read. It starts as an
        /// empty table, so typing a search before any load takes the no-rows path instead of
        /// building a filter.
        /// </summary>
        private DataTable fullData = new DataTable();

        #endregion

        public frmFeeReports()
        {
            InitializeComponent();

        }

        private void frmFeeReports_Load(object sender, EventArgs e)
        {
            try
            {
                // The database is initialized before the table check so that EnsureTable has
                // something to work against.
                EldaNix.AppMasterHelper.Database.Initialize();

                // ✅ Ensure AppMaster table exists
                EldaNix.AppMasterHelper.Database.EnsureTable();



                // ---------- GUEST MODE PROTECTION ----------

                if (EldaNix.AppSession.IsGuest)
                {
                    // Only in a guest session is the form passed to the lock and watermark
                    // helpers, and this happens before any data is loaded.
                    EldaNix.FormLock.Lock(this);
                    EldaNix.WatermarkHelper.Apply(this);
                }


                // ---------- INITIAL LOADS ----------

                LoadFilters();
                // LoadFeeHeads selects the first head, so the reset just below is what leaves the
                // fee head blank when the form opens.
                LoadFeeHeads();

                // With no item selected, each DropDownList combo reports empty Text, and that is
                // what LoadData passes to the query.
                cmbClass.SelectedIndex = -1;
                cmbFeeHead.SelectedIndex = -1;
                cmbPaymentMode.SelectedIndex = -1;

                chkDateFilter.Checked = false;

                // The query runs before styling because the grid's columns only exist once a
                // DataSource is bound.
                LoadData();
                SetupGridStyle();

                

            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error loading Fee Reports Form:\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        private void LoadFilters()
        {
            try
            {
                // -------- CLASS --------

                cmbClass.Items.Clear();

                // The class list is filled by the shared helper, while payment modes below are a
                // fixed list kept in this form.
                UIHelper.FillClassCombo(cmbClass, "Select / Enter Class");


                // -------- PAYMENT MODE --------

                cmbPaymentMode.Items.Clear();

                cmbPaymentMode.Items.AddRange(new string[]
                {
                    "Cash",
                    "UPI",
                    "Card",
                    "Cheque",
                    "Bank Transfer"
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "⚠ Error loading filters:\n" + ex.Message
                );
            }
        }


        private void LoadFeeHeads()
        {
            try
            {
                // Ensure runs before GetList so the fee head list is read only after that step
                // completes.
                AppMasterHelper.FeeHead.Ensure();

                var heads = AppMasterHelper.FeeHead.GetList();

                cmbFeeHead.Items.Clear();
                cmbFeeHead.Items.AddRange(heads.ToArray());

                // The first head is preselected only when at least one head came back; an empty
                // list leaves the combo with no selection.
                if (cmbFeeHead.Items.Count > 0)
                {
                    cmbFeeHead.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "⚠ Error loading Fee Heads:\n" + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }



        // ---------- Load Data Here ---------

        private void LoadData()
        {
            try
            {
                // The date bounds are passed as null unless the checkbox is ticked, so the picker
                // values are ignored while the date filter is off.
                fullData = EldaNix.AppMasterHelper.Fee.GetFeeReportData(
                    cmbClass.Text,
                    cmbFeeHead.Text,
                    cmbPaymentMode.Text,
                    chkDateFilter.Checked ? (DateTime?)dtpFrom.Value : null,
                    chkDateFilter.Checked ? (DateTime?)dtpTo.Value : null
                );

                // Binding the full table replaces any search view, so after a reload the grid
                // shows every queried row even if search text remains.
                dgvReports.DataSource = fullData;

                CalculateTotal();
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error loading Fee data:\n" + ex.Message);
            }
        }



        // ---------- Set Grid Style  ---------

        private void SetupGridStyle()
        {
            try
            {
                // Nothing is styled when no columns are bound, for example when the load threw
                // before binding.
                if (dgvReports.Columns.Count == 0)
                    return;

                // ---------- ✅ BORDER + STABLE HEADER ---------

                dgvReports.EnableHeadersVisualStyles = false;
                dgvReports.BackgroundColor = System.Drawing.Color.White;
                dgvReports.BorderStyle = BorderStyle.FixedSingle;

                // ---------- HEADER ----------

                dgvReports.ColumnHeadersDefaultCellStyle.Font =
                    new System.Drawing.Font(
                        "Segoe UI",
                        9F,
                        FontStyle.Bold
                    );

                // ✅ Baby Blue Header
                dgvReports.ColumnHeadersDefaultCellStyle.BackColor =
                    System.Drawing.Color.LightSteelBlue;

                dgvReports.ColumnHeadersDefaultCellStyle.ForeColor =
                    System.Drawing.Color.Black;

                dgvReports.ColumnHeadersDefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                // This overrides the designer's header height of 32.
                dgvReports.ColumnHeadersHeight = 30;


                // ---------- ROW STYLE ----------

                dgvReports.DefaultCellStyle.Font =
                    new System.Drawing.Font(
                        "Segoe UI",
                        9F,
                        FontStyle.Regular
                    );

                dgvReports.DefaultCellStyle.BackColor =
                    System.Drawing.Color.White;

                // Selection Highlight
                dgvReports.DefaultCellStyle.SelectionBackColor =
                    System.Drawing.Color.LightGoldenrodYellow;
                dgvReports.DefaultCellStyle.SelectionForeColor =
                    System.Drawing.Color.Black;


                dgvReports.RowTemplate.Height = 22;

                // Alternate Row Color
                dgvReports.AlternatingRowsDefaultCellStyle.BackColor =
                    System.Drawing.Color.FromArgb(245, 248, 255);


                // ---------- GRID BEHAVIOUR ----------
                dgvReports.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.None;

                // Setting AutoSizeColumnsMode to None above replaces the designer's Fill mode,
                // which is what lets the fixed widths in the blocks below take effect.
                dgvReports.AllowUserToResizeRows = false;
                dgvReports.RowHeadersVisible = false;

                // ---------- COLUMN SETTINGS (MEDIUM WIDTH) ----------

                if (dgvReports.Columns.Contains("ReceiptNo"))
                {
                    // Each column is adjusted only if the query returned it, so a missing column
                    // is skipped instead of throwing.
                    dgvReports.Columns["ReceiptNo"].HeaderText = "Receipt No";
                    dgvReports.Columns["ReceiptNo"].Width = 137;
                }

                if (dgvReports.Columns.Contains("StudentId"))
                {
                    dgvReports.Columns["StudentId"].HeaderText = "Student ID";
                    dgvReports.Columns["StudentId"].Width = 90;
                }

                if (dgvReports.Columns.Contains("StudentName"))
                {
                    dgvReports.Columns["StudentName"].HeaderText = "Student Name";
                    dgvReports.Columns["StudentName"].Width = 170;
                }

                if (dgvReports.Columns.Contains("Class"))
                {
                    dgvReports.Columns["Class"].HeaderText = "Class";
                    dgvReports.Columns["Class"].Width = 70;
                }

                if (dgvReports.Columns.Contains("FeeHead"))
                {
                    dgvReports.Columns["FeeHead"].HeaderText = "Fee Head";
                    dgvReports.Columns["FeeHead"].Width = 110;
                }

                if (dgvReports.Columns.Contains("AmountPaid"))
                {
                    dgvReports.Columns["AmountPaid"].HeaderText = "Amount \nPaid (₹)";
                    dgvReports.Columns["AmountPaid"].Width = 120;

                    dgvReports.Columns["AmountPaid"]
                        .DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleRight;

                    // N2 shows the amount with two decimals, for example 1500 displays as 1,500.00
                    // under a culture that groups with commas.
                    dgvReports.Columns["AmountPaid"]
                        .DefaultCellStyle.Format = "N2";
                }

                if (dgvReports.Columns.Contains("PaymentMode"))
                {
                    dgvReports.Columns["PaymentMode"].HeaderText = "Payment Mode";
                    dgvReports.Columns["PaymentMode"].Width = 100;
                }

                if (dgvReports.Columns.Contains("PaymentDate"))
                {
                    dgvReports.Columns["PaymentDate"].HeaderText = "Payment \nDate";
                    dgvReports.Columns["PaymentDate"].Width = 100;
                }

                if (dgvReports.Columns.Contains("Remarks"))
                {
                    dgvReports.Columns["Remarks"].HeaderText = "Remarks / Comments";
                    dgvReports.Columns["Remarks"].Width = 170;
                }

                // ---------- HEADER WRAP ----------
                dgvReports.ColumnHeadersDefaultCellStyle.WrapMode =
                    DataGridViewTriState.False;

            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error applying grid style:\n" + ex.Message);
            }
        }

        //================ SEARCH OPTION ================

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // With nothing loaded there is nothing to filter, so the table is rebound and the
                // total is left as it is.
                if (fullData == null || fullData.Rows.Count == 0)
                {
                    dgvReports.DataSource = fullData;
                    return;
                }

                // Single quotes are doubled so the text stays a valid literal inside the RowFilter
                // expression, for example O'Neil becomes O''Neil.
                string search = txtSearch.Text
                        .Trim()
                        .Replace("'", "''");

                // An empty or whitespace-only search restores the full result and recomputes the
                // total from it.
                if (string.IsNullOrEmpty(search))
                {
                    dgvReports.DataSource = fullData;
                    CalculateTotal();
                    return;
                }

                DataView dv = new DataView(fullData);

                // Each listed column is matched as a substring, and a row stays if any one of them
                // matches. If a column is absent from the result, the expression throws and the
                // catch below leaves the grid unchanged.
                dv.RowFilter =
                    $"([StudentName] LIKE '%{search}%' OR " +
                    $"[StudentId] LIKE '%{search}%' OR " +
                    $"[FeeHead] LIKE '%{search}%' OR " +
                    $"[ReceiptNo] LIKE '%{search}%' OR " +
                    $"[Class] LIKE '%{search}%')";

                // Binding the view instead of the table is what lets CalculateTotal and export
                // pick up only the matching rows.
                dgvReports.DataSource = dv;

                CalculateTotal();
            }
            catch
            {
                // ignore invalid search filter
            }
        }

        // ---------- Calculate Total Here ---------

        private void CalculateTotal()
        {
            decimal total = 0;

            // The loop walks the grid's rows, not fullData, so the total follows the active search
            // filter.
            foreach (DataGridViewRow row in dgvReports.Rows)
            {
                // Null cells and values that fail to parse are skipped. A database null turns into
                // empty text and fails TryParse, so amounts of 1500, null and 250.50 total
                // 1,750.50.
                if (row.Cells["AmountPaid"].Value != null &&
                    decimal.TryParse(
                        row.Cells["AmountPaid"].Value.ToString(),
                        out decimal amt))
                {
                    total += amt;
                }
            }

            lblTotal.Text =
                $"Total Amount: ₹{total:N2}";
        }

       

        // ---------- BUTTON EVENTS  ---------

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();

        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing the search text raises TextChanged and rebinds fullData first. LoadData
            // then replaces it with a fresh query that uses the emptied filters.
            cmbClass.SelectedIndex = -1;
            cmbFeeHead.SelectedIndex = -1;
            cmbPaymentMode.SelectedIndex = -1;

            chkDateFilter.Checked = false;

            txtSearch.Clear();

            LoadData();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer disables the new-row placeholder, so a count of zero means no data
                // rows are shown.
                if (dgvReports.Rows.Count == 0)
                {
                    MessageBox.Show("No data to export!");
                    return;
                }

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Excel Files|*.xlsx";
                sfd.FileName = "FeeReports.xlsx";

                // The using block disposes the dialog whether or not the user confirms the save.
                using (sfd)
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        using (var wb = new ClosedXML.Excel.XLWorkbook())
                        {
                            // If a search view is bound, only its filtered rows are copied into a
                            // new table; otherwise the whole query result is exported.
                            var dt = (dgvReports.DataSource as DataView)?.ToTable()
                                     ?? fullData;

                            // The table's column names become the sheet's header row, and the
                            // sheet is named Fee Reports.
                            wb.Worksheets.Add(dt, "Fee Reports");
                            wb.SaveAs(sfd.FileName);

                            MessageBox.Show("✅ Exported successfully!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Export failed:\n" + ex.Message);
            }
        }

      

        private void chkDateFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Both pickers follow the checkbox, so dates can be edited only while the date filter
            // is on.
            dtpFrom.Enabled = chkDateFilter.Checked;
            dtpTo.Enabled = chkDateFilter.Checked;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
