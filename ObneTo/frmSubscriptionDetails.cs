/*
 * Shows the subscription record for the current machine in one label when the form loads, with a
 * Close button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo
{
    public partial class frmSubscriptionDetails : Form
    {
        public frmSubscriptionDetails()
        {
            InitializeComponent();
        }

        private void frmSubscriptionDetails_Load(object sender, EventArgs e)
        {
            try
            {
                // Several rows may share a MachineId; ordering by SubscriptionId descending with
                // LIMIT 1 picks the one added last.
                DataTable dt = AppMasterHelper.Database.GetDataTable(
                    @"SELECT SchoolName, UserName, MachineId, StartDate, ExpiryDate, IsActive
                      FROM SubscriptionInfo
                      WHERE MachineId = @m
                      ORDER BY SubscriptionId DESC
                      LIMIT 1;",
                    ("@m", AppSession.MachineId));

                if (dt.Rows.Count == 0)
                {
                    lblInfo.Text = "⚠ No subscription found for this machine.";
                    return;
                }

                DataRow r = dt.Rows[0];
                // Days left come from AppSession rather than the row's ExpiryDate; int.MaxValue
                // stands for a lifetime subscription and prints as Lifetime.
                int days = AppSession.DaysToExpire;

                // IsActive is converted to an integer, so only the value 1 prints Yes.
                lblInfo.Text =
                    "🏫 School: " + r["SchoolName"] + "\n" +
                    "👤 User: " + r["UserName"] + "\n" +
                    "💻 Machine ID: " + r["MachineId"] + "\n" +
                    "📅 Start: " + r["StartDate"] + "\n" +
                    "⏳ Expiry: " + r["ExpiryDate"] + "\n" +
                    "✅ Active: " + (Convert.ToInt32(r["IsActive"]) == 1 ? "Yes" : "No") + "\n" +
                    "📆 Days Left: " + (days == int.MaxValue ? "Lifetime" : days.ToString());
            }
            catch (Exception ex)
            {
                // On a failed query or conversion the label keeps its empty designer text, and
                // only this message explains why.
                MessageBox.Show("❌ Could not load subscription details:\n" + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
