/*
 * Lists students in a grid with a count, preparing the database and student table on load and
 * requerying on each search-box change.
 */
using System;
using System.Data;
using System.Windows.Forms;

using EldaNix;

namespace ObneTo.Forms
{
    public partial class frmStudentList : Form
    {
        public frmStudentList()
        {
            InitializeComponent();
        }

        private void frmStudentList_Load(object sender, EventArgs e)
        {
            // Both setup calls run before the first query is sent by LoadStudents.
            AppMasterHelper.Database.Initialize();
            AppMasterHelper.Student.EnsureTable();
            LoadStudents("");
        }

        private void LoadStudents(string search)
        {
            DataTable dt = AppMasterHelper.Student.GetList(search);
            dgvStudents.DataSource = dt;
            lblTotal.Text = $"Total Students: {dt.Rows.Count}";
        }

        /// <summary>
        /// Trimmed, so surrounding spaces don't change the search.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e) => LoadStudents(txtSearch.Text.Trim());
    }
}
