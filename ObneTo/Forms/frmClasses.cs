/*
 * Shows the list of classes from AcademicsHelper in a grid and lets the user save or delete one.
 * Clicking a row copies its ClassId into selectedId and its ClassName into the text box; Save
 * sends that id, or null when no row is picked, together with the trimmed name to SaveClass. After
 * a successful save or any confirmed delete, ClearForm resets the selection and the grid is
 * reloaded.
 */
using System;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo.Forms
{
    public class frmClasses : Form
    {
        /// <summary>
        /// Null while no row is picked; set by a cell click and reset by ClearForm.
        /// </summary>
        private int? selectedId = null;

        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private Label lblClassName;
        private TextBox txtClassName;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnClose;
        private DataGridView dgvClasses;
        private Panel panel1;

        public frmClasses()
        {
            InitializeComponent();
        }

        private void frmClasses_Load(object sender, EventArgs e)
        {  
            LoadClasses();
        }

        private void LoadClasses()
        {
            // Binds whatever GetClasses returns; the cell click handler expects columns named
            // ClassId and ClassName in it.
            dgvClasses.DataSource = AcademicsHelper.GetClasses("");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClassName.Text))
            {
                MessageBox.Show("Please enter a class name.", "Validation",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A false result leaves the text and selection as they are and shows nothing here.
            if (AcademicsHelper.SaveClass(selectedId, txtClassName.Text.Trim()))
            {
                MessageBox.Show("✅ Class saved successfully!", "Success",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
                LoadClasses();
            }
        }

        private void dgvClasses_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give a RowIndex of -1 and are skipped.
            if (e.RowIndex >= 0)
            {
                selectedId = Convert.ToInt32(dgvClasses.Rows[e.RowIndex].Cells["ClassId"].Value);
                txtClassName.Text = dgvClasses.Rows[e.RowIndex].Cells["ClassName"].Value.ToString();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedId == null)
            {
                MessageBox.Show("Please select a class to delete.", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var confirm = MessageBox.Show("Delete this class?", "Confirm",
                                          MessageBoxButtons.YesNo);
            if (confirm == DialogResult.Yes)
            {
                AcademicsHelper.DeleteClass(selectedId.Value);
                // The delete result is not checked; the grid reloads and the form clears once the
                // user confirms.
                LoadClasses();
                ClearForm();
            }
        }

        private void ClearForm()
        {
            // Resetting the id makes the next Save send null rather than the old row's id.
            selectedId = null;
            txtClassName.Clear();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            txtClassName = new TextBox();
            btnAdd = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            dgvClasses = new DataGridView();
            lblClassName = new Label();
            panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)dgvClasses).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(23, 13);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(560, 35);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "🏫 Class Master";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtClassName
            // 
            txtClassName.Font = new System.Drawing.Font("Segoe UI", 10F);
            txtClassName.Location = new System.Drawing.Point(109, 61);
            txtClassName.Name = "txtClassName";
            txtClassName.PlaceholderText = "Enter class name (e.g., 10, 11 Science)";
            txtClassName.Size = new System.Drawing.Size(235, 25);
            txtClassName.TabIndex = 2;
            // 
            // btnAdd
            // 
            btnAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnAdd.Location = new System.Drawing.Point(350, 61);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(80, 28);
            btnAdd.TabIndex = 3;
            btnAdd.Text = "💾 Save";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnDelete
            // 
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(435, 61);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(80, 28);
            btnDelete.TabIndex = 4;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnClose
            // 
            btnClose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnClose.Location = new System.Drawing.Point(520, 61);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(80, 28);
            btnClose.TabIndex = 5;
            btnClose.Text = "🚪 Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // dgvClasses
            // 
            dgvClasses.AllowUserToAddRows = false;
            dgvClasses.AllowUserToDeleteRows = false;
            dgvClasses.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvClasses.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvClasses.BackgroundColor = System.Drawing.Color.White;
            dgvClasses.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvClasses.Location = new System.Drawing.Point(23, 104);
            dgvClasses.MultiSelect = false;
            dgvClasses.Name = "dgvClasses";
            dgvClasses.ReadOnly = true;
            dgvClasses.RowHeadersVisible = false;
            dgvClasses.RowTemplate.Height = 28;
            dgvClasses.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvClasses.Size = new System.Drawing.Size(585, 260);
            dgvClasses.TabIndex = 6;
            dgvClasses.CellClick += dgvClasses_CellClick;
            // 
            // lblClassName
            // 
            lblClassName.AutoSize = true;
            lblClassName.Font = new System.Drawing.Font("Segoe UI", 10F);
            lblClassName.Location = new System.Drawing.Point(23, 64);
            lblClassName.Name = "lblClassName";
            lblClassName.Size = new System.Drawing.Size(83, 19);
            lblClassName.TabIndex = 1;
            lblClassName.Text = "Class Name:";
            // 
            // panel1
            // 
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(dgvClasses);
            panel1.Controls.Add(lblClassName);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(txtClassName);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(btnAdd);
            panel1.Location = new System.Drawing.Point(76, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(628, 421);
            panel1.TabIndex = 7;
            // 
            // frmClasses
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(793, 455);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmClasses";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "🏫 Class Master | Nordeno SchoolERP";
            Load += frmClasses_Load;
            ((System.ComponentModel.ISupportInitialize)dgvClasses).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
