/*
 * Wraps the ZXing library to turn text into a square QR-code bitmap and to read a barcode's text
 * back out of a bitmap image.
 */
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Windows.Compatibility;

namespace EldaNix.Helpers
{
    public static class BarcodeHelper
    {
        public static Bitmap GenerateQRCode(string text, int size = 200)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Width = size,
                    Height = size,
                    Margin = 1
                }
            };
            return writer.Write(text);
        }

        public static string DecodeFromImage(Bitmap image)
        {
            var reader = new BarcodeReader();
            var result = reader.Decode(image);
            // Decode returns null when it finds no barcode, so the caller gets null rather than an
            // exception.
            return result?.Text;
        }
    }
}
