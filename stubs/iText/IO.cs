// Stand-in for iText 7 (iText.IO.Font, iText.IO.Image: PdfEncodings, ImageData, ImageDataFactory), which NuGet does
// not serve here: image bytes read once from a file, drawn later by PDFsharp 6.2.4.
namespace iText.IO.Font
{
    /// <summary>Encoding names for PdfFontFactory.CreateFont (text is always written as Unicode).</summary>
    public static class PdfEncodings { public const string IDENTITY_H = "Identity-H"; }
}

namespace iText.IO.Image
{
    /// <summary>The bytes of a PNG, JPEG or BMP image.</summary>
    public class ImageData
    {
        internal readonly byte[] Bytes;
        internal ImageData(byte[] bytes) { Bytes = bytes; }
    }

    public static class ImageDataFactory
    {
        public static ImageData Create(string filename) => new ImageData(File.ReadAllBytes(filename));
    }
}
