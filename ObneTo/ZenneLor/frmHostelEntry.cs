using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    /// <summary>
    /// Screen for listing, adding, editing and soft-deleting rows of Hostel_Master. The same form
    /// serves both new and existing records, switched by editHostelId.
    /// </summary>
    public class frmHostelEntry : Form
    {
        private System.ComponentModel.IContainer components = null;

        DataGridView dgvHostels;
        TextBox txtHostelName, txtWardenName, txtTotalRooms, txtTotalBeds, txtAddress, txtSearch;
        ComboBox cmbHostelType;
        CheckBox chkActive;
        Button btnSave, btnDelete;
        Panel panel1;
        Label label1;

        /// <summary>
        /// 0 means a new record. A positive value is the HostelId of the row last clicked in the
        /// grid. It decides INSERT versus UPDATE and whether Delete does anything.
        /// </summary>
        int editHostelId = 0;

        public frmHostelEntry()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            // Must run before LoadHostels. With AutoGenerateColumns off, only the columns added
            // here are shown.
            SetupGrid();
            LoadHostels();

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvHostels.CellClick += dgvHostels_CellClick;
        }

        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;");
        }

        void LoadHostels(string search = "")
        {
            using (var con = GetConnection())
            {
                con.Open();
                // IFNULL makes a NULL IsActive read as 1 and a NULL IsDeleted read as 0. The cell
                // click handler relies on IsActive never being NULL. With an empty search the
                // pattern is "%%", which still skips rows whose three searched columns are all
                // NULL.
                string query = @"
SELECT HostelId, HostelName, HostelType, WardenName,
       TotalRooms, TotalBeds, Address, IFNULL(IsActive,1) AS IsActive
FROM Hostel_Master
WHERE IFNULL(IsDeleted,0)=0
AND (
    HostelName LIKE @s OR
    WardenName LIKE @s OR
    HostelType LIKE @s
)
ORDER BY HostelName";

                using (var da = new SQLiteDataAdapter(query, con))
                {
                    // Any % or _ typed into the search box acts as a LIKE wildcard.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgvHostels.DataSource = dt;
                }
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtHostelName.Text))
            {
                MessageBox.Show("⚠ Hostel Name required");
                return;
            }

            int rooms, beds;
            // Both values must parse as Int32 after trimming. Zero and negative numbers pass.
            if (!int.TryParse(txtTotalRooms.Text.Trim(), out rooms) ||
                !int.TryParse(txtTotalBeds.Text.Trim(), out beds))
            {
                MessageBox.Show("⚠ Rooms and Beds must be numbers");
                return;
            }

            using (var con = GetConnection())
            {
                con.Open();

                // CreatedOn and IsDeleted are set only on insert. An update leaves them as they
                // were.
                string query = editHostelId == 0 ? @"
INSERT INTO Hostel_Master
(HostelName,HostelType,WardenName,TotalRooms,TotalBeds,
 Address,IsActive,IsDeleted,CreatedOn)
VALUES
(@n,@t,@w,@r,@b,@a,@act,0,@dt)
" : @"
UPDATE Hostel_Master SET
HostelName=@n,
HostelType=@t,
WardenName=@w,
TotalRooms=@r,
TotalBeds=@b,
Address=@a,
IsActive=@act
WHERE HostelId=@id
";

                using (var cmd = new SQLiteCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@n", txtHostelName.Text.Trim());
                    // The combo keeps its default editable style, so typed text is stored as is.
                    // It is empty when nothing is chosen.
                    cmd.Parameters.AddWithValue("@t", cmbHostelType.Text);
                    cmd.Parameters.AddWithValue("@w", txtWardenName.Text.Trim());
                    cmd.Parameters.AddWithValue("@r", rooms);
                    cmd.Parameters.AddWithValue("@b", beds);
                    cmd.Parameters.AddWithValue("@a", txtAddress.Text.Trim());
                    cmd.Parameters.AddWithValue("@act", chkActive.Checked ? 1 : 0);
                    // Bound on update too, though only the INSERT text uses @dt.
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    // @id is added only in edit mode, since the INSERT has no such parameter.
                    if (editHostelId > 0)
                        cmd.Parameters.AddWithValue("@id", editHostelId);

                    cmd.ExecuteNonQuery();
                }
            }

            // The message is picked before ClearForm resets editHostelId to 0.
            MessageBox.Show(editHostelId == 0 ? "✅ Hostel Saved Successfully!" : "✅ Hostel Updated Successfully!");
            ClearForm();
            LoadHostels();
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            if (editHostelId == 0) return;

            using (var con = GetConnection())
            {
                con.Open();
                // Soft delete. The row stays in the table and the IsDeleted filter hides it.
                using (var cmd = new SQLiteCommand(
                    "UPDATE Hostel_Master SET IsDeleted=1 WHERE HostelId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editHostelId);
                    cmd.ExecuteNonQuery();
                }
            }

            MessageBox.Show("✅ Hostel Deleted!");
            ClearForm();
            LoadHostels();
        }

        /// <summary>
        /// Every keystroke opens a new connection and requeries.
        /// </summary>
        void txtSearch_TextChanged(object sender, EventArgs e)
            => LoadHostels(txtSearch.Text.Trim());

        void dgvHostels_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking the header row gives RowIndex -1.
            if (e.RowIndex < 0) return;

            // Values come from the bound DataRow, so the grid's column set does not matter here.
            DataRow data = ((DataRowView)dgvHostels.Rows[e.RowIndex].DataBoundItem).Row;
            editHostelId = Convert.ToInt32(data["HostelId"]);

            txtHostelName.Text = data["HostelName"].ToString();
            cmbHostelType.Text = data["HostelType"].ToString();
            txtWardenName.Text = data["WardenName"].ToString();
            txtTotalRooms.Text = data["TotalRooms"].ToString();
            txtTotalBeds.Text = data["TotalBeds"].ToString();
            txtAddress.Text = data["Address"].ToString();
            // Any stored value other than 1 leaves the box unchecked.
            chkActive.Checked = Convert.ToInt32(data["IsActive"]) == 1;
        }

        void SetupGrid()
        {
            dgvHostels.Columns.Clear();
            dgvHostels.ReadOnly = true;
            dgvHostels.AllowUserToAddRows = false;
            dgvHostels.AllowUserToDeleteRows = false;
            dgvHostels.RowHeadersVisible = false;
            dgvHostels.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvHostels.AutoGenerateColumns = false;

            dgvHostels.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            dgvHostels.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);

            dgvHostels.Columns.Add(Col("HostelId", "ID", "HostelId", 50));
            dgvHostels.Columns.Add(Col("HostelName", "Hostel", "HostelName", 160));
            dgvHostels.Columns.Add(Col("HostelType", "Type", "HostelType", 80));
            dgvHostels.Columns.Add(Col("WardenName", "Warden", "WardenName", 150));
            dgvHostels.Columns.Add(Col("TotalRooms", "Rooms", "TotalRooms", 70));
            dgvHostels.Columns.Add(Col("TotalBeds", "Beds", "TotalBeds", 70));
            dgvHostels.Columns.Add(Col("Address", "Address", "Address", 250));
            dgvHostels.Columns.Add(Col("IsActive", "Active", "IsActive", 60));
        }

        DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
            => new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = header,
                DataPropertyName = dp,
                Width = width,
                ReadOnly = true
            };

        /// <summary>
        /// Returns the form to new-record mode. Active defaults to checked, as at startup.
        /// </summary>
        void ClearForm()
        {
            editHostelId = 0;
            txtHostelName.Clear();
            cmbHostelType.SelectedIndex = -1;
            txtWardenName.Clear();
            txtTotalRooms.Clear();
            txtTotalBeds.Clear();
            txtAddress.Clear();
            chkActive.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the box to panel1, so panel1 must already exist when this is called.
        /// </summary>
        TextBox Input(string placeholder, int x, int y, int width)
        {
            var t = new TextBox
            {
                Location = new System.Drawing.Point(x, y),
                Size = new System.Drawing.Size(width, 23),
                PlaceholderText = placeholder
            };
            panel1.Controls.Add(t);
            return t;
        }

        private void InitializeComponent()
        {
            dgvHostels = new DataGridView();
            cmbHostelType = new ComboBox();
            chkActive = new CheckBox();
            btnSave = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvHostels).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Text = "🏨 Hostel - Hostel Entry";
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Dock = DockStyle.Top;
            label1.Height = 45;
            panel1.Controls.Add(label1);
            // 
            // inputs
            // 
            txtSearch = Input("🔍 Live Search Hostel / Warden...", 15, 55, 260);
            txtHostelName = Input("Hostel Name", 15, 85, 160);
            cmbHostelType.Location = new System.Drawing.Point(185, 85);
            cmbHostelType.Size = new System.Drawing.Size(90, 23);
            cmbHostelType.Items.AddRange(new object[] { "Boys", "Girls" });
            txtWardenName = Input("Warden Name", 285, 85, 150);
            txtTotalRooms = Input("Rooms", 445, 85, 70);
            txtTotalBeds = Input("Beds", 525, 85, 70);
            txtAddress = Input("Address", 605, 85, 260);
            chkActive.Checked = true;
            chkActive.Text = "Active";
            chkActive.Location = new System.Drawing.Point(875, 85);
            chkActive.Size = new System.Drawing.Size(70, 23);
            // 
            // buttons
            // 
            btnSave.Location = new System.Drawing.Point(15, 115);
            btnSave.Size = new System.Drawing.Size(90, 28);
            btnSave.Text = "💾 Save";
            btnSave.Click += btnSave_Click;
            btnDelete.Location = new System.Drawing.Point(115, 115);
            btnDelete.Size = new System.Drawing.Size(90, 28);
            btnDelete.Text = "🗑 Delete";
            btnDelete.Click += btnDelete_Click;
            // 
            // dgvHostels
            // 
            dgvHostels.Location = new System.Drawing.Point(15, 150);
            dgvHostels.Size = new System.Drawing.Size(940, 380);
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = System.Drawing.Color.Gainsboro;
            panel1.Controls.Add(cmbHostelType);
            panel1.Controls.Add(chkActive);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvHostels);
            // 
            // frmHostelEntry
            // 
            Controls.Add(panel1);
            Text = "Hostel - Hostel Entry";
            ClientSize = new System.Drawing.Size(980, 560);
            ((System.ComponentModel.ISupportInitialize)dgvHostels).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
