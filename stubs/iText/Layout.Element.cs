// Stand-in for iText 7 (iText.Layout.Element: Paragraph, Table, Cell, Image), which NuGet does not serve here:
// block elements measured and drawn with PDFsharp 6.2.4 (word wrap, page breaks, bordered tables, scaled images).
using PdfSharp.Drawing;
using iText.IO.Image;
using iText.Kernel.Font;
using iText.Layout.Properties;
using HorizontalAlignment = iText.Layout.Properties.HorizontalAlignment;
using Row = System.Collections.Generic.List<(iText.Layout.Element.Cell cell, int col, int span)>;

namespace iText.Layout.Element
{
    /// <summary>Something Document.Add can lay out.</summary>
    public abstract class BlockElement { internal abstract void Layout(Document doc); }

    public class Paragraph : BlockElement
    {
        readonly string text;
        bool bold, italic;
        float fontSize = 12;
        float? marginBottom; // default: 4 on the page, 0 in a table cell
        TextAlignment alignment = TextAlignment.LEFT;

        public Paragraph(string text) { this.text = text ?? ""; }
        public Paragraph SetBold() { bold = true; return this; }
        public Paragraph SetItalic() { italic = true; return this; }
        public Paragraph SetFontSize(float size) { fontSize = size; return this; }
        public Paragraph SetTextAlignment(TextAlignment? textAlignment) { alignment = textAlignment ?? TextAlignment.LEFT; return this; }
        public Paragraph SetMarginBottom(float value) { marginBottom = value; return this; }

        XFont Font(PdfFont font, bool forceBold) => font.Get(fontSize, bold || forceBold, italic);

        internal override void Layout(Document doc)
        {
            var font = Font(doc.Font, false);
            foreach (var line in Wrap(doc.Gfx, font, doc.Width))
            {
                doc.Need(font.GetHeight());
                DrawLine(doc.Gfx, font, line, doc.Left, doc.Y, doc.Width);
                doc.Y += font.GetHeight();
            }
            doc.Y += marginBottom ?? 4;
        }

        /// <summary>Lays the paragraph out in a table cell (drawn only if <paramref name="paint"/>); returns its height.</summary>
        internal double Draw(XGraphics g, PdfFont font, double x, double y, double width, bool forceBold, bool paint = true)
        {
            var f = Font(font, forceBold);
            var lines = Wrap(g, f, width);
            for (int i = 0; paint && i < lines.Count; i++) DrawLine(g, f, lines[i], x, y + i * f.GetHeight(), width);
            return lines.Count * f.GetHeight() + (marginBottom ?? 0);
        }

        void DrawLine(XGraphics g, XFont font, string line, double x, double y, double width)
        {
            if (line.Length == 0) return;
            double free = Math.Max(0, width - g.MeasureString(line, font).Width);
            // Any alignment other than CENTER and RIGHT is drawn flush left, so a paragraph set to
            // JUSTIFIED is not stretched to the full width as iText does; for CENTER, a 100-point
            // line in a 300-point column has 200 points free and starts 100 points in.
            double dx = alignment == TextAlignment.CENTER ? free / 2 : alignment == TextAlignment.RIGHT ? free : 0;
            g.DrawString(line, font, XBrushes.Black, x + dx, y, XStringFormats.TopLeft);
        }

        /// <summary>Splits at '\n', then fills lines word by word; a word wider than a line is cut.</summary>
        List<string> Wrap(XGraphics g, XFont font, double width)
        {
            var lines = new List<string>();
            foreach (var raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = "";
                foreach (var word in raw.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length == 0 || g.MeasureString(candidate, font).Width <= width) line = candidate;
                    else { lines.Add(line); line = word; }
                    while (line.Length > 1 && g.MeasureString(line, font).Width > width)
                    {
                        int n = line.Length - 1;
                        while (n > 1 && g.MeasureString(line.Substring(0, n), font).Width > width) n--;
                        lines.Add(line.Substring(0, n));
                        line = line.Substring(n);
                    }
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    public class Cell
    {
        internal const double Padding = 2;
        internal readonly int ColSpan;
        internal readonly List<Paragraph> Content = new List<Paragraph>();

        public Cell() : this(1, 1) { }
        /// <summary>Spans <paramref name="colspan"/> columns; a row span is laid out as a single row.</summary>
        public Cell(int rowspan, int colspan) { ColSpan = Math.Max(1, colspan); }
        public Cell Add(Paragraph paragraph) { if (paragraph != null) Content.Add(paragraph); return this; }
    }

    /// <summary>Bordered grid; header rows are bold, shaded and repeated after a page break.</summary>
    public class Table : BlockElement
    {
        readonly float[] widths;
        readonly List<Cell> header = new List<Cell>(), body = new List<Cell>();
        bool fullWidth;

        public Table(float[] pointColumnWidths) => widths = pointColumnWidths?.Length > 0 ? pointColumnWidths
            : throw new ArgumentException("Column widths are required.", nameof(pointColumnWidths));
        /// <summary>Columns share the available width in proportion to the given widths.</summary>
        public Table UseAllAvailableWidth() { fullWidth = true; return this; }
        public Table AddCell(Cell cell) { body.Add(cell ?? new Cell()); return this; }
        public Table AddHeaderCell(Cell cell) { header.Add(cell ?? new Cell()); return this; }

        List<Row> Rows(List<Cell> cells)
        {
            var rows = new List<Row>();
            int n = widths.Length, col = n;
            foreach (var cell in cells)
            {
                int span = Math.Min(cell.ColSpan, n);
                if (col + span > n) { rows.Add(new Row()); col = 0; }
                rows[rows.Count - 1].Add((cell, col, span));
                col += span;
            }
            return rows;
        }

        internal override void Layout(Document doc)
        {
            var w = widths.Select(v => (double)Math.Max(0.001f, v)).ToArray();
            double scale = fullWidth || w.Sum() > doc.Width ? doc.Width / w.Sum() : 1;
            var x = new double[w.Length + 1];
            x[0] = doc.Left;
            for (int i = 0; i < w.Length; i++) x[i + 1] = x[i] + w[i] * scale;

            double Height(Row row, bool head) => row.Max(c => 2 * Cell.Padding + c.cell.Content.Sum(p =>
                p.Draw(doc.Gfx, doc.Font, 0, 0, x[c.col + c.span] - x[c.col] - 2 * Cell.Padding, head, false)));
            void Draw(Row row, bool head)
            {
                double h = Height(row, head);
                foreach (var (cell, col, span) in row)
                {
                    var rect = new XRect(x[col], doc.Y, x[col + span] - x[col], h);
                    // Header cells get a light-gray fill here and, through forceBold, bold text;
                    // iText draws header cells like body cells unless they are styled.
                    if (head) doc.Gfx.DrawRectangle(XBrushes.LightGray, rect);
                    doc.Gfx.DrawRectangle(new XPen(XColors.Black, 0.5), rect);
                    double y = doc.Y + Cell.Padding;
                    foreach (var p in cell.Content) y += p.Draw(doc.Gfx, doc.Font, rect.X + Cell.Padding, y, rect.Width - 2 * Cell.Padding, head);
                }
                doc.Y += h;
            }

            List<Row> headRows = Rows(header), bodyRows = Rows(body);
            doc.Need(headRows.Sum(r => Height(r, true)) + (bodyRows.Count > 0 ? Height(bodyRows[0], false) : 0));
            headRows.ForEach(r => Draw(r, true));
            bool rowOnPage = false;
            foreach (var row in bodyRows)
            {
                // A body row is never split: when it does not fit below the rows already on the
                // page, the whole row moves to a new page and the header rows are drawn again
                // there, whereas iText can break a tall row's content across pages; the first row
                // skips this test because the Need call above already covered it.
                if (rowOnPage && doc.Y + Height(row, false) > doc.Bottom) { doc.NewPage(); headRows.ForEach(r => Draw(r, true)); }
                Draw(row, false);
                rowOnPage = true;
            }
            doc.Y += 4;
        }
    }

    public class Image : BlockElement
    {
        readonly ImageData data;
        float? width, height;
        HorizontalAlignment alignment = HorizontalAlignment.LEFT;

        public Image(ImageData img) { data = img ?? throw new ArgumentNullException(nameof(img)); }
        public Image SetWidth(float value) { width = value; return this; }
        public Image SetHeight(float value) { height = value; return this; }
        public Image SetHorizontalAlignment(HorizontalAlignment? value) { alignment = value ?? HorizontalAlignment.LEFT; return this; }

        internal override void Layout(Document doc)
        {
            var img = XImage.FromStream(new MemoryStream(data.Bytes));
            doc.Track(img);
            double w = width ?? (height.HasValue ? img.PointWidth * height.Value / img.PointHeight : img.PointWidth);
            double h = height ?? (width.HasValue ? img.PointHeight * width.Value / img.PointWidth : img.PointHeight);
            // Shrinks the image to the text width and page height; iText draws an image at its set
            // or natural size unless auto-scaling is asked for.
            double fit = Math.Min(1, Math.Min(doc.Width / w, (doc.Bottom - Document.Margin) / h)); // never larger than a page
            w *= fit; h *= fit;
            doc.Need(h);
            double left = doc.Left + (alignment == HorizontalAlignment.CENTER ? (doc.Width - w) / 2
                : alignment == HorizontalAlignment.RIGHT ? doc.Width - w : 0);
            doc.Gfx.DrawImage(img, left, doc.Y, w, h);
            doc.Y += h + 4;
        }
    }
}
