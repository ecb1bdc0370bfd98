/*
 * Lists income and expense entries dated within a chosen range in one grid and totals them. A
 * single query joins both tables with UNION ALL, leaves out rows marked deleted and sorts by date.
 * The constructor sets the range to the first of the current month through today and loads at
 * once, and the Show button reloads with the picked dates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public partial class frmAccountsReport : Form
    {
        public frmAccountsReport()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            dtpFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpTo.Value = DateTime.Today;
            LoadReport();
        }

        private void LoadReport()
        {
            // The first SELECT's aliases name the columns of the whole union, and the ORDER BY
            // sorts the combined rows; BETWEEN includes both end dates.
            string sql = @"
SELECT IncomeDate AS Date, 'Income' AS Type, IncomeHead AS Head, Description, Amount, PaymentMode AS Mode, ReferenceNo AS [Ref No]
FROM Income_Master
WHERE IFNULL(IsDeleted,0)=0 AND IncomeDate BETWEEN @f AND @t
UNION ALL
SELECT ExpenseDate, 'Expense', ExpenseHead, Description, Amount, PaymentMode, ReferenceNo
FROM Expense_Master
WHERE IFNULL(IsDeleted,0)=0 AND ExpenseDate BETWEEN @f AND @t
ORDER BY Date";

            DataTable dt = AppMasterHelper.Database.GetDataTable(sql,
                ("@f", dtpFrom.Value.ToString("yyyy-MM-dd")), ("@t", dtpTo.Value.ToString("yyyy-MM-dd")));

            dgvReport.DataSource = dt;

            decimal income = 0;
            decimal expense = 0;

            foreach (DataRow r in dt.Rows)
            {
                // Any row whose Type is not "Income" is counted as expense.
                if (r["Type"].ToString() == "Income")
                    income += Convert.ToDecimal(r["Amount"]);
                else
                    expense += Convert.ToDecimal(r["Amount"]);
            }

            lblIncome.Text = "Total Income : " + income.ToString("0.00");
            lblExpense.Text = "Total Expense : " + expense.ToString("0.00");
            // With income 500 and expense 120.5, this shows "Net : 379.50".
            lblNet.Text = "Net : " + (income - expense).ToString("0.00");
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            LoadReport();
        }
    }
}
