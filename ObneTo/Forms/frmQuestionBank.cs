/*
 * Lets the user view, add, edit, delete and filter question-bank records in a grid. On load the
 * class, subject and type combos are filled, every question is bound to the grid, and the grid is
 * styled. Clicking a row copies its values into the editors and stores its id in editingId, which
 * Save passes to SaveQuestion. Each time the grid is rebound, ConfigureGridStyle runs again so the
 * columns get their header text and widths. Guest sessions get a locked, watermarked form.
 */
using EldaNix;
using EldaNix.Helpers;
using System;
using System.Data;
using System.Windows.Forms;

namespace ObneTo.Forms
{
    public partial class frmQuestionBank : Form
    {
        /// <summary>
        /// Holds the QuestionId of the grid row last clicked, or null when nothing is being edited.
        /// It is cleared by ClearForm, and by a delete of that same row.
        /// </summary>
        private int? editingId = null;
        public frmQuestionBank()
        {
            InitializeComponent();
        }
        private void frmQuestionBank_Load(object sender, EventArgs e)
        {
            this.Text = "🧠 Question Bank – Nordeno School ERP";

            // When the form is hosted inside another control rather than shown as a window, it
            // drops its border and fills the host.
            if (!this.TopLevel)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.Dock = DockStyle.Fill;
            }

            this.BackColor = System.Drawing.Color.WhiteSmoke;

            UIHelper.BindAcademicDropdowns(this);
            UIHelper.FillClassCombo(cmbClass, "Select / Enter Class");
            UIHelper.FillSubjectCombo(cmbSubject, "Select / Enter Subject");
            UIHelper.FillQTypeCombo(cmbQType);
            // Binding comes before styling because ConfigureGridStyle renames columns only when
            // the data source has created them.
            LoadQuestions();
            ConfigureGridStyle();
            // Locking runs last, so it applies to controls that are already filled.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        private void ConfigureGridStyle()
        {
            // Column headers and widths are set only when the grid has columns. They are looked up
            // by the field names from GetQuestionBank, so renaming a field there means changing
            // the names here.
            var g = dgvQuestions;

            // 🔹 Fixed column widths (no auto size)
            g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // 🔹 Header Styling
            g.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10, System.Drawing.FontStyle.Bold);
            g.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(45, 85, 155);
            g.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            g.EnableHeadersVisualStyles = false;
            g.ColumnHeadersHeight = 35;

            // 🔹 Row Styling
            g.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10);
            g.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            g.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            g.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(200, 230, 255);
            g.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            g.RowTemplate.Height = 32;
            g.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);

            // 🔹 Grid Lines
            g.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            g.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            // 🔹 Rename + Resize Columns
            if (g.Columns.Count > 0)
            {
                g.Columns["QuestionId"].HeaderText = "ID";
                g.Columns["QuestionId"].Width = 60;

                g.Columns["ClassName"].HeaderText = "Class";
                g.Columns["ClassName"].Width = 100;

                g.Columns["SubjectName"].HeaderText = "Subject";
                g.Columns["SubjectName"].Width = 120;

                g.Columns["ChapterName"].HeaderText = "Chapter";
                g.Columns["ChapterName"].Width = 150;

                g.Columns["QuestionType"].HeaderText = "Type";
                g.Columns["QuestionType"].Width = 100;

                g.Columns["QuestionText"].HeaderText = "Question";
                g.Columns["QuestionText"].Width = 350;

                g.Columns["Marks"].HeaderText = "Marks";
                g.Columns["Marks"].Width = 70;

                g.Columns["CreatedBy"].HeaderText = "Created By";
                g.Columns["CreatedBy"].Width = 100;

                g.Columns["CreatedAt"].HeaderText = "Created At";
                g.Columns["CreatedAt"].Width = 130;
            }

            // 🔹 Behaviors
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Single selection means btnDelete_Click's SelectedRows[0] is the only selected row.
            g.MultiSelect = false;
            g.ReadOnly = true;
            g.AllowUserToResizeRows = false;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.RowHeadersVisible = false;
        }

        // 🔹 Load All
        private void LoadQuestions()
        {
            // Four empty strings are passed as the class, subject, chapter and type filters,
            // unlike btnFilter_Click, which passes the control texts.
            var dt = AcademicsHelper.GetQuestionBank("", "", "", "");
            dgvQuestions.DataSource = dt;
        }

        // 🔹 Save / Update
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // ✅ Validation: ensure dropdown & text filled
            if (cmbClass.ForeColor == System.Drawing.Color.Gray || string.IsNullOrWhiteSpace(cmbClass.Text))
            {
                MessageBox.Show("Please select Class!");
                return;
            }

            // A gray ForeColor is read as the combo showing its placeholder, so it counts as no
            // selection, just as for Class.
            if (cmbSubject.ForeColor == System.Drawing.Color.Gray || string.IsNullOrWhiteSpace(cmbSubject.Text))
            {
                MessageBox.Show("Please select Subject!");
                return;
            }

            // Chapter and question type are not checked and may be saved empty.
            if (string.IsNullOrWhiteSpace(txtQuestion.Text))
            {
                MessageBox.Show("Enter Question text!");
                return;
            }

            // editingId is null for a new question or holds the clicked row's id. Marks is cast
            // from numMarks, which is limited to 1–10.
            if (AcademicsHelper.SaveQuestion(
                editingId,
                cmbClass.Text.Trim(),
                cmbSubject.Text.Trim(),
                txtChapter.Text.Trim(),
                cmbQType.Text.Trim(),
                txtQuestion.Text.Trim(),
                (int)numMarks.Value,
                AppMasterHelper.CurrentUser.UserName))
            {
                MessageBox.Show("✅ Question saved successfully!");
                // Only the editor fields and editingId are reset. Class, subject and type stay
                // selected for the next entry.
                ClearForm();
                LoadQuestions();
                ConfigureGridStyle();
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no row selected, nothing happens.
            if (dgvQuestions.SelectedRows.Count == 0) return;
            int id = Convert.ToInt32(dgvQuestions.SelectedRows[0].Cells["QuestionId"].Value);
            if (MessageBox.Show("Delete this question?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                AcademicsHelper.DeleteQuestion(id);
                // If the deleted row was the one being edited, editingId is dropped so a later
                // Save does not send a removed id.
                if (editingId == id) editingId = null;
                LoadQuestions();
                ConfigureGridStyle();
            }
        }

        // 🔹 Grid select → edit
        private void dgvQuestions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives a RowIndex of -1 and is ignored.
            if (e.RowIndex < 0) return;
            var row = dgvQuestions.Rows[e.RowIndex];
            editingId = Convert.ToInt32(row.Cells["QuestionId"].Value);
            cmbClass.Text = row.Cells["ClassName"].Value.ToString();
            cmbSubject.Text = row.Cells["SubjectName"].Value.ToString();
            txtChapter.Text = row.Cells["ChapterName"].Value.ToString();
            cmbQType.Text = row.Cells["QuestionType"].Value.ToString();
            txtQuestion.Text = row.Cells["QuestionText"].Value.ToString();
            // NumericUpDown throws if the stored marks fall outside its 1–10 range.
            numMarks.Value = Convert.ToDecimal(row.Cells["Marks"].Value);
        }

        // 🔹 Clear
        private void ClearForm()
        {
            editingId = null;
            txtQuestion.Clear();
            txtChapter.Clear();
            numMarks.Value = 1;
        }

        // 🔹 Filter Button
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // The filters use whatever text the class, subject and type combos currently show, and
            // the separate filter-chapter box rather than txtChapter.
            DataTable dt = AcademicsHelper.GetQuestionBank(
                cmbClass.Text,
                cmbSubject.Text,
                txtFilterChapter.Text,
                cmbQType.Text
            );
            dgvQuestions.DataSource = dt;
            // Rebinding can recreate the columns, so the header text and widths are applied again.
            ConfigureGridStyle();
        }
    }
}
