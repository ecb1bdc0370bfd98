/*
 * Maintains transport routes in Route_Master through a live search grid, a row of input boxes and
 * Save and Delete buttons, with its layout built in this class. editRouteId sets the mode: 0 makes
 * the next save insert a route, and a clicked row makes it update that route. Delete only sets
 * IsDeleted=1, and LoadRoutes hides such rows. Each database action opens its own connection, and
 * each save or delete ends with ClearForm and a reload.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public class frmRouteSetup : Form
    {
        /// <summary>
        /// Set by dgvRoute_CellClick and reset to 0 by ClearForm.
        /// </summary>
        int editRouteId = 0;

        private System.ComponentModel.IContainer components;
        private DataGridView dgvRoute;
        private TextBox txtRouteName;
        private TextBox txtStartPoint;
        private TextBox txtEndPoint;
        private TextBox txtDistance;
        private TextBox txtMonthlyFee;
        private CheckBox chkActive;
        private TextBox txtSearch;
        private Button btnSave;
        private Button btnDelete;
        private Panel panel1;
        private Label label1;

        public frmRouteSetup()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            // SetupGrid must run before LoadRoutes, because with AutoGenerateColumns off the grid
            // shows only columns it already has.
            SetupGrid();
            LoadRoutes();
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            dgvRoute.CellClick += new DataGridViewCellEventHandler(dgvRoute_CellClick);
        }

        private SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");
        }

        void LoadRoutes(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // IFNULL counts a NULL IsDeleted as not deleted and a NULL IsActive as active.
                string q = @"
SELECT RouteId, RouteName, StartPoint, EndPoint,
       Distance, MonthlyFee, IFNULL(IsActive,1) AS IsActive
FROM Route_Master
WHERE IFNULL(IsDeleted,0)=0
AND (RouteName LIKE @s OR StartPoint LIKE @s OR EndPoint LIKE @s)
ORDER BY RouteName";

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(q, con))
                {
                    // An empty search becomes "%%", which lists every route whose name, start or
                    // end is not NULL. A typed % or _ also acts as a wildcard.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    dgvRoute.DataSource = dt;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtRouteName.Text))
            {
                MessageBox.Show("⚠ Route Name required");
                return;
            }

            decimal distance, fee;
            // Both numbers are required, since an empty box fails TryParse just as text does.
            // Parsing follows the current culture.
            if (!decimal.TryParse(txtDistance.Text.Trim(), out distance) ||
                !decimal.TryParse(txtMonthlyFee.Text.Trim(), out fee))
            {
                MessageBox.Show("⚠ Distance and Monthly Fee must be numbers");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // The INSERT sets IsDeleted to 0 and stamps CreatedOn, while the UPDATE leaves
                // both unchanged.
                string q = editRouteId == 0 ? @"
INSERT INTO Route_Master
(RouteName,StartPoint,EndPoint,Distance,MonthlyFee,
 IsActive,IsDeleted,CreatedOn)
VALUES
(@name,@start,@end,@dist,@fee,@active,0,@dt)
" : @"
UPDATE Route_Master SET
RouteName=@name,
StartPoint=@start,
EndPoint=@end,
Distance=@dist,
MonthlyFee=@fee,
IsActive=@active
WHERE RouteId=@id
";

                using (SQLiteCommand cmd = new SQLiteCommand(q, con))
                {
                    cmd.Parameters.AddWithValue("@name", txtRouteName.Text.Trim());
                    cmd.Parameters.AddWithValue("@start", txtStartPoint.Text.Trim());
                    cmd.Parameters.AddWithValue("@end", txtEndPoint.Text.Trim());
                    cmd.Parameters.AddWithValue("@dist", distance);
                    cmd.Parameters.AddWithValue("@fee", fee);
                    cmd.Parameters.AddWithValue("@active", chkActive.Checked ? 1 : 0);
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    if (editRouteId > 0)
                        cmd.Parameters.AddWithValue("@id", editRouteId);

                    cmd.ExecuteNonQuery();
                }
            }

            // The message reads editRouteId before ClearForm sets it to 0, so this order decides
            // between "Saved" and "Updated".
            MessageBox.Show(editRouteId == 0 ? "✅ Route Saved Successfully!" : "✅ Route Updated Successfully!");
            ClearForm();
            LoadRoutes();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no row selected the button does nothing and shows nothing. Once a row is
            // selected there is no confirmation step.
            if (editRouteId == 0)
                return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                using (SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE Route_Master SET IsDeleted=1 WHERE RouteId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editRouteId);
                    cmd.ExecuteNonQuery();
                }
            }

            MessageBox.Show("✅ Route Deleted!");
            ClearForm();
            LoadRoutes();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadRoutes(txtSearch.Text.Trim());
        }

        private void dgvRoute_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            DataGridViewRow r = dgvRoute.Rows[e.RowIndex];

            // Cells are read by column Name, so these strings must match SetupGrid. A NULL arrives
            // as DBNull, whose ToString is an empty string.
            editRouteId = Convert.ToInt32(r.Cells["RouteId"].Value);
            txtRouteName.Text = r.Cells["RouteName"].Value.ToString();
            txtStartPoint.Text = r.Cells["StartPoint"].Value.ToString();
            txtEndPoint.Text = r.Cells["EndPoint"].Value.ToString();
            txtDistance.Text = r.Cells["Distance"].Value.ToString();
            txtMonthlyFee.Text = r.Cells["MonthlyFee"].Value.ToString();
            chkActive.Checked = Convert.ToInt32(r.Cells["IsActive"].Value) == 1;
        }

        void SetupGrid()
        {
            dgvRoute.Columns.Clear();
            dgvRoute.ReadOnly = true;
            dgvRoute.AllowUserToAddRows = false;
            dgvRoute.AllowUserToDeleteRows = false;
            dgvRoute.RowHeadersVisible = false;
            dgvRoute.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvRoute.AutoGenerateColumns = false;

            dgvRoute.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            dgvRoute.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Bold);

            // The Name and DataPropertyName of each column equal the query's aliases, and both the
            // binding and dgvRoute_CellClick depend on them.
            dgvRoute.Columns.Add(Col("RouteId", "ID", "RouteId", 50));
            dgvRoute.Columns.Add(Col("RouteName", "Route Name", "RouteName", 190));
            dgvRoute.Columns.Add(Col("StartPoint", "Start", "StartPoint", 170));
            dgvRoute.Columns.Add(Col("EndPoint", "End", "EndPoint", 170));
            dgvRoute.Columns.Add(Col("Distance", "Distance (KM)", "Distance", 110));
            dgvRoute.Columns.Add(Col("MonthlyFee", "Monthly Fee", "MonthlyFee", 110));
            dgvRoute.Columns.Add(Col("IsActive", "Active", "IsActive", 70));
        }

        DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
        {
            return new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = header,
                DataPropertyName = dp,
                Width = width,
                ReadOnly = true
            };
        }

        /// <summary>
        /// Returns the form to insert mode and checks chkActive again, as in InitializeComponent.
        /// The search box and the grid are left as they are.
        /// </summary>
        void ClearForm()
        {
            editRouteId = 0;

            txtRouteName.Clear();
            txtStartPoint.Clear();
            txtEndPoint.Clear();
            txtDistance.Clear();
            txtMonthlyFee.Clear();
            chkActive.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvRoute = new DataGridView();
            txtRouteName = new TextBox();
            txtStartPoint = new TextBox();
            txtEndPoint = new TextBox();
            txtDistance = new TextBox();
            txtMonthlyFee = new TextBox();
            chkActive = new CheckBox();
            txtSearch = new TextBox();
            btnSave = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvRoute).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();

            dgvRoute.Location = new System.Drawing.Point(15, 120);
            dgvRoute.Name = "dgvRoute";
            dgvRoute.Size = new System.Drawing.Size(880, 420);
            dgvRoute.TabIndex = 10;

            txtRouteName.Location = new System.Drawing.Point(15, 85);
            txtRouteName.Name = "txtRouteName";
            txtRouteName.PlaceholderText = "Route Name";
            txtRouteName.Size = new System.Drawing.Size(140, 23);
            txtRouteName.TabIndex = 2;

            txtStartPoint.Location = new System.Drawing.Point(165, 85);
            txtStartPoint.Name = "txtStartPoint";
            txtStartPoint.PlaceholderText = "Start Point";
            txtStartPoint.Size = new System.Drawing.Size(120, 23);
            txtStartPoint.TabIndex = 3;

            txtEndPoint.Location = new System.Drawing.Point(295, 85);
            txtEndPoint.Name = "txtEndPoint";
            txtEndPoint.PlaceholderText = "End Point";
            txtEndPoint.Size = new System.Drawing.Size(120, 23);
            txtEndPoint.TabIndex = 4;

            txtDistance.Location = new System.Drawing.Point(425, 85);
            txtDistance.Name = "txtDistance";
            txtDistance.PlaceholderText = "Distance KM";
            txtDistance.Size = new System.Drawing.Size(80, 23);
            txtDistance.TabIndex = 5;

            txtMonthlyFee.Location = new System.Drawing.Point(515, 85);
            txtMonthlyFee.Name = "txtMonthlyFee";
            txtMonthlyFee.PlaceholderText = "Monthly Fee";
            txtMonthlyFee.Size = new System.Drawing.Size(80, 23);
            txtMonthlyFee.TabIndex = 6;

            chkActive.Checked = true;
            chkActive.Location = new System.Drawing.Point(605, 85);
            chkActive.Name = "chkActive";
            chkActive.Size = new System.Drawing.Size(65, 23);
            chkActive.TabIndex = 7;
            chkActive.Text = "Active";

            txtSearch.Location = new System.Drawing.Point(275, 48);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Route / Start / End...";
            txtSearch.Size = new System.Drawing.Size(351, 23);
            txtSearch.TabIndex = 1;

            btnSave.BackColor = System.Drawing.SystemColors.Window;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(680, 83);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(100, 28);
            btnSave.TabIndex = 8;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);

            btnDelete.BackColor = System.Drawing.SystemColors.Window;
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(795, 83);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(100, 28);
            btnDelete.TabIndex = 9;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += new EventHandler(btnDelete_Click);

            panel1.BackColor = System.Drawing.Color.PaleGoldenrod;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(txtRouteName);
            panel1.Controls.Add(txtStartPoint);
            panel1.Controls.Add(txtEndPoint);
            panel1.Controls.Add(txtDistance);
            panel1.Controls.Add(txtMonthlyFee);
            panel1.Controls.Add(chkActive);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvRoute);
            panel1.Location = new System.Drawing.Point(87, 24);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(908, 548);
            panel1.TabIndex = 0;

            label1.Dock = DockStyle.Top;
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75f, System.Drawing.FontStyle.Bold);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(908, 45);
            label1.TabIndex = 0;
            label1.Text = "🚌 Transport - Route Setup";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            ClientSize = new System.Drawing.Size(1026, 630);
            Controls.Add(panel1);
            Name = "frmRouteSetup";
            Text = "Transport - Route Setup";
            ((System.ComponentModel.ISupportInitialize)dgvRoute).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
