/*
 * Prints text pages under a school letterhead using System.Drawing printing. PrintText and
 * QuickPrint copy the title, the body and the school details from SystemDataHelper into static
 * fields and then start a PrintDocument. Its PrintPage handler, OnPrintPage, reads those fields
 * and draws the header, the title, a rule, as much body as fits and a footer. It then writes the
 * unprinted rest back, so the next page carries on from there. PrintDataTable, PrintFeeReceipt and
 * PrintStudentID only build a body and hand it to PrintText, and ShowPrinterSettings turns grid
 * data into a table for PrintDataTable. Every job shares the static fields, so one job must finish
 * drawing before the next one sets them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    public static class PrintHelper
    {
        /// <summary>
        /// Prints document with a print dialog, using SystemDataHelper for school info
        /// </summary>
        public static void PrintText(string title, string content)
        {
            // Exceptions from reading settings, showing the dialog or printing are logged and not
            // rethrown, so the caller gets no sign that printing failed.
            try
            {
                // Refresh SystemData each time to ensure latest info
                _schoolName = SystemDataHelper.SchoolName;
                // An empty school name stops the job before any dialog appears, so nothing prints
                // without it.
                if (string.IsNullOrEmpty(_schoolName))
                {
                    Logger.Log("⚠ No school name found in SystemDataHelper.");
                    return;
                }

                // These fields must be set before Print because OnPrintPage reads them instead of
                // taking arguments, and _contentToPrint is used up page by page.
                _title = title;
                _contentToPrint = content;
                _schoolAddress = SystemDataHelper.Address;
                _schoolPhone = SystemDataHelper.Phone;
                _schoolEmail = SystemDataHelper.Email;
                _logoPath = SystemDataHelper.LogoPath;

                using (PrintDocument printDoc = new PrintDocument())
                {
                    // OnPrintPage runs once for each page while Print executes.
                    printDoc.PrintPage += OnPrintPage;
                    // Margins are in hundredths of an inch: 50 on the left and right, 70 on the
                    // top and bottom. OnPrintPage lays everything out inside the e.MarginBounds
                    // that these produce.
                    printDoc.DefaultPageSettings.Margins = new Margins(50, 50, 70, 70);

                    using (PrintDialog printDialog = new PrintDialog())
                    {
                        printDialog.Document = printDoc;
                        // Page ranges and selection are turned off because OnPrintPage ignores
                        // them and always prints the remaining body from its start.
                        printDialog.AllowSomePages = false;
                        printDialog.AllowSelection = false;
                        printDialog.UseEXDialog = true; // Modern print dialog

                        if (printDialog.ShowDialog() == DialogResult.OK)
                        {
                            printDoc.PrinterSettings = printDialog.PrinterSettings;
                            printDoc.Print();
                        }
                        else
                        {
                            Logger.Log("🛑 Printing cancelled by user.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("⚠ Print failed: " + ex.Message);
            }
        }

        // --- Fonts and Content ---
        private static string _contentToPrint = string.Empty;
        private static string _title = string.Empty;
        /// <summary>
        /// The fonts are created once and shared by every job.
        /// </summary>
        private static readonly Font _fontNormal = new Font("Segoe UI", 10);
        private static readonly Font _fontBold = new Font("Segoe UI", 12, FontStyle.Bold);
        private static readonly Font _fontTitle = new Font("Segoe UI", 14, FontStyle.Bold);

        // School info from SystemDataHelper
        private static string _schoolName = string.Empty;
        private static string _schoolAddress = string.Empty;
        private static string _schoolPhone = string.Empty;
        private static string _schoolEmail = string.Empty;
        private static string _logoPath = string.Empty;

        /// <summary>
        /// Print event handler to draw header, content, and footer
        /// </summary>
        private static void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Draws one page from the top down by moving yPos in fixed steps. With an 850 by 1100
            // page and these margins, yPos starts at 70. It reaches 115 after the name and
            // address, 135 with a contact line, 155 after the gap, 195 after the title and 215
            // after the rule.
            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            float rightMargin = e.MarginBounds.Right;
            float yPos = topMargin;

            // --- Print Logo (top-left) ---
            if (!string.IsNullOrEmpty(_logoPath) && File.Exists(_logoPath))
            {
                try
                {
                    using (Image logo = Image.FromFile(_logoPath))
                    {
                        e.Graphics.DrawImage(logo, leftMargin, yPos, 70, 70);
                    }
                }
                catch { }
            }

            // School Name and contact info to the right of logo
            float schoolInfoX = string.IsNullOrEmpty(_logoPath) ? leftMargin : leftMargin + 80;

            e.Graphics.DrawString(_schoolName, _fontBold, Brushes.DarkBlue, schoolInfoX, yPos);
            yPos += 25;
            e.Graphics.DrawString(_schoolAddress, _fontNormal, Brushes.Black, schoolInfoX, yPos);
            yPos += 20;

            // When both phone and email are present they are joined with a bar, otherwise
            // whichever one exists is used. When both are empty the line and its 20-unit step are
            // left out.
            if (!string.IsNullOrEmpty(_schoolPhone) || !string.IsNullOrEmpty(_schoolEmail))
            {
                string contact = string.Empty;
                if (!string.IsNullOrEmpty(_schoolPhone) && !string.IsNullOrEmpty(_schoolEmail))
                    contact = $"{_schoolPhone} | {_schoolEmail}";
                else if (!string.IsNullOrEmpty(_schoolPhone))
                    contact = _schoolPhone;
                else if (!string.IsNullOrEmpty(_schoolEmail))
                    contact = _schoolEmail;

                e.Graphics.DrawString(contact, new Font("Segoe UI", 9, FontStyle.Italic), Brushes.Gray, schoolInfoX, yPos);
                yPos += 20;
            }

            // An extra 20-unit gap separates the header block from the title.
            yPos += 20;

            // Title
            e.Graphics.DrawString(_title, _fontTitle, Brushes.DarkRed, leftMargin, yPos);
            yPos += 40;

            // Horizontal line
            e.Graphics.DrawLine(Pens.Gray, leftMargin, yPos, rightMargin, yPos);
            yPos += 20;

            // Content
            RectangleF contentArea = new RectangleF(
                leftMargin,
                yPos,
                e.MarginBounds.Width,
                e.MarginBounds.Height - yPos - 40);
            string remaining = _contentToPrint ?? string.Empty;
            int charsFitted, linesFilled;
            // MeasureString, given the box size and the same format used for drawing, reports how
            // many characters fit, so exactly that prefix is drawn.
            e.Graphics.MeasureString(remaining, _fontNormal, contentArea.Size, StringFormat.GenericDefault, out charsFitted, out linesFilled);
            e.Graphics.DrawString(remaining.Substring(0, charsFitted), _fontNormal, Brushes.Black, contentArea, StringFormat.GenericDefault);
            // The printed prefix is removed, so the next page starts at the first unprinted
            // character. For example, a 5000-character body with 3200 fitting leaves 1800 for page
            // two. If nothing fits, the rest is dropped, which ends the job instead of producing
            // empty pages.
            _contentToPrint = charsFitted > 0 ? remaining.Substring(charsFitted) : string.Empty;

            // Footer
            string footerText = $"Printed on: {DateTime.Now:dd/MM/yyyy hh:mm tt}";
            SizeF footerSize = e.Graphics.MeasureString(footerText, _fontNormal);
            e.Graphics.DrawString(footerText, _fontNormal, Brushes.Gray,
                leftMargin,
                e.MarginBounds.Bottom - footerSize.Height);

            // Another PrintPage event follows only while body text remains.
            e.HasMorePages = _contentToPrint.Length > 0;
        }

        /// <summary>
        /// Optional: Print DataTable with headers
        /// </summary>
        public static void PrintDataTable(string title, DataTable dataTable)
        {
            // A null or empty table is logged and nothing prints, not even a page with headers
            // only.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                Logger.Log("⚠ No data to print.");
                return;
            }

            // Format the DataTable as text
            string content = FormatDataTableAsText(dataTable);
            PrintText(title, content);
        }

        /// <summary>
        /// Renders the table as plain text, padding every header and cell to 20 characters under a
        /// dash rule 20 characters per column wide, so 3 columns give 60 dashes. Values longer than
        /// 20 are not cut, so they push later cells to the right. Null and DBNull cells become
        /// empty text.
        /// </summary>
        private static string FormatDataTableAsText(DataTable dataTable)
        {
            StringBuilder sb = new StringBuilder();

            // Add column headers
            foreach (DataColumn column in dataTable.Columns)
            {
                sb.Append(column.ColumnName.PadRight(20));
            }
            sb.AppendLine();
            sb.AppendLine(new string('-', dataTable.Columns.Count * 20));

            // Add data rows
            foreach (DataRow row in dataTable.Rows)
            {
                foreach (var item in row.ItemArray)
                {
                    sb.Append((item?.ToString() ?? "").PadRight(20));
                }
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Print fee receipt with specific formatting
        /// </summary>
        public static void PrintFeeReceipt(string studentName, string studentClass, string receiptNo,
            DateTime paymentDate, decimal amount, string paymentMode, string feeHead = "")
        {
            // The verbatim string keeps its line breaks and begins with a blank line. The Fee Head
            // line appears only when feeHead is not empty. The amount uses N2, so 1500 prints as
            // 1,500.00 in cultures that group with commas.
            string content = $@"
FEE RECEIPT
Receipt No: {receiptNo}
Date: {paymentDate:dd/MM/yyyy}

Student Name: {studentName}
Class: {studentClass}
{(string.IsNullOrEmpty(feeHead) ? "" : "Fee Head: " + feeHead + "\n")}
Amount Paid: ₹{amount:N2}
Payment Mode: {paymentMode}

This is a computer-generated receipt.
Signature: ________________

Thank you for your payment!";

            PrintText("FEE RECEIPT", content);
        }

        /// <summary>
        /// Print student ID card
        /// </summary>
        public static void PrintStudentID(string studentName, string studentId, string studentClass,
            string section, string photoPath, DateTime validUntil)
        {
            // The emergency phone is read from SystemDataHelper when the body is built. validUntil
            // shows only the month and the year.
            string content = $@"
STUDENT ID CARD

Name: {studentName}
ID: {studentId}
Class: {studentClass} - {section}
Valid Until: {validUntil:MMM yyyy}

In case of emergency, contact school office.
{SystemDataHelper.Phone}";

            PrintText("STUDENT ID CARD", content);
        }

        /// <summary>
        /// Quick print without preview
        /// </summary>
        public static void QuickPrint(string title, string content)
        {
            // Does the same setup as PrintText but prints straight away on the default printer,
            // with no dialog.
            try
            {
                _schoolName = SystemDataHelper.SchoolName;
                if (string.IsNullOrEmpty(_schoolName))
                {
                    Logger.Log("⚠ No school name found for QuickPrint.");
                    return;
                }
                
                _title = title;
                _contentToPrint = content;
                _schoolAddress = SystemDataHelper.Address;
                _schoolPhone = SystemDataHelper.Phone;
                _schoolEmail = SystemDataHelper.Email;
                _logoPath = SystemDataHelper.LogoPath;

                using (PrintDocument printDoc = new PrintDocument())
                {
                    printDoc.PrintPage += OnPrintPage;
                    printDoc.DefaultPageSettings.Margins = new Margins(50, 50, 70, 70);
                    printDoc.Print();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("⚠ Quick print failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows printer settings dialog — auto grabs grid data instead of manual string
        /// </summary>
        public static void ShowPrinterSettings()
        {
            // On OK this prints data taken from a grid, and on cancel nothing happens.
            try
            {
                using (PrintDialog pd = new PrintDialog())
                {
                    pd.AllowSomePages = true;
                    pd.AllowSelection = true;
                    pd.ShowHelp = true;
                    pd.UseEXDialog = false; // Classic dialog layout

                    PrintDocument pdoc = new PrintDocument();
                    pd.Document = pdoc;

                    if (pd.ShowDialog() == DialogResult.OK)
                    {
                        // Info from SystemDataHelper
                        string schoolName = SystemDataHelper.SchoolName;
                        string schoolAddress = SystemDataHelper.Address;
                        string schoolPhone = SystemDataHelper.Phone;
                        string schoolEmail = SystemDataHelper.Email;

                        // Find active form
                        Form activeForm = Application.OpenForms[Application.OpenForms.Count - 1];

                        // Find first DataGridView on active form
                        DataGridView grid = FindDataGridViewRecursive(activeForm.Controls);

                        if (grid == null)
                        {
                            MessageBox.Show("⚠ No DataGridView found to print.", "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Convert grid to DataTable
                        DataTable dt = new DataTable();
                        // Each grid column becomes a table column named by its header text. Two
                        // columns with the same header make Add throw, and the catch reports it.
                        foreach (DataGridViewColumn col in grid.Columns)
                        {
                            dt.Columns.Add(col.HeaderText);
                        }

                        foreach (DataGridViewRow row in grid.Rows)
                        {
                            // The new-row placeholder at the bottom of the grid is skipped. Each
                            // cell is stored by position as text, with null stored as empty.
                            if (!row.IsNewRow)
                            {
                                DataRow dr = dt.NewRow();
                                for (int i = 0; i < grid.Columns.Count; i++)
                                {
                                    dr[i] = row.Cells[i].Value?.ToString() ?? "";
                                }
                                dt.Rows.Add(dr);
                            }
                        }

                        // Use your central PrintHelper to print DataTable
                        PrintDataTable(schoolName + " - Fee Structure", dt);

                        // The log entry is written whether or not the later dialog is confirmed.
                        Logger.Log($"✅ Printed grid data from {activeForm.Name} using {pdoc.PrinterSettings.PrinterName}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are both logged and shown to the user.
                Logger.Log("❌ ShowPrinterSettings Error: " + ex.Message);
                MessageBox.Show("Printer settings failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Helper: Finds first DataGridView recursively on a controls collection
        /// </summary>
        private static DataGridView FindDataGridViewRecursive(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                if (ctl is DataGridView dgv)
                    return dgv;
                if (ctl.HasChildren)
                {
                    DataGridView result = FindDataGridViewRecursive(ctl.Controls);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }
    }
}
