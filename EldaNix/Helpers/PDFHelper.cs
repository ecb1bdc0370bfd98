/*
 * Builds a PDF report and saves it to the given path: a letterhead from the stored system settings
 * (an optional logo, then name, address line and contact line), a centred title, the content drawn
 * line by line across as many pages as it needs, and a footer. The settings must exist and carry a
 * name before anything is drawn. Any failure, from reading settings to saving, is logged and
 * rethrown as a plain Exception whose message starts with "PDF Export Failed:" and carries the
 * original message.
 */
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using EldaNix.Models;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    public static class PDFHelper
    {
        public static void ExportToPDF(string title, string content, string filePath)
        {
            try
            {
                var sys = AppHelper.GetSystemSettings();
                if (sys == null || string.IsNullOrWhiteSpace(sys.Name))
                    throw new InvalidOperationException("System Settings not configured!");

                string fullPath = filePath;
                // GetDirectoryName gives null for a root path and an empty string for a bare file
                // name; both become "", so no folder is created and the path is used as given.
                string dir = Path.GetDirectoryName(fullPath) ?? "";
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                using (var doc = new PdfDocument())
                {
                    doc.Info.Title = title ?? "Document";
                    PdfPage page = doc.AddPage();
                    XGraphics gfx = XGraphics.FromPdfPage(page);

                    XFont titleFont = new("Segoe UI", 14, XFontStyleEx.Bold);
                    XFont headerFont = new("Segoe UI", 10, XFontStyleEx.Regular);
                    XFont footerFont = new("Segoe UI", 8, XFontStyleEx.Regular);

                    double margin = 40;
                    // y is the running top edge, in points, of the next item: the name is drawn at
                    // 40, the address at 65, the contact line at 80, the title at 120, and content
                    // starts at 150.
                    double y = margin;

                    // ✅ Logo
                    if (!string.IsNullOrEmpty(sys.LogoPath) && File.Exists(sys.LogoPath))
                    {
                        // A missing-format or unreadable logo is only logged and the report is
                        // still produced without it; the 60×60 logo at (40,40) is why the header
                        // text starts at x = 120.
                        try
                        {
                            using (var img = XImage.FromFile(sys.LogoPath))
                                gfx.DrawImage(img, margin, margin, 60, 60);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("⚠ Logo load failed: " + ex.Message);
                        }
                    }

                    // ✅ School Info
                    gfx.DrawString(sys.Name, titleFont, XBrushes.DarkBlue,
                        new XRect(120, y, page.Width - 160, 25), XStringFormats.TopLeft);
                    y += 25;
                    gfx.DrawString($"{sys.Address}, {sys.City} - {sys.PinCode}", headerFont, XBrushes.Black,
                        new XRect(120, y, page.Width - 160, 20), XStringFormats.TopLeft);
                    y += 15;
                    gfx.DrawString($"Phone: {sys.Phone} | Email: {sys.Email}", footerFont, XBrushes.Gray,
                        new XRect(120, y, page.Width - 160, 20), XStringFormats.TopLeft);
                    y += 40;

                    // ✅ Title
                    gfx.DrawString(title, titleFont, XBrushes.Black,
                        new XRect(0, y, page.Width, 25), XStringFormats.TopCenter);
                    y += 30;

                    // ✅ Content
                    XFont contentFont = new("Segoe UI", 10);
                    double lineHeight = 15;
                    // Splitting on '\n' and trimming each piece also strips the '\r' of Windows
                    // line endings and any leading indentation; each piece is drawn as one
                    // 15-point row.
                    foreach (var line in content.Split('\n'))
                    {
                        gfx.DrawString(line.Trim(), contentFont, XBrushes.Black,
                            new XRect(margin, y, page.Width - (margin * 2), lineHeight), XStringFormats.TopLeft);
                        y += lineHeight;

                        // After each row, once y passes 80 points above the bottom edge, a new
                        // page starts at the top margin, which leaves room for the footer band;
                        // gfx then draws on the new page.
                        if (y > page.Height - margin - 40)
                        {
                            page = doc.AddPage();
                            gfx = XGraphics.FromPdfPage(page);
                            y = margin;
                        }
                    }

                    // ✅ Footer
                    gfx.DrawLine(XPens.Gray, margin, page.Height - 40, page.Width - margin, page.Height - 40);
                    gfx.DrawString($"Generated on: {DateTime.Now:dd-MMM-yyyy hh:mm tt}", footerFont, XBrushes.Gray,
                        new XRect(margin, page.Height - 30, page.Width - (margin * 2), 20), XStringFormats.BottomLeft);
                    gfx.DrawString("Powered by Nordeno School ERP Hybrid", footerFont, XBrushes.Gray,
                        new XRect(margin, page.Height - 30, page.Width - (margin * 2), 20), XStringFormats.BottomRight);

                    // ✅ Save
                    doc.Save(fullPath);
                }

                Logger.Log("✅ PDF exported successfully: " + filePath);
            }
            catch (Exception ex)
            {
                Logger.Log("❌ PDF export failed: " + ex.Message);
                // Callers receive a new Exception that carries only the message text, not the
                // original exception type.
                throw new Exception("PDF Export Failed:\n" + ex.Message);
            }
        }
    }
}
