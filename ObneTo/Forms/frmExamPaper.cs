/*
 * Builds an exam paper by copying questions from a question-bank grid into a working list, then
 * saves that list or exports it as a PDF. Load fills the class, subject and exam type combos,
 * gives the selectedQuestions table its four columns, and styles both grids. Changing the class or
 * subject reloads dgvAvailable from AcademicsHelper.GetQuestionBank. Add copies the highlighted
 * rows into selectedQuestions, skipping IDs already present, and Remove deletes rows from it. Save
 * passes that table with the header fields to AcademicsHelper.SaveExamPaper, and PDF export writes
 * its rows with iText; both stop with a message while it is empty.
 */
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using EldaNix;          // ✅ for AppSession
using EldaNix.Helpers;  // ✅ for UIHelper
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace ObneTo.Forms
{
    public partial class frmExamPaper : Form
    {
        public frmExamPaper()
        {
            InitializeComponent();
        }
        private void frmExamPaper_Load(object sender, EventArgs e)
        {
            this.Text = "📄 Exam Paper Generator – Nordeno School ERP";

            // ✅ Make form behave like a user control
            if (!this.TopLevel)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.Dock = DockStyle.Fill;
            }
            this.BackColor = Color.WhiteSmoke;
            UIHelper.BindAcademicDropdowns(this);
            UIHelper.FillClassCombo(cmbClass, "Select / Enter Class");
            UIHelper.FillSubjectCombo(cmbSubject, "Select / Enter Subject");
            UIHelper.FillExamTypeCombo(cmbExamType);


            // The schema must exist before any question is added, because btnAddSelected_Click
            // fills rows positionally in this same column order: QuestionId, QuestionText,
            // QuestionType, Marks.
            selectedQuestions.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("QuestionId", typeof(int)),
                new DataColumn("QuestionText", typeof(string)),
                new DataColumn("QuestionType", typeof(string)),
                new DataColumn("Marks", typeof(int))
            });

            // Runs after the combos are filled, so the bank is only queried if the combos already
            // hold a real class and subject rather than their prompt state.
            LoadQuestions();

            ConfigureGridStyle(dgvAvailable);
            ConfigureGridStyle(dgvSelected);
           // Guest Check
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        /// <summary>
        /// Applies one shared look to a grid and attaches a DataBindingComplete handler that
        /// renames and resizes the known question columns each time the grid is rebound.
        /// </summary>
        private void ConfigureGridStyle(DataGridView grid)
        {
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // 🎨 Header styling
            grid.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(45, 85, 155);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            grid.EnableHeadersVisualStyles = false;
            grid.ColumnHeadersHeight = 30;

            // 📋 Data cell styling
            grid.DefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Regular);
            grid.DefaultCellStyle.ForeColor = Color.Black;
            grid.DefaultCellStyle.BackColor = Color.White;
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(200, 230, 255);
            grid.DefaultCellStyle.SelectionForeColor = Color.Black;
            grid.RowTemplate.Height = 22;

            // ✅ Keep alternating rows
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);

            // 🧩 Border control (horizontal row lines only)
            grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            // 🎯 Selection and editing, RowHeaders off
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = true;
            grid.ReadOnly = true;
            grid.AllowUserToResizeRows = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;  // ✅ make sure this stays false

            // 🪄 Size columns on data bind
            grid.DataBindingComplete += (s, e) =>
            {
                if (grid.Columns.Count == 0) return;

                // Every column first gets a default width of 120, and the four known names are
                // then overridden. For example, a bank column such as Difficulty stays at 120,
                // while QuestionText becomes 350 wide and is headed "Question".
                foreach (DataGridViewColumn col in grid.Columns)
                    col.Width = 120;

                if (grid.Columns.Contains("QuestionId"))
                {
                    grid.Columns["QuestionId"].HeaderText = "ID";
                    grid.Columns["QuestionId"].Width = 60;
                }
                if (grid.Columns.Contains("QuestionText"))
                {
                    grid.Columns["QuestionText"].HeaderText = "Question";
                    grid.Columns["QuestionText"].Width = 350;
                }
                if (grid.Columns.Contains("QuestionType"))
                {
                    grid.Columns["QuestionType"].HeaderText = "Type";
                    grid.Columns["QuestionType"].Width = 120;
                }
                if (grid.Columns.Contains("Marks"))
                {
                    grid.Columns["Marks"].HeaderText = "Marks";
                    grid.Columns["Marks"].Width = 80;
                }
            };
        }





        private void LoadQuestions()
        {
            // A gray foreground is taken to mean the combo still shows its prompt text, so no
            // query is made until both class and subject hold real values.
            if (cmbClass.ForeColor == Color.Gray || cmbSubject.ForeColor == Color.Gray)
                return;

            // The class and subject are sent exactly as typed or selected; the last two arguments
            // are left empty.
            var dt = AcademicsHelper.GetQuestionBank(cmbClass.Text, cmbSubject.Text, "", "");
            dgvAvailable.DataSource = dt;
            ConfigureGridStyle(dgvAvailable);
        }

        private void cmbClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadQuestions();
        }

        private void cmbSubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadQuestions();
        }

        private void btnAddSelected_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows.Count is zero when no class or subject is chosen yet, or when the bank has
                // no questions for them.
                if (dgvAvailable.Rows.Count == 0)
                {
                    MessageBox.Show("⚠ No questions available to select!");
                    return;
                }

                if (dgvAvailable.SelectedRows.Count == 0)
                {
                    MessageBox.Show("⚠ Please select at least one question to add!");
                    return;
                }

                // Initialize table schema if needed
                if (selectedQuestions.Columns.Count == 0)
                {
                    selectedQuestions.Columns.Add("QuestionId", typeof(int));
                    selectedQuestions.Columns.Add("QuestionText", typeof(string));
                    selectedQuestions.Columns.Add("QuestionType", typeof(string));
                    selectedQuestions.Columns.Add("Marks", typeof(int));
                }

                // Loop through selected rows only
                foreach (DataGridViewRow row in dgvAvailable.SelectedRows)
                {
                    // Rows without an ID cell value are skipped quietly instead of stopping the
                    // whole batch.
                    if (row.Cells["QuestionId"].Value == null) continue;

                    int id = Convert.ToInt32(row.Cells["QuestionId"].Value);

                    // Skip duplicates
                    if (selectedQuestions.AsEnumerable().Any(r => Convert.ToInt32(r["QuestionId"]) == id))
                        continue;

                    // Values are added in column order. Convert.ToInt32 turns a null Marks value
                    // into 0, but a DBNull value throws, and the catch below reports it; rows
                    // added before that point stay in the table.
                    selectedQuestions.Rows.Add(
                        id,
                        row.Cells["QuestionText"].Value?.ToString(),
                        row.Cells["QuestionType"].Value?.ToString(),
                        Convert.ToInt32(row.Cells["Marks"].Value)
                    );
                }

                // ✅ Refresh dgvSelected properly
                dgvSelected.DataSource = null;
                // Clearing DataSource first makes the grid rebind even though the table object is
                // unchanged, which refreshes the rows and raises DataBindingComplete again so the
                // headers and widths apply.
                dgvSelected.DataSource = selectedQuestions;
                ConfigureGridStyle(dgvSelected);

                MessageBox.Show("✅ Selected question(s) added successfully!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error adding selected questions:\n" + ex.Message);
            }
        }


        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            if (dgvSelected.SelectedRows.Count == 0) return;

            // The bound DataRows are copied into a list before any removal, because deleting while
            // enumerating SelectedRows would change the collection under the loop. Rows that are
            // not backed by a DataRowView map to null and are dropped.
            var rowsToRemove = dgvSelected.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => (r.DataBoundItem as DataRowView)?.Row)
                .Where(r => r != null)
                .ToList();
            foreach (DataRow dataRow in rowsToRemove)
            {
                selectedQuestions.Rows.Remove(dataRow);
            }
            dgvSelected.Refresh();
        }

        private void btnSavePaper_Click(object sender, EventArgs e)
        {
            // Only the question list and the title are checked here; class, subject and exam type
            // go to the save call as whatever text the combos hold.
            if (selectedQuestions.Rows.Count == 0)
            {
                MessageBox.Show("Please select questions to add in paper!");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtTitle.Text))
            {
                MessageBox.Show("Please enter Paper Title!");
                return;
            }

            // numMaxMarks is cast to int; the designer sets its minimum to 10 and its starting
            // value to 100. It is stored as entered and is not compared with the total of the
            // selected questions' marks.
            int paperId = AcademicsHelper.SaveExamPaper(
                cmbClass.Text,
                cmbSubject.Text,
                cmbExamType.Text,
                txtTitle.Text,
                (int)numMaxMarks.Value,
                txtInstructions.Text,
                AppMasterHelper.CurrentUser.UserName,
                selectedQuestions);

            // A returned ID above zero counts as success; any other value shows no message from
            // this method.
            if (paperId > 0)
            {
                MessageBox.Show("✅ Exam Paper saved successfully!");
            }
        }

        private void btnGeneratePDF_Click(object sender, EventArgs e)
        {
            if (selectedQuestions.Rows.Count == 0)
            {
                MessageBox.Show("No questions to export!");
                return;
            }

            using (SaveFileDialog save = new SaveFileDialog())
            {
                save.Filter = "PDF Files|*.pdf";
                // The suggested file name joins the three combo texts with underscores, so class
                // 10, subject Science and exam Final give "10_Science_Final.pdf".
                save.FileName = $"{cmbClass.Text}_{cmbSubject.Text}_{cmbExamType.Text}.pdf";

                if (save.ShowDialog() == DialogResult.OK)
                {
                    // The success message is shown only after GeneratePDF returns, so a failure
                    // while writing prevents it.
                    GeneratePDF(save.FileName);
                    MessageBox.Show("📄 Exam Paper PDF generated successfully!");
                }
            }
        }

        private void GeneratePDF(string filePath)
        {
            using (var writer = new PdfWriter(filePath))
            {
                using (var pdfDoc = new PdfDocument(writer))
                {
                    // The Document writes through pdfDoc and writer, which the using blocks
                    // dispose in reverse order after document.Close at the end.
                    var document = new Document(pdfDoc);

                    // 🔹 School Info Header
                    string schoolName = AppMasterHelper.SystemInfo.SchoolName ?? "Nordeno School ERP";
                    string schoolAddress = AppMasterHelper.SystemInfo.Address ?? "Your School Address";

                    document.Add(new Paragraph(schoolName)
                        .SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(16)
                        .SetBold());

                    document.Add(new Paragraph(schoolAddress)
                        .SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(10));

                    document.Add(new Paragraph($"Class: {cmbClass.Text}   Subject: {cmbSubject.Text}   Exam: {cmbExamType.Text}")
                        .SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(11));

                    // This prints the value from the Max Marks box, not the sum of the question
                    // marks, so the two can differ.
                    document.Add(new Paragraph($"Max Marks: {numMaxMarks.Value}")
                        .SetTextAlignment(TextAlignment.RIGHT)
                        .SetFontSize(10));

                    document.Add(new Paragraph("")
                        .SetTextAlignment(TextAlignment.CENTER)
                        .SetFontSize(10)
                        .SetBold());

                    document.Add(new Paragraph("\n")); // spacing

                    // 🔹 Questions Section
                    int qno = 1;
                    // Questions are numbered from 1 in table row order. For example, the third row
                    // with Marks 5 prints as "3. <question text>  (5 marks)". Removing a row
                    // renumbers the ones after it on the next export.
                    foreach (DataRow row in selectedQuestions.Rows)
                    {
                        document.Add(new Paragraph($"{qno}. {row["QuestionText"]}  ({row["Marks"]} marks)")
                            .SetFontSize(11)
                            .SetMarginBottom(6));
                        qno++;
                    }

                    // 🔹 Footer Section
                    document.Add(new Paragraph("\n\nTeacher’s Signature: _________________________")
                        .SetTextAlignment(TextAlignment.RIGHT)
                        .SetFontSize(10));

                    // Closing the document finishes the PDF; until then the file on disk is
                    // incomplete.
                    document.Close();
                }
            }
        }

    }
}
