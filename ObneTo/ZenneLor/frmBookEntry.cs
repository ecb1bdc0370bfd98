/*
 * A form built wholly in code for listing, searching, adding, editing and soft-deleting library
 * books. The field editBookId decides the mode: 0 means a new book, and clicking a grid row loads
 * that book into the inputs and stores its id, so Save then updates it and Delete marks it
 * deleted. Each save or delete clears the inputs, returns to insert mode and reloads the grid.
 * Every database call opens its own connection to the file path from AppMasterHelper.Database.Path
 * and disposes it afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public class frmBookEntry : Form
    {
        /// <summary>
        /// The id of the book loaded from the grid, or 0 for none; CellClick sets it and ClearForm
        /// resets it.
        /// </summary>
        int editBookId = 0;

        public frmBookEntry()
        {
            // The controls must exist before SetupGrid and LoadBooks use them, and the database is
            // initialised before the first query.
            InitializeComponent();

            AppMasterHelper.Database.Initialize();

            SetupGrid();
            LoadBooks();

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvBooks.CellClick += dgvBooks_CellClick;
        }

        private SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");
        }

        // ================= LOAD =================
        private void LoadBooks(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Deleted rows are hidden, and a row matches when the search text is found in any
                // of the four text columns.
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(@"
SELECT BookId, BookName, AuthorName, Category, Publisher,
       ISBN, Price, TotalQty, AvailableQty
FROM Library_BookMaster
WHERE IFNULL(IsDeleted,0)=0
AND (
    BookName LIKE @s OR
    AuthorName LIKE @s OR
    Category LIKE @s OR
    ISBN LIKE @s
)
ORDER BY BookName", con))
                {
                    // The text is wrapped in % for a contains match; an empty search gives "%%",
                    // which matches any non-null value, so every listed book with one of those
                    // columns set is shown.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // AutoGenerateColumns is off, so only the nine columns made in SetupGrid
                    // appear.
                    dgvBooks.DataSource = dt;
                }
            }
        }

        // ================= SAVE / UPDATE =================
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtBookName.Text))
            {
                MessageBox.Show("⚠ Book Name required");
                return;
            }

            decimal price;
            int total, available;
            // All three must parse in the current culture; an empty or non-numeric value in any of
            // them stops the save before the database is opened.
            if (!decimal.TryParse(txtPrice.Text.Trim(), out price) ||
                !int.TryParse(txtTotalQty.Text.Trim(), out total) ||
                !int.TryParse(txtAvailableQty.Text.Trim(), out available))
            {
                MessageBox.Show("⚠ Price and Quantity must be numbers");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Insert mode also sets IsActive, IsDeleted and CreatedOn, while an update leaves
                // those columns unchanged.
                string q = editBookId == 0 ? @"
INSERT INTO Library_BookMaster
(BookName,AuthorName,Category,Publisher,ISBN,
 Price,TotalQty,AvailableQty,IsActive,IsDeleted,CreatedOn)
VALUES
(@bn,@an,@cat,@pub,@isbn,@price,@tq,@aq,1,0,@dt)" : @"
UPDATE Library_BookMaster SET
BookName=@bn,
AuthorName=@an,
Category=@cat,
Publisher=@pub,
ISBN=@isbn,
Price=@price,
TotalQty=@tq,
AvailableQty=@aq
WHERE BookId=@id";

                using (SQLiteCommand cmd = new SQLiteCommand(q, con))
                {
                    cmd.Parameters.AddWithValue("@bn", txtBookName.Text.Trim());
                    cmd.Parameters.AddWithValue("@an", txtAuthor.Text.Trim());
                    cmd.Parameters.AddWithValue("@cat", txtCategory.Text.Trim());
                    cmd.Parameters.AddWithValue("@pub", txtPublisher.Text.Trim());
                    cmd.Parameters.AddWithValue("@isbn", txtISBN.Text.Trim());
                    cmd.Parameters.AddWithValue("@price", price);
                    cmd.Parameters.AddWithValue("@tq", total);
                    cmd.Parameters.AddWithValue("@aq", available);
                    // Only the INSERT text refers to @dt, which holds today's date as yyyy-MM-dd.
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    // @id is bound only in edit mode, where the UPDATE needs it.
                    if (editBookId > 0)
                        cmd.Parameters.AddWithValue("@id", editBookId);

                    cmd.ExecuteNonQuery();
                }
            }

            // The message is chosen before ClearForm sets editBookId back to 0, so it names the
            // mode that was actually used.
            MessageBox.Show(editBookId == 0 ? "✅ Book Saved Successfully!" : "✅ Book Updated Successfully!");
            ClearForm();
            LoadBooks();
        }

        // ================= DELETE (SOFT) =================
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no book loaded from the grid there is nothing to delete.
            if (editBookId == 0) return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // The row stays in the table; LoadBooks leaves it out from now on.
                using (SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE Library_BookMaster SET IsDeleted=1 WHERE BookId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editBookId);
                    cmd.ExecuteNonQuery();
                }
            }

            MessageBox.Show("✅ Book Deleted!");
            ClearForm();
            LoadBooks();
        }

        // ================= SEARCH =================
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke runs a new query.
            LoadBooks(txtSearch.Text.Trim());
        }

        // ================= GRID CLICK =================
        private void dgvBooks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row gives -1.
            if (e.RowIndex < 0) return;

            // Rows are bound to a DataTable, so each row's item is a DataRowView.
            DataRow r = ((DataRowView)dgvBooks.Rows[e.RowIndex].DataBoundItem).Row;

            // From here, Save updates this book and Delete marks it deleted.
            editBookId = Convert.ToInt32(r["BookId"]);
            txtBookName.Text = r["BookName"].ToString();
            txtAuthor.Text = r["AuthorName"].ToString();
            txtCategory.Text = r["Category"].ToString();
            txtPublisher.Text = r["Publisher"].ToString();
            txtISBN.Text = r["ISBN"].ToString();
            txtPrice.Text = r["Price"].ToString();
            txtTotalQty.Text = r["TotalQty"].ToString();
            txtAvailableQty.Text = r["AvailableQty"].ToString();
        }

        // ================= GRID =================
        private void SetupGrid()
        {
            // Each DataPropertyName below must match a column name in LoadBooks' SELECT.
            dgvBooks.Columns.Clear();
            dgvBooks.ReadOnly = true;
            dgvBooks.AllowUserToAddRows = false;
            dgvBooks.AllowUserToDeleteRows = false;
            dgvBooks.RowHeadersVisible = false;
            dgvBooks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBooks.AutoGenerateColumns = false;

            dgvBooks.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvBooks.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Bold);

            dgvBooks.Columns.Add(Col("BookId", "ID", "BookId", 50));
            dgvBooks.Columns.Add(Col("BookName", "Book", "BookName", 180));
            dgvBooks.Columns.Add(Col("AuthorName", "Author", "AuthorName", 140));
            dgvBooks.Columns.Add(Col("Category", "Category", "Category", 100));
            dgvBooks.Columns.Add(Col("Publisher", "Publisher", "Publisher", 120));
            dgvBooks.Columns.Add(Col("ISBN", "ISBN", "ISBN", 110));
            dgvBooks.Columns.Add(Col("Price", "Price", "Price", 70));
            dgvBooks.Columns.Add(Col("TotalQty", "Total", "TotalQty", 60));
            dgvBooks.Columns.Add(Col("AvailableQty", "Available", "AvailableQty", 70));
        }

        private DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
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

        // ================= CLEAR =================
        private void ClearForm()
        {
            // Returns the form to insert mode; the search box keeps its text.
            editBookId = 0;

            txtBookName.Clear();
            txtAuthor.Clear();
            txtCategory.Clear();
            txtPublisher.Clear();
            txtISBN.Clear();
            txtPrice.Clear();
            txtTotalQty.Clear();
            txtAvailableQty.Clear();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DataGridView dgvBooks;
        private TextBox txtBookName, txtAuthor, txtCategory, txtPublisher, txtISBN;
        private TextBox txtPrice, txtTotalQty, txtAvailableQty, txtSearch;
        private Button btnSave, btnDelete;
        private Panel panel1;
        private Label label1;

        /// <summary>
        /// Adds the box to panel1, so it may only be called after panel1 has been created; the hint
        /// uses the placeholder bridge.
        /// </summary>
        private TextBox Input(string placeholder, int x, int y, int width)
        {
            TextBox t = new TextBox();
            t.Location = new Point(x, y);
            t.Size = new Size(width, 23);
            t.PlaceholderText = placeholder;
            panel1.Controls.Add(t);
            return t;
        }

        /// <summary>
        /// panel1 is created here before the Input calls that add the text boxes to it.
        /// </summary>
        private void InitializeComponent()
        {
            dgvBooks = new DataGridView();
            btnSave = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(dgvBooks)).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // label1
            label1.Text = "📚 Library - Book Entry";
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Dock = DockStyle.Top;
            label1.Height = 45;
            panel1.Controls.Add(label1);
            // inputs
            txtSearch = Input("🔍 Live Search Book / Author / ISBN...", 15, 55, 260);
            txtBookName = Input("Book Name", 15, 85, 180);
            txtAuthor = Input("Author", 205, 85, 140);
            txtCategory = Input("Category", 355, 85, 110);
            txtPublisher = Input("Publisher", 475, 85, 130);
            txtISBN = Input("ISBN", 615, 85, 120);
            txtPrice = Input("Price", 745, 85, 70);
            txtTotalQty = Input("Total Qty", 825, 85, 60);
            txtAvailableQty = Input("Available", 895, 85, 60);
            // buttons
            btnSave.Location = new Point(15, 115);
            btnSave.Size = new Size(90, 28);
            btnSave.Text = "💾 Save";
            btnSave.Click += btnSave_Click;
            btnDelete.Location = new Point(115, 115);
            btnDelete.Size = new Size(90, 28);
            btnDelete.Text = "🗑 Delete";
            btnDelete.Click += btnDelete_Click;
            // dgvBooks
            dgvBooks.Location = new Point(15, 150);
            dgvBooks.Size = new Size(940, 380);
            // panel1
            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = Color.Gainsboro;
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvBooks);
            Controls.Add(panel1);
            // Form
            Text = "Library - Book Entry";
            ClientSize = new Size(980, 560);
            ((System.ComponentModel.ISupportInitialize)(dgvBooks)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
