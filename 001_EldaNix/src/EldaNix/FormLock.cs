using System.Windows.Forms;

namespace EldaNix
{
public static class FormLock
{
public static void Lock(Form form)
{
foreach (Control ctrl in form.Controls)
{
if (ctrl is Button btn && (btn.Text.Contains("Save") || btn.Text.Contains("Update") || btn.Text.Contains("Delete") || btn.Text.Contains("Print"))) btn.Enabled = false;
if (ctrl is TextBox || ctrl is ComboBox || ctrl is DataGridView) ctrl.Enabled = false;
}
}
}
}
