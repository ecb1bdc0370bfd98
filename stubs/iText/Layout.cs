// Stand-in for iText 7 (iText.Layout: Document; iText.Layout.Properties: TextAlignment, HorizontalAlignment), which
// NuGet does not serve here: a small top-to-bottom layout engine on A4 pages drawn with PDFsharp 6.2.4.
using PdfSharp.Drawing;
using iText.Kernel.Font;
using iText.Kernel.Pdf;

namespace iText.Layout.Properties
{
    public enum TextAlignment { LEFT, CENTER, RIGHT }
    public enum HorizontalAlignment { LEFT, CENTER, RIGHT }
}

namespace iText.Layout
{
    /// <summary>Lays block elements out top to bottom inside the margins, starting new pages as needed.</summary>
    public class Document : IDisposable
    {
        internal const double Margin = 36; // points, on an A4 page of 595 x 842
        readonly PdfDocument pdf;
        XGraphics gfx;

        internal PdfFont Font { get; private set; }
        internal double Y; // cursor, from the top of the page
        internal double Left => Margin;
        internal double Width => 595 - 2 * Margin;
        internal double Bottom => 842 - Margin;

        public Document(PdfDocument pdfDoc)
        {
            pdf = pdfDoc ?? throw new ArgumentNullException(nameof(pdfDoc));
            pdf.BeforeSave += EndPage;
            Font = PdfFontFactory.CreateFont("Helvetica");
        }

        public Document SetFont(PdfFont font) { Font = font ?? Font; return this; }
        public Document Add(iText.Layout.Element.BlockElement element) { element?.Layout(this); return this; }
        /// <summary>Finishes the document: the PdfDocument is saved (once).</summary>
        public void Close() => pdf.Close();
        public void Dispose() => Close();

        internal XGraphics Gfx { get { if (gfx == null) NewPage(); return gfx; } }

        internal void NewPage()
        {
            EndPage();
            var page = pdf.Sharp.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            gfx = XGraphics.FromPdfPage(page);
            Y = Margin;
        }

        /// <summary>Makes room for <paramref name="height"/> points: a new page unless this one is empty.</summary>
        internal void Need(double height) { if (gfx == null || (Y + height > Bottom && Y > Margin)) NewPage(); }
        internal void Track(IDisposable resource) => pdf.Resources.Add(resource);
        void EndPage() { gfx?.Dispose(); gfx = null; }
    }
}
