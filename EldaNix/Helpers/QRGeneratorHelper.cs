/*
 * Encodes text as QR code images and saves them as PNG files in a QR folder under the user's
 * Documents, with separate subfolders for staff, students and payments. Each method builds its
 * payload, encodes it with QRCoder at error-correction level Q, saves the bitmap and returns the
 * file path. A blank key input returns an empty string, and so does any exception, after writing
 * its message to the console. Callers must check for an empty string before using the path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using QRCoder;
using EldaNix.Models;

namespace EldaNix.Helpers
{
    public static class QRGeneratorHelper
    {
        // -----------------------------
        // STAFF QR
        // -----------------------------
        public static string GenerateStaffQR(string staffId)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(staffId))
                    return string.Empty;

                string folder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "ZenneLor", "QR", "Staff");

                // CreateDirectory does nothing if the folder already exists. The file is named by
                // the ID, so generating again for the same ID overwrites the earlier image.
                Directory.CreateDirectory(folder);

                string filePath = Path.Combine(folder, $"{staffId}.png");

                // GetGraphic(20) draws each module as a 20-pixel square, so the image gets larger
                // as the payload gets longer.
                using (var generator = new QRCodeGenerator())
                using (var code = new QRCode(generator.CreateQrCode($"Staff ID: {staffId}", QRCodeGenerator.ECCLevel.Q)))
                using (Bitmap qrImage = code.GetGraphic(20))
                {
                    qrImage.Save(filePath, ImageFormat.Png);
                }

                return filePath;
            }
            catch (Exception ex)
            {
                Console.WriteLine("QR Error (Staff): " + ex.Message);
                return string.Empty;
            }
        }

        // -----------------------------
        // STUDENT QR
        // -----------------------------
        public static string GenerateStudentQR(StudentModel student)
        {
            try
            {
                if (student == null || string.IsNullOrWhiteSpace(student.StudentId))
                    return string.Empty;

                // The student code holds several labelled fields separated by newlines. Only
                // StudentId is required, and a null field shows as nothing after its label.
                string qrText =
                    $"ID: {student.StudentId}\n" +
                    $"Name: {student.StudentName}\n" +
                    $"Class: {student.Class}-{student.Section}\n" +
                    $"Aadhaar: {student.AadhaarNo}\n" +
                    $"Phone: {student.Phone}\n" +
                    $"Father: {student.FatherName}\n" +
                    $"Address: {student.Address}";

                string folder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "ZenneLor", "QR", "Students");

                Directory.CreateDirectory(folder);

                string filePath = Path.Combine(folder, $"{student.StudentId}.png");

                using (var generator = new QRCodeGenerator())
                using (var code = new QRCode(generator.CreateQrCode(qrText, QRCodeGenerator.ECCLevel.Q)))
                using (Bitmap qrImage = code.GetGraphic(20))
                {
                    qrImage.Save(filePath, ImageFormat.Png);
                }

                return filePath;
            }
            catch (Exception ex)
            {
                Console.WriteLine("QR Error: " + ex.Message);
                return string.Empty;
            }
        }

        // -----------------------------
        // PAYMENT QR (UPI)
        // -----------------------------
        public static string GeneratePaymentQR(string upiId, string schoolName, double amount, string receiptNo)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(upiId))
                    return string.Empty;

                // Builds a UPI pay link from the payee ID, the escaped school name, the amount,
                // the INR currency and a note ending in the receipt number. The amount is written
                // with double's ToString.
                string upiUri =
                    $"upi://pay?pa={upiId}&pn={Uri.EscapeDataString(schoolName ?? string.Empty)}&am={amount}&cu=INR&tn=Fee%20Receipt%20{receiptNo}";

                string folder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "ZenneLor", "QR", "Payment");

                Directory.CreateDirectory(folder);

                // The file is named by the receipt number plus a _PAY suffix, so an empty
                // receiptNo still gives _PAY.png.
                string filePath = Path.Combine(folder, $"{receiptNo}_PAY.png");

                using (var generator = new QRCodeGenerator())
                using (var code = new QRCode(generator.CreateQrCode(upiUri, QRCodeGenerator.ECCLevel.Q)))
                using (Bitmap qrImage = code.GetGraphic(15))
                {
                    qrImage.Save(filePath, ImageFormat.Png);
                }

                return filePath;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Payment QR Error: " + ex.Message);
                return string.Empty;
            }
        }
    }
}
