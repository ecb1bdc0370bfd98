/*
 * Lets the user add, edit, soft-delete and search rows in Vehicle_Master. The editVehicleId field
 * carries the mode: clicking a grid row loads it into the text boxes and stores its id, a save
 * then updates that row, and ClearForm sets the id back to 0 so the next save inserts. Each save
 * or delete is followed by ClearForm and a grid reload, and the search box reruns LoadVehicles on
 * every change.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public class frmVehicleEntry : Form
    {
        /// <summary>
        /// 0 means no row is selected and Save inserts; a positive value is the VehicleId loaded by
        /// dgvVehicle_CellClick, used by Save for the update and by Delete.
        /// </summary>
        int editVehicleId = 0;

        private System.ComponentModel.IContainer components;
        private DataGridView dgvVehicle;
        private TextBox txtVehicleNo;
        private TextBox txtVehicleType;
        private TextBox txtCapacity;
        private TextBox txtDriverName;
        private TextBox txtDriverMobile;
        private TextBox txtSearch;
        private Button btnSave;
        private Button btnDelete;
        private Panel panel1;
        private Label label1;

        public frmVehicleEntry()
        {
            // Must run first because SetupGrid and LoadVehicles use the controls it creates.
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadVehicles();
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            dgvVehicle.CellClick += new DataGridViewCellEventHandler(
                dgvVehicle_CellClick);
        }

        private SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(
                "Data Source=" +
                AppMasterHelper.Database.Path +
                ";Version=3;");
        }

        void LoadVehicles(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Rows with IsDeleted 1 are hidden, and a null IsDeleted counts as 0. The search
                // covers only vehicle number and driver name.
                string q = @"
SELECT VehicleId, VehicleNo, VehicleType, Capacity,
       DriverName, DriverMobile
FROM Vehicle_Master
WHERE IFNULL(IsDeleted,0)=0
AND (VehicleNo LIKE @s OR DriverName LIKE @s)
ORDER BY VehicleNo";

                using (SQLiteDataAdapter da =
                    new SQLiteDataAdapter(q, con))
                {
                    // "%" + search + "%" matches the text anywhere; an empty search gives "%%",
                    // which matches any row whose VehicleNo or DriverName is non-null.
                    da.SelectCommand.Parameters.AddWithValue(
                        "@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    dgvVehicle.DataSource = dt;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Whitespace-only input fails this check just as empty input does.
            if (string.IsNullOrWhiteSpace(txtVehicleNo.Text))
            {
                MessageBox.Show("Vehicle Number required");
                return;
            }

            int capacity;
            // Capacity must parse as a whole number after trimming: "40" passes, while "", "4.5"
            // or "forty" stop the save with a message.
            if (!int.TryParse(txtCapacity.Text.Trim(), out capacity))
            {
                MessageBox.Show("Capacity must be a number");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string q;

                // editVehicleId chooses insert or update; new rows get IsActive 1, IsDeleted 0 and
                // the current date as CreatedOn.
                if (editVehicleId == 0)
                {
                    q = @"
INSERT INTO Vehicle_Master
(VehicleNo,VehicleType,Capacity,DriverName,DriverMobile,
 IsActive,IsDeleted,CreatedOn)
VALUES
(@no,@type,@cap,@dname,@dmob,1,0,@dt)
";
                }
                else
                {
                    q = @"
UPDATE Vehicle_Master SET
VehicleNo=@no,
VehicleType=@type,
Capacity=@cap,
DriverName=@dname,
DriverMobile=@dmob
WHERE VehicleId=@id
";
                }

                using (SQLiteCommand cmd =
                    new SQLiteCommand(q, con))
                {
                    cmd.Parameters.AddWithValue(
                        "@no", txtVehicleNo.Text.Trim());
                    cmd.Parameters.AddWithValue(
                        "@type", txtVehicleType.Text.Trim());
                    cmd.Parameters.AddWithValue(
                        "@cap",
                        capacity);
                    cmd.Parameters.AddWithValue(
                        "@dname", txtDriverName.Text.Trim());
                    cmd.Parameters.AddWithValue(
                        "@dmob", txtDriverMobile.Text.Trim());
                    // Local date as yyyy-MM-dd text; only the INSERT statement refers to @dt.
                    cmd.Parameters.AddWithValue(
                        "@dt",
                        DateTime.Now.ToString("yyyy-MM-dd"));

                    // Bound only on the update path, the only statement that uses @id.
                    if (editVehicleId > 0)
                        cmd.Parameters.AddWithValue(
                            "@id", editVehicleId);

                    cmd.ExecuteNonQuery();

                    // The message reads editVehicleId before ClearForm resets it; calling
                    // ClearForm first would make every save report "Saved".
                    MessageBox.Show(
                        editVehicleId == 0 ?
                        "Vehicle Saved Successfully ✔" :
                        "Vehicle Updated Successfully ✔");

                    ClearForm();
                    // Reloads with an empty filter, so the grid lists all non-deleted vehicles
                    // whatever text is left in the search box.
                    LoadVehicles();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens until a grid row has been clicked.
            if (editVehicleId == 0)
                return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Soft delete: the row stays in the table with IsDeleted 1, and the filter in
                // LoadVehicles hides it from then on.
                using (SQLiteCommand cmd =
                    new SQLiteCommand(
                      "UPDATE Vehicle_Master SET IsDeleted=1 WHERE VehicleId=@id",
                      con))
                {
                    cmd.Parameters.AddWithValue(
                        "@id", editVehicleId);

                    cmd.ExecuteNonQuery();

                    MessageBox.Show("Vehicle Deleted ✔");

                    ClearForm();
                    LoadVehicles();
                }
            }
        }

        private void txtSearch_TextChanged(
            object sender,
            EventArgs e)
        {
            LoadVehicles(
                txtSearch.Text.Trim());
        }

        private void dgvVehicle_CellClick(
            object sender,
            DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which has no data row to load.
            if (e.RowIndex < 0)
                return;

            DataGridViewRow r =
                dgvVehicle.Rows[e.RowIndex];

            // Cells are looked up by the column Names set in SetupGrid, so renaming a column there
            // breaks these lookups. A DBNull cell value becomes an empty string through ToString.
            editVehicleId =
                Convert.ToInt32(
                 r.Cells["VehicleId"].Value);

            txtVehicleNo.Text =
                r.Cells["VehicleNo"].Value.ToString();
            txtVehicleType.Text =
                r.Cells["VehicleType"].Value.ToString();
            txtCapacity.Text =
                r.Cells["Capacity"].Value.ToString();
            txtDriverName.Text =
                r.Cells["DriverName"].Value.ToString();
            txtDriverMobile.Text =
                r.Cells["DriverMobile"].Value.ToString();
        }

        /// <summary>
        /// Defines six read-only columns, including VehicleId, whose cell value the click handler
        /// reads to set editVehicleId.
        /// </summary>
        void SetupGrid()
        {
            dgvVehicle.Columns.Clear();
            dgvVehicle.ReadOnly = true;
            dgvVehicle.AllowUserToAddRows = false;
            dgvVehicle.AllowUserToDeleteRows = false;
            dgvVehicle.RowHeadersVisible = false;
            dgvVehicle.SelectionMode =
                DataGridViewSelectionMode.FullRowSelect;
            dgvVehicle.AutoGenerateColumns = false;

            dgvVehicle.ColumnHeadersDefaultCellStyle.BackColor =
                System.Drawing.Color.Gainsboro;
            dgvVehicle.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9.0f,
                System.Drawing.FontStyle.Bold);

            dgvVehicle.Columns.Add(Col("VehicleId", "ID", "VehicleId", 50));
            dgvVehicle.Columns.Add(Col("VehicleNo", "Vehicle No", "VehicleNo", 160));
            dgvVehicle.Columns.Add(Col("VehicleType", "Type", "VehicleType", 160));
            dgvVehicle.Columns.Add(Col("Capacity", "Capacity", "Capacity", 100));
            dgvVehicle.Columns.Add(Col("DriverName", "Driver Name", "DriverName", 258));
            dgvVehicle.Columns.Add(Col("DriverMobile", "Driver Mobile", "DriverMobile", 150));
        }

        /// <summary>
        /// name is the key used by Cells[...] in the click handler; dp binds the column to the
        /// DataTable column of that name.
        /// </summary>
        DataGridViewTextBoxColumn Col(
            string name,
            string header,
            string dp,
            int width)
        {
            DataGridViewTextBoxColumn c =
                new DataGridViewTextBoxColumn();

            c.Name = name;
            c.HeaderText = header;
            c.DataPropertyName = dp;
            c.Width = width;
            c.ReadOnly = true;

            return c;
        }

        /// <summary>
        /// Returns to insert mode and empties the edit boxes; the search box and grid are left as
        /// they are.
        /// </summary>
        void ClearForm()
        {
            editVehicleId = 0;

            txtVehicleNo.Clear();
            txtVehicleType.Clear();
            txtCapacity.Clear();
            txtDriverName.Clear();
            txtDriverMobile.Clear();
        }

        /// <summary>
        /// Frees the components container only when disposing is true, then lets the base form
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvVehicle = new DataGridView();
            txtVehicleNo = new TextBox();
            txtVehicleType = new TextBox();
            txtCapacity = new TextBox();
            txtDriverName = new TextBox();
            txtDriverMobile = new TextBox();
            txtSearch = new TextBox();
            btnSave = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvVehicle).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();

            dgvVehicle.Location = new System.Drawing.Point(15, 120);
            dgvVehicle.Name = "dgvVehicle";
            dgvVehicle.Size = new System.Drawing.Size(880, 420);
            dgvVehicle.TabIndex = 9;

            txtVehicleNo.Location = new System.Drawing.Point(15, 85);
            txtVehicleNo.Name = "txtVehicleNo";
            txtVehicleNo.PlaceholderText = "Vehicle No";
            txtVehicleNo.Size = new System.Drawing.Size(120, 23);
            txtVehicleNo.TabIndex = 2;

            txtVehicleType.Location = new System.Drawing.Point(145, 85);
            txtVehicleType.Name = "txtVehicleType";
            txtVehicleType.PlaceholderText = "Vehicle Type";
            txtVehicleType.Size = new System.Drawing.Size(120, 23);
            txtVehicleType.TabIndex = 3;

            txtCapacity.Location = new System.Drawing.Point(275, 85);
            txtCapacity.Name = "txtCapacity";
            txtCapacity.PlaceholderText = "Capacity";
            txtCapacity.Size = new System.Drawing.Size(80, 23);
            txtCapacity.TabIndex = 4;

            txtDriverName.Location = new System.Drawing.Point(365, 85);
            txtDriverName.Name = "txtDriverName";
            txtDriverName.PlaceholderText = "Driver Name";
            txtDriverName.Size = new System.Drawing.Size(160, 23);
            txtDriverName.TabIndex = 5;

            txtDriverMobile.Location = new System.Drawing.Point(535, 85);
            txtDriverMobile.Name = "txtDriverMobile";
            txtDriverMobile.PlaceholderText = "Driver Mobile";
            txtDriverMobile.Size = new System.Drawing.Size(120, 23);
            txtDriverMobile.TabIndex = 6;

            txtSearch.Location = new System.Drawing.Point(275, 48);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Vehicle / Driver...";
            txtSearch.Size = new System.Drawing.Size(351, 23);
            txtSearch.TabIndex = 1;

            btnSave.BackColor = System.Drawing.SystemColors.Window;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9.75f,
                System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(675, 83);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(100, 28);
            btnSave.TabIndex = 7;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);

            btnDelete.BackColor = System.Drawing.SystemColors.Window;
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9.75f,
                System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(795, 81);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(100, 28);
            btnDelete.TabIndex = 8;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += new EventHandler(btnDelete_Click);

            panel1.BackColor = System.Drawing.Color.PaleGoldenrod;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(txtVehicleNo);
            panel1.Controls.Add(txtVehicleType);
            panel1.Controls.Add(txtCapacity);
            panel1.Controls.Add(txtDriverName);
            panel1.Controls.Add(txtDriverMobile);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvVehicle);
            panel1.Location = new System.Drawing.Point(87, 24);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(908, 548);
            panel1.TabIndex = 0;

            label1.Dock = DockStyle.Top;
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75f,
                System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(908, 45);
            label1.TabIndex = 0;
            label1.Text = "🚌 Transport - Vehicle Entry";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            ClientSize = new System.Drawing.Size(1026, 630);
            Controls.Add(panel1);
            Name = "frmVehicleEntry";
            Text = "Transport - Vehicle Entry";
            ((System.ComponentModel.ISupportInitialize)dgvVehicle).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
