namespace ObneTo
{
    partial class frmSubscriptionActivate
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnUploadScreenshot;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatusVal = new System.Windows.Forms.Label();
            this.lblRoleVal = new System.Windows.Forms.Label();
            this.lblEmailVal = new System.Windows.Forms.Label();
            this.lblMobileVal = new System.Windows.Forms.Label();
            this.lblUserNameVal = new System.Windows.Forms.Label();
            this.lblUserIdVal = new System.Windows.Forms.Label();
            this.gbPlan = new System.Windows.Forms.GroupBox();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblTotalVal = new System.Windows.Forms.Label();
            this.lblBonusInfo = new System.Windows.Forms.Label();
            this.txtPerMonth = new System.Windows.Forms.TextBox();
            this.txtInstallFee = new System.Windows.Forms.TextBox();
            this.chkLifetime = new System.Windows.Forms.CheckBox();
            this.nudMonths = new System.Windows.Forms.NumericUpDown();
            this.cmbPlan = new System.Windows.Forms.ComboBox();
            this.gbPayment = new System.Windows.Forms.GroupBox();
            this.btnUploadScreenshot = new System.Windows.Forms.Button();
            this.picQR = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnActivate = new System.Windows.Forms.Button();
            this.btnMarkPaid = new System.Windows.Forms.Button();
            this.btnCreatePayment = new System.Windows.Forms.Button();
            this.pnlUPIOptions = new System.Windows.Forms.Panel();
            this.txtUpiId = new System.Windows.Forms.TextBox();
            this.rdoUpiQR = new System.Windows.Forms.RadioButton();
            this.rdoUpiIntent = new System.Windows.Forms.RadioButton();
            this.rdoCash = new System.Windows.Forms.RadioButton();
            this.rdoNetBanking = new System.Windows.Forms.RadioButton();
            this.rdoUPI = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.gbUser.SuspendLayout();
            this.gbPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonths)).BeginInit();
            this.gbPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQR)).BeginInit();
            this.pnlUPIOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbUser
            // 
            this.gbUser.BackColor = System.Drawing.SystemColors.Window;
            this.gbUser.Controls.Add(this.label6);
            this.gbUser.Controls.Add(this.label5);
            this.gbUser.Controls.Add(this.label4);
            this.gbUser.Controls.Add(this.label3);
            this.gbUser.Controls.Add(this.label2);
            this.gbUser.Controls.Add(this.label1);
            this.gbUser.Controls.Add(this.lblStatusVal);
            this.gbUser.Controls.Add(this.lblRoleVal);
            this.gbUser.Controls.Add(this.lblEmailVal);
            this.gbUser.Controls.Add(this.lblMobileVal);
            this.gbUser.Controls.Add(this.lblUserNameVal);
            this.gbUser.Controls.Add(this.lblUserIdVal);
            this.gbUser.Location = new System.Drawing.Point(13, 48);
            this.gbUser.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbUser.Name = "gbUser";
            this.gbUser.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbUser.Size = new System.Drawing.Size(700, 130);
            this.gbUser.TabIndex = 0;
            this.gbUser.TabStop = false;
            this.gbUser.Text = "User Details";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(380, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 15);
            this.label6.TabIndex = 14;
            this.label6.Text = "Status";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(380, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 15);
            this.label5.TabIndex = 13;
            this.label5.Text = "Role";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(380, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 15);
            this.label4.TabIndex = 12;
            this.label4.Text = "Email";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(71, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 15);
            this.label3.TabIndex = 11;
            this.label3.Text = "Mobile";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(71, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 15);
            this.label2.TabIndex = 10;
            this.label2.Text = "User Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(71, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "User Id";
            // 
            // lblStatusVal
            // 
            this.lblStatusVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatusVal.Enabled = false;
            this.lblStatusVal.Location = new System.Drawing.Point(462, 93);
            this.lblStatusVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatusVal.Name = "lblStatusVal";
            this.lblStatusVal.Size = new System.Drawing.Size(184, 20);
            this.lblStatusVal.TabIndex = 5;
            this.lblStatusVal.Text = "-";
            // 
            // lblRoleVal
            // 
            this.lblRoleVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRoleVal.Enabled = false;
            this.lblRoleVal.Location = new System.Drawing.Point(462, 56);
            this.lblRoleVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRoleVal.Name = "lblRoleVal";
            this.lblRoleVal.Size = new System.Drawing.Size(184, 20);
            this.lblRoleVal.TabIndex = 4;
            this.lblRoleVal.Text = "-";
            // 
            // lblEmailVal
            // 
            this.lblEmailVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEmailVal.Enabled = false;
            this.lblEmailVal.Location = new System.Drawing.Point(462, 19);
            this.lblEmailVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEmailVal.Name = "lblEmailVal";
            this.lblEmailVal.Size = new System.Drawing.Size(184, 20);
            this.lblEmailVal.TabIndex = 3;
            this.lblEmailVal.Text = "-";
            // 
            // lblMobileVal
            // 
            this.lblMobileVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMobileVal.Enabled = false;
            this.lblMobileVal.Location = new System.Drawing.Point(155, 93);
            this.lblMobileVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMobileVal.Name = "lblMobileVal";
            this.lblMobileVal.Size = new System.Drawing.Size(174, 20);
            this.lblMobileVal.TabIndex = 2;
            this.lblMobileVal.Text = "-";
            // 
            // lblUserNameVal
            // 
            this.lblUserNameVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUserNameVal.Enabled = false;
            this.lblUserNameVal.Location = new System.Drawing.Point(155, 56);
            this.lblUserNameVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUserNameVal.Name = "lblUserNameVal";
            this.lblUserNameVal.Size = new System.Drawing.Size(174, 20);
            this.lblUserNameVal.TabIndex = 1;
            this.lblUserNameVal.Text = "-";
            // 
            // lblUserIdVal
            // 
            this.lblUserIdVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUserIdVal.Enabled = false;
            this.lblUserIdVal.Location = new System.Drawing.Point(155, 19);
            this.lblUserIdVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUserIdVal.Name = "lblUserIdVal";
            this.lblUserIdVal.Size = new System.Drawing.Size(174, 20);
            this.lblUserIdVal.TabIndex = 0;
            this.lblUserIdVal.Text = "-";
            // 
            // gbPlan
            // 
            this.gbPlan.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.gbPlan.Controls.Add(this.dtEndDate);
            this.gbPlan.Controls.Add(this.dtStartDate);
            this.gbPlan.Controls.Add(this.label14);
            this.gbPlan.Controls.Add(this.label13);
            this.gbPlan.Controls.Add(this.label12);
            this.gbPlan.Controls.Add(this.label11);
            this.gbPlan.Controls.Add(this.label10);
            this.gbPlan.Controls.Add(this.label9);
            this.gbPlan.Controls.Add(this.label8);
            this.gbPlan.Controls.Add(this.label7);
            this.gbPlan.Controls.Add(this.lblTotalVal);
            this.gbPlan.Controls.Add(this.lblBonusInfo);
            this.gbPlan.Controls.Add(this.txtPerMonth);
            this.gbPlan.Controls.Add(this.txtInstallFee);
            this.gbPlan.Controls.Add(this.chkLifetime);
            this.gbPlan.Controls.Add(this.nudMonths);
            this.gbPlan.Controls.Add(this.cmbPlan);
            this.gbPlan.Location = new System.Drawing.Point(13, 196);
            this.gbPlan.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbPlan.Name = "gbPlan";
            this.gbPlan.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbPlan.Size = new System.Drawing.Size(700, 188);
            this.gbPlan.TabIndex = 1;
            this.gbPlan.TabStop = false;
            this.gbPlan.Text = "Plan & Duration";
            // 
            // dtEndDate
            // 
            this.dtEndDate.Enabled = false;
            this.dtEndDate.Location = new System.Drawing.Point(462, 125);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(128, 23);
            this.dtEndDate.TabIndex = 19;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(155, 125);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(125, 23);
            this.dtStartDate.TabIndex = 18;
            this.dtStartDate.ValueChanged += new System.EventHandler(this.dtStartDate_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(380, 131);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 15);
            this.label14.TabIndex = 17;
            this.label14.Text = "End Date Val";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(380, 97);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 15);
            this.label13.TabIndex = 16;
            this.label13.Text = "Bonus Info";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(380, 64);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 15);
            this.label12.TabIndex = 15;
            this.label12.Text = "Install Fee";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(380, 29);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 15);
            this.label11.TabIndex = 14;
            this.label11.Text = "Months";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(71, 160);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 15);
            this.label10.TabIndex = 13;
            this.label10.Text = "Total Val";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(71, 131);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 15);
            this.label9.TabIndex = 12;
            this.label9.Text = "Start Date Val";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(71, 97);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 15);
            this.label8.TabIndex = 11;
            this.label8.Text = "Per Month";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(71, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 15);
            this.label7.TabIndex = 10;
            this.label7.Text = "Plan";
            // 
            // lblTotalVal
            // 
            this.lblTotalVal.BackColor = System.Drawing.SystemColors.Window;
            this.lblTotalVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalVal.ForeColor = System.Drawing.Color.Green;
            this.lblTotalVal.Location = new System.Drawing.Point(155, 157);
            this.lblTotalVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTotalVal.Name = "lblTotalVal";
            this.lblTotalVal.Size = new System.Drawing.Size(125, 20);
            this.lblTotalVal.TabIndex = 8;
            this.lblTotalVal.Text = "₹0.00";
            // 
            // lblBonusInfo
            // 
            this.lblBonusInfo.BackColor = System.Drawing.SystemColors.Window;
            this.lblBonusInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBonusInfo.Location = new System.Drawing.Point(462, 94);
            this.lblBonusInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBonusInfo.Name = "lblBonusInfo";
            this.lblBonusInfo.Size = new System.Drawing.Size(128, 20);
            this.lblBonusInfo.TabIndex = 5;
            this.lblBonusInfo.Text = "-";
            // 
            // txtPerMonth
            // 
            this.txtPerMonth.Location = new System.Drawing.Point(155, 93);
            this.txtPerMonth.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtPerMonth.Name = "txtPerMonth";
            this.txtPerMonth.ReadOnly = true;
            this.txtPerMonth.Size = new System.Drawing.Size(125, 23);
            this.txtPerMonth.TabIndex = 4;
            this.txtPerMonth.Text = "0.00";
            // 
            // txtInstallFee
            // 
            this.txtInstallFee.Location = new System.Drawing.Point(462, 60);
            this.txtInstallFee.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtInstallFee.Name = "txtInstallFee";
            this.txtInstallFee.ReadOnly = true;
            this.txtInstallFee.Size = new System.Drawing.Size(128, 23);
            this.txtInstallFee.TabIndex = 3;
            this.txtInstallFee.Text = "0.00";
            // 
            // chkLifetime
            // 
            this.chkLifetime.AutoSize = true;
            this.chkLifetime.Location = new System.Drawing.Point(155, 62);
            this.chkLifetime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkLifetime.Name = "chkLifetime";
            this.chkLifetime.Size = new System.Drawing.Size(69, 19);
            this.chkLifetime.TabIndex = 2;
            this.chkLifetime.Text = "Lifetime";
            this.chkLifetime.UseVisualStyleBackColor = true;
            this.chkLifetime.CheckedChanged += new System.EventHandler(this.chkLifetime_CheckedChanged);
            // 
            // nudMonths
            // 
            this.nudMonths.Location = new System.Drawing.Point(462, 25);
            this.nudMonths.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nudMonths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMonths.Name = "nudMonths";
            this.nudMonths.Size = new System.Drawing.Size(128, 23);
            this.nudMonths.TabIndex = 1;
            this.nudMonths.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMonths.ValueChanged += new System.EventHandler(this.nudMonths_ValueChanged);
            // 
            // cmbPlan
            // 
            this.cmbPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlan.FormattingEnabled = true;
            this.cmbPlan.Location = new System.Drawing.Point(155, 25);
            this.cmbPlan.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmbPlan.Name = "cmbPlan";
            this.cmbPlan.Size = new System.Drawing.Size(125, 23);
            this.cmbPlan.TabIndex = 0;
            this.cmbPlan.SelectedIndexChanged += new System.EventHandler(this.cmbPlan_SelectedIndexChanged);
            // 
            // gbPayment
            // 
            this.gbPayment.BackColor = System.Drawing.SystemColors.Info;
            this.gbPayment.Controls.Add(this.btnUploadScreenshot);
            this.gbPayment.Controls.Add(this.picQR);
            this.gbPayment.Controls.Add(this.btnClose);
            this.gbPayment.Controls.Add(this.btnActivate);
            this.gbPayment.Controls.Add(this.btnMarkPaid);
            this.gbPayment.Controls.Add(this.btnCreatePayment);
            this.gbPayment.Controls.Add(this.pnlUPIOptions);
            this.gbPayment.Controls.Add(this.rdoCash);
            this.gbPayment.Controls.Add(this.rdoNetBanking);
            this.gbPayment.Controls.Add(this.rdoUPI);
            this.gbPayment.Location = new System.Drawing.Point(13, 401);
            this.gbPayment.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbPayment.Name = "gbPayment";
            this.gbPayment.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbPayment.Size = new System.Drawing.Size(700, 191);
            this.gbPayment.TabIndex = 2;
            this.gbPayment.TabStop = false;
            this.gbPayment.Text = "Payment";
            // 
            // btnUploadScreenshot
            // 
            this.btnUploadScreenshot.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnUploadScreenshot.Location = new System.Drawing.Point(557, 70);
            this.btnUploadScreenshot.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnUploadScreenshot.Name = "btnUploadScreenshot";
            this.btnUploadScreenshot.Size = new System.Drawing.Size(117, 35);
            this.btnUploadScreenshot.TabIndex = 8;
            this.btnUploadScreenshot.Text = "Upload Receipt";
            this.btnUploadScreenshot.UseVisualStyleBackColor = true;
            this.btnUploadScreenshot.Click += new System.EventHandler(this.btnUploadScreenshot_Click);
            // 
            // picQR
            // 
            this.picQR.BackColor = System.Drawing.SystemColors.Window;
            this.picQR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picQR.Location = new System.Drawing.Point(422, 19);
            this.picQR.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.picQR.Name = "picQR";
            this.picQR.Size = new System.Drawing.Size(104, 116);
            this.picQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picQR.TabIndex = 3;
            this.picQR.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(557, 144);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(117, 35);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnActivate.Location = new System.Drawing.Point(335, 144);
            this.btnActivate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(202, 35);
            this.btnActivate.TabIndex = 6;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnMarkPaid
            // 
            this.btnMarkPaid.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnMarkPaid.Location = new System.Drawing.Point(193, 144);
            this.btnMarkPaid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnMarkPaid.Name = "btnMarkPaid";
            this.btnMarkPaid.Size = new System.Drawing.Size(117, 35);
            this.btnMarkPaid.TabIndex = 5;
            this.btnMarkPaid.Text = "Mark Paid";
            this.btnMarkPaid.UseVisualStyleBackColor = true;
            this.btnMarkPaid.Click += new System.EventHandler(this.btnMarkPaid_Click);
            // 
            // btnCreatePayment
            // 
            this.btnCreatePayment.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCreatePayment.Location = new System.Drawing.Point(30, 144);
            this.btnCreatePayment.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCreatePayment.Name = "btnCreatePayment";
            this.btnCreatePayment.Size = new System.Drawing.Size(117, 35);
            this.btnCreatePayment.TabIndex = 4;
            this.btnCreatePayment.Text = "Generate";
            this.btnCreatePayment.UseVisualStyleBackColor = true;
            this.btnCreatePayment.Click += new System.EventHandler(this.btnCreatePayment_Click);
            // 
            // pnlUPIOptions
            // 
            this.pnlUPIOptions.BackColor = System.Drawing.SystemColors.Window;
            this.pnlUPIOptions.Controls.Add(this.txtUpiId);
            this.pnlUPIOptions.Controls.Add(this.rdoUpiQR);
            this.pnlUPIOptions.Controls.Add(this.rdoUpiIntent);
            this.pnlUPIOptions.Location = new System.Drawing.Point(178, 29);
            this.pnlUPIOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlUPIOptions.Name = "pnlUPIOptions";
            this.pnlUPIOptions.Size = new System.Drawing.Size(196, 88);
            this.pnlUPIOptions.TabIndex = 3;
            // 
            // txtUpiId
            // 
            this.txtUpiId.Location = new System.Drawing.Point(15, 49);
            this.txtUpiId.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtUpiId.Name = "txtUpiId";
            this.txtUpiId.PlaceholderText = "payer@upi";
            this.txtUpiId.Size = new System.Drawing.Size(162, 23);
            this.txtUpiId.TabIndex = 2;
            // 
            // rdoUpiQR
            // 
            this.rdoUpiQR.AutoSize = true;
            this.rdoUpiQR.Location = new System.Drawing.Point(115, 12);
            this.rdoUpiQR.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rdoUpiQR.Name = "rdoUpiQR";
            this.rdoUpiQR.Size = new System.Drawing.Size(62, 19);
            this.rdoUpiQR.TabIndex = 1;
            this.rdoUpiQR.Text = "UPI QR";
            this.rdoUpiQR.UseVisualStyleBackColor = true;
            this.rdoUpiQR.CheckedChanged += new System.EventHandler(this.rdoUpiQR_CheckedChanged);
            // 
            // rdoUpiIntent
            // 
            this.rdoUpiIntent.AutoSize = true;
            this.rdoUpiIntent.Checked = true;
            this.rdoUpiIntent.Location = new System.Drawing.Point(15, 12);
            this.rdoUpiIntent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rdoUpiIntent.Name = "rdoUpiIntent";
            this.rdoUpiIntent.Size = new System.Drawing.Size(68, 19);
            this.rdoUpiIntent.TabIndex = 0;
            this.rdoUpiIntent.TabStop = true;
            this.rdoUpiIntent.Text = "UPI App";
            this.rdoUpiIntent.UseVisualStyleBackColor = true;
            this.rdoUpiIntent.CheckedChanged += new System.EventHandler(this.rdoUpiIntent_CheckedChanged);
            // 
            // rdoCash
            // 
            this.rdoCash.AutoSize = true;
            this.rdoCash.Location = new System.Drawing.Point(26, 82);
            this.rdoCash.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rdoCash.Name = "rdoCash";
            this.rdoCash.Size = new System.Drawing.Size(51, 19);
            this.rdoCash.TabIndex = 2;
            this.rdoCash.Text = "Cash";
            this.rdoCash.UseVisualStyleBackColor = true;
            this.rdoCash.CheckedChanged += new System.EventHandler(this.PaymentModeChanged);
            // 
            // rdoNetBanking
            // 
            this.rdoNetBanking.AutoSize = true;
            this.rdoNetBanking.Location = new System.Drawing.Point(26, 55);
            this.rdoNetBanking.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rdoNetBanking.Name = "rdoNetBanking";
            this.rdoNetBanking.Size = new System.Drawing.Size(87, 19);
            this.rdoNetBanking.TabIndex = 1;
            this.rdoNetBanking.Text = "NetBanking";
            this.rdoNetBanking.UseVisualStyleBackColor = true;
            this.rdoNetBanking.CheckedChanged += new System.EventHandler(this.PaymentModeChanged);
            // 
            // rdoUPI
            // 
            this.rdoUPI.AutoSize = true;
            this.rdoUPI.Checked = true;
            this.rdoUPI.Location = new System.Drawing.Point(26, 29);
            this.rdoUPI.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rdoUPI.Name = "rdoUPI";
            this.rdoUPI.Size = new System.Drawing.Size(43, 19);
            this.rdoUPI.TabIndex = 0;
            this.rdoUPI.TabStop = true;
            this.rdoUPI.Text = "UPI";
            this.rdoUPI.UseVisualStyleBackColor = true;
            this.rdoUPI.CheckedChanged += new System.EventHandler(this.PaymentModeChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.gbPayment);
            this.panel1.Controls.Add(this.gbUser);
            this.panel1.Controls.Add(this.gbPlan);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(727, 611);
            this.panel1.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(3, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(721, 37);
            this.label15.TabIndex = 10;
            this.label15.Text = "Subscription Management";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSubscriptionActivate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 635);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmSubscriptionActivate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Subscription Management";
            this.Load += new System.EventHandler(this.frmSubscription_Load);
            this.gbUser.ResumeLayout(false);
            this.gbUser.PerformLayout();
            this.gbPlan.ResumeLayout(false);
            this.gbPlan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonths)).EndInit();
            this.gbPayment.ResumeLayout(false);
            this.gbPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQR)).EndInit();
            this.pnlUPIOptions.ResumeLayout(false);
            this.pnlUPIOptions.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbUser;
        private System.Windows.Forms.Label lblStatusVal;
        private System.Windows.Forms.Label lblRoleVal;
        private System.Windows.Forms.Label lblEmailVal;
        private System.Windows.Forms.Label lblMobileVal;
        private System.Windows.Forms.Label lblUserNameVal;
        private System.Windows.Forms.Label lblUserIdVal;
        private System.Windows.Forms.GroupBox gbPlan;
        private System.Windows.Forms.Label lblTotalVal;
        private System.Windows.Forms.Label lblBonusInfo;
        private System.Windows.Forms.TextBox txtPerMonth;
        private System.Windows.Forms.TextBox txtInstallFee;
        private System.Windows.Forms.CheckBox chkLifetime;
        private System.Windows.Forms.NumericUpDown nudMonths;
        private System.Windows.Forms.ComboBox cmbPlan;
        private System.Windows.Forms.GroupBox gbPayment;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Button btnMarkPaid;
        private System.Windows.Forms.Button btnCreatePayment;
        private System.Windows.Forms.Panel pnlUPIOptions;
        private System.Windows.Forms.PictureBox picQR;
        private System.Windows.Forms.TextBox txtUpiId;
        private System.Windows.Forms.RadioButton rdoUpiQR;
        private System.Windows.Forms.RadioButton rdoUpiIntent;
        private System.Windows.Forms.RadioButton rdoCash;
        private System.Windows.Forms.RadioButton rdoNetBanking;
        private System.Windows.Forms.RadioButton rdoUPI;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.DateTimePicker dtStartDate;
    }
}
