/*
 * Lays a semi-transparent white band with large red "TRIAL VERSION" text across the middle of a
 * form. The band is sized from the form's dimensions at the moment of the call.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EldaNix
{
public static class WatermarkHelper
{
public static void Apply(Form form)
{
// The band is a quarter of the form's height and is centred vertically. For a form 800 pixels
// high, it is 200 pixels tall starting at 300.
Panel overlay = new Panel() { BackColor = Color.FromArgb(180, Color.White), Width = form.Width, Height = form.Height / 4, Top = form.Height / 2 - (form.Height / 8), Left = 0 };
Label text = new Label() { Text = "TRIAL VERSION", ForeColor = Color.FromArgb(230, 200, 0, 0), Font = new Font("Segoe UI", 48, FontStyle.Bold), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent };
overlay.Controls.Add(text);
form.Controls.Add(overlay);
// Bringing the band to the front keeps it above the form's existing controls.
overlay.BringToFront(); text.BringToFront();
}
}
}
