// Stand-in for iText 7 (iText.Kernel.Pdf: PdfWriter, PdfDocument), which NuGet does not serve here:
// a PDFsharp 6.2.4 document that is saved to the writer's path exactly once, on the first Close() or Dispose().
using SharpDocument = PdfSharp.Pdf.PdfDocument;

namespace iText.Kernel.Pdf
{
    /// <summary>Names the file the finished PDF is written to.</summary>
    public class PdfWriter : IDisposable
    {
        internal readonly string FilePath;
        public PdfWriter(string path) =>
            FilePath = string.IsNullOrEmpty(path) ? throw new ArgumentException("A file path is required.", nameof(path)) : path;
        public void Dispose() { }
    }

    /// <summary>Holds the pages; the first Close/Dispose saves them to the writer's file.</summary>
    public class PdfDocument : IDisposable
    {
        readonly PdfWriter writer;
        internal readonly SharpDocument Sharp = new SharpDocument();
        internal readonly List<IDisposable> Resources = new List<IDisposable>();
        internal event Action BeforeSave;
        bool closed;

        public PdfDocument(PdfWriter writer)
        {
            this.writer = writer ?? throw new ArgumentNullException(nameof(writer));
            iText.Kernel.Font.SystemFontResolver.Register();
        }

        public void Close()
        {
            if (closed) return;
            closed = true;
            try
            {
                BeforeSave?.Invoke();
                if (Sharp.PageCount == 0) Sharp.AddPage().Size = PdfSharp.PageSize.A4;
                Sharp.Save(writer.FilePath);
            }
            finally
            {
                foreach (var r in Resources) r.Dispose();
                Sharp.Dispose();
            }
        }

        public void Dispose() => Close();
    }
}
