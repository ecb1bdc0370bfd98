/*
 * xUnit tests that drive the academics and examination screens the way a user would, through the
 * dashboard, and check the database, the grids and the messages shown. The constructor runs before
 * each test: it logs in as an Admin and seeds students S1 and S2 in class 10 A. OpenModule hands
 * back a screen and its dashboard. Field reaches a private control by name, and Invoke calls a
 * handler by name, so a test sets control values and then fires the button or cell-click handler.
 * Messages holds the message box texts in the order shown, and tests compare it whole.
 */
using System.Data;
using System.Diagnostics;
using EldaNix;
using ObneTo.Forms;
using Xunit;
using ZenneLor;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    /// <summary>Academics and Examinations, each screen opened from the dashboard; two students of class 10 A.</summary>
    public class AcademicsTests : ProgramTest
    {
        public AcademicsTests()
        {
            // The program is started and what Start returns is disposed at once, before the login
            // and the seeding.
            Program.Start().Dispose();
            LoginAs("U1", "teacher", "Admin");
            // RollNo equals the student id, which later tests search on and match against, such as
            // the search for S2 and the RollNo S3 lookup.
            foreach (var (id, name) in new[] { ("S1", "Asha Rao"), ("S2", "Ravi Kumar") })
                Db.ExecuteNonQuery("INSERT INTO Students (StudentId, StudentName, Class, Section, RollNo, IsDeleted) VALUES (@i, @n, '10', 'A', @i, 0)",
                    ("@i", id), ("@n", name));
        }

        [Fact]
        public void SubjectsClassesAndSyllabus_AreSaved_AndShownInAcademicReports()
        {
            var subjects = (frmSubjects)OpenModule("Subjects", out var dash);
            foreach (string name in new[] { "Maths", "Science" })
            {
                Field<TextBox>(subjects, "txtSubjectName").Text = name;
                Invoke(subjects, "btnAdd_Click");
            }
            // Row 1 is clicked and deleted; the search for Mat then shows that Maths is still
            // there.
            Invoke(subjects, "dgvSubjects_CellClick", new DataGridViewCellEventArgs(0, 1));
            Invoke(subjects, "btnDelete_Click");
            Field<TextBox>(subjects, "txtSearch").Text = "Mat";
            Assert.Equal("Maths", Grid(subjects, "dgvSubjects").Rows.Cast<DataGridViewRow>().Single().Cells["SubjectName"].Value);
            // The subjects export goes to a fixed file in Documents with no Save dialog, so the
            // test deletes the file afterwards.
            string excel = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Subjects_Report.xlsx");
            Invoke(subjects, "btnExport_Click");
            Assert.True(File.Exists(excel));
            File.Delete(excel);
            // The delete confirmation text sits between the saves and the delete message, so
            // Messages holds question boxes too.
            Assert.Equal(new[] { "✅ Subject saved successfully!", "✅ Subject saved successfully!", "🗑 Are you sure to delete this subject?",
                "✅ Record deleted!", "📘 Exported to Excel successfully!" }, Messages);
            dash.Dispose();

            // Class 10 must exist before the syllabus screen opens, because SaveChapter picks it
            // from the class list by exact text.
            var classes = (frmClasses)OpenModule("Classes", out dash);
            Field<TextBox>(classes, "txtClassName").Text = "10";
            Invoke(classes, "btnAdd_Click");
            dash.Dispose();

            var syllabus = (frmSyllabus)OpenModule("Syllabus", out dash);
            SaveChapter(syllabus, "Algebra", "Linear equations");
            // Clicking row 0 loads Algebra, so the next save replaces its description. Geometry is
            // then added and deleted, which leaves one chapter.
            Invoke(syllabus, "dgvSyllabus_CellClick", new DataGridViewCellEventArgs(0, 0));
            SaveChapter(syllabus, "Algebra", "Linear and quadratic equations");
            SaveChapter(syllabus, "Geometry", "Triangles");
            // The search leaves Geometry alone at row 0, so that row is the one clicked and
            // deleted.
            Field<TextBox>(syllabus, "txtSearch").Text = "Geo";
            Invoke(syllabus, "dgvSyllabus_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(syllabus, "btnDelete_Click");
            Assert.Equal(1L, Db.ExecuteScalar<long>("SELECT COUNT(*) FROM Syllabus"));
            dash.Dispose();

            var reports = (frmAcademicReports)OpenModule("Academic Reports", out dash);
            // Choosing the report type is enough to fill the grid. Its one row joins the class,
            // subject and chapter names with the updated description.
            Field<ComboBox>(reports, "cmbReportType").SelectedItem = "Syllabus";
            var row = Grid(reports, "dgvReport").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(new object[] { "10", "Maths", "Algebra", "Linear and quadratic equations" },
                new[] { "ClassName", "SubjectName", "ChapterName", "Description" }.Select(c => row.Cells[c].Value));
            // SaveAs is armed before the export so its timer can fill in the Save dialog that the
            // export opens.
            string path = Path.GetFullPath("academic.xlsx");
            SaveAs(path);
            Invoke(reports, "btnExportExcel_Click");
            Assert.True(new FileInfo(path).Length > 0);
            Invoke(reports, "btnClear_Click");
            Assert.Equal("Classes", Field<ComboBox>(reports, "cmbReportType").Text);
            Assert.Contains("✅ Report exported successfully!", Messages);
            dash.Dispose();
        }

        [Fact]
        public void AcademicReports_SearchFiltersEachReportByTheColumnsItHas()
        {
            // Saved in this order, the classes and subjects are taken to get ids 1 and 2, which
            // the raw Syllabus insert uses: Algebra under 10 and Maths, Cells under 9 and Science.
            AcademicsHelper.SaveClass(null, "10");
            AcademicsHelper.SaveClass(null, "9");
            AcademicsHelper.SaveSubject(null, 0, "Maths", "M1", "", true);
            AcademicsHelper.SaveSubject(null, 0, "Science", "S1", "", true);
            AcademicsHelper.EnsureSyllabusTable();
            Db.ExecuteNonQuery("INSERT INTO Syllabus (ClassId, SubjectId, ChapterName) VALUES (1, 1, 'Algebra'), (2, 2, 'Cells')");
            var reports = (frmAcademicReports)OpenModule("Academic Reports", out var dash);
            // Each case picks a report type and then types a search that only one row matches; the
            // expected text may be in any column of that row.
            foreach (var (type, search, expected) in new[] { ("Classes", "9", "9"), ("Subjects", "Sci", "Science"), ("Syllabus", "Alg", "Algebra") })
            {
                Field<ComboBox>(reports, "cmbReportType").SelectedItem = type;
                Field<TextBox>(reports, "txtSearch").Text = search;
                var row = Grid(reports, "dgvReport").Rows.Cast<DataGridViewRow>().Single();
                Assert.Contains(expected, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()));
            }
            // No box may appear while switching report types and searching.
            Assert.Empty(Messages);
            dash.Dispose();
        }

        [Fact]
        public void ExamSetup_SavesUpdatesSearchesAndDeletes()
        {
            var setup = (frmExamSetup)OpenModule("Exam Setup", out var dash);
            // Class and subject are typed into their combos as text, while section and exam type
            // are picked from the items.
            Field<ComboBox>(setup, "cmbClass").Text = "10";
            Field<ComboBox>(setup, "cmbSection").SelectedItem = "A";
            Field<ComboBox>(setup, "cmbExamType").SelectedItem = "Final Exam";
            Field<ComboBox>(setup, "cmbSubject").Text = "Maths";
            Invoke(setup, "btnSave_Click");
            // Clicking the saved row loads it for editing, so the second save, with maximum marks
            // 80, updates that exam rather than adding one, as the updated message shows.
            Invoke(setup, "dgvExams_CellClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal("Maths", Field<ComboBox>(setup, "cmbSubject").Text);
            Field<NumericUpDown>(setup, "numMaxMarks").Value = 80;
            Invoke(setup, "btnSave_Click");

            var exam = ExamHelper.GetExamById(1);
            // Minimum marks stay at 33 after maximum marks change to 80, and the session is the
            // first in the session list.
            Assert.Equal(("10", "A", "Final Exam", "Maths", 80m, 33m), (exam.ClassName, exam.Section, exam.ExamType, exam.Subject, exam.MaxMarks, exam.MinMarks));
            Assert.Equal(AppMasterHelper.Session.GetList()[0], exam.Session);
            // A search for Science matches nothing; Final matches the exam again, so row 0 is
            // clicked and deleted.
            Field<TextBox>(setup, "txtSearch").Text = "Science";
            Assert.Equal(0, Grid(setup, "dgvExams").Rows.Count);
            Field<TextBox>(setup, "txtSearch").Text = "Final";
            Invoke(setup, "dgvExams_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(setup, "btnDelete_Click");
            Assert.Equal(0, Grid(setup, "dgvExams").Rows.Count);
            Assert.Equal(new[] { "✅ Exam setup saved successfully!", "✅ Exam setup updated successfully!", "🗑 Delete this exam setup?", "✅ Record deleted!" }, Messages);
            dash.Dispose();
        }

        [Fact]
        public void MarksOfTwoStudents_GenerateTheResult_AndShowInTheExaminationReport()
        {
            AddClassAndSubject();
            var marks = (frmMarksEntry)OpenModule("Marks Entry", out var dash);
            // Theory, practical and internal marks are added: 70 + 15 + 5 = 90 gives A+, and 20 +
            // 5 + 3 = 28 gives F.
            EnterMarks(marks, "Asha Rao", "70", "15", "5");
            EnterMarks(marks, "Ravi Kumar", "20", "5", "3");
            Assert.Equal(2, Grid(marks, "dgvMarks").Rows.Count);
            Assert.Equal(new[] { "S1 10 A Final Exam Maths 90.0 90.0 A+", "S2 10 A Final Exam Maths 28.0 28.0 F" },
                Db.GetDataTable("SELECT StudentId || ' ' || ClassName || ' ' || Section || ' ' || ExamType || ' ' || Subject || ' ' || TotalMarks || ' ' || MarksObtained || ' ' || Grade FROM Exam_Marks ORDER BY StudentId")
                    .AsEnumerable().Select(r => r[0].ToString()));
            dash.Dispose();
            // Cleared so that the later list holds only the Result screen's messages.
            Messages.Clear();

            var result = (frmResult)OpenModule("Result", out dash);
            Invoke(result, "btnGenerate_Click");
            var grid = Grid(result, "dgvResult");
            // Percentage is formatted with 0.## so that 90 and 28 print without decimals.
            Assert.Equal(new[] { "S1 90 A+ Pass", "S2 28 F Fail" }, grid.Rows.Cast<DataGridViewRow>()
                .Select(r => $"{r.Cells["StudentId"].Value} {r.Cells["Percentage"].Value:0.##} {r.Cells["Grade"].Value} {r.Cells["ResultStatus"].Value}"));
            // Row 1 is S2. Its grade, status and remarks are edited by hand and saved, and the
            // generate that follows keeps the edit and adds no row.
            Invoke(result, "dgvResult_CellClick", new DataGridViewCellEventArgs(0, 1));
            Field<ComboBox>(result, "cmbGrade").Text = "D";
            Field<ComboBox>(result, "cmbStatus").Text = "Pass";
            Field<TextBox>(result, "txtRemarks").Text = "Grace marks";
            Invoke(result, "btnSave_Click");
            Invoke(result, "btnGenerate_Click");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal("D Pass Grace marks 28", string.Join(" ", Db.GetDataTable("SELECT Grade, ResultStatus, Remarks, TotalMarks FROM Exam_Result WHERE StudentId='S2'").Rows[0].ItemArray));
            // Searching S1 shows only that row, which is deleted; an empty search then lists the
            // rest, now only S2.
            Field<TextBox>(result, "txtSearch").Text = "S1";
            Invoke(result, "dgvResult_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(result, "btnDelete_Click");
            Field<TextBox>(result, "txtSearch").Text = "";
            Assert.Equal("S2", grid.Rows.Cast<DataGridViewRow>().Single().Cells["StudentId"].Value);
            Assert.Equal(new[] { "✅ Result generated successfully!", "✅ Result saved successfully!", "✅ Result generated successfully!", "🗑 Delete this result?", "✅ Record deleted!" }, Messages);
            dash.Dispose();

            // The report still lists both students with the grades their marks give, despite the
            // deleted S1 result and the hand-edited S2 one.
            var report = ExamReport(out dash, "10");
            Assert.Equal(new[] { "Asha Rao 90.00 A+ Pass", "Ravi Kumar 28.00 F Fail" }, ReportRows(report));
            Assert.Contains("Total Students: 2", Field<Label>(report, "lblSummary").Text);
            // One of the two students passes, so Pass % is 50.00%.
            Assert.Contains("Pass %: 50.00%", Field<Label>(report, "lblSummary").Text);
            string path = Path.GetFullPath("exam.xlsx");
            SaveAs(path);
            Invoke(report, "btnExport_Click");
            Assert.True(File.Exists(path));
            Assert.Contains("✅ Report exported successfully!", Messages);
            dash.Dispose();
        }

        [Fact]
        public void MarksEntry_UpsertsOneRowPerStudentExamAndSubject_EditsSearchesAndDeletes()
        {
            AddClassAndSubject();
            var marks = (frmMarksEntry)OpenModule("Marks Entry", out var dash);
            EnterMarks(marks, "Asha Rao", "70", "15", "5");
            // A second entry for S1 in the same exam and subject replaces the first. 50 with empty
            // practical and internal marks gives total 50 and grade C, and the message says the
            // record was updated.
            EnterMarks(marks, "Asha Rao", "50", "", "");
            EnterMarks(marks, "Ravi Kumar", "40", "", "");
            Assert.Equal("50 C", string.Join(" ", Db.GetDataTable("SELECT TotalMarks, Grade FROM Exam_Marks WHERE StudentId='S1'").Rows.Cast<DataRow>().Single().ItemArray));

            var search = Field<TextBox>(marks, "txtSearch");
            search.ForeColor = Color.Black;
            search.Text = "S2";
            var grid = Grid(marks, "dgvMarks");
            Assert.Equal("Ravi Kumar", grid.Rows.Cast<DataGridViewRow>().Single().Cells["StudentName"].Value);
            // The click loads S2's row. Only the theory marks change, to 80, and the edit gives
            // total 80 and grade A.
            Invoke(marks, "dgvMarks_CellClick", new DataGridViewCellEventArgs(0, 0));
            Field<TextBox>(marks, "txtTheoryMarks").Text = "80";
            Invoke(marks, "btnEdit_Click");
            Assert.Equal("80 A", string.Join(" ", Db.GetDataTable("SELECT TotalMarks, Grade FROM Exam_Marks WHERE StudentId='S2'").Rows[0].ItemArray));

            // Delete acts on the selected grid row rather than a clicked one, so the single
            // filtered row, S2, is selected by hand.
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Invoke(marks, "btnDelete_Click");
            Assert.Equal(1L, Db.ExecuteScalar<long>("SELECT COUNT(*) FROM Exam_Marks"));
            Assert.Equal(new[] { "✅ Marks Saved Successfully!", "📝 Existing record updated successfully!", "✅ Marks Saved Successfully!",
                "✅ Marks updated successfully!", "Are you sure you want to delete?", "🗑️ Record deleted." }, Messages);
            dash.Dispose();
        }

        [Fact]
        public void MarksEntry_KeepsTwoStudentsOfOneNameApart_AndSavesNothingWithoutAStudent()
        {
            AddClassAndSubject();
            // S3 shares the name Asha Rao but is in section B, so the student list holds two items
            // with that name.
            Db.ExecuteNonQuery("INSERT INTO Students (StudentId, StudentName, Class, Section, RollNo, IsDeleted) VALUES ('S3', 'Asha Rao', '10', 'B', 'S3', 0)");
            var marks = (frmMarksEntry)OpenModule("Marks Entry", out var dash);
            foreach (int item in new[] { 0, 1 })   // the two "Asha Rao" items
            {
                Field<ComboBox>(marks, "cmbStudent").SelectedIndex = item;
                Field<ComboBox>(marks, "cmbExamType").Text = "Final Exam";
                Field<ComboBox>(marks, "cmbSubject").Text = "Maths";
                Field<TextBox>(marks, "txtTheoryMarks").Text = "60";
                Invoke(marks, "btnSave_Click");
            }
            var grid = Grid(marks, "dgvMarks");
            // The row is found by RollNo S3, not by name, so only that student's marks become 75.
            Invoke(marks, "dgvMarks_CellClick", new DataGridViewCellEventArgs(0, grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["RollNo"].Value == "S3").Index));
            Field<TextBox>(marks, "txtTheoryMarks").Text = "75";
            Invoke(marks, "btnEdit_Click");
            // After Clear no student is picked, so this save stops with Student record not found
            // and writes nothing.
            Invoke(marks, "btnClear_Click");
            Field<ComboBox>(marks, "cmbExamType").Text = "Final Exam";
            Invoke(marks, "btnSave_Click");

            Assert.Equal(new[] { "S1 A 60.0", "S3 B 75.0" }, Db.GetDataTable("SELECT StudentId || ' ' || Section || ' ' || TotalMarks FROM Exam_Marks ORDER BY StudentId")
                .AsEnumerable().Select(r => r[0].ToString()));
            Assert.Equal("⚠️ Student record not found!", Messages.Last());
            dash.Dispose();
        }

        [Fact]
        public void PassNeedsAThirdOfTheMarks_InTheResultAndTheReport_AndTheReportKeepsToItsFilters()
        {
            AddClassAndSubject();
            var marks = (frmMarksEntry)OpenModule("Marks Entry", out var dash);
            // 33 and 32.5 lie on either side of the pass line. 33 gives D and Pass, 32.5 gives F
            // and Fail, both in the result list and in the report.
            EnterMarks(marks, "Asha Rao", "33", "", "");
            EnterMarks(marks, "Ravi Kumar", "32.5", "", "");
            dash.Dispose();

            // Results are generated directly through the helper for session 2025-2026, not through
            // the Result screen.
            Assert.True(ResultHelper.GenerateFromMarks("2025-2026"));
            Assert.Equal(new[] { "S1 D Pass", "S2 F Fail" }, ResultHelper.GetList().AsEnumerable().Select(r => $"{r["StudentId"]} {r["Grade"]} {r["ResultStatus"]}"));

            var report = ExamReport(out dash, "10");
            Assert.Equal(new[] { "Asha Rao 33.00 D Pass", "Ravi Kumar 32.50 F Fail" }, ReportRows(report));
            Field<ComboBox>(report, "cmbClass").Text = "9";
            Invoke(report, "btnViewReport_Click");
            Assert.Equal(0, Grid(report, "dgvReport").Rows.Count);
            // The first two messages are the marks-entry saves; viewing the report for class 9
            // adds only the no-records warning.
            Assert.Equal(new[] { "⚠️ No records found for the selected filters." }, Messages.Skip(2));
            dash.Dispose();
        }

        [Fact]
        public void QuestionBank_SavesEditsFiltersAndDeletes()
        {
            var bank = (frmQuestionBank)OpenModule("Question Bank", out var dash);
            AddQuestion(bank, "Maths", "Algebra", "Short", "Solve x + 2 = 5", 2);
            AddQuestion(bank, "Maths", "Geometry", "Long", "Prove the angle sum of a triangle", 5);
            AddQuestion(bank, "Science", "Cells", "Short", "Name the cell organelles", 3);
            var grid = Grid(bank, "dgvQuestions");
            // The filter takes subject Maths and chapter text Alg, so only the Algebra question is
            // left.
            Field<ComboBox>(bank, "cmbSubject").Text = "Maths";
            Field<TextBox>(bank, "txtFilterChapter").Text = "Alg";
            Invoke(bank, "btnFilter_Click");
            Assert.Equal("Solve x + 2 = 5", grid.Rows.Cast<DataGridViewRow>().Single().Cells["QuestionText"].Value);

            // After that row is clicked, Add with marks 3 updates the question in place. Its marks
            // become 3, and the grid, now listing all questions again, still has three rows.
            Invoke(bank, "dgvQuestions_CellClick", new DataGridViewCellEventArgs(0, 0));
            Field<NumericUpDown>(bank, "numMarks").Value = 3;
            Invoke(bank, "btnAdd_Click");
            Assert.Equal(3L, Db.ExecuteScalar<long>("SELECT Marks FROM QuestionBank WHERE QuestionText='Solve x + 2 = 5'"));
            Assert.Equal(3, grid.Rows.Count);

            // Delete acts on the selected row, here the Science one.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["SubjectName"].Value.ToString() == "Science").Selected = true;
            Invoke(bank, "btnDelete_Click");
            Assert.Equal(0L, Db.ExecuteScalar<long>("SELECT COUNT(*) FROM QuestionBank WHERE SubjectName='Science'"));
            Assert.Equal(2, grid.Rows.Count);
            dash.Dispose();
        }

        [Fact]
        public void ExamPaper_IsSavedWithItsQuestionsUnderItsOwnId_AndWrittenAsPdf()
        {
            // Both questions are saved through the helper for class 10, Maths, chapter Algebra.
            foreach (var (q, m) in new[] { ("Solve x + 2 = 5", 2), ("Prove the angle sum of a triangle", 5) })
                AcademicsHelper.SaveQuestion(null, "10", "Maths", "Algebra", "Short", q, m, "teacher");
            // An older paper takes PaperId 1, so the new paper must get id 2 and its questions
            // must be stored under 2, not 1.
            Db.ExecuteNonQuery("INSERT INTO ExamPaperMaster (PaperTitle) VALUES ('Older paper')");

            var paper = (frmExamPaper)OpenModule("Exam Paper", out var dash);
            foreach (var (combo, text) in new[] { ("cmbClass", "10"), ("cmbSubject", "Maths") })
            {
                var c = Field<ComboBox>(paper, combo);
                c.ForeColor = Color.Black;
                c.Text = text;
            }
            // The subject-change handler is called directly after the texts are set, to load the
            // questions available for class 10 Maths.
            Invoke(paper, "cmbSubject_SelectedIndexChanged");
            Grid(paper, "dgvAvailable").SelectAll();
            Invoke(paper, "btnAddSelected_Click");
            Field<TextBox>(paper, "txtTitle").Text = "Final Maths";
            Invoke(paper, "btnSavePaper_Click");
            Assert.Equal(2L, Db.ExecuteScalar<long>("SELECT PaperId FROM ExamPaperMaster WHERE PaperTitle='Final Maths'"));
            Assert.Equal(2, AcademicsHelper.GetPaperQuestions(2).Rows.Count);

            string pdf = Path.GetFullPath("paper.pdf");
            SaveAs(pdf);
            Invoke(paper, "btnGeneratePDF_Click");
            // The PDF text is read with the external pdftotext tool. The header's Unit Test exam
            // is not set anywhere in this test.
            string pdfText = Run("pdftotext", $"\"{pdf}\" -");
            Assert.Contains("Class: 10 Subject: Maths Exam: Unit Test", pdfText);
            Assert.Contains("Solve x + 2 = 5 (2 marks)", pdfText);
            Assert.Contains("Prove the angle sum of a triangle (5 marks)", pdfText);
            Assert.Equal(new[] { "✅ Selected question(s) added successfully!", "✅ Exam Paper saved successfully!", "📄 Exam Paper PDF generated successfully!" }, Messages);
            dash.Dispose();
        }

        [Fact]
        public void MarksSheet_SavesSearchesUpdatesAndDeletes()
        {
            var sheet = (frmMarksheet)OpenModule("Marks Sheet", out var dash);
            // Ten boxes are filled, father's name included, so that the later row click can be
            // checked by what it loads back.
            foreach (var (box, text) in new[] { ("txtStudentName", "Asha Rao"), ("txtFatherName", "Mohan Rao"), ("txtClass", "10"), ("txtSection", "A"),
                ("txtRollNo", "S1"), ("txtExamName", "Final Exam"), ("txtSubject", "Maths"), ("txtMarksObtained", "90"), ("txtMaxMarks", "100"), ("txtResultStatus", "Pass") })
                Field<TextBox>(sheet, box).Text = text;
            Invoke(sheet, "btnSave_Click");
            Field<TextBox>(sheet, "txtSearch").Text = "Asha";
            Invoke(sheet, "dgvMarks_CellClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal("Mohan Rao", Field<TextBox>(sheet, "txtFatherName").Text);
            Field<TextBox>(sheet, "txtMarksObtained").Text = "92";
            // A save after the row click updates that marksheet: one row remains, now 92 of 100.
            Invoke(sheet, "btnSave_Click");
            Assert.Equal("Asha Rao 92 100 Pass", string.Join(" ", Db.GetDataTable("SELECT StudentName, MarksObtained, MaxMarks, ResultStatus FROM Marksheet").Rows.Cast<DataRow>().Single().ItemArray));

            Field<TextBox>(sheet, "txtSearch").Text = "Asha";
            Invoke(sheet, "dgvMarks_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(sheet, "btnDelete_Click");
            Assert.Equal(0, Grid(sheet, "dgvMarks").Rows.Count);
            Assert.Equal(new[] { "Marksheet Saved ✔", "Marksheet Updated ✔", "Marksheet Deleted ✔" }, Messages);
            dash.Dispose();
        }

        private static DataGridView Grid(Form form, string name) => Field<DataGridView>(form, name);

        private static void AddClassAndSubject()
        {
            AcademicsHelper.SaveClass(null, "10");
            AcademicsHelper.SaveSubject(null, 0, "Maths", "M1", "", true);
        }

        private static void SaveChapter(frmSyllabus f, string chapter, string description)
        {
            var cls = Field<ComboBox>(f, "cmbClass");
            var subject = Field<ComboBox>(f, "cmbSubject");
            // FindStringExact needs class 10 and Maths already in the lists; a -1 result would
            // leave nothing picked.
            cls.SelectedIndex = cls.FindStringExact("10");
            subject.SelectedIndex = subject.FindStringExact("Maths");
            Field<TextBox>(f, "txtChapter").Text = chapter;
            Field<TextBox>(f, "txtDescription").Text = description;
            Invoke(f, "btnSave_Click");
        }

        /// <summary>A student picked by name in Marks Entry (which fills class, section and roll no), Final Exam in Maths.</summary>
        private static void EnterMarks(frmMarksEntry f, string student, string theory, string practical, string ia)
        {
            var pick = Field<ComboBox>(f, "cmbStudent");
            // FindStringExact takes the first item with that name, which is why the test with two
            // students named Asha Rao sets the indexes itself.
            pick.SelectedIndex = pick.FindStringExact(student);
            Field<ComboBox>(f, "cmbExamType").Text = "Final Exam";
            Field<ComboBox>(f, "cmbSubject").Text = "Maths";
            Field<TextBox>(f, "txtTheoryMarks").Text = theory;
            Field<TextBox>(f, "txtPracticalMarks").Text = practical;
            Field<TextBox>(f, "txtIAMarks").Text = ia;
            Invoke(f, "btnSave_Click");
        }

        private static void AddQuestion(frmQuestionBank f, string subject, string chapter, string type, string question, int marks)
        {
            foreach (var (combo, text) in new[] { ("cmbClass", "10"), ("cmbSubject", subject), ("cmbQType", type) })
            {
                var c = Field<ComboBox>(f, combo);
                c.ForeColor = Color.Black;
                c.Text = text;
            }
            Field<TextBox>(f, "txtChapter").Text = chapter;
            Field<TextBox>(f, "txtQuestion").Text = question;
            Field<NumericUpDown>(f, "numMarks").Value = marks;
            Invoke(f, "btnAdd_Click");
        }

        /// <summary>The Examination Reports screen viewed for a class, section A, the Final Exam in Maths.</summary>
        private static frmExaminationReports ExamReport(out frmDashboard dash, string cls)
        {
            var report = (frmExaminationReports)OpenModule("Examination Reports", out dash);
            foreach (var (combo, text) in new[] { ("cmbClass", cls), ("cmbSection", "A"), ("cmbExamType", "Final Exam"), ("cmbSubject", "Maths") })
                Field<ComboBox>(report, combo).Text = text;
            Invoke(report, "btnViewReport_Click");
            return report;
        }

        /// <summary>
        /// Sorted so that the comparison does not depend on the grid's row order.
        /// </summary>
        private static IEnumerable<string> ReportRows(frmExaminationReports report) =>
            Grid(report, "dgvReport").Rows.Cast<DataGridViewRow>()
                .Select(r => $"{r.Cells["StudentName"].Value} {r.Cells["Percentage"].Value} {r.Cells["Grade"].Value} {r.Cells["Result"].Value}")
                .OrderBy(s => s);

        private static string Run(string file, string args)
        {
            using var p = Process.Start(new ProcessStartInfo(file, args) { RedirectStandardOutput = true, UseShellExecute = false });
            // Output is read to the end before WaitForExit, so a full pipe cannot stall the child
            // process while the test waits on it.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>Answers the next Save dialog (a modal dialog blocks the test until it closes) with a path.</summary>
        private static void SaveAs(string path)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps running inside the modal
            // dialog's message loop and checks for the dialog every 50 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (dialog == null) return;
                // Stopped and disposed before answering, so only the first visible dialog gets
                // answered.
                timer.Stop();
                timer.Dispose();
                // The editable drop-down combo is taken to be the file name box.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
        }
    }
}
