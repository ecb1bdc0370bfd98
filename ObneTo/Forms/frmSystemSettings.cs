/*
 * Edits the school's system settings: the form builds its own controls, loads the current values
 * on open, and writes them all back on Save. AddField places each label and control on a
 * two-column grid inside panel1, so panel1 must exist before the first call. On load it fills the
 * state list and copies values from AppHelper.GetSystemSettings into the fields. It then closes
 * for a non-admin or signed-out session, while guest sessions pass. Save runs one UPDATE covering
 * every field and then reloads AppMasterHelper.SystemInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo.Forms
{
    public class frmSystemSettings : Form
    {
        private Panel panel1;
        private Label lblTitle;
        private TextBox txtName, txtAddress, txtCity, txtPinCode, txtCountry, txtPhone, txtEmail, txtUPI, txtPrefix,
            txtMailProvider, txtMailAppPassword, txtRegistration, txtLogoPath, txtApiBaseUrl;
        private ComboBox cmbState;
        private Button btnBrowseLogo, btnSave, btnClose;

        public frmSystemSettings() => InitializeComponent();

        private void frmSystemSettings_Load(object sender, EventArgs e)
        {
            AppMasterHelper.Database.Initialize();
            cmbState.Items.AddRange(StateHelper.GetAllStates().ToArray());
            LoadSettings();

            // Guest sessions skip this check; any other session must be both logged in and admin.
            // The fields are already filled before the check runs.
            if (!AppSession.IsGuest && (!AppSession.IsLoggedIn || !AppSession.IsAdmin))
            {
                MessageBox.Show("❌ Access Denied! Only Admin can access System Settings.",
                    "Access Blocked", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        private void LoadSettings()
        {
            var s = AppHelper.GetSystemSettings();
            txtName.Text = s.Name;
            txtAddress.Text = s.Address;
            txtCity.Text = s.City;
            txtPinCode.Text = s.PinCode;
            // Setting Text rather than SelectedItem lets a stored state that is not in the list
            // still show, since this combo keeps the default editable style.
            cmbState.Text = s.State;
            txtCountry.Text = s.Country;
            txtPhone.Text = s.Phone;
            txtEmail.Text = s.Email;
            txtUPI.Text = s.UPI;
            txtPrefix.Text = s.Prefix;
            txtMailProvider.Text = s.MailProvider;
            txtMailAppPassword.Text = s.MailAppPassword;
            txtRegistration.Text = s.Registration;
            txtLogoPath.Text = s.LogoPath;
            txtApiBaseUrl.Text = s.ApiBaseUrl;
        }

        private void btnBrowseLogo_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp|All files|*.*" })
            {
                // Only the chosen path goes into the box; nothing is stored until Save.
                if (ofd.ShowDialog() == DialogResult.OK)
                    txtLogoPath.Text = ofd.FileName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // School name is the only required field; all the others may be left blank.
            if (!AppMasterHelper.Validation.IsRequired(txtName.Text))
            {
                MessageBox.Show("⚠ School name is required.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The UPDATE has no WHERE clause, so it writes these values into every row of
                // SystemSettings. LastUpdated gets the local time as text in yyyy-MM-dd HH:mm:ss
                // form.
                AppMasterHelper.Database.ExecuteNonQuery(@"UPDATE SystemSettings SET
                Name=@name, Address=@addr, City=@city, PinCode=@pin, State=@state, Country=@country, Phone=@phone,
                Email=@mail, UPI=@upi, Prefix=@prefix, MailProvider=@host, MailAppPassword=@pass,
                Registration=@reg, LogoPath=@logo, ApiBaseUrl=@api, LastUpdated=@last;",
                    ("@name", txtName.Text.Trim()), ("@addr", txtAddress.Text.Trim()), ("@city", txtCity.Text.Trim()),
                    ("@pin", txtPinCode.Text.Trim()), ("@state", cmbState.Text.Trim()), ("@country", txtCountry.Text.Trim()),
                    ("@phone", txtPhone.Text.Trim()), ("@mail", txtEmail.Text.Trim()), ("@upi", txtUPI.Text.Trim()),
                    ("@prefix", txtPrefix.Text.Trim()), ("@host", txtMailProvider.Text.Trim()),
                    ("@pass", txtMailAppPassword.Text.Trim()), ("@reg", txtRegistration.Text.Trim()),
                    ("@logo", txtLogoPath.Text.Trim()), ("@api", txtApiBaseUrl.Text.Trim()),
                    ("@last", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));

                // Reached only when the UPDATE did not throw; any exception skips the reload and
                // shows its message instead.
                AppMasterHelper.SystemInfo.Reload();
                MessageBox.Show("✅ Settings saved successfully!", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error saving settings:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e) => this.Close();

        /// <summary>
        /// Columns are 420 pixels apart and rows 36. Example: row 6, column 1 gives x = 440 and y =
        /// 286, so the label sits at (440, 289) and the box at (575, 286). The logo box is narrowed
        /// to 145 so it ends at 720, just left of the Browse button at 725.
        /// </summary>
        private T AddField<T>(string label, T box, int row, int col, int width = 250) where T : Control
        {
            int x = 20 + col * 420, y = 70 + row * 36;
            panel1.Controls.Add(new Label { Text = label, Location = new Point(x, y + 3), Size = new Size(130, 23) });
            box.Location = new Point(x + 135, y);
            box.Size = new Size(width, 25);
            panel1.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// panel1 is created first because AddField adds every label and box to it.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel { BackColor = SystemColors.Info, Location = new Point(40, 30), Size = new Size(860, 420) };
            lblTitle = new Label
            {
                Text = "⚙ System Settings", Font = new Font("Segoe UI", 15.75F, FontStyle.Bold),
                Location = new Point(3, 15), Size = new Size(854, 33), TextAlign = ContentAlignment.MiddleCenter
            };
            panel1.Controls.Add(lblTitle);

            txtName = AddField("School Name:", new TextBox { Name = "txtName" }, 0, 0);
            txtAddress = AddField("Address:", new TextBox { Name = "txtAddress" }, 1, 0);
            txtCity = AddField("City:", new TextBox { Name = "txtCity" }, 2, 0);
            txtPinCode = AddField("Pin Code:", new TextBox { Name = "txtPinCode" }, 3, 0);
            cmbState = AddField("State:", new ComboBox { Name = "cmbState" }, 4, 0);
            txtCountry = AddField("Country:", new TextBox { Name = "txtCountry" }, 5, 0);
            txtPhone = AddField("Phone:", new TextBox { Name = "txtPhone" }, 6, 0);
            txtEmail = AddField("E-mail:", new TextBox { Name = "txtEmail" }, 7, 0);
            txtUPI = AddField("UPI:", new TextBox { Name = "txtUPI" }, 0, 1);
            txtPrefix = AddField("Prefix:", new TextBox { Name = "txtPrefix" }, 1, 1);
            txtMailProvider = AddField("Mail Host:", new TextBox { Name = "txtMailProvider" }, 2, 1);
            txtMailAppPassword = AddField("Mail Password:", new TextBox { Name = "txtMailAppPassword", PasswordChar = '●' }, 3, 1);
            txtRegistration = AddField("Registration:", new TextBox { Name = "txtRegistration" }, 4, 1);
            txtApiBaseUrl = AddField("API Base URL:", new TextBox { Name = "txtApiBaseUrl" }, 5, 1);
            txtLogoPath = AddField("Logo:", new TextBox { Name = "txtLogoPath" }, 6, 1, 145);

            btnBrowseLogo = new Button { Text = "📂 Browse", Location = new Point(725, 284), Size = new Size(125, 28) };
            btnSave = new Button { Text = "💾 Save", Location = new Point(575, 360), Size = new Size(110, 32) };
            btnClose = new Button { Text = "❌ Close", Location = new Point(700, 360), Size = new Size(110, 32) };
            foreach (var b in new[] { btnBrowseLogo, btnSave, btnClose })
            {
                b.BackColor = SystemColors.Window;
                b.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
                panel1.Controls.Add(b);
            }
            btnBrowseLogo.Click += btnBrowseLogo_Click;
            btnSave.Click += btnSave_Click;
            btnClose.Click += btnClose_Click;

            ClientSize = new Size(940, 480);
            Controls.Add(panel1);
            Name = "frmSystemSettings";
            Text = "⚙ System Settings";
            Load += frmSystemSettings_Load;
        }
    }
}
