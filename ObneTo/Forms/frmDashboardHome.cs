/*
 * Builds a borderless home dashboard whose content depends on the session role. On Load, admins
 * get four coloured stat cards and a notice panel, each value filled by its own SQLite query on a
 * fresh connection. Other users get only the latest notice. Both paths use GetLatestNotice, and
 * visibility toggles leave one layout showing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo.Forms
{
    public class frmDashboardHome : Form
    {
        /// <summary>
        /// Never assigned here, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel pnlAdmin;
        private Panel pnlNotice;
        private Panel pnlStaffNotice;
        private Panel card1;
        private Panel card2;
        private Panel card3;
        private Panel card4;
        private Label lblTotalStudents;
        private Label lblTotalStaff;
        private Label lblTotalFees;
        private Label lblTodayAdmissions;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblAdminNotice;
        private Label lblNoticeTitle;
        private Label lblStaffNotice;
        private Label lblStaffNoticeTitle;

        public frmDashboardHome()
        {
            InitializeComponent();
        }

        private void frmDashboardHome_Load(object sender, EventArgs e)
        {
            // Show staff notice panel for non-admin users, admin panel for admins
            if (AppSession.IsAdmin)
                LoadAdminDashboard();
            else
                LoadStaffNoticeBoard();
        }

        private void LoadAdminDashboard()
        {
            pnlAdmin.Visible = true;
            pnlNotice.Visible = true;
            pnlStaffNotice.Visible = false;

            lblTotalStudents.Text = Count("Students").ToString();
            lblTotalStaff.Text = Count("Staff").ToString();
            lblTodayAdmissions.Text = CountTodayAdmissions().ToString();
            // The comma between zeros turns on culture grouping and ".00" fixes two decimals, so
            // under en-US 12345.5 shows as ₹12,345.50.
            lblTotalFees.Text = GetTotalFees().ToString("₹0,00.00");
            lblAdminNotice.Text = GetLatestNotice();
        }

        private void LoadStaffNoticeBoard()
        {
            pnlAdmin.Visible = false;
            pnlNotice.Visible = false;
            pnlStaffNotice.Visible = true;
            lblStaffNotice.Text = GetLatestNotice();
        }

        /// <summary>
        /// The table name is spliced into the SQL text. Any failure, such as a missing table,
        /// yields 0 instead of throwing.
        /// </summary>
        private int Count(string table)
        {
            try
            {
                using var con = DatabaseHelper.GetConnection();
                con.Open();
                using var cmd = new SQLiteCommand($"SELECT COUNT(*) FROM {table}", con);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch { return 0; }
        }

        /// <summary>
        /// Date('now') is SQLite's current UTC date. Errors here are not caught and propagate out
        /// of the Load handler.
        /// </summary>
        private int CountTodayAdmissions()
        {
            using var con = DatabaseHelper.GetConnection();
            con.Open();
            using var cmd = new SQLiteCommand("SELECT COUNT(*) FROM Students WHERE Date(AdmissionDate)=Date('now')", con);
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        private decimal GetTotalFees()
        {
            using var con = DatabaseHelper.GetConnection();
            con.Open();
            using var cmd = new SQLiteCommand("SELECT SUM(AmountPaid) FROM FeeCollection", con);
            var r = cmd.ExecuteScalar();
            // SUM over zero rows gives NULL, read back as DBNull, so an empty table shows 0.
            return r == DBNull.Value ? 0 : Convert.ToDecimal(r);
        }

        private string GetLatestNotice()
        {
            try
            {
                using var con = DatabaseHelper.GetConnection();
                con.Open();
                using var cmd = new SQLiteCommand(
                    "SELECT NoticeText FROM NoticeBoard ORDER BY CreatedOn DESC LIMIT 1", con);
                var result = cmd.ExecuteScalar();
                // No row gives null and the fallback text. A NULL NoticeText arrives as DBNull,
                // whose ToString is empty.
                return result?.ToString() ?? "No notices found.";
            }
            catch
            {
                return "No notices found.";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The last-added docked control is laid out first, so pnlAdmin takes the top, pnlNotice
        /// sits below it and pnlStaffNotice fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            pnlAdmin = new Panel();
            card4 = new Panel();
            lblTodayAdmissions = new Label();
            label4 = new Label();
            card3 = new Panel();
            lblTotalFees = new Label();
            label3 = new Label();
            card2 = new Panel();
            lblTotalStaff = new Label();
            label2 = new Label();
            card1 = new Panel();
            lblTotalStudents = new Label();
            label1 = new Label();
            pnlNotice = new Panel();
            lblAdminNotice = new Label();
            lblNoticeTitle = new Label();
            pnlStaffNotice = new Panel();
            lblStaffNotice = new Label();
            lblStaffNoticeTitle = new Label();
            pnlAdmin.SuspendLayout();
            card4.SuspendLayout();
            card3.SuspendLayout();
            card2.SuspendLayout();
            card1.SuspendLayout();
            pnlNotice.SuspendLayout();
            pnlStaffNotice.SuspendLayout();
            SuspendLayout();
            //
            // pnlAdmin
            //
            pnlAdmin.BackColor = Color.WhiteSmoke;
            pnlAdmin.Controls.Add(card4);
            pnlAdmin.Controls.Add(card3);
            pnlAdmin.Controls.Add(card2);
            pnlAdmin.Controls.Add(card1);
            pnlAdmin.Dock = DockStyle.Top;
            pnlAdmin.Location = new Point(0, 0);
            pnlAdmin.Name = "pnlAdmin";
            pnlAdmin.Size = new Size(284, 130);
            pnlAdmin.TabIndex = 2;
            //
            // card4
            //
            card4.BackColor = Color.Firebrick;
            card4.Controls.Add(lblTodayAdmissions);
            card4.Controls.Add(label4);
            card4.Location = new Point(620, 20);
            card4.Name = "card4";
            card4.Size = new Size(180, 90);
            card4.TabIndex = 0;
            //
            // lblTodayAdmissions
            //
            lblTodayAdmissions.Dock = DockStyle.Fill;
            lblTodayAdmissions.Font = new Font("Segoe UI", 22f, FontStyle.Bold);
            lblTodayAdmissions.ForeColor = Color.White;
            lblTodayAdmissions.Location = new Point(0, 23);
            lblTodayAdmissions.Name = "lblTodayAdmissions";
            lblTodayAdmissions.Size = new Size(180, 67);
            lblTodayAdmissions.TabIndex = 0;
            lblTodayAdmissions.Text = "0";
            lblTodayAdmissions.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label4
            //
            label4.Dock = DockStyle.Top;
            label4.ForeColor = Color.White;
            label4.Location = new Point(0, 0);
            label4.Name = "label4";
            label4.Size = new Size(180, 23);
            label4.TabIndex = 1;
            label4.Text = "Today's Admission";
            label4.TextAlign = ContentAlignment.MiddleCenter;
            //
            // card3
            //
            card3.BackColor = Color.DarkBlue;
            card3.Controls.Add(lblTotalFees);
            card3.Controls.Add(label3);
            card3.Location = new Point(420, 20);
            card3.Name = "card3";
            card3.Size = new Size(180, 90);
            card3.TabIndex = 1;
            //
            // lblTotalFees
            //
            lblTotalFees.Dock = DockStyle.Fill;
            lblTotalFees.Font = new Font("Segoe UI", 20f, FontStyle.Bold);
            lblTotalFees.ForeColor = Color.White;
            lblTotalFees.Location = new Point(0, 23);
            lblTotalFees.Name = "lblTotalFees";
            lblTotalFees.Size = new Size(180, 67);
            lblTotalFees.TabIndex = 0;
            lblTotalFees.Text = "₹0.00";
            lblTotalFees.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label3
            //
            label3.Dock = DockStyle.Top;
            label3.ForeColor = Color.White;
            label3.Location = new Point(0, 0);
            label3.Name = "label3";
            label3.Size = new Size(180, 23);
            label3.TabIndex = 1;
            label3.Text = "Total Fees";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            //
            // card2
            //
            card2.BackColor = Color.DarkGreen;
            card2.Controls.Add(lblTotalStaff);
            card2.Controls.Add(label2);
            card2.Location = new Point(220, 20);
            card2.Name = "card2";
            card2.Size = new Size(180, 90);
            card2.TabIndex = 2;
            //
            // lblTotalStaff
            //
            lblTotalStaff.Dock = DockStyle.Fill;
            lblTotalStaff.Font = new Font("Segoe UI", 22f, FontStyle.Bold);
            lblTotalStaff.ForeColor = Color.White;
            lblTotalStaff.Location = new Point(0, 23);
            lblTotalStaff.Name = "lblTotalStaff";
            lblTotalStaff.Size = new Size(180, 67);
            lblTotalStaff.TabIndex = 0;
            lblTotalStaff.Text = "0";
            lblTotalStaff.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label2
            //
            label2.Dock = DockStyle.Top;
            label2.ForeColor = Color.White;
            label2.Location = new Point(0, 0);
            label2.Name = "label2";
            label2.Size = new Size(180, 23);
            label2.TabIndex = 1;
            label2.Text = "Total Staff";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            //
            // card1
            //
            card1.BackColor = Color.MidnightBlue;
            card1.Controls.Add(lblTotalStudents);
            card1.Controls.Add(label1);
            card1.Location = new Point(20, 20);
            card1.Name = "card1";
            card1.Size = new Size(180, 90);
            card1.TabIndex = 3;
            //
            // lblTotalStudents
            //
            lblTotalStudents.Dock = DockStyle.Fill;
            lblTotalStudents.Font = new Font("Segoe UI", 22f, FontStyle.Bold);
            lblTotalStudents.ForeColor = Color.White;
            lblTotalStudents.Location = new Point(0, 23);
            lblTotalStudents.Name = "lblTotalStudents";
            lblTotalStudents.Size = new Size(180, 67);
            lblTotalStudents.TabIndex = 0;
            lblTotalStudents.Text = "0";
            lblTotalStudents.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label1
            //
            label1.Dock = DockStyle.Top;
            label1.ForeColor = Color.White;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(180, 23);
            label1.TabIndex = 1;
            label1.Text = "Total Students";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // pnlNotice
            //
            pnlNotice.Controls.Add(lblAdminNotice);
            pnlNotice.Controls.Add(lblNoticeTitle);
            pnlNotice.Dock = DockStyle.Top;
            pnlNotice.Location = new Point(0, 130);
            pnlNotice.Name = "pnlNotice";
            pnlNotice.Padding = new Padding(20);
            pnlNotice.Size = new Size(284, 180);
            pnlNotice.TabIndex = 1;
            //
            // lblAdminNotice
            //
            lblAdminNotice.Dock = DockStyle.Fill;
            lblAdminNotice.Font = new Font("Segoe UI", 10f);
            lblAdminNotice.Location = new Point(20, 43);
            lblAdminNotice.Name = "lblAdminNotice";
            lblAdminNotice.Size = new Size(244, 117);
            lblAdminNotice.TabIndex = 0;
            lblAdminNotice.Text = "...";
            //
            // lblNoticeTitle
            //
            lblNoticeTitle.Dock = DockStyle.Top;
            lblNoticeTitle.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            lblNoticeTitle.Location = new Point(20, 20);
            lblNoticeTitle.Name = "lblNoticeTitle";
            lblNoticeTitle.Size = new Size(244, 23);
            lblNoticeTitle.TabIndex = 1;
            lblNoticeTitle.Text = "📝 Notice Board";
            //
            // pnlStaffNotice
            //
            pnlStaffNotice.Controls.Add(lblStaffNotice);
            pnlStaffNotice.Controls.Add(lblStaffNoticeTitle);
            pnlStaffNotice.Dock = DockStyle.Fill;
            pnlStaffNotice.Location = new Point(0, 310);
            pnlStaffNotice.Name = "pnlStaffNotice";
            pnlStaffNotice.Padding = new Padding(20);
            pnlStaffNotice.Size = new Size(284, 0);
            pnlStaffNotice.TabIndex = 0;
            //
            // lblStaffNotice
            //
            lblStaffNotice.Dock = DockStyle.Fill;
            lblStaffNotice.Font = new Font("Segoe UI", 11f);
            lblStaffNotice.Location = new Point(20, 43);
            lblStaffNotice.Name = "lblStaffNotice";
            lblStaffNotice.Size = new Size(244, 0);
            lblStaffNotice.TabIndex = 0;
            lblStaffNotice.Text = "...";
            //
            // lblStaffNoticeTitle
            //
            lblStaffNoticeTitle.Dock = DockStyle.Top;
            lblStaffNoticeTitle.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            lblStaffNoticeTitle.Location = new Point(20, 20);
            lblStaffNoticeTitle.Name = "lblStaffNoticeTitle";
            lblStaffNoticeTitle.Size = new Size(244, 23);
            lblStaffNoticeTitle.TabIndex = 1;
            lblStaffNoticeTitle.Text = "📌 Latest School Notice";
            //
            // frmDashboardHome
            //
            BackColor = Color.White;
            ClientSize = new Size(284, 261);
            Controls.Add(pnlStaffNotice);
            Controls.Add(pnlNotice);
            Controls.Add(pnlAdmin);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmDashboardHome";
            Load += new EventHandler(frmDashboardHome_Load);
            pnlAdmin.ResumeLayout(false);
            card4.ResumeLayout(false);
            card3.ResumeLayout(false);
            card2.ResumeLayout(false);
            card1.ResumeLayout(false);
            pnlNotice.ResumeLayout(false);
            pnlStaffNotice.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
