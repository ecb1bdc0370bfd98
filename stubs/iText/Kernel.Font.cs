// Stand-in for iText 7 (iText.Kernel.Font: PdfFont, PdfFontFactory), which NuGet does not serve here: a font is a
// PDFsharp 6.2.4 family served by a font resolver that reads TrueType files from the system (DejaVu Sans from Debian's
// fonts-dejavu-core, else Arial from the Windows font folder, else any .ttf under /usr/share/fonts) or a TTF given by path.
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace iText.Kernel.Font
{
    /// <summary>A family name known to <see cref="SystemFontResolver"/>, with the PDFsharp fonts made from it.</summary>
    public class PdfFont
    {
        internal readonly string Family;
        readonly Dictionary<string, XFont> cache = new Dictionary<string, XFont>();
        internal PdfFont(string family) { Family = family; }

        internal XFont Get(double size, bool bold, bool italic)
        {
            string key = size + "|" + bold + "|" + italic;
            if (!cache.TryGetValue(key, out var font))
                cache[key] = font = new XFont(Family, size, bold ? (italic ? XFontStyleEx.BoldItalic : XFontStyleEx.Bold)
                    : italic ? XFontStyleEx.Italic : XFontStyleEx.Regular, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
            return font;
        }
    }

    public static class PdfFontFactory
    {
        /// <summary>A TrueType file, or a standard name such as "Helvetica" (served as DejaVu Sans). Text is always Unicode.</summary>
        public static PdfFont CreateFont(string fontProgram, string encoding)
        {
            if (string.IsNullOrEmpty(fontProgram)) throw new ArgumentException("A font name or path is required.", nameof(fontProgram));
            SystemFontResolver.Register();
            string family = SystemFontResolver.DefaultFamily;
            if (File.Exists(fontProgram)) family = SystemFontResolver.AddFile(Path.GetFullPath(fontProgram));
            else if (fontProgram.IndexOfAny(new[] { '/', '\\' }) >= 0 || Path.HasExtension(fontProgram))
                throw new IOException("Font file not found: " + fontProgram);
            var font = new PdfFont(family);
            font.Get(10, false, false); // an unusable font file fails here, inside the caller's try
            return font;
        }

        public static PdfFont CreateFont(string fontProgram) => CreateFont(fontProgram, null);
    }

    /// <summary>Serves TrueType files to PDFsharp (its core build cannot find system fonts on Linux).</summary>
    internal sealed class SystemFontResolver : IFontResolver
    {
        internal const string DefaultFamily = "Helvetica"; // every family not added by path is DejaVu Sans
        static readonly object Gate = new object();
        static readonly Dictionary<string, string> Files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, byte[]> Data = new Dictionary<string, byte[]>();

        internal static void Register()
        {
            lock (Gate) if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new SystemFontResolver();
        }

        internal static string AddFile(string path)
        {
            lock (Gate)
            {
                string family = Files.FirstOrDefault(kv => kv.Value == path).Key;
                if (family == null) Files[family = "TtfFile" + (Files.Count + 1)] = path;
                return family;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            lock (Gate) if (familyName != null && Files.TryGetValue(familyName, out var file)) return new FontResolverInfo(file, bold, italic);
            string face = Face(bold, italic);
            if (face != null) return new FontResolverInfo(face);
            face = Face(false, false) ?? AnyTtf() ?? throw new FileNotFoundException("No TrueType font found; install fonts-dejavu-core.");
            return new FontResolverInfo(face, bold, italic); // PDFsharp simulates the style
        }

        public byte[] GetFont(string faceName)
        {
            lock (Gate) return Data.TryGetValue(faceName, out var bytes) ? bytes : Data[faceName] = File.ReadAllBytes(faceName);
        }

        static string Face(bool bold, bool italic)
        {
            string path = "/usr/share/fonts/truetype/dejavu/DejaVuSans" + (bold && italic ? "-BoldOblique" : bold ? "-Bold" : italic ? "-Oblique" : "") + ".ttf";
            if (File.Exists(path)) return path;
            string win = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (string.IsNullOrEmpty(win)) return null;
            path = Path.Combine(win, "arial" + (bold && italic ? "bi" : bold ? "bd" : italic ? "i" : "") + ".ttf");
            return File.Exists(path) ? path : null;
        }

        static string AnyTtf()
        {
            try { return Directory.EnumerateFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories)
                    .OrderBy(p => Path.GetFileName(p).Contains("Sans") ? 0 : 1).ThenBy(p => p).FirstOrDefault(); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return null; }
        }
    }
}
