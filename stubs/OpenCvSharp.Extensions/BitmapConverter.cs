// Stand-in for OpenCvSharp.Extensions (not served by NuGet here): converts between OpenCV Mat and System.Drawing.Bitmap
// through an in-memory PNG, using OpenCvSharp's own encoder and decoder.
using System.Drawing;
using System.Drawing.Imaging;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(Mat mat)
        {
            using var stream = new MemoryStream(mat.ToBytes(".png"));
            using var decoded = new Bitmap(stream);
            return new Bitmap(decoded);
        }

        public static Mat ToMat(Bitmap bitmap)
        {
            using var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            return Cv2.ImDecode(stream.ToArray(), ImreadModes.Color);
        }
    }
}
