/*
 * Makes a form read-only by disabling its editing controls and the buttons whose text suggests a
 * save, update, delete or print action. Controls are found by walking the whole control tree, not
 * only the top-level controls.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EldaNix
{
public static class FormLock
{
public static void Lock(Form form)
{
foreach (Control ctrl in AllControls(form))
{
// Matching is a case-sensitive substring check, so "Save Record" is disabled but "save" is not.
if (ctrl is Button btn && (btn.Text.Contains("Save") || btn.Text.Contains("Update") || btn.Text.Contains("Delete") || btn.Text.Contains("Print"))) btn.Enabled = false;
if (ctrl is TextBox || ctrl is ComboBox || ctrl is DataGridView) ctrl.Enabled = false;
}
}

/// <summary>
/// Walks the tree depth-first, yielding each control before its children, and includes controls
/// nested in panels and group boxes.
/// </summary>
private static IEnumerable<Control> AllControls(Control parent)
{
foreach (Control c in parent.Controls)
{
yield return c;
foreach (Control child in AllControls(c)) yield return child;
}
}
}
}
