// Stand-in for ZXing.Windows.Compatibility (not served by NuGet here). The callers only name this namespace in a
// `using` line: ZXing.Net's own net48 build holds the Bitmap-based BarcodeReader and BarcodeWriter they use.
namespace ZXing.Windows.Compatibility
{
    internal static class Compatibility { }
}
