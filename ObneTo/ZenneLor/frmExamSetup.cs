using System;
using System.Data;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Models;

namespace ZenneLor
{
    public partial class frmExamSetup : Form
    {
        private int selectedId = 0;

        public frmExamSetup()
        {
            InitializeComponent();
        }

        private void frmExamSetup_Load(object sender, EventArgs e)
        {
            ExamHelper.EnsureTable();

            cmbSession.Items.AddRange(AppMasterHelper.Session.GetList().ToArray());
            cmbClass.Items.AddRange(ExamHelper.GetClassList().ToArray());
            cmbSection.Items.AddRange(ExamHelper.GetSectionList().ToArray());
            cmbExamType.Items.AddRange(ExamHelper.GetExamTypeList().ToArray());
            cmbSubject.Items.AddRange(ExamHelper.GetSubjectList().ToArray());

            ClearForm();
            LoadExams();

            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        private void LoadExams(string filter = "")
        {
            DataTable dt = ExamHelper.GetExamSetupList(filter);
            dgvExams.DataSource = dt;
            lblTotal.Text = $"Total Records: {dt.Rows.Count}";
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadExams(txtSearch.Text.Trim());
        }

        // ✅ Save / Update
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbClass.Text) || string.IsNullOrWhiteSpace(cmbExamType.Text) || string.IsNullOrWhiteSpace(cmbSubject.Text))
            {
                MessageBox.Show("⚠ Please select class, exam type and subject!", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var model = new ExamSetupModel
            {
                Id = selectedId,
                InstituteCode = AppMasterHelper.SystemInfo.GetSettings().Registration ?? "N/A",
                Session = cmbSession.Text,
                ClassName = cmbClass.Text.Trim(),
                Section = cmbSection.Text,
                ExamType = cmbExamType.Text.Trim(),
                Subject = cmbSubject.Text.Trim(),
                MaxMarks = numMaxMarks.Value,
                MinMarks = numMinMarks.Value
            };

            if (ExamHelper.SaveExamSetup(model))
            {
                MessageBox.Show(selectedId > 0 ? "✅ Exam setup updated successfully!" : "✅ Exam setup saved successfully!");
                ClearForm();
                LoadExams();
            }
            else
            {
                MessageBox.Show("❌ Save failed. Please try again.");
            }
        }

        // ✅ Row click → edit
        private void dgvExams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            ExamSetupModel exam = ExamHelper.GetExamById(Convert.ToInt32(dgvExams.Rows[e.RowIndex].Cells["Id"].Value));
            if (exam == null) return;

            selectedId = exam.Id;
            cmbSession.Text = exam.Session;
            cmbClass.Text = exam.ClassName;
            cmbSection.Text = exam.Section;
            cmbExamType.Text = exam.ExamType;
            cmbSubject.Text = exam.Subject;
            numMaxMarks.Value = exam.MaxMarks;
            numMinMarks.Value = exam.MinMarks;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedId == 0)
            {
                MessageBox.Show("⚠ Please select a record to delete.");
                return;
            }

            if (MessageBox.Show("🗑 Delete this exam setup?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (ExamHelper.DeleteExamSetup(selectedId))
                    MessageBox.Show("✅ Record deleted!");
                ClearForm();
                LoadExams();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void ClearForm()
        {
            selectedId = 0;
            if (cmbSession.Items.Count > 0) cmbSession.SelectedIndex = 0;
            cmbClass.Text = "";
            cmbSection.SelectedIndex = -1;
            cmbExamType.SelectedIndex = -1;
            cmbSubject.Text = "";
            numMaxMarks.Value = 100;
            numMinMarks.Value = 33;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
