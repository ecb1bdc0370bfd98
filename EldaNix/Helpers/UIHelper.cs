/*
 * Fills WinForms combo boxes with academic lists such as classes, subjects, sections, sessions,
 * exam types and question types. When a data source returns nothing or throws, a fixed list is
 * used instead. Class and subject combos go through SetupCombo, which makes them editable with
 * autocomplete and shows gray placeholder text that clears on focus and comes back when the box is
 * left empty. SetPlaceholder gives text boxes the same behaviour. BindAcademicDropdowns scans a
 * form's controls and picks the filler for each from its control name.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq; // For .OfType()
using System.Drawing;

namespace EldaNix.Helpers
{
    public static class UIHelper
    {
        // ================= CLASS COMBO =================
        public static void FillClassCombo(ComboBox combo, string placeholder = "Select / Enter Class")
        {
            try
            {
                // A null or empty result from the academic data falls back to the built-in
                // Nursery–12 list.
                var classes = AcademicsHelper.GetAutoClassList();
                if (classes == null || classes.Count == 0)
                {
                    classes = new List<string>
                    {
                        "Nursery", "LKG", "UKG",
                        "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12"
                    };
                }
                // The class list is placed in the combo along with autocomplete and the
                // placeholder.
                SetupCombo(combo, classes, placeholder);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("⚠ Class load failed:\n" + ex.Message);
            }
        }

        // ================= SUBJECT COMBO =================
        public static void FillSubjectCombo(ComboBox combo, string placeholder = "Select / Enter Subject")
        {
            try
            {
                // Every row's SubjectName becomes one entry, and five default subjects are used
                // only when there are no rows.
                var dt = AcademicsHelper.GetSubjects();
                List<string> subjects = new List<string>();

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                        subjects.Add(row["SubjectName"].ToString());
                }
                else
                {
                    subjects.AddRange(new[] { "English", "Hindi", "Maths", "Science", "Computer" });
                }

                SetupCombo(combo, subjects, placeholder);
            }
            catch (Exception ex)
            {
                // On error a message box is shown, and the combo keeps whatever state it had.
                System.Windows.Forms.MessageBox.Show("⚠ Subject load failed:\n" + ex.Message);
            }
        }

        // ================= SECTION COMBO =================
        public static void FillSectionCombo(ComboBox combo)
        {
            combo.Items.Clear();
            combo.Items.AddRange(new object[] { "A", "B", "C", "D" });
            // The first section, "A", is preselected.
            if (combo.Items.Count > 0) combo.SelectedIndex = 0;
        }

        // ================= SESSION COMBO =================
        public static void FillSessionCombo(ComboBox combo)
        {
            combo.Items.Clear();
            try
            {
                // The fallback below runs only when GetList throws. An empty list leaves the combo
                // empty with nothing selected.
                var sessions = AppMasterHelper.Session.GetList();
                combo.Items.AddRange(sessions.ToArray());
                if (combo.Items.Count > 0) combo.SelectedIndex = 0;
            }
            catch
            {
                // With Y as the current year, the fallback offers "(Y-1)-Y" and "Y-(Y+1)" and
                // selects the earlier one.
                combo.Items.AddRange(new object[]
                {
                    $"{DateTime.Now.Year - 1}-{DateTime.Now.Year}",
                    $"{DateTime.Now.Year}-{DateTime.Now.Year + 1}"
                });
                combo.SelectedIndex = 0;
            }
        }

        // ================= EXAM TYPE COMBO =================
        public static void FillExamTypeCombo(ComboBox combo)
        {
            combo.Items.Clear();
            combo.Items.AddRange(new object[] { "Unit Test", "Mid Term", "Final Exam", "Practical" });
            if (combo.Items.Count > 0) combo.SelectedIndex = 0;
        }

        // ================= PLACEHOLDER FOR TEXTBOX =================
        public static void SetPlaceholder(TextBox txt, string placeholder)
        {
            // A null text box is ignored.
            if (txt == null) return;

            // The gray colour is what marks the text as a placeholder. The focus handler checks
            // the colour, not the text, so real input that happens to equal the placeholder is
            // kept.
            txt.ForeColor = System.Drawing.Color.Gray;
            txt.Text = placeholder;

            EventHandler onGotFocus = (s, e) =>
            {
                if (txt.ForeColor == System.Drawing.Color.Gray)
                {
                    txt.Text = "";
                    txt.ForeColor = System.Drawing.Color.Black;
                }
            };

            EventHandler onLostFocus = (s, e) =>
            {
                // Empty or whitespace-only input is replaced by the placeholder when focus leaves
                // the box.
                if (string.IsNullOrWhiteSpace(txt.Text))
                {
                    txt.ForeColor = System.Drawing.Color.Gray;
                    txt.Text = placeholder;
                }
            };

            txt.GotFocus -= onGotFocus;
            txt.GotFocus += onGotFocus;
            txt.LostFocus -= onLostFocus;
            txt.LostFocus += onLostFocus;
        }

        // ================= HELPER: Setup Combo with Placeholder, Dynamic List & Auto-Complete =================
        private static void SetupCombo(ComboBox combo, List<string> items, string placeholder)
        {
            // A null combo is ignored.
            if (combo == null) return;

            combo.Items.Clear();
            combo.Items.AddRange(items.ToArray());

            // DropDown style lets the user type values that are not in the list.
            combo.DropDownStyle = ComboBoxStyle.DropDown;
            combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            combo.AutoCompleteSource = AutoCompleteSource.ListItems;

            var autoCol = new AutoCompleteStringCollection();
            autoCol.AddRange(items.ToArray());
            combo.AutoCompleteCustomSource = autoCol;

            // While the text is gray, reading combo.Text returns the placeholder string rather
            // than an empty value.
            combo.ForeColor = Color.Gray;
            combo.Text = placeholder;

            EventHandler onGotFocus = (s, e) =>
            {
                // The text is cleared only while it is still the gray placeholder, so a real
                // selection survives when the box is focused again.
                if (combo.ForeColor == Color.Gray)
                {
                    combo.Text = "";
                    combo.ForeColor = Color.Black;
                }
            };

            EventHandler onLostFocus = (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(combo.Text))
                {
                    combo.ForeColor = Color.Gray;
                    combo.Text = placeholder;
                }
            };

            combo.GotFocus -= onGotFocus;
            combo.GotFocus += onGotFocus;
            combo.LostFocus -= onLostFocus;
            combo.LostFocus += onLostFocus;
        }

        // ================= BIND ALL ACADEMIC DROPDOWNS AUTOMATICALLY =================
        public static void BindAcademicDropdowns(Form form)
        {
            // A null form is ignored.
            if (form == null) return;

            // Only the form's direct children are visited, so combos inside panels or group boxes
            // are not filled.
            foreach (var control in form.Controls.OfType<ComboBox>())
            {
                // The first name match wins, in the order class, subject, section, session, exam,
                // so "cmbClassSection" receives the class list.
                string name = control.Name.ToLower();

                if (name.Contains("class"))
                    FillClassCombo(control, "Select / Enter Class");
                else if (name.Contains("subject"))
                    FillSubjectCombo(control, "Select / Enter Subject");
                else if (name.Contains("section"))
                    FillSectionCombo(control);
                else if (name.Contains("session"))
                    FillSessionCombo(control);
                else if (name.Contains("examtype") || name.Contains("exam"))
                    FillExamTypeCombo(control);
            }

            foreach (var txt in form.Controls.OfType<TextBox>())
            {
                // Text boxes whose name contains "search" get the search placeholder.
                if (txt.Name.ToLower().Contains("search"))
                    SetPlaceholder(txt, "🔍 Search...");
            }
        }

        // ================= FILL QUESTION TYPE COMBO =================
        public static void FillQTypeCombo(ComboBox combo)
        {
            try
            {
                combo.Items.Clear();
                combo.Items.AddRange(new object[]
                {
                    "Objective", "Very Short", "Short", "Long"
                });
                // "Objective" is preselected.
                if (combo.Items.Count > 0) combo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("⚠ Question Type combo load failed:\n" + ex.Message);
            }
        }
    }
}
