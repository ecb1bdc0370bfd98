/*
 * Stands in for a fingerprint device. Initialization only shows a message box and returns true,
 * and a simulated scan hands the staff ID and an image path to the OnScanSuccess subscribers.
 */
using System.Windows.Forms;
using System;

namespace EldaNix.Helpers
{
    public static class BiometricHelper
    {
        // Events (Delegates)
        public static Action<string, string> OnScanSuccess { get; set; }

        // Initialize device safely (no exception)
        public static bool InitializeDevice()
        {
            MessageBox.Show("Biometric device initialized (Simulation Mode)", "Biometric", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        // Simulated scan for testing
        public static void SimulateScan(string staffId)
        {
            // No file is created here; the path only carries the staff ID and a 14-digit
            // timestamp.
            string fakeFingerprintImage = $@"C:\Biometric\{staffId}_{DateTime.Now:yyyyMMddHHmmss}.jpg";
            OnScanSuccess?.Invoke(staffId, fakeFingerprintImage);
        }
    }
}
